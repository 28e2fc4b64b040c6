using System;

namespace Dorriren.Core {
	/// <summary>
	/// 気配配信のCreatorクラス。
	/// </summary>
	/// <remarks>
	/// Record layout (little-endian, s = zero-terminated Shift_JIS), the same shape as the price record:
	///   KEHAI 193, KEHAI_DELAY 195 (live; RefreshFlg false),
	///   KEHAI_REFRESH 194, KEHAI_DELAY_REFRESH 196 (whole snapshot; RefreshFlg true):
	///     [u16 type][s StockCode][i16 GroupCount]
	///       GroupCount x { [i16 SubIndex][i16 FieldCount] FieldCount x { [i16 Fid][s Val] } }
	///     SubIndex = the requested row (0 = the instrument itself); fields keep their wire order.
	///   KEHAI_REFRESH_NONE 197, KEHAI_DELAY_REFRESH_NONE 198 (no data for the code; RefreshFlg true):
	///     [u16 type][s StockCode]
	///     or as REFRESHHEADER 449 carrying 197/198:
	///     [u16 449][s StockCode][i32 ContractMonth][i32 OccurDate][i32 BodySize][i16 197|198]
	/// </remarks>
	public class DKehaiCreator : DCreator {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DKehaiCreator() {
		}

		#region DCreator メンバ

		/// <summary>
		/// DKehaiDataオブジェクトを生成して返す。
		/// </summary>
		/// <param name="Type">リアルタイプの種類。</param>
		/// <param name="RecvBuffer">リアルデータバッファ。</param>
		/// <param name="Size">リアルデータバッファに格納されているリアルデータのBYTE数。</param>
		/// <returns>DKehaiDataオブジェクト。</returns>
		public override DData CreateData(DConstRealType.REALTYPE Type, byte[] RecvBuffer, int Size) {
			try {
				int pos = 2;
				DKehaiData data = new DKehaiData();
				data.RealType = Type;

				switch (Type) {
					// リフレッシュなし通知（ヘッダ形式）
					case DConstRealType.REALTYPE.REFRESHHEADER: {
						data.StockCode = ToString(RecvBuffer, ref pos);
						// 限月・配信日・配信サイズは読み飛ばす
						pos += 12;
						DConstRealType.REALTYPE carried = (DConstRealType.REALTYPE)ToInt16(RecvBuffer, ref pos);
						if (carried != DConstRealType.REALTYPE.KEHAI_REFRESH_NONE
							&& carried != DConstRealType.REALTYPE.KEHAI_DELAY_REFRESH_NONE) {
							return null;
						}
						data.RealType = carried;
						data.RefreshFlg = true;
						return data;
					}

					// リフレッシュなし通知
					case DConstRealType.REALTYPE.KEHAI_REFRESH_NONE:
					case DConstRealType.REALTYPE.KEHAI_DELAY_REFRESH_NONE:
						data.StockCode = ToString(RecvBuffer, ref pos);
						data.RefreshFlg = true;
						return data;

					// 定期通知
					case DConstRealType.REALTYPE.KEHAI:
					case DConstRealType.REALTYPE.KEHAI_DELAY:
						data.RefreshFlg = false;
						break;

					// リフレッシュ通知
					case DConstRealType.REALTYPE.KEHAI_REFRESH:
					case DConstRealType.REALTYPE.KEHAI_DELAY_REFRESH:
						data.RefreshFlg = true;
						break;

					default:
						return null;
				}

				data.StockCode = ToString(RecvBuffer, ref pos);
				int groups = ToInt16(RecvBuffer, ref pos);
				for (int g = 0; g < groups; g++) {
					DKehaiData.FieldData fd;
					fd.SubIndex = ToInt16(RecvBuffer, ref pos);
					fd.ColorTimer = 0;
					int fields = ToInt16(RecvBuffer, ref pos);
					for (int f = 0; f < fields; f++) {
						fd.Fid = ToInt16(RecvBuffer, ref pos);
						fd.Val = ToString(RecvBuffer, ref pos);
						data[data.Size] = fd;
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
