/*
 * Builds a saved screen layout of profit views and records new layouts in the LAYOUT_ENTRY table.
 * CreateViews takes the rows from GetLayout, turns each row's ID into a matching form status
 * object, keeps those the user level allows, and lets each restore itself from the row. Only after
 * all rows pass are the views created, shown, started and the row marked active brought to the
 * front. InsertLayoutEntry writes one entry row through the inherited Conn and Command, first
 * clearing any start-screen flag or shortcut key the new row will claim.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;

using Dorriren.Core;

namespace Dorriren.Profit
{
	public abstract class DPfLayoutMaker : DLayoutMaker
	{
		/// <summary>
		/// Item key whose value 1 marks the view that CreateViews activates once every view is
		/// open.
		/// </summary>
		public const string ACTIVE = "Active";
		/// <summary>
		/// One LAYOUT_ENTRY row as read by DPfLayoutMakerNormal.GetLayoutEntry and written by
		/// InsertLayoutEntry; the integer flags use 1 for set, while ToolbarFlag is stored as text.
		/// </summary>
		public struct LayoutEntry
		{
			public int LayoutNum;
			public string LayoutName;
			public int ShortCutKey;
			public int StartScreenFlag;
			public int AutoOrderlyFlag;
			public string ToolbarFlag;
			public int AutoFontFlag;
		}
		protected DPfLayoutMaker()
		{		
		}
		public DPfLayoutMaker(int layoutNum) : base(layoutNum) 
		{
		}
		/// <summary>
		/// Returns without opening anything when the layout number is not positive, the layout is
		/// empty, an ID fails to parse, or any row's LayoutCall refuses. Otherwise it opens every
		/// accepted view against mdiParent. mdiParent must be a DPfMainView, since it is cast to
		/// one for each view.
		/// </summary>
		protected void CreateViews(Form mdiParent)
		{
			// DPfLayoutMakerNormal's lookups return 0 when no row matched, so this also covers an
			// unknown shortcut key or a missing start layout.
			if(LayoutNum <= 0)
				return;

			ArrayList layout = GetLayout();
			if(layout.Count <= 0)
				return;

			// Views are not created inside the loop, so a later row that fails leaves the screen
			// as it was instead of half built.
			ArrayList mdiFormStatus = new ArrayList();
			ArrayList diFormStatus = new ArrayList();
			DFormStatus activeForm = null;

			foreach(DLayoutMaker.DLayout lm in layout)
			{
				DConstFormStatus.ID fsID;
				DConstFormStatus.DI_TYPE fsDIType;
				try
				{
					// A non-numeric ID or DIType stops the whole system through ErrorExitSystem
					// rather than skipping the row.
					fsID = (DConstFormStatus.ID)Convert.ToInt32(lm.ID);
					fsDIType = (DConstFormStatus.DI_TYPE)Convert.ToInt32(lm.DIType);
				}
				catch(FormatException ex)
				{
					DSystemStatus.Instance.ErrorExitSystem(ex);
					return;
				}

				DFormStatus fs = null;

				// Each layout ID maps to one form status class. Most take the search code, menu
				// name and DI type, and all build their view in the normal view type except the
				// ticker.
				switch(fsID)
				{
					case DConstFormStatus.ID.PROFIT_PL_ZARABA:
						fs = new DPfPLZarabaFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_PL_ITAYOSE:
						fs = new DPfPLItayoseFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_PL_KAIGAI:
						fs = new DPfPLKaigaiFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_PL_OPTION:
						fs = new DPfPLOptionFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_PL_NAVERAGE:
						fs = new DPfPLNikkeiAverageFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_PL_GENBUTSU:
						fs = new DPfPLGenbutsuFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
								case DConstFormStatus.ID.PROFIT_PL_GENBUTSU_KAIGAI:
						fs = new DPfPLGenbutsuKaigaiFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
						case DConstFormStatus.ID.PROFIT_PL_YEN:
						fs = new DPfPLYenFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_NEWS:
						fs = new DPfNNewsFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_MARKET:
						fs = new DPfNSikyoFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_SNAP_SHOT_LIST:
						// The snapshot list class depends on the layout type read from the search
						// code. GPLGENI and GPLRATE share one class, and any unlisted type falls
						// back to the plain snapshot list.
						string chkType = DSSView.ChklayoutType(lm.Item("SearchCode"));
						switch (chkType) {
							case "GPLGEN":
								fs = new DPfSSPfxListFormStatus(
								lm.Item("SearchCode"),
								fsDIType,
								DConstFormStatus.VIEW_TYPE.NOMAL);
								break;
							case "GPLGENI":
							case "GPLRATE":
								fs = new DPfSSPGeniListFormStatus(
								lm.Item("SearchCode"),
								fsDIType,
								DConstFormStatus.VIEW_TYPE.NOMAL);
								break;
							case "GPLKAI":
								fs = new DPfSSPKaiListFormStatus(
								lm.Item("SearchCode"),
								fsDIType,
								DConstFormStatus.VIEW_TYPE.NOMAL);
								break;
							case "GPLRKAI":
								fs = new DPfSSPRKaiListFormStatus(
								lm.Item("SearchCode"),
								fsDIType,
								DConstFormStatus.VIEW_TYPE.NOMAL);
								break;
							case "GPLGENK":
								fs = new DPfSSPGenkListFormStatus(
								lm.Item("SearchCode"),
								fsDIType,
								DConstFormStatus.VIEW_TYPE.NOMAL);
								break;
							case "GPLCLICK":
								fs = new DPfSSPClickListFormStatus(
								lm.Item("SearchCode"),
								fsDIType,
								DConstFormStatus.VIEW_TYPE.NOMAL);
								break;
							default:
								fs = new DPfSSListFormStatus(
								lm.Item("SearchCode"), fsDIType, DConstFormStatus.VIEW_TYPE.NOMAL);
								break;
						}
						break;
					case DConstFormStatus.ID.PROFIT_SNAP_SHOT_PORTFOLIO:
						fs = new DPfSSPortfolioFormStatus(
							lm.Item("SearchCode"), fsDIType, DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_CHART_NORMAL:
						fs = new DPfChartNormalFormStatus(
							lm.Item("SearchCode"), "", "",
							lm.Item("ContractMonth"), (DConstChartParameter.CONTRACT_TYPE)(long)Convert.ToInt16(lm.Item("ContractType")), 
							null, fsDIType, DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_CHART_UNSEQUENCE:
						fs = new DPfChartUnSequenceFormStatus(
							lm.Item("SearchCode"), "", "",
							lm.Item("ContractMonth"), (DConstChartParameter.CONTRACT_TYPE)(long)Convert.ToInt16(lm.Item("ContractType")), 
							Convert.ToInt16(lm.Item("PFPriceChangeFrame")),
							Convert.ToSingle(lm.Item("PFPriceChangePrice")),
							Convert.ToInt16(lm.Item("PFRatioChangeFrame")),
							Convert.ToSingle(lm.Item("PFRatioChangePercent")),
							Convert.ToInt16(lm.Item("NewPriceCount")),
							Convert.ToInt16(lm.Item("NonTimeChartTerm")),
							(DConstChartParameter.VIEW_TYPE)Convert.ToInt16(lm.Item("UnSequenceViewType")),
							null,
							fsDIType, DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_CHART_LIFEBAR:
						fs = new DPfChartLifeBarFormStatus(
							lm.Item("SearchCode"), "", "",
							lm.Item("ContractMonth"), (DConstChartParameter.CONTRACT_TYPE)(long)Convert.ToInt16(lm.Item("ContractType")), 
							null, 
							fsDIType, DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_CHART_SAYA:
						// Spread charts carry a second instrument, read from the same keys with a
						// 2 suffix.
						fs = new DPfChartSayaFormStatus(
							lm.Item("SearchCode"), "", "",
							lm.Item("ContractMonth"), (DConstChartParameter.CONTRACT_TYPE)(long)Convert.ToInt16(lm.Item("ContractType")), 
							lm.Item("SearchCode2"), "", "",
							lm.Item("ContractMonth2"), (DConstChartParameter.CONTRACT_TYPE)(long)Convert.ToInt16(lm.Item("ContractType2")), 
							null, null,
							fsDIType, DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_CHART_TENKAWA:
						fs = new DPfChartTenkawaFormStatus(
							lm.Item("SearchCode"), "", "",
							lm.Item("ContractMonth"), (DConstChartParameter.CONTRACT_TYPE)(long)Convert.ToInt16(lm.Item("ContractType")),
							lm.Item("StockCode"),
							null, 
							fsDIType, DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_CHART_SEASON:
						fs = new DPfChartSeasonFormStatus(
							lm.Item("SearchCode"), "", "",
							lm.Item("ContractMonth"),
							null, 
							fsDIType, DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_WEATHER:
						fs = new DPfWebWeatherFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_INFORMATION:
						fs = new DPfWebInfoFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_HELP:
						fs = new DPfWebHelpFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						break;
					case DConstFormStatus.ID.PROFIT_TICKER:
						fs = new DPfTickerFormStatus(
							fsDIType,
							DConstFormStatus.VIEW_TYPE.TICKER);
						break;
					case DConstFormStatus.ID.PROFIT_KEHAI:
						// ViewMode 0 opens the quote board showing all items. Any other number
						// opens it showing selected items only.
						if(Convert.ToInt32(lm.Item("ViewMode")) == 0)
							fs = new DPfKehaiFFormStatus(lm.Item("SearchCode"),
								lm.Item("MenuName"),
								fsDIType, 
								DConstFormStatus.VIEW_TYPE.NOMAL,
								DConstFormStatus.CATEGORY.KEHAIF_ALL);
						else
							fs = new DPfKehaiFFormStatus(lm.Item("SearchCode"),
								lm.Item("MenuName"),
								fsDIType, 
								DConstFormStatus.VIEW_TYPE.NOMAL,
								DConstFormStatus.CATEGORY.KEHAIF_SELECT);
						break;
					case DConstFormStatus.ID.PROFIT_SAYABLOCK_ZARABA:
						fs = new DPfPLZarabaBlockFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL,
							DConstFormStatus.CATEGORY.PRICELIST_SAYABLOCK);
						break;
					case DConstFormStatus.ID.PROFIT_SAYABLOCK_ITAYOSE:
						fs = new DPfPLItayoseBlockFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL,
							DConstFormStatus.CATEGORY.PRICELIST_SAYABLOCK);
						break;
					case DConstFormStatus.ID.PROFIT_PLFOURPRICE_ZARABA:
						fs = new DPfPLZarabaFourPriceFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL,
							DConstFormStatus.CATEGORY.PRICELIST_FOURPRICE);
						break;
					case DConstFormStatus.ID.PROFIT_PLFOURPRICE_ITAYOSE:
						fs = new DPfPLItayoseFourPriceFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL,
							DConstFormStatus.CATEGORY.PRICELIST_FOURPRICE);
						break;
					case DConstFormStatus.ID.PROFIT_PLCONTRACT_ZARABA:
						fs = new DPfPLZarabaContractFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL,
							DConstFormStatus.CATEGORY.PRICELIST_CONTRACT);
						break;
					case DConstFormStatus.ID.PROFIT_PLCONTRACT_ITAYOSE:
						fs = new DPfPLItayoseContractFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL,
							DConstFormStatus.CATEGORY.PRICELIST_CONTRACT);
						break;
					case DConstFormStatus.ID.PROFIT_VOLUME:
						fs = new DPfPLVolumeFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL,
							DConstFormStatus.CATEGORY.VOLUME);
						break;
					case DConstFormStatus.ID.PROFIT_TORIKUMIDAKA:
						fs = new DPfPLTorikumidakaFormStatus(
							lm.Item("SearchCode"),
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL,
							DConstFormStatus.CATEGORY.TORIKUMIDAKA);
						break;
					case DConstFormStatus.ID.PROFIT_WEBTRADE:
						fs = new DPfWebTradeFormStatus(
							lm.Item("SearchCode"), "",
							lm.Item("MenuName"),
							fsDIType,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						break;

					// These IDs, and any unknown ID, leave fs null, so the row is skipped without
					// aborting the layout.
					case DConstFormStatus.ID.PROFIT_VIEW_CHART:
					case DConstFormStatus.ID.PROFIT_SNAP_SHOT_FOREX_LIST:
					case DConstFormStatus.ID.PROFIT_START:
					default:
						break;
				}

				// Form statuses that cannot restore themselves from a layout row are dropped
				// silently.
				if(fs != null && fs is ILayoutable)
				{
					// A category above the user's level is skipped but does not abort the layout,
					// unlike a LayoutCall failure.
					if(!((DPfSystemStatus)DSystemStatus.Instance).UserLevelCheckCategory(fs.Category))
						continue;

					// A false result abandons the whole layout at once. No view from earlier rows
					// has been created yet, because creation waits until the loop ends.
					if(((ILayoutable)fs).LayoutCall(lm))
					{
						fs.zOrder = lm.zOrder;
						try
						{
							// If several rows carry Active = 1, the last one wins. A non-numeric
							// value is ignored and leaves the earlier choice in place.
							if(Convert.ToInt32(lm.Item(DPfLayoutMaker.ACTIVE)) == 1)
								activeForm = fs;
						}
						catch(FormatException)
						{
						}
						// A form status whose DI type is neither MDI nor SDI is accepted but never
						// gets a view.
						if(fs.DIType == DConstFormStatus.DI_TYPE.MDI)
							mdiFormStatus.Add(fs);
						else if(fs.DIType == DConstFormStatus.DI_TYPE.SDI)
							diFormStatus.Add(fs);
					}
					else
						return;
				}
			}

			// SDI views are created before MDI children. Within each group, layout row order is
			// kept.
			ArrayList views = new ArrayList();
			views.AddRange(diFormStatus);
			views.AddRange(mdiFormStatus);

			foreach(DFormStatus fs in views)
			{
				DView view = fs.CreateView(mdiParent);
				if(view != null)
				{
					// The view is shown and hooked to the MDI client before it starts, so its
					// first request runs on a visible window.
					view.Show();
					((DPfMainView)mdiParent).SetMdiClientEvent(view);

					// Web views load their page instead of starting a data request.
					if(view is DPfWebView)
						((DPfWebView)view).Navigate();
					else
						view.RequestStart();

					// Price list and quote board views also open their linked chart after
					// starting.
					if(view is DPfPLView)
						((DPfPLView)view).CallViewChart();

					if(view is DPfKehaiFView)
						((DPfKehaiFView)view).CallViewChart();
				}
			}

			// The active view is matched by reference to its form status object. If no row was
			// marked active, activeForm stays null, so it can only match a view whose FormStatus
			// is null.
			foreach(DView view in DViewContainer.Instance)
				if(view.FormStatus == activeForm)
				{
					view.Activate();
					break;
				}

			// Repaints the parent once after every child window has been opened.
			mdiParent.Refresh();
		}
		/// <summary>
		/// Inserts the entry under this maker's LayoutNum; le.LayoutNum is not written.
		/// le.LayoutName must not be null because Replace is called on it. Returns false only when
		/// the connection is closed.
		/// </summary>
		public virtual bool InsertLayoutEntry(LayoutEntry le)
		{
			if(Conn.State == System.Data.ConnectionState.Closed)
				return false;

			// Doubles single quotes so the name can sit inside the quoted SQL literal. le is a
			// struct copy, so the caller's value keeps its original text.
			le.LayoutName = le.LayoutName.Replace("'", "''");

			// Clearing every existing start flag before the insert leaves the new row as the only
			// start layout. If the insert ran first, this update would clear the new row too.
			if(le.StartScreenFlag == 1)
			{
				try
				{
					string strExecute =
						"Update LAYOUT_ENTRY Set " +
						"start_screen_flag = " + 0 + " ";
					strExecute += "Where start_screen_flag = " + 1;
					Command.CommandText = strExecute;
					Command.ExecuteNonQuery();
				}
				catch(OleDbException ex)
				{
					Rollback();
					DSystemStatus.Instance.ErrorExitSystem(ex);
				}
			}

			// Takes the shortcut key away from any row that already holds it, so one key opens one
			// layout. For example, inserting with key 103 resets every other row with 103 to 0.
			if(le.ShortCutKey != 0)
			{
				try
				{
					string strExecute =
						"Update LAYOUT_ENTRY Set " +
						"short_cut_key = " + 0 + " ";
					strExecute += "Where short_cut_key = " + le.ShortCutKey;
					Command.CommandText = strExecute;
					Command.ExecuteNonQuery();
				}
				catch(OleDbException ex)
				{
					Rollback();
					DSystemStatus.Instance.ErrorExitSystem(ex);
				}
			}

			try
			{
				string strExecute = "Insert into LAYOUT_ENTRY ";
				strExecute += "( layout_num, ";
				strExecute += "layout_name, ";
				strExecute += "short_cut_key, ";
				strExecute += "start_screen_flag, ";
				strExecute += "auto_orderly_flag, ";
				strExecute += "toolbar_flag, ";
				strExecute += "auto_font_flag ";
				strExecute += ") Values(";
				strExecute += LayoutNum + ", '";
				strExecute += le.LayoutName + "', ";
				strExecute += le.ShortCutKey + ", ";
				strExecute += le.StartScreenFlag + ", ";
				strExecute += le.AutoOrderlyFlag + ", '";
				// A null toolbar flag is written as an empty string, and quotes are doubled as for
				// the name.
				strExecute += (le.ToolbarFlag == null ? "" : le.ToolbarFlag.Replace("'", "''")) + "', ";
				strExecute += le.AutoFontFlag + " ";
				strExecute += ")";

				Command.CommandText = strExecute;
				Command.ExecuteNonQuery();
			}
			catch(OleDbException ex)
			{
				// Every failure path rolls back and then exits the system. The method reaches true
				// only when no exception stopped the process.
				Rollback();
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}

			return true;
		}
	}
}
