/*
 * Builds the text of a chart4price-start request from the base context's fields plus a settable
 * fix-mode flag.
 */
namespace Dorriren.Dorrora
{
    /// <summary>
    /// domi request context
    /// </summary>
    public class DGChartFourPriceRequestContext : Dorriren.Core.DChartFourPriceRequestContext
    {
        /// <summary>
        /// Held as a string, not a bool, so it goes into the request as written; it defaults to
        /// "false".
        /// </summary>
        private string mFixModeFlag = "false";

        public string FixModeFlag
        {
            set { mFixModeFlag = value; }
            get { return mFixModeFlag; }
        }

        public DGChartFourPriceRequestContext()
        {
        }

        public override string GetStartReqStr()
        {
            // Each field becomes a "Name: value" line, and the closing "\n\n" leaves a blank line
            // after the last field.
            return "GET /\ncommand: chart4price-start\n"
                + "StockCode: " + mStockCode + "\n"
                + "ContractMonth: " + mContractMonth + " " + GetContractNearFar() + "\n"
                + "FourPriceType: " + mFourPriceType + "\n"
                + "RealModeFlag: " + mRealModeFlag + "\n"
                + "FixModeFlag: " + FixModeFlag + "\n"
                + "RenewTime: " + mRenewTime + "\n\n";

        }


    }
}
