/*
 * Abstract application setup base. The constructor checks that the user and chart databases exist,
 * copying the user database from its setup path if it is missing. It then calls the subclass's
 * LoadDBData to fill the server address lists, picks a random starting index for each, and only
 * then publishes itself as Instance. The address properties hand out entries round-robin from
 * those starting points. The class also opens password-protected Jet connections to both databases
 * and shows message boxes, requesting application exit on fatal errors.
 */
using System;
using System.IO;
using System.Net;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;

namespace Dorriren.Core
{
	/// <summary>
	/// セットアップに関するJリアルタイムシステム用の汎用クラス
	/// </summary>
	public abstract class DSetupMgr
	{
		#region -- inner class --
		public class DIPAddress : ICloneable
		{
			/// <summary>
			/// IPAddress.Parse throws FormatException when the stored string is a host name rather
			/// than a literal address; Domain returns the raw string.
			/// </summary>
			public IPAddress Address {
				get {
					IPAddress ipa = IPAddress.Parse(mIP);
					return ipa;
				}
			}
			public string Domain {
				get { return mIP; }
			}
			public string SPath {
				get { return mSPath; }
			}
			public int Port {
				get { return mPort; }
			}

			private readonly string mIP = "0.0.0.0";
			private readonly string mSPath = "";
			private readonly int mPort = 80;

			public DIPAddress(string ip, int port, string path) {
				mIP = ip;
				mPort = port;
				mSPath = path;
			}
			/// <summary>
			/// A shallow copy is enough because every field is a readonly string or int.
			/// </summary>
			public object Clone() {
				return this.MemberwiseClone();
			}
		}
		#endregion

		/// <summary>
		/// Stays null until a constructor passes every check.
		/// </summary>
		private static DSetupMgr mSetupMgr = null;

		#region -- private fields --
		// 路線情報の配列
		private ArrayList mDownloadListIP = new ArrayList();
		private ArrayList mDownloadDataIP = new ArrayList();
		private int mListIPIndex = 0;
		private int mDataIPIndex = 0;
		private bool mStartUpFlag = false;
		#endregion 

		#region -- public property --
		public abstract string AppName {get;}
		public abstract string UserMDBFullPath{get;}
		public abstract string UserMDBSetupPath{get;}
		public abstract string ChartMDBFullPath{get;}
		public abstract string ChartMDBSetupPath{get;}
		public abstract string ChartMDBTmpPath{get;}
		public abstract string ConnectStr{get;}
		public abstract int ClientMode{get;}

		// ファイルDLサーバーリストIP取得プロパティ. ランダム抽出
		public virtual DIPAddress DownloadListIP {
			get {
				DIPAddress ipinfo = null;

				// インデックス加算分
				if(this.mDownloadListIP.Count <= this.mListIPIndex) this.mListIPIndex = 0;
				ipinfo = (DIPAddress)this.mDownloadListIP[this.mListIPIndex];
				this.mListIPIndex++;

				return ipinfo;
			}
		}

		// データDLサーバーリストIP取得プロパティ. ランダム抽出
		public virtual DIPAddress DownloadDataIP {
			get {
				DIPAddress ipinfo = null;

				// インデックス加算分
				if(this.mDownloadDataIP.Count <= this.mDataIPIndex) this.mDataIPIndex = 0;
				ipinfo = (DIPAddress)this.mDownloadDataIP[this.mDataIPIndex];
				this.mDataIPIndex++;

				return ipinfo;
			}
		}
		protected ArrayList DownloadListIPArray {
			get { return mDownloadListIP; }
			set { mDownloadListIP = value; }
		}
		protected ArrayList DownloadDataIPArray {
			get { return mDownloadDataIP; }
			set { mDownloadDataIP = value; }
		}
		public bool StartUpFlag {
			get { return mStartUpFlag; }
			set { mStartUpFlag = value; }
		}
		#endregion
		#region -- public method --
		public static DSetupMgr Instance {
			get { return mSetupMgr; }
		}
		/// <summary>
		/// Subclass overrides of the abstract members run here before the subclass constructor
		/// body, so they must not depend on state that body sets.
		/// </summary>
		public DSetupMgr() {
			// セットアップファイルが存在するかどうか
			if(File.Exists(this.UserMDBFullPath) == false && CopyUserMdb() == false) {
				ShowMessage("データベースファイルが見つかりません。[ユーザ用]\n正しくセットアップされているか確認して下さい。", "データベースエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Application.Exit does not stop this constructor; Instance stays null because it
				// is assigned only in the final branch.
				Application.Exit();
			}
			else if(File.Exists(this.ChartMDBFullPath) == false) {
				ShowMessage("データベースファイルが見つかりません。[チャート用]\n正しくセットアップされているか確認して下さい。", "データベースエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Application.Exit();
			}
			else if(LoadDBData() == false) {
				ShowMessage("IPアドレスを取得出来ませんでした。", "データベースエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Application.Exit();
			}
			else {
				// ランダム抽出
				mListIPIndex = new Random().Next(0, this.mDownloadListIP.Count);
				mDataIPIndex = new Random().Next(0, this.mDownloadDataIP.Count);
				mSetupMgr = this;
			}
		}

		public abstract bool LoadDBData();

		/// <summary> ユーザーMDBバージョンチェック(ファイルバックアップ&コピー) </summary>
		protected virtual bool CopyUserMdb() {
			try{
				if(File.Exists(this.UserMDBSetupPath)){

					// 環境DIRは存在しないことが多いので、新規で作成する
					string[] dotsep = System.Windows.Forms.Application.ProductVersion.Split('.');
					string allusersAppData;
					if(dotsep[2].Length == 1) {
						allusersAppData = System.Windows.Forms.Application.UserAppDataPath.Substring(0, System.Windows.Forms.Application.UserAppDataPath.Length - 4) + ".0.0";
					}
					else {
						allusersAppData = System.Windows.Forms.Application.UserAppDataPath.Substring(0, System.Windows.Forms.Application.UserAppDataPath.Length - 5) + ".0.0";
					}
					if(!Directory.Exists(allusersAppData)){
						Directory.CreateDirectory(allusersAppData);
					}

					// DIRが同じでなければ古いDIRを削除
					if(allusersAppData != System.Windows.Forms.Application.UserAppDataPath){
						// A non-recursive Delete throws IOException if the directory is not empty,
						// which leads to the error exit below.
						Directory.Delete(System.Windows.Forms.Application.UserAppDataPath);
					}
					
					// ファイルデータコピー
					File.Copy(this.UserMDBSetupPath, this.UserMDBFullPath);
				}
				else{
					return false;
				}
			}
			catch(DirectoryNotFoundException) {
				return false;
			}
			catch(FileNotFoundException) {
				return false;
			}
			catch(IOException e) {
				this.ErrorExitSystem(e);
				return false;
			}
			catch (System.Security.SecurityException e) {
				this.ErrorExitSystem(e);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns an already-open connection that the caller owns and must dispose. On an
		/// OleDbException it requests exit and returns null.
		/// </summary>
		public OleDbConnection ADOConnectUserMDB() {
			try {
				OleDbConnection objConnect = new OleDbConnection(
					"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" 
					+ this.UserMDBFullPath 
					+ ";Jet OLEDB:Database Password='USER_MDB_PASSWORD'"
					);
					//パスワードチェック
					objConnect.Open();
					return objConnect;
			}
			catch(OleDbException excp) {
				this.ErrorExitSystem(excp);
				return null;
			}
		}

		public OleDbConnection ADOConnectChartMDB() {
			try {
				OleDbConnection objConnect = new OleDbConnection(
					"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" 
					+ this.ChartMDBFullPath
					+ ";Jet OLEDB:Database Password='CHART_MDB_PASSWORD'"
					);
				//パスワードチェック
				objConnect.Open();
				return objConnect;
			}
			catch(OleDbException excp) {
				this.ErrorExitSystem(excp);
				return null;
			}
		}

		/// <summary>
		/// Shows the message and stack trace without exiting, unlike ErrorExitSystem.
		/// </summary>
		public void ErrorMessage(Exception e) {
			this.ShowMessage(e.Message + "\n\n" + e.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public void ErrorExitSystem(Exception e) {
			this.ShowMessage(e.Message + "\n\n" + e.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			Application.Exit();
		}

		public virtual DialogResult ShowMessage(string text, string title, MessageBoxButtons buttons, MessageBoxIcon icon) {
			return MessageBox.Show(text, title, buttons, icon);
		}
		/// <summary>
		/// This overload and the two-string one both funnel into the four-argument overload, so
		/// overriding that one changes them too; the owner and options overloads call MessageBox
		/// directly.
		/// </summary>
		public virtual DialogResult ShowMessage(string text, string title, MessageBoxButtons buttons) {
			return ShowMessage(text, title, buttons, MessageBoxIcon.None);
		}
		public virtual void ShowMessage(string text, string title) {
			ShowMessage(text, title, MessageBoxButtons.OK);
		}
		public virtual DialogResult ShowMessage(string text, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options) {
			return MessageBox.Show(text, title, buttons, icon, defaultButton, options);
		}
		public virtual DialogResult ShowMessage(Form owner, string text, string title, MessageBoxButtons buttons, MessageBoxIcon icon) {
			return MessageBox.Show(owner, text, title, buttons, icon);
		}
		#endregion
	}
}
