namespace EvvaNix
{
	// The interface events of _IChartEvents_Event, handed on to the provider's add_/remove_ methods.
	internal sealed partial class _IChartEvents_EventProvider
	{
		event _IChartEvents_ChartRMenuSelectedEventHandler _IChartEvents_Event.ChartRMenuSelected
		{
			add { add_ChartRMenuSelected(value); }
			remove { remove_ChartRMenuSelected(value); }
		}

		event _IChartEvents_DrawEndEventHandler _IChartEvents_Event.DrawEnd
		{
			add { add_DrawEnd(value); }
			remove { remove_DrawEnd(value); }
		}

		event _IChartEvents_ChartRButtonClickEventHandler _IChartEvents_Event.ChartRButtonClick
		{
			add { add_ChartRButtonClick(value); }
			remove { remove_ChartRButtonClick(value); }
		}
	}
}
