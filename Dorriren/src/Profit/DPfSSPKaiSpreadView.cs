/*
 * Shows market items as a fixed nine-column grid in a spreadsheet control inside a form, and
 * supports resizing, recoloring, printing, copying and switching to other snapshot views. The
 * constructor builds the control and the context menu and writes the header row through
 * SpreadInit. Initialize then fills one data row per item from the base class's item list and
 * applies colors. Item i lives in spreadsheet row i + 2, and SpreadUpdate, SpreadClear, PrintPage
 * and the double-click handler all use this mapping. Form_Resize recomputes fonts, column widths
 * and placement, but it only fits widths once the Load handler has set mCnv. PrintPage keeps its
 * row position in mRow between pages.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Data.OleDb;
using System.Text;
using System.Drawing.Printing;

using Dorriren.Core;
using static Dorriren.Core.DPLModel;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfSSPKaiSpreadView の概約の説明です。
	/// </summary>
	public class DPfSSPKaiSpreadView : DPfSSPView, IColorChangeable, IPrintable, IMasterUpdateable, ICopyable, IFontable_v
	{
		/// <summary><b>SSF_CODE</b> スタートアップファイルのスプレッドレイアウトのレクイジはヘッダー省略コードＦＩＸ</summary>
		private const	string SSF_CODE		= "F00";

		/// <summary><b>SPR_COL_COUNT</b> デフォルトの表示列数</summary>
		private const	int SPR_COL_COUNT		= 9;
		/// <summary>
		/// Row 1 of the spreadsheet holds the column titles and is frozen. Data rows start at row
		/// 2, so item index i maps to row i + SPR_HEADER_ROW_INDEX + 1.
		/// </summary>
		private const	int	SPR_HEADER_ROW_INDEX= 1;

		///<summary>上部マージン</summary>
		private	 const	int SPR_TOP_MARGIN			= 10;
		///<summary>左マージン</summary>
		private	 const	int SPR_LEFT_MARGIN		= 10;
		///<summary>右マージン</summary>
		private	 const	int SPR_RIGHT_MARGIN		= 10;
		///<summary>列の最大マージン</summary>
		private	 const	int SPR_MAX_COL_MARGIN		= 40;

		///<summary>小サイズのフォントサイズ</summary>
		private	 const	float MIN_FONT_SIZE			= 7.5F;
		///<summary>中サイズのフォントサイズ</summary>
		private	 const	float MID_FONT_SIZE			= 9F;
		///<summary>大サイズのフォントサイズ</summary>
		private	 const	float HIGH_FONT_SIZE		= 12F;

		/// <summary>TWIPS_BASE</summary>
		private const int TWIPS_BASE			= 1440;  

		// 印刷用の座標
		/// <summary>SUB_HEADER_MARGIN_Y サブヘッダーのマージン</summary>
		private const	int SUB_HEADER_MARGIN_Y	= 5;
		/// <summary>ROW_HEADER_MARGIN サブヘッダーのマージン</summary>
		private const	int ROW_HEADER_MARGIN_Y	= 5;
		/// <summary>ROW_HEADER_MARGIN サブヘッダーのマージン</summary>
		private const	int ROW_HEADER_LINE_MARGIN_Y	= 3;
		/// <summary>LEFT_RIGHT_MARGIN</summary>
		private const	int LEFT_RIGHT_MARGIN	= 10;
		/// <summary>ROW_MARGIN_Y 行マージン</summary>
		private const	int ROW_MARGIN_Y		= 5;

		// 印刷用の座標
		/// <summary>PRINT_MAX_MARGIN</summary>
		private const	int	PRINT_MAX_MARGIN	= 650;

		/// <summary>COL_FORMAT</summary>
		private	enum COL_FORMAT
		{
			/// <summary>
			/// Each value is the 1-based spreadsheet column of that field. The values run 1 to 9 in
			/// order, matching SPR_COL_COUNT, so inserting or reordering a member moves data into a
			/// different column.
			/// </summary>
			STOCK_NAME = 1,		// 銘柄名称
			CONTRACT_MONTH,		// 限月
			PRICE,				// 最新値
			NET_CHANGE,			// 前日比
			OPEN_PRICE,			// 始値
			HIGH_PRICE,			// 高値
			LOW_PRICE,			// 安値
			VOLUME,				// 出来高
			DATE,				// 更新時刻
		}

		/// <summary>COLOR_TYPE</summary>
		private	enum COLOR_TYPE 
		{
			/// <summary>
			/// Numbered from 1. Each value is turned into a string and used as the key, under the
			/// "other"/"snapshot" section, when asking DSetupColor for a color.
			/// </summary>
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

		// 印刷に使用する座標
		/// <summary>PRINT_COL_WIDTH</summary>
		private	enum PRINT_COL_WIDTH 
		{
			/// <summary>
			/// Each width is a percentage of the printable width minus both side margins. They add
			/// up to 100, so the last printed column ends at the right inner edge.
			/// </summary>
			STOCK_NAME		= 20,
			CONTRACT_MONTH	= 10,
			PRICE			= 10,
			NET_CHANGE		= 10,
			OPEN_PRICE		= 10,
			HIGH_PRICE		= 10,
			LOWPRICE		= 10,
			VOLUME			= 10,
			DATE			= 10,
		}
		/// <summary>
		/// Next spreadsheet row to print. It starts at 2 and advances as PrintPage emits rows.
		/// After the last row it is reset to 2, so the next print job begins with the first data
		/// row.
		/// </summary>
		private	int			mRow;
		/// <summary>
		/// Most methods work by setting this control's Row/Col cursor (and Row2/Col2 in block mode)
		/// and then reading or writing a property, so the order of those assignments matters.
		/// </summary>
		private AxFPSpread.AxvaSpread mSpread;

		/// <summary>
		/// Color scheme read by every color lookup in this view; ColorChange replaces it with a
		/// clone of the scheme it is given.
		/// </summary>
		private	DSetupColor		mSetupColor	= new DSetupColor();
		// ポインタ→twips 変換用
		private	int		mCnv	= 0;
		/// <summary>
		/// Font size last chosen from the window width by Form_Resize when no user font is active;
		/// Initialize resets it to zero.
		/// </summary>
		private float mSaveFontSize = 0f;

		/// <summary>
		/// DPfSSPKaiSpreadView <c>Win2000</c>でのみデザイナ対応
		/// </summary>
		public DPfSSPKaiSpreadView() {}

		/// <summary>
		/// DPfSSPKaiSpreadView デザイナでtrue
		/// </summary>
		public DPfSSPKaiSpreadView( DFormStatus fstatus ) : base( fstatus )
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// Builds the context menu first. If the layout submenu cannot be created, the menu
			// ends after the copy item and its separator.
			CreateRightClickMenu();

			// フレーム ヘッダー
			if( ((DPfSystemStatus)Dorriren.Core.DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
				this.Text = "プライス - " + GetTitleCaption();
			else
				this.Text = "スナップショット - " + GetTitleCaption();
			// 開始行
			mRow = 2;

			// Order matters here: SpreadInit sets the column count and header texts, and only then
			// does Initialize size the rows to the item list and apply colors.
			SpreadInit();
			// 初期化
			Initialize();
		}

		/// <summary>
		/// Creates the spreadsheet control from resource state and wires the double-click, resize,
		/// load and visibility events. mSpread exists only after this runs.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfSSPKaiSpreadView));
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
			// DPfSSFSpreadView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {						  this.mSpread});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DPfSSFSpreadView";

			this.Resize += new System.EventHandler(this.Form_Resize);
			this.Load += new System.EventHandler(this.DPfSSSpreadView_Load);
			this.VisibleChanged += new System.EventHandler(this.DPfSSSpreadView_VisibleChanged);

			((System.ComponentModel.ISupportInitialize)(this.mSpread)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Turns the control into a plain read-only list with one frozen header row and nine
		/// columns. It then writes and aligns each header title, padded by FontFormat for the user
		/// font. ReDraw is off while these changes are made and is turned back on at the end.
		/// </summary>
		private void SpreadInit()
		{
			//処理の高速化
			mSpread.ReDraw = false;
			
			// スプレッドを参照のみモードに
			mSpread.OperationMode = (FPSpread.OperationModeConstants)1; 
			// 枠線を消す
			mSpread.NoBorder = true;
			// セルの強調を行ごとに
			mSpread.CursorStyle = (FPSpread.CursorStyleConstants)2;
			// セル強調をドラッグした時の動き
			mSpread.CursorType = (FPSpread.CursorTypeConstants)0;
			// スクロールバーを常時表示
			mSpread.ScrollBars = (FPSpread.ScrollBarsConstants)3;
			// スクロールバーの矢印を端まで
			mSpread.ScrollBarExtMode = true;
			// スクロール時描画
			mSpread.ScrollBarTrack = (FPSpread.ScrollBarTrackConstants)3;
			// 列名
			mSpread.DisplayColHeaders = false;
			// 行ナンバー
			mSpread.DisplayRowHeaders = false;
			// 横線
			mSpread.GridShowHoriz = false;
			// 縦線
			mSpread.GridShowVert = false;
			// 枠線
			mSpread.BorderStyle = (FPSpread.BorderStyleConstants)0;
			// セルの強調を無効に
			mSpread.SelectBlockOptions = (short)0;
			// クリップボード
			mSpread.AutoClipboard = false;
			
			// Leaves 20 pixels of the form width, the same offset Form_Resize uses.
			mSpread.Width = Width - 20;

			// 列数
			mSpread.MaxCols = SPR_COL_COUNT;
			// Only the header row exists at this point; Initialize grows MaxRows once the item
			// list is known.
			mSpread.MaxRows = 1;

			// セルの発色、文字の種類を設定
			mSpread.Col = -1;
			// Row 1 together with Col -1 targets the whole header row for the border and color
			// settings that follow.
			mSpread.Row = 1;
			// Freezing one row keeps the titles in view while the data rows scroll.
			mSpread.RowsFrozen = 1;
			mSpread.CellBorderType = 8;
			mSpread.CellBorderColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());
			mSpread.CellBorderStyle = (FPSpread.CellBorderStyleConstants)1;

			mSpread.Action = (FPSpread.ActionConstants)16;
			
			mSpread.CellType = (FPSpread.CellTypeConstants)1;
			mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());

			// 初期のタイトル文字
			mSpread.Row = SPR_HEADER_ROW_INDEX;		// タイトル脇
			// Each title is written by moving Col to that field's column. The title gets the same
			// FontFormat padding as the data text.
			mSpread.Col = (int)COL_FORMAT.STOCK_NAME;
			mSpread.Text = FontFormat("銘柄名",((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)2;
			
			mSpread.Col = (int)COL_FORMAT.CONTRACT_MONTH;
			mSpread.Text = FontFormat("限月",((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)0;
			
			mSpread.Col = (int)COL_FORMAT.PRICE;
			mSpread.Text = FontFormat("最新値",((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)1;
			
			mSpread.Col = (int)COL_FORMAT.NET_CHANGE;
			mSpread.Text = FontFormat("前日比",((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)1;
			
			mSpread.Col = (int)COL_FORMAT.OPEN_PRICE;
			mSpread.Text = FontFormat("始値",((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)1;
			
			mSpread.Col = (int)COL_FORMAT.HIGH_PRICE;
			mSpread.Text = FontFormat("高値",((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)1;
			
			mSpread.Col = (int)COL_FORMAT.LOW_PRICE;
			mSpread.Text = FontFormat("安値",((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)1;
			
			// DATE is written before VOLUME; the order is harmless because each write targets its
			// own column.
			mSpread.Col = (int)COL_FORMAT.DATE;
			mSpread.Text = FontFormat("日付",((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)1;
			
			mSpread.Col = (int)COL_FORMAT.VOLUME;
			mSpread.Text = FontFormat("出来高",((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)1;
			
			//処理の高速化（停止）
			mSpread.ReDraw = true;
		}

		/// <summary>
		/// Rebuilds the item list from the base class and sizes the grid to one row per item plus
		/// the header. It then resets every item and its row to placeholders, sets the alignment of
		/// each column over all data rows, and finally applies the snapshot color scheme.
		/// </summary>
		protected override void Initialize()
		{
			// Forgets any font size chosen by an earlier resize.
			mSaveFontSize = 0f;
			mSnapShotItemArray = CreateSnapShotItemArray();

			//処理の高速化
			mSpread.ReDraw = false;

			// Row 1 is the header, so for 5 items MaxRows becomes 6 and the items occupy rows 2
			// through 6.
			mSpread.MaxRows = mSnapShotItemArray.Count + 1;

			foreach(DSnapShotItem snapShotItem in mSnapShotItemArray)
			{
				// The item's state is cleared before SpreadClear writes its placeholder row, so
				// the row shows the emptied item.
				snapShotItem.Clear();
				SpreadClear(snapShotItem);
			}
			
			//文字の向き
			// 銘柄名称
			mSpread.Row = 2;
				// Each block below selects rows 2 to MaxRows of a single column. BlockMode goes on
				// only after Row, Row2, Col and Col2 are set, and off right after the alignment,
				// so the setting covers exactly that range.
				mSpread.Row2 = mSpread.MaxRows;
				mSpread.Col = (int)COL_FORMAT.STOCK_NAME;
				mSpread.Col2 = (int)COL_FORMAT.STOCK_NAME;

			mSpread.BlockMode = true;
				// Stock name and contract month get alignment value 0 and the remaining columns
				// value 1. In the header row set by SpreadInit, the stock name title uses 2
				// instead.
				mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)0;
			mSpread.BlockMode = false;

			// 限月
			mSpread.Row = 2;
				mSpread.Row2 = mSpread.MaxRows;
				mSpread.Col = (int)COL_FORMAT.CONTRACT_MONTH;
				mSpread.Col2 = (int)COL_FORMAT.CONTRACT_MONTH;

			mSpread.BlockMode = true;
				mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)0;
			mSpread.BlockMode = false;
			// 最新値
			mSpread.Row = 2;
				mSpread.Row2 = mSpread.MaxRows;
				mSpread.Col = (int)COL_FORMAT.PRICE;
				mSpread.Col2 = (int)COL_FORMAT.PRICE;

			mSpread.BlockMode = true;
				mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)1;
			mSpread.BlockMode = false;
			// 前日比
			mSpread.Row = 2;
				mSpread.Row2 = mSpread.MaxRows;
				mSpread.Col = (int)COL_FORMAT.NET_CHANGE;
				mSpread.Col2 = (int)COL_FORMAT.NET_CHANGE;

			mSpread.BlockMode = true;
				mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)1;
			mSpread.BlockMode = false;
			// 始値
			mSpread.Row = 2;
				mSpread.Row2 = mSpread.MaxRows;
				mSpread.Col = (int)COL_FORMAT.OPEN_PRICE;
				mSpread.Col2 = (int)COL_FORMAT.OPEN_PRICE;

			mSpread.BlockMode = true;
				mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)1;
			mSpread.BlockMode = false;
			// 高値
			mSpread.Row = 2;
				mSpread.Row2 = mSpread.MaxRows;
				mSpread.Col = (int)COL_FORMAT.HIGH_PRICE;
				mSpread.Col2 = (int)COL_FORMAT.HIGH_PRICE;

			mSpread.BlockMode = true;
				mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)1;
			mSpread.BlockMode = false;
			// 安値
			mSpread.Row = 2;
				mSpread.Row2 = mSpread.MaxRows;
				mSpread.Col = (int)COL_FORMAT.LOW_PRICE;
				mSpread.Col2 = (int)COL_FORMAT.LOW_PRICE;

			mSpread.BlockMode = true;
				mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)1;
			mSpread.BlockMode = false;
			// 出来高
			mSpread.Row = 2;
				mSpread.Row2 = mSpread.MaxRows;
				mSpread.Col = (int)COL_FORMAT.VOLUME;
				mSpread.Col2 = (int)COL_FORMAT.VOLUME;

			mSpread.BlockMode = true;
				mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)1;
			mSpread.BlockMode = false;
			// 日付
			mSpread.Row = 2;
				mSpread.Row2 = mSpread.MaxRows;
				mSpread.Col = (int)COL_FORMAT.DATE;
				mSpread.Col2 = (int)COL_FORMAT.DATE;

			mSpread.BlockMode = true;
				mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)1;
			mSpread.BlockMode = false;

			//処理の高速化（停止）
			mSpread.ReDraw = true;

			// Colors are applied last; ColorChange also repaints every item row through
			// SpreadUpdate.
			ColorChange(new DSetupColor("other", "snapshot"));
		}


		/// <summary>
		/// Event entry point. SpreadUpdate, SpreadClear and the visibility handler also call it
		/// directly, passing null EventArgs.
		/// </summary>
		private void Form_Resize( object sender, EventArgs e ) { Form_Resize();}

		// Divsionの変化でSpreadLayoutが変わるので、だぶった方でも必要
		private void Form_Resize()
		{
			// Resize events can arrive before the ActiveX control has been created; returning
			// early avoids touching it then.
			if( mSpread == null || !mSpread.Created )
				return;

			//処理の高速化
			mSpread.ReDraw = false;
			
			// The usable width leaves 20 pixels. fs starts at the smallest size and is replaced
			// below when no user font is active.
			int width	= Width - 20;
			float fs		= MIN_FONT_SIZE;

			// ユーザーフォントが定義されていたら
			if(DPfMainView.FontMode)
			{
				// With a user font active, every cell from row 1 to MaxRows and column 1 to
				// MaxCols takes that font's size, style and name.
				mSpread.BlockMode = true;
					mSpread.Row		= 1;
					mSpread.Row2	= mSpread.MaxRows;
					mSpread.Col		= 1;
					mSpread.Col2	= mSpread.MaxCols;

					mSpread.FontSize			= ((IFontable_fs)FormStatus).UserFont.Size;
					mSpread.FontBold			= ((IFontable_fs)FormStatus).UserFont.Bold;
					mSpread.FontItalic			= ((IFontable_fs)FormStatus).UserFont.Italic;
					mSpread.FontName			= ((IFontable_fs)FormStatus).UserFont.Name;
					mSpread.FontStrikethru		= ((IFontable_fs)FormStatus).UserFont.Strikeout;
					mSpread.FontUnderline		= ((IFontable_fs)FormStatus).UserFont.Underline;
				mSpread.BlockMode = false;
			}
			// 通常フォーム・フォント
			else
			{
				// width (Default 657)
				if( Width < 657 )
					fs = MIN_FONT_SIZE;
				else if( Width < 803 )
					fs = MID_FONT_SIZE;
				else
					fs = HIGH_FONT_SIZE;

				//フォントサイズセット
				mSpread.BlockMode = true;
					// Row and Col -1 apply the font to the whole sheet. Example: a window 700 wide
					// falls between 657 and 803, so fs is 9; a window 820 wide gives 12 and one
					// 600 wide gives 7.5.
					mSpread.Row			= -1;
					mSpread.Col			= -1;

					mSpread.FontName	= ((IFontable_fs)FormStatus).BaseFont.Name;
					mSpread.FontSize	= fs;
				mSpread.BlockMode = false;
				((IFontable_fs)FormStatus).UserFont = new Font(((IFontable_fs)FormStatus).BaseFont.Name,
													fs,
													((IFontable_fs)FormStatus).BaseFont.Style,
													GraphicsUnit.Point,
													((Byte)(128)));
				// The computed size is also stored in the form status as the user font (base font
				// name and style at fs). FontFormat padding and any view opened from the layout
				// menu then use it.
				mSaveFontSize		= fs;
			}
			
			// Column and height fitting need mCnv, which stays 0 until the Load handler runs. This
			// check also skips a non-positive width and keeps the divisions by mCnv below from
			// dividing by zero.
			if( mCnv > 0 && width > 0 )
			{
				// 列幅リサイズ
				int twipsInLeftRight = 0;
				// Accumulates, in pixels, the widest text of every column: column-width units are
				// converted to twips, then divided by mCnv.
				double colPointed	= 0;
				int twips			= 0;
				for(int i=1; i<=mSpread.MaxCols; i++)
				{
					// まずは欄毎のポインタでの文字幅を得る
					colPointed	= mSpread.get_MaxTextColWidth(i);
					mSpread.ColWidthToTwips((float)colPointed, ref twips);
					twipsInLeftRight	+= twips / mCnv;
				}

				// Spare pixels are shared equally among the nine columns and capped at 40.
				// Example: a window 700 wide gives width 680; if the texts need 500 pixels, (680 -
				// 20 - 500) / 9 = 17 extra pixels per column.
				int colMargin = (width - 20 - twipsInLeftRight) / SPR_COL_COUNT;
				if(colMargin > SPR_MAX_COL_MARGIN)
					colMargin = SPR_MAX_COL_MARGIN;

				float twipsColWidth;

				// 表示領域が列幅設定より幅がありそうならば
				if( colMargin > 0 )
				{
					twipsColWidth = 0.0F;
					// The pixel margin is converted to twips and then to column-width units, which
					// are added to each column's widest text. With mCnv 15, the 17-pixel example
					// becomes 255 twips.
					twips = colMargin * mCnv;
					mSpread.TwipsToColWidth(twips, ref twipsColWidth);

					for(int col=1; col < (SPR_COL_COUNT+1); col++)
					{
						colPointed = mSpread.get_MaxTextColWidth(col);
						if(twipsColWidth > 0.0F)
							mSpread.set_ColWidth(col, colPointed + twipsColWidth);
					}
				}
				// 文字幅そのまま
				else {
					// When the text already fills or exceeds the width, each column is set to
					// exactly its widest text, with no extra space.
					for( int col = 1; col < (SPR_COL_COUNT+1); col++ )
					{
						colPointed = mSpread.get_MaxTextColWidth(col);
						mSpread.set_ColWidth(col, colPointed);
					}
				}

				// 1行分の高さ[Twips]から全行の高さ[ピクセル]を得る
				mSpread.RowHeightToTwips(1, (float)mSpread.get_RowHeight(1), ref twips);
				// Pixel height of all rows, taken from the height of row 1. Example: row 1 at 300
				// twips, 11 rows and mCnv 15 give 300 * 11 / 15 = 220 pixels.
				int sprHeight = twips * mSpread.MaxRows / mCnv;

				// If the rows need the full client height, the grid sits 10 pixels from the top
				// and scrolls. Otherwise it is moved down by half of the spare height.
				if (sprHeight >= ClientSize.Height)
				{
					mSpread.Location = new Point(SPR_LEFT_MARGIN, SPR_TOP_MARGIN);
					mSpread.Height = ( ClientSize.Height - SPR_TOP_MARGIN);
				}
				else
				{
					// Example: client height 400 and rows needing 220 give an offset of (400 -
					// 220) / 2 = 90, so the grid starts at y 90 and is 310 tall. A spare of 1
					// pixel halves to 0 and leaves location and height unchanged.
					sprHeight = (ClientSize.Height - sprHeight) / 2;
					if (sprHeight > 0)
					{
						mSpread.Location = new Point(SPR_LEFT_MARGIN, sprHeight);
						mSpread.Height = (ClientSize.Height - sprHeight);
					}
				}
				// Width is applied last, in both height cases.
				mSpread.Width	= width;
			}
			
			//処理の高速化（停止）
			mSpread.ReDraw = true;
		}

		/// <summary>SpreadUpdate</summary>
		protected override void SpreadUpdate( DSnapShotItem snapShotItem )
		{
			// Set whenever a cell's new text differs in length from the text it replaces. A length
			// change may no longer fit the column, so a resize follows at the end.
			bool is_modify = false;
			string str = "";

			//処理の高速化
			mSpread.ReDraw = false;

			// Item RowIndex 0 lands on row 2, just below the header.
			mSpread.Row		= snapShotItem.RowIndex + (SPR_HEADER_ROW_INDEX + 1);
			mSpread.Row2	= mSpread.Row;

			// 最終処理日
			mSpread.Col = (int)COL_FORMAT.DATE;	
			str = snapShotItem.GetDate(); 
			if( str.Length != mSpread.Text.Length ) 
				is_modify = true; 
			mSpread.Text = FontFormat(str, ((IFontable_fs)FormStatus).UserFont);

			// 全体の色を設定
			mSpread.BlockMode = true;
				// Resets the whole row to the base foreground and background before the rate
				// colors are laid over the price and change columns.
				mSpread.Col = -1;
				mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());
				mSpread.BackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());

			// 騰落の色設定
			mSpread.Col		= (int)COL_FORMAT.PRICE;
			mSpread.Col2	= (int)COL_FORMAT.NET_CHANGE;
			Color foreColor, backColor;
			// The status-free foreground is applied first. SelectRateColor then picks the
			// foreground and background from status and sign, and those are what the block below
			// leaves on the price and change cells. Example: NetChange "-12" with NORMAL status
			// gives sign -1 and the minus foreground on the base background.
			int signCode = SelectRateColorSilent(snapShotItem.NetChange, out foreColor, out backColor);
			mSpread.ForeColor = foreColor;
			signCode = SelectRateColor(snapShotItem.NetChange, out foreColor, out backColor);
			mSpread.BlockMode = true;
				mSpread.Row2		= mSpread.Row;
				mSpread.Col			= (int)COL_FORMAT.PRICE;
				mSpread.Col2		= (int)COL_FORMAT.NET_CHANGE;
				mSpread.ForeColor	= foreColor;
				mSpread.BackColor	= backColor; 
			mSpread.BlockMode = false;

			// Values are written after coloring. Before each write, the cell's old text length is
			// compared with the new text to detect a width change.
			mSpread.Col			= (int)COL_FORMAT.PRICE;
			str = snapShotItem.GetPrice();
			if( str.Length != mSpread.Text.Length ) 
				is_modify = true; 
			mSpread.Text	= FontFormat(str, ((IFontable_fs)FormStatus).UserFont);
 
			mSpread.Col		= (int)COL_FORMAT.NET_CHANGE;
			str = snapShotItem.GetNetChange();
			if( str.Length != mSpread.Text.Length ) 
				is_modify = true; 
			mSpread.Text	= FontFormat(str, ((IFontable_fs)FormStatus).UserFont);

			mSpread.Col		= (int)COL_FORMAT.HIGH_PRICE;
			str = snapShotItem.GetHighPrice();
			if( str.Length != mSpread.Text.Length ) 
				is_modify = true; 
			mSpread.Text	= FontFormat(str, ((IFontable_fs)FormStatus).UserFont); 

			mSpread.Col		= (int)COL_FORMAT.LOW_PRICE;
			str = snapShotItem.GetLowPrice();
			if( str.Length != mSpread.Text.Length ) 
				is_modify = true; 
			mSpread.Text	= FontFormat(str, ((IFontable_fs)FormStatus).UserFont); 

			mSpread.Col		= (int)COL_FORMAT.OPEN_PRICE;
			str = snapShotItem.GetOpenPrice();
			if( str.Length != mSpread.Text.Length ) 
				is_modify = true; 
			mSpread.Text	= FontFormat(str, ((IFontable_fs)FormStatus).UserFont);

			mSpread.Col		= (int)COL_FORMAT.VOLUME;
			str = snapShotItem.GetVolume();
			if( str.Length != mSpread.Text.Length ) 
				is_modify = true; 
			mSpread.Text	= FontFormat(str, ((IFontable_fs)FormStatus).UserFont); 

			///////////////////////////////////////////////////////////////
			// 特別な色
			if(
				(snapShotItem.Price != null)								// 最新値がある
			&&	(snapShotItem.NetChange != null)							// 騰落があって
			&&	(snapShotItem.NetChange.Status == DPLDetails.STATUS.NORMAL)	// 処理状態が正常なら
			)
			{
				mSpread.BlockMode = true;
					mSpread.Col			= (int)COL_FORMAT.PRICE;
					mSpread.Col2		= (int)COL_FORMAT.NET_CHANGE;
				// STOP_H and STOP_L replace only the foreground of the price and change cells; any
				// other sign keeps the rate colors set above.
				switch(snapShotItem.Price.SpecialSign)
				{
					case DPLDetails.SPECIAL_SIGN.STOP_H:
						mSpread.ForeColor	= mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.STOP_H_FORE).ToString()); 
						break;
					case DPLDetails.SPECIAL_SIGN.STOP_L:
						mSpread.ForeColor	= mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.STOP_L_FORE).ToString()); 
						break;
				}
				mSpread.BlockMode = false;
			}

			// Clears the item's Update flag once its row has been written.
			snapShotItem.Update = false;

			//実寸サイズ以上になったら、サイズ調整する
			if(is_modify)
				Form_Resize(this, null);

			//処理の高速化（終）
			mSpread.ReDraw = true;
		}

		/// <summary>SpreadClear</summary>
		protected override void SpreadClear( DSnapShotItem snapShotItem )
		{
			//処理の高速化
			mSpread.ReDraw = false;

			// Same row mapping as SpreadUpdate. With Col -1 the base colors below apply across the
			// whole row.
			mSpread.Row		= snapShotItem.RowIndex + (SPR_HEADER_ROW_INDEX + 1);
			mSpread.Col		= -1;

			// セルの設定
			mSpread.ForeColor	= mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());
			mSpread.BackColor	= mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());

			// 銘柄名称
			if( snapShotItem.DispStockName )
			{
				// The stock name is written only when the item asks for it; otherwise that cell
				// keeps its previous text.
				mSpread.Col		=  (int)COL_FORMAT.STOCK_NAME;
				mSpread.Text	= FontFormat(snapShotItem.StockName, ((IFontable_fs)FormStatus).UserFont);
			}

			// 最新値
			mSpread.Col		= (int)COL_FORMAT.PRICE;
			// Every value column gets a "-" placeholder. The contract month is rebuilt from the
			// item and may also come back as "-".
			mSpread.Text	= FontFormat("-",((IFontable_fs)FormStatus).UserFont);

			// 限月
			mSpread.Col		= (int)COL_FORMAT.CONTRACT_MONTH;
			mSpread.Text	= FontFormat(ContractMonthEdit(snapShotItem),((IFontable_fs)FormStatus).UserFont);

			// 前日比
			mSpread.Col		= (int)COL_FORMAT.NET_CHANGE;
			mSpread.Text	= FontFormat("-",((IFontable_fs)FormStatus).UserFont);

			// 始値
			mSpread.Col		= (int)COL_FORMAT.OPEN_PRICE;
			mSpread.Text	= FontFormat("-",((IFontable_fs)FormStatus).UserFont);

			// 高値
			mSpread.Col		= (int)COL_FORMAT.HIGH_PRICE;
			mSpread.Text	= FontFormat("-",((IFontable_fs)FormStatus).UserFont);

			// 安値
			mSpread.Col		= (int)COL_FORMAT.LOW_PRICE;
			mSpread.Text	= FontFormat("-",((IFontable_fs)FormStatus).UserFont);

			// 出来高
			mSpread.Col		= (int)COL_FORMAT.VOLUME;
			mSpread.Text	= FontFormat("-",((IFontable_fs)FormStatus).UserFont);

			// 最終処理日
			mSpread.Col		= (int)COL_FORMAT.DATE;
			mSpread.Text	= FontFormat("-",((IFontable_fs)FormStatus).UserFont);

			snapShotItem.Update = false;

			//処理の高速化（終）
			mSpread.ReDraw = true;

			// A resize follows every clear so the column widths are refitted to the placeholder
			// text; ReDraw is already back on at this point.
			Form_Resize(this, null);
		}

		private void CreateRightClickMenu()
		{
			// Replaces any previous context menu. The resulting order is: copy, separator, layout
			// items from DMenuMaker, separator, portfolio settings.
			this.ContextMenu = new ContextMenu();

			MenuItem topMenu1 = new MenuItem( "コピー",
											new EventHandler( MenuCopy_Click ) );
			ContextMenu.MenuItems.Add(topMenu1);

			MenuItem topMenu2 = new MenuItem( "-" );
			this.ContextMenu.MenuItems.Add( topMenu2 );

			DMenuItemEx snapMenu	= new DMenuItemEx();
			DMenuMaker	menuMaker	= new DMenuMaker();
			// If the submenu cannot be built, the method stops here, so neither the layout items
			// nor the portfolio entry are added.
			if( menuMaker.SubMenuCreate("1", 2.ToString(), "0", snapMenu,
				new EventHandler(SnapMenu_Click)) == false )
				return;
	
			// The items are copied into an array before AddRange, so the submenu's own collection
			// is not read while the items move to the context menu.
			DMenuItemEx[] menuItemArray = new DMenuItemEx[snapMenu.MenuItems.Count];
			snapMenu.MenuItems.CopyTo( menuItemArray,0 );
			ContextMenu.MenuItems.AddRange( menuItemArray );

			MenuItem topMenu3 = new MenuItem( "-" );
			this.ContextMenu.MenuItems.Add( topMenu3 );

			MenuItem topMenu99 = new MenuItem( "ポートフォリオ設定", 
											new EventHandler( MenuPortfolioCfg_Click ) );
			ContextMenu.MenuItems.Add(topMenu99);
		}
		// 個別銘柄からスプレッド版へのLink
		protected void MenuSS_F_Click( object sender, EventArgs e )
		{
			// Only menu items carry a search code; any other sender is ignored.
			if ( sender is DMenuItemEx )
			{
				DView	view	= null;

				Cursor.Current = Cursors.WaitCursor;
				DMenuItemEx item = (DMenuItemEx)sender;
				DSSView.SNAP_SHOT_TYPE	stype = DSSView.ChkSnapShotType(item.SearchCode);
				// Open forex snapshot views decide between creating and replacing: with none open
				// a new MDI view is created, otherwise the first one is replaced.
				ArrayList array = DViewContainer.Instance.GetCategoryViewArray(
														DConstFormStatus.CATEGORY.SNAPSHOT_FOREX);

				//表示ビュー数ゼロなら
				if( array.Count == 0 )
				{
					DPfSSPKaiListFormStatus formStatus = 
							new DPfSSPKaiListFormStatus(item.SearchCode, 
																DConstFormStatus.DI_TYPE.MDI,
																DConstFormStatus.VIEW_TYPE.NOMAL);
					view = formStatus.CreateView(MdiParent);
				}
				// Viewが表示されている場合
				else
				{
					//リンクメニューで選択したSS（フォーム選択）を作る
					foreach( DView dv in DViewContainer.Instance )
					{
						// The first snapshot-category view found replaces the first forex
						// snapshot view, carrying that view's font over.
						if( dv.FormStatus.Category
							 == 	DConstFormStatus.CATEGORY.SNAPSHOT)
						{
							DPfSSPKaiListFormStatus formStatus =
									new DPfSSPKaiListFormStatus(item.SearchCode, 
																						DConstFormStatus.DI_TYPE.MDI,
																						DConstFormStatus.VIEW_TYPE.NOMAL);
							((IFontable_fs)formStatus).UserFont		= ((IFontable_fs)dv.FormStatus).UserFont;
							view = formStatus.ReplaceView((DView)array[0], MdiParent);
							break;
						}
					}
				}
				// No view exists when forex views are open but no snapshot-category view was
				// found; in that case nothing is shown.
				if( view == null)
				{
					return;
				}

				view.Show();
				// The new view is shown first and then started.
				view.RequestStart();
			}
		}

		/// <summary>Edit ContractMonth</summary>
		/// <param name="snapShotItem">snapShotItem</param>
		protected virtual string ContractMonthEdit(DSnapShotItem snapShotItem)
		{
			// Placeholder returned when the trade type is missing or has no contract month, when
			// the month is null or empty, or when it cannot be parsed.
			string str	= "-";

			// チェックが入っている場合のみ
			if(	(snapShotItem.TradeType != null) &&
				(snapShotItem.TradeType.ContractMonthExist) &&
				(snapShotItem.ContractMonth != null) && (snapShotItem.ContractMonth != "")
			)
			{
				// A FormatException from parsing or formatting is swallowed and leaves "-"; any
				// other exception passes to the caller.
				try
				{
					// yy/MM表記にして返す
					str = DFormatDateTime.ToString(DFormatDateTime.ToDate(snapShotItem.ContractMonth),"yy/MM");
				}
				catch(FormatException)
				{ 
				}
			}
			return str;
		}

		/// <summary>ColorChange</summary>
		/// <param name="setupcolor">setupcolor</param>
		public void ColorChange(DSetupColor setupcolor)
		{
			// The given scheme is cloned before use, and every later color lookup in this view
			// reads the stored clone.
			mSetupColor	= (DSetupColor)setupcolor.Clone();		//色の設定

            //behind area
            this.BackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());

            //処理の高速化
            mSpread.ReDraw = false;

            // Row and Col -1 set the background, the gray area and the selection color of the
            // whole sheet all to the scheme's background color.
            mSpread.Row = -1;
            mSpread.Col = -1;
            mSpread.BackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());
            mSpread.GrayAreaBackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());
            mSpread.SelBackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());

            //Cell
            mSpread.Row = 1;
            // The header row's foreground and border color both follow the scheme's FORE entry.
            mSpread.Col = -1;
            mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());
            mSpread.Col = -1;
            mSpread.Row = 1;
            mSpread.CellBorderColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());
            // Issues the same Action value as SpreadInit, after the border settings for row 1.
            mSpread.Action = (FPSpread.ActionConstants)16;

            //処理の高速化（停止）
            mSpread.ReDraw = true;

			//再表示
			foreach(DSnapShotItem snapShotItem in mSnapShotItemArray)
				SpreadUpdate(snapShotItem);
		}


		public void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Runs once per printed page. The sender must be a DPrintDocumentEx; its PosY tracks
			// the vertical position across calls and its DrawBottom marks the usable bottom of the
			// page.
			DPrintDocumentEx ppd		= (DPrintDocumentEx)sender;
			Font printFont				= null;
			SolidBrush printBrushFore	= null;

			//最後に印刷されたポイントに最初のページを設定します
			float drawHeight		= ppd.PrintSettings.SubHeaderFont.GetHeight() + 
																	SUB_HEADER_MARGIN_Y;

			// If even the title does not fit below PosY, nothing is drawn on this page and another
			// page is requested.
			if((ppd.PosY + drawHeight) >= ppd.DrawBottom)
			{	//次のページがまだ印刷されている場合、trueに HasMorePages プロパティを設定します
				e.HasMorePages = true;
			}
			else
			{
				// 画面タイトル印刷
				ppd.DrawString(e, this.Text,
							ppd.PrintSettings.SubHeaderFont,
							Brushes.Black,
							e.MarginBounds.Left,
							ppd.PosY,
							new StringFormat());

				// Every page starts with the view title and the header row, followed by as many
				// body rows as fit.
				ppd.PosY	+= ppd.PrintSettings.SubHeaderFont.GetHeight( e.Graphics ) + 
																	SUB_HEADER_MARGIN_Y;
				mSpread.Col		= -1;
				mSpread.Row		= 1;

				// 線の色・太さ
				Pen boldBlackLine = new Pen(System.Drawing.Brushes.Black, 1);
				//行ヘッダー項目の高さ
				drawHeight	= ppd.PrintSettings.RowHeaderFont.GetHeight() +
					ROW_HEADER_MARGIN_Y + (boldBlackLine.Width + ROW_HEADER_LINE_MARGIN_Y) * 2;

				// Header space is the font height, the row margin, and two rules with their gaps.
				// Example: font height 15 and pen width 1 give 15 + 5 + (1 + 3) * 2 = 28.
				if((ppd.PosY + drawHeight) >= ppd.DrawBottom)
				{	//次のページがまだ印刷されている場合、trueに HasMorePages プロパティを設定します
					e.HasMorePages = true;
				}
				else
				{
					// セルの上に罫線
					ppd.DrawLine(e, boldBlackLine,
						e.MarginBounds.Left,
						ppd.PosY,
						e.MarginBounds.Right,
						ppd.PosY);
					ppd.PosY	+= boldBlackLine.Width + ROW_HEADER_LINE_MARGIN_Y;

					mSpread.Row = 1;

					//初期設定
					StringFormat	sfl		= new StringFormat();	//文字を左詰めにする。
					sfl.Alignment			= StringAlignment.Near;

					StringFormat	sfr		= new StringFormat();	//文字を右詰めにする。
					sfr.Alignment			= StringAlignment.Far;

					float	drawX	= e.MarginBounds.Left + LEFT_RIGHT_MARGIN;
					// One percent of the inner print width. Example: a MarginBounds width of 700
					// gives (700 - 20) / 100 = 6.8, so the stock name column spans 136 and each
					// other column spans 68.
					float	pc_per	= (e.MarginBounds.Width - LEFT_RIGHT_MARGIN * 2) / 100.00F;

					mSpread.Col		= (int)COL_FORMAT.STOCK_NAME;
						ppd.DrawString(e, mSpread.Text, ppd.PrintSettings.RowHeaderFont, 
											Brushes.Black, drawX, ppd.PosY, sfl);
						drawX += (float)PRINT_COL_WIDTH.STOCK_NAME * pc_per;	//20%
					mSpread.Col		= (int)COL_FORMAT.CONTRACT_MONTH;
						ppd.DrawString(e, mSpread.Text, ppd.PrintSettings.RowHeaderFont, 
											Brushes.Black, drawX, ppd.PosY, sfl);
						drawX += (float)PRINT_COL_WIDTH.CONTRACT_MONTH * pc_per;	//10%

					// Right-aligned columns advance drawX before drawing, so far-aligned text is
					// placed against the column's right edge. Left-aligned columns draw first and
					// advance afterwards.
					mSpread.Col		= (int)COL_FORMAT.PRICE;
					drawX += (float)PRINT_COL_WIDTH.PRICE * pc_per;
						ppd.DrawString(e, mSpread.Text, ppd.PrintSettings.RowHeaderFont, 
											Brushes.Black, drawX, ppd.PosY, sfr);
					mSpread.Col		= (int)COL_FORMAT.NET_CHANGE;
					drawX += (float)PRINT_COL_WIDTH.NET_CHANGE * pc_per;
						ppd.DrawString(e, mSpread.Text, ppd.PrintSettings.RowHeaderFont, 
											Brushes.Black, drawX, ppd.PosY, sfr);
					mSpread.Col		= (int)COL_FORMAT.OPEN_PRICE;
					drawX += (float)PRINT_COL_WIDTH.OPEN_PRICE * pc_per;
						ppd.DrawString(e, mSpread.Text, ppd.PrintSettings.BodyFont, 
											Brushes.Black, drawX, ppd.PosY, sfr);
					mSpread.Col		= (int)COL_FORMAT.HIGH_PRICE;
					drawX += (float)PRINT_COL_WIDTH.HIGH_PRICE * pc_per;
						ppd.DrawString(e, mSpread.Text, ppd.PrintSettings.BodyFont, 
											Brushes.Black, drawX, ppd.PosY, sfr);
					mSpread.Col		= (int)COL_FORMAT.LOW_PRICE;
					drawX += (float)PRINT_COL_WIDTH.LOWPRICE * pc_per;
						ppd.DrawString(e, mSpread.Text, ppd.PrintSettings.BodyFont, 
											Brushes.Black, drawX, ppd.PosY, sfr);
					mSpread.Col		= (int)COL_FORMAT.VOLUME;
					drawX += (float)PRINT_COL_WIDTH.VOLUME * pc_per;
						ppd.DrawString(e, mSpread.Text, ppd.PrintSettings.BodyFont, 
											Brushes.Black, drawX, ppd.PosY, sfr);
					mSpread.Col		= (int)COL_FORMAT.DATE;
					drawX += (float)PRINT_COL_WIDTH.DATE * pc_per;
						ppd.DrawString(e, mSpread.Text, ppd.PrintSettings.RowHeaderFont, 
											Brushes.Black, drawX, ppd.PosY, sfr);

					ppd.PosY	+= ppd.PrintSettings.RowHeaderFont.GetHeight( e.Graphics )+
												ROW_HEADER_LINE_MARGIN_Y;
					// セルの下に罫線を引く
					ppd.DrawLine(e, boldBlackLine,
						e.MarginBounds.Left,
						ppd.PosY,
						e.MarginBounds.Right,
						ppd.PosY);
					ppd.PosY	+= boldBlackLine.Width + ROW_HEADER_MARGIN_Y;

					// 明細行の印刷
					drawHeight	= ppd.PrintSettings.BodyFont.GetHeight( e.Graphics ) + ROW_MARGIN_Y;
					// Body rows are printed from mRow while rows remain and one more body line
					// fits above DrawBottom. mRow carries over into the next page's call.
					while (mRow <= mSpread.MaxRows && (ppd.PosY + drawHeight) < ppd.DrawBottom)
					{
						mSpread.Row		= mRow;
						drawX	= e.MarginBounds.Left + LEFT_RIGHT_MARGIN;
						printFont		= ppd.PrintSettings.BodyFont;

						mSpread.Col		= (int)COL_FORMAT.STOCK_NAME;
							ppd.DrawString(e, mSpread.Text, ppd.PrintSettings.BodyFont, 
												Brushes.Black, drawX, ppd.PosY, sfl);
							drawX += (float)PRINT_COL_WIDTH.STOCK_NAME * pc_per;
						mSpread.Col		= (int)COL_FORMAT.CONTRACT_MONTH;
							// The print color of each value cell comes from Get_PrintForeColor
							// applied to the cell's text; the stock name is always printed in
							// black.
							printBrushFore	= new SolidBrush(Get_PrintForeColor(mSpread.Text));
							ppd.DrawString(e, mSpread.Text, printFont, 
												printBrushFore, drawX, ppd.PosY, sfl);
							drawX += (float)PRINT_COL_WIDTH.CONTRACT_MONTH * pc_per;

						mSpread.Col		= (int)COL_FORMAT.PRICE;
						drawX += (float)PRINT_COL_WIDTH.PRICE * pc_per;
							printBrushFore	= new SolidBrush(Get_PrintForeColor(mSpread.Text));
							ppd.DrawString(e, mSpread.Text, printFont, 
												printBrushFore, drawX, ppd.PosY, sfr);
						mSpread.Col		= (int)COL_FORMAT.NET_CHANGE;
						drawX += (float)PRINT_COL_WIDTH.NET_CHANGE * pc_per;
							printBrushFore	= new SolidBrush(Get_PrintForeColor(mSpread.Text));
							ppd.DrawString(e, mSpread.Text, printFont, 
												printBrushFore, drawX, ppd.PosY, sfr);
						mSpread.Col		= (int)COL_FORMAT.OPEN_PRICE;
						drawX += (float)PRINT_COL_WIDTH.OPEN_PRICE * pc_per;
							printBrushFore	= new SolidBrush(Get_PrintForeColor(mSpread.Text));
							ppd.DrawString(e, mSpread.Text, printFont, 
												printBrushFore, drawX, ppd.PosY, sfr);
						mSpread.Col		= (int)COL_FORMAT.HIGH_PRICE;
						drawX += (float)PRINT_COL_WIDTH.HIGH_PRICE * pc_per;
							printBrushFore	= new SolidBrush(Get_PrintForeColor(mSpread.Text));
							ppd.DrawString(e, mSpread.Text, printFont, 
												printBrushFore, drawX, ppd.PosY, sfr);
						mSpread.Col		= (int)COL_FORMAT.LOW_PRICE;
						drawX += (float)PRINT_COL_WIDTH.LOWPRICE * pc_per;
							printBrushFore	= new SolidBrush(Get_PrintForeColor(mSpread.Text));
							ppd.DrawString(e, mSpread.Text, printFont, 
												printBrushFore, drawX, ppd.PosY, sfr);
						mSpread.Col		= (int)COL_FORMAT.VOLUME;
						drawX += (float)PRINT_COL_WIDTH.VOLUME * pc_per;
							printBrushFore	= new SolidBrush(Get_PrintForeColor(mSpread.Text));
							ppd.DrawString(e, mSpread.Text, printFont, 
												printBrushFore, drawX, ppd.PosY, sfr);
						mSpread.Col		= (int)COL_FORMAT.DATE;
						drawX += (float)PRINT_COL_WIDTH.DATE * pc_per;
							printBrushFore	= new SolidBrush(Get_PrintForeColor(mSpread.Text));
							ppd.DrawString(e, mSpread.Text, printFont, 
												printBrushFore, drawX, ppd.PosY, sfr);

						ppd.PosY +=	drawHeight;
						mRow		++;
					}

					// Leftover rows request another page. After the last row, mRow returns to 2 so
					// a later print starts with the first data row.
					if(mRow <= mSpread.MaxRows)
						e.HasMorePages = true;
					else
					{
						mRow				= SPR_HEADER_ROW_INDEX + 1;
						e.HasMorePages		= false;
					}
				}
			}
		}

		/// <summary>
		/// Context-menu Copy entry; it copies the whole grid as text.
		/// </summary>
		private void MenuCopy_Click(Object sender, System.EventArgs e) { ClipboardCopy();}
		
		/// <summary>
		/// Srpeadレイアウト変更処理
		/// </summary>
		/// <param name="sender">イベントの発生元</param>
		/// <param name="e">e このメソッドで使用されません</param>
		private void SnapMenu_Click( Object sender, EventArgs e )
		{
			string strCode = "";
			
			{
				Cursor.Current = Cursors.WaitCursor;
				DMenuItemEx menuEx		= (DMenuItemEx)sender;
				DView newView			= null;
				// The search code yields both the snapshot type and a layout code; the layout code
				// only matters when snapshot views are already open.
				DSSView.SNAP_SHOT_TYPE			ssType			= DSSView.ChkSnapShotType(menuEx.SearchCode);

				//ビューの選択
				strCode	= DSSView.ChklayoutType(menuEx.SearchCode);

				//リスト一覧
				ArrayList array = DViewContainer.Instance.GetCategoryViewArray(
														DConstFormStatus.CATEGORY.SNAPSHOT);
				// With no snapshot-category view open, a new MDI list or portfolio view is created
				// and the layout code is not used. Otherwise this view is replaced.
				if( array.Count == 0)
				{
					if( ssType == DSSView.SNAP_SHOT_TYPE.NORMAL)
					{
						DPfSSListFormStatus formStatus =
											new DPfSSListFormStatus(menuEx.SearchCode, 
																				DConstFormStatus.DI_TYPE.MDI,
																				DConstFormStatus.VIEW_TYPE.NOMAL);
						newView = formStatus.CreateView(MdiParent);
					}
						// ポートフォリオ
					else if( ssType == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
					{
						DPfSSPortfolioFormStatus formStatus =
											new DPfSSPortfolioFormStatus(menuEx.SearchCode, 
																					DConstFormStatus.DI_TYPE.MDI,
																					DConstFormStatus.VIEW_TYPE.NOMAL);
						newView = formStatus.CreateView(MdiParent);
					}
				}
				else
				{
					// 外国為替のリアルタイム版を作る
					if( ssType == DSSView.SNAP_SHOT_TYPE.NORMAL)
					{
						// The layout code selects the type of view that replaces this one; any
						// code not listed falls back to the plain list view.
						switch( strCode)
						{
							// 外国為替
							case "GPLGEN":
								DPfSSPfxListFormStatus fxList =
												new DPfSSPfxListFormStatus(menuEx.SearchCode, 
																							DConstFormStatus.DI_TYPE.MDI,
																							DConstFormStatus.VIEW_TYPE.NOMAL);
								newView = fxList.ReplaceView(this, MdiParent);
								break;
							// スプレッド画面生成
							case "GPLGENI":		// 外国為替
							case "GPLRATE":		// 外国為替（レート）
								DPfSSPGeniListFormStatus pgeniList =
												new DPfSSPGeniListFormStatus(menuEx.SearchCode, 
																								DConstFormStatus.DI_TYPE.MDI,
																								DConstFormStatus.VIEW_TYPE.NOMAL);
								newView = pgeniList.ReplaceView(this, MdiParent);
								break;
							case "GPLKAI":
								DPfSSPKaiListFormStatus kaiList =
												new DPfSSPKaiListFormStatus(menuEx.SearchCode, 
																								DConstFormStatus.DI_TYPE.MDI,
																								DConstFormStatus.VIEW_TYPE.NOMAL);
								newView = kaiList.ReplaceView(this, MdiParent);
								break;
							case "GPLRKAI":
								DPfSSPRKaiListFormStatus kaiRList =
												new DPfSSPRKaiListFormStatus(menuEx.SearchCode, 
																								DConstFormStatus.DI_TYPE.MDI,
																								DConstFormStatus.VIEW_TYPE.NOMAL);
								newView = kaiRList.ReplaceView(this, MdiParent);
								break;
							case "GPLGENK":		//外国為替（板）
								DPfSSPGenkListFormStatus genkList =
												new DPfSSPGenkListFormStatus(menuEx.SearchCode, 
																								DConstFormStatus.DI_TYPE.MDI,
																								DConstFormStatus.VIEW_TYPE.NOMAL);
								newView = genkList.ReplaceView(this, MdiParent);
								break;
							case "GPLCLICK":		//クリック画面
								DPfSSPClickListFormStatus pclickList =
												new DPfSSPClickListFormStatus(menuEx.SearchCode, 
																								DConstFormStatus.DI_TYPE.MDI,
																								DConstFormStatus.VIEW_TYPE.NOMAL);
								newView = pclickList.ReplaceView(this, MdiParent);
								break;
							// リスト画面
							default		:
								DPfSSListFormStatus defulatList =
												new DPfSSListFormStatus(menuEx.SearchCode, 
																								DConstFormStatus.DI_TYPE.MDI,
																								DConstFormStatus.VIEW_TYPE.NOMAL);
								newView = defulatList.ReplaceView(this, MdiParent);
								break;
						}
					}
					else if( ssType == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)		// ポートフォリオSnapShot
					{
						DPfSSPortfolioFormStatus formStatus =
												new DPfSSPortfolioFormStatus(menuEx.SearchCode, 
																									DConstFormStatus.DI_TYPE.MDI,
																									DConstFormStatus.VIEW_TYPE.NOMAL);
						newView = formStatus.ReplaceView(this, MdiParent);
					}
				}
				// A snapshot type other than NORMAL or PORT_FOLIO leaves newView null, and nothing
				// else happens.
				if( newView == null)
				{
					return;
				}
				// 新しいFormStatして、Viewを作る
				((IFontable_fs)newView.FormStatus).UserFont = ((IFontable_fs)FormStatus).UserFont;
				// The user font is copied from this view's status before showing. The new view is
				// then shown, started, and given its stored window state.
				newView.Show();
				newView.RequestStart();
				newView.WindowState = newView.FormStatus.WindowState;

				Cursor.Current = Cursors.Default;
			}
		}
		protected virtual void MenuPortfolioCfg_Click( object sender, EventArgs e ) 
		{
			// Opens the portfolio settings dialog and blocks until it is closed.
			DPfSSPortfolioSet portfolioSetForm = new DPfSSPortfolioSet() ;
			portfolioSetForm.ShowDialog();
		}

		/// <summary>
		/// Spreadの全内容をクリップボードにコピーする
		/// </summary>
		public void ClipboardCopy()
		{
			//コピーするテキストを保管するオブジェクト
			StringBuilder setLineText = new StringBuilder("");

			// The output is the title line, then every row including the header as comma-separated
			// cells, with rows split by "\n" and a final newline at the end.
			setLineText.Append( this.Text );
			setLineText.Append( "\n" );

			for(int row=1; row <= mSpread.MaxRows; row++)
			{
				mSpread.Row		= row;
				for(int col=1; col <= mSpread.MaxCols ; col++)
				{
					// Commas inside a cell are removed so they cannot split it; "1,234" becomes
					// "1234".
					mSpread.Col		= col;

					// 文字列の追加
					setLineText.Append(mSpread.Text.Replace(",", ""));

					if (col < mSpread.MaxCols)
						setLineText.Append(",");
				}

				if (row < mSpread.MaxRows)
					setLineText.Append ("\n");
			}
			if(setLineText.Length > 0)
				setLineText.Append("\n");
			//取得した文字列をクリップボードにコピーする処理
			Clipboard.SetDataObject( setLineText.ToString() );
		}

		// 騰落の色
		/// <summary>騰落の色</summary>
		/// <param name="d">DPLDetails</param>
		/// <param name="fc">fc</param>
		/// <param name="bc">bc</param>
		private int SelectRateColor( DPLDetails d, out Color fc, out Color bc)
		{
			double	netChange = 0;
			fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
			bc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());

			if( d == null)
			{
				fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
				return 0;
			}
			else
			{
				if(d.Val.Trim() != "")
					netChange = Convert.ToDouble( d.Val);
				int iSignCode	= Math.Sign(netChange);
				// NORMAL status changes only the foreground. Any other status picks the reversed
				// foreground and background pair. Example: Val "3.5" with a non-NORMAL status
				// gives sign 1 and the RATE_PLUS_REV colors.
				if(d.Status == DPLDetails.STATUS.NORMAL)
				{
					switch(iSignCode)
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
				else	// 反転表示
				{
					switch(iSignCode)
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
						default: 
							break;
					}
				}
				return iSignCode;
			}
		}
		/// <summary>
		/// Each helper returns one of the two colors from SelectRateColor and discards the sign.
		/// </summary>
		private Color GetRateForeColor(DPLDetails d)
		{
			Color fc, bc;
			SelectRateColor(d, out fc, out bc);
			return fc;
		}
		private Color GetRateBackColor(DPLDetails d)
		{
			Color fc, bc;
			SelectRateColor(d, out fc, out bc);
			return bc;
		}

		/// <summary>
		/// Refits the layout whenever the view is shown or hidden.
		/// </summary>
		private void DPfSSSpreadView_VisibleChanged(object sender, EventArgs e) { Form_Resize(this, null);}

		private void DPfSSSpreadView_Load(object sender, EventArgs e)
		{
			// Width、Height プロパティを TWIPS単位に変更するため
			float cx = CreateGraphics().DpiY;
			// Twips per pixel from the vertical DPI: 1440 / 96 = 15 and 1440 / 120 = 12. The
			// integer division truncates, so 100 DPI gives 14. Until this runs, mCnv is 0 and
			// Form_Resize skips column fitting.
			mCnv	= TWIPS_BASE / (int)cx;
		}
		/// <summary>FontChange</summary>
		public void FontChange()
		{
			// Reformats all cell text for the current user font and then refits the layout, with
			// redrawing suspended throughout.
			mSpread.ReDraw = false;
			FontFormatSpread(((IFontable_fs)FormStatus).UserFont);
			Form_Resize();
			mSpread.ReDraw = true;
		}

		/// <summary>Spreadのフォント設定をユーザーフォントにする</summary>
		/// <param name="font">font</param>
		protected string FontFormat(string str, Font font)
		{
			// Trims the text and appends one trailing space for italic or two for bold italic.
			// Other styles, including combinations with underline or strikeout, are only trimmed.
			// Because the text is trimmed first, formatting an already padded cell adds no further
			// spaces.
			switch(font.Style)
			{
				case FontStyle.Regular:
				case FontStyle.Bold:
					return str.Trim();
				case FontStyle.Italic:
					return str.Trim() + " ";
				case FontStyle.Bold | FontStyle.Italic:
					return str.Trim() + "  ";
				default:
					return str.Trim();
			}
		}
		
		// 印刷騰落の色
		/// <summary>騰落の色</summary>
		/// <param name="d">DPLDetails</param>
		/// <param name="fc">fc</param>
		/// <param name="bc">bc</param>
		private int SelectRateColorSilent( DPLDetails d, out Color fc, out Color bc)
		{
			// Same sign logic as SelectRateColor, but Status is ignored: only the foreground
			// follows the sign, and the background stays the base color.
			double	netChange = 0;
			fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
			bc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());

			if( d == null)
			{
				fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
				return 0;
			}
			else
			{
				if(d.Val.Trim() != "")
					netChange = Convert.ToDouble( d.Val);
				int iSignCode	= Math.Sign(netChange);
				switch(iSignCode)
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
				return iSignCode;
			}
		}

		/// <summary>Spreadの全列のフォント設定をユーザーフォントにする</summary>
		/// <param name="font">font</param>
		protected void FontFormatSpread( Font font)
		{
			// Walks rows 1 to MaxRows and columns 2 to MaxCols, so the stock name column keeps its
			// text as written.
			for(int row=SPR_HEADER_ROW_INDEX; row <= mSpread.MaxRows; row++)
			{
				mSpread.Row = row;
				for(int col=2; col <= mSpread.MaxCols; col++)
				{
					mSpread.Col = col;
					mSpread.Text = FontFormat(mSpread.Text, font);
				}
			}
		}


		// 個別銘柄へ
		private void Spread_DblClick(object sender, AxFPSpread._DSpreadEvents_DblClickEvent e)
		{
			try
			{
				int activeRow = mSpread.ActiveRow;
				// Active row 2 is item 0, reversing the row mapping used when rows are written.
				// Any exception from the lookup, the cast or the link is caught and ignored, so a
				// double-click that maps to no item has no visible effect.
				DSnapShotItem	snapItem = (DSnapShotItem)mSnapShotItemArray[activeRow-(1+1)];

				//	トレードユーザーには個別銘柄へのリンクをさせない
				if (isTradeUser()) {	// trade
					
				} else {
					// Only non-trade users reach ContentsLink; for trade users the double-click
					// does nothing.
					ContentsLink(snapItem);
				}
			}
			catch
			{
				//ダブルクリック時のエラー処理無し
			}
		}
		/// <summary>
		/// SSファイルから画面のタイトルを取得する
		/// </summary>
		/// <returns>string</returns>
		private string GetSSFTitleCaption(string strCode)
		{
			//戻り値の宣言および初期化
			string titleText	= "";

			// Reads group_detail_name of the matching SNAP_SHOT_M row from the user database and
			// returns it trimmed. If there is no row or the value is null, an empty string is
			// returned.
			try
			{
				using(OleDbConnection cn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand	cmd	= cn.CreateCommand();			

					//ＳＱＬ文の作成
					string		strSql;
					strSql = "";
					strSql += "SELECT group_detail_name ";
					strSql += "FROM SNAP_SHOT_M ";
					strSql += "WHERE ";
					strSql += "snap_shot_code = ? ";

					//実行
					cmd.CommandText = strSql;
					// OLE DB binds ? markers by position, so the parameter name plays no part in
					// matching; a null code is sent as an empty string.
					cmd.Parameters.AddWithValue("@snap_shot_code", strCode ?? "");
					using(OleDbDataReader	dr = cmd.ExecuteReader())
					{
						//データがある場合
						if (dr.Read())
						{
							if(!(dr.IsDBNull(0)))
								titleText = dr.GetString(0).Trim();
						}
						dr.Close();
					}
					cn.Close();
				}
			}
			catch(OleDbException ex)
			{
				// A database error is passed to ErrorExitSystem; if that call returns, the empty
				// title is returned.
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}
			//値の返却
			return titleText;
		}

		bool IPrintable.ReceivePrintData
		{
			// The explicit interface members forward to the base class implementations.
			get { return base.ReceivePrintData; }
		}

		// MasterUpdate
		void IMasterUpdateable.MasterUpdate(Object formStatus) { base.MasterUpdate(formStatus); }
	}
}
