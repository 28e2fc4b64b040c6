using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
	/// <summary>
	/// 気配表（５本気配値）ビュー
	/// </summary>
	/// <remarks>
	/// 表示モード 0（全限月）は限月ごとに PfKehaiFControl を並べ、1（個別）は一つの PfKehaiFControl で
	/// コンボから限月を選ぶ。気配は DGKehaiModel、高値・安値は値段の Model から受け取る。
	/// </remarks>
	public class DPfKehaiFView : DPLView, IFontable_v, IMasterUpdateable
	{
		//全限月表示の列数
		private const int ALL_VIEW_COLS = 3;
		//全限月表示の行数（ウインドウに収める数）
		private const int ALL_VIEW_ROWS = 2;
		private const int CTL_MARGIN = 4;

		/// <summary>
		/// The last value of every field of one contract month, kept so that a month chosen later
		/// in the single view is drawn at once. Keys are the field names used by Display.
		/// </summary>
		private class KehaiInfo
		{
			public int contractIndex = 0;
			public string contractName = "";
			public Hashtable values = new Hashtable();
		}

		private ArrayList mKehaiList = new ArrayList();
		private ArrayList mControls = new ArrayList();
		private string mStockName = "";
		private string mDataDate = "";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfKehaiFView(DFormStatus fstatus) : base(fstatus)
		{
			DPfKehaiFFormStatus fs = (DPfKehaiFFormStatus)FormStatus;
			mStockName = fs.StockName != "" ? fs.StockName : stockInfo.stockName;
			if (mStockName == null) mStockName = "";
			fs.StockName = mStockName;
			Text = mStockName + " 気配";
			AutoScroll = true;

			CreateContractMonthList();
			CreateControls();

			Resize += new EventHandler(Form_Resize);
			Shown += new EventHandler(Form_Shown);
			ApplyColors();
			FontChange();
			LayoutControls();
		}

		#region 初期化

		/// <summary>
		/// 限月から作成（限月がない銘柄は銘柄自身を一つ）
		/// </summary>
		private void CreateContractMonthList()
		{
			mKehaiList.Clear();
			ArrayList contracts;
			GetAllContractMonth(FormStatus.SearchCode, out contracts);
			int index = 1;
			if (contracts != null)
			{
				foreach (string monthLimit in contracts)
				{
					KehaiInfo info = new KehaiInfo();
					info.contractIndex = index;
					info.contractName = monthLimit;
					mKehaiList.Add(info);
					index++;
				}
			}
			if (mKehaiList.Count == 0)
			{
				KehaiInfo info = new KehaiInfo();
				info.contractIndex = 0;
				mKehaiList.Add(info);
			}
		}

		/// <summary>
		/// 表示モードに合わせて気配コントロールを作る
		/// </summary>
		private void CreateControls()
		{
			DPfKehaiFFormStatus fs = (DPfKehaiFFormStatus)FormStatus;
			ArrayList months = new ArrayList();
			foreach (KehaiInfo info in mKehaiList)
				months.Add(info.contractName);

			if (fs.ViewMode == 0)
			{
				for (int i = 0; i < mKehaiList.Count; i++)
				{
					PfKehaiFControl ctl = NewControl();
					ctl.ViewMode = 0;
					ctl.ConMonth = months;
					ctl.ConMonthIndex = i;
					mControls.Add(ctl);
				}
			}
			else
			{
				// The saved month wins over the saved index, since the list of months may have
				// moved on since the layout was saved.
				int selected = fs.SelectConIndex;
				for (int i = 0; i < mKehaiList.Count; i++)
					if (((KehaiInfo)mKehaiList[i]).contractName == fs.SelectConMonth && fs.SelectConMonth != "")
						selected = i + 1;
				if (selected < 1 || selected > mKehaiList.Count) selected = 1;

				PfKehaiFControl ctl = NewControl();
				ctl.ViewMode = 1;
				ctl.ConMonth = months;
				ctl.ConMonthIndex = selected;
				ctl.CmbContractMonthSelectedIndexChanged += new PfKehaiFControl.CmbConMonthSelectedIndexChangedEventHandler(CmbContractMonth_Changed);
				mControls.Add(ctl);
				fs.SelectConIndex = selected;
				fs.SelectConMonth = ((KehaiInfo)mKehaiList[selected - 1]).contractName;
			}
		}

		private PfKehaiFControl NewControl()
		{
			PfKehaiFControl ctl = new PfKehaiFControl();
			ctl.InitializeForm();
			ctl.StockName = mStockName;
			Controls.Add(ctl);
			return ctl;
		}

		/// <summary>
		/// 全限月は列×行に並べ、個別はウインドウいっぱいに表示する
		/// </summary>
		private void LayoutControls()
		{
			if (mControls.Count == 0) return;
			if (((DPfKehaiFFormStatus)FormStatus).ViewMode != 0)
			{
				PfKehaiFControl ctl = (PfKehaiFControl)mControls[0];
				ctl.Location = new Point(0, 0);
				ctl.Size = ClientSize;
				return;
			}

			int w = Math.Max(1, (ClientSize.Width - CTL_MARGIN * (ALL_VIEW_COLS + 1)) / ALL_VIEW_COLS);
			int h = Math.Max(1, (ClientSize.Height - CTL_MARGIN * (ALL_VIEW_ROWS + 1)) / ALL_VIEW_ROWS);
			for (int i = 0; i < mControls.Count; i++)
			{
				PfKehaiFControl ctl = (PfKehaiFControl)mControls[i];
				// The control sets its own height from its font, so rows are placed by that height.
				ctl.Size = new Size(w, h);
				ctl.Location = new Point(AutoScrollPosition.X + CTL_MARGIN + (i % ALL_VIEW_COLS) * (w + CTL_MARGIN),
					AutoScrollPosition.Y + CTL_MARGIN + (i / ALL_VIEW_COLS) * (ctl.Height + CTL_MARGIN));
			}
		}

		private void Form_Resize(object sender, EventArgs e)
		{
			if (WindowState != FormWindowState.Minimized) LayoutControls();
		}

		/// <summary>
		/// Mono stacks the windows of a quote control out of their order when it shows them (the
		/// frame over the prices): each control's children are put back in their order.
		/// </summary>
		private void Form_Shown(object sender, EventArgs e)
		{
			foreach (PfKehaiFControl ctl in mControls)
				for (int i = ctl.Controls.Count - 1; i >= 0; i--)
					ctl.Controls[ctl.Controls.Count - 1].BringToFront();
		}

		#endregion

		#region リクエスト

		/// <summary>
		/// 気配と、高値・安値のための値段を要求する（板寄せ銘柄は気配のみ）
		/// </summary>
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			DGKehaiRequestContext kehai = new DGKehaiRequestContext();
			kehai.StockCode = FormStatus.SearchCode;
			requestContextArray.Add(kehai);

			if (new DTradeType(stockInfo.tradeType).TradeType != DTradeType.TRADE_TYPE.ITAYOSE)
			{
				DGPLRequestContext price = new DGPLRequestContext();
				price.ReqType = "Price-Start";
				price.StockCode = FormStatus.SearchCode;
				requestContextArray.Add(price);
			}
		}

		protected override DModel CreateModel(DRequestContext req)
		{
			if (req is DGKehaiRequestContext)
				return new DGKehaiModel(req);
			else if (req is DGPLRequestContext)
				return new DGPLZarabaModel(req);
			else
				return null;
		}

		protected override void SetUpModel(DModel model)
		{
			if (model is DGKehaiModel)
			{
				DGKehaiModel m = (DGKehaiModel)model;
				m.DataDateCallBack += DataDate;
				m.DataTimeCallBack += DataTime;
				m.CurrentPriceTimeCallBack += CurrentPriceTime;
				m.CurrentPriceCallBack += CurrentPrice;
				m.BasePriceCallBack += BasePrice;
				m.KehaiFlagCallBack += KehaiFlag;
				m.SalePrice1CallBack += SalePrice1;
				m.SalePrice2CallBack += SalePrice2;
				m.SalePrice3CallBack += SalePrice3;
				m.SalePrice4CallBack += SalePrice4;
				m.SalePrice5CallBack += SalePrice5;
				m.SalePriceCount1CallBack += SaleCount1;
				m.SalePriceCount2CallBack += SaleCount2;
				m.SalePriceCount3CallBack += SaleCount3;
				m.SalePriceCount4CallBack += SaleCount4;
				m.SalePriceCount5CallBack += SaleCount5;
				m.BuyPrice1CallBack += BuyPrice1;
				m.BuyPrice2CallBack += BuyPrice2;
				m.BuyPrice3CallBack += BuyPrice3;
				m.BuyPrice4CallBack += BuyPrice4;
				m.BuyPrice5CallBack += BuyPrice5;
				m.BuyPriceCount1CallBack += BuyCount1;
				m.BuyPriceCount2CallBack += BuyCount2;
				m.BuyPriceCount3CallBack += BuyCount3;
				m.BuyPriceCount4CallBack += BuyCount4;
				m.BuyPriceCount5CallBack += BuyCount5;
				m.DayChanged += new EventHandler(DayChange);
			}
			else if (model is DGPLZarabaModel)
			{
				DGPLZarabaModel m = (DGPLZarabaModel)model;
				m.HighPriceCallBack += HighPrice;
				m.LowPriceCallBack += LowPrice;
			}
		}

		protected override void UnSetUpModel(DModel model)
		{
			if (model is DGKehaiModel)
			{
				DGKehaiModel m = (DGKehaiModel)model;
				m.DataDateCallBack -= DataDate;
				m.DataTimeCallBack -= DataTime;
				m.CurrentPriceTimeCallBack -= CurrentPriceTime;
				m.CurrentPriceCallBack -= CurrentPrice;
				m.BasePriceCallBack -= BasePrice;
				m.KehaiFlagCallBack -= KehaiFlag;
				m.SalePrice1CallBack -= SalePrice1;
				m.SalePrice2CallBack -= SalePrice2;
				m.SalePrice3CallBack -= SalePrice3;
				m.SalePrice4CallBack -= SalePrice4;
				m.SalePrice5CallBack -= SalePrice5;
				m.SalePriceCount1CallBack -= SaleCount1;
				m.SalePriceCount2CallBack -= SaleCount2;
				m.SalePriceCount3CallBack -= SaleCount3;
				m.SalePriceCount4CallBack -= SaleCount4;
				m.SalePriceCount5CallBack -= SaleCount5;
				m.BuyPrice1CallBack -= BuyPrice1;
				m.BuyPrice2CallBack -= BuyPrice2;
				m.BuyPrice3CallBack -= BuyPrice3;
				m.BuyPrice4CallBack -= BuyPrice4;
				m.BuyPrice5CallBack -= BuyPrice5;
				m.BuyPriceCount1CallBack -= BuyCount1;
				m.BuyPriceCount2CallBack -= BuyCount2;
				m.BuyPriceCount3CallBack -= BuyCount3;
				m.BuyPriceCount4CallBack -= BuyCount4;
				m.BuyPriceCount5CallBack -= BuyCount5;
				m.DayChanged -= new EventHandler(DayChange);
			}
			else if (model is DGPLZarabaModel)
			{
				DGPLZarabaModel m = (DGPLZarabaModel)model;
				m.HighPriceCallBack -= HighPrice;
				m.LowPriceCallBack -= LowPrice;
			}
		}

		public override void UpdateBegin(DModel model)
		{
		}

		public override void UpdateEnd(DModel model)
		{
		}

		/// <summary>
		/// 日付が変わったら前日の気配を消す
		/// </summary>
		private void DayChange(object sender, EventArgs e)
		{
			foreach (KehaiInfo info in mKehaiList)
				info.values.Clear();
			foreach (PfKehaiFControl ctl in mControls)
			{
				ctl.InitializeForm();
				ctl.StockName = mStockName;
			}
		}

		#endregion

		#region 受信データ

		private void DataDate(object sender, DKehaiModel.DKehaiDetails d)
		{
			if (d.Val != null && d.Val.Trim() != "") mDataDate = d.Val.Trim();
		}

		private void DataTime(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "GetTime"); }
		private void CurrentPriceTime(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "CurrentPriceTime"); }
		private void CurrentPrice(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "CurrentPrice"); }
		private void BasePrice(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "BasePrice"); }
		private void KehaiFlag(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "KehaiFlag"); }
		private void SalePrice1(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "SalePrice1"); }
		private void SalePrice2(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "SalePrice2"); }
		private void SalePrice3(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "SalePrice3"); }
		private void SalePrice4(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "SalePrice4"); }
		private void SalePrice5(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "SalePrice5"); }
		private void SaleCount1(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "SaleCount1"); }
		private void SaleCount2(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "SaleCount2"); }
		private void SaleCount3(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "SaleCount3"); }
		private void SaleCount4(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "SaleCount4"); }
		private void SaleCount5(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "SaleCount5"); }
		private void BuyPrice1(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "BuyPrice1"); }
		private void BuyPrice2(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "BuyPrice2"); }
		private void BuyPrice3(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "BuyPrice3"); }
		private void BuyPrice4(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "BuyPrice4"); }
		private void BuyPrice5(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "BuyPrice5"); }
		private void BuyCount1(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "BuyCount1"); }
		private void BuyCount2(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "BuyCount2"); }
		private void BuyCount3(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "BuyCount3"); }
		private void BuyCount4(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "BuyCount4"); }
		private void BuyCount5(object sender, DKehaiModel.DKehaiDetails d) { Store(d, "BuyCount5"); }

		private void HighPrice(object sender, DPLModel.DPLDetails d) { StorePrice(d, "PriceH"); }
		private void LowPrice(object sender, DPLModel.DPLDetails d) { StorePrice(d, "PriceL"); }

		/// <summary>
		/// Keeps a quote value under its field name for its row (the contract-month index) and
		/// shows it when that month is on screen.
		/// </summary>
		private void Store(DKehaiModel.DKehaiDetails d, string field)
		{
			KehaiInfo info = FindInfo(d.Row);
			if (info == null) return;
			info.values[field] = d;
			Display(info, field);
		}

		/// <summary>
		/// 高値・安値（値段の Model の限月番号で照合する）
		/// </summary>
		private void StorePrice(DPLModel.DPLDetails d, string field)
		{
			KehaiInfo info = FindInfo(d.ContractMonthIndex);
			if (info == null) return;
			info.values[field] = d;
			Display(info, field);
		}

		/// <summary>
		/// Row n is the n-th contract month; row 0 is the instrument itself, which is the only
		/// entry of a code without contract months.
		/// </summary>
		private KehaiInfo FindInfo(int row)
		{
			foreach (KehaiInfo info in mKehaiList)
				if (info.contractIndex == row) return info;
			return null;
		}

		/// <summary>
		/// 個別表示の限月切り替え
		/// </summary>
		private void CmbContractMonth_Changed(object sender, EventArgs e)
		{
			PfKehaiFControl ctl = (PfKehaiFControl)sender;
			int index = ctl.ConMonthIndex;
			if (index < 1 || index > mKehaiList.Count) return;
			DPfKehaiFFormStatus fs = (DPfKehaiFFormStatus)FormStatus;
			fs.SelectConIndex = index;
			fs.SelectConMonth = ((KehaiInfo)mKehaiList[index - 1]).contractName;

			ctl.InitializeForm();
			ctl.StockName = mStockName;
			DisplayAll((KehaiInfo)mKehaiList[index - 1]);
		}

		#endregion

		#region 表示

		/// <summary>
		/// 限月を表示しているコントロール（表示していなければ null）
		/// </summary>
		private PfKehaiFControl GetControl(KehaiInfo info)
		{
			if (((DPfKehaiFFormStatus)FormStatus).ViewMode == 0)
			{
				int i = mKehaiList.IndexOf(info);
				if (i < 0 || i >= mControls.Count) return null;
				return (PfKehaiFControl)mControls[i];
			}
			if (mControls.Count == 0) return null;
			PfKehaiFControl ctl = (PfKehaiFControl)mControls[0];
			if (mKehaiList.IndexOf(info) != ctl.ConMonthIndex - 1) return null;
			return ctl;
		}

		private void DisplayAll(KehaiInfo info)
		{
			foreach (string field in new ArrayList(info.values.Keys))
				Display(info, field);
		}

		/// <summary>
		/// 一項目を表示する
		/// </summary>
		private void Display(KehaiInfo info, string field)
		{
			PfKehaiFControl ctl = GetControl(info);
			if (ctl == null) return;

			object o = info.values[field];
			if (o is DPLModel.DPLDetails)
			{
				DPLModel.DPLDetails p = (DPLModel.DPLDetails)o;
				Color pfc = p.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.STOP_H ? StopHForeColor
					: p.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.STOP_L ? StopLForeColor : PriceForeColor;
				if (field == "PriceH") ctl.Disp_PriceH(FormatPrice(p.Val), pfc, PriceBackColor);
				else ctl.Disp_PriceL(FormatPrice(p.Val), pfc, PriceBackColor);
				return;
			}

			DKehaiModel.DKehaiDetails d = (DKehaiModel.DKehaiDetails)o;
			Color fc, bc;
			SelectColor(d, out fc, out bc);
			switch (field)
			{
				case "GetTime":
					ctl.Disp_GetTime(FormatTime(d.Val, true), fc, bc);
					break;
				case "CurrentPriceTime":
					ctl.Disp_CurrentPriceTime(FormatTime(d.Val, false), fc, bc);
					break;
				case "CurrentPrice":
					ctl.Disp_CurrentPrice(FormatPrice(d.Val), fc, bc);
					ctl.CurrentPriceTimeChkVisible();
					break;
				case "BasePrice":
					ctl.Disp_BasePrice(FormatPrice(d.Val), fc, bc);
					break;
				case "KehaiFlag":
					// The flag marks a board whose quotes are short (気配不足).
					ctl.Disp_KehaiFlag(d.SpecialSign == DKehaiModel.DKehaiDetails.SPECIAL_SIGN.KEHAI_T ? "気配不足" : "", fc, bc);
					break;
				case "SalePrice1": ctl.Disp_SalePrice1(FormatPrice(d.Val), fc, bc); break;
				case "SalePrice2": ctl.Disp_SalePrice2(FormatPrice(d.Val), fc, bc); break;
				case "SalePrice3": ctl.Disp_SalePrice3(FormatPrice(d.Val), fc, bc); break;
				case "SalePrice4": ctl.Disp_SalePrice4(FormatPrice(d.Val), fc, bc); break;
				case "SalePrice5": ctl.Disp_SalePrice5(FormatPrice(d.Val), fc, bc); break;
				case "SaleCount1": ctl.Disp_SaleCount1(FormatCount(d.Val), fc, bc); break;
				case "SaleCount2": ctl.Disp_SaleCount2(FormatCount(d.Val), fc, bc); break;
				case "SaleCount3": ctl.Disp_SaleCount3(FormatCount(d.Val), fc, bc); break;
				case "SaleCount4": ctl.Disp_SaleCount4(FormatCount(d.Val), fc, bc); break;
				case "SaleCount5": ctl.Disp_SaleCount5(FormatCount(d.Val), fc, bc); break;
				case "BuyPrice1": ctl.Disp_BuyPrice1(FormatPrice(d.Val), fc, bc); break;
				case "BuyPrice2": ctl.Disp_BuyPrice2(FormatPrice(d.Val), fc, bc); break;
				case "BuyPrice3": ctl.Disp_BuyPrice3(FormatPrice(d.Val), fc, bc); break;
				case "BuyPrice4": ctl.Disp_BuyPrice4(FormatPrice(d.Val), fc, bc); break;
				case "BuyPrice5": ctl.Disp_BuyPrice5(FormatPrice(d.Val), fc, bc); break;
				case "BuyCount1": ctl.Disp_BuyCount1(FormatCount(d.Val), fc, bc); break;
				case "BuyCount2": ctl.Disp_BuyCount2(FormatCount(d.Val), fc, bc); break;
				case "BuyCount3": ctl.Disp_BuyCount3(FormatCount(d.Val), fc, bc); break;
				case "BuyCount4": ctl.Disp_BuyCount4(FormatCount(d.Val), fc, bc); break;
				case "BuyCount5": ctl.Disp_BuyCount5(FormatCount(d.Val), fc, bc); break;
			}
		}

		/// <summary>
		/// A fresh change (any status but NORMAL) shows in the reverse colours; stop-high and
		/// stop-low prices take their own text colour.
		/// </summary>
		private void SelectColor(DKehaiModel.DKehaiDetails d, out Color fc, out Color bc)
		{
			fc = PriceForeColor;
			bc = PriceBackColor;
			if (d.Status != DKehaiModel.DKehaiDetails.STATUS.NORMAL)
			{
				fc = RateEqualRevForeColor;
				bc = RateEqualRevBackColor;
				return;
			}
			switch (d.SpecialSign)
			{
				case DKehaiModel.DKehaiDetails.SPECIAL_SIGN.STOP_H:
				case DKehaiModel.DKehaiDetails.SPECIAL_SIGN.PRICE_STOP_H:
					fc = StopHForeColor;
					break;
				case DKehaiModel.DKehaiDetails.SPECIAL_SIGN.STOP_L:
				case DKehaiModel.DKehaiDetails.SPECIAL_SIGN.PRICE_STOP_L:
					fc = StopLForeColor;
					break;
			}
		}

		/// <summary>
		/// 値段をカンマ区切り・銘柄の小数桁で表す（数値でなければそのまま）
		/// </summary>
		private string FormatPrice(string val)
		{
			if (val == null) return "";
			double v;
			if (!double.TryParse(val.Trim().Replace(",", ""), out v)) return val.Trim();
			int dec = stockInfo.decimalPoint < 0 ? 0 : stockInfo.decimalPoint;
			return v.ToString("N" + dec);
		}

		/// <summary>
		/// 枚数をカンマ区切りで表す
		/// </summary>
		private string FormatCount(string val)
		{
			if (val == null) return "";
			long v;
			if (!long.TryParse(val.Trim().Replace(",", ""), out v)) return val.Trim();
			return v.ToString("N0");
		}

		/// <summary>
		/// HHmmss (or HHmm) to HH:mm:ss, or to HH:mm without seconds; other text comes back as it is.
		/// </summary>
		private string FormatTime(string val, bool seconds)
		{
			if (val == null) return "";
			string t = val.Trim().Replace(":", "");
			if (t.Length == 5) t = "0" + t;
			if (t.Length == 3) t = "0" + t;
			if (t.Length < 4) return val.Trim();
			string r = t.Substring(0, 2) + ":" + t.Substring(2, 2);
			if (seconds && t.Length >= 6) r += ":" + t.Substring(4, 2);
			return r;
		}

		#endregion

		#region 色・フォント

		/// <summary>
		/// Colour keys "1" to "17" of the board table ("zaraba"), as on the price boards.
		/// </summary>
		protected override void ReColorFix(DSetupColor setupcolor, string func)
		{
			string tbl = "zaraba";
			PriceForeColor = setupcolor.GetColorCode(func, tbl, "1");
			PriceBackColor = setupcolor.GetColorCode(func, tbl, "2");
			RuledLineColor = setupcolor.GetColorCode(func, tbl, "3");
			RateEqualForeColor = setupcolor.GetColorCode(func, tbl, "4");
			RateEqualRevForeColor = setupcolor.GetColorCode(func, tbl, "5");
			RateEqualRevBackColor = setupcolor.GetColorCode(func, tbl, "6");
			RatePlusForeColor = setupcolor.GetColorCode(func, tbl, "7");
			RatePlusRevForeColor = setupcolor.GetColorCode(func, tbl, "8");
			RatePlusRevBackColor = setupcolor.GetColorCode(func, tbl, "9");
			RateMinusForeColor = setupcolor.GetColorCode(func, tbl, "10");
			RateMinusRevForeColor = setupcolor.GetColorCode(func, tbl, "11");
			RateMinusRevBackColor = setupcolor.GetColorCode(func, tbl, "12");
			StopHForeColor = setupcolor.GetColorCode(func, tbl, "13");
			StopLForeColor = setupcolor.GetColorCode(func, tbl, "14");
			// The base constructor applies the colours before the controls exist.
			if (mControls != null) ApplyColors();
		}

		private void ApplyColors()
		{
			ForeColor = PriceForeColor;
			BackColor = PriceBackColor;
			foreach (PfKehaiFControl ctl in mControls)
			{
				ctl.Disp_CtlColor(PriceForeColor, PriceBackColor);
				ctl.Disp_BorderColor(RuledLineColor);
			}
			foreach (KehaiInfo info in mKehaiList)
				DisplayAll(info);
		}

		/// <summary>
		/// ユーザーフォントで表示し直す（フォント変更モードの時）
		/// </summary>
		public void FontChange()
		{
			if (!DPfMainView.FontMode) return;
			Font uf = ((IFontable_fs)FormStatus).UserFont;
			foreach (PfKehaiFControl ctl in mControls)
				ctl.userFont_Ctl_Resize(uf);
		}

		#endregion

		#region ビューチャート

		/// <summary>
		/// レイアウトで開いていたビューチャートを開き直す
		/// </summary>
		public void CallViewChart()
		{
			DPfKehaiFFormStatus fs = (DPfKehaiFFormStatus)FormStatus;
			if (fs.VCLEntry.ViewChart != "1") return;

			DPfViewChartFormStatus status = new DPfViewChartFormStatus(FormStatus.SearchCode, mStockName, fs.VCLEntry.VC_ContractMonth, 0, DConstFormStatus.DI_TYPE.MDI);
			try
			{
				status.StartPosition = FormStartPosition.Manual;
				status.Size = new Size(Convert.ToInt32(fs.VCLEntry.VC_Width), Convert.ToInt32(fs.VCLEntry.VC_Height));
				status.Location = new Point(Convert.ToInt32(fs.VCLEntry.VC_X), Convert.ToInt32(fs.VCLEntry.VC_Y));
				status.WindowState = (FormWindowState)Convert.ToInt32(fs.VCLEntry.VC_WindowState);
			}
			catch (FormatException)
			{
				// A layout without the chart's place keeps the default place and size.
			}
			DView view = status.CreateView(MdiParent);
			if (view != null)
			{
				((DPfViewChartView)view).ParentView = this;
				view.Show();
				view.RequestStart();
				view.WindowState = view.FormStatus.WindowState;
			}
		}

		#endregion

		#region IMasterUpdateable メンバ

		/// <summary>
		/// 限月のマスタが更新されたら限月と表示を作り直す
		/// </summary>
		void IMasterUpdateable.MasterUpdate(object sender)
		{
			if (!(sender is DPfMCLoginAFModel) || !((DPfMCLoginAFModel)sender).Renew.ContractInfoM) return;

			RequestStop();
			foreach (PfKehaiFControl ctl in mControls)
			{
				Controls.Remove(ctl);
				ctl.Dispose();
			}
			mControls.Clear();
			CreateContractMonthList();
			CreateControls();
			ApplyColors();
			FontChange();
			LayoutControls();
			RequestStart();
		}

		#endregion
	}
}
