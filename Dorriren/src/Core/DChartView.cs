/*
 * Base form for chart views: it passes the form status through to DView and maps each chart period
 * value to its display label.
 */
namespace Dorriren.Core
{
	/// <summary>
	/// チャートFormクラスのベース
	/// </summary>
	public class DChartView : DView
	{
		public DChartView() : base() { }
		public DChartView( DFormStatus fstatus ) : base( fstatus ) { }

		//
		public string GetRequestPriceTypeString( DConstChartParameter.FOUR_PRICE_TYPE type )
		{
			// Each listed FOUR_PRICE_TYPE gets its own label, and any value not listed falls back
			// to "1-Day", so such a value yields the same text as DAY1.
			switch( type ) {
				case DConstChartParameter.FOUR_PRICE_TYPE.TICK :
					return "tick" ;
				case DConstChartParameter.FOUR_PRICE_TYPE.MIN1 :
					return "1-Min" ;
				case DConstChartParameter.FOUR_PRICE_TYPE.MIN5 :
					return "5-Min" ;
				case DConstChartParameter.FOUR_PRICE_TYPE.HOUR1 :
					return "1-Hour" ;
				case DConstChartParameter.FOUR_PRICE_TYPE.SETSU1 :
					return "1-Setsu" ;
				case DConstChartParameter.FOUR_PRICE_TYPE.DAY1 :
					return "1-Day" ;
				case DConstChartParameter.FOUR_PRICE_TYPE.WEEK1 :
					return "1-Week" ;
				case DConstChartParameter.FOUR_PRICE_TYPE.MONTH1 :
					return "1-Month" ;
				case DConstChartParameter.FOUR_PRICE_TYPE.MIN15 :
					return "15-Min" ;
				case DConstChartParameter.FOUR_PRICE_TYPE.MIN30 :
					return "30-Min" ;
				case DConstChartParameter.FOUR_PRICE_TYPE.HOUR2 :
					return "2-Hour" ;
				case DConstChartParameter.FOUR_PRICE_TYPE.HOUR4 :
					return "4-Hour" ;
				default:
					return "1-Day" ;
			}
		}
	}
}
