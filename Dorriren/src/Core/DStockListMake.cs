namespace Dorriren.Core
{
    /// <summary>
    /// 銘柄リスト作成の定数(Dorriren.Profit.DStockListMaker が使う値)
    /// </summary>
    public sealed class DStockListMake
    {
        /// <summary>
        /// Holds only constants, so the class is never instantiated.
        /// </summary>
        private DStockListMake() { }

        /// <summary>
        /// 銘柄リストモード(DPfChartListMenuControl.StockListMode は int)
        /// </summary>
        public sealed class STKLISTMODE
        {
            private STKLISTMODE() { }
            /// <summary>チャート対象の全銘柄(DStockListMaker の mode 0)</summary>
            public const int STK_ALLSTKLIST = 0;
        }
    }
}
