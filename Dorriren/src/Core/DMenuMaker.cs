/*
 * Builds Windows Forms menus from lists and from the user database. CreateMainMenuItem turns a
 * GetMenuList result into clickable items and separators, and CreateStringMenu turns plain strings
 * into items. SubMenuCreate reads sub-menu rows for a menu type, main menu ID and group, ordered
 * by parent and display order, then CreateSubMenuItem nests them recursively under their parents.
 * The database methods catch any exception and report failure as false or null.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Data.OleDb;

namespace Dorriren.Core
{
	/// <summary>
	/// メニュー生成クラス
	/// </summary>
	public class DMenuMaker
	{
		//データベースから取得したメニュー情報を格納する構造体
		public struct SMenuBuf
		{
			public string MenuID;				// メニューID
			public string MenuName;
			public string ParentID;
			public string GenreSearchCode;
			public string SearchCode;
			public string TradeType;
			public string UnitType;
		}

		public DMenuMaker()
		{
		}

		/// <summary>
		/// Default 構成のメニュー構成を作成
		/// </summary>
		/// <param name="menuItem"></param>
		/// <param name="menuList"></param>
		public void CreateMainMenuItem(DMenuItemEx menuItem, ArrayList menuList,EventHandler e)
		{
			bool bFirst = true;

			foreach(DMDBMenuItem menu in menuList)
			{
				if(menu.DispType == DMDBMenuItem.DISP_TYPE.BUTTON)
				{
					DMenuItemEx item = new DMenuItemEx();
					item.Text		= menu.MenuName;
					menuItem.MenuItems.Add(item);

					if(e != null)
						item.Click +=e;
				}
				else
				{
					// Only the first entry is special: a label there adds nothing, while any later
					// label becomes a separator. BUTTON A, LABEL B, BUTTON C yields A, -, C; label
					// names are never shown.
					if(!bFirst)
					{
						DMenuItemEx item = new DMenuItemEx();
						item.Text   = "-";
						menuItem.MenuItems.Add(item);			
					}
				}
				bFirst = false;
			}
		}


		/// <summary>
		/// 文字列構成のメニューを作成
		/// </summary>
		/// <param name="menuItem"></param>
		/// <param name="menuList"></param>
		public void CreateStringMenu(DMenuItemEx menuItem, ArrayList menuList,EventHandler e, bool contentsFlag)
		{
			foreach(string strMenu in menuList)
			{
				DMenuItemEx item = new DMenuItemEx();

				if(contentsFlag == true)
				{
					item.Text = strMenu;
				}
				else
				{
					// Unless contentsFlag is set or the string is one of the three fixed names,
					// characters 2–3 and 4–5 are joined by a slash, so "ab12cd" becomes "12/cd";
					// strings shorter than six characters make Substring throw here.
					if(strMenu == "期近つなぎ" 
						|| strMenu == "先限つなぎ" 
						|| strMenu == "期先つなぎ")
						item.Text = strMenu;
					else
						item.Text = strMenu.Substring(2,2) + "/" + strMenu.Substring(4,2);
				}
				
				menuItem.MenuItems.Add(item);
				// MenuName keeps the original string even when Text was reformatted.
				item.MenuName = strMenu;

				if(e != null)
					item.Click +=e;
			}
		}


		// 機能
		//
		//	 
		//   作成日　：2010.01.17
		//   機能　　：サブメニューを生成
		// 引数
		//	 menuType：メニュータイプ("ParentChildReport"/"MainMenuType")
		//   mainMenuID：メニューID
		//   parentID：親メニューID
		//   menuItem : メニュー
		// [O]
		//	 無し
		// 戻り値
		//	 true：成功 false：失敗 
		// 備考 
		//
 		public virtual bool SubMenuCreate(string menuType, string mainMenuID, string parentID, DMenuItemEx menuItem, EventHandler e)
		{
			try
			{
				// データベースにアクセス
				OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB();
			
				// 初期化失敗したら終了
				if(conn == null)
					return false;

				// Rows whose code matches a stock or URL record with a delete_time are dropped;
				// unmatched codes pass because the LEFT JOIN leaves delete_time NULL. Sorting by
				// parent_id groups siblings, which CreateSubMenuItem's early break relies on.
				OleDbCommand Cmd = conn.CreateCommand();

				// レコードを抽出する
				Cmd.CommandText = "Select m.menu_id, m.menu_name, m.parent_id, m.genre_search_code, m.search_code, " +
					"s.trade_type, s.unit From (FORM_MENU_SUB_MENU_M as m " 
					+ "LEFT JOIN STOCK_M as s ON m.search_code = s.stock_code) LEFT JOIN URL_M as u ON m.search_code = u.url_code " +
					"Where m.menu_type=? " 
					+ "AND m.main_menu_id=?"
					+ " AND s.delete_time Is Null AND u.delete_time Is Null "
					+ "AND m.group_id=? "
					+ "Order by m.parent_id,m.disp_order";
				// OleDb binds ? placeholders by position, so these must follow the SQL order: menu
				// type, main menu ID, group ID; null arguments become empty strings.
				Cmd.Parameters.AddWithValue("@menuType", menuType ?? "");
				Cmd.Parameters.AddWithValue("@mainMenuID", mainMenuID ?? "");
				Cmd.Parameters.AddWithValue("@groupID", DSystemStatus.Instance.GroupID ?? "");

				OleDbDataReader Reader = Cmd.ExecuteReader(); // DBアクセス

				ArrayList menuList = new ArrayList();

				int count = 0;
				while (Reader.Read()) // レコードの取得
				{
					SMenuBuf buf;
					buf.MenuID		= "" ;
					buf.MenuName	= "" ;
					buf.ParentID	= "" ;
					buf.GenreSearchCode ="";
					buf.SearchCode	= "" ;
					buf.TradeType	= "" ;
					buf.UnitType	= "" ;
				
					if(!Reader.IsDBNull(0))
						buf.MenuID = Reader.GetString(0).Trim();
					if(!Reader.IsDBNull(1))
						buf.MenuName = Reader.GetString(1).Trim();
					if(!Reader.IsDBNull(2))
						buf.ParentID = Reader.GetString(2).Trim();
					if(!Reader.IsDBNull(3))
						buf.GenreSearchCode = Reader.GetString(3).Trim();
					if(!Reader.IsDBNull(4))
						buf.SearchCode = Reader.GetString(4).Trim();
					if(!Reader.IsDBNull(5))
						buf.TradeType = Reader.GetString(5).Trim();
					if(!Reader.IsDBNull(6))
						buf.UnitType = Reader.GetString(6).Trim();

					menuList.Add(buf);
					count++;
				}
				Reader.Close();
				conn.Close();
	
				// メニューアイテムの追加
				int cnt = CreateSubMenuItem(mainMenuID, menuList, parentID, menuItem, e);
				// 正常に作成出来ない時
				if(cnt < 0)
					return false;

				return true;
			}
			catch
			{
				// Any exception from the connection, query or reader reports false.
				return false;
			}
			
		}

		//データベースから取得した情報を格納するクラス
		public class DMDBMenuItem
		{
			//メニューの表示タイプ
			public enum DISP_TYPE
			{
				BUTTON,
				LABEL,
			}

			public string MenuID
			{
				get
				{
					return mMenuID;
				}
			}

			public string MenuName
			{
				get
				{
					return mMenuName;
				}
			}

			public DISP_TYPE DispType
			{
				get
				{
					return mDispType;
				}
			}

			public DMDBMenuItem(string id,string name,int type)
			{
				mMenuID		= id;
				mMenuName	= name;

				// A type of 0 means BUTTON; any other value becomes LABEL.
				if(type == 0)
					mDispType = DISP_TYPE.BUTTON;
				else
					mDispType = DISP_TYPE.LABEL;
			}

			private string mMenuID		= "";
			private string mMenuName	= "";
			private DISP_TYPE mDispType = DISP_TYPE.LABEL;
		}


		// 機能
		//
		//	 メニュー内容DB情報取得
		//   作成日　：2008.04.15
		//   機能　　：メニューID、メニュー名、表示タイプを取得
		// 引数
		//	 menuType：(MainMenuType/ParentChildReport)
		//   mainMenuID：メニューID
		//   parentID：親メニューID
		// [O]
		//	 無し
		// 戻り値
		//	 取得した情報の格納配列 失敗時はnull
		// 備考 
		//
		public ArrayList GetMenuList(string menuType, string mainMenuID, string parentID)
		{
			try
			{
				// データベースにアクセス
				OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB();
			
				// 初期化失敗したら終了
				if(conn == null)
					return null;

				OleDbCommand Cmd = conn.CreateCommand();

				// レコードを抽出する
				Cmd.CommandText = "Select menu_id, menu_name, disp_type From " 
					+ "FORM_MENU_SUB_MENU_M Where parent_id =? "
					+ "And main_menu_id = ?"
					+ " AND menu_type = ? "
					+ "AND group_id = ? "
					+ "Order by disp_order";
				// Placeholder order is parent ID, main menu ID, menu type, group ID, matching the
				// WHERE clause.
				Cmd.Parameters.AddWithValue("@parentID", parentID ?? "");
				Cmd.Parameters.AddWithValue("@mainMenuID", mainMenuID ?? "");
				Cmd.Parameters.AddWithValue("@menuType", menuType ?? "");
				Cmd.Parameters.AddWithValue("@groupID", DSystemStatus.Instance.GroupID ?? "");

				OleDbDataReader Reader = Cmd.ExecuteReader(); // DBアクセス

				ArrayList menuList = new ArrayList();

				while (Reader.Read()) // レコードの取得
				{
					// Rows with a NULL in any of the three columns are skipped; if disp_type does
					// not read as a 32-bit integer, GetInt32 throws and the method returns null.
					if(!Reader.IsDBNull(0) && !Reader.IsDBNull(1) && !Reader.IsDBNull(2))
					{
						DMDBMenuItem item = new DMDBMenuItem(Reader.GetString(0),Reader.GetString(1),Reader.GetInt32(2));
						menuList.Add(item);
					}
				}
				Reader.Close();
				conn.Close();
				// An empty list means no matching rows; null means no connection or an exception.
				return menuList;
			}		
			catch
			{
				return null;		
			}		
		}

		// 機能
		//
		//	 子メニューを追加
		//   作成日　：2008.04.17
		//   機能　　：子メニューを取得して追加
		// 引数
		//	 mainMenuID：メインのメニューID
		//   buf：メニュー情報の配列
		//   parentID：親にあたるメニューID
		//   menuItem：メニューアイテム
		// [O]
		//	 無し
		// 戻り値
		//	 追加した子メニューの数 If <0 then 生成失敗
		// 備考 

		public virtual int CreateSubMenuItem(String mainMenuID,ArrayList buf,string parentID,DMenuItemEx menuItem, EventHandler e)
		{
			int cnt = 0;
			
			foreach(SMenuBuf buff in buf)
			{
				if(parentID == buff.ParentID)
				{
					// メニューの生成		
					DMenuItemEx curItem = new DMenuItemEx(buff.MenuName, mainMenuID, 
						buff.GenreSearchCode, buff.SearchCode, buff.TradeType, buff.UnitType);
				
					// サーチコードが""の時には、イベント発生させない
					if(buff.SearchCode.Length > 0)
						if(e != null)
							curItem.Click +=e;

					// Builds the child's own sub-menu first, using its MenuID as the new parent,
					// before the child is added to menuItem.
					int subCnt = CreateSubMenuItem(mainMenuID ,buf ,buff.MenuID , curItem, e);
					
					if(subCnt < 0)
						return -1;	// 子要素追加失敗

					menuItem.MenuItems.Add(curItem);
					cnt++;
				}
				else
				{
					// After matches start, the first non-matching entry ends the scan, relying on
					// the sort by parent_id. With parent IDs P, Q, Q, R and parentID Q, P is
					// skipped, both Q entries are added and R stops the loop, returning 2.
					if(cnt > 0)
						break;
				}
					
			}
			// Returns the number of direct children added; -1 arises only when a recursive call
			// reported a negative count.
			return cnt;
		}
	}
}
