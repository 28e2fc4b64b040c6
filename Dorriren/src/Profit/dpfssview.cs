/*
 * Shows a list of stocks read from the user database and keeps each row's price fields current
 * from streamed price models. CreateSnapShotItemArray loads the rows in display order and, for
 * stocks with contract months, decides which month each row follows. CreateRequestContext asks for
 * one price stream per row, and CreateModel picks a DGPLItayoseModel or DGPLZarabaModel by trade
 * type. SetUpModel hooks the model's callbacks to handlers that, between UpdateBegin and
 * UpdateEnd, write received details into the rows sharing the model's stock code, matching on
 * contract month index where the row has one. UpdateEnd passes changed rows to SpreadUpdate and
 * DayChange blanks rows through SpreadClear; both are empty hooks here for subclasses to fill,
 * while nested DSnapShotItem holds each row's state and display formatting.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

using Dorriren.Core;
using Dorriren.Dorrora;


namespace Dorriren.Profit
{
	/// <summary>
	/// SSView の概要の説明です。
	/// </summary>
	public class DPfSSView: DSSView
	{
		public DPfSSView()
		{
		}

		public DPfSSView(DFormStatus fstatus): base(fstatus)
		{
		}

		/// <summary>
		/// One row of the list: stock master data, the contract month it follows, and the latest
		/// detail received for each price field. Every detail setter raises the Update flag, and
		/// each Get method turns the stored detail into display text, giving DATA_BLANK when
		/// nothing usable has arrived.
		/// </summary>
		protected class DSnapShotItem
		{
			/// <summary>
			/// Returned by every getter for a missing value; Get_PrintForeColor draws it in black.
			/// </summary>
			public const string DATA_BLANK = "-";
			/// <summary>
			/// NORMAL requires the contract month to be set already. NEAR and FAR choose which
			/// CONTRACT_INFO flag LoadContractMonth filters on, and for ZARABA_ALLDAY rows FAR also
			/// lets the ContractMonth handler move the row to a later month.
			/// </summary>
			public enum PERIOD_STATUS
			{
				NORMAL = 0,
				NEAR = -1,
				FAR = -2
			}
			/// <summary>
			/// GetPrice puts one of these, plus a space, in front of the price; Get_PrintForeColor
			/// colours text starting with H red and L blue.
			/// </summary>
			private const string SIGN_END_PRICE = "*";
			private const string SIGN_STOP_H = "H";
			private const string SIGN_STOP_L = "L";

			private string mStockCode;
			private string mStockName;
			private DTradeType mTradeType;
			private string mUnitType;
			private int mPlacesOfDecimals;
			private string mChartFlag;
			private string mSoubahyoFlag;
			/// <summary>
			/// DateTime.MinValue marks "not received" for this field, mTime and mFDate; the getters
			/// and handlers test against it.
			/// </summary>
			private DateTime mDate = DateTime.MinValue;
			private DateTime mTime = DateTime.MinValue;
			/// <summary>
			/// Session label written by the Morning and After price handlers; GetTime shows it
			/// instead of a time for ZARABA rows.
			/// </summary>
			private string mFieldStr;
			private DateTime mFDate = DateTime.MinValue;
			private PERIOD_STATUS mPeriodStatus = PERIOD_STATUS.NORMAL;
			private string mContractMonth;
			/// <summary>
			/// Stays -1 until the ContractMonth handler records the index of a month equal to this
			/// row's. The price handlers compare it with details.ContractMonthIndex to decide
			/// whether a detail belongs to this row.
			/// </summary>
			private int mContractMonthIndex = -1;
			private DPLModel.DPLDetails mPrice;
			private DPLModel.DPLDetails mNetChange;
			private DPLModel.DPLDetails mHighPrice;
			private DPLModel.DPLDetails mLowPrice;
			private DPLModel.DPLDetails mOpenPrice;
			private DPLModel.DPLDetails mUrikehai;
			private DPLModel.DPLDetails mKaikehai;
			private DPLModel.DPLDetails mVolume;
			private DPLModel.DPLDetails mPreviousPrice;
			/// <summary>
			/// Position of the row in the loaded list, counted from 0 in CreateSnapShotItemArray.
			/// </summary>
			private int mRowIndex = 0;
			/// <summary>
			/// Raised by every detail setter, also when the value set is null; UpdateEnd passes
			/// rows with it set to SpreadUpdate. Within this class only the Update setter lowers it
			/// again.
			/// </summary>
			private bool mUpdate = false;

			public DSnapShotItem()
			{
			}

			public string StockCode
			{
				get
				{
					return mStockCode;
				}
				set
				{
					mStockCode = value;
				}
			}

			public string StockName
			{
				get
				{
					return mStockName;
				}
				set
				{
					mStockName = value;
				}
			}

			public DTradeType TradeType
			{
				get
				{
					return mTradeType;
				}
				set
				{
					mTradeType = value;
				}
			}

			public string UnitType
			{
				get
				{
					return mUnitType;
				}
				set
				{
					mUnitType = value;
				}
			}

			public int PlacesOfDecimals
			{
				get
				{
					return mPlacesOfDecimals;
				}
				set
				{
					mPlacesOfDecimals = value;
				}
			}
			public string ChartFlag
			{
				get
				{
					return mChartFlag;
				}
				set
				{
					mChartFlag = value;
				}
			}

			public string SoubahyoFlag
			{
				get
				{
					return mSoubahyoFlag;
				}
				set
				{
					mSoubahyoFlag = value;
				}
			}

			public DateTime Date
			{
				get
				{
					return mDate;
				}
				set
				{
					mDate = value;
				}
			}

			public DateTime Time
			{
				get
				{
					return mTime;
				}
				set
				{
					mTime = value;
				}
			}

			public string FieldStr
			{
				get
				{
					return mFieldStr;
				}
				set
				{
					mFieldStr = value;
				}
			}

			public DateTime FDate
			{
				get
				{
					return mFDate;
				}
				set
				{
					mFDate = value;
				}
			}

			public PERIOD_STATUS PeriodStatus
			{
				get
				{
					return mPeriodStatus;
				}
				set
				{
					mPeriodStatus = value;
				}
			}

			public string ContractMonth
			{
				get
				{
					return mContractMonth;
				}
				set
				{
					mContractMonth = value;
				}
			}

			public int ContractMonthIndex
			{
				get
				{
					return mContractMonthIndex;
				}
				set
				{
					mContractMonthIndex = value;
				}
			}

			public DPLModel.DPLDetails Price
			{
				get
				{
					return (mPrice);
				}
				set
				{
					mPrice = value;
					mUpdate = true;
				}
			}

			//２００７年１月１５日 追加
			public DPLModel.DPLDetails HighPrice
			{
				get
				{
					return (mHighPrice);
				}
				set
				{
					mHighPrice = value;
					mUpdate = true;
				}
			}

			//２００７年１月１５日 追加
			public DPLModel.DPLDetails LowPrice
			{
				get
				{
					return (mLowPrice);
				}
				set
				{
					mLowPrice = value;
					mUpdate = true;
				}
			}

			//２００７年１月１５日 追加
			public DPLModel.DPLDetails OpenPrice
			{
				get
				{
					return (mOpenPrice);
				}
				set
				{
					mOpenPrice = value;
					mUpdate = true;
				}
			}

			//２００７年１月１５日 追加
			public DPLModel.DPLDetails Kaikehai
			{
				get
				{
					return (mKaikehai);
				}
				set
				{
					mKaikehai = value;
					mUpdate = true;
				}
			}

			//２００７年１月１５日 追加
			public DPLModel.DPLDetails Urikehai
			{
				get
				{
					return (mUrikehai);
				}
				set
				{
					mUrikehai = value;
					mUpdate = true;
				}
			}

			//２００７年１月１５日 追加
			public DPLModel.DPLDetails Volume
			{
				get
				{
					return (mVolume);
				}
				set
				{
					mVolume = value;
					mUpdate = true;
				}
			}

			//２００７年１月１５日 追加
			public DPLModel.DPLDetails PreviousPrice
			{
				get
				{
					return (mPreviousPrice);
				}
				set
				{
					mPreviousPrice = value;
					mUpdate = true;
				}
			}

			public DPLModel.DPLDetails NetChange
			{
				get
				{
					return (mNetChange);
				}
				set
				{
					mNetChange = value;
					mUpdate = true;
				}
			}

			public int RowIndex
			{
				get
				{
					return mRowIndex;
				}
				set
				{
					mRowIndex = value;
				}
			}

			public bool Update
			{
				get
				{
					return (mUpdate);
				}
				set
				{
					mUpdate = value;
				}
			}

			/// <summary>
			/// Resolves the contract month from CONTRACT_INFO for rows that follow the near or far
			/// month. A NORMAL row never queries: it throws when its month is empty and otherwise
			/// returns at once.
			/// </summary>
			public void LoadContractMonth()
			{
				string sql = "";
				sql += "Select contract_month ";
				sql += "From CONTRACT_INFO ";
				sql += "Where ";
				sql += "stock_code = ? And ";
				// Builds the Where clause; for NEAR or FAR only one order flag is tested, so the
				// query returns the stock's month marked as first in that order.
				switch (mPeriodStatus)
				{
					case PERIOD_STATUS.NORMAL:
						if (ContractMonth == null || ContractMonth == "")
						{
							throw new Exception("限月が正しくセットされていません");
						}
						else
						{
							return;
						}
					case PERIOD_STATUS.NEAR:
						sql += "period_near_order = 1";
						break;
					case PERIOD_STATUS.FAR:
						sql += "period_far_order = 1";
						break;
				}

				try
				{
					using (OleDbConnection cnDB = DSystemStatus.Instance.ADOConnectUserMDB())
					{
						OleDbCommand cmdDB = cnDB.CreateCommand();
						cmdDB.CommandText = sql;
						// OleDb binds "?" markers by position, so the parameter name does not
						// matter but this must stay the only, first-added parameter; a null code
						// is sent as an empty string.
						cmdDB.Parameters.AddWithValue("stock_code", mStockCode ?? "");
						using (OleDbDataReader rs = cmdDB.ExecuteReader())
						{
							// Only the first row is read. With no row or a null column,
							// mContractMonth keeps its previous value, and CreateModel later
							// refuses a model for a row whose month is still empty.
							if (rs.Read())
							{
								if (!rs.IsDBNull(0)) mContractMonth = rs.GetString(0).Trim();
							}
							rs.Close();
						}
						cnDB.Close();
					}
				}
				catch (OleDbException oe)
				{
					// A database error is handed to ErrorExitSystem instead of being rethrown to
					// CreateSnapShotItemArray.
					DSystemStatus.Instance.ErrorExitSystem(oe);
				}
			}

			/// <summary>
			/// Stays blank while neither a price nor a net change is held, so after Clear the date
			/// shows "-" even if Date is set again before a price arrives. Otherwise Date is shown
			/// as "MM/dd", or "-" when it is still MinValue.
			/// </summary>
			public string GetDate()
			{
				string ret = DATA_BLANK;

				if (mNetChange == null && mPrice == null)
				{
					return ret;
				}
				if (mDate != System.DateTime.MinValue)
				{
					return DFormatDateTime.ToString(mDate, "MM/dd");
				}

				return ret;
			}
			/// <summary>
			/// Same as GetDate() for every trade type except ZARABA_ALLDAY. For that one, whether
			/// Date is set still decides if anything is shown, but the text shown is FDate, which
			/// the FDate handler fills.
			/// </summary>
			public string GetDate(DTradeType.TRADE_TYPE trade_type)
			{
				if (trade_type != DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
				{
					string ret = DATA_BLANK;

					if (mNetChange == null && mPrice == null)
					{
						return ret;
					}
					if (mDate != System.DateTime.MinValue)
					{
						return DFormatDateTime.ToString(mDate, "MM/dd");
					}

					return ret;
				}
				else
				{
					string ret = DATA_BLANK;

					if (mNetChange == null && mPrice == null)
					{
						return ret;
					}
					if (mDate != System.DateTime.MinValue)
					{
						return DFormatDateTime.ToString(mFDate, "MM/dd");
					}

					return ret;
				}
			}

			/// <summary>
			/// Blank until a price or net change is held. ZARABA rows show the session label in
			/// FieldStr; other rows show Time as "HH:mm", or "-" when it is MinValue.
			/// </summary>
			public string GetTime()
			{
				string ret = DATA_BLANK;

				if (mNetChange == null && mPrice == null)
				{
					return ret;
				}

				//２００６年１２月４日
				//ゼラバ引値時間表示なしになる対応
				if (mTradeType.TradeType == DTradeType.TRADE_TYPE.ZARABA)
				{
					// For ZARABA an empty label leaves the "-" result, and any Time that was
					// received is not shown.
					if (mFieldStr != "")
					{
						ret = mFieldStr;
					}
				}
				else if (mTime != System.DateTime.MinValue)
				{
					ret = DFormatDateTime.ToString(mTime, "HH:mm");
				}
				return ret;
			}

			/// <summary>
			/// Matches GetTime() except when trade_type is ZARABA_ALLDAY, where non-ZARABA rows
			/// show date and time together.
			/// </summary>
			public string GetTime(DTradeType.TRADE_TYPE trade_type)
			{
				if (trade_type != DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
				{
					string ret = DATA_BLANK;

					if (mNetChange == null && mPrice == null)
					{
						return ret;
					}

					//２００６年１２月４日
					//ゼラバ引値時間表示なしになる対応
					if (mTradeType.TradeType == DTradeType.TRADE_TYPE.ZARABA)
					{
						if (mFieldStr != "")
						{
							ret = mFieldStr;
						}
					}
					else if (mTime != System.DateTime.MinValue)
					{
						ret = DFormatDateTime.ToString(mTime, "HH:mm");
					}
					return ret;
				}
				else
				{
					string ret = DATA_BLANK;

					if (mNetChange == null && mPrice == null)
					{
						return ret;
					}

					//２００６年１２月４日
					//ゼラバ引値時間表示なしになる対応
					if (mTradeType.TradeType == DTradeType.TRADE_TYPE.ZARABA)
					{
						if (mFieldStr != "")
						{
							ret = mFieldStr;
						}
					}
					else if (mTime != System.DateTime.MinValue)
					{
						// For example a Date of the 3rd of March and a Time of 9:05 give
						// "03/03-09:05"; Time must be set, but Date is formatted as it stands.
						ret = DFormatDateTime.ToString(mDate, "MM/dd") + "-" + DFormatDateTime.ToString(mTime, "HH:mm");
					}
					return ret;
				}
			}

			public string GetNetChange()
			{
				string ret = "";

				if (mNetChange == null || mNetChange.Val.Trim() == "")
				{
					return DATA_BLANK;
				}
				
				try
				{
					string sign = "";
					double dnum = System.Convert.ToDouble(mNetChange.Val);
					// Math.Sign is 1 only for positive values, so zero gets no sign and negatives
					// keep the minus that ToString writes.
					if (System.Math.Sign(dnum) == 1) sign = "+";
					if(mPlacesOfDecimals>0)
					{
						// PadRight appends one '0' per decimal place: with 2 places "#,##0."
						// becomes "#,##0.00", so "1234.5" shows as "+1,234.50". With 0 places the
						// else branch gives "#,##0", and "1234.5" is rounded to "+1,235".
						string formatStr = "#,##0.";
						formatStr = formatStr.PadRight(formatStr.Length + mPlacesOfDecimals, '0');
						ret = sign + dnum.ToString(formatStr);
					}
					else
					{
						ret = sign + dnum.ToString("#,##0");
					}
				}
				catch(FormatException)
				{
					ret = mNetChange.Val;
				}
				
				return ret;
			}

			/// <summary>
			/// Prefixes the special sign, strips any non-numeric prefix with IsDigitStringCnt, and
			/// formats the rest like GetNetChange but without a plus sign: an END_PRICE of "1234"
			/// with 0 places becomes "* 1,234".
			/// </summary>
			public string GetPrice()
			{
				string ret = "";

				if (mPrice == null || mPrice.Val.Trim() == "")
				{
					return DATA_BLANK;
				}
                
				string advStr = "";
				// Any other SpecialSign leaves the prefix empty.
				switch (mPrice.SpecialSign)
				{
					case DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE:
						advStr = SIGN_END_PRICE + " ";
						break;
					case DPLModel.DPLDetails.SPECIAL_SIGN.STOP_H:
						advStr = SIGN_STOP_H + " ";
						break;
					case DPLModel.DPLDetails.SPECIAL_SIGN.STOP_L:
						advStr = SIGN_STOP_L + " ";
						break;
				}

				int val_len = mPrice.Val.Length;
				double dnum = 0;
				try
				{
					int nstring = IsDigitStringCnt(mPrice.Val, val_len);
					if (nstring > 0)
					{
						// When the value holds a non-digit character (other than one decimal
						// point), the text up to and including the last such character is cut
						// off before parsing, so a leading prefix is dropped: for "A100",
						// IsDigitStringCnt returns 1 and Remove(0, 1) leaves "100". A trailing one
						// leaves no number, and the text is shown as received.
						dnum = System.Convert.ToDouble(Price.Val.Remove(0, nstring));
					}
					else
					{
						dnum = System.Convert.ToDouble(mPrice.Val);
					}

					if (mPlacesOfDecimals > 0)
					{
						string formatStr = "#,##0.";
						formatStr = formatStr.PadRight(formatStr.Length + mPlacesOfDecimals, '0');
						ret = advStr + dnum.ToString(formatStr);
					}
					else
					{
						ret = advStr + dnum.ToString("#,##0");
					}
				}
				catch (FormatException)
				{
					ret = mPrice.Val;
				}

				return ret;
			}

			//高値用
			public string GetHighPrice()
			{
				// Shared by GetHighPrice and the getters below it: null or blank gives DATA_BLANK,
				// a number is formatted with thousands separators and PlacesOfDecimals digits, and
				// anything else is returned as received. No sign is ever added because sign stays
				// empty.
				string ret = "";
				if (mHighPrice == null || mHighPrice.Val.Trim() == "")
				{
					return DATA_BLANK;
				}

				try
				{
					string sign = "";
                    double dnum = System.Convert.ToDouble(mHighPrice.Val);

					if (mPlacesOfDecimals > 0)
					{
						string formatStr = "#,##0.";
						formatStr = formatStr.PadRight(formatStr.Length + mPlacesOfDecimals, '0');
						ret = sign + dnum.ToString(formatStr);
					}
					else
					{
						ret = sign + dnum.ToString("#,##0");
					}
				}
				catch (FormatException)
				{
					ret = mHighPrice.Val;
				}

				return ret;
			}

			//安値用
			public string GetLowPrice()
			{
				// Same formatting rule as GetHighPrice, applied to the low price.
				string ret = "";
				if (mLowPrice == null || mLowPrice.Val.Trim() == "")
				{
					return DATA_BLANK;
				}

				try
				{
					string sign = "";
                    double dnum = System.Convert.ToDouble(mLowPrice.Val);

					if (mPlacesOfDecimals > 0)
					{
						string formatStr = "#,##0.";
						formatStr = formatStr.PadRight(formatStr.Length + mPlacesOfDecimals, '0');
						ret = sign + dnum.ToString(formatStr);
					}
					else
					{
						ret = sign + dnum.ToString("#,##0");
					}
				}
				catch (FormatException)
				{
					ret = mLowPrice.Val;
				}

				return ret;
			}
			//始値用追加
			public string GetOpenPrice()
			{
				// Same formatting rule as GetHighPrice, applied to the opening price.
				string ret = "";
				if (mOpenPrice == null || mOpenPrice.Val.Trim() == "")
				{
					return DATA_BLANK;
				}

				try
				{
					string sign = "";
                    double dnum = System.Convert.ToDouble(mOpenPrice.Val);

					if (mPlacesOfDecimals > 0)
					{
						string formatStr = "#,##0.";
						formatStr = formatStr.PadRight(formatStr.Length + mPlacesOfDecimals, '0');
						ret = sign + dnum.ToString(formatStr);
					}
					else
					{
						ret = sign + dnum.ToString("#,##0");
					}
				}
				catch (FormatException)
				{
					ret = mOpenPrice.Val;
				}

				return ret;
			}

			//買気配用
			public string GetKaikehai()
			{
				// Same formatting rule as GetHighPrice, applied to the Kaikehai detail.
				string ret = "";
				if (mKaikehai == null || mKaikehai.Val.Trim() == "")
				{
					return DATA_BLANK;
				}

				try
				{
					string sign = "";
                    double dnum = System.Convert.ToDouble(mKaikehai.Val);

					if (mPlacesOfDecimals > 0)
					{
						string formatStr = "#,##0.";
						formatStr = formatStr.PadRight(formatStr.Length + mPlacesOfDecimals, '0');
						ret = sign + dnum.ToString(formatStr);
					}
					else
					{
						ret = sign + dnum.ToString("#,##0");
					}
				}
				catch (FormatException)
				{
					ret = mKaikehai.Val;
				}

				return ret;
			}
			//売気配用
			public string GetUrikehai()
			{
				// Same formatting rule as GetHighPrice, applied to the Urikehai detail.
				string ret = "";
				if (mUrikehai == null || mUrikehai.Val.Trim() == "")
				{
					return DATA_BLANK;
				}

				try
				{
					string sign = "";
                    double dnum = System.Convert.ToDouble(mUrikehai.Val);

					if (mPlacesOfDecimals > 0)
					{
						string formatStr = "#,##0.";
						formatStr = formatStr.PadRight(formatStr.Length + mPlacesOfDecimals, '0');
						ret = sign + dnum.ToString(formatStr);
					}
					else
					{
						ret = sign + dnum.ToString("#,##0");
					}
				}
				catch (FormatException)
				{
					ret = mUrikehai.Val;
				}

				return ret;
			}
			//出来高用
			public string GetVolume()
			{
				// The row's PlacesOfDecimals also applies here, so with 2 places a volume of "300"
				// shows as "300.00".
				string ret = "";
				if (mVolume == null || mVolume.Val.Trim() == "")
				{
					return DATA_BLANK;
				}

				try
				{
					string sign = "";
                    double dnum = System.Convert.ToDouble(mVolume.Val);

					if (mPlacesOfDecimals > 0)
					{
						string formatStr = "#,##0.";
						formatStr = formatStr.PadRight(formatStr.Length + mPlacesOfDecimals, '0');
						ret = sign + dnum.ToString(formatStr);
					}
					else
					{
						ret = sign + dnum.ToString("#,##0");
					}
				}
				catch (FormatException)
				{
					ret = mVolume.Val;
				}

				return ret;
			}
			//前日値
			public string GetPreviousPrice()
			{
				// Same formatting rule as GetHighPrice, applied to the previous price.
				string ret = "";
				if (mPreviousPrice == null || mPreviousPrice.Val.Trim() == "")
				{
					return DATA_BLANK;
				}

				try
				{
					string sign = "";
                    double dnum = System.Convert.ToDouble(mPreviousPrice.Val);

					if (mPlacesOfDecimals > 0)
					{
						string formatStr = "#,##0.";
						formatStr = formatStr.PadRight(formatStr.Length + mPlacesOfDecimals, '0');
						ret = sign + dnum.ToString(formatStr);
					}
					else
					{
						ret = sign + dnum.ToString("#,##0");
					}
				}
				catch (FormatException)
				{
					ret = mPreviousPrice.Val;
				}

				return ret;
			}

			/// <summary>
			/// Used on a day change: drops date, time, label, FDate, price and net change. The
			/// high, low, open, quote, volume and previous price details and the Update flag stay
			/// as they are.
			/// </summary>
			public void Clear()
			{
				mDate = System.DateTime.MinValue;
				mTime = System.DateTime.MinValue;
				mFieldStr = "";
				mNetChange = null;
				mPrice = null;
				mFDate = System.DateTime.MinValue;
			}

			/// <summary>
			/// Returns the index just past the last character that is neither a digit nor the first
			/// decimal point, or 0 when there is none. For "12.5" it returns 0; for "1.2.3" the
			/// second point sits at index 3, so it returns 4 and GetPrice parses the remaining "3".
			/// </summary>
			private int IsDigitStringCnt(string s, int len)
			{
				bool once = false;
				int ret = 0;
				for (int i = 0; i < len; i++)
				{
					if (!char.IsDigit(s, i))
					{
						// The first '.' only sets once; any later point, and every other
						// non-digit, moves ret forward.
						if (s[i].ToString() != "." || once)
							ret = i + 1;
						else
							once = true;
					}
				}

				return ret;
			}
		}


		/// <summary>
		/// mSnapShotItemArray holds every row in display order and is searched by Find and
		/// FindArray. mTargetSnapShotItemArray is the subset with the stock code of the model being
		/// updated, set in UpdateBegin and written by every data handler.
		/// </summary>
		protected ArrayList mSnapShotItemArray;
		protected ArrayList mTargetSnapShotItemArray;

		/// <summary>
		/// Date and time received in the current update that no row has claimed yet. The
		/// ContractMonth handler applies them to the row whose month arrives later in the same
		/// update, and UpdateBegin resets both.
		/// </summary>
		private DateTime mSaveDate = System.DateTime.MinValue;
		private DateTime mSaveTime = System.DateTime.MinValue;
		/// <summary>
		/// False until the first UpdateEnd; nothing in this class sets it back.
		/// </summary>
		private bool mRecievePrintData = false;
		public bool ReceivePrintData
		{
			get
			{
				return mRecievePrintData;
			}
		}

		/// <summary>
		/// Hook run first by ViewRefresh, before the resize and data refresh.
		/// </summary>
		protected virtual void Initialize()
		{}

		/// <summary>
		/// Reads the rows for FormStatus.SearchCode by joining the stock master with the snapshot
		/// list, in disp_order. For each stock with contract months it sets PeriodStatus, and for
		/// all but ZARABA_ALLDAY it loads the month from CONTRACT_INFO straight away.
		/// </summary>
		protected virtual ArrayList CreateSnapShotItemArray()
		{
			ArrayList ret = new ArrayList();

			try
			{
				using (OleDbConnection cnDB = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmdDB = cnDB.CreateCommand();

					string sql = "";
					sql += "Select SM.stock_code, SM.stock_name, SM.trade_type, SM.unit, SM.places_of_decimals, SM.chart_flag, SM.soubahyou_flag ";
					sql += "From STOCK_M As SM Inner Join (SNAP_SHOT_M As SS Inner Join SNAP_SHOT_LIST_M SL ";
					sql += "On SS.snap_shot_code = SL.snap_shot_code) ";
					sql += "On SM.stock_code = SL.stock_code ";
					sql += "Where ";
					sql += "SS.snap_shot_code = ? And ";
					// Stocks with a delete_time are left out, so RowIndex counts only rows that
					// are shown.
					sql += "SM.delete_time is Null ";
					sql += "Order By SL.disp_order";

					cmdDB.CommandText = sql;
					// Single positional parameter; a null search code is sent as an empty string.
					cmdDB.Parameters.AddWithValue("snap_shot_code", FormStatus.SearchCode ?? "");

					using (OleDbDataReader rs = cmdDB.ExecuteReader())
					{
						int idx = 0;
						while (rs.Read())
						{
							DSnapShotItem si = new DSnapShotItem();
							if (!rs.IsDBNull(0)) si.StockCode = rs.GetString(0).Trim();
							if (!rs.IsDBNull(1)) si.StockName = rs.GetString(1).Trim();
							if (!rs.IsDBNull(2)) si.TradeType = new DTradeType(rs.GetString(2).Trim());
							if (!rs.IsDBNull(3)) si.UnitType = rs.GetString(3).Trim();
							// Null columns leave the property at its default, for example
							// PlacesOfDecimals 0, which formats values with no decimals.
							if (!rs.IsDBNull(4)) si.PlacesOfDecimals = rs.GetInt32(4);
							if (!rs.IsDBNull(5)) si.ChartFlag = rs.GetString(5);
							if (!rs.IsDBNull(6)) si.SoubahyoFlag = rs.GetString(6);
							//１万名限月情報
							if (si.TradeType.ContractMonthExist)
							{
								switch (si.TradeType.TradeType)
								{
									case DTradeType.TRADE_TYPE.ITAYOSE:
									case DTradeType.TRADE_TYPE.ZARABA:
                                    case DTradeType.TRADE_TYPE.ZARABA_ALLDAY:
										si.PeriodStatus = DSnapShotItem.PERIOD_STATUS.FAR;
										break;
									case DTradeType.TRADE_TYPE.KAIGAI:
										si.PeriodStatus = DSnapShotItem.PERIOD_STATUS.NEAR;
										break;
									case DTradeType.TRADE_TYPE.OPTION:
									default:
										si.PeriodStatus = DSnapShotItem.PERIOD_STATUS.FAR;
										break;
								}

                                // ZARABA_ALLDAY rows get their month from the ContractMonth
                                // callback instead, so CreateModel does not require one in
                                // advance.
                                if (si.TradeType.TradeType != DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
                                    si.LoadContractMonth();
							}
							else
							{
								si.PeriodStatus = DSnapShotItem.PERIOD_STATUS.NORMAL;
							}

							// idx grows only when a row is added, so RowIndex runs 0, 1, 2 without
							// gaps.
							si.RowIndex = idx;
							ret.Add(si);
							idx++;
						}
						rs.Close();
					}

					cnDB.Close();
				}
			}
			catch (OleDbException oe)
			{
				// On a database error the rows read so far are still returned after
				// ErrorExitSystem.
				DSystemStatus.Instance.ErrorExitSystem(oe);
			}
			return (ret);
		}

		/// <summary>
		/// Subclasses override this; the base returns an empty caption.
		/// </summary>
		protected virtual string GetTitleCaption()
		{
			return ("");
		}

		/// <summary>
		/// One "Price-Start" request per row, so a stock listed twice is requested twice;
		/// CreateModel and the handlers find rows by stock code.
		/// </summary>
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			//２００７年１月１５日 CallBack追加
			foreach (DSnapShotItem si in mSnapShotItemArray)
			{
				DGPLRequestContext context = new DGPLRequestContext();
				context.ReqType = "Price-Start";
				context.StockCode = si.StockCode;
				requestContextArray.Add(context);
			}
		}

		/// <summary>
		/// Picks the model class for the requested stock's trade type. A null result means no model
		/// is made: for unlisted trade types, and for rows with contract months (other than
		/// ZARABA_ALLDAY) whose month LoadContractMonth did not fill.
		/// </summary>
		protected override DModel CreateModel(DRequestContext req)
		{
			if (req is DGPLRequestContext)
			{
				DGPLRequestContext greq = (DGPLRequestContext)req;
				
				//２００７年１月１５日 CallBack追加
				DSnapShotItem si = Find(greq.StockCode);
                // The stock code comes from CreateRequestContext, which takes it from
                // mSnapShotItemArray, so Find returns a row here.
                if (si.TradeType.TradeType != DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
                {
                    if (si.TradeType.ContractMonthExist)
                    {
                        if (si.ContractMonth == null || si.ContractMonth == "") return null;
                    }
                }

				// OPTION and any type not listed fall to default and get no model.
				switch (si.TradeType.TradeType)
				{
					case DTradeType.TRADE_TYPE.ITAYOSE:
					case DTradeType.TRADE_TYPE.GENBUTUITA:
					case DTradeType.TRADE_TYPE.GENBUTUITAREAL:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA_REAL:
						return (new DGPLItayoseModel(req));
					case DTradeType.TRADE_TYPE.ZARABA:
                    case DTradeType.TRADE_TYPE.ZARABA_ALLDAY:
					case DTradeType.TRADE_TYPE.KAIGAI:
					case DTradeType.TRADE_TYPE.KAIGAIREAL:
					case DTradeType.TRADE_TYPE.GENBUTU:
					case DTradeType.TRADE_TYPE.GENBUTUREAL:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_REAL:
					case DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL:
					case DTradeType.TRADE_TYPE.YEN:
					case DTradeType.TRADE_TYPE.YENREAL:
					case DTradeType.TRADE_TYPE.NYYEN:
					case DTradeType.TRADE_TYPE.NYYENREAL:
					case DTradeType.TRADE_TYPE.INDEX:
					case DTradeType.TRADE_TYPE.INDEXREAL:
						return (new DGPLZarabaModel(req));
					default:
						return (null);
				}
			}
			return (null);
		}

		/// <summary>
		/// Connects a new model's callbacks to this view's handlers; UnSetUpModel must remove the
		/// same pairs. Several date, high, low and open callbacks of the itayose model share one
		/// handler, so whichever fires last in an update wins.
		/// </summary>
		protected override void SetUpModel(DModel model)
		{
			if (model is DGPLItayoseModel)
			{
				DGPLItayoseModel dgplModel = (DGPLItayoseModel)model;
				dgplModel.DayChanged += new EventHandler(DayChange);
				//日付
				dgplModel.DateCallBack11 += new DPLModel.PLDetailsDelegate(DataDate);
				dgplModel.DateCallBack12 += new DPLModel.PLDetailsDelegate(DataDate);
				dgplModel.DateCallBack13 += new DPLModel.PLDetailsDelegate(DataDate);
				dgplModel.DateCallBack21 += new DPLModel.PLDetailsDelegate(DataDate);
				dgplModel.DateCallBack22 += new DPLModel.PLDetailsDelegate(DataDate);
				dgplModel.DateCallBack23 += new DPLModel.PLDetailsDelegate(DataDate);
				dgplModel.DateCallBack31 += new DPLModel.PLDetailsDelegate(DataDate);
				//時間
				dgplModel.TimeCallBack11 += new DPLModel.PLDetailsDelegate(DataTime);
				//限月
				dgplModel.ContractMonthCallBack += new DPLModel.PLDetailsDelegate(ContractMonth);
				//変化値
				dgplModel.NetChgCallBack += new DPLModel.PLDetailsDelegate(NetChange);
				//現在値部
				dgplModel.CurrentPriceCallBack11 += new DPLModel.PLDetailsDelegate(Morning1Price);
				dgplModel.CurrentPriceCallBack12 += new DPLModel.PLDetailsDelegate(Morning2Price);
				dgplModel.CurrentPriceCallBack13 += new DPLModel.PLDetailsDelegate(Morning3Price);
				dgplModel.CurrentPriceCallBack21 += new DPLModel.PLDetailsDelegate(After1Price);
				dgplModel.CurrentPriceCallBack22 += new DPLModel.PLDetailsDelegate(After2Price);
				dgplModel.CurrentPriceCallBack23 += new DPLModel.PLDetailsDelegate(After3Price);
				// ClosePriceCallBack11 feeds the same handler as CurrentPriceCallBack11, so it
				// also sets the price and label.
				dgplModel.CurrentPriceCallBack31 += new DPLModel.PLDetailsDelegate(AfterEndPrice);
				//始値
				dgplModel.OpenPriceCallBack11 += new DPLModel.PLDetailsDelegate(OpenPrice);
				dgplModel.OpenPriceCallBack12 += new DPLModel.PLDetailsDelegate(OpenPrice);
				dgplModel.OpenPriceCallBack13 += new DPLModel.PLDetailsDelegate(OpenPrice);
				dgplModel.OpenPriceCallBack21 += new DPLModel.PLDetailsDelegate(OpenPrice);
				dgplModel.OpenPriceCallBack22 += new DPLModel.PLDetailsDelegate(OpenPrice);
				dgplModel.OpenPriceCallBack23 += new DPLModel.PLDetailsDelegate(OpenPrice);
				//高値
				dgplModel.HighPriceCallBack11 += new DPLModel.PLDetailsDelegate(HighPrice);
				dgplModel.HighPriceCallBack12 += new DPLModel.PLDetailsDelegate(HighPrice);
				dgplModel.HighPriceCallBack13 += new DPLModel.PLDetailsDelegate(HighPrice);
				dgplModel.HighPriceCallBack21 += new DPLModel.PLDetailsDelegate(HighPrice);
				dgplModel.HighPriceCallBack22 += new DPLModel.PLDetailsDelegate(HighPrice);
				dgplModel.HighPriceCallBack23 += new DPLModel.PLDetailsDelegate(HighPrice);
				dgplModel.HighPriceCallBack31 += new DPLModel.PLDetailsDelegate(HighPrice);
				//安値
				dgplModel.LowPriceCallBack11 += new DPLModel.PLDetailsDelegate(LowPrice);
				dgplModel.LowPriceCallBack12 += new DPLModel.PLDetailsDelegate(LowPrice);
				dgplModel.LowPriceCallBack13 += new DPLModel.PLDetailsDelegate(LowPrice);
				dgplModel.LowPriceCallBack21 += new DPLModel.PLDetailsDelegate(LowPrice);
				dgplModel.LowPriceCallBack22 += new DPLModel.PLDetailsDelegate(LowPrice);
				dgplModel.LowPriceCallBack23 += new DPLModel.PLDetailsDelegate(LowPrice);
				dgplModel.LowPriceCallBack31 += new DPLModel.PLDetailsDelegate(LowPrice);
				//出来高
				dgplModel.VolumeTotalContractCallBack += new DPLModel.PLDetailsDelegate(Volume);
				//前日値
				dgplModel.ClosePriceCallBack11 += new DPLModel.PLDetailsDelegate(Morning1Price);
			}
			else if (model is DGPLZarabaModel)
			{
				DGPLZarabaModel dgplModel = (DGPLZarabaModel)model;
				//日付
				dgplModel.DateCallBack += new DPLModel.PLDetailsDelegate(DataDate);
				//時間
				dgplModel.TimeCallBack += new DPLModel.PLDetailsDelegate(DataTime);
				//限月
				dgplModel.ContractMonthCallBack += new DPLModel.PLDetailsDelegate(ContractMonth);
				//引値
				dgplModel.ClosePriceCallBack += new DPLModel.PLDetailsDelegate(Price);
				//変化値
				dgplModel.NetChgCallBack += new DPLModel.PLDetailsDelegate(NetChange);
				//高値
				dgplModel.HighPriceCallBack += new DPLModel.PLDetailsDelegate(HighPrice);
				//安値
				dgplModel.LowPriceCallBack += new DPLModel.PLDetailsDelegate(LowPrice);
				//始値
				dgplModel.OpenPriceCallBack += new DPLModel.PLDetailsDelegate(OpenPrice);
				//売気配
				dgplModel.SellSignCallBack += new DPLModel.PLDetailsDelegate(Urikehai);
				//買気配
				dgplModel.BuySignCallBack += new DPLModel.PLDetailsDelegate(Kaikehai);
				//出来高
				dgplModel.VolumeCallBack += new DPLModel.PLDetailsDelegate(Volume);
				//前日値
				dgplModel.DayBeforePriceCallBack += new DPLModel.PLDetailsDelegate(PreviousPrice);

                // ZARABA_ALLDAY rows take their day change from FDayChanged and also receive
                // FDate; other zaraba rows use DayChanged.
                DSnapShotItem si = Find(dgplModel.StockCode);
                if (si.TradeType.TradeType == DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
                {
                    dgplModel.FDateCallBack += new DPLModel.PLDetailsDelegate(FDate);
                    dgplModel.FDayChanged += new EventHandler(DayChange);
                }
                else
                    dgplModel.DayChanged += new EventHandler(DayChange);
            }
		}

		/// <summary>
		/// Each "-=" removes the handler attached in SetUpModel, because delegates compare equal
		/// when target and method match. In the itayose branch the open, high, low and volume
		/// callbacks are not detached here.
		/// </summary>
		protected override void UnSetUpModel(DModel model)
		{
			if (model is DGPLItayoseModel)
			{
				DGPLItayoseModel dgplModel = (DGPLItayoseModel)model;
				dgplModel.DayChanged -= new EventHandler(DayChange);
				//日付
				dgplModel.DateCallBack11 -= new DPLModel.PLDetailsDelegate(DataDate);
				dgplModel.DateCallBack12 -= new DPLModel.PLDetailsDelegate(DataDate);
				dgplModel.DateCallBack13 -= new DPLModel.PLDetailsDelegate(DataDate);
				dgplModel.DateCallBack21 -= new DPLModel.PLDetailsDelegate(DataDate);
				dgplModel.DateCallBack22 -= new DPLModel.PLDetailsDelegate(DataDate);
				dgplModel.DateCallBack23 -= new DPLModel.PLDetailsDelegate(DataDate);
				dgplModel.DateCallBack31 -= new DPLModel.PLDetailsDelegate(DataDate);
				//時間
				dgplModel.TimeCallBack11 -= new DPLModel.PLDetailsDelegate(DataTime);
				//限月
				dgplModel.ContractMonthCallBack -= new DPLModel.PLDetailsDelegate(ContractMonth);
				//変化値
				dgplModel.NetChgCallBack -= new DPLModel.PLDetailsDelegate(NetChange);
				//現在値部
				dgplModel.CurrentPriceCallBack11 -= new DPLModel.PLDetailsDelegate(Morning1Price);
				dgplModel.CurrentPriceCallBack12 -= new DPLModel.PLDetailsDelegate(Morning2Price);
				dgplModel.CurrentPriceCallBack13 -= new DPLModel.PLDetailsDelegate(Morning3Price);
				dgplModel.CurrentPriceCallBack21 -= new DPLModel.PLDetailsDelegate(After1Price);
				dgplModel.CurrentPriceCallBack22 -= new DPLModel.PLDetailsDelegate(After2Price);
				dgplModel.CurrentPriceCallBack23 -= new DPLModel.PLDetailsDelegate(After3Price);
				dgplModel.CurrentPriceCallBack31 -= new DPLModel.PLDetailsDelegate(AfterEndPrice);
				//前日値
				dgplModel.ClosePriceCallBack11 -= new DPLModel.PLDetailsDelegate(Morning1Price);
            }
			else if (model is DGPLZarabaModel)
			{
				DGPLZarabaModel dgplModel = (DGPLZarabaModel)model;
                //２００８年上期アップグレードのために追加
                DSnapShotItem si = Find(dgplModel.StockCode);
                // With no row for the model's stock code, none of the zaraba callbacks are
                // detached.
                if (si != null)
                {
                    //日付
                    dgplModel.DateCallBack -= new DPLModel.PLDetailsDelegate(DataDate);
                    //時間
                    dgplModel.TimeCallBack -= new DPLModel.PLDetailsDelegate(DataTime);
                    //限月
                    dgplModel.ContractMonthCallBack -= new DPLModel.PLDetailsDelegate(ContractMonth);
                    //引値
                    dgplModel.ClosePriceCallBack -= new DPLModel.PLDetailsDelegate(Price);
                    //変化値
                    dgplModel.NetChgCallBack -= new DPLModel.PLDetailsDelegate(NetChange);
                    //高値
                    dgplModel.HighPriceCallBack -= new DPLModel.PLDetailsDelegate(HighPrice);
                    //安値
                    dgplModel.LowPriceCallBack -= new DPLModel.PLDetailsDelegate(LowPrice);
                    //始値
                    dgplModel.OpenPriceCallBack -= new DPLModel.PLDetailsDelegate(OpenPrice);
                    //売気配
                    dgplModel.SellSignCallBack -= new DPLModel.PLDetailsDelegate(Urikehai);
                    //買気配
                    dgplModel.BuySignCallBack -= new DPLModel.PLDetailsDelegate(Kaikehai);
                    //出来高
                    dgplModel.VolumeCallBack -= new DPLModel.PLDetailsDelegate(Volume);
                    //前日値
                    dgplModel.DayBeforePriceCallBack -= new DPLModel.PLDetailsDelegate(PreviousPrice);
                
                    // Must mirror the choice made in SetUpModel, or the wrong day-change event is
                    // detached.
                    if (si.TradeType.TradeType == DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
                    {
                        dgplModel.FDateCallBack -= new DPLModel.PLDetailsDelegate(FDate);
                        dgplModel.FDayChanged -= new EventHandler(DayChange);
                    }
                    else
                        dgplModel.DayChanged -= new EventHandler(DayChange);
                }
			}
		}

		/// <summary>
		/// Starts one model's update: the rows with its stock code become the handlers' targets,
		/// and the saved date and time are reset so values from an earlier update cannot leak in.
		/// </summary>
		public override void UpdateBegin(DModel model)
		{
			if (model is DPLModel)
			{
				//２００７年１月１５日 CallBack追加
				mTargetSnapShotItemArray = FindArray(((DPLModel)model).StockCode);
				mSaveDate = System.DateTime.MinValue;
				mSaveTime = System.DateTime.MinValue;
			}
			else
			{
				// For any other model the target list is emptied, so the handlers change no rows.
				mTargetSnapShotItemArray.Clear();
			}
		}

		/// <summary>
		/// Sends each target row with Update set to SpreadUpdate, then enables the main view's tool
		/// buttons. The MDI parent is cast to DPfMainView, so this view must sit inside one.
		/// </summary>
		public override void UpdateEnd(DModel model)
		{
			//２００７年１月１５日 CallBack追加
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if (si.Update) 
					SpreadUpdate(si);
			}
                
            mRecievePrintData = true;
            DPfMainView mv = (DPfMainView)base.MdiParent;
            mv.SetToolBtn(true);
        }

		/// <summary>
		/// Blanks every row with the model's stock code, both the stored values through Clear and
		/// the display through SpreadClear.
		/// </summary>
		private void DayChange(object sender, EventArgs e)
		{
			if (sender is DPLModel)
			{
				DPLModel model = (DPLModel)sender;
				ArrayList target_si_array = FindArray(((DPLModel)sender).StockCode);
				foreach (DSnapShotItem si in target_si_array)
				{
					si.Clear();
					SpreadClear(si);
				}
			}
		}
         
        /// <summary>
        /// Links the month in details.Val to the rows that follow it, recording its index so the
        /// later handlers match by index. A date or time saved earlier in this update is copied to
        /// those rows and then dropped.
        /// </summary>
        private void ContractMonth(object sender, DPLModel.DPLDetails details)
		{
			//２００７年１月１５日 CallBack追加
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
                //１万名向けゼラバ（全限月）を限月の重複チェック
                if (si.TradeType.TradeType == DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
                {
                    // A near-month ZARABA_ALLDAY row adopts the month whose index is 1.
                    if ((si.PeriodStatus == DSnapShotItem.PERIOD_STATUS.NEAR) && (details.ContractMonthIndex == 1)) si.ContractMonth = details.Val;
                    // A far-month ZARABA_ALLDAY row moves to any numerically later month and drops
                    // its old price, net change and time. Convert.ToInt32 of a null month gives 0,
                    // so the first month received is always adopted: a row at "3" that receives
                    // "6" moves to "6".
                    if ((si.PeriodStatus == DSnapShotItem.PERIOD_STATUS.FAR) && (System.Convert.ToInt32(si.ContractMonth) < System.Convert.ToInt32(details.Val)))
                    {
                        si.NetChange = null;
                        si.Price = null;
                        si.ContractMonth = details.Val;
                        si.Time = System.DateTime.MinValue;
                        si.ContractMonthIndex = details.ContractMonthIndex;
                    }
                }
                // Runs after the switch above, so a row that just adopted this month also gets its
                // index here.
                if (si.ContractMonth == details.Val)
                {
                    si.ContractMonthIndex = details.ContractMonthIndex;

                    if (mSaveDate != System.DateTime.MinValue) si.Date = mSaveDate;
                    if (mSaveTime != System.DateTime.MinValue) si.Time = mSaveTime;
                }
            }
            // Whatever was not claimed is dropped so it cannot reach a later month's rows.
            mSaveDate = System.DateTime.MinValue;
            mSaveTime = System.DateTime.MinValue;
        }

		/// <summary>
		/// Parses the date and writes it into target rows whose contract month index matches, or
		/// that have no contract month. When no row matches, the value stays in mSaveDate for the
		/// ContractMonth handler; an empty value clears it.
		/// </summary>
		private void DataDate(object sender, DPLModel.DPLDetails details)
		{
            string val = details.Val.Trim();
			if (val != "") 
			{
				DateTime tval = DateTime.MinValue;
				try
				{
					// A value DFormatDateTime cannot parse leaves MinValue, which the rows then
					// show as "-".
					tval = DFormatDateTime.ToDate(val);
				}
				catch (FormatException)
				{
				}
                mSaveDate = tval;
                foreach (DSnapShotItem si in mTargetSnapShotItemArray)
                {
                    if ((si.ContractMonthIndex == details.ContractMonthIndex) || !si.TradeType.ContractMonthExist)
                    {
                            si.Date = tval;
                            // Any match means the date has been placed, so it is not saved for
                            // ContractMonth.
                            mSaveDate = System.DateTime.MinValue;
                    }
                }
            }
			else
			{
                mSaveDate = System.DateTime.MinValue;
            }
        }
        
		/// <summary>
		/// Same flow as DataDate for the time, using DFormatDateTime.ToTime and mSaveTime.
		/// </summary>
		private void DataTime(object sender, DPLModel.DPLDetails details)
		{
            string val = details.Val.Trim();
			if (val != "") 
			{
				DateTime tval = DateTime.MinValue;
				try
				{
					tval = DFormatDateTime.ToTime(val);
				}
				catch (FormatException)
				{
				}
                mSaveTime = tval;
                foreach (DSnapShotItem si in mTargetSnapShotItemArray)
                {
                    if ((si.ContractMonthIndex == details.ContractMonthIndex) || !si.TradeType.ContractMonthExist)
                    {
                            si.Time = tval;
                            mSaveTime = System.DateTime.MinValue;
                    }
                }
            }
			else
			{
                mSaveTime = System.DateTime.MinValue;
            }
        }

		/// <summary>
		/// Sets FDate only while it is still MinValue, so the first parsed date is kept until Clear
		/// on a day change. Unlike the other handlers it ignores the contract month index, and a
		/// value that does not parse leaves FDate unchanged.
		/// </summary>
		private void FDate(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				try
				{
					if(si.FDate==System.DateTime.MinValue)si.FDate = DFormatDateTime.ToDate(details.Val);
				}
				catch (FormatException){}
			}
		}

		/// <summary>
		/// Each handler from here down writes the same details object into every target row whose
		/// contract month index matches or which has no contract month. The setter raises Update,
		/// so UpdateEnd redraws the row.
		/// </summary>
		private void Price(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if ((si.ContractMonthIndex == details.ContractMonthIndex) || !si.TradeType.ContractMonthExist)
					si.Price = details;
			}
		}

		/// <summary>
		/// Same matching rule as Price, for the high price.
		/// </summary>
		private void HighPrice(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if ((si.ContractMonthIndex == details.ContractMonthIndex) || !si.TradeType.ContractMonthExist)
					si.HighPrice = details;
			}
		}

		/// <summary>
		/// Same matching rule as Price, for the low price.
		/// </summary>
		private void LowPrice(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if ((si.ContractMonthIndex == details.ContractMonthIndex) || !si.TradeType.ContractMonthExist)
					si.LowPrice = details;
			}
		}

		/// <summary>
		/// Same matching rule as Price, for the opening price.
		/// </summary>
		private void OpenPrice(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if ((si.ContractMonthIndex == details.ContractMonthIndex) || !si.TradeType.ContractMonthExist)
					si.OpenPrice = details;
			}
		}

		/// <summary>
		/// Same matching rule as Price, for the Urikehai detail.
		/// </summary>
		private void Urikehai(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if ((si.ContractMonthIndex == details.ContractMonthIndex) || !si.TradeType.ContractMonthExist)
					si.Urikehai = details;
			}
		}

		/// <summary>
		/// Same matching rule as Price, for the Kaikehai detail.
		/// </summary>
		private void Kaikehai(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if ((si.ContractMonthIndex == details.ContractMonthIndex) || !si.TradeType.ContractMonthExist)
					si.Kaikehai = details;
			}
		}

		/// <summary>
		/// Same matching rule as Price, for the volume.
		/// </summary>
		private void Volume(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if ((si.ContractMonthIndex == details.ContractMonthIndex) || !si.TradeType.ContractMonthExist)
					si.Volume = details;
			}
		}

		/// <summary>
		/// Same matching rule as Price, for the net change; a net change alone is enough for
		/// GetDate and GetTime to show text.
		/// </summary>
		private void NetChange(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if ((si.ContractMonthIndex == details.ContractMonthIndex) || !si.TradeType.ContractMonthExist)
					si.NetChange = details;
			}
		}

		/// <summary>
		/// Same matching rule as Price, for the previous price.
		/// </summary>
		private void PreviousPrice(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if ((si.ContractMonthIndex == details.ContractMonthIndex) || !si.TradeType.ContractMonthExist)
					si.PreviousPrice = details;
			}
		}

		/// <summary>
		/// A row with the matching index gets the price and this session's label, which GetTime
		/// shows for ZARABA rows. A row without a contract month gets only the price, and its label
		/// is unchanged.
		/// </summary>
		private void Morning1Price(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if (si.ContractMonthIndex == details.ContractMonthIndex)
				{
					si.FieldStr = "前１";
					si.Price = details;
				}
				else if (!si.TradeType.ContractMonthExist)
				{
					si.Price = details;
				}
			}
		}
		/// <summary>
		/// From here down, the session handlers update only rows with the matching index; rows
		/// without a contract month ignore these sessions.
		/// </summary>
		private void Morning2Price(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if (si.ContractMonthIndex == details.ContractMonthIndex)
				{
					si.FieldStr = "前２";
					si.Price = details;
				}
			}
		}

		private void Morning3Price(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if (si.ContractMonthIndex == details.ContractMonthIndex)
				{
					si.FieldStr = "前３";
					si.Price = details;
				}
			}
		}
		
		private void After1Price(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if (si.ContractMonthIndex == details.ContractMonthIndex)
				{
					si.FieldStr = "後１";
					si.Price = details;
				}
			}
		}

		private void After2Price(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if (si.ContractMonthIndex == details.ContractMonthIndex)
				{
					si.FieldStr = "後２";
					si.Price = details;
				}
			}
		}

		private void After3Price(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if (si.ContractMonthIndex == details.ContractMonthIndex)
				{
					si.FieldStr = "後３";
					si.Price = details;
				}
			}
		}

		private void AfterEndPrice(object sender, DPLModel.DPLDetails details)
		{
			foreach (DSnapShotItem si in mTargetSnapShotItemArray)
			{
				if (si.ContractMonthIndex == details.ContractMonthIndex)
				{
					si.FieldStr = "引後";
					si.Price = details;
				}
			}
		}

		/// <summary>
		/// Hooks for subclasses to redraw or blank one row; RowIndex gives its position.
		/// </summary>
		protected virtual void SpreadUpdate(DSnapShotItem snapShotItem)
		{}
		protected virtual void SpreadClear(DSnapShotItem snapShotItem)
		{}

		/// <summary>
		/// Reruns the view setup: subclass initialisation, a layout pass, then a fresh data request
		/// through the base GetRefreshData.
		/// </summary>
		public void ViewRefresh()
		{
			Initialize();
			OnResize(null);
			GetRefreshData();
		}

		/// <summary>
		/// Refreshes only when a DPfMCLoginAFModel reports that ContractInfoM was renewed, so rows
		/// pick up the new contract months.
		/// </summary>
		public void MasterUpdate(object sender)
		{
			if (sender is DPfMCLoginAFModel)
			{
				if (((DPfMCLoginAFModel)sender).Renew.ContractInfoM)
				{
					ViewRefresh();
				}
			}
		}

		public override void RequestTimeOut(DModel model)
		{
			if (model is DPLModel)
			{
				DPLModel dplModel = (DPLModel)model;
				DSnapShotItem si = Find(dplModel.StockCode);

				// When the stock is no longer in the list, the stock code is shown instead of
				// its name. Answering No removes the model and stops its requests; Yes leaves it
				// in place.
				DialogResult res = DSystemStatus.Instance.ShowMessage("リクエストタイムアウト:\n" + (si != null ? si.StockName : dplModel.StockCode) + "\nリトライしますか？", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (res == DialogResult.No)
				{
					RemoveModel(model);
				}
			}
		}

		/// <summary>
		/// Returns the first row with the code, or null; later rows with the same code are reached
		/// only through FindArray.
		/// </summary>
		private DSnapShotItem Find(string stockCode)
		{
			foreach (DSnapShotItem si in mSnapShotItemArray)
			{
				if (si.StockCode == stockCode) return si;
			}
			return null;
		}

		/// <summary>
		/// Returns every row with the code, possibly none, as a new list, so callers may change it
		/// without touching mSnapShotItemArray.
		/// </summary>
		private ArrayList FindArray(string stockCode)
		{
			ArrayList ret = new ArrayList();
			foreach (DSnapShotItem si in mSnapShotItemArray)
			{
				if (si.StockCode == stockCode) ret.Add(si);
			}
			return (ret);
		}

		/// <summary>
		/// Picks the print colour from the first character of a formatted value: "+" and "H" are
		/// red, a leading "-" blue, "L" blue, anything else black. A lone "-" is DATA_BLANK, so it
		/// is checked first and printed black.
		/// </summary>
		protected Color Get_PrintForeColor(string val)
		{
			if (val.Length == 0 || val == "-") return System.Drawing.Color.Black;

			string str_mark = val.Substring(0, 1);

			switch (str_mark)
			{
				case "+":
					return System.Drawing.Color.Red;
				case "H":
					return System.Drawing.Color.Red;
				case "-":
					return System.Drawing.Color.Blue;
				case "L":
					return System.Drawing.Color.Blue;
				default:
					return System.Drawing.Color.Black;
			}
		}

		/// <summary>
		/// Opens a detail window for the row: a chart for the forex service type, a price list
		/// otherwise. The wait cursor is shown only while the window is built.
		/// </summary>
		protected void ContentsLink(DSnapShotItem si)
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX )
            {
                CreateChartView(si);
            }
            else
            {
                CreatePriceListView(si);
            }

			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Opens nothing unless SoubahyoFlag is "1". The window is an MDI child of the first
		/// DPfMainView in the container, and its form status class is chosen by trade type.
		/// </summary>
		private void CreatePriceListView(DSnapShotItem si)
		{//SoubahyoOnlyFlg
			if (si.SoubahyoFlag == "1")
			{
				DPfMainView mv = null;
				// The main view supplies both the MDI parent and the font for the new window, and
				// is refreshed after it opens.
				foreach (DView v in DViewContainer.Instance)
				{
					if (v is DPfMainView)
					{
						mv = (DPfMainView)v;
						break;
					}
				}
				// Every branch follows the same steps: build the form status, create the view, and
				// only if one was returned, show it and start its requests.
				switch (si.TradeType.TradeType)
				{
					case DTradeType.TRADE_TYPE.ZARABA:
                    case DTradeType.TRADE_TYPE.ZARABA_ALLDAY:
					case DTradeType.TRADE_TYPE.KAIGAIREAL:
						{
							DPfPLZarabaFormStatus zarabaFstatus = new DPfPLZarabaFormStatus(
								si.StockCode, si.StockName,
								DConstFormStatus.DI_TYPE.MDI,
								DConstFormStatus.VIEW_TYPE.NOMAL);
							zarabaFstatus.UserFont = mv.FontPL;
							DView zarabaView = zarabaFstatus.CreateView(this);
							if (zarabaView != null)
							{
								zarabaView.MdiParent = mv;
								zarabaView.Show();
								zarabaView.RequestStart();
							}
						}
						break;
					case DTradeType.TRADE_TYPE.KAIGAI:
						string unit = si.UnitType;
						// The unit suffix is written back into the row's StockName, so it stays on
						// the row's name after the window opens.
						if (unit != null && unit != "")
						{
							si.StockName = si.StockName + " (" + unit + ")";
						}
						DPfPLKaigaiFormStatus kaigaiFstatus = new DPfPLKaigaiFormStatus(
							si.StockCode, si.StockName,
							DConstFormStatus.DI_TYPE.MDI,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						kaigaiFstatus.UserFont = mv.FontPL;
						DView kaigaiView = kaigaiFstatus.CreateView(this);
						if (kaigaiView != null)
						{
							kaigaiView.MdiParent = mv;
							kaigaiView.Show();
							kaigaiView.RequestStart();
						}
						break;
					case DTradeType.TRADE_TYPE.ITAYOSE:
						DPfPLItayoseFormStatus itayoseFstatus = new DPfPLItayoseFormStatus(
							si.StockCode, si.StockName,
							DConstFormStatus.DI_TYPE.MDI,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						itayoseFstatus.UserFont = mv.FontPL;
						DView itayoseView = itayoseFstatus.CreateView(this);
						if (itayoseView != null)
						{
							itayoseView.MdiParent = mv;
							itayoseView.Show();
							itayoseView.RequestStart();
						}
						break;
					case DTradeType.TRADE_TYPE.OPTION:
						DPfPLOptionFormStatus optionFstatus = new DPfPLOptionFormStatus(
							si.StockCode, si.StockName,
							DConstFormStatus.DI_TYPE.MDI,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						optionFstatus.UserFont = mv.FontPL;
						DView optionView = optionFstatus.CreateView(this);
						if (optionView != null)
						{
							optionView.MdiParent = mv;
							optionView.Show();
							optionView.RequestStart();
						}
						break;
					case DTradeType.TRADE_TYPE.GENBUTU:
					case DTradeType.TRADE_TYPE.GENBUTUREAL:
					case DTradeType.TRADE_TYPE.GENBUTUITA:
					case DTradeType.TRADE_TYPE.GENBUTUITAREAL:
					case DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL:
						DPfPLGenbutsuFormStatus genbutsuFstatus = new DPfPLGenbutsuFormStatus(
							si.StockCode, si.StockName,
							DConstFormStatus.DI_TYPE.MDI,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						genbutsuFstatus.UserFont = mv.FontPL;
						DView genbutsuView = genbutsuFstatus.CreateView(this);
						if (genbutsuView != null)
						{
							genbutsuView.MdiParent = mv;
							genbutsuView.Show();
							genbutsuView.RequestStart();
						}
						break;
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_REAL:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA:
					case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA_REAL:
						DPfPLGenbutsuKaigaiFormStatus genbutsu_kai_fstatus = new DPfPLGenbutsuKaigaiFormStatus(
							si.StockCode, si.StockName,
							DConstFormStatus.DI_TYPE.MDI,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						genbutsu_kai_fstatus.UserFont = mv.FontPL;
						DView genbutsu_kai_view = genbutsu_kai_fstatus.CreateView(this);
						if (genbutsu_kai_view != null)
						{
							genbutsu_kai_view.MdiParent = mv;
							genbutsu_kai_view.Show();
							genbutsu_kai_view.RequestStart();
						}
						break;
					case DTradeType.TRADE_TYPE.YEN:
					case DTradeType.TRADE_TYPE.YENREAL:
					case DTradeType.TRADE_TYPE.NYYEN:
					case DTradeType.TRADE_TYPE.NYYENREAL:
						DPfPLYenFormStatus yenFstatus = new DPfPLYenFormStatus(
							si.StockCode, si.StockName,
							DConstFormStatus.DI_TYPE.MDI,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						yenFstatus.UserFont = mv.FontPL;
						DView yenView = yenFstatus.CreateView(this);
						if (yenView != null)
						{
							yenView.MdiParent = mv;
							yenView.Show();
							yenView.RequestStart();
						}
						break;
					case DTradeType.TRADE_TYPE.INDEX:
					case DTradeType.TRADE_TYPE.INDEXREAL:
						DPfPLNikkeiAverageFormStatus indexFstatus = new DPfPLNikkeiAverageFormStatus(
							si.StockCode, si.StockName,
							DConstFormStatus.DI_TYPE.MDI,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						indexFstatus.UserFont = mv.FontPL;
						DView indexView = indexFstatus.CreateView(this);
						if (indexView != null)
						{
							indexView.MdiParent = mv;
							indexView.Show();
							indexView.RequestStart();
						}
						break;
					// Trade types not listed above open the zaraba price list.
					default:
						DPfPLZarabaFormStatus defaultFstatus = new DPfPLZarabaFormStatus(
							si.StockCode, si.StockName,
							DConstFormStatus.DI_TYPE.MDI,
							DConstFormStatus.VIEW_TYPE.NOMAL);
						defaultFstatus.UserFont = mv.FontPL;
						DView defaultView = defaultFstatus.CreateView(this);
						if (defaultView != null)
						{
							defaultView.MdiParent = mv;
							defaultView.Show();
							defaultView.RequestStart();
						}
						break;
				}
				mv.Refresh();
			}
		}

		/// <summary>
		/// Opens a chart only when ChartFlag is "1" and the stock is in the list from
		/// GetDLCStockList; otherwise nothing happens.
		/// </summary>
		private void CreateChartView(DSnapShotItem si)
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			DStockListMaker slm = new DStockListMaker();
			ArrayList dlc_stocklist = slm.GetDLCStockList();

			string cm;
			// A row with no contract month passes "0" as the month.
			if (si.ContractMonth == "" || si.ContractMonth == null)
				cm = "0";
			else
				cm = si.ContractMonth;

			//SoubahyoOnlyFlg
			if ("1".Equals(si.ChartFlag) && slm.IsEnabledStock(dlc_stocklist, si.StockCode))
			{
				// The chart takes the row's own contract month with DESIGNATE, and its parent is
				// this view's MDI parent rather than a main view looked up in the container.
				DPfChartNormalFormStatus daily_ts_fstatus = new DPfChartNormalFormStatus(
					si.StockCode, si.StockName,
					si.TradeType.TradeTypeStr, cm,
					DConstChartParameter.CONTRACT_TYPE.DESIGNATE,
					new DChartInterface(),
					DConstFormStatus.DI_TYPE.MDI,
					DConstFormStatus.VIEW_TYPE.NOMAL);
				DView daily_ts_view = daily_ts_fstatus.CreateView(base.MdiParent);
				if (daily_ts_view != null)
				{
					daily_ts_view.Show();
					daily_ts_view.RequestStart();
					this.Refresh();
				}
			}
		}

		private void InitializeComponent()
		{

		}
	}
}
