// Stand-in for the spreadsheet grid ActiveX (AxFPSpread.AxvaSpread, the .NET wrapper of the FPSpread
// control), which can't be had and which Mono can't host. A plain WinForms control with the members the
// client calls: it keeps the cells (text, type, colours, font, alignment, lock, borders), the column
// widths and row heights, works on the active cell or on the block Col..Col2 x Row..Row2 (BlockMode) the
// code selects, paints the visible cells and raises the spread events on mouse and keyboard input.
// Rows and columns are 1-based, 0 is the header row / column; -1 in Col or Row means all columns / rows.
// A format set on the sheet, a row, a column or a cell applies where the last one set says so.
// Units: one column-width unit is 120 twips, one row-height unit is a point (20 twips).
// OcxState (the ActiveX's saved properties) is kept but not read.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using FPSpread;

namespace AxFPSpread
{
	public class AxvaSpread : Control, ISupportInitialize
	{
		// cell properties a format can hold
		private enum P { BackColor, ForeColor, FontName, FontSize, FontBold, FontItalic, FontStrikethru, FontUnderline,
			TypeHAlign, CellType, Lock, TypeFloatDecimalPlaces, BorderLeft, BorderRight, BorderTop, BorderBottom, Count }

		// values set on the sheet, a row, a column or a cell, each with the order in which it was set
		private class Format
		{
			public readonly object[] Values = new object[(int)P.Count];
			public readonly long[] Stamps = new long[(int)P.Count];
		}

		private class Cell
		{
			public string Text = "";
			public readonly Format Format = new Format();
		}

		private class Border
		{
			public Color Color;
			public CellBorderStyleConstants Style;
		}

		// a visible row or column: its index, position and size in pixels
		private struct Band
		{
			public int Index;
			public int Pos;
			public int Size;
		}

		private const double DEFAULT_COL_WIDTH = 8.0;
		private const double DEFAULT_HEADER_COL_WIDTH = 4.0;
		private const int TEXT_PAD = 2;

		// cells by row, then by column
		private Dictionary<int, Dictionary<int, Cell>> mCells = new Dictionary<int, Dictionary<int, Cell>>();
		private readonly Format mSheet = new Format();
		private Dictionary<int, Format> mRowFormats = new Dictionary<int, Format>();
		private Dictionary<int, Format> mColFormats = new Dictionary<int, Format>();
		private long mStamp;

		private Dictionary<int, double> mColWidths = new Dictionary<int, double>();
		private Dictionary<int, double> mRowHeights = new Dictionary<int, double>();
		private Dictionary<int, bool> mHiddenCols = new Dictionary<int, bool>();
		private double mDefColWidth = DEFAULT_COL_WIDTH;
		private double mDefRowHeight = -1;		// -1: as high as the row's fonts need
		private readonly Dictionary<int, int> mRowPixels = new Dictionary<int, int>();
		private readonly Dictionary<string, Font> mFonts = new Dictionary<string, Font>();
		private float mTwipsPerPixel = 15f;

		private int mMaxRows = 500;
		private int mMaxCols = 500;
		private int mCol = 1, mRow = 1, mCol2 = 1, mRow2 = 1;
		private bool mBlockMode;
		private bool mReDraw = true;
		private int mActiveCol = 1, mActiveRow = 1;
		private bool mHasSel;
		private int mSelCol, mSelRow, mSelCol2, mSelRow2;
		private int mTopRow = 1, mLeftCol = 1;
		private int mRowsFrozen;
		private int mDownCol = -1, mDownRow = -1;
		private bool mLayoutDirty = true;
		private bool mUpdatingBars;

		private ActionConstants mAction;
		private bool mAutoClipboard = true;
		private BorderStyleConstants mBorderStyle = BorderStyleConstants.BorderStyleFixedSingle;
		private Color mCellBorderColor = Color.Black;
		private CellBorderStyleConstants mCellBorderStyle = CellBorderStyleConstants.CellBorderStyleDefault;
		private short mCellBorderType;
		private CursorStyleConstants mCursorStyle = CursorStyleConstants.CursorStyleDefault;
		private CursorTypeConstants mCursorType = CursorTypeConstants.CursorTypeDefault;
		private bool mDisplayColHeaders = true, mDisplayRowHeaders = true;
		private Color mGrayAreaBackColor = SystemColors.ControlDark;
		private bool mGridShowHoriz = true, mGridShowVert = true;
		private Color mGridColor = Color.LightGray;
		private bool mNoBorder;
		private OperationModeConstants mOperationMode = OperationModeConstants.OperationModeNormal;
		private bool mScrollBarExtMode;
		private ScrollBarsConstants mScrollBars = ScrollBarsConstants.ScrollBarsBoth;
		private ScrollBarTrackConstants mScrollBarTrack = ScrollBarTrackConstants.ScrollBarTrackBoth;
		private Color mSelBackColor = SystemColors.Highlight;
		private Color mSelForeColor = Color.Empty;	// Empty: the cell's own fore colour
		private short mSelectBlockOptions = 15;
		private UserResizeConstants mUserResize = UserResizeConstants.UserResizeBoth;

		private readonly VScrollBar mVScroll = new VScrollBar();
		private readonly HScrollBar mHScroll = new HScrollBar();

		public event _DSpreadEvents_ClickEventHandler ClickEvent;
		public event _DSpreadEvents_DblClickEventHandler DblClick;
		public event _DSpreadEvents_KeyDownEventHandler KeyDownEvent;
		public event _DSpreadEvents_KeyUpEventHandler KeyUpEvent;
		public event _DSpreadEvents_LeaveRowEventHandler LeaveRow;
		public event _DSpreadEvents_MouseMoveEventHandler MouseMoveEvent;
		public event _DSpreadEvents_MouseUpEventHandler MouseUpEvent;

		public AxvaSpread()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true);
			mVScroll.Dock = DockStyle.Right;
			mVScroll.Visible = false;
			mVScroll.ValueChanged += new EventHandler(ScrollValueChanged);
			mHScroll.Dock = DockStyle.Bottom;
			mHScroll.Visible = false;
			mHScroll.ValueChanged += new EventHandler(ScrollValueChanged);
			Controls.Add(mHScroll);
			Controls.Add(mVScroll);
		}

		#region ActiveX members kept as given

		// the ActiveX's saved properties from the form's resources; kept, not read
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AxHost.State OcxState { get; set; }

		// AxHost's bool form of RightToLeft; kept, the grid is drawn left to right
		public new bool RightToLeft { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			Changed();
		}

		#endregion

		#region Active cell, block and size

		public int Col { get { return mCol; } set { mCol = value; } }
		public int Row { get { return mRow; } set { mRow = value; } }
		public int Col2 { get { return mCol2; } set { mCol2 = value; } }
		public int Row2 { get { return mRow2; } set { mRow2 = value; } }
		public bool BlockMode { get { return mBlockMode; } set { mBlockMode = value; } }

		public int ActiveRow
		{
			get { return Math.Min(mActiveRow, mMaxRows); }
		}

		public int MaxRows
		{
			get { return mMaxRows; }
			set
			{
				mMaxRows = Math.Max(0, value);
				mCells = Shift(mCells, mMaxRows + 1, 0, false, mMaxRows);
				mRowFormats = Shift(mRowFormats, mMaxRows + 1, 0, false, mMaxRows);
				mRowHeights = Shift(mRowHeights, mMaxRows + 1, 0, false, mMaxRows);
				if (mActiveRow > mMaxRows) mActiveRow = Math.Max(1, mMaxRows);
				Changed();
			}
		}

		public int MaxCols
		{
			get { return mMaxCols; }
			set
			{
				mMaxCols = Math.Max(0, value);
				foreach (int row in new List<int>(mCells.Keys))
					mCells[row] = Shift(mCells[row], mMaxCols + 1, 0, false, mMaxCols);
				mColFormats = Shift(mColFormats, mMaxCols + 1, 0, false, mMaxCols);
				mColWidths = Shift(mColWidths, mMaxCols + 1, 0, false, mMaxCols);
				mHiddenCols = Shift(mHiddenCols, mMaxCols + 1, 0, false, mMaxCols);
				if (mActiveCol > mMaxCols) mActiveCol = Math.Max(1, mMaxCols);
				Changed();
			}
		}

		// first row shown below the frozen rows
		public int TopRow
		{
			get { return mTopRow; }
			set { mTopRow = value; ClampScroll(); Changed(); }
		}

		// rows 1..RowsFrozen stay at the top while the rest scrolls
		public int RowsFrozen
		{
			get { return mRowsFrozen; }
			set { mRowsFrozen = Math.Max(0, value); ClampScroll(); Changed(); }
		}

		// false: changes are kept but not painted until it is true again
		public bool ReDraw
		{
			get { return mReDraw; }
			set { mReDraw = value; if (value) Changed(); }
		}

		#endregion

		#region Cell text

		// text of the cell Col, Row (a Float cell shows its number with TypeFloatDecimalPlaces); the views
		// also reach it through a Control cast, as the ActiveX wrapper overrides it
		public override string Text
		{
			get { return DisplayText(mCol, mRow); }
			set { SetCellText(mCol, mRow, value); }
		}

		// the cell's value as it was set
		public string Value
		{
			get { Cell cell = GetCell(mCol, mRow, false); return cell == null ? "" : cell.Text; }
			set { SetCellText(mCol, mRow, value); }
		}

		public void SetText(int col, int row, object value)
		{
			SetCellText(col, row, value == null ? "" : Convert.ToString(value));
		}

		#endregion

		#region Cell format (active cell, or the block when BlockMode is true)

		public override Color BackColor
		{
			get { object v = Get(P.BackColor); return v == null ? SystemColors.Window : (Color)v; }
			set { SetFormat(P.BackColor, value); }
		}

		public override Color ForeColor
		{
			get { object v = Get(P.ForeColor); return v == null ? SystemColors.WindowText : (Color)v; }
			set { SetFormat(P.ForeColor, value); }
		}

		public string FontName
		{
			get { return GetFont(mCol, mRow).Name; }
			set { SetFormat(P.FontName, value); }
		}

		public float FontSize
		{
			get { return GetFont(mCol, mRow).SizeInPoints; }
			set { SetFormat(P.FontSize, value); }
		}

		public bool FontBold
		{
			get { return GetFont(mCol, mRow).Bold; }
			set { SetFormat(P.FontBold, value); }
		}

		public bool FontItalic
		{
			get { return GetFont(mCol, mRow).Italic; }
			set { SetFormat(P.FontItalic, value); }
		}

		public bool FontStrikethru
		{
			get { return GetFont(mCol, mRow).Strikeout; }
			set { SetFormat(P.FontStrikethru, value); }
		}

		public bool FontUnderline
		{
			get { return GetFont(mCol, mRow).Underline; }
			set { SetFormat(P.FontUnderline, value); }
		}

		public TypeHAlignConstants TypeHAlign
		{
			get { return HAlignOf(mCol, mRow); }
			set { SetFormat(P.TypeHAlign, value); }
		}

		public CellTypeConstants CellType
		{
			get { return CellTypeOf(mCol, mRow); }
			set { SetFormat(P.CellType, value); }
		}

		public bool Lock
		{
			get { object v = Get(P.Lock); return v != null && (bool)v; }
			set { SetFormat(P.Lock, value); }
		}

		public short TypeFloatDecimalPlaces
		{
			get { return DecimalsOf(mCol, mRow); }
			set { SetFormat(P.TypeFloatDecimalPlaces, value); }
		}

		// hides the column Col (or the block's columns)
		public bool ColHidden
		{
			get { bool hidden; return mHiddenCols.TryGetValue(mCol, out hidden) && hidden; }
			set
			{
				int c1, r1, c2, r2;
				GetRange(out c1, out r1, out c2, out r2);
				if (c1 == -1) { c1 = 1; c2 = mMaxCols; }
				for (int c = c1; c <= Math.Min(c2, mMaxCols); c++)
					mHiddenCols[c] = value;
				Changed();
			}
		}

		// the border that ActionSetCellBorder puts: sides (CellBorderTypeConstants bits), colour, style
		public short CellBorderType { get { return mCellBorderType; } set { mCellBorderType = value; } }
		public Color CellBorderColor { get { return mCellBorderColor; } set { mCellBorderColor = value; } }
		public CellBorderStyleConstants CellBorderStyle { get { return mCellBorderStyle; } set { mCellBorderStyle = value; } }

		#endregion

		#region Column widths and row heights

		public double get_ColWidth(int col)
		{
			double width;
			if (mColWidths.TryGetValue(col, out width)) return width;
			return col == 0 ? DEFAULT_HEADER_COL_WIDTH : mDefColWidth;
		}

		// col -1: every column
		public void set_ColWidth(int col, double width)
		{
			if (col == -1)
			{
				mDefColWidth = width;
				double header;
				bool hasHeader = mColWidths.TryGetValue(0, out header);
				mColWidths.Clear();
				if (hasHeader) mColWidths[0] = header;
			}
			else
				mColWidths[col] = width;
			Changed();
		}

		public double get_RowHeight(int row)
		{
			double height;
			if (mRowHeights.TryGetValue(row, out height)) return height;
			if (mDefRowHeight >= 0 && row != 0) return mDefRowHeight;
			return (FontRowPixels(row) * mTwipsPerPixel) / 20.0;
		}

		// row -1: every row
		public void set_RowHeight(int row, double height)
		{
			if (row == -1)
			{
				mDefRowHeight = height;
				double header;
				bool hasHeader = mRowHeights.TryGetValue(0, out header);
				mRowHeights.Clear();
				if (hasHeader) mRowHeights[0] = header;
			}
			else
				mRowHeights[row] = height;
			Changed();
		}

		// width the widest text of the column needs, in column-width units
		public double get_MaxTextColWidth(int col)
		{
			int widest = 0;
			foreach (KeyValuePair<int, Dictionary<int, Cell>> row in mCells)
			{
				Cell cell;
				if (row.Key > mMaxRows || (row.Key == 0 && !mDisplayColHeaders) || !row.Value.TryGetValue(col, out cell))
					continue;
				string text = DisplayText(col, row.Key);
				if (text.Length > 0)
					widest = Math.Max(widest, TextRenderer.MeasureText(text, GetFont(col, row.Key), Size.Empty, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding).Width);
			}
			if (widest == 0) return 0;
			return (widest + 2 * TEXT_PAD + 1) * mTwipsPerPixel / 120.0;
		}

		public void ColWidthToTwips(float width, ref int twips)
		{
			twips = (int)Math.Round(width * 120.0);
		}

		public void TwipsToColWidth(int twips, ref float width)
		{
			width = twips / 120f;
		}

		public void RowHeightToTwips(int row, float height, ref int twips)
		{
			twips = (int)Math.Round(height * 20.0);
		}

		#endregion

		#region Look and behaviour

		public bool DisplayColHeaders { get { return mDisplayColHeaders; } set { mDisplayColHeaders = value; Changed(); } }
		public bool DisplayRowHeaders { get { return mDisplayRowHeaders; } set { mDisplayRowHeaders = value; Changed(); } }
		public bool GridShowHoriz { get { return mGridShowHoriz; } set { mGridShowHoriz = value; Changed(); } }
		public bool GridShowVert { get { return mGridShowVert; } set { mGridShowVert = value; Changed(); } }
		// colour of the area past the last row and column
		public Color GrayAreaBackColor { get { return mGrayAreaBackColor; } set { mGrayAreaBackColor = value; Changed(); } }
		// colours of selected cells (the block selected, and the active row in the row modes)
		public Color SelBackColor { get { return mSelBackColor; } set { mSelBackColor = value; Changed(); } }
		public Color SelForeColor { get { return mSelForeColor; } set { mSelForeColor = value; Changed(); } }
		public BorderStyleConstants BorderStyle { get { return mBorderStyle; } set { mBorderStyle = value; Changed(); } }
		public bool NoBorder { get { return mNoBorder; } set { mNoBorder = value; Changed(); } }
		public OperationModeConstants OperationMode { get { return mOperationMode; } set { mOperationMode = value; Changed(); } }
		public ScrollBarsConstants ScrollBars { get { return mScrollBars; } set { mScrollBars = value; Changed(); } }
		// true: a scroll bar shows only when the cells don't fit
		public bool ScrollBarExtMode { get { return mScrollBarExtMode; } set { mScrollBarExtMode = value; Changed(); } }
		public ScrollBarTrackConstants ScrollBarTrack { get { return mScrollBarTrack; } set { mScrollBarTrack = value; } }
		public short SelectBlockOptions { get { return mSelectBlockOptions; } set { mSelectBlockOptions = value; } }
		public UserResizeConstants UserResize { get { return mUserResize; } set { mUserResize = value; } }
		// true: Ctrl+C copies the selected cells (or the active cell) as tab-separated text
		public bool AutoClipboard { get { return mAutoClipboard; } set { mAutoClipboard = value; } }

		public CursorStyleConstants CursorStyle
		{
			get { return mCursorStyle; }
			set { mCursorStyle = value; UpdateCursor(); }
		}

		public CursorTypeConstants CursorType
		{
			get { return mCursorType; }
			set { mCursorType = value; UpdateCursor(); }
		}

		#endregion

		#region Action

		public ActionConstants Action
		{
			get { return mAction; }
			set
			{
				mAction = value;
				int c1, r1, c2, r2;
				GetRange(out c1, out r1, out c2, out r2);
				switch (value)
				{
					case ActionConstants.ActionActiveCell:
						if (mRow >= 1) mActiveRow = Math.Min(mRow, Math.Max(1, mMaxRows));
						if (mCol >= 1) mActiveCol = Math.Min(mCol, Math.Max(1, mMaxCols));
						EnsureVisible(mActiveCol, mActiveRow);
						break;
					case ActionConstants.ActionSelectBlock:
						// the block Col..Col2 x Row..Row2; single selection keeps to the row Row
						mHasSel = true;
						mSelCol = mCol; mSelCol2 = mCol2; mSelRow = mRow;
						mSelRow2 = mOperationMode == OperationModeConstants.OperationModeSingle ? mRow : mRow2;
						break;
					case ActionConstants.ActionClear:
						ClearRange(c1, r1, c2, r2);
						break;
					case ActionConstants.ActionDeleteRow:
					case ActionConstants.ActionInsertRow:
						// MaxRows stays: deleted rows leave blank rows at the end, inserted rows push the last ones out
						if (r1 == -1) { r1 = 1; r2 = mMaxRows; }
						r1 = Math.Max(1, r1);
						if (r2 >= r1)
						{
							bool insert = value == ActionConstants.ActionInsertRow;
							mCells = Shift(mCells, r1, r2 - r1 + 1, insert, mMaxRows);
							mRowFormats = Shift(mRowFormats, r1, r2 - r1 + 1, insert, mMaxRows);
							mRowHeights = Shift(mRowHeights, r1, r2 - r1 + 1, insert, mMaxRows);
						}
						break;
					case ActionConstants.ActionDeleteCol:
						// MaxCols stays, as with rows
						if (c1 == -1) { c1 = 1; c2 = mMaxCols; }
						c1 = Math.Max(1, c1);
						if (c2 >= c1)
						{
							foreach (int row in new List<int>(mCells.Keys))
								mCells[row] = Shift(mCells[row], c1, c2 - c1 + 1, false, mMaxCols);
							mColFormats = Shift(mColFormats, c1, c2 - c1 + 1, false, mMaxCols);
							mColWidths = Shift(mColWidths, c1, c2 - c1 + 1, false, mMaxCols);
							mHiddenCols = Shift(mHiddenCols, c1, c2 - c1 + 1, false, mMaxCols);
						}
						break;
					case ActionConstants.ActionSetCellBorder:
						SetCellBorder(c1, r1, c2, r2);
						break;
					case ActionConstants.ActionInvalidate:
						Invalidate();
						break;
				}
				Changed();
			}
		}

		// CellBorderType bits: 1 left, 2 right, 4 top, 8 bottom of every cell, 16 the outline of the range; 0 removes them
		private void SetCellBorder(int c1, int r1, int c2, int r2)
		{
			Border border = new Border();
			border.Color = mCellBorderColor;
			border.Style = mCellBorderStyle;
			if (mCellBorderType == 0)
			{
				Border none = new Border();
				none.Style = CellBorderStyleConstants.CellBorderStyleBlank;
				for (P side = P.BorderLeft; side <= P.BorderBottom; side++)
					ApplyRange(c1, r1, c2, r2, side, none);
			}
			if ((mCellBorderType & 1) != 0) ApplyRange(c1, r1, c2, r2, P.BorderLeft, border);
			if ((mCellBorderType & 2) != 0) ApplyRange(c1, r1, c2, r2, P.BorderRight, border);
			if ((mCellBorderType & 4) != 0) ApplyRange(c1, r1, c2, r2, P.BorderTop, border);
			if ((mCellBorderType & 8) != 0) ApplyRange(c1, r1, c2, r2, P.BorderBottom, border);
			if ((mCellBorderType & 16) != 0)
			{
				if (c1 == -1) { c1 = 1; c2 = mMaxCols; }
				if (r1 == -1) { r1 = 1; r2 = mMaxRows; }
				ApplyRange(c1, r1, c1, r2, P.BorderLeft, border);
				ApplyRange(c2, r1, c2, r2, P.BorderRight, border);
				ApplyRange(c1, r1, c2, r1, P.BorderTop, border);
				ApplyRange(c1, r2, c2, r2, P.BorderBottom, border);
			}
		}

		// removes the text and the cells' own formats in the range
		private void ClearRange(int c1, int r1, int c2, int r2)
		{
			foreach (int row in new List<int>(mCells.Keys))
			{
				if (r1 != -1 && (row < r1 || row > r2)) continue;
				if (c1 == -1)
				{
					mCells.Remove(row);
					continue;
				}
				Dictionary<int, Cell> cols = mCells[row];
				for (int c = c1; c <= Math.Min(c2, mMaxCols); c++)
					cols.Remove(c);
			}
		}

		#endregion

		#region Storage

		private Cell GetCell(int col, int row, bool create)
		{
			if (col < 0 || row < 0 || col > mMaxCols || row > mMaxRows) return null;
			Dictionary<int, Cell> cols;
			if (!mCells.TryGetValue(row, out cols))
			{
				if (!create) return null;
				cols = new Dictionary<int, Cell>();
				mCells[row] = cols;
			}
			Cell cell;
			if (!cols.TryGetValue(col, out cell) && create)
			{
				cell = new Cell();
				cols[col] = cell;
			}
			return cell;
		}

		private void SetCellText(int col, int row, string text)
		{
			Cell cell = GetCell(col, row, true);
			if (cell == null) return;
			cell.Text = text ?? "";
			Changed();
		}

		private string DisplayText(int col, int row)
		{
			Cell cell = GetCell(col, row, false);
			if (cell == null) return "";
			double number;
			if (CellTypeOf(col, row) == CellTypeConstants.CellTypeFloat
				&& double.TryParse(cell.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
				return number.ToString("F" + DecimalsOf(col, row), CultureInfo.CurrentCulture);
			return cell.Text;
		}

		// the cells the format properties work on: the active cell, or the block when BlockMode is true
		private void GetRange(out int c1, out int r1, out int c2, out int r2)
		{
			c1 = mCol; r1 = mRow;
			c2 = mBlockMode ? mCol2 : mCol;
			r2 = mBlockMode ? mRow2 : mRow;
			if (c1 == -1 || c2 == -1) c1 = c2 = -1;
			else if (c1 > c2) { int t = c1; c1 = c2; c2 = t; }
			if (r1 == -1 || r2 == -1) r1 = r2 = -1;
			else if (r1 > r2) { int t = r1; r1 = r2; r2 = t; }
		}

		private void SetFormat(P p, object value)
		{
			int c1, r1, c2, r2;
			GetRange(out c1, out r1, out c2, out r2);
			ApplyRange(c1, r1, c2, r2, p, value);
			Changed();
		}

		// -1 columns and rows: the sheet; -1 columns: each row; -1 rows: each column; else each cell
		private void ApplyRange(int c1, int r1, int c2, int r2, P p, object value)
		{
			long stamp = ++mStamp;
			if (c1 == -1 && r1 == -1)
				Put(mSheet, p, value, stamp);
			else if (c1 == -1)
			{
				for (int r = Math.Max(0, r1); r <= Math.Min(r2, mMaxRows); r++)
					Put(FormatOf(mRowFormats, r), p, value, stamp);
			}
			else if (r1 == -1)
			{
				for (int c = Math.Max(0, c1); c <= Math.Min(c2, mMaxCols); c++)
					Put(FormatOf(mColFormats, c), p, value, stamp);
			}
			else
			{
				for (int r = Math.Max(0, r1); r <= Math.Min(r2, mMaxRows); r++)
					for (int c = Math.Max(0, c1); c <= Math.Min(c2, mMaxCols); c++)
						Put(GetCell(c, r, true).Format, p, value, stamp);
			}
		}

		private static Format FormatOf(Dictionary<int, Format> formats, int index)
		{
			Format format;
			if (!formats.TryGetValue(index, out format))
			{
				format = new Format();
				formats[index] = format;
			}
			return format;
		}

		private static void Put(Format format, P p, object value, long stamp)
		{
			format.Values[(int)p] = value;
			format.Stamps[(int)p] = stamp;
		}

		// the value that applies to the cell (col or row -1: to the whole row or column), or null
		private object Resolve(int col, int row, P p)
		{
			object value = mSheet.Values[(int)p];
			long stamp = mSheet.Stamps[(int)p];
			Format format;
			if (row >= 0 && mRowFormats.TryGetValue(row, out format) && format.Stamps[(int)p] > stamp)
			{
				value = format.Values[(int)p];
				stamp = format.Stamps[(int)p];
			}
			if (col >= 0 && mColFormats.TryGetValue(col, out format) && format.Stamps[(int)p] > stamp)
			{
				value = format.Values[(int)p];
				stamp = format.Stamps[(int)p];
			}
			Cell cell = GetCell(col, row, false);
			if (cell != null && cell.Format.Stamps[(int)p] > stamp)
				value = cell.Format.Values[(int)p];
			return value;
		}

		private object Get(P p)
		{
			return Resolve(mCol, mRow, p);
		}

		private CellTypeConstants CellTypeOf(int col, int row)
		{
			object v = Resolve(col, row, P.CellType);
			return v == null ? CellTypeConstants.CellTypeEdit : (CellTypeConstants)v;
		}

		private short DecimalsOf(int col, int row)
		{
			object v = Resolve(col, row, P.TypeFloatDecimalPlaces);
			return v == null ? (short)2 : (short)v;
		}

		// numbers are right-aligned unless an alignment was set
		private TypeHAlignConstants HAlignOf(int col, int row)
		{
			object v = Resolve(col, row, P.TypeHAlign);
			if (v != null) return (TypeHAlignConstants)v;
			CellTypeConstants type = CellTypeOf(col, row);
			return type == CellTypeConstants.CellTypeFloat || type == CellTypeConstants.CellTypeInteger
				? TypeHAlignConstants.TypeHAlignRight : TypeHAlignConstants.TypeHAlignLeft;
		}

		private Font GetFont(int col, int row)
		{
			Font font = Font;
			object name = Resolve(col, row, P.FontName), size = Resolve(col, row, P.FontSize);
			object bold = Resolve(col, row, P.FontBold), italic = Resolve(col, row, P.FontItalic);
			object strike = Resolve(col, row, P.FontStrikethru), under = Resolve(col, row, P.FontUnderline);
			if (name == null && size == null && bold == null && italic == null && strike == null && under == null)
				return font;
			FontStyle style = FontStyle.Regular;
			if (bold == null ? font.Bold : (bool)bold) style |= FontStyle.Bold;
			if (italic == null ? font.Italic : (bool)italic) style |= FontStyle.Italic;
			if (strike == null ? font.Strikeout : (bool)strike) style |= FontStyle.Strikeout;
			if (under == null ? font.Underline : (bool)under) style |= FontStyle.Underline;
			string fontName = name == null ? font.Name : (string)name;
			float fontSize = size == null ? font.SizeInPoints : (float)size;
			if (fontSize <= 0) fontSize = font.SizeInPoints;
			string key = fontName + "|" + fontSize.ToString(CultureInfo.InvariantCulture) + "|" + (int)style;
			Font made;
			if (!mFonts.TryGetValue(key, out made))
			{
				made = new Font(fontName, fontSize, style, GraphicsUnit.Point, font.GdiCharSet);
				mFonts[key] = made;
			}
			return made;
		}

		// inserts (insert) or removes count keys from first on, moving the later ones, and drops keys past max
		private static Dictionary<int, T> Shift<T>(Dictionary<int, T> items, int first, int count, bool insert, int max)
		{
			Dictionary<int, T> result = new Dictionary<int, T>();
			foreach (KeyValuePair<int, T> item in items)
			{
				int key = item.Key;
				if (key >= first)
				{
					if (insert) key += count;
					else if (key < first + count) continue;
					else key -= count;
				}
				if (key <= max) result[key] = item.Value;
			}
			return result;
		}

		#endregion

		#region Layout

		private void Changed()
		{
			mRowPixels.Clear();
			mLayoutDirty = true;
			if (mReDraw) Invalidate();
		}

		private int ColPixels(int col)
		{
			bool hidden;
			if (col > 0 && mHiddenCols.TryGetValue(col, out hidden) && hidden) return 0;
			return Math.Max(0, (int)Math.Round(get_ColWidth(col) * 120.0 / mTwipsPerPixel));
		}

		private int RowPixels(int row)
		{
			int pixels;
			if (!mRowPixels.TryGetValue(row, out pixels))
			{
				pixels = Math.Max(0, (int)Math.Round(get_RowHeight(row) * 20.0 / mTwipsPerPixel));
				mRowPixels[row] = pixels;
			}
			return pixels;
		}

		// height the largest font of the row needs, in pixels
		private int FontRowPixels(int row)
		{
			int height = GetFont(-1, row).Height;
			Dictionary<int, Cell> cols;
			if (mCells.TryGetValue(row, out cols))
			{
				foreach (int col in cols.Keys)
					height = Math.Max(height, GetFont(col, row).Height);
			}
			return height + 4;
		}

		private Rectangle CellArea
		{
			get
			{
				return new Rectangle(0, 0, ClientSize.Width - (mVScroll.Visible ? mVScroll.Width : 0),
					ClientSize.Height - (mHScroll.Visible ? mHScroll.Height : 0));
			}
		}

		private int FrozenRows
		{
			get { return Math.Min(mRowsFrozen, mMaxRows); }
		}

		// header row, frozen rows, then the rows from TopRow that reach into the height
		private List<Band> RowBands(int height)
		{
			List<Band> bands = new List<Band>();
			int y = 0;
			if (mDisplayColHeaders) AddBand(bands, 0, ref y, RowPixels(0));
			for (int r = 1; r <= FrozenRows; r++) AddBand(bands, r, ref y, RowPixels(r));
			for (int r = Math.Max(mTopRow, FrozenRows + 1); r <= mMaxRows && y < height; r++)
				AddBand(bands, r, ref y, RowPixels(r));
			return bands;
		}

		private List<Band> ColBands(int width)
		{
			List<Band> bands = new List<Band>();
			int x = 0;
			if (mDisplayRowHeaders) AddBand(bands, 0, ref x, ColPixels(0));
			for (int c = Math.Max(1, mLeftCol); c <= mMaxCols && x < width; c++)
			{
				int size = ColPixels(c);
				if (size > 0) AddBand(bands, c, ref x, size);
			}
			return bands;
		}

		private static void AddBand(List<Band> bands, int index, ref int pos, int size)
		{
			Band band = new Band();
			band.Index = index;
			band.Pos = pos;
			band.Size = size;
			bands.Add(band);
			pos += size;
		}

		private void ClampScroll()
		{
			mTopRow = Math.Max(FrozenRows + 1, Math.Min(mTopRow, Math.Max(FrozenRows + 1, mMaxRows)));
			mLeftCol = Math.Max(1, Math.Min(mLeftCol, Math.Max(1, mMaxCols)));
		}

		// scrolls until the cell is wholly in view
		private void EnsureVisible(int col, int row)
		{
			Rectangle area = CellArea;
			if (row > FrozenRows)
			{
				if (row < mTopRow) mTopRow = row;
				while (mTopRow < row && !FullyShown(RowBands(area.Height), row, area.Height)) mTopRow++;
			}
			if (col < mLeftCol) mLeftCol = col;
			while (mLeftCol < col && !FullyShown(ColBands(area.Width), col, area.Width)) mLeftCol++;
			ClampScroll();
		}

		private static bool FullyShown(List<Band> bands, int index, int limit)
		{
			foreach (Band band in bands)
			{
				if (band.Index == index) return band.Pos + band.Size <= limit;
			}
			return false;
		}

		// scroll bars as the cells need them (or always, unless ScrollBarExtMode)
		private void UpdateScrollBars()
		{
			mUpdatingBars = true;
			try
			{
				ClampScroll();
				int height = mDisplayColHeaders ? RowPixels(0) : 0;
				for (int r = 1; r <= mMaxRows; r++) height += RowPixels(r);
				int width = mDisplayRowHeaders ? ColPixels(0) : 0;
				for (int c = 1; c <= mMaxCols; c++) width += ColPixels(c);
				bool vAllowed = mScrollBars == ScrollBarsConstants.ScrollBarsVertical || mScrollBars == ScrollBarsConstants.ScrollBarsBoth;
				bool hAllowed = mScrollBars == ScrollBarsConstants.ScrollBarsHorizontal || mScrollBars == ScrollBarsConstants.ScrollBarsBoth;
				bool vNeeded = height > ClientSize.Height;
				bool hNeeded = width > ClientSize.Width - (vNeeded && vAllowed ? mVScroll.Width : 0);
				vNeeded = height > ClientSize.Height - (hNeeded && hAllowed ? mHScroll.Height : 0);
				mVScroll.Visible = vAllowed && (vNeeded || !mScrollBarExtMode);
				mHScroll.Visible = hAllowed && (hNeeded || !mScrollBarExtMode);

				Rectangle area = CellArea;
				int shownRows = 0;
				foreach (Band band in RowBands(area.Height))
				{
					if (band.Index > FrozenRows && band.Pos + band.Size <= area.Height) shownRows++;
				}
				mVScroll.Minimum = FrozenRows + 1;
				mVScroll.Maximum = Math.Max(FrozenRows + 1, mMaxRows);
				mVScroll.LargeChange = Math.Max(1, shownRows);
				mVScroll.Value = Math.Max(mVScroll.Minimum, Math.Min(mTopRow, mVScroll.Maximum));
				int shownCols = 0;
				foreach (Band band in ColBands(area.Width))
				{
					if (band.Index > 0 && band.Pos + band.Size <= area.Width) shownCols++;
				}
				mHScroll.Minimum = 1;
				mHScroll.Maximum = Math.Max(1, mMaxCols);
				mHScroll.LargeChange = Math.Max(1, shownCols);
				mHScroll.Value = Math.Max(1, Math.Min(mLeftCol, mHScroll.Maximum));
			}
			finally
			{
				mUpdatingBars = false;
			}
		}

		private void ScrollValueChanged(object sender, EventArgs e)
		{
			if (mUpdatingBars) return;
			mTopRow = mVScroll.Value;
			mLeftCol = mHScroll.Value;
			ClampScroll();
			Invalidate();
		}

		// the cell (or header, index 0) under the point
		private bool HitTest(Point point, out int col, out int row)
		{
			col = row = -1;
			Rectangle area = CellArea;
			if (!area.Contains(point)) return false;
			foreach (Band band in ColBands(area.Width))
			{
				if (point.X >= band.Pos && point.X < band.Pos + band.Size) col = band.Index;
			}
			foreach (Band band in RowBands(area.Height))
			{
				if (point.Y >= band.Pos && point.Y < band.Pos + band.Size) row = band.Index;
			}
			return col >= 0 && row >= 0;
		}

		#endregion

		#region Painting

		private bool RowMode
		{
			get
			{
				return mOperationMode != OperationModeConstants.OperationModeNormal;
			}
		}

		private bool IsSelected(int col, int row)
		{
			if (RowMode && row == ActiveRow) return true;
			if (!mHasSel) return false;
			bool inCols = mSelCol == -1 || mSelCol2 == -1 || (col >= Math.Min(mSelCol, mSelCol2) && col <= Math.Max(mSelCol, mSelCol2));
			bool inRows = mSelRow == -1 || mSelRow2 == -1 || (row >= Math.Min(mSelRow, mSelRow2) && row <= Math.Max(mSelRow, mSelRow2));
			return inCols && inRows;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (mLayoutDirty)
			{
				mLayoutDirty = false;
				UpdateScrollBars();
			}
			Graphics g = e.Graphics;
			Rectangle area = CellArea;
			using (SolidBrush gray = new SolidBrush(mGrayAreaBackColor))
				g.FillRectangle(gray, area);
			List<Band> cols = ColBands(area.Width);
			List<Band> rows = RowBands(area.Height);
			foreach (Band r in rows)
			{
				foreach (Band c in cols)
					PaintCell(g, c.Index, r.Index, new Rectangle(c.Pos, r.Pos, c.Size, r.Size));
			}
			foreach (Band r in rows)
			{
				foreach (Band c in cols)
				{
					if (r.Index > 0 && c.Index > 0)
						PaintBorders(g, c.Index, r.Index, new Rectangle(c.Pos, r.Pos, c.Size, r.Size));
				}
			}
			if (!RowMode && Focused)
			{
				foreach (Band r in rows)
				{
					foreach (Band c in cols)
					{
						if (r.Index == ActiveRow && c.Index == mActiveCol)
							ControlPaint.DrawFocusRectangle(g, new Rectangle(c.Pos, r.Pos, c.Size, r.Size));
					}
				}
			}
			if (mBorderStyle == BorderStyleConstants.BorderStyleFixedSingle)
				ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDarkDark, ButtonBorderStyle.Solid);
		}

		private void PaintCell(Graphics g, int col, int row, Rectangle rect)
		{
			Font font = GetFont(col, row);
			TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding;
			if (col == 0 || row == 0)
			{
				g.FillRectangle(SystemBrushes.Control, rect);
				g.DrawLine(SystemPens.ControlDark, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
				g.DrawLine(SystemPens.ControlDark, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
				string text = DisplayText(col, row);
				if (text.Length == 0 && col != row)
					text = row == 0 ? ColumnLetters(col) : row.ToString(CultureInfo.InvariantCulture);
				TextRenderer.DrawText(g, text, font, rect, SystemColors.ControlText, flags | TextFormatFlags.HorizontalCenter);
				return;
			}
			bool selected = IsSelected(col, row);
			object back = Resolve(col, row, P.BackColor);
			object fore = Resolve(col, row, P.ForeColor);
			Color backColor = selected ? mSelBackColor : (back == null ? SystemColors.Window : (Color)back);
			Color foreColor = selected && !mSelForeColor.IsEmpty ? mSelForeColor : (fore == null ? SystemColors.WindowText : (Color)fore);
			using (SolidBrush brush = new SolidBrush(backColor))
				g.FillRectangle(brush, rect);
			string value = DisplayText(col, row);
			if (value.Length > 0)
			{
				TypeHAlignConstants align = HAlignOf(col, row);
				if (align == TypeHAlignConstants.TypeHAlignRight) flags |= TextFormatFlags.Right;
				else if (align == TypeHAlignConstants.TypeHAlignCenter) flags |= TextFormatFlags.HorizontalCenter;
				Rectangle textRect = new Rectangle(rect.Left + TEXT_PAD, rect.Top, rect.Width - 2 * TEXT_PAD - 1, rect.Height - 1);
				TextRenderer.DrawText(g, value, font, textRect, foreColor, flags);
			}
			using (Pen grid = new Pen(mGridColor))
			{
				if (mGridShowHoriz) g.DrawLine(grid, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
				if (mGridShowVert) g.DrawLine(grid, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
			}
		}

		private void PaintBorders(Graphics g, int col, int row, Rectangle rect)
		{
			int right = rect.Right - 1, bottom = rect.Bottom - 1;
			PaintSide(g, Resolve(col, row, P.BorderLeft) as Border, rect.Left, rect.Top, rect.Left, bottom);
			PaintSide(g, Resolve(col, row, P.BorderRight) as Border, right, rect.Top, right, bottom);
			PaintSide(g, Resolve(col, row, P.BorderTop) as Border, rect.Left, rect.Top, right, rect.Top);
			PaintSide(g, Resolve(col, row, P.BorderBottom) as Border, rect.Left, bottom, right, bottom);
		}

		private static void PaintSide(Graphics g, Border border, int x1, int y1, int x2, int y2)
		{
			if (border == null || border.Style == CellBorderStyleConstants.CellBorderStyleBlank) return;
			using (Pen pen = new Pen(border.Color))
			{
				switch (border.Style)
				{
					case CellBorderStyleConstants.CellBorderStyleDash:
					case CellBorderStyleConstants.CellBorderStyleFineDash:
						pen.DashStyle = DashStyle.Dash;
						break;
					case CellBorderStyleConstants.CellBorderStyleDot:
					case CellBorderStyleConstants.CellBorderStyleFineDot:
						pen.DashStyle = DashStyle.Dot;
						break;
					case CellBorderStyleConstants.CellBorderStyleDashDot:
					case CellBorderStyleConstants.CellBorderStyleFineDashDot:
						pen.DashStyle = DashStyle.DashDot;
						break;
					case CellBorderStyleConstants.CellBorderStyleDashDotDot:
					case CellBorderStyleConstants.CellBorderStyleFineDashDotDot:
						pen.DashStyle = DashStyle.DashDotDot;
						break;
				}
				g.DrawLine(pen, x1, y1, x2, y2);
			}
		}

		// A, B, ..., Z, AA, AB, ...
		private static string ColumnLetters(int col)
		{
			string letters = "";
			for (; col > 0; col = (col - 1) / 26)
				letters = (char)('A' + (col - 1) % 26) + letters;
			return letters;
		}

		private void UpdateCursor()
		{
			if (mCursorType != CursorTypeConstants.CursorTypeDefault) return;
			switch (mCursorStyle)
			{
				case CursorStyleConstants.CursorStyleArrow: Cursor = Cursors.Arrow; break;
				case CursorStyleConstants.CursorStyleDefColResize: Cursor = Cursors.VSplit; break;
				case CursorStyleConstants.CursorStyleDefRowResize: Cursor = Cursors.HSplit; break;
				case CursorStyleConstants.CursorStyleDefault: Cursor = Cursors.Default; break;
			}
		}

		#endregion

		#region Input

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			using (Graphics g = CreateGraphics())
			{
				if (g.DpiX > 0) mTwipsPerPixel = 1440f / g.DpiX;
			}
			Changed();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			Changed();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			mLayoutDirty = true;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		private static short ShiftMask(Keys modifiers)
		{
			short shift = 0;
			if ((modifiers & Keys.Shift) != 0) shift |= 1;
			if ((modifiers & Keys.Control) != 0) shift |= 2;
			if ((modifiers & Keys.Alt) != 0) shift |= 4;
			return shift;
		}

		private static short ButtonMask(MouseButtons buttons)
		{
			short button = 0;
			if ((buttons & MouseButtons.Left) != 0) button |= 1;
			if ((buttons & MouseButtons.Right) != 0) button |= 2;
			if ((buttons & MouseButtons.Middle) != 0) button |= 4;
			return button;
		}

		// the user moves the active cell: LeaveRow first when the row changes
		private void MoveActive(int col, int row)
		{
			if (row != ActiveRow && LeaveRow != null)
				LeaveRow(this, new _DSpreadEvents_LeaveRowEvent(ActiveRow, row));
			mActiveCol = col;
			mActiveRow = row;
			mHasSel = false;
			EnsureVisible(col, row);
			mLayoutDirty = true;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (CanFocus) Focus();
			int col, row;
			if (!HitTest(e.Location, out col, out row)) col = row = -1;
			mDownCol = col;
			mDownRow = row;
			if (e.Button == MouseButtons.Left && col >= 1 && row >= 1)
				MoveActive(col, row);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left && mDownRow >= 0 && ClickEvent != null)
				ClickEvent(this, new _DSpreadEvents_ClickEvent(mDownCol, mDownRow));
			mDownCol = mDownRow = -1;
			if (MouseUpEvent != null)
				MouseUpEvent(this, new _DSpreadEvents_MouseUpEvent(ButtonMask(e.Button), ShiftMask(ModifierKeys), e.X, e.Y));
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			int col, row;
			if (e.Button == MouseButtons.Left && HitTest(e.Location, out col, out row) && DblClick != null)
				DblClick(this, new _DSpreadEvents_DblClickEvent(col, row));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (MouseMoveEvent != null)
				MouseMoveEvent(this, new _DSpreadEvents_MouseMoveEvent(ButtonMask(e.Button), ShiftMask(ModifierKeys), e.X, e.Y));
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			mTopRow -= e.Delta / 120 * 3;
			ClampScroll();
			mLayoutDirty = true;
			Invalidate();
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Home:
				case Keys.End:
				case Keys.Return:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		// KeyDownEvent comes before the active cell moves
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (KeyDownEvent != null)
				KeyDownEvent(this, new _DSpreadEvents_KeyDownEvent((short)e.KeyCode, ShiftMask(e.Modifiers)));
			if (mMaxRows < 1 || mMaxCols < 1) return;
			int col = mActiveCol, row = ActiveRow;
			int page = Math.Max(1, mVScroll.LargeChange);
			switch (e.KeyCode)
			{
				case Keys.Up: row--; break;
				case Keys.Down: row++; break;
				case Keys.PageUp: row -= page; break;
				case Keys.PageDown: row += page; break;
				case Keys.Left: col = NextShownCol(col, -1); break;
				case Keys.Right: col = NextShownCol(col, 1); break;
				case Keys.Home: col = NextShownCol(0, 1); break;
				case Keys.End: col = NextShownCol(mMaxCols + 1, -1); break;
				case Keys.C:
					if (e.Control && mAutoClipboard) CopyToClipboard();
					return;
				default:
					return;
			}
			row = Math.Max(1, Math.Min(row, mMaxRows));
			if (row != ActiveRow || col != mActiveCol)
				MoveActive(col, row);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if (KeyUpEvent != null)
				KeyUpEvent(this, new _DSpreadEvents_KeyUpEvent((short)e.KeyCode, ShiftMask(e.Modifiers)));
		}

		// the next column from col in the direction step that is not hidden, or col when there is none
		private int NextShownCol(int col, int step)
		{
			for (int c = col + step; c >= 1 && c <= mMaxCols; c += step)
			{
				if (ColPixels(c) > 0) return c;
			}
			return Math.Max(1, Math.Min(col, mMaxCols));
		}

		private void CopyToClipboard()
		{
			int c1 = mActiveCol, c2 = mActiveCol, r1 = ActiveRow, r2 = ActiveRow;
			if (mHasSel)
			{
				c1 = mSelCol == -1 || mSelCol2 == -1 ? 1 : Math.Min(mSelCol, mSelCol2);
				c2 = mSelCol == -1 || mSelCol2 == -1 ? mMaxCols : Math.Max(mSelCol, mSelCol2);
				r1 = mSelRow == -1 || mSelRow2 == -1 ? 1 : Math.Min(mSelRow, mSelRow2);
				r2 = mSelRow == -1 || mSelRow2 == -1 ? mMaxRows : Math.Max(mSelRow, mSelRow2);
			}
			StringBuilder text = new StringBuilder();
			for (int r = r1; r <= Math.Min(r2, mMaxRows); r++)
			{
				for (int c = c1; c <= Math.Min(c2, mMaxCols); c++)
				{
					if (c > c1) text.Append('\t');
					text.Append(DisplayText(c, r));
				}
				text.Append("\r\n");
			}
			try
			{
				Clipboard.SetText(text.ToString());
			}
			catch (System.Runtime.InteropServices.ExternalException)
			{
				// the clipboard is held by another program: nothing is copied
			}
		}

		#endregion
	}
}
