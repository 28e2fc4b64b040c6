/*
 * Sets up the form's Chart control for one display mode, chosen by the k_num field, and loads it
 * with data held in the form's fields. It runs in three passes. The first pass writes a fixed
 * baseline of settings. The first switch then changes that baseline for the chosen mode, and
 * Reflect applies it. The second switch, also keyed on k_num, passes the form's price, volume and
 * date fields to the chart's data-setter calls, and a last Reflect draws the result. For a few
 * modes, the selected text in lstCItemCode also changes which call or field is used. The order
 * matters: the mode must be configured and reflected before the data is pushed.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Web;
using System.Management;
using Microsoft.Win32;

using Dorriren.Core;

namespace Dorriren.Profit
{
	public partial class PfSetColorView : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every call rebuilds the chart's settings from the same baseline, so nothing from an
		/// earlier mode carries over through the properties set here. Any k_num value that no case
		/// matches keeps the baseline: ChartType 1 with RealTimeMode on. In the second switch, such
		/// a value falls to the default branch.
		/// </summary>
		private void ChartRequest()
		{
			// AppMode is assigned before Initialize, and the other properties after it. Keep this
			// order when adding settings.
			Chart.AppMode = 1;
			Chart.Initialize("");
			Chart.MdbMode = 1;		//ts-temp のファイルを使用する
			// "CONFIG" is the baseline stock code. Only the VIEW_CHART/TICK_CHART cases replace it
			// with stockCode, and only the Z-curve cases replace it with "CONFIG@TKS".
			Chart.StockCode = "CONFIG";
			Chart.FourPriceType = 5;
			Chart.ContractMonth = 0;
			Chart.ContractMonthType = 2;
			Chart.Term = 25;
			Chart.DateView = false;
			Chart.TrendLineMode = false;
			Chart.RealTimeMode = true;
			// This is the default chart type for modes that only add technical parameters (for
			// example cases 5, 11 and 17), since those cases never assign ChartType themselves.
			Chart.ChartType = 1;

			Chart.TermGridVisible = true;
			Chart.ScreenType = 0;
			// Alert lines are cleared on every call. So only case 117, which calls SetAlertLine,
			// ever shows one after this method runs.
			Chart.AlertLineClear();
			Chart.UseChartPlusMaxMin = 1;
			// Each case below changes only what differs from the baseline. Any case that does not
			// clear RealTimeMode keeps it on: 1, 3, 4, 37/76 and 83.
			switch(k_num) {
				case 1:		//CANDLE
					// Convert.ToInt16 turns each enum member into a 16-bit value. It would throw
					// OverflowException if a member's value fell outside the short range.
					Chart.ChartType = Convert.ToInt16(DConstChartParameter.VIEW_TYPE.CANDLE);
					break;
				case 2:		//LINE
					// LINE differs from CANDLE, SETSU and AVERAGE in turning RealTimeMode off.
					Chart.ChartType = Convert.ToInt16(DConstChartParameter.VIEW_TYPE.LINE);
					Chart.RealTimeMode = false;
					break;
				case 3:		//SETSU
					Chart.ChartType = Convert.ToInt16(DConstChartParameter.VIEW_TYPE.SETSU);
					break;
				case 4:		//AVERAGE
					Chart.ChartType = Convert.ToInt16(DConstChartParameter.VIEW_TYPE.AVERAGE);
					break;
				// The two codes for this mode run the same setup. It changes four baseline values:
				// Term 30 instead of 25, ContractMonthType 0 instead of 2, ScreenType 1, and
				// RealTimeMode off. The second switch turns RealTimeMode back on once the data is
				// loaded.
				case 28:	//LIFEBAR
				case 68:	//LIFEBAR
					Chart.RealTimeMode = false;
					Chart.ChartType = Convert.ToInt16(DConstChartParameter.VIEW_TYPE.LIFEBAR);
					Chart.Term = 30;
					Chart.ContractMonthType = 0;
					Chart.ScreenType = 1;
					break;
				case 5:		//BAR + SMA
					Chart.RealTimeMode = false;
					// The overlay cases (5, 126, 93, 6 to 10) pass 2 as the second argument and
					// leave ScreenType at 0. In this method, every call that passes 3 sits in a
					// case that also sets ScreenType to 1, as in the cases that follow.
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.BAR),2,5,7,10,0,0);
					break;
				case 126:	//HL2(BAR)
					Chart.RealTimeMode = false;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.SMA_HL2),2,5,0,0,0,0);
					break;
				case 93:	//BAR + EMA
					Chart.RealTimeMode = false;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.ESMA),2,5,7,10,0,0);
					break;
				// Each of these pairs, such as 11 and 51, shares one case body. So the two codes
				// of a pair give identical settings here and fall to the same default branch in
				// the second switch.
				case 11:	//RSI
				case 51:	//RSI
					Chart.RealTimeMode = false;
					Chart.ScreenType = 1;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.RSI),3,14,0,42,0,0);
					break;
				case 12:	//RSI_SMOOTH
				case 52:	//RSI_SMOOTH
					Chart.RealTimeMode = false;
					Chart.ScreenType = 1;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.RSI_SMOOTH),3,2,0,6,0,0);
					break;
				case 15:	//RCI
				case 55:	//RCI
					Chart.RealTimeMode = false;
					Chart.ScreenType = 1;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.RCI),3,2,0,9,0,0);
					break;
				case 16:	//MADEVIATION
				case 56:	//MADEVIATION
					Chart.RealTimeMode = false;
					Chart.ScreenType = 1;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.MADEVIATION),3,14,0,42,0,0);
					break;
				case 18:	//VOLUMERATIO
				case 58:	//VOLUMERATIO
					Chart.RealTimeMode = false;
					Chart.ScreenType = 1;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.VOLUMERATIO),3,5,0,42,0,0);
					break;
				case 6:		//ICHIMOKU
					// ICHIMOKU is the only technical mode that raises Term, to 50, and it passes
					// no further parameter values.
					Chart.Term = 50;
					Chart.RealTimeMode = false;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.ICHIMOKU),2,0,0,0,0,0);
					break;
				case 7:		//BORINJA
					Chart.RealTimeMode = false;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.BOLLINGER),2,15,1,5,0,0);
					break;
				case 8:		//ENVELOP
					Chart.RealTimeMode = false;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.ENVELOPE),2,10,2,0,0,0);
					break;
				case 9:		//PST
					Chart.RealTimeMode = false;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.PARABOLIC),2,15,3,0,0,0);
					break;
				case 10:	//BAR + VOLUMEDIST
					Chart.RealTimeMode = false;
					// VOLDIST is the only mode here that fills the fifth parameter slot.
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.VOLDIST),2,0,2,20,100,0);
					break;
				case 13:	//STOCHASTICS_KD
				case 53:	//STOCHASTICS_KD
					Chart.RealTimeMode = false;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.STOCHASTICS_KD),3,6,3,3,0,0);
					Chart.ScreenType = 1;
					break;
				case 14:	//STOCHASTICS_DS
				case 54:	//STOCHASTICS_DS
					Chart.RealTimeMode = false;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.STOCHASTICS_DS),3,6,3,3,0,0);
					Chart.ScreenType = 1;
					break;
				case 17:	//MACD
				case 57:	//MACD
					Chart.RealTimeMode = false;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.MACD),3,2,10,10,0,0);
					Chart.ScreenType = 1;
					break;
				case 19:	//OBV
				case 59:	//OBV
					Chart.RealTimeMode = false;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.OBV),3,0,0,0,0,0);
					Chart.ScreenType = 1;
					break;
				case 20:	//VOLUME
				case 60:	//VOLUME
					Chart.RealTimeMode=false;
					Chart.ScreenType=1;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.VOLUME_ORIGI),3,1,0,0,0,0);
					break;
				case 21:	//BUYPOWER
				case 61:	//BUYPOWER
					Chart.RealTimeMode=false;
					Chart.ScreenType=1;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.BUYPOWER),3,0,0,0,0,0);
					break;
				case 22:	//SALE_BUY_SHOP
				case 62:	//SALE_BUY_SHOP
					Chart.RealTimeMode=false;
					Chart.ScreenType=1;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.SALE_BUY_SHOP),3,0,0,0,0,0);
					break;
				case 23:	//SELFHOLD
				case 63:	//SELFHOLD
					Chart.RealTimeMode=false;
					Chart.ScreenType=1;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.SELFHOLD),3,0,0,0,0,0);
					break;
				case 24:	//SELFHOLDRATIO
				case 64:	//SELFHOLDRATIO
					Chart.RealTimeMode=false;
					Chart.ScreenType=1;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.SELFHOLDRATIO),3,0,0,0,0,0);
					break;
				case 25:	//P＆F
				case 65:	//P＆F
					Chart.RealTimeMode=false;
					// These three modes pick a draw logic from DRAWLOGIC_ID rather than a
					// VIEW_TYPE member. The value is still stored in ChartType.
					Chart.ChartType=Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_PANDF_PRICE);
					break;
				case 26:	//PーP
				case 66:	//PーP
					Chart.RealTimeMode=false;
					Chart.ChartType=Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_PANDF_RATIO);
					break;
				case 27:	//NP
				case 67:	//NP
					Chart.RealTimeMode=false;
					Chart.ChartType=Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_NEWPRICE);
					break;
				case 29:	//SEASONTREND_30
				case 30:	//SEASONTREND_60
				case 31:	//SEASONTREND_90
				case 32:	//SEASONTREND_120
				case 33:	//SEASONTREND_150
				case 34:	//SEASONTREND_180
				case 69:	//SEASONTREND_30 BAR
				case 70:	//SEASONTREND_60 BAR
				case 71:	//SEASONTREND_90 BAR
				case 72:	//SEASONTREND_120 BAR
				case 73:	//SEASONTREND_150 BAR
				case 74:	//SEASONTREND_180 BAR
					// All twelve season-trend codes run the same statements here and in the second
					// switch. The code only separates the plain group (29 to 34) from the BAR
					// group (69 to 74) by case label.
					Chart.ChartType = Convert.ToInt16(DConstChartParameter.VIEW_TYPE.SEASONTREND);
					Chart.RealTimeMode=false;
					Chart.PutSeasonTrend(stockCode,200002);
					break;
				case 35:	//TPT4000
					// Besides turning off real-time updates, this mode only enables TrendLineMode.
					// It loads data through the default branch like an unlisted code.
					Chart.TrendLineMode = true;
					Chart.RealTimeMode = false;
					break;
				case 37:	//VIEW_CHART
				case 76:	//TICK_CHART
					// This is the only mode that charts the form's own stockCode rather than
					// "CONFIG". It also sets FourPriceType to 1 and Term to 50, and keeps
					// RealTimeMode on. In the second switch it receives data through SetRealData
					// instead of the four-price setters.
					Chart.ChartType = Convert.ToInt16(DConstChartParameter.VIEW_TYPE.VIEW_CHART);
					Chart.StockCode = stockCode;
					Chart.FourPriceType = 1;
					Chart.Term = 50;
					Chart.Basetsu = 0;
					break;
				case 38:	//SAY_CANDLE
				case 77:	//SAMETIME
					Chart.RealTimeMode=false;
					// Of the PutSayaChart modes, only 38/77, 39 and 40 reset SayaRevise to 0. The
					// others leave whatever value the chart already holds.
					Chart.SayaRevise = 0;
					Chart.ChartType=0;
					Chart.PutSayaChart(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.SAYA_CANDLE),stockCode,0,0,stockCode,1,0);
					break;
				case 40:	//SAMEPRICE_0
					Chart.RealTimeMode=false;
					Chart.ChartType=0;
					Chart.SayaRevise = 0;
					Chart.PutSayaChart(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.SAYA_SAME_K),stockCode,0,1,stockCode,1,2);
					// This mode reflects inside the switch and then again at the shared Reflect
					// after it.
					Chart.Reflect();
					break;
				case 41:	//AC_DEV_BAR
				case 42:	//CF_DEV_BAR
					Chart.RealTimeMode=false;
					Chart.ChartType=0;
					Chart.PutSayaChart(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.FOUR_PRICE_BAR),stockCode,0,0,stockCode,1,0);
					break;
				case 45:		//CF_MIN_BAR
				case 46:		//CF_MIN_LINE
					Chart.RealTimeMode=false;
					Chart.ChartType=0;
					Chart.PutSayaChart(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.FOUR_PRICE_MinuteBar),stockCode,0,0,stockCode,1,0);
					break;
				case 39:	//SAMEPRICE_CANDLE
					Chart.RealTimeMode=false;
					Chart.ChartType=0;
					Chart.SayaRevise = 0;
					Chart.PutSayaChart(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.SAYA_SAME_CANDLE),stockCode,0,0,stockCode,1,0);
					break;
				case 43:	//AC_DEV_AREA
				case 44:	//CF_DEV_AREA
				case 78:	//AC_DEV_AREA
				case 79:	//CF_DEV_AREA
					Chart.RealTimeMode=false;
					Chart.ChartType=0;
					Chart.PutSayaChart(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.FOUR_PRICE_AREA),stockCode,0,0,stockCode,1,0);
					break;
				case 47:	//CF_MIN_BARAREA
				case 48:	//CF_MIN_LINEAREA
					Chart.RealTimeMode=false;
					Chart.ChartType=0;
					Chart.PutSayaChart(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.FOUR_PRICE_MinuteArea),stockCode,0,0,stockCode,1,0);
					break;
				case 80:	//CF_MIN_BAR
				case 81:	//CF_MIN_LINE
					Chart.RealTimeMode=false;
					// Like the matching cases 45 and 46, these set ChartType to 0.
					Chart.ChartType=0;
					Chart.PutSayaChart(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.FOUR_PRICE_MinuteBar),stockCode,0,0,stockCode,1,0);
					break;
				case 49:	//BACK CHART
				case 82:	//BACK CHART
					Chart.RealTimeMode=false;
					Chart.ChartType=0;
					Chart.PutSayaChart(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.SAYA_SAME_BAR),stockCode,0,0,stockCode,1,0);
					break;
				// The technical types here are given as the raw numbers 5 and 20 rather than
				// VIEW_TYPE members. Both calls are registered before the single Reflect that
				// follows the switch.
				case 50:	//BAR + SMA (REAL_VALUE)
				case 123:	//VALUE
					Chart.RealTimeMode=false;
					Chart.ScreenType=1;
					Chart.PutTechnicalParameter(5,2,5,10,15,0,0);
					Chart.PutTechnicalParameter(20,3,1,0,0,0,0);
					break;
				case 75:	//REVISION3(Renendo)
					Chart.RealTimeMode=false;
					Chart.DateView = true;
					break;
				case 83:	//VolumeExclusively
				// This case keeps RealTimeMode on. The item selected in lstCItemCode decides
				// whether technical type 5 or VOLUME_ORIGI is set.
				Chart.ScreenType=1;
				if(lstCItemCode.Text == "ﾃﾞｰﾀ無し文字色")
				{
					Chart.PutTechnicalParameter(5,3,0,0,0,0,0);
				}
				else
				{
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.VOLUME_ORIGI),3,1,0,0,0,0);
				}
					break;
				case 89:	//SAMEPRICEBAR(DELL_GLOBAL)
					Chart.RealTimeMode=false;
					Chart.ChartType=0;
					// These two modes use a MASK_SAYA value with the three-series
					// PutSayaChartThree, passing stockCode in all three slots. The second switch
					// feeds them three series to match.
					Chart.PutSayaChartThree(Convert.ToInt16(DConstChartParameter.MASK_SAYA.MASK_NSAYA_SAME_BAR3),stockCode,0,0,stockCode,1,0,stockCode,2,199902);
					break;
				case 90:	//BACK BAR(DELL_GLOBAL)
					Chart.RealTimeMode=false;
					Chart.ChartType=0;
					Chart.PutSayaChartThree(Convert.ToInt16(DConstChartParameter.MASK_SAYA.MASK_NSAYA_SAME_CANDLE3),stockCode,0,0,stockCode,1,0,stockCode,2,199902);
					break;
				case 117:	//S_KENSHO
					Chart.RealTimeMode=false;
					// Only this mode sets the alert flash timing. It then adds the alert line
					// built from the A_type, A_mode and A_price fields, which are passed by
					// reference.
					Chart.AlertFlashInterval = 400;
					Chart.AlertFlashTime = 1000000;
					Chart.ChartType=Convert.ToInt16(DConstChartParameter.VIEW_TYPE.CANDLE);
					Chart.SetAlertLine(ref A_type,ref A_mode,ref A_price,2);
					break;
				case 118:	//Zイーホー曲線
				case 119:	//Zイーホー曲線　赤
				case 120:	//Zイーホー曲線　青
				case 121:	//Zイーホー曲線　赤と青　
					Chart.RealTimeMode=false;
					// These four codes share one setup. The chart code becomes "CONFIG@TKS", the
					// term is 30 and ChartType is the raw value 58.
					Chart.StockCode = "CONFIG@TKS";
					Chart.Term = 30;
					Chart.ScreenType = 1;
					Chart.ChartType = 58;
					Chart.PutTechnicalParameter(59,3,0,0,0,0,0);
					Chart.PutTechnicalParameter(5,2,5,10,15,0,0);
					// The first two parameter sets are reflected here. The set registered after
					// this Reflect, with type 0, is applied by the shared Reflect after the
					// switch.
					Chart.Reflect();
					Chart.PutTechnicalParameter(0,2,5,10,15,0,0);
					break;
				case 122:	//Simulate
					// In simulation mode, a candle chart with one bar overlay is set up.
					// SimulationMode is enabled before the PutSim calls that configure it.
					Chart.ChartType = Convert.ToInt16(DConstChartParameter.VIEW_TYPE.CANDLE);
					Chart.RealTimeMode=false;
					Chart.PutTechnicalParameter(Convert.ToInt16(DConstChartParameter.VIEW_TYPE.BAR),2,5,0,10,0,0);
					Chart.SimulationMode = true;
					Chart.PutSimType(5,2,0);
					Chart.PutSimType(6,2,0);
					Chart.PutSimParameter(1,5,5);
					Chart.PutSimDivide(true,5);
					break;
			}
			// This applies all settings from the first switch before any data is pushed. The
			// second switch depends on the chart already being in its final mode.
			Chart.Reflect();
			// The second switch chooses which field groups are sent for the mode. Modes with more
			// than one series push each one in turn, with a Reflect between pushes.
			switch(k_num) {
				case 122:	//Simulate
					// The selected item text chooses the numeric argument, 112 or 120. Every other
					// field passed is the same in both calls.
					switch(lstCItemCode.Text)
					{
						case "損切 Line(売)":
							Chart.SetRealFourPriceData(ref cm,ref ddd,ref dtt,ref openingPrice,ref highestPrice,ref lowestPrice,ref closingPrice,ref volume,ref dd,ref tt,112,stockCode,ref sayaTarget);
							break;
						default:
							Chart.SetRealFourPriceData(ref cm,ref ddd,ref dtt,ref openingPrice,ref highestPrice,ref lowestPrice,ref closingPrice,ref volume,ref dd,ref tt,120,stockCode,ref sayaTarget);
							break;
					}
					Chart.Reflect();
					break;
				case 28:	//LIFEBAR
				case 68:	//LIFEBAR
					// The life-bar data is loaded and reflected before the price data. This price
					// data uses cm2 and dd2, and dd2 fills two argument slots. Live updates are
					// re-enabled only after both loads.
					Chart.PutLifeBar(stockCode,ref lifeCm);
					Chart.Reflect();
					Chart.SetRealFourPriceData(ref cm2,ref dd2,ref dtt,ref openingPrice,ref highestPrice,ref lowestPrice,ref closingPrice,ref volume,ref dd2,ref tt,120,stockCode,ref sayaTarget);
					Chart.Reflect();
					Chart.RealTimeMode=true;
					break;
				// This list matches the single-series PutSayaChart cases of the first switch. Case
				// 37 and case 76 are not in it.
				case 38:	//SAY_CANDLE
				case 39:	//SAMEPRICE_CANDLE
				case 40:	//SAMEPRICE_0
				case 41:	//AC_DEV_BAR
				case 42:	//CF_DEV_BAR
				case 43:	//AC_DEV_AREA
				case 44:	//CF_DEV_AREA
				case 45:		//CF_MIN_BAR
				case 46:		//CF_MIN_LINE
				case 47:	//CF_MIN_BARAREA
				case 48:	//CF_MIN_LINEAREA
				case 49:	//BACK CHART
				case 77:	//SAMETIME
				case 78:	//AC_DEV_AREA
				case 79:	//CF_DEV_AREA
				case 80:		//CF_MIN_BAR
				case 81:		//CF_MIN_LINE
				case 82:	//BACK CHART
					// Two series are pushed: sayaTarget1 with the base price fields, then
					// sayaTarget2 with the fields ending in 3. The second is not reflected until
					// the final Reflect after the switch.
					Chart.SetRealFourPriceData(ref cm,ref ddd,ref dtt,ref openingPrice,ref highestPrice,ref lowestPrice,ref closingPrice,ref volume,ref dd,ref tt,120,stockCode,ref sayaTarget1);
					Chart.Reflect();
					Chart.SetRealFourPriceData(ref cm,ref ddd,ref dtt,ref openingPrice3,ref highestPrice3,ref lowestPrice3,ref closingPrice3,ref volume3,ref dd,ref tt,120,stockCode,ref sayaTarget2);
					break;
				// This mirrors the three-series setup. sayaTarget1, sayaTarget2 and sayaTarget3
				// receive the base, 2 and 3 price-field sets, and the third series also takes cm3.
				case 89:	//SAMEPRICEBAR(DELL_GLOBAL)
				case 90:	//BACK BAR(DELL_GLOBAL)
					Chart.SetRealFourPriceData(ref cm,ref ddd,ref dtt,ref openingPrice,ref highestPrice,ref lowestPrice,ref closingPrice,ref volume,ref dd,ref tt,120,stockCode,ref sayaTarget1);
					Chart.Reflect();
					Chart.SetRealFourPriceData(ref cm,ref ddd,ref dtt,ref openingPrice2,ref highestPrice2,ref lowestPrice2,ref closingPrice2,ref volume2,ref dd,ref tt,120,stockCode,ref sayaTarget2);
					Chart.Reflect();
					Chart.SetRealFourPriceData(ref cm3,ref ddd,ref dtt,ref openingPrice3,ref highestPrice3,ref lowestPrice3,ref closingPrice3,ref volume3,ref dd,ref tt,120,stockCode,ref sayaTarget3);
					break;
				case 29:	//SEASONTREND_30
				case 30:	//SEASONTREND_60
				case 31:	//SEASONTREND_90
				case 32:	//SEASONTREND_120
				case 33:	//SEASONTREND_150
				case 34:	//SEASONTREND_180
					// priceS fills all four leading price slots, and ddS and dttT1 are each passed
					// in more than one position.
					Chart.SetRealFourPriceData2(ref cmS,ref ddS,ref dttT1,ref priceS,ref priceS,ref priceS,ref priceS,ref openingPriceFT1,ref highestPriceFT1,ref lowestPriceFT1,ref closingPriceFT1,ref volumeT1,ref ddS,ref ttT1,ref ddS,ref dttT1,40,stockCode,ref sayaTargetT1);
					break;
				case 69:	//SEASONTREND_30	BAR
				case 70:	//SEASONTREND_60	BAR
				case 71:	//SEASONTREND_90	BAR
				case 72:	//SEASONTREND_120	BAR
				case 73:	//SEASONTREND_150	BAR
				case 74:	//SEASONTREND_180	BAR
					Chart.SetRealFourPriceData2(ref cmS,ref ddS,ref dttT1,ref priceS,ref priceS,ref priceS,ref priceS,ref openingPriceFT1,ref highestPriceFT1,ref lowestPriceFT1,ref closingPriceFT1,ref volumeT1,ref ddS,ref ttT1,ref ddS,ref dttT1,40,stockCode,ref sayaTargetT1);
					break;
				case 37:	//VIEW_CHART
				case 76:	//TICK_CHART
					// This is the only mode here that uses SetRealData. It sends one closing price
					// and matchVolume rather than a full four-price set.
					Chart.SetRealData(ref cm3,ref dtt,ref tt2,ref closingPrice,ref matchVolume,60);
					break;
				case 118:	//Zイーホー曲線
				case 119:	//Zイーホー曲線　赤
				case 120:	//Zイーホー曲線　青
				case 121:	//Zイーホー曲線　赤と青　
					// Seven series are pushed, one per count field cT1 to cT7, each with its own
					// closing price from closingPriceT1 to closingPriceT7. The first uses
					// stockCodeT1 and the FT1/volumeT1 fields, and the six after it share
					// stockCodeT2 with the FT2/volumeT2 fields. A Reflect follows each push.
					Chart.SetRealFourPriceData2(ref cT1,ref dddT1,ref dttT1,ref openingPriceT1,ref highestPriceT1,ref lowestPriceT1,ref closingPriceT1,ref openingPriceFT1,ref highestPriceFT1,ref lowestPriceFT1,ref closingPriceFT1,ref volumeT1,ref ddT1,ref ttT1,ref dddT1,ref dttT1,40,stockCodeT1,ref sayaTargetT1);
					Chart.Reflect();
					Chart.SetRealFourPriceData2(ref cT2,ref dddT1,ref dttT1,ref openingPriceT1,ref highestPriceT1,ref lowestPriceT1,ref closingPriceT2,ref openingPriceFT2,ref highestPriceFT2,ref lowestPriceFT2,ref closingPriceFT2,ref volumeT2,ref ddT1,ref ttT1,ref dddT1,ref dttT1,40,stockCodeT2,ref sayaTargetT1);
					Chart.Reflect();
					Chart.SetRealFourPriceData2(ref cT3,ref dddT1,ref dttT1,ref openingPriceT1,ref highestPriceT1,ref lowestPriceT1,ref closingPriceT3,ref openingPriceFT2,ref highestPriceFT2,ref lowestPriceFT2,ref closingPriceFT2,ref volumeT2,ref ddT1,ref ttT1,ref dddT1,ref dttT1,40,stockCodeT2,ref sayaTargetT1);
					Chart.Reflect();
					Chart.SetRealFourPriceData2(ref cT4,ref dddT1,ref dttT1,ref openingPriceT1,ref highestPriceT1,ref lowestPriceT1,ref closingPriceT4,ref openingPriceFT2,ref highestPriceFT2,ref lowestPriceFT2,ref closingPriceFT2,ref volumeT2,ref ddT1,ref ttT1,ref dddT1,ref dttT1,40,stockCodeT2,ref sayaTargetT1);
					Chart.Reflect();
					Chart.SetRealFourPriceData2(ref cT5,ref dddT1,ref dttT1,ref openingPriceT1,ref highestPriceT1,ref lowestPriceT1,ref closingPriceT5,ref openingPriceFT2,ref highestPriceFT2,ref lowestPriceFT2,ref closingPriceFT2,ref volumeT2,ref ddT1,ref ttT1,ref dddT1,ref dttT1,40,stockCodeT2,ref sayaTargetT1);
					Chart.Reflect();
					Chart.SetRealFourPriceData2(ref cT6,ref dddT1,ref dttT1,ref openingPriceT1,ref highestPriceT1,ref lowestPriceT1,ref closingPriceT6,ref openingPriceFT2,ref highestPriceFT2,ref lowestPriceFT2,ref closingPriceFT2,ref volumeT2,ref ddT1,ref ttT1,ref dddT1,ref dttT1,40,stockCodeT2,ref sayaTargetT1);
					Chart.Reflect();
					Chart.SetRealFourPriceData2(ref cT7,ref dddT1,ref dttT1,ref openingPriceT1,ref highestPriceT1,ref lowestPriceT1,ref closingPriceT7,ref openingPriceFT2,ref highestPriceFT2,ref lowestPriceFT2,ref closingPriceFT2,ref volumeT2,ref ddT1,ref ttT1,ref dddT1,ref dttT1,40,stockCodeT2,ref sayaTargetT1);
					Chart.Reflect();
					break;
				default:
					// When the selected item matches, closingPriceI replaces closingPrice. All
					// other fields are unchanged.
					switch(lstCItemCode.Text) {
						case "陰線(ﾘｱﾙ領域)":
							Chart.SetRealFourPriceData(ref cm,ref ddd,ref dtt,ref openingPrice,ref highestPrice,ref lowestPrice,ref closingPriceI,ref volume,ref dd,ref tt,120,stockCode,ref sayaTarget);
							break;
						default:
							Chart.SetRealFourPriceData(ref cm,ref ddd,ref dtt,ref openingPrice,ref highestPrice,ref lowestPrice,ref closingPrice,ref volume,ref dd,ref tt,120,stockCode,ref sayaTarget);
							break;
					}
					Chart.Reflect();
					// After the price data is reflected, the inner-factor fields are sent for the
					// same stockCode. This includes the self and store sale/buy values and
					// trendItems.
					Chart.SetRealInnerFactorData(ref cm,ref ddd,ref dtt,ref matchVolume,ref trendItems,ref selfSale,ref selfBuy,ref storeSale,ref storeBuy,ref dd,ref tt,120,stockCode);
					break;
			}
			// This final Reflect is the only one that applies the last push in several branches,
			// such as the second saya series and the inner-factor data.
			Chart.Reflect();
		}
	}
}
