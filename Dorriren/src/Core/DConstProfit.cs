namespace Dorriren.Core
{
    /// <summary>
    /// チャート画面の定数
    /// </summary>
    public sealed class DConstProfit
    {
        /// <summary>
        /// Holds only constants, so the class is never instantiated.
        /// </summary>
        private DConstProfit() { }

        /// <summary>
        /// チャートの表示種別(DConstChartParameter.VIEW_TYPE の値)
        /// </summary>
        public static class CHART_TYPE
        {
            /// <summary>折れ線</summary>
            public const DConstChartParameter.VIEW_TYPE LINE = DConstChartParameter.VIEW_TYPE.LINE;
        }
    }
}
