/*
 * Passes mSetClr to ChartColorChange once per named key, each time with a string key and a
 * DRAWLOGIC_ID value converted to a 16-bit integer. SetColorChartSmp always sends the two grid
 * keys first. It then uses the drawing id held in k_num to choose which further keys to send. Most
 * selections also send the "rousoku" key with DLID_CANDLE next to their own keys. The line,
 * average, setsu, lifebar, P&F, new-price, season-trend, saya, tenkawa and view-chart groups send
 * only their own keys. An indicator id and its matching grid id share one case, so choosing either
 * sends the same set of keys.
 */
namespace Dorriren.Profit
{
    public partial class PfSetColorView : System.Windows.Forms.Form
    {

        /// <summary>
        /// Gets its effect only through a fixed sequence of ChartColorChange calls and returns
        /// nothing. Every call passes the same mSetClr reference. The calls vary only in the string
        /// key and in the id it is paired with, and they run in the order written. Any value of
        /// k_num yields at least three calls: the two grid keys plus whatever the switch adds. The
        /// default branch adds at least the candle key.
        /// </summary>
        public void SetColorChartSmp()
        {
            // These two grid calls sit before the switch, so they run for every k_num value,
            // including values that match no case. Convert.ToInt16 on an enum converts its
            // underlying numeric value and throws OverflowException if that value lies outside
            // -32768..32767. Any id added to these calls must fit that range.
            this.ChartColorChange(this.mSetClr, "chart_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_CHARTGRID));
            // DLID_GRID and DLID_GRID_CHARTGRID are not case labels below. If k_num holds either
            // of them, the switch falls to default, so the total is chart_grid, grid and then
            // rousoku.
            this.ChartColorChange(this.mSetClr, "grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID));

            // k_num is compared against each DRAWLOGIC_ID cast to int, while the ids passed on are
            // cast to Int16, so the two sides use different integer widths. C# rejects two case
            // labels with the same constant value at compile time. A new case whose enum value
            // equals an existing label will not build.
            switch (this.k_num)
            {
                // Plain candle selection sends only rousoku after the grids. This is the same set
                // of keys the default branch produces, so removing this case would leave the
                // outcome unchanged.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    break;
                // Unlike most cases, the line selection does not send rousoku. After the two grid
                // keys, the only key is oresen with DLID_LINE.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_LINE:
                    this.ChartColorChange(this.mSetClr, "oresen", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_LINE));
                    break;
                // The average selection also sends only its own key, with no rousoku, for three
                // calls in total counting the grids.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_AVERAGE:
                    this.ChartColorChange(this.mSetClr, "average", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_AVERAGE));
                    break;
                // The setsu selection sends setsu paired with DLID_SETSU and nothing else besides
                // the grid keys.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SETSU:
                    this.ChartColorChange(this.mSetClr, "setsu", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SETSU));
                    break;
                // From SMA onward, each overlay case sends rousoku first and then its own key. For
                // example, k_num equal to (int)DLID_SMA gives chart_grid, grid, rousoku, sma: four
                // calls.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SMA:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "sma", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SMA));
                    break;
                // The key string is sma_hl2 and the id is DLID_SMA_HL2. The candle key comes
                // first, as in the SMA case.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SMA_HL2:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "sma_hl2", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SMA_HL2));
                    break;
                // The ESMA case follows the same two-call pattern as SMA: rousoku with
                // DLID_CANDLE, then esma with DLID_ESMA.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_ESMA:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "esma", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_ESMA));
                    break;
                // The ichimoku selection sends only the one ichimoku key for its own layer, paired
                // with DLID_ICHIMOKU, after the candle key.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_ICHIMOKU:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "ichimoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_ICHIMOKU));
                    break;
                // The bollinger and envelope cases follow the same candle-then-overlay pattern,
                // each with a single own key and no separate grid key.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_BOLLINGER:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "bollinger", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_BOLLINGER));
                    break;
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_ENVELOPE:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "envelope", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_ENVELOPE));
                    break;
                // Parabolic sends rousoku and then parabolic. No grid key of its own is sent,
                // unlike the RSI-style cases below.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_PARABOLIC:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "parabolic", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_PARABOLIC));
                    break;
                // voldist is paired with DLID_VOLDIST after the candle key. It is the last of the
                // overlay-only cases, each sending two keys inside the switch.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_VOLDIST:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "voldist", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_VOLDIST));
                    break;
                // From here, an indicator id and its grid id share one case and send three keys:
                // candle, indicator and indicator grid. For example, k_num equal to either
                // (int)DLID_RSI or (int)DLID_GRID_RSI gives chart_grid, grid, rousoku, rsi,
                // rsi_grid: five calls.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_RSI:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_RSI:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "rsi", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_RSI));
                    this.ChartColorChange(this.mSetClr, "rsi_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_RSI));
                    break;
                // The smoothed RSI keys are rsi_smooth and rsi_smooth_grid, sent with
                // DLID_RSI_SMOOTH and DLID_GRID_RSI_SMOOTH. Either label gives the same five calls
                // in total.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_RSI_SMOOTH:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_RSI_SMOOTH:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "rsi_smooth", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_RSI_SMOOTH));
                    this.ChartColorChange(this.mSetClr, "rsi_smooth_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_RSI_SMOOTH));
                    break;
                // The stochastics K/D pair sends stochastics_kd and stochastics_kd_grid after the
                // candle key. It uses the same three-key layout as RSI.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_STOCHASTICS_KD:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_STOCHASTICS_KD:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "stochastics_kd", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_STOCHASTICS_KD));
                    this.ChartColorChange(this.mSetClr, "stochastics_kd_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_STOCHASTICS_KD));
                    break;
                // The DS variant mirrors the KD case, with its own key strings and its own pair of
                // ids.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_STOCHASTICS_DS:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_STOCHASTICS_DS:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "stochastics_ds", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_STOCHASTICS_DS));
                    this.ChartColorChange(this.mSetClr, "stochastics_ds_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_STOCHASTICS_DS));
                    break;
                // The RCI and its grid id share this case and send rci and rci_grid after rousoku.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_RCI:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_RCI:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "rci", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_RCI));
                    this.ChartColorChange(this.mSetClr, "rci_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_RCI));
                    break;
                // madeviation and madeviation_grid are sent with DLID_MADEVIATION and
                // DLID_GRID_MADEVIATION. Either label triggers all three keys.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_MADEVIATION:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_MADEVIATION:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "madeviation", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_MADEVIATION));
                    this.ChartColorChange(this.mSetClr, "madeviation_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_MADEVIATION));
                    break;
                // MACD follows the same three-key pattern, so selecting the MACD grid also resends
                // the candle and MACD keys.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_MACD:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_MACD:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "macd", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_MACD));
                    this.ChartColorChange(this.mSetClr, "macd_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_MACD));
                    break;
                // The volume-ratio pair sends volumeratio and volumeratio_grid after the candle
                // key.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_VOLUMERATIO:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_VOLUMERATIO:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "volumeratio", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_VOLUMERATIO));
                    this.ChartColorChange(this.mSetClr, "volumeratio_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_VOLUMERATIO));
                    break;
                // OBV and its grid share this case, with keys obv and obv_grid.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_OBV:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_OBV:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "obv", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_OBV));
                    this.ChartColorChange(this.mSetClr, "obv_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_OBV));
                    break;
                // The volume_origi keys are paired with DLID_VOLUME_ORIGI and
                // DLID_GRID_VOLUME_ORIGI.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_VOLUME_ORIGI:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_VOLUME_ORIGI:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "volume_origi", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_VOLUME_ORIGI));
                    this.ChartColorChange(this.mSetClr, "volume_origi_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_VOLUME_ORIGI));
                    break;
                // Here the key strings start with salebuy_origi while the ids are DLID_BUYPOWER
                // and DLID_GRID_BUYPOWER. The key and the id are matched by this line, not by a
                // shared name.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_BUYPOWER:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_BUYPOWER:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "salebuy_origi", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_BUYPOWER));
                    this.ChartColorChange(this.mSetClr, "salebuy_origi_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_BUYPOWER));
                    break;

                // salebuy_shop keys go with the SALE_BUY_SHOP ids, after rousoku.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SALE_BUY_SHOP:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SALE_BUY_SHOP:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "salebuy_shop", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SALE_BUY_SHOP));
                    this.ChartColorChange(this.mSetClr, "salebuy_shop_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SALE_BUY_SHOP));
                    break;
                // selfhold and selfhold_grid are sent after the candle key. Either label gives
                // five calls in total.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SELFHOLD:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SELFHOLD:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "selfhold", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SELFHOLD));
                    this.ChartColorChange(this.mSetClr, "selfhold_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SELFHOLD));
                    break;
                // The hold-ratio pair uses the same three-key layout as selfhold, with its own
                // ratio keys and ids.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SELFHOLDRATIO:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SELFHOLDRATIO:
                    
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "selfholdratio", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SELFHOLDRATIO));
                    this.ChartColorChange(this.mSetClr, "selfholdratio_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SELFHOLDRATIO));
                    break;
                // The lifebar selection sends no rousoku. Only lifebar and lifebar_grid follow the
                // two grid keys, for four calls in total.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_LIFEBAR:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_LIFEBAR:
                    this.ChartColorChange(this.mSetClr, "lifebar", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_LIFEBAR));
                    this.ChartColorChange(this.mSetClr, "lifebar_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_LIFEBAR));
                    break;
                // The P&F price case also omits the candle key and sends just its line and grid
                // keys.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_PANDF_PRICE:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_PANDF_PRICE:
                    this.ChartColorChange(this.mSetClr, "pandf_price", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_PANDF_PRICE));
                    this.ChartColorChange(this.mSetClr, "pandf_price_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_PANDF_PRICE));
                    break;
                // The P&F ratio case mirrors the price case with the ratio keys and ids, again
                // without rousoku.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_PANDF_RATIO:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_PANDF_RATIO:
                    this.ChartColorChange(this.mSetClr, "pandf_ratio", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_PANDF_RATIO));
                    this.ChartColorChange(this.mSetClr, "pandf_ratio_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_PANDF_RATIO));
                    break;
                // The new-price case sends newprice and newprice_grid only, with no candle key.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_NEWPRICE:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_NEWPRICE:
                    this.ChartColorChange(this.mSetClr, "newprice", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_NEWPRICE));
                    this.ChartColorChange(this.mSetClr, "newprice_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_NEWPRICE));
                    break;
                // All twelve season-trend labels, six lines and six grids, land here. Choosing any
                // one of them sends all twelve keys and never rousoku. For example, k_num equal to
                // (int)DLID_GRID_SEASONTREND3 gives 2 grid calls plus 12 here: 14 calls.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND1:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND2:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND3:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND4:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND5:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND6:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND1:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND2:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND3:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND4:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND5:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND6:
                    
                    // The six line keys are sent in order 1 to 6, each paired with the id of the
                    // same number.
                    this.ChartColorChange(this.mSetClr, "seasontrend1", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND1));
                    this.ChartColorChange(this.mSetClr, "seasontrend2", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND2));
                    this.ChartColorChange(this.mSetClr, "seasontrend3", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND3));
                    this.ChartColorChange(this.mSetClr, "seasontrend4", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND4));
                    this.ChartColorChange(this.mSetClr, "seasontrend5", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND5));
                    this.ChartColorChange(this.mSetClr, "seasontrend6", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND6));
                    
                    // The six grid keys follow the line keys, again numbered 1 to 6 and matched to
                    // the grid id of the same number.
                    this.ChartColorChange(this.mSetClr, "seasontrend1_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND1));
                    this.ChartColorChange(this.mSetClr, "seasontrend2_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND2));
                    this.ChartColorChange(this.mSetClr, "seasontrend3_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND3));
                    this.ChartColorChange(this.mSetClr, "seasontrend4_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND4));
                    this.ChartColorChange(this.mSetClr, "seasontrend5_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND5));
                    this.ChartColorChange(this.mSetClr, "seasontrend6_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND6));
                    
                    
                    break;
                // Four labels share this case, but only one grid key is sent. SAYA_LINE and
                // SAYA_AVERAGE have no grid key of their own here. Any of the four sends
                // saya_candle, saya_line, saya_average and saya_candle_grid, with no rousoku.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_CANDLE:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_LINE:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_AVERAGE:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_CANDLE:
                    this.ChartColorChange(this.mSetClr, "saya_candle", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_CANDLE));
                    this.ChartColorChange(this.mSetClr, "saya_line", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_LINE));
                    this.ChartColorChange(this.mSetClr, "saya_average", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_AVERAGE));
                    this.ChartColorChange(this.mSetClr, "saya_candle_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_CANDLE));
                    break;
                // Eight labels share this case, including the third candle and line ids, and each
                // sends the same eight keys. That gives 10 calls in total with the grids.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE1:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE2:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE1:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE2:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME1:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME2:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE3:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE3:
                    // The two sameview candle keys go with SAMECANDLE1 and SAMECANDLE2.
                    this.ChartColorChange(this.mSetClr, "saya_sameview_candle1", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE1));
                    this.ChartColorChange(this.mSetClr, "saya_sameview_candle2", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE2));
                    // The key saya_threeview_line is paired here with DLID_SAYA_SAMECANDLE3. The
                    // same key is sent again a few lines below with DLID_SAYA_SAMELINE3, so this
                    // key reaches ChartColorChange twice, first with the candle id and then with
                    // the line id.
                    this.ChartColorChange(this.mSetClr, "saya_threeview_line", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE3));
                    
                    this.ChartColorChange(this.mSetClr, "saya_sameview_line1", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE1));
                    this.ChartColorChange(this.mSetClr, "saya_sameview_line2", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE2));
                    this.ChartColorChange(this.mSetClr, "saya_threeview_line", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE3));
                    
                    // The two sameview grid keys come last and are matched to DLID_GRID_SAYA_SAME1
                    // and DLID_GRID_SAYA_SAME2.
                    this.ChartColorChange(this.mSetClr, "saya_sameview1_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME1));
                    this.ChartColorChange(this.mSetClr, "saya_sameview2_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME2));
                    
                    break;
                // The two-view group pairs "up" keys with the ids ending in 1 and "down" keys with
                // those ending in 2, for candle, line and grid. Any of the six labels sends all
                // six keys.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOCANDLE1:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOCANDLE2:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOLINE1:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOLINE2:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_TWO1:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_TWO2:
                    this.ChartColorChange(this.mSetClr, "saya_twoview_candle_up", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOCANDLE1));
                    this.ChartColorChange(this.mSetClr, "saya_twoview_candle_down", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOCANDLE2));
                    this.ChartColorChange(this.mSetClr, "saya_twoview_line_up", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOLINE1));
                    this.ChartColorChange(this.mSetClr, "saya_twoview_line_down", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOLINE2));
                    this.ChartColorChange(this.mSetClr, "saya_twoview_up_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_TWO1));
                    this.ChartColorChange(this.mSetClr, "saya_twoview_down_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_TWO2));
                    break;
                // The same-bar selection reuses the sameview candle keys and the sameview grid
                // keys from the eight-label group above. It adds only saya_same_bar and
                // saya_same_bar_grid, for six keys in this branch.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAME_BAR:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME_BAR:
                    this.ChartColorChange(this.mSetClr, "saya_sameview_candle1", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE1));
                    this.ChartColorChange(this.mSetClr, "saya_sameview_candle2", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE2));
                    this.ChartColorChange(this.mSetClr, "saya_same_bar", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAME_BAR));
                    this.ChartColorChange(this.mSetClr, "saya_same_bar_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME_BAR));
                    this.ChartColorChange(this.mSetClr, "saya_sameview1_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME1));
                    this.ChartColorChange(this.mSetClr, "saya_sameview2_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME2));
                    break;
                // The tenkawa candle and line ids, and their two grid ids, share this case. Each
                // sends both line keys first, then both grid keys, with no rousoku.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_TENKAWA_CANDLE:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_TENKAWA_LINE:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_TENKAWA_CANDLE:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_TENKAWA_LINE:
                    this.ChartColorChange(this.mSetClr, "tenkawa_candle", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_TENKAWA_CANDLE));
                    this.ChartColorChange(this.mSetClr, "tenkawa_line", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_TENKAWA_LINE));
                    
                    this.ChartColorChange(this.mSetClr, "tenkawa_candle_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_TENKAWA_CANDLE));
                    this.ChartColorChange(this.mSetClr, "tenkawa_line_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_TENKAWA_LINE));
                    break;
                // The view-chart selection sends view_chart and view_chart_grid only.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_VIEW_CHART:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_VIEW_CHART:
                    this.ChartColorChange(this.mSetClr, "view_chart", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_VIEW_CHART));
                    this.ChartColorChange(this.mSetClr, "view_chart_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_VIEW_CHART));
                    
                    break;
                // The date grid key is sent to DLID_GRID_DATE whichever of the two was selected.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_DATE:
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_DATE:
                    // Both date labels send the candle key first. date_grid is the only other key
                    // sent here.
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "date_grid", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_DATE));
                    break;
                // DLID_TREND_LINE itself is not a case label in this switch. A k_num equal to it
                // falls to default and sends only rousoku.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_TRENDLINE1_STOP:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    // The trend line key is sent to DLID_TREND_LINE, not to DLID_TRENDLINE1_STOP,
                    // which is the value matched by this case.
                    this.ChartColorChange(this.mSetClr, "trend_line", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_TREND_LINE));
                    break;
                // The key string is spelled "alart" and is paired with DLID_ALERT_LINE.
                // ChartColorChange receives it exactly as written.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_ALERT_LINE:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "alart", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_ALERT_LINE));
                    break;
                // The SIM selection sends three keys, including sma with DLID_SMA, so the SMA key
                // is sent here as well as in the SMA case.
                case (int)Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SIM:
                    this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                    this.ChartColorChange(this.mSetClr, "sma", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SMA));
                    this.ChartColorChange(this.mSetClr, "sim", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SIM));
                    break;
            // This branch is reached by any k_num not listed above, such as DLID_GRID or
            // DLID_TREND_LINE. After the two grid keys already sent, it adds only the candle key.
            default:
                this.ChartColorChange(this.mSetClr, "rousoku", System.Convert.ToInt16(Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE));
                break;
            }
        }
    }
}
