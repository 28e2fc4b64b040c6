using System;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
    /// <summary>
    ///PF非時系列チャートのフォームの状態を表すクラスです。	
    /// </summary>
    /// <remarks>
    ///	日本語		:	PF非時系列チャートフォーム状態クラス
    ///	English	:	
    /// </remarks>
    public class DPfChartUnSequenceFormStatus : DPfChartFormStatus {

        #region メンバー

	    /// <summary>
	    /// Defaults to the enum's zero value. It is saved to the layout as its short number.
	    /// </summary>
	    private DConstChartParameter.VIEW_TYPE mUnSequenceViewType = 0;				//非時系列タイプ

        /// <summary>
        /// These six defaults never reach the chart, because the only constructor overwrites every
        /// one of them.
        /// </summary>
        private short mPFPriceChangeFrame	= 3;					//指定期間内変化幅
        private float mPFPriceChangePrice	= 10;					//指定価格
        private short mPFRatioChangeFrame	= 3;					//指定期間内変化率
        private float mPFRatioChangePercent = (float)3.0;				//指定変化率(%)
        private short mNewPriceCount		= 3;					//新値日線
        private short mNonTimeChartTerm = 2;                     //非時系列チャートのテック-30分の分数

        #endregion

        #region プロパティ

                /// <summary>
        ///非時系列チャートのビュータイプのプロパティです。	
        /// </summary>
        /// <remarks>
        ///日本語	:	非時系列タイプ
        ///English	:	
        /// </remarks>
        public DConstChartParameter.VIEW_TYPE UnSequenceViewType {
		    get { return mUnSequenceViewType; }
		    set { mUnSequenceViewType = value; }
	    }
        /// <summary>
        ///指定期間内変化幅(本数)のプロパティです。	
        /// </summary>
        /// <remarks>
        ///日本語	:	指定期間内変化幅(本数)
        ///English	:	PFPriceChangeFrame
        /// </remarks>
        public short PFPriceChangeFrame {
            get { return mPFPriceChangeFrame; }
            set { mPFPriceChangeFrame = value; }
        }
        /// <summary>
        ///指定価格のプロパティです。	
        /// </summary>
        /// <remarks>
        ///日本語	:	指定価格
        ///English	:	PFPriceChangePrice
        /// </remarks>
        public float PFPriceChangePrice {
            get { return mPFPriceChangePrice; }
            set { mPFPriceChangePrice = value; }
        }
        /// <summary>
        ///指定期間内変化率のプロパティです。	
        /// </summary>
        /// <remarks>
        ///日本語	:	指定期間内変化率
        ///English	:	PFRatioChangeFrame
        /// </remarks>
        public short PFRatioChangeFrame {
            get { return mPFRatioChangeFrame; }
            set { mPFRatioChangeFrame = value; }
        }

        /// <summary>
        ///指定期変化率のプロパティです。	
        /// </summary>
        /// <remarks>
        ///日本語	:	指定期変化率
        ///English	:	PFRatioChangePercent
        /// </remarks>
        public float PFRatioChangePercent {
            get { return mPFRatioChangePercent; }
            set { mPFRatioChangePercent = value; }
        }
        /// <summary>
        ///新値日足のプロパティです。	
        /// </summary>
        /// <remarks>
        ///日本語	:	新値日線
        ///English	:	NewPriceCount
        /// </remarks>
        public short NewPriceCount {
            get { return mNewPriceCount; }
            set { mNewPriceCount = value; }
        }
        /// <summary>
        ///非時系列チャートのテックのプロパティです。	
        /// </summary>
        /// <remarks>
        ///日本語	:	テック(非時系列チャートで表示する時間足)
        ///English	:	
        /// </remarks>
        public short NonTimeChartTerm {
            get { return mNonTimeChartTerm; }
            set { mNonTimeChartTerm = value; }
        }

        /// <summary>
        /// フォーム状態を表すプロパティです。	
        /// </summary>
        /// <remarks>
        /// 日本語	:フォーム状態
        /// English	:
        /// </remarks>
        public override DConstFormStatus.ID FormStatusID {
            get { return DConstFormStatus.ID.PROFIT_CHART_UNSEQUENCE; }
        }


        #endregion

        #region コンストラクタ

               /// <summary>
        ///デフォルトコンストラクタです。	
        /// </summary>
        /// <remarks>
        ///日本語	:	デフォルトコンストラクタ
        ///English	:	
        /// </remarks>
        /// <param name="searchCode">当ビューの銘柄コード</param>
        /// <param name="contractMonth">当ビューの限月コード</param>
        /// <param name="contractType">当ビューの限月タイプ</param>
	    public DPfChartUnSequenceFormStatus(string searchCode, string stockName, string tradeType, string contractMonth, DConstChartParameter.CONTRACT_TYPE contractType,
            short PFPriceChangeFrame, float PFPriceChangePrice, short PFRatioChangeFrame, float PFRatioChangePercent, short NewPriceCount,
                short NonTimeChartTerm, DConstChartParameter.VIEW_TYPE UnSequenceViewType, DChartInterface chartInterface, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType)  
		    : base(searchCode,stockName,tradeType, contractMonth, contractType, chartInterface, diType, viewType) {

            // All seven settings must be assigned before SetChartInterface runs, because it reads
            // mUnSequenceViewType.
            mPFPriceChangeFrame = PFPriceChangeFrame;		
            mPFPriceChangePrice	= PFPriceChangePrice;	 			
            mPFRatioChangeFrame	= PFRatioChangeFrame;		
            mPFRatioChangePercent = PFRatioChangePercent;			
            mNewPriceCount = NewPriceCount;	
            mNonTimeChartTerm = NonTimeChartTerm;
		    mUnSequenceViewType = UnSequenceViewType;	

            // Both auto flags start off. The view applies the stored scale settings only when one
            // of them is on.
            AutoTopBottomPriceGrid = false;		// 自動グリッド補正フラグ
            AutoWidthPriceGrid = false;			// 目盛りピッチ表示フラグ

            // The view type must already be set here, or the explanatory-line choice below would
            // use the default type.
            SetChartInterface();
	    }

        #endregion

        #region 外部メソッド
        /// <summary>
        /// 非時系列チャートの表示設定を行います。
        /// </summary>
        /// <remarks>
        /// 日本語	:非時系列チャートの表示設定
        /// English	:
        /// </remarks>
        public override void SetChartInterface() {
            // チャートインターフェースプロパティの設定
            if (ChartInterface != null) {
                // Date mode, bar and line overlays and indicators are always turned off for this
                // chart.
                ChartInterface.DateMode = false;			// 日付表示
                ChartInterface.ChartType = false;			// 棒
                ChartInterface.ChartPlus = false;			// ライン
                ChartInterface.Indicator = false;			// 指標線
                // 逆時系列チャートの場合は、出来る限り多くの足を描くため、説明線を表示しないようにする。
                if (mUnSequenceViewType == DConstChartParameter.VIEW_TYPE.NEWPRICE) {
                    // New-price charts hide explanatory lines so that more bars fit. Every other
                    // view type shows them.
                    ChartInterface.ExplanatoryMode = false;			// 説明線
                }
                else {
                    ChartInterface.ExplanatoryMode = true;			// 説明線
                }
            }
        }
        #endregion

        #region 内部メソッド
        /// <summary>
        ///ビュークラスを生成します。	
        /// </summary>
        /// <remarks>
        ///	日本語		:	ビュークラスを生成します。(override)
        ///	English	:	
        /// </remarks>	
        /// <see cref="DFormStatus"/>
        protected override DView DoCreateView(System.Windows.Forms.Form mdiParent) {
            return new DPfChartUnSequenceView(this);
        }
        #endregion

        #region 外部メソッド
        /// <summary>
	     /// 自身のクラスの同一性検査を行う。	
	     /// </summary>
	     /// <remarks>
	     ///   主に自分と同じビュー状態であるかI.F.を介して判定するのに使用するメソッド。
	     /// 日本語	:	自身のクラスの同一性検査を行う。
	     /// English	:	
	    /// </remarks>
	    /// <param name = "fcon">比較対象フォーム状態オブジェクト</param>
	    ///<returns>自クラスとfconが同一クラスなのかを判定する</returns>
	    public override bool EqualView(DFormStatus fcon){
		    // 派生クラスでオーバーライド
		    if(fcon is DPfChartUnSequenceFormStatus){ return true; }
		    else{ return false; }
	    }
        #endregion

        #region レイアウト登録
          /// <summary>
        /// レイアウトデータを登録します。	
        /// </summary>
        /// <remarks>
        /// 日本語	:レイアウトデータを登録します。
        /// English	:
        /// </remarks>
        /// <see cref="DFormStatus"/>
        /// <param name="layout">レイアウトクラス</param>
        public override bool LayoutEntry(DLayoutMaker.DLayout layout) {
            // The base entries are written first. If the base fails, nothing of this class is
            // added and false is returned.
            if(!base.LayoutEntry(layout)) { return false; }

		    // The floats are written with ToString, so their format follows the current culture.
		    layout.Add("UnSequenceViewType",((short)UnSequenceViewType).ToString());
            layout.Add("PFPriceChangeFrame",PFPriceChangeFrame.ToString());
            layout.Add("PFPriceChangePrice",PFPriceChangePrice.ToString());
            layout.Add("PFRatioChangeFrame", PFRatioChangeFrame.ToString());
            layout.Add("PFRatioChangePercent", PFRatioChangePercent.ToString());
            layout.Add("NewPriceCount",NewPriceCount.ToString());
		    layout.Add("NonTimeChartTerm",NonTimeChartTerm.ToString());
		    return true;
	    }
        #endregion

        #region レイアウト呼出
            /// <summary>
        /// レイアウトデータをフォーム状態に引き渡します。	
        /// </summary>
        /// <remarks>
        /// 日本語	:レイアウトデータをフォーム状態に引き渡します。
        /// English	:
        /// </remarks>
        /// <see cref="DFormStatus"/>
        /// <param name="layout">レイアウトクラス</param>
        public override bool LayoutCall(DLayoutMaker.DLayout layout)
        {
            // If the base fails to restore, this returns false without going further.
            if (!base.LayoutCall(layout)) { return false; }

            try
            {
            }
            catch (System.FormatException e)
            {
                // A FormatException while restoring ends the application through ErrorExitSystem
                // rather than returning to the caller.
                DSystemStatus.Instance.ErrorExitSystem(e);
                return false;
            }
            return true;
        }
        #endregion

    }
}
