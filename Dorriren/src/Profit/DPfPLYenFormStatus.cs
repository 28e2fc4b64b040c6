/*
 * Holds the form state for a one-row quote screen and builds its view, which shows Bid, Ask, high
 * and low prices in a five-column spread. The view moves through request stages kept in ReqFlg.
 * There is an optional first lookup of the last trading date. Then come either live Price-Start
 * subscriptions for the searched code and mExchangeCode, or a one-shot PastPrice request. The live
 * phase follows. SetUpModel attaches model callbacks that store each received value in entry 0 of
 * mRecieveDataList and write it to its cell. UpdateBegin and UpdateEnd bracket the initial load,
 * printing reads text back from the spread, and a colour change repaints it from the stored
 * values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit {

	/// <summary>
	/// 外国為替スクリーンのフォーム状態を保持し、View の生成を行うクラス。
	/// </summary>
	public class DPfPLYenFormStatus : DPfPLFormStatus {

		/// <summary>フォーム状態ID 外国為替スクリーン</summary>
		public override DConstFormStatus.ID FormStatusID {
			get { return DConstFormStatus.ID.PROFIT_PL_YEN; }
		}

		/// <summary>
		/// このクラスのコンストラクタです。
		/// </summary>
		public DPfPLYenFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType)
			:base(searchCode, menuName, diType, viewType) { Size = new Size(300, 200); }

		/// <summary>
		/// 同じ種類のViewかどうかを判定します。
		/// </summary>
		public override bool EqualView(DFormStatus fcon) {
			// Any instance of this form status type counts as the same view, whatever its search
			// code or view type.
			if (fcon is DPfPLYenFormStatus)
				return true;
			return false;
		}

		/// <summary>
		/// Viewの生成を行います。
		/// </summary>
		protected override DView DoCreateView( Form mdiParent ) {
			return new DPfPLYenView(this);
		}
	}

	/// <summary>
	/// 外国為替スクリーンViewを生成(クラスViewより継承)
	/// </summary>
	public class DPfPLYenView : DPfPLView {
		/// <summary>
		/// Row 1 is the frozen header with the column titles; row 2 is the only data row.
		/// </summary>
		private const int HEADER_ROW_INDEX = 1;
		private const int FIRST_ROW_INDEX  = 2;

		/// <summary>
		/// With this value 1, DoSpreadInit sets MaxRows to 2, so the sheet holds exactly the header
		/// row and one data row.
		/// </summary>
		private const int FOOTER_ROW_INDEX = 1;

		/// <summary>
		/// Matches the five ColFormat values 1 to 5, so each column index can be cast from the
		/// enum.
		/// </summary>
		private const int SPREAD_COL_COUNT = 5;

		/// <summary>
		/// Set by the first Bid price callback, even when no YenInfo exists yet; PrintPage uses it
		/// to choose between the data and no-data page layouts.
		/// </summary>
		private bool			mDataExistFlg = false;

#region 内部クラス
		/// <summary>
		/// Latest details for each displayed price, kept so DisplayData can repaint all four cells;
		/// a null field means that value has not arrived and its cell is left as is.
		/// </summary>
		private class YenInfo {
			public DPLModel.DPLDetails BidPrice    = null;
			public DPLModel.DPLDetails AskPrice    = null;
			public DPLModel.DPLDetails highPrice   = null;		//高値
			public DPLModel.DPLDetails lowPrice    = null;		//安値
		}
#endregion

#region 列挙型
		/// <summary>
		/// リクエストの段階（ReqFlg の値、-1 は初回）
		/// </summary>
		private static class Flg {
			/// <summary>
			/// UpdateEnd compares stages with &gt;, so their numeric order matters; in this class
			/// the stage is only ever advanced, from -1 up to 2.
			/// </summary>
			public const int KENNEIWATO		= -1;	//初回
			public const int KENNEIAFTER	= 0;	//最終取引日の検索
			public const int KENNEI			= 1;	//データ要求
			public const int REAL			= 2;	//リアル
		}

		/// <summary>
		/// Dummy is a narrow spacer column at index 1; the four price columns follow at 2 to 5 in
		/// display order.
		/// </summary>
		private enum ColFormat	{
			Dummy			= 1,
			Bid,
			Ask,
			Highest,
			Lowest
		}
#endregion

		/// <summary>
		/// 外国為替スクリーンのコンストラクタ
		/// </summary>
		public DPfPLYenView(DFormStatus fstatus) : base(fstatus) {
			// The exchange label is cleared and hidden, so the screen shows only the stock name
			// and the spread.
			mExchangeLbl.Text		= "";
			mExchangeLbl.Visible	= false;
			DoSpreadInit();
			FormResize(true);
			this.Refresh();
		}

		public override void DoSpreadInit() {
			mSpread.Location = new Point( 4, mStockNameLbl.Bottom + 10 );
			mSpread.MaxCols = SPREAD_COL_COUNT;
			mSpread.MaxRows = FOOTER_ROW_INDEX + 1;
			mSpread.RowsFrozen = HEADER_ROW_INDEX;
			// In block mode the following property sets apply to the whole range Col..Col2 by
			// Row..Row2; here that is columns 1 to 5 of data row 2.
			mSpread.BlockMode = true;
			mSpread.Col = (int)ColFormat.Dummy;
			mSpread.Row = FIRST_ROW_INDEX;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.FontSize = 12;
			// Index -1 addresses every column or row, so all widths and heights are set first and
			// the Dummy column is then narrowed to 0.5.
			mSpread.set_ColWidth(-1, GetSprColWidth());
			mSpread.set_RowHeight(-1, 10.5);
			mSpread.set_ColWidth((int)ColFormat.Dummy, 0.5);
			mSpread.BlockMode = false;		//SHIFT, CTRL キー状態解除

			// A second block gives the static-text, centred cell type only to the four price cells
			// of row 2, leaving the Dummy column and the header row untouched.
			mSpread.BlockMode = true;
			mSpread.Col = (int)ColFormat.Bid;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = FIRST_ROW_INDEX;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.CellType = FPSpread.CellTypeConstants.CellTypeStaticText;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignCenter;
			mSpread.BlockMode = false;		//SHIFT, CTRL キー状態解除
		}

		/// <summary>
		/// 子Viewの初期化を行います。(オーバーライド推奨)
		/// </summary>
		protected override void InitializeChildView() {
		}

		/// <summary>
		/// リクエストリストにリクエストコンテキストを登録します。
		/// </summary>
		/// <param name="requestContextArray">リクエストコンテキストのスタック。</param>
		protected override void CreateRequestContext(System.Collections.ArrayList requestContextArray) {
			// A close date before 1900-01-01 is taken to mean the last trading date has not been
			// obtained yet.
			DateTime dt = new DateTime(1900, 1, 1);
			//建値より後で通常データを送信する場合
			if (ReqFlg == Flg.KENNEIWATO) {
				// Without a known date, only a Price-Start for the searched code is sent and the
				// method stops at stage KENNEIAFTER; when that model finishes, UpdateEnd calls
				// RequestStop and RequestStart.
				if (mCloseDate < dt) {
					DGPLRequestContext r = new DGPLRequestContext();
					r.ReqType	= "Price-Start";
					r.StockCode	= FormStatus.SearchCode;
					requestContextArray.Add(r);
					ReqFlg = Flg.KENNEIAFTER;
					return;
				}
				else ReqFlg = Flg.KENNEIAFTER;
			}

			if (RealMode) {
				if (ReqFlg == Flg.KENNEIAFTER) {
					DGPLRequestContext r = new DGPLRequestContext();
					r.ReqType	= "Price-Start";
					r.StockCode	= FormStatus.SearchCode;
					requestContextArray.Add(r);
					// A second Price-Start subscribes to the exchange-rate code; when the view
					// type is HIDE it is marked one-shot.
					r			= new DGPLRequestContext();		//初回のみ為替レート取得
					r.ReqType	= "Price-Start";
					r.StockCode	= mExchangeCode;
					if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
						r.OneShotFlg	= true;
					requestContextArray.Add(r);
					// Moving to KENNEI makes SetUpModel attach the full handler set and lets
					// UpdateBegin and UpdateEnd treat the next update as the initial load.
					ReqFlg = Flg.KENNEI;
				}
			}
			else {
				if (ReqFlg == Flg.KENNEIAFTER) {
					DGPLRequestContext r = new DGPLRequestContext();
					// Outside live mode a single one-shot PastPrice request for PastDate replaces
					// both subscriptions, so no exchange-rate model is requested.
					r.ReqType		= "PastPrice";
					r.StockCode		= FormStatus.SearchCode;
					r.TargetDate	= PastDate;
					r.OneShotFlg	= true;
					r.PLGetType		= PlGetType;
					requestContextArray.Add(r);
					ReqFlg = Flg.KENNEI;
				}
			}
		}

		/// <summary>
		/// リクエスト種別に基づいてモデルを生成し、返します。
		/// </summary>
		/// <param name="req">リクエストコンテキスト。</param>
		/// <returns>生成されたモデルのインスタンス。</returns>
		protected override DModel CreateModel(DRequestContext req) {
			// Every request built here is a DGPLRequestContext and gets a DGPLZarabaModel; any
			// other context type yields null.
			if (req is DGPLRequestContext)
				return new DGPLZarabaModel(req);

			return null;
		}

		/// <summary>
		/// モデルが持つイベントにイベントハンドラを追加します。(オーバーライド推奨)
		/// </summary>
		protected override void SetUpModel(DModel model) {
			// During the date lookup only the date callback is attached.
			if (ReqFlg == Flg.KENNEIAFTER) {			//建値後であれば通常データ
				if (model is DGPLZarabaModel) { 
					var dModel = (DGPLZarabaModel)model;
					dModel.DateCallBack						+= DataDate;
				}
			}
			else if (model is DGPLZarabaModel) {		//リアルデータ
				var dModel = (DGPLZarabaModel)model;

				// The searched code and the exchange-rate code use the same model type, so
				// StockCode decides which handler set is attached.
				if (dModel.StockCode == FormStatus.SearchCode) {
					dModel.DateCallBack						+= DataDate;
					dModel.TimeCallBack						+= DataTime;
					dModel.ContractMonthCallBack			+= ContractMonth;
					dModel.CurrentPriceCallBack				+= BidRealPrice;
					// The sell-sign callback feeds the Ask column.
					dModel.SellSignCallBack					+= AskRealPrice;
					// The high and low callbacks fill the Highest and Lowest columns.
					dModel.HighPriceCallBack				+= BidHighPrice;
					dModel.LowPriceCallBack					+= AskLowPrice;
				}
				else if (dModel.StockCode == mExchangeCode) {
					dModel.TimeCallBack						+= ExchangeTime;
					dModel.CurrentPriceCallBack				+= ExchangeValue;
				}
			}
		}

		/// <summary>
		/// モデルが持つイベントからイベントハンドラを解除します(オーバーライド推奨)
		/// </summary>
		protected override void UnSetUpModel(DModel model) {
			// Branches on ReqFlg exactly as SetUpModel does, so handlers are removed only if
			// ReqFlg is on the same side of KENNEIAFTER as when they were attached.
			if (ReqFlg == Flg.KENNEIAFTER) {			//建値後であれば通常データ
				if (model is DGPLZarabaModel) {
					var dModel = (DGPLZarabaModel)model;
					dModel.DateCallBack						-= DataDate;
				}
			}
			else if (model is DGPLZarabaModel) {		//リアルデータ
				var dModel = (DGPLZarabaModel)model;

				if (dModel.StockCode == FormStatus.SearchCode) {
					dModel.DateCallBack						-= DataDate;
					dModel.TimeCallBack						-= DataTime;
					dModel.ContractMonthCallBack			-= ContractMonth;
					dModel.CurrentPriceCallBack				-= BidRealPrice;
					dModel.SellSignCallBack					-= AskRealPrice;
					dModel.HighPriceCallBack				-= BidHighPrice;
					dModel.LowPriceCallBack					-= AskLowPrice;
				}
				else if (dModel.StockCode == mExchangeCode) {
					dModel.TimeCallBack						-= ExchangeTime;
					dModel.CurrentPriceCallBack				-= ExchangeValue;
				}
			}
		}

		//--------------イベントハンドラ一覧------------------
		private void ContractMonth(object sender, DPLModel.DPLDetails d) {
			// Only contract index 0 creates the holder, and only while the list is empty, so
			// repeated callbacks leave one YenInfo at index 0 for the price handlers.
			if (d.ContractMonthIndex == 0) {
				if (mRecieveDataList.Count > 0)
					return;
				var funData = new YenInfo();
				mRecieveDataList.Add(funData);
			}
		}

		//BID現値
		private void BidRealPrice( object sender, DPLModel.DPLDetails d ) {
			//表示
			if (mRecieveDataList.Count > 0) {
				// Price handlers ignore values that arrive before ContractMonth has created the
				// YenInfo; each one stores its details and rewrites one cell of row 2.
				const int row = FIRST_ROW_INDEX;
				int       col = (int)ColFormat.Bid;
				var data      = (YenInfo)mRecieveDataList[0];
				data.BidPrice = d;
				DisplayPartialData(d, row, col);
			}
			// Set even when the list is empty, so printing may use the data layout before any cell
			// has been filled.
			mDataExistFlg = true;
		}

		//ASK現値
		private void AskRealPrice( object sender, DPLModel.DPLDetails d ) {
			if (mRecieveDataList.Count > 0) {
				const int row = FIRST_ROW_INDEX;
				int       col = (int)ColFormat.Ask;
				var data      = (YenInfo)mRecieveDataList[0];
				data.AskPrice = d;
				DisplayPartialData(d, row, col);
			}
		}

		//高値
		private void BidHighPrice( object sender, DPLModel.DPLDetails d ) {
			if (mRecieveDataList.Count > 0) {
				const int row = FIRST_ROW_INDEX;
				int       col = (int)ColFormat.Highest;
				var data      = (YenInfo)mRecieveDataList[0];
				data.highPrice = d;
				DisplayPartialData(d, row, col);
			}
		}

		//安値
		private void AskLowPrice( object sender, DPLModel.DPLDetails d ) {
			if (mRecieveDataList.Count > 0) {
				const int row = FIRST_ROW_INDEX;
				int       col = (int)ColFormat.Lowest;
				var data      = (YenInfo)mRecieveDataList[0];
				data.lowPrice = d;
				DisplayPartialData(d, row, col);
			}
		}

		//--------------ここまで---------------------------

		/// <summary>
		/// データ変更開始時の描画・再描画処理をします
		/// </summary>
		/// <param name="model">モデル。</param>
		public override void UpdateBegin(DModel model) {
			// Only the initial load at stage KENNEI suspends painting; at the REAL stage cells are
			// written as values arrive.
			if (ReqFlg != Flg.KENNEI)
				return;

			//フォーム内再描画を止める
			mSpread.ReDraw = false;
			MakeHeaderTitle();							//タイトル表示
			DrawHeaderLine();							//枠線表示
		}

		/// <summary>
		/// データ変更終了時の描画・再描画処理をします
		/// </summary>
		/// <param name="model">モデル。</param>
		public override void UpdateEnd(DModel model) {
			// Any exception here is caught and discarded; if it is thrown before the stage is set
			// to REAL, ReqFlg stays unchanged.
			try {
				//建値検索
				if (ReqFlg == Flg.KENNEIAFTER) {
					// The date lookup finishing for the searched code restarts the requests, and
					// CreateRequestContext then builds the normal request from stage KENNEIAFTER.
					var pModel = (DPLModel)model;
					if (pModel.StockCode == FormStatus.SearchCode) {
						RequestStop();
						RequestStart();
					}
				}
				else if (model is DGPLZarabaModel) {
					var pModel = (DGPLZarabaModel)model;
					if (pModel.StockCode == FormStatus.SearchCode) {
						if (ReqFlg == Flg.KENNEI) {
							switch (PlGetType)	{
								case "2":
									// For PL get type "2", the view switches to the last data
									// through LastData_Click and skips the rest of the initial
									// load in two cases: when no holder was created, or when the
									// requested date equals the close date formatted as yyyyMMdd.
									if (mRecieveDataList.Count == 0) {	//建値が取れない場合は、最終を取る
										LastData_Click();
										return;
									}
									else {
										if (RequestDate == DFormatDateTime.ToString(mCloseDate, "yyyyMMdd")) {
											LastData_Click();
											return;
										}
									}
									break;
							}

							// Finishes the initial load: menu, labels, a print for a hidden view,
							// fonts, painting and the toolbar are restored, and then the stage
							// becomes REAL.
							CreateRightClickMenu();
							Centeringlbls();
							mRecievePrintData = true;
							if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) {
								DPfPrintManager parentPrintManager = DPfPrintManager.Instance;
								parentPrintManager.StartPrint(this);
							}
							//テキスト列にフォントをセットする
							FontChange();

							//フォーム内再描画を戻す
							mSpread.ReDraw = true;
							DPfMainView parFrom = (DPfMainView)MdiParent;
							parFrom.SetToolBtn(true, RealMode);

							ReqFlg = Flg.REAL;
						}

						//リアルへ切替(初回受信の日付がリアルと異なった場合)
						if (ReqFlg > Flg.KENNEI) {
							if (RealMode && RequestDate != "" && RealDate != RequestDate) {
								FirstMorningDataEvent();
							}
						}
					}
				}
			}
			catch {
			}
		}

		//タイトル表示
		private void MakeHeaderTitle() {
			// Colours the header and data rows of the four price columns, then writes the titles
			// into row 1 in the user's font.
			mSpread.BlockMode = true;
			mSpread.Col  = (int)ColFormat.Bid;		//現値
			mSpread.Col2 = (int)ColFormat.Lowest;	//安値
			mSpread.Row = HEADER_ROW_INDEX;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.ForeColor = PriceForeColor;
			mSpread.BackColor = PriceBackColor;
			mSpread.BlockMode = false;		//SHIFT, CTRL キー状態解除

			mSpread.Row = HEADER_ROW_INDEX;
			mSpread.Col = (int)ColFormat.Bid;
			mSpread.Text = FontFormat("Bid", ((IFontable_fs)FormStatus).UserFont);
			mSpread.Col = (int)ColFormat.Ask;
			mSpread.Text = FontFormat("Ask", ((IFontable_fs)FormStatus).UserFont);
			mSpread.Col = (int)ColFormat.Highest;
			mSpread.Text = FontFormat("高値", ((IFontable_fs)FormStatus).UserFont);
			mSpread.Col = (int)ColFormat.Lowest;
			mSpread.Text = FontFormat("安値", ((IFontable_fs)FormStatus).UserFont);
		}

		//データ表示
		private void DisplayData() {
			// Rebuilds the header and rewrites all four cells from the stored YenInfo, so the
			// sheet can be repainted without waiting for new callbacks.
			MakeHeaderTitle();
			DrawHeaderLine();
			//受信データ表示
			if (mRecieveDataList.Count > 0) {
				const int row = FIRST_ROW_INDEX;
				var d         = (YenInfo)mRecieveDataList[0];
				var col       = (int)ColFormat.Bid;
				DisplayPartialData(d.BidPrice, row, col);
				col = (int)ColFormat.Ask;
				DisplayPartialData(d.AskPrice, row, col);
				col = (int)ColFormat.Highest;
				DisplayPartialData(d.highPrice, row, col);
				col = (int)ColFormat.Lowest;
				DisplayPartialData(d.lowPrice, row, col);
			}
		}

		//一部のデータ表示
		private void DisplayPartialData(DPLModel.DPLDetails d, int row, int col) {
			// Null details are skipped, so a value not yet received keeps the cell's existing
			// text.
			if (d == null)
				return;
			mSpread.Col = col;
			mSpread.Row = row;
			// The text comes from DisplayValueOnSpread with stockInfo.decimalPoint and is then
			// wrapped in the user's font.
			mSpread.Text = FontFormat(DisplayValueOnSpread(d,0,stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
		}

		/// <summary>
		/// 印刷処理
		/// </summary>
		public override void PrintPage( object sender, System.Drawing.Printing.PrintPageEventArgs e ) {
			if (mDataExistFlg) {
				PrintPageDataExist(sender, e);
			}
			else {
				PrintPageDataNothing(sender, e);
			}
		}

		/// <summary>
		/// 印刷処理
		/// </summary>
		protected override void PrintPageDataExist( object sender, System.Drawing.Printing.PrintPageEventArgs e ) {
			var	myPd    = (DPrintDocumentEx)sender;
			// The column pitch is one eleventh of the printable width, divided as integers: a
			// width of 650 gives 59, not 59.09.
			float cellH = e.MarginBounds.Width / 11;
			float rowH  = myPd.PrintSettings.BodyFont.GetHeight(e.Graphics) + 5.0F;
			float rowpos;						//行Y座標
			float bottompos  = 0;

			// The needed height is one sub-header line plus one rowH per spread row; with MaxRows
			// 2 and rowH 20, that is the sub-header height plus 40.
			bottompos += myPd.PrintSettings.SubHeaderFont.GetHeight(e.Graphics);
			for (int intP = 1; intP < mSpread.MaxRows + 1; intP++)
				bottompos += rowH;

			// 印字可能な高さかどうか調べる。
			if (myPd.PosY + (bottompos) <= myPd.DrawBottom) {
				if (bottompos <= myPd.DrawBottom) {
					myPd.DrawString(e, DateLbl, myPd.PrintSettings.SubHeaderFont, Brushes.Black, e.MarginBounds.Left, myPd.PosY, new StringFormat());
					myPd.DrawString(e, mStockNameLbl.Text, myPd.PrintSettings.SubHeaderFont, Brushes.Black, STOCK_NAME_POS_X, myPd.PosY, new StringFormat());
					myPd.PosY += myPd.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + 8.0F;
					myPd.DrawLine(e, new Pen(Brushes.Black, 1.0F), e.MarginBounds.Left, myPd.PosY + -3.0F, e.MarginBounds.Right, myPd.PosY + -3.0F);
								
					//スプレッド情報出力
					for (int row = 1; row < mSpread.MaxRows + 1; row++) {
						string str = "";
						// Each cell is right-aligned: its text ends at rowpos, which starts one
						// pitch from the left margin and moves one pitch per column, so the four
						// columns end at 1 to 4 pitches.
						rowpos = e.MarginBounds.Left + cellH;    //表十字左横線
						mSpread.Row = row;
						for (int col = (int)ColFormat.Bid;col < mSpread.MaxCols + 1;col++) {	
							mSpread.Col = col;
							float LX = 0;
							SizeF sz = e.Graphics.MeasureString(mSpread.Text, myPd.PrintSettings.BodyFont);
							LX = rowpos - sz.Width;
							str =  mSpread.Text.ToString();
							// Each cell's print colour is chosen from its own text by
							// Get_PrintForeColor.
							myPd.DrawString( e, str, myPd.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(str)), LX, myPd.PosY, new StringFormat());
							rowpos += cellH;
						}
						myPd.PosY += rowH;

						// With MaxRows 2, MaxRows - 1 is the header row, so one rule follows the
						// header and a wider rule, 7 points past both margins, closes the data
						// row.
						if (row == HEADER_ROW_INDEX || row == mSpread.MaxRows - 1)
							myPd.DrawLine(e, new Pen(Brushes.Black, 1.0F),	e.MarginBounds.Left, myPd.PosY + -3.0F, e.MarginBounds.Right, myPd.PosY + -3.0F);
						else if (row == mSpread.MaxRows)
							myPd.DrawLine(e, new Pen(Brushes.Black, 1.0F),	e.MarginBounds.Left - 7.0F, myPd.PosY + -3.0F, e.MarginBounds.Right + 7.0F, myPd.PosY + -3.0F);
					}	
					e.HasMorePages = false;
				}
			}
			else { 
				e.HasMorePages = true;
			}
		}

		/// <summary>
		/// 色フィックスイベント処理
		/// </summary>
		protected override void ReColorFix( DSetupColor setupcolor, string func ) {
			// All colours come from the "kawase" category, entries "1" to "5".
			const string cat = "kawase";
			PriceForeColor      = setupcolor.GetColorCode(func, cat, "1");		//価格
			PriceBackColor      = setupcolor.GetColorCode(func, cat, "2");		//背景
			RuledLineColor      = setupcolor.GetColorCode(func, cat, "3");		//罫線
			RateEqualForeColor  = setupcolor.GetColorCode(func, cat, "4");		//レートと株価
			// Entry "4" serves both the normal and the reversed rate text colour.
			RateEqualRevForeColor = setupcolor.GetColorCode(func, cat, "4");
			RateEqualRevBackColor = setupcolor.GetColorCode(func, cat, "5");

			// Plus and minus rates reuse the equal-rate colours, so price direction does not
			// change any colour on this screen.
			RatePlusForeColor = RateEqualForeColor;
			RatePlusRevForeColor = RateEqualRevForeColor;
			RatePlusRevBackColor = RateEqualRevBackColor;

			RateMinusForeColor = RateEqualForeColor;
			RateMinusRevForeColor = RateEqualRevForeColor;
			RateMinusRevBackColor = RateEqualRevBackColor;

			this.ForeColor      = PriceForeColor;
			this.BackColor      = PriceBackColor;
			mStockNameLbl.ForeColor = PriceForeColor;
			mStockNameLbl.BackColor = PriceBackColor;
			mSpread.ReDraw = false;
			// Row and Col -1 select the whole sheet, so the background colours apply to every
			// cell.
			mSpread.Row = -1;
			mSpread.Col = -1;
			mSpread.BackColor = PriceBackColor;
			mSpread.GrayAreaBackColor = PriceBackColor;
			mSpread.SelBackColor = PriceBackColor;
			// Header and data are redrawn in the new colours while painting is paused, then
			// painting resumes.
			DrawHeaderLine();
			MakeHeaderTitle();
			DisplayData();
			mSpread.ReDraw = true;
		}

		/// <summary>
		/// チャート表示追加
		/// </summary>
		protected override void ChartMenu() {
			// Adds only the chart entry to the context menu; ViewChartMenu does nothing on this
			// screen.
			this.ContextMenu.MenuItems.Add(new MenuItem(MENU_CHART, new System.EventHandler(Chart_Click) ));
		}

		/// <summary>
		/// チャートを表示
		/// </summary>
		protected override void ViewChartMenu() {
			// No Operation
		}

		/// <summary>
		/// チャート
		/// </summary>
		private void Chart_Click( object sender, System.EventArgs e ) {
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			// Opens a chart for the same search code and menu name under the same MDI parent.
			var chartStatus = new DPfChartNormalFormStatus(FormStatus.SearchCode, FormStatus.MenuName, "GYEN", "0",
					DConstChartParameter.CONTRACT_TYPE.DESIGNATE, new DChartInterface(), DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
			var form = chartStatus.CreateView(MdiParent);

			// The chart is shown and its requests started only if CreateView returned a view.
			if (form != null) {
				form.Show();
				form.RequestStart();
				this.Refresh();
			}
		}

		/// <summary>
		/// チャートを表示
		/// </summary>
		private void ViewChart_Click(object sender, System.EventArgs e) {
			// No Operation
		}

		/// <summary>
		/// リクエストタイムアウト後の処理(独自)
		/// </summary>
		public override void RequestTimeOut(DModel model) {
			// Only DPLModel timeouts are handled. Retry takes no action here, while Cancel
			// abandons the model: a hidden view still prints what it has, the toolbar is
			// re-enabled and the model is removed.
			if (model is DPLModel) {
				var pModel = (DPLModel)model;

				//メッセージを表示
				var result = DSystemStatus.Instance.ShowMessage(Text + "\nリクエストタイムアウト:\nリトライしますか？",
					Application.ProductName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Question);

				if (result == DialogResult.Cancel) {
					//View表示
					if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) {
						mRecievePrintData = true;
						DPfPrintManager parentPrintManager = DPfPrintManager.Instance;
						parentPrintManager.StartPrint(this);
					}
					DPfMainView parFrom = (DPfMainView)MdiParent;
					parFrom.SetToolBtn(true, RealMode);
					RemoveModel(model);
				}
			}
		}
	}
}
