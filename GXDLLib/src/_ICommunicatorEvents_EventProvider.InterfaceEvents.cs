using System;
using System.Runtime.InteropServices;

namespace GXDLLib
{
    internal sealed partial class _ICommunicatorEvents_EventProvider
    {
        // The interface events of _ICommunicatorEvents_Event, handed on to the add_/remove_ methods.
        event _ICommunicatorEvents_ProgressUncompressEventHandler _ICommunicatorEvents_Event.ProgressUncompress
        {
            add { add_ProgressUncompress(value); }
            remove { remove_ProgressUncompress(value); }
        }

        event _ICommunicatorEvents_UncompressListEventHandler _ICommunicatorEvents_Event.UncompressList
        {
            add { add_UncompressList(value); }
            remove { remove_UncompressList(value); }
        }

        event _ICommunicatorEvents_ProgressInsertEventHandler _ICommunicatorEvents_Event.ProgressInsert
        {
            add { add_ProgressInsert(value); }
            remove { remove_ProgressInsert(value); }
        }

        event _ICommunicatorEvents_ProgressDownloadEventHandler _ICommunicatorEvents_Event.ProgressDownload
        {
            add { add_ProgressDownload(value); }
            remove { remove_ProgressDownload(value); }
        }

        event _ICommunicatorEvents_ReceiveListEventHandler _ICommunicatorEvents_Event.ReceiveList
        {
            add { add_ReceiveList(value); }
            remove { remove_ReceiveList(value); }
        }

        event _ICommunicatorEvents_ReceiveEndEventHandler _ICommunicatorEvents_Event.ReceiveEnd
        {
            add { add_ReceiveEnd(value); }
            remove { remove_ReceiveEnd(value); }
        }

        /// <summary>
        /// The cleanup Dispose runs: every sink still connected is unadvised and the connection point is
        /// released. C# allows no override of Object.Finalize, so this is a method of that name (which Dispose
        /// calls); failures are ignored, as nothing can be done about them here.
        /// </summary>
        private void Finalize()
        {
            try
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _ICommunicatorEvents_SinkHelper helper = (_ICommunicatorEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
