/*
 * Pushes the user's colour preferences onto the chart control so that every drawn element of the
 * current chart layout gets its line colour, back colour, emphasis, style and width.
 * ColorChangePrint is the entry point. It keeps the Clone of the setup in mSetClr, then branches
 * on Chart.ChartType and calls a per-element routine once for each element that layout draws,
 * using a key name and a draw-logic id for each. Afterwards it does the same for the shared grids,
 * trend line, alert line and simulation line. ChartColorChange is that per-element routine: it
 * reads every numbered entry stored under a key in the "chart" section, converts the colours with
 * GetBGR, and decides which line slot each entry lands on. The slot choice depends on the element,
 * and it calls Chart.Reflect after each slot is set.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
    public partial class DPfChartView : DChartView, IMasterUpdateable, IColorChangeable, IPrintable, ICopyable
    {
        /// <summary>
        /// Applies the colours in setupcolor to the chart currently shown. The main switch chooses
        /// the set of element keys from Chart.ChartType. For the normal and saya price charts,
        /// FormStatus must be the matching status type, because it is cast directly to reach the
        /// overlay and indicator settings. If FormStatus is some other type, the cast throws an
        /// InvalidCastException that nothing here catches. A chart type not listed in the switch
        /// still gets the shared grid, trend, alert and simulation colours applied after it.
        /// </summary>
        private void ColorChangePrint(DSetupColor setupcolor)
        {
            // The Clone result is kept in mSetClr for later use, but every call below reads from
            // setupcolor itself, not from mSetClr.
            mSetClr = (DSetupColor)setupcolor.Clone();
            // チャート種類別色設定

            short chartType = Chart.ChartType;
            // The switch compares Chart.ChartType as a short, so each enum label is cast to short.
            // Some labels also add DConstChartParameter.INDICATOR_KIND, so that the same branch
            // matches the indicator variants of those chart types.
            switch (chartType)
            {
                // Candle, line, setsu and average charts share one branch. That branch colours the
                // main series, then the overlay chosen in the plus parameter, then two indicators.
                case (short)DConstChartParameter.VIEW_TYPE.CANDLE:
                case (short)DConstChartParameter.VIEW_TYPE.LINE:
                case (short)DConstChartParameter.VIEW_TYPE.SETSU:
                case (short)DConstChartParameter.VIEW_TYPE.AVERAGE:
                    // This inner switch repeats the four outer labels. Its job is to pick the one
                    // main-series key and draw-logic id that match the exact chart type.
                    switch (chartType)
                    {

                        case (short)DConstChartParameter.VIEW_TYPE.CANDLE:
                            ChartColorChangePrint(setupcolor, "rousoku", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                            break;

                        case (short)DConstChartParameter.VIEW_TYPE.LINE:
                            ChartColorChangePrint(setupcolor, "oresen", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_LINE));
                            break;

                        case (short)DConstChartParameter.VIEW_TYPE.AVERAGE:
                            ChartColorChangePrint(setupcolor, "average", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_AVERAGE));
                            break;

                        case (short)DConstChartParameter.VIEW_TYPE.SETSU:
                            ChartColorChangePrint(setupcolor, "setsu", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SETSU));
                            break;
                    }
                    // The cast needs FormStatus to be a DPfChartNormalFormStatus when one of these
                    // four main chart types is shown.
                    DPfChartNormalFormStatus pfstatus = (DPfChartNormalFormStatus)FormStatus;
                    // The overlay is chosen separately from the main chart type. For example, a
                    // candle chart whose ChartPlusParameter.ChartType is BOLLINGER gets both the
                    // "rousoku" and the "bollinger" colours. An overlay type not listed here adds
                    // nothing.
                    switch ((DConstChartParameter.VIEW_TYPE)pfstatus.ChartPlusParameter.ChartType)
                    {
                        // A BAR overlay is coloured from the "sma" key with the DLID_SMA id. In
                        // ChartColorChange, that id remaps entries 2 and 3 onto slots 1 and 0.
                        case DConstChartParameter.VIEW_TYPE.BAR:
                            ChartColorChangePrint(setupcolor, "sma", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SMA));
                            break;
                        case DConstChartParameter.VIEW_TYPE.SMA_HL2:
                            // SMA_HL2 and ESMA go straight through ChartColorChange, shown below,
                            // with the "sma_hl2" and "esma" keys.
                            ChartColorChange(setupcolor, "sma_hl2", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SMA_HL2));
                            break;
                        case DConstChartParameter.VIEW_TYPE.ESMA:
                            ChartColorChange(setupcolor, "esma", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_ESMA));
                            break;
                        case DConstChartParameter.VIEW_TYPE.ICHIMOKU:
                            ChartColorChangePrint(setupcolor, "ichimoku", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_ICHIMOKU));
                            break;
                        case DConstChartParameter.VIEW_TYPE.BOLLINGER:
                            ChartColorChangePrint(setupcolor, "bollinger", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_BOLLINGER));
                            break;
                        case DConstChartParameter.VIEW_TYPE.ENVELOPE:
                            ChartColorChangePrint(setupcolor, "envelope", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_ENVELOPE));
                            break;
                        case DConstChartParameter.VIEW_TYPE.PARABOLIC:
                            ChartColorChangePrint(setupcolor, "parabolic", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_PARABOLIC));
                            break;
                        case DConstChartParameter.VIEW_TYPE.VOLDIST:
                            ChartColorChangePrint(setupcolor, "voldist", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_VOLDIST));
                            break;
                    }

                    {
                        // Indicator
                        IndicatorColorChange(pfstatus.IndicatorParameter1.ChartType, setupcolor);
                        // Both indicator panes are recoloured from their own ChartType by
                        // IndicatorColorChange. The first pane is done before the second.
                        IndicatorColorChange(pfstatus.IndicatorParameter2.ChartType, setupcolor);
                    }
                    break;
                // Lifebar, point-and-figure (price and ratio) and new-price charts each colour one
                // series key and its matching "_grid" key, in that order.
                case (short)DConstChartParameter.VIEW_TYPE.LIFEBAR:
                    ChartColorChangePrint(setupcolor, "lifebar", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_LIFEBAR));
                    ChartColorChangePrint(setupcolor, "lifebar_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_LIFEBAR));
                    break;
                case (short)DConstChartParameter.VIEW_TYPE.PANDF_PRICE:
                    ChartColorChangePrint(setupcolor, "pandf_price", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_PANDF_PRICE));
                    ChartColorChangePrint(setupcolor, "pandf_price_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_PANDF_PRICE));
                    break;
                case (short)DConstChartParameter.VIEW_TYPE.PANDF_RATIO:
                    ChartColorChangePrint(setupcolor, "pandf_ratio", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_PANDF_RATIO));
                    ChartColorChangePrint(setupcolor, "pandf_ratio_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_PANDF_RATIO));
                    break;
                case (short)DConstChartParameter.VIEW_TYPE.NEWPRICE:
                    ChartColorChangePrint(setupcolor, "newprice", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_NEWPRICE));
                    ChartColorChangePrint(setupcolor, "newprice_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_NEWPRICE));
                    break;
                // The season-trend chart draws six series. Each has its own key and draw-logic id,
                // and all six series are coloured before their six grids.
                case (short)DConstChartParameter.VIEW_TYPE.SEASONTREND:
                    ChartColorChangePrint(setupcolor, "seasontrend1", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND1));
                    ChartColorChangePrint(setupcolor, "seasontrend2", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND2));
                    ChartColorChangePrint(setupcolor, "seasontrend3", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND3));
                    ChartColorChangePrint(setupcolor, "seasontrend4", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND4));
                    ChartColorChangePrint(setupcolor, "seasontrend5", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND5));
                    ChartColorChangePrint(setupcolor, "seasontrend6", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND6));
                    ChartColorChangePrint(setupcolor, "seasontrend1_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND1));
                    ChartColorChangePrint(setupcolor, "seasontrend2_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND2));
                    ChartColorChangePrint(setupcolor, "seasontrend3_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND3));
                    ChartColorChangePrint(setupcolor, "seasontrend4_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND4));
                    ChartColorChangePrint(setupcolor, "seasontrend5_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND5));
                    ChartColorChangePrint(setupcolor, "seasontrend6_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND6));
                    break;
                // Saya charts follow the same pattern as the normal price charts: the main series
                // first, then the overlay, then the two indicators.
                case (short)DConstChartParameter.VIEW_TYPE.SAYA_CANDLE:
                case (short)DConstChartParameter.VIEW_TYPE.SAYA_LINE:
                case (short)DConstChartParameter.VIEW_TYPE.SAYA_AVERAGE:
                    // All three saya main types reuse the "saya_candle_grid" key and the
                    // DLID_GRID_SAYA_CANDLE id for their grid. Only the series key differs between
                    // them.
                    switch (chartType)
                    {
                        case (short)DConstChartParameter.VIEW_TYPE.SAYA_CANDLE:
                            ChartColorChangePrint(setupcolor, "saya_candle", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_CANDLE));
                            ChartColorChangePrint(setupcolor, "saya_candle_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_CANDLE));
                            break;
                        case (short)DConstChartParameter.VIEW_TYPE.SAYA_LINE:
                            ChartColorChangePrint(setupcolor, "saya_line", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_LINE));
                            ChartColorChangePrint(setupcolor, "saya_candle_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_CANDLE));
                            break;
                        case (short)DConstChartParameter.VIEW_TYPE.SAYA_AVERAGE:
                            ChartColorChangePrint(setupcolor, "saya_average", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_AVERAGE));
                            ChartColorChangePrint(setupcolor, "saya_candle_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_CANDLE));
                            break;
                    }
                    // Here FormStatus must be a DPfChartSayaFormStatus. Otherwise the cast throws
                    // an InvalidCastException.
                    DPfChartSayaFormStatus pfstat = (DPfChartSayaFormStatus)FormStatus;
                    // This overlay switch has the same labels and keys as the one in the
                    // normal-chart branch above. Saya charts therefore read the same overlay
                    // colour entries as normal charts.
                    switch ((DConstChartParameter.VIEW_TYPE)pfstat.ChartPlusParameter.ChartType)
                    {
                        case DConstChartParameter.VIEW_TYPE.BAR:
                            ChartColorChangePrint(setupcolor, "sma", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SMA));
                            break;
                        case DConstChartParameter.VIEW_TYPE.SMA_HL2:
                            ChartColorChange(setupcolor, "sma_hl2", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SMA_HL2));
                            break;
                        case DConstChartParameter.VIEW_TYPE.ESMA:
                            ChartColorChange(setupcolor, "esma", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_ESMA));
                            break;
                        case DConstChartParameter.VIEW_TYPE.ICHIMOKU:
                            ChartColorChangePrint(setupcolor, "ichimoku", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_ICHIMOKU));
                            break;
                        case DConstChartParameter.VIEW_TYPE.BOLLINGER:
                            ChartColorChangePrint(setupcolor, "bollinger", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_BOLLINGER));
                            break;
                        case DConstChartParameter.VIEW_TYPE.ENVELOPE:
                            ChartColorChangePrint(setupcolor, "envelope", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_ENVELOPE));
                            break;
                        case DConstChartParameter.VIEW_TYPE.PARABOLIC:
                            ChartColorChangePrint(setupcolor, "parabolic", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_PARABOLIC));
                            break;
                        case DConstChartParameter.VIEW_TYPE.VOLDIST:
                            ChartColorChangePrint(setupcolor, "voldist", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_VOLDIST));
                            break;
                    }
                    // Indicator
                    IndicatorColorChange(pfstat.IndicatorParameter1.ChartType, setupcolor);
                    // Indicator colours are applied after the overlay, as in the normal-chart
                    // branch.
                    IndicatorColorChange(pfstat.IndicatorParameter2.ChartType, setupcolor);

                    break;
                // SAYA_SAME, SAYA_LINE_SAME, and SAYA_LINE_SAME offset by INDICATOR_KIND all use
                // the two candle keys, the two same-view grids, and the bar with its grid.
                case (short)DConstChartParameter.VIEW_TYPE.SAYA_SAME:
                case (short)DConstChartParameter.VIEW_TYPE.SAYA_LINE_SAME:
                case (short)DConstChartParameter.VIEW_TYPE.SAYA_LINE_SAME + DConstChartParameter.INDICATOR_KIND:
                    ChartColorChangePrint(setupcolor, "saya_sameview_candle1", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE1));
                    ChartColorChangePrint(setupcolor, "saya_sameview_candle2", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE2));
                    ChartColorChangePrint(setupcolor, "saya_sameview1_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME1));
                    ChartColorChangePrint(setupcolor, "saya_sameview2_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME2));
                    ChartColorChangePrint(setupcolor, "saya_same_bar", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAME_BAR));
                    ChartColorChangePrint(setupcolor, "saya_same_bar_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME_BAR));
                    break;
                // SAYA_SAME_LINE, SAYA_CANDLE_SAME, and SAYA_CANDLE_SAME offset by INDICATOR_KIND
                // use the line keys in place of the candle keys. The grids and the bar are the
                // same as in the branch above.
                case (short)DConstChartParameter.VIEW_TYPE.SAYA_SAME_LINE:
                case (short)DConstChartParameter.VIEW_TYPE.SAYA_CANDLE_SAME:
                case (short)DConstChartParameter.VIEW_TYPE.SAYA_CANDLE_SAME + DConstChartParameter.INDICATOR_KIND:
                    ChartColorChangePrint(setupcolor, "saya_sameview_line1", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE1));
                    ChartColorChangePrint(setupcolor, "saya_sameview_line2", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE2));
                    ChartColorChangePrint(setupcolor, "saya_sameview1_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME1));
                    ChartColorChangePrint(setupcolor, "saya_sameview2_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME2));
                    ChartColorChangePrint(setupcolor, "saya_same_bar", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAME_BAR));
                    ChartColorChangePrint(setupcolor, "saya_same_bar_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME_BAR));
                    break;
                // The three-view candle chart adds a third series from the "saya_threeview_line"
                // key and the DLID_SAYA_SAMECANDLE3 id. It has no bar and no bar grid.
                case (short)DConstChartParameter.VIEW_TYPE.SAYA_THREE_CANDLE:
                    ChartColorChangePrint(setupcolor, "saya_sameview_candle1", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE1));
                    ChartColorChangePrint(setupcolor, "saya_sameview_candle2", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE2));
                    ChartColorChangePrint(setupcolor, "saya_threeview_line", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE3));
                    ChartColorChangePrint(setupcolor, "saya_sameview1_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME1));
                    ChartColorChangePrint(setupcolor, "saya_sameview2_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME2));
                    break;
                // The three-view line chart uses the same third key, "saya_threeview_line", but
                // with the DLID_SAYA_SAMELINE3 id.
                case (short)DConstChartParameter.VIEW_TYPE.SAYA_THREE_LINE:
                    ChartColorChangePrint(setupcolor, "saya_sameview_line1", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE1));
                    ChartColorChangePrint(setupcolor, "saya_sameview_line2", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE2));
                    ChartColorChangePrint(setupcolor, "saya_threeview_line", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE3));
                    ChartColorChangePrint(setupcolor, "saya_sameview1_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME1));
                    ChartColorChangePrint(setupcolor, "saya_sameview2_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME2));
                    break;
                // The candle and line tenkawa charts both colour the up and down candles, the up
                // and down lines, and the up and down grids. All six calls are made in either
                // case.
                case (short)DConstChartParameter.VIEW_TYPE.TENKAWA_CANDLE:
                case (short)DConstChartParameter.VIEW_TYPE.TENKAWA_LINE:
                    ChartColorChangePrint(setupcolor, "saya_twoview_candle_up", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOCANDLE1));
                    ChartColorChangePrint(setupcolor, "saya_twoview_candle_down", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOCANDLE2));
                    ChartColorChangePrint(setupcolor, "saya_twoview_line_up", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOLINE1));
                    ChartColorChangePrint(setupcolor, "saya_twoview_line_down", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOLINE2));
                    ChartColorChangePrint(setupcolor, "saya_twoview_up_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_TWO1));
                    ChartColorChangePrint(setupcolor, "saya_twoview_down_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_TWO2));
                    break;
                // The tenkawa types offset by INDICATOR_KIND use the four "tenkawa_*" keys in
                // place of the six "saya_twoview_*" keys.
                case (short)DConstChartParameter.VIEW_TYPE.TENKAWA_LINE + DConstChartParameter.INDICATOR_KIND:
                case (short)DConstChartParameter.VIEW_TYPE.TENKAWA_CANDLE + DConstChartParameter.INDICATOR_KIND:
                    ChartColorChangePrint(setupcolor, "tenkawa_candle", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_TENKAWA_CANDLE));
                    ChartColorChangePrint(setupcolor, "tenkawa_line", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_TENKAWA_LINE));
                    ChartColorChangePrint(setupcolor, "tenkawa_candle_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_TENKAWA_CANDLE));
                    ChartColorChangePrint(setupcolor, "tenkawa_line_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_TENKAWA_LINE));
                    break;
            }

            // These grid elements are addressed by the literal ids 50, 75 and 83, not by
            // DRAWLOGIC_ID members. Renumbering that enum does not move them. They are coloured
            // for every chart type, including types the switch does not list.
            ChartColorChangePrint(setupcolor, "chart_grid", 50);
            ChartColorChangePrint(setupcolor, "date_grid", 75);
            ChartColorChangePrint(setupcolor, "grid", 83);

            // The trend line is also given a literal id, 35. It is coloured whatever the chart
            // type is.
            ChartColorChangePrint(setupcolor, "trend_line", 35);

            // The alert line, under the "alart" key, and the simulation line are coloured last
            // among the chart elements. This happens whatever branch ran above.
            ChartColorChangePrint(setupcolor, "alart", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_ALERT_LINE));

            ChartColorChangePrint(setupcolor, "sim", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SIM));
            
            // SetColorChartPVSmp runs only after every chart element above has had its colours
            // set.
            SetColorChartPVSmp();

        }


        /// <summary>
        /// Systemのカラーコードを変換する
        /// </summary>
        /// <param name="wColor">カラーコード</param>
        /// <returns>サイコードカラーに変換されたInteger</returns>
        private int GetBGR(Color wColor)
        {
            int wBGR = 0;

            // Packs the colour with blue in the high byte, green in the middle byte and red in the
            // low byte; the alpha channel is dropped. For example, R=0x12, G=0x34, B=0x56 gives
            // 0x56*65536 + 0x34*256 + 0x12 = 0x563412. Pure red (255,0,0) gives 255, and pure blue
            // (0,0,255) gives 16711680.
            wBGR = (wColor.B) * 65536
                + (wColor.G) * 256
                + (wColor.R);
            return wBGR;
        }


        /// <summary>
        /// Color Change wrapper for chart elements
        /// </summary>
        /// <param name="setupcolor"> contain the list of colors from the colors preferences window.</param>
        /// <param name="kid"> the key id that starts with "chart."</param>
        /// <param name="kno">  id of the chart element by reference</param>
        private void ChartColorChange(DSetupColor setupcolor, string kid, short kno)
        {
            // The whole loop sits inside this try. An exception in any entry, such as an
            // OverflowException from a Convert.ToInt16 on a value outside short range, ends the
            // loop at once. Entries before it stay applied, and later entries are not set.
            try
            {
                // The number of numbered entries stored under kid decides how many passes run. A
                // count of zero sets nothing and never calls Chart.Reflect.
                int SeriCount = setupcolor.GetCount("chart", kid);
                for (int i = 0; i < SeriCount; i++)
                {
                    // Entries are looked up by the string of i + 1, while i itself is later used
                    // to pick the slot. For example, entry "3" is handled with i = 2.
                    int wColor = GetBGR(setupcolor.GetColorCode("chart", kid, Convert.ToString(i + 1)));//color array number start from 1
                    int wBackColor;
                    // When no back colour is stored for this entry (its "_back" lookup returns
                    // Color.Empty), the back colour falls back to the line colour itself.
                    // Otherwise the stored back colour is converted through GetBGR.
                    if (setupcolor.GetColorCode("chart", kid + "_back", Convert.ToString(i + 1)) == System.Drawing.Color.Empty)
                    {
                        wBackColor = wColor;
                    }
                    else
                    {
                        wBackColor = GetBGR(setupcolor.GetColorCode("chart", kid + "_back", Convert.ToString(i + 1)));//color array number start from 1
                    }
                    // The emphasis value comes from GetSID for the same entry. It is converted to
                    // int here and to short when passed to SetLineColor.
                    int lineStrong = Convert.ToInt32(setupcolor.GetSID("chart", kid, Convert.ToString(i + 1)));
                    // Style and width are read for the same numbered entry as the colour. The next
                    // lines adjust them before they are passed on.
                    int style = setupcolor.GetLineType("chart", kid, Convert.ToString(i + 1));
                    int width = setupcolor.GetLineWidth("chart", kid, Convert.ToString(i + 1));
                    // A nonzero style is lowered by one before use, so a stored 3 is passed as 2
                    // and the width is kept. A stored style of 0 stays 0, and the width is forced
                    // to 0 for that entry.
                    if (style != 0) style--;
                    else width = 0;

                    // The draw-logic id decides which line slot, the third argument of
                    // SetLineColor, entry i is written to. Ids not listed below go to default,
                    // which writes entry i to slot i.
                    switch (kno)
                    {
                        // For setsu and average, the entries come in two groups of three, each
                        // mapping to the new-price, first average and second average slots.
                        // Entries 0 and 3 both go to NEWPRICE, and any entry from 6 upward is not
                        // applied.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_SETSU:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_AVERAGE:

                            switch (i)
                            {
                                case 0:
                                case 3:
                                    
                                    //チャート上での新値カラーが取得される
                                    Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                        Convert.ToInt16((short)DConstChartParameter.LINE_TYPE.NEWPRICE), wColor,
                                        wBackColor, 
                                        Convert.ToInt16(style), 
                                        Convert.ToInt16(width));
                                    break;
                                case 1:
                                case 4:
                                    //チャート上での移動平均①カラーが取得される
                                    Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                        Convert.ToInt16((short)DConstChartParameter.LINE_TYPE.AVIRAGE1), wColor,
                                        wBackColor, 
                                        Convert.ToInt16(style), 
                                        Convert.ToInt16(width));
                                    break;
                                case 2:
                                case 5:
                                    //チャート上での移動平均②カラーが取得される
                                    Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                        Convert.ToInt16((short)DConstChartParameter.LINE_TYPE.AVIRAGE2), wColor,
                                        wBackColor, 
                                        Convert.ToInt16(style), 
                                        Convert.ToInt16(width));
                                    break;
                            }
                            break;
                        // For DLID_SAYA_TWOLINE1, each of entries 0 to 8 is written to a fixed
                        // slot. Entries 0 and 1 both go to NEWPRICE, 3 and 4 to AVIRAGE2, and 6
                        // and 7 to AVIRAGE1. Any entry from 9 upward is not applied.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOLINE1:
                            switch (i)
                            {
                                case 0:
                                    Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                        Convert.ToInt16((short)DConstChartParameter.LINE_TYPE.NEWPRICE), wColor,
                                        wBackColor, 
                                        Convert.ToInt16(style), 
                                        Convert.ToInt16(width));
                                    break;
                                case 1:
                                    Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                        Convert.ToInt16((short)DConstChartParameter.LINE_TYPE.NEWPRICE), wColor,
                                        wBackColor, Convert.ToInt16(style), 
                                        Convert.ToInt16(width));
                                    break;
                                case 2:
                                    Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                        Convert.ToInt16((short)DConstChartParameter.LINE_TYPE.AVIRAGE3), wColor,
                                        wBackColor, Convert.ToInt16(style), 
                                        Convert.ToInt16(width));
                                    break;
                                case 3:
                                    Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                        Convert.ToInt16((short)DConstChartParameter.LINE_TYPE.AVIRAGE2), wColor,
                                        wBackColor, Convert.ToInt16(style), 
                                        Convert.ToInt16(width));
                                    break;
                                case 4:
                                    Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                        Convert.ToInt16((short)DConstChartParameter.LINE_TYPE.AVIRAGE2), wColor,
                                        wBackColor, Convert.ToInt16(style), 
                                        Convert.ToInt16(width));
                                    break;
                                case 5:
                                    Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                        Convert.ToInt16((short)DConstChartParameter.LINE_TYPE.ALERT_LINE2), wColor,
                                        wBackColor, Convert.ToInt16(style), 
                                        Convert.ToInt16(width));
                                    break;
                                case 6:
                                    Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                        Convert.ToInt16((short)DConstChartParameter.LINE_TYPE.AVIRAGE1), wColor,
                                        wBackColor, Convert.ToInt16(style), 
                                        Convert.ToInt16(width));
                                    break;
                                case 7:
                                    Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                        Convert.ToInt16((short)DConstChartParameter.LINE_TYPE.AVIRAGE1), wColor,
                                        wBackColor, Convert.ToInt16(style), 
                                        Convert.ToInt16(width));
                                    break;
                                case 8:
                                    Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                        Convert.ToInt16((short)DConstChartParameter.LINE_TYPE.ALERT_LINE3), wColor,
                                        wBackColor, Convert.ToInt16(style), 
                                        Convert.ToInt16(width));
                                    break;

                            }
                            break;
                        // For DLID_SMA, entries 0 and 1 take the default path to slots 0 and 1.
                        // Entry 2 goes to slot 1 and entry 3 to slot 0. From entry 4 on, the slot
                        // is i - 2, so entry 4 lands on slot 2 and entry 5 on slot 3.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_SMA:
                            if (i >= 2)
                            {
                                switch (i)
                                {
                                    // Entries 2 and 3 are written to the same two slots as entries
                                    // 1 and 0, in reverse order.
                                    case 2:
                                        Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                            Convert.ToInt16(1), wColor,
                                            wBackColor, Convert.ToInt16(style), 
                                            Convert.ToInt16(width));
                                        break;
                                    case 3:
                                        Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                            Convert.ToInt16(0), wColor,
                                            wBackColor, Convert.ToInt16(style), 
                                            Convert.ToInt16(width));
                                        break;
                                    // From entry 4 upward, the slot index is i - 2.
                                    default:
                                        Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                            Convert.ToInt16(i - 2), wColor,
                                            wBackColor, Convert.ToInt16(style), 
                                            Convert.ToInt16(width));
                                        break;
                                }
                            }
                            else
                                goto default;
                            break;
                        // For ichimoku, bollinger, parabolic, envelope, sma_hl2 and voldist,
                        // entries 0 and 1 fill slots 0 and 1 by default. Entry i from 2 up goes to
                        // slot i - 2, so entry 2 is written to slot 0 and entry 4 to slot 2.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_ICHIMOKU:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_BOLLINGER:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_PARABOLIC:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_ENVELOPE:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_SMA_HL2:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_VOLDIST:
                            if (i >= 2)
                                Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                    Convert.ToInt16(i - 2), wColor,
                                    wBackColor, Convert.ToInt16(style), 
                                    Convert.ToInt16(width));
                            else
                                goto default;
                            break;
                        // The three ESMA ids shift by three instead: entries 0 to 2 fill slots 0
                        // to 2, then entry 3 goes to slot 0, entry 4 to slot 1, and so on.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_ESMA:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_ESMA1:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_ESMA2:
                            if (i >= 3)
                                Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                    Convert.ToInt16(i - 3), wColor,
                                    wBackColor, Convert.ToInt16(style), 
                                    Convert.ToInt16(width));
                            else
                                goto default;
                            break;
                        // Date-grid entries are all shifted up by one slot, so entry 0 fills slot
                        // 1. No entry is written to slot 0 from here.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_DATE:
                            Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                Convert.ToInt16(i + 1), wColor,
                                wBackColor, Convert.ToInt16(style), 
                                Convert.ToInt16(width));
                            break;
                        // Appendix-grid entries 0 and 1 take slots 0 and 1. From entry 2 the slot
                        // is i + 2, so entry 2 goes to slot 4, and slots 2 and 3 are not written
                        // from this key.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_APPENDIX:
                            if (i >= 2)
                                Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                    Convert.ToInt16(i + 2), wColor,
                                    wBackColor, Convert.ToInt16(style), 
                                    Convert.ToInt16(width));
                            else
                                goto default;
                            break;
                        // For the six season-trend series and their six grids, entries 0 and 1
                        // fill slots 0 and 1. From entry 2 on, the slot is i + 1, so entry 2 goes
                        // to slot 3 and nothing from this key lands on slot 2.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND1:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND2:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND3:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND4:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND5:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND6:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND1:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND2:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND3:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND4:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND5:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND6:
                            if (i >= 2)
                                Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                    Convert.ToInt16(i + 1), wColor,
                                    wBackColor, 
                                    Convert.ToInt16(style), 
                                    Convert.ToInt16(width));//+1 for chart handle line color
                            else
                                goto default;
                            break;
                        // For the same-view bar and its grid, entry 0 takes slot 0. From entry 1
                        // on, the slot is i + 1, so entry 1 goes to slot 2 and slot 1 is left
                        // untouched.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAME_BAR:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME_BAR:
                            if (i >= 1)
                                Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                    Convert.ToInt16(i + 1), wColor,
                                    wBackColor, Convert.ToInt16(style), 
                                    Convert.ToInt16(width));
                            else
                                goto default;
                            break;
                        // For the lifebar series, every entry, including entry 0, is shifted by
                        // one slot, so entry 0 fills slot 1.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_LIFEBAR:
                            Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                Convert.ToInt16(i + 1), wColor,
                                wBackColor, Convert.ToInt16(style), 
                                Convert.ToInt16(width));
                            break;
                        // The lifebar grid keeps entries 0 and 1 on slots 0 and 1. Only from entry
                        // 2 does it shift by one, so entry 2 goes to slot 3.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_LIFEBAR:
                            if (i >= 2)
                                Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                    Convert.ToInt16(i + 1), wColor,
                                    wBackColor, Convert.ToInt16(style), 
                                    Convert.ToInt16(width));
                            else
                                goto default;
                            break;
                        // The point-and-figure price and ratio series, the new-price series, and
                        // their three grids share one rule. Entries 0 and 1 take slots 0 and 1,
                        // and from entry 2 the slot is i + 1, so entry 2 lands on slot 3.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_PANDF_PRICE:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_PANDF_RATIO:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_NEWPRICE:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_PANDF_PRICE:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_PANDF_RATIO:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_NEWPRICE:
                            if (i >= 2)
                                Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                    Convert.ToInt16(i + 1), wColor,
                                    wBackColor, Convert.ToInt16(style), 
                                    Convert.ToInt16(width));//+1 for chart handle line color
                            else
                                goto default;
                            break;

                        // For the master ids, entry 2 outside real mode takes its back colour from
                        // entry "1" of the "_back" key instead of its own. It then falls through
                        // to default, so it is still written to slot 2.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_MASTER:
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_MASTER2:
                            if (i == 2 && !mChartInterfaceCntrol.RealMode) wBackColor = GetBGR(setupcolor.GetColorCode("chart", kid + "_back", Convert.ToString(1)));
                            goto default;

                        // For the resize handle, entry 3 does not call SetLineColor. Its converted
                        // line colour becomes Chart.CtlBackColor instead. All other entries go to
                        // slot i by default.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_HANDLE_RESIZE:
                            if (i == 3)
                                Chart.CtlBackColor = wColor;
                            else
                                goto default;
                            break;

                        // Alert-line entries and any unlisted id write entry i to slot i
                        // unchanged. The goto default branches above also end here for their
                        // low-numbered entries.
                        case (short)DConstChartParameter.DRAWLOGIC_ID.DLID_ALERT_LINE:
                        default:
                            Chart.SetLineColor(kno, Convert.ToInt16(lineStrong), 
                                Convert.ToInt16(i), wColor,
                                wBackColor, Convert.ToInt16(style), 
                                Convert.ToInt16(width));
                            break;
                    }
                    // Reflect is called once per entry, inside the loop, so the chart is refreshed
                    // after each slot is set. If the try exits early, Reflect is not called for
                    // the entry that failed.
                    Chart.Reflect();
                }
            }
            catch { }


        }

    }
}
