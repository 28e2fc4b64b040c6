/*
 * Supplies the application's database file paths, connection string and client mode, and loads the
 * download server addresses. LoadDBData opens the user database, reads the active rows of server
 * types 4 and 5, and parses each address into host, port and memo. Each address goes into the
 * download list or download data list by type. The load succeeds only if both lists end up
 * non-empty.
 */
using Dorriren.Core;
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfSetupMgr の概要の説明です。
	/// </summary>
	public class DPfSetupMgr : DSetupMgr
	{
		public override string	AppName					{ get{ return "e-profit"; }}
		public override string	UserMDBFullPath			
		{ 
			get
			{
				string w_Dot = ".";
				string l_Path;
				char[] l_c = w_Dot.ToCharArray();
				// The version is split on dots into at most four parts; index 2 needs at least
				// three.
				string[] l_sVer = System.Windows.Forms.Application.ProductVersion.Split(l_c, 4);
				if (l_sVer[2].Length == 1)
				{
					l_Path = System.Windows.Forms.Application.UserAppDataPath.Substring(0, System.Windows.Forms.Application.UserAppDataPath.Length - 4) + ".0.0";
				}
				else
				{
					l_Path = System.Windows.Forms.Application.UserAppDataPath.Substring(0, System.Windows.Forms.Application.UserAppDataPath.Length - 5) + ".0.0";
				}
				// Each read deletes the version-specific data folder when it differs from the
				// computed path. Directory.Delete without the recursive flag removes only an empty
				// folder.
				if (l_Path != System.Windows.Forms.Application.UserAppDataPath)
				{
					System.IO.Directory.Delete(System.Windows.Forms.Application.UserAppDataPath);
				}
				return l_Path + "\\user.mdb"; }
			}
		public override string	ChartMDBFullPath		{ get{ return System.Windows.Forms.Application.StartupPath + "\\chart.mdb"; }}
		public override string	UserMDBSetupPath		{ get{ return System.Windows.Forms.Application.StartupPath + "\\user.mdb"; }}
		public override string	ChartMDBSetupPath		{ get{ return System.Windows.Forms.Application.StartupPath + "\\chart.mdb"; }}
		public override string	ChartMDBTmpPath			{ get{ return System.Windows.Forms.Application.StartupPath + "\\chart1.mdb"; }}
		/// <summary>
		/// Ends at "Data Source=", so a database file path has to be appended.
		/// </summary>
		public override string	ConnectStr				{ get{ return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="; }}	
		public override int		ClientMode				{ get{ return 1; }}

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public DPfSetupMgr()
		{
		}

		/// <summary>
		/// DBからのデータ読み込みルーチン。
		/// </summary>
		public override bool LoadDBData()
		{
			// Both lists are cleared first, so repeated loads replace rather than append.
			DownloadListIPArray.Clear();
			DownloadDataIPArray.Clear();

			try
			{
				using(OleDbConnection Conn = ADOConnectUserMDB())
				{
					OleDbCommand Comm = Conn.CreateCommand();
					// Only types 4 and 5 whose delete_time is null or 0 are read, ordered by type.
					Comm.CommandText = "Select ip_adress, server_type From IP_M " +
						"Where (server_type = '4' or server_type = '5') " +
						"And (delete_time Is null Or delete_time = 0) order by server_type";

					using(OleDbDataReader Reader = Comm.ExecuteReader())
					{
						while(Reader.Read())
						{
							// Rows with a null address or type are skipped.
							if(Reader.IsDBNull(0) || Reader.IsDBNull(1)) continue;
							string _FullIP = Reader.GetString(0).Trim();
							// Accepted forms are "host", "host/memo", "host:port" and
							// "host:port/memo". For example "host:8080/main" gives host "host",
							// port 8080 and memo "main"; without a port, 80 is used.
							string[] _IpText = _FullIP.Split(new char[] {':'});
								
							string _IP = "";
							int _Port = 80;
							string _Memo = "";

							try
							{
								if(_IpText.Length == 1)
								{
									int index = _FullIP.IndexOf("/");
									// A slash at position 0 is not treated as a separator, so the
									// whole string becomes the host.
									if(index > 0)
									{
										_IP = _FullIP.Substring(0, index);
										_Memo = _FullIP.Substring(index + 1);
									}
									else
									{
										_IP = _FullIP;
									}
								}
								// 2 : IPポートの場合
								else if(_IpText.Length >= 2)
								{
									_IP = _IpText[0];

									// メモも追加
									int index = _IpText[1].IndexOf("/");
									if(index > 0)
									{
										_Port = Convert.ToInt32(_IpText[1].Substring(0, index));
										_Memo = _IpText[1].Substring(index + 1);
									}
									else
									{
										_Port = Convert.ToInt32(_IpText[1]);
									}
								}
								else
								{
									continue;
								}
								DIPAddress _IPAdd = new DIPAddress(_IP, _Port, _Memo);
								// The type column is parsed as a number and matched against the
								// enum; other values add nothing.
								if(Convert.ToInt32(Reader.GetString(1)) == (int)ServerType.DownloadList)
								{
									DownloadListIPArray.Add(_IPAdd);
								}
								else if(Convert.ToInt32(Reader.GetString(1)) == (int)ServerType.DownloadData)
								{
									DownloadDataIPArray.Add(_IPAdd);
								}

							}
							catch(IndexOutOfRangeException)
							{
								// ignore
							}
							catch(FormatException)
							{
							}
						}
						Reader.Close();
					}
					Conn.Close();
				}

			}
			catch(OleDbException _err)
			{
				// Database errors go to ErrorExitSystem; afterwards the count check still decides
				// the result.
				ErrorExitSystem(_err);
			}

			// True only when both lists have at least one address.
			if(DownloadListIPArray.Count > 0 && DownloadDataIPArray.Count > 0)
				return true;
			else
				return false;
		}

		// サーバー種別
		#region Enums
		enum ServerType
		{
			/// <summary>
			/// These values match the server_type codes in the query.
			/// </summary>
			DownloadList	= 4,
			DownloadData	= 5
		}
		#endregion	
	}
}
