namespace Dorriren.Profit
{
	/// <summary>
	/// 相場表の情報取得種別
	/// </summary>
	public sealed class DGetInfoTypes
	{
		private DGetInfoTypes() { }

		/// <summary>
		/// PastPrice の plgettype（DPfPLView の PL_GET_BACK / PL_GET_NEXT と同じ値）
		/// </summary>
		public enum PL_TYPE : int
		{
			/// <summary>指定日の前営業日</summary>
			BACK_DATE	= 0,
			/// <summary>指定日の翌営業日（締め日以降は最終営業日の表示に切り替える）</summary>
			NEWEST		= 2
		}
	}
}
