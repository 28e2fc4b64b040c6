namespace Dorriren.Dorrora
{
	/// <summary>
	/// Dorrora のその他の定数
	/// </summary>
	public sealed class DConstDorroraOthers
	{
		private DConstDorroraOthers() { }

		/// <summary>
		/// PastPrice の plgettype（0:指定日の前営業日、1:指定日、2:指定日の翌営業日）
		/// </summary>
		public enum PL_GET_TYPES : int
		{
			/// <summary>指定日の翌営業日（締め日以降は最終営業日の表示に切り替える）</summary>
			PL_LAST_CLOSE	= 2
		}
	}
}
