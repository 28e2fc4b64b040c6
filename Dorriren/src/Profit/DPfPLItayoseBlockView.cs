using System;
using System.Collections;

using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
	/// <summary>
	/// 板寄せブロック（サヤ）株価ボードのビュークラス
	/// </summary>
	/// <remarks>
	/// ザラバブロックと同じ形で、値段は板寄せの節の値から取る。
	/// 最新値は最も後の節の約定値（約定前は仮値）、始値・高値・安値は各節の値（最後に届いた値）。
	/// </remarks>
	public class DPfPLItayoseBlockView : DPfPLZarabaBlockView
	{
		public DPfPLItayoseBlockView(DFormStatus fstatus) : base(fstatus)
		{
		}

		/// <summary>
		/// 色設定のテーブル名
		/// </summary>
		protected override string ColorTable
		{
			get { return "itayose"; }
		}

		/// <summary>
		/// 銘柄の値段Modelは板寄せModel
		/// </summary>
		protected override DModel CreatePriceModel(DRequestContext req)
		{
			return new DGPLItayoseModel(req);
		}

		/// <summary>
		/// 板寄せModelにハンドラを登録する（all = false の時は日付のみ）
		/// </summary>
		protected override void SetUpPriceModel(DModel model, bool all)
		{
			if (!(model is DGPLItayoseModel)) return;
			DGPLItayoseModel m = (DGPLItayoseModel)model;
			SetUpItayoseModel(m, all, ContractMonth, OpenPrice, HighPrice, LowPrice);
		}

		/// <summary>
		/// SetUpPriceModel の取り消し
		/// </summary>
		protected override void UnSetUpPriceModel(DModel model, bool all)
		{
			if (!(model is DGPLItayoseModel)) return;
			DGPLItayoseModel m = (DGPLItayoseModel)model;
			UnSetUpItayoseModel(m, all, ContractMonth, OpenPrice, HighPrice, LowPrice);
		}

		#region 節ごとの値段

		/// <summary>
		/// An agreed price ranks above the provisional price of the same session, and a price from
		/// an earlier stage is ignored. A blank value carries no price.
		/// </summary>
		protected override void SessionPrice(DPLModel.DPLDetails d, int session, bool temp)
		{
			if (d.Val == null || d.Val.Trim() == "") return;
			BlockInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			int stage = session * 2 + (temp ? 0 : 1);
			if (stage < info.currentStage) return;
			info.currentStage = stage;
			ClosePrice(this, d);
		}

		#endregion
	}
}
