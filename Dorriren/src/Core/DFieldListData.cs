using System;
using System.Collections;

namespace Dorriren.Core {
	/// <summary>
	/// 項目（限月・行ごとの項目IDと値）の並びを持つ配信データの共通クラス。
	/// DPLData、DKehaiData、DPLBeforePriceData が項目の型 T（各クラスの FieldData）を与える。
	/// </summary>
	public class DFieldListData<T> : DData where T : struct {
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
		/// 受信したリアルタイプ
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
		public T this[int i] {
			get { return (T)mFieldDataArray[i]; }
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
			DFieldListData<T> data = (DFieldListData<T>)MemberwiseClone();
			data.mFieldDataArray = (ArrayList)mFieldDataArray.Clone();
			return data;
		}

		#endregion
	}
}
