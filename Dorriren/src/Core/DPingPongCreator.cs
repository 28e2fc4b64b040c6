using System;

namespace Dorriren.Core {
	/// <summary>
	/// PingPongのCreatorクラス。
	/// </summary>
	public class DPingPongCreator : DCreator {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPingPongCreator() {
		}

		#region DCreator メンバ

		/// <summary>
		/// DDataオブジェクトを生成して返す。
		/// 
		/// </summary>
		/// <param name="Type">リアルタイプの種類。</param>
		/// <param name="RecvBuffer">リアルデータバッファ。</param>
		/// <param name="Size">リアルデータバッファに格納されているリアルデータのBYTE数。</param>
		/// <returns>DDataオブジェクト。</returns>
		public override DData CreateData(DConstRealType.REALTYPE Type, byte[] RecvBuffer, int Size) {
			// Only PONG replies produce data. Any other type returns null, and the caller must
			// allow for that.
			if (Type == DConstRealType.REALTYPE.PONG) {
				return new DPingPongData();
			}
			return null;
		}

		#endregion
	}
}
