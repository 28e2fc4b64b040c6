/*
 * Hosts the update as a small top-most dialog and also holds the process entry point. Main reads
 * five arguments, uses named mutexes to keep concurrent programs apart, runs the form until the
 * worker ends, and then may start the main program. The form builds the DAutoUpgrade worker,
 * starts it on Load, and exposes delegates that the worker posts to change the label and
 * visibility. Closing before the worker ends suspends it and asks for confirmation; the worker is
 * then either resumed or stopped in Dispose.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

namespace AutoUpgrade
{
	public class DAutoUpgradeMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnStop;
		private DAutoUpgrade mAutoUpgrade=null;
		private System.ComponentModel.Container components = null;

		//--- 新しい処理 ここから
		public delegate void GetDownLoadListDelegate();
		/// <summary>
		/// These delegate fields are set only by the five-argument constructor; the parameterless
		/// designer constructor leaves them null.
		/// </summary>
		private GetDownLoadListDelegate mGetDownLoadListInvoke;
		public GetDownLoadListDelegate GetDownLoadListInvoke{
			get{return mGetDownLoadListInvoke;}
		}

		public delegate void DownLoadFileDelegate(int length,int index);
		private DownLoadFileDelegate mDownLoadFileInvoke;
		public DownLoadFileDelegate DownLoadFileInvoke{
			get{return mDownLoadFileInvoke;}
		}

		public delegate void DoUpGradeDelegate(int length,int index);
		private DoUpGradeDelegate mDoUpGradeInvoke;
		public DoUpGradeDelegate DoUpGradeInvoke{
			get{return mDoUpGradeInvoke;}
		}

		public delegate void DeleteFileDelegate();
		private DeleteFileDelegate mDeleteFileInvoke;
		public DeleteFileDelegate DeleteFileInvoke{
			get{return mDeleteFileInvoke;}
		}

		public delegate void EndUpGradeDelegate();
		private EndUpGradeDelegate mEndUpGradeInvoke;
		public EndUpGradeDelegate EndUpGradeInvoke{
			get{return mEndUpGradeInvoke;}
		}
		//--- 新しい処理 ここまで

		//--- Multy 起動防止用ミューテックス名
		const string MUTEX_NAME_MAIN_BODY = "Started_Profit_Application_2002_06_06_10_38";
		const string MUTEX_NAME_ANOTHER_BODY = "Another_Profit_Application_2002_07_22_18_20";
		const string MUTEX_NAME_DOWNLOADER = "Started_GxDownloader_Application_2002_06_10_16_50";
		const string MUTEX_NAME_OPTIMIZING = "Started_Optimizing_2002_08_22_14_10";
		const string MUTEX_NAME_AutoUpgrade = "Started_AutoUpgrade_Application_2003_07_14_13_58";

		//--- 新しい処理 ここから
		bool mEndFlag = false;
		//--- 新しい処理 ここまで

		private bool mViewMode = true;

		public DAutoUpgradeMain(){
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// Mode "on" shows the dialog. Any other value moves it off-screen and hides it, and
		/// mViewMode false stops DeleteFile from showing it again.
		/// </summary>
		public DAutoUpgradeMain(string loginName,string passWord,string mode,string url,string path){
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			//--- 表示状態の確認
			if(mode != "on"){
				this.StartPosition = FormStartPosition.Manual;
				this.Location = new Point(-9999,-9999);
				this.Hide();
				mViewMode = false;
			}

			//--- 自動バージョンアップクラスの読込
			//--- 新しい処理
			mGetDownLoadListInvoke = new GetDownLoadListDelegate(GetDownLoadList);
			mDownLoadFileInvoke = new DownLoadFileDelegate(DownLoadFile);
			mDoUpGradeInvoke = new DoUpGradeDelegate(DoUpGrade);
			mDeleteFileInvoke = new DeleteFileDelegate(DeleteFile);
			mEndUpGradeInvoke = new EndUpGradeDelegate(EndUpGrade);

			mAutoUpgrade = new DAutoUpgrade(this,loginName,passWord,url,path);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if(mAutoUpgrade != null){
					//--- 新しい処理 ここから
					if(mEndFlag == false){
						// If the worker has not finished it may still be suspended by the close
						// prompt, so it is resumed before StopAutoUpgradeMain aborts it.
						this.mAutoUpgrade.ResumeAutoUpgradeMain();
					}
					this.mAutoUpgrade.StopAutoUpgradeMain();
					//--- 新しい処理 ここまで
				}
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent(){
			
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DAutoUpgradeMain));
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnStop = new System.Windows.Forms.Button();
			this.SuspendLayout();						
			//
			// lblMessage
			//
			this.lblMessage.Location = new System.Drawing.Point(16,24);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(248,32);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "バージョンアップ開始";
			//
			// btnStop
			//
			this.btnStop.Location = new System.Drawing.Point(216,64);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(88,24);
			this.btnStop.TabIndex = 1;
			this.btnStop.Text = "中止";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			//
			// DAutoUpgradeMain
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5,12);
			this.ClientSize = new System.Drawing.Size(312,93);
			this.Controls.AddRange(new System.Windows.Forms.Control[]{this.btnStop,this.lblMessage});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "DAutoUpgradeMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "e-profit バージョンアップ";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.DAutoUpgradeMain_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DAutoUpgradeMain_Closing);
			this.ResumeLayout(false);						
			
		}//--- InitializeComponent
		#endregion

		public static DialogResult ShowMessage(string text,string title,MessageBoxButtons buttons,MessageBoxIcon icon){
			return MessageBox.Show(text,title,buttons,icon);
		}

		//--- 新しい処理 ここから
		public static bool mExecFlag=false;
		//--- 新しい処理 ここまで

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main(string[] args){
			//--- 引数の取得
			string loginName = "";
			string passWord = "";
			string mode = "";
			string url = "";
			string path = "";
			if(args.Length >= 5){	//--- 第二引数から
				loginName = args[0];
				// A "-" password reads one line from standard input. With fewer than five
				// arguments every value stays empty.
				passWord = args[1] == "-" ? Console.In.ReadLine() : args[1];	//--- "-" は標準入力で渡される
				mode = args[2];
				url = args[3];
				path = args[4];
			}

			// このアプリケーションがすでに起動しているかどうかを判定する
			Mutex FormerMutex = new Mutex(false, MUTEX_NAME_AutoUpgrade);
			// WaitOne(0) fails at once if another instance holds the mutex, and the process then
			// ends without a message.
			if (FormerMutex.WaitOne(0, false) == true){
				Mutex OptimizingMutex = new Mutex(false, MUTEX_NAME_OPTIMIZING);

				// 最適化中かどうかを判定
				if (OptimizingMutex.WaitOne(0, false) == false){
					//--- 最適化中
					OptimizingMutex.Close();
					ShowMessage("最適化中:\nデータベースの最適化中は"+Application.ProductName+"を起動することが出来ません。",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}else{
					//--- Downloader との多重起動防止用
					OptimizingMutex.Close();

					// 起動しているか待つ
					Mutex MainBodyMutex = new Mutex(false, MUTEX_NAME_MAIN_BODY);
					// Waits with no timeout until the main-body mutex can be acquired, so the
					// update starts only after its holder releases it.
					if (MainBodyMutex.WaitOne() == false)
					{
						MainBodyMutex.Close();
						return;
					}
					MainBodyMutex.Close();

					//--- メイン処理
					DAutoUpgradeMain form = new DAutoUpgradeMain(loginName,passWord,mode,url,path);
					Application.Run(form);

					// Released after the form's message loop ends and before the main program is
					// started.
					FormerMutex.ReleaseMutex();
					if(DAutoUpgradeMain.mExecFlag == true){
						//--- e-profit 起動
						string[] options = path.Split('*');
						if(options.Length == 1){
							if(options[0] != ""){
								Process.Start(options[0]);
							}
						}else if(options.Length > 1){
							if(options[0] != ""){
								Process.Start(options[0],options[1]);
							}
						}
					}
				}
			}
			FormerMutex.Close();
		}


		private void DAutoUpgradeMain_Load(object sender, System.EventArgs e){
			//--- 自動バージョンアップ処理開始
			mAutoUpgrade.StartAutoUpgradeMain();
			return;
		}

		private void GetDownLoadList(){
			lblMessage.Text="バージョンアップファイルの取得中";
		}

		private void DownLoadFile(int length, int index){
		}
		private void DoUpGrade(int length, int index){
			// The dialog is hidden while the downloaded files run; DeleteFile shows it again only
			// in view mode.
			this.Hide();
		}
		private void DeleteFile(){
			if(mViewMode == true){
				this.Show();
			}
			lblMessage.Text="バージョンアップの終了中";
		}

		private void EndUpGrade(){

			//--- 新しい処理 ここから
			btnStop.Enabled = false;
			lblMessage.Text="バージョンアップの終了";
			// Setting the flag before Application.Exit keeps the Closing handler from asking for
			// confirmation.
			mEndFlag = true;
			Application.Exit();
			//--- 新しい処理 ここまで
		}

		private void btnStop_Click(object sender, System.EventArgs e){
			//--- 新しい処理 ここから
			this.Close();
			//--- 新しい処理 ここまで
		}

		//--- 新しい処理 ここから
		/// <summary>
		/// 閉じるメッセージ
		/// </summary>
		private void DAutoUpgradeMain_Closing(object sender, System.ComponentModel.CancelEventArgs e){
			// While the worker is still running it is suspended during the prompt so it cannot
			// move on. "No" cancels the close and resumes it; "Yes" lets Dispose resume and stop
			// it.
			if(mEndFlag == false){
				mAutoUpgrade.SuspendAutoUpgradeMain();

				DialogResult result = ShowMessage("バージョンアップ処理が終了していません。\n終了してよろしいですか？",Application.ProductName,MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if(result == DialogResult.No){
					e.Cancel = true;	//--- キャンセル
					mAutoUpgrade.ResumeAutoUpgradeMain();
				}
			}
		}
		//--- 新しい処理 ここまで
	}
}
