/*
 * Startup and teardown for the main window, plus the requests and models it runs itself. The
 * constructor hooks the socket-reconnect handler, sets the menu and creates the ticker and
 * background threads without starting them. FormLoad runs a fixed sequence: login, upgrade-folder
 * cleanup, optional version-up, news-code choice, RequestStart, two maintenance dialogs, start web
 * page, menus, forex checks and title, print settings, ticker, thread start, window restore,
 * icons, auto-download, fonts and layouts. CreateRequestContext decides which requests run, and
 * CreateModel builds one model per request type. SetUpModel attaches each model's events to this
 * form's handlers, and UnSetUpModel detaches them.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Threading;
using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfMainView の概要の説明です。
	/// </summary>
	public partial class DPfMainView : DSubMenuView
	{
		private bool mWindowViewClickFlg = false;
		private bool mReconnectedFlag = false;
		/// <summary>
		/// The constructor assigns this as the form's menu. FormLoad later calls CreateMainMenu,
		/// after login and the start page.
		/// </summary>
		private 	MainMenu mMainMenu			= new MainMenu();

		private 	MenuItem mMenuFile				= new MenuItem();
		private 	MenuItem mMenuFile_SubMenu		= new MenuItem();
		private 	MenuItem mMenuFile_LayoutReg	= new MenuItem();
		private 	MenuItem mMenuFile_LayoutCall	= new MenuItem();
		private 	MenuItem mMenuFile_SetColor		= new MenuItem();
		private 	MenuItem mMenuFile_SetPrintHF	= new MenuItem();
		private 	MenuItem mMenuFile_ReConnect	= new MenuItem();
		private 	MenuItem mMenuFile_Exit			= new MenuItem();

		private 	MenuItem mMenuEdit			= new MenuItem();
		private 	MenuItem mMenuEdit_Copy		= new MenuItem();

		private 	MenuItem mMenuView				= new MenuItem();
		private 	MenuItem mMenuView_Toolbar		= new MenuItem();
		private 	MenuItem mMenuToolbar_big		= new MenuItem();
		private 	MenuItem mMenuToolbar_small		= new MenuItem();
		private 	MenuItem mMenuToolbar_invisible	= new MenuItem();

		private 	MenuItem mMenuView_AutoFont		= new MenuItem();

		private 	MenuItem mMenuView_FontDlg		= new MenuItem();

		private		DMenuItemEx mMenuSS			= new DMenuItemEx();
		private 	MenuItem mMenuSSLine			= new MenuItem();
		private 	MenuItem mMenuSS_PortfolioSet	= new MenuItem();
		private 	MenuItem mMenuSSLine2			= new MenuItem();

		private		DMenuItemEx mMenuSS_F			= new DMenuItemEx();

		private		DMenuItemEx mMenuSB			= new DMenuItemEx();

		private 	DMenuItemEx mMenuFKH			= new DMenuItemEx();

		private		DMenuItemEx mMenuNews			= new DMenuItemEx();

		private		DMenuItemEx mMenuMarket		= new DMenuItemEx();

		/// <summary>
		/// Declared as MenuItem although it holds a DMenuItemEx, so any use of DMenuItemEx members
		/// needs a cast.
		/// </summary>
		private	MenuItem mMenuChart = new DMenuItemEx();
		private 	MenuItem mMenuChartItemNew	= new MenuItem();
		private 	MenuItem mMenuChartItemUnSequence	= new MenuItem();
		private 	MenuItem mMenuChartItemLifeBar	= new MenuItem();
		private 	MenuItem mMenuChartItemSaya		= new MenuItem();
		private 	MenuItem mMenuChartItemTenkawa	= new MenuItem();
		private 	MenuItem mMenuChartItemSeason	= new MenuItem();
		private 	MenuItem mMenuChartItemPauseLine	= new MenuItem();
		private 	MenuItem mMenuChartItemAlertSet	= new MenuItem();
		private 	MenuItem mMenuChartItemDownLoad	= new MenuItem();
		private 	MenuItem mMenuChartItemDownLoadExec	= new MenuItem();
		private 	MenuItem mMenuChartItemDownLoadSetting	= new MenuItem();
		private 	MenuItem mMenuChartItemDownLoadCompact	= new MenuItem();
		private 	MenuItem mMenuChartItemDownLoadStockListSetting	= new MenuItem();
		private 	MenuItem mMenuChartItemMyChart	= new MenuItem();
		private 	MenuItem mMenuChartItemMyChartAdd	= new MenuItem();
		private 	MenuItem mMenuChartItemMyChartCall	= new MenuItem();

		private		MenuItem	mMenuViewChart		= new DMenuItemEx();

		private	MenuItem mMenuLayout	= new MenuItem();
		private 	MenuItem mMenuLayoutReg	= new MenuItem();
		private 	MenuItem mMenuLayoutCall	= new MenuItem();

		private	MenuItem mMenuPrint		= new MenuItem();
		private 	MenuItem mMenuPrintPreview	= new MenuItem();
		private 	MenuItem mMenuPrintSettings	= new MenuItem();
		/// <summary>
		/// Stays null until FormLoad creates it and applies the margins from GetPrintMargins.
		/// </summary>
		private     PageSettings mPageSettings = null;
		/// <summary>
		/// Created empty in FormLoad if still null.
		/// </summary>
		private     PrinterSettings mPrinterSetting = null;
		private 	MenuItem mMenuPrintTest	= new MenuItem();
		private 	MenuItem mMenuFileLine1	= new MenuItem();
		private 	MenuItem mMenuFileLine2	= new MenuItem();
		private 	MenuItem mMenuPrintSet	= new MenuItem();
		private 	MenuItem mMenuFileLine3	= new MenuItem();

		private	MenuItem mMenuWindow	= new MenuItem();
		private 	MenuItem mMenuWindowArrange	= new MenuItem();
		private 	MenuItem mMenuWindowCascade	= new MenuItem();
		private 	MenuItem mMenuWindowTileHorizontal	= new MenuItem();
		private 	MenuItem mMenuWindowTileVertical	= new MenuItem();
		private 	MenuItem mMenuWindowLine1	= new MenuItem();
		private 	MenuItem mMenuWindowAutoOrderly	= new MenuItem();
		private 	MenuItem mMenuWindowDocking	= new MenuItem();
		private 	MenuItem mMenuWindowLine2	= new MenuItem();
		private 	MenuItem mMenuWindowAllClose	= new MenuItem();
		private 	MenuItem mMenuWindowLine3	= new MenuItem();
		private 	MenuItem mMenuWindowMdiList	= new MenuItem();

		private	DMenuItemEx	mMenuWeather			= new DMenuItemEx();

		private	DMenuItemEx	mMenuInfo = new DMenuItemEx();

		private	DMenuItemEx	mMenuHelp = new DMenuItemEx();
		private 	MenuItem mMenuHelp_Line1			= new MenuItem();
		private 	MenuItem mMenuHelp_Virsion			= new MenuItem();
		private 	MenuItem mMenuHelp_UserInfo			= new MenuItem();
		private 	MenuItem mMenuTicker				= new MenuItem();

		/// <summary>
		/// Starts equal to NEWS_CODE. FormLoad replaces it with one of the three codes below,
		/// chosen by service type, before RequestStart. CreateRequestContext reads it for both the
		/// headline and body requests.
		/// </summary>
		private	string	mNewsCode = "EE1";
		/// <summary>
		/// Default-service code. The PS and FX codes below are used for the personal and forex
		/// service types.
		/// </summary>
		private	string	NEWS_CODE = "EE1";
		private	string	NEWS_CODE_PS = "EE2";
		private	string	NEWS_CODE_FX = "EE3";

		/// <summary>
		/// Read from DGToday when the form is constructed. Later updates to DGToday by Login or
		/// GatewayTime do not reach this field within this file.
		/// </summary>
		private	DateTime	mNewsDate		= DSystemStatus.Instance.DGToday.Date;
		/// <summary>
		/// When true, the next CreateRequestContext builds only a one-shot news body request and
		/// clears the flag.
		/// </summary>
		private	bool		mFlagBody		= false;
		private	int			mNewsCount		= 0;

		/// <summary>
		/// Value 1 makes FormLoad open the ticker view and makes FormVisibleChanged keep this form
		/// hidden.
		/// </summary>
		private	int			mTickerFlag			= 0;
		private bool        mEndMessage         = false;

		/// <summary>
		/// Reset to the current time in Login once login succeeds.
		/// </summary>
		private DateTime mStartTime = DateTime.Now;

		public String mSnapshot_code = "";

		/// <summary>
		/// Margins are in hundredths of an inch, so 200 is 2 inches per side and the 50 below is
		/// half an inch.
		/// </summary>
		private readonly	Margins 	PRINT_MAX_MARGIN			= new Margins(200,200,200,200);
		private readonly	Margins 	PRINT_MIN_MARGIN			= new Margins(50,50,50,50);

		private	int			mHeadLinePrintMode	= 0;

		/// <summary>
		/// Native handles where zero means none is held. Dispose passes the non-zero ones among
		/// mEventPtr and mEventPtr_Compact to CloseHandle.
		/// </summary>
		private IntPtr mEventPtr = IntPtr.Zero;
		private IntPtr mEventPtr_AutoDL = IntPtr.Zero;

		private IntPtr mEventPtr_Compact = IntPtr.Zero;

		private IntPtr mEventPtr_Auto_Cpt = IntPtr.Zero;

		/*
		 * フォントサイズ設定値
		 */
		private static float[] mFontSize = new float[]{7f,8f,9f,10f,11f,12f,14f,16f,18f,20f,22f,24f,26f,28f,36f,48f,72f};

		//自動ダウンロードキャンセルフラグ
		private bool mAutoDLCancelFlag = false;

		//自動圧縮
		private bool mAutoCptCancelFlag = false;

		//次回自動圧縮を待つ場合はtrue
		private bool			mWainAutoCompact = false;

		private		bool			mAutoMsging			= false;

		private 	DateTime			mSaveDate			= DateTime.Now.Date;
		private 	DateTime			mCptSaveDate		= DateTime.Now.Date;
		private		DateTime			mDownDateTime		= DateTime.Now;
		private		DateTime			mCompactDateTime	= DateTime.Now;

		public		DLSettings	uDLSetting;

		private		string		mToolbarStatus		= "0";

		#region 銘柄彦ジャンプ
		private		NextStockBuf mNextStock = default(NextStockBuf);
		#endregion

		#region 起動引数
		/// <summary>
		/// Login compares the trimmed value with "-dl" to pick automatic login over the login
		/// dialog.
		/// </summary>
		private 	string		mArgumentStr		= "";
		#endregion

		//for FF
		private		ArrayList mExeNameList		= new ArrayList();

		/// <summary>
		/// Shared by CheckTrade_Type and ChkContract, and each one overwrites it. CheckTrade_Type
		/// runs first, so mDomesticFlg is set from its count before ChkContract replaces the value.
		/// </summary>
		private		int			mtrade_type_count	= 0;
		/// <summary>
		/// These three flags keep their true defaults unless the service is forex, where FormLoad
		/// recomputes them.
		/// </summary>
		private		bool		mDomesticFlg		= true;
		private		bool		mOptionExistFlg		= true;
		private		bool		mContractExistFlg	= true;

		/// <summary>
		/// Does none of the wiring the other constructor does: no reconnect handler, menu, threads
		/// or docking info.
		/// </summary>
		public DPfMainView()
			: base()
		{
		}

		public DPfMainView(DFormStatus fstatus)
			: base(fstatus)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			DSwitchFormArray.Instance.AddSocketReconnected(new EventHandler(SocketReconnected));

			// Must run before the menu and toolbar lines below, which use designer-created members
			// such as tlBarMain.
			InitializeComponent();

			// Default title. SetTitle may replace it for forex users.
			this.Text = Application.ProductName;

			this.Menu = mMainMenu;

			//ティッカーデリゲート
			this.mShowTicker += new ShowTickerHandler(this.ShowTicker);
			this.mShowMainView += new ShowMainViewHandler(this.ShowMainView);

			// Both threads are only constructed here. FormLoad starts them near its end, after
			// login and the startup dialogs.
			this.tkThread = new TickerThread(500);
			this.mTikTh = new System.Threading.Thread(new System.Threading.ThreadStart(this.tkThread.Run));

			this.anThread = new AnotherThread(500);
			this.mAnTh = new System.Threading.Thread(new System.Threading.ThreadStart(this.anThread.Run));

			this.tlBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tlBtn_Click);

			// ドッキング用のクラスを初期化
			mDockingInfo = new DockingInfo(this);
		}

		~DPfMainView()
		{
		}

		protected override void Dispose( bool disposing )
		{
			// The handles are closed before base.Dispose, whatever the value of disposing.
			if (this.mEventPtr != IntPtr.Zero) DPfMainView.CloseHandle(this.mEventPtr);
			if (this.mEventPtr_Compact != IntPtr.Zero) DPfMainView.CloseHandle(this.mEventPtr_Compact);

			// A new delegate for the same method and target compares equal to the one added in the
			// constructor, so this removes that registration.
			DSwitchFormArray.Instance.RemoveSocketReconnected(new EventHandler(SocketReconnected));

			base.Dispose( disposing );
		}

		#region リクエスト作成

		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			mReconnectedFlag = false;
			// A pending body request takes the whole cycle, so headlines, signals and
			// certification are not requested in the same call.
			if(mFlagBody)
			{
				// One-shot request for the body of the current news code on mNewsDate.
				DRequestContext reqNewsBody = new DGNewsBodyRequestContext(mNewsCode, mNewsDate,"4",false);
				reqNewsBody.OneShotFlg = true;
				// Cleared here so only one body request is produced per setting of the flag.
				mFlagBody		= false;
				requestContextArray.Add(reqNewsBody);
			}
			else
			{
				if(!mReconnectedFlag)
				{
					DMasterSignalRequestContext  reqMas  = new DMasterSignalRequestContext();
					requestContextArray.Add(reqMas);

					DUserSignalRequestContext  reqUser  = new DUserSignalRequestContext();
					requestContextArray.Add(reqUser);
				}

				// Certification is requested on each non-body cycle and carries the logged-in user
				// and group IDs.
				DDGCertificationRequestContext reqDG = new DDGCertificationRequestContext();
				DPfMainFormStatus mfstatus = (DPfMainFormStatus)this.FormStatus;

				reqDG.UserID		= DSystemStatus.Instance.UserID;
				reqDG.GroupID		= DSystemStatus.Instance.GroupID;

				requestContextArray.Add(reqDG);

				// Headline request for the current news code on the gateway-derived current day.
				DRequestContext reqNews
					= new DGNewsRequestContext(mNewsCode,DSystemStatus.Instance.DGToday,true);

				requestContextArray.Add(reqNews);

				mFlagBody = false;
			}
		}

		#endregion

		#region モデルの生成/解放

		/// <summary>
		/// Maps each request type to its model. Any other request type yields null.
		/// </summary>
		protected override DModel CreateModel(DRequestContext req)
		{
			if(req is DMasterSignalRequestContext)
			{
				return new DMasterSignalModel(req);
			}
			else if(req is DGNewsRequestContext)
			{
				return new DGNewsModel(req);
			}
			else if(req is DGNewsBodyRequestContext)
			{
				return new DGNewsBodyModel(req);
			}
			else if(req is DUserSignalRequestContext)
			{
				return new DUserSignalModel(req);
			}
			else if(req is DDGCertificationRequestContext)
			{
				return new DDGCertificationModel(req);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Each model type gets exactly the handlers that UnSetUpModel removes. A handler added
		/// here must be removed there too, or the model keeps a reference to this form.
		/// </summary>
		protected override void SetUpModel(DModel model)
		{
			if(model is DMasterSignalModel)
			{
				DMasterSignalModel model1 = (DMasterSignalModel)model;

				model1.GatewayTime += new GatewayTimeEventHandler(GatewayTime);
				model1.MasterSignal += new MasterSignalEventHandler(MasterSignal);
			}
			else if(model is DGNewsModel)
			{
				DGNewsModel model1 = (DGNewsModel)model;

				model1.HeadLineCallBack += new DNewsModel.HeadLineDelegate(HeadLine);
			}
			else if(model is DGNewsBodyModel)
			{
				DGNewsBodyModel model1 = (DGNewsBodyModel)model;

				model1.NewsBodyCallBack += new DNewsBodyModel.NewsBodyDelegate(UrgentBody);
			}
			else if(model is DUserSignalModel)
			{
				DUserSignalModel model1 = (DUserSignalModel)model;

				model1.UserSignal += new UserSignalEventHandler(UserSignal);
			}
			else if(model is DDGCertificationModel)
			{
				DDGCertificationModel model1 = (DDGCertificationModel)model;

				model1.DGCertification += new DGCertificationEventHandler(DGCertification);
			}
		}

		/// <summary>
		/// Removal works with new delegates because delegate equality compares the target and the
		/// method.
		/// </summary>
		protected override void UnSetUpModel(DModel model)
		{
			if(model is DMasterSignalModel)
			{
				DMasterSignalModel model1 = (DMasterSignalModel)model;

				model1.GatewayTime -= new GatewayTimeEventHandler(GatewayTime);
				model1.MasterSignal -= new MasterSignalEventHandler(MasterSignal);
			}
			else if(model is DGNewsModel)
			{
				DGNewsModel model1 = (DGNewsModel)model;

				model1.HeadLineCallBack -= new DNewsModel.HeadLineDelegate(HeadLine);
			}
			else if(model is DGNewsBodyModel)
			{
				DGNewsBodyModel model1 = (DGNewsBodyModel)model;

				model1.NewsBodyCallBack -= new DNewsBodyModel.NewsBodyDelegate(UrgentBody);
			}
			else if(model is DUserSignalModel)
			{
				DUserSignalModel model1 = (DUserSignalModel)model;

				model1.UserSignal -= new UserSignalEventHandler(UserSignal);
			}
			else if(model is DDGCertificationModel)
			{
				DDGCertificationModel model1 = (DDGCertificationModel)model;

				model1.DGCertification -= new DGCertificationEventHandler(DGCertification);
			}
		}

		#endregion

		#region タイムアウトポップアップ

		/// <summary>
		/// News models get a fixed title and other models use the window text. Answering No removes
		/// the model. Yes leaves it registered.
		/// </summary>
		public override void RequestTimeOut(DModel model)
		{
			string title = "";
			if((model is DGNewsModel) || (model is DGNewsBodyModel))
			{
				title = "お知らせ(障害連絡用)";
			}
			else
			{
				title = this.Text;
			}
			DialogResult d = DSystemStatus.Instance.ShowMessage("リクエストタイムアウト:\n" + title + "\nリトライしますか？",Application.ProductName,
				MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			if(d == DialogResult.No)
			{
				RemoveModel(model);
			}
		}

		#endregion

		#region フォーム起動時/終了時

		/// <summary>
		/// Startup order matters. Login must succeed before anything else. mNewsCode must be set
		/// before RequestStart. Both maintenance checks must pass before any window is built.
		/// </summary>
		private	void FormLoad(object sender, System.EventArgs e)
		{
			// A failed login stops the whole process rather than just closing this form.
			if(!Login())
			{
				ExitSystem();
				// The process ends here: this handler runs while the window is still being
				// created, and a form disposed by ExitSystem cannot finish being shown.
				Environment.Exit(0);
				return;
			}

			//アップグレード用フォルダを消しておく
			//「e-profitUpdate」に変わっていたため追加
			if(Directory.Exists(UPDATE_PG_FOLDER_NAME)) Directory.Delete(UPDATE_PG_FOLDER_NAME, true);
			// The three update folders are deleted recursively on every start, each only if it
			// exists.
			if(Directory.Exists(UPDATE_PG_FOLDER_NAME_FX)) Directory.Delete(UPDATE_PG_FOLDER_NAME_FX, true);
			if(Directory.Exists(UPDATE_PG_FOLDER_NAME_PS)) Directory.Delete(UPDATE_PG_FOLDER_NAME_PS, true);

			//バージョンアップをする/しないチェック
			if(((DPfSystemStatus)DSystemStatus.Instance).VersionUp)
			{				
				// Declining the upgrade just continues the normal startup below.
				DialogResult ret = DSystemStatus.Instance.ShowMessage("バージョンアップ"
					+"\n"
					+"\n新しいプログラムがあります。"
					+"\nバージョンアップを行ないますか？",
					Application.ProductName,MessageBoxButtons.YesNo,MessageBoxIcon.Information);
				if(ret == DialogResult.Yes)
				{
					// Accepting the upgrade runs DoAutoUpGrade and returns, so requests, threads
					// and menus are never started in that case.
					DSystemStatus.Instance.AUGraded = true;
					DoAutoUpGrade();
					return;
				}
			}

			// Forex uses the FX code, personal uses the PS code, and every other service type uses
			// the default code.
			if(((DPfSystemStatus)(DSystemStatus.Instance)).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX) {
				mNewsCode = NEWS_CODE_FX;
			}
			else if(((DPfSystemStatus)(DSystemStatus.Instance)).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_PERSONAL) {
				mNewsCode = NEWS_CODE_PS;
			}
			else {
				mNewsCode = NEWS_CODE;
			}

			RequestStart();

			// Because of the short-circuit &&, the second maintenance dialog only appears if the
			// first one passed.
			if(!(MainteChkBF() && MainteChkAF()))
			{
				ExitSystem();
				Environment.Exit(0);
				return;
			}

			// Ownership returns to the main form after Login and the maintenance dialogs each took
			// it.
			DSwitchFormArray.Instance.MessageOwner = this;
			//画面直列化なのでweb画面起動クラスの中は別スレッドメッセージ受信できない。
			//（ポップアップを上げるとメッセージが受信できない）
			#region ポップアップまたは表示に飛ばすweb画面
			DView web_v = null;
			DConstFormStatus.DI_TYPE ditype = DConstFormStatus.DI_TYPE.SDI;
			DConstFormStatus.VIEW_TYPE vtype = DConstFormStatus.VIEW_TYPE.NOMAL;
			string url = "";
			// An unlisted service type leaves the URL empty. The start view is still created and
			// ChkURL decides whether it is shown.
			switch ( ((DPfSystemStatus)DSystemStatus.Instance).ServiceType )
			{
				case DPfSystemStatus.SERVICE_TYPE.TYPE_DEFAULT:
					url = START_URL;
					break;
				case DPfSystemStatus.SERVICE_TYPE.TYPE_PERSONAL:
					url = START_URL_PS;
					break;
				case DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX:
					url = START_URL_FX;
					break;
				default:
					url = "";
					break;
			}
			DPfWebStartFormStatus	web_fs
				= new DPfWebStartFormStatus(url,"",ditype,vtype);

			// CreateView may return null. When it returns a view, the view is disposed whether or
			// not ChkURL allowed it to be shown modally.
			web_v = web_fs.CreateView(this);
			if (web_v != null)
			{
				//起動画面を全てポップアップへ
				if(((DPfWebStartView)web_v).ChkURL())
				{
					web_v.ShowDialog();
				}
				web_v.Dispose();
				web_v = null;
			}
			#endregion

			//メニューUPDATE
			FontMode = GetFontMode();
			CreateMainMenu();

			//ツールバー表示モードをUIDBから取得
			ShowToolBar(GetToolBarStatus());

			// Trade-type, option and contract checks and the custom title apply only to the forex
			// service.
			if(((DPfSystemStatus)(DSystemStatus.Instance)).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX) 
			{
				//title
				CheckTrade_Type();
				ChkOption();
				ChkContract();
				SetTitle();
			}

			DPrintSettings ss = CreatePrintSettings();
			// Only filled if still null, so settings already present are kept.
			if(mPageSettings == null)
			{
				mPageSettings = new PageSettings();
				//印刷余白設定取得＆セット
				mPageSettings.Margins = (Margins)GetPrintMargins();
			}
			if(this.mPrinterSetting == null)
			{
				this.mPrinterSetting = new PrinterSettings();
			}

			//ティッカー起動
			if(mTickerFlag == 1)
			{
				// Ticker mode opens the ticker as its own SDI view, and FormVisibleChanged then
				// keeps the main form hidden.
				DPfTickerFormStatus tickerStatus = new DPfTickerFormStatus(DConstFormStatus.DI_TYPE.SDI,DConstFormStatus.VIEW_TYPE.TICKER);
				DView tickerView = tickerStatus.CreateView(this);
				if (tickerView != null)
				{
					tickerView.Show();
					tickerView.RequestStart();
					//アクティブフォームを切り替えティッカーからMDIフォームに切り替わる時にフォーム位置を固定する。
					this.SetMdiClientEvent(web_v);
				}
			}

			// The threads start only now, after the windows they report to exist.
			mTikTh.Start();
			mAnTh.Start();

			((DPfMainFormStatus)FormStatus).LoadWindowStatus();
			// Saved location is applied before the window state and size. A saved Minimized state
			// is stored back as Normal, so the window never opens minimized.
			this.Location = FormStatus.Location;
			if (this.WindowState != FormStatus.WindowState)
			{
				if (FormStatus.WindowState == FormWindowState.Minimized) FormStatus.WindowState = FormWindowState.Normal;
				this.WindowState = FormStatus.WindowState;
			}
			this.Size = FormStatus.Size;

			//保存アイコン配列を取得
			GetuserMDBIcon();

			//保存アイコンが無かったら生成
			if(IconData == null)
				MakeIconData();

			//ツールチップ文字列を設定
			SetToolTipName();

			DPfSetupMgr m = new DPfSetupMgr();

			//自動ダウンロード設定
			AutoDL_TimerSet();

			//自動印刷エントリの非表示画面を作成
			DPfPrintManager printManager = DPfPrintManager.Instance;

			//フォント情報取得
			GetFontSettings();

			// Saved layouts are rebuilt only when at least one exists.
			DPfLayoutMakerNormal mLayoutMaker = new DPfLayoutMakerNormal(true);
			if(mLayoutMaker.LayoutNum > 0)
				LayoutMake(mLayoutMaker);
		}

		/// <summary>
		/// トレードタイプ確認
		/// </summary>
		private	void CheckTrade_Type()
		{
			// Counts non-deleted stock rows whose trade type is one of three codes. Any count
			// above zero sets mDomesticFlg.
			string	strSQL = "";
			strSQL += "SELECT count (*) ";
			strSQL += "FROM STOCK_M ";
			strSQL += "WHERE (delete_time) Is Null AND ";
			strSQL += "((((STOCK_M.trade_type)='GITA')) ";	//指数
			strSQL += "OR (((STOCK_M.trade_type)='GZAR')) ";	//先物
			strSQL += "OR (((STOCK_M.trade_type)='GAZAR'))); ";	//Mx先物
			// On an OleDb error, ErrorExitSystem is called and the flag is still derived from
			// whatever mtrade_type_count holds.
			try
			{
				using(OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand command = con.CreateCommand();
					command.CommandText = strSQL;

					using(OleDbDataReader reader = command.ExecuteReader())
					{
						if(reader.Read())
						{
							if(!reader.IsDBNull(0))
								mtrade_type_count = reader.GetInt32(0);
						}
						reader.Close();
					}
					con.Close();
				}
			}
			catch(OleDbException ex)
			{
				DSetupMgr.Instance.ErrorExitSystem(ex);
			}
			if(mtrade_type_count > 0) {
				mDomesticFlg = true;
			}
			else {
				mDomesticFlg = false;
			}
		}

		#region オプションがあるかどうか？
		/// <summary>
		/// The option flag is cleared only when the count is NULL or 0. If no row is read at all,
		/// it stays true.
		/// </summary>
		private void ChkOption()
		{
			ArrayList arrOptStock = new ArrayList();
			string strSQL = "";
			bool flg = true;
			strSQL += "SELECT count (*) ";
			strSQL += "FROM STOCK_M ";
			strSQL += "WHERE (delete_time Is Null OR delete_time = 0) AND ";
			strSQL += " STOCK_M.trade_type ='GOPT'; ";

			try
			{
				using(OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand command = con.CreateCommand();
					command.CommandText = strSQL;

					using(OleDbDataReader reader = command.ExecuteReader())
					{
						if(reader.Read())
						{
							if(reader.IsDBNull(0))
								flg =false;
							else if(reader.GetInt32(0) == 0)
								flg = false;
						}
						reader.Close();
					}
					con.Close();
				}

				// Assigned only after both the reader and the connection have closed without
				// error.
				mOptionExistFlg = flg;
			}
			catch(OleDbException ex)
			{
				DSetupMgr.Instance.ErrorExitSystem(ex);
				// Runs only if ErrorExitSystem returns, and then marks options absent.
				mOptionExistFlg = false;
			}
		}

		/// <summary>
		/// 銘柄登録でFDTBかFRATEが登録されているか確認
		/// </summary>
		private void ChkContract()
		{
			// Counts stock codes in the snapshot named 'fdialogue' whose stock is not deleted and
			// has one of four trade types. Example: two matching codes give 2, so
			// mContractExistFlg becomes true.
			string strSQL = "";
			strSQL += "SELECT COUNT(STOCK_M.STOCK_CODE) ";
			strSQL += "FROM (SNAP_SHOT_M INNER JOIN SNAP_SHOT_LIST_M ON SNAP_SHOT_M.snap_shot_code = SNAP_SHOT_LIST_M.snap_shot_code) ";
			strSQL += "INNER JOIN STOCK_M ON SNAP_SHOT_LIST_M.stock_code = STOCK_M.stock_code ";
			strSQL += "WHERE ";
			strSQL += "    SNAP_SHOT_M.snap_shot_name='fdialogue' AND STOCK_M.delete_time Is Null ";
			strSQL += "        AND (STOCK_M.trade_type='GZAR' ";
			strSQL += "        OR STOCK_M.trade_type='GITA' ";
			strSQL += "        OR STOCK_M.trade_type='GKAI' ";
			strSQL += "        OR STOCK_M.trade_type='GRKAI')";

			try
			{
				using(OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand command = con.CreateCommand();
					command.CommandText = strSQL;

					using(OleDbDataReader reader = command.ExecuteReader())
					{
						if(reader.Read())
						{
							// A NULL result leaves the count from CheckTrade_Type in place.
							if(!reader.IsDBNull(0)) mtrade_type_count = reader.GetInt32(0);
						}
						reader.Close();
					}
					con.Close();
				}
			}
			catch(OleDbException ex)	{DSetupMgr.Instance.ErrorExitSystem(ex);}

			if(mtrade_type_count > 0) {
				mContractExistFlg = true;
			}
			else {
				mContractExistFlg = false;
			}
		}
		#endregion

		/// <summary>
		/// The OKAS group check takes precedence. Other groups only get a new title under the forex
		/// service, and every other case keeps Application.ProductName.
		/// </summary>
		private void SetTitle()
		{
			// 金融先物オプション取引
			if(DSystemStatus.Instance.GroupID == GROUP_ID_OKASUSER) this.Text=TITLE_OKASUSER;
			else if (((DPfSystemStatus)(DSystemStatus.Instance)).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX) {

				// GroupID must have at least five characters here, or Substring throws
				// ArgumentOutOfRangeException.
				if(DSystemStatus.Instance.GroupID.Substring(0,5) == GROUP_ID_SX) this.Text=TITLE_SX;
				else this.Text=TITLE_FX;
			}
		}

		//アイコンデータ生成
		private void MakeIconData()
		{
			if(IconData != null)
			{
				// Numbers each entry by its index, so the third entry gets No 2.
				for(int i = 0; i < IconData.Length; i++)
					IconData[i].No = i;
			}
		}

		//メインテナンス画面表示（１回目）
		private		bool MainteChkBF()
		{
			// Builds the pre-login-stage maintenance view and gives it message ownership before
			// its request starts.
			DPfMCLoginBFFormStatus mainteStatus = new DPfMCLoginBFFormStatus(DConstFormStatus.DI_TYPE.SDI,DConstFormStatus.VIEW_TYPE.OTHER);
			DPfMCLoginBFView mainteView = (DPfMCLoginBFView)mainteStatus.CreateView(this);
			DSwitchFormArray.Instance.MessageOwner = mainteView;
			mainteView.RequestStart();

			// The request can already have set the result to Cancel, and then the dialog is never
			// shown.
			if(mainteView.DialogResult == DialogResult.Cancel)
				return false;

			if(mainteView.ShowDialog() == DialogResult.Cancel)
				return false;

			return true;
		}

		//ログイン画面表示
		private		bool Login()
		{
			// Succeeds only if DSystemStatus.Instance.Logined is set, whatever the dialog returns.
			DPfLoginView login = new DPfLoginView();
			login.Owner = this;
			DSwitchFormArray.Instance.MessageOwner = login;
			if(mArgumentStr.Trim() == "-dl")
			{
				// Automatic login failing ends the check immediately. Manual login is judged only
				// by Logined below.
				if(!login.AutoLogin()) return false;
			}
			else
			{
				login.ShowDialog();
			}
			if(DSystemStatus.Instance.Logined)
			{
				// The working date becomes the login date reported by the server status.
				DSystemStatus.Instance.DGToday = ((DPfSystemStatus)DSystemStatus.Instance).LoginDate;
				mStartTime = DateTime.Now;
				return true;
			}
			return false;
		}

		//メインテナンス画面表示（２回目）
		private		bool MainteChkAF()
		{
			// Same pattern as MainteChkBF, for the post-login maintenance view: a Cancel result
			// from its request or from the dialog fails the check.
			DPfMCLoginAFFormStatus mainteStatus_AF = new DPfMCLoginAFFormStatus(DConstFormStatus.DI_TYPE.SDI,DConstFormStatus.VIEW_TYPE.OTHER);
			DPfMCLoginAFView mainteView_AF = (DPfMCLoginAFView)mainteStatus_AF.CreateView(this);
			DSwitchFormArray.Instance.MessageOwner = mainteView_AF;
			mainteView_AF.RequestStart();

			if(mainteView_AF.DialogResult == DialogResult.Cancel)
				return false;

			if(mainteView_AF.ShowDialog() == DialogResult.Cancel)
				return false;

			return true;
		}
		#endregion

		#region フォーム非表示時

		//PositionView押下時の挙動制御用
		private void FormVisibleChanged(object sender, EventArgs e)
		{
			// In ticker mode the main form re-hides each time its visibility changes. Setting
			// Visible to false when it is already false raises no further event, so this does not
			// loop.
			if(mTickerFlag == 1)
			{
				this.Visible = false;
			}
		}

		#endregion

		#region ゲートウェイタイム

		private void GatewayTime(object sender, DGatewaytimeEventArgs e)
		{
			// Each gateway time notification replaces the shared working date that the news
			// requests use.
			DSystemStatus.Instance.DGToday = e.GatewayTime;
		}

		#endregion
	}
}
