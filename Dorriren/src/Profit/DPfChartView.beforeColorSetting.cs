using System;

namespace Dorriren.Profit
{
    public partial class DPfChartView
    {
        /// <summary>
        /// モノクロ印刷に切り替える前の線の設定(Chart.GetLineColor / SetLineColor の引数)
        /// </summary>
        protected struct beforeColorSetting
        {
            public short mid;      // 描画ロジックID
            public short mtype;
            public short mcnt;
            public int mfore;      // 線の色(BGR)
            public int mback;      // 背景色(BGR)
            public short mltype;   // 線種
            public short mlsize;   // 線幅
        }
    }
}
