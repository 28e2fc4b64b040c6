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
	public class DPLCreator : DFieldListCreator<DPLData, DPLData.FieldData> {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPLCreator() : base(
			new DConstRealType.REALTYPE[] { DConstRealType.REALTYPE.PRICE, DConstRealType.REALTYPE.PRICE_DELAY },
			new DConstRealType.REALTYPE[] { DConstRealType.REALTYPE.PRICE_REFRESH, DConstRealType.REALTYPE.PRICE_DELAY_REFRESH, DConstRealType.REALTYPE.PAST_PRICE },
			new DConstRealType.REALTYPE[] { DConstRealType.REALTYPE.PRICE_REFRESH_NONE, DConstRealType.REALTYPE.PRICE_DELAY_REFRESH_NONE }) {
		}

		/// <summary>
		/// DPLData.FieldData を作る
		/// </summary>
		protected override DPLData.FieldData NewField(int subIndex, short fid, string val) {
			DPLData.FieldData fd;
			fd.SubIndex = subIndex;
			fd.ColorTimer = 0;
			fd.Fid = fid;
			fd.Val = val;
			return fd;
		}
	}
}
