using System;

namespace Dorriren.Profit
{
    public partial class DPfChartView
    {
        /// <summary>
        /// 線のスタイル(Win32 のペンスタイル PS_*)。モノクロ印刷で線を見分ける。
        /// </summary>
        protected enum PS : short
        {
            SOLID = 0,
            DASH = 1,
            DOT = 2,
            DASHDOT = 3,
            DASHDOTDOT = 4
        }
    }
}
