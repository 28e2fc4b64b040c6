using System;
using System.Drawing;

namespace Dorriren.Profit
{
    public partial class DPfChartView
    {
        /// <summary>
        /// 色選択ダイアログで保持している相場表の色（最終値ラベルと反転表示用）
        /// </summary>
        private struct PLColorInfo
        {
            public Color PLForeColor;
            public Color PLBackColor;
            public Color PLTempForeColor;
            public Color PLEqualRevForeColor;
            public Color PLEqualRevBackColor;
            public Color PLPlusRevForeColor;
            public Color PLPlusRevBackColor;
            public Color PLMinusRevForeColor;
            public Color PLMinusRevBackColor;
            public Color PLStopHForeColor;
            public Color PLStopLForeColor;
        }
    }
}
