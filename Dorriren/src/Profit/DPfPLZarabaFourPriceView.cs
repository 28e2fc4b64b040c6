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
	public class DPfPLZarabaFourPriceView : DPfPLBoardView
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
			InitContractRowSpread(HEADER_ROW_INDEX, SPREAD_COL_COUNT, (int)ColFormat.Gengetsu, (int)ColFormat.Opening);
		}

		/// <summary>
		/// スプレッド初期化（データ受信後）
		/// </summary>
		protected void InitializeSpread()
		{
			// One header row and one row per contract.
			ResizeContractRowSpread(mRecieveDataList.Count + HEADER_ROW_INDEX, (int)ColFormat.Gengetsu, (int)ColFormat.Opening);
		}

		/// <summary>
		/// 子Viewの初期化
		/// </summary>
		protected override void InitializeChildView()
		{
			if (RealMode) CreateContractMonthList();
		}

		/// <summary>
		/// 限月1つ分の情報
		/// </summary>
		protected override object NewContractInfo(int contractIndex, string contractName)
		{
			FourPriceInfo info = new FourPriceInfo();
			info.contractIndex = contractIndex;
			info.contractName = contractName;
			return info;
		}

		#endregion

		#region リクエスト

		/// <summary>
		/// 当日は為替の値段も購読する
		/// </summary>
		protected override void AddPriceRequest(ArrayList requestContextArray)
		{
			if (RealMode) AddExchangeRequest(requestContextArray);
			base.AddPriceRequest(requestContextArray);
		}

		/// <summary>
		/// 為替の値段Modelはザラバ Model
		/// </summary>
		protected override DModel CreateModel(DRequestContext req)
		{
			if (req is DGPLRequestContext && ((DGPLRequestContext)req).StockCode == mExchangeCode)
				return new DGPLZarabaModel(req);
			return base.CreateModel(req);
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
			mRecieveDataList.Add(NewContractInfo(d.ContractMonthIndex, d.Val.Trim()));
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

		/// <summary>
		/// 該当コードの値段Modelだけが段階1を終える
		/// </summary>
		protected override bool IsPriceModel(DModel model)
		{
			return model is DPLModel && ((DPLModel)model).StockCode == FormStatus.SearchCode;
		}

		/// <summary>
		/// 表を作り、値を表示する
		/// </summary>
		protected override void ShowPriceData()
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
		}

		/// <summary>
		/// 前日値表示
		/// </summary>
		protected override void ShowBeforePriceData()
		{
			DisplayPreviousPrice();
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
			if (ColorTable == "itayose") TempForeColor = setupcolor.GetColorCode(func, ColorTable, "18");
			SetColors(setupcolor, func, ColorTable);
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

		#endregion
	}
}
