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
	/// P/L 出来高表示View（物量モード）のクラス
	/// </summary>
	/// <remarks>
	/// 限月ごとに当日の出来高・前日出来高・前日比・期間の最高／最低とその日付を表示し、最終行に合計を表示する。
	/// ザラバ、板寄せのどちらの銘柄でも開く。
	/// </remarks>
	public class DPfPLVolumeView : DPfPLBoardView
	{
		/// <summary>
		/// Column numbers in the spread: column 1 is a narrow spacer, 2 holds the contract month.
		/// </summary>
		protected enum ColFormat
		{
			Dummy = 1,
			Gengetsu,
			Today,
			Zenjitsu,
			Zenjitsuhi,
			TermHighest,
			TermHighestDate,
			TermLowest,
			TermLowestDate
		}

		protected const int HEADER_ROW_INDEX = 1;
		protected const int FIRST_ROW_INDEX = 2;
		protected const int FOOTER_ROW_INDEX = 1;
		private const int SPREAD_COL_COUNT = 9;

		/// <summary>
		/// Holds the figures of one contract month; contractIndex is 1-based and gives the row.
		/// </summary>
		private class VolumeInfo
		{
			public int contractIndex = 0;
			public string contractName = "";
			public DPLModel.DPLDetails today = null;
			public DPLBeforePriceModel.DPLDetails previous = null;
			public DPLBeforePriceModel.DPLDetails termHighest = null;
			public DPLBeforePriceModel.DPLDetails termHighestDate = null;
			public DPLBeforePriceModel.DPLDetails termLowest = null;
			public DPLBeforePriceModel.DPLDetails termLowestDate = null;
		}

		//合計
		private DPLModel.DPLDetails mTotal = null;
		private DPLBeforePriceModel.DPLDetails mPreviousTotal = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="fstatus">FormStatus</param>
		public DPfPLVolumeView(DFormStatus fstatus) : base(fstatus)
		{
			DoSpreadInit();
			if (RealMode) CreateContractMonthList();
			FormResize(true);
			Refresh();
		}

		/// <summary>
		/// false: 出来高、true: 取組高
		/// </summary>
		protected virtual bool MatchVolumeMode
		{
			get { return false; }
		}

		/// <summary>
		/// 板寄せ銘柄か
		/// </summary>
		private bool IsItayose
		{
			get { return new DTradeType(stockInfo.tradeType).TradeType == DTradeType.TRADE_TYPE.ITAYOSE; }
		}

		#region 初期化

		/// <summary>
		/// スプレッド初期化
		/// </summary>
		public override void DoSpreadInit()
		{
			InitContractRowSpread(HEADER_ROW_INDEX, SPREAD_COL_COUNT, (int)ColFormat.Gengetsu, (int)ColFormat.Today);
		}

		/// <summary>
		/// スプレッド初期化（データ受信後）
		/// </summary>
		private void InitializeSpread()
		{
			// One header row, one row per contract, then the total row.
			ResizeContractRowSpread(mRecieveDataList.Count + HEADER_ROW_INDEX + FOOTER_ROW_INDEX, (int)ColFormat.Gengetsu, (int)ColFormat.Today);
		}

		/// <summary>
		/// 子Viewの初期化
		/// </summary>
		protected override void InitializeChildView()
		{
			mTotal = null;
			mPreviousTotal = null;
			if (RealMode) CreateContractMonthList();
		}

		/// <summary>
		/// 限月1つ分の情報
		/// </summary>
		protected override object NewContractInfo(int contractIndex, string contractName)
		{
			VolumeInfo info = new VolumeInfo();
			info.contractIndex = contractIndex;
			info.contractName = contractName;
			return info;
		}

		#endregion

		#region リクエスト

		/// <summary>
		/// 銘柄の値段Modelは板寄せ銘柄なら板寄せModel
		/// </summary>
		protected override DModel CreatePriceModel(DRequestContext req)
		{
			if (IsItayose)
				return new DGPLItayoseModel(req);
			return new DGPLZarabaModel(req);
		}

		/// <summary>
		/// モデルを特定のViewと結び付ける。フェーズ0では日付のみ
		/// </summary>
		protected override void SetUpModel(DModel model)
		{
			if (model is DGPLBeforePriceModel)
			{
				DGPLBeforePriceModel m = (DGPLBeforePriceModel)model;
				if (MatchVolumeMode)
				{
					m.BeforeMatchVolumeContractCallBack += ZenjitsuContract;
					m.TermHighestMatchVolumeCallBack += TermHighest;
					m.TermHighestMatchVolumeDateCallBack += TermHighestDate;
					m.TermLowestMatchVolumeCallBack += TermLowest;
					m.TermLowestMatchVolumeDateCallBack += TermLowestDate;
					m.BeforeMatchVolumeCallBack += ZenjitsuTotal;
				}
				else
				{
					m.BeforeVolumeContractCallBack += ZenjitsuContract;
					m.TermHighestVolumeCallBack += TermHighest;
					m.TermHighestVolumeDateCallBack += TermHighestDate;
					m.TermLowestVolumeCallBack += TermLowest;
					m.TermLowestVolumeDateCallBack += TermLowestDate;
					m.BeforeVolumeCallBack += ZenjitsuTotal;
				}
			}
			else if (model is DGPLItayoseModel)
			{
				DGPLItayoseModel m = (DGPLItayoseModel)model;
				m.DateCallBack11 += DataDate;
				m.DateCallBack12 += DataDate;
				m.DateCallBack13 += DataDate;
				m.DateCallBack21 += DataDate;
				m.DateCallBack22 += DataDate;
				m.DateCallBack23 += DataDate;
				if (ReqFlg == 0) return;
				m.ContractMonthCallBack += ContractMonth;
				if (MatchVolumeMode)
				{
					m.TimeCallBackMatchVolTotal += DataTime;
					m.TorikumiCallBack += TodayValue;
					m.TorikumiTotalCallBack += TodayTotal;
				}
				else
				{
					m.TimeCallBackVolTotal += DataTime;
					m.VolumeTotalContractCallBack += TodayValue;
				}
				m.DayChanged += new EventHandler(DayChange);
			}
			else if (model is DGPLZarabaModel)
			{
				DGPLZarabaModel m = (DGPLZarabaModel)model;
				m.DateCallBack += DataDate;
				if (ReqFlg == 0) return;
				m.ContractMonthCallBack += ContractMonth;
				if (MatchVolumeMode)
				{
					m.MatchVolumeTimeCallBack += DataTime;
					m.TorikumiCallBack += TodayValue;
					m.TorikumiTotalCallBack += TodayTotal;
				}
				else
				{
					m.VolumeTimeCallBack += DataTime;
					m.VolumeCallBack += TodayValue;
					m.VolumeTotalCallBack += TodayTotal;
					m.SelfVolumeTotalCallBack += TodayTotal;
				}
				m.DayChanged += new EventHandler(DayChange);
			}
		}

		/// <summary>
		/// SetUpModel の取り消し
		/// </summary>
		protected override void UnSetUpModel(DModel model)
		{
			if (model is DGPLBeforePriceModel)
			{
				DGPLBeforePriceModel m = (DGPLBeforePriceModel)model;
				if (MatchVolumeMode)
				{
					m.BeforeMatchVolumeContractCallBack -= ZenjitsuContract;
					m.TermHighestMatchVolumeCallBack -= TermHighest;
					m.TermHighestMatchVolumeDateCallBack -= TermHighestDate;
					m.TermLowestMatchVolumeCallBack -= TermLowest;
					m.TermLowestMatchVolumeDateCallBack -= TermLowestDate;
					m.BeforeMatchVolumeCallBack -= ZenjitsuTotal;
				}
				else
				{
					m.BeforeVolumeContractCallBack -= ZenjitsuContract;
					m.TermHighestVolumeCallBack -= TermHighest;
					m.TermHighestVolumeDateCallBack -= TermHighestDate;
					m.TermLowestVolumeCallBack -= TermLowest;
					m.TermLowestVolumeDateCallBack -= TermLowestDate;
					m.BeforeVolumeCallBack -= ZenjitsuTotal;
				}
			}
			else if (model is DGPLItayoseModel)
			{
				DGPLItayoseModel m = (DGPLItayoseModel)model;
				m.DateCallBack11 -= DataDate;
				m.DateCallBack12 -= DataDate;
				m.DateCallBack13 -= DataDate;
				m.DateCallBack21 -= DataDate;
				m.DateCallBack22 -= DataDate;
				m.DateCallBack23 -= DataDate;
				if (ReqFlg == 0) return;
				m.ContractMonthCallBack -= ContractMonth;
				if (MatchVolumeMode)
				{
					m.TimeCallBackMatchVolTotal -= DataTime;
					m.TorikumiCallBack -= TodayValue;
					m.TorikumiTotalCallBack -= TodayTotal;
				}
				else
				{
					m.TimeCallBackVolTotal -= DataTime;
					m.VolumeTotalContractCallBack -= TodayValue;
				}
				m.DayChanged -= new EventHandler(DayChange);
			}
			else if (model is DGPLZarabaModel)
			{
				DGPLZarabaModel m = (DGPLZarabaModel)model;
				m.DateCallBack -= DataDate;
				if (ReqFlg == 0) return;
				m.ContractMonthCallBack -= ContractMonth;
				if (MatchVolumeMode)
				{
					m.MatchVolumeTimeCallBack -= DataTime;
					m.TorikumiCallBack -= TodayValue;
					m.TorikumiTotalCallBack -= TodayTotal;
				}
				else
				{
					m.VolumeTimeCallBack -= DataTime;
					m.VolumeCallBack -= TodayValue;
					m.VolumeTotalCallBack -= TodayTotal;
					m.SelfVolumeTotalCallBack -= TodayTotal;
				}
				m.DayChanged -= new EventHandler(DayChange);
			}
		}

		#endregion

		#region 受信データ

		/// <summary>
		/// 限月情報。過去日モードの時は受信した限月で行を作る
		/// </summary>
		private void ContractMonth(object sender, DPLModel.DPLDetails d)
		{
			if (RealMode || d.ContractMonthIndex <= 0) return;
			foreach (VolumeInfo info in mRecieveDataList)
			{
				if (info.contractIndex == d.ContractMonthIndex)
				{
					info.contractName = d.Val.Trim();
					return;
				}
			}
			mRecieveDataList.Add(NewContractInfo(d.ContractMonthIndex, d.Val.Trim()));
		}

		/// <summary>
		/// 限月の当日値。インデックス0（板寄せの合計）は合計行へ
		/// </summary>
		private void TodayValue(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex == 0)
			{
				TodayTotal(sender, d);
				return;
			}
			VolumeInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.today = d;
			if (ReqFlg > 1) DisplayRow(info);
		}

		/// <summary>
		/// 合計の当日値
		/// </summary>
		private void TodayTotal(object sender, DPLModel.DPLDetails d)
		{
			mTotal = d;
			if (ReqFlg > 1) DisplayTotal();
		}

		private void ZenjitsuContract(DPLBeforePriceModel.DPLDetails d)
		{
			VolumeInfo info = FindInfo(d.ContractMonth);
			if (info != null) info.previous = d;
		}

		private void TermHighest(DPLBeforePriceModel.DPLDetails d)
		{
			VolumeInfo info = FindInfo(d.ContractMonth);
			if (info != null) info.termHighest = d;
		}

		private void TermHighestDate(DPLBeforePriceModel.DPLDetails d)
		{
			VolumeInfo info = FindInfo(d.ContractMonth);
			if (info != null) info.termHighestDate = d;
		}

		private void TermLowest(DPLBeforePriceModel.DPLDetails d)
		{
			VolumeInfo info = FindInfo(d.ContractMonth);
			if (info != null) info.termLowest = d;
		}

		private void TermLowestDate(DPLBeforePriceModel.DPLDetails d)
		{
			VolumeInfo info = FindInfo(d.ContractMonth);
			if (info != null) info.termLowestDate = d;
		}

		private void ZenjitsuTotal(DPLBeforePriceModel.DPLDetails d)
		{
			mPreviousTotal = d;
		}

		private VolumeInfo FindInfo(int contractIndex)
		{
			foreach (VolumeInfo info in mRecieveDataList)
				if (info.contractIndex == contractIndex) return info;
			return null;
		}

		/// <summary>
		/// Previous-day and term figures are matched by contract name, not by index.
		/// </summary>
		private VolumeInfo FindInfo(string contractName)
		{
			foreach (VolumeInfo info in mRecieveDataList)
				if (info.contractName == contractName) return info;
			return null;
		}

		#endregion

		#region 反映

		/// <summary>
		/// 表を作り、値を表示する
		/// </summary>
		protected override void ShowPriceData()
		{
			InitializeSpread();
			FormResize(true);
			DrawHeaderLine();
			DrawContractMonthLine();
			DrawFooterLine();
			DrawDashLine();
			Centeringlbls();

			mSpread.ReDraw = false;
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
		}

		#endregion

		#region 表示

		/// <summary>
		/// データ表示
		/// </summary>
		private void DisplayData()
		{
			MakeHeaderTitle();
			foreach (VolumeInfo info in mRecieveDataList)
			{
				mSpread.Row = HEADER_ROW_INDEX + info.contractIndex;
				mSpread.Col = (int)ColFormat.Gengetsu;
				mSpread.ForeColor = PriceForeColor;
				mSpread.BackColor = PriceBackColor;
				mSpread.Text = FontFormat(CMFormat(info.contractName), ((IFontable_fs)FormStatus).UserFont);
				DisplayRow(info);
			}
			DisplayTotal();
		}

		/// <summary>
		/// 限月一行を表示する
		/// </summary>
		private void DisplayRow(VolumeInfo info)
		{
			int row = HEADER_ROW_INDEX + info.contractIndex;
			DisplayFigures(info.today, info.previous, row);

			// A figure of today above the term high (or below the term low) is the new term
			// high (low), dated the day being shown.
			long today;
			bool hasToday = ParseFigure(info.today, out today);
			long term;
			if (hasToday && (!ParseFigure(info.termHighest, out term) || today > term))
				DisplayTerm(info.today.Val, RequestDate, (int)ColFormat.TermHighest, row);
			else if (info.termHighest != null)
				DisplayTerm(info.termHighest.Val, info.termHighestDate != null ? info.termHighestDate.Val : "", (int)ColFormat.TermHighest, row);

			if (hasToday && ParseFigure(info.termLowest, out term) && today < term)
				DisplayTerm(info.today.Val, RequestDate, (int)ColFormat.TermLowest, row);
			else if (info.termLowest != null)
				DisplayTerm(info.termLowest.Val, info.termLowestDate != null ? info.termLowestDate.Val : "", (int)ColFormat.TermLowest, row);
		}

		/// <summary>
		/// 合計行を表示する
		/// </summary>
		private void DisplayTotal()
		{
			mSpread.Row = mSpread.MaxRows;
			mSpread.Col = (int)ColFormat.Gengetsu;
			mSpread.ForeColor = PriceForeColor;
			mSpread.BackColor = PriceBackColor;
			mSpread.Text = FontFormat("合計", ((IFontable_fs)FormStatus).UserFont);
			DisplayFigures(mTotal, mPreviousTotal, mSpread.MaxRows);
		}

		/// <summary>
		/// 当日、前日、前日比を表示する。前日比は両方揃った時だけ
		/// </summary>
		private void DisplayFigures(DPLModel.DPLDetails today, DPLBeforePriceModel.DPLDetails previous, int row)
		{
			mSpread.Row = row;
			if (today != null)
			{
				mSpread.Col = (int)ColFormat.Today;
				mSpread.Text = FontFormat(DisplayVolumeOnSpread(today, 0, 0), ((IFontable_fs)FormStatus).UserFont);
			}
			if (previous != null)
			{
				mSpread.Col = (int)ColFormat.Zenjitsu;
				mSpread.ForeColor = PriceForeColor;
				mSpread.BackColor = PriceBackColor;
				mSpread.Text = FontFormat(GetPriceWithComma(previous.Val.Trim(), 0), ((IFontable_fs)FormStatus).UserFont);
			}
			long t, p;
			if (ParseFigure(today, out t) && previous != null && long.TryParse(RemovalPause(previous.Val.Trim()), out p))
			{
				string val = Convert.ToString(t - p);
				mSpread.Col = (int)ColFormat.Zenjitsuhi;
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
				mSpread.BackColor = PriceBackColor;
				mSpread.Text = FontFormat(GetPreviousRatioWithComma(val, 0), ((IFontable_fs)FormStatus).UserFont);
			}
		}

		/// <summary>
		/// 期間の値と日付を表示する
		/// </summary>
		private void DisplayTerm(string val, string date, int col, int row)
		{
			mSpread.Row = row;
			mSpread.Col = col;
			mSpread.ForeColor = PriceForeColor;
			mSpread.BackColor = PriceBackColor;
			mSpread.Text = FontFormat(GetPriceWithComma(val.Trim(), 0), ((IFontable_fs)FormStatus).UserFont);
			mSpread.Col = col + 1;
			mSpread.Text = FontFormat(TMFormat(date), ((IFontable_fs)FormStatus).UserFont);
		}

		private bool ParseFigure(DPLModel.DPLDetails d, out long val)
		{
			val = 0;
			return d != null && d.Val != null && long.TryParse(RemovalPause(d.Val.Trim()), out val);
		}

		private bool ParseFigure(DPLBeforePriceModel.DPLDetails d, out long val)
		{
			val = 0;
			return d != null && d.Val != null && long.TryParse(RemovalPause(d.Val.Trim()), out val);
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

			string name = MatchVolumeMode ? "取組高" : "出来高";
			string[] titles = { "限月", name, "前日" + name, "前日比", "最高" + name, "日付", "最低" + name, "日付" };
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
			SetColors(setupcolor, func, IsItayose ? "itayose" : "zaraba");
			DisplayData();
			DrawHeaderLine();
			DrawContractMonthLine();
			DrawFooterLine();
			DrawDashLine();
			mSpread.ReDraw = true;
		}

		#endregion
	}
}
