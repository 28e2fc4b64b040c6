using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Web;
using Dorriren.Core;
using static Dorriren.Core.DPLModel;

namespace Dorriren.Profit
{
	public class DPfSSPfxSpreadView : DPfSSPView, IColorChangeable, IPrintable, IMasterUpdateable, ICopyable, IFontable_v
	{
		private AxFPSpread.AxvaSpread mSpread;
		int mRow;
		private int mCnv = 0;
		private float mSaveFontSize = 0f;
		private DSetupColor mSetupColor = new DSetupColor();

		const	String	SSF_CODE				= "F00";
		const	int		SPR_COL_COUNT			= 9;
		const	int		SPR_HEADER_ROW_INDEX		= 1;
		const	int		SPR_TOP_MARGIN			= 10;
		const	int		SPR_LEFT_MARGIN			= 10;
		const	int		SPR_RIGHT_MARGIN			= 10;
		const	int		SPR_MAX_COL_MARGIN		= 40;
		const	float	MIN_FONT_SIZE			= 7.5f;
		const	float	MID_FONT_SIZE			= 9.0f;
		const	float	HIGH_FONT_SIZE			= 12.0f;
		const	int		TWIPS_BASE				= 1440;
		const	int		SUB_HEADER_MARGIN_Y		= 5;
		const	int		ROW_HEADER_MARGIN_Y		= 5;
		const	int		ROW_HEADER_LINE_MARGIN_Y	= 3;
		const	int		LEFT_RIGHT_MARGIN		= 10;
		const	int		ROW_MARGIN_Y				= 5;
		const	int		PRINT_MAX_MARGIN			= 650;

		private enum COLOR_TYPE
		{
			FORE = 1,
			BACK = 2,
			RATE_EQUAL_FORE = 3,
			RATE_EQUAL_REV_FORE = 4,
			RATE_EQUAL_REV_BACK = 5,
			RATE_PLUS_FORE = 6,
			RATE_PLUS_REV_FORE = 7,
			RATE_PLUS_REV_BACK = 8,
			RATE_MINUS_FORE = 9,
			RATE_MINUS_REV_FORE = 10,
			RATE_MINUS_REV_BACK = 11,
			STOP_H_FORE = 12,
			STOP_L_FORE = 13
		}

		private enum COL_FORMAT
		{
			StockName = 1,
			NetChange,
			Kaikehai,
			Urikehai,
			OpenPrice,
			HgihPrice,
			LowPrice,
			Date,
			Time
		}
		private enum PRINT_COL_WIDTH
		{
			STOCK_NAME = 20,
			NET_CHANGE = 10,
			OPEN_PRICE = 10,
			HIGH_PRICE = 10,
			LOWPRICE = 10,
			KAIKEHAI = 10,
			URIKEHAI = 10,
			DATE = 10,
			TIME = 10
		}
		
		public DPfSSPfxSpreadView()
		{
		}

		public DPfSSPfxSpreadView(DFormStatus fstatus):base(fstatus)
		{
			InitializeComponent();
			CreateRightClickMenu();

			DPfSystemStatus systemStatus = (DPfSystemStatus)DSystemStatus.Instance;
			if (systemStatus.ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
				this.Text = "プライス - " + GetTitleCaption();
			else
				this.Text = "スナップショット - " + GetTitleCaption();

			// The first data row, one past the header; PrintPage starts from it.
			mRow = 2;
			SpreadInit();
			Initialize();
		}
		
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfSSPfxSpreadView));
			this.mSpread = new AxFPSpread.AxvaSpread();
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).BeginInit();
			this.SuspendLayout();
			// 
			// mSpread
			// 
			this.mSpread.Location = new System.Drawing.Point(8, 0);
			this.mSpread.Name = "mSpread";
			this.mSpread.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSpread.OcxState")));
			this.mSpread.Size = new System.Drawing.Size(256, 192);
			this.mSpread.TabIndex = 0;
			this.mSpread.DblClick += new AxFPSpread._DSpreadEvents_DblClickEventHandler(this.Spread_DblClick);
			// 
			// DPfSSPFxSpreadView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mSpread});
			this.Icon =  ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DPfSSPFxSpreadView";
			this.Resize += new System.EventHandler(this.Form_Resize);
			this.Load += new System.EventHandler(this.DPfSSSpreadView_Load);
			this.VisibleChanged += new System.EventHandler(this.DPfSSSpreadView_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).EndInit();
			this.ResumeLayout(false);

		}
		private void SpreadInit()
		{
			mSpread.ReDraw = false;

			mSpread.OperationMode  = FPSpread.OperationModeConstants.OperationModeRead;
			mSpread.NoBorder       = true;
			mSpread.CursorStyle    = FPSpread.CursorStyleConstants.CursorStyleArrow;
			mSpread.CursorType     = FPSpread.CursorTypeConstants.CursorTypeDefault;
			mSpread.ScrollBars     = FPSpread.ScrollBarsConstants.ScrollBarsBoth;
			mSpread.ScrollBarExtMode = true;
			mSpread.ScrollBarTrack = FPSpread.ScrollBarTrackConstants.ScrollBarTrackBoth;
			mSpread.DisplayColHeaders = false;
			mSpread.DisplayRowHeaders = false;
			mSpread.GridShowHoriz  = false;
			mSpread.GridShowVert   = false;
			mSpread.BorderStyle    = FPSpread.BorderStyleConstants.BorderStyleNone;
			mSpread.SelectBlockOptions = 0;
			mSpread.AutoClipboard  = false;
			// Leaves 20 px for the form border, the same allowance Form_Resize uses.
			mSpread.Width          = this.Width - 20;
			mSpread.MaxCols        = 9;
			mSpread.MaxRows        = 1;
			mSpread.Col            = -1;
			mSpread.Row            = 1;
			mSpread.RowsFrozen     = 1;
			mSpread.CellBorderType = 8;
			mSpread.CellBorderColor= mSetupColor.GetColorCode(
				DSetupColor.CATEGORY_OTHER,
				DSetupColor.GROUP_SNAPSHOT,
				((int)COLOR_TYPE.FORE).ToString());
			mSpread.CellBorderStyle= FPSpread.CellBorderStyleConstants.CellBorderStyleSolid;
			// The border settings above take effect only when this action runs, which applies them
			// to the header row selected by Row 1 and Col -1.
			mSpread.Action         = FPSpread.ActionConstants.ActionSetCellBorder;
			mSpread.CellType       = FPSpread.CellTypeConstants.CellTypeEdit;
			mSpread.ForeColor      = mSetupColor.GetColorCode(
				DSetupColor.CATEGORY_OTHER,
				DSetupColor.GROUP_SNAPSHOT,
				((int)COLOR_TYPE.FORE).ToString());
			mSpread.Row            = 1;
			mSpread.Col            = (int)COL_FORMAT.StockName;
			mSpread.Text           = FontFormat("銘柄名", this.FormStatus.UserFont);
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignCenter;
			mSpread.Col            = (int)COL_FORMAT.NetChange;
			mSpread.Text           = FontFormat("前日比", this.FormStatus.UserFont);
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.Col            = (int)COL_FORMAT.Kaikehai;
			mSpread.Text           = FontFormat("買気配", this.FormStatus.UserFont);
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.Col            = (int)COL_FORMAT.Urikehai;
			mSpread.Text           = FontFormat("売気配", this.FormStatus.UserFont);
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.Col            = (int)COL_FORMAT.OpenPrice;
			mSpread.Text           = FontFormat("始値", this.FormStatus.UserFont);
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.Col            = (int)COL_FORMAT.HgihPrice;
			mSpread.Text           = FontFormat("高値", this.FormStatus.UserFont);
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.Col            = (int)COL_FORMAT.LowPrice;
			mSpread.Text           = FontFormat("安値", this.FormStatus.UserFont);
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.Col            = (int)COL_FORMAT.Date;
			mSpread.Text           = FontFormat("日付", this.FormStatus.UserFont);
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.Col            = (int)COL_FORMAT.Time;
			mSpread.Text           = FontFormat("時間", this.FormStatus.UserFont);
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.ReDraw         = true;
		}
		protected override void Initialize()
		{
			mSaveFontSize          = 0f;
			mSnapShotItemArray     = CreateSnapShotItemArray();
			mSpread.ReDraw         = false;
			// Makes one spread row per snapshot item plus the header row.
			mSpread.MaxRows        = this.mSnapShotItemArray.Count + 1;

			foreach (DSnapShotItem snapShotItem in this.mSnapShotItemArray)
			{
				snapShotItem.Clear();
				SpreadClear(snapShotItem);
			}
			mSpread.Row            = (SPR_HEADER_ROW_INDEX + 1);
			mSpread.Row2           = mSpread.MaxRows;
			mSpread.Col            = (int)COL_FORMAT.StockName;
			mSpread.Col2           = (int)COL_FORMAT.StockName;
			mSpread.BlockMode      = true;
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignLeft;
			mSpread.BlockMode      = false;

			mSpread.Row            = (SPR_HEADER_ROW_INDEX + 1);
			mSpread.Row2           = mSpread.MaxRows;
			mSpread.Col            = (int)COL_FORMAT.NetChange;
			mSpread.Col2           = (int)COL_FORMAT.NetChange;
			mSpread.BlockMode      = true;
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode      = false;

			mSpread.Row            = (SPR_HEADER_ROW_INDEX + 1);
			mSpread.Row2           = mSpread.MaxRows;
			mSpread.Col            = (int)COL_FORMAT.Date;
			mSpread.Col2           = (int)COL_FORMAT.Date;
			mSpread.BlockMode      = true;
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode      = false;

			mSpread.Row            = (SPR_HEADER_ROW_INDEX + 1);
			mSpread.Row2           = mSpread.MaxRows;
			mSpread.Col            = (int)COL_FORMAT.Time;
			mSpread.Col2           = (int)COL_FORMAT.Time;
			mSpread.BlockMode      = true;
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode      = false;

			mSpread.Row            = (SPR_HEADER_ROW_INDEX + 1);
			mSpread.Row2           = mSpread.MaxRows;
			mSpread.Col            = (int)COL_FORMAT.HgihPrice;
			mSpread.Col2           = (int)COL_FORMAT.HgihPrice;
			mSpread.BlockMode      = true;
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode      = false;

			mSpread.Row            = (SPR_HEADER_ROW_INDEX + 1);
			mSpread.Row2           = mSpread.MaxRows;
			mSpread.Col            = (int)COL_FORMAT.LowPrice;
			mSpread.Col2           = (int)COL_FORMAT.LowPrice;
			mSpread.BlockMode      = true;
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode      = false;

			mSpread.Row            = (SPR_HEADER_ROW_INDEX + 1);
			mSpread.Row2           = mSpread.MaxRows;
			mSpread.Col            = (int)COL_FORMAT.OpenPrice;
			mSpread.Col2           = (int)COL_FORMAT.OpenPrice;
			mSpread.BlockMode      = true;
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode      = false;

			mSpread.Row            = (SPR_HEADER_ROW_INDEX + 1);
			mSpread.Row2           = mSpread.MaxRows;
			mSpread.Col            = (int)COL_FORMAT.Urikehai;
			mSpread.Col2           = (int)COL_FORMAT.Urikehai;
			mSpread.BlockMode      = true;
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode      = false;

			mSpread.Row            = (SPR_HEADER_ROW_INDEX + 1);
			mSpread.Row2           = mSpread.MaxRows;
			mSpread.Col            = (int)COL_FORMAT.Kaikehai;
			mSpread.Col2           = (int)COL_FORMAT.Kaikehai;
			mSpread.BlockMode      = true;
			mSpread.TypeHAlign     = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode      = false;
			mSpread.ReDraw         = true;

			ColorChange(new DSetupColor(
				DSetupColor.CATEGORY_OTHER,
				DSetupColor.GROUP_SNAPSHOT));
		}

		private void Form_Resize(System.Object sender ,System.EventArgs e)
		{
			Form_Resize();
		}


		private void Form_Resize()
		{
			// Resize and VisibleChanged can fire before the ActiveX control exists.
			if (mSpread == null || !mSpread.Created) return;

			mSpread.ReDraw          = false;

			int width               = this.Width - 20;
			float modeFontSize      = MIN_FONT_SIZE;

			// With FontMode on, the user's own font is applied to every cell and the width-based
			// sizing below is skipped.
			if (DPfMainView.FontMode == true)
			{
				mSpread.BlockMode       = true;
				mSpread.Row             = 1;
				mSpread.Row2            = mSpread.MaxRows;
				mSpread.Col             = 1;
				mSpread.Col2            = mSpread.MaxCols;
				mSpread.FontSize        = this.FormStatus.UserFont.Size;
				mSpread.FontBold        = this.FormStatus.UserFont.Bold;
				mSpread.FontItalic      = this.FormStatus.UserFont.Italic;
				mSpread.FontName        = this.FormStatus.UserFont.Name;
				mSpread.FontStrikethru  = this.FormStatus.UserFont.Strikeout;
				mSpread.FontUnderline   = this.FormStatus.UserFont.Underline;
				mSpread.BlockMode       = false;
			}
			else
			{
				// With FontMode off the font size steps with window width: below 657 px it is 7.5
				// pt, below 803 px it is 9 pt, and otherwise 12 pt. UserFont is then overwritten,
				// so a later FontChange or layout switch carries this size.
				if (this.Width < 657)
					modeFontSize   = MIN_FONT_SIZE;
				else if (this.Width < 803)
					modeFontSize   = MID_FONT_SIZE;
				else
					modeFontSize   = HIGH_FONT_SIZE;

				mSpread.BlockMode       = true;
				mSpread.Row             = -1;
				mSpread.Col             = -1;
				mSpread.FontName        = this.FormStatus.BaseFont.Name;
				mSpread.FontSize        = modeFontSize;
				mSpread.BlockMode       = false;
				
				this.FormStatus.UserFont = new Font(
					this.FormStatus.BaseFont.Name,
					modeFontSize,
					this.FormStatus.BaseFont.Style,
					GraphicsUnit.Point,
					Byte.Parse("128"));
				mSaveFontSize           = modeFontSize;
			}

			if (mCnv > 0 && width > 0)
			{
				int nColTotalWidth      = 0;
				double nColWidth        = 0;
				int nColWidthOfTwips    = 0;
				int temp;

				for (temp = 1; temp <= mSpread.MaxCols; temp++)
				{
					nColWidth           = mSpread.get_MaxTextColWidth(temp);
					mSpread.ColWidthToTwips((float)nColWidth, ref nColWidthOfTwips);
					// Each column's widest text is converted to twips and then to pixels by
					// dividing by mCnv, so nColTotalWidth is the pixel width the text alone needs.
					nColTotalWidth      = nColTotalWidth + (int)(nColWidthOfTwips / this.mCnv);
				}
				// Spare pixels are shared evenly over the nine columns and capped at
				// SPR_MAX_COL_MARGIN. For example, width 800 with 500 px of text gives (800 - 20 -
				// 500) / 9 = 31 px added to each column.
				int count               = (width - 20 - nColTotalWidth) / SPR_COL_COUNT;
				if (count > SPR_MAX_COL_MARGIN)	count = SPR_MAX_COL_MARGIN;

				float changedSpreadWidth;

				if (count > 0)
				{
					changedSpreadWidth  = 0;
					nColWidthOfTwips    = count * mCnv;
					mSpread.TwipsToColWidth(nColWidthOfTwips, ref changedSpreadWidth);

					for (int col = 1; col < (int)COL_FORMAT.Time + 1; col++)
					{
						nColWidth       = mSpread.get_MaxTextColWidth(col);
						if (changedSpreadWidth > 0)
							mSpread.set_ColWidth(col, nColWidth + changedSpreadWidth);
					}
				}
				else
				{
					for (int col = 1; col < (int)COL_FORMAT.Time + 1; col++)
					{
						nColWidth           = mSpread.get_MaxTextColWidth(col);
						mSpread.set_ColWidth(col, nColWidth);
					}
				}

				mSpread.RowHeightToTwips    (1, (float)mSpread.get_RowHeight(1), ref nColWidthOfTwips);
				// The row-1 height in twips is multiplied by the row count and divided by mCnv,
				// giving the table height in pixels. Every row is assumed to be as tall as row 1,
				// and the value is a height despite the variable's name.
				int spreadWidth             = nColWidthOfTwips * mSpread.MaxRows / mCnv;
				if (spreadWidth >= this.ClientSize.Height)
				{
					mSpread.Location        = new Point(SPR_TOP_MARGIN, SPR_LEFT_MARGIN);
					mSpread.Height          = this.ClientSize.Height - SPR_LEFT_MARGIN;
				}
				else
				{
					// A table shorter than the client area is centred vertically. A taller one is
					// pinned to the top margin and fills the client height.
					spreadWidth             = (this.ClientSize.Height - spreadWidth) / 2;
					if (spreadWidth > 0)
					{
						mSpread.Location    = new Point(SPR_TOP_MARGIN, spreadWidth);
						mSpread.Height      = this.ClientSize.Height - spreadWidth;
					}
				}
				mSpread.Width               = width;
			}
			mSpread.ReDraw                  = true;
		}

		protected override void SpreadUpdate(DSnapShotItem snapShotItem)
		{
			mSpread.ReDraw                  = false;
			// RowIndex is zero-based and row 1 is the header, so an item sits at spread row
			// RowIndex + 2; SpreadClear and the double-click handler use the same offset.
			mSpread.Row                     = snapShotItem.RowIndex + 1 + 1;
			mSpread.Row2                    = mSpread.Row;
			bool change                     = false;
			string text                     = "";

			mSpread.Col                     = (int)COL_FORMAT.Date;
			text                            = snapShotItem.GetDate();
			// A change in text length can change column widths, so any length change triggers a
			// full re-layout at the end. A value that changes but keeps its length does not.
			if (text.Length != mSpread.Text.Length)
				change = true;
			mSpread.Text                    = FontFormat(text, this.FormStatus.UserFont);

			mSpread.Col                     = (int)COL_FORMAT.Time;
			text                            = snapShotItem.GetTime();
			if (text.Length != mSpread.Text.Length)
				change = true;
			mSpread.Text                    = FontFormat(text, this.FormStatus.UserFont);

			mSpread.BlockMode               = true;
			mSpread.Col                     = -1;
			// The whole row is reset to the default colours first so that no colour from a
			// previous update survives.
			mSpread.ForeColor               = mSetupColor.GetColorCode(
				DSetupColor.CATEGORY_OTHER,
				DSetupColor.GROUP_SNAPSHOT,
				((int)COLOR_TYPE.FORE).ToString());
			mSpread.BackColor               = mSetupColor.GetColorCode(
				DSetupColor.CATEGORY_OTHER,
				DSetupColor.GROUP_SNAPSHOT,
				((int)COLOR_TYPE.BACK).ToString());
			mSpread.Col                     = (int)COL_FORMAT.NetChange;
			mSpread.Col2                    = (int)COL_FORMAT.Urikehai;
			Color foreColor, backColor;
			// First the bid-to-ask block gets the plain direction colour, ignoring status.
			// SelectRateColor then computes status-aware colours, which overwrite the
			// NetChange-to-Kaikehai range only, so Urikehai keeps the plain colour.
			int rateSign                    = SelectRateColorSilent(snapShotItem.NetChange, out foreColor, out backColor);
			mSpread.ForeColor               = foreColor;
			int status                      = SelectRateColor(snapShotItem.NetChange, out foreColor, out backColor);

			mSpread.Row2                    = mSpread.Row;
			mSpread.Col                     = (int)COL_FORMAT.NetChange;
			mSpread.Col2                    = (int)COL_FORMAT.Kaikehai;
			mSpread.ForeColor               = foreColor;
			mSpread.BackColor               = backColor;
			mSpread.BlockMode               = false;

			mSpread.Col                     = (int)COL_FORMAT.NetChange;
			text                            = snapShotItem.GetNetChange();
			if (text.Length != mSpread.Text.Length)
				change = true;
			mSpread.Text                    = FontFormat(text, this.FormStatus.UserFont);

			mSpread.Col                     = (int)COL_FORMAT.HgihPrice;
			text                            = snapShotItem.GetHighPrice();
			if (text.Length != mSpread.Text.Length)
				change = true;
			mSpread.Text                    = FontFormat(text, this.FormStatus.UserFont);

			mSpread.Col                     = (int)COL_FORMAT.LowPrice;
			text                            = snapShotItem.GetLowPrice();
			if (text.Length != mSpread.Text.Length)
				change = true;
			mSpread.Text                    = FontFormat(text, this.FormStatus.UserFont);

			mSpread.Col                     = (int)COL_FORMAT.OpenPrice;
			text                            = snapShotItem.GetOpenPrice();
			if (text.Length != mSpread.Text.Length)
				change = true;
			mSpread.Text                    = FontFormat(text, this.FormStatus.UserFont);

			mSpread.Col                     = (int)COL_FORMAT.Urikehai;
			text                            = snapShotItem.GetUrikehai();
			if (text.Length != mSpread.Text.Length)
				change = true;
			mSpread.Text                    = FontFormat(text, this.FormStatus.UserFont);

			mSpread.Col                     = (int)COL_FORMAT.Kaikehai;
			text                            = snapShotItem.GetKaikehai();
			if (text.Length != mSpread.Text.Length)
				change = true;
			mSpread.Text                    = FontFormat(text, this.FormStatus.UserFont);

			// Stop-high and stop-low colouring applies only when the change is in NORMAL status,
			// and it overrides the direction foreground on NetChange through Urikehai.
			if (snapShotItem.Price != null && snapShotItem.NetChange != null &&
				(snapShotItem.NetChange.Status == DPLDetails.STATUS.NORMAL))
			{
				mSpread.BlockMode           = true;
				mSpread.Col                 = (int)COL_FORMAT.NetChange;
				mSpread.Col2                = (int)COL_FORMAT.Urikehai;
				switch(snapShotItem.Price.SpecialSign)
				{
					case DPLDetails.SPECIAL_SIGN.STOP_H:
						mSpread.ForeColor   = mSetupColor.GetColorCode(DSetupColor.CATEGORY_OTHER, DSetupColor.GROUP_SNAPSHOT, ((int)COLOR_TYPE.STOP_H_FORE).ToString());
						break;
					case DPLDetails.SPECIAL_SIGN.STOP_L:
						mSpread.ForeColor   = mSetupColor.GetColorCode(DSetupColor.CATEGORY_OTHER, DSetupColor.GROUP_SNAPSHOT, ((int)COLOR_TYPE.STOP_L_FORE).ToString());
						break;
					default:
						break;
				}
				mSpread.BlockMode           = false;
			}

			snapShotItem.Update             = false;

			// リスト内の表示サイズを変更する為、サイズ変更のイベントを呼延す。
			if (change == true)
				Form_Resize(this, null);
			mSpread.ReDraw                  = true;
		}

		protected override void SpreadClear(DSnapShotItem snapShotItem)
		{
			mSpread.ReDraw             = false;
			mSpread.Row                = snapShotItem.RowIndex + 1 + 1;
			mSpread.Col                = -1;
			mSpread.ForeColor          = mSetupColor.GetColorCode(
				DSetupColor.CATEGORY_OTHER,
				DSetupColor.GROUP_SNAPSHOT,
				((int)COLOR_TYPE.FORE).ToString());
			mSpread.BackColor          = mSetupColor.GetColorCode(
				DSetupColor.CATEGORY_OTHER,
				DSetupColor.GROUP_SNAPSHOT,
				((int)COLOR_TYPE.BACK).ToString());

			mSpread.Col                = (int)COL_FORMAT.StockName;
			mSpread.Text               = FontFormat(snapShotItem.StockName, this.FormStatus.UserFont);
			mSpread.Col                = (int)COL_FORMAT.NetChange;
			mSpread.Text               = FontFormat("-", this.FormStatus.UserFont);
			mSpread.Col                = (int)COL_FORMAT.Urikehai;
			mSpread.Text               = FontFormat("-", this.FormStatus.UserFont);
			mSpread.Col                = (int)COL_FORMAT.Kaikehai;
			mSpread.Text               = FontFormat("-", this.FormStatus.UserFont);
			mSpread.Col                = (int)COL_FORMAT.OpenPrice;
			mSpread.Text               = FontFormat("-", this.FormStatus.UserFont);
			mSpread.Col                = (int)COL_FORMAT.HgihPrice;
			mSpread.Text               = FontFormat("-", this.FormStatus.UserFont);
			mSpread.Col                = (int)COL_FORMAT.LowPrice;
			mSpread.Text               = FontFormat("-", this.FormStatus.UserFont);
			mSpread.Col                = (int)COL_FORMAT.Date;
			mSpread.Text               = FontFormat("-", this.FormStatus.UserFont);
			mSpread.Col                = (int)COL_FORMAT.Time;
			mSpread.Text               = FontFormat("-", this.FormStatus.UserFont);
			
			snapShotItem.Update        = false;
			mSpread.ReDraw             = true;

			// Clearing puts "-" into every cell, so widths are recomputed here.
			Form_Resize(this, null);
		}

		private void CreateRightClickMenu()
		{
			this.ContextMenu                 = new System.Windows.Forms.ContextMenu();
			System.Windows.Forms.MenuItem copyMenu       = new System.Windows.Forms.MenuItem("コピー", new EventHandler(MenuCopy_Click));

			this.ContextMenu.MenuItems.Add(copyMenu);

			System.Windows.Forms.MenuItem separate1Menu  = new System.Windows.Forms.MenuItem("-");
			this.ContextMenu.MenuItems.Add(separate1Menu);

			DMenuItemEx viewMenu             = new DMenuItemEx();
			DMenuMaker menu                  = new DMenuMaker();
			if (!menu.SubMenuCreate("1", "2", "0", viewMenu, new EventHandler(SnapMenu_Click)))
				return ;

			DMenuItemEx[] viewItems          = new DMenuItemEx[(viewMenu.MenuItems.Count)];

			viewMenu.MenuItems.CopyTo(viewItems, 0);

			this.ContextMenu.MenuItems.AddRange(viewItems);

			System.Windows.Forms.MenuItem separate2Menu              = new System.Windows.Forms.MenuItem("-");
			this.ContextMenu.MenuItems.Add(separate2Menu);

			System.Windows.Forms.MenuItem portCfgMenu	= new System.Windows.Forms.MenuItem("ポートフォリオ設定", new EventHandler(MenuPortfolioCfg_Click));

			this.ContextMenu.MenuItems.Add(portCfgMenu);
		}

		public void ColorChange(DSetupColor setupcolor)
		{
			// The colour set is cloned so that later edits to the caller's object do not reach
			// this view.
			mSetupColor			    = (DSetupColor)(setupcolor.Clone());

			this.BackColor          = mSetupColor.GetColorCode(DSetupColor.CATEGORY_OTHER, DSetupColor.GROUP_SNAPSHOT, ((int)COLOR_TYPE.BACK).ToString());

			mSpread.ReDraw          = false;
			mSpread.Row             = -1;
			mSpread.Col             = -1;
			mSpread.BackColor       = mSetupColor.GetColorCode(DSetupColor.CATEGORY_OTHER, DSetupColor.GROUP_SNAPSHOT, ((int)COLOR_TYPE.BACK).ToString());
			mSpread.GrayAreaBackColor=mSetupColor.GetColorCode(DSetupColor.CATEGORY_OTHER, DSetupColor.GROUP_SNAPSHOT, ((int)COLOR_TYPE.BACK).ToString());
			mSpread.SelBackColor    = mSetupColor.GetColorCode(DSetupColor.CATEGORY_OTHER, DSetupColor.GROUP_SNAPSHOT, ((int)COLOR_TYPE.BACK).ToString());

			mSpread.Row             = 1;
			mSpread.Col             = -1;
			mSpread.ForeColor       = mSetupColor.GetColorCode(DSetupColor.CATEGORY_OTHER, DSetupColor.GROUP_SNAPSHOT, ((int)COLOR_TYPE.FORE).ToString());

			mSpread.Col             = -1;
			mSpread.Row             = 1;
			mSpread.CellBorderColor = mSetupColor.GetColorCode(DSetupColor.CATEGORY_OTHER, DSetupColor.GROUP_SNAPSHOT, ((int)COLOR_TYPE.FORE).ToString());

			mSpread.Action          = FPSpread.ActionConstants.ActionSetCellBorder;
			mSpread.ReDraw          = true;

			// Every row is repainted so that direction and stop colours are recomputed from the
			// new set.
			foreach (DSnapShotItem snapShotItem in this.mSnapShotItemArray)
				SpreadUpdate(snapShotItem);
		}
		public void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			DPrintDocumentEx pd = (DPrintDocumentEx)sender;

			float lineHeight    = pd.PrintSettings.SubHeaderFont.GetHeight() + SUB_HEADER_MARGIN_Y;

			//最終行まで出力したかどうかを判断
			if (pd.PosY >= pd.DrawBottom - lineHeight)
			{
				e.HasMorePages  = true;
			}
			else
			{
				//スナップショット表示タイトル印刷
				pd.DrawString(
					e,
					this.Text,
					pd.PrintSettings.SubHeaderFont,
					Brushes.Black,
					e.MarginBounds.Left,
					pd.PosY,
					new StringFormat());
				pd.PosY        += pd.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + SUB_HEADER_MARGIN_Y;
				mSpread.Col     = -1;
				mSpread.Row     = SPR_HEADER_ROW_INDEX;

				Pen pen         = new Pen(Brushes.Black, 1);

				//改行できるかどうか
				lineHeight      = pd.PrintSettings.RowHeaderFont.GetHeight() +
					SUB_HEADER_MARGIN_Y + ((pen.Width + ROW_HEADER_LINE_MARGIN_Y) * 2);

				if (pd.PosY >= pd.DrawBottom - lineHeight)
				{
				    e.HasMorePages = true;
				}
				else
				{
					pd.DrawLine(
						e,
						pen,
						e.MarginBounds.Left,
						pd.PosY,
						e.MarginBounds.Right,
						pd.PosY);

					pd.PosY              += pen.Width + ROW_HEADER_LINE_MARGIN_Y;
					mSpread.Row                 = SPR_HEADER_ROW_INDEX;

					StringFormat stringFormatLeft      = new StringFormat();
					stringFormatLeft.Alignment         = StringAlignment.Near;
			
					StringFormat stringFormatRight     = new StringFormat();
					stringFormatRight.Alignment        = StringAlignment.Far;

					float printPosX             = e.MarginBounds.Left + SPR_LEFT_MARGIN;
					// One percent of the printable width, less both side margins. The
					// PRINT_COL_WIDTH values are percentages, and their sum of 100 fills the line.
					double colTemp              = (e.MarginBounds.Width - (SPR_LEFT_MARGIN * 2)) / 100f;

					//ヘッダ印刷
					mSpread.Col                 = 1;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.RowHeaderFont,
						Brushes.Black,
						printPosX,
						pd.PosY,
						stringFormatLeft);

					printPosX              += (float)colTemp * (int)PRINT_COL_WIDTH.STOCK_NAME;
					mSpread.Col                 = (int)COL_FORMAT.NetChange;
					// Right-aligned text is drawn at the column's right edge, so the x position is
					// advanced past a column before its text is drawn. The name column is the
					// exception: it is drawn left-aligned before advancing.
					printPosX                  += (float)colTemp * (int)PRINT_COL_WIDTH.NET_CHANGE;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.RowHeaderFont,
						Brushes.Black,
						printPosX,
						pd.PosY,
						stringFormatRight);

					mSpread.Col                 = (int)COL_FORMAT.Kaikehai;
					printPosX              += (float)colTemp * (int)PRINT_COL_WIDTH.KAIKEHAI;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.BodyFont,
						Brushes.Black,
						printPosX,
						pd.PosY,
						stringFormatRight);

					mSpread.Col             = (int)COL_FORMAT.Urikehai;
					printPosX                  += (float)colTemp * (int)PRINT_COL_WIDTH.URIKEHAI;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.BodyFont,
						Brushes.Black, printPosX,
						pd.PosY,
						stringFormatRight);

					mSpread.Col                 = (int)COL_FORMAT.OpenPrice;
					printPosX                  += (float)colTemp * (int)PRINT_COL_WIDTH.OPEN_PRICE;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.BodyFont,
						Brushes.Black, printPosX,
						pd.PosY,
						stringFormatRight);

					mSpread.Col                 = (int)COL_FORMAT.HgihPrice;
					printPosX                  += (float)colTemp * (int)PRINT_COL_WIDTH.HIGH_PRICE;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.BodyFont,
						Brushes.Black,
						printPosX,
						pd.PosY,
						stringFormatRight);

					mSpread.Col                 = (int)COL_FORMAT.LowPrice;
					printPosX                  += (float)colTemp * (int)PRINT_COL_WIDTH.LOWPRICE;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.BodyFont,
						Brushes.Black,
						printPosX,
						pd.PosY,
						stringFormatRight);

					mSpread.Col                 = (int)COL_FORMAT.Date;
					printPosX                  += (float)colTemp * (int)PRINT_COL_WIDTH.DATE;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.RowHeaderFont,
						Brushes.Black,
						printPosX,
						pd.PosY,
						stringFormatRight);

					mSpread.Col                 = (int)COL_FORMAT.Time;
					printPosX                  += (float)colTemp * (int)PRINT_COL_WIDTH.TIME;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.RowHeaderFont,
						Brushes.Black,
						printPosX,
						pd.PosY,
						stringFormatRight);

					pd.PosY                    += pd.PrintSettings.RowHeaderFont.GetHeight(e.Graphics) + ROW_HEADER_LINE_MARGIN_Y;
					pd.DrawLine(
						e,
						pen,
						e.MarginBounds.Left,
						pd.PosY,
						e.MarginBounds.Right,
						pd.PosY);
					pd.PosY                    += pen.Width + ROW_MARGIN_Y;


					//データ部出力
					lineHeight                  = pd.PrintSettings.BodyFont.GetHeight(e.Graphics) + ROW_MARGIN_Y;
					// mRow holds its value between PrintPage calls so the next page continues
					// where this one stopped. It is reset to the first data row only once every
					// row has been printed.
					while (mRow <= mSpread.MaxRows)
					{
						//改行できるかどうか
						if ((pd.PosY + lineHeight) >= pd.DrawBottom)
						{
							break;
						}
						else
						{
							//改行できるならデータ出力
							mSpread.Row             = mRow;
							printPosX               = e.MarginBounds.Left + SPR_LEFT_MARGIN;
							mSpread.Col                = (int)COL_FORMAT.StockName;
							pd.DrawString(
								e,
								mSpread.Text,
								pd.PrintSettings.BodyFont,
								Brushes.Black,
								printPosX, 
								pd.PosY,
								stringFormatLeft);

							printPosX              += (float)colTemp * (int)PRINT_COL_WIDTH.STOCK_NAME;
							mSpread.Col                 = (int)COL_FORMAT.NetChange;
							printPosX              += (float)colTemp * (int)PRINT_COL_WIDTH.NET_CHANGE;
							pd.DrawString(
								e,
								mSpread.Text,
								pd.PrintSettings.BodyFont,
								new SolidBrush(Get_PrintForeColor(mSpread.Text)),
								printPosX, 
								pd.PosY,
								stringFormatRight);

							mSpread.Col                 = (int)COL_FORMAT.Kaikehai;
							printPosX              += (float)colTemp * (int)PRINT_COL_WIDTH.KAIKEHAI;
							pd.DrawString(
								e,
								mSpread.Text,
								pd.PrintSettings.BodyFont,
								new SolidBrush(Get_PrintForeColor(mSpread.Text)),
								printPosX,
								pd.PosY,
								stringFormatRight);


							mSpread.Col                 = (int)COL_FORMAT.Urikehai;
							printPosX              += (float)colTemp * (int)PRINT_COL_WIDTH.URIKEHAI;
							pd.DrawString(
								e,
								mSpread.Text,
								pd.PrintSettings.BodyFont,
								new SolidBrush(Get_PrintForeColor(mSpread.Text)),
								printPosX,
								pd.PosY,
								stringFormatRight);

							mSpread.Col                 = (int)COL_FORMAT.OpenPrice;
							printPosX              += (float)colTemp * (int)PRINT_COL_WIDTH.OPEN_PRICE;
							pd.DrawString(
								e,
								mSpread.Text,
								pd.PrintSettings.BodyFont,
								new SolidBrush(Get_PrintForeColor(mSpread.Text)),
								printPosX,
								pd.PosY,
								stringFormatRight);

							mSpread.Col                 = (int)COL_FORMAT.HgihPrice;
							printPosX                  += (float)colTemp * (int)PRINT_COL_WIDTH.HIGH_PRICE;
							pd.DrawString(
								e,
								mSpread.Text,
								pd.PrintSettings.BodyFont,
								new SolidBrush(Get_PrintForeColor(mSpread.Text)),
								printPosX,
								pd.PosY,
								stringFormatRight);

							mSpread.Col                 = (int)COL_FORMAT.LowPrice;
							printPosX                  += (float)colTemp * (int)PRINT_COL_WIDTH.LOWPRICE;
							pd.DrawString(
								e,
								mSpread.Text,
								pd.PrintSettings.BodyFont,
								new SolidBrush(Get_PrintForeColor(mSpread.Text)),
								printPosX,
								pd.PosY,
								stringFormatRight);

							mSpread.Col                 = (int)COL_FORMAT.Date;
							printPosX                  += (float)colTemp * (int)PRINT_COL_WIDTH.DATE;
							pd.DrawString(
								e,
								mSpread.Text,
								pd.PrintSettings.BodyFont,
								new SolidBrush(Get_PrintForeColor(mSpread.Text)),
								printPosX,
								pd.PosY,
								stringFormatRight);

							mSpread.Col                 = (int)COL_FORMAT.Time;
							printPosX                  += (float)colTemp * (int)PRINT_COL_WIDTH.TIME;
							pd.DrawString(
								e,
								mSpread.Text,
								pd.PrintSettings.BodyFont,
								new SolidBrush(Get_PrintForeColor(mSpread.Text)),
								printPosX,
								pd.PosY,
								stringFormatRight);

							pd.PosY                 += lineHeight;
						}
						mRow++;
					}

					//次ページがあるかどうかを判断
					if (mRow <= mSpread.MaxRows)
					{
						e.HasMorePages = true;
					}
					else
					{
						mRow                        = SPR_HEADER_ROW_INDEX + 1;
						e.HasMorePages         = false;
					}
				}
			}
		}
		private void MenuCopy_Click(System.Object sender, System.EventArgs e)
		{
			this.ClipboardCopy();
		}
		private void SnapMenu_Click(System.Object sender, System.EventArgs e)
		{
			string layout                   = "";
			Cursor.Current                  = Cursors.WaitCursor;
			DMenuItemEx mySender            = (DMenuItemEx)sender;
			DView vci                       = null;
			DSSView.SNAP_SHOT_TYPE eSSType   = DSSView.ChkSnapShotType(mySender.SearchCode);
			layout                          = DSSView.ChklayoutType(mySender.SearchCode);
			
			ArrayList viewArray = DViewContainer.Instance.GetCategoryViewArray(DConstFormStatus.CATEGORY.SNAPSHOT);
			
			// With no snapshot view registered, a new view is created. Otherwise this view is
			// replaced in place, using the class that matches the layout code.
			if (viewArray.Count == 0)
			{
				if (eSSType == DSSView.SNAP_SHOT_TYPE.CUSTOM)
				{
					DPfSSListFormStatus mySSListFormStatus = new DPfSSListFormStatus(mySender.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
					vci                         = mySSListFormStatus.CreateView(this.MdiParent);
				}
				else if (eSSType == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
				{
					DPfSSPortfolioFormStatus myPortfolioFormStatus = new DPfSSPortfolioFormStatus(mySender.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
					vci                         = myPortfolioFormStatus.CreateView(this.MdiParent);
				}
			}
			else
			{
				if (eSSType == DSSView.SNAP_SHOT_TYPE.CUSTOM)
				{
					switch(layout)
					{
						case "GPLGEN":
							DPfSSPfxListFormStatus myPfxSSListFormStatus	= new DPfSSPfxListFormStatus(mySender.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							vci										= myPfxSSListFormStatus.ReplaceView(this, this.MdiParent);
							break;
						case "GPLGENI":
						case "GPLRATE":
							DPfSSPGeniListFormStatus myPGeniSSListFormStatus	= new DPfSSPGeniListFormStatus(mySender.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							vci														= myPGeniSSListFormStatus.ReplaceView(this, this.MdiParent);
							break;
						case "GPLKAI":
							DPfSSPKaiListFormStatus myPKaiSSListFormStatus	= new DPfSSPKaiListFormStatus(mySender.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							vci														= myPKaiSSListFormStatus.ReplaceView(this, this.MdiParent);
							break;
						case "GPLRKAI":
							DPfSSPRKaiListFormStatus myPRKaiSSListFormStatus = new DPfSSPRKaiListFormStatus(mySender.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							vci														= myPRKaiSSListFormStatus.ReplaceView(this, this.MdiParent);
							break;
						case "GPLGENK":
							DPfSSPGenkListFormStatus myPGenkSSListFormStatus	= new DPfSSPGenkListFormStatus(mySender.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							vci														= myPGenkSSListFormStatus.ReplaceView(this, this.MdiParent);
							break;
						case "GPLCLICK":
							DPfSSPClickListFormStatus myPClickSSListFormStatus	= new DPfSSPClickListFormStatus(mySender.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							vci														= myPClickSSListFormStatus.ReplaceView(this, this.MdiParent);
							break;
						default:
							DPfSSListFormStatus mySSListFormStatus				= new DPfSSListFormStatus(mySender.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							vci														= mySSListFormStatus.ReplaceView(this, this.MdiParent);
							break;
					}
				}
				else if (eSSType == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
				{
					DPfSSPortfolioFormStatus myPortfolioFormStatus = new DPfSSPortfolioFormStatus(mySender.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
					vci                          = myPortfolioFormStatus.ReplaceView(this, this.MdiParent);
				}
			}
			if(vci != null)
			{
				// The current font carries over to the replacement view before it is shown and
				// started.
				vci.FormStatus.UserFont = this.FormStatus.UserFont;
				vci.Show();
				vci.RequestStart();
				vci.WindowState = vci.FormStatus.WindowState;
			}
			Cursor.Current  = Cursors.Default;
		}
		protected virtual void MenuPortfolioCfg_Click(System.Object sender, System.EventArgs e)
		{
			DPfSSPortfolioSet setPortfolio = new DPfSSPortfolioSet();
			setPortfolio.ShowDialog();
		}
		public void ClipboardCopy()
		{
			StringBuilder sb            = new StringBuilder("");
			sb.Append(this.Text);
			sb.Append("\n");
			for(int iRow = 1; iRow <= mSpread.MaxRows; iRow++)
			{
				mSpread.Row             = iRow;

				for(int  iCol = 1; iCol <= mSpread.MaxCols; iCol++)
				{
					mSpread.Col         = iCol;
					// Commas are stripped from cell text so that thousands separators cannot break
					// the comma-separated columns. The header row and the window title are copied
					// as well.
					sb.Append(mSpread.Text.Replace(",", ""));

					if (iCol < mSpread.MaxCols)
						sb.Append(",");
				}
				if (iRow < mSpread.MaxRows)
					sb.Append("\n");
			}
			// The length check is always true because the title has already been appended, so the
			// text always ends with a newline.
			if(sb.Length > 0)
				sb.Append("\n");

			Clipboard.SetDataObject(sb.ToString());
		}
		/// <summary>
		/// Returns the sign of the change value as -1, 0 or 1, and returns 0 when plDetails is
		/// null. fc and bc start from the equal foreground and the default back colour.
		/// </summary>
		private int SelectRateColor(DPLDetails plDetails, out Color fc, out Color bc)
		{
			double d = 0.0;
			fc = mSetupColor.GetColorCode(
				DSetupColor.CATEGORY_OTHER,
				DSetupColor.GROUP_SNAPSHOT,
				((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
			bc = mSetupColor.GetColorCode(
				DSetupColor.CATEGORY_OTHER,
				DSetupColor.GROUP_SNAPSHOT,
				((int)COLOR_TYPE.BACK).ToString());

			if (plDetails == null)
			{
				fc            = mSetupColor.GetColorCode(
					DSetupColor.CATEGORY_OTHER,
					DSetupColor.GROUP_SNAPSHOT,
					((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
				return 0;
			}

			if (plDetails.Val.Trim() != "")
				d            = System.Convert.ToDouble(plDetails.Val);

			int sign       = System.Math.Sign(d);

			// A non-NORMAL status uses the reversed colour set, which also replaces the
			// background. NORMAL changes only the foreground and keeps BACK.
			if (plDetails.Status == DPLDetails.STATUS.NORMAL)
			{
				switch(sign)
				{
					case -1:
						fc       = mSetupColor.GetColorCode(
							DSetupColor.CATEGORY_OTHER,
							DSetupColor.GROUP_SNAPSHOT,
							((int)COLOR_TYPE.RATE_MINUS_FORE).ToString());;
						break;
					case  0:
						fc       = mSetupColor.GetColorCode(
							DSetupColor.CATEGORY_OTHER,
							DSetupColor.GROUP_SNAPSHOT,
							((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());;
						break;
					case  1:
						fc       = mSetupColor.GetColorCode(
							DSetupColor.CATEGORY_OTHER,
							DSetupColor.GROUP_SNAPSHOT,
							((int)COLOR_TYPE.RATE_PLUS_FORE).ToString());;
						break;
				}
			}
			else
			{
				switch(sign)
				{
					case -1:
						fc       = mSetupColor.GetColorCode(
							DSetupColor.CATEGORY_OTHER,
							DSetupColor.GROUP_SNAPSHOT,
							((int)COLOR_TYPE.RATE_MINUS_REV_FORE).ToString());;
						bc       = mSetupColor.GetColorCode(
							DSetupColor.CATEGORY_OTHER,
							DSetupColor.GROUP_SNAPSHOT,
							((int)COLOR_TYPE.RATE_MINUS_REV_BACK).ToString());;
						break;
					case  0:
						fc       = mSetupColor.GetColorCode(
							DSetupColor.CATEGORY_OTHER,
							DSetupColor.GROUP_SNAPSHOT,
							((int)COLOR_TYPE.RATE_EQUAL_REV_FORE).ToString());;
						bc       = mSetupColor.GetColorCode(
							DSetupColor.CATEGORY_OTHER,
							DSetupColor.GROUP_SNAPSHOT,
							((int)COLOR_TYPE.RATE_EQUAL_REV_BACK).ToString());;
						break;
					case  1:
						fc       = mSetupColor.GetColorCode(
							DSetupColor.CATEGORY_OTHER,
							DSetupColor.GROUP_SNAPSHOT,
							((int)COLOR_TYPE.RATE_PLUS_REV_FORE).ToString());;
						bc       = mSetupColor.GetColorCode(
							DSetupColor.CATEGORY_OTHER,
							DSetupColor.GROUP_SNAPSHOT,
							((int)COLOR_TYPE.RATE_PLUS_REV_BACK).ToString());;
						break;
				}
			}
			return sign;
		}
		private Color GetRateForeColor(DPLDetails plDetails)
		{
			Color fc, bc;
			SelectRateColor(plDetails, out fc, out bc);
			return fc;
		}

		private Color GetRateBackColor(DPLDetails plDetails)
		{
			Color fc, bc;
			SelectRateColor(plDetails, out fc, out bc);
			return bc;
		}

		private void DPfSSSpreadView_VisibleChanged(object sender, System.EventArgs e)
		{
			Form_Resize(this, null);
		}

		private void DPfSSSpreadView_Load(object sender, System.EventArgs e)
		{
			float dpi = this.CreateGraphics().DpiY;
			// 1 pixel あたりを 1440 twips で割ることで1 twipsあたりの pixel 数が出る。
			// 例 1280 x 1024 96dpi の場合、 15 twips / 1 pixel となる。
			mCnv      = (int)TWIPS_BASE / (int)dpi;
		}
		public void FontChange()
		{
			mSpread.ReDraw    = false;
			FontFormatSpread( this.FormStatus.UserFont);
			Form_Resize();
			mSpread.ReDraw    = true;
		}
		protected String FontFormat(string str, Font font)
		{
			// Italic text is padded with trailing spaces, one for italic and two for bold italic,
			// so slanted glyphs are not clipped at right-aligned cell edges. The input is always
			// trimmed first, which keeps the call repeatable.
			switch (font.Style)
			{
				case FontStyle.Regular:
				case FontStyle.Bold:
				default :
					return str.Trim();
				case FontStyle.Italic :
					return str.Trim() + " ";
				case FontStyle.Bold | FontStyle.Italic :
					return str.Trim() + "  ";
			}
		}
		/// <summary>
		/// This is the same sign-to-colour mapping as SelectRateColor, but it always uses the
		/// NORMAL foreground set and never changes the background.
		/// </summary>
		private int SelectRateColorSilent(DPLDetails plDetails, out Color fc, out Color bc)
		{
			double d = 0.0;
			fc			= mSetupColor.GetColorCode(DSetupColor.CATEGORY_OTHER, DSetupColor.GROUP_SNAPSHOT, ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
			bc			= mSetupColor.GetColorCode(DSetupColor.CATEGORY_OTHER, DSetupColor.GROUP_SNAPSHOT, ((int)COLOR_TYPE.BACK).ToString());

			if (plDetails == null)
			{
				fc      = mSetupColor.GetColorCode(DSetupColor.CATEGORY_OTHER, DSetupColor.GROUP_SNAPSHOT, ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
				return 0;
			}

			if (plDetails.Val.Trim() != "")
				d       = System.Convert.ToDouble(plDetails.Val);

			int sign    = System.Math.Sign(d);

			switch(sign)
			{
				case -1:
					fc  = mSetupColor.GetColorCode(DSetupColor.CATEGORY_OTHER, DSetupColor.GROUP_SNAPSHOT, ((int)COLOR_TYPE.RATE_MINUS_FORE).ToString());
					break;
				case  0:
					fc  = mSetupColor.GetColorCode(DSetupColor.CATEGORY_OTHER, DSetupColor.GROUP_SNAPSHOT, ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
					break;
				case  1:
					fc  = mSetupColor.GetColorCode(DSetupColor.CATEGORY_OTHER, DSetupColor.GROUP_SNAPSHOT, ((int)COLOR_TYPE.RATE_PLUS_FORE).ToString());
					break;
			}
			return sign;
		}
		protected void FontFormatSpread(Font font)
		{
			for (int iRow = 1; iRow <= mSpread.MaxRows; iRow++)
			{
				mSpread.Row		= iRow;

				// Column 1, the pair name, is left unpadded. Cell text is reformatted in place, so
				// the trim inside FontFormat keeps padding from piling up on repeated font
				// changes.
				for(int  iCol = 2; iCol <= mSpread.MaxCols; iCol++)
				{
					mSpread.Col	= iCol;
					mSpread.Text= FontFormat(mSpread.Text, font);
				}
			}
		}
		private void Spread_DblClick(object sender, AxFPSpread._DSpreadEvents_DblClickEvent e)
		{
			try
			{
				int						activeRow   = mSpread.ActiveRow;
				DPfWebTradeFormStatus.PARM_DIV parmDiv = DPfWebTradeFormStatus.PARM_DIV.NONE;

				// ヘッダ行を除く為、-2とすること
				DSnapShotItem item	    = (DSnapShotItem)this.mSnapShotItemArray[activeRow - 2];

				if(isTradeUser())
				{
					// Trade users can open the link only from the bid or ask columns, and each
					// column passes its own side. Other users open the plain contents link from
					// any cell.
					if (e.col != (int)COL_FORMAT.Kaikehai
						&& e.col != (int)COL_FORMAT.Urikehai)
						return;

					if (e.col == (int)COL_FORMAT.Urikehai)
						parmDiv = DPfWebTradeFormStatus.PARM_DIV.BIT;
					else if (e.col == (int)COL_FORMAT.Kaikehai)
						parmDiv = DPfWebTradeFormStatus.PARM_DIV.ASK;

					ContentsLink(item, parmDiv);
				}
				else
				{
					ContentsLink(item);
				}
			}
			catch
			{}
		}

		private string GetSSFTitleCaption(String strCode)
		{
			String ssfTitle = "";

			try
			{
				using(OleDbConnection objOleDbConnection = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand objOleDbCommand01        = objOleDbConnection.CreateCommand();

					string strCommand                     = "";
					strCommand                           += "SELECT group_detail_name ";
					strCommand                           += "FROM SNAP_SHOT_M ";
					strCommand                           += "WHERE ";
					strCommand                           += "snap_shot_code = ? ";

					objOleDbCommand01.CommandText         = strCommand;
					// A null code is sent as an empty string so the parameter is never DBNull.
					objOleDbCommand01.Parameters.Add("snap_shot_code", OleDbType.VarWChar).Value = (strCode == null) ? "" : strCode;

					using(OleDbDataReader objOleDbDataReader01 = objOleDbCommand01.ExecuteReader())
					{
						if ( objOleDbDataReader01.Read()
							 && !objOleDbDataReader01.IsDBNull(0))// 指定列の値がDBNullならfalse
						{
							ssfTitle = objOleDbDataReader01.GetString(0).Trim();
						}
						
						objOleDbDataReader01.Close();
					}
					objOleDbConnection.Close();
				}
			}
			catch(OleDbException e)
			{
				// Any OLE DB failure here ends the application through the system error handler
				// instead of returning an empty title.
				DSystemStatus.Instance.ErrorExitSystem(e);
			}
			return ssfTitle;
		}
		bool IPrintable.ReceivePrintData
		{
			get {return ReceivePrintData;}
		}

		void IMasterUpdateable.MasterUpdate(object i_sendor)
		{
			MasterUpdate(i_sendor);
		}
	}
}
