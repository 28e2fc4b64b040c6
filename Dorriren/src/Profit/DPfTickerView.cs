/*
 * Shows a strip window with labels for fixed stocks and two scrolling bands: a price band that
 * cycles through the ticker stocks' texts, and a news band that cycles through received headlines.
 * A 20 ms WinForms timer calls RefreshDataCheck, then SoubaView_Paint and NewsView_Paint. Each
 * paint shifts its band's x offset by GetScrollWidth for the current direction and redraws into
 * the band's PictureBox bitmap. Data arrives through the DView model pipeline:
 * CreateRequestContext builds price requests for the non-null stock entries and an optional news
 * request, CreateModel picks a model class by trade type, and SetUpModel wires callbacks. Between
 * UpdateBegin and UpdateEnd those callbacks write prices, dates and contract months into the
 * TickerMeigara entries that share the model's stock code. Headlines collect in newsInfoList
 * through ReceiveHeadLine, GetNextIndex decides which one the band shows next, and newsList holds
 * the entries currently on screen.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Dorriren.Core;
using Dorriren.Dorrora;


namespace Dorriren.Profit
{
	/// <summary>
	/// ティッカーのビュー
	/// </summary>
    public class DPfTickerView : DView, IColorChangeable, IMasterUpdateable
	{
		#region 初期化

		#region 定数
        /// <summary>
        /// Pixels moved per timer tick at low speed; GetScrollWidth doubles it for the high speeds
        /// and negates it for leftward motion.
        /// </summary>
        const int SCROLL_WIDTH = 1;
		/// <summary>
		/// Timer period in milliseconds. RefreshDataCheck also adds it to mFirstRefreshCounter on
		/// each tick, so its 3000 limit is exceeded on the 151st tick after the last refresh
		/// headline.
		/// </summary>
		const int TIMER_INTERVAL = 20;
		/// <summary>
		/// Gap in pixels added after each measured price text and each headline width, so
		/// consecutive items never touch.
		/// </summary>
		const int SPACE_WIDTH = 30;
		/// <summary>
		/// Size of the headline window that GetNextIndex keeps between mTopIdx and mNowIdx, and the
		/// count above which ReceiveHeadLine treats a refresh batch as already held.
		/// </summary>
		const int MAX_NEWS_RECODE = 5;
		/// <summary>
		/// Negative sentinels for mTopIdx. InitTopIdx scans forward from the start only for
		/// TOP_INIT_FIRST; any other value, including TOP_INIT_LAST set by InitializeNewsList,
		/// makes it scan back from the newest entry.
		/// </summary>
		const int TOP_INIT_FIRST = -1;
		const int TOP_INIT_LAST = -2;
        /// <summary>
        /// mNowIdx value meaning no headline has been handed out yet; GetNextIndex treats any
        /// negative value as the initial display.
        /// </summary>
        const int NOW_INIT = -1;

        /// <summary>
        /// Session labels for the price field; the ClosePrice handlers pass the same texts as
        /// literals into SetClosePrice.
        /// </summary>
        const string ZENBA1 = "前場１";
        const string ZENBA2 = "前場２";
        const string ZENBA3 = "前場３";
        const string GOBA1 = "後場１";
        const string GOBA2 = "後場２";
        const string GOBA3 = "後場３";
        const string HIKEGO = "引け後";
        /// <summary>
        /// Button captions returned by DrawArrowDirection: one mark for low speed, two for high
        /// speed, bars for stop.
        /// </summary>
        const string LEFT_LOW_ARROW = "<";
        const string LEFT_HIGH_ARROW = "<<";
        const string RIGHT_LOW_ARROW = ">";
        const string RIGHT_HIGH_ARROW = ">>";
        const string STOP_ARROW = "||";
        /// <summary>
        /// Window and key IDs passed with every DSetupColor lookup in this class.
        /// </summary>
        const string COLOR_W_ID = "other";
        const string COLOR_K_ID = "ticker";

        /// <summary>
        /// Each member is passed as its integer converted to a string, so BACK looks up "1" and
        /// NEWS_BACK "3"; reordering members would change every lookup key.
        /// </summary>
        enum COLOR_TYPE                 // 色コード（ナンバリング）
        {
            BACK = 1,                   // フォームバック全体
            PL_BACK,                    // 相場帯バック
            NEWS_BACK,                  // ニュース帯バック
            PL_FIX,                     // 相場固定銘柄
            PL_NORMAL,                  // 相場通常
            PL_UPPER,                   // 相場指値（上回る）
            PL_LOWER,                   // 相場指値（下回る）
            PL_PAST,                    // 相場指値（到達済み）
            NEWS_NORMAL,                // ニュース
        }

        /// <summary>
        /// Values must stay in the order CreateRightClick adds the menu items, because
        /// ContextMenu_Pouup and RightClick_Popup index MenuItems with them.
        /// </summary>
        enum TickerViewRightClickMenu   // 右クリックメニュー
        {
            Setup,                      // 設定
            ReConnect,                  // 再接続
            Exit,                       // 終了
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// Used both to measure and to draw band text, so measured widths match what is drawn.
        /// </summary>
        private Font mFont;
        private DSetupColor mSetupColor;
		/// <summary>
		/// Offset added to the main view's computed maximum size in Form_Load.
		/// </summary>
		private readonly Size REGULATION_SIZE = new Size(0,0);
        #endregion

        #region 変数
		/// <summary>
		/// Drives all scrolling and painting; Dispose stops it.
		/// </summary>
		private System.Windows.Forms.Timer mTimer;

        // メンバ変数
        private int mFormTempPosX;
        private int mFormTempPosY;
        /// <summary>
        /// Set on left mouse-down and cleared on mouse-up or on any move without the left button;
        /// dragging happens only while it is true.
        /// </summary>
        private bool mMouseDownFlag = false;
        /// <summary>
        /// Start offset of the price band drawing; SoubaView_Paint wraps it by mScrollSoubaTLen so
        /// it stays near the range from minus the band length to zero.
        /// </summary>
        private int mSoubaPosX;
        /// <summary>
        /// For leftward and Stop layouts this is the left edge of the first entry in newsList; for
        /// rightward layouts it is the right edge of the last entry.
        /// </summary>
        private int mNewsPosX;
		/// <summary>
		/// Width of one pass over the ticker stocks, recomputed by SetSoubaTotalLength after each
		/// model update; while it is zero the price band offset does not move.
		/// </summary>
		private int mScrollSoubaTLen = 0;
		/// <summary>
		/// Every received headline in list order; GetNextIndex walks it with mTopIdx and mNowIdx
		/// and removes entries that leave the window.
		/// </summary>
		private ArrayList newsInfoList;
		/// <summary>
		/// Headlines currently on the news band, in left-to-right screen order.
		/// </summary>
		private ArrayList newsList;
		private int mTopIdx;							// 表示しているインデックスの先頭
		private int mNowIdx;							// 表示しているインデックスの最後(最新のニュース)

		private ArrayList fixedMeigaraList;				// ティッカー固定銘柄ティッカー情報リスト
		private ArrayList tickerMeigaraList;			// ティッカー銘柄情報リスト
		/// <summary>
		/// Entries matching the stock code of the model now updating, chosen in UpdateBegin; every
		/// price, date and contract-month callback writes only into these.
		/// </summary>
		private ArrayList mTargetItemArray;
		/// <summary>
		/// Time and date parsed by a callback that matched no entry, held until ContractMonth
		/// applies them and resets both to MinValue.
		/// </summary>
		private DateTime mSaveTime;
		private DateTime mSaveDate;
		/// <summary>
		/// Empty when news is switched off; CreateRequestContext then adds no news request.
		/// </summary>
		private string mNewsSearchCode;					// ニュース検索用コード
		private bool mNewsChoice;						// 新燃からニュース見出しを受け取りますの表示(する）
		private int mMinimumNewsView;					// 見出しが最低何回表示されるか
		/// <summary>
		/// Becomes true only in RefreshDataCheck; while false NewsView_Paint draws nothing, and
		/// once true ReceiveHeadLine ignores refresh-flagged headlines.
		/// </summary>
		private bool mFirstRefresh = false;				// リフレッシュフラグ
		/// <summary>
		/// Set by each refresh-flagged headline; while true, every timer tick advances
		/// mFirstRefreshCounter.
		/// </summary>
		private bool mFirstRefreshReceiving = false;
		/// <summary>
		/// Milliseconds since the last refresh-flagged headline; ReceiveHeadLine resets it to zero
		/// on each one.
		/// </summary>
		private int mFirstRefreshCounter = 0;
        private System.Windows.Forms.ContextMenu mRightClick;
        private System.Windows.Forms.Button mSoubaDirectionBtn;
        private System.Windows.Forms.Button mNewsDirectionBtn;
        /// <summary>
        /// One label per entry of fixedMeigaraList, sized in InitializeComp, which is why that list
        /// has to be loaded before the controls are built.
        /// </summary>
        private System.Windows.Forms.Label[] mFixedMeigaraValueLbl;

        /// <summary>
        /// Each band is drawn into the Bitmap held by its PictureBox rather than in a Paint
        /// handler.
        /// </summary>
        private System.Windows.Forms.PictureBox mSoubaPbx;
        private System.Windows.Forms.PictureBox mNewsPbx;
		#endregion

        #region コンストラクタ
        // コンポーネントの初期化
		private new System.ComponentModel.Container components = null;

        /// <summary>
        /// ティッカービューを作成します
        /// </summary>
        /// <param name="fstatus">DPfTickerFormStatus</param>
        public DPfTickerView(DFormStatus fstatus) : base(fstatus)
        {
            // Only sets scaling and name; the working controls come from InitializeComp below.
            InitializeComponent();

            this.mFont = new System.Drawing.Font("MS UI Gothic", 9f);
            this.newsInfoList = new ArrayList();
            this.newsList = new ArrayList();

            // 銘柄リスト（固定銘柄の数でラベルを作るので先に読む）
            InitializeTickerList();
            // Creates the controls and enables the timer; ReColor and the band initializers that
            // follow use these controls.
            InitializeComp();
            CreateRightClick();

            // 色、相場帯、お知らせ帯
            ReColor();
            // Needs mSetupColor from ReColor for the price band background, and the labels from
            // InitializeComp for the fixed stock texts.
            GetTickerInitializeView();
            InitializeNewsList();
        }

		protected override void Dispose(bool disposing)
		{
            // Stopping first keeps SoubaView_Timer from drawing into controls that the base
            // disposal is tearing down.
            mTimer.Stop();							// タイマは必ず停止して閉じます

			if( disposing && this.components != null )
				this.components.Dispose();

			base.Dispose( disposing );
		}

        /// <summary>
        ///	電算プロのティッカービューを初期化します
        /// </summary>
        private void InitializeComp()
        {
            // Status supplies the saved scroll directions for the button captions and the screen
            // width for the band widths.
            DPfTickerFormStatus status = (DPfTickerFormStatus)this.FormStatus;

            this.mSoubaDirectionBtn = new System.Windows.Forms.Button();
			this.mNewsDirectionBtn = new System.Windows.Forms.Button();
			this.mSoubaPbx = new System.Windows.Forms.PictureBox();
			this.mNewsPbx = new System.Windows.Forms.PictureBox();
			this.mRightClick = new System.Windows.Forms.ContextMenu();
			// Enabled before the form is shown; ticks before any data arrive return early from
			// both paints or draw nothing new.
			mTimer = new System.Windows.Forms.Timer();
			this.mTimer.Enabled = true;
			this.mTimer.Interval = TIMER_INTERVAL;
			this.mTimer.Tick += new System.EventHandler(this.SoubaView_Timer);

			// Labels are created blank here; GetTickerInitializeView later fills their text and
			// positions. They share the drag and double-click handlers of the bands, so the window
			// can be dragged from any part.
			int cnt = this.fixedMeigaraList.Count;

			this.mFixedMeigaraValueLbl = new System.Windows.Forms.Label[cnt];
			for( int n=0; n<cnt; n++ )
			{
                this.mFixedMeigaraValueLbl[n] = new Label();

				this.mFixedMeigaraValueLbl[n].Name = "mDummyDummyLbl" + n;
				this.mFixedMeigaraValueLbl[n].MouseDown += new MouseEventHandler( this.TicMouseDown );
				this.mFixedMeigaraValueLbl[n].MouseMove += new MouseEventHandler( this.TicWhereAreWe );
				this.mFixedMeigaraValueLbl[n].MouseUp += new MouseEventHandler( this.TicMouseUp );
				this.mFixedMeigaraValueLbl[n].DoubleClick += new EventHandler( this.Form_DoubleClick );
            }

			this.SuspendLayout();
			// 
			// mSoubaDirectionBtn
			// 
			this.mSoubaDirectionBtn.Location = new System.Drawing.Point(2, 14);
			this.mSoubaDirectionBtn.Name = "mSoubaDirectionBtn";
			this.mSoubaDirectionBtn.Size = new System.Drawing.Size(40, 20);
			this.mSoubaDirectionBtn.TabIndex = 0;
			// The caption reflects the direction saved in the form status.
			this.mSoubaDirectionBtn.Text = DrawArrowDirection(status.MeigaraSpeed);
			this.mSoubaDirectionBtn.Click += new System.EventHandler(this.SoubaDirectionBtn_Click);
			// 
			// mNewsDirectionBtn
			// 
			this.mNewsDirectionBtn.Location = new System.Drawing.Point(2, 34);
			this.mNewsDirectionBtn.Name = "mNewsDirectionBtn";
			this.mNewsDirectionBtn.Size = new System.Drawing.Size(40, 20);
			this.mNewsDirectionBtn.TabIndex = 1;
			this.mNewsDirectionBtn.Text = DrawArrowDirection(status.NewsSpeed);
			this.mNewsDirectionBtn.Click += new System.EventHandler(this.NewsDirectionBtn_Click);
			// 
			// mSoubaPbx
			// 
			this.mSoubaPbx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mSoubaPbx.Location = new System.Drawing.Point(50, 14);
			this.mSoubaPbx.Name = "mSoubaPbx";
			// Bands start at x 50, after the direction buttons, and are 52 px narrower than the
			// screen, so with the full-width form they end 2 px from the right edge.
			this.mSoubaPbx.Size = new System.Drawing.Size(status.ScreenWidth - 52, 20);
			this.mSoubaPbx.TabStop = false;
			this.mSoubaPbx.MouseDown += new MouseEventHandler( this.TicMouseDown );
			this.mSoubaPbx.MouseMove += new MouseEventHandler( this.TicWhereAreWe );
			this.mSoubaPbx.MouseUp += new MouseEventHandler( this.TicMouseUp );
			this.mSoubaPbx.DoubleClick += new EventHandler( this.Form_DoubleClick );
			// 
			// mNewsPbx
			// 
			this.mNewsPbx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mNewsPbx.Location = new System.Drawing.Point(50, 34);
			this.mNewsPbx.Name = "mNewsPbx";
			this.mNewsPbx.Size = new System.Drawing.Size(status.ScreenWidth - 52, 20);
			this.mNewsPbx.TabStop = false;
			this.mNewsPbx.MouseDown += new MouseEventHandler( this.TicMouseDown );
			this.mNewsPbx.MouseMove += new MouseEventHandler( this.TicWhereAreWe );
			this.mNewsPbx.MouseUp += new MouseEventHandler( this.TicMouseUp );
			this.mNewsPbx.DoubleClick += new EventHandler( this.Form_DoubleClick );

			// Each band gets a Bitmap of its own size; painting draws into these and then
			// reassigns them.
			this.mSoubaPbx.Image = new Bitmap( this.mSoubaPbx.Size.Width, this.mSoubaPbx.Size.Height );
			this.mNewsPbx.Image = new Bitmap( this.mNewsPbx.Size.Width, this.mNewsPbx.Size.Height );

			// イベントハンドラの呼び出し
			this.MouseDown	+= new MouseEventHandler( this.TicMouseDown );
			this.MouseMove	+= new MouseEventHandler( this.TicWhereAreWe );
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			// The window cannot grow beyond the screen width and the default ticker height.
			this.MaximumSize = new System.Drawing.Size(status.ScreenWidth, status.DefaultHeight);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			// Load limits and Closing restores the main view's maximum size.
			this.Load += new System.EventHandler(this.Form_Load);
			this.Closing += new CancelEventHandler( FormClosing );
			// 追加処理：ここから
			this.Controls.AddRange(new System.Windows.Forms.Control[] { 
																		  this.mNewsDirectionBtn, 
																		  this.mSoubaDirectionBtn,
																		  this.mSoubaPbx,
																		  this.mNewsPbx,
																	  });
			this.Controls.AddRange( mFixedMeigaraValueLbl );
			// 追加処理：ここまで

			this.MaximizeBox = false;
			this.MinimizeBox = false;
			// Manual placement, so the position is set by code rather than by Windows.
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.DoubleClick += new EventHandler( this.Form_DoubleClick );

            this.Name = "ティッカー";
            this.ResumeLayout();
            AutoScale = false;
        }

        /// <summary>
        /// 右クリックメニューを作成します
        /// </summary>
        private void CreateRightClick()
        {
            // The three items are added in TickerViewRightClickMenu order and share
            // RightClick_Popup, which dispatches on the clicked item's Index.
            this.mRightClick.MenuItems.Add("設定", new System.EventHandler(this.RightClick_Popup));
            this.mRightClick.MenuItems.Add("再接続", new System.EventHandler(this.RightClick_Popup));
            this.mRightClick.MenuItems.Add("終了", new System.EventHandler(this.RightClick_Popup));
            this.ContextMenu = mRightClick;
            // Runs each time the menu opens, so the ReConnect item's state reflects the
            // connections at that moment.
            this.ContextMenu.Popup += new System.EventHandler(this.ContextMenu_Pouup);
        }
        #endregion
        #endregion
		
		#region 画面描画
		#region	相場帯
		private void SoubaView_Paint()
		{
			// With no ticker stocks nothing is drawn and the offset does not move.
			if( tickerMeigaraList.Count == 0 ) return;
            // Wrap example with mScrollSoubaTLen 500 and step -1: at offset -500 the next position
            // would be -501, so the offset jumps to 0, which shows the same picture one full cycle
            // later. With step +1 at offset 0 the offset becomes -500. With a length of zero, both
            // wrap branches leave the offset unchanged.
            DPfTickerFormStatus status = (DPfTickerFormStatus)this.FormStatus;

			// 一番右まで画像がいったら画像の位置を一番右の位置から戻します
            if (mSoubaPosX + GetScrollWidth(status.MeigaraSpeed) < -1 * this.mScrollSoubaTLen)
                mSoubaPosX = this.mScrollSoubaTLen + mSoubaPosX;
            // 主に起動時。画像の右端の位置に左枠がきたら。
            else if (mSoubaPosX + GetScrollWidth(status.MeigaraSpeed) > 0)
                mSoubaPosX = -1 * this.mScrollSoubaTLen + mSoubaPosX;
            // 通常時。
            else
                // 画像の位置を移して表示させます
                mSoubaPosX += GetScrollWidth(status.MeigaraSpeed);

			// 表示させるべきBitmapを取得して行きます
			Bitmap bmap = (Bitmap)this.mSoubaPbx.Image;
			// Redraws in place on the band's existing bitmap.
			Graphics g = Graphics.FromImage(bmap);

			// Imageを背景色で塗りつぶします
            g.Clear(mSetupColor.GetColorCode(COLOR_W_ID, COLOR_K_ID, ((int)COLOR_TYPE.PL_BACK).ToString()));

            #region 奇数個の銘柄だとだめな気がする
            // x is the distance from the offset. The outer loop repeats the whole ticker list
            // until the next text would start past the right edge; texts whose right end is still
            // left of zero are measured but not drawn.
            float x = 0;
			while( this.mSoubaPosX + x <= this.mSoubaPbx.Width )
			{
				foreach( DPfTickerSetupInfo.TickerMeigara tickerMeigara in tickerMeigaraList )
                    if (tickerMeigara != null)
                    {
                        string tickerText = tickerMeigara.ToString();
                        SizeF soubaLen = g.MeasureString(tickerText, this.mFont);
                        if (mSoubaPosX + x + soubaLen.Width > 0)
                            // さらに文字を追加します
                            DrawPrice(g, tickerMeigara, this.mSoubaPosX + x);
                        // 文字との幅も考えねばならないかな。
                        x += soubaLen.Width + SPACE_WIDTH;
                    }
                // When every entry is null, x never advances, and this break ends what would
                // otherwise be an endless loop.
                if( x == 0 ) break;
            }
            #endregion

            // 画像を更新します
            this.mSoubaPbx.Image = bmap;
		}

        /// <summary>
        /// 価格テキストを描画します (相場帯)
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="tm"></param>
        /// <param name="x"></param>
        private void DrawPrice(Graphics graphics, DPfTickerSetupInfo.TickerMeigara tm, float x)
        {
            #region 指値改
            // Picks the color by alert type: 0 or no price gives the normal color, 1 treats
            // AlartPrice as an upper bound, and any other type treats it as a lower bound. Because
            // a null price is caught in the first test, the branches below can read tm.Price.Val.
            Color drawColor;

            // 指値なし（かつ価格データがなし）
            if (tm.AlertType == 0 || tm.Price == null)
                drawColor = mSetupColor.GetColorCode(
                    COLOR_W_ID,
                    COLOR_K_ID,
                    ((int)COLOR_TYPE.PL_NORMAL).ToString());
            // 指値（上回る）
            else if (tm.AlertType == 1)
                // 上回る指値に到達したら色変えて、その状態継続
                if (GetDoubleNumber(tm.Price.Val) >= tm.AlartPrice)
                {
                    // Example for an upper bound of 1500: prices 1490, 1510 and 1495 draw in the
                    // normal, upper and past colors, because ReachFlag set at 1510 stays on the
                    // entry.
                    drawColor = mSetupColor.GetColorCode(
                        COLOR_W_ID,
                        COLOR_K_ID,
                        ((int) COLOR_TYPE.PL_UPPER).ToString());
                    // Kept on the entry across ticks; this is what later selects the past color
                    // once the price falls back below the bound.
                    tm.ReachFlag = true;
                }
                // 指値に到達していないが初めてのデータ
                else if (!tm.ReachFlag)
                {
                    drawColor = mSetupColor.GetColorCode(
                        COLOR_W_ID,
                        COLOR_K_ID,
                        ((int) COLOR_TYPE.PL_NORMAL).ToString());
                }
                // 指値に到達後の価格データは色変えてクリックまで継続
                else
                {
                    drawColor = mSetupColor.GetColorCode(
                        COLOR_W_ID,
                        COLOR_K_ID,
                        ((int) COLOR_TYPE.PL_PAST).ToString());
                }
            // 指値（下回る）
            else
            {
                // 価格置場に無効な文字がやってくることあるのでここでとりあえずdouble型に変換
                double price = GetDoubleNumber(tm.Price.Val);
                // 下回る指値に到達したら色変えて、その状態継続
                if (price != 0 && price <= tm.AlartPrice)
                {
                    drawColor = mSetupColor.GetColorCode(
                        COLOR_W_ID,
                        COLOR_K_ID,
                        ((int)COLOR_TYPE.PL_LOWER).ToString());
                    tm.ReachFlag = true;
                }
                // 指値に到達していないが初めてのデータ
                else if (!tm.ReachFlag)
                {
                    drawColor = mSetupColor.GetColorCode(
                        COLOR_W_ID,
                        COLOR_K_ID,
                        ((int)COLOR_TYPE.PL_NORMAL).ToString());
                }
                // 指値に到達後の価格データは色変えてクリックまで継続
                else
                {
                    drawColor = mSetupColor.GetColorCode(
                        COLOR_W_ID,
                        COLOR_K_ID,
                        ((int)COLOR_TYPE.PL_PAST).ToString());
                }
            }


			// Draws at y 1 inside the 20 px band, at the x computed by SoubaView_Paint.
			graphics.DrawString(
                tm.ToString(),              // テキスト本体をもらって
                this.mFont,                 // フォントを合わせて
                new SolidBrush(drawColor),  // その前景色で
                x,                          // 座標で
                1);                         // 描画
            #endregion
        }

        /// <summary>
        /// 文字列から数値に変換
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private double GetDoubleNumber(string d)
        {
            // Only the text after the first '*' is parsed: "abc*1234" gives 1234, and text without
            // '*' is parsed whole. Format or overflow errors give 0, which DrawPrice treats as no
            // usable price for lower bounds.
            double price = 0;

            string valStr = "";
            int idx = d.IndexOf('*');

            // '*'を含まない場合は、文字列をそのまま計算する
            if (idx == -1)
                valStr = d;
            // '*'を含む場合は、'*'以降の文字列を計算する
            else
                valStr = d.Substring(idx + 1, d.Length - (idx + 1));

            // 表示用の前後の空白文字を削除する
            valStr.Trim();

            // 数値に変換できない場合は0とする
            try
            {
                price = Double.Parse(valStr);
            }
            catch (FormatException)
            {
                price = 0;
            }
            catch (OverflowException)
            {
                price = 0;
            }

            return price;
        }
        #endregion

        #region ニュース帯
        /// <summary>
		/// 見出し帯の先頭のインデックスを算出します
		/// </summary>
		private void InitTopIdx()
		{
			// Resets mNowIdx and chooses the first headline of the window. TOP_INIT_FIRST takes
			// the first targeted index. Any other value walks back from the end and stops at the
			// fifth targeted entry, so with 8 headlines mTopIdx becomes 3, and with 3 headlines it
			// becomes 0. On an empty list mTopIdx keeps its negative value, which GetNextIndex
			// checks.
			int size = this.newsInfoList.Count;
			this.mNowIdx = NOW_INIT;

			if( this.mTopIdx == TOP_INIT_FIRST )
			{
				for( int i=0; i<size; i++ )
				{
					if( !IsTarget(i) )
						continue;
					this.mTopIdx = i;
					break;
				}
			}
			else
			{
				int tempCount = 0;
				for( int i=size-1; i>=0; i-- )
				{
					if( !IsTarget(i) )
						continue;

					this.mTopIdx = i;
					tempCount++;

					if( tempCount == MAX_NEWS_RECODE )
						break;
				}
			}
		}

		/// <summary>
		/// ニュース絞込
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		private bool IsTarget( int i ){
			// Every index counts as a target, so all IsTarget checks in the news code pass.
			bool ret = true;
			return ret;
		}

        /// <summary>
        /// 見出し帯に今度表示させるべきニュースのインデックスを求めます
        /// </summary>
        /// <returns></returns>
        private TickerNews GetNextIndex()
        {
            // Cycles through a window of up to five headlines from mTopIdx to mNowIdx and returns
            // the next one with its DispCount raised. Example with 8 headlines: the calls return
            // 3, 4, 5, 6, 7, then 3 again. If a ninth headline has arrived when the window is
            // full, and the oldest has been shown at least mMinimumNewsView times, the oldest is
            // removed and the newest is returned, so the window slides forward.
            bool normalFlg = false;
            bool needNextFlg = false;
            bool removeOldFlg = false;

            int size = newsInfoList.Count;
            int tempCount = 0;

            // お知らせが一つも取れていない('newsInfoList'の内容がnull)場合は何もせずに返す
            if (size == 0)
                return null;

            if (mTopIdx < 0)
            {
                InitTopIdx();
                if (mTopIdx < 0)
                    // お知らせの内容がすべてnullだった場合もここ。
                    return null;
            }

            // 初期表示の場合は、最新の5件表示を無条件に実行
            if (mNowIdx < 0 || mNowIdx == size - 1)
                normalFlg = true;
            else
            {
                // The window is not at its end, so the code counts the targeted entries it already
                // spans.
                tempCount = 0;
                for (int i = mTopIdx; i <= mNowIdx; i++)
                {
                    if (!IsTarget(i))
                        continue;
                    tempCount++;
                }

                // More than five restarts the cycle. Exactly five lets the window slide only after
                // its oldest entry has been shown often enough; otherwise the cycle restarts.
                // Fewer than five advance to the next entry.
                if (tempCount > MAX_NEWS_RECODE)
                    normalFlg = true;
                else if (tempCount == MAX_NEWS_RECODE)
                {
                    // 損益ボードお知らせ帯に表示する見出しの最低表示回数を超えているかをチェック
                    if (((TickerNews)newsInfoList[mTopIdx]).DispCount >= mMinimumNewsView)
                    {
                        needNextFlg = true;
                        removeOldFlg = true;
                    }
                    else
                        normalFlg = true;

                }
                else
                    needNextFlg = true;
            }

            // Finds the first targeted headline after mNowIdx. If none exists, the code falls back
            // to restarting the cycle.
            if (needNextFlg)
            {
                bool bFlg = false;
                for (int i = mNowIdx + 1; i < size; i++)
                {
                    if (!IsTarget(i))
                        continue;

                    bFlg = true;
                    this.mNowIdx = i;
                    break;
                }

                if (bFlg)
                {
                    if (removeOldFlg)
                    {
                        // 表示済みの見出しをリストから削除
                        this.newsInfoList.Remove(this.newsInfoList[mTopIdx]);
                        // Removing the oldest entry shifts every later index down by one, so
                        // mNowIdx follows its headline. mTopIdx keeps its number and now points at
                        // the next-oldest entry.
                        this.mNowIdx--;
                    }
                }
                else
                    normalFlg = true;
            }

            if (normalFlg)
            {
                // Restart: mTopIdx is lowered, if needed, to the oldest of the newest five
                // targeted entries. It never moves up here, and mNowIdx goes back to it.
                tempCount = 0;
                for (int i = size - 1; i >= 0; i--)
                {
                    if (!IsTarget(i))
                        continue;

                    // 先頭位置より小さい時更新
                    if (this.mTopIdx > i)
                        this.mTopIdx = i;

                    tempCount++;
                    // 損益ボードお知らせ帯に表示できる見出しがMAXの5件とれているかをチェック
                    if (tempCount == MAX_NEWS_RECODE)
                        break;
                }

                // 最新位置更新
                this.mNowIdx = this.mTopIdx;
            }

            // A negative mNowIdx at this point returns null, so the band draws no new entry.
            if (mNowIdx >= 0)
            {
                TickerNews ret = (TickerNews) newsInfoList[mNowIdx];
                ret.DispCount++;

                return ret;
            }

            return null;
        }

        /// <summary>
        /// ニュースの初回表示開始位置をセットします
        /// </summary>
        private void SetFirstNewsViewStartPosition()
        {
            // Only LeftLow and LeftHigh start at the right edge, so text enters from the right.
            // Rightward and Stop start at 0, which for rightward layouts is the right end of the
            // last entry, so text enters from the left.
            DPfTickerFormStatus status = (DPfTickerFormStatus)this.FormStatus;

            if (status.NewsSpeed == DPfTickerFormStatus.SpeedDirection.LeftLow ||
                status.NewsSpeed == DPfTickerFormStatus.SpeedDirection.LeftHigh)
                mNewsPosX = this.mNewsPbx.Width;
            else
                mNewsPosX = 0;
        }

        /// <summary>
        ///	電算プロのニュース帯を描画します
        /// </summary>
	    private void NewsView_Paint()
        {
            #region お知らせリストの初回確保
            // 戦闘情報 (見出し) が受信完了してない時　もしくは　有効な見出しがない時
            if (mFirstRefresh == false)
            {
                // Re-applied on every tick until the refresh window closes, so display starts from
                // the edge that matches the direction at that moment.
                SetFirstNewsViewStartPosition();
                return;
            }

            // お知らせ検索しない時
            if (this.mNewsChoice == false)
                return;

            // 見出しリストの当該要素が未作成の場合：
            if (this.newsList.Count == 0)
            {
                // The layout loops need at least one entry; with none available the start position
                // is reset so display later begins at the edge.
                TickerNews insertItem = GetNextIndex();
                // 見出しが一つもない時。
                if (insertItem == null)
                {
                    SetFirstNewsViewStartPosition();
                    return;
                }
                this.newsList.Add(insertItem);
            }
            // お知らせ一つもなし
            if (this.newsInfoList.Count == 0)
                return;
            #endregion

            #region 　お知らせリストに項目を割り当て
            DPfTickerFormStatus status = (DPfTickerFormStatus)this.FormStatus;

            // The position moves before anything is drawn, so the step applies even when no entry
            // gets drawn.
            this.mNewsPosX += GetScrollWidth(status.NewsSpeed);


            #region 奇数個の銘柄だとだめな気がする
            // 表示させるべきBitmapを取得して行きます
			Bitmap bmap = (Bitmap)this.mNewsPbx.Image;
			Graphics g = Graphics.FromImage(bmap);
            
			// Imageを背景色で塗りつぶします
			g.Clear( mSetupColor.GetColorCode(
				COLOR_W_ID,
				COLOR_K_ID,
                ((int)COLOR_TYPE.NEWS_BACK).ToString()));

			// Every headline uses the same foreground color.
			Color	drawColor	= mSetupColor.GetColorCode(
				COLOR_W_ID,
				COLOR_K_ID,
                ((int)COLOR_TYPE.NEWS_NORMAL).ToString());
            // Leftward and Stop lay entries out from mNewsPosX to the right. An entry whose right
            // end has reached 0 leaves newsList, and mNewsPosX moves to where the next entry
            // starts; i is not advanced because the next entry now sits at that index. Example: a
            // 120 px entry at x -120 is dropped and mNewsPosX becomes 0. GetNextIndex fills in
            // entries until the band width is covered or no headline is available.
            if (status.NewsSpeed == DPfTickerFormStatus.SpeedDirection.LeftLow ||
				status.NewsSpeed == DPfTickerFormStatus.SpeedDirection.LeftHigh||
				status.NewsSpeed == DPfTickerFormStatus.SpeedDirection.Stop)
            {
                int x = mNewsPosX;
                int i = 0;
                do
                {
                    if (i >= this.newsList.Count)
                    {
                        TickerNews insertItem = GetNextIndex();
                        if (insertItem == null)
                            break;
                        this.newsList.Add(insertItem);
                    }

                    TickerNews tn = (TickerNews) this.newsList[i];
                    if (x + tn.Size <= 0)
                    {
                        this.newsList.Remove(tn);
                        this.mNewsPosX = x + tn.Size;
                    }
                    else
                    {
                        // さらに文字を追加します
                        g.DrawString(
                            tn.ToString(), 
                            this.mFont,
                            new SolidBrush(drawColor), 
                            x, 
                            1);
                        i++;
                    }
                    x += tn.Size;
                } while (x <= this.mNewsPbx.Width);
            }
            else
			{
				// Rightward layouts mirror this from the right: each entry is drawn ending at x,
				// working from the last entry to the first. An entry whose left end lies beyond
				// the band width is dropped, and mNewsPosX becomes the right end of the entry
				// before it.
				int x = mNewsPosX;
				int i = this.newsList.Count - 1;
				do
				{
					if( i < 0 )
					{
						TickerNews insertItem = GetNextIndex();
						if( insertItem == null )
							break;
						// Inserting at the front keeps newsList in left-to-right order, with new
						// headlines entering at the left edge.
						this.newsList.Insert( 0, insertItem );
						i = 0;
					}

                    TickerNews tn = (TickerNews) this.newsList[i];

                    // さらに文字を追加します
                    if ( x - tn.Size > this.mNewsPbx.Width )
                    {
                        this.newsList.Remove(tn);
                        this.mNewsPosX = x - tn.Size;
                    }
                    else
                        g.DrawString(
                            tn.ToString(),
                            this.mFont,
                            new SolidBrush(drawColor),
                            x - tn.Size,
                            1);

                    i--;
                    x -= tn.Size;
				} while (x >= 0);
			}


			// 画像を更新します
			this.mNewsPbx.Image = bmap;
            #endregion

            #endregion
		}
		#endregion
		#endregion

		#region mTimerイベント
		private void SoubaView_Timer(object sender, System.EventArgs e)
		{
            // RefreshDataCheck runs first, so a refresh window that closes on this tick lets
            // NewsView_Paint start drawing in the same tick.
            RefreshDataCheck();

            // 画面を再描画します
            this.SoubaView_Paint();
            this.NewsView_Paint();
        }
        #endregion		

		#region 再表示回避の為
		private void RefreshDataCheck()
		{
			// Counts only while refresh-flagged headlines are arriving. Since each one resets the
			// counter, the news band starts after more than 3000 ms pass without a new one.
			if( this.mFirstRefreshReceiving == false )	return;

			this.mFirstRefreshCounter += TIMER_INTERVAL;

			if( this.mFirstRefreshCounter > 3000 )
			{
				this.mFirstRefresh = true;
				this.mFirstRefreshReceiving	= false;
				this.mFirstRefreshCounter = 0;
			}
		}
		#endregion

        #region Formイベント
        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Load(object sender, System.EventArgs e)
		{
			// Limits the main view to the working area minus this window's height. Example: a
			// working area 1040 px high and a ticker 60 px high give a maximum of 980 px. A
			// maximized main view is set to Normal before the limit changes and maximized again
			// afterwards, so it maximizes within the new limit.
			DPfMainView main = GetMainView();

			if( main != null )
			{
				Size resizeSize = new Size( 0, 0 );

				if( main.WindowState == FormWindowState.Maximized )
				{
					resizeSize = new Size( Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height - base.Height );
					resizeSize += REGULATION_SIZE;
					main.WindowState = FormWindowState.Normal;
					main.MaximumSize = resizeSize;
					main.WindowState = FormWindowState.Maximized;
					main.Refresh();
				}
				else
				{
					resizeSize = new Size( Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height - base.Height );
					resizeSize += REGULATION_SIZE;
					main.MaximumSize = resizeSize;
				}
			}
		}

		private void FormClosing( object sender, CancelEventArgs e )
		{
			// When the main view is visible, its size limit is lifted and a maximized main view is
			// toggled so it refills the screen. When it is hidden, closing the ticker asks for
			// confirmation: Cancel keeps both windows open, and OK closes the main view with
			// EndMessage set.
			DPfMainView main = GetMainView();

    		if( main != null )
 			{
				if( main.Visible )
				{
					// プライマリータブ(==メイン)の大きさを戻します
					main.MaximumSize = Size.Empty;

					if( main.WindowState == FormWindowState.Maximized )
					{
						main.WindowState = FormWindowState.Normal;
						main.WindowState = FormWindowState.Maximized;
					}
				}
				else
				 // 非表示になっているメインフォームを表示するための処理
				{
					if( main.Visible == false )
					{
						DialogResult result = DSystemStatus.Instance.ShowMessage( this, "終了してよろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information );

						if( result == DialogResult.Cancel )
							e.Cancel = true;
						else
						{
							main.EndMessage = true;
							main.Close();
						}
					}
				}
			}
		}

		private void Form_DoubleClick( object sender, EventArgs e )
		{
			// Snaps the strip back to full screen width and default height at the bottom-left
			// corner, and resizes both bands to match. The status location is updated as well,
			// because MoveThisFormToNewPos computes drag positions from it.
			DPfTickerFormStatus status = (DPfTickerFormStatus)this.FormStatus;

			status.Location = new Point( 0, status.ScreenHeight - status.DefaultHeight );
			this.MaximumSize  = new Size( status.ScreenWidth, status.DefaultHeight );

			this.Size = new Size( status.ScreenWidth, status.DefaultHeight );
			this.mSoubaPbx.Size = new Size( status.ScreenWidth - 52, 20 );
			this.mNewsPbx.Size = new Size( status.ScreenWidth - 52, 20 );

			this.Location = status.Location;
		}

		private void ContextMenu_Pouup( object sender, System.EventArgs e )
        {
			// 再接続は切断状態でないと表示しません
			bool selectableFlg = false;

			// ReConnect is enabled when at least one DSwitchForm reports that it is not connected.
			ArrayList switchFormArray = DSwitchFormArray.Instance.SwitchFormArray;
			foreach( DSwitchForm switchForm in switchFormArray )
			{
				if( switchForm.Connected == false )
					selectableFlg = true;
			}

			ContextMenu.MenuItems[(int)TickerViewRightClickMenu.ReConnect].Enabled = selectableFlg;
		}

		private void RightClick_Popup( object sender, System.EventArgs e )
        {
			// どのメニューがクリックされたのかを取り出します
			MenuItem menu	= (MenuItem)sender;
			// Setup reloads the view only when its dialog returns OK. ReConnect calls Connect on
			// each disconnected switch form. Any other index closes the ticker, which runs
			// FormClosing.
			int menuIdx		= menu.Index;

			// 設定
			if( menuIdx == (int)TickerViewRightClickMenu.Setup )
			{
                DPfTickerSetUpInfo tickerSetupInstance = new DPfTickerSetUpInfo();
                if (tickerSetupInstance.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    ViewRefresh();
                    this.Cursor = Cursors.Default;
                }
            }
			// 再接続
			else if( menuIdx == (int)TickerViewRightClickMenu.ReConnect )
			{
				ArrayList switchFormArray = DSwitchFormArray.Instance.SwitchFormArray;
				foreach( DSwitchForm switchForm in switchFormArray )
				{
					if( switchForm.Connected == false )
						switchForm.Connect();
				}
			}
			// 終了
			else
				Close();
		}

		private void ViewRefresh()
		{
			#region 描画系の変数の再初期化（銘柄の再読み込み等)
			// The stock lists, fixed-label texts and news state are rebuilt between RequestStop
			// and RequestStart.
			RequestStop();
			
			InitializeTickerList();

			GetTickerInitializeView();

			InitializeNewsList();

			RequestStart();
			#endregion
        }

        #endregion

        #region マウスイベント

        private void TicMouseDown( object sender, MouseEventArgs ex ) 
        {
            // Only the left button starts a drag. The offset is in the coordinates of whichever
            // control received the press.
            if( ex.Button == System.Windows.Forms.MouseButtons.Left )
            {
                this.mFormTempPosX = ex.X;
                this.mFormTempPosY = ex.Y;
                this.mMouseDownFlag = true;
            }
        }
        private void TicMouseUp( object sender, MouseEventArgs ex )
        {
            this.mMouseDownFlag = false;
        }

        private void TicWhereAreWe( object sender, MouseEventArgs ex ) 
        {
            // Any move without the left button held clears the flag, so a release that MouseUp did
            // not report still ends the drag.
            if (ex.Button == System.Windows.Forms.MouseButtons.Left 
				&& this.mMouseDownFlag)		MoveThisFormToNewPos( ex.X, ex.Y );
            else
                this.mMouseDownFlag = false;
        }

		#region ボタンイベント
		private void SoubaDirectionBtn_Click(object sender, System.EventArgs e)
		{
			// Each click advances the price band one step through the ChangeSpeed cycle and
			// updates the caption.
			DPfTickerFormStatus status	 = (DPfTickerFormStatus)this.FormStatus;

			status.MeigaraSpeed		=	ChangeSpeed( status.MeigaraSpeed );
			this.mSoubaDirectionBtn.Text = DrawArrowDirection( status.MeigaraSpeed );
        }

		private void NewsDirectionBtn_Click(object sender, System.EventArgs e)
		{
			DPfTickerFormStatus status	 = (DPfTickerFormStatus)this.FormStatus;
			// The old direction is kept so the position can be converted when the layout side
			// changes. Leftward and Stop layouts measure mNewsPosX at the first entry's left edge,
			// and rightward layouts measure it at the last entry's right edge. Adding or
			// subtracting the widths of all entries in newsList moves between the two, so the band
			// keeps its picture. Example: entries 150 and 200 wide starting at x -30 have their
			// right end at 320.
			DPfTickerFormStatus.SpeedDirection	formstatus = status.NewsSpeed;

			status.NewsSpeed			=	ChangeSpeed( status.NewsSpeed );
			this.mNewsDirectionBtn.Text	= DrawArrowDirection( status.NewsSpeed );

			// 左端に描画している時に右のボタンが押されたら
			if( formstatus == DPfTickerFormStatus.SpeedDirection.LeftLow ||
				formstatus == DPfTickerFormStatus.SpeedDirection.LeftHigh||
				formstatus == DPfTickerFormStatus.SpeedDirection.Stop )
			{
				if( status.NewsSpeed == DPfTickerFormStatus.SpeedDirection.RightLow ||
					status.NewsSpeed == DPfTickerFormStatus.SpeedDirection.RightHigh )
				{
					foreach( TickerNews tn in newsList )
						this.mNewsPosX += tn.Size;
					return ;
				}
			}

			// 右端に描画している時に左のボタンが押されたら
			if( formstatus == DPfTickerFormStatus.SpeedDirection.RightLow ||
				formstatus == DPfTickerFormStatus.SpeedDirection.RightHigh )
			{
				if( status.NewsSpeed == DPfTickerFormStatus.SpeedDirection.LeftLow ||
					status.NewsSpeed == DPfTickerFormStatus.SpeedDirection.LeftHigh||
					status.NewsSpeed == DPfTickerFormStatus.SpeedDirection.Stop )
				{
					int size = this.newsList.Count;
					for( int i=size-1; i>=0; i-- )
						this.mNewsPosX -= ((TickerNews)this.newsList[i]).Size;
				}
			}
		}
		#endregion

		#region 状態変遷
		/// <summary>
		/// 状態を変更します.
		/// </summary>
		/// <returns></returns>
		private DPfTickerFormStatus.SpeedDirection ChangeSpeed( DPfTickerFormStatus.SpeedDirection speed )
		{
			// Cycle is LeftLow, LeftHigh, RightLow, RightHigh, Stop, then LeftLow again. So one
			// click switches from left to right layouts, and one switches from right layouts to
			// Stop. Any value outside the enum gives Stop.
			switch ( speed )
			{
				case DPfTickerFormStatus.SpeedDirection.LeftLow:
					return DPfTickerFormStatus.SpeedDirection.LeftHigh;
				case DPfTickerFormStatus.SpeedDirection.LeftHigh:
					return DPfTickerFormStatus.SpeedDirection.RightLow;
				case DPfTickerFormStatus.SpeedDirection.RightLow:
					return DPfTickerFormStatus.SpeedDirection.RightHigh;
				case DPfTickerFormStatus.SpeedDirection.RightHigh:
					return DPfTickerFormStatus.SpeedDirection.Stop;
				case DPfTickerFormStatus.SpeedDirection.Stop:
					return DPfTickerFormStatus.SpeedDirection.LeftLow;
			}

			return DPfTickerFormStatus.SpeedDirection.Stop;
		}

		private  string DrawArrowDirection( DPfTickerFormStatus.SpeedDirection speed )
		{
			// Values outside the enum give an empty caption.
			switch( speed ) 
			{
				case DPfTickerFormStatus.SpeedDirection.LeftLow:
					return LEFT_LOW_ARROW;
				case DPfTickerFormStatus.SpeedDirection.LeftHigh:
					return LEFT_HIGH_ARROW;
				case DPfTickerFormStatus.SpeedDirection.RightLow:
					return RIGHT_LOW_ARROW;
				case DPfTickerFormStatus.SpeedDirection.RightHigh:
					return RIGHT_HIGH_ARROW;
				case DPfTickerFormStatus.SpeedDirection.Stop:
					return STOP_ARROW;
			}
			return "";
		}

		private int GetScrollWidth( DPfTickerFormStatus.SpeedDirection speed )
		{
			// Returns -1, -2, +1, +2 or 0 pixels per tick; negative values move text left. At a 20
			// ms tick this is nominally 50 or 100 px per second.
			switch( speed ) 
			{
				case DPfTickerFormStatus.SpeedDirection.LeftLow:
					return SCROLL_WIDTH * (-1);
				case DPfTickerFormStatus.SpeedDirection.LeftHigh:
					return SCROLL_WIDTH * (-1) * 2;
				case DPfTickerFormStatus.SpeedDirection.RightLow:
					return SCROLL_WIDTH;
				case DPfTickerFormStatus.SpeedDirection.RightHigh:
					return SCROLL_WIDTH * 2;
				case DPfTickerFormStatus.SpeedDirection.Stop:
					return 0;
			}
			return 0;
		}
		#endregion
		#endregion

		#region マウスイベント
		/// <summary>
		///	フォームを移動させます
		/// </summary>
		/// <param name="posX"></param>
		/// <param name="posY"></param>
		private void MoveThisFormToNewPos( int posX, int posY )
		{
			DPfTickerFormStatus status = ( DPfTickerFormStatus )this.FormStatus;
			
			// Moves the window by the cursor's shift since mouse-down, measured within the same
			// control, and adds it to the position held in the form status.
			this.Location = new Point( status.Location.X + posX - mFormTempPosX, status.Location.Y + posY - mFormTempPosY );
		}
		#endregion
		
		#region 見出し帯の初期化
		/// <summary>
		///	配列の初期化をします
		/// </summary>
		private void InitializeTickerList()
		{
			// Both lists come from the stored ticker setup. Entries are null-checked wherever
			// these lists are walked in this class.
			DPfTickerSetupInfo tickerSetupInfo = new DPfTickerSetupInfo();

			this.fixedMeigaraList = tickerSetupInfo.CreateTickerSetupItem( DPfTickerSetupInfo.TABLE.TICKER_ENTRY_FIXED );
			this.tickerMeigaraList = tickerSetupInfo.CreateTickerSetupItem( DPfTickerSetupInfo.TABLE.TICKER_ENTRY );
		}

		/// <summary>
		///	配列の値をもとに描画する内容を決めます
		/// </summary>
		private void GetTickerInitializeView()
		{
			// Labels are laid left to right from x 50, with 40 px between them, each using its
			// AutoSize width after its text is set.
			int		left = 50;
			int		space = 40;
			// 固定銘柄表記のタイトルを表示させます
			int idx = 0;
			// idx counts only non-null entries, so labels fill from the first one, and any labels
			// beyond the non-null count keep their empty text.
			foreach( DPfTickerSetupInfo.TickerMeigara itemdata in this.fixedMeigaraList )
			{
                if (itemdata != null)
                {
                    this.mFixedMeigaraValueLbl[idx].Text = itemdata.ToString();
                    this.mFixedMeigaraValueLbl[idx].AutoSize = true;
                    this.mFixedMeigaraValueLbl[idx].Location = new Point(left, 1);
                    this.mFixedMeigaraValueLbl[idx].Font = new System.Drawing.Font("MS UI Gothic", 9f, FontStyle.Bold);
                    left += mFixedMeigaraValueLbl[idx].Width + space;

                    idx++;
                }
			}
			
			// 相場帯めの画像を作ります
			Bitmap bmpp = new Bitmap( this.mSoubaPbx.Width, this.mSoubaPbx.Height );
			// The price band bitmap is replaced by a blank one in the background color; the next
			// tick redraws the texts on it.
			Graphics gp = Graphics.FromImage( bmpp );

			// 相場帯を背景色で塗りつぶします
			gp.Clear( mSetupColor.GetColorCode(
				COLOR_W_ID,
				COLOR_K_ID,
                ((int)COLOR_TYPE.PL_BACK).ToString()));


			// Image画像をmSoubaPbxに張り付けます
			this.mSoubaPbx.Image = bmpp;
		}
		#endregion

		#region お知らせ帯の初期化
		/// <summary>
		///	お知らせ帯を初期化します
		/// </summary>
		private void InitializeNewsList()
		{
			// Resets the first-refresh state, so the news band stays blank until a new batch of
			// refresh-flagged headlines has gone quiet. Setting mTopIdx to TOP_INIT_LAST makes the
			// first GetNextIndex call start from the newest five.
			this.mFirstRefresh = false;
			this.mFirstRefreshReceiving = false;
			this.mFirstRefreshCounter = 0;

			this.newsInfoList.Clear();
			this.newsList.Clear();

			this.mTopIdx = TOP_INIT_LAST;

			DPfTickerNewsInfoDataBuffer buffer	= new DPfTickerNewsInfoDataBuffer();

			// お知らせ帯の画像を作ります
			Bitmap bmpn	= new Bitmap( this.mNewsPbx.Width, this.mNewsPbx.Height );
			Graphics gn	= Graphics.FromImage( bmpn  );
			
			gn.Clear(
				mSetupColor.GetColorCode(
				COLOR_W_ID,
				COLOR_K_ID,
                ((int)COLOR_TYPE.NEWS_BACK).ToString()));
			
			
			this.mNewsPbx.Image = bmpn;

			mNewsPosX = 0;
			// The search code is fetched only when news is chosen, using the stored genre choice.
			mNewsChoice = buffer.NewsChoice;

			if( mNewsChoice == true )
			{
                this.mNewsSearchCode = buffer.GetNewsSearchCode(buffer.GenreChoice);
			}
			else
			{
				this.mNewsSearchCode = "";
			}
		}
		#endregion

		#region CreateRequestContext
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
            // Fixed stocks are requested before ticker stocks, one request per non-null entry, so
            // a code that appears in both lists is requested twice.
            DGPLRequestContext req;
            // ---------------------------------------------
            // まず、固定銘柄を登録している場合は登録します
            // ---------------------------------------------
            foreach (DPfTickerSetupInfo.TickerMeigara meigara in fixedMeigaraList)
				if( meigara != null )
				{
					req = CreatePLRequestContext( meigara.StockCode );
					if( req != null )	requestContextArray.Add( req );
				}

            // --------------------------------------------
            // その後、ティッカー銘柄を登録します
            //---------------------------------------------
            foreach (DPfTickerSetupInfo.TickerMeigara meigara in tickerMeigaraList)
            {
                if (meigara != null)
                {
                    req = CreatePLRequestContext(meigara.StockCode);
                    if (req != null)
                        requestContextArray.Add(req);
                }
			}

            // -------------------------
            // ------お知らせ帯-----
            // -------------------------
            DGNewsRequestContext newsReq;

			// The news request asks for DGToday and is added only when news is chosen and the
			// search code is not empty.
			if( mNewsChoice && mNewsSearchCode != "" )
            {
                newsReq = new DGNewsRequestContext(mNewsSearchCode, DSystemStatus.Instance.DGToday, true);
                if (newsReq != null)
                    requestContextArray.Add(newsReq);
            }
        }
		
		/// <summary>
		///	付加情報のみの登録
		/// </summary>
		/// <param name="stockCode"></param>
		/// <returns></returns>
		protected DGPLRequestContext	CreatePLRequestContext( string stockCode )
		{
			// Builds a "Price-Start" request for the code. A NullReferenceException during
			// construction gives null, which CreateRequestContext skips.
			try
			{
				DGPLRequestContext req = new DGPLRequestContext();
				req.ReqType = "Price-Start";
				req.StockCode = stockCode;
                               
				return req;
			}
			catch( System.NullReferenceException )
			{
				return null;
			}
		}
		#endregion

		#region CreateModel
		protected override	DModel	CreateModel(DRequestContext req)
		{
			// Price requests are matched to a stock through Find; unknown codes and trade types
			// not listed below give null. The ITAYOSE and GENBUTU…ITA types get the itayose model,
			// and the other listed types get the zaraba model.
			if( req is DGPLRequestContext )
			{
				DGPLRequestContext _req = (DGPLRequestContext)req;
				DPfTickerSetupInfo.TickerMeigara meigara = Find( _req.StockCode );
				
				if( meigara == null ) return null;

				switch( meigara.TradeType.TradeType )
				{
					case DTradeType.TRADE_TYPE.ITAYOSE:							// 板寄せデータ
					case DTradeType.TRADE_TYPE.GENBUTUITA:
					case DTradeType.TRADE_TYPE.GENBUTUITAREAL:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA:				// 現物(海外)
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA_REAL:			// 現物(海外)【リアルタイム】
						return new DGPLItayoseModel( req );

					case DTradeType.TRADE_TYPE.ZARABA:							// ザラ場
					case DTradeType.TRADE_TYPE.ZARABA_ALLDAY:					// ザラ場(全日)
					case DTradeType.TRADE_TYPE.KAIGAI:							// 海外
					case DTradeType.TRADE_TYPE.KAIGAIREAL:						// 海外【リアルタイム】
					case DTradeType.TRADE_TYPE.GENBUTU:							// 現物
					case DTradeType.TRADE_TYPE.GENBUTUREAL:						// 現物【リアルタイム】
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI:					// 現物(海外)
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_REAL:				// 現物(海外)【リアルタイム】
					case DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL:				// 現物(クリック)【リアルタイム】
					case DTradeType.TRADE_TYPE.YEN:								// 円建て
					case DTradeType.TRADE_TYPE.YENREAL:							// 円建て【リアルタイム】
					case DTradeType.TRADE_TYPE.NYYEN:							// NY終値円換算
					case DTradeType.TRADE_TYPE.NYYENREAL:						// NY終値円換算【リアルタイム】
					case DTradeType.TRADE_TYPE.INDEX:							// 指数
					case DTradeType.TRADE_TYPE.INDEXREAL:						// 指数【リアルタイム】
						return new DGPLZarabaModel( req );
				}
			}
			else if( req is DGNewsRequestContext )	return new DGNewsModel( req );			// お知らせ帯

			return null;
		}


        /// <summary>
        /// ティッカー銘柄を検索します
        /// </summary>
        /// <param name="stockCode">受け取りの銘柄コード</param>
        /// <returns></returns>
        private DPfTickerSetupInfo.TickerMeigara Find(string stockCode)
        {
            // Searches the fixed list first, so a code in both lists resolves to its fixed entry;
            // FindArray returns both entries instead.
            DPfTickerSetupInfo.TickerMeigara item = null;

            // 固定銘柄内を検索
            item = Find(fixedMeigaraList, stockCode);
            if (item != null)
                return item;

            // ティッカー銘柄内を検索
            item = Find(tickerMeigaraList, stockCode);
            return item;
        }

		/// <summary>
		///	銘柄セットアップを検索します
		/// </summary>
		/// <param name="stockCode"></param>
		/// <returns></returns>
		private DPfTickerSetupInfo.TickerMeigara Find(ArrayList tickerMeigara, string stockCode )
		{
			foreach( DPfTickerSetupInfo.TickerMeigara item in tickerMeigara )
                if (item != null)
				    if( item.StockCode == stockCode )
					    return item;

			return	null;
        }

		private ArrayList FindArray( string stockCode )
		{
			// Collects every entry with the code from both lists, so a single model update fills
			// duplicate entries alike.
			ArrayList	array = new ArrayList();

			foreach( DPfTickerSetupInfo.TickerMeigara item in fixedMeigaraList )
				if( item != null && item.StockCode == stockCode )
					array.Add( item );

			foreach( DPfTickerSetupInfo.TickerMeigara item in tickerMeigaraList )
				if( item != null && item.StockCode == stockCode )
					array.Add( item );

			return	array;
		}		
		#endregion

		#region SetUpModel
		/// <summary>
		/// モデルをセットアップします。
		/// </summary>
		/// <param name="model">セットアップするモデル</param>
		protected override void SetUpModel( DModel model )
		{
			// Itayose models report each session's price through a separate callback. Each is
			// routed to a ClosePrice handler that sets the field label, while all date callbacks
			// share DataDate. Zaraba models use one price handler for both close and current
			// prices, and ZARABA_ALLDAY stocks subscribe to FDayChanged instead of DayChanged.
			if( model is DGPLItayoseModel )
			{
				DGPLItayoseModel pl	= (DGPLItayoseModel)model;
				pl.DayChanged	+= new EventHandler( DayChange );
				pl.DateCallBack11 += new DPLModel.PLDetailsDelegate( DataDate );
				pl.DateCallBack12 += new DPLModel.PLDetailsDelegate( DataDate );
				pl.DateCallBack13 += new DPLModel.PLDetailsDelegate( DataDate );
				pl.DateCallBack21 += new DPLModel.PLDetailsDelegate( DataDate );
				pl.DateCallBack22 += new DPLModel.PLDetailsDelegate( DataDate );
				pl.DateCallBack23 += new DPLModel.PLDetailsDelegate( DataDate );
				pl.DateCallBack31 += new DPLModel.PLDetailsDelegate( DataDate );
				pl.TimeCallBack11 += new DPLModel.PLDetailsDelegate( DataTime );
				pl.ContractMonthCallBack	+= new DPLModel.PLDetailsDelegate( ContractMonth );
				pl.NetChgCallBack			+= new DPLModel.PLDetailsDelegate( NetChange );
				pl.CurrentPriceCallBack11	+= new DPLModel.PLDetailsDelegate( ClosePrice11 );
				pl.CurrentPriceCallBack12	+= new DPLModel.PLDetailsDelegate( ClosePrice12 );
				pl.CurrentPriceCallBack13	+= new DPLModel.PLDetailsDelegate( ClosePrice13 );
				pl.CurrentPriceCallBack21	+= new DPLModel.PLDetailsDelegate( ClosePrice21 );
				pl.CurrentPriceCallBack22	+= new DPLModel.PLDetailsDelegate( ClosePrice22 );
				pl.CurrentPriceCallBack23	+= new DPLModel.PLDetailsDelegate( ClosePrice23 );
				pl.CurrentPriceCallBack31	+= new DPLModel.PLDetailsDelegate( ClosePrice31 );
				pl.ClosePriceCallBack11		+= new DPLModel.PLDetailsDelegate( ClosePrice11 );
			}
			else if( model is DGPLZarabaModel )
			{
				DGPLZarabaModel pl = (DGPLZarabaModel)model;
				pl.DateCallBack				+= new DPLModel.PLDetailsDelegate( DataDate );
				pl.TimeCallBack				+= new DPLModel.PLDetailsDelegate( DataTime );
				pl.ContractMonthCallBack	+= new DPLModel.PLDetailsDelegate( ContractMonth );
				pl.ClosePriceCallBack		+= new DPLModel.PLDetailsDelegate( ClosePrice );
				pl.CurrentPriceCallBack		+= new DPLModel.PLDetailsDelegate( ClosePrice );
				pl.NetChgCallBack			+= new DPLModel.PLDetailsDelegate( NetChange );
				DPfTickerSetupInfo.TickerMeigara meigara = Find( pl.StockCode );

				if( meigara != null )
					if( meigara.TradeType.TradeType == DTradeType.TRADE_TYPE.ZARABA_ALLDAY )
						pl.FDayChanged	+= new EventHandler( DayChange );
					else
						pl.DayChanged	+= new EventHandler( DayChange );
			}
			else if( model is DNewsModel )
			{
				// News models deliver each headline to ReceiveHeadLine.
				DNewsModel news = (DNewsModel)model;
				news.ReceiveHeadLineCallBack	+= new DNewsModel.ReceiveHeadLineDelegate( ReceiveHeadLine );
			}
		}

		/// <summary>
		/// モデルをアンセットアップします。
		/// </summary>
		/// <param name="model">アンセットアップするモデル</param>
		protected override 	void UnSetUpModel( DModel model )
		{
			// Mirrors SetUpModel. Removing a new delegate of the same method works because
			// delegate removal matches by target and method, and removing one that was never added
			// has no effect.
			if( model is DGPLItayoseModel )
			{
				DGPLItayoseModel pl	= (DGPLItayoseModel)model;
				pl.DayChanged	-= new EventHandler( DayChange );
				pl.DateCallBack11 -= new DPLModel.PLDetailsDelegate( DataDate );
				pl.DateCallBack12 -= new DPLModel.PLDetailsDelegate( DataDate );
				pl.DateCallBack13 -= new DPLModel.PLDetailsDelegate( DataDate );
				pl.DateCallBack21 -= new DPLModel.PLDetailsDelegate( DataDate );
				pl.DateCallBack22 -= new DPLModel.PLDetailsDelegate( DataDate );
				pl.DateCallBack23 -= new DPLModel.PLDetailsDelegate( DataDate );
				pl.DateCallBack31 -= new DPLModel.PLDetailsDelegate( DataDate );
				pl.TimeCallBack11 -= new DPLModel.PLDetailsDelegate( DataTime );
				pl.ContractMonthCallBack	-= new DPLModel.PLDetailsDelegate( ContractMonth );
				pl.NetChgCallBack			-= new DPLModel.PLDetailsDelegate( NetChange );
				pl.CurrentPriceCallBack11	-= new DPLModel.PLDetailsDelegate( ClosePrice11 );
				pl.CurrentPriceCallBack12	-= new DPLModel.PLDetailsDelegate( ClosePrice12 );
				pl.CurrentPriceCallBack13	-= new DPLModel.PLDetailsDelegate( ClosePrice13 );
				pl.CurrentPriceCallBack21	-= new DPLModel.PLDetailsDelegate( ClosePrice21 );
				pl.CurrentPriceCallBack22	-= new DPLModel.PLDetailsDelegate( ClosePrice22 );
				pl.CurrentPriceCallBack23	-= new DPLModel.PLDetailsDelegate( ClosePrice23 );
				pl.CurrentPriceCallBack31	-= new DPLModel.PLDetailsDelegate( ClosePrice31 );
				pl.ClosePriceCallBack11		-= new DPLModel.PLDetailsDelegate( ClosePrice11 );
			}
			else if( model is DGPLZarabaModel )
			{
				DGPLZarabaModel pl = (DGPLZarabaModel)model;
				pl.DayChanged	-= new EventHandler( DayChange );
				pl.DateCallBack				-= new DPLModel.PLDetailsDelegate( DataDate );
				pl.TimeCallBack				-= new DPLModel.PLDetailsDelegate( DataTime );
				pl.ContractMonthCallBack	-= new DPLModel.PLDetailsDelegate( ContractMonth );
				pl.ClosePriceCallBack		-= new DPLModel.PLDetailsDelegate( ClosePrice );
				pl.CurrentPriceCallBack		-= new DPLModel.PLDetailsDelegate( ClosePrice );
				pl.NetChgCallBack			-= new DPLModel.PLDetailsDelegate( NetChange );
				DPfTickerSetupInfo.TickerMeigara meigara = Find( pl.StockCode );
			
				if( meigara != null )
					if( meigara.TradeType.TradeType == DTradeType.TRADE_TYPE.ZARABA_ALLDAY )
						pl.FDayChanged	-= new EventHandler( DayChange );
					else
						pl.DayChanged	-= new EventHandler( DayChange );
			}
			else if( model is DNewsModel )
			{
				DNewsModel news = (DNewsModel)model;
				news.ReceiveHeadLineCallBack	-= new DNewsModel.ReceiveHeadLineDelegate( ReceiveHeadLine );
			}
		}
		#endregion
        
        #region Update処理
        public override void UpdateBegin( DModel model )
		{
			// For price models, selects the entries to update and discards any held date or time.
			// For other models, the previous selection is emptied so that stray price callbacks
			// find nothing to write.
			if( model is DPLModel )
			{
				this.mTargetItemArray = FindArray( ((DPLModel)model).StockCode );
				this.mSaveDate = DateTime.MinValue;
				this.mSaveTime = DateTime.MinValue;
			}
			else if( this.mTargetItemArray != null ) this.mTargetItemArray.Clear();
			
		}


        /// <summary>
		/// Update完了時の処理、固定銘柄の反映が、一部抜けていましたので、
		/// 一括で反映するように変更しました。
		/// </summary>
		/// <param name="model"></param>
		public override void UpdateEnd(DModel model)
		{
			//			銘柄の更新情報を受け取り終わったら相場帯の長さを取得します
			SetSoubaTotalLength();
			// The band length is recomputed after every update, since price texts change width. If
			// any updated entry also has a fixed-list entry, the whole label row is rebuilt once.
			if( this.mTargetItemArray == null ) return;
            
			foreach( DPfTickerSetupInfo.TickerMeigara itemdata in mTargetItemArray )
			{
				DPfTickerSetupInfo.TickerMeigara meigara = Find( fixedMeigaraList, itemdata.StockCode );

				if( meigara != null)
				{
                    GetTickerInitializeView();
                    break;
                }
			}

        }
        #endregion

        /// <summary>
		///	相場帯の長さを算出します
		/// </summary>
		private void SetSoubaTotalLength()
		{
			// Sums each ticker entry's measured width, truncated to int, plus SPACE_WIDTH.
			// Example: widths 120.6 and 88.2 give 120 + 30 + 88 + 30 = 268, which SoubaView_Paint
			// uses as its wrap period.
			Graphics g = Graphics.FromImage( ((Bitmap)mSoubaPbx.Image) );
			this.mScrollSoubaTLen				= 0;

			foreach( DPfTickerSetupInfo.TickerMeigara meigara in tickerMeigaraList )
                if (meigara != null)
                    // 相場帯の長さを足していきます
                    this.mScrollSoubaTLen += (int)g.MeasureString(meigara.ToString(), this.mFont).Width + SPACE_WIDTH;
        }

		private void DayChange( object sender, EventArgs e )
		{
			// Clears every entry, fixed or ticker, that shares the model's stock code.
			if( sender is DPLModel )
			{
				DPLModel model = (DPLModel)sender;

				ArrayList array = FindArray( ((DPLModel)sender).StockCode );
				foreach( DPfTickerSetupInfo.TickerMeigara item in array )
					item.Clear();
			}
		}

        #region 価格データ受け取り動作※ここから受け取っている。
        private void SetClosePrice( DPLModel.DPLDetails d, string fieldStr )
        {
            // Writes the price into each selected entry whose contract month index matches, and
            // marks it updated. An empty fieldStr leaves the entry's existing field label in
            // place.
            foreach ( DPfTickerSetupInfo.TickerMeigara item in mTargetItemArray )
            {
                if ( item.ContractMonthIndex == d.ContractMonthIndex )
                {
                    if ( fieldStr.Length != 0 ) item.FieldStr = fieldStr;
                    item.Price = d;
                    item.Status = DPfTickerSetupInfo.TickerMeigara.STATUS.UPDATE;
                }
            }
        }
        
        /// <summary>
        /// Each session callback passes its own label; the plain ClosePrice passes an empty label,
        /// so the stored label is kept.
        /// </summary>
        private void ClosePrice( object sender, DPLModel.DPLDetails d ) { SetClosePrice( d, "" ); }
        private void ClosePrice11( object sender, DPLModel.DPLDetails d ) { SetClosePrice( d, "前場１" ); }
        private void ClosePrice12( object sender, DPLModel.DPLDetails d ) { SetClosePrice( d, "前場２" ); }
        private void ClosePrice13( object sender, DPLModel.DPLDetails d ) { SetClosePrice( d, "前場３" ); }
        private void ClosePrice21( object sender, DPLModel.DPLDetails d ) { SetClosePrice( d, "後場１" ); }
        private void ClosePrice22( object sender, DPLModel.DPLDetails d ) { SetClosePrice( d, "後場２" ); }
        private void ClosePrice23( object sender, DPLModel.DPLDetails d ) { SetClosePrice( d, "後場３" ); }
        private void ClosePrice31( object sender, DPLModel.DPLDetails d ) { SetClosePrice( d, "引け後" ); }

        private void NetChange( object sender, DPLModel.DPLDetails d )
		{
			// Same matching rule as SetClosePrice, for the net change value.
			foreach( DPfTickerSetupInfo.TickerMeigara item in mTargetItemArray )
				if( item.ContractMonthIndex == d.ContractMonthIndex )
				{
					item.NetChange = d;
					item.Status = DPfTickerSetupInfo.TickerMeigara.STATUS.UPDATE;
				}
		}

		private void DataDate( object sender, DPLModel.DPLDetails d )
		{
			// An unparsable date becomes MinValue. The date goes to selected entries with a
			// matching contract month index, or whose trade type has no contract month. If none
			// matched, it stays in mSaveDate for ContractMonth; a blank value clears the held
			// date.
			string val = d.Val.Trim();

			if( val != "" )
			{
				DateTime tmpDate = DateTime.MinValue;
				try
				{
					tmpDate = DFormatDateTime.ToDate( val );
				}
				catch( System.FormatException )
				{}
				this.mSaveDate = tmpDate;
				foreach( DPfTickerSetupInfo.TickerMeigara item in mTargetItemArray )
					if( item.ContractMonthIndex == d.ContractMonthIndex || ! item.TradeType.ContractMonthExist )
					{
						item.Date = tmpDate;
						this.mSaveDate = DateTime.MinValue;
					}
			}
			else	this.mSaveDate = DateTime.MinValue;
		}
		private void DataTime( object sender, DPLModel.DPLDetails d )
		{
			// Works like DataDate for the time, except entries are matched by contract month index
			// only.
			string val = d.Val.Trim();

			if( val != "" )
			{
				DateTime tmpDate = DateTime.MinValue;
				try
				{
					tmpDate = DFormatDateTime.ToTime( val );
				}
				catch( System.FormatException )
				{}
				this.mSaveTime = tmpDate;
				
				foreach( DPfTickerSetupInfo.TickerMeigara item in mTargetItemArray )
					if( item.ContractMonthIndex == d.ContractMonthIndex )
					{
						item.Time = tmpDate;
						this.mSaveTime = DateTime.MinValue;
					}
			}
			else	this.mSaveTime = DateTime.MinValue;
		}

		private void ContractMonth( object sender, DPLModel.DPLDetails d )
		{
			// For ZARABA_ALLDAY entries, a NEAR entry takes the month reported with index 1. A FAR
			// entry moves to any later month, e.g. from 3 to 6, and drops its price, change and
			// time. Any entry whose month equals the value then takes this index and the held date
			// and time. An entry with month "0" takes index 0 and the held time only.
			foreach( DPfTickerSetupInfo.TickerMeigara item in mTargetItemArray )
			{
				if( item.TradeType.TradeType == DTradeType.TRADE_TYPE.ZARABA_ALLDAY )
				{
					if( item.PeriodStatus == DPfTickerSetupInfo.TickerMeigara.PERIOD_STATUS.NEAR &&
						d.ContractMonthIndex == 1 )
						item.ContractMonth = d.Val;

					if( item.PeriodStatus == DPfTickerSetupInfo.TickerMeigara.PERIOD_STATUS.FAR &&
						Convert.ToInt32( item.ContractMonth ) < Convert.ToInt32( d.Val ))
					{
						item.ContractMonth = d.Val;
						item.NetChange = null;
						item.Price = null;
						item.Time = DateTime.MinValue;
						item.ContractMonthIndex = d.ContractMonthIndex;
					}
				}

				if( item.ContractMonth == d.Val )
				{
					item.ContractMonthIndex = d.ContractMonthIndex;
					if( mSaveDate != DateTime.MinValue ) item.Date = mSaveDate;
					if( mSaveTime != DateTime.MinValue ) item.Time = mSaveTime;
				}
				else if( item.ContractMonth == "0" )
				{
					item.ContractMonthIndex = 0;
					if( mSaveTime != DateTime.MinValue ) item.Time = mSaveTime;
				}
			}
			// Held values apply to this contract month callback only, so both are cleared after
			// all entries are handled.
			mSaveDate = DateTime.MinValue;
			mSaveTime = DateTime.MinValue;
		}
		#endregion

		private void ReceiveHeadLine( DNewsModel.DNewsDetail d )
		{
			if( d.SyoriKbn == "D" ) return;		// 削除ニュースは表示しない

			Graphics g = Graphics.FromImage( mNewsPbx.Image );
			// Measures the same text that TickerNews.ToString produces, plus SPACE_WIDTH, so the
			// stored Size is the entry's step on the news band.
			int size = (int)g.MeasureString( DFormatDateTime.ToString( d.ReceiveDate, "MM/dd HH:mm" ) + " " + d.HeadLine, this.mFont ).Width + SPACE_WIDTH;
			TickerNews tn = new TickerNews( d.ReceiveDate, d.HeadLine, size );

            // リフレッシュフラグがたたったニュースは、お知らせ帯初回表示時はムシして、
            // 配信中はリストの更新だけして表示をガラッと変更する
            // さらに、ニュース重複対策。配信をリフレッシュフラグを持っているニュース
            // で2回、バラバラに顧客属で受け取ると、ニュースの並びにヌけがでたので、
            // 初めて、CO属で受け取った場合は、リストを全削除する
            if (d.RefreshFlg)
            {
				// Once the first refresh window has closed, refresh-flagged headlines are ignored.
				if ( mFirstRefresh )
					return;

				// Each refresh headline restarts the quiet period counted by RefreshDataCheck.
				mFirstRefreshReceiving = true;
				mFirstRefreshCounter = 0;

                // お知らせをもう受信済みかどうかの判別
				if ( newsInfoList.Count > MAX_NEWS_RECODE )
				{
					TickerNews dateTimeComp = (TickerNews) this.newsInfoList[0];

					// 見出の日時とニュース時刻を比較
					if ( tn.DateTime > dateTimeComp.DateTime )
						this.newsInfoList.Clear();
					else
						return;
				}

                // Refresh headlines go to the front, so a batch ends up in reverse of arrival
                // order, while live headlines are appended at the end.
                newsInfoList.Insert(0, tn);
            }
            // もしリフレッシュフラグがたってなかったら、後ろに追加する
            else
                newsInfoList.Add(tn);
    }

		#region IMasterUpdatable Member

		/// <summary>
		///  マスターデータの更新通知を受け取ります
		/// </summary>
		
		public void MasterUpdate( object sender )
		{
			// Reloads only when a DPfMCLoginAFModel reports renewed contract info.
			if( sender is DPfMCLoginAFModel )
				if( ((DPfMCLoginAFModel)sender).Renew.ContractInfoM )	ViewRefresh();
		}
		#endregion

		#region IColorChangeable Member

		/// <summary>
		/// ReColor reloads colors through its own new DSetupColor rather than the passed one.
		/// </summary>
		public void ColorChange( DSetupColor setupcolor )	{ ReColor(); }

		#endregion

        /// <summary>
        /// Sets only base scaling and the name; InitializeComp builds the working controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.Name = "DPfTickerView";
        }

        #region 色設定
        private void ReColor()
        {
            // The new DSetupColor replaces the one that every later color lookup in this class
            // reads. The rest recolors the form, both bands with fresh blank bitmaps, the buttons
            // and the fixed labels, so it needs the controls from InitializeComp.
            mSetupColor = new DSetupColor(COLOR_W_ID, COLOR_K_ID);

            this.BackColor  = mSetupColor.GetColorCode(COLOR_W_ID, COLOR_K_ID, ((int)COLOR_TYPE.BACK).ToString());
            
            this.mSoubaPbx.BackColor = mSetupColor.GetColorCode(COLOR_W_ID, COLOR_K_ID, ((int)COLOR_TYPE.PL_BACK).ToString());

			// 相場帯画像の作成(色の設定)
			Bitmap	bmp = new Bitmap(
				this.mSoubaPbx.Width,
				this.mSoubaPbx.Height );
			Graphics g = Graphics.FromImage( bmp  );

			g.Clear(
				mSetupColor.GetColorCode(
				COLOR_W_ID,
				COLOR_K_ID,
                ((int)COLOR_TYPE.PL_BACK).ToString()));


			// Image画像をmSoubaPbxに張り付けます
			this.mSoubaPbx.Image = (Image)bmp;

			this.mNewsPbx.BackColor = mSetupColor.GetColorCode(
				COLOR_W_ID,
				COLOR_K_ID,
                ((int)COLOR_TYPE.NEWS_BACK).ToString());

			// お知らせ帯画像の作成(色の設定)
			Bitmap bmpn	= new Bitmap(
				this.mNewsPbx.Width,
				this.mNewsPbx.Height );
			Graphics gn	= Graphics.FromImage( bmpn  );
			
			gn.Clear(
				mSetupColor.GetColorCode(
				COLOR_W_ID,
				COLOR_K_ID,
                ((int)COLOR_TYPE.NEWS_BACK).ToString()));
			
			
			this.mNewsPbx.Image = bmpn;

			this.mSoubaDirectionBtn.ForeColor = mSetupColor.GetColorCode(
				COLOR_W_ID,
				COLOR_K_ID,
                ((int)COLOR_TYPE.PL_FIX).ToString());
			this.mNewsDirectionBtn.ForeColor = mSetupColor.GetColorCode(
				COLOR_W_ID,
				COLOR_K_ID,
                ((int)COLOR_TYPE.PL_FIX).ToString());
			
			// Fixed labels use the same PL_FIX color as the direction buttons.
			foreach( Label mFixedMeigara in mFixedMeigaraValueLbl )
				mFixedMeigara.ForeColor = mSetupColor.GetColorCode(
					COLOR_W_ID,
					COLOR_K_ID,
                    ((int)COLOR_TYPE.PL_FIX).ToString());
					#endregion
		}
		#region 分かりやすくするため、つまりウィンドウ間の橋渡し
        /// <summary>
        /// メインフォームを取ってきます
        /// </summary>
        /// <returns></returns>
        private DPfMainView GetMainView()
		{
			// メインウィンドウがオープンしているか
			DPfMainView ret = null;
            // Returns the first DPfMainView among the open views, or null when none is open.
            foreach (DView i in DViewContainer.Instance)
                if (i is DPfMainView)
                {
                    ret = (DPfMainView)i;
                    break;
                }
			return	ret;
        }
		#endregion
		#region クラス定義

			#region ニュースデータ
			/// <summary>
			/// One headline with its receive time, text and pixel width. GetNextIndex raises
			/// DispCount each time it hands the entry out, and compares it with mMinimumNewsView to
			/// decide when the entry may leave the window.
			/// </summary>
			public class TickerNews
			{
				private DateTime	mDateTime	= DateTime.MinValue;
				private string		mHeader		= "";
				private int			mDispCount	= 0;
				private bool		mDisplay	= false;
				private bool		mDeleteFlag	= false;
				private bool		mDeleted	= false;
				/// <summary>
				/// Set once from the measurement in ReceiveHeadLine; the band layout steps by it,
				/// so ToString has to keep producing the measured text.
				/// </summary>
				private int			mSize		= 0;
				/// <summary>
				/// ニュースの受信日時
				/// </summary>
				public DateTime	DateTime{ get{ return mDateTime; } }
				
				/// <summary>
				/// ニュースの見出しの文字列
				/// </summary>
				public string	Header{ get{ return mHeader; } }


				/// <summary>
				/// (このNewsの見出しが表示された回数)
				/// </summary>
				public int DispCount
				{
					get{ return mDispCount; }
					set{ mDispCount = value; }
				}

				/// <summary>
				/// このNewsが見出しに表示されているかどうかを示す値
				/// </summary>
				public bool Display
				{
					get { return mDisplay; }
					set { mDisplay = value; }
				}

				/// <summary>
				/// このNewsがIndexで管理されなくなるかどうかを示す値
				/// </summary>
				public bool DeleteFlag
				{
					get{ return mDeleteFlag; }
					set{ mDeleteFlag = value; }
				}

				/// <summary>
				/// このNewsがDeleteFlag==trueで見出し表示対象から外されたかどうかを示す値
				/// </summary>
				public bool Deleted
				{
					get{ return mDeleted; }
					set{ mDeleted = value; }
				}

				/// <summary>
				/// (ニュースの見出しの表示サイズ)
				/// </summary>
				public int	Size{ get{ return mSize; } }

				
				
				/// <summary>
				/// ニュース情報を生成するコンストラクタ
				/// </summary>
				/// <param name="dateTime">新燃からの受信日時</param>
				/// <param name="header">見出し</param>
				/// <param name="size">サイズ(ピクセル数)</param>
				public TickerNews( DateTime dateTime, string header, int size )
				{
					mDateTime		= dateTime;
					mHeader			= header;
					mSize			= size;
					this.DispCount = 0;
				}

				/// <summary>
				///	ニュースのデータ列を取得
				/// </summary>
				/// <returns></returns>
				public string GetNewsData()
				{
					string ret = "";

					// Uses the default DateTime format and two spaces, unlike the band text from
					// ToString.
					ret = mDateTime.ToString() + "  " + mHeader;

					return ret;
				}

				public override string ToString()
				{
					// Same format and separator that ReceiveHeadLine measures.
					return DFormatDateTime.ToString( mDateTime, "MM/dd HH:mm" )+ " " + mHeader;
				}

			}
		#endregion
		#endregion	

    }
}
