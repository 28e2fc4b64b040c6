namespace Dorriren.Dorrora
{
	/// <summary>
	/// PastPrice の plgettype（要求文字列と比べるため int の定数）
	/// </summary>
	public sealed class DORRORA_PLGETTYPE
	{
		private DORRORA_PLGETTYPE() { }

		/// <summary>
		/// 指定日の前営業日。取得する日は指定日より前なので、常に過去の要求を行う
		/// </summary>
		public const int TICK_INDEX = 0;
	}
}
