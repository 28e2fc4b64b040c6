/*
 * Part of the main window class. It holds the window's constants, toolbar and font fields and
 * print settings, and it provides the process entry point. It reads and writes the font mode and
 * five customizable toolbar icons in the user database. Main uses named mutexes so that only one
 * main instance per product variant runs, and it refuses to start while the optimizing or
 * auto-upgrade mutex is held by someone else. It then builds the window through a form-status
 * object and runs the message loop. Icon entries in IconData are loaded by GetuserMDBIcon, saved
 * by SetuserMDBIcon, shown as tooltips by SetToolTipName and dispatched by ToolBarCustom.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Dorriren;
using Dorriren.Core;
using GX = AxEvvaNix;
using InternetExplorerCtrl = SHDocVw.InternetExplorer;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfMainView の概要の説明です。
	/// </summary>
	public partial class DPfMainView : DSubMenuView
	{
		#region 定数
		/// <summary> メイン本体起動終了定数 </summary>
		private const string MUTEX_NAME_MAIN_BODY = "Started_Profit_Application_2002_06_06_10_38";
		/// <summary> 別起動定数 </summary>
		private const string MUTEX_NAME_ANOTHER_BODY = "Another_Profit_Application_2002_07_22_18_20";

		/// <summary> メイン本体起動終了定数 </summary>
		private const string MUTEX_NAME_MAIN_BODY_FX = "Started_Profit_FX_Application_2002_06_06_10_38";
		/// <summary> 別起動定数 </summary>
		private const string MUTEX_NAME_ANOTHER_BODY_FX = "Another_Profit_FX_Application_2002_07_22_18_20";

		/// <summary> メイン本体起動終了定数 </summary>
		private const string MUTEX_NAME_MAIN_BODY_SX = "Started_Profit_SX_Application_2002_06_06_10_38";
		/// <summary> 別起動定数 </summary>
		private const string MUTEX_NAME_ANOTHER_BODY_SX = "Another_Profit_SX_Application_2002_07_22_18_20";

		/// <summary> DL起動中定数 </summary>
		private const string MUTEX_NAME_DOWNLOADER = "Started_GxDownloader_Application_2002_06_10_16_50";
		/// <summary> 最適化中定数 </summary>
		private const string MUTEX_NAME_OPTIMIZING = "Started_Optimizing_2002_08_22_14_10";
		/// <summary> 自動Upgrade中定数 </summary>
		private const string MUTEX_NAME_AUTOUPGRADE = "Started_AutoUpgrade_Application_2003_07_14_13_58";
		/// <summary> ダウンロード中定数 </summary>
		private const string MUTEX_NAME_DOWNLOADING = "Started_Downloading_2003_09_19_14_06";
		/// <summary> 共通ボードアプレットexe呼出中 </summary>
		private const string MUTEX_NAME_CBOARD_EXE = "Started_CBOARD_EXE_2003_12_26";

		/// <summary>
		/// MDIフォーム間の空き
		/// </summary>
		private const int MDI_MARGIN = 4;
		/// <summary>
		/// index.htmの中のURL
		/// </summary>
		/// 
		private const string START_URL = "ueinfo";
		private const string START_URL_PS = "upinfo";
		private const string START_URL_FX = "ufinfo";

		/// <summary>
		/// インチの定数
		/// </summary>
		private const float INCH = 2.541045f;

		/// <summary>
		/// 印刷に使用するフォントの定数
		/// </summary>
		private const string PRINT_FONT = "ＭＳ Ｐ明朝";
		#endregion

		#region タイマーで使用する定数
		/// <summary> PG起動イベント </summary>
		private const String DOWNLOADER_START_EVENT = "Profit_Downloader_Start_Event";
		/// <summary> PG起動イベント[手動DLから] </summary>
		private const String DOWNLOADER_AUTO_START_EVENT = "Profit_Downloader_Auto_Start_Event";
		/// <summary> PG起動イベント[最適化] </summary>
		private const String COMPACT_START_EVENT = "Profit_Compact_Start_Event";
		/// <summary> PG起動イベント[手動最適化から] </summary>
		private const String COMPACT_AUTO_START_EVENT = "Profit_Compact_Auto_Start_Event";
		/// <summary> バージョンアップファイルのフォルダ名 </summary>
		private const string UPDATE_PG_FOLDER_NAME = "e-profitUpdate";
		/// <summary>
		/// Update folder names for the FX and PS variants, kept beside UPDATE_PG_FOLDER_NAME.
		/// </summary>
		private const string UPDATE_PG_FOLDER_NAME_FX = "e-profit_fxUpdate";
		private const string UPDATE_PG_FOLDER_NAME_PS = "e-profit_psUpdate";
		#endregion

		#region 株365ツールバーで使用する定数
		/// <summary>
		/// Direction strings grouped under the stock toolbar region.
		/// </summary>
		private const  string STOCK_UP		="up";
		private const  string STOCK_DOWN	="down";
		private const  string STOCK_LEFT	="left";
		private const  string STOCK_RIGHT	="right";
		#endregion

		#region 取引タイプによる定数
		/// <summary>
		/// Internal, so other classes in the assembly can compare a group id against it.
		/// </summary>
		internal const string GROUP_ID_OKASUSER = "okasuser";
		private const string TITLE_OKASUSER = "e-profit FX trader サンプル証券";
		#endregion

		#region 取引系メニューの定数
		/// <summary>
		/// The nine display-order values match the nine tlBtnTrade buttons in count.
		/// </summary>
		private const string TRADE_MENU_ID = "30";
		private const int TRADE_DISP_ORDER1 = 1;
		private const int TRADE_DISP_ORDER2 = 2;
		private const int TRADE_DISP_ORDER3 = 3;
		private const int TRADE_DISP_ORDER4 = 4;
		private const int TRADE_DISP_ORDER5 = 5;
		private const int TRADE_DISP_ORDER6 = 6;
		private const int TRADE_DISP_ORDER7 = 7;
		private const int TRADE_DISP_ORDER8 = 8;
		private const int TRADE_DISP_ORDER9 = 9;
		#endregion

		/// <summary>
		/// Internal like GROUP_ID_OKASUSER. TITLE_FX is the string Main compares with
		/// Application.ProductName to pick the FX mutex names.
		/// </summary>
		internal const string GROUP_ID_SX = "sx365";
		private const string TITLE_SX = "e-profit 株365";
		private const string TITLE_FX = "e-profit FX";
		#region メンバ変数

		// 以下タイマーで使用する変数 //
		private ShowTickerHandler mShowTicker;
		private ShowMainViewHandler mShowMainView;

		/// <summary>
		/// Starts null and is not assigned in this part of the class.
		/// </summary>
		private DockingInfo mDockingInfo = null;

		public System.Windows.Forms.PictureBox pnlTarget;
		public System.Windows.Forms.Panel pnlTargetLine;

		/// <summary>
		/// Each worker object is paired with a Thread field, and all four start null.
		/// </summary>
		private TickerThread tkThread = null;
		private Thread mTikTh = null;

		private AnotherThread anThread = null;
		private Thread mAnTh = null;

		// 以上タイマーで使用する変数 //

		#region ツールバーのアイテム初期化
		private System.Windows.Forms.ToolBarButton tlBtnChart;
		private System.Windows.Forms.ToolBarButton tlBtnSayaC;
		private System.Windows.Forms.ToolBarButton tlBtnUnC;
		private System.Windows.Forms.ToolBarButton tlSep8;
		private ToolBarButton tlBtnTrade1;// 売買(参照) 
		private ToolBarButton tlBtnTrade2;// 売買(新規)
		private ToolBarButton tlBtnTrade3;// 売買(返済)
		private ToolBarButton tlBtnTrade4;// 売買(注文照会)
		private ToolBarButton tlBtnTrade5;// 売買(建玉一覧)
		private ToolBarButton tlBtnTrade6;// ﾚｰﾄ照会(銘柄詳細)
		private ToolBarButton tlBtnTrade7;// ﾚｰﾄ照会(気配一覧)
		private ToolBarButton tlBtnTrade8;// ﾚｰﾄ照会(気配一覧)炉端
		private ToolBarButton tlBtnTrade9;// ﾚｰﾄ照会(気配一覧)ｸﾘｯｸ
		private System.Windows.Forms.ToolBarButton tlSep9;

		/// <summary>
		/// Static, so every instance shares one value. SaveFontMode writes it to the database as 1
		/// for true or 0 for false.
		/// </summary>
		public static bool FontMode;

		/// <summary>
		/// Exposed read-only through FontSnap and the other Font properties. My_p hands mFontSnap
		/// to the FX snapshot status objects.
		/// </summary>
		private Font mFontSnap;
		private Font mFontPL;
		private Font mFontNews;
		private Font mFontMarket;
		private Font mFontKehai;
		private Font mFontKehaiF;
		#endregion

		/// <summary>
		/// Public. ToolbarStatus compares its ImageList with the three image lists below to report
		/// the toolbar size.
		/// </summary>
		public System.Windows.Forms.ToolBar tlBarMain;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBarButton tlSep1;
		private System.Windows.Forms.ToolBarButton tlSep2;
		private System.Windows.Forms.ToolBarButton tlSep3;
		private System.Windows.Forms.ToolBarButton tlSep4;
		private System.Windows.Forms.ToolBarButton tlSep5;
		private System.Windows.Forms.ToolBarButton tlSep6;
		private System.Windows.Forms.ToolBarButton tlSep7;
		private System.Windows.Forms.ToolBarButton tlBtnPrint;
		private System.Windows.Forms.ToolBarButton tlBtnPreview;
		private System.Windows.Forms.ToolBarButton tlBtnPEntry;
		private System.Windows.Forms.ToolBarButton tlBtnCopy;
		private System.Windows.Forms.ToolBarButton tlBtnCalendar;
		private System.Windows.Forms.ToolBarButton tlBtnFont;
		private System.Windows.Forms.ToolBarButton tlBtnFontL;
		private System.Windows.Forms.ToolBarButton tlBtnFontS;
		private System.Windows.Forms.ToolBarButton tlBtnPreData;
		private System.Windows.Forms.ToolBarButton tlBtnLastData;
		private System.Windows.Forms.ToolBarButton tlBtnNextData;
		private System.Windows.Forms.ToolBarButton tlBtnSPre;
		private System.Windows.Forms.ToolBarButton tlBtnSNext;
		private System.Windows.Forms.ToolBarButton tlBtnOPre;
		private System.Windows.Forms.ToolBarButton tlBtnONext;
		private System.Windows.Forms.ToolBarButton tlBtnFourPrice;
		private System.Windows.Forms.ToolBarButton tlBtnSaya;
		private System.Windows.Forms.ToolBarButton tlBtnVolume;
		private System.Windows.Forms.ToolBarButton tlBtnMatchV;
		private System.Windows.Forms.ToolBarButton tlBtnCBSetting;
		private System.Windows.Forms.ToolBarButton tlBtnCB1;		// フリーアイコン1
		private System.Windows.Forms.ToolBarButton tlBtnCB2;		// フリーアイコン2
		private System.Windows.Forms.ToolBarButton tlBtnCB3;		// フリーアイコン3
		private System.Windows.Forms.ToolBarButton tlBtnCB4;		// フリーアイコン4
		private System.Windows.Forms.ToolBarButton tlBtnCB5;		// フリーアイコン5
		/// <summary>
		/// ToolbarStatus reports both imgLstMain_L and imgLstMain_L_Fx as the large toolbar ("1")
		/// and imgLstMain_S as the small one ("2").
		/// </summary>
		private System.Windows.Forms.ImageList imgLstMain_L;
		private System.Windows.Forms.ImageList imgLstMain_S;
		private System.Windows.Forms.ImageList imgLstMain_L_Fx;
		private System.Windows.Forms.Timer timerCPT;
		private System.Windows.Forms.Timer timerDL;

		//===== 以下プロファイル情報の定義 =====//
		#region プロファイル情報の定義
		[DllImport("kernel32.dll")]
		private static extern IntPtr CreateEvent(IntPtr eventAttributes, bool manualReset, bool initialState, string name);

		/// <summary>
		/// SetEvent signals a handle obtained from CreateEvent, and CloseHandle releases it. Each
		/// handle that is created must be closed by whoever created it.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern void SetEvent(IntPtr eve);
		[DllImport("kernel32.dll")]
		private static extern void CloseHandle(IntPtr eve);
		#endregion

		#endregion
		#region リードオンリープロパティ群
		/// <summary>
		/// Both EndMessage and StartTime are plain get/set pass-throughs and have setters despite
		/// the region's read-only title.
		/// </summary>
		public bool EndMessage { get { return mEndMessage; } set { mEndMessage = value; } }

		public DateTime StartTime { get { return mStartTime; } set { mStartTime = value; } }

		/// <summary>
		/// Built on the first get with margins from GetPrintMargins. Setting it to null makes the
		/// next get build a fresh instance.
		/// </summary>
		public System.Drawing.Printing.PageSettings PageSettings
		{
			get
			{
				if(this.mPageSettings == null)
				{
					this.mPageSettings = new System.Drawing.Printing.PageSettings();
					this.mPageSettings.Margins = this.GetPrintMargins();
				}
				return this.mPageSettings;
			}
			set { this.mPageSettings = value; }
		}

		/// <summary>
		/// Lazily created with default printer settings on the first get. A null assignment is
		/// replaced the same way on the next read.
		/// </summary>
		public System.Drawing.Printing.PrinterSettings PrinterSettings
		{
			get
			{
				if(this.mPrinterSetting == null)
					this.mPrinterSetting = new System.Drawing.Printing.PrinterSettings();
				return this.mPrinterSetting;
			}
			set { this.mPrinterSetting = value; }
		}

		/// <summary>
		/// Returns 1 when the auto-orderly menu item is checked, 2 when docking is checked, and 0
		/// otherwise. If both items are checked, auto-orderly wins and 1 is returned.
		/// </summary>
		public int AutoOrderly
		{
			get
			{
				if(this.mMenuWindowAutoOrderly.Checked)
					return 1;
				else if(this.mMenuWindowDocking.Checked)
					return 2;
				else
					return 0;
			}
		}


		/// <summary>
		/// These getters return the current font fields as they stand and do not create fonts, so
		/// they can return null until the fields are assigned.
		/// </summary>
		public System.Drawing.Font FontSnap
		{
			get { return mFontSnap; }
		}

		public System.Drawing.Font FontPL
		{
			get { return mFontPL; }
		}
		public System.Drawing.Font FontNews
		{
			get { return mFontNews; }
		}
		public System.Drawing.Font FontMarket
		{
			get { return mFontMarket; }
		}
		public System.Drawing.Font FontKehai
		{
			get { return mFontKehai; }
		}
		public System.Drawing.Font FontKehaiF
		{
			get { return mFontKehaiF; }
		}

		/// <summary>
		/// Reads font_mode from the ESTABLISHMENT row with id 0. Any nonzero integer becomes true:
		/// 0 gives false, and both 1 and -1 give true. If the row is missing or the value is NULL,
		/// the default of true is kept.
		/// </summary>
		private bool GetFontMode()
		{
			bool fontMode = true;

			try
			{
				using(OleDbConnection dbCon = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand dbCom = dbCon.CreateCommand();
					string strSql = "";
					strSql += "Select ";
					strSql += "font_mode ";
					strSql += "From ESTABLISHMENT ";
					strSql += "Where id = 0 ";

					dbCom.CommandText = strSql;
					using(OleDbDataReader dbRead = dbCom.ExecuteReader())
					{
						// Read() returns false when there is no row with id 0, which leaves
						// fontMode at true.
						if(dbRead.Read() && !dbRead.IsDBNull(0))
							fontMode = Convert.ToBoolean(dbRead.GetInt32(0));
						dbRead.Close();
					}

					dbCon.Close();
				}
			}
			catch(OleDbException exc)
			{
				// On a database error the system is ended through ErrorExitSystem, the dialog
				// result is set to Cancel, and the method still returns the current value of
				// fontMode.
				DSystemStatus.Instance.ErrorExitSystem(exc);
				this.DialogResult = DialogResult.Cancel;
			}
			return fontMode;
		}

		/// <summary>
		/// Writes the static FontMode into row id 0 inside a transaction. For example, true
		/// produces "font_mode = 1". If that row does not exist the update changes nothing, and
		/// exceptions are not caught here.
		/// </summary>
		private void SaveFontMode()
		{
			using(DDataBaseExecutor obj = new DDataBaseExecutor(DSystemStatus.Instance.ADOConnectUserMDB()))
			{
				obj.BeginTransaction();

				string strSql = "";
				strSql += "Update ESTABLISHMENT Set ";
				strSql += "font_mode = " + Convert.ToInt32(FontMode) + " ";
				strSql += "Where id = 0 ";
				obj.Execute(strSql);

				obj.Commit();
			}
		}

		public DateTime DownDateTime { get { return mDownDateTime; } set { mDownDateTime = value; } }
		public DateTime CompactDateTime { get { return mCompactDateTime; } set { mCompactDateTime = value; } }

		#region ツールバーカスタマイズ
		/// <summary>
		/// i is one-based: i = 1 reads IconData[0], and a value outside 1 to IconData's length
		/// throws. Chart and entry convert SubIndex to an int, where a null string gives 0 and
		/// non-numeric text throws FormatException. Snapshot passes the string unchanged, and
		/// nothing or any other menu value does nothing.
		/// </summary>
		private void ToolBarCustom(int i)// ＩＤ
		{
			switch(IconData[ i-1 ].MainIndex)
			{
				case main_menu.chart:
					this.ChartCall_Click(Convert.ToInt32(IconData[ i-1 ].SubIndex));
					break;

				case main_menu.entry:
					this.LayoutCall_Click2(Convert.ToInt32(IconData[ i-1 ].SubIndex));
					break;

				case main_menu.nothing:
					break;

				case main_menu.snapshot:
					this.My_p(IconData[ i-1 ].SubIndex);
					break;
			}
		}

		// str += "1 … 通常ツールバー";
		// str += "2 … 小ツールバー";
		public string ToolbarStatus
		{
			// Recomputed and stored in mToolbarStatus on every read. It returns "0" when the
			// toolbar is hidden or uses an image list not named here.
			get
			{
				mToolbarStatus = "0";

				if(this.tlBarMain.Visible)
				{
					if(this.tlBarMain.ImageList == this.imgLstMain_L || this.tlBarMain.ImageList == this.imgLstMain_L_Fx)
					{
						mToolbarStatus = "1";
					}
					else if(this.tlBarMain.ImageList == this.imgLstMain_S)
					{
						mToolbarStatus = "2";
					}
				}
				return mToolbarStatus;
			}
		}

		/// <summary>
		/// 細長ツールバーのツールチップ名を設定する
		/// </summary>
		public void SetToolTipName()
		{
			// Assumes IconData has at least five entries and copies their DispName values in order
			// to the five free icons.
			this.tlBtnCB1.ToolTipText = IconData[ 0 ].DispName;
			this.tlBtnCB2.ToolTipText = IconData[ 1 ].DispName;
			this.tlBtnCB3.ToolTipText = IconData[ 2 ].DispName;
			this.tlBtnCB4.ToolTipText = IconData[ 3 ].DispName;
			this.tlBtnCB5.ToolTipText = IconData[ 4 ].DispName;
		}
		#endregion

		public bool DomesticFlg
		{
			get { return mDomesticFlg; }
		}

		public bool OptionExistFlg
		{
			get { return mOptionExistFlg; }
		}

		public bool ContractExistFlg
		{
			get { return mContractExistFlg; }
		}
		#endregion

		#region userMDB
		//	1	CB_Setting：
		//		icon_no … アイコン番号,
		//		main_menu … アイコンのメニュー,
		//		sub_menu … サブ画面メニュー,
		//		disp_name … 表示名
		//
		//	ICON_SETTINGS
		//		icon_no … アイコン番号,	(0〜4) SELECT
		//		main_menu … アイコンのメニュー, null
		//		sub_menu … サブ画面メニュー, null
		//		disp_name … 表示名 null

		// ツールバーのアイコン情報取得
		private void GetuserMDBIcon()
		{
			// When all five MainIndex values equal 0, the sub index and the placeholder name are
			// reset first. That way, columns that come back NULL below keep those defaults.
			if((int)IconData[ 0 ].MainIndex == 0 &&
				(int)IconData[ 1 ].MainIndex == 0 &&
				(int)IconData[ 2 ].MainIndex == 0 &&
				(int)IconData[ 3 ].MainIndex == 0 &&
				(int)IconData[ 4 ].MainIndex == 0 )
			{
				IconData[ 0 ].SubIndex = "0";
				IconData[ 1 ].SubIndex = "0";
				IconData[ 2 ].SubIndex = "0";
				IconData[ 3 ].SubIndex = "0";
				IconData[ 4 ].SubIndex = "0";
				IconData[ 0 ].DispName = "--未設定--";
				IconData[ 1 ].DispName = "--未設定--";
				IconData[ 2 ].DispName = "--未設定--";
				IconData[ 3 ].DispName = "--未設定--";
				IconData[ 4 ].DispName = "--未設定--";
			}

			try
			{
				using(OleDbConnection dbCon = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand dbCom = dbCon.CreateCommand();

					string strSql = "";
					strSql += "Select ";
					strSql += "icon_no, ";
					strSql += "main_menu, ";
					strSql += "sub_menu, ";
					strSql += "disp_name ";
					strSql += "From ICON_SETTINGS ";
					dbCom.CommandText = strSql;

					using(OleDbDataReader dbRead = dbCom.ExecuteReader())
					{
						// Rows are assigned to IconData by read order, not by icon_no, which only
						// fills the No field. The number of rows must not exceed IconData's
						// length.
						int i = 0;
						while(dbRead.Read())
						{
							// Null値チェック追加(2006/07/26)
							if(!dbRead.IsDBNull(0)) IconData[ i ].No = dbRead.GetInt16(0);
							// A NULL column leaves the previous value in place. The Int16 is cast
							// straight to main_menu without a range check.
							if(!dbRead.IsDBNull(1)) IconData[ i ].MainIndex = (DPfMainView.main_menu)dbRead.GetInt16(1);
							if(!dbRead.IsDBNull(2)) IconData[ i ].SubIndex = dbRead.GetString(2);
							if(!dbRead.IsDBNull(3)) IconData[ i ].DispName = dbRead.GetString(3);
							i++;
						}
						dbRead.Close();
					}
					dbCon.Close();
				}
			}
			catch(OleDbException exc)
			{
				// Handles only OleDbException, the same way GetFontMode does.
				DSystemStatus.Instance.ErrorExitSystem(exc);
				this.DialogResult = DialogResult.Cancel;
			}
		}

		// ツールバーのアイコン情報登録
		private void SetuserMDBIcon()
		{
			// Does nothing when the first entry has no DispName. Otherwise it deletes every
			// ICON_SETTINGS row and inserts one row per IconData entry, numbering icon_no by
			// position rather than from the No field.
			if(IconData[ 0 ].DispName != null)
			{
				using(OleDbConnection dbCon = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand dbCom = dbCon.CreateCommand();

					string strSql = "";
					strSql += "DELETE FROM ICON_SETTINGS";
					dbCom.CommandText = strSql;
					dbCom.ExecuteNonQuery();

					int i = 0;
					foreach(IconDataBuf icon in IconData)
					{
						try
						{
							strSql = "";
							strSql += "INSERT INTO ";
							strSql += "ICON_SETTINGS(icon_no, main_menu, sub_menu, disp_name) ";
							// MainIndex is written inline as an integer, while sub_menu and
							// disp_name go through the two ? placeholders. OleDb binds these by
							// position, so the order of AddWithValue calls must match.
							strSql += "VALUES(" + i + "," + (int)icon.MainIndex + ",?,?) ";

							dbCom.CommandText = strSql;
							dbCom.Parameters.Clear();
							// Null values are stored as empty strings.
							dbCom.Parameters.AddWithValue("@sub_menu", Convert.ToString(icon.SubIndex) ?? "");
							dbCom.Parameters.AddWithValue("@disp_name", icon.DispName ?? "");
							dbCom.ExecuteNonQuery();
							// The counter advances only after a successful insert, so the entry
							// after a failed one takes the failed entry's icon number.
							i++;
						}
						catch(OleDbException exc)
						{
							// The catch sits inside the loop, so after a failure the remaining
							// icons are still attempted.
							DSystemStatus.Instance.ErrorExitSystem(exc);
							this.DialogResult = DialogResult.Cancel;
						}
					}
					dbCon.Close();
				}
			}
		}
		#endregion


		/// <summary>
		/// スナップショット起動
		/// </summary>
		/// <param name="para">スナップショット番号バッファ</param>
		private void My_p(string para)
		{
			// The type and layout code are both derived from para by DSSView helpers. In the FX
			// service, the layout code chooses the status class, and the default case falls back
			// to the FX_LIST or PORT_FOLIO type; any other combination opens nothing. Other
			// services handle only PORT_FOLIO.
			DView view = null;
			DSSView.SNAP_SHOT_TYPE type = DSSView.ChkSnapShotType(para);

			// Lists the snapshot views already open. Only the non-FX branch uses it, to choose
			// between a new view and replacing the first one.
			ArrayList szTwoCateg = DViewContainer.Instance.GetCategoryViewArray(DConstFormStatus.CATEGORY.SNAPSHOT);

			if(((DPfSystemStatus)DSystemStatus.Instance).ServiceType== DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
			{
				string strType = "";
				DSSView.SNAP_SHOT_TYPE sType = DSSView.ChkSnapShotType(para);
				strType = DSSView.ChklayoutType(para);
				switch(strType)
				{
					case "GPLGEN":// 一般・ロールオーバー通知照会
						DPfSSPfxListFormStatus obj = new DPfSSPfxListFormStatus(para, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)obj).UserFont = this.mFontSnap;
						view = obj.CreateView(this);
						break;
					// Deposit notices and rate inquiries share one status class.
					case "GPLGENI"://入金予定通知
					case "GPLRATE"://レート照会
						DPfSSPGeniListFormStatus geniObj = new DPfSSPGeniListFormStatus(para, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)geniObj).UserFont = this.mFontSnap;
						view = geniObj.CreateView(this);
						break;
					case "GPLKAI":// 保有照会・売買損益明細照会
						DPfSSPKaiListFormStatus kaiObj = new DPfSSPKaiListFormStatus(para, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)kaiObj).UserFont = this.mFontSnap;
						view = kaiObj.CreateView(this);
						break;
					case "GPLRKAI":// ロスカット状況照会
						DPfSSPRKaiListFormStatus rkaiObj = new DPfSSPRKaiListFormStatus(para, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)rkaiObj).UserFont = this.mFontSnap;
						view = rkaiObj.CreateView(this);
						break;
					case "GPLGENK":// 建玉照会
						DPfSSPGenkListFormStatus genkObj = new DPfSSPGenkListFormStatus(para, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)genkObj).UserFont = this.mFontSnap;
						view = genkObj.CreateView(this);
						break;
					case "GPLCLICK":// 売買状況照会
						DPfSSPClickListFormStatus clickObj = new DPfSSPClickListFormStatus(para, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						((IFontable_fs)clickObj).UserFont = this.mFontSnap;
						view = clickObj.CreateView(this);
						break;
					default:
						if(sType == DSSView.SNAP_SHOT_TYPE.FX_LIST)// その他の一覧
						{
							DPfSSListFormStatus formStatusList = new DPfSSListFormStatus(para, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							((IFontable_fs)formStatusList).UserFont = this.mFontSnap;
							view = formStatusList.CreateView(this);
						}
						else if(sType == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)// 口座情報照会
						{
							DPfSSPortfolioFormStatus formStatusPort = new DPfSSPortfolioFormStatus(para, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
							((IFontable_fs)formStatusPort).UserFont = this.mFontSnap;
							view = formStatusPort.CreateView(this);
						}
						break;
				}

			}
			else// 株365
			{
				// Here no user font is applied. With no snapshot view open a new one is created;
				// otherwise szTwoCateg[0] is replaced, so the new view takes the place of that
				// existing window.
				if(szTwoCateg.Count == 0)
				{
					if(type == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
					{
						DPfSSPortfolioFormStatus formStatusPort = new DPfSSPortfolioFormStatus(para, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						view = formStatusPort.CreateView(this);
					}
				}
				else
				{
					if(type == DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
					{
						DPfSSPortfolioFormStatus formStatusPort = new DPfSSPortfolioFormStatus(para, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
						view = formStatusPort.ReplaceView((DView)szTwoCateg[0], this);
					}
				}
			}

			// The view stays null when nothing matched, and in that case the method does nothing.
			if(view != null)
			{
				view.Show();//スナップショットビューを表示
				view.RequestStart();//スナップショットビューのスタートボタンを押す
				SetMdiClientEvent(view);
				// The saved window state is applied after Show and after the MDI events are
				// attached.
				view.WindowState = view.FormStatus.WindowState;
			}
		}

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			// Registered first, so an exception thrown on the UI thread at any later point goes to
			// Application_ThreadException.
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

			// コマンドライン引数を連結
			string argumentStr = "";
			// Each argument is followed by a space: {"a", "b"} becomes "a b ".
			int argCount = args.Length;
			for(int i = 0; i < argCount; i++)
				argumentStr = argumentStr + args[i] + " ";

			// The base mutex name is the default. The FX title and the SX product name switch to
			// their own names, so each variant limits only its own instances.
			Mutex mainMutex = new Mutex(false, MUTEX_NAME_MAIN_BODY);
			switch(Application.ProductName)
			{
				case TITLE_FX:
					mainMutex = new Mutex(false, MUTEX_NAME_MAIN_BODY_FX);
					break;
				case "e-profit SX":
					mainMutex = new Mutex(false, MUTEX_NAME_MAIN_BODY_SX);
					break;
			}

			// WaitOne with a zero timeout tries to take ownership without blocking. True means no
			// other process of this variant holds the mutex.
			if(mainMutex.WaitOne(0, false))
			{
				DPfSystemStatus systemStatus = new DPfSystemStatus();
				// Returns without starting when no system status instance exists after
				// construction.
				if(DSystemStatus.Instance == null)
					return;

				// 最適化中チェック
				Mutex optimizingMutex = new Mutex(false, MUTEX_NAME_OPTIMIZING);
				// If another process holds the optimizing mutex, startup is refused with a message
				// box. The same check follows for auto-upgrade.
				if(!optimizingMutex.WaitOne(0, false))
				{
					optimizingMutex.Close();
					DSystemStatus.Instance.ShowMessage("最適化中:\nデータベースの最適化中は" + Application.ProductName + "を起動することが出来ません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				optimizingMutex.Close();

				// バージョンアップ中チェック
				Mutex upgradeMutex = new Mutex(false, MUTEX_NAME_AUTOUPGRADE);
				// Same non-blocking probe as the optimizing check, but against the auto-upgrade
				// mutex.
				if(!upgradeMutex.WaitOne(0, false))
				{
					upgradeMutex.Close();
					DSystemStatus.Instance.ShowMessage("バージョンアップ中:\nバージョンアップ中は" + Application.ProductName + "を起動することが出来ません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				upgradeMutex.Close();

				// The window is created as SDI with a null parent, and the result is kept in the
				// static mMainView.
				DPfMainFormStatus formStatus = new DPfMainFormStatus("", DConstFormStatus.DI_TYPE.SDI);
				mMainView = (DPfMainView)formStatus.CreateView(null);
				// Only an exact, case-sensitive "-Ticker" as the first argument sets the ticker
				// flag. The full joined argument string is passed on in either case.
				if(argCount > 0 && args[0] == "-Ticker")
					mMainView.mTickerFlag = 1;
				mMainView.mArgumentStr = argumentStr;
				Application.Run(mMainView);
				// Ownership is released only after the message loop ends and the window has
				// closed.
				mainMutex.ReleaseMutex();
			}
			else
			{
				// 既に起動中
				Mutex anotherMutex = new Mutex(false, MUTEX_NAME_ANOTHER_BODY);
				// A second instance picks the "another" mutex by the same product-name rule. If it
				// acquires that mutex, it waits 500 ms before closing it, then exits without
				// opening a window.
				switch(Application.ProductName)
				{
					case TITLE_FX:
						anotherMutex = new Mutex(false, MUTEX_NAME_ANOTHER_BODY_FX);
						break;
					case "e-profit SX":
						anotherMutex = new Mutex(false, MUTEX_NAME_ANOTHER_BODY_SX);
						break;
				}

				if(anotherMutex.WaitOne(0, false))
					Thread.Sleep(500);
				anotherMutex.Close();
			}
			// The main mutex handle is closed on both the first-instance path and the
			// second-instance path.
			mainMutex.Close();
		}

		/// <summary>
		/// Shows the full exception text and then calls Application.Exit, so any unhandled
		/// UI-thread exception ends the application.
		/// </summary>
		public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			MessageBox.Show(e.Exception.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			Application.Exit();
		}
	}
}
