// Stand-in for a COM connection point of the downloader control (stubs/Downloader/Communicator.cs): the sinks
// advised for one event interface, by cookie, in managed code.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace StubDownloader
{
	internal class ConnectionPoint : IConnectionPoint
	{
		private readonly IConnectionPointContainer mContainer;
		private readonly Type mInterface;
		private readonly Dictionary<int, object> mSinks = new Dictionary<int, object>();
		private int mLastCookie;

		internal ConnectionPoint(IConnectionPointContainer container, Type eventInterface)
		{
			mContainer = container;
			mInterface = eventInterface;
		}

		internal Type Interface
		{
			get { return mInterface; }
		}

		/// <summary>
		/// The sinks connected now, in the order they were advised.
		/// </summary>
		internal object[] Sinks()
		{
			lock (mSinks)
			{
				object[] sinks = new object[mSinks.Count];
				mSinks.Values.CopyTo(sinks, 0);
				return sinks;
			}
		}

		public void GetConnectionInterface(out Guid iid)
		{
			iid = mInterface.GUID;
		}

		public void GetConnectionPointContainer(out IConnectionPointContainer container)
		{
			container = mContainer;
		}

		public void Advise(object sink, out int cookie)
		{
			// CONNECT_E_CANNOTCONNECT: the sink does not implement the event interface.
			if (!mInterface.IsInstanceOfType(sink))
			{
				throw new COMException("The sink does not implement " + mInterface.FullName + ".", unchecked((int) 0x80040202));
			}
			lock (mSinks)
			{
				cookie = ++mLastCookie;
				mSinks.Add(cookie, sink);
			}
		}

		public void Unadvise(int cookie)
		{
			lock (mSinks)
			{
				// CONNECT_E_NOCONNECTION: no sink holds this cookie.
				if (!mSinks.Remove(cookie))
				{
					throw new COMException("No connection for cookie " + cookie + ".", unchecked((int) 0x80040200));
				}
			}
		}

		public void EnumConnections(out IEnumConnections connections)
		{
			// E_NOTIMPL, as a control may answer: nothing here enumerates the connections.
			throw new NotImplementedException();
		}
	}
}
