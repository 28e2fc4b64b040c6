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
	/// ザラバブロック（サヤ）株価ボードのビュークラス
	/// </summary>
	/// <remarks>
	/// 限月を縦横に並べ、対角に各限月の値段、その右に行の限月と列の限月のサヤ（列−行）を表示する。
	/// 値段の種類（最新値・始値・高値・安値・前日値）は「対象」で選ぶ。
	/// </remarks>
	public class DPfPLZarabaBlockView : DPfPLBoardView
	{
		/// <summary>
		/// 対象の値段（コンボの並び順）
		/// </summary>
		protected enum TargetPrice
		{
			Saishin = 0,
			Opening,
			Highest,
			Lowest,
			Zenjitsu
		}
		private static readonly string[] TARGET_NAMES = { "最新値", "始値", "高値", "安値", "前日値" };

		protected const int HEADER_ROW_INDEX = 1;
		/// <summary>
		/// Column 1 is a narrow spacer, column 2 holds the row's contract month, and the contract
		/// with contractIndex n has column n + 2.
		/// </summary>
		protected const int GENGETSU_COL_INDEX = 2;
		private const int LABEL_MARGIN = 10;

		/// <summary>
		/// Holds the prices of one contract month; contractIndex is 1-based.
		/// </summary>
		protected class BlockInfo
		{
			public int contractIndex = 0;
			public string contractName = "";
			public DPLModel.DPLDetails openPrice = null;
			public DPLModel.DPLDetails highPrice = null;
			public DPLModel.DPLDetails lowPrice = null;
			public DPLModel.DPLDetails currentPrice = null;
			/// <summary>
			/// Session stage of currentPrice on the auction board (session * 2, plus 1 once
			/// agreed); a price from an earlier stage never replaces a later one.
			/// </summary>
			public int currentStage = 0;
			public DPLBeforePriceModel.DPLDetails previousPrice = null;
		}

		private Label mTargetLbl;
		private ComboBox mCmbTarget;
		private TargetPrice mTarget = TargetPrice.Saishin;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="fstatus">FormStatus</param>
		public DPfPLZarabaBlockView(DFormStatus fstatus) : base(fstatus)
		{
			if (FormStatus is DPfPLZarabaBlockFormStatus)
			{
				int selected = ((DPfPLZarabaBlockFormStatus)FormStatus).SelectedTarget;
				if (selected >= 0 && selected < TARGET_NAMES.Length) mTarget = (TargetPrice)selected;
			}

			mTargetLbl = new Label();
			mTargetLbl.Name = "mTargetLbl";
			mTargetLbl.Text = "対象：";
			mTargetLbl.AutoSize = true;
			mTargetLbl.ForeColor = PriceForeColor;
			mTargetLbl.BackColor = PriceBackColor;
			mTargetLbl.Font = new Font("MS UI Gothic", mStockNameLbl.Font.Size, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
			mTargetLbl.Location = new Point(mDateLbl.Right + LABEL_MARGIN, 33);
			Controls.Add(mTargetLbl);

			mCmbTarget = new ComboBox();
			mCmbTarget.Name = "cmbTarget";
			mCmbTarget.DropDownStyle = ComboBoxStyle.DropDownList;
			mCmbTarget.Items.AddRange(TARGET_NAMES);
			mCmbTarget.SelectedIndex = (int)mTarget;
			mCmbTarget.Location = new Point(mTargetLbl.Right + LABEL_MARGIN, 31);
			mCmbTarget.Size = new Size(72, 8);
			mCmbTarget.BackColor = PriceBackColor;
			mCmbTarget.ForeColor = PriceForeColor;
			mCmbTarget.SelectedIndexChanged += new EventHandler(ChgTarget);
			Controls.Add(mCmbTarget);

			DoSpreadInit();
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
			mSpread.Location = new Point(4, mCmbTarget.Bottom + 5);
			mSpread.RowsFrozen = HEADER_ROW_INDEX;
			mSpread.MaxCols = GENGETSU_COL_INDEX + 6;
			mSpread.MaxRows = HEADER_ROW_INDEX + 6;
			FormatSpread(12f);
		}

		/// <summary>
		/// スプレッド初期化（データ受信後）：限月数だけ行と列を作る
		/// </summary>
		private void InitializeSpread()
		{
			mSpread.MaxCols = GENGETSU_COL_INDEX + mRecieveDataList.Count;
			mSpread.MaxRows = HEADER_ROW_INDEX + mRecieveDataList.Count;
			FormatSpread((((IFontable_fs)FormStatus).UserFont).Size);
		}

		private void FormatSpread(float fontSize)
		{
			mSpread.BlockMode = true;
			mSpread.Col = 1;
			mSpread.Row = 1;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.FontSize = fontSize;
			mSpread.set_ColWidth(-1, GetSprColWidth());
			mSpread.set_RowHeight(-1, 10.5);
			mSpread.set_ColWidth(1, 0.5);
			mSpread.CellType = CellTypeConstants.CellTypeStaticText;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;

			// The month names (the row labels and the header row) are centred.
			mSpread.BlockMode = true;
			mSpread.Col = GENGETSU_COL_INDEX;
			mSpread.Col2 = GENGETSU_COL_INDEX;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignCenter;
			mSpread.BlockMode = false;
			mSpread.BlockMode = true;
			mSpread.Col = GENGETSU_COL_INDEX;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = HEADER_ROW_INDEX;
			mSpread.Row2 = HEADER_ROW_INDEX;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignCenter;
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
			BlockInfo info = new BlockInfo();
			info.contractIndex = contractIndex;
			info.contractName = contractName;
			return info;
		}

		/// <summary>
		/// ウィンドウ幅が変更になった時ラベル位置調整
		/// </summary>
		protected override void Centeringlbls()
		{
			base.Centeringlbls();
			if (mTargetLbl == null || mCmbTarget == null) return;

			if (DPfMainView.FontMode)
			{
				Font uf = ((IFontable_fs)FormStatus).UserFont;
				mTargetLbl.Font = new Font(uf.FontFamily, mStockNameLbl.Font.Size, uf.Style, GraphicsUnit.Point, ((Byte)(128)));
				mTargetLbl.Top = mStockNameLbl.Bottom + 3;
			}
			else
			{
				mTargetLbl.Font = new Font("MS UI Gothic", mStockNameLbl.Font.Size, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
				mTargetLbl.Top = 33;
			}
			mTargetLbl.Left = mDateLbl.Right + LABEL_MARGIN;
			mCmbTarget.Top = mTargetLbl.Top - 2;
			mCmbTarget.Left = mTargetLbl.Right + LABEL_MARGIN;
			mSpread.Top = mCmbTarget.Bottom + 3;
		}

		#endregion

		#region リクエスト

		protected override void SetUpModel(DModel model)
		{
			if (model is DGPLBeforePriceModel)
				((DGPLBeforePriceModel)model).BeforePriceCallBack += new DPLBeforePriceModel.PLDetailsDelegate(ZenjitsuNe);
			else
				SetUpPriceModel(model, ReqFlg != 0);
		}

		protected override void UnSetUpModel(DModel model)
		{
			if (model is DGPLBeforePriceModel)
				((DGPLBeforePriceModel)model).BeforePriceCallBack -= new DPLBeforePriceModel.PLDetailsDelegate(ZenjitsuNe);
			else
				UnSetUpPriceModel(model, ReqFlg != 0);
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
			m.DayChanged -= new EventHandler(DayChange);
		}

		#endregion

		#region 受信データ

		/// <summary>
		/// 限月情報。過去日モードの時は受信した限月で行と列を作る
		/// </summary>
		protected void ContractMonth(object sender, DPLModel.DPLDetails d)
		{
			if (RealMode || d.ContractMonthIndex <= 0) return;
			BlockInfo info = FindInfo(d.ContractMonthIndex);
			if (info != null)
			{
				info.contractName = d.Val.Trim();
				return;
			}
			mRecieveDataList.Add(NewContractInfo(d.ContractMonthIndex, d.Val.Trim()));
		}

		protected void OpenPrice(object sender, DPLModel.DPLDetails d)
		{
			BlockInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.openPrice = d;
			if (mTarget == TargetPrice.Opening) DisplayPartial();
		}

		protected void HighPrice(object sender, DPLModel.DPLDetails d)
		{
			BlockInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.highPrice = d;
			if (mTarget == TargetPrice.Highest) DisplayPartial();
		}

		protected void LowPrice(object sender, DPLModel.DPLDetails d)
		{
			BlockInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.lowPrice = d;
			if (mTarget == TargetPrice.Lowest) DisplayPartial();
		}

		protected void ClosePrice(object sender, DPLModel.DPLDetails d)
		{
			BlockInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.currentPrice = d;
			if (mTarget == TargetPrice.Saishin) DisplayPartial();
		}

		/// <summary>
		/// 前日値（限月名で照合する）
		/// </summary>
		private void ZenjitsuNe(DPLBeforePriceModel.DPLDetails d)
		{
			foreach (BlockInfo info in mRecieveDataList)
			{
				if (info.contractName == d.ContractMonth)
				{
					info.previousPrice = d;
					break;
				}
			}
		}

		/// <summary>
		/// 限月番号から行の情報を探す（0以下は限月でない）
		/// </summary>
		protected BlockInfo FindInfo(int contractIndex)
		{
			if (contractIndex <= 0) return null;
			foreach (BlockInfo info in mRecieveDataList)
				if (info.contractIndex == contractIndex) return info;
			return null;
		}

		/// <summary>
		/// A price moves every spread in its row and column, so the block is redrawn once the grid
		/// is built (ReqFlg above 1).
		/// </summary>
		protected void DisplayPartial()
		{
			if (ReqFlg <= 1) return;
			mSpread.ReDraw = false;
			DisplayBlock();
			mSpread.ReDraw = true;
		}

		/// <summary>
		/// 対象の切り替え
		/// </summary>
		private void ChgTarget(object sender, EventArgs e)
		{
			if (mCmbTarget.SelectedIndex < 0) return;
			mTarget = (TargetPrice)mCmbTarget.SelectedIndex;
			if (FormStatus is DPfPLZarabaBlockFormStatus)
				((DPfPLZarabaBlockFormStatus)FormStatus).SelectedTarget = mCmbTarget.SelectedIndex;
			if (ReqFlg > 1)
			{
				mSpread.ReDraw = false;
				DisplayBlock();
				mSpread.ReDraw = true;
			}
		}

		#endregion

		#region 反映

		/// <summary>
		/// 表を作り、見出しとブロックを表示する
		/// </summary>
		protected override void ShowPriceData()
		{
			InitializeSpread();
			FormResize(true);
			DrawHeaderLine();
			DrawDashLine();
			Centeringlbls();

			mSpread.ReDraw = false;
			DisplayData();
			FontChange();
			mSpread.ReDraw = true;
		}

		/// <summary>
		/// 前日値が揃ったのでブロックを表示し直す
		/// </summary>
		protected override void ShowBeforePriceData()
		{
			DisplayBlock();
		}

		#endregion

		#region 表示

		/// <summary>
		/// 見出し（行と列の限月）とブロックを表示する
		/// </summary>
		private void DisplayData()
		{
			mSpread.BlockMode = true;
			mSpread.Col = GENGETSU_COL_INDEX;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = HEADER_ROW_INDEX;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.ForeColor = PriceForeColor;
			mSpread.BackColor = PriceBackColor;
			mSpread.BlockMode = false;

			mSpread.Row = HEADER_ROW_INDEX;
			mSpread.Col = GENGETSU_COL_INDEX;
			mSpread.Text = FontFormat("限月", ((IFontable_fs)FormStatus).UserFont);
			foreach (BlockInfo info in mRecieveDataList)
			{
				string name = FontFormat(CMFormat(info.contractName), ((IFontable_fs)FormStatus).UserFont);
				mSpread.Row = HEADER_ROW_INDEX;
				mSpread.Col = GENGETSU_COL_INDEX + info.contractIndex;
				mSpread.Text = name;
				mSpread.Row = HEADER_ROW_INDEX + info.contractIndex;
				mSpread.Col = GENGETSU_COL_INDEX;
				mSpread.Text = name;
			}
			DisplayBlock();
		}

		/// <summary>
		/// The diagonal cell of a month holds its price; the cell in its row under a later month
		/// holds that month's price minus this one (the spread). Cells without both prices are
		/// cleared.
		/// </summary>
		private void DisplayBlock()
		{
			foreach (BlockInfo rowInfo in mRecieveDataList)
			{
				string rowVal = GetTargetValue(rowInfo);
				foreach (BlockInfo colInfo in mRecieveDataList)
				{
					if (colInfo.contractIndex < rowInfo.contractIndex) continue;
					mSpread.Row = HEADER_ROW_INDEX + rowInfo.contractIndex;
					mSpread.Col = GENGETSU_COL_INDEX + colInfo.contractIndex;
					mSpread.ForeColor = PriceForeColor;
					mSpread.BackColor = PriceBackColor;

					string colVal = GetTargetValue(colInfo);
					double r, c;
					if (colInfo.contractIndex == rowInfo.contractIndex)
					{
						mSpread.Text = FontFormat(rowVal == null ? "" : GetPriceWithComma(rowVal, stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
					}
					else if (rowVal != null && colVal != null && double.TryParse(rowVal, out r) && double.TryParse(colVal, out c))
					{
						string saya = Convert.ToString(Round(c - r, stockInfo.decimalPoint));
						switch (GetPlusMinusSign(saya))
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
						mSpread.Text = FontFormat(GetPreviousRatioWithComma(saya, stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
					}
					else
					{
						mSpread.Text = FontFormat("", ((IFontable_fs)FormStatus).UserFont);
					}
				}
			}
		}

		/// <summary>
		/// 対象の値段（数値でない時は null）
		/// </summary>
		private string GetTargetValue(BlockInfo info)
		{
			string val = null;
			switch (mTarget)
			{
				case TargetPrice.Saishin:
					if (info.currentPrice != null) val = info.currentPrice.Val;
					break;
				case TargetPrice.Opening:
					if (info.openPrice != null) val = info.openPrice.Val;
					break;
				case TargetPrice.Highest:
					if (info.highPrice != null) val = info.highPrice.Val;
					break;
				case TargetPrice.Lowest:
					if (info.lowPrice != null) val = info.lowPrice.Val;
					break;
				case TargetPrice.Zenjitsu:
					if (info.previousPrice != null) val = info.previousPrice.Val;
					break;
			}
			if (val == null) return null;
			val = RemovalPause(val.Trim());
			double dummy;
			if (!double.TryParse(val, out dummy)) return null;
			return val;
		}

		/// <summary>
		/// 現在の色設定を再適用する
		/// </summary>
		protected override void ReColorFix(DSetupColor setupcolor, string func)
		{
			SetColors(setupcolor, func, ColorTable);
			if (mTargetLbl != null)
			{
				mTargetLbl.ForeColor = PriceForeColor;
				mTargetLbl.BackColor = PriceBackColor;
				mCmbTarget.ForeColor = PriceForeColor;
				mCmbTarget.BackColor = PriceBackColor;
			}
			DisplayData();
			DrawHeaderLine();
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
