/*
 * Shows a read-only grid with one header row and one row per snapshot item, in five columns (stock
 * name, two price columns, date, time), and handles resizing, coloring, printing, clipboard copy
 * and layout switching for it. The constructor builds the menu and title. SpreadInit then writes
 * the header row, and Initialize sizes the grid to the item list, resets each row through
 * SpreadClear and applies colors, which rewrites each row through SpreadUpdate. Most grid access
 * goes through the control's shared current-cell state (Row, Col, Row2, Col2, BlockMode), so each
 * method sets these before reading or writing, and each data row sits at item RowIndex + 2.
 * Form_Resize recomputes font, column widths and vertical position; its width step needs mCnv from
 * the Load handler, and PrintPage keeps its row cursor in mRow across pages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxFPSpread;
using System.Data.OleDb;
using Dorriren.Core;
using FPSpread;

namespace Dorriren.Profit {
    /// <summary>
    /// Summary description for DPfSSPGeniSpreadView.
    /// </summary>
    public class DPfSSPGeniSpreadView : Dorriren.Profit.DPfSSPView, IColorChangeable,IPrintable, IMasterUpdateable, ICopyable, IFontable_v  {


        /// <summary>
        /// Keys for DSetupColor lookups under "other"/"snapshot"; each member is cast to int and
        /// turned into text, so BACK is looked up as "2".
        /// </summary>
        enum COLOR_TYPE{
            FORE=1,
            BACK=2,
            RATE_EQUAL_FORE=3,
            RATE_EQUAL_REV_FORE=4,
            RATE_EQUAL_REV_BACK=5,
            RATE_PLUS_FORE=6,
            RATE_PLUS_REV_FORE=7,
            RATE_PLUS_REV_BACK=8,
            RATE_MINUS_FORE=9,
            RATE_MINUS_REV_FORE=10,
            RATE_MINUS_REV_BACK=11,
            STOP_H_FORE=12,
            STOP_L_FORE=13,
        }
        /// <summary>
        /// Grid column numbers; starting at 1 matches the spread's 1-based columns, so StockName is
        /// column 1 and Time is column 5, which is why SPR_COL_COUNT is 5.
        /// </summary>
        enum COL_FORMAT{
            StockName=1,
            Urikehai,
            Kaikehai,
            Date,
            Time
        }
        /// <summary>
        /// Percent widths per printed column; the five 20s add up to 100, the same share PrintPage
        /// applies through its literal 20 steps.
        /// </summary>
        enum PRINT_COL_WIDTH {
            STOCK_NAME	= 20,
            URIKEHAI	= 20,
            KAIKEHAI	= 20,
            DATE		= 20,
            TIME		= 20
        }
        					
        const String SSF_CODE			= "F00";
        /// <summary>
        /// Must equal the number of COL_FORMAT members, since Form_Resize divides spare width by it
        /// and loops columns 1 to SPR_COL_COUNT.
        /// </summary>
        const int	SPR_COL_COUNT		= 5;				// ｽﾌﾟﾚｯﾄﾞ･ｺﾗﾑ数
        const int	SPR_HEADER_ROW_INDEX= 1;				// ﾍｯﾀﾞ行位置
        const int	SPR_TOP_MARGIN		= 10;				// ﾄｯﾌﾟﾏｰｼﾞﾝ
        const int	SPR_LEFT_MARGIN		= 10;				// 左ﾏｰｼﾞﾝ
        const int	SPR_RIGHT_MARGIN	= 10;				// 右ﾏｰｼﾞﾝ
        /// <summary>
        /// Upper bound in dots on the extra width given to each column, so a wide form pads each
        /// column by at most 40 dots.
        /// </summary>
        const int	SPR_MAX_COL_MARGIN	= 40;				// 最大渡し間隔

        /// <summary>
        /// Sizes picked by form width in Form_Resize when profile font mode is off: under 400 uses
        /// 7.5, under 550 uses 9, otherwise 12.
        /// </summary>
        const float	MIN_FONT_SIZE		= 7.5F;				// 最小文字ｻｲｽﾞ
        const float	MID_FONT_SIZE		= 9F;				// 中文字ｻｲｽﾞ
        const float	HIGH_FONT_SIZE		= 12F;				// 大文字ｻｲｽﾞ
        /// <summary>
        /// Twips per inch; divided by the screen DPI in the Load handler to give twips per dot.
        /// </summary>
        const int	TWIPS_BASE			= 1440;				// ﾄｩｨｯﾌﾟ基準値
		

        //印刷関連
        const int SUB_HEADER_MARGIN_Y = 5;
        /// <summary>
        /// Printing spacing in page units: gap under the column header text, gap around each header
        /// rule, horizontal inset at both sides, and gap below each printed row.
        /// </summary>
        const int ROW_HEADER_MARGIN_Y = 5;
        const int ROW_HEADER_LINE_MARGIN_Y = 3;
        const int LEFT_RIGHT_MARGIN = 10;
        const int ROW_MARGIN_Y = 5;
        const int PRINT_MAX_MARGIN = 650;
        /// <summary>
        /// Next grid row to print; kept across PrintPage calls so a new page resumes where the last
        /// one stopped, and reset to 2 (first data row) when printing ends.
        /// </summary>
        private int				mRow;
        #region コントロール変数
        private AxFPSpread.AxvaSpread mSpread;
        #endregion
		
        #region 外部参照クラス
        /// <summary>
        /// Current color set, replaced by a clone in ColorChange and read by every coloring step.
        /// </summary>
        DSetupColor mSetupColor = new DSetupColor();
        #endregion
    
        /// <summary>
        /// Twips per screen dot, set in the Load handler; while it is 0, Form_Resize applies only
        /// the font and skips column sizing and positioning.
        /// </summary>
        private int             mCnv                = 0;                // twip->dot変換溝姻
        /// <summary>
        /// Last font size chosen by width in Form_Resize; reset to 0 by Initialize.
        /// </summary>
        private float           mSaveFontSize       = 0;                // ﾌｫﾝﾄを記憶する為
        public DPfSSPGeniSpreadView(){
        }

        /// <summary>
        /// Order matters here: the grid control must exist before the menu and title are set, and
        /// SpreadInit must write the header row before Initialize adds data rows below it.
        /// </summary>
        public DPfSSPGeniSpreadView(DFormStatus fstatus) : base(fstatus) {
            //必ず、InitializeComponentを一番上に書いてください。
            InitializeComponent();
            CreateRightClickMenu();
            // The title prefix depends on the service type; the rest comes from GetTitleCaption.
            if(((DPfSystemStatus)(DPfSystemStatus.Instance)).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
            {
                this.Text = "プライス - " + GetTitleCaption();
            }
            else
            {
                this.Text = "スナップショット - " + GetTitleCaption();
            }

            // Printing starts at row 2 because row 1 is the header row, which PrintPage draws
            // separately on every page.
            mRow = 2;
    
            SpreadInit();
            Initialize();
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>			
        private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfSSPGeniSpreadView));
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
			// DPfSSPGeniSpreadView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mSpread});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DPfSSPGeniSpreadView";
			this.Resize += new System.EventHandler(this.Form_Resize);
			this.Load += new System.EventHandler(this.DPfSSSpreadView_Load);
			this.VisibleChanged += new System.EventHandler(this.DPfSSSpreadView_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).EndInit();
			this.ResumeLayout(false);

		}
        #endregion

        #region Initialize
        /// <summary>
        ///Spreadの初期化処理
        /// </summary>
        private void SpreadInit() {
            // Redraw is off during setup so the many cell property writes are not painted one by
            // one; it is switched back on at the end.
            mSpread.ReDraw = false;
    
            // スプレッド初期化
            mSpread.OperationMode = OperationModeConstants.OperationModeReadOnly;
            mSpread.NoBorder = true;
            mSpread.CursorStyle = CursorStyleConstants.CursorStyleArrow;
            mSpread.CursorType = CursorTypeConstants.CursorTypeDefault;
            mSpread.ScrollBars = ScrollBarsConstants.ScrollBarsBoth;
            mSpread.ScrollBarExtMode = true;
            mSpread.ScrollBarTrack = ScrollBarTrackConstants.ScrollBarTrackBoth;
            mSpread.DisplayColHeaders = false;
            mSpread.DisplayRowHeaders = false;
            mSpread.GridShowHoriz = false;
            mSpread.GridShowVert = false;
            mSpread.BorderStyle = BorderStyleConstants.BorderStyleNone;
            mSpread.SelectBlockOptions = 0; // ｸﾘｯｸ無し
            mSpread.AutoClipboard = false;  // ｵｰﾄｸﾘｯﾌﾟﾎﾞｰﾄﾞ使用なし 2003.05.28
            // Initial width leaves 20 against the form width; Form_Resize later replaces it with
            // the form width minus both side margins.
            mSpread.Width = base.Width - 20;
    
            // Only the header row exists at this point; Initialize grows MaxRows to the item count
            // plus 1.
            mSpread.MaxCols = SPR_COL_COUNT;
            mSpread.MaxRows = 1;
    
            // Col -1 with Row 1 addresses the whole header row; freezing one row keeps the header
            // visible while data rows scroll.
            mSpread.Col = -1;
            mSpread.Row = 1;
            mSpread.RowsFrozen = 1;
    
            // These border settings apply to the current header row and take effect only when
            // Action is set to ActionSetCellBorder.
            mSpread.CellBorderType = 8;
            mSpread.CellBorderColor = mSetupColor.GetColorCode("other","snapshot", ((int)COLOR_TYPE.FORE).ToString());
            mSpread.CellBorderStyle = CellBorderStyleConstants.CellBorderStyleSolid;
            mSpread.Action = ActionConstants.ActionSetCellBorder;
            mSpread.CellType = CellTypeConstants.CellTypeEdit;
            mSpread.ForeColor = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.FORE).ToString());
    
            // Spreadのタイトル部を初期化
            String _layoutType = DSSView.ChklayoutType(FormStatus.SearchCode);
            mSpread.Row = SPR_HEADER_ROW_INDEX;
            mSpread.Col = (int)COL_FORMAT.StockName;
            // Header text passes through FontFormat so it gets the same trailing padding as data
            // cells in the user's font style.
            mSpread.Text = FontFormat("銘柄名",((IFontable_fs)FormStatus).UserFont);
            mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignCenter;
    
            // The layout type read from the search code chooses the captions of the two price
            // columns; only GPLRATE gets the alternative pair.
            mSpread.Col =(int)COL_FORMAT.Urikehai;
            if(_layoutType == DSSView.LAYOUT_TYPE.GPLRATE)
            {
                mSpread.Text = FontFormat("TTS", ((IFontable_fs)FormStatus).UserFont);
            }
            else
            {
                mSpread.Text = FontFormat("売気配", ((IFontable_fs)FormStatus).UserFont);
            }
            mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
    
            mSpread.Col =(int)COL_FORMAT.Kaikehai;
            if(_layoutType == DSSView.LAYOUT_TYPE.GPLRATE)
            {
                mSpread.Text = FontFormat("TTB", ((IFontable_fs)FormStatus).UserFont);
            }
            else
            {
                mSpread.Text = FontFormat("買気配", ((IFontable_fs)FormStatus).UserFont);
            }
            mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
    
            mSpread.Col =(int)COL_FORMAT.Date;
            mSpread.Text = FontFormat("日付", ((IFontable_fs)FormStatus).UserFont);
            mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
    
            mSpread.Col =(int)COL_FORMAT.Time;
            mSpread.Text = FontFormat("時間", ((IFontable_fs)FormStatus).UserFont);
            mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
    
            mSpread.ReDraw = true;
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Overrides the base Initialize: rebuilds the item list, sizes the grid to one row per
        /// item below the header, resets each row, sets column alignment for data rows and applies
        /// the snapshot colors.
        /// </summary>
        protected override void Initialize() {
    		
            mSaveFontSize           = 0;                // ﾌｫﾝﾄを記憶する為
    
            // SnapShotItemリストを作る
            mSnapShotItemArray = CreateSnapShotItemArray();
    
            // MaxRows is the item count plus one for the header, so with 3 items it is 4 and data
            // occupies rows 2 to 4.
            mSpread.ReDraw = false;
            // コードリストのsuchCodeのリストをコントロールの行の数にセットする。
            mSpread.MaxRows = mSnapShotItemArray.Count + 1;
            // リストの内容のオブジェクトを初期化
            foreach(DSnapShotItem item in mSnapShotItemArray) {
                // Each item is cleared and its row reset to the stock name with "-" placeholders;
                // SpreadClear also runs Form_Resize, so this happens once per item.
                item.Clear();
                SpreadClear(item);
            }
    
            // Spreadグリッド左１列目は左詰め
            mSpread.Row     = 2;
            mSpread.Row2    = mSpread.MaxRows;
            mSpread.Col     = 1;
            mSpread.Col2    = 1;
            mSpread.BlockMode       = true;
            mSpread.TypeHAlign      = TypeHAlignConstants.TypeHAlignLeft;
            mSpread.BlockMode       = false;
    
            // Spreadグリッド右４列目は右寄せ
            mSpread.Row     = 2;
            mSpread.Row2    = mSpread.MaxRows;
            mSpread.Col     = 4;
            mSpread.Col2    = 4;
            mSpread.BlockMode       = true;
            mSpread.TypeHAlign      = TypeHAlignConstants.TypeHAlignRight;
            mSpread.BlockMode       = false;
            mSpread.Row     = 2;
            mSpread.Row2    = mSpread.MaxRows;
            mSpread.Col     = 5;		               
            mSpread.Col2    = 5;		               
            mSpread.BlockMode       = true;
            mSpread.TypeHAlign      = TypeHAlignConstants.TypeHAlignRight;
            mSpread.BlockMode       = false;
    
            // Spreadグリッド右２、３列目は右寄せ
            mSpread.Row     = 2;
            mSpread.Row2    = mSpread.MaxRows;
            mSpread.Col     = 2;
            mSpread.Col2    = 2;
            mSpread.BlockMode       = true;
            mSpread.TypeHAlign      = TypeHAlignConstants.TypeHAlignRight;
            mSpread.BlockMode       = false;
            mSpread.Row     = 2;
            mSpread.Row2    = mSpread.MaxRows;
            mSpread.Col     = 3;
            mSpread.Col2    = 3;
            mSpread.BlockMode       = true;
            mSpread.TypeHAlign      = TypeHAlignConstants.TypeHAlignRight;
            mSpread.BlockMode       = false;
    
            // The ColorChange call below also runs SpreadUpdate on every item, so right after the
            // placeholders are written each row is rewritten from the item's current date, time
            // and price values.
            mSpread.ReDraw = true;
    
            //ｽﾌﾟﾚｯﾄﾞの配色を決める
            ColorChange(new DSetupColor("other","snapshot"));
            
        }
        #endregion

        #region 印刷プロパティ
        /// <summary>
        /// Explicit interface member that returns the base ReceivePrintData value.
        /// </summary>
        bool IPrintable.ReceivePrintData {
            get {
                return ReceivePrintData;
            }
        }
        #endregion

        #region IMasterUpdateable Members
        /// <summary>
        /// Forwards the interface call to the MasterUpdate method inherited by this view.
        /// </summary>
        void IMasterUpdateable.MasterUpdate(object objUpdatedItem) {
            MasterUpdate( objUpdatedItem);
        }

        #endregion
        private void Form_Resize(object sender, System.EventArgs e) {
            Form_Resize();
        }
        /// <summary>
        /// Fits the grid into the form: picks the font, then, once mCnv is known, widens columns to
        /// share spare width and places the grid vertically. Returns at once if the control is
        /// missing or not yet created.
        /// </summary>
        private void Form_Resize() {
            if(mSpread == null || !mSpread.Created)return;
            mSpread.ReDraw = false;
    
            // ﾌｫｰﾑﾘｻｲｽﾞ中は、ｶﾗﾑ巾/ﾌｫﾝﾄｻｲｽﾞを再計算してなるべくｶﾚﾝﾄﾌｫｰﾑに収まるようにする
    
            int lngWidth = (Width - SPR_LEFT_MARGIN - SPR_RIGHT_MARGIN);
            // Usable width in dots is the form width minus both side margins; e.g. a 500-wide form
            // gives 480.
            float sngFontSize = MIN_FONT_SIZE;
    
            // Profile font mode copies every attribute of the user font to all cells; otherwise
            // only the base font name and a width-based size are set.
            if (DPfMainView.FontMode) {
                // ﾌﾟﾛﾌｧｲﾙ指定ﾌｫﾝﾄｻｲｽﾞの場合
                mSpread.BlockMode = true;
                // Row -1 and Col -1, with Row2 and Col2 at the maxima, select every cell including
                // the header.
                mSpread.Row = -1;
                mSpread.Row2 = mSpread.MaxRows;
                mSpread.Col = -1;
                mSpread.Col2 = mSpread.MaxCols;
                mSpread.FontSize        = ((IFontable_fs)FormStatus).UserFont.Size;
                mSpread.FontBold        = ((IFontable_fs)FormStatus).UserFont.Bold;
                mSpread.FontItalic      = ((IFontable_fs)FormStatus).UserFont.Italic;
                mSpread.FontName        = ((IFontable_fs)FormStatus).UserFont.Name;
                mSpread.FontStrikethru  = ((IFontable_fs)FormStatus).UserFont.Strikeout;
                mSpread.FontUnderline   = ((IFontable_fs)FormStatus).UserFont.Underline;
                mSpread.BlockMode = false;
            }
            else {
                // WK変更分    2002.11.21
                if (Width < 400) {
                    sngFontSize = MIN_FONT_SIZE;
                } else if (Width < 550) {
                    sngFontSize = MID_FONT_SIZE;
                } else {
                    sngFontSize = HIGH_FONT_SIZE;
                }
                // ﾌｫﾝﾄｻｲｽﾞをﾌｫｰﾑｻｲｽﾞに合わせて大きくする
                mSpread.BlockMode = true;
                // In block mode Row -1 and Col -1 select every cell. After this block the chosen
                // size is also written back as the user font, in pixels, so later FontFormat calls
                // and views opened from the menu use it.
                mSpread.Row = -1;
                mSpread.Col = -1;
                mSpread.FontName = ((IFontable_fs)FormStatus).BaseFont.Name;
                mSpread.FontSize = sngFontSize;
                mSpread.BlockMode = false;
                ((IFontable_fs)FormStatus).UserFont = new Font(((IFontable_fs)FormStatus).BaseFont.Name, sngFontSize, ((IFontable_fs)FormStatus).BaseFont.Style, GraphicsUnit.Pixel, System.Convert.ToByte(128));		//BYTEﾀｲﾌﾟ変更 2003.05.28
    
                //保存しておく
                mSaveFontSize = sngFontSize;
            }
    
            // twipsの画面上ﾄﾞｯﾄ変換
            if (mCnv > 0 && lngWidth > 0) {
                // ｽﾌﾟﾚｯﾄﾞ･ｺﾗﾑの幅とそれらの間隔の調整(幅は、一番広く設定されているｾﾙの値を元に)
                int lngColWidth = 0;        // ｺﾗﾑ幅合計
                double DbColWidth = 0;
                int lngTmp = 0;
                int i;
                // Runs only when mCnv and the usable width are positive. Sums each column's widest
                // text, converted to twips and then to dots by dividing by mCnv; e.g. 1500 twips
                // at mCnv 15 adds 100 dots.
                for (i = 1; i <= mSpread.MaxCols; i++){
                    DbColWidth = mSpread.get_MaxTextColWidth(i);
                    mSpread.ColWidthToTwips((float)DbColWidth,ref lngTmp);
                    lngColWidth += lngTmp / mCnv;           // ドット単位で足しておく
                }
    
                // Spare width is split evenly: 480 usable minus 330 of text gives 30 per column,
                // while 700 spare would give 140, which is capped to 40.
                int lngColMargin = (lngWidth - lngColWidth) / SPR_COL_COUNT;
                if (lngColMargin > SPR_MAX_COL_MARGIN) lngColMargin = SPR_MAX_COL_MARGIN;
                float sngAdjWidth;
                if (lngColMargin > 0) {
                    // ｽﾌﾟﾚｯﾄﾞの列ｲﾝﾃﾞｯｸｽは1から始まっている
                    sngAdjWidth = 0f;
                    // The margin is turned back into twips and then into spread width units. Each
                    // column is reset to its widest text plus that amount, so repeated resizes do
                    // not keep growing the columns.
                    lngTmp = lngColMargin * mCnv;
                    mSpread.TwipsToColWidth(lngTmp, ref sngAdjWidth);
                    for (i = 1; i < SPR_COL_COUNT + 1; i++){
                        DbColWidth = mSpread.get_MaxTextColWidth(i);
                        if (sngAdjWidth > 0f) {
                            // 元のﾃｷｽﾄ幅と調整値とを足して再設定
                            mSpread.set_ColWidth(i, (float)DbColWidth + sngAdjWidth);
                        }
                    }
                }else {                         // 2003.05.28
                    // With no spare room, each column is set to exactly its widest text.
                    for(int r=1;r < SPR_COL_COUNT+1;r++){
                        DbColWidth = mSpread.get_MaxTextColWidth(r);
                        mSpread.set_ColWidth(r,(float)DbColWidth);
                    }
                }
                int topMargin;
    	
                // ｽﾌﾟﾚｯﾄﾞ全体のすぐれたwで表示する必要がある時は最初のﾄｯﾌﾟﾏｰｼﾞﾝを適用し、
                // 高さが充分にあって、画面中央に表示できる時はその溝姻を使う
                int rh = 0;     //一時変数
                // Estimated grid height assumes every row is as tall as the header: header height
                // in twips times MaxRows, over mCnv; e.g. 300 twips x 5 rows / 15 = 100 dots.
                mSpread.RowHeightToTwips(SPR_HEADER_ROW_INDEX, (float)mSpread.get_RowHeight(SPR_HEADER_ROW_INDEX), ref rh);
                int lngHeight = rh * mSpread.MaxRows / mCnv;
                
                // When the grid would not fit, it is pinned at the top margin and cut to the
                // client height; otherwise it is centered, e.g. client height 300 and grid 100
                // give a top of 100 and a height of 200.
                if (lngHeight >= ClientSize.Height) {
                    // ﾚｲｱｳﾄ上は必要な表示ｻｲｽﾞより画面のｻｲｽﾞが小さい場合はﾏｰｼﾞﾝ分を補正
                    // 最大文字ｻｲｽﾞの場合は、高さが足りなくなるので
                    mSpread.Location = new Point(SPR_LEFT_MARGIN, SPR_TOP_MARGIN);
                    mSpread.Height = ClientSize.Height - SPR_TOP_MARGIN;
                }else {
                    // 高さに余裕がある場合は、上下中央に表示
                    topMargin = (ClientSize.Height - lngHeight) / 2;
                    // A difference of 1 dot gives 0 through integer division, and then position
                    // and height are left as they were.
                    if (topMargin > 0) {
                        mSpread.Location = new Point(SPR_LEFT_MARGIN, topMargin);
                        mSpread.Height = ClientSize.Height - topMargin;
                    }		
                }
                // Width is set last, so the grid spans the usable width whichever branch ran.
                mSpread.Width = lngWidth;
            }
    
            mSpread.ReDraw = true;
        }
        #region SpreadUpdate
        /// <summary>
        /// Writes an item's date, time and two prices into its row, recolors the row, and relayouts
        /// when a text length changed. Row is RowIndex + 2, so RowIndex 0 lands on grid row 2 just
        /// below the header.
        /// </summary>
        protected override void SpreadUpdate(DPfSSPView.DSnapShotItem snapShotItem) {
            mSpread.ReDraw = false;
    
            mSpread.Row = snapShotItem.RowIndex + 1 +1;
            mSpread.Row2 = mSpread.Row;
    
            bool bolFormResized = false;
    
            String _val = "";
    		
            mSpread.Col = (int)COL_FORMAT.Date;
            _val = snapShotItem.GetDate();
            // The new text is compared with the cell's current text before it is overwritten; a
            // length change such as "9:59" to "10:00" means column widths may need recomputing.
            if( _val.Length != mSpread.Text.Length ) bolFormResized = true;
            mSpread.Text = FontFormat(_val, ((IFontable_fs)FormStatus).UserFont);
    		
            mSpread.Col = (int)COL_FORMAT.Time;
            _val = snapShotItem.GetTime();
            if( _val.Length != mSpread.Text.Length ) bolFormResized = true;
            mSpread.Text = FontFormat(_val, ((IFontable_fs)FormStatus).UserFont);
    
            // In block mode, with Row2 equal to Row and Col -1, the whole row first gets the base
            // fore and back colors before the price columns are recolored.
            mSpread.BlockMode = true;
    		mSpread.Col = -1;
            mSpread.ForeColor  = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.FORE).ToString());
    		mSpread.BackColor  = mSetupColor.GetColorCode("other", "snapshot", ((int)COLOR_TYPE.BACK).ToString());
            // Columns Urikehai through Date get their foreground from SelectRateColorSilent, which
            // yields the equal-rate color on every path; the Time column keeps the base color.
            mSpread.Col = (int)COL_FORMAT.Urikehai;
            mSpread.Col2 = (int)COL_FORMAT.Date;    //ｶﾗﾑの設定変更 2003.05.28
    
            //ｼﾙﾊﾞｰ処理呼び出しの引数が配列から型変換入りで指定するよう
            //定義が変更された。 2005.08.12
            Color _fgColor;
            Color _bgColor;
            //文字の色替え
            int _rateSign = SelectRateColorSilent(snapShotItem.NetChange,out _fgColor, out _bgColor);
            mSpread.ForeColor = _fgColor;

            // SelectRateColor picks colors for the two price columns from the item's Status: 0
            // gives the equal foreground on the base background, any other value the REV pair.
            SelectRateColor(snapShotItem.NetChange, out _fgColor, out _bgColor);		// 騰落値の符号により、色替え
    	    mSpread.Row2 = mSpread.Row;
            mSpread.Col   =(int)COL_FORMAT.Urikehai;
            mSpread.Col2 = (int)COL_FORMAT.Kaikehai;
            mSpread.ForeColor = _fgColor;
            mSpread.BackColor = _bgColor;
            // BlockMode is switched off before the single-cell text writes below, so each write
            // addresses only one cell.
            mSpread.BlockMode = false;
    
            mSpread.Col = (int)COL_FORMAT.Urikehai;
            _val = snapShotItem.GetPrice();
            if( _val.Length != mSpread.Text.Length ) bolFormResized = true;
            mSpread.Text = FontFormat(_val, ((IFontable_fs)FormStatus).UserFont);
            
            mSpread.Col = (int)COL_FORMAT.Kaikehai;
            _val = snapShotItem.GetPrice2();
            if( _val.Length != mSpread.Text.Length ) bolFormResized = true;
            mSpread.Text = FontFormat(_val, ((IFontable_fs)FormStatus).UserFont);
    
            // Marks the item as drawn so it no longer counts as pending.
            snapShotItem.Update = false;
    
            // 表示文字数が前回と異なる時は再表示を行う
            if(bolFormResized) Form_Resize(this, null);
    
            mSpread.ReDraw = true;
        }
        #endregion
        #region SpreadClear
        /// <summary>
        /// Resets an item's row: base colors on the whole row, stock name in column 1 and "-" in
        /// the other four columns, then a relayout for the new text widths.
        /// </summary>
        protected override void SpreadClear(DPfSSPView.DSnapShotItem snapShotItem){
            mSpread.ReDraw = false;
    
            mSpread.Row = snapShotItem.RowIndex + 1 +1;
    
            
            // Col -1 without BlockMode addresses every column of the current row.
            mSpread.Col = -1;
            mSpread.ForeColor  = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.FORE).ToString());
            mSpread.BackColor  = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.BACK).ToString());
            mSpread.Col = (int)COL_FORMAT.StockName;
            mSpread.Text = FontFormat(snapShotItem.StockName, ((IFontable_fs)FormStatus).UserFont);
    
            mSpread.Col = (int)COL_FORMAT.Urikehai;
            mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);
    
            mSpread.Col = (int)COL_FORMAT.Kaikehai;
            mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);
    
            mSpread.Col = (int)COL_FORMAT.Date;
            mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);
    
            mSpread.Col = (int)COL_FORMAT.Time;
            mSpread.Text = FontFormat("-", ((IFontable_fs)FormStatus).UserFont);
    
            snapShotItem.Update = false;
    
            mSpread.ReDraw = true;
            // Form_Resize runs after redraw is back on, so Initialize relayouts once for each item
            // it clears.
            Form_Resize(this, null);
        }
        #endregion
        #region CreateRightClickMenu
        /// <summary>
        /// Builds the context menu: Copy, a separator, the snapshot layout entries from DMenuMaker,
        /// another separator and the portfolio settings entry.
        /// </summary>
        private void CreateRightClickMenu() {
            // 編集ﾒﾆｭｰの作成
            this.ContextMenu = new ContextMenu();
            MenuItem menuItemCopy = new MenuItem("コピー", new System.EventHandler(this.MenuCopy_Click));
            this.ContextMenu.MenuItems.Add(menuItemCopy);
            MenuItem menuItemSep = new MenuItem("-");
            this.ContextMenu.MenuItems.Add(menuItemSep);
            // 画面変更ﾒﾆｭｰの作成
            DMenuItemEx snapShotMenu = new DMenuItemEx();
            DMenuMaker menuMaker = new DMenuMaker();
            // If the submenu cannot be built, the method stops here and the menu holds only Copy
            // and the first separator.
            if(!menuMaker.SubMenuCreate("1", ((int)DConstFormStatus.CATEGORY.SNAPSHOT).ToString(), "0", snapShotMenu
                , new System.EventHandler(this.SnapMenu_Click))) return;
            // Entries are taken out of snapShotMenu into a plain array, so AddRange works on a
            // fixed list while the items move into the context menu.
            DMenuItemEx[] items = new DMenuItemEx[snapShotMenu.MenuItems.Count];
            snapShotMenu.MenuItems.CopyTo(items, 0);
            this.ContextMenu.MenuItems.AddRange(items);

            MenuItem menuItemSep1 = new MenuItem("-");
            this.ContextMenu.MenuItems.Add(menuItemSep1);
            // ﾎﾟｰﾄﾌｫﾘｵﾒﾆｭｰの作成
            MenuItem menuItemPortfolioCfg = new MenuItem("ポートフォリオ設定", new System.EventHandler(this.MenuPortfolioCfg_Click));
            this.ContextMenu.MenuItems.Add(menuItemPortfolioCfg);
        }
        #endregion
        // 色替え
        public void ColorChange(DSetupColor setupcolor) {
            // Stores a clone, so later changes to the caller's DSetupColor do not reach this view.
            // It then colors the form, every cell background, the gray area and the selection
            // background, followed by the header text and border.
            mSetupColor = (DSetupColor)setupcolor.Clone();
            this.BackColor  = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.BACK).ToString());
            mSpread.ReDraw = false;
            mSpread.Row = -1;
            mSpread.Col = -1;
            mSpread.BackColor = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.BACK).ToString());
            mSpread.GrayAreaBackColor = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.BACK).ToString());
            mSpread.SelBackColor = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.BACK).ToString());
            mSpread.Row = SPR_HEADER_ROW_INDEX;
            mSpread.Col = -1;
            mSpread.ForeColor = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.FORE).ToString());
            // The border color takes effect only once ActionSetCellBorder runs on the header row.
            mSpread.Col = -1; mSpread.Row = SPR_HEADER_ROW_INDEX;
            mSpread.CellBorderColor = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.FORE).ToString());
            mSpread.Action = ActionConstants.ActionSetCellBorder;
            mSpread.ReDraw = true;
    
            // Each data row is then rewritten by SpreadUpdate, which reapplies row and price
            // colors from the new set.
            foreach (DSnapShotItem item in mSnapShotItemArray) {
                SpreadUpdate(item);
            }
        }
        #region PrintPage
        ///<summary>
        /// 印刷ﾒｯｾｰｼﾞの受信
        ///</summary>
        public void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev) {
            // Prints one page per call: the window title, a ruled column header and as many data
            // rows as fit, starting from mRow. It sets HasMorePages and returns early when the
            // next block would pass DrawBottom, so the next call starts again with title and
            // header and continues at the same row.
            DPrintDocumentEx printDoc = (DPrintDocumentEx) sender;
    
            // 文字の印刷
            float headerHeight = printDoc.PrintSettings.SubHeaderFont.GetHeight() + SUB_HEADER_MARGIN_Y;
    		
            // There must be room for the title plus its gap; otherwise nothing is drawn on this
            // page and another page is requested.
            if (printDoc.PosY >= printDoc.DrawBottom - headerHeight) { //行末監視 2003.05.28
                ev.HasMorePages = true;
                return;
            }

            // サブヘッダ（レイアウト名）を印刷
            printDoc.DrawString(ev, this.Text, printDoc.PrintSettings.SubHeaderFont, 
                Brushes.Black, ev.MarginBounds.Left, printDoc.PosY, new StringFormat());
            // PosY is the shared vertical cursor on the print document; each drawn block advances
            // it.
            printDoc.PosY += printDoc.PrintSettings.SubHeaderFont.GetHeight(ev.Graphics) + SUB_HEADER_MARGIN_Y;
    
            mSpread.Col = -1;
            mSpread.Row = SPR_HEADER_ROW_INDEX;

            Pen linePrinter = new Pen(Brushes.Black, 1f);
            // Header block height is the header font line plus its gap plus two rules, each with
            // its own gap; e.g. a 14-unit font gives 14 + 5 + (1 + 3) x 2 = 27.
            headerHeight = printDoc.PrintSettings.RowHeaderFont.GetHeight() + ROW_HEADER_MARGIN_Y + (linePrinter.Width + ROW_HEADER_LINE_MARGIN_Y) * 2;
            if (printDoc.PosY >= printDoc.DrawBottom - headerHeight) {  //行末監視 2003.05.28
                ev.HasMorePages = true;
                return;
            }
    
            // 列ﾍｯﾀﾞの印刷
            printDoc.DrawLine(ev, linePrinter, ev.MarginBounds.Left, printDoc.PosY,
                ev.MarginBounds.Right, printDoc.PosY);
            printDoc.PosY += linePrinter.Width + ROW_HEADER_LINE_MARGIN_Y;

            mSpread.Row = SPR_HEADER_ROW_INDEX;
            StringFormat leftFormat = new StringFormat();
            leftFormat.Alignment = StringAlignment.Near;
            StringFormat rightFormat = new StringFormat();
            rightFormat.Alignment = StringAlignment.Far;
            float actualX = ev.MarginBounds.Left + LEFT_RIGHT_MARGIN;
            // One percent of the usable width, with each column step being 20 of these; a 700-wide
            // margin box gives (700 - 20) / 100 = 6.8, so one step is 136.
            float actualWidth = (ev.MarginBounds.Width - LEFT_RIGHT_MARGIN * 2) / 100f;

            mSpread.Col = (int)COL_FORMAT.StockName;	   //列の値修正 2003.05.28
            printDoc.DrawString(ev, mSpread.Text, 
                printDoc.PrintSettings.RowHeaderFont, Brushes.Black, 
                actualX, printDoc.PosY, leftFormat);

            // The first price column is right-aligned two steps from the left inset, so with the
            // numbers above its right edge sits at Left + 10 + 272. Kaikehai, Date and Time follow
            // at 408, 544 and 680, the last one at the right inset.
            actualX += 20 * actualWidth;
            mSpread.Col = (int)COL_FORMAT.Urikehai;
            actualX += 20 * actualWidth;
            // With StringAlignment.Far, text drawn at a point ends at actualX, so each value is
            // right-aligned to its step.
            printDoc.DrawString(ev, mSpread.Text, 
                printDoc.PrintSettings.BodyFont, Brushes.Black, 
                actualX, printDoc.PosY, rightFormat);

            mSpread.Col = (int)COL_FORMAT.Kaikehai;
            actualX += 20 * actualWidth;
            printDoc.DrawString(ev, mSpread.Text, 
                printDoc.PrintSettings.BodyFont, Brushes.Black, 
                actualX, printDoc.PosY, rightFormat);

            mSpread.Col = (int)COL_FORMAT.Date;
            actualX += 20 * actualWidth;
            printDoc.DrawString(ev, mSpread.Text, 
                printDoc.PrintSettings.RowHeaderFont, Brushes.Black, 
                actualX, printDoc.PosY, rightFormat);
                
            mSpread.Col = (int)COL_FORMAT.Time;
            actualX += 20 * actualWidth;
            printDoc.DrawString(ev, mSpread.Text, 
                printDoc.PrintSettings.RowHeaderFont, Brushes.Black, 
                actualX, printDoc.PosY, rightFormat);
    
            // Rule below the header text, then the gap before the first row.
            printDoc.PosY += printDoc.PrintSettings.RowHeaderFont.GetHeight(ev.Graphics) + ROW_HEADER_LINE_MARGIN_Y;
            printDoc.DrawLine(ev, linePrinter, ev.MarginBounds.Left, printDoc.PosY,
                ev.MarginBounds.Right, printDoc.PosY);
            printDoc.PosY += linePrinter.Width + ROW_MARGIN_Y;
    
            // 行の印刷
            float rowHeight = printDoc.PrintSettings.BodyFont.GetHeight(ev.Graphics) + ROW_MARGIN_Y;
            Boolean isPrint;
    		
            // mRow is not reset when the loop starts, so a continued page picks up at the row that
            // did not fit before.
            for (; mRow <= mSpread.MaxRows; mRow++) {
                mSpread.Row = mRow;
    
                // A row that would reach DrawBottom is left for the next page, and mRow still
                // points at it.
                isPrint = (printDoc.PosY + rowHeight >= printDoc.DrawBottom);
                if(isPrint == true) {
                    ev.HasMorePages = true;
                    return;
                }
                // X goes back to the left inset for each row, so the column steps match the header
                // positions.
                actualX = ev.MarginBounds.Left + LEFT_RIGHT_MARGIN;
                mSpread.Col = (int)COL_FORMAT.StockName;   //列の値修正 2003.05.28
                printDoc.DrawString(ev, mSpread.Text, 
                    printDoc.PrintSettings.BodyFont, Brushes.Black, 
                    actualX, printDoc.PosY, leftFormat);
        
                mSpread.Col        = (int)COL_FORMAT.Urikehai;
                actualX += 20 * actualWidth;
                actualX += 20 * actualWidth;
                // Every column except the stock name gets its brush from Get_PrintForeColor
                // applied to the cell text; stock names print in black.
                printDoc.DrawString(ev, mSpread.Text, 
                    printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), 
                    actualX, printDoc.PosY, rightFormat);
        
                mSpread.Col        = (int)COL_FORMAT.Kaikehai;
                actualX += 20 * actualWidth;
                printDoc.DrawString(ev, mSpread.Text, 
                    printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), 
                    actualX, printDoc.PosY, rightFormat);
        
                mSpread.Col        = (int)COL_FORMAT.Date;
                actualX += 20 * actualWidth;
                printDoc.DrawString(ev, mSpread.Text, 
                    printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)), 
                    actualX, printDoc.PosY, rightFormat);
        
                mSpread.Col        = (int)COL_FORMAT.Time;
                actualX += 20 * actualWidth;
                printDoc.DrawString(ev, mSpread.Text, 
                    printDoc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mSpread.Text)),
                    actualX, printDoc.PosY, rightFormat);
                printDoc.PosY += rowHeight;
            }
            if (mRow <= mSpread.MaxRows) {
                ev.HasMorePages = true;
            } else {
                // Reset to the first data row so the next print job starts from the top.
                mRow = 2;
                
                ev.HasMorePages = false;
            }
        }
        #endregion
        #region メニュークリック

        #region MenuCopy_Click
        private void MenuCopy_Click(Object sender, System.EventArgs e) {
            ClipboardCopy();
        }
        #endregion
        #region SnapMenu_Click
        /// <summary>
        /// Switches to another snapshot layout chosen in the context menu. With no snapshot views
        /// open it creates a new window; otherwise it replaces this view with one whose form status
        /// class matches the layout type. Types other than NORMAL and PORT_FOLIO leave _new_view
        /// null, and then nothing is shown.
        /// </summary>
        private void SnapMenu_Click(Object sender,System.EventArgs e) {
            String _layoutType = "";
    
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
    
            // ﾒﾆｭｰﾀｸﾞの取得
            DMenuItemEx menu = (DMenuItemEx)sender;
    
            // 目的ｽﾅｯﾌﾟｼｮｯﾄﾀｲﾌﾟの取得
            DView _new_view = null;
            DSSView.SNAP_SHOT_TYPE _new_vType 
                = DSSView.ChkSnapShotType(menu.SearchCode);
    
            //greatpriceの取得 2005.08.04
            _layoutType = DSSView.ChklayoutType(menu.SearchCode);
    
            // ﾒｲﾝﾌｫｰﾑの存在ﾁｪｯｸ

            if (DViewContainer.Instance.GetCategoryViewArray(DConstFormStatus.CATEGORY.SNAPSHOT).Count == 0) {
                // SEパネルの場合は先に新規表示
                if (_new_vType == DSSView.SNAP_SHOT_TYPE.NORMAL) {
                    // In this branch the NORMAL type opens a DPfSSListFormStatus view whatever the
                    // layout type is.
                    DPfSSListFormStatus formStatus = new DPfSSListFormStatus(
                        menu.SearchCode, DConstFormStatus.DI_TYPE.MDI,
                        DConstFormStatus.VIEW_TYPE.NOMAL);
                    _new_view = formStatus.CreateView(this.MdiParent);
                // ﾎﾟｰﾄﾌｫﾘｵのうときは先に新規表示する。
                }else if (_new_vType == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO) {
                    DPfSSPortfolioFormStatus formStatus = new DPfSSPortfolioFormStatus(
                        menu.SearchCode, DConstFormStatus.DI_TYPE.MDI,
                        DConstFormStatus.VIEW_TYPE.NOMAL);
                    _new_view = formStatus.CreateView(this.MdiParent);
                }
            } else {
                // ｽﾅｯﾌﾟｼｮｯﾄﾀｲﾌﾟによって、表示ｳｨﾝﾄﾞｳを作成
                if (_new_vType == DSSView.SNAP_SHOT_TYPE.NORMAL) {
                    // Each layout type maps to its own form status class. GPLGENI and GPLRATE
                    // share DPfSSPGeniListFormStatus, and any other layout falls back to
                    // DPfSSListFormStatus.
                    switch(_layoutType){
                        case DSSView.LAYOUT_TYPE.GPLGEN:
                            DPfSSPfxListFormStatus formStatusGen = new DPfSSPfxListFormStatus(
                                menu.SearchCode, DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
		                    _new_view = formStatusGen.ReplaceView(this,this.MdiParent);
                            break;
                        case DSSView.LAYOUT_TYPE.GPLGENI:
                        case DSSView.LAYOUT_TYPE.GPLRATE:
                            DPfSSPGeniListFormStatus formStatusGeni = new DPfSSPGeniListFormStatus(
                                menu.SearchCode, DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
		                    _new_view = formStatusGeni.ReplaceView(this,this.MdiParent);
                            break;
                        case DSSView.LAYOUT_TYPE.GPLKAI:
                            DPfSSPKaiListFormStatus formStatusKai = new DPfSSPKaiListFormStatus(
                                menu.SearchCode, DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
		                    _new_view = formStatusKai.ReplaceView(this,this.MdiParent);
                            break;
        					
                        case DSSView.LAYOUT_TYPE.GPLRKAI:
                            DPfSSPRKaiListFormStatus formStatusRKai = new DPfSSPRKaiListFormStatus(
                                menu.SearchCode, DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
		                    _new_view = formStatusRKai.ReplaceView(this,this.MdiParent);
                            break;
                        case DSSView.LAYOUT_TYPE.GPLGENK:
                            DPfSSPGenkListFormStatus formStatusGenk = new DPfSSPGenkListFormStatus(
                                menu.SearchCode, DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
    		                _new_view = formStatusGenk.ReplaceView(this,this.MdiParent);
    		                break;
                        case DSSView.LAYOUT_TYPE.GPLCLICK:
                            DPfSSPClickListFormStatus formStatusClick = new DPfSSPClickListFormStatus(
                                menu.SearchCode, DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
		                    _new_view = formStatusClick.ReplaceView(this,this.MdiParent);
		                    break;
                        default:
                            DPfSSListFormStatus formStatus = new DPfSSListFormStatus(
                                menu.SearchCode, DConstFormStatus.DI_TYPE.MDI,
                                DConstFormStatus.VIEW_TYPE.NOMAL);
		                    _new_view = formStatus.ReplaceView(this,this.MdiParent);
		                    break;
                    }
                // 目的がポートフォリオの時
                } else if (_new_vType == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO) {
                    DPfSSPortfolioFormStatus formStatus = new DPfSSPortfolioFormStatus(
                        menu.SearchCode, DConstFormStatus.DI_TYPE.MDI,
                        DConstFormStatus.VIEW_TYPE.NOMAL);
                    _new_view = formStatus.ReplaceView(this,this.MdiParent);
                }
            }
            // The new view gets this view's user font before it is shown; data is then requested
            // and its saved window state applied.
            if(_new_view != null){
                ((IFontable_fs)_new_view.FormStatus).UserFont = ((IFontable_fs)this.FormStatus).UserFont;
                _new_view.Show();
                _new_view.RequestStart();// データ要求
                _new_view.WindowState = _new_view.FormStatus.WindowState;       // 2003.01.08
            }
            // The cursor is restored only when the method returns normally.
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        #endregion
        #region MenuPortfolioCfg_Click
        protected virtual void MenuPortfolioCfg_Click(Object sender,System.EventArgs e) {
            // Opens the portfolio settings as a modal dialog; being virtual, the handler can be
            // overridden by subclasses.
            DPfSSPortfolioSet portfolioSet = new DPfSSPortfolioSet();
            portfolioSet.ShowDialog();
        }
        #endregion

        #endregion
        #region コピー	                 
        /// <summary>
        /// Copies the title and the whole grid, header row included, to the clipboard as
        /// comma-separated lines. Commas inside cells are removed so they do not split fields; e.g.
        /// "1,234.5" becomes 1234.5.
        /// </summary>
        public void ClipboardCopy() {
            System.Text.StringBuilder _strCopy = new System.Text.StringBuilder("");
            _strCopy.Append(this.Text);
            _strCopy.Append("\n");
            for (int i=1;i<=mSpread.MaxRows;i++) {
                mSpread.Row = i;
                for(int j = 1; j<= mSpread.MaxCols;j++){
                    mSpread.Col = j;
                    _strCopy.Append(mSpread.Text.Replace(",",""));
                    if(j < mSpread.MaxCols) _strCopy.Append(",");
                }
                // Rows are separated by \n with none after the last row. The check below then
                // always adds a final \n, because the title line already makes the length
                // positive.
                if(i < mSpread.MaxRows) _strCopy.Append("\n");
            }
            if(_strCopy.Length > 0) _strCopy.Append("\n");
            // Cell text is copied as stored, including any trailing spaces that FontFormat added
            // for italic styles.
            Clipboard.SetDataObject(_strCopy.ToString());
        }
        #endregion
        #region SelectRateColor
        /// <summary>
        /// Returns the sign of d.Val as -1, 0 or 1, and sets fc and bc from d.Status alone: 0 gives
        /// RATE_EQUAL_FORE on BACK, any other value the RATE_EQUAL_REV pair. A null d returns 0
        /// with the equal foreground on the base background.
        /// </summary>
        private int SelectRateColor(DPLModel.DPLDetails d, out Color fc, out Color bc) {
            double _rate = 0;
    
            fc = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
            bc = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.BACK).ToString());
            if (d == null) {
                fc = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
                return 0;
            }
            if (d.Val.Trim() != "") _rate = Convert.ToDouble(d.Val);
            int _rateSign = Math.Sign(_rate);
            if(d.Status == 0){
                fc = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
            }
            else{
                fc = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_REV_FORE).ToString());
                bc = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_REV_BACK).ToString());
            }
    		
            return _rateSign;
        }
        #endregion
        #region SelectRateForeColor
        /// <summary>
        /// Runs SelectRateColor and keeps only the foreground; GetRateBackColor below keeps only
        /// the background in the same way.
        /// </summary>
        private Color GetRateForeColor(DPLModel.DPLDetails d)  {
            Color _bc;
            Color _fc;
    
            SelectRateColor(d,out _fc, out _bc);
    		
            return _fc;
        }
        #endregion
        #region SelectRateBackColor
        private Color GetRateBackColor(DPLModel.DPLDetails d) {
            Color _bc;
            Color _fc;
    
            SelectRateColor(d,out _fc, out _bc);
    
            return _bc;
        }
        #endregion

        /// <summary>
        /// Relayouts whenever visibility changes, e.g. when the form is first shown after Load has
        /// set mCnv.
        /// </summary>
        private void DPfSSSpreadView_VisibleChanged(object sender, System.EventArgs e) {
            Form_Resize(this, null);
        }
        private void DPfSSSpreadView_Load(object sender, System.EventArgs e) {
            // dot単位をtwip単位に変換するための係数を導出（640x480が15Twips）
            float _fn = this.CreateGraphics().DpiY;					//Ver.2.02 PSL Only
            // At 96 DPI this gives 1440 / 96 = 15 twips per dot, and at 120 DPI it gives 12; the
            // DPI is cast to int before the division.
            mCnv = TWIPS_BASE / (int)_fn;   // 1440twip(１インチ単位)の場合、ディスプレイがいくつドットかを返す
        }

        // フォント変更 	
        public void FontChange(){
            // Reapplies FontFormat to the existing cell text so the padding matches the new style,
            // then relayouts with redraw held off.
            mSpread.ReDraw = false;
            FontFormatSpread(((IFontable_fs)FormStatus).UserFont);
            Form_Resize();
            mSpread.ReDraw = true;
        }
        // 文字の体裁を整える。
        protected string FontFormat(string str,Font font) {
            // Trims the text, then adds one trailing space for italic and two for bold italic;
            // other styles are only trimmed. Trimming first keeps repeated calls from stacking
            // spaces, so "10.5 " in italic stays "10.5 ".
            switch (font.Style) 
            {
                case System.Drawing.FontStyle.Bold:				// 太字
                    return str.Trim();
                case System.Drawing.FontStyle.Italic:			// 筆記体
                    return str.Trim() + " ";
                case System.Drawing.FontStyle.Regular:			// 標準
                    return str.Trim();
                case (System.Drawing.FontStyle.Bold|System.Drawing.FontStyle.Italic):	// 太字筆記体
                    return str.Trim() + "  ";
                default:
                    return str.Trim();
            }
        }

        // レートの色替え
        private int SelectRateColorSilent(DPLModel.DPLDetails d, out Color fc, out Color bc) {
            // Returns the same sign as SelectRateColor, but always yields RATE_EQUAL_FORE on the
            // BACK color and ignores d.Status.
            double _rate = 0;
            fc = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
            bc = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.BACK).ToString());
            
            if (d == null) {
                fc = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
                return 0;
            }
            if (d.Val.Trim() != "") _rate = Convert.ToDouble(d.Val);
            int _rateSign = Math.Sign(_rate);
            fc = mSetupColor.GetColorCode("other","snapshot",((int)COLOR_TYPE.RATE_EQUAL_FORE).ToString());
            return _rateSign;
        }

        // すでにあるデータにｽﾌﾟﾚｯﾄﾞの文字の体裁を整える。
        protected void FontFormatSpread(Font font) {
            // Walks every row including the header, but starts at column 2, so stock names are
            // left as they are.
            for(int i=1;i<=mSpread.MaxRows;i++){
                mSpread.Row = i;
                for (int j=2; j<= mSpread.MaxCols; j++) {			//敬称ﾌｫｰﾏｯﾄ修正 2003.06.17 PGL Only
                    mSpread.Col = j;					
                    mSpread.Text = FontFormat(mSpread.Text,font);
                }
            }
        }

        #region Spread Double Click
        /// <summary>
        /// Rows map to items through ActiveRow - 2, so the first data row is item 0. A double-click
        /// on the header gives index -1, and that exception, like any failure in ContentsLink, is
        /// swallowed by the empty catch.
        /// </summary>
        void Spread_DblClick(object sender, AxFPSpread._DSpreadEvents_DblClickEvent e){
            try{
                int _actRow = mSpread.ActiveRow;
                DPfWebTradeFormStatus.PARM_DIV _action = DPfWebTradeFormStatus.PARM_DIV.NONE;
                DPfSSPView.DSnapShotItem _item = (DPfSSPView.DSnapShotItem)mSnapShotItemArray[_actRow-2];
    			
                // For trade users only the two price columns react, with column 2 sending BIT and
                // column 3 ASK; for other users a double-click in any column opens the link.
                if(isTradeUser()){
                    if(e.col != 3 && e.col != 2)return;
                    if(e.col == 2)_action = DPfWebTradeFormStatus.PARM_DIV.BIT;//ﾄﾚｰﾄﾞ対応
                    else if(e.col == 3)_action = DPfWebTradeFormStatus.PARM_DIV.ASK;//ﾄﾚｰﾄﾞ対応
                    ContentsLink(_item,_action);
                }
                else{
                    ContentsLink(_item);
                }
            }
            catch{
                //何もしない
            }
        }
        #endregion

        #region  ｽﾅｯﾌﾟｼｮｯﾄ票ｺｰﾄﾞを引数として、ﾀｲﾄﾙ項目を取得
        /// <summary>
        /// ｽﾅｯﾌﾟｼｮｯﾄ票ｺｰﾄﾞを引数として、ﾀｲﾄﾙ項目を取得
        /// </summary>
        /// <param name="strCode">ｽﾅｯﾌﾟｼｮｯﾄ票ｺｰﾄﾞ</param>
        /// <returns>ﾀｲﾄﾙ項目の値</returns>
        private string GetSSFTitleCaption(string strCode)
        {
            //戻り値
            string strRet = "";
    		
            // Looks up group_detail_name in SNAP_SHOT_M for the given code through a positional
            // parameter, passing null as an empty string. Returns the trimmed value, or an empty
            // result when no row matches or the value is NULL; an OleDbException goes to
            // ErrorExitSystem.
            try 
            {
                using (OleDbConnection objCon = DSystemStatus.Instance.ADOConnectUserMDB()) 
                {
                    OleDbCommand objCom = objCon.CreateCommand();
        			
                    // SQL
                    string strSQL = "";
                    strSQL += "SELECT group_detail_name ";
                    strSQL += "FROM SNAP_SHOT_M ";
                    strSQL += "WHERE ";
                    strSQL += "snap_shot_code = ? ";
        			
                    objCom.CommandText = strSQL;
                    // OLE DB binds parameters by position, so the name given here is not matched
                    // against the "?" placeholder.
                    objCom.Parameters.AddWithValue("@snap_shot_code", strCode ?? "");
        			
                    // 実行
                    using (OleDbDataReader myReader = objCom.ExecuteReader()) 
                    {
                        // Only the first matching row is read.
                        if(myReader.Read()){
                             // 内容の取得
                             if(!myReader.IsDBNull(0)) strRet = myReader.GetString(0).Trim();
                        }
                        myReader.Close();
                    }
                    objCon.Close();
                }
            } 
            catch (OleDbException ex) 
            {
                // ｴﾗｰﾒｯｾｰｼﾞ表示
                DSystemStatus.Instance.ErrorExitSystem(ex);
            }
            return strRet;
        }
        #endregion
    }
}
