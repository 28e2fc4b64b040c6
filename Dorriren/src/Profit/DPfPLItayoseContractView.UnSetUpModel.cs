/*
 * Detaches this view's handlers from the price models that feed it, and handles two kinds of
 * incoming model callbacks: contract-month announcements and current prices for the first session
 * slots. UnSetUpModel picks which handlers to detach from the value of ReqFlg and the runtime type
 * of the model. When ReqFlg is 0, only the date callbacks of a DGPLItayoseModel are detached;
 * otherwise the full set for an Itayose, Zaraba or previous-price model is detached. ContractMonth
 * adds one entry to mRecieveDataList for each distinct index and trimmed name, then calls
 * ContractCmbInit. The price handlers store each value through StoreData, and when ReqFlg is above
 * 1 and StoreData returns true, they redraw that value and call EraseHanaInfo. They share ReqFlg,
 * RealMode, stockInfo.lastBasetu and mDispLowestFlg with the rest of the class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dorriren.Core;


namespace Dorriren.Profit
{
    public partial class DPfPLItayoseContractView : DPfPLView, Dorriren.Core.IMasterUpdateable
    {
        #region 初期化(Override)
        /// <summary>
        /// Each statement rebuilds a callback field with Delegate.Remove. That call finds a
        /// delegate equal to the one passed in, meaning the same target object and the same method,
        /// and drops its last occurrence from the invocation list. A newly built delegate over this
        /// view's method is therefore enough to match the earlier subscription. If the handler is
        /// not in the list, the field keeps its value. If the list held only that handler, the
        /// field becomes null. A handler added twice needs two removals, so one subscription would
        /// survive a single pass here.
        /// </summary>
        protected override void UnSetUpModel(Dorriren.Core.DModel model)
        {
            // ReqFlg sets the scope of the teardown. At 0, only the date callbacks of a
            // DGPLItayoseModel are detached, and a Zaraba or previous-price model is left
            // untouched, because the type tests for those appear only in the else branch. Any
            // other value, including a negative one, takes the full path below.
            if (ReqFlg == 0)
            {
                #region Template情報

                // The type test guards every cast in the block; a model of any other type passes
                // through this branch unchanged. The seven date fields (11 to 23 and VolTotal) all
                // point at the same DataDate method. Each field holds its own invocation list, so
                // each needs its own Remove call.
                if (model is Dorriren.Dorrora.DGPLItayoseModel)
                {
                    #region 日付

                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack11
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack11, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack12
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack12, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack13
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack13, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack21
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack21, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack22
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack22, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack23
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack23, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBackVolTotal
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBackVolTotal, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate));
                    #endregion
                }
                #endregion
            }
            else
            {
                #region ItayoseTemplate情報
                // The three type tests form one if/else-if chain, so a model that passes the
                // DGPLItayoseModel test never reaches the Zaraba or previous-price checks. For an
                // Itayose model, this detaches the date, time, contract-month, TempAgreement,
                // Hana, current, open, high and low price, NetChg, volume and Torikumi totals, and
                // sell and buy order handlers, and unhooks DayChange with the event -= form. A
                // Zaraba model loses ExchangeTime and ExchangeValue. A previous-price model loses
                // its handlers, which are typed DPLBeforePriceModel.PLDetailsDelegate.
                if (model is Dorriren.Dorrora.DGPLItayoseModel)
                {
                    #region 日付

                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack11
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack11, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack12
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack12, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack13
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack13, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack21
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack21, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack22
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack22, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack23
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBack23, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBackVolTotal
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).DateCallBackVolTotal, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataDate));
                    #endregion
                    #region 時刻
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBack11
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBack11, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataTime));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBack12
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBack12, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataTime));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBack13
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBack13, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataTime));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBack21
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBack21, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataTime));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBack22
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBack22, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataTime));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBack23
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBack23, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataTime));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBackVolTotal
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBackVolTotal, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataTime));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBackMatchVolTotal
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TimeCallBackMatchVolTotal, new Dorriren.Core.DPLModel.PLDetailsDelegate(DataTime));
                    #endregion
                    #region 値段

                    ((Dorriren.Dorrora.DGPLItayoseModel)model).ContractMonthCallBack
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).ContractMonthCallBack, new Dorriren.Core.DPLModel.PLDetailsDelegate(ContractMonth));

                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TempAgreementCallBack11
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TempAgreementCallBack11, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning1TempAgree));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TempAgreementCallBack12
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TempAgreementCallBack12, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning2TempAgree));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TempAgreementCallBack13
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TempAgreementCallBack13, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning3TempAgree));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TempAgreementCallBack21
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TempAgreementCallBack21, new Dorriren.Core.DPLModel.PLDetailsDelegate(After1TempAgree));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TempAgreementCallBack22
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TempAgreementCallBack22, new Dorriren.Core.DPLModel.PLDetailsDelegate(After2TempAgree));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TempAgreementCallBack23
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TempAgreementCallBack23, new Dorriren.Core.DPLModel.PLDetailsDelegate(After3TempAgree));

                    ((Dorriren.Dorrora.DGPLItayoseModel)model).HanaCallBack11
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).HanaCallBack11, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning1Hana));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).HanaCallBack12
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).HanaCallBack12, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning2Hana));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).HanaCallBack13
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).HanaCallBack13, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning3Hana));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).HanaCallBack21
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).HanaCallBack21, new Dorriren.Core.DPLModel.PLDetailsDelegate(After1Hana));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).HanaCallBack22
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).HanaCallBack22, new Dorriren.Core.DPLModel.PLDetailsDelegate(After2Hana));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).HanaCallBack23
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).HanaCallBack23, new Dorriren.Core.DPLModel.PLDetailsDelegate(After3Hana));

                    ((Dorriren.Dorrora.DGPLItayoseModel)model).CurrentPriceCallBack11
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).CurrentPriceCallBack11, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning1Price));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).CurrentPriceCallBack12
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).CurrentPriceCallBack12, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning2Price));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).CurrentPriceCallBack13
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).CurrentPriceCallBack13, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning3Price));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).CurrentPriceCallBack21
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).CurrentPriceCallBack21, new Dorriren.Core.DPLModel.PLDetailsDelegate(After1Price));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).CurrentPriceCallBack22
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).CurrentPriceCallBack22, new Dorriren.Core.DPLModel.PLDetailsDelegate(After2Price));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).CurrentPriceCallBack23
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).CurrentPriceCallBack23, new Dorriren.Core.DPLModel.PLDetailsDelegate(After3Price));

                    ((Dorriren.Dorrora.DGPLItayoseModel)model).OpenPriceCallBack11
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).OpenPriceCallBack11, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning1OpenPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).OpenPriceCallBack12
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).OpenPriceCallBack12, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning2OpenPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).OpenPriceCallBack13
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).OpenPriceCallBack13, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning3OpenPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).OpenPriceCallBack21
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).OpenPriceCallBack21, new Dorriren.Core.DPLModel.PLDetailsDelegate(After1OpenPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).OpenPriceCallBack22
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).OpenPriceCallBack22, new Dorriren.Core.DPLModel.PLDetailsDelegate(After2OpenPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).OpenPriceCallBack23
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).OpenPriceCallBack23, new Dorriren.Core.DPLModel.PLDetailsDelegate(After3OpenPrice));

                    ((Dorriren.Dorrora.DGPLItayoseModel)model).HighPriceCallBack11
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).HighPriceCallBack11, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning1HighPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).HighPriceCallBack12
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).HighPriceCallBack12, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning2HighPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).HighPriceCallBack13
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).HighPriceCallBack13, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning3HighPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).HighPriceCallBack21
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).HighPriceCallBack21, new Dorriren.Core.DPLModel.PLDetailsDelegate(After1HighPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).HighPriceCallBack22
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).HighPriceCallBack22, new Dorriren.Core.DPLModel.PLDetailsDelegate(After2HighPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).HighPriceCallBack23
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).HighPriceCallBack23, new Dorriren.Core.DPLModel.PLDetailsDelegate(After3HighPrice));

                    ((Dorriren.Dorrora.DGPLItayoseModel)model).LowPriceCallBack11
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).LowPriceCallBack11, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning1LowPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).LowPriceCallBack12
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).LowPriceCallBack12, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning2LowPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).LowPriceCallBack13
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).LowPriceCallBack13, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning3LowPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).LowPriceCallBack21
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).LowPriceCallBack21, new Dorriren.Core.DPLModel.PLDetailsDelegate(After1LowPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).LowPriceCallBack22
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).LowPriceCallBack22, new Dorriren.Core.DPLModel.PLDetailsDelegate(After2LowPrice));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).LowPriceCallBack23
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).LowPriceCallBack23, new Dorriren.Core.DPLModel.PLDetailsDelegate(After3LowPrice));

                    ((Dorriren.Dorrora.DGPLItayoseModel)model).NetChgCallBack
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).NetChgCallBack, new Dorriren.Core.DPLModel.PLDetailsDelegate(ZenjitsuHi));

                    ((Dorriren.Dorrora.DGPLItayoseModel)model).VolumeTotalContractCallBack
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).VolumeTotalContractCallBack, new Dorriren.Core.DPLModel.PLDetailsDelegate(VolumeTotalContract));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).TorikumiCallBack
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).TorikumiCallBack, new Dorriren.Core.DPLModel.PLDetailsDelegate(MatchVolumeContract));

                    ((Dorriren.Dorrora.DGPLItayoseModel)model).SellOrderCallBack11
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).SellOrderCallBack11, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning1SellOrder));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).SellOrderCallBack12
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).SellOrderCallBack12, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning2SellOrder));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).SellOrderCallBack13
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).SellOrderCallBack13, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning3SellOrder));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).SellOrderCallBack21
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).SellOrderCallBack21, new Dorriren.Core.DPLModel.PLDetailsDelegate(After1SellOrder));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).SellOrderCallBack22
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).SellOrderCallBack22, new Dorriren.Core.DPLModel.PLDetailsDelegate(After2SellOrder));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).SellOrderCallBack23
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).SellOrderCallBack23, new Dorriren.Core.DPLModel.PLDetailsDelegate(After3SellOrder));

                    ((Dorriren.Dorrora.DGPLItayoseModel)model).BuyOrderCallBack11
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).BuyOrderCallBack11, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning1BuyOrder));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).BuyOrderCallBack12
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).BuyOrderCallBack12, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning2BuyOrder));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).BuyOrderCallBack13
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).BuyOrderCallBack13, new Dorriren.Core.DPLModel.PLDetailsDelegate(Morning3BuyOrder));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).BuyOrderCallBack21
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).BuyOrderCallBack21, new Dorriren.Core.DPLModel.PLDetailsDelegate(After1BuyOrder));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).BuyOrderCallBack22
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).BuyOrderCallBack22, new Dorriren.Core.DPLModel.PLDetailsDelegate(After2BuyOrder));
                    ((Dorriren.Dorrora.DGPLItayoseModel)model).BuyOrderCallBack23
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLItayoseModel)model).BuyOrderCallBack23, new Dorriren.Core.DPLModel.PLDetailsDelegate(After3BuyOrder));


                    ((Dorriren.Dorrora.DGPLItayoseModel)model).DayChanged -= DayChange;

                    #endregion
                }
                #endregion

                #region ザラバテンプレート情報
                else if (model is Dorriren.Dorrora.DGPLZarabaModel)
                {

                    ((Dorriren.Dorrora.DGPLZarabaModel)model).TimeCallBack
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLZarabaModel)model).TimeCallBack, new Dorriren.Core.DPLModel.PLDetailsDelegate(ExchangeTime));
                    ((Dorriren.Dorrora.DGPLZarabaModel)model).CurrentPriceCallBack
                        = (DPLModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLZarabaModel)model).CurrentPriceCallBack, new Dorriren.Core.DPLModel.PLDetailsDelegate(ExchangeValue));

                }

                #endregion
                #region 前日終値等情報


                else if (model is Dorriren.Dorrora.DGPLBeforePriceModel)
                {
                    ((Dorriren.Dorrora.DGPLBeforePriceModel)model).BeforeVolumeContractCallBack
                        = (DPLBeforePriceModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLBeforePriceModel)model).BeforeVolumeContractCallBack, new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(ZenjitsuVolumeContract));
                    ((Dorriren.Dorrora.DGPLBeforePriceModel)model).BeforeMatchVolumeContractCallBack
                        = (DPLBeforePriceModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLBeforePriceModel)model).BeforeMatchVolumeContractCallBack, new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(ZenjitsuMatchVolumeContract));




                    ((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermHightestPriceCallBack
                       = (DPLBeforePriceModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermHightestPriceCallBack, new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(TermHightestPrice));
                    ((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermHightestPriceDateCallBack
                       = (DPLBeforePriceModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermHightestPriceDateCallBack, new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(TermHightestPriceDate));
                    ((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermLowestPriceCallBack
                       = (DPLBeforePriceModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermLowestPriceCallBack, new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(TermLowestPrice));
                    ((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermLowestPriceDateCallBack
                       = (DPLBeforePriceModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermLowestPriceDateCallBack, new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(TermLowestPriceDate));

                    ((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermHighestVolumeCallBack
                       = (DPLBeforePriceModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermHighestVolumeCallBack, new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(TermHighestVolume));
                    ((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermHighestVolumeDateCallBack
                       = (DPLBeforePriceModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermHighestVolumeDateCallBack, new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(TermHighestVolumeDate));
                    ((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermLowestVolumeCallBack
                       = (DPLBeforePriceModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermLowestVolumeCallBack, new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(TermLowestVolume));
                    ((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermLowestVolumeDateCallBack
                       = (DPLBeforePriceModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermLowestVolumeDateCallBack, new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(TermLowestVolumeDate));

                    ((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermHighestMatchVolumeCallBack
                       = (DPLBeforePriceModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermHighestMatchVolumeCallBack, new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(TermHighestMatchVolume));
                    ((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermHighestMatchVolumeDateCallBack
                       = (DPLBeforePriceModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermHighestMatchVolumeDateCallBack, new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(TermHighestMatchVolumeDate));
                    ((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermLowestMatchVolumeCallBack
                       = (DPLBeforePriceModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermLowestMatchVolumeCallBack, new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(TermLowestMatchVolume));
                    ((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermLowestMatchVolumeDateCallBack
                       = (DPLBeforePriceModel.PLDetailsDelegate)Delegate.Remove(((Dorriren.Dorrora.DGPLBeforePriceModel)model).TermLowestMatchVolumeDateCallBack, new Dorriren.Core.DPLBeforePriceModel.PLDetailsDelegate(TermLowestMatchVolumeDate));
                }

                #endregion
            }

        }

        #endregion

        #region 限月受信
        /// <summary>
        /// Builds mRecieveDataList from contract-month announcements, keyed by the pair of
        /// ContractMonthIndex and the trimmed Val text. For example, index 2 with Val " X1 " is
        /// stored as (2, "X1"), and a later index 2 with "X1  " is ignored. Index 2 with "X2" is
        /// added as a second entry, because both parts must match for a duplicate.
        /// </summary>
        private void ContractMonth(object sender, Dorriren.Core.DPLModel.DPLDetails d)
        {
            // In RealMode the announcement is ignored, so the list is neither extended nor
            // refreshed, whatever the index.
            if (!RealMode)
            {
                // An index of zero or below adds nothing, so such a callback leaves the list and
                // the combo untouched.
                if (d.ContractMonthIndex > 0)
                {
                    //同一判定
                    foreach (ItayoseInfo itayoseInfo in mRecieveDataList)
                    {
                        // Linear scan over every stored entry. The name is cast to String, so ==
                        // compares the text rather than object identity. Trimming both here and
                        // when storing makes padded and unpadded forms of one name compare equal.
                        if (itayoseInfo.contractIndex == d.ContractMonthIndex && (String)itayoseInfo.contractName == d.Val.Trim())
                        {
                            // Returning on the first match skips both the add and the
                            // ContractCmbInit call, so a repeated announcement only costs the
                            // scan.
                            return;
                        }

                    }

                    //追加
                    ItayoseInfo itayoseInfo2 = new ItayoseInfo();
                    // Index and name are stored in exactly the form the duplicate test compares,
                    // so the same announcement arriving again matches this entry.
                    itayoseInfo2.contractIndex = d.ContractMonthIndex; //限月番号
                    itayoseInfo2.contractName = d.Val.Trim(); //限月

                    //リストに追加
                    mRecieveDataList.Add(itayoseInfo2);

                    // ContractCmbInit runs after every new entry rather than once after a batch,
                    // so it is called as many times as there are distinct months received.
                    ContractCmbInit();

                }
            }



        }

        #endregion

        #region ONEデータ受信

        #region  売残数じゃなくなった場合も取得

        /// <summary>
        /// Handles a current-price update for the Morning1 slot. Morning2Price, Morning3Price,
        /// After1Price and After2Price below repeat the same steps. They differ only in the
        /// BASETU_TYPE they compare against and the DataCategory they pass to StoreData and
        /// DisplayPartialData.
        /// </summary>
        private void Morning1Price(object sender, Dorriren.Core.DPLModel.DPLDetails d)
        {
            // A callback with an index of zero or below is dropped before any state changes, so it
            // neither raises mDispLowestFlg nor reaches StoreData.
            if (d.ContractMonthIndex > 0)
            {

                // 前場の一本値の場合
                if (stockInfo.lastBasetu == BASETU_TYPE.Morning1)
                {
                    // The flag is raised only when the last session in stockInfo is this handler's
                    // own slot, Morning1. These handlers only ever set it to true, never false. It
                    // is set before StoreData runs, so it is already true while this value is
                    // stored.
                    mDispLowestFlg = true;
                }
                // flg holds the result of StoreData and gates the redraw below; it has no other
                // use in the method.
                Boolean flg;

                // The value is stored under DataCategory.Morning1 with DataType.Agree whatever
                // ReqFlg is, so the data is kept even when nothing is drawn.
                flg = StoreData(d, DataCategory.Morning1, DataType.Agree);
                // Both conditions must hold before anything is drawn. For example, with ReqFlg at
                // 2 and StoreData returning false, the value is stored but not shown. With ReqFlg
                // at 0 or 1, it is stored but never shown, whatever StoreData returns.
                if (ReqFlg > 1)
                {
                    // 只今の状態を確認
                    if (flg)
                    {
                        // Only the value for this contract, category and DataType.Agree is passed
                        // on, rather than a redraw of the whole view.
                        DisplayPartialData(d, DataCategory.Morning1, DataType.Agree);
                        // EraseHanaInfo runs only on this path. When StoreData returns false or
                        // ReqFlg is 1 or less, the Hana display for the contract is left as it
                        // was.
                        EraseHanaInfo(d.ContractMonthIndex);  //売残表示クリア

                    }
                }

            }

        }
        /// <summary>
        /// Same steps as Morning1Price, for the Morning2 slot. For example, with
        /// stockInfo.lastBasetu at Morning2 and ReqFlg at 2, a price for contract index 1 raises
        /// mDispLowestFlg and is stored under DataCategory.Morning2. If StoreData then returns
        /// true, the value is drawn and the Hana info for contract 1 is cleared.
        /// </summary>
        private void Morning2Price(object sender, Dorriren.Core.DPLModel.DPLDetails d)
        {
            // Index zero or below ends the handler with no effect, exactly as in Morning1Price.
            if (d.ContractMonthIndex > 0)
            {
                // 前場の場合
                if (stockInfo.lastBasetu == BASETU_TYPE.Morning2)
                {
                    // Raised only when the last recorded session is Morning2, so a Morning2 price
                    // arriving while lastBasetu is Morning1 stores data but leaves the flag as it
                    // was.
                    mDispLowestFlg = true;
                }
                // Receives StoreData's result and decides whether the redraw and the Hana clear
                // happen.
                Boolean flg;



                // Storing happens before the ReqFlg test, so the value is kept even when ReqFlg is
                // 0 or 1.
                flg = StoreData(d, DataCategory.Morning2, DataType.Agree);
                // Drawing requires ReqFlg above 1 as well as a true result from StoreData.
                if (ReqFlg > 1)
                {
                    // 只今の状態を確認
                    if (flg)
                    {
                        // Passes DataCategory.Morning2 so that only this slot's agreed value for
                        // the contract is drawn.
                        DisplayPartialData(d, DataCategory.Morning2, DataType.Agree);
                        // Hana info is cleared only for this contract index, and only after the
                        // new price has been drawn.
                        EraseHanaInfo(d.ContractMonthIndex);  //売残表示クリア

                    }
                }

            }

        }

        /// <summary>
        /// Same steps as Morning1Price, for the Morning3 slot, using BASETU_TYPE.Morning3 and
        /// DataCategory.Morning3.
        /// </summary>
        private void Morning3Price(object sender, Dorriren.Core.DPLModel.DPLDetails d)
        {
            // Index zero or below is ignored before any state changes.
            if (d.ContractMonthIndex > 0)
            {
                // 前場の場合
                if (stockInfo.lastBasetu == BASETU_TYPE.Morning3)
                {
                    // Set only when stockInfo.lastBasetu is Morning3; a Morning3 price arriving
                    // under any other last session leaves mDispLowestFlg unchanged.
                    mDispLowestFlg = true;
                }
                // Holds StoreData's result for the redraw decision below.
                Boolean flg;


                // Stores the value under DataCategory.Morning3 with DataType.Agree in every ReqFlg
                // mode.
                flg = StoreData(d, DataCategory.Morning3, DataType.Agree);
                // No redraw unless ReqFlg is above 1 and StoreData returned true.
                if (ReqFlg > 1)
                {
                    // 只今の状態を確認
                    if (flg)
                    {
                        // Draws only this contract's Morning3 agreed value.
                        DisplayPartialData(d, DataCategory.Morning3, DataType.Agree);
                        // The Hana clear follows the draw and is skipped whenever the draw is
                        // skipped.
                        EraseHanaInfo(d.ContractMonthIndex);  //売残表示クリア
                    }
                }

            }


        }
        /// <summary>
        /// Same steps as Morning1Price, for the After1 slot. Here the session compared is
        /// BASETU_TYPE.After1, and the category passed on is DataCategory.After1.
        /// </summary>
        private void After1Price(object sender, Dorriren.Core.DPLModel.DPLDetails d)
        {
            // Callbacks with an index of zero or below end the handler at once.
            if (d.ContractMonthIndex > 0)
            {
                // 後場の場合
                if (stockInfo.lastBasetu == BASETU_TYPE.After1)
                {
                    // Raised only when the last recorded session is After1. A price for an earlier
                    // slot does not raise it while lastBasetu is After1, because each handler
                    // checks only its own slot.
                    mDispLowestFlg = true;
                }
                // Receives StoreData's result, which alone decides whether a ReqFlg above 1 leads
                // to drawing.
                Boolean flg;



                // The value is stored under DataCategory.After1 with DataType.Agree before ReqFlg
                // is consulted.
                flg = StoreData(d, DataCategory.After1, DataType.Agree);
                // With ReqFlg at 1 or below, the After1 value is only stored.
                if (ReqFlg > 1)
                {
                    // 只今の状態を確認
                    if (flg)
                    {
                        // Draws only this contract's After1 agreed value.
                        DisplayPartialData(d, DataCategory.After1, DataType.Agree);
                        // Clears Hana info for this contract index only, on the same path as the
                        // draw.
                        EraseHanaInfo(d.ContractMonthIndex);  //売残表示クリア

                    }
                }


            }
        }
        /// <summary>
        /// Same steps as Morning1Price, for the After2 slot, using BASETU_TYPE.After2 and
        /// DataCategory.After2.
        /// </summary>
        private void After2Price(object sender, Dorriren.Core.DPLModel.DPLDetails d)
        {
            // Index zero or below ends the handler without storing or drawing.
            if (d.ContractMonthIndex > 0)
            {
                // 後場の場合
                if (stockInfo.lastBasetu == BASETU_TYPE.After2)
                {
                    // Raised only when stockInfo.lastBasetu is After2.
                    mDispLowestFlg = true;
                }
                // Holds StoreData's result; false means no redraw and no Hana clear, even when
                // ReqFlg is above 1.
                Boolean flg;



                // The value is stored under DataCategory.After2 with DataType.Agree in every
                // ReqFlg mode.
                flg = StoreData(d, DataCategory.After2, DataType.Agree);
                // Drawing requires ReqFlg above 1 and a true result from StoreData.
                if (ReqFlg > 1)
                {
                    // 只今の状態を確認
                    if (flg)
                    {
                        // Draws only this contract's After2 agreed value.
                        DisplayPartialData(d, DataCategory.After2, DataType.Agree);
                        // Hana info for this contract index is cleared only after the After2 value
                        // has been drawn.
                        EraseHanaInfo(d.ContractMonthIndex);  //売残表示クリア

                    }
                }

            }


        }

        #endregion

        #endregion
    }
}
