using System;
using System.Windows.Forms;
using System.Collections;
using System.Data.OleDb;
using System.IO;
using System.Management;
using Dorriren.Profit;

namespace Dorriren
{
	namespace Core
	{
		/// <summary>
		/// DSystemStatusの概要の説明です。
		/// </summary>
		public abstract class DSystemStatus
		{
			/// <summary>
			/// DSystemStatusのインスタンス
			/// </summary>
			private static DSystemStatus mSystemStatus=null;

			/// <summary>
			/// DSystemStatusのインスタンス
			/// </summary>
			public static DSystemStatus Instance
			{
				get { return mSystemStatus; }
			}

			/// <summary>
			/// DSystemStatusのIPaddress
			/// </summary>
			public class DIPAddress : System.ICloneable {
				
				private readonly string mIPAddress = "0.0.0.0";
				/// <summary>
				/// 
				/// </summary>
				public System.Net.IPAddress Address 
				{
					get 
					{
						System.Net.IPAddress iPAddress =
						System.Net.IPAddress.Parse(mIPAddress);
						return iPAddress;
					}
				}
				/// <summary>
				/// 
				/// </summary>
				public string RegistrationIP
				{
					get { return mIPAddress; }
				}

				private readonly int mPort = 80;
				/// <summary>
				/// 
				/// </summary>
				public int Port
				{
					get { return mPort; }
				}

				/// <summary>
				/// 
				/// </summary>
				/// <param name="ip"></param>
				/// <param name="port"></param>
				public DIPAddress( string ip, int port )
				{
					mIPAddress = ip;
					mPort = port;
				}

				/// <summary>
				/// 
				/// </summary>
				/// <returns></returns>
				public object Clone( )
				{
					return this.MemberwiseClone();
				}
			}
			//
			//ユーザー情報設定
			//

			//ユーザー名
			private string mUserID = "";
			//パスワード
			private string mPassword = "";
			//グループ名
			private string mGroupID = "";
			//ログイン状態
			private bool mLogined = false;
			//SwitchFormのIPアドレスが複数の場合のリトライ用配列
			private int mCurrent = 0;
			//LoginUrlが複数の場合のリトライ用配列
			private int mLoginUrlCurrent = 0;
			//DataGatewayから取得した日付
			private System.DateTime mDGToday = System.DateTime.Today;

			private bool mAUGraded = false;


			/// <summary>
			/// UserMDBを使うか
			/// </summary>
			private bool mUserMDB;    
			/// <summary>
			/// ChartMDBを使うか
			/// </summary>
			private bool mChartMDB; 
			/// <summary>
			/// UserMDBのパス名
			/// </summary>
			private string mUserMDBFullPath;
			/// <summary>
			/// ChartMDBのパス名
			/// </summary>
			private string mChartMDBFullPath;

			/// <summary>
			/// DGIPaddressを格納する配列
			/// </summary>
			protected ArrayList[] mDGIPArray = new ArrayList[] { new ArrayList() , new ArrayList() , new ArrayList() , new ArrayList() };
			/// <summary>
			/// LoginUrlを格納する配列
			/// </summary>
			protected ArrayList mLoginUrlArray = new ArrayList();			
			/// <summary>
			/// DSystemStatusのコンストラクタ
			/// </summary>
			/// <param name="userMDB">UserMDBの有無</param>
			/// <param name="chartMDB">ChartMDBの有無</param>
			public DSystemStatus(bool userMDB , bool chartMDB)
			{
				mUserMDB=userMDB;
				mChartMDB=chartMDB;

				// Each slot is the address list for one DATA_BENDER value, indexed by its integer
				// value; four slots are allocated here.
				foreach ( ArrayList array in mDGIPArray )
					array.Clear();
				// Instance is published only when initialization succeeds; after a failure,
				// Instance stays null and callers must check for that.
				if (InitializeSystem())
					mSystemStatus=this;
			}
			/// <summary>
			/// UserMDBインスタンスを作成
			/// </summary>
			/// <returns>UserMDBインスタンス</returns>
			public OleDbConnection ADOConnectUserMDB()
			{
				try
				{
					// Returns null when the user database is not in use; callers must handle null
					// as well as an open connection.
					if (!IsUserMDB) return null;

					OleDbConnection ADOConnect=new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+UserMDBFullPath+";Jet OLEDB:Database Password='USER_MDB_PASSWORD'");
					ADOConnect.Open();

					return ADOConnect;
				}
				catch(Exception e)
				{
					// Any open failure ends the whole application, after the error message is
					// shown.
					ErrorExitSystem(e);
					return null;
				}
			}
			/// <summary>
			/// ChartMDBインスタンス作成
			/// </summary>
			/// <returns>ChartMDBインスタンス</returns>
			public OleDbConnection ADOConnectChartMDB()
			{
				try
				{
					if (!IsChartMDB) return null;

					OleDbConnection ADOConnect=new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+ChartMDBFullPath+";Jet OLEDB:Database Password='CHART_MDB_PASSWORD'");
					ADOConnect.Open();
					
					return ADOConnect;
				}
				catch(Exception e)
				{
					ErrorExitSystem(e);
					return null;
				}
			}
			/// <summary>
			/// システム初期化
			/// </summary>
			/// <returns></returns>
			protected virtual bool InitializeSystem()
			{

				//UserMDBSetup
				if (IsUserMDB)
				{
					SetUserMDBFullPath();
					if (!File.Exists(UserMDBFullPath))
					{
						// The setup copy is tried only when the per-user file is missing; an
						// existing file is never overwritten.
						if ( !CopyUserMdb() )
						{
							ShowMessage("データベースエラー:\nデータベースファイルが見つかりません。[ユーザ用]\n正しくセットアップされているか確認して下さい。\n起動を中止します。",
								Application.ProductName,
								MessageBoxButtons.OK ,
								MessageBoxIcon.Error);
							return false;
						}
					}
				}
				//DGIpAddressSetup
				if ( !SetDGIPAddress() )
				{
					ShowMessage( "IPアドレス取得エラー:\nIPアドレスを取得できませんでした。\n起動を中止します。" ,
						Application.ProductName,
						MessageBoxButtons.OK ,
						MessageBoxIcon.Error);
					return false;
				}
				//LoginUrlSetup
				if ( !SetLoginUrl() )
				{
					ShowMessage( "ログインURL取得エラー:\nログインURLを取得できませんでした。\n起動を中止します。",
						Application.ProductName,
						MessageBoxButtons.OK ,
						MessageBoxIcon.Error);
					return false;
				}
				//ChartMDBSetup
				if (IsChartMDB)
				{
					SetChartMDBFullPath();
					if (!File.Exists(ChartMDBFullPath))
					{
						ShowMessage("データベースエラー:\nデータベースファイルが見つかりません。[チャート用]\n正しくセットアップされているか確認して下さい。\n起動を中止します。",
							Application.ProductName,
							MessageBoxButtons.OK ,
							MessageBoxIcon.Error);
						return false;
					}
				}	
				return true;
			}
			/// <summary>
			/// システムの終了
			/// </summary>
			public virtual void ExitSystem()
			{
				//全ビューに終了を通告
				DViewContainer.Instance.Exit();
				//すべて切断
				ArrayList switchForms = DSwitchFormArray.Instance.SwitchFormArray;
				foreach ( DSwitchForm switchForm in switchForms )
					switchForm.Disconnect();
				//DSwitchFormのArray消去
				DSwitchFormArray.Instance.RemoveAllSwitchForm();
			}
			/// <summary>
			/// UserMDBをユーザディレクトリに作成
			/// </summary>
			/// <returns></returns>
			protected virtual bool CopyUserMdb()
			{
				try
				{
					if ( File.Exists( UserMDBSetupPath ) )
					{
						//アプリケーションのバージョン差により、表示パラメータが反映されない移行前の不具合を修正
						string tempDirName;
						// Parts of ProductVersion choose how many characters to cut from the
						// UserAppDataPath. That path ends in the version, so a one-digit third
						// part cuts 4 characters and a longer one cuts 5, before ".0.0" is
						// appended.
						string[] splitVersion = Application.ProductVersion.Split( ".".ToCharArray() , 4 );
						if ( splitVersion[2].Length == 1 )
							tempDirName = Application.UserAppDataPath.Substring( 0 , Application.UserAppDataPath.Length - 4 ) + ".0.0";
						else
							tempDirName = Application.UserAppDataPath.Substring( 0 , Application.UserAppDataPath.Length - 5 ) + ".0.0";
						if ( !Directory.Exists( tempDirName ) )
							Directory.CreateDirectory( tempDirName );
						//空のディレクトリを削除
						if ( tempDirName != Application.UserAppDataPath )
							Directory.Delete( Application.UserAppDataPath );
						//
						//ユーザーフルパスファイルにコピー
						File.Copy( UserMDBSetupPath , UserMDBFullPath );
					}
					else
					{
						return false;
					}
				}
				catch ( DirectoryNotFoundException )
				{
					return false;
				}
				catch ( FileNotFoundException )
				{
					return false;
				}
				catch ( IOException ex )
				{
					// IO and security errors end the application, but the method still falls
					// through to return true.
					ErrorExitSystem( ex );
				}
				catch ( System.Security.SecurityException ex )
				{
					ErrorExitSystem( ex );
				}

				return true;

			}

		
			
			/// <summary>
			/// UserMDBのパス
			/// </summary>
			public string UserMDBFullPath 
			{ 
				get { return mUserMDBFullPath; }
				set { mUserMDBFullPath = value; }
			}			
			/// <summary>
			/// ChartMDBのパス
			/// </summary>
			public string ChartMDBFullPath 
			{ 
				get { return mChartMDBFullPath; }
				set { mChartMDBFullPath = value; }
			}
			/// <summary>
			/// UserMDBを使うか
			/// </summary>
			public bool IsUserMDB
			{ 
				get { return mUserMDB; }
			}
			/// <summary>
			/// ChartMDBを使うか
			/// </summary>
			public bool IsChartMDB
			{ 
				get { return mChartMDB; }
			}
			/// <summary>
			/// UserMDBのセットアップパス
			/// </summary>
			public abstract string UserMDBSetupPath
			{ 
				get;
			}
			/// <summary>
			/// ChartMDBのセットアップパス
			/// </summary>
			public abstract string ChartMDBSetupPath
			{ 
				get;
			}
			/// <summary>
			/// UserMDBのパスの定義
			/// </summary>
			protected abstract void SetUserMDBFullPath();
			/// <summary>
			/// ChartMDBのパスの定義
			/// </summary>
			protected abstract void SetChartMDBFullPath();

			/// <summary>
			/// 
			/// </summary>
			public string UserID 
			{
				get { return mUserID; }
				set { mUserID = value; }
			}
			/// <summary>
			/// 
			/// </summary>
			public string Password
			{
				get { return mPassword; }
				set { mPassword = value; }
			}
			/// <summary>
			/// 
			/// </summary>
			public string GroupID
			{
				get { return mGroupID; }
				set { mGroupID = value; }
			}
			/// <summary>
			/// 
			/// </summary>
			public bool Logined
			{
				get { return mLogined; }
				set { mLogined = value; }
			}

			/// <summary>
			/// 
			/// </summary>
			public System.DateTime DGToday
			{
				get { return mDGToday; }
				set { mDGToday = value; }
			}
			
			public bool AUGraded 
			{
				get { return mAUGraded; }
				set { mAUGraded = value; }
			}

			/// <summary>
			/// 最大接続数
			/// </summary>
			/// <returns></returns>
			public abstract int  MaxOpenCountTotal
			{get;}
			/// <summary>
			/// DGのIpAddress定義
			/// </summary>
			/// <returns></returns>
			protected abstract bool SetDGIPAddress();
			/// <summary>
			/// ログインURLの定義
			/// </summary>
			/// <returns></returns>
			protected abstract bool SetLoginUrl();
			/// <summary>
			/// カテゴリ毎の最大接続数
			/// </summary>
			/// <param name="category"></param>
			/// <returns></returns>
			public abstract int GetMaxOpenCount(DConstFormStatus.CATEGORY category);
			/// <summary>
			/// カテゴリ名
			/// </summary>
			/// <param name="category"></param>
			/// <returns></returns>
			public abstract string GetCategoryName(DConstFormStatus.CATEGORY category);
			/// <summary>
			/// DGdのIPaddressを得る
			/// </summary>
			/// <returns></returns>
			public DIPAddress GetDGIPAddress( DConstFormStatus.DATA_BENDER bender )
			{
				try {
					// mCurrent is a single index shared by all benders. An index past the end of
					// this bender's list uses the first entry; an empty list throws and ends the
					// application through ErrorExitSystem.
					int index = mCurrent < mDGIPArray[(int)bender].Count ? mCurrent : 0;
					DIPAddress dgIpAddress = (DIPAddress)mDGIPArray[(int)bender][index];
					return dgIpAddress;
				}
				catch (Exception ex)
				{
					ErrorExitSystem(ex);
					return null;
				}
			}
			/// <summary>
			/// IPaddressをDG配列に増す
			/// </summary>
			/// <param name="ip"></param>
			/// <param name="bender"></param>
			protected void AddDGIPAddress(DIPAddress ip, DConstFormStatus.DATA_BENDER bender)
			{
				mDGIPArray[(int)bender].Add(ip);
				// Adding an address resets the shared index to the first entry.
				mCurrent = 0;
			}
			/// <summary>
			/// DIPaddress配列をシャッフル
			/// </summary>
            public virtual void ShuffleDGIPAddress(DConstFormStatus.DATA_BENDER bender)
			{
				ShuffleArrayList(mDGIPArray[(int)bender]);
			}
			/// <summary>
			/// 
			/// </summary>
			/// <param name="bender"></param>
			/// <returns></returns>
			public bool MoveNextIPAddress( DConstFormStatus.DATA_BENDER bender )
			{
				//次の参照先に移動
				mCurrent++;
				// Returns true when the index wraps to 0 after the last entry, meaning a full pass
				// has failed. For a list of one entry, this is true on every call.
				if (mDGIPArray[(int)bender].Count<=mCurrent)
				{
					//最後に達したので先頭にもどり次の移動まで終わったと返す
					mCurrent=0;        
					return true;
				}else{
					//最後でないので次の移動はまだ大丈夫
					return false;
				}
			}
			/// <summary>
			/// ログインURLを得る
			/// </summary>
			/// <returns></returns>
			public string GetLoginUrl()
			{
				try{
					// An empty list yields an empty string instead of an exception; callers must
					// check for it.
					if (mLoginUrlArray.Count == 0)
						return "";
					return (string)mLoginUrlArray[mLoginUrlCurrent];
				}
				catch (Exception ex)
				{
					ErrorExitSystem(ex);
					return null;
				}
			}
			/// <summary>
			/// LoginUrlアドレスを配列に増す
			/// </summary>
			/// <param name="url"></param>
			protected void AddLoginUrl( string url )
			{
				mLoginUrlArray.Add(url);
				mLoginUrlCurrent=0;
			}
			/// <summary>
			/// LoginUrlアドレスの配列をシャッフル
			/// </summary>
			public virtual void ShuffleLoginUrl()
			{
				ShuffleArrayList(mLoginUrlArray);
			}
			/// <summary>
			/// 
			/// </summary>
			/// <returns></returns>
			public bool MoveNextLoginUrl()
			{
				//次の参照先に移動
				mLoginUrlCurrent++;
				// Returns true only when the index wraps past the last URL.
				if (mLoginUrlArray.Count<=mLoginUrlCurrent)
				{
					//最後に達したので先頭にもどり次の移動まで終わったと返す
					mLoginUrlCurrent=0;        
					return true;
				}
					//最後でないので次の移動はまだ大丈夫
				else
					return false;
			}
			/// <summary>
			/// 
			/// </summary>
			/// <param name="array"></param>
			public void ShuffleArrayList(ArrayList array)
			{
				// Draws entries at random from a copy and removes each one once drawn, so every
				// entry appears exactly once in the result. The same ArrayList instance is
				// refilled in place, which keeps references held elsewhere valid.
				ArrayList cloneArray=(ArrayList)array.Clone();
				array.Clear();
			
				// A new Random is created on each call; calls made very close together may be
				// seeded alike and give the same order.
				System.Random random=new System.Random();
				int count=cloneArray.Count;
				for(int i=0;i<count;i++)
				{
					int randomNum=random.Next(0,cloneArray.Count);
					array.Add(cloneArray[randomNum]);
					cloneArray.RemoveAt(randomNum);
				}
				cloneArray.Clear();
			}

			/// <summary>
			/// システムエラー処理
			/// </summary>
			/// <param name="e"></param>
			public void ErrorExitSystem(Exception e)
			{
				// Views are closed and sockets dropped before the modal error box, so no timer or
				// socket event is handled while it is open.
				ExitSystem();
				ShowMessage("Error:\n"+e.Message+"\n\n"+e.StackTrace,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				Application.Exit();
			}
			/// <summary>
			/// メッセージの表示
			/// </summary>
			/// <param name="text">メッセージ本文</param>
			/// <param name="title">タイトル</param>
			/// <param name="buttons">ボタンの種類</param>
			/// <param name="icon">アイコンの種類</param>
			/// <returns></returns>
			public virtual DialogResult ShowMessage(string text, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
			{
				return MessageBox.Show(text,title,buttons,icon);
			}
			/// <summary>
			/// メッセージの表示
			/// </summary>
			/// <param name="text">メッセージ本文</param>
			/// <param name="title">タイトル</param>
			/// <param name="buttons">ボタンの種類</param>
			/// <returns></returns>
			public virtual DialogResult ShowMessage(string text, string title, MessageBoxButtons buttons)
			{
				return ShowMessage(text,title,buttons,MessageBoxIcon.None);
			}
			/// <summary>
			/// メッセージの表示
			/// </summary>
			/// <param name="text">メッセージ本文</param>
			/// <param name="title">タイトル</param>
			public virtual void ShowMessage(string text, string title)
			{
				ShowMessage(text,title,MessageBoxButtons.OK);
			}
			/// <summary>
			/// メッセージの表示
			/// </summary>
			/// <param name="owner">オーナー</param>
			/// <param name="text">メッセージ本文</param>
			/// <param name="title">タイトル</param>
			/// <param name="buttons">ボタンの種類</param>
			/// <param name="icon">アイコンの種類</param>
			/// <returns></returns>
			public virtual DialogResult ShowMessage(Form owner, string text, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
			{
				// With an owner form the box is modal to that window; the overloads without an
				// owner use the no-owner MessageBox.Show.
				return MessageBox.Show((System.Windows.Forms.IWin32Window)owner, text,title,buttons,icon);
			}

		}
	}
}
