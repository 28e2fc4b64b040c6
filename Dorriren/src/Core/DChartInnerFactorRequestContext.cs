/*
 * Describes one inner-factor subscription by stock code, contract month, price type, real mode
 * flag and renew time. It builds the newline-separated start and stop request texts. It decides
 * whether another request or an incoming DChartInnerFactorData belongs to it by comparing stock
 * code, price type and contract month, and the mode flag and renew time take no part in matching.
 */
using System;

namespace Dorriren.Core
{
    /// <summary>
    /// リアル情報要求用データ種別情報DATAクラス
    /// </summary>
    public class DChartInnerFactorRequestContext : DRequestContext
    {
        private string mStockCode = "";

        /// <summary>
        /// The setter upper-cases the code, and assigning null throws because ToUpper runs on it,
        /// so StockCode never holds null.
        /// </summary>
        public string StockCode
        {
            get { return mStockCode; }
            set { mStockCode = value.ToUpper(); }
        }

        private string mContractMonth = "";

        public string ContractMonth
        {
            get { return mContractMonth; }
            set { mContractMonth = value; }
        }

        private string mFourPriceType = "";

        public string FourPriceType
        {
            get { return mFourPriceType; }
            set { mFourPriceType = value; }
        }

        private string mRealModeFlag = "";

        public string RealModeFlag
        {
            get { return mRealModeFlag; }
            set { mRealModeFlag = value; }
        }

        private string mRenewTime = "";

        public string RenewTime
        {
            get { return mRenewTime; }
            set { mRenewTime = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DChartInnerFactorRequestContext()
        {
        }

        /// <summary>
        /// リアル情報要求用データ情報比較処理
        /// </summary>
        /// <param name="req">比較データ情報クラス</param>
        /// <returns> 等しいとtrue,そうでない場合、falseを返す</returns>
        public override bool IsEqual(DRequestContext req)
        {
            if (req is DChartInnerFactorRequestContext)
            {
                DChartInnerFactorRequestContext realreq = (DChartInnerFactorRequestContext)req;

                // Codes are compared without regard to case, while price type and contract month
                // must match exactly as strings.
                if (StockCode.ToUpper() != realreq.StockCode.ToUpper())
                    return false;

                if (FourPriceType != realreq.FourPriceType)
                    return false;

                if (ContractMonth != realreq.ContractMonth)
                    return false;

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// リアル情報要求用データ情報比較処理
        /// </summary>
        /// <param name="data">比較データ情報クラス</param>
        /// <returns> 等しいとtrue,そうでない場合、falseを返す</returns>
        public override bool IsEqual(DData data)
        {
            if (data is DChartInnerFactorData)
            {
                DChartInnerFactorData innerfactordata = (DChartInnerFactorData)data;

                if (StockCode.ToUpper() != innerfactordata.StockCode.ToUpper())
                    return false;

                // Before comparing, the data's enum price type is converted to the request's
                // string form with GetRequestPriceTypeString.
                if (FourPriceType != DChartCommon.Instance.GetRequestPriceTypeString(innerfactordata.FourPriceType))
                    return false;

                // Compared as text against the long's ToString, so a request contract month of
                // "007" does not match data holding 7.
                if (ContractMonth != innerfactordata.ContractMonth.ToString())
                    return false;

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// リアル開始要求データ作成処理
        /// </summary>
        /// <returns> リアル開始要求データ文字列を返す</returns>
        public override string GetStartReqStr()
        {
            // Each key is written as "Name: value" on its own line, and a blank line ends the
            // request. The start text also carries RealModeFlag and RenewTime.
            return
                "GET /" + "\n"
                + "command: chartindicator-start" + "\n"
                + "StockCode: " + mStockCode + "\n"
                + "ContractMonth: " + mContractMonth + "\n"
                + "FourPriceType: " + mFourPriceType + "\n"
                + "RealModeFlag: " + mRealModeFlag + "\n"
                + "RenewTime: " + mRenewTime + "\n"
                + "\n"
                ;
        }

        /// <summary>
        /// リアル終了要求データ作成処理
        /// </summary>
        /// <returns> リアル終了要求データ文字列を返す</returns>
        public override string GetStopReqStr()
        {
            // The stop text carries only stock code, contract month and price type.
            return
                "GET /" + "\n"
                + "command: chartindicator-stop" + "\n"
                + "StockCode: " + StockCode + "\n"
                + "ContractMonth: " + ContractMonth + "\n"
                + "FourPriceType: " + FourPriceType + "\n"
                + "\n"
                ;
        }

    }

}
