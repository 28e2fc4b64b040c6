using System;

namespace Dorriren.Core {
	/// <summary>
	/// 相場表（プライスリスト）配信のCreatorクラス。
	/// </summary>
	/// <remarks>
	/// Record layout (little-endian, s = zero-terminated Shift_JIS):
	///   PRICE 17, PRICE_DELAY 19 (live; RefreshFlg false),
	///   PRICE_REFRESH 18, PRICE_DELAY_REFRESH 20, PAST_PRICE 4465 (whole snapshot; RefreshFlg true):
	///     [u16 type][s StockCode][i16 GroupCount]
	///       GroupCount x { [i16 SubIndex][i16 FieldCount] FieldCount x { [i16 Fid][s Val] } }
	///     SubIndex 0 = the instrument itself / all months, 1.. = contract-month index.
	///     Fields keep their wire order (a sign-code field comes before its price).
	///     A PAST_PRICE record with no group means no data for that day. PastPrice's plgettype
	///     (Profit/DPfPLView): 0 = the business day before targetdate (前営業日), 1 = targetdate
	///     itself (カレンダー), 2 = the business day after it (翌営業日); field 5 gives the day sent.
	///     Field ids and value texts are those the models read (Dorrora/DGPLZarabaModel,
	///     DGPLItayoseModel, DGPLOptionModel; dates yyyyMMdd, times HHmmss, numbers as text).
	///   PRICE_REFRESH_NONE 21, PRICE_DELAY_REFRESH_NONE 22 (no data for the code; RefreshFlg true):
	///     [u16 type][s StockCode]
	///     or as REFRESHHEADER 449 carrying 21/22:
	///     [u16 449][s StockCode][i32 ContractMonth][i32 OccurDate][i32 BodySize][i16 21|22]
	/// </remarks>
	public class DPLCreator : DCreator {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPLCreator() {
		}

		#region DCreator メンバ

		/// <summary>
		/// DPLDataオブジェクトを生成して返す。
		/// </summary>
		/// <param name="Type">リアルタイプの種類。</param>
		/// <param name="RecvBuffer">リアルデータバッファ。</param>
		/// <param name="Size">リアルデータバッファに格納されているリアルデータのBYTE数。</param>
		/// <returns>DPLDataオブジェクト。</returns>
		public override DData CreateData(DConstRealType.REALTYPE Type, byte[] RecvBuffer, int Size) {
			try {
				int pos = 2;
				DPLData data = new DPLData();
				data.RealType = Type;

				switch (Type) {
					// リフレッシュなし通知（ヘッダ形式）
					case DConstRealType.REALTYPE.REFRESHHEADER: {
						data.StockCode = ToString(RecvBuffer, ref pos);
						// 限月・配信日・配信サイズは読み飛ばす
						pos += 12;
						DConstRealType.REALTYPE carried = (DConstRealType.REALTYPE)ToInt16(RecvBuffer, ref pos);
						if (carried != DConstRealType.REALTYPE.PRICE_REFRESH_NONE
							&& carried != DConstRealType.REALTYPE.PRICE_DELAY_REFRESH_NONE) {
							return null;
						}
						data.RealType = carried;
						data.RefreshFlg = true;
						return data;
					}

					// リフレッシュなし通知
					case DConstRealType.REALTYPE.PRICE_REFRESH_NONE:
					case DConstRealType.REALTYPE.PRICE_DELAY_REFRESH_NONE:
						data.StockCode = ToString(RecvBuffer, ref pos);
						data.RefreshFlg = true;
						return data;

					// 定期通知
					case DConstRealType.REALTYPE.PRICE:
					case DConstRealType.REALTYPE.PRICE_DELAY:
						data.RefreshFlg = false;
						break;

					// リフレッシュ通知・過去データ
					case DConstRealType.REALTYPE.PRICE_REFRESH:
					case DConstRealType.REALTYPE.PRICE_DELAY_REFRESH:
					case DConstRealType.REALTYPE.PAST_PRICE:
						data.RefreshFlg = true;
						break;

					default:
						return null;
				}

				data.StockCode = ToString(RecvBuffer, ref pos);
				int groups = ToInt16(RecvBuffer, ref pos);
				for (int g = 0; g < groups; g++) {
					DPLData.FieldData fd;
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
