/*
 * Drives a non-time-series chart view from the settings held in DPfChartUnSequenceFormStatus,
 * which each method reads by casting FormStatus. Setup runs in a fixed order. SetChartInterface
 * sets real mode and the vertical scroll bar from the view type, then defers to the base.
 * SetChartPropertyChartType pushes the seven chart parameters to Chart only when they differ from
 * what the control already holds. CreateRequestContext picks tick, four-price and exchange
 * requests from the unit mode, real-time mode and bar type. The stock and scale dialogs write
 * their results back into the form status. SetScaleMode saves scale settings in BufScaleInfo[0]
 * and later restores them.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SHDocVw;
using Dorriren.Core;

namespace Dorriren.Profit
{
    /// <summary>
    /// PF非時系列チャートビュークラス	
    /// </summary>
    /// <remarks>
    /// 日本語	:非時系列チャートビュークラス
    /// </remarks>
    public class DPfChartUnSequenceView : DPfChartView {
        #region　メンバ

        // 価格軸反転モード用のメンバ
        private double mMaxPrice = 0;
        /// <summary>
        /// These fields, together with mMaxPrice, cache axis 1 values that GetScaleProperty reads
        /// from Chart; they are only current right after that call, and they exist to seed the
        /// scale dialog.
        /// </summary>
        private double mMinPrice = 0;
        private double mMaxLimit = 0;
        private double mMinLimit = 0;
        private double mScalePitch = 0;

#endregion

        #region　コンストラクタ

            /// <summary>
        /// コンストラクタです。	
        /// </summary>
        /// <remarks>
        /// 日本語	:コンストラクタ
        /// English	:
        /// </remarks>
		public DPfChartUnSequenceView(DPfChartUnSequenceFormStatus fstatus)
            : base(fstatus, true, true, false, "非時系列") {
		}
        #endregion

        #region 内部メソッド
        /// <summary>
        /// チャートのインターフェイス表示を設定します。	
        /// </summary>
        /// <remarks>
        /// 日本語	:チャートインターフェイス表示設定
        /// </remarks>
        protected override void SetChartInterface()
        {
            // The constructor takes a DPfChartUnSequenceFormStatus, so this cast relies on
            // FormStatus still holding one; otherwise it throws InvalidCastException.
            DPfChartUnSequenceFormStatus fstatus = (DPfChartUnSequenceFormStatus)FormStatus;
            // チャートの指標描画フラグを設定
            // チャートインターフェースの初期化(略称*銘柄区分)
            if (fstatus.UnSequenceViewType == DConstChartParameter.VIEW_TYPE.NEWPRICE)
            {
                // The NEWPRICE view turns off real mode and hides the vertical scroll bar; every
                // other view type turns both on.
                fstatus.ChartInterface.RealMode = false;			// 新値足はリアルモード不可
                VerticalScrollBar.Visible = false;

            }
            else {
                fstatus.ChartInterface.RealMode = true;			// 時系列チャートはリアルモード可能
                VerticalScrollBar.Visible = true;
            }
            // This runs after RealMode is set, so the interface is initialised with the mode
            // already chosen, keyed by trade type and contract type.
            fstatus.ChartInterface.SetChartInterface(fstatus.TradeType, fstatus.ContractType);


            // Only bit 14 of UserLevel_1 is tested here.
            int UserFlg = ((DPfSystemStatus)DSystemStatus.Instance).UserLevel_1;

            // 16384 is 1 << 14, so the mask and shift yield 0 or 1; for example UserLevel_1 =
            // 16385 gives (16385 & 16384) >> 14 = 1, so TradeFlag is set. When the bit is clear,
            // TradeFlag is left as it was, not set to false.
            if ((UserFlg & 16384) >> 14 == 1)
            {
                //15番目のﾋﾞｯﾄが1の場合は取引ﾌﾗｸﾞはON
                TradeFlag = true;
            }


            // チャートの初期化処理は最後に行う。
            base.SetChartInterface();
        }
        /// <summary>
        /// チャートの基本設定を行います。	
        /// </summary>
        /// <remarks>
        /// 日本語	:チャートの設定
        /// English	:
        /// </remarks>
        protected override void SetChartProperty()
        {
            // The base properties are applied first, so the scale call below overrides them.
            DPfChartUnSequenceFormStatus fstatus = (DPfChartUnSequenceFormStatus)FormStatus;
            // 基本プロパティ設定 
            base.SetChartProperty();
            // Scale settings are pushed only when either auto flag is on. When BaseBottomFlag is
            // set the base value is MinPrice; otherwise it is 0. For example, with BaseBottomFlag
            // true and MinPrice 100, the call passes 1 and 100.
            if (fstatus.AutoTopBottomPriceGrid || fstatus.AutoWidthPriceGrid)
                this.SetScaleProperty(1, fstatus.AutoTopBottomPriceGrid ? 1 : 0, fstatus.MaxPrice, fstatus.MinPrice, fstatus.BaseBottomFlag ? 1 : 0, fstatus.BaseBottomFlag ? fstatus.MinPrice : 0,
                    fstatus.AutoWidthPriceGrid ? 1 : 0, fstatus.ScalePitch);
        }
        /// <summary>
        /// チャートの「チャートタイプ」メニューの内容を設定します。	
        /// </summary>
        /// <remarks>
        /// 日本語	:チャート「チャートタイプ」の設定
        /// </remarks>
        protected override void SetChartPropertyChartType()
        {
            DPfChartUnSequenceFormStatus fstatus = (DPfChartUnSequenceFormStatus)FormStatus;

            short viewMode;
            short pFPriceChangeFrame;
            float pFPriceChangePrice;
            short pFRatioChangeFrame;
            float pFRatioChangePercent;
            short newPriceCount;
            short nonTimeChartTimeType;

            // Reads the control's current view mode and six parameters into locals so they can be
            // compared with the form status.
            Chart.GetUntimeSeqChart(out viewMode, out pFPriceChangeFrame, out pFPriceChangePrice, out pFRatioChangeFrame, out pFRatioChangePercent, out newPriceCount, out nonTimeChartTimeType);
            // Exact comparison of all seven values, floats included; if any one differs, all seven
            // are written back together.
            if ((short)fstatus.UnSequenceViewType != viewMode || fstatus.PFPriceChangeFrame != pFPriceChangeFrame || fstatus.PFPriceChangePrice != pFPriceChangePrice || 
                fstatus.PFRatioChangeFrame != pFRatioChangeFrame || fstatus.PFRatioChangePercent != pFRatioChangePercent || 
                fstatus.NewPriceCount != newPriceCount || fstatus.NonTimeChartTerm != nonTimeChartTimeType)
            {
                // The arguments follow the same order as the GetUntimeSeqChart outputs, with the
                // view type cast to short to match viewMode.
                Chart.PutUntimeSeqChart((short)fstatus.UnSequenceViewType, fstatus.PFPriceChangeFrame, fstatus.PFPriceChangePrice, fstatus.PFRatioChangeFrame, fstatus.PFRatioChangePercent, 
                    fstatus.NewPriceCount, fstatus.NonTimeChartTerm);
                // Reflect runs only when something was written, so an unchanged configuration
                // triggers no redraw.
                Chart.Reflect();
            }
        }

        /// <summary>
        /// 足情報取得要求情報を作成します。	
        /// </summary>
        /// <remarks>
        /// 日本語	:足情報取得要求情報を作成します。
        /// English	:
        /// </remarks>
        /// <param name="requestContextArray"></param>
        protected override void CreateRequestContext(ArrayList requestContextArray) {
            // While InnerFactorRequest is set, nothing is added to the array.
            if (InnerFactorRequest) { return; }

            DPfChartUnSequenceFormStatus fstatus = (DPfChartUnSequenceFormStatus)FormStatus;

            // Nothing is requested for a code that IsDownloaded reports as not downloaded.
            if (!IsDownloaded(fstatus.SearchCode)) { return; }
            DRequestContext req1 = null;		// チャート描画tick
            DRequestContext req2 = null;	// チャート描画fourprice
            DRequestContext req3 = null;		// 為替情報取得要求

            // 単位通貨変更
            if (this.UnitModeRequest) {
                // In UnitModeRequest mode only the exchange request is built. A null result from
                // any Create call returns before the adds at the end, so a partial set of requests
                // is never queued.
                req3 = CreateExchangeRequestContext(fstatus.UnitMagnificationStockCode);
                if (req3 == null) { return; }
            }
            else {
                // リアルモードの場合、描画用に1件のTICK足情報を取得する。
                if (Chart.RealTimeMode) {
                    // In real-time mode one tick is fetched for drawing, plus the four-price
                    // request for the display period.
                    req1 = CreateTickRequestContext(fstatus.SearchCode, fstatus.ContractMonth, 1);
                    if (req1 == null) { return; }

                    req2 = CreateFourPriceRequestContext(fstatus.SearchCode, fstatus.ContractMonth, fstatus.ContractType, true, true,
                        fstatus.DisplayPriodMode, fstatus.DisplayPriodStart, fstatus.DisplayPriodEnd);
                    if (req2 == null) { return; }
                }
                else {
                    // リアルモードでない場合、それぞれの足タイプに応じて足情報を取得する。
                    switch (GetAshiType()) {
                        // Every minute, hour, SETSU1, day, week and month bar type shares one
                        // four-price request. TICK fetches NonTimeChartTerm ticks. Any other type
                        // builds no bar request.
                        case DConstChartParameter.FOUR_PRICE_TYPE.MIN1:
                        case DConstChartParameter.FOUR_PRICE_TYPE.MIN5:
                        case DConstChartParameter.FOUR_PRICE_TYPE.MIN15:
                        case DConstChartParameter.FOUR_PRICE_TYPE.MIN30:
                        case DConstChartParameter.FOUR_PRICE_TYPE.HOUR1:
                        case DConstChartParameter.FOUR_PRICE_TYPE.HOUR2:
                        case DConstChartParameter.FOUR_PRICE_TYPE.HOUR4:
                        case DConstChartParameter.FOUR_PRICE_TYPE.SETSU1:
						case DConstChartParameter.FOUR_PRICE_TYPE.DAY1:	
						case DConstChartParameter.FOUR_PRICE_TYPE.WEEK1: 
						case DConstChartParameter.FOUR_PRICE_TYPE.MONTH1:						
                            req2 = CreateFourPriceRequestContext(fstatus.SearchCode, fstatus.ContractMonth, fstatus.ContractType,
                                true, true, fstatus.DisplayPriodMode, fstatus.DisplayPriodStart, fstatus.DisplayPriodEnd);
                            if (req2 == null) { return; }
                            break;
                        case DConstChartParameter.FOUR_PRICE_TYPE.TICK:
                            // The tick count comes from NonTimeChartTerm; with the form status
                            // default of 2, two ticks are requested.
                            req1 = CreateTickRequestContext(fstatus.SearchCode, fstatus.ContractMonth, fstatus.NonTimeChartTerm);
                            if (req1 == null) { return; }
                            break;
                        default:
                            break;
                    }
                }
                // 単位通貨変更
                if (fstatus.UnitMode) {
                    // 変換用の為替情報を取得
                    req3 = CreateExchangeRequestContext(fstatus.UnitMagnificationStockCode);
                    // In this branch the exchange request is added next to the bar request rather
                    // than replacing it.
                    if (req3 == null) { return; }
                }
            }
            // 足情報取得要求を設定します
            if (req1 != null) {
                // Requests are appended as tick, then four-price, then exchange, skipping any that
                // were not built.
                requestContextArray.Add(req1);
            }
            if (req2 != null) {
                requestContextArray.Add(req2);
            }
            if (req3 != null) {
                requestContextArray.Add(req3);
            }
        }
        /// <summary>
        /// 最新足時刻取得用SQLを作成します。	
        /// </summary>
        /// <remarks>
        /// 日本語	:最新足時刻取得用SQLを作成します。
        /// English	:
        /// </remarks>
        /// <param name="req"></param>
        /// <returns></returns>
        protected override string GetLastDateSQLString(DRequestContext req) {
            // 4本値の場合
            if (req is DChartFourPriceRequestContext) {
                // The query returns up to two rows ordered by rno. Row 0 is the update time from
                // PRICE_MAINTENANCE and row 1 is the latest occur_time in FOUR_PRICE for this
                // stock, bar type and contract type.
                DChartFourPriceRequestContext DReq = (DChartFourPriceRequestContext)req;
                // 4本値テーブルの名前要求
                string SqlText = "Select B.max_time,  b.rno From ( " +
                    "\tSelect four_price_update_time As max_time, 0 As rno " +
                    "\tFrom PRICE_MAINTENANCE " +
                    "Union All " +
                    "Select max(occur_time) As max_time, 1 As rno " +
                    "From FOUR_PRICE " +
                    "Where stock_code = '" + EscapeSqlValue(DReq.StockCode) + "' ";
                // The contract_month filter is added only for DESIGNATE contracts; other contract
                // types match across all months.
                if (DReq.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE) {
                    SqlText += "And contract_month = " + DReq.ContractMonth + " ";
                }
                SqlText += "And four_price_type = '" + EscapeSqlValue(DReq.FourPriceType) + "' " +
                    "And contract_type = " + DChartCommon.Instance.GetContractType(DReq.ContractType) + " " +
                    "And delete_flag <> 1 " + ") As B Order By rno ";
                return SqlText;
            }
            else {
                // Requests other than four-price requests get an empty string.
                return "";
            }
        }

        /// <summary>
        /// SQL文字列リテラル用に値の単一引用符をエスケープします。
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeSqlValue(object value) {
            // Convert.ToString turns null into an empty string, then each single quote is doubled,
            // so O'X becomes O''X inside the quoted literal.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// チャート設定コントロールの銘柄メニューを選択した場合の処理を行います。	
        /// </summary>
        /// <remarks>
        /// 日本語	:チャート設定コントロールの銘柄メニューを選択した場合の処理を行います。
        /// English	:
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ChartSettingCntrol_StockMenuClick(object sender, EventArgs e) {
            DPfChartUnSequenceFormStatus fstatus = (DPfChartUnSequenceFormStatus)FormStatus;

            // The dialog is opened on the current form status.
            DPfCUnSequenceListMenu dialog = new DPfCUnSequenceListMenu((DPfChartUnSequenceFormStatus)fstatus);
            dialog.ShowDialog();

            // flg marks changes that need new data: the stock, month or contract type, the view
            // type, or, for TICK bars, the tick count. Changes to the price or ratio parameters
            // alone leave flg false.
            if (dialog.DialogResult == DialogResult.OK) {				// OK時の処理
                bool flg = false;							// フラグ
                // 変更チェック
                if (fstatus.SearchCode != dialog.StockCode || fstatus.ContractMonth != dialog.ContractMonth || fstatus.ContractType != dialog.ContractType) {
                    flg = true;
                }
                if (fstatus.UnSequenceViewType != dialog.UnSequenceViewType) {
                    flg = true;
                }

                // 足の種類がティックの場合ティックの本数のみ変更可能。
                if (GetAshiType() == DConstChartParameter.FOUR_PRICE_TYPE.TICK) {
                    // TICKの本数をかえた
                    if (fstatus.NonTimeChartTerm != dialog.NonTimeChartTerm) {
                        // The tick timing and chart data are reset before NonTimeChartTerm is
                        // overwritten below, while the old count is still in the form status.
                        ReSetTickTime();
                        flg = true;
                        Chart.ResetData();
                    }
                }
                // The PL price model is torn down only when new data will be requested.
                if (flg && PLFlg) { UnSetUpPriceModel(); }


                // 内容更新
                fstatus.ContractMonth = dialog.ContractMonth;
                // All fields are copied from the dialog whether or not they changed.
                fstatus.ContractType = dialog.ContractType;
                fstatus.StockName = dialog.StockName;
                fstatus.TradeType = dialog.TradeType;

			    // These parameters are read back by SetChartPropertyChartType and LayoutEntry.
			    fstatus.PFPriceChangeFrame	= dialog.PFPriceChangeFrame;				//指定期間内変化幅
			    fstatus.PFPriceChangePrice	= dialog.PFPriceChangePrice;				//指定価格
			    fstatus.PFRatioChangeFrame	= dialog.PFRatioChangeFrame;				//指定期間内変化率
			    fstatus.PFRatioChangePercent	= dialog.PFRatioChangePercent;//指定変化率(%)
			    fstatus.NewPriceCount = dialog.NewPriceCount;					//新値日線
			    fstatus.NonTimeChartTerm	= dialog.NonTimeChartTerm;			//非時系列チャートのテック(短い時間足)
                fstatus.UnSequenceViewType	= dialog.UnSequenceViewType;			//非時系列チャートのタイプ

                // 画面タイプも変更
                fstatus.ReSetSearchCode(dialog.StockCode);

                // The display period is copied after ReSetSearchCode, so CreateRequestContext sees
                // the new code and period together.
                fstatus.DisplayPriodMode = dialog.DisplayPriodMode;
                fstatus.DisplayPriodStart = dialog.DisplayPriodStart;
                fstatus.DisplayPriodEnd = dialog.DisplayPriodEnd;

                // 逆時系列チャートの場合、説明線を表示しない
                // 表示の切り替えはFOTMSTATUSをきりかえるので、コントロールを再生成する。
                if (fstatus.UnSequenceViewType == DConstChartParameter.VIEW_TYPE.NEWPRICE) {
                    // ExplanatoryMode is only forced off here; switching away from NEWPRICE does
                    // not turn it back on in this method.
                    fstatus.ExplanatoryMode = false;
                }

                if (flg) {
                    // The axis 1 scale is cleared before the chart is reconfigured for the new
                    // data.
                    ClearScaleProperty(1, 0);

                    // 逆時系列チャートの場合
                    if (fstatus.UnSequenceViewType == DConstChartParameter.VIEW_TYPE.NEWPRICE) {
                        // For NEWPRICE the vertical scroll bar follows AutoTopBottomPriceGrid.
                        VerticalScrollBar.Visible = fstatus.AutoTopBottomPriceGrid;
                    }
                    if (PLFlg) {//←日足チャートのPL値出力はここから
                        // ChangeChartConfigureFlg is raised before ChangeChartConfigure and
                        // lowered again after RequestChange.
                        changePL(fstatus.ContractMonth, fstatus.TradeType, fstatus.SearchCode);
                        this.ChangeChartConfigureFlg = true;
                    }
                }
                // Runs on every OK, whether or not flg is set.
                ChangeChartConfigure();

                if (flg) {
                    // 横幅調整関連の設定
                    SetHorizontalScrollBar();
                    // The scroll bars are reset before RequestChange queues the new data requests.
                    SetVerticalScrollBar();
                    RequestChange();
                    this.ChangeChartConfigureFlg = false;
                }
                else {
                    // With no data change, the chart is only redrawn, and Chart_DrawEnd_UpdateEnd
                    // is attached to DrawEnd.
                    Chart.Reflect();

                    // チャート描画のイベント。ここは消さない。
                    Chart.DrawEnd += new AxEvvaNix._IChartEvents_DrawEndEventHandler(Chart_DrawEnd_UpdateEnd);
                }

            }
        }
		/// <summary>
        /// チャート設定コントロールの目盛メニューを選択した場合の処理を行います。	
        /// </summary>
        /// <remarks>
        /// 日本語	:チャート設定コントロールの目盛メニューを選択した場合の処理を行います。
        /// English	:
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ChartSettingCntrol_ScaleClick(object sender, EventArgs e) {
            DPfChartUnSequenceFormStatus fstatus = (DPfChartUnSequenceFormStatus)FormStatus;	// フォーム状態

            DPfCScaleNormalMenu dialog = new DPfCScaleNormalMenu(fstatus);	// ダイアログの生成
            // The dialog has already been built from fstatus before this check.
            if (fstatus == null) { return; }

            // ダイアログ内容設定
            GetScaleProperty();

            // The dialog is seeded from the values GetScaleProperty just read off the chart, not
            // from the form status.
            dialog.MaxLimit = mMaxLimit;
            dialog.MinLimit = mMinLimit;

            dialog.MaxPrice = mMaxPrice;
            dialog.MinPrice = mMinPrice;

            dialog.ScalePitch = mScalePitch;
            // ダイアログ表示
            if (dialog.ShowDialog() == DialogResult.OK) {
                // 目盛りメニューの取得
                fstatus.AutoTopBottomPriceGrid = dialog.AutoTopBottomPriceGrid;

                // 逆時系列チャートの場合
                if (fstatus.UnSequenceViewType == DConstChartParameter.VIEW_TYPE.NEWPRICE) {
                    // For NEWPRICE the vertical scroll bar is shown only while top and bottom are
                    // auto-adjusted.
                    VerticalScrollBar.Visible = dialog.AutoTopBottomPriceGrid;
                }

                // MaxPrice and MinPrice are stored even when automatic top and bottom is on.
                fstatus.MaxPrice = dialog.MaxPrice;
                fstatus.MinPrice = dialog.MinPrice;

                fstatus.AutoWidthPriceGrid = dialog.AutoWidthPriceGrid;
                fstatus.BaseBottomFlag = dialog.BaseBottomFlag;
                fstatus.ScalePitch = dialog.ScalePitch;
                // 目盛りの設定
                SetScaleProperty(1, fstatus.AutoTopBottomPriceGrid ? 1 : 0, fstatus.MaxPrice, fstatus.MinPrice, fstatus.BaseBottomFlag ? 1 : 0, fstatus.BaseBottomFlag ? fstatus.MinPrice : 0,
                    fstatus.AutoWidthPriceGrid ? 1 : 0, fstatus.ScalePitch);
                // Reflect after SetScaleProperty makes the new scale visible at once.
                Chart.Reflect();
            }
            dialog = null;
        }

	    /// <summary>
        /// 目盛情報を取得します。	
        /// </summary>
        /// <remarks>
        /// 日本語	:目盛情報を取得します。
        /// English	:
        /// </remarks>
        protected void GetScaleProperty() {
		    // Every read targets axis 1. The limits come back through ref and the rest through
		    // out.
		    Chart.GetLimitPrice(1, ref mMinLimit, ref mMaxLimit);
		    Chart.GetMinPrice(1, out mMinPrice);
		    Chart.GetMaxPrice(1, out mMaxPrice);
		    Chart.GetChartGridUnit(1, out mScalePitch);
	    }
        /// <summary>
        /// 現在のチャート情報を文字列で取得します。	
        /// </summary>
        /// <remarks>
        /// 日本語	:現在のチャート情報を文字列で取得します。
        /// English	:
        /// </remarks>
        /// <param name="useSpan"></param>
        /// <returns></returns>
		protected override String getNowSettingString(bool useSpan)
		{
			// Builds "contract month [bar type] period <view type and parameters>".
			string str = "";

			// 表示されている最新データの日時・OHLC取得用
			int dummy1;
			int dummy2;
			double dummy3;
			double dummy4;
			double dummy5;
			double dummy6;
			bool dummy7;
			int firstdate;
			int lastdate;
            // Only firstdate and lastdate are used from this call.
            Chart.GetFourPriceValue(out dummy1, out dummy2, out dummy3, out dummy4, out dummy5, out dummy6, out dummy7, out firstdate, out lastdate);

            DPfChartUnSequenceFormStatus fstatus = (DPfChartUnSequenceFormStatus)FormStatus;	// フォーム状態
			// str = 限月 [チャート] 日付 <モード選択>
			string[] paralastdate = { "", "", "", "", "" };           //最大5個づつ
			
			// 限月選択内容取得
            string	monthstr = "";
            if (fstatus.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE) 
            {
                // An empty or "0" contract month leaves the month text blank.
                if(!"".Equals(fstatus.ContractMonth) && !"0".Equals(fstatus.ContractMonth))
                {				// 限月指定
					// For example 202403 formats as "2024年03月限". Convert.ToInt32 throws
					// FormatException on non-numeric text.
					monthstr = Convert.ToInt32(fstatus.ContractMonth).ToString("0000年00月限");
				}
            }
            else 
            {
				// Besides the two joined contract types, any other non-DESIGNATE type also formats
				// ContractMonth as a month.
				switch(fstatus.ContractType) 
                {
					case DConstChartParameter.CONTRACT_TYPE.NEAR_TOTAL:		// 期近つなぎ
						monthstr = "期近つなぎ";
						break;
					case DConstChartParameter.CONTRACT_TYPE.NEXT_TOTAL:		// 先限つなぎ
						monthstr = "先限つなぎ";
						break;
					default:
						monthstr = Convert.ToInt32(fstatus.ContractMonth).ToString("0000年00月限");
						break;
				}
			}
            str += monthstr + " ";

			// 足種表示
			str += "[" + getAshiString() + "] ";

			if(useSpan)	// 期間画面の場合
			{
				// For example 20240315 becomes "2024年03月15日".
				str += firstdate.ToString("0000年00月00日") + "～" + lastdate.ToString("0000年00月00日");
			}

			str += " <" + getChartTypeString((short)fstatus.UnSequenceViewType);

			// The unit labels returned for the view type replace the five empty placeholders.
			paralastdate = getItemUnit((short)fstatus.UnSequenceViewType);

            // At most the first two slots are filled; any view type not listed below leaves all
            // five at 0.
            float[] paramValue = new float[]{0, 0, 0, 0, 0};

            switch ((short)fstatus.UnSequenceViewType) 
            {
				case (short)DConstChartParameter.VIEW_TYPE.DEFINE_PRICE_CHANGE:				// 非時系列チャートのビュータイプ、指定期間内の一定価格幅変更
					paramValue[0] = fstatus.PFPriceChangeFrame;
					paramValue[1] = fstatus.PFPriceChangePrice;
					break;
				case (short)DConstChartParameter.VIEW_TYPE.DEFINE_PRICE_RATIO_CHANGE:		// 非時系列チャートのビュータイプ、指定期間内の価格の一定率変更				
					paramValue[0] = fstatus.PFRatioChangeFrame;
					paramValue[1] = fstatus.PFRatioChangePercent;
					break;
				case (short)DConstChartParameter.VIEW_TYPE.NEWPRICE:						// 非時系列チャートのビュータイプ、新値足				
					paramValue[0] = fstatus.NewPriceCount;
					break;
			 }

            // Type, parameter values and units are passed together to getItemString.
            str += this.getItemString((short)fstatus.UnSequenceViewType, paramValue, paralastdate) + ">";


			return str;									// 文字列返す
		}
		/// <summary>
        /// 色指定を取得します。	
        /// </summary>
        /// <remarks>
        /// 日本語	:色指定を取得します。
        /// English	:
        /// </remarks>
        protected override void setChartColorMonochrome() {
		}
		/// <summary>
        /// 色指定を戻します。	
        /// </summary>
        /// <remarks>
        /// 日本語	:色指定を戻します。
        /// English	:
        /// </remarks>
        protected override void setChartColorReturn() {
		}
		/// <summary>
        /// 現在の足情報を文字列で取得します。	
        /// </summary>
        /// <remarks>
        /// 日本語	:現在の足情報を文字列で取得します。
        /// English	:
        /// </remarks>
		protected override string getNowPriceString() {
			// In PL mode the text comes from GetPLTextData. Otherwise it comes from
			// GetFourPriceValue. TICK bars show only the close.
			string str = "";

            // PLチャンネルの場合
            if (PLFlg)
            {
                if(GetAshiType() == DConstChartParameter.FOUR_PRICE_TYPE.TICK )
                {
                    str = GetPLTextData(DPfChartView.ColFormat.Data) +		// 日時
						  "  終:" + GetPLTextData(DPfChartView.ColFormat.Saishin);		// 終値
                }
                else
                {
                    str = GetPLTextData(DPfChartView.ColFormat.Data) +		// 日時
					      "   始:" + GetPLTextData(DPfChartView.ColFormat.Opening) +	// 始値
					      "  高:" + GetPLTextData(DPfChartView.ColFormat.Highest) +			// 高値
					      "  安:" + GetPLTextData(DPfChartView.ColFormat.Lowest) +			// 安値
					      "  終:" + GetPLTextData(DPfChartView.ColFormat.Saishin);		// 終値
                }
            }
            else
            {
                int	pc;
                int	dummy17;
                double pdummy18;
                double pdummy19;
                double pdummy20;
                double pdummy21;
                bool pdummy22;
                int	lastdate;
                int	pdummy23;

                // Only pc and the four doubles are used from this call.
                Chart.GetFourPriceValue(out pc, out dummy17, out pdummy18, out pdummy19, out pdummy20, out pdummy21, out pdummy22, out lastdate, out pdummy23);

                if (GetAshiType() == DConstChartParameter.FOUR_PRICE_TYPE.TICK)
                {
                    // pc is formatted with "0000/00/00", so 20240315 prints as "2024/03/15".
                    str = pc.ToString("0000/00/00") +		// 日時
                    "  終:" + pdummy21.ToString();		// 終値
                }
                else
                {
                    str = pc.ToString("0000/00/00") +		// 日時
                        "   始:" + pdummy18.ToString() +	// 始値
                        "  高:" + pdummy19.ToString() +	// 高値
                        "  安:" + pdummy20.ToString() +	// 安値
                        "  終:" + pdummy21.ToString();		// 終値
                }
            }

            return str;
        }
        /// <summary>
        /// スケールモードを設定します。	
        /// </summary>
        /// <remarks>
        /// 日本語	:スケールモードを設定します。
        /// English	:
        /// </remarks>
        protected override void SetScaleMode()
        {
            // Traced case by case, the first condition is true whenever either auto flag is set,
            // whatever ScaleRestoreMode is. The second branch is reached only when both flags are
            // false, and then it matches only when ScaleRestoreMode is true.
            DPfChartUnSequenceFormStatus fstatus = (DPfChartUnSequenceFormStatus)FormStatus;	// フォーム状態

            // 目盛り自動補正設定時の処理
            if ((fstatus.ScaleRestoreMode == false) && (fstatus.AutoTopBottomPriceGrid || fstatus.AutoWidthPriceGrid) ||
                (fstatus.ScaleRestoreMode == true) && (fstatus.AutoTopBottomPriceGrid || fstatus.AutoWidthPriceGrid)) {
                // ScaleRestoreMode records that BufScaleInfo[0] holds saved settings for the
                // restore branch.
                fstatus.ScaleRestoreMode = true;
                // スケールモードオンでスケール情報を保持
                BufScaleInfo[0].mAutoTopBottomPriceGrid = fstatus.AutoTopBottomPriceGrid;
                BufScaleInfo[0].mMaxPrice = fstatus.MaxPrice;
                BufScaleInfo[0].mMinPrice = fstatus.MinPrice;

                BufScaleInfo[0].mAutoWidthPriceGrid = fstatus.AutoWidthPriceGrid;
                BufScaleInfo[0].mScalePitch = fstatus.ScalePitch;
                BufScaleInfo[0].mBaseBottomFlag = fstatus.BaseBottomFlag;

                // After saving, the axis 1 scale is cleared.
                ClearScaleProperty(1, 0);
            }
            // 目盛り自動補正解除時の処理
            else if ((fstatus.ScaleRestoreMode == true && fstatus.AutoTopBottomPriceGrid == false && fstatus.AutoWidthPriceGrid == false) ||
                      (fstatus.ScaleRestoreMode == false && fstatus.AutoTopBottomPriceGrid == true && fstatus.AutoWidthPriceGrid == true) ||
                      (fstatus.ScaleRestoreMode == false && fstatus.AutoTopBottomPriceGrid == false && fstatus.AutoWidthPriceGrid == true) ||
                      (fstatus.ScaleRestoreMode == false && fstatus.AutoTopBottomPriceGrid == true && fstatus.AutoWidthPriceGrid == false)) {
                // スケールモードオフでスケール情報を復元
                fstatus.AutoTopBottomPriceGrid = BufScaleInfo[0].mAutoTopBottomPriceGrid;
                // The saved settings are copied back into the form status before SetChartProperty
                // re-applies them.
                fstatus.MaxPrice = BufScaleInfo[0].mMaxPrice;
                fstatus.MinPrice = BufScaleInfo[0].mMinPrice;

                fstatus.AutoWidthPriceGrid = BufScaleInfo[0].mAutoWidthPriceGrid;
                fstatus.ScalePitch = BufScaleInfo[0].mScalePitch;
                fstatus.BaseBottomFlag = BufScaleInfo[0].mBaseBottomFlag;
                // ScaleRestoreMode is cleared before SetChartProperty runs, and SetChartProperty
                // applies the scale only if a restored auto flag is set.
                fstatus.ScaleRestoreMode = false;
                SetChartProperty();
                Chart.Reflect();
                // The buffer is cleared only after its values have been copied back.
                ClearScaleBuf();
            }
        }

        #endregion
    }
}
