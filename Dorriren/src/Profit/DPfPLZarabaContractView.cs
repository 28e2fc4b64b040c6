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
	/// 限月別情報（ザラバ）のビュークラス
	/// </summary>
	/// <remarks>
	/// コンボで選んだ一つの限月について、四本値、期間の高値・安値、出来高、取組高をまとめて表示する。
	/// </remarks>
	public class DPfPLZarabaContractView : DPfPLBoardView
	{
		private const int LABEL_MARGIN = 10;
		private const int SPREAD_COL_COUNT = 9;
		private const int SPREAD_ROW_COUNT = 7;

		/// <summary>
		/// Each pair is a label column followed by its value column; column 1 is a narrow spacer.
		/// </summary>
		private enum ColFormat { Dummy = 1, FourPrice, FourPriceData, Term, TermData, Volume, VolumeData, MatchVolume, MatchVolumeData }
		/// <summary>
		/// Rows start at 2, leaving row 1 as a thin border.
		/// </summary>
		private enum RowFormatFP { Opening = 2, Highest, Lowest, Current, Zenjitsuhi, Previous }
		private enum RowFormatTerm { TermHighestPrice = 2, TermHighestPriceDate, TermLowestPrice, TermLowestPriceDate, SellSign, BuySign }
		private enum RowFormatVolume { Volume = 2, Zenjitsuhi, Highest, HighestDate, Lowest, LowestDate }

		/// <summary>
		/// Holds every value shown for one contract month; a field left null has not been
		/// received.
		/// </summary>
		private class ContractInfo
		{
			public int contractIndex = 0;
			public string contractName = "";
			public DPLModel.DPLDetails openPrice = null;
			public DPLModel.DPLDetails highPrice = null;
			public DPLModel.DPLDetails lowPrice = null;
			public DPLModel.DPLDetails currentPrice = null;
			public DPLModel.DPLDetails previousRate = null;
			public DPLModel.DPLDetails sellSign = null;
			public DPLModel.DPLDetails buySign = null;
			public DPLModel.DPLDetails volume = null;
			public DPLModel.DPLDetails matchVolume = null;
			public DPLBeforePriceModel.DPLDetails previousPrice = null;
			public DPLBeforePriceModel.DPLDetails termHighest = null;
			public DPLBeforePriceModel.DPLDetails termHighestDate = null;
			public DPLBeforePriceModel.DPLDetails termLowest = null;
			public DPLBeforePriceModel.DPLDetails termLowestDate = null;
			public DPLBeforePriceModel.DPLDetails previousVolume = null;
			public DPLBeforePriceModel.DPLDetails termHighestVolume = null;
			public DPLBeforePriceModel.DPLDetails termHighestVolumeDate = null;
			public DPLBeforePriceModel.DPLDetails termLowestVolume = null;
			public DPLBeforePriceModel.DPLDetails termLowestVolumeDate = null;
			public DPLBeforePriceModel.DPLDetails previousMatchVolume = null;
			public DPLBeforePriceModel.DPLDetails termHighestMatchVolume = null;
			public DPLBeforePriceModel.DPLDetails termHighestMatchVolumeDate = null;
			public DPLBeforePriceModel.DPLDetails termLowestMatchVolume = null;
			public DPLBeforePriceModel.DPLDetails termLowestMatchVolumeDate = null;

			/// <summary>
			/// The combo shows the month name as the boards do ("YY/MM" for a six-character
			/// name).
			/// </summary>
			public override string ToString()
			{
				string result = contractName;
				if (result != null && result.Length == 6)
					result = result.Substring(2, 2) + "/" + result.Substring(4, 2);
				return result;
			}
		}

		private ComboBox mCmbContract;
		private Label mPlAddLbl;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfPLZarabaContractView(DFormStatus fstatus) : base(fstatus)
		{
			if (RealMode) CreateContractMonthList();

			mPlAddLbl = new Label();
			mPlAddLbl.Name = "mPlAddLbl";
			mPlAddLbl.ForeColor = PriceForeColor;
			mPlAddLbl.BackColor = PriceBackColor;
			mPlAddLbl.Text = "限月：";
			mPlAddLbl.Font = new Font("MS UI Gothic", mStockNameLbl.Font.Size, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
			mPlAddLbl.AutoSize = true;
			mPlAddLbl.Location = new Point(mDateLbl.Right + LABEL_MARGIN, 33);
			Controls.Add(mPlAddLbl);

			mCmbContract = new ComboBox();
			mCmbContract.Name = "cmbContractM";
			mCmbContract.Location = new Point(mPlAddLbl.Right + LABEL_MARGIN, 31);
			mCmbContract.Size = new Size(60, 8);
			mCmbContract.BackColor = PriceBackColor;
			mCmbContract.ForeColor = PriceForeColor;
			mCmbContract.TabIndex = 2;
			mCmbContract.DropDownStyle = ComboBoxStyle.DropDownList;
			mCmbContract.SelectedIndexChanged += new EventHandler(ChgContract);
			mCmbContract.GotFocus += new EventHandler(CmbGotFocus);
			mCmbContract.LostFocus += new EventHandler(CmbLostFocus);
			Controls.Add(mCmbContract);

			DoSpreadInit();
			ContractCmbInit();
			DrawHeaderLine();
			FormResize(true);
			Refresh();
		}

		#region 初期化

		/// <summary>
		/// スプレッド初期化
		/// </summary>
		public override void DoSpreadInit()
		{
			mSpread.Location = new Point(4, mPlAddLbl.Bottom + 5);
			mSpread.RowsFrozen = 1;
			mSpread.MaxCols = SPREAD_COL_COUNT;
			mSpread.MaxRows = SPREAD_ROW_COUNT;

			mSpread.BlockMode = true;
			mSpread.Col = 1;
			mSpread.Row = 1;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.FontSize = 12;
			mSpread.set_ColWidth(-1, GetSprColWidth());
			mSpread.set_RowHeight(-1, 10.5);
			// Row 1 and column 1 are thin borders; the data begins at index 2.
			mSpread.set_RowHeight(1, 0.5);
			mSpread.set_ColWidth(1, 0.5);
			mSpread.CellType = CellTypeConstants.CellTypeStaticText;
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
		/// 限月1つ分の情報
		/// </summary>
		protected override object NewContractInfo(int contractIndex, string contractName)
		{
			ContractInfo info = new ContractInfo();
			info.contractIndex = contractIndex;
			info.contractName = contractName;
			return info;
		}

		/// <summary>
		/// Refills the contract combo from the known months and selects the month of the form
		/// status (the first month when it is not among them).
		/// </summary>
		private void ContractCmbInit()
		{
			if (mCmbContract == null) return;
			string month = ((DPfPLZarabaContractFormStatus)FormStatus).ContractMonth;
			mCmbContract.SelectedIndexChanged -= new EventHandler(ChgContract);
			mCmbContract.Items.Clear();
			int selected = 0;
			foreach (ContractInfo info in mRecieveDataList)
			{
				if (info.contractIndex < 1) continue;
				if (info.contractName == month) selected = mCmbContract.Items.Count;
				mCmbContract.Items.Add(info);
			}
			if (mCmbContract.Items.Count > 0)
			{
				mCmbContract.SelectedIndex = selected;
				((DPfPLZarabaContractFormStatus)FormStatus).ContractMonth = ((ContractInfo)mCmbContract.SelectedItem).contractName;
			}
			mCmbContract.SelectedIndexChanged += new EventHandler(ChgContract);
		}

		/// <summary>
		/// 限月の切り替え：選んだ限月を記録して表示し直す
		/// </summary>
		private void ChgContract(object sender, EventArgs e)
		{
			if (mCmbContract.SelectedItem == null) return;
			((DPfPLZarabaContractFormStatus)FormStatus).ContractMonth = ((ContractInfo)mCmbContract.SelectedItem).contractName;
			if (ReqFlg > 1)
			{
				mSpread.ReDraw = false;
				ClearData();
				DisplayData();
				mSpread.ReDraw = true;
			}
		}

		private void CmbGotFocus(object sender, EventArgs e)
		{
			((DPfPLZarabaContractFormStatus)FormStatus).CmbActiveFlg = true;
		}

		private void CmbLostFocus(object sender, EventArgs e)
		{
			((DPfPLZarabaContractFormStatus)FormStatus).CmbActiveFlg = false;
		}

		/// <summary>
		/// ウィンドウ幅が変更になった時ラベル位置調整
		/// </summary>
		protected override void Centeringlbls()
		{
			base.Centeringlbls();
			if (mPlAddLbl == null || mCmbContract == null) return;

			if (DPfMainView.FontMode)
			{
				Font uf = ((IFontable_fs)FormStatus).UserFont;
				mPlAddLbl.Font = new Font(uf.FontFamily, mStockNameLbl.Font.Size, uf.Style, GraphicsUnit.Point, ((Byte)(128)));
				mPlAddLbl.Top = mStockNameLbl.Bottom + 3;
			}
			else
			{
				mPlAddLbl.Font = new Font("MS UI Gothic", mStockNameLbl.Font.Size, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
				mPlAddLbl.Top = 33;
			}
			mPlAddLbl.Left = mDateLbl.Right + LABEL_MARGIN;
			mCmbContract.Top = mPlAddLbl.Top - 2;
			mCmbContract.Left = mPlAddLbl.Right + LABEL_MARGIN;
			mSpread.Top = mCmbContract.Bottom + 3;
		}

		#endregion

		#region リクエスト

		/// <summary>
		/// 当日は為替の値段も購読する（該当コードは非表示でも購読）
		/// </summary>
		protected override void AddPriceRequest(ArrayList requestContextArray)
		{
			if (!RealMode)
			{
				base.AddPriceRequest(requestContextArray);
				return;
			}
			AddExchangeRequest(requestContextArray);

			DGPLRequestContext reqContext = new DGPLRequestContext();
			reqContext.ReqType = "Price-Start";
			reqContext.StockCode = FormStatus.SearchCode;
			requestContextArray.Add(reqContext);
		}

		protected override void SetUpModel(DModel model)
		{
			if (model is DGPLZarabaModel)
			{
				DGPLZarabaModel m = (DGPLZarabaModel)model;
				if (m.StockCode == FormStatus.SearchCode)
				{
					m.DateCallBack += DataDate;
					// Phase 0 only needs the date.
					if (ReqFlg == 0) return;
					m.TimeCallBack += DataTime;
					m.ContractMonthCallBack += ContractMonth;
					m.OpenPriceCallBack += OpenPrice;
					m.HighPriceCallBack += HighPrice;
					m.LowPriceCallBack += LowPrice;
					m.ClosePriceCallBack += ClosePrice;
					m.NetChgCallBack += NetChg;
					m.SellSignCallBack += SellSign;
					m.BuySignCallBack += BuySign;
					m.VolumeCallBack += Volume;
					m.TorikumiCallBack += MatchVolume;
					m.DayChanged += new EventHandler(DayChange);
				}
				else if (m.StockCode == mExchangeCode && ReqFlg != 0)
				{
					m.TimeCallBack += ExchangeTime;
					m.CurrentPriceCallBack += ExchangeValue;
				}
			}
			else if (model is DGPLBeforePriceModel)
			{
				DGPLBeforePriceModel m = (DGPLBeforePriceModel)model;
				m.BeforePriceCallBack += ZenjitsuNe;
				m.BeforeVolumeContractCallBack += ZenjitsuVolume;
				m.BeforeMatchVolumeContractCallBack += ZenjitsuMatchVolume;
				m.TermHightestPriceCallBack += TermHighestPrice;
				m.TermHightestPriceDateCallBack += TermHighestPriceDate;
				m.TermLowestPriceCallBack += TermLowestPrice;
				m.TermLowestPriceDateCallBack += TermLowestPriceDate;
				m.TermHighestVolumeCallBack += TermHighestVolume;
				m.TermHighestVolumeDateCallBack += TermHighestVolumeDate;
				m.TermLowestVolumeCallBack += TermLowestVolume;
				m.TermLowestVolumeDateCallBack += TermLowestVolumeDate;
				m.TermHighestMatchVolumeCallBack += TermHighestMatchVolume;
				m.TermHighestMatchVolumeDateCallBack += TermHighestMatchVolumeDate;
				m.TermLowestMatchVolumeCallBack += TermLowestMatchVolume;
				m.TermLowestMatchVolumeDateCallBack += TermLowestMatchVolumeDate;
			}
		}

		protected override void UnSetUpModel(DModel model)
		{
			if (model is DGPLZarabaModel)
			{
				DGPLZarabaModel m = (DGPLZarabaModel)model;
				if (m.StockCode == FormStatus.SearchCode)
				{
					m.DateCallBack -= DataDate;
					if (ReqFlg == 0) return;
					m.TimeCallBack -= DataTime;
					m.ContractMonthCallBack -= ContractMonth;
					m.OpenPriceCallBack -= OpenPrice;
					m.HighPriceCallBack -= HighPrice;
					m.LowPriceCallBack -= LowPrice;
					m.ClosePriceCallBack -= ClosePrice;
					m.NetChgCallBack -= NetChg;
					m.SellSignCallBack -= SellSign;
					m.BuySignCallBack -= BuySign;
					m.VolumeCallBack -= Volume;
					m.TorikumiCallBack -= MatchVolume;
					m.DayChanged -= new EventHandler(DayChange);
				}
				else if (m.StockCode == mExchangeCode && ReqFlg != 0)
				{
					m.TimeCallBack -= ExchangeTime;
					m.CurrentPriceCallBack -= ExchangeValue;
				}
			}
			else if (model is DGPLBeforePriceModel)
			{
				DGPLBeforePriceModel m = (DGPLBeforePriceModel)model;
				m.BeforePriceCallBack -= ZenjitsuNe;
				m.BeforeVolumeContractCallBack -= ZenjitsuVolume;
				m.BeforeMatchVolumeContractCallBack -= ZenjitsuMatchVolume;
				m.TermHightestPriceCallBack -= TermHighestPrice;
				m.TermHightestPriceDateCallBack -= TermHighestPriceDate;
				m.TermLowestPriceCallBack -= TermLowestPrice;
				m.TermLowestPriceDateCallBack -= TermLowestPriceDate;
				m.TermHighestVolumeCallBack -= TermHighestVolume;
				m.TermHighestVolumeDateCallBack -= TermHighestVolumeDate;
				m.TermLowestVolumeCallBack -= TermLowestVolume;
				m.TermLowestVolumeDateCallBack -= TermLowestVolumeDate;
				m.TermHighestMatchVolumeCallBack -= TermHighestMatchVolume;
				m.TermHighestMatchVolumeDateCallBack -= TermHighestMatchVolumeDate;
				m.TermLowestMatchVolumeCallBack -= TermLowestMatchVolume;
				m.TermLowestMatchVolumeDateCallBack -= TermLowestMatchVolumeDate;
			}
		}

		#endregion

		#region 受信データ

		/// <summary>
		/// 限月情報。過去日モードの時は受信した限月でコンボを作る
		/// </summary>
		private void ContractMonth(object sender, DPLModel.DPLDetails d)
		{
			if (RealMode || d.ContractMonthIndex <= 0) return;
			ContractInfo info = FindInfo(d.ContractMonthIndex);
			if (info != null)
			{
				if (info.contractName == d.Val.Trim()) return;
				info.contractName = d.Val.Trim();
			}
			else
			{
				mRecieveDataList.Add(NewContractInfo(d.ContractMonthIndex, d.Val.Trim()));
			}
			ContractCmbInit();
		}

		private void OpenPrice(object sender, DPLModel.DPLDetails d)
		{
			ContractInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.openPrice = d;
			DisplayPartial(info);
		}

		private void HighPrice(object sender, DPLModel.DPLDetails d)
		{
			ContractInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.highPrice = d;
			DisplayPartial(info);
		}

		private void LowPrice(object sender, DPLModel.DPLDetails d)
		{
			ContractInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.lowPrice = d;
			DisplayPartial(info);
		}

		private void ClosePrice(object sender, DPLModel.DPLDetails d)
		{
			ContractInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.currentPrice = d;
			DisplayPartial(info);
		}

		private void NetChg(object sender, DPLModel.DPLDetails d)
		{
			ContractInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.previousRate = d;
			DisplayPartial(info);
		}

		private void SellSign(object sender, DPLModel.DPLDetails d)
		{
			ContractInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.sellSign = d;
			DisplayPartial(info);
		}

		private void BuySign(object sender, DPLModel.DPLDetails d)
		{
			ContractInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.buySign = d;
			DisplayPartial(info);
		}

		private void Volume(object sender, DPLModel.DPLDetails d)
		{
			ContractInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.volume = d;
			DisplayPartial(info);
		}

		private void MatchVolume(object sender, DPLModel.DPLDetails d)
		{
			ContractInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.matchVolume = d;
			DisplayPartial(info);
		}

		// Previous-day and term figures are matched by contract name, not by index.
		private void ZenjitsuNe(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.previousPrice = d; }
		private void ZenjitsuVolume(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.previousVolume = d; }
		private void ZenjitsuMatchVolume(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.previousMatchVolume = d; }
		private void TermHighestPrice(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.termHighest = d; }
		private void TermHighestPriceDate(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.termHighestDate = d; }
		private void TermLowestPrice(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.termLowest = d; }
		private void TermLowestPriceDate(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.termLowestDate = d; }
		private void TermHighestVolume(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.termHighestVolume = d; }
		private void TermHighestVolumeDate(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.termHighestVolumeDate = d; }
		private void TermLowestVolume(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.termLowestVolume = d; }
		private void TermLowestVolumeDate(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.termLowestVolumeDate = d; }
		private void TermHighestMatchVolume(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.termHighestMatchVolume = d; }
		private void TermHighestMatchVolumeDate(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.termHighestMatchVolumeDate = d; }
		private void TermLowestMatchVolume(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.termLowestMatchVolume = d; }
		private void TermLowestMatchVolumeDate(DPLBeforePriceModel.DPLDetails d) { ContractInfo i = FindInfo(d.ContractMonth); if (i != null) i.termLowestMatchVolumeDate = d; }

		private ContractInfo FindInfo(int contractIndex)
		{
			if (contractIndex <= 0) return null;
			foreach (ContractInfo info in mRecieveDataList)
				if (info.contractIndex == contractIndex) return info;
			return null;
		}

		private ContractInfo FindInfo(string contractName)
		{
			foreach (ContractInfo info in mRecieveDataList)
				if (info.contractName == contractName) return info;
			return null;
		}

		/// <summary>
		/// Once the grid is built (ReqFlg above 1), a value of the month shown redraws the view;
		/// values of the other months are only kept.
		/// </summary>
		private void DisplayPartial(ContractInfo info)
		{
			if (ReqFlg <= 1 || mCmbContract.SelectedItem != info) return;
			mSpread.ReDraw = false;
			DisplayData();
			mSpread.ReDraw = true;
		}

		#endregion

		#region 反映

		/// <summary>
		/// 該当コードのザラバ Modelだけが段階1を終える
		/// </summary>
		protected override bool IsPriceModel(DModel model)
		{
			return model is DGPLZarabaModel && ((DPLModel)model).StockCode == FormStatus.SearchCode;
		}

		/// <summary>
		/// 限月コンボを作り、選んだ限月を表示する
		/// </summary>
		protected override void ShowPriceData()
		{
			ContractCmbInit();
			DrawHeaderLine();
			DrawDashLine();
			Centeringlbls();

			mSpread.ReDraw = false;
			ClearData();
			DisplayData();
			FontChange();
			mSpread.ReDraw = true;
		}

		/// <summary>
		/// 前日・期間の値が揃ったので表示し直す
		/// </summary>
		protected override void ShowBeforePriceData()
		{
			DisplayData();
			FontChange();
		}

		#endregion

		#region 表示

		/// <summary>
		/// 値のセルを空にする（限月を切り替えた時に前の限月の値を残さない）
		/// </summary>
		private void ClearData()
		{
			for (int col = (int)ColFormat.FourPriceData; col <= SPREAD_COL_COUNT; col += 2)
			{
				for (int row = 2; row <= SPREAD_ROW_COUNT; row++)
				{
					mSpread.Col = col;
					mSpread.Row = row;
					mSpread.ForeColor = PriceForeColor;
					mSpread.BackColor = PriceBackColor;
					mSpread.Text = "";
				}
			}
		}

		/// <summary>
		/// コンボで選んだ限月を表示する
		/// </summary>
		private void DisplayData()
		{
			MakeHeaderTitle();
			ContractInfo info = mCmbContract.SelectedItem as ContractInfo;
			if (info == null) return;

			int sign = 0;
			if (info.previousRate != null) sign = GetPlusMinusSign(info.previousRate.Val);
			int dec = stockInfo.decimalPoint;
			int fp = (int)ColFormat.FourPriceData;

			DisplayPrice(info.openPrice, sign, fp, (int)RowFormatFP.Opening);
			DisplayPrice(info.highPrice, sign, fp, (int)RowFormatFP.Highest);
			DisplayPrice(info.lowPrice, sign, fp, (int)RowFormatFP.Lowest);
			DisplayPrice(info.currentPrice, sign, fp, (int)RowFormatFP.Current);
			if (info.previousRate != null)
			{
				mSpread.Col = fp;
				mSpread.Row = (int)RowFormatFP.Zenjitsuhi;
				mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(info.previousRate, dec), ((IFontable_fs)FormStatus).UserFont);
			}
			if (info.previousPrice != null)
				DisplayText(GetPriceWithComma(info.previousPrice.Val.Trim(), dec), fp, (int)RowFormatFP.Previous);

			int tm = (int)ColFormat.TermData;
			DisplayTerm(info.highPrice, info.termHighest, info.termHighestDate, true, dec, tm, (int)RowFormatTerm.TermHighestPrice);
			DisplayTerm(info.lowPrice, info.termLowest, info.termLowestDate, false, dec, tm, (int)RowFormatTerm.TermLowestPrice);
			DisplayPrice(info.sellSign, 0, tm, (int)RowFormatTerm.SellSign);
			DisplayPrice(info.buySign, 0, tm, (int)RowFormatTerm.BuySign);

			DisplayVolume(info.volume, info.previousVolume, info.termHighestVolume, info.termHighestVolumeDate,
				info.termLowestVolume, info.termLowestVolumeDate, (int)ColFormat.VolumeData);
			DisplayVolume(info.matchVolume, info.previousMatchVolume, info.termHighestMatchVolume, info.termHighestMatchVolumeDate,
				info.termLowestMatchVolume, info.termLowestMatchVolumeDate, (int)ColFormat.MatchVolumeData);
		}

		private void DisplayPrice(DPLModel.DPLDetails d, int sign, int col, int row)
		{
			if (d == null) return;
			mSpread.Col = col;
			mSpread.Row = row;
			mSpread.Text = FontFormat(DisplayValueOnSpread(d, sign, stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
		}

		private void DisplayText(string text, int col, int row)
		{
			mSpread.Col = col;
			mSpread.Row = row;
			mSpread.ForeColor = PriceForeColor;
			mSpread.BackColor = PriceBackColor;
			mSpread.Text = FontFormat(text, ((IFontable_fs)FormStatus).UserFont);
		}

		/// <summary>
		/// Shows a term high (highest = true) or low and its date in two rows. Today's value beyond
		/// the stored term value is the new term value, dated the day being shown.
		/// </summary>
		private void DisplayTerm(DPLModel.DPLDetails today, DPLBeforePriceModel.DPLDetails term, DPLBeforePriceModel.DPLDetails termDate, bool highest, int dec, int col, int row)
		{
			double t = 0, v = 0;
			bool hasToday = today != null && double.TryParse(RemovalPause(today.Val.Trim()), out t);
			bool hasTerm = term != null && double.TryParse(RemovalPause(term.Val.Trim()), out v);
			if (hasToday && (!hasTerm || (highest ? t > v : t < v)))
			{
				DisplayText(GetPriceWithComma(today.Val.Trim(), dec), col, row);
				DisplayText(TMFormat(RequestDate), col, row + 1);
			}
			else if (hasTerm)
			{
				DisplayText(GetPriceWithComma(term.Val.Trim(), dec), col, row);
				DisplayText(termDate != null ? TMFormat(termDate.Val) : "", col, row + 1);
			}
		}

		/// <summary>
		/// 出来高（取組高）の列：当日、前日比、期間の最高・最低と日付
		/// </summary>
		private void DisplayVolume(DPLModel.DPLDetails today, DPLBeforePriceModel.DPLDetails previous,
			DPLBeforePriceModel.DPLDetails high, DPLBeforePriceModel.DPLDetails highDate,
			DPLBeforePriceModel.DPLDetails low, DPLBeforePriceModel.DPLDetails lowDate, int col)
		{
			if (today != null)
			{
				mSpread.Col = col;
				mSpread.Row = (int)RowFormatVolume.Volume;
				mSpread.Text = FontFormat(DisplayVolumeOnSpread(today, 0, 0), ((IFontable_fs)FormStatus).UserFont);
			}
			long t, p;
			if (today != null && previous != null
				&& long.TryParse(RemovalPause(today.Val.Trim()), out t) && long.TryParse(RemovalPause(previous.Val.Trim()), out p))
			{
				string val = Convert.ToString(t - p);
				DisplayText(GetPreviousRatioWithComma(val, 0), col, (int)RowFormatVolume.Zenjitsuhi);
				switch (GetPlusMinusSign(val))
				{
					case 1:
						mSpread.ForeColor = RatePlusForeColor;
						break;
					case -1:
						mSpread.ForeColor = RateMinusForeColor;
						break;
					default:
						mSpread.ForeColor = RateEqualForeColor;
						break;
				}
			}
			DisplayTerm(today, high, highDate, true, 0, col, (int)RowFormatVolume.Highest);
			DisplayTerm(today, low, lowDate, false, 0, col, (int)RowFormatVolume.Lowest);
		}

		/// <summary>
		/// 項目名
		/// </summary>
		private void MakeHeaderTitle()
		{
			string[] fp = { "始値", "高値", "安値", "最新値", "前日比", "前日値" };
			string[] term = { "期間高値", "日付", "期間安値", "日付", "売気配", "買気配" };
			string[] vol = { "出来高", "前日比", "最高出来高", "日付", "最低出来高", "日付" };
			string[] match = { "取組高", "前日比", "最高取組高", "日付", "最低取組高", "日付" };
			for (int i = 0; i < 6; i++)
			{
				DisplayTitle(fp[i], (int)ColFormat.FourPrice, i + 2);
				DisplayTitle(term[i], (int)ColFormat.Term, i + 2);
				DisplayTitle(vol[i], (int)ColFormat.Volume, i + 2);
				DisplayTitle(match[i], (int)ColFormat.MatchVolume, i + 2);
			}
		}

		private void DisplayTitle(string title, int col, int row)
		{
			mSpread.Col = col;
			mSpread.Row = row;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignCenter;
			DisplayText(title, col, row);
		}

		/// <summary>
		/// 現在の色設定を再適用する
		/// </summary>
		protected override void ReColorFix(DSetupColor setupcolor, string func)
		{
			SetColors(setupcolor, func, "zaraba");
			if (mPlAddLbl != null)
			{
				mPlAddLbl.ForeColor = PriceForeColor;
				mPlAddLbl.BackColor = PriceBackColor;
				mCmbContract.ForeColor = PriceForeColor;
				mCmbContract.BackColor = PriceBackColor;
			}
			if (mCmbContract != null)
			{
				ClearData();
				DisplayData();
			}
			DrawHeaderLine();
			DrawDashLine();
			mSpread.ReDraw = true;
		}

		#endregion

		#region クリップボード

		/// <summary>
		/// The first line holds the date, the item name, the contract and the exchange; the grid
		/// follows from row 2 and column 2.
		/// </summary>
		public override void ClipboardCopy()
		{
			string r = DateLbl + "," + mStockNameLbl.Text + "," + mPlAddLbl.Text + mCmbContract.Text + "," + mExchangeLbl.Text + "\n";
			for (int i = 2; i <= mSpread.MaxRows; i++)
			{
				mSpread.Row = i;
				for (int j = 2; j <= mSpread.MaxCols; j++)
				{
					mSpread.Col = j;
					r += RemovalPause(mSpread.Text);
					if (j < mSpread.MaxCols) r += ",";
				}
				if (i < mSpread.MaxRows) r += "\n";
			}
			Clipboard.SetDataObject(r);
		}

		#endregion
	}
}
