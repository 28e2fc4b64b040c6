/*
 * Builds the staged price requests for an overseas profile view and attaches or detaches the
 * matching model callbacks, on top of DPfPLZarabaView. Each call to CreateRequestContext adds a
 * few request contexts for the current ReqFlg and then advances it, so repeated calls walk from -1
 * or 0 through 1 and 2 along either a real-time path or a past-date path. SetUpModel and
 * UnSetUpModel read the same ReqFlg and compare model stock codes with SearchCode, mExchangeCode
 * and stockInfo.exchangeCode to choose which callbacks to combine or remove. Chart_Click opens a
 * normal chart view for the searched code and a chosen contract month.
 */
namespace Dorriren.Profit
{
	using System;
	using System.Collections;
	using System.Windows.Forms;

	using Dorriren.Core;
	using Dorriren.Dorrora;

	/// <summary>
	/// 海外プロフィールのクラスです
	/// </summary>
	public class DPfPLKaigaiView: DPfPLZarabaView
	{
		/// <summary>
		/// Passes the form status to the base view; this class adds no state of its own.
		/// </summary>
		public DPfPLKaigaiView(DFormStatus fstatus):base(fstatus){}

		/// <summary>
		/// REQUEST要求データを作成
		/// </summary>
		/// <param name="requestContextArray"></param>
		protected override void CreateRequestContext(System.Collections.ArrayList requestContextArray)
		{
			// 1900-01-01 is only a threshold for mCloseDate below; realFlg decides later whether
			// the real-time branch or the past-date branch builds the requests.
			DateTime defaultDate = new DateTime(1900, 1, 1);
			bool realFlg = false;

			// 前営業日より日付が進んでいれば、要求を行う
			if (ReqFlg == -1)
			{
				#region ミニ専用ニュースとの連動要求

				// With ReqFlg at -1 and mCloseDate earlier than 1900-01-01, only one Price-Start
				// for the searched code is queued, ReqFlg becomes 0 and the call returns, so the
				// staged requests begin on the next call.
				if (mCloseDate < defaultDate)
				{
					DGPLRequestContext reqStart = new DGPLRequestContext();
					reqStart.ReqType = "Price-Start";
					reqStart.StockCode = FormStatus.SearchCode;

					requestContextArray.Add(reqStart);
					ReqFlg = 0;

					return;
				}

				#endregion

				// Otherwise ReqFlg is reset to 0 and this same call goes on to the first stage.
				ReqFlg = 0;
			}

			// Outside real mode PastDate must be a non-blank yyyyMMdd string; null or blank
			// returns with nothing added and ReqFlg unchanged.
			if (RealMode == false)
			{
				if (PastDate != null && PastDate.Trim() != "")
				{
					#region 日毎の価格を取得

					try
					{
						// Reads the first eight characters as year, month and day; a shorter
						// string, non-digits or an impossible date throws, and the catch below
						// returns with nothing added.
						DateTime realDate =
							new System.DateTime(Int32.Parse(PastDate.Substring(0, 4)),
							Int32.Parse(PastDate.Substring(4, 2)),
							Int32.Parse(PastDate.Substring(6, 2)));

						realDate = realDate.AddDays(1);

						// StringがInt32に変換できず、「形式が不正」の例外発生
						string czak =
							DFormatDateTime.ToString(DSystemStatus.Instance.DGToday,
							"yyyyMMdd");

						// realFlg is set only when the day after PastDate equals today's DGToday
						// in yyyyMMdd form and that next day is neither Sunday nor Monday; for
						// example a PastDate one day before a Wednesday today qualifies, while one
						// before a Monday today does not.
						if(realDate.ToString("yyyyMMdd") == czak && realDate.DayOfWeek != DayOfWeek.Sunday && realDate.DayOfWeek != DayOfWeek.Monday)
						{
							realFlg = true;
						}
					}
					catch
					{
						// 日付変換の例外をトラップ
						return;
					}

					#endregion
				}
				else
				{
					return;
				}
			}

			// Real mode always takes the real-time path, whatever the date check gave.
			if (RealMode == true)
			{
				realFlg = true;
			}

			// TICK_INDEX clears realFlg, but since the test below is RealMode || realFlg this only
			// forces the past-date path when RealMode is false.
			if (PlGetType == DORRORA_PLGETTYPE.TICK_INDEX.ToString())
			{
				realFlg = false;
			}

			if (RealMode || realFlg)
			{
				#region リアルトークン通知開始

				// Stage 0 of the real-time path queues the exchange-rate Price-Start request(s)
				// and the mini code's Price-Start, then moves ReqFlg to 1.
				if (ReqFlg == 0)
				{
					#region 原証券の価格要求

					// In real mode the start goes to mExchangeCode and, for a hidden view, is
					// marked one-shot.
					if (RealMode)
					{
						DGPLRequestContext reqStart1 = new DGPLRequestContext();
						reqStart1.ReqType = "Price-Start";
						reqStart1.StockCode = mExchangeCode;

						if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
						{
							reqStart1.OneShotFlg = true;
						}

						requestContextArray.Add(reqStart1);

						#region 原停価格要求

						// A second start for stockInfo.exchangeCode is added only when it differs
						// from mExchangeCode, so the same code is never started twice in one
						// stage.
						if (mExchangeCode != stockInfo.exchangeCode)
						{
							DGPLRequestContext reqStart2 = new DGPLRequestContext();
							reqStart2.ReqType = "Price-Start";
							reqStart2.StockCode = stockInfo.exchangeCode;

							requestContextArray.Add(reqStart2);
						}

						#endregion
					}
					else
					{
						// When reached through realFlg alone, only stockInfo.exchangeCode is
						// started, never one-shot.
						DGPLRequestContext reqStart1 = new DGPLRequestContext();
						reqStart1.ReqType = "Price-Start";
						reqStart1.StockCode = stockInfo.exchangeCode;

						requestContextArray.Add(reqStart1);
					}

					#endregion

					#region mini銘柄の価格要求

					DGPLRequestContext reqStart = new DGPLRequestContext();
					reqStart.ReqType = "Price-Start";
					reqStart.StockCode = FormStatus.SearchCode;

					requestContextArray.Add(reqStart);

					#endregion

					ReqFlg ++;
				}
				else if (ReqFlg == 1)
				{
					// Stage 1: the lastclose3 request for RequestDate is sent only if some data
					// has already arrived; ReqFlg advances either way, so an empty
					// mRecieveDataList skips it for the rest of this sequence.
					if (mRecieveDataList.Count > 0)
					{
						#region 指定日の直前終値要求

						DGPLRequestContextBeforePrice reqClose = new DGPLRequestContextBeforePrice();
						reqClose.ReqType = "lastclose3";
						reqClose.StockCode = FormStatus.SearchCode;
						reqClose.TargetDate = RequestDate;
						reqClose.OneShotFlg = true;

						requestContextArray.Add(reqClose);

						#endregion
					}

					ReqFlg ++;
				}
				else if (ReqFlg == 2)
				{
					#region 過去価格要求

					// Stage 2 asks once for stockInfo.exchangeCode's price on mPreviousDate;
					// afterwards ReqFlg is 3, which no branch in this method handles, so later
					// calls add nothing.
					DGPLRequestContext pastExchangePrice = new DGPLRequestContext();
					pastExchangePrice.ReqType = "PastPrice";
					pastExchangePrice.StockCode = stockInfo.exchangeCode;
					pastExchangePrice.TargetDate = mPreviousDate;
					pastExchangePrice.OneShotFlg = true;

					requestContextArray.Add(pastExchangePrice);

					#endregion

					ReqFlg ++;
				}

				#endregion
			}
			else
			{
				#region Pastの価格要求

				// Stage 0 of the past-date path asks once for the mini code's price on PastDate,
				// passing PlGetType through, then moves ReqFlg to 1.
				if (ReqFlg == 0)
				{
					#region mini銘柄過去価格要求

					DGPLRequestContext pastContext = new DGPLRequestContext();
					pastContext.ReqType = "PastPrice";
					pastContext.StockCode = FormStatus.SearchCode;
					pastContext.TargetDate = PastDate;
					pastContext.OneShotFlg = true;
					pastContext.PLGetType = PlGetType;
					requestContextArray.Add(pastContext);

					#endregion

					ReqFlg ++;
				}
				else if (ReqFlg == 1)
				{
					// Stage 1 sends the exchange code's PastDate price and the lastclose3 request
					// together, but only when data has been received; ReqFlg advances regardless.
					if (mRecieveDataList.Count > 0)
					{
						#region 原証券の価格要求

						DGPLRequestContext pastContext1 = new DGPLRequestContext();
						pastContext1.ReqType = "PastPrice";
						pastContext1.StockCode = stockInfo.exchangeCode;
						pastContext1.TargetDate = PastDate;
						pastContext1.OneShotFlg = true;
						requestContextArray.Add(pastContext1);

						#endregion

						#region 指定日の直前終値要求

						DGPLRequestContextBeforePrice reqClose = new DGPLRequestContextBeforePrice();
						reqClose.ReqType = "lastclose3";
						reqClose.StockCode = FormStatus.SearchCode;
						reqClose.TargetDate = RequestDate;
						reqClose.OneShotFlg = true;

						requestContextArray.Add(reqClose);

						#endregion
					}

					ReqFlg ++;

				}
				else if (ReqFlg == 2)
				{
					#region 過去価格要求

					// Stage 2 is the same previous-date exchange request as on the real-time path.
					DGPLRequestContext pastExchangePrice = new DGPLRequestContext();
					pastExchangePrice.ReqType = "PastPrice";
					pastExchangePrice.StockCode = stockInfo.exchangeCode;
					pastExchangePrice.TargetDate = mPreviousDate;
					pastExchangePrice.OneShotFlg = true;

					requestContextArray.Add(pastExchangePrice);

					#endregion

					ReqFlg ++;
				}

				#endregion
			}
		}

		/// <summary>
		/// Modelへのコールバックの追加
		/// </summary>
		protected override void SetUpModel(DModel model)
		{
			// At ReqFlg 0 only DataDate is attached, and to any DGPLZarabaModel whatever its stock
			// code.
			if (ReqFlg == 0)
			{
				#region 動的にメソッドを追加／削除できるロジックで記述

				if (model is DGPLZarabaModel)
				{
					DGPLZarabaModel zarabaModel = (DGPLZarabaModel)model;

					// Delegate.Combine appends to the invocation list, so combining the same
					// handler twice makes it fire twice; each combine here needs a matching Remove
					// in UnSetUpModel.
					zarabaModel.DateCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Combine(zarabaModel.DateCallBack, new DPLModel.PLDetailsDelegate(this.DataDate));
				}

				#endregion
			}
			else
			{
				if (model is DGPLZarabaModel)
				{
					DGPLZarabaModel zarabaModel = (DGPLZarabaModel)model;

					// The model for the searched code receives the full set of detail callbacks
					// plus the DayChanged event.
					if (zarabaModel.StockCode == FormStatus.SearchCode)
					{
						#region 動的にメソッドを追加／削除できるロジックで記述

						zarabaModel.DateCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Combine(zarabaModel.DateCallBack, new DPLModel.PLDetailsDelegate(this.DataDate));
						zarabaModel.ContractMonthCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Combine(zarabaModel.ContractMonthCallBack, new DPLModel.PLDetailsDelegate(this.ContractMonth));
						zarabaModel.ClosePriceCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Combine(zarabaModel.ClosePriceCallBack, new DPLModel.PLDetailsDelegate(this.ClosePrice));
						zarabaModel.NetChgCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Combine(zarabaModel.NetChgCallBack, new DPLModel.PLDetailsDelegate(this.NetChg));
						zarabaModel.SellSignCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Combine(zarabaModel.SellSignCallBack, new DPLModel.PLDetailsDelegate(this.SellSign));
						zarabaModel.BuySignCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Combine(zarabaModel.BuySignCallBack, new DPLModel.PLDetailsDelegate(this.BuySign));
						zarabaModel.OpenPriceCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Combine(zarabaModel.OpenPriceCallBack, new DPLModel.PLDetailsDelegate(this.OpenPrice));
						zarabaModel.HighPriceCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Combine(zarabaModel.HighPriceCallBack, new DPLModel.PLDetailsDelegate(this.HighPrice));
						zarabaModel.LowPriceCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Combine(zarabaModel.LowPriceCallBack, new DPLModel.PLDetailsDelegate(this.LowPrice));
						zarabaModel.VolumeCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Combine(zarabaModel.VolumeCallBack, new DPLModel.PLDetailsDelegate(this.Volume));
						zarabaModel.BasePriceCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Combine(zarabaModel.BasePriceCallBack, new DPLModel.PLDetailsDelegate(this.BasePrice));
						zarabaModel.VolumeTotalCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Combine(zarabaModel.VolumeTotalCallBack, new DPLModel.PLDetailsDelegate(this.VolumeTotal));
						zarabaModel.SelfVolumeTotalCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Combine(zarabaModel.SelfVolumeTotalCallBack, new DPLModel.PLDetailsDelegate(this.SelfVolumeTotal));
						zarabaModel.DayChanged += new EventHandler(this.DayChange);

						#endregion
					}
					else if (zarabaModel.StockCode == mExchangeCode && zarabaModel.UnitPastFlg == false)
					{
						#region 動的にメソッドを追加／削除できるロジックで記述

						// A live model (UnitPastFlg false) for mExchangeCode feeds its time and
						// current price to ExchangeTime and ExchangeValue.
						zarabaModel.TimeCallBack = (DPLModel.PLDetailsDelegate)System.Delegate.Combine(zarabaModel.TimeCallBack, new DPLModel.PLDetailsDelegate(this.ExchangeTime));
						zarabaModel.CurrentPriceCallBack = (DPLModel.PLDetailsDelegate)System.Delegate.Combine(zarabaModel.CurrentPriceCallBack, new DPLModel.PLDetailsDelegate(this.ExchangeValue));

						#endregion
					}

					// This is a separate if, not an else: a model whose code equals both
					// mExchangeCode and stockInfo.exchangeCode gets both ExchangeValue and a unit
					// handler on CurrentPriceCallBack; an empty exchangeCode skips it, and
					// UnitPastFlg picks UnitExValue or UnitExPreviousValue.
					if (zarabaModel.StockCode == stockInfo.exchangeCode && stockInfo.exchangeCode != "")
					{
						#region 動的にメソッドを追加／削除できるロジックで記述

						if (zarabaModel.UnitPastFlg == false)
							zarabaModel.CurrentPriceCallBack = (DPLModel.PLDetailsDelegate)System.Delegate.Combine(zarabaModel.CurrentPriceCallBack, new DPLModel.PLDetailsDelegate(this.UnitExValue));
						else
							zarabaModel.CurrentPriceCallBack = (DPLModel.PLDetailsDelegate)System.Delegate.Combine(zarabaModel.CurrentPriceCallBack, new DPLModel.PLDetailsDelegate(this.UnitExPreviousValue));

						#endregion
					}
				}
				else if (model is DGPLBeforePriceModel)
				{
					#region 動的にメソッドを追加／削除できるロジックで記述

					// Any before-price model gets the date, price and volume handlers, with no
					// stock-code check.
					DGPLBeforePriceModel beforePriceModel = (DGPLBeforePriceModel)model;
					beforePriceModel.BeforePriceDateCallBack = (DPLBeforePriceModel.PLDetailsDelegate) System.Delegate.Combine(beforePriceModel.BeforePriceDateCallBack, new DPLBeforePriceModel.PLDetailsDelegate(this.ZenjitsuDate));
					beforePriceModel.BeforePriceCallBack = (DPLBeforePriceModel.PLDetailsDelegate) System.Delegate.Combine(beforePriceModel.BeforePriceCallBack, new DPLBeforePriceModel.PLDetailsDelegate(this.ZenjitsuNe));
					beforePriceModel.BeforeVolumeCallBack = (DPLBeforePriceModel.PLDetailsDelegate) System.Delegate.Combine(beforePriceModel.BeforeVolumeCallBack, new DPLBeforePriceModel.PLDetailsDelegate(this.ZenjitsuVolume));

					#endregion
				}
			}
		}

		/// <summary>
		/// Modelへのコールバックの解除
		/// </summary>
		protected override void UnSetUpModel(DModel model)
		{
			// Mirrors SetUpModel branch for branch; Delegate.Remove with a fresh delegate matches
			// on target and method, so a handler is removed only if this call takes the same
			// branch that added it, which depends on ReqFlg and the codes being unchanged.
			if (ReqFlg == 0)
			{
				#region 動的にメソッドを追加／削除できるロジックで記述

				if (model is DGPLZarabaModel)
				{
					DGPLZarabaModel zarabaModel = (DGPLZarabaModel)model;

					zarabaModel.DateCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Remove(zarabaModel.DateCallBack, new DPLModel.PLDetailsDelegate(this.DataDate));
				}

				#endregion
			}
			else
			{
				if (model is DGPLZarabaModel)
				{
					DGPLZarabaModel zarabaModel = (DGPLZarabaModel)model;

					if (zarabaModel.StockCode == FormStatus.SearchCode)
					{
						#region 動的にメソッドを追加／削除できるロジックで記述

						// Each Remove drops the last matching entry only, so a handler combined
						// twice needs two removals.
						zarabaModel.DateCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Remove(zarabaModel.DateCallBack, new DPLModel.PLDetailsDelegate(this.DataDate));
						zarabaModel.ContractMonthCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Remove(zarabaModel.ContractMonthCallBack, new DPLModel.PLDetailsDelegate(this.ContractMonth));
						zarabaModel.ClosePriceCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Remove(zarabaModel.ClosePriceCallBack, new DPLModel.PLDetailsDelegate(this.ClosePrice));
						zarabaModel.NetChgCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Remove(zarabaModel.NetChgCallBack, new DPLModel.PLDetailsDelegate(this.NetChg));
						zarabaModel.SellSignCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Remove(zarabaModel.SellSignCallBack, new DPLModel.PLDetailsDelegate(this.SellSign));
						zarabaModel.BuySignCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Remove(zarabaModel.BuySignCallBack, new DPLModel.PLDetailsDelegate(this.BuySign));
						zarabaModel.OpenPriceCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Remove(zarabaModel.OpenPriceCallBack, new DPLModel.PLDetailsDelegate(this.OpenPrice));
						zarabaModel.HighPriceCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Remove(zarabaModel.HighPriceCallBack, new DPLModel.PLDetailsDelegate(this.HighPrice));
						zarabaModel.LowPriceCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Remove(zarabaModel.LowPriceCallBack, new DPLModel.PLDetailsDelegate(this.LowPrice));
						zarabaModel.VolumeCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Remove(zarabaModel.VolumeCallBack, new DPLModel.PLDetailsDelegate(this.Volume));
						zarabaModel.BasePriceCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Remove(zarabaModel.BasePriceCallBack, new DPLModel.PLDetailsDelegate(this.BasePrice));
						zarabaModel.VolumeTotalCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Remove(zarabaModel.VolumeTotalCallBack, new DPLModel.PLDetailsDelegate(this.VolumeTotal));
						zarabaModel.SelfVolumeTotalCallBack = (DPLModel.PLDetailsDelegate) System.Delegate.Remove(zarabaModel.SelfVolumeTotalCallBack, new DPLModel.PLDetailsDelegate(this.SelfVolumeTotal));
						// The new EventHandler compares equal to the one added in SetUpModel
						// because it has the same target and method.
						zarabaModel.DayChanged -= new EventHandler(this.DayChange);

						#endregion
					}
					else if (zarabaModel.StockCode == mExchangeCode && zarabaModel.UnitPastFlg == false)
					{
						#region 動的にメソッドを追加／削除できるロジックで記述

						zarabaModel.TimeCallBack = (DPLModel.PLDetailsDelegate)System.Delegate.Remove(zarabaModel.TimeCallBack, new DPLModel.PLDetailsDelegate(this.ExchangeTime));
						zarabaModel.CurrentPriceCallBack = (DPLModel.PLDetailsDelegate)System.Delegate.Remove(zarabaModel.CurrentPriceCallBack, new DPLModel.PLDetailsDelegate(this.ExchangeValue));

						#endregion
					}

					if (zarabaModel.StockCode == stockInfo.exchangeCode && stockInfo.exchangeCode != "")
					{
						#region 動的にメソッドを追加／削除できるロジックで記述

						// UnitPastFlg must have the same value as at setup, or the opposite unit
						// handler is the one searched for.
						if (zarabaModel.UnitPastFlg == false)
							zarabaModel.CurrentPriceCallBack = (DPLModel.PLDetailsDelegate)System.Delegate.Remove(zarabaModel.CurrentPriceCallBack, new DPLModel.PLDetailsDelegate(this.UnitExValue));
						else
							zarabaModel.CurrentPriceCallBack = (DPLModel.PLDetailsDelegate)System.Delegate.Remove(zarabaModel.CurrentPriceCallBack, new DPLModel.PLDetailsDelegate(this.UnitExPreviousValue));

						#endregion
					}
				}
				else if (model is DGPLBeforePriceModel)
				{
					#region 動的にメソッドを追加／削除できるロジックで記述

					// Removes the three before-price handlers added for any DGPLBeforePriceModel.
					DGPLBeforePriceModel beforePriceModel = (DGPLBeforePriceModel)model;
					beforePriceModel.BeforePriceDateCallBack = (DPLBeforePriceModel.PLDetailsDelegate) System.Delegate.Remove(beforePriceModel.BeforePriceDateCallBack, new DPLBeforePriceModel.PLDetailsDelegate(this.ZenjitsuDate));
					beforePriceModel.BeforePriceCallBack = (DPLBeforePriceModel.PLDetailsDelegate) System.Delegate.Remove(beforePriceModel.BeforePriceCallBack, new DPLBeforePriceModel.PLDetailsDelegate(this.ZenjitsuNe));
					beforePriceModel.BeforeVolumeCallBack = (DPLBeforePriceModel.PLDetailsDelegate) System.Delegate.Remove(beforePriceModel.BeforeVolumeCallBack, new DPLBeforePriceModel.PLDetailsDelegate(this.ZenjitsuVolume));

					#endregion
				}
			}
		}

		/// <summary>
		/// ViewのChartメニューを作成する
		/// </summary>
		protected override void ViewChartMenu()
		{
			// Overrides the base with no action, so this view builds no chart menu here.
			return;
		}

		/// <summary>
		/// 拡張チャート
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void Chart_Click(Object sender, System.EventArgs e)
		{
			// 待ちカーソル
			Cursor.Current = Cursors.WaitCursor;

			// 制約
			DConstChartParameter.CONTRACT_TYPE contractType;
			// 限月
			string contractMonth = "";

			// For CONTRACT_NEAR the first month from GetAllContractMonth is taken; the loop breaks
			// on the first element, so count never passes 0, and an empty list leaves
			// contractMonth as "".
			if(((DMenuItemEx)sender).MenuName == CONTRACT_NEAR)
			{
				contractType = DConstChartParameter.CONTRACT_TYPE.NEAR;

				ArrayList contractMonthArray;
				GetAllContractMonth(FormStatus.SearchCode, out contractMonthArray);

				int count = 0;
				foreach(string month in contractMonthArray)
				{
					// 最前限月
					if (count == 0)
					{
						contractMonth = month;
						break;
					}
					count ++;
				}
			}
			else
			{
				// Any other menu item's name is used directly as the designated contract month.
				contractType = DConstChartParameter.CONTRACT_TYPE.DESIGNATE;
				contractMonth = ((DMenuItemEx)sender).MenuName;
			}

			// Builds an MDI, normal-view chart status for the searched code and its menu name,
			// with the code "GKAI" passed as is.
			DPfChartNormalFormStatus chartFormStatus
				= new DPfChartNormalFormStatus(FormStatus.SearchCode, FormStatus.MenuName, "GKAI",
				contractMonth, contractType, new DChartInterface(),
				DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);

			// CreateView can return null; then nothing is shown and no requests start.
			DView view = chartFormStatus.CreateView(this.MdiParent);

			if (view != null)
			{
				// The chart is shown before RequestStart so its requests begin with the window
				// already open, then this view is redrawn.
				view.Show();
				view.RequestStart();
				Refresh();
			}
		}

		/// <summary>
		/// 拡張チャート
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void ViewChart_Click(Object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// リアル日付チェック
		/// </summary>
		/// <returns></returns>
		private bool RealDateChk()
		{
			// Returns true when mCloseDate is on or before the day after PastDate; a blank
			// PastDate gives false, and a parse failure also gives false through the catch.
			bool realFlg = false;

			if (PastDate != null && PastDate.Trim() != "")
			{
				try
				{
					DateTime realDate =
						new System.DateTime(Int32.Parse(PastDate.Substring(0, 4)),
						Int32.Parse(PastDate.Substring(4, 2)),
						Int32.Parse(PastDate.Substring(6, 2)));

					realDate = realDate.AddDays(1);

					if(mCloseDate <= realDate)
					{
						realFlg = true;
					}
				}
				catch
				{
					return false;
				}
			}

			return realFlg;
		}
	}
}
