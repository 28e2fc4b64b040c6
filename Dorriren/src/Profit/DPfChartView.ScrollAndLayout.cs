/*
 * Runs the chart simulation and shows its results, reacts to the scroll bars and to the chart's
 * draw-end event, and lays out the chart, scroll bars and last-price labels. The simulation
 * handler gets a section from a selection menu and runs the chart simulation. It copies the
 * recordset into a DataSet along with column precision, pulls tick or four-price arrays from the
 * chart, and passes all of it with indicator parameters to a result list. The draw-end handler
 * sizes the scroll bars from the chart's row count, term and price limits, fills the last-price
 * labels, and then unsubscribes itself. Each scroll handler passes the gap between the bar's
 * current and new value to the chart and then calls Chart.Reflect. SetHorizontalScrollBar stores
 * mMaxHScrollBar, and the horizontal scroll handler reads it back.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	public partial class DPfChartView : DChartView, IMasterUpdateable, IColorChangeable, IPrintable, ICopyable
	{
		#region event handler

		#region システム設定
		/// <summary>
		/// The wait cursor is set first and reset to Default on every exit path, including when the
		/// selection dialog is cancelled.
		/// </summary>
		protected virtual void ChartSettingCntrol_SimResultClick(object sender, EventArgs e)
		{
			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			DPfChartFormStatus tpfsChartFormStatus = (DPfChartFormStatus)this.FormStatus;


			OleDbDataAdapter oleDBAdapter = new OleDbDataAdapter();
			DataSet DataStore = new DataSet();
			// The menu is shown modally only when DlgShowFlg is set; otherwise btnOK_Click is
			// called directly, so SimSection is read without any user input.
			DPfCSimSelectMenu tpfcSimSelectMenu = new DPfCSimSelectMenu(tpfsChartFormStatus);

			if (tpfcSimSelectMenu.DlgShowFlg)
			{
				if (tpfcSimSelectMenu.ShowDialog() != DialogResult.OK)
				{
					Cursor = System.Windows.Forms.Cursors.Default;
					return;
				}
			}
			else
			{
				tpfcSimSelectMenu.btnOK_Click();
			}

			DConstChartParameter.SECTION Section = tpfcSimSelectMenu.SimSection;
			// A null recordset and a recordset that fills no rows both end in the same no-data
			// warning box.
			ADODB.Recordset RecSet = (ADODB.Recordset)Chart.ExecuteSim((short)Section);
			if (RecSet != null)
			{
				// DataColumn has no precision or scale of its own, so these values are read from
				// the ADODB fields here and attached below as extended properties named Precision
				// and NumericScale, matched to columns by index.
				int fldCnt = RecSet.Fields.Count;
				int[] precision = new int[fldCnt];
				int[] numericScale = new int[fldCnt];
				for (int Cnt = 0; Cnt < fldCnt; Cnt++)
				{
					numericScale[Cnt] = RecSet.Fields[Cnt].NumericScale;
					precision[Cnt] = RecSet.Fields[Cnt].Precision;
				}

				oleDBAdapter.Fill(DataStore, RecSet, "chartdata");
				if (DataStore.Tables["chartdata"].Rows.Count != 0)
				{
					for (int Cnt = 0; Cnt < fldCnt; Cnt++)
					{
						// Assumes the filled table has at least fldCnt columns, in the same order
						// as the recordset fields.
						DataColumn dtc = DataStore.Tables["chartdata"].Columns[Cnt];
						dtc.ExtendedProperties.Add("Precision", precision[Cnt]);
						dtc.ExtendedProperties.Add("NumericScale", numericScale[Cnt]);
					}

					DPfCSimResultList simUI = new DPfCSimResultList(tpfsChartFormStatus);
					simUI.ChartType = this.Chart.ChartType;

					simUI.AshiType = GetAshiType();
					simUI.DataSource = DataStore;
					// In tick mode each point is a single price, so open, high, low and close all
					// receive the same tick value, and the tick's own date and time double as the
					// occurrence date and time.
					if (GetAshiType() == DConstChartParameter.FOUR_PRICE_TYPE.TICK)
					{
						int ContractMonth = tpfsChartFormStatus.ContractMonthInt32;
						int[] aryContractMonth, lDate, lTime;
						double[] dTickValue;
						double[] lVolume;
						short pRetCount;

						// The tick arrays are parallel, and pRetCount bounds how many entries are
						// read from each.
						Chart.GetTickData(ContractMonth,
						out aryContractMonth, out lDate,
						out lTime, out dTickValue, out lVolume, out pRetCount);

						for (int i = 0; i < pRetCount; i++)
						{
							DPfCSimResultList.FourPriceData fourPriceData = new DPfCSimResultList.FourPriceData();
							fourPriceData.contractMonth = aryContractMonth[i];
							fourPriceData.dd = lDate[i];
							// A negative time is stored as 0 in tt while OccTime keeps the raw
							// value; for example, lTime -1 gives tt 0 and OccTime -1.
							if (lTime[i] < 0)
								fourPriceData.tt = 0;
							else
								fourPriceData.tt = lTime[i];
							fourPriceData.OpeningPrice = dTickValue[i];
							fourPriceData.HighPrice = dTickValue[i];
							fourPriceData.LowPrice = dTickValue[i];
							fourPriceData.ClosingPrice = dTickValue[i];
							fourPriceData.volume = lVolume[i];
							fourPriceData.OccDate = lDate[i];
							fourPriceData.OccTime = lTime[i];
							simUI.FourPriceDataArray.Add(fourPriceData);
						}
					}
					else
					{
						int[] aryContractMonth, lDate, lTime;
						double[] dOpeningPrice, dHigPrice, dLowPrice, dClosingPrice;
						double[] lVolume;
						int[] lOccDate, lOccTime;
						short pRetCount;
						// Unlike the tick branch, this call returns separate occurrence date and
						// time arrays, and those fill OccDate and OccTime.
						Chart.GetFourPriceData(0,
						out aryContractMonth, out lDate, out lTime,
						out dOpeningPrice, out dHigPrice, out dLowPrice,
						out dClosingPrice, out lVolume, out lOccDate, out lOccTime, out pRetCount);
						for (int i = 0; i < pRetCount; i++)
						{
							DPfCSimResultList.FourPriceData fourPriceData = new DPfCSimResultList.FourPriceData();
							fourPriceData.contractMonth = aryContractMonth[i];
							fourPriceData.dd = lDate[i];
							if (lTime[i] < 0)
								fourPriceData.tt = 0;
							else
								fourPriceData.tt = lTime[i];
							fourPriceData.OpeningPrice = dOpeningPrice[i];
							fourPriceData.HighPrice = dHigPrice[i];
							fourPriceData.LowPrice = dLowPrice[i];
							fourPriceData.ClosingPrice = dClosingPrice[i];
							fourPriceData.volume = lVolume[i];
							fourPriceData.OccDate = lOccDate[i];
							fourPriceData.OccTime = lOccTime[i];
							simUI.FourPriceDataArray.Add(fourPriceData);
						}
					}

					// These defaults (type 0, five empty units, five zero values) are replaced in
					// every branch of the switch below; an unlisted section falls back to
					// ChartPlusParameter.
					short ItemType = (short)0;
					string[] itemUnit = new string[] { "", "", "", "", "" };
					float[] item = new float[] { 0.0F, 0.0F, 0.0F, 0.0F, 0.0F };
					switch (Section)
					{
						case DConstChartParameter.SECTION.CHART:
							// This cast throws InvalidCastException if FormStatus is not a
							// DPfChartUnSequenceFormStatus. View types 25 and 26 fill two value
							// slots, type 27 fills one, and any other view type leaves all slots
							// at zero.
							DPfChartUnSequenceFormStatus tpfsUnSequenceFormStatus = (DPfChartUnSequenceFormStatus)tpfsChartFormStatus;
							ItemType = (short)tpfsUnSequenceFormStatus.UnSequenceViewType;
							itemUnit = getItemUnit(ItemType);
							switch ((short)tpfsUnSequenceFormStatus.UnSequenceViewType)
							{
								case 25:
									item[0] = tpfsUnSequenceFormStatus.PFPriceChangeFrame;
									item[1] = tpfsUnSequenceFormStatus.PFPriceChangePrice;
									break;
								case 26:
									item[0] = tpfsUnSequenceFormStatus.PFRatioChangeFrame;
									item[1] = tpfsUnSequenceFormStatus.PFRatioChangePercent;
									break;
								case 27:
									item[0] = tpfsUnSequenceFormStatus.NewPriceCount;
									break;
							}
							break;
						case DConstChartParameter.SECTION.CHARTPLUS:
							ItemType = (short)tpfsChartFormStatus.ChartPlusParameter.ChartType;
							itemUnit = getItemUnit(ItemType);
							item = tpfsChartFormStatus.ChartPlusParameter.Item;
							break;
						case DConstChartParameter.SECTION.INDICATOR1:
							ItemType = (short)tpfsChartFormStatus.IndicatorParameter1.ChartType;
							itemUnit = getItemUnit(ItemType);
							item = tpfsChartFormStatus.IndicatorParameter1.Item;
							break;
						case DConstChartParameter.SECTION.INDICATOR2:
							ItemType = (short)tpfsChartFormStatus.IndicatorParameter2.ChartType;
							itemUnit = getItemUnit(ItemType);
							item = tpfsChartFormStatus.IndicatorParameter2.Item;
							break;
						default:
							ItemType = (short)tpfsChartFormStatus.ChartPlusParameter.ChartType;
							itemUnit = getItemUnit(ItemType);
							item = tpfsChartFormStatus.ChartPlusParameter.Item;
							break;
					}

					// When ItemType is 5 and the second value prints as "0" (a float 0 prints that
					// way), the second unit and value are passed as empty strings and only slots 0
					// and 2 are sent.
					if (((int)ItemType == 5) && (item[1].ToString() == "0"))
					{
						simUI.TechParaStr(getChartTypeString(ItemType),
							itemUnit[0], itemUnit[2],
							"", item[0].ToString(), item[2].ToString(), "");
					}
					else if (tpfsChartFormStatus.IndicatorParameter1 != null)
					{
						// This test reads IndicatorParameter1 whatever Section was chosen. For
						// type 14 the values are passed rotated as item[1], item[2], item[0],
						// while the units stay in order.
						short wITask2 = (short)tpfsChartFormStatus.IndicatorParameter1.ChartType;
						if ((int)wITask2 == 14)
						{
							simUI.TechParaStr(getChartTypeString(ItemType),
							itemUnit[0], itemUnit[1], itemUnit[2],
							item[1].ToString(), item[2].ToString(), item[0].ToString());
						}
						else
						{
							simUI.TechParaStr(getChartTypeString(ItemType),
							itemUnit[0], itemUnit[1], itemUnit[2],
							item[0].ToString(), item[1].ToString(), item[2].ToString());
						}

					}
					else
					{
						simUI.TechParaStr(getChartTypeString(ItemType),
							itemUnit[0], itemUnit[1], itemUnit[2],
							item[0].ToString(), item[1].ToString(), item[2].ToString());
					}

					simUI.RefreshList();
					// simUI is disposed straight after RefreshList within this handler.
					simUI.Dispose();
				}
				else
				{
					MessageBox.Show(this, "シミュレーション結果:\nデータがありません",
						Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			else
			{
				MessageBox.Show(this, "シミュレーション結果:\nデータがありません",
						Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

			Cursor = System.Windows.Forms.Cursors.Default;
		}
		#endregion


		#region scroll event
		/// <summary>
		/// The last reachable Value is Maximum - LargeChange + 1. A small increment at that end
		/// grows Maximum by one so the chart can move one bar past the data: with Maximum 199,
		/// LargeChange 50 and Value 150, Maximum becomes 200 and NewValue 151. On any other event,
		/// if Maximum differs from mMaxHScrollBar, it is restored, the view jumps to the end, chart
		/// scrolling is reset, and the handler returns.
		/// </summary>
		protected void HorizontalScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			if (e.Type != ScrollEventType.EndScroll)
			{
				if ((e.Type == ScrollEventType.SmallIncrement) && (mHorizontalScrollBar.Maximum == mHorizontalScrollBar.Value + mHorizontalScrollBar.LargeChange - 1))
				{
					mHorizontalScrollBar.Maximum++;
					e.NewValue = mHorizontalScrollBar.Maximum - mHorizontalScrollBar.LargeChange + 1;
				}
				else if (mHorizontalScrollBar.Maximum != this.mMaxHScrollBar)
				{
					mHorizontalScrollBar.Maximum = this.mMaxHScrollBar;
					e.NewValue = mHorizontalScrollBar.Maximum - mHorizontalScrollBar.LargeChange + 1;
					Chart.HScrollInit();
					Chart.Reflect();
					return;
				}

				// A Maximum of 0 or less means there is nothing to scroll.
				if (mHorizontalScrollBar.Maximum > 0)
				{
					if (mHorizontalScrollBar.Value != e.NewValue)
					{
						// The delta is old value minus new, so moving the thumb right gives a
						// negative value; it is narrowed to short for HScroll.
						Chart.HScroll((short)(mHorizontalScrollBar.Value - e.NewValue));
						Chart.Reflect();
					}
				}
			}
		}

		protected void VerticalScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			if (e.Type != ScrollEventType.EndScroll)
			{
				if (mVerticalScrollBar.Maximum > 0)
				{
					if (mVerticalScrollBar.Value != e.NewValue)
					{
						// The same delta drives both the chart's vertical scroll and MaxMinScroll
						// before the redraw.
						Chart.VScrollDouble(mVerticalScrollBar.Value - e.NewValue);
						MaxMinScroll((mVerticalScrollBar.Value - e.NewValue));
						Chart.Reflect();
					}
				}
			}
		}

		protected void VerticalScrollBar2_Scroll(object sender, ScrollEventArgs e)
		{
			if (e.Type != ScrollEventType.EndScroll)
			{
				if (mVerticalScrollBar2.Maximum > 0)
				{
					if (mVerticalScrollBar2.Value != e.NewValue)
					{
						// The second bar only feeds MaxMinScroll2; no chart scroll call is made
						// for it.
						MaxMinScroll2((this.mVerticalScrollBar2.Value - e.NewValue));
						Chart.Reflect();
					}
				}
			}
		}

        #endregion

        #region chart event
        /// <summary>
        /// プリント制御
        /// </summary>
        protected void SetRecievePrintData()
        {
            // Print data is marked as received only when no tick request is pending.
            // mMayPrintCount is reset to 20 on every call.
            if (mTickReqFlg == false)
            {
                mRecievePrintData = true;
            }
            else
            {
                mRecievePrintData = false;
            }
            mMayPrintCount = 20;
        }



        /// <summary>
        /// Removes itself from Chart.DrawEnd at the end, so it runs once per subscription. If
        /// anything throws before that, the catch returns and the subscription stays in place.
        /// </summary>
        protected virtual void Chart_DrawEnd_UpdateEnd(object sender, AxEvvaNix._IChartEvents_DrawEndEvent e)
		{
			try
			{
				this.mFirstFlag = true;
				SetRecievePrintData();

				// The scroll bars are sized before layout and labels, because SetChartLocation
				// reads their visibility.
				SetHorizontalScrollBar();
				SetVerticalScrollBar();
                DPfChartFormStatus tpfsChartFormStatus = (DPfChartFormStatus)FormStatus;

                if (tpfsChartFormStatus.AutoTopBottomPriceGrid ||
                    tpfsChartFormStatus.AutoWidthPriceGrid)
                {
                    if (this.mFirstFlag == false) SetChartLocation();
                }
                this.mFirstFlag = true;

                Boolean isTick = GetAshiType() == DConstChartParameter.FOUR_PRICE_TYPE.TICK;

                // A contractMonth of 0 means no bar is available; the labels then stay as
                // ClearPLText left them.
                Chart.GetFourPriceValue(
                out int contractMonth,
                out int occurrenceTime,
                out double openPrice,
                out double highPrice,
                out double lowPrice,
                out double closePrice,
                out Boolean closePriceIsUnderLine,
                out int ocuDate,
                out int volume);

                ClearPLText();
                if (contractMonth != 0)
                {
                    // The close is kept as text in mLastClosingPriceCH. If mLastClosingPricePL is
                    // empty, it fills the closing label with the real-or-tick prefix or the
                    // closing prefix.
                    mLastClosingPriceCH = closePrice.ToString();
                    Chart_setPrecision(out string precison, tpfsChartFormStatus.PlacesOfDecimals);

                    // SETSU1 captions go only to the high and low labels; SetLabelLocation hides
                    // the opening label in that mode.
                    switch (tpfsChartFormStatus.FourPriceType)
                    {
                        case DConstChartParameter.FOUR_PRICE_TYPE.SETSU1:
                            mLastHighestPriceLabel.Text = "高気配値 " + openPrice.ToString(precison);
                            mLastLowestPriceLabel.Text = "安気配値 " + highPrice.ToString(precison);
                            break;
                        default:
                            mLastOpeningPriceLabel.Text = "始 " + openPrice.ToString(precison);
                            mLastHighestPriceLabel.Text = "高 " + highPrice.ToString(precison);
                            mLastLowestPriceLabel.Text = "安 " + lowPrice.ToString(precison);
                            break;
                    }

                    if (mLastClosingPricePL == "" && mLastClosingPriceCH != "")
                    {
                        if (tpfsChartFormStatus.RealMode || isTick)
                            mLastClosingPriceLabel.Text = "現 " + Convert.ToDouble(mLastClosingPriceCH).ToString(precison);
                        else mLastClosingPriceLabel.Text = "終 " + Convert.ToDouble(mLastClosingPriceCH).ToString(precison);
                    }
                    mLastRecvDateLabel.Text = getLastRecvDate(contractMonth);
                    // Outside real and tick modes, the closing label is overwritten with the chart
                    // close, and the time label's text depends on TradeType.
                    if (tpfsChartFormStatus.RealMode == false && isTick == false)
                    {
                        mLastClosingPriceLabel.Text = "終 " + closePrice.ToString(precison);

                        if (mLastRecvTimeLabel.Visible == true)
                        {
                            switch (tpfsChartFormStatus.TradeType)
                            {
                                case "GITA":
                                    mLastRecvTimeLabel.Text = getItayoseString(occurrenceTime);
                                    break;
                                case "GZAR":
                                case "GRKAI":
                                case "GRGEN":
                                case "GRCLICK":
                                case "GAZAR":
                                    // The time is an integer printed as 00:00:00, so 93015 becomes
                                    // "09:30:15"; a negative time gets the not-received text.
                                    if (occurrenceTime >= 0)
                                        mLastRecvTimeLabel.Text = occurrenceTime.ToString("00:00:00");
                                    else mLastRecvTimeLabel.Text = "未受信";
                                    break;
                                default:
                                    mLastRecvTimeLabel.Text = "";
                                    break;
                            }

                        }
                        else if (occurrenceTime <= 0)
                            mLastRecvTimeLabel.Text = "未受信";
                    }
                }


                if (this.PLFlg == true)
                {

                    // This may rewrite all four price labels that were set above.
                    PLsendChartDate(tpfsChartFormStatus.PlacesOfDecimals);
                }
                Chart.DrawEnd -= Chart_DrawEnd_UpdateEnd;
            }
            catch
            {
                return;
            }
		}

		#endregion

		#endregion

		#region メソッド
		#region Print関連
		/// <summary>
		/// Acts only when neither PLGenbutuFlg nor PLSisuuFlg is set and PLContractMonthIndex is 0.
		/// It then writes open, high, low and close captions whatever the FourPriceType.
		/// </summary>
		private void PLsendChartDate(int placesOfDecimals)
		{
			if (!PLGenbutuFlg && !PLSisuuFlg && PLContractMonthIndex == 0)
			{
				Chart.GetFourPriceValue(
				out int contractMonth,
				out int ocuDate,
				out double openPrice,
				out double highPrice,
				out double lowPrice,
				out double closePrice,
				out Boolean closePriceIsUnderLine,
				out int occurrenceTime,
				out int volume);
				ClearPLText();
				if (contractMonth != 0)
				{
					Chart_setPrecision(out string precison, placesOfDecimals);

					mLastOpeningPriceLabel.Text = "始 " + openPrice.ToString(precison);
					mLastHighestPriceLabel.Text = "高 " + highPrice.ToString(precison);
					mLastLowestPriceLabel.Text = "安 " + lowPrice.ToString(precison);
					mLastClosingPriceLabel.Text = "終 " + closePrice.ToString(precison);
					mLastRecvDateLabel.Text = getLastRecvDate(contractMonth);
				}
			}
		}
		#endregion

		/// <summary>
		/// Builds a numeric format string: "0." followed by one zero per decimal, or "#" when there
		/// are none. Magnification mode 1 raises a count of 2 or less to 2. For example, 3 gives
		/// "0.000"; 0 gives "0.00" in mode 1 and "#" otherwise, and "#" formats a zero value as an
		/// empty string.
		/// </summary>
		private void Chart_setPrecision(out string precision, int decimals)
		{
			precision = "";
			int iDecimals = decimals;
			if (Chart.MagnificationMode == 1 && iDecimals <= 2) iDecimals = 2;
			for (int i = 0; i < iDecimals; i++)
				precision += "0";

			if (precision.Length > 0)
				precision = "0." + precision;
			else
				precision = "#";
		}

		protected virtual string getLastRecvDate(int dd)
		{
			// The integer is split by the digit format; for example, 12345678 gives "1234/56/78".
			return dd.ToString("0000/00/00");
		}

		/// <summary>
		/// Maps the listed codes to fixed labels: -1 to the not-received text, and any other code
		/// to an empty string.
		/// </summary>
		private string getItayoseString(int tt)
		{
			switch (tt)
			{
				case -1:
					return "未受信";
				case 11:
					return "前場1";
				case 12:
					return "前場2";
				case 13:
					return "前場3";
				case 21:
					return "後場1";
				case 22:
					return "後場2";
				case 23:
					return "後場3";
				case 31:
					return "引け後";
				default:
					return "";
			}
		}

		/// <summary>
		/// LargeChange is the chart term (the bars in view), and Maximum is max(RowCount, Term) -
		/// 1, so one page always fits. Value is placed on the last page: RowCount 300 with Term 100
		/// gives Maximum 299 and Value 200, while RowCount 40 gives Maximum 99 and Value 0.
		/// mMaxHScrollBar keeps this data-based maximum for the scroll handler.
		/// </summary>
		protected void SetHorizontalScrollBar()
		{
			if (mHorizontalScrollBar.Visible == true)
			{
				mChartCount = Chart.RowCount;

				mHorizontalScrollBar.Enabled = true;
				mHorizontalScrollBar.LargeChange = (int)Chart.Term;
				mHorizontalScrollBar.Minimum = 0;

				if (mChartCount < Chart.Term)
					mHorizontalScrollBar.Maximum = (int)Chart.Term - 1;
				else
					mHorizontalScrollBar.Maximum = mChartCount - 1;

				mMaxHScrollBar = mHorizontalScrollBar.Maximum;
				mHorizontalScrollBar.Value = mHorizontalScrollBar.Maximum - mHorizontalScrollBar.LargeChange + 1;
			}
		}

		protected virtual void SetVerticalScrollBar()
		{
			DPfChartFormStatus tpfsChartFormStatus = (DPfChartFormStatus)this.FormStatus;
			// The bar is shown when the auto top/bottom grid is on or mVScrollDisp is set.
			mVerticalScrollBar.Visible = tpfsChartFormStatus.AutoTopBottomPriceGrid || mVScrollDisp;

			if (mVerticalScrollBar.Visible)
			{
				double Bottom = 0.0;
				double Top = 0.0;
				double scrollUpbound = 0.0;
				double scrollDownBound = 0.0;
				Chart.GetLimitPrice(1, ref Bottom, ref Top);
				Chart.GetMinPrice(1, out scrollDownBound);
				Chart.GetMaxPrice(1, out scrollUpbound);

				// The limit range is widened to include the min and max prices; every bound is
				// truncated to int.
				if (scrollDownBound < Bottom)
					Bottom = scrollDownBound;
				if (scrollUpbound > Top)
					Top = scrollUpbound;

				mVerticalScrollBar.Minimum = (int)Bottom;
				mVerticalScrollBar.Maximum = (int)Top;
				mVerticalScrollBar.LargeChange = (int)(scrollUpbound - scrollDownBound);

				// Value mirrors the upper price, Top + Bottom - scrollUpbound, because the bar's
				// value rises downward while prices rise upward. The result is clamped into
				// Bottom..Top: with Bottom 100, Top 200 and an upper bound of 180, Value is 120.
				if ((int)Top > (int)(Top + Bottom - scrollUpbound))
				{
					if ((int)Bottom > (int)(Top + Bottom - scrollUpbound))
						mVerticalScrollBar.Value = (int)Bottom;
					else
						mVerticalScrollBar.Value = (int)(Top + Bottom - scrollUpbound);
				}
				else
					mVerticalScrollBar.Value = (int)Top;
			}
		}

		/// <summary>
		/// Overridable hook with an empty body in this class.
		/// </summary>
		protected virtual void SetVerticalScrollBar2()
		{
		}

		/// <summary>
		/// SetTickMaxMin
		/// </summary>
		protected virtual void SetTickMaxMin()
		{
		}

		protected virtual void Chart_HandleCreated(object sender, EventArgs e)
		{
		}

		#region コントロールの配置
		/// <summary>
		/// With the control panel in view, the tab stretches to the form height minus 30 and
		/// follows the bottom edge; otherwise it collapses to a fixed 20-pixel strip.
		/// </summary>
		protected void TabControlChartState()
		{
			DPfChartFormStatus tpfsChartFormStatus = (DPfChartFormStatus)FormStatus;
			if (tpfsChartFormStatus.ControlView)
			{
				mTabControlChart.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
				mTabControlChart.Height = Height - 30;
			}
			else
			{
				mTabControlChart.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
				mTabControlChart.Height = 20;
			}
		}

		/// <summary>
		/// The chart's left edge is 4 or ControlPanelWidth, and its width is what remains after the
		/// fixed margins and the vertical bar plus a 4-pixel gap. For example, Width 800 without
		/// the panel and a 17-pixel bar gives 800 - 13 - 21 = 766.
		/// </summary>
		protected virtual void SetChartLocation()
		{
			DPfChartFormStatus tpfsChartFormStatus = (DPfChartFormStatus)FormStatus;

			int intHorizontalScrollBarHeight = 0;
			int intVerticalScrollBarWidth = 0;

			if (mHorizontalScrollBar.Visible)
				intHorizontalScrollBarHeight = mHorizontalScrollBar.Height;
			if (mVerticalScrollBar.Visible)
				intVerticalScrollBarWidth = mVerticalScrollBar.Width;

			if (!tpfsChartFormStatus.ControlView)
			{
				Chart.Location = new Point(4, Chart.Location.Y);
				Chart.Width = Width - 13 - (intVerticalScrollBarWidth + 4);
			}
			else
			{
				Chart.Location = new Point(ControlPanelWidth, Chart.Location.Y);
				Chart.Width = Width - Chart.Location.X - 9 - (intVerticalScrollBarWidth + 4);
			}

			// Height subtracts the top offset, fixed margins and the horizontal bar plus a 4-pixel
			// gap; the bars are then attached flush below and to the right of the chart.
			Chart.Height = Height - 20 - Chart.Location.Y - 8 - (intHorizontalScrollBarHeight + 4);

			if (mHorizontalScrollBar.Visible)
			{
				mHorizontalScrollBar.Location = new Point(Chart.Left, Chart.Top + Chart.Height + 1);
				mHorizontalScrollBar.Width = Chart.Width;
			}

			if (mVerticalScrollBar.Visible)
			{
				mVerticalScrollBar.Location = new Point(Chart.Left + Chart.Width, Chart.Top);
				mVerticalScrollBar.Height = Chart.Height;
			}

			// The border strip starts at ControlPanelWidth whether or not the control panel is
			// shown.
			mPanelBorder.Location = new Point(ControlPanelWidth, 22);
			mPanelBorder.Size = new Size(Width - ControlPanelWidth - 9 - 4, 4);
		}

		/// <summary>
		/// RealMode decides label visibility before tick or standard mode, but the positioning
		/// below follows isTick and isStandard alone. iLabelCount only sets the date label's share
		/// of the chart width.
		/// </summary>
		protected void SetLabelLocation()
		{
			DPfChartFormStatus tpfsChartFormStatus = (DPfChartFormStatus)FormStatus;

			Boolean isTick = GetAshiType() == DConstChartParameter.FOUR_PRICE_TYPE.TICK;
			Boolean isStandard = GetAshiType() == DConstChartParameter.FOUR_PRICE_TYPE.SETSU1;

			int iLabelCount = 4;
			if (mFourPriceLabels == false)
			{
				mLastRecvDateLabel.Visible = false;
				mLastRecvTimeLabel.Visible = false;
				mLastOpeningPriceLabel.Visible = false;
				mLastHighestPriceLabel.Visible = false;
				mLastLowestPriceLabel.Visible = false;
				mLastClosingPriceLabel.Visible = false;
			}
			else
			{
				if (tpfsChartFormStatus.RealMode)
				{
					mLastRecvDateLabel.Visible = true;
					mLastRecvTimeLabel.Visible = true;
					if (!isStandard)
						mLastOpeningPriceLabel.Visible = true;
					else
						mLastOpeningPriceLabel.Visible = false;
					mLastHighestPriceLabel.Visible = true;
					mLastLowestPriceLabel.Visible = true;
					mLastClosingPriceLabel.Visible = true;
					iLabelCount = 5;
				}
				else if (isTick)
				{
					mLastRecvDateLabel.Visible = true;
					mLastRecvTimeLabel.Visible = true;
					mLastOpeningPriceLabel.Visible = false;
					mLastHighestPriceLabel.Visible = false;
					mLastLowestPriceLabel.Visible = false;
					mLastClosingPriceLabel.Visible = true;
					iLabelCount = 3;
				}
				else if (isStandard)
				{
					mLastRecvDateLabel.Visible = true;
					mLastRecvTimeLabel.Visible = true;
					mLastOpeningPriceLabel.Visible = false;
					mLastHighestPriceLabel.Visible = true;
					mLastLowestPriceLabel.Visible = true;
					mLastClosingPriceLabel.Visible = true;
					iLabelCount = 5;
				}
				else
				{
					mLastRecvDateLabel.Visible = true;
					mLastRecvTimeLabel.Visible = false;
					mLastOpeningPriceLabel.Visible = true;
					mLastHighestPriceLabel.Visible = true;
					mLastLowestPriceLabel.Visible = true;
					mLastClosingPriceLabel.Visible = true;
				}

				// The date label takes 90% of Chart.Width / iLabelCount, using integer division,
				// and the time label takes 70% of that. With width 800 and count 5, that is 144
				// and 101 pixels.
				int iDateWidth = Convert.ToInt32((Chart.Width / iLabelCount) * 0.9);
				int iTimeWidth = 0;

				int iWidth = Chart.Location.X + Chart.Width - ControlPanelWidth;

				mLastRecvDateLabel.Location = new Point(ControlPanelWidth, 1);
				mLastRecvDateLabel.Size = new Size(iDateWidth, 18);

				if (tpfsChartFormStatus.RealMode || isTick || isStandard)
				{
					iTimeWidth = Convert.ToInt32(iDateWidth * 0.7);
					mLastRecvTimeLabel.Location = new Point((mLastRecvDateLabel.Location.X + mLastRecvDateLabel.Size.Width), 1);
					mLastRecvTimeLabel.Size = new Size(iTimeWidth, 18);
				}

				// The remaining width is split four ways by default, kept whole for tick mode, and
				// split three ways for standard mode. Labels are positioned even when hidden.
				int iLabelWidth = (iWidth - (iDateWidth + iTimeWidth)) / 4;

				if (isTick)
				{
					iLabelWidth = (iWidth - (iDateWidth + iTimeWidth));
					mLastClosingPriceLabel.Location = new Point(ControlPanelWidth + iDateWidth + iTimeWidth, 1);
					mLastClosingPriceLabel.Size = new Size(iLabelWidth, 18);
				}
				else if (isStandard)
				{
					iLabelWidth = (iWidth - (iDateWidth + iTimeWidth)) / 3;
					mLastHighestPriceLabel.Location = new Point(ControlPanelWidth + iDateWidth + iTimeWidth, 1);
					mLastHighestPriceLabel.Size = new Size(iLabelWidth, 18);
					mLastLowestPriceLabel.Location = new Point(ControlPanelWidth + iDateWidth + iTimeWidth + iLabelWidth, 1);
					mLastLowestPriceLabel.Size = new Size(iLabelWidth, 18);
					mLastClosingPriceLabel.Location = new Point(ControlPanelWidth + iDateWidth + iTimeWidth + iLabelWidth * 2, 1);
					mLastClosingPriceLabel.Size = new Size(iLabelWidth, 18);
				}
				else
				{
					mLastOpeningPriceLabel.Location = new Point(ControlPanelWidth + iDateWidth + iTimeWidth, 1);
					mLastOpeningPriceLabel.Size = new Size(iLabelWidth, 18);
					mLastHighestPriceLabel.Location = new Point(ControlPanelWidth + iDateWidth + iTimeWidth + iLabelWidth, 1);
					mLastHighestPriceLabel.Size = new Size(iLabelWidth, 18);
					mLastLowestPriceLabel.Location = new Point(ControlPanelWidth + iDateWidth + iTimeWidth + iLabelWidth * 2, 1);
					mLastLowestPriceLabel.Size = new Size(iLabelWidth, 18);
					mLastClosingPriceLabel.Location = new Point(ControlPanelWidth + iDateWidth + iTimeWidth + iLabelWidth * 3, 1);
					mLastClosingPriceLabel.Size = new Size(iLabelWidth, 18);
				}
			}
		}

		#endregion

		#region IMasterUpdateable メンバ

		/// <summary>
		/// Reacts only to a DPfMCLoginAFModel whose contract info was renewed, and reconfigures and
		/// re-requests the chart only when ChangedContractMonth reports a change.
		/// </summary>
		void IMasterUpdateable.MasterUpdate(object sender)
		{
			if (sender is DPfMCLoginAFModel)
			{
				DPfMCLoginAFModel tpfmMasterAccesor = (DPfMCLoginAFModel)sender;
				if (tpfmMasterAccesor.Renew.ContractInfoM == true)
				{
					if (ChangedContractMonth())
					{
						ChangeChartConfigure();
						RequestChange();
					}
				}
			}
		}
		#endregion

		private void MenuCopy_Click(object sender, EventArgs e)
		{
			ClipboardCopy();
		}

		/// <summary>
		/// Only near and far contract types are looked up. The matching month is stored in
		/// FormStatus, and the method returns true whenever the lookup succeeds, even if the month
		/// is the same as before.
		/// </summary>
		protected virtual bool ChangedContractMonth()
		{
			DPfChartFormStatus tpfsChartFormStatus = (DPfChartFormStatus)FormStatus;
			String near = "0";
			String far = "0";
			if ((tpfsChartFormStatus.ContractType == DConstChartParameter.CONTRACT_TYPE.NEAR) ||
				(tpfsChartFormStatus.ContractType == DConstChartParameter.CONTRACT_TYPE.FAR))
			{
				if (GetContractMonth(tpfsChartFormStatus.SearchCode, out near, out far))
				{
					if (tpfsChartFormStatus.ContractType == DConstChartParameter.CONTRACT_TYPE.NEAR)
						tpfsChartFormStatus.ContractMonth = near;
					else if (tpfsChartFormStatus.ContractType == DConstChartParameter.CONTRACT_TYPE.FAR)
						tpfsChartFormStatus.ContractMonth = far;
					return true;
				}
			}
			return false;
		}
		#endregion
	}
}
