/*
 * Looks up a stock's near and far contract months in the user database, sets a unit multiplier on
 * the chart for one stock or for each leg of a two-leg (saya) chart, and pushes a colour set onto
 * each draw layer the current chart type shows. SetUnitMagnification reads the chart's view type
 * and the form status. It keeps the last exchange string per leg in mExchange and mExchange2, then
 * calls ChangeUnit once for a single chart or twice for a saya chart. ChangeUnit holds the
 * UnitMode switch and the multiplier rule. ColorChange stores a copy of the colours, picks
 * draw-logic ids in two switches on the chart type, and ends with layers common to all views.
 */
using System;
using System.Web;
using System.Management;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using AxEvvaNix;
using Dorriren.Core;
using Dorriren.Profit;

namespace Dorriren.Profit
{
	public partial class DPfChartView : DChartView,IMasterUpdateable, IColorChangeable, IPrintable, ICopyable
	{
		#region 　メンバー変数

		//通貨単位倍率取得
		private string			mExchange		= "";
		/// <summary>
		/// Exchange string for the second leg of a saya chart. Like mExchange, it is only
		/// overwritten when the incoming stock code matches that leg, so a call for the other leg
		/// leaves the stored value in place and ChangeUnit keeps using it.
		/// </summary>
		private string			mExchange2		= "";

		#endregion 　メンバー変数

		#region 　ユーザーDB関連メソッド郡

		/// <summary>
		/// Reads the far and near contract months for one stock, looking only at stocks flagged for
		/// charting and not deleted. Both outs are set to "0" before the try, so callers get "0"
		/// for a missing row, a null column, a null connection or any exception. The return is true
		/// only when a row was read.
		/// </summary>
		protected bool GetContractMonth(string stockCode, out string near, out string far)
		{
			near = "0";
			far = "0";
			try
			{
				OleDbConnection SYACon = DSystemStatus.Instance.ADOConnectUserMDB();

				// Without a connection there is no lookup, and both months stay "0".
				if(SYACon == null)
					return false;

				OleDbCommand SYACom = SYACon.CreateCommand();

				// CI is the CONTRACT_INFO row with period_far_order = 1 and CINear the one with
				// period_near_order = 1. The left outer joins keep the stock row even when either
				// is absent, leaving that column null.
				SYACom.CommandText = 
					"Select CI.contract_month, "+
					"		CINear.contract_month "+
					"From ( STOCK_M AS ST Left outer Join "+
					"  (Select * " +
					"  From CONTRACT_INFO " +
					"  Where period_far_order = 1) As CI " +
					"  On ST.stock_code = CI.stock_code ) " +
					"   Left outer Join " +
					"  (Select * " +
					"  From CONTRACT_INFO " +
					"  Where period_near_order = 1) As CINear " +
					"  On ST.stock_code = CINear.stock_code" +
					" Where " +
					" ST.stock_code = ? " +
					" And ST.chart_flag = '1' " +
					" And (ST.delete_time Is null Or ST.delete_time = 0) ";
				// OleDb binds parameters by position to the ? marker, so the name is only a label.
				// A null code is sent as an empty string.
				SYACom.Parameters.AddWithValue("@stock_code", stockCode ?? "");

				OleDbDataReader dr  = SYACom.ExecuteReader();
				bool	bRtn	= false;
				// Only the first row is used. Column 0 is the far month and column 1 the near
				// month, the reverse of the out parameter order.
				if(dr.Read())
				{
					if(!dr.IsDBNull(0))
						far = dr.GetString(0);
					if(!dr.IsDBNull(1))
						near = dr.GetString(1);
					bRtn = true;
				}
				dr.Close();

				SYACon.Close();
				return bRtn;

			}
			catch
			{
				// Any failure in connecting, querying or reading ends here as false, with both
				// months still "0".
				return false;
			}
		}


		#endregion 　ユーザーDB関連メソッド郡

		#region　単位倍率変更
		/// <summary>
		/// Applies the unit multiplier for the given stock and exchange string. Saya-type charts
		/// (the listed chart type codes, or a saya form status) set each leg separately; any other
		/// chart sets one unit for its own stock and contract month.
		/// </summary>
		private void SetUnitMagnification(string stockCode, string exchange)
		{
			// FormStatus is cast to the base profit status here; the saya branch casts it again to
			// DPfChartSayaFormStatus.
			DPfChartFormStatus	pfFs = (DPfChartFormStatus)FormStatus;
			// Precision comes from the form status before any multiplier is applied.
			Chart.Precision	= pfFs.PlacesOfDecimals;

			//差し替えの場合
			if(Chart.ChartType == 257 || Chart.ChartType == 258 || Chart.ChartType == 513 || Chart.ChartType == 514 || Chart.ChartType == 2049 || Chart.ChartType == 2050 
				|| pfFs is DPfChartSayaFormStatus)
			{
				DPfChartSayaFormStatus	pfSayaFs = (DPfChartSayaFormStatus)pfFs;

				// Both checks run, so if the same code is configured for both legs, both exchange
				// fields get the new value. A code matching neither leg leaves both as they were.
				if( stockCode == pfSayaFs.UnitMagnificationStockCode )
					mExchange = exchange;
				if( stockCode == pfSayaFs.UnitMagnificationStockCode2 )
					mExchange2 = exchange;

				short	shChartType, shSyaType1, shSyaType2;
				int		shClot1, shClot2;
				string	strStockCode1, strStockCode2;

				// The chart itself reports the two legs, each as a stock code, a leg type and a
				// value passed on to ChangeUnit as cm.
				Chart.GetSayaChart(
					out shChartType, 
					out strStockCode1, out shSyaType1, out shClot1, 
					out strStockCode2, out shSyaType2, out shClot2);

				//差し替えが存在しない場合は1基準に
				if(shSyaType1 < 2)	
					shClot1	= shSyaType1;
				// Mirrors the first leg: a leg type below 2 replaces the reported value with the
				// type itself, so type 1 sends cm 1 and type 0 sends cm 0, whatever GetSayaChart
				// returned.
				if(shSyaType2 < 2)
					shClot2	= shSyaType2;
				
				//銘柄ごとの単位設定
				ChangeUnit(
					strStockCode1,
					shClot1,
					1,
					pfFs.UnitMagnification,
					mExchange,
					pfSayaFs.UnitMagnificationType);

				// Leg 2 uses the second multiplier, exchange and type. Leg 1 above takes its
				// multiplier from the base status and its type from the saya status. Each call
				// ends in Chart.Reflect, so the chart reflects twice on this path.
				ChangeUnit(
					strStockCode2,
					shClot2,
					2,
					pfSayaFs.UnitMagnification2,
					mExchange2,
					pfSayaFs.UnitMagnificationType2);
				
			}
			else
			{
				// Non-saya charts always take the new exchange, whatever stock code was passed,
				// and use sayaT 0 with the chart's own stock and contract month.
				mExchange = exchange;
				ChangeUnit(
					Chart.StockCode, 
					Chart.ContractMonth,
					0,
					pfFs.UnitMagnification,mExchange,
					pfFs.UnitMagnificationType);
			}

			// Attaches Chart_DrawEnd_UpdateEnd to the chart's DrawEnd event after the units are
			// set.
			Chart.DrawEnd += new AxEvvaNix._IChartEvents_DrawEndEventHandler(Chart_DrawEnd_UpdateEnd);
		}

		/// <summary>
		/// Computes the multiplier for one leg and sends it to the chart. It stays 1.0 unless the
		/// global UnitMode is on, the exchange string is neither empty nor "0", unitChange is
		/// neither 0 nor 1, and the type is 1; when all hold, the exchange is multiplied by
		/// unitChange. Example: exchange "100", unitChange 0.5, type 1 gives 50.0; the same with
		/// unitChange 1.0 gives 1.0, not 100.
		/// </summary>
		private void ChangeUnit(string stockCode, int cm, int sayaT, double unitChange, string exchange, int unitMagnificationType)
		{
			double unitMagnification = 1.0;
			
			if(mChartInterfaceCntrol.UnitMode)					//単位のグローバルオンオフ
			{
				if( exchange != "" && exchange != "0" 
					&& unitChange != 0.0 && unitChange != 1.0 
					&& unitMagnificationType == 1)		//相場情報が正しいことが大前提
				{
					unitMagnification = Convert.ToDouble(exchange) * unitChange;
				}
			}

			// The value is set and the chart reflected even when it is 1.0, so turning UnitMode
			// off puts each leg back to 1.0 on the next call.
			Chart.SetUnitMagnification(stockCode, cm, unitMagnification, sayaT);
			Chart.Reflect();
		}
		#endregion　単位倍率変更


		#region　　カラーチェンジ
		/// <summary>
		/// Applies a colour set to the draw layers of the current chart. The first switch handles
		/// the plain views, the second the other view types, and the layers after both switches are
		/// coloured for every type.
		/// </summary>
		public void ColorChange(DSetupColor setupcolor)
		{
			// Stores the Clone() result in mSetClr; the ChartColorChange calls below still read
			// setupcolor itself.
			mSetClr	= (DSetupColor)setupcolor.Clone();

			// 足種別のListbox設定
			short scharttype = Chart.ChartType; 

			switch(scharttype)
			{
				// CANDLE, LINE, SETSU and AVERAGE share the overlay and indicator handling below.
				// The inner switch only picks the main series key and id.
				case (short)(DConstChartParameter.VIEW_TYPE.CANDLE):
				case (short)(DConstChartParameter.VIEW_TYPE.LINE):
				case (short)(DConstChartParameter.VIEW_TYPE.SETSU):
				case (short)(DConstChartParameter.VIEW_TYPE.AVERAGE):
					switch(scharttype)
					{
						case (short)(DConstChartParameter.VIEW_TYPE.CANDLE):
							ChartColorChange(setupcolor, "rousoku", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE) );
							break;
						case (short)(DConstChartParameter.VIEW_TYPE.LINE):
							ChartColorChange(setupcolor, "oresen", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_LINE) );
							break;
						case (short)(DConstChartParameter.VIEW_TYPE.AVERAGE):
							ChartColorChange(setupcolor, "average", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_AVERAGE) );
							break;
						case (short)(DConstChartParameter.VIEW_TYPE.SETSU):
							ChartColorChange(setupcolor, "setsu", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SETSU) );
							break;
					}

					//フォームステータス取得
					DPfChartNormalFormStatus pfNormalFs = (DPfChartNormalFormStatus)FormStatus;

					//チャートパラメータにより場合分け　※indicatorパラメータにも使用可能
					//短期
					switch( pfNormalFs.ChartPlusParameter.ChartType )
					{
						// The overlay type comes from ChartPlusParameter, with FormStatus cast to
						// a normal status. BAR maps to the sma key and DLID_SMA, and a type not
						// listed gets no overlay colour. The two indicator calls after this switch
						// run for all four plain views.
						case DConstChartParameter.VIEW_TYPE.BAR :
							ChartColorChange(setupcolor, "sma", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SMA));
							break;
						case DConstChartParameter.VIEW_TYPE.SMA_HL2 :
							ChartColorChange(setupcolor, "sma_hl2", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SMA_HL2));
							break;
						case DConstChartParameter.VIEW_TYPE.ESMA :
							ChartColorChange(setupcolor, "esma", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_ESMA));
							break;
						case DConstChartParameter.VIEW_TYPE.ICHIMOKU :
							ChartColorChange(setupcolor, "ichimoku", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_ICHIMOKU));
							break;
						case DConstChartParameter.VIEW_TYPE.BOLLINGER :
							ChartColorChange(setupcolor, "bollinger", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_BOLLINGER));
							break;
						case DConstChartParameter.VIEW_TYPE.ENVELOPE :
							ChartColorChange(setupcolor, "envelope", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_ENVELOPE));
							break;
						case DConstChartParameter.VIEW_TYPE.PARABOLIC :
							ChartColorChange(setupcolor, "parabolic", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_PARABOLIC));
							break;
						case DConstChartParameter.VIEW_TYPE.VOLDIST :
							ChartColorChange(setupcolor, "voldist", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_VOLDIST));
							break;
					}
					//中期
					IndicatorColorChange( pfNormalFs.IndicatorParameter1.ChartType , setupcolor);
					//長期
					IndicatorColorChange( pfNormalFs.IndicatorParameter2.ChartType , setupcolor);
					break;
			}

			// Second pass on the same chart type, for views with their own grid layers; most cases
			// pair a series key with its matching _grid key.
			switch(scharttype)
			{
				case (int)(DConstChartParameter.VIEW_TYPE.LIFE_BAR):
					ChartColorChange(setupcolor, "lifebar", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_LIFEBAR) );
					ChartColorChange(setupcolor, "lifebar_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_LIFEBAR) );
					break;
				case (int)(DConstChartParameter.VIEW_TYPE.PANDF_PRICE):
					ChartColorChange(setupcolor, "pandf_price", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_PANDF_PRICE) );
					ChartColorChange(setupcolor, "pandf_price_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_PANDF_PRICE) );
					break;
				case (int)(DConstChartParameter.VIEW_TYPE.PANDF_RATIO):
					ChartColorChange(setupcolor, "pandf_ratio", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_PANDF_RATIO) );
					ChartColorChange(setupcolor, "pandf_ratio_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_PANDF_RATIO) );
					break;
				case (int)(DConstChartParameter.VIEW_TYPE.NEWPRICE):
					ChartColorChange(setupcolor, "newprice", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_NEWPRICE) );
					ChartColorChange(setupcolor, "newprice_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_NEWPRICE) );
					break;
				case (int)(DConstChartParameter.VIEW_TYPE.SEASONTREND):

					ChartColorChange(setupcolor, "seasontrend1", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND1) );
					ChartColorChange(setupcolor, "seasontrend2", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND2) );
					ChartColorChange(setupcolor, "seasontrend3", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND3) );
					ChartColorChange(setupcolor, "seasontrend4", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND4) );
					ChartColorChange(setupcolor, "seasontrend5", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND5) );
					ChartColorChange(setupcolor, "seasontrend6", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND6) );

					ChartColorChange(setupcolor, "seasontrend1_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND1));
					ChartColorChange(setupcolor, "seasontrend2_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND2));
					ChartColorChange(setupcolor, "seasontrend3_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND3));
					ChartColorChange(setupcolor, "seasontrend4_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND4));
					ChartColorChange(setupcolor, "seasontrend5_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND5));
					ChartColorChange(setupcolor, "seasontrend6_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND6));
					break;

				// Saya single views follow the plain-view pattern: main series, overlay, then two
				// indicators, all read from the saya form status. The line and average variants
				// reuse the saya_candle_grid key and grid id.
				case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_CANDLE :
				case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_LINE :
				case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_AVERAGE :

					switch(scharttype)
					{
						case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_CANDLE :
							ChartColorChange(setupcolor, "saya_candle", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_CANDLE) );
							ChartColorChange(setupcolor, "saya_candle_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_CANDLE) );
							break;
						case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_LINE :
							ChartColorChange(setupcolor, "saya_line", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_LINE) );
							ChartColorChange(setupcolor, "saya_candle_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_CANDLE) );
							break;
						case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_AVERAGE :
							ChartColorChange(setupcolor, "saya_average", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_AVERAGE) );
							ChartColorChange(setupcolor, "saya_candle_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_CANDLE) );
							break;
					}

					//フォームステータス取得
					DPfChartSayaFormStatus pfSayaFs = (DPfChartSayaFormStatus)FormStatus;

					//チャートパラメータにより場合分け　※indicatorパラメータにも使用可能
					//short期
					switch( pfSayaFs.ChartPlusParameter.ChartType )
					{
						// Same overlay mapping as for the plain views, read from the saya status
						// instead.
						case DConstChartParameter.VIEW_TYPE.BAR :
							ChartColorChange(setupcolor, "sma", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SMA));
							break;
						case DConstChartParameter.VIEW_TYPE.SMA_HL2 :
							ChartColorChange(setupcolor, "sma_hl2", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SMA_HL2));
							break;
						case DConstChartParameter.VIEW_TYPE.ESMA :
							ChartColorChange(setupcolor, "esma", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_ESMA));
							break;
						case DConstChartParameter.VIEW_TYPE.ICHIMOKU :
							ChartColorChange(setupcolor, "ichimoku", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_ICHIMOKU));
							break;
						case DConstChartParameter.VIEW_TYPE.BOLLINGER :
							ChartColorChange(setupcolor, "bollinger", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_BOLLINGER));
							break;
						case DConstChartParameter.VIEW_TYPE.ENVELOPE :
							ChartColorChange(setupcolor, "envelope", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_ENVELOPE));
							break;
						case DConstChartParameter.VIEW_TYPE.PARABOLIC :
							ChartColorChange(setupcolor, "parabolic", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_PARABOLIC));
							break;
						case DConstChartParameter.VIEW_TYPE.VOLDIST :
							ChartColorChange(setupcolor, "voldist", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_VOLDIST));
							break;
					}
					//中期
					IndicatorColorChange( pfSayaFs.IndicatorParameter1.ChartType , setupcolor);
					//長期
					IndicatorColorChange( pfSayaFs.IndicatorParameter2.ChartType , setupcolor);


					break;
					
				// The three same-view candle variants share one set: two candle series, their two
				// grids, and the bar with its grid.
				case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_SAME_CANDLE:
				case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_SAME_CANDLE2:
				case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_SAME_CANDLE3:
					ChartColorChange(setupcolor, "saya_sameview_candle1", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE1) );
					ChartColorChange(setupcolor, "saya_sameview_candle2", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE2) );
					ChartColorChange(setupcolor, "saya_sameview1_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME1));
					ChartColorChange(setupcolor, "saya_sameview2_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME2));
					ChartColorChange(setupcolor, "saya_same_bar", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAME_BAR));
					ChartColorChange(setupcolor, "saya_same_bar_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME_BAR));
					break;
				case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_SAME_LINE:
				case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_SAME_LINE2:
				case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_SAME_LINE3:
					ChartColorChange(setupcolor, "saya_sameview_line1", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE1) );
					ChartColorChange(setupcolor, "saya_sameview_line2", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE2) );
					ChartColorChange(setupcolor, "saya_sameview1_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME1));
					ChartColorChange(setupcolor, "saya_sameview2_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME2));
					ChartColorChange(setupcolor, "saya_same_bar", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAME_BAR));
					ChartColorChange(setupcolor, "saya_same_bar_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME_BAR));
					break;
				// Three-view types add a third series under the saya_threeview_line key, for both
				// candle and line, and colour no bar layer.
				case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_THREE_CANDLE:
					ChartColorChange(setupcolor, "saya_sameview_candle1", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE1) );
					ChartColorChange(setupcolor, "saya_sameview_candle2", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE2) );
					ChartColorChange(setupcolor, "saya_threeview_line", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE3) );
					ChartColorChange(setupcolor, "saya_sameview1_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME1));
					ChartColorChange(setupcolor, "saya_sameview2_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME2));
					break;
				case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_THREE_LINE:
					ChartColorChange(setupcolor, "saya_sameview_line1", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE1) );
					ChartColorChange(setupcolor, "saya_sameview_line2", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE2) );
					ChartColorChange(setupcolor, "saya_threeview_line", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE3) );
					ChartColorChange(setupcolor, "saya_sameview1_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME1));
					ChartColorChange(setupcolor, "saya_sameview2_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME2));
					break;
				// Both two-view variants colour up and down candles, up and down lines, and the up
				// and down grids.
				case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_TWO:
				case (short)DConstChartParameter.VIEW_TYPE.NEW_SAYA_TWO2:
					ChartColorChange(setupcolor, "saya_twoview_candle_up", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOCANDLE1) );
					ChartColorChange(setupcolor, "saya_twoview_candle_down", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOCANDLE2) );
					ChartColorChange(setupcolor, "saya_twoview_line_up", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOLINE1) );
					ChartColorChange(setupcolor, "saya_twoview_line_down", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOLINE2) );
					ChartColorChange(setupcolor, "saya_twoview_up_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_TWO1) );
					ChartColorChange(setupcolor, "saya_twoview_down_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_TWO2) );
					break;
				// Both tenkawa types colour the candle and line layers and both their grids,
				// whichever of the two is shown.
				case (short)DConstChartParameter.VIEW_TYPE.TENKAWA_CANDLE:
				case (short)DConstChartParameter.VIEW_TYPE.TENKAWA_LINE:
					ChartColorChange(setupcolor, "tenkawa_candle", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_TENKAWA_CANDLE) );
					ChartColorChange(setupcolor, "tenkawa_line", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_TENKAWA_LINE) );
					ChartColorChange(setupcolor, "tenkawa_candle_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_TENKAWA_CANDLE) );
					ChartColorChange(setupcolor, "tenkawa_line_grid", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_TENKAWA_LINE) );
					break;
			} 

			//	表示
			ChartColorChange(setupcolor, "chart_grid", 50 );
			// These common layers, chart_grid above included, use literal draw-logic ids rather
			// than DRAWLOGIC_ID members; alart and sim use the constants.
			ChartColorChange(setupcolor, "date_grid", 75 );
			ChartColorChange(setupcolor, "grid", 83 );
			ChartColorChange(setupcolor, "trend_line", 35 );
			ChartColorChange(setupcolor, "alart", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_ALERT_LINE) );

			ChartColorChange(setupcolor, "sim", Convert.ToInt16((int)DConstChartParameter.DRAWLOGIC_ID.DLID_SIM) );

			// Runs only after every layer colour above is set. SetColorChartPVSmp and
			// PLColorChange are called for every chart type.
			SetColorChartPVSmp();

			PLColorChange();
		}
		#endregion　　カラーチェンジ
	}
}
