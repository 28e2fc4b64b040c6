/*
 * Shows a futures product's prices per contract month and trading session in an 11-column spread
 * grid. The grid has a header row, one row per contract month, and a bottom row that collects
 * session volume totals and Hana values. Requests go out in stages: CreateRequestContext advances
 * ReqFlg from -1 up to 3, and UpdateEnd calls RequestStart again when a stage's model completes.
 * Model callbacks store each value in the ItayoseInfo entry of mRecieveDataList with the matching
 * contractIndex, and repaint only the affected cell once ReqFlg is above 1. Full redraws rebuild
 * the grid from those entries, optionally converted to the unit pair's scale in UnitMode.
 * Printing, colour reload and the right-click menus reuse the same grid contents.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using FPSpread;
using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
	/// <summary>
	/// P/L(Spread)表示View（板寄せ）のクラス
	/// </summary>
	public class DPfPLItayoseView : DPfPLView, IMasterUpdateable
	{
		/// <summary>
		/// Values are the spread's 1-based column numbers and are cast to int to position cells.
		/// Column 1 (Dummy) is the narrow spacer and also serves as the "no earlier session" result
		/// of GetPreviousBasetsu. Dekidaka equals SPREAD_COL_COUNT, so the volume column is the
		/// last one. MakeHeaderTitle writes a caption over each of columns 2 to 11.
		/// </summary>
		private enum ColFormat
		{
			Dummy = 1,
			Gengetsu = 2,
			Zenjitsu = 3,
			Morning1 = 4,
			Morning2 = 5,
			Morning3 = 6,
			After1 = 7,
			After2 = 8,
			After3 = 9,
			Zenjitsuhi = 10,
			Dekidaka = 11,
		}
		/// <summary>
		/// Picks which ItayoseInfo field StoreData fills (only Agree, Temp and Hana select a field)
		/// and how DisplayValue formats a cell. Dummy is passed to StoreData for the change and
		/// volume columns, whose target fields do not depend on the type.
		/// </summary>
		private enum DataType
		{
			Agree,
			Temp,
			Rate,
			Volume,
			Hana,
			PrePrice,
			Dummy,
		}

		private const int HEADER_ROW_INDEX = 1;
		private const int FIRST_ROW_INDEX = 2;

		//フッターの位置
		private const int FOOTER_ROW_INDEX = 1;

		/// <summary>
		/// Equals both MaxCols and the Dekidaka column number; the print layout divides the page
		/// width by it to get equal column widths.
		/// </summary>
		private const int SPREAD_COL_COUNT = 11;

		/// <summary>
		/// Holds everything received for one grid row. Entries with contractIndex 1..n are contract
		/// months drawn on spread row contractIndex + 1, because row 1 is the header. The single
		/// entry with contractIndex 0 has an empty name, is drawn on the last row (MaxRows), and
		/// receives the session volume totals in its morning/after fields. For each session the
		/// plain field holds the agreed value, which takes priority over the Temp/Hana pair when
		/// drawing.
		/// </summary>
		private class ItayoseInfo
		{
			/// <summary>
			/// 0 marks the bottom total entry; contract months are numbered from 1 and are matched
			/// against each record's ContractMonthIndex.
			/// </summary>
			public int contractIndex = 0;
			public string contractName = "";
			/// <summary>
			/// Latest change record from NetChgCallBack. Its value's sign also chooses the colour
			/// of this row's agreed prices and volume.
			/// </summary>
			public DPLModel.DPLDetails previousRate = null;
			public DPLModel.DPLDetails morning1 = null;
			public DPLModel.DPLDetails morning1Temp = null;
			public DPLModel.DPLDetails morning1Hana = null;
			public DPLModel.DPLDetails morning2 = null;
			public DPLModel.DPLDetails morning2Temp = null;
			public DPLModel.DPLDetails morning2Hana = null;
			public DPLModel.DPLDetails morning3 = null;
			public DPLModel.DPLDetails morning3Temp = null;
			public DPLModel.DPLDetails morning3Hana = null;
			public DPLModel.DPLDetails after1 = null;
			public DPLModel.DPLDetails after1Temp = null;
			public DPLModel.DPLDetails after1Hana = null;
			public DPLModel.DPLDetails after2 = null;
			public DPLModel.DPLDetails after2Temp = null;
			public DPLModel.DPLDetails after2Hana = null;
			public DPLModel.DPLDetails after3 = null;
			public DPLModel.DPLDetails after3Temp = null;
			public DPLModel.DPLDetails after3Hana = null;
			/// <summary>
			/// Contract-wide volume total, shown in the last column of this entry's row.
			/// </summary>
			public DPLModel.DPLDetails volume = null;
			/// <summary>
			/// Previous-day record from the before-price model. On the contractIndex 0 entry it
			/// carries the previous-day volume instead (see ZenjitsuVolume).
			/// </summary>
			public DPLBeforePriceModel.DPLDetails previousPrice = null;
		}

		/// <summary>
		///  コンストラクタ
		/// </summary>
		/// <param name="fstatus">FormStatus</param>
		public DPfPLItayoseView(DFormStatus fstatus) : base(fstatus)
		{
			// DoSpreadInit must run before any drawing. CreateVolumeList then inserts the index-0
			// entry at the front of mRecieveDataList before any contract entries are appended
			// after it.
			DoSpreadInit();
			CreateVolumeList();
			DoUnitMagunificationInit();
			this.mUnitPairStockDecimalPoint = GetUnitPairStockDecimalPoint(this.stockInfo.unitPairStockCode);

			// In real-time mode the contract rows are built up front from the stored
			// contract-month list. In past-date mode the ContractMonth callback adds them one by
			// one as data arrives.
			if (RealMode) CreateContractMonthList();

			FormResize(true);
			Refresh();
		}

		/// <summary>
		/// スプレッド初期化
		/// </summary>
		public override void DoSpreadInit()
		{
			// Lays out a placeholder 10-row grid; InitializeSpread resizes the rows once the
			// number of entries is known. Properties set while BlockMode is true apply to the
			// whole Col..Col2, Row..Row2 range. Each block is therefore opened, has its range and
			// properties set, and is closed again before single cells are written.
			mSpread.Location = new System.Drawing.Point(4, mStockNameLbl.Bottom + 10);

			//ウィンドウスクロール時、固定表示する行数
			mSpread.RowsFrozen = 1;

			//スプレッドに表示されるカラム数
			mSpread.MaxCols = SPREAD_COL_COUNT;

			//スプレッドに表示される行数
			mSpread.MaxRows = 10;

			//スプレッド全セルのプロパティを正しく設定するため
			mSpread.BlockMode = true;
			mSpread.Col = 1;
			mSpread.Row = 1;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row2 = mSpread.MaxRows;

			//フォント設定
			mSpread.FontSize = 12f;

			//カラム幅の初期化
			mSpread.set_ColWidth(-1, GetSprColWidth());

			//高さ
			mSpread.set_RowHeight(-1, 10.5);
			// Set after the all-columns width so the spacer column 1 (ColFormat.Dummy) ends up
			// narrow instead of taking the general width.
			mSpread.set_ColWidth(1, 0.5);
			mSpread.BlockMode = false;

			//行名を表示する列の初期化
			mSpread.BlockMode = true;
			// Column 2 carries the contract-month names and the header captions, centred.
			mSpread.Col = 2;
			mSpread.Col2 = 2;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.CellType = CellTypeConstants.CellTypeStaticText;
            mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignCenter;
			mSpread.BlockMode = false;

			//データを表示する列の初期化
			mSpread.BlockMode = true;
			// Columns 3 to 11 hold numbers and are right-aligned so digits line up.
			mSpread.Col = 3;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.CellType = CellTypeConstants.CellTypeStaticText;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;
		}

		/// <summary>
		/// スプレッド初期化（データ受信後）
		/// </summary>
		private void InitializeSpread()
		{
			// One row per entry plus the header. For example, three contract months plus the
			// index-0 entry give Count 4 and MaxRows 5: contracts sit on rows 2 to 4 and the total
			// row on 5.
			mSpread.MaxRows = mRecieveDataList.Count + 1;

			mSpread.BlockMode = true;
			mSpread.Col = 1;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;
			// The font size follows the user's chosen font and replaces the fixed 12 set at
			// construction.
			mSpread.FontSize = (((IFontable_fs)FormStatus).UserFont).Size;
			//行名を表示する列の初期化
			mSpread.Col = 2;
			mSpread.Col2 = 2;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;
            mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignCenter;
			//データを表示する列の初期化
			mSpread.Col = 3;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;

			mSpread.BlockMode = false;
		}

		/// <summary>
		/// 子Viewの初期化
		/// </summary>
		protected override void InitializeChildView()
		{
			CreateVolumeList();
			if (RealMode) CreateContractMonthList();
		}

		/// <summary>
		///  ラベルの位置を調整する
		/// </summary>
		protected override void Centeringlbls()
		{
			// ユニット倍率設定
			base.Centeringlbls();
			// The unit check box may not exist for this product. Its font is changed only for a
			// positive unit magnification other than 1, and it takes the date label's current
			// size.
			if (this.mUnitCheckBox == null)
				return;
			if (this.stockInfo.unitMagnification > 0 && this.stockInfo.unitMagnification != 1)
				this.mUnitCheckBox.Font = new Font("MS UI Gothic", this.mDateLbl.Font.Size, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
		}

		/// <summary>
		/// リクエストのコンテキストを作成する
		/// </summary>
		/// <param name="requestContextArray">各リクエストのコンテキストが格納されているリスト</param>
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			// Each call builds the requests for one stage and advances ReqFlg; UpdateEnd calls
			// RequestStart again to reach the next stage. Stage -1 handles a close date before 1
			// January 1900, such as an unset DateTime: it requests the searched code alone and
			// returns. Otherwise it drops straight to stage 0 in the same call.
			DateTime pastCloseDate = new DateTime(1900, 1, 1);
			if (ReqFlg == -1)
			{
				if (mCloseDate < pastCloseDate)
				{
					DGPLRequestContext reqContext = new DGPLRequestContext();
					reqContext.ReqType = "Price-Start";
					reqContext.StockCode = FormStatus.SearchCode;
					requestContextArray.Add(reqContext);
					// This probe request's model is set up while ReqFlg is 0, so only its date
					// callbacks are attached. UpdateEnd restarts the sequence when it completes.
					ReqFlg = 0;
					return;
				}
				else
				{
					ReqFlg = 0;
				}
			}

			if (RealMode)
			{
				if (0 == ReqFlg) //当日のびょうしLj[KXg
				{
					DGPLRequestContext reqContext = new DGPLRequestContext();
					reqContext.ReqType = "Price-Start";
					// Real-time stage 0 subscribes to the exchange code, to the unit pair's
					// exchange code when it differs, and to the searched product. In hidden mode
					// only this first request is one-shot.
					reqContext.StockCode = mExchangeCode;

					if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) //printの場合
						reqContext.OneShotFlg = true;

					requestContextArray.Add(reqContext);

					// Skips a second subscription when both exchange codes are equal. SetUpModel
					// then hooks both sets of exchange handlers onto the one model.
					if (mExchangeCode != stockInfo.exchangeCode)
					{
						reqContext = new DGPLRequestContext();
						reqContext.ReqType = "Price-Start";
						reqContext.StockCode = stockInfo.exchangeCode;

						requestContextArray.Add(reqContext);
					}

					reqContext = new DGPLRequestContext();
					reqContext.ReqType = "Price-Start";
					reqContext.StockCode = FormStatus.SearchCode;

					requestContextArray.Add(reqContext);
					ReqFlg = 1;
				}
				else if (1 == ReqFlg) //直近営業日の終値先物リクエスト
				{
					//商品リストが１つのときは直近営業日のデータは請求しない
					if (mRecieveDataList.Count > 1)
					{
						// An empty RequestDate returns without advancing ReqFlg, so the next call
						// repeats stage 1.
						if (RequestDate == "")
							return;

						DGPLRequestContextBeforePrice request = new DGPLRequestContextBeforePrice();
						request.ReqType = "lastclose3";
						request.StockCode = FormStatus.SearchCode;
						request.TargetDate = RequestDate;
						request.OneShotFlg = true;

						requestContextArray.Add(request);
					}

					// Advances to stage 2 whether or not the last-close request was added.
					ReqFlg = 2;
				}
				else if (2 == ReqFlg) //直近営業日の終値外部指標リクエスト
				{
					// Asks for the exchange value on mPreviousDate, which ZenjitsuDate filled from
					// the before-price reply. CreateModel marks the resulting model UnitPastFlg
					// when ReqFlg is already 3.
					DGPLRequestContext reqContext = new DGPLRequestContext();
					reqContext.ReqType = "PastPrice";
					reqContext.StockCode = stockInfo.exchangeCode;//外部指標のコードから検索
					reqContext.TargetDate = mPreviousDate;
					reqContext.OneShotFlg = true;

					requestContextArray.Add(reqContext);

					ReqFlg = 3;
				}
			}
			else //引数にPL_LAST_CLOSE日以前の過去日が指定された時
			{
				if (0 == ReqFlg)//指定日のびょうしLj[KXg
				{
					// Past-date stage 0 requests the product's prices for PastDate, passing
					// PlGetType so the server knows which kind of past data to return.
					DGPLRequestContext reqContext = new DGPLRequestContext();
					reqContext.ReqType = "PastPrice";
					reqContext.StockCode = FormStatus.SearchCode;//商品
					reqContext.TargetDate = PastDate;
					reqContext.OneShotFlg = true;
                    reqContext.PLGetType = PlGetType;

					requestContextArray.Add(reqContext);

					ReqFlg = 1;
				}
				else if (1 == ReqFlg) //指定日の終値先物リクエスト
				{
					//商品リストが１つのときは「指定日の翌日」のデータは請求しない
					if (mRecieveDataList.Count > 1)
					{
						// Past-date stage 1 runs only when contract rows exist. It fetches the
						// exchange value for PastDate together with the last-close prices for
						// RequestDate.
						DGPLRequestContext reqContext = new DGPLRequestContext();
						reqContext.ReqType = "PastPrice";
						reqContext.StockCode = stockInfo.exchangeCode;//外部指標のコードから検索
						reqContext.TargetDate = PastDate;
						reqContext.OneShotFlg = true;

						requestContextArray.Add(reqContext);

						DGPLRequestContextBeforePrice request = new DGPLRequestContextBeforePrice();
						request.ReqType = "lastclose3";
						request.StockCode = FormStatus.SearchCode;//商品
						request.TargetDate = RequestDate;//当日
						request.OneShotFlg = true;

						requestContextArray.Add(request);
					}

					ReqFlg = 2;
				}
				else if (2 == ReqFlg) //直近営業日の終値外部指標リクエスト
				{
					DGPLRequestContext reqContext = new DGPLRequestContext();
					reqContext.ReqType = "PastPrice";
					reqContext.StockCode = stockInfo.exchangeCode;//外部指標のコードから検索
					reqContext.TargetDate = mPreviousDate;
					reqContext.OneShotFlg = true;

					requestContextArray.Add(reqContext);

					ReqFlg = 3;
				}
			}
		}

		/// <summary>
		/// 受信データの内容に応じてModelオブジェクトを作成する。
		/// </summary>
		/// <param name="req">送信したリクエストのコンテキスト。送信時にmRequestRequestIDが空だった場合はその部分が設定された状態で引き渡される。</param>
		/// <returns>作成されたModel</returns>
		protected override DModel CreateModel(DRequestContext req)
		{
			// Routing depends only on the stock code. Either exchange code yields a zaraba model,
			// and any other DGPLRequestContext is treated as the product's itayose data. Any other
			// context type gives null.
			if (req is DGPLRequestContext)
			{
				if (((DGPLRequestContext)req).StockCode == mExchangeCode || ((DGPLRequestContext)req).StockCode == stockInfo.exchangeCode)
				{
					DGPLZarabaModel model = new DGPLZarabaModel(req);
					// Flags the exchange model from the last stage so SetUpModel attaches
					// UnitExPreviousValue instead of the live handlers.
					if (ReqFlg == 3) model.UnitPastFlg = true;
					return model;
				}
				else
					return new DGPLItayoseModel(req);
			}
			else if (req is DGPLRequestContextBeforePrice)
				return new DGPLBeforePriceModel(req);
			else
				return null;
		}


		/// <summary>
		/// モデルを特定のViewと結び付ける
		/// </summary>
		/// <param name="model">結び付け対象のモデル</param>
		protected override void SetUpModel(DModel model)
		{
			// The handlers attached depend on ReqFlg at setup time. At 0, the close-date probe,
			// only the date callbacks are hooked. UnSetUpModel mirrors these branches, so every
			// handler added here must be removed there in the same form.
			if (ReqFlg == 0)
			{
				if (model is DGPLItayoseModel)
				{
					DGPLItayoseModel plitayoseModel = (DGPLItayoseModel)model;
					plitayoseModel.DateCallBack11 += DataDate;
					plitayoseModel.DateCallBack12 += DataDate;
					plitayoseModel.DateCallBack13 += DataDate;
					plitayoseModel.DateCallBack21 += DataDate;
					plitayoseModel.DateCallBack22 += DataDate;
					plitayoseModel.DateCallBack23 += DataDate;
				}
			}
			else
			{
				if (model is DGPLItayoseModel)
				{
					DGPLItayoseModel plitayoseModel = (DGPLItayoseModel)model;
					plitayoseModel.DateCallBack11 += DataDate;
					plitayoseModel.DateCallBack12 += DataDate;
					plitayoseModel.DateCallBack13 += DataDate;
					plitayoseModel.DateCallBack21 += DataDate;
					plitayoseModel.DateCallBack22 += DataDate;
					plitayoseModel.DateCallBack23 += DataDate;

					// TimeCallBackVolTotal and TimeCallBackMatchVolTotal share DataTime with the
					// per-session time callbacks.
					plitayoseModel.TimeCallBack11 += DataTime;
					plitayoseModel.TimeCallBack12 += DataTime;
					plitayoseModel.TimeCallBack13 += DataTime;
					plitayoseModel.TimeCallBack21 += DataTime;
					plitayoseModel.TimeCallBack22 += DataTime;
					plitayoseModel.TimeCallBack23 += DataTime;
					plitayoseModel.TimeCallBackVolTotal += DataTime;
					plitayoseModel.TimeCallBackMatchVolTotal += DataTime;
					plitayoseModel.ContractMonthCallBack += ContractMonth;
					plitayoseModel.NetChgCallBack += ZenjitsuHi;

					// Each session callback goes to a handler that fixes the column: suffixes 11
					// to 13 map to Morning1 to Morning3, and 21 to 23 to After1 to After3.
					plitayoseModel.CurrentPriceCallBack11 += Morning1Price;
					plitayoseModel.CurrentPriceCallBack12 += Morning2Price;
					plitayoseModel.CurrentPriceCallBack13 += Morning3Price;
					plitayoseModel.CurrentPriceCallBack21 += After1Price;
					plitayoseModel.CurrentPriceCallBack22 += After2Price;
					plitayoseModel.CurrentPriceCallBack23 += After3Price;

					plitayoseModel.VolumeTotalContractCallBack += VolumeTotalContract;
					plitayoseModel.VolumeTotalSetuCallBack11 += Morning1VolumeTotal;
					plitayoseModel.VolumeTotalSetuCallBack12 += Morning2VolumeTotal;
					plitayoseModel.VolumeTotalSetuCallBack13 += Morning3VolumeTotal;
					plitayoseModel.VolumeTotalSetuCallBack21 += After1VolumeTotal;
					plitayoseModel.VolumeTotalSetuCallBack22 += After2VolumeTotal;
					plitayoseModel.VolumeTotalSetuCallBack23 += After3VolumeTotal;

					plitayoseModel.HanaCallBack11 += Morning1Hana;
					plitayoseModel.HanaCallBack12 += Morning2Hana;
					plitayoseModel.HanaCallBack13 += Morning3Hana;
					plitayoseModel.HanaCallBack21 += After1Hana;
					plitayoseModel.HanaCallBack22 += After2Hana;
					plitayoseModel.HanaCallBack23 += After3Hana;

					plitayoseModel.TempAgreementCallBack11 += Morning1TempAgree;
					plitayoseModel.TempAgreementCallBack12 += Morning2TempAgree;
					plitayoseModel.TempAgreementCallBack13 += Morning3TempAgree;
					plitayoseModel.TempAgreementCallBack21 += After1TempAgree;
					plitayoseModel.TempAgreementCallBack22 += After2TempAgree;
					plitayoseModel.TempAgreementCallBack23 += After3TempAgree;

					// A new EventHandler wrapper is added here, and UnSetUpModel removes an equal
					// wrapper. This works because delegates compare equal by target and method.
					plitayoseModel.DayChanged += new EventHandler(DayChange);
				}
				else if (model is DGPLZarabaModel)
				{
					DGPLZarabaModel model2 = (DGPLZarabaModel)model;
					// The live exchange time and value handlers attach only to the non-past model
					// for mExchangeCode.
					if (model2.StockCode == mExchangeCode && !model2.UnitPastFlg)
					{
						model2.TimeCallBack += new DPLModel.PLDetailsDelegate(this.ExchangeTime);
						model2.CurrentPriceCallBack += new DPLModel.PLDetailsDelegate(this.ExchangeValue);
					}
					// A model whose code is also the unit pair's exchange code gets one more
					// handler. The past-date variant stores the value for later instead of
					// redrawing.
					if (model2.StockCode == stockInfo.exchangeCode && stockInfo.exchangeCode != "")
					{
						if (!model2.UnitPastFlg)
							model2.CurrentPriceCallBack += new DPLModel.PLDetailsDelegate(this.UnitExValue);
						else
							model2.CurrentPriceCallBack += new DPLModel.PLDetailsDelegate(this.UnitExPreviousValue);
					}
				}
				else if (model is DGPLBeforePriceModel)
				{
					// Before-price data supplies the previous business date, the previous price
					// per contract, and the previous volume.
					DGPLBeforePriceModel modelBefore = (DGPLBeforePriceModel)model;
					modelBefore.BeforePriceDateCallBack += ZenjitsuDate;
					modelBefore.BeforePriceCallBack += ZenjitsuPrice;
					modelBefore.BeforeVolumeCallBack += ZenjitsuVolume;
				}
			}
		}


		/// <summary>
		/// SetUpModel の取り消し
		/// </summary>
		/// <param name="model">解除対象のモデル</param>
		protected override void UnSetUpModel(DModel model)
		{
			// Mirror of SetUpModel that must stay in step with it, branch for branch and handler
			// for handler.
			if (ReqFlg == 0)
			{
				if (model is DGPLItayoseModel)
				{
					DGPLItayoseModel plitayoseModel = (DGPLItayoseModel)model;
					plitayoseModel.DateCallBack11 -= DataDate;
					plitayoseModel.DateCallBack12 -= DataDate;
					plitayoseModel.DateCallBack13 -= DataDate;
					plitayoseModel.DateCallBack21 -= DataDate;
					plitayoseModel.DateCallBack22 -= DataDate;
					plitayoseModel.DateCallBack23 -= DataDate;
				}
			}
			else
			{
				if (model is DGPLItayoseModel)
				{
					DGPLItayoseModel plitayoseModel = (DGPLItayoseModel)model;
					plitayoseModel.DateCallBack11 -= DataDate;
					plitayoseModel.DateCallBack12 -= DataDate;
					plitayoseModel.DateCallBack13 -= DataDate;
					plitayoseModel.DateCallBack21 -= DataDate;
					plitayoseModel.DateCallBack22 -= DataDate;
					plitayoseModel.DateCallBack23 -= DataDate;

					plitayoseModel.TimeCallBack11 -= DataTime;
					plitayoseModel.TimeCallBack12 -= DataTime;
					plitayoseModel.TimeCallBack13 -= DataTime;
					plitayoseModel.TimeCallBack21 -= DataTime;
					plitayoseModel.TimeCallBack22 -= DataTime;
					plitayoseModel.TimeCallBack23 -= DataTime;
					plitayoseModel.TimeCallBackVolTotal -= DataTime;
					plitayoseModel.TimeCallBackMatchVolTotal -= DataTime;
					plitayoseModel.ContractMonthCallBack -= ContractMonth;
					plitayoseModel.NetChgCallBack -= ZenjitsuHi;

					plitayoseModel.CurrentPriceCallBack11 -= Morning1Price;
					plitayoseModel.CurrentPriceCallBack12 -= Morning2Price;
					plitayoseModel.CurrentPriceCallBack13 -= Morning3Price;
					plitayoseModel.CurrentPriceCallBack21 -= After1Price;
					plitayoseModel.CurrentPriceCallBack22 -= After2Price;
					plitayoseModel.CurrentPriceCallBack23 -= After3Price;

					plitayoseModel.VolumeTotalContractCallBack -= VolumeTotalContract;
					plitayoseModel.VolumeTotalSetuCallBack11 -= Morning1VolumeTotal;
					plitayoseModel.VolumeTotalSetuCallBack12 -= Morning2VolumeTotal;
					plitayoseModel.VolumeTotalSetuCallBack13 -= Morning3VolumeTotal;
					plitayoseModel.VolumeTotalSetuCallBack21 -= After1VolumeTotal;
					plitayoseModel.VolumeTotalSetuCallBack22 -= After2VolumeTotal;
					plitayoseModel.VolumeTotalSetuCallBack23 -= After3VolumeTotal;

					plitayoseModel.HanaCallBack11 -= Morning1Hana;
					plitayoseModel.HanaCallBack12 -= Morning2Hana;
					plitayoseModel.HanaCallBack13 -= Morning3Hana;
					plitayoseModel.HanaCallBack21 -= After1Hana;
					plitayoseModel.HanaCallBack22 -= After2Hana;
					plitayoseModel.HanaCallBack23 -= After3Hana;

					plitayoseModel.TempAgreementCallBack11 -= Morning1TempAgree;
					plitayoseModel.TempAgreementCallBack12 -= Morning2TempAgree;
					plitayoseModel.TempAgreementCallBack13 -= Morning3TempAgree;
					plitayoseModel.TempAgreementCallBack21 -= After1TempAgree;
					plitayoseModel.TempAgreementCallBack22 -= After2TempAgree;
					plitayoseModel.TempAgreementCallBack23 -= After3TempAgree;

					plitayoseModel.DayChanged -= new EventHandler(DayChange);
				}
				else if (model is DGPLZarabaModel)
				{
					DGPLZarabaModel model2 = (DGPLZarabaModel)model;
					if (model2.StockCode == mExchangeCode && !model2.UnitPastFlg)
					{
						model2.TimeCallBack -= new DPLModel.PLDetailsDelegate(this.ExchangeTime);
						model2.CurrentPriceCallBack -= new DPLModel.PLDetailsDelegate(this.ExchangeValue);
					}
					if (model2.StockCode == stockInfo.exchangeCode && stockInfo.exchangeCode != "")
					{
						if (!model2.UnitPastFlg)
							model2.CurrentPriceCallBack -= new DPLModel.PLDetailsDelegate(this.UnitExValue);
						else
							model2.CurrentPriceCallBack -= new DPLModel.PLDetailsDelegate(this.UnitExPreviousValue);
					}
				}
				else if (model is DGPLBeforePriceModel)
				{
					DGPLBeforePriceModel modelBefore = (DGPLBeforePriceModel)model;
					modelBefore.BeforePriceDateCallBack -= ZenjitsuDate;
					modelBefore.BeforePriceCallBack -= ZenjitsuPrice;
					modelBefore.BeforeVolumeCallBack -= ZenjitsuVolume;
				}
			}
		}

		/// <summary>
		/// 限月情報
		/// </summary>
		private void ContractMonth(object sender, DPLModel.DPLDetails d)
		{
			// Only past-date mode builds rows from incoming data; real-time mode already built
			// them in CreateContractMonthList. A record whose index and trimmed name both match an
			// existing entry is ignored, so repeats add no rows. Index 0 is never added here,
			// which keeps a single total entry.
			if (!RealMode)
			{
				if (d.ContractMonthIndex > 0)
				{
					foreach (ItayoseInfo info in mRecieveDataList)
					{
						if (info.contractIndex == d.ContractMonthIndex && info.contractName == d.Val.Trim())
							return;
					}

					ItayoseInfo info2 = new ItayoseInfo();

					info2.contractIndex = d.ContractMonthIndex;
					info2.contractName = d.Val.Trim();

					mRecieveDataList.Add(info2);
				}
			}
		}

		//Begin 寄付
		private void Morning1Price(object sender, DPLModel.DPLDetails d)
		{
			// Only contract rows (index above 0) take agreed prices. The value is always stored,
			// but it is painted only once ReqFlg is past 1, after UpdateEnd has built the grid;
			// earlier values are drawn in bulk by DisplayData. EraseHanaInfo then repaints this
			// session's cell in the bottom row, where a Hana value may have been written.
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.Morning1, DataType.Agree);

				if (ReqFlg > 1)
				{
					DisplayPartialData(d, ColFormat.Morning1, DataType.Agree);
					EraseHanaInfo(ColFormat.Morning1);
				}
			}
		}
		/// <summary>
		/// Same store-then-paint flow as Morning1Price, for the Morning2 column.
		/// </summary>
		private void Morning2Price(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.Morning2, DataType.Agree);

				if (ReqFlg > 1)
				{
					DisplayPartialData(d, ColFormat.Morning2, DataType.Agree);
					EraseHanaInfo(ColFormat.Morning2);
				}
			}
		}

		/// <summary>
		/// Same store-then-paint flow as Morning1Price, for the Morning3 column.
		/// </summary>
		private void Morning3Price(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.Morning3, DataType.Agree);

				if (ReqFlg > 1)
				{
					DisplayPartialData(d, ColFormat.Morning3, DataType.Agree);
					EraseHanaInfo(ColFormat.Morning3);
				}
			}
		}

		//End 寄付
		private void After1Price(object sender, DPLModel.DPLDetails d)
		{
			// Same store-then-paint flow as Morning1Price, for the After1 column.
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.After1, DataType.Agree);

				if (ReqFlg > 1)
				{
					DisplayPartialData(d, ColFormat.After1, DataType.Agree);
					EraseHanaInfo(ColFormat.After1);
				}
			}
		}

		/// <summary>
		/// Same store-then-paint flow as Morning1Price, for the After2 column.
		/// </summary>
		private void After2Price(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.After2, DataType.Agree);

				if (ReqFlg > 1)
				{
					DisplayPartialData(d, ColFormat.After2, DataType.Agree);
					EraseHanaInfo(ColFormat.After2);
				}
			}
		}

		/// <summary>
		/// Same store-then-paint flow as Morning1Price, for the After3 column.
		/// </summary>
		private void After3Price(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.After3, DataType.Agree);

				if (ReqFlg > 1)
				{
					DisplayPartialData(d, ColFormat.After3, DataType.Agree);
					EraseHanaInfo(ColFormat.After3);
				}
			}
		}
		private void AfterEndPrice(object sender, DPLModel.DPLDetails d)
		{
		}

		/// <summary>
		/// Stores the change record into previousRate; the type argument does not matter for this
		/// column. When painting live, DisplayPartialData routes the Zenjitsuhi column to
		/// DisplayPreviousRate, which decides what is actually shown.
		/// </summary>
		private void ZenjitsuHi(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.Zenjitsuhi, DataType.Dummy);

				if (ReqFlg > 1)
					DisplayPartialData(d, ColFormat.Zenjitsuhi, DataType.Rate);
			}
		}

		//*****zenjitsuDate******
		protected void ZenjitsuDate(DPLBeforePriceModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				// Keeps the previous business date as yyyyMMdd for the stage-2 exchange request
				// and for the IsDate check in UpdateEnd. Convert.ToDateTime throws on text it
				// cannot parse.
				mPreviousDate = Convert.ToDateTime(d.Val).ToString("yyyyMMdd");
			}
		}

		/// <summary>
		/// Matches by trimmed contract-month name rather than by index, and only the first matching
		/// entry gets the record.
		/// </summary>
		private void ZenjitsuPrice(DPLBeforePriceModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				foreach (ItayoseInfo info in mRecieveDataList)
				{
					if (info.contractName == d.ContractMonth.Trim())
					{
						info.previousPrice = d;
						break;
					}
				}
			}
		}
		/// <summary>
		/// Has no index check: every volume record goes to the index-0 entry, where
		/// DisplayPreviousPrice shows it in the bottom row. It also marks the print data as ready.
		/// </summary>
		private void ZenjitsuVolume(DPLBeforePriceModel.DPLDetails d)
		{
			foreach (ItayoseInfo info in mRecieveDataList)
			{
				if (info.contractIndex == 0)
				{
					info.previousPrice = d;
					mRecievePrintData = true;
					break;
				}
			}
		}

		/// <summary>
		/// No index filter. The volume lands in whichever entry has the record's index and is drawn
		/// in column 11 of that entry's row, or of the bottom row for index 0.
		/// </summary>
		private void VolumeTotalContract(object sender, DPLModel.DPLDetails d)
		{
			StoreData(d, ColFormat.Dekidaka, DataType.Dummy);

			if (ReqFlg > 1)
				DisplayPartialData(d, ColFormat.Dekidaka, DataType.Volume);
		}

		//Begin 寄付
		private void Morning1VolumeTotal(object sender, DPLModel.DPLDetails d)
		{
			// Session volume totals belong only to the index-0 entry and are stored in its Agree
			// field for the session. DisplayPartialData places index 0 on the last row and formats
			// the value as Volume.
			if (d.ContractMonthIndex == 0)
			{
				StoreData(d, ColFormat.Morning1, DataType.Agree);

				if (ReqFlg > 1)
				{
					DisplayPartialData(d, ColFormat.Morning1, DataType.Volume);
				}
			}
		}
		/// <summary>
		/// Same as Morning1VolumeTotal, for the Morning2 session of the bottom row.
		/// </summary>
		private void Morning2VolumeTotal(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex == 0)
			{
				StoreData(d, ColFormat.Morning2, DataType.Agree);

				if (ReqFlg > 1)
				{
					DisplayPartialData(d, ColFormat.Morning2, DataType.Volume);
				}
			}
		}

		/// <summary>
		/// Same as Morning1VolumeTotal, for the Morning3 session of the bottom row.
		/// </summary>
		private void Morning3VolumeTotal(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex == 0)
			{
				StoreData(d, ColFormat.Morning3, DataType.Agree);

				if (ReqFlg > 1)
				{
					DisplayPartialData(d, ColFormat.Morning3, DataType.Volume);
				}
			}
		}

		//End 寄付
		private void After1VolumeTotal(object sender, DPLModel.DPLDetails d)
		{
			// Same as Morning1VolumeTotal, for the After1 session of the bottom row.
			if (d.ContractMonthIndex == 0)
			{
				StoreData(d, ColFormat.After1, DataType.Agree);

				if (ReqFlg > 1)
				{
					DisplayPartialData(d, ColFormat.After1, DataType.Volume);
				}
			}
		}

		/// <summary>
		/// Same as Morning1VolumeTotal, for the After2 session of the bottom row.
		/// </summary>
		private void After2VolumeTotal(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex == 0)
			{
				StoreData(d, ColFormat.After2, DataType.Agree);

				if (ReqFlg > 1)
				{
					DisplayPartialData(d, ColFormat.After2, DataType.Volume);
				}
			}
		}

		/// <summary>
		/// Same as Morning1VolumeTotal, for the After3 session of the bottom row.
		/// </summary>
		private void After3VolumeTotal(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex == 0)
			{
				StoreData(d, ColFormat.After3, DataType.Agree);

				if (ReqFlg > 1)
				{
					DisplayPartialData(d, ColFormat.After3, DataType.Volume);
				}
			}
		}

		private void AfterEndVolumeTotal(object sender, DPLModel.DPLDetails d)
		{
		}

		/// <summary>
		/// A contract's Hana value is kept only while that session has no agreed price.
		/// IsRecievedAgreeData also answers true for an index with no entry, so such values are
		/// dropped. When painted it goes to the bottom row, not the contract's own row.
		/// </summary>
		private void Morning1Hana(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				if (!IsRecievedAgreeData(d, ColFormat.Morning1))
				{
					StoreData(d, ColFormat.Morning1, DataType.Hana);
					if (ReqFlg > 1)
						DisplayPartialData(d, ColFormat.Morning1, DataType.Hana);
				}
			}
		}

		/// <summary>
		/// Same Hana rule as Morning1Hana, for the Morning2 session.
		/// </summary>
		private void Morning2Hana(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				if (!IsRecievedAgreeData(d, ColFormat.Morning2))
				{
					StoreData(d, ColFormat.Morning2, DataType.Hana);
					if (ReqFlg > 1)
						DisplayPartialData(d, ColFormat.Morning2, DataType.Hana);
				}
			}
		}

		/// <summary>
		/// Same Hana rule as Morning1Hana, for the Morning3 session.
		/// </summary>
		private void Morning3Hana(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				if (!IsRecievedAgreeData(d, ColFormat.Morning3))
				{
					StoreData(d, ColFormat.Morning3, DataType.Hana);
					if (ReqFlg > 1)
						DisplayPartialData(d, ColFormat.Morning3, DataType.Hana);
				}
			}
		}

		/// <summary>
		/// Same Hana rule as Morning1Hana, for the After1 session.
		/// </summary>
		private void After1Hana(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				if (!IsRecievedAgreeData(d, ColFormat.After1))
				{
					StoreData(d, ColFormat.After1, DataType.Hana);
					if (ReqFlg > 1)
						DisplayPartialData(d, ColFormat.After1, DataType.Hana);
				}
			}
		}

		/// <summary>
		/// Same Hana rule as Morning1Hana, for the After2 session.
		/// </summary>
		private void After2Hana(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				if (!IsRecievedAgreeData(d, ColFormat.After2))
				{
					StoreData(d, ColFormat.After2, DataType.Hana);
					if (ReqFlg > 1)
						DisplayPartialData(d, ColFormat.After2, DataType.Hana);
				}
			}
		}

		/// <summary>
		/// Same Hana rule as Morning1Hana, for the After3 session.
		/// </summary>
		private void After3Hana(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				if (!IsRecievedAgreeData(d, ColFormat.After3))
				{
					StoreData(d, ColFormat.After3, DataType.Hana);
					if (ReqFlg > 1)
						DisplayPartialData(d, ColFormat.After3, DataType.Hana);
				}
			}
		}
		private void AfterEndHana(object sender, DPLModel.DPLDetails d)
		{
		}

		/// <summary>
		/// Temp values follow the Hana rule and are ignored once the session's agreed price exists.
		/// Unlike Hana, they are painted in the contract's own row.
		/// </summary>
		private void Morning1TempAgree(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				if (!IsRecievedAgreeData(d, ColFormat.Morning1))
				{
					StoreData(d, ColFormat.Morning1, DataType.Temp);
					if (ReqFlg > 1)
						DisplayPartialData(d, ColFormat.Morning1, DataType.Temp);
				}
			}
		}

		/// <summary>
		/// Same Temp rule as Morning1TempAgree, for the Morning2 session.
		/// </summary>
		private void Morning2TempAgree(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				if (!IsRecievedAgreeData(d, ColFormat.Morning2))
				{
					StoreData(d, ColFormat.Morning2, DataType.Temp);
					if (ReqFlg > 1)
						DisplayPartialData(d, ColFormat.Morning2, DataType.Temp);
				}
			}
		}

		/// <summary>
		/// Same Temp rule as Morning1TempAgree, for the Morning3 session.
		/// </summary>
		private void Morning3TempAgree(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				if (!IsRecievedAgreeData(d, ColFormat.Morning3))
				{
					StoreData(d, ColFormat.Morning3, DataType.Temp);
					if (ReqFlg > 1)
						DisplayPartialData(d, ColFormat.Morning3, DataType.Temp);
				}
			}
		}

		/// <summary>
		/// Same Temp rule as Morning1TempAgree, for the After1 session.
		/// </summary>
		private void After1TempAgree(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				if (!IsRecievedAgreeData(d, ColFormat.After1))
				{
					StoreData(d, ColFormat.After1, DataType.Temp);
					if (ReqFlg > 1)
						DisplayPartialData(d, ColFormat.After1, DataType.Temp);
				}
			}
		}

		/// <summary>
		/// Same Temp rule as Morning1TempAgree, for the After2 session.
		/// </summary>
		private void After2TempAgree(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				if (!IsRecievedAgreeData(d, ColFormat.After2))
				{
					StoreData(d, ColFormat.After2, DataType.Temp);
					if (ReqFlg > 1)
						DisplayPartialData(d, ColFormat.After2, DataType.Temp);
				}
			}
		}

		/// <summary>
		/// Same Temp rule as Morning1TempAgree, for the After3 session.
		/// </summary>
		private void After3TempAgree(object sender, DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				if (!IsRecievedAgreeData(d, ColFormat.After3))
				{
					StoreData(d, ColFormat.After3, DataType.Temp);
					if (ReqFlg > 1)
						DisplayPartialData(d, ColFormat.After3, DataType.Temp);
				}
			}
		}
		private void AfterEndTempAgree(object sender, DPLModel.DPLDetails d)
		{
		}

		protected void UnitExValue(object sender, DPLModel.DPLDetails d)
		{
			// Hidden views never take live exchange values. The value is kept in mExchange in
			// real-time mode or at past stage 2. The converted redraw happens only in UnitMode
			// with a status other than ERROR, and ReDraw is off so the many cell writes repaint
			// once.
			if (FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE)
			{
				if (RealMode || ReqFlg == 2)
				{
					mExchange = d;
					if (((DPfPLFormStatus)FormStatus).UnitMode && d.Status != DPLModel.DPLDetails.STOCK_STATUS.ERROR)
					{
						mSpread.ReDraw = false;
						DisplayDataUnit();
						mSpread.ReDraw = true;
					}
				}
			}
		}
		protected void UnitExPreviousValue(object sender, DPLModel.DPLDetails d)
		{
			if (FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE)
			{
				// Only stores the previous-date exchange value at stage 3; the drawing happens
				// when UpdateEnd handles this model.
				if (ReqFlg == 3)
				{
					mPreviousExchange = d;
				}
			}
		}
		//***************
		// Update
		//***************
		public override void UpdateBegin(DModel model)
		{
		}

		public override void UpdateEnd(DModel model)
		{
			// Drives the staged loading after each model completes. Any exception in the body is
			// caught and discarded, so a failing step ends this update without starting further
			// stages.
			try
			{
				// ReqFlg is still 0 only for the close-date probe. Its completion for the searched
				// code restarts requests, so CreateRequestContext now begins the real stage 0.
				if (ReqFlg == 0)
				{
					DPLModel plmodel = (DPLModel)model;

					if (plmodel.StockCode == FormStatus.SearchCode)
					{
						RequestStop();
						RequestStart();
					}
				}
				else
				{
					if (model is DGPLItayoseModel)
					{
						if (ReqFlg == 1)
						{
							// For the last-close get type, control passes to LastData_Click
							// instead of building this grid when there are no contract months or
							// when the request date equals the close date.
							if (PlGetType == ((int)DConstDorroraOthers.PL_GET_TYPES.PL_LAST_CLOSE).ToString())
							{
								if (mRecieveDataList.Count == 1)
								{
									LastData_Click();
									return;
								}
								else
								{
									if (RequestDate == DFormatDateTime.ToString(mCloseDate, "yyyyMMdd"))
									{
										LastData_Click();
										return;
									}
								}
							}

							// Grid build order: resize rows, draw the ruled lines, position the
							// labels, then write cells with ReDraw off. In UnitMode only the
							// header is written now; values follow from the exchange handlers and
							// the stage-3 update.
							InitializeSpread();

							DrawHeaderLine();
							DrawContractMonthLine();
							DrawFooterLine();
							DrawDashLine();

							Centeringlbls();

							mSpread.ReDraw = false;
							if (!((DPfPLFormStatus)FormStatus).UnitMode)
								DisplayData();
							else
								MakeHeaderTitle();
							FontChange();
							mSpread.ReDraw = true;

							CreateRightClickMenu();
							// With no contract months the sequence stops here: printing starts for
							// a hidden view and the toolbar is re-enabled. Otherwise RequestStart
							// issues the stage-1 requests.
							if (mRecieveDataList.Count == 1)
							{
								mRecievePrintData = true;
								if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
								{
									DPfPrintManager printManager = DPfPrintManager.Instance;
									printManager.StartPrint(this);
								}
								DPfMainView mainView = (DPfMainView)MdiParent;
								mainView.SetToolBtn(true, RealMode);//購読できない商品を見に行くと、ボタンの状態が更新されない
							}
							else
							{
								RequestStart();
							}
						}
					}
					else if (model is DGPLZarabaModel)
					{
						DGPLZarabaModel zarabaModel = (DGPLZarabaModel)model;

						// Exchange data matters here only for the unit pair's code in UnitMode.
						// The previous-date model at stage 3 triggers the final full redraw,
						// previous prices included.
						if (zarabaModel.StockCode == stockInfo.exchangeCode && ((DPfPLFormStatus)FormStatus).UnitMode)
						{
							ChkExchangeData();
							if (ReqFlg == 3 && ((DPfPLFormStatus)FormStatus).UnitMode && zarabaModel.UnitPastFlg)
							{
								mRecievePrintData = true;
								mSpread.ReDraw = false;
								DisplayData();
								DisplayPreviousPrice();
								mSpread.ReDraw = true;
							}
						}
					}
					else if (model is DGPLBeforePriceModel)
					{
						// When the before-price data completes at stage 2, previous prices are
						// drawn now outside UnitMode; in UnitMode stage 3 draws them. The toolbar
						// is re-enabled either way, and a hidden view prints.
						if (ReqFlg == 2)
						{
							if (!((DPfPLFormStatus)FormStatus).UnitMode)
							{
								mRecievePrintData = true;
								mSpread.ReDraw = false;
								DisplayPreviousPrice();
								mSpread.ReDraw = true;
							}

							// A previous date that passes IsDate continues to the stage-2 exchange
							// request. A date that fails IsDate ends loading and only marks
							// printing as ready.
							if (mPreviousDate != null && mPreviousDate != "")
							{
								if (IsDate(mPreviousDate))
									RequestStart();
								else
									mRecievePrintData = true;
							}
							if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
							{
								DPfPrintManager printManager = DPfPrintManager.Instance;
								printManager.StartPrint(this);
							}
							DPfMainView mainView = (DPfMainView)MdiParent;
							mainView.SetToolBtn(true, RealMode);
						}
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// DPfPLItayoseView用の板寄せ出来高のドキュメントを作成する
		/// このドキュメントは板寄せのスプレッドデータの更新で使って、
		/// ビュー自体には装飾しない。
		/// </summary>
		private void CreateVolumeList()
		{
			// Inserted at position 0 so the total entry is always first in mRecieveDataList. Loops
			// searching for index 0 therefore stop on their first step.
			ItayoseInfo info = new ItayoseInfo();
			info.contractIndex = 0;
			info.contractName = "";
			mRecieveDataList.Insert(0, info);
		}

		/// <summary>
		/// DPfPLItayoseView用の限月ごとのドキュメントを作成する
		/// </summary>
		private void CreateContractMonthList()
		{
			ArrayList contractList;
			GetAllContractMonth(FormStatus.SearchCode, out contractList);

			// Indices start at 1 in the order GetAllContractMonth returns, so the first listed
			// month goes on spread row 2, the second on row 3, and so on.
			int contractIndex = 1;
			foreach (string contractName in contractList)
			{
				ItayoseInfo info = new ItayoseInfo();
				info.contractIndex = contractIndex;
				info.contractName = contractName;
				mRecieveDataList.Add(info);
				contractIndex++;
			}
		}

		/// <summary>
		/// Writes into the first entry whose contractIndex equals the record's index; with no match
		/// the value is dropped. Session columns pick the field by type (Agree, Temp or Hana only),
		/// while Zenjitsuhi and Dekidaka ignore the type. A later record for the same slot replaces
		/// the earlier one.
		/// </summary>
		private void StoreData(DPLModel.DPLDetails d, ColFormat col, DataType type)
		{
			foreach (ItayoseInfo info in mRecieveDataList)
			{
				if (info.contractIndex == d.ContractMonthIndex)
				{
					switch (col)
					{
						case ColFormat.Morning1:
							if (type == DataType.Agree) info.morning1 = d;
							else if (type == DataType.Temp) info.morning1Temp = d;
							else if (type == DataType.Hana) info.morning1Hana = d;
							break;
						case ColFormat.Morning2:
							if (type == DataType.Agree) info.morning2 = d;
							else if (type == DataType.Temp) info.morning2Temp = d;
							else if (type == DataType.Hana) info.morning2Hana = d;
							break;
						case ColFormat.Morning3:
							if (type == DataType.Agree) info.morning3 = d;
							else if (type == DataType.Temp) info.morning3Temp = d;
							else if (type == DataType.Hana) info.morning3Hana = d;
							break;
						case ColFormat.After1:
							if (type == DataType.Agree) info.after1 = d;
							else if (type == DataType.Temp) info.after1Temp = d;
							else if (type == DataType.Hana) info.after1Hana = d;
							break;
						case ColFormat.After2:
							if (type == DataType.Agree) info.after2 = d;
							else if (type == DataType.Temp) info.after2Temp = d;
							else if (type == DataType.Hana) info.after2Hana = d;
							break;
						case ColFormat.After3:
							if (type == DataType.Agree) info.after3 = d;
							else if (type == DataType.Temp) info.after3Temp = d;
							else if (type == DataType.Hana) info.after3Hana = d;
							break;
						case ColFormat.Zenjitsuhi:
							info.previousRate = d;
							break;
						case ColFormat.Dekidaka:
							info.volume = d;
							break;
						default:
							break;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Answers true, meaning "already received", for a column that is not a session or when no
		/// entry has the index. Either way the Hana and Temp handlers then ignore the value.
		/// </summary>
		private bool IsRecievedAgreeData(DPLModel.DPLDetails d, ColFormat col)
		{
			foreach (ItayoseInfo info in mRecieveDataList)
			{
				if (info.contractIndex == d.ContractMonthIndex)
				{
					switch (col)
					{
						case ColFormat.Morning1:
							return CheckAgreeDataStatus(info.morning1);
						case ColFormat.Morning2:
							return CheckAgreeDataStatus(info.morning2);
						case ColFormat.Morning3:
							return CheckAgreeDataStatus(info.morning3);
						case ColFormat.After1:
							return CheckAgreeDataStatus(info.after1);
						case ColFormat.After2:
							return CheckAgreeDataStatus(info.after2);
						case ColFormat.After3:
							return CheckAgreeDataStatus(info.after3);
						default:
							return true;
					}
				}
			}

			return true;
		}

		private bool CheckAgreeDataStatus(DPLModel.DPLDetails d)
		{
			if (d == null) return false;
			else return true;
		}

		/// <summary>
		/// Repaints one session cell of the bottom row from the index-0 entry's volume for that
		/// session. With no volume stored yet, DisplayValue blanks the cell and resets its colours.
		/// Either way a Hana value shown there disappears once the agreed price arrives.
		/// </summary>
		private void EraseHanaInfo(ColFormat colum)
		{
			foreach (ItayoseInfo info in mRecieveDataList)
			{
				if (info.contractIndex == 0)
				{
					int row = mSpread.MaxRows;
					int col = (int)colum;

					switch (colum)
					{
						case ColFormat.Morning1:
							DisplayValue(info.morning1, null, col, row, DataType.Volume);
							break;
						case ColFormat.Morning2:
							DisplayValue(info.morning2, null, col, row, DataType.Volume);
							break;
						case ColFormat.Morning3:
							DisplayValue(info.morning3, null, col, row, DataType.Volume);
							break;
						case ColFormat.After1:
							DisplayValue(info.after1, null, col, row, DataType.Volume);
							break;
						case ColFormat.After2:
							DisplayValue(info.after2, null, col, row, DataType.Volume);
							break;
						case ColFormat.After3:
							DisplayValue(info.after3, null, col, row, DataType.Volume);
							break;
						default:
							break;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Full repaint from the stored entries. MakeHeaderTitle first resets colours across the
		/// grid and writes the captions. The index-0 entry fills the bottom row with session
		/// volumes and total volume, and each contract entry fills its own row.
		/// </summary>
		private void DisplayData()
		{
			mSpread.ReDraw = false;

			MakeHeaderTitle();

			foreach (ItayoseInfo info in mRecieveDataList)
			{
				if (info.contractIndex == 0)
				{
					int row = mSpread.MaxRows;

					DisplayValue(info.morning1, null, (int)ColFormat.Morning1, row, DataType.Volume);
					DisplayValue(info.morning2, null, (int)ColFormat.Morning2, row, DataType.Volume);
					DisplayValue(info.morning3, null, (int)ColFormat.Morning3, row, DataType.Volume);
					DisplayValue(info.after1, null, (int)ColFormat.After1, row, DataType.Volume);
					DisplayValue(info.after2, null, (int)ColFormat.After2, row, DataType.Volume);
					DisplayValue(info.after3, null, (int)ColFormat.After3, row, DataType.Volume);
					DisplayValue(info.volume, null, SPREAD_COL_COUNT, row, DataType.Volume);
				}
				else
				{
					int col;
					int row = info.contractIndex + 1;
					int totalInfoRow = mSpread.MaxRows;

					mSpread.Row = row;
					mSpread.Col = (int)ColFormat.Gengetsu;
					mSpread.Text = FontFormat(CMFormat(info.contractName), ((IFontable_fs)FormStatus).UserFont);

					DPLModel.DPLDetails rate = info.previousRate;

					// For each session an agreed value wins. Otherwise Temp goes in the contract
					// row and Hana in the bottom row, but only when both have arrived.
					if (info.morning1 != null)
						DisplayValue(info.morning1, rate, (int)ColFormat.Morning1, row, DataType.Agree);
					else if (info.morning1Temp != null && info.morning1Hana != null)
					{
						DisplayValue(info.morning1Temp, null, (int)ColFormat.Morning1, row, DataType.Temp);
						DisplayValue(info.morning1Hana, null, (int)ColFormat.Morning1, totalInfoRow, DataType.Hana);
					}

					if (info.morning2 != null)
					{
						// A CLEAR sign on a later session keeps the earlier session as the
						// reference. The CLEAR cell is drawn, then DisplayRePreviousRate redraws
						// the nearest earlier agreed session and fills the change column from it.
						// For example, with Morning1 agreed and Morning2 CLEAR, Morning1 is
						// recoloured by Morning1 minus the previous price.
						if (info.morning2.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
						{
							ColFormat col1 = GetPreviousBasetsu(info, ColFormat.Morning2);
							DisplayValue(info.morning2, info.previousRate, (int)ColFormat.Morning2, row, DataType.Agree);
							if (col1 != ColFormat.Dummy)
								DisplayRePreviousRate(info, col1, row);
						}
						else
							DisplayValue(info.morning2, rate, (int)ColFormat.Morning2, row, DataType.Agree);
					}
					else if (info.morning2Temp != null && info.morning2Hana != null)
					{
						DisplayValue(info.morning2Temp, null, (int)ColFormat.Morning2, row, DataType.Temp);
						DisplayValue(info.morning2Hana, null, (int)ColFormat.Morning2, totalInfoRow, DataType.Hana);
					}

					if (info.morning3 != null)
					{
						if (info.morning3.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
						{
							ColFormat col1 = GetPreviousBasetsu(info, ColFormat.Morning3);
							DisplayValue(info.morning3, info.previousRate, (int)ColFormat.Morning3, row, DataType.Agree);
							if (col1 != ColFormat.Dummy)
								DisplayRePreviousRate(info, col1, row);
						}
						else
							DisplayValue(info.morning3, rate, (int)ColFormat.Morning3, row, DataType.Agree);
					}
					else if (info.morning3Temp != null && info.morning3Hana != null)
					{
						DisplayValue(info.morning3Temp, null, (int)ColFormat.Morning3, row, DataType.Temp);
						DisplayValue(info.morning3Hana, null, (int)ColFormat.Morning3, totalInfoRow, DataType.Hana);
					}

					if (info.after1 != null)
					{
						if (info.after1.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
						{
							ColFormat col1 = GetPreviousBasetsu(info, ColFormat.After1);
							DisplayValue(info.after1, info.previousRate, (int)ColFormat.After1, row, DataType.Agree);
							if (col1 != ColFormat.Dummy)
								DisplayRePreviousRate(info, col1, row);
						}
						else
							DisplayValue(info.after1, rate, (int)ColFormat.After1, row, DataType.Agree);
					}
					else if (info.after1Temp != null && info.after1Hana != null)
					{
						DisplayValue(info.after1Temp, null, (int)ColFormat.After1, row, DataType.Temp);
						DisplayValue(info.after1Hana, null, (int)ColFormat.After1, totalInfoRow, DataType.Hana);
					}

					if (info.after2 != null)
					{
						if (info.after2.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
						{
							ColFormat col1 = GetPreviousBasetsu(info, ColFormat.After2);
							DisplayValue(info.after2, info.previousRate, (int)ColFormat.After2, row, DataType.Agree);
							if (col1 != ColFormat.Dummy)
								DisplayRePreviousRate(info, col1, row);
						}
						else
							DisplayValue(info.after2, rate, (int)ColFormat.After2, row, DataType.Agree);
					}
					else if (info.after2Temp != null && info.after2Hana != null)
					{
						DisplayValue(info.after2Temp, null, (int)ColFormat.After2, row, DataType.Temp);
						DisplayValue(info.after2Hana, null, (int)ColFormat.After2, totalInfoRow, DataType.Hana);
					}

					if (info.after3 != null)
					{
						if (info.after3.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
						{
							ColFormat col1 = GetPreviousBasetsu(info, ColFormat.After3);
							DisplayValue(info.after3, info.previousRate, (int)ColFormat.After3, row, DataType.Agree);
							if (col1 != ColFormat.Dummy)
								DisplayRePreviousRate(info, col1, row);
						}
						else
							DisplayValue(info.after3, rate, (int)ColFormat.After3, row, DataType.Agree);
					}
					else if (info.after3Temp != null && info.after3Hana != null)
					{
						DisplayValue(info.after3Temp, null, (int)ColFormat.After3, row, DataType.Temp);
						DisplayValue(info.after3Hana, null, (int)ColFormat.After3, totalInfoRow, DataType.Hana);
					}

					// Runs after all sessions, so its result is what the change column finally
					// shows for this row.
					DisplayPreviousRate(info);
					DisplayValue(info.volume, rate, SPREAD_COL_COUNT, row, DataType.Volume);
				}
			}
			mSpread.ReDraw = true;
		}

		/// <summary>
		/// Writes one cell at (col, row). When a rate record is given, its value's sign selects the
		/// colour for Agree and Volume cells; Temp passes 0. Agree formats with the product's
		/// decimal places, while Hana and Volume pass 0 in that position.
		/// </summary>
		private void DisplayValue(DPLModel.DPLDetails d, DPLModel.DPLDetails rate, int col, int row, DataType type)
		{
			mSpread.Col = col;
			mSpread.Row = row;
			int rateColor = 0;
			if (rate != null)
				rateColor = GetPlusMinusSign(rate.Val);

			switch (type)
			{
				case DataType.Agree:
					mSpread.Text = FontFormat(DisplayValueOnSpread(d, rateColor, stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
					break;
				case DataType.Temp:
					mSpread.Text = DisplayTempOnSpread(d, 0, stockInfo.decimalPoint);
					mSpread.Text = FontFormat(DisplayTempOnSpread(d, 0, stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
					break;
				case DataType.Rate:
					if (((DPfPLFormStatus)FormStatus).UnitMode)
					{
						// In UnitMode the change is recomputed from the latest agreed session
						// instead of being taken from the record. It is the converted current
						// price minus the converted previous price, e.g. 101.5 − 100 gives "1.5",
						// formatted with the unit pair's decimals. A contract without a previous
						// price leaves the cell unchanged.
						foreach (ItayoseInfo info in mRecieveDataList)
						{
							if (info.contractIndex == d.ContractMonthIndex && info.contractIndex != 0)
							{
								if (info.previousPrice != null)
								{
									double curPrice = Convert.ToDouble(UnitConvert(GetCurrentPrice(info).Val, false));
									double preVal = Convert.ToDouble(UnitConvert(info.previousPrice.Val, true));
									string strPreVal = Convert.ToString(curPrice - preVal);
									mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(strPreVal, d.Status, mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
								}
								else
								{
									break;
								}
							}
						}
					}
					else
					{
						mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(d, stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
					}
					break;

				case DataType.Hana:
					mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(d, 0), ((IFontable_fs)FormStatus).UserFont);
					break;
				case DataType.Volume:
					if (d != null)
						mSpread.Text = FontFormat(DisplayVolumeOnSpread(d, rateColor, 0), ((IFontable_fs)FormStatus).UserFont);
					else
					{
						mSpread.Text = FontFormat("", ((IFontable_fs)FormStatus).UserFont);
						mSpread.ForeColor = PriceForeColor;
						mSpread.BackColor = PriceBackColor;
					}
					break;
			}
		}

		/// <summary>
		/// Variant that takes a precomputed change as text and is used by DisplayRePreviousRate.
		/// Empty text means no colour sign. Only Agree and Rate are handled; other types leave the
		/// cell untouched.
		/// </summary>
		private void DisplayValue(DPLModel.DPLDetails d, string rate, DataType type, int col, int row)
		{
			mSpread.Col = col;
			mSpread.Row = row;
			int rateColor = 0;
			if (rate != "")
				rateColor = GetPlusMinusSign(rate);

			switch (type)
			{
				case DataType.Agree:
					mSpread.Text = FontFormat(DisplayValueOnSpread(d, rateColor, stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
					break;
				case DataType.Rate:
					if (((DPfPLFormStatus)FormStatus).UnitMode)
					{
						foreach (ItayoseInfo info in mRecieveDataList)
						{
							if (info.contractIndex == d.ContractMonthIndex && info.contractIndex != 0)
							{
								if (info.previousPrice != null)
								{
									// Unlike the other overload, the UnitMode change here starts
									// from GetPrePrice, the session before the latest agreed one.
									double curPrice = Convert.ToDouble(UnitConvert(GetPrePrice(info).Val, false));
									double preVal = Convert.ToDouble(UnitConvert(info.previousPrice.Val, true));
									string strPreVal = Convert.ToString(curPrice - preVal);
									mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(strPreVal, d.Status, mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
								}
								else
								{
									break;
								}
							}
						}
					}
					else
						mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(rate, d.Status, stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
					break;
			}
		}

		/// <summary>
		/// Paints one incoming value in the row of the entry with the same index. That is the
		/// bottom row for the index-0 entry and for every Hana value, and row index + 1 otherwise
		/// (index 2 → row 3). With no matching entry nothing is painted.
		/// </summary>
		private void DisplayPartialData(DPLModel.DPLDetails d, ColFormat colum, DataType type)
		{
			foreach (ItayoseInfo info in mRecieveDataList)
			{
				if (info.contractIndex == d.ContractMonthIndex)
				{
					int col = (int)colum;
					int row = 0;
					if (info.contractIndex == 0 || type == DataType.Hana) row = mSpread.MaxRows;
					else row = 1 + d.ContractMonthIndex;

					switch (type)
					{
						case DataType.Agree:
							// The CLEAR handling matches DisplayData so that live updates and full
							// redraws show the same cells.
							if (d.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
							{
								ColFormat col1 = GetPreviousBasetsu(info, colum);
								DisplayValue(d, info.previousRate, col, row, type);
								if (col1 != ColFormat.Dummy)
									DisplayRePreviousRate(info, col1, row);
							}
							else
								DisplayValue(d, info.previousRate, col, row, type);
							break;
						case DataType.Rate:
							switch (colum)
							{
								// The change is not updated while the latest session shows CLEAR.
								// The Morning1 column and any other column but the change column are skipped here.
								case ColFormat.Morning2:
									if (info.morning2.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR) return;
									break;
								case ColFormat.Morning3:
									if (info.morning3.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR) return;
									break;
								case ColFormat.After1:
									if (info.after1.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR) return;
									break;
								case ColFormat.After2:
									if (info.after2.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR) return;
									break;
								case ColFormat.After3:
									if (info.after3.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR) return;
									break;
								// The change column is drawn from the latest session, as the whole board draws it.
								case ColFormat.Zenjitsuhi:
									DisplayPreviousRate(info);
									return;
								default:
									return;
							}
							DisplayValue(d, info.previousRate, col, row, type);
							break;
						// Temp, Hana and Volume go straight to DisplayValue, coloured by the
						// stored change record.
						default:
							DisplayValue(d, info.previousRate, col, row, type);
							break;
					}

					break;
				}
			}
		}

		private void DisplayPreviousPrice()
		{
			// Fills column 3 for every entry with a previous price: the index-0 entry in the
			// bottom row with no decimals, and contracts in their own rows, converted in UnitMode.
			// Col is set once because the first pass moves only Row.
			mSpread.Col = 3;
			foreach (ItayoseInfo info in mRecieveDataList)
			{
				if (info.previousPrice != null)
				{
					if (info.contractIndex == 0)
					{
						mSpread.Row = mSpread.MaxRows;
						mSpread.ForeColor = PriceForeColor;
						mSpread.BackColor = PriceBackColor;
						mSpread.Text = FontFormat(GetPriceWithComma(info.previousPrice.Val.Trim(), 0), ((IFontable_fs)FormStatus).UserFont); //出来高情報のときは小数点表示不要
					}
					else
					{
						mSpread.Row = 1 + info.contractIndex;
						mSpread.ForeColor = PriceForeColor;
						mSpread.BackColor = PriceBackColor;
						if (((DPfPLFormStatus)FormStatus).UnitMode)
							mSpread.Text = FontFormat(GetPriceWithComma(UnitConvert(info.previousPrice.Val.Trim(), true), GetUnitPairStockDecimalPoint(this.stockInfo.unitPairStockCode)), ((IFontable_fs)FormStatus).UserFont);
						else
							mSpread.Text = FontFormat(GetPriceWithComma(info.previousPrice.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
					}
				}
			}

			// The second pass refreshes each contract's change column, which in UnitMode and for
			// CLEAR sessions depends on the previous price just shown.
			foreach (ItayoseInfo info in mRecieveDataList)
			{
				if (info.contractIndex != 0)
					DisplayPreviousRate(info);
			}
		}

		/// <summary>
		/// Decides the change column for one contract. In UnitMode it shows converted current minus
		/// converted previous price, taking the session before the latest when the latest is CLEAR,
		/// and blanks the cell when either price is missing. Outside UnitMode a CLEAR latest
		/// session gives GetPrePrice minus previousPrice (1050 − 1000 → "50"; empty text if either
		/// is missing). Otherwise the received change record is shown.
		/// </summary>
		private void DisplayPreviousRate(ItayoseInfo info)
		{
			//寄付の前日比
			mSpread.Col = (int)ColFormat.Zenjitsuhi;
			mSpread.Row = info.contractIndex + 1;

			if (((DPfPLFormStatus)FormStatus).UnitMode)
			{
				// Both computed branches read previousRate.Status, so they rely on a change record
				// having been stored for this contract.
				if (info.previousPrice != null && GetCurrentPrice(info) != null)
				{
					double curPrice = 0;
					if (GetCurrentPrice(info).SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
						curPrice = Convert.ToDouble(UnitConvert(GetPrePrice(info).Val, false));
					else
						curPrice = Convert.ToDouble(UnitConvert(GetCurrentPrice(info).Val, false));

					double preVal = Convert.ToDouble(UnitConvert(info.previousPrice.Val, true));
					string strPreVal = Convert.ToString(curPrice - preVal);
					mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(strPreVal, info.previousRate.Status, mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
				}
				else
				{
					mSpread.Text = FontFormat("", ((IFontable_fs)FormStatus).UserFont);
				}
			}
			else
			{
				// With no agreed session at all, the cell is left as it was outside UnitMode.
				if (GetCurrentPrice(info) != null)
				{
					if (GetCurrentPrice(info).SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
					{
						string prePrice = "";

						if (info.previousPrice != null && GetPrePrice(info) != null)
							prePrice = Convert.ToString(Convert.ToDouble(GetPrePrice(info).Val) - Convert.ToDouble(info.previousPrice.Val)).Trim();

						mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(prePrice, info.previousRate.Status, stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
					}
					else
					{
						if (info.previousRate != null)
							mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(info.previousRate, stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
					}
				}
			}
		}

		private void MakeHeaderTitle()
		{
			// Resets foreground and background for columns 2 onward across all rows, which also
			// clears colours left by earlier values. It then writes the row-1 captions: contract
			// month, previous value, the six sessions, change and volume.
			mSpread.BlockMode = true;
			mSpread.Col = 2;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;

			mSpread.ForeColor = PriceForeColor;
			mSpread.BackColor = PriceBackColor;
			mSpread.BlockMode = false;

			mSpread.Row = 1;
			mSpread.Col = 2;
			mSpread.Text = "限月";
			mSpread.Text = FontFormat("限月", ((IFontable_fs)FormStatus).UserFont);
            mSpread.Col = 3;
			mSpread.Text = "前日値";
			mSpread.Text = FontFormat("前日値", ((IFontable_fs)FormStatus).UserFont);
			mSpread.Col = 4;
			mSpread.Text = "前１";
			mSpread.Text = FontFormat("前１", ((IFontable_fs)FormStatus).UserFont);
			mSpread.Col = 5;
			mSpread.Text = "前２";
			mSpread.Text = FontFormat("前２", ((IFontable_fs)FormStatus).UserFont);
			mSpread.Col = 6;
			mSpread.Text = "前３";
			mSpread.Text = FontFormat("前３", ((IFontable_fs)FormStatus).UserFont);
			mSpread.Col = 7;
			mSpread.Text = "後１";
			mSpread.Text = FontFormat("後１", ((IFontable_fs)FormStatus).UserFont);
			mSpread.Col = 8;
			mSpread.Text = "後２";
			mSpread.Text = FontFormat("後２", ((IFontable_fs)FormStatus).UserFont);
			mSpread.Col = 9;
			mSpread.Text = "後３";
			mSpread.Text = FontFormat("後３", ((IFontable_fs)FormStatus).UserFont);
			mSpread.Col = 10;
			mSpread.Text = "前日比";
			mSpread.Text = FontFormat("前日比", ((IFontable_fs)FormStatus).UserFont);
			mSpread.Col = SPREAD_COL_COUNT;
			mSpread.Text = "出来高";
			mSpread.Text = FontFormat("出来高", ((IFontable_fs)FormStatus).UserFont);
		}

		/// <summary>
		/// 印刷の処理
		/// </summary>
		protected override void PrintPageDataExist(object sender, PrintPageEventArgs e)
		{
			DPrintDocumentEx doc = (DPrintDocumentEx)sender;

			// Each of the 11 columns gets an equal share of the margin width. The division is done
			// in int before conversion to Single, so a width of 650 gives 59 per column.
			Single totalW = e.MarginBounds.Width / SPREAD_COL_COUNT;
			Single lineHeight = doc.PrintSettings.BodyFont.GetHeight(e.Graphics) + 5;  //行間は5:適当
			Single lbY = doc.PosY + lineHeight;

			// Needed height is the sub-header line plus one body line per spread row. If the grid
			// does not fit below the current position, another page is requested instead of
			// splitting the grid.
			Single totalH = 0;
			totalH += doc.PrintSettings.SubHeaderFont.GetHeight(e.Graphics);
			for (int i = 1; i <= mSpread.MaxRows; i++) totalH += lineHeight;

			if (doc.PosY + totalH <= doc.DrawBottom)
			{
				// When even the whole printable height is too small, nothing is drawn on this
				// page.
				if (totalH <= doc.DrawBottom)
				{
					//最初の行に銘柄と日付を表示
					doc.DrawString(e, DateLbl, doc.PrintSettings.SubHeaderFont, Brushes.Black,
						e.MarginBounds.Left, doc.PosY, new StringFormat());
					doc.DrawString(e, mStockNameLbl.Text, doc.PrintSettings.SubHeaderFont, Brushes.Black,
						STOCK_NAME_POS_X, doc.PosY, new StringFormat());

					//2行目から残りを表示
					doc.PosY += doc.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + 8;
					doc.DrawLine(e, new Pen(Brushes.Black, 1), e.MarginBounds.Left, doc.PosY - 3,
						e.MarginBounds.Right, doc.PosY - 3);
					// Rows print the spread's cell text as shown, starting at column 2 because
					// column 1 is the spacer. Each value is right-aligned by subtracting its
					// measured width from its column's right edge.
					for (int rw = 1; rw < mSpread.MaxRows + 1; rw++)
					{
						//SPREADの行ごとに表示
						string outS = "";

						// x is the right edge of the current column: Left + totalW for column 2,
						// then one column width further for each following column.
						Single x = e.MarginBounds.Left + totalW;
						mSpread.Row = rw;
						for (int c = 2; c < mSpread.MaxCols + 1; c++)
						{
							//SPREADの列ごとに表示
							mSpread.Col = c;
							Single x2 = 0;
							SizeF sf = e.Graphics.MeasureString(mSpread.Text, doc.PrintSettings.BodyFont);
							x2 = x - sf.Width;
							outS = mSpread.Text.ToString();
							doc.DrawString(e, outS, doc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(outS)), x2,
								doc.PosY, new StringFormat());
							// On the last row, a vertical rule to the right of the contract-month
							// column runs from just below the first line down to this row.
							if (c == 2 && rw == mSpread.MaxRows)
								doc.DrawLine(e, new Pen(Brushes.Black, 1),
									x + 5,
									lbY,
									x + 5,
									doc.PosY - 3);
							x += totalW;
						}

						doc.PosY += lineHeight;

						// Horizontal rules go under the header and under the last contract row.
						// The rule under the total row extends 7 units past each margin. With
						// MaxRows 5 they fall under rows 1, 4 and 5.
						if (rw == 1 || rw == mSpread.MaxRows - 1)
						{
							doc.DrawLine(e, new Pen(Brushes.Black, 1), e.MarginBounds.Left, doc.PosY - 3,
								e.MarginBounds.Right, doc.PosY - 3);
						}
						else if (rw == mSpread.MaxRows)
						{
							doc.DrawLine(e, new Pen(Brushes.Black, 1), e.MarginBounds.Left - 7, doc.PosY - 3,
								e.MarginBounds.Right + 7, doc.PosY - 3);
						}
					}

					e.HasMorePages = false;
				}
			}
			else
			{
				e.HasMorePages = true;
			}
		}

		/// <summary>
		/// 現在の色設定を再適用する
		/// </summary>
		/// <param name="setupcolor"></param>
		protected override void ReColorFix(DSetupColor setupcolor, string func)
		{
			// Reads the 18 colour settings of the "itayose" table, keys "1" to "18" in the order
			// assigned, and applies them to the form, labels and spread. It then repaints every
			// cell and ruled line so existing values pick up the new colours.
			string tbl = "itayose";
			PriceForeColor = (Color)setupcolor.GetColorCode(func, tbl, "1");
			PriceBackColor = (Color)setupcolor.GetColorCode(func, tbl, "2");
			RuledLineColor = (Color)setupcolor.GetColorCode(func, tbl, "3");
			RateEqualForeColor = (Color)setupcolor.GetColorCode(func, tbl, "4");
			RateEqualRevForeColor = (Color)setupcolor.GetColorCode(func, tbl, "5");
			RateEqualRevBackColor = (Color)setupcolor.GetColorCode(func, tbl, "6");
			RatePlusForeColor = (Color)setupcolor.GetColorCode(func, tbl, "7");
			RatePlusRevForeColor = (Color)setupcolor.GetColorCode(func, tbl, "8");
			RatePlusRevBackColor = (Color)setupcolor.GetColorCode(func, tbl, "9");
			RateMinusForeColor = (Color)setupcolor.GetColorCode(func, tbl, "10");
			RateMinusRevForeColor = (Color)setupcolor.GetColorCode(func, tbl, "11");
			RateMinusRevBackColor = (Color)setupcolor.GetColorCode(func, tbl, "12");
			StopHForeColor = (Color)setupcolor.GetColorCode(func, tbl, "13");
			StopLForeColor = (Color)setupcolor.GetColorCode(func, tbl, "14");
			KawaseForeColor = (Color)setupcolor.GetColorCode(func, tbl, "15");
			KawaseRevForeColor = (Color)setupcolor.GetColorCode(func, tbl, "16");
			KawaseRevBackColor = (Color)setupcolor.GetColorCode(func, tbl, "17");
			TempForeColor = (Color)setupcolor.GetColorCode(func, tbl, "18");

			ForeColor = PriceForeColor;
			BackColor = PriceBackColor;
			mStockNameLbl.ForeColor = PriceForeColor;
			mStockNameLbl.BackColor = PriceBackColor;
			mExchangeLbl.ForeColor = KawaseForeColor;
			mExchangeLbl.BackColor = PriceBackColor;
			mSpread.ReDraw = false;
			mSpread.Row = -1;
			mSpread.Col = -1;
			mSpread.BackColor = PriceBackColor;
			mSpread.GrayAreaBackColor = PriceBackColor;
			mSpread.SelBackColor = PriceBackColor;
			DisplayData();
			DisplayPreviousPrice();
			DrawHeaderLine();
			DrawContractMonthLine();
			DrawFooterLine();
			DrawDashLine();
			mSpread.ReDraw = true;
		}

		/// <summary>
		/// チャート右クリックメニューの作成
		/// </summary>
		protected override void ChartMenu()
		{
			DMenuItemEx toolChart = new DMenuItemEx(MENU_CHART);
			ContextMenu.MenuItems.Add(toolChart);

			//チャート右クリックメニューの作成
			DMenuMaker dmakeMenu = new DMenuMaker();

			//チャート右クリックメニューの銘柄項目のリスト作成
			ArrayList contractList = new ArrayList();
			// Near and far entries appear whenever the list has any entry, and the index-0 entry
			// alone counts. Entries with an empty name, such as index 0, are skipped when contract
			// months are listed.
			if (mRecieveDataList.Count > 0)
			{
				contractList.Add(CONTRACT_FAR);
				contractList.Add(CONTRACT_NEAR);
			}

			//リストに商品の限月の銘柄を追加
			foreach (ItayoseInfo info in mRecieveDataList)
			{
				if (info.contractName == null
					|| info.contractName == "")
					continue;

				contractList.Add(info.contractName);
			}
			dmakeMenu.CreateStringMenu(toolChart, contractList, new EventHandler(Chart_Click), false);
		}

		/// <summary>
		/// ビューチャート右クリックメニューの作成
		/// </summary>
		protected override void ViewChartMenu()
		{
			DMenuItemEx toolViewChart = new DMenuItemEx(MENU_VIEWCHART);
			ContextMenu.MenuItems.Add(toolViewChart);

			//ビューチャート右クリックメニューの作成
			DMenuMaker dmakeMenu = new DMenuMaker();

			ArrayList contractList = new ArrayList();
			// Lists contract months in mRecieveDataList order, without the near and far entries
			// offered by ChartMenu.
			foreach (ItayoseInfo info in mRecieveDataList)
			{
				if (info.contractName == null
					|| info.contractName == "")
					continue;

				contractList.Add(info.contractName);
			}
			dmakeMenu.CreateStringMenu(toolViewChart, contractList, new EventHandler(ViewChart_Click), false);
		}

		/// <summary>
		/// 限月別情報メニューの作成
		/// </summary>
		protected override void ContractMenu()
		{
			DMenuItemEx toolContract = new DMenuItemEx("限月別情報");
			ContextMenu.MenuItems.Add(toolContract);

			DMenuMaker dmakeMenu = new DMenuMaker();

			ArrayList contractList = new ArrayList();
			foreach (ItayoseInfo info in mRecieveDataList)
			{
				if (info.contractName == null
					|| info.contractName == "")
					continue;

				contractList.Add(info.contractName);
			}
			// Sorted by name, unlike the chart menus, which keep list order.
			contractList.Sort();
			dmakeMenu.CreateStringMenu(toolContract, contractList, new EventHandler(Contract_Click), false);
		}

		//チャート画面出力処理を行う。
		private void Chart_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			DConstChartParameter.CONTRACT_TYPE contractType;
			string selectedContractMonth = "";

			// Near takes the first contract month of a freshly fetched list and far takes the
			// last; an empty list leaves the month empty. Any other menu name is itself the chosen
			// month.
			switch (((DMenuItemEx)sender).MenuName)
			{
				case CONTRACT_NEAR:
					contractType = DConstChartParameter.CONTRACT_TYPE.NEAR;

					ArrayList contractList1;
					GetAllContractMonth(FormStatus.SearchCode, out contractList1);
					int count1 = 0;
					foreach (string contractName in contractList1)
					{
						if (count1 == 0)
						{
							selectedContractMonth = contractName;
							break;
						}

						count1++;
					}
					break;
				case CONTRACT_FAR:
					contractType = DConstChartParameter.CONTRACT_TYPE.FAR;

					ArrayList contractList2;
					GetAllContractMonth(FormStatus.SearchCode, out contractList2);
					int count2 = 0;
					foreach (string contractName in contractList2)
					{
						if (count2 == (contractList2.Count - 1))
						{
							selectedContractMonth = contractName;
							break;
						}

						count2++;
					}
					break;
				default:
					contractType = DConstChartParameter.CONTRACT_TYPE.DESIGNATE;
					selectedContractMonth = ((DMenuItemEx)sender).MenuName;
					break;
			}

			DPfChartNormalFormStatus chartNormal = new DPfChartNormalFormStatus(
				FormStatus.SearchCode,
				stockInfo.stockName,
                "GITA",
				selectedContractMonth,
				contractType,
                new DChartInterface(),
				DConstFormStatus.DI_TYPE.MDI,
				DConstFormStatus.VIEW_TYPE.NOMAL);

			DView view = chartNormal.CreateView(MdiParent);
			if (view != null)
			{
				view.Show();

				view.RequestStart();
				Refresh();
			}
		}

		//限月別情報画面出力処理を行う。
		private void Contract_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			// Opens the per-contract view with this view's font, real-time flag, close date and
			// past date copied over before it starts requesting.
			DPfPLItayoseContractFormStatus contract = new DPfPLItayoseContractFormStatus(FormStatus.SearchCode, FormStatus.MenuName,
				DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL, DConstFormStatus.CATEGORY.PRICELIST_CONTRACT);
			contract.ContractMonth = ((DMenuItemEx)sender).MenuName;
			((IFontable_fs)contract).UserFont = ((IFontable_fs)FormStatus).UserFont;
			contract.RealMode = RealMode;

			DView view = contract.CreateView(MdiParent);
			if (view != null)
			{
				((DPfPLView)view).CloseDate = CloseDate;
				((DPfPLView)view).RealMode = RealMode;
				((DPfPLView)view).PastDate = PastDate;
				view.Show();

				view.RequestStart();
				// The window state comes from the new view's own status and is applied after it
				// has started requesting.
				view.WindowState = view.FormStatus.WindowState;
				Refresh();
			}
		}

		//ビューチャート画面出力処理を行う。
		private void ViewChart_Click(object sender, EventArgs e)
		{
			DViewContainer views = DViewContainer.Instance;

			// Reuses a view chart for the same code that was opened from this view, replacing it
			// with the newly chosen month. Only when none exists is a new one created and linked
			// back through ParentView.
			foreach (DView view in views)
			{
				if (view.FormStatus.Category == DConstFormStatus.CATEGORY.VIEWCHART && view.FormStatus.SearchCode == FormStatus.SearchCode
					&& ((DPfViewChartView)view).ParentView == this)
				{
					if (view != null)
					{
						DPfViewChartFormStatus chart = new DPfViewChartFormStatus(FormStatus.SearchCode, stockInfo.stockName, ((DMenuItemEx)sender).MenuName, 0,
							DConstFormStatus.DI_TYPE.MDI);

						DView newView = (DView)chart.ReplaceView(view, MdiParent);
						if (newView != null)
						{
							((DPfViewChartView)newView).ParentView = this;
							newView.Show();

							newView.RequestStart();
						}
						Refresh();
					}
					return;
				}
			}

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			DPfViewChartFormStatus chart2 = new DPfViewChartFormStatus(FormStatus.SearchCode, stockInfo.stockName, ((DMenuItemEx)sender).MenuName, 0,
				DConstFormStatus.DI_TYPE.MDI);

			DView view2 = chart2.CreateView(MdiParent);
			if (view2 != null)
			{
				((DPfViewChartView)view2).ParentView = this;
				view2.Show();

				view2.RequestStart();
				Refresh();
			}
		}

		//***************
		// RequestTimeOut
		//***************
		/// <summary>
		/// Model受信でタイムアウトしたときに呼ばれる
		/// </summary>
		/// <param name="req">受信でタイムアウトしたDModel</param>
		public override void RequestTimeOut(DModel model)
		{
			// Only DPLModel timeouts prompt the user. Choosing No stops waiting for this model: a
			// hidden view prints what it has, the toolbar is re-enabled and the model is removed.
			// Choosing Yes takes no action here.
			if (model is DPLModel)
			{
				DPLModel m = (DPLModel)model;
				//タイムアウトのダイアログを表示する。
				DialogResult result = DSystemStatus.Instance.ShowMessage(this.Text + "\nリクエストタイムアウト\nリトライしますか？",
					Application.ProductName,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);

				//YESの時はリトライ、NOの時はリクエストを中止する。
				if (result == DialogResult.No)
				{
					if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
					{
						mRecievePrintData = true;
						DPfPrintManager printManager = DPfPrintManager.Instance;
						printManager.StartPrint(this);
					}

					DPfMainView mainView = (DPfMainView)MdiParent;
					mainView.SetToolBtn(true, RealMode);//購読できない商品を見に行くと、ボタンの状態が更新されない

					RemoveModel(model);
				}
			}
		}

		/// <summary>
		/// スプレッドのマウスムーブ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void SpreadMouseMove(object sender, AxFPSpread._DSpreadEvents_MouseMoveEvent e)
		{
			// Handles no button or the left button only. While dragging, the dash line follows the
			// row border under the pointer, limited to borders above 0 and below Count; with Count
			// 4 it can sit at 1, 2 or 3. Otherwise the cursor shows a resize shape only over the
			// current dash-line border, and moving elsewhere ends any drag.
			if (e.button <= 1)
			{
				if (DashLineDrag && e.button == 1)
				{
					int rowNo = GetSpreadBorderNo(e.y);
					if (rowNo > 0 && rowNo != RowDashLine && rowNo < mRecieveDataList.Count)
					{
						//点線を描写
						EraseDashLine();
						RowDashLine = rowNo;
						DrawContractMonthLine();
						DrawDashLine();
					}
				}
				else
				{
					if (CheckSpreadBorderDragStart(RowDashLine, e.y))
					{
						mSpread.CursorType = CursorTypeConstants.CursorTypeDefault;
						mSpread.CursorStyle = CursorStyleConstants.CursorStyleDefRowResize;
					}
					else
					{
						mSpread.CursorType = CursorTypeConstants.CursorTypeDefault;
						mSpread.CursorStyle = CursorStyleConstants.CursorStyleArrow;
						DashLineDrag = false;
					}
				}
			}
		}

		/// <summary>
		/// ユニット換算への切り替え
		/// </summary>
		protected override void DisplayDataUnit()
		{
			// Rewrites the price cells of every contract row for the current UnitMode setting and
			// leaves the bottom row alone. A CLEAR agreed value shows as an empty cell. Temp is
			// the fallback when no agreed value exists, and for Morning3 only when Hana has also
			// arrived.
			foreach (ItayoseInfo info in mRecieveDataList)
			{
				if (info.contractIndex != 0)
				{
					mSpread.Row = info.contractIndex + 1;

					// UnitMode converts session values with UnitConvert(…, false) and the previous
					// price with UnitConvert(…, true), both shown with the unit pair's decimals.
					if (((DPfPLFormStatus)FormStatus).UnitMode)
					{
						DisplayPreviousRate(info);
						if (info.morning1 != null)
						{
							mSpread.Col = (int)ColFormat.Morning1;
							if (info.morning1.SpecialSign != DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
								mSpread.Text = FontFormat(GetSpecialSign(info.morning1) + GetPriceWithComma(UnitConvert(info.morning1.Val.Trim(), false), this.mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
							else mSpread.Text = "";
						}
						else if (info.morning1Temp != null)
						{
							mSpread.Col = (int)ColFormat.Morning1;
							mSpread.Text = FontFormat(GetSpecialSign(info.morning1Temp) + GetPriceWithComma(UnitConvert(info.morning1Temp.Val.Trim(), false), this.mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
						}

						if (info.morning2 != null)
						{
							mSpread.Col = (int)ColFormat.Morning2;
							if (info.morning2.SpecialSign != DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
								mSpread.Text = FontFormat(GetSpecialSign(info.morning2) + GetPriceWithComma(UnitConvert(info.morning2.Val.Trim(), false), this.mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
							else mSpread.Text = "";
						}
						else if (info.morning2Temp != null)
						{
							mSpread.Col = (int)ColFormat.Morning2;
							mSpread.Text = FontFormat(GetSpecialSign(info.morning2Temp) + GetPriceWithComma(UnitConvert(info.morning2Temp.Val.Trim(), false), this.mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
						}

						if (info.morning3 != null)
						{
							mSpread.Col = (int)ColFormat.Morning3;
							if (info.morning3.SpecialSign != DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
								mSpread.Text = FontFormat(GetSpecialSign(info.morning3) + GetPriceWithComma(UnitConvert(info.morning3.Val.Trim(), false), this.mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
							else mSpread.Text = "";
						}
						else if (info.morning3Temp != null && info.morning3Hana != null)
						{
							mSpread.Col = (int)ColFormat.Morning3;
							mSpread.Text = FontFormat(GetSpecialSign(info.morning3Temp) + GetPriceWithComma(UnitConvert(info.morning3Temp.Val.Trim(), false), this.mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
						}

						if (info.after1 != null)
						{
							mSpread.Col = (int)ColFormat.After1;
							if (info.after1.SpecialSign != DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
								mSpread.Text = FontFormat(GetSpecialSign(info.after1) + GetPriceWithComma(UnitConvert(info.after1.Val.Trim(), false), this.mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
							else mSpread.Text = "";
						}
						else if (info.after1Temp != null)
						{
							mSpread.Col = (int)ColFormat.After1;
							mSpread.Text = FontFormat(GetSpecialSign(info.after1Temp) + GetPriceWithComma(UnitConvert(info.after1Temp.Val.Trim(), false), this.mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
						}

						if (info.after2 != null)
						{
							mSpread.Col = (int)ColFormat.After2;
							if (info.after2.SpecialSign != DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
								mSpread.Text = FontFormat(GetSpecialSign(info.after2) + GetPriceWithComma(UnitConvert(info.after2.Val.Trim(), false), this.mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
							else mSpread.Text = "";
						}
						else if (info.after2Temp != null)
						{
							mSpread.Col = (int)ColFormat.After2;
							mSpread.Text = FontFormat(GetSpecialSign(info.after2Temp) + GetPriceWithComma(UnitConvert(info.after2Temp.Val.Trim(), false), this.mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
						}

						if (info.after3 != null)
						{
							mSpread.Col = (int)ColFormat.After3;
							if (info.after3.SpecialSign != DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
								mSpread.Text = FontFormat(GetSpecialSign(info.after3) + GetPriceWithComma(UnitConvert(info.after3.Val.Trim(), false), this.mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
							else mSpread.Text = "";
						}
						else if (info.after3Temp != null)
						{
							mSpread.Col = (int)ColFormat.After3;
							mSpread.Text = FontFormat(GetSpecialSign(info.after3Temp) + GetPriceWithComma(UnitConvert(info.after3Temp.Val.Trim(), false), this.mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
						}

						//前日値の表示
						mSpread.Col = 3;
						if (info.previousPrice != null)
						{
							mSpread.Row = 1 + info.contractIndex;
							mSpread.ForeColor = PriceForeColor;
							mSpread.BackColor = PriceBackColor;
							if (((DPfPLFormStatus)FormStatus).UnitMode)
								mSpread.Text = FontFormat(GetPriceWithComma(UnitConvert(info.previousPrice.Val.Trim(), true), mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
							else
								mSpread.Text = FontFormat(GetPriceWithComma(info.previousPrice.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
						}
					}
					else
					{
						// Raw values with the product's decimals. Here the change column is
						// refreshed only when a change record exists.
						if (info.previousRate != null)
							DisplayPreviousRate(info);

						if (info.morning1 != null)
						{
							mSpread.Col = (int)ColFormat.Morning1;
							if (info.morning1.SpecialSign != DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
								mSpread.Text = FontFormat(GetSpecialSign(info.morning1) + GetPriceWithComma(info.morning1.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
							else mSpread.Text = "";
						}
						else if (info.morning1Temp != null)
						{
							mSpread.Col = (int)ColFormat.Morning1;
							mSpread.Text = FontFormat(GetSpecialSign(info.morning1Temp) + GetPriceWithComma(info.morning1Temp.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
						}

						if (info.morning2 != null)
						{
							mSpread.Col = (int)ColFormat.Morning2;
							if (info.morning2.SpecialSign != DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
								mSpread.Text = FontFormat(GetSpecialSign(info.morning2) + GetPriceWithComma(info.morning2.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
							else mSpread.Text = "";
						}
						else if (info.morning2Temp != null)
						{
							mSpread.Col = (int)ColFormat.Morning2;
							mSpread.Text = FontFormat(GetSpecialSign(info.morning2Temp) + GetPriceWithComma(info.morning2Temp.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
						}

						if (info.morning3 != null)
						{
							mSpread.Col = (int)ColFormat.Morning3;
							if (info.morning3.SpecialSign != DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
								mSpread.Text = FontFormat(GetSpecialSign(info.morning3) + GetPriceWithComma(info.morning3.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
							else mSpread.Text = "";
						}
						else if (info.morning3Temp != null && info.morning3Hana != null)
						{
							mSpread.Col = (int)ColFormat.Morning3;
							mSpread.Text = FontFormat(GetSpecialSign(info.morning3Temp) + GetPriceWithComma(info.morning3Temp.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
						}

						if (info.after1 != null)
						{
							mSpread.Col = (int)ColFormat.After1;
							if (info.after1.SpecialSign != DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
								mSpread.Text = FontFormat(GetSpecialSign(info.after1) + GetPriceWithComma(info.after1.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
							else mSpread.Text = "";
						}
						else if (info.after1Temp != null)
						{
							mSpread.Col = (int)ColFormat.After1;
							mSpread.Text = FontFormat(GetSpecialSign(info.after1Temp) + GetPriceWithComma(info.after1Temp.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
						}

						if (info.after2 != null)
						{
							mSpread.Col = (int)ColFormat.After2;
							if (info.after2.SpecialSign != DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
								mSpread.Text = FontFormat(GetSpecialSign(info.after2) + GetPriceWithComma(info.after2.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
							else mSpread.Text = "";
						}
						else if (info.after2Temp != null)
						{
							mSpread.Col = (int)ColFormat.After2;
							mSpread.Text = FontFormat(GetSpecialSign(info.after2Temp) + GetPriceWithComma(info.after2Temp.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
						}

						if (info.after3 != null)
						{
							mSpread.Col = (int)ColFormat.After3;
							if (info.after3.SpecialSign != DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR)
								mSpread.Text = FontFormat(GetSpecialSign(info.after3) + GetPriceWithComma(info.after3.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
							else mSpread.Text = "";
						}
						else if (info.after3Temp != null)
						{
							mSpread.Col = (int)ColFormat.After3;
							mSpread.Text = FontFormat(GetSpecialSign(info.after3Temp) + GetPriceWithComma(info.after3Temp.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
						}

						//前日値の表示
						mSpread.Col = 3;
						if (info.previousPrice != null)
						{
							mSpread.Row = 1 + info.contractIndex;
							mSpread.ForeColor = PriceForeColor;
							mSpread.BackColor = PriceBackColor;
							if (((DPfPLFormStatus)FormStatus).UnitMode)
								mSpread.Text = FontFormat(GetPriceWithComma(UnitConvert(info.previousPrice.Val.Trim(), true), mUnitPairStockDecimalPoint), ((IFontable_fs)FormStatus).UserFont);
							else
								mSpread.Text = FontFormat(GetPriceWithComma(info.previousPrice.Val.Trim(), stockInfo.decimalPoint), ((IFontable_fs)FormStatus).UserFont);
						}
					}
				}
			}
		}

		/// <summary>
		/// Latest session with an agreed value, searching from After3 back to Morning1; null when
		/// none has arrived.
		/// </summary>
		private DPLModel.DPLDetails GetCurrentPrice(ItayoseInfo info)
		{
			if (info.after3 != null) return info.after3;
			else if (info.after2 != null) return info.after2;
			else if (info.after1 != null) return info.after1;
			else if (info.morning3 != null) return info.morning3;
			else if (info.morning2 != null) return info.morning2;
			else if (info.morning1 != null) return info.morning1;
			else return null;
		}

		/// <summary>
		/// Returns the session slot just before the latest agreed one, whether or not that slot was
		/// filled; After1 latest with Morning3 missing gives null. With only Morning1, Morning1
		/// itself is returned.
		/// </summary>
		private DPLModel.DPLDetails GetPrePrice(ItayoseInfo info)
		{
			if (info.after3 != null) return info.after2;
			else if (info.after2 != null) return info.after1;
			else if (info.after1 != null) return info.morning3;
			else if (info.morning3 != null) return info.morning2;
			else if (info.morning2 != null) return info.morning1;
			else if (info.morning1 != null) return info.morning1;
			else return null;
		}

		/// <summary>
		/// Nearest earlier session with an agreed value, skipping gaps; for After2 with After1
		/// missing and Morning3 present it returns Morning3. Dummy means no earlier session has
		/// one.
		/// </summary>
		private ColFormat GetPreviousBasetsu(ItayoseInfo info, ColFormat col)
		{
			if (col == ColFormat.Morning1) return ColFormat.Dummy;
			else if (col == ColFormat.Morning2)
			{
				if (info.morning1 != null) return ColFormat.Morning1;
				else return ColFormat.Dummy;
			}
			else if (col == ColFormat.Morning3)
			{
				if (info.morning2 != null) return ColFormat.Morning2;
				else if (info.morning1 != null) return ColFormat.Morning1;
				else return ColFormat.Dummy;
			}
			else if (col == ColFormat.After1)
			{
				if (info.morning3 != null) return ColFormat.Morning3;
				else if (info.morning2 != null) return ColFormat.Morning2;
				else if (info.morning1 != null) return ColFormat.Morning1;
				else return ColFormat.Dummy;
			}
			else if (col == ColFormat.After2)
			{
				if (info.after1 != null) return ColFormat.After1;
				else if (info.morning3 != null) return ColFormat.Morning3;
				else if (info.morning2 != null) return ColFormat.Morning2;
				else if (info.morning1 != null) return ColFormat.Morning1;
				else return ColFormat.Dummy;
			}
			else if (col == ColFormat.After3)
			{
				if (info.after2 != null) return ColFormat.After2;
				else if (info.after1 != null) return ColFormat.After1;
				else if (info.morning3 != null) return ColFormat.Morning3;
				else if (info.morning2 != null) return ColFormat.Morning2;
				else if (info.morning1 != null) return ColFormat.Morning1;
				else return ColFormat.Dummy;
			}
			else return ColFormat.Dummy;
		}

		/// <summary>
		/// Redraws an earlier session after a later one came back CLEAR. Its value minus the
		/// previous price (1020 − 1000 gives "20") colours that session's cell and fills the change
		/// column. Without a previous price the text is empty, so no colour sign applies. After3
		/// never reaches this method because no later session exists.
		/// </summary>
		private void DisplayRePreviousRate(ItayoseInfo info, ColFormat col, int row)
		{
			string preRate = "";

			switch (col)
			{
				case ColFormat.Morning1:
					if (info.morning1 != null && info.previousPrice != null)
						preRate = Convert.ToString(Convert.ToDouble(info.morning1.Val) - Convert.ToDouble(info.previousPrice.Val)).Trim();
					DisplayValue(info.morning1, preRate, DataType.Agree, (int)col, row);
					DisplayValue(info.morning1, preRate, DataType.Rate, (int)ColFormat.Zenjitsuhi, row);
					break;
				case ColFormat.Morning2:
					if (info.morning2 != null && info.previousPrice != null)
						preRate = Convert.ToString(Convert.ToDouble(info.morning2.Val) - Convert.ToDouble(info.previousPrice.Val)).Trim();
					DisplayValue(info.morning2, preRate, DataType.Agree, (int)col, row);
					DisplayValue(info.morning2, preRate, DataType.Rate, (int)ColFormat.Zenjitsuhi, row);
					break;
				case ColFormat.Morning3:
					if (info.morning3 != null && info.previousPrice != null)
						preRate = Convert.ToString(Convert.ToDouble(info.morning3.Val) - Convert.ToDouble(info.previousPrice.Val)).Trim();
					DisplayValue(info.morning3, preRate, DataType.Agree, (int)col, row);
					DisplayValue(info.morning3, preRate, DataType.Rate, (int)ColFormat.Zenjitsuhi, row);
					break;
				case ColFormat.After1:
					if (info.after1 != null && info.previousPrice != null)
						preRate = Convert.ToString(Convert.ToDouble(info.after1.Val) - Convert.ToDouble(info.previousPrice.Val)).Trim();
					DisplayValue(info.after1, preRate, DataType.Agree, (int)col, row);
					DisplayValue(info.after1, preRate, DataType.Rate, (int)ColFormat.Zenjitsuhi, row);
					break;
				case ColFormat.After2:
					if (info.after2 != null && info.previousPrice != null)
						preRate = Convert.ToString(Convert.ToDouble(info.after2.Val) - Convert.ToDouble(info.previousPrice.Val)).Trim();
					DisplayValue(info.after2, preRate, DataType.Agree, (int)col, row);
					DisplayValue(info.after2, preRate, DataType.Rate, (int)ColFormat.Zenjitsuhi, row);
					break;
				default:
					break;
			}
		}
	}
}
