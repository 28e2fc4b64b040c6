/*
 * Connects a chart form's last-received date, time and price labels to live price-model callbacks,
 * and disconnects them again. ZarabaSetUpModel and ItayoseSetUpModel subscribe handlers when the
 * model is a DGPLZarabaModel or a DGPLItayoseModel. UnSetUpPriceModel finds the model in the
 * shared DModelContainer by PLReq, detaches the form, and removes the same handlers, choosing a
 * branch by the PLTradeType code. Each handler first checks ChkRefPLData, usually filters by
 * contract month unless PLGenbutuFlg or PLSisuuFlg is set, and then writes a formatted value into
 * a label. Setup and teardown test the same flags and codes, so these must not change between the
 * two calls or some handlers stay attached.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Drawing;
using System.Xml.XPath;
using System.Windows.Forms;
using AxSHDocVw;
using AxEvvaNix;
using Dorriren.Core;
using System.Web;
using Dorriren.Dorrora;
using System.Management;

namespace Dorriren.Profit {
    //====================================================================================
    /// <summary>
    /// チャート画面を表すクラス.
    /// </summary>
    //====================================================================================
    public partial class DPfChartView : DChartView, IMasterUpdateable, IColorChangeable ,IPrintable, ICopyable{

        #region ■□-- Set up model --□■

        /// <summary>
        /// Does nothing unless the model is a DGPLZarabaModel whose StockCode equals
        /// FormStatus.SearchCode. Date, time, volume-time, close and net-change handlers are always
        /// added when it passes. Day-change wiring then depends on the flags: with the index flag
        /// set, no day-change handler is added. For genbutsu, only GENBUTU_CLICK_REAL adds FDate
        /// and FDayChanged. For futures, ZARABA_ALLDAY adds FDate and FDayChanged, and every other
        /// type adds DayChanged.
        /// </summary>
        private  void ZarabaSetUpModel(DModel model) {

            // The PLTradeType code is wrapped here only so its TradeType can be compared with the
            // enum values below.
            DTradeType trade = new DTradeType(PLTradeType);
            if (model is DGPLZarabaModel) {
                DGPLZarabaModel m = (DGPLZarabaModel)model;
                //ReqContextとformのreqcodeが等しいことを確認
                if (m.StockCode == FormStatus.SearchCode) {
                    m.DateCallBack += new DPLModel.PLDetailsDelegate(DataDate_Zaraba);
                    m.TimeCallBack += new DPLModel.PLDetailsDelegate(DataTime_Zaraba);
                    // Volume timestamps reuse DataTime_Zaraba, so a volume update also refreshes
                    // the last-received time label.
                    m.VolumeTimeCallBack += new DPLModel.PLDetailsDelegate(DataTime_Zaraba);
                    m.ClosePriceCallBack += new DPLModel.PLDetailsDelegate(ClosePrice);
                    m.NetChgCallBack += new DPLModel.PLDetailsDelegate(ZenjitsuHi);
                    // Both DayChange subscriptions target the same handler, but only one of
                    // FDayChanged or DayChanged is chosen on each path. A day change is therefore
                    // never handled twice.
                    if (!(PLSisuuFlg)) {       //先物、現物の場合
                        if (PLGenbutuFlg) {
                            //クリック歩み値リアルの場合
                            if (trade.TradeType == DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL) {
                                m.FDateCallBack += new DPLModel.PLDetailsDelegate(FDate);
                                m.FDayChanged += new EventHandler(DayChange);
                            }
                        }else {
                            if (trade.TradeType == DTradeType.TRADE_TYPE.ZARABA_ALLDAY) {
                                m.FDateCallBack += new DPLModel.PLDetailsDelegate(FDate);
                                m.FDayChanged += new EventHandler(DayChange);
                            }else {
                                m.DayChanged += new EventHandler(DayChange);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the zaraba setup, there is no StockCode check here; any DGPLItayoseModel gets
        /// handlers. The first-session callbacks (suffix 11) are always wired. ClosePriceCallBack11
        /// and CurrentPriceCallBack11 both feed Morning1Price.
        /// </summary>
        private  void ItayoseSetUpModel(DModel model) {
            if (model is DGPLItayoseModel) {
                DGPLItayoseModel g = (DGPLItayoseModel)model;
                g.DateCallBack11 += new DPLModel.PLDetailsDelegate(DataDate_Itayose);
                g.TimeCallBack11 += new DPLModel.PLDetailsDelegate(DataTime_Itayose);
                g.ClosePriceCallBack11 += new DPLModel.PLDetailsDelegate(Morning1Price);
                g.CurrentPriceCallBack11 += new DPLModel.PLDetailsDelegate(Morning1Price);
                g.NetChgCallBack += new DPLModel.PLDetailsDelegate(ZenjitsuHi);
                // Only futures get the other five sessions (12, 13, 21, 22, 23) and DayChanged.
                // Their date and time share the common handlers, while each price goes to its own
                // handler so the matching itayoseFlgList flag is set.
                if (!(PLGenbutuFlg || PLSisuuFlg)) {       //先物の場合
                    g.DateCallBack12 += new DPLModel.PLDetailsDelegate(DataDate_Itayose);
                    g.DateCallBack13 += new DPLModel.PLDetailsDelegate(DataDate_Itayose);
                    g.DateCallBack21 += new DPLModel.PLDetailsDelegate(DataDate_Itayose);
                    g.DateCallBack22 += new DPLModel.PLDetailsDelegate(DataDate_Itayose);
                    g.DateCallBack23 += new DPLModel.PLDetailsDelegate(DataDate_Itayose);
                    g.TimeCallBack12 += new DPLModel.PLDetailsDelegate(DataTime_Itayose);
                    g.TimeCallBack13 += new DPLModel.PLDetailsDelegate(DataTime_Itayose);
                    g.TimeCallBack21 += new DPLModel.PLDetailsDelegate(DataTime_Itayose);
                    g.TimeCallBack22 += new DPLModel.PLDetailsDelegate(DataTime_Itayose);
                    g.TimeCallBack23 += new DPLModel.PLDetailsDelegate(DataTime_Itayose);
                    g.CurrentPriceCallBack12 += new DPLModel.PLDetailsDelegate(Morning2Price);
                    g.CurrentPriceCallBack13 += new DPLModel.PLDetailsDelegate(Morning3Price);
                    g.CurrentPriceCallBack21 += new DPLModel.PLDetailsDelegate(After1Price);
                    g.CurrentPriceCallBack22 += new DPLModel.PLDetailsDelegate(After2Price);
                    g.CurrentPriceCallBack23 += new DPLModel.PLDetailsDelegate(After3Price);
                    g.TempAgreementCallBack11 += new DPLModel.PLDetailsDelegate(Morning1TempAgree);
                    g.TempAgreementCallBack12 += new DPLModel.PLDetailsDelegate(Morning2TempAgree);
                    g.TempAgreementCallBack13 += new DPLModel.PLDetailsDelegate(Morning3TempAgree);
                    g.TempAgreementCallBack21 += new DPLModel.PLDetailsDelegate(After1TempAgree);
                    g.TempAgreementCallBack22 += new DPLModel.PLDetailsDelegate(After2TempAgree);
                    g.TempAgreementCallBack23 += new DPLModel.PLDetailsDelegate(After3TempAgree);
                    g.DayChanged += new EventHandler(DayChange);
                }
            }
        }

        /// <summary>
        /// モデルから切り離し、登録したメソッドを削除します。
        /// </summary>
        protected void UnSetUpPriceModel() {
            // model stays null when PLReq is null or the container has no entry for it. In that
            // case only the labels are cleared.
            DModel model = null;
            if (PLReq != null) {
                DModelContainer container = DModelContainer.Instance;
                model = container.Find(PLReq);
            }

            DTradeType trade = new DTradeType(PLTradeType);
            // The labels are cleared before the model check, so the form is blanked even when no
            // model is found.
            ClearPLText();
            if (model != null) {
                //detach
                model.Detach(this);
                //detachしたモデルにPLDetailsDelegateに登録したメソッドを削除
                switch (PLTradeType) {
                    // These codes are handled as zaraba-style models and the codes at the next
                    // case as itayose-style. For any other code the form is detached but no
                    // handlers are removed.
                    case "GZAR":
                    case "GRKAI":
                    case "GAZAR":
                    case "GKAI":
                    case "GGEN":
                    case "GRGEN":
                    case "GRCLICK":
                    case "GGENK":
                    case "GRGENK":
                    case "GYEN":
                    case "GNYEN":
                    case "GIDX":
                    case "GRIDX":
                        // If the code and the model's actual type disagree, the cast is skipped
                        // and nothing is unsubscribed.
                        if(model is DGPLZarabaModel){
                            DGPLZarabaModel z = (DGPLZarabaModel)model;
                            // This mirrors the setup condition. If SearchCode has changed since
                            // setup, this block is skipped.
                            if (z.StockCode == FormStatus.SearchCode) {
                                // Removing with a new delegate works because delegates built on
                                // the same method and target compare equal, so the handler added
                                // in setup is found.
                                z.DateCallBack -= new DPLModel.PLDetailsDelegate(DataDate_Zaraba);
                                z.TimeCallBack -= new DPLModel.PLDetailsDelegate(DataTime_Zaraba);
                                z.VolumeTimeCallBack -= new DPLModel.PLDetailsDelegate(DataTime_Zaraba);
                                z.ClosePriceCallBack -= new DPLModel.PLDetailsDelegate(ClosePrice);
                                z.NetChgCallBack -= new DPLModel.PLDetailsDelegate(ZenjitsuHi);
                                // These branches repeat ZarabaSetUpModel's so that exactly the
                                // day-change subscriptions that were added are the ones removed.
                                if (!(PLSisuuFlg)){     //先物、現物の場合
                                    if (PLGenbutuFlg) {
                                        //クリック歩み値リアルの場合
                                        if (trade.TradeType == DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL) {
                                            z.FDateCallBack -= new DPLModel.PLDetailsDelegate(FDate);
                                            z.FDayChanged -= new EventHandler(DayChange);
                                        }
                                    }else {
                                        if (trade.TradeType == DTradeType.TRADE_TYPE.ZARABA_ALLDAY) {
                                            z.FDateCallBack -= new DPLModel.PLDetailsDelegate(FDate);
                                            z.FDayChanged -= new EventHandler(DayChange);
                                        }else {
                                            z.DayChanged -= new EventHandler(DayChange);
                                        }
                                    }
                                }
                            }        
                        }
                        break;
                    case "GITA":
                    case "GGENI":
                    case "GRGENI":
                    case "GGENKI":
                    case "GRGENKI":
                        if(model is DGPLItayoseModel){
                            DGPLItayoseModel i = (DGPLItayoseModel)model;
                            // No StockCode test here, matching ItayoseSetUpModel.
                            i.DateCallBack11 -= new DPLModel.PLDetailsDelegate(DataDate_Itayose);
                            i.TimeCallBack11 -= new DPLModel.PLDetailsDelegate(DataTime_Itayose);
                            i.ClosePriceCallBack11 -= new DPLModel.PLDetailsDelegate(Morning1Price);
                            i.CurrentPriceCallBack11 -= new DPLModel.PLDetailsDelegate(Morning1Price);
                            i.NetChgCallBack -= new DPLModel.PLDetailsDelegate(ZenjitsuHi);
                            // The futures-only set mirrors the second block of ItayoseSetUpModel,
                            // including DayChanged.
                            if (!(PLGenbutuFlg || PLSisuuFlg)){    //先物の場合
                                i.DateCallBack12 -= new DPLModel.PLDetailsDelegate(DataDate_Itayose);
                                i.DateCallBack13 -= new DPLModel.PLDetailsDelegate(DataDate_Itayose);
                                i.DateCallBack21 -= new DPLModel.PLDetailsDelegate(DataDate_Itayose);
                                i.DateCallBack22 -= new DPLModel.PLDetailsDelegate(DataDate_Itayose);
                                i.DateCallBack23 -= new DPLModel.PLDetailsDelegate(DataDate_Itayose);
                                i.TimeCallBack12 -= new DPLModel.PLDetailsDelegate(DataTime_Itayose);
                                i.TimeCallBack13 -= new DPLModel.PLDetailsDelegate(DataTime_Itayose);
                                i.TimeCallBack21 -= new DPLModel.PLDetailsDelegate(DataTime_Itayose);
                                i.TimeCallBack22 -= new DPLModel.PLDetailsDelegate(DataTime_Itayose);
                                i.TimeCallBack23 -= new DPLModel.PLDetailsDelegate(DataTime_Itayose);
                                i.CurrentPriceCallBack12 -= new DPLModel.PLDetailsDelegate(Morning2Price);
                                i.CurrentPriceCallBack13 -= new DPLModel.PLDetailsDelegate(Morning3Price);
                                i.CurrentPriceCallBack21 -= new DPLModel.PLDetailsDelegate(After1Price);
                                i.CurrentPriceCallBack22 -= new DPLModel.PLDetailsDelegate(After2Price);
                                i.CurrentPriceCallBack23 -= new DPLModel.PLDetailsDelegate(After3Price);
                                i.TempAgreementCallBack11 -= new DPLModel.PLDetailsDelegate(Morning1TempAgree);
                                i.TempAgreementCallBack12 -= new DPLModel.PLDetailsDelegate(Morning2TempAgree);
                                i.TempAgreementCallBack13 -= new DPLModel.PLDetailsDelegate(Morning3TempAgree);
                                i.TempAgreementCallBack21 -= new DPLModel.PLDetailsDelegate(After1TempAgree);
                                i.TempAgreementCallBack22 -= new DPLModel.PLDetailsDelegate(After2TempAgree);
                                i.TempAgreementCallBack23 -= new DPLModel.PLDetailsDelegate(After3TempAgree);
                                i.DayChanged -= new EventHandler(DayChange);
                            }
                        }
                        break;
                }
            }
        }
        #endregion

        #region -- PLRequest --
        /// <summary>
        /// 日付が更新されたときに呼ばれるインスタンス・メソッドです
        /// 受信日データの表現を変更し、フォームに表示します。
        /// </summary>
        private void DataDate_Zaraba(object sender, DPLModel.DPLDetails d) {
            // ChkRefPLData gates every handler in this region. When it fails the update is
            // dropped.
            if (!(ChkRefPLData())) return;
            if (IsDate(d.Val)) {
                // Unlike the time and price handlers, a zero contract month index is accepted.
                // With PLContractMonthIndex 0 and an incoming index 0, the date is shown here but
                // the time is not.
                if (d.ContractMonthIndex == PLContractMonthIndex || PLGenbutuFlg || PLSisuuFlg) {
                    String value = GetJpnsDateStyle(d.Val.Trim());
                    mLastRecvDateLabel.Text = value.Trim();
                }
            }
        }

        private void DataTime_Zaraba(object sender, DPLModel.DPLDetails d) {
            if (!(ChkRefPLData())) return;
            // A null or blank value returns before formatting, so the label keeps its previous
            // time.
            if (d.Val == null || d.Val.Trim()=="") return;
            String value = GetJpnsTimeStyle(d.Val);
            // If the formatted time is empty, the label is left unchanged. Because && binds
            // tighter than ||, the update happens when the index matches and is above zero, or
            // when either flag is set. For example, incoming 2 against PLContractMonthIndex 2
            // updates, and 0 against 0 does not.
            if (value!="")
                if (d.ContractMonthIndex == PLContractMonthIndex && d.ContractMonthIndex > 0
                    || (PLGenbutuFlg || PLSisuuFlg)) mLastRecvTimeLabel.Text = value;
        }

        /// <summary>
        /// There is no contract month filter here, and all six session date callbacks share this
        /// handler. The label shows whichever session's date arrived last.
        /// </summary>
        private void DataDate_Itayose(object sender, DPLModel.DPLDetails d) {
            //プロファイルが適用可能かどうか調べる
            if (!(ChkRefPLData())) return;

            if (IsDate(d.Val)) {

                    String value = GetJpnsDateStyle(d.Val.Trim());
                    mLastRecvDateLabel.Text = value.Trim();
            }
        }

        private void DataTime_Itayose(object sender, DPLModel.DPLDetails d) {
            if (!(ChkRefPLData())) return;
            if (d.Val == null || d.Val.Trim()=="") return;
            String value = GetJpnsTimeStyle(d.Val);
                // Unlike DataTime_Zaraba, the result is written even when the formatted string is
                // empty.
                mLastRecvTimeLabel.Text = value;

        }

        /// <summary>
        /// 日付が更新されたときに呼ばれるインスタンス・メソッドです
        /// 受信日データの表現を変更し、フォームに表示します。
        /// </summary>
        private void FDate(object sender, DPLModel.DPLDetails d) {
            // Receives FDateCallBack for the click-real and all-day types. It writes the same date
            // label as the other date handlers, with no contract month filter.
            if (!(ChkRefPLData())) return;
            if (IsDate(d.Val)) {
                String value = GetJpnsDateStyle(d.Val.Trim());
                mLastRecvDateLabel.Text = value.Trim();
            }
        }

        private void ClosePrice(object sender, DPLModel.DPLDetails d) {
            String fmt;
            // FormStatus must be a DPfChartFormStatus here, or the cast throws
            // InvalidCastException.
            DPfChartFormStatus chartStatus = (DPfChartFormStatus)FormStatus;
            // fmt comes from the form's decimal-place setting and is used only for the display
            // text below.
            Chart_setPrecision(out fmt, chartStatus.PlacesOfDecimals);
            // The raw close value is stored before the ChkRefPLData gate, so it is kept even when
            // the label update is skipped.
            mLastClosingPricePL = d.Val;
            if (!(ChkRefPLData())) return;
            if ((d.ContractMonthIndex > 0 && d.ContractMonthIndex == PLContractMonthIndex)
                    || (PLGenbutuFlg || PLSisuuFlg)) {
                //近郊、中心、遠郊に従った色の変更
                Color foreColor = plColorInfo.PLForeColor;
                Color backColor = plColorInfo.PLBackColor;
                // The colours start from the profile defaults in plColorInfo and may be replaced
                // according to the price in d.
                SelectPriceColorValues(d, ref foreColor, ref backColor);
                mLastClosingPriceLabel.ForeColor = foreColor;
                mLastClosingPriceLabel.BackColor = backColor;
                mLastClosingPriceLabel.Text = "現 " + stopSign(d.SpecialSign) + Convert.ToDouble(d.Val).ToString(fmt);

            }
        }

        //板情報 前引け
        private void Morning1Price(object sender, DPLModel.DPLDetails d) {
            // Fed by both the close and current price callbacks for session 11. All six session
            // price handlers write the same label, so the latest arrival wins, and each one
            // records its session in itayoseFlgList.
            if (!(ChkRefPLData())) return;
            if ((d.ContractMonthIndex > 0 && d.ContractMonthIndex == PLContractMonthIndex) ||
                    (PLGenbutuFlg || PLSisuuFlg)) {
                //近郊、中心、遠郊に従った色の変更
                Color foreColor = plColorInfo.PLForeColor;
                Color backColor = plColorInfo.PLBackColor;
                SelectPriceColorValues(d, ref foreColor, ref backColor);
                mLastClosingPriceLabel.ForeColor = foreColor;
                mLastClosingPriceLabel.BackColor = backColor;
                mLastClosingPriceLabel.Text = "現 " + stopSign(d.SpecialSign) + d.Val;
                // mae1 marks that session 11 has delivered a price that passed the contract month
                // filter.
                itayoseFlgList.mae1 = true;   //午前１の得データを取得したかどうか
            }
            
        }

        //板情報 前場
        private void Morning2Price(object sender, DPLModel.DPLDetails d) {
            // Fed by CurrentPriceCallBack12, which is subscribed only for futures. It follows the
            // same filter and colouring as Morning1Price.
            if (!(ChkRefPLData())) return;
            if ((d.ContractMonthIndex > 0 && d.ContractMonthIndex == PLContractMonthIndex) ||
                    (PLGenbutuFlg || PLSisuuFlg)) {
                //近郊、中心、遠郊に従った色の変更
                Color foreColor = plColorInfo.PLForeColor;
                Color backColor = plColorInfo.PLBackColor;
                SelectPriceColorValues(d, ref foreColor, ref backColor);
                mLastClosingPriceLabel.ForeColor = foreColor;
                mLastClosingPriceLabel.BackColor = backColor;
                mLastClosingPriceLabel.Text = "現 " + stopSign(d.SpecialSign) + d.Val;
                // mae2 is set only when the update passed the filter above.
                itayoseFlgList.mae2 = true;   //午前２の得データを取得したかどうか
            }
        }

        //板情報 前引け
        private void Morning3Price(object sender, DPLModel.DPLDetails d) {
            // Fed by CurrentPriceCallBack13 for futures only, with the same filter and colour
            // rules.
            if (!(ChkRefPLData())) return;
            if ((d.ContractMonthIndex > 0 && d.ContractMonthIndex == PLContractMonthIndex) || 
                (PLGenbutuFlg || PLSisuuFlg)) {
                //近郊、中心、遠郊に従った色の変更
                Color foreColor = plColorInfo.PLForeColor;
                Color backColor = plColorInfo.PLBackColor;
                SelectPriceColorValues(d, ref foreColor, ref backColor);
                mLastClosingPriceLabel.ForeColor = foreColor;
                mLastClosingPriceLabel.BackColor = backColor;
                mLastClosingPriceLabel.Text = "現 " + stopSign(d.SpecialSign) + d.Val;
                // mae3 records that session 13 has delivered a displayed price.
                itayoseFlgList.mae3 = true;   //午前３の得データを取得したかどうか
            }
        }

        //板情報 後場
        private void After1Price(object sender, DPLModel.DPLDetails d) {
            // Fed by CurrentPriceCallBack21 for futures only, and writes the same shared price
            // label.
            if (!(ChkRefPLData())) return;
            if ((d.ContractMonthIndex > 0 && d.ContractMonthIndex == PLContractMonthIndex) || 
                (PLGenbutuFlg || PLSisuuFlg)) {
                //近郊、中心、遠郊に従った色の変更
                Color foreColor = plColorInfo.PLForeColor;
                Color backColor = plColorInfo.PLBackColor;
                SelectPriceColorValues(d, ref foreColor, ref backColor);
                mLastClosingPriceLabel.ForeColor = foreColor;
                mLastClosingPriceLabel.BackColor = backColor;
                mLastClosingPriceLabel.Text = "現 " + stopSign(d.SpecialSign) + d.Val;
                // goba1 records that session 21 has delivered a displayed price.
                itayoseFlgList.goba1 = true;   //午後１の得データを取得したかどうか
            }
        }

        //板情報 後場
        private void After2Price(object sender, DPLModel.DPLDetails d) {
            // Fed by CurrentPriceCallBack22 for futures only, with the same filter and colour
            // rules.
            if (!(ChkRefPLData())) return;
            if ((d.ContractMonthIndex > 0 && d.ContractMonthIndex == PLContractMonthIndex) || 
                (PLGenbutuFlg || PLSisuuFlg)) {
                //近郊、中心、遠郊に従った色の変更
                Color foreColor = plColorInfo.PLForeColor;
                Color backColor = plColorInfo.PLBackColor;
                SelectPriceColorValues(d, ref foreColor, ref backColor);
                mLastClosingPriceLabel.ForeColor = foreColor;
                mLastClosingPriceLabel.BackColor = backColor;
                mLastClosingPriceLabel.Text = "現 " + stopSign(d.SpecialSign) + d.Val;
                // goba2 records that session 22 has delivered a displayed price.
                itayoseFlgList.goba2 = true;   //午後２の得データを取得したかどうか
            }
        }

        //板情報 後場
        private void After3Price(object sender, DPLModel.DPLDetails d) {
            // Fed by CurrentPriceCallBack23 for futures only, and writes the same shared price
            // label.
            if (!(ChkRefPLData())) return;
            if ((d.ContractMonthIndex > 0 && d.ContractMonthIndex == PLContractMonthIndex) || 
                (PLGenbutuFlg || PLSisuuFlg)) {
                //近郊、中心、遠郊に従った色の変更
                Color foreColor = plColorInfo.PLForeColor;
                Color backColor = plColorInfo.PLBackColor;
                SelectPriceColorValues(d, ref foreColor, ref backColor);
                mLastClosingPriceLabel.ForeColor = foreColor;
                mLastClosingPriceLabel.BackColor = backColor;
                mLastClosingPriceLabel.Text = "現 " + stopSign(d.SpecialSign) + d.Val;
                // goba3 records that session 23 has delivered a displayed price.
                itayoseFlgList.goba3 = true;   //午後３の得データを取得したかどうか
            }
        }

        #endregion
    }
}
