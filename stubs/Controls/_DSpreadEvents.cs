// Stand-in for the event data and handler delegates of the spreadsheet grid ActiveX wrapper (AxFPSpread),
// the COM events _DSpreadEvents as raised by AxvaSpread. Rows and columns are 1-based (0 = header);
// keyCode is the Windows key code, shift the mask 1 Shift, 2 Ctrl, 4 Alt; button the mask 1 left,
// 2 right, 4 middle; x and y are pixels in the control's client area.
namespace AxFPSpread
{
	public delegate void _DSpreadEvents_ClickEventHandler(object sender, _DSpreadEvents_ClickEvent e);
	public delegate void _DSpreadEvents_DblClickEventHandler(object sender, _DSpreadEvents_DblClickEvent e);
	public delegate void _DSpreadEvents_KeyDownEventHandler(object sender, _DSpreadEvents_KeyDownEvent e);
	public delegate void _DSpreadEvents_KeyUpEventHandler(object sender, _DSpreadEvents_KeyUpEvent e);
	public delegate void _DSpreadEvents_LeaveRowEventHandler(object sender, _DSpreadEvents_LeaveRowEvent e);
	public delegate void _DSpreadEvents_MouseMoveEventHandler(object sender, _DSpreadEvents_MouseMoveEvent e);
	public delegate void _DSpreadEvents_MouseUpEventHandler(object sender, _DSpreadEvents_MouseUpEvent e);

	public class _DSpreadEvents_ClickEvent
	{
		public int col;
		public int row;

		public _DSpreadEvents_ClickEvent(int col, int row)
		{
			this.col = col;
			this.row = row;
		}
	}

	public class _DSpreadEvents_DblClickEvent
	{
		public int col;
		public int row;

		public _DSpreadEvents_DblClickEvent(int col, int row)
		{
			this.col = col;
			this.row = row;
		}
	}

	public class _DSpreadEvents_KeyDownEvent
	{
		public short keyCode;
		public short shift;

		public _DSpreadEvents_KeyDownEvent(short keyCode, short shift)
		{
			this.keyCode = keyCode;
			this.shift = shift;
		}
	}

	public class _DSpreadEvents_KeyUpEvent
	{
		public short keyCode;
		public short shift;

		public _DSpreadEvents_KeyUpEvent(short keyCode, short shift)
		{
			this.keyCode = keyCode;
			this.shift = shift;
		}
	}

	// the active row is about to move from row to newRow
	public class _DSpreadEvents_LeaveRowEvent
	{
		public int row;
		public int newRow;

		public _DSpreadEvents_LeaveRowEvent(int row, int newRow)
		{
			this.row = row;
			this.newRow = newRow;
		}
	}

	// the active cell is about to move from (col, row) to (newCol, newRow)
	public class _DSpreadEvents_LeaveCellEvent
	{
		public int col;
		public int row;
		public int newCol;
		public int newRow;

		public _DSpreadEvents_LeaveCellEvent(int col, int row, int newCol, int newRow)
		{
			this.col = col;
			this.row = row;
			this.newCol = newCol;
			this.newRow = newRow;
		}
	}

	public class _DSpreadEvents_MouseMoveEvent
	{
		public short button;
		public short shift;
		public int x;
		public int y;

		public _DSpreadEvents_MouseMoveEvent(short button, short shift, int x, int y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}

	public class _DSpreadEvents_MouseUpEvent
	{
		public short button;
		public short shift;
		public int x;
		public int y;

		public _DSpreadEvents_MouseUpEvent(short button, short shift, int x, int y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}
}
