//**************************************************************************************
//*  											     										*
//*  		リアルタイム株価情報表示システム                                            *
//*              FX-MA10 プライスビューのスプレッドビュークラス                          *
//*               DPfSSPGenkSpreadView.cs 0.01                                           *
//**************************************************************************************

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Windows.Forms;
using System.Text;                      // 文字列操作
using AxFPSpread;                       // スプレッドコンポーネント
using System.Data;
using System.Data.OleDb;

using Dorriren.Core;
using static Dorriren.Core.DPLModel;

namespace Dorriren.Profit
{
	/// <summary>
	///  FX-MA5・10 プライスビューのスプレッドビュー
	/// </summary>
	public class DPfSSPGenkSpreadView : DPfSSPView, IColorChangeable, IPrintable, IMasterUpdateable, ICopyable, IFontable_v
	{
		/// <summary>
		///  スプレッドの色設定のユーティリティ
		/// </summary>
		private enum COLOR_TYPE
		{
			/// <summary>
			/// Each value is turned into a string with ((int)value).ToString() and used as the key
			/// passed to GetColorCode under "other"/"snapshot". FORE reads key "1", BACK reads "2",
			/// and so on. Reordering or inserting members therefore changes which stored color
			/// every name picks up.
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

		/// <summary>
		///  スプレッドの列情報
		/// </summary>
		private enum COL_FORMAT
		{
			/// <summary>
			/// Values are the spread's 1-based column numbers and set the on-screen column order.
			/// SPR_COL_COUNT must stay equal to the number of members, because Form_Resize and the
			/// clipboard loop iterate 1..SPR_COL_COUNT or 1..MaxCols.
			/// </summary>
			StockName = 1,
			Kaikehai,
			NetChange,
			OpenPrice,
			HgihPrice,
			LowPrice,
			Date,
			Time,
		}

		/// <summary>
		///  印刷時の列幅情報
		/// </summary>
		private enum PRINT_COL_WIDTH
		{
			/// <summary>
			/// Widths are percentages of the printable width: 30 + 7 × 10 = 100. PrintPage
			/// multiplies them by one percent of that width, so the eight columns exactly fill the
			/// line. Changing a value without rebalancing the others pushes later columns past the
			/// right margin or leaves a gap.
			/// </summary>
			STOCK_NAME = 30,		// 銘柄名列
			KAIKEHAI = 10,			// 買気配列
			NET_CHANGE = 10,		// 前日比列
			OPEN_PRICE = 10,		// 始値列
			HIGH_PRICE = 10,		// 高値列
			LOWPRICE = 10,			// 安値列
			DATE = 10,				// 日付
			TIME = 10,				// 時間
		}

		/// <summary>
		///  SSコード
		/// </summary>
		private const string SSF_CODE = "F00";

		/// <summary>
		///  スプレッドの列数
		/// </summary>
		private const int SPR_COL_COUNT = 8;

		// データ行のインデックス
		private int mRow;

		/// <summary>
		///  スプレッド
		/// </summary>
		private AxvaSpread mSpread;

		/// <summary>
		///  色設定のオブジェクト
		/// </summary>
		private DSetupColor mSetupColor = new DSetupColor();

		/// <summary>
		///  フォントサイズ
		/// </summary>
		private const float MIN_FONT_SIZE = 7.5f;
		/// <summary>
		/// Chosen by window width in Form_Resize when the user font mode is off: below 657 px uses
		/// 7.5, below 803 px uses 9, otherwise 12.
		/// </summary>
		private const float MID_FONT_SIZE = 9f;
		private const float HIGH_FONT_SIZE = 12f;
		
		/// <summary>
		///  オブジェクトの変換比率です
		/// </summary>
		private int mCnv = 0;

		/// <summary>
		///  トップマージン
		/// </summary>
		private const int SPR_TOP_MARGIN = 10;
		/// <summary>
		///  左マージン
		/// </summary>
		private const int SPR_LEFT_MARGIN = 10;
		/// <summary>
		///  右マージン
		/// </summary>
		private const int SPR_RIGHT_MARGIN = 10;

		/// <summary>
		///  見出し行のインデックス
		/// </summary>
		private const int SPR_HEADER_ROW_INDEX = 1;

		/// <summary>
		///  カラムマージンの最大値
		/// </summary>
		private const int SPR_MAX_COL_MARGIN = 40;

		/// <summary>
		///  Twipsの基数
		/// </summary>
		private const int TWIPS_BASE = 1440;

		// 印刷情報
		/// <summary>
		///  見出しのマージンY
		/// </summary>
		private const int SUB_HEADER_MARGIN_Y = 5;
		/// <summary>
		///  行見出しのマージンY
		/// </summary>
		private const int ROW_HEADER_MARGIN_Y = 5;
		/// <summary>
		///  行見出しのライン
		/// </summary>
		private const int ROW_HEADER_LINE_MARGIN_Y = 3;
		/// <summary>
		///  左右のマージン
		/// </summary>
		private const int LEFT_RIGHT_MARGIN = 10;
		/// <summary>
		///  データ行のマージン
		/// </summary>
		private const int ROW_MARGIN_Y = 5;
		/// <summary>
		///  印刷の最大マージン
		/// </summary>
		private const int PRINT_MAX_MARGIN = 650;

		/// <summary>
		/// Records the last automatically chosen font size from Form_Resize. Initialize resets it
		/// to zero.
		/// </summary>
		private float mSaveFontSize = 0f;
			
		/// <summary>
		///  デフォルトのコンストラクタ
		/// </summary>
		public DPfSSPGenkSpreadView()
		{
		}
		/// <summary>
		///  フォーム情報からの生成
		/// </summary>
		/// <param name="fstatus">フォーム情報</param>
		public DPfSSPGenkSpreadView(DFormStatus fstatus)
			: base(fstatus)
		{
			// Must run first, because SpreadInit and Initialize both dereference mSpread, which
			// only InitializeComponent creates. The parameterless constructor skips it, and
			// Form_Resize's null check then makes resizing a no-op.
			InitializeComponent();
			
			// 右クリックメニューの生成
			CreateRightClickMenu();

			// タイトルの設定
            if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
			{
				// The caption prefix depends on the service type. This.Text later becomes the
				// first line of clipboard copies and the printed sub-header.
				this.Text = "プライス - " + GetTitleCaption();
			}
			else
			{
				this.Text = "スナップショット - " + GetTitleCaption();
			}
			// First data row (header row 1 + 1); PrintPage resumes printing from this row on every
			// page.
			mRow = 2;
			this.SpreadInit();
			// SpreadInit builds only the header row; Initialize then sizes the grid to the item
			// list, fills placeholder rows and applies colors, so the order of these two calls
			// matters.
			this.Initialize();
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		///  デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfSSPGenkSpreadView));
			this.mSpread = new AxvaSpread();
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
			// DPfSSPGenkSpreadView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mSpread});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DPfSSFSpreadView";
			this.Resize += new System.EventHandler(this.Form_Resize);
			this.Load += new System.EventHandler(this.DPfSSSpreadView_Load);
			this.VisibleChanged += new System.EventHandler(this.DPfSSSpreadView_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		///  スプレッドの初期化
		/// </summary>
		private void SpreadInit()
		{
			// 再描画を禁止
			mSpread.ReDraw = false;
			
			//	モードを読み取り専用モードに変更
			mSpread.OperationMode = FPSpread.OperationModeConstants.OperationModeRead;

			// セルに設定する罫線を設定、行選択の枠線
			mSpread.NoBorder = true;

			// セルにマウスカーソルが置かれたときのカーソルの形状を指定
			mSpread.CursorStyle = FPSpread.CursorStyleConstants.CursorStyleArrow;
			mSpread.CursorType = FPSpread.CursorTypeConstants.CursorTypeDefault;

			// スクロールバーの指定
			mSpread.ScrollBars = FPSpread.ScrollBarsConstants.ScrollBarsBoth;
				
			// スクロールバーの拡張指定
			mSpread.ScrollBarExtMode = true;
				
			// スクロールバーの追跡設定
			mSpread.ScrollBarTrack = FPSpread.ScrollBarTrackConstants.ScrollBarTrackBoth;
				
			//	行ヘッダの表示
			mSpread.DisplayRowHeaders = false;
			
			//	列ヘッダの表示
			mSpread.DisplayColHeaders = false;

			// ガイドラインの設定(縦方向の線を真っ白に)
			mSpread.GridShowHoriz = false;
			mSpread.GridShowVert = false;

			// 罫線のしていを行う
			mSpread.BorderStyle = FPSpread.BorderStyleConstants.BorderStyleNone;

			// 選択時のステータスを指定
		    mSpread.SelectBlockOptions = 0;
			
			// クリップボードにコピーする時に選択したデータをコピーすること指定をOFF
			mSpread.AutoClipboard = false;

			// Initial width leaves SPR_LEFT_MARGIN + SPR_RIGHT_MARGIN (20 px) of the form unused;
			// Form_Resize recomputes it later.
			mSpread.Width = this.Width - (SPR_LEFT_MARGIN + SPR_RIGHT_MARGIN);

			// The grid starts with just the header row; Initialize raises MaxRows once the item
			// count is known.
			mSpread.MaxCols = SPR_COL_COUNT;
			mSpread.MaxRows = 1;	//標準最大行数
			mSpread.Col = -1;
			mSpread.Row = SPR_HEADER_ROW_INDEX;
			// Freezing row 1 keeps the column titles visible while data rows scroll.
			mSpread.RowsFrozen = SPR_HEADER_ROW_INDEX;

			// 見出し行の下罫線の設定
			mSpread.CellBorderType = 8;
			// The header border takes the same color key as the foreground text, so ColorChange
			// must repaint both together to keep them matched.
			mSpread.CellBorderColor = mSetupColor.GetColorCode ("other", "snapshot" ,((int)COLOR_TYPE.FORE).ToString());
			mSpread.CellBorderStyle = FPSpread.CellBorderStyleConstants.CellBorderStyleSolid;
			mSpread.Action = FPSpread.ActionConstants.ActionSetCellBorder;
			
			mSpread.CellType = FPSpread.CellTypeConstants.CellTypeEdit;
			mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());

			mSpread.Row = SPR_HEADER_ROW_INDEX;

			// ヘッダを設定
			mSpread.Col = (int)COL_FORMAT.StockName;
			// Header titles go through FontFormat like data cells, so italic padding is the same
			// in every row and columns line up.
			mSpread.Text = FontFormat("銘柄名", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignCenter;

			mSpread.Col = (int)COL_FORMAT.Kaikehai;
			mSpread.Text = FontFormat("最新値", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col = (int)COL_FORMAT.NetChange;
			mSpread.Text = FontFormat("前日比", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col = (int)COL_FORMAT.OpenPrice;
			mSpread.Text = FontFormat("始値", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col = (int)COL_FORMAT.HgihPrice;
			mSpread.Text = FontFormat("高値", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col = (int)COL_FORMAT.LowPrice;
			mSpread.Text = FontFormat("安値", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col = (int)COL_FORMAT.Date;
			mSpread.Text = FontFormat("日付", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

			mSpread.Col = (int)COL_FORMAT.Time;
			mSpread.Text = FontFormat("時間", ((IFontable_fs)FormStatus).UserFont);
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
				
			// 再描画を許可
			mSpread.ReDraw = true;
		}

		/// <summary>
		///  初期化
		/// </summary>
		override protected void Initialize()
		{
			// Reset before the rows are rebuilt; Form_Resize sets it again on the next automatic
			// font sizing.
			this.mSaveFontSize = 0f;
			// 継承先で
			mSnapShotItemArray = CreateSnapShotItemArray();
			
			mSpread.ReDraw = false;
			
			// 配列の大きさに正味分の行を足す
			mSpread.MaxRows = mSnapShotItemArray.Count + SPR_HEADER_ROW_INDEX;

			foreach (DSnapShotItem ssp in mSnapShotItemArray)
			{
				ssp.Clear();
				// Each item is cleared and its row is filled with "-" placeholders. Because
				// SpreadClear ends with a resize, the columns are refitted once per item here.
				this.SpreadClear(ssp);
			}
			
			// 列・属性の設定

			// 銘柄名
			mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			// The same pattern repeats for each column: select rows 2..MaxRows of one column, turn
			// BlockMode on so the alignment applies to the whole range, then turn it off. Leaving
			// BlockMode on would make later single-cell Text writes affect the block.
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.Col = (int)COL_FORMAT.StockName;
			mSpread.Col2 = mSpread.Col;
			// 文字寄せ
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignLeft;
			// Stock names are the only left-aligned data column; every other column below is
			// right-aligned so digits line up.
			mSpread.BlockMode = false;

			// 日付
			mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.Col = (int)COL_FORMAT.Date;
			mSpread.Col2 = mSpread.Col;
			// 文字寄せ
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;

			// 時間
			mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.Col = (int)COL_FORMAT.Time;
			mSpread.Col2 = mSpread.Col;
			// 文字寄せ
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;

			// 高値
			mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.Col = (int)COL_FORMAT.HgihPrice;
			mSpread.Col2 = mSpread.Col;
			// 文字寄せ
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;

			// 安値
			mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.Col = (int)COL_FORMAT.LowPrice;
			mSpread.Col2 = mSpread.Col;
			// 文字寄せ
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;

			// 始値
			mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.Col = (int)COL_FORMAT.OpenPrice;
			mSpread.Col2 = mSpread.Col;
			// 文字寄せ
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;

			// 気配
			mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.Col = (int)COL_FORMAT.Kaikehai;
			mSpread.Col2 = mSpread.Col;
			// 文字寄せ
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;

			// 前日比
			mSpread.Row = SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.Col = (int)COL_FORMAT.NetChange;
			mSpread.Col2 = mSpread.Col;
			// 文字寄せ
			mSpread.BlockMode = true;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;

			// 再描画を許可
			mSpread.ReDraw = true;

			// 色の変更
			this.ColorChange(new DSetupColor("other", "snapshot"));
		}

		/// <summary>
		///  Formのリサイズ
		/// </summary>
		/// <param name="sender">メッセージ送信元</param>
		/// <param name="e">イベント引数</param>
		private void Form_Resize(object sender, System.EventArgs e)
		{
			// Every event path (Resize, VisibleChanged, SpreadClear, SpreadUpdate) funnels into
			// the parameterless overload below.
			Form_Resize();
		}
        /// <summary>
        /// The explicit interface member only forwards to the MasterUpdate reachable from this
        /// class, so callers holding an IMasterUpdateable reach the same code.
        /// </summary>
        void IMasterUpdateable.MasterUpdate(object obj)
        {
            this.MasterUpdate(obj);
        }

		private void Form_Resize()
		{
			// Resize can fire before the ActiveX control exists, or with no control at all when
			// the default constructor was used; both cases leave layout untouched.
			if (mSpread == null || !mSpread.Created) 
				return;

			// スプレッドに対してのロックを行う
			// 外部からの値の変更を受け付けないように
			mSpread.ReDraw = false;

			// Spread width is the form width less 20 px of side margins, e.g. 800 → 780.
			int iSprWidth = this.Width - (SPR_LEFT_MARGIN + SPR_RIGHT_MARGIN);
			float fFont = MIN_FONT_SIZE;
			
			// In user-font mode the user's font is pushed onto every cell. Otherwise the size is
			// derived from the window width and written back to UserFont, so FormStatus always
			// holds the font actually shown.
			if (DPfMainView.FontMode)
			{
				mSpread.BlockMode = true;
				mSpread.Row = 1;
				mSpread.Row2 = mSpread.MaxRows;
				mSpread.Col = 1;
				mSpread.Col2 = mSpread.MaxCols;
				// Row/Row2 and Col/Col2 span the whole grid with BlockMode on, so these six
				// properties apply to every cell at once.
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
				// For example, a 700 px wide form falls into the second band and gets 9 pt;
				// exactly 657 px also gets 9 pt, because the tests use strict less-than.
				if (this.Width < 657)
					fFont = MIN_FONT_SIZE;
				else if (this.Width < 803)
					fFont = MID_FONT_SIZE;
				else
					fFont = HIGH_FONT_SIZE;
				mSpread.BlockMode = true;
				mSpread.Row = -1;
				mSpread.Col = -1;
				mSpread.FontName = ((IFontable_fs)FormStatus).BaseFont.Name;
				mSpread.FontSize = fFont;
				mSpread.BlockMode = false;

				((IFontable_fs)FormStatus).UserFont = new Font(((IFontable_fs)FormStatus).BaseFont.Name, fFont, ((IFontable_fs)FormStatus).BaseFont.Style, GraphicsUnit.Point, ((byte)(128)));
				// Records the size just applied; Initialize resets this field to zero.
				mSaveFontSize = fFont;
			}

			// mCnv is zero until the Load handler computes it, so before Load only fonts change
			// and the geometry is left alone.
			if (mCnv > 0 && iSprWidth > 0)
			{
				int iColMarginTwips = 0;

				double dMaxWidth = 0;
				int iMaxWidthTwips = 0;

				int iCurrCol;
				// Sums the widest text of every column, converted from column-width units to twips
				// and then to pixels by dividing by mCnv. This gives the minimum width the content
				// needs.
				for (iCurrCol = 1 ; iCurrCol <= mSpread.MaxCols ; iCurrCol++)
				{
					dMaxWidth = mSpread.get_MaxTextColWidth(iCurrCol);
					mSpread.ColWidthToTwips((float)dMaxWidth, ref iMaxWidthTwips);
					iColMarginTwips += iMaxWidthTwips / mCnv;
				}

				// The spare pixels are shared equally among the 8 columns, capped at 40. For
				// example, iSprWidth 780 with 500 px of text gives (780 − 20 − 500) / 8 = 32 px of
				// padding per column.
				int iColMargin = (iSprWidth - (SPR_LEFT_MARGIN + SPR_RIGHT_MARGIN) - iColMarginTwips) / SPR_COL_COUNT;
				if (iColMargin > SPR_MAX_COL_MARGIN)
					iColMargin = SPR_MAX_COL_MARGIN;

				// When there is no spare room, or the division leaves zero or less, the else
				// branch shrinks every column to exactly its text width instead.
				if (iColMargin > 0)
				{
					float fResult = 0;
					// The per-column padding goes back through twips into column-width units, e.g.
					// 32 px × 15 = 480 twips at 96 DPI, so it can be added to the text width.
					iMaxWidthTwips = iColMargin * mCnv;
					mSpread.TwipsToColWidth(iMaxWidthTwips, ref fResult);
					// ユーザーが使用出来る面積を全列に対して均等に割り当てる
					for (iCurrCol = 1 ; iCurrCol < SPR_COL_COUNT + 1 ; iCurrCol++)
					{
						dMaxWidth = mSpread.get_MaxTextColWidth(iCurrCol);
						// The padding is added only when the conversion yields a positive width;
						// otherwise the existing column widths are kept.
						if (fResult > 0)
						{
							mSpread.set_ColWidth(iCurrCol, dMaxWidth + fResult);
						}
					}
				}
				else
				{
					for (int iCurrCol2 = 1 ; iCurrCol2 < SPR_COL_COUNT + 1 ; iCurrCol2++)
					{
						dMaxWidth = mSpread.get_MaxTextColWidth(iCurrCol2);
						mSpread.set_ColWidth(iCurrCol2, dMaxWidth);
					}
				}

				// 全行の和を求め、描画Heightと比較、あまり分をスプレッドに導入する
				int iRowMarginTwips = 0;

				// Only the header row's height is measured. Every row is assumed to be that tall,
				// and the estimate is multiplied by MaxRows below.
				mSpread.RowHeightToTwips(SPR_HEADER_ROW_INDEX, (float)mSpread.get_RowHeight(SPR_HEADER_ROW_INDEX), ref iMaxWidthTwips);
				// Estimated content height in pixels: for example, a header of 300 twips, 11 rows
				// and mCnv 15 gives 300 × 11 / 15 = 220 px.
				iRowMarginTwips += iMaxWidthTwips * mSpread.MaxRows / mCnv;
			
				// Content taller than the client area pins the spread to the top margin and lets
				// it fill the rest; the scroll bars then handle the overflow.
				if (iRowMarginTwips >= ClientSize.Height)
				{
					mSpread.Location = new Point(SPR_LEFT_MARGIN, SPR_TOP_MARGIN);
					mSpread.Height = ClientSize.Height - SPR_TOP_MARGIN;
				}
				else
				{
					// Shorter content is centered vertically. For example, a client height of 400
					// with 220 px of rows gives a 90 px top offset and a height of 310. A
					// difference of 1 px gives 0, and the location is left unchanged.
					int iMargin = (ClientSize.Height - iRowMarginTwips) / 2;
					if (iMargin > 0)
					{
						mSpread.Location = new Point(SPR_LEFT_MARGIN, iMargin);
						mSpread.Height = ClientSize.Height - iMargin;
					}
				}
					
				// Width is applied last so the column widths computed above are laid out inside
				// the final spread width.
				mSpread.Width = iSprWidth;
			}
			
			// スプレッドに対するロックを解除
			mSpread.ReDraw = true;
		}

		/// <summary>
		///  スプレッドのクリア
		/// </summary>
		/// <param name="snapShotItem">スナップショット情報</param>
		protected override void SpreadClear(DSnapShotItem snapShotItem)
		{
			// 再描画を禁止
			mSpread.ReDraw = false;
			
			// Maps the item's RowIndex to its spread row, skipping the header (index 0 → row 2).
			// Spread_DblClick uses the inverse mapping.
			mSpread.Row = snapShotItem.RowIndex + SPR_HEADER_ROW_INDEX + 1;

			// 色属性
			mSpread.Col = -1;
			// With Col −1 the colors reset across the entire row, clearing any rate or stop color
			// left by an earlier update.
			mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());
			mSpread.BackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());

			// 銘柄名
			mSpread.Col = (int)COL_FORMAT.StockName;
			// Only the name is kept; every price, date and time cell shows "-" until SpreadUpdate
			// fills it.
			mSpread.Text = FontFormat(snapShotItem.StockName, ((IFontable_fs)FormStatus).UserFont);

			// 前日比
			mSpread.Col = (int)COL_FORMAT.NetChange;
			mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			// 気配
			mSpread.Col = (int)COL_FORMAT.Kaikehai;
			mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			// 始値
			mSpread.Col = (int)COL_FORMAT.OpenPrice;
			mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			// 高値
			mSpread.Col = (int)COL_FORMAT.HgihPrice;
			mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			// 安値
			mSpread.Col = (int)COL_FORMAT.LowPrice;
			mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			// 日付
			mSpread.Col = (int)COL_FORMAT.Date;
			mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);

			// 時間
			mSpread.Col = (int)COL_FORMAT.Time;
			mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);
			
			// Clearing the flag marks the row as matching the item's current state.
			snapShotItem.Update = false;

			// 再描画を許可
			mSpread.ReDraw = true;
		
			// Cell text lengths change to "-", so the columns are refitted; Initialize triggers
			// this once per item.
			Form_Resize(this, null);
		}

		/// <summary>
		///  スプレッドの更新
		/// </summary>
		/// <param name="snapShotItem">スナップショット情報</param>
		override protected void SpreadUpdate(DSnapShotItem snapShotItem)
		{
			// 再描画を禁止
			mSpread.ReDraw = false;
			
			// Row and Row2 are both set to the item's row, so the later block operations that set
			// only Col and Col2 stay confined to this one row.
			mSpread.Row = snapShotItem.RowIndex + SPR_HEADER_ROW_INDEX + 1;
			mSpread.Row2 = mSpread.Row;

			// スクロール型の必要列幅計算
			bool bNecessaryColModify = false;

			// 日付
			string strDate = "";
			mSpread.Col = (int)COL_FORMAT.Date;
            strDate = snapShotItem.GetDate();

			// The new string is compared with the cell's current length before the cell is
			// overwritten; any length change marks the layout for a resize. This means the resize
			// runs only when text width can have changed, not on every tick.
			if (strDate.Length != mSpread.Text.Length)
				bNecessaryColModify = true;

			mSpread.Text = FontFormat(strDate, ((IFontable_fs)FormStatus).UserFont);

			// 時間
			string strTime = "";
			mSpread.Col = (int)COL_FORMAT.Time;

			strTime = snapShotItem.GetTime();

			if (strTime.Length != mSpread.Text.Length)
				bNecessaryColModify = true;

			mSpread.Text = FontFormat(strTime, ((IFontable_fs)FormStatus).UserFont);

			// 色属性
			mSpread.BlockMode = true;
			// With BlockMode on and Col −1, the whole row is first reset to the default foreground
			// and background before the rate colors are applied to part of it.
			mSpread.Col = -1;
			mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());
			mSpread.BackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());

			// The block narrows to columns 2–3 (latest price and net change), the only cells whose
			// colors follow the net change.
			mSpread.Col = (int)COL_FORMAT.Kaikehai;
			mSpread.Col2 = (int)COL_FORMAT.NetChange;

			Color cFore, cBack;
			// This status-independent foreground is overwritten a few lines below; the colors that
			// remain are the ones from SelectRateColor.
			SelectRateColorSilent(snapShotItem.NetChange, out cFore, out cBack);
			mSpread.ForeColor = cFore;

			// SelectRateColor picks colors from the sign of NetChange and inverts them when its
			// status is not NORMAL. Row2, Col and Col2 are restated so the block again covers
			// columns 2–3 of this row.
			int sign = SelectRateColor(snapShotItem.NetChange, out cFore, out cBack);
			mSpread.Row2 = mSpread.Row;
			mSpread.Col = (int)COL_FORMAT.Kaikehai;
			mSpread.Col2 = (int)COL_FORMAT.NetChange;

			// Both foreground and background are written, so an inverted pair from a non-NORMAL
			// status replaces the default background set above.
			mSpread.ForeColor = cFore;
			mSpread.BackColor = cBack;
			mSpread.BlockMode = false;

			// 前日比
			mSpread.Col = (int)COL_FORMAT.NetChange;
			string strNetChange = "";
			strNetChange = snapShotItem.GetNetChange();

			if (strNetChange.Length != mSpread.Text.Length)
				bNecessaryColModify = true;

			mSpread.Text = FontFormat(strNetChange, ((IFontable_fs)FormStatus).UserFont);

			// 高値
			mSpread.Col = (int)COL_FORMAT.HgihPrice;
			string strHighPrice = "";
			strHighPrice = snapShotItem.GetHighPrice();

			if (strHighPrice.Length != mSpread.Text.Length)
				bNecessaryColModify = true;

			mSpread.Text = FontFormat(strHighPrice, ((IFontable_fs)FormStatus).UserFont);

			// 安値
			mSpread.Col = (int)COL_FORMAT.LowPrice;
			string strLowPrice = "";
			strLowPrice = snapShotItem.GetLowPrice();

			if (strLowPrice.Length != mSpread.Text.Length)
				bNecessaryColModify = true;

			mSpread.Text = FontFormat(strLowPrice, ((IFontable_fs)FormStatus).UserFont);

			// 始値
			mSpread.Col = (int)COL_FORMAT.OpenPrice;
			string strOpenPrice = "";
			strOpenPrice = snapShotItem.GetOpenPrice();

			if (strOpenPrice.Length != mSpread.Text.Length)
				bNecessaryColModify = true;

			mSpread.Text = FontFormat(strOpenPrice, ((IFontable_fs)FormStatus).UserFont);

			// 気配
			mSpread.Col = (int)COL_FORMAT.Kaikehai;
			string strPrice = "";
			strPrice = snapShotItem.GetPrice();

			if (strPrice.Length != mSpread.Text.Length)
				bNecessaryColModify = true;

			mSpread.Text = FontFormat(strPrice, ((IFontable_fs)FormStatus).UserFont);

			// ストップ高・ストップ安
			if (snapShotItem.Price != null && snapShotItem.NetChange != null)
				if (snapShotItem.NetChange.Status == DPLDetails.VALUE_STATUS.NORMAL)
				{
					// Stop colors replace only the foreground of columns 2–3, and only when Price
					// and NetChange both exist and NetChange has NORMAL status. The background
					// from SelectRateColor stays.
					mSpread.BlockMode = true;
					mSpread.Col = (int)COL_FORMAT.Kaikehai;
					mSpread.Col2 = (int)COL_FORMAT.NetChange;

					// Any SpecialSign other than STOP_H or STOP_L leaves the rate-based foreground
					// unchanged.
					switch (snapShotItem.Price.SpecialSign)
					{
						// ストップ高
						case DPLDetails.SPECIAL_SIGN.STOP_H:
							mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.STOP_H_FORE).ToString());
							break;
						// ストップ安
						case DPLDetails.SPECIAL_SIGN.STOP_L:
							mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.STOP_L_FORE).ToString());
							break;
					}
					mSpread.BlockMode = false;
				}

			// The resize below runs while ReDraw is still false, so the refit and the new values
			// appear in a single repaint.
			snapShotItem.Update = false;

			// 文字数が変化している場合は表示の平衡が崩れるのでリサイズ処理を実行する
			if (bNecessaryColModify)
				Form_Resize(this, null);

			// 再描画を許可
			mSpread.ReDraw = true;
		}

		/// <summary>
		///  右クリックメニューの生成
		/// </summary>
		private void CreateRightClickMenu()
		{
			// The menu has Copy, a separator, view-switch entries built by DMenuMaker, another
			// separator and the portfolio settings item, in that order.
			ContextMenu = new ContextMenu();

			// コピー
			MenuItem copyItem = new MenuItem("コピー", new EventHandler(MenuCopy_Click));
			ContextMenu.MenuItems.Add(copyItem);

			// 表示
			MenuItem dispItem = new MenuItem("-");
			ContextMenu.MenuItems.Add(dispItem);

			DMenuItemEx dispSubItem = new DMenuItemEx();
			DMenuMaker dms = new DMenuMaker();

			// If the submenu cannot be built, the method returns early, leaving only Copy and the
			// first separator; the portfolio settings item is never added.
			if (!dms.SubMenuCreate("1", "2", "0", dispSubItem, new System.EventHandler(SnapMenu_Click)))
				return;

			DMenuItemEx[] dispSubItemsArray = new DMenuItemEx[dispSubItem.MenuItems.Count];
			dispSubItem.MenuItems.CopyTo(dispSubItemsArray, 0);

			// The generated items are copied into an array and added at the top level of the
			// context menu, not nested under a submenu item.
			ContextMenu.MenuItems.AddRange(dispSubItemsArray);

			MenuItem dispItemPortfolioCfg = new MenuItem("-");
			ContextMenu.MenuItems.Add(dispItemPortfolioCfg);

			// Opens the portfolio settings dialog through the virtual handler, which derived views
			// can override.
			MenuItem dispItemPortfolioTitle = new MenuItem("ポートフォリオ設定", new System.EventHandler(MenuPortfolioCfg_Click));
			ContextMenu.MenuItems.Add(dispItemPortfolioTitle);
		}

		/// <summary>
		///  色の変更
		/// </summary>
		/// <param name="setupcolor">色設定</param>
		public void ColorChange(DSetupColor setupcolor)
		{
			// The clone becomes the color source for every later GetColorCode call in this view;
			// the form background is set from it first.
			mSetupColor = (DSetupColor)setupcolor.Clone();

			this.BackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());

			// 再描画を禁止
			mSpread.ReDraw = false;

			// 全体の背景色
			mSpread.Row = -1;
			// With Row and Col both −1, the background, gray area and selection colors are set for
			// the entire grid. The selection color equals the background, so selections look the
			// same as unselected cells.
			mSpread.Col = -1;
			mSpread.BackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());
			mSpread.GrayAreaBackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());
			mSpread.SelBackColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());

			// 見出し行の前景色
			mSpread.Row = SPR_HEADER_ROW_INDEX;
			// The header row foreground and the border under the header share the FORE key, so
			// both follow the new scheme together.
			mSpread.Col = -1;
			mSpread.ForeColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());

			// 見出し行の罫線色
			mSpread.Col = -1;
			mSpread.Row = SPR_HEADER_ROW_INDEX;
			mSpread.CellBorderColor = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());
			mSpread.Action = FPSpread.ActionConstants.ActionSetCellBorder;

			// 再描画を許可
			mSpread.ReDraw = true;

			// Every data row is repainted through SpreadUpdate, so rate, inverted and stop colors
			// are recomputed from the new scheme. This can also trigger a column refit.
			foreach (DSnapShotItem ssitem in mSnapShotItemArray)
				SpreadUpdate(ssitem);
		}

		private void MenuCopy_Click(object sender,System.EventArgs e)
		{
			// Copies the whole grid, including the header row, as comma-separated text.
			ClipboardCopy();
		}
		
		/// <summary>
		///  SSリストの切り替え
		/// </summary>
		/// <param name="sender">メッセージ送信元</param>
		/// <param name="e">イベント引数</param>
		private void SnapMenu_Click(object sender, System.EventArgs e)
		{
			string strLayoutType = "";

			// カーソルを砂時計に変更
			Cursor.Current = Cursors.WaitCursor;

			// 押されたメニューアイテム
			DMenuItemEx pushedMenutItem = (DMenuItemEx)sender;

			DView newView = null;			// 新規生成するView

			// スナップショット種別
			DSSView.SNAP_SHOT_TYPE eSnapShotType;
			// The pushed item's SearchCode determines both the snapshot kind and the layout code,
			// which the switch below turns into a concrete form status type.
			eSnapShotType = DSSView.ChkSnapShotType(pushedMenutItem.SearchCode);

			// レイアウトを取得
			strLayoutType = DSSView.ChklayoutType(pushedMenutItem.SearchCode);

			// 一シートモードかどうかチェック
			ArrayList snapShotViewArray = DViewContainer.Instance.GetCategoryViewArray(DConstFormStatus.CATEGORY.SNAPSHOT);

			// 一シートモードならViewを生成する 
			// その際にFormは新規生成で引数(track,indicate)は
			// デフォルト値(DFormStatus.TRACK_NORMAL,DFormStatus.INDICATE_DEFAULT)
			// 既存のViewを削除し新規Viewを生成する時はaddMode(既存+新規)かreplaceMode((既存→新規)に置き換え)かを確認する

			// 一シートモードでないならViewを生成しない（Viewを置き換える時は旧Viewを引数に渡す）
			if (snapShotViewArray.Count == 0)
			{		
				// 一シートモードのViewを新規作成するとき
				if (eSnapShotType == DSSView.SNAP_SHOT_TYPE.NOMAL)
				{
					// When no snapshot-category views are open, new normal or portfolio views are
					// created in the MDI parent and this view stays open. Any other snapshot type
					// leaves newView null, so nothing is shown.
					DPfSSListFormStatus ssfStatus = new DPfSSListFormStatus(pushedMenutItem.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL); 
					newView = ssfStatus.CreateView(this.MdiParent);
				} 
				// ポートフォリオリストのViewを新規作成するとき
				else if (eSnapShotType == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
				{
					// Portfolio codes always produce a portfolio list view, whichever branch runs.
					DPfSSPortfolioFormStatus portfolioStatus = new DPfSSPortfolioFormStatus(pushedMenutItem.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL); 
					newView = portfolioStatus.CreateView(this.MdiParent);
				}
			}
			// 一シートモードなら既存のViewを保持したまま新規Viewを生成する場合と（mult）既存のViewを破棄して新規Viewを生成する場合がある（single）
			else
			{			
				if (eSnapShotType == DSSView.SNAP_SHOT_TYPE.NOMAL)
				{
                    // When snapshot views exist, this view is replaced with one that matches the
                    // layout code.
                    switch (strLayoutType)
					{
						// FXトレード用グロスプライスパネル
						case "GPLGEN":
                            {
                                DPfSSPfxListFormStatus ssfStatus = new DPfSSPfxListFormStatus(pushedMenutItem.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
                                newView = ssfStatus.ReplaceView(this, this.MdiParent);
                            }
							break;
						// FXトレード用グロスプライスパネル（呼値表示）
						case "GPLGENI":
						// "GPLGENI" and "GPLRATE" share the same view type.
						case "GPLRATE":
                            {
                                DPfSSPGeniListFormStatus ssfStatus = new DPfSSPGeniListFormStatus(pushedMenutItem.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
                                newView = ssfStatus.ReplaceView(this, this.MdiParent);
                            }
							break;
						// FXトレード用グロスプライスパネル（回転率表示）
						case "GPLKAI":
                            {
                                DPfSSPKaiListFormStatus ssfStatus = new DPfSSPKaiListFormStatus(pushedMenutItem.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
                                newView = ssfStatus.ReplaceView(this, this.MdiParent);
                            }
							break;
						// FXトレード用グロスプライスパネル（回転率表示）
						case "GPLRKAI":
                            {
                                DPfSSPRKaiListFormStatus ssfStatus = new DPfSSPRKaiListFormStatus(pushedMenutItem.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
                                newView = ssfStatus.ReplaceView(this, this.MdiParent);
                            }
							break;
						// FXトレード用グロスプライスパネル（抵抗・下値表示）
						case "GPLGENK":
                            {
                                DPfSSPGenkListFormStatus ssfStatus = new DPfSSPGenkListFormStatus(pushedMenutItem.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
                                newView = ssfStatus.ReplaceView(this, this.MdiParent);
                            }
							break;
                        // FXトレード用グロスプライスパネル（クリック注文対応）
                        case "GPLCLICK":
                            {
                                DPfSSPClickListFormStatus ssfStatus = new DPfSSPClickListFormStatus(pushedMenutItem.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
                                newView = ssfStatus.ReplaceView(this, this.MdiParent);
                            }
							break;
						// Unrecognized layout codes fall back to the plain snapshot list view.
						default:
                            {
                                DPfSSListFormStatus ssfStatus = new DPfSSListFormStatus(pushedMenutItem.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
                                newView = ssfStatus.ReplaceView(this, this.MdiParent);
                            }
							break;
					}
				} 
				else if (eSnapShotType == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
				{
					// A portfolio code also replaces this view instead of adding one.
					DPfSSPortfolioFormStatus portfolioStatus = new DPfSSPortfolioFormStatus(pushedMenutItem.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
					newView = portfolioStatus.ReplaceView(this, this.MdiParent);
				}
			}

			// Viewをアクティブに
			if (newView != null)
			{
				((IFontable_fs)newView.FormStatus).UserFont = ((IFontable_fs)this.FormStatus).UserFont;
				// Before this point the new view is given this view's UserFont, so switching
				// layouts keeps the user's font. It is then shown and RequestStart is called;
				// afterwards its window state is restored from its FormStatus.
				newView.Show();
				newView.RequestStart();
			}

            // ウインドウサイズが全画面でない状態でビューを切り替えても最大化しないようにする
            if (newView != null)
                newView.WindowState = newView.FormStatus.WindowState;

			// カーソルを標準に変更
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		///  ポートフォリオ設定画面の起動
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		virtual protected void MenuPortfolioCfg_Click(object sender, System.EventArgs e)
		{
			DPfSSPortfolioSet portfolioCfgDlg = new DPfSSPortfolioSet();

			// The dialog is modal; this handler returns only when it closes.
			portfolioCfgDlg.ShowDialog();
		}

		/// <summary>
		///  クリップボードの更新
		/// </summary>
		public void ClipboardCopy()
		{
			// コピー用文字列保持
			StringBuilder sb = new StringBuilder("");
			
			// The first line of the copied text is the window caption, followed by one line per
			// spread row.
			sb.Append(this.Text);
			sb.Append("\n");

			// Rows and columns are 1-based, and row 1 is the header, so the output begins with
			// column titles.
			for (int currRow = 1 ; currRow <= mSpread.MaxRows ; currRow++)
			{
				mSpread.Row = currRow;
				for (int currCol = 1 ; currCol <= mSpread.MaxCols ; currCol++)
				{
					mSpread.Col = currCol;
					// Commas inside cell text are removed so a value cannot split into extra
					// fields; for example, "1,234" is copied as "1234". Fields are separated by
					// commas and rows by "\n".
					sb.Append(mSpread.Text.Replace(",", ""));
					if (currCol < mSpread.MaxCols)
						sb.Append(",");
				}
				if (currRow < mSpread.MaxRows)
					sb.Append("\n");
			}
			// The caption and a newline were appended first, so the length is always positive here
			// and the text always ends with a newline.
			if (sb.Length > 0)
				sb.Append("\n");

			// クリップボードのオープン
			Clipboard.SetDataObject(sb.ToString());
		}

		/// <summary>
		///  前提比に応じて前景色と背景色を返す
		/// </summary>
		/// <param name="d">株価情報</param>
		/// <returns></returns>
		private int SelectRateColor(DPLDetails d, out Color fc, out Color bc)
		{
			double dVal = 0;

			// Defaults are the neutral foreground on the normal background; a null value keeps
			// them and returns 0.
			fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
			bc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());

			if (d == null)
			{
				fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
				return 0;
			}
			else
			{
				// Blank or whitespace-only values are treated as 0, so they get the neutral color.
				if (d.Val.Trim() != "")
					dVal = Convert.ToDouble(d.Val);
				int sign = Math.Sign(dVal);
				
				// NORMAL status changes only the foreground (minus, equal or plus). Any other
				// status selects an inverted foreground and background pair for the same sign.
				if (d.Status == DPLDetails.VALUE_STATUS.NORMAL)
				{
					switch (sign)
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
					// For example, a non-NORMAL value of "-0.5" gives sign −1 and the minus
					// inverted pair; "0" gives the equal inverted pair.
					switch (sign)
					{
						// 株価情報が負の時は赤反転
						case -1:
							fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_MINUS_REV_FORE).ToString());
							bc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_MINUS_REV_BACK).ToString());
							break;
						// 株価情報が０の時は黄色反転
						case 0:
							fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_FORE).ToString());
							bc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_REV_BACK).ToString());
							break;
						// 株価情報が正の時は青反転
						case 1:
							fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_PLUS_REV_FORE).ToString());
							bc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_PLUS_REV_BACK).ToString());
							break;
					}
				}

				// Returns the sign (−1, 0 or 1), or 0 for a null value.
				return sign;
			}
		}
		/// <summary>
		///  前提比に応じて前景色を返す
		/// </summary>
		/// <param name="d">株価情報</param>
		/// <returns>前景色</returns>
		private Color GetRateForeColor(DPLDetails d)
		{
			Color fc, bc;
			// Both helpers run the full SelectRateColor and discard one of its outputs.
			SelectRateColor(d, out fc, out bc);
			return fc;
		}
		/// <summary>
		///  前提比に応じて背景色を返す
		/// </summary>
		/// <param name="d">株価情報</param>
		/// <returns>背景色</returns>
		private Color GetRateBackColor(DPLDetails d)
		{
			Color fc, bc;
			// For example, a non-NORMAL negative value returns the minus inverted background; a
			// NORMAL value always returns the plain BACK color.
			SelectRateColor(d, out fc, out bc);
			return bc;
		}
		

		/// <summary>
		///  表示時に発生するメッセージ
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void DPfSSSpreadView_VisibleChanged(object sender, System.EventArgs e)
		{
			// Showing or hiding the form refits the columns and position, since the client size
			// may have changed while hidden.
			Form_Resize(this, null);
		}

		/// <summary>
		///  Load時に発生するメッセージ
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void DPfSSSpreadView_Load(object sender, System.EventArgs e)
		{
			// Screen DPI is read once at load time; every later twips↔pixel conversion in
			// Form_Resize uses the result.
			float screenDpiY = CreateGraphics ().DpiY;
			// Twips per pixel: 1440 / 96 DPI = 15. The integer division truncates fractional
			// results, e.g. 1440 / 144 = 10. Until this runs, mCnv stays 0 and Form_Resize skips
			// the geometry.
			mCnv = TWIPS_BASE / (int) screenDpiY;
		}

		/// <summary>
		///  フォント変更
		/// </summary>
		public void FontChange()
		{
			// Text is reformatted for the new font style first, so the resize measures the padded
			// text.
			this.mSpread.ReDraw = false;
			FontFormatSpread(((IFontable_fs)FormStatus).UserFont);
			this.Form_Resize();
			this.mSpread.ReDraw = true;
		}

		/// <summary>
		///  フォーマット
		/// </summary>
		/// <param name="str">文字列</param>
		/// <param name="font">フォント情報</param>
		/// <returns></returns>
		protected string FontFormat(string str, Font font)
		{
			// Trim runs first in every branch, so reapplying the format to already formatted text
			// does not pile up spaces.
			switch (font.Style)
			{
				case FontStyle.Regular:
				case FontStyle.Bold:
					return str.Trim();
				// Italic adds one trailing space and bold-italic adds two. Styles with underline
				// or strikeout flags set don't match any case and fall to the default, so they get
				// no padding.
				case FontStyle.Italic:
					return str.Trim() + " ";
				case FontStyle.Bold | FontStyle.Italic:
					return str.Trim() + "  ";
				default:
					return str.Trim();
			}
		}

		/// <summary>
		/// 前日比に応じて色を返す
		/// </summary>
		/// <param name="d">株価情報</param>
		/// <returns>前日比タイプ</returns>
		private int SelectRateColorSilent(DPLDetails d, out Color fc, out Color bc)
		{
			// Same sign-to-foreground mapping as the NORMAL branch of SelectRateColor, but it
			// ignores Status entirely and never changes the background.
			double dVal = 0;

			fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
			bc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());

			if (d == null)
			{
				fc = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
				return 0;
			}
			else
			{
				if (d.Val.Trim() != "")
					dVal = Convert.ToDouble(d.Val);
				int sign = Math.Sign(dVal);

				switch (sign)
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
				return sign;
			}
		}

		/// <summary>
		///  スプレッド上に表示されているすべてのFormatを変更
		/// </summary>
		/// <param name="font">フォント情報</param>
		protected void FontFormatSpread(Font font)
		{
			// Re-applies FontFormat to every existing cell, including the header row, so the
			// padding matches the current font style.
			for (int row = 1; row <= mSpread.MaxRows; row++)
			{
				mSpread.Row = row;

				// Column 1 (stock name) is skipped, so its padding stays as it was when last
				// written.
				for (int col = 2; col <= mSpread.MaxCols; col++)
				{
					mSpread.Col = col;
					mSpread.Text = FontFormat(mSpread.Text, font);
				}
			}
		}

		/// <summary>
		///  スプレッドのダブルクリック
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void Spread_DblClick(object sender, AxFPSpread._DSpreadEvents_DblClickEvent e)
		{
			try
			{
				// The active row is converted back to an item index by subtracting 2. A
				// double-click on the header gives −1, and the resulting exception is absorbed by
				// the empty catch.
				int iActiveRow = mSpread.ActiveRow;
				DSnapShotItem ssitem = (DSnapShotItem)mSnapShotItemArray[iActiveRow - (SPR_HEADER_ROW_INDEX + 1)];

				// トレードユーザー以外はコンテンツへのリンクを行う
				if (!isTradeUser())
					ContentsLink(ssitem);
			}
			catch
			{
			}
		}

		/// <summary>
		///  SSのタイトルを取得
		/// </summary>
		/// <param name="strCode">スナップショットコード</param>
		/// <returns>タイトル</returns>
		private string GetSSFTitleCaption(string strCode)
		{
			string strTitle = "";

			try
			{
				// Looks up the display name for a snapshot code in the user database using a
				// positional OleDb parameter.
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = conn.CreateCommand();
					string strSql = "";
					strSql += "SELECT group_detail_name ";
					strSql += "FROM SNAP_SHOT_M ";
					strSql += "WHERE ";
					strSql += "snap_shot_code = ? ";
					cmd.CommandText = strSql;
					// OleDb binds parameters by position, so the "@snap_shot_code" name is not
					// matched against the "?" in the SQL; a null code is sent as an empty string.
					cmd.Parameters.AddWithValue("@snap_shot_code", strCode ?? "");

					using (OleDbDataReader reader = cmd.ExecuteReader())
					{
						// A missing row or a NULL column leaves the title empty; otherwise the
						// first match is returned trimmed.
						if (reader.Read() && !reader.IsDBNull(0))
							strTitle = reader.GetString(0).Trim();
						reader.Close();
					}
					conn.Close();
				}
			}
			catch (OleDbException ex)
			{
				// A database error is passed to ErrorExitSystem, and the method then returns the
				// empty title if control comes back.
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}

			// Returns "" whenever no title was read.
			return strTitle;
		}

        bool IPrintable.ReceivePrintData
        {
            get
            {
                // Explicit interface implementation that returns the ReceivePrintData value
                // reachable from this class.
                return this.ReceivePrintData;
            }
        }
		/// <summary>
		///  プリントページの生成
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		public void PrintPage(object sender, PrintPageEventArgs e)
		{
			// PosY and DrawBottom live on the print document, so vertical position carries across
			// the sections printed on a page. mRow carries the row progress across calls.
			DPrintDocumentEx pd = (DPrintDocumentEx)sender;

			// 見出しの次の行のYY座標
			float fCurSubHeaderY = pd.PrintSettings.SubHeaderFont.GetHeight() + SUB_HEADER_MARGIN_Y;

			// If the sub-header no longer fits on this page, nothing is drawn and another page is
			// requested; the next call starts again at the sub-header.
			if (pd.PosY >= pd.DrawBottom - fCurSubHeaderY)
				e.HasMorePages = true;
			else
			{
				// 見出しの描画
				pd.DrawString(
					e,
					this.Text,
					pd.PrintSettings.SubHeaderFont,
					Brushes.Black,
					e.MarginBounds.Left,
					pd.PosY,
					new StringFormat());
				// After the title, PosY moves down by the font height plus a 5 px gap.
				pd.PosY += pd.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + SUB_HEADER_MARGIN_Y;
				
				// セルのフォーマットを保存
				mSpread.Col = -1;
				// Later Col changes read the header row's cell texts for the column titles.
				mSpread.Row = SPR_HEADER_ROW_INDEX;

				// The 1 px pen is also used in the height estimate: header text + 5 + 2 × (1 + 3).
				Pen linePen = new Pen(System.Drawing.Brushes.Black, 1);

				// ライン及びタイトル行の描画も含めた指定行のYY座標
				float fAllHeadHeight = pd.PrintSettings.RowHeaderFont.GetHeight() + ROW_HEADER_MARGIN_Y + (linePen.Width + ROW_HEADER_LINE_MARGIN_Y) * 2;

				// The header block needs room for two rules and the titles; if it doesn't fit, the
				// page ends here and the next call redraws the sub-header and header.
				if (pd.PosY >= pd.DrawBottom - fAllHeadHeight)
					e.HasMorePages = true;
				else
				{
					// ラインの描画
					pd.DrawLine(e, linePen, e.MarginBounds.Left, pd.PosY, e.MarginBounds.Right, pd.PosY);
					// ライン下の指定メッセージ描画Yの更新
					pd.PosY += (linePen.Width + 3);
					// 指定行固定
					mSpread.Row = SPR_HEADER_ROW_INDEX;

					// 配置用フォーマット作成
					StringFormat leftFormat = new StringFormat();
					// Names are left-aligned at the column start; every other column is
					// right-aligned.
					leftFormat.Alignment = StringAlignment.Near;
					StringFormat rightFormat = new StringFormat();
					rightFormat.Alignment = StringAlignment.Far;

					// 列の配置座標計算
					float fPosX = e.MarginBounds.Left + LEFT_RIGHT_MARGIN;
                    // One percent of the usable width. For example, a margin width of 700 gives
                    // (700 − 20) / 100 = 6.8, so the name column is 30 × 6.8 = 204 and each other
                    // column is 68.
                    float dColScale = (e.MarginBounds.Width - LEFT_RIGHT_MARGIN * 2) / 100f;

					// カラムヘッダの描画
					// 銘柄名
					mSpread.Col = (int)COL_FORMAT.StockName;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.RowHeaderFont,
						Brushes.Black,
						fPosX,
						pd.PosY,
						leftFormat);
                    // After the name, x points at the start of the latest price column.
                    fPosX += (int)PRINT_COL_WIDTH.STOCK_NAME * dColScale;

					// 気配
					mSpread.Col = (int)COL_FORMAT.Kaikehai;
                    // X is advanced before drawing, so the position passed with the right-aligned
                    // format is the column's right edge.
                    fPosX += (int)PRINT_COL_WIDTH.KAIKEHAI * dColScale;
					// The latest price title is drawn with the body font, while the other
					// right-hand titles use the row header font.
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.BodyFont,
						Brushes.Black,
						fPosX,
						pd.PosY,
						rightFormat);

					//前日比
					mSpread.Col = (int)COL_FORMAT.NetChange;
                    fPosX += (int)PRINT_COL_WIDTH.NET_CHANGE * dColScale;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.RowHeaderFont,
                        Brushes.Black,
						fPosX,
						pd.PosY,
						rightFormat);

					// 始値
					mSpread.Col = (int)COL_FORMAT.OpenPrice;
                    fPosX += (int)PRINT_COL_WIDTH.OPEN_PRICE * dColScale;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.BodyFont,
						Brushes.Black,
						fPosX,
						pd.PosY,
						rightFormat);

					// 高値
					mSpread.Col = (int)COL_FORMAT.HgihPrice;
                    fPosX += (int)PRINT_COL_WIDTH.HIGH_PRICE * dColScale;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.BodyFont,
						Brushes.Black,
						fPosX,
						pd.PosY,
						rightFormat);

					// 安値
					mSpread.Col = (int)COL_FORMAT.LowPrice;
                    fPosX += (int)PRINT_COL_WIDTH.LOWPRICE * dColScale;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.BodyFont,
						Brushes.Black,
						fPosX,
						pd.PosY,
						rightFormat);

					// 日付
					mSpread.Col = (int)COL_FORMAT.Date;
                    fPosX += (int)PRINT_COL_WIDTH.DATE * dColScale;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.RowHeaderFont,
						Brushes.Black,
						fPosX,
						pd.PosY,
						rightFormat);

					// 時間
					mSpread.Col = (int)COL_FORMAT.Time;
                    fPosX += (int)PRINT_COL_WIDTH.TIME * dColScale;
					pd.DrawString(
						e,
						mSpread.Text,
						pd.PrintSettings.RowHeaderFont,
						Brushes.Black,
						fPosX,
						pd.PosY,
						rightFormat);

					// 指定行の下部のYYを更新
					pd.PosY += pd.PrintSettings.RowHeaderFont.GetHeight(e.Graphics) + ROW_HEADER_LINE_MARGIN_Y;
					// ラインを描画
					pd.DrawLine(e, linePen, e.MarginBounds.Left, pd.PosY, e.MarginBounds.Right, pd.PosY);
					// データ行の開始Y座標
					pd.PosY += linePen.Width + ROW_MARGIN_Y;

					// 個々のデータ行の最大Height載せられるHeightに許す枠Marginを加算
					float fMaxRowHeight = pd.PrintSettings.BodyFont.GetHeight(e.Graphics) + ROW_MARGIN_Y;

					// 行ループ
					while (mRow <= mSpread.MaxRows && pd.PosY + fMaxRowHeight < pd.DrawBottom)
					{
						// 指定行固定
						mSpread.Row = mRow;

						// 列の配置座標を行頭に戻す
						fPosX = e.MarginBounds.Left + LEFT_RIGHT_MARGIN;

						// 列書き込み
						// 銘柄名
						mSpread.Col = (int)COL_FORMAT.StockName;
						// Each row is printed only if PosY plus one row height (body font + 5)
						// still fits above DrawBottom; otherwise the loop stops and the remaining
						// rows go to the next page.
						pd.DrawString(
							e,
							mSpread.Text,
							pd.PrintSettings.BodyFont,
							Brushes.Black,
							fPosX,
							pd.PosY,
							leftFormat);
						// The per-row x positions repeat the header's arithmetic, so data and
						// titles line up in the same columns.
						fPosX += (int)PRINT_COL_WIDTH.STOCK_NAME * dColScale;

						// 気配
						mSpread.Col = (int)COL_FORMAT.Kaikehai;
						// As in the header, x moves to the column's right edge before the
						// right-aligned value is drawn.
						fPosX += (int)PRINT_COL_WIDTH.KAIKEHAI * dColScale;
						// The text color comes from Get_PrintForeColor applied to the cell text,
						// not from the spread's on-screen color.
						pd.DrawString(
							e,
							mSpread.Text,
							pd.PrintSettings.BodyFont,
							(SolidBrush)new SolidBrush(this.Get_PrintForeColor(mSpread.Text)),
							fPosX, 
							pd.PosY,
							rightFormat);
						
						// 前日比
						mSpread.Col = (int)COL_FORMAT.NetChange;
						fPosX += (int)PRINT_COL_WIDTH.NET_CHANGE * dColScale;
						pd.DrawString(
							e,
							mSpread.Text,
							pd.PrintSettings.BodyFont,
							(SolidBrush)new SolidBrush(this.Get_PrintForeColor(mSpread.Text)),
							fPosX,
							pd.PosY,
							rightFormat);
						
						// 始値
						mSpread.Col = (int)COL_FORMAT.OpenPrice;
						fPosX += (int)PRINT_COL_WIDTH.OPEN_PRICE * dColScale;
						pd.DrawString(
							e,
							mSpread.Text,
							pd.PrintSettings.BodyFont,
							(SolidBrush)new SolidBrush(this.Get_PrintForeColor(mSpread.Text)),
							fPosX,
							pd.PosY,
							rightFormat);

						// 高値
						mSpread.Col = (int)COL_FORMAT.HgihPrice;
						fPosX += (int)PRINT_COL_WIDTH.HIGH_PRICE * dColScale;
						pd.DrawString(
							e,
							mSpread.Text,
							pd.PrintSettings.BodyFont,
							(SolidBrush)new SolidBrush(this.Get_PrintForeColor(mSpread.Text)),
							fPosX,
							pd.PosY,
							rightFormat);
						
						// 安値
						mSpread.Col = (int)COL_FORMAT.LowPrice;
						fPosX += (int)PRINT_COL_WIDTH.LOWPRICE * dColScale;
						pd.DrawString(
							e,
							mSpread.Text,
							pd.PrintSettings.BodyFont,
							(SolidBrush)new SolidBrush(this.Get_PrintForeColor(mSpread.Text)),
							fPosX,
							pd.PosY,
							rightFormat);

						// 日付
						mSpread.Col = (int)COL_FORMAT.Date;
						fPosX += (int)PRINT_COL_WIDTH.DATE * dColScale;
						pd.DrawString(
							e,
							mSpread.Text,
							pd.PrintSettings.BodyFont,
							(SolidBrush)new SolidBrush(this.Get_PrintForeColor(mSpread.Text)),
							fPosX,
							pd.PosY,
							rightFormat);

						// 時間
						mSpread.Col = (int)COL_FORMAT.Time;
						fPosX += (int)PRINT_COL_WIDTH.TIME * dColScale;
						pd.DrawString(
							e,
							mSpread.Text,
							pd.PrintSettings.BodyFont,
							(SolidBrush)new SolidBrush (this.Get_PrintForeColor (mSpread.Text)),
							fPosX, 
							pd.PosY,
							rightFormat);

                        // 次の行
						pd.PosY += fMaxRowHeight;
						// mRow survives between PrintPage calls, which is how the next page
						// continues from the first row not yet printed.
						mRow++;
					}

					// Rows still remaining ask the print system for another page, which reprints
					// the sub-header and header.
					if (mRow <= mSpread.MaxRows)
						e.HasMorePages = true;
					else
					{
						// When every row has been printed, the cursor resets to the first data
						// row, so the next print job starts from the top.
						mRow = SPR_HEADER_ROW_INDEX + 1;
						e.HasMorePages = false;
					}
				}
			}
		}
	}
}
