/*
 * Lays out the MDI child windows from the Window menu and turns menu clicks into new or reused
 * child views. The cascade and tile routines first clear the auto-arrange and docking check marks
 * and restore a maximized active child. The tile routines then size each open form from the client
 * area, leaving room for the toolbar and the row of minimized windows. MenuItemEx_Click branches
 * on the clicked item's main-menu id and trade type, builds a form-status object with the matching
 * font, creates its view with this form as parent, and then shows it, starts it, hooks MDI events
 * and applies the saved window state. The chart handlers work the same way, but only after a modal
 * selection dialog returns OK.
 */
using System;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// メインフォームクラス
	/// </summary>
	public partial class DPfMainView : DSubMenuView
	{
		#region メンバー

		/// <summary>
		/// 重ねて表示を行います。
		/// </summary>
		private void Cascade_Click()
		{
			// Both window-mode check marks are cleared before any manual layout; the two tile
			// routines begin with the same pair of steps.
			if (this.mMenuWindowAutoOrderly.Checked == true)
				this.mMenuWindowAutoOrderly.Checked = false;
			if (this.mMenuWindowDocking.Checked == true)
				this.mMenuWindowDocking.Checked = false;

			// The built-in cascade needs no restore of a maximized child, unlike the tile
			// routines, which set sizes themselves.
			this.LayoutMdi(MdiLayout.Cascade);
		}

		/// <summary>
		/// 上下に並べて表示を行います。
		/// </summary>
		private void WindowTileHorizontal_Click(object sender, EventArgs e)
		{
			// The event handler only forwards to the parameterless routine, which holds the actual
			// steps.
			TileHorizontal_Click();
		}

		/// <summary>
		/// 上下に並べて表示を行います。
		/// </summary>
		private void TileHorizontal_Click()
		{
			if (this.mMenuWindowAutoOrderly.Checked == true)
				this.mMenuWindowAutoOrderly.Checked = false;
			if (this.mMenuWindowDocking.Checked == true)
				this.mMenuWindowDocking.Checked = false;

			// A maximized MDI child keeps filling the client area, so it is set back to Normal
			// first; otherwise the locations and sizes set by the tiling would not show.
			if (this.ActiveMdiChild != null && this.ActiveMdiChild.WindowState == FormWindowState.Maximized)
				this.ActiveMdiChild.WindowState = FormWindowState.Normal;

			WindowTileHorizontal();
		}

		/// <summary>
		/// WindowTileHorizontal
		/// </summary>
		private void WindowTileHorizontal()
		{
			//  アクティブなウインドウのリストを取得
			System.Collections.ArrayList lstForm = this.GetMdiViewArray();
			//  最小化したウインドウリストを取得
			System.Collections.ArrayList lstMini = this.GetMinimizedMdiViewArray();

			// With no open forms, the sizing is skipped, but minimized windows are still arranged
			// below.
			if (lstForm.Count > 0)
			{
				// This is the height given to each form, as a float so the fractional share is
				// kept while the tops add up.
				float basestep = 0;	//	表示するベースサイズ
				int   toolBarTop = 0;

				//	ツールバー分
				if (this.tlBarMain.Visible == true)
					toolBarTop += tlBarMain.Height;

				if (lstMini.Count <= 0)
				{
					// When nothing is minimized, only 4 pixels and the toolbar are reserved.
					// Example: height 604, toolbar 40 and 4 forms give (604-4-40)/4 = 140, so the
					// tops are 0, 140, 280 and 420.
					basestep = (float)(this.ClientSize.Height - 4 - toolBarTop) / (float)lstForm.Count;
				}
				else
				{
					// When some windows are minimized, the height reported by GetMinimizedHeight
					// is reserved for the icon row instead of the fixed 4 pixels.
					basestep = (float)(this.ClientSize.Height - GetMinimizedHeight(lstForm, lstMini) - toolBarTop) / (float)lstForm.Count;
				}

				// The running top stays a float and is cast to an int only per form, so truncation
				// does not build up. With a step of 133.33 the tops are 0, 133, 266 and 400, and
				// each height is 133.
				float top = 0;
				foreach(Form f in lstForm)
				{
					f.Location = new System.Drawing.Point(0, (int)top);
					// Every form gets the full client width less 4 pixels, so the forms are
					// stacked on top of one another.
					f.Size = new System.Drawing.Size(this.ClientSize.Width - 4, (int)basestep);
					top += basestep;
				}
			}

			// ArrangeIcons lines up the minimized children in the strip that the height
			// calculation left free.
			if (lstMini.Count > 0)
				this.LayoutMdi(MdiLayout.ArrangeIcons);
		}


		/// <summary>
		/// 左右に並べて表示を行います。
		/// </summary>
		private void WindowTileVertical_Click(object sender, EventArgs e)
		{
			// This handler only forwards to the parameterless routine, in the same way as the
			// horizontal one.
			TileVertical_Click();
		}

		/// <summary>
		/// 左右に並べて表示を行います。
		/// </summary>
		private void TileVertical_Click()
		{
			if (this.mMenuWindowAutoOrderly.Checked == true)
				this.mMenuWindowAutoOrderly.Checked = false;
			if (this.mMenuWindowDocking.Checked == true)
				this.mMenuWindowDocking.Checked = false;

			// The maximized active child is restored for the same reason as in the horizontal
			// tiling.
			if (this.ActiveMdiChild != null && this.ActiveMdiChild.WindowState == FormWindowState.Maximized)
				this.ActiveMdiChild.WindowState = FormWindowState.Normal;

			WindowTileVertical();
		}
		#region WindowTileVertical
		/// <summary>
		/// 左右に並べて表示を行います。
		/// </summary>
		private void WindowTileVertical()
		{
			//  表示しているウインドウリストを取得
			System.Collections.ArrayList lstForm = this.GetMdiViewArray();
			//  最小化されているウインドウリストを取得
			System.Collections.ArrayList lstMini = this.GetMinimizedMdiViewArray();

			if (lstForm.Count > 0)
			{
				// Each form gets an equal share of the width less 4 pixels. Example: a width of
				// 804 and 3 forms give 266.67, so the lefts are 0, 266 and 533, and each width is
				// 266.
				float basestep = (float)(this.ClientSize.Width - 4) / (float)lstForm.Count;
				float left = 0;
				int toolBarTop = 0;

				if (this.tlBarMain.Visible == true)
					toolBarTop += tlBarMain.Height;

				foreach(Form f in lstForm)
				{
					f.Location = new System.Drawing.Point((int)left, 0);
					// Each height is the full client height less the toolbar and either 4 pixels
					// or the minimized-row height, so the forms sit side by side.
					if (lstMini.Count <= 0)
						f.Size = new System.Drawing.Size((int)basestep, this.ClientSize.Height-4 -toolBarTop);
					else
					{
						f.Size = new System.Drawing.Size((int)basestep, this.ClientSize.Height - GetMinimizedHeight(lstForm, lstMini) - toolBarTop);
					}
					left += basestep;
				}
			}

			// Minimized windows are arranged after the sizing, as in the horizontal tiling.
			if (lstMini.Count > 0)
				this.LayoutMdi(MdiLayout.ArrangeIcons);
		}

		#endregion

		#region MenuItemEx_Click
		/// <summary>
		/// MenuItemEx_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void MenuItemEx_Click(object sender, System.EventArgs e)
		{
			//メニューメイン
			if (sender is DMenuItemEx)
			{
				//カーソルを待機カーソルにする
				Cursor.Current = Cursors.WaitCursor;

				// Only DMenuItemEx senders reach here; the wait cursor set above covers all the
				// view creation below.
				DMenuItemEx menuItem = (DMenuItemEx)sender;

				// The main-menu id is compared as a string with int.ToString values: 2 snapshot, 3
				// profit/loss, 5 news, 10 market, 13 information, 12 weather, 9 help, 18 quotes.
				// Any other id only switches the cursor.
				string iMainMenu	= menuItem.MainMenuID;

				string iMenuName	= menuItem.MenuName;
				string iSearchCode	= menuItem.SearchCode;
				// The search code is kept in mSnapshot_code for every id, not only for snapshots.
				this.mSnapshot_code = iSearchCode;
				// The trade type is wrapped once here; only the profit/loss and quote branches
				// switch on it.
				DTradeType iClickEventTradeType = new DTradeType(menuItem.TradeType);

				DView fsv = null;
				DView view = null;
				DSSView.SNAP_SHOT_TYPE type;

				//メニュー別に処理を振り分ける	
				//スナップショット系
				if(iMainMenu == 2.ToString())
				{
					// The forex service type picks a dedicated list layout first; other service
					// types use just the two general snapshot kinds.
					if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
					{
						type = DSSView.ChkSnapShotType(iSearchCode);
						// The layout type from the search code selects a specialized list. When it
						// matches no case, the snapshot type decides in the default branch.
						string type2 = DSSView.ChklayoutType(iSearchCode);
						switch(type2) 
						{
							case "GPLGEN":
								DPfSSPfxListFormStatus fss5 = new DPfSSPfxListFormStatus(iSearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
								fss5.UserFont = this.mFontSnap;
								fsv = fss5.CreateView(this);
								break;
							case "GPLGENI":
							case "GPLRATE":
								DPfSSPGeniListFormStatus fss6 = new DPfSSPGeniListFormStatus(iSearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
								fss6.UserFont = this.mFontSnap;
								fsv = fss6.CreateView(this);
								break;
							case "GPLKAI":
								DPfSSPKaiListFormStatus fss7 = new DPfSSPKaiListFormStatus(iSearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
								fss7.UserFont = this.mFontSnap;
								fsv = fss7.CreateView(this);
								break;
							case "GPLRKAI":
								DPfSSPRKaiListFormStatus fss8 = new DPfSSPRKaiListFormStatus(iSearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
								fss8.UserFont = this.mFontSnap;
								fsv = fss8.CreateView(this);
								break;
							case "GPLGENK":
								DPfSSPGenkListFormStatus fss9 = new DPfSSPGenkListFormStatus(iSearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
								fss9.UserFont = this.mFontSnap;
								fsv = fss9.CreateView(this);
								break;
							case "GPLCLICK":
								DPfSSPClickListFormStatus fss10 = new DPfSSPClickListFormStatus(iSearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
								fss10.UserFont = this.mFontSnap;
								fsv = fss10.CreateView(this);
								break;
							default :
								// When the type is neither HANYOU nor PORT_FOLIO, fsv stays null
								// and the return below shows nothing.
								if (type == DSSView.SNAP_SHOT_TYPE.HANYOU)
								{
									DPfSSListFormStatus fss11 = new DPfSSListFormStatus(iSearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
									fss11.UserFont = this.mFontSnap;
									fsv = fss11.CreateView(this);
								}
								else if (type == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
								{
									DPfSSPortfolioFormStatus fss12 = new DPfSSPortfolioFormStatus(iSearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
									fss12.UserFont = this.mFontSnap;
									fsv = fss12.CreateView(this);
								}
								break;
						}
						//表示
						if (fsv == null)
							return;
						// Views are started only after Show. The stored WindowState is applied
						// last, after the MDI events are attached.
						fsv.Show();
						fsv.RequestStart();
						this.SetMdiClientEvent(fsv);
						fsv.WindowState = fsv.FormStatus.WindowState;
					}
					else
					{
						type = DSSView.ChkSnapShotType(iSearchCode);
						// With no snapshot view open, a new one is created. Otherwise the existing
						// snapshot view is replaced rather than a second one added.
						System.Collections.ArrayList viewSnapArray = DViewContainer.Instance.GetCategoryViewArray(DConstFormStatus.CATEGORY.SNAPSHOT);
						//全てのスナップショットビューが閉じていれば
						if(viewSnapArray.Count == 0)
						{
							if(type == DSSView.SNAP_SHOT_TYPE.HANYOU)
							{
								DPfSSListFormStatus fss = new DPfSSListFormStatus(iSearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
								fss.UserFont = this.mFontSnap;
								fsv = fss.CreateView(this);
							}
							else if(type == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
							{
								DPfSSPortfolioFormStatus fss = new DPfSSPortfolioFormStatus(iSearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
								fss.UserFont = this.mFontSnap;
								fsv = fss.CreateView(this);
							}
						}
		
						//既に誰かだけ表示されていれば
						else
						{
							DViewContainer vc = DViewContainer.Instance;
							// Each snapshot-category view met in the container triggers a
							// replacement of viewSnapArray[0]. fsv ends as the result of the last
							// match, and its font comes from the view being visited.
							foreach(DView v in vc)
							{
								if(v.FormStatus.Category == DConstFormStatus.CATEGORY.SNAPSHOT)
								{
									if(type == DSSView.SNAP_SHOT_TYPE.HANYOU)
									{
										DPfSSListFormStatus fss = new DPfSSListFormStatus(iSearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
										// The replacing view takes the open view's user font
										// instead of mFontSnap, so the user's font survives the
										// swap.
										fss.UserFont = ((IFontable_fs)v.FormStatus).UserFont;
										fsv = fss.ReplaceView((DView)viewSnapArray[0], this);
									}
									else if(type == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
									{
										DPfSSPortfolioFormStatus fss = new DPfSSPortfolioFormStatus(iSearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
										fss.UserFont = ((IFontable_fs)v.FormStatus).UserFont;
										fsv = fss.ReplaceView((DView)viewSnapArray[0], this);
									}
								}
							}
						}

						//表示
						if (fsv != null)
						{
							fsv.Show();
							fsv.RequestStart();
							this.SetMdiClientEvent(fsv);
							fsv.WindowState = fsv.FormStatus.WindowState;
						}
					}
				}
					//損益系
				else if(iMainMenu == 3.ToString())
				{	
					// Each group of trade types maps to its own profit/loss form status. Unlisted
					// types fall to the default, which builds the same Zaraba status as the first
					// group.
					switch (iClickEventTradeType.TradeType)
					{
						case DTradeType.TRADE_TYPE.ZARABA:
						case DTradeType.TRADE_TYPE.ZARABA_ALLDAY:
						case DTradeType.TRADE_TYPE.KAIGAIREAL:
						{
							DPfPLZarabaFormStatus fs = new DPfPLZarabaFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							fs.UserFont = this.mFontPL;
							DPfPLView pl = (DPfPLView)fs.CreateView(this);
							if (pl != null)
							{
								pl.Show();
								pl.RequestStart();
								this.SetMdiClientEvent(pl);
								pl.WindowState = pl.FormStatus.WindowState;
							}
						}
							break;

						// A non-empty UnitType is appended in parentheses; for example, name "A"
						// with unit "B" becomes "A (B)".
						case DTradeType.TRADE_TYPE.KAIGAI:
							//Options での見出し名が式で定義できないための暫定措置
							if (menuItem.UnitType != null && menuItem.UnitType != "")
								iMenuName = iMenuName + " (" + menuItem.UnitType + ")";

							// The enlarged name is passed as the view title; iMenuName is not used
							// again after this branch.
							DPfPLKaigaiFormStatus fs2 = new DPfPLKaigaiFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							fs2.UserFont = this.mFontPL;
							DPfPLView pl2 = (DPfPLView)fs2.CreateView(this);

							if (pl2 != null)
							{
								pl2.Show();
								pl2.RequestStart();
								this.SetMdiClientEvent(pl2);
								pl2.WindowState = pl2.FormStatus.WindowState;
							}
							break;

						case DTradeType.TRADE_TYPE.ITAYOSE:
							DPfPLItayoseFormStatus fs3 = new DPfPLItayoseFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							fs3.UserFont = this.mFontPL;
							DPfPLView pl3 = (DPfPLView)fs3.CreateView(this);
							if (pl3 != null)
							{
								pl3.Show();
								pl3.RequestStart();
								this.SetMdiClientEvent(pl3);
								pl3.WindowState = pl3.FormStatus.WindowState;
							}
							break;

						case DTradeType.TRADE_TYPE.OPTION:

							DPfPLOptionFormStatus fs4 = new DPfPLOptionFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							fs4.UserFont = this.mFontPL;
							DPfPLView pl4 = (DPfPLView)fs4.CreateView(this);
							if (pl4 != null)
							{
								pl4.Show();
								pl4.RequestStart();
								this.SetMdiClientEvent(pl4);
								pl4.WindowState = pl4.FormStatus.WindowState;
							}
							break;

						case DTradeType.TRADE_TYPE.GENBUTU:
						case DTradeType.TRADE_TYPE.GENBUTUREAL:
						case DTradeType.TRADE_TYPE.GENBUTUITA:
						case DTradeType.TRADE_TYPE.GENBUTUITAREAL:
						case DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL:
						{
							DPfPLGenbutsuFormStatus fs5 = new DPfPLGenbutsuFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							fs5.UserFont = this.mFontPL;
							DPfPLView pl5 = (DPfPLView)fs5.CreateView(this);
							if (pl5 != null)
							{
								pl5.Show();
								pl5.RequestStart();
								this.SetMdiClientEvent(pl5);
								pl5.WindowState = pl5.FormStatus.WindowState;
							}
						}
							break;

						case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI:
						case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_REAL:
						case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA:
						case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA_REAL:
						{
							DPfPLGenbutsuKaigaiFormStatus fs5 = new DPfPLGenbutsuKaigaiFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							fs5.UserFont = this.mFontPL;
							DPfPLView pl5 = (DPfPLView)fs5.CreateView(this);
							if (pl5 != null)
							{
								pl5.Show();
								pl5.RequestStart();
								this.SetMdiClientEvent(pl5);
								pl5.WindowState = pl5.FormStatus.WindowState;
							}
						}
							break;

						case DTradeType.TRADE_TYPE.YEN:
						case DTradeType.TRADE_TYPE.YENREAL:
						case DTradeType.TRADE_TYPE.NYYEN:
						case DTradeType.TRADE_TYPE.NYYENREAL:
						{
							DPfPLYenFormStatus fs5 = new DPfPLYenFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							fs5.UserFont = this.mFontPL;
							DPfPLView pl5 = (DPfPLView)fs5.CreateView(this);
							if (pl5 != null)
							{
								pl5.Show();
								pl5.RequestStart();
								this.SetMdiClientEvent(pl5);
								pl5.WindowState = pl5.FormStatus.WindowState;
							}
						}
							break;

						case DTradeType.TRADE_TYPE.INDEX:
						case DTradeType.TRADE_TYPE.INDEXREAL:
						{
							DPfPLNikkeiAverageFormStatus fs5 = new DPfPLNikkeiAverageFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							fs5.UserFont = this.mFontPL;
							DPfPLView pl5 = (DPfPLView)fs5.CreateView(this);
							if (pl5 != null)
							{
								pl5.Show();
								pl5.RequestStart();
								this.SetMdiClientEvent(pl5);
								pl5.WindowState = pl5.FormStatus.WindowState;
							}
						}
							break;

						default:
						{
							DPfPLZarabaFormStatus fs5 = new DPfPLZarabaFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							fs5.UserFont = this.mFontPL;
							DPfPLView pl5 = (DPfPLView)fs5.CreateView(this);
							if (pl5 != null)
							{
								pl5.Show();
								pl5.RequestStart();
								this.SetMdiClientEvent(pl5);
								pl5.WindowState = pl5.FormStatus.WindowState;
							}
						}
							break;
					}
				}
				//ニュース系
				else if(iMainMenu == 5.ToString())
				{
					//ニュースビューが開いていればリロードして、最前面に
					DViewContainer vc = DViewContainer.Instance;
					// Only the first news-category view found is reused. It reloads its headlines
					// for the new code, closes its body view and comes to the front, and the
					// method returns without creating another.
					foreach(DView v in vc)
					{
						if(v.FormStatus.Category == DConstFormStatus.CATEGORY.NEWS)
						{
							((DPfNNewsView)v).ReCallHeadLine(iSearchCode, iMenuName);
							((DPfNNewsView)v).CloseBodyView();
							v.Activate();
							return;
						}
					}

					//ニュースビューが閉じていればフォームを生成
					DPfNNewsFormStatus fs = new DPfNNewsFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
					fs.UserFont = this.mFontNews;
					// A news view is created only when none is open, so at most one is added per
					// click.
					view = fs.CreateView(this);

					//表示
					if (view != null)
					{
						view.Show();
						view.RequestStart();
						this.SetMdiClientEvent(view);
						view.WindowState = view.FormStatus.WindowState;
					}
				}
				//相場系
				else if(iMainMenu == 10.ToString())
				{
					//相場ビューが開いていればリロードして、最前面に
					DViewContainer vc = DViewContainer.Instance;
					foreach(DView v in vc)
					{
						// Only a market view of the NOMAL view type is reused; market views of
						// other types are skipped, and a new one is created.
						if(v.FormStatus.Category == DConstFormStatus.CATEGORY.MARKET
							&& v.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.NOMAL)
						{
							((DPfNSikyoView)v).ReCallHeadLine(iSearchCode, iMenuName);
							((DPfNSikyoView)v).CloseBodyView();
							v.Activate();
							return;
						}
					}

					//相場ビューが閉じていればフォームを生成
					DPfNSikyoFormStatus fs = new DPfNSikyoFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
					fs.UserFont = this.mFontMarket;
					view = fs.CreateView(this);

					//表示
					if (view != null)
					{
						view.Show();
						view.RequestStart();
						this.SetMdiClientEvent(view);
						view.WindowState = view.FormStatus.WindowState;
					}
				}
				//インフォメーション系
				else if(iMainMenu == 13.ToString())
				{
					string strUrl;
					// An empty result from ChkURL selects the in-app web view. Any other value is
					// handed to Exe_Click.
					strUrl = ChkURL(iSearchCode);
					if (strUrl == "")
					{
						// With TradeKinou set, information pages go through the trading web view,
						// with parameters built from four empty strings, instead of the info view.
						if (((DPfSystemStatus)DSystemStatus.Instance).TradeKinou)
						{
							string strParams = DPfWebTradeFormStatus.CreateParams("", "", "", "");
							view = NavigateTradeWeb(menuItem, strParams);
							if (view != null)
								view.WindowState = view.FormStatus.WindowState;
						}
						else
						{
							//すでに表示されたビューがあれば再利用する
							if(!DPfWebFormStatus.ReNavigate(menuItem, "", DConstFormStatus.CATEGORY.INFORMATION))
							{
								DPfWebInfoFormStatus fs = new DPfWebInfoFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
								view = fs.CreateView(this);

								//表示
								if (view != null)
								{
									view.Show();
									((DPfWebView)view).Navigate();
									this.SetMdiClientEvent(view);
									view.WindowState = view.FormStatus.WindowState;
								}
							}
						}
					}
					else
					{
						this.Exe_Click(strUrl);
					}
				}
					//天気予報系
				else if(iMainMenu == 12.ToString())
				{
					string strUrl;
					strUrl = ChkURL(iSearchCode);
					if (strUrl == "")
					{
						//すでに表示されたビューがあれば再利用する
						if(!DPfWebFormStatus.ReNavigate(menuItem, "", DConstFormStatus.CATEGORY.WEATHER))
						{
							DPfWebWeatherFormStatus fs = new DPfWebWeatherFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							view = fs.CreateView(this);

							//表示
							if (view != null)
							{
								view.Show();
								((DPfWebView)view).Navigate();
								this.SetMdiClientEvent(view);
								view.WindowState = view.FormStatus.WindowState;
							}
						}
					}
					else
					{
						this.Exe_Click(strUrl);
					}
				}
					//help系
				else if(iMainMenu == 9.ToString())
				{
					string strUrl;
					strUrl = ChkURL(iSearchCode);
					if (strUrl == "")
					{
						//すでに表示されたビューがあれば再利用する
						if(!DPfWebFormStatus.ReNavigate(menuItem, "", DConstFormStatus.CATEGORY.HELPWEB))
						{
							DPfWebHelpFormStatus fs = new DPfWebHelpFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							view = fs.CreateView(this);

							//表示
							if (view != null)
							{
								view.Show();
								((DPfWebView)view).Navigate();
								this.SetMdiClientEvent(view);
								view.WindowState = view.FormStatus.WindowState;
							}
						}
					}
					else
					{
						this.Exe_Click(strUrl);
					}
				}
				//気配系
				else if(iMainMenu == 18.ToString())
				{
					//trade type 毎に処理を分ける
					switch (iClickEventTradeType.TradeType)
					{
						case DTradeType.TRADE_TYPE.ZARABA:
						case DTradeType.TRADE_TYPE.ZARABA_ALLDAY:
						{
							DPfKehaiFFormStatus fs;
							// The menu name "全限月" selects the KEHAIF_ALL category; any other name
							// selects KEHAIF_SELECT.
							if(iMenuName == "全限月")
								fs = new DPfKehaiFFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL, DConstFormStatus.CATEGORY.KEHAIF_ALL);
							else
								fs = new DPfKehaiFFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL, DConstFormStatus.CATEGORY.KEHAIF_SELECT);
							// ZARABA and ZARABA_ALLDAY use mFontKehaiF, while all other trade
							// types reach the default and use mFontKehai; otherwise the two
							// branches are the same.
							fs.UserFont = this.mFontKehaiF;
							view = fs.CreateView(this);

							//表示
							if (view != null)
							{
								view.Show();
								view.RequestStart();
								this.SetMdiClientEvent(view);
								view.WindowState = view.FormStatus.WindowState;
							}
						}
							break;

						default :
						{
							DPfKehaiFFormStatus fs;
							if(iMenuName == "全限月")
								fs = new DPfKehaiFFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL, DConstFormStatus.CATEGORY.KEHAIF_ALL);
							else
								fs = new DPfKehaiFFormStatus(iSearchCode, iMenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL, DConstFormStatus.CATEGORY.KEHAIF_SELECT);
							fs.UserFont = this.mFontKehai;
							view = fs.CreateView(this);
							//表示
							if (view != null)
							{
								view.Show();
								view.RequestStart();
								this.SetMdiClientEvent(view);
								view.WindowState = view.FormStatus.WindowState;
							}
						}
							break;
					}
				}

				//カーソルを通常カーソルに戻す
				Cursor.Current = Cursors.Default;
			}
		}
		#endregion

		#region MenuChartItem_Click
		/// <summary>
		/// MenuChartItemNew_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void MenuChartItemNew_Click(object sender, EventArgs e)
		{
			// The event handler only forwards to the parameterless method.
			this.MenuChartItemNew();
		}

		#region MenuChartItemNew
		protected void MenuChartItemNew()
		{
			// The dialog gets no chart status, so it starts without a prior selection, and a view
			// is built only when it closes with OK.
			DPfCStockListMenu fm = new DPfCStockListMenu((DPfChartFormStatus)null);
			fm.ShowDialog();
			if(fm.DialogResult == DialogResult.OK)
			{
				// The code, name, trade type, contract and chart interface chosen in the dialog go
				// to the constructor; the display period fields are copied afterwards.
				DPfChartNormalFormStatus fs = new DPfChartNormalFormStatus(fm.StockCode, fm.StockName, fm.TradeType, fm.ContractMonth, fm.ContractType, fm.ChartInterface, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
				fs.DisplayPriodMode = fm.DisplayPriodMode;
				fs.DisplayPriodStart = fm.DisplayPriodStart;
				fs.DisplayPriodEnd = fm.DisplayPriodEnd;
				DView chart = fs.CreateView(this);
				if(chart != null)
				{
					chart.Show();
					chart.RequestStart();
					this.SetMdiClientEvent(chart);
					chart.WindowState = chart.FormStatus.WindowState;
				}
			}
		}
#endregion

		/// <summary>
		/// MenuChartItemUnSequence_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void MenuChartItemUnSequence_Click(object sender, EventArgs e)
		{
			// This handler only forwards to the parameterless method.
			this.MenuChartItemUnSequence();
		}

		#region MenuChartItemUnSequence
		protected void MenuChartItemUnSequence()
		{
			DPfCUnSequenceListMenu fm = new DPfCUnSequenceListMenu(null);
			fm.ShowDialog();
			if(fm.DialogResult == DialogResult.OK)
			{
				// Besides the stock fields, the dialog's point-and-figure, new-price count, term
				// and view-type settings are passed to the constructor in this order.
				DPfChartUnSequenceFormStatus fs = new DPfChartUnSequenceFormStatus(fm.StockCode, fm.StockName, fm.TradeType, fm.ContractMonth, fm.ContractType, fm.PFPriceChangeFrame, fm.PFPriceChangePrice, fm.PFRatioChangeFrame, fm.PFRatioChangePercent, fm.NewPriceCount, fm.NonTimeChartTerm, fm.UnSequenceViewType,  fm.ChartInterface, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
				fs.DisplayPriodMode = fm.DisplayPriodMode;
				fs.DisplayPriodStart = fm.DisplayPriodStart;
				fs.DisplayPriodEnd = fm.DisplayPriodEnd;
				DView unsequence = fs.CreateView(this);
				if(unsequence != null)
				{
					unsequence.Show();
					unsequence.RequestStart();
					this.SetMdiClientEvent(unsequence);
					unsequence.WindowState = unsequence.FormStatus.WindowState;
				}
			}
		}
		#endregion

		/// <summary>
		/// MenuChartItemLifeBar_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void MenuChartItemLifeBar_Click(object sender, EventArgs e)
		{
			DPfCLifeBarListMenu fm = new DPfCLifeBarListMenu(null);
			fm.ShowDialog();
			if(fm.DialogResult == DialogResult.OK)
			{
				// The life bar takes only code, name and trade type from the dialog; the contract
				// month is fixed to "0" and the type to ALL, a new chart interface is used and no
				// display period is set.
				DPfChartLifeBarFormStatus fs = new DPfChartLifeBarFormStatus(fm.StockCode, fm.StockName, fm.TradeType, "0", DConstChartParameter.CONTRACT_TYPE.ALL, new DChartInterface(), DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);

				DView lifebar = fs.CreateView(this);
				if(lifebar != null)
				{
					lifebar.Show();
					lifebar.RequestStart();
					this.SetMdiClientEvent(lifebar);
					lifebar.WindowState = lifebar.FormStatus.WindowState;
				}
			}
		}

		/// <summary>
		/// MenuChartItemSaya_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void MenuChartItemSaya_Click(object sender, EventArgs e)
		{
			// This handler only forwards to MenuChartItemSaya.
			this.MenuChartItemSaya();
		}
#endregion

		#endregion
	}
}
