/*
 * Builds a WinForms submenu tree from menu rows in the user database and adds two generated leaf
 * entries under each row that carries a search code. SubMenuCreate reads the rows for one menu
 * type, main menu and the current group, appends the generated leaves after all fetched rows, and
 * passes the flat list to CreateSubMenuItem. CreateSubMenuItem recurses from the given parent ID,
 * attaches each entry whose ParentID matches, and gives the caller's click handler only to the
 * generated leaves.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Dorriren.Core {
	/// <summary>
	/// 気配メニューを作成するクラス
	/// </summary>
	public class DMenuMakerKehai : DMenuMaker {
		/// <summary>
		/// 全期近
		/// </summary>
		private const string VIEWCOUNT_ALL = "全限月";

		/// <summary>
		/// 個別
		/// </summary>
		private const string VIEWCOUNT_1 = "個別";

		/// <summary>
		/// 気配表サブメニューを作成する。
		/// </summary>
		/// <param name="menuType">気配表種別</param>
		/// <param name="mainMenuID">親メニューコード</param>
		/// <param name="parentID">親項目コード</param>
		/// <param name="menuItem">親メニュー</param>
		/// <param name="e">その他のイベント</param>
		/// <returns>成功：True，失敗：False</returns>
		public override bool SubMenuCreate(string menuType, string mainMenuID, string parentID, DMenuItemEx menuItem, EventHandler e) {
			try {
				// A null connection is treated as failure before any command is built.
				OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB();
				if (con == null) return false;

				//************************
				// SQL定義
				//************************
				OleDbCommand cmd = con.CreateCommand();
				// Rows arrive ordered by parent_id and then disp_order, so all children of one
				// parent form a contiguous run, and CreateSubMenuItem relies on that to stop
				// scanning early.
				cmd.CommandText = "Select m.menu_id, m.menu_name, m.parent_id, m.genre_search_code, m.search_code, s.trade_type, s.unit " +
					"From FORM_MENU_SUB_MENU_M as m LEFT JOIN STOCK_M as s ON m.search_code = s.stock_code " +
					"Where m.menu_type=? AND m.main_menu_id=? AND s.delete_time Is Null " +
					"AND m.group_id=? Order by m.parent_id,m.disp_order"; 
				// OleDb binds ? placeholders by position, not by name, so these three parameters
				// must stay in the order of the placeholders; null arguments are sent as empty
				// strings.
				cmd.Parameters.AddWithValue("@menu_type", menuType ?? "");
				cmd.Parameters.AddWithValue("@main_menu_id", mainMenuID ?? "");
				cmd.Parameters.AddWithValue("@group_id", DSystemStatus.Instance.GroupID ?? "");
				OleDbDataReader dr = cmd.ExecuteReader();

				//************************
				// 作業変数定義
				//************************
				ArrayList menuItemArray = new ArrayList();
				// Generated leaves are kept apart so they can be appended after every fetched row,
				// which keeps each pair contiguous instead of mixed in among database rows.
				ArrayList menuItemArray2 = new ArrayList();
				int arrayCount = 0;
				// SMenuBuf is a struct, so each Add stores a boxed copy, and the variable can be
				// reset and reused without changing entries already stored.
				SMenuBuf salb;

				//************************
				// メニュー表データ抽出
				//************************
				while(dr.Read()) {
					//************************
					// 初期化
					//************************
					salb.MenuID="";
					salb.MenuName="";
					salb.ParentID="";
					salb.GenreSearchCode="";
					salb.SearchCode="";
					salb.TradeType="";
					salb.UnitType="";
					//************************
					// データ格納
					//************************
					if( !dr.IsDBNull(0) ) salb.MenuID = dr.GetString(0).Trim();
					if( !dr.IsDBNull(1) ) salb.MenuName= dr.GetString(1).Trim();
					if( !dr.IsDBNull(2) ) salb.ParentID= dr.GetString(2).Trim();
					if( !dr.IsDBNull(3) ) salb.GenreSearchCode= dr.GetString(3).Trim();
					if( !dr.IsDBNull(4) ) salb.SearchCode= dr.GetString(4).Trim();
					if( !dr.IsDBNull(5) ) salb.TradeType= dr.GetString(5).Trim();
					if( !dr.IsDBNull(6) ) salb.UnitType= dr.GetString(6).Trim();
					menuItemArray.Add(salb);
					arrayCount ++;
					//************************
					// 全期近，限月形態
					//************************
					if ( salb.SearchCode != "" ) {
						// Example: a row with MenuID "10" and a search code adds two entries with
						// ParentID "10", MenuID "" and names VIEWCOUNT_ALL then VIEWCOUNT_1, which
						// become children of item 10 and carry its search code, trade type and
						// unit.
						salb.ParentID = salb.MenuID;
						salb.MenuID = "";
						salb.MenuName = VIEWCOUNT_ALL;
						menuItemArray2.Add(salb);
						arrayCount ++;
						salb.MenuName = VIEWCOUNT_1;
						menuItemArray2.Add(salb);
						arrayCount ++;
					}
				}

				//************************
				// SQL関連メモリ開放
				//************************
				dr.Close();
				con.Close();

				//************************
				// 整列する
				//************************
				foreach (SMenuBuf sm in menuItemArray2) menuItemArray.Add(sm);
				
				//************************
				// メニュー作成
				//************************
				int ret = CreateSubMenuItem( mainMenuID, menuItemArray, parentID, menuItem, e );
				// A negative count from the build, or any exception above, ends in false.
				if ( ret < 0 ) return false;
				return true;
			}
			catch {
				return false;
			}
		}
		
		/// <summary>
		/// 現在の階層のサブメニューを作成します。
		/// </summary>
		/// <param name="mainMenuID">親メニューコード</param>
		/// <param name="buf">メニュー管理バッファ</param>
		/// <param name="parentID">親項目コード</param>
		/// <param name="menuItem">親メニュー</param>
		/// <param name="e">その他のイベント</param>
		/// <returns>登録した子メニューの数、失敗： -1</returns>
		public override int CreateSubMenuItem(string mainMenuID, ArrayList buf,string parentID, DMenuItemEx menuItem,EventHandler e) {
			// Returns how many entries in buf have a ParentID equal to parentID, after recursively
			// filling each new item with its own children.
			int cc=0;
			foreach(SMenuBuf sb in buf) {
				if(parentID == sb.ParentID) {
					DMenuItemEx mi			= new DMenuItemEx(sb.MenuName,mainMenuID,sb.GenreSearchCode,sb.SearchCode,sb.TradeType,sb.UnitType);
					// Only the generated display-mode leaves get the click handler, and database
					// entries act as containers.
					if (sb.MenuName == VIEWCOUNT_ALL || sb.MenuName == VIEWCOUNT_1) if (e != null) mi.Click +=new EventHandler(e);
					// The child's submenu is built before the child is attached, and a negative
					// result from the nested call is passed up without adding the child.
					int ret		= CreateSubMenuItem(mainMenuID,buf,sb.MenuID,mi,e);
					if (ret < 0) return -1;
					menuItem.MenuItems.Add(mi);
					cc++;
				}  else if (cc > 0) {
					break;
				}
			}
			return cc;
		}
	}
}
