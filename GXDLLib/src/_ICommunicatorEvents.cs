using System;
using System.Runtime.InteropServices;

namespace GXDLLib
{
    // The downloader control's event (source) interface; its IID is the one _ICommunicatorEvents_EventProvider
    // looks up and AxCommunicator connects to.
    [ComImport]
    [Guid("E93A73BC-0C4C-41FF-9882-61EBFF927840")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(4096)]
    public interface _ICommunicatorEvents
    {
        void ProgressUncompress(string fileName);

        void UncompressList(ref Array fileName, ref Array fileSize);

        void ProgressInsert(string fileName, string tableName, int fileSize, int progressSize);

        void ProgressDownload(string fileName, int fileSize, int progressSize);

        void ReceiveList(ref Array fileName, ref Array timingFlg, ref Array occurTime, ref Array fileSize, ref Array insertTime);

        void ReceiveEnd(string response);
    }

    public delegate void _ICommunicatorEvents_ProgressUncompressEventHandler(string fileName);

    public delegate void _ICommunicatorEvents_UncompressListEventHandler(ref Array fileName, ref Array fileSize);

    public delegate void _ICommunicatorEvents_ProgressInsertEventHandler(string fileName, string tableName, int fileSize, int progressSize);

    public delegate void _ICommunicatorEvents_ProgressDownloadEventHandler(string fileName, int fileSize, int progressSize);

    public delegate void _ICommunicatorEvents_ReceiveListEventHandler(ref Array fileName, ref Array timingFlg, ref Array occurTime, ref Array fileSize, ref Array insertTime);

    public delegate void _ICommunicatorEvents_ReceiveEndEventHandler(string response);
}
