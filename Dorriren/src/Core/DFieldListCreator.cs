using System;

namespace Dorriren.Core {
	/// <summary>
	/// 項目の並びの配信（相場表・気配）のCreatorの共通クラス。
	/// </summary>
	/// <remarks>
	/// Record layout (little-endian, s = zero-terminated Shift_JIS):
	///   live types (RefreshFlg false), refresh types (whole snapshot; RefreshFlg true):
	///     [u16 type][s StockCode][i16 GroupCount]
	///       GroupCount x { [i16 SubIndex][i16 FieldCount] FieldCount x { [i16 Fid][s Val] } }
	///     Fields keep their wire order.
	///   none types (no data for the code; RefreshFlg true):
	///     [u16 type][s StockCode]
	///     or as REFRESHHEADER 449 carrying a none type:
	///     [u16 449][s StockCode][i32 ContractMonth][i32 OccurDate][i32 BodySize][i16 none type]
	/// The subclass gives the types and makes each field (NewField).
	/// </remarks>
	public abstract class DFieldListCreator<TData, TField> : DCreator
		where TData : DFieldListData<TField>, new()
		where TField : struct {
		private DConstRealType.REALTYPE[] mLiveTypes;
		private DConstRealType.REALTYPE[] mRefreshTypes;
		private DConstRealType.REALTYPE[] mNoneTypes;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="liveTypes">定期通知のリアルタイプ</param>
		/// <param name="refreshTypes">リフレッシュ通知のリアルタイプ</param>
		/// <param name="noneTypes">リフレッシュなし通知のリアルタイプ</param>
		protected DFieldListCreator(DConstRealType.REALTYPE[] liveTypes, DConstRealType.REALTYPE[] refreshTypes, DConstRealType.REALTYPE[] noneTypes) {
			mLiveTypes = liveTypes;
			mRefreshTypes = refreshTypes;
			mNoneTypes = noneTypes;
		}

		/// <summary>
		/// 1項目を作る
		/// </summary>
		protected abstract TField NewField(int subIndex, short fid, string val);

		#region DCreator メンバ

		/// <summary>
		/// 配信データオブジェクトを生成して返す。
		/// </summary>
		/// <param name="Type">リアルタイプの種類。</param>
		/// <param name="RecvBuffer">リアルデータバッファ。</param>
		/// <param name="Size">リアルデータバッファに格納されているリアルデータのBYTE数。</param>
		/// <returns>配信データオブジェクト。</returns>
		public override DData CreateData(DConstRealType.REALTYPE Type, byte[] RecvBuffer, int Size) {
			try {
				int pos = 2;
				TData data = new TData();
				data.RealType = Type;

				// リフレッシュなし通知（ヘッダ形式）
				if (Type == DConstRealType.REALTYPE.REFRESHHEADER) {
					data.StockCode = ToString(RecvBuffer, ref pos);
					// 限月・配信日・配信サイズは読み飛ばす
					pos += 12;
					DConstRealType.REALTYPE carried = (DConstRealType.REALTYPE)ToInt16(RecvBuffer, ref pos);
					if (Array.IndexOf(mNoneTypes, carried) < 0) {
						return null;
					}
					data.RealType = carried;
					data.RefreshFlg = true;
					return data;
				}
				// リフレッシュなし通知
				if (Array.IndexOf(mNoneTypes, Type) >= 0) {
					data.StockCode = ToString(RecvBuffer, ref pos);
					data.RefreshFlg = true;
					return data;
				}
				// 定期通知
				if (Array.IndexOf(mLiveTypes, Type) >= 0) {
					data.RefreshFlg = false;
				}
				// リフレッシュ通知
				else if (Array.IndexOf(mRefreshTypes, Type) >= 0) {
					data.RefreshFlg = true;
				}
				else {
					return null;
				}

				data.StockCode = ToString(RecvBuffer, ref pos);
				int groups = ToInt16(RecvBuffer, ref pos);
				for (int g = 0; g < groups; g++) {
					int subIndex = ToInt16(RecvBuffer, ref pos);
					int fields = ToInt16(RecvBuffer, ref pos);
					for (int f = 0; f < fields; f++) {
						short fid = ToInt16(RecvBuffer, ref pos);
						string val = ToString(RecvBuffer, ref pos);
						data[data.Size] = NewField(subIndex, fid, val);
					}
				}
				return data;
			}
			catch (ArgumentException) {
				// 長さ不足・不正な文字列は破棄
				return null;
			}
			catch (IndexOutOfRangeException) {
				return null;
			}
		}

		#endregion
	}
}
