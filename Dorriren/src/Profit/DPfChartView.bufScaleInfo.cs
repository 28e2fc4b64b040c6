using System;

namespace Dorriren.Profit
{
    public partial class DPfChartView
    {
        /// <summary>
        /// スケール設定の退避値(セクション毎)
        /// </summary>
        public struct bufScaleInfo
        {
            public bool mAutoTopBottomPriceGrid;
            public double mMaxPrice;
            public double mMinPrice;
            public bool mAutoWidthPriceGrid;
            public double mScalePitch;
            public bool mBaseBottomFlag;
        }
    }
}
