/*
 * Shows quotes in a read-only spread grid with one frozen header row and one row per snapshot
 * item, in columns for name, Kaikehai, Urikehai, price, net change, open, high, low, volume and
 * time. The constructor builds the grid and its context menu. SpreadInit writes the header row,
 * then Initialize sizes the rows, blanks them through SpreadClear and applies colors through
 * ColorChange, which repaints every row via SpreadUpdate. SpreadUpdate writes one item's text,
 * picks its colors through the Select*Color helpers and calls Form_Resize to refit column widths
 * when any text length changed. Form_Resize depends on mCnv, which only the Load handler sets. The
 * same cells also feed page-by-page printing, clipboard copy and double-click links.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using FPSpread;
using Dorriren.Core;
using static Dorriren.Core.DPLModel;
using System.Text;

namespace Dorriren.Profit
{
	/// <summary>
	/// Spread column numbers come from COL_FORMAT, so column 1 holds the name and column 10 the
	/// time. Data rows start after the header, so the item whose RowIndex is n lives in spread row
	/// n + 2.
	/// </summary>
	public class DPfSSPClickSpreadView:DPfSSPView, IPrintable, IColorChangeable, IMasterUpdateable,ICopyable ,IFontable_v
	{
		//ssf
		private const string SSF_CODE = "F00";//有効通貨ペア

		// スプレッド
		private const int SPR_COL_COUNT = 10;
		/// <summary>
		/// Next spread row that PrintPage will print. It keeps its value between PrintPage calls so
		/// a multi-page print resumes where the previous page stopped, and it goes back to 2, the
		/// first data row, once the last row is printed.
		/// </summary>
		private int mRow;
		/// <summary>
		/// The header is spread row 1 and is the only frozen row. Every data row index is offset by
		/// this value plus one.
		/// </summary>
		private const int SPR_HEADER_ROW_INDEX = 1;
		private const int SPR_TOP_MARGIN = 10;
		private const int SPR_LEFT_MARGIN = 10;
		private const int SPR_RIGHT_MARGIN = 10;
		/// <summary>
		/// Form_Resize caps the extra width given to each column at this many pixels, however wide
		/// the window is.
		/// </summary>
		private const int SPR_MAX_COL_MARGIN = 40;//表示文字の幅に40ドットの余白を付けている

		// 列
		private enum COL_FORMAT
		{
			/// <summary>
			/// The values are spread column numbers 1 through 10 and must stay in step with
			/// SPR_COL_COUNT, which bounds every column loop in Form_Resize.
			/// </summary>
			StockName = 1,
			Kaikehai,
			Urikehai,
			Price,
			NetChange,
			OpenPrice,
			HgihPrice,
			LowPrice,
			Vol,
			Time
		};

		/// <summary>
		/// Automatic font sizes that Form_Resize uses when the user font mode is off. The window
		/// width decides which one applies.
		/// </summary>
		private const float MIN_FONT_SIZE = 7.5f;
		private const float MID_FONT_SIZE = 9;
		private const float HIGH_FONT_SIZE = 12.0f;

		/// <summary>
		/// Twips per inch. The Load handler divides it by the screen DPI to get mCnv.
		/// </summary>
		private const int TWIPS_BASE = 1440;

		/// <summary>
		/// The grid itself. Its Row, Col, Row2, Col2 and BlockMode properties act as a shared
		/// cursor: every method sets them before reading or writing Text, colors or alignment, and
		/// leaves them changed for the next caller.
		/// </summary>
		private AxFPSpread.AxvaSpread mSpread;

		// 色テーブル
		private enum COLOR_TYPE
		{
			/// <summary>
			/// The values are the keys passed as strings to GetColorCode under "other"/"snapshot".
			/// FORE is 1 and BACK is 2, the same keys written elsewhere as the literals 1 and 2.
			/// The REV entries are used when a value's status is not NORMAL.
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
			STOP_L_FORE
		};

		//色設定フォームより色をセットするクラス
		private DSetupColor mSetupColor=new DSetupColor();

		// 印刷
		private const int SUB_HEADER_MARGIN_Y = 5;
		/// <summary>
		/// Vertical gaps, in page units, that PrintPage adds around the title, the header rules and
		/// the body rows.
		/// </summary>
		private const int ROW_HEADER_MARGIN_Y = 5;
		private const int ROW_HEADER_LINE_MARGIN_Y = 3;
		private const int LEFT_RIGHT_MARGIN = 10;
		private const int ROW_MARGIN_Y = 5;

		private enum PRINT_COL_WIDTH
		{
			/// <summary>
			/// Print column widths as percentages of the usable page width. The ten values add up
			/// to 100, so PrintPage multiplies each one by one hundredth of that width.
			/// </summary>
			STOCK_NAME = 20, //通貨ペア
			NET_CHANGE = 8,  //前日比
			OPEN_PRICE = 9,
			HIGH_PRICE = 9,
			LOWPRICE = 9,
			KAIKEHAI = 9,
			URIKEHAI = 9,
			PCIRCE = 9,
			VOL = 10,
			TIME = 8
		};
		private const int PRINT_MAX_MARGIN = 650;

		/// <summary>
		/// Stays 0 until the Load handler runs, and while it is 0 Form_Resize skips all width and
		/// position work. At 96 DPI it is 1440 / 96 = 15.
		/// </summary>
		private int mCnv = 0;	// ピクセル(dot) -> TWIPSの変換値
		/// <summary>
		/// Form_Resize writes the automatically chosen size here, and Initialize resets it to 0.
		/// </summary>
		private float mSaveFontSize = 0;//フォーム切り替えでリサイズが走る時にフォントを一日の時だけ可変にするのに使っている。

		/// <summary>
		/// Builds no controls, so mSpread stays null. Form_Resize checks for that and returns.
		/// </summary>
		public DPfSSPClickSpreadView()
		{

		}

		/// <summary>
		/// Order matters here. InitializeComponent must create mSpread before the menu and grid
		/// setup, and SpreadInit must write the header row before Initialize adds data rows and
		/// applies colors.
		/// </summary>
		public DPfSSPClickSpreadView(DFormStatus fstatus) : base(fstatus)
		{

			InitializeComponent();
			
			// 右クリックメニュー 作成
			CreateRightClickMenu();
			
			// The window title prefix depends on the service type. The caption from
			// GetTitleCaption follows it.
			if(
				((DPfSystemStatus)(DSystemStatus.Instance)).ServiceType  == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX
				)
			{
				this.Text = "プライス - " + GetTitleCaption();
			}
			else
			{
				this.Text = "スナップショット - " + GetTitleCaption();
			}
			// 印刷
			mRow = 2;

			// スプレッド 初期化
			SpreadInit();

			// 銘柄初期化
			Initialize();
		}

		#region " Windows フォーム デザイナで生成されたコード "

		/// <summary>
		/// Creates the spread control from its saved control state and wires the double-click,
		/// resize, load and visibility events. Load is the handler that sets mCnv.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfSSPClickSpreadView));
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
			// DPfSSPClickSpreadView
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.mSpread });
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DPfSSPClickSpreadView";
			this.Resize += new System.EventHandler(this.Form_Resize);
			this.Load += new System.EventHandler(this.DPfSSSpreadView_Load);
			this.VisibleChanged += new System.EventHandler(this.DPfSSSpreadView_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Configures the grid as a read-only table without borders or grid lines, with one frozen
		/// header row. It then writes the ten header captions with their alignments. Redraw is off
		/// for the whole setup, so the many property changes paint only once.
		/// </summary>
		private void SpreadInit()
		{
			// 再描画しない
			this.mSpread.ReDraw = false;

			// 編集モード/読み取り専用 => Mode
			this.mSpread.OperationMode = (OperationModeConstants)FPSpread.OperationModeConstants.OperationModeReadOnly;
			this.mSpread.NoBorder = true;
			this.mSpread.CursorStyle = (FPSpread.CursorStyleConstants)FPSpread.CursorStyleConstants.CursorStyleArrow;

			// 標準 => CrsorType
			this.mSpread.CursorType = (FPSpread.CursorTypeConstants)FPSpread.CursorTypeConstants.CursorTypeDefault;

			// スクロールバー位置 => ScrollBars
			this.mSpread.ScrollBars = (FPSpread.ScrollBarsConstants)FPSpread.ScrollBarsConstants.ScrollBarsBoth;

			// スクロールバーエクステンダスタイル => ScollBarExtMode
			this.mSpread.ScrollBarExtMode = true;

			// 行のみ移動 => ScrollBarTrack
			this.mSpread.ScrollBarTrack = (FPSpread.ScrollBarTrackConstants)FPSpread.ScrollBarTrackConstants.ScrollBarTrackBoth;

			// 列ヘッダ表示/非表示
			this.mSpread.DisplayColHeaders = false;

			// 行ヘッダ表示/非表示
			this.mSpread.DisplayRowHeaders = false;

			// 横罫線表示/非表示
			this.mSpread.GridShowHoriz = false;

			// 縦罫線表示/非表示
			this.mSpread.GridShowVert = false;
            
			// 立体枠線/単線 => BorderStyle
			this.mSpread.BorderStyle = (FPSpread.BorderStyleConstants)FPSpread.BorderStyleConstants.BorderStyleNone;

			// ブロック範囲指定オプション => SelectBlockOptionns
			this.mSpread.SelectBlockOptions = 0;

			// クリップボード先を自動設定 = false
			this.mSpread.AutoClipboard = false;

			// Leaves 20 pixels of the form's width free, the same allowance Form_Resize uses.
			this.mSpread.Width = this.Width - 20;

			// 最大列数
			this.mSpread.MaxCols = SPR_COL_COUNT;

			// 最大行数
			this.mSpread.MaxRows = SPR_HEADER_ROW_INDEX;

			// A Col of -1 selects all columns, so the border and cell settings below apply across
			// the header row that is chosen next.
			this.mSpread.Col = -1;

			// 列ヘッダ行数
			this.mSpread.Row = SPR_HEADER_ROW_INDEX;
			// Freezing the header row keeps the captions visible while the data rows scroll.
			this.mSpread.RowsFrozen = SPR_HEADER_ROW_INDEX;

			
			// 4:標準罫線/2:水平=細黒線 => セルの罫線タイプ
			this.mSpread.CellBorderType = 8;
			// セルの罫線色 =(3)
			this.mSpread.CellBorderColor = this.mSetupColor.GetColorCode("other", "snapshot", 1.ToString());//黒
			

			this.mSpread.CellBorderStyle = (FPSpread.CellBorderStyleConstants)FPSpread.CellBorderStyleConstants.CellBorderStyleSolid;

			// 再描画後のアクション
			this.mSpread.Action = (FPSpread.ActionConstants)FPSpread.ActionConstants.ActionInvalidate;

			// 文字列 => CellType
			this.mSpread.CellType = (FPSpread.CellTypeConstants)FPSpread.CellTypeConstants.CellTypeEdit;

			// 前景色
			this.mSpread.ForeColor = this.mSetupColor.GetColorCode("other", "snapshot", 1.ToString());//黒;

			// *** ヘッダ行 ***
			this.mSpread.Row = SPR_HEADER_ROW_INDEX;

			// '銘柄名
			this.mSpread.Col = (int)COL_FORMAT.StockName;

			// Header text goes through FontFormat just like data text, so italic fonts get the
			// same trailing padding.
			this.mSpread.Text = FontFormat("銘柄名",((IFontable_fs)FormStatus).UserFont);

			//中央寄せ
			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignCenter;

			//買気配
			this.mSpread.Col = (int)COL_FORMAT.Kaikehai;
            this.mSpread.Text = FontFormat("買気配", ((IFontable_fs)FormStatus).UserFont);

			//右寄せ
			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;

			//売り気配
			this.mSpread.Col = (int)COL_FORMAT.Urikehai;
            this.mSpread.Text = FontFormat("売気配", ((IFontable_fs)FormStatus).UserFont);

			//右寄せ
			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;

			//前日比
			this.mSpread.Col = (int)COL_FORMAT.NetChange;
            this.mSpread.Text = FontFormat("前日比", ((IFontable_fs)FormStatus).UserFont);

			//右寄せ
			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;

			//価格
			this.mSpread.Col = (int)COL_FORMAT.Price;
            this.mSpread.Text = FontFormat("直近値", ((IFontable_fs)FormStatus).UserFont);

			//右寄せ
			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;

			//始値
			this.mSpread.Col = (int)COL_FORMAT.OpenPrice;
			this.mSpread.Text = FontFormat("始値", ((IFontable_fs)FormStatus).UserFont);

			//右寄せ
			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;

			//高値
			this.mSpread.Col = (int)COL_FORMAT.HgihPrice;
            this.mSpread.Text = FontFormat("高値", ((IFontable_fs)FormStatus).UserFont);

			//右寄せ
			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;

			//安値
			this.mSpread.Col = (int)COL_FORMAT.LowPrice;
            this.mSpread.Text = FontFormat("安値", ((IFontable_fs)FormStatus).UserFont);

			//右寄せ
			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;

			//出来高
			this.mSpread.Col = (int)COL_FORMAT.Vol;
            this.mSpread.Text = FontFormat("出来高", ((IFontable_fs)FormStatus).UserFont);

			//右寄せ
			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;

			//時刻
			this.mSpread.Col = (int)COL_FORMAT.Time;
            this.mSpread.Text = FontFormat("時間", ((IFontable_fs)FormStatus).UserFont);

			//中央寄せ
			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignCenter;

			// 再描画する
			this.mSpread.ReDraw = true;
		}

		/// <summary>
		/// Rebuilds the item list and resizes the grid to one row per item plus the header. Each
		/// item is cleared and its row reset to placeholders through SpreadClear. Block mode then
		/// sets the alignment of each data column from row 2 to the last row. The closing
		/// ColorChange call repaints every row through SpreadUpdate.
		/// </summary>
		protected override void Initialize()
		{
			mSaveFontSize = 0;
			// CreateSnapShotItemArray comes from the base view, and the grid's row count below
			// follows its Count.
			mSnapShotItemArray = CreateSnapShotItemArray();
			// 再描画しない
			this.mSpread.ReDraw = false;

			// データ行数
			this.mSpread.MaxRows = mSnapShotItemArray.Count + 1;

			// 値をクリアする
			foreach(DSnapShotItem snapShotItem in mSnapShotItemArray)
			{
				snapShotItem.Clear();
				this.SpreadClear(snapShotItem);
			}

			// ***** 銘柄名を左寄せ *****
			//行を指定
			this.mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			// With BlockMode on, Row..Row2 and Col..Col2 define a rectangle. Here it spans rows 2
			// through MaxRows of one column, so the header keeps its own alignment.
			this.mSpread.Row2 = this.mSpread.MaxRows;
			//列を指定
			this.mSpread.Col = (int)COL_FORMAT.StockName;
			this.mSpread.Col2 = (int)COL_FORMAT.StockName;
			//ブロック
			this.mSpread.BlockMode = true;

			// Names are left-aligned in the body, although the header caption above them is
			// centered.
			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignLeft;

			//ブロック
			this.mSpread.BlockMode = false;

			// ***** 売り気配を右寄せ *****
			//行を指定
			this.mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			this.mSpread.Row2 = this.mSpread.MaxRows;
			//列を指定
			this.mSpread.Col = (int)COL_FORMAT.Urikehai;
			this.mSpread.Col2 = (int)COL_FORMAT.Urikehai;
			//ブロック
			this.mSpread.BlockMode = true;

			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;

			//ブロック
			this.mSpread.BlockMode = false;

			// ***** 買い気配を右寄せ *****
			//行を指定
			this.mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			this.mSpread.Row2 = this.mSpread.MaxRows;
			//列を指定
			this.mSpread.Col = (int)COL_FORMAT.Kaikehai;
			this.mSpread.Col2 = (int)COL_FORMAT.Kaikehai;

			//ブロック
			this.mSpread.BlockMode = true;

			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;

			//ブロック
			this.mSpread.BlockMode = false;

			// ***** 前日比を右寄せ *****
			//行を指定
			this.mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			this.mSpread.Row2 = this.mSpread.MaxRows;
			//列を指定
			this.mSpread.Col = (int)COL_FORMAT.NetChange;
			this.mSpread.Col2 = (int)COL_FORMAT.NetChange;

			//ブロック
			this.mSpread.BlockMode = true;

			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;
			this.mSpread.BlockMode = false;

			// ***** 価格を右寄せ *****
			//行を指定
			this.mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			this.mSpread.Row2 = this.mSpread.MaxRows;
			//列を指定
			this.mSpread.Col = (int)COL_FORMAT.Price;
			this.mSpread.Col2 = (int)COL_FORMAT.Price;

			//ブロック
			this.mSpread.BlockMode = true;

			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;
			this.mSpread.BlockMode = false;

			// ***** 始値を右寄せ *****
			//行を指定
			this.mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			this.mSpread.Row2 = this.mSpread.MaxRows;
			//列を指定
			this.mSpread.Col = (int)COL_FORMAT.OpenPrice;
			this.mSpread.Col2 = (int)COL_FORMAT.OpenPrice;

			//ブロック
			this.mSpread.BlockMode = true;
			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;
			this.mSpread.BlockMode = false;
	
			
			// ***** 高値を右寄せ *****
			//行を指定
			this.mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			this.mSpread.Row2 = this.mSpread.MaxRows;
			//列を指定
			this.mSpread.Col = (int)COL_FORMAT.HgihPrice;
			this.mSpread.Col2 = (int)COL_FORMAT.HgihPrice;

			//ブロック
			this.mSpread.BlockMode = true;

			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;
			this.mSpread.BlockMode = false;

			// ***** 安値を右寄せ *****
			//行を指定
			this.mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			this.mSpread.Row2 = this.mSpread.MaxRows;
			//列を指定
			this.mSpread.Col = (int)COL_FORMAT.LowPrice;
			this.mSpread.Col2 = (int)COL_FORMAT.LowPrice;

			//ブロック
			this.mSpread.BlockMode = true;

			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;
			this.mSpread.BlockMode = false;

			// ***** 出来高を右寄せ *****
			//行を指定
			this.mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			this.mSpread.Row2 = this.mSpread.MaxRows;
			//列を指定
			this.mSpread.Col = (int)COL_FORMAT.Vol;
			this.mSpread.Col2 = (int)COL_FORMAT.Vol;

			//ブロック
			this.mSpread.BlockMode = true;

			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignRight;
			this.mSpread.BlockMode = false;

			// ***** 時刻を中央寄せ *****
			//行を指定
			this.mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			this.mSpread.Row2 = this.mSpread.MaxRows;
			//列を指定
			this.mSpread.Col = (int)COL_FORMAT.Time;
			this.mSpread.Col2 = (int)COL_FORMAT.Time;

			//ブロック
			this.mSpread.BlockMode = true;

			this.mSpread.TypeHAlign = (FPSpread.TypeHAlignConstants)FPSpread.TypeHAlignConstants.TypeHAlignCenter;
			this.mSpread.BlockMode = false;

			// 再描画する
			this.mSpread.ReDraw = true;

			// 色の設定を行う
			this.ColorChange(new DSetupColor("other", "snapshot"));

		}

		/// <summary>
		/// Event wrapper. SpreadUpdate, SpreadClear and the visibility handler also call it to
		/// refit the grid after its content changes.
		/// </summary>
		private void Form_Resize(object sender, System.EventArgs e)
		{
			this.Form_Resize();
		}

		/// <summary>
		/// Sets the grid font, then fits the column widths and the vertical placement to the
		/// window. With FontMode on, the user's font is applied to every cell. Otherwise a size is
		/// picked from the window width and stored back as the user font. Width fitting needs mCnv,
		/// so it only happens after Load.
		/// </summary>
		private void Form_Resize()
		{
			// Covers the parameterless constructor case and any call that arrives before the
			// control's window exists.
			if (this.mSpread == null || this.mSpread.Created == false)
			{
				return;
			}

			this.mSpread.ReDraw = false;

			// 取得した情報量が多すぎるとスクロールバーがでる事の予防処置
			int sprWidth = this.Width - 20;

			float fontsize = MIN_FONT_SIZE;

			// FontMode is a static flag on the main view, so it switches every window of this kind
			// at once.
			if(DPfMainView.FontMode == true)
			{
				this.mSpread.BlockMode = true;
				this.mSpread.Row = 1;
				this.mSpread.Row2 = this.mSpread.MaxRows;
				this.mSpread.Col = 1;
				this.mSpread.Col2 = this.mSpread.MaxCols;
				this.mSpread.FontSize = ((IFontable_fs)FormStatus).UserFont.Size;
				this.mSpread.FontBold = ((IFontable_fs)FormStatus).UserFont.Bold;
				this.mSpread.FontItalic = ((IFontable_fs)FormStatus).UserFont.Italic;
				this.mSpread.FontName = ((IFontable_fs)FormStatus).UserFont.Name;
				this.mSpread.FontStrikethru = ((IFontable_fs)FormStatus).UserFont.Strikeout;
				this.mSpread.FontUnderline = ((IFontable_fs)FormStatus).UserFont.Underline;
				this.mSpread.BlockMode = false;
			}
			else
			{
				// The width picks the size. For example, a form 700 pixels wide is at least 657
				// and below 803, so it gets MID_FONT_SIZE (9 points). A form 900 pixels wide gets
				// 12 points.
				if (this.Width < 657)
				{
					fontsize = MIN_FONT_SIZE;
				}
				else if (this.Width < 803)
				{
					fontsize = MID_FONT_SIZE;
				}
				else
				{
					fontsize = HIGH_FONT_SIZE;
				}

				this.mSpread.BlockMode = true;
				// With BlockMode on, a Row and Col of -1 apply the font to the whole sheet, header
				// included.
				this.mSpread.Row = -1;
				this.mSpread.Col = -1;

				this.mSpread.FontName = ((IFontable_fs)FormStatus).BaseFont.Name;
				this.mSpread.FontSize = fontsize;
				this.mSpread.BlockMode = false;


				((IFontable_fs)FormStatus).UserFont = new System.Drawing.Font(((IFontable_fs)FormStatus).BaseFont.Name, fontsize, ((IFontable_fs)FormStatus).BaseFont.Style, System.Drawing.GraphicsUnit.Point, (byte) (128));
				// The form status user font has just been replaced with BaseFont's name and style
				// at the chosen size. FontFormat and the views opened from the menu therefore
				// follow the automatic size too.
				mSaveFontSize = fontsize;
			}

			// Both conditions must hold: mCnv is 0 before Load, and a form narrower than 20 pixels
			// leaves no usable width.
			if (this.mCnv > 0 && sprWidth > 0)
			{
				double maxColWidth = 0;
				
				
				// 全体の表示幅の調整
				int totalColWidth = 0;
				int cellWidth = 0;
				
				// Sums the widest text of each column in pixels. MaxTextColWidth gives a width in
				// column units, ColWidthToTwips converts it to twips, and dividing by mCnv gives
				// pixels. For example, 1800 twips at mCnv 15 adds 120 pixels.
				for (int colIndex = 1; colIndex <= SPR_COL_COUNT; colIndex++)
				{
					// セルに必要のdot幅 = 最大文字長
					maxColWidth = this.mSpread.get_MaxTextColWidth(colIndex);
					
					// 必要のポイント数 = Dot単位からTwips単位に変換
					this.mSpread.ColWidthToTwips((float) (maxColWidth), ref cellWidth);
					
					// セルの最大文字長の合計 = 必要のポイント数 / (TWIPS_BASE / DotPerInch)
					totalColWidth = totalColWidth + (cellWidth / this.mCnv);
				}

				// 余剰幅 = {( Dot単位の表示幅 - 20 ) - (左右見えの外部余剰幅)} / 列の数
				int divcolWidth = (sprWidth - 20 - totalColWidth) / SPR_COL_COUNT;

				// The leftover space is shared evenly, with integer division, and capped at 40
				// pixels per column. Example: a form 800 wide gives sprWidth 780; with text
				// totalling 500 pixels, (780 - 20 - 500) / 10 = 26 pixels per column, which is
				// under the cap.
				if (divcolWidth > SPR_MAX_COL_MARGIN)
				{
					divcolWidth = SPR_MAX_COL_MARGIN;
				}



				float sumWidth;

				// A positive share is converted back to column units. For example, 26 pixels at
				// mCnv 15 is 390 twips, and TwipsToColWidth turns that into sumWidth, which is
				// added to each column's text width.
				if (divcolWidth > 0)
				{

					// 40ドットの余白をセルに左視界の余剰幅として、分け与える
					sumWidth = 0;
					cellWidth = divcolWidth * mCnv;
					this.mSpread.TwipsToColWidth(cellWidth, ref sumWidth);

					
					for (int colIndex = 1; colIndex < (SPR_COL_COUNT + 1); colIndex++)
					{
						// セルに必要のdot幅 = 最大文字長
						maxColWidth = this.mSpread.get_MaxTextColWidth(colIndex);
						// 必要のポイント数 = Dot単位からTwips単位に変換
						if (sumWidth > 0)
						{
							this.mSpread.set_ColWidth(colIndex, (maxColWidth + sumWidth));
						}
					}
				}

				else
				{
					// 余剰幅のDot数が負である場合は、0とする
					for (int colIndex = 1; colIndex < (SPR_COL_COUNT + 1); colIndex++)
					{
						//セルに必要のdot幅 = 最大文字長
						maxColWidth = this.mSpread.get_MaxTextColWidth(colIndex);
						// When the text already fills or exceeds the space, each column is sized
						// to exactly its widest text and no extra margin is added.
						this.mSpread.set_ColWidth(colIndex, maxColWidth);
					}
				}

				// cellWidth is reused here to hold the header row height in twips.
				this.mSpread.RowHeightToTwips(SPR_HEADER_ROW_INDEX, (float)this.mSpread.get_RowHeight(SPR_HEADER_ROW_INDEX), ref cellWidth);

				// Estimates the grid height in pixels, assuming every row is as tall as the
				// header. For example, 300 twips per row, 11 rows and mCnv 15 give 300 * 11 / 15 =
				// 220 pixels.
				int marginTop = (cellWidth * this.mSpread.MaxRows) / mCnv;

				// When the rows do not fit, the grid is pinned 10 pixels from the top and fills
				// the rest of the client area.
				if (marginTop >= this.ClientSize.Height)
				{
					// 縦に見切れてしまう場合
					// 表示が重ならない様に Top:10 保つ
					this.mSpread.Location = new System.Drawing.Point(SPR_LEFT_MARGIN, SPR_TOP_MARGIN);
					this.mSpread.Height = this.ClientSize.Height - SPR_TOP_MARGIN;
				}
				else
				{
					// 縦のドット数を2で割る
					marginTop = (this.ClientSize.Height - marginTop) /2;
					// Otherwise half of the free height becomes the top offset. A 400-pixel client
					// with 220 pixels of rows gives (400 - 220) / 2 = 90, and the grid height
					// becomes 400 - 90 = 310. An offset of zero leaves the location and height
					// unchanged.
					if (marginTop > 0)
					{
						// スプレッドを縦中央に寄せる
						this.mSpread.Location = new System.Drawing.Point(SPR_LEFT_MARGIN, marginTop);
						this.mSpread.Height = this.ClientSize.Height - marginTop;
					}
				}

				this.mSpread.Width = sprWidth;
			}
			this.mSpread.ReDraw = true;
		}


		/// <summary>
		/// Writes one item's values into its row and colors them; the item with RowIndex 0 goes to
		/// spread row 2. Colors are set in overlapping blocks, so later blocks win. The whole row
		/// first gets the base colors, then Kaikehai, Urikehai, price with net change, and volume
		/// each get their own. A stop-high or stop-low sign finally overrides the foreground of
		/// columns 2 to 4. When any cell's text length changes, Form_Resize runs at the end.
		/// </summary>
		protected override void SpreadUpdate(DPfSSPView.DSnapShotItem snapShotItem)
		{
			this.mSpread.ReDraw = false;
			this.mSpread.Row = snapShotItem.RowIndex + SPR_HEADER_ROW_INDEX + 1;
			this.mSpread.Row2 = this.mSpread.Row;

			// Set whenever new text differs in length from the cell's current text. Because only
			// lengths are compared, a change that keeps the same length never triggers a refit.
			bool isResize = false;
			string buf = "";
			
			//出来高
			this.mSpread.Col = (int)COL_FORMAT.Vol;
			buf = snapShotItem.GetVolume();
			if (buf.Length != this.mSpread.Text.Length)
			{
				isResize = true;
			}
			this.mSpread.Text = FontFormat(buf,((IFontable_fs)FormStatus).UserFont);

			this.mSpread.Col = (int)COL_FORMAT.Time;
			buf = snapShotItem.GetTime();
			if (buf.Length != this.mSpread.Text.Length)
			{
				isResize = true;
			}
			this.mSpread.Text = FontFormat(buf,((IFontable_fs)FormStatus).UserFont);

			//***** 文字色および背景色設定 *****
			this.mSpread.BlockMode = true;

			//列を指定
			this.mSpread.Col = -1;

			//前景色を設定する
			this.mSpread.ForeColor =this.mSetupColor.GetColorCode("other", "snapshot", 1.ToString());

			//背景色を設定する
			this.mSpread.BackColor =this.mSetupColor.GetColorCode("other", "snapshot", 2.ToString());

			// 文字色の設定/買気配～前日比
			this.mSpread.Col = (int)COL_FORMAT.Kaikehai;
			// Columns 2 to 5 (Kaikehai through net change) first get the net-change sign color
			// from SelectRateColorSilent, which ignores status. The blocks below then override
			// each of these columns individually.
			this.mSpread.Col2 = (int)COL_FORMAT.NetChange;

			System.Drawing.Color fc;
			System.Drawing.Color bc;

			int netchange = this.SelectRateColorSilent(snapShotItem.NetChange, out fc, out bc);
			this.mSpread.ForeColor = fc;

			// 買い気配
			// 文字色の設定
			int buycomparison = this.SelectKehaiColor( snapShotItem.Kaikehai, snapShotItem.KaikehaiClose, out fc, out bc);

			// 行を指定
			this.mSpread.Row2 = this.mSpread.Row;

			// 列を指定
			this.mSpread.Col = (int)COL_FORMAT.Kaikehai;
			// Kaikehai gets the colors from SelectKehaiColor, which compares it with
			// KaikehaiClose. For example, 110.25 against 110.10 gives sign +1 and the plus
			// foreground.
			this.mSpread.Col2 = (int)COL_FORMAT.Kaikehai;

			// 文字色の設定
			this.mSpread.ForeColor = fc;
			// 背景色の設定
			this.mSpread.BackColor = bc;

			// 売り気配
			// 文字色の設定
			int sellcomparison = this.SelectKehaiColor(snapShotItem.Urikehai, snapShotItem.UrikehaiClose, out fc, out bc);
			// 行を指定
			this.mSpread.Row2 = this.mSpread.Row;

			// 列を指定
			this.mSpread.Col = (int)COL_FORMAT.Urikehai;
			// Urikehai uses the same comparison, against UrikehaiClose.
			this.mSpread.Col2 = (int)COL_FORMAT.Urikehai;

			// 文字色の設定
			this.mSpread.ForeColor = fc;

			// 背景色の設定
			this.mSpread.BackColor = bc;

			// 直近値・前日比
			// 文字色の設定
			int price = this.SelectRateColor(snapShotItem.NetChange, out fc, out bc);
			// 行を指定
			this.mSpread.Row2 = this.mSpread.Row;

			// 列を指定
			this.mSpread.Col = (int)COL_FORMAT.Price;
			// Price and net change share the status-aware color of the net change sign. A status
			// other than NORMAL gives the reversed foreground and background pair.
			this.mSpread.Col2 = (int)COL_FORMAT.NetChange;

			// 文字色の設定
			this.mSpread.ForeColor =fc;

			// 背景色の設定
			this.mSpread.BackColor = bc;
			
			// 出来高
			int vol = this.SelectVolColor(snapShotItem.Volume, out fc, out bc);
			// 行を指定
			this.mSpread.Row2 = this.mSpread.Row;

			// 列を指定
			this.mSpread.Col = (int)COL_FORMAT.Vol;
			// Volume gets the reversed equal colors only when its status is not NORMAL. Its value
			// is never compared.
			this.mSpread.Col2 = (int)COL_FORMAT.Vol;

			// 文字色の設定
			this.mSpread.ForeColor = fc;

			// 背景色の設定
			this.mSpread.BackColor = bc;
			this.mSpread.BlockMode = false;

			// 各項目の値一覧
			this.mSpread.Col = (int)COL_FORMAT.NetChange;
			// The text is written after the colors, and each write compares the new length first.
			buf = snapShotItem.GetNetChange();
			if (buf.Length != this.mSpread.Text.Length)
			{
				isResize = true;
			}
			this.mSpread.Text = FontFormat(buf,((IFontable_fs)FormStatus).UserFont);

			this.mSpread.Col = (int)COL_FORMAT.Price;
			buf = snapShotItem.GetPrice();
			if (buf.Length != this.mSpread.Text.Length)
			{
				isResize = true;
			}
			this.mSpread.Text = FontFormat(buf,((IFontable_fs)FormStatus).UserFont);

			this.mSpread.Col = (int)COL_FORMAT.HgihPrice;
			buf =snapShotItem.GetHighPrice();
			if (buf.Length != this.mSpread.Text.Length)
			{
				isResize = true;
			}
			this.mSpread.Text = FontFormat(buf,((IFontable_fs)FormStatus).UserFont);

			this.mSpread.Col = (int)COL_FORMAT.LowPrice;
			buf = snapShotItem.GetLowPrice();
			if (buf.Length != this.mSpread.Text.Length)
			{
				isResize = true;
			}
			this.mSpread.Text = FontFormat(buf,((IFontable_fs)FormStatus).UserFont);

			this.mSpread.Col = (int)COL_FORMAT.OpenPrice;
			buf = snapShotItem.GetOpenPrice();
			if (buf.Length != this.mSpread.Text.Length)
			{
				isResize = true;
			}
			this.mSpread.Text = FontFormat(buf,((IFontable_fs)FormStatus).UserFont);

			this.mSpread.Col = (int)COL_FORMAT.Urikehai;
			buf = snapShotItem.GetUrikehai();
			if (buf.Length != this.mSpread.Text.Length)
			{
				isResize = true;
			}
			this.mSpread.Text = FontFormat(buf,((IFontable_fs)FormStatus).UserFont);

			this.mSpread.Col = (int)COL_FORMAT.Kaikehai;
			buf = snapShotItem.GetKaikehai();
			if (buf.Length != this.mSpread.Text.Length)
			{
				isResize = true;
			}
			this.mSpread.Text = FontFormat(buf,((IFontable_fs)FormStatus).UserFont);

            // When the price carries the END_PRICE sign, both quote columns show CLOSE_KEHAI,
            // replacing the values just written.
            if (snapShotItem.Price != null && snapShotItem.Price.SpecialSign == DPLDetails.SPECIAL_SIGN.END_PRICE)
            {
                
                this.mSpread.Col = (int)COL_FORMAT.Urikehai;
                buf = CLOSE_KEHAI;
                if (buf.Length != this.mSpread.Text.Length)
                {
                    isResize = true;
                }
                this.mSpread.Text = FontFormat(buf, ((IFontable_fs)FormStatus).UserFont);

                this.mSpread.Col = (int)COL_FORMAT.Kaikehai;
                buf = CLOSE_KEHAI;
                if (buf.Length != this.mSpread.Text.Length)
                {
                    isResize = true;
                }
                this.mSpread.Text = FontFormat(buf, ((IFontable_fs)FormStatus).UserFont);
            }

			this.mSpread.Col = (int)COL_FORMAT.Vol;
			buf = snapShotItem.GetVolume();
			if (buf.Length != this.mSpread.Text.Length)
			{
				isResize = true;
			}
			this.mSpread.Text = FontFormat(buf,((IFontable_fs)FormStatus).UserFont);

			//ストップ高・ストップ安設定
			if (snapShotItem.Price != null && snapShotItem.NetChange!=null)
			{
				// Stop colors apply only when net change has NORMAL status. Columns 2 to 4 are
				// Kaikehai, Urikehai and price. Any other SpecialSign leaves the colors set above.
				if (snapShotItem.NetChange.Status == DPLDetails.STATUS.NORMAL)
				{
					this.mSpread.BlockMode = true;

					this.mSpread.Col = 2;
					this.mSpread.Col2 =4;
					switch (snapShotItem.Price.SpecialSign)
					{
						case DPLDetails.SPECIAL_SIGN.STOP_H:
							this.mSpread.ForeColor =mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.STOP_H_FORE).ToString());
							
							break;
						
						case DPLDetails.SPECIAL_SIGN.STOP_L:
							this.mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.STOP_L_FORE).ToString());
							
							break;
					}
					this.mSpread.BlockMode = false;
				}
			}

			// 更新情報の変更
			snapShotItem.Update = false;

			// At most one refit happens per call, however many cells changed length. Form_Resize
			// turns redraw back on itself, before the line below does.
			if (isResize == true)
			{
				this.Form_Resize(this, null);
			}
			// 再描画する
			this.mSpread.ReDraw = true;
		}

		/// <summary>
		/// Resets one row to the item's name, with a "-" placeholder in every value column, and
		/// applies the base colors. It marks the item as not pending and refits the layout.
		/// Initialize calls it for every item, so a refit is attempted once per row there.
		/// </summary>
		protected override void SpreadClear(DPfSSPView.DSnapShotItem snapShotItem)
		{

			this.mSpread.ReDraw = false;

			// 行を指定
			this.mSpread.Row = snapShotItem.RowIndex + SPR_HEADER_ROW_INDEX + 1;

			// 列を指定
			this.mSpread.Col = -1;

			// 色設定を行う為の色テーブル
			// 前景色
			this.mSpread.ForeColor = this.mSetupColor.GetColorCode("other", "snapshot", 1.ToString());//黒

			// 背景色
			this.mSpread.BackColor = this.mSetupColor.GetColorCode("other", "snapshot", 2.ToString());//水色

			// 銘柄名
			this.mSpread.Col = (int)COL_FORMAT.StockName;
            this.mSpread.Text = FontFormat(snapShotItem.StockName, ((IFontable_fs)FormStatus).UserFont);

			// 価格
			this.mSpread.Col = (int)COL_FORMAT.Price;
			this.mSpread.Text = FontFormat("-",((IFontable_fs)FormStatus).UserFont);

			// 前日比
			this.mSpread.Col = (int)COL_FORMAT.NetChange;
			this.mSpread.Text = FontFormat("-",((IFontable_fs)FormStatus).UserFont);

			// 売り気配
			this.mSpread.Col = (int)COL_FORMAT.Urikehai;
			this.mSpread.Text = FontFormat("-",((IFontable_fs)FormStatus).UserFont);

			// 買い気配
			this.mSpread.Col = (int)COL_FORMAT.Kaikehai;
			this.mSpread.Text = FontFormat("-",((IFontable_fs)FormStatus).UserFont);
			this.mSpread.Col = (int)COL_FORMAT.OpenPrice;
			this.mSpread.Text = FontFormat("-",((IFontable_fs)FormStatus).UserFont);
			this.mSpread.Col = (int)COL_FORMAT.HgihPrice;
			this.mSpread.Text = FontFormat("-",((IFontable_fs)FormStatus).UserFont);
			this.mSpread.Col = (int)COL_FORMAT.LowPrice;
			this.mSpread.Text = FontFormat("-",((IFontable_fs)FormStatus).UserFont);

			// 出来高
			this.mSpread.Col = (int)COL_FORMAT.Vol;
			this.mSpread.Text = FontFormat("-",((IFontable_fs)FormStatus).UserFont);

			// 時刻
			this.mSpread.Col = (int)COL_FORMAT.Time;
			this.mSpread.Text = FontFormat("-",((IFontable_fs)FormStatus).UserFont);

			// 情報の更新
			snapShotItem.Update = false;

			// 再描画する
			this.mSpread.ReDraw = true;
			Form_Resize(this, null);

		}

		/// <summary>
		/// Builds the context menu: Copy, a separator, the items produced by DMenuMaker, a second
		/// separator and the portfolio settings entry. If SubMenuCreate returns false, the method
		/// stops after the first separator and the last two entries are not added.
		/// </summary>
		private void CreateRightClickMenu()
		{
			//右クリック メニュー: (メイン メニュー) = this
			this.ContextMenu = new ContextMenu();

			//メニュー項目: コピー
			
			MenuItem menuItem1 = new MenuItem("コピー", new System.EventHandler(this.MenuCopy_Click));
			this.ContextMenu.MenuItems.Add(menuItem1);

			//メニュー項目: -
			System.Windows.Forms.MenuItem menuItemSep1 = new MenuItem("-");
			this.ContextMenu.MenuItems.Add(menuItemSep1);

			//メニュー項目: スナップショット, グループ一覧
			DMenuItemEx miPopUpMENU = new DMenuItemEx();
			DMenuMaker menuMaker = new DMenuMaker();

			if (!menuMaker.SubMenuCreate("1", 2.ToString(), "0", miPopUpMENU, new System.EventHandler(this.SnapMenu_Click)))
			{
				return;
			}
			// The generated items are copied into an array and added directly, so they appear as
			// top-level entries of the context menu rather than under miPopUpMENU.
			DMenuItemEx[] miArray = new DMenuItemEx[miPopUpMENU.MenuItems.Count];
			miPopUpMENU.MenuItems.CopyTo(miArray, 0);
			this.ContextMenu.MenuItems.AddRange(miArray);

			//メニュー項目: -
			System.Windows.Forms.MenuItem menuItemSep4 = new MenuItem("-");
			this.ContextMenu.MenuItems.Add(menuItemSep4);

			//メニュー項目: ポートフォリオ設定
			MenuItem menuItem4 = new MenuItem("ポートフォリオ設定", new System.EventHandler(this.MenuPortfolioCfg_Click));
			this.ContextMenu.MenuItems.Add(menuItem4);
		}

		/// <summary>
		/// Stores a clone of the given color set, so later changes to the caller's object do not
		/// reach this view. Paints the form and all cells with the background color, and the header
		/// row and borders with the foreground color. It then replays SpreadUpdate for every item,
		/// so each row's value-dependent colors are rebuilt from the new table.
		/// </summary>
		public void ColorChange(DSetupColor setupcolor)
		{
			//色Object更新
			this.mSetupColor = (DSetupColor) setupcolor.Clone();

			this.BackColor = this.mSetupColor.GetColorCode("other", "snapshot", 2.ToString());

			this.mSpread.ReDraw = false;

			// 全ての背景色の設定
			this.mSpread.Row = -1;
			this.mSpread.Col = -1;
			
			this.mSpread.BackColor = this.mSetupColor.GetColorCode("other", "snapshot", 2.ToString());
			this.mSpread.GrayAreaBackColor = this.mSetupColor.GetColorCode("other", "snapshot", 2.ToString());// 水色

			this.mSpread.SelBackColor = this.mSetupColor.GetColorCode("other", "snapshot", 2.ToString());// 水色

			// 列ヘッダの設定

			//前景色を黒
			this.mSpread.Row = SPR_HEADER_ROW_INDEX;
			this.mSpread.Col = -1;
			this.mSpread.ForeColor = this.mSetupColor.GetColorCode("other", "snapshot", 1.ToString());

			//罫線色設定
			//黒
			this.mSpread.Col = -1;
			this.mSpread.Row = SPR_HEADER_ROW_INDEX;
			this.mSpread.CellBorderColor = this.mSetupColor.GetColorCode("other", "snapshot", 1.ToString());

			// 行構造を変えていないがバグりやがるので止めさす
			this.mSpread.Action = (FPSpread.ActionConstants)FPSpread.ActionConstants.ActionInvalidate;

			this.mSpread.ReDraw = true;

			// Without this loop, data rows would keep foreground colors from the previous table,
			// because the block above resets only backgrounds and the header row.
			foreach(DSnapShotItem snapShotItem in mSnapShotItemArray)
			{
				this.SpreadUpdate(snapShotItem);
			}
		}

		/// <summary>
		/// Prints one page per call, for as long as e.HasMorePages stays set. Every page repeats
		/// the window title and the header row, then prints data rows from mRow until the next row
		/// would reach DrawBottom. mRow and document.PosY carry the position between calls, so the
		/// rows continue on the next page.
		/// </summary>
		public void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			DPrintDocumentEx document = (DPrintDocumentEx)sender;
			// Checks room for the title line. If PosY is already within one sub-header line of
			// DrawBottom, the page ends without drawing anything.
			float height = document.PrintSettings.SubHeaderFont.GetHeight() + SUB_HEADER_MARGIN_Y;

			// ページの下部まで来た場合は改ページ
			if (document.PosY >= (document.DrawBottom - height))
			{
				e.HasMorePages = true;
			}
			else
			{
				// 銘柄を描画
				document.DrawString(e, this.Text, document.PrintSettings.SubHeaderFont, System.Drawing.Brushes.Black, e.MarginBounds.Left,
					document.PosY, new StringFormat());
				document.PosY += document.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + SUB_HEADER_MARGIN_Y;

				//項目行
				this.mSpread.Col = -1;
				this.mSpread.Row = SPR_HEADER_ROW_INDEX;
				System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Brushes.Black, 1f);
				// The header band needs one header-font line plus its margin, and two rules that
				// each take the pen width plus a 3-unit gap.
				height = document.PrintSettings.RowHeaderFont.GetHeight() + ROW_HEADER_MARGIN_Y + ((pen.Width + ROW_HEADER_LINE_MARGIN_Y) * 2);

				// 余剰文字の列ヘッダの部分に線を描く計算を引いている。
				if (document.PosY >= (document.DrawBottom - height))
				{
					e.HasMorePages = true;
				}
				else
				{
					document.DrawLine(e, pen, e.MarginBounds.Left, document.PosY, e.MarginBounds.Right,
						document.PosY);
					document.PosY += pen.Width + ROW_HEADER_LINE_MARGIN_Y;

					this.mSpread.Row = SPR_HEADER_ROW_INDEX;
					StringFormat sfLeft = new StringFormat();
					sfLeft.Alignment = System.Drawing.StringAlignment.Near;

					StringFormat sfRight = new StringFormat();
					sfRight.Alignment = System.Drawing.StringAlignment.Far;

					StringFormat sfCenter = new StringFormat();
					sfCenter.Alignment = System.Drawing.StringAlignment.Center;

					// Columns start 10 units in from the left margin.
					float posx = e.MarginBounds.Left + LEFT_RIGHT_MARGIN;

					// One hundredth of the usable width; a PRINT_COL_WIDTH percentage times this
					// gives a column's width. With a margin width of 700, (700 - 20) / 100 = 6.8,
					// so the name column takes 20 * 6.8 = 136 units.
					float cellWidth = (e.MarginBounds.Width -(LEFT_RIGHT_MARGIN * 2))/100f;

					//'銘柄名
					this.mSpread.Col = (int)COL_FORMAT.StockName;
					document.DrawString(e, this.mSpread.Text, document.PrintSettings.RowHeaderFont,
						System.Drawing.Brushes.Black, posx, document.PosY, sfLeft);
					posx += (float)PRINT_COL_WIDTH.STOCK_NAME * cellWidth;

					//'直近値
					this.mSpread.Col = (int)COL_FORMAT.Price;
					// Right-aligned columns advance x by their width before drawing, so each
					// value's right edge sits at the end of its slot. The name column draws first
					// and advances afterwards.
					posx += (float)PRINT_COL_WIDTH.PCIRCE * cellWidth;
					document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont,
						System.Drawing.Brushes.Black, posx, document.PosY, sfRight);

					//'買気配
					this.mSpread.Col = (int)COL_FORMAT.Kaikehai;
					posx += (float)PRINT_COL_WIDTH.KAIKEHAI * cellWidth;
					document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont,
						System.Drawing.Brushes.Black, posx, document.PosY, sfRight);

					//'売気配
					this.mSpread.Col = (int)COL_FORMAT.Urikehai;
					posx += (float)PRINT_COL_WIDTH.URIKEHAI * cellWidth;
					document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont,
						System.Drawing.Brushes.Black, posx, document.PosY, sfRight);

					//'前日比
					this.mSpread.Col = (int)COL_FORMAT.NetChange;
					posx += (float)PRINT_COL_WIDTH.NET_CHANGE * cellWidth;
					document.DrawString(e, this.mSpread.Text, document.PrintSettings.RowHeaderFont,
						System.Drawing.Brushes.Black, posx, document.PosY, sfRight);

					//'始値
					this.mSpread.Col = (int)COL_FORMAT.OpenPrice;
					posx += (float)PRINT_COL_WIDTH.OPEN_PRICE * cellWidth;
					document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont,
						System.Drawing.Brushes.Black, posx, document.PosY, sfRight);

					//'高値
					this.mSpread.Col = (int)COL_FORMAT.HgihPrice;
					posx += (float)PRINT_COL_WIDTH.HIGH_PRICE * cellWidth;
					document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont,
						System.Drawing.Brushes.Black, posx, document.PosY, sfRight);

					//'安値
					this.mSpread.Col = (int)COL_FORMAT.LowPrice;
					posx += (float)PRINT_COL_WIDTH.LOWPRICE * cellWidth;
					document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont,
						System.Drawing.Brushes.Black, posx, document.PosY, sfRight);

					//'出来高
					this.mSpread.Col = (int)COL_FORMAT.Vol;
					posx += (float)PRINT_COL_WIDTH.VOL * cellWidth;
					document.DrawString(e, this.mSpread.Text, document.PrintSettings.RowHeaderFont,
						System.Drawing.Brushes.Black, posx, document.PosY, sfRight);

					//'時刻
					this.mSpread.Col = (int)COL_FORMAT.Time;
					// Time is drawn centered on the end of its slot.
					posx += (float)PRINT_COL_WIDTH.TIME * cellWidth;
					document.DrawString(e, this.mSpread.Text, document.PrintSettings.RowHeaderFont,
						System.Drawing.Brushes.Black, posx, document.PosY, sfCenter);

					// After the header text, a second rule is drawn, and the body starts 5 units
					// below it.
					document.PosY += document.PrintSettings.RowHeaderFont.GetHeight(e.Graphics) + ROW_HEADER_LINE_MARGIN_Y;
					document.DrawLine(e, pen, e.MarginBounds.Left, document.PosY, e.MarginBounds.Right, document.PosY);
					document.PosY += pen.Width + 5;

					//本体行
					float rowHeight = document.PrintSettings.BodyFont.GetHeight(e.Graphics) + 5;

					// Resumes at mRow, which is 2 on the first page. The body loop never prints
					// the header row 1.
					for(;mRow <= this.mSpread.MaxRows; mRow++)
					{
						// Stops before a row that would touch DrawBottom. mRow still points at
						// that row, so the next page starts with it.
						if ((document.PosY + rowHeight) >= document.DrawBottom)
						{
							break;
						}

						this.mSpread.Row = mRow;

						posx = e.MarginBounds.Left + LEFT_RIGHT_MARGIN;

						//銘柄名
						this.mSpread.Col = (int)COL_FORMAT.StockName;
						document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont, System.Drawing.Brushes.Black, posx, document.PosY, sfLeft);
						posx += (float)PRINT_COL_WIDTH.STOCK_NAME * cellWidth;

						//価格
						this.mSpread.Col = (int)COL_FORMAT.Price;
						posx += (float)PRINT_COL_WIDTH.PCIRCE * cellWidth;
						
						// The brush color comes from Get_PrintForeColor, applied to the cell text,
						// and not from the on-screen cell color.
						document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont, new System.Drawing.SolidBrush(Get_PrintForeColor(this.mSpread.Text)), 
							posx, document.PosY, sfRight);


						//買い気配
						this.mSpread.Col = (int)COL_FORMAT.Kaikehai;
						posx += (float)PRINT_COL_WIDTH.KAIKEHAI * cellWidth;
						
						document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont, new System.Drawing.SolidBrush(Get_PrintForeColor(this.mSpread.Text)), 
							posx, document.PosY, sfRight);


						//売り気配
						this.mSpread.Col = (int)COL_FORMAT.Urikehai;
						posx += (float)PRINT_COL_WIDTH.URIKEHAI * cellWidth;
						
						document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont, new System.Drawing.SolidBrush(Get_PrintForeColor(this.mSpread.Text)), 
							posx, document.PosY, sfRight);


						//前日比
						this.mSpread.Col = (int)COL_FORMAT.NetChange;
						posx += (float)PRINT_COL_WIDTH.NET_CHANGE * cellWidth;
						
						document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont, new System.Drawing.SolidBrush(Get_PrintForeColor(this.mSpread.Text)), 
							posx, document.PosY, sfRight);


						//始値
						this.mSpread.Col = (int)COL_FORMAT.OpenPrice;
						posx += (float)PRINT_COL_WIDTH.OPEN_PRICE  * cellWidth;
						
						document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont, new System.Drawing.SolidBrush(Get_PrintForeColor(this.mSpread.Text)), 
							posx, document.PosY, sfRight);


						//高値
						this.mSpread.Col = (int)COL_FORMAT.HgihPrice;
						posx += (float)PRINT_COL_WIDTH.HIGH_PRICE * cellWidth;
						
						document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont, new System.Drawing.SolidBrush(Get_PrintForeColor(this.mSpread.Text)), 
							posx, document.PosY, sfRight);

						//安値
						this.mSpread.Col = (int)COL_FORMAT.LowPrice;
						posx += (float)PRINT_COL_WIDTH.LOWPRICE * cellWidth;
						
						document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont, new System.Drawing.SolidBrush(Get_PrintForeColor(this.mSpread.Text)), 
							posx, document.PosY, sfRight);

						//出来高
						this.mSpread.Col = (int)COL_FORMAT.Vol;
						posx += (float)PRINT_COL_WIDTH.VOL * cellWidth;
						
						document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont, new System.Drawing.SolidBrush(Get_PrintForeColor(this.mSpread.Text)), 
							posx, document.PosY, sfRight);

						//時刻
						this.mSpread.Col = (int)COL_FORMAT.Time;
						posx += (float)PRINT_COL_WIDTH.TIME * cellWidth;
						
						document.DrawString(e, this.mSpread.Text, document.PrintSettings.BodyFont, new System.Drawing.SolidBrush(Get_PrintForeColor(this.mSpread.Text)), 
							posx, document.PosY, sfCenter);

						document.PosY += rowHeight;
						
					}

					// If rows remain, another page follows. Otherwise mRow goes back to the first
					// data row, so the next print job starts from the top.
					if (mRow <= this.mSpread.MaxRows)
					{
						// 次のページに続きがあるとき
						e.HasMorePages = true;
					}
					else
					{
						// 一番最初の行に戻しておく
						mRow = SPR_HEADER_ROW_INDEX + 1;
						e.HasMorePages = false;
					}

				}
			}
		}

		private void MenuCopy_Click(Object sender, System.EventArgs e)
		{
			this.ClipboardCopy();
		}

		#region "PortFolio"
		/// <summary>
		/// Opens the snapshot chosen in the context menu. The menu item's SearchCode gives the
		/// snapshot type and the layout type. With no snapshot-category view open, a new view is
		/// created; otherwise this view is replaced by one whose form status class depends on the
		/// layout type. Unknown layouts fall back to DPfSSListFormStatus. The new view inherits
		/// this view's user font, then is shown, started and given its saved window state.
		/// </summary>
		private void SnapMenu_Click(object sender, System.EventArgs e)
		{
			string layouttype = "";

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			// クリックしたメニューのタグから銘柄情報配列のインデックスを取得する
			DMenuItemEx mi = (DMenuItemEx)sender;
			DView view =null;
			DSSView.SNAP_SHOT_TYPE type = DSSView.ChkSnapShotType(mi.SearchCode);

			//layouttype をもらう
			layouttype = DSSView.ChklayoutType(mi.SearchCode);

					//まだ何もない場合は新しいビューのウィンドウを作成する
			System.Collections.ArrayList viewArray
				= DViewContainer.Instance.GetCategoryViewArray(DConstFormStatus.CATEGORY.SNAPSHOT);
			// CreateView opens a new window, while ReplaceView below swaps out this one.
			if (viewArray.Count == 0)
			{
				if (type == DSSView.SNAP_SHOT_TYPE.NORMAL)
				{
					DPfSSListFormStatus fStatus = new DPfSSListFormStatus(mi.SearchCode,
						DConstFormStatus.DI_TYPE.MDI,
						DConstFormStatus.VIEW_TYPE.NOMAL);
					view = fStatus.CreateView(base.MdiParent);

				}
				else if (type == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
				{
					DPfSSPortfolioFormStatus fStatus = new DPfSSPortfolioFormStatus(mi.SearchCode,
						DConstFormStatus.DI_TYPE.MDI,
						DConstFormStatus.VIEW_TYPE.NOMAL);
					view = fStatus.CreateView(base.MdiParent); 

				}
				
			}
				//ビューが存在する時
			else
			{
				if (type == DSSView.SNAP_SHOT_TYPE.NORMAL)
				{
					switch (layouttype)
					{
						case "GPLGEN":
							DPfSSPfxListFormStatus fStatus = new DPfSSPfxListFormStatus(mi.SearchCode,
								DConstFormStatus.DI_TYPE.MDI,
								DConstFormStatus.VIEW_TYPE.NOMAL);
							view = fStatus.ReplaceView(this, base.MdiParent);

							break;
						// GPLGENI and GPLRATE share the same form status class.
						case "GPLGENI":
						case "GPLRATE":
							DPfSSPGeniListFormStatus fStatus2 = new DPfSSPGeniListFormStatus(mi.SearchCode,
								DConstFormStatus.DI_TYPE.MDI,
								DConstFormStatus.VIEW_TYPE.NOMAL);
							view = fStatus2.ReplaceView(this, base.MdiParent);
							break;
						case "GPLKAI":
							DPfSSPKaiListFormStatus fStatus4 = new DPfSSPKaiListFormStatus(mi.SearchCode,
							DConstFormStatus.DI_TYPE.MDI,
							DConstFormStatus.VIEW_TYPE.NOMAL);
							view = fStatus4.ReplaceView(this, base.MdiParent);
							break;
						case "GPLRKAI":
							DPfSSPRKaiListFormStatus fStatus5 = new DPfSSPRKaiListFormStatus(mi.SearchCode,
								DConstFormStatus.DI_TYPE.MDI,
								DConstFormStatus.VIEW_TYPE.NOMAL);
							view = fStatus5.ReplaceView(this, base.MdiParent);
							break;
						case "GPLGENK":
							DPfSSPGenkListFormStatus fStatus6 = new DPfSSPGenkListFormStatus(mi.SearchCode,
								DConstFormStatus.DI_TYPE.MDI,
								DConstFormStatus.VIEW_TYPE.NOMAL);
							view = fStatus6.ReplaceView(this, base.MdiParent);
							break;
						case "GPLCLICK":
							DPfSSPClickListFormStatus fStatus7 = new DPfSSPClickListFormStatus(mi.SearchCode,
								DConstFormStatus.DI_TYPE.MDI,
								DConstFormStatus.VIEW_TYPE.NOMAL);
							view = fStatus7.ReplaceView(this, base.MdiParent);
							break;
						
						default:
							DPfSSListFormStatus fStatus3 = new DPfSSListFormStatus(mi.SearchCode,
								DConstFormStatus.DI_TYPE.MDI,
								DConstFormStatus.VIEW_TYPE.NOMAL);
							view = fStatus3.ReplaceView(this, base.MdiParent);
							break;
					}
				}
				else if (type == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
				{
					DPfSSPortfolioFormStatus fStatus = new DPfSSPortfolioFormStatus(mi.SearchCode,
						DConstFormStatus.DI_TYPE.MDI,
						DConstFormStatus.VIEW_TYPE.NOMAL);
					view = fStatus.ReplaceView(this, base.MdiParent);

				}
			}
			// view stays null when the type is neither NORMAL nor PORT_FOLIO, and then nothing is
			// shown.
			if (view != null)
			{
				((IFontable_fs)view.FormStatus).UserFont = ((IFontable_fs)FormStatus).UserFont;
				view.Show();
				view.RequestStart();
				view.WindowState = view.FormStatus.WindowState;
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		//右クリックインポートポートフォリオの銘柄を再設定する
		protected virtual void MenuPortfolioCfg_Click(Object sender, EventArgs e)
		{
			DPfSSPortfolioSet PortfolioCfg_DIALOG = new DPfSSPortfolioSet();
			PortfolioCfg_DIALOG.ShowDialog();
		}

		#endregion

		#region "Copy"
		/// <summary>
		/// Copies the grid as comma-separated text. The window title goes on the first line, then
		/// one line per spread row, header included. Commas inside a cell are removed first, so
		/// "1,234" becomes "1234" and cannot split a field. Rows are joined by newlines, and a
		/// final newline is added.
		/// </summary>
		public void ClipboardCopy()
		{
			System.Text.StringBuilder buf = new StringBuilder("");
			buf.Append(this.Text);
			buf.Append("\n");

			for (int Row = 1; Row <= this.mSpread.MaxRows; Row++)
			{
				this.mSpread.Row = Row;

				for (int Col = 1; Col <= this.mSpread.MaxCols; Col++)
				{
					this.mSpread.Col = Col;
					buf.Append(this.mSpread.Text.Replace(",", ""));

					if (Col < (this.mSpread.MaxCols))
					{
						buf.Append(",");
					}
				}

				if (Row < (this.mSpread.MaxRows))
				{
					buf.Append("\n");
				}
			}

			if (buf.Length > 0)
			{
				buf.Append("\n");
			}
			System.Windows.Forms.Clipboard.SetDataObject(buf.ToString());
		}
		#endregion 

		// 騰落

		// 背景色を渡して前景色フォント色を設定する
		private int SelectRateColor(DPLDetails d, out System.Drawing.Color fc, out System.Drawing.Color bc)
		{
			double dTemp = 0;

			//色テーブルから通常色のから色を指定
			fc = this.mSetupColor.GetColorCode("other",
				"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());

			//色テーブルから通常色のから色を指定
			bc = this.mSetupColor.GetColorCode("other",
				"snapshot", ((int)COLOR_TYPE.BACK).ToString());


			// A missing detail gets the equal foreground and the base background, and counts as 0.
			if(d == null)
			{
				fc = this.mSetupColor.GetColorCode("other",
				"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
				return 0;
			}
			if (d.Val.Trim() != "")
			{
				dTemp = System.Convert.ToDouble(d.Val);
			}
			int cmp = System.Math.Sign(dTemp);

			// 通常
			if (d.Status == DPLDetails.STATUS.NORMAL)
			{


				// 色テーブルから特殊色から色を指定
				switch (cmp)
				{
					case -1:
					fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_MINUS_FORE).ToString());
						break;
					case 0:

						// 色テーブルから通常色を指定
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
						break;
					case 1:

						// 色テーブルから特殊色から色を指定
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_PLUS_FORE).ToString());
						break;
				}				
			}

			else
			{

				switch (cmp)
				{

					// 値が-の場合
					case -1:

						// 色テーブルから特殊色から色を指定
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_MINUS_REV_FORE).ToString());
						bc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_MINUS_REV_BACK).ToString());
						break;

					// 値が0の場合
					case 0:

						// 逆転表示
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_FORE).ToString());
						bc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_BACK).ToString());
						break;

					// 値が+の場合
					case 1:

						// 色テーブルから特殊色から色を指定
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_PLUS_REV_FORE).ToString());
						bc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_PLUS_REV_BACK).ToString());
						break;
				}
			}
			return cmp;

		}

		/// <summary>
		/// Applies the same color rules as the overload above, but the sign comes from rate while
		/// the status still comes from d. When rate is null, the result is 0 with equal colors,
		/// normal or reversed according to d's status.
		/// </summary>
		private int SelectRateColor(DPLDetails d, DPLDetails rate, out System.Drawing.Color fc, out System.Drawing.Color bc)
		{
			double dTemp = 0;

			//色テーブルから通常色のから色を指定
			fc = this.mSetupColor.GetColorCode("other",
				"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());

			//色テーブルから通常色のから色を指定
			bc = this.mSetupColor.GetColorCode("other",
				"snapshot", ((int)COLOR_TYPE.BACK).ToString());


			if (d == null)
			{
				fc = this.mSetupColor.GetColorCode("other",
				"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
				return 0;
			}

			if (rate == null)
			{

				// 通常
				if (d.Status == DPLDetails.STATUS.NORMAL)
				{
					fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
				}
				else
				{
					fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_FORE).ToString());
					bc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_BACK).ToString());

				}
				return 0;
			}
			if (rate.Val.Trim() != "")
			{
				dTemp = System.Convert.ToDouble(rate.Val);
			}
			int cmp = System.Math.Sign(dTemp);

			// 通常
			if (d.Status == DPLDetails.STATUS.NORMAL)
			{


				// 色テーブルから特殊色から色を指定
				switch (cmp)
				{
					case -1:
						fc = this.mSetupColor.GetColorCode("other",
							"snapshot", ((int)COLOR_TYPE.RATE_MINUS_FORE).ToString());
						break;
					case 0:

						// 色テーブルから通常色を指定
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
						break;
					case 1:

						// 色テーブルから特殊色から色を指定
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_PLUS_FORE).ToString());
						break;
				}
			}

			else
			{

				switch (cmp)
				{

					// 値が-の場合
					case -1:

						// 色テーブルから特殊色から色を指定
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_MINUS_REV_FORE).ToString());
						bc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_MINUS_REV_BACK).ToString());
						break;

					// 値が0の場合
					case 0:

						// 逆転表示
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_FORE).ToString());
						bc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_BACK).ToString());
						break;

					// 値が+の場合
					case 1:

						// 色テーブルから特殊色から色を指定
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_PLUS_REV_FORE).ToString());
						bc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_PLUS_REV_BACK).ToString());
						break;
				}
			}
			return cmp;

		}

		// 出来高の状態を渡して前景色フォント色,背景色を設定する
		private int SelectVolColor(DPLDetails d, out System.Drawing.Color fc, out System.Drawing.Color bc)
		{

			//色テーブルから通常色のから色を指定
			fc = this.mSetupColor.GetColorCode("other",
				"snapshot", ((int)COLOR_TYPE.FORE).ToString());

			//色テーブルから通常色のから色を指定
			bc = this.mSetupColor.GetColorCode("other",
				"snapshot", ((int)COLOR_TYPE.BACK).ToString());

			// Volume coloring ignores the value and always returns 0. It gives the base FORE/BACK
			// pair, or the reversed equal pair when the status is not NORMAL.
			if (d == null)
			{
				return 0;
			}
			if (d.Status != DPLDetails.STATUS.NORMAL)
			{

				// 色テーブルから特殊色から色を指定
				fc = this.mSetupColor.GetColorCode("other",
				"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_FORE).ToString());
				bc = this.mSetupColor.GetColorCode("other",
				"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_BACK).ToString());
			}

			return 0;
		}

		/// <summary>
		/// Colors a quote by comparing it with its close value, with the same
		/// NORMAL-versus-reversed rules as SelectRateColor. The sign is that of d minus close, and
		/// it is 0 when either value is blank. For example, 109.90 against 110.10 gives -0.20, sign
		/// -1 and RATE_MINUS_FORE. When close is null, only the status decides, giving equal
		/// colors.
		/// </summary>
		private int SelectKehaiColor(DPLDetails d, DPLDetails close, out System.Drawing.Color fc,
			out System.Drawing.Color bc)
		{
			double dTemp = 0;
			int cmp = 0;
			//色テーブルから通常色のから色を指定
			fc = this.mSetupColor.GetColorCode("other",
				"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());

			//色テーブルから通常色のから色を指定
			bc = this.mSetupColor.GetColorCode("other",
				"snapshot", ((int)COLOR_TYPE.BACK).ToString());



			if (d == null)
			{
				fc = this.mSetupColor.GetColorCode("other",
				   "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
				
				return cmp;
			}
			if (close == null )
			{

				// 通常
				if (d.Status == DPLDetails.STATUS.NORMAL)
				{
					fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
				}
				else
				{
					fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_FORE).ToString());
					bc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_BACK).ToString());

				}
				return cmp;
			}
			
			if (d.Val.Trim() != "" && close.Val.Trim() != "")
			{
				dTemp = System.Convert.ToDouble(d.Val) - System.Convert.ToDouble(close.Val);
			}
			cmp = System.Math.Sign(dTemp);

			// 通常
			if (d.Status == DPLDetails.STATUS.NORMAL)
			{


				// 色テーブルから特殊色から色を指定
				switch (cmp)
				{
					case -1:
						fc = this.mSetupColor.GetColorCode("other",
							"snapshot", ((int)COLOR_TYPE.RATE_MINUS_FORE).ToString());
						break;
					case 0:

						// 色テーブルから通常色を指定
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
						break;
					case 1:

						// 色テーブルから特殊色から色を指定
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_PLUS_FORE).ToString());
						break;
				}
			}

			else
			{

				switch (cmp)
				{

					// 値が-の場合
					case -1:

						// 色テーブルから特殊色から色を指定
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_MINUS_REV_FORE).ToString());
						bc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_MINUS_REV_BACK).ToString());
						break;

					// 値が0の場合
					case 0:

						// 逆転表示
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_FORE).ToString());
						bc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_BACK).ToString());
						break;

					// 値が+の場合
					case 1:

						// 色テーブルから特殊色から色を指定
						fc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_PLUS_REV_FORE).ToString());
						bc = this.mSetupColor.GetColorCode("other",
						"snapshot", ((int)COLOR_TYPE.RATE_PLUS_REV_BACK).ToString());
						break;
				}
			}
			return cmp;
		}

		private void DPfSSSpreadView_VisibleChanged(object sender, System.EventArgs e)
		{
			this.Form_Resize(this, null);
		}

		private void DPfSSSpreadView_Load(object sender, System.EventArgs e)
		{
			// Sets mCnv once the form can measure its DPI, using integer division: 96 DPI gives
			// 15, 120 gives 12 and 144 gives 10. Until this runs, Form_Resize does no width
			// fitting.
			float dpiy = base.CreateGraphics().DpiY;
			// ピクセル(dot) -> TWIPSの変換値
			this.mCnv = TWIPS_BASE / (int)dpiy;

		}

		#region "フォント変更"
		/// <summary>
		/// Reapplies FontFormat padding to the cells for the current user font and refits the
		/// layout, with redraw off in between.
		/// </summary>
		public void FontChange()
		{
			this.mSpread.ReDraw = false;
			FontFormatSpread(((IFontable_fs)FormStatus).UserFont);
			this.Form_Resize();
			this.mSpread.ReDraw = true;
		}

		/// <summary>
		/// Pads text for slanted styles. Regular or Bold is only trimmed, Italic gets one trailing
		/// space, and Bold plus Italic gets two. Any style with underline or strikeout set falls to
		/// the default and is only trimmed. Because the input is trimmed first, formatting the same
		/// text again adds no further spaces.
		/// </summary>
		protected string FontFormat(string str, System.Drawing.Font font)
		{
			switch (font.Style)
			{
				case System.Drawing.FontStyle.Regular:
				case System.Drawing.FontStyle.Bold:
					return str.Trim();
				case System.Drawing.FontStyle.Italic:
					return str.Trim() + " ";

				case (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic):
					return str.Trim() + "  ";

				default:
					return str.Trim();
			}
		}

        /// <summary>
        /// Sets only a sign-based foreground, whatever the status: the minus, equal or plus
        /// foreground, always with the base background. SpreadUpdate uses it for the first pass
        /// over Kaikehai through net change.
        /// </summary>
        private int SelectRateColorSilent(DPLDetails d, out System.Drawing.Color fc, out System.Drawing.Color bc)
        {
            double dTemp = 0;

            //色テーブルから通常色のから色を指定
            fc = this.mSetupColor.GetColorCode("other",
                "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());

            //色テーブルから通常色のから色を指定
            bc = this.mSetupColor.GetColorCode("other",
                "snapshot", ((int)COLOR_TYPE.BACK).ToString());


            if (d == null)
            {
                fc = this.mSetupColor.GetColorCode("other",
                "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
                return 0;
            }
            if (d.Val.Trim() != "")
            {
                dTemp = System.Convert.ToDouble(d.Val);
            }
            int cmp = System.Math.Sign(dTemp);

            // 通常
 
            switch (cmp)
            {
                case -1:
                    fc = this.mSetupColor.GetColorCode("other",
                        "snapshot", ((int)COLOR_TYPE.RATE_MINUS_FORE).ToString());
                    break;
                case 0:

                    // 色テーブルから通常色を指定
                    fc = this.mSetupColor.GetColorCode("other",
                    "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
                    break;
                case 1:

                    // 色テーブルから特殊色から色を指定
                    fc = this.mSetupColor.GetColorCode("other",
                    "snapshot", ((int)COLOR_TYPE.RATE_PLUS_FORE).ToString());
                    break;
            }

            return cmp;

        }

		/// <summary>
		/// Re-runs FontFormat on every cell from column 2 onwards, header row included, and leaves
		/// column 1 as it is. Because FontFormat trims before padding, each cell's padding matches
		/// the new font's style instead of accumulating.
		/// </summary>
		protected void FontFormatSpread(System.Drawing.Font font)
		{
			for (int i = 1; i <= this.mSpread.MaxRows; i++)
			{
				this.mSpread.Row = i;
				for (int j = 2; j <= this.mSpread.MaxCols; j++)
				{
					this.mSpread.Col = j;
					this.mSpread.Text = FontFormat(this.mSpread.Text, font);
				}
			}

		}
		#endregion

		/// <summary>
		/// ダブルクリック時の処置
		/// </summary>
		private void Spread_DblClick(object sender, AxFPSpread._DSpreadEvents_DblClickEvent e)
		{
			try
			{
				// ActiveRow minus 2 gives the item index, so spread row 2 is item 0. A
				// double-click on the header gives -1 and the array lookup throws; the empty catch
				// below swallows that, as it does any other error in this handler.
				int rowIndex = this.mSpread.ActiveRow;
				DPfWebTradeFormStatus.PARM_DIV parm = DPfWebTradeFormStatus.PARM_DIV.NONE;
				DPfSSPView.DSnapShotItem snapShotItem = (DPfSSPView.DSnapShotItem)this.mSnapShotItemArray[rowIndex - SPR_HEADER_ROW_INDEX - 1];
				
				// Trading users get a link only from the two quote columns: Urikehai passes BIT,
				// Kaikehai passes ASK, and any other column does nothing. Other users get the
				// plain content link from any column.
				if (isTradeUser() == true)
				{
					if (e.col != (int)COL_FORMAT.Urikehai && e.col != (int)COL_FORMAT.Kaikehai)
					{
						return;
					}

					if (e.col == (int)COL_FORMAT.Urikehai)
					{
						parm = DPfWebTradeFormStatus.PARM_DIV.BIT;
					}
					else if (e.col == (int)COL_FORMAT.Kaikehai)
					{
						parm = DPfWebTradeFormStatus.PARM_DIV.ASK;
					}
					// ダブルクリック処置はここに
					ContentsLink(snapShotItem, parm);
				}
				else
				{
					//'取引ユーザでない場合は通常のリンク
					ContentsLink(snapShotItem);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Reads group_detail_name for the given code from SNAP_SHOT_M and returns it trimmed. It
		/// returns an empty string when there is no row or the value is NULL. A null code is sent
		/// as an empty string. An OleDbException is passed to ErrorExitSystem, and the empty string
		/// is returned if that call comes back.
		/// </summary>
		private string GetSSFTitleCaption(string strCode)
		{
			string strRet = "";

			try
			{
				using (System.Data.OleDb.OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					System.Data.OleDb.OleDbCommand cmd = con.CreateCommand();

					string strSQL = "";

					strSQL += "SELECT group_detail_name ";
					strSQL += "FROM SNAP_SHOT_M ";
					strSQL += "WHERE ";
					strSQL += "snap_shot_code = ? ";

					cmd.CommandText = strSQL;
					// OLE DB binds parameters by position to the ?, so this name serves only as a
					// label.
					cmd.Parameters.AddWithValue("@snap_shot_code", strCode ?? "");

					using (System.Data.OleDb.OleDbDataReader myReader = cmd.ExecuteReader())
					{
						if (myReader.Read() == true && myReader.IsDBNull(0) == false)
						{
							strRet = myReader.GetString(0).Trim();
						}
						myReader.Close();
					}
					con.Close();
				}
			}
			catch (System.Data.OleDb.OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);
			}

			return strRet;
		}
	}
}
