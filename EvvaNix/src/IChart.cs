namespace EvvaNix {
    using System.Runtime.InteropServices;

    // The properties of the chart control that the client sets and reads.
    public partial interface IChart {
        [DispId(200)]
        short AppMode { get; set; }

        [DispId(201)]
        short Basetsu { get; set; }

        [DispId(202)]
        short BoldLineMode { get; set; }

        [DispId(203)]
        short ChartType { get; set; }

        [DispId(204)]
        short ContractMonthType { get; set; }

        [DispId(205)]
        short DisplayMode { get; set; }

        [DispId(206)]
        short DisplayStockName { get; set; }

        [DispId(207)]
        short FourPriceType { get; set; }

        [DispId(208)]
        short ItayoseFlag { get; set; }

        [DispId(209)]
        short MagnificationMode { get; set; }

        [DispId(210)]
        short MdbMode { get; set; }

        [DispId(211)]
        short MinMdbMode { get; set; }

        [DispId(212)]
        short PrecisionMode { get; set; }

        [DispId(213)]
        short SayaRevise { get; set; }

        [DispId(214)]
        short ScreenType { get; set; }

        [DispId(215)]
        short Term { get; set; }

        [DispId(216)]
        short UpdateTimeMode { get; set; }

        [DispId(217)]
        short UseChartPlusMaxMin { get; set; }

        [DispId(218)]
        short VScrollMode { get; set; }

        [DispId(219)]
        int AlertFlashInterval { get; set; }

        [DispId(220)]
        int AlertFlashTime { get; set; }

        [DispId(221)]
        int ContractMonth { get; set; }

        [DispId(222)]
        int CtlBackColor { get; set; }

        [DispId(223)]
        int FourPriceTypeEx { get; set; }

        [DispId(224)]
        int Precision { get; set; }

        [DispId(225)]
        int LifeBarPrecision { get; set; }

        [DispId(226)]
        int SeasonTrendPrecision { get; set; }

        [DispId(227)]
        int SayaPrecision1 { get; set; }

        [DispId(228)]
        int SayaPrecision2 { get; set; }

        [DispId(229)]
        int RowCount { get; }

        [DispId(230)]
        bool CommentMode { get; set; }

        [DispId(231)]
        bool DateView { get; set; }

        [DispId(232)]
        bool DisplayPriodMode { get; set; }

        [DispId(233)]
        bool ExplanatoryMode { get; set; }

        [DispId(234)]
        bool PriceViewMode { get; set; }

        [DispId(235)]
        bool RealTimeMode { get; set; }

        [DispId(236)]
        bool SimulationMode { get; set; }

        [DispId(237)]
        bool TermGridVisible { get; set; }

        [DispId(238)]
        bool TrendLineMode { get; set; }

        [DispId(239)]
        string ConfigType { get; set; }

        [DispId(240)]
        string StockCode { get; set; }

        [DispId(241)]
        string SayaConfigType1 { get; set; }

        [DispId(242)]
        string SayaConfigType2 { get; set; }

        [DispId(243)]
        string SayaStockName1 { get; set; }

        [DispId(244)]
        string SayaStockName2 { get; set; }

        [DispId(245)]
        double SayaMagnification1 { get; set; }

        [DispId(246)]
        double SayaMagnification2 { get; set; }
    }
}
