/*
 * Presents a set of snapshot quote rows in a spreadsheet control: one frozen header row, then one
 * row per DSnapShotItem, with name, contract month, latest price, change, open, high, low, volume,
 * date and time columns. The constructor builds the control and context menu, SpreadInit writes
 * the header, and Initialize sizes the grid, blanks each row with SpreadClear and applies colors
 * through ColorChange, which in turn runs SpreadUpdate for every item. SpreadUpdate writes one
 * item's values, colors the price and change cells by the sign and status of the change, and calls
 * Form_Resize when a cell's text length changes. Form_Resize picks a font size and spreads spare
 * width over the columns using the twips-per-pixel factor mCnv, which stays zero until the Load
 * handler sets it. PrintPage paginates the same cells using mRow as a cursor that persists between
 * pages, ClipboardCopy exports them as comma-separated text, and the menu handlers replace this
 * view with another snapshot layout.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Dorriren.Core;
using static Dorriren.Core.DPLModel;

namespace Dorriren.Profit
{
    public class DPfSSPRKaiSpreadView : DPfSSPView, IColorChangeable, IPrintable, IMasterUpdateable,
        ICopyable, IFontable_v
    {
        private const string SSF_CODE = "F00";
        //列数
        private const int SPR_COL_COUNT = 10;
        //Headerは1行目に表示
        private const int SPR_HEADER_ROW_INDEX = 1;
        //スプレッド上下左右の余白サイズ
        private const int SPR_TOP_MARGIN = 10;
        private const int SPR_LEFT_MARGIN = 10;
        private const int SPR_RIGHT_MARGIN = 10;
        //スプレッドカラム最大マージン(最大値はこれ)
        private const int SPR_MAX_COL_MARGIN = 40;
        /// <summary>
        /// Spread row that PrintPage draws next. It starts at 2, the first data row under the
        /// header, and advances as rows are printed. Because the value survives between PrintPage
        /// calls, each new page continues from the first row the previous page could not fit; it
        /// goes back to 2 only after the last row has been printed.
        /// </summary>
        private int mRow;
        // フォントサイズ
        private const float MIN_FONT_SIZE = 7.50F;
        private const float MID_FONT_SIZE = 9f;
        private const float HIGH_FONT_SIZE = 12f;

        /// <summary>
        /// The control is addressed through its Row, Col, Row2, Col2 and BlockMode cursor
        /// properties, so every method here sets these before reading or writing Text or colors
        /// rather than assuming where an earlier call left the cursor.
        /// </summary>
        private AxFPSpread.AxvaSpread mSpread;
        /// <summary>
        /// Color scheme looked up with the section names "other" and "snapshot" and a COLOR_TYPE
        /// number as a string key. ColorChange replaces it with a clone of the scheme it is given,
        /// and all row, header and rate colors are read from it afterwards.
        /// </summary>
        private DSetupColor mSetupColor = new DSetupColor();
        /// <summary>
        /// Twips per screen pixel, computed in the Load handler as TWIPS_BASE divided by the
        /// whole-number vertical DPI, for example 1440 / 96 = 15 or 1440 / 144 = 10. Form_Resize
        /// divides control measurements in twips by it to get pixels, and skips all width and
        /// position work while it is still 0, before Load has run.
        /// </summary>
        private int mCnv = 0;
        /// <summary>
        /// Twips in one inch, the unit the spreadsheet control uses for its width and height
        /// conversions.
        /// </summary>
        private int TWIPS_BASE = 1440;
        /// <summary>
        /// Font size last chosen by the width-based branch of Form_Resize; Initialize resets it to
        /// 0.
        /// </summary>
        private float mSaveFontSize = 0;
        // 表間隔
        private int SUB_HEADER_MARGIN_Y = 5;
        private int ROW_HEADER_MARGIN_Y = 5;
        private int ROW_HEADER_LINE_MARGIN_Y = 3;
        // 行間隔
        private int ROW_MARGIN_Y = 5;
        // 印刷済みマージン
        private int PRINT_MAX_MARGIN = 650;
        // 印刷横サイズ・マージンの割合
        private enum PRINT_COL_WIDTH
        {
            /// <summary>
            /// Printed column widths as percentages of the printable width left after both side
            /// margins. The ten values add up to 100 (19 + 10 + 9 × 5 + 10 + 8 + 8), so the
            /// right-aligned last column ends LEFT_RIGHT_MARGIN inside the right edge of the margin
            /// bounds.
            /// </summary>
            STOCK_NAME = 19,
            CONTRACT_MONTH = 10,
            PRICE = 9,
            NET_CHANGE = 9,
            OPEN_PRICE = 9,
            HIGH_PRICE = 9,
            LOWPRICE = 9,
            VOLUME = 10,
            DATE = 8,
            TIME = 8
        }
        // 印刷左右マージン
        private int LEFT_RIGHT_MARGIN = 10;

        // カラムフォーマット
        private enum COL_FORMAT
        {
            // 銘柄名称
            STOCK_NAME = 1,
            // 限月
            CONTRACT_MONTH = 2,
            // 最新値
            PRICE = 3,
            // 前日比
            NET_CHANGE = 4,
            // 始値
            OPEN_PRICE = 5,
            // 高値
            HIGH_PRICE = 6,
            // 安値
            LOW_PRICE = 7,
            // 出来高
            VOLUME = 8,
            // 日付
            DATE = 9,
            // 時間
            TIME = 10
        }

        /// <summary>
        /// Each member's numeric value, converted with ToString (FORE gives "1", STOP_L_FORE gives
        /// "13"), is the key passed to DSetupColor.GetColorCode, so the numbers have to match the
        /// keys the color setup holds.
        /// </summary>
        private enum COLOR_TYPE
        {
            // コード値前景色
            FORE = 1,
            // コード値背景色
            BACK = 2,
            // 増減同一値文字色
            RATE_EQUAL_FORE = 3,
            // 増減同一値レバース文字色
            RATE_EQUAL_REV_FORE = 4,
            // 増減同一値レバース背景色
            RATE_EQUAL_REV_BACK = 5,
            // プラス文字色
            RATE_PLUS_FORE = 6,
            // プラスレバース文字色
            RATE_PLUS_REV_FORE = 7,
            // プラスレバース背景色
            RATE_PLUS_REV_BACK = 8,
            // マイナス文字色
            RATE_MINUS_FORE = 9,
            // マイナスレバース文字色
            RATE_MINUS_REV_FORE = 10,
            // マイナスレバース背景色
            RATE_MINUS_REV_BACK = 11,
            // ストップ高前景色
            STOP_H_FORE = 12,
            // ストップ安前景色
            STOP_L_FORE = 13
        }

        /// <summary>
        /// Runs only the base constructor: InitializeComponent is not called, so mSpread stays null
        /// and no event handlers or menu are attached.
        /// </summary>
        public DPfSSPRKaiSpreadView() : base()
        {
        }

        /// <summary>
        /// Order matters: InitializeComponent creates mSpread, which SpreadInit and Initialize both
        /// use, and SpreadInit fixes the column count and header row before Initialize adds the
        /// data rows below it.
        /// </summary>
        public DPfSSPRKaiSpreadView(DFormStatus fstatus) : base(fstatus)
        {
            InitializeComponent();
            CreateRightClickMenu();

            // The window title prefix depends on the service type: the forex service gets the
            // price caption and every other type gets the snapshot caption, followed by
            // GetTitleCaption's text.
            if (((DPfSystemStatus) DSystemStatus.Instance).ServiceType ==
                DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
                Text = "プライス - " + GetTitleCaption();
            else
                Text = "スナップショット - " + GetTitleCaption();
            mRow = 2;
            SpreadInit();
            Initialize();
        }

        /// <summary>
        /// Creates the spreadsheet control from the state saved in the form's resources and
        /// attaches the double-click, resize, load and visibility handlers. BeginInit and EndInit
        /// bracket the property setup so the control defers its initialization until those
        /// properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            //Resourceオブジェクトインスタンス
            ResourceManager resources =
                new ResourceManager(typeof(DPfSSPRKaiSpreadView));
            mSpread = new AxFPSpread.AxvaSpread();
            ((System.ComponentModel.ISupportInitialize) (mSpread)).BeginInit();
            SuspendLayout();

            // mSpread
            mSpread.Location = new Point(8, 0);
            mSpread.Name = "mSpread";
            mSpread.OcxState =
                ((AxHost.State) (resources.GetObject("mSpread.OcxState")));
            mSpread.Size = new Size(256, 192);
            mSpread.TabIndex = 0;
            mSpread.DblClick +=
                new AxFPSpread._DSpreadEvents_DblClickEventHandler(this.Spread_DblClick);

            // DPfSSSpreadView
            AutoScaleBaseSize = new Size(5, 12);
            Controls.AddRange(
                new Control[]
                {
                    mSpread
                });
            Icon = ((Icon) (resources.GetObject("$this.Icon")));
            Name = "DPfSSFSpreadView";
            Resize += new EventHandler(Form_Resize);
            Load += new EventHandler(DPfSSSpreadView_Load);
            VisibleChanged += new EventHandler(DPfSSSpreadView_VisibleChanged);

            ((System.ComponentModel.ISupportInitialize) (mSpread)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Puts the control into a read-only, borderless, gridless display with one frozen header
        /// row, then writes the ten header captions and their alignment. Caption text goes through
        /// FontFormat so its padding matches the current font style.
        /// </summary>
        private void SpreadInit()
        {
            // Spreadの初期化
            mSpread.ReDraw = false;
            // Read mode stops the user from editing cells, so the sheet is only filled in from
            // code.
            mSpread.OperationMode = FPSpread.OperationModeConstants.OperationModeRead;
            mSpread.NoBorder = true;
            mSpread.CursorStyle = FPSpread.CursorStyleConstants.CursorStyleArrow;
            mSpread.CursorType = FPSpread.CursorTypeConstants.CursorTypeDefault;
            mSpread.ScrollBars = FPSpread.ScrollBarsConstants.ScrollBarsBoth;
            mSpread.ScrollBarExtMode = true;
            mSpread.ScrollBarTrack = FPSpread.ScrollBarTrackConstants.ScrollBarTrackBoth;
            mSpread.DisplayColHeaders = false;
            mSpread.DisplayRowHeaders = false;
            mSpread.GridShowHoriz = false;
            mSpread.GridShowVert = false;
            mSpread.BorderStyle = FPSpread.BorderStyleConstants.BorderStyleNone;
            mSpread.SelectBlockOptions = 0;
            mSpread.AutoClipboard = false;
            // Same 20-pixel allowance that Form_Resize uses when it recomputes the width.
            mSpread.Width = base.Width - 20;
            mSpread.MaxCols = SPR_COL_COUNT;
            // Only the header row exists at this point; Initialize grows MaxRows once the item
            // list is known.
            mSpread.MaxRows = SPR_HEADER_ROW_INDEX;
            // Col -1 with a row index addresses the whole header row, so the border settings that
            // follow apply to every cell in it.
            mSpread.Col = -1;
            mSpread.Row = SPR_HEADER_ROW_INDEX;

            // 見出しはスクロールしない
            mSpread.RowsFrozen = SPR_HEADER_ROW_INDEX;

            // 3Dに見せる(FrameをStaticReceiveborderとして基本行を上下左右に描画を行う)
            mSpread.CellBorderType = 8;
            // Header borders use the foreground color, and ColorChange sets them again from any
            // new scheme.
            mSpread.CellBorderColor = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.FORE).ToString());
            mSpread.CellBorderStyle = FPSpread.CellBorderStyleConstants.CellBorderStyleSolid;

            // SPREAD再描画処理
            mSpread.Action = FPSpread.ActionConstants.ActionInvalidate;

            // Spreadセルタイプ設定
            // テキスト入力
            mSpread.CellType = FPSpread.CellTypeConstants.CellTypeEdit;

            // Spread表示色設定
            mSpread.ForeColor = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.FORE).ToString());

            // Spreadヘッダ表示 

            // 銘柄名
            mSpread.Row = SPR_HEADER_ROW_INDEX;
            // The name header is centered, while Initialize left-aligns the name cells below it;
            // every other header uses the same alignment as its data column.
            mSpread.Col = (int) COL_FORMAT.STOCK_NAME;
            mSpread.Text = FontFormat("銘柄名", ((IFontable_fs) FormStatus).UserFont);
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignCenter;

            // 限月
            mSpread.Col = (int) COL_FORMAT.CONTRACT_MONTH;
            mSpread.Text = FontFormat("限月", ((IFontable_fs) FormStatus).UserFont);
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignLeft;

            // 最新値
            mSpread.Col = (int) COL_FORMAT.PRICE;
            mSpread.Text = FontFormat("最新値", ((IFontable_fs) FormStatus).UserFont);
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

            // 前日比
            mSpread.Col = (int) COL_FORMAT.NET_CHANGE;
            mSpread.Text = FontFormat("前日比", ((IFontable_fs) FormStatus).UserFont);
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

            // 始値
            mSpread.Col = (int) COL_FORMAT.OPEN_PRICE;
            mSpread.Text = FontFormat("始値", ((IFontable_fs) FormStatus).UserFont);
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

            // 高値
            mSpread.Col = (int) COL_FORMAT.HIGH_PRICE;
            mSpread.Text = FontFormat("高値", ((IFontable_fs) FormStatus).UserFont);
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

            // 安値
            mSpread.Col = (int) COL_FORMAT.LOW_PRICE;
            mSpread.Text = FontFormat("安値", ((IFontable_fs) FormStatus).UserFont);
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

            // 出来高
            mSpread.Col = (int) COL_FORMAT.VOLUME;
            mSpread.Text = FontFormat("出来高", ((IFontable_fs) FormStatus).UserFont);
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

            // 日付
            mSpread.Col = (int) COL_FORMAT.DATE;
            mSpread.Text = FontFormat("日付", ((IFontable_fs) FormStatus).UserFont);
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

            // 時間
            mSpread.Col = (int) COL_FORMAT.TIME;
            mSpread.Text = FontFormat("時間", ((IFontable_fs) FormStatus).UserFont);
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;

            // Spread再描画処理
            mSpread.ReDraw = true;
        }

        /// <summary>
        /// Rebuilds the item list and resizes the sheet to one header row plus one row per item,
        /// for example 5 items give MaxRows 6 with data in rows 2 to 6. Each item and its row are
        /// cleared, every data column gets its alignment as a block, and ColorChange then reapplies
        /// colors and runs SpreadUpdate on every item, so the array must exist before that call.
        /// </summary>
        protected override void Initialize()
        {
            // Drops the size remembered from an earlier layout so the next width-based resize
            // records a fresh value.
            mSaveFontSize = 0;
            // スナップショットアイテム情報生成
            mSnapShotItemArray = CreateSnapShotItemArray();
            // スプレッド再描画停止
            mSpread.ReDraw = false;
            // スプレッド行数設定
            mSpread.MaxRows = mSnapShotItemArray.Count + 1;
            // SpreadClear ends with a Form_Resize call, so the columns are refitted once per item
            // during this loop.
            foreach (DSnapShotItem snapShotItem in mSnapShotItemArray)
            {
                // 板情報クリア
                snapShotItem.Clear();
                // スプレッドクリア
                SpreadClear(snapShotItem);
            }

            // 銘柄名
            mSpread.Row = 2;
            // Row 2 through the last row, with Col equal to Col2, selects one data column as a
            // block. Alignment applies to the whole block only while BlockMode is true, and
            // BlockMode is switched off again before the next column is selected.
            mSpread.Row2 = mSpread.MaxRows;
            mSpread.Col = (int) COL_FORMAT.STOCK_NAME;
            mSpread.Col2 = (int) COL_FORMAT.STOCK_NAME;
            mSpread.BlockMode = true;
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignLeft;
            mSpread.BlockMode = false;

            // 限月
            mSpread.Row = 2;
            mSpread.Row2 = mSpread.MaxRows;
            mSpread.Col = (int) COL_FORMAT.CONTRACT_MONTH;
            mSpread.Col2 = (int) COL_FORMAT.CONTRACT_MONTH;
            mSpread.BlockMode = true;
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignLeft;
            mSpread.BlockMode = false;

            // 最新値
            mSpread.Row = 2;
            mSpread.Row2 = mSpread.MaxRows;
            mSpread.Col = (int) COL_FORMAT.PRICE;
            mSpread.Col2 = (int) COL_FORMAT.PRICE;
            mSpread.BlockMode = true;
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
            mSpread.BlockMode = false;

            // 前日比
            mSpread.Row = 2;
            mSpread.Row2 = mSpread.MaxRows;
            mSpread.Col = (int) COL_FORMAT.NET_CHANGE;
            mSpread.Col2 = (int) COL_FORMAT.NET_CHANGE;
            mSpread.BlockMode = true;
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
            mSpread.BlockMode = false;

            // 始値
            mSpread.Row = 2;
            mSpread.Row2 = mSpread.MaxRows;
            mSpread.Col = (int) COL_FORMAT.OPEN_PRICE;
            mSpread.Col2 = (int) COL_FORMAT.OPEN_PRICE;
            mSpread.BlockMode = true;
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
            mSpread.BlockMode = false;

            // 高値
            mSpread.Row = 2;
            mSpread.Row2 = mSpread.MaxRows;
            mSpread.Col = (int) COL_FORMAT.HIGH_PRICE;
            mSpread.Col2 = (int) COL_FORMAT.HIGH_PRICE;
            mSpread.BlockMode = true;
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
            mSpread.BlockMode = false;

            //安値
            mSpread.Row = 2;
            mSpread.Row2 = mSpread.MaxRows;
            mSpread.Col = (int) COL_FORMAT.LOW_PRICE;
            mSpread.Col2 = (int) COL_FORMAT.LOW_PRICE;
            mSpread.BlockMode = true;
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
            mSpread.BlockMode = false;

            // 出来高
            mSpread.Row = 2;
            mSpread.Row2 = mSpread.MaxRows;
            mSpread.Col = (int) COL_FORMAT.VOLUME;
            mSpread.Col2 = (int) COL_FORMAT.VOLUME;
            mSpread.BlockMode = true;
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
            mSpread.BlockMode = false;

            // 日付
            mSpread.Row = 2;
            mSpread.Row2 = mSpread.MaxRows;
            mSpread.Col = (int) COL_FORMAT.DATE;
            mSpread.Col2 = (int) COL_FORMAT.DATE;
            mSpread.BlockMode = true;
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
            mSpread.BlockMode = false;

            // 時間
            mSpread.Row = 2;
            mSpread.Row2 = mSpread.MaxRows;
            mSpread.Col = (int) COL_FORMAT.TIME;
            mSpread.Col2 = (int) COL_FORMAT.TIME;
            mSpread.BlockMode = true;
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
            mSpread.BlockMode = false;

            // スプレッド再描画開始
            mSpread.ReDraw = true;

            // 色付け
            ColorChange(new DSetupColor("other", "snapshot"));
        }

        /// <summary>
        /// Event-handler wrapper, so that the same resize logic can also be called directly, as
        /// FontChange does.
        /// </summary>
        private void Form_Resize(object sender, EventArgs e)
        {
            Form_Resize();
        }

        /// <summary>
        /// Sets the sheet font, then fits the columns and the vertical position to the window. With
        /// the user-font mode on, the user's font is applied to every cell; otherwise a size is
        /// picked from the window width and stored back as the user font. The width work runs only
        /// once mCnv is known and the width is positive.
        /// </summary>
        private void Form_Resize()
        {
            // Returns while the control is missing or has no window handle yet, since no cell can
            // be measured then.
            if (mSpread == null || !mSpread.Created)
                return;

            // Used only by the width-based branch below; the user-font branch ignores it.
            float fontSize = MIN_FONT_SIZE;

            // スプレッド再描画停止
            mSpread.ReDraw = false;

            // スプレッド横幅
            int tmpWidth = base.Width - 20;


            // フォントサイズを変える
            if (DPfMainView.FontMode)
            {
                // Block from the header row to the last row and across all columns, so every cell
                // takes each attribute of the user's font.
                mSpread.BlockMode = true;
                mSpread.Row = SPR_HEADER_ROW_INDEX;
                mSpread.Row2 = mSpread.MaxRows;
                mSpread.Col = 1;
                mSpread.Col2 = mSpread.MaxCols;
                mSpread.FontSize = ((IFontable_fs) FormStatus).UserFont.Size;
                mSpread.FontBold = ((IFontable_fs) FormStatus).UserFont.Bold;
                mSpread.FontItalic = ((IFontable_fs) FormStatus).UserFont.Italic;
                mSpread.FontName = ((IFontable_fs) FormStatus).UserFont.Name;
                mSpread.FontStrikethru = ((IFontable_fs) FormStatus).UserFont.Strikeout;
                mSpread.FontUnderline = ((IFontable_fs) FormStatus).UserFont.Underline;
                mSpread.BlockMode = false;
            }
            else
            {
                // Width bands: below 657 pixels gives 7.5 point, 657 to 802 gives 9 point, and 803
                // and above gives 12 point. For example, a 700-pixel window uses 9 point.
                if (this.Width < 657)
                {
                    fontSize = MIN_FONT_SIZE;
                }
                else if (this.Width < 803)
                {
                    fontSize = MID_FONT_SIZE;
                }
                else
                {
                    fontSize = HIGH_FONT_SIZE;
                }

                mSpread.BlockMode = true;
                // Row -1 and Col -1 select the whole sheet, header included.
                mSpread.Row = -1;
                mSpread.Col = -1;
                mSpread.FontName = ((IFontable_fs) FormStatus).BaseFont.Name;
                mSpread.FontSize = fontSize;
                mSpread.BlockMode = false;

                ((IFontable_fs) FormStatus).UserFont = new Font(
                    ((IFontable_fs) FormStatus).BaseFont.Name,
                    fontSize,
                    ((IFontable_fs) FormStatus).BaseFont.Style,
                    GraphicsUnit.Point,
                    ((byte) (128)));
                // The chosen size is also written back as the user font, with the base font's name
                // and style and character set 128. FontFormat's padding and the views that
                // SnapMenu_Click opens from this one then follow it.
                mSaveFontSize = fontSize;
            }

            // mCnv is 0 until the Load handler runs, and it is a divisor below, so column fitting
            // and positioning wait for it.
            if (mCnv > 0)
            {
                if (tmpWidth > 0)
                {
                    // sum_col_width collects, in pixels, the width that the text in every column
                    // needs.
                    int sum_col_width = 0;
                    double max_text_col_width = 0;
                    int twips_col_width = 0;

                    // 最大描画領域計算
                    for (int spread_col = 1; spread_col <= mSpread.MaxCols; spread_col++)
                    {
                        // Each column's widest text is converted from the control's column-width
                        // unit to twips, and dividing by mCnv turns twips into pixels; at 96 DPI a
                        // 900-twip column adds 60 pixels.
                        max_text_col_width = mSpread.get_MaxTextColWidth(spread_col);
                        mSpread.ColWidthToTwips(
                            (float) max_text_col_width,
                            ref twips_col_width);
                        sum_col_width = sum_col_width + (twips_col_width / mCnv);
                    }

                    //描画領域(row margin)
                    int row_margin = ((tmpWidth - 20) - sum_col_width) / SPR_COL_COUNT;

                    // row_margin is the spare width in pixels for each column: the spread width
                    // less 20, minus the text width, split over the ten columns. For a 700-pixel
                    // form, tmpWidth is 680, and with 500 pixels of text each column gets (660 -
                    // 500) / 10 = 16 pixels. Anything above 40 is cut to 40, so very wide windows
                    // leave unused width.
                    if (row_margin > SPR_MAX_COL_MARGIN)
                    {
                        row_margin = SPR_MAX_COL_MARGIN;
                    }

                    // 取りうる領域が存在する
                    if (row_margin > 0)
                    {
                        float new_width = 0;
                        // The per-column margin goes back to twips and then to the control's
                        // column-width unit, so it can be added to each column's text width; in
                        // the example above, 16 pixels × 15 = 240 twips.
                        twips_col_width = row_margin * mCnv;

                        mSpread.TwipsToColWidth(
                            twips_col_width,
                            ref new_width);

                        for (int spread_col = 1;
                             spread_col < (SPR_COL_COUNT + 1);
                             spread_col++)
                        {
                            max_text_col_width = mSpread.get_MaxTextColWidth(spread_col);

                            // A margin that converts to zero or less leaves the column widths
                            // unchanged.
                            if (new_width > 0)
                            {
                                mSpread.set_ColWidth(
                                    spread_col,
                                    max_text_col_width + new_width);
                            }
                        }
                    }
                    else
                    {
                        // 取りうる領域が無い場合はテキストの領域で明示
                        for (int spread_col = 1;
                             spread_col < (SPR_COL_COUNT + 1);
                             spread_col++)
                        {
                            // When the text already fills or overflows the width, every column is
                            // set to its bare text width with no margin, and the scroll bars set
                            // up in SpreadInit cover the rest.
                            max_text_col_width = mSpread.get_MaxTextColWidth(spread_col);
                            mSpread.set_ColWidth(spread_col, max_text_col_width);
                        }
                    }

                    //余白計算
                    mSpread.RowHeightToTwips(
                        SPR_HEADER_ROW_INDEX,
                        (float) (mSpread.get_RowHeight(SPR_HEADER_ROW_INDEX)),
                        ref twips_col_width);

                    // twips_col_width now holds the header row height in twips. Multiplying it by
                    // the row count and dividing by mCnv estimates the pixel height of all rows,
                    // taking every row to be as tall as the header.
                    int vertical_row_area = ((twips_col_width) * mSpread.MaxRows) / mCnv;

                    // When the rows fill the client area, the sheet sits at the top and left
                    // margins and takes the rest of the height, scrolling vertically.
                    if (vertical_row_area >= base.ClientSize.Height)
                    {
                        mSpread.Location =
                            new Point(SPR_LEFT_MARGIN, SPR_TOP_MARGIN);
                        mSpread.Height =
                            base.ClientSize.Height - SPR_TOP_MARGIN;
                    }
                    else
                    {
                        // Otherwise the sheet moves down by half of the unused height: with a
                        // 400-pixel client area and 200 pixels of rows, it starts at y = 100 and
                        // is 300 pixels tall, reaching the bottom edge.
                        vertical_row_area =
                            (base.ClientSize.Height - vertical_row_area) / 2;

                        // A difference of one pixel halves to 0, and in that case the location and
                        // height are left as they were.
                        if (vertical_row_area > 0)
                        {
                            mSpread.Location =
                                new Point(SPR_LEFT_MARGIN, vertical_row_area);
                            mSpread.Height =
                                base.ClientSize.Height - vertical_row_area;
                        }
                    }
                    // The width is applied in every case once mCnv is set, even when the vertical
                    // layout was left unchanged.
                    mSpread.Width = tmpWidth;
                }
            }
            // スプレッド再描画開始
            mSpread.ReDraw = true;
        }

        /// <summary>
        /// スプレッド更新
        /// </summary>
        /// <param name="snapShotItem">スナップショットアイテム情報</param>

        protected override void SpreadUpdate(DSnapShotItem snapShotItem)
        {
            // スプレッド再描画停止
            mSpread.ReDraw = false;
            // スプレッド行設定
            mSpread.Row = snapShotItem.RowIndex + SPR_HEADER_ROW_INDEX + 1;
            // Item RowIndex 0 maps to sheet row 2, just under the header. Row2 is kept equal to
            // Row so that any block set below stays within this item's row.
            mSpread.Row2 = mSpread.Row;
            // Set whenever a new value's length differs from the text already in its cell, and it
            // triggers a Form_Resize at the end so the columns are refitted. The comparison uses
            // the raw value, before FontFormat pads it.
            bool ColWidthFlag = false;
            string wStr = "";

            // 日付
            mSpread.Col = (int) COL_FORMAT.DATE;
            wStr = snapShotItem.GetDate();
            if (wStr.Length != mSpread.Text.Length)
                ColWidthFlag = true;
            mSpread.Text = FontFormat(wStr, ((IFontable_fs) FormStatus).UserFont);
            // 時間
            mSpread.Col = (int) COL_FORMAT.TIME;
            wStr = snapShotItem.GetTime();
            if (wStr.Length != mSpread.Text.Length)
                ColWidthFlag = true;
            mSpread.Text = FontFormat(wStr, ((IFontable_fs) FormStatus).UserFont);

            // 表示色再設定
            mSpread.BlockMode = true;
            // With BlockMode on and Col -1, the row's default fore and back colors are reset
            // before the price and change cells are recolored.
            mSpread.Col = -1;
            // スプレッド前景色設定
            mSpread.ForeColor = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.FORE).ToString());
            // スプレッド背景色設定
            mSpread.BackColor = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.BACK).ToString());

            // 前日比色
            // 色切り替え
            mSpread.Col = (int) COL_FORMAT.PRICE;
            mSpread.Col2 = (int) COL_FORMAT.NET_CHANGE;
            // SelectRateColorSilent chooses a foreground from the sign of the change only.
            // SelectRateColor then chooses the foreground and background that also reflect a
            // non-normal status, and those are the colors the block below applies to the price and
            // change cells.
            int signSilent = SelectRateColorSilent(
                snapShotItem.NetChange,
                out Color fc,
                out Color bc);
            mSpread.ForeColor = fc;

            int sign = SelectRateColor(
                snapShotItem.NetChange,
                out fc,
                out bc);

            // The block is the latest-price and change cells of this row only, because Row2 equals
            // Row.
            mSpread.BlockMode = true;
            mSpread.Row2 = mSpread.Row;
            mSpread.Col = (int) COL_FORMAT.PRICE;
            mSpread.Col2 = (int) COL_FORMAT.NET_CHANGE;
            // フォント色
            mSpread.ForeColor = fc;
            // 背景色
            mSpread.BackColor = bc;
            mSpread.BlockMode = false;

            // 最新値
            mSpread.Col = (int) COL_FORMAT.PRICE;
            // Values are written after the row colors are set, and each one goes through the
            // length check, so a value that grows or shrinks refits the columns.
            wStr = snapShotItem.GetPrice();
            if (wStr.Length != mSpread.Text.Length)
                ColWidthFlag = true;
            mSpread.Text = FontFormat(wStr, ((IFontable_fs) FormStatus).UserFont);
            // 前日比
            mSpread.Col = (int) COL_FORMAT.NET_CHANGE;
            wStr = snapShotItem.GetNetChange();
            if (wStr.Length != mSpread.Text.Length)
                ColWidthFlag = true;
            mSpread.Text = FontFormat(wStr, ((IFontable_fs) FormStatus).UserFont);
            // 高値
            mSpread.Col = (int) COL_FORMAT.HIGH_PRICE;
            wStr = snapShotItem.GetHighPrice();
            if (wStr.Length != mSpread.Text.Length)
                ColWidthFlag = true;
            mSpread.Text = FontFormat(wStr, ((IFontable_fs) FormStatus).UserFont);
            // 安値
            mSpread.Col = (int) COL_FORMAT.LOW_PRICE;
            wStr = snapShotItem.GetLowPrice();
            if (wStr.Length != mSpread.Text.Length)
                ColWidthFlag = true;
            mSpread.Text = FontFormat(wStr, ((IFontable_fs) FormStatus).UserFont);
            // 始値
            mSpread.Col = (int) COL_FORMAT.OPEN_PRICE;
            wStr = snapShotItem.GetOpenPrice();
            if (wStr.Length != mSpread.Text.Length)
                ColWidthFlag = true;
            mSpread.Text = FontFormat(wStr, ((IFontable_fs) FormStatus).UserFont);
            // 商い高
            mSpread.Col = (int) COL_FORMAT.VOLUME;
            wStr = snapShotItem.GetVolume();
            if (wStr.Length != mSpread.Text.Length)
                ColWidthFlag = true;
            mSpread.Text = FontFormat(wStr, ((IFontable_fs) FormStatus).UserFont);

            // 前日比ステータスチェック
            if (snapShotItem.Price != null && snapShotItem.NetChange != null)
            {
                // Stop-high and stop-low colors override only the foreground of the price and
                // change cells. They apply only when both the price and the change exist and the
                // change status is normal; other special signs keep the rate colors set above.
                if (snapShotItem.NetChange.Status ==
                    DPLDetails.DETAIL_STATUS.DETAIL_STATUS_NOMAL)
                {
                    mSpread.BlockMode = true;
                    mSpread.Col = (int) COL_FORMAT.PRICE;
                    mSpread.Col2 = (int) COL_FORMAT.NET_CHANGE;
                    //銘柄情報のチェック 

                    //ストップ高・ストップ安
                    switch (snapShotItem.Price.SpecialSign)
                    {
                        case DPLDetails.SPECIAL_SIGN.STOP_H:
                            mSpread.ForeColor = mSetupColor.GetColorCode(
                                "other",
                                "snapshot",
                                ((int) COLOR_TYPE.STOP_H_FORE).ToString());
                            break;

                        case DPLDetails.SPECIAL_SIGN.STOP_L:
                            mSpread.ForeColor = mSetupColor.GetColorCode(
                                "other",
                                "snapshot",
                                ((int) COLOR_TYPE.STOP_L_FORE).ToString());
                            break;
                    }

                    mSpread.BlockMode = false;
                }
            }

            //更新フラグＯＦＦ
            snapShotItem.Update = false;

            // 列幅再設定
            if (ColWidthFlag == true)
                Form_Resize((object) this, null);

            // 描写再開
            mSpread.ReDraw = true;
        }

        /// <summary>
        /// スプレッドクリア
        /// </summary>
        /// <param name="snapShotItem">スナップショットアイテム</param>

        protected override void SpreadClear(DSnapShotItem snapShotItem)
        {
            // スプレッド再描画停止
            mSpread.ReDraw = false;
            // スプレッド行設定
            mSpread.Row = snapShotItem.RowIndex + SPR_HEADER_ROW_INDEX + 1;
            // 全体の設定
            mSpread.Col = -1;

            // 全体の色を設定
            // 前景色設定
            mSpread.ForeColor = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.FORE).ToString());
            // 背景色設定
            mSpread.BackColor = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.BACK).ToString());

            // 上件名の設定
            if (snapShotItem.DispStockName == true)
            {
                // 銘柄名
                mSpread.Col = (int) COL_FORMAT.STOCK_NAME;
                // The name column is written only for items flagged to show it, so an item without
                // the flag leaves whatever text the cell already held.
                mSpread.Text = FontFormat(snapShotItem.StockName, ((IFontable_fs) FormStatus).UserFont);
            }

            // 初期値の設定
            // 最新値
            mSpread.Col = (int) COL_FORMAT.PRICE;
            // Every value column gets the "-" placeholder until SpreadUpdate writes real data,
            // except the contract month, which ContractMonthEdit formats from the item at once.
            mSpread.Text = FontFormat("-", ((IFontable_fs) FormStatus).UserFont);
            // 限月
            mSpread.Col = (int) COL_FORMAT.CONTRACT_MONTH;
            mSpread.Text = FontFormat(ContractMonthEdit(snapShotItem), ((IFontable_fs) FormStatus).UserFont);
            // 前日比
            mSpread.Col = (int) COL_FORMAT.NET_CHANGE;
            mSpread.Text = FontFormat("-", ((IFontable_fs) FormStatus).UserFont);
            // 始値
            mSpread.Col = (int) COL_FORMAT.OPEN_PRICE;
            mSpread.Text = FontFormat("-", ((IFontable_fs) FormStatus).UserFont);
            // 高値
            mSpread.Col = (int) COL_FORMAT.HIGH_PRICE;
            mSpread.Text = FontFormat("-", ((IFontable_fs) FormStatus).UserFont);
            // 安値
            mSpread.Col = (int) COL_FORMAT.LOW_PRICE;
            mSpread.Text = FontFormat("-", ((IFontable_fs) FormStatus).UserFont);
            // 商い高
            mSpread.Col = (int) COL_FORMAT.VOLUME;
            mSpread.Text = FontFormat("-", ((IFontable_fs) FormStatus).UserFont);
            // 日付
            mSpread.Col = (int) COL_FORMAT.DATE;
            mSpread.Text = FontFormat("-", ((IFontable_fs) FormStatus).UserFont);
            // 時間
            mSpread.Col = (int) COL_FORMAT.TIME;
            mSpread.Text = FontFormat("-", ((IFontable_fs) FormStatus).UserFont);


            // 更新フラグをＯＦＦ
            snapShotItem.Update = false;
            // 設定したスプレッドを一括反映
            mSpread.ReDraw = true;

            // 列幅設定
            Form_Resize((object) this, null);
        }

        /// <summary>
        /// 右クリックメニュー生成
        /// </summary>

        private void CreateRightClickMenu()
        {
            // The menu holds Copy, a separator, the snapshot layout items built by DMenuMaker,
            // another separator and the portfolio settings item.
            ContextMenu = new ContextMenu();

            // コピー
            MenuItem menuItem = new MenuItem(
                "コピー",
                new EventHandler(this.MenuCopy_Click));
            ContextMenu.MenuItems.Add(menuItem);

            MenuItem itemSS = new MenuItem("-");
            ContextMenu.MenuItems.Add(itemSS);
            // スナップショットメニュー
            DMenuItemEx itemKind = new DMenuItemEx();
            DMenuMaker menuMaker = new DMenuMaker();
            // If DMenuMaker cannot build the submenu, the method returns here, leaving only Copy
            // and the first separator in the menu.
            if (!menuMaker.SubMenuCreate(
                "1",
                "2",
                "0",
                itemKind,
                new EventHandler(this.SnapMenu_Click)))
                return;
            // The built items are copied out of the temporary parent item into an array, which
            // AddRange then adds to this menu.
            DMenuItemEx[] menu =
                new DMenuItemEx[itemKind.MenuItems.Count];
            itemKind.MenuItems.CopyTo(menu, 0);
            ContextMenu.MenuItems.AddRange(menu);

            MenuItem itemLine = new MenuItem("-");
            ContextMenu.MenuItems.Add(itemLine);
            MenuItem itemPfxCfg =
                new MenuItem(
                    "ポートフォリオ設定",
                    new EventHandler(this.MenuPortfolioCfg_Click));
            ContextMenu.MenuItems.Add(itemPfxCfg);
        }

        /// <summary>
        /// Handles a DMenuItemEx menu entry and ignores any other sender. The item's SearchCode
        /// becomes the code of the new form status, and the resulting view is shown and has
        /// RequestStart called on it.
        /// </summary>
        protected void MenuSS_F_Click(object sender, EventArgs e)
        {
            if (!(sender is DMenuItemEx))
                return;
            DView view = null;
            Cursor.Current = Cursors.WaitCursor;
            DMenuItemEx dmenu = (DMenuItemEx) sender;
            DSSView.SNAP_SHOT_TYPE snShotType =
                DSSView.ChkSnapShotType(dmenu.SearchCode);
            ArrayList categoryViewArray =
                DViewContainer.Instance.GetCategoryViewArray(
                    DConstFormStatus.CATEGORY.SNAPSHOT_FOREX);
            // No open forex snapshot views: a new view is created. Otherwise the first
            // snapshot-category view found in the container replaces the first forex view,
            // carrying that view's font over.
            if (categoryViewArray.Count == 0)
            {
                DPfSSPKaiListFormStatus fs =
                    new DPfSSPKaiListFormStatus(
                        dmenu.SearchCode,
                        DConstFormStatus.DI_TYPE.MDI,
                        DConstFormStatus.VIEW_TYPE.NOMAL);
                view = fs.CreateView(MdiParent);
            }
            else
            {
                // Iterates the whole view container, not categoryViewArray; only the category test
                // below decides which view's font is copied.
                foreach (DView view_1 in DViewContainer.Instance)
                {
                    if (view_1.FormStatus.Category ==
                        DConstFormStatus.CATEGORY.SNAPSHOT)
                    {
                        DPfSSPKaiListFormStatus fs =
                            new DPfSSPKaiListFormStatus(
                                dmenu.SearchCode,
                                DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
                        // フォント情報コピー
                        ((IFontable_fs) fs).UserFont = ((IFontable_fs) view_1.FormStatus).UserFont;
                        // The view replaced is categoryViewArray[0], which can differ from view_1,
                        // the view whose font was copied.
                        view = fs.ReplaceView(
                            (DView) categoryViewArray[0],
                            MdiParent);
                        break;
                    }
                }
            }

            // view stays null when the container had forex views but no snapshot-category view,
            // and the handler then returns without showing anything.
            if (view == null)
                return;
            view.Show();
            view.RequestStart();
        }

        /// <summary>
        /// Returns "-" unless the item has a trade type that uses contract months and a non-empty
        /// contract month string. A value that DFormatDateTime.ToDate cannot parse also leaves "-",
        /// since the FormatException is caught.
        /// </summary>
        protected virtual string ContractMonthEdit(DSnapShotItem snapShotItem)
        {
            string contractMonth = "-";
            if (snapShotItem.TradeType != null &&
                (snapShotItem.TradeType.ContractMonthExist
                 && snapShotItem.ContractMonth != null))
            {
                if (snapShotItem.ContractMonth != "")
                {
                    try
                    {
                        // The month is shown as a two-digit year and month, "yy/MM".
                        contractMonth = DFormatDateTime.ToString(
                            DFormatDateTime.ToDate(snapShotItem.ContractMonth),
                            "yy/MM");
                    }
                    catch (FormatException)
                    {
                    }
                }
            }

            return contractMonth;
        }

        /// <summary>
        /// カラー設定処理
        /// </summary>
        /// <param name="setupcolor">カラー情報</param>

        public void ColorChange(DSetupColor setupcolor)
        {
            // Keeps a clone of the given scheme; every later color lookup in this class reads
            // mSetupColor.
            mSetupColor = (DSetupColor) setupcolor.Clone();

            //ウィンドウの背景色
            BackColor = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.BACK).ToString());
            //スプレッド再描画停止
            mSpread.ReDraw = false;

            //スプレッドの背景色と選択された色の背景色
            mSpread.Row = -1;
            mSpread.Col = -1;
            // Row -1 and Col -1 cover the whole sheet. The cell background, the area outside the
            // cells and the selection background all take the scheme's background color, so
            // selected cells look the same as unselected ones.
            mSpread.BackColor = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.BACK).ToString());
            mSpread.GrayAreaBackColor = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.BACK).ToString());
            mSpread.SelBackColor = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.BACK).ToString());

            //スプレッドの前景色
            mSpread.Row = 1;
            mSpread.Col = -1;
            // Row 1 is the header row; its text and border colors come from the scheme's
            // foreground color.
            mSpread.ForeColor = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.FORE).ToString());

            //タイトル部の色
            mSpread.Col = -1;
            mSpread.Row = 1;
            mSpread.CellBorderColor = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.FORE).ToString());

            //スプレッドの方を更新
            mSpread.Action = FPSpread.ActionConstants.ActionInvalidate;
            mSpread.ReDraw = true;

            //各行を更新
            foreach (DSnapShotItem snapShotItem in mSnapShotItemArray)
            {
                // Data-row colors are set in SpreadUpdate, so every item is rewritten to pick up
                // the new scheme. This needs mSnapShotItemArray to be built, which Initialize does
                // before calling this method.
                SpreadUpdate(snapShotItem);
            }
        }

        /// <summary>
        /// 印刷ページ用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        public void PrintPage(object sender, PrintPageEventArgs e)
        {
            // PrintDocument
            DPrintDocumentEx document = (DPrintDocumentEx) sender;
            //タイトルがもう乗らないなら改ページ
            float height =
                document.PrintSettings.SubHeaderFont.GetHeight() + SUB_HEADER_MARGIN_Y;
            // Each call draws one page starting at document.PosY: the title, the header block,
            // then as many rows as fit. When even the title cannot fit above DrawBottom, nothing
            // is drawn and HasMorePages asks for a new page, where the same checks run again.
            if (document.PosY >= document.DrawBottom - height)
                e.HasMorePages = true;
            else
            {
                //タイトルの描画
                document.DrawString(
                    e,
                    Text,
                    document.PrintSettings.SubHeaderFont,
                    Brushes.Black,
                    e.MarginBounds.Left,
                    document.PosY,
                    new StringFormat());
                //タイトル分改行
                document.PosY += document.PrintSettings.SubHeaderFont
                                     .GetHeight(e.Graphics) + SUB_HEADER_MARGIN_Y;

                // Points the cursor at the header row, because the captions printed below are read
                // from row 1.
                mSpread.Col = -1;
                mSpread.Row = 1;
                //行の格子の線の描画（ここに限月　最新値等のタイトルがか書かれてある）
                Pen pen = new Pen(Brushes.Black, 1f);
                // Space needed for the header block: the header font height and its margin, plus
                // two rules, each with its own margin.
                height =
                    document.PrintSettings.RowHeaderFont.GetHeight() +
                    ROW_HEADER_MARGIN_Y + (pen.Width + ROW_HEADER_LINE_MARGIN_Y) * 2;
                //見出し部の高さ
                if (document.PosY >= document.DrawBottom - height)
                    e.HasMorePages = true;
                else
                {
                    //最初の罫線
                    document.DrawLine(
                        e,
                        pen,
                        e.MarginBounds.Left,
                        document.PosY,
                        e.MarginBounds.Right,
                        document.PosY);
                    // Moves below the first rule before the captions are drawn.
                    document.PosY += pen.Width + ROW_HEADER_LINE_MARGIN_Y;

                    mSpread.Row = 1;
                    StringFormat leftFormat = new StringFormat();
                    leftFormat.Alignment = StringAlignment.Near;
                    StringFormat rightFormat = new StringFormat();
                    rightFormat.Alignment = StringAlignment.Far;
                    float posX =
                        e.MarginBounds.Left + LEFT_RIGHT_MARGIN;
                    // colScale is one percent of the printable width left after both side margins.
                    // With a 700-unit margin width it is (700 - 20) / 100 = 6.8, so the name
                    // column spans 19 × 6.8 = 129.2 units.
                    float colScale =
                        (e.MarginBounds.Width - LEFT_RIGHT_MARGIN * 2) / 100f;
                    mSpread.Col = (int) COL_FORMAT.STOCK_NAME;
                    document.DrawString(
                        e,
                        mSpread.Text,
                        document.PrintSettings.RowHeaderFont,
                        Brushes.Black,
                        posX,
                        document.PosY,
                        leftFormat);
                    posX +=
                        (float) PRINT_COL_WIDTH.STOCK_NAME * colScale;
                    mSpread.Col = (int) COL_FORMAT.CONTRACT_MONTH;
                    document.DrawString(
                        e,
                        mSpread.Text,
                        document.PrintSettings.RowHeaderFont,
                        Brushes.Black,
                        posX,
                        document.PosY,
                        leftFormat);
                    posX +=
                        (float) PRINT_COL_WIDTH.CONTRACT_MONTH * colScale;
                    mSpread.Col = (int) COL_FORMAT.PRICE;
                    // Right-aligned columns advance before drawing, so posX is the right edge of
                    // the column and rightFormat (Far) aligns the text to it. Left-aligned columns
                    // draw first and advance afterwards.
                    posX +=
                        (float) PRINT_COL_WIDTH.PRICE * colScale;
                    document.DrawString(
                        e,
                        mSpread.Text,
                        document.PrintSettings.RowHeaderFont,
                        Brushes.Black,
                        posX,
                        document.PosY,
                        rightFormat);
                    mSpread.Col = (int) COL_FORMAT.NET_CHANGE;
                    posX +=
                        (float) PRINT_COL_WIDTH.NET_CHANGE * colScale;
                    document.DrawString(
                        e,
                        mSpread.Text,
                        document.PrintSettings.RowHeaderFont,
                        Brushes.Black,
                        posX,
                        document.PosY,
                        rightFormat);
                    mSpread.Col = (int) COL_FORMAT.OPEN_PRICE;
                    posX +=
                        (float) PRINT_COL_WIDTH.OPEN_PRICE * colScale;
                    document.DrawString(
                        e,
                        mSpread.Text,
                        document.PrintSettings.BodyFont,
                        Brushes.Black,
                        posX,
                        document.PosY,
                        rightFormat);
                    mSpread.Col = (int) COL_FORMAT.HIGH_PRICE;
                    posX +=
                        (float) PRINT_COL_WIDTH.HIGH_PRICE * colScale;
                    document.DrawString(
                        e,
                        mSpread.Text,
                        document.PrintSettings.BodyFont,
                        Brushes.Black,
                        posX,
                        document.PosY,
                        rightFormat);
                    mSpread.Col = (int) COL_FORMAT.LOW_PRICE;
                    posX +=
                        (float) PRINT_COL_WIDTH.LOWPRICE * colScale;
                    document.DrawString(
                        e,
                        mSpread.Text,
                        document.PrintSettings.BodyFont,
                        Brushes.Black,
                        posX,
                        document.PosY,
                        rightFormat);
                    mSpread.Col = (int) COL_FORMAT.VOLUME;
                    posX +=
                        (float) PRINT_COL_WIDTH.VOLUME * colScale;
                    document.DrawString(
                        e,
                        mSpread.Text,
                        document.PrintSettings.BodyFont,
                        Brushes.Black,
                        posX,
                        document.PosY,
                        rightFormat);
                    mSpread.Col = (int) COL_FORMAT.DATE;
                    posX +=
                        (float) PRINT_COL_WIDTH.DATE * colScale;
                    document.DrawString(
                        e,
                        mSpread.Text,
                        document.PrintSettings.RowHeaderFont,
                        Brushes.Black,
                        posX,
                        document.PosY,
                        rightFormat);
                    mSpread.Col = (int) COL_FORMAT.TIME;
                    posX +=
                        (float) PRINT_COL_WIDTH.TIME * colScale;
                    document.DrawString(
                        e,
                        mSpread.Text,
                        document.PrintSettings.RowHeaderFont,
                        Brushes.Black,
                        posX,
                        document.PosY,
                        rightFormat);
                    // Moves below the captions by the header font height plus a margin, then draws
                    // the second rule.
                    document.PosY +=
                        document.PrintSettings.RowHeaderFont.GetHeight(e.Graphics) +
                        ROW_HEADER_LINE_MARGIN_Y;
                    document.DrawLine(
                        e,
                        pen,
                        e.MarginBounds.Left,
                        document.PosY,
                        e.MarginBounds.Right,
                        document.PosY);
                    //二つ目の罫線
                    document.PosY +=
                        pen.Width + ROW_HEADER_MARGIN_Y;
                    // Height reserved for each data row: the body font height plus ROW_MARGIN_Y. A
                    // row is printed only if it ends above DrawBottom.
                    float rowHeight =
                        document.PrintSettings.BodyFont.GetHeight(e.Graphics) +
                        ROW_MARGIN_Y;
                    // Continues from mRow, so on a later page the loop resumes at the first row
                    // that did not fit on the previous one, after the title and header have been
                    // drawn again.
                    while (mRow <= mSpread.MaxRows && document.PosY + rowHeight < document.DrawBottom)
                    {
                        mSpread.Row = mRow;
                        // 銘柄名表示
                        posX =
                            e.MarginBounds.Left + LEFT_RIGHT_MARGIN;
                        // The name column is always printed in black; the other columns take a
                        // color from Get_PrintForeColor, given the cell's text.
                        mSpread.Col = (int) COL_FORMAT.STOCK_NAME;
                        document.DrawString(
                            e,
                            mSpread.Text,
                            document.PrintSettings.BodyFont,
                            Brushes.Black,
                            posX,
                            document.PosY,
                            leftFormat);
                        // 限月表示
                        posX +=
                            (float) PRINT_COL_WIDTH.STOCK_NAME * colScale;
                        mSpread.Col = (int) COL_FORMAT.CONTRACT_MONTH;
                        document.DrawString(
                            e,
                            mSpread.Text,
                            document.PrintSettings.BodyFont,
                            new SolidBrush(Get_PrintForeColor(
                                mSpread.Text)),
                            posX,
                            document.PosY,
                            leftFormat);
                        // 最新値
                        posX +=
                            (float) PRINT_COL_WIDTH.CONTRACT_MONTH * colScale;
                        mSpread.Col = (int) COL_FORMAT.PRICE;
                        posX +=
                            (float) PRINT_COL_WIDTH.PRICE * colScale;
                        document.DrawString(
                            e,
                            mSpread.Text,
                            document.PrintSettings.BodyFont,
                            new SolidBrush(Get_PrintForeColor(
                                mSpread.Text)),
                            posX,
                            document.PosY,
                            rightFormat);
                        // 前日比
                        mSpread.Col = (int) COL_FORMAT.NET_CHANGE;
                        posX +=
                            (float) PRINT_COL_WIDTH.NET_CHANGE * colScale;
                        document.DrawString(
                            e,
                            mSpread.Text,
                            document.PrintSettings.BodyFont,
                            new SolidBrush(Get_PrintForeColor(
                                mSpread.Text)),
                            posX,
                            document.PosY,
                            rightFormat);
                        // 始値
                        mSpread.Col = (int) COL_FORMAT.OPEN_PRICE;
                        posX +=
                            (float) PRINT_COL_WIDTH.OPEN_PRICE * colScale;
                        document.DrawString(
                            e,
                            mSpread.Text,
                            document.PrintSettings.BodyFont,
                            new SolidBrush(Get_PrintForeColor(
                                mSpread.Text)),
                            posX,
                            document.PosY,
                            rightFormat);
                        // 高値
                        mSpread.Col = (int) COL_FORMAT.HIGH_PRICE;
                        posX +=
                            (float) PRINT_COL_WIDTH.HIGH_PRICE * colScale;
                        document.DrawString(
                            e,
                            mSpread.Text,
                            document.PrintSettings.BodyFont,
                            new SolidBrush(Get_PrintForeColor(
                                mSpread.Text)),
                            posX,
                            document.PosY,
                            rightFormat);
                        // 安値
                        mSpread.Col = (int) COL_FORMAT.LOW_PRICE;
                        posX +=
                            (float) PRINT_COL_WIDTH.LOWPRICE * colScale;
                        document.DrawString(
                            e,
                            mSpread.Text,
                            document.PrintSettings.BodyFont,
                            new SolidBrush(Get_PrintForeColor(
                                mSpread.Text)),
                            posX,
                            document.PosY,
                            rightFormat);
                        // 出来高
                        mSpread.Col = (int) COL_FORMAT.VOLUME;
                        posX +=
                            (float) PRINT_COL_WIDTH.VOLUME * colScale;
                        document.DrawString(
                            e,
                            mSpread.Text,
                            document.PrintSettings.BodyFont,
                            new SolidBrush(Get_PrintForeColor(
                                mSpread.Text)),
                            posX,
                            document.PosY,
                            rightFormat);
                        // 日付
                        mSpread.Col = (int) COL_FORMAT.DATE;
                        posX +=
                            (float) PRINT_COL_WIDTH.DATE * colScale;
                        document.DrawString(
                            e,
                            mSpread.Text,
                            document.PrintSettings.BodyFont,
                            new SolidBrush(Get_PrintForeColor(
                                mSpread.Text)),
                            posX,
                            document.PosY,
                            rightFormat);
                        // 時間
                        mSpread.Col = (int) COL_FORMAT.TIME;
                        posX +=
                            (float) PRINT_COL_WIDTH.TIME * colScale;
                        document.DrawString(
                            e,
                            mSpread.Text,
                            document.PrintSettings.BodyFont,
                            new SolidBrush(Get_PrintForeColor(
                                mSpread.Text)),
                            posX,
                            document.PosY,
                            rightFormat);
                        document.PosY += rowHeight;
                        ++mRow;
                    }

                    // Rows left over request another page; otherwise mRow goes back to 2 so the
                    // next print starts from the first data row.
                    if (mRow <= mSpread.MaxRows)
                        e.HasMorePages = true;
                    else
                    {
                        mRow = 2;
                        e.HasMorePages = false;
                    }
                }
            }
        }

        /// <summary>
        /// Handler for the Copy menu item: puts the sheet on the clipboard as comma-separated text.
        /// </summary>
        private void MenuCopy_Click(object sender, EventArgs e)
        {
            ClipboardCopy();
        }

        /// <summary>
        /// Switches this window to the snapshot layout chosen in the menu. The menu code decides
        /// both the snapshot type and, for normal snapshots, the layout name. When no
        /// snapshot-category view is open a new view is created; otherwise this view is replaced by
        /// one built from the layout's form status. The new view gets this view's user font and is
        /// shown, started and given the window state its form status holds.
        /// </summary>
        private void SnapMenu_Click(object sender, EventArgs e)
        {
            string subType = "";
            Cursor.Current = Cursors.WaitCursor;
            DMenuItemEx dmenu = (DMenuItemEx) sender;
            DView sourceView = null;
            DSSView.SNAP_SHOT_TYPE snShotType =
                DSSView.ChkSnapShotType(dmenu.SearchCode);
            // Layout name taken from the same menu code; it is only consulted for the normal
            // snapshot type.
            subType = DSSView.ChklayoutType(dmenu.SearchCode);
            ArrayList categoryViewArray =
                DViewContainer.Instance.GetCategoryViewArray(
                    DConstFormStatus.CATEGORY.SNAPSHOT);
            // With no open snapshot-category view, a new normal or portfolio view is created and
            // the layout name is not consulted. Any other snapshot type leaves sourceView null,
            // and nothing opens.
            if (categoryViewArray.Count == 0)
            {
                if (snShotType ==
                    DSSView.SNAP_SHOT_TYPE.NORMAL)
                {
                    DPfSSListFormStatus fs =
                        new DPfSSListFormStatus(
                            dmenu.SearchCode,
                            DConstFormStatus.DI_TYPE.MDI,
                            DConstFormStatus.VIEW_TYPE.NOMAL);
                    sourceView = fs.CreateView(MdiParent);
                }
                else if (snShotType ==
                         DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
                {
                    DPfSSPortfolioFormStatus fs =
                        new DPfSSPortfolioFormStatus(
                            dmenu.SearchCode,
                            DConstFormStatus.DI_TYPE.MDI,
                            DConstFormStatus.VIEW_TYPE.NOMAL);
                    sourceView = fs.CreateView(MdiParent);
                }
            }
            else if (snShotType ==
                     DSSView.SNAP_SHOT_TYPE.NORMAL)
            {
                //フォーマットの変更を判別
                switch (subType)
                {
                    // Each known layout name maps to its own list form status, with GPLGENI and
                    // GPLRATE sharing one, and ReplaceView puts the new view in place of this one.
                    case "GPLGEN":
                        DPfSSPfxListFormStatus formStatus1 =
                            new DPfSSPfxListFormStatus(
                                dmenu.SearchCode,
                                DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
                        sourceView = formStatus1.ReplaceView(this, MdiParent);
                        break;

                    case "GPLGENI":
                    case "GPLRATE":
                        DPfSSPGeniListFormStatus formStatus2 =
                            new DPfSSPGeniListFormStatus(
                                dmenu.SearchCode,
                                DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
                        sourceView = formStatus2.ReplaceView(this, MdiParent);
                        break;

                    case "GPLKAI":
                        DPfSSPKaiListFormStatus formStatus3 =
                            new DPfSSPKaiListFormStatus(
                                dmenu.SearchCode,
                                DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
                        sourceView = formStatus3.ReplaceView(this, MdiParent);
                        break;

                    case "GPLRKAI":
                        DPfSSPRKaiListFormStatus formStatus4 =
                            new DPfSSPRKaiListFormStatus(
                                dmenu.SearchCode,
                                DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
                        sourceView = formStatus4.ReplaceView(this, MdiParent);
                        break;

                    case "GPLGENK":
                        DPfSSPGenkListFormStatus formStatus5 =
                            new DPfSSPGenkListFormStatus(
                                dmenu.SearchCode,
                                DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
                        sourceView = formStatus5.ReplaceView(this, MdiParent);
                        break;

                    case "GPLCLICK":
                        DPfSSPClickListFormStatus formStatus6 =
                            new DPfSSPClickListFormStatus(
                                dmenu.SearchCode,
                                DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
                        sourceView = formStatus6.ReplaceView(this, MdiParent);
                        break;

                    // Any unrecognised layout name falls back to the plain list layout.
                    default:
                        DPfSSListFormStatus formStatus7 =
                            new DPfSSListFormStatus(
                                dmenu.SearchCode,
                                DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
                        sourceView = formStatus7.ReplaceView(this, MdiParent);
                        break;
                }
            }
            else if (snShotType ==
                     DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
            {
                // Portfolio snapshots always use the portfolio layout, whatever the layout name.
                DPfSSPortfolioFormStatus formStatus =
                    new DPfSSPortfolioFormStatus(
                        dmenu.SearchCode,
                        DConstFormStatus.DI_TYPE.MDI,
                        DConstFormStatus.VIEW_TYPE.NOMAL);
                sourceView = formStatus.ReplaceView(this, MdiParent);
            }

            // Only a view that was created or replaced gets the font and is shown; the wait cursor
            // is reset afterwards either way.
            if (sourceView != null)
            {
                ((IFontable_fs) sourceView.FormStatus).UserFont = ((IFontable_fs) FormStatus).UserFont;
                sourceView.Show();
                sourceView.RequestStart();
                // The window state is applied after Show, from the value held in the new view's
                // form status.
                sourceView.WindowState = sourceView.FormStatus.WindowState;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Opens the portfolio settings dialog modally; nothing in this view is refreshed when it
        /// closes.
        /// </summary>
        protected virtual void MenuPortfolioCfg_Click(object sender, EventArgs e)
        {
            new DPfSSPortfolioSet().ShowDialog();
        }

        /// <summary>
        /// Builds text with the window title on the first line, then one line per sheet row, header
        /// row included, with cells separated by commas and a final newline, and puts it on the
        /// clipboard.
        /// </summary>
        public void ClipboardCopy()
        {
            StringBuilder data = new StringBuilder("");
            data.Append(Text);
            data.Append("\n");

            // 行見に行く
            for (int row = 1; row <= mSpread.MaxRows; row++)
            {
                mSpread.Row = row;

                // 指定された行で列を見ていく
                for (int col = 1; col <= mSpread.MaxCols; col++)
                {
                    // Commas inside cell text are removed so they do not split a value into two
                    // fields; a volume shown as "1,234" is copied as "1234".
                    mSpread.Col = col;
                    // データの取得
                    data.Append(mSpread.Text.Replace(",", ""));

                    // 最大列了以下
                    if (col < mSpread.MaxCols)
                        data.Append(",");
                }

                // 最大行以下
                if (row < mSpread.MaxRows)
                    data.Append("\n");
            }

            if (data.Length > 0)
                data.Append("\n");
            Clipboard.SetDataObject(data.ToString());
        }

        /// <summary>
        /// 前日比により色を決定
        /// </summary>
        /// <param name="d">前日比情報</param>
        /// <param name="fc">前景色格納用</param>
        /// <param name="bc">背景色格納用</param>
        /// <returns>前日比値符号（0:符号なし  1:＋  -1:－）</returns>

        private int SelectRateColor(
            DPLDetails d,
            out Color fc,
            out Color bc)
        {
            // Returns the sign of the change and sets both colors. The defaults are the
            // unchanged-value foreground and the normal background, and a null detail keeps them
            // and returns 0.
            double rate = 0;

            fc = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.RATE_EQUAL_FORE).ToString());
            bc = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.BACK).ToString());

            if (d == null)
            {
                fc = mSetupColor.GetColorCode(
                    "other",
                    "snapshot",
                    ((int) COLOR_TYPE.RATE_EQUAL_FORE).ToString());
                return 0;
            }
            else
            {
                if (d.Val.Trim() != "")
                    rate = Convert.ToDouble(d.Val);
                // Example: "-3.5" gives -1, "0" gives 0 and "12" gives 1, selecting the minus,
                // unchanged or plus colors.
                int signum = Math.Sign(rate);

                //変更ありなし
                if (d.Status ==
                    DPLDetails.DETAIL_STATUS.DETAIL_STATUS_NOMAL)
                {
                    // With a normal status, only the foreground follows the sign and the
                    // background keeps its default.
                    switch (signum)
                    {
                        case -1:
                            fc = mSetupColor.GetColorCode(
                                "other",
                                "snapshot",
                                ((int) COLOR_TYPE.RATE_MINUS_FORE).ToString());
                            break;

                        case 0:
                            fc = mSetupColor.GetColorCode(
                                "other",
                                "snapshot",
                                ((int) COLOR_TYPE.RATE_EQUAL_FORE).ToString());
                            break;

                        case 1:
                            fc = mSetupColor.GetColorCode(
                                "other",
                                "snapshot",
                                ((int) COLOR_TYPE.RATE_PLUS_FORE).ToString());
                            break;
                    }
                }
                else
                {
                    // Any other status uses the reversed pair, setting both the foreground and the
                    // background for the sign.
                    switch (signum)
                    {
                        case -1:
                            fc = mSetupColor.GetColorCode(
                                "other",
                                "snapshot",
                                ((int) COLOR_TYPE.RATE_MINUS_REV_FORE).ToString());
                            bc = mSetupColor.GetColorCode(
                                "other",
                                "snapshot",
                                ((int) COLOR_TYPE.RATE_MINUS_REV_BACK).ToString());
                            break;

                        case 0:
                            fc = mSetupColor.GetColorCode(
                                "other",
                                "snapshot",
                                ((int) COLOR_TYPE.RATE_EQUAL_REV_FORE).ToString());
                            bc = mSetupColor.GetColorCode(
                                "other",
                                "snapshot",
                                ((int) COLOR_TYPE.RATE_EQUAL_REV_BACK).ToString());
                            break;

                        case 1:
                            fc = mSetupColor.GetColorCode(
                                "other",
                                "snapshot",
                                ((int) COLOR_TYPE.RATE_PLUS_REV_FORE).ToString());
                            bc = mSetupColor.GetColorCode(
                                "other",
                                "snapshot",
                                ((int) COLOR_TYPE.RATE_PLUS_REV_BACK).ToString());
                            break;
                    }
                }

                return signum;
            }
        }

        /// <summary>
        /// 前日比文字色取得処理
        /// </summary>
        /// <param name="d">前日比情報</param>
        /// <returns>色情報</returns>

        private Color GetRateForeColor(DPLDetails d)
        {
            // Runs SelectRateColor and keeps only the foreground; the returned sign is dropped.
            SelectRateColor(
                d,
                out Color color,
                out Color _);

            return color;
        }

        /// <summary>
        /// 前日比背景色取得処理
        /// </summary>
        /// <param name="d">前日比情報</param>
        /// <returns>色情報</returns>

        private Color GetRateBackColor(DPLDetails d)
        {
            // Runs SelectRateColor and keeps only the background; the returned sign is dropped.
            SelectRateColor(
                d,
                out Color _,
                out Color color);

            return color;
        }

        /// <summary>
        /// 表示・非表示イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void DPfSSSpreadView_VisibleChanged(
            object sender,
            EventArgs e)
        {
            // 列幅設定
            Form_Resize((object) this, null);
        }

        /// <summary>
        /// ロードイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void DPfSSSpreadView_Load(
            object sender,
            EventArgs e)
        {
            // CreateGraphicsでGDIオブジェクトのGraphicsオブジェクトを生成
            float yDpi = CreateGraphics().DpiY;

            // GraphicsでのdpiからTWIPS値を割り出す(GDI+のGraphicのdpiに変更)
            mCnv = (TWIPS_BASE / (int) yDpi);
        }

        //フォント処理
        public void FontChange()
        {
            // Re-pads every cell's text for the current user font and then refits the columns,
            // with redrawing off for both steps.
            mSpread.ReDraw = false;
            FontFormatSpread(((IFontable_fs) FormStatus).UserFont);
            Form_Resize();
            mSpread.ReDraw = true;
        }

        /// <summary>
        /// Trims the text and pads it with trailing spaces by font style: Regular and Bold get
        /// none, Italic gets one, and Bold with Italic gets two. Any other combination, such as one
        /// including Underline, gets none. Trimming first keeps repeated formatting from adding
        /// spaces, so " 1250 " formatted in italic becomes "1250 ", and formatting it again leaves
        /// "1250 ".
        /// </summary>
        protected string FontFormat(string str, Font font)
        {
            switch (font.Style)
            {
                case FontStyle.Bold:
                case FontStyle.Regular:
                    return str.Trim();

                case FontStyle.Italic:
                    return str.Trim() + " ";

                case
                    (FontStyle.Italic | FontStyle.Bold):
                    return str.Trim() + "  ";

                default:
                    return str.Trim();
            }
        }

        /// <summary>
        /// Same sign logic as SelectRateColor but without the status check: only the foreground
        /// follows the sign, and the background is always the scheme background.
        /// </summary>
        private int SelectRateColorSilent(
            DPLDetails d,
            out Color fc,
            out Color bc)
        {
            double rate = 0;

            fc = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.RATE_EQUAL_FORE).ToString());
            bc = mSetupColor.GetColorCode(
                "other",
                "snapshot",
                ((int) COLOR_TYPE.BACK).ToString());

            if (d == null)
            {
                fc = mSetupColor.GetColorCode(
                    "other",
                    "snapshot",
                    ((int) COLOR_TYPE.RATE_EQUAL_FORE).ToString());
                return 0;
            }
            else
            {
                if (d.Val.Trim() != "")
                    rate = Convert.ToDouble(d.Val);
                int signum = Math.Sign(rate);

                switch (signum)
                {
                    case -1:
                        fc = mSetupColor.GetColorCode(
                            "other",
                            "snapshot",
                            ((int) COLOR_TYPE.RATE_MINUS_FORE).ToString());
                        break;

                    case 0:
                        fc = mSetupColor.GetColorCode(
                            "other",
                            "snapshot",
                            ((int) COLOR_TYPE.RATE_EQUAL_FORE).ToString());
                        break;

                    case 1:
                        fc = mSetupColor.GetColorCode(
                            "other",
                            "snapshot",
                            ((int) COLOR_TYPE.RATE_PLUS_FORE).ToString());
                        break;
                }

                return signum;
            }
        }

        /// <summary>
        /// Reformats the existing cell text in place with FontFormat for the given font, over every
        /// row, header included.
        /// </summary>
        protected void FontFormatSpread(Font font)
        {
            for (int spread_row = 1; spread_row <= mSpread.MaxRows; spread_row++)
            {
                mSpread.Row = spread_row;
                // Starts at column 2, so the stock name column keeps its text as written.
                for (int spread_col = 2; spread_col <= mSpread.MaxCols; spread_col++)
                {
                    mSpread.Col = spread_col;
                    mSpread.Text = FontFormat(
                        mSpread.Text,
                        font);
                }
            }
        }

        /// <summary>
        /// Double-clicking a data row opens the item's detail through ContentsLink, unless
        /// isTradeUser returns true, in which case nothing happens.
        /// </summary>
        private void Spread_DblClick(
            object sender,
            AxFPSpread._DSpreadEvents_DblClickEvent e)
        {
            try
            {
                int row = mSpread.ActiveRow;
                // Sheet row 2 holds item 0, hence row - 2. A double-click on the header row gives
                // index -1, which throws; the empty catch swallows that and any other exception,
                // so the click simply does nothing.
                DPfSSPView.DSnapShotItem data =
                    (DPfSSPView.DSnapShotItem) mSnapShotItemArray[row - 2];
                if (isTradeUser()){}
                else{
                    //銘柄詳細
                    ContentsLink((DSnapShotItem) mSnapShotItemArray[row - 2]);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Looks up group_detail_name in SNAP_SHOT_M for one snapshot code and returns it trimmed,
        /// or an empty string when no row is found or the value is DBNull.
        /// </summary>
        private string GetSSFTitleCaption(string strCode)
        {
            string name = "";

            try
            {
                using (OleDbConnection oleDbConnection =
                    DSystemStatus.Instance.ADOConnectUserMDB())
                {
                    OleDbCommand oleDbCommand =
                        oleDbConnection.CreateCommand();
                    // The code is passed as a positional parameter, and a null code is sent as an
                    // empty string. OleDb binds ? placeholders in order, so the parameter name
                    // plays no part in matching.
                    string str = ("" + "SELECT group_detail_name " + "FROM SNAP_SHOT_M ") +
                                 "WHERE " +
                                 "snap_shot_code = ? ";
                    oleDbCommand.CommandText = str;
                    oleDbCommand.Parameters.AddWithValue("@snap_shot_code", strCode ?? "");
                    using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
                    {
                        // Only the first returned row is read.
                        if (oleDbDataReader.Read() &&
                            !oleDbDataReader.IsDBNull(0))
                            name = oleDbDataReader.GetString(0).Trim();
                        oleDbDataReader.Close();
                    }

                    oleDbConnection.Close();
                }
            }
            catch (OleDbException ex)
            {
                // A database error hands the exception to ErrorExitSystem; if that call returns,
                // the method returns the empty name.
                DSystemStatus.Instance.ErrorExitSystem(ex);
            }

            return name;
        }

        /// <summary>
        /// Explicit implementation that returns the ReceivePrintData value visible to this class.
        /// </summary>
        bool IPrintable.ReceivePrintData
        {
            get => ReceivePrintData;
        }

        /// <summary>
        /// Explicit implementation that passes the argument to MasterUpdate.
        /// </summary>
        void IMasterUpdateable.MasterUpdate(object b)
        {
            MasterUpdate(b);
        }
    }
}
