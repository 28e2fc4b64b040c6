/*
 * Extends the Windows Forms menu item with six string fields (menu ID, menu name, genre search
 * code, search code, trade type, unit type), each starting as an empty string. The constructors
 * pass text, handlers, shortcuts or child items to the base MenuItem and then store whichever
 * codes they take. CloneMenu carries every field into the copy, so a duplicated menu keeps the
 * same codes.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Dorriren.Core
{
	/// <summary>
	/// メニューアイテム
	/// </summary>
	public class DMenuItemEx : MenuItem
	{	
		/// <summary>
		/// メニューを押した時に発生するイベントのハンドラです。
		/// </summary>
		/// <param name="text">メニュー名前</param>
		/// <param name="onClick">クリック時のイベント</param>
		public DMenuItemEx(string text, EventHandler onClick): base(text, onClick)
		{
		}

		/// <summary>
		/// メニューコンストラクタ
		/// </summary>
		/// <param name="text">メニュー名前</param>
		/// <param name="items">メニューアイテム集合</param>
		public DMenuItemEx(string text, MenuItem[] items) : base(text, items)
		{
		}

		/// <summary>
		/// Leaves Text empty; the code-only constructors chain here, and DMenuMaker creates items
		/// this way before assigning Text.
		/// </summary>
		public DMenuItemEx():base()
		{
			
		}

		/// <summary>
		/// メニューコンストラクタ
		/// </summary>
		/// <param name="text">メニュー名前</param>
		public DMenuItemEx(string text):base(text)
		{
		}

		/// <summary>
		/// メニュー名前情報の設定
		/// </summary>
		public string MainMenuID
		{
			get
			{
				return mMainMenuID;
			}
			
			set
			{
				mMainMenuID = value;
			}
		}

		/// <summary>
		/// Held apart from the displayed Text: only the text-plus-codes constructor and the setter
		/// fill it, and DMenuMaker.CreateStringMenu stores the raw string here while showing a
		/// reformatted Text.
		/// </summary>
		public string MenuName	// メニュー名称
		{
			get
			{
				return mMenuName;
			}
			
			set
			{
				mMenuName = value;
			}
		}	
		
		public string GenreSearchCode
		{
			get
			{
				return mGenreSearchCode;
			}
			
			set
			{
				mGenreSearchCode = value;
			}
		}	
		/// <summary>
		/// DMenuMaker.CreateSubMenuItem attaches the click handler only to items whose SearchCode
		/// is non-empty.
		/// </summary>
		public string SearchCode
		{
			get
			{
				return mSearchCode;
			}
			
			set
			{
				mSearchCode = value;
			}
		}	

		public string TradeType	// 取引区分
		{
			get
			{
				return mTradeType;
			}
			
			set
			{
				mTradeType = value;
			}
		}	

		public string UnitType	// 数量単位
		{
			get
			{
				return mUnitType;
			}
			
			set
			{
				mUnitType = value;
			}
		}	

		/// <summary>
		/// メニュー文字コードの設定
		/// </summary>
		public DMenuItemEx(string mainmenuID, string genreSearchCode, string searchCode, string unitType):this()
		{
			// Chaining to the parameterless constructor leaves Text empty, and MenuName and
			// TradeType keep their empty defaults.
			mMainMenuID = mainmenuID;
			mGenreSearchCode = genreSearchCode;
			mSearchCode = searchCode;
			mUnitType = unitType;
		}

		/// <summary>
		/// メニュー文字コードの設定
		/// </summary>
		public DMenuItemEx(string mainmenuID, string genreSearchCode, string searchCode, string tradeType, string unitType):this()
		{
			mMainMenuID = mainmenuID;
			mGenreSearchCode = genreSearchCode;
			mSearchCode = searchCode;
			mTradeType = tradeType;
			mUnitType = unitType;
		}

		/// <summary>
		/// メニュー画面設定
		/// </summary>
		public DMenuItemEx(string text, string mainmenuID, string genreSearchCode, string searchCode, string tradeType, string unitType):base(text)
		{
			// The only constructor that copies the displayed text into MenuName as well.
			mMenuName = text;
			mMainMenuID = mainmenuID;
			mGenreSearchCode = genreSearchCode;
			mSearchCode = searchCode;
			mTradeType = tradeType;
			mUnitType = unitType;
		}

		public DMenuItemEx(string text, EventHandler onClick, string mainmenuID, string genreSearchCode, string searchCode, string tradeType, string unitType):base(text, onClick)
		{
			// From here on, constructors that take text hand it to the base item only, so MenuName
			// stays an empty string.
			mMainMenuID = mainmenuID;
			mGenreSearchCode = genreSearchCode;
			mSearchCode = searchCode;
			mTradeType = tradeType;
			mUnitType = unitType;
		}

		public DMenuItemEx(string text, MenuItem[] items, string mainmenuID, string genreSearchCode, string searchCode, string tradeType, string unitType) : base(text, items)
		{
			mMainMenuID = mainmenuID;
			mGenreSearchCode = genreSearchCode;
			mSearchCode = searchCode;
			mTradeType = tradeType;
			mUnitType = unitType;
		}

		public DMenuItemEx(string text, EventHandler onClick, Shortcut shortcut, string mainmenuID, string genreSearchCode, string searchCode, string tradeType, string unitType):base(text, onClick, shortcut)
		{
			mMainMenuID = mainmenuID;
			mGenreSearchCode = genreSearchCode;
			mSearchCode = searchCode;
			mTradeType = tradeType;
			mUnitType = unitType;
		}

		public DMenuItemEx(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string text, EventHandler onClick, EventHandler onPopup, EventHandler onSelect, MenuItem[] items, string mainmenuID, string genreSearchCode, string searchCode, string tradeType, string unitType):base(mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, items)
		{
			mMainMenuID = mainmenuID;
			mGenreSearchCode = genreSearchCode;
			mSearchCode = searchCode;
			mTradeType = tradeType;
			mUnitType = unitType;
		}

		public DMenuItemEx(string text, EventHandler onClick, Shortcut shortcut):base(text, onClick, shortcut)
		{
		}

		public DMenuItemEx(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string text, EventHandler onClick, EventHandler onPopup, EventHandler onSelect, MenuItem[] items) : base(mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, items)
		{
		}

		/// <summary>
		/// メニューの複製（最大化した子画面のメニューなど）も同じ種類・コードを持つ
		/// </summary>
		public override MenuItem CloneMenu()
		{
			// Builds the copy through the five-code overload, then sets mMenuName directly because
			// that overload does not take it; private fields of the other instance are reachable
			// within the same class.
			DMenuItemEx item = new DMenuItemEx(mMainMenuID, mGenreSearchCode, mSearchCode, mTradeType, mUnitType);
			item.mMenuName = mMenuName;
			// The protected base CloneMenu(MenuItem) copies this item's MenuItem settings and
			// child items into the new instance; the subclass fields are not part of that copy, so
			// they are set first.
			item.CloneMenu(this);
			return item;
		}

		/// <summary>
		/// Empty-string defaults let callers such as the SearchCode length check in DMenuMaker skip
		/// a null test, unless a caller passes null in.
		/// </summary>
		private string mMainMenuID	= "";		// メニューID
		private string mMenuName	= "";		// メニュー名称
		private string mGenreSearchCode = "";
		private string mSearchCode	= "";		// 銘柄コード
		private string mTradeType	= "";		// 取引区分
		private string mUnitType	= "";		// 数量単位

	}
}
