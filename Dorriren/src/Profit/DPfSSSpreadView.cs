/*
 * Shows a snapshot list of instruments in a read-only spreadsheet control, one header row plus one
 * row per snapshot item, and supports printing, CSV clipboard copy, colour themes and font
 * changes. The inherited snapshot logic drives it: Initialize builds the item list and blanks
 * every row through SpreadClear, and each data change arrives through SpreadUpdate, which writes
 * the texts and colours the row by the sign and status of its net change. Whenever text widths may
 * have changed, Form_Resize refits column widths and centres the grid vertically. That refit uses
 * the twips-per-pixel factor mCnv, which is set only in the Load handler. Printing keeps its
 * position in mRow across PrintPage calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Dorriren.Profit;
using Dorriren.Core;
using static Dorriren.Core.DPLModel;
using FPSpread;

namespace Dorriren.Profit
{
	/// <summary>
	/// ｽﾌﾟﾚｯﾄﾞｼｰﾄ表示ｸﾗｽ
	/// </summary>
	public class DPfSSSpreadView : Dorriren.Profit.DPfSSView , IColorChangeable , IPrintable , IMasterUpdateable , ICopyable , IFontable_v
	{
		#region ﾌｯﾀ外部宣言
		
		/// <summary>色変更で変更する色のﾀｲﾌﾟ</summary>
		private enum COLOR_TYPE
		{
			/// <summary>
			/// Each value, turned into a string, is the key passed to
			/// mSetupColor.GetColorCode("other","snapshot",key): FORE is "1", BACK is "2", and the
			/// unnumbered members follow in order, so STOP_L_FORE is "13". Reordering or inserting
			/// members changes which stored colour every later member reads.
			/// </summary>
			FORE = 1,				// 前景色
			BACK = 2,				// 背景色
			RATE_EQUAL_FORE,		// 騰落率:同値
			RATE_EQUAL_REV_FORE,	// 騰落率:同値(反転)前景色
			RATE_EQUAL_REV_BACK,	// 騰落率:同値(反転)背景色
			RATE_PLUS_FORE,			// 騰落率:＋値
			RATE_PLUS_REV_FORE,		// 騰落率:＋値(反転)前景色
			RATE_PLUS_REV_BACK,		// 騰落率:＋値(反転)背景色
			RATE_MINUS_FORE,		// 騰落率:﹣値
			RATE_MINUS_REV_FORE,	// 騰落率:﹣値(反転)前景色
			RATE_MINUS_REV_BACK,	// 騰落率:﹣値(反転)背景色
			STOP_H_FORE,			// Hストップ値
			STOP_L_FORE				// Lストップ値
		}
		
		// ｽﾌﾟﾚｯﾄﾞの列
		private enum COL_FORMAT
		{
			/// <summary>
			/// Values are the 1-based spreadsheet column numbers. The order here fixes the
			/// on-screen column order and must stay within SPR_COL_COUNT, because loops run from
			/// column 1 to MaxCols.
			/// </summary>
			StockName = 1, // 銘柄名
			ContractMonth ,// 限月
			Price,	   // 現在値
			NetChange, // 前日比
			Date,	   // 取引日
			Time	   // 日時/場
		}

		/// <summary>ｽﾌﾟﾚｯﾄﾞの列数</summary>
		private const int SPR_COL_COUNT = 6;
		/// <summary>ｽﾌﾟﾚｯﾄﾞのﾍｯﾀﾞの行</summary>
		private const int SPR_HEADER_ROW_INDEX = 1;
		/// <summary>ｽﾌﾟﾚｯﾄﾞ上余白</summary>
		private const int SPR_TOP_MARGIN = 10;
		/// <summary>ｽﾌﾟﾚｯﾄﾞ左余白</summary>
		private const int SPR_LEFT_MARGIN = 10;
		/// <summary>ｽﾌﾟﾚｯﾄﾞ右余白</summary>
		private const int SPR_RIGHT_MARGIN = 10;
		/// <summary>ｽﾌﾟﾚｯﾄﾞ余白の最大値</summary>
		private const int SPR_MAX_COL_MARGIN = 40;

		/// <summary>最小フォントサイズ</summary>
		private const float MIN_FONT_SIZE = 7.5f;
		/// <summary>中フォントサイズ</summary>
		private const float MID_FONT_SIZE = 9f;
		/// <summary>最大フォントサイズ</summary>
		private const float HIGH_FONT_SIZE = 12f;
		
		/// <summary>MMツイップ変換定数</summary>
		private const int TWIPS_BASE = 1440;
			
		/// <summary>ｻﾌﾞﾍｯﾀﾞ余白Y座標</summary>
		private const int SUB_HEADER_MARGIN_Y = 5;
		/// <summary>列ﾍｯﾀﾞ余白Y座標</summary>
		private const int ROW_HEADER_MARGIN_Y = 5;
		/// <summary>列ﾍｯﾀﾞ線余白Y座標</summary>
		private const int ROW_HEADER_LINE_MARGIN_Y = 3;
		/// <summary>左右余白</summary>
		private const int LEFT_RIGHT_MARGIN = 10;
		/// <summary>行余白Y座標</summary>
		private const int ROW_MARGIN_Y = 5;

		/// <summary>印刷時の銘柄名の列幅</summary>
		private enum PRINT_COL_WIDTH
		{
			/// <summary>
			/// Percentages of the printable width. They add up to 30+8+15+15+17+15 = 100, so the
			/// last right-aligned column ends exactly at the right inner margin.
			/// </summary>
			STOCK_NAME = 30,	// 銘柄名
			CONTRACT_MONTH = 8,	// 限月
			PRICE = 15,			// 現在値
			NET_CHANGE = 15,	// 前日比
			DATE = 17,			// 取引日
			TIME = 15			// 日時/場
		};
		
		/// <summary>印刷時の最大余白</summary>
		private const int PRINT_MAX_MARGIN = 650;
		
		#endregion		
		
		#region フィールド

		/// <summary>印刷時の現在行</summary>
		private int mRow;
		/// <summary>ｽﾌﾟﾚｯﾄﾞ</summary>
		private AxFPSpread.AxvaSpread mSpread;
		
		/// <summary>色設定</summary>
		private DSetupColor mSetupColor = new DSetupColor();
		/// <summary>ﾌﾟﾘﾝﾀ解像度</summary>
		private int mCnv = 0;
		/// <summary>保存フォントサイズ</summary>
		private float mSaveFontSize = 0;
		
		#endregion		
		
		#region 初期化処理

		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public DPfSSSpreadView()
		{
		}

		/// <summary>
		/// 用途別コンストラクタ
		/// </summary>
		/// <param name="fstatus">フォーム状態</param>
		public DPfSSSpreadView(DFormStatus fstatus) : base(fstatus)
		{
			// mSpread must exist before SpreadInit and Initialize touch it, and the menu is built
			// before the view shows.
			InitializeComponent();
			CreateRightClickMenu();
			
			// タイトル設定
			this.Text = "スナップショット - " + GetTitleCaption();

			// First data row for printing. Row 1 is the column header, so body rows start at 2.
			mRow = 2;
			// SpreadInit sets up the fixed header row first. Initialize then sizes the body from
			// the item list and ends by applying colours.
			SpreadInit();
			Initialize();
		}
		
		#endregion
		
		#region Windowsフォーム デザイナで生成されたコード
		
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new 
				System.Resources.ResourceManager(typeof(DPfSSSpreadView));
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
			// DPfSSSpreadView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mSpread});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DPfSSSpreadView";
			this.Resize += new System.EventHandler(this.Form_Resize);
			this.Load += new System.EventHandler(this.DPfSSSpreadView_Load);
			this.VisibleChanged += new System.EventHandler(this.DPfSSSpreadView_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		#region ｽﾌﾟﾚｯﾄﾞ初期化

		/// <summary>
		/// ｽﾌﾟﾚｯﾄﾞの初期化
		/// </summary>
		private void SpreadInit()
		{
			// ReDraw stays off while many cell properties change, so the grid repaints once at the
			// end.
			mSpread.ReDraw = false;	// 再描画禁止
			mSpread.OperationMode = OperationModeConstants.OperationModeRead;	// 読み取り専用モードで動作
			mSpread.NoBorder = true;	// ボーダーなし
			mSpread.CursorStyle = CursorStyleConstants.CursorStyleArrow;	// 矢印
			mSpread.CursorType = CursorTypeConstants.CursorTypeDefault;		// Default
			mSpread.ScrollBars = ScrollBarsConstants.ScrollBarsBoth;	// 縦横スクロールバーを許可
			mSpread.ScrollBarExtMode = true;			// 右余白は余分なスクロール領域とする
			mSpread.ScrollBarTrack = ScrollBarTrackConstants.ScrollBarTrackBoth;	// つまみをそのまま表示
			mSpread.DisplayColHeaders = false;	// 列,行のヘッダを表示しない
			mSpread.DisplayRowHeaders = false;
			mSpread.GridShowHoriz = false;		// グリッドを表示しない
			mSpread.GridShowVert = false;
			mSpread.BorderStyle = BorderStyleConstants.BorderStyleNone;	// ﾎﾞｰﾀﾞｰなし
			mSpread.SelectBlockOptions = 0;		// 選択不可
			mSpread.AutoClipboard	= false;	// クリップボード自動使用不可
			// Leaves 20 pixels, the sum of SPR_LEFT_MARGIN and SPR_RIGHT_MARGIN. Form_Resize later
			// recomputes this same width.
			mSpread.Width = this.Width - 20;

			// ｺﾝﾄﾛｰﾙ初期化
			mSpread.MaxCols = SPR_COL_COUNT;
			// Only the header row exists until Initialize resets MaxRows to the item count plus
			// one.
			mSpread.MaxRows = 1;
			// Col = -1 together with Row = 1 selects the whole header row, so the border and
			// colour settings below apply to every header cell.
			mSpread.Col = -1;
			mSpread.Row = SPR_HEADER_ROW_INDEX;
			mSpread.RowsFrozen = 1;		// ﾍｯﾀﾞ部固定

			// ヘッダ部を背景色で塗りつぶし
			mSpread.CellBorderType = (short)CellBorderTypeConstants.CellBorderTypeBottom;		// ﾎﾞｰﾀﾞ下線
			// The header underline uses the foreground colour (key "1"), and ColorChange sets it
			// again when the theme changes.
			mSpread.CellBorderColor = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.FORE).ToString());
			mSpread.CellBorderStyle = CellBorderStyleConstants.CellBorderStyleSolid;
			mSpread.Action = ActionConstants.ActionSetCellBorder;	// セル罫線設定
			mSpread.CellType = CellTypeConstants.CellTypeEdit;		// ｴﾃﾞｨｯﾄ
			mSpread.ForeColor = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.FORE).ToString());

			// ヘッダー部
			mSpread.Row = 1;
			// Header captions pass through FontFormat so they get the same trailing padding as
			// body text for the current user font style.
			mSpread.Col = (int)COL_FORMAT.StockName; mSpread.Text = FontFormat("銘柄名",((IFontable_fs)FormStatus).UserFont); mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignCenter;
			mSpread.Col = (int)COL_FORMAT.ContractMonth; mSpread.Text = FontFormat("限月",((IFontable_fs)FormStatus).UserFont); mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignLeft;
			mSpread.Col = (int)COL_FORMAT.Price; mSpread.Text = FontFormat("現在値",((IFontable_fs)FormStatus).UserFont); mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
			mSpread.Col = (int)COL_FORMAT.NetChange; mSpread.Text = FontFormat("前日比",((IFontable_fs)FormStatus).UserFont); mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
			mSpread.Col = (int)COL_FORMAT.Date; mSpread.Text = FontFormat("取引日",((IFontable_fs)FormStatus).UserFont); mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
			mSpread.Col = (int)COL_FORMAT.Time; mSpread.Text = FontFormat("日時/場",((IFontable_fs)FormStatus).UserFont); mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
			
			mSpread.ReDraw = true;	// 再描画許可
		}
		/// <summary>
		/// ｽﾌﾟﾚｯﾄﾞ初期化
		/// </summary>
		protected override void Initialize()
		{
			// Resetting the saved size marks that no automatic font size has been chosen yet for
			// the new item list.
			mSaveFontSize = 0;
			// ｽﾅｯﾌﾟｼｮｯﾄﾘｽﾄの作成
			mSnapShotItemArray = CreateSnapShotItemArray();
			
			// ｽﾌﾟﾚｯﾄﾞ設定
			mSpread.ReDraw = false;
			// One extra row for the header. Item RowIndex 0 maps to spreadsheet row 2 everywhere
			// else in this class.
			mSpread.MaxRows = mSnapShotItemArray.Count + 1;
			// データの初期化
			foreach (DSnapShotItem item in mSnapShotItemArray)
			{
				// Each item is reset and its row is blanked to "-" placeholders before any data
				// arrives.
				item.Clear();
				SpreadClear(item);
			}

			// 右
			mSpread.Row = 2;
			// Each block below selects rows 2 to MaxRows of one column, turns BlockMode on so
			// TypeHAlign applies to the whole range, and turns it off before the next range is
			// chosen.
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.Col = (int)COL_FORMAT.Price;
			mSpread.Col2 = (int)COL_FORMAT.Price;
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;

			// 右
			mSpread.Row = 2;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.Col = (int)COL_FORMAT.NetChange;
			mSpread.Col2 = (int)COL_FORMAT.NetChange;
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;

			mSpread.Row = 2;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.Col = (int)COL_FORMAT.Date;
			mSpread.Col2 = (int)COL_FORMAT.Date;
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;

			mSpread.Row = 2;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.Col = (int)COL_FORMAT.Time;
			mSpread.Col2 = (int)COL_FORMAT.Time;
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;

			mSpread.ReDraw = true;
			// Colours are applied last. ColorChange calls SpreadUpdate for every item, so the rows
			// are immediately rewritten from the freshly cleared items.
			ColorChange(new DSetupColor("other","snapshot"));
		}

		#endregion

		#endregion

		#region イベント処理
		
		#region Form_Resize
		/// <summary>
		/// ﾘｻｲｽﾞｲﾍﾞﾝﾄ
		/// </summary>
		private void Form_Resize(object sender, System.EventArgs e)
		{
			// The parameterless overload is also called directly from FontChange.
			Form_Resize();		
		}
		private void Form_Resize()
		{
			// Before the control's window exists (for example while Initialize runs inside the
			// constructor), property changes here would be premature, so the refit is skipped.
			if ((mSpread == null) ||(!mSpread.Created))
			{
				return;
			}

			// ﾌｫﾝﾄｻｲｽﾞ決定
			mSpread.ReDraw = false;
			
			// Same 20-pixel reduction as SpreadInit. Used only once mCnv is known.
			int sprWidth = this.Width - SPR_LEFT_MARGIN -SPR_RIGHT_MARGIN;
			float fontSize = MIN_FONT_SIZE;

			// ﾌｫﾝﾄ変更ﾓｰﾄﾞがﾕｰｻﾞｰ設定の場合
			if (DPfMainView.FontMode)
			{
				// With a user-chosen font, that font is copied onto every cell from row 1 to
				// MaxRows and column 1 to MaxCols, and no size is derived from the window width.
				mSpread.BlockMode = true;

				// ﾌｫﾝﾄｻｲｽﾞ設定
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
				// たまたまそうなったのを定数化
				// ﾕｰｻﾞｰ設定しないと大きい
				if (this.Width < 657) fontSize = MIN_FONT_SIZE;
				else if (this.Width < 803) fontSize = MID_FONT_SIZE;
				 else fontSize = HIGH_FONT_SIZE;

				// ﾌｫﾝﾄｻｲｽﾞ設定
				mSpread.BlockMode = true;
				// Row and Col of -1 with BlockMode select every cell in the sheet.
				mSpread.Row = -1;
				mSpread.Col = -1;
				mSpread.FontName	= ((IFontable_fs)FormStatus).BaseFont.Name;
				mSpread.FontSize	= fontSize;
				mSpread.BlockMode = false;
				((IFontable_fs)FormStatus).UserFont = new Font(((IFontable_fs)FormStatus).BaseFont.Name,fontSize,((IFontable_fs)FormStatus).BaseFont.Style,GraphicsUnit.Point,(Byte)128); 
				mSaveFontSize = fontSize;
			}

			// mCnv stays 0 until the Load handler runs, so column fitting and vertical centring
			// wait until then. A window narrower than 20 pixels is also skipped.
			if ((mCnv > 0) && (sprWidth > 0))
			{
				int sprColTwips = 0;	// ｽﾌﾟﾚｯﾄﾞの列の合計幅(twips)
				double colWidth = 0;	// 列の幅(文字数)
				int colTwips = 0;

				// 列の合計幅算出
				for(int cnt = 1;cnt <= mSpread.MaxCols;cnt++)
				{
					// Widest text in each column, in the control's column-width units. It is
					// converted to twips and then divided by mCnv to get pixels, which are summed
					// over all columns.
					colWidth = mSpread.get_MaxTextColWidth(cnt);
					mSpread.ColWidthToTwips((float)colWidth,ref colTwips);
					sprColTwips += colTwips / mCnv;
				}

				// 行と行の間をスペースを作る
				int colMargin = (sprWidth - sprColTwips) / SPR_COL_COUNT;	// 各1つ加算
				// 余白が40ﾋﾟｸｾﾙ以上ならば，40に固定
				if (colMargin > SPR_MAX_COL_MARGIN) colMargin = SPR_MAX_COL_MARGIN;

				// The spare width is shared equally among the six columns and capped at 40 pixels
				// each. For example, 680 pixels of grid with 500 pixels of text gives 30 pixels
				// per column. At 15 twips per pixel that is 450 twips, which is turned back into
				// character units and added to each column's text width.
				if (colMargin > 0)
				{
					// そのmm幅にするために必要な文字数を得る
					float charCount = 0;
					colTwips = colMargin * mCnv;
					mSpread.TwipsToColWidth(colTwips,ref charCount);
					for(int cnt = 1;cnt < SPR_COL_COUNT+1;cnt++)
					{
						colWidth = mSpread.get_MaxTextColWidth(cnt);
						if (charCount > 0)
							mSpread.set_ColWidth(cnt,(float)colWidth + charCount);
					}
				}
				else
				{
					// When the text is wider than the grid, each column shrinks to exactly its
					// text width and the scroll bars take up the overflow.
					for(int cnt = 1;cnt < SPR_COL_COUNT+1;cnt++)
					{
						colWidth = mSpread.get_MaxTextColWidth(cnt);
						mSpread.set_ColWidth(cnt,(float)colWidth);
					}
				}
				
				// 縦方向の中央揃えようにﾏｰｼﾞﾝを計算
				mSpread.RowHeightToTwips(SPR_HEADER_ROW_INDEX,(float)mSpread.get_RowHeight(SPR_HEADER_ROW_INDEX),ref colTwips);
				// Total grid height in pixels, assuming every row is as tall as the header row:
				// header row height in twips × row count ÷ mCnv.
				int colHeight = colTwips * mSpread.MaxRows;
				colHeight /= mCnv;
				int verticalMargin;
				// A grid at least as tall as the client area is pinned 10 pixels from the top and
				// cut to fit. Otherwise it is centred. For example, with a 400-pixel client area
				// and a 200-pixel grid, the top is at 100 and the height is 300.
				if (colHeight >= this.ClientSize.Height)
				{
					mSpread.Location = new Point(SPR_LEFT_MARGIN, SPR_TOP_MARGIN);
					mSpread.Height = this.ClientSize.Height - SPR_TOP_MARGIN;
				}
				else
				{
					verticalMargin = this.ClientSize.Height - colHeight;
					verticalMargin /= 2;
					if (verticalMargin > 0)
					{
						mSpread.Location = new Point(SPR_LEFT_MARGIN, verticalMargin);
						mSpread.Height = this.ClientSize.Height - verticalMargin;
					}
				}
				
				// The width is applied last, after the column widths have been set.
				mSpread.Width = sprWidth;
			}			
			
			mSpread.ReDraw = true;	// 再描画許可

		}
		#endregion
		#endregion

		#region SpreadUpdate
		/// <summary>
		/// ｽﾌﾟﾚｯﾄﾞ表示更新
		/// </summary>
		/// <param name="snapShotItem">UPDEX 3からのﾃﾞｰﾀ</param>	
		protected override void SpreadUpdate(DSnapShotItem snapShotItem)
		{
			// 再描画
			mSpread.ReDraw = false;
			
			// Converts the 0-based item index to a spreadsheet row: +1 for 1-based rows and +1
			// more to skip the header.
			mSpread.Row = snapShotItem.RowIndex + 1 + 1;
			// Set when any cell's text length changes. Only then is the costly column refit at the
			// end triggered.
			bool flgRedraw = false;
			
			// 限月
			mSpread.Col = (int)COL_FORMAT.ContractMonth;
			string strText = ContractMonthEdit(snapShotItem);
			if (strText.Length != mSpread.Text.Length)
				flgRedraw = true;
			mSpread.Text = FontFormat(strText,((IFontable_fs)FormStatus).UserFont);

			// ﾌﾟﾚｯﾄﾞ:日付
			mSpread.Col = (int)COL_FORMAT.Date;
			strText = snapShotItem.GetDate(snapShotItem.TradeType.TradeType);
			if (strText.Length != mSpread.Text.Length)
				flgRedraw = true;
			mSpread.Text = FontFormat(strText,((IFontable_fs)FormStatus).UserFont);
			
			// ﾌﾟﾚｯﾄﾞ:日時
			mSpread.Col = (int)COL_FORMAT.Time;
			strText = snapShotItem.GetTime(snapShotItem.TradeType.TradeType);
			if (strText.Length != mSpread.Text.Length)
				flgRedraw = true;
			mSpread.Text = FontFormat(strText,((IFontable_fs)FormStatus).UserFont);

			// ﾌﾟﾚｯﾄﾞ:騰落率
			int ret;
			Color fColor;
			Color bColor;	
			// Col = -1 makes the rate colours cover the whole row, including the stock name.
			mSpread.Col = -1;

			// 騰落率はWebNews対応で実値ではない場合がある
			if (snapShotItem.NetChange == null)
			{
				// With no net-change value, the colour depends only on the price status and is
				// always the "equal" colour set.
				ret = this.SelectRateNothingColor(snapShotItem.Price, out fColor, out bColor);
			}
			else
			{
				ret = this.SelectRateColor(snapShotItem.NetChange,out fColor,out bColor);
			}
			// fColor and bColor are always assigned, because both selectors set defaults before
			// any branch.
			mSpread.ForeColor = fColor;
			mSpread.BackColor = bColor;
			
			// 前日比は「－」固定
			mSpread.Col = (int)COL_FORMAT.NetChange;
			strText = snapShotItem.GetNetChange();
			if (strText.Length != mSpread.Text.Length)
				flgRedraw = true;
			mSpread.Text = FontFormat(strText,((IFontable_fs)FormStatus).UserFont);

			// ﾌﾟﾚｯﾄﾞ:現在値
			mSpread.Col = (int)COL_FORMAT.Price;
			// 現在値はWebNews対応で実値ではない場合がある
			strText = snapShotItem.GetPrice();
			// Text length is compared before FontFormat pads the value, while the cell holds
			// padded text. For italic styles, a value of the same length still counts as changed.
			if (strText.Length != mSpread.Text.Length) 
				flgRedraw = true;
			mSpread.Text = FontFormat(strText,((IFontable_fs)FormStatus).UserFont);

			// [2004.12.16] SRNo.C-3
			// 現在値がストップ値の場合，文字を赤色or青色にする
			if (snapShotItem.Price != null
				&& snapShotItem.NetChange != null
				&& snapShotItem.NetChange.Status == DPLDetails.DATA_STATUS.REAL)
			{
				mSpread.Col = -1;	// 現在値のみだが念のため行全体を指定
				// Stop colours override only the foreground from the rate colouring, and only for
				// real-status data with both price and net change present. Other signs keep the
				// rate colour.
				switch (snapShotItem.Price.SpecialSign)
				{
					case DPLDetails.SPECIAL_SIGN.STOP_H:
						mSpread.ForeColor = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.STOP_H_FORE).ToString());
						break;
					case DPLDetails.SPECIAL_SIGN.STOP_L:
						mSpread.ForeColor = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.STOP_L_FORE).ToString());
						break;
				}
			}

			// 更新ﾌﾗｸﾞをOFFにする
			snapShotItem.Update = false;

			// Form_Resize(this, null) is the same refit path as the resize event.
			if (flgRedraw)
				Form_Resize(this, null);

			mSpread.ReDraw = true;	// 再描画許可
		}

		/// <summary>
		/// ｽﾌﾟﾚｯﾄﾞ表示ｸﾘｱ
		/// </summary>
		/// <param name="snapShotItem">UPDEX 3からのﾃﾞｰﾀ</param>	
		protected override void SpreadClear(DPfSSView.DSnapShotItem snapShotItem)
		{
			mSpread.ReDraw = false;

			// Same row mapping as SpreadUpdate: RowIndex 0 → row 2.
			mSpread.Row = snapShotItem.RowIndex + 1 + 1;
			mSpread.Col = -1;
			// Row-wide default colours wipe any rate or stop colouring from earlier updates.
			mSpread.ForeColor = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.FORE).ToString());
			mSpread.BackColor = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.BACK).ToString());

			// 銘柄名
			mSpread.Col = (int)COL_FORMAT.StockName;
			mSpread.Text = FontFormat(snapShotItem.StockName, ((IFontable_fs)FormStatus).UserFont);

			// 限月
			mSpread.Col = (int)COL_FORMAT.ContractMonth;
			mSpread.Text = FontFormat(ContractMonthEdit(snapShotItem), ((IFontable_fs)FormStatus).UserFont);

			// 騰落率
			mSpread.Col = (int)COL_FORMAT.NetChange;
			mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			// 現在値
			mSpread.Col = (int)COL_FORMAT.Price;
			mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);
			
			// 日付
			mSpread.Col = (int)COL_FORMAT.Date;
			mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			// 日時
			mSpread.Col = (int)COL_FORMAT.Time;
			mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			snapShotItem.Update = false;	// ﾌﾗｯｸﾞ処理(Updateｆｌａｇ=False)で更新
			mSpread.ReDraw = true;

			// The refit runs unconditionally here, because the placeholder texts usually change
			// column widths.
			Form_Resize(this, null);
		}
		#endregion

		#region 右クリックメニュー作成

		/// <summary>右クリックメニューを作成し、ぶら下げる。</summary>
		private void CreateRightClickMenu()
		{
			// Menu order is Copy, separator, snapshot entries, separator, portfolio settings.
			this.ContextMenu = new ContextMenu();

			MenuItem menuItem = new MenuItem("コピー",new EventHandler(this.MenuCopy_Click));
			this.ContextMenu.MenuItems.Add(menuItem);

			MenuItem menuItemLine = new MenuItem("-");
			this.ContextMenu.MenuItems.Add(menuItemLine);
			
			// ｽﾅｯﾌﾟｼｮｯﾄ
			DMenuItemEx rootItem = new DMenuItemEx();

			// startup.iniのsnapshotの項目でメニューを作成する
			DMenuMaker maker = new DMenuMaker();
			// If the submenu cannot be built, the method stops here, and the menu keeps only Copy
			// and the first separator.
			if (!maker.SubMenuCreate("1", 
								((int)DConst.MENU_ID.SNAP_SHOT).ToString(),
								"0",
								rootItem,
								new EventHandler(this.SnapMenu_Click)))
			{
				return;
			}

			// 作成したサブメニューをコンテキストメニューに追加
			DMenuItemEx[] itemArray = new DMenuItemEx[rootItem.MenuItems.Count];
			// Items are copied into an array first, because AddRange takes an array and the items
			// move out of rootItem's collection.
			rootItem.MenuItems.CopyTo(itemArray,0);
			this.ContextMenu.MenuItems.AddRange(itemArray);

			MenuItem menuItemLine2 = new MenuItem("-");
			this.ContextMenu.MenuItems.Add(menuItemLine2);

			// ﾎﾟｰﾄﾌｫﾘｵ設定
			MenuItem menuItemPtf = new MenuItem("ポートフォリオ設定",new EventHandler(this.MenuPortfolioCfg_Click));
			this.ContextMenu.MenuItems.Add(menuItemPtf);
		}

		#endregion

		#region 限月の表示形式変換
		/// <summary>
		/// 限月をCSVデータのフォーマット形式にして返す
		/// </summary>
		/// <param name="snapShotItem">UPDEX 3からのﾃﾞｰﾀ</param>	
		/// <returns>"yy/MM"</returns>
		protected virtual string ContractMonthEdit(DPfSSView.DSnapShotItem snapShotItem)
		{
			// "-" is the fallback when there is no trade type, the trade type has no contract
			// month, the month is null or empty, or it cannot be parsed as a date.
			string stockCsvData = "-";
			// 限月は必須項目だがCYEN等だと存在しないので条件を入れる
			if (snapShotItem.TradeType != null)
			{
				if (snapShotItem.TradeType.ContractMonthExist && snapShotItem.ContractMonth != null && snapShotItem.ContractMonth != "")
				{
					try
					{
						// The result is a two-digit year and two-digit month separated by a slash.
						// A FormatException leaves the "-" fallback in place.
						stockCsvData = DFormatDateTime.ToString(DFormatDateTime.ToDate(snapShotItem.ContractMonth),"yy/MM");
					}
					catch (System.FormatException)
					{
					}
				}
			}
			return stockCsvData;
		}
		#endregion

		#region ColorChange

		/// <summary>
		/// 色変更(IColorChangableインターフェースの実装メソッド)
		/// </summary>
		/// <param name="setupcolor">色設定</param>
		public void ColorChange(DSetupColor setupcolor)
		{
			mSetupColor = (DSetupColor)setupcolor.Clone();
			
			// Row and Col of -1 cover the entire sheet, so the per-row rate colours are lost here
			// and rebuilt by the loop at the end.
			this.BackColor = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.BACK).ToString());
			mSpread.ReDraw = false;
			mSpread.Row = -1;
			mSpread.Col = -1;
			mSpread.BackColor = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.BACK).ToString());
			mSpread.GrayAreaBackColor = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.BACK).ToString());
			mSpread.SelBackColor = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.BACK).ToString());

			// ヘッダ部を背景色で塗りつぶし
			mSpread.Row = 1;
			mSpread.Col = -1;
			// The header row keeps the default foreground colour, and its bottom border is redrawn
			// in that colour by ActionSetCellBorder.
			mSpread.ForeColor = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.FORE).ToString());
			mSpread.Col = -1;
			mSpread.Row = 1;
			mSpread.CellBorderColor = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.FORE).ToString());
			mSpread.Action = ActionConstants.ActionSetCellBorder;	// セル罫線設定

			mSpread.ReDraw = true;
			
			// 各行の色情報を更新
			foreach (DSnapShotItem item in mSnapShotItemArray)
			{
				// Re-runs each row's update to reapply rate and stop colours with the new theme.
				// This needs mSnapShotItemArray to be already built, which Initialize does before
				// calling here.
				SpreadUpdate(item);
			}
		}
		#endregion

		#region ClipboardCopy
		/// <summary>
		/// スナップショットをCSVフォーマットでクリップボードにコピー
		/// </summary>
		private void MenuCopy_Click(System.Object sender, System.EventArgs e)
		{
			// The context-menu Copy entry and the public ClipboardCopy share one routine.
			ClipboardCopy();
		}
		#endregion

		#region SnapMenu_Click

		/// <summary>
		/// ｽﾅｯﾌﾟｼｮｯﾄﾒﾆｭｰクリック
		/// </summary>
		private void SnapMenu_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			
			// ﾒﾆｭｰ情報取得
			DMenuItemEx item = (DMenuItemEx)sender;
			
			// 銘柄ﾘｽﾄ取得
			DSSView.SNAP_SHOT_TYPE snapShotType = DSSView.ChkSnapShotType(item.SearchCode);

			DView mView = null;
			switch (snapShotType)
			{
				case DSSView.SNAP_SHOT_TYPE.COMMON:
					DPfSSListFormStatus snapShotStatus = new
						DPfSSListFormStatus(item.SearchCode,
											DConstFormStatus.DI_TYPE.MDI,
											DConstFormStatus.VIEW_TYPE.NOMAL);

					// ReplaceView receives this view and the MDI parent and returns the new view.
					// Any snapshot type other than the two handled cases leaves mView null, so
					// nothing opens.
					mView = snapShotStatus.ReplaceView(this,this.MdiParent);
					break;
				case DSSView.SNAP_SHOT_TYPE.PORT_FOLIO:
					DPfSSPortfolioFormStatus snapShotPortfolioStatus = new 
						DPfSSPortfolioFormStatus(item.SearchCode,
						DConstFormStatus.DI_TYPE.MDI,
						DConstFormStatus.VIEW_TYPE.NOMAL);

					mView = snapShotPortfolioStatus.ReplaceView(this,this.MdiParent);
					break;	
			}

			if (mView != null)
			{
				// ﾌｫﾝﾄ引継ぎ
				((IFontable_fs)mView.FormStatus).UserFont = ((IFontable_fs)FormStatus).UserFont;
				// 出来たらShow
				mView.Show();
				// 通信ﾘｸｴｽﾄ
				mView.RequestStart();
				// The window state is applied after Show and the request start.
				mView.WindowState = mView.FormStatus.WindowState;
			}

			// The wait cursor set at the top is restored on every path that returns normally.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
		#endregion

		#region スナップショットポートフォリオ設定ウインドウ表示
		/// <summary>スナップショットポートフォリオ設定ウインドウ表示
		/// </summary>
		protected virtual void MenuPortfolioCfg_Click(object sender, System.EventArgs e)
		{
			DPfSSPortfolioSet form = new DPfSSPortfolioSet();
			// The dialog is modal, and nothing in this view is refreshed after it closes.
			form.ShowDialog();
		}
		#endregion

		#region クリップボードにコピー

		/// <summary>
		/// クリップボードにコピー
		/// </summary>
		public void ClipboardCopy()
		{
			// The first line is the window title. Then every spreadsheet row follows, header
			// included, with cells joined by commas. Commas inside cell text are removed, so
			// "1,234" becomes "1234".
			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder("");
			strBuilder.Append(this.Text);
			strBuilder.Append("\n");

			for (int wRow=1;wRow<=mSpread.MaxRows;wRow++)
			{
				mSpread.Row = wRow;
				for (int wCol=1;wCol<=mSpread.MaxCols;wCol++)
				{
					mSpread.Col = wCol;
					// ﾃﾞｰﾀ取得(CSV形式にする為、","は削除)し、クリップボードデータ作成
					strBuilder.Append( mSpread.Text.Replace(",","") );
					if (wCol < mSpread.MaxCols) strBuilder.Append(",");
				}
				if (wRow < mSpread.MaxRows) strBuilder.Append("\n");
			}

			// 改行挿入
			if (strBuilder.Length > 0) strBuilder.Append("\n");

			// クリップボードにコピー(CSV形式)
			System.Windows.Forms.Clipboard.SetDataObject(strBuilder.ToString());
		}
		
		#endregion
		
		#region 色定義

		/// <summary>
		/// 騰落率用の色取得
		/// </summary>
		/// <param name="d">総括情報</param>
		/// <param name="fc">戻り値の前景色</param>
		/// <param name="bc">戻り値の背景色</param>
		/// <returns>騰落率の符号</returns>
		private int SelectRateColor(DPLDetails d, out System.Drawing.Color fc, out System.Drawing.Color bc)
		{
			// 変数初期化
			double wNum = 0;
			// Defaults are the "equal" foreground on the normal background. They are returned
			// as-is for a null detail.
			fc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
			bc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.BACK).ToString());

			if (d == null)
			{
				fc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
				return 0;
			}
			else
			{
				// 騰落率取得(0エラーとなるのでﾁｪｯｸします。)
				if (d.Val.Trim() != "") wNum = Convert.ToDouble(d.Val);	
				int wSignal = Math.Sign(wNum);
				// Real-status data changes only the foreground. Any other status uses the reversed
				// pair, which also replaces the background.
				if ( d.Status == DPLDetails.DATA_STATUS.REAL )	// ﾘｱﾙの場合
				{
					switch (wSignal)	// 色反転はNG仕様(2004.03.24)
					{
						case -1:
							fc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_MINUS_FORE).ToString());
							break;
						case 0:
							fc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
							break;
						case 1:
							fc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_PLUS_FORE).ToString());
							break;
					}
				}
				else
				{
					switch (wSignal)
					{
						case -1:
							fc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_MINUS_REV_FORE).ToString());
							bc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_MINUS_REV_BACK).ToString());
							break;
						case 0:
							fc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_REV_FORE).ToString());
							bc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_REV_BACK).ToString());
							break;
						case 1:
							fc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_PLUS_REV_FORE).ToString());
							bc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_PLUS_REV_BACK).ToString());
							break;
					}
				}
				// Returns -1, 0 or 1, the sign of the parsed value.
				return wSignal;
			}
		}
		
		/// <summary>
		/// 騰落率用の色取得(騰落率の実値がない場合(WebNews対応)
		/// </summary>
		/// <param name="d">総括情報</param>
		/// <param name="fc">戻り値の前景色</param>
		/// <param name="bc">戻り値の背景色</param>
		/// <returns>騰落率の符号</returns>
		private int SelectRateNothingColor(DPLDetails d, out System.Drawing.Color fc, out System.Drawing.Color bc)
		{
			fc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
			bc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.BACK).ToString());

			// Mirrors SelectRateColor with the sign fixed at 0. Only the data status chooses
			// between the normal and reversed "equal" colours.
			if (d == null)
			{
				fc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
				return 0;
			}
			else
			{
				if ( d.Status == DPLDetails.DATA_STATUS.REAL )	// ﾘｱﾙの場合
				{
					fc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
				}
				else
				{
					fc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_REV_FORE).ToString());
					bc = this.mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_REV_BACK).ToString());
				}
				return 0;
			}
		}
		
		/// <summary>
		/// 騰落率用の前景色取得
		/// </summary>
		/// <param name="d">総括情報</param>
		/// <returns>色情報</returns>
		private Color GetRateForeColor(DPLDetails d)
		{
			Color fc;
			Color bc;
			// Both the foreground and background are computed. Only fc is returned.
			SelectRateColor(d,out fc,out bc);
			return fc;
		}

		/// <summary>
		/// 騰落率用の背景色取得
		/// </summary>
		/// <param name="d">総括情報</param>
		/// <returns>色情報</returns>
		private Color GetRateBackColor(DPLDetails d)
		{
			Color fc;
			Color bs;
			// Both colours are computed. Only the background is returned.
			SelectRateColor(d,out fc,out bs);
			return bs;
		}
		#endregion
		#region VisibleChanged
		/// <summary>
		/// VisibleChangedイベント
		/// </summary>
		private void DPfSSSpreadView_VisibleChanged(object sender, System.EventArgs e)
		{
			// Refits when the window is shown or hidden, because layout may have changed while it
			// was not visible.
			Form_Resize(this, null);
		}
		#endregion	
		#region Load
		/// <summary>
		/// Loadイベント
		/// </summary>
		private void DPfSSSpreadView_Load(object sender, System.EventArgs e)
		{
			Graphics wG = this.CreateGraphics();
			float dpcm = wG.DpiY;
			// Twips per pixel: 1440 twips per inch ÷ dots per inch, with integer division. For
			// example, 96 dpi gives 15 and 144 dpi gives 10. Form_Resize multiplies or divides by
			// this value to convert between twips and pixels.
			mCnv = TWIPS_BASE / (int)dpcm;
		}
		#endregion
		#region 文字列書式設定　FontChange 

		/// <summary>
		/// 文字列書式
		/// </summary>
		public void FontChange()
		{
			mSpread.ReDraw = false;
			// Re-pads all existing cell text for the new style, then refits, because padding
			// changes text widths.
			FontFormatSpread(((IFontable_fs)FormStatus).UserFont);
			Form_Resize();
			mSpread.ReDraw = true;
		}

		/// <summary>
		/// 文字列書式
		/// </summary>
		/// <param name="str">文字列</param>
		/// <param name="font">ﾌｫﾝﾄ</param>
		/// <returns>書式付き文字列</returns>
		protected string FontFormat(string str,Font font)
		{
			// Trims, then pads the right end with one space for italic and two for bold italic.
			// Because trimming comes first, applying it again to already padded text never piles
			// up spaces.
			switch (font.Style)
			{
				case FontStyle.Regular	:
				case FontStyle.Bold		:
					return (str.Trim());
				case FontStyle.Italic	:
					return (str.Trim() + " ");
				case FontStyle.Bold | FontStyle.Italic	:
					return (str.Trim() + "  ");
				default :
					return (str.Trim());
			}
		}

		/// <summary>
		/// 文字列書式(ﾌｫﾝﾄﾁｪﾝｼﾞ用)
		/// </summary>
		/// <param name="font">ﾌｫﾝﾄ</param>
		protected void FontFormatSpread(Font font)
		{
			// Starts at row 1, so header captions are re-padded too. Column 1, the stock name, is
			// skipped.
			for(int indexR=1;indexR<=mSpread.MaxRows;indexR++)
			{
				mSpread.Row = indexR;
				// 1列目は「銘柄名」
				for(int indexC=2;indexC<=mSpread.MaxCols;indexC++)
				{
					mSpread.Col = indexC;
					mSpread.Text = FontFormat(mSpread.Text,font);
				}
			}
		}	

		#endregion	
		#region Spreadイベント

		private void Spread_DblClick(object sender, AxFPSpread._DSpreadEvents_DblClickEvent e)
		{
			try
			{
				int activeRow = mSpread.ActiveRow;
				// Row 1 is the header and items are 0-based, hence the -2. A double-click on the
				// header gives index -1, and the resulting exception is swallowed by the empty
				// catch.
				ContentsLink( (DSnapShotItem)mSnapShotItemArray[activeRow-2]);
			}
			catch
			{
			}
		}
		#endregion

		#region IMasterUpdateable実装

		void IMasterUpdateable.MasterUpdate(object data)
		{
			// Forwards the explicit interface call to the class's own MasterUpdate.
			MasterUpdate(data);
		}
		#endregion

		#region 印刷
		#region IPrintable実装

		bool IPrintable.ReceivePrintData
		{
			get
			{
				// Forwards to the inherited ReceivePrintData value.
				return ReceivePrintData;
			}
		}
		#endregion	
		#region PrintPage

		/// <summary>
		/// ﾍﾟｰｼﾞ印刷
		/// </summary>
		/// <param name="sender">DPrintDocumentEx</param>
		/// <param name="e">引数</param>
		public void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{

			// PrintPage is called once per page. doc.PosY tracks the vertical position on the
			// page, and mRow carries the next data row over from the previous page.
			DPrintDocumentEx doc = (DPrintDocumentEx)sender;

			// ヘッダ出力開始位置をサブヘッダ印刷可能範囲をオーバーしていたら改ページ
			// サブヘッダ印刷
			float printSubHeaderHeight = doc.PrintSettings.SubHeaderFont.GetHeight() + DPfSSSpreadView.SUB_HEADER_MARGIN_Y;

			// サブヘッダ出力開始位置をサブヘッダ印刷可能範囲をオーバーしていたら改ページ
			if (doc.PosY >= (doc.DrawBottom - printSubHeaderHeight))
			{
				e.HasMorePages = true;
				return;
			}

			// サブヘッダ印刷
			doc.DrawString(e,this.Text,doc.PrintSettings.SubHeaderFont,Brushes.Black,e.MarginBounds.Left,doc.PosY,new StringFormat());
			doc.PosY +=  doc.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + 5F;

			// 列ヘッダ出力開始位置としてのYｵﾌｾｯﾄは余白+ヘッダ文字列印刷領域+線印刷領域
			mSpread.Col = -1;
			mSpread.Row = DPfSSSpreadView.SPR_HEADER_ROW_INDEX;
			Pen printLine = new Pen(Brushes.Black,1F);
			// Room needed for the header text plus two rules with their gaps. If it is not there,
			// the page ends before anything more is drawn.
			printSubHeaderHeight = doc.PrintSettings.RowHeaderFont.GetHeight() 
								  + DPfSSSpreadView.ROW_HEADER_MARGIN_Y
								  + (printLine.Width + ROW_HEADER_LINE_MARGIN_Y) * 2;
			if (doc.PosY >= (doc.DrawBottom - printSubHeaderHeight))
			{
				e.HasMorePages = true;
				return;
			}

			doc.DrawLine(e,printLine,e.MarginBounds.Left,doc.PosY,e.MarginBounds.Right,doc.PosY);
			doc.PosY += printLine.Width + DPfSSSpreadView.ROW_HEADER_LINE_MARGIN_Y;

			mSpread.Row = DPfSSSpreadView.SPR_HEADER_ROW_INDEX;
			// 列ﾍｯﾀﾞ文字列印刷開始のX座標を決定
			StringFormat strFormatL = new StringFormat();
			strFormatL.Alignment = StringAlignment.Near;
			StringFormat strFormatR = new StringFormat();
			strFormatR.Alignment = StringAlignment.Far;

			float x = e.MarginBounds.Left + DPfSSSpreadView.LEFT_RIGHT_MARGIN;
			// One percent of the inner width. For example, MarginBounds.Width 700 gives (700 − 20)
			// / 100 = 6.8, so the stock name column is 204 units wide.
			float colWidthRate = (e.MarginBounds.Width - DPfSSSpreadView.LEFT_RIGHT_MARGIN*2) / 100f;

			// 銘柄名
			mSpread.Col = (int)DPfSSSpreadView.COL_FORMAT.StockName;
			doc.DrawString(e,mSpread.Text,doc.PrintSettings.RowHeaderFont,Brushes.Black,x,doc.PosY,strFormatL);
			// Left-aligned columns draw at x and then advance.
			x += (int)DPfSSSpreadView.PRINT_COL_WIDTH.STOCK_NAME * colWidthRate;
			// 限月
			mSpread.Col = (int)DPfSSSpreadView.COL_FORMAT.ContractMonth;
			doc.DrawString(e,mSpread.Text,doc.PrintSettings.RowHeaderFont,Brushes.Black,x,doc.PosY,strFormatL);
			x += (int)DPfSSSpreadView.PRINT_COL_WIDTH.CONTRACT_MONTH * colWidthRate;
			// 現在値
			mSpread.Col = (int)DPfSSSpreadView.COL_FORMAT.Price;
			// Right-aligned columns advance first, so x is the right edge the text is aligned
			// against.
			x += (int)DPfSSSpreadView.PRINT_COL_WIDTH.PRICE * colWidthRate;
			doc.DrawString(e,mSpread.Text,doc.PrintSettings.RowHeaderFont,Brushes.Black,x,doc.PosY,strFormatR);
			// 前日比
			mSpread.Col = (int)DPfSSSpreadView.COL_FORMAT.NetChange;
			x += (int)DPfSSSpreadView.PRINT_COL_WIDTH.NET_CHANGE * colWidthRate;
			doc.DrawString(e,mSpread.Text,doc.PrintSettings.RowHeaderFont,Brushes.Black,x,doc.PosY,strFormatR);
			// 取引日
			mSpread.Col = (int)DPfSSSpreadView.COL_FORMAT.Date;
			x += (int)DPfSSSpreadView.PRINT_COL_WIDTH.DATE * colWidthRate;
			doc.DrawString(e,mSpread.Text,doc.PrintSettings.RowHeaderFont,Brushes.Black,x,doc.PosY,strFormatR);
			// 日時/場
			mSpread.Col = (int)DPfSSSpreadView.COL_FORMAT.Time;
			x += (int)DPfSSSpreadView.PRINT_COL_WIDTH.TIME * colWidthRate;
			doc.DrawString(e,mSpread.Text,doc.PrintSettings.RowHeaderFont,Brushes.Black,x,doc.PosY,strFormatR);

			doc.PosY += doc.PrintSettings.RowHeaderFont.GetHeight(e.Graphics) + 3F;
			doc.DrawLine(e,printLine,e.MarginBounds.Left,doc.PosY,e.MarginBounds.Right,doc.PosY);
			doc.PosY += printLine.Width + 5F;

			float printBodyHeight = doc.PrintSettings.BodyFont.GetHeight(e.Graphics) + DPfSSSpreadView.ROW_MARGIN_Y;
			// The header is repeated on every page. Body rows print until the next row would reach
			// doc.DrawBottom.
			while (mRow <= mSpread.MaxRows)
			{
				if (doc.PosY + printBodyHeight >= doc.DrawBottom) break;
				mSpread.Row = mRow;

				x = e.MarginBounds.Left + DPfSSSpreadView.LEFT_RIGHT_MARGIN;	// 銘柄名印刷開始のX座標を決定
				// 前日比から印刷色を決定
				mSpread.Col = (int)DPfSSSpreadView.COL_FORMAT.NetChange;
				// The row colour comes from the net-change text as printed, not from the on-screen
				// cell colour. The stock name always prints in black.
				Color fc = Get_PrintForeColor(mSpread.Text);
				// 銘柄名
				mSpread.Col = (int)DPfSSSpreadView.COL_FORMAT.StockName;
				doc.DrawString(e,mSpread.Text,doc.PrintSettings.BodyFont,Brushes.Black,x,doc.PosY,strFormatL);
				x += (int)DPfSSSpreadView.PRINT_COL_WIDTH.STOCK_NAME * colWidthRate;
				// 限月
				mSpread.Col = (int)DPfSSSpreadView.COL_FORMAT.ContractMonth;
				doc.DrawString(e,mSpread.Text,doc.PrintSettings.BodyFont,new SolidBrush(fc),x,doc.PosY,strFormatL);
				x += (int)DPfSSSpreadView.PRINT_COL_WIDTH.CONTRACT_MONTH * colWidthRate;
				// 現在値
				mSpread.Col = (int)DPfSSSpreadView.COL_FORMAT.Price;
				x += (int)DPfSSSpreadView.PRINT_COL_WIDTH.PRICE * colWidthRate;
				doc.DrawString(e,mSpread.Text,doc.PrintSettings.BodyFont,new SolidBrush(fc),x,doc.PosY,strFormatR);
				// 前日比
				mSpread.Col = (int)DPfSSSpreadView.COL_FORMAT.NetChange;
				x += (int)DPfSSSpreadView.PRINT_COL_WIDTH.NET_CHANGE * colWidthRate;
				doc.DrawString(e,mSpread.Text,doc.PrintSettings.BodyFont,new SolidBrush(fc),x,doc.PosY,strFormatR);
				// 取引日
				mSpread.Col = (int)DPfSSSpreadView.COL_FORMAT.Date;
				x += (int)DPfSSSpreadView.PRINT_COL_WIDTH.DATE * colWidthRate;
				doc.DrawString(e,mSpread.Text,doc.PrintSettings.BodyFont,new SolidBrush(fc),x,doc.PosY,strFormatR);
				// 日時/場
				mSpread.Col = (int)DPfSSSpreadView.COL_FORMAT.Time;
				x += (int)DPfSSSpreadView.PRINT_COL_WIDTH.TIME * colWidthRate;
				doc.DrawString(e,mSpread.Text,doc.PrintSettings.BodyFont,new SolidBrush(fc),x,doc.PosY,strFormatR);

				doc.PosY += printBodyHeight;
				mRow++;
			}
			// Leftover rows request another page. After the last row, mRow resets to 2 so the next
			// print job starts at the first data row.
			if (mRow <= mSpread.MaxRows) e.HasMorePages = true;
			else
			{
				mRow = DPfSSSpreadView.SPR_HEADER_ROW_INDEX + 1;
				e.HasMorePages = false;
			}
		}
		#endregion	

		#endregion

	}
}
