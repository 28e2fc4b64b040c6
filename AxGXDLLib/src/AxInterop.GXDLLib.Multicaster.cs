/*
 * Forwards callbacks from the GXDLLib communicator's event interface to the AxCommunicator that
 * owns this object. Each callback wraps its arguments in an event-data object and passes it, with
 * the parent as sender, to the parent's matching Raise method. For the callbacks that take ref
 * arrays, the arrays are read back from the event object after raising. This lets a handler's
 * replacement arrays reach the caller.
 */
namespace AxGXDLLib
{
    
    
    // 指定されたイベント データを保持するクラスです。
    public class _ICommunicatorEvents_ProgressUncompressEvent
    {
        /// <summary>
        /// Public field holding the name passed to ProgressUncompress, read by handlers of that
        /// event.
        /// </summary>
        public string fileName;
        public _ICommunicatorEvents_ProgressUncompressEvent(string fileName)
        {
            this.fileName = fileName;
        }
    }
    
    // イベント ソース インターフェイスからコントロールのユーザー イベントを外部に表示するのに使用される
    // マルチキャスト イベントを管理します。
    public class AxCommunicatorEventMulticaster : GXDLLib._ICommunicatorEvents
    {
        /// <summary>
        /// Set once by the constructor and used by every callback as both the target of the Raise
        /// call and the sender. It is not null-checked, so a null parent fails at the first
        /// callback.
        /// </summary>
        private AxCommunicator parent;
        
        public AxCommunicatorEventMulticaster(AxCommunicator parent)
        {
            this.parent = parent;
        }
        public virtual void ProgressUncompress(string fileName)
        {
            _ICommunicatorEvents_ProgressUncompressEvent e = new _ICommunicatorEvents_ProgressUncompressEvent(fileName);
            this.parent.RaiseOnProgressUncompress(parent, e);
        }
        
        public virtual void UncompressList(ref System.Array fileName, ref System.Array fileSize)
        {
            _ICommunicatorEvents_UncompressListEvent e = new _ICommunicatorEvents_UncompressListEvent(fileName, fileSize);
            this.parent.RaiseOnUncompressList(parent, e);
            // Copying back after raising lets a handler that assigns new arrays to e.fileName or
            // e.fileSize replace the caller's ref arguments. Without this, those assignments would
            // be lost.
            fileName = e.fileName;
            fileSize = e.fileSize;
        }
        
        public virtual void ProgressInsert(string fileName, string tableName, int fileSize, int progressSize)
        {
            _ICommunicatorEvents_ProgressInsertEvent e = new _ICommunicatorEvents_ProgressInsertEvent(fileName, tableName, fileSize, progressSize);
            this.parent.RaiseOnProgressInsert(parent, e);
        }
        
        public virtual void ProgressDownload(string fileName, int fileSize, int progressSize)
        {
            _ICommunicatorEvents_ProgressDownloadEvent e = new _ICommunicatorEvents_ProgressDownloadEvent(fileName, fileSize, progressSize);
            this.parent.RaiseOnProgressDownload(parent, e);
        }
        
        public virtual void ReceiveList(ref System.Array fileName, ref System.Array timingFlg, ref System.Array occurTime, ref System.Array fileSize, ref System.Array insertTime)
        {
            _ICommunicatorEvents_ReceiveListEvent e = new _ICommunicatorEvents_ReceiveListEvent(fileName, timingFlg, occurTime, fileSize, insertTime);
            this.parent.RaiseOnReceiveList(parent, e);
            // The same copy-back as in UncompressList, applied to all five ref arrays.
            fileName = e.fileName;
            timingFlg = e.timingFlg;
            occurTime = e.occurTime;
            fileSize = e.fileSize;
            insertTime = e.insertTime;
        }
        
        public virtual void ReceiveEnd(string response)
        {
            _ICommunicatorEvents_ReceiveEndEvent e = new _ICommunicatorEvents_ReceiveEndEvent(response);
            this.parent.RaiseOnReceiveEnd(parent, e);
        }
    }
}
