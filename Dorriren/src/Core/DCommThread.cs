/*
 * Keeps one TCP connection to a server for a DSwitchForm. Connect opens a blocking socket, applies
 * the stored timeouts, wraps the stream in a reader and a writer, and starts a background thread
 * running Recv. SendRequest and StopRequest write a request's start or stop string under a writer
 * lock. Recv gathers bytes into mRecvBuffer and ToFactory cuts them into length-prefixed records,
 * hands each to DFactory, and posts the results in one batch to the form's UI thread. A closed
 * connection is reported as SocketDisconnected, also posted to that form.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Dorriren.Core
{
	/// <summary>
	/// 通信組込みクラス
	/// </summary>
	public class DCommThread
	{
		// ソケット定義
		private IPEndPoint mEndPoint = null ;
		private Socket     mSocket = null ;
		private BinaryReader mReader = null ;
		private TextWriter   mWriter = null ;
		private Thread	mThread = null ;
		/// <summary>
		/// Only writer locks are taken, so this simply lets one send or stop request write at a
		/// time; -1 waits without a time limit.
		/// </summary>
		private ReaderWriterLock rwl = new ReaderWriterLock();
		
		private DSwitchForm mSwitchForm = null ;
		private DFactory mFactory = null ;
		private DSystemStatus.DIPAddress mIPAddress = null ;

		/// <summary>
		/// Both timeouts are applied only inside Connect, so they must be set before connecting; 0
		/// leaves the socket with no time limit.
		/// </summary>
		private int mReceiveTimeout = 0 ;
		private int mSendTimeout = 0 ;
		
		/// <summary>
		/// Holds the bytes not yet parsed, from index 0 to mRecvSize; it is replaced by a larger
		/// copy when a single record does not fit.
		/// </summary>
		private byte[] mRecvBuffer = new byte[196608] ;	// 192kb
		private int mRecvSize = 0 ;

		// イベント
		private EventHandler mSocketDisconnected = null ;
		public event EventHandler SocketDisconnected {
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { mSocketDisconnected += value ; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { mSocketDisconnected -= value ; }
		}

		// プロパティ
		public System.Net.IPAddress Server {
			get {
				if ( mIPAddress != null )
					return mIPAddress.Address ;
				else
					return System.Net.IPAddress.Parse("0.0.0.0") ;
			}
		}
		public int Port {
		   	get {
				if ( mIPAddress != null )
					return mIPAddress.Port ;
				else
					return 80 ;
			}
		}
		public int ReceiveTimeout {
		   	get { return mReceiveTimeout ; }
		   	set { mReceiveTimeout = value ; }
		}
		public int SendTimeout {
		   	get { return mSendTimeout ; }
		   	set { mSendTimeout = value ; }
		}
		public DSwitchForm SwitchForm {
		   	get { return mSwitchForm ; }
		}
		public bool Connected {
		   	get {
				if ( mSocket != null )
					return mSocket.Connected ;
				else
					return false ;
			}
		}
		
		public DCommThread( DSwitchForm form )
		{
			mSwitchForm = form ;
			mFactory = new DFactory( this ) ;
		}

		public bool SendRequest( DRequestContext req )
		{
			// Returns false without writing when there is no socket or writer, which includes the
			// time after Disconnect has dropped the writer.
			rwl.AcquireWriterLock(-1);
			try {
				if ( mSocket == null || mWriter == null ) {
					return false ;
				}
				mWriter.Write( req.GetStartReqStr() ) ;
				// Flush pushes the request onto the socket now rather than leaving it in the
				// StreamWriter's buffer.
				mWriter.Flush() ;
				return true ;
			} finally {
				rwl.ReleaseWriterLock();
			}
		}
		public bool StopRequest( DRequestContext req )
		{
			rwl.AcquireWriterLock(-1);
			try {
				if ( mSocket == null || mWriter == null ) {
					return false ;
				}
				mWriter.Write( req.GetStopReqStr() ) ;
				mWriter.Flush() ;
				return true ;
			} finally {
				rwl.ReleaseWriterLock();
			}
		}

		public bool Connect( DSystemStatus.DIPAddress ip )
		{
			// The address is cloned, so changes the caller later makes to ip do not alter the
			// target that Server and Port report.
			mIPAddress = (DSystemStatus.DIPAddress)ip.Clone() ;
			NetworkStream ns = null ;
			mEndPoint = new IPEndPoint( mIPAddress.Address, mIPAddress.Port ) ;
			try {
				mSocket = new Socket( AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp ) ;
				mSocket.Blocking = true ;
				mSocket.Connect( mEndPoint ) ;
				// The timeouts are set after the connect call, so they govern sends and receives
				// but not how long connecting takes.
				mSocket.SetSocketOption( SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, mReceiveTimeout ) ;			
				mSocket.SetSocketOption( SocketOptionLevel.Socket, SocketOptionName.SendTimeout, mSendTimeout ) ;			
				ns = new NetworkStream( mSocket ) ;
				mReader = new BinaryReader( ns ) ;
				mWriter = new StreamWriter( ns ) ;
				// 受信用の新しいスレッドを生成
				if ( mSocket != null ) {
					mThread = new Thread( new ThreadStart( Recv ) ) ;
					mThread.Start() ;
				} else
					return false ;
				return true ;
			} catch ( SocketException ) {
				return false ;
			} catch ( IOException ie ) {
				SocketException sex = ie.InnerException as SocketException ;
				// 10054 is the Winsock connection-reset code, reported here as the remote side
				// having closed.
				if ( sex != null && 10054 == sex.ErrorCode ) {
					DSystemStatus.Instance.ShowMessage( "Error!:\nRemote connection has closed.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning ) ;
				} else {
					DSystemStatus.Instance.ShowMessage( "Socket Error:\n" + ie.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning ) ;
				}
				return false ;
			} catch ( Exception e ) {
				DSystemStatus.Instance.ShowMessage( "Socket Error:\n" + e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning ) ;
				return false ;
			}
		}

		public void Disconnect()
		{
			try {
				// The receive thread is aborted first, so it is not left blocked in Receive on the
				// socket being closed.
				if ( mThread != null )
					mThread.Abort() ;
				if ( mSocket != null )
					mSocket.Close() ;
				if ( mReader != null ) {
					mReader.Close() ;
					mReader = null ;
				}
				// The reader and writer are set to null, so later SendRequest and StopRequest
				// calls return false rather than writing.
				if ( mWriter != null ) {
					mWriter.Close() ;
					mWriter = null ;
				}
			} finally {
			}
			mThread = null ;
		}

		// 受信スレッド
		private void Recv()
		{
			try {
				for ( ; ; ) {
					// Record = [4byte 符号付き32bit Record length ] [ Record ]
					int received = mSocket.Receive( mRecvBuffer, mRecvSize, mRecvBuffer.Length - mRecvSize, SocketFlags.None ) ;
					if ( received > 0 ) {
						mRecvSize = mRecvSize + received ;
						ToFactory() ;
					} else {
						if ( mSocketDisconnected != null )
							mSwitchForm.BeginInvoke( mSocketDisconnected, new object[] { this, new EventArgs() } ) ;
						break ;
					}
				}
			} catch ( SocketException ) {
				// The disconnect event is raised only if the socket no longer reports being
				// connected; otherwise the thread ends silently.
				if ( !mSocket.Connected ) {
					if ( mSocketDisconnected != null )
						mSwitchForm.BeginInvoke( mSocketDisconnected, new object[] { this, new EventArgs() } ) ;
				}
			} finally {
				// Whichever way the loop ends, the socket is closed here on the receive thread.
				mSocket.Close() ;
			}
		}

		// 受信バッファからオブジェクトマネージャーへの流し込み
		// 番兵状にAmount,Dataのループ。
		private void ToFactory()
		{
			// RecordIndex is the offset of the next unread record. Example: with 10 bytes held as
			// a length of 4, then 4 payload bytes, then 2 bytes of the next length, the first pass
			// reads the payload at 4..7 and RecordIndex becomes 8. GetSize(8) then finds only 2
			// bytes and the loop stops.
			int RecordIndex = 0 ;
			ArrayList dataSets = new ArrayList() ;
			dataSets.Clear() ;
			
			// mRecvSize does not change inside this loop, so it ends only through the two breaks,
			// when a length or a payload is not fully present.
			while ( mRecvSize > 0 ) {
				int RecordSize = GetSize( RecordIndex ) ;
				if ( RecordSize < 0 ) break ;
				byte[] RecordData = ReadBinary( RecordSize, RecordIndex+4 ) ;
				if ( RecordData == null ) break ;	// データ未着
				// A record for which the factory returns null is dropped and is not passed on to
				// the form.
				DData ret = mFactory.SetMaterials( RecordData, RecordSize ) ;
				if ( ret != null ) dataSets.Add( ret ) ;
				RecordIndex = RecordIndex + RecordSize + 4 ;
			}
			// データ未着で受信バッファが満杯の場合は、mRecvBufferをextend
			if ( RecordIndex == 0 ) {
				if ( mRecvSize >= mRecvBuffer.Length ) {
					byte[] w = new byte[(uint)(mRecvBuffer.Length + 1024)] ;
					System.Array.Copy( mRecvBuffer, w, mRecvBuffer.Length ) ;
					mRecvBuffer = w ;
				}
			} else {
				// ShiftRecvbuffer
				mRecvSize = mRecvSize - (int)RecordIndex ;
				if ( mRecvSize > 0 ) {
					System.Array.Copy( mRecvBuffer, (int)RecordIndex, mRecvBuffer, 0, mRecvSize ) ;
				}
			}
			// All records parsed in this pass are posted to the UI thread together through
			// UpdateDataInvoke.
			if ( dataSets.Count != 0 )
				mSwitchForm.BeginInvoke( new DSwitchForm.UpdateDataDelegate( mSwitchForm.UpdateDataInvoke ), new object[] { dataSets } ) ;
		}

		// RecordLength受信＆AmountData受信
		private int GetSize( int Index ) {
			// Returns -1 when fewer than 4 bytes remain from Index, which the caller treats as
			// needing more data.
			if ( Index < 0 || mRecvSize - Index < 4 ) return -1 ;
			// BitConverter reads the length in the machine's own byte order.
			int RecordSize = BitConverter.ToInt32( mRecvBuffer, Index ) ;
			return RecordSize ;
		}
		private byte[] ReadBinary( int Size, int Index ) {
			// Returns null when the payload is not all buffered yet, or when the size or index is
			// out of range.
			if ( Size < 0 || Index < 0 || Index > mRecvSize || Size > mRecvSize - Index ) return null ;
			// Read RecordData
			byte[] RecordData = new byte[Size] ;
			System.Array.Copy( mRecvBuffer, Index, RecordData, 0, Size ) ;
			return RecordData ;
		}
	}
}
