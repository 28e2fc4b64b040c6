using System;
using System.Collections;

namespace Dorriren.Core {
	/// <summary>
	/// 前日値の配信データ。DPLBeforePriceCreator が作成し、DPLBeforePriceModel が蓄積する。
	/// </summary>
	public class DPLBeforePriceData : DData {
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
			/// <summary>限月（SubIndex の限月名）</summary>
			public string ContractMonth;
		}

		#region メンバ一覧

		private string mStockCode = "";
		private bool mRefreshFlg = false;
		private DConstRealType.REALTYPE mRealType = DConstRealType.REALTYPE.UNDEFINED;
		private ArrayList mFieldDataArray = new ArrayList();

		#endregion

		#region プロパティ

		/// <summary>
		/// 銘柄コード
		/// </summary>
		public string StockCode {
			get { return mStockCode; }
			set { mStockCode = value; }
		}

		/// <summary>
		/// リフレッシュ（一括）データならtrue、定期通知ならfalse
		/// </summary>
		public bool RefreshFlg {
			get { return mRefreshFlg; }
			set { mRefreshFlg = value; }
		}

		/// <summary>
		/// 受信したリアルタイプ（lastclose/lastclose2/lastclose3 の区別に使う）
		/// </summary>
		public DConstRealType.REALTYPE RealType {
			get { return mRealType; }
			set { mRealType = value; }
		}

		/// <summary>
		/// 項目数
		/// </summary>
		public int Size {
			get { return mFieldDataArray.Count; }
		}

		/// <summary>
		/// 項目。Size の位置への代入は末尾への追加になる。
		/// </summary>
		public FieldData this[int i] {
			get { return (FieldData)mFieldDataArray[i]; }
			set {
				if (i == mFieldDataArray.Count) {
					mFieldDataArray.Add(value);
				}
				else {
					mFieldDataArray[i] = value;
				}
			}
		}

		/// <summary>
		/// 全項目（FieldData の列挙）
		/// </summary>
		public IEnumerable FieldDataArray {
			get { return mFieldDataArray; }
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 全項目の削除
		/// </summary>
		public void Clear() {
			mFieldDataArray.Clear();
		}

		/// <summary>
		/// 項目リストも複製する
		/// </summary>
		public override object Clone() {
			DPLBeforePriceData data = (DPLBeforePriceData)MemberwiseClone();
			data.mFieldDataArray = (ArrayList)mFieldDataArray.Clone();
			return data;
		}

		#endregion
	}
}
