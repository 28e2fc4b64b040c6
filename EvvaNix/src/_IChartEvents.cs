using System.Runtime.InteropServices;

namespace EvvaNix
{
	// The chart control's event (source) interface; its IID is the one _IChartEvents_EventProvider looks up.
	[ComImport]
	[Guid("DA237408-7DB1-4E8F-946B-4B375BC30B90")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(4096)]
	public interface _IChartEvents
	{
		[DispId(1)]
		void ChartRMenuSelected(int a, string b, double c);

		[DispId(2)]
		void DrawEnd(int a);

		[DispId(3)]
		void ChartRButtonClick(double a, double b);
	}

	public delegate void _IChartEvents_ChartRMenuSelectedEventHandler(int a, string b, double c);

	public delegate void _IChartEvents_DrawEndEventHandler(int a);

	public delegate void _IChartEvents_ChartRButtonClickEventHandler(double a, double b);
}
