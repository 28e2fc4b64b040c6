using System.Runtime.InteropServices;

namespace EvvaNix
{
	// The events of _IChartEvents as .NET events; _IChartEvents_EventProvider implements them.
	[ComVisible(false)]
	[ComEventInterface(typeof(_IChartEvents), typeof(_IChartEvents_EventProvider))]
	[TypeLibType(16)]
	public interface _IChartEvents_Event
	{
		event _IChartEvents_ChartRMenuSelectedEventHandler ChartRMenuSelected;

		event _IChartEvents_DrawEndEventHandler DrawEnd;

		event _IChartEvents_ChartRButtonClickEventHandler ChartRButtonClick;
	}
}
