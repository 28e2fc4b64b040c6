namespace Dorriren.Core
{
	/// <summary>
	/// メニュー情報の定数
	/// </summary>
	public sealed class DConstMenuInfo
	{
		/// <summary>
		/// Holds only enums, so the class is never instantiated.
		/// </summary>
		private DConstMenuInfo() { }

		/// <summary>
		/// メインメニューの分類（FORM_MENU_SUB_MENU_M.main_menu_id）
		/// MenuItemEx_Click はこの値で画面を振り分ける
		/// </summary>
		public enum MENU_CATEGORY : int
		{
			/// <summary>スナップショット（プライス）</summary>
			PRICE			= 2,
			/// <summary>相場</summary>
			BAYLINE			= 3,
			/// <summary>ニュース</summary>
			NEWS			= 5,
			/// <summary>ヘルプ</summary>
			HELP			= 9,
			/// <summary>市況</summary>
			MARKET_NEWS		= 10,
			/// <summary>コンビニ</summary>
			CONVENIENCE		= 12,
			/// <summary>オプション（トレード）</summary>
			INFORMATION		= 13
		}
	}
}
