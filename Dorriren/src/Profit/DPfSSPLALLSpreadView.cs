/*
 * Shows a list of instruments in a twelve-column grid (name, contract month, latest price, net
 * change, ask, bid, open, high, low, volume, date, time), with one data row per snapshot item
 * below a frozen header row. The constructor builds the context menu and the title, then runs
 * SpreadInit for the header and Initialize, which sizes the grid, fills each row through
 * SpreadClear and applies colours through ColorChange, which in turn calls SpreadUpdate for every
 * item. When a cell's text length changes, Form_Resize recomputes font size, column widths and
 * vertical placement; its width part needs the twips-per-pixel factor that the Load handler sets.
 * PrintPage prints the grid across pages and keeps the next row to print in mRow between calls.
 * The view also copies the grid to the clipboard as comma-separated text, re-pads cell text for
 * the user font, and opens linked screens on double-click.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// Snapshot grid view built on DPfSSPView; most grid properties here act on the cell or block
	/// selected by the Row/Col (and Row2/Col2) settings made just before them, so the order of
	/// those assignments matters throughout.
	/// </summary>
	public class DPfSSPLALLSpreadView : Dorriren.Profit.DPfSSPView, Dorriren.Core.IColorChangeable, Dorriren.Core.IPrintable, IMasterUpdateable, ICopyable, IFontable_v
	{
        /// <summary>
        /// Number of grid columns; it matches the twelve COL_FORMAT members (1 to 12) and is also
        /// the divisor that spreads spare width over the columns in Form_Resize.
        /// </summary>
        private const int SPR_COL_COUNT = 12;

		#region 定数
		private const string SSF_CODE = "F00";
		/// <summary>
		/// The header sits in grid row 1, so an item with RowIndex r is shown in grid row r + 2.
		/// </summary>
		private const int SPR_HEADER_ROW_INDEX = 1;
		/// <summary>
		/// Pixel offsets for the grid when it is taller than the client area and is pinned to the
		/// top-left instead of being centred.
		/// </summary>
		private const int SPR_TOP_MARGIN = 10;
		private const int SPR_LEFT_MARGIN = 10;
		private const int SPR_RIGHT_MARGIN = 10;
		/// <summary>
		/// Upper limit, in pixels, on the extra padding Form_Resize adds to each column beyond its
		/// widest text.
		/// </summary>
		private const int SPR_MAX_COL_MARGIN = 40;
		/// <summary>
		/// Automatic font sizes picked by window width in Form_Resize: below 657 px uses 7.5 pt,
		/// below 803 px uses 9 pt, anything wider uses 12 pt.
		/// </summary>
		private const float MIN_FONT_SIZE = 7.5f;
		private const float MID_FONT_SIZE = 9f;
		private const float HIGH_FONT_SIZE = 12f;
		/// <summary>
		/// Twips per inch; divided by the screen DPI in the Load handler to get twips per pixel
		/// (for example 1440 / 96 = 15).
		/// </summary>
		private const int TWIPS_BASE = 1440;
		#endregion

		#region 印刷定数宣言
		/// <summary>
		/// Vertical gap, in print units, after the title line and after the closing header rule,
		/// and the extra spacing added to each body row.
		/// </summary>
		private const int SUB_HEADER_MARGIN_Y	= 5;
		private const int ROW_HEADER_MARGIN_Y	= 5;
		/// <summary>
		/// Gap kept above and below each of the two horizontal rules around the printed header row.
		/// </summary>
		private const int ROW_HEADER_LINE_MARGIN_Y	= 3;
		/// <summary>
		/// Horizontal inset applied on both sides of the page margin before the column percentages
		/// are worked out.
		/// </summary>
		private const int LEFT_RIGHT_MARGIN	= 10;
		private const int ROW_MARGIN_Y		= 5;
		private const int PRINT_MAX_MARGIN = 650;

		/// <summary>
		/// Printed column widths as percentages of the usable line width; all stay 0 until
		/// PrintPage sets them for the page orientation (portrait totals 99, landscape totals 100).
		/// </summary>
		private int STOCK_NAME		= 0;
		private int CONTRACT_MONTH	= 0;
		private int PRICE			= 0;
		private int NET_CHANGE		= 0;
		private int URIKEHAI		= 0;
		private int KAIKEHAI		= 0;
		private int OPEN_PRICE		= 0;
		private int HIGH_PRICE		= 0;
		private int LOWPRICE		= 0;
		private int VOLUME			= 0;
		private int DATE			= 0;
		private int TIME			= 0;
		#endregion

        /// <summary>
        /// Next grid row PrintPage will print; it survives between page callbacks so a long list
        /// continues on the next page, and is reset to 2, the first data row, once the last row is
        /// printed.
        /// </summary>
        private int mRow = 0;

		/// <summary>
		/// ActiveX grid holding all displayed text; Row or Col set to -1 addresses every row or
		/// column, and BlockMode makes a property write cover the Row..Row2 by Col..Col2 range.
		/// </summary>
		private AxFPSpread.AxvaSpread mSpread;
		/// <summary>
		/// Colour settings read by every colour lookup here; ColorChange replaces it with a clone
		/// of the settings it receives.
		/// </summary>
		private DSetupColor mSetupColor = new DSetupColor();
		/// <summary>
		/// Twips per pixel, 0 until the Load handler runs; Form_Resize skips all width and height
		/// layout while it is 0, which also guards the divisions by it.
		/// </summary>
		private int mCnv = 0;
		/// <summary>
		/// Last font size Form_Resize picked automatically; Initialize resets it to 0.
		/// </summary>
		private float mSaveFontSize = 0;

        #region SPREADカラム
		/// <summary>
		/// Grid column numbers, starting at 1; Initialize addresses the same columns by literal
		/// numbers (3 is Price, 4 NetChange, 5 Urikehai, 6 Kaikehai, and so on up to 12 for Time).
		/// </summary>
		private enum COL_FORMAT
		{
			StockName = 1,
			ContractMonth,
			Price,
			NetChange,
			Urikehai,
			Kaikehai,
			OpenPrice,
			HgihPrice,
			LowPrice,
			Volume,
			Date,
			Time
		}
        #endregion

        #region SPREAD行カラー指定情報
        /// <summary>
        /// Keys for colour lookups: each value is turned into a string and passed to
        /// GetColorCode("other", "snapshot", key), so FORE is "1", BACK "2", RATE_PLUS_FORE "6" and
        /// STOP_L_FORE "13"; reordering members changes which colour is read.
        /// </summary>
        private enum COLOR_TYPE
        {
            FORE = 1,
            BACK,
            RATE_EQUAL_FORE,
            RATE_EQUAL_REV_FORE,
            RATE_EQUAL_REV_BACK,
            RATE_PLUS_FORE,
            RATE_PLUS_REV_FORE,
            RATE_PLUS_REV_BACK,
            RATE_MINUS_FORE,
            RATE_MINUS_REV_FORE,
            RATE_MINUS_REV_BACK,
            STOP_H_FORE,
            STOP_L_FORE,
        }
        #endregion
        /// <summary>
        /// Builds no grid, so mSpread stays null; Form_Resize returns early on a null grid, but the
        /// other methods here expect the grid from the other constructor.
        /// </summary>
        public DPfSSPLALLSpreadView()
		{
		}

		/// <summary>
		/// InitializeComponent must run first because SpreadInit and Initialize write to the grid
		/// it creates; the title prefix depends on whether the service type is forex, and mRow
		/// starts at the first data row.
		/// </summary>
		public DPfSSPLALLSpreadView(DFormStatus fstatus) : base(fstatus)
		{
			InitializeComponent();

            CreateRightClickMenu();

            if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
                this.Text = "プライス - " + GetTitleCaption();
            else
                this.Text = "スナップショット - " + GetTitleCaption();
            mRow = 2;
            // SpreadInit leaves a single header row; Initialize then grows the grid to one row per
            // item, so this order is required.
            SpreadInit();
			Initialize();
		}

		#region InitializeComponent
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfSSSpreadView));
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
            this.mSpread.DblClick += new AxFPSpread._DSpreadEvents_DblClickEventHandler(Spread_DblClick);
			// 
			// DPfSSSpreadView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mSpread});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DPfSSSpreadView";
			this.Resize += new System.EventHandler(this.Form_Resize);
			this.Load += new System.EventHandler(DPfSSSpreadView_Load);
			this.VisibleChanged += new System.EventHandler(DPfSSSpreadView_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region SpreadInit
		/// <summary>
		/// Sets the grid up as a read-only, borderless sheet without built-in headers or grid
		/// lines, with one row that becomes the frozen header; ReDraw is switched off while the
		/// properties are set and back on at the end so the grid repaints once.
		/// </summary>
		private void SpreadInit()
		{
			mSpread.ReDraw		= false;
			mSpread.OperationMode	= FPSpread.OperationModeConstants.OperationModeRead;
			mSpread.NoBorder		= true;
			mSpread.CursorStyle	= FPSpread.CursorStyleConstants.CursorStyleArrow;
			mSpread.CursorType		= FPSpread.CursorTypeConstants.CursorTypeDefault;
			mSpread.ScrollBars	= FPSpread.ScrollBarsConstants.ScrollBarsBoth;
			mSpread.ScrollBarExtMode	= true;

			mSpread.ScrollBarTrack	= FPSpread.ScrollBarTrackConstants.ScrollBarTrackBoth;
			mSpread.DisplayColHeaders	= false;
			mSpread.DisplayRowHeaders	= false;
			mSpread.GridShowHoriz	= false;
			mSpread.GridShowVert	= false;
			mSpread.BorderStyle	= FPSpread.BorderStyleConstants.BorderStyleNone;
			mSpread.SelectBlockOptions = 0;
			mSpread.AutoClipboard	= false;

			// Same 20-pixel reduction from the form width that Form_Resize uses.
			mSpread.Width = this.Width - 20;
			mSpread.MaxCols = SPR_COL_COUNT;
			mSpread.MaxRows = 1;

			// Col -1 with Row 1 targets the whole header row, so the border and cell type below
			// apply to all twelve header cells.
			mSpread.Col = -1;
			mSpread.Row = SPR_HEADER_ROW_INDEX;
			// Freezing one row keeps the header visible while the data rows scroll.
			mSpread.RowsFrozen = 1;
			mSpread.CellBorderType = 8; 
			mSpread.CellBorderColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());
			mSpread.CellBorderStyle = FPSpread.CellBorderStyleConstants.CellBorderStyleSolid;
			// Assigning Action performs the border operation using the border type, colour and
			// style set just above; changing those properties alone does not redraw the border.
			mSpread.Action = FPSpread.ActionConstants.ActionSetCellBorder;
			mSpread.CellType	= FPSpread.CellTypeConstants.CellTypeEdit;

			mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());

			mSpread.Row = SPR_HEADER_ROW_INDEX;

			mSpread.Col	= (int)COL_FORMAT.StockName;
            // Header labels go through FontFormat so they get the same trailing padding as data
            // cells for italic styles.
            mSpread.Text = FontFormat("銘柄名", ((IFontable_fs)FormStatus).UserFont);
			// Only the name header is centred and the contract-month header is left-aligned; all
			// other headers are right-aligned to sit over numeric values.
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignCenter;

			mSpread.Col	= (int)COL_FORMAT.ContractMonth;
            mSpread.Text = FontFormat("限月", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignLeft;

			mSpread.Col	= (int)COL_FORMAT.Price;
            mSpread.Text = FontFormat("最新値", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col	= (int)COL_FORMAT.NetChange;
            mSpread.Text = FontFormat("前日比", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col	= (int)COL_FORMAT.Urikehai;
            mSpread.Text = FontFormat("売気配", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col	= (int)COL_FORMAT.Kaikehai;
            mSpread.Text = FontFormat("買気配", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col	= (int)COL_FORMAT.OpenPrice;
            mSpread.Text = FontFormat("始値", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col	= (int)COL_FORMAT.HgihPrice;
            mSpread.Text = FontFormat("高値", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col	= (int)COL_FORMAT.LowPrice;
            mSpread.Text = FontFormat("安値", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col	= (int)COL_FORMAT.Volume;
            mSpread.Text = FontFormat("出来高", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col	= (int)COL_FORMAT.Date;
            mSpread.Text = FontFormat("日付", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col	= (int)COL_FORMAT.Time;
            mSpread.Text = FontFormat("時間", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.ReDraw		= true;
		}
		#endregion

		#region Initialize
		/// <summary>
		/// Rebuilds the item list, resizes the grid to one row per item plus the header, writes
		/// placeholder rows, sets body alignment per column, and finally applies colours, which
		/// also fills every row through SpreadUpdate; an empty item list leaves just the header
		/// row.
		/// </summary>
		protected override void Initialize()
		{
            mSaveFontSize = 0;
			mSnapShotItemArray = CreateSnapShotItemArray();

			mSpread.ReDraw		= false;
			// For example 5 items give 6 grid rows: header in row 1, items in rows 2 to 6.
			mSpread.MaxRows		= mSnapShotItemArray.Count + 1;

			foreach (DSnapShotItem snapShotItem in mSnapShotItemArray)
			{
				// Each item is cleared before its row is written, so SpreadClear shows only name,
				// contract month and dashes.
				snapShotItem.Clear();
				SpreadClear(snapShotItem);
			}

			// ---- 見出し行セット
			mSpread.Row		= SPR_HEADER_ROW_INDEX + 1;
			// Each block below spans every data row of one column; column 1 is left-aligned,
			// columns 3 to 12 right-aligned, and column 2 is not included in this sequence.
			mSpread.Row2	= mSpread.MaxRows;
			mSpread.Col		= 1;
			mSpread.Col2	= 1;
			// BlockMode must be on while TypeHAlign is written so it covers the whole block, and
			// off again afterwards so later single-cell writes do not land on the block.
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignLeft;
			mSpread.BlockMode	= false;

			mSpread.Row		= SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2	= mSpread.MaxRows;
			mSpread.Col		= 3;
			mSpread.Col2	= 3;
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode	= false;
			mSpread.Row		= SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2	= mSpread.MaxRows;
			mSpread.Col		= 4;
			mSpread.Col2	= 4;
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode	= false;
			mSpread.Row		= SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2	= mSpread.MaxRows;
			mSpread.Col		= 11;
			mSpread.Col2	= 11;
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode	= false;
			mSpread.Row		= SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2	= mSpread.MaxRows;
			mSpread.Col		= SPR_COL_COUNT;
			mSpread.Col2	= SPR_COL_COUNT;
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode	= false;
			mSpread.Row		= SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2	= mSpread.MaxRows;
			mSpread.Col		= 8;
			mSpread.Col2	= 8;
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode	= false;
			mSpread.Row		= SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2	= mSpread.MaxRows;
			mSpread.Col		= 9;
			mSpread.Col2	= 9;
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode	= false;
			mSpread.Row		= SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2	= mSpread.MaxRows;
			mSpread.Col		= 7;
			mSpread.Col2	= 7;
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode	= false;
			mSpread.Row		= SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2	= mSpread.MaxRows;
			mSpread.Col		= 5;
			mSpread.Col2	= 5;
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode	= false;
			mSpread.Row		= SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2	= mSpread.MaxRows;
			mSpread.Col		= 6;
			mSpread.Col2	= 6;
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode	= false;
			mSpread.Row		= SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2	= mSpread.MaxRows;
			mSpread.Col		= 10;
			mSpread.Col2	= 10;
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode	= false;

			mSpread.ReDraw		= true;

			// Uses a fresh colour setup for the snapshot section; ColorChange needs
			// mSnapShotItemArray, which was set at the top of this method.
			ColorChange(new DSetupColor("other","snapshot"));
		}
		#endregion

		#region フォームサイズ変更時の処理
		/// <summary>
		/// Resize handler; the same layout is also reached from SpreadUpdate, SpreadClear,
		/// VisibleChanged and FontChange.
		/// </summary>
		private void Form_Resize(object sender, System.EventArgs e)
		{
			Form_Resize ();
		}

		/// <summary>
		/// Picks the font, then, once the twips factor is known, sizes each column to its widest
		/// text plus an even share of spare width, and places the grid vertically centred or pinned
		/// to the top when it is taller than the window.
		/// </summary>
		private void Form_Resize()
		{
			// The grid may not have a window handle yet when Load, VisibleChanged or an early
			// update calls this method.
			if (mSpread == null || !mSpread.Created)
				return;

			mSpread.ReDraw = false;
            // Grid width follows the form width minus 20 pixels; a very narrow form gives 0 or
            // less, which skips the width layout below.
            int sprWidth = this.Width - 20;

            float spdFontSize = MIN_FONT_SIZE;
            #region フォント設定
            // In user-font mode every cell gets the user font's name, size and style flags;
            // otherwise the size is chosen from the window width.
            if (DPfMainView.FontMode)
            {
                mSpread.BlockMode = true;
                mSpread.Row = 1;
                mSpread.Row2 = mSpread.MaxRows;
                mSpread.Col = 1;
                mSpread.Col2 = mSpread.MaxCols;
                mSpread.FontSize = ((IFontable_fs)FormStatus).UserFont.Size;
                mSpread.FontBold = ((IFontable_fs)FormStatus).UserFont.Bold;
                mSpread.FontItalic = ((IFontable_fs)FormStatus).UserFont.Italic;
                mSpread.FontName = ((IFontable_fs)FormStatus).UserFont.Name;
                mSpread.FontStrikethru = ((IFontable_fs)FormStatus).UserFont.Strikeout;
                mSpread.FontUnderline = ((IFontable_fs)FormStatus).UserFont.Underline;
                mSpread.BlockMode = false;
            }
            else
            {
            #endregion
                // For example a 700-pixel-wide window gets 9 pt and a 900-pixel one 12 pt.
                if (this.Width < 657)
                {
                    spdFontSize = MIN_FONT_SIZE;
                }
                else if (this.Width < 803)
                {
                    spdFontSize = MID_FONT_SIZE;
                }
                else
                {
                    spdFontSize = HIGH_FONT_SIZE;
                }
                // BlockMode with Row and Col at -1 applies the base font name and chosen size to
                // the whole sheet.
                mSpread.BlockMode = true;
                mSpread.Row = -1;
                mSpread.Col = -1;
                mSpread.FontName = ((IFontable_fs)FormStatus).BaseFont.Name;
                mSpread.FontSize = spdFontSize;
                mSpread.BlockMode = false;
                ((IFontable_fs)FormStatus).UserFont = new Font(((IFontable_fs)FormStatus).BaseFont.Name,spdFontSize,((IFontable_fs)FormStatus).BaseFont.Style,GraphicsUnit.Point,128);
                mSaveFontSize = spdFontSize;
            #region フォント設定
            }
            #endregion
            // mCnv is 0 before Load, so until then only the font part of this method runs.
            if (mCnv > 0 && sprWidth > 0)
            {
                int sprColumnWidth = 0;
                double sprColumnWidthPoint = 0;
                int columnWidth = 0;
                for (int i = 1; i <= mSpread.MaxCols; i++)
                {
                    // Widest text in the column in grid width units, converted to twips and then
                    // to pixels; for example 1500 twips at 15 twips per pixel adds 100 pixels.
                    sprColumnWidthPoint = mSpread.get_MaxTextColWidth(i);
                    mSpread.ColWidthToTwips((float)sprColumnWidthPoint, ref columnWidth);
                    sprColumnWidth += columnWidth / mCnv;
                }

                // Spare pixels per column, using integer division: a 780-pixel grid with 500
                // pixels of text gives (780 - 20 - 500) / 12 = 21; 1000 spare pixels would give
                // 81, cut to 40.
                int margin = (sprWidth - 20 - sprColumnWidth) / SPR_COL_COUNT;
                if (margin > SPR_MAX_COL_MARGIN)
                {
                    margin = SPR_MAX_COL_MARGIN;
                }

                // With no spare room (0 or negative) each column is shrunk to exactly its widest
                // text.
                if (margin > 0)
                {

                    float point = 0;
                    // Converts the pixel padding back to twips and then to grid width units, e.g.
                    // 21 pixels * 15 = 315 twips, so it can be added to the text width.
                    columnWidth = margin * mCnv;
                    mSpread.TwipsToColWidth(columnWidth,ref point);

                    for (int i = 1; i <= SPR_COL_COUNT; i++)
                    {
                        sprColumnWidthPoint = mSpread.get_MaxTextColWidth(i);
                        // If the conversion gives 0 units, column widths are left as they are.
                        if (point > 0)
                        {
                            mSpread.set_ColWidth(i, sprColumnWidthPoint + point);
                        }
                    }
                }
                else
                {
                    for (int i = 1; i <= SPR_COL_COUNT; i++)
                    {
                        sprColumnWidthPoint = mSpread.get_MaxTextColWidth(i);
                        mSpread.set_ColWidth(i, sprColumnWidthPoint);
                    }
                }

                // Reuses columnWidth to receive the header row height in twips; the total height
                // below assumes every row is as tall as the header.
                mSpread.RowHeightToTwips(SPR_HEADER_ROW_INDEX, (float)mSpread.get_RowHeight(SPR_HEADER_ROW_INDEX), ref columnWidth);

                // Total grid height in pixels, e.g. 300 twips * 11 rows / 15 = 220 pixels.
                int sprHeight = columnWidth * mSpread.MaxRows / mCnv;
                // A grid at least as tall as the client area is pinned at the top-left margins and
                // stretched to the bottom, so it scrolls instead.
                if (sprHeight >= this.ClientSize.Height)
                {
                    ((Control)mSpread).Location = new Point(SPR_LEFT_MARGIN, SPR_TOP_MARGIN);
                    ((Control)mSpread).Height = ClientSize.Height - SPR_TOP_MARGIN;
                }
                else
                {
                    // Top offset that centres the rows, e.g. (400 - 220) / 2 = 90; the grid then
                    // reaches down to the bottom edge, so its height becomes 310.
                    sprHeight = (ClientSize.Height - sprHeight) / 2;
                    // When the offset works out to 0, location and height keep their previous
                    // values.
                    if (sprHeight > 0)
                    {
                        ((Control)mSpread).Location = new Point(SPR_LEFT_MARGIN, sprHeight);
                        ((Control)mSpread).Height = ClientSize.Height - sprHeight;
                    }
                }
                ((Control)mSpread).Width = sprWidth;
            }
            mSpread.ReDraw = true;
		}
		#endregion

		#region 銘柄指定／銘柄削除／一覧データ取得完了
		#region 銘柄指定
		/// <summary>
		/// Writes one item's values into its row and colours the row from the net-change sign, the
		/// instrument status and stop-high/stop-low signs; it tracks whether any cell's text length
		/// changed and only then re-runs the layout, because column widths follow text width.
		/// </summary>
		protected override void SpreadUpdate(DSnapShotItem snapShotItem)
		{
			mSpread.ReDraw = false;
			// Row2 is set equal to Row so every block written below stays on this item's row.
			mSpread.Row = snapShotItem.RowIndex + SPR_HEADER_ROW_INDEX + 1;
            mSpread.Row2 = mSpread.Row;
            // Only a change in text length counts; a value going from 101 to 102 keeps its length
            // and does not trigger relayout.
            bool isUpdate = false; // Spread上の値が更新されているか
            string word = "";

            // 日付セルのセットアップ
            mSpread.Col = (int)COL_FORMAT.Date;
            word = snapShotItem.GetDate();
            // Compares the new value's length with what the cell currently shows, e.g. "9.5" to
            // "10.5" goes from 3 to 4 characters and sets isUpdate.
            if (word.Length != mSpread.Text.Length)
            {
                isUpdate = true;
            }
            mSpread.Text = FontFormat(word, ((IFontable_fs)FormStatus).UserFont);

            mSpread.Col	= (int)COL_FORMAT.Time;
            word = snapShotItem.GetTime();
            if (word.Length != mSpread.Text.Length)
            {
                isUpdate = true;
            }
            mSpread.Text = FontFormat(word, ((IFontable_fs)FormStatus).UserFont);

            // 行セルのセットアップ
			mSpread.BlockMode		= true;
			// Col -1 with BlockMode resets the whole row to the base fore and back colours before
			// the rate colours are laid over it.
			mSpread.Col	= -1;
			mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());
			mSpread.BackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());

            // 該当列のセルの文字／背景色のセットアップ
			mSpread.Col	= (int)COL_FORMAT.Price;
			// Block covers columns 3 to 6: price, net change, ask and bid.
			mSpread.Col2= (int)COL_FORMAT.Kaikehai;
            System.Drawing.Color foreTemp, backTemp;
            // The status-independent colour is applied as foreground to all four columns, so ask
            // and bid always follow the plain sign colour.
            int signSilent = SelectRateColorSilent(snapShotItem.NetChange, out foreTemp, out backTemp);
            mSpread.ForeColor = foreTemp;
            // Overwrites foreTemp and backTemp with status-aware colours, which are then applied
            // only to price and net change, possibly with a reversed background.
            int sign = SelectRateColor(snapShotItem.NetChange, out foreTemp, out backTemp);

            /* Spread上のセル操作設定 */
            mSpread.BlockMode = true;
            mSpread.Row2 = mSpread.Row;
            #region 最新値・前日比セルのセットアップ
            mSpread.Col = (int)COL_FORMAT.Price;
            mSpread.Col2 = (int)COL_FORMAT.NetChange;
            // 文字色の設定
            mSpread.ForeColor = foreTemp;
            // 背景色の設定
            mSpread.BackColor = backTemp;
            #endregion
            // Block mode goes off here so each following Text write affects only one cell.
            mSpread.BlockMode = false;

            #region 前日比セルのセットアップ
            mSpread.Col = (int)COL_FORMAT.NetChange;
			word = snapShotItem.GetNetChange();
            if (word.Length != mSpread.Text.Length)
            {
                isUpdate = true;
            }
			mSpread.Text = FontFormat(word, ((IFontable_fs)FormStatus).UserFont);
            #endregion

            #region 最新値セルのセットアップ
            mSpread.Col = (int)COL_FORMAT.Price;
			word = snapShotItem.GetPrice();
            if (word.Length != mSpread.Text.Length)
            {
                isUpdate = true;
            }
			mSpread.Text = FontFormat(word, ((IFontable_fs)FormStatus).UserFont);
            #endregion

            #region 高値セルのセットアップ
            mSpread.Col = (int)COL_FORMAT.HgihPrice;
			word = snapShotItem.GetHighPrice();
            if (word.Length != mSpread.Text.Length)
            {
                isUpdate = true;
            }
			mSpread.Text = FontFormat(word, ((IFontable_fs)FormStatus).UserFont);
            #endregion

            #region 安値セルのセットアップ
            mSpread.Col	= (int)COL_FORMAT.LowPrice;
			word = snapShotItem.GetLowPrice();
            if (word.Length != mSpread.Text.Length)
            {
                isUpdate = true;
            }
			mSpread.Text = FontFormat(word, ((IFontable_fs)FormStatus).UserFont);
            #endregion

            #region 始値の始値セルのセットアップ
            mSpread.Col = (int)COL_FORMAT.OpenPrice;
			word = snapShotItem.GetOpenPrice();
            if (word.Length != mSpread.Text.Length)
            {
                isUpdate = true;
            }
			mSpread.Text = FontFormat(word, ((IFontable_fs)FormStatus).UserFont);
            #endregion

            #region 売気配セルのセットアップ
            mSpread.Col	= (int)COL_FORMAT.Urikehai;
			word = snapShotItem.GetUrikehai();
            if (word.Length != mSpread.Text.Length)
            {
                isUpdate = true;
            }
			mSpread.Text = FontFormat(word, ((IFontable_fs)FormStatus).UserFont);
            #endregion

            #region 買気配セルのセットアップ
            mSpread.Col	= (int)COL_FORMAT.Kaikehai;
			word = snapShotItem.GetKaikehai();
            if (word.Length != mSpread.Text.Length)
            {
                isUpdate = true;
            }
            mSpread.Text = FontFormat(word, ((IFontable_fs)FormStatus).UserFont);
            // When the price carries the END_PRICE sign, the ask and bid cells just written are
            // replaced by CLOSE_KEHAI, with the same length check.
            if (snapShotItem.Price != null && snapShotItem.Price.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE)
            {
                //売気配セルのセットアップ
                mSpread.Col = (int)COL_FORMAT.Urikehai;
                word = CLOSE_KEHAI;
                if (word.Length != mSpread.Text.Length)
                {
                    isUpdate = true;
                }
                mSpread.Text = FontFormat(word, ((IFontable_fs)FormStatus).UserFont);

                // 買気配セルのセットアップ
                mSpread.Col = (int)COL_FORMAT.Kaikehai;
                word = CLOSE_KEHAI;
                if (word.Length != mSpread.Text.Length)
                {
                    isUpdate = true;
                }
                mSpread.Text = FontFormat(word, ((IFontable_fs)FormStatus).UserFont);
            }
            #endregion

            #region 出来高セルのセットアップ
            mSpread.Col	= (int)COL_FORMAT.Volume;
			word = snapShotItem.GetVolume();
            if (word.Length != mSpread.Text.Length)
            {
                isUpdate = true;
            }
			mSpread.Text = FontFormat(word, ((IFontable_fs)FormStatus).UserFont);
            #endregion

            // ストップ高、ストップ安は赤太字色と指定する
			if (snapShotItem.Price != null && snapShotItem.NetChange != null &&
				snapShotItem.NetChange.Status == DPLModel.DPLDetails.DPL_STATUS.INST_NORMAL)
			{
				// Stop-high and stop-low colouring needs both price and net change present and a
				// normal net-change status; it overrides the foreground set earlier on columns 3
				// to 6.
				mSpread.BlockMode	= true;
				mSpread.Col = (int)COL_FORMAT.Price;										
				mSpread.Col2 = (int)COL_FORMAT.Kaikehai;
				// Any other special sign leaves the colours set above unchanged.
				switch (snapShotItem.Price.SpecialSign)
				{
					case DPLModel.DPLDetails.SPECIAL_SIGN.STOP_H:
						mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.STOP_H_FORE).ToString());
						break;
					case DPLModel.DPLDetails.SPECIAL_SIGN.STOP_L:
						mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.STOP_L_FORE).ToString());
						break;
				}
				mSpread.BlockMode	= false;
			}

            // Marks the item as shown, whether or not any text length changed.
            snapShotItem.Update = false;
            if (isUpdate)
            {
                Form_Resize(this, null);
            }
            mSpread.ReDraw = true;
		}
		#endregion

		#region 銘柄削除
		/// <summary>
		/// Resets an item's row to its placeholder state: base colours, name, formatted contract
		/// month and "-" in the value cells; unlike SpreadUpdate it always re-runs the layout at
		/// the end.
		/// </summary>
		protected override void SpreadClear(DSnapShotItem snapShotItem)
		{
			mSpread.ReDraw = false;
			mSpread.Row = snapShotItem.RowIndex + SPR_HEADER_ROW_INDEX + 1;
			// Col -1 with a single Row addresses the whole row for the colour reset.
			mSpread.Col = -1;
			mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());
			mSpread.BackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());

			mSpread.Col	= (int)COL_FORMAT.StockName;
            mSpread.Text = FontFormat(snapShotItem.StockName, ((IFontable_fs)FormStatus).UserFont);

            mSpread.Col = (int)COL_FORMAT.ContractMonth;
            // ContractMonthEdit returns "-" when the instrument has no contract month or the value
            // cannot be parsed.
            mSpread.Text = FontFormat(ContractMonthEdit(snapShotItem), ((IFontable_fs)FormStatus).UserFont);

			mSpread.Col = (int)COL_FORMAT.NetChange;
            mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			mSpread.Col	= (int)COL_FORMAT.Price;
            mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			mSpread.Col	= (int)COL_FORMAT.Urikehai;
            mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			mSpread.Col = (int)COL_FORMAT.Kaikehai;
            mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			mSpread.Col	= (int)COL_FORMAT.OpenPrice;
            mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			mSpread.Col	= (int)COL_FORMAT.HgihPrice;
            mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			mSpread.Col	= (int)COL_FORMAT.LowPrice;
            mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			mSpread.Col	= (int)COL_FORMAT.Volume;

			mSpread.Col	= (int)COL_FORMAT.Date;
            mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			mSpread.Col = (int)COL_FORMAT.Time;
            mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			snapShotItem.Update = false;
			mSpread.ReDraw = true;
            Form_Resize(this, null);
		}
		#endregion
		#endregion

        #region CreateRightClickMenu
        /// <summary>
        /// Builds the context menu: Copy, a separator, the screen-switch items for the snapshot
        /// category, another separator and portfolio settings.
        /// </summary>
        private void CreateRightClickMenu()
        {
            // コピーメニュー
            this.ContextMenu = new System.Windows.Forms.ContextMenu();
            MenuItem menuCopy = new MenuItem("コピー", new EventHandler(this.MenuCopy_Click));
            this.ContextMenu.MenuItems.Add(menuCopy);
            MenuItem menuCopySep = new MenuItem("-");
            this.ContextMenu.MenuItems.Add(menuCopySep);

            // 画面切換サブメニュー
            DMenuItemEx tmpSubMenu = new DMenuItemEx();
            DMenuMaker tmpMakeMenu = new DMenuMaker();
            // If the switch submenu cannot be built, the method returns with only Copy and the
            // first separator in the menu.
            if (tmpMakeMenu.SubMenuCreate("1",((int)DConstFormStatus.CATEGORY.SNAPSHOT).ToString(),"0",tmpSubMenu,new EventHandler(this.SnapMenu_Click)) == false)
                return;
            DMenuItemEx[] tmpMenuEx = new DMenuItemEx[tmpSubMenu.MenuItems.Count];
            tmpSubMenu.MenuItems.CopyTo(tmpMenuEx,0);
            this.ContextMenu.MenuItems.AddRange(tmpMenuEx);

            MenuItem portMenuSep = new MenuItem("-");
            this.ContextMenu.MenuItems.Add(portMenuSep);

            MenuItem portfolioCfg = new MenuItem("ポートフォリオ設定",new EventHandler(this.MenuPortfolioCfg_Click));
            this.ContextMenu.MenuItems.Add(portfolioCfg);
        }
        #endregion

        #region ContractMonthEdit
        /// <summary>
        /// DSnapShotItemクラスの該当株コードを元データとし、
        /// 限月データのフォーマットを部分的に整形して返す
        /// </summary>
        /// <param name="snapShotItem">該当株コード</param>
        /// <returns>フォーマット済み限月データ</returns>
        protected virtual string ContractMonthEdit(DSnapShotItem snapShotItem)
        {
            // Starts from "-" and only replaces it when the trade type says a contract month
            // exists and the value is not empty; the value is parsed as a date and reformatted as
            // two-digit year and month, and a FormatException from that leaves "-"; it is virtual
            // so derived views can format it differently.
            string strContractMonth = "-";
            if (snapShotItem.TradeType != null && snapShotItem.TradeType.ContractMonthExist &&  snapShotItem.ContractMonth != null && snapShotItem.ContractMonth != "")
            {
                try
                {
                    strContractMonth = DFormatDateTime.ToString(DFormatDateTime.ToDate(snapShotItem.ContractMonth),"yy/MM");
                }
                catch(FormatException) {}
            }
            return strContractMonth;
        }
        #endregion

		#region ColorChange
		/// <summary>
		/// Keeps its own clone of the given settings, paints the form and the grid background, gray
		/// area and selection with the back colour, sets the header's text and border colour, then
		/// re-runs SpreadUpdate for every item to recolour the rows.
		/// </summary>
		public void ColorChange(DSetupColor setupcolor)
		{
			mSetupColor = (DSetupColor) setupcolor.Clone();
			this.BackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());
			mSpread.ReDraw = false;
			mSpread.Row = -1;
			mSpread.Col = -1;
			mSpread.BackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());
			mSpread.GrayAreaBackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());
			mSpread.SelBackColor      = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());
			mSpread.Row = SPR_HEADER_ROW_INDEX;
			mSpread.Col = -1;
			mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());
			mSpread.Col = -1;
			mSpread.Row = SPR_HEADER_ROW_INDEX;
			mSpread.CellBorderColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());
			// The border colour only takes effect when the border Action is performed again.
			mSpread.Action = FPSpread.ActionConstants.ActionSetCellBorder;

			// mSnapShotItemArray must already be filled; each SpreadUpdate here may also trigger
			// Form_Resize.
			foreach (DSnapShotItem snapShotItem in mSnapShotItemArray)
				SpreadUpdate(snapShotItem);

			mSpread.ReDraw = true;
		}
		#endregion

        #region 印刷処理
        #region PrintPage
        /// <summary>
        /// Prints one page per call: the window title, a rule, the header row, another rule, then
        /// body rows from mRow until the page is full; on every page the title and header are
        /// printed again, and HasMorePages stays true while rows remain.
        /// </summary>
        public void PrintPage(object sender,PrintPageEventArgs e)
        {
            DPrintDocumentEx printDoc = (DPrintDocumentEx)sender;
            // Room needed for the title line; if the current position leaves less, the page is
            // skipped empty and another is requested.
            float lineH = printDoc.PrintSettings.SubHeaderFont.GetHeight() + SUB_HEADER_MARGIN_Y;

            if (printDoc.PosY >= printDoc.DrawBottom - lineH)
            {
                e.HasMorePages = true;
            }
            else
            {
                printDoc.DrawString(e,Text,printDoc.PrintSettings.SubHeaderFont,
                    Brushes.Black,e.MarginBounds.Left,printDoc.PosY,new StringFormat());
                printDoc.PosY += printDoc.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + SUB_HEADER_MARGIN_Y;


                mSpread.Col = -1;
                mSpread.Row = 1;

                Pen linePen = new Pen(Brushes.Black,1);
                // Room for the header text plus two rules with their gaps, e.g. font height + 5 +
                // (1 + 3) * 2 with a 1-pixel pen.
                lineH = printDoc.PrintSettings.RowHeaderFont.GetHeight() + SUB_HEADER_MARGIN_Y + (linePen.Width + ROW_HEADER_LINE_MARGIN_Y) * 2;

                if (printDoc.PosY >= printDoc.DrawBottom - lineH)
                {
                    e.HasMorePages = true;
                }
                else
                {
                    printDoc.DrawLine(e,linePen,e.MarginBounds.Left,printDoc.PosY,e.MarginBounds.Right,printDoc.PosY);
                    printDoc.PosY += linePen.Width + ROW_HEADER_LINE_MARGIN_Y;
                    mSpread.Row = 1;
                    StringFormat strFormatLeft = new StringFormat();
                    strFormatLeft.Alignment = StringAlignment.Near;
                    StringFormat strFormatRight = new StringFormat();
                    strFormatRight.Alignment = StringAlignment.Far;

                    #region 帳票出力調整
                    // Column percentages depend on orientation; landscape gives the name column
                    // 21% instead of 14% and narrows net change, date and time to 6%.
                    if (((DPfMainView)MdiParent).PageSettings.Landscape == false)
                    {
                        //ポートレート設定での各項目印刷位置比率(100 に対する割合)
                        STOCK_NAME		= 14;       // 銘柄名 
                        CONTRACT_MONTH	= 5;        // 限月 
                        NET_CHANGE		= 8;        // 前日比 
                        PRICE			= 8;        // 最新値 
                        URIKEHAI		= 8;        // 売気配 
                        KAIKEHAI		= 8;        // 買気配 
                        OPEN_PRICE		= 8;        // 始値 
                        HIGH_PRICE		= 8;        // 高値
                        LOWPRICE		= 8;        // 安値
                        VOLUME			= 8;        // 出来高
                        DATE			= 8;        // 日付
                        TIME			= 8;        // 時間
                    }
                    else if (((DPfMainView)MdiParent).PageSettings.Landscape == true)
                    {
                        STOCK_NAME		= 21;       // 銘柄名 
                        CONTRACT_MONTH	= 5;        // 限月
                        PRICE			= 8;        // 最新値
                        NET_CHANGE		= 6;        // 前日比
                        URIKEHAI		= 8;        // 売気配
                        KAIKEHAI		= 8;        // 買気配
                        OPEN_PRICE		= 8;        // 始値
                        HIGH_PRICE		= 8;        // 高値
                        LOWPRICE		= 8;        // 安値
                        VOLUME			= 8;        // 出来高
                        DATE			= 6;        // 日付
                        TIME			= 6;        // 時間
                    }
                    #endregion
                    // cellunit is 1% of the line width inside the insets, e.g. (650 - 20) / 100 =
                    // 6.3, so a 14% name column is 88.2 units wide.
                    float xLeftPos = e.MarginBounds.Left + LEFT_RIGHT_MARGIN;
                    float cellunit = ( e.MarginBounds.Width - (LEFT_RIGHT_MARGIN * 2)) / 100f;

                    // Left-aligned name and contract month are drawn at the column's left edge and
                    // then x advances past them.
                    mSpread.Col = 1;
                    printDoc.DrawString(e, mSpread.Text,printDoc.PrintSettings.RowHeaderFont,Brushes.Black,xLeftPos,printDoc.PosY,strFormatLeft);
                    xLeftPos += STOCK_NAME*cellunit;

                    mSpread.Col = 2;
                    printDoc.DrawString(e, mSpread.Text,printDoc.PrintSettings.RowHeaderFont,Brushes.Black,xLeftPos,printDoc.PosY,strFormatLeft);
                    xLeftPos += CONTRACT_MONTH*cellunit;

                    // For right-aligned columns x is advanced first, so the text's right edge sits
                    // on the column's right boundary.
                    mSpread.Col = 3;
                    xLeftPos += PRICE*cellunit;
                    printDoc.DrawString(e, mSpread.Text,printDoc.PrintSettings.RowHeaderFont,Brushes.Black,xLeftPos,printDoc.PosY,strFormatRight);

                    mSpread.Col = 4;
                    xLeftPos += NET_CHANGE*cellunit;
                    printDoc.DrawString(e, mSpread.Text,printDoc.PrintSettings.RowHeaderFont,Brushes.Black,xLeftPos,printDoc.PosY,strFormatRight);

                    mSpread.Col = 5;
                    xLeftPos += URIKEHAI*cellunit;
                    printDoc.DrawString(e, mSpread.Text,printDoc.PrintSettings.BodyFont,Brushes.Black,xLeftPos,printDoc.PosY,strFormatRight);

                    mSpread.Col = 6;
                    xLeftPos += KAIKEHAI*cellunit;
                    printDoc.DrawString(e, mSpread.Text,printDoc.PrintSettings.BodyFont,Brushes.Black,xLeftPos,printDoc.PosY,strFormatRight);

                    mSpread.Col = 7;
                    xLeftPos += OPEN_PRICE*cellunit;
                    printDoc.DrawString(e, mSpread.Text,printDoc.PrintSettings.BodyFont,Brushes.Black,xLeftPos,printDoc.PosY,strFormatRight);

                    mSpread.Col = 8;
                    xLeftPos += HIGH_PRICE*cellunit;
                    printDoc.DrawString(e, mSpread.Text,printDoc.PrintSettings.BodyFont,Brushes.Black,xLeftPos,printDoc.PosY,strFormatRight);

                    mSpread.Col = 9;
                    xLeftPos += LOWPRICE*cellunit;
                    printDoc.DrawString(e, mSpread.Text,printDoc.PrintSettings.BodyFont,Brushes.Black,xLeftPos,printDoc.PosY,strFormatRight);

                    mSpread.Col = 10;
                    xLeftPos += VOLUME*cellunit;
                    printDoc.DrawString(e, mSpread.Text,printDoc.PrintSettings.BodyFont,Brushes.Black,xLeftPos,printDoc.PosY,strFormatRight);

                    mSpread.Col = 11;
                    xLeftPos += DATE*cellunit;
                    printDoc.DrawString(e, mSpread.Text,printDoc.PrintSettings.RowHeaderFont,Brushes.Black,xLeftPos,printDoc.PosY,strFormatRight);

                    mSpread.Col = 12;
                    xLeftPos += TIME*cellunit;
                    printDoc.DrawString(e, mSpread.Text,printDoc.PrintSettings.RowHeaderFont,Brushes.Black,xLeftPos,printDoc.PosY,strFormatRight);

                    printDoc.PosY += printDoc.PrintSettings.RowHeaderFont.GetHeight(e.Graphics) + ROW_HEADER_LINE_MARGIN_Y;

                    printDoc.DrawLine(e,linePen,e.MarginBounds.Left,printDoc.PosY,e.MarginBounds.Right,printDoc.PosY);
                    printDoc.PosY += linePen.Width + SUB_HEADER_MARGIN_Y;

                    // Height of one body row: body font height plus the gap.
                    float lineMargin = printDoc.PrintSettings.BodyFont.GetHeight(e.Graphics) + SUB_HEADER_MARGIN_Y;

                    // Prints while rows remain and the next row still fits above the bottom of the
                    // drawable area.
                    while (mRow <= mSpread.MaxRows && printDoc.PosY + lineMargin < printDoc.DrawBottom)
                    {
                        string stockNameStr = "";
                        mSpread.Row = mRow;
                        xLeftPos = e.MarginBounds.Left + LEFT_RIGHT_MARGIN;
                        mSpread.Col = 1;
                        printDoc.DrawString(e, mSpread.Text,printDoc.PrintSettings.BodyFont,Brushes.Black,xLeftPos,printDoc.PosY,strFormatLeft);
                        xLeftPos += STOCK_NAME*cellunit;

                        mSpread.Col = 2;
                        // Contract-month texts of five or more characters that start with either
                        // of two fixed two-character prefixes lose the three characters after the
                        // prefix, e.g. "AB12345" prints as "AB45".
                        if (mSpread.Text.Length >= 5)
                        {
                            if (mSpread.Text.Substring(0,2) == "期近" || mSpread.Text.Substring(0,2) == "先限")
                            {
                                stockNameStr = mSpread.Text.Remove(2,3);
                                // Each body cell is drawn in the colour that Get_PrintForeColor
                                // gives for its text.
                                printDoc.DrawString(e, stockNameStr, printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), xLeftPos, printDoc.PosY, strFormatLeft);
                            }
                            else
                            {
                                printDoc.DrawString(e, mSpread.Text, printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), xLeftPos, printDoc.PosY, strFormatLeft);
                            }
                        }
                        else
                        {
                            printDoc.DrawString(e, mSpread.Text, printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), xLeftPos, printDoc.PosY, strFormatLeft);
                        }
                        xLeftPos += CONTRACT_MONTH*cellunit;

                        mSpread.Col = 3;
                        xLeftPos += PRICE*cellunit;
                        printDoc.DrawString(e, mSpread.Text, printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), xLeftPos, printDoc.PosY, strFormatRight);

                        mSpread.Col = 4;
                        xLeftPos += NET_CHANGE*cellunit;
                        printDoc.DrawString(e, mSpread.Text, printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), xLeftPos, printDoc.PosY, strFormatRight);

                        mSpread.Col = 5;
                        xLeftPos += URIKEHAI*cellunit;
                        printDoc.DrawString(e, mSpread.Text, printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), xLeftPos, printDoc.PosY, strFormatRight);

                        mSpread.Col = 6;
                        xLeftPos += KAIKEHAI*cellunit;
                        printDoc.DrawString(e, mSpread.Text, printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), xLeftPos, printDoc.PosY, strFormatRight);

                        mSpread.Col = 7;
                        xLeftPos += OPEN_PRICE*cellunit;
                        printDoc.DrawString(e, mSpread.Text, printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), xLeftPos, printDoc.PosY, strFormatRight);

                        mSpread.Col = 8;
                        xLeftPos += HIGH_PRICE*cellunit;
                        printDoc.DrawString(e, mSpread.Text, printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), xLeftPos, printDoc.PosY, strFormatRight);

                        mSpread.Col = 9;
                        xLeftPos += LOWPRICE*cellunit;
                        printDoc.DrawString(e, mSpread.Text, printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), xLeftPos, printDoc.PosY, strFormatRight);

                        mSpread.Col = 10;
                        xLeftPos += VOLUME*cellunit;
                        printDoc.DrawString(e, mSpread.Text, printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), xLeftPos, printDoc.PosY, strFormatRight);

                        mSpread.Col = 11;
                        xLeftPos += DATE*cellunit;
                        printDoc.DrawString(e, mSpread.Text, printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), xLeftPos, printDoc.PosY, strFormatRight);

                        mSpread.Col = 12;
                        xLeftPos += TIME*cellunit;
                        printDoc.DrawString(e, mSpread.Text, printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), xLeftPos, printDoc.PosY, strFormatRight);
                        printDoc.PosY += lineMargin;
                        mRow++;
                    }

                    // Rows left over mean another page; otherwise mRow returns to the first data
                    // row so the next print job starts from the top.
                    if (mRow <= mSpread.MaxRows)
                    {
                        e.HasMorePages = true;
                    }
                    else
                    {
                        mRow = 2; // テンプレート行のインデックスに戻す
                        e.HasMorePages = false;
                    }
                }
            }
        }
        #endregion
        #endregion

        #region プルダウンメニューイベントハンドラ
        #region MenuCopy_Click
        /// <summary>
        /// Copy menu handler; copies the whole grid as text.
        /// </summary>
        private void MenuCopy_Click(object sender, System.EventArgs e)
        {
            ClipboardCopy ();
        }
        #endregion

        #region SnapMenu_Click
        /// <summary>
        /// Switches to the snapshot screen chosen in the menu: with no snapshot view open it
        /// creates a new view, otherwise it replaces this one with a view class picked by the
        /// item's layout type, then passes on the user font, shows the view, starts its data
        /// request and restores its window state.
        /// </summary>
        private void SnapMenu_Click(object sender,System.EventArgs e)
        {
            string layoutType = "";
            Cursor.Current = Cursors.WaitCursor;
            DMenuItemEx item = (DMenuItemEx)sender;
            // 対象ビュー
            DView tView = null;
            DSSView.SNAP_SHOT_TYPE type = DSSView.ChkSnapShotType(item.SearchCode);
            layoutType = DSSView.ChklayoutType(item.SearchCode);
            ArrayList views = DViewContainer.Instance.GetCategoryViewArray(DConstFormStatus.CATEGORY.SNAPSHOT);
            // With no snapshot views open only the snapshot type decides the view class; the
            // layout type is not looked at.
            if (views.Count == 0)
            {
                if (type == DSSView.SNAP_SHOT_TYPE.LALL)
                {
                    DPfSSListFormStatus fs = new DPfSSListFormStatus(item.SearchCode,DConstFormStatus.DI_TYPE.MDI,DConstFormStatus.VIEW_TYPE.NOMAL);
                    tView = fs.CreateView(this.MdiParent);
                }
                else if(type == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
                {
                    DPfSSPortfolioFormStatus fs = new DPfSSPortfolioFormStatus(item.SearchCode,DConstFormStatus.DI_TYPE.MDI,DConstFormStatus.VIEW_TYPE.NOMAL);
                    tView = fs.CreateView(this.MdiParent);
                }
            }
            else
            {
                if(type == DSSView.SNAP_SHOT_TYPE.LALL)
                {
                    // Each known layout code maps to its own list form status class; an
                    // unrecognised code falls back to DPfSSListFormStatus.
                    if(layoutType == "GPLGEN")
                    {
                        DPfSSPfxListFormStatus fs = new DPfSSPfxListFormStatus(item.SearchCode,DConstFormStatus.DI_TYPE.MDI,DConstFormStatus.VIEW_TYPE.NOMAL);
                        tView = fs.ReplaceView(this,this.MdiParent);
                    }
                    else if(layoutType == "GPLGENI" || layoutType == "GPLRATE")
                    {
                        DPfSSPGeniListFormStatus fs = new DPfSSPGeniListFormStatus(item.SearchCode,DConstFormStatus.DI_TYPE.MDI,DConstFormStatus.VIEW_TYPE.NOMAL);
                        tView = fs.ReplaceView(this,this.MdiParent);
                    }
                    else if (layoutType == "GPLKAI")
                    {
                        DPfSSPKaiListFormStatus fs = new DPfSSPKaiListFormStatus(item.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
                        tView = fs.ReplaceView(this, this.MdiParent);
                    }
                    else if (layoutType == "GPLRKAI")
                    {
                        DPfSSPRKaiListFormStatus fs = new DPfSSPRKaiListFormStatus(item.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
                        tView = fs.ReplaceView(this, this.MdiParent);
                    }
                    else if (layoutType == "GPLGENK")
                    {
                        DPfSSPGenkListFormStatus fs = new DPfSSPGenkListFormStatus(item.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
                        tView = fs.ReplaceView(this, this.MdiParent);
                    }
                    else if (layoutType == "GPLCLICK")
                    {
                        DPfSSPClickListFormStatus fs = new DPfSSPClickListFormStatus(item.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
                        tView = fs.ReplaceView(this, this.MdiParent);
                    }
                    else
                    {
                        DPfSSListFormStatus fs = new DPfSSListFormStatus(item.SearchCode,DConstFormStatus.DI_TYPE.MDI,DConstFormStatus.VIEW_TYPE.NOMAL);
                        tView = fs.ReplaceView(this,this.MdiParent);
                    }
                }
                else if(type == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
                {
                    DPfSSPortfolioFormStatus fs = new DPfSSPortfolioFormStatus(item.SearchCode,DConstFormStatus.DI_TYPE.MDI,DConstFormStatus.VIEW_TYPE.NOMAL);
                    tView = fs.ReplaceView(this,this.MdiParent);
                }
            }
            // tView stays null when the search code is neither a list nor a portfolio type, and
            // nothing is shown.
            if (tView != null)
            {
                ((IFontable_fs)tView.FormStatus).UserFont = ((IFontable_fs)FormStatus).UserFont;
                tView.Show();
                tView.RequestStart();
                tView.WindowState = tView.FormStatus.WindowState;
            }
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region MenuPortfolioCfg_Click
        /// <summary>
        /// Opens the portfolio settings dialog modally; virtual so derived views can change it.
        /// </summary>
        protected virtual void MenuPortfolioCfg_Click(object sender, System.EventArgs e)
        {
            DPfSSPortfolioSet f = new DPfSSPortfolioSet();
            f.ShowDialog();
        }
        #endregion
        #endregion

        #region ClipboardCopy
        /// <summary>
        /// Puts the window title on the first line, then every grid row, header included, with
        /// cells joined by commas and rows by newlines, and a final newline; commas inside a cell
        /// are removed so a value like 1,234 stays one field as 1234.
        /// </summary>
        public void ClipboardCopy()
        {
            StringBuilder sbClipText = new StringBuilder("");
            sbClipText.Append(this.Text);
            sbClipText.Append("\n");
            for (int i = 1; i <= mSpread.MaxRows; i++)
            {
                mSpread.Row = i;
                for (int j = 1; j <= mSpread.MaxCols; j++)
                {
                    mSpread.Col = j;
                    sbClipText.Append(((Control)mSpread).Text.Replace(",",""));
                    if (j < mSpread.MaxCols)
                        sbClipText.Append(",");
                }
                if (i < mSpread.MaxRows)
                    sbClipText.Append("\n");
            }

            if (sbClipText.Length > 0)
                sbClipText.Append("\n");

            Clipboard.SetDataObject(sbClipText.ToString());
        }
        #endregion

        #region SelectRateColor
        /// <summary>
        /// DPLDetailsクラスで指定された値が+、0、-のどれかを判断して
        /// 該当する色をSpreadセルの色に設定する
        /// </summary>
        /// <param name="d">対象となるDPLDetails</param>
        /// <param name="fc">前景色</param>
        /// <param name="bc">背景色</param>
        /// <returns>DPLの値が+、あるいはー、あるいは０を返す</returns>
        private int SelectRateColor(DPLModel.DPLDetails d, out System.Drawing.Color fc,out System.Drawing.Color bc)
        {
            // Picks colours from the sign of the value: a normal status gives a plain foreground
            // on the base background, any other status gives a reversed foreground and background
            // pair; a null detail gives the equal colours and returns 0.
            double tempN = 0;
            fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
            bc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());
            if (d == null)
            {
                fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
                return 0;
            }

            if (d.Val.Trim() != "")
                tempN = Convert.ToDouble(d.Val);

            // For example "-3.5" gives -1, which with a normal status selects key "9"
            // (RATE_MINUS_FORE).
            int sgn = Math.Sign(tempN);
            if (d.Status == DPLModel.DPLDetails.DPL_STATUS.INST_NORMAL)
            {
                switch (sgn)
                {
                    case -1:
                        fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_MINUS_FORE).ToString());
                        break;
                    case 0:
                        fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
                        break;
                    case 1:
                        fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_PLUS_FORE).ToString());
                        break;
                }
            }
            else
            {
                switch (sgn)
                {
                    case -1:
                        fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_MINUS_REV_FORE).ToString());
                        bc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_MINUS_REV_BACK).ToString());
                        break;
                    case 0:
                        fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_FORE).ToString());
                        bc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_BACK).ToString());
                        break;
                    case 1:
                        fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_PLUS_REV_FORE).ToString());
                        bc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_PLUS_REV_BACK).ToString());
                        break;
                }
            }
            return sgn;

        }
        #endregion

        #region SelectRateColorSilent
        /// <summary>
        /// DPLDetailsクラスで指定された値が+、0、-のどれかを判断して
        /// 該当する色をSpreadセルの色に設定する
        /// </summary>
        /// <param name="d">対象となるDPLDetails</param>
        /// <param name="fc">前景色</param>
        /// <param name="bc">背景色</param>
        /// <returns>DPLの値が+、あるいはー、あるいは０を返す</returns>
        private int SelectRateColorSilent(DPLModel.DPLDetails d, out System.Drawing.Color fc,out System.Drawing.Color bc)
        {
            // Same sign-based foreground as SelectRateColor but ignores the status, so the
            // background always stays the base colour.
            double tempN = 0;
            fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
            bc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());
            if (d == null)
            {
                fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
                return 0;
            }

            if (d.Val.Trim() != "")
                tempN = Convert.ToDouble(d.Val);

            int sgn = Math.Sign(tempN);
            switch (sgn)
            {
                case -1:
                    fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_MINUS_FORE).ToString());
                    break;
                case 0:
                    fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
                    break;
                case 1:
                    fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_PLUS_FORE).ToString());
                    break;
            }
            return sgn;

        }
        #endregion

        #region GetRateForeColor
        /// <summary>
        /// Returns only the foreground chosen by SelectRateColor.
        /// </summary>
        private System.Drawing.Color GetRateForeColor(DPLModel.DPLDetails d)
        {
            System.Drawing.Color fc;
            System.Drawing.Color bc;
            SelectRateColor(d,out fc,out bc);
            return fc;
        }
        #endregion

        #region GetRateBackColor
        /// <summary>
        /// Returns only the background chosen by SelectRateColor.
        /// </summary>
        private System.Drawing.Color GetRateBackColor(DPLModel.DPLDetails d)
        {
            System.Drawing.Color fc;
            System.Drawing.Color bc;
            SelectRateColor(d,out fc,out bc);
            return bc;
        }
        #endregion

		#region DPfSSSpreadView_VisibleChanged
		/// <summary>
		/// Re-runs the layout whenever the form is shown or hidden.
		/// </summary>
		private void DPfSSSpreadView_VisibleChanged(object sender, System.EventArgs e)
		{
			Form_Resize(this, null);
		}

		#endregion

		private void DPfSSSpreadView_Load(object sender, System.EventArgs e)
		{
			Graphics g;
			g = CreateGraphics();
			float srcDpi;
			srcDpi = g.DpiY;
			// Integer division gives twips per pixel: 96 DPI gives 15, 120 DPI gives 12, 144 DPI
			// gives 10.
			mCnv = TWIPS_BASE / (int)srcDpi;
		}

        #region Font Work
        /// <summary>
        /// Re-pads all cell text for the current user font and then re-runs the layout, with redraw
        /// held off until both are done.
        /// </summary>
        public void FontChange()
        {
			mSpread.ReDraw = false;
            FontFormatSpread(((IFontable_fs)FormStatus).UserFont);
			Form_Resize();
			mSpread.ReDraw = true;
        }

        /// <summary>
        /// フォントスタイルに合致する表示用文字列に変更する関数
        /// </summary>
        /// <param name="str">フォント用文字列</param>
        /// <param name="font">適用フォント</param>
        /// <returns>フォント用文字列</returns>
        protected string FontFormat(string str,Font font)
        {
            // Trims the text and adds one trailing space for italic or two for bold italic;
            // because it trims first, applying it again to already padded text does not add more
            // spaces, and any other style combination is only trimmed.
            switch (font.Style)
            {
                case FontStyle.Regular: // normal
                case FontStyle.Bold:	// normal
                    return str.Trim();
                case FontStyle.Italic:	// Italic
                    return str.Trim() + " ";
                case FontStyle.Bold | FontStyle.Italic:	// Bold Italic
                    return str.Trim() + "  ";
                default:
                    return str.Trim();
            }
        }
        /// <summary>
        /// Reapplies FontFormat to every row, header included, for columns 2 onwards; column 1 is
        /// left as it is.
        /// </summary>
        protected void FontFormatSpread(Font font)
        {
            for (int i = 1; i <= mSpread.MaxRows;i++)
            {
                mSpread.Row = i;
                for (int j = 2; j <= mSpread.MaxCols; j++)
                {
                    mSpread.Col = j;
                    ((Control)mSpread).Text = FontFormat(((Control)mSpread).Text,font);
                }
            }
        }
        #endregion

        /// <summary>
        /// Finds the double-clicked item from the active row (grid row 2 is item 0); trade users
        /// may only click the ask or bid column, which sets the order side passed on, while other
        /// users get the plain link from any column; any exception, such as from a header-row index
        /// of -1, is swallowed.
        /// </summary>
        private void Spread_DblClick(object sender, AxFPSpread._DSpreadEvents_DblClickEvent e)
        {
            try
            {
                int row = mSpread.ActiveRow;

                DSnapShotItem snapItem = (DSnapShotItem)mSnapShotItemArray[row - 2];

                // OptionGetterに基づいて呼び出し画面が違います
                DPfWebTradeFormStatus.PARM_DIV optionGetter = DPfWebTradeFormStatus.PARM_DIV.NONE;

                if(isTradeUser())
                {
                    //ダブルクリックは気配値からのみ呼び出し可能
                    if(e.col != (int)DPfSSPView.COL.ASK && e.col != (int)DPfSSPView.COL.BID)return;

                    //買気配
                    if(e.col == (int)DPfSSPView.COL.BID)optionGetter = DPfWebTradeFormStatus.PARM_DIV.BIT;
                    //売気配
                    else if(e.col == (int)DPfSSPView.COL.ASK)optionGetter = DPfWebTradeFormStatus.PARM_DIV.ASK;

                    ContentsLink(snapItem,optionGetter);
                }
                else
                    ContentsLink(snapItem); //非ログインユーザ

            }
            catch{}
        }

		#region snapshot/preferendceファイルから対象データの情報を得る。

		/// <summary>
		/// Reads the group name for a snapshot code from the user database; the query uses a
		/// positional ? parameter, a null code is sent as an empty string, only the first row is
		/// read, and no row or a DB null returns an empty string.
		/// </summary>
		private string GetSSFTitleCaption(string strCode)
		{
			string wTitle = "";
			try
			{
				using (OleDbConnection connect = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand command = connect.CreateCommand();
					string commandText="";
					commandText+="SELECT group_detail_name ";
					commandText+="FROM SNAP_SHOT_M ";
					commandText+="WHERE ";
					commandText+="snap_shot_code = ? ";
					command.CommandText		= commandText;
					command.Parameters.AddWithValue("@snap_shot_code", strCode ?? "");

					using (OleDbDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							if (!reader.IsDBNull(0))
								wTitle = reader.GetString(0).Trim();

							break;
						}
						reader.Close();
					}
					connect.Close();
				}
			}
			catch (OleDbException ex)
			{
				// OLE DB errors are handed to ErrorExitSystem; other exception types are not
				// caught here.
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}
			return wTitle;
		}

		#endregion
	}
}
