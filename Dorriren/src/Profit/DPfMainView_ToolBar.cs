/*
 * Dispatches the main window's toolbar clicks to the active MDI child and keeps the toolbar
 * buttons' enabled states in step with that child. tlBtn_Click switches on the clicked button's
 * image index and either calls into the active view (stepping to another stock, date navigation,
 * font resizing, copy, print) or opens a sibling price-list window that inherits the current
 * view's search code, font, real mode and dates. ActiveFormChk and SetToolBtn recompute button
 * states when a child activates or its data changes. ActivateChildChk first disables every button
 * through SetBtnEnabled and then re-enables only those the child's interfaces and category
 * support. GetToolBarStatus and SaveToolBarStatus read and write the toolbar_flag column of row id
 * 0 in the ESTABLISHMENT table of the user database.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Web;
using System.Management;

namespace Dorriren.Profit
{
	public partial class DPfMainView : Dorriren.Core.DSubMenuView
	{
		#region Event
		/// <summary>
		/// Buttons are told apart by ImageIndex, not by reference, so reordering the images in the
		/// toolbar's image list changes which action each button runs. Any index without a case
		/// falls through to the default branch and shows a message box.
		/// </summary>
		private void tlBtn_Click(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			 switch(e.Button.ImageIndex)
			{
				// Cases 0 to 3 share one pattern. GetNextStockCode fills the mNextStock field from
				// the active view's stockInfo and a direction constant. An empty stockCode means
				// there is no stock in that direction, so the view is left unchanged. Only
				// DPfPLView children react to these buttons.
				case 0:	//↑
					if (ActiveMdiChild is DPfPLView)
					{
						GetNextStockCode(((DPfPLView)ActiveMdiChild).stockInfo, STOCK_UP, out mNextStock);
						// BrandChange_Click receives all four fields of mNextStock, so the view
						// switches its code, name, trade type and unit in one call.
						if (mNextStock.stockCode != "") ((DPfPLView)ActiveMdiChild).BrandChange_Click(mNextStock.stockCode, mNextStock.stcokName, mNextStock.tradeType, mNextStock.unit);
					}
					break;
				case 1:	//↓
					if (ActiveMdiChild is DPfPLView)
					{
						GetNextStockCode(((DPfPLView)ActiveMdiChild).stockInfo, STOCK_DOWN, out mNextStock);
						if (mNextStock.stockCode != "") ((DPfPLView)ActiveMdiChild).BrandChange_Click(mNextStock.stockCode, mNextStock.stcokName, mNextStock.tradeType, mNextStock.unit);
					}
					break;
				case 2:	//←
					if (ActiveMdiChild is DPfPLView)
					{
						GetNextStockCode(((DPfPLView)ActiveMdiChild).stockInfo, STOCK_LEFT, out mNextStock);
						if (mNextStock.stockCode != "") ((DPfPLView)ActiveMdiChild).BrandChange_Click(mNextStock.stockCode, mNextStock.stcokName, mNextStock.tradeType, mNextStock.unit);
					}
					break;
				case 3:	//→
					if (ActiveMdiChild is DPfPLView)
					{
						GetNextStockCode(((DPfPLView)ActiveMdiChild).stockInfo, STOCK_RIGHT, out mNextStock);
						if (mNextStock.stockCode != "") ((DPfPLView)ActiveMdiChild).BrandChange_Click(mNextStock.stockCode, mNextStock.stcokName, mNextStock.tradeType, mNextStock.unit);
					}
					break;
				// Image indices 4 to 8 map to ToolBarCustom slots 1 to 5, so the slot is always
				// the index minus 3. For example, index 6 runs slot 3.
				case 4:
					ToolBarCustom(1);
					break;
				case 5:
					ToolBarCustom(2);
					break;
				case 6:
					ToolBarCustom(3);
					break;
				case 7:
					ToolBarCustom(4);
					break;
				case 8:
					ToolBarCustom(5);
					break;
				case 9:
					// Copy runs only when the active child implements ICopyable. For any other
					// child the click does nothing.
					if (ActiveMdiChild is Dorriren.Core.ICopyable) Copy();
					break;
				case 10:	//ｶﾚﾝﾀﾞｰ
					// Only DPfPLView children get a calendar. The same type check guards the three
					// date-navigation cases below.
					if (ActiveMdiChild is DPfPLView) ((DPfPLView)ActiveMdiChild).ShowCalendar();	
					break;
				case 11:	//前東日
					if (ActiveMdiChild is DPfPLView)
					{
						DPfPLView view = (DPfPLView)ActiveMdiChild;
						// Date navigation is delegated to the view itself. The toolbar only
						// enables the last and next buttons while the view is not in real mode
						// (see SetToolBtn and ActivateChildChk).
						view.PreData_Click();
					}
					break;
				case 12:	//最終営業日
					if (ActiveMdiChild is DPfPLView)
					{
						DPfPLView view = (DPfPLView)ActiveMdiChild;
						view.LastData_Click();
					}
					break;
				case 13:	//翌東日
					if (ActiveMdiChild is DPfPLView)
					{
						DPfPLView view = (DPfPLView)ActiveMdiChild;
						view.NextData_Click();
					}					
					break;
				case 14:	//文字ﾌｫﾝﾄ認識
					if (ActiveMdiChild is Dorriren.Core.IFontable_v) ShowFontDlg();
					break;
				case 15:	//文字拡大
					// Case 15 grows the font and case 16 shrinks it. GetNextFont takes the form
					// status's current UserFont and a direction flag (true means larger). The
					// result is written back to the form status and then mirrored into one
					// per-category field.
					if (ActiveMdiChild is Dorriren.Core.IFontable_v)
					{
						FontMode = true;
						((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont = GetNextFont(((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont, true);

						// The category picks which shared font field records the new size. Price
						// list, sayablock, four-price, contract, volume and torikumidaka windows
						// all share mFontPL. A category not listed here changes only this window's
						// font.
						switch(((Dorriren.Core.DView)ActiveMdiChild).FormStatus.Category)
						{
							case Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST:
							case Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST_SAYABLOCK:
							case Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST_FOURPRICE:
							case Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST_CONTRACT:
							case Dorriren.Core.DConstFormStatus.CATEGORY.VOLUME:
							case Dorriren.Core.DConstFormStatus.CATEGORY.TORIKUMIDAKA:
								mFontPL = ((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont;
								break;
							case Dorriren.Core.DConstFormStatus.CATEGORY.SNAPSHOT:
								mFontSnap = ((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont;
								break;
							case Dorriren.Core.DConstFormStatus.CATEGORY.NEWS:
							case Dorriren.Core.DConstFormStatus.CATEGORY.NEWS_BODY:
								mFontNews = ((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont;
								break;
							case Dorriren.Core.DConstFormStatus.CATEGORY.MARKET:
							case Dorriren.Core.DConstFormStatus.CATEGORY.MARKET_DETAILS:
							case Dorriren.Core.DConstFormStatus.CATEGORY.MARKET_BODY:
								mFontMarket = ((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont;
								break;
							case Dorriren.Core.DConstFormStatus.CATEGORY.KEHAI:
							case Dorriren.Core.DConstFormStatus.CATEGORY.KEHAI_ALL:
							case Dorriren.Core.DConstFormStatus.CATEGORY.KEHAI_SELECT:
								mFontKehai = ((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont;
								break;
							case Dorriren.Core.DConstFormStatus.CATEGORY.KEHAIF:
							case Dorriren.Core.DConstFormStatus.CATEGORY.KEHAIF_ALL:
							case Dorriren.Core.DConstFormStatus.CATEGORY.KEHAIF_SELECT:
								mFontKehaiF = ((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont;
								break;
						}
						// ChkFontLS reports whether a further step up (true) or down (false) is
						// possible, so the grow and shrink buttons disable themselves at the ends
						// of the size range. FontChange runs last, after the new font is already
						// stored in the form status.
						tlBtnFontL.Enabled = ChkFontLS(((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont, true);
						tlBtnFontS.Enabled = ChkFontLS(((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont, false);
						((Dorriren.Core.IFontable_v)ActiveMdiChild).FontChange();
					}
					break;
				// Same steps as case 15, except that GetNextFont is called with false so the size
				// steps down.
				case 16:	//文字縮小
					if (ActiveMdiChild is Dorriren.Core.IFontable_v)
					{
						FontMode = true;
						((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont = GetNextFont(((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont, false);

						switch(((Dorriren.Core.DView)ActiveMdiChild).FormStatus.Category)
						{
							case Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST:
							case Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST_SAYABLOCK:
							case Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST_FOURPRICE:
							case Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST_CONTRACT:
							case Dorriren.Core.DConstFormStatus.CATEGORY.VOLUME:
							case Dorriren.Core.DConstFormStatus.CATEGORY.TORIKUMIDAKA:
								mFontPL = ((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont;
								break;
							case Dorriren.Core.DConstFormStatus.CATEGORY.SNAPSHOT:
								mFontSnap = ((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont;
								break;
							case Dorriren.Core.DConstFormStatus.CATEGORY.NEWS:
							case Dorriren.Core.DConstFormStatus.CATEGORY.NEWS_BODY:
								mFontNews = ((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont;
								break;
							case Dorriren.Core.DConstFormStatus.CATEGORY.MARKET:
							case Dorriren.Core.DConstFormStatus.CATEGORY.MARKET_DETAILS:
							case Dorriren.Core.DConstFormStatus.CATEGORY.MARKET_BODY:
								mFontMarket = ((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont;
								break;
							case Dorriren.Core.DConstFormStatus.CATEGORY.KEHAI:
							case Dorriren.Core.DConstFormStatus.CATEGORY.KEHAI_ALL:
							case Dorriren.Core.DConstFormStatus.CATEGORY.KEHAI_SELECT:
								mFontKehai = ((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont;
								break;
							case Dorriren.Core.DConstFormStatus.CATEGORY.KEHAIF:
							case Dorriren.Core.DConstFormStatus.CATEGORY.KEHAIF_ALL:
							case Dorriren.Core.DConstFormStatus.CATEGORY.KEHAIF_SELECT:
								mFontKehaiF = ((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont;
								break;
						}

						tlBtnFontL.Enabled = ChkFontLS(((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont, true);
						tlBtnFontS.Enabled = ChkFontLS(((Dorriren.Core.IFontable_fs)((Dorriren.Core.DView)ActiveMdiChild).FormStatus).UserFont, false);
						((Dorriren.Core.IFontable_v)ActiveMdiChild).FontChange();
					}
					break;
				case 17:	//四本値表示
					// Cases 17 to 20 open a new MDI window over the same search code and menu name
					// as the active price list. The current stock's trade type picks the form
					// status class. A trade type not listed in the inner switch opens nothing.
					if (ActiveMdiChild is DPfPLView)
					{
						Dorriren.Core.DTradeType t = new Dorriren.Core.DTradeType(((DPfPLView)ActiveMdiChild).stockInfo.tradeType);
                        switch(t.TradeType)
                        {
							case Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA:
							case Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY:
							case Dorriren.Core.DTradeType.TRADE_TYPE.KAIGAI:
                            case Dorriren.Core.DTradeType.TRADE_TYPE.KAIGAIREAL:
								// For ZARABA, ZARABA_ALLDAY, KAIGAI and KAIGAIREAL the four-price
								// window uses DPfPLZarabaFourPriceFormStatus with category
								// PRICELIST_FOURPRICE. UserFont and RealMode are copied onto the
								// form status before CreateView, so the new view is built with the
								// caller's font and mode.
								DPfPLZarabaFourPriceFormStatus sta1 = new DPfPLZarabaFourPriceFormStatus(((DPfPLView)ActiveMdiChild).FormStatus.SearchCode, ((DPfPLView)ActiveMdiChild).FormStatus.MenuName
									, Dorriren.Core.DConstFormStatus.DI_TYPE.MDI, Dorriren.Core.DConstFormStatus.VIEW_TYPE.NOMAL, Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST_FOURPRICE);
                                ((Dorriren.Core.IFontable_fs)sta1).UserFont = ((Dorriren.Core.IFontable_fs)((DPfPLView)ActiveMdiChild).FormStatus).UserFont;
								sta1.RealMode = ((DPfPLView)ActiveMdiChild).RealMode;
								Dorriren.Core.DView view1 = (DPfPLView)sta1.CreateView(((DPfPLView)ActiveMdiChild).MdiParent);
								// CreateView can return null, and then nothing is shown. Otherwise
								// CloseDate, RealMode and PastDate are copied before Show. The
								// steps then run as Show, RequestStart, SetMdiClientEvent, and
								// finally the window state taken from the form status.
								if (view1 != null)
								{
									((DPfPLView)view1).CloseDate = ((DPfPLView)ActiveMdiChild).CloseDate;
									((DPfPLView)view1).RealMode = ((DPfPLView)ActiveMdiChild).RealMode;
									((DPfPLView)view1).PastDate = ((DPfPLView)ActiveMdiChild).PastDate;
									view1.Show();
									view1.RequestStart();
									SetMdiClientEvent(view1);
									view1.WindowState = view1.FormStatus.WindowState;
								}
								break;
							case Dorriren.Core.DTradeType.TRADE_TYPE.ITAYOSE:
								// For ITAYOSE the four-price window uses
								// DPfPLItayoseFourPriceFormStatus and is created with category
								// PRICELIST_SAYABLOCK. That category falls in the same mFontPL
								// group and the same toolbar group as PRICELIST_FOURPRICE.
								DPfPLItayoseFourPriceFormStatus sta0 = new DPfPLItayoseFourPriceFormStatus(((DPfPLView)ActiveMdiChild).FormStatus.SearchCode, ((DPfPLView)ActiveMdiChild).FormStatus.MenuName
									, Dorriren.Core.DConstFormStatus.DI_TYPE.MDI, Dorriren.Core.DConstFormStatus.VIEW_TYPE.NOMAL, Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST_SAYABLOCK);
                                ((Dorriren.Core.IFontable_fs)sta0).UserFont = ((Dorriren.Core.IFontable_fs)((DPfPLView)ActiveMdiChild).FormStatus).UserFont;
								sta0.RealMode = ((DPfPLView)ActiveMdiChild).RealMode;
								// The new view goes through the same null check, date and mode
								// copy, and show sequence as in the ZARABA branch above.
								Dorriren.Core.DView view0 = (DPfPLView)sta0.CreateView(((DPfPLView)ActiveMdiChild).MdiParent);
								if (view0 != null)
								{
									((DPfPLView)view0).CloseDate = ((DPfPLView)ActiveMdiChild).CloseDate;
									((DPfPLView)view0).RealMode = ((DPfPLView)ActiveMdiChild).RealMode;
									((DPfPLView)view0).PastDate = ((DPfPLView)ActiveMdiChild).PastDate;
									view0.Show();
									view0.RequestStart();
									SetMdiClientEvent(view0);
									view0.WindowState = view0.FormStatus.WindowState;
								}
								break;
						}
					}
					break;
				case 18:	//標準値表示
					if (ActiveMdiChild is DPfPLView)
					{
						Dorriren.Core.DTradeType t = new Dorriren.Core.DTradeType(((DPfPLView)ActiveMdiChild).stockInfo.tradeType);
                        switch(t.TradeType)
                        {
							// Case 18 mirrors case 17 with the block form statuses,
							// DPfPLZarabaBlockFormStatus and DPfPLItayoseBlockFormStatus. Both
							// branches create the window with category PRICELIST_SAYABLOCK.
							case Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA:
							case Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY:
							case Dorriren.Core.DTradeType.TRADE_TYPE.KAIGAI:
                            case Dorriren.Core.DTradeType.TRADE_TYPE.KAIGAIREAL:
                                DPfPLZarabaBlockFormStatus sta1 = new DPfPLZarabaBlockFormStatus(((DPfPLView)ActiveMdiChild).FormStatus.SearchCode, ((DPfPLView)ActiveMdiChild).FormStatus.MenuName
									, Dorriren.Core.DConstFormStatus.DI_TYPE.MDI, Dorriren.Core.DConstFormStatus.VIEW_TYPE.NOMAL, Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST_SAYABLOCK);
								((Dorriren.Core.IFontable_fs)sta1).UserFont = ((Dorriren.Core.IFontable_fs)((DPfPLView)ActiveMdiChild).FormStatus).UserFont;
								sta1.RealMode = ((DPfPLView)ActiveMdiChild).RealMode;
								Dorriren.Core.DView view1 = (DPfPLView)sta1.CreateView(((DPfPLView)ActiveMdiChild).MdiParent);
								if (view1 != null)
								{
									((DPfPLView)view1).CloseDate = ((DPfPLView)ActiveMdiChild).CloseDate;
									((DPfPLView)view1).RealMode = ((DPfPLView)ActiveMdiChild).RealMode;
									((DPfPLView)view1).PastDate = ((DPfPLView)ActiveMdiChild).PastDate;
									view1.Show();
									view1.RequestStart();
									SetMdiClientEvent(view1);
									view1.WindowState = view1.FormStatus.WindowState;
								}
								break;
							case Dorriren.Core.DTradeType.TRADE_TYPE.ITAYOSE:
								// view0 is declared here and assigned from CreateView below. After
								// that comes the same null check and show sequence as the other
								// branches.
								Dorriren.Core.DView view0;
								Dorriren.Profit.DPfPLItayoseBlockFormStatus sta0 = new Dorriren.Profit.DPfPLItayoseBlockFormStatus(((DPfPLView)ActiveMdiChild).FormStatus.SearchCode, ((DPfPLView)ActiveMdiChild).FormStatus.MenuName
									, Dorriren.Core.DConstFormStatus.DI_TYPE.MDI, Dorriren.Core.DConstFormStatus.VIEW_TYPE.NOMAL, Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST_SAYABLOCK);
								((Dorriren.Core.IFontable_fs)sta0).UserFont = ((Dorriren.Core.IFontable_fs)((DPfPLView)ActiveMdiChild).FormStatus).UserFont;
								sta0.RealMode = ((DPfPLView)ActiveMdiChild).RealMode;
								view0 = (DPfPLView)sta0.CreateView(((DPfPLView)ActiveMdiChild).MdiParent);
								if (view0 != null)
								{
									((DPfPLView)view0).CloseDate = ((DPfPLView)ActiveMdiChild).CloseDate;
									((DPfPLView)view0).RealMode = ((DPfPLView)ActiveMdiChild).RealMode;
									((DPfPLView)view0).PastDate = ((DPfPLView)ActiveMdiChild).PastDate;
									view0.Show();
									view0.RequestStart();
									SetMdiClientEvent(view0);
									view0.WindowState = view0.FormStatus.WindowState;
								}
								break;
						}
					}
					break;
				case 19:	//出来高表示
					if (ActiveMdiChild is DPfPLView)
					{
						Dorriren.Core.DTradeType t = new Dorriren.Core.DTradeType(((DPfPLView)ActiveMdiChild).stockInfo.tradeType);
						switch(t.TradeType)
						{
							// Unlike cases 17 and 18, case 19 treats ITAYOSE like the other listed
							// trade types. One DPfPLVolumeFormStatus with category VOLUME serves
							// all of them.
							case Dorriren.Core.DTradeType.TRADE_TYPE.ITAYOSE:
							case Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA:
							case Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY:
							case Dorriren.Core.DTradeType.TRADE_TYPE.KAIGAI:
                            case Dorriren.Core.DTradeType.TRADE_TYPE.KAIGAIREAL:
                                DPfPLVolumeFormStatus sta = new DPfPLVolumeFormStatus(((DPfPLView)ActiveMdiChild).FormStatus.SearchCode, ((DPfPLView)ActiveMdiChild).FormStatus.MenuName
									, Dorriren.Core.DConstFormStatus.DI_TYPE.MDI, Dorriren.Core.DConstFormStatus.VIEW_TYPE.NOMAL, Dorriren.Core.DConstFormStatus.CATEGORY.VOLUME);
                                ((Dorriren.Core.IFontable_fs)sta).UserFont = ((Dorriren.Core.IFontable_fs)((DPfPLView)ActiveMdiChild).FormStatus).UserFont;
								sta.RealMode = ((DPfPLView)ActiveMdiChild).RealMode;
								Dorriren.Core.DView view = (DPfPLView)sta.CreateView(((DPfPLView)ActiveMdiChild).MdiParent);
								if (view != null)
								{
									((DPfPLView)view).CloseDate = ((DPfPLView)ActiveMdiChild).CloseDate;
									((DPfPLView)view).RealMode = ((DPfPLView)ActiveMdiChild).RealMode;
									((DPfPLView)view).PastDate = ((DPfPLView)ActiveMdiChild).PastDate;
									view.Show();
									view.RequestStart();
									SetMdiClientEvent(view);
									view.WindowState = view.FormStatus.WindowState;
								}
								break;
						}
					}
					break;
				case 20:	//取組高表示
					if (ActiveMdiChild is DPfPLView)
					{
						Dorriren.Core.DTradeType t = new Dorriren.Core.DTradeType(((DPfPLView)ActiveMdiChild).stockInfo.tradeType);
						switch(t.TradeType)
						{
							// Case 20 follows case 19 exactly but builds a
							// DPfPLTorikumidakaFormStatus with category TORIKUMIDAKA.
							case Dorriren.Core.DTradeType.TRADE_TYPE.ITAYOSE:
							case Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA:
							case Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY:
							case Dorriren.Core.DTradeType.TRADE_TYPE.KAIGAI:
                            case Dorriren.Core.DTradeType.TRADE_TYPE.KAIGAIREAL:
                                DPfPLTorikumidakaFormStatus sta = new DPfPLTorikumidakaFormStatus(((DPfPLView)ActiveMdiChild).FormStatus.SearchCode, ((DPfPLView)ActiveMdiChild).FormStatus.MenuName
									, Dorriren.Core.DConstFormStatus.DI_TYPE.MDI, Dorriren.Core.DConstFormStatus.VIEW_TYPE.NOMAL, Dorriren.Core.DConstFormStatus.CATEGORY.TORIKUMIDAKA);
                                ((Dorriren.Core.IFontable_fs)sta).UserFont = ((Dorriren.Core.IFontable_fs)((DPfPLView)ActiveMdiChild).FormStatus).UserFont;
								sta.RealMode = ((DPfPLView)ActiveMdiChild).RealMode;
								Dorriren.Core.DView view = (DPfPLView)sta.CreateView(((DPfPLView)ActiveMdiChild).MdiParent);
								if (view != null)
								{
									((DPfPLView)view).CloseDate = ((DPfPLView)ActiveMdiChild).CloseDate;
									((DPfPLView)view).RealMode = ((DPfPLView)ActiveMdiChild).RealMode;
									((DPfPLView)view).PastDate = ((DPfPLView)ActiveMdiChild).PastDate;
									view.Show();
									view.RequestStart();
									SetMdiClientEvent(view);
									view.WindowState = view.FormStatus.WindowState;
								}
								break;
						}
					}
					break;
				case 21:	//工具集
					// CreateMyChartMenu runs before the DPfIconSetView dialog opens. ShowDialog is
					// modal, so the handler returns only after the dialog closes.
					CreateMyChartMenu();
					DPfIconSetView dlg = new DPfIconSetView();
					dlg.ShowDialog();
					break;
				case 22:	//印刷
					// Print and preview accept either an IPrintable or a DWebView child, the same
					// pair ActivateChildChk checks when it enables these buttons. Print setup
					// below runs whatever the active child is.
					if (ActiveMdiChild is Dorriren.Core.IPrintable || ActiveMdiChild is Dorriren.Core.DWebView) Print_Click();
					break;
				case 23:	//印刷ﾌﾟﾚﾋﾞｭｰ
					if (ActiveMdiChild is Dorriren.Core.IPrintable || ActiveMdiChild is Dorriren.Core.DWebView) PrintPreview_Click();
					break;
				case 24:	//印刷設定
					PrintSet_Click();
					break;
				case 25:
					// Indices 25 to 27 run the chart menu commands directly. Indices 28 to 36 map
					// to ToolBarTrade slots 1 to 9, the index minus 27; for example, 30 runs slot
					// 3.
					MenuChartItemNew();
					break;
				case 26:
					MenuChartItemSaya();
					break;
				case 27:
					MenuChartItemUnSequence();
					break;
				case 28:
					ToolBarTrade(1);
					break;
				case 29:
					ToolBarTrade(2);
					break;
				case 30:
					ToolBarTrade(3);
					break;
				case 31:
					ToolBarTrade(4);
					break;
				case 32:
					ToolBarTrade(5);
					break;
				case 33:
					ToolBarTrade(6);
					break;
				case 34:
					ToolBarTrade(7);
					break;
				case 35:
					ToolBarTrade(8);
					break;
				case 36:
					ToolBarTrade(9);
					break;
				default:
					MessageBox.Show("！！！");
					break;
			}
		}
		#endregion

		#region Method
		/// <summary>
		/// Only views displayed as MDI children update the toolbar. A view with any other DIType
		/// leaves every button as it was.
		/// </summary>
		public void ActiveFormChk(Dorriren.Core.DView v)
		{
			if (v.FormStatus.DIType == Dorriren.Core.DConstFormStatus.DI_TYPE.MDI) ActivateChildChk(v);
		}
		/// <summary>
		/// When the main toolbar is hidden, both toolbar-size menu items are unchecked and no
		/// button changes. Otherwise val is applied only to the print and preview buttons (for
		/// IPrintable or DWebView children) and to the copy button (for ICopyable children). Every
		/// other button keeps its current state.
		/// </summary>
		public void SetToolBtn(bool val)
		{
			if (!tlBarMain.Visible)
			{
				mMenuToolbar_big.Checked = false;
				mMenuToolbar_small.Checked = false;
			}
			else
			{
				if (ActiveMdiChild is Dorriren.Core.IPrintable || ActiveMdiChild is Dorriren.Core.DWebView)
				{
					tlBtnPrint.Enabled = val;
					tlBtnPreview.Enabled = val;
				}
				if (ActiveMdiChild is Dorriren.Core.ICopyable) tlBtnCopy.Enabled = val;
			}
		}
		/// <summary>
		/// First applies SetToolBtn(val). Then it enables the last and next data buttons only when
		/// the active child is a DPfPLView that is not in real mode. Any other child turns them
		/// off, whatever val is.
		/// </summary>
		public void SetToolBtn(bool val, bool realmode)
		{
			SetToolBtn(val);

			bool pval = false;
			if ((ActiveMdiChild is DPfPLView)&&!((DPfPLView)ActiveMdiChild).RealMode) pval = true;
			tlBtnLastData.Enabled = pval;
			tlBtnNextData.Enabled = pval;
		}

		/// <summary>
		/// Rebuilds the toolbar for view v from a clean state. Every button in SetBtnEnabled is
		/// switched off first, so a null v leaves them all disabled.
		/// </summary>
		private void ActivateChildChk(Dorriren.Core.DView v)
		{
			if (!tlBarMain.Visible)
			{
				mMenuToolbar_big.Checked = false;
				mMenuToolbar_small.Checked = false;
			}
			else
			{
				SetBtnEnabled(false);
				if (v == null) return;

				// Copy needs both the ICopyable interface and a true result from
				// getMenuEditstatus.
				if (v is Dorriren.Core.ICopyable && getMenuEditstatus()) tlBtnCopy.Enabled = true;

				bool flag = false;
				// IPrintable is checked before DWebView, so a view that is both uses IPrintable's
				// ReceivePrintData. Print and preview stay disabled until the view reports that
				// print data has arrived.
				if (v is Dorriren.Core.IPrintable)
				{
					if (((Dorriren.Core.IPrintable)v).ReceivePrintData) flag = true;
				}
				else if (v is Dorriren.Core.DWebView)
				{
					if (((Dorriren.Core.DWebView)v).ReceivePrintData) flag = true;
				}
				
				if (flag)
				{
					tlBtnPreview.Enabled = true;
					tlBtnPrint.Enabled = true;
				}
				// The three font buttons are enabled only for IFontable_v views. The grow and
				// shrink buttons also depend on whether the form status's UserFont can still step
				// in that direction.
				if (v is Dorriren.Core.IFontable_v)
				{
					tlBtnFont.Enabled = true;
					tlBtnFontL.Enabled = ChkFontLS(((Dorriren.Core.IFontable_fs)v.FormStatus).UserFont, true);
					tlBtnFontS.Enabled = ChkFontLS(((Dorriren.Core.IFontable_fs)v.FormStatus).UserFont, false);
				}
				// Only the price-list family of categories enables the navigation and
				// window-opening buttons. The casts here rely on views in these categories being
				// DPfPLView and DPLView.
				switch(v.FormStatus.Category)
				{
					case Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST:
					case Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST_SAYABLOCK:
					case Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST_FOURPRICE:
					case Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST_CONTRACT:
					case Dorriren.Core.DConstFormStatus.CATEGORY.VOLUME:
					case Dorriren.Core.DConstFormStatus.CATEGORY.TORIKUMIDAKA:
						// Last and next data are enabled only outside real mode. Calendar,
						// previous data and the four O/S step buttons are enabled in both modes.
						if (!((DPfPLView)v).RealMode)
						{
							tlBtnLastData.Enabled = true;
							tlBtnNextData.Enabled = true;
						}
						tlBtnCalendar.Enabled = true;
						tlBtnPreData.Enabled = true;
						tlBtnOPre.Enabled = true;
						tlBtnONext.Enabled = true;
						tlBtnSPre.Enabled = true;
						tlBtnSNext.Enabled = true;
						Dorriren.Core.DTradeType t = new Dorriren.Core.DTradeType(((Dorriren.Core.DPLView)v).stockInfo.tradeType);
						// The four window-opening buttons are enabled for ZARABA, NONE, KAIGAI,
						// KAIGAIREAL, NOTHING and ZARABA_ALLDAY. Any other trade type, ITAYOSE
						// included, leaves them disabled.
						if (t.TradeType == Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA
							|| t.TradeType == Dorriren.Core.DTradeType.TRADE_TYPE.NONE
							|| t.TradeType == Dorriren.Core.DTradeType.TRADE_TYPE.KAIGAI
							|| t.TradeType == Dorriren.Core.DTradeType.TRADE_TYPE.KAIGAIREAL
							|| t.TradeType == Dorriren.Core.DTradeType.TRADE_TYPE.NOTHING
							|| t.TradeType == Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
						{
							tlBtnFourPrice.Enabled = true;
							tlBtnSaya.Enabled = true;
							tlBtnVolume.Enabled = true;
							tlBtnMatchV.Enabled = true;
						}
						else
						{
							tlBtnFourPrice.Enabled = false;
							tlBtnSaya.Enabled = false;
							tlBtnVolume.Enabled = false;
							tlBtnMatchV.Enabled = false;
						}
						break;
				}
			}
		}
		/// <summary>
		/// Sets the same enabled value on all eighteen listed buttons. The arrow, custom-slot and
		/// trade-slot buttons are not touched here.
		/// </summary>
		private void SetBtnEnabled(bool val)
		{
			tlBtnCopy.Enabled = val;
			tlBtnCalendar.Enabled = val;
			tlBtnPreData.Enabled = val;
			tlBtnLastData.Enabled = val;
			tlBtnNextData.Enabled = val;
			tlBtnFont.Enabled = val;
			tlBtnFontL.Enabled = val;
			tlBtnFontS.Enabled = val;
			tlBtnOPre.Enabled = val;
			tlBtnONext.Enabled = val;
			tlBtnSPre.Enabled = val;
			tlBtnSNext.Enabled = val;
			tlBtnFourPrice.Enabled = val;
			tlBtnSaya.Enabled = val;
			tlBtnVolume.Enabled = val;
			tlBtnMatchV.Enabled = val;
			tlBtnPreview.Enabled = val;
			tlBtnPrint.Enabled = val;
		}
		/// <summary>
		/// Returns the trimmed toolbar_flag of the row with id 0. It returns an empty string when
		/// that row is missing or the column is NULL.
		/// </summary>
		private string GetToolBarStatus()
		{
			string ret = "";
			try
			{
				// The connection from ADOConnectUserMDB is disposed by the using block. The
				// explicit Close calls on the reader and connection run first on the normal path.
				using (OleDbConnection con = Dorriren.Core.DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = con.CreateCommand();
					string sql = "";
					sql += "Select ";
					sql += "toolbar_flag ";
					sql += "From ESTABLISHMENT ";
					sql += "Where id = 0 ";
					cmd.CommandText = sql;
					using (OleDbDataReader reader = cmd.ExecuteReader())
					{
						if (reader.Read())
						{
							if (!reader.IsDBNull(0)) ret = reader.GetString(0);
						}
						reader.Close();
					}
					con.Close();
				}
			}
			catch(OleDbException e)
			{
				// On an OleDbException the system error-exit routine runs and this form's
				// DialogResult becomes Abort. The method still returns, giving an empty string.
				Dorriren.Core.DSystemStatus.Instance.ErrorExitSystem(e);
				this.DialogResult = DialogResult.Abort;
			}
			return ret.Trim();
		}
		/// <summary>
		/// Writes status into toolbar_flag of row id 0 inside a transaction. If Execute throws,
		/// Commit is never reached and the exception leaves the method.
		/// </summary>
		private void SaveToolBarStatus(string status)
		{
			using (Dorriren.Core.DDataBaseExecutor exec = new Dorriren.Core.DDataBaseExecutor(Dorriren.Core.DSystemStatus.Instance.ADOConnectUserMDB()))
			{
				exec.BeginTransaction();

				string sql = "";
				sql += "Update ESTABLISHMENT Set ";
				// status is placed into the statement text unquoted, so the caller must pass text
				// that the toolbar_flag column accepts as a literal value.
				sql += "toolbar_flag = "+status+" ";
				sql += "Where id = 0 ";
				exec.Execute(sql);

				exec.Commit();
			}
		}
		#endregion
	}
}
