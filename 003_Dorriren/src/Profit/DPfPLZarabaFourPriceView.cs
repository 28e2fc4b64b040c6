using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using FPSpread;
using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
	/// <summary>
	/// P/L 四本値別表示View（ザラバ）のクラス
	/// </summary>
	/// <remarks>
	/// 限月ごとに始値・高値・安値・最新値・前日比・前日値を一行で表示する
	/// </remarks>
	public class DPfPLZarabaFourPriceView : DPfPLView, IMasterUpdateable
	{
		/// <summary>
		/// Column numbers in the spread: column 1 is a narrow spacer, 2 holds the contract month,
		/// then the four prices, the change and the previous close.
		/// </summary>
		protected enum ColFormat
		{
			Dummy = 1,
			Gengetsu,
			Opening,
			Highest,
			Lowest,
			Saishin,
			Zenjitsuhi,
			Zenjitsu
		}

		//値タイプ
		protected enum DataType
		{
			Current,
			Temp,
			Normal,
			Rate
		}

		/// <summary>
		/// Row 1 is the header row, so the contract with contractIndex n is drawn on row n + 1.
		/// </summary>
		protected const int HEADER_ROW_INDEX = 1;
		protected const int FIRST_ROW_INDEX = 2;
		private const int SPREAD_COL_COUNT = 8;

		/// <summary>
		/// Holds the values for one contract month. contractIndex is 1-based and also gives the
		/// grid row.
		/// </summary>
		protected class FourPriceInfo
		{
			public int contractIndex = 0;
			public string contractName = "";
			public DPLModel.DPLDetails openPrice = null;
			public DPLModel.DPLDetails highPrice = null;
			public DPLModel.DPLDetails lowPrice = null;
			public DPLModel.DPLDetails currentPrice = null;
			/// <summary>
			/// True while currentPrice is a provisional (仮) price, which is drawn in the
			/// provisional colour.
			/// </summary>
			public bool currentTemp = false;
			/// <summary>
			/// Session stage of currentPrice on the auction board (session * 2, plus 1 once
			/// agreed); a price from an earlier stage never replaces a later one.
			/// </summary>
			public int currentStage = 0;
			public DPLModel.DPLDetails previousRate = null;
			public DPLBeforePriceModel.DPLDetails previousPrice = null;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="fstatus">FormStatus</param>
		public DPfPLZarabaFourPriceView(DFormStatus fstatus) : base(fstatus)
		{
			DoSpreadInit();

			// In past-date mode the contract rows are built later by ContractMonth from the
			// received data, not from the master list.
			if (RealMode) CreateContractMonthList();

			FormResize(true);
			Refresh();
		}

		#region 初期化

		/// <summary>
		/// スプレッド初期化
		/// </summary>
		public override void DoSpreadInit()
		{
			mSpread.Location = new Point(4, mStockNameLbl.Bottom + 10);
			mSpread.RowsFrozen = HEADER_ROW_INDEX;
			mSpread.MaxCols = SPREAD_COL_COUNT;
			// Only a starting size. InitializeSpread sets the real row count once the contracts
			// are known.
			mSpread.MaxRows = 10;

			mSpread.BlockMode = true;
			mSpread.Col = 1;
			mSpread.Row = 1;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.FontSize = 12f;
			mSpread.set_ColWidth(-1, GetSprColWidth());
			mSpread.set_RowHeight(-1, 10.5);
			mSpread.set_ColWidth(1, 0.5);
			mSpread.BlockMode = false;

			//限月の列
			mSpread.BlockMode = true;
			mSpread.Col = (int)ColFormat.Gengetsu;
			mSpread.Col2 = (int)ColFormat.Gengetsu;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.CellType = CellTypeConstants.CellTypeStaticText;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignCenter;
			mSpread.BlockMode = false;

			//データの列
			mSpread.BlockMode = true;
			mSpread.Col = (int)ColFormat.Opening;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.CellType = CellTypeConstants.CellTypeStaticText;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;
		}

		/// <summary>
		/// スプレッド初期化（データ受信後）
		/// </summary>
		protected void InitializeSpread()
		{
			// One header row and one row per contract.
			mSpread.MaxRows = mRecieveDataList.Count + HEADER_ROW_INDEX;

			mSpread.BlockMode = true;
			mSpread.Col = 1;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.FontSize = (((IFontable_fs)FormStatus).UserFont).Size;
			mSpread.Col = (int)ColFormat.Gengetsu;
			mSpread.Col2 = (int)ColFormat.Gengetsu;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignCenter;
			mSpread.Col = (int)ColFormat.Opening;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;
		}

		/// <summary>
		/// 子Viewの初期化
		/// </summary>
		protected override void InitializeChildView()
		{
			if (RealMode) CreateContractMonthList();
		}

		/// <summary>
		/// 限月から作成
		/// </summary>
		private void CreateContractMonthList()
		{
			ArrayList contracts;
			GetAllContractMonth(FormStatus.SearchCode, out contracts);
			int index = 1;
			foreach (string monthLimit in contracts)
			{
				FourPriceInfo info = new FourPriceInfo();
				info.contractIndex = index;
				info.contractName = monthLimit;
				mRecieveDataList.Add(info);
				index++;
			}
		}

		#endregion

		#region リクエスト

		/// <summary>
		/// Steps the view through its requests, one phase per call, with ReqFlg as the phase: -1 is
		/// a first open, 0 subscribes to (or fetches) the prices, 1 asks for the last closes.
		/// </summary>
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			// A close date before this one counts as not yet found, so the first call only asks
			// for prices to learn that date.
			DateTime pastCloseDate = new DateTime(1900, 1, 1);
			if (ReqFlg == -1)
			{
				if (mCloseDate < pastCloseDate)
				{
					DGPLRequestContext reqContext = new DGPLRequestContext();
					reqContext.ReqType = "Price-Start";
					reqContext.StockCode = FormStatus.SearchCode;
					requestContextArray.Add(reqContext);
					ReqFlg = 0;
					return;
				}
				else
				{
					ReqFlg = 0;
				}
			}

			if (ReqFlg == 0)
			{
				if (RealMode)
				{
					//為替
					DGPLRequestContext exchange = new DGPLRequestContext();
					exchange.ReqType = "Price-Start";
					exchange.StockCode = mExchangeCode;
					if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) exchange.OneShotFlg = true;
					requestContextArray.Add(exchange);

					//該当コード
					DGPLRequestContext reqContext = new DGPLRequestContext();
					reqContext.ReqType = "Price-Start";
					reqContext.StockCode = FormStatus.SearchCode;
					if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) reqContext.OneShotFlg = true;
					requestContextArray.Add(reqContext);
				}
				else
				{
					//ワンショットのリクエストのみ
					DGPLRequestContext reqContext = new DGPLRequestContext();
					reqContext.ReqType = "PastPrice";
					reqContext.StockCode = FormStatus.SearchCode;
					reqContext.TargetDate = PastDate;
					reqContext.OneShotFlg = true;
					reqContext.PLGetType = PlGetType;
					requestContextArray.Add(reqContext);
				}
				ReqFlg = 1;
			}
			else if (ReqFlg == 1)
			{
				//前日値
				if (mRecieveDataList.Count > 0)
				{
					// With no request date yet, the method returns before ReqFlg moves, so the
					// same step is tried again on the next call.
					if (RequestDate == "") return;
					DGPLRequestContextBeforePrice request = new DGPLRequestContextBeforePrice();
					request.ReqType = "lastclose3";
					request.StockCode = FormStatus.SearchCode;
					request.TargetDate = RequestDate;
					request.OneShotFlg = true;
					requestContextArray.Add(request);
				}
				ReqFlg = 2;
			}
		}

		/// <summary>
		/// 受信データの内容に応じてModelオブジェクトを作成する。
		/// </summary>
		protected override DModel CreateModel(DRequestContext req)
		{
			if (req is DGPLRequestContext)
			{
				if (((DGPLRequestContext)req).StockCode == mExchangeCode)
					return new DGPLZarabaModel(req);
				return CreatePriceModel(req);
			}
			else if (req is DGPLRequestContextBeforePrice)
				return new DGPLBeforePriceModel(req);
			else
				return null;
		}

		/// <summary>
		/// 銘柄の値段Modelを作成する
		/// </summary>
		protected virtual DModel CreatePriceModel(DRequestContext req)
		{
			return new DGPLZarabaModel(req);
		}

		/// <summary>
		/// モデルを特定のViewと結び付ける
		/// </summary>
		protected override void SetUpModel(DModel model)
		{
			// In phase 0 only the date is needed. UnSetUpModel must unwire the same set for the
			// same ReqFlg.
			if (model is DGPLZarabaModel && ((DGPLZarabaModel)model).StockCode == mExchangeCode)
			{
				if (ReqFlg != 0)
				{
					((DGPLZarabaModel)model).TimeCallBack += new DPLModel.PLDetailsDelegate(ExchangeTime);
					((DGPLZarabaModel)model).CurrentPriceCallBack += new DPLModel.PLDetailsDelegate(ExchangeValue);
				}
			}
			else if (model is DGPLBeforePriceModel)
			{
				((DGPLBeforePriceModel)model).BeforePriceCallBack += new DPLBeforePriceModel.PLDetailsDelegate(ZenjitsuNe);
			}
			else if (model is DPLModel)
			{
				SetUpPriceModel(model, ReqFlg != 0);
			}
		}

		/// <summary>
		/// SetUpModel の取り消し
		/// </summary>
		protected override void UnSetUpModel(DModel model)
		{
			if (model is DGPLZarabaModel && ((DGPLZarabaModel)model).StockCode == mExchangeCode)
			{
				if (ReqFlg != 0)
				{
					((DGPLZarabaModel)model).TimeCallBack -= new DPLModel.PLDetailsDelegate(ExchangeTime);
					((DGPLZarabaModel)model).CurrentPriceCallBack -= new DPLModel.PLDetailsDelegate(ExchangeValue);
				}
			}
			else if (model is DGPLBeforePriceModel)
			{
				((DGPLBeforePriceModel)model).BeforePriceCallBack -= new DPLBeforePriceModel.PLDetailsDelegate(ZenjitsuNe);
			}
			else if (model is DPLModel)
			{
				UnSetUpPriceModel(model, ReqFlg != 0);
			}
		}

		/// <summary>
		/// 銘柄の値段Modelにハンドラを登録する（all = false の時は日付のみ）
		/// </summary>
		protected virtual void SetUpPriceModel(DModel model, bool all)
		{
			if (!(model is DGPLZarabaModel)) return;
			DGPLZarabaModel m = (DGPLZarabaModel)model;
			m.DateCallBack += new DPLModel.PLDetailsDelegate(DataDate);
			if (!all) return;
			m.TimeCallBack += new DPLModel.PLDetailsDelegate(DataTime);
			m.ContractMonthCallBack += new DPLModel.PLDetailsDelegate(ContractMonth);
			m.OpenPriceCallBack += new DPLModel.PLDetailsDelegate(OpenPrice);
			m.HighPriceCallBack += new DPLModel.PLDetailsDelegate(HighPrice);
			m.LowPriceCallBack += new DPLModel.PLDetailsDelegate(LowPrice);
			m.ClosePriceCallBack += new DPLModel.PLDetailsDelegate(ClosePrice);
			m.NetChgCallBack += new DPLModel.PLDetailsDelegate(NetChg);
			m.DayChanged += new EventHandler(DayChange);
		}

		/// <summary>
		/// SetUpPriceModel の取り消し
		/// </summary>
		protected virtual void UnSetUpPriceModel(DModel model, bool all)
		{
			if (!(model is DGPLZarabaModel)) return;
			DGPLZarabaModel m = (DGPLZarabaModel)model;
			m.DateCallBack -= new DPLModel.PLDetailsDelegate(DataDate);
			if (!all) return;
			m.TimeCallBack -= new DPLModel.PLDetailsDelegate(DataTime);
			m.ContractMonthCallBack -= new DPLModel.PLDetailsDelegate(ContractMonth);
			m.OpenPriceCallBack -= new DPLModel.PLDetailsDelegate(OpenPrice);
			m.HighPriceCallBack -= new DPLModel.PLDetailsDelegate(HighPrice);
			m.LowPriceCallBack -= new DPLModel.PLDetailsDelegate(LowPrice);
			m.ClosePriceCallBack -= new DPLModel.PLDetailsDelegate(ClosePrice);
			m.NetChgCallBack -= new DPLModel.PLDetailsDelegate(NetChg);
			m.DayChanged -= new EventHandler(DayChange);
		}

		#endregion

		#region 受信データ

		/// <summary>
		/// 限月情報。過去日モードの時は受信した限月で行を作る
		/// </summary>
		protected void ContractMonth(object sender, DPLModel.DPLDetails d)
		{
			if (RealMode || d.ContractMonthIndex <= 0) return;

			foreach (FourPriceInfo info in mRecieveDataList)
			{
				if (info.contractIndex == d.ContractMonthIndex)
				{
					info.contractName = d.Val.Trim();
					return;
				}
			}
			FourPriceInfo newInfo = new FourPriceInfo();
			newInfo.contractIndex = d.ContractMonthIndex;
			newInfo.contractName = d.Val.Trim();
			mRecieveDataList.Add(newInfo);
		}

		protected void OpenPrice(object sender, DPLModel.DPLDetails d)
		{
			StoreAndDisplay(d, ColFormat.Opening, DataType.Normal);
		}

		protected void HighPrice(object sender, DPLModel.DPLDetails d)
		{
			StoreAndDisplay(d, ColFormat.Highest, DataType.Normal);
		}

		protected void LowPrice(object sender, DPLModel.DPLDetails d)
		{
			StoreAndDisplay(d, ColFormat.Lowest, DataType.Normal);
		}

		protected void ClosePrice(object sender, DPLModel.DPLDetails d)
		{
			StoreAndDisplay(d, ColFormat.Saishin, DataType.Current);
		}

		protected void NetChg(object sender, DPLModel.DPLDetails d)
		{
			StoreAndDisplay(d, ColFormat.Zenjitsuhi, DataType.Rate);
		}

		/// <summary>
		/// 前日値（限月名で照合する）
		/// </summary>
		protected void ZenjitsuNe(DPLBeforePriceModel.DPLDetails d)
		{
			if (d.ContractMonthIndex <= 0) return;
			foreach (FourPriceInfo info in mRecieveDataList)
			{
				if (info.contractName == d.ContractMonth)
				{
					info.previousPrice = d;
					break;
				}
			}
		}

		/// <summary>
		/// Stores a value for its contract month and, once the grid is built (ReqFlg above 1),
		/// redraws that one cell. Index 0 is not a contract row and is ignored.
		/// </summary>
		protected void StoreAndDisplay(DPLModel.DPLDetails d, ColFormat col, DataType type)
		{
			if (d.ContractMonthIndex <= 0) return;
			foreach (FourPriceInfo info in mRecieveDataList)
			{
				if (info.contractIndex != d.ContractMonthIndex) continue;
				switch (col)
				{
					case ColFormat.Opening:
						info.openPrice = d;
						break;
					case ColFormat.Highest:
						info.highPrice = d;
						break;
					case ColFormat.Lowest:
						info.lowPrice = d;
						break;
					case ColFormat.Saishin:
						info.currentPrice = d;
						info.currentTemp = (type == DataType.Temp);
						break;
					case ColFormat.Zenjitsuhi:
						info.previousRate = d;
						break;
				}
				if (ReqFlg > 1)
					DisplayValue(d, info.previousRate, (int)col, HEADER_ROW_INDEX + info.contractIndex, type);
				return;
			}
		}

		#endregion

		#region 反映

		public override void UpdateBegin(DModel model)
		{
		}

		public override void UpdateEnd(DModel model)
		{
			try
			{
				// At the end of phase 0 the requests are restarted, so CreateRequestContext runs
				// the next phase with the close date that was found.
				if (ReqFlg == 0)
				{
					if (((DPLModel)model).StockCode == FormStatus.SearchCode)
					{
						RequestStop();
						RequestStart();
					}
				}
				else if (model is DGPLBeforePriceModel)
				{
					if (ReqFlg == 2)
					{
						mSpread.ReDraw = false;
						DisplayPreviousPrice();
						mSpread.ReDraw = true;
						EndRequest();
					}
				}
				else if (model is DPLModel && ((DPLModel)model).StockCode == FormStatus.SearchCode && ReqFlg == 1)
				{
					InitializeSpread();
					FormResize(true);
					DrawHeaderLine();
					DrawContractMonthLine();
					DrawDashLine();
					Centeringlbls();

					mSpread.ReDraw = false;
					DisplayData();
					FontChange();
					mSpread.ReDraw = true;

					CreateRightClickMenu();

					// With no contract there is no last close to fetch, so the view is complete.
					if (mRecieveDataList.Count == 0)
						EndRequest();
					else
						RequestStart();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 受信完了：印刷可能にし、非表示（印刷用）なら印刷を開始する
		/// </summary>
		private void EndRequest()
		{
			mRecievePrintData = true;
			if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
			{
				DPfPrintManager printManager = DPfPrintManager.Instance;
				printManager.StartPrint(this);
			}
			DPfMainView mainView = (DPfMainView)MdiParent;
			mainView.SetToolBtn(true, RealMode);
		}

		/// <summary>
		/// エラーを押されたとき
		/// </summary>
		public override void RequestTimeOut(DModel model)
		{
			if (model is DPLModel)
			{
				DialogResult result = DSystemStatus.Instance.ShowMessage(this.Text + "\nリクエストタイムアウト\nリトライしますか？",
					Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.No)
				{
					if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
					{
						mRecievePrintData = true;
						DPfPrintManager.Instance.StartPrint(this);
					}
					((DPfMainView)MdiParent).SetToolBtn(true, RealMode);
					RemoveModel(model);
				}
			}
		}

		#endregion

		#region 表示

		/// <summary>
		/// データ表示
		/// </summary>
		protected void DisplayData()
		{
			MakeHeaderTitle();
			foreach (FourPriceInfo info in mRecieveDataList)
			{
				int row = HEADER_ROW_INDEX + info.contractIndex;
				mSpread.Row = row;
				mSpread.Col = (int)ColFormat.Gengetsu;
				mSpread.ForeColor = PriceForeColor;
				mSpread.BackColor = PriceBackColor;
				mSpread.Text = FontFormat(CMFormat(info.contractName), ((IFontable_fs)FormStatus).UserFont);

				DisplayValue(info.openPrice, info.previousRate, (int)ColFormat.Opening, row, DataType.Normal);
				DisplayValue(info.highPrice, info.previousRate, (int)ColFormat.Highest, row, DataType.Normal);
				DisplayValue(info.lowPrice, info.previousRate, (int)ColFormat.Lowest, row, DataType.Normal);
				DisplayValue(info.currentPrice, info.previousRate, (int)ColFormat.Saishin, row, info.currentTemp ? DataType.Temp : DataType.Current);
				DisplayValue(info.previousRate, null, (int)ColFormat.Zenjitsuhi, row, DataType.Rate);
			}
		}

		/// <summary>
		/// 前日値表示
		/// </summary>
		protected void DisplayPreviousPrice()
		{
			mSpread.Col = (int)ColFormat.Zenjitsu;
			foreach (FourPriceInfo info in mRecieveDataList)
			{
				if (info.previousPrice == null) continue;
				mSpread.Row = HEADER_ROW_INDEX + info.contractIndex;
				mSpread.ForeColor = PriceForeColor;
				mSpread.BackColor = PriceBackColor;
				mSpread.Text = FontFormat(GetPriceWithComma(info.previousPrice.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
			}
		}

		/// <summary>
		/// 値を表示。null の値はセルを変えない
		/// </summary>
		protected void DisplayValue(DPLModel.DPLDetails d, DPLModel.DPLDetails rate, int col, int row, DataType type)
		{
			if (d == null) return;

			mSpread.Col = col;
			mSpread.Row = row;
			int sign = 0;
			if (rate != null) sign = GetPlusMinusSign(rate.Val);

			switch (type)
			{
				case DataType.Current:
				case DataType.Normal:
					mSpread.Text = FontFormat(DisplayValueOnSpread(d, sign, stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
					break;
				case DataType.Temp:
					mSpread.Text = FontFormat(DisplayTempOnSpread(d, 0, stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
					break;
				case DataType.Rate:
					mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(d, stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
					break;
			}
		}

		/// <summary>
		/// ヘッダタイトル作成
		/// </summary>
		private void MakeHeaderTitle()
		{
			mSpread.BlockMode = true;
			mSpread.Col = (int)ColFormat.Gengetsu;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = HEADER_ROW_INDEX;
			mSpread.Row2 = HEADER_ROW_INDEX;
			mSpread.ForeColor = PriceForeColor;
			mSpread.BackColor = PriceBackColor;
			mSpread.BlockMode = false;

			string[] titles = { "限月", "始値", "高値", "安値", "最新値", "前日比", "前日値" };
			mSpread.Row = HEADER_ROW_INDEX;
			for (int i = 0; i < titles.Length; i++)
			{
				mSpread.Col = (int)ColFormat.Gengetsu + i;
				mSpread.Text = FontFormat(titles[i], ((IFontable_fs)FormStatus).UserFont);
			}
		}

		/// <summary>
		/// 現在の色設定を再適用する
		/// </summary>
		protected override void ReColorFix(DSetupColor setupcolor, string func)
		{
			SetColors(setupcolor, func, ColorTable);

			mSpread.ReDraw = false;
			mSpread.Row = -1;
			mSpread.Col = -1;
			mSpread.BackColor = PriceBackColor;
			mSpread.GrayAreaBackColor = PriceBackColor;
			mSpread.SelBackColor = PriceBackColor;
			// Cells hold their own colours, so they are all written again.
			DisplayData();
			DisplayPreviousPrice();
			DrawHeaderLine();
			DrawContractMonthLine();
			DrawDashLine();
			mSpread.ReDraw = true;
		}

		/// <summary>
		/// 色設定のテーブル名
		/// </summary>
		protected virtual string ColorTable
		{
			get { return "zaraba"; }
		}

		/// <summary>
		/// Reads colour keys "1" to "18" of the given table, in the order the sibling boards use.
		/// </summary>
		private void SetColors(DSetupColor setupcolor, string func, string tbl)
		{
			PriceForeColor = setupcolor.GetColorCode(func, tbl, "1");
			PriceBackColor = setupcolor.GetColorCode(func, tbl, "2");
			RuledLineColor = setupcolor.GetColorCode(func, tbl, "3");
			RateEqualForeColor = setupcolor.GetColorCode(func, tbl, "4");
			RateEqualRevForeColor = setupcolor.GetColorCode(func, tbl, "5");
			RateEqualRevBackColor = setupcolor.GetColorCode(func, tbl, "6");
			RatePlusForeColor = setupcolor.GetColorCode(func, tbl, "7");
			RatePlusRevForeColor = setupcolor.GetColorCode(func, tbl, "8");
			RatePlusRevBackColor = setupcolor.GetColorCode(func, tbl, "9");
			RateMinusForeColor = setupcolor.GetColorCode(func, tbl, "10");
			RateMinusRevForeColor = setupcolor.GetColorCode(func, tbl, "11");
			RateMinusRevBackColor = setupcolor.GetColorCode(func, tbl, "12");
			StopHForeColor = setupcolor.GetColorCode(func, tbl, "13");
			StopLForeColor = setupcolor.GetColorCode(func, tbl, "14");
			KawaseForeColor = setupcolor.GetColorCode(func, tbl, "15");
			KawaseRevForeColor = setupcolor.GetColorCode(func, tbl, "16");
			KawaseRevBackColor = setupcolor.GetColorCode(func, tbl, "17");
			if (tbl == "itayose") TempForeColor = setupcolor.GetColorCode(func, tbl, "18");

			ForeColor = PriceForeColor;
			BackColor = PriceBackColor;
			mStockNameLbl.ForeColor = PriceForeColor;
			mStockNameLbl.BackColor = PriceBackColor;
			mExchangeLbl.ForeColor = KawaseForeColor;
			mExchangeLbl.BackColor = PriceBackColor;
		}

		#endregion

		#region IMasterUpdateable メンバ

		void IMasterUpdateable.MasterUpdate(object b)
		{
			MasterUpdate(b);
		}

		#endregion
	}
}
