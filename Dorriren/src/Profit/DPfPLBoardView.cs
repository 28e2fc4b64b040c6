using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using FPSpread;
using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
	/// <summary>
	/// 限月別株価ボード（四本値別・ブロック・限月別・出来高／取組高）の共通ビュークラス
	/// </summary>
	/// <remarks>
	/// リクエストの段階（値段、次に前日値）と受信完了の処理、色設定の読み込みを持つ。
	/// 表の作成と表示は各ボードが ShowPriceData / ShowBeforePriceData で行う。
	/// </remarks>
	public abstract class DPfPLBoardView : DPfPLView, IMasterUpdateable
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="fstatus">FormStatus</param>
		public DPfPLBoardView(DFormStatus fstatus) : base(fstatus)
		{
		}

		#region 限月

		/// <summary>
		/// 銘柄の全限月で限月ごとの情報を作る（限月番号は1から）
		/// </summary>
		protected void CreateContractMonthList()
		{
			ArrayList contracts;
			GetAllContractMonth(FormStatus.SearchCode, out contracts);
			int index = 1;
			foreach (string monthLimit in contracts)
			{
				mRecieveDataList.Add(NewContractInfo(index, monthLimit));
				index++;
			}
		}

		/// <summary>
		/// 限月1つ分の情報（mRecieveDataList の要素）を作る
		/// </summary>
		protected abstract object NewContractInfo(int contractIndex, string contractName);

		#endregion

		#region リクエスト

		/// <summary>
		/// Steps the view through its requests, one phase per call, with ReqFlg as the phase: -1 is
		/// a first open, 0 subscribes to (or fetches) the prices, 1 asks for the last closes and
		/// the previous-day and term figures.
		/// </summary>
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			// A close date before this one counts as not yet found, so the first call only asks
			// for prices to learn that date.
			DateTime pastCloseDate = new DateTime(1900, 1, 1);
			if (ReqFlg == -1)
			{
				if (mCloseDate < pastCloseDate)
				{
					DGPLRequestContext reqContext = new DGPLRequestContext();
					reqContext.ReqType = "Price-Start";
					reqContext.StockCode = FormStatus.SearchCode;
					requestContextArray.Add(reqContext);
					ReqFlg = 0;
					return;
				}
				else
				{
					ReqFlg = 0;
				}
			}

			if (ReqFlg == 0)
			{
				AddPriceRequest(requestContextArray);
				ReqFlg = 1;
			}
			else if (ReqFlg == 1)
			{
				//前日値
				if (mRecieveDataList.Count > 0)
				{
					// With no request date yet, the method returns before ReqFlg moves, so the
					// same step is tried again on the next call.
					if (RequestDate == "") return;
					DGPLRequestContextBeforePrice request = new DGPLRequestContextBeforePrice();
					request.ReqType = "lastclose3";
					request.StockCode = FormStatus.SearchCode;
					request.TargetDate = RequestDate;
					request.OneShotFlg = true;
					requestContextArray.Add(request);
				}
				ReqFlg = 2;
			}
		}

		/// <summary>
		/// 段階0のリクエスト：当日は該当コードの値段の購読（非表示ならワンショット）、過去日は過去の値段
		/// </summary>
		protected virtual void AddPriceRequest(ArrayList requestContextArray)
		{
			DGPLRequestContext reqContext = new DGPLRequestContext();
			reqContext.StockCode = FormStatus.SearchCode;
			if (RealMode)
			{
				reqContext.ReqType = "Price-Start";
				if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) reqContext.OneShotFlg = true;
			}
			else
			{
				reqContext.ReqType = "PastPrice";
				reqContext.TargetDate = PastDate;
				reqContext.OneShotFlg = true;
				reqContext.PLGetType = PlGetType;
			}
			requestContextArray.Add(reqContext);
		}

		/// <summary>
		/// 為替の値段の購読（非表示ならワンショット）
		/// </summary>
		protected void AddExchangeRequest(ArrayList requestContextArray)
		{
			DGPLRequestContext exchange = new DGPLRequestContext();
			exchange.ReqType = "Price-Start";
			exchange.StockCode = mExchangeCode;
			if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) exchange.OneShotFlg = true;
			requestContextArray.Add(exchange);
		}

		/// <summary>
		/// 受信データの内容に応じてModelオブジェクトを作成する。
		/// </summary>
		protected override DModel CreateModel(DRequestContext req)
		{
			if (req is DGPLRequestContext)
				return CreatePriceModel(req);
			else if (req is DGPLRequestContextBeforePrice)
				return new DGPLBeforePriceModel(req);
			else
				return null;
		}

		/// <summary>
		/// 銘柄の値段Modelを作成する
		/// </summary>
		protected virtual DModel CreatePriceModel(DRequestContext req)
		{
			return new DGPLZarabaModel(req);
		}

		#endregion

		#region 反映

		public override void UpdateBegin(DModel model)
		{
		}

		public override void UpdateEnd(DModel model)
		{
			try
			{
				// At the end of phase 0 the requests are restarted, so CreateRequestContext runs
				// the next phase with the close date that was found.
				if (ReqFlg == 0)
				{
					if (((DPLModel)model).StockCode == FormStatus.SearchCode)
					{
						RequestStop();
						RequestStart();
					}
				}
				else if (model is DGPLBeforePriceModel)
				{
					if (ReqFlg == 2)
					{
						mSpread.ReDraw = false;
						ShowBeforePriceData();
						mSpread.ReDraw = true;
						EndRequest();
					}
				}
				else if (IsPriceModel(model) && ReqFlg == 1)
				{
					ShowPriceData();

					CreateRightClickMenu();

					// With no contract there is no last close to fetch, so the view is complete.
					if (mRecieveDataList.Count == 0)
						EndRequest();
					else
						RequestStart();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 段階1を終える値段Modelか
		/// </summary>
		protected virtual bool IsPriceModel(DModel model)
		{
			return model is DPLModel;
		}

		/// <summary>
		/// 値段の受信後（段階1）：表を作り、値を表示する
		/// </summary>
		protected abstract void ShowPriceData();

		/// <summary>
		/// 前日値の受信後（段階2）：前日値を表示する（表の再描画は止めてある）
		/// </summary>
		protected abstract void ShowBeforePriceData();

		/// <summary>
		/// 受信完了：印刷可能にし、非表示（印刷用）なら印刷を開始する
		/// </summary>
		protected void EndRequest()
		{
			mRecievePrintData = true;
			if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
			{
				DPfPrintManager printManager = DPfPrintManager.Instance;
				printManager.StartPrint(this);
			}
			DPfMainView mainView = (DPfMainView)MdiParent;
			mainView.SetToolBtn(true, RealMode);
		}

		/// <summary>
		/// エラーを押されたとき
		/// </summary>
		public override void RequestTimeOut(DModel model)
		{
			if (model is DPLModel)
			{
				DialogResult result = DSystemStatus.Instance.ShowMessage(this.Text + "\nリクエストタイムアウト\nリトライしますか？",
					Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.No)
				{
					if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
					{
						mRecievePrintData = true;
						DPfPrintManager.Instance.StartPrint(this);
					}
					((DPfMainView)MdiParent).SetToolBtn(true, RealMode);
					RemoveModel(model);
				}
			}
		}

		#endregion

		#region 表示

		/// <summary>
		/// Reads colour keys "1" to "17" of the given table, gives the form and its labels their
		/// colours and the spread its background; the spread is left with ReDraw off for the
		/// caller to redraw the cells.
		/// </summary>
		protected void SetColors(DSetupColor setupcolor, string func, string tbl)
		{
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
			KawaseForeColor = setupcolor.GetColorCode(func, tbl, "15");
			KawaseRevForeColor = setupcolor.GetColorCode(func, tbl, "16");
			KawaseRevBackColor = setupcolor.GetColorCode(func, tbl, "17");

			ForeColor = PriceForeColor;
			BackColor = PriceBackColor;
			mStockNameLbl.ForeColor = PriceForeColor;
			mStockNameLbl.BackColor = PriceBackColor;
			mExchangeLbl.ForeColor = KawaseForeColor;
			mExchangeLbl.BackColor = PriceBackColor;

			mSpread.ReDraw = false;
			mSpread.Row = -1;
			mSpread.Col = -1;
			mSpread.BackColor = PriceBackColor;
			mSpread.GrayAreaBackColor = PriceBackColor;
			mSpread.SelBackColor = PriceBackColor;
		}

		/// <summary>
		/// yyyyMMdd (or any date text) to yy/MM/dd; text that is not a date comes back unchanged.
		/// </summary>
		protected string TMFormat(string td)
		{
			if (td == null) return "";
			td = td.Trim();
			if (td.Length == 8) return td.Substring(2, 2) + "/" + td.Substring(4, 2) + "/" + td.Substring(6, 2);
			DateTime ldt;
			if (DateTime.TryParse(td, out ldt)) return DFormatDateTime.ToString(ldt, "yy/MM/dd");
			return td;
		}

		#endregion

		#region 限月を行にする表

		/// <summary>
		/// 限月を行にする表（四本値別・出来高）の初期化：見出し行を固定し、列1は狭い空白列、
		/// gengetsuCol の限月は中央寄せ、valueCol から maxCols までの値は右寄せ
		/// </summary>
		protected void InitContractRowSpread(int headerRows, int maxCols, int gengetsuCol, int valueCol)
		{
			mSpread.Location = new Point(4, mStockNameLbl.Bottom + 10);
			mSpread.RowsFrozen = headerRows;
			mSpread.MaxCols = maxCols;
			// Only a starting size. The real row count is set once the contracts are known.
			mSpread.MaxRows = 10;

			mSpread.BlockMode = true;
			mSpread.Col = 1;
			mSpread.Row = 1;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.FontSize = 12f;
			mSpread.set_ColWidth(-1, GetSprColWidth());
			mSpread.set_RowHeight(-1, 10.5);
			mSpread.set_ColWidth(1, 0.5);
			mSpread.BlockMode = false;

			//限月の列
			mSpread.BlockMode = true;
			mSpread.Col = gengetsuCol;
			mSpread.Col2 = gengetsuCol;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.CellType = CellTypeConstants.CellTypeStaticText;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignCenter;
			mSpread.BlockMode = false;

			//データの列
			mSpread.BlockMode = true;
			mSpread.Col = valueCol;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.CellType = CellTypeConstants.CellTypeStaticText;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;
		}

		/// <summary>
		/// 限月を行にする表の行数とフォントサイズ（データ受信後）
		/// </summary>
		protected void ResizeContractRowSpread(int maxRows, int gengetsuCol, int valueCol)
		{
			mSpread.MaxRows = maxRows;

			mSpread.BlockMode = true;
			mSpread.Col = 1;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.FontSize = (((IFontable_fs)FormStatus).UserFont).Size;
			mSpread.Col = gengetsuCol;
			mSpread.Col2 = gengetsuCol;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignCenter;
			mSpread.Col = valueCol;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.TypeHAlign = TypeHAlignConstants.TypeHAlignRight;
			mSpread.BlockMode = false;
		}

		#endregion

		#region 板寄せの節

		/// <summary>
		/// 板寄せModelにハンドラを登録する（all = false の時は日付のみ）。各節の始値・高値・安値は
		/// 与えたハンドラへ、約定値・仮値は SessionPrice へ渡る
		/// </summary>
		protected void SetUpItayoseModel(DGPLItayoseModel m, bool all, DPLModel.PLDetailsDelegate contractMonth,
			DPLModel.PLDetailsDelegate openPrice, DPLModel.PLDetailsDelegate highPrice, DPLModel.PLDetailsDelegate lowPrice)
		{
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
			m.ContractMonthCallBack += contractMonth;

			m.OpenPriceCallBack11 += openPrice;
			m.OpenPriceCallBack12 += openPrice;
			m.OpenPriceCallBack13 += openPrice;
			m.OpenPriceCallBack21 += openPrice;
			m.OpenPriceCallBack22 += openPrice;
			m.OpenPriceCallBack23 += openPrice;
			m.HighPriceCallBack11 += highPrice;
			m.HighPriceCallBack12 += highPrice;
			m.HighPriceCallBack13 += highPrice;
			m.HighPriceCallBack21 += highPrice;
			m.HighPriceCallBack22 += highPrice;
			m.HighPriceCallBack23 += highPrice;
			m.LowPriceCallBack11 += lowPrice;
			m.LowPriceCallBack12 += lowPrice;
			m.LowPriceCallBack13 += lowPrice;
			m.LowPriceCallBack21 += lowPrice;
			m.LowPriceCallBack22 += lowPrice;
			m.LowPriceCallBack23 += lowPrice;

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
		/// SetUpItayoseModel の取り消し
		/// </summary>
		protected void UnSetUpItayoseModel(DGPLItayoseModel m, bool all, DPLModel.PLDetailsDelegate contractMonth,
			DPLModel.PLDetailsDelegate openPrice, DPLModel.PLDetailsDelegate highPrice, DPLModel.PLDetailsDelegate lowPrice)
		{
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
			m.ContractMonthCallBack -= contractMonth;

			m.OpenPriceCallBack11 -= openPrice;
			m.OpenPriceCallBack12 -= openPrice;
			m.OpenPriceCallBack13 -= openPrice;
			m.OpenPriceCallBack21 -= openPrice;
			m.OpenPriceCallBack22 -= openPrice;
			m.OpenPriceCallBack23 -= openPrice;
			m.HighPriceCallBack11 -= highPrice;
			m.HighPriceCallBack12 -= highPrice;
			m.HighPriceCallBack13 -= highPrice;
			m.HighPriceCallBack21 -= highPrice;
			m.HighPriceCallBack22 -= highPrice;
			m.HighPriceCallBack23 -= highPrice;
			m.LowPriceCallBack11 -= lowPrice;
			m.LowPriceCallBack12 -= lowPrice;
			m.LowPriceCallBack13 -= lowPrice;
			m.LowPriceCallBack21 -= lowPrice;
			m.LowPriceCallBack22 -= lowPrice;
			m.LowPriceCallBack23 -= lowPrice;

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
		/// 板寄せの節の約定値（temp = true は仮値）。session は前場1〜3が1〜3、後場1〜3が4〜6
		/// </summary>
		protected virtual void SessionPrice(DPLModel.DPLDetails d, int session, bool temp)
		{
		}

		#endregion

		#region IMasterUpdateable メンバ

		void IMasterUpdateable.MasterUpdate(object b)
		{
			MasterUpdate(b);
		}

		#endregion
	}
}
