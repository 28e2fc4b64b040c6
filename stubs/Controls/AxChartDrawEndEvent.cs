// Stand-in for the DrawEnd event data of the chart ActiveX wrapper (AxEvvaNix): the COM event
// _IChartEvents.DrawEnd(int a) as raised by AxChart.
namespace AxEvvaNix
{
	public delegate void _IChartEvents_DrawEndEventHandler(object sender, _IChartEvents_DrawEndEvent e);

	public class _IChartEvents_DrawEndEvent
	{
		public int a;

		public _IChartEvents_DrawEndEvent(int a)
		{
			this.a = a;
		}
	}
}
