namespace Dorriren.Core
{
	/// <summary>
	/// 共通の定数
	/// </summary>
	public sealed class DConst
	{
		private DConst() { }

		/// <summary>
		/// メニューID（FORM_MENU_SUB_MENU_M.main_menu_id）
		/// </summary>
		public enum MENU_ID : int
		{
			/// <summary>スナップショット</summary>
			SNAP_SHOT	= 2
		}
	}
}
