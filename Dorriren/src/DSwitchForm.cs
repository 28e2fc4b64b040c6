/*
 * Keeps a hidden form for each data bender; the form owns that server's communication thread,
 * connects and reconnects it, and passes its timer ticks and received data to the models. Connect
 * walks the bender's shuffled address list through DSystemStatus and asks the user whether to
 * retry after each full pass that fails, and SendRequest connects on demand. A 100 ms timer runs
 * the ping/pong liveness check and forwards each tick to every model. DSwitchFormArray is the
 * singleton registry: it creates a form the first time a bender is requested and applies the
 * stored disconnect/reconnect handlers and message owner to every form, including forms created
 * later.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace Dorriren
{
	namespace Core
	{
		/// <summary>
		/// DSwitchForm の概要の説明です。
		/// </summary>
		public class DSwitchForm : System.Windows.Forms.Form
		{
			//通信担当
			private DCommThread mCommThread=null;
			//タイマー
			private System.Windows.Forms.Timer mTimer;
			//接続・切断通知
			public event System.EventHandler SocketDisconnected;
			public event System.EventHandler SocketReconnected;
			//サーバーとの疎通確認用
			private bool mPongFlg=false;
			/// <summary>
			/// Milliseconds since the last ping, raised by the timer interval on each tick while
			/// connected. mPongFlg is set by UpdateData when any data arrives, and the timer reads
			/// both.
			/// </summary>
			private int mPingPongTime=0;

			//サーバー切断フラグ
			private bool mReConnectProgress = false;
			//受信データの処理をGUIスレッドでさせて処理を遅くさせないため
			public delegate void UpdateDataDelegate(ArrayList dataBuf);
			/// <summary>
			/// Wraps the private UpdateData so code outside the class can hand received buffers to
			/// it, for example through Control.Invoke so it runs on this form's thread.
			/// </summary>
			private UpdateDataDelegate mUpdateDataInvoke;
			//メッセージオーナー
			private Form mMessageOwner = null;

			/// <summary>
			/// 
			/// </summary>
			public UpdateDataDelegate UpdateDataInvoke {
				get { return mUpdateDataInvoke;}
			}
			//
			//データサーバーのPingPongタイムをリセット
			//
			private void PingPongStart()
			{
				// Resets the liveness window before sending, so the next 60000 ms are measured
				// from this ping. The send goes through SendRequest and may trigger Connect.
				mPingPongTime=0;
				mPongFlg=false;
				SendRequest(new DPingPongRequestContext());
			}
			/// <summary>
			/// 
			/// </summary>
			public bool Connected {
				get { 
					if ( mCommThread != null )
						return mCommThread.Connected;
					return false;
				}
			}
			/// <summary>
			/// Selects this form's address list in DSystemStatus and the models it re-requests or
			/// times out on reconnect and disconnect.
			/// </summary>
			private readonly DConstFormStatus.DATA_BENDER mDataBender;

			/// <summary>
			/// 
			/// </summary>
			public DConstFormStatus.DATA_BENDER DataBender
			{
				get { return mDataBender; }
			}
			//
			//コンストラクタ
			//
			public DSwitchForm(DConstFormStatus.DATA_BENDER bender)
			{
				// The form is a 10x10 borderless window placed off screen at (-100,-100) and kept
				// out of the taskbar, so it works as an invisible host for the timer and the
				// thread.
				this.Text = "SwitchForm";
				this.Size = new System.Drawing.Size(10,10);
				this.FormBorderStyle = FormBorderStyle.None;
				this.StartPosition = FormStartPosition.Manual;
				this.Location = new System.Drawing.Point( -100 , -100 );
				mTimer=new System.Windows.Forms.Timer();
				mTimer.Tick+=new System.EventHandler(this.OnTimer);
				mTimer.Interval=100;
				mTimer.Enabled=true;
				mUpdateDataInvoke = new UpdateDataDelegate( UpdateData );
				mDataBender = bender;
				this.ShowInTaskbar = false;
			}

			
			//
			//廃棄
			//
			protected override void Dispose( bool disposing )
			{
				// The timer is stopped only when disposing, but disconnecting and leaving the
				// registry run on both paths, so the registry never keeps a disposed form.
				if ( disposing )
				{
					mTimer.Stop();
					mTimer.Dispose();
				}
				this.Disconnect();
				DSwitchFormArray.Instance.RemoveSwitchForm( this );
				base.Dispose( disposing );
			}
			//
			//通信接続
			//
			public bool Connect()
			{
				if ( this.Connected)
					return true;
				if ( mCommThread == null )
				{
					mCommThread=new DCommThread( this );
					mCommThread.SocketDisconnected +=
						new EventHandler( SocketDisconncted );
				}
				//IPシャッフル
				DSystemStatus.Instance.ShuffleDGIPAddress( this.mDataBender );
				// Example with three addresses: index 0 fails, MoveNextIPAddress gives 1 and
				// returns false, so the loop tries again without asking. The same happens at 2,
				// then 3 wraps to 0 and returns true, which triggers the retry prompt.
				while (!mCommThread.Connect(DSystemStatus.Instance.GetDGIPAddress( this.mDataBender )))
				{
					if (DSystemStatus.Instance.MoveNextIPAddress( this.mDataBender ))
					{
						// Once the user has cancelled, later full passes give up without prompting
						// again until a retry is chosen.
						if (mResCancel)
						{
							//うまくいかなかった
							mCommThread=null;
							return false;
						}
						DialogResult res = DSystemStatus.Instance.ShowMessage( this.mMessageOwner , "リトライしますか？" , Application.ProductName , MessageBoxButtons.RetryCancel , MessageBoxIcon.Question );
						if (res == DialogResult.Cancel)
						{
							//うまくいかなかった
							mResCancel = true;
							mCommThread=null;
							return false;
						}
						mResCancel = false;
					}
				}

				// mCommThread is null here after a cancel. Reaching this line needs a successful
				// Connect, because the loop only exits that way.
				if (mCommThread!=null && mCommThread.Connected)
				{
					PingPongStart();
					// Set by SocketDisconncted or by the timer's retry choice. Models of this
					// bender re-request their data and get a 120000 ms request timeout back after
					// the disconnect handler set it to 0.
					if (mReConnectProgress == true)
					{
						DSystemStatus.Instance.ShowMessage( this.mMessageOwner , "再接続しました。" , Application.ProductName , MessageBoxButtons.OK , MessageBoxIcon.Information );
						DViewContainer container = DViewContainer.Instance;
						foreach ( DView view in container )
						{
							if ( view is Dorriren.Profit.DPfMainView)
							{
								((Dorriren.Profit.DPfMainView)view).StartTime = System.DateTime.Now;
								break;
							}
						}
						if ( SocketReconnected != null )
							SocketReconnected( this , new EventArgs() );
						DModelContainer models = DModelContainer.Instance;
						foreach ( DModel model in models )
						{
							if ( model.DataBender == this.DataBender )
							{
								model.ReRequest();
								model.RequestTimeOutTime = 120000;
							}
						}
						mReConnectProgress = false;
					}
				} else {
					return false;
				}

				return true;
			}	
			//
			//通信切断
			//
			public void Disconnect()
			{
				if ( mCommThread != null )
					mCommThread.Disconnect();
			}
			//
			//リクエスト送信
			//
			public bool SendRequest(DRequestContext req)
			{	
				bool bret = true;
				// Connects on demand. If Connect fails or is cancelled, the request is not sent
				// and false is returned.
				if ( !this.Connected )
					bret = this.Connect();
				if ( mCommThread != null )
				{
					if (bret == true)
						bret=mCommThread.SendRequest(req);
				}
				return bret;
			}
			public bool StopRequest(DRequestContext req){
				bool bret = true;
				// Returns true without doing anything when not connected.
				if ( this.Connected )
					bret = mCommThread.StopRequest(req);

				return bret;
			}
			//
			//接続タイマー処理
			//
			private bool mResCancel = false;
			/// <summary>
			/// Runs every 100 ms on the UI thread. After about 600 ticks mPingPongTime passes
			/// 60000: if no data has arrived since the last ping the connection is dropped,
			/// otherwise a new ping starts the next window.
			/// </summary>
			public void OnTimer(object source, EventArgs e)
			{
				try
				{
					if (mCommThread!=null && mCommThread.Connected)
					{
						if (mPingPongTime>60000 && !mPongFlg)
						{
							//サーバーから処理が一定時間帰ってこなかったら切断
							//IPシャッフルしてリトライ
							Disconnect();
							// The timer is stopped while the modal prompt is open because timer
							// ticks keep firing during the dialog's message loop and would run
							// this check again.
							mTimer.Stop();
							DialogResult res = DSystemStatus.Instance.ShowMessage( this.mMessageOwner , "サーバからの通信がありません\nリトライしますか？" , Application.ProductName , MessageBoxButtons.RetryCancel , MessageBoxIcon.Question );
							mPingPongTime=0;
							mPongFlg=false;
							mTimer.Start();
							if ( res == DialogResult.Retry )
							{
								mReConnectProgress = true;
								this.Connect();
								PingPongStart();
							}
							return;
						}
						//Pingパケットを60秒毎に送信
						if (mPingPongTime>60000)
							PingPongStart();
						// Counts only connected time, so the 60000 ms window starts again from
						// zero after a reconnect.
						mPingPongTime+=mTimer.Interval;
					}

					//Modelにタイマーイベントを通知
					DModelContainer container = DModelContainer.Instance;
					// Iterates a copy, so models can be added or removed during their own OnTimer
					// without breaking the enumeration.
					ArrayList array = container.GetModelArrayClone();
					foreach ( DModel model in array)
					{
						model.OnTimer( mTimer.Interval );
					}
					array.Clear();
				}
				finally
				{
				}
			}
			//
			//受信したデータをModelに送信
			//
			private void UpdateData( ArrayList dataBuf )
			{
				try
				{
					//UpdateDataがCallBackで実行される場合もあるため
					//ここでタイマークリアをしておく
					mPongFlg=true;
					foreach (DData data in dataBuf)
					{
						if (data is DPingPongData)
						{mPongFlg=true;break;}
					}
					
					//受信したデータをModelに通知
					DModelContainer container = DModelContainer.Instance;
					ArrayList array = container.GetModelArrayClone();
					foreach ( DModel model in array)
					{
						model.ReceiveBroadCastData( dataBuf );
					}
				}
				finally
				{
					// The caller's buffer is always emptied, even if a model throws, so a model
					// that keeps the list reference sees it empty afterwards.
					dataBuf.Clear();
				}
			}
			//DataServerとの通信が途切れた場合
			//WebServerとのリクエストは通るのでエラー処理は特にしない
			private void SocketDisconncted( object sender, System.EventArgs e)
			{
				// Runs when the communication thread raises its disconnect event. Setting the
				// request timeout to 0 for this bender's models holds it at 0 until Connect
				// restores 120000 after reconnecting.
				mReConnectProgress = true;
				//リクエストのタイムアウトを一度無効に
				DModelContainer models = DModelContainer.Instance;
				foreach ( DModel model in models )
				{
					if ( model.DataBender == this.DataBender )
						model.RequestTimeOutTime = 0;
				}
				DSystemStatus.Instance.ShowMessage( this.mMessageOwner , "サーバーとの接続が切断されました。" , Application.ProductName , MessageBoxButtons.OK , MessageBoxIcon.Warning );

				//切断されたことを通知
				if ( SocketDisconnected != null )
					SocketDisconnected( this , new EventArgs() );
			}


			/// <summary>
			/// 
			/// </summary>
			public bool ReConnectProgress 
			{
				get { return mReConnectProgress; }
			}

			/// <summary>
			/// 
			/// </summary>
			public Form MessageOwner
			{
				get { return mMessageOwner; }
				set { mMessageOwner = value; }
			}

		}
	}

	namespace Core
	{
		/// <summary>
		/// Process-wide registry of switch forms, reached through Instance.
		/// </summary>
		public sealed class DSwitchFormArray
		{
			
			private static readonly DSwitchFormArray mSwitchFormArray = new DSwitchFormArray();
			/// <summary>
			/// Kept so GetSwitchForm can subscribe forms created after Add/RemoveSocket* was
			/// called.
			/// </summary>
			private EventHandler mSocketDisconnected;
			private EventHandler mSocketReconnected;
			private ArrayList mFormArray = new ArrayList();
			private Form mMessageOwner = null;

			/// <summary>
			/// 
			/// </summary>
			public ArrayList SwitchFormArray 
			{
				get { return mFormArray; }
			}

			/// <summary>
			/// 
			/// </summary>
			public static DSwitchFormArray Instance {
				get{return mSwitchFormArray;} 
			}

			/// <summary>
			/// 
			/// </summary>
			public Form MessageOwner
			{
				get { return mMessageOwner; }
				set 
				{ 
					mMessageOwner = value;
					// Pushes the new owner to existing forms; forms created later get it in
					// GetSwitchForm.
					foreach ( DSwitchForm switchForm in mFormArray )
						switchForm.MessageOwner = value;
				}
			}
			
			private DSwitchFormArray()
			{
			}

			public void RemoveAllSwitchForm()
			{
				// Only empties the list; the forms are neither disconnected nor disposed here.
				mFormArray.Clear();
			}

			public void AddSocketDisconnected( EventHandler ev )
			{
				mSocketDisconnected += ev;
				foreach ( DSwitchForm switchForm in mFormArray )
					switchForm.SocketDisconnected += ev;
			}
			public void RemoveSocketDisconnected( EventHandler ev )
			{
				mSocketDisconnected -= ev;
				foreach ( DSwitchForm switchForm in mFormArray )
					switchForm.SocketDisconnected -= ev;
			}

			public void AddSocketReconnected( EventHandler ev )
			{
				mSocketReconnected += ev;
				foreach ( DSwitchForm switchForm in mFormArray )
					switchForm.SocketReconnected += ev;
			}
			public void RemoveSocketReconnected( EventHandler ev )
			{
				mSocketReconnected -= ev;
				foreach ( DSwitchForm switchForm in mFormArray )
					switchForm.SocketReconnected -= ev;
			}

			/// <summary>
			/// Linear search by bender; on a miss the new form gets the stored owner and handlers
			/// before it is added.
			/// </summary>
			public DSwitchForm GetSwitchForm( DConstFormStatus.DATA_BENDER bender )
			{
				foreach ( DSwitchForm switchForm in mFormArray )
				{
					if ( bender == switchForm.DataBender )
						return switchForm;
				}

				//Create SwitchForm
				//未作成ならば作る
				DSwitchForm newSwitchForm = new DSwitchForm( bender );
				newSwitchForm.MessageOwner = mMessageOwner;
				newSwitchForm.SocketDisconnected += mSocketDisconnected;
				newSwitchForm.SocketReconnected += mSocketReconnected;
				mFormArray.Add( newSwitchForm );
				// Show creates the window handle, and the form is hidden straight away so it never
				// stays on screen.
				newSwitchForm.Show();
				newSwitchForm.Visible = false;
				return newSwitchForm;
			}

			public void RemoveSwitchForm( DSwitchForm switchForm )
			{
				// Called from DSwitchForm.Dispose.
				mFormArray.Remove( switchForm );
				if ( mFormArray.Count == 0 )
					mFormArray.Clear();
			}

		}
	}
}
