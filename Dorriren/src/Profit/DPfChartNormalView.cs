/*
 * Drives the candlestick chart form. It sets the chart interface flags from the trade type, bar
 * type and contract type, builds the data requests and the SQL that finds the latest bar times,
 * and handles the stock and scale dialogs. Settings live in the DPfChartNormalFormStatus held by
 * FormStatus; most methods read it, change the Chart control, then call Chart.Reflect to redraw.
 * SetChartInterface ends by clearing the alert lines and re-adding those that AlertShow reads
 * through GetAlertEntry from the user database for the current stock and contract month. Scale
 * values are applied to panes 1 and 2 together, and their limits are merged so both panes share
 * one price range.
 */
using System;
using System.Security;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Dorriren.Core;
namespace Dorriren.Profit
{
	/// <summary>
	/// ローソク足表示フォームで使用するコントローラです。
	/// </summary>
	public class DPfChartNormalView:
		DPfChartView
	{
		private const short C_TICK_DAYS = 2;
		/// <summary>
		/// Set by setChartColorMonochrome once colors are saved and cleared by setChartColorReturn,
		/// so a second monochrome call cannot overwrite the saved colors with monochrome ones.
		/// </summary>
		private bool colorGetFlag = false;
		/// <summary>
		/// Colors saved before monochrome printing for the added chart (ChartPlusParameter); 14
		/// entries, filled by setMonochrome and written back by retMonochrome.
		/// </summary>
		private DPfChartView.beforeColorSetting[] befcolorCP = new DPfChartView.beforeColorSetting[14];
		/// <summary>
		/// Saved colors for IndicatorParameter1 here and for IndicatorParameter2 in befcolorI2,
		/// handled the same way as befcolorCP.
		/// </summary>
		private DPfChartView.beforeColorSetting[] befcolorI1 = new DPfChartView.beforeColorSetting[14];
		private DPfChartView.beforeColorSetting[] befcolorI2 = new DPfChartView.beforeColorSetting[14];
		/// <summary>
		/// Visible and limit prices read by GetScaleProperty. The plain fields end up holding pane
		/// 1 merged with pane 2, the CP fields hold pane 2 alone, and the merged values seed the
		/// scale dialog.
		/// </summary>
		private double mMaxPrice = 0;
		private double mMinPrice = 0;
		private double mMaxPriceCP = 0;
		private double mMinPriceCP = 0;
		private double mMaxLimit = 0;
		private double mMinLimit = 0;
		private double mMaxLimitCP = 0;
		private double mMinLimitCP = 0;
		/// <summary>
		/// Grid unit of pane 1, read by GetScaleProperty and shown in the scale dialog.
		/// </summary>
		private double mScalePitch = 0;

		/// <summary>
		/// Passes the status, three fixed flags and the title チャート to DPfChartView.
		/// </summary>
		public DPfChartNormalView( DPfChartNormalFormStatus fstatus):
			base( fstatus, true, false, true, "チャート") {
		}
		/// <summary>
		/// Sets the ChartInterface flags for the current trade, bar and contract type, then lets
		/// base.SetChartInterface run, then clears the alert lines and redraws them for the current
		/// stock and month.
		/// </summary>
		protected override void SetChartInterface()
		{
			DPfChartNormalFormStatus fs = (DPfChartNormalFormStatus) this.FormStatus;

			//清算値段は1日と週足、月足のみ
			DConstChartParameter.FOUR_PRICE_TYPE type = this.GetAshiType();
			// Settlement bars (SETSU1) are kept only for futures. For any other trade type both
			// the stored FourPriceType and the local copy fall back to DAY1, so the branches below
			// see DAY1 and never the non-futures SETSU1 case.
			if (fs.ChartInterface.TradeType != DConstChartParameter.TRADE_TYPE.FUTURE
				&& type == DConstChartParameter.FOUR_PRICE_TYPE.SETSU1) {
				fs.FourPriceType = DConstChartParameter.FOUR_PRICE_TYPE.DAY1;
				type = DConstChartParameter.FOUR_PRICE_TYPE.DAY1;
			}

			//表示期間が1日の場合、ティック表示を清算値段にする。
			if(fs.ChartInterface.TradeType==DConstChartParameter.TRADE_TYPE.FUTURE
				&&type==DConstChartParameter.FOUR_PRICE_TYPE.SETSU1
				&&fs.ContractType==DConstChartParameter.CONTRACT_TYPE.DESIGNATE){
				// A designated-month futures contract on SETSU1 shows the settlement view in a
				// single pane (ScreenType 0), with indicators, the added chart and simulation
				// turned off.
				fs.ChartType=DConstChartParameter.VIEW_TYPE.SETSU;
				fs.ScreenType=0;
				fs.ChartInterface.ChartTypeTick=false;
				fs.ChartInterface.ChartTypeSetsu=true;
				fs.ChartInterface.Indicator=false;
				fs.ChartInterface.ChartPlus=false;
				fs.ChartInterface.SimMode=false;;
			} else
				if(fs.ChartInterface.TradeType!=DConstChartParameter.TRADE_TYPE.FUTURE
				&&type==DConstChartParameter.FOUR_PRICE_TYPE.TICK
				&&fs.ContractType==DConstChartParameter.CONTRACT_TYPE.DESIGNATE){
				// A non-futures designated contract in tick mode draws a line chart; indicators
				// stay on, while inner factor, volume indicator and volume distribution are off.
				fs.ChartType=DConstChartParameter.VIEW_TYPE.LINE;
				fs.ChartInterface.ChartTypeTick=true;
				fs.ChartInterface.ChartTypeSetsu=false;
				fs.ChartInterface.Indicator=true;
				fs.ChartInterface.InnerFactor=false;
				fs.ChartInterface.IndicatorVolume=false;
				fs.ChartInterface.VolumeDist=false;
			}else
			{
				//その以外の設定
				fs.ChartInterface.ChartTypeSetsu=false;
				// Every remaining case (continuous contracts, or bar types not caught above)
				// enables the full set of tools; the inner factor is offered only for day, week
				// and month bars.
				fs.ChartInterface.ChartTypeTick=false;
				fs.ChartInterface.Indicator=true;
				fs.ChartInterface.VolumeDist=true;
				fs.ChartInterface.ChartPlus=true;
				fs.ChartInterface.RealMode=true;
				fs.ChartInterface.SimMode=true;
				switch(type){
					case DConstChartParameter.FOUR_PRICE_TYPE.DAY1:
					case DConstChartParameter.FOUR_PRICE_TYPE.WEEK1:
					case DConstChartParameter.FOUR_PRICE_TYPE.MONTH1:
						fs.ChartInterface.InnerFactor=true;
						fs.ChartInterface.IndicatorVolume=true;
						break;
					default:
						fs.ChartInterface.InnerFactor=false;
						fs.ChartInterface.IndicatorVolume=true;
						break;
				}
				// Only this branch passes the trade and contract type on to
				// ChartInterface.SetChartInterface.
				fs.ChartInterface.SetChartInterface(fs.TradeType,fs.ContractType);
			}
            //取引料金が課金されていないユーザーの場合、表示をリアルタイムモードにする
            int userlevel = ((DPfSystemStatus)DSystemStatus.Instance).UserLevel_1;
            // Masks bit 14 of UserLevel_1: a level of 0x4001 gives (0x4000 >> 14) = 1 and sets
            // TradeFlag, while 0x0001 gives 0 and leaves TradeFlag as it was; nothing here sets it
            // back to false.
            if (((userlevel & 0x4000) >> 14) == 1){
                TradeFlag = true;
            }
            base.SetChartInterface();
            // Alert lines are cleared before AlertShow, so lines from a previous stock or month do
            // not remain beside the new ones.
            Chart.AlertLineClear();
            AlertShow();
		}
		/// <summary>
		/// チャートのプロパティをセットします。
		/// </summary>
		protected override void SetChartProperty()
		{
			DPfChartNormalFormStatus fs= (DPfChartNormalFormStatus)this.FormStatus;
			// The base properties are applied first, and the scale settings below then overwrite
			// the scale of both panes.
			base.SetChartProperty();
			if (fs.AutoTopBottomPriceGrid == true || fs.AutoWidthPriceGrid == true)
			{
				// Panes 1 and 2 get the same scale: each auto flag becomes 1 or 0, and the base
				// line is MinPrice when BaseBottomFlag is on, otherwise 0. With both auto flags
				// off nothing is set here, so the scale the base applied stands.
				this.SetScaleProperty(1, (fs.AutoTopBottomPriceGrid) ? 1 : 0, fs.MaxPrice, fs.MinPrice, (fs.BaseBottomFlag) ? 1 : 0, (fs.BaseBottomFlag) ? fs.MinPrice : 0, (fs.AutoWidthPriceGrid) ? 1 : 0, fs.ScalePitch);
				this.SetScaleProperty(2, (fs.AutoTopBottomPriceGrid) ? 1 : 0, fs.MaxPrice, fs.MinPrice, (fs.BaseBottomFlag) ? 1 : 0, (fs.BaseBottomFlag) ? fs.MinPrice : 0, (fs.AutoWidthPriceGrid) ? 1 : 0, fs.ScalePitch);
			}
		}
        /// <summary>
		/// アラート設定のチャート反映
		/// </summary>
		public void AlertChange(){
            // Reruns the whole interface setup, which also reloads the alerts from the database,
            // before redrawing.
            this.SetChartInterface();
			Chart.Reflect();
		}

        
        /// <summary>
        /// アラート線を表示をします。
        /// </summary>
        /// <param name="A_type">アラートタイプ</param>
        /// <param name="A_mode">アラート表示モード</param>
        /// <param name="A_price">アラート値のリスト</param>
        /// <param name="A_count">アラートカウント値</param>
        public void ShowAlertLine(int[] A_type, int[] A_mode, double[] A_price, int A_count) {
            // A zero or negative count is ignored, so SetAlertLine is only called with at least
            // one entry.
            if (A_count <= 0) { return; }
            Chart.SetAlertLine(ref A_type, ref A_mode, ref A_price, A_count);
        }

      
        //分割損益ラインの表示削除通知
        protected override void Chart_HandleCreated(object sender, EventArgs e)
        {
            DPfChartNormalFormStatus fs = (DPfChartNormalFormStatus)this.FormStatus;
            string month = fs.ContractMonth;
            string type = fs.ContractType.ToString();
            string code = fs.SearchCode;

            // Only tick and settlement bars send the reference line notice; its body is empty, so
            // only AlertShow changes the chart.
            if (GetAshiType() == DConstChartParameter.FOUR_PRICE_TYPE.TICK
                || GetAshiType() == DConstChartParameter.FOUR_PRICE_TYPE.SETSU1)
            {
                ReferenceLineShowFormExit(code, month, type);
            }

            //アラート線を表示
            AlertShow();

        }

        /// <summary>
        /// 分割損益ラインの表示削除通知。分割損益ラインを表示する画面はこのクライアントに無く、
        /// チャートにも分割損益ラインは引かれていないので、消すものは無い。
        /// </summary>
        private void ReferenceLineShowFormExit(string stockCode, string contractMonth, string contractType)
        {
        }

        #region リクエスト系処理



        /// <summary>
        /// Fills requestContextArray with up to four requests, added in the order tick, four-price,
        /// inner factor, exchange. If any context that is asked for comes back null, the method
        /// returns before adding anything, so the array is either fully filled or left untouched.
        /// Nothing is requested when the stock in SearchCode has not been downloaded.
        /// </summary>
        protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			DPfChartNormalFormStatus fs= (DPfChartNormalFormStatus)this.FormStatus;
            if (!IsDownloaded(fs.SearchCode)) { return; }

            // チャートはリアルモードにかかわらず過去足も表示するので
			// 過去損益も同時にリクエストする
			DRequestContext firstReq = null;
			DRequestContext secondReq = null;
			DRequestContext thirdReq = null;
			DRequestContext fourthReq = null;
			// An inner-factor request skips the price data; if CheckInnerFactorRequest says no,
			// the array stays empty.
			if(this.InnerFactorRequest){//インナーフフクターの場合
				if(this.CheckInnerFactorRequest()){
					thirdReq = this.CreateInnerFactorRequestContext(
						fs.SearchCode, fs.ContractMonth, fs.ContractType, true, true,
						fs.DisplayPriodMode, fs.DisplayPriodStart, fs.DisplayPriodEnd);
					if(thirdReq== null) {
						return;
					}
				}
			}else if (this.UnitModeRequest) {
				// A unit-mode request fetches only the exchange data for
				// UnitMagnificationStockCode.
				fourthReq = this.CreateExchangeRequestContext(fs.UnitMagnificationStockCode);
				if (fourthReq == null) {
					return;
				}
			}else{

                #region 結果と建玉と生産高の出力
                // Real-time mode loads past bars plus ticks (mode 1), so the chart shows history
                // and live data together.
                if (this.Chart.RealTimeMode)
				{
					secondReq = this.CreateFourPriceRequestContext(
						fs.SearchCode, fs.ContractMonth, fs.ContractType, true, true,
						fs.DisplayPriodMode, fs.DisplayPriodStart, fs.DisplayPriodEnd);

					if(secondReq == null) {
						return;
					}
					firstReq = this.CreateTickRequestContext(
						fs.SearchCode, fs.ContractMonth, 1);
                    //リアルモードは[1]リクエスト

                    if (firstReq == null) {
						return;
					}
				}else{
					// Outside real-time mode, the listed bar types load four-price history and
					// TICK loads a tick list (mode 2); any other bar type adds no price request.
					switch(this.GetAshiType()){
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
							secondReq = this.CreateFourPriceRequestContext(
								fs.SearchCode, fs.ContractMonth, fs.ContractType, true, true,
								fs.DisplayPriodMode, fs.DisplayPriodStart, fs.DisplayPriodEnd);//過去四本値(2)
							if(secondReq == null) {
								return;
							}
							break;
						case DConstChartParameter.FOUR_PRICE_TYPE.TICK:
                            firstReq = this.CreateTickRequestContext(
                                   fs.SearchCode, fs.ContractMonth, 2);//一覧ティック[2]

                            if (firstReq == null) { return; }
                            break;
                            
					}
				}
                #endregion

				// Inner factor and exchange data are added on top of the price requests when
				// needed.
				if(this.CheckInnerFactorRequest()){
					thirdReq = this.CreateInnerFactorRequestContext(
						fs.SearchCode, fs.ContractMonth, fs.ContractType, true, true,
						fs.DisplayPriodMode, fs.DisplayPriodStart, fs.DisplayPriodEnd);
					if(thirdReq== null) {
						return;
					}
				}
				if(fs.UnitMode == true){
					fourthReq = this.CreateExchangeRequestContext(
						fs.UnitMagnificationStockCode);
					if(fourthReq == null) {
						return;
					}
				}
			}

			if(firstReq != null)
				requestContextArray.Add( firstReq);
		    if(secondReq != null)
				requestContextArray.Add( secondReq);
			if(thirdReq != null)
				requestContextArray.Add( thirdReq);
			if(fourthReq != null)
				requestContextArray.Add( fourthReq);
		}

		/// <summary>
		/// インナーファクターのリクエストが必要かどうかを判定します。
		/// </summary>
		/// <returns>リクエストが必要な場合true</returns>
		private bool CheckInnerFactorRequest()
		{
			// Returns false for a single-pane screen (ScreenType 0) and for tick, intraday and
			// settlement bars, so the inner factor is requested only for other bar types such as
			// DAY1. Both indicators must pass CheckInnerFactor, and at least one of their chart
			// type codes must be 20 or more: codes 5 and 21 give true, codes 5 and 6 give false.
			DPfChartNormalFormStatus fs= (DPfChartNormalFormStatus)this.FormStatus;
			if(fs.ScreenType == 0)
				return false;
			switch(this.GetAshiType()){
				case DConstChartParameter.FOUR_PRICE_TYPE.TICK:
				case DConstChartParameter.FOUR_PRICE_TYPE.MIN1:
				case DConstChartParameter.FOUR_PRICE_TYPE.MIN5:
				case DConstChartParameter.FOUR_PRICE_TYPE.MIN15:
				case DConstChartParameter.FOUR_PRICE_TYPE.MIN30:
				case DConstChartParameter.FOUR_PRICE_TYPE.HOUR1:
				case DConstChartParameter.FOUR_PRICE_TYPE.HOUR2:
				case DConstChartParameter.FOUR_PRICE_TYPE.HOUR4:
				case DConstChartParameter.FOUR_PRICE_TYPE.SETSU1:
					return false;
			}
			if(!this.CheckInnerFactor(fs.IndicatorParameter1.ChartType))
				return false;
			if(!this.CheckInnerFactor(fs.IndicatorParameter2.ChartType))
				return false;
			return ((short)fs.IndicatorParameter1.ChartType >= 20
				|| (short)fs.IndicatorParameter2.ChartType >= 20);
		}

		/// <summary>
		/// SQL文字列リテラル内の引用符をエスケープします。
		/// </summary>
		private static string EscapeSqlText(string value)
		{
			// Doubles each single quote, so O'K becomes O''K inside the quoted literal; null
			// becomes an empty string.
			return (value == null) ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// 過去足の開始値,終了値などの取得を作成します。
		/// </summary>
		/// <param name="req">リクエスト作成用のデータ</param>
		/// <returns>実際に使用するSQL文</returns>
		protected override string GetLastDateSQLString(DRequestContext req){
			// Any other request type gets an empty string.
			if(req is DChartFourPriceRequestContext)
				return this.GetLastDateSQLStringFourPrice((DChartFourPriceRequestContext)req);
			else if(req is DChartInnerFactorRequestContext)
				return this.GetLastDateSQLStringInnerFactor((DChartInnerFactorRequestContext)req);
			else
				return "";
		}

		/// <summary>
		/// 過去足の開始値,終了値などの取得を作成します。
		/// </summary>
		/// <param name="req">リクエスト作成用のデータ</param>
		/// <returns>実際に使用するSQL文</returns>
		protected string GetLastDateSQLStringFourPrice(DChartFourPriceRequestContext req)
		{
				// The union returns up to two rows ordered by rno. Row rno 0 is
				// four_price_update_time from PRICE_MAINTENANCE, and row rno 1 is the latest
				// occur_time of undeleted four-price rows for this stock, bar type and contract
				// type.
				string selectSQL = "Select B.max_time,  b.rno From ( \tSelect four_price_update_time As max_time, 0 As rno \tFrom PRICE_MAINTENANCE Union All Select max(occur_time) As max_time, 1 As rno From FOUR_PRICE Where stock_code = '" + EscapeSqlText(req.StockCode) + "' ";
			// The month filter is added only for designated contracts; continuous contracts are
			// matched on contract_type alone.
			if(req.ContractType==DConstChartParameter.CONTRACT_TYPE.DESIGNATE)
				selectSQL += "And contract_month = " + req.ContractMonth + " ";
				selectSQL +=@"And four_price_type = '" + req.FourPriceType +
                @"' And contract_type = " + DChartCommon.Instance.GetContractType(req.ContractType) +
                "  And delete_flag <> 1 ) As B Order By rno ";
			return selectSQL;
		}

		/// <summary>
		/// 過去足の開始値,終了値などの取得を作成します。
		/// </summary>
		/// <param name="req">リクエスト作成用のデータ</param>
		/// <returns>実際に使用するSQL文</returns>
		protected string GetLastDateSQLStringInnerFactor(DChartInnerFactorRequestContext req)
		{

				// Same shape as the four-price query, but the second row carries rno 100 and reads
				// INNER_FACTOR, and it always filters on contract_month and never on contract
				// type.
				string selectSQL = "Select B.max_time,  b.rno From ( \tSelect four_price_update_time As max_time, 0 As rno \tFrom PRICE_MAINTENANCE Union All Select max(occur_time) As max_time, 100 As rno From INNER_FACTOR Where stock_code = '" + EscapeSqlText(req.StockCode) + "' " +
				"And contract_month = " + req.ContractMonth + " " +
				"And four_price_type = '" + EscapeSqlText(req.FourPriceType) + "' " +
				"And delete_flag <> 1 ) As B Order By rno ";

			return selectSQL;
		}

		/// <summary>
		/// 最高値、最安値をセットします。
		/// </summary>
		/// <remarks>
		/// ティック表示の場合用のみの関数です。
		/// また、ティック表示の場合最高値最安値はメイン画面のチャートを元に計算します。
		/// </remarks>
		protected override void SetTickMaxMin(){
			// Runs only for tick display; other bar types keep their own scale.
			if( GetAshiType() != DConstChartParameter.FOUR_PRICE_TYPE.TICK)
				return;

			DPfChartFormStatus formstatus= (DPfChartFormStatus) this.FormStatus;

			double mainMaxPrice = 0,mainMinPrice = 0,
				subMaxPrice = 0,	subMinPrice = 0;
			bool enableSub=false;
			// A sub chart exists when ChartPlusParameter has a chart type other than NONE.
			if(formstatus.ChartPlusParameter.ChartType!=DConstChartParameter.CHART_TYPE.NONE)
				enableSub=true;

			// Turning off the fixed max/min (0) and reflecting lets the chart compute its own
			// limits, which GetLimitPrice then reads.
			Chart.SetUseChartMaxMinPrice(1, 0);
			if(enableSub)
				Chart.SetUseChartMaxMinPrice(2, 0);
			Chart.Reflect();

			Chart.GetLimitPrice(1, ref mainMinPrice, ref mainMaxPrice);
			if(enableSub){
				Chart.GetLimitPrice(2, ref subMinPrice, ref subMaxPrice);
				// Both panes get the union of the two ranges. Main 100–120 with sub 95–110 gives
				// 95–120 on each, with the fixed max/min turned back on (1).
				if(subMinPrice<mainMinPrice)mainMinPrice=subMinPrice;
				if(subMaxPrice>mainMaxPrice)mainMaxPrice=subMaxPrice;
				Chart.SetUseChartMaxMinPrice(2,1);
				Chart.SetMinPrice(2,mainMinPrice);
				Chart.SetMaxPrice(2,mainMaxPrice);
			}
			Chart.SetUseChartMaxMinPrice(1,1);
			Chart.SetMinPrice(1,mainMinPrice);
			Chart.SetMaxPrice(1,mainMaxPrice);
			// A second Reflect draws the panes with the fixed range.
			Chart.Reflect();
		}

        #endregion

		#region マウスイベント
        /// <summary>
        /// Shows the stock dialog and, on OK, copies its stock, contract and period into the form
        /// status. A change of stock, month, type or period counts as a model change: the price
        /// model link is stopped before the status changes and set up again after, the scale is
        /// reset and new data is requested. Otherwise the chart is only redrawn.
        /// </summary>
        protected override void ChartSettingCntrol_StockMenuClick(object sender, System.EventArgs e)
        {
            DPfChartFormStatus fs = (DPfChartFormStatus)this.FormStatus;
            DPfCStockListMenu	stockListMenu = new DPfCStockListMenu( fs);
            stockListMenu.ShowDialog();
            if (stockListMenu.DialogResult == DialogResult.OK)
            {
                bool isModelSetting = false;//東京通信を使用するフラグ(銘柄が変わらない場合はFalse)
                //銘柄や期間条件が変わったかどうかを確認する
                //アラート設定画面で東京通信を行っている可能性がある時東京通信を中止する
                if (fs.SearchCode != stockListMenu.StockCode
                    || fs.ContractMonth != stockListMenu.ContractMonth
                    || fs.ContractType != stockListMenu.ContractType)
                {
                    // Any difference in stock code, contract month or contract type marks a model
                    // change.
                    isModelSetting = true;
                }

                //期間設定、日付指定の場合、東京通信を中止する
                if (fs.DisplayPriodMode != stockListMenu.DisplayPriodMode
                    || fs.DisplayPriodStart != stockListMenu.DisplayPriodStart
                    || fs.DisplayPriodEnd != stockListMenu.DisplayPriodEnd)
                {
                    // A changed period mode, start or end also counts, so any period edit leads to
                    // a new request.
                    isModelSetting = true;
                }

                //東京通信で残っているのがある場合、処理を中止する
                if (isModelSetting && this.PLFlg)
                {
                    //東京通信を止める
                    this.UnSetUpPriceModel();
                }
                // The price model is stopped above while fs still holds the old stock, and
                // changePL below uses the new values, so these assignments must stay between the
                // two calls.
                fs.ContractMonth = stockListMenu.ContractMonth;
                fs.ContractType = stockListMenu.ContractType;
                fs.StockName = stockListMenu.StockName;
                fs.TradeType = stockListMenu.TradeType;
                fs.ReSetSearchCode(stockListMenu.StockCode);
                fs.DisplayPriodMode = stockListMenu.DisplayPriodMode;
                fs.DisplayPriodStart = stockListMenu.DisplayPriodStart;
                fs.DisplayPriodEnd = stockListMenu.DisplayPriodEnd;

                //銘柄が変わっている場合には再設定、表示期間、足種が変わった場合には再設定しない。
                if (isModelSetting)
                {
                    //目盛を初期化
                    this.ClearScaleProperty(1, 2);
                    //スピンコントロールの表示設定
                    this.VerticalScrollBar.Visible = fs.AutoTopBottomPriceGrid;

                    //東京通信を再設定する
                    //またアラート設定を消す
                    if (this.PLFlg)
                    {//東京通信設定が自動再接続ボタンがＯＮの場合、処理を継続する
                        this.changePL(
                            fs.ContractMonth,
                            fs.TradeType,
                            fs.SearchCode);
                        // ChangeChartConfigureFlg stays true through ChangeChartConfigure and
                        // RequestChange and is cleared after the new request; when PLFlg is off it
                        // is not set here.
                        this.ChangeChartConfigureFlg = true;
                    }
                }

                //定期更新を中止する
                this.ChangeChartConfigure();
                //再設定
                if (isModelSetting)
                {
                    this.RequestChange();//リクエスト発行後再設定=>ここでAlertLinesをクリアでｗ=>AlertShow

                    this.ChangeChartConfigureFlg = false;
                }
                else
                {
                    // When stock, contract and period are all unchanged, the copied values need no
                    // new data, so only a redraw happens.
                    this.Chart.Reflect();
                }
            }
        }
		/// <summary>
		/// Seeds the scale dialog with the merged pane 1 and 2 values from GetScaleProperty. On OK
		/// it stores the choices in the form status and applies them to both panes alike; the
		/// vertical scroll bar is visible only while the top and bottom are automatic.
		/// </summary>
		protected override void ChartSettingCntrol_ScaleClick(object sender, System.EventArgs e)
		{
			DPfChartFormStatus fs= (DPfChartFormStatus) this.FormStatus;
			DPfCScaleNormalMenu scaleMenu = new DPfCScaleNormalMenu( fs);
			if (fs == null)
				return;
			GetScaleProperty();
			scaleMenu.MaxLimit = this.mMaxLimit;
			scaleMenu.MinLimit = this.mMinLimit;
			scaleMenu.MaxPrice = this.mMaxPrice;
			scaleMenu.MinPrice = this.mMinPrice;
			scaleMenu.ScalePitch = this.mScalePitch;

			if (scaleMenu.ShowDialog() == DialogResult.OK)
			{
				fs.AutoTopBottomPriceGrid = scaleMenu.AutoTopBottomPriceGrid;
				this.VerticalScrollBar.Visible = scaleMenu.AutoTopBottomPriceGrid;
				fs.MaxPrice = scaleMenu.MaxPrice;
				fs.MinPrice = scaleMenu.MinPrice;
				fs.AutoWidthPriceGrid = scaleMenu.AutoWidthPriceGrid;
				fs.BaseBottomFlag = scaleMenu.BaseBottomFlag;
				fs.ScalePitch = scaleMenu.ScalePitch;
				this.SetScaleProperty(1, (fs.AutoTopBottomPriceGrid) ? 1 : 0, fs.MaxPrice, fs.MinPrice, (fs.BaseBottomFlag) ? 1 : 0, (fs.BaseBottomFlag) ? fs.MinPrice : 0, (fs.AutoWidthPriceGrid) ? 1 : 0, fs.ScalePitch);
				this.SetScaleProperty(2, (fs.AutoTopBottomPriceGrid) ? 1 : 0, fs.MaxPrice, fs.MinPrice, (fs.BaseBottomFlag) ? 1 : 0, (fs.BaseBottomFlag) ? fs.MinPrice : 0, (fs.AutoWidthPriceGrid) ? 1 : 0, fs.ScalePitch);
				this.Chart.Reflect();
			}
			scaleMenu=null;
		}

		#endregion

		#region その他

		/// <summary>
		/// スケールのプロパティを取得します。
		/// </summary>
		protected void GetScaleProperty(){
			//メインと副チャートを比較し、最大値、最小値をとる
			Chart.GetLimitPrice(1, ref this.mMinLimit, ref this.mMaxLimit);
			// Pane 1 values are read first and pane 2 values go into the CP fields, then the wider
			// value of each pair is kept. A pane 1 max of 120 and a pane 2 max of 130 leave
			// mMaxPrice at 130; a pane 1 min of 90 and a pane 2 min of 95 leave mMinPrice at 90.
			// The grid unit comes from pane 1 only.
			Chart.GetMinPrice(1, out this.mMinPrice);
			Chart.GetMaxPrice(1, out this.mMaxPrice);
			Chart.GetChartGridUnit(1, out this.mScalePitch);

			Chart.GetLimitPrice(2, ref this.mMinLimitCP, ref this.mMaxLimitCP);
			Chart.GetMinPrice(2, out mMinPriceCP);
			Chart.GetMaxPrice(2, out mMaxPriceCP);

			if (mMaxPrice < mMaxPriceCP) mMaxPrice = mMaxPriceCP;
			if (mMinPrice > mMinPriceCP) mMinPrice = mMinPriceCP;
			if (mMaxLimit < mMaxLimitCP) mMaxLimit = mMaxLimitCP;
			if (mMinLimit > mMinLimitCP) mMinLimit = mMinLimitCP;
		}

		/// <summary>
		/// 現在の設定を文字列で返します。
		/// </summary>
		/// <param name="useSpan">期間情報を含むか否か</param>
		/// <returns>現在の設定</returns>
		protected override string getNowSettingString(bool useSpan)
		{
			// Builds the caption: the contract month, the bar type in brackets, the optional date
			// span, then each shown chart as <type items>, separated by commas. The added chart is
			// listed when set, the first indicator when ScreenType is above 0, and the second only
			// when it is above 1.
			string name = "";
			int firstIndex, lastIndex,
				fcsDate, ecsDate;
			double firstPrice,
				highestPrice, lowestPrice, endPrice;
			bool shotFlag;	// ぶった切りフラグ

			Chart.GetFourPriceValue(
				out firstIndex, out lastIndex,
				out firstPrice,
				out highestPrice, out lowestPrice, out endPrice,
				out shotFlag,
				out fcsDate, out ecsDate);

			DPfChartNormalFormStatus fs = (DPfChartNormalFormStatus)this.FormStatus;
			string[] chart_str = new string[5] { "", "", "", "", "" };
			string strContractMonth = "";
			switch (fs.ContractType)
			{
				case DConstChartParameter.CONTRACT_TYPE.DESIGNATE:
					// An empty or "0" month leaves the text empty; otherwise a six-digit value
					// such as 123456 formats as 1234年56月限.
					if (fs.ContractMonth != "" && fs.ContractMonth != "0")
						strContractMonth = Convert.ToInt32(fs.ContractMonth).ToString("0000年00月限");
					break;

				case DConstChartParameter.CONTRACT_TYPE.OLD:
					strContractMonth = "期近つなぎ";
					break;

				case DConstChartParameter.CONTRACT_TYPE.LATE:
					strContractMonth = "先限つなぎ";
					break;

				default:
					// Other contract types have no guard, so ContractMonth must parse as an
					// integer here.
					strContractMonth = Convert.ToInt32(fs.ContractMonth).ToString("0000年00月限");
					break;
			}
			name += strContractMonth + " ";
			name += "[" + getAshiString() + "] ";
			if (useSpan)
				name += fcsDate.ToString("0000年00月00日") + "～" + ecsDate.ToString("0000年00月00日");
			if (fs.ChartPlusParameter.ChartType != DConstChartParameter.CHART_TYPE.NONE)
			{
				name += ",<" + getChartTypeString((short)fs.ChartPlusParameter.ChartType);
				chart_str = getItemUnit((short)fs.ChartPlusParameter.ChartType);
				name += getItemString((short)fs.ChartPlusParameter.ChartType, fs.ChartPlusParameter.Item, chart_str) + ">";
			}
			if (fs.ScreenType > 0)
			{
				if (fs.IndicatorParameter1.ChartType != DConstChartParameter.CHART_TYPE.NONE)
				{
					name += ",<" + getChartTypeString((short)fs.IndicatorParameter1.ChartType);
					chart_str = getItemUnit((short)fs.IndicatorParameter1.ChartType);
					name += getItemString((short)fs.IndicatorParameter1.ChartType, fs.IndicatorParameter1.Item, chart_str) + ">";
				}
				if (fs.ScreenType > 1 && fs.IndicatorParameter2.ChartType != DConstChartParameter.CHART_TYPE.NONE)
				{
					name += ",<" + getChartTypeString((short)fs.IndicatorParameter2.ChartType);
					chart_str = getItemUnit((short)fs.IndicatorParameter2.ChartType);
					name += getItemString((short)fs.IndicatorParameter2.ChartType, fs.IndicatorParameter2.Item, chart_str) + ">";
				}
			}
			return name;
		}


		/// <summary>
		/// 現在の設定を文字列で返します。日付付きのメインチャート設定をキャプチャ時エクスポートしたいのでそのため。
		/// </summary>
		/// <param name="useSpan">期間情報を含むか否か</param>
		/// <returns>現在の設定</returns>
		protected override string getNowSettingString_Base(bool useSpan)
		{
			// Same caption as getNowSettingString up to and including the added chart, without any
			// indicator part.
			string name = "";
			int firstIndex, lastIndex,
				fcsDate, ecsDate;
			double firstPrice,
				highestPrice, lowestPrice, endPrice;
			bool shotFlag;	// ぶった切りフラグ

			Chart.GetFourPriceValue(
				out firstIndex, out lastIndex,
				out firstPrice,
				out highestPrice, out lowestPrice, out endPrice,
				out shotFlag,
				out fcsDate, out ecsDate);

			DPfChartNormalFormStatus fs = (DPfChartNormalFormStatus)this.FormStatus;
			string[] chart_str = new string[5] { "", "", "", "", "" };
			string strContractMonth = "";
			switch (fs.ContractType)
			{
				case DConstChartParameter.CONTRACT_TYPE.DESIGNATE:
					if (fs.ContractMonth != "" && fs.ContractMonth != "0")
						strContractMonth = Convert.ToInt32(fs.ContractMonth).ToString("0000年00月限");
					break;

				case DConstChartParameter.CONTRACT_TYPE.OLD:
					strContractMonth = "期近つなぎ";
					break;

				case DConstChartParameter.CONTRACT_TYPE.LATE:
					strContractMonth = "先限つなぎ";
					break;

				default:
					strContractMonth = Convert.ToInt32(fs.ContractMonth).ToString("0000年00月限");
					break;
			}
			name += strContractMonth + " ";
			name += "[" + getAshiString() + "] ";
			if (useSpan)
				name += fcsDate.ToString("0000年00月00日") + "～" + ecsDate.ToString("0000年00月00日");
			if (fs.ChartPlusParameter.ChartType != DConstChartParameter.CHART_TYPE.NONE)
			{
				name += ",<" + getChartTypeString((short)fs.ChartPlusParameter.ChartType);
				chart_str = getItemUnit((short)fs.ChartPlusParameter.ChartType);
				name += getItemString((short)fs.ChartPlusParameter.ChartType, fs.ChartPlusParameter.Item, chart_str) + ">";
			}
			return name;
		}
		/// <summary>
		/// 現在の設定を文字列で返します。下段グラフ設定をキャプチャ時エクスポートしたいのでそのため。
		/// </summary>
		/// <returns>現在の設定</returns>
		protected override string getNowSettingString_Indicator()
		{
			// Holds only the indicator part of getNowSettingString. The first entry has no leading
			// comma, but when only the second indicator is shown the text starts with a comma.
			string name = "";
			DPfChartNormalFormStatus fs = (DPfChartNormalFormStatus)this.FormStatus;
			string[] chart_str = new string[5] { "", "", "", "", "" };
			if (fs.ScreenType > 0)
			{
				if (fs.IndicatorParameter1.ChartType != DConstChartParameter.CHART_TYPE.NONE)
				{
					name += "<" + getChartTypeString((short)fs.IndicatorParameter1.ChartType);
					chart_str = getItemUnit((short)fs.IndicatorParameter1.ChartType);
					name += getItemString((short)fs.IndicatorParameter1.ChartType, fs.IndicatorParameter1.Item, chart_str) + ">";
				}
				if (fs.ScreenType > 1 && fs.IndicatorParameter2.ChartType != DConstChartParameter.CHART_TYPE.NONE)
				{
					name += ",<" + getChartTypeString((short)fs.IndicatorParameter2.ChartType);
					chart_str = getItemUnit((short)fs.IndicatorParameter2.ChartType);
					name += getItemString((short)fs.IndicatorParameter2.ChartType, fs.IndicatorParameter2.Item, chart_str) + ">";
				}
			}
			return name;
		}

		/// <summary>
		/// 白黒印刷時の設定を行います。
		/// </summary>
		protected override void setChartColorMonochrome()
		{
			// Saves the colors of the added chart and both indicator panes once; repeated calls do
			// nothing until setChartColorReturn restores them.
			DPfChartNormalFormStatus fs= (DPfChartNormalFormStatus) this.FormStatus;
			if (colorGetFlag == false)
			{
				setMonochrome(ChartTypeToDLID((short)fs.ChartPlusParameter.ChartType), befcolorCP);
				setMonochrome(ChartTypeToDLID((short)fs.IndicatorParameter1.ChartType), befcolorI1);
				setMonochrome(ChartTypeToDLID((short)fs.IndicatorParameter2.ChartType), befcolorI2);
				colorGetFlag = true;
			}
		}

		/// <summary>
		/// 白黒印刷時の設定を元に戻します。
		/// </summary>
		protected override void setChartColorReturn()
		{
			// Writes the saved colors back and redraws only when setChartColorMonochrome has saved
			// them.
			if (colorGetFlag == true)
			{
				retMonochrome(befcolorCP);
				retMonochrome(befcolorI1);
				retMonochrome(befcolorI2);
				Chart.Reflect();
				colorGetFlag = false;
			}
		}
		/// <summary>
		/// 表示設定の文字を取得します
		/// </summary>
		protected override string getNowPriceString()
		{
			string name = "";
			int firstIndex, lastIndex,
				fcsDate, ecsDate;
			double firstPrice,
				highestPrice, lowestPrice, endPrice;
			bool shotFlag;	// ぶった切りフラグ
            // With PLFlg on, the text comes from the price model columns; otherwise it comes from
            // the chart's four-price values. Tick display shows only the close, while other bar
            // types show open, high, low and close.
            if (PLFlg == true)
            {
                if (GetAshiType() == DConstChartParameter.FOUR_PRICE_TYPE.TICK)
                {
                    name = this.GetPLTextData(ColFormat.Data)
                        + "  終:" + this.GetPLTextData(ColFormat.Saishin);
                    
                }
                else
                {
                    name = this.GetPLTextData(ColFormat.Data)
                        + "   始:" + this.GetPLTextData(ColFormat.Opening)
                        + "  高:" + this.GetPLTextData(ColFormat.Highest)
                        + "  安:" + this.GetPLTextData(ColFormat.Lowest)
                        + "  終:" + this.GetPLTextData(ColFormat.Saishin);
                        
                }

            }
            else
			{
				Chart.GetFourPriceValue(
					out firstIndex, out lastIndex,
					out firstPrice,
					out highestPrice, out lowestPrice, out endPrice,
					out shotFlag,
					out fcsDate, out ecsDate);
				// firstIndex is formatted as an eight-digit number with slashes, so 12345678 gives
				// 1234/56/78.
				if (GetAshiType() == DConstChartParameter.FOUR_PRICE_TYPE.TICK)
					name = firstIndex.ToString("0000/00/00")
					+ "  終:" + endPrice.ToString();
				else
					name = firstIndex.ToString("0000/00/00")
					+ "   始:" + firstPrice.ToString()
					+ "  高:" + highestPrice.ToString()
					+ "  安:" + lowestPrice.ToString()
					+ "  終:" + endPrice.ToString();
			}



            
			return name;
		}

        /// <summary>
        /// アラート設定値データを取得・チャートにセットする
        /// </summary>
        private void AlertShow() {
            DPfChartFormStatus fs = (DPfChartFormStatus)this.FormStatus;//FormStatus取得
            string Con_Month = "";
            // Continuous contracts are looked up with contract month -1 (OLD) or -2 (LATE); other
            // types use ContractMonth as stored.
            switch (fs.ContractType) {
                case DConstChartParameter.CONTRACT_TYPE.OLD:
                    Con_Month = "-1";
                    break;
                case DConstChartParameter.CONTRACT_TYPE.LATE:
                    Con_Month = "-2";
                    break;
                default:
                    Con_Month = fs.ContractMonth;
                    break;
            }

            ArrayList Alertlist = new ArrayList();
            Alertlist = GetAlertEntry(fs.SearchCode, Con_Month);//アラート設定画面に表示するDataSetを取得
            int loop = Alertlist.Count;//DataSetに取得してきたデータ数
            
            // An empty list sends nothing to the chart.
            if( loop > 0) {
                int[] p_type = new int[loop];
                int[] p_mode = new int[loop];
                double[] p_price = new double[loop];

                int counter = loop;
                int data = 0;

                foreach(DPfChartAlertSet.AlertSet List in Alertlist) {
                    p_type[data] = Convert.ToInt32(List.Alert_type);
                    // Type 2 alerts always use display mode 2; other types take the mode parsed
                    // from Alert_display.
                    if (List.Alert_type == 2.ToString()) {
                        p_mode[data] = 2;
                    } else {
                        p_mode[data] = Convert.ToInt32(List.Alert_display);
                    }
                    p_price[data++] = List.Alert_price;
                }

                //アラート線の表示をチャートに依頼
                Chart.SetAlertLine(ref p_type, ref p_mode, ref p_price, counter);
            }
        }

        /// <summary>
        /// アラート設定データを取得する
        /// </summary>
        /// <param name="p_stock_code">銘柄コード</param>
        /// <param name="p_Contract_month">限月情報</param>
        /// <returns>採取したアラートのDataSet</returns>
        private ArrayList GetAlertEntry(string p_stock_code, string p_Contract_month) {
            // Returns one AlertSet per matching row, ordered by chart_alert_num; columns that are
            // NULL keep the AlertSet defaults.
            ArrayList retal = new ArrayList();
            try {
                //使用するDBへ接続 
                using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB()) {
                    OleDbCommand cmd = conn.CreateCommand();
                    //銘柄コードを渡してDBを検索する
            
                    string strsql = "";
                    strsql += "SELECT CA.chart_alert_num, CA.stock_code, ST.stock_name, ";
                    strsql += "CA.contract_month, CA.alert_type, ";
                    strsql += "CA.alert_price, CA.alert_display ";
                    strsql += "FROM CHART_ALERT_ENTRY AS CA left outer join STOCK_M AS ST ";
                    strsql += "on CA.stock_code = ST.stock_code ";
                    // Because of the left outer join, alerts whose stock has no STOCK_M row also
                    // have a NULL delete_time and pass this filter.
                    strsql += "Where ST.delete_time Is Null ";
                    strsql += "And CA.stock_code = ? ";
                    strsql += "And CA.contract_month = ? ";
                    strsql += "ORDER BY CA.chart_alert_num ";
                    cmd.CommandText = strsql;
                    // OleDb parameters bind by position, so the stock code must be added before
                    // the month. A month that does not parse, such as an empty string, is sent as
                    // 0 because TryParse leaves 0 on failure; -1 and -2 parse normally.
                    int contractMonth;
                    int.TryParse(p_Contract_month, out contractMonth);
                    cmd.Parameters.AddWithValue("?", p_stock_code ?? "");
                    cmd.Parameters.AddWithValue("?", contractMonth);

                    DPfChartAlertSet.AlertSet data = new DPfChartAlertSet.AlertSet();

                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            // A fresh AlertSet is made for each row, so no entry carries values
                            // from the previous row.
                            data = new DPfChartAlertSet.AlertSet();
                     
                            if (!reader.IsDBNull(0)) data.Chart_num = reader.GetInt32(0);
                            if (!reader.IsDBNull(1)) data.Stock_code = reader.GetString(1);
                            if (!reader.IsDBNull(2)) data.Stock_name = reader.GetString(2);
                            if (!reader.IsDBNull(3)) data.Contract_month = reader.GetInt32(3);
                            if (!reader.IsDBNull(4)) data.Alert_type = reader.GetString(4);
                            if (!reader.IsDBNull(5)) data.Alert_price = reader.GetDouble(5);
                            if (!reader.IsDBNull(6)) data.Alert_display = reader.GetString(6);

                            retal.Add(data); 
                        }
                        reader.Close();
                    }
                    conn.Close();
                }
            } catch (OleDbException e) {
                //通信エラーメッセージを出力
                DSystemStatus.Instance.ErrorExitSystem(e);
            }
            // Only OleDbException is caught above and handed to ErrorExitSystem; if that call
            // returns, any rows read before the error are still returned.
            return retal;
        }

        /// <summary>
        /// 目盛等のプロパティを追加したものに設定
        /// </summary>
        protected override void SetScaleMode() {
            // Switches between buffering the current scale and restoring a buffered one.
            DPfChartFormStatus fs = (DPfChartFormStatus)this.FormStatus;

            // The first test reduces to either auto flag being set, whatever ScaleRestoreMode is.
            // In that case the current scale is copied into BufScaleInfo[0], restore mode is
            // marked, and the scale of panes 1 and 2 is cleared.
            if ((fs.ScaleRestoreMode != true && (fs.AutoTopBottomPriceGrid == true
                || fs.AutoWidthPriceGrid == true))
                || (fs.ScaleRestoreMode == true && (fs.AutoTopBottomPriceGrid == true
                || fs.AutoWidthPriceGrid == true))) {
                fs.ScaleRestoreMode = true;
                BufScaleInfo[0].mAutoTopBottomPriceGrid = fs.AutoTopBottomPriceGrid;
                BufScaleInfo[0].mMaxPrice = fs.MaxPrice;
                BufScaleInfo[0].mMinPrice = fs.MinPrice;
                BufScaleInfo[0].mAutoWidthPriceGrid = fs.AutoWidthPriceGrid;
                BufScaleInfo[0].mScalePitch = fs.ScalePitch;
                BufScaleInfo[0].mBaseBottomFlag = fs.BaseBottomFlag;
                ClearScaleProperty(1, 2);
            } else if (fs.ScaleRestoreMode == true || fs.AutoTopBottomPriceGrid == true
                || fs.AutoWidthPriceGrid == true) {
                // This branch is reached only with both auto flags off, so it runs only when
                // ScaleRestoreMode is true. The buffered values go back into the status and are
                // applied through SetChartProperty, and the buffer is cleared after the redraw.
                fs.AutoTopBottomPriceGrid = BufScaleInfo[0].mAutoTopBottomPriceGrid;
                fs.MaxPrice = BufScaleInfo[0].mMaxPrice;
                fs.MinPrice = BufScaleInfo[0].mMinPrice;
                fs.AutoWidthPriceGrid = BufScaleInfo[0].mAutoWidthPriceGrid;
                fs.ScalePitch = BufScaleInfo[0].mScalePitch;
                fs.BaseBottomFlag = BufScaleInfo[0].mBaseBottomFlag;
                fs.ScaleRestoreMode = false;
                SetChartProperty();
                Chart.Reflect();
                ClearScaleBuf();
            }
        }

        #endregion
    }
}
