/*
 * Shows one stock's quote in a two-row spread (titles over one data row) and keeps it updated from
 * pushed model data: latest price, change, sell and buy quotes, open, high, low, volume and
 * previous price. CreateRequestContext moves ReqFlg through RequestStep in order: an optional
 * price probe when no close date is known, a date-only pass, the price request (plus the
 * exchange-rate code in real mode), then a one-shot lastclose2 request. CreateModel picks a model
 * class per request, SetUpModel and UnSetUpModel attach and detach the callbacks for the current
 * step, and UpdateEnd restarts requests between steps. Callbacks store each value in the single
 * GenbutsuInfo held in mRecieveDataList and repaint its cell. DisplayData repaints every cell from
 * that cache after a colour change, and PrintPageDataExist prints the spread's cell texts.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using Dorriren.Core;
using Dorriren.Dorrora;
using FPSpread;
using System.Drawing.Printing;

namespace Dorriren.Profit
{
	public class DPfPLGenbutsuView : DPfPLView
	{
		#region Private Suppoter Classes
		/// <summary>
		/// Row 1 holds the titles written by MakeHeaderTitle; row 2 (FIRST_ROW_INDEX) is the only
		/// data row, since DoSpreadInit sets MaxRows to 2.
		/// </summary>
		private const int HEADER_ROW_INDEX = 1;//ヘッダー行
		private const int FIRST_ROW_INDEX = 2;//データ１行目
		private const int FOOTER_ROW_INDEX = 1;//フッター行
		/// <summary>
		/// Ten columns: column 1 is a narrow blank column and columns 2 to 10 hold the values in
		/// ColFormat; SPREAD_COL_COUNT is also used directly as the previous-price column number.
		/// </summary>
		private const int SPREAD_COL_COUNT = 10;//Spreadの列数

		//表示性質
		private class GenbutsuInfo
		{
			/// <summary>
			/// Last details received for each cell; the handlers overwrite these and DisplayData
			/// repaints from them, so a field still null leaves its cell untouched.
			/// </summary>
			public DPLModel.DPLDetails previousRate = null;//前日比
			public DPLModel.DPLDetails currentPrice = null;//現在値
			public DPLModel.DPLDetails openPrice = null;//始値
			public DPLModel.DPLDetails highPrice = null;//高値
			public DPLModel.DPLDetails lowPrice = null;//安値
			public DPLModel.DPLDetails sellSign = null;//売気配
			/// <summary>
			/// Filled only when an UPDATE-status sell quote arrives: the quote it replaces is kept
			/// here, and DisplayPartialData compares the new quote against it to pick the sign.
			/// </summary>
			public DPLModel.DPLDetails sellSignClose = null;//売気配終了値 
			public DPLModel.DPLDetails buySign = null;//買気配
			public DPLModel.DPLDetails buySignClose = null;//買気配終了値
			public DPLModel.DPLDetails volume = null;//出来高
			public DPLBeforePriceModel.DPLDetails previousPrice = null;//前日値
			/// <summary>
			/// Previous price derived by ZenjituHi as latest price minus change; once set, it takes
			/// priority over previousPrice in both ZenjituNe and DisplayData.
			/// </summary>
			public string previousPrice2 = null;
		}

		//スプレッドの列定義-------------------------------ここから-----------------
		private enum ColFormat
		{
			/// <summary>
			/// Each value is the spread column number. For the forex service type, columns 4 and 5
			/// swap roles: column 4 shows the buy quote and column 5 the sell quote.
			/// </summary>
			Dummy = 1,	//ダミー
			Saishin = 2,	//最新値
			Zenjitsuhi = 3,//前日比
			Urikehai = 4,//売気配
			Kaikehai = 5,//買気配
			Opening = 6,//始値
			Highest = 7,	//高値
			Lowest = 8,//安値
			Volume = 9, //出来高
			Zenjitsu = 10,//前日値
		}
		//スプレッドの列定義-------------------------------ここまで-----------------

		//表示項目タイプ
		private enum DataType
		{
			/// <summary>
			/// Chooses the formatting in DisplayPartialData: Current also marks the quote columns,
			/// Rate uses the ratio formatter, Volume uses no decimal places, and Normal is a plain
			/// price.
			/// </summary>
			Current,
			Normal,
			Rate,
			Volume,
		}

		//リクエストの段階（ReqFlg、-1 は初回）
		private enum RequestStep
		{
			/// <summary>
			/// CreateRequestContext moves ReqFlg LAST_CLOSE, FIRST, FIRST_STEP, NORMAL. SetUpModel,
			/// the date callbacks and UpdateEnd all branch on it, and the date callbacks can set it
			/// back to FIRST.
			/// </summary>
			LAST_CLOSE = -1,	//終値（最終取引日）要求
			FIRST = 0,			//直近値要求
			FIRST_STEP = 1,		//前日終値要求
			NORMAL = 2			//通常
		}

		#endregion

		/// <summary>
		/// Trimmed date last received by DataDate; DataTime joins it with each received time to
		/// build the date label.
		/// </summary>
		string JPRealDate = "";//jp用rel日付

		#region generator
			//コンストラクタ
		public DPfPLGenbutsuView( DFormStatus fstatus ) : base(fstatus)
		{
			//スプレッド初期化
			DoSpreadInit();

			//ビューサイズ調整
			FormResize(true);//Printで2画面目以降もリサイズが必要
			
			//再描写
			this.Refresh();
		}	
		#endregion

		#region property

		#endregion

		#region 初期表示
		/// <summary>
		/// Places the spread below the stock name label, 10 pixels lower (SPREAD_COL_COUNT serves
		/// as the offset). It sizes the spread to two rows by ten columns and freezes the header
		/// row.
		/// </summary>
		public override void DoSpreadInit()
		{
			//各コントロールの場所を決めていく
			((Control)mSpread).Location = new Point( 4, ((Control)mStockNameLbl).Bottom + SPREAD_COL_COUNT );	//銘柄名からの初期位置

			//初期サイズ
			mSpread.MaxCols = SPREAD_COL_COUNT;
			// One header row plus one data row; PrintPageDataExist and the data handlers rely on
			// this layout.
			mSpread.MaxRows = 2;

			//固定行数
			mSpread.RowsFrozen = 1;

			//全セルの設定
			mSpread.BlockMode = true;
			// Block mode with Col/Row through Col2/Row2 selects the whole sheet, so the font,
			// width and height settings below apply to every cell.
			mSpread.Col = 1;
			mSpread.Row = 1;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row2 = mSpread.MaxRows;

			mSpread.FontSize = 12;
			mSpread.set_ColWidth( -1, GetSprColWidth() );	//列の幅をSpreadのサイズから調整する
			mSpread.set_RowHeight( -1, 10.5 );				//行の高さを文字サイズから調整する
			// Column 1 is the ColFormat.Dummy column. It is narrowed after the sheet-wide width is
			// set, so only that column stays thin.
			mSpread.set_ColWidth( 1, 0.5 );					//行ヘッダーの幅を狭くする

			mSpread.BlockMode = false;

			// 表示セルを固定文字・右寄せにする。
			mSpread.BlockMode = true;
			// A second block, from column 2 across both rows, makes every shown cell static,
			// right-aligned text.
			mSpread.Col  = 2;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row  = HEADER_ROW_INDEX;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.CellType	= CellTypeConstants.CellTypeStaticText;
            mSpread.TypeHAlign	= TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode	= false;

			//値段のダブルクリック時の動きを足す
			mSpread.DblClick +=new AxFPSpread._DSpreadEvents_DblClickEventHandler( Spread_DblClick );
		}

		/// <summary>
		/// Double-clicking column 4 or 5 opens the web trading page for this stock with a quote
		/// price filled in. The price comes from the single GenbutsuInfo entry and stays empty if
		/// no data has arrived yet.
		/// </summary>
		private void Spread_DblClick(object sender, AxFPSpread._DSpreadEvents_DblClickEvent e)
		{
			string isoStockCode	= DPfWebTradeFormStatus.GetIsoStockCode(this.FormStatus.SearchCode);//外部WEB取引で用いるProductIDの生成
			string formStatus	= "";
			DPfWebTradeFormStatus.PARM_DIV	parmDiv	= DPfWebTradeFormStatus.PARM_DIV.NONE;
			string					price	= "";//発注の気配値 ex)30,000 or BID@30 or Offer@31	

			// Stocks for which GetIsoStockCode yields no code cannot be traded this way, so
			// nothing opens.
			if ( isoStockCode == "" ) return;

			//気配値の列でなければ何もしない
			if ( 4 != e.col  &&  5 != e.col ) return ;

			if ( 4 == e.col )
			{
				parmDiv		= DPfWebTradeFormStatus.PARM_DIV.ASK;
				if ( 0 != mRecieveDataList.Count ) 
				{
					GenbutsuInfo genbutsuinfo = (GenbutsuInfo)mRecieveDataList[0];
					if ( genbutsuinfo.buySign != null ) price = genbutsuinfo.buySign.Val;					
				}
			}
			else if ( 5 == e.col ) 
			{
				parmDiv		= DPfWebTradeFormStatus.PARM_DIV.BIT;
				if ( 0 != mRecieveDataList.Count )
				{
					GenbutsuInfo genbutsuinfo = (GenbutsuInfo)mRecieveDataList[0];
					if ( genbutsuinfo.sellSign != null ) price = genbutsuinfo.sellSign.Val;					
				}
			} 
			//データが受信できていない場合は気配値なしで取引リンクを表示
			formStatus		= DPfWebTradeFormStatus.CreateParams(DSystemStatus.Instance.GroupID, isoStockCode, parmDiv, price);

			// The trading menu entry is looked up on the main window. Its search code and name go
			// into a DMenuItemEx, which NavigateTradeWeb uses together with the parameter string
			// built above.
			DPfMainView MainView = (DPfMainView)this.MdiParent;

			string[]	subMenu		= MainView.GetMenuItem("31", 1);
			string		searchCode	= subMenu[0];
			string		menuName	= subMenu[1];
			//メニュークラスを生成
			DMenuItemEx MenuItem = new DMenuItemEx();
			MenuItem.SearchCode	= searchCode;
			MenuItem.MenuName	= menuName;

			DView view = null;

			view = MainView.NavigateTradeWeb(MenuItem, formStatus);
			// NavigateTradeWeb may return null; in that case no child window is parented.
			if (view != null) view.MdiParent = MainView;
			((Control)MainView).Refresh();
		}

		protected override void InitializeChildView()
		{
		}

		#endregion

		#region Template methods

		/// <summary>
		/// Builds the requests for the current ReqFlg step and advances the flag, so the whole
		/// sequence is spread over several calls. Example in real mode: at FIRST it adds the price
		/// request and moves to FIRST_STEP. The next call adds lastclose2 only if a GenbutsuInfo
		/// exists, then moves to NORMAL. Calls after that add nothing.
		/// </summary>
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			// A close date earlier than 1900-01-01 means none has been recorded yet; elsewhere the
			// default is tested as 1899-12-30.
			DateTime ldGensbtsuCloseDate = new DateTime(1900,1,1);

			//終値要求
			if ( this.ReqFlg == (int)RequestStep.LAST_CLOSE )
			{
				if ( this.mCloseDate < ldGensbtsuCloseDate )
				{
					DGPLRequestContext req = new DGPLRequestContext();
					req.ReqType		= "Price-Start";
					req.StockCode	= this.FormStatus.SearchCode;
					requestContextArray.Add( req );
					// The early return sends only this price request. The flag is already FIRST,
					// so while it stays FIRST, SetUpModel attaches just the date callbacks, and
					// the next call continues from FIRST.
					this.ReqFlg		= (int)RequestStep.FIRST; //スキップになる
					return;
				}
				// With a close date already known, the probe is skipped and this same call falls
				// through to the FIRST step below.
				this.ReqFlg		= (int)RequestStep.FIRST;
			}

			if ( this.RealMode ) 
			{
				//直近値要求
				if		( this.ReqFlg == (int)RequestStep.FIRST )
				{
					//0:現在値のみの要求
					DGPLRequestContext req = new DGPLRequestContext();
					req.ReqType		= "Price-Start";
					req.StockCode	= this.FormStatus.SearchCode;
					requestContextArray.Add( req );

					//クリック発注リアル銘柄以外は為替も要求する
					DTradeType trade = new DTradeType(stockInfo.tradeType);
					// The exchange-rate code is also requested so ExchangeTime and ExchangeValue
					// can show it. This is skipped for click-real views and when the stock itself
					// is the exchange code, which would duplicate the request.
					if ( trade.TradeType != DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL 
						&& FormStatus.SearchCode != mExchangeCode)
					{
						DGPLRequestContext exchreq	= new DGPLRequestContext();
						exchreq.ReqType				= "Price-Start";
						exchreq.StockCode			= this.mExchangeCode;
						if ( FormStatus.ViewType	== DConstFormStatus.VIEW_TYPE.HIDE) 
						{
							exchreq.OneShotFlg		= true;//非表示画面の為、１回だけ為替のデータを受け取ればもう要らない
						}

						requestContextArray.Add( exchreq );
					}

					this.ReqFlg	= (int)RequestStep.FIRST_STEP;
				}
				//最終営業日の終値を取得する為、終値要求を行う。
				else if ( this.ReqFlg == (int)RequestStep.FIRST_STEP )
				{
					// lastclose2 is requested only once a GenbutsuInfo entry exists; otherwise it
					// is skipped. The flag still moves to NORMAL either way, so the request is not
					// tried again.
					if ( this.mRecieveDataList.Count > 0 )
					{
						DGPLRequestContextBeforePrice req = new DGPLRequestContextBeforePrice();
						req.ReqType			= "lastclose2";
						req.StockCode		= this.FormStatus.SearchCode;
						req.TargetDate		= this.RequestDate;
						req.OneShotFlg		= true;	
						requestContextArray.Add( req );
					}
					this.ReqFlg	= (int)RequestStep.NORMAL;
				}
			}
			else
			{
				if		( this.ReqFlg == (int)RequestStep.FIRST )
				{
					DGPLRequestContext req = new DGPLRequestContext();
					// Outside real mode, a one-shot PastPrice request for PastDate takes the place
					// of the live request; PLGetType is passed on unchanged.
					req.ReqType			= "PastPrice";
					req.StockCode		= this.FormStatus.SearchCode;
					req.TargetDate		= this.PastDate;
					req.OneShotFlg		= true;	
					req.PLGetType		= this.PlGetType ;
					requestContextArray.Add( req );

					this.ReqFlg	= (int)RequestStep.FIRST_STEP;
				}
				else if ( this.ReqFlg == (int)RequestStep.FIRST_STEP )
				{
					if ( this.mRecieveDataList.Count > 0 )
					{
						DGPLRequestContextBeforePrice req = new DGPLRequestContextBeforePrice();
						req.ReqType			= "lastclose2";
						req.StockCode		= this.FormStatus.SearchCode;
						req.TargetDate		= this.RequestDate;
						req.OneShotFlg		= true;	
						requestContextArray.Add( req );
					}
					this.ReqFlg	= (int)RequestStep.NORMAL;
				}
			}
		}

		/// <summary>
		/// Picks the model from the request type and code. The exchange-rate code always gets
		/// DGPLZarabaModel. The stock gets DGPLZarabaModel for the GENBUTU, GENBUTUREAL and
		/// GENBUTU_CLICK_REAL trade types and DGPLItayoseModel for any other.
		/// DGPLRequestContextBeforePrice requests get DGPLBeforePriceModel.
		/// </summary>
		protected override DModel CreateModel(DRequestContext req)
		{
			//１画面で複数のモデルを受け取る為、リクエストの型と銘柄で判断する。

			if ( req is DGPLRequestContext )
			{
				//為替の銘柄
				if( ((DGPLRequestContext)req).StockCode == this.mExchangeCode )
				{
					return (DPLModel)(new DGPLZarabaModel(req));
				}
				else
				{
					DTradeType trade = new DTradeType(stockInfo.tradeType);
					if ( trade.TradeType == DTradeType.TRADE_TYPE.GENBUTU 
						|| trade.TradeType == DTradeType.TRADE_TYPE.GENBUTUREAL
						|| trade.TradeType == DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL	 )
					{
						return (DPLModel)(new DGPLZarabaModel(req));
					}
					else
					{
						return (DPLModel)(new DGPLItayoseModel(req));
					}
				}
			}
			else if( req is DGPLRequestContextBeforePrice )
				return (DPLModel)(new DGPLBeforePriceModel(req));

			// Any other request type gets no model.
			return null;
		}

		/// <summary>
		/// Connects model callbacks to this view's handlers. While ReqFlg is FIRST, only the date
		/// callbacks are attached, so that pass records dates without drawing prices. Later passes
		/// attach the full set for the stock, and only time and price for the exchange-rate code.
		/// </summary>
		protected override void SetUpModel(DModel model)
		{
			DTradeType trade = new DTradeType(stockInfo.tradeType);

			//最終受信日取得
			if ( ReqFlg == (int)RequestStep.FIRST )
			{
				if ( model is DGPLZarabaModel )
				{
					DGPLZarabaModel target = (DGPLZarabaModel)model;
					target.DateCallBack		+= new DPLModel.PLDetailsDelegate(this.DataDate);
					if(trade.TradeType == DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL)
						target.FDateCallBack	+=new DPLModel.PLDetailsDelegate(this.FDate);
				}
				else if ( model is DGPLItayoseModel )
				{
					DGPLItayoseModel target = (DGPLItayoseModel)model;
					target.DateCallBack11		+= new DPLModel.PLDetailsDelegate(this.DataDate);		// 日付
				}
			}

				//現在値データ
			else if ( model is DGPLZarabaModel )
			{
				DGPLZarabaModel target = (DGPLZarabaModel)model;

				// The stock and the exchange code both use DGPLZarabaModel, so the code chooses
				// the handlers by comparing codes. ClosePrice is attached to both
				// CurrentPriceCallBack and ClosePriceCallBack, so either one fills the
				// latest-price cell.
				if ( target.StockCode == this.FormStatus.SearchCode )
				{
					//共通
					target.DateCallBack		+= new DPLModel.PLDetailsDelegate(this.DataDate);		// 日付
					target.TimeCallBack		+= new DPLModel.PLDetailsDelegate(this.DataTime);					// 受信した時刻
					target.ContractMonthCallBack
						+= new DPLModel.PLDetailsDelegate(this.ContractMonth);

					target.CurrentPriceCallBack
						+= new DPLModel.PLDetailsDelegate(this.ClosePrice); // 0:終値

					target.NetChgCallBack
						+= new DPLModel.PLDetailsDelegate(this.ZenjituHi); // 1:比率前日比
					target.SellSignCallBack
						+= new DPLModel.PLDetailsDelegate(this.UriKehai);
					target.BuySignCallBack
						+= new DPLModel.PLDetailsDelegate(this.KaiKehai);
					target.VolumeTotalCallBack
						+= new DPLModel.PLDetailsDelegate(this.TotalVolume);

					target.OpenPriceCallBack
						+= new DPLModel.PLDetailsDelegate(this.OpenPrice);
					target.HighPriceCallBack
						+= new DPLModel.PLDetailsDelegate(this.HighPrice);
					target.LowPriceCallBack
						+= new DPLModel.PLDetailsDelegate(this.LowPrice);
					target.ClosePriceCallBack
						+= new DPLModel.PLDetailsDelegate(this.ClosePrice);
	
					// Only the click-real type gets FDate and the day-change event; the other
					// types handle dates in DataDate alone.
					if(trade.TradeType == DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL)
					{
						//簡易クリック発注の場合は日付のコールバックを登録する必要がある							
						target.FDateCallBack	+=new DPLModel.PLDetailsDelegate(this.FDate);
						//日付変更の通知
						target.FDayChanged	   +=new EventHandler( this.DayChange );
					}

				}
				// The exchange code gets only its time and price handlers, and only when it
				// differs from the searched stock; if it were the same, the full stock wiring
				// above already covers it.
				if (trade.TradeType != DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL
					&& target.StockCode == this.mExchangeCode
					&& target.StockCode != FormStatus.SearchCode)
				{
					target.TimeCallBack		+= new DPLModel.PLDetailsDelegate(this.ExchangeTime);
					target.CurrentPriceCallBack
						+= new DPLModel.PLDetailsDelegate(this.ExchangeValue);
				}
			}
			else if( model is DGPLBeforePriceModel )
			{
				// For the click-real type, no handler is attached to the previous-price model.
				if( trade.TradeType != DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL)
				{
					DGPLBeforePriceModel item = (DGPLBeforePriceModel)model;
					item.BeforePriceCallBack 
						+= new DPLBeforePriceModel.PLDetailsDelegate(this.ZenjituNe);
				}
			}
			else if ( model is DGPLItayoseModel )
			{
				// DGPLItayoseModel exposes differently named callbacks but feeds them into the
				// same handlers, so the spread is filled the same way for either model.
				DGPLItayoseModel target = (DGPLItayoseModel)model;

				target.DateCallBack11		
					+= new DPLModel.PLDetailsDelegate(this.DataDate);					// 日付
				target.TimeCallBack11		
					+= new DPLModel.PLDetailsDelegate(this.DataTime);					// 受信した時刻
				target.ContractMonthCallBack 
					+= new DPLModel.PLDetailsDelegate(this.ContractMonth);
				target.CurrentPriceCallBack11 
					+= new DPLModel.PLDetailsDelegate(this.ClosePrice);
				target.NetChgCallBack 
					+= new DPLModel.PLDetailsDelegate(this.ZenjituHi);
				target.SellSignCallBack11 
					+= new DPLModel.PLDetailsDelegate(this.UriKehai);
				target.BuySignCallBack11 
					+= new DPLModel.PLDetailsDelegate(this.KaiKehai);
				target.VolumeTotalSetuCallBack11 
					+= new DPLModel.PLDetailsDelegate(this.TotalVolume);
				target.OpenPriceCallBack11 
					+= new DPLModel.PLDetailsDelegate(this.OpenPrice);
				target.HighPriceCallBack11 
					+= new DPLModel.PLDetailsDelegate(this.HighPrice);
				target.LowPriceCallBack11 
					+= new DPLModel.PLDetailsDelegate(this.LowPrice);
				target.ClosePriceCallBack11 
					+= new DPLModel.PLDetailsDelegate(this.ClosePrice);
			}
		}

		/// <summary>
		/// Mirrors SetUpModel branch by branch and removes each handler it attached. Removing a
		/// newly created delegate works because C# delegate removal matches on target and method.
		/// Any handler added in SetUpModel needs a matching removal here, or the model keeps
		/// calling this view.
		/// </summary>
		protected override void UnSetUpModel(DModel model)
		{
			DTradeType trade = new DTradeType(stockInfo.tradeType);

			//最終受信日取得
			if ( ReqFlg == (int)RequestStep.FIRST )
			{
				if ( model is DGPLZarabaModel )
				{
					DGPLZarabaModel target = (DGPLZarabaModel)model;
					target.DateCallBack		-= new DPLModel.PLDetailsDelegate(this.DataDate);
					if(trade.TradeType == DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL)
						target.FDateCallBack	-= new DPLModel.PLDetailsDelegate(this.FDate);

				}
				else if ( model is DGPLItayoseModel )
				{
					DGPLItayoseModel target = (DGPLItayoseModel)model;
					target.DateCallBack11		-= new DPLModel.PLDetailsDelegate(this.DataDate);					// 日付
				}
			}

				//現在値データ
			else if ( model is DGPLZarabaModel )
			{
				DGPLZarabaModel target = (DGPLZarabaModel)model;

				if ( target.StockCode == this.FormStatus.SearchCode )
				{
					//共通
					target.DateCallBack		-= new DPLModel.PLDetailsDelegate(this.DataDate);					// 日付
					target.TimeCallBack		-= new DPLModel.PLDetailsDelegate(this.DataTime);					// 受信した時刻
					target.ContractMonthCallBack 
						-= new DPLModel.PLDetailsDelegate(this.ContractMonth);

					target.CurrentPriceCallBack
						-= new DPLModel.PLDetailsDelegate(this.ClosePrice);			// 0:終値

					target.NetChgCallBack
						-= new DPLModel.PLDetailsDelegate(this.ZenjituHi);			// 1:比率前日比
					
					target.SellSignCallBack
						-= new DPLModel.PLDetailsDelegate(this.UriKehai);
					target.BuySignCallBack
						-= new DPLModel.PLDetailsDelegate(this.KaiKehai);
					target.VolumeTotalCallBack
						-= new DPLModel.PLDetailsDelegate(this.TotalVolume);
					target.OpenPriceCallBack
						-= new DPLModel.PLDetailsDelegate(this.OpenPrice);
					target.HighPriceCallBack
						-= new DPLModel.PLDetailsDelegate(this.HighPrice);
					target.LowPriceCallBack
						-= new DPLModel.PLDetailsDelegate(this.LowPrice);
					target.ClosePriceCallBack
						-= new DPLModel.PLDetailsDelegate(this.ClosePrice);				

					if(trade.TradeType == DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL)
					{
						//簡易クリック発注の場合は日付のコールバックを解除する必要がある							
						target.FDateCallBack	-=new DPLModel.PLDetailsDelegate(this.FDate);
						//日付変更の通知
						target.FDayChanged	   -=new EventHandler(this.DayChange);
					}

				}
				if (trade.TradeType != DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL
					&& target.StockCode == this.mExchangeCode
					&& target.StockCode != FormStatus.SearchCode)
				{
					target.TimeCallBack		-= new DPLModel.PLDetailsDelegate(this.ExchangeTime);
					target.CurrentPriceCallBack
						-= new DPLModel.PLDetailsDelegate(this.ExchangeValue);
				}
			}
				//前日値データ
			else if( model is DGPLBeforePriceModel )
			{
				if( trade.TradeType != DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL)
				{
					DGPLBeforePriceModel item = (DGPLBeforePriceModel)model;
					item.BeforePriceCallBack 
						-= new DPLBeforePriceModel.PLDetailsDelegate(this.ZenjituNe);
				}
			}
			else if ( model is DGPLItayoseModel )
			{
				DGPLItayoseModel target = (DGPLItayoseModel)model;

				target.DateCallBack11		
					-= new DPLModel.PLDetailsDelegate(this.DataDate);					// 日付
				target.TimeCallBack11		
					-= new DPLModel.PLDetailsDelegate(this.DataTime);					// 受信した時刻
				target.ContractMonthCallBack 
					-= new DPLModel.PLDetailsDelegate(this.ContractMonth);
				target.CurrentPriceCallBack11 
					-= new DPLModel.PLDetailsDelegate(this.ClosePrice);
				target.NetChgCallBack 
					-= new DPLModel.PLDetailsDelegate(this.ZenjituHi);
				target.SellSignCallBack11 
					-= new DPLModel.PLDetailsDelegate(this.UriKehai);
				target.BuySignCallBack11 
					-= new DPLModel.PLDetailsDelegate(this.KaiKehai);
				target.VolumeTotalSetuCallBack11 
					-= new DPLModel.PLDetailsDelegate(this.TotalVolume);
				target.OpenPriceCallBack11 
					-= new DPLModel.PLDetailsDelegate(this.OpenPrice);
				target.HighPriceCallBack11 
					-= new DPLModel.PLDetailsDelegate(this.HighPrice);
				target.LowPriceCallBack11 
					-= new DPLModel.PLDetailsDelegate(this.LowPrice);
				target.ClosePriceCallBack11 
					-= new DPLModel.PLDetailsDelegate(this.ClosePrice);
			}
		}

		/// <summary>
		/// Handles a received date. In the FIRST pass it only keeps the latest date in mCloseDate.
		/// Later it records RequestDate, may align PastDate to it, detects a date change in real
		/// mode, and writes the date label.
		/// </summary>
		protected override void DataDate(object sender, DPLModel.DPLDetails d)
		{
			DateTime ldDefaultDate	= new DateTime(1899, 12, 30);					// デフォルトの日付

			// Values that IsDate rejects are ignored, so a bad date changes neither state nor
			// label.
			if ( !this.IsDate(d.Val) ) return;
			{
				DTradeType trade = new DTradeType(stockInfo.tradeType);
				string jpstylenormalday		= "";

				if ( trade.TradeType != DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL )
				{
					// In the FIRST pass the label is not touched, and mCloseDate only moves
					// forward: a date earlier than the stored one is ignored.
					if( this.ReqFlg == (int)RequestStep.FIRST )
					{
						if( d.Val != "" && null != d.Val && this.mCloseDate < DFormatDateTime.ToDate(d.Val) )
						{
							this.mCloseDate = DFormatDateTime.ToDate(d.Val);
							this.ReqFlg		= (int)RequestStep.FIRST;
						}
						return;
					}

					// A close date still at the default means the date pass found nothing. The
					// first date seen then becomes the close date, and ReqFlg goes back to FIRST.
					if( this.mCloseDate <= ldDefaultDate && d.Val != "" && null != d.Val )
					{
						mCloseDate = DFormatDateTime.ToDate(d.Val);
						ReqFlg = (int)RequestStep.FIRST;
					}
					// Blank dates leave RequestDate as it was.
					if(d.Val.Trim()!="")
						RequestDate = d.Val.Trim() ;

					//最終営業日取得のとき、取得日付を要求日付に合わせる
					if( PlGetType == 2.ToString() || PlGetType == 0.ToString() )
						PastDate = RequestDate;

					// In real mode a new date clears NewestTime, so the old time is not shown with
					// the new date. mDayChangeFlg is set only when the stored RealDate is
					// non-empty and earlier, so the first date received never counts as a day
					// change.
					if(RealMode  && RealDate != d.Val.Trim() )
					{
						if (RealDate.Trim() != "" && 
							DFormatDateTime.ToDate(RealDate ) < DFormatDateTime.ToDate( d.Val.Trim() ))
							mDayChangeFlg = true;	//日付が進んだことを記録する為のFlg

						RealDate = d.Val.Trim();
						NewestTime = "";
					}
					//日付と時刻を合成して表示する
					jpstylenormalday = GetJpnsDateStyle( d.Val.Trim() ) + GetJpnsTimeStyle( NewestTime );

					mDateLbl.Text = jpstylenormalday.Trim();
				}
				else if(RealMode)
				{
					// Click-real views write the date here only in real mode; outside real mode
					// their label comes from FDate.
					jpstylenormalday = GetJpnsDateStyle( d.Val.Trim() ) + GetJpnsTimeStyle( NewestTime );
					mDateLbl.Text = jpstylenormalday.Trim();
				}

				//時刻受信時に使う日付
				JPRealDate = (d.Val.Trim());
			}
		}

		/// <summary>
		/// Writes the received time, joined with JPRealDate, into the date label. For most trade
		/// types this happens only in real mode and only once the received date equals today's
		/// system date. For click-real, any non-blank time in real mode is accepted.
		/// </summary>
		protected override void DataTime(object sender, DPLModel.DPLDetails d)
		{

			DTradeType trade = new DTradeType(stockInfo.tradeType);

			if ( trade.TradeType != DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL )
			{
				// リアルで当日の日付が来ているときのみ
				if ( !RealMode || RealDate == ""
					|| DFormatDateTime.ToString(DSystemStatus.Instance.DGToday, "yyyyMMdd") != RealDate ) return;
			}
			else
			{
				if ( d.Val == null )
					return;
				else if (!RealMode || d.Val.Trim()=="")			// リアル市場のみ
					return;
			}

			// Every exception is swallowed, so a malformed time leaves NewestTime and the label as
			// they were.
			try
			{
				//空文字で来た場合は時刻をクリアする
				if ( (d.Val != null) && (d.Val.Trim() == "") )
					NewestTime = "";

				// With no time stored, the received value is taken without checks. Once a time is
				// stored, the new value must parse as a number before it replaces the old one; the
				// parsed value itself is not used.
				if ( (NewestTime == null) || ( NewestTime.Trim() == "") )
				{
					NewestTime = d.Val;
					//日付と時間を合成する。
					string	newestDate = "";
					newestDate = GetJpnsDateStyle( JPRealDate ) + GetJpnsTimeStyle( NewestTime );

					mDateLbl.Text = newestDate.Trim();
				}
				else
				{
					//時刻の形式を確認する
					double recentTime	= Double.Parse(d.Val);
					// The stored time is parsed too, so a stored value that does not parse also
					// blocks later updates.
					double oldTime		= Double.Parse(NewestTime);

					NewestTime = d.Val;

					//日付と時間を合成する。
					string	newestDate2 = "";

					newestDate2 = GetJpnsDateStyle( JPRealDate ) + GetJpnsTimeStyle( NewestTime );

					mDateLbl.Text = newestDate2.Trim();
				}

				//画面の中央ぞろえ
				Centeringlbls();
			}
			catch ( FormatException )
			{
			}
			catch ( OverflowException )
			{
			}
			catch( Exception )
			{
			}
		}

		/// <summary>
		/// DGPLZarabaModelの日付で呼ばれてくる
		/// </summary>
		private void FDate(object sender, DPLModel.DPLDetails d)
		{
			// Applies DataDate's rules to click-real views. The FIRST pass only advances
			// mCloseDate; later dates set RequestDate, PastDate and RealDate. The label is written
			// here only outside real mode, because DataDate writes it in real mode.
			DateTime ldDefaultDate = new DateTime(1899, 12, 30);
			
			if( this.IsDate(d.Val) )
			{
				if( ReqFlg == (int)RequestStep.FIRST)
				{
					if (d.Val != "" && null != d.Val && this.mCloseDate < DFormatDateTime.ToDate(d.Val))
					{
						this.mCloseDate = DFormatDateTime.ToDate(d.Val);
						this.ReqFlg		= (int)RequestStep.FIRST;
					}
				}
				else
				{
					if ( this.mCloseDate <= ldDefaultDate && d.Val != "" && null != d.Val )
					{
						mCloseDate		= DFormatDateTime.ToDate(d.Val);
						ReqFlg			= (int)RequestStep.FIRST;
					}
					if(d.Val.Trim()!="")
						RequestDate		= d.Val.Trim() ;
					//最終営業日取得のとき、取得日付を要求日付に合わせる
					if(PlGetType == 2.ToString() || PlGetType == 0.ToString())
					{
						PastDate = RequestDate;
					}
					// Unlike DataDate, this does not clear NewestTime when the real-mode date
					// changes.
					if(RealMode  && RealDate != d.Val.Trim() )
					{
						if (RealDate.Trim() != "" && 
							DFormatDateTime.ToDate(RealDate ) < DFormatDateTime.ToDate( d.Val.Trim() ))
							mDayChangeFlg = true;	//日付が進んだことを記録する為のFlg
						RealDate = d.Val.Trim();

					}

					if ( !RealMode )
					{//日付表示
						mDateLbl.Text = (GetJpnsDateStyle( d.Val.Trim() ) + GetJpnsTimeStyle ( NewestTime )).Trim() ;
					}
				}
			}
		}

		/// <summary>
		/// Creates the single GenbutsuInfo entry when contract month index 0 arrives. Every price
		/// handler returns early while mRecieveDataList is empty, so values received before this
		/// are dropped. A repeat call finds the entry and adds nothing.
		/// </summary>
		protected void ContractMonth(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex == 0)
			{
				if (mRecieveDataList.Count > 0) return;
			
				GenbutsuInfo	_genbutsuinfo	= new GenbutsuInfo();
				mRecieveDataList.Add( _genbutsuinfo );
			}

		}

		/// <summary>
		/// Stores the latest price and repaints column 2, signed by the stored change
		/// (previousRate); if no change has arrived yet, the sign stays 0.
		/// </summary>
		protected void ClosePrice(object sender, DPLModel.DPLDetails d)
		{
			if (mRecieveDataList.Count > 0)
			{
			//Spreadの初期位置
			int	_col	 = (int)ColFormat.Saishin;
			int	_firstrow= FIRST_ROW_INDEX;

			GenbutsuInfo	_genbutsuinfo	= (GenbutsuInfo)mRecieveDataList[0];
			_genbutsuinfo.currentPrice = d;

			//現在値表示
			DisplayPartialData( d, _genbutsuinfo.previousRate, _firstrow, _col, DataType.Current );
			}
		}

		/// <summary>
		/// Stores the change and repaints it, then repaints the latest price, whose sign depends on
		/// the change. It also derives the previous price as latest minus change.
		/// </summary>
		protected void ZenjituHi(object sender, DPLModel.DPLDetails d)
		{
			if (mRecieveDataList.Count > 0)
			{
			//Spreadの初期位置
			int	_firstrow= FIRST_ROW_INDEX;
			int	_col	 = (int)ColFormat.Zenjitsuhi;

			GenbutsuInfo	_genbutsuinfo	= (GenbutsuInfo)mRecieveDataList[0];
			_genbutsuinfo.previousRate = d;

			//比率前日比
			DisplayPartialData( d, null, _firstrow, _col, DataType.Rate );

			//現在値表示
			_col	= (int)ColFormat.Saishin;
			DisplayPartialData( _genbutsuinfo.currentPrice, _genbutsuinfo.previousRate, _firstrow, _col, DataType.Current );
			_col	= SPREAD_COL_COUNT;
			if ( _genbutsuinfo.currentPrice!=null && _genbutsuinfo.previousRate!=null )
			{
				// Worked example: latest 1250 and change -30 give 1250 - (-30) = 1280 as the
				// previous price, written to column 10.
				_genbutsuinfo.previousPrice2 =  Convert.ToString(Convert.ToDouble(_genbutsuinfo.currentPrice.Val)-Convert.ToDouble(_genbutsuinfo.previousRate.Val));
				//前日値表示
				DisplayPartialDataPrevious( _genbutsuinfo.previousPrice2, _col, _firstrow, DataType.Normal );
			}
			}
		}

		/// <summary>
		/// Shows the sell quote. On an UPDATE, the old quote becomes sellSignClose before being
		/// replaced, so the sign shows the move since the last quote: previous 500 and new 502 give
		/// a difference of 2, which is passed to GetPlusMinusSign.
		/// </summary>
		protected void UriKehai(object sender, DPLModel.DPLDetails d)
		{
			if (mRecieveDataList.Count > 0)
			{
			//Spreadの初期位置
			int	_firstrow= FIRST_ROW_INDEX;
			int	_col	 = (int)ColFormat.Urikehai;

			// For the forex service type the sell quote goes to column 5 instead of 4, matching
			// the swapped titles in MakeHeaderTitle.
			if ( ((DPfSystemStatus)DSystemStatus.Instance).ServiceType 
				== DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)	_col = (int)ColFormat.Kaikehai;

			GenbutsuInfo	_genbutsuinfo	= (GenbutsuInfo)mRecieveDataList[0];
			
			//売気配終了値取っておく
			if ( d.Status == DPLModel.DPLDetails.STATUS.UPDATE ) 
				_genbutsuinfo.sellSignClose = _genbutsuinfo.sellSign;

			//売気配表示
			_genbutsuinfo.sellSign	= d;
			DisplayPartialData( d, _genbutsuinfo.sellSignClose, _firstrow, _col, DataType.Normal );
			}
		}

		/// <summary>
		/// Counterpart of UriKehai for the buy quote, with the same UPDATE baseline rule; for forex
		/// it writes to column 4.
		/// </summary>
		protected void KaiKehai(object sender, DPLModel.DPLDetails d)
		{
			if (mRecieveDataList.Count > 0)
			{
			//Spreadの初期位置
			int	_firstrow= FIRST_ROW_INDEX;
			int	_col	 = (int)ColFormat.Kaikehai;

			if ( ((DPfSystemStatus)DSystemStatus.Instance).ServiceType 
				== DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)	_col = (int)ColFormat.Urikehai;

			GenbutsuInfo	_genbutsuinfo	= (GenbutsuInfo)mRecieveDataList[0];
			
			//買気配終了値取っておく
			if ( d.Status == DPLModel.DPLDetails.STATUS.UPDATE ) 
				_genbutsuinfo.buySignClose = _genbutsuinfo.buySign;

			//買気配表示
			_genbutsuinfo.buySign	= d;
			DisplayPartialData( d, _genbutsuinfo.buySignClose, _firstrow, _col, DataType.Normal );
			}
		}

		/// <summary>
		/// Open, high and low are signed by the stored change (previousRate), not by comparing
		/// against their own earlier values; a null change leaves sign 0.
		/// </summary>
		protected void OpenPrice(object sender, DPLModel.DPLDetails d)
		{
			if (mRecieveDataList.Count > 0)
			{
			//Spreadの初期位置
			int		_firstrow	= FIRST_ROW_INDEX;
			int		_col	 = (int)ColFormat.Opening;

			GenbutsuInfo	_genbutsuinfo	= (GenbutsuInfo)mRecieveDataList[0];
			_genbutsuinfo.openPrice = d;

			DisplayPartialData( d, _genbutsuinfo.previousRate, _firstrow, _col, DataType.Normal );
			}
		}

		protected void HighPrice(object sender, DPLModel.DPLDetails d)
		{
			if (mRecieveDataList.Count > 0)
			{
			//Spreadの初期位置
			int	_firstrow	= FIRST_ROW_INDEX;
			int	_col	 = (int)ColFormat.Highest;

			GenbutsuInfo	_genbutsuinfo	= (GenbutsuInfo)mRecieveDataList[0];
			_genbutsuinfo.highPrice = d;

			DisplayPartialData( d, _genbutsuinfo.previousRate, _firstrow, _col, DataType.Normal );
			}
		}

		protected void LowPrice(object sender, DPLModel.DPLDetails d)
		{
			if (mRecieveDataList.Count > 0)
			{
			//Spreadの初期位置
			int	_firstrow	= FIRST_ROW_INDEX;
			int	_col	 = (int)ColFormat.Lowest;

			GenbutsuInfo	_genbutsuinfo	= (GenbutsuInfo)mRecieveDataList[0];
			_genbutsuinfo.lowPrice = d;

			DisplayPartialData( d, _genbutsuinfo.previousRate, _firstrow, _col, DataType.Normal );
			}
		}

		protected void Volume(object sender, DPLModel.DPLDetails d)
		{
			if (mRecieveDataList.Count > 0)
			{
			//Spreadの初期位置
			int	_firstrow	= FIRST_ROW_INDEX;
			int	_col	 = (int)ColFormat.Volume;

			GenbutsuInfo	_genbutsuinfo	= (GenbutsuInfo)mRecieveDataList[0];
			_genbutsuinfo.volume = d;

			DisplayPartialData( d, _genbutsuinfo.previousRate, _firstrow, _col, DataType.Volume );
			}
		}

		/// <summary>
		/// Volume is formatted by DisplayPartialData with zero decimal places, whatever the stock's
		/// decimalPoint.
		/// </summary>
		protected void TotalVolume(object sender, DPLModel.DPLDetails d)
		{
			if (mRecieveDataList.Count > 0)
			{
			//Spreadの初期位置
			int	_firstrow	= FIRST_ROW_INDEX;
			int	_col	 = (int)ColFormat.Volume;

			GenbutsuInfo	_genbutsuinfo	= (GenbutsuInfo)mRecieveDataList[0];
			_genbutsuinfo.volume = d;

			DisplayPartialData( d, _genbutsuinfo.previousRate, _firstrow, _col, DataType.Volume );
			}
		}

		/// <summary>
		/// Writes the lastclose2 previous price into column 10, but only while ZenjituHi has not
		/// derived previousPrice2; once the derived value exists, later lastclose2 data is ignored.
		/// </summary>
		protected void ZenjituNe(DPLBeforePriceModel.DPLDetails d)
		{	
			if (mRecieveDataList.Count > 0)
			{
				//Spreadの初期位置
				int	_firstrow	= FIRST_ROW_INDEX;
				int	_col		= SPREAD_COL_COUNT;

				GenbutsuInfo	_genbutsuinfo	= (GenbutsuInfo)mRecieveDataList[0];
				if( _genbutsuinfo.previousPrice2 == null)
				{
					_genbutsuinfo.previousPrice = d;
					mSpread.Col		= _col;				
					mSpread.Row		= _firstrow;
					mSpread.Text	= FontFormat(
						GetPriceWithComma(d.Val.Trim(), stockInfo.decimalPoint),
						((IFontable_fs)this.FormStatus).UserFont );				
				}
			}
		}

		/// <summary>
		/// At FIRST_STEP, turns spread redrawing off and writes the header titles and rule lines
		/// before the price data is filled in.
		/// </summary>
		public override void UpdateBegin(DModel model)
		{
			if( ReqFlg == (int)RequestStep.FIRST_STEP )
			{
				mSpread.ReDraw = false;

				MakeHeaderTitle();	//タイトル設定
				DrawHeaderLine();	//罫線引き
			}
		}

		/// <summary>
		/// Runs after each model update and drives the step sequence. In the FIRST pass, the
		/// stock's update stops the date-only requests and restarts them for the next step. Later,
		/// the price models finish the view once data, or its absence, is known. A
		/// DGPLBeforePriceModel update at NORMAL finishes the view whether or not it carried a
		/// price.
		/// </summary>
		public override void UpdateEnd(DModel model)
		{
			try
			{
				if ( ReqFlg == (int)RequestStep.FIRST )
				{
				if ( model != null)
				{
					DPLModel pl = (DPLModel)model;
					if( pl.StockCode == FormStatus.SearchCode )
					{
						// リクエストを止める
						RequestStop();

						// If no date arrived in the FIRST pass, today's system date becomes both
						// RequestDate and mCloseDate, so the later steps have a date to use.
						DateTime dateDefault = new DateTime(1899, 12, 30);
						if (mCloseDate == dateDefault)
						{
							RequestDate = DFormatDateTime.ToString(DSystemStatus.Instance.DGToday, "yyyyMMdd");
							mCloseDate	= DFormatDateTime.ToDate(DFormatDateTime.ToString(DSystemStatus.Instance.DGToday, "yyyyMMdd"));
						}

						RequestStart();
					}
				}
				}

				else if( model is DGPLZarabaModel )
				{
					DGPLZarabaModel pl = (DGPLZarabaModel)model;
					if( pl.StockCode == FormStatus.SearchCode )
					{
						// Outside real mode with PlGetType 2, an empty result, or a request for
						// the stored close date, switches to the previous-day display through
						// LastData_Click and stops here.
						if ( !RealMode)
						{
							if ( PlGetType == 2.ToString())
							{
								if(mRecieveDataList.Count == 0)
								{
									LastData_Click();	//値段が飛んで来ない場合は前日値で表示
									return;
								}
								if(this.RequestDate == DFormatDateTime.ToString(this.mCloseDate,"yyyyMMdd"))
								{
									PlGetType = 2.ToString();
									LastData_Click();										
									return;
								} 
							}
						}

						// If no price ever arrived, the view is marked ready to print, a hidden
						// view starts printing, and fonts and the toolbar are set, so the view
						// does not wait on later steps.
						if( mRecieveDataList.Count == 0)
						{//1度も値段が飛んできていない場合
							mRecievePrintData = true;

							if ( FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE )
							{
								// プリントマネージャにスタートをかける
								DPfPrintManager pm		= DPfPrintManager.Instance;
								pm.StartPrint( this );
							}

							FontChange();//Font変更処理		
							DPfMainView mainView = (DPfMainView)this.MdiParent;
							mainView.SetToolBtn(true,RealMode);
							return;
						}

						//初回のみに実行
						if ( ReqFlg == (int)RequestStep.FIRST_STEP )
						{
							// The first update with data at FIRST_STEP centres the labels, builds
							// the context menu and calls RequestStart again so the next step's
							// requests go out.
							Centeringlbls();
							CreateRightClickMenu();

							RequestStart();
						}
							
						if( ReqFlg > (int)RequestStep.FIRST_STEP ) 
						{	//すべて揃ってから描画
							FontChange();//Font変更処理		
							DPfMainView mainView = (DPfMainView)this.MdiParent;
							mainView.SetToolBtn(true,RealMode);

							// A pending DayChangeFlg triggers FirstMorningDataEvent once; the flag
							// is cleared before the call.
							if (RealMode && RequestDate != "" && DayChangeFlg == true)
							{
								DayChangeFlg = false;
								FirstMorningDataEvent();
							}

						}
					}
				}
				else if( model is DGPLItayoseModel )
				{
					// Follows the DGPLZarabaModel branch, but without the stock-code check,
					// without centring labels at the first step, and without reapplying fonts or
					// the toolbar at NORMAL.
					if (!RealMode )
					{
						if( PlGetType == 2.ToString())
						{
							if(mRecieveDataList.Count == 0)
							{
								LastData_Click();	//値段が飛んで来ない場合は前日値で表示
								return;
							}
							if(this.RequestDate == DFormatDateTime.ToString(this.mCloseDate,"yyyyMMdd"))
							{
								PlGetType = 2.ToString();
								LastData_Click();										
								return;
							} 
						}
					}

					if( mRecieveDataList.Count == 0)
					{//1度も値段が飛んできていない場合
						mRecievePrintData = true;

						if ( FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE )
						{
							// プリントマネージャにスタートをかける
							DPfPrintManager pm		= DPfPrintManager.Instance;
							pm.StartPrint( this );
						}

						FontChange();//Font変更処理		
						DPfMainView mainView = (DPfMainView)this.MdiParent;
						mainView.SetToolBtn(true,RealMode);
						return;
					}
					//初回のみに実行
					if ( ReqFlg == (int)RequestStep.FIRST_STEP )
					{
						CreateRightClickMenu();
						RequestStart();
					}
					if ( ReqFlg > (int)RequestStep.FIRST_STEP )
					{
						if ( RealMode && RequestDate != "" && DayChangeFlg == true )
						{
							DayChangeFlg = false;
							FirstMorningDataEvent();
						}
					}
				}
				else if( model is DGPLBeforePriceModel)
				{
					// Only at NORMAL: the lastclose2 reply finishes the view even when it carried
					// no price.
					if(ReqFlg == (int)RequestStep.NORMAL)
					{
						//値段が飛んで来なくても、表を敷く
						mRecievePrintData = true;

						if ( FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE )
						{
							// プリントマネージャにスタートをかける
							DPfPrintManager pm		= DPfPrintManager.Instance;
							pm.StartPrint( this );
						}

						FontChange();//Font変更処理		
						DPfMainView mainView = (DPfMainView)this.MdiParent;
						mainView.SetToolBtn(true,RealMode);
					}
				}
			}
			catch
			{
			}
		}

		#endregion

		#region ヘッダー生成

		//表のタイトルを作る
		private void MakeHeaderTitle()
		{
			//１行目
			mSpread.BlockMode = true;
			// The spread's fore and back colours are taken from PriceForeColor and PriceBackColor
			// each time the titles are rebuilt.
			mSpread.Col		= 2;
			mSpread.Col2		= mSpread.MaxCols;
			mSpread.Row		= HEADER_ROW_INDEX;
			mSpread.Row2		= mSpread.MaxCols;

			((Control)mSpread).ForeColor = this.PriceForeColor;
			((Control)mSpread).BackColor = this.PriceBackColor;

			mSpread.BlockMode = false;

			mSpread.Row		= HEADER_ROW_INDEX;
			mSpread.Col		= (int)ColFormat.Saishin;
			// Each title is assigned as plain text and then again through FontFormat with the
			// user's font; the second assignment is the one kept.
			mSpread.Text	= "最新値";
			mSpread.Text	= FontFormat("最新値", ((IFontable_fs)this.FormStatus).UserFont);

			mSpread.Col		= (int)ColFormat.Zenjitsuhi;
			mSpread.Text	= "前日比";
			mSpread.Text	= FontFormat("前日比", ((IFontable_fs)this.FormStatus).UserFont);

			// For forex, the titles of columns 4 and 5 are swapped so they match where UriKehai
			// and KaiKehai write.
			if ( ((DPfSystemStatus)DSystemStatus.Instance).ServiceType 
				== DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
			{
				mSpread.Col		= (int)ColFormat.Urikehai;
				mSpread.Text	= "買気配";
				mSpread.Text	= FontFormat("買気配", ((IFontable_fs)this.FormStatus).UserFont);
				mSpread.Col		= (int)ColFormat.Kaikehai;
				mSpread.Text	= "売気配";
				mSpread.Text	= FontFormat("売気配", ((IFontable_fs)this.FormStatus).UserFont);
			}
			else
			{
				mSpread.Col		= (int)ColFormat.Urikehai;
				mSpread.Text	= "売気配";
				mSpread.Text	= FontFormat("売気配", ((IFontable_fs)this.FormStatus).UserFont);

				mSpread.Col		= (int)ColFormat.Kaikehai;
				mSpread.Text	= "買気配";
				mSpread.Text	= FontFormat("買気配", ((IFontable_fs)this.FormStatus).UserFont);
			}

			mSpread.Col		= (int)ColFormat.Opening;
			mSpread.Text	= "始値";
			mSpread.Text	= FontFormat("始値", ((IFontable_fs)this.FormStatus).UserFont);

			mSpread.Col		= (int)ColFormat.Highest;
			mSpread.Text	= "高値";
			mSpread.Text	= FontFormat("高値", ((IFontable_fs)this.FormStatus).UserFont);

			mSpread.Col		= (int)ColFormat.Lowest;
			mSpread.Text	= "安値";
			mSpread.Text	= FontFormat("安値", ((IFontable_fs)this.FormStatus).UserFont);

			mSpread.Col		= (int)ColFormat.Volume;
			mSpread.Text	= "出来高";
			mSpread.Text	= FontFormat("出来高", ((IFontable_fs)this.FormStatus).UserFont);

			mSpread.Col		= (int)ColFormat.Zenjitsu;
			mSpread.Text	= "前日値";
			mSpread.Text	= FontFormat("前日値", ((IFontable_fs)this.FormStatus).UserFont);
		}

		#endregion

		#region 描写

		/// <summary>
		/// データを表示する
		/// </summary>
		private void DisplayData()
		{
			//タイトルを作り直す
			this.MakeHeaderTitle();
			//罫線引きなおし
			DrawHeaderLine();

			// Repaints every data cell from the cached GenbutsuInfo, using the same columns and
			// sign sources as the callbacks. With no entry, only the titles and lines are redrawn.
			if ( this.mRecieveDataList.Count > 0 )
			{
				//Spreadの初期位置
				int	_firstrow= FIRST_ROW_INDEX;
				int	_col	 = 0;
				GenbutsuInfo	_genbutsuinfo	= (GenbutsuInfo)mRecieveDataList[0];
				
				//現在値を表示
				_col = (int)ColFormat.Saishin;
				DisplayPartialData( _genbutsuinfo.currentPrice, _genbutsuinfo.previousRate, _firstrow, _col, DataType.Current );

				//比率前日比表示
				_col = (int)ColFormat.Zenjitsuhi;
				DisplayPartialData( _genbutsuinfo.previousRate, null, _firstrow, _col, DataType.Rate );
				
				//売気配・買気配
				if( ((DPfSystemStatus)DSystemStatus.Instance).ServiceType 
					== DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
				{
					_col = (int)ColFormat.Kaikehai;
					DisplayPartialData( _genbutsuinfo.sellSign,
						_genbutsuinfo.sellSignClose, _firstrow, _col, DataType.Normal );

					_col = (int)ColFormat.Urikehai;
					DisplayPartialData( _genbutsuinfo.buySign, 
						_genbutsuinfo.buySignClose, _firstrow, _col, DataType.Normal );
				}
				else
				{
					_col = (int)ColFormat.Urikehai;
					DisplayPartialData( _genbutsuinfo.sellSign,
						_genbutsuinfo.sellSignClose, _firstrow, _col, DataType.Normal );
					
					_col = (int)ColFormat.Kaikehai;
					DisplayPartialData( _genbutsuinfo.buySign, 
						_genbutsuinfo.buySignClose, _firstrow, _col, DataType.Normal );
				}

				//始値表示
				_col = (int)ColFormat.Opening;
				DisplayPartialData( _genbutsuinfo.openPrice, _genbutsuinfo.previousRate, _firstrow, _col, DataType.Normal );

				//高値表示
				_col = (int)ColFormat.Highest;
				DisplayPartialData( _genbutsuinfo.highPrice, _genbutsuinfo.previousRate, _firstrow, _col, DataType.Normal );

				//安値表示
				_col = (int)ColFormat.Lowest;
				DisplayPartialData( _genbutsuinfo.lowPrice, _genbutsuinfo.previousRate, _firstrow, _col, DataType.Normal );
				
				//出来高表示
				_col = (int)ColFormat.Volume;
				DisplayPartialData( _genbutsuinfo.volume, _genbutsuinfo.previousRate, _firstrow, _col, DataType.Volume );

				//前日値
				mSpread.Col = SPREAD_COL_COUNT;
				mSpread.Row = _firstrow;
				// The derived previousPrice2 takes priority. Otherwise the lastclose2 value is
				// shown, and with neither value the cell is left as it was.
				if ( _genbutsuinfo.previousPrice2==null )
				{
					if ( _genbutsuinfo.previousPrice!=null )
						mSpread.Text = FontFormat(GetPriceWithComma(_genbutsuinfo.previousPrice.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)this.FormStatus).UserFont);
				}
				else
					mSpread.Text = FontFormat(GetPriceWithComma(_genbutsuinfo.previousPrice2, stockInfo.decimalPoint), ((IFontable_fs)this.FormStatus).UserFont);
			}
		}
		/// <summary>
		/// DGPLModel.DPLDetailsデータをいじって値段を表示する
		/// DGPLBeforePriceModel.DPLDetailsは扱わない
		/// formstatusのFontは画面全体である
		/// </summary>
		private void DisplayPartialData(DPLModel.DPLDetails d, DPLModel.DPLDetails rate, int row, int col, DataType type)
		{
			// A null value leaves the cell unchanged, so DisplayData can pass fields that have not
			// arrived yet.
			if ( d == null )
				return;

			mSpread.Col = col;
			mSpread.Row = row;

			int sign = 0;

			// Sign source: for the quote columns, the difference from the quote's previous value
			// (new 502, previous 500 gives 2); for other columns, the change value itself. Without
			// a baseline the sign stays 0.
			if ( rate != null ) 
			{
				//気配値は前回値との差、それ以外は前日比の符号
				if ( col == (int)ColFormat.Kaikehai || col == (int)ColFormat.Urikehai )
					sign = GetPlusMinusSign( (Convert.ToDouble(d.Val) - Convert.ToDouble(rate.Val)).ToString() );
				else
					sign = GetPlusMinusSign( rate.Val );
			}

			switch ( type )
			{
				case DataType.Current:
					mSpread.Text =  FontFormat(DisplayValueOnSpread(d, sign, stockInfo.decimalPoint), ((IFontable_fs)this.FormStatus).UserFont);

					// Every latest-price repaint also calls MakeKehaineAsterisk on the quote
					// columns of the same row, except for the GENBUTUITA trade type.
					DTradeType trade = new DTradeType(stockInfo.tradeType);
					if(trade.TradeType != DTradeType.TRADE_TYPE.GENBUTUITA)
						MakeKehaineAsterisk( d, sign, (int)ColFormat.Urikehai, (int)ColFormat.Kaikehai, row );
					break;
				case DataType.Normal:
					mSpread.Text =  FontFormat(DisplayValueOnSpread(d, sign, stockInfo.decimalPoint), ((IFontable_fs)this.FormStatus).UserFont);
					break;
				case DataType.Rate:
					//比率前日比の時
					mSpread.Text =  FontFormat(DisplayPrevRatioOnSpread(d, stockInfo.decimalPoint), ((IFontable_fs)this.FormStatus).UserFont);
					break;
				case DataType.Volume:
					mSpread.Text =  FontFormat(DisplayVolumeOnSpread(d, sign, 0), ((IFontable_fs)this.FormStatus).UserFont);
					break;
			}
		}


		/// <summary>
		/// 文字列の値段を表示する
		/// </summary>
		private void DisplayPartialDataPrevious(string val, int col, int row, DataType type)
		{
			// Only DataType.Normal writes text; for other types the cell position is set and
			// nothing is written.
			if ( val == null )
				return;

			mSpread.Col = col;
			mSpread.Row = row;

			switch ( type )
			{
				case DataType.Normal:
					mSpread.Text =  FontFormat(GetPriceWithComma(val, stockInfo.decimalPoint), ((IFontable_fs)this.FormStatus).UserFont);
					break;
			}
		}

		#endregion

		#region 印刷

		#region Print描き込み
		/// <summary>
		/// Prints the date, the stock name and both spread rows as one block if the block fits
		/// below PosY; otherwise it requests another page and draws nothing. The texts are read
		/// from the spread cells, so the printout matches what is on screen.
		/// </summary>
		protected override void PrintPageDataExist( object sender , PrintPageEventArgs e ) 
		{
			DPrintDocumentEx printDoc = (DPrintDocumentEx)sender;
			// Column step is the margin width divided by 11 as integers, then cast to float; for
			// example, width 650 gives 59. Column j (2 to 10) is right-aligned at Left + (j - 1) ×
			// step.
			float			adjust		= (float)(e.MarginBounds.Width/11);
			float			bodyHeight	= printDoc.PrintSettings.BodyFont.GetHeight(e.Graphics) + 5;

			float posy = printDoc.PosY + bodyHeight;

			// Height needed: one sub-header line plus one body line per spread row, which is two
			// rows with MaxRows 2.
			float keepHeight = 0;//描画に必要な高さ
			keepHeight += printDoc.PrintSettings.SubHeaderFont.GetHeight(e.Graphics);

			for ( int i = 1 ; i < mSpread.MaxRows + 1; i++ )
				keepHeight += bodyHeight;

			//データがはみ出ない場合
			if(printDoc.PosY + keepHeight <= printDoc.DrawBottom) 
			{
				// ヘッダ
				if ( keepHeight > printDoc.DrawBottom)
					return;

				//日付、銘柄名を先に描く
				printDoc.DrawString( e , DateLbl , printDoc.PrintSettings.SubHeaderFont , 
					Brushes.Black , e.MarginBounds.Left , printDoc.PosY , new StringFormat() );

				printDoc.DrawString( e , mStockNameLbl.Text , printDoc.PrintSettings.SubHeaderFont , 
					Brushes.Black , STOCK_NAME_POS_X , printDoc.PosY , new StringFormat() );

				printDoc.PosY += printDoc.PrintSettings.SubHeaderFont.GetHeight( e.Graphics ) + 8;

				printDoc.DrawLine ( e , new Pen( Brushes.Black , 1 ) , e.MarginBounds.Left , printDoc.PosY - 3 , 
					e.MarginBounds.Right , printDoc.PosY - 3 );

				// データ描画
				for( int i = 1; i < mSpread.MaxRows + 1; i++ )
				{
					string sbuf = "";
					float x = e.MarginBounds.Left + adjust;

					//行を指定
					mSpread.Row = i;
					for( int j = 2; j < mSpread.MaxCols + 1; j++ )
					{
						mSpread.Col = j;
						float marginright = 0;

						//右端をそろえて描く
						SizeF size;
						size = e.Graphics.MeasureString(mSpread.Text, printDoc.PrintSettings.BodyFont );
						// Drawing at x minus the measured text width right-aligns the text on x.
						marginright = x - size.Width;
						sbuf = mSpread.Text.ToString();
						printDoc.DrawString( e , sbuf , printDoc.PrintSettings.BodyFont , 
							(new SolidBrush( Get_PrintForeColor(sbuf))) , marginright , printDoc.PosY , new StringFormat() );
						
						x += adjust;

					}
					printDoc.PosY += bodyHeight;
					// A rule goes under row 1 and under row MaxRows - 1, both of which are row 1
					// when MaxRows is 2. The last row gets a rule extended 7 units beyond each
					// margin.
					if (i == mSpread.MaxRows - 1 || i == 1)
					{
						printDoc.DrawLine ( e , new Pen( Brushes.Black , 1 ) , e.MarginBounds.Left , printDoc.PosY - 3 , 
											e.MarginBounds.Right , printDoc.PosY - 3 );
					}
					else if(i == mSpread.MaxRows)
					{//一番最後は長い線
						printDoc.DrawLine ( e , new Pen( Brushes.Black , 1 ) , e.MarginBounds.Left-7 , printDoc.PosY - 3 , 
											e.MarginBounds.Right+7 , printDoc.PosY - 3 );
					}
				}
				e.HasMorePages = false;
			}
			else
				e.HasMorePages = true;
		}
		#endregion
		#endregion

		/// <summary>
		/// 配色を再設定する
		/// </summary>
		protected override void ReColorFix(DSetupColor setupcolor, String func)
		{
			// Reads 17 colour codes, keys 1 to 17, under the genbutu table for the given function.
			// It applies them to the form, the labels and the spread, then rebuilds titles, lines
			// and body with redrawing off, so the spread repaints once at the end.
			String tableHeader = "genbutu";

			this.PriceForeColor		= setupcolor.GetColorCode(func, tableHeader, "1");
			this.PriceBackColor		= setupcolor.GetColorCode(func, tableHeader, "2");
			this.RuledLineColor		= setupcolor.GetColorCode(func, tableHeader, "3");
			this.RateEqualForeColor	= setupcolor.GetColorCode(func, tableHeader, "4");
			this.RateEqualRevForeColor= setupcolor.GetColorCode(func, tableHeader, "5");
			this.RateEqualRevBackColor=setupcolor.GetColorCode(func, tableHeader, "6");
			this.RatePlusForeColor	= setupcolor.GetColorCode(func, tableHeader, "7");
			this.RatePlusRevForeColor= setupcolor.GetColorCode(func, tableHeader, "8");
			this.RatePlusRevBackColor =setupcolor.GetColorCode(func, tableHeader, "9");
			this.RateMinusForeColor	= setupcolor.GetColorCode(func, tableHeader, "10");
			this.RateMinusRevForeColor= setupcolor.GetColorCode(func, tableHeader, "11");
			this.RateMinusRevBackColor=setupcolor.GetColorCode(func, tableHeader, "12");
			this.StopHForeColor		= setupcolor.GetColorCode(func, tableHeader, "13");
			this.StopLForeColor		= setupcolor.GetColorCode(func, tableHeader, "14");
			this.KawaseForeColor	= setupcolor.GetColorCode(func, tableHeader, "15");
			this.KawaseRevForeColor= setupcolor.GetColorCode(func, tableHeader, "16");
			this.KawaseRevBackColor	= setupcolor.GetColorCode(func, tableHeader, "17");

			//配色を出力カラーに基づき、再定義
			this.ForeColor	= this.PriceForeColor;
			this.BackColor	= this.PriceBackColor;
			mStockNameLbl.ForeColor	= this.PriceForeColor;
			mStockNameLbl.BackColor	= this.PriceBackColor;
			mExchangeLbl.ForeColor	= this.KawaseForeColor;
			mExchangeLbl.BackColor	= this.PriceBackColor;

			//配色を出力カラーに基づき、再定義
			mSpread.ReDraw = false;		//再描画禁止

			mSpread.Row		= -1;
			mSpread.Col		= -1;

			((Control)mSpread).BackColor		= this.PriceBackColor;
			mSpread.GrayAreaBackColor	= this.PriceBackColor;
			mSpread.SelBackColor		= this.PriceBackColor;

			//タイトル部の再描画
			MakeHeaderTitle();
			//線を引きなおす
			DrawHeaderLine();

			//Bodyの再描画
			DisplayData();

			// Turns redrawing back on only after titles, lines and body have all been rebuilt with
			// the new colours.
			mSpread.ReDraw = true;
		}
			
		protected override void ChartMenu()
		{
			((Menu)this.ContextMenu ).MenuItems.Add( 
				new MenuItem( MENU_CHART, new EventHandler(this.Chart_Click) ) );
		}

		protected override void ViewChartMenu()
		{
			((Menu)this.ContextMenu).MenuItems.Add( 
				new MenuItem( MENU_VIEWCHART, new EventHandler(this.ViewChart_Click) ) );
		}

		/// <summary>
		/// Opens a chart view for the same search code and starts its requests; nothing is shown if
		/// CreateView returns null.
		/// </summary>
		private void Chart_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			//Chart
			DPfChartNormalFormStatus formstatus = new DPfChartNormalFormStatus(
				this.FormStatus.SearchCode, this.FormStatus.MenuName, "GGEN"/*Genbutsu*/, "0", DConstChartParameter.CONTRACT_TYPE.DESIGNATE,
				new DChartInterface(), DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);

			DView view = formstatus.CreateView(this.MdiParent);

			if( view != null )
			{
				view.Show();
				view.RequestStart();
				this.Refresh();
			}
		}
		/// <summary>
		/// Keeps one view chart per parent view. A registered view chart with the same code whose
		/// ParentView is this view is replaced and restarted, and the method returns. Only when
		/// none matches is a new one created and linked back to this view.
		/// </summary>
		private void ViewChart_Click(object sender, EventArgs e)
		{
			DViewContainer container = DViewContainer.Instance;
			DPfViewChartView templateView = null;

			//登録済みのViewChartがあれば置き換える
			foreach( DView view in container )
			{
				if( view.FormStatus.Category == DConstFormStatus.CATEGORY.VIEWCHART &&
					view.FormStatus.SearchCode == this.FormStatus.SearchCode && 
					((DPfViewChartView)view).ParentView == this)
				{
					if( view != null)
					{
						//Replace
						DPfViewChartFormStatus formstatus = new DPfViewChartFormStatus( 
							this.FormStatus.SearchCode, this.stockInfo.stockName, "0", 0, DConstFormStatus.DI_TYPE.MDI);
							templateView = (DPfViewChartView)formstatus.ReplaceView(view, this.MdiParent);

							if( templateView != null )
							{
								templateView.ParentView = this;
								templateView.Show();
								templateView.RequestStart();
							}
							this.Refresh();
					}
					return;
				}
			}

			Cursor.Current = Cursors.WaitCursor;

			DPfViewChartFormStatus fstatus = new DPfViewChartFormStatus( this.FormStatus.SearchCode,
				this.stockInfo.stockName, "0", 0, DConstFormStatus.DI_TYPE.MDI);

			DPfViewChartView viewchartview = (DPfViewChartView)fstatus.CreateView( this.MdiParent );

			if( viewchartview != null )
			{
				viewchartview.ParentView = this;
				viewchartview.Show();
				viewchartview.RequestStart();
				this.Refresh();
			}
		}

		/// <summary>
		/// On a request timeout, asks whether to retry. Answering No stops waiting: a hidden view
		/// goes on to print what it has, the toolbar is enabled, and the model is removed.
		/// Answering Yes does nothing in this method.
		/// </summary>
		public override void RequestTimeOut(DModel model)
		{
			//リクエストタイムアウトダイアログ
			if ( model is DPLModel )
			{
				DPLModel pl =(DPLModel)model;
				if ( DialogResult.No == DSystemStatus.Instance.ShowMessage(Text+"\nリクエストタイムアウト:\nリトライしますか？", 
					Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) )
				{
					if ( FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE )
					{
						mRecievePrintData = true;
						//プリントに進む
						DPfPrintManager pm		= DPfPrintManager.Instance;
						pm.StartPrint( this );					
					}
					DPfMainView mainView = (DPfMainView)this.MdiParent;
					mainView.SetToolBtn(true,RealMode);					
					RemoveModel( model );
				}
			}
		}

	}
}
