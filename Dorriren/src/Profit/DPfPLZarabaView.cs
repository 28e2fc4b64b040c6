/*
 * Shows one code's contract months as rows of a price grid, filled through a staged request
 * sequence held in ReqFlg. CreateRequestContext queues each stage's requests and advances ReqFlg.
 * CreateModel and SetUpModel build the models and wire their callbacks by that stage, and
 * UnSetUpModel mirrors the wiring. The callbacks keep values per contract in ZarabaInfo entries of
 * mRecieveDataList and, once ReqFlg is above 1, repaint single cells. UpdateEnd moves from stage
 * to stage: it restarts requests once the close date is known, lays out the grid, and for hidden
 * views starts printing when the data is complete.
 */
namespace Dorriren.Profit
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing.Printing;

	/// <summary>
	/// DPfPLZarabaView の概要の説明です。
	/// </summary>
	public class DPfPLZarabaView : DPfPLView ,Dorriren.Core.IMasterUpdateable
	{

		/// <summary>
		/// 行とかの数
		/// </summary>
		protected const int HEADER_ROW_INDEX  = 1;
		/// <summary>
		/// FIRST_ROW_INDEX is the first contract row. A contract with index k is drawn on row k +
		/// HEADER_ROW_INDEX, so index 1 lands here and row 1 stays the header.
		/// </summary>
		protected const int FIRST_ROW_INDEX   = HEADER_ROW_INDEX + 1;
		/// <summary>
		/// FOOTER_ROW_INDEX counts footer rows. The grid's last row (MaxRows) holds the total
		/// volume and the previous total, and InitializeSpread adds this count below the contract
		/// rows.
		/// </summary>
		protected const int FOOTER_ROW_INDEX  = 1;
		/// <summary>
		/// Twelve columns, matching the ColFormat values 1 to 12 that are used as column numbers
		/// throughout.
		/// </summary>
		private   const int SPREAD_COL_COUNT  = 12;

		/// <summary>
		/// Latest total volume from either total-volume callback. DisplayData paints it in the
		/// footer row's Volume column, and it stays null until such a callback arrives.
		/// </summary>
		protected Dorriren.Core.DPLModel.DPLDetails mVolumeTotal = null;
		/// <summary>
		/// Previous-day total volume from the before-price model. DisplayPreviousPrice writes it to
		/// the footer row.
		/// </summary>
		protected Dorriren.Core.DPLBeforePriceModel.DPLDetails mPreVolumeTotal = null;
		/// <summary>
		/// Date put in front of the label text for all-day trading. DataDate sets it on each
		/// accepted date and the non-real stage 0 request clears it. DataTime and FDate fill it
		/// from RealDate or the incoming date while it is still empty.
		/// </summary>
		private string JPRealDate = "";
		/// <summary>
		/// Last status from the CCBK callback. DisplayData paints it again only when its value
		/// equals CCBKStatus.CB.CODE.
		/// </summary>
		protected Dorriren.Core.DPLModel.DPLDetails mCCBKStatusCode = null;


		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="fstatus"></param>
		public DPfPLZarabaView(Dorriren.Core.DFormStatus fstatus) : base(fstatus)
		{
			// Contract rows are prebuilt from the known contract months only for non-all-day codes
			// in real mode. In the other cases ContractMonth and the date/time callbacks add
			// entries as data arrives.
			Dorriren.Core.DTradeType tradetype = new Dorriren.Core.DTradeType(stockInfo.tradeType);

			if (tradetype.TradeType != Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
			{
				if (RealMode)
				{
					CreateContractMonthList();
				}
			}
			
			// Grid setup runs before the unit fields are read and before FormResize, so the resize
			// works on a configured grid.
			DoSpreadInit();
			DoUnitMagunificationInit();

			// mUnitPairStockDecimalPoint is the decimal count used whenever values are shown
			// converted into units.
			mUnitPairStockDecimalPoint = GetUnitPairStockDecimalPoint(stockInfo.unitPairStockCode);
			FormResize(true);

			this.Refresh();
		}


		/// <summary>
		/// スプレッドの初期設定
		/// </summary>
		public override void DoSpreadInit()
		{
			// Any failure from the grid control is swallowed, so the view still opens with
			// whatever part of the setup succeeded.
			try
			{
				// The grid sits 10 units under the name label. The first block sets font and sizes
				// over the whole sheet and narrows the spacer column.
				mSpread.Location = new System.Drawing.Point(4 , mStockNameLbl.Bottom + 10);
				mSpread.RowsFrozen   = HEADER_ROW_INDEX;
				mSpread.MaxCols   = SPREAD_COL_COUNT;
				// Starting size while the contract count is still unknown: the header, a spare
				// row, the footer and 30 more rows. InitializeSpread later fits it to the real
				// count.
				mSpread.MaxRows = 2 + FOOTER_ROW_INDEX + 30;
				mSpread.BlockMode = true;
				mSpread.Col       = 1;
				mSpread.Row        = HEADER_ROW_INDEX;
				mSpread.Col2      = mSpread.MaxCols;
				mSpread.Row2       = mSpread.MaxRows;
				mSpread.FontSize = 12;
				// -1 addresses every column or row at once. Column 1 (ColFormat.Dummy) is then
				// narrowed to 0.5 as a spacer.
				mSpread.set_ColWidth(-1 , GetSprColWidth());
				mSpread.set_RowHeight(-1,10.5);
				mSpread.set_ColWidth(1 , 0.5);
				mSpread.BlockMode = false;

				// The contract month column becomes centred static text. Every value column from
				// Saishin to the last becomes right-aligned static text.
				mSpread.BlockMode = true;
				mSpread.Col       = ColFormat.Gengetsu.GetHashCode();
				mSpread.Col2      = ColFormat.Gengetsu.GetHashCode();
				mSpread.Row        = HEADER_ROW_INDEX;
				mSpread.Row2       = mSpread.MaxRows;
				mSpread.CellType = FPSpread.CellTypeConstants.CellTypeStaticText;
				mSpread.TypeHAlign  = FPSpread.TypeHAlignConstants.TypeHAlignCenter;
				mSpread.BlockMode = false;

				mSpread.BlockMode = true;
				mSpread.Col       = ColFormat.Saishin.GetHashCode();
				mSpread.Col2      = mSpread.MaxCols;
				mSpread.Row        = HEADER_ROW_INDEX;
				mSpread.Row2       = mSpread.MaxRows;
				mSpread.CellType = FPSpread.CellTypeConstants.CellTypeStaticText;
				mSpread.TypeHAlign  = FPSpread.TypeHAlignConstants.TypeHAlignRight;
				mSpread.BlockMode = false;
			}
			catch {}
		}

		/// <summary>
		/// Fits the grid to the received contracts plus header and footer, then applies the user
		/// font and alignments again. For example, 6 contracts give MaxRows 8, with the contracts
		/// on rows 2 to 7 and the totals on row 8.
		/// </summary>
		protected void InitializeSpread()
		{
			mSpread.MaxRows = mRecieveDataList.Count + FOOTER_ROW_INDEX + HEADER_ROW_INDEX;

			mSpread.BlockMode = true;
			mSpread.Col       = 1;
			mSpread.Col2      = mSpread.MaxCols;
			mSpread.Row        = HEADER_ROW_INDEX;
			mSpread.Row2       = mSpread.MaxRows;
			// Block mode stays on through all three ranges, so each Col/Row/Col2/Row2 assignment
			// redefines the block that the next property applies to.
			mSpread.FontSize = FormStatus.UserFont.Size;
				
			mSpread.Col       = ColFormat.Gengetsu.GetHashCode();
			mSpread.Col2      = ColFormat.Gengetsu.GetHashCode();
			mSpread.Row        = HEADER_ROW_INDEX;
			mSpread.Row2       = mSpread.MaxRows;
			mSpread.TypeHAlign  = FPSpread.TypeHAlignConstants.TypeHAlignCenter;
				
			mSpread.Col       = ColFormat.Saishin.GetHashCode();
			mSpread.Col2      = mSpread.MaxCols;
			mSpread.Row        = HEADER_ROW_INDEX;
			mSpread.Row2       = mSpread.MaxRows;
			mSpread.TypeHAlign  = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;
		}

		/// <summary>
		/// Viewのメンバを初期化
		/// </summary>
		protected override void InitializeChildView()
		{
			//項目クリア
			mCCBKStatusCode = null;
			// The cached totals, the CCBK status and the exchange value are dropped, so a reloaded
			// view does not paint values from the previous load.
			mVolumeTotal = null;
			mPreVolumeTotal = null;
			mExchange = null;

			// Same condition as in the constructor: only non-all-day codes in real mode get their
			// contract rows rebuilt here.
			Dorriren.Core.DTradeType tradetype = new Dorriren.Core.DTradeType(stockInfo.tradeType);

			//擬似リアルの場合は限月情報を作成
			if (tradetype.TradeType != Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
			{
				if (RealMode)
				{
					CreateContractMonthList();
				}
			}
		}

		/// <summary>
		/// ウィンドウ幅が変更になった時ラベル位置調整
		/// </summary>
		protected override void Centeringlbls()
		{
			base.Centeringlbls();
			if (mUnitCheckBox == null) return;
			
			// With a unit magnification above 0 and other than 1, the unit check box takes the
			// date label's font size, so it scales with the label after a resize.
			if (!(stockInfo.unitMagnification <= 0) && stockInfo.unitMagnification != 1)
				mUnitCheckBox.Font = new Font("MS UI Gothic", mDateLbl.Font.Size, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
		}


		/// <summary>
		/// Queues the requests of the current stage and advances ReqFlg. At stage 3 nothing more is
		/// queued. Real and non-real views differ in how their first two batches are formed.
		/// </summary>
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			// Close dates before this value count as unknown.
			DateTime schona = new DateTime(1900 , 1, 1);

			// Stage -1 runs once per opened code. Without a known close date it asks only for the
			// search code's data, so DataDate/FDate can find the last trading date, and then
			// returns. With a known close date it falls straight through into stage 0.
			if (ReqFlg == -1 )
			{
				//初めて開く銘柄の場合
				if (mCloseDate < schona)
				{
					Dorriren.Dorrora.DGPLRequestContext todayda = new Dorriren.Dorrora.DGPLRequestContext();
					todayda.ReqType = "Price-Start";
					todayda.StockCode = FormStatus.SearchCode;
					requestContextArray.Add(todayda);
					ReqFlg = 0;
					return;
				}
				else
				{
					ReqFlg = 0;
				}
			}

			//リアル
			if (RealMode)
			{
				// Real stage 0 subscribes to the display exchange code, to the unit exchange code
				// when it differs, and to the search code itself, then moves to stage 1.
				if (ReqFlg == 0)
				{
					//該当コード
					Dorriren.Dorrora.DGPLRequestContext innmeon = new Dorriren.Dorrora.DGPLRequestContext();
					innmeon.ReqType = "Price-Start";
					innmeon.StockCode = mExchangeCode;
					//非表示なら即終了
					if (FormStatus.ViewType == Dorriren.Core.DConstFormStatus.VIEW_TYPE.HIDE) innmeon.OneShotFlg = true;
					requestContextArray.Add(innmeon);

					//為替コード別
					if (mExchangeCode != stockInfo.exchangeCode)
					{
						Dorriren.Dorrora.DGPLRequestContext innmeon2 = new Dorriren.Dorrora.DGPLRequestContext();
						innmeon2.ReqType = "Price-Start";
						innmeon2.StockCode = stockInfo.exchangeCode;
						requestContextArray.Add(innmeon2);
					}

					Dorriren.Dorrora.DGPLRequestContext todony = new Dorriren.Dorrora.DGPLRequestContext();
					todony.ReqType = "Price-Start";
					todony.StockCode = FormStatus.SearchCode;
					requestContextArray.Add(todony);

					ReqFlg = 1;

				}
				else if (ReqFlg == 1)
				{
					//リアルコード
					//ワンショットのリクエストのみ
					if (mRecieveDataList.Count > 0)
					{
						// The previous close for the display date is requested only when contracts
						// exist. The stage advances to 2 either way.
						Dorriren.Dorrora.DGPLRequestContextBeforePrice myRequestContext = new Dorriren.Dorrora.DGPLRequestContextBeforePrice();
						myRequestContext.ReqType = "lastclose3";
						myRequestContext.StockCode = FormStatus.SearchCode;
						myRequestContext.TargetDate = RequestDate;
						myRequestContext.OneShotFlg = true;
						requestContextArray.Add(myRequestContext);
					}
					ReqFlg = 2;
				}
				else if (ReqFlg == 2)
				{
					//為替コード別
					//ワンショットのリクエストのみ
					Dorriren.Dorrora.DGPLRequestContext kawaseyakutamma7 = new Dorriren.Dorrora.DGPLRequestContext();
					// Stage 2 asks once for the unit exchange code's price on mPreviousDate.
					// CreateModel marks the resulting model with UnitPastFlg because ReqFlg is 3
					// by then.
					kawaseyakutamma7.ReqType = "PastPrice";
					kawaseyakutamma7.StockCode = stockInfo.exchangeCode;
					kawaseyakutamma7.TargetDate = mPreviousDate;
					kawaseyakutamma7.OneShotFlg = true;
					requestContextArray.Add(kawaseyakutamma7);
					ReqFlg = 3;
				}
			}
			else
			{
				// Non-real stage 0 takes a one-shot past snapshot of the search code at PastDate
				// instead of subscribing. It clears JPRealDate so the label is rebuilt from the
				// snapshot's date.
				if (ReqFlg == 0)
				{
					//ワンショットのリクエストのみ
					Dorriren.Dorrora.DGPLRequestContext moduoyanen = new Dorriren.Dorrora.DGPLRequestContext();
					moduoyanen.ReqType = "PastPrice";
					moduoyanen.StockCode = FormStatus.SearchCode;
					moduoyanen.TargetDate = PastDate;
					moduoyanen.OneShotFlg = true;
					moduoyanen.PLGetType = PlGetType;
					requestContextArray.Add(moduoyanen);
					JPRealDate = "";
					ReqFlg = 1;
				}
				else if (ReqFlg == 1)
				{
					//リアルコード
					//ワンショットのリクエストのみ
					if (mRecieveDataList.Count > 0)
					{
						// With contracts present, the non-real second batch asks for the exchange
						// code at the same PastDate together with the previous close.
						Dorriren.Dorrora.DGPLRequestContext kawagegaru = new Dorriren.Dorrora.DGPLRequestContext();
						kawagegaru.ReqType = "PastPrice";
						kawagegaru.StockCode = stockInfo.exchangeCode;
						kawagegaru.TargetDate = PastDate;
						kawagegaru.OneShotFlg = true;
						requestContextArray.Add(kawagegaru);

						Dorriren.Dorrora.DGPLRequestContextBeforePrice myRequestContext = new Dorriren.Dorrora.DGPLRequestContextBeforePrice();
						myRequestContext.ReqType = "lastclose3";
						myRequestContext.StockCode = FormStatus.SearchCode;
						myRequestContext.TargetDate = RequestDate;
						myRequestContext.OneShotFlg = true;
						requestContextArray.Add(myRequestContext);

					}
					ReqFlg = 2;
				}
				else if (ReqFlg == 2)
				{
					//為替コード別
					//ワンショットのリクエストのみ
					Dorriren.Dorrora.DGPLRequestContext kawasethemer = new Dorriren.Dorrora.DGPLRequestContext();
					kawasethemer.ReqType = "PastPrice";
					kawasethemer.StockCode = stockInfo.exchangeCode;
					kawasethemer.TargetDate = mPreviousDate;
					kawasethemer.OneShotFlg = true;
					requestContextArray.Add(kawasethemer);
					ReqFlg = 3;
				}
			}
		}


		// 内容：
		// DGPLRequestContextの派生クラスは DGPLRequestContext に変更する
		// 因みに DGPLRequestContextの派生クラスには DGPLOverSeaRequestContext がある
		protected override Dorriren.Core.DModel CreateModel(Dorriren.Core.DRequestContext req)
		{
			// Price requests get a zaraba model. At stage 3 that model is flagged as the
			// previous-day exchange model, and SetUpModel and UpdateEnd route its values by that
			// flag. Before-price requests get a before-price model, and any other request type
			// gets null.
			if (req is Dorriren.Dorrora.DGPLRequestContext)
			{
				Dorriren.Dorrora.DGPLZarabaModel data = new Dorriren.Dorrora.DGPLZarabaModel(req);
				if (ReqFlg == 3) data.UnitPastFlg = true;
				return data;
			}
			else if (req is Dorriren.Dorrora.DGPLRequestContextBeforePrice)
			{
				return new Dorriren.Dorrora.DGPLBeforePriceModel(req);
			}
			else
			{
				return null;
			}
		}
		// 内容：
		// DGPLModelの派生クラスは DGPLModel に変更する
		// 因みに DGPLModelの派生クラスには DGPLOverSeaDataModel がある
		protected override void SetUpModel(Dorriren.Core.DModel model)
		{
			Dorriren.Core.DTradeType tradetype = new Dorriren.Core.DTradeType(stockInfo.tradeType);

			// At stage 0 only date callbacks are wired, because that stage exists to find the
			// close date.
			if (ReqFlg == 0)
			{
				if (model is Dorriren.Dorrora.DGPLZarabaModel)
				{
					Dorriren.Dorrora.DGPLZarabaModel m = (Dorriren.Dorrora.DGPLZarabaModel)model;
					if (tradetype.TradeType != Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
					{
						m.DateCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate);
					}
					else
					{
						m.DateCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate);
						m.FDateCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(FDate);
					}
				}
			}
			else
			{
				// A model can match more than one of the code tests below and then receives
				// several sets of callbacks. For the unit exchange code, the else binds to the
				// UnitPastFlg test: live values go to UnitExValue and stage 3 values go to
				// UnitExPreviousValue.
				if (model is Dorriren.Dorrora.DGPLZarabaModel)
				{
					Dorriren.Dorrora.DGPLZarabaModel m = (Dorriren.Dorrora.DGPLZarabaModel)model;
					// The search code's model feeds every contract-row callback, the totals and
					// the CCBK status.
					if (m.StockCode == FormStatus.SearchCode)
					{
						m.DateCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate);
						m.TimeCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(DataTime);
						m.VolumeTimeCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(DataTime);
						m.ContractMonthCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(ContractMonth);
						m.ClosePriceCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(ClosePrice);
						m.NetChgCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(NetChg);
						m.SellSignCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(SellSign);
						m.BuySignCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(BuySign);
						m.OpenPriceCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(OpenPrice);
						m.HighPriceCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(HighPrice);
						m.LowPriceCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(LowPrice);
						m.VolumeCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(Volume);
						m.BasePriceCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(BasePrice);

						m.VolumeTotalCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(VolumeTotal);
						m.SelfVolumeTotalCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(SelfVolumeTotal);
						m.CCBKStatusCodeCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(CCBKStatusCode);
						

						// In all-day trading, the model's FDayChanged event is routed to DayChange
						// and its DayChanged event to FDayChange. Other trade types route only
						// DayChanged, to DayChange.
						if (tradetype.TradeType == Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
						{
							m.FDateCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(FDate);
							m.FDayChanged += new EventHandler(DayChange);
							m.DayChanged += new EventHandler(FDayChange);
						}
						else
						{
							m.DayChanged += new EventHandler(DayChange);
						}
					}
					else
					{
						// Only the display exchange code's live model, not the past one, drives
						// the exchange time and value.
						if (m.StockCode == mExchangeCode && !m.UnitPastFlg)
						{
							m.TimeCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(ExchangeTime);
							m.CurrentPriceCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(ExchangeValue);
						}
					}

					//複数市場単位の場合
					if ((m.StockCode == stockInfo.exchangeCode) && stockInfo.exchangeCode != "")
						if (!m.UnitPastFlg)
							m.CurrentPriceCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(UnitExValue);
						else
							m.CurrentPriceCallBack += new Dorriren.Core.DPLModel.PLDetailsDelegate(UnitExPreviousValue);
				}
				//BeforePrice用
				else if (model is Dorriren.Dorrora.DGPLBeforePriceModel)
				{
					// Previous-day date, prices and total volume come from the before-price model.
					Dorriren.Dorrora.DGPLBeforePriceModel m = (Dorriren.Dorrora.DGPLBeforePriceModel)model;
					m.BeforePriceDateCallBack += new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(ZenjitsuDate);
					m.BeforePriceCallBack += new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(ZenjitsuNe);
					m.BeforeVolumeCallBack += new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(ZenjitsuVolume);
				}
			}
		}
		// 内容：
		// DGPLModelの派生クラスは DGPLModel に変更する
		// 因みに DGPLModelの派生クラスには DGPLOverSeaDataModel がある
		protected override void UnSetUpModel(Dorriren.Core.DModel model)
		{
			// Mirrors SetUpModel branch for branch and reads ReqFlg, StockCode and UnitPastFlg in
			// the same way, so a change to one needs the same change in the other. Removing a
			// delegate that was never added leaves an event unchanged.
			Dorriren.Core.DTradeType tradetype = new Dorriren.Core.DTradeType(stockInfo.tradeType);

			if (ReqFlg == 0)
			{
				if (model is Dorriren.Dorrora.DGPLZarabaModel)
				{
					Dorriren.Dorrora.DGPLZarabaModel m = (Dorriren.Dorrora.DGPLZarabaModel)model;

					if (tradetype.TradeType != Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
					{
						m.DateCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate);
					}
					else
					{
						m.DateCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate);
						m.FDateCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(FDate);
					}
				}
			}
			else
			{
				if (model is Dorriren.Dorrora.DGPLZarabaModel)
				{
					Dorriren.Dorrora.DGPLZarabaModel m = (Dorriren.Dorrora.DGPLZarabaModel)model;
					if (m.StockCode == FormStatus.SearchCode)
					{
						m.DateCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate);
						m.TimeCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(DataTime);
						m.VolumeTimeCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(DataTime);
						m.ContractMonthCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(ContractMonth);
						m.ClosePriceCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(ClosePrice);
						m.NetChgCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(NetChg);
						m.SellSignCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(SellSign);
						m.BuySignCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(BuySign);
						m.OpenPriceCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(OpenPrice);
						m.HighPriceCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(HighPrice);
						m.LowPriceCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(LowPrice);
						m.VolumeCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(Volume);
						m.BasePriceCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(BasePrice);
						m.VolumeTotalCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(VolumeTotal);
						m.SelfVolumeTotalCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(SelfVolumeTotal);
						m.CCBKStatusCodeCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(CCBKStatusCode);
						
						if (tradetype.TradeType == Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
						{
							m.FDateCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(FDate);
							m.FDayChanged -= new EventHandler(DayChange);
							m.DayChanged -= new EventHandler(FDayChange);
						}
						else
						{
							m.DayChanged -= new EventHandler(DayChange);
						}
					}
					else
					{
						if (m.StockCode == mExchangeCode && !m.UnitPastFlg)
						{
							m.TimeCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(ExchangeTime);
							m.CurrentPriceCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(ExchangeValue);
						}
					}
					//複数市場単位の場合
					if ((m.StockCode == stockInfo.exchangeCode) && stockInfo.exchangeCode != "")
						if (!m.UnitPastFlg)
							m.CurrentPriceCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(UnitExValue);
						else
							m.CurrentPriceCallBack -= new Dorriren.Core.DPLModel.PLDetailsDelegate(UnitExPreviousValue);
				}
				//BeforePrice用
				else if (model is Dorriren.Dorrora.DGPLBeforePriceModel)
				{
					Dorriren.Dorrora.DGPLBeforePriceModel m = (Dorriren.Dorrora.DGPLBeforePriceModel)model;
					m.BeforePriceDateCallBack -= new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(ZenjitsuDate);
					m.BeforePriceCallBack -= new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(ZenjitsuNe);
					m.BeforeVolumeCallBack -= new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(ZenjitsuVolume);
				}
			}
		}

		/// <summary>
		/// 日付
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="d"></param>
		protected override void DataDate(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			// A close date on or before this value is treated as not found yet.
			DateTime mDateChanKa = new DateTime(1899, 12, 30);
			// Values that IsDate rejects are ignored, and all state and the label stay unchanged.
			if (IsDate(d.Val))
			{
				Dorriren.Core.DTradeType tradetype = new Dorriren.Core.DTradeType(stockInfo.tradeType);

				if (tradetype.TradeType != Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
				{
					// At stage 0 the handler only keeps the latest date seen as mCloseDate. If two
					// dates arrive, the later one stays. No label is drawn.
					if (ReqFlg == 0)
					{
						//最終取引日発見
						if (d.Val != "" && d.Val != null)
						{
							if (mCloseDate < Dorriren.Core.DFormatDateTime.ToDate(d.Val))
							{
								mCloseDate = Dorriren.Core.DFormatDateTime.ToDate(d.Val);
								ReqFlg = 0;
							}
						}
						return;
					}
					else
					{
						//最終取引日再発見
						if (mCloseDate <= mDateChanKa)
						{
							// A date that arrives after stage 0 while the close date is still
							// unset becomes the close date and drops ReqFlg back to 0. UpdateEnd's
							// stage 0 branch then restarts the requests.
							if (d.Val != "" && d.Val != null)
							{
								mCloseDate = Dorriren.Core.DFormatDateTime.ToDate(d.Val);
								ReqFlg = 0;
							}
						}
					}
					
					// The received date becomes RequestDate. In NEWEST or BACK_DATE mode it also
					// becomes PastDate, so later one-shot requests target it.
					if (d.Val.Trim() != "") RequestDate = d.Val.Trim();
					if (PlGetType == ((int)DGetInfoTypes.PL_TYPE.NEWEST).ToString())	PastDate = RequestDate;
					if (PlGetType == ((int)DGetInfoTypes.PL_TYPE.BACK_DATE).ToString())	PastDate = RequestDate;

					if (RealMode)
					{
						// A move to a later date than a nonblank RealDate raises mDayChangeFlg.
						// Any change of date clears NewestTime, so the next DataTime is taken as
						// the first time of that day.
						if (RealDate != d.Val.Trim())
						{
							if (RealDate.Trim() != "")
							{
								if (Dorriren.Core.DFormatDateTime.ToDate(RealDate) < Dorriren.Core.DFormatDateTime.ToDate(d.Val.Trim())) mDayChangeFlg = true;
							}
							RealDate = d.Val.Trim();
							NewestTime = "";
						}
					}

					//Label("時間帯×1行目×Ｌ")
					String ganjitsuhi = GetJpnsDateStyle(d.Val.Trim()) + GetJpnsTimeStyle(NewestTime);

					//Labelに日付を表示する。
					mDateLbl.Text = ganjitsuhi.Trim();
				}
				else
				{
					// In all-day trading each contract keeps its own date. The entry with this
					// index is updated, or a new one is appended when none exists. Index 0 never
					// creates an entry.
					if (d.Val.Trim() != "")
					{
						if (RequestDate == "") RequestDate = d.Val.Trim();
						if (RealMode)
						{
							bool mFlg = true;

							if (d.ContractMonthIndex > 0)
							{
								foreach(ZarabaInfo n in mRecieveDataList)
								{
									if (n.contractIndex == d.ContractMonthIndex)
									{
										mFlg = false;
										n.date = d.Val;
									}
								}

								if (mFlg)
								{
									ZarabaInfo z = new ZarabaInfo();
									z.contractIndex = d.ContractMonthIndex;
									z.date = d.Val.Trim();
									mRecieveDataList.Add(z);
								}
							}
						}
					}

					if (RealMode)
					{
						// A contract whose date and time are older than another contract's leaves
						// the label alone, so the label follows the most recent contract.
						foreach(ZarabaInfo z in mRecieveDataList)
						{
							if (z.contractIndex == d.ContractMonthIndex)
							{
								if (!ChkUpdateTime(z.date + z.time)) return;
							}
						}
						// The label shows the display date and time, then in parentheses RealDate,
						// or the stored close date while RealDate is blank.
						string ganjitsuhi = GetJpnsDateStyle(d.Val.Trim()) + GetJpnsTimeStyle(NewestTime);
						//最終取引日発見
						string mCloseDateKensaku = "";
						if (RealDate.Trim() == "")
							mCloseDateKensaku = GetJpnsFDateStyle(Dorriren.Core.DFormatDateTime.ToString(mCloseDate, "yyyyMMdd"));
						else
							mCloseDateKensaku = GetJpnsFDateStyle(RealDate);

						//Labelに日付を表示する。
						mDateLbl.Text = ganjitsuhi.Trim() + "(" + mCloseDateKensaku.Trim() + ")";
						//Labelに日付を表示する。
						mDateLbl.Text = ganjitsuhi.Trim() + "(" + mCloseDateKensaku.Trim() + ")";
					}
					else
					{
						// Non-real all-day views follow the same RequestDate/PastDate rule as the
						// other trade types.
						if (PlGetType == ((int)DGetInfoTypes.PL_TYPE.NEWEST).ToString())	PastDate = RequestDate;
						if (PlGetType == ((int)DGetInfoTypes.PL_TYPE.BACK_DATE).ToString())	PastDate = RequestDate;

						//Label("時間帯×1行目×Ｌ")
						String ganjitsuhi = GetJpnsDateStyle(d.Val.Trim()) + GetJpnsTimeStyle(NewestTime);

						//Labelに日付を表示する。
						mDateLbl.Text = ganjitsuhi.Trim();
					}
				}
				// Reached only when the date was accepted and the handler did not return early
				// above.
				JPRealDate = d.Val.Trim();
			}
		}

        /// <summary>
        /// Updates the latest time shown in the date label. Non-all-day codes accept times only in
        /// real mode and only while RealDate is today. All-day codes accept nonblank times in real
        /// mode and first record each time on its contract's entry.
        /// </summary>
        protected override void DataTime(object sender, Dorriren.Core.DPLModel.DPLDetails d)
        {
            Dorriren.Core.DTradeType tradetype = new Dorriren.Core.DTradeType(stockInfo.tradeType);

            if (tradetype.TradeType != Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
            {
                // The empty branch lets today's real data through. Every other case returns.
                if (RealMode && RealDate != "" && Dorriren.Core.DFormatDateTime.ToString(Dorriren.Core.DSystemStatus.Instance.DGToday, "yyyyMMdd") == RealDate)
                {
                }
                else
                {
                    return;
                }
            }
            else
            {
                if (d.Val == null) return;
                if (RealMode && d.Val.Trim() != "")
                {
                    if (d.ContractMonthIndex > 0)
                    {
                        bool mFlg = true;

                        foreach (ZarabaInfo z in mRecieveDataList)
                        {
                            if (z.contractIndex == d.ContractMonthIndex)
                            {
                                mFlg = false;
                                z.time = d.Val;
                            }
                        }

                        if (mFlg)
                        {
                            ZarabaInfo z = new ZarabaInfo();
                            z.contractIndex = d.ContractMonthIndex;
                            z.time = d.Val;
                            mRecieveDataList.Add(z);
                        }
                    }
                }
                else return;
            }

            // Parse failures of the time strings and any other exception are swallowed, leaving
            // NewestTime and the label as they were.
            try
            {
                //スペースの場合
                if (d.Val != null && d.Val.Trim() == "") NewestTime = "";

                // After a reset the first time is taken as it is. Later times replace it only when
                // numerically larger, so 1015 replaces 930 but 900 does not.
                if (NewestTime == null || NewestTime.Trim() == "")	//"初の場合
                {
                    //最新時刻設定
                    NewestTime = d.Val;

                    if (tradetype.TradeType != Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
                    {
                        //Label("時間帯×1行目×Ｌ")
                        String ganjitsuhi = GetJpnsDateStyle(RealDate) + GetJpnsTimeStyle(NewestTime);

                        //Labelに日付を表示する。
                        mDateLbl.Text = ganjitsuhi.Trim();
                    }
                    else
                    {
                        // JPRealDate falls back to RealDate when no all-day date has been recorded
                        // yet.
                        if (JPRealDate == "") JPRealDate = RealDate;

                        //Label("時間帯×1行目×Ｌ")
                        String ganjitsuhi = GetJpnsDateStyle(JPRealDate) + GetJpnsTimeStyle(NewestTime);

                        //最終取引日発見
                        string mCloseDateKensaku = "";
                        if (RealDate.Trim() == "")
                            mCloseDateKensaku = GetJpnsFDateStyle(Dorriren.Core.DFormatDateTime.ToString(mCloseDate, "yyyyMMdd"));
                        else
                            mCloseDateKensaku = GetJpnsFDateStyle(RealDate);

                        //Labelに日付を表示する。
                        mDateLbl.Text = ganjitsuhi.Trim() + "(" + mCloseDateKensaku.Trim() + ")";
                    }
                    // The label text may have changed length, so the labels are re-centred.
                    Centeringlbls();
                }
                else
                {
                    if (tradetype.TradeType != Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
                    {
                        //以前より新しい時刻の場合
                        double od = double.Parse(d.Val);
                        double nt = double.Parse(NewestTime);

                        if (nt < od)
                        {
                            //最新時刻設定
                            NewestTime = d.Val;

                            //Label("時間帯×1行目×Ｌ")
                            String ganjitsuhi = GetJpnsDateStyle(RealDate) + GetJpnsTimeStyle(NewestTime);

                            //Labelに日付を表示する。
                            mDateLbl.Text = ganjitsuhi.Trim();
                            Centeringlbls();
                        }
                    }
                    else
                    {
                        // All-day times are not compared numerically. Instead, the contract's
                        // combined date and time must be no older than any other contract's; only
                        // then is the new time taken.
                        foreach (ZarabaInfo z in mRecieveDataList)
                        {
                            if (z.contractIndex == d.ContractMonthIndex)
                            {
                                if (!ChkUpdateTime(z.date + z.time)) return;
                            }
                        }

                        //以前より新しい時刻の場合
                        NewestTime = d.Val;

                        if (JPRealDate == "") JPRealDate = RealDate;

                        string ganjitsuhi = GetJpnsDateStyle(JPRealDate) + GetJpnsTimeStyle(NewestTime);

                        //最終取引日発見
                        string mCloseDateKensaku = "";
                        if (RealDate.Trim() == "")
                            mCloseDateKensaku = GetJpnsFDateStyle(Dorriren.Core.DFormatDateTime.ToString(mCloseDate, "yyyyMMdd"));
                        else
                            mCloseDateKensaku = GetJpnsFDateStyle(RealDate);

                        //Labelに日付を表示する。
                        mDateLbl.Text = ganjitsuhi.Trim() + "(" + mCloseDateKensaku.Trim() + ")";
                        Centeringlbls();
                    }

                }
            }
            catch (System.FormatException)
            {
            }
            catch (System.OverflowException)
            {
            }
            catch (System.Exception)
            {
            }
        
        }
		
		/// <summary>
		/// Second date stream, wired only for all-day trading. It follows DataDate's stage 0 and
		/// close-date rules and writes the label with the incoming date in parentheses. After stage
		/// 0 in real mode it leaves the label and NewestTime to the other handlers.
		/// </summary>
		private void FDate(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			DateTime mDateChanKa = new DateTime(1899, 12, 30);
			if (IsDate(d.Val))
			{
				if (ReqFlg == 0)
				{
					//最終取引日発見
					if (d.Val != "" && d.Val != null)
					{
						if (mCloseDate < Dorriren.Core.DFormatDateTime.ToDate(d.Val))
						{
							mCloseDate = Dorriren.Core.DFormatDateTime.ToDate(d.Val);
							ReqFlg = 0;
						}
						// JPRealDate is set here only while it is still empty, so an earlier
						// all-day date stays in front of the parentheses.
						if (JPRealDate == "") JPRealDate = d.Val;

						//Label("時間帯×1行目×Ｌ")
						String ganjitsuhi = GetJpnsDateStyle(JPRealDate) + GetJpnsTimeStyle(NewestTime);

						//最終取引日発見
						string mCloseDateKensaku = GetJpnsFDateStyle(d.Val);

						//Labelに日付を表示する。
						mDateLbl.Text = ganjitsuhi.Trim() + "(" + mCloseDateKensaku.Trim() + ")";
					}
				}
				else
				{
					//最終取引日再発見
					if (mCloseDate <= mDateChanKa)
					{
						if (d.Val != "" && d.Val != null)
						{
							mCloseDate = Dorriren.Core.DFormatDateTime.ToDate(d.Val);
							ReqFlg = 0;
						}
					}

					if (d.Val.Trim() != "") RequestDate = d.Val.Trim();
					if (PlGetType == ((int)DGetInfoTypes.PL_TYPE.NEWEST).ToString())	PastDate = RequestDate;
					if (PlGetType == ((int)DGetInfoTypes.PL_TYPE.BACK_DATE).ToString())	PastDate = RequestDate;

					if (RealMode)
					{
						if (RealDate != d.Val.Trim())
						{
							if (RealDate.Trim() != "")
							{
								if (Dorriren.Core.DFormatDateTime.ToDate(RealDate) < Dorriren.Core.DFormatDateTime.ToDate(d.Val.Trim())) mDayChangeFlg = true;
							}
							RealDate = d.Val.Trim();
						}
					}

					if (!RealMode)
					{
						if (JPRealDate == "") JPRealDate = d.Val;

						//Label("時間帯×1行目×Ｌ")
						String ganjitsuhi = GetJpnsDateStyle(JPRealDate) + GetJpnsTimeStyle(NewestTime);

						//最終取引日発見
						string mCloseDateKensaku = GetJpnsFDateStyle(d.Val);

						//Labelに日付を表示する。
						mDateLbl.Text = ganjitsuhi.Trim() + "(" + mCloseDateKensaku.Trim() + ")";
					}
				}
			}
		}

		/// <summary>
		/// Contract names are ignored at stage 0.
		/// </summary>
		protected void ContractMonth(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			Dorriren.Core.DTradeType tradetype = new Dorriren.Core.DTradeType(stockInfo.tradeType);

			if (ReqFlg > 0)
			{
				if (tradetype.TradeType != Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
				{
					// In real mode, non-all-day rows come from CreateContractMonthList, so only
					// non-real views append here. An entry is skipped only when both index and
					// name already match, so an index arriving with a new name gets an extra
					// entry.
					if (!RealMode)
					{
						if (d.ContractMonthIndex > 0)
						{
							foreach(ZarabaInfo n in mRecieveDataList)
							{
								if (n.contractIndex == d.ContractMonthIndex)
								{
									if (n.contractName == d.Val.Trim())
									{
										return;
									}
								}
							}

							ZarabaInfo z = new ZarabaInfo();
							z.contractIndex = d.ContractMonthIndex;
							z.contractName = d.Val.Trim();
							mRecieveDataList.Add(z);
						}
					}
				}
				else
				{
					// All-day contracts can change name per index. The matching entry is renamed,
					// or a new one is appended. An unchanged name returns before any redraw.
					bool mFlg = true;

					if (d.ContractMonthIndex > 0)
					{
						foreach(ZarabaInfo n in mRecieveDataList)
						{
							if (n.contractIndex == d.ContractMonthIndex)
							{
								if (n.contractName == d.Val.Trim())
								{
									return;
								}
								n.contractName = d.Val.Trim();
								mFlg = false;
								break;
							}
						}

						if (mFlg)
						{
							ZarabaInfo z = new ZarabaInfo();
							z.contractIndex = d.ContractMonthIndex;
							z.contractName = d.Val.Trim();
							mRecieveDataList.Add(z);
						}
					
						//２行目以降も来る場合
						if (ReqFlg > 1) 
						{
							// Once the grid is live, the set of rows may have changed, so the
							// whole grid is rebuilt and repainted with drawing suspended.
							mSpread.ReDraw = false;
							
							//setup
							DoSpreadInit();
							InitializeSpread();
							DrawHeaderLine();
							DrawContractMonthLine();
							if (mRecieveDataList.Count > 6)
								DrawFiveBreakLine();
							DrawFooterLine();
							DrawDashLine();

							//表示
							DisplayData();
							FontChange();
							CreateRightClickMenu();
							//デフォルトサイズに設定する
							FormResize(true);
							mSpread.ReDraw = true;
						}
					}
				}
			}
			else
			{
				return;
			}
		}

		/// <summary>
		/// The single-value handlers below share one pattern. Index 0 carries no contract row and
		/// is ignored. The value is stored on its contract's entry, and from stage 2 on the
		/// matching cell is repainted at once. Before that, UpdateEnd paints the rows in bulk.
		/// </summary>
		protected void ClosePrice(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.Saishin);
				if (ReqFlg > 1 ) DisplayPartialData(d, ColFormat.Saishin, DataType.Current);
			}
		}

		protected void NetChg(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.Zenjitsuhi);
				// Net change uses the Rate formatting, which in unit mode recomputes it from
				// converted prices.
				if (ReqFlg > 1 ) DisplayPartialData(d, ColFormat.Zenjitsuhi, DataType.Rate);
			}
		}

		protected void SellSign(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.Urikehai);
				if (ReqFlg > 1 ) DisplayPartialData(d, ColFormat.Urikehai, DataType.Normal);
			}
		}

		protected void BuySign(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.Kaikehai);
				if (ReqFlg > 1 ) DisplayPartialData(d, ColFormat.Kaikehai, DataType.Normal);
			}
		}

		protected void OpenPrice(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.Opening);
				if (ReqFlg > 1 ) DisplayPartialData(d, ColFormat.Opening, DataType.Normal);
			}
		}

		protected void HighPrice(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.Highest);
				if (ReqFlg > 1 ) DisplayPartialData(d, ColFormat.Highest, DataType.Normal);
			}
		}

		protected void LowPrice(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.Lowest);
				if (ReqFlg > 1 ) DisplayPartialData(d, ColFormat.Lowest, DataType.Normal);
			}
		}

		protected void Volume(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.Volume);
				if (ReqFlg > 1 ) DisplayPartialData(d, ColFormat.Volume, DataType.Volume);
			}
		}
		/// <summary>
		/// Both total-volume callbacks write the same field, so whichever arrives last is shown in
		/// the footer row's Volume column.
		/// </summary>
		protected void VolumeTotal(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			mVolumeTotal = d;
			//表示
			if (ReqFlg > 1 ) 
					DisplayValue(d, null, ColFormat.Volume.GetHashCode(), mSpread.MaxRows, DataType.Volume);
		}
		protected void SelfVolumeTotal(object sender,  Dorriren.Core.DPLModel.DPLDetails d)
		{
			mVolumeTotal = d;
			//表示
			if (ReqFlg > 1 ) 
					DisplayValue(d, null, ColFormat.Volume.GetHashCode(), mSpread.MaxRows, DataType.Volume);
		}

		/// <summary>
		/// Previous trading date, reformatted to yyyyMMdd for the stage 2 exchange request.
		/// Convert.ToDateTime throws on text it cannot parse.
		/// </summary>
		protected void ZenjitsuDate(Dorriren.Core.DPLBeforePriceModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			mPreviousDate = Convert.ToDateTime(d.Val).ToString("yyyyMMdd");
		}
		/// <summary>
		/// Previous prices are matched by contract name, not by index. Only the first entry with
		/// that name receives the value.
		/// </summary>
		protected void ZenjitsuNe(Dorriren.Core.DPLBeforePriceModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				foreach (ZarabaInfo n in this.mRecieveDataList)
				{
					if (n.contractName == d.ContractMonth)
					{
						n.previousPrice = d;
						break;
					}
				}
			}
		}
		/// <summary>
		/// The previous total marks the print data as received, so printing can go ahead once it is
		/// in.
		/// </summary>
		protected void ZenjitsuVolume(Dorriren.Core.DPLBeforePriceModel.DPLDetails d)
		{
			this.mPreVolumeTotal = d;
			//表示
			this.mRecievePrintData = true;
		}

		protected void BasePrice(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			if (d.ContractMonthIndex > 0)
			{
				StoreData(d, ColFormat.Kijunne);
				if (ReqFlg > 1 ) DisplayPartialData(d, ColFormat.Kijunne, DataType.Normal);
			}
		}

		protected void CCBKStatusCode(object sender,  Dorriren.Core.DPLModel.DPLDetails d)
		{
			// The status is kept for later repaints by DisplayData and shown at once from stage 2
			// on.
			mCCBKStatusCode = d;

			//表示
			if (ReqFlg > 1 ) DisplayCCBK(d);
		}

		/// <summary>
		/// 複数市場単位の通貨為替値
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="d"></param>
		protected void UnitExValue(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			// Hidden views ignore this. A value is taken in real mode or during stage 2. The grid
			// is redrawn in units only when unit mode is on and the status is nonzero.
			if (FormStatus.ViewType != Dorriren.Core.DConstFormStatus.VIEW_TYPE.HIDE)
			{
				if (RealMode || ReqFlg == 2)
				{
					mExchange = d;
					if (((DPfPLFormStatus)FormStatus).UnitMode && d.Status != 0)
					{
						mSpread.ReDraw = false;
						DisplayDataUnit();
						mSpread.ReDraw = true;
					}
				}
			}
		}

		/// <summary>
		/// Stores the previous-day unit exchange rate. Only values that arrive while ReqFlg is 3
		/// are kept.
		/// </summary>
		protected void UnitExPreviousValue(object sender, Dorriren.Core.DPLModel.DPLDetails d)
		{
			if (FormStatus.ViewType != Dorriren.Core.DConstFormStatus.VIEW_TYPE.HIDE)
			{
				if (ReqFlg == 3)
				{
					mPreviousExchange = d;
				}
			}
		}

		/// <summary>
		/// Nothing happens when an update starts; all stage handling is in UpdateEnd.
		/// </summary>
		public override void UpdateBegin(Dorriren.Core.DModel model)
		{
		}

		/// <summary>
		/// Called when a model finishes an update; its branches decide the next stage. Any
		/// exception, including a failed cast, is swallowed, so a failing step stops the sequence
		/// at that point.
		/// </summary>
		public override void UpdateEnd(Dorriren.Core.DModel model)
        {
            try
            {
				// At stage 0 only the search code's model matters. Restarting the requests makes
				// CreateRequestContext run the stage 0 batch with the close date now known.
				if (ReqFlg == 0)
				{
					Dorriren.Core.DPLModel m = (Dorriren.Core.DPLModel)model;
					if (m.StockCode == FormStatus.SearchCode)
					{
						Dorriren.Core.DTradeType tradetype = new Dorriren.Core.DTradeType(stockInfo.tradeType);
						// 前日シークで作成された画面は強制的にリアルを落とす。
						if ((tradetype.TradeType == Dorriren.Core.DTradeType.TRADE_TYPE.ZARABA_ALLDAY) 
							&& FormStatus.ViewType == Dorriren.Core.DConstFormStatus.VIEW_TYPE.HIDE
							&& mCloseDate > Dorriren.Core.DFormatDateTime.ToDate(mPastDate))
						{
							RealMode = false;
						}

						RequestStop();
						RequestStart();
					}
                    return;
				}
				else
				{
					if (model is Dorriren.Dorrora.DGPLZarabaModel)
					{
						Dorriren.Dorrora.DGPLZarabaModel m = (Dorriren.Dorrora.DGPLZarabaModel)model;
						// The unit exchange code's model updates only the unit display, and only
						// while unit mode is on.
						if (m.StockCode == stockInfo.exchangeCode)
						{
							//単位表示のみ行う
							if (((DPfPLFormStatus)FormStatus).UnitMode)
							{
								ChkExchangeData();
								// The stage 3 past exchange model completes the unit data. The
								// rows and previous prices are repainted in units, and the view is
								// marked ready to print.
								if (ReqFlg == 3 &&
									((DPfPLFormStatus)FormStatus).UnitMode &&
									m.UnitPastFlg)
								{
									mRecievePrintData = true;
									mSpread.ReDraw = false;
									DisplayData();
									DisplayPreviousPrice();
									mSpread.ReDraw = true;
								}
							}
						}
						// When stage 1 finishes for the search code, the grid is laid out from the
						// contracts known by then.
						if (m.StockCode == FormStatus.SearchCode && ReqFlg == 1) 
						{
							// In NEWEST mode, having no contracts, or a display date equal to the
							// close date, hands over to LastData_Click and stops here.
							if (PlGetType == ((int)DGetInfoTypes.PL_TYPE.NEWEST).ToString()) 
							{
								if (mRecieveDataList.Count == 0)
								{
									LastData_Click();
									return;
								}
								if (RequestDate == Dorriren.Core.DFormatDateTime.ToString(mCloseDate, "yyyyMMdd"))
								{
									LastData_Click();
									return;
								}
							}


							// The grid is resized to the contract count before the lines are
							// drawn, so the footer and the five-row lines land on the final rows.
							InitializeSpread();
							FormResize(true);
							DrawHeaderLine();
							DrawContractMonthLine();
							DrawFooterLine();
							if (mRecieveDataList.Count > 6)
								DrawFiveBreakLine();
							DrawDashLine();
							Centeringlbls();
				
							mSpread.ReDraw = false;
							// In unit mode only the header is written here. The converted values
							// are painted once an exchange value arrives.
							if (!((DPfPLFormStatus)FormStatus).UnitMode)
								DisplayData();
							else
								MakeHeaderTitle();
							FontChange();
							mSpread.ReDraw = true;

							CreateRightClickMenu();
							
							//データなし判定
							if (mRecieveDataList.Count == 0)
							{
								// With no contracts nothing more will be requested, so the view is
								// marked ready, printed if hidden, and its toolbar re-enabled.
								// Otherwise RequestStart queues stage 2.
								mRecievePrintData = true;
								if (FormStatus.ViewType == Dorriren.Core.DConstFormStatus.VIEW_TYPE.HIDE)
								{
									DPfPrintManager mgr = DPfPrintManager.Instance;
									mgr.StartPrint(this);
								}
								DPfMainView v = (DPfMainView)MdiParent;
								v.SetToolBtn(true, RealMode);
							}
							else
							{
								RequestStart();
							}
						}
					}
					else if (model is Dorriren.Dorrora.DGPLBeforePriceModel)
					{
						// The stage 2 previous close is complete. Outside unit mode it is painted
						// at once.
						if (ReqFlg == 2) 
						{
							//印刷用の終値
							if (!((DPfPLFormStatus)FormStatus).UnitMode)
							{
								mRecievePrintData = true;
								mSpread.ReDraw = false;
								DisplayPreviousPrice();
								mSpread.ReDraw = true;
							}
							// The else belongs to the IsDate test. A valid previous date starts
							// the stage 3 exchange request, an invalid one marks the print data
							// ready, and an empty one does neither.
							if (mPreviousDate != null && mPreviousDate != "")
								if (IsDate(mPreviousDate))
									RequestStart();
								else
									mRecievePrintData = true;
								
							// Printing of hidden views and toolbar enabling happen here whether or
							// not stage 3 was started.
							if (FormStatus.ViewType == Dorriren.Core.DConstFormStatus.VIEW_TYPE.HIDE)
							{
								DPfPrintManager mgr = DPfPrintManager.Instance;
								mgr.StartPrint(this);
							}
							DPfMainView v = (DPfMainView)MdiParent;
							v.SetToolBtn(true, RealMode);
						}
					}
				}
			}
			catch
            {
            }
		}


		/// <summary>
		/// 限月から作成
		/// </summary>
		private void CreateContractMonthList()
		{
			// Indices start at 1 and follow the order of the returned list, so the first contract
			// month goes on row 2.
			ArrayList mAry;
			GetAllContractMonth(FormStatus.SearchCode, out mAry);
			int mCount = 1;

			foreach(string n in mAry)
			{
				ZarabaInfo o = new ZarabaInfo();
				o.contractIndex = mCount;
				o.contractName = n;
				mRecieveDataList.Add(o);
				mCount++;
			}
		}

		/// <summary>
		/// データ格納
		/// </summary>
		/// <param name="d"></param>
		/// <param name="col"></param>
		private void StoreData(Dorriren.Core.DPLModel.DPLDetails d, ColFormat col)
		{
			// Only the first entry with the incoming index is updated. With no such entry the
			// value is dropped.
			foreach(ZarabaInfo n in mRecieveDataList)
			{
				if (n.contractIndex == d.ContractMonthIndex)
				{
					switch (col)
					{
						// During stage 1 a stored END_PRICE current price is kept. In every other
						// case the new value replaces it.
						case ColFormat.Saishin:
							//終値がなくなった場合は以前の情報を残す
							if (n.currentPrice == null || ReqFlg != 1 || n.currentPrice.SpecialSign != Dorriren.Core.DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE)
								n.currentPrice = d;
							break;
						case ColFormat.Zenjitsuhi:
							n.previousRate = d;
							break;
						case ColFormat.Urikehai:
							n.sellSign = d;
							break;
						case ColFormat.Kaikehai:
							n.buySign = d;
							break;
						case ColFormat.Opening:
							n.openPrice = d;
							break;
						case ColFormat.Highest:
							n.highPrice = d;
							break;
						case ColFormat.Lowest:
							n.lowPrice = d;
							break;
						case ColFormat.Volume:
							n.volume = d;
							break;
						case ColFormat.Kijunne:
							n.basePrice = d;
							break;
					}
					return;
				}
			}
		}

		/// <summary>
		/// データ表示
		/// </summary>
		protected void DisplayData()
		{
			// Writes the header, then each contract's row from its stored values. No rate is
			// passed to DisplayValue, so values are painted with sign 0. Cells whose stored value
			// is null keep their content.
			MakeHeaderTitle();

			int mRowIndex;
			foreach(ZarabaInfo n in mRecieveDataList)
			{
				mRowIndex = n.contractIndex + HEADER_ROW_INDEX;
				mSpread.Row = mRowIndex;
				mSpread.Col = ColFormat.Gengetsu.GetHashCode();
				mSpread.ForeColor = PriceForeColor;
				mSpread.BackColor = PriceBackColor;
				mSpread.Text = FontFormat(CMFormat(n.contractName), FormStatus.UserFont);
				DisplayPreviousRate(n);

				DisplayValue(n.sellSign, null, ColFormat.Urikehai.GetHashCode(), mRowIndex, DataType.Normal);
				DisplayValue(n.buySign, null, ColFormat.Kaikehai.GetHashCode(), mRowIndex, DataType.Normal);
				DisplayValue(n.currentPrice, null, ColFormat.Saishin.GetHashCode(), mRowIndex, DataType.Current);
				DisplayValue(n.openPrice, null, ColFormat.Opening.GetHashCode(), mRowIndex, DataType.Normal);
				DisplayValue(n.highPrice, null, ColFormat.Highest.GetHashCode(), mRowIndex, DataType.Normal);
				DisplayValue(n.lowPrice, null, ColFormat.Lowest.GetHashCode(), mRowIndex, DataType.Normal);
				DisplayValue(n.volume, null, ColFormat.Volume.GetHashCode(), mRowIndex, DataType.Volume);
				DisplayValue(n.basePrice, null, ColFormat.Kijunne.GetHashCode(), mRowIndex, DataType.Normal);
			}
			// The footer row's Volume cell shows the total volume, if one has arrived.
			DisplayValue(mVolumeTotal, null, ColFormat.Volume.GetHashCode(), mSpread.MaxRows, DataType.Volume);
			// A CB status is painted again after the base prices, because DisplayCCBK writes into
			// the same column.
			if (mCCBKStatusCode != null && mCCBKStatusCode.Val == DPfPLZarabaView.CCBKStatus.CB.CODE) DisplayCCBK(mCCBKStatusCode);
		}

		/// <summary>
		/// データ表示
		/// </summary>
		/// <param name="d"></param>
		/// <param name="col"></param>
		protected void DisplayPartialData(Dorriren.Core.DPLModel.DPLDetails d, ColFormat col, DataType type)
		{
			// Repaints one cell and passes the contract's stored net change, so the value is
			// coloured by that sign. Nothing is painted for an index that has no entry.
			int mRowIndex;
			foreach(ZarabaInfo n in mRecieveDataList)
			{
				if (n.contractIndex == d.ContractMonthIndex)
				{
					mRowIndex = HEADER_ROW_INDEX + d.ContractMonthIndex;
					DisplayValue(d, n.previousRate, col.GetHashCode(), mRowIndex, type);
					return;
				}
			}
		}

		/// <summary>
		/// CCBK表示
		/// </summary>
		/// <param name="d"></param>
		protected void DisplayCCBK(Dorriren.Core.DPLModel.DPLDetails d)
		{
			// Writes the status text into the base price column of every contract row, replacing
			// the base price shown there.
			try
			{
				int mRowIndex;
				foreach(ZarabaInfo n in mRecieveDataList)
				{
					mRowIndex = n.contractIndex + HEADER_ROW_INDEX;
					mSpread.Row = mRowIndex;
					mSpread.Col = ColFormat.Gengetsu.GetHashCode();
					mSpread.ForeColor = PriceForeColor;
					mSpread.BackColor = PriceBackColor;
					DisplayValue(d, null, ColFormat.Kijunne.GetHashCode(), mRowIndex, DataType.CCBK);
				}
			}
			catch {}
		}

		/// <summary>
		/// 現在値表示
		/// </summary>
		/// <param name="d"></param>
		/// <param name="rate"></param>
		/// <param name="col"></param>
		/// <param name="row"></param>
		/// 
		private void DisplayValue(Dorriren.Core.DPLModel.DPLDetails d, Dorriren.Core.DPLModel.DPLDetails rate, int col , int row , DataType type)
		{
			// A null value leaves the cell untouched. iSign comes from the rate's text when a rate
			// is given, and is 0 otherwise.
			if (d == null) return;

			mSpread.Col = col;
			mSpread.Row = row;
			int iSign = 0;
			if (rate != null ) iSign = GetPlusMinusSign(rate.Val);

			switch (type)
			{
				case DataType.Current:
                    // The current price also marks the bid and ask cells of the same row with the
                    // current price and sign.
                    mSpread.Text = FontFormat(DisplayValueOnSpread(d, iSign, stockInfo.decimalPoint), FormStatus.UserFont);
					MakeKehaineAsterisk(d, iSign, ColFormat.Urikehai.GetHashCode(), ColFormat.Kaikehai.GetHashCode(), row);
					break;
				case DataType.Normal:
                    mSpread.Text = FontFormat(DisplayValueOnSpread(d, iSign, stockInfo.decimalPoint), FormStatus.UserFont);
					break;
				case DataType.CCBK:
					mSpread.Text = FontFormat(DisplayCCBKOnSpread(d, iSign, stockInfo.decimalPoint), FormStatus.UserFont);
					break;
				case DataType.Rate:
					// In unit mode the net change is recomputed: for example, a converted current
					// price of 105.5 and a previous price of 100 give "5.5". This difference is
					// not rounded, unlike in DisplayPreviousRate. The cell is left as it is when
					// either price is missing or not numeric.
					if (((DPfPLFormStatus)FormStatus).UnitMode)
					{
						foreach(ZarabaInfo n in mRecieveDataList)
						{
							if (n.contractIndex == d.ContractMonthIndex)
							{
								if (n.previousPrice != null && n.currentPrice != null && String_chk(n.currentPrice.Val) && String_chk(n.previousPrice.Val))
								{
									double r1 = Convert.ToDouble(UnitConvert(n.currentPrice.Val, false));
									double r2 = Convert.ToDouble(UnitConvert(n.previousPrice.Val, true));
									string valu = Convert.ToString(r1 - r2);
									mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(valu , d.Status , mUnitPairStockDecimalPoint), FormStatus.UserFont);
								}
								break;
							}
						}
					}
					else
						mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(d, stockInfo.decimalPoint), FormStatus.UserFont);
					break;
				case DataType.Volume:
					// Volumes are formatted with 0 decimals.
					mSpread.Text = FontFormat(DisplayVolumeOnSpread(d, iSign, 0), FormStatus.UserFont);
					break;
			}
		}

		/// <summary>
		/// Fills the previous-price column, and an entry with index 0 goes to the footer row. The
		/// footer cell of that column is then set to the previous total volume when one has
		/// arrived.
		/// </summary>
		protected void DisplayPreviousPrice()
		{

			mSpread.ReDraw = false;
			mSpread.Col = ColFormat.Zenjitsu.GetHashCode();
			foreach(ZarabaInfo n in mRecieveDataList)
			{
				if (n.previousPrice != null)
				{
					if (n.contractIndex == 0)
						mSpread.Row = mSpread.MaxRows;
					else
						mSpread.Row = HEADER_ROW_INDEX + n.contractIndex;
					mSpread.ForeColor = PriceForeColor;
					mSpread.BackColor = PriceBackColor;
					if (((DPfPLFormStatus)FormStatus).UnitMode)
						mSpread.Text = FontFormat(GetPriceWithComma(UnitConvert(n.previousPrice.Val.Trim(), true), GetUnitPairStockDecimalPoint(stockInfo.unitPairStockCode)), FormStatus.UserFont);
					else
						mSpread.Text = FontFormat(GetPriceWithComma(n.previousPrice.Val.Trim(), stockInfo.decimalPoint), FormStatus.UserFont);
				}
			}
			mSpread.Row = mSpread.MaxRows;
			mSpread.ForeColor = PriceForeColor;
			mSpread.BackColor = PriceBackColor;
			if (mPreVolumeTotal != null)
				mSpread.Text = FontFormat(GetPriceWithComma(mPreVolumeTotal.Val.Trim(), 0), FormStatus.UserFont);

			// In unit mode the net change depends on the previous price, so it is recomputed for
			// every row.
			if (((DPfPLFormStatus)FormStatus).UnitMode)
			{
				//「全限月」用
				foreach(ZarabaInfo n in mRecieveDataList)
				{
					DisplayPreviousRate(n);
				}
			}
			mSpread.ReDraw = true;
		}

		/// <summary>
		/// In unit mode, shows the converted difference rounded to mUnitPairStockDecimalPoint,
		/// formatted with the stored net change's status. A missing or non-numeric price, or a
		/// missing net change, blanks the cell. Outside unit mode the stored net change is shown,
		/// and a missing one leaves the cell as it is.
		/// </summary>
		private void DisplayPreviousRate(ZarabaInfo info)
		{
			mSpread.Col = ColFormat.Zenjitsuhi.GetHashCode();
			mSpread.Row = info.contractIndex + HEADER_ROW_INDEX;
			if (((DPfPLFormStatus)FormStatus).UnitMode)
				if (info.previousPrice != null && info.currentPrice != null)
					if (String_chk(info.currentPrice.Val) && String_chk(info.previousPrice.Val) && info.previousRate != null)
					{
						double r1 = Convert.ToDouble(UnitConvert(info.currentPrice.Val, false));
						double r2 = Convert.ToDouble(UnitConvert(info.previousPrice.Val, true));
						string val = Convert.ToString(Round((r1 - r2), mUnitPairStockDecimalPoint));
						mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(val , info.previousRate.Status , mUnitPairStockDecimalPoint), FormStatus.UserFont);
					}
					else
						mSpread.Text = "";
				else
					mSpread.Text = FontFormat("", FormStatus.UserFont);
			else
				if (info.previousRate != null) mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(info.previousRate, stockInfo.decimalPoint), FormStatus.UserFont);
		}

		/// <summary>
		/// Colours the current cell from the value and sign, and returns the display text: "CCBK"
		/// for the CB code and empty for any other code.
		/// </summary>
		protected virtual string DisplayCCBKOnSpread(Dorriren.Core.DPLModel.DPLDetails d, int sign, int dec)
		{
			if (d == null)
				return "";
			else
			{
				Color foreColor;
				Color backColor;
				SelectPriceColorValues(d, out foreColor, out backColor,	sign);
				mSpread.ForeColor = foreColor;
				mSpread.BackColor = backColor;
				
				string tmpstr = "";
				if (d.Val == DPfPLZarabaView.CCBKStatus.CB.CODE)
					tmpstr = DPfPLZarabaView.CCBKStatus.CB.DISP;
				else
					tmpstr = DPfPLZarabaView.CCBKStatus.NONE.DISP;

				return tmpstr.Trim();
			}
		}

		private bool String_chk(string Val)
		{
			try
			{
				Convert.ToDouble(Val);
			}
			catch
			{
				return false;
			}
			return true;
		}

		#region "ヘッダタイトル"

		/// <summary>
		/// ヘッダタイトル作成
		/// </summary>
		private void MakeHeaderTitle()
		{
			// The column numbers here are written out literally and must stay in step with
			// ColFormat: 2 is Gengetsu and 12 is Kijunne, in enum order.
			mSpread.BlockMode = true;
			mSpread.Col = 2;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = 1;
			mSpread.Row2 = 1;
			mSpread.ForeColor = PriceForeColor;
			mSpread.BackColor = PriceBackColor;
			mSpread.BlockMode = false;
			mSpread.Row = 1;

			mSpread.Col = 2;
			mSpread.Text = FontFormat("限月", FormStatus.UserFont);
			mSpread.Col = 3;
			mSpread.Text = FontFormat("最新値", FormStatus.UserFont);
			mSpread.Col = 4;
			mSpread.Text = FontFormat("前日比", FormStatus.UserFont);
			mSpread.Col = 5;
			mSpread.Text = FontFormat("売気配", FormStatus.UserFont);
			mSpread.Col = 6;
			mSpread.Text = FontFormat("買気配", FormStatus.UserFont);
			mSpread.Col = 7;
			mSpread.Text = FontFormat("始値", FormStatus.UserFont);
			mSpread.Col = 8;
			mSpread.Text = FontFormat("高値", FormStatus.UserFont);
			mSpread.Col = 9;
			mSpread.Text = FontFormat("安値", FormStatus.UserFont);
			mSpread.Col = 10;
			mSpread.Text = FontFormat("出来高", FormStatus.UserFont);
			mSpread.Col = 11;
			mSpread.Text = FontFormat("前日値", FormStatus.UserFont);
			mSpread.Col = 12;
			mSpread.Text = FontFormat("基準値", FormStatus.UserFont);
		}
		#endregion

		/// <summary>
		/// Prints the date, the name and the whole grid as one block on the current page, or asks
		/// for another page when the block does not fit below PosY.
		/// </summary>
		protected override void PrintPageDataExist(object sender, PrintPageEventArgs e)
		{
			// The column width is an integer division of the margin width by 11, the number of
			// printed columns 2 to 12; for example, 775 gives 70. Column m's text ends at Left +
			// (m - 1) * width, so column 12 ends at Left + 11 * width.
			Dorriren.Core.DPrintDocumentEx p = (Dorriren.Core.DPrintDocumentEx)sender;
			//矩形の横幅
			float width = e.MarginBounds.Width / 11;
			//高さの取得
			float height = p.PrintSettings.BodyFont.GetHeight(e.Graphics) + 5;

			// limit1 is the upper end of the vertical separator that is drawn after the contract
			// column once the last row is reached.
			float limit1 = p.PosY + height;

			//全行の高さを取得
			float minusHeight = 0;
			//ヘッダ部分
			minusHeight += p.PrintSettings.SubHeaderFont.GetHeight(e.Graphics);
			//枠の高さ
			for (int i = FIRST_ROW_INDEX; i < mSpread.MaxRows + 1; i++)
				minusHeight += height;
			
			// The height needed is the sub-header plus one body height for each of rows 2 to
			// MaxRows, that is MaxRows - 1 rows. For example, MaxRows 8 needs the sub-header plus
			// 7 rows.
			if (p.PosY + minusHeight <= p.DrawBottom)
			{
				if (minusHeight <= p.DrawBottom)
				{
					p.DrawString(e, DateLbl, p.PrintSettings.SubHeaderFont, Brushes.Black, (float)(e.MarginBounds.Left), p.PosY, new StringFormat());
					p.DrawString(e, mStockNameLbl.Text,  p.PrintSettings.SubHeaderFont, Brushes.Black, STOCK_NAME_POS_X, p.PosY, new StringFormat());
					p.PosY += p.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + 8;
				
					//ヘッダを書く
					p.DrawLine(e, new Pen(Brushes.Black,  1.0F),  e.MarginBounds.Left,  p.PosY + -3,  e.MarginBounds.Right,  p.PosY + -3);
		
					int n;
					for (n = 1; n < mSpread.MaxRows + 1; n++)
					{
						string mStr = "";
						float mPosX = e.MarginBounds.Left + width;
						mSpread.Row = n;
						
						// Column 1, the spacer, is not printed. Each text is right-aligned to its
						// column's right edge, using its measured width.
						for (int m = ColFormat.Gengetsu.GetHashCode(); m <= mSpread.MaxCols; m++)
						{
							mSpread.Col = m;
							float mStartPosX = 0;
							SizeF stringSize = e.Graphics.MeasureString(mSpread.Text, p.PrintSettings.BodyFont);  
							mStartPosX = mPosX - (float)stringSize.Width;

							mStr = mSpread.Text.ToString();
							p.DrawString(e, mStr,  p.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(mStr)), mStartPosX, p.PosY, new StringFormat());

							// On the last row, the contract column's separator is drawn from
							// limit1 down to this row.
							if (n == mSpread.MaxRows)
							{
								if (m == ColFormat.Gengetsu.GetHashCode())
								{
									p.DrawLine(e, new Pen(Brushes.Black,  1.0F),  mPosX + 5,  limit1,  mPosX + 5,  p.PosY + -3);
								}
							}
							mPosX += width;
						}
				
						// After the row advances, a full-width rule goes under the header, above
						// the footer and, with more than 6 contracts, under every fifth contract
						// row (n = 6, 11, ...). The last row gets a rule widened by 7 on each side
						// unless one of those rules already applies.
						p.PosY += height;

						//ヘッダと最初の境界の横線とフッタと最後の境界
						if ((n == HEADER_ROW_INDEX) || 
							(n == mSpread.MaxRows - FOOTER_ROW_INDEX) ||
							((mRecieveDataList.Count > 6) && ((n - 1) % 5 == 0)))
							p.DrawLine(e, new Pen(Brushes.Black,  1.0F),  e.MarginBounds.Left,  p.PosY + -3,  e.MarginBounds.Right,  p.PosY + -3);
						else
							if (n == mSpread.MaxRows)
								p.DrawLine(e, new Pen(Brushes.Black,  1.0F),  e.MarginBounds.Left + -7,  p.PosY + -3,  e.MarginBounds.Right + 7,  p.PosY + -3);
						
					}
					e.HasMorePages = false;
				}
			}
			else
			{
				// Without room for the block nothing is drawn, and the next page repeats the
				// check.
				e.HasMorePages = true;
			}
		}

		#region 画面色の変更
		/// <summary>
		/// Reads the colour set of the "zaraba" mode by its slot keys. It then repaints the labels
		/// and the whole grid, ruled lines included, with drawing suspended.
		/// </summary>
		protected override void ReColorFix(Dorriren.Core.DSetupColor setupcolor, string func)
		{
			string mode = "zaraba";
			PriceForeColor = setupcolor.GetColorCode(func, mode, "1");
			PriceBackColor = setupcolor.GetColorCode(func, mode, "2");
			RuledLineColor = setupcolor.GetColorCode(func, mode, "3");

			RateEqualForeColor = setupcolor.GetColorCode(func, mode, "4");
			RateEqualRevForeColor = setupcolor.GetColorCode(func, mode, "5");
			RateEqualRevBackColor = setupcolor.GetColorCode(func, mode, "6");
			RatePlusForeColor = setupcolor.GetColorCode(func, mode, "7");
			RatePlusRevForeColor = setupcolor.GetColorCode(func, mode, "8");
			RatePlusRevBackColor = setupcolor.GetColorCode(func, mode, "9");
			RateMinusForeColor = setupcolor.GetColorCode(func, mode, "10");
			RateMinusRevForeColor = setupcolor.GetColorCode(func, mode, "11");
			RateMinusRevBackColor = setupcolor.GetColorCode(func, mode, "12");
		
			//ストップ表示用
			StopHForeColor = setupcolor.GetColorCode(func, mode, "13");
			StopLForeColor = setupcolor.GetColorCode(func, mode, "14");

			//換算用
			KawaseForeColor = setupcolor.GetColorCode(func, mode, "15");
			KawaseRevForeColor = setupcolor.GetColorCode(func, mode, "16");
			KawaseRevBackColor = setupcolor.GetColorCode(func, mode, "17");

		
			this.ForeColor = PriceForeColor;
			this.BackColor = PriceBackColor;

			// Labelの色
			mStockNameLbl.ForeColor = PriceForeColor;
			mStockNameLbl.BackColor = PriceBackColor;
		
			// NowPriceLbl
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
			if (mRecieveDataList.Count > 6)
				DrawFiveBreakLine();
			DrawDashLine();
		
			mSpread.ReDraw = true;
		}

		#endregion
		
		#region コンテキストメニュー
		//チャート
		protected override void ChartMenu()
		{
			//チャートメニュー
			Dorriren.Core.DMenuItemEx mRightMenu = new Dorriren.Core.DMenuItemEx(MENU_CHART);
			ContextMenu.MenuItems.Add(mRightMenu);
			Dorriren.Core.DMenuMaker maker = new Dorriren.Core.DMenuMaker();
			ArrayList mAry = new ArrayList();

			// Near/far shortcuts appear only when contracts exist, and the overseas form status
			// offers only near. Entries with an empty name are left out by the empty if statement
			// below.
			if (mRecieveDataList.Count > 0)
			{
				if (FormStatus is DPfPLKaigaiFormStatus)
				{
					mAry.Add(CONTRACT_NEAR);
				}
				else
				{
					mAry.Add(CONTRACT_FAR);
					mAry.Add(CONTRACT_NEAR);
				}
			}

			foreach (ZarabaInfo m in this.mRecieveDataList)
			{
				if (m.contractName == null || m.contractName == "");
				else
					mAry.Add(m.contractName);
			}
			maker.CreateStringMenu(mRightMenu, mAry, new EventHandler(Chart_Click), false);
		}

		
		//ビューチャート
		protected override void ViewChartMenu()
		{
			string mCode1st = "";
			if (stockInfo.genreCode != null && stockInfo.genreCode.Length > 0)
				mCode1st = stockInfo.genreCode.Substring(0, 1).ToUpper();
			// Offered only for codes whose genre code starts with J, in either case.
			if (mCode1st == "J")
			{
				Dorriren.Core.DMenuItemEx mRightMenu = new Dorriren.Core.DMenuItemEx(MENU_VIEWCHART);
				ContextMenu.MenuItems.Add(mRightMenu);
				Dorriren.Core.DMenuMaker maker = new Dorriren.Core.DMenuMaker();
				ArrayList mAry = new ArrayList();
				foreach (ZarabaInfo m in this.mRecieveDataList)
				{
					if (m.contractName == null || m.contractName == "");
					else
						mAry.Add(m.contractName);
				}
				maker.CreateStringMenu(mRightMenu, mAry, new EventHandler(this.ViewChart_Click), false);
			}
		}


		/// <summary>
		/// 限月別情報表示
		/// </summary>
		protected override void ContractMenu()
		{
			Dorriren.Core.DMenuItemEx contractItem = new Dorriren.Core.DMenuItemEx("限月別情報");
			ContextMenu.MenuItems.Add(contractItem);
			Dorriren.Core.DMenuMaker maker = new Dorriren.Core.DMenuMaker();
			ArrayList mAry = new ArrayList();
			foreach (ZarabaInfo m in this.mRecieveDataList)
			{
				if (m.contractName == null || m.contractName == "");
				else
					mAry.Add(m.contractName);
			}
			// Names are sorted with ArrayList's default comparer, so the menu order can differ
			// from the row order.
			mAry.Sort();
			maker.CreateStringMenu(contractItem, mAry, new EventHandler(this.Contract_Click), false);
		}
		#endregion
		
		#region メニュー押された

		/// <summary>
		/// NEAR picks the first contract month returned by GetAllContractMonth and FAR the last.
		/// Any other menu name is used as the month itself. An empty list leaves the month empty.
		/// </summary>
		protected virtual void Chart_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			Dorriren.Core.DConstChartParameter.CONTRACT_TYPE mContractType;
			string mContractMonth = "";
			ArrayList listCntrtMnth;
			int mCount = 0;

			switch(((Dorriren.Core.DMenuItemEx)sender).MenuName)
			{
				case CONTRACT_NEAR:
				{
					mContractType = Dorriren.Core.DConstChartParameter.CONTRACT_TYPE.NEAR;
					GetAllContractMonth(FormStatus.SearchCode, out listCntrtMnth);
					foreach (string mList in listCntrtMnth)
					{
						if (mCount == 0)
						{
							mContractMonth = mList;
							break;
						}
						mCount ++;
					}
					break;
				}
				case CONTRACT_FAR :
				{
					mContractType = Dorriren.Core.DConstChartParameter.CONTRACT_TYPE.FAR;
					GetAllContractMonth(FormStatus.SearchCode, out listCntrtMnth);
					foreach (string mList in listCntrtMnth)
					{
						if (mCount == listCntrtMnth.Count - 1)
						{
							mContractMonth = mList;
							break;
						}
						mCount ++;
					}
					break;
				}
				default :
				{
					mContractType = Dorriren.Core.DConstChartParameter.CONTRACT_TYPE.DESIGNATE;
					mContractMonth = ((Dorriren.Core.DMenuItemEx)sender).MenuName;
					break;
				}
			}

			DPfChartNormalFormStatus mStatus;
			// A new chart window is opened each time, and its requests are started at once.
			mStatus = new DPfChartNormalFormStatus(FormStatus.SearchCode, stockInfo.stockName, "GZAR", mContractMonth, mContractType, new DChartInterface(), Dorriren.Core.DConstFormStatus.DI_TYPE.MDI, Dorriren.Core.DConstFormStatus.VIEW_TYPE.NOMAL);
			Dorriren.Core.DView mView = mStatus.CreateView(MdiParent);
			if (mView != null)
			{
				mView.Show();
				mView.RequestStart();
				this.Refresh();
			}
		}

		/// <summary>
		/// 限月別情報
		/// </summary>
		protected void Contract_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// The new per-contract view inherits the user font, real mode, close date and past
			// date, so it shows the same trading day.
			DPfPLZarabaContractFormStatus mStatus = new DPfPLZarabaContractFormStatus(FormStatus.SearchCode, FormStatus.MenuName, Dorriren.Core.DConstFormStatus.DI_TYPE.MDI, Dorriren.Core.DConstFormStatus.VIEW_TYPE.NOMAL, Dorriren.Core.DConstFormStatus.CATEGORY.PRICELIST_CONTRACT);
			mStatus.ContractMonth = ((Dorriren.Core.DMenuItemEx)sender).MenuName;
			((Dorriren.Core.IFontable_fs)mStatus).UserFont = ((Dorriren.Core.IFontable_fs)FormStatus).UserFont;
			mStatus.RealMode = RealMode;
			Dorriren.Core.DView mView = mStatus.CreateView(MdiParent);
			if (mView != null)
			{
				((DPfPLView)mView).CloseDate = CloseDate;
				((DPfPLView)mView).RealMode = RealMode;
				((DPfPLView)mView).PastDate = PastDate;
				mView.Show();
				mView.RequestStart();
				mView.WindowState = mView.FormStatus.WindowState;
				this.Refresh();
			}
		}
		#endregion

		/// <summary>
		/// Draws a bottom border under rows 6, 11, 16 and so on while they lie above the footer,
		/// that is after every fifth contract. For example, MaxRows 14 gives lines under rows 6 and
		/// 11.
		/// </summary>
		private void DrawFiveBreakLine()
		{
			for (int i = (FIRST_ROW_INDEX + 4); i < mSpread.MaxRows; i = i + 5)
			{
				mSpread.ReDraw = false;
				mSpread.BlockMode = true;
				mSpread.Col = ColFormat.Gengetsu.GetHashCode();
				mSpread.Col2 = mSpread.MaxCols;
				mSpread.Row = i;
				mSpread.Row2 = i;
				mSpread.CellBorderType = (short)FPSpread.CellBorderTypeConstants.CellBorderTypeBottom;
				mSpread.CellBorderColor = RuledLineColor;
				mSpread.CellBorderStyle = FPSpread.CellBorderStyleConstants.CellBorderStyleSolid;
				mSpread.Action = FPSpread.ActionConstants.ActionSetCellBorder;
				mSpread.BlockMode = false;
				mSpread.ReDraw = true;
			}

		}

		/// <summary>
		/// 時系列チャート
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void ViewChart_Click(object sender, System.EventArgs e)
		{
			// An open time-series chart for the same code whose parent is this view is replaced in
			// place, and the method returns. A new window is created only when no such chart
			// exists.
			Dorriren.Core.DViewContainer Container = Dorriren.Core.DViewContainer.Instance;
			foreach (Dorriren.Core.DView n in Container)
			{
				if (n.FormStatus.Category == Dorriren.Core.DConstFormStatus.CATEGORY.VIEWCHART)
				{
					if (n.FormStatus.SearchCode == FormStatus.SearchCode)
					{
						if (((DPfViewChartView)n).ParentView == this)
						{
							//親になる
							if (n != null)
							{
								DPfViewChartFormStatus ViewChartFormStatus = new DPfViewChartFormStatus(FormStatus.SearchCode, stockInfo.stockName, ((Dorriren.Core.DMenuItemEx)sender).MenuName, 0, Dorriren.Core.DConstFormStatus.DI_TYPE.MDI);
								DPfViewChartView ViewChartView = (DPfViewChartView)ViewChartFormStatus.ReplaceView(n, MdiParent);
								if (ViewChartView != null)
								{
									ViewChartView.ParentView = this;
									ViewChartView.Show();
									ViewChartView.RequestStart();
								}
								this.Refresh();
							}
							return;
						}
					}
				}
			}

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			DPfViewChartFormStatus mStatus = new DPfViewChartFormStatus(FormStatus.SearchCode, stockInfo.stockName, ((Dorriren.Core.DMenuItemEx)sender).MenuName, 0, Dorriren.Core.DConstFormStatus.DI_TYPE.MDI);
			DPfViewChartView mView = (DPfViewChartView)mStatus.CreateView(MdiParent);
			if (mView != null)
			{
				mView.ParentView = this;
				mView.Show();
				mView.RequestStart();
				this.Refresh();
			}
		}


		/// <summary>
		/// エラーを押されたとき
		/// </summary>
		/// <param name="model"></param>
		public override void RequestTimeOut(Dorriren.Core.DModel model)
		{
			// Only price-list models prompt here. Answering No ends the sequence: hidden views
			// print what they have, the toolbar is re-enabled and the model is removed. Answering
			// Yes does nothing in this method.
			if (model is Dorriren.Core.DPLModel)
			{
				Dorriren.Core.DPLModel m = (Dorriren.Core.DPLModel)model;
				DialogResult mRetry;
				mRetry = Dorriren.Core.DSystemStatus.Instance.ShowMessage(this.Text + "\nリクエストタイムアウト\nリトライしますか？", System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (mRetry == DialogResult.No)
				{
					if (FormStatus.ViewType == Dorriren.Core.DConstFormStatus.VIEW_TYPE.HIDE)
					{
						mRecievePrintData = true ;
						DPfPrintManager mgr = DPfPrintManager.Instance;
						mgr.StartPrint(this);
					}
					DPfMainView v = (DPfMainView)MdiParent;
					v.SetToolBtn(true, RealMode);
					RemoveModel(model);
				}
			}
		}

		/// <summary>
		/// With 6 or fewer contracts the base handler runs. Otherwise, a left drag moves the dash
		/// line to the border under the pointer, within borders 1 to the contract count. With no
		/// button pressed, hovering near the line shows the resize cursor. Other buttons are
		/// ignored.
		/// </summary>
		protected override void SpreadMouseMove(object sender, AxFPSpread._DSpreadEvents_MouseMoveEvent e)
		{
			if (mRecieveDataList.Count <= 6)
			{
				base.SpreadMouseMove(sender, e);
			}
			else if (e.button <= 1)
				if (DashLineDrag && e.button == 1)
				{
					int borderNo = GetSpreadBorderNo(e.y);
					if (borderNo > 0 && borderNo != RowDashLine && borderNo < mRecieveDataList.Count + 1)
					{
						// After the old dash line is erased, the other ruled lines are drawn
						// again, and then the dash line is drawn at its new row.
						EraseDashLine();
						DrawContractMonthLine();
						DrawFiveBreakLine();
						RowDashLine = borderNo;
						DrawDashLine();
					}
				}
				else
					if (CheckSpreadBorderDragStart(RowDashLine, e.y))
					{
						mSpread.CursorType = FPSpread.CursorTypeConstants.CursorTypeDefault;
						mSpread.CursorStyle = FPSpread.CursorStyleConstants.CursorStyleDefRowResize;
					}
					else
					{
						mSpread.CursorType = FPSpread.CursorTypeConstants.CursorTypeDefault;
						mSpread.CursorStyle = FPSpread.CursorStyleConstants.CursorStyleArrow;
						DashLineDrag = false;
					}
		}
		#region "ユニット単位のデータを表示"
		/// <summary>
		/// Repaints each contract's value cells. In unit mode the values are converted with
		/// UnitConvert and shown with mUnitPairStockDecimalPoint; otherwise they are shown raw with
		/// the code's own decimal count. Null values leave their cells as they are.
		/// </summary>
		protected override void DisplayDataUnit()
		{
			foreach(ZarabaInfo n in mRecieveDataList)
			{
				mSpread.Row = n.contractIndex + HEADER_ROW_INDEX;
				if (((DPfPLFormStatus)FormStatus).UnitMode)
				{
					DisplayPreviousRate(n);

					if (n.buySign != null)
					{
						mSpread.Col = ColFormat.Kaikehai.GetHashCode();
						mSpread.Text = FontFormat(GetPriceWithComma(UnitConvert(n.buySign.Val.Trim(), false), mUnitPairStockDecimalPoint), FormStatus.UserFont);
					}
					if (n.sellSign != null)
					{
						mSpread.Col = ColFormat.Urikehai.GetHashCode();
						mSpread.Text = FontFormat(GetPriceWithComma(UnitConvert(n.sellSign.Val.Trim(), false), mUnitPairStockDecimalPoint), FormStatus.UserFont);
					}
					if (n.currentPrice != null)
					{
						mSpread.Col = ColFormat.Saishin.GetHashCode();
						// The current price gets no special sign when it is CLEAR or END_PRICE.
						// The bid/ask marking uses the net change's sign, or 0 when there is none.
						string mSosu = "";
						if (n.currentPrice.SpecialSign == Dorriren.Core.DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR ||
							n.currentPrice.SpecialSign == Dorriren.Core.DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE)
						{
							mSosu = "";
						}
						else
						{
							mSosu = GetSpecialSign(n.currentPrice);
						}
						mSpread.Text = FontFormat(mSosu + GetPriceWithComma(UnitConvert(n.currentPrice.Val.Trim(), false), mUnitPairStockDecimalPoint), FormStatus.UserFont);
						if (n.previousRate != null)
							MakeKehaineAsterisk(n.currentPrice, GetPlusMinusSign(n.previousRate.Val), ColFormat.Urikehai.GetHashCode(), ColFormat.Kaikehai.GetHashCode(), mSpread.Row);
						else
							MakeKehaineAsterisk(n.currentPrice, 0, ColFormat.Urikehai.GetHashCode(), ColFormat.Kaikehai.GetHashCode(), mSpread.Row);
					}
					if (n.openPrice != null)
					{
						mSpread.Col = ColFormat.Opening.GetHashCode();
						mSpread.Text = FontFormat(GetSpecialSign(n.openPrice) + GetPriceWithComma(UnitConvert(n.openPrice.Val.Trim(), false), mUnitPairStockDecimalPoint), FormStatus.UserFont);
					}
					if (n.highPrice != null)
					{
						mSpread.Col = ColFormat.Highest.GetHashCode();
						mSpread.Text = FontFormat(GetSpecialSign(n.highPrice) + GetPriceWithComma(UnitConvert(n.highPrice.Val.Trim(), false), mUnitPairStockDecimalPoint), FormStatus.UserFont);
					}
					if (n.lowPrice != null)
					{
						mSpread.Col = ColFormat.Lowest.GetHashCode();
						mSpread.Text = FontFormat(GetSpecialSign(n.lowPrice) + GetPriceWithComma(UnitConvert(n.lowPrice.Val.Trim(), false), mUnitPairStockDecimalPoint), FormStatus.UserFont);
					}
					if (n.basePrice != null)
					{
						mSpread.Col = ColFormat.Kijunne.GetHashCode();
						mSpread.Text = FontFormat(GetPriceWithComma(UnitConvert(n.basePrice.Val.Trim(), false), mUnitPairStockDecimalPoint), FormStatus.UserFont);
					}
				}
				else
				{
					DisplayPreviousRate(n);
					if (n.buySign != null)
					{
						mSpread.Col = ColFormat.Kaikehai.GetHashCode();
						mSpread.Text = FontFormat(GetPriceWithComma(n.buySign.Val.Trim(), stockInfo.decimalPoint), FormStatus.UserFont);
					}
					if (n.sellSign != null)
					{
						mSpread.Col = ColFormat.Urikehai.GetHashCode();
						mSpread.Text = FontFormat(GetPriceWithComma(n.sellSign.Val.Trim(), stockInfo.decimalPoint), FormStatus.UserFont);
					}
					if (n.currentPrice != null)
					{
						string mSosu = "";
						mSpread.Col = ColFormat.Saishin.GetHashCode();
						if (n.currentPrice.SpecialSign == Dorriren.Core.DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR  ||
							n.currentPrice.SpecialSign == Dorriren.Core.DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE)
						{
							mSosu = "";
						}
						else
						{
							mSosu = GetSpecialSign(n.currentPrice);
						}
						mSpread.Text = FontFormat(mSosu + GetPriceWithComma(n.currentPrice.Val.Trim(), stockInfo.decimalPoint), FormStatus.UserFont);
						if (n.previousRate != null)
							MakeKehaineAsterisk(n.currentPrice, GetPlusMinusSign(n.previousRate.Val), ColFormat.Urikehai.GetHashCode(), ColFormat.Kaikehai.GetHashCode(), mSpread.Row);
						else
							MakeKehaineAsterisk(n.currentPrice, 0, ColFormat.Urikehai.GetHashCode(), ColFormat.Kaikehai.GetHashCode(), mSpread.Row);
					}
					if (n.openPrice != null)
					{
						mSpread.Col = ColFormat.Opening.GetHashCode();
						mSpread.Text = FontFormat(GetSpecialSign(n.openPrice) + GetPriceWithComma(n.openPrice.Val.Trim(), stockInfo.decimalPoint), FormStatus.UserFont);
					}
					if (n.highPrice != null)
					{
						mSpread.Col = ColFormat.Highest.GetHashCode();
						mSpread.Text = FontFormat(GetSpecialSign(n.highPrice) + GetPriceWithComma(n.highPrice.Val.Trim(), stockInfo.decimalPoint), FormStatus.UserFont);
					}
					if (n.lowPrice != null)
					{
						mSpread.Col = ColFormat.Lowest.GetHashCode();
						mSpread.Text = FontFormat(GetSpecialSign(n.lowPrice) + GetPriceWithComma(n.lowPrice.Val.Trim(), stockInfo.decimalPoint), FormStatus.UserFont);
					}
					if (n.basePrice != null)
					{
						mSpread.Col = ColFormat.Kijunne.GetHashCode();
						mSpread.Text = FontFormat(GetPriceWithComma(n.basePrice.Val.Trim(), stockInfo.decimalPoint), FormStatus.UserFont);
					}
				
				}

				// The previous price is converted with the previous-day flag in unit mode,
				// matching DisplayPreviousPrice.
				mSpread.Col = ColFormat.Zenjitsu.GetHashCode();
				if (n.previousPrice != null)
				{
					if (n.contractIndex > 0)
					mSpread.Row = HEADER_ROW_INDEX + n.contractIndex;
					mSpread.ForeColor = PriceForeColor;
					mSpread.BackColor = PriceBackColor;
					if (((DPfPLFormStatus)FormStatus).UnitMode)
						mSpread.Text = FontFormat(GetPriceWithComma(UnitConvert(n.previousPrice.Val.Trim(), true), mUnitPairStockDecimalPoint), FormStatus.UserFont);
					else
						mSpread.Text = FontFormat(GetPriceWithComma(n.previousPrice.Val.Trim(), stockInfo.decimalPoint), FormStatus.UserFont);
				}
			}
		}
		#endregion

		/// <summary>
		/// Returns false when any entry with a date has a later date+time than the given text, and
		/// true otherwise, including for an empty list or equal values. Callers pass an entry's own
		/// date+time, so true means that entry is the most recent one.
		/// </summary>
		private bool ChkUpdateTime(string time)
		{
			foreach(ZarabaInfo a in mRecieveDataList)
			{
				if (a.date != "")
				{
					if (Dorriren.Core.DFormatDateTime.ToDate(time) < Dorriren.Core.DFormatDateTime.ToDate(a.date + a.time))
						return false;
				}
			}

			return true;
		}

		#region 変数
		/// <summary>
		/// One contract row. contractIndex is the 1-based row key, and the DPLDetails fields hold
		/// the last value per column. date and time are concatenated for ChkUpdateTime.
		/// </summary>
		private class ZarabaInfo
		{
			public int contractIndex = 0;
			public string contractName = "";
			public Dorriren.Core.DPLModel.DPLDetails previousRate = null;
			public Dorriren.Core.DPLModel.DPLDetails currentPrice = null;
			public Dorriren.Core.DPLModel.DPLDetails openPrice = null;
			public Dorriren.Core.DPLModel.DPLDetails highPrice = null;
			public Dorriren.Core.DPLModel.DPLDetails lowPrice = null;
			public Dorriren.Core.DPLModel.DPLDetails sellSign = null;
			public Dorriren.Core.DPLModel.DPLDetails buySign = null;
			public Dorriren.Core.DPLModel.DPLDetails volume = null;
			public Dorriren.Core.DPLModel.DPLDetails basePrice = null;
			public Dorriren.Core.DPLBeforePriceModel.DPLDetails previousPrice = null;
			public string date = "";
			public string time = "";
		}

        #region IMasterUpdateable メンバ

        /// <summary>
        /// Explicit interface member that forwards to the class's MasterUpdate method.
        /// </summary>
        void Dorriren.Core.IMasterUpdateable.MasterUpdate(object b)
        {
            MasterUpdate(b);
        }

        #endregion

        //カラムフォーマット
		protected enum ColFormat
		{
			/// <summary>
			/// The values are grid column numbers. Dummy is the narrow spacer column 1, and the
			/// rest run 2 to 12 in the order of MakeHeaderTitle's titles.
			/// </summary>
			Dummy = 1,
			Gengetsu,
			Saishin,
			Zenjitsuhi,
			Urikehai,
			Kaikehai,
			Opening,
			Highest,
			Lowest,
			Volume,
			Zenjitsu,
			Kijunne
		}

		//CCBKステータス
		private struct CCBKStatus
		{
			/// <summary>
			/// Only CB has display text. DisplayCCBKOnSpread and DisplayData compare only against
			/// CB.CODE.
			/// </summary>
			public struct NONE
			{
				public const string CODE = "NONE";
				public const string DISP = "";
			}

			public struct CB
			{
				public const string CODE = "CB";
				public const string DISP = "CCBK";
			}

			public struct ZZ
			{
				public const string CODE = "ZZ";
				public const string DISP = "";
			}
		}

		//値タイプ
		protected enum DataType
		{
			/// <summary>
			/// Chooses the formatting branch in DisplayValue; Rate and Current also change what
			/// else is computed or marked.
			/// </summary>
			Current,
			Normal,
			CCBK,
			Rate,
			Volume
		}
		#endregion
	}
}
