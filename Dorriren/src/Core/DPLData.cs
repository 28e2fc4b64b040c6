using System;

namespace Dorriren.Core {
	/// <summary>
	/// 相場表（プライスリスト）の配信データ。DPLCreator が作成し、DPLModel が蓄積する。
	/// </summary>
	public class DPLData : DFieldListData<DPLData.FieldData> {
		/// <summary>
		/// 1項目分のデータ
		/// </summary>
		public struct FieldData {
			/// <summary>限月インデックス（0:限月なし・全限月、1以降:限月、-1:合計）</summary>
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
