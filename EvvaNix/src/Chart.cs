using System.Runtime.InteropServices;

namespace EvvaNix
{
	// The coclass interface of the chart control: IChart with its events, created as ChartClass.
	[ComImport]
	[Guid("7A50E810-E69A-4082-9ECB-5D14A2C3F503")]
	[CoClass(typeof(ChartClass))]
	public interface Chart : IChart, _IChartEvents_Event
	{
	}
}
