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
	public class DKehaiCreator : DFieldListCreator<DKehaiData, DKehaiData.FieldData> {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DKehaiCreator() : base(
			new DConstRealType.REALTYPE[] { DConstRealType.REALTYPE.KEHAI, DConstRealType.REALTYPE.KEHAI_DELAY },
			new DConstRealType.REALTYPE[] { DConstRealType.REALTYPE.KEHAI_REFRESH, DConstRealType.REALTYPE.KEHAI_DELAY_REFRESH },
			new DConstRealType.REALTYPE[] { DConstRealType.REALTYPE.KEHAI_REFRESH_NONE, DConstRealType.REALTYPE.KEHAI_DELAY_REFRESH_NONE }) {
		}

		/// <summary>
		/// DKehaiData.FieldData を作る
		/// </summary>
		protected override DKehaiData.FieldData NewField(int subIndex, short fid, string val) {
			DKehaiData.FieldData fd;
			fd.SubIndex = subIndex;
			fd.ColorTimer = 0;
			fd.Fid = fid;
			fd.Val = val;
			return fd;
		}
	}
}
