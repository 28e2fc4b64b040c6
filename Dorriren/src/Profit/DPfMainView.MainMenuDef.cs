/*
 * Builds the main menu bar for DPfMainView from a mix of fixed items and generated submenus. The
 * single method reads the user-level bitmask once and uses one bit per optional menu group: a
 * clear bit adds the group and a set bit leaves it out. Fixed items are wired to handlers in this
 * class. Several top-level menus are filled by DMenuMaker or DMenuMakerKehai, and every generated
 * item shares the MenuItemEx_Click handler. The order of the Add calls fixes the order on screen,
 * and a SubMenuCreate call that returns false ends the build at that point.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using Dorriren.Core;

namespace Dorriren.Profit
{
	public partial class DPfMainView : DSubMenuView
	{

		#region CreateMainMenuDef

		/// <summary>
		/// Adds the top-level menus to mMainMenu in on-screen order, left to right. File, Edit and
		/// View are always added. Window and Help are added only if no earlier SubMenuCreate call
		/// has returned false. Each run subscribes the Click and Popup handlers again with +=, so
		/// running it twice would make each handler fire twice per click.
		/// </summary>
		private void CreateMainMenuDef()
		{
			// Each bit of this mask hides one group when set: 0x0001 snapshot, 0x0002 chart,
			// 0x0010 コンビニ, 0x0020 option, 0x0040 相場, 0x0080 news, 0x0100 市況, 0x0200 layout, 0x0400
			// 登録印刷, 0x0800 ticker and 0x1000 気配値. For example, 0x0042 hides the chart and 相場
			// groups and keeps the rest.
			int userlevel = ((DPfSystemStatus)(Dorriren.Core.DSystemStatus.Instance)).UserLevel_1;
			
			//*****************************************************
			//
			//	ファイル(&F)
			//
			//*****************************************************

			//---親要素
			this.mMainMenu.MenuItems.Add(this.mMenuFile);
			this.mMenuFile.Text = "ファイル(&F)";
			// MenuFile_Popup runs each time the File menu is about to open, before its items are
			// shown.
			this.mMenuFile.Popup += new System.EventHandler(this.MenuFile_Popup);

			//---色の設定...
			this.mMenuFile.MenuItems.Add(this.mMenuFile_SetColor);
			this.mMenuFile_SetColor.Text = "色の設定...";
			this.mMenuFile_SetColor.Click += new System.EventHandler(this.MenuFile_SetColor_Click);
			
			//---各種設定...
			this.mMenuFile.MenuItems.Add(this.mMenuFile_SetPrintHF);
			this.mMenuFile_SetPrintHF.Text = "各種設定...";
			this.mMenuFile_SetPrintHF.Click += new System.EventHandler(this.MenuFile_SetPrintHF_Click);

			//---再接続
			this.mMenuFile.MenuItems.Add(this.mMenuFile_ReConnect);
			this.mMenuFile_ReConnect.Text = "再接続";
			this.mMenuFile_ReConnect.Click += new System.EventHandler(this.MenuFile_ReConnect_Click);

			//---セパレータ
			this.mMenuFile.MenuItems.Add(this.mMenuFileLine1);
			// In WinForms a MenuItem whose Text is "-" is drawn as a separator line, not as a
			// clickable entry.
			this.mMenuFileLine1.Text = "-";

			//---ページ設定
			this.mMenuFile.MenuItems.Add(this.mMenuPrintSettings);
			this.mMenuPrintSettings.Text = "ページ設定";
			this.mMenuPrintSettings.Click += new System.EventHandler(this.MenuPrintSettings_Click);

			//---印刷...
			this.mMenuFile.MenuItems.Add(this.mMenuPrint);
			this.mMenuPrint.Text = "印刷...";
			// Ctrl+P fires the Click handler through the main menu even while the File menu is
			// closed.
			this.mMenuPrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.mMenuPrint.Click += new System.EventHandler(this.MenuPrint_Click);
			
			//---印刷プレビュー...
			this.mMenuFile.MenuItems.Add(this.mMenuPrintPreview);
			this.mMenuPrintPreview.Text = "印刷プレビュー...";
			this.mMenuPrintPreview.Click += new System.EventHandler(this.MenuPrintPreview_Click);
			
			//---登録印刷...
			if((userlevel&0x0400) >> 10 == 0)
			{
				// Added only when bit 10 is clear. With userlevel 0x0400, (0x0400 & 0x0400) >> 10
				// gives 1, so this item is left out. With userlevel 0x0800 the same test gives 0,
				// so the item stays.
				this.mMenuFile.MenuItems.Add(this.mMenuPrintSet);
				this.mMenuPrintSet.Text = "登録印刷...";
				this.mMenuPrintSet.Click += new System.EventHandler(this.MenuPrintSet_Click);
			}

			//---ティッカー始動
			this.mMenuFile.MenuItems.Add(this.mMenuFileLine2);
			// This separator is always added, but Line3 below comes only with the ticker. When the
			// ticker is hidden, a single separator sits directly above 終了.
			this.mMenuFileLine2.Text = "-";
			if((userlevel&0x0800) >> 11 == 0)
			{
				// Bit 11 (0x0800) controls the ticker entry and the separator that follows it.
				this.mMenuFile.MenuItems.Add(this.mMenuTicker);
				this.mMenuTicker.Text = "ティッカー";
				this.mMenuTicker.Click += new System.EventHandler(this.TickerBegin_Click);

				this.mMenuFile.MenuItems.Add(this.mMenuFileLine3);
				this.mMenuFileLine3.Text = "-";
			}

			//---終了
			this.mMenuFile.MenuItems.Add(this.mMenuFile_Exit);
			this.mMenuFile_Exit.Text = "終了(&X)";
			this.mMenuFile_Exit.Click += new System.EventHandler(this.MenuFile_Exit_Click);



			//*****************************************************
			//
			//	編集(&E)
			//
			//*****************************************************

			//---親要素
			this.mMainMenu.MenuItems.Add(this.mMenuEdit);
			this.mMenuEdit.Text = "編集(&E)";
			this.mMenuEdit.Popup += new System.EventHandler(this.MenuEdit_Popup);

			//---コピー
			this.mMenuEdit.MenuItems.Add(this.mMenuEdit_Copy);
			this.mMenuEdit_Copy.Text = "コピー";
			// Ctrl+C reaches MenuEdit_Copy_Click through the main menu without the Edit menu being
			// opened.
			this.mMenuEdit_Copy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.mMenuEdit_Copy.Click += new System.EventHandler(this.MenuEdit_Copy_Click);




			//*****************************************************
			//
			//	表示(&V)
			//
			//*****************************************************

			//---親要素
			this.mMainMenu.MenuItems.Add(this.mMenuView);
			this.mMenuView.Text = "表示(&V)";
			this.mMenuView.Popup += new System.EventHandler(this.MenuView_Popup);

			//---ツールバー表示
			this.mMenuView.MenuItems.Add(this.mMenuView_Toolbar);
			// This item has no Click handler and only holds the three toolbar-size choices below.
			this.mMenuView_Toolbar.Text = "ツールバー表示";

			//---大アイコン
			this.mMenuView_Toolbar.MenuItems.Add(this.mMenuToolbar_big);
			this.mMenuToolbar_big.Text = "大アイコン";
			// All three toolbar items share MenuView_Tlbar, so that handler must tell them apart
			// by the sender it receives.
			this.mMenuToolbar_big.Click += new System.EventHandler(this.MenuView_Tlbar);

			//---小アイコン
			this.mMenuView_Toolbar.MenuItems.Add(this.mMenuToolbar_small);
			this.mMenuToolbar_small.Text = "小アイコン";
			this.mMenuToolbar_small.Click += new System.EventHandler(this.MenuView_Tlbar);

			//---非表示
			this.mMenuView_Toolbar.MenuItems.Add(this.mMenuToolbar_invisible);
			this.mMenuToolbar_invisible.Text = "非表示";
			this.mMenuToolbar_invisible.Click += new System.EventHandler(this.MenuView_Tlbar);

			//---フォント自動調整メニュー
			this.mMenuView.MenuItems.Add(this.mMenuView_AutoFont);
			this.mMenuView_AutoFont.Text = "フォント自動調整";
			// The check mark is set when FontMode is false and cleared when it is true.
			this.mMenuView_AutoFont.Checked = !FontMode;
			this.mMenuView_AutoFont.Click += new System.EventHandler(this.MenuView_AutoFont);


			//---フォント設定...
			this.mMenuView.MenuItems.Add(this.mMenuView_FontDlg);
			this.mMenuView_FontDlg.Text = "フォント設定...";
			this.mMenuView_FontDlg.Click += new System.EventHandler(this.MenuView_FontDlg);



			// One DMenuMaker instance is reused for snapshot, 相場, 市況, news, コンビニ, option and help.
			// The 気配値 menu uses its own DMenuMakerKehai.
			DMenuMaker		menuMaker = new DMenuMaker();
			if(menuMaker == null)		return;

			//*****************************************************
			//
			//	スナップショット(&S)
			//
			//*****************************************************

			if((userlevel&0x0001) == 0)
			{
				//---親要素
				this.mMainMenu.MenuItems.Add(this.mMenuSS);
				// Bit 0 (0x0001) needs no shift, because the masked value is already 0 or 1.
				this.mMenuSS.Text = "スナップショット(&S)";
				// SubMenuCreate fills mMenuSS with generated items, each wired to
				// MenuItemEx_Click; the second argument differs per menu. If it returns false, the
				// method returns at once, so no later menu is added, Window and Help included.
				if(menuMaker.SubMenuCreate("0","2","0",mMenuSS,new System.EventHandler(this.MenuItemEx_Click)) == false)		return;
	
				//---ポートフォリオ毎
				this.mMenuSS.MenuItems.Add(this.mMenuSSLine2);
				// The separator and the portfolio item are added after SubMenuCreate, so they
				// appear below the generated items.
				this.mMenuSSLine2.Text = "-";

				//---マイポートフォリオ登録
				this.mMenuSS.MenuItems.Add(this.mMenuSS_PortfolioSet);
				this.mMenuSS_PortfolioSet.Text = "ﾏｲﾎﾟｰﾄﾌｫﾘｵ登録･変更･削除...";
				this.mMenuSS_PortfolioSet.Click += new System.EventHandler(mMenuSS_PortfolioSet_Click);

			}



			//*****************************************************
			//
			//	相場(&Q)
			//
			//*****************************************************

			//---親要素
			if((userlevel&0x0040) >> 6 == 0)
			{
				// Bit 6 (0x0040) controls this menu. Its items come entirely from SubMenuCreate,
				// and a false result ends the build as above.
				this.mMainMenu.MenuItems.Add(this.mMenuSB);
				this.mMenuSB.Text = "相場(&Q)";
				if(menuMaker.SubMenuCreate("0","3","0",mMenuSB,new System.EventHandler(this.MenuItemEx_Click)) == false)		return;
			}
			
			
			
			//*****************************************************
			//
			//	気配値(&K)
			//
			//*****************************************************

			//---親要素
			if((userlevel&0x1000) >> 12 == 0)
			{
				this.mMainMenu.MenuItems.Add(this.mMenuFKH);
				// The mnemonics never clash with Help. In personal service this menu uses &K and
				// Help becomes ツール(&T). Otherwise this menu uses &T and Help keeps &H.
				if(((DPfSystemStatus)(Dorriren.Core.DSystemStatus.Instance)).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_PERSONAL)
					this.mMenuFKH.Text = "5本気配値(&K)";
				else
					this.mMenuFKH.Text = "5本気配値(&T)";
				// A separate DMenuMakerKehai builds this submenu. A false result still returns
				// from the whole method.
				DMenuMakerKehai		menuMakerKehai = new DMenuMakerKehai();	
				if(menuMakerKehai.SubMenuCreate("0","18","0",mMenuFKH,new System.EventHandler(this.MenuItemEx_Click)) == false)		return;
			}
			


			//*****************************************************
			//
			//	市況(&M)
			//
			//*****************************************************

			//---親要素
			if((userlevel&0x0100) >> 8 == 0)
			{
				// Bit 8 (0x0100) controls 市況. The submenu is entirely generated by menuMaker.
				this.mMainMenu.MenuItems.Add(this.mMenuMarket);
				this.mMenuMarket.Text = "市況(&M)";
				if(menuMaker.SubMenuCreate("0","10","0",mMenuMarket,new System.EventHandler(this.MenuItemEx_Click)) == false)		return;
			}
			
			//*****************************************************
			//
			//	ニュース(&N)
			//
			//*****************************************************

			//---親要素
			if((userlevel&0x0080) >> 7 == 0)
			{
				// Bit 7 (0x0080) controls ニュース. The submenu is entirely generated by menuMaker.
				this.mMainMenu.MenuItems.Add(this.mMenuNews);
				this.mMenuNews.Text = "ニュース(&N)";
				if(menuMaker.SubMenuCreate("0","5","0",mMenuNews,new System.EventHandler(this.MenuItemEx_Click)) == false)		return;
			}
			
			
			//*****************************************************
			//
			//	チャート(&C)
			//
			//*****************************************************

			//---親要素
			if((userlevel&0x0002) >> 1 == 0)
			{
				// Bit 1 (0x0002) controls the whole chart group, including its download and マイチャート
				// submenus. MenuChart_Popup runs each time the menu opens.
				this.mMainMenu.MenuItems.Add(this.mMenuChart);
				this.mMenuChart.Text = "チャート(&C)";
				this.mMenuChart.Popup += new System.EventHandler(this.MenuChart_Popup);

				//---新規チャート...
				this.mMenuChart.MenuItems.Add(this.mMenuChartItemNew);
				this.mMenuChartItemNew.Text = "新規チャート...";
				this.mMenuChartItemNew.Click += new System.EventHandler(this.MenuChartItemNew_Click);

				//---非時系列...
				this.mMenuChart.MenuItems.Add(this.mMenuChartItemUnSequence);
				this.mMenuChartItemUnSequence.Text = "非時系列...";
				this.mMenuChartItemUnSequence.Click += new System.EventHandler(this.MenuChartItemUnSequence_Click);


				//---一代棒...
				this.mMenuChart.MenuItems.Add(this.mMenuChartItemLifeBar);
				this.mMenuChartItemLifeBar.Text = "一代棒...";
				this.mMenuChartItemLifeBar.Click += new System.EventHandler(this.MenuChartItemLifeBar_Click);

				//---サヤチャート...
				this.mMenuChart.MenuItems.Add(this.mMenuChartItemSaya);
				this.mMenuChartItemSaya.Text = "サヤチャート...";
				this.mMenuChartItemSaya.Click += new System.EventHandler(this.MenuChartItemSaya_Click);
	
				//---天河サヤ線...
				this.mMenuChart.MenuItems.Add(this.mMenuChartItemTenkawa);
				this.mMenuChartItemTenkawa.Text = "天河サヤ線...";
				this.mMenuChartItemTenkawa.Click += new System.EventHandler(this.MenuChartItemTenkawa_Click);
	
				//---季節変動習性...
				this.mMenuChart.MenuItems.Add(this.mMenuChartItemSeason);
				this.mMenuChartItemSeason.Text = "季節変動習性...";
				this.mMenuChartItemSeason.Click += new System.EventHandler(this.MenuChartItemSeason_Click);

				//---セパレータ
				this.mMenuChart.MenuItems.Add(this.mMenuChartItemPauseLine);
				this.mMenuChartItemPauseLine.Text = "-";
				
				//---アラート設定...
				this.mMenuChart.MenuItems.Add(this.mMenuChartItemAlertSet);
				this.mMenuChartItemAlertSet.Text = "アラート設定...";
				this.mMenuChartItemAlertSet.Click += new System.EventHandler(this.MenuChartItemAlertSet_Click);
	
				
				//---ダウンロード
				this.mMenuChart.MenuItems.Add(this.mMenuChartItemDownLoad);
				// ダウンロード has no Click handler and only holds the four entries added beneath it.
				this.mMenuChartItemDownLoad.Text = "ダウンロード";

				this.mMenuChartItemDownLoad.MenuItems.Add(this.mMenuChartItemDownLoadExec);
				this.mMenuChartItemDownLoadExec.Text = "ダウンロード実行";
				this.mMenuChartItemDownLoadExec.Click += new System.EventHandler(this.MenuChartItemDownLoad_Click);

				this.mMenuChartItemDownLoad.MenuItems.Add(this.mMenuChartItemDownLoadCompact);
				this.mMenuChartItemDownLoadCompact.Text = "データベースの最適化";
				this.mMenuChartItemDownLoadCompact.Click += new System.EventHandler(this.MenuChartItemDownLoadCompact_Click);

				this.mMenuChartItemDownLoad.MenuItems.Add(this.mMenuChartItemDownLoadSetting);
				this.mMenuChartItemDownLoadSetting.Text = "設定";
				this.mMenuChartItemDownLoadSetting.Click += new System.EventHandler(this.MenuChartItemDownLoadSetting_Click);

				this.mMenuChartItemDownLoad.MenuItems.Add(this.mMenuChartItemDownLoadStockListSetting);
				this.mMenuChartItemDownLoadStockListSetting.Text = "銘柄設定";
				this.mMenuChartItemDownLoadStockListSetting.Click += new System.EventHandler(this.MenuChartItemDownLoadStockListSetting_Click);
	
				//---マイチャートMENU
				this.mMenuChart.MenuItems.Add(this.mMenuChartItemMyChart);
				// マイチャート is also a holder with no Click handler of its own.
				this.mMenuChartItemMyChart.Text = "マイチャート";

				this.mMenuChartItemMyChart.MenuItems.Add(this.mMenuChartItemMyChartAdd);
				this.mMenuChartItemMyChartAdd.Text = "登録・変更...";
				this.mMenuChartItemMyChartAdd.Click += new System.EventHandler(this.MenuChartItemMyChartAdd_Click);

				this.mMenuChartItemMyChart.MenuItems.Add(this.mMenuChartItemMyChartCall);
				this.mMenuChartItemMyChartCall.Text = "呼出";
				this.mMenuChartItemMyChartCall.Click += new System.EventHandler(this.MenuChartItemMyChartCall_Click);
				
				// Runs only when the chart group is built, and only after both マイチャート entries have
				// been added.
				CreateMyChartMenu();
			}
			
			//*****************************************************
			//
			//	コンビニ(&I)
			//
			//*****************************************************

			//---親要素
			if((userlevel&0x0010) >> 4 == 0)
			{
				// Bit 4 (0x0010) controls this menu. The field is named mMenuWeather, but its
				// caption is コンビニ.
				this.mMainMenu.MenuItems.Add(this.mMenuWeather);
				this.mMenuWeather.Text = "コンビニ(&I)";
				if(menuMaker.SubMenuCreate("0","12","0",mMenuWeather,new System.EventHandler(this.MenuItemEx_Click)) == false)		return;
			}
			
			
			//*****************************************************
			//
			//	オプション(&O)
			//
			//*****************************************************
			
			//---親要素
			if((userlevel&0x0020) >> 5 == 0)
			{
				// Bit 5 (0x0020) controls オプション. The submenu is entirely generated by menuMaker.
				this.mMainMenu.MenuItems.Add(this.mMenuInfo);
				this.mMenuInfo.Text = "オプション(&O)";
				if(menuMaker.SubMenuCreate("0","13","0",mMenuInfo,new System.EventHandler(this.MenuItemEx_Click)) == false)		return;
			}
			
			
			//*****************************************************
			//
			//	登録/呼出(&L)
			//
			//*****************************************************
			
			//---親要素
			if((userlevel&0x0200) >> 9 == 0)
			{
				// Bit 9 (0x0200) controls the layout group.
				this.mMainMenu.MenuItems.Add(this.mMenuLayout);
				this.mMenuLayout.Text = "登録/呼出(&L)";

				this.mMenuLayout.MenuItems.Add(this.mMenuLayoutReg);
				this.mMenuLayoutReg.Text = "登録・変更...";
				this.mMenuLayoutReg.Click += new System.EventHandler(this.LayoutReg_Click);
				
				this.mMenuLayout.MenuItems.Add(this.mMenuLayoutCall);
				// The 呼出 item gets no Click handler here.
				this.mMenuLayoutCall.Text = "呼出";

				// Runs only when the layout group is built, after the 呼出 item exists in the menu.
				CreateLayoutMenu();
			}
			
			//*****************************************************
			//
			//	ウィンドウ(&W)
			//
			//*****************************************************

			//---親要素
			this.mMainMenu.MenuItems.Add(this.mMenuWindow);
			// Window_Popup runs each time the Window menu opens. The menu itself is always added
			// once this point is reached.
			this.mMenuWindow.Text = "ウィンドウ(&W)";
			this.mMenuWindow.Popup += new System.EventHandler(this.Window_Popup);
			
			//---並べて表示
			this.mMenuWindow.MenuItems.Add(this.mMenuWindowArrange);
			this.mMenuWindowArrange.Text = "並べて表示";
			this.mMenuWindowArrange.Click += new System.EventHandler(this.WindowArrange_Click);
			
			//---重ねて表示
			this.mMenuWindow.MenuItems.Add(this.mMenuWindowCascade);
			this.mMenuWindowCascade.Text = "重ねて表示";
			this.mMenuWindowCascade.Click += new System.EventHandler(this.WindowCascade_Click);
			
			//---上下に並べて表示
			this.mMenuWindow.MenuItems.Add(this.mMenuWindowTileHorizontal);
			this.mMenuWindowTileHorizontal.Text = "上下に並べて表示";
			this.mMenuWindowTileHorizontal.Click += new System.EventHandler(this.WindowTileHorizontal_Click);
			
			//---左右に並べて表示
			this.mMenuWindow.MenuItems.Add(this.mMenuWindowTileVertical);
			this.mMenuWindowTileVertical.Text = "左右に並べて表示";
			this.mMenuWindowTileVertical.Click += new System.EventHandler(this.WindowTileVertical_Click);
			
			//---セパレータ
			this.mMenuWindow.MenuItems.Add(this.mMenuWindowLine1);
			this.mMenuWindowLine1.Text = "-";
			
			//---ウィンドウの自動整列
			this.mMenuWindow.MenuItems.Add(this.mMenuWindowAutoOrderly);
			this.mMenuWindowAutoOrderly.Text = "ウィンドウの自動整列";
			// Only the starting check states are set here: auto-arrange starts off and auto-adjust
			// starts on. The Click handlers are attached below.
			this.mMenuWindowAutoOrderly.Checked = false;
			this.mMenuWindowAutoOrderly.Click += new System.EventHandler(this.WindowAutoOrderly_Click);
			
			//---ウィンドウの自動調整
			this.mMenuWindow.MenuItems.Add(this.mMenuWindowDocking);
			this.mMenuWindowDocking.Text = "ウィンドウの自動調整";
			this.mMenuWindowDocking.Checked = true;
			this.mMenuWindowDocking.Click += new System.EventHandler(this.WindowDocking_Click);
			
			//---セパレータ
			this.mMenuWindow.MenuItems.Add(this.mMenuWindowLine2);
			this.mMenuWindowLine2.Text = "-";
			
			//---すべてのウィンドウを閉じる
			this.mMenuWindow.MenuItems.Add(this.mMenuWindowAllClose);
			this.mMenuWindowAllClose.Text = "すべてのウィンドウを閉じる";
			this.mMenuWindowAllClose.Click += new System.EventHandler(this.WindowAllClose_Click);
			
			//---セパレータ
			this.mMenuWindow.MenuItems.Add(this.mMenuWindowLine3);
			this.mMenuWindowLine3.Text = "-";
			// This separator is added but hidden. It keeps its place in the collection, so it can
			// later appear without being inserted again.
			this.mMenuWindowLine3.Visible = false;

			//*****************************************************
			//
			//	ヘルプ(&H)
			//
			//*****************************************************

			//---親要素
			this.mMainMenu.MenuItems.Add(this.mMenuHelp);
			// The caption depends on the service type, as with 気配値 above.
			if(((DPfSystemStatus)(Dorriren.Core.DSystemStatus.Instance)).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_PERSONAL)
				this.mMenuHelp.Text = "ツール(&T)";
			else
				this.mMenuHelp.Text = "ヘルプ(&H)";
				
			// The generated items come first, and the separator and 利用状況 are appended after them.
			// A false result returns before those two are added.
			if(menuMaker.SubMenuCreate("0","9","0",mMenuHelp,new System.EventHandler(this.MenuItemEx_Click)) == false)		return;
			
			//---セパレータ
			this.mMenuHelp.MenuItems.Add(this.mMenuHelp_Line1);
			this.mMenuHelp_Line1.Text = "-";


			//---利用状況
			this.mMenuHelp.MenuItems.Add(this.mMenuHelp_UserInfo);
			this.mMenuHelp_UserInfo.Text = "利用状況";
			this.mMenuHelp_UserInfo.Click += new System.EventHandler(this.MenuHelp_UserInfo_Click);

		}
		#endregion

	}
}
