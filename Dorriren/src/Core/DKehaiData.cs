using System;

namespace Dorriren.Core {
	/// <summary>
	/// 気配の配信データ。DKehaiCreator が作成し、DKehaiModel が蓄積する。
	/// </summary>
	public class DKehaiData : DFieldListData<DKehaiData.FieldData> {
		/// <summary>
		/// 1項目分のデータ
		/// </summary>
		public struct FieldData {
			/// <summary>行インデックス（0:銘柄そのもの）</summary>
			public int SubIndex;
			/// <summary>項目ID</summary>
			public short Fid;
			/// <summary>値（文字列のまま）</summary>
			public string Val;
			/// <summary>反転表示の残り時間（ミリ秒、0:反転なし）</summary>
			public double ColorTimer;
		}
	}
}
