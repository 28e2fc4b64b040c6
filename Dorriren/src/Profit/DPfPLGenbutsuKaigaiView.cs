/*
 * Picks which price model serves each request for this view, then subscribes or unsubscribes the
 * view's display handlers on that model's callbacks. CreateModel chooses a continuous-session,
 * call-auction or previous-price model from the request type, the exchange code and the trade type
 * held in stockInfo. SetUpModel attaches handlers and UnSetUpModel detaches them. Both branch on
 * ReqFlg and on the same code and trade-type tests, so the pair must stay in step.
 */
using System.Windows.Forms;

using Dorriren.Core;
using Dorriren.Dorrora;
using Dorriren.Profit;

namespace Dorriren.Profit
{
	/// <summary>
	/// View variant whose model choice and callback wiring differ from DPfPLGenbutsuView.
	/// </summary>
	public class DPfPLGenbutsuKaigaiView : DPfPLGenbutsuView
	{

		public DPfPLGenbutsuKaigaiView(DFormStatus fstatus) : base(fstatus)
		{

		}
		/// <summary>
		/// A DGPLRequestContext for the exchange code, or for any code while stockInfo's trade type
		/// is GENBUTU_KAIGAI or GENBUTU_KAIGAI_REAL, gets a DGPLZarabaModel. Any other code gets a
		/// DGPLItayoseModel.
		/// </summary>
		protected override DModel CreateModel(DRequestContext req)
		{

			if (req is DGPLRequestContext)
			{

				if (((DGPLRequestContext) req).StockCode == this.mExchangeCode)
				{

					return (new DGPLZarabaModel(req));
				}
				else
				{

					// The trade type comes from this view's stockInfo, not from the request, so
					// every non-exchange request shares one outcome.
					DTradeType tt = new DTradeType(stockInfo.tradeType);
					if (tt.TradeType == DTradeType.TRADE_TYPE.GENBUTU_KAIGAI || tt.TradeType == DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_REAL)
					{

						return (new DGPLZarabaModel(req));
					}
					else
					{

						return (new DGPLItayoseModel(req));
					}
				}
			}
			else if (req is DGPLRequestContextBeforePrice)
			{

				return (new DGPLBeforePriceModel(req));
			}
			else
			{

				// Request types other than the two tested here produce no model.
				return null;
			}
		}
		protected override void SetUpModel(DModel model)
		{

			// With ReqFlg 0 only the date handler is attached, so the other detail fields get no
			// updates from either model type.
			if (this.ReqFlg == 0)
			{

				if (model is DGPLZarabaModel)
				{

					DGPLZarabaModel zmodel = (DGPLZarabaModel) model;
					zmodel.DateCallBack += new DPLModel.PLDetailsDelegate(this.DataDate);
				}
				else if (model is DGPLItayoseModel)
				{

					DGPLItayoseModel imodel = (DGPLItayoseModel) model;
					imodel.DateCallBack11 += new DPLModel.PLDetailsDelegate(this.DataDate);
				}
			}
			else
			{

				if (model is DGPLZarabaModel)
				{

					DGPLZarabaModel zmodel = (DGPLZarabaModel) model;
					// Detail handlers go only on the model for the searched code. A model for the
					// exchange code alone takes the exchange branch below instead.
					if (zmodel.StockCode == this.FormStatus.SearchCode)
					{

						zmodel.DateCallBack += new DPLModel.PLDetailsDelegate(this.DataDate);
						zmodel.ContractMonthCallBack += new DPLModel.PLDetailsDelegate(this.ContractMonth);
						// ClosePrice is hooked to both CurrentPriceCallBack and
						// ClosePriceCallBack, so either event refreshes the same display.
						zmodel.CurrentPriceCallBack += new DPLModel.PLDetailsDelegate(this.ClosePrice);
						zmodel.NetChgCallBack += new DPLModel.PLDetailsDelegate(this.ZenjituHi);
						zmodel.SellSignCallBack += new DPLModel.PLDetailsDelegate(this.UriKehai);
						zmodel.BuySignCallBack += new DPLModel.PLDetailsDelegate(this.KaiKehai);
						zmodel.VolumeTotalCallBack += new DPLModel.PLDetailsDelegate(this.TotalVolume);
						zmodel.OpenPriceCallBack += new DPLModel.PLDetailsDelegate(this.OpenPrice);
						zmodel.HighPriceCallBack += new DPLModel.PLDetailsDelegate(this.HighPrice);
						zmodel.LowPriceCallBack += new DPLModel.PLDetailsDelegate(this.LowPrice);
						zmodel.ClosePriceCallBack += new DPLModel.PLDetailsDelegate(this.ClosePrice);
					}
					DTradeType tt = new DTradeType(stockInfo.tradeType);
					// Exchange time and value are attached only when the trade type is not
					// GENBUTUREAL and the model carries the exchange code. The search-code check
					// stops a model that is both from receiving them.
					if (tt.TradeType != DTradeType.TRADE_TYPE.GENBUTUREAL && zmodel.StockCode == this.mExchangeCode && zmodel.StockCode != this.FormStatus.SearchCode)
					{

						zmodel.TimeCallBack += new DPLModel.PLDetailsDelegate(this.ExchangeTime);
						zmodel.CurrentPriceCallBack += new DPLModel.PLDetailsDelegate(this.ExchangeValue);
					}
				}
				else if (model is DGPLBeforePriceModel)
				{

					DGPLBeforePriceModel bmodel = (DGPLBeforePriceModel) model;
					bmodel.BeforePriceCallBack += new DPLBeforePriceModel.PLDetailsDelegate(this.ZenjituNe);
				}
				else if (model is DGPLItayoseModel)
				{

					// The call-auction model exposes its own event set, mostly suffixed 11, and
					// reports volume through VolumeTotalSetuCallBack11.
					DGPLItayoseModel imodel = (DGPLItayoseModel) model;
					imodel.DateCallBack11 += new DPLModel.PLDetailsDelegate(this.DataDate);
					imodel.ContractMonthCallBack += new DPLModel.PLDetailsDelegate(this.ContractMonth);
					imodel.CurrentPriceCallBack11 += new DPLModel.PLDetailsDelegate(this.ClosePrice);
					imodel.NetChgCallBack += new DPLModel.PLDetailsDelegate(this.ZenjituHi);
					imodel.SellSignCallBack11 += new DPLModel.PLDetailsDelegate(this.UriKehai);
					imodel.BuySignCallBack11 += new DPLModel.PLDetailsDelegate(this.KaiKehai);
					imodel.VolumeTotalSetuCallBack11 += new DPLModel.PLDetailsDelegate(this.TotalVolume);
					imodel.OpenPriceCallBack11 += new DPLModel.PLDetailsDelegate(this.OpenPrice);
					imodel.HighPriceCallBack11 += new DPLModel.PLDetailsDelegate(this.HighPrice);
					imodel.LowPriceCallBack11 += new DPLModel.PLDetailsDelegate(this.LowPrice);
					imodel.ClosePriceCallBack11 += new DPLModel.PLDetailsDelegate(this.ClosePrice);
				}
			}
		}
		/// <summary>
		/// Mirrors SetUpModel branch for branch. Removing with a new delegate works because C#
		/// delegates compare equal by target and method. A handler is detached only if the same
		/// ReqFlg, code and trade-type tests select it here as they did when it was attached.
		/// </summary>
		protected override void UnSetUpModel(DModel model)
		{

			if (this.ReqFlg == 0)
			{

				if (model is DGPLZarabaModel)
				{

					DGPLZarabaModel zmodel = (DGPLZarabaModel) model;
					zmodel.DateCallBack -= new DPLModel.PLDetailsDelegate(this.DataDate);
				}
				else if (model is DGPLItayoseModel)
				{

					DGPLItayoseModel imodel = (DGPLItayoseModel) model;
					imodel.DateCallBack11 -= new DPLModel.PLDetailsDelegate(this.DataDate);
				}
			}
			else
			{

				if (model is DGPLZarabaModel)
				{

					DGPLZarabaModel zmodel = (DGPLZarabaModel) model;
					if (zmodel.StockCode == this.FormStatus.SearchCode)
					{

						zmodel.DateCallBack -= new DPLModel.PLDetailsDelegate(this.DataDate);
						zmodel.ContractMonthCallBack -= new DPLModel.PLDetailsDelegate(this.ContractMonth);
						zmodel.CurrentPriceCallBack -= new DPLModel.PLDetailsDelegate(this.ClosePrice);
						zmodel.NetChgCallBack -= new DPLModel.PLDetailsDelegate(this.ZenjituHi);
						zmodel.SellSignCallBack -= new DPLModel.PLDetailsDelegate(this.UriKehai);
						zmodel.BuySignCallBack -= new DPLModel.PLDetailsDelegate(this.KaiKehai);
						zmodel.VolumeTotalCallBack -= new DPLModel.PLDetailsDelegate(this.TotalVolume);
						zmodel.OpenPriceCallBack -= new DPLModel.PLDetailsDelegate(this.OpenPrice);
						zmodel.HighPriceCallBack -= new DPLModel.PLDetailsDelegate(this.HighPrice);
						zmodel.LowPriceCallBack -= new DPLModel.PLDetailsDelegate(this.LowPrice);
						zmodel.ClosePriceCallBack -= new DPLModel.PLDetailsDelegate(this.ClosePrice);
					}
					DTradeType tt = new DTradeType(stockInfo.tradeType);
					if (tt.TradeType != DTradeType.TRADE_TYPE.GENBUTUREAL && zmodel.StockCode == this.mExchangeCode && zmodel.StockCode != this.FormStatus.SearchCode)
					{

						zmodel.TimeCallBack -= new DPLModel.PLDetailsDelegate(this.ExchangeTime);
						zmodel.CurrentPriceCallBack -= new DPLModel.PLDetailsDelegate(this.ExchangeValue);
					}
				}
				else if (model is DGPLBeforePriceModel)
				{

					DGPLBeforePriceModel bmodel = (DGPLBeforePriceModel) model;
					bmodel.BeforePriceCallBack -= new DPLBeforePriceModel.PLDetailsDelegate(this.ZenjituNe);
				}
				else if (model is DGPLItayoseModel)
				{

					DGPLItayoseModel imodel = (DGPLItayoseModel) model;
					imodel.DateCallBack11 -= new DPLModel.PLDetailsDelegate(this.DataDate);
					imodel.ContractMonthCallBack -= new DPLModel.PLDetailsDelegate(this.ContractMonth);
					imodel.CurrentPriceCallBack11 -= new DPLModel.PLDetailsDelegate(this.ClosePrice);
					imodel.NetChgCallBack -= new DPLModel.PLDetailsDelegate(this.ZenjituHi);
					imodel.SellSignCallBack11 -= new DPLModel.PLDetailsDelegate(this.UriKehai);
					imodel.BuySignCallBack11 -= new DPLModel.PLDetailsDelegate(this.KaiKehai);
					imodel.VolumeTotalSetuCallBack11 -= new DPLModel.PLDetailsDelegate(this.TotalVolume);
					imodel.OpenPriceCallBack11 -= new DPLModel.PLDetailsDelegate(this.OpenPrice);
					imodel.HighPriceCallBack11 -= new DPLModel.PLDetailsDelegate(this.HighPrice);
					imodel.LowPriceCallBack11 -= new DPLModel.PLDetailsDelegate(this.LowPrice);
					imodel.ClosePriceCallBack11 -= new DPLModel.PLDetailsDelegate(this.ClosePrice);
				}
			}
		}
	}
}
