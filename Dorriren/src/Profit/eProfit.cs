namespace Dorriren.Profit
{
	/// <summary>
	/// プロフィット画面の定数
	/// </summary>
	public class eProfit
	{
		/// <summary>
		/// P/L画面のデータ取得種別（PlGetType の値）
		/// </summary>
		public enum PLView
		{
			/// <summary>
			/// 最新の受信のみ。限月がないか取得日が締め日と同じ時は最終営業日の表示に切り替える
			/// （現物・オプション画面が "2" で判定しているのと同じ種別）
			/// </summary>
			PROVIDER_RECVONLY = 2
		}
	}
}
