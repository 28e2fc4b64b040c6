/*
 * A login dialog that checks a user ID and password against an HTTP server and, on success, copies
 * the returned account data into the shared DSystemStatus singleton. Saved credentials and a
 * one-time auto-login value are kept in row id 0 of the ESTABLISHMENT table in the local database
 * opened by ADOConnectUserMDB. The constructor pre-fills the fields from that row; AutoLogin and
 * the Login button both go through CheckUser, which walks the login URLs kept by DSystemStatus.
 * Cancel shuts the system down and exits the application.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Web;
using System.Net;
using System.Data.OleDb;
using System.Xml;
using System.Management;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfLoginView の概要の説明です。
	/// </summary>
	public class DPfLoginView : System.Windows.Forms.Form
	{
		/// <summary>
		/// Both text boxes get MaxLength 8 in InitializeComponent, and btnLogin_Click rejects
		/// anything shorter than 8, so an accepted ID or password is exactly 8 characters.
		/// </summary>
		private System.Windows.Forms.TextBox txtUserID;
		private System.Windows.Forms.TextBox txtUserPW;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnLogin;
		private System.Windows.Forms.CheckBox chkMemory;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DPfLoginView()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// ユーザー情報取得
			string wInfo = GetUserID();
			// GetUserID returns "" only when the read throws. Columns set to NULL by
			// SetUserID(null, null) make GetString throw, so the fields stay blank. A read that
			// finds no row still returns ",", which passes this test.
			if( wInfo != "" )
			{
				// The value is split at the first comma, so "AB12cd34,pw12ab34" gives the ID
				// "AB12cd34" and the password "pw12ab34".
				txtUserID.Text = wInfo.Substring( 0, wInfo.IndexOf(",") );
				txtUserPW.Text =  wInfo.Substring( wInfo.IndexOf(",") + 1 );
				chkMemory.Checked = true;
			}
		}

		/// <summary>
		/// Logs in without showing the form, using a value in temp_id of the form "id,password". It
		/// returns true only when the server accepts it, and then fills DSystemStatus exactly as
		/// btnLogin_Click does, so both copies must be changed together.
		/// </summary>
		public bool AutoLogin()
		{
			string wInfo = GetUserID_auto();
			if( wInfo == "" ) return false;
			// The stored value is overwritten with 'dummy' before it is parsed, so it can be used
			// once. Because 'dummy' contains no comma, later calls return false at the next check.
			ClearTempUserID();
			if( wInfo.IndexOf(",") < 0 ) return false;

			string wId = wInfo.Substring( 0, wInfo.IndexOf(",") );
			string wPw = wInfo.Substring( wInfo.IndexOf(",") + 1 );

			// キャッシュ（カーソル）更新
			Cursor.Current = Cursors.WaitCursor;

			// ユーザー照合
			DUserInfo wOne = CheckUser( wId, wPw );
			// A null result covers NG, an unknown flag and an exhausted URL list; CheckUser has
			// already shown a message for NG, so that case produces two warnings.
			if( wOne != null )
			{
                // ログイン成功
				DSystemStatus.Instance.UserID   = wId;
				DSystemStatus.Instance.Password = wPw;

				DSystemStatus.Instance.Logined       = true;
				((DPfSystemStatus)DSystemStatus.Instance).LoginFlag        = wOne.LoginFlg;
				((DPfSystemStatus)DSystemStatus.Instance).GroupID          = wOne.GroupID;
				((DPfSystemStatus)DSystemStatus.Instance).UserLevel_1      = wOne.Level_1;
				((DPfSystemStatus)DSystemStatus.Instance).UserLevel_2      = wOne.Level_2;
				((DPfSystemStatus)DSystemStatus.Instance).CompanyCode      = wOne.CompanyCode;
				((DPfSystemStatus)DSystemStatus.Instance).AdmissionDate    = wOne.AdmissionDate;
				((DPfSystemStatus)DSystemStatus.Instance).LoginDate        = wOne.LoginDate;
				((DPfSystemStatus)DSystemStatus.Instance).VersionUp        = wOne.VersionUp;
				((DPfSystemStatus)DSystemStatus.Instance).LoginUrl         = wOne.LoginUrl;
				((DPfSystemStatus)DSystemStatus.Instance).AutoUpGradeViewMode = wOne.ViewMode;

				// キャッシュ（カーソル）戻し
				Cursor.Current = Cursors.Default;

				return true;
			}
			else
			{
				MessageBox.Show( "ログインエラー:\nユーザーIDもしくはパスワードが誤っています" ,
					Application.ProductName, MessageBoxButtons.OK,
					MessageBoxIcon.Warning );

				// キャッシュ（カーソル）戻し
				Cursor.Current = Cursors.Default;

				return false;
			}

		}

		/// <summary>
		/// Writes the literal 'dummy' into temp_id of row id 0. Any database error is swallowed.
		/// </summary>
		private void ClearTempUserID()
		{
			// ユーザー情報取得
			try
			{
				using( OleDbConnection cn = DSystemStatus.Instance.ADOConnectUserMDB() )
				{
					OleDbCommand cm = cn.CreateCommand();

					cm.CommandText = "UPDATE ESTABLISHMENT SET temp_id = 'dummy' WHERE id = 0";
					cm.ExecuteNonQuery();

					cn.Close();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns the trimmed temp_id of row id 0, or "" when there is no row or the read throws,
		/// for example on a NULL column.
		/// </summary>
		private string GetUserID_auto()
		{
			string wId = "";

			// ユーザー情報取得
			try
			{
				OleDbConnection cn = DSystemStatus.Instance.ADOConnectUserMDB();
				OleDbCommand cm = cn.CreateCommand();

				cm.CommandText = "SELECT temp_id FROM ESTABLISHMENT WHERE id = 0";
				OleDbDataReader rd = cm.ExecuteReader();
				while ( rd.Read() )
				{
					wId      = rd.GetString(0).Trim();
				}
				rd.Close();
				cn.Close();
			}
			catch
			{
			}

			return  wId;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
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
		private void InitializeComponent()
		{
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUserPW = new System.Windows.Forms.TextBox();
            this.chkMemory = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnLogin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtUserID
            // 
            this.txtUserID.Location = new System.Drawing.Point( 136, 25 );
            this.txtUserID.MaxLength = 8;
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size( 70, 19 );
            this.txtUserID.TabIndex = 0;
            this.txtUserID.Text = "";
            this.txtUserID.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtUserID_KeyPress );
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point( 70, 28 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 60, 15 );
            this.label1.TabIndex = 0;
            this.label1.Text = "ユーザーID";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point( 70, 57 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 60, 15 );
            this.label2.TabIndex = 0;
            this.label2.Text = "パスワード";
            // 
            // txtUserPW
            // 
            this.txtUserPW.Location = new System.Drawing.Point( 136, 54 );
            this.txtUserPW.MaxLength = 8;
            this.txtUserPW.Name = "txtUserPW";
            this.txtUserPW.PasswordChar = '*';
            this.txtUserPW.Size = new System.Drawing.Size( 70, 19 );
            this.txtUserPW.TabIndex = 1;
            this.txtUserPW.Text = "";
            this.txtUserPW.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtUserPW_KeyPress );
            // 
            // chkMemory
            // 
            this.chkMemory.Location = new System.Drawing.Point( 53, 87 );
            this.chkMemory.Name = "chkMemory";
            this.chkMemory.Size = new System.Drawing.Size( 187, 18 );
            this.chkMemory.TabIndex = 2;
            this.chkMemory.Text = "ユーザーID、パスワードを記憶する";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point( 150, 130 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 88, 24 );
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point( 46, 130 );
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size( 88, 24 );
            this.btnLogin.TabIndex = 3;
            this.btnLogin.Text = "ログイン";
            this.btnLogin.Click += new System.EventHandler( this.btnLogin_Click );
            // 
            // DPfLoginView
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 12 );
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size( 292, 173 );
            this.ControlBox = false;
            this.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                            this.btnCancel,
                                                                            this.btnLogin,
                                                                            this.chkMemory,
                                                                            this.label2,
                                                                            this.txtUserPW,
                                                                            this.label1,
                                                                            this.txtUserID} );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DPfLoginView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ログイン";
            this.ResumeLayout( false );

        }
		#endregion

		/// <summary>
		/// The checks run in order: blank ID, blank password, ID length, ID characters, password
		/// length, password characters. Only the first failure is reported, and focus moves to the
		/// field at fault.
		/// </summary>
		private void btnLogin_Click(object sender, System.EventArgs e)
		{
			// 未入力確認
			if( txtUserID.Text.Trim() == "" )
			{
				MessageBox.Show( "ログインエラー:\nユーザーIDを入力してください" ,
					Application.ProductName, MessageBoxButtons.OK,
					MessageBoxIcon.Warning );
				txtUserID.Focus();
			}
			else if( txtUserPW.Text.Trim() == "" )
			{
				MessageBox.Show( "ログインエラー:\nパスワードを入力してください" ,
					Application.ProductName, MessageBoxButtons.OK,
					MessageBoxIcon.Warning );
				txtUserPW.Focus();
			}

			// 文字列チェック
			else if( txtUserID.Text.Length < 8 )
			{
				// Blank checks use Trim, but the length and character checks use the raw text. A
				// space would fail CheckStr anyway, and the KeyPress handlers block typing it.
				MessageBox.Show( "ログインエラー:\nユーザーIDが不正です" ,
					Application.ProductName, MessageBoxButtons.OK,
					MessageBoxIcon.Warning );
				txtUserID.Focus();
			}
			else if( !CheckStr( txtUserID.Text ) )
			{
				MessageBox.Show( "ログインエラー:\nユーザーIDが不正です" ,
					Application.ProductName, MessageBoxButtons.OK,
					MessageBoxIcon.Warning );
				txtUserID.Focus();
			}
			else if( txtUserPW.Text.Length < 8 )
			{
				MessageBox.Show( "ログインエラー:\nパスワードが不正です" ,
					Application.ProductName, MessageBoxButtons.OK,
					MessageBoxIcon.Warning );
				txtUserPW.Focus();
			}
			else if( !CheckStr( txtUserPW.Text ) )
			{
				MessageBox.Show( "ログインエラー:\nパスワードが不正です" ,
					Application.ProductName, MessageBoxButtons.OK,
					MessageBoxIcon.Warning );
				txtUserPW.Focus();
			}
			else
			{
				// キャッシュ（カーソル）更新
				Cursor.Current = Cursors.WaitCursor;

                // ユーザー照合
				txtUserID.ReadOnly = true;
				// The fields are locked while the server is queried and are unlocked again only on
				// failure; on success the form closes.
				txtUserPW.ReadOnly = true;
				DUserInfo wOne = CheckUser( txtUserID.Text, txtUserPW.Text );
                if ( wOne != null )
				{
					// ログイン成功
					DSystemStatus.Instance.UserID   = txtUserID.Text;
					DSystemStatus.Instance.Password = txtUserPW.Text;

					// After the shared fields are copied and the form closes, bit 13 (0x2000) of
					// UserLevel_1 selects TYPE_FOREX and bit 14 (0x4000) also sets TradeKinou. For
					// example, 0x6000 sets both, and 0x4000 alone sets neither. Otherwise
					// ServiceType is chosen by comparing ProductName with a fixed name.
					DSystemStatus.Instance.Logined       = true;
					((DPfSystemStatus)DSystemStatus.Instance).LoginFlag        = wOne.LoginFlg;
					((DPfSystemStatus)DSystemStatus.Instance).GroupID          = wOne.GroupID;
					((DPfSystemStatus)DSystemStatus.Instance).UserLevel_1      = wOne.Level_1;
					((DPfSystemStatus)DSystemStatus.Instance).UserLevel_2      = wOne.Level_2;
					((DPfSystemStatus)DSystemStatus.Instance).CompanyCode      = wOne.CompanyCode;
					((DPfSystemStatus)DSystemStatus.Instance).AdmissionDate    = wOne.AdmissionDate;
					((DPfSystemStatus)DSystemStatus.Instance).LoginDate        = wOne.LoginDate;
					((DPfSystemStatus)DSystemStatus.Instance).VersionUp        = wOne.VersionUp;
					((DPfSystemStatus)DSystemStatus.Instance).LoginUrl         = wOne.LoginUrl;
					((DPfSystemStatus)DSystemStatus.Instance).AutoUpGradeViewMode = wOne.ViewMode;

					// ID、Pass記憶
					if( chkMemory.Checked )
						SetUserID( txtUserID.Text, txtUserPW.Text );
					else
						SetUserID( null, null );

					// キャッシュ（カーソル）戻し
					Cursor.Current = Cursors.Default;

					// ログインフォーム閉じて終了
					this.Close();

					// ライセンス確認
					if ( ((((DPfSystemStatus)DSystemStatus.Instance).UserLevel_1 & 0x2000) >> 13) == 1 )
					{
						((DPfSystemStatus)DSystemStatus.Instance).ServiceType = DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX;
						
						// 売買機能あり
						if ( ((((DPfSystemStatus)DSystemStatus.Instance).UserLevel_1 & 0x4000) >> 14) == 1 )
							((DPfSystemStatus)DSystemStatus.Instance).TradeKinou = true;
					}
					else if( this.ProductName == "e-profit personal" )
					{
						((DPfSystemStatus)DSystemStatus.Instance).ServiceType = DPfSystemStatus.SERVICE_TYPE.TYPE_PERSONAL;
					}
					else
					{
						((DPfSystemStatus)DSystemStatus.Instance).ServiceType = DPfSystemStatus.SERVICE_TYPE.TYPE_DEFAULT;
					}
				}
				else
				{
					// ロック解除
					txtUserID.ReadOnly = false;
					// Focus goes to the password box, since a rejected login usually means
					// retyping the password.
					txtUserPW.ReadOnly = false;
					txtUserPW.Focus();

					// キャッシュ（カーソル）戻し
					Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Closes the form, then calls ExitSystem and Application.Exit, so cancelling the dialog
		/// ends the whole program.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();

			ExitSystem();

			Application.Exit();
		}

		/// <summary>
		/// Delegates to DSystemStatus.Instance.ExitSystem.
		/// </summary>
		private void ExitSystem()
		{
			DSystemStatus.Instance.ExitSystem();
		}

        protected void FormClosing( object sender, CancelEventArgs e )
		{
			ExitSystem();

			Application.Exit();
		}

		private string GetAspUrl()
		{
			string wUrl = DSystemStatus.Instance.GetLoginUrl();
			string wHttpProtocol = "http://";

			if ( wUrl.StartsWith("http://") )  wHttpProtocol = "";
			else if ( wUrl.StartsWith("https://") )  wHttpProtocol = "";
			
			return wHttpProtocol + wUrl;
		}

		/// <summary>
		/// Sends id, pw, the product version and both auto-upgrade values as query parameters, then
		/// reads the reply line by line. The first line is the result flag, and the flag fixes how
		/// many lines follow and what they mean.
		/// </summary>
		private DUserInfo CheckUser( string id, string pw )
		{
			// アドレス取得
			DSystemStatus.Instance.ShuffleLoginUrl();
			// Only WebException is caught, so a reply line that Convert.ToInt32 or DFormatDateTime
			// cannot parse leaves this method as an exception. A true result from MoveNextLoginUrl
			// ends the loop with a message and null; false retries, building the URL again through
			// GetAspUrl.
			while( true )
			{
				try
				{
					// ユーザー情報取得クラスオブジェクト生成
					DUserInfo wOne = new DUserInfo();

					// URL取得
					string wApUrl = GetAspUrl();

					// AUGコンフィグファイル取得
					DAUGCongif wAugCofig = new DAUGCongif();

					// サーバーにアクセスしてレスポンスを返す
					HttpWebRequest wReq = (HttpWebRequest)WebRequest.Create(
						wApUrl + "?id=" + Uri.EscapeDataString(id) + "&pw=" + Uri.EscapeDataString(pw) + "&ver=" + Application.ProductVersion
						 + "&rv=" + wAugCofig.ReleaseVersion + "&ri=" + wAugCofig.ReleaseIndex
						 );
					// Network failures, including HTTP error statuses, surface here as
					// WebException and go to the catch below.
					HttpWebResponse wRes = (HttpWebResponse)wReq.GetResponse();

					// レスポンスから返されるデータのストリームを取得する
					Stream receiveStream = wRes.GetResponseStream();

					// 取得したストリームをエンコーディングのときに指定したエンコードで読み込む Encoding.Getencoding(932); など
					Encoding wUTF8 = Encoding.GetEncoding("utf-8");
					// The reply is decoded as UTF-8.
					StreamReader wSr = new StreamReader(receiveStream, wUTF8);

					// 認証結果取得
					wOne.LoginFlg = wSr.ReadLine();
					// Convert.ToInt32 turns a missing line, where ReadLine returns null, into 0,
					// so a short reply yields zero levels rather than an error.
					switch ( wOne.LoginFlg )
					{
						// Five lines follow: Level_1, Level_2, company code, admission date and
						// login date. GroupID is fixed to "default".
						case "OK":		// ユーザー認証成功のパターン
						{
							wOne.GroupID = "default";
							wOne.Level_1 = Convert.ToInt32( wSr.ReadLine() );
							wOne.Level_2 = Convert.ToInt32( wSr.ReadLine() );
							wOne.CompanyCode = wSr.ReadLine();
							wOne.AdmissionDate = DFormatDateTime.ToDateTime( wSr.ReadLine() );
							wOne.LoginDate = DFormatDateTime.ToDateTime( wSr.ReadLine() );
							wOne.ViewMode = "";
							wOne.VersionUp = false;
							wOne.LoginUrl = wApUrl;
							wSr.Close();
							return wOne;
						}

						// Same layout as OK, except that a GroupID line comes first, giving six
						// lines.
						case "OK2":		// ユーザー認証成功のパターン
						{
							wOne.GroupID = Convert.ToString( wSr.ReadLine() );
							wOne.Level_1 = Convert.ToInt32( wSr.ReadLine() );
							wOne.Level_2 = Convert.ToInt32( wSr.ReadLine() );
							wOne.CompanyCode = wSr.ReadLine();
							wOne.AdmissionDate = DFormatDateTime.ToDateTime( wSr.ReadLine() );
							wOne.LoginDate = DFormatDateTime.ToDateTime( wSr.ReadLine() );
							wOne.ViewMode = "";
							wOne.VersionUp = false;
							wOne.LoginUrl = wApUrl;
							wSr.Close();
							return wOne;
						}

						// Same layout as OK2 plus two lines: ViewMode, then an integer flag where
						// any nonzero value sets VersionUp.
						case "OK3":		// ユーザー認証成功のパターン（AUGコンフィグ対応）
						{
							wOne.GroupID = Convert.ToString( wSr.ReadLine() );
							wOne.Level_1 = Convert.ToInt32( wSr.ReadLine() );
							wOne.Level_2 = Convert.ToInt32( wSr.ReadLine() );
							wOne.CompanyCode = wSr.ReadLine();
							wOne.AdmissionDate = DFormatDateTime.ToDateTime( wSr.ReadLine() );
							wOne.LoginDate = DFormatDateTime.ToDateTime( wSr.ReadLine() );
							wOne.ViewMode = wSr.ReadLine();	// AUGコンフィグ対応
							// Convert.ToInt32 throws on non-numeric text, so this line must hold
							// an integer.
							int wFlag = Convert.ToInt32( wSr.ReadLine() );
							if( wFlag == 0 )
								wOne.VersionUp = false;
							else
								wOne.VersionUp = true;
							wOne.LoginUrl = wApUrl;
							wSr.Close();
							return wOne;
						}

						// Only this flag shows the wrong-ID-or-password message; the default
						// branch fails silently.
						case  "NG":			// ユーザー認証失敗のパターン
						{
							MessageBox.Show( "ログインエラー:\nユーザーIDもしくはパスワードが誤っています" ,
								Application.ProductName, MessageBoxButtons.OK,
								MessageBoxIcon.Warning );
							wSr.Close();
							return null;
						}

						// Any other first line, including an empty reply, returns null without a
						// message.
						default:	// エラーのパターン
							wSr.Close();
							return null;
					}
				}
				catch( WebException ex )
				{
                    // 1.1.11.3 : 不正なアドレスと同時に基になる接続が閉じられました : リモート サーバーと信頼関係を確立できませんでした。エラーが競合するため改修
                    string wMsg1 = "基になる接続が閉じられました : リモート サーバーと信頼関係を確立できませんでした。.";
                    // 1.1.11.3 : END
                    
                    // アドレス取得
					if( DSystemStatus.Instance.MoveNextLoginUrl() )
					{
                        // 1.1.11.3 : 情報改修
					    if( ex.Message == wMsg1 )
        					MessageBox.Show( "ログインエラー:\n\n" + ex.Message + "\n\nクライアントシステム日付をご確認ください。" ,
	        					Application.ProductName, MessageBoxButtons.OK,
		        				MessageBoxIcon.Warning );
                        else
    						MessageBox.Show( "ログインエラー:\n" + ex.Message,
	    						Application.ProductName, MessageBoxButtons.OK,
		    					MessageBoxIcon.Warning );
                            
                        // 1.1.11.3 : ▲
                            
						// 見つからないエラー・戻り値：null
						return null;
					}

					// リトライ
					continue;
				}
			}
		}

		/// <summary>
		/// Reads the saved user_id and user_pw of row id 0 and joins them as "id,password" for the
		/// constructor to split.
		/// </summary>
		private string GetUserID()
		{
			string wCheck = "";
			string wId = "";
			string wPw = "";

			// ユーザー情報取得
			try
			{
                OleDbConnection cn = DSystemStatus.Instance.ADOConnectUserMDB();
                OleDbCommand cm = cn.CreateCommand();

                cm.CommandText = "SELECT user_id, user_pw FROM ESTABLISHMENT WHERE id = 0";
                OleDbDataReader rd = cm.ExecuteReader();
                while ( rd.Read() )
                {
					wId      = rd.GetString(0).Trim();
					wPw      = rd.GetString(1).Trim();
				}

				// This runs even when no row was read, producing ",".
				wCheck = wId + "," + wPw;

				rd.Close();
				cn.Close();
			}
			catch
			{
			}

			return  wCheck;
		}
		/// <summary>
		/// Saves or clears the remembered credentials in row id 0. Null arguments are stored as
		/// DBNull, which later makes GetUserID return "".
		/// </summary>
		private void SetUserID( string id, string pw )
		{
			// ユーザー情報取得
			try
			{
				OleDbConnection cn = DSystemStatus.Instance.ADOConnectUserMDB();
				OleDbCommand cm = cn.CreateCommand();

				// OleDb binds '?' placeholders by position, so the two AddWithValue calls must
				// stay in this order; their names are not used for matching.
				cm.CommandText = "UPDATE ESTABLISHMENT SET user_id = ?, user_pw = ? WHERE id = 0";
				cm.Parameters.AddWithValue( "user_id", (object)id ?? DBNull.Value );
				cm.Parameters.AddWithValue( "user_pw", (object)pw ?? DBNull.Value );
				cm.ExecuteNonQuery();

				cn.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns true only if every character is an ASCII digit or letter. For example, '_' lies
		/// between 'Z' and 'a' and is rejected, as is any non-ASCII character above 'z'. An empty
		/// string returns true.
		/// </summary>
		private bool CheckStr( string s )
		{
			for( int i = 0; i <= s.Length - 1; i ++ )
			{
				if( (s[i] < '0') ) return false;

				// Rejects the punctuation between '9' and 'A'.
				if( (s[i] > '9') && ( s[i] < 'A'))	return false;

				if( (s[i] > 'Z') && ( s[i] < 'a'))	return false;

				if( s[i] > 'z' ) return false;
			}

			return true;

		}

		/// <summary>
		/// Swallows the space key so no space can be typed; pasted text is not filtered here.
		/// </summary>
		private void txtUserPW_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
		{
			if( e.KeyChar == ' ' ) e.Handled = true;
		}

        private void txtUserID_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
		{
			if( e.KeyChar == ' ' ) e.Handled = true;
		}

		private void label3_Click(object sender, System.EventArgs e)
		{
		
		}

		// ユーザー情報格納クラス
		class DUserInfo
		{
			// 認証フラグ
			private			string			mLoginFlg;
			/// <summary>
			/// DUserInfo holds one parsed server reply. CheckUser fills it, and both login paths
			/// copy it field by field into DPfSystemStatus.
			/// </summary>
			public	string	LoginFlg
			{
				get{ return mLoginFlg; }
				set{ mLoginFlg = value; }
			}

			// グループID
			private			string			mGroupID;
			public	string	GroupID
			{
				get{ return mGroupID; }
				set{ mGroupID = value; }
			}

			// ユーザーレベル（Level_1）
			private			int				mLevel_1;
			public	int		Level_1
			{
				get{ return mLevel_1; }
				set{ mLevel_1 = value; }
			}

			// ユーザーレベル（Level_2）
			private			int				mLevel_2;
			public	int		Level_2
			{
				get{ return mLevel_2; }
				set{ mLevel_2 = value; }
			}

			// 特定者コード
			private			string			mCompanyCode;
			public	string	CompanyCode
			{
				get{ return mCompanyCode; }
				set{ mCompanyCode = value; }
			}

			// 加入日
			private			DateTime			mAdmissionDate;
			public	DateTime	AdmissionDate
			{
				get{ return mAdmissionDate; }
				set{ mAdmissionDate = value; }
			}

			// ログイン期限
			private			DateTime			mLoginDate;
			public	DateTime	LoginDate
			{
				get{ return mLoginDate; }
				set{ mLoginDate = value; }
			}

			// AUGコンフィグViewMode
			private			string				mViewMode;
			public	string		ViewMode
			{
				get{ return mViewMode; }
				set{ mViewMode = value; }
			}

			// ステップアップフラグ
			private			bool				mVersionUp = false;
			public	bool		VersionUp
			{
				get{ return mVersionUp; }
				set{ mVersionUp = value; }
			}

			// ログインURL
			private			string			mLoginUrl = "";
			public	string	LoginUrl
			{
				get{ return mLoginUrl; }
				set{ mLoginUrl = value; }
			}

		}

		// AUGコンフィグ
		public class DAUGCongif
		{
			// ReleaseVersion
			public	string	ReleaseVersion
			{
				get{ return mReleaseVersion; }
			}

			// ReleaseIndex
			public	string	ReleaseIndex
			{
				get{ return mReleaseIndex; }
			}

			// ReleaseVersion
			private	string	mReleaseVersion = "";

			// ReleaseIndex
			private	string	mReleaseIndex = "0";


			/// <summary>
			/// Reads AutoUpGrade.config from the application folder. If the file is missing, a node
			/// is absent or anything throws, the defaults "" and "0" stay in place, so CheckUser
			/// always has values to send.
			/// </summary>
			public DAUGCongif()
			{
				try
				{
					// AUGConfig ファイルロード
					XmlDocument xdoc = new XmlDocument();
					xdoc.Load(Application.StartupPath + @"\AutoUpGrade.config");

					// ReleaseVersion
					XmlNode _Node1 = xdoc.SelectSingleNode("//releaseversion");
					// "//releaseversion" matches the first element of that name anywhere in the
					// document, and the match is case-sensitive.
					if( _Node1 != null )
						mReleaseVersion = _Node1.InnerText;

					// ReleaseIndex
					XmlNode _Node2 = xdoc.SelectSingleNode("//releaseindex");
					if( _Node2 != null )
						mReleaseIndex = _Node2.InnerText;
				}
				catch( Exception )
				{
				}
			}

		}

	}
}
