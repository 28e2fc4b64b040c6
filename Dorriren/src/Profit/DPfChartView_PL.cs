using System;
using System.Drawing;
using System.Data.OleDb;
using System.Windows.Forms;
using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
    /// <summary>
    /// チャートビュー用クラス(PL:相場表の値による最終データ表示)
    /// </summary>
    public partial class DPfChartView : DChartView, IMasterUpdateable, IColorChangeable, IPrintable, ICopyable
    {
        /// <summary>
        /// 最終データ表示ラベルの項目(GetPLTextData)
        /// </summary>
        public enum ColFormat
        {
            /// <summary>受信日時</summary>
            Data,
            /// <summary>始値</summary>
            Opening,
            /// <summary>高値</summary>
            Highest,
            /// <summary>安値</summary>
            Lowest,
            /// <summary>現在値・終値</summary>
            Saishin
        }

        /// <summary>前日比の符号(+1、0、-1)。現在値の反転色を決める</summary>
        private int mNetChgSign;

        /// <summary>
        /// 最終データ表示ラベルの値(ラベル先頭の「始 」「現 」などを除いたもの)
        /// </summary>
        protected string GetPLTextData(ColFormat col)
        {
            switch (col)
            {
                case ColFormat.Data:
                    return (mLastRecvDateLabel.Text + " " + mLastRecvTimeLabel.Text).Trim();
                case ColFormat.Opening:
                    return LabelValue(mLastOpeningPriceLabel.Text);
                case ColFormat.Highest:
                    return LabelValue(mLastHighestPriceLabel.Text);
                case ColFormat.Lowest:
                    return LabelValue(mLastLowestPriceLabel.Text);
                default:
                    return LabelValue(mLastClosingPriceLabel.Text);
            }
        }

        // "高 1234" -> "1234"; a text without a prefix is returned as it is.
        private static string LabelValue(string text)
        {
            if (text == null)
                return "";
            int pos = text.IndexOf(' ');
            return pos < 0 ? text.Trim() : text.Substring(pos + 1).Trim();
        }

        /// <summary>
        /// 表示対象(限月・取引区分・銘柄)が変わった時のPL情報の切り替え(共通メソッド化 090610)
        /// 取引区分で現物・指数のフラグと表色を、限月で相場表の限月インデックスを決める。
        /// </summary>
        protected void changePL(string contractMonth, string tradeType, string searchCode)
        {
            PLTradeType = tradeType;
            PLContractMonthIndex = GetPLContractMonthIndex(searchCode, contractMonth);
            mLastClosingPricePL = "";
            mNetChgSign = 0;
            ClearPLText();
            PLColorChange();
        }

        /// <summary>
        /// 相場表での限月の順番(CONTRACT_INFO.period_near_order、1～)。見つからない時は0。
        /// </summary>
        private int GetPLContractMonthIndex(string stockCode, string contractMonth)
        {
            int index = 0;
            try
            {
                OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB();
                if (con == null)
                    return 0;
                OleDbCommand cmd = con.CreateCommand();
                cmd.CommandText = "Select period_near_order From CONTRACT_INFO Where stock_code = ? And contract_month = ?";
                cmd.Parameters.AddWithValue("@stock_code", stockCode ?? "");
                cmd.Parameters.AddWithValue("@contract_month", contractMonth ?? "");
                OleDbDataReader dr = cmd.ExecuteReader();
                if (dr.Read() && !dr.IsDBNull(0))
                    index = dr.GetInt32(0);
                dr.Close();
                con.Close();
            }
            catch (OleDbException)
            {
                return 0;
            }
            return index;
        }

        /// <summary>
        /// 相場表の値を表示に使うか(PL表示中でリアルタイムモードの時だけ)
        /// </summary>
        protected bool ChkRefPLData()
        {
            return this.PLFlg && ((DPfChartFormStatus)FormStatus).RealMode;
        }

        /// <summary>
        /// 最終データ表示ラベルのクリア
        /// </summary>
        protected void ClearPLText()
        {
            mLastRecvDateLabel.Text = "";
            mLastRecvTimeLabel.Text = "";
            mLastOpeningPriceLabel.Text = "";
            mLastHighestPriceLabel.Text = "";
            mLastLowestPriceLabel.Text = "";
            mLastClosingPriceLabel.Text = "";
        }

        /// <summary>
        /// ティック最終時刻のリセット(次のティックはすべて受け付ける)
        /// </summary>
        protected void ReSetTickTime()
        {
            mLastTickTime = DateTime.MinValue;
        }

        /// <summary>
        /// 日付が変わった: 前日の値を消し、板寄せの受信状況も初めからにする
        /// </summary>
        protected void DayChange(object sender, EventArgs e)
        {
            mLastClosingPricePL = "";
            mNetChgSign = 0;
            ClearPLText();
            if (itayoseFlgList != null)
                itayoseFlgList = new DPfChartView.ItayoseFlgList();
        }

        /// <summary>
        /// 前日比: 符号を現在値の表色に使う
        /// </summary>
        private void ZenjitsuHi(object sender, DPLModel.DPLDetails d)
        {
            double val;
            if (d.Val != null && double.TryParse(d.Val.Trim(), out val))
                mNetChgSign = Math.Sign(val);
        }

        #region 板寄せ 仮約定
        // 仮約定値はその節の値をまだ受けていない間だけ、仮の文字色で表示する
        private void Morning1TempAgree(object sender, DPLModel.DPLDetails d) {
            if (!itayoseFlgList.mae1) ShowTempAgree(d);
        }
        private void Morning2TempAgree(object sender, DPLModel.DPLDetails d) {
            if (!itayoseFlgList.mae2) ShowTempAgree(d);
        }
        private void Morning3TempAgree(object sender, DPLModel.DPLDetails d) {
            if (!itayoseFlgList.mae3) ShowTempAgree(d);
        }
        private void After1TempAgree(object sender, DPLModel.DPLDetails d) {
            if (!itayoseFlgList.goba1) ShowTempAgree(d);
        }
        private void After2TempAgree(object sender, DPLModel.DPLDetails d) {
            if (!itayoseFlgList.goba2) ShowTempAgree(d);
        }
        private void After3TempAgree(object sender, DPLModel.DPLDetails d) {
            if (!itayoseFlgList.goba3) ShowTempAgree(d);
        }

        private void ShowTempAgree(DPLModel.DPLDetails d) {
            if (!(ChkRefPLData())) return;
            if (d.Val == null || d.Val.Trim() == "") return;
            if ((d.ContractMonthIndex > 0 && d.ContractMonthIndex == PLContractMonthIndex) ||
                    (PLGenbutuFlg || PLSisuuFlg)) {
                mLastClosingPriceLabel.ForeColor = plColorInfo.PLTempForeColor;
                mLastClosingPriceLabel.BackColor = plColorInfo.PLBackColor;
                mLastClosingPriceLabel.Text = "仮 " + d.Val.Trim();
            }
        }
        #endregion

        /// <summary>
        /// 特殊気配の記号(ストップ高・安、終値)
        /// </summary>
        protected string stopSign(DPLModel.DPLDetails.SPECIAL_SIGN sign)
        {
            switch (sign)
            {
                case DPLModel.DPLDetails.SPECIAL_SIGN.STOP_H:
                    return "H ";
                case DPLModel.DPLDetails.SPECIAL_SIGN.STOP_L:
                    return "L ";
                case DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE:
                    return "* ";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 現在値の表色: ストップ高・安はその文字色、新着の更新は前日比の符号による反転色、
        /// それ以外は渡された色のまま。
        /// </summary>
        protected void SelectPriceColorValues(DPLModel.DPLDetails d, ref Color foreColor, ref Color backColor)
        {
            if (d.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.STOP_H)
                foreColor = plColorInfo.PLStopHForeColor;
            else if (d.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.STOP_L)
                foreColor = plColorInfo.PLStopLForeColor;
            else if (d.Status == DPLModel.DPLDetails.STATUS.UPDATE)
            {
                switch (mNetChgSign)
                {
                    case 1:
                        foreColor = plColorInfo.PLPlusRevForeColor;
                        backColor = plColorInfo.PLPlusRevBackColor;
                        break;
                    case -1:
                        foreColor = plColorInfo.PLMinusRevForeColor;
                        backColor = plColorInfo.PLMinusRevBackColor;
                        break;
                    default:
                        foreColor = plColorInfo.PLEqualRevForeColor;
                        backColor = plColorInfo.PLEqualRevBackColor;
                        break;
                }
            }
        }

        /// <summary>
        /// yyyyMMdd の日付か
        /// </summary>
        protected bool IsDate(string date)
        {
            if (date == null) return false;
            DateTime dt;
            return DateTime.TryParseExact(date.Trim(), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out dt);
        }

        /// <summary>
        /// yyyyMMdd を「yyyy年MM月dd日」にする
        /// </summary>
        protected string GetJpnsDateStyle(string val)
        {
            if (!IsDate(val)) return "";
            string s = val.Trim();
            return s.Substring(0, 4) + "年" + s.Substring(4, 2) + "月" + s.Substring(6, 2) + "日";
        }

        /// <summary>
        /// HHmmss(HHmm)を「 HH:mm」にする。時刻でなければ""
        /// </summary>
        protected string GetJpnsTimeStyle(string val)
        {
            if (val == null) return "";
            string s = val.Trim();
            if (s.Length == 5 || s.Length == 3) s = "0" + s;
            if (s.Length < 4) return "";
            foreach (char c in s)
                if (c < '0' || c > '9') return "";
            return " " + s.Substring(0, 2) + ":" + s.Substring(2, 2);
        }
    }
}
