/*
 * Shows a profit/loss view of itayose data for one chosen contract month in a spreadsheet grid,
 * with a "限月：" label and a drop-down of months above the grid. The constructor builds the label
 * and combo, sets up the grid, fills the combo from mRecieveDataList, and then lays everything
 * out. Picking a month stores its name in the form status and, once data has arrived, clears and
 * redraws the value columns. CreateRequestContext moves through steps held in ReqFlg, and
 * CreateModel turns each request into a model, sending exchange-code requests to DGPLZarabaModel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using FPSpread;

using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
	public partial class DPfPLItayoseContractView : DPfPLView, IMasterUpdateable
	{

		/// <summary>
		/// Pixel gap between the date label, the month label and the combo, used in both the
		/// constructor and Centeringlbls.
		/// </summary>
		private const int LABEL_MARGIN = 10;
		/// <summary>
		/// Centeringlbls reads this column's width to size column 6 at 1.2 times it.
		/// </summary>
		private const int FIRST_COL_INDEX = 2;	
		private const int HEADER_ROW_INDEX = 1;	
		/// <summary>
		/// First data row that ClearData empties; row 1 is a thin spacer row, 0.5 high.
		/// </summary>
		private const int FIRST_ROW_INDEX = 2;
		private const int FOOTER_ROW_INDEX = 1;	
		/// <summary>
		/// Spreadð_[·ésÌÏ
		/// </summary>
		private const int SPREAD_COL_COUNT = 11;
		/// <summary>
		/// ³Ì
		/// </summary>
		private const int ORDER_MAX_LENGTH = 9;

		/// <summary>
		/// X['hbvZbg
		/// </summary>
		private ComboBox mCmbContract;
		private Label mPlAddLbl;

		private bool mDispLowestFlg = false;
		/// <summary>
		/// Combo position of the month on display. ChgContract compares against it to ignore a
		/// reselection, and ContractCmbInit resets it.
		/// </summary>
		private int mSelectedIndex = 0;

		#region \zú

		/// <summary>
		/// RXgN^
		/// </summary>
		/// <param name="fstatus"></param>
		public DPfPLItayoseContractView(DFormStatus fstatus) : base(fstatus)
		{
			// Font size is taken from the stock-name label so the month label matches it.
			float label_add_baseFontSize = mStockNameLbl.Font.Size;

			// In real mode the month list is built before ContractCmbInit fills the combo from
			// mRecieveDataList.
			if (RealMode)
				CreateContractMonthList();

			this.mPlAddLbl = new Label();
			this.mPlAddLbl.Name = "mPlAddLbl";
			// AutoSize is set below, so the label sizes itself to its text and this size is only a
			// start.
			this.mPlAddLbl.Size = new System.Drawing.Size(72,SPREAD_COL_COUNT); 
			this.mPlAddLbl.ForeColor = PriceForeColor;
			this.mPlAddLbl.BackColor = PriceBackColor;
			this.mPlAddLbl.Text = "限月：";
			this.mPlAddLbl.Font = new System.Drawing.Font("MS UI Gothic", label_add_baseFontSize, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.mPlAddLbl.AutoSize = true;
			// Left -1000 keeps the label off-screen until Centeringlbls gives it its real
			// position.
			this.mPlAddLbl.Location = new System.Drawing.Point(-1000,33);
			this.Controls.Add(this.mPlAddLbl);

			// X['hbvZbg
			this.mCmbContract = new ComboBox();
			this.mCmbContract.Name = "cmbContractM";
			// Placed LABEL_MARGIN right of the label; Centeringlbls recomputes this once the label
			// has moved.
			this.mCmbContract.Location = new System.Drawing.Point(this.mPlAddLbl.Right + (LABEL_MARGIN), 31);
			this.mCmbContract.Size = new Size(60, 8);
			this.mCmbContract.BackColor = this.PriceBackColor;
			this.mCmbContract.ForeColor = this.PriceForeColor;
			this.mCmbContract.TabIndex = 2;
			this.mCmbContract.Items.Clear();
			this.mCmbContract.DropDownStyle = ComboBoxStyle.DropDownList;
			this.mCmbContract.SelectedIndexChanged += new System.EventHandler(ChgContract);
			this.mCmbContract.GotFocus += new System.EventHandler(CmbGotFocus);
			this.mCmbContract.LostFocus += new System.EventHandler(CmbLostFocus);
			this.Controls.Add(this.mCmbContract);

			// DoSpreadInit positions the grid from mPlAddLbl.Bottom, and ContractCmbInit needs the
			// combo, so both run only after the controls exist.
			DoSpreadInit();
			ContractCmbInit();
			DrawHeaderLine();
			DrawFooterLine();
			FormResize(true);
			this.Refresh();
		}

		/// <summary>
		/// ú»Ó¶¬
		/// </summary>
		public override void DoSpreadInit()
		{
			// Grid sits 5 px below the month label.
			mSpread.Location = new Point(4, mPlAddLbl.Bottom + 5);

			mSpread.RowsFrozen = 1;

			mSpread.MaxCols = DPfPLItayoseContractView.SPREAD_COL_COUNT;
			mSpread.MaxRows = 7;

			// Block mode makes the following settings cover the whole range Col/Row to Col2/Row2,
			// here all 11 columns by 7 rows.
			mSpread.BlockMode = true;
			mSpread.Col = 1;
			mSpread.Row = 1;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.FontSize = 12;
			// Index -1 sets every column and row first. Row 1 and column 1 are then shrunk to 0.5
			// and column 6 is widened.
			mSpread.set_ColWidth(-1, GetSprColWidth());
			mSpread.set_RowHeight(-1, 10.5);
			mSpread.set_RowHeight(1, 0.5);
			mSpread.set_ColWidth(1, 0.5);
			mSpread.set_ColWidth(6, 12.0);

			// Turning block mode off and on starts a new block over the same range for the cell
			// type settings.
			mSpread.BlockMode = false;
			mSpread.BlockMode = true;
			mSpread.Col = 1;
			mSpread.Row = 1;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.CellType = FPSpread.CellTypeConstants.CellTypeStaticText;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.BlockMode = false;
		}

		/// <summary>
		/// ú»âÝu
		/// </summary>
		private void InitializeSpread()
		{
		}

		/// <summary>
		/// Zboh¨ú»
		/// </summary>
		protected override void InitializeChildView()
		{
			mDispLowestFlg = false;

			if (RealMode)
				CreateContractMonthList();
		}

		/// <summary>
		/// Centres the month label and combo over the narrower of the grid and the view, but never
		/// left of the date label's end plus the margin. For example, at width 400 with a 40 px
		/// label and 60 px combo, the centre gives (400-110)/2 = 145; if the date label ends at
		/// 150, 160 is larger, so the label goes to 160.
		/// </summary>
		protected override void Centeringlbls()
		{
			base.Centeringlbls();

			mSpread.BlockMode = true;
			mSpread.set_RowHeight(1, 0.5);

			// Column 6 becomes 1.2 times the width of column 2.
			double columnW = mSpread.get_ColWidth(FIRST_COL_INDEX);
			mSpread.set_ColWidth(6, columnW * 1.2);
			mSpread.BlockMode = false;

			int sprDispW = GetSpreadDispWidth();

			if (sprDispW < this.Width)
				if (this.mDateLbl.Right + LABEL_MARGIN < (sprDispW - (mPlAddLbl.Width + mCmbContract.Width + LABEL_MARGIN)) / 2)
					mPlAddLbl.Left = (sprDispW - (mPlAddLbl.Width + mCmbContract.Width + LABEL_MARGIN)) / 2;
				else
					mPlAddLbl.Left = mDateLbl.Right + LABEL_MARGIN;
			else
				if (this.mDateLbl.Right + LABEL_MARGIN < (this.Width - (mPlAddLbl.Width + mCmbContract.Width + LABEL_MARGIN)) / 2)
				mPlAddLbl.Left = (this.Width - (mPlAddLbl.Width + mCmbContract.Width + LABEL_MARGIN)) / 2;
			else
				mPlAddLbl.Left = mDateLbl.Right + LABEL_MARGIN;


			// With the user font, the label, combo and grid stack below the stock-name label.
			// Otherwise they use fixed tops of 33, 31 and 55.
			if(DPfMainView.FontMode)
			{
				System.Drawing.Font uf = ((IFontable_fs)this.FormStatus).UserFont;
				this.mPlAddLbl.Font = new System.Drawing.Font(uf.FontFamily, mStockNameLbl.Font.Size, uf.Style, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
				this.mPlAddLbl.Top = this.mStockNameLbl.Bottom + 3;
				this.mCmbContract.Top = this.mPlAddLbl.Top;
				// The font change can resize the auto-sized label, so the combo's left edge is
				// worked out again.
				this.mCmbContract.Left = this.mPlAddLbl.Right + (LABEL_MARGIN);
				this.mSpread.Top = this.mCmbContract.Bottom + 3;
			}
			else
			{
				this.mPlAddLbl.Font = new System.Drawing.Font("MS UI Gothic", mStockNameLbl.Font.Size, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
				this.mPlAddLbl.Top = 33;
				this.mSpread.Top = 55;
				this.mCmbContract.Top = 31;
				this.mCmbContract.Left = this.mPlAddLbl.Right + (LABEL_MARGIN);
			}
		}

		/// <summary>
		/// Refills the contract combo from the known months (index 1 and up) and selects the month
		/// of the form status, or the first month when it is not among them.
		/// </summary>
		private void ContractCmbInit()
		{
			// Guards against calls made before the combo is built.
			if (mCmbContract == null)
				return;

			DPfPLItayoseContractFormStatus fs = (DPfPLItayoseContractFormStatus)FormStatus;
			// The handler is detached while the list is rebuilt, so filling the combo does not
			// count as a user choice.
			mCmbContract.SelectedIndexChanged -= new System.EventHandler(ChgContract);
			mCmbContract.Items.Clear();
			mSelectedIndex = 0;
			// Entries with contractIndex below 1 are skipped, so the combo position is the count
			// before adding. With indexes 0,1,2,3 and the stored month at index 2, it lands at
			// combo position 1.
			foreach (ItayoseInfo info in mRecieveDataList)
			{
				if (info.contractIndex < 1)
					continue;
				if (info.contractName == fs.ContractMonth)
					mSelectedIndex = mCmbContract.Items.Count;
				mCmbContract.Items.Add(info);
			}
			// When no month qualifies, nothing is selected, ContractMonth is untouched and
			// mSelectedIndex stays 0.
			if (mCmbContract.Items.Count > 0)
			{
				mCmbContract.SelectedIndex = mSelectedIndex;
				// Writes back the chosen name, so a stored month that is not in the list falls
				// back to the first one.
				fs.ContractMonth = ((ItayoseInfo)mCmbContract.SelectedItem).contractName;
			}
			mCmbContract.SelectedIndexChanged += new System.EventHandler(ChgContract);
		}

		/// <summary>
		/// 限月の切り替え：選んだ限月を記録し、値を表示し直す
		/// </summary>
		private void ChgContract(object sender, System.EventArgs e)
		{
			// Skips a null item and the index ContractCmbInit or an earlier change already
			// recorded.
			if (mCmbContract.SelectedItem == null || mCmbContract.SelectedIndex == mSelectedIndex)
				return;

			mSelectedIndex = mCmbContract.SelectedIndex;
			((DPfPLItayoseContractFormStatus)FormStatus).ContractMonth = ((ItayoseInfo)mCmbContract.SelectedItem).contractName;
			// Redraws only once ReqFlg is above 1, the value CreateRequestContext sets after its
			// lastclose3 step.
			if (ReqFlg > 1)
			{
				// Painting is held off while the cells are emptied and refilled.
				mSpread.ReDraw = false;
				ClearData();
				DisplayData();
				DisplayPrevious();
				mSpread.ReDraw = true;
			}
		}

		/// <summary>
		/// CmbActiveFlg in the form status follows whether the combo has focus.
		/// </summary>
		private void CmbGotFocus(object sender, System.EventArgs e)
		{
			((DPfPLItayoseContractFormStatus)FormStatus).CmbActiveFlg = true;
		}

		private void CmbLostFocus(object sender, System.EventArgs e)
		{
			((DPfPLItayoseContractFormStatus)FormStatus).CmbActiveFlg = false;
		}

		/// <summary>
		/// Empties the value columns, so no figure of the month shown before stays on screen.
		/// </summary>
		private void ClearData()
		{
			// Walks every other column from BasetuData up to column 11, over rows 2 to MaxRows,
			// resetting colours and text.
			for (int col = (int)ColFormat.BasetuData; col <= SPREAD_COL_COUNT; col += 2)
			{
				for (int row = FIRST_ROW_INDEX; row <= mSpread.MaxRows; row++)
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
		/// 現在の色設定を再適用する
		/// </summary>
		protected override void ReColorFix(DSetupColor setupcolor, string func)
		{
			// Colour keys "1" to "18" are read from the "itayose" table, as on the auction board.
			string tbl = "itayose";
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
			TempForeColor = setupcolor.GetColorCode(func, tbl, "18");

			// The view and its labels take the price colours, and the exchange label takes the
			// Kawase fore colour.
			ForeColor = PriceForeColor;
			BackColor = PriceBackColor;
			mStockNameLbl.ForeColor = PriceForeColor;
			mStockNameLbl.BackColor = PriceBackColor;
			mExchangeLbl.ForeColor = KawaseForeColor;
			mExchangeLbl.BackColor = PriceBackColor;
			// The colours are also applied while the base constructor runs, before the label and
			// combo exist.
			if (mPlAddLbl == null)
				return;
			mPlAddLbl.ForeColor = PriceForeColor;
			mPlAddLbl.BackColor = PriceBackColor;
			mCmbContract.ForeColor = PriceForeColor;
			mCmbContract.BackColor = PriceBackColor;

			// Row and Col -1 address the whole sheet for the background colours.
			mSpread.ReDraw = false;
			mSpread.Row = -1;
			mSpread.Col = -1;
			mSpread.BackColor = PriceBackColor;
			mSpread.GrayAreaBackColor = PriceBackColor;
			mSpread.SelBackColor = PriceBackColor;
			MakeHeaderTitle();
			// Values are redrawn only when a month is selected.
			if (mCmbContract.SelectedItem != null)
			{
				DisplayData();
				DisplayPrevious();
			}
			DrawHeaderLine();
			DrawFooterLine();
			DrawDashLine();
			mSpread.ReDraw = true;
		}

		#endregion

		/// <param name="requestContextArray"></param>
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			// A close date earlier than 1900-01-01 counts as not yet set.
			DateTime COMPARE_DATE = new DateTime(1900,1,1);

			// At step -1 with no close date, a single Price-Start for the search code is sent and
			// the method returns. The next call continues at step 0.
			if (ReqFlg == -1)
			{
				if (mCloseDate < COMPARE_DATE)
				{
					DGPLRequestContext reqdata1 = new DGPLRequestContext();
					reqdata1.ReqType = "Price-Start";
					reqdata1.StockCode = this.FormStatus.SearchCode;
					requestContextArray.Add(reqdata1);
					ReqFlg = 0;
					return;
				}
				else
					ReqFlg = 0;
			}

			// Real mode, step 0: Price-Start is sent for the search code and for the exchange
			// code. The exchange one is one-shot when the view is hidden.
			if (RealMode)
			{
				if (ReqFlg == 0)
				{
					DGPLRequestContext reqdata = new DGPLRequestContext();
					reqdata.ReqType = "Price-Start";
					reqdata.StockCode = this.FormStatus.SearchCode;


					requestContextArray.Add(reqdata);

					DGPLRequestContext reqdata0 = new DGPLRequestContext();
					reqdata0.ReqType = "Price-Start";
					reqdata0.StockCode = this.mExchangeCode;
					if(FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
						reqdata0.OneShotFlg = true;
					requestContextArray.Add(reqdata0);
					ReqFlg = 1;
				}
				else if (ReqFlg == 1)
				{
					// lastclose3 is asked for only when more than one record was received; ReqFlg
					// still becomes 2 either way.
					if( mRecieveDataList.Count > 1 )
					{
						// An empty RequestDate returns before ReqFlg changes, so step 1 runs again
						// on the next call.
						if( RequestDate == "" ) return;
						Dorriren.Dorrora.DGPLRequestContextBeforePrice reqdata = new Dorriren.Dorrora.DGPLRequestContextBeforePrice();

						reqdata.ReqType = "lastclose3";
						reqdata.StockCode = this.FormStatus.SearchCode;
						reqdata.TargetDate = RequestDate;
						reqdata.OneShotFlg = true;

						requestContextArray.Add(reqdata);
					}
					ReqFlg = 2;
				}
			}
			else
			{
				// Past mode, step 0: one one-shot PastPrice request using PastDate and PlGetType.
				if (ReqFlg == 0)
				{
					Dorriren.Dorrora.DGPLRequestContext reqdata = new Dorriren.Dorrora.DGPLRequestContext();
					reqdata.ReqType = "PastPrice";
					reqdata.StockCode = this.FormStatus.SearchCode;
					reqdata.TargetDate = PastDate;
					reqdata.OneShotFlg = true;
					reqdata.PLGetType = PlGetType;

					requestContextArray.Add(reqdata);
					ReqFlg = 1;
				}
				else if (ReqFlg == 1)
				{
				
					// Same as the real-mode step, but with no check on RequestDate.
					if( mRecieveDataList.Count > 1 )
					{
						Dorriren.Dorrora.DGPLRequestContextBeforePrice reqdata = new Dorriren.Dorrora.DGPLRequestContextBeforePrice();

						reqdata.ReqType = "lastclose3";
						reqdata.StockCode = this.FormStatus.SearchCode;
						reqdata.TargetDate = RequestDate;
						reqdata.OneShotFlg = true;

						requestContextArray.Add(reqdata);
					}
					ReqFlg = 2;
				}
			}

		}

		/// <param name="req"></param>
		/// <returns></returns>
		protected override DModel CreateModel(DRequestContext req)
		{
			// A DGPLRequestContext for the exchange code gets a zaraba model, and any other gets
			// an itayose model. A DGPLRequestContextBeforePrice gets a before-price model, and
			// anything else gives null.
			if (req is DGPLRequestContext)
				if (((DGPLRequestContext)req).StockCode == mExchangeCode)
					return new DGPLZarabaModel(req);
				else
					return new DGPLItayoseModel(req);
			else if (req is DGPLRequestContextBeforePrice)
				return new DGPLBeforePriceModel(req);
			else
				return null;
		}

	}
}
