using System.Runtime.InteropServices;

namespace GXDLLib
{
    // The events of _ICommunicatorEvents as .NET events; _ICommunicatorEvents_EventProvider implements them.
    [ComVisible(false)]
    [ComEventInterface(typeof(_ICommunicatorEvents), typeof(_ICommunicatorEvents_EventProvider))]
    [TypeLibType(16)]
    public interface _ICommunicatorEvents_Event
    {
        event _ICommunicatorEvents_ProgressUncompressEventHandler ProgressUncompress;

        event _ICommunicatorEvents_UncompressListEventHandler UncompressList;

        event _ICommunicatorEvents_ProgressInsertEventHandler ProgressInsert;

        event _ICommunicatorEvents_ProgressDownloadEventHandler ProgressDownload;

        event _ICommunicatorEvents_ReceiveListEventHandler ReceiveList;

        event _ICommunicatorEvents_ReceiveEndEventHandler ReceiveEnd;
    }
}
