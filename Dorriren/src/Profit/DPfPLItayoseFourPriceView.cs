using System;
using System.Collections;

using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
	/// <summary>
	/// 板寄せ無段四本値別ビュークラス
	/// </summary>
	/// <remarks>
	/// 限月ごとの四本値を板寄せの節の値から表示する。
	/// 始値・高値・安値は各節の値（最後に届いた値）、最新値は最も後の節の約定値（約定前は仮値）。
	/// </remarks>
	public class DPfPLItayoseFourPriceView : DPfPLZarabaFourPriceView
	{
		/// <summary>
		/// 板寄せ無段四本値別ビューのコンストラクタ
		/// </summary>
		/// <param name="fstatus">FormStatus</param>
		public DPfPLItayoseFourPriceView(DFormStatus fstatus) : base(fstatus)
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
			if (all) m.NetChgCallBack += NetChg;
		}

		/// <summary>
		/// SetUpPriceModel の取り消し
		/// </summary>
		protected override void UnSetUpPriceModel(DModel model, bool all)
		{
			if (!(model is DGPLItayoseModel)) return;
			DGPLItayoseModel m = (DGPLItayoseModel)model;
			UnSetUpItayoseModel(m, all, ContractMonth, OpenPrice, HighPrice, LowPrice);
			if (all) m.NetChgCallBack -= NetChg;
		}

		#region 節ごとの値段

		/// <summary>
		/// The latest price of a contract month comes from the latest session: an agreed price
		/// ranks above the provisional price of the same session, and a price from an earlier
		/// stage is ignored. A blank value carries no price.
		/// </summary>
		protected override void SessionPrice(DPLModel.DPLDetails d, int session, bool temp)
		{
			if (d.ContractMonthIndex <= 0 || d.Val == null || d.Val.Trim() == "") return;
			int stage = session * 2 + (temp ? 0 : 1);
			foreach (FourPriceInfo info in mRecieveDataList)
			{
				if (info.contractIndex != d.ContractMonthIndex) continue;
				if (stage < info.currentStage) return;
				info.currentStage = stage;
				break;
			}
			StoreAndDisplay(d, ColFormat.Saishin, temp ? DataType.Temp : DataType.Current);
		}

		#endregion
	}
}
