/*
 * Routes incoming model data into the chart and applies the chart-settings control's events to the
 * form. Each Receive method copies the qualifying entries of an ArrayList into parallel arrays,
 * counts them, and hands the arrays and that count to Chart before calling Reflect. UnSetUpModel
 * detaches those same handlers from each kind of model. Most settings handlers write a control
 * value into the DPfChartFormStatus behind FormStatus, call ChangeChartConfigure, and then either
 * redraw with Chart.Reflect or start a new request. mLastTickTime carries the tick filter from one
 * batch to the next, and a refresh switches the cursor to wait until UpdateEnd restores it.
 */
namespace Dorriren.Profit
{
	using System;

	using System.Collections;



	using System.Windows.Forms;


	using System.Data.OleDb;

	using System.Data;

	using ADODB;

	using Dorriren.Core;

	using Dorriren.Dorrora;

	public partial class DPfChartView : DChartView, IMasterUpdateable, IColorChangeable, IPrintable, ICopyable
	{
		/// <summary>
		/// Detaches this view's handlers, checking the model's type in order so that only the first
		/// matching branch runs. A delegate built from the same method on the same instance matches
		/// the one that was added, so the removal takes effect. Models of any other type are left
		/// unchanged.
		/// </summary>
		protected override void UnSetUpModel(DModel model)
		{
			if (model is DChartTickModel)
			{
				DChartTickModel md = (DChartTickModel)model;

				md.TickCallBack -= new DChartTickModel.TickDetailsDelegate(ReceiveTick);

				md.OnReverseTimerCallBack -= new DChartTickModel.OnReverseTimerDelegate(OnReverseTimer);
			}
			else if (model is DChartFourPriceModel)
			{
				DChartFourPriceModel md = (DChartFourPriceModel)model;

				md.FourPriceCallBack -= new DChartFourPriceModel.FourPriceDatasDelegate(ReceiveFourPrice);

				md.OnReverseTimerCallBack -= new DChartFourPriceModel.OnReverseTimerDelegate(OnReverseTimer);
			}
			else if (model is DChartInnerFactorModel)
			{
				DChartInnerFactorModel md = (DChartInnerFactorModel)model;

				md.InnerFactorCallBack -= new DChartInnerFactorModel.InnerFactorDetailsDelegate(ReceiveInnerFactor);

				md.OnReverseTimerCallBack -= new DChartInnerFactorModel.OnReverseTimerDelegate(OnReverseTimer);
			}
			else if (model is DGPLZarabaModel)
			{
				DGPLZarabaModel md = (DGPLZarabaModel)model;

				// The intraday model is detached from CurrentPriceCallBack, while the model below
				// uses CurrentPriceCallBack11; both feed ReceiveExchange.
				md.CurrentPriceCallBack -= new DPLModel.PLDetailsDelegate(ReceiveExchange);
			}
			else if (model is DGPLItayoseModel)
			{
				DGPLItayoseModel md = (DGPLItayoseModel)model;

				md.CurrentPriceCallBack11 -= new DPLModel.PLDetailsDelegate(ReceiveExchange);
			}
		}

		/// <summary>
		/// Nothing is prepared when an update starts; all per-update work happens in the Receive
		/// methods and in UpdateEnd.
		/// </summary>
		public override void UpdateBegin(DModel model)
		{
		}

		/// <summary>
		/// Each array is sized to the whole batch, but only the first Cnt slots are filled. Cnt is
		/// passed along so the chart reads only that filled prefix.
		/// </summary>
		public void ReceiveTick(int contractMonth, ArrayList tickDetails)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			short Term = (short)tickDetails.Count;

			short Cnt = 0;

			int[] ContractMonth = new int[Term];

			int[] OccurDate = new int[Term];

			int[] OccurTime = new int[Term];

			double[] ClosingPrice = new double[Term];

			double[] MatchVolume = new double[Term];

			DateTime recvTime;

			// recvTime ends as the time of the last kept tick in list order. It is committed to
			// mLastTickTime only when at least one tick was kept.
			recvTime = mLastTickTime;

			// Wait limits the switch to the wait cursor to the first refresh entry that finds the
			// default cursor. UpdateEnd restores the default cursor later.
			bool Wait = true;

			Dorriren.Core.DConstChartParameter.FOUR_PRICE_TYPE AshiType = GetAshiType();

			for (int i = 0; i < Term; i++)
			{
				if (tickDetails[i] is DChartTickModel.DTickDetail)
				{
					DChartTickModel.DTickDetail data = (DChartTickModel.DTickDetail)tickDetails[i];

					// Under the SETSU1 foot type, entries flagged "F" are kept. Under every other
					// foot type they are dropped.
					if (AshiType != Dorriren.Core.DConstChartParameter.FOUR_PRICE_TYPE.SETSU1)
					{
						if (data.ClosingFlag.Trim() == "F") // 統計.終値フラグ.Ｆ = 確報終値
						{
							continue;
						}
					}

					DateTime tickTime = DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime);

					// The comparison is strict, so a tick equal to the last kept time passes. For
					// example, with mLastTickTime at 10:00:05, a tick at 10:00:03 is skipped and
					// one at 10:00:05 is kept again.
					if (mLastTickTime > tickTime)
					{
						continue;
					}

					if (Wait && data.RefreshFlag)
					{
						if (this.Cursor == System.Windows.Forms.Cursors.Default)
						{
							this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

							Wait = false;
						}
					}

					ContractMonth[Cnt] = contractMonth;

					OccurDate[Cnt] = (int)data.OccurDate;

					OccurTime[Cnt] = (int)data.OccurTime;

					ClosingPrice[Cnt] = data.ClosingPrice;

					if (status.ContractType == Dorriren.Core.DConstChartParameter.CONTRACT_TYPE.NEAR || status.ContractType == Dorriren.Core.DConstChartParameter.CONTRACT_TYPE.FAR)
					{
						// 中限・遠限は建玉数を加算する
						MatchVolume[Cnt] = data.TotalVolume;
					}
					else
					{
						// Contract types other than NEAR and FAR plot the matched volume of each
						// tick.
						MatchVolume[Cnt] = data.MatchVolume;
					}

					recvTime = tickTime;
					Cnt++;
				}
			}

			// If nothing was kept, the chart and mLastTickTime are both left untouched.
			if (Cnt == 0)
				return;

			// The time is stored before the chart call, so the next batch is filtered against this
			// one.
			mLastTickTime = recvTime;

			Chart.SetRealData(ref ContractMonth, ref OccurDate, ref OccurTime, ref ClosingPrice, ref MatchVolume, Cnt);

			Chart.Reflect();
		}

		/// <summary>
		/// Unlike ReceiveTick, this method returns early on an empty list. It also filters by
		/// display period instead of by time.
		/// </summary>
		public void ReceiveFourPrice(DChartFourPriceModel model, ArrayList fourPriceDatas)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			short Term = (short)fourPriceDatas.Count;

			if (Term <= 0)
				return;

			short Cnt = 0;

			int[] ContractMonth = new int[Term];

			int[] OccurDate = new int[Term];

			int[] OccurTime = new int[Term];

			int[] DataDate = new int[Term];

			int[] DataTime = new int[Term];

			int[] UpdateDate = new int[Term];

			int[] UpdateTime = new int[Term];

			double[] OpeningPrice = new double[Term];

			double[] HighestPrice = new double[Term];

			double[] LowestPrice = new double[Term];

			double[] ClosingPrice = new double[Term];

			string[] OpeningFlag = new string[Term];

			string[] HighestFlag = new string[Term];

			string[] LowestFlag = new string[Term];

			string[] ClosingFlag = new string[Term];

			double[] MatchVolume = new double[Term];

			int[] YusenPrice = new int[Term];

			string stockCode = "";

			bool Wait = true;
			// Both period strings are parsed even when DisplayPriodMode is off. After their
			// slashes are removed they must be numeric, or Convert.ToInt32 throws. The resulting
			// integers are compared with OccurDate, so both must use the same digit layout.
			string startDate = status.DisplayPriodStart;
			startDate = startDate.Replace("/", "");
			int start = Convert.ToInt32(startDate);
			string endDate = status.DisplayPriodEnd;
			endDate = endDate.Replace("/", "");
			int end = Convert.ToInt32(endDate);

			for (int i = 0; i < Term; i++)
			{
				if (fourPriceDatas[i] is DChartFourPriceData)
				{
					DChartFourPriceData data = (DChartFourPriceData)fourPriceDatas[i];

					if (Wait && data.RefreshFlag)
					{
						if (this.Cursor == System.Windows.Forms.Cursors.Default)
						{
							this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

							Wait = false;
						}
					}

					if (status.DisplayPriodMode)
					{
						int oc = (int)data.OccurDate;
						// The range is inclusive: an entry is kept when start <= OccurDate <= end.
						if (oc < start) continue;
						if (end < oc) continue;
					}

					ContractMonth[Cnt] = (int)data.ContractMonth;

					OccurDate[Cnt] = (int)data.OccurDate;

					OccurTime[Cnt] = (int)data.OccurTime;

					DataDate[Cnt] = (int)data.DataDate;

					DataTime[Cnt] = (int)data.DataTime;

					// The DateTime is packed into digit groups as Year*10000 + Month*100 + Day,
					// and the time below is packed the same way. For example, 14:05:09 becomes
					// 14*10000 + 5*100 + 9 = 140509.
					UpdateDate[Cnt] = data.UpdateTime.Year * 10000 + data.UpdateTime.Month * 100 + data.UpdateTime.Day;

					UpdateTime[Cnt] = data.UpdateTime.Hour * 10000 + data.UpdateTime.Minute * 100 + data.UpdateTime.Second;

					OpeningPrice[Cnt] = data.OpeningPrice;

					HighestPrice[Cnt] = data.HighestPrice;

					LowestPrice[Cnt] = data.LowestPrice;

					ClosingPrice[Cnt] = data.ClosingPrice;

					OpeningFlag[Cnt] = data.OpeningFlag;

					HighestFlag[Cnt] = data.HighestFlag;

					LowestFlag[Cnt] = data.LowestFlag;

					ClosingFlag[Cnt] = data.ClosingFlag;

					MatchVolume[Cnt] = data.MatchVolume;

					// Only the stock code of the last kept entry survives, and that single code is
					// sent for the whole batch.
					stockCode = data.StockCode;

					// The value comes from the virtual hook below; the base class yields 0 for
					// every entry.
					YusenPrice[Cnt] = this.GetSayaTarget(model, data);

					Cnt++;
				}
			}

			if (Cnt == 0)
				return;

			// The argument order differs from the order the arrays were filled in. DataDate and
			// DataTime come before the prices, and OccurDate, OccurTime, UpdateDate and UpdateTime
			// come after the volume. Keep the positions aligned with SetRealFourPriceData2 when
			// editing.
			Chart.SetRealFourPriceData2(ref ContractMonth, ref DataDate, ref DataTime, ref OpeningPrice, ref HighestPrice, ref LowestPrice, ref ClosingPrice, ref OpeningFlag, ref HighestFlag, ref LowestFlag, ref ClosingFlag, ref MatchVolume, ref OccurDate, ref OccurTime, ref UpdateDate, ref UpdateTime, Cnt, stockCode, ref YusenPrice);

			Chart.Reflect();
		}
		/// <summary>
		/// Hook that subclasses can override to supply a per-entry value for SetRealFourPriceData2;
		/// this base version returns 0.
		/// </summary>
		protected virtual int GetSayaTarget(DChartFourPriceModel model, DChartFourPriceData data)
		{
			return 0;
		}
		/// <summary>
		/// Unlike the other Receive methods, this one applies no time or period filter and does not
		/// touch the cursor. An empty list yields zero-length arrays, and the method then returns
		/// at the Cnt check.
		/// </summary>
		public void ReceiveInnerFactor(int contractMonth, ArrayList innerFactorDatas)
		{
			short Term = (short)innerFactorDatas.Count;

			short Cnt = 0;

			int[] ContractMonth = new int[Term];

			int[] DataDate = new int[Term];

			int[] DataTime = new int[Term];

			int[] UpdateDate = new int[Term];

			int[] UpdateTime = new int[Term];

			double[] MatchVolume = new double[Term];

			double[] TrendItems = new double[Term];

			double[] SelfSale = new double[Term];

			double[] SelfBuy = new double[Term];

			double[] StoreSale = new double[Term];

			double[] StoreBuy = new double[Term];

			System.DateTime[] UpdateTimes = new System.DateTime[Term];

			string strStockCode = "";

			for (int i = 0; i < Term; i++)
				if (innerFactorDatas[i] is DChartInnerFactorData)
				{
					Dorriren.Core.DChartInnerFactorData data = (Dorriren.Core.DChartInnerFactorData)innerFactorDatas[i];

					// The data's occur date and time fill the DataDate and DataTime arrays, and
					// its data date and time fill UpdateDate and UpdateTime. This matches the
					// parameter positions used in the SetRealInnerFactorData call below.
					ContractMonth[Cnt] = (int)data.ContractMonth;

					DataDate[Cnt] = (int)data.OccurDate;

					DataTime[Cnt] = (int)data.OccurTime;

					UpdateDate[Cnt] = (int)data.DataDate;

					UpdateTime[Cnt] = (int)data.DataTime;

					// Each value is cast to int before it is stored as a double, so any fractional
					// part is dropped. For example, 12.7 would become 12.
					MatchVolume[Cnt] = (int)data.MatchVolume;

					TrendItems[Cnt] = (int)data.TrendItems;

					SelfSale[Cnt] = (int)data.SelfSale;

					SelfBuy[Cnt] = (int)data.SelfBuy;

					StoreSale[Cnt] = (int)data.StoreSale;

					StoreBuy[Cnt] = (int)data.StoreBuy;

					UpdateTimes[Cnt] = data.UpdateTime;
					strStockCode = data.StockCode;

					Cnt++;
				}

			if (Cnt == 0)
				return;

			Chart.SetRealInnerFactorData(ref ContractMonth, ref UpdateDate, ref UpdateTime, ref MatchVolume, ref TrendItems, ref SelfSale, ref SelfBuy, ref StoreSale, ref StoreBuy, ref DataDate, ref DataTime, Cnt, strStockCode);

			Chart.Reflect();
		}
		/// <summary>
		/// The sender must be a DPLModel, or the cast throws. The pending exchange request for that
		/// stock code is removed first, and then d.Val is applied as the unit magnification for the
		/// code.
		/// </summary>
		public void ReceiveExchange(object sender, DPLModel.DPLDetails d)
		{
			DPLModel property = (DPLModel)sender;

			RemoveRequestContext(CreateExchangeRequestContext(property.StockCode));

			SetUnitMagnification(property.StockCode, d.Val);
		}

		/// <summary>
		/// 取得結果をフォームに反映する
		/// </summary>
		public override void UpdateEnd(DModel model)
		{
			// Price-list models need no redraw here, because ReceiveExchange has already applied
			// their result.
			if (model is DPLModel)
			{
			}
			else
			{
				// Any exception from the redraw, the DrawEnd subscription or the cursor reset is
				// swallowed, so it does not reach the caller that ends the update.
				try
				{
					Chart.Reflect();
					Chart.DrawEnd += new AxEvvaNix._IChartEvents_DrawEndEventHandler(Chart_DrawEnd_UpdateEnd);
					
					// This undoes the wait cursor that the Receive methods set when refresh data
					// arrived.
					if (this.Cursor != System.Windows.Forms.Cursors.Default)
						this.Cursor = System.Windows.Forms.Cursors.Default;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// The chart is repositioned only while mFirstFlag is set, but the labels are repositioned
		/// on every resize.
		/// </summary>
		protected void Form_SizeChanged(object sender, System.EventArgs e)
		{
			if (mFirstFlag)
				SetChartLocation();
			SetLabelLocation();
		}

		/// <summary>
		/// Flips ControlView, applies the new tab state, and then recomputes the chart position.
		/// </summary>
		protected void TabControlChart_Click(object sender, System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			if (status.ControlView == false)
				status.ControlView = true;
			else
				status.ControlView = false;

			TabControlChartState();

			SetChartLocation();
		}
		protected virtual void ChartSettingCntrol_StockMenuClick(object sender,System.EventArgs e)
		{
		}
		/// <summary>
		/// The chart's current foot type is compared before the status and the configuration
		/// change. A different foot type triggers a new request through RequestChange_NOPL, while
		/// an unchanged one only redraws.
		/// </summary>
		protected virtual void ChartSettingCntrol_AshiChanged(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			bool bRet = false;
			Dorriren.Core.DConstChartParameter.FOUR_PRICE_TYPE AshiType = GetAshiType();

			if (Chart.FourPriceTypeEx != (System.Int16)AshiType)
				bRet = true;
			status.FourPriceType = AshiType;

			ChangeChartConfigure();

			if (bRet)
				RequestChange_NOPL();
			else
				Chart.Reflect();
		}
		/// <summary>
		/// A chart-type change reuses the data already loaded and only reconfigures and redraws.
		/// </summary>
		protected virtual void ChartSettingCntrol_ChartTypeChanged(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			status.ChartType = GetChartType();

			ChangeChartConfigure();
			Chart.Reflect();
		}
		/// <summary>
		/// Recomputes the horizontal scroll window for a new Term so that the right edge of the
		/// visible range stays put. The typed Term is stored only when TermInputChk is set, but the
		/// chart is reconfigured either way.
		/// </summary>
		protected virtual void ChartSettingCntrol_TermChanged(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;
			if (mChartInterfaceCntrol.TermInputChk)
			{
				status.Term = mChartInterfaceCntrol.Term;
			}
			ChangeChartConfigure();
			int iMaxScroll = mHorizontalScrollBar.Value;
			int iLarge = mHorizontalScrollBar.LargeChange;
			// If the bar's maximum drifted from mMaxHScrollBar, it is reset, the chart's scroll
			// state is reinitialised, and the position jumps to the last page.
			if (mHorizontalScrollBar.Maximum != mMaxHScrollBar)
			{
				mHorizontalScrollBar.Maximum = mMaxHScrollBar;
				Chart.HScrollInit();
				iMaxScroll = (mHorizontalScrollBar.Maximum - mHorizontalScrollBar.LargeChange) + 1;
				Chart.Reflect();
			}
			mHorizontalScrollBar.LargeChange = (int)Chart.Term;
			// When there are fewer bars than Term, the maximum becomes Term-1, so all the data
			// fits on one page.
			if (mChartCount < Chart.Term)
				mHorizontalScrollBar.Maximum = Chart.Term - 1;
			else
				mHorizontalScrollBar.Maximum = mChartCount - 1;

			// This keeps the right edge fixed. For example, with Value 50, an old LargeChange of
			// 100, a new Term of 60 and a maximum of 499: 50+100-60 = 90, so the window 90..149
			// ends where 50..149 did. The clamp below then limits the start to
			// Maximum-LargeChange+1.
			iMaxScroll = iMaxScroll + iLarge - mHorizontalScrollBar.LargeChange;
			if (iMaxScroll < 0) iMaxScroll = 0;
			if ((iMaxScroll + mHorizontalScrollBar.LargeChange) > mHorizontalScrollBar.Maximum)
				iMaxScroll = (mHorizontalScrollBar.Maximum - mHorizontalScrollBar.LargeChange) + 1;
			mHorizontalScrollBar.Value = iMaxScroll;
			Chart.Reflect();
		}
		/// <summary>
		/// Each CheckedChanged handler only records the new value in the status; the matching Click
		/// handler applies it.
		/// </summary>
		protected void ChartSettingCntrol_DateViewCheckedChanged(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			status.DateMode = mChartInterfaceCntrol.DateView;
		}
		protected void ChartSettingCntrol_DateViewClick(object sender,System.EventArgs e)
		{
			ChangeChartConfigure();
			Chart.Reflect();
		}
		protected void ChartSettingCntrol_TrendLineClick(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			status.TrendLineMode = mChartInterfaceCntrol.TrendLine;
			ChangeChartConfigure();
			Chart.Reflect();
		}
		protected void ChartSettingCntrol_RealModeCheckedChanged(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			status.RealMode = mChartInterfaceCntrol.RealMode;
			// The last-receive label is reset to its not-received text, except in PL mode.
			if (PLFlg == false)
				mLastRecvTimeLabel.Text = "未受信";
		}
		/// <summary>
		/// Existing chart data is cleared before the new request starts.
		/// </summary>
		protected void ChartSettingCntrol_RealModeClick(object sender,System.EventArgs e)
		{
			ChangeChartConfigure();
			Chart.ResetData();
			RequestChange_NOPL();
		}

		protected void ChartSettingCntrol_UnitModeCheckedChanged(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;
			
			status.UnitMode = mChartInterfaceCntrol.UnitMode;
			
			SetScaleMode();
		}
		/// <summary>
		/// Both exchange values are reset before switching. mUnitModeRequest is true only for the
		/// duration of RequestStart, so only that request sees it. Turning unit mode off applies an
		/// empty code with "0".
		/// </summary>
		protected void ChartSettingCntrol_UnitModeClick(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			mExchange = "0";
			mExchange2 = "0";

			if (mChartInterfaceCntrol.UnitMode)
			{
				mUnitModeRequest = true;
				RequestStart();
				mUnitModeRequest = false;
			}
			else
			{
				mUnitModeRequest = false;
				SetUnitMagnification("", "0");
			}
		}
		protected void ChartSettingCntrol_SimModeCheckedChanged(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			status.SimulationParameter.SimMode = mChartInterfaceCntrol.SimMode;
		}
		protected void ChartSettingCntrol_SimModeClick(object sender,System.EventArgs e)
		{
			ChangeChartConfigure();
			Chart.Reflect();
		}
		/// <summary>
		/// The status and mChart are both updated, and then mChart redraws.
		/// </summary>
		protected void ChartSettingCntrol_ExplanatoryCheckedChanged(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			status.ExplanatoryMode = mChartInterfaceCntrol.ExplanatoryMode;

			mChart.ExplanatoryMode = mChartInterfaceCntrol.ExplanatoryMode;

			mChart.Reflect();
		}

		protected void ChartSettingCntrol_CommentModeCheckedChanged(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			status.CommentMode = mChartInterfaceCntrol.CommentMode;

			mChart.CommentMode = mChartInterfaceCntrol.CommentMode;

			mChart.Reflect();
		}

		/// <summary>
		/// The vertical scroll bar follows AutoTopBottomPriceGrid. This handler uses RequestChange,
		/// not the _NOPL variant used elsewhere.
		/// </summary>
		protected void ChartSettingCntrol_ReloadClick(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			this.VerticalScrollBar.Visible = status.AutoTopBottomPriceGrid;
	
			ChangeChartConfigure();
			RequestChange();
		}
		/// <summary>
		/// Shows the alert settings modally and ignores the dialog result.
		/// </summary>
		protected void ChartSettingCntrol_AlartClick(object sender,System.EventArgs e)
		{
			DPfChartAlertSet set = new DPfChartAlertSet ();
			
			set.ShowDialog();
		}

		/// <summary>
		/// Nothing happens when ChartPlusParameter is null. The colour scheme is reapplied whether
		/// the dialog is accepted or cancelled.
		/// </summary>
		protected virtual void ChartSettingCntrol_ChartPlusClick(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			if (status.ChartPlusParameter == null)
				return;

			DPfCChartPlusMenu2 chartPlusMenu = new DPfCChartPlusMenu2(status);
			
			if(chartPlusMenu.ShowDialog() == DialogResult.OK)
			{
				status.ChartPlusParameter.ChartType = chartPlusMenu.ChartPlusType;
				status.ChartPlusParameter.Item = chartPlusMenu.ChartPlusParam;
				SetChartPlusProperty();
				Chart.Reflect();
			}
			chartPlusMenu = null;
			ColorChange(mSetClr);
		}
		/// <summary>
		/// Returns early unless both indicator parameters exist. On OK, the code compares the old
		/// and new indicator types, where a type at or above KAIJIKEI counts as inner-factor.
		/// bInnerFactorIndicatorFlg1 records whether the old setup used inner-factor types.
		/// bInnerFactorIndicatorFlg2 means inner-factor data is newly needed, and
		/// bInnerFactorRequestFlg means it is no longer needed.
		/// </summary>
		protected virtual void ChartSettingCntrol_IndicatorClick(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;

			if ((status.IndicatorParameter1 == null) || (status.IndicatorParameter2 == null))
				return;

			DPfCIndicatorMenu indicatorMenu = new DPfCIndicatorMenu(Chart.ScreenType,status);
			if(indicatorMenu.ShowDialog() == DialogResult.OK)
			{
				bool bInnerFactorIndicatorFlg1 = false;
				bool bInnerFactorIndicatorFlg2 = false;
				bool bInnerFactorRequestFlg = false;
				Dorriren.Core.DRequestContext innerFactorRc = null;

				if ((status.IndicatorParameter1.ChartType >= Dorriren.Core.DConstChartParameter.CHART_TYPE.KAIJIKEI) || (status.IndicatorParameter2.ChartType >= Dorriren.Core.DConstChartParameter.CHART_TYPE.KAIJIKEI))
					bInnerFactorIndicatorFlg1 = true;

				// ScreenType becomes 2 when the second pane is set, 1 when only the first is, and
				// 0 otherwise. For example, with old types below KAIJIKEI, a new type1 at KAIJIKEI
				// and type2 NONE, ScreenType is 1, Flg1 is false and type1 changed, so Flg2 is set
				// and a request starts.
				if (indicatorMenu.IndicatorViewType2 > Dorriren.Core.DConstChartParameter.CHART_TYPE.NONE)
				{
					status.ScreenType = 2;

					if ((status.IndicatorParameter1.ChartType != indicatorMenu.IndicatorViewType1) || (status.IndicatorParameter2.ChartType != indicatorMenu.IndicatorViewType2))
					{
						if ((indicatorMenu.IndicatorViewType1 >= Dorriren.Core.DConstChartParameter.CHART_TYPE.KAIJIKEI) || (indicatorMenu.IndicatorViewType2 >= Dorriren.Core.DConstChartParameter.CHART_TYPE.KAIJIKEI))
						{
							if (bInnerFactorIndicatorFlg1 == false)
								bInnerFactorIndicatorFlg2 = true;
						}
						else
						{
							if (bInnerFactorIndicatorFlg1)
								bInnerFactorRequestFlg = true;
						}
					}
				}
				else if (indicatorMenu.IndicatorViewType1 > Dorriren.Core.DConstChartParameter.CHART_TYPE.NONE)
				{
					status.ScreenType = 1;
					
					if (status.IndicatorParameter1.ChartType != indicatorMenu.IndicatorViewType1)
					{
						if (indicatorMenu.IndicatorViewType1 >= Dorriren.Core.DConstChartParameter.CHART_TYPE.KAIJIKEI)
						{
							if(bInnerFactorIndicatorFlg1 == false)
								bInnerFactorIndicatorFlg2 = true;
						}
						else
						{
							if (bInnerFactorIndicatorFlg1)
								bInnerFactorRequestFlg = true;
						}
					}
				}
				else
				{
					status.ScreenType = 0;

					if (bInnerFactorIndicatorFlg1)
						bInnerFactorRequestFlg = true;
				}

				// The new types and parameters are written before ChangeChartConfigure runs, so
				// the reconfiguration uses them.
				status.IndicatorParameter1.ChartType = indicatorMenu.IndicatorViewType1;
				status.IndicatorParameter2.ChartType = indicatorMenu.IndicatorViewType2;
				
				status.IndicatorParameter1.Item = indicatorMenu.Indicator1Param;
				status.IndicatorParameter2.Item = indicatorMenu.Indicator2Param;

				ChangeChartConfigure();

				if (bInnerFactorRequestFlg)
				{
					// Builds a context from the current status fields and passes it to
					// RemoveRequestContext, which drops the inner-factor request that is no longer
					// needed.
					innerFactorRc = CreateInnerFactorRequestContext(status.SearchCode, status.ContractMonth, status.ContractType, true, false, status.DisplayPriodMode, status.DisplayPriodStart, status.DisplayPriodEnd);
					RemoveRequestContext(innerFactorRc);
				}
				else if (bInnerFactorIndicatorFlg2)
				{
					// InnerFactorRequest is raised only while RequestStart runs, in the same way
					// as mUnitModeRequest.
					InnerFactorRequest = true;
		
					RequestStart();

					InnerFactorRequest = false;
				}
				else
				{
					Chart.Reflect();
				}
			}
			ColorChange(mSetClr);
		}
		protected virtual void ChartSettingCntrol_ScaleClick(object sender,System.EventArgs e)
		{
		}

		/// <summary>
		/// Shows the chart's current data in a list dialog, with the wait cursor on while the data
		/// is gathered. Chart.Execute must return an ADODB.Recordset or null. A null recordset and
		/// an empty table both lead to the same no-data warning.
		/// </summary>
		protected virtual void ChartSettingCntrol_DataListClick(object sender,System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;
			System.Data.OleDb.OleDbDataAdapter adapter = new OleDbDataAdapter();
			System.Data.DataSet records = new DataSet();
			ADODB.Recordset record = (ADODB.Recordset)Chart.Execute();
			if (record != null)
			{
				// Precision and NumericScale are read from the recordset fields before Fill. They
				// are then attached to the columns by index, which assumes column i corresponds to
				// field i.
				int fieldCount = record.Fields.Count;
				int[] precision = new int[fieldCount];
				int[] numericScale = new int[fieldCount];
				for (int i = 0; i < fieldCount; i++)
				{
					numericScale[i] = record.Fields[i].NumericScale;
					precision[i] = record.Fields[i].Precision;
				}

				adapter.Fill(records, record, "chartdata");

				if (records.Tables["chartdata"].Rows.Count != 0)
				{
					for (int i = 0; i < fieldCount; i++)
					{
						DataColumn column = records.Tables["chartdata"].Columns[i];
						column.ExtendedProperties.Add("Precision", precision[i]);
						column.ExtendedProperties.Add("NumericScale", numericScale[i]);
					}
					DPfCDataList dataList = new DPfCDataList();
					dataList.ChartType = Chart.ChartType;
					dataList.DataSource = records;
					dataList.ChStatus = status;
					dataList.ChartHeaderStr = getNowSettingString(false);
					dataList.RefreshList();
					dataList.FormResize(this,null);
					dataList.ShowDialog();
					dataList.Dispose();
				}
				else
					MessageBox.Show(this,"データ一覧:\nデータがありません",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			else
				MessageBox.Show(this,"データ一覧:\nデータがありません",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
		/// <summary>
		/// Loads the chart's current simulation settings into the status so the dialog opens with
		/// them. LossCutParam must hold at least two elements for the out arguments. On OK, the
		/// settings are read back from the status and pushed to the chart with the same type and
		/// slot numbers.
		/// </summary>
		protected virtual void ChartSettingCntrol_SimConfigClick(object sender,System.EventArgs e)
		{
			DPfChartFormStatus status = (DPfChartFormStatus)FormStatus;
			short iLossCutType = status.SimulationParameter.LossCutType;
			float[] fLossCutParam = status.SimulationParameter.LossCutParam;
			bool bDivideFlag = status.SimulationParameter.DivideFlag;
			float fDividePercent = status.SimulationParameter.DividePercent;

			status.SimulationParameter.SimConfigSma = Chart.GetSimType((short)5,(short)2);
			status.SimulationParameter.SimConfigIchimoku = Chart.GetSimType((short)6,(short)2);

			Chart.GetSimParameter(out iLossCutType, out fLossCutParam[0], out fLossCutParam[1]);
			Chart.GetSimDivide(out bDivideFlag, out fDividePercent);

			status.SimulationParameter.LossCutType = iLossCutType;
			status.SimulationParameter.LossCutParam = fLossCutParam; 
			status.SimulationParameter.DivideFlag = bDivideFlag;
			status.SimulationParameter.DividePercent = fDividePercent;

			DPfCSimConfigMenu simConfigMenu = new DPfCSimConfigMenu(status);
			if (simConfigMenu.ShowDialog() == DialogResult.OK)
			{
				Chart.PutSimType((short)5, (short)2, status.SimulationParameter.SimConfigSma);
				Chart.PutSimType((short)6, (short)2, status.SimulationParameter.SimConfigIchimoku);

				Chart.PutSimParameter(status.SimulationParameter.LossCutType, status.SimulationParameter.LossCutParam[0], status.SimulationParameter.LossCutParam[1]);
				Chart.PutSimDivide(status.SimulationParameter.DivideFlag, status.SimulationParameter.DividePercent);

				Chart.Reflect();
			}
			simConfigMenu = null;
		}
	}
}
