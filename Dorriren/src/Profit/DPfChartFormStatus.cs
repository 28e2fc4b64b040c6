/*
 * Holds the per-window state of a chart form on top of the base form status: bar period, view
 * type, display toggles, price-axis settings, three optional technical parameter sets and
 * simulation settings. The constructor normalises the contract month and attaches a chart
 * interface, creating one when none is passed. It then calls ReSetProperty to fill the
 * stock-derived fields for the upper-cased search code and passes trade type and contract type to
 * the chart interface. ReSetSearchCode repeats that lookup after the base class changes the code,
 * then calls the subclass's SetChartInterface. LayoutEntry writes the state as string key/value
 * pairs, and LayoutCall reads them back, treating many keys as optional so that older layouts keep
 * the current values.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Dorriren.Profit
{
    /// <summary>
    /// チャート用FORM状態抽象クラス
    /// </summary>
    public abstract class DPfChartFormStatus : Core.DFormStatus, Core.ILayoutable
    {
        #region プロパティ

        // シミュレーション用値
        public class DSimulationParameter
        {
            private bool mSimMode = false;          // シミュレーションモード
            private short mSimConfigSma = 0;        // 移動平均線選択時シミュレーション適用種別
            private short mSimConfigIchimoku = 0;   // 一目均衡表選択時シミュレーション適用種別
            private short mLossCutType = 0;         // 損切種別
            /// <summary>
            /// Two slots: index 0 and index 1 are saved and loaded by LayoutEntry and LayoutCall
            /// under the keys LossCutParam1 and LossCutParam2. Those methods index both slots, so
            /// an array shorter than two set through LossCutParam makes them throw
            /// IndexOutOfRangeException.
            /// </summary>
            private float[] mLossCutParam = new float[2]; // 損切パラメータ
            private bool mDivideFlag = false;       // 分割フラグ
            private float mDividePercent = 0;       // 分割パーセント

            /// <summary>
            /// Setting false does more than store the flag: it resets every other field to its
            /// initial value and swaps in a new two-element loss-cut array, so an array reference a
            /// caller kept is no longer the live one. Setting true changes only the flag.
            /// </summary>
            public bool SimMode 
            { 
                get { return this.mSimMode; }
                set
                {
                    this.mSimMode = value;
                    //false時は全パラメータ初期化
                    if (this.mSimMode == false)
                    {
                        this.mSimConfigSma = 0;
                        this.mSimConfigIchimoku = 0;
                        this.mLossCutType = 0;
                        this.mLossCutParam = new float[2];
                        this.mDivideFlag = false;
                        this.mDividePercent = 0;
                    }
                }
            }

            public short SimConfigSma { get { return this.mSimConfigSma; } set { this.mSimConfigSma = value; } }
            public short SimConfigIchimoku { get { return this.mSimConfigIchimoku; } set { this.mSimConfigIchimoku = value; } }
            public short LossCutType { get { return this.mLossCutType; } set { this.mLossCutType = value; } }
            /// <summary>
            /// Returns the live array rather than a copy, so writes through the returned reference
            /// change this object. LayoutCall relies on this when it fills indexes 0 and 1 in
            /// place.
            /// </summary>
            public float[] LossCutParam { get { return this.mLossCutParam; } set { this.mLossCutParam = value; } }
            public bool DivideFlag { get { return this.mDivideFlag; } set { this.mDivideFlag = value; } }
            public float DividePercent { get { return this.mDividePercent; } set { this.mDividePercent = value; } }
        }

        // テクニカル用パラメータ
        public class DTechnicalChartParameter
        {
            private Core.DConstChartParameter.VIEW_TYPE mChartType;      // 種類
            public Core.DConstChartParameter.VIEW_TYPE ChartType 
            { 
                get { return this.mChartType; } 
                set { this.mChartType = value; } 
            }

            /// <summary>
            /// Fixed at five slots. LayoutEntry and LayoutCall read and write indexes 0 to 4 under
            /// the keys suffixed Item0 to Item4, so an array set through Item must keep at least
            /// five elements.
            /// </summary>
            private float[] mItem = new float[5];
            public float[] Item { get { return this.mItem; } set { this.mItem = value; } }
        }

        //滞在中は、常に保持していなければならないステータス

        // 足
        // 初期値設定
        // 足 
        // 初期値設定
        private Core.DConstChartParameter.FOUR_PRICE_TYPE mFourPriceType = Core.DConstChartParameter.FOUR_PRICE_TYPE.DAY1;
        /// <summary>
        /// Defaults to DAY1. It is saved as its short value in the current numbering. LayoutCall
        /// restores it through FourPriceTypeConvert, so layouts that stored the older numbering are
        /// mapped onto this enum.
        /// </summary>
        public Core.DConstChartParameter.FOUR_PRICE_TYPE FourPriceType { get { return this.mFourPriceType; } set { this.mFourPriceType = value; } }

        // 表示種類
        // 初期値設定
        // 表示種類 
        // 初期値設定
        private Core.DConstChartParameter.VIEW_TYPE mChartType = Core.DConstChartParameter.VIEW_TYPE.CANDLE;
        /// <summary>
        /// Defaults to CANDLE. It is saved and restored as a short and cast back without a range
        /// check.
        /// </summary>
        public Core.DConstChartParameter.VIEW_TYPE ChartType { get { return this.mChartType; } set { this.mChartType = value; } }

        // 表示足数
        // 初期値設定
        // 表示足数 
        // 初期値設定
        private short mTerm = 100;
        /// <summary>
        /// Defaults to 100. It is read back with Convert.ToInt16, so a stored value outside the
        /// short range throws OverflowException, which LayoutCall does not catch.
        /// </summary>
        public short Term { get { return this.mTerm; } set { this.mTerm = value; } }

        // 日付表示
        // 初期値設定
        // 日付表示 
        // 初期値設定
        private bool mDateMode = false;
        public bool DateMode { get { return this.mDateMode; } set { this.mDateMode = value; } }

        // トレンドモード
        // 初期値設定
        // トレンドモード 
        // 初期値設定
        private bool mTrendLineMode = false;
        public bool TrendLineMode { get { return this.mTrendLineMode; } set { this.mTrendLineMode = value; } }

        // 実足
        // 初期値設定
        // 実足 
        // 初期値設定
        private bool mRealMode = false;
        public bool RealMode { get { return this.mRealMode; } set { this.mRealMode = value; } }

        // 単位
        // 初期値設定
        // 単位 
        // 初期値設定
        private bool mUnitMode = false;
        public bool UnitMode { get { return this.mUnitMode; } set { this.mUnitMode = value; } }

        // 解説モード
        // 初期値設定
        // 解説モード 
        // 初期値設定
        private bool mExplanatoryMode = false;
        public bool ExplanatoryMode { get { return this.mExplanatoryMode; } set { this.mExplanatoryMode = value; } }

        // コメントモード
        // 初期値設定
        // コメントモード 
        // 初期値設定
        private bool mCommentMode = false;
        public bool CommentMode { get { return this.mCommentMode; } set { this.mCommentMode = value; } }

        // シミュレーションパタメータ
        // 初期値設定
        // シミュレーションパタメータ 
        // 初期値設定
        private DSimulationParameter mSimulationParameter = null;
        /// <summary>
        /// The initializer leaves this null, but the constructor always assigns a fresh instance.
        /// Only LayoutCall can set it back to null, when the Simulation key is neither "Use" nor
        /// empty.
        /// </summary>
        public DSimulationParameter SimulationParameter { get { return this.mSimulationParameter; } set { this.mSimulationParameter = value; } }

        // 展開時のスクリーン
        // 初期値設定
        // 展開時のスクリーン 
        // 初期値設定
        private short mScreenType = 1;
        /// <summary>
        /// Defaults to 1. LayoutEntry writes it through Convert.ToInt32, which gives the same
        /// digits as the short, and LayoutCall reads it back with Convert.ToInt16.
        /// </summary>
        public short ScreenType { get { return this.mScreenType; } set { this.mScreenType = value; } }

        // コントロールビュータブ表示時
        // 初期値設定
        // コントロールビュータブ表示時 
        // 初期値設定
        private bool mControlView = true;
        /// <summary>
        /// Defaults to true. It is a required key in LayoutCall, so a missing or empty value fails
        /// Convert.ToBoolean with FormatException.
        /// </summary>
        public bool ControlView { get { return this.mControlView; } set { this.mControlView = value; } }

        // 単位倍率
        // 初期値設定
        // 単位倍率 
        // 初期値設定
        private double mUnitMagnification = 0.0f;
        /// <summary>
        /// Not saved in the layout. It comes only from ReSetProperty, which sets it to 0 before the
        /// lookup and keeps 0 when the column is null or no row is found.
        /// </summary>
        public double UnitMagnification { get { return this.mUnitMagnification; } set { this.mUnitMagnification = value; } }

        // 単位倍率算出銘柄コード
        // 初期値設定
        // 単位倍率算出銘柄コード 
        // 初期値設定
        private string mUnitMagnificationStockCode = "";
        /// <summary>
        /// Filled from the unit_pair_stock_code column by ReSetProperty. It stays empty when the
        /// column is null or the lookup fails.
        /// </summary>
        public string UnitMagnificationStockCode { get { return this.mUnitMagnificationStockCode; } set { this.mUnitMagnificationStockCode = value; } }

        // 単位倍率算出小数点以下桁数
        // 初期値設定
        // 単位倍率算出小数点以下桁数 
        // 初期値設定
        private int mUnitMagnificationPlacesOfDecimals = 0;
        /// <summary>
        /// Filled by ReSetProperty from a subselect that reads places_of_decimals of the paired
        /// stock. It stays 0 when no pair matches.
        /// </summary>
        public int UnitMagnificationPlacesOfDecimals { get { return this.mUnitMagnificationPlacesOfDecimals; } set { this.mUnitMagnificationPlacesOfDecimals = value; } }

        // 単位倍率の算出方法 0＝同日、1＝長の前日
        // 初期値設定
        // 単位倍率の算出方法 0＝同日、1＝長の前日
        // 初期値設定
        private int mUnitMagnificationType = 0;
        /// <summary>
        /// Filled by ReSetProperty from the unit_type column. It is 0 when the column is null or
        /// the lookup fails.
        /// </summary>
        public int UnitMagnificationType { get { return this.mUnitMagnificationType; } set { this.mUnitMagnificationType = value; } }

        // 有効小数点以下桁数
        // 初期値設定
        // 有効小数点以下桁数 
        // 初期値設定
        private int mPlacesOfDecimals = 2;
        /// <summary>
        /// ReSetProperty first resets this to 2 and then overwrites it with the stock's
        /// places_of_decimals, so 2 remains whenever that column is null or the lookup fails.
        /// </summary>
        public int PlacesOfDecimals { get { return this.mPlacesOfDecimals; } set { this.mPlacesOfDecimals = value; } }

        // 表示拡大期間モード
        // 初期値設定
        // 表示拡大期間モード 
        // 初期値設定
        private bool mDisplayPriodMode = false;
        /// <summary>
        /// Gates the two range dates: LayoutEntry saves them only while this is true. LayoutCall
        /// reads them only if this is true after its own optional load of the mode.
        /// </summary>
        public bool DisplayPriodMode { get { return this.mDisplayPriodMode; } set { this.mDisplayPriodMode = value; } }

        // 拡大開始日付
        // 初期値設定
        // 拡大開始日付 
        // 初期値設定
        private string mDisplayPriodStart = "1900/01/01";
        /// <summary>
        /// Kept as text and never parsed in this class. Together with the end date below, this
        /// default spans a range wide enough to leave the display unrestricted until the user
        /// narrows it.
        /// </summary>
        public string DisplayPriodStart { get { return this.mDisplayPriodStart; } set { this.mDisplayPriodStart = value; } }

        // 拡大終了日付
        // 初期値設定
        // 拡大終了日付 
        // 初期値設定
        private string mDisplayPriodEnd = "3000/12/31";
        public string DisplayPriodEnd { get { return this.mDisplayPriodEnd; } set { this.mDisplayPriodEnd = value; } }

        // テクニカルパラメータ
        // 初期値設定
        // テクニカルパラメータ 
        // 初期値設定
        private DTechnicalChartParameter mChartPlusParameter = null;
        /// <summary>
        /// Null means no overlay is configured. LayoutEntry then saves only "None", and LayoutCall
        /// sets the field back to null for any marker other than "Use".
        /// </summary>
        public DTechnicalChartParameter ChartPlusParameter { get { return this.mChartPlusParameter; } set { this.mChartPlusParameter = value; } }

        // インジケータパラメータ１
        // 初期値設定
        // インジケータパラメータ１ 
        // 初期値設定
        private DTechnicalChartParameter mIndicatorParameter1 = null;
        public DTechnicalChartParameter IndicatorParameter1 { get { return this.mIndicatorParameter1; } set { this.mIndicatorParameter1 = value; } }

        // インジケータパラメータ２
        // 初期値設定
        // インジケータパラメータ２ 
        // 初期値設定
        private DTechnicalChartParameter mIndicatorParameter2 = null;
        public DTechnicalChartParameter IndicatorParameter2 { get { return this.mIndicatorParameter2; } set { this.mIndicatorParameter2 = value; } }

        // チャートインターフェース
        // 初期値設定
        private DChartInterface mChartInterface = null;
        /// <summary>
        /// Has no setter. The constructor assigns it exactly once, using the passed instance or a
        /// new one, so it is never null after construction.
        /// </summary>
        public DChartInterface ChartInterface { get { return this.mChartInterface; } }

        // 自動表示
        /// <summary>
        /// 値段表示状態デフォルト値.
        /// </summary>
        private bool mAutoTopBottomPriceGrid = false;
        /// <summary>
        /// 値段表示状態.  自動表示
        /// </summary>
        public bool AutoTopBottomPriceGrid { get { return this.mAutoTopBottomPriceGrid; } set { this.mAutoTopBottomPriceGrid = value; } }

        /// <summary>
        /// 値段表示最大値デフォルト値.
        /// </summary>
        private double mMaxPrice = 0;
        /// <summary>
        /// 値段表示最大値.
        /// </summary>
        public double MaxPrice { get { return this.mMaxPrice; } set { this.mMaxPrice = value; } }

        /// <summary>
        /// 値段表示最小値デフォルト値.
        /// </summary>
        private double mMinPrice = 0;
        /// <summary>
        /// 値段表示最小値.
        /// </summary>
        public double MinPrice { get { return this.mMinPrice; } set { this.mMinPrice = value; } }

        // 自動表示
        /// <summary>
        /// 値付表示状態.
        /// </summary>
        private bool mAutoWidthPriceGrid = false;
        /// <summary>
        /// 値段表示状態. 自動表示
        /// </summary>
        public bool AutoWidthPriceGrid { get { return this.mAutoWidthPriceGrid; } set { this.mAutoWidthPriceGrid = value; } }

        /// <summary>
        /// 値段表示ピッチ
        /// </summary>
        private double mScalePitch = 0;
        /// <summary>
        /// 値段表示ピッチ
        /// </summary>
        public double ScalePitch { get { return this.mScalePitch; } set { this.mScalePitch = value; } }

        /// <summary>
        /// 基準値固定フラグ
        /// </summary>
        private bool mBaseBottom = true;
        /// <summary>
        /// 基準値固定フラグ
        /// </summary>
        public bool BaseBottomFlag { get { return this.mBaseBottom; } set { this.mBaseBottom = value; } }

        /// <summary>
        /// 値幅拡大表示状態デフォルト値.
        /// </summary>
        private bool mScaleRestoreMode = false;

        /// <summary>
        /// 値幅拡大表示状態.
        /// </summary>
        public bool ScaleRestoreMode { get { return this.mScaleRestoreMode; } set { this.mScaleRestoreMode = value; } }

        // 拡大倍率
        // 初期値設定
        // 拡大倍率 
        // 初期値設定
        private double mMagnification = 1.0;
        /// <summary>
        /// Defaults to 1.0. It is an optional key in LayoutCall, so layouts saved without it keep
        /// the current value.
        /// </summary>
        public double Magnification { get { return this.mMagnification; } set { this.mMagnification = value; } }

        #endregion

        #region コンストラクタ

        /// <param name="searchCode">検索キー</param>
        /// <param name="diType">表示タイプ</param>
        /// <param name="viewType">ウィンドウタイプ</param>
        public DPfChartFormStatus(string searchCode, string stockName, string tradeType, string contractMonth, Core.DConstChartParameter.CONTRACT_TYPE contractType, DChartInterface chartInterface,
            Core.DConstFormStatus.DI_TYPE diType, Core.DConstFormStatus.VIEW_TYPE viewType)
            : base(searchCode.ToUpper(), diType, viewType, Core.DConstFormStatus.CATEGORY.CHART)
        {
            // フォームの初期値再設定
            this.Size = new Size(730, 330);
            // These defaults apply only until LayoutCall replaces them with the stored size and
            // position.
            this.Location = new Point(10, 10);

            // 下位1-0-0補正
            if (contractMonth == "")
            {
                // Keeps the field non-empty, following the same rule as the ContractMonth setter.
                // The field is written directly because the setter is declared later but does the
                // same thing.
                this.mContractMonth = "0";
            }
            else
            {
                this.mContractMonth = contractMonth;
            }
            this.mContractType = contractType;
            this.mTradeType = tradeType;
            this.mConfigType = "";
            this.mStockName = stockName;

            // A null argument gets a private interface, so later calls such as SetChartInterface
            // below never need a null check.
            if (chartInterface == null)
                this.mChartInterface = new DChartInterface();
            else
                this.mChartInterface = chartInterface;

            // 現在の検索コードに関連する値を取得
            this.ReSetProperty(this.SearchCode, out this.mStockName, out this.mTradeType, out this.mConfigType, out this.mPlacesOfDecimals, this.mContractType, 
                ref this.mContractMonth, out this.mUnitMagnification, out this.mUnitMagnificationStockCode, out this.mUnitMagnificationType, out this.mUnitMagnificationPlacesOfDecimals);
            // ReSetProperty's return value is ignored. Its out parameters alias the fields
            // directly, and this class's implementation clears them before the lookup. So even on
            // failure, the stockName and tradeType arguments stored above are overwritten, with
            // empty strings for name and trade type and 2 for decimals. Because ReSetProperty is
            // virtual, a subclass override runs here before the derived constructor's body. The
            // chart interface is updated only after the lookup, so it receives the trade type read
            // from the stock row.
            this.ChartInterface.SetChartInterface(this.TradeType, this.ContractType);

            // Created last, so a new form always starts with simulation settings in their reset
            // state, and LayoutEntry then saves Simulation as "Use".
            this.SimulationParameter = new DSimulationParameter();
        }

        #endregion

        #region 検索コード

        /// <summary>
        /// 検索コードを再設定し、関連する値とチャートインターフェースを更新する
        /// </summary>
        public override void ReSetSearchCode(string searchCode)
        {
            // Runs first so that this.SearchCode, read by the lookup below, is the new code.
            base.ReSetSearchCode(searchCode);

            // 現在の検索コードに関連する値を取得
            this.ReSetProperty(this.SearchCode, out this.mStockName, out this.mTradeType, out this.mConfigType, out this.mPlacesOfDecimals, this.mContractType,
                ref this.mContractMonth, out this.mUnitMagnification, out this.mUnitMagnificationStockCode, out this.mUnitMagnificationType, out this.mUnitMagnificationPlacesOfDecimals);
            // The chart interface is updated with the fresh trade type and contract type before
            // the subclass hook runs. When the override runs, TradeType, StockName and the
            // interface already reflect the new code.
            this.ChartInterface.SetChartInterface(this.TradeType, this.ContractType);
            this.SetChartInterface();
        }

        #endregion

        #region 限月

        /// <summary>
        /// 限月
        /// </summary>
        private string mContractMonth = "";

        /// <summary>
        /// 限月
        /// </summary>
        public string ContractMonth
        {
            get
            {
                return this.mContractMonth;
            }
            // An empty value becomes "0", as in the constructor, so the field is empty only if the
            // caller assigns null.
            set
            {
                // FormStatus初期化時にはblankが渡されて来る
                if (value == "")
                    this.mContractMonth = "0";
                else
                    this.mContractMonth = value;
            }
        }

        /// <summary>
        /// 限月
        /// </summary>
        public int ContractMonthInt32
        {
            // Parses the contract month as base 10 and returns 0 for anything it cannot convert.
            // Examples: "12" gives 12; "1x" throws FormatException and gives 0; "9999999999"
            // throws OverflowException and gives 0. A stored "0" and an unparsable value give the
            // same result, so callers cannot tell them apart.
            get
            {
                int result = 0;

                try
                {
                    result = Convert.ToInt32(this.mContractMonth, 10);
                }
                catch (ArgumentException) 
                {
                }
                catch (FormatException) 
                {
                } 
                catch (OverflowException)
                {
                }

                return result;
            }
        }
        #endregion

        #region 銘柄名略称

        // 銘柄名
        /// <summary>
        /// 銘柄名
        /// </summary>
        private string mStockName = "";

        // 銘柄名
        /// <summary>
        /// 銘柄名略称
        /// </summary>
        public string StockName
        {
            get
            {
                return this.mStockName;
            }
            set
            {
                // Any value set here is overwritten the next time ReSetProperty runs, which
                // happens in the constructor and in ReSetSearchCode.
                this.mStockName = value;
            }
        }

        #endregion

        #region 売買単位

        // 売買単位
        /// <summary>
        /// 売買単位
        /// </summary>
        private string mTradeType = "";

        // 売買単位
        /// <summary>
        /// 売買単位
        /// </summary>
        public string TradeType
        {
            get
            {
                return this.mTradeType;
            }
            set
            {
                // Passed to ChartInterface.SetChartInterface after each lookup. Setting it
                // directly does not update the chart interface.
                this.mTradeType = value;
            }
        }

        #endregion

        #region 設定区分

        // 設定区分
        /// <summary>
        /// 設定区分
        /// </summary>
        private string mConfigType = "";

        // 設定区分
        /// <summary>
        /// 設定区分
        /// </summary>
        public string ConfigType
        {
            get
            {
                return this.mConfigType;
            }
            set
            {
                this.mConfigType = value;
            }
        }

        #endregion

        #region 限月区分

        // 限月区分
        /// <summary>
        /// 限月区分
        /// </summary>
        private Core.DConstChartParameter.CONTRACT_TYPE mContractType;

        // 限月区分
        /// <summary>
        /// 限月区分
        /// </summary>
        public Core.DConstChartParameter.CONTRACT_TYPE ContractType
        {
            get
            {
                return this.mContractType;
            }
            set
            {
                this.mContractType = value;
            }
        }

        #endregion

        #region 表示ブロック

        /// <summary>
        /// ブロック
        /// 表示ブロック Blockの表示を設定します
        /// </summary>
        public abstract Core.DConstFormStatus.ID FormStatusID
        {
            // Each concrete chart form status supplies its own identifier.
            get;
        }

        #endregion

        #region チャートインターフェース
        
        /// <summary>
        /// FormStatusの各駆動に合わせて、チャートインターフェースを追従させる
        /// </summary>
        public abstract void SetChartInterface();

        #endregion
        
        #region ILayoutable メンバ

        /// <summary>
        /// Writes every saved setting as a string under a fixed key, and LayoutCall reads the same
        /// keys. A key renamed here must be renamed there too. Booleans are written as
        /// bool.ToString text, enums as integers, and doubles and floats with the current culture's
        /// formatting, which matches LayoutCall's Convert calls on the same machine. The method
        /// always returns true.
        /// </summary>
        public virtual bool LayoutEntry(Core.DLayoutMaker.DLayout layout)
        {
            //「表示拡大期間モード」がオフの場合は「拡大開始日付」「拡大終了日付」の項目はレイアウトファイルに保存しない
            layout.Add("SearchCode", this.SearchCode);
            layout.Add("Width", this.Size.Width.ToString());
            layout.Add("Height", this.Size.Height.ToString());
            layout.Add("X", this.Location.X.ToString());
            layout.Add("Y", this.Location.Y.ToString());
            // Stored as the integer value of FormWindowState, and LayoutCall casts it back without
            // a range check.
            layout.Add("WindowState", ((int)this.WindowState).ToString());
            // LayoutCall in this class does not read SearchCode, ContractMonth or ContractType.
            layout.Add("ContractMonth", this.ContractMonth);
            layout.Add("ContractType", ((int)this.ContractType).ToString());
            // Written in the current numbering. When read back, values of 10 or more pass straight
            // through FourPriceTypeConvert, and smaller ones go through its mapping for the older
            // numbering.
            layout.Add("FourPriceType", ((short)this.FourPriceType).ToString());
            layout.Add("ChartType", ((short)this.ChartType).ToString());
            layout.Add("Term", this.Term.ToString());
            layout.Add("DateMode", this.DateMode.ToString());
            layout.Add("TrendLineMode", this.TrendLineMode.ToString());
            layout.Add("RealMode", this.RealMode.ToString());
            layout.Add("UnitMode", this.UnitMode.ToString());
            layout.Add("ExplanatoryMode", this.ExplanatoryMode.ToString());
            layout.Add("CommentMode", this.CommentMode.ToString());
            layout.Add("ScreenType", Convert.ToInt32(this.ScreenType).ToString());
            layout.Add("ControlView", this.ControlView.ToString());
            layout.Add("DisplayPriodMode", this.DisplayPriodMode.ToString());
            if (this.DisplayPriodMode == true)
            {
                // The start and end dates are kept as raw strings, so their format is whatever was
                // last assigned to the properties.
                layout.Add("DisplayPriodStart", this.DisplayPriodStart);
                layout.Add("DisplayPriodEnd", this.DisplayPriodEnd);
            }
            layout.Add("AutoTopBottomPriceGrid", this.AutoTopBottomPriceGrid.ToString());
            layout.Add("MaxPrice", this.MaxPrice.ToString());
            layout.Add("MinPrice", this.MinPrice.ToString());
            layout.Add("AutoWidthPriceGrid", this.AutoWidthPriceGrid.ToString());
            layout.Add("ScalePitch", this.ScalePitch.ToString());
            layout.Add("BaseBottomFlag", this.BaseBottomFlag.ToString());
            layout.Add("Magnification", this.Magnification.ToString());

            // "Use" is followed by the type and all five item slots. When the field is null, only
            // "None" is written, and LayoutCall then restores null.
            if (this.mChartPlusParameter != null)
            {
                layout.Add("ChartPlus", "Use");
                layout.Add("ChartPlusType", ((short)this.mChartPlusParameter.ChartType).ToString());
                layout.Add("ChartPlusItem0", this.mChartPlusParameter.Item[0].ToString());
                layout.Add("ChartPlusItem1", this.mChartPlusParameter.Item[1].ToString());
                layout.Add("ChartPlusItem2", this.mChartPlusParameter.Item[2].ToString());
                layout.Add("ChartPlusItem3", this.mChartPlusParameter.Item[3].ToString());
                layout.Add("ChartPlusItem4", this.mChartPlusParameter.Item[4].ToString());
            }
            else
            {
                layout.Add("ChartPlus", "None");
            }

            // Same layout as the chart-plus block, with keys prefixed Indicator1.
            if (this.mIndicatorParameter1 != null)
            {
                layout.Add("Indicator1", "Use");
                layout.Add("Indicator1Type", ((short)this.mIndicatorParameter1.ChartType).ToString());
                layout.Add("Indicator1Item0", this.mIndicatorParameter1.Item[0].ToString());
                layout.Add("Indicator1Item1", this.mIndicatorParameter1.Item[1].ToString());
                layout.Add("Indicator1Item2", this.mIndicatorParameter1.Item[2].ToString());
                layout.Add("Indicator1Item3", this.mIndicatorParameter1.Item[3].ToString());
                layout.Add("Indicator1Item4", this.mIndicatorParameter1.Item[4].ToString());
            }
            else
            {
                layout.Add("Indicator1", "None");
            }

            // Same layout again, with keys prefixed Indicator2.
            if (this.mIndicatorParameter2 != null)
            {
                layout.Add("Indicator2", "Use");
                layout.Add("Indicator2Type", ((short)this.mIndicatorParameter2.ChartType).ToString());
                layout.Add("Indicator2Item0", this.mIndicatorParameter2.Item[0].ToString());
                layout.Add("Indicator2Item1", this.mIndicatorParameter2.Item[1].ToString());
                layout.Add("Indicator2Item2", this.mIndicatorParameter2.Item[2].ToString());
                layout.Add("Indicator2Item3", this.mIndicatorParameter2.Item[3].ToString());
                layout.Add("Indicator2Item4", this.mIndicatorParameter2.Item[4].ToString());
            }
            else
            {
                layout.Add("Indicator2", "None");
            }

            // Loss-cut indexes 0 and 1 are written as LossCutParam1 and LossCutParam2. LayoutCall
            // uses the same mapping.
            if (this.mSimulationParameter != null)
            {
                layout.Add("Simulation", "Use");
                layout.Add("SimMode", this.mSimulationParameter.SimMode.ToString());
                layout.Add("SimConfigSma", this.mSimulationParameter.SimConfigSma.ToString());
                layout.Add("SimConfigIchimoku", this.mSimulationParameter.SimConfigIchimoku.ToString());
                layout.Add("LossCutType", this.mSimulationParameter.LossCutType.ToString());
                layout.Add("LossCutParam1", this.mSimulationParameter.LossCutParam[0].ToString());
                layout.Add("LossCutParam2", this.mSimulationParameter.LossCutParam[1].ToString());
                layout.Add("DivideFlag", this.mSimulationParameter.DivideFlag.ToString());
                layout.Add("DividePercent", this.mSimulationParameter.DividePercent.ToString());
            }
            else
            {
                layout.Add("Simulation", "None");
            }

            return true;
        }

        /// <summary>
        /// Restores state from a layout written by LayoutEntry. Size, position, window state, bar
        /// type, view type, term, the four modes, screen type, control view and the three parameter
        /// markers are required. Most later keys are optional: they are applied only when
        /// layout.Item returns a non-empty string. Only FormatException is caught, and values
        /// assigned before the failing key keep their new values. Other exceptions, such as
        /// OverflowException from an out-of-range short, propagate to the caller.
        /// </summary>
        public virtual bool LayoutCall(Core.DLayoutMaker.DLayout layout)
        {
            // フォームの初期値再設定
            this.StartPosition = FormStartPosition.Manual;

            try
            {
                this.Size = new Size(Convert.ToInt32(layout.Item("Width")), Convert.ToInt32(layout.Item("Height")));
                this.Location = new Point(Convert.ToInt32(layout.Item("X")), Convert.ToInt32(layout.Item("Y")));
                this.WindowState = (FormWindowState)Convert.ToInt32(layout.Item("WindowState"));
                // Goes through FourPriceTypeConvert so that older stored values are mapped. For
                // example, a stored value below 10 that matches no old member becomes DAY1.
                this.FourPriceType = this.FourPriceTypeConvert(Convert.ToInt16(layout.Item("FourPriceType")));
                this.ChartType = (Core.DConstChartParameter.VIEW_TYPE)Convert.ToInt16(layout.Item("ChartType"));
                this.Term = Convert.ToInt16(layout.Item("Term"));
                this.DateMode = Convert.ToBoolean(layout.Item("DateMode"));
                this.TrendLineMode = Convert.ToBoolean(layout.Item("TrendLineMode"));
                this.RealMode = Convert.ToBoolean(layout.Item("RealMode"));
                this.UnitMode = Convert.ToBoolean(layout.Item("UnitMode"));
                this.ScreenType = Convert.ToInt16(layout.Item("ScreenType"));
                this.ControlView = Convert.ToBoolean(layout.Item("ControlView"));

                // The marker is trimmed, and only "Use" loads values. Anything else, including
                // "None" or an empty marker, clears the overlay. An existing instance is reused,
                // so its Item array is filled in place.
                if (layout.Item("ChartPlus").Trim() == "Use")
                {
                    if (this.mChartPlusParameter == null)
                        this.mChartPlusParameter = new DTechnicalChartParameter();

                    this.mChartPlusParameter.ChartType = (Core.DConstChartParameter.VIEW_TYPE)Convert.ToInt16(layout.Item("ChartPlusType"));
                    this.mChartPlusParameter.Item[0] = Convert.ToSingle(layout.Item("ChartPlusItem0"));
                    this.mChartPlusParameter.Item[1] = Convert.ToSingle(layout.Item("ChartPlusItem1"));
                    this.mChartPlusParameter.Item[2] = Convert.ToSingle(layout.Item("ChartPlusItem2"));
                    this.mChartPlusParameter.Item[3] = Convert.ToSingle(layout.Item("ChartPlusItem3"));
                    this.mChartPlusParameter.Item[4] = Convert.ToSingle(layout.Item("ChartPlusItem4"));
                }
                else
                {
                    this.mChartPlusParameter = null;
                }


                // Same rule as the chart-plus block, for the first indicator.
                if (layout.Item("Indicator1").Trim() == "Use")
                {
                    if (this.mIndicatorParameter1 == null)
                        this.mIndicatorParameter1 = new DTechnicalChartParameter();

                    this.mIndicatorParameter1.ChartType = (Core.DConstChartParameter.VIEW_TYPE)Convert.ToInt16(layout.Item("Indicator1Type"));
                    this.mIndicatorParameter1.Item[0] = Convert.ToSingle(layout.Item("Indicator1Item0"));
                    this.mIndicatorParameter1.Item[1] = Convert.ToSingle(layout.Item("Indicator1Item1"));
                    this.mIndicatorParameter1.Item[2] = Convert.ToSingle(layout.Item("Indicator1Item2"));
                    this.mIndicatorParameter1.Item[3] = Convert.ToSingle(layout.Item("Indicator1Item3"));
                    this.mIndicatorParameter1.Item[4] = Convert.ToSingle(layout.Item("Indicator1Item4"));
                }
                else
                {
                    this.mIndicatorParameter1 = null;
                }

                // Same rule again, for the second indicator.
                if (layout.Item("Indicator2").Trim() == "Use")
                {
                    if (this.mIndicatorParameter2 == null)
                        this.mIndicatorParameter2 = new DTechnicalChartParameter();

                    this.mIndicatorParameter2.ChartType = (Core.DConstChartParameter.VIEW_TYPE)Convert.ToInt16(layout.Item("Indicator2Type"));
                    this.mIndicatorParameter2.Item[0] = Convert.ToSingle(layout.Item("Indicator2Item0"));
                    this.mIndicatorParameter2.Item[1] = Convert.ToSingle(layout.Item("Indicator2Item1"));
                    this.mIndicatorParameter2.Item[2] = Convert.ToSingle(layout.Item("Indicator2Item2"));
                    this.mIndicatorParameter2.Item[3] = Convert.ToSingle(layout.Item("Indicator2Item3"));
                    this.mIndicatorParameter2.Item[4] = Convert.ToSingle(layout.Item("Indicator2Item4"));
                }
                else
                {
                    this.mIndicatorParameter2 = null;
                }

                // 解説モードはレイアウトファイルに存在しない場合もあるので、存在有無をチェックする。
                if (layout.Item("ExplanatoryMode") != "")
                {
                    this.ExplanatoryMode = Convert.ToBoolean(layout.Item("ExplanatoryMode"));
                }

                // 拡大期間
                if (layout.Item("DisplayPriodMode") != "")
                {
                    this.DisplayPriodMode = Convert.ToBoolean(layout.Item("DisplayPriodMode"));
                }
                // Tested after the optional load above, so when DisplayPriodMode is missing, the
                // mode already in effect decides whether the dates are read.
                if (this.DisplayPriodMode == true)
                {
                    if (layout.Item("DisplayPriodStart") != "")
                    {
                        // Convert.ToString returns the string unchanged, so no date format is
                        // checked here. An empty value keeps the current date.
                        this.DisplayPriodStart = Convert.ToString(layout.Item("DisplayPriodStart"));
                    }
                    if (layout.Item("DisplayPriodEnd") != "")
                    {
                        this.DisplayPriodEnd = Convert.ToString(layout.Item("DisplayPriodEnd"));
                    }
                }

                // 値段「自動表示」の状態存在有無をチェック
                if (layout.Item("AutoTopBottomPriceGrid") != "")
                {
                    // The price-axis keys are independent and optional. Each one missing keeps its
                    // current value, for example the default 0 for MaxPrice and MinPrice.
                    this.AutoTopBottomPriceGrid = Convert.ToBoolean(layout.Item("AutoTopBottomPriceGrid"));
                }
                if (layout.Item("MaxPrice") != "")
                {
                    this.MaxPrice = Convert.ToDouble(layout.Item("MaxPrice"));
                }
                if (layout.Item("MinPrice") != "")
                {
                    this.MinPrice = Convert.ToDouble(layout.Item("MinPrice"));
                }
                //　値幅「自動表示」の状態存在有無をチェック
                if (layout.Item("AutoWidthPriceGrid") != "")
                {
                    this.AutoWidthPriceGrid = Convert.ToBoolean(layout.Item("AutoWidthPriceGrid"));
                }
                if (layout.Item("ScalePitch") != "")
                {
                    this.ScalePitch = Convert.ToDouble(layout.Item("ScalePitch"));
                }
                if (layout.Item("BaseBottomFlag") != "")
                {
                    this.BaseBottomFlag = Convert.ToBoolean(layout.Item("BaseBottomFlag"));
                }

                // Three cases. "Use" loads values, creating an instance when needed. An empty
                // marker, which means the key is absent, installs a fresh default instance. Any
                // other marker, such as "None", sets null, so LayoutEntry later writes "None"
                // again.
                if (layout.Item("Simulation").Trim() == "Use")
                {
                    if (this.mSimulationParameter == null)
                        this.mSimulationParameter = new DSimulationParameter();

                    // Assigned before the other fields. A stored false first clears them through
                    // the SimMode setter, and the lines below then load the stored values, so they
                    // survive even with simulation off.
                    this.mSimulationParameter.SimMode = Convert.ToBoolean(layout.Item("SimMode"));
                    this.mSimulationParameter.SimConfigSma = Convert.ToInt16(layout.Item("SimConfigSma"));
                    this.mSimulationParameter.SimConfigIchimoku = Convert.ToInt16(layout.Item("SimConfigIchimoku"));
                    this.mSimulationParameter.LossCutType = Convert.ToInt16(layout.Item("LossCutType"));
                    // Read as double and narrowed to float, to match the float array. Key
                    // LossCutParam1 fills index 0 and LossCutParam2 fills index 1.
                    this.mSimulationParameter.LossCutParam[0] = (float)Convert.ToDouble(layout.Item("LossCutParam1"));
                    this.mSimulationParameter.LossCutParam[1] = (float)Convert.ToDouble(layout.Item("LossCutParam2"));
                    this.mSimulationParameter.DivideFlag = Convert.ToBoolean(layout.Item("DivideFlag"));
                    this.mSimulationParameter.DividePercent = (float)Convert.ToDouble(layout.Item("DividePercent"));
                }
                else if (layout.Item("Simulation").Trim() == "")
                {
                    this.mSimulationParameter = new DSimulationParameter();
                }
                else
                {
                    this.mSimulationParameter = null;
                }

                // コメントはレイアウトファイルに存在しない場合もあるので、存在有無をチェックする。
                if (layout.Item("CommentMode") != "")
                {
                    this.CommentMode = Convert.ToBoolean(layout.Item("CommentMode"));
                }

                // 拡大倍率がレイアウトファイルに存在しない場合もあるので、存在有無をチェック
                if ((layout.Item("Magnification") != ""))
                {
                    // An absent key keeps the current magnification, which is 1.0 on a new form.
                    this.Magnification = Convert.ToDouble(layout.Item("Magnification"));
                }
            }
            catch (FormatException ex)
            {
                // The exception is passed to ErrorExitSystem before returning false. Settings
                // loaded before the bad key stay applied.
                Core.DSystemStatus.Instance.ErrorExitSystem(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads one stock row for stockCode and fills the out values from it. Every out value is
        /// set to a default first (empty strings, zeros, and 2 for decimals), so these defaults
        /// remain when the connection is null, no row matches, a column is null, or an exception
        /// occurs. Returns true only when a row is found and stock name, trade type and the
        /// resulting contract month are all non-empty. Any exception inside the try gives false.
        /// </summary>
        protected virtual bool ReSetProperty(string stockCode, out string stockName, out string tradeType, out string configType, out int placesOfDecimals, Core.DConstChartParameter.CONTRACT_TYPE contractType,
            ref string contractMonth, out double unitMagnification, out string unitMagnificationStockCode, out int unitMagnificationType, out int unitMagnificationPlacesOfDecimals)
        {
            stockName = "";
            tradeType = "";
            configType = "";
            unitMagnification = 0f;
            unitMagnificationStockCode = "";
            placesOfDecimals = 2;
            unitMagnificationType = 0;
            unitMagnificationPlacesOfDecimals = 0;

            try
            {
                // A null connection returns false with the defaults already assigned and
                // contractMonth unchanged.
                OleDbConnection connection1 = Core.DSystemStatus.Instance.ADOConnectUserMDB();
                if (connection1 == null)
                    return false;

                OleDbCommand command1 = connection1.CreateCommand();
                // Left-joins the stock master to the contract row whose far order is 1 and,
                // separately, to the one whose near order is 1. Only stocks with chart_flag '1'
                // and no delete time (null or 0) qualify. The reads below use column positions 0
                // to 10, so reordering the select list means renumbering every read.
                command1.CommandText =
                    "Select ST.stock_name, ST.trade_type, ST.distribution_price, CI.contract_month, CINear.contract_month, ST.unit_magnification, (Select STM.places_of_decimals From STOCK_M AS STM WHERE STM.stock_code = ST.unit_pair_stock_code) as unit_magnification_decimal,  ST.places_of_decimals, ST.config_type, ST.unit_type, ST.unit_pair_stock_code " +
                    "From ( STOCK_M AS ST Left outer Join  " +
                    "  (Select *  " +
                    "  From CONTRACT_INFO " +
                    "  Where period_far_order = 1) As CI " +
                    "  On ST.stock_code = CI.stock_code )  " +
                    "  Left outer Join  " +
                    "  (Select *  " +
                    "  From CONTRACT_INFO " +
                    "  Where period_near_order = 1) As CINear " +
                    "  On ST.stock_code = CINear.stock_code " +
                    "Where ST.chart_flag = '1' " +
                    " And (ST.delete_time Is null Or ST.delete_time = 0) " +
                    " And ST.stock_code = ?;";
                // OleDb binds parameters by position to the "?" in the query, not by name. A null
                // code is sent as an empty string, which matches no stock.
                command1.Parameters.AddWithValue("@stockCode", (object)stockCode ?? "");

                OleDbDataReader reader1 = command1.ExecuteReader();
                // Only the first row is read. The join can repeat a stock when several contract
                // rows share order 1, and in that case the extra rows are ignored.
                if (reader1.Read())
                {
                    double b;
                    // Both months start at "0". A stock with no matching contract row still yields
                    // "0" rather than an empty month.
                    string tempNearContractMonth = "0";
                    string tempFarContractMonth = "0";
                    // The out parameters alias the caller's fields, so each value is stored as
                    // soon as it is read. If a later typed read throws because the column type
                    // does not match, the values read so far stay in place and the method returns
                    // false.
                    if (!reader1.IsDBNull(0))
                        stockName = reader1.GetString(0);
                    if (!reader1.IsDBNull(1))
                        tradeType = reader1.GetString(1);
                    if (!reader1.IsDBNull(2))
                        b = reader1.GetDouble(2);
                    if (!reader1.IsDBNull(3))
                        tempFarContractMonth = reader1.GetString(3);
                    if (!reader1.IsDBNull(4))
                        tempNearContractMonth = reader1.GetString(4);
                    if (!reader1.IsDBNull(5))
                        unitMagnification = reader1.GetDouble(5);
                    if (!reader1.IsDBNull(6))
                        unitMagnificationPlacesOfDecimals = reader1.GetInt32(6);
                    if (!reader1.IsDBNull(7))
                        placesOfDecimals = reader1.GetInt32(7);
                    if (!reader1.IsDBNull(8))
                        configType = reader1.GetString(8);
                    if (!reader1.IsDBNull(9))
                        unitMagnificationType = reader1.GetInt32(9);
                    if (!reader1.IsDBNull(10))
                        unitMagnificationStockCode = reader1.GetString(10);

                    // NEAR and FAR replace the caller's month with the looked-up one. Any other
                    // contract type keeps the value passed in through ref.
                    if (contractType == Core.DConstChartParameter.CONTRACT_TYPE.NEAR)
                    {
                        contractMonth = tempNearContractMonth;
                    }
                    else if (contractType == Core.DConstChartParameter.CONTRACT_TYPE.FAR)
                    {
                        contractMonth = tempFarContractMonth;
                    }

                    reader1.Close();
                    connection1.Close();

                    // 引数個所に値が入っているか確認
                    if ((stockName == "") || (tradeType == "") || (contractMonth == ""))
                        return false;

                    // Reached only when the name, trade type and month are all non-empty. A NEAR
                    // request for a stock with no near contract row gets month "0", which still
                    // counts as filled.
                    return true;
                }
                else
                {
                    reader1.Close();
                    connection1.Close();
                    // No matching row: the defaults stay in the out values, and the contract month
                    // is left as passed.
                    return false;
                }
            }
            catch
            {
                // Exceptions from the reader or from typed reads end here. Out values assigned
                // before the exception are kept.
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Maps a stored bar type to the current enum. Values of 10 or more are cast unchanged,
        /// without checking that they are defined. Smaller values are read in the older numbering
        /// and mapped member by member through the eleven cases listed. Any value that matches none
        /// of them, such as a negative one, falls through to DAY1.
        /// </summary>
        private Core.DConstChartParameter.FOUR_PRICE_TYPE FourPriceTypeConvert(int type)
        {
            if (type >= 10) // 新タイプ
                return (Core.DConstChartParameter.FOUR_PRICE_TYPE)type;
            else  // 以前のタイプ
                switch ((Core.DConstChartParameter.FOUR_PRICE_TYPE_OLD)type)
                {
                    case Core.DConstChartParameter.FOUR_PRICE_TYPE_OLD.DAY1:
                        return Core.DConstChartParameter.FOUR_PRICE_TYPE.DAY1;
                    case Core.DConstChartParameter.FOUR_PRICE_TYPE_OLD.HOUR1:
                        return Core.DConstChartParameter.FOUR_PRICE_TYPE.HOUR1;
                    case Core.DConstChartParameter.FOUR_PRICE_TYPE_OLD.MIN15:
                        return Core.DConstChartParameter.FOUR_PRICE_TYPE.MIN15;
                    case Core.DConstChartParameter.FOUR_PRICE_TYPE_OLD.MIN5:
                        return Core.DConstChartParameter.FOUR_PRICE_TYPE.MIN5;
                    case Core.DConstChartParameter.FOUR_PRICE_TYPE_OLD.MONTH1:
                        return Core.DConstChartParameter.FOUR_PRICE_TYPE.MONTH1;
                    case Core.DConstChartParameter.FOUR_PRICE_TYPE_OLD.SETSU1:
                        return Core.DConstChartParameter.FOUR_PRICE_TYPE.SETSU1;
                    case Core.DConstChartParameter.FOUR_PRICE_TYPE_OLD.TICK:
                        return Core.DConstChartParameter.FOUR_PRICE_TYPE.TICK;
                    case Core.DConstChartParameter.FOUR_PRICE_TYPE_OLD.WEEK1:
                        return Core.DConstChartParameter.FOUR_PRICE_TYPE.WEEK1;
                    case Core.DConstChartParameter.FOUR_PRICE_TYPE_OLD.MIN30:
                        return Core.DConstChartParameter.FOUR_PRICE_TYPE.MIN30;
                    case Core.DConstChartParameter.FOUR_PRICE_TYPE_OLD.HOUR2:
                        return Core.DConstChartParameter.FOUR_PRICE_TYPE.HOUR2;
                    case Core.DConstChartParameter.FOUR_PRICE_TYPE_OLD.HOUR4:
                        return Core.DConstChartParameter.FOUR_PRICE_TYPE.HOUR4;
                }
            // Fallback for old-numbering values outside the listed cases, so LayoutCall always
            // gets a usable bar type.
            return Core.DConstChartParameter.FOUR_PRICE_TYPE.DAY1;
        }
    }
}
