namespace Dorriren.Core {
	/// <summary>
	/// PingPongのリクエストコンテキストクラス。
	/// </summary>
	public class DPingPongRequestContext : DRequestContext {
		/// <summary>
		/// コンストラクタ（一回限りの要求）
		/// </summary>
		public DPingPongRequestContext() {
			this.OneShotFlg = true;
		}

		/// <summary>
		/// DataStoreに送信するPing要求電文を返す。
		/// </summary>
		/// <returns>Ping要求電文。</returns>
		public override string GetStartReqStr() {
			return "GET /\ncommand: ping\n\n";
		}

		/// <summary>
		/// 停止要求はない。
		/// </summary>
		public override string GetStopReqStr() {
			return "";
		}

		public override bool IsEqual(DRequestContext req) {
			return (req is DPingPongRequestContext);
		}

		public override bool IsEqual(DData data) {
			return (data is DPingPongData);
		}
	}
}
