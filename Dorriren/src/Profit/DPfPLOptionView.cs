/*
 * Shows an option chain board in a spreadsheet grid. Call columns sit on the left, strike prices
 * in the centre and put columns on the right, with the underlying futures price and its change in
 * row 1 and one strike per row below. Data arrives through a staged request cycle driven by
 * ReqFlg: CreateRequestContext issues the requests for the current stage, CreateModel and
 * SetUpModel attach handlers to the resulting models, and UpdateEnd moves to the next stage when a
 * model finishes. Handlers store each value in mRecieveDataList, which holds one OptionInfo per
 * contract month with one DetailInfo per strike, and write a cell only when that month is selected
 * in the combo box. ChgContractMon rebuilds the whole grid from stored values whenever the
 * selection, the at-the-money strike or the colours change, and the same grid is copied to the
 * clipboard or printed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Data.OleDb;
using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
	/// <summary>
	/// オプション提示板クラス
	/// </summary>
	public class DPfPLOptionView : DPfPLView,IMasterUpdateable
	{
		//コントロール定義
		private ComboBox mCmbContractMon;//限月

		/// <summary>
		/// Chooses which combo-box entry PrintPageDataExist prints when the view is hidden. There
		/// the value 5 selects the last contract month, and any other value at or past the item
		/// count prints the no-data page instead.
		/// </summary>
		private int	mPrintContractIndex;												// 印刷時、限月のインデックス
		/// <summary>
		/// Stays Empty until ReColorFix loads colour number 15 of the "option" set, so DrawATMLine
		/// uses an empty border colour if it runs before the colours are applied.
		/// </summary>
		private Color mAtTheMoneyColor = System.Drawing.Color.Empty;						//ＡＴＭの線の色

		/// <summary>
		/// 印刷時の限月のインデックス
		/// </summary>
		public int PrintContractIndex
		{
			get { return mPrintContractIndex; }
			set { mPrintContractIndex = value; }
		}

		//列の定義
		private enum ColFormat
		{
			/// <summary>
			/// One-based grid column numbers. Column 1 is a narrow spacer, columns 2 to 8 hold the
			/// call fields, 9 holds the strike, and 10 to 16 hold the put fields in the same order
			/// as the calls. SPREAD_COL_COUNT must stay equal to the highest value.
			/// </summary>
			Dummy=1,
			CallGenzai=2,
			CallZenjitsuhi=3,
			CallUrikehai=4,
			CallKaikehai=5,
			CallHighest=6,
			CallLowest=7,
			CallVolume=8,
			StrikePrice=9,
			PutGenzai=10,
			PutZenjitsuhi=11,
			PutUrikehai=12,
			PutKaikehai=13,
			PutHighest=14,
			PutLowest=15,
			PutVolume=16,
		}

		//データ挿入タイプ
		private enum DataType
		{
			/// <summary>
			/// Picks the formatter in DisplayPartialData. The two Current kinds also refresh the
			/// quote cells of the same row, Rate and FutureRate format a change value, Volume uses
			/// zero decimals, and the Future kinds use the underlying's decimal places instead of
			/// the option's.
			/// </summary>
			PCurrent=0
			,CCurrent=1
			,Normal=2
			,Rate=3
			,Volume=4
			,FuturePrice=5			//先物価格
			,FutureRate=6			//先物前日比
		}

		//時間の定義
		private enum RecieveTime
		{
			/// <summary>
			/// Ordered by value so FuturesBrandPrice can compare slots. A futures price tagged with
			/// a later slot replaces one from an earlier slot, and one from an earlier slot is
			/// ignored. Else has the highest value, so untimed prices always replace timed ones.
			/// </summary>
			None=0
			,Morning1=1
			,Morning2=2
			,Morning3=3
			,After1=4
			,After2=5
			,After3=6
			,Else=7
		}

		//オプション提示板の情報
		private class OptionInfo
		{
			/// <summary>
			/// One OptionInfo exists per contract month in mRecieveDataList. InitializeDataList
			/// fills detailInfoList with SP_MAX_NUM strikes in ascending order, or leaves it empty.
			/// A strike's position in the list equals its grid row minus FIRST_ROW_INDEX.
			/// </summary>
			public ArrayList detailInfoList = new ArrayList();								//行単位の詳細情報の配列
			public int contractMonthIndex = 0;												//限月のインデックス
			public string contractMonthName = "";											//限月の名称
			public DPLBeforePriceModel.DPLDetails previousPrice = null;						//前日の終値
			/// <summary>
			/// Holds the slot of the last accepted futures price. It starts at None, so the first
			/// price of any slot is accepted.
			/// </summary>
			public RecieveTime time = RecieveTime.None;										//受信時間
			public DPLModel.DPLDetails currentPrice = null;									//現在値
			public DPLModel.DPLDetails previousRatio = null;								//前日比
			/// <summary>
			/// Holds the rounded futures price as the string form of a double. ChgContractMon
			/// compares it with each strikePrice by string equality to find the row that gets the
			/// at-the-money border. FuturesBrandPrice redraws the month only when this string
			/// changes.
			/// </summary>
			public string priceOfATM = "";													//ATMの価格
			/// <summary>
			/// Set by OptionContractMonth when the option model reports this month's name.
			/// InitializeComboBox removes every month still false before it fills the combo box.
			/// </summary>
			public bool isContractExit = false;												//リクエスト限月が存在するとき

			public OptionInfo() {}
			public OptionInfo(int contractMonthIndex,string contractMonthName)
			{
				this.contractMonthIndex = contractMonthIndex;
				this.contractMonthName = contractMonthName;
			}
		}
		//行単位の詳細情報
		private class DetailInfo
		{
			//プット絡みの項目
			public DPLModel.DPLDetails putCurrentPrice = null;								//現在値
			/// <summary>
			/// Each side's change value also serves as the sign source that DisplayPartialData
			/// receives for the other cells on that side of the row. It therefore decides how the
			/// price, quote and volume cells of that row are rendered.
			/// </summary>
			public DPLModel.DPLDetails putPreviousRatio = null;								//前日比
			public DPLModel.DPLDetails putBuySign = null;									//買気配
			public DPLModel.DPLDetails putSellSign = null;									//売気配
			public DPLModel.DPLDetails putVolume = null;									//出来高
			public DPLModel.DPLDetails putHighPrice = null;									//高値
			public DPLModel.DPLDetails putLowPrice = null;									//安値
			/// <summary>
			/// InitializeDataList writes this as the ToString text of a double. Incoming option
			/// values find their row only by exact string equality with this field, so a strike
			/// formatted differently by the model matches no row and is dropped.
			/// </summary>
			public string strikePrice = "";													//行使価格
			//コール絡みの項目
			public DPLModel.DPLDetails callCurrentPrice = null;								//現在値
			public DPLModel.DPLDetails callPreviousRatio = null;							//前日比
			public DPLModel.DPLDetails callBuySign = null;									//買気配
			public DPLModel.DPLDetails callSellSign = null;									//売気配
			public DPLModel.DPLDetails callVolume = null;									//出来高
			public DPLModel.DPLDetails callHighPrice = null;								//高値
			public DPLModel.DPLDetails callLowPrice = null;									//安値

			public DetailInfo(){}
		}

		//スプレッドの最大行数
		private const int SP_MAX_NUM = 17;
		//スプレッドのコラム数（ダミー列含む）
		private const int SPREAD_COL_COUNT = 16;
		//ヘッダー行のスプレット
		protected const int HEADER_ROW_INDEX = 2;
		//１行目
		private const int FIRST_ROW_INDEX = 3;
		//オプション基礎銘柄の小数点位置
		private int mBaseCodeDecimal = 0;												//オプション基礎銘柄の小数点位置
		//オプション基礎銘柄の子銘柄タイプ
		private DTradeType mBaseCodeTradeType = new DTradeType("GITA");					//オプション基礎銘柄の子銘柄タイプ
		//オプションリクエスト日付
		private string mOptRequestDate = "";											//オプションリクエスト日付
		//現実時間日付リクエスト用
		private string	JPRealDate = "";												//和暦日付

		//ATMの行の記録
		private int mATMRowNum = 11;													//ＡＴＭの行数を記録するための変数

		/// <summary>
		/// オプション提示板コンストラクタ
		/// </summary>
		public DPfPLOptionView(DFormStatus fstatus) : base(fstatus)
		{
			// Both lookups run before any request is made. CreateModel later chooses the futures
			// model type from mBaseCodeTradeType, and DisplayPartialData formats futures values
			// with mBaseCodeDecimal. When a lookup returns false, the field defaults (zero
			// decimals, GITA) stay in place.
			GetBaseCodeDecimal();				//小数点位置の割り出し
			GetBaseCodeTradeType();				//取引タイプの割り出し

			//限月コントロール
			mCmbContractMon				= new ComboBox();
			mCmbContractMon.Name		= "cmbContractM";
			mCmbContractMon.Location	= new Point(mStockNameLbl.Right+10,10);
			mCmbContractMon.Size		= new Size(60,8);
			mCmbContractMon.BackColor	= this.PriceBackColor;
			mCmbContractMon.ForeColor	= this.PriceForeColor;
			mCmbContractMon.TabIndex	= 2;
			mCmbContractMon.Items.Clear();
			mCmbContractMon.DropDownStyle = ComboBoxStyle.DropDownList;
			// Any change of selection, whether made by the user or by SelectedCmbBox or
			// PrintPageDataExist setting SelectedIndex, rebuilds the grid through ChgContractMon.
			mCmbContractMon.SelectedIndexChanged += new System.EventHandler(ChgContractMon);		//イベントハンドラ登録
			// The two focus handlers only record in the form status's CmbActiveFlg whether the
			// combo box has focus.
			mCmbContractMon.GotFocus += new System.EventHandler(CmbGotFocus);						//イベントハンドラ登録
			mCmbContractMon.LostFocus += new System.EventHandler(CmbLostFocus);						//イベントハンドラ登録
			this.Controls.Add(mCmbContractMon);														//コントロール追加

			mLFontSize	= new float[]{8.0f,9.0f,10.0f};
			mColWidth	= new double[]{6.5,7.0,8.0f};
			mRowHeight	= new double[]{8.5,9.5,11.0f};
			
			// スプレッドの描画を停止する
			mSpread.ReDraw = false;

			//スプレッドの初期設定
			DoSpreadInit();

			// ヘッダーの項目名を作成する
			MakeHeaderTitle();

			// オプション提示板の罫線を入れる
			DrawOptionLines();

			// スプレッドの描画を再開する
			mSpread.ReDraw = true;

			//文字サイズの再設定
			FormResize(true);

			this.Refresh();
		}

		/// <summary>
		/// 各自持ってる派生コントロールの初期化
		/// </summary>
		protected override void InitializeChildView()
		{
			// Clears only the contract-month entries of the combo box. InitializeComboBox refills
			// them once the option request of stage 3 has ended.
			mCmbContractMon.Items.Clear();
		}

		/// <summary>
		/// スプレッドの初期化
		/// </summary>
		public override void DoSpreadInit()
		{
			// スプレッドの位置を入力する
			mSpread.Location = new Point(4,mStockNameLbl.Bottom+10);

			// Sixteen columns match ColFormat. Nineteen rows are the two header rows plus
			// SP_MAX_NUM strike rows, and freezing two rows keeps both header rows in place.
			mSpread.MaxCols	= SPREAD_COL_COUNT;
			mSpread.MaxRows	= 19;//ヘッダー２行＋データ１７行
			mSpread.RowsFrozen = 2;

			//列幅と行高の設定
			mSpread.BlockMode = true;
			// Block mode over the whole grid makes the following font, width and height settings
			// apply to every cell at once.
			mSpread.Col		= 1;
			mSpread.Row		= 1;
			mSpread.Col2	= mSpread.MaxCols;
			mSpread.Row2	= mSpread.MaxRows;

			mSpread.FontSize = 10.0f;
			mSpread.set_ColWidth(-1,GetSprColWidth());
			mSpread.set_RowHeight(-1,10.5);

			// Column 1 is the ColFormat.Dummy spacer. It is narrowed after the common width is
			// set, so it takes almost no space.
			mSpread.set_ColWidth(1,0.5);

			mSpread.BlockMode=false;

			//基本はテキスト型で右揃え
			mSpread.BlockMode	= true;
			mSpread.Col			= 1;
			mSpread.Row			= 1;
			mSpread.Col2		= mSpread.MaxCols;
			mSpread.Row2		= mSpread.MaxRows;

			// Every cell becomes right-aligned static text. The next block then overrides the
			// alignment for the strike column only.
			mSpread.CellType = FPSpread.CellTypeConstants.CellTypeStaticText;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode=false;


			//行使価格の列は中央揃え
			mSpread.BlockMode	= true;
			// The block starts at row 2, so the strike column header is centred too, while row 1
			// of this column, which shows the futures price, stays right-aligned.
			mSpread.Col			= (int)ColFormat.StrikePrice;
			mSpread.Row			= 2;
			mSpread.Col2		= (int)ColFormat.StrikePrice;
			mSpread.Row2		= mSpread.MaxRows;

			mSpread.CellType = FPSpread.CellTypeConstants.CellTypeStaticText;
			mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignCenter;
			mSpread.BlockMode=false;

			//破線用の変数
			DPfPLOptionFormStatus fstatus = ((DPfPLOptionFormStatus)(FormStatus));
			// Restores the dashed-line row from the form status. ChgContractMon reloads it from
			// the same place before each redraw.
			this.RowDashLine	= fstatus.RowDashLine;
		}

		/// <summary>
		/// 基礎銘柄文字の中央化
		/// </summary>
		protected override void Centeringlbls()
		{
			base.Centeringlbls();
			// Places the combo box 10 pixels right of the stock name label after the base
			// centring, matching where the constructor first put it.
			mCmbContractMon.Left		= mStockNameLbl.Right+10;
		}

		/// <summary>
		/// リクエストコンテキスト生成クラス
		/// </summary>
		/// <param name="requestContextArray">リクエスト可能コンテキスト配列</param>
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			// Any close date earlier than this counts as not yet known. FDate and DataDate set
			// mCloseDate from received dates.
			DateTime dtdate = new DateTime(1900,1,1);							//null置き換え用

			// Stage -1 runs once at the start. Without a known close date, it first asks only for
			// the option chain of SearchCode, and the DataDate and FDate handlers attached while
			// ReqFlg is 0 fill mCloseDate. UpdateEnd then stops and restarts the request with
			// ReqFlg at 0. When a close date is already known, stage 0 follows directly in the
			// same call.
			if(this.ReqFlg == -1)
			{
				if(mCloseDate < dtdate)
				{
					//前日確定の場合
					//オプションチェーン前日情報のリクエストコンテキスト生成
					DGPLRequestContext cOptionContext = new DGPLRequestContext();
					cOptionContext.ReqType	= "Price-Start";
					cOptionContext.StockCode = FormStatus.SearchCode;
					requestContextArray.Add(cOptionContext);
					this.ReqFlg				= 0;
					return;
				}
				else
				{
					//前日予想の場合
					this.ReqFlg				= 0;
				}
			}

			// Both branches walk the same stages. Stage 0 requests the underlying futures (and in
			// real mode the exchange rate), stage 1 the futures' previous close, and stage 2 the
			// option chain; each step sets ReqFlg to the next stage. Real mode uses streaming
			// "Price-Start" requests, and the other branch uses dated one-shot "PastPrice"
			// requests.
			if(RealMode)
			{
				if(this.ReqFlg == 0)
				{
					//前日データが無い場合の初回リクエスト時
					//基礎銘柄のチャートデータリクエストコンテキスト生成
					DGPLRequestContext cContext = new DGPLRequestContext();
					cContext.ReqType		= "Price-Start";
					cContext.StockCode		= stockInfo.optionBaseStockCode;
					requestContextArray.Add(cContext);
					//為替のチャートデータリクエストコンテキスト生成
					DGPLRequestContext cContext2 = new DGPLRequestContext();
					cContext2.ReqType		= "Price-Start";
					cContext2.StockCode		= mExchangeCode;
					// When the view is hidden, the exchange-rate request is marked one-shot
					// instead of streaming.
					if (this.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
						cContext2.OneShotFlg	= true;
					requestContextArray.Add(cContext2);

					// Stages 1 and 2 are not started from here. UpdateEnd calls RequestStart again
					// once the futures model of this stage has finished.
					this.ReqFlg				= 1;
				}
				else if(this.ReqFlg == 1)
				{
					//先物の前日終値のリクエストコンテキスト生成
					if(this.mRecieveDataList.Count > 0)
					{
						// Needs the contract months gathered by ContractMonth during stage 0. With
						// none, no previous-close request is made, but the stage still advances to
						// 2. ZenjitsuNe stores each answer per month, and InitializeDataList
						// builds the strike ladder from it.
						DGPLRequestContextBeforePrice cFutureContext = new DGPLRequestContextBeforePrice();
						cFutureContext.ReqType	= "lastclose2";
						cFutureContext.StockCode	= stockInfo.optionBaseStockCode;
						cFutureContext.TargetDate	= this.RequestDate;
						cFutureContext.OneShotFlg	= true;
						requestContextArray.Add(cFutureContext);
					}
					this.ReqFlg				= 2;
				}
				else if(this.ReqFlg == 2)
				{
					//オプションチェーンFormの全ての限月のリクエストコンテキスト生成
					if(this.mRecieveDataList.Count > 0)
					{
						// Since ReqFlg is no longer 0 when this model is set up, SetUpModel
						// attaches the full set of put and call handlers to it.
						DGPLRequestContext cOptionContext = new DGPLRequestContext();
						cOptionContext.ReqType	= "Price-Start";
						cOptionContext.StockCode = FormStatus.SearchCode;
						requestContextArray.Add(cOptionContext);
					}

					// Stage 3 means every request has been issued. UpdateEnd moves to 4 after the
					// option model of this stage ends.
					this.ReqFlg				= 3;
				}
			}
			else
			{
				if(this.ReqFlg == 0)
				{
					//基礎銘柄の過去データのリクエストコンテキスト生成
					DGPLRequestContext cFirstContext = new DGPLRequestContext();
					// Past mode asks for the underlying as of PastDate, together with PlGetType.
					// DataDate later copies RequestDate into PastDate when PlGetType is "0" or
					// "2".
					cFirstContext.ReqType		= "PastPrice";
					cFirstContext.StockCode		= stockInfo.optionBaseStockCode;
					cFirstContext.TargetDate	= this.PastDate;
					cFirstContext.OneShotFlg	= true;
					//着値区分を取得送信する
					cFirstContext.PLGetType		= PlGetType;
					requestContextArray.Add(cFirstContext);
					this.ReqFlg					= 1;
				}
				else if(this.ReqFlg == 1)
				{
					//先物の前日終値のリクエストコンテキスト生成
					if(this.mRecieveDataList.Count > 0)
					{
						DGPLRequestContextBeforePrice cFutureContext = new DGPLRequestContextBeforePrice();
						cFutureContext.ReqType		= "lastclose2";
						cFutureContext.StockCode	= stockInfo.optionBaseStockCode;
						cFutureContext.TargetDate	= this.RequestDate;
						cFutureContext.OneShotFlg	= true;
						requestContextArray.Add(cFutureContext);
					}
					this.ReqFlg					= 2;
				}
				else if(this.ReqFlg == 2)
				{
					//オプションチェーンFormの全ての限月のリクエストコンテキスト生成
					if(this.mRecieveDataList.Count > 0)
					{
						DGPLRequestContext cOptionContext = new DGPLRequestContext();
						cOptionContext.ReqType	= "PastPrice";
						cOptionContext.StockCode = FormStatus.SearchCode;
						cOptionContext.TargetDate		= this.RequestDate;
						cOptionContext.OneShotFlg		= true;
						// In past mode the option chain is always requested with get type "1",
						// whatever PlGetType was sent for the underlying.
						cOptionContext.PLGetType		= 1.ToString();		//一日の最終値
						requestContextArray.Add(cOptionContext);
					}
					this.ReqFlg					= 3;
				}
			}

		}

		/// <summary>
		/// モデルクラスのインスタンスを生成して返す
		/// </summary>
		/// <param name="req">リクエストコンテキストクラス</param>
		/// <returns>モデルのインスタンス</returns>
		protected override DModel CreateModel(DRequestContext req)
		{
			//オプション用のCreateModel
			if( req is DGPLRequestContext )
			{
				// The model is chosen by the requested stock code: the option chain code, the
				// futures underlying or the exchange-rate code. Any other code yields null.
				DGPLRequestContext cContext = (DGPLRequestContext)req;
				if(cContext.StockCode == this.FormStatus.SearchCode)
				{
					return new DGPLOptionModel(req);
				}
				else if(cContext.StockCode == stockInfo.optionBaseStockCode)
				{
					// The futures model type comes from mBaseCodeTradeType, read in the
					// constructor. GITA gets the itayose model, both ZARABA types get the zaraba
					// model, and any other trade type gets no model.
					if(mBaseCodeTradeType.TradeType == DTradeType.TRADE_TYPE.GITA)
						return new DGPLItayoseModel(req);
					else if(mBaseCodeTradeType.TradeType == DTradeType.TRADE_TYPE.ZARABA || mBaseCodeTradeType.TradeType == DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
						return new DGPLZarabaModel(req);
					else
						return null;
				}
				else if(cContext.StockCode == mExchangeCode)
				{
					// The exchange rate also uses the zaraba model. SetUpModel tells the two
					// zaraba uses apart by StockCode.
					return new DGPLZarabaModel(req);
				}
				else
				{
					return null;
				}
			}
			else if(req is DGPLRequestContextBeforePrice)
			{
				// Only the "lastclose2" requests of stage 1 use this context type.
				return new DGPLBeforePriceModel(req);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// モデルクラスを配置(イベント絡み)
		/// </summary>
		/// <param name="model">モデルのインスタンス</param>
		protected override void SetUpModel(DModel model)
		{
			// While ReqFlg is 0, only the two date handlers of the option model are attached; this
			// is the close-date check started from stage -1. Every other model type gets no
			// handlers at that stage.
			if(this.ReqFlg == 0)
			{
				//オプション銘柄のイベントハンドラ登録
				if( model is DGPLOptionModel )
				{
					DGPLOptionModel oModel = (DGPLOptionModel)model;
					// DataDate keeps the latest date in mCloseDate. FDate does the same and also
					// rewrites the date label.
					oModel.DateCallBack				+= new DPLModel.PLDetailsDelegate(DataDate);
					oModel.FDateCallBack			+= new DPLModel.PLDetailsDelegate(FDate);
				}
			}
			else
			{
				//オプション銘柄のイベントハンドラ登録
				if( model is DGPLOptionModel )
				{
					DGPLOptionModel oModel = (DGPLOptionModel)model;
					// At later stages the option chain's date and time events update only the date
					// label, JPRealDate and mOptRequestDate, not mCloseDate.
					oModel.DateCallBack				+= new DPLModel.PLDetailsDelegate(DataDateOption);
					oModel.TimeCallBack				+= new DPLModel.PLDetailsDelegate(DataTime);
					oModel.FDateCallBack			+= new DPLModel.PLDetailsDelegate(FDateOption);

					// Marks each month that really has options. InitializeComboBox drops the
					// months left unmarked.
					oModel.ContractMonthCallBack	+= new DPLModel.PLDetailsDelegate(OptionContractMonth);

					// Each value handler receives the value, the strike and the month name, and
					// finds its grid row by strike within that month.
					oModel.BuySignPutCallBack		+= new DPLOptionModel.PLOPDetailsDelegate(PBuySign);
					oModel.SellSignPutCallBack		+= new DPLOptionModel.PLOPDetailsDelegate(PSellSign);
					oModel.VolumePutCallBack		+= new DPLOptionModel.PLOPDetailsDelegate(PVolume);
					oModel.NetChgPutCallBack		+= new DPLOptionModel.PLOPDetailsDelegate(PNetChg);
					oModel.HighPricePutCallBack		+= new DPLOptionModel.PLOPDetailsDelegate(PHighPrice);
					oModel.LowPricePutCallBack		+= new DPLOptionModel.PLOPDetailsDelegate(PLowPrice);
					oModel.ClosePricePutCallBack	+= new DPLOptionModel.PLOPDetailsDelegate(PCurrentPrice);

					oModel.BuySignCallCallBack		+= new DPLOptionModel.PLOPDetailsDelegate(CBuySign);
					oModel.SellSignCallCallBack		+= new DPLOptionModel.PLOPDetailsDelegate(CSellSign);
					oModel.VolumeCallCallBack		+= new DPLOptionModel.PLOPDetailsDelegate(CVolume);
					oModel.NetChgCallCallBack		+= new DPLOptionModel.PLOPDetailsDelegate(CNetChg);
					oModel.HighPriceCallCallBack	+= new DPLOptionModel.PLOPDetailsDelegate(CHighPrice);
					oModel.LowPriceCallCallBack		+= new DPLOptionModel.PLOPDetailsDelegate(CLowPrice);
					oModel.ClosePriceCallCallBack	+= new DPLOptionModel.PLOPDetailsDelegate(CCurrentPrice);
				}
					//先物(板寄せ)銘柄のイベントハンドラ登録
				else if( model is DGPLItayoseModel )
				{
					// The itayose model reports each of six session slots through its own events.
					// All slots share DataDate and DataTime, while each price event goes to a
					// wrapper that tags it with its RecieveTime slot.
					DGPLItayoseModel fModel = (DGPLItayoseModel)model;
					fModel.DateCallBack11			+= new DPLModel.PLDetailsDelegate(DataDate);
					fModel.DateCallBack12			+= new DPLModel.PLDetailsDelegate(DataDate);
					fModel.DateCallBack13			+= new DPLModel.PLDetailsDelegate(DataDate);
					fModel.DateCallBack21			+= new DPLModel.PLDetailsDelegate(DataDate);
					fModel.DateCallBack22			+= new DPLModel.PLDetailsDelegate(DataDate);
					fModel.DateCallBack23			+= new DPLModel.PLDetailsDelegate(DataDate);
					fModel.TimeCallBack11			+= new DPLModel.PLDetailsDelegate(DataTime);
					fModel.TimeCallBack12			+= new DPLModel.PLDetailsDelegate(DataTime);
					fModel.TimeCallBack13			+= new DPLModel.PLDetailsDelegate(DataTime);
					fModel.TimeCallBack21			+= new DPLModel.PLDetailsDelegate(DataTime);
					fModel.TimeCallBack22			+= new DPLModel.PLDetailsDelegate(DataTime);
					fModel.TimeCallBack23			+= new DPLModel.PLDetailsDelegate(DataTime);
					fModel.CurrentPriceCallBack11	+= new DPLModel.PLDetailsDelegate(FuturesBrandPrice11);
					fModel.CurrentPriceCallBack12	+= new DPLModel.PLDetailsDelegate(FuturesBrandPrice12);
					fModel.CurrentPriceCallBack13	+= new DPLModel.PLDetailsDelegate(FuturesBrandPrice13);
					fModel.CurrentPriceCallBack21	+= new DPLModel.PLDetailsDelegate(FuturesBrandPrice21);
					fModel.CurrentPriceCallBack22	+= new DPLModel.PLDetailsDelegate(FuturesBrandPrice22);
					fModel.CurrentPriceCallBack23	+= new DPLModel.PLDetailsDelegate(FuturesBrandPrice23);
					fModel.ContractMonthCallBack	+= new DPLModel.PLDetailsDelegate(ContractMonth);
					// Change values of every slot go to the same handler, so the last one raised
					// is the one kept.
					fModel.NetChgCallBack			+= new DPLModel.PLDetailsDelegate(PreviousRatio);
				}
				//先物前日終値のイベントハンドラ登録
				else if( model is DGPLBeforePriceModel )
				{
					DGPLBeforePriceModel zModel = (DGPLBeforePriceModel)model;
					// ZenjitsuNe matches months by name, unlike the futures price and change
					// handlers, which match by month index.
					zModel.BeforePriceCallBack		+= new DPLBeforePriceModel.PLDetailsDelegate(ZenjitsuNe);
				}
				//先物(板寄せではない銘柄)銘柄のイベントハンドラ登録
				else if( model is DGPLZarabaModel )
				{
					DGPLZarabaModel syModel = (DGPLZarabaModel)model;
					// The exchange model and a zaraba futures model share one class, so the stock
					// code decides which handler set is attached. UnSetUpModel applies the same
					// test when removing them.
					if(syModel.StockCode == this.mExchangeCode)
					{
						//為替情報
						syModel.TimeCallBack			+= new DPLModel.PLDetailsDelegate(ExchangeTime);
						syModel.CurrentPriceCallBack	+= new DPLModel.PLDetailsDelegate(ExchangeValue);
					}
					else
					{
						// Both the current price and the close price go to FuturesBrandPrice00,
						// which tags them Else, so either one replaces any timed value.
						syModel.DateCallBack			+= new DPLModel.PLDetailsDelegate(DataDate);
						syModel.CurrentPriceCallBack	+= new DPLModel.PLDetailsDelegate(FuturesBrandPrice00);
						syModel.ClosePriceCallBack		+= new DPLModel.PLDetailsDelegate(FuturesBrandPrice00);
						syModel.NetChgCallBack			+= new DPLModel.PLDetailsDelegate(PreviousRatio);
						syModel.ContractMonthCallBack	+= new DPLModel.PLDetailsDelegate(ContractMonth);
					}
				}
			}
		}

		/// <summary>
		/// モデルクラスを開放(イベント絡み)
		/// </summary>
		/// <param name="model">モデルのインスタンス</param>
		protected override void UnSetUpModel(DModel model)
		{
			// The branch is chosen by ReqFlg at removal time, with the same test SetUpModel uses,
			// so handlers attached at stage 0 are removed here only while ReqFlg is still 0.
			// Removing through a newly built delegate works because delegates to the same method
			// on the same instance compare equal.
			if( this.ReqFlg == 0 )
			{
				//オプション銘柄のイベントハンドラ解除
				if( model is DGPLOptionModel )
				{
					DGPLOptionModel oModel = (DGPLOptionModel)model;
					oModel.DateCallBack			-= new DPLModel.PLDetailsDelegate(DataDate);
					oModel.FDateCallBack		-= new DPLModel.PLDetailsDelegate(FDate);
				}
			}
			else
			{
				//オプション銘柄のイベントハンドラ解除
				if( model is DGPLOptionModel )
				{
					DGPLOptionModel oModel = (DGPLOptionModel)model;
					oModel.DateCallBack				-= new DPLModel.PLDetailsDelegate(DataDateOption);
					oModel.TimeCallBack				-= new DPLModel.PLDetailsDelegate(DataTime);
					oModel.FDateCallBack			-= new DPLModel.PLDetailsDelegate(FDateOption);

					oModel.ContractMonthCallBack	-= new DPLModel.PLDetailsDelegate(OptionContractMonth);

					oModel.BuySignPutCallBack		-= new DPLOptionModel.PLOPDetailsDelegate(PBuySign);
					oModel.SellSignPutCallBack		-= new DPLOptionModel.PLOPDetailsDelegate(PSellSign);
					oModel.VolumePutCallBack		-= new DPLOptionModel.PLOPDetailsDelegate(PVolume);
					oModel.NetChgPutCallBack		-= new DPLOptionModel.PLOPDetailsDelegate(PNetChg);
					oModel.HighPricePutCallBack		-= new DPLOptionModel.PLOPDetailsDelegate(PHighPrice);
					oModel.LowPricePutCallBack		-= new DPLOptionModel.PLOPDetailsDelegate(PLowPrice);
					oModel.ClosePricePutCallBack	-= new DPLOptionModel.PLOPDetailsDelegate(PCurrentPrice);

					oModel.BuySignCallCallBack		-= new DPLOptionModel.PLOPDetailsDelegate(CBuySign);
					oModel.SellSignCallCallBack		-= new DPLOptionModel.PLOPDetailsDelegate(CSellSign);
					oModel.VolumeCallCallBack		-= new DPLOptionModel.PLOPDetailsDelegate(CVolume);
					oModel.NetChgCallCallBack		-= new DPLOptionModel.PLOPDetailsDelegate(CNetChg);
					oModel.HighPriceCallCallBack	-= new DPLOptionModel.PLOPDetailsDelegate(CHighPrice);
					oModel.LowPriceCallCallBack		-= new DPLOptionModel.PLOPDetailsDelegate(CLowPrice);
					oModel.ClosePriceCallCallBack	-= new DPLOptionModel.PLOPDetailsDelegate(CCurrentPrice);
				}
					//先物(板寄せ)銘柄のイベントハンドラ解除
				else if( model is DGPLItayoseModel )
				{
					DGPLItayoseModel fModel = (DGPLItayoseModel)model;
					fModel.DateCallBack11			-= new DPLModel.PLDetailsDelegate(DataDate);
					fModel.DateCallBack12			-= new DPLModel.PLDetailsDelegate(DataDate);
					fModel.DateCallBack13			-= new DPLModel.PLDetailsDelegate(DataDate);
					fModel.DateCallBack21			-= new DPLModel.PLDetailsDelegate(DataDate);
					fModel.DateCallBack22			-= new DPLModel.PLDetailsDelegate(DataDate);
					fModel.DateCallBack23			-= new DPLModel.PLDetailsDelegate(DataDate);
					fModel.TimeCallBack11			-= new DPLModel.PLDetailsDelegate(DataTime);
					fModel.TimeCallBack12			-= new DPLModel.PLDetailsDelegate(DataTime);
					fModel.TimeCallBack13			-= new DPLModel.PLDetailsDelegate(DataTime);
					fModel.TimeCallBack21			-= new DPLModel.PLDetailsDelegate(DataTime);
					fModel.TimeCallBack22			-= new DPLModel.PLDetailsDelegate(DataTime);
					fModel.TimeCallBack23			-= new DPLModel.PLDetailsDelegate(DataTime);
					fModel.CurrentPriceCallBack11	-= new DPLModel.PLDetailsDelegate(FuturesBrandPrice11);
					fModel.CurrentPriceCallBack12	-= new DPLModel.PLDetailsDelegate(FuturesBrandPrice12);
					fModel.CurrentPriceCallBack13	-= new DPLModel.PLDetailsDelegate(FuturesBrandPrice13);
					fModel.CurrentPriceCallBack21	-= new DPLModel.PLDetailsDelegate(FuturesBrandPrice21);
					fModel.CurrentPriceCallBack22	-= new DPLModel.PLDetailsDelegate(FuturesBrandPrice22);
					fModel.CurrentPriceCallBack23	-= new DPLModel.PLDetailsDelegate(FuturesBrandPrice23);
					fModel.ContractMonthCallBack	-= new DPLModel.PLDetailsDelegate(ContractMonth);
					fModel.NetChgCallBack			-= new DPLModel.PLDetailsDelegate(PreviousRatio);

				}
				//先物前日終値のイベントハンドラ解除
				else if( model is DGPLBeforePriceModel )
				{
					DGPLBeforePriceModel zModel = (DGPLBeforePriceModel)model;
					zModel.BeforePriceCallBack	-= new DPLBeforePriceModel.PLDetailsDelegate(ZenjitsuNe);
				}
				//先物(板寄せではない銘柄)銘柄のイベントハンドラ解除
				else if( model is DGPLZarabaModel )
				{
					DGPLZarabaModel syModel = (DGPLZarabaModel)model;
					if(syModel.StockCode == this.mExchangeCode)
					{
						//為替情報
						syModel.TimeCallBack			-= new DPLModel.PLDetailsDelegate(ExchangeTime);
						syModel.CurrentPriceCallBack	-= new DPLModel.PLDetailsDelegate(ExchangeValue);
					}
					else
					{
						syModel.DateCallBack				-= new DPLModel.PLDetailsDelegate(DataDate);
						syModel.CurrentPriceCallBack		-= new DPLModel.PLDetailsDelegate(FuturesBrandPrice00);
						syModel.ClosePriceCallBack			-= new DPLModel.PLDetailsDelegate(FuturesBrandPrice00);
						syModel.NetChgCallBack				-= new DPLModel.PLDetailsDelegate(PreviousRatio);
						syModel.ContractMonthCallBack		-= new DPLModel.PLDetailsDelegate(ContractMonth);
					}
				}
			}
		}

		/// <summary>
		/// 限月受信用イベントハンドラ
		/// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="d">下位受けクラス</param>
		private void ContractMonth(object sender, DPLModel.DPLDetails d)
		{
			// Only positive contract-month indices are recorded. Zero or negative ones are
			// ignored.
			if (d.ContractMonthIndex > 0)
			{
				foreach (OptionInfo oinfo in mRecieveDataList)
				{
					// A month already in the list is not added again, so repeated reports keep the
					// first name received.
					if (oinfo.contractMonthIndex == d.ContractMonthIndex) return;
				}
				// New months are appended in arrival order. That order becomes the combo-box order
				// and the index that ChgContractMon uses.
				OptionInfo oinfo1 = new OptionInfo(d.ContractMonthIndex, d.Val);
				mRecieveDataList.Add(oinfo1);
			}
		}

		/// <summary>
		/// 先物情報受け取り用イベントハンドラ(11:00)
		/// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="d">下位受けクラス</param>
		private void FuturesBrandPrice11(object sender, DPLModel.DPLDetails d) {FuturesBrandPrice(d,RecieveTime.Morning1);}
		/// <summary>
		/// 先物情報受け取り用イベントハンドラ(12:30)
		/// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="d">下位受けクラス</param>
		private void FuturesBrandPrice12(object sender, DPLModel.DPLDetails d) {FuturesBrandPrice(d,RecieveTime.Morning2);}
		/// <summary>
		/// 先物情報受け取り用イベントハンドラ(14;30)
		/// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="d">下位受けクラス</param>
		private void FuturesBrandPrice13(object sender, DPLModel.DPLDetails d) {FuturesBrandPrice(d,RecieveTime.Morning3);}
		/// <summary>
		/// 先物情報受け取り用イベントハンドラ(16:30)
		/// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="d">下位受けクラス</param>
		private void FuturesBrandPrice21(object sender, DPLModel.DPLDetails d) {FuturesBrandPrice(d,RecieveTime.After1);}
		/// <summary>
		/// 先物情報受け取り用イベントハンドラ(18:30)
		/// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="d">下位受けクラス</param>
		private void FuturesBrandPrice22(object sender, DPLModel.DPLDetails d) {FuturesBrandPrice(d,RecieveTime.After2);}
		/// <summary>
		/// 先物情報受け取り用イベントハンドラ(19:30)
		/// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="d">下位受けクラス</param>
		private void FuturesBrandPrice23(object sender, DPLModel.DPLDetails d) {FuturesBrandPrice(d,RecieveTime.After3);}
		/// <summary>
		/// 先物情報受け取り用イベントハンドラ(時間指定無し)
		/// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="d">下位受けクラス</param>
		private void FuturesBrandPrice00(object sender, DPLModel.DPLDetails d) {FuturesBrandPrice(d,RecieveTime.Else);}
		/// <summary>
		/// 先物情報受け取り用イベントハンドラ
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="time">受信時間</param>
		private void FuturesBrandPrice(DPLModel.DPLDetails d,RecieveTime time)
		{
			// Common body of the seven slot wrappers. It stores the price on the matching month
			// when its slot is not earlier than the stored one, recomputes the at-the-money
			// strike, and touches the grid only for the month on screen. For example, a month
			// holding a Morning3 price ignores a Morning1 event that arrives later but accepts
			// After1.
			if (d.ContractMonthIndex > 0)
			{
				//オプションチェーンの情報にデータを時間指定で挿入する
				foreach (OptionInfo oinfo in mRecieveDataList)
				{
					if (oinfo.contractMonthIndex == d.ContractMonthIndex && oinfo.time <= time)
					{
						oinfo.currentPrice = d;
						oinfo.time	= time;
						//空文字列対策
						string cVal = d.Val.Trim();
						// The price object and its slot are already stored at this point. An empty
						// value only skips the ATM and grid update.
						if (cVal == "")return;
						// With an option width of 250, a price of 18130 becomes "18250" and 18120
						// becomes "18000", as ShishaGonyu rounds to the nearest step.
						string strPriceATM = ShishaGonyu(cVal).ToString();
						//価格に変化が無いときは再描画を行わない
						bool atmchgflg = false;
						if (oinfo.priceOfATM != strPriceATM)
						{
							oinfo.priceOfATM = strPriceATM;
							atmchgflg = true;
						}
						// Writes the futures price into row 1 of the strike column, using the
						// stored futures change as its sign.
						if (CheckSameContractmonth(oinfo.contractMonthName))
						{
							DisplayPartialData(d, oinfo.previousRatio, 1, (int) ColFormat.StrikePrice, DataType.FuturePrice);
							// A new ATM moves the bordered row, so the whole month is redrawn from
							// stored data.
							if (atmchgflg) ChgContractMon(mCmbContractMon.SelectedIndex);
						}
						return;
					}
				}
			}
		}

		/// <summary>
		/// 先物前日終値受け取り用イベントハンドラ
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		private void ZenjitsuNe(DPLBeforePriceModel.DPLDetails d)
		{
			// Matches by month name. A previous close for a month not in the list is dropped, and
			// InitializeDataList skips months that never receive one.
			if (d.ContractMonthIndex > 0)
			{
				foreach (OptionInfo oinfo in mRecieveDataList)
				{
					if (oinfo.contractMonthName == d.ContractMonth)
					{
						oinfo.previousPrice = d;
						return;
					}
				}
			}
		}

		/// <summary>
		/// 先物前日比受け取り用イベントハンドラ
		/// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="d">下位受けクラス</param>
		private void PreviousRatio(object sender, DPLModel.DPLDetails d)
		{
			// The change is stored even when another month is on screen, so ChgContractMon can
			// show it later. Only the month on screen writes row 1 at once.
			if (d.ContractMonthIndex > 0)
			{
				foreach (OptionInfo oinfo in mRecieveDataList)
				{
					if (oinfo.contractMonthIndex == d.ContractMonthIndex)
					{
						oinfo.previousRatio = d;
						if (CheckSameContractmonth(oinfo.contractMonthName))
						{
							// Row 1 of the put change column holds the futures change. The futures
							// price in the strike column of the same row takes its sign from the
							// value stored here.
							DisplayPartialData(d, null, 1, (int)ColFormat.PutZenjitsuhi, DataType.FutureRate);
						}
						return;
					}
				}
			}
		}

		/// <summary>
		/// モデルから各種情報を受け取り生成の際クロスチェック(日時)
		/// </summary>
		/// <param name="sender">送信元イベントハンドラ</param>
		/// <param name="d">生成クラスへ渡す</param>
		protected override void DataTime(object sender, DPLModel.DPLDetails d)
		{
			// A null time is ignored. In past mode, or for an empty time, nothing is updated
			// either.
			if(d.Val == null)return;
			if(!this.RealMode || d.Val.Trim() == "")	//初回日付受信対策
			{
			}
			else
			{
				// A time that cannot be parsed leaves NewestTime and the label unchanged, because
				// every exception is caught below.
				try
				{
					// NewestTime:最新時刻用記憶
					if( d.Val != null && d.Val.Trim() == ""){
						NewestTime = "";
					}

					// The first time received sets NewestTime and the label, and afterwards only a
					// later time does. Times are compared as numbers, so "1015" replaces "0930",
					// but a "0900" arriving after "1015" is ignored.
					if(NewestTime == null || NewestTime.Trim() == "")
					{
						//初回
						NewestTime = d.Val;
						// The label joins the JPRealDate date with NewestTime, followed in
						// parentheses by RealDate formatted by GetJpnsFDateStyle.
						string jpDate = GetJpnsDateStyle(JPRealDate) + GetJpnsTimeStyle(NewestTime);
						string fDate = this.GetJpnsFDateStyle(this.RealDate);
						mDateLbl.Text = jpDate.Trim() + "(" + fDate.Trim() + ")";
						Centeringlbls();
					}
					else if(double.Parse(d.Val) > double.Parse(NewestTime) )
					{
						NewestTime = d.Val;
						string jpDate = GetJpnsDateStyle(JPRealDate) + GetJpnsTimeStyle(NewestTime);
						string fDate = this.GetJpnsFDateStyle(this.RealDate);
						mDateLbl.Text = jpDate.Trim() + "("+fDate.Trim()+")";
						Centeringlbls();
					}
				}
				catch(System.FormatException)
				{
					// 処理せず
				}
				catch(System.OverflowException)
				{
					// 処理せず
				}
				catch(Exception)
				{
					// 処理せず
				}
			}
		}

		/// <summary>
		/// モデルから各種情報を受け取り生成の際クロスチェック(日付)
		/// </summary>
		/// <param name="sender">送信元イベントハンドラ</param>
		/// <param name="d">生成クラスへ渡す</param>
		private void FDate(object sender, DPLModel.DPLDetails d)
		{
			DateTime dtStart = new DateTime(1899,12,30);
			// Only values accepted by IsDate are used. Each later date raises mCloseDate, so it
			// ends as the latest date seen, and ReqFlg is set to 0 with it.
			if(IsDate(d.Val))
			{
				if (d.Val != "" && d.Val != null )
				{
					//最大日付を随時入れる
					if(this.mCloseDate < DFormatDateTime.ToDate(d.Val))
					{
						this.mCloseDate	= DFormatDateTime.ToDate(d.Val);
						this.ReqFlg		= 0;
					}
					// Rewrites the label even when the date is not newer, using this date for the
					// part in parentheses.
					string jpDate = GetJpnsDateStyle(JPRealDate) + GetJpnsTimeStyle(NewestTime);
					string fDate = GetJpnsFDateStyle(d.Val);
					mDateLbl.Text = jpDate.Trim() + "(" + fDate.Trim() + ")";
				}
			}
		}

		/// <summary>
		/// モデルから各種情報を受け取り生成の際クロスチェック(日付)
		/// </summary>
		/// <param name="sender">送信元イベントハンドラ</param>
		/// <param name="d">生成クラスへ渡す</param>
		protected override void DataDate(object sender, DPLModel.DPLDetails d)
		{
			DateTime dtStart = new DateTime(1899,12,30);
			if(IsDate(d.Val))
			{
				// At stage 0 this keeps the latest date in mCloseDate, as FDate does, but leaves
				// the label alone.
				if (this.ReqFlg == 0)
				{
					//最大日付を随時入れる
					if (d.Val != "" && d.Val != null && this.mCloseDate < DFormatDateTime.ToDate(d.Val))
					{
						this.mCloseDate	= DFormatDateTime.ToDate(d.Val);
						this.ReqFlg		= 0;
					}
				}
				else
				{
					//前日データの取得が失敗した場合か、予想状態での接続
					if(this.mCloseDate <= dtStart && d.Val != "" && d.Val != null)
					{
						// At later stages mCloseDate is filled only while it is still unset (on or
						// before 1899-12-30), so a date already found at stage 0 is kept.
						this.mCloseDate	= DFormatDateTime.ToDate(d.Val);
						this.ReqFlg		= 0;
					}
					// RequestDate follows the model's date. Stage 1 and 2 requests use it as their
					// target date, and UpdateEnd compares it with mCloseDate.
					if(d.Val.Trim() != "")
						this.RequestDate = d.Val.Trim();
					// With PlGetType "0" or "2", PastDate follows the received date too.
					if(this.PlGetType == 2.ToString() || this.PlGetType == 0.ToString()) this.PastDate = this.RequestDate;

					//リアルタイムの日付が変更された場合
					if(this.RealMode && this.RealDate != d.Val.Trim())
					{
						//新しい日付を挿入する
						if(this.RealDate.Trim() != "" && DFormatDateTime.ToDate(this.RealDate) < DFormatDateTime.ToDate(d.Val.Trim())) this.mDayChangeFlg = true;
						// mDayChangeFlg is raised only when a previous RealDate exists and the new
						// date is later. An earlier date, or the first date, just replaces
						// RealDate.
						this.RealDate = d.Val.Trim();
						// Clearing NewestTime makes the next DataTime call treat its time as the
						// first one of the new date.
						this.NewestTime = "";	//前日データリクエストの空のDataDateが入りTimeがZEROにリセットされてしまうため対策
					}
				}
			}
		}
		
		/// <summary>
		/// モデルから各種情報を受け取り生成の際クロスチェック(日付)
		/// </summary>
		/// <param name="sender">送信元イベントハンドラ</param>
		/// <param name="d">生成クラスへ渡す</param>
		private void DataDateOption(object sender, DPLModel.DPLDetails d)
		{
			DateTime dtStart = new DateTime(1899,12,30);
			if(IsDate(d.Val))
			{
				// 日付ラベルを更新する
				string jpDate = GetJpnsDateStyle(d.Val.Trim()) + GetJpnsTimeStyle(NewestTime);
				// When RealDate is known, it is used for the part in parentheses; otherwise the
				// received date is used for both parts of the label.
				string fDate = "";
				if(RealDate != "")
					fDate = GetJpnsFDateStyle(RealDate.Trim());
				else
					fDate	= GetJpnsFDateStyle(d.Val.Trim());
				mDateLbl.Text = jpDate.Trim() + "("+fDate.Trim()+")";
			}
			// Stored even when IsDate rejects the value. Later label updates in DataTime, FDate
			// and FDateOption read this field.
			JPRealDate	= d.Val.Trim();
		}

		/// <summary>
		/// モデルから各種情報を受け取り生成の際クロスチェック(日付)
		/// </summary>
		/// <param name="sender">送信元イベントハンドラ</param>
		/// <param name="d">生成クラスへ渡す</param>
		private void FDateOption(object sender, DPLModel.DPLDetails d)
		{
			// 日付ラベルを更新する
			string jpDate = GetJpnsDateStyle(JPRealDate) + GetJpnsTimeStyle(NewestTime);
			// The parenthesised part of the label shows this event's date, formatted by
			// GetJpnsFDateStyle.
			string fDate = GetJpnsFDateStyle(d.Val.Trim());
			mDateLbl.Text = jpDate.Trim() + "("+fDate.Trim()+")";
			// UpdateEnd compares this with RealDate to detect that the real-time date has moved
			// on.
			this.mOptRequestDate	= d.Val.Trim();

			//リアルタイムの日付が変更された場合
			if(this.RealMode && this.ReqFlg == 3 && this.RealDate != d.Val.Trim())
			{
				// Only in real mode, and only at stage 3, does the option date overwrite RealDate.
				this.RealDate	= d.Val.Trim();
			}
		}

		/// <summary>
		/// オプション銘柄の限月受信用イベントハンドラ
		/// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="d">下位受けクラス</param>
		private void OptionContractMonth(object sender, DPLModel.DPLDetails d)
		{
			//存在する限月に印を付ける
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				// Compares with the month name exactly as ContractMonth stored it. A name with no
				// matching entry changes nothing.
				if(oinfo.contractMonthName == d.Val)
				{
					oinfo.isContractExit	= true;
					return;
				}
			}
		}

		/// <summary>
		/// プット出来高受け取り用イベントハンドラ
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="strikePrice">行使価格</param>
		/// <param name="contractMonthType">限月</param>
		private void PVolume(DPLModel.DPLDetails d,string strikePrice,string contractMonthType)
		{
			// Pattern shared by every per-strike handler: find the month by name, walk its strikes
			// while counting the position, store the value, and draw it only if that month is
			// selected. For example, the fifth strike (count 4) is drawn on row FIRST_ROW_INDEX +
			// 4 = 7. A strike not in the list leaves everything unchanged.
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				if(oinfo.contractMonthName == contractMonthType)
				{
					int count = 0;
					foreach(DetailInfo dinfo in oinfo.detailInfoList)
					{
						if(dinfo.strikePrice == strikePrice)
						{
							dinfo.putVolume = d;
							if (CheckSameContractmonth(oinfo.contractMonthName))
							{
								// Volume cells take the put change as their sign source and are
								// formatted with zero decimals.
								DisplayPartialData(d,dinfo.putPreviousRatio,FIRST_ROW_INDEX + count,(int)ColFormat.PutVolume,DataType.Volume);
							}
							return;
						}
						else
						{
							count++;
						}
					}
				}
			}
		}

		/// <summary>
		/// コール出来高受け取り用イベントハンドラ
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="strikePrice">行使価格</param>
		/// <param name="contractMonthType">限月</param>
		private void CVolume(DPLModel.DPLDetails d,string strikePrice,string contractMonthType)
		{
			// Same lookup as PVolume, writing the call volume column.
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				if(oinfo.contractMonthName == contractMonthType)
				{
					int count = 0;
					foreach(DetailInfo dinfo in oinfo.detailInfoList)
					{
						if(dinfo.strikePrice == strikePrice)
						{
							dinfo.callVolume = d;
							if (CheckSameContractmonth(oinfo.contractMonthName))
							{
								DisplayPartialData(d,dinfo.callPreviousRatio,FIRST_ROW_INDEX + count,(int)ColFormat.CallVolume,DataType.Volume);
							}
							return;
						}
						else
						{
							count++;
						}
					}
				}
			}
		}

		/// <summary>
		/// プット現在値受け取り用イベントハンドラ
		/// 終値のときは売気配、買気配を削除する
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="strikePrice">行使価格</param>
		/// <param name="contractMonthType">限月</param>
		private void PCurrentPrice(DPLModel.DPLDetails d,string strikePrice,string contractMonthType)
		{
			// Same lookup as PVolume, for the put latest price.
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				if(oinfo.contractMonthName == contractMonthType)
				{
					int count = 0;
					foreach(DetailInfo dinfo in oinfo.detailInfoList)
					{
						if(dinfo.strikePrice == strikePrice)
						{
							dinfo.putCurrentPrice = d;
							//売り気配、買い気配を単品受取り対応させる
							if(d.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE)
							{
								// A closing price clears the stored put quotes, so a later
								// ChgContractMon no longer draws them. Quotes received after it
								// are stored again.
								dinfo.putSellSign = null;
								dinfo.putBuySign = null;
							}

							if (CheckSameContractmonth(oinfo.contractMonthName))
							{
								// The PCurrent type also passes the put sell and buy columns of
								// this row to MakeKehaineAsterisk.
								DisplayPartialData(d, dinfo.putPreviousRatio, FIRST_ROW_INDEX + count, (int) ColFormat.PutGenzai, DataType.PCurrent);
							}
							return;
						}
						else
						{
							count++;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// コール現在値受け取り用イベントハンドラ
		/// 終値のときは売気配、買気配を削除する
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="strikePrice">行使価格</param>
		/// <param name="contractMonthType">限月</param>
		private void CCurrentPrice(DPLModel.DPLDetails d,string strikePrice,string contractMonthType)
		{
			// Mirror of PCurrentPrice for the call side, clearing the call quotes when a closing
			// price arrives.
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				if(oinfo.contractMonthName == contractMonthType)
				{
					int count = 0;
					foreach(DetailInfo dinfo in oinfo.detailInfoList)
					{
						if(dinfo.strikePrice == strikePrice)
						{
							dinfo.callCurrentPrice = d;
							//売り気配、買い気配を単品受取り対応させる
							if(d.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE)
							{
								dinfo.callSellSign = null;
								dinfo.callBuySign = null;
							}

							if (CheckSameContractmonth(oinfo.contractMonthName))
							{
								DisplayPartialData(d, dinfo.callPreviousRatio, FIRST_ROW_INDEX + count, (int) ColFormat.CallGenzai, DataType.CCurrent);
							}
							return;
						}
						else
						{
							count++;
						}
					}
				}
			}
		}


		/// <summary>
		/// プット前日比受け取り用イベントハンドラ
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="strikePrice">行使価格</param>
		/// <param name="contractMonthType">限月</param>
		private void PNetChg(DPLModel.DPLDetails d,string strikePrice,string contractMonthType)
		{
			// Same lookup, but no separate sign source is passed, because a change value carries
			// its own sign. Cells already drawn with the old change keep that look until
			// ChgContractMon redraws the month.
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				if(oinfo.contractMonthName == contractMonthType)
				{
					int count = 0;
					foreach(DetailInfo dinfo in oinfo.detailInfoList)
					{
						if(dinfo.strikePrice == strikePrice)
						{
							dinfo.putPreviousRatio = d;
							if (CheckSameContractmonth(oinfo.contractMonthName))
							{
								DisplayPartialData(d, null, (FIRST_ROW_INDEX + count), ((int) ColFormat.PutZenjitsuhi), DataType.Rate);
							}
							return;
						}
						else
						{
							count++;
						}
					}
				}
			}
		}
		/// <summary>
		///	コール前日比受け取り用イベントハンドラ
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="strikePrice">行使価格</param>
		/// <param name="contractMonthType">限月</param>
		private void CNetChg(DPLModel.DPLDetails d,string strikePrice,string contractMonthType)
		{
			// Mirror of PNetChg, writing the call change column.
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				if(oinfo.contractMonthName == contractMonthType)
				{
					int count = 0;
					foreach(DetailInfo dinfo in oinfo.detailInfoList)
					{
						if(dinfo.strikePrice == strikePrice)
						{
							dinfo.callPreviousRatio = d;
							if (CheckSameContractmonth(oinfo.contractMonthName))
							{
								DisplayPartialData(d, null, (FIRST_ROW_INDEX + count), ((int) ColFormat.CallZenjitsuhi), DataType.Rate);
							}
							return;
						}
						else
						{
							count++;
						}
					}
				}
			}
		}

		/// <summary>
		/// プット売気配受け取り用イベントハンドラ
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="strikePrice">行使価格</param>
		/// <param name="contractMonthType">限月</param>
		private void PSellSign(DPLModel.DPLDetails d,string strikePrice,string contractMonthType)
		{
			// Put sell quote, signed by the put change of the same strike.
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				if(oinfo.contractMonthName == contractMonthType)
				{
					int count = 0;
					foreach(DetailInfo dinfo in oinfo.detailInfoList)
					{
						if(dinfo.strikePrice == strikePrice)
						{
							dinfo.putSellSign = d;
							if (CheckSameContractmonth(oinfo.contractMonthName))
							{
								DisplayPartialData(d, dinfo.putPreviousRatio, (FIRST_ROW_INDEX + count), ((int) ColFormat.PutUrikehai), DataType.Normal);
							}
							return;
						}
						else
						{
							count++;
						}
					}
				}
			}
		}

		/// <summary>
		/// コール売気配受け取り用イベントハンドラ
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="strikePrice">行使価格</param>
		/// <param name="contractMonthType">限月</param>
		private void CSellSign(DPLModel.DPLDetails d,string strikePrice,string contractMonthType)
		{
			// Call sell quote, signed by the call change of the same strike.
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				if(oinfo.contractMonthName == contractMonthType)
				{
					int count = 0;
					foreach(DetailInfo dinfo in oinfo.detailInfoList)
					{
						if(dinfo.strikePrice == strikePrice)
						{
							dinfo.callSellSign = d;
							if (CheckSameContractmonth(oinfo.contractMonthName))
							{
								DisplayPartialData(d, dinfo.callPreviousRatio, (FIRST_ROW_INDEX + count), ((int) ColFormat.CallUrikehai), DataType.Normal);
							}
							return;
						}
						else
						{
							count++;
						}
					}
				}
			}
		}

		/// <summary>
		/// プット買気配受け取り用イベントハンドラ
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="strikePrice">行使価格</param>
		/// <param name="contractMonthType">限月</param>
		private void PBuySign(DPLModel.DPLDetails d,string strikePrice,string contractMonthType)
		{
			// Put buy quote, handled like the sell quote.
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				if(oinfo.contractMonthName == contractMonthType)
				{
					int count = 0;
					foreach(DetailInfo dinfo in oinfo.detailInfoList)
					{
						if(dinfo.strikePrice == strikePrice)
						{
							dinfo.putBuySign = d;
							if (CheckSameContractmonth(oinfo.contractMonthName))
							{
								DisplayPartialData(d, dinfo.putPreviousRatio, (FIRST_ROW_INDEX + count), ((int) ColFormat.PutKaikehai), DataType.Normal);
							}
							return;
						}
						else
						{
							count++;
						}
					}
				}
			}
		}

		/// <summary>
		/// コール買気配受け取り用イベントハンドラ
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="strikePrice">行使価格</param>
		/// <param name="contractMonthType">限月</param>
		private void CBuySign(DPLModel.DPLDetails d,string strikePrice,string contractMonthType)
		{
			// Call buy quote, handled like the sell quote.
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				if(oinfo.contractMonthName == contractMonthType)
				{
					int count = 0;
					foreach(DetailInfo dinfo in oinfo.detailInfoList)
					{
						if(dinfo.strikePrice == strikePrice)
						{
							dinfo.callBuySign = d;
							if (CheckSameContractmonth(oinfo.contractMonthName))
							{
								DisplayPartialData(d, dinfo.callPreviousRatio, (FIRST_ROW_INDEX + count), ((int) ColFormat.CallKaikehai), DataType.Normal);
							}
							return;
						}
						else
						{
							count++;
						}
					}
				}
			}
		}

		/// <summary>
		/// プット高値受け取り用イベントハンドラ
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="strikePrice">行使価格</param>
		/// <param name="contractMonthType">限月</param>
		private void PHighPrice(DPLModel.DPLDetails d,string strikePrice,string contractMonthType)
		{
			// Put high price for the strike, signed by the put change.
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				if(oinfo.contractMonthName == contractMonthType)
				{
					int count = 0;
					foreach(DetailInfo dinfo in oinfo.detailInfoList)
					{
						if(dinfo.strikePrice == strikePrice)
						{
							dinfo.putHighPrice = d;
							if (CheckSameContractmonth(oinfo.contractMonthName))
							{
								DisplayPartialData(d, dinfo.putPreviousRatio, (FIRST_ROW_INDEX + count), ((int) ColFormat.PutHighest), DataType.Normal);
							}
							return;
						}
						else
						{
							count++;
						}
					}
				}
			}
		}
		/// <summary>
		/// コール高値受け取り用イベントハンドラ
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="strikePrice">行使価格</param>
		/// <param name="contractMonthType">限月</param>
		private void CHighPrice(DPLModel.DPLDetails d,string strikePrice,string contractMonthType)
		{
			// Call high price for the strike, signed by the call change.
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				if(oinfo.contractMonthName == contractMonthType)
				{
					int count = 0;
					foreach(DetailInfo dinfo in oinfo.detailInfoList)
					{
						if(dinfo.strikePrice == strikePrice)
						{
							dinfo.callHighPrice = d;
							if (CheckSameContractmonth(oinfo.contractMonthName))
							{
								DisplayPartialData(d, dinfo.callPreviousRatio, (FIRST_ROW_INDEX + count), ((int) ColFormat.CallHighest), DataType.Normal);
							}
							return;
						}
						else
						{
							count++;
						}
					}
				}
			}
		}

		/// <summary>
		/// プット安値受け取り用イベントハンドラ
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="strikePrice">行使価格</param>
		/// <param name="contractMonthType">限月</param>
		private void PLowPrice(DPLModel.DPLDetails d,string strikePrice,string contractMonthType)
		{
			// Put low price for the strike, signed by the put change.
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				if(oinfo.contractMonthName == contractMonthType)
				{
					int count = 0;
					foreach(DetailInfo dinfo in oinfo.detailInfoList)
					{
						if(dinfo.strikePrice == strikePrice)
						{
							dinfo.putLowPrice = d;
							if (CheckSameContractmonth(oinfo.contractMonthName))
							{
								DisplayPartialData(d, dinfo.putPreviousRatio, (FIRST_ROW_INDEX + count), ((int) ColFormat.PutLowest), DataType.Normal);
							}
							return;
						}
						else
						{
							count++;
						}
					}
				}
			}
		}

		/// <summary>
		/// コール安値受け取り用イベントハンドラ
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="strikePrice">行使価格</param>
		/// <param name="contractMonthType">限月</param>
		private void CLowPrice(DPLModel.DPLDetails d,string strikePrice,string contractMonthType)
		{
			// Call low price for the strike, signed by the call change.
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				if(oinfo.contractMonthName == contractMonthType)
				{
					int count = 0;
					foreach(DetailInfo dinfo in oinfo.detailInfoList)
					{
						if(dinfo.strikePrice == strikePrice)
						{
							dinfo.callLowPrice = d;
							if (CheckSameContractmonth(oinfo.contractMonthName))
							{
								DisplayPartialData(d, dinfo.callPreviousRatio, (FIRST_ROW_INDEX + count), ((int) ColFormat.CallLowest), DataType.Normal);
							}
							return;
						}
						else
						{
							count++;
						}
					}
				}
			}
		}

		/// <summary>
		/// 項目別による受信データ表示
		/// </summary>
		/// <param name="d">下位受けクラス</param>
		/// <param name="rate">前日比の符号を取り出す目的のみ</param>
		/// <param name="row">スプレッドの行</param>
		/// <param name="col">スプレッドのコラム</param>
		/// <param name="type">データタイプ</param>
		private void DisplayPartialData(DPLModel.DPLDetails d,DPLModel.DPLDetails rate,int row,int col,DataType type)
		{
			//下位受けクラスがnullなら受けない
			if(d == null)return;
			//引数のrowからのスプレッド位置セット
			mSpread.Col = col;
			// The cell position is set before formatting, so the Text assignment below lands in
			// this cell. A null value returns before this point and leaves the cell as it is.
			mSpread.Row = row;
			//符号格納
			int plusMinus = 0;
			// With no sign source, or an empty one, plusMinus stays 0.
			if(rate != null && rate.Val.Trim() != "")
			{
				plusMinus = this.GetPlusMinusSign(rate.Val);
			}
			//項目別にスプレットに出力する
			switch(type)
			{
				case DataType.CCurrent:
					// Option prices use stockInfo.decimalPoint. MakeKehaineAsterisk then gets the
					// same sign, plus the two quote columns of this side.
					mSpread.Text = FontFormat(this.DisplayValueOnSpread(d,plusMinus,this.stockInfo.decimalPoint), ((IFontable_fs)this.FormStatus).UserFont);
					//最終行が終値で無いときの気配
					MakeKehaineAsterisk(d, plusMinus, (int) ColFormat.CallUrikehai, (int) ColFormat.CallKaikehai, row);
					break;
				case DataType.PCurrent:
					mSpread.Text = FontFormat(this.DisplayValueOnSpread(d,plusMinus,this.stockInfo.decimalPoint), ((IFontable_fs)this.FormStatus).UserFont);
					//最終行が終値で無いときの気配
					MakeKehaineAsterisk(d, plusMinus, (int) ColFormat.PutUrikehai, (int) ColFormat.PutKaikehai, row);
					break;
				case DataType.Normal:
					mSpread.Text = FontFormat(this.DisplayValueOnSpread(d,plusMinus,this.stockInfo.decimalPoint), ((IFontable_fs)this.FormStatus).UserFont);
					break;
				case DataType.Rate:
					// Change values are formatted from their own value, without plusMinus.
					mSpread.Text = FontFormat(this.DisplayPrevRatioOnSpread(d,stockInfo.decimalPoint), ((IFontable_fs)this.FormStatus).UserFont);
					break;
				case DataType.Volume:
					// Volumes are formatted with zero decimals.
					mSpread.Text = FontFormat(this.DisplayVolumeOnSpread(d, plusMinus, 0), ((IFontable_fs)this.FormStatus).UserFont);
					break;
				case DataType.FuturePrice:
					// Futures values use the underlying's decimal places from STOCK_M, not the
					// option's.
					mSpread.Text = FontFormat(this.DisplayValueOnSpread(d,plusMinus,this.mBaseCodeDecimal), ((IFontable_fs)this.FormStatus).UserFont);
					break;
				case DataType.FutureRate:
					mSpread.Text = FontFormat(this.DisplayPrevRatioOnSpread(d,mBaseCodeDecimal), ((IFontable_fs)this.FormStatus).UserFont);
					break;
				default:
					break;
			}
		}


		/// <summary>
		/// スタート開始
		/// DPFViewSuperのオーバーライド
		/// </summary>
		public override void UpdateBegin(DModel model)
		{
		}

		/// <summary>
		/// ストップ終了
		/// DPFViewSuperのオーバーライド
		/// </summary>
		public override void UpdateEnd(DModel model)
		{
			// Any exception during a stage change is swallowed, so a failing step leaves ReqFlg
			// where it was and starts no further request.
			try
			{
				//最新値受け取りリクエスト終了
				if(this.ReqFlg == 0)
				{
					//基礎情報リクエスト完了
					DPLModel	oModel = (DPLModel)(model);
					// Only the end of the option chain model finishes the stage-0 date check. The
					// request is then stopped and started again, with ReqFlg now 0.
					if(oModel.StockCode == this.FormStatus.SearchCode)
					{
						this.RequestStop();


						this.RequestStart();
					}
				}
				else
				{
					//最新値受け取りリクエスト終了
					if(model is DGPLItayoseModel)
					{
						if(this.ReqFlg == 1)
						{
							// With PlGetType "2", an empty month list or a RequestDate equal to
							// the close date hands over to LastData_Click instead of continuing.
							if(this.PlGetType == 2.ToString())
							{
								if(this.mRecieveDataList.Count == 0)
								{
									this.LastData_Click();
									return;
								}
								//前日データが取れない事もあるため
								else if(this.RequestDate == DFormatDateTime.ToString(this.mCloseDate,"yyyyMMdd"))
								{
									this.LastData_Click();
									return;
								}
							}
							//センタリング
							Centeringlbls();
							CreateRightClickMenu();
							//限月が無い場合
							if(this.mRecieveDataList.Count == 0)
							{
								// Without contract months no option data will come. The view is
								// marked ready for printing, printed at once if hidden, and the
								// toolbar is enabled again.
								this.mRecievePrintData = true;
								if (this.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) {
									DPfPrintManager printMgr = DPfPrintManager.Instance;
									printMgr.StartPrint(this);
								}
								this.FontChange();
								
								// フォーム上のボタンを有効にする
								DPfMainView oPfMainView = (DPfMainView)MdiParent;
								// After a run without months, the toolbar is enabled here.
								// Otherwise this happens when the option model ends at stage 3.
								oPfMainView.SetToolBtn(true, this.RealMode);
							}
							else
							{
								//オプションリクエスト開始
								this.RequestStart();
							}
						}
					}
					//オプション前場後場情報R開始
					else if(model is DGPLZarabaModel)
					{
						// The end of the exchange model is ignored. Only a zaraba futures model
						// advances stage 1, with the same steps as the itayose case.
						DGPLZarabaModel zara = (DGPLZarabaModel)(model);
						if(zara.StockCode != this.mExchangeCode)
						{
							if(this.ReqFlg == 1)
							{
								if(this.PlGetType == 2.ToString())
								{
									if(this.mRecieveDataList.Count == 0)
									{
										this.LastData_Click();
										return;
									}
									//前日データが取れない事もあるため
									else if(this.RequestDate == DFormatDateTime.ToString(this.mCloseDate,"yyyyMMdd"))
									{
										this.LastData_Click();
										return;
									}
								}
								//センタリング
								Centeringlbls();
								CreateRightClickMenu();
								//限月が無い場合
								if(this.mRecieveDataList.Count == 0)
								{
									this.mRecievePrintData = true;
									
									if (this.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) {
										DPfPrintManager printMgr = DPfPrintManager.Instance;
										printMgr.StartPrint(this);
									}
									this.FontChange();
									
									// フォーム上のボタンを有効にする
									DPfMainView oPfMainView = (DPfMainView)MdiParent;
									oPfMainView.SetToolBtn(true, this.RealMode);
								}
								else
								{
									//オプションリクエスト開始
									this.RequestStart();
								}
							}
						}
					}
					else if(model is DGPLBeforePriceModel)
					{
						// The strike ladder needs the previous close, so stage 2 builds
						// detailInfoList first and then starts the option chain request.
						if(this.ReqFlg == 2)
						{
							//行使価格の配列を作成する
							this.InitializeDataList();
							//オプションチェーンリクエスト開始
							this.RequestStart();
						}
					}
					else if(model is DGPLOptionModel)
					{
						if(this.ReqFlg == 3)
						{
							// Data is marked ready before the hidden-view print starts.
							this.mRecievePrintData = true;

							// Months never confirmed by the option model are removed first, so
							// combo indices and mRecieveDataList indices stay aligned.
							InitializeComboBox();	//コンボボックス初期化
							if(mCmbContractMon.Items.Count > 0)
							{
								// Setting the selection raises SelectedIndexChanged, so
								// ChgContractMon draws the chosen month.
								SelectedCmbBox();	//コンボボックスの初期選択指定
							}

							//フォームを見えなくし、印刷フォーマットとする
							if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) {
								DPfPrintManager	printMgr;
								printMgr = DPfPrintManager.Instance;
								printMgr.StartPrint(this);
							}
							
							// フォーム上のボタンを有効にする
							DPfMainView oPfMainView = (DPfMainView)MdiParent;
							oPfMainView.SetToolBtn(true, this.RealMode);
							
							// Stage 4 marks the setup as done, so later ends of the option model
							// skip this block.
							this.ReqFlg = 4;
						}

						//リアルタイムで日付が変わった場合
						if(this.ReqFlg > 1 && this.RealMode && this.mOptRequestDate != "" && this.RealDate != this.mOptRequestDate)
						{
							// From stage 2 on, in real mode, each end of the option model whose
							// date differs from RealDate calls FirstMorningDataEvent.
							this.FirstMorningDataEvent();	//限月情報発火とリセット
						}
					}

				}

			}
			catch
			{

			}
		}

		/// <summary>
		/// 該当の限月が表示限月と一致しているか
		/// </summary>
		/// <param name="month">限月文字列</param>
		/// <returns>一致しているか</returns>
		private bool CheckSameContractmonth(string month)
		{
			// The combo box shows months as formatted by CMFormat, so the raw month name is
			// formatted the same way before comparing.
			if(mCmbContractMon.Text == this.CMFormat(month))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// オプション基礎銘柄の小数点位置の割り出し
		/// </summary>
		private bool GetBaseCodeDecimal()
		{
			//システム情報データベースに接続する
			try
			{
				// A null connection returns false and leaves mBaseCodeDecimal at 0.
				using (OleDbConnection cmDb = Dorriren.Core.DSystemStatus.Instance.ADOConnectUserMDB())
				{
					if (cmDb == null) return false;

					OleDbCommand	command = cmDb.CreateCommand();
					string	query		= "Select STC.places_of_decimals ";
							query		+= "From STOCK_M As STC ";
							query		= query + "Where STC.stock_code = ? AND ";
							query		+= "STC.delete_time is Null ";

					command.CommandText = query;
					// The positional "?" parameter receives the underlying code, and a null code
					// is sent as an empty string.
					command.Parameters.AddWithValue("@stock_code", this.stockInfo.optionBaseStockCode ?? "");
					using (OleDbDataReader reader = command.ExecuteReader())
					{
						// Only the first matching row is read. With no row, or a null value, the
						// current decimals stay.
						if(reader.Read()) {
							if (! reader.IsDBNull(0)) {
								mBaseCodeDecimal = reader.GetInt32(0);
							}
						}
						reader.Close();
					}

					cmDb.Close();
				}
			}
			catch(OleDbException e)
			{
				//操作を中止する
				DSystemStatus.Instance.ErrorExitSystem(e);
				// On a database error, ErrorExitSystem is called with the exception, and the
				// method returns false.
				return false;
			}
			return true;
		}

		/// <summary>
		/// オプション基礎銘柄の子銘柄タイプ
		/// </summary>
		private bool GetBaseCodeTradeType()
		{
			//システム情報データベースに接続する
			try
			{
				// Same lookup as GetBaseCodeDecimal, reading trade_type instead.
				using (OleDbConnection cmDb = Dorriren.Core.DSystemStatus.Instance.ADOConnectUserMDB())
				{
					if (cmDb == null) return false;

				OleDbCommand	command = cmDb.CreateCommand();
				string	query		= "Select STC.trade_type ";
						query		+= "From STOCK_M As STC ";
						query		= query + "Where STC.stock_code = ? AND ";
						query		+= "STC.delete_time is Null ";

				command.CommandText = query;
				command.Parameters.AddWithValue("@stock_code", this.stockInfo.optionBaseStockCode ?? "");
				using (OleDbDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						string tradeType = "";
						if (! reader.IsDBNull(0)) { tradeType = reader.GetString(0); }
						// A null column produces a DTradeType built from an empty string. With no
						// row, the GITA default stays.
						mBaseCodeTradeType = new DTradeType(tradeType);
					}
				reader.Close();
				}

					cmDb.Close();
				}
			}
			catch(OleDbException e)
			{
				//操作を中止する
				DSystemStatus.Instance.ErrorExitSystem(e);
				return false;
			}
			return true;
		}


		/// <summary>
		/// 前日終値からATMと行使価格の配列を作成する
		/// </summary>
		private void InitializeDataList()
		{
			//前日終値が受信できているか
			foreach(OptionInfo oinfo in mRecieveDataList)
			{
				//受信していない場合、テーブルの作成不可のため、次
				if(oinfo.previousPrice == null)
				{
					// Months without a previous close get no strikes. Their detailInfoList stays
					// empty, and every per-strike handler finds no row for them.
					continue;
				}

				//ATMの値を作る
				double ISgonyu	= this.ShishaGonyu(oinfo.previousPrice.Val.Trim());

				//現在の値があればそちらを使う
				if(oinfo.currentPrice == null || oinfo.currentPrice.Val.Trim() == "")
					oinfo.priceOfATM = ISgonyu.ToString();
				else
					oinfo.priceOfATM = this.ShishaGonyu(oinfo.currentPrice.Val.Trim()).ToString();

				//最小の行使価格を計算する
				double baseNum	= ISgonyu - this.stockInfo.optionUnitWidth * 8;
				//オプション配列格納
				for(int i = 0;i < SP_MAX_NUM;i++)
				{
					// The ladder is centred on the rounded previous close, with 8 steps below it
					// and 8 above, 17 rows in all. With a close of 18130 and a width of 250, the
					// centre is 18250, the first strike 16250 and the last 20250, and the centre
					// lands on row 11, mATMRowNum's starting value. priceOfATM may follow the
					// current price instead, so the bordered row can sit off centre or on no row
					// at all.
					DetailInfo dinfo	= new DetailInfo();
					dinfo.strikePrice	= baseNum.ToString();
					oinfo.detailInfoList.Add(dinfo);
					baseNum				= baseNum + this.stockInfo.optionUnitWidth;
				}
			}
		}

		/// <summary>
		///存在しない限月を削除し、コンボボックスへ登録する
		/// </summary>
		private void InitializeComboBox()
		{
			// Each index to remove is recorded already reduced by the number of earlier removals,
			// so removing them in order hits the right entries. For flags true, false, true,
			// false, the recorded indices are 1 and 2; removing 1 and then 2 from the shrinking
			// list drops the second and fourth months.
			int i = 0;
			int j = 0;
			ArrayList	del	= new ArrayList();
			try
			{
				foreach(OptionInfo oinfo in mRecieveDataList)
				{
					if(!oinfo.isContractExit)
					{
						del.Add(i - j);
						j++;
					}
					i++;
				}

				foreach(int del_i in del)
				{
					mRecieveDataList.RemoveAt(del_i);
				}

				// The combo items follow the remaining list one to one.
				foreach(OptionInfo oinfo in mRecieveDataList)
					mCmbContractMon.Items.Add(CMFormat(oinfo.contractMonthName));
			}
			catch(Exception e)
			{
				// Any exception stops the work silently, which can leave the combo box partly
				// filled.
				e.ToString();
			}
		}

		/// <summary>
		/// 四捨五入
		/// </summary>
		private double ShishaGonyu(string price)
		{
			try
			{
				double d		= 0;
				// Rounds a price to the nearest multiple of optionUnitWidth, with halves going up.
				// With a width of 250, 18124 leaves 124 and becomes 18000, while 18125 leaves 125
				// and becomes 18250.
				double ayamari	= double.Parse(price) % stockInfo.optionUnitWidth;
				double narigawari = double.Parse(price) - ayamari;

				if(ayamari < stockInfo.optionUnitWidth/2)
				{
					d = narigawari;
				}
				else
				{
					d = narigawari + stockInfo.optionUnitWidth;
				}
				return d;
			}
			catch
			{
				// Text that does not parse, including an empty string, yields 0.
				return 0;
			}
		}

		/// <summary>
		/// コンボボックスの初期表示決定
		/// 追加：限月が登録件数以上からの指定に対して補正をもたせる
		/// </summary>
		private void SelectedCmbBox()
		{
			DPfPLOptionFormStatus fstatus = (DPfPLOptionFormStatus)FormStatus;
			int	nConMonthIndex	= fstatus.ConMonthSelectIndex;
			// A stored index that is negative or past the last item falls back to the last item.
			// With three months and a stored 5, index 2 is selected.
			if(nConMonthIndex < 0 || nConMonthIndex > mCmbContractMon.Items.Count - 1 )
				mCmbContractMon.SelectedIndex = mCmbContractMon.Items.Count - 1;
			else
				mCmbContractMon.SelectedIndex = nConMonthIndex;
		}

		/// <summary>
		/// 月の変更イベント
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">送られるイベント</param>
		private void ChgContractMon(object	sender,System.EventArgs e) { ChgContractMon(mCmbContractMon.SelectedIndex); }
		/// <summary>
		/// Redraws the whole grid for the month at index. It stores the index, clears the values,
		/// removes the old ATM border, redraws headers and lines, then writes row 1 and each strike
		/// row from the stored values. The index means the same entry in the combo box and in
		/// mRecieveDataList.
		/// </summary>
		private void ChgContractMon(int index)
		{
			mSpread.ReDraw = false;

			//インデックスがおかしいときは返却
			if(index < 0 || index > mRecieveDataList.Count - 1) return ;

			OptionInfo oinfo	= new OptionInfo();
			oinfo				= (OptionInfo)mRecieveDataList[index];
			//最終選択限月のインデックスを記憶する
			DPfPLOptionFormStatus fstatus = (DPfPLOptionFormStatus)FormStatus;
			// Saved so that ReColorFix and SelectedCmbBox return to this month.
			fstatus.ConMonthSelectIndex	= index;
			//上部を除き値を削除する
			ClearAllTheCells();

			//ATMの線を消す
			EraseATMLine(this.mATMRowNum);

			//点線を消す
			this.EraseDashLine();

			//ヘッダーの項目名を作成する
			MakeHeaderTitle();

			//罫線を入れる
			DrawOptionLines();

			//先物関係
			DisplayPartialData(oinfo.currentPrice,oinfo.previousRatio,1,(int)ColFormat.StrikePrice,DataType.FuturePrice);
			// Row 1 shows the futures change in the put change column, and the futures price just
			// before it in the strike column takes its sign from that change.
			DisplayPartialData(oinfo.previousRatio,null,1,(int)ColFormat.PutZenjitsuhi,DataType.FutureRate);

			//行使価格
			int count = 3;
			// Strike rows start at row 3, the same FIRST_ROW_INDEX the handlers use, so both
			// drawing paths put a strike on the same row.
			foreach(DetailInfo dinfo in oinfo.detailInfoList)
			{
				mSpread.Col			= (int)ColFormat.StrikePrice;
				mSpread.Row			= count;
				mSpread.ForeColor	= this.PriceForeColor;
				mSpread.BackColor	= this.PriceBackColor;

				// Strikes are formatted by GetPriceWithComma with 0 decimals.
				mSpread.Text	= FontFormat(this.GetPriceWithComma(dinfo.strikePrice,0),((IFontable_fs)this.FormStatus).UserFont);
				//ATMの位置
				if(dinfo.strikePrice == oinfo.priceOfATM)
				{
					//ATMの線を引く
					DrawATMLine(count);
					//線を消すために、ＡＴＭの行数を記録しておく
					mATMRowNum	= count;
				}
				
				//プット気配絡み
				DisplayPartialData(dinfo.putCurrentPrice,dinfo.putPreviousRatio,count,(int)ColFormat.PutGenzai,DataType.PCurrent);
				// Each cell is requested even when its value is null. DisplayPartialData skips a
				// null value, so that cell stays blank after ClearAllTheCells.
				DisplayPartialData(dinfo.putPreviousRatio,null,count,(int)ColFormat.PutZenjitsuhi,DataType.Rate);
				DisplayPartialData(dinfo.putBuySign,dinfo.putPreviousRatio,count,(int)ColFormat.PutKaikehai,DataType.Normal);
				DisplayPartialData(dinfo.putSellSign,dinfo.putPreviousRatio,count,(int)ColFormat.PutUrikehai,DataType.Normal);
				DisplayPartialData(dinfo.putHighPrice,dinfo.putPreviousRatio,count,(int)ColFormat.PutHighest,DataType.Normal);
				DisplayPartialData(dinfo.putLowPrice, dinfo.putPreviousRatio,count,(int)ColFormat.PutLowest, DataType.Normal);
				DisplayPartialData(dinfo.putVolume,dinfo.putPreviousRatio,count,(int)ColFormat.PutVolume,DataType.Volume);
				
				//コール気配絡み
				DisplayPartialData(dinfo.callCurrentPrice,dinfo.callPreviousRatio,count,(int)ColFormat.CallGenzai,DataType.CCurrent);
				DisplayPartialData(dinfo.callPreviousRatio,null,count,(int)ColFormat.CallZenjitsuhi,DataType.Rate);
				DisplayPartialData(dinfo.callSellSign,dinfo.callPreviousRatio,count,(int)ColFormat.CallUrikehai,DataType.Normal);
				DisplayPartialData(dinfo.callBuySign,dinfo.callPreviousRatio,count,(int)ColFormat.CallKaikehai,DataType.Normal);
				DisplayPartialData(dinfo.callHighPrice,dinfo.callPreviousRatio,count,(int)ColFormat.CallHighest,DataType.Normal);
				DisplayPartialData(dinfo.callLowPrice,dinfo.callPreviousRatio,count,(int)ColFormat.CallLowest, DataType.Normal);
				DisplayPartialData(dinfo.callVolume,dinfo.callPreviousRatio,count,(int)ColFormat.CallVolume,DataType.Volume);

				count++;
			}

			// The dashed line is drawn again at the saved row, after EraseDashLine removed it
			// above.
			this.RowDashLine	= fstatus.RowDashLine;
			DrawDashLine();

			this.FontChange();
			// スプレッドの描画を再開する
			mSpread.ReDraw = true;
		}

		/// <summary>
		///コンボボックスがフォーカスを得たときのイベント
		/// </summary>
		private void CmbGotFocus(object sender,System.EventArgs e)
		{
			// Records in the form status that the combo box has focus.
			DPfPLOptionFormStatus fstatus = (DPfPLOptionFormStatus)FormStatus;
			fstatus.CmbActiveFlg	= true;
		}

		/// <summary>
		///コンボボックスがフォーカスを失ったときのイベント
		/// </summary>
		private void CmbLostFocus(object sender,System.EventArgs e)
		{
			// Records in the form status that the combo box no longer has focus.
			DPfPLOptionFormStatus fstatus = (DPfPLOptionFormStatus)FormStatus;
			fstatus.CmbActiveFlg = false;
		}

		/// <summary>
		/// 値を全てクリアーする
		/// </summary>
		private void ClearAllTheCells()
		{
			//先物
			mSpread.Col						= (int)ColFormat.StrikePrice;
			// Row 1 holds only two values, the futures price and its change, so only those two
			// cells are blanked and the labels in the other row-1 cells stay.
			mSpread.Row						= 1;
			mSpread.ForeColor				= this.PriceForeColor;
			mSpread.BackColor				= this.PriceBackColor;
			mSpread.Text					= this.FontFormat("", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.PutZenjitsuhi;
			mSpread.Row						= 1;
			mSpread.ForeColor				= this.PriceForeColor;
			mSpread.BackColor				= this.PriceBackColor;
			mSpread.Text					= this.FontFormat("", ((IFontable_fs)this.FormStatus).UserFont);

			//詳細情報
			mSpread.BlockMode				= true;
			// Blanks columns 2 to 16 from row 3 down. This includes the strike column, which
			// ChgContractMon writes again.
			mSpread.Col						= (int)ColFormat.CallGenzai;
			mSpread.Col2					= mSpread.MaxCols;
			mSpread.Row						= 3;
			mSpread.Row2					= mSpread.MaxRows;
			mSpread.ForeColor				= this.PriceForeColor;
			mSpread.BackColor				= this.PriceBackColor;
			mSpread.Text					= this.FontFormat("", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.BlockMode				= false;
		}

		/// <summary>
		/// ヘッダーを作成する
		/// </summary>
		private void MakeHeaderTitle()
		{
			//全セルの色を初期化する
			mSpread.BlockMode				= true;
			// Resets the colours of both header rows before the labels are written.
			mSpread.Row						= 1;
			mSpread.Row2					= 2;
			mSpread.Col						= 1;
			mSpread.Col2					= mSpread.MaxCols;
			mSpread.ForeColor				= this.PriceForeColor;
			mSpread.BackColor				= this.PriceBackColor;
			mSpread.BlockMode				= false;

			mSpread.Row						= 1;
			mSpread.Col						= (int)ColFormat.CallGenzai;
			mSpread.Text					= this.FontFormat("コール", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.CallVolume;
			// The futures price label sits in the call volume column, just left of the strike
			// column where row 1 shows the value. Likewise, the change label sits in the put
			// latest column, just left of the change value.
			mSpread.Text					= this.FontFormat("先物価格", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.PutGenzai;
			mSpread.Text					= this.FontFormat("前日比", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.PutVolume;
			mSpread.Text					= this.FontFormat("プット", ((IFontable_fs)this.FormStatus).UserFont);

			mSpread.Row						= 2;
			mSpread.Col						= (int)ColFormat.CallGenzai;
			mSpread.Text					= this.FontFormat("最新値", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.CallZenjitsuhi;
			mSpread.Text					= this.FontFormat("前日比", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.CallUrikehai;
			mSpread.Text					= this.FontFormat("売気配", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.CallKaikehai;
			mSpread.Text					= this.FontFormat("買気配", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.CallHighest;
			mSpread.Text					= this.FontFormat("高値", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.CallLowest;
			mSpread.Text					= this.FontFormat("安値", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.CallVolume;
			mSpread.Text					= this.FontFormat("出来高", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.StrikePrice;
			mSpread.Text					= this.FontFormat("Ｓ／Ｐ", ((IFontable_fs)this.FormStatus).UserFont);		//半角から全角へ
			mSpread.Col						= (int)ColFormat.PutGenzai;
			mSpread.Text					= this.FontFormat("最新値", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.PutZenjitsuhi;
			mSpread.Text					= this.FontFormat("前日比", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.PutUrikehai;
			mSpread.Text					= this.FontFormat("売気配", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.PutKaikehai;
			mSpread.Text					= this.FontFormat("買気配", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.PutHighest;
			mSpread.Text					= this.FontFormat("高値", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.PutLowest;
			mSpread.Text					= this.FontFormat("安値", ((IFontable_fs)this.FormStatus).UserFont);
			mSpread.Col						= (int)ColFormat.PutVolume;
			mSpread.Text					= this.FontFormat("出来高", ((IFontable_fs)this.FormStatus).UserFont);
		}

		/// <summary>
		/// ATMの位置を引く罫線を作成・追加する
		/// </summary>
		private void DrawATMLine(int index)
		{
			// Draws a border in the ATM colour across columns 2 to 16 of the given row.
			// EraseATMLine removes it later, using the row saved in mATMRowNum.
			mSpread.BlockMode				= true;
			mSpread.Col						= (int)ColFormat.CallGenzai;
			mSpread.Col2					= mSpread.MaxCols;
			mSpread.Row						= index;
			mSpread.Row2					= index;
			mSpread.CellBorderType			= (short)16;
			mSpread.CellBorderColor			= this.mAtTheMoneyColor;
			mSpread.CellBorderStyle			= FPSpread.CellBorderStyleConstants.CellBorderStyleSolid;
			mSpread.Action					= FPSpread.ActionConstants.ActionSetCellBorder;
			mSpread.BlockMode				= false;
		}

		/// <summary>
		/// ATMを引いた罫線を消す
		/// </summary>
		private void EraseATMLine(int index)
		{
			// Clearing the border of the whole row also removes the strike column's frame on that
			// row, so the second block puts back the two border sides DrawOptionLines gives that
			// column.
			mSpread.BlockMode				= true;
			mSpread.Col						= (int)ColFormat.CallGenzai;
			mSpread.Col2					= mSpread.MaxCols;
			mSpread.Row						= index;
			mSpread.Row2					= index;
			mSpread.CellBorderType			= (short)0;
			mSpread.Action					= FPSpread.ActionConstants.ActionSetCellBorder;
			mSpread.BlockMode				= false;

			//Ｓ／Ｐを直す
			mSpread.BlockMode				=true;
			mSpread.Col						= (int)ColFormat.StrikePrice;
			mSpread.Col2					= (int)ColFormat.StrikePrice;
			mSpread.Row						= index;
			mSpread.Row2					= index;
			mSpread.CellBorderType			= (short)1;
            mSpread.CellBorderColor         = RuledLineColor;
			mSpread.CellBorderStyle			= FPSpread.CellBorderStyleConstants.CellBorderStyleSolid;
			mSpread.Action					= FPSpread.ActionConstants.ActionSetCellBorder;

			//右側の罫線を入れる
			mSpread.CellBorderType			= (short)2;
			mSpread.Action					= FPSpread.ActionConstants.ActionSetCellBorder;
			mSpread.BlockMode				= false;
		}

		/// <summary>
		/// オプション提示板の罫線を入れる
		/// </summary>
		private void DrawOptionLines()
		{
			//上下
			mSpread.BlockMode				= true;
			// Frames header rows 1 and 2 and the last data row from column 2 across. The strike
			// column then gets its frame from row 2 down.
			mSpread.Col						= (int)ColFormat.CallGenzai;
			mSpread.Col2					= mSpread.MaxCols;
			mSpread.Row						= 1;
			mSpread.Row2					= 1;
			mSpread.CellBorderType			= (short)8;
			mSpread.CellBorderColor			= this.RuledLineColor;
			mSpread.CellBorderStyle			= FPSpread.CellBorderStyleConstants.CellBorderStyleSolid;
			mSpread.Action					= FPSpread.ActionConstants.ActionSetCellBorder;
			mSpread.BlockMode				= false;

			mSpread.BlockMode				= true;
			mSpread.Col						= (int)ColFormat.CallGenzai;
			mSpread.Col2					= mSpread.MaxCols;
			mSpread.Row						= 2;
			mSpread.Row2					= 2;
			mSpread.CellBorderType			= (short)8;
			mSpread.CellBorderColor			= this.RuledLineColor;
			mSpread.CellBorderStyle			= FPSpread.CellBorderStyleConstants.CellBorderStyleSolid;
			mSpread.Action					= FPSpread.ActionConstants.ActionSetCellBorder;
			mSpread.BlockMode				= false;

			mSpread.BlockMode				= true;
			mSpread.Col						= (int)ColFormat.CallGenzai;
			mSpread.Col2					= mSpread.MaxCols;
			mSpread.Row						= mSpread.MaxRows;
			mSpread.Row2					= mSpread.MaxRows;
			mSpread.CellBorderType			= (short)8;
			mSpread.CellBorderColor			= this.RuledLineColor;
			mSpread.CellBorderStyle			= FPSpread.CellBorderStyleConstants.CellBorderStyleSolid;
			mSpread.Action					= FPSpread.ActionConstants.ActionSetCellBorder;
			mSpread.BlockMode				= false;

			//左右
			mSpread.BlockMode				= true;
			mSpread.Col						= (int)ColFormat.StrikePrice;
			mSpread.Col2					= (int)ColFormat.StrikePrice;
			mSpread.Row						= 2;
			mSpread.Row2					= mSpread.MaxRows;
			mSpread.CellBorderType			= (short)1;
			mSpread.CellBorderColor			= this.RuledLineColor;
			mSpread.CellBorderStyle			= FPSpread.CellBorderStyleConstants.CellBorderStyleSolid;
			mSpread.Action					= FPSpread.ActionConstants.ActionSetCellBorder;

			//右側の罫線を入れる
			mSpread.CellBorderType			= (short)2;
			mSpread.Action					= FPSpread.ActionConstants.ActionSetCellBorder;
			mSpread.BlockMode				= false;

		}

		
		/// <summary>
		/// 色再設定の下請け
		/// </summary>
		/// <param name="setupcolor">色設定</param>
		/// <param name="func">色を指定するインデックス番号</param>
		protected override	void ReColorFix(DSetupColor setupcolor,string func)
		{
			// Every colour comes from the "option" section of the colour setup, by number. Number
			// 15 is the ATM border colour that DrawATMLine uses.
			string str				= "option";

			this.PriceForeColor				= setupcolor.GetColorCode(func,str,"1");
			this.PriceBackColor				= setupcolor.GetColorCode(func,str,"2");
			this.RuledLineColor				= setupcolor.GetColorCode(func,str,"3");
			this.RateEqualForeColor			= setupcolor.GetColorCode(func,str,"4");
			this.RateEqualRevForeColor		= setupcolor.GetColorCode(func,str,"5");
			this.RateEqualRevBackColor		= setupcolor.GetColorCode(func,str,"6");
			this.RatePlusForeColor			= setupcolor.GetColorCode(func,str,"7");
			this.RatePlusRevForeColor		= setupcolor.GetColorCode(func,str,"8");
			this.RatePlusRevBackColor		= setupcolor.GetColorCode(func,str,"9");
			this.RateMinusForeColor			= setupcolor.GetColorCode(func,str,"10");
			this.RateMinusRevForeColor		= setupcolor.GetColorCode(func,str,"11");
			this.RateMinusRevBackColor		= setupcolor.GetColorCode(func,str,"12");
			this.StopHForeColor				= setupcolor.GetColorCode(func,str,"13");
			this.StopLForeColor				= setupcolor.GetColorCode(func,str,"14");
			this.mAtTheMoneyColor			= setupcolor.GetColorCode(func,str,"15");
			this.KawaseForeColor			= setupcolor.GetColorCode(func,str,"16");
			this.KawaseRevForeColor			= setupcolor.GetColorCode(func,str,"17");
			this.KawaseRevBackColor			= setupcolor.GetColorCode(func,str,"18");

			// Form, label and combo colours follow the price colours, while the exchange label
			// uses its own foreground colour.
			this.ForeColor					= this.PriceForeColor;
			this.BackColor					= this.PriceBackColor;

			mStockNameLbl.ForeColor					= this.PriceForeColor;
			mStockNameLbl.BackColor					= this.PriceBackColor;
			mCmbContractMon.BackColor		= this.PriceBackColor;
			mCmbContractMon.ForeColor		= this.PriceForeColor;

			//為替発表時間表示ラベル
			mExchangeLbl.ForeColor			= this.KawaseForeColor;
			mExchangeLbl.BackColor			= this.PriceBackColor;

			// スプレッドの描画を停止する
			mSpread.ReDraw = false;

			//セルの色を初期化する
			mSpread.Row						= -1;
			mSpread.Col						= -1;
			mSpread.BackColor				= this.PriceBackColor;
			mSpread.GrayAreaBackColor		= this.PriceBackColor;
			mSpread.SelBackColor			= this.PriceBackColor;

			MakeHeaderTitle();
			DrawOptionLines();
			DrawDashLine();

			// 選択中の限月で表示し直す
			DPfPLOptionFormStatus fstatus = (DPfPLOptionFormStatus)FormStatus;
			// Redrawing the saved month rewrites every cell in the new colours. Before any month
			// exists, the index is out of range and ChgContractMon returns early.
			this.ChgContractMon(fstatus.ConMonthSelectIndex);

			// スプレッドの描画を再開する
			mSpread.ReDraw = true;
		}

		/// <summary>
		///	クリップボードのコピー
		/// DPFViewのオーバライドサブルーチン
		/// </summary>
		public override void ClipboardCopy()
		{
			// Builds comma-separated text: one line with the date, stock name, selected month and
			// exchange label, then one line per visible grid row.
			string strRecord	= "";

			string mCodeName	= "";
			if(mCmbContractMon.Items.Count > 0)
			{
				// With no months, the month part stays empty.
				mCodeName	= mCmbContractMon.SelectedItem.ToString();
			}

			strRecord			= mDateLbl.Text + "," + mStockNameLbl.Text + "," + mCodeName + "," + mExchangeLbl.Text + "\n";

			for(int i = 1;i <= mSpread.MaxRows;i++)
			{
				// Rows of zero height are left out of the copy.
				if (mSpread.get_RowHeight(i) == 0d)
				{
					continue;
				}
				mSpread.Row		= i;
				// Column 1, the spacer, is left out, so each row yields 15 values.
				for(int j = 2;j <= mSpread.MaxCols;j++)
				{
					mSpread.Col		= j;
					strRecord		+= base.RemovalPause(mSpread.Text);
					if(j < mSpread.MaxCols)	strRecord += ",";
				}
				// Every row except the last grid row ends with a newline, so if the last row is
				// hidden the text ends with a newline.
				if(i < mSpread.MaxRows)	strRecord += "\n";
			}

			Clipboard.SetDataObject(strRecord);
		}

		/// <summary>
		/// チャート画面を開く為のイベントの登録
		/// </summary>
		protected override void ChartMenu()
		{
		}

		/// <summary>
		/// 過去チャート画面を開く為のイベントの登録
		/// </summary>
		protected override void ViewChartMenu()
		{
		}

		/// <summary>
		///ミニチャート呼び出しイベント
		/// </summary>
		private void Chart_Click(object sender,EventArgs e)
		{
		}

		/// <summary>
		///過去チャート呼び出しイベント
		/// </summary>
		private void ViewChart_Click(object sender,EventArgs e)
		{
		}
		
		/// <summary>
		/// 印刷用下請け
		/// </summary>
		protected override	void PrintPageDataExist(object sender,System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Prints the selected month's grid as one block on the current page. If the block does
			// not fit below PosY, it asks for another page instead.
			DPrintDocumentEx	myPrintDocument		= (DPrintDocumentEx)sender;
			Font	fontBody						= new Font(	PRINT_FONT, 8);
			//フォームを見えなくし、印刷フォーマットとする場合、限月、印刷限月のチェック
			if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) {
				int	contractCount = mCmbContractMon.Items.Count;
				// For a hidden view, index 5 means the last month. No months at all, or any other
				// index at or past the count, prints the no-data page.
				if (contractCount == 0 || ((PrintContractIndex != 5) && (PrintContractIndex >= contractCount))) {
					this.PrintPageDataNothing(sender, e);
					return;
				}
				if (PrintContractIndex == 5) {
					// With 3 months, 5 becomes 2.
					PrintContractIndex = contractCount - 1;
				}
				// Setting the selection redraws the grid through ChgContractMon, so the printed
				// text belongs to that month.
				mCmbContractMon.SelectedIndex = PrintContractIndex;
			}
			//印刷限月取得
			string	str = mCmbContractMon.Text;	//限月
			
			// 現在表示中の限月を印刷する
			float	fLNHead			= e.MarginBounds.Width / 15;
			// Cells are placed on a pitch of one fifteenth of the margin width, and each row
			// advances by the body font height plus 2.
			float	fLineHeight		= myPrintDocument.PrintSettings.BodyFont.GetHeight( e.Graphics ) + 2;	//行位置
			float	fRow			= myPrintDocument.PosY + fLineHeight;
			//必要な高さの計算
			float	fH1				= 0;
			fH1						+= myPrintDocument.PrintSettings.SubHeaderFont.GetHeight( e.Graphics );
			fH1						+= myPrintDocument.PrintSettings.SubHeaderFont.GetHeight( e.Graphics );
			// The space needed is two sub-header heights plus MaxRows + 1 row heights, which is 20
			// rows for the 19-row grid.
			for( int i = 1; i < mSpread.MaxRows + 2; i++ )
			{
				fH1 += fLineHeight;
			}
			//こっから本番印刷
			if(myPrintDocument.PosY + fH1 <= myPrintDocument.DrawBottom)	//onprint
			{
				if(fH1 <= myPrintDocument.DrawBottom)	//onprint
				{
					//ページヘッダーを作成.フォントはタイトルを使用.
					myPrintDocument.DrawString( e, DateLbl, myPrintDocument.PrintSettings.SubHeaderFont, Brushes.Black, e.MarginBounds.Left, myPrintDocument.PosY, new StringFormat() );
					//データ系最初の基礎銘柄と限月をセット
					myPrintDocument.DrawString( e, mStockNameLbl.Text + " " + str, myPrintDocument.PrintSettings.SubHeaderFont, Brushes.Black, this.STOCK_NAME_POS_X, myPrintDocument.PosY, new StringFormat());
					myPrintDocument.PosY		= myPrintDocument.PosY + myPrintDocument.PrintSettings.SubHeaderFont.GetHeight( e.Graphics ) + 8;

					//基本スプレットの本体の値を印刷
					for( int ipos = 1 ; ipos < mSpread.MaxRows + 1; ipos++ )
					{
						string	strDataString	= "";
						// Each cell's text is right-aligned against fLeft, which starts one pitch
						// in from the left margin and moves one pitch right per column.
						float	fLeft			= e.MarginBounds.Left + fLNHead;
						mSpread.Row				= ipos;

						for( int jpos = 2; jpos < mSpread.MaxCols + 1; jpos++)
						{
							mSpread.Col		= jpos;
							float fX		= 0;
							// Vertical rules are drawn at the strike column on every row, and at
							// the call volume column on the last row.
							if((ipos == mSpread.MaxRows && jpos == 8) || jpos == 9)
							{
								//罫線をセル毎に実装　縦
								myPrintDocument.DrawLine(e,new Pen(Brushes.Black,1),fLeft,fRow + fLineHeight + 3,fLeft,myPrintDocument.PosY + fLineHeight - 3);
							}
							SizeF	SizeStr	= e.Graphics.MeasureString( mSpread.Text, fontBody );
							fX				= fLeft - SizeStr.Width;
							strDataString	= mSpread.Text;

							//項目別印刷
							myPrintDocument.DrawString( e, strDataString, fontBody, new SolidBrush(Get_PrintForeColor(strDataString)), fX, myPrintDocument.PosY, new StringFormat() );
							fLeft			+= fLNHead;
						}
						myPrintDocument.PosY					+= fLineHeight;
						// Horizontal rules go under the two header rows, and a wider one goes
						// under the last row.
						if(ipos == 1 || ipos == 2)
						{
							//罫線をセル毎に実装　横
							myPrintDocument.DrawLine(e,new Pen(Brushes.Black,1),e.MarginBounds.Left,myPrintDocument.PosY - 3,e.MarginBounds.Right,myPrintDocument.PosY - 3);
						}
						else if(ipos == mSpread.MaxRows)
						{
							//罫線をセル毎に実装　横
							myPrintDocument.DrawLine(e,new Pen(Brushes.Black,1),e.MarginBounds.Left - 7,myPrintDocument.PosY - 3,e.MarginBounds.Right + 7,myPrintDocument.PosY - 3);
						}
						//ATMの罫線
						if(ipos == mATMRowNum)
						{
							// The row whose number equals mATMRowNum is boxed by four lines: top,
							// bottom, left and right.
							myPrintDocument.DrawLine(e,new Pen(Brushes.Black,1),e.MarginBounds.Left,myPrintDocument.PosY - fLineHeight - 3,e.MarginBounds.Right,myPrintDocument.PosY - fLineHeight - 3);
							myPrintDocument.DrawLine(e,new Pen(Brushes.Black,1),e.MarginBounds.Left,myPrintDocument.PosY - 3,e.MarginBounds.Right,myPrintDocument.PosY - 3);
							myPrintDocument.DrawLine(e,new Pen(Brushes.Black,1),e.MarginBounds.Left,myPrintDocument.PosY - 3,e.MarginBounds.Left,myPrintDocument.PosY - fLineHeight - 3);
							myPrintDocument.DrawLine(e,new Pen(Brushes.Black,1),e.MarginBounds.Right,myPrintDocument.PosY - 3,e.MarginBounds.Right,myPrintDocument.PosY - fLineHeight - 3);
						}
					}
					// The whole grid fit on this page, so printing ends.
					e.HasMorePages = false;
				}
			}
			else
			{
				// When the block does not fit, nothing is drawn, and another page is requested, on
				// which the document's page handler runs again.
				e.HasMorePages = true;
			}
		}

		/// <summary>
		/// データなし用印刷下請け
		/// </summary>
		protected override	void PrintPageDataNothing(object sender,System.Drawing.Printing.PrintPageEventArgs e)
		{
			DPrintDocumentEx	myPrintDocument		= (DPrintDocumentEx)sender;
			// Each line advances by the body font height plus 5.
			float	fLineWidth				= myPrintDocument.PrintSettings.BodyFont.GetHeight( e.Graphics ) + 5;
			string	str						= "";
			//必要な高さの計算
			float	fH1						= 0;
			fH1								+= myPrintDocument.PrintSettings.SubHeaderFont.GetHeight( e.Graphics );
			fH1								+= fLineWidth * 2;
			// Prints the date, the stock name and the no-data message between two rules if they
			// fit above the bottom margin. str stays empty, so no month follows the name.
			if(myPrintDocument.PosY + fH1 < e.MarginBounds.Bottom)//y位置の計算
			{
				//ページヘッダーを作成.フォントはタイトルを使用.
				myPrintDocument.DrawString( e, GetJpnsDateStyle(mPastDate), myPrintDocument.PrintSettings.SubHeaderFont, Brushes.Black, e.MarginBounds.Left, myPrintDocument.PosY, new StringFormat() );
				//データ系最初の基礎銘柄と限月をセット
				myPrintDocument.DrawString( e, mStockNameLbl.Text + " " + str, myPrintDocument.PrintSettings.SubHeaderFont, Brushes.Black, this.STOCK_NAME_POS_X, myPrintDocument.PosY, new StringFormat());
				myPrintDocument.PosY					= myPrintDocument.PosY + myPrintDocument.PrintSettings.SubHeaderFont.GetHeight( e.Graphics ) + 8;
				//罫線をセル毎に実装
				myPrintDocument.DrawLine(e, new Pen(Brushes.Black, 1), e.MarginBounds.Left           , myPrintDocument.PosY + -3, e.MarginBounds.Right    , myPrintDocument.PosY + -3);
				//何もとらないときの中央寄せ印刷
				SizeF	SizeStr		= e.Graphics.MeasureString( MES_DATA_NONE, myPrintDocument.PrintSettings.BodyFont );
				// The message is centred on the full paper width.
				float	fX			= myPrintDocument.DefaultPageSettings.PaperSize.Width/2 - SizeStr.Width/2;  // 文字列の開始位置
				myPrintDocument.DrawString( e, MES_DATA_NONE, myPrintDocument.PrintSettings.SubHeaderFont, Brushes.Black, fX, myPrintDocument.PosY, new StringFormat() );
				myPrintDocument.PosY					= myPrintDocument.PosY + fLineWidth;
				//罫線をセル毎に実装
				myPrintDocument.DrawLine(e, new Pen(Brushes.Black, 1), e.MarginBounds.Left - 7    , myPrintDocument.PosY + -3, e.MarginBounds.Right  + 7   , myPrintDocument.PosY + -3);
				e.HasMorePages = false;
			}
			else
			{
				e.HasMorePages = true;
			}
		}

		/// <summary>
		/// 再リクエストイベントハンドラ
		/// </summary>
		/// <param name="model">モデル</param>
		public override void RequestTimeOut(DModel model)
		{
			// Only timeouts of DPLModel models ask the user. Choosing Cancel prints a hidden view
			// with the data received so far, enables the toolbar and removes the model; choosing
			// Retry does nothing further here.
			if(model is DPLModel)
			{
				DPLModel cModel = (DPLModel)model;

				DialogResult result = DSystemStatus.Instance.ShowMessage(this.Text + "\nリクエストタイムアウト\nトライしますか？", Application.ProductName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Cancel)
				{
					// フォームを見えなくし、印刷フォーマットとする
					if (this.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
					{
						mRecievePrintData = true;

						DPfPrintManager	printMgr;
						printMgr		= DPfPrintManager.Instance;
						printMgr.StartPrint(this);
					}
					
					// フォーム上のボタンを有効にする
					DPfMainView oPfMainView = (DPfMainView)MdiParent;
					oPfMainView.SetToolBtn(true, this.RealMode);

					this.RemoveModel(model);
				}
			}

		}

		/// <summary>
		/// 点線の編集（スプレッドのイベントハンドラ）
		/// </summary>
		protected override void SpreadMouseMove(System.Object eventSender, AxFPSpread._DSpreadEvents_MouseMoveEvent eventArgs)
		{
			// Moves with any button value above 1 are ignored.
			if(eventArgs.button > 1)
			{
				return;
			}
			else
			{
				// While dragging, the dashed line follows the border under the pointer, but never
				// to row 0 or below, the last row, its current row, the ATM row or the row just
				// above the ATM row. With the ATM on row 11, rows 9 and 12 are accepted, while
				// rows 10 and 11 are refused.
				if(DashLineDrag && eventArgs.button == 1)
				{
					//マウス位置の行を取得する
					int newRow = GetSpreadBorderNo((int)eventArgs.y);

					//現状維持は破棄
					if(newRow > 0 && newRow != this.RowDashLine && newRow < mSpread.MaxRows && this.mATMRowNum != newRow)
					{
						//最低でも１行はATMより小さく無いと駄目にする
						if((this.mATMRowNum - 1) > newRow || this.mATMRowNum < newRow)
						{
							EraseDashLine();
							//編集先の行記録
							this.RowDashLine = newRow;
							DrawDashLine();
						}
					}
				}
				else
				{
					// Without a drag, the row-resize cursor shows when the pointer is over the
					// dashed line. Elsewhere the arrow shows, and the drag flag is cleared.
					if(CheckSpreadBorderDragStart(this.RowDashLine,(int)eventArgs.y))
					{
						//罫線上に居る時はドラッグのイメージ
						mSpread.CursorType = FPSpread.CursorTypeConstants.CursorTypeDefault;
                        mSpread.CursorStyle = FPSpread.CursorStyleConstants.CursorStyleDefRowResize;
					}
					else
					{
						//それ以外はデフォルト
                        mSpread.CursorType = FPSpread.CursorTypeConstants.CursorTypeDefault;
                        mSpread.CursorStyle = FPSpread.CursorStyleConstants.CursorStyleArrow;
						DashLineDrag = false;
					}
				}
			}
		}

		#region IMasterUpdateable メンバ

		/// <summary>
		/// Explicit interface member that forwards to this class's MasterUpdate method.
		/// </summary>
		void IMasterUpdateable.MasterUpdate(object e)
		{
			MasterUpdate(e);
		}
		#endregion
	}
}
