/*
 * Wraps a COM ActiveX control as a Windows Forms control by deriving from AxHost, and forwards
 * property and method calls to the control's ICommunicator interface. AxHost calls
 * AttachInterfaces to fetch that interface into ocx. CreateSink then registers a multicaster
 * object as the control's event sink through a connection point, and DetachSink later disconnects
 * it. Events reach .NET subscribers through the internal RaiseOn methods, each carrying one of the
 * argument classes declared after the control. Every forwarding member checks ocx first, so none
 * of them work until the hosted control exists and the cast has succeeded.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Windows.Forms;
using System.ComponentModel;

namespace AxGXDLLib
{
	/// <summary>
	/// The Clsid attribute carries the same GUID that the constructor passes to AxHost, which uses
	/// it to create the hosted control. DefaultEvent makes ReceiveEnd the event a designer wires up
	/// by default.
	/// </summary>
	[DefaultEvent("ReceiveEnd"),
	AxHost.Clsid("{094af93b-2866-4d3c-b1bc-3ff4424cab2c}"),
	DesignTimeVisible(true)]
	public class AxCommunicator : AxHost
	{
		/// <summary>
		/// Null until AttachInterfaces succeeds; while it stays null, each forwarding member throws
		/// InvalidActiveXStateException instead of calling the control.
		/// </summary>
		private GXDLLib.ICommunicator ocx = null;
		private AxGXDLLib.AxCommunicatorEventMulticaster eventMulticaster = null;
		/// <summary>
		/// Kept as a field so the connection made in CreateSink stays referenced until DetachSink
		/// disconnects it.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie = null;

		public AxCommunicator() : base("094af93b-2866-4d3c-b1bc-3ff4424cab2c")
		{
		}

		/// <summary>
		/// Write-only: there is no getter, Browsable(false) hides it from the property grid, and
		/// Hidden keeps the designer from serializing it, so it can only be set from code at run
		/// time.
		/// </summary>
		[DispId(6),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		virtual public string AppPath
		{
			set
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("AppPath", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.AppPath = value;
			}
		}

		/// <summary>
		/// Unlike the two path properties, this one is readable and shown in the property grid, but
		/// Hidden still keeps a value chosen there out of the designer-generated code.
		/// </summary>
		[DispId(7),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		virtual public short ClientMode
		{
			get
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("ClientMode", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.ClientMode;
			}
			set
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("ClientMode", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.ClientMode = value;
			}
		}

		[DispId(10),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		virtual public string CDPath
		{
			set
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("CDPath", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.CDPath = value;
			}
		}

		public event _ICommunicatorEvents_ProgressUncompressEventHandler ProgressUncompress;

		public event _ICommunicatorEvents_UncompressListEventHandler UncompressList;

		public event _ICommunicatorEvents_ProgressInsertEventHandler ProgressInsert;

		public event _ICommunicatorEvents_ProgressDownloadEventHandler ProgressDownload;

		public event _ICommunicatorEvents_ReceiveListEventHandler ReceiveList;

		public event _ICommunicatorEvents_ReceiveEndEventHandler ReceiveEnd;

		/// <summary>
		/// The arguments are typed as object and passed through unchecked, as every method here
		/// does with its arguments.
		/// </summary>
		virtual public void RestoreData(object stockCode, object version)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("RestoreData", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.RestoreData(stockCode, version);
	}

		virtual public void DeleteData(object stockCode)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("DeleteData", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.DeleteData(stockCode);
	}

		virtual public void Cancel()
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("Cancel", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.Cancel();
		}

		/// <summary>
		/// The port is a short, so no value above 32767 can be passed.
		/// </summary>
		virtual public void SetDataServer(string dataServer, string dataPath, short dataPort)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("SetDataServer", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.SetDataServer(dataServer, dataPath, dataPort);
	}

		virtual public void SetListServer(string listServer, string listPath, short listPort)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("SetListServer", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.SetListServer(listServer, listPath, listPort);
	}

		virtual public void RequestData(object fileName, object occurTime, int fileCount)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("RequestData", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.RequestData(fileName, occurTime, fileCount);
	}

		virtual public void RequestList(short timingFlg, int lastDate, bool silentFlg)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("RequestList", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.RequestList(timingFlg, lastDate, silentFlg);
        }

        /// <summary>
        /// 内部メソッド。ActiveX のイベントに結び付いている
        /// デリゲートを作成する。
        /// </summary>
		protected override void CreateSink()
		{
			// Any failure here is swallowed. That leaves eventMulticaster or cookie null, so the
			// control raises no events, and DetachSink's Disconnect call then fails and is
			// discarded.
			try
			{
				eventMulticaster = new AxCommunicatorEventMulticaster(this);
				// Connects the sink to the control's _ICommunicatorEvents connection point through
				// ocx, so AttachInterfaces must already have set ocx.
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(GXDLLib._ICommunicatorEvents));
			}
			catch (System.Exception ex)
			{
			}
		}

/// <summary>
/// 内部メソッド。ActiveX のデリゲートの増殖防止
/// </summary>

		protected override void DetachSink()
		{
			try
			{
				// Breaking the connection makes the COM control drop its reference to the sink
				// object.
				cookie.Disconnect();
			}
			catch (System.Exception ex)
			{
			}
		}

	/// <summary>
	/// 内部メソッド。コントロールのインターフェイスが
	/// 有効になった後でそれへの参照を作成する
	/// </summary>
	protected override void AttachInterfaces()
		{
			try
			{
				// GetOcx returns the underlying COM object; if the cast to ICommunicator fails,
				// the exception is discarded and ocx stays null.
				ocx = (GXDLLib.ICommunicator) GetOcx();
			}
			catch (System.Exception ex)
			{
			}
		}

		/// <summary>
		/// The null test skips raising when no handler is subscribed, because invoking a null
		/// delegate throws NullReferenceException; the other RaiseOn methods follow the same
		/// pattern.
		/// </summary>
		internal void RaiseOnProgressUncompress(object sender, _ICommunicatorEvents_ProgressUncompressEvent e)
		{
			if (ProgressUncompress != null)
				ProgressUncompress(sender, e);
		}

		internal void RaiseOnUncompressList(object sender, _ICommunicatorEvents_UncompressListEvent e)
		{
			if (UncompressList != null)
				UncompressList(sender, e);
		}

		internal void RaiseOnProgressInsert(object sender, _ICommunicatorEvents_ProgressInsertEvent e)
		{
			if (ProgressInsert != null)
				ProgressInsert(sender, e);
		}

		internal void RaiseOnProgressDownload(object sender, _ICommunicatorEvents_ProgressDownloadEvent e)
		{
			if (ProgressDownload != null)
				ProgressDownload(sender, e);
		}

		internal void RaiseOnReceiveList(object sender, _ICommunicatorEvents_ReceiveListEvent e)
		{
			if (ReceiveList != null)
				ReceiveList(sender, e);
		}

		internal void RaiseOnReceiveEnd(object sender, _ICommunicatorEvents_ReceiveEndEvent e)
		{
			if (ReceiveEnd != null)
				ReceiveEnd(sender, e);
		}

}

	/// <summary>
	/// Carries the UncompressList event's data in public fields, each assigned once by the
	/// constructor; the arrays are stored by reference.
	/// </summary>
	public class _ICommunicatorEvents_UncompressListEvent
	{

		public Array fileName;

		public Array fileSize;

		public _ICommunicatorEvents_UncompressListEvent(Array fileName, Array fileSize)
		{
			this.fileName = fileName;
			this.fileSize = fileSize;
		}
	}

	/// <summary>
	/// Unlike the list events, the progress events carry scalar values. fileSize and progressSize
	/// are int, so neither can exceed 2,147,483,647.
	/// </summary>
	public class _ICommunicatorEvents_ProgressInsertEvent
	{

		public string fileName;

		public string tableName;

		public int fileSize;

		public int progressSize;

		public _ICommunicatorEvents_ProgressInsertEvent(string fileName, string tableName, int fileSize, int progressSize)
		{
			this.fileName = fileName;
			this.tableName = tableName;
			this.fileSize = fileSize;
			this.progressSize = progressSize;
		}
	}

	public class _ICommunicatorEvents_ProgressDownloadEvent
	{

		public string fileName;

		public int fileSize;

		public int progressSize;

		public _ICommunicatorEvents_ProgressDownloadEvent(string fileName, int fileSize, int progressSize)
		{
			this.fileName = fileName;
			this.fileSize = fileSize;
			this.progressSize = progressSize;
		}
	}

	/// <summary>
	/// Holds five arrays for a ReceiveList event, stored by reference; nothing here checks that
	/// their lengths agree.
	/// </summary>
	public class _ICommunicatorEvents_ReceiveListEvent
	{

		public Array fileName;

		public Array timingFlg;

		public Array occurTime;

		public Array fileSize;

		public Array insertTime;

		public _ICommunicatorEvents_ReceiveListEvent(Array fileName, Array timingFlg, Array occurTime, Array fileSize, Array insertTime)
		{
			this.fileName = fileName;
			this.timingFlg = timingFlg;
			this.occurTime = occurTime;
			this.fileSize = fileSize;
			this.insertTime = insertTime;
		}
	}

	/// <summary>
	/// Holds the response string delivered with ReceiveEnd, the control's default event.
	/// </summary>
	public class _ICommunicatorEvents_ReceiveEndEvent
	{

		public string response;

		public _ICommunicatorEvents_ReceiveEndEvent(string response)
		{
			this.response = response;
		}
	}

	/// <summary>
	/// These delegates take a plain object sender and an argument class that does not derive from
	/// EventArgs, matching the signatures of the RaiseOn methods.
	/// </summary>
	public delegate void _ICommunicatorEvents_ProgressDownloadEventHandler(object sender, _ICommunicatorEvents_ProgressDownloadEvent e);

	public delegate void _ICommunicatorEvents_ProgressInsertEventHandler(object sender, _ICommunicatorEvents_ProgressInsertEvent e);

	public delegate void _ICommunicatorEvents_ProgressUncompressEventHandler(object sender, _ICommunicatorEvents_ProgressUncompressEvent e);

	public delegate void _ICommunicatorEvents_ReceiveEndEventHandler(object sender, _ICommunicatorEvents_ReceiveEndEvent e);

	public delegate void _ICommunicatorEvents_ReceiveListEventHandler(object sender, _ICommunicatorEvents_ReceiveListEvent e);

	public delegate void _ICommunicatorEvents_UncompressListEventHandler(object sender, _ICommunicatorEvents_UncompressListEvent e);
}
