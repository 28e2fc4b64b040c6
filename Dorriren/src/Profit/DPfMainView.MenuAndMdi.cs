/*
 * Builds the main window's menu bar from the user's level mask and manages the MDI child windows:
 * the Window menu's list of open views, arranging and closing them, print margins and defaults,
 * the ticker view, and shutdown. CreateMainMenuFx adds each menu and wires its items to handlers,
 * and MdiListRenew rebuilds the Window menu's view entries when children load or close. The MDI
 * event handlers share mWindowViewClickFlg, which MdiList_Click sets so that the next activation
 * skips auto-arrange. Auto-arrange from these handlers runs only while mMenuWindowAutoOrderly is
 * checked. Closing the form asks for confirmation unless mEndMessage is set, then ExitSystem saves
 * state and ends the system.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Data.OleDb;


using Dorriren.Core;


namespace Dorriren.Profit
{
	/// <summary>
	/// DPfMainView の概要の説明です。
	/// </summary>
	public partial class DPfMainView : DSubMenuView
	{
		/// <summary>
		/// 統合用メニューの作成
		/// </summary>
		private void CreateMainMenuFx()
		{
			// The mask is read once and decides which top-level menus and File items are added; a
			// set bit hides the matching entry.
			int					intMenuMask	= ((DPfSystemStatus)DSystemStatus.Instance).UserLevel_1;



			mMainMenu.MenuItems.Add( mMenuFile );
			mMenuFile.Text		= "ファイル(&F)";
			mMenuFile.Popup		+= new EventHandler( MenuFile_Popup );
			mMenuFile.MenuItems.Add( mMenuFile_SetColor );
			mMenuFile_SetColor.Text = "色の設定...";
			mMenuFile_SetColor.Click += new EventHandler( MenuFile_SetColor_Click );
			mMenuFile.MenuItems.Add( mMenuFile_SetPrintHF );
			mMenuFile_SetPrintHF.Text = "各種設定...";
			mMenuFile_SetPrintHF.Click += new EventHandler( MenuFile_SetPrintHF_Click );
			mMenuFile.MenuItems.Add( mMenuFile_ReConnect );
			mMenuFile_ReConnect.Text = "再接続";
			mMenuFile_ReConnect.Click += new EventHandler( MenuFile_ReConnect_Click );
			mMenuFile.MenuItems.Add( mMenuFileLine1 );
			// In WinForms a MenuItem whose Text is "-" is drawn as a separator line, and the same
			// holds for the other "-" items below.
			mMenuFileLine1.Text = "-";
			mMenuFile.MenuItems.Add( mMenuPrintSettings );
			mMenuPrintSettings.Text	= "ページ設定";
			mMenuPrintSettings.Click += new EventHandler( MenuPrintSettings_Click );
			mMenuFile.MenuItems.Add( mMenuPrint );
			mMenuPrint.Text = "印刷...";
			mMenuPrint.Shortcut	= Shortcut.CtrlP;
			mMenuPrint.Click += new EventHandler( MenuPrint_Click );
			mMenuFile.MenuItems.Add( mMenuPrintPreview );
			mMenuPrintPreview.Text	= "印刷プレビュー...";
			mMenuPrintPreview.Click += new EventHandler( MenuPrintPreview_Click );
			// The item is added only when the masked value shifted right by 10 is zero, so a set
			// TOUROKUPRINT bit at position 10 or higher hides it. Lower bits are shifted away and
			// do not count; the other shifted tests below follow the same pattern with their own
			// shift counts.
			if( (intMenuMask & (int)MENU_MASK.TOUROKUPRINT) >> 10 == 0 )
			{
				mMenuFile.MenuItems.Add( mMenuPrintSet );
				mMenuPrintSet.Text		= "登録印刷...";
				mMenuPrintSet.Click += new EventHandler( MenuPrintSet_Click );
			}
			mMenuFile.MenuItems.Add( mMenuFileLine2 );
			mMenuFileLine2.Text = "-";
			if( (intMenuMask & (int)MENU_MASK.TIKOKU) >> 11 == 0 )
			{
				// The ticker item and its trailing separator are added together, so hiding the
				// ticker does not leave two separators in a row.
				mMenuFile.MenuItems.Add( mMenuTicker );
				mMenuTicker.Text		= "ティッカー";
				mMenuTicker.Click += new EventHandler( TickerBegin_Click );
				mMenuFile.MenuItems.Add( mMenuFileLine3 );
				mMenuFileLine3.Text = "-";
			}
			mMenuFile.MenuItems.Add( mMenuFile_Exit );
			mMenuFile_Exit.Text	= "終了(&X)";
			mMenuFile_Exit.Click += new EventHandler( MenuFile_Exit_Click );


			mMainMenu.MenuItems.Add( mMenuEdit );
			mMenuEdit.Text		= "編集(&E)";
			mMenuEdit.Popup		+= new EventHandler( MenuEdit_Popup );
			mMenuEdit.MenuItems.Add( mMenuEdit_Copy );
			mMenuEdit_Copy.Text	= "コピー";
			mMenuEdit_Copy.Shortcut = Shortcut.CtrlC;
			mMenuEdit_Copy.Click += new EventHandler( MenuEdit_Copy_Click );


			mMainMenu.MenuItems.Add( mMenuView );
			mMenuView.Text		= "表示(&V)";
			mMenuView.Popup		+= new EventHandler( MenuView_Popup );
			mMenuView.MenuItems.Add( mMenuView_Toolbar );
			mMenuView_Toolbar.Text = "ツールバー表示";
			mMenuView_Toolbar.MenuItems.Add( mMenuToolbar_big );
			mMenuToolbar_big.Text = "大アイコン";
			// All three toolbar choices share one handler, which has to tell them apart by sender.
			mMenuToolbar_big.Click += new EventHandler( MenuView_Tlbar );
			mMenuView_Toolbar.MenuItems.Add( mMenuToolbar_small );
			mMenuToolbar_small.Text = "小アイコン";
			mMenuToolbar_small.Click += new EventHandler( MenuView_Tlbar );
			mMenuView_Toolbar.MenuItems.Add( mMenuToolbar_invisible );
			mMenuToolbar_invisible.Text = "非表示";
			mMenuToolbar_invisible.Click += new EventHandler( MenuView_Tlbar );
			mMenuView.MenuItems.Add( mMenuView_AutoFont );
			mMenuView_AutoFont.Text = "フォント自動調整";
			// The check mark is the inverse of FontMode, so a false FontMode shows automatic font
			// adjustment as on.
			mMenuView_AutoFont.Checked = !FontMode;
			mMenuView_AutoFont.Click += new EventHandler( MenuView_AutoFont );
			mMenuView.MenuItems.Add( mMenuView_FontDlg );
			mMenuView_FontDlg.Text = "フォント設定...";
			mMenuView_FontDlg.Click += new EventHandler( MenuView_FontDlg );



			DMenuMaker menumaker = new DMenuMaker();
			if( menumaker == null )
				return;


			// Unlike the other tests this one does not shift, so any set bit of the PRICE flag
			// hides the price menu.
			if( (intMenuMask & (int)MENU_MASK.PRICE) == 0 )
			{
				mMainMenu.MenuItems.Add( mMenuSS );
				mMenuSS.Text		= "プライス(&P)";
				// SubMenuCreate fills the menu with the items for this category, each routed to
				// MenuItemEx_Click. If it returns false the whole method returns at once, so every
				// menu after this one, including Window and Help, is left off the bar.
				if( !menumaker.SubMenuCreate( "0", ((int)DConstMenuInfo.MENU_CATEGORY.PRICE).ToString(), "0", mMenuSS, new EventHandler( MenuItemEx_Click ) ) )
					return;

				// The separator and portfolio item go after the generated items, so they always
				// sit at the bottom of the price menu.
				mMenuSS.MenuItems.Add( mMenuSSLine );
				mMenuSSLine.Text = "-";

				mMenuSS.MenuItems.Add( mMenuSS_PortfolioSet );
				mMenuSS_PortfolioSet.Text = "ﾏｲﾎﾟｰﾄﾌｫﾘｵ登録･変更･削除...";
				mMenuSS_PortfolioSet.Click += new EventHandler( mMenuSS_PortfolioSet_Click );

			}


			if( (intMenuMask & (int)MENU_MASK.BAYLINE) >> 6 == 0 )
			{
				mMainMenu.MenuItems.Add( mMenuSB );
				mMenuSB.Text		= "相場(&Q)";
				if( !menumaker.SubMenuCreate( "0", ((int)DConstMenuInfo.MENU_CATEGORY.BAYLINE).ToString(), "0", mMenuSB, new EventHandler( MenuItemEx_Click ) ) )
					return;
			}


			// 市況ニュースメニュー作成
			if( (intMenuMask & (int)MENU_MASK.MARKETNEWS) >> 8 == 0 )
			{
				mMainMenu.MenuItems.Add( mMenuMarket );
				mMenuMarket.Text		= "ニュース(&N)";
				if( !menumaker.SubMenuCreate( "0", ((int)DConstMenuInfo.MENU_CATEGORY.MARKET_NEWS).ToString(), "0", mMenuMarket, new EventHandler( MenuItemEx_Click ) ) )
					return;
			}


			if( (intMenuMask & (int)MENU_MASK.NEWS) >> 7 == 0 )
			{
				mMainMenu.MenuItems.Add( mMenuNews );
				mMenuNews.Text		= "ニュース(&N)";
				if( !menumaker.SubMenuCreate( "0", ((int)DConstMenuInfo.MENU_CATEGORY.NEWS).ToString(), "0", mMenuNews, new EventHandler( MenuItemEx_Click ) ) )
					return;
			}


			// チャートメニュー作成
			if( (intMenuMask & (int)MENU_MASK.CHART) >> 1 == 0 )
			{
				mMainMenu.MenuItems.Add( mMenuChart );
				mMenuChart.Text		= "チャート(&C)";
				mMenuChart.Popup		+= new EventHandler( MenuChart_Popup );

				// ｺﾒﾝﾄﾒﾆｭｰ項目・ｻﾌﾞﾒﾆｭｰ項目の追加
				mMenuChart.MenuItems.Add( mMenuChartItemNew );
				mMenuChart.MenuItems.Add( mMenuChartItemUnSequence );
				mMenuChart.MenuItems.Add( mMenuChartItemSaya );
				mMenuChart.MenuItems.Add( mMenuChartItemPauseLine );
				mMenuChart.MenuItems.Add( mMenuChartItemAlertSet );
				mMenuChart.MenuItems.Add( mMenuChartItemDownLoad );
				mMenuChartItemDownLoad.MenuItems.Add( mMenuChartItemDownLoadExec );
				mMenuChartItemDownLoad.MenuItems.Add( mMenuChartItemDownLoadCompact );
				mMenuChartItemDownLoad.MenuItems.Add( mMenuChartItemDownLoadSetting );
				mMenuChartItemDownLoad.MenuItems.Add( mMenuChartItemDownLoadStockListSetting );

				mMenuChart.MenuItems.Add( mMenuChartItemMyChart );
				mMenuChartItemMyChart.MenuItems.Add( mMenuChartItemMyChartAdd );
				mMenuChartItemMyChart.MenuItems.Add( mMenuChartItemMyChartCall );

				// ｺﾒﾝﾄ名の設定
				mMenuChartItemNew.Text = "新規チャート...";
				mMenuChartItemNew.Click += new EventHandler( MenuChartItemNew_Click );
				mMenuChartItemUnSequence.Text = "非時系列...";
				mMenuChartItemUnSequence.Click += new EventHandler( MenuChartItemUnSequence_Click );
				mMenuChartItemSaya.Text = "サヤチャート...";
				mMenuChartItemSaya.Click += new EventHandler( MenuChartItemSaya_Click );
				mMenuChartItemPauseLine.Text = "-";
				mMenuChartItemAlertSet.Text = "アラート設定...";
				mMenuChartItemAlertSet.Click += new EventHandler( MenuChartItemAlertSet_Click );
				mMenuChartItemDownLoad.Text = "ダウンロード";
				mMenuChartItemDownLoadExec.Text = "ダウンロード実行";
				mMenuChartItemDownLoadExec.Click += new EventHandler( MenuChartItemDownLoad_Click );
				mMenuChartItemDownLoadCompact.Text = "データベースの最適化";
				mMenuChartItemDownLoadCompact.Click += new EventHandler( MenuChartItemDownLoadCompact_Click );
				mMenuChartItemDownLoadSetting.Text = "設定";
				mMenuChartItemDownLoadSetting.Click += new EventHandler( MenuChartItemDownLoadSetting_Click );
				mMenuChartItemDownLoadStockListSetting.Text = "銘柄設定";
				mMenuChartItemDownLoadStockListSetting.Click += new EventHandler( MenuChartItemDownLoadStockListSetting_Click );

				// ﾏｲﾁｬｰﾄﾒﾆｭｰ項目・ｻﾌﾞﾒﾆｭｰ項目の追加
				mMenuChartItemMyChart.Text = "マイチャート";
				mMenuChartItemMyChartAdd.Text = "登録・変更...";
				mMenuChartItemMyChartAdd.Click += new EventHandler( MenuChartItemMyChartAdd_Click );
				mMenuChartItemMyChartCall.Text = "呼出";
				mMenuChartItemMyChartCall.Click += new EventHandler( MenuChartItemMyChartCall_Click );

				// 濁点ﾗｲﾌﾊﾞｰ、高値と安値、季節性を非表示にする
				if( !mDomesticFlg )
				{
					mMenuChartItemLifeBar.Dispose();
					mMenuChartItemTenkawa.Dispose();
					mMenuChartItemSeason.Dispose();
				}

				// ﾏｲﾁｬｰﾄﾒﾆｭｰ項目の追加
				CreateMyChartMenu();
			}


			// ｺﾝﾋﾞﾆﾒﾆｭｰ作成
			if( (intMenuMask & (int)MENU_MASK.CONVENIENCE) >> 4 == 0 )
			{
				mMainMenu.MenuItems.Add( mMenuWeather );
				mMenuWeather.Text	= "コンビニ(&I)";
				if( !menumaker.SubMenuCreate( "0", ((int)DConstMenuInfo.MENU_CATEGORY.CONVENIENCE).ToString(), "0", mMenuWeather, new EventHandler( MenuItemEx_Click ) ) )
					return;
			}


			if( (intMenuMask & (int)MENU_MASK.OPTION) >> 5 == 0 )
			{
				mMainMenu.MenuItems.Add( mMenuInfo );
				// The same category menu is titled "Trade" when the trade feature is enabled and
				// "Option" otherwise.
				if( ((DPfSystemStatus)DSystemStatus.Instance).TradeKinou ) mMenuInfo.Text = "トレード(&T)";
				else                mMenuInfo.Text = "オプション(&O)";
				if( !menumaker.SubMenuCreate( "0", ((int)DConstMenuInfo.MENU_CATEGORY.INFORMATION).ToString(), "0", mMenuInfo, new EventHandler( MenuItemEx_Click ) ) )
					return;
			}


			// レイアウトメニュー作成
			if( (intMenuMask & (int)MENU_MASK.REGCALL) >> 9 == 0 )
			{
				mMainMenu.MenuItems.Add( mMenuLayout );
				mMenuLayout.Text = "登録/呼出(&L)";
				mMenuLayout.MenuItems.Add( mMenuLayoutReg );
				mMenuLayoutReg.Text = "登録・変更...";
				mMenuLayoutReg.Click += new EventHandler( LayoutReg_Click );
				mMenuLayout.MenuItems.Add( mMenuLayoutCall );
				mMenuLayoutCall.Text = "呼出";

				CreateLayoutMenu();
			}


			mMainMenu.MenuItems.Add( mMenuWindow );
			mMenuWindow.Text	= "ウィンドウ(&W)";
			mMenuWindow.Popup	+= new EventHandler( Window_Popup );
			mMenuWindow.MenuItems.Add( mMenuWindowArrange );
			mMenuWindowArrange.Text = "並べて表示";
			mMenuWindowArrange.Click += new EventHandler( WindowArrange_Click );
			mMenuWindow.MenuItems.Add( mMenuWindowCascade );
			mMenuWindowCascade.Text = "重ねて表示";
			mMenuWindowCascade.Click += new EventHandler( WindowCascade_Click );
			mMenuWindow.MenuItems.Add( mMenuWindowTileHorizontal );
			mMenuWindowTileHorizontal.Text = "上下に並べて表示";
			mMenuWindowTileHorizontal.Click += new EventHandler( WindowTileHorizontal_Click );
			mMenuWindow.MenuItems.Add( mMenuWindowTileVertical );
			mMenuWindowTileVertical.Text = "左右に並べて表示";
			mMenuWindowTileVertical.Click += new EventHandler( WindowTileVertical_Click );
			mMenuWindow.MenuItems.Add( mMenuWindowLine1 );
			mMenuWindowLine1.Text = "-";
			mMenuWindow.MenuItems.Add( mMenuWindowAutoOrderly );
			mMenuWindowAutoOrderly.Text = "ウィンドウの自動整列";
			// Auto-arrange starts off and is what lets the MDI event handlers below call
			// AutoOrderlyExec, while docking starts on.
			mMenuWindowAutoOrderly.Checked = false;
			mMenuWindowAutoOrderly.Click += new EventHandler( WindowAutoOrderly_Click );
			mMenuWindow.MenuItems.Add( mMenuWindowDocking );
			mMenuWindowDocking.Text = "ウィンドウの自動調整";
			mMenuWindowDocking.Checked = true;
			mMenuWindowDocking.Click += new EventHandler( WindowDocking_Click );
			mMenuWindow.MenuItems.Add( mMenuWindowLine2 );
			mMenuWindowLine2.Text = "-";
			mMenuWindow.MenuItems.Add( mMenuWindowAllClose );
			mMenuWindowAllClose.Text = "すべてのウィンドウを閉じる";
			mMenuWindowAllClose.Click += new EventHandler( WindowAllClose_Click );
			mMenuWindow.MenuItems.Add( mMenuWindowLine3 );
			mMenuWindowLine3.Text = "-";
			// This separator starts hidden; per-view entries added later by MdiListRenew are
			// appended after it.
			mMenuWindowLine3.Visible = false;


			mMainMenu.MenuItems.Add( mMenuHelp );
			mMenuHelp.Text		= "ヘルプ(&H)";
			if( !menumaker.SubMenuCreate( "0", ((int)DConstMenuInfo.MENU_CATEGORY.HELP).ToString(), "0", mMenuHelp, new EventHandler( MenuItemEx_Click ) ) )
				return;

			// The separator and usage item are appended after the generated help items, and they
			// are skipped if SubMenuCreate failed above.
			mMenuHelp.MenuItems.Add( mMenuHelp_Line1 );
			mMenuHelp_Line1.Text = "-";
			mMenuHelp.MenuItems.Add( mMenuHelp_UserInfo );
			mMenuHelp_UserInfo.Text = "利用状況";
			mMenuHelp_UserInfo.Click += new EventHandler( MenuHelp_UserInfo_Click );
		}

		/// <summary>
		/// ティッカー開始
		/// </summary>
		public void ShowTicker()
		{
			// This creates a new ticker without first looking for an existing one, unlike
			// TickerBegin_Click. It also restores the main view to its previous window state if
			// that view is minimized, so the ticker does not open against a minimized main window.
			DPfTickerFormStatus tickerfs = new DPfTickerFormStatus( DConstFormStatus.DI_TYPE.SDI, DConstFormStatus.VIEW_TYPE.TICKER );
			DView				tickerv = tickerfs.CreateView( this );
			if( tickerv != null )
			{
				if( mMainView.WindowState == FormWindowState.Minimized )
				{
					mMainView.WindowState = mMainView.FormStatus.PrevWindowState;
					mMainView.Activate();
				}
				tickerv.Show();
				tickerv.RequestStart();

				// The new view is hooked to the MDI client events only when CreateView returned a
				// view; on null nothing is shown or started.
				SetMdiClientEvent( tickerv );
			}
		}

		public void ShowMainView()
		{
			// Clearing mTickerFlag before making the main view visible marks it as no longer in
			// ticker-only mode.
			mMainView.mTickerFlag = 0;
			mMainView.Visible = true;
			mMainView.Activate();
		}

		/// <summary>
		/// V12対応用メニュー(ティッカー)
		/// </summary>
		protected void TickerBegin_Click( object sender, EventArgs e )
		{
			// Only one ticker is kept: the first view in the container with the TICKER category is
			// activated and no second one is created.
			DViewContainer	_viewContainer = DViewContainer.Instance;

			// すでにティッカーが存在していればアクティブにしてreturn
			foreach( DView aView in _viewContainer )
			{
				if( aView.FormStatus.Category == DConstFormStatus.CATEGORY.TICKER )
				{
					aView.Activate();
					return;
				}
			}


			DPfTickerFormStatus _ticker_formstatus = new DPfTickerFormStatus( DConstFormStatus.DI_TYPE.SDI, DConstFormStatus.VIEW_TYPE.TICKER );
			DView				ticker_view = _ticker_formstatus.CreateView( this );
			if( ticker_view != null )
			{
				ticker_view.Show();
				ticker_view.RequestStart();

				SetMdiClientEvent( ticker_view );
			}
		}


		/// <summary>
		/// 印刷リストの共通システム設定を作成する
		/// </summary>
		/// <returns></returns>
		internal static DPrintSettings CreatePrintSettings()
		{
			// These are the shared print defaults: a 12-point header font, 10-point fonts
			// everywhere else, 20 for header and footer margins and 25 for the section margin.
			// Header, footer, layouts and colour mode come from DPrintSettings' stored values.
			DPrintSettings	printSettings = new DPrintSettings();

			// ページ設定
			printSettings.Header = DPrintSettings.GetHeaderStr();
			printSettings.HeaderMargin = 20;
			printSettings.HeaderLayout = DPrintSettings.GetHeaderLayout();
			printSettings.Footer = DPrintSettings.GetFooterStr();
			printSettings.FooterMargin = 20;
			printSettings.FooterLayout = DPrintSettings.GetFooterLayout();
			printSettings.SectionMargin = 25;
			printSettings.HeaderFont = new Font( PRINT_FONT, 12 );
			printSettings.HeaderPageCountFont = new Font( PRINT_FONT, 10 );
			printSettings.HeaderDateTimeFont = new Font( PRINT_FONT, 10 );
			printSettings.FooterFont = new Font( PRINT_FONT, 10 );
			printSettings.BodyFont = new Font( PRINT_FONT, 10 );
			printSettings.SubHeaderFont = new Font( PRINT_FONT, 10 );
			printSettings.RowHeaderFont = new Font( PRINT_FONT, 10 );
			printSettings.PrtColorMode = DPrintSettings.GetPrintColorMode();

			return printSettings;
		}

		/// <summary>
		/// 印刷上下左右余白を取得する
		/// </summary>
		/// <returns></returns>
		private Margins GetPrintMargins()
		{
			// All four margins default to 50, and each one stays at 50 when the row with id 0 is
			// missing or that column is NULL.
			Margins		prtMarging = new Margins( 50, 50, 50, 50 );

			try
			{
				using( OleDbConnection cnn = DSystemStatus.Instance.ADOConnectUserMDB() )
				{
					OleDbCommand cmd = cnn.CreateCommand();
					cmd.CommandText = 
								"Select margin_top, margin_bottom, margin_left, margin_right From PRINT_SETTINGS Where id = 0";

					using( OleDbDataReader ad = cmd.ExecuteReader() )
					{
						if( ad.Read() )
						{
							if( !ad.IsDBNull( 0 ) )		prtMarging.Top = ad.GetInt32( 0 );
							if( !ad.IsDBNull( 1 ) )		prtMarging.Bottom = ad.GetInt32( 1 );
							if( !ad.IsDBNull( 2 ) )		prtMarging.Left = ad.GetInt32( 2 );
							if( !ad.IsDBNull( 3 ) )		prtMarging.Right = ad.GetInt32( 3 );
						}
						ad.Close();
					}

					cnn.Close();
				}
			}
			catch( OleDbException exp )
			{
				DSystemStatus.Instance.ErrorExitSystem( exp );
			}

			return prtMarging;
		}

		/// <summary>
		/// 印刷上下左右余白を設定する
		/// </summary>
		/// <param name="ps"></param>
		private void SetPrintMargins( PageSettings ps )
		{
			// The update runs in a transaction on the user database and commits only after Execute
			// succeeds. If no row has id 0, nothing is updated and no row is inserted.
			using( DDataBaseExecutor dataExe = new DDataBaseExecutor( DSystemStatus.Instance.ADOConnectUserMDB() ) )
			{
				dataExe.BeginTransaction();

				string			strSQL = "";
												
				strSQL += "Update PRINT_SETTINGS Set ";
				strSQL += "margin_top = " + ps.Margins.Top  + ", ";
				strSQL += "margin_bottom = " + ps.Margins.Bottom  + ", ";
				strSQL += "margin_left = " + ps.Margins.Left + ", ";
				strSQL += "margin_right = " + ps.Margins.Right  + " ";
				strSQL += "Where id = 0 ";

				dataExe.Execute( strSQL );

				dataExe.Commit();
			}
		}

		/// <summary>
		/// インチ数をミリメートルに直す
		/// </summary>
		/// <param name="ps"></param>
		private void InchMultiply( PageSettings ps )
		{
			// Each margin is multiplied by INCH and cast to int, which drops the fraction toward
			// zero, so small margins can lose up to one unit each.
			ps.Margins.Top    = (int)( ps.Margins.Top * INCH );
			ps.Margins.Bottom = (int)( ps.Margins.Bottom * INCH );
			ps.Margins.Left   = (int)( ps.Margins.Left * INCH );
			ps.Margins.Right  = (int)( ps.Margins.Right * INCH );
		}


		/// <summary>
		/// ウィンドウメニュー：ウィンドウ以下の項目をリニューアル
		/// </summary>
		public void MenuItemRenew()
		{
			MdiListRenew();
		}

		/// <summary>
		/// ウィンドウメニュー：ウィンドウ以下の項目をリニューアル
		/// </summary>
		private void MdiListRenew()
		{
			// The items are copied to a separate list first because removing from
			// mMenuWindow.MenuItems while enumerating that same collection would break the loop.
			ArrayList itemsArray = new ArrayList();
			itemsArray.AddRange( mMenuWindow.MenuItems );
			foreach( MenuItem item in itemsArray )
			{
				// Only DMenuItemExView entries are removed, so the fixed Window commands stay and
				// only the per-view list is rebuilt.
				if( item is DMenuItemExView )
				{
					mMenuWindow.MenuItems.Remove(item);
				}
			}
			foreach( DView view in DViewContainer.Instance )
			{
				// One entry is added per MDI child whose view type is NOMAL or has the numeric
				// value 0, in container order.
				if( view.IsMdiChild )
				{
					if( view.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.NOMAL
						|| (int)view.FormStatus.ViewType == 0 )
					{
						DMenuItemExView subitem = view.CreateMenuItem();
						subitem.Click += new EventHandler( MdiList_Click );
						mMenuWindow.MenuItems.Add( subitem );
					}
				}
			}
		}


		/// <summary>
		/// ウィンドウメニューからアクティブにした時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MdiList_Click( object sender, EventArgs e )
		{
			if( sender is DMenuItemExView )
			{
				DMenuItemExView menu = (DMenuItemExView)sender;
				// Setting the flag before Activate makes FormMdiChildActivate skip auto-arrange
				// for this activation, and that handler then clears it.
				mWindowViewClickFlg = true;
				menu.View.Activate();
			}
		}


		/// <summary>
		/// ウィンドウのグループ化
		/// </summary>
		/// <returns></returns>
		private ArrayList GetMdiViewArray()
		{
			ArrayList array = new ArrayList();
			DViewContainer	_viewContainer = DViewContainer.Instance;
			foreach( DView aView in _viewContainer )
			{
				// Null, disposed, non-NOMAL and minimized views are skipped, so this list and the
				// minimized list below never share a view.
				if( aView == null ||
					aView.IsDisposed ||
					aView.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.NOMAL ||
					aView.WindowState == FormWindowState.Minimized )
				{
					continue;
				}
				array.Add( aView );
			}
			return array;
		}


		/// <summary>
		/// 最小化されたウィンドウのグループ化
		/// </summary>
		/// <returns></returns>
		private ArrayList GetMinimizedMdiViewArray()
		{
			ArrayList array = new ArrayList();
			DViewContainer	_viewContainer = DViewContainer.Instance;
			foreach( DView aView in _viewContainer )
			{	//削除されたウインドウは除く
				if( aView == null ||
					aView.IsDisposed ||
					aView.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.NOMAL ||
					aView.WindowState != FormWindowState.Minimized )
				{
					continue;
				}
				array.Add( aView );
			}
			return array;
		}


		/// <summary>
		/// 最小化専用ウィンドウを作るための高さ
		/// </summary>
		/// <param name="normalArray"></param>
		/// <param name="minArray"></param>
		/// <returns></returns>
		private int GetMinimizedHeight( ArrayList normalArray, ArrayList minArray )
		{
			int height = 0;

			// The height stays 0 unless there is at least one normal and one minimized view; the
			// first of each list supplies the sizes.
			if( normalArray.Count > 0 && minArray.Count > 0 )
			{
				int		line = 0;
				Form	nForm = (Form)normalArray[0];
				Form	mForm = (Form)minArray[0];


				// Worked example: a client width of 804 and a minimized width of 160 give 800/160
				// = 5 per row, so 7 minimized views need 7/5 = 1 row plus 1 for the remainder,
				// making 2 rows. A minimized form at least as wide as the client area puts every
				// view on its own row.
				if( mForm.Width < ( this.ClientSize.Width - 4 ) )
				{
					float pLine = (float)( this.ClientSize.Width - 4 ) / (float)mForm.Size.Width;
					line = minArray.Count / (int)pLine;
					if( minArray.Count % (int)pLine > 0 )
					{
						line++;
					}
				}
				else
				{
					line = minArray.Count;
				}

				// Continuing with a normal form 300 high with a client height of 270:
				// Math.Round(2*0.5) = 1, so 300-(270+1) = 29 per row and 58 in total. Math.Round
				// rounds halves to even, so one row adds 0 and three rows add 2.
				height = nForm.Height - ( nForm.ClientSize.Height + (int)Math.Round( line * 0.5 ) );
				height *= line;
			}

			return height;
		}

		/// <summary>
		/// 閉じる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WindowAllClose_Click( object sender, EventArgs e )
		{
			Close_Click();
		}

		/// <summary>
		/// 閉じる
		/// </summary>
		private void Close_Click()
		{
			// The loop runs over a copy, so views closed inside it cannot change the sequence
			// being enumerated. Views of type HIDE and non-MDI windows stay open.
			DViewContainer	_viewContainer = DViewContainer.Instance.Copy();
			foreach( DView aView in _viewContainer )
			{
				if( aView.IsMdiChild
				    && aView.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE )
				{
					aView.Close();
				}
			}
			this.Refresh();
		}

		/// <summary>
		/// 整列実行
		/// </summary>
		public void AutoOrderlyExec()
		{
			// 表示ウィンドウが１つでもある場合整列をかける
			if( IsMdiContainer && ActiveMdiChild != null )
			{
				// WindowArrange runs only when this form is an MDI container with an active child,
				// so an empty workspace is never arranged.
				WindowArrange();

				// アクティブにすべきバーチャルの取得
				DView asView = DViewContainer.Instance.LastActiveView();
				// 既にアクティブなら何もしない（Mono は再アクティブでも MdiChildActivate を出し、整列が再帰する）
				if( asView != null && asView != ActiveMdiChild )
				{
					asView.Activate();
				}
			}
		}

		/// <summary>
		/// リサイズ時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormResize( object sender, EventArgs e )
		{
			// Resizing never re-arranges while the active child is maximized, which keeps a
			// maximized view filling the client area.
			if( mMenuWindowAutoOrderly.Checked && ActiveMdiChild != null && ActiveMdiChild.WindowState != FormWindowState.Maximized )
			{
				AutoOrderlyExec();
			}
		}

		/// <summary>
		/// ウィンドウ表示切替
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormMdiChildActivate( object sender, EventArgs e )
		{			
			//自動整列がONで編集中でない時のみ自動整列させる
			if( mMenuWindowAutoOrderly.Checked && ActiveMdiChild != null && !mWindowViewClickFlg )
			{
				// The flag check means a view chosen from the Window menu is only activated, not
				// re-arranged.
				AutoOrderlyExec();
			}

			// アクティブになったビューにﾌｫｰｶｽを与える。
			ActivateChildChk( (DView)ActiveMdiChild );

			// The flag is cleared on every activation, so it never lasts beyond the one activation
			// MdiList_Click caused.
			mWindowViewClickFlg = false;
		}


		/// <summary>
		/// ウィンドウ状態変更時に発生
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormMdiChildWindowStateChanged( object sender, DWindowStateChangedEventArgs e )
		{
			// Only a return to Normal from Minimized or Maximized triggers a re-arrange; other
			// transitions leave the layout as it is.
			if( mMenuWindowAutoOrderly.Checked && ActiveMdiChild != null )
			{
				if( ActiveMdiChild.WindowState == FormWindowState.Normal )
				{	//最小化・最大化からの復帰時
					if( e.OldState == FormWindowState.Minimized || e.OldState == FormWindowState.Maximized )
					{
						if( e.NewState == FormWindowState.Normal )
						{
							// サイズをリセット
							ActiveMdiChild.Size = Size.Empty;

							// リサイズが入り、子ウインドウの状態がノーマルになった時に実行する
							AutoOrderlyExec();
						}
					}
				}
			}
		}

		/// <summary>
		/// 表示ウィンドウが読み込まれた時ｲﾍﾞﾝﾄ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormMdiChildLoad( object sender, EventArgs e )
		{
			// The list is rebuilt only for loaded MDI children of type NOMAL or value 0, the same
			// views MdiListRenew lists.
			if( sender is DView )
			{
				DView view = (DView)sender;

				if( view.IsMdiChild )
				{
					if( view.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.NOMAL
						|| (int)view.FormStatus.ViewType == 0 )
					{
						MdiListRenew();
					}
				}
			}
		}

		/// <summary>
		/// 表示ウィンドウが閉じられた時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormMdiChildClosed( object sender, EventArgs e )
		{
			// The list is rebuilt for every closed DView, so stale entries go even for view types
			// that are never listed.
			if( sender is DView )
			{
				MdiListRenew();
			}

			if( mMenuWindowAutoOrderly.Checked && ActiveMdiChild != null )
			{
				AutoOrderlyExec();
			}
		}

		/// <summary>
		/// システム終了
		/// </summary>
		private void ExitSystem()
		{
			DViewContainer	_viewContainer = DViewContainer.Instance;
			foreach( DView aView in _viewContainer )
			{
				// News and market views get their FormClosing called directly with null arguments
				// before shutdown; other categories and HIDE views are not touched here.
				if( aView.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE )
				{
					if( aView.FormStatus.Category == DConstFormStatus.CATEGORY.NEWS )
					{
						DPfNewsView	view = (DPfNewsView)aView;
						view.FormClosing( null, null );
					}
					else if( aView.FormStatus.Category == DConstFormStatus.CATEGORY.MARKET )
					{
						DPfNSikyoView	view = (DPfNSikyoView)aView;
						view.FormClosing( null, null );
					}
				}
			}

			// The end time, window state, icon count, toolbar mode, fonts and font mode are saved
			// only for a logged-in session that is not AUGraded.
			if( !DSystemStatus.Instance.AUGraded
				&& DSystemStatus.Instance.Logined )
			{
				// 終了時刻の登録
				DPfPrintManager	prtManager = DPfPrintManager.Instance;
				prtManager.UpdateEntryEnd();

				//ウィンドウの状態を保存
				if( FormStatus is DPfMainFormStatus )
				{
					( (DPfMainFormStatus)FormStatus ).SaveWindowStatus();
				}

				// 終了時、システムのアイコンにメッセージ件数を表示する
				if( DSystemStatus.Instance.Logined )
				{
					SetuserMDBIcon();
				}

				// ツールバー位置保存（メイン画面が非表示でも選択中のメニューで判定）
				if( mMenuToolbar_big.Checked || mMenuToolbar_small.Checked )
				{
					// 大アイコン
					if( tlBarMain.ImageList == imgLstMain_L
						|| tlBarMain.ImageList == imgLstMain_L_Fx )
					{
						SaveToolBarStatus( "1" );
					}

					// 小アイコン
					else if( tlBarMain.ImageList == imgLstMain_S )
					{
						SaveToolBarStatus( "2" );
					}
				}
				else
				{
					SaveToolBarStatus( "0" );
				}


				// フォント設定
				SetFontSettings();

				// フォント自動適用の保存
				SaveFontMode();
			}

			// 時間足タイムアウトスレッドストップ
			mTikTh.Abort();
			// 足データ更新スレッドストップ
			mAnTh.Abort();

			DSystemStatus.Instance.ExitSystem();
		}

		/// <summary>
		/// システム終了時のメッセージ表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormClosing( object sender, System.ComponentModel.CancelEventArgs e )
		{
			// When mEndMessage is set, the prompt is skipped once and the flag is reset, so the
			// next close asks again.
			if( !mEndMessage )
			{
				DialogResult ret;
				ret = DSystemStatus.Instance.ShowMessage( this, "終了してよろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information );
				if( ret == DialogResult.Cancel )
				{	// Cancel -> メッセージを出して終了
					// On Cancel the close is stopped and ExitSystem is not called, so nothing is
					// saved or shut down.
					e.Cancel = true;
					return;
				}
			}
			else
			{	// メッセージをださない
				mEndMessage = false;
			}

			ExitSystem();
		}
	}
}
