/*
 * Shows a list of instruments, one spread row per entry of a stored snapshot list, and keeps each
 * row filled with live price data. Row data lives in DSnapShotItem objects built from the user
 * database. CreateRequestContext asks for a price stream per stock, CreateModel picks a board-type
 * or continuous-type model from the item's trade type, and SetUpModel hooks that model's callbacks
 * to the handlers here. For each update batch, UpdateBegin collects the items sharing the model's
 * stock code into mTargetSnapShotItemArray, the handlers write into those items matched by
 * contract month index, and UpdateEnd hands every item flagged as changed to the virtual
 * SpreadUpdate. Row actions open a chart, a price list window or a web trade window, depending on
 * the service type and the item's flags.
 */
namespace Dorriren.Profit
{
	// 必要な名前空間を取り込みます。
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Data;
	using System.Data.OleDb;
	using System.Windows.Forms;
	using Dorriren.Dorrora;
	using Dorriren.Core;

	/// <summary>
	/// DPfSSPView の概要の説明です。
	/// </summary>
	public class DPfSSPView : DSSView
	{
		//定数
		protected const string CLOSE_KEHAI = "****";
		///<summary>一覧の気配の列（売気配=BID、買気配=ASK）</summary>
		public enum COL { BID = 5, ASK = 6 }

		#region フィールド
		///<summary>スナップショット項目のリストを保持します。</summary>
		protected ArrayList  mSnapShotItemArray = null;
		
		///<summary>限月間連動のときに使用する時刻</summary>
		private DateTime mSaveTime = DateTime.MinValue;
		
		///<summary>印刷に必要なデータを受信したかどうかを保持します。</summary>
		private bool mRecievePrintData = false;

		///<summary>Spread更新箇所のリストを保持します。</summary>
		private ArrayList mTargetSnapShotItemArray = null;
		#endregion

		#region プロパティ
		///<summary>印刷に必要なデータを受信したかどうかを取得します。</summary>
		public bool ReceivePrintData { get { return mRecievePrintData; } }
		#endregion

		#region  コンストラクタ
		/// <summary>
		/// The parameterless constructor passes straight to the base view and sets no state of its
		/// own, so mSnapShotItemArray stays null until something assigns it.
		/// </summary>
		public DPfSSPView() : base()
		{
		}

		/// <summary>
		/// The form status goes to the base view. CreateSnapShotItemArray later reads the base
		/// FormStatus.SearchCode as the snapshot code to load.
		/// </summary>
		public DPfSSPView(DFormStatus fstatus) : base(fstatus)
		{

		}
		#endregion

		#region 初期化処理
		/// <summary>
		/// Empty hook. ViewRefresh calls it first to rebuild the display data, before it resizes
		/// and refreshes, so an override's rebuild runs ahead of both.
		/// </summary>
		protected virtual void Initialize()
		{
		}
		
		/// <summary>
		/// Reads the stocks of one snapshot list from the user database and builds one
		/// DSnapShotItem per row, in display order. Items whose trade type has contract months also
		/// get a period status and a loaded contract month here. The list is returned to the
		/// caller. It must reach mSnapShotItemArray before CreateRequestContext, Find or FindArray
		/// run, because each of them iterates that field directly.
		/// </summary>
		protected virtual ArrayList CreateSnapShotItemArray()
		{	
			ArrayList rev = new ArrayList();

			try
			{
			    // The connection comes from the system status object, and the using block disposes
			    // it even when the query throws.
			    using (OleDbConnection oledbcon = DSystemStatus.Instance.ADOConnectUserMDB())
			    {
			        OleDbCommand oledbcmd = oledbcon.CreateCommand();
			        string sql = "";
			        // The nested inner joins keep only stocks that exist in STOCK_M and that are
			        // linked to the snapshot through SNAP_SHOT_LIST_M. The delete_time test then
			        // drops stocks marked as deleted.
			        sql += "Select SM.stock_code, SM.stock_name, SM.trade_type, SM.unit, SM.places_of_decimals, SM.chart_flag, SM.soubahyou_flag ";
			        sql += "From STOCK_M As SM Inner Join (SNAP_SHOT_M As SS Inner Join SNAP_SHOT_LIST_M SL ";
			        sql += "On SS.snap_shot_code = SL.snap_shot_code) ";
			        sql += "On SM.stock_code = SL.stock_code ";
			        sql += "Where ";
			        // OleDb binds parameters by position, not by name, so this single placeholder
			        // takes the one value added below.
			        sql += "SS.snap_shot_code = ? And ";					
			        sql += "SM.delete_time is Null ";
			        // The sort on disp_order fixes the row order, and the row order in turn fixes
			        // each item's RowIndex.
			        sql += "Order By SL.disp_order";

			        oledbcmd.CommandText = sql;
			        // A null SearchCode is bound as an empty string. The query still runs and can
			        // match only a snapshot whose code is empty.
			        oledbcmd.Parameters.AddWithValue("@snap_shot_code", this.FormStatus.SearchCode ?? "");

			        using (OleDbDataReader dr = oledbcmd.ExecuteReader())
			        {
			            // i counts rows as they are read. Every row read is added to the list, so
			            // i equals the item's position in the returned list.
			            int i = 0;
			            while (dr.Read())
			            {
			                DSnapShotItem snapShotItem = new DSnapShotItem();
			                // Each column is tested for DBNull before it is read. A null column
			                // leaves the item's default value, which is a null string, or zero for
			                // the decimal places.
			                if ( !dr.IsDBNull(0) )
			                    snapShotItem.StockCode        = dr.GetString(0).Trim();
			                if ( !dr.IsDBNull(1) )
			                    snapShotItem.StockName        = dr.GetString(1).Trim();
			                if ( !dr.IsDBNull(2) )
			                    snapShotItem.TradeType         = new DTradeType(dr.GetString(2).Trim());
			                if ( !dr.IsDBNull(3) )
			                    snapShotItem.UnitType          = dr.GetString(3).Trim();
			                if ( !dr.IsDBNull(4) )
			                    snapShotItem.PlacesOfDecimals  = dr.GetInt32(4);
			                if ( !dr.IsDBNull(5) )
			                    snapShotItem.ChartFlag = dr.GetString(5);
			                if ( !dr.IsDBNull(6) )
			                    snapShotItem.SoubahyoFlag = dr.GetString(6);
			                // Only trade types with contract months get a period status and a
			                // month lookup. Other items become NORMAL and have no month.
			                if ( snapShotItem.TradeType.ContractMonthExist )
			                {
			                    //商品によって、対象限月が期近か期先かを決める
			                    switch ( snapShotItem.TradeType.TradeType )
			                    {
			                        case DTradeType.TRADE_TYPE.ZARABA:	//ｻﾞﾗ場
			                        case DTradeType.TRADE_TYPE.ZARABA_ALLDAY:
			                        case DTradeType.TRADE_TYPE.ITAYOSE:	//板寄せ
			                            snapShotItem.PeriodStatus = DSnapShotItem.PERIOD_STATUS.FAR;
			                            break;
			                        // KAIGAI is the only type given NEAR. ZARABA, ZARABA_ALLDAY,
			                        // ITAYOSE, OPTION and any unlisted type with contract months
			                        // are all given FAR.
			                        case DTradeType.TRADE_TYPE.KAIGAI: //海外
			                            snapShotItem.PeriodStatus = DSnapShotItem.PERIOD_STATUS.NEAR;
			                            break;
			                        case DTradeType.TRADE_TYPE.OPTION: //OP限月が無い→FAR
			                            snapShotItem.PeriodStatus = DSnapShotItem.PERIOD_STATUS.FAR;
			                            break;
			                        default:
			                            snapShotItem.PeriodStatus = DSnapShotItem.PERIOD_STATUS.FAR;
			                            break;
			                    }
			                    // This call must come after PeriodStatus is set, because
			                    // LoadContractMonth builds its query from that status. Under
			                    // NORMAL it would throw unless a month were already set.
			                    snapShotItem.LoadContractMonth();

			                }
			                else
			                    snapShotItem.PeriodStatus = DSnapShotItem.PERIOD_STATUS.NORMAL;

			                // The row position is zero-based. For example, the third row read gets
			                // RowIndex 2.
			                snapShotItem.RowIndex = i;

			                rev.Add(snapShotItem);
			                i++;
			            }
			            dr.Close();
			        }
			        oledbcon.Close();
			    }
			}
			catch (OleDbException e)
			{
				// On a database error the system error exit runs. If that call returns, the list
				// collected so far is returned, and it may be empty.
				DSystemStatus.Instance.ErrorExitSystem(e);
			}
			return rev;
		}

		/// <summary>
		/// The default caption is empty; an override supplies a title.
		/// </summary>
		protected virtual string GetTitleCaption()
		{
			return "";
		}
		#endregion

		#region モデル生成
		/// <summary>
		/// Adds one request per snapshot item, in list order.
		/// </summary>
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			DGPLRequestContext req;
			foreach(DSnapShotItem si in mSnapShotItemArray)
			{
				req = new DGPLRequestContext();
				// Every request has the same type and differs only in stock code. A stock listed
				// on two rows therefore yields two identical requests.
				req.ReqType = "Price-Start";
				req.StockCode = si.StockCode;
				requestContextArray.Add(req);
			}
		}

		protected override DModel CreateModel(DRequestContext req)
		{
			// Only DGPLRequestContext requests get a model; any other request type falls through
			// to null.
			if ( req is DGPLRequestContext )
			{
				DGPLRequestContext plReq = (DGPLRequestContext)req;
				// Find returns the first item with this stock code. When a stock sits on several
				// rows, only that first row's trade type and month decide the model.
				DSnapShotItem si = Find(plReq.StockCode);
				//限月が特定できない場合はリクエストしない
				if ( si.TradeType.ContractMonthExist )
				{
					// A contract-month type whose month is empty, for example because
					// LoadContractMonth found no row, gets null here. That stock is then not
					// requested at all.
					if ( si.ContractMonth == null || si.ContractMonth == "" )
						return null;
				}
				switch ( si.TradeType.TradeType )
				{
					// Board-type trade types, listed in this group, get the itayose model with
					// numbered session callbacks. The next group gets the continuous zaraba model.
					case DTradeType.TRADE_TYPE.ITAYOSE:
					case DTradeType.TRADE_TYPE.GENBUTUITA:
					case DTradeType.TRADE_TYPE.GENBUTUITAREAL:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA_REAL:
						return new DGPLItayoseModel(req);
					case DTradeType.TRADE_TYPE.ZARABA:
					case DTradeType.TRADE_TYPE.ZARABA_ALLDAY:
					case DTradeType.TRADE_TYPE.KAIGAI:
					case DTradeType.TRADE_TYPE.KAIGAIREAL:
					case DTradeType.TRADE_TYPE.GENBUTU:
					case DTradeType.TRADE_TYPE.GENBUTUREAL:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_REAL:
					case DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL:
					case DTradeType.TRADE_TYPE.YEN:
					case DTradeType.TRADE_TYPE.YENREAL:
					case DTradeType.TRADE_TYPE.NYYEN:
					case DTradeType.TRADE_TYPE.NYYENREAL:
					case DTradeType.TRADE_TYPE.INDEX:
					case DTradeType.TRADE_TYPE.INDEXREAL:
						return new DGPLZarabaModel(req);
					// OPTION is not listed in either group, so an option item falls here and gets
					// no model.
					default:
						return null;
				}
			}
			return null;
		}

		/// <summary>
		/// Hooks the model's events to this view's handlers. Every handler writes only into the
		/// current target items, matched by the details' ContractMonthIndex.
		/// </summary>
		protected override void SetUpModel(DModel model)
		{
			if ( model is DGPLItayoseModel )
			{
				DGPLItayoseModel im = (DGPLItayoseModel)model;
				// The itayose model's numbered current-price callbacks go to separate handlers,
				// and each of those handlers stamps a different FieldStr. Date, open, high, low
				// and quote callbacks instead share one handler per kind.
				im.DayChanged += new EventHandler(DayChange);
				im.DateCallBack11 += new DPLModel.PLDetailsDelegate(DataDate);
				im.DateCallBack12 += new DPLModel.PLDetailsDelegate(DataDate);
				im.DateCallBack13 += new DPLModel.PLDetailsDelegate(DataDate);
				im.DateCallBack21 += new DPLModel.PLDetailsDelegate(DataDate);
				im.DateCallBack22 += new DPLModel.PLDetailsDelegate(DataDate);
				im.DateCallBack23 += new DPLModel.PLDetailsDelegate(DataDate);
				im.DateCallBack31 += new DPLModel.PLDetailsDelegate(DataDate);
				im.TimeCallBack11 += new DPLModel.PLDetailsDelegate(DataTime);
				im.ContractMonthCallBack += new DPLModel.PLDetailsDelegate(ContractMonth);
				im.NetChgCallBack += new DPLModel.PLDetailsDelegate(NetChange);
				im.CurrentPriceCallBack11 += new DPLModel.PLDetailsDelegate(Morning1Price);
				im.CurrentPriceCallBack12 += new DPLModel.PLDetailsDelegate(Morning2Price);
				im.CurrentPriceCallBack13 += new DPLModel.PLDetailsDelegate(Morning3Price);
				im.CurrentPriceCallBack21 += new DPLModel.PLDetailsDelegate(After1Price);
				im.CurrentPriceCallBack22 += new DPLModel.PLDetailsDelegate(After2Price);
				im.CurrentPriceCallBack23 += new DPLModel.PLDetailsDelegate(After3Price);
				im.CurrentPriceCallBack31 += new DPLModel.PLDetailsDelegate(AfterEndPrice);
				im.OpenPriceCallBack11 += new DPLModel.PLDetailsDelegate(OpenPrice);
				im.OpenPriceCallBack12 += new DPLModel.PLDetailsDelegate(OpenPrice);
				im.OpenPriceCallBack13 += new DPLModel.PLDetailsDelegate(OpenPrice);
				im.OpenPriceCallBack21 += new DPLModel.PLDetailsDelegate(OpenPrice);
				im.OpenPriceCallBack22 += new DPLModel.PLDetailsDelegate(OpenPrice);
				im.OpenPriceCallBack23 += new DPLModel.PLDetailsDelegate(OpenPrice);
				im.HighPriceCallBack11 += new DPLModel.PLDetailsDelegate(HighPrice);
				im.HighPriceCallBack12 += new DPLModel.PLDetailsDelegate(HighPrice);
				im.HighPriceCallBack13 += new DPLModel.PLDetailsDelegate(HighPrice);
				im.HighPriceCallBack21 += new DPLModel.PLDetailsDelegate(HighPrice);
				im.HighPriceCallBack22 += new DPLModel.PLDetailsDelegate(HighPrice);
				im.HighPriceCallBack23 += new DPLModel.PLDetailsDelegate(HighPrice);
				im.HighPriceCallBack31 += new DPLModel.PLDetailsDelegate(HighPrice);
				im.LowPriceCallBack11 += new DPLModel.PLDetailsDelegate(LowPrice);
				im.LowPriceCallBack12 += new DPLModel.PLDetailsDelegate(LowPrice);
				im.LowPriceCallBack13 += new DPLModel.PLDetailsDelegate(LowPrice);
				im.LowPriceCallBack21 += new DPLModel.PLDetailsDelegate(LowPrice);
				im.LowPriceCallBack22 += new DPLModel.PLDetailsDelegate(LowPrice);
				im.LowPriceCallBack23 += new DPLModel.PLDetailsDelegate(LowPrice);
				im.LowPriceCallBack31 += new DPLModel.PLDetailsDelegate(LowPrice);
				im.SellSignCallBack11 += new DPLModel.PLDetailsDelegate(Urikehai);
				im.SellSignCallBack12 += new DPLModel.PLDetailsDelegate(Urikehai);
				im.SellSignCallBack13 += new DPLModel.PLDetailsDelegate(Urikehai);
				im.SellSignCallBack21 += new DPLModel.PLDetailsDelegate(Urikehai);
				im.SellSignCallBack22 += new DPLModel.PLDetailsDelegate(Urikehai);
				im.SellSignCallBack23 += new DPLModel.PLDetailsDelegate(Urikehai);
				im.BuySignCallBack11 += new DPLModel.PLDetailsDelegate(Kaikehai);
				im.BuySignCallBack12 += new DPLModel.PLDetailsDelegate(Kaikehai);
				im.BuySignCallBack13 += new DPLModel.PLDetailsDelegate(Kaikehai);
				im.BuySignCallBack21 += new DPLModel.PLDetailsDelegate(Kaikehai);
				im.BuySignCallBack22 += new DPLModel.PLDetailsDelegate(Kaikehai);
				im.BuySignCallBack23 += new DPLModel.PLDetailsDelegate(Kaikehai);
				im.VolumeTotalContractCallBack += new DPLModel.PLDetailsDelegate(Volume);
				// The close price of the first numbered slot uses the same handler as that slot's
				// current price, so it too sets FieldStr and Price.
				im.ClosePriceCallBack11 += new DPLModel.PLDetailsDelegate(Morning1Price);
				im.ClosePrice2CallBack += new DPLModel.PLDetailsDelegate(Price2);
			}
			else if ( model is DGPLZarabaModel )
			{
				DGPLZarabaModel zm = (DGPLZarabaModel)model;
				DSnapShotItem si = Find(zm.StockCode);
				// GENBUTU_CLICK_REAL listens to FDayChanged; every other trade type listens to
				// DayChanged. UnSetUpModel must make the same choice to detach the right event.
				if ( si.TradeType.TradeType == DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL )
					zm.FDayChanged += new EventHandler(DayChange);
				else
					zm.DayChanged += new EventHandler(DayChange);
				zm.DateCallBack += new DPLModel.PLDetailsDelegate(DataDate);
				zm.TimeCallBack += new DPLModel.PLDetailsDelegate(DataTime);
				zm.ContractMonthCallBack += new DPLModel.PLDetailsDelegate(ContractMonth);
				zm.ClosePriceCallBack += new DPLModel.PLDetailsDelegate(Price);
				zm.NetChgCallBack += new DPLModel.PLDetailsDelegate(NetChange);
				zm.HighPriceCallBack += new DPLModel.PLDetailsDelegate(HighPrice);
				zm.LowPriceCallBack += new DPLModel.PLDetailsDelegate(LowPrice);
				zm.OpenPriceCallBack += new DPLModel.PLDetailsDelegate(OpenPrice);
				zm.SellSignCallBack += new DPLModel.PLDetailsDelegate(Urikehai);
				zm.BuySignCallBack += new DPLModel.PLDetailsDelegate(Kaikehai);
				zm.DayBeforePriceCallBack += new DPLModel.PLDetailsDelegate(PreviousPrice);
				zm.VolumeTotalCallBack += new DPLModel.PLDetailsDelegate(Volume);
				zm.ClosePrice2CallBack += new DPLModel.PLDetailsDelegate(Price2);
			}
		}

		/// <summary>
		/// Detaches handlers. Each removal builds a new delegate, and this works because delegates
		/// compare equal when they have the same target and method.
		/// </summary>
		protected override void UnSetUpModel(DModel model)
		{
			if ( model is DGPLItayoseModel )
			{
				DGPLItayoseModel im = (DGPLItayoseModel)model;
				im.DayChanged -= new EventHandler(DayChange);
				im.DateCallBack11 -= new DPLModel.PLDetailsDelegate(DataDate);
				im.DateCallBack12 -= new DPLModel.PLDetailsDelegate(DataDate);
				im.DateCallBack13 -= new DPLModel.PLDetailsDelegate(DataDate);
				im.DateCallBack21 -= new DPLModel.PLDetailsDelegate(DataDate);
				im.DateCallBack22 -= new DPLModel.PLDetailsDelegate(DataDate);
				im.DateCallBack23 -= new DPLModel.PLDetailsDelegate(DataDate);
				im.DateCallBack31 -= new DPLModel.PLDetailsDelegate(DataDate);
				im.TimeCallBack11 -= new DPLModel.PLDetailsDelegate(DataTime);
				im.ContractMonthCallBack -= new DPLModel.PLDetailsDelegate(ContractMonth);
				im.NetChgCallBack -= new DPLModel.PLDetailsDelegate(NetChange);
				im.CurrentPriceCallBack11 -= new DPLModel.PLDetailsDelegate(Morning1Price);
				im.CurrentPriceCallBack12 -= new DPLModel.PLDetailsDelegate(Morning2Price);
				im.CurrentPriceCallBack13 -= new DPLModel.PLDetailsDelegate(Morning3Price);
				im.CurrentPriceCallBack21 -= new DPLModel.PLDetailsDelegate(After1Price);
				im.CurrentPriceCallBack22 -= new DPLModel.PLDetailsDelegate(After2Price);
				im.CurrentPriceCallBack23 -= new DPLModel.PLDetailsDelegate(After3Price);
				im.CurrentPriceCallBack31 -= new DPLModel.PLDetailsDelegate(AfterEndPrice);
				im.ClosePriceCallBack11 -= new DPLModel.PLDetailsDelegate(Morning1Price);
				im.ClosePrice2CallBack -= new DPLModel.PLDetailsDelegate(Price2);
			}
			else if ( model is DGPLZarabaModel )
			{
				DGPLZarabaModel zm = (DGPLZarabaModel)model;
				DSnapShotItem si = Find(zm.StockCode);
				// When no item matches the model's stock code, the trade type cannot be checked.
				// In that case DayChanged is the event that gets detached.
				if ( si != null )
				{
					if ( si.TradeType.TradeType == DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL )
						zm.FDayChanged -= new EventHandler(DayChange);
					else
						zm.DayChanged -= new EventHandler(DayChange);
				}
				else
					zm.DayChanged -= new EventHandler(DayChange);
				zm.DateCallBack -= new DPLModel.PLDetailsDelegate(DataDate);
				zm.TimeCallBack -= new DPLModel.PLDetailsDelegate(DataTime);
				zm.ContractMonthCallBack -= new DPLModel.PLDetailsDelegate(ContractMonth);
				zm.ClosePriceCallBack -= new DPLModel.PLDetailsDelegate(Price);
				zm.NetChgCallBack -= new DPLModel.PLDetailsDelegate(NetChange);
				zm.HighPriceCallBack -= new DPLModel.PLDetailsDelegate(HighPrice);
				zm.LowPriceCallBack -= new DPLModel.PLDetailsDelegate(LowPrice);
				zm.OpenPriceCallBack -= new DPLModel.PLDetailsDelegate(OpenPrice);
				zm.SellSignCallBack -= new DPLModel.PLDetailsDelegate(Urikehai);
				zm.BuySignCallBack -= new DPLModel.PLDetailsDelegate(Kaikehai);
				zm.DayBeforePriceCallBack -= new DPLModel.PLDetailsDelegate(PreviousPrice);
				zm.VolumeTotalCallBack -= new DPLModel.PLDetailsDelegate(Volume);
				zm.ClosePrice2CallBack -= new DPLModel.PLDetailsDelegate(Price2);
			}
		}
		#endregion

		#region チャートへのリンク
		protected void ContentsLink(DSnapShotItem si, DPfWebTradeFormStatus.PARM_DIV div)
		{
			// The web trade link runs only for the forex service type with TradeKinou set, which
			// is the same test that isTradeUser makes.
			Cursor.Current = Cursors.WaitCursor;
			
			// Forexでしか起動できないメニュー
			if ((((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
					&& (((DPfSystemStatus)DSystemStatus.Instance).TradeKinou == true))
			{
				// 高機能版でのみ呼び出し可能
				string isoStockCode = DPfWebTradeFormStatus.GetIsoStockCode(si.StockCode);
				if (isoStockCode == "")
				{
					// Without an ISO code there is nothing to open, so no view is created.
					return;
				}

				// The price stays empty if the matching quote has not arrived yet, or if div is
				// neither ASK nor BIT. ASK reads Kaikehai and BIT reads Urikehai.
				string price = "";
				if ( div == DPfWebTradeFormStatus.PARM_DIV.ASK )
				{
					// 購入
					if (si.Kaikehai!=null)
						price = si.Kaikehai.Val;
				}
				else if ( div == DPfWebTradeFormStatus.PARM_DIV.BIT )
				{
					// 売却
					if (si.Urikehai != null)
						price = si.Urikehai.Val;
				}
				this.CreateWebTradeView(isoStockCode, div, price);
			}
			Cursor.Current = Cursors.Default;
		}

		protected void ContentsLink(DSnapShotItem si)
		{
			Cursor.Current = Cursors.WaitCursor;
			// The forex service type opens a chart. Every other service type opens a price list
			// window.
			if ( ((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX )
			{
				// チャート系
				CreateChartView(si);
			}
			else
			{
				// 板情報突合表
				CreatePriceListView(si);
			}
			Cursor.Current = Cursors.Default;
		}

		//板情報突合表へのリンク作成を行います。
		private void CreatePriceListView(DSnapShotItem si)
		{
			// Only an item whose SoubahyoFlag is exactly "1" opens a window. Any other value,
			// including null, does nothing.
			if (si.SoubahyoFlag == "1")
			{
				DPfMainView mv = null;
				// Takes the first DPfMainView found in the view container. It serves as the MDI
				// parent and as the source of the price list font.
				foreach(DView v in DViewContainer.Instance)
				{
					if (v is DPfMainView)
					{
						mv = (DPfMainView)v;
						break;
					}
				}

				// Each branch follows the same steps: build the trade type's form status, copy the
				// main view's price list font into it, create the view with this view as owner,
				// then set the parent, show it and start its requests.
				switch ( si.TradeType.TradeType )
				{
					case DTradeType.TRADE_TYPE.ZARABA:
					case DTradeType.TRADE_TYPE.ZARABA_ALLDAY:
					// KAIGAIREAL opens the same zaraba window as ZARABA, while KAIGAI has its own
					// branch below.
					case DTradeType.TRADE_TYPE.KAIGAIREAL:
						DPfPLZarabaFormStatus fs1 = new DPfPLZarabaFormStatus(si.StockCode, si.StockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)fs1).UserFont = mv.FontPL;
						// The cast requires the form status to create a DPfPLView. If it creates
						// any other view type, an InvalidCastException is thrown.
						DPfPLView v1 = (DPfPLView)fs1.CreateView(this);
						//通信処理があるので、Show関数は子Formの表示する前に呼ぶ
						if ( v1 != null )
						{
							v1.MdiParent = mv;
							v1.Show();
							v1.RequestStart();
						}
						break;
					case DTradeType.TRADE_TYPE.KAIGAI:
						string un = si.UnitType;
						if (un != null && un != "")
						{
							// The unit is appended to the shared item's own StockName, not to a
							// copy. For example, "Gold" with unit "oz" becomes "Gold (oz)", and
							// the spread and later links see that stored name.
							si.StockName += " ("+un+")";
						}
						DPfPLKaigaiFormStatus fs2 = new DPfPLKaigaiFormStatus(si.StockCode, si.StockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)fs2).UserFont = mv.FontPL;
						DPfPLView v2 = (DPfPLView)fs2.CreateView(this);
						//通信処理があるので、Show関数は子Formの表示する前に呼ぶ
						if ( v2 != null )
						{
							v2.MdiParent = mv;
							v2.Show();
							v2.RequestStart();
						}
						break;
					case DTradeType.TRADE_TYPE.ITAYOSE:
						DPfPLItayoseFormStatus fs3 = new DPfPLItayoseFormStatus(si.StockCode, si.StockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)fs3).UserFont = mv.FontPL;
						DPfPLView v3 = (DPfPLView)fs3.CreateView(this);
						//通信処理があるので、Show関数は子Formの表示する前に呼ぶ
						if ( v3 != null )
						{
							v3.MdiParent = mv;
							v3.Show();
							v3.RequestStart();
						}
						break;
					case DTradeType.TRADE_TYPE.OPTION:
						DPfPLOptionFormStatus fs4 = new DPfPLOptionFormStatus(si.StockCode, si.StockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)fs4).UserFont = mv.FontPL;
						DPfPLView v4 = (DPfPLView)fs4.CreateView(this);
						//通信処理があるので、Show関数は子Formの表示する前に呼ぶ
						if ( v4 != null )
						{
							v4.MdiParent = mv;
							v4.Show();
							v4.RequestStart();
						}
						break;
					case DTradeType.TRADE_TYPE.GENBUTU:
					case DTradeType.TRADE_TYPE.GENBUTUREAL:
					case DTradeType.TRADE_TYPE.GENBUTUITA:
					case DTradeType.TRADE_TYPE.GENBUTUITAREAL:
					case DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL:
						DPfPLGenbutsuFormStatus fs5 = new DPfPLGenbutsuFormStatus(si.StockCode, si.StockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)fs5).UserFont = mv.FontPL;
						DPfPLView v5 = (DPfPLView)fs5.CreateView(this);
						//通信処理があるので、Show関数は子Formの表示する前に呼ぶ
						if ( v5 != null )
						{
							v5.MdiParent = mv;
							v5.Show();
							v5.RequestStart();
						}
						break;
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_REAL:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA_REAL:
						DPfPLGenbutsuKaigaiFormStatus fs6 = new DPfPLGenbutsuKaigaiFormStatus(si.StockCode, si.StockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)fs6).UserFont = mv.FontPL;
						DPfPLView v6 = (DPfPLView)fs6.CreateView(this);
						//通信処理があるので、Show関数は子Formの表示する前に呼ぶ
						if ( v6 != null )
						{
							v6.MdiParent = mv;
							v6.Show();
							v6.RequestStart();
						}
						break;
					case DTradeType.TRADE_TYPE.YEN:
					case DTradeType.TRADE_TYPE.YENREAL:
					case DTradeType.TRADE_TYPE.NYYEN:
					case DTradeType.TRADE_TYPE.NYYENREAL:
						DPfPLYenFormStatus fs7 = new DPfPLYenFormStatus(si.StockCode, si.StockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)fs7).UserFont = mv.FontPL;
						DPfPLView v7 = (DPfPLView)fs7.CreateView(this);
						//通信処理があるので、Show関数は子Formの表示する前に呼ぶ
						if ( v7 != null )
						{
							v7.MdiParent = mv;
							v7.Show();
							v7.RequestStart();
						}
						break;
					case DTradeType.TRADE_TYPE.INDEX:
					case DTradeType.TRADE_TYPE.INDEXREAL:
						DPfPLNikkeiAverageFormStatus fs8 = new DPfPLNikkeiAverageFormStatus(si.StockCode, si.StockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)fs8).UserFont = mv.FontPL;
						DPfPLView v8 = (DPfPLView)fs8.CreateView(this);
						//通信処理があるので、Show関数は子Formの表示する前に呼ぶ
						if ( v8 != null )
						{
							v8.MdiParent = mv;
							v8.Show();
							v8.RequestStart();
						}
						break;
					// Any trade type not listed above opens the zaraba window.
					default:
						//上記以外
						DPfPLZarabaFormStatus fsdefault = new DPfPLZarabaFormStatus(si.StockCode, si.StockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)fsdefault).UserFont = mv.FontPL;
						DPfPLView vdefault = (DPfPLView)fsdefault.CreateView(this);
						//通信処理があるので、Show関数は子Formの表示する前に呼ぶ
						if ( vdefault != null )
						{
							vdefault.MdiParent = mv;
							vdefault.Show();
							vdefault.RequestStart();
						}
						break;

				}
				// Repaints the main window after the child window has been opened.
				mv.Refresh();
			}
		}

		//チャート表示へのリンク作成を行います。
		private void CreateChartView(DSnapShotItem si)
		{
			Cursor.Current = Cursors.WaitCursor;

			// The list of stocks that the dynamic chart supports is fetched again on every call.
			DStockListMaker slm = new DStockListMaker();
			ArrayList lstList = slm.GetDLCStockList();

			// A missing month is passed to the chart as "0". Any other month string is passed as
			// it is.
			string tyear_code = "";
			if ( si.ContractMonth == "" || si.ContractMonth == null )
				//海外の場合は空という場合もありそう
				tyear_code = "0";
			else
				tyear_code = si.ContractMonth;

			//チャートへのリンク作成を行います
			//チャート化フラグ、かつ動的チャートへのフォーマット対応している場合のみ
			if ("1".Equals(si.ChartFlag) && slm.IsEnabledStock(lstList, si.StockCode) == true)
			{
				// The chart is built for the designated contract, using the trade type string and
				// the month code from above.
				DPfChartNormalFormStatus dfs = new DPfChartNormalFormStatus(si.StockCode, si.StockName, si.TradeType.TradeTypeStr, tyear_code, Dorriren.Core.DConstChartParameter.CONTRACT_TYPE.DESIGNATE, new DChartInterface(), DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
				// The chart's owner is this view's MDI parent, not this view.
				DView dv = dfs.CreateView(this.MdiParent);
				//通信処理があるので、Show関数は子Formの表示する前に呼ぶ
				if ( dv != null )
				{
					dv.Show();
					dv.RequestStart();
					this.Refresh();
				}
			}
		}

		//WEB取引へのリンク作成を行います。
		private void CreateWebTradeView(string iso_code, DPfWebTradeFormStatus.PARM_DIV div, string price)
		{
			//画面を移行する時の引数初期化
			string para = "";
				
			//メインＭＤＩ画面を取得
			DPfMainView mv = null;
			// Finds the first main view; it is needed for the menu lookup, the navigation call and
			// the parent assignment.
			foreach(DView v in DViewContainer.Instance)
			{
				if (v is DPfMainView)
				{
					mv = (DPfMainView)v;
					break;
				}
			}
			// The returned array is read as a search code at index 0 and a menu name at index 1.
			// These become the menu item that NavigateTradeWeb uses for the window title.
			string[] meminf = mv.GetMenuItem("31", 2);

			//タイトルバー表示用にメニュー情報を生成
			string smc = meminf[0];
			string mn = meminf[1];
			
			DMenuItemEx me = new DMenuItemEx();
			
			me.SearchCode = smc;
			me.MenuName = mn;
			
			// The navigation parameters combine the group ID, the ISO code, the buy/sell divider
			// and the quote price.
			para = DPfWebTradeFormStatus.CreateParams(DSystemStatus.Instance.GroupID, iso_code, div, price);
			
			//WEB取引画面に遷移
			DView _tv = null;
			_tv = mv.NavigateTradeWeb(me, para);
			// NavigateTradeWeb can return null, so the parent is set only on a view that was
			// actually returned.
			if ( _tv != null )
				_tv.MdiParent = mv;
			mv.Refresh();
		}

		/// <summary>取引権限判定</summary>
		/// <returns>true(取引可)/false(取引不可)</returns>
		protected bool isTradeUser()
		{
			// Trading is allowed only under the forex service type with TradeKinou true. Every
			// other combination returns false.
			if ( ((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX 
					&& ((DPfSystemStatus)DSystemStatus.Instance).TradeKinou == true )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region DViewインタフェース実装
		public override void UpdateBegin(DModel model)
		{
			// For a price model, the targets are all items with the model's stock code. The
			// handlers below write only into this list, so they rely on this call having run for
			// the same model.
			if ( model is DPLModel )
			{
				mTargetSnapShotItemArray = FindArray(((DPLModel)model).StockCode);
				// Resets the held time so that a time saved during another model's batch cannot be
				// applied to these items.
				mSaveTime = DateTime.MinValue;
			}
			else
			{
				// This list comes from FindArray, which builds a new list on each call. Clearing
				// it empties the targets and leaves mSnapShotItemArray untouched.
				mTargetSnapShotItemArray.Clear();
			}
		}

		public override void UpdateEnd(DModel model)
		{
			// Only items whose Update flag is set are redrawn. The price setters of DSnapShotItem
			// set that flag, and this method does not reset it.
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
			{
				if ( tsi.Update )
					SpreadUpdate(tsi);
			}
			//受信したことをプロパティにも格納しておく
			this.mRecievePrintData = true;
			
			//GW対応フレーム混入防止用
			DPfMainView mv = (DPfMainView)this.MdiParent;
			// MdiParent is cast to DPfMainView here, so this view has to be hosted by the main
			// window when a batch ends.
			mv.SetToolBtn(true);
		}

		private void DayChange(object sender, EventArgs e)
		{
			if ( sender is DPLModel )
			{
				//まだ存在しない銘柄を外すメッセージングなので、stockcodeだけでＯＫ
				DPLModel pm = (DPLModel)sender;
				// Uses FindArray rather than the current targets, so every row for that stock is
				// cleared, whether or not it belongs to the current batch.
				ArrayList tsia = FindArray(((DPLModel)sender).StockCode);
				foreach(DSnapShotItem tsi in tsia)
				{
					// The item is cleared before SpreadClear runs, so the spread sees the emptied
					// values. Each getter then returns "-".
					tsi.Clear();
					SpreadClear(tsi);
				}
			}
		}

		private void ContractMonth(object sender, DPLModel.DPLDetails d)
		{
			// Rows are matched by month string, not by index. The index recorded here lets later
			// callbacks that carry this index find the item.
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
			{
				if ( tsi.ContractMonth == d.Val )
				{
					tsi.ContractMonthIndex = d.ContractMonthIndex;
					//Dateにこのデートがまだ入っていない時のために
					//ContractMonthとDayChangeどちらが先にくるかは未定
					if ( mSaveTime != DateTime.MinValue )
						tsi.Time = mSaveTime;
				}
			}
			// The held time is dropped after every ContractMonth callback, whether or not an item
			// matched.
			mSaveTime = DateTime.MinValue;
		}

		private void DataDate(object sender, DPLModel.DPLDetails d)
		{
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
			{
				try
				{
					// The date is taken only while it is still unset, so the first date received
					// wins until Clear resets it. A date that cannot be parsed is skipped without
					// any message.
					if ( tsi.Date == DateTime.MinValue ) //一度だけ						
						tsi.Date = DFormatDateTime.ToDate(d.Val);
				}
				catch(FormatException)
				{
				}
			}
		}

		private void DataTime(object sender, DPLModel.DPLDetails d)
		{
			// A blank time clears the held time and changes no item.
			string str = d.Val.Trim();
			if ( str != "" )
			{
				DateTime tmpTime = DateTime.MinValue;
				try
				{
					// If parsing fails, tmpTime stays at MinValue. Matched items then get
					// MinValue, and GetTime shows "-" for them.
					tmpTime = DFormatDateTime.ToTime(str);
				}
				catch(FormatException)
				{
				}
				// The time is held until an item takes it. It stays held when no target matches
				// the index yet, which is the case ContractMonth covers.
				mSaveTime = tmpTime;
				//早従板ではないときは時刻が届いていない時に保存する領域がない
                //高値安値も限月配列があるものとして考える(限月にひも付けられているデータはすべて)
				foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				{
					// The time applies to the item with the same month index, or to any item
					// without contract months, which has no index to match.
					if ( tsi.ContractMonthIndex == d.ContractMonthIndex || !tsi.TradeType.ContractMonthExist )
					{
						tsi.Time = tmpTime;
						mSaveTime = DateTime.MinValue;
					}
				}
			}
			else
				mSaveTime = DateTime.MinValue;
		}

		/// <summary>
		/// Same matching rule as DataTime. Each property setter also sets the item's Update flag,
		/// so UpdateEnd redraws the row.
		/// </summary>
		private void Price(object sender, DPLModel.DPLDetails d)
		{
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex || !tsi.TradeType.ContractMonthExist )
					tsi.Price = d;
		}
		private void Price2(object sender, DPLModel.DPLDetails d)
		{
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex || !tsi.TradeType.ContractMonthExist )
					tsi.Price2 = d;
		}
		
		private void HighPrice(object sender, DPLModel.DPLDetails d)
		{
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex || !tsi.TradeType.ContractMonthExist )
					tsi.HighPrice = d;
		}

		private void LowPrice(object sender, DPLModel.DPLDetails d)
		{
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex || !tsi.TradeType.ContractMonthExist )
					tsi.LowPrice = d;
		}
		private void OpenPrice(object sender, DPLModel.DPLDetails d)
		{
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex || !tsi.TradeType.ContractMonthExist )
					tsi.OpenPrice = d;
		}

		private void Urikehai(object sender, DPLModel.DPLDetails d)
		{
			// Same matching rule. For an UPDATE status, the previous quote is saved into
			// UrikehaiClose before it is replaced. If no quote had arrived yet, the saved close is
			// null.
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex || !tsi.TradeType.ContractMonthExist )
				{
					//スプレッドの処理より先にのばせ
					if ( d.Status == DPLModel.DPLDetails.STATUS.UPDATE )
					{
						//更新データは始め(締めた情報)相場型は板情報なし
						tsi.UrikehaiClose = tsi.Urikehai;
					}
					// This assignment must stay after the close copy; in the opposite order the
					// close would receive the new value.
					tsi.Urikehai = d;
					
				}
			
		}
		private void Kaikehai(object sender, DPLModel.DPLDetails d)
		{
			// Mirrors Urikehai for the other quote side, saving the previous Kaikehai into
			// KaikehaiClose on UPDATE.
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex || !tsi.TradeType.ContractMonthExist )
				{
					//スプレッドの処理より先にのばせ
					if ( d.Status == DPLModel.DPLDetails.STATUS.UPDATE )
					{
						//更新データは始め(締めた情報)相場型は板情報なし
						tsi.KaikehaiClose = tsi.Kaikehai;
					}
					tsi.Kaikehai = d;
				}
	
		}
		/// <summary>
		/// The zaraba total-volume callback and the itayose total-contract callback both arrive
		/// here.
		/// </summary>
		private void Volume(object sender, DPLModel.DPLDetails d)
		{
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex || !tsi.TradeType.ContractMonthExist )
					tsi.Volume = d;
		}

		private void NetChange(object sender, DPLModel.DPLDetails d)
		{
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex || !tsi.TradeType.ContractMonthExist )
					tsi.NetChange = d;
		}

		/// <summary>
		/// Only the zaraba model hooks this handler, so items under an itayose model never get a
		/// previous price.
		/// </summary>
		private void PreviousPrice(object sender, DPLModel.DPLDetails d)
		{
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex || !tsi.TradeType.ContractMonthExist )
					tsi.PreviousPrice = d;
		}


		//引板始
		private void Morning1Price(object sender, DPLModel.DPLDetails d)
		{
			// An item with a matching index gets both the label and the price. An item without
			// contract months gets the price and keeps its current label.
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
			{
				//前場1本
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex )
				{
					tsi.FieldStr = "前１";
					tsi.Price = d;
				}
				//Zで始めが来た場合は後場来る予定が無いので適用
				//しかし、この場合は新聞用のため引では使用しない
				else if ( tsi.TradeType.ContractMonthExist == false )
				{
					tsi.Price = d;
				}
			}
		}

		private void Morning2Price(object sender, DPLModel.DPLDetails d)
		{
			// Unlike Morning1Price, this handler and the remaining session handlers update only
			// items with a matching index. Items without contract months ignore them.
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				//前場2本
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex )
				{
					tsi.FieldStr = "前２";
					tsi.Price = d;
				}
		}

		private void Morning3Price(object sender, DPLModel.DPLDetails d)
		{
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				//前場3本
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex )
				{
					tsi.FieldStr = "前３";
					tsi.Price = d;
				}
		}

		private void After1Price(object sender, DPLModel.DPLDetails d)
		{
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				//後場1本
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex )
				{
					tsi.FieldStr = "後１";
					tsi.Price = d;
				}
		}

		private void After2Price(object sender, DPLModel.DPLDetails d)
		{
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				//後場2本
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex )
				{
					tsi.FieldStr = "後２";
					tsi.Price = d;
				}
		}

		private void After3Price(object sender, DPLModel.DPLDetails d)
		{
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				//後場3本
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex )
				{
					tsi.FieldStr = "後３";
					tsi.Price = d;
				}
		}

		//引締め指値(後場４本目
		private void AfterEndPrice(object sender, DPLModel.DPLDetails d)
		{
			// Receives the last numbered current-price callback of the itayose model and stamps
			// its own label on the matched item.
			foreach(DSnapShotItem tsi in mTargetSnapShotItemArray)
				//引後
				if ( tsi.ContractMonthIndex == d.ContractMonthIndex )
				{
					tsi.FieldStr = "引後";
					tsi.Price = d;
				}
		}
		#endregion

		/////////////////////////////////////////////////////
		/// 板共通処理
		#region スプレッド更新共通処理

		/// <summary>snapShotItemを元に、スプレッドの情報を書き換える</summary>
		/// <param name="snapShotItem">スナップショットアイテム</param>
		protected virtual void SpreadUpdate(DSnapShotItem snapShotItem)
		{
		}

		/// <summary>snapShotItemを元に、スプレッドの情報をクリアする</summary>
		/// <param name="snapShotItem">スナップショットアイテム</param>
		protected virtual void SpreadClear(DSnapShotItem snapShotItem)
		{
		}
		#endregion

		////////////////////////////////////////////////////
		/// アク可処理
		#region アク可処理削除対応として追加
		/// <summary> アク可処理
		/// </summary>
		public void ViewRefresh()
		{
			//表示データを再作成
			Initialize();

			//スプレッドに表示されているスナップショット項目の、
			//契約限月・銘柄名・画面レイアウトを元に戻す
			OnResize(null);
			
			//スプレッドに表示されているすべてのスナップショット項目について、
			//再作成後のリストに存在すればリフレッシュ
			GetRefreshData();
		}

		/// <summary> 【クライアント削除要求通知】によるアク可処理
		/// </summary>
		/// <param name="sender">DPfMCLoginAFModel</param>
		public void MasterUpdate(Object sender)
		{
			// Acts only when the sender is a DPfMCLoginAFModel whose Renew.ContractInfoM flag is
			// true. Any other sender, or a false flag, is ignored.
			if (sender is DPfMCLoginAFModel)
			{
				if (((DPfMCLoginAFModel)sender).Renew.ContractInfoM)
				{
					ViewRefresh();
				}
			}
		}
		#endregion

		////////////////////////////////////////////////////
		/// タイムアウト時に出すメッセージダイアロ グ インストール
		#region タイムアウト時に出すメッセージダイアロ グ インストール
		/// <summary> タイムアウト時に出すメッセージダイアログインストール
		///           同クラスの派生クラスの中で有効にすると
		///           呼び出される(呼び出したい場合)
		/// </summary>
		public override void RequestTimeOut(DModel model)
		{
			//板でもリゾルブしないデータを使用する可能性があるので、
			//先にandelでチェックし分けていた箇所をここに引き上げる
			if (model is DPLModel)
			{
				// Timeouts of models other than DPLModel show no dialog here.
				DPLModel pm = (DPLModel)model;
				DSnapShotItem si = this.Find(pm.StockCode);
				// si may be null if the stock code was removed by a master refresh. The dialog
				// then shows the stock code instead of the name.
				DialogResult r = DSystemStatus.Instance.ShowMessage("リクエストタイムアウト:\n" + (si != null ? si.StockName : pm.StockCode) + "\nリトライしますか？", Application.ProductName, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				// Answering No removes the model, so the stock stops being requested. Answering
				// Yes leaves the model in place.
				if (r == DialogResult.No) 
				{
					this.RemoveModel(model);
				}
			}
		}
		#endregion
		
		////////////////////////////////////////////////////
		/// 便利処理
		#region 便利処理

		/// <summary>銘柄に対応する情報をArrayListから探す。</summary>
		/// <param name="stockCode">銘柄コード</param>
		/// <returns>mSnapShotItemArrayの中に銘柄に対応する情報をもっているかどうか</returns>
		private DSnapShotItem Find(string stockCode)
		{
			// A linear scan that returns the first match. It returns null when no item has the
			// code.
			foreach(DSnapShotItem tsi in this.mSnapShotItemArray)
			{
				if ( tsi.StockCode == stockCode )
					return tsi;
			}
			return null;
		}

		private ArrayList FindArray(string stockCode)
		{
			// Builds a new list on each call and returns an empty list when nothing matches.
			// Callers may clear or change the result without touching mSnapShotItemArray.
			ArrayList rev = new ArrayList();
			foreach(DSnapShotItem tsi in this.mSnapShotItemArray)
			{
				if ( tsi.StockCode == stockCode )
					rev.Add(tsi);
			}
			return rev;
		}

		/// <summary>表示値の先頭記号から印刷時の文字色を取得する</summary>
		/// <param name="val">表示値</param>
		/// <returns>文字色</returns>
		protected Color Get_PrintForeColor(string val)
		{
			// An empty value or a lone "-" is printed in black.
			if ( val.Length == 0 || val == "-" )
				return Color.Black;

			// Only the first character counts. "+12" and "H 1,500" print red, "-3" and "L 900"
			// print blue, and "* 100" prints black.
			switch ( val.Substring(0, 1) )
			{
				case "+":
				case "H":
					return Color.Red;
				case "-":
				case "L":
					return Color.Blue;
				default:
					return Color.Black;
			}
		}
		#endregion

		private void InitializeComponent()
		{
		}


		/// <summary>
		/// Holds one spread row: master data read from the database, plus the latest DPLDetails
		/// received for each price field. Every price setter raises the Update flag, and the Get
		/// methods turn the stored values into display text.
		/// </summary>
		protected class DSnapShotItem
		{
			#region フィールド
			/// <summary>
			/// Returned by every Get method when the matching data has not arrived or is blank.
			/// </summary>
			public const string DATA_BLANK = "-";

			//値段付記号
			private const string SIGN_END_PRICE = "*";
			private const string SIGN_STOP_H = "H";
			private const string SIGN_STOP_L = "L";

			private string									mStockCode;						//銘柄コード
			private string									mStockName;						//銘柄名
			private DTradeType								mTradeType;						//取引区分
			private string									mUnitType;						//単位区分
			private int										mPlacesOfDecimals;				//小数桁数
			private string									mChartFlag;						//チャート化フラグ
			private string									mSoubahyoFlag;					//相場表フラグ
			/// <summary>
			/// MinValue means no date or time yet; DataDate, GetDate and GetTime all test for it.
			/// </summary>
			private DateTime								mDate = DateTime.MinValue;		//データ日付
			private DateTime								mTime = DateTime.MinValue;		//データ時刻
			/// <summary>
			/// Set by the itayose session handlers, and shown in place of the time for ITAYOSE
			/// rows.
			/// </summary>
			private string									mFieldStr;						//前引を識別
			private PERIOD_STATUS							mPeriodStatus = PERIOD_STATUS.NORMAL; //限月の特定の有無
			private string									mContractMonth = null;			//契約限月
			/// <summary>
			/// -1 until the ContractMonth handler assigns the model's index for this item's month.
			/// </summary>
			private int										mContractMonthIndex = -1;		//契約限月の添え字
			/// <summary>
			/// These stay null until the matching callback delivers data, and Clear sets them back
			/// to null.
			/// </summary>
			private DPLModel.DPLDetails						mPrice;							//現値
			private DPLModel.DPLDetails						mNetChange;						//前日比
			private DPLModel.DPLDetails						mHighPrice;						//高値
			private DPLModel.DPLDetails						mLowPrice;						//安値
			private DPLModel.DPLDetails						mOpenPrice;						//始値
			private DPLModel.DPLDetails						mUrikehai;						//売気配
			private DPLModel.DPLDetails						mKaikehai;						//買気配
			private DPLModel.DPLDetails						mUrikehaiClose;					//売気配停止
			private DPLModel.DPLDetails						mKaikehaiClose;					//買気配停止
			private DPLModel.DPLDetails						mVolume;						//出来高
			private DPLModel.DPLDetails						mPreviousPrice;					//前日終値
			private DPLModel.DPLDetails						mPrice2;						//現値２
			private int										mRowIndex = 0;					//行番号
			private bool									mDispStockName = true;			//銘柄名表示フラグ
			/// <summary>
			/// Raised by every DPLDetails setter and read by UpdateEnd to decide which rows to
			/// redraw.
			/// </summary>
			private bool									mUpdate = false;				//更新フラグ
			#endregion


			#region プロパティ
			public string StockCode
			{
				get { return mStockCode; }
				set { mStockCode = value; }
			}

			public string StockName
			{
				get { return mStockName; }
				set { mStockName = value; }
			}

			public DTradeType TradeType
			{
				get { return mTradeType; }
				set { mTradeType = value; }
			}

			public string UnitType
			{
				get { return mUnitType; }
				set { mUnitType = value; }
			}

			public int PlacesOfDecimals
			{
				get { return mPlacesOfDecimals; }
				set { mPlacesOfDecimals = value; }
			}

			public string ChartFlag
			{
				get { return mChartFlag; }
				set { mChartFlag = value; }
			}

			public string SoubahyoFlag
			{
				get { return mSoubahyoFlag; }
				set { mSoubahyoFlag = value; }
			}

			public DateTime Date
			{
				get { return mDate; }
				set { mDate = value; }
			}

			public DateTime Time
			{
				get { return mTime; }
				set { mTime = value; }
			}

			public string FieldStr
			{
				get { return mFieldStr; }
				set { mFieldStr = value;  }
			}

			public PERIOD_STATUS PeriodStatus
			{
				get { return mPeriodStatus; }
				set { mPeriodStatus = value; }
			}

			//契約限月
			public string ContractMonth
			{
				get { return mContractMonth; }
				set { mContractMonth = value; }
			}

			public int ContractMonthIndex
			{
				get { return mContractMonthIndex; }
				set { mContractMonthIndex = value; }
			}

			public DPLModel.DPLDetails Price
			{
				get { return mPrice; }
				set
				{ 
					// The flag is raised on every assignment, even when the same details object is
					// assigned again.
					mPrice = value;
					this.mUpdate = true;
				}
			}

			public DPLModel.DPLDetails Price2
			{
				get { return mPrice2; }
				set
				{ 
					mPrice2 = value;
					this.mUpdate = true;
				}
			}

			public DPLModel.DPLDetails HighPrice
			{
				get { return mHighPrice; }
				set
				{ 
					mHighPrice = value;
					this.mUpdate = true;
				}
			}

			public DPLModel.DPLDetails LowPrice
			{
				get { return mLowPrice; }
				set
				{ 
					mLowPrice = value;
					this.mUpdate = true;
				}
			}

			public DPLModel.DPLDetails OpenPrice
			{
				get { return mOpenPrice; }
				set
				{ 
					mOpenPrice = value;
					this.mUpdate = true;
				}
			}

			public DPLModel.DPLDetails Kaikehai
			{
				get { return mKaikehai; }
				set
				{ 
					mKaikehai = value;
					this.mUpdate = true;
				}
			}

			public DPLModel.DPLDetails Urikehai
			{
				get { return mUrikehai; }
				set
				{ 
					mUrikehai = value;
					this.mUpdate = true;
				}
			}

			public DPLModel.DPLDetails KaikehaiClose
			{
				get { return mKaikehaiClose; }
				set
				{ 
					// The close setters raise the flag too, so a quote UPDATE marks the row as
					// changed twice over.
					mKaikehaiClose = value;
					this.mUpdate = true;
				}
			}

			public DPLModel.DPLDetails UrikehaiClose
			{
				get { return mUrikehaiClose; }
				set
				{ 
					mUrikehaiClose = value;
					this.mUpdate = true;
				}
			}

			public DPLModel.DPLDetails Volume
			{
				get { return mVolume; }
				set
				{ 
					mVolume = value;
					this.mUpdate = true;
				}
			}

			public DPLModel.DPLDetails PreviousPrice
			{
				get { return mPreviousPrice; }
				set
				{
					mPreviousPrice = value;
					this.mUpdate = true;
				}
			}

			public DPLModel.DPLDetails NetChange
			{
				get { return mNetChange; }
				set
				{ 
					mNetChange = value;
					this.mUpdate = true;
				}
			}
		
			//行番号
			public int RowIndex
			{
				get { return mRowIndex; }
				set { mRowIndex = value; }
			}

			//更新フラグ
			public bool Update
			{
				// The setter is public, so code outside this class can lower the flag after
				// redrawing the row.
				get { return mUpdate; }
				set { mUpdate = value; }
			}

			//銘柄名表示フラグ
			public bool DispStockName
			{
				get { return mDispStockName; }
				set { mDispStockName = value; }
			}
			#endregion

			/// <summary>
			/// NEAR and FAR select which order column LoadContractMonth filters on. NORMAL skips
			/// the database and requires a month that is already set.
			/// </summary>
			public enum PERIOD_STATUS
			{
				NORMAL = 0,
				NEAR = -1,
				FAR = -2
			}

			#region コンストラクタ
			public DSnapShotItem()
			{
			}
			#endregion
			#region 便利処理
			public void LoadContractMonth()
			{
				// The query ends in "And ", and the switch below supplies the last condition.
				string sql = "";
				sql += "Select contract_month ";
				sql += "From CONTRACT_INFO ";
				sql += "Where ";
				
				sql += "stock_code = ? And ";

				switch (this.mPeriodStatus)
				{
					// For NORMAL, an empty or null month throws a plain Exception. A month that is
					// already set returns at once without any query.
					case PERIOD_STATUS.NORMAL :
						if ((mContractMonth == null) || (mContractMonth == ""))
						{
							throw new Exception("限月が正しくセットされていません");
						}
						return;
					case PERIOD_STATUS.NEAR :
						// NEAR picks the contract whose near order is 1; FAR picks the one whose
						// far order is 1.
						sql += "period_near_order = 1";
						break;
					case PERIOD_STATUS.FAR :
						sql += "period_far_order = 1";
						break;
				}

				try
				{
				    using (OleDbConnection oledbcon = DSystemStatus.Instance.ADOConnectUserMDB())
				    {
				        OleDbCommand oledbcmd = oledbcon.CreateCommand();
				        oledbcmd.CommandText = sql;
				        // A null stock code is bound as an empty string.
				        oledbcmd.Parameters.AddWithValue("@stock_code", this.mStockCode ?? "");

				        using (OleDbDataReader dr = oledbcmd.ExecuteReader())
				        {
				            // Only the first row is read. When there is no row, or the value is
				            // null, mContractMonth keeps its previous value, which is null for a
				            // new item.
				            if ( dr.Read() )
				            {
				                if ( !dr.IsDBNull(0) )
				                    mContractMonth = dr.GetString(0).Trim();
				            }
				            dr.Close();
				        }
				        oledbcon.Close();
				    }
				}
				catch (OleDbException e)
				{
					// On a database error the system error exit runs, and the month stays as it
					// was.
					DSystemStatus.Instance.ErrorExitSystem(e);
				}
			}

			/// <summary>日付情報を取得する</summary>
			/// <returns>日付情報</returns>
			public string GetDate()
			{
				// The date stays "-" until a net change or a price has arrived, even if the date
				// is known. With either one present, a set date shows as "MM/dd".
				string rev = DATA_BLANK;
				if ( this.mNetChange == null && this.mPrice == null )
				{
					return rev;
				}
				else if ( this.mDate != DateTime.MinValue )
				{
					return DFormatDateTime.ToString(this.mDate, "MM/dd");
				}
				return rev;
			}

			/// <summary>時刻情報を取得する</summary>
			/// <returns>時刻情報</returns>
			public string GetTime()
			{
				// GENBUTU_CLICK_REAL rows skip the data check, so they can show a time before any
				// price arrives.
				string rev = DATA_BLANK;

				//現状時刻のない相場型以外は時刻があっても、１件以上のデータが届かないと表示しない
				if ( this.mTradeType.TradeType != DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL 
						&& this.mNetChange == null && this.mPrice == null )
				{
					return rev;
				}

				//板寄せのみ、フィールド情報があるので判別する
				if ( this.mTradeType.TradeType == DTradeType.TRADE_TYPE.ITAYOSE )
				{	
					if ( this.mFieldStr != "" )
						rev = this.mFieldStr;
				}
				else if ( this.mTime != DateTime.MinValue )
				{	
					// Other rows show "HH:mm:ss" once a time is set, and "-" before that.
					rev = DFormatDateTime.ToString(this.mTime, "HH:mm:ss");
				}

				return rev;
			}

			/// <summary>前日比(話発生せず)情報を取得する</summary>
			/// <returns>前日比(話発生せず)情報</returns>
			public string GetNetChange()
			{
				// Missing or blank details give "-".
				string rev = DATA_BLANK;
				//mNetChangeはサーバから値が送られない時はセットされていない(取得する値が不正時とか)
				if ( this.mNetChange == null || this.mNetChange.Val.Trim() == "" ) return rev;

				//TCPリアルの場合はフォーマットされた値が送られるため、一旦doubleに変換して書式設定
				try
				{
					string dispSign = "";
					double d = Convert.ToDouble(this.mNetChange.Val);
					// Only positive values get an explicit "+". Negative values already carry "-"
					// from the format, and zero shows as "0" with no sign.
					if (Math.Sign(d) == 1) {
						dispSign = "+";
					}
					if (this.mPlacesOfDecimals > 0)
					{
						string fmt = "#,##0.";
						// Pads the decimal pattern with one zero per decimal place. With 2 places,
						// "#,##0." becomes "#,##0.00", and "1234.5" shows as "+1,234.50".
						fmt = fmt.PadRight(fmt.Length+this.mPlacesOfDecimals, '0');
						rev = dispSign + d.ToString(fmt);
					}
					else
					{
						rev = dispSign + d.ToString("#,##0");
					}
				}
				catch(FormatException)
				{
					// Text that does not parse is shown raw, without any added sign.
					rev = this.mNetChange.Val;
				}
				return rev;
			}
	
			/// <summary>現値情報を取得する</summary>
			/// <returns>現値情報</returns>
			public string GetPrice()
			{
				// Builds the current price text: a special-sign prefix, then the number without
				// any leading non-digit characters, formatted to the item's decimal places.
				string rev = DATA_BLANK;
				//mPriceはサーバから値が送られない時はセットされていない(取得する値が不正時とか)
				if ( this.mPrice == null || this.mPrice.Val.Trim() == "" ) return rev;

				string sign = "";
				// For example, STOP_H with "1500" and no decimal places gives "H 1,500". END_PRICE
				// uses "*", and any other sign adds no prefix.
				switch (this.mPrice.SpecialSign)
				{
					case DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE:
						sign = SIGN_END_PRICE + " ";
						break;
					case DPLModel.DPLDetails.SPECIAL_SIGN.STOP_H:
						sign = SIGN_STOP_H + " ";
						break;
					case DPLModel.DPLDetails.SPECIAL_SIGN.STOP_L:
						sign = SIGN_STOP_L + " ";
						break;
				}

                //値段が文字列として送られてくる為文字部分をはずす
                int sub_pos = mPrice.Val.Length;
                // d keeps 0.0 only until one of the conversions below succeeds. A failed
                // conversion leaves the method through the catch.
                double d = 0.0d;

				//TCPリアルの場合はフォーマットされた値が送られるため、一旦doubleに変換して書式設定
                try
                {
                    //先頭から数値になるまでカウント
                    int zero_sub = IsDigitStringCnt(mPrice.Val, sub_pos);

                    //成行は0が送られてくるので文字部分ではずす
                    if (zero_sub > 0)
                    {
                        // Remove(0, zero_sub) drops the leading non-digit prefix. For "A100"
                        // zero_sub is 1, so one character at index 0 is removed, leaving "100".
                        // This reads through the Price property, which returns the same mPrice
                        // object.
                        d = Convert.ToDouble(Price.Val.Remove(0, zero_sub));
                    }
                    else
                    {
                        d = Convert.ToDouble(mPrice.Val);
                    }

                    if (this.mPlacesOfDecimals > 0)
                    {
                        string fmt = "#,##0.";
                        fmt = fmt.PadRight(fmt.Length+this.mPlacesOfDecimals, '0');
                        // For example, with 1 decimal place "A100" gives "100.0", since the prefix
                        // removed above leaves "100".
                        rev = sign + d.ToString(fmt);
                    }
                    else
                    {
                        rev = sign + d.ToString("#,##0");
                    }
                }
				catch(FormatException)
				{
					// If only letters remain, IsDigitStringCnt removes them all. Converting the
					// empty rest throws FormatException, and the raw value is returned. For
					// example, "ABC" is shown as "ABC".
					rev = this.mPrice.Val;
				}
				return rev;
			}

			public string GetPrice2()
			{
				// Same steps as GetPrice, applied to Price2.
				string rev = DATA_BLANK;
				//mPrice2はサーバから値が送られない時はセットされていない(取得する値が不正時とか)
				if ( this.mPrice2 == null || this.mPrice2.Val.Trim() == "" ) return rev;

				string sign = "";
				switch (this.mPrice2.SpecialSign)
				{
					case DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE:
						sign = SIGN_END_PRICE + " ";
						break;
					case DPLModel.DPLDetails.SPECIAL_SIGN.STOP_H:
						sign = SIGN_STOP_H + " ";
						break;
					case DPLModel.DPLDetails.SPECIAL_SIGN.STOP_L:
						sign = SIGN_STOP_L + " ";
						break;
				}

				//値段が文字列として送られてくる為文字部分をはずす
				int sub_pos = mPrice2.Val.Length;
				double d = 0.0d;

				//TCPリアルの場合はフォーマットされた値が送られるため、一旦doubleに変換して書式設定
				try
				{
					//先頭から数値になるまでカウント
					int zero_sub = IsDigitStringCnt(mPrice2.Val, sub_pos);

					//成行は0が送られてくるので文字部分ではずす
					if (zero_sub > 0)
					{
						// Same removal as in GetPrice. For "A100" zero_sub is 1 and "100" is
						// converted.
						d = Convert.ToDouble(mPrice2.Val.Remove(0, zero_sub));
					}
					else
					{
						d = Convert.ToDouble(mPrice2.Val);
					}

					if (this.mPlacesOfDecimals > 0)
					{
						string fmt = "#,##0.";
						fmt = fmt.PadRight(fmt.Length+this.mPlacesOfDecimals, '0');
						rev = sign + d.ToString(fmt);
					}
					else
					{
						rev = sign + d.ToString("#,##0");
					}
				}
				catch(FormatException)
				{
					rev = this.mPrice2.Val;
				}
				return rev;
			}

			/// <summary>高値情報を取得する</summary>
			/// <returns>高値情報</returns>
			public string GetHighPrice()
			{
				// Unlike GetPrice, this method adds no sign and removes no prefix, so "A100" fails
				// to parse and is shown raw. sign is always empty here.
				string rev = DATA_BLANK;
				//mHighPriceはサーバから値が送られない時はセットされていない(取得する値が不正時とか)
				if ( this.mHighPrice == null || this.mHighPrice.Val.Trim() == "" ) return rev;

				//TCPリアルの場合はフォーマットされた値が送られるため、一旦doubleに変換して書式設定
				try
				{
					string sign = "";
					double d = Convert.ToDouble(this.mHighPrice.Val);
					if (this.mPlacesOfDecimals > 0)
					{
						string fmt = "#,##0.";
						fmt = fmt.PadRight(fmt.Length+this.mPlacesOfDecimals, '0');
						rev = sign + d.ToString(fmt);
					}
					else
					{
						rev = sign + d.ToString("#,##0");
					}
				}
				catch(FormatException)
				{
					rev = this.mHighPrice.Val;
				}
				return rev;
			}

			/// <summary>安値情報を取得する</summary>
			/// <returns>安値情報</returns>
			public string GetLowPrice()
			{
				// Same formatting as GetHighPrice, applied to LowPrice.
				string rev = DATA_BLANK;
				//mLowPriceはサーバから値が送られない時はセットされていない(取得する値が不正時とか)
				if ( this.mLowPrice == null || this.mLowPrice.Val.Trim() == "" ) return rev;

				//TCPリアルの場合はフォーマットされた値が送られるため、一旦doubleに変換して書式設定
				try
				{
					string sign = "";
					double d = Convert.ToDouble(this.mLowPrice.Val);
					if (this.mPlacesOfDecimals > 0)
					{
						string fmt = "#,##0.";
						fmt = fmt.PadRight(fmt.Length+this.mPlacesOfDecimals, '0');
						rev = sign + d.ToString(fmt);
					}
					else
					{
						rev = sign + d.ToString("#,##0");
					}
				}
				catch(FormatException)
				{
					rev = this.mLowPrice.Val;
				}
				return rev;
			}

			/// <summary>始値情報を取得する</summary>
			/// <returns>始値情報</returns>
			public string GetOpenPrice()
			{
				// Same formatting as GetHighPrice, applied to OpenPrice.
				string rev = DATA_BLANK;
				//mOpenPriceはサーバから値が送られない時はセットされていない(取得する値が不正時とか)
				if ( this.mOpenPrice == null || this.mOpenPrice.Val.Trim() == "" ) return rev;

				//TCPリアルの場合はフォーマットされた値が送られるため、一旦doubleに変換して書式設定
				try
				{
					string sign = "";
					double d = Convert.ToDouble(this.mOpenPrice.Val);
					if (this.mPlacesOfDecimals > 0)
					{
						string fmt = "#,##0.";
						fmt = fmt.PadRight(fmt.Length+this.mPlacesOfDecimals, '0');
						rev = sign + d.ToString(fmt);
					}
					else
					{
						rev = sign + d.ToString("#,##0");
					}
				}
				catch(FormatException)
				{
					rev = this.mOpenPrice.Val;
				}
				return rev;
			}

			/// <summary>買気配情報を取得する</summary>
			/// <returns>買気配情報</returns>
			public string GetKaikehai()
			{
				// Same formatting as GetHighPrice, applied to Kaikehai.
				string rev = DATA_BLANK;
				//mKaikehaiはサーバから値が送られない時はセットされていない(取得する値が不正時とか)
				if ( this.mKaikehai == null || this.mKaikehai.Val.Trim() == "" ) return rev;

				//TCPリアルの場合はフォーマットされた値が送られるため、一旦doubleに変換して書式設定
				try
				{
					string sign = "";
					double d = Convert.ToDouble(this.mKaikehai.Val);
					if (this.mPlacesOfDecimals > 0)
					{
						string fmt = "#,##0.";
						fmt = fmt.PadRight(fmt.Length+this.mPlacesOfDecimals, '0');
						rev = sign + d.ToString(fmt);
					}
					else
					{
						rev = sign + d.ToString("#,##0");
					}
				}
				catch(FormatException)
				{
					rev = this.mKaikehai.Val;
				}
				return rev;
			}

			/// <summary>売気配情報を取得する</summary>
			/// <returns>売気配情報</returns>
			public string GetUrikehai()
			{
				// Same formatting as GetHighPrice, applied to Urikehai.
				string rev = DATA_BLANK;
				//mUrikehaiはサーバから値が送られない時はセットされていない(取得する値が不正時とか)
				if ( this.mUrikehai == null || this.mUrikehai.Val.Trim() == "" ) return rev;

				//TCPリアルの場合はフォーマットされた値が送られるため、一旦doubleに変換して書式設定
				try
				{
					string sign = "";
					double d = Convert.ToDouble(this.mUrikehai.Val);
					if (this.mPlacesOfDecimals > 0)
					{
						string fmt = "#,##0.";
						fmt = fmt.PadRight(fmt.Length+this.mPlacesOfDecimals, '0');
						rev = sign + d.ToString(fmt);
					}
					else
					{
						rev = sign + d.ToString("#,##0");
					}
				}
				catch(FormatException)
				{
					rev = this.mUrikehai.Val;
				}
				return rev;
			}

			/// <summary>出来高情報を取得する</summary>
			/// <returns>出来高情報</returns>
			public string GetVolume()
			{
				string rev = DATA_BLANK;
				//mVolumeはサーバから値が送られない時はセットされていない(取得する値が不正時とか)
				if ( this.mVolume == null || this.mVolume.Val.Trim() == "" ) return rev;

				//TCPリアルの場合はフォーマットされた値が送られるため、一旦doubleに変換して書式設定
				try
				{
					string sign = "";
					double d = Convert.ToDouble(this.mVolume.Val);
					// Volume always shows as a whole number, whatever the decimal places; "1234.6"
					// shows as "1,235".
					rev = sign + d.ToString("#,##0");
				}
				catch(FormatException)
				{
					rev = this.mVolume.Val;
				}
				return rev;
			}

			/// <summary>日付、時間、前引フィールド、前日比、現値、高値、安値、始値、買気配、売気配、出来高、前日終値情報をクリアする</summary>
			public void Clear()
			{
				// Clear leaves ContractMonth, ContractMonthIndex, Price2, both close quotes and
				// the Update flag untouched.
				this.mDate = DateTime.MinValue;
				this.mTime = DateTime.MinValue;
				this.mFieldStr = "";
				this.mNetChange = null;
				this.mPrice = null;
				this.mHighPrice = null;
				this.mLowPrice = null;
				this.mOpenPrice = null;
				this.mUrikehai = null;
				this.mKaikehai = null;
				this.mVolume = null;
				this.mPreviousPrice = null;
			}

            /// <summary>数値が文字列として送られてくるのでカット件数を取得</summary>
            private int IsDigitStringCnt(string s, int len)
            {
                // Returns how many leading characters to remove so that the value starts at its
                // first digit. The first "." seen is treated as a decimal point and is not
                // counted.
                int sub = 0;

                bool IsDot = false;

                for (int i = 0; i < len; i++)
                {
                    // Char.IsDigit(s, i) reads index i, so len must not be more than the string's
                    // length; both callers pass the full length.
                    if (!Char.IsDigit(s, i))
                    {
                        //最初の"."は小数点として扱う
                        if (s[i].ToString() == "." && !IsDot)
                        {
                            IsDot = true;
                            continue;
                        }

                        // sub points just past the last non-digit seen so far. For "AB12", 'A'
                        // gives 1, 'B' gives 2, and the digit '1' stops the loop, so "12" remains.
                        sub = i + 1;
                    }
                    else
                    {
                        // The first digit ends the scan. For "A.5", 'A' gives 1, the dot is
                        // skipped as the decimal point, and '5' stops the loop, so ".5" remains
                        // for parsing.
                        break;
                    }
                }
                return sub;
            }
			#endregion
		}
	}
}
