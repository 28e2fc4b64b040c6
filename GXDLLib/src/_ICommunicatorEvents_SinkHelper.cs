using System;
using System.Runtime.InteropServices;

namespace GXDLLib
{
    /// <summary>
    /// One sink per handler added through _ICommunicatorEvents_EventProvider: the control calls it through
    /// _ICommunicatorEvents, and each method forwards to its delegate field when that is set.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class _ICommunicatorEvents_SinkHelper : _ICommunicatorEvents
    {
        public _ICommunicatorEvents_ProgressUncompressEventHandler m_ProgressUncompressDelegate;

        public _ICommunicatorEvents_UncompressListEventHandler m_UncompressListDelegate;

        public _ICommunicatorEvents_ProgressInsertEventHandler m_ProgressInsertDelegate;

        public _ICommunicatorEvents_ProgressDownloadEventHandler m_ProgressDownloadDelegate;

        public _ICommunicatorEvents_ReceiveListEventHandler m_ReceiveListDelegate;

        public _ICommunicatorEvents_ReceiveEndEventHandler m_ReceiveEndDelegate;

        /// <summary>
        /// The cookie Advise returned for this sink; 0 until it is connected.
        /// </summary>
        public int m_dwCookie;

        internal _ICommunicatorEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ProgressUncompressDelegate = null;
            m_UncompressListDelegate = null;
            m_ProgressInsertDelegate = null;
            m_ProgressDownloadDelegate = null;
            m_ReceiveListDelegate = null;
            m_ReceiveEndDelegate = null;
        }

        public void ProgressUncompress(string fileName)
        {
            if (m_ProgressUncompressDelegate != null)
            {
                m_ProgressUncompressDelegate(fileName);
            }
        }

        public void UncompressList(ref Array fileName, ref Array fileSize)
        {
            if (m_UncompressListDelegate != null)
            {
                m_UncompressListDelegate(ref fileName, ref fileSize);
            }
        }

        public void ProgressInsert(string fileName, string tableName, int fileSize, int progressSize)
        {
            if (m_ProgressInsertDelegate != null)
            {
                m_ProgressInsertDelegate(fileName, tableName, fileSize, progressSize);
            }
        }

        public void ProgressDownload(string fileName, int fileSize, int progressSize)
        {
            if (m_ProgressDownloadDelegate != null)
            {
                m_ProgressDownloadDelegate(fileName, fileSize, progressSize);
            }
        }

        public void ReceiveList(ref Array fileName, ref Array timingFlg, ref Array occurTime, ref Array fileSize, ref Array insertTime)
        {
            if (m_ReceiveListDelegate != null)
            {
                m_ReceiveListDelegate(ref fileName, ref timingFlg, ref occurTime, ref fileSize, ref insertTime);
            }
        }

        public void ReceiveEnd(string response)
        {
            if (m_ReceiveEndDelegate != null)
            {
                m_ReceiveEndDelegate(response);
            }
        }
    }
}
