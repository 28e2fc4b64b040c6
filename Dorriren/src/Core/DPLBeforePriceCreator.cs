using System;

namespace Dorriren.Core {
	/// <summary>
	/// 前日値（前日終値・前日出来高・期間/年初来の最大最小）配信のCreatorクラス。
	/// </summary>
	/// <remarks>
	/// Record layout (little-endian, s = zero-terminated Shift_JIS), reply to lastclose/lastclose2/lastclose3:
	///   LASTCLOSE 4401, LASTCLOSE2 4497, LASTCLOSE3 4498 (RefreshFlg true):
	///     [u16 type][s StockCode][i16 GroupCount]
	///       GroupCount x { [i16 SubIndex][s ContractMonth][i16 FieldCount] FieldCount x { [i16 Fid][s Val] } }
	///     SubIndex 0 = the instrument itself / all months, 1.. = contract-month index;
	///     ContractMonth is the month text of that index as the price record's field 10 gives it ("" for 0).
	///     A record with no group means no previous-day data.
	///     Field ids are those Dorrora/DGPLBeforePriceModel reads (4000 previous close, 4001 its
	///     date as text Convert.ToDateTime reads, e.g. 2026/12/11; 5000-5013, 7000-7009).
	/// </remarks>
	public class DPLBeforePriceCreator : DCreator {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPLBeforePriceCreator() {
		}

		#region DCreator メンバ

		/// <summary>
		/// DPLBeforePriceDataオブジェクトを生成して返す。
		/// </summary>
		/// <param name="Type">リアルタイプの種類。</param>
		/// <param name="RecvBuffer">リアルデータバッファ。</param>
		/// <param name="Size">リアルデータバッファに格納されているリアルデータのBYTE数。</param>
		/// <returns>DPLBeforePriceDataオブジェクト。</returns>
		public override DData CreateData(DConstRealType.REALTYPE Type, byte[] RecvBuffer, int Size) {
			switch (Type) {
				case DConstRealType.REALTYPE.LASTCLOSE:
				case DConstRealType.REALTYPE.LASTCLOSE2:
				case DConstRealType.REALTYPE.LASTCLOSE3:
					break;
				default:
					return null;
			}
			try {
				int pos = 2;
				DPLBeforePriceData data = new DPLBeforePriceData();
				data.RealType = Type;
				data.RefreshFlg = true;
				data.StockCode = ToString(RecvBuffer, ref pos);
				int groups = ToInt16(RecvBuffer, ref pos);
				for (int g = 0; g < groups; g++) {
					DPLBeforePriceData.FieldData fd;
					fd.SubIndex = ToInt16(RecvBuffer, ref pos);
					fd.ContractMonth = ToString(RecvBuffer, ref pos);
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
