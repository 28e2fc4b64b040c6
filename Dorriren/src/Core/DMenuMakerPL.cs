/*
 * Builds a price-menu submenu tree from menu rows in the user database and may filter rows by
 * trade type depending on the form category. SubMenuCreate reads the rows for one menu type, main
 * menu and group, keeps or drops each row by category, and passes the rows it keeps to
 * CreateSubMenuItem. That method recurses from the given parent ID, wires the click handler to
 * items with a search code, and attaches an item only when it has child rows or its trade type is
 * not NOTHING. mParentID is overwritten with the parent ID of every call, nested calls included.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Dorriren.Core {
	/// <summary>
	/// 価格メニューを作成するクラス
	/// </summary>
	public class DMenuMakerPL : DMenuMaker {
		/// <summary>
		/// 親コード退避用
		/// </summary>
		private string mParentID="0";

		/// <summary>
		/// 価格メニューサブメニューを作成する。
		/// </summary>
		/// <param name="menuType">表種別</param>
		/// <param name="mainMenuID">親メニューコード</param>
		/// <param name="parentID">親項目コード</param>
		/// <param name="menuItem">親メニュー</param>
		/// <param name="e">その他のイベント</param>
		/// <param name="category">種別</param>
		/// <returns>成功：True，失敗：False</returns>
		public bool SubMenuCreate(string menuType, string mainMenuID, string parentID, DMenuItemEx menuItem, EventHandler e, DConstFormStatus.CATEGORY category) {
			try {
				OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB();
				if (con == null) return false;

				//************************
				// SQL定義
				//************************
				OleDbCommand cmd = con.CreateCommand();
				// Rows are ordered by parent_id, so the rows for one parent arrive contiguously,
				// and this lets CreateSubMenuItem end its scan after the first run of matches.
				cmd.CommandText = "Select m.menu_id, m.menu_name, m.parent_id, m.genre_search_code, m.search_code, s.trade_type, s.unit " +
					"From FORM_MENU_SUB_MENU_M as m LEFT JOIN STOCK_M as s ON m.search_code = s.stock_code " +
					"Where m.menu_type=? AND m.main_menu_id=? AND s.delete_time Is Null " +
					"AND m.group_id=? Order by m.parent_id,m.disp_order"; 
				// OleDb binds placeholders by position, so these three Adds must stay in the order
				// of the ? marks; null arguments become empty strings.
				cmd.Parameters.AddWithValue("@menu_type", menuType ?? "");
				cmd.Parameters.AddWithValue("@main_menu_id", mainMenuID ?? "");
				cmd.Parameters.AddWithValue("@group_id", DSystemStatus.Instance.GroupID ?? "");
				OleDbDataReader dr = cmd.ExecuteReader();

				//************************
				// 作業変数定義
				//************************
				ArrayList menuItemArray = new ArrayList();
				int arrayCount = 0;
				// SMenuBuf is a struct, so Add stores a copy, and reusing the variable for the
				// next row leaves earlier entries unchanged.
				SMenuBuf salb;

				//************************
				// メニュー表データ抽出
				//************************
				while(dr.Read()) {
					//************************
					// 初期化
					//************************
					salb.MenuID				=	"";
					salb.MenuName			=	"";
					salb.ParentID			=	"";
					salb.GenreSearchCode	=	"";
					salb.SearchCode			=	"";
					salb.TradeType			=	"";
					salb.UnitType			=	"";

					//************************
					// データ格納
					//************************
					if( !dr.IsDBNull(0) ) salb.MenuID = dr.GetString(0).Trim();
					// Null columns stay as the empty strings set above, and the other values are
					// trimmed.
					if( !dr.IsDBNull(1) ) salb.MenuName = dr.GetString(1).Trim();
					if( !dr.IsDBNull(2) ) salb.ParentID = dr.GetString(2).Trim();
					if( !dr.IsDBNull(3) ) salb.GenreSearchCode= dr.GetString(3).Trim();
					if( !dr.IsDBNull(4) ) salb.SearchCode= dr.GetString(4).Trim();
					if( !dr.IsDBNull(5) ) salb.TradeType= dr.GetString(5).Trim();
					if( !dr.IsDBNull(6) ) salb.UnitType= dr.GetString(6).Trim();
					arrayCount ++;

					//************************
					// 価格メニュー、週間線管理表、四本値、出来高、取組高はザラバだけ
					//************************
					switch (category) {
						// For these five categories a row is kept only when its trade type is one
						// of the six listed below. A dropped row also hides the rows nested under
						// it, because the recursive build never asks for its MenuID as a parent.
						case DConstFormStatus.CATEGORY.PRICELIST_SAYABLOCK:
						case DConstFormStatus.CATEGORY.PRICELIST_FOURPRICE:
						case DConstFormStatus.CATEGORY.PRICELIST_CONTRACT:
						case DConstFormStatus.CATEGORY.VOLUME:
						case DConstFormStatus.CATEGORY.TORIKUMIDAKA:
							DTradeType dTradeType = new DTradeType(salb.TradeType);
							if (dTradeType.TradeType == DTradeType.TRADE_TYPE.ZARABA		// 1 : ザラバ
								|| dTradeType.TradeType == DTradeType.TRADE_TYPE.VOID		// 0 : Nothing
								|| dTradeType.TradeType == DTradeType.TRADE_TYPE.KAIGAI		// 4 : 海外商品(外国為替データ)
								|| dTradeType.TradeType == DTradeType.TRADE_TYPE.KAIGAIREAL	// 5 : 海外商品(アクティブワイヤー)
								|| dTradeType.TradeType == DTradeType.TRADE_TYPE.NOTHING	// 6 : その他
								|| dTradeType.TradeType == DTradeType.TRADE_TYPE.ZARABA_ALLDAY // 10:終日ザラバ取引(outside,night-cme,dubai,newyork)
								) menuItemArray.Add(salb);
						break;

						// Every other category keeps all fetched rows.
						default :
							menuItemArray.Add(salb);
							break;
					}
				}

				//************************
				// SQL関連メモリ開放
				//************************
				dr.Close();
				con.Close();

				//************************
				// メニュー作成
				//************************
				int ret = CreateSubMenuItem( mainMenuID, menuItemArray, parentID, menuItem, e );
				// A negative count from the build, or any exception above, yields false.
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
		public override int CreateSubMenuItem(string mainMenuID, ArrayList buf, string parentID, DMenuItemEx menuItem, EventHandler e) {
			int cc=0;
			if ( parentID!=mParentID ) mParentID = parentID;
			foreach(SMenuBuf sb in buf) {
				if(parentID == sb.ParentID) {
					DMenuItemEx mi	=	new DMenuItemEx(sb.MenuName,mainMenuID,sb.GenreSearchCode,sb.SearchCode,sb.TradeType,sb.UnitType);
					// Any item with a search code gets the click handler, whether or not it also
					// has children.
					if(sb.SearchCode.Length > 0){
						if (e != null) mi.Click += new EventHandler(e);
					}
					// Children are built first so that their count can decide whether this item is
					// shown.
					int ret = CreateSubMenuItem(mainMenuID,buf,sb.MenuID,mi,e);
					if (ret < 0) return -1;
					//************************
					// FDL、AWD以外で子がいなければ追加の必要なし
					//************************
					DTradeType tt = new DTradeType(mi.TradeType);
					// An item with no matching child rows and a NOTHING trade type is dropped. An
					// item with at least one matching child row is kept even if all those rows
					// were dropped, because ret counts matches, not attachments.
					if (ret!=0 || tt.TradeType!=DTradeType.TRADE_TYPE.NOTHING) {
						menuItem.MenuItems.Add(mi);
					}
					// cc counts every matching row, dropped ones included, so the returned value
					// can be larger than the number of items added to menuItem.
					cc++;
				}	else if (cc > 0) {
					break;
				}
			}
			return cc;
		}
	}
}
