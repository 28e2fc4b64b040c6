namespace Dorriren.Core
{
    /// <summary>
    /// 取引区分の定数(チャートインターフェースの取引区分 Dorriren.Profit.DChartInterface.TRADE_TYPE)
    /// </summary>
    public sealed class DConstTrade
    {
        /// <summary>
        /// Holds only constants, so the class is never instantiated.
        /// </summary>
        private DConstTrade() { }

        /// <summary>
        /// 取引区分
        /// </summary>
        public static class TRADE_TYPE
        {
            /// <summary>
            /// 板寄せ(節ごとの取引)。ティック・分足・時間足は無く、節足がある。
            /// </summary>
            public const Dorriren.Profit.DChartInterface.TRADE_TYPE MC = Dorriren.Profit.DChartInterface.TRADE_TYPE.ITAYOSE;
        }
    }
}
