/*
 * Receives chart events through the _IChartEvents interface and passes each one to the matching
 * delegate field. Callers subscribe by setting those fields. An event whose field is null is
 * ignored.
 */
using System.Runtime.InteropServices;
namespace EvvaNix
{
	/// <summary>
	/// ClassInterfaceType.None means COM sees only the _IChartEvents implementation, with no
	/// generated class interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class _IChartEvents_SinkHelper : _IChartEvents
	{
		public _IChartEvents_ChartRMenuSelectedEventHandler m_ChartRMenuSelectedDelegate;

		public _IChartEvents_DrawEndEventHandler m_DrawEndDelegate;

		public _IChartEvents_ChartRButtonClickEventHandler m_ChartRButtonClickDelegate;

		public int m_dwCookie;

		public void ChartRMenuSelected(int a, string b, double c)
		{
			// Without the null check, an event with no handler would throw NullReferenceException.
			if (m_ChartRMenuSelectedDelegate != null)
			{
				m_ChartRMenuSelectedDelegate(a, b, c);
			}
		}

		public void DrawEnd(int a)
		{
			if (m_DrawEndDelegate != null)
			{
				m_DrawEndDelegate(a);
			}
		}

		public void ChartRButtonClick(double a, double b)
		{
			if (m_ChartRButtonClickDelegate != null)
			{
				m_ChartRButtonClickDelegate(a, b);
			}
		}

		internal _IChartEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ChartRMenuSelectedDelegate = null;
			m_DrawEndDelegate = null;
			m_ChartRButtonClickDelegate = null;
		}
	}
}
