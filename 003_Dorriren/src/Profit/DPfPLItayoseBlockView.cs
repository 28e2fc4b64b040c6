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
			m.DateCallBack11 += DataDate;
			m.DateCallBack12 += DataDate;
			m.DateCallBack13 += DataDate;
			m.DateCallBack21 += DataDate;
			m.DateCallBack22 += DataDate;
			m.DateCallBack23 += DataDate;
			if (!all) return;

			m.TimeCallBack11 += DataTime;
			m.TimeCallBack12 += DataTime;
			m.TimeCallBack13 += DataTime;
			m.TimeCallBack21 += DataTime;
			m.TimeCallBack22 += DataTime;
			m.TimeCallBack23 += DataTime;
			m.ContractMonthCallBack += ContractMonth;

			m.OpenPriceCallBack11 += OpenPrice;
			m.OpenPriceCallBack12 += OpenPrice;
			m.OpenPriceCallBack13 += OpenPrice;
			m.OpenPriceCallBack21 += OpenPrice;
			m.OpenPriceCallBack22 += OpenPrice;
			m.OpenPriceCallBack23 += OpenPrice;
			m.HighPriceCallBack11 += HighPrice;
			m.HighPriceCallBack12 += HighPrice;
			m.HighPriceCallBack13 += HighPrice;
			m.HighPriceCallBack21 += HighPrice;
			m.HighPriceCallBack22 += HighPrice;
			m.HighPriceCallBack23 += HighPrice;
			m.LowPriceCallBack11 += LowPrice;
			m.LowPriceCallBack12 += LowPrice;
			m.LowPriceCallBack13 += LowPrice;
			m.LowPriceCallBack21 += LowPrice;
			m.LowPriceCallBack22 += LowPrice;
			m.LowPriceCallBack23 += LowPrice;

			m.CurrentPriceCallBack11 += Morning1Price;
			m.CurrentPriceCallBack12 += Morning2Price;
			m.CurrentPriceCallBack13 += Morning3Price;
			m.CurrentPriceCallBack21 += After1Price;
			m.CurrentPriceCallBack22 += After2Price;
			m.CurrentPriceCallBack23 += After3Price;
			m.TempAgreementCallBack11 += Morning1TempAgree;
			m.TempAgreementCallBack12 += Morning2TempAgree;
			m.TempAgreementCallBack13 += Morning3TempAgree;
			m.TempAgreementCallBack21 += After1TempAgree;
			m.TempAgreementCallBack22 += After2TempAgree;
			m.TempAgreementCallBack23 += After3TempAgree;

			m.DayChanged += new EventHandler(DayChange);
		}

		/// <summary>
		/// SetUpPriceModel の取り消し
		/// </summary>
		protected override void UnSetUpPriceModel(DModel model, bool all)
		{
			if (!(model is DGPLItayoseModel)) return;
			DGPLItayoseModel m = (DGPLItayoseModel)model;
			m.DateCallBack11 -= DataDate;
			m.DateCallBack12 -= DataDate;
			m.DateCallBack13 -= DataDate;
			m.DateCallBack21 -= DataDate;
			m.DateCallBack22 -= DataDate;
			m.DateCallBack23 -= DataDate;
			if (!all) return;

			m.TimeCallBack11 -= DataTime;
			m.TimeCallBack12 -= DataTime;
			m.TimeCallBack13 -= DataTime;
			m.TimeCallBack21 -= DataTime;
			m.TimeCallBack22 -= DataTime;
			m.TimeCallBack23 -= DataTime;
			m.ContractMonthCallBack -= ContractMonth;

			m.OpenPriceCallBack11 -= OpenPrice;
			m.OpenPriceCallBack12 -= OpenPrice;
			m.OpenPriceCallBack13 -= OpenPrice;
			m.OpenPriceCallBack21 -= OpenPrice;
			m.OpenPriceCallBack22 -= OpenPrice;
			m.OpenPriceCallBack23 -= OpenPrice;
			m.HighPriceCallBack11 -= HighPrice;
			m.HighPriceCallBack12 -= HighPrice;
			m.HighPriceCallBack13 -= HighPrice;
			m.HighPriceCallBack21 -= HighPrice;
			m.HighPriceCallBack22 -= HighPrice;
			m.HighPriceCallBack23 -= HighPrice;
			m.LowPriceCallBack11 -= LowPrice;
			m.LowPriceCallBack12 -= LowPrice;
			m.LowPriceCallBack13 -= LowPrice;
			m.LowPriceCallBack21 -= LowPrice;
			m.LowPriceCallBack22 -= LowPrice;
			m.LowPriceCallBack23 -= LowPrice;

			m.CurrentPriceCallBack11 -= Morning1Price;
			m.CurrentPriceCallBack12 -= Morning2Price;
			m.CurrentPriceCallBack13 -= Morning3Price;
			m.CurrentPriceCallBack21 -= After1Price;
			m.CurrentPriceCallBack22 -= After2Price;
			m.CurrentPriceCallBack23 -= After3Price;
			m.TempAgreementCallBack11 -= Morning1TempAgree;
			m.TempAgreementCallBack12 -= Morning2TempAgree;
			m.TempAgreementCallBack13 -= Morning3TempAgree;
			m.TempAgreementCallBack21 -= After1TempAgree;
			m.TempAgreementCallBack22 -= After2TempAgree;
			m.TempAgreementCallBack23 -= After3TempAgree;

			m.DayChanged -= new EventHandler(DayChange);
		}

		#region 節ごとの値段

		private void Morning1Price(object sender, DPLModel.DPLDetails d) { SessionPrice(d, 1, false); }
		private void Morning2Price(object sender, DPLModel.DPLDetails d) { SessionPrice(d, 2, false); }
		private void Morning3Price(object sender, DPLModel.DPLDetails d) { SessionPrice(d, 3, false); }
		private void After1Price(object sender, DPLModel.DPLDetails d) { SessionPrice(d, 4, false); }
		private void After2Price(object sender, DPLModel.DPLDetails d) { SessionPrice(d, 5, false); }
		private void After3Price(object sender, DPLModel.DPLDetails d) { SessionPrice(d, 6, false); }
		private void Morning1TempAgree(object sender, DPLModel.DPLDetails d) { SessionPrice(d, 1, true); }
		private void Morning2TempAgree(object sender, DPLModel.DPLDetails d) { SessionPrice(d, 2, true); }
		private void Morning3TempAgree(object sender, DPLModel.DPLDetails d) { SessionPrice(d, 3, true); }
		private void After1TempAgree(object sender, DPLModel.DPLDetails d) { SessionPrice(d, 4, true); }
		private void After2TempAgree(object sender, DPLModel.DPLDetails d) { SessionPrice(d, 5, true); }
		private void After3TempAgree(object sender, DPLModel.DPLDetails d) { SessionPrice(d, 6, true); }

		/// <summary>
		/// An agreed price ranks above the provisional price of the same session, and a price from
		/// an earlier stage is ignored. A blank value carries no price.
		/// </summary>
		private void SessionPrice(DPLModel.DPLDetails d, int session, bool temp)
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
