/*
 * Runs an update job for the form that owns it, on a worker thread. The job asks a server for a
 * list of update files, checks free disk space, downloads each file into a new temp folder, runs
 * each one in turn and waits for it, then deletes the folder. Progress reaches the form as
 * delegates posted with BeginInvoke, so labels and visibility change on the UI thread. Error
 * dialogs go through ErrorMessage, which StopAutoUpgradeMain can silence by setting the end flag
 * under the shared lock. Whether the main program should be started afterwards is passed back
 * through the form's static mExecFlag.
 */
using System;
using System.Text;
using System.Threading;
using System.Net;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Management;
using System.Windows.Forms;

namespace AutoUpgrade
{
	public class DAutoUpgrade
	{
		/// <summary>
		/// One parsed entry of the server list: the server's release index, the source URL, the
		/// local path inside the temp folder, a flag where 1 asks for the main program to be
		/// started afterwards, and the bytes the entry needs.
		/// </summary>
		private class DDownLoadInfo{
			private string mReleaseIndex;
			public string ReleaseIndex{
				get{
					return mReleaseIndex;
				}
				set{
					mReleaseIndex=value;
				}
			}

			private string mDownloadUrl;
			public string DownloadUrl{
				get{
					return mDownloadUrl;
				}
				set{
					mDownloadUrl=value;
				}
			}

			private string mFileName;
			public string  FileName{
				get{
					return mFileName;
				}
				set{
					mFileName=value;
				}
			}

			private int mExecFlag;
			public int ExecFlag{
				get{
					return mExecFlag;
				}
				set{
					mExecFlag=value;
				}
			}

			private double mRequiredSize;
			public double RequiredSize{
				get{
					return mRequiredSize;
				}
				set{
					mRequiredSize=value;
				}
			}
		}

		/// <summary>
		/// Reads the installed release version and index from AutoUpGrade.config next to the
		/// executable. Any load or parse failure is swallowed, leaving "" and "0", and those values
		/// are still sent to the server.
		/// </summary>
		public class DAUGCongif{
			private string mReleaseVersion="";
			public string ReleaseVersion{
				get{
					return mReleaseVersion;
				}
			}

			private string mReleaseIndex="0";
			public string ReleaseIndex{
				get{
					return mReleaseIndex;
				}
			}
			
			public DAUGCongif(){
				try{
					XmlDocument xmldoc = new XmlDocument();
					xmldoc.Load(Application.StartupPath+"\\AutoUpGrade.config");
					XmlNode node;
					node = xmldoc.SelectSingleNode("//releaseversion");
					if(node != null){
						mReleaseVersion = node.InnerText;
					}
					node = xmldoc.SelectSingleNode("//releaseindex");
					if(node != null){
						mReleaseIndex = node.InnerText;
					}
				}catch(Exception ){
				}
			}
		}

		DAutoUpgradeMain mAutoUpgradeMain = null;
		/// <summary>
		/// Shared by ErrorMessage on the worker thread and StopAutoUpgradeMain on the UI thread, so
		/// that setting mEndFlag and showing a dialog never overlap.
		/// </summary>
		System.Threading.ReaderWriterLock rwl = new System.Threading.ReaderWriterLock();
		string mLoginName = "";		//ログイン名
		string mPassWord = "";		//パスワード
		string mUrl = "";
		string meProfitPath = "";	//e-profit フォルダ名
		System.Collections.ArrayList mDownLoadList = new System.Collections.ArrayList();	//ダウンロードリスト
		string mTempPath = "";
		DAUGCongif mConfig = null;
		/// <summary>
		/// Sum of RequiredSize over the accepted entries; entries of 1000 and 2500 give 3500, which
		/// CheckRequiredSize compares with the free space.
		/// </summary>
		double mRequiredSize = 0;
		//--- 新しい処理 ここから
		Thread mThread = null;
		bool mEndFlag = false;
		//--- 新しい処理 ここまで

		public DAutoUpgrade(DAutoUpgradeMain form,string loginName,string passWord, string url, string path)
		{
			mAutoUpgradeMain = form;
			mLoginName = loginName;
			mPassWord = passWord;
			mUrl = url;
			meProfitPath = path;

			// The temp folder is created here, at construction, before any request is sent.
			mTempPath = MakeTempPath();
			mConfig = new DAUGCongif();
		}
		/// <summary>
		/// 自動バージョンアップの開始
		/// 起動時に呼び出す
		/// </summary>
		public void StartAutoUpgradeMain(){
			// The thread is created only once, and starting an already started Thread throws, so
			// this is meant to be called a single time.
			if(mThread == null){
				mThread = new Thread(new ThreadStart(run));
			}
			mThread.Start();
		}
		//--- 新しい処理 ここから
		/// <summary>
		/// 自動バージョンアップの一時処理中断
		/// 終了時など場合は、処理を中断することで安全に終了できる
		/// </summary>
		public void SuspendAutoUpgradeMain(){
			if(mThread != null){
				mThread.Suspend();
			}
		}
		/// <summary>
		/// 自動バージョンアップの処理再開
		/// Suspendされている場合のみ有効
		/// </summary>
		public void ResumeAutoUpgradeMain(){
			if(mThread != null){
				mThread.Resume();
			}
		}
		/// <summary>
		/// 自動バージョンアップの強制終了
		/// 終了時に呼び出す
		/// </summary>
		public void StopAutoUpgradeMain(){
			if(mThread != null){
				// Because the flag is set under the writer lock, a dialog already open in
				// ErrorMessage is closed before the flag changes, and no later dialog is shown.
				// The thread is aborted after that.
				rwl.AcquireWriterLock(System.Threading.Timeout.Infinite);
				mEndFlag = true;
				rwl.ReleaseWriterLock();

				mThread.Abort();
			}
		}

		/// <summary>
		/// Returns DialogResult.None without showing anything once stopping has begun. The lock
		/// stays held while the modal box is open, so StopAutoUpgradeMain waits until the user
		/// dismisses it.
		/// </summary>
		private DialogResult ErrorMessage(string text,string title,MessageBoxButtons buttons,MessageBoxIcon icon){
			DialogResult result = DialogResult.None;
			rwl.AcquireWriterLock(System.Threading.Timeout.Infinite);
			if(mEndFlag == false){
				result = DAutoUpgradeMain.ShowMessage(text,title,buttons,icon);
			}
			rwl.ReleaseWriterLock();
			return result;
		}
		//--- 新しい処理 ここまで

		private void run(){
			AutoUpgradeMain();
			// The end delegate is posted whatever the outcome, and it makes the form exit the
			// application.
			mAutoUpgradeMain.BeginInvoke(mAutoUpgradeMain.EndUpGradeInvoke);
		}

		/// <summary>
		/// 自動バージョンアップの開始
		/// 起動時に呼び出す
		/// </summary>
		private void AutoUpgradeMain()
		{
			//--- ダウンロード情報の取得
			if(GetDownLoadList() == true){
				//--- ディスク空き容量の確認
				if(CheckRequiredSize() == false){
					//--- ディスク容量不足
					ErrorMessage("エラー:\nディスクの空き容量が足りません。\n"+mRequiredSize.ToString()+"バイトの空き容量が必要です。", Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					// Nothing is downloaded here, and the temp folder is left in place, because
					// DeleteFile runs only after a download succeeds.
					return ;
				}
				//--- ダウンロードリストをもとにダウンロードする
				if(DownLoadFile() == true){
					//--- バージョンアップ
					bool exec = DoUpGrade();
					//--- テンポラリファイル削除
					DeleteFile();
					// DeleteFile has already run at this point, so temp files are removed even
					// when running an entry failed.
					if(exec == false){
						//--- バージョンアップ失敗
						ErrorMessage("エラー:\nバージョンアップに失敗しました。", Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}
				}else{
					//--- ダウンロード失敗
					ErrorMessage("エラー:\nダウンロードに失敗しました。", Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
			}else{
				//--- バージョンアップ用情報のダウンロードに失敗
				ErrorMessage("エラー:\nバージョンアップリストの取得に失敗しました。", Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
		}
		/// <summary>
		/// テンポラリパスのフォルダ名作成
		/// </summary>
		/// <returns>新規フォルダ名</returns>
		private string MakeTempPath(){
			// The folder name is built from the current time to the second plus a counter. If the
			// folder ending _0 exists, the next try ends _1. The time is read again on each pass.
			string path = "";
			int count = 0;
			string temppath = System.IO.Path.GetTempPath();
			while(true){
				DateTime current = DateTime.Now;
				path = temppath
					+ "\\eProFitAUG_"
					+ current.Year.ToString()
					+ current.ToString("MM")
					+ current.ToString("dd")
					+ current.ToString("HHmmss")
					+ "_"
					+ count.ToString();
				DirectoryInfo di = new DirectoryInfo(path);
				if(di.Exists == false){
					di.Create();
					break;
				}
				count++;
			}
			return path;
		}

		/// <summary>
		/// ダウンロードリストを取得する処理
		/// </summary>
		/// <returns>正常時 true / 異常時 false</returns>
		private bool GetDownLoadList(){
			mAutoUpgradeMain.BeginInvoke(mAutoUpgradeMain.GetDownLoadListInvoke);
			try{
				//--- HttpWebRequestでの通信処理　 可変
				HttpWebRequest httpsObj;
				// Login name and password are escaped before going into the query string, together
				// with the installed version and index from the config.
				httpsObj = (HttpWebRequest)WebRequest.Create(mUrl+"?id="+Uri.EscapeDataString(mLoginName)+"&pw="+Uri.EscapeDataString(mPassWord)+"&ver=AUG"+"&rv="+mConfig.ReleaseVersion+"&ri="+mConfig.ReleaseIndex);
				HttpWebResponse httpObj = (HttpWebResponse)httpsObj.GetResponse();
				//--- Httpレスポンスの受け取りと解析(ここの部分を取替えると、通信方式を変更できる)　固定
				Stream  stream = httpObj.GetResponseStream();
				Encoding encoding = Encoding.GetEncoding("utf-8");
				StreamReader sr = new StreamReader( stream, encoding );

				//--- スクリプトエラー  //始めの行が "OKX"(3) か "NG"(2) かスクリプトエラー
				string readline = sr.ReadLine();
				// The first line decides the outcome. "OK3" carries the list, "NG" is a rejected
				// login, and anything else, including end of stream, counts as a script error. NG
				// and default return false without a dialog of their own, so AutoUpgradeMain shows
				// the list failure message.
				switch(readline){
					case "OK3":
						// The seven header lines after "OK3" are read and their values discarded;
						// three of them go through numeric conversion.
						Convert.ToString(sr.ReadLine());
						Convert.ToInt32(sr.ReadLine());
						Convert.ToInt32(sr.ReadLine());
						sr.ReadLine();
						sr.ReadLine();
						sr.ReadLine();
						sr.ReadLine();
						// The entry count; a count of zero returns false before any entry is read.
						int count = Convert.ToInt32(sr.ReadLine());
						if(count == 0){
							return false;
						}
						count = 1;
						for(int i=0;i<count;i++){
							string line = Convert.ToString(sr.ReadLine());
							// Entry format is releaseIndex,url,fileName,execFlag,requiredSize. A
							// line with any other number of fields is skipped without a message.
							string[] items = line.Split(',');
							if(items.Length == 5){
								try{
									DDownLoadInfo info = new DDownLoadInfo();
									info.ReleaseIndex = items[0];
									info.DownloadUrl = items[1];
									string fileName = mTempPath+"\\"+items[2];
									// The name is joined to the temp folder and then resolved. A
									// name that leads outside it, such as one using ".." or a
									// rooted path, is treated as bad data and aborts the whole
									// list.
									if(IsInTempPath(fileName) == false){
										throw new FormatException();
									}
									info.FileName = fileName;
									info.ExecFlag = Convert.ToInt32(items[3]);
									info.RequiredSize = Convert.ToDouble(items[4]);
									mRequiredSize += info.RequiredSize;
									mDownLoadList.Add(info);
								}catch(IndexOutOfRangeException ){
									ErrorMessage("エラー:\nデータに異常があります。",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
									return false;
								}catch(FormatException ){
									ErrorMessage("エラー:\nデータに異常があります。",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
									return false;
								}
							}
						}
						sr.Close();
						return true;
					case "NG":		//ログイン認証失敗
						sr.Close();
						return false;
					default:
						sr.Close();
						return false;
				}
			}catch(WebException ){
				ErrorMessage("エラー:\nバージョンアップ情報の取得に失敗しました。",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}
		}
		/// <summary>
		/// ファイル名がテンポラリフォルダ内を指しているかの確認
		/// </summary>
		private bool IsInTempPath(string fileName){
			try{
				// The trailing separator means a sibling folder with the same prefix does not
				// match, and the length check rejects the folder itself. The comparison ignores
				// case, like Windows paths.
				string basePath = Path.GetFullPath(mTempPath + "\\");
				string fullPath = Path.GetFullPath(fileName);
				return fullPath.Length > basePath.Length
					&& fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
			}catch(Exception){
				return false;
			}
		}
		/// <summary>
		/// ディスク容量の確認
		/// </summary>
		private bool CheckRequiredSize(){
			try{
				// A total of zero skips the WMI query.
				if(mRequiredSize == 0){
					return true;
				}
				// For a root such as "C:\", splitting on the backslash gives "C:" as the first
				// part, which is the key for Win32_LogicalDisk.
				string root = System.IO.Directory.GetDirectoryRoot(mTempPath);
				string[] roots = root.Split('\\');
				if(roots.Length > 0){
					ManagementObject disk = new ManagementObject("Win32_LogicalDisk=\""+roots[0]+"\"");
					UInt64 size = (UInt64)disk.Properties["FreeSpace"].Value;
					if(size < mRequiredSize){
						return false;
					}else{
						return true;
					}
				}else{
					return false;
				}
			}catch(Exception){
				// Any failure while querying the disk is treated as enough free space.
				return true;
			}
		}
		/// <summary>
		/// ファイルダウンロード
		/// </summary>
		private bool DownLoadFile(){
			try{
				int length = mDownLoadList.Count;
				for(int i=0;i<length;i++){
					// Progress is posted with the total and a 1-based index, so three files post
					// (3,1), (3,2) and (3,3). The loop stops at the first failed download.
					mAutoUpgradeMain.BeginInvoke(mAutoUpgradeMain.DownLoadFileInvoke,new object[]{length,i+1});
					DDownLoadInfo info = (DDownLoadInfo)mDownLoadList[i];
					WebClient client = new WebClient();
					// The download URL carries the login name, the installed version and the
					// entry's own release index.
					client.DownloadFile(info.DownloadUrl+"?id="+mLoginName+"&rv="+mConfig.ReleaseVersion+"&ri="+info.ReleaseIndex,info.FileName);
				}
			}catch(WebException ){
				ErrorMessage("エラー:\nバージョンアップファイルの取得に失敗しました。",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}catch(UriFormatException ){
				ErrorMessage("エラー:\nサーバーに接続できません",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		/// <summary>
		/// バージョンアップ
		/// </summary>
		/// <returns>バージョンアップの処理が起きたときはtrue, 途中終了及び、なにもしないときはfalse</returns>
		private bool DoUpGrade(){
			// Runs the files in list order and waits for each to exit before starting the next.
			// exec becomes true if any entry has flag 1, and the static flag is set only after all
			// of them finish.
			try{
				int length = mDownLoadList.Count;
				bool exec = false;
				for(int i=0;i<length;i++){
					mAutoUpgradeMain.BeginInvoke(mAutoUpgradeMain.DoUpGradeInvoke,new object[]{length,i+1});
					DDownLoadInfo info = (DDownLoadInfo)mDownLoadList[i];
					if(info.ExecFlag == 1){
						exec = true;
					}
					Process process = Process.Start(info.FileName);
					process.WaitForExit();
				}
				DAutoUpgradeMain.mExecFlag = exec;
			}catch(Exception){
				// Any exception, such as a file that fails to start, returns false and leaves
				// mExecFlag unchanged.
				return false;
			}
			return true;
		}
		/// <summary>
		/// テンポラリファイルの削除
		/// </summary>
		private void DeleteFile(){
			mAutoUpgradeMain.BeginInvoke(mAutoUpgradeMain.DeleteFileInvoke);
			DirectoryInfo di = new DirectoryInfo(mTempPath);
			if(di.Exists == true){
				try{
					// A recursive delete; an IOException, such as from a file still in use, is
					// ignored and leaves the folder behind.
					di.Delete(true);
				}catch(IOException ){
				}
			}
		}
		/// <summary>
		/// e-profitの起動
		/// </summary>
		private bool StarteProfit(){
			try{
				// The path can hold a program and its arguments separated by '*': "app.exe*-x"
				// starts app.exe with "-x", and any text after a second '*' is dropped.
				string[] options = this.meProfitPath.Split('*');
				if(options.Length == 1){
					Process.Start(options[0]);
				}else if(options.Length > 1){
					Process.Start(options[0],options[1]);
				}
			}catch(Exception){
				return false;
			}
			return true;
		}
	}
}
