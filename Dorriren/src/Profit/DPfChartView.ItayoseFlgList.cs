using System;

namespace Dorriren.Profit
{
    public partial class DPfChartView
    {
        /// <summary>
        /// 板寄せの節毎（午前１～３・午後１～３）にデータを受け取ったかどうか
        /// </summary>
        private class ItayoseFlgList
        {
            public bool mae1 = false;
            public bool mae2 = false;
            public bool mae3 = false;
            public bool goba1 = false;
            public bool goba2 = false;
            public bool goba3 = false;
        }
    }
}
