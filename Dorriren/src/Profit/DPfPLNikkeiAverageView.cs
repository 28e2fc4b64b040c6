/*
 * Shows one index quote row (latest value, change from the previous day, open, high, low and
 * previous close) in a two-row, seven-column spread, and can print that row. Data arrives through
 * a staged request sequence kept in ReqFlg. CreateRequestContext builds the requests for the
 * current stage, and CreateModel turns each request into a model. SetUpModel and UnSetUpModel
 * attach or detach the callbacks that suit that stage and stock code, and UpdateEnd moves the
 * sequence to the next stage. The callbacks keep their values in one IndexInfo held as entry 0 of
 * mRecieveDataList, and they write the matching cell at once; DisplayData later repaints every
 * cell from that holder. When the last stage finishes, the view starts printing if it is hidden
 * and enables the toolbar.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
	/// <summary>
	/// 指数の最新値・前日比・始値・高値・安値・前日値を表示するビューです。
	/// </summary>
	public class DPfPLNikkeiAverageView : DPfPLView
	{
		#region 定数宣言

		/// <summary>
		/// The header occupies spread row 1, so the single data row is row 2 (FIRST_ROW_INDEX).
		/// </summary>
		private const int HEADER_ROW_INDEX = 1;
		private const int FIRST_ROW_INDEX = HEADER_ROW_INDEX+1;
		/// <summary>
		/// This is the number of data rows after the header; DoSpreadInit uses it to set MaxRows to
		/// 1 + 1 = 2.
		/// </summary>
		private const int FOOTER_ROW_INDEX = 1;
		/// <summary>
		/// Column 1 is a narrow spacer, and columns 2 to 7 carry the six values.
		/// </summary>
		private const int SPREAD_COL_COUNT = 7;

		/// <summary>
		/// The values are spread column numbers. Dummy is 1, so Saishin is 2 and the list runs
		/// through Zenjitsu at 7, matching the titles in MakeHeaderTitle. Reordering the members
		/// changes which cell each callback writes.
		/// </summary>
		private enum ColFormat
		{
			Dummy = 0 + 1,
			Saishin,
			Zenjitsuhi,
			Opening,
			Highest,
			Lowest,
			Zenjitsu
		};

		/// <summary>
		/// This selects the formatter in DisplayPartialData. Current formats a price coloured by
		/// the sign of the day's change, and Rate formats the change itself.
		/// </summary>
		private enum DataType
		{
			Current,
			Rate
		};

		#endregion

		#region コンストラクタです。

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="fstatus">フォームのステータス情報です。</param>
		public DPfPLNikkeiAverageView( DFormStatus fstatus) : base( fstatus)
		{

			// The exchange label stays empty and hidden, but the exchange-rate callbacks are still
			// wired in SetUpModel.
			this.mExchangeLbl.Text = "";
			this.mExchangeLbl.Visible = false;

			// Redraw stays off while the layout and header are built, so the spread paints once
			// when it is re-enabled below.
			this.mSpread.ReDraw = false;

			// DoSpreadInit must run first, because it sets the row and column counts that
			// MakeHeaderTitle's block range and cell writes rely on.
			DoSpreadInit();
			MakeHeaderTitle();
			DrawHeaderLine();

			this.FormResize(true);
			this.mSpread.ReDraw = true;
			this.Refresh();
		}

		#endregion

		#region 初期化処理

		/// <summary>
		/// 拡張クラスが必要と考える情報をよく考えて表示します。
		/// DInitializeSpread相当クラスでスプレッドの表示情報だけを構築したいただく
		/// 必要があったのですが、スプレッド情報が構築できないから負担が
		/// 大きいので仮想メソッド化する。
		/// </summary>
		public override void DoSpreadInit()
		{
			#region レイアウト設定
			// Places the spread 10 units below the stock name label.
			this.mSpread.Location = new System.Drawing.Point(4,this.mStockNameLbl.Bottom + 10);
			#endregion

			#region Max設定
			this.mSpread.MaxCols = SPREAD_COL_COUNT;
			// Gives 1 header row plus 1 data row, so MaxRows is 2; freezing HEADER_ROW_INDEX rows
			// keeps row 1 fixed.
			this.mSpread.MaxRows = FOOTER_ROW_INDEX+HEADER_ROW_INDEX;
			this.mSpread.RowsFrozen = HEADER_ROW_INDEX;
			#endregion

			//Spreadプロパティの初期化
			this.mSpread.BlockMode = true;
			// In block mode, the properties set next apply to the whole range from Col/Row to
			// Col2/Row2, here the entire sheet.
			this.mSpread.Col = 1;
			this.mSpread.Row = 1;
			this.mSpread.Col2 = this.mSpread.MaxCols;
			this.mSpread.Row2 = this.mSpread.MaxRows;
			this.mSpread.FontSize = 12;
			// An index of -1 applies the width or height to every column or row. Column 1 is then
			// narrowed to 0.5 so it works as a spacer.
			this.mSpread.set_ColWidth(-1, this.GetSprColWidth());
			this.mSpread.set_RowHeight(-1, 10.5);
			this.mSpread.set_ColWidth(1, 0.5);
			
			
			//右寄せ設定
			this.mSpread.BlockMode = false;
			// Switching BlockMode off and back on starts a new block. Columns 2 to 7 in both rows
			// become right-aligned static text, so titles and values line up on the right.
			this.mSpread.BlockMode = true;
			this.mSpread.Col = 2;
			this.mSpread.Col2 = this.mSpread.MaxCols;
			this.mSpread.Row = 1;
			this.mSpread.Row2 = this.mSpread.MaxRows;
			this.mSpread.CellType = FPSpread.CellTypeConstants.CellTypeStaticText;
			this.mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			this.mSpread.BlockMode = false;
		}

		#endregion

		#region ChildView

		//サブクラス毎に固有の情報を初期化
		protected override void InitializeChildView()
		{
		}

		#endregion

		#region 通信メソッド

		//Requestコンテキスト
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			// First stage: while ReqFlg is -1 and mCloseDate is still earlier than 1900, only one
			// Price-Start request for the index is sent, with DataDate attached by SetUpModel.
			// ReqFlg becomes 0 and nothing else is requested on this call.
			if( this.ReqFlg == -1 && this.mCloseDate < new DateTime(1900, 1, 1))
			{
				//フォームステータスの証券コードからリクエストコンテキストを作成
				DGPLRequestContext gpl1;
				gpl1 = new DGPLRequestContext();
				gpl1.ReqType = "Price-Start";
				gpl1.StockCode = this.FormStatus.SearchCode;
				requestContextArray.Add( gpl1);
				this.ReqFlg = 0;
				return;
			}

			//ReqFlg = -1の場合は、前日締め値のためのContextが作られているので、
			if( this.ReqFlg == -1 )
				this.ReqFlg = 0;

			// In real-time mode, stage 0 subscribes to the index and the exchange rate, and stage
			// 1 asks for the estimated close.
			if( this.RealMode )
			{
				//リアルタイムのリクエスト
				if( this.ReqFlg == 0)
				{
					//現在値のリクエストコンテキストを登録
					DGPLRequestContext gpl2;
					gpl2 = new DGPLRequestContext();
					gpl2.ReqType = "Price-Start";
					gpl2.StockCode = this.FormStatus.SearchCode;
					requestContextArray.Add( gpl2);

					//為替のリクエストコンテキストを登録
					DGPLRequestContext gpl3;
					gpl3 = new DGPLRequestContext();
					gpl3.ReqType = "Price-Start";
					gpl3.StockCode = this.mExchangeCode;
					// For a hidden (print) view, the exchange request is one-shot rather than a
					// standing subscription.
					if( this.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
						gpl3.OneShotFlg = true;
					requestContextArray.Add( gpl3);

					// The next CreateRequestContext call takes the stage-1 branch.
					this.ReqFlg = 1;
				}
				else if( this.ReqFlg == 1)
				{
					//概算終値
					if(mRecieveDataList.Count > 0)
					{
						DGPLRequestContextBeforePrice gpl4 = new DGPLRequestContextBeforePrice();
						gpl4.ReqType = "lastclose2";
						gpl4.StockCode = this.FormStatus.SearchCode;
						gpl4.TargetDate = this.RequestDate;
						gpl4.OneShotFlg = true;
						requestContextArray.Add(gpl4);	
					}
					this.ReqFlg = 2;
				}
			}
			else
			{
				// In past mode, stage 0 asks once for the index as of PastDate, using PlGetType as
				// the retrieval kind.
				if( this.ReqFlg == 0)
				{
					//指数のリクエストコンテキストを登録
					DGPLRequestContext gpl6 = new DGPLRequestContext();
					gpl6.ReqType = "PastPrice";
					gpl6.StockCode = this.FormStatus.SearchCode;
					gpl6.TargetDate = this.PastDate;
					gpl6.OneShotFlg = true;
					gpl6.PLGetType = this.PlGetType;
					requestContextArray.Add( gpl6);

					this.ReqFlg = 1;
				}
				else if( this.ReqFlg == 1)
				{
					//前日表示
					if(mRecieveDataList.Count > 0)
					{
						DGPLRequestContextBeforePrice gpl7 = new DGPLRequestContextBeforePrice();
						gpl7.ReqType = "lastclose2";
						gpl7.StockCode = this.FormStatus.SearchCode;
						gpl7.TargetDate = this.RequestDate;
						gpl7.OneShotFlg = true;
						requestContextArray.Add(gpl7);
					}
					this.ReqFlg = 2;
				}
			}
		}

		//コンテキストに応じたDModel作る。
		protected override DModel CreateModel( DRequestContext req)
		{
			// Each request type maps to its own model type; any other request gets no model.
			if( req is DGPLRequestContext)
				return new DGPLZarabaModel( req);
			if( req is DGPLRequestContextBeforePrice )
				return new DGPLBeforePriceModel( req);
			return null;
		}

		//モデルの処理をするメソッドを登録
		protected override void SetUpModel( DModel model)
		{
			// At stage 0, every price model gets only the date callback, whatever its stock code.
			if( this.ReqFlg == 0 )
			{
				if( model is DGPLZarabaModel )
				{
					DGPLZarabaModel gpl = (DGPLZarabaModel)model;
					gpl.DateCallBack +=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.DataDate);
				}
			}
			else if( model is DGPLZarabaModel )
			{
				DGPLZarabaModel gpl = (DGPLZarabaModel)model;
				// The stock code picks the handler set. The index gets every field callback, and
				// the exchange code gets only its time and current price.
				if( gpl.StockCode == this.FormStatus.SearchCode )
				{
					gpl.DateCallBack +=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.DataDate);
					gpl.TimeCallBack +=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.DataTime);
					gpl.ContractMonthCallBack +=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.ContractMonth);
					gpl.ClosePriceCallBack +=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.ClosePrice);
					gpl.OpenPriceCallBack +=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.OpenPrice);
					gpl.HighPriceCallBack +=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.HighPrice);
					gpl.LowPriceCallBack +=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.LowPrice);
					gpl.NetChgCallBack +=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.ZenjituHi);
				}
				else if( gpl.StockCode == this.mExchangeCode )
				{
					gpl.TimeCallBack +=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.ExchangeTime);
					gpl.CurrentPriceCallBack +=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.ExchangeValue);
				}
			}
			else if( model is DGPLBeforePriceModel )
			{
				DGPLBeforePriceModel before = (DGPLBeforePriceModel)model;
				before.BeforePriceCallBack +=new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(this.ZenjitsuPrice);
			}
		}
		/// <summary>
		/// Mirrors SetUpModel branch for branch, so each handler added there is removed here with
		/// the same target method.
		/// </summary>
		protected override void UnSetUpModel( DModel model)
		{
			if( this.ReqFlg == 0 )
			{
				if( model is DGPLZarabaModel )
				{
					DGPLZarabaModel gpl = (DGPLZarabaModel)model;
					gpl.DateCallBack -=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.DataDate);
				}
			}
			else if( model is DGPLZarabaModel )
			{
				DGPLZarabaModel gpl = (DGPLZarabaModel)model;
				if( gpl.StockCode == this.FormStatus.SearchCode )
				{
					gpl.DateCallBack -=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.DataDate);
					gpl.TimeCallBack -=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.DataTime);
					gpl.ContractMonthCallBack -=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.ContractMonth);
					gpl.ClosePriceCallBack -=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.ClosePrice);
					gpl.OpenPriceCallBack -=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.OpenPrice);
					gpl.HighPriceCallBack -=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.HighPrice);
					gpl.LowPriceCallBack -=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.LowPrice);
					gpl.NetChgCallBack -=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.ZenjituHi);
				}
				else if( gpl.StockCode == this.mExchangeCode )
				{
					gpl.TimeCallBack -=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.ExchangeTime);
					gpl.CurrentPriceCallBack -=new Dorriren.Core.DPLModel.PLDetailsDelegate(this.ExchangeValue);
				}
			}
			else if( model is DGPLBeforePriceModel )
			{
				DGPLBeforePriceModel before = (DGPLBeforePriceModel)model;
				before.BeforePriceCallBack -=new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(this.ZenjitsuPrice);
			}
		}

		/// <summary>
		/// 限月の通知を受けて受信データ領域を作成する。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="d"></param>
		private void ContractMonth( object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			// Only contract month index 0 creates the holder, and only once, so mRecieveDataList
			// never holds more than one IndexInfo in this view.
			if( d.ContractMonthIndex == 0 )
			{
				if( mRecieveDataList.Count > 0 ) return;
				IndexInfo info = new IndexInfo();
				this.mRecieveDataList.Add( info);
			}
		}

		/// <summary>
		/// 現在値
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="d"></param>
		private void ClosePrice( object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			// Price callbacks are ignored until the holder exists. Each one stores its value and
			// writes its cell coloured by the stored change. If the change has not arrived yet,
			// the sign passed is 0.
			if( mRecieveDataList.Count > 0 )
			{
				int r = FIRST_ROW_INDEX;
				int c = (int)ColFormat.Saishin;

				IndexInfo info = (IndexInfo)this.mRecieveDataList[0];
				info.currentPrice = d;
				this.DisplayPartialData( d, info.previousRate, r, c, DataType.Current);
			}
		}

		/// <summary>
		/// 前日比
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="d"></param>
		private void ZenjituHi( object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			if( mRecieveDataList.Count > 0 )
			{
				int r = FIRST_ROW_INDEX;
				int c = (int)ColFormat.Zenjitsuhi;

				IndexInfo info = (IndexInfo)this.mRecieveDataList[0];
				// The change is stored so later price callbacks and DisplayData can colour by its
				// sign. It passes no rate because the Rate format does not use a sign.
				info.previousRate = d;
				this.DisplayPartialData( d, null, r, c, DataType.Rate);
			}
		}

		/// <summary>
		/// 始値
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="d"></param>
		private void OpenPrice( object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			if( mRecieveDataList.Count > 0 )
			{
				int r = FIRST_ROW_INDEX;
				int c = (int)ColFormat.Opening;

				IndexInfo info = (IndexInfo)this.mRecieveDataList[0];
				info.openPrice = d;
				this.DisplayPartialData( d, info.previousRate, r, c, DataType.Current);
			}
		}

		/// <summary>
		/// 高値
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="d"></param>
		private void HighPrice( object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			if( mRecieveDataList.Count > 0 )
			{
				int r = FIRST_ROW_INDEX;
				int c = (int)ColFormat.Highest;

				IndexInfo info = (IndexInfo)this.mRecieveDataList[0];
				info.highPrice = d;
				this.DisplayPartialData( d, info.previousRate, r, c, DataType.Current);
			}
		}

		/// <summary>
		/// 安値
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="d"></param>
		private void LowPrice( object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			if( mRecieveDataList.Count > 0 )
			{
				int r = FIRST_ROW_INDEX;
				int c = (int)ColFormat.Lowest;
				
				IndexInfo info = (IndexInfo)this.mRecieveDataList[0];
				info.lowPrice = d;
				this.DisplayPartialData( d, info.previousRate, r, c, DataType.Current);
			}
		}

		/// <summary>
		/// 通常日経平均概算終値
		/// </summary>
		/// <param name="d"></param>
		private void ZenjitsuPrice( DPLBeforePriceModel.DPLDetails d)
		{
			// The previous close is written as comma-grouped text using stockInfo.decimalPoint,
			// without sign colouring. Setting mRecievePrintData marks the row as ready for
			// printing.
			if( mRecieveDataList.Count > 0 )
			{
				int r = FIRST_ROW_INDEX;
				int c = (int)ColFormat.Zenjitsu;

				IndexInfo info = (IndexInfo)this.mRecieveDataList[0];
				info.previousPrice = d;
				this.mSpread.Col = c;
				this.mSpread.Row = r;
				this.mSpread.Text = this.FontFormat( this.GetPriceWithComma( d.Val.Trim(), this.stockInfo.decimalPoint), this.FormStatus.UserFont);
				this.mRecievePrintData = true;
			}
		}

		#endregion

		#region 固有データアクセス

		/// <summary>
		/// 固有データ更新中
		/// </summary>
		/// <param name="model"></param>
		public override void UpdateBegin( Dorriren.Core.DModel model)
		{
			// Only updates at stage 1 freeze the spread and rewrite the header titles and lines.
			if( this.ReqFlg == 1 )
			{
				//表示を止める。
				this.mSpread.ReDraw = false;
				MakeHeaderTitle();		//ヘッダータイトル表示
				DrawHeaderLine();		//ヘッダー内の罫線表示
			}
		}

		/// <summary>
		/// 固有データ更新完了
		/// </summary>
		/// <param name="model"></param>
		public override void UpdateEnd( Dorriren.Core.DModel model)
		{
			try
			{
				// Stage-0 completion: when the index model finishes, stopping and restarting
				// requests moves on from the date probe to the stage-0 requests. Models for other
				// codes are ignored here.
				if( this.ReqFlg == 0)
				{
					DPLModel pl = (DPLModel)model;
					if( pl.StockCode == this.FormStatus.SearchCode)
					{
						RequestStop();
						RequestStart();
					}
					return;
				}

				if( model is DGPLZarabaModel )
				{
					DGPLZarabaModel mdl = (DGPLZarabaModel)model;
					if( mdl.StockCode == this.FormStatus.SearchCode )
					{
						if( this.ReqFlg == 1 )
						{
							//指定された日付以前のデータが存在するかしないか
							if( this.PlGetType == 2.ToString())
							{
								if( this.mRecieveDataList.Count == 0 )
								{
									this.LastData_Click();
									return;
								}
								else if( this.RequestDate == DFormatDateTime.ToString( this.mCloseDate, "yyyyMMdd") )
								{
									this.LastData_Click();
									return;
								}
							}
							// Once stage-1 data is in, the context menu is rebuilt and the labels
							// are centered.
							CreateRightClickMenu();

							//必要情報が来た場合にCenteringの処理を行う
							Centeringlbls();

							// With no holder, no further request is made and the view finishes
							// here. It prints if hidden, applies the font, resumes drawing and
							// enables the toolbar.
							if( this.mRecieveDataList.Count == 0 )
							{
								//時系列データはここで結論が出る。
								this.mRecievePrintData = true;
								if(this.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
								{
									DPfPrintManager printManager2;
									printManager2 = DPfPrintManager.Instance;
									printManager2.StartPrint( this);
								}
								this.FontChange();
								// ReDraw is turned back on here, as in the other completion paths.
								this.mSpread.ReDraw = true;
								//ツールバーのボタンを押せるようにする。
								DPfMainView mdiParent=(DPfMainView)this.MdiParent;
								mdiParent.SetToolBtn( true, this.RealMode);
								return;
							}
							else
							{
								// With a holder, a new request cycle starts, and
								// CreateRequestContext adds the stage-1 close request there.
								RequestStart();
							}
								
						}
					
						//リアルのイベントで日付が前日かどうかで イベントの発生ポイントが変わる。
						if( this.ReqFlg > 1 && this.RealMode && this.RequestDate != "" && this.RealDate != this.RequestDate) 
							this.FirstMorningDataEvent();
					}
				}
				else if( model is DGPLBeforePriceModel )
				{
					//前日表示モデル
					if( this.ReqFlg == 2 )
					{
						this.mRecievePrintData = true;

						if(this.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
						{
							DPfPrintManager printManager3;
							printManager3 = DPfPrintManager.Instance;
							printManager3.StartPrint( this);
						}
						this.FontChange();
						//ツールバーのボタンを押せるようにする。
						DPfMainView mdiParent=(DPfMainView)this.MdiParent;
						mdiParent.SetToolBtn( true, this.RealMode);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Holds the latest details for each column, so DisplayData can repaint after a colour
		/// change. Each field stays null until its callback fires.
		/// </summary>
		public class IndexInfo
		{
			public Dorriren.Core.DPLModel.DPLDetails previousRate = null;
			public Dorriren.Core.DPLModel.DPLDetails currentPrice = null;
			public Dorriren.Core.DPLModel.DPLDetails openPrice = null;
			public Dorriren.Core.DPLModel.DPLDetails highPrice = null;
			public Dorriren.Core.DPLModel.DPLDetails lowPrice = null;
			public DPLBeforePriceModel.DPLDetails previousPrice = null;
		}

		/// <summary>
		/// 見出しを作成するメソッド
		/// </summary>
		private void MakeHeaderTitle()
		{
			//背景色、文字色の設定
			this.mSpread.BlockMode = true;
			// Colours both rows of columns 2 to 7 as one block before the titles are written into
			// row 1.
			this.mSpread.Col		= 2;
			this.mSpread.Col2		= this.mSpread.MaxCols;
			this.mSpread.Row		= 1;
			this.mSpread.Row2		= this.mSpread.MaxRows;
			
			this.mSpread.ForeColor	= this.PriceForeColor;
			this.mSpread.BackColor	= this.PriceBackColor;
			this.mSpread.BlockMode = false;

			//フォント設定
			this.mSpread.Row	= 1;
			this.mSpread.Col = 2;
			this.mSpread.Text = this.FontFormat( "最新値", this.FormStatus.UserFont);

			this.mSpread.Col = 3;
			this.mSpread.Text = this.FontFormat( "前日比", this.FormStatus.UserFont);

			this.mSpread.Col = 4;
			this.mSpread.Text = this.FontFormat( "始値", this.FormStatus.UserFont);

			this.mSpread.Col = 5;
			this.mSpread.Text = this.FontFormat( "高値", this.FormStatus.UserFont);

			this.mSpread.Col = 6;
			this.mSpread.Text = this.FontFormat( "安値", this.FormStatus.UserFont);

			this.mSpread.Col = 7;
			this.mSpread.Text = this.FontFormat( "前日値", this.FormStatus.UserFont);
		}

		/// <summary>
		/// 値を表示するメソッド
		/// </summary>
		private void DisplayData()
		{
			// Repaints the data row from the holder. DisplayPartialData leaves a column untouched
			// when its value is null, and the previous close is skipped when it has not arrived.
			if( mRecieveDataList.Count > 0)
			{
				IndexInfo d = (IndexInfo)this.mRecieveDataList[0];
				int r = FIRST_ROW_INDEX;

				int c = 0;
				c = (int)ColFormat.Saishin;
				this.DisplayPartialData( d.currentPrice, d.previousRate, r, c, DataType.Current);
				c = (int)ColFormat.Zenjitsuhi;
				this.DisplayPartialData( d.previousRate, null, r, c, DataType.Rate);
				c = (int)ColFormat.Opening;
				this.DisplayPartialData( d.openPrice, d.previousRate, r, c, DataType.Current);
				c = (int)ColFormat.Highest;
				this.DisplayPartialData( d.highPrice, d.previousRate, r, c, DataType.Current);
				c = (int)ColFormat.Lowest;
				this.DisplayPartialData( d.lowPrice, d.previousRate, r, c, DataType.Current);
				c = (int)ColFormat.Zenjitsu;
				if( d.previousPrice == null ) return;
				this.mSpread.Col = c;
				this.mSpread.Row = r;
				this.mSpread.Text = this.FontFormat( this.GetPriceWithComma( d.previousPrice.Val.Trim(), this.stockInfo.decimalPoint), this.FormStatus.UserFont);
			}
		}

		/// <summary>
		/// 個別データを表示するメソッド
		/// </summary>
		/// <param name="d">モデルのデータ</param>
		/// <param name="rate">前日比較モデルのデータ</param>
		/// <param name="row">スプレッド行</param>
		/// <param name="col">スプレッド列</param>
		/// <param name="type">形式タイプ</param>
		private void DisplayPartialData( Dorriren.Core.DPLModel.DPLDetails d, Dorriren.Core.DPLModel.DPLDetails rate, int row, int col, DataType type)
		{
			// Sets the active cell before writing, because Text always targets the current Col and
			// Row.
			if( d == null ) return;
			this.mSpread.Col = col;
			this.mSpread.Row = row;
			int signStatus = 0;

			// The colour sign comes from GetPlusMinusSign on the change value, and stays 0 when no
			// change is given.
			if( rate != null )
				signStatus = this.GetPlusMinusSign( rate.Val);

			switch( type)
			{
				case DataType.Current:
					this.mSpread.Text = this.FontFormat( this.DisplayValueOnSpread( d, signStatus, this.stockInfo.decimalPoint), this.FormStatus.UserFont);
					break;
				case DataType.Rate:
					this.mSpread.Text = this.FontFormat( this.DisplayPrevRatioOnSpread(d, this.stockInfo.decimalPoint), this.FormStatus.UserFont);
					break;
			}
		}

		/// <summary>
		/// 印刷用のpageData付きの印刷処理を行うメソッド
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void PrintPageDataExist( object sender, PrintPageEventArgs e)
		{
			Dorriren.Core.DPrintDocumentEx printDocument = (Dorriren.Core.DPrintDocumentEx)sender;

			// The page width is split into 11 slots by integer division. For example, 1100 gives
			// 100 and 800 gives 72. Columns 2 to 7 fill the first six slots, each text
			// right-aligned to its slot's right edge.
			float colWidth = e.MarginBounds.Width / 11;
			// Each body row is the body font height plus 5.
			float rowHeight = printDocument.PrintSettings.BodyFont.GetHeight( e.Graphics) + 5;
			float stopPosY = printDocument.PosY + rowHeight;
			float mesaureHeight = 0;

			//ヘッダの高さ
			mesaureHeight += printDocument.PrintSettings.SubHeaderFont.GetHeight( e.Graphics);

			//ボディの高さ
			for( int i = 1; i < this.mSpread.MaxRows + 1 ; i++)
			{
				mesaureHeight += rowHeight;
			}

			// If the block does not fit between PosY and DrawBottom, nothing is drawn and another
			// page is requested.
			if( printDocument.PosY + mesaureHeight <= printDocument.DrawBottom)
			{
				if( mesaureHeight <= printDocument.DrawBottom)
				{
					//ヘッダーの上の部分を描画
					printDocument.DrawString( e, this.DateLbl, printDocument.PrintSettings.SubHeaderFont, System.Drawing.Brushes.Black, e.MarginBounds.Left, printDocument.PosY, new StringFormat());
					printDocument.DrawString( e, this.mStockNameLbl.Text, printDocument.PrintSettings.SubHeaderFont, System.Drawing.Brushes.Black, STOCK_NAME_POS_X, printDocument.PosY, new StringFormat());
					// Moves past the subheader with 8 extra units, then draws a rule 3 units above
					// the new PosY.
					printDocument.PosY += printDocument.PrintSettings.SubHeaderFont.GetHeight( e.Graphics) + 8;
					printDocument.DrawLine( e, new System.Drawing.Pen( System.Drawing.Brushes.Black, 1), e.MarginBounds.Left, printDocument.PosY - 3, e.MarginBounds.Right, printDocument.PosY - 3);

					//本体を描画
					for( int row = HEADER_ROW_INDEX; row < this.mSpread.MaxRows + 1 ; row++)
					{
						string prtStr = "";
						float nextX = e.MarginBounds.Left + colWidth;
						this.mSpread.Row = row;

						// Starts after Dummy, so only columns 2 to 7 are printed. The cell text is
						// measured so its right edge lands on nextX.
						for( int col = (int)ColFormat.Dummy + 1; col < this.mSpread.MaxCols + 1; col++)
						{
							this.mSpread.Col = col;
							float horizonPos = 0;
							SizeF sizeF = e.Graphics.MeasureString( this.mSpread.Text, printDocument.PrintSettings.BodyFont);
							horizonPos = nextX - sizeF.Width;
							prtStr = this.mSpread.Text.ToString();
							// The ink colour is chosen from the printed text by
							// Get_PrintForeColor.
							printDocument.DrawString( e, prtStr, printDocument.PrintSettings.BodyFont, new System.Drawing.SolidBrush( this.Get_PrintForeColor( prtStr)), horizonPos, printDocument.PosY, new StringFormat());
							nextX += colWidth;
						}
						printDocument.PosY += rowHeight;

						// Row 1 gets a margin-wide rule. With MaxRows 2, MaxRows - 1 is also row
						// 1. The last row gets a rule extended 7 units past each margin.
						if( row == HEADER_ROW_INDEX || row == this.mSpread.MaxRows - 1 )
							printDocument.DrawLine( e, new System.Drawing.Pen( System.Drawing.Brushes.Black, 1), e.MarginBounds.Left, printDocument.PosY - 3, e.MarginBounds.Right, printDocument.PosY - 3);
						else if( row == this.mSpread.MaxRows)
							printDocument.DrawLine( e, new System.Drawing.Pen( System.Drawing.Brushes.Black, 1), e.MarginBounds.Left - 7, printDocument.PosY - 3, e.MarginBounds.Right + 7, printDocument.PosY - 3);
					}
					e.HasMorePages = false;
				}
			}
			else
				e.HasMorePages = true;
		}

		#endregion

		#region カラー設定処理

		/// <summary>
		/// カラー情報を再設定するメソッド
		/// </summary>
		/// <param name="setupcolor"></param>
		/// <param name="func"></param>
		protected override void ReColorFix( Dorriren.Core.DSetupColor setupcolor, string func)
		{
			// Reads colour codes "1" to "12" from the "sisu" block, in a fixed order matching the
			// price, ruled-line and rate colour properties.
			string block = "sisu";
			this.PriceForeColor =		setupcolor.GetColorCode( func, block, "1");
			this.PriceBackColor =		setupcolor.GetColorCode( func, block, "2");
			this.RuledLineColor =		setupcolor.GetColorCode( func, block, "3");
			this.RateEqualForeColor =	setupcolor.GetColorCode( func, block, "4");
			this.RateEqualRevForeColor =setupcolor.GetColorCode( func, block, "5");
			this.RateEqualRevBackColor =setupcolor.GetColorCode( func, block, "6");
			this.RatePlusForeColor =	setupcolor.GetColorCode( func, block, "7");
			this.RatePlusRevForeColor =	setupcolor.GetColorCode( func, block, "8");
			this.RatePlusRevBackColor =	setupcolor.GetColorCode( func, block, "9");
			this.RateMinusForeColor =	setupcolor.GetColorCode( func, block, "10");
			this.RateMinusRevForeColor =setupcolor.GetColorCode( func, block, "11");
			this.RateMinusRevBackColor =setupcolor.GetColorCode( func, block, "12");

			this.ForeColor =			this.PriceForeColor;
			this.BackColor = 			this.PriceBackColor;
			this.mStockNameLbl.ForeColor =	this.PriceForeColor;
			this.mStockNameLbl.BackColor =	this.PriceBackColor;
			// The exchange label uses KawaseForeColor, which is not read from this block.
			this.mExchangeLbl.ForeColor = this.KawaseForeColor;
			this.mExchangeLbl.BackColor = this.PriceBackColor;
			
			this.mSpread.ReDraw = false;
			// Row and Col of -1 address the whole sheet, so the background colours apply
			// everywhere.
			this.mSpread.Row = -1;
			this.mSpread.Col = -1;
			this.mSpread.BackColor =	this.PriceBackColor;
			this.mSpread.GrayAreaBackColor =	this.PriceBackColor;
			this.mSpread.SelBackColor =	this.PriceBackColor;


			// The header is rewritten to pick up the new colours, and DisplayData repaints stored
			// values, before drawing resumes.
			MakeHeaderTitle();		//ヘッダータイトル表示
			DrawHeaderLine();		//ヘッダー内の罫線表示
			DisplayData();			//モデルの情報をスプレッドに反映
			this.mSpread.ReDraw = true;		
		}

		#endregion

		#region メニュー作成処理

		// 過去チャート表示を行う。
		protected override void ChartMenu()
		{
			// Adds only the past-chart item; the real-time chart menu is left empty.
			this.ContextMenu.MenuItems.Add( new System.Windows.Forms.MenuItem( MENU_CHART, new System.EventHandler( this.Chart_Click)));
		}
		// リアルチャート表示を行う。
		protected override void ViewChartMenu()
		{
		}
		#endregion
		private void Chart_Click( object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			// Opens a normal MDI chart for the same search code with kind "GIDX", parameter "0"
			// and a designated contract type. It is shown before its requests start.
			DPfChartNormalFormStatus fstatus = new DPfChartNormalFormStatus(this.FormStatus.SearchCode,
				this.FormStatus.MenuName, "GIDX", "0", DConstChartParameter.CONTRACT_TYPE.DESIGNATE,
				new DChartInterface(), DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);

			DView view = fstatus.CreateView(this.MdiParent);
			if( view != null)
			{
				view.Show();

				// RequestStart
				view.RequestStart();

				this.Refresh();
			}
		}
		private void ViewChart_Click( object sender, System.EventArgs e)
		{
		}

		#region サーバーエラー中リトライ用メソッド
		/// <summary>
		/// Only DPLModel timeouts prompt. If the user answers No, a hidden view is marked ready and
		/// printed with whatever arrived, the toolbar is enabled and the model is removed. If the
		/// user answers Yes, this method does nothing more.
		/// </summary>
		public override void RequestTimeOut( DModel model)
		{
			if( model is DPLModel )
			{
				DPLModel mdl = (DPLModel)model;

				DialogResult result = DSystemStatus.Instance.ShowMessage(
					this.Text + "\nリクエストタイムアウト\nリトライしますか？",
					Application.ProductName,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				
				//NOならリクエストしない
				if(result == DialogResult.No)
				{
					if(this.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
					{
						this.mRecievePrintData = true;
						DPfPrintManager printManager;
						printManager = DPfPrintManager.Instance;
						printManager.StartPrint( this);
					}
					//メニューボタンを押せるようにする
					DPfMainView mdiParent=(DPfMainView)this.MdiParent;
					mdiParent.SetToolBtn( true, this.RealMode);
					this.RemoveModel( model);
				}
			}
		}
		#endregion
	}
}
