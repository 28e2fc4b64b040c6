/*
 * Applies color settings to the profit chart window and prints it. PLColorChange picks a color
 * group from PLTradeType and fills plColorInfo from mSetClr through plColorChangeAll and
 * plColorChangeStopSign. setPLColor_changePL then copies the stored fore and back colors onto the
 * time and price labels, so the fill has to come before it. ChartColorChangePrint,
 * IndicatorColorChange and SetColorChartPVSmp read DSetupColor entries under the "chart" window
 * and hand them to the Chart control. PrintPage draws the chart into the printer's device context
 * and writes a title, setting lines and a price line, taking their text and its monochrome colors
 * from virtual hooks that derived classes can override; getAshiString, getChartTypeString and
 * getItemString turn bar types, chart type codes and parameter arrays into display text.
 */
using Dorriren.Core;
using System.Drawing;
using System.Windows.Forms;
using AxEvvaNix;
using System;
using System.Drawing.Printing;

namespace Dorriren.Profit
{
    /// <summary>
    /// PFチャートウィンドウクラス
    /// </summary>
    public partial class DPfChartView : DChartView, IMasterUpdateable, IColorChangeable, IPrintable, ICopyable
    {
        /// <summary>
        /// PL専用表色切り分け処理
        /// </summary>
        private void PLColorChange()
        {
            // Each group of trade type codes selects one item ID under the "souba" window, and
            // colors are read from that item. A value matching none of the cases leaves the flags,
            // plColorInfo and the labels exactly as they were.
            switch (PLTradeType)
            {
                case "GZAR": //Ｚ銘柄始値
                case "GRKAI": //Ｒ寄り付き５本曲げ線
                case "GAZAR": //Ａ還元前始値
                case "GKAI": //Ｓ寄り付き５本曲げ線

                    // Both flags are set in every branch, so after a matched call at most one of
                    // PLGenbutuFlg and PLSisuuFlg is true; in this group neither is.
                    PLGenbutuFlg = false;
                    PLSisuuFlg = false;
                    // 時価の表色変更（Ａ～Ｚより）
                    plColorChangeAll("souba", "zaraba");
                    // Stop colors are loaded in a separate step from the basic colors. The index
                    // group below skips this step, so after switching to it the stop colors keep
                    // whatever the previous group loaded.
                    plColorChangeStopSign("souba", "zaraba");
                    // color Bind
                    setPLColor_changePL();
                    break;

                case "GITA": //板寄せ値段
                     PLGenbutuFlg = false;
                    PLSisuuFlg = false;                    
                    // 時価の表色変更（板寄せより）
                    plColorChangeAll("souba", "itayose");
                    plColorChangeStopSign("souba", "itayose");
                    // Only this group also loads a temporary fore color, read from key "18" of the
                    // same item; every other group leaves PLTempForeColor untouched.
                    plColorInfo.PLTempForeColor = mSetClr.GetColorCode("souba", "itayose", "18");
                    // color Bind
                    setPLColor_changePL();
                    break;

                // These eleven codes share the "genbutu" colors, and this is the only group that
                // sets PLGenbutuFlg to true.
                case "GGEN": //Ｚ銘柄まわり値
                case "GGENI": //現まわり値Ａ　と少し違うらしい
                case "GRGEN": //R大証まわり値
                case "GRGENI": //R大証まわり値Ａと少し違うらしい
                case "GRCLICK": //R板まわり値
                case "GGENK": //S限月直近まわり値
                case "GRGENK": //R限月直近まわり値
                case "GGENKI": //S限月直近まわり値Ａと少し違うらしい
                case "GRGENKI": //R限月直近まわり値Ａと少し違うらしい
                case "GYEN": //円建て値段
                case "GNYEN": //クロス値換算値
                    
                    PLGenbutuFlg = true;
                    PLSisuuFlg = false;
                    // 時価の表色変更（まわりより）
                    plColorChangeAll("souba", "genbutu");
                    plColorChangeStopSign("souba", "genbutu");
                    // color Bind
                    setPLColor_changePL();
                    break;

                // Only this group sets PLSisuuFlg to true, and it reads the "sisu" item without
                // the stop-color step.
                case "GIDX": //指数値２
                case "GRIDX": //R指数値２
                    PLGenbutuFlg = false;
                    PLSisuuFlg = true;
                    // 時価の表色変更（指数より）
                    plColorChangeAll("souba", "sisu");
                    // color Bind
                    setPLColor_changePL();
                    break;
            }
        }
        /// <summary>
        /// 時価の表色変更（基本の４銘柄の表色。ストップ以外）
        /// </summary>
        /// <param name="w_id">ウィンドウID</param>
        /// <param name="k_id">項目ID</param>
        private void plColorChangeAll(string w_id, string k_id)
        {
            // Copies eight colors of one window and item pair from mSetClr into plColorInfo, using
            // their numeric string keys; keys 3, 4, 7 and 10 are not read here. Nothing on screen
            // changes until setPLColor_changePL applies the stored values.
            plColorInfo.PLForeColor = mSetClr.GetColorCode(w_id, k_id, "1");
            plColorInfo.PLBackColor = mSetClr.GetColorCode(w_id, k_id, "2");
            plColorInfo.PLEqualRevForeColor = mSetClr.GetColorCode(w_id, k_id, "5");
            plColorInfo.PLEqualRevBackColor = mSetClr.GetColorCode(w_id, k_id, "6");
            plColorInfo.PLPlusRevForeColor = mSetClr.GetColorCode(w_id, k_id, "8");
            plColorInfo.PLPlusRevBackColor = mSetClr.GetColorCode(w_id, k_id, "9");
            plColorInfo.PLMinusRevForeColor = mSetClr.GetColorCode(w_id, k_id, "11");
            plColorInfo.PLMinusRevBackColor = mSetClr.GetColorCode(w_id, k_id, "12");
        }
        /// <summary>
        /// 時価の表色変更（ストップ）
        /// </summary>
        /// <param name="w_id">ウィンドウID</param>
        /// <param name="k_id">項目ID</param>
        private void plColorChangeStopSign(string w_id, string k_id)
        {
            // Keys "13" and "14" fill PLStopHForeColor and PLStopLForeColor; no back colors are
            // stored in this step.
            plColorInfo.PLStopHForeColor = mSetClr.GetColorCode(w_id, k_id, "13");
            plColorInfo.PLStopLForeColor = mSetClr.GetColorCode(w_id, k_id, "14");
        }
        /// <summary>
        /// 時価のChart外観表色設定関数
        /// </summary>
        private void setPLColor_changePL()
        {
            // 最終受信日時
            mLastRecvDateLabel.ForeColor = plColorInfo.PLForeColor;
            // Only PLForeColor and PLBackColor are applied, and every one of the six labels gets
            // that same pair; the reversal, stop and temporary colors held in plColorInfo are not
            // used by this method.
            mLastRecvDateLabel.BackColor = plColorInfo.PLBackColor;
            mLastRecvTimeLabel.ForeColor = plColorInfo.PLForeColor;
            mLastRecvTimeLabel.BackColor = plColorInfo.PLBackColor;

            // 終値
            mLastClosingPriceLabel.ForeColor = plColorInfo.PLForeColor;  //表示文字色
            mLastClosingPriceLabel.BackColor = plColorInfo.PLBackColor; //背景色

            // 始値
            mLastOpeningPriceLabel.ForeColor = plColorInfo.PLForeColor;  //表示文字色
            mLastOpeningPriceLabel.BackColor = plColorInfo.PLBackColor; //背景色

            // 高値
            mLastHighestPriceLabel.ForeColor = plColorInfo.PLForeColor;  //表示文字色
            mLastHighestPriceLabel.BackColor = plColorInfo.PLBackColor; //背景色

            // 安値
            mLastLowestPriceLabel.ForeColor = plColorInfo.PLForeColor;  //表示文字色
            mLastLowestPriceLabel.BackColor = plColorInfo.PLBackColor; //背景色
        }
        /// <summary>
        /// ﾁｬｰﾄ色設定変更単一項目(印刷用)
        /// </summary>
        /// <param name="setupcolor">色情報</param>
        private void ChartColorChangePrint(DSetupColor setupcolor, string kid, short kno)
        {
            // Any exception from a lookup, a conversion or the chart control is swallowed by the
            // empty catch and ends the loop. Entries after the failing one get no color, and
            // Chart.Reflect is not called for the failing entry.
            try
            {
                // GetCount gives how many numbered entries kid has under "chart". Entries are
                // keyed "1" to count while i runs from 0, so each pass reads entry i + 1; with a
                // count of zero the loop never runs and the chart is left unchanged.
                int count = setupcolor.GetCount("chart", kid);
                for (int i = 0; i < count; i++)
                {
                    int color = GetBGR(setupcolor.GetColorCode("chart", kid, Convert.ToString(i + 1)));
                    // The gap color starts as white and becomes black only when the matching kid +
                    // "_back" entry equals Color.Empty. GetBGR turns each Color into the int value
                    // that SetLineColor takes.
                    int gapColor = GetBGR(System.Drawing.Color.White);
                    if (setupcolor.GetColorCode("chart", kid + "_back", Convert.ToString(i + 1)) == System.Drawing.Color.Empty)
                        gapColor = GetBGR(System.Drawing.Color.Black);
                    else
                        gapColor = GetBGR(System.Drawing.Color.White);

                    // sid, line type and line width are read per entry. sid is later narrowed with
                    // Convert.ToInt16, which throws OverflowException outside the short range, and
                    // that exception ends up in the empty catch.
                    int sid = Convert.ToInt32(setupcolor.GetSID("chart", kid, System.Convert.ToString(i + 1)));
                    int lineType = setupcolor.GetLineType("chart", kid, System.Convert.ToString(i + 1));
                    int lineWidth = setupcolor.GetLineWidth("chart", kid, System.Convert.ToString(i + 1));

                    // A nonzero line type is shifted down by one, so a stored 3 becomes 2. A
                    // stored 0 keeps type 0 and forces the width to 0, so a colorless line gets no
                    // thickness.
                    if (lineType != 0)
                        lineType--;             //描画ライン対応(0基底補正)
                    else
                        lineWidth = 0;          //効果のない無色時は線太に1以上を指定しない

                    // kno decides which line slot entry i writes, passed as the third argument of
                    // SetLineColor. Any code not listed, and listed codes whose condition fails,
                    // use slot i through the default branch.
                    switch (kno)
                    {
                        // Entries come in two groups of three, each in slot order 0, 2, 1: i = 0
                        // and 3 go to slot 0, 1 and 4 to slot 2, 2 and 5 to slot 1. From i = 6 on,
                        // entries match no case and set nothing.
                        case 5:     // 単純移動平均(終値中上下限線更新線)
                            switch (i)
                            {
                                case 0:
                                case 3:
                                    Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(0), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                    break;
                                case 1:
                                case 4:
                                    Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(2), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                    break;
                                case 2:
                                case 5:
                                    Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(1), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                    break;
                            }
                            break;
                        // Nine entries map to slots 0, 2, 1, 0, 2, 1, 3, 5, 4 in that order, so
                        // the second and third of each triple are swapped; for example, i = 7 sets
                        // slot 5. Entries past i = 8 set nothing.
                        case 126:    //売買比シグマ
                            switch (i)
                            {
                                case 0:
                                    Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(0), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                    break;
                                case 1:
                                    Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(2), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                    break;
                                case 2:
                                    Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(1), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                    break;
                                case 3:
                                    Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(0), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                    break;
                                case 4:
                                    Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(2), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                    break;
                                case 5:
                                    Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(1), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                    break;
                                case 6:
                                    Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(3), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                    break;
                                case 7:
                                    Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(5), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                    break;
                                case 8:
                                    Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(4), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                    break;
                            }
                            break;
                        // The first two entries use slots 0 and 1 through default. Then i = 2 sets
                        // slot 1 and i = 3 sets slot 0, reversing the pair, and from i = 4 the
                        // slot is i - 2, so i = 4 sets slot 2. Slots 0 and 1 are written twice,
                        // and the later call is the one left in place.
                        case 7:	// ボリンジャーバンド：上圧・下限は逆
                            if (i >= 2)
                            {
                                switch (i - 2)
                                {
                                    case 0:
                                        Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(i - 2 + 1), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                        break;
                                    case 1:
                                        Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(0), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                        break;
                                    default:
                                        Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(i - 2), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                                        break;
                                }
                            }
                            else
                                goto default;
                            break;
                        // The first two entries use slots 0 and 1. From i = 2 the slot is i - 2,
                        // so i = 2 and i = 3 write slots 0 and 1 again, each with its own sid read
                        // for that entry.
                        case 8: // エンベロープ ０－１：上下値　２：中心線
                        case 11:    // RSI
                        case 12:    // RSIスムーズ
                        case 15:    // RCI
                        case 16:    // MA乖離(終値)
                        case 18:    // Volume Ratio
                            if (i >= 2)
                                Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(i - 2), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                            else
                                goto default;
                            break;
                        // Same pattern with an offset of three: i = 0 to 2 use slots 0 to 2, and i
                        // = 3 starts over at slot 0, so i = 4 sets slot 1.
                        case 13:    // ストキャスティクスKD 0/1:比率線 2/3:%D
                        case 14:    // ストキャスティクスDS 0/1:比率線 2/3:%D
                        case 17:    // MACD 0/1:比率線 2/3:%オシレータ
                            if (i >= 3)
                                Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(i - 3), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                            else
                                goto default;
                            break;
                        // Every entry moves up one slot, so i = 0 sets slot 1 and slot 0 is never
                        // written from this item.
                        case 75:    // ２銘柄同軸
                            Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(i + 1), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                            break;
                        // Entries 0 and 1 keep their slot. From i = 2 the slot is i + 2, so i = 2
                        // sets slot 4 and slots 2 and 3 get nothing from this item.
                        case 118:   // 移動平均乖離
                            if (i >= 2)
                                Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(i + 2), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                            else
                                goto default;
                            break;
                        // In this group entries 0 and 1 keep their slot, and from i = 2 the slot
                        // is i + 1. Slot 2 is therefore skipped, and i = 2 sets slot 3.
                        case 29:    // 季節変動習性
                        case 30:    // トレンドライン
                        case 31:    // 日付表示
                        case 32:    // ビューチャート
                        case 33:    // 加重移動平均
                        case 34:    // 指数平滑移動平均
                        case 69:    // 最安日
                        case 70:    // 最高日
                        case 71:    // 安値
                        case 72:    // 高値
                        case 73:    // 天底日固定比高線上値
                        case 74:    // 天底日固定比高線下値
                            if (i >= 2)
                                Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(i + 1), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                            else
                                goto default;
                            break;
                        // Entry 0 keeps slot 0, and from i = 1 the slot is i + 1, so i = 1 sets
                        // slot 2 and slot 1 is skipped.
                        case 56:    // 新規買勢力
                        case 57:    // 売買内訳（原データ、４項目）
                            if (i >= 1)
                                Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(i + 1), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                            else
                                goto default;
                            break;
                        // Like code 75, every entry moves up one slot, with no lower bound on i.
                        case 78:    // 価格差
                            Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(i + 1), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                            break;
                        // Code 79 and the group below it follow the rule of the code 29 group:
                        // slot i while i is below 2, and slot i + 1 from i = 2.
                        case 79:    // 価格比
                            if (i >= 2)
                                Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(i + 1), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                            else
                                goto default;
                            break;
                        case 25:    // P&F/1,3銘柄同軸- 銘柄2
                        case 26:    // P&F/1,3銘柄同軸- 銘柄2％
                        case 27:    // 新値足/1,3銘柄同軸- 銘柄2
                        case 65:    // 単純移動平均(高安)節足 0,1 基準 上限 下限
                        case 66:    // 天河サヤ線値(上) 0,1 基準 上限 下限
                        case 67:    // 天河サヤ線値(下) 0,1 基準 上限 下限
                            if (i >= 2)
                                Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(i + 1), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                            else
                                goto default;
                            break;
                        // These two codes are listed only to jump to default, so they get the same
                        // slot i as an unlisted code.
                        case 28:   //  一代棒 
                        case 68:    // サヤ棒（１項目）
                            goto default;
                        // For code 83 the fourth entry sets no line. Its color becomes the chart
                        // control's CtlBackColor instead, and every other entry goes through
                        // default.
                        case 83:		//検証PF背景の設定
                            if (i == 3) Chart.CtlBackColor = color;
                            else goto default;
                            break;
                        default:
                            Chart.SetLineColor(kno, Convert.ToInt16(sid), Convert.ToInt16(i), color, gapColor, Convert.ToInt16(lineType), Convert.ToInt16(lineWidth));
                            break;
                    }
                    // Chart.Reflect is called after every entry, inside the loop, rather than once
                    // after all entries are set.
                    Chart.Reflect();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// ﾁｬｰﾄ色設定変更単一項目
        /// </summary>
        /// <param name="setupcolor">色情報</param>
        private void IndicatorColorChange(DConstChartParameter.VIEW_TYPE type, DSetupColor setupcolor)
        {
            // For each listed view type, colors are set twice through ChartColorChange: once for
            // the indicator's own key with its DLID value, and once for the matching "_grid" key
            // with the grid DLID value. The enum values are narrowed to short with
            // Convert.ToInt16.
            switch (type)
            {
                case DConstChartParameter.VIEW_TYPE.RSI:
                    ChartColorChange(setupcolor, "rsi", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_RSI));
                    ChartColorChange(setupcolor, "rsi_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_RSI));
                    break;
                case DConstChartParameter.VIEW_TYPE.RSI_SMOOTH:
                    ChartColorChange(setupcolor, "rsi_smooth", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_RSI_SMOOTH));
                    ChartColorChange(setupcolor, "rsi_smooth_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_RSI_SMOOTH));
                    break;
                case DConstChartParameter.VIEW_TYPE.STOCHASTICS_KD:
                    ChartColorChange(setupcolor, "stochastics_kd", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_STOCHASTICS_KD));
                    ChartColorChange(setupcolor, "stochastics_kd_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_STOCHASTICS_KD));
                    break;
                case DConstChartParameter.VIEW_TYPE.STOCHASTICS_DS:
                    ChartColorChange(setupcolor, "stochastics_ds", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_STOCHASTICS_DS));
                    ChartColorChange(setupcolor, "stochastics_ds_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_STOCHASTICS_DS));
                    break;
                case DConstChartParameter.VIEW_TYPE.RCI:
                    ChartColorChange(setupcolor, "rci", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_RCI));
                    ChartColorChange(setupcolor, "rci_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_RCI));
                    break;
                case DConstChartParameter.VIEW_TYPE.MADEVIATION:
                    ChartColorChange(setupcolor, "madeviation", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_MADEVIATION));
                    ChartColorChange(setupcolor, "madeviation_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_MADEVIATION));
                    break;
                case DConstChartParameter.VIEW_TYPE.MACD:
                    ChartColorChange(setupcolor, "macd", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_MACD));
                    ChartColorChange(setupcolor, "macd_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_MACD));
                    break;
                case DConstChartParameter.VIEW_TYPE.VOLUMERATIO:
                    ChartColorChange(setupcolor, "volumeratio", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_VOLUMERATIO));
                    ChartColorChange(setupcolor, "volumeratio_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_VOLUMERATIO));
                    break;
                case DConstChartParameter.VIEW_TYPE.OBV:
                    ChartColorChange(setupcolor, "obv", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_OBV));
                    ChartColorChange(setupcolor, "obv_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_OBV));
                    break;
                case DConstChartParameter.VIEW_TYPE.VOLUME_ORIGI:
                    ChartColorChange(setupcolor, "volume_origi", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_VOLUME_ORIGI));
                    ChartColorChange(setupcolor, "volume_origi_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_VOLUME_ORIGI));
                    break;
                case DConstChartParameter.VIEW_TYPE.BUYPOWER:
                    // BUYPOWER reads the "salebuy_origi" keys, not a key built from its own name.
                    ChartColorChange(setupcolor, "salebuy_origi", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_BUYPOWER));
                    ChartColorChange(setupcolor, "salebuy_origi_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_BUYPOWER));
                    break;
                case DConstChartParameter.VIEW_TYPE.SALE_BUY_SHOP:
                    ChartColorChange(setupcolor, "salebuy_shop", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SALE_BUY_SHOP));
                    ChartColorChange(setupcolor, "salebuy_shop_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SALE_BUY_SHOP));
                    break;
                case DConstChartParameter.VIEW_TYPE.SELFHOLD:
                    ChartColorChange(setupcolor, "selfhold", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SELFHOLD));
                    ChartColorChange(setupcolor, "selfhold_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SELFHOLD));
                    break;
                case DConstChartParameter.VIEW_TYPE.SELFHOLDRATIO:
                    ChartColorChange(setupcolor, "selfholdratio", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_SELFHOLDRATIO));
                    ChartColorChange(setupcolor, "selfholdratio_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SELFHOLDRATIO));
                    break;
                // Any view type not listed here changes no colors.
                default:
                    break;
            }
        }

        /// <summary>
        /// 同軸PVの表色変更
        /// </summary>
        public void SetColorChartPVSmp()
        {
            // The last numbered "pv" entry goes to SetMLColor and the ones before it go to
            // SetPVColor with zero-based indexes. With a count of 4, entries 1 to 3 set PV colors
            // 0 to 2 and entry 4 sets the ML color.
            int count = mSetClr.GetCount("chart", "pv");
            int color = 0;
            for (int i = 0; i < count - 1; i++)
            {
                color = GetBGR(mSetClr.GetColorCode("chart", "pv", Convert.ToString(i + 1)));
                Chart.SetPVColor((short)i, color);
            }
            // Key count.ToString() names the last entry. With a count of 0 or 1 the loop does
            // nothing and only this call runs, reading key "0" or "1".
            color = GetBGR(mSetClr.GetColorCode("chart", "pv", count.ToString()));
            Chart.SetMLColor(color);
            Chart.Reflect();
        }
        /// <summary>
        /// 拡張印刷スレッド
        /// </summary>
        public void PrintPage(object sender, PrintPageEventArgs e)
        {
            // The cast throws InvalidCastException for any other sender. It runs before bold line
            // mode is switched on, so nothing needs undoing in that case.
            DPrintDocumentEx doc = (DPrintDocumentEx)sender;
            Graphics grp = null;
            //太線モードON
            Chart.BoldLineMode = 1;
            try
            {
                // One row is the sub-header font height plus 5. All header lines and vertical
                // offsets below are counted in these rows.
                float rowHeight = doc.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + 5;
                // The scale is DpiX / 96 truncated to an int: at 600 dpi it is 6 (6.25 truncated),
                // and at 96 dpi it is 1. It scales only the coordinates given to the chart
                // control, not the text drawn through doc.DrawString.
                int dpi = (int)(e.Graphics.DpiX / 96f);

                int iX = e.MarginBounds.Left;
                // The chart's top starts three rows below doc.PosY. The title and setting lines
                // written later also start from doc.PosY.
                int iY = (int)(doc.PosY + rowHeight * 3);

                //色変更しない場合は、基本指定された位置から印刷開始するように調整する
                DPrintSettings.SetExColorMode(doc);
                if (doc.ColorMode)
                    iY += (int)rowHeight * 2;

                int iWidth = e.MarginBounds.Width;
                int iBottom = (int)doc.DrawBottom;

                // In plural mode the bottom comes from the width, not the page: it is half the
                // margin width below the top, so a width of 700 with a top of 200 gives 550.
                if (doc.PluralMode)
                    iBottom = iWidth * 1 / 2 + iY;

                // If the chart would end below doc.DrawBottom, the page ends with HasMorePages set
                // and nothing is drawn; doc.PosY stays unchanged. Without plural mode iBottom is a
                // non-negative DrawBottom truncated, so it cannot exceed it, and only plural mode
                // reaches this branch.
                if (iBottom > doc.DrawBottom)
                {
                    //次ページへ
                    e.HasMorePages = true;
                    return;
                }

                // The chart image is drawn only when doc.DrawFlg is set; the header text below is
                // written either way.
                if (doc.DrawFlg)
                {
                    //  印刷　PV
                    DPrintSettings.SetExColorMode(doc);
                    // For monochrome output, ColorChangePrint and the setChartColorMonochrome hook
                    // run first, and the last argument of GetPrintSreen2 is 1; color output passes
                    // 0 and skips both calls.
                    if (!doc.ColorMode)
                    {
                        ColorChangePrint(mSetClr);
                        setChartColorMonochrome();
                    }
                    // The printer's HDC is handed to the chart control as an int, together with
                    // dpi-scaled position values. e.Graphics cannot be drawn on until ReleaseHdc
                    // is called, so the release has to come before the DrawString calls below.
                    int hdc = (int)e.Graphics.GetHdc();

                    Chart.GetPrintSreen2(hdc, iX * dpi, iY * dpi, iWidth * dpi, iBottom * dpi, (short)(doc.ColorMode ? 0 : 1));
                    e.Graphics.ReleaseHdc();

                    // 戻す
                    if (!doc.ColorMode)
                    {
                        // This runs only for monochrome output, matching the earlier branch, so a
                        // color print calls neither pair of color methods.
                        ColorChange(mSetClr);
                        setChartColorReturn();
                    }
                }


                // Text starts at doc.PosY, the same base the chart top was derived from, and each
                // line goes one row below the previous one.
                float y = doc.PosY;
                //文書タイトル
                doc.DrawString(e, Text, doc.PrintSettings.SubHeaderFont, Brushes.Black, e.MarginBounds.Left, y, new StringFormat());
                // Landscape pages put all settings on one line from getNowSettingString. Portrait
                // pages split them into a base line and an indicator line, which takes one more
                // row before the price line.
                y += rowHeight;

                /** パラメーター一覧 */
                if (doc.DefaultPageSettings.Landscape)
                {
                    //基本指標
                    doc.DrawString(e, getNowSettingString(true), doc.PrintSettings.SubHeaderFont, Brushes.Black, e.MarginBounds.Left, y, new StringFormat());
                    y += rowHeight;
                }
                else
                {
                    //基本指標
                    doc.DrawString(e, getNowSettingString_Base(true), doc.PrintSettings.SubHeaderFont, Brushes.Black, e.MarginBounds.Left, y, new StringFormat());
                    y += rowHeight;

                    //補助指数
                    doc.DrawString(e, getNowSettingString_Indicator(), doc.PrintSettings.SubHeaderFont, Brushes.Black, e.MarginBounds.Left, y, new StringFormat());
                    y += rowHeight;
                }

                //価格
                doc.DrawString(e, getNowPriceString(), doc.PrintSettings.SubHeaderFont, Brushes.Black, e.MarginBounds.Left + 30, y, new StringFormat());
                // The price line is indented 30 from the left margin. doc.PosY then moves to the
                // chart's bottom, so a later call on the same page starts below this chart.
                doc.PosY = iBottom;

            }
            finally
            {
                if (grp != null) grp.Dispose();
                //太線モードOFF
                Chart.BoldLineMode = 0;
            }
        }
        /// <summary>
        /// チャート設定文字列の取得
        /// </summary>
        /// <returns></returns>
        protected virtual string getNowSettingString(bool useSpan)
        {
            // Each text getter here returns an empty string, so the header lines stay blank unless
            // a derived class overrides them; useSpan is not read in this class.
            string str = "";
            return str;
        }
        /// <summary>
        /// チャート設定文字列の取得
        /// </summary>
        /// <returns></returns>
        protected virtual string getNowSettingString_Base(bool useSpan)
        {
            string str = "";
            return str;
        }
        /// <summary>
        /// インジケータ設定文字列の取得
        /// </summary>
        /// <returns></returns>
        protected virtual string getNowSettingString_Indicator()
        {
            string str = "";
            return str;
        }
        /// <summary>
        /// 価格情報の取得
        /// </summary>
        /// <returns></returns>
        protected virtual string getNowPriceString()
        {
            string str = "";
            return str;
        }
        /// <summary>
        /// モノクロ印刷用　色の変更
        /// </summary>
        protected virtual void setChartColorMonochrome()
        {
        }
        /// <summary>
        /// モノクロ印刷用　色を戻す
        /// </summary>
        protected virtual void setChartColorReturn()
        {
        }
        /// <summary>
        /// チャートの足が表すもの
        /// </summary>
        /// <returns></returns>
        protected string getAshiString()
        {
            string str;
            // Maps the bar type from GetAshiType to its Japanese label. Any FOUR_PRICE_TYPE value
            // not listed gets "足不明".
            switch (GetAshiType())
            {
                case DConstChartParameter.FOUR_PRICE_TYPE.TICK:
                    str = "ティック";
                    break;
                case DConstChartParameter.FOUR_PRICE_TYPE.MIN1:
                    str = "1分足";
                    break;
                case DConstChartParameter.FOUR_PRICE_TYPE.MIN5:
                    str = "5分足";
                    break;
                case DConstChartParameter.FOUR_PRICE_TYPE.MIN15:
                    str = "15分足";
                    break;
                case DConstChartParameter.FOUR_PRICE_TYPE.MIN30:
                    str = "30分足";
                    break;
                case DConstChartParameter.FOUR_PRICE_TYPE.HOUR1:
                    str = "時間足";
                    break;
                case DConstChartParameter.FOUR_PRICE_TYPE.HOUR2:
                    str = "2時間足";
                    break;
                case DConstChartParameter.FOUR_PRICE_TYPE.HOUR4:
                    str = "4時間足";
                    break;
                case DConstChartParameter.FOUR_PRICE_TYPE.SETSU1:
                    str = "節足";
                    break;
                case DConstChartParameter.FOUR_PRICE_TYPE.DAY1:
                    str = "日足";
                    break;
                case DConstChartParameter.FOUR_PRICE_TYPE.WEEK1:
                    str = "週足";
                    break;
                case DConstChartParameter.FOUR_PRICE_TYPE.MONTH1:
                    str = "月足";
                    break;
                default:
                    str = "足不明";
                    break;
            }
            return str;
        }
        /// <summary>
        /// クロス表示文字列の取得
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        protected string getChartTypeString(short target)
        {
            string str;
            // target is a chart type code. Codes 0 to 59 and 63 each have a label, as do the exact
            // values 256, 512, 1024, 2048, 4096, 8192 and 16896; any other value, such as 60,
            // returns "不明".
            switch (target)
            {
                case 0: // なし
                    str = "なし";
                    break;
                case 1: // ローソク
                    str = "ローソク";
                    break;
                case 2: // 折線
                    str = "折線";
                    break;
                case 3: // 節足
                    str = "節足";
                    break;
                case 4: // 平均足
                    str = "平均足";
                    break;
                case 5: // 単純移動平均
                    str = "単純移動平均";
                    break;
                case 6: // 一目均衡表
                    str = "一目均衡表";
                    break;
                case 7: // ボリンジャーバンド
                    str = "ボリンジャーバンド";
                    break;
                case 8: // エンベロープ
                    str = "エンベロープ";
                    break;
                case 9: // パラボリックシステム
                    str = "パラボリックシステム";
                    break;
                case 10: //価格帯別出来高分布
                    str = "価格帯別出来高分布";
                    break;
                case 11: //相対力指数
                    str = "相対力指数";
                    break;
                case 12: //相対力指数(スムーズ)
                    str = "相対力指数(スムーズ)";
                    break;
                case 13: //ストキャスティクスKD
                    str = "ストキャスティクスKD";
                    break;
                case 14: //ストキャスティクスDS
                    str = "ストキャスティクスDS";
                    break;
                case 15: //順位相関係数
                    str = "順位相関係数";
                    break;
                case 16: //MA乖離
                    str = "MA乖離";
                    break;
                case 17: //MACD
                    str = "MACD";
                    break;
                case 18: //ボリュームレシオ
                    str = "ボリュームレシオ";
                    break;
                case 19: //オンバランスボリューム
                    str = "オンバランスボリューム";
                    break;
                case 20: //出来高
                    str = "出来高・取組高";
                    break;
                case 21: //売買内訳（買勢力）
                    str = "売買内訳（買勢力）";
                    break;
                case 22: //売店・買店
                    str = "売店・買店";
                    break;
                case 23: //自己玉
                    str = "自己玉";
                    break;
                case 24: //自己玉比率
                    str = "自己玉比率";
                    break;
                case 25: //Ｐ＆Ｆ（額）
                    str = "Ｐ＆Ｆ（額）";
                    break;
                case 26: //Ｐ＆Ｆ（％）
                    str = "Ｐ＆Ｆ（％）";
                    break;
                case 27: //新値足
                    str = "新値足";
                    break;
                case 28: //一代棒
                    str = "一代棒";
                    break;
                case 29: //季節変動習性
                    str = "季節変動習性";
                    break;
                case 30: //トレンドライン
                    str = "トレンドライン";
                    break;
                case 31: //日付表示
                    str = "日付表示";
                    break;
                case 32: //ビューチャート
                    str = "ビューチャート";
                    break;
                case 33: //加重移動平均
                    str = "加重移動平均";
                    break;
                case 34: //指数平滑移動平均
                    str = "指数平滑移動平均";
                    break;
                case 35: //エンベロープ（標準偏差）
                    str = "エンベロープ（標準偏差）";
                    break;
                case 36: //高・安・終値平均
                    str = "高・安・終値平均";
                    break;
                case 37: // ボラティリティ・ストップ
                    str = "ボラティリティ・ストップ";
                    break;
                case 38: // 回帰分析法
                    str = "回帰分析法";
                    break;
                case 39: // ピボット
                    str = "ピボット";
                    break;
                case 40: // サイコロジカル
                    str = "サイコロジカル";
                    break;
                case 41: // ウィリアムズの％R
                    str = "ウィリアムズの％R";
                    break;
                case 42: // ディレクショナルムーブメント
                    str = "ディレクショナルムーブメント";
                    break;
                case 43: // ヒストリカル・ボラティリティ
                    str = "ヒストリカル・ボラティリティ";
                    break;
                case 44: // 変化率（ＲＯＣ）
                    str = "変化率（ROC）";
                    break;
                case 45: // モーメンタム
                    str = "モーメンタム";
                    break;
                case 46: // 時系列大引三段抜新値足
                    str = "時系列大引三段抜新値足";
                    break;
                case 47: // 逆ウォッチ曲線
                    str = "逆ウォッチ曲線";
                    break;
                case 48: // ストキャスティクス
                    str = "ストキャトティクス";
                    break;
                case 49: // ＭＡ乖離(指数平滑移動平均)
                    str = "MA乖離(指数平滑移動平均)";
                    break;
                case 50: // ＭＡ乖離(加重移動平均)
                    str = "MA乖離(加重移動平均)";
                    break;
                case 51: // 最高日・最安日
                    str = "最高値・最安値日付表示";
                    break;
                case 52: // 価格差(棒グラフ)
                    str = "価格差(棒グラフ)";
                    break;
                case 53: // 価格差(折れ線)
                    str = "価格差(折れ線)";
                    break;
                case 54: // 価格比
                    str = "価格比";
                    break;
                case 55: // 価格比(100%)
                    str = "価格比(100%)";
                    break;
                case 56: // 新規買勢力
                    str = "新規買勢力";
                    break;
                case 57: // 売買内訳（原データ、４項目）
                    str = "売買内訳（原データ、４項目）";
                    break;
                case 58: // 天河サヤ線上
                    str = "天河サヤ線上";
                    break;
                case 59: // 天河サヤ線下
                    str = "天河サヤ線下";
                    break;
                // The larger codes are matched exactly, so a sum of two of them, such as 768,
                // falls through to "不明".
                case 256: // サヤローソク
                    str = "サヤローソク";
                    break;
                case 512: // サヤ同時表示
                    str = "サヤ同時表示";
                    break;
                case 1024: // サヤ上下表示
                    str = "サヤ上下表示";
                    break;
                case 2048: // サヤ棒
                    str = "サヤ棒";
                    break;
                case 16896: // 3銘柄同軸
                    str = "3銘柄同軸";
                    break;
                case 4096: // サヤ(価格比) 星足
                    str = "サヤ(価格比) 星足";
                    break;
                case 8192: // サヤ(価格比100%) 星足
                    str = "サヤ(価格比100%) 星足";
                    break;
                case 63: //移動平均 Ｈ最高 Ｌ最安 折れ線
                    str = "移動平均(高安)";
                    break;
                default:
                    str = "不明";
                    break;
            }
            return str;
        }
        /// <summary>
        /// 項目表示文字列の取得
        /// </summary>
        /// <param name="cParam"></param>
        /// <param name="item"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        protected string getItemString(short cParam, float[] item, string[] unit)
        {
            string str = "";
            int i;
            // cParam selects the layout. item and unit are read at indexes 0 to 4, so both need at
            // least five elements, and an index whose unit is "" is hidden in both layouts.
            switch (cParam)
            {
                // Layout 10 shows at most two values, chosen by item[0]: indexes 1 and 3 when
                // item[0] is 0, indexes 2 and 3 when it is 1, and none for any other value, which
                // gives " ()". item[0] itself is never printed.
                case 10:
                    str = " (";
                    for (i = 0; i < 5; ++i)
                    {
                        if (unit[i] == "")
                        {
                            continue;
                        }
                        bool show = (item[0] == 0 && (i == 1 || i == 3))
                                 || (item[0] == 1 && (i == 2 || i == 3));
                        if (!show)
                        {
                            continue;
                        }
                        if (unit[i] != "")
                            str += unit[i];
                        str += item[i];
                        // Here the separator comes after the value and only for indexes below 3,
                        // so index 3 ends the list. With item[0] 0, units "P" and "N" at 1 and 3,
                        // and values 10 and 3, the result is " (P10, N3)".
                        if (i < 3)
                            str += ", ";
                    }
                    // In this layout str already starts with " (", so the closing bracket is
                    // always added.
                    if (str != "")
                        str += ")";
                    break;
                default:
                    // Each index with a nonempty unit is written as unit then value, in index
                    // order, with " (" in front of index 0 and ", " in front of later ones. With
                    // units "A" and "B" at 0 and 1, all others empty, and values 25 and 2.5, a
                    // culture using a dot gives " (A25, B2.5)".
                    for (i = 0; i < 5; ++i)
                    {
                        if (unit[i] == "")
                        {
                            continue;
                        }
                        if (i == 0)
                            str += " (";
                        else
                            str += ", ";
                        if (unit[i] != "")
                            str += unit[i];
                        str += item[i];
                    }
                    // When every unit is empty, str stays "" and no bracket is added, so the
                    // result is an empty string.
                    if (str != "")
                        str += ")";
                    break;

            }
            return str;
        }
    }
}
