/*
 * Lets the user edit the stored colour of one display element at a time and preview it. GetCodeStr
 * turns the selected tab and list entries into the shared keys w_str, k_str, k_num, i_num and
 * i_str. It also shows and fills the matching sample panel from mSetClr, then refreshes the
 * swatch, track bars and RGB boxes. The colour dialog, the three track bars and the R and G boxes
 * each build a colour, store it in mSetClr under those keys, redraw the preview for the current
 * tab and enable btnApply. Each edit therefore lands on whatever keys were last set.
 */
namespace Dorriren.Profit {
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  
  public partial class PfSetColorView : System.Windows.Forms.Form {

    #region 独自 プロシージャ

    // 文字列の取得
    private void GetCodeStr()
    {
        // タブのインデックス番号取得（0:souba，1:chart，2:other）
        w_num = tab.SelectedIndex;

        // Branches on the tab page's Name, while w_num above keeps its index. A page with any
        // other name sets none of w_str, k_str, k_num or i_num, yet still reaches the i_str step
        // and the refresh below with the previous values.
        switch ( tab.TabPages[tab.SelectedIndex].Name ){

            // Market-board tab. k_num comes from the kind entry's ItemInfo.itemIndex rather than
            // its list position, so the order of the kind list need not follow the 0 to 5 cases
            // below.
            case "tabSouba":
                w_str = "souba";

                // 小分類番号の取得
                k_num = ((ItemInfo)lstSKindCode.SelectedItem).itemIndex;

                // アイテム番号の取得
                if (lstSItemCode.SelectedItem is ItemInfo) {
                    // An ItemInfo entry supplies its own item number.
                    i_num = ((ItemInfo)lstSItemCode.SelectedItem).itemIndex;
                } else {
                    // Any other entry falls back to its 0-based list position. For example, the
                    // third entry gives 2, which becomes key "3" at the end of the method.
                    i_num = lstSItemCode.SelectedIndex;
                }

                // 除去
                pnlItayose.Visible = false;
                // All six market panels are hidden before the switch shows one, so at most one is
                // visible. A k_num outside 0 to 5 leaves none showing and keeps k_str from the
                // previous selection.
                pnlZaraba.Visible = false;
                pnlGenbutu.Visible = false;
                pnlOption.Visible = false;
			    pnlKawase.Visible = false;
				pnlSisu.Visible = false;

                // 小分類文字列
                switch( k_num ){

                    // 板寄せ表
                    case 0:	
                        // Slot n of the sample receives the code stored under key n+1; for
                        // example, key "18" fills slot 17. This kind has 18 slots, and adding one
                        // needs both a new key string and a new slot number.
                        k_str = "itayose";
                        pnlItayose.Visible = true;
                                                
                        // Codes are read with the same tab, kind and key strings that the edit
                        // handlers write with, so a colour changed earlier shows up here when this
                        // kind is selected again.
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "1"), 0 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "2"), 1 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "3"), 2 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "4"), 3 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "5"), 4 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "6"), 5 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "7"), 6 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "8"), 7 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "9"), 8 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "10"), 9 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "11"), 10 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "12"), 11 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "13"), 12 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "14"), 13 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "15"), 14 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "16"), 15 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "17"), 16 );
                        SetColorItayoseSmp( mSetClr.GetColorCode( w_str, k_str, "18"), 17);
                        break;

                        
                    case 1:	
                        // ザラバ表
                        k_str = "zaraba";
                        // Same pattern with 17 slots: keys "1" to "17" go into slots 0 to 16.
                        pnlZaraba.Visible = true;
                                                
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "1"), 0 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "2"), 1 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "3"), 2 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "4"), 3 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "5"), 4 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "6"), 5 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "7"), 6 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "8"), 7 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "9"), 8 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "10"), 9 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "11"), 10 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "12"), 11 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "13"), 12 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "14"), 13 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "15"), 14 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "16"), 15 );
                        SetColorZarabaSmp( mSetClr.GetColorCode( w_str, k_str, "17"), 16);
                        break;

                    case 2:	
                        // 現物
                        k_str = "genbutu";
                        // Also 17 slots, following the same rule of key n+1 into slot n.
                        pnlGenbutu.Visible = true;
                                                
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "1"), 0 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "2"), 1 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "3"), 2 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "4"), 3 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "5"), 4 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "6"), 5 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "7"), 6 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "8"), 7 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "9"), 8 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "10"), 9 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "11"), 10 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "12"), 11 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "13"), 12 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "14"), 13 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "15"), 14 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "16"), 15 );
                        SetColorGenbutuSmp( mSetClr.GetColorCode( w_str, k_str, "17"), 16);
                        break;

                    case 3:	
                        // オプション
                        k_str = "option";                        
                        // 18 slots, the same count as the board kind.
                        pnlOption.Visible = true;

                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "1"), 0 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "2"), 1 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "3"), 2 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "4"), 3 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "5"), 4 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "6"), 5 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "7"), 6 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "8"), 7 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "9"), 8 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "10"), 9 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "11"), 10 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "12"), 11 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "13"), 12 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "14"), 13 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "15"), 14 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "16"), 15 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "17"), 16 );
                        SetColorOptionSmp( mSetClr.GetColorCode( w_str, k_str, "18"), 17);
                        break;

				case 4:	
					// 為替
					k_str = "kawase";                        
					// Only 5 slots, keys "1" to "5".
					pnlKawase.Visible = true;

					SetColorKawaseSmp( mSetClr.GetColorCode( w_str, k_str, "1"), 0 );
					SetColorKawaseSmp( mSetClr.GetColorCode( w_str, k_str, "2"), 1 );
					SetColorKawaseSmp( mSetClr.GetColorCode( w_str, k_str, "3"), 2 );
					SetColorKawaseSmp( mSetClr.GetColorCode( w_str, k_str, "4"), 3 );
					SetColorKawaseSmp( mSetClr.GetColorCode( w_str, k_str, "5"), 4 );
					break;

				case 5:	
					// 指数
					k_str = "sisu";                        
					// 12 slots: keys "1" to "12" go into slots 0 to 11.
					pnlSisu.Visible = true;

					SetColorSisuSmp( mSetClr.GetColorCode( w_str, k_str, "1"), 0 );
					SetColorSisuSmp( mSetClr.GetColorCode( w_str, k_str, "2"), 1 );
					SetColorSisuSmp( mSetClr.GetColorCode( w_str, k_str, "3"), 2 );
					SetColorSisuSmp( mSetClr.GetColorCode( w_str, k_str, "4"), 3 );
					SetColorSisuSmp( mSetClr.GetColorCode( w_str, k_str, "5"), 4 );
					SetColorSisuSmp( mSetClr.GetColorCode( w_str, k_str, "6"), 5 );
					SetColorSisuSmp( mSetClr.GetColorCode( w_str, k_str, "7"), 6 );
					SetColorSisuSmp( mSetClr.GetColorCode( w_str, k_str, "8"), 7 );
					SetColorSisuSmp( mSetClr.GetColorCode( w_str, k_str, "9"), 8 );
					SetColorSisuSmp( mSetClr.GetColorCode( w_str, k_str, "10"), 9 );
					SetColorSisuSmp( mSetClr.GetColorCode( w_str, k_str, "11"), 10 );
					SetColorSisuSmp( mSetClr.GetColorCode( w_str, k_str, "12"), 11);
					break;
			}
            // Ends the market tab; the key and refresh steps after the outer switch run for every
            // tab that reaches them.
            break;
            
                
            // Chart tab. No panel is toggled and no sample is filled here; the chart previews are
            // redrawn only by the edit handlers, through SetColorChartSmp and SetColorChartPVSmp.
            // i_num is the plain list position in lstCItemCode, with no ItemInfo lookup.
            case "tabChart":
                w_str = "chart";

                // 小分類コードを取得
                k_num = ChangeDrawLogicID();

                // アイテム番号
                i_num = lstCItemCode.SelectedIndex;
    
                // 小分類文字列
                switch( k_num ){
                        
                    // The drawing IDs from ChangeDrawLogicID are not contiguous: 36, 84 to 88, 91,
                    // 92, 94 to 116, 124 and 125 have no case. Any ID without a case keeps k_str
                    // from the previous selection. The textual order of cases does not affect
                    // matching, so 126 and 93 listed among the low numbers match like any other
                    // case.
                    case 1:	// ローソク足
                        k_str = "rousoku";
                        break;
                    case 2:	// 折れ線
                        k_str = "oresen";
                        break;
                    case 3:	// 設定足
                        k_str = "setsu";
                        break;
                    case 4:	// 平均
                        k_str = "average";
                        break;
                    case 5:	// 移動平均
                        k_str = "sma";
                        break;
                    case 126:	// 移動平均 (HL/2)
                    	k_str = "sma_hl2";
						break;
                    case 93:	// 係数付き移動平均線
                        k_str = "esma";
                        break;                        
                    case 6:	// 一目均衡表
                        k_str = "ichimoku";
                        break;
                    case 7:	// ボリンジャー
                        k_str = "bollinger";
                        break;
                    case 8:	// 包絡線
                        k_str = "envelope";
                        break;
                    // This is the one key the edit handlers treat specially: for "parabolic" they
                    // store through SetParabolicColorCode instead of mSetClr.SetColorCode.
                    case 9:	// Parabolic
                        k_str = "parabolic";
                        break;
                    case 10:	// Volume Distribution
                        k_str = "voldist";
                        break;
                    case 11:	// RSI
                        k_str = "rsi";
                        break;
                    case 12:	// Smoothed RSI
                        k_str = "rsi_smooth";
                        break;
                    case 13:	// ストキャスティクス %K
                        k_str = "stochastics_kd";
                        break;
                    case 14:	// ストキャスティクス %D
                        k_str = "stochastics_ds";
                        break;
                    case 15:	// RCI(順位相関指数)
                        k_str = "rci";
                        break;
                    case 16:	// 乖離率
                        k_str = "madeviation";
                        break;
                    case 17:	// MACD
                        k_str = "macd";
                        break;
                    case 18:	// Volume Ratio
                        k_str = "volumeratio";
                        break;
                    case 19:	// On Balance Volume
                        k_str = "obv";
                        break;
                    case 20:	// 出来高（原数値）
                        k_str = "volume_origi";
                        break;
                    case 21:	// 売.買同時気配数（原数値）
                        k_str = "salebuy_origi";
                        break;
                    case 22:	// 売.買同時気配数（成行）
                        k_str = "salebuy_shop";
                        break;
                    case 23:	// 自己株保有数量
                        k_str = "selfhold";
                        break;
                    case 24:	// 自己株保有比率
                        k_str = "selfholdratio";
                        break;
                    case 25:	// 売買代金（千円）
                        k_str = "pandf_price";
                        break;
                    case 26:	// 回転率
                        k_str = "pandf_ratio";
                        break;
                    case 27:	// 新値数
                        k_str = "newprice";
                        break;
                    case 28:	// ライフバー
                        k_str = "lifebar";
                        break;
                    case 29:	// Weekly Prophet
                        k_str = "seasontrend1";
                        break;
                    case 30:	// Monthly Prophet
                        k_str = "seasontrend2";
                        break;
                    case 31:	// August-Months SP400
                        k_str = "seasontrend3";
                        break;
                    case 32:	// Aug-Months SP400 MONTH
                        k_str = "seasontrend4";
                        break;
                    case 33:	// August-Months NASDAQ
                        k_str = "seasontrend5";
                        break;
                    case 34:	// Aug- Months NASDAQ MONTH
                        k_str = "seasontrend6";
                        break;
                    case 35:	// トレンドライン
                        k_str = "trend_line";
                        break;
                    case 37:	// View-ローソク足
                        k_str = "view_chart";
                        break;
                    case 38:
                        k_str = "saya_candle";
                        break;
                    case 39:
                        k_str = "saya_line";
                        break;
                    case 40:
                        k_str = "saya_average";
                        break;
                    case 41:
                        k_str = "saya_sameview_candle1";
                        break;
                    case 42:
                        k_str = "saya_sameview_candle2";
                        break;
                    case 43:
                        k_str = "saya_sameview_line1";
                        break;
                    case 44:
                        k_str = "saya_sameview_line2";
                        break;
                    case 45:
                        k_str = "saya_twoview_candle_up";
                        break;
                    case 46:
                        k_str = "saya_twoview_candle_down";
                        break;
                    case 47:
                        k_str = "saya_twoview_line_up";
                        break;
                    case 48:
                        k_str = "saya_twoview_line_down";
                        break;
                    case 49:
                        k_str = "saya_same_bar";
                        break;
                    // IDs 50 to 83 name auxiliary and grid lines. Most reuse an indicator key from
                    // above with a _grid suffix, such as 11 "rsi" and 51 "rsi_grid", and each is
                    // stored as a separate key.
                    case 50:	// チャートグリッド
                        k_str = "chart_grid";
                        break;
                    case 51:	// rsi補助線
                        k_str = "rsi_grid";
                        break;
                    case 52:	// Smoothed RSI補助線
                        k_str = "rsi_smooth_grid";
                        break;
                    case 53:	// ストキャスティクス K%D
                        k_str = "stochastics_kd_grid";
                        break;
                    case 54:	// ストキャスティクス D%S
                        k_str = "stochastics_ds_grid";
                        break;
                    case 55:	// rci補助線
                        k_str = "rci_grid";
                        break;
                    case 56:	// 乖離率補助線
                        k_str = "madeviation_grid";
                        break;
                    case 57:	// MACD補助線
                        k_str = "macd_grid";
                        break;
                    case 58:	// Volume Ratio補助線
                        k_str = "volumeratio_grid";
                        break;
                    case 59:	// OBV補助線
                        k_str = "obv_grid";
                        break;
                    case 60:	// 出来高（原数値）補助線
                        k_str = "volume_origi_grid";
                        break;
                    case 61:	// 売.買同時気配数（原数値）補助線
                        k_str = "salebuy_origi_grid";
                        break;
                    case 62:	// 売.買同時気配数（成行）補助線
                        k_str = "salebuy_shop_grid";
                        break;
                    case 63:	// 自己株保有数量補助線
                        k_str = "selfhold_grid";
                        break;
                    case 64:	// 自己株保有比率補助線
                        k_str = "selfholdratio_grid";
                        break;
                    case 65:	// 売買代金（千円）補助線
                        k_str = "pandf_price_grid";
                        break;
                    case 66:	// 回転率補助線
                        k_str = "pandf_ratio_grid";
                        break;
                    case 67:	// 新値数補助線
                        k_str = "newprice_grid";
                        break;
                    case 68:	// ライフバー補助線
                        k_str = "lifebar_grid";
                        break;
                    case 69:	// Weekly Prophet
                        k_str = "seasontrend1_grid";
                        break;
                    case 70:	// Monthly Prophet
                        k_str = "seasontrend2_grid";
                        break;
                    case 71:	// August-Months SP400
                        k_str = "seasontrend3_grid";
                        break;
                    case 72:	// Aug-Months SP400 MONTH
                        k_str = "seasontrend4_grid";
                        break;
                    case 73:	// August-Months NASDAQ
                        k_str = "seasontrend5_grid";
                        break;
                    case 74:	// Aug- Months NASDAQ MONTH
                        k_str = "seasontrend6_grid";
                        break;
                    case 75:	// 日時補助線
                        k_str = "date_grid";
                        break;
                    case 76:	// View 補助線
                        k_str = "view_chart_grid";
                        break;
                    case 77:	// さやChart補助線
                        k_str = "saya_candle_grid";
                        break;
                    case 78:	// さやChart補助線
                        k_str = "saya_sameview1_grid";
                        break;
                    case 79:	// さやChart補助線
                        k_str = "saya_sameview2_grid";
                        break;
                    case 80:	// さやChart補助線
                        k_str = "saya_twoview_up_grid";
                        break;
                    case 81:	// さやChart補助線
                        k_str = "saya_twoview_down_grid";
                        break;
                    case 82:	// さやChart補助線
                        k_str = "saya_same_bar_grid";
                        break;
                    case 83:	// グリッド線
                        k_str = "grid";
                        break;
                    case 89:
                        k_str = "saya_threeview_candle";
                        break;
                    case 90:
                        k_str = "saya_threeview_line";
                        break;

					case 117:	// アラート
						k_str = "alart";
						break;
					case 118:	// パターンローソク足
						k_str = "tenkawa_candle";
						break;
					case 119:	// パターンローソク足
						k_str = "tenkawa_line";
						break;
					case 120:	// パターンローソク足補助線
						k_str = "tenkawa_candle_grid";
						break;
					case 121:	// パターンローソク足補助線
						k_str = "tenkawa_line_grid";
						break;
					// 123 is listed before 122; both still match on value alone.
					case 123:
						k_str = "pv";
						break;
					case 122:
						k_str = "sim";
						break;
                }
    
                // Ends the chart tab without touching any panel, so the market and other panels
                // keep whatever visibility they had.
                break;
                
            
            // Other tab. Kinds are ComboItem entries, and their Contents value drives both k_num
            // and the choice of panel.
            case "tabOther":

                w_str = "other";

                // 小分類番号
                if ( lstOKindCode.Items.Count > 0 ){
                    // SelectedIndex is -1 when nothing is chosen, so the first kind is selected to
                    // give the lookup below an entry. Setting SelectedIndex raises the list's
                    // SelectedIndexChanged event.
                    if ( lstOKindCode.SelectedIndex <= -1 ){
                        lstOKindCode.SelectedIndex = 0;
                    }
                } else {
                    // An empty kind list ends the method with only w_str changed. k_str, k_num,
                    // i_num and i_str keep their earlier values, and the swatch, bars and boxes
                    // are not refreshed. Later edits then write under those earlier kind and item
                    // keys combined with "other".
                    return;
                }
                // ComboItemインスタンスを取り出す
                ComboItem oItem = (ComboItem)lstOKindCode.Items[lstOKindCode.SelectedIndex];
                // ComboItemインスタンに関連づけられたContentsを取得
                k_num = Convert.ToInt16(oItem.Contents);

                // アイテム番号の取得
                i_num = lstOItemCode.SelectedIndex;

                // 除去
                pnlNews.Visible = false;
                // The three other-tab panels are hidden first. A Contents value with no case below
                // leaves all three hidden and k_str unchanged.
                pnlSnapShot.Visible = false;
                pnlTicker.Visible = false;

                // ComboItemに関連づけられた列挙値orContentsを取得して処理を分岐
                switch ((ComboItem.CONTENTS) oItem.Contents ){

                    // k_num above is the numeric form of the same Contents this switch reads as a
                    // CONTENTS member, and it is what SetColorOther later receives.
                    case ComboItem.CONTENTS.NEWS:	// ニュース
                        k_str = "news";
                        pnlNews.Visible = true;

                        SetColorNewsSmp( mSetClr.GetColorCode( w_str, k_str, "1"), 0 );
                        SetColorNewsSmp( mSetClr.GetColorCode( w_str, k_str, "2"), 1 );
                        SetColorNewsSmp( mSetClr.GetColorCode( w_str, k_str, "3"), 2 );
                        SetColorNewsSmp( mSetClr.GetColorCode( w_str, k_str, "4"), 3 );
                        SetColorNewsSmp( mSetClr.GetColorCode( w_str, k_str, "5"), 4 );
                        SetColorNewsSmp( mSetClr.GetColorCode( w_str, k_str, "6"), 5 );
                        break;

                    // 市況ニュース
                    case ComboItem.CONTENTS.MARKET:
                        // Market news reuses the news panel and SetColorNewsSmp with the same six
                        // slots, but reads the "market" key. The two kinds share a layout while
                        // keeping separate colours.
                        k_str = "market";
                        pnlNews.Visible = true;

                        SetColorNewsSmp( mSetClr.GetColorCode( w_str, k_str, "1"), 0 );
                        SetColorNewsSmp( mSetClr.GetColorCode( w_str, k_str, "2"), 1 );
                        SetColorNewsSmp( mSetClr.GetColorCode( w_str, k_str, "3"), 2 );
                        SetColorNewsSmp( mSetClr.GetColorCode( w_str, k_str, "4"), 3 );
                        SetColorNewsSmp( mSetClr.GetColorCode( w_str, k_str, "5"), 4 );
                        SetColorNewsSmp( mSetClr.GetColorCode( w_str, k_str, "6"), 5 );
                        break;

                    case ComboItem.CONTENTS.SNAPSHOT:
                        k_str = "snapshot";
                        pnlSnapShot.Visible = true;

                    	// 13 slots: keys "1" to "13" go into slots 0 to 12.
                    	SetColorSnapSmp( mSetClr.GetColorCode( w_str, k_str, "1"), 0 );
                        SetColorSnapSmp( mSetClr.GetColorCode( w_str, k_str, "2"), 1 );
                        SetColorSnapSmp( mSetClr.GetColorCode( w_str, k_str, "3"), 2 );
                        SetColorSnapSmp( mSetClr.GetColorCode( w_str, k_str, "4"), 3 );
                        SetColorSnapSmp( mSetClr.GetColorCode( w_str, k_str, "5"), 4 );
                        SetColorSnapSmp( mSetClr.GetColorCode( w_str, k_str, "6"), 5 );
                        SetColorSnapSmp( mSetClr.GetColorCode( w_str, k_str, "7"), 6 );
                        SetColorSnapSmp( mSetClr.GetColorCode( w_str, k_str, "8"), 7 );
                        SetColorSnapSmp( mSetClr.GetColorCode( w_str, k_str, "9"), 8 );
                        SetColorSnapSmp( mSetClr.GetColorCode( w_str, k_str, "10"), 9 );
                        SetColorSnapSmp( mSetClr.GetColorCode( w_str, k_str, "11"), 10 );
                        SetColorSnapSmp( mSetClr.GetColorCode( w_str, k_str, "12"), 11 );
                        SetColorSnapSmp( mSetClr.GetColorCode( w_str, k_str, "13"), 12 );
                        break;

				case ComboItem.CONTENTS.TICKER:
					k_str = "ticker";
					pnlTicker.Visible = true;

					// 9 slots for the ticker, keys "1" to "9".
					SetColorTickerSmp( mSetClr.GetColorCode( w_str, k_str, "1"), 0 );
					SetColorTickerSmp( mSetClr.GetColorCode( w_str, k_str, "2"), 1 );
					SetColorTickerSmp( mSetClr.GetColorCode( w_str, k_str, "3"), 2 );
					SetColorTickerSmp( mSetClr.GetColorCode( w_str, k_str, "4"), 3 );
					SetColorTickerSmp( mSetClr.GetColorCode( w_str, k_str, "5"), 4 );
					SetColorTickerSmp( mSetClr.GetColorCode( w_str, k_str, "6"), 5 );
					SetColorTickerSmp( mSetClr.GetColorCode( w_str, k_str, "7"), 6 );
					SetColorTickerSmp( mSetClr.GetColorCode( w_str, k_str, "8"), 7 );
					SetColorTickerSmp( mSetClr.GetColorCode( w_str, k_str, "9"), 8 );
					break;
			}
            // Ends the other tab. This tab only reaches the key step with a kind selected, because
            // an empty list has already returned.
            break;
        }
        
        // Colour keys are 1-based while list positions are 0-based. i_num 0 gives "1", i_num 4
        // gives "5", and a list with no selection (-1) gives "0".
        i_str = Convert.ToString( i_num + 1);
        
        // SetTrackBar and SetTextRGB only copy whatever pctSelectColor.BackColor holds when they
        // run. Any step that loads the new key's colour into the swatch has to come before them.
        SetColorMDB();
        SetTrackBar();
        SetTextRGB();

    }
    #endregion
    #region イベント
    // カラー表示ボタン
    private void btnOpenCDailog_Click( object sender, System.EventArgs e)
    {
        // カラーを設定
        colorDialog1.Color = pctSelectColor.BackColor;

        // カラーダイアログ表示
        colorDialog1.ShowDialog();

        // 背景色が異なる場合
        if ( pctSelectColor.BackColor != colorDialog1.Color){
    
            // 反映対象
            btnApply.Enabled = true;
            
            // 色の変更
            pctSelectColor.BackColor = colorDialog1.Color;
            
            // This block runs only when the dialog leaves a colour different from the swatch, so
            // closing it without a change stores, redraws and enables nothing. Parabolic colours
            // go through SetParabolicColorCode, which takes no arguments.
            if ( k_str == "parabolic"){
                SetParabolicColorCode();
            }else{
                // Written under the strings GetCodeStr last set. For example, ("souba", "zaraba",
                // "3") when i_num is 2, so the colour lands on the element currently selected.
                mSetClr.SetColorCode( w_str, k_str, i_str, pctSelectColor.BackColor);
            }
            
            // SetCandleBackColor gets the new colour after it is stored. The bars and boxes are
            // then refreshed from the swatch, because a dialog pick, unlike a scroll, has not
            // moved them.
            SetCandleBackColor( pctSelectColor.BackColor);
            SetTrackBar();
            SetTextRGB();
            SetColorMDB();
            
            // Redraw by tab. souba and other pass the code read back from mSetClr, not the dialog
            // colour, together with k_num and i_num. chart redraws both chart previews with no
            // arguments.
            switch( w_str ){
                
                case "souba":
                    SetColorSouba( mSetClr.GetColorCode( w_str, k_str, i_str), k_num, i_num);
                    break;
                    
                case "chart":

                    SetColorChartSmp();
                    SetColorChartPVSmp();
                    
                    break;
                    
                case "other":
                    SetColorOther( mSetClr.GetColorCode( w_str, k_str, i_str), k_num, i_num);
                    break;
            }
        }
    }
    // tbarColorR値変更
    private void tbarColorR_Scroll( object sender, System.EventArgs e)
    {
        // ChangeTextRGB mirrors all three bars into the boxes and CreateColor rebuilds the colour
        // from all three. This handler therefore does not depend on which bar moved, and the G and
        // B handlers below run the same steps.
        ChangeTextRGB();
        CreateColor();
        
        // Same per-tab preview redraw as after a dialog pick, using the colour CreateColor has
        // just stored.
        switch( w_str ){
                
            case "souba":
                SetColorSouba( mSetClr.GetColorCode( w_str, k_str, i_str), k_num, i_num);
                break;
                
            case "chart":

                SetColorChartSmp();
                SetColorChartPVSmp();
                
                break;
                    
            case "other":
                SetColorOther( mSetClr.GetColorCode( w_str, k_str, i_str), k_num, i_num);
                break;
        }

        // Set on every scroll event, after the store and the redraw.
        btnApply.Enabled = true;
    }
    // tbarColorG値変更
    private void tbarColorG_Scroll( object sender, System.EventArgs e)
    {
        // Identical to the R handler; only the event source differs.
        ChangeTextRGB();
        CreateColor();
        
        switch( w_str ){
                
            case "souba":
                SetColorSouba( mSetClr.GetColorCode( w_str, k_str, i_str), k_num, i_num);
                break;
                
            case "chart":

                SetColorChartSmp();
                SetColorChartPVSmp();
                
                break;
                    
            case "other":
                SetColorOther( mSetClr.GetColorCode( w_str, k_str, i_str), k_num, i_num);
                break;
        }

        btnApply.Enabled = true;
    }
    // tbarColorB値変更
    private void tbarColorB_Scroll( object sender, System.EventArgs e)
    {
        ChangeTextRGB();
        CreateColor();
        
        // Each handler carries its own copy of this redraw switch, so a change to the redraw rules
        // has to be repeated in all of them.
        switch( w_str ){
                
            case "souba":
                SetColorSouba( mSetClr.GetColorCode( w_str, k_str, i_str), k_num, i_num);
                break;
                
            case "chart":

                SetColorChartSmp();
                SetColorChartPVSmp();
                
                break;
                    
            case "other":
                SetColorOther( mSetClr.GetColorCode( w_str, k_str, i_str), k_num, i_num);
                break;
        }

        btnApply.Enabled = true;
    }
    #region トラックバー連動
    // テキストの値をトラックバーへ反映
    private void ChangeTrackBar()
    {
        // Convert.ToInt32 throws on text that is not a whole number, and TrackBar.Value throws
        // ArgumentOutOfRangeException outside the bar's Minimum to Maximum. The Leave handlers
        // call this only after forcing their own box into 0 to 255. The other two boxes are
        // expected to hold values the bars have already accepted.
        tbarColorR.Value = Convert.ToInt32( txtColorR.Text);
        tbarColorG.Value = Convert.ToInt32( txtColorG.Text);
        tbarColorB.Value = Convert.ToInt32( txtColorB.Text);
    }
    // トラックバーの値をテキストへ反映
    private void ChangeTextRGB()
    {
        // The reverse of ChangeTrackBar: bar positions become decimal strings, so 128 becomes
        // "128".
        txtColorR.Text = Convert.ToString( tbarColorR.Value);
        txtColorG.Text = Convert.ToString( tbarColorG.Value);
        txtColorB.Text = Convert.ToString( tbarColorB.Value);
    }
    // 数値変更
    private void CreateColor()
    {
        // The three-argument FromArgb gives an opaque colour with alpha 255. It throws
        // ArgumentException if any bar value lies outside 0 to 255.
        pctSelectColor.BackColor = Color.FromArgb( tbarColorR.Value, tbarColorG.Value, tbarColorB.Value);

        // Same split between SetParabolicColorCode and mSetClr.SetColorCode as in the dialog
        // handler; this copy serves the scroll and Leave handlers.
        if ( k_str == "parabolic"){
            SetParabolicColorCode();
        }else{
            mSetClr.SetColorCode( w_str, k_str, i_str, pctSelectColor.BackColor);
        }
        // Runs after storing, with the swatch colour just built from the bars.
        SetCandleBackColor( pctSelectColor.BackColor);
    }
    // 選択色をトラックバーへ反映
    private void SetTrackBar()
    {
        // Colour channels are bytes, so the bars receive 0 to 255, the same range CreateColor
        // later passes back to FromArgb.
        tbarColorR.Value = pctSelectColor.BackColor.R;
        tbarColorG.Value = pctSelectColor.BackColor.G;
        tbarColorB.Value = pctSelectColor.BackColor.B;
    }
    // RGB値
    private void SetTextRGB()
    {
        // Each byte channel is printed in decimal; a colour of (255, 0, 64) gives "255", "0" and
        // "64".
        txtColorR.Text = pctSelectColor.BackColor.R.ToString();
        txtColorG.Text = pctSelectColor.BackColor.G.ToString();
        txtColorB.Text = pctSelectColor.BackColor.B.ToString();
    }
    #endregion
    #region テキストボックス(txtColorR)連動
    // R
    private void txtColorR_Leave( object sender, System.EventArgs e)
    {
        int num;
        
        // Convert.ToInt16 throws FormatException for empty or non-numeric text and
        // OverflowException outside -32768 to 32767; either one lands in the catch and resets the
        // box to "0". Parsed values are clamped after Trim: "300" gives 255, "-5" gives 0 and " 42
        // " gives 42. "99999" overflows and gives 0.
        try{
            // 文字列を数値に変換
            num = Convert.ToInt16( txtColorR.Text.Trim());
            
            // 255超えた場合
            if ( num > 255 ){
                num = 255;
            }
            // 0未満になる場合
            if ( num < 0 ){
                num = 0;
            }
            
            // 変更後の値
            txtColorR.Text = Convert.ToString( num);
        }catch{
            // 変換失敗
            txtColorR.Text = "0";
        }

        // Once the box holds 0 to 255, the bars take all three boxes' values. CreateColor then
        // rebuilds and stores the colour from the bars, so a typed value reaches mSetClr the same
        // way a scroll does.
        ChangeTrackBar();
        CreateColor();
        
        // Same preview redraw as the scroll handlers.
        switch( w_str ){
                
            case "souba":
                SetColorSouba( mSetClr.GetColorCode( w_str, k_str, i_str), k_num, i_num);
                break;
                
            case "chart":

                SetColorChartSmp();
                SetColorChartPVSmp();
                
                break;
                    
            case "other":
                SetColorOther( mSetClr.GetColorCode( w_str, k_str, i_str), k_num, i_num);
                break;
        }

        // Leave fires whenever focus moves out of the box, so the store, the redraw and this
        // enabling run even when the text was not edited.
        btnApply.Enabled = true;
    }
    #endregion
    #region テキストボックス(txtColorG)連動
    // G
    private void txtColorG_Leave( object sender, System.EventArgs e)
    {
        int num;
        
        // Same parsing as the R box: "abc", "" and "70000" become "0", "256" becomes 255, and "-1"
        // becomes 0.
        try{
            // 文字列を数値に変換
            num = Convert.ToInt16( txtColorG.Text.Trim());
            
            // 255超えた場合
            if ( num > 255 ){
                num = 255;
            }
            // 0未満になる場合
            if ( num < 0 ){
                num = 0;
            }
            
            // 変更後の値
            txtColorG.Text = Convert.ToString( num);
        }catch{
            // 変換失敗
            txtColorG.Text = "0";
        }

        // Copies the G box and the other two boxes back to the bars, then stores and previews as
        // the R handler does.
        ChangeTrackBar();
        CreateColor();
        
        switch( w_str ){
                
            case "souba":
                SetColorSouba( mSetClr.GetColorCode( w_str, k_str, i_str), k_num, i_num);
                break;
                
            case "chart":

                SetColorChartSmp();
                SetColorChartPVSmp();
                
                break;
                    
            case "other":
                SetColorOther( mSetClr.GetColorCode( w_str, k_str, i_str), k_num, i_num);
                break;
        }

        btnApply.Enabled = true; 
    }
    #endregion
    #endregion
  }
}
