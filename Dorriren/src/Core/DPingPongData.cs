namespace Dorriren.Core {
	/// <summary>
	/// PingPongDataクラス。
	/// </summary>
	public class DPingPongData : DData {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPingPongData() {
		}
	}
}
