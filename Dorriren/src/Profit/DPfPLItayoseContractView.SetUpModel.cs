/*
 * Connects a model's callback delegates and events to this view's display methods, so data the
 * model pushes reaches the matching view handler. SetUpModel chooses what to connect from ReqFlg
 * and the model's runtime type. When ReqFlg is 0, only the date callbacks of a DGPLItayoseModel
 * are connected. Otherwise the full set is connected for a DGPLItayoseModel, a DGPLZarabaModel or
 * a DGPLBeforePriceModel. Registration uses +=, which adds handlers instead of replacing them, so
 * calling this twice for the same model makes each handler run twice per callback.
 */
using System;
using Dorriren.Core;
using System.Windows.Forms;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
	/// <summary>
	/// 板・分足のビュークラス
	/// </summary>
	/// <remarks>
	/// 板・分足データ用のビュークラス
	/// </remarks >
    public partial class DPfPLItayoseContractView : DPfPLView, IMasterUpdateable
    {
        #region 初期化メソッド

		/// <summary>
		/// デリゲートセットアップメソッド
		/// </summary>
		/// <param name="model">モデルオブジェクト</param>
		/// <remarks>
		/// モデルのデリゲートにメソッドを登録し、コールバックをします
		/// </remarks>
		protected override void SetUpModel(DModel model)
		{
            // When ReqFlg is 0, only the date display is driven. A DGPLZarabaModel or
            // DGPLBeforePriceModel passed in this mode gets no handlers at all.
            if (ReqFlg == 0)
			{
				// A model of any other type matches neither check and is left unconnected, without
				// an error.
				if (model is DGPLItayoseModel)
				{
					DGPLItayoseModel pfplModel = (DGPLItayoseModel)model;

                    //板・分足データを日付ラベルに出力
                    pfplModel.DateCallBack11 += this.DataDate;
                    // All seven date callbacks share DataDate, so DataDate receives calls from
                    // every row of both lists and from the volume total alike.
                    pfplModel.DateCallBack12 += this.DataDate;
                    pfplModel.DateCallBack13 += this.DataDate;
                    pfplModel.DateCallBack21 += this.DataDate;
                    pfplModel.DateCallBack22 += this.DataDate;
                    pfplModel.DateCallBack23 += this.DataDate;
                    // The same seven date subscriptions are repeated in the other branch, so a
                    // change to the date wiring has to be made in both places to keep the two
                    // modes in step.
                    pfplModel.DateCallBackVolTotal += this.DataDate;

                 }
            }
            else
            {
				// The type checks run in order and the first match wins, so a model is connected
				// by at most one of the three branches.
				if (model is DGPLItayoseModel)
				{
					DGPLItayoseModel pfplModel = (DGPLItayoseModel)model;

                    //板・分足データを日付ラベルに出力
                    pfplModel.DateCallBack11 += this.DataDate;
                    pfplModel.DateCallBack12 += this.DataDate;
                    pfplModel.DateCallBack13 += this.DataDate;
                    pfplModel.DateCallBack21 += this.DataDate;
                    pfplModel.DateCallBack22 += this.DataDate;
                    pfplModel.DateCallBack23 += this.DataDate;
                    pfplModel.DateCallBackVolTotal += this.DataDate;

                    //板・分足データを時刻ラベルに出力
                    pfplModel.TimeCallBack11 += this.DataTime;
                    // DataTime is shared the same way. Here it also receives
                    // TimeCallBackMatchVolTotal, which has no counterpart among the date
                    // callbacks.
                    pfplModel.TimeCallBack12 += this.DataTime;
                    pfplModel.TimeCallBack13 += this.DataTime;
                    pfplModel.TimeCallBack21 += this.DataTime;
                    pfplModel.TimeCallBack22 += this.DataTime;
                    pfplModel.TimeCallBack23 += this.DataTime;
                    pfplModel.TimeCallBackVolTotal += this.DataTime;
                    pfplModel.TimeCallBackMatchVolTotal += this.DataTime;

					//板・分足データを限月名に出力
					pfplModel.ContractMonthCallBack += this.ContractMonth;

                    //板・分足データを値段ラベルに出力
                    //＊＊＊１リスト目
                    pfplModel.TempAgreementCallBack11		+= this.Morning1TempAgree;
					// The callback suffixes follow a pattern. A first digit of 1 maps to the
					// Morning handlers and 2 maps to the After handlers, and the second digit
					// picks the row. So TempAgreementCallBack12 feeds Morning2TempAgree and
					// CurrentPriceCallBack23 feeds After3Price, and keeping this pairing is what
					// routes each value to the handler for its row.
					pfplModel.TempAgreementCallBack12		+= this.Morning2TempAgree;
					pfplModel.TempAgreementCallBack13		+= this.Morning3TempAgree;
					pfplModel.HanaCallBack11				+= this.Morning1Hana;
					pfplModel.HanaCallBack12				+= this.Morning2Hana;
					pfplModel.HanaCallBack13				+= this.Morning3Hana;
					pfplModel.CurrentPriceCallBack11		+= this.Morning1Price;
					pfplModel.CurrentPriceCallBack12		+= this.Morning2Price;
					pfplModel.CurrentPriceCallBack13		+= this.Morning3Price;
					pfplModel.OpenPriceCallBack11			+= this.Morning1OpenPrice;
					pfplModel.OpenPriceCallBack12			+= this.Morning2OpenPrice;
					pfplModel.OpenPriceCallBack13			+= this.Morning3OpenPrice;
					pfplModel.HighPriceCallBack11			+= this.Morning1HighPrice;
					pfplModel.HighPriceCallBack12			+= this.Morning2HighPrice;
					pfplModel.HighPriceCallBack13			+= this.Morning3HighPrice;
					pfplModel.LowPriceCallBack11			+= this.Morning1LowPrice;
					pfplModel.LowPriceCallBack12			+= this.Morning2LowPrice;
					pfplModel.LowPriceCallBack13			+= this.Morning3LowPrice;

					//＊＊＊２リスト目
					pfplModel.TempAgreementCallBack21		+= this.After1TempAgree;
					// The second list mirrors the first one for one: six value kinds times three
					// rows gives eighteen subscriptions for each list.
					pfplModel.TempAgreementCallBack22		+= this.After2TempAgree;	
					pfplModel.TempAgreementCallBack23		+= this.After3TempAgree;
					pfplModel.HanaCallBack21				+= this.After1Hana;
					pfplModel.HanaCallBack22				+= this.After2Hana;
					pfplModel.HanaCallBack23				+= this.After3Hana;
					pfplModel.CurrentPriceCallBack21		+= this.After1Price;
					pfplModel.CurrentPriceCallBack22		+= this.After2Price;
					pfplModel.CurrentPriceCallBack23		+= this.After3Price;
					pfplModel.OpenPriceCallBack21			+= this.After1OpenPrice;
					pfplModel.OpenPriceCallBack22			+= this.After2OpenPrice;
					pfplModel.OpenPriceCallBack23			+= this.After3OpenPrice;
					pfplModel.HighPriceCallBack21			+= this.After1HighPrice;
					pfplModel.HighPriceCallBack22			+= this.After2HighPrice;
					pfplModel.HighPriceCallBack23			+= this.After3HighPrice;
					pfplModel.LowPriceCallBack21			+= this.After1LowPrice;
					pfplModel.LowPriceCallBack22			+= this.After2LowPrice;
					pfplModel.LowPriceCallBack23			+= this.After3LowPrice;

					//板・分足データを寄付増減に出力
					pfplModel.NetChgCallBack				+= this.ZenjitsuHi;

					//板・分足データを寄付出来高に出力
					pfplModel.VolumeTotalContractCallBack	+= this.VolumeTotalContract;

					//板・分足データを取組出来高に出力
					pfplModel.TorikumiCallBack				+= this.MatchVolumeContract;

                    //板・分足データを板情報に出力
                    //＊＊＊１リスト目
                    pfplModel.SellOrderCallBack11			+= this.Morning1SellOrder;
					// The order book sell and buy callbacks use the same digit pairing, so
					// SellOrderCallBack13 goes to Morning3SellOrder and BuyOrderCallBack22 goes to
					// After2BuyOrder.
					pfplModel.SellOrderCallBack12			+= this.Morning2SellOrder;
					pfplModel.SellOrderCallBack13			+= this.Morning3SellOrder;
                    pfplModel.BuyOrderCallBack11			+= this.Morning1BuyOrder;
					pfplModel.BuyOrderCallBack12			+= this.Morning2BuyOrder;
					pfplModel.BuyOrderCallBack13			+= this.Morning3BuyOrder;

					//＊＊＊２リスト目
					pfplModel.SellOrderCallBack21			+= this.After1SellOrder;
					pfplModel.SellOrderCallBack22			+= this.After2SellOrder;
					pfplModel.SellOrderCallBack23			+= this.After3SellOrder;
					pfplModel.BuyOrderCallBack21			+= this.After1BuyOrder;
					pfplModel.BuyOrderCallBack22			+= this.After2BuyOrder;
					pfplModel.BuyOrderCallBack23			+= this.After3BuyOrder;

					//日付変更を通知
					pfplModel.DayChanged += new EventHandler(this.DayChange);
				}
				else if (model is DGPLZarabaModel)
				{
					// The zaraba model feeds only two values here, its update time and its current
					// price, to ExchangeTime and ExchangeValue.
					DGPLZarabaModel zarabaModel = (DGPLZarabaModel)model;

					//先場更新時刻を出力
					zarabaModel.TimeCallBack				+= this.ExchangeTime;

					//先場の値段を出力
					zarabaModel.CurrentPriceCallBack		+= this.ExchangeValue;
				}
				else if (model is DGPLBeforePriceModel)
				{
					DGPLBeforePriceModel beforePriceModel = (DGPLBeforePriceModel)model;

					//前日出来高、取組高、期間の最高値・最安値を出力
					beforePriceModel.BeforeVolumeContractCallBack			+= this.ZenjitsuVolumeContract;
					// Each period extreme arrives as two callbacks, one for the value and one for
					// its date, and each is bound to its own handler. The handler names must line
					// up with the callback names as they stand, including TermHightestPrice, for
					// both the price and its date to be delivered.
					beforePriceModel.BeforeMatchVolumeContractCallBack		+= this.ZenjitsuMatchVolumeContract;
					beforePriceModel.TermHightestPriceCallBack				+= this.TermHightestPrice;
					beforePriceModel.TermHightestPriceDateCallBack			+= this.TermHightestPriceDate;
					beforePriceModel.TermLowestPriceCallBack				+= this.TermLowestPrice;
					beforePriceModel.TermLowestPriceDateCallBack			+= this.TermLowestPriceDate;
					beforePriceModel.TermHighestVolumeCallBack				+= this.TermHighestVolume;
					beforePriceModel.TermHighestVolumeDateCallBack			+= this.TermHighestVolumeDate;
					beforePriceModel.TermLowestVolumeCallBack				+= this.TermLowestVolume;
					beforePriceModel.TermLowestVolumeDateCallBack			+= this.TermLowestVolumeDate;
					beforePriceModel.TermHighestMatchVolumeCallBack			+= this.TermHighestMatchVolume;
					beforePriceModel.TermHighestMatchVolumeDateCallBack		+= this.TermHighestMatchVolumeDate;
					beforePriceModel.TermLowestMatchVolumeCallBack			+= this.TermLowestMatchVolume;
					beforePriceModel.TermLowestMatchVolumeDateCallBack		+= this.TermLowestMatchVolumeDate;
				}
            }
        }

        #endregion
    }
}
