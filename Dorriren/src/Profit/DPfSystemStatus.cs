/*
 * Holds the application-wide settings of this product variant: login and user-level values, the
 * service type, the commodity flags in a DPfCBStatus and the MDB file paths. For the form
 * framework it answers per-category questions: how many windows may be open, what a category is
 * called, and whether the user level allows it. The SNAPSHOT answers follow the service type of
 * the shared Instance. The data-server and login-URL lists are loaded from the IP_M table of the
 * user MDB. The two Shuffle overrides rebuild those lists after the base shuffle, so the current
 * first entry stays first and the rest follow ip_disp_name order.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	public class DPfSystemStatus : DSystemStatus
	{
		private string mLoginFlag;							//ログインフラグ
		private int mUserLevel_1;							//ユーザーレベル１
		private int mUserLevel_2;							//ユーザーレベル２
		private string mCompanyCode;						//会社コード
		private DateTime mAdmissionDate;					//適用開始日
		private DateTime mLoginDate;						//ログイン日時
		private SERVICE_TYPE mServiceType;					//サービスタイプ
		private bool mVersionUp = false;					//バージョンアップしているか
		private string mLoginUrl = "";						//情報検索時ログインするURL
		private string mAutoUpGradeViewMode = "off";		//VPN用バージョン情報検索時の画面の状態("off" 非表示、"on" 表示)
		private bool mTradeKinou = false;					//発注系表示しているかどうか
		/// <summary>
		/// Created with every flag false, so ChkInvalid returns true for every code until flags are
		/// set or the object is replaced through CBStatus.
		/// </summary>
		private DPfCBStatus mCBStatus = new DPfCBStatus();	//コモと表示しないように求める単品

		public DPfSystemStatus()
			: base(true, true)
		{


		}

		/// <summary>
		/// 全体の最大表示数
		/// </summary>
		public override int MaxOpenCountTotal
		{
			// Matches the 11 allowed for WEATHER, INFORMATION and HELPWEB in GetMaxOpenCount.
			get { return 11; }
		}

		/// <summary>
		/// userファイルのセットアップパスを返す
		/// </summary>
		public override string UserMDBSetupPath
		{
			get
			{
				return Application.StartupPath + "\\user.mdb";
			}
		}

		/// <summary>
		/// chartファイルのセットアップパスを返す
		/// </summary>
		public override string ChartMDBSetupPath
		{
			get
			{
				return Application.StartupPath + "\\chart.mdb";
			}
		}

		/// <summary>
		/// ログインフラグ
		/// </summary>
		public string LoginFlag
		{
			get { return mLoginFlag; }
			set { mLoginFlag = value; }
		}

		/// <summary>
		/// ユーザーレベル１
		/// </summary>
		public int UserLevel_1
		{
			get { return mUserLevel_1; }
			set { mUserLevel_1 = value; }
		}

		/// <summary>
		/// ユーザーレベル２
		/// </summary>
		public int UserLevel_2
		{
			get { return mUserLevel_2; }
			set { mUserLevel_2 = value; }
		}

		/// <summary>
		/// 会社コード
		/// </summary>
		public string CompanyCode
		{
			get { return mCompanyCode; }
			set { mCompanyCode = value; }
		}

		/// <summary>
		/// 適用開始日
		/// </summary>
		public DateTime AdmissionDate
		{
			get { return mAdmissionDate; }
			set { mAdmissionDate = value; }
		}

		/// <summary>
		/// ログイン日時
		/// </summary>
		public DateTime LoginDate
		{
			get { return mLoginDate; }
			set { mLoginDate = value; }
		}

		/// <summary>
		/// バージョンアップしているかどうかのフラグ
		/// </summary>
		public bool VersionUp
		{
			get { return mVersionUp; }
			set { mVersionUp = value; }
		}

		/// <summary>
		/// 情報検索時ログインするURL
		/// </summary>
		public string LoginUrl
		{
			get { return mLoginUrl; }
			set { mLoginUrl = value; }
		}

		/// <summary>
		/// VPN用バージョン情報検索時の画面の状態
		/// </summary>
		public string AutoUpGradeViewMode
		{
			get { return mAutoUpGradeViewMode; }
			set { mAutoUpGradeViewMode = value; }
		}

		/// <summary>
		/// サービスタイプ(みんなの商品（プロフィット）、みんなの外国為替（プロフィットＦＸ）)
		/// </summary>
		public SERVICE_TYPE ServiceType
		{
			get { return mServiceType; }
			set { mServiceType = value; }
		}

		/// <summary>
		/// 発注系を表示しているか
		/// </summary>
		public bool TradeKinou
		{
			get { return mTradeKinou; }
			set { mTradeKinou = value; }
		}

		//スナップショットの場合（TYPE_DEFAULTの場合）、（６本全部見ていない場合）１
		public override int GetMaxOpenCount(DConstFormStatus.CATEGORY category)
		{
			// SNAPSHOT allows 6 windows under TYPE_FOREX and 1 otherwise. Categories without a
			// case, such as NEWS, MARKET, TICKER and INFORMATIONWEB, fall to the default of 1.
			int number = 0;
			switch(category)
			{
				case DConstFormStatus.CATEGORY.PRICELIST:		//==========相場表==========
					{
						number = 6;
						break;
					}
				case DConstFormStatus.CATEGORY.CHART:			//==========チャート================================
					{
						number = 6;
						break;
					}
				case DConstFormStatus.CATEGORY.VIEWCHART:		//==========ビューチャート==========
					{
						number = 1;
						break;
					}
				case DConstFormStatus.CATEGORY.KEHAI_ALL:		//==========3本気配値(全限月)==========
					{
						number = 3;
						break;
					}
				case DConstFormStatus.CATEGORY.KEHAI_SELECT:	//==========3本気配値(個別)==========
					{
						number = 9; //限月も全て足して。。
						break;
					}
				case DConstFormStatus.CATEGORY.KEHAIF_ALL:		//==========5本気配値(全限月)==========
					{
						number = 3;
						break;
					}
				case DConstFormStatus.CATEGORY.KEHAIF_SELECT:	//==========5本気配値(個別)==========
					{
						number = 9; //限月も全て足して。。
						break;
					}
				case DConstFormStatus.CATEGORY.PRICELIST_SAYABLOCK:
				case DConstFormStatus.CATEGORY.PRICELIST_FOURPRICE:
				case DConstFormStatus.CATEGORY.PRICELIST_CONTRACT:
				case DConstFormStatus.CATEGORY.VOLUME:
				case DConstFormStatus.CATEGORY.TORIKUMIDAKA:
					{
						number = 5;
						break;
					}
				case DConstFormStatus.CATEGORY.SNAPSHOT: //==========スナップショット==========
					{
						// Reads the service type from the shared DPfSystemStatus.Instance, not
						// from this object, so the answer follows whichever instance is registered
						// there.
						if(((DPfSystemStatus)DPfSystemStatus.Instance).ServiceType == SERVICE_TYPE.TYPE_FOREX)
							number = 6;
						else
							number = 1;
						break;
					}
				case DConstFormStatus.CATEGORY.WEATHER:			//==========天気図==========
					{
						number = 11;
						break;
					}
				case DConstFormStatus.CATEGORY.INFORMATION:		//==========情報==========
					{
						number = 11;
						break;
					}
				case DConstFormStatus.CATEGORY.HELPWEB:			//==========ヘルプ==========
					{
						number = 11;
						break;
					}
				case DConstFormStatus.CATEGORY.WEBTRADE:		//==========ｗｅｂ取引==========
					{
						number = 1;
						break;
					}
				default:
					{
						number = 1;		//スナップショット（ニュース,市況)、情報（を含む）
						break;
					}
			}
			return number;
		}

		//呼び出し元区別毎の名称
		public override string GetCategoryName(DConstFormStatus.CATEGORY category)
		{
			// A category without a case, such as INFORMATION or TICKER, returns an empty string.
			string title = "";
			switch(category)
			{
				case DConstFormStatus.CATEGORY.PRICELIST:		//==========相場表==========
					{
						title = "相場表";
						break;
					}
				case DConstFormStatus.CATEGORY.SNAPSHOT:		//==========スナップショット==========
					{
						if(((DPfSystemStatus)DPfSystemStatus.Instance).ServiceType == SERVICE_TYPE.TYPE_FOREX)
							title = "プライス";
						else
							title = "スナップショット";
						break;
					}
				case DConstFormStatus.CATEGORY.NEWS:			//==========ニュース==========
					{
						title = "ニュース";
						break;
					}
				case DConstFormStatus.CATEGORY.MARKET:			//==========市況==========
					{
						title = "市況";
						break;
					}
				case DConstFormStatus.CATEGORY.CHART:			//==========チャート==========
					{
						title = "チャート";
						break;
					}
				case DConstFormStatus.CATEGORY.WEATHER:			//==========天気図==========
					{
						title = "天気図";
						break;
					}
				case DConstFormStatus.CATEGORY.INFORMATIONWEB:	//==========情報W==========
					{
						title = "情報";
						break;
					}
				case DConstFormStatus.CATEGORY.HELPWEB:			//==========ヘルプ==========
					{
						title = "ヘルプ";
						break;
					}
				case DConstFormStatus.CATEGORY.VIEWCHART:		//==========ビューチャート==========
					{
						title = "ビューチャート";
						break;
					}
				case DConstFormStatus.CATEGORY.KEHAI_ALL:		//==========3本気配値(全限月)==========
					{
						title = "3本気配値(全限月)";
						break;
					}
				case DConstFormStatus.CATEGORY.KEHAI_SELECT:	//==========3本気配値(個別)==========
					{
						title = "3本気配値(個別)";
						break;
					}
				case DConstFormStatus.CATEGORY.KEHAIF_ALL:		//==========5本気配値(全限月)==========
					{
						title = "5本気配値(全限月)";
						break;
					}
				case DConstFormStatus.CATEGORY.KEHAIF_SELECT:	//==========5本気配値(個別)==========
					{
						title = "5本気配値(個別)";
						break;
					}
				case DConstFormStatus.CATEGORY.PRICELIST_SAYABLOCK:	//==========相場表 サヤ・ブロック==========
					{
						title = "相場表 サヤ・ブロック";
						break;
					}
				case DConstFormStatus.CATEGORY.PRICELIST_FOURPRICE:	//==========相場表 四本値==========
					{
						title = "相場表 四本値";
						break;
					}
				case DConstFormStatus.CATEGORY.PRICELIST_CONTRACT:	//==========相場表 限月別情報==========
					{
						title = "相場表 限月別情報";
						break;
					}
				case DConstFormStatus.CATEGORY.VOLUME:				//==========相場表 出来高==========
					{
						title = "相場表 出来高";
						break;
					}
				case DConstFormStatus.CATEGORY.TORIKUMIDAKA:		//==========相場表 取組高==========
					{
						title = "相場表 取組高";
						break;
					}
			}
			return title;
		}


		/// <summary>
		/// ユーザレベルによってチェックるけーい
		/// </summary>
		public bool UserLevelCheckCategory(DConstFormStatus.CATEGORY category)
		{
			// Each listed category is tied to one bit of UserLevel_1 and is allowed when that bit
			// is clear; the shift does not change the zero test. The bits are SNAPSHOT 0, CHART 1,
			// WEATHER 4, INFORMATION 5, PRICELIST 6, NEWS 7, MARKET 8 and TICKER 11. Example:
			// UserLevel_1 = 65 sets bits 0 and 6, which blocks SNAPSHOT and PRICELIST but allows
			// CHART. UserLevel_2 is not read, and unlisted categories are always allowed.
			bool result = false;
			switch(category)
			{
				case DConstFormStatus.CATEGORY.PRICELIST:		//==========相場表==========
					{
						if(((UserLevel_1 & 64) >> 6) == 0) result = true;
						break;
					}
				case DConstFormStatus.CATEGORY.SNAPSHOT:		//==========スナップショット==========
					{
						if((UserLevel_1 & 1) == 0) result = true;
						break;
					}
				case DConstFormStatus.CATEGORY.NEWS:			//==========ニュース==========
					{
						if(((UserLevel_1 & 128) >> 7) == 0) result = true;
						break;
					}
				case DConstFormStatus.CATEGORY.MARKET:			//==========市況==========
					{
						if(((UserLevel_1 & 256) >> 8) == 0) result = true;
						break;
					}
				case DConstFormStatus.CATEGORY.CHART:			//==========チャート==========
					{
						if(((UserLevel_1 & 2) >> 1) == 0) result = true;
						break;
					}
				case DConstFormStatus.CATEGORY.WEATHER:			//==========天気図==========
					{
						if(((UserLevel_1 & 16) >> 4) == 0) result = true;
						break;
					}
				case DConstFormStatus.CATEGORY.INFORMATION:		//==========情報==========
					{
						if(((UserLevel_1 & 32) >> 5) == 0) result = true;
						break;
					}
				case DConstFormStatus.CATEGORY.TICKER:			//==========ティッカー==========
					{
						if(((UserLevel_1 & 2048) >> 11) == 0) result = true;
						break;
					}
				default:
					{
						result = true;								//==========ニュース、市況、天気図、情報、ティッカー 以外==========
						break;
					}
			}
			return result;
		}


		protected override void SetUserMDBFullPath()
		{
			string sSeparator = ".";
			char[] cSeparator = sSeparator.ToCharArray();
			// The version is split into at most four parts. sku[2] is the third part, and its
			// digit count decides how many trailing characters are cut from UserAppDataPath, which
			// ends in the full version.
			string[] sku = Application.ProductVersion.Split(cSeparator, 4);			//ＭＤＢファイルのフルパスの終端が２桁以上の場合はレコードセットが取得きず異常終了するため１桁パスを修正
			
			string sVersion;
			if(sku[2].Length == 1)
				sVersion = Application.UserAppDataPath.Substring(0, Application.UserAppDataPath.Length - 4) + ".0.0";
			else
				sVersion = Application.UserAppDataPath.Substring(0, Application.UserAppDataPath.Length - 5) + ".0.0";

			// Reading UserAppDataPath creates the full-version folder, which is deleted below when
			// it differs from the shared .0.0 folder. Directory.Delete without the recursive flag
			// removes only an empty folder.
			this.UserMDBFullPath = sVersion + "\\user.mdb";

			//ＭＤＢファイルのバージョンアップが発生し、ＭＤＢファイルが更新された後に、フォルダを削除
			if(sVersion != Application.UserAppDataPath)
				System.IO.Directory.Delete(Application.UserAppDataPath);		//不要のフォルダを削除
		}

		protected override void SetChartMDBFullPath()
		{
			this.ChartMDBFullPath = Application.StartupPath + "\\chart.mdb";
		}

		protected override bool SetDGIPAddress()
		{
			// Loads data-server entries (server_type '0' and not deleted) from IP_M; returns true
			// once at least one was added.
			bool hit = false;
			try
			{
				using (System.Data.OleDb.OleDbConnection con = this.ADOConnectUserMDB())
				{
					System.Data.OleDb.OleDbCommand drv03_command = con.CreateCommand();
					drv03_command.CommandText = "Select ip_adress From IP_M Where server_type = '0' And (delete_time Is null Or delete_time = 0)";

					using (System.Data.OleDb.OleDbDataReader drv03_reader = drv03_command.ExecuteReader())//ErrorCode:-2147217865  実行時のエラー
					{
						while(drv03_reader.Read())
						{
							if(drv03_reader.IsDBNull(0)) continue;
							string ip_port = drv03_reader.GetString(0).Trim();

							// Entries have the form host[:port[:flag]]. Example: "host:8080:g"
							// gives port 8080 and DORRORA, while "host" alone gives port 80 and
							// NONE. A flag other than j, g or r leaves NONE.
							string[] ip_port_array = ip_port.Split(':');

							if(ip_port_array.Length >= 1)
							{
								try
								{
									string ip = ip_port_array[0];
									int port = 80;
									DConstFormStatus.DATA_BENDER bender = DConstFormStatus.DATA_BENDER.NONE;
									if(ip_port_array.Length >= 2)
									{
										// A non-numeric port raises FormatException, which is
										// caught below, so that row is skipped and hit is left as
										// it was.
										port = System.Convert.ToInt32(ip_port_array[1]);
										if(ip_port_array.Length >= 3)
										{
											switch(ip_port_array[2].Trim())		//文字数最大５０
											{
												case "j":
													bender = DConstFormStatus.DATA_BENDER.ELREVAN; break;
												case "g":
													bender = DConstFormStatus.DATA_BENDER.DORRORA; break;
												case "r":
													bender = DConstFormStatus.DATA_BENDER.REUTERS; break;
											}
										}
									}
									DIPAddress ipadd = new DIPAddress(ip, port);
									this.AddDGIPAddress(ipadd, bender);
									hit = true;
								}
								catch(System.IndexOutOfRangeException)
								{
								}
								catch(System.FormatException)
								{
								}
							}
						}

						drv03_reader.Close();
					}

					con.Close();
				}
			}
			catch(System.Data.OleDb.OleDbException ole)
			{
				this.ErrorExitSystem(ole);
			}

			return hit;
		}

		protected override bool SetLoginUrl()
		{
			// Loads login URLs (server_type '1' and not deleted) in reader order, adding each
			// value untrimmed; returns true once at least one was added.
			bool hit = false;
			try
			{
				using (System.Data.OleDb.OleDbConnection con = this.ADOConnectUserMDB())
				{
					System.Data.OleDb.OleDbCommand drv03_command = con.CreateCommand();
					drv03_command.CommandText = "SELECT ip_adress FROM IP_M WHERE server_type = '1' And (delete_time Is null Or delete_time = 0)";

					using (System.Data.OleDb.OleDbDataReader drv03_reader = drv03_command.ExecuteReader())
					{
						while(drv03_reader.Read())
						{
							if(!drv03_reader.IsDBNull(0))
							{
								this.AddLoginUrl(drv03_reader.GetString(0));
								hit = true;
							}
						}
						drv03_reader.Close();
					}

					con.Close();
				}
			}
			catch(OleDbException ole)
			{
				this.ErrorExitSystem(ole);
			}

			return hit;
		}

		public override void ShuffleDGIPAddress(DConstFormStatus.DATA_BENDER bender)
		{
			base.ShuffleDGIPAddress (bender);
			// After the base shuffle, the list for this bender is rebuilt: its current first entry
			// stays first and the others are re-added in ip_disp_name order. The list must hold at
			// least one entry, because index 0 is read unconditionally.
			ArrayList startipArray = (ArrayList)this.mDGIPArray[(int)bender].Clone();
			this.mDGIPArray[(int)bender].Clear();
			this.mDGIPArray[(int)bender].Add(startipArray[0]);	//指定されたデータセンタを最初へ
			try
			{
				using (OleDbConnection con = this.ADOConnectUserMDB())
				{
					OleDbCommand command = con.CreateCommand();
					string cmd_text = "SELECT ip_adress FROM IP_M ";
					cmd_text += "WHERE server_type = '0' AND (delete_time Is null Or delete_time = 0) ";
					cmd_text += "ORDER BY ip_disp_name";
					command.CommandText = cmd_text;
					using (OleDbDataReader dr = command.ExecuteReader())//ErrorCode:-2147217865  実行時のエラー
					{
						while (dr.Read())
						{
							if (!dr.IsDBNull(0))
							{
								string ip_port = dr.GetString(0).Trim();

								string[] ip_port_array = ip_port.Split(':');
								// Matching uses only the host before the first colon, so ports are
								// ignored. Rows whose host equals the kept first entry are
								// skipped, and entries whose host is not found in IP_M are
								// dropped. Example: a base-shuffled [C, B, A] with ip_disp_name
								// order A, B, C becomes [C, A, B].
								if (((DSystemStatus.DIPAddress)this.mDGIPArray[(int)bender][0]).RegistrationIP != ip_port_array[0])
								{
									int count = startipArray.Count;
									for (int i = 0; i < count; i++)
									{
										if (ip_port_array[0] == ((DSystemStatus.DIPAddress)startipArray[i]).RegistrationIP)
										{
											this.mDGIPArray[(int)bender].Add(startipArray[i]);
											break;
										}
									}
								}
							}
						}
						dr.Close();
					}

					con.Close();
					startipArray.Clear();
				}
			}
			catch (OleDbException ole)
			{
				this.ErrorExitSystem(ole);
			}

		}
		public override void ShuffleLoginUrl()
		{
			// Same rebuild as ShuffleDGIPAddress for login URLs: the current first URL stays first
			// and the others follow ip_disp_name order. Each trimmed column value is compared with
			// the stored string.
			base.ShuffleLoginUrl();
			ArrayList startipArray = (ArrayList)this.mLoginUrlArray.Clone();
			this.mLoginUrlArray.Clear();
			this.mLoginUrlArray.Add(startipArray[0]);
			try
			{
				using (OleDbConnection con = this.ADOConnectUserMDB())
				{
					OleDbCommand drv03_command = con.CreateCommand();
					string cmd_text = "SELECT ip_adress FROM IP_M ";
					cmd_text += "WHERE server_type = '1' ";
					cmd_text += "AND (delete_time Is null Or delete_time = 0) ";
					cmd_text += "ORDER BY ip_disp_name";
					drv03_command.CommandText = cmd_text;

					using (OleDbDataReader drv03_reader = drv03_command.ExecuteReader())
					{
						while (drv03_reader.Read())
						{
							if (!drv03_reader.IsDBNull(0))
							{
								if ((string)this.mLoginUrlArray[0] != drv03_reader.GetString(0).Trim())
								{
									foreach (string ip in startipArray)
									{
										if (drv03_reader.GetString(0).Trim() == ip)
										{
											this.mLoginUrlArray.Add(ip);
											break;
										}
									}
								}
							}
						}
						drv03_reader.Close();
					}
					con.Close();
					startipArray.Clear();
				}
			}
			catch (OleDbException ole)
			{
				this.ErrorExitSystem(ole);
			}
		}

		public enum SERVICE_TYPE
		{
			TYPE_DEFAULT,			//みんなの商品
			TYPE_FOREX,				//みんなの外国為替
			TYPE_PERSONAL,			//発注系バージョン
		}

		//コモディティが取引不可の場合、見せない措置
		public DPfCBStatus CBStatus
		{
			// Replacing the object swaps all seven flags at once; code still holding the previous
			// instance keeps reading its values.
			get { return mCBStatus; }
			set { mCBStatus = value; }
		}

	}
}
