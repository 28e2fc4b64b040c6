/*
 * Loads ticker setup rows by joining STOCK_M with one of two ticker tables, turns each row into a
 * TickerMeigara, and writes an edited list back to TICKER_ENTRY. CreateTickerSetupItem maps the
 * stored contract_month code to PERIOD_STATUS and, except for ZARABA_ALLDAY trade types, calls
 * GetContractMonth to swap a near/far code for a real month from CONTRACT_INFO.
 * InsertTickerSetupItem goes the other way and stores the near/far code, not the resolved month,
 * so each reload resolves the month again. TickerMeigara also carries live quote data and renders
 * one display line through ToString.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>DPfTickerSetupInfo の概要の説明です。</summary>
	public class DPfTickerSetupInfo
	{	
		public DPfTickerSetupInfo()
		{
		}
		/// <summary>
		/// The returned name is pasted straight into the SQL text in CreateTickerSetupItem, so only
		/// these two table names can reach the query; any other enum value gives an empty string.
		/// </summary>
		private string GetTableName(TABLE tableName)
		{
			switch(tableName)
			{
				case TABLE.TICKER_ENTRY_FIXED:
					return "TICKER_ENTRY_FIXED";			
				case TABLE.TICKER_ENTRY:
					return "TICKER_ENTRY";
				default:
					return "";
			}
		}
		public enum TABLE{TICKER_ENTRY_FIXED, TICKER_ENTRY};
		/// <summary>
		/// Returns one item per joined row whose stock has no delete_time, in ticker_num order,
		/// with RowIndex set to the 0-based position in that order. A null connection gives an
		/// empty list; on OleDbException it calls ErrorExitSystem and returns whatever rows were
		/// already collected.
		/// </summary>
		public ArrayList CreateTickerSetupItem(TABLE tableName)
		{
			ArrayList array = new ArrayList();
			try 
			{
				using(OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					if(conn==null)	return array;
					OleDbCommand cmd = conn.CreateCommand();
					string strCmd		=	"Select SM.stock_code, SM.stock_name, SM.trade_type, SM.places_of_decimals, TE.contract_month, TE.alert_type, TE.alert_price "
						+"From STOCK_M As SM Inner Join "+ GetTableName(tableName) + " As TE On SM.stock_code = TE.stock_code "
						+"Where SM.delete_time Is Null "
						+"Order By TE.ticker_num";
					cmd.CommandText = strCmd;
					using(OleDbDataReader dr = cmd.ExecuteReader())
					{
						int rowIndex = 0;
						while(dr.Read())
						{
							TickerMeigara meigara = new TickerMeigara();
							if(!dr.IsDBNull(0))	meigara.StockCode = dr.GetString(0).Trim();
							if(!dr.IsDBNull(1))	meigara.StockName = dr.GetString(1).Trim();
							if(!dr.IsDBNull(2)) meigara.TradeType	= new DTradeType(dr.GetString(2).Trim());
							if(!dr.IsDBNull(3)) meigara.PlacesOfDecimals	= dr.GetInt32(3);
							if(!dr.IsDBNull(4)) meigara.ContractMonth = dr.GetString(4);
							if(!dr.IsDBNull(5))	meigara.AlertType = dr.GetInt32(5);
							if(!dr.IsDBNull(6))	meigara.AlartPrice = dr.GetDouble(6);
						
							// The stored month text is read as a number: "-1" maps to NEAR, "-2"
							// to FAR, and a real month such as "202406", or "0", falls to NORMAL.
							switch(Convert.ToInt32(meigara.ContractMonth))
							{
								case (int)TickerMeigara.PERIOD_STATUS.NEAR:
									meigara.PeriodStatus = TickerMeigara.PERIOD_STATUS.NEAR;
									break;
								case(int)TickerMeigara.PERIOD_STATUS.FAR:
									meigara.PeriodStatus = TickerMeigara.PERIOD_STATUS.FAR;
									break;
								default:
									meigara.PeriodStatus = TickerMeigara.PERIOD_STATUS.NORMAL;
									break;
							}
							// For NEAR/FAR this replaces ContractMonth with the month looked up in
							// CONTRACT_INFO; for NORMAL it only checks that a month is set and
							// throws if it is empty.
							if(meigara.TradeType.TradeType!=DTradeType.TRADE_TYPE.ZARABA_ALLDAY)	meigara.GetContractMonth();
							meigara.RowIndex = rowIndex;
							array.Add(meigara);
							++rowIndex;
						}
						dr.Close();
					}
					conn.Close();
				}
			}
			catch(OleDbException ex)
			{
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}
			return array;
		}
		/// <summary>
		/// Replaces all of TICKER_ENTRY with the list inside one transaction: every row is deleted,
		/// then each item is inserted with ticker_num equal to its list position. It never writes
		/// TICKER_ENTRY_FIXED.
		/// </summary>
		public void InsertTickerSetupItem(ArrayList array)
		{
			using(DDataBaseExecutor exec = new DDataBaseExecutor(DSystemStatus.Instance.ADOConnectUserMDB()))
			{
				exec.BeginTransaction();
				exec.Execute("Delete From TICKER_ENTRY");
				int rowIndex = 0;
				foreach(TickerMeigara item in array)
				{
					string strSql = "";
					string contractMonth = "0";
	
					// 立会時間がザラバ以外は、限月をセットしていたものとして扱う
					// (そうでない場合、限月 = 0で通常と同じ扱い)　
					if(item.TradeType.ContractMonthExist)
					{
						// NEAR and FAR are saved as their codes -1 and -2 so the loader can map
						// them back; NORMAL saves the month string as it is.
						switch(item.PeriodStatus)
						{
							case TickerMeigara.PERIOD_STATUS.NEAR:
								contractMonth = ((int)TickerMeigara.PERIOD_STATUS.NEAR).ToString();
								break;
							case TickerMeigara.PERIOD_STATUS.FAR:
								contractMonth = ((int)TickerMeigara.PERIOD_STATUS.FAR).ToString();
								break;
							default:	
								contractMonth = item.ContractMonth;
								break;
						}
					}
						strSql += "Insert into TICKER_ENTRY(";
						strSql += "ticker_num, ";
						strSql += "stock_code, ";
						strSql += "contract_month, ";
						strSql += "alert_type, ";
						strSql += "alert_price ";
						strSql += ") Values(";
					
						// ticker_num is the list position, so the list order becomes the display
						// order on the next load, which sorts by ticker_num.
						strSql += rowIndex + ", ";
						// Quotes are doubled to keep the SQL literal intact; a null code
						// concatenates as nothing, giving an empty literal ''.
						strSql += "'" + (item.StockCode == null ? null : item.StockCode.Replace("'", "''")) + "', ";
						strSql += "'" + (contractMonth == null ? null : contractMonth.Replace("'", "''")) + "', ";
						strSql += item.AlertType + ", ";
						// The double is formatted with the invariant culture, so the decimal
						// separator is always a period whatever the user's locale.
						strSql += item.AlartPrice.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ";
						strSql += ")";
					exec.Execute(strSql);
					++rowIndex;
				}
				exec.Commit();
				exec.Close();
			}
		}
		/// <summary>
		/// One ticker line: stored settings (stock, trade type, contract month, alert) plus live
		/// quote state (price, net change, time) that ToString formats.
		/// </summary>
		public class TickerMeigara
		{
			public enum STATUS{NORMAL, UPDATE, CLEAR};
			/// <summary>
			/// These numbers are what gets stored in contract_month: NORMAL=0 matches the "0" saved
			/// for types without a contract month.
			/// </summary>
			public enum PERIOD_STATUS{NORMAL=0, NEAR=-1, FAR=-2};
			private const string SIGN_END_PRICE		= "*"; 
			private const string SIGN_STOP_H			= "H"; 
			private const string SIGN_STOP_L			= "L"; 
			/// <summary>銘柄コード</summary>
			private string			mStockCode;
			public string StockCode
			{
				get{return mStockCode;}
				set{mStockCode = value;}
			}				
			/// <summary>銘柄名</summary>
			private	string			mStockName;
			public string StockName
			{
				get{return mStockName;}
				set{mStockName = value;}
			}
			/// <summary>立会い区分</summary>
			private	DTradeType		mTradeType;
			public DTradeType TradeType
			{
				get{return mTradeType;}
				set{mTradeType = value;}
			}
			/// <summary>小数点以下表示桁数</summary>
			private int				mPlacesOfDecimals;
			public int PlacesOfDecimals
			{
				get{return mPlacesOfDecimals;}
				set{mPlacesOfDecimals = value;}
			}			
			/// <summary>取引先日付</summary>
			private DateTime		mDate = DateTime.MinValue;
			public DateTime Date
			{
				get{return mDate;}
				set{mDate = value;}
			}
			/// <summary>取引先時刻</summary>
			private	DateTime		mTime = DateTime.MinValue;
			public DateTime Time
			{
				get{return mTime;}
				set{mTime = value;}
			}
			/// <summary>往復SSTRフィルードストリング</summary>
			private	string			mFieldStr = "";
			public string FieldStr
			{
				get{return mFieldStr;}
				set{mFieldStr = value;}
			}
			/// <summary>限先がセットされているか</summary>
			private PERIOD_STATUS	mPeriodStatus = PERIOD_STATUS.NORMAL;
			public PERIOD_STATUS PeriodStatus
			{
				get{return mPeriodStatus;}
				set{mPeriodStatus = value;}
			}
			/// <summary>限月</summary>
			private string			mContractMonth;
			public string ContractMonth
			{
				get{return mContractMonth;}
				set{mContractMonth = value;}
			}
			/// <summary>限先または限月のインデックス</summary>
			private int				mContractMonthIndex = -1;
			public int ContractMonthIndex
			{
				get{return mContractMonthIndex;}
				set{mContractMonthIndex = value;}
			}
			/// <summary>終値、売気配、買気配の内容</summary>
			private	DPLModel.DPLDetails	mPrice;
			public DPLModel.DPLDetails Price
			{
				get{return mPrice;}
				set{mPrice = value;}
			}
			/// <summary>前日比</summary>
			private	DPLModel.DPLDetails	mNetChange;
			public DPLModel.DPLDetails NetChange
			{
				get{return mNetChange;}
				set{mNetChange = value;}
			}
			/// <summary>リストビューの行番号</summary>
			private	int				mRowIndex = 0;
			public int RowIndex
			{
				get{return mRowIndex;}
				set{mRowIndex = value;}
			}
			/// <summary>銘柄の状態</summary>
			private STATUS				mStatus		= STATUS.NORMAL;
			public STATUS Status
			{
				get{return mStatus;}
				set{mStatus = value;}
			}

			/// <summary>アラートの種類</summary>
			private int				mAlertType = 0;
			public int AlertType
			{
				get{return mAlertType;}
				set{mAlertType = value;}
			}


			/// <summary>アラート価格</summary>
			private double			mAlartPrice = 0;
			public double AlartPrice
			{
				get{return mAlartPrice;}
				set{mAlartPrice = value;}
			}


			private bool mReachFlag = false;
			public bool ReachFlag
			{
				get{return mReachFlag;}
				set{mReachFlag = value;}
			}

			/// <summary>
			/// Wipes only the live quote fields and marks the item CLEAR; code, month and alert
			/// settings stay. Afterwards price, net change and time all render as "----".
			/// </summary>
			public void Clear()
			{
				// 時刻
				mDate		= DateTime.MinValue;
				mTime		= DateTime.MinValue;
				// 終値ストリング
				mFieldStr	= "";
				// 気配、終値
				mNetChange	= null;
				mPrice		= null;
				// 銘柄状態更新
				mStatus		= STATUS.CLEAR;
			}
			/// <summary>
			/// For NEAR/FAR, queries CONTRACT_INFO for this stock's row with period_near_order = 1
			/// or period_far_order = 1 and overwrites mContractMonth with the first row's trimmed
			/// value. If no row matches, mContractMonth keeps its code, such as "-1". PeriodStatus
			/// is left unchanged.
			/// </summary>
			public void GetContractMonth()
			{
				string strCmd		= "";
				strCmd				+= "Select contract_month ";
				strCmd				+= "From CONTRACT_INFO ";
				strCmd				+= "Where ";
				strCmd				+= "stock_code = ? And ";
				switch(mPeriodStatus)
				{
					case PERIOD_STATUS.NORMAL:
						if(this.mContractMonth==null || this.mContractMonth=="")	throw new Exception("限月が正しくセットされていません");
						return;
					case PERIOD_STATUS.NEAR:
						strCmd			+= "period_near_order = 1";
						break;
					case PERIOD_STATUS.FAR:
						strCmd			+= "period_far_order = 1";
						break;
				}
				try
				{
					using(OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
					{
						OleDbCommand cmd = conn.CreateCommand();
						cmd.CommandText = strCmd;
						// OleDb binds parameters by position to the "?", so the name is not used;
						// a null stock code is sent as an empty string.
						cmd.Parameters.AddWithValue("@stock_code", (object)this.mStockCode ?? "");
						using(OleDbDataReader dr = cmd.ExecuteReader())
						{
							if(dr.Read())
							{
								if(!dr.IsDBNull(0))	this.mContractMonth = dr.GetString(0).Trim();
							}
							dr.Close();
						}
						conn.Close();
					}
				}
				catch(OleDbException ex)
				{
					DSystemStatus.Instance.ErrorExitSystem(ex);
				}
			}
			/// <summary>
			/// Example: name "ABC", month "202406", price 38000 with 0 decimals and net change 150
			/// give "ABC  24/06  38,000  +150  (" followed by the time text and ")".
			/// </summary>
			public override string ToString()
			{
				string[] astrTickerInfo = new string[9];
				astrTickerInfo[0]		=	mStockName;
				astrTickerInfo[1]		=   "  ";
				astrTickerInfo[2]		=	ContractMonthFormat();
				astrTickerInfo[3]		=	GetPrice();
				astrTickerInfo[4]		=   "  ";
				astrTickerInfo[5]		=	GetNetChange();
				astrTickerInfo[6]		=   "  (";
				astrTickerInfo[7]		=	GetTime();
				astrTickerInfo[8]		=   ")";
				return String.Concat(astrTickerInfo); 
			}
			/// <summary>
			/// Prefixes "* ", "H " or "L " from SpecialSign, then formats the value with
			/// PlacesOfDecimals fixed decimals, e.g. 1234.5 with 2 decimals gives "1,234.50". If
			/// Val is not numeric, the raw Val is shown without the prefix.
			/// </summary>
			private string GetPrice()
			{
				if(this.mPrice==null)	return "----";
				string strPriceSign	=	"";
				switch(mPrice.SpecialSign)
				{
					case DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE:
						strPriceSign = "* ";
						break;
					case DPLModel.DPLDetails.SPECIAL_SIGN.STOP_H:
						strPriceSign = "H ";
						break;
					case DPLModel.DPLDetails.SPECIAL_SIGN.STOP_L:
						strPriceSign = "L ";
						break;
				}					
				string strResult = "";
				try
				{
					if(this.mPlacesOfDecimals>0)
					{
						string	strFormat = "#,##0.";
						// Appends one '0' per decimal place: "#,##0." with 2 places becomes
						// "#,##0.00".
						strFormat = strFormat.PadRight(strFormat.Length + this.mPlacesOfDecimals, '0');
						strResult = strPriceSign + Convert.ToDouble(this.mPrice.Val).ToString(strFormat);
					}
					else
					{
						strResult = strPriceSign + Convert.ToDouble(this.mPrice.Val).ToString("#,##0");
					}

				}
				catch(FormatException)
				{
					strResult = this.mPrice.Val;
				}
				return strResult;
			}
			/// <summary>
			/// Positive values get a "+", negatives keep the "-" from formatting, and zero gets no
			/// sign. Unlike GetPrice, a non-numeric Val yields an empty string.
			/// </summary>
			private string GetNetChange()
			{
				if(this.mNetChange==null)	return "----";

				string strResult	= "";
				try
				{
					string strSign		= "";
					double nVal			= Convert.ToDouble(mNetChange.Val);
					if(Math.Sign(nVal)==1)	strSign = "+";
					if(this.mPlacesOfDecimals>0)
					{
						string	strFormat = "#,##0.";
						strFormat = strFormat.PadRight(strFormat.Length + this.mPlacesOfDecimals, '0');
						strResult = strSign + nVal.ToString(strFormat);
					}
					else
					{
						strResult = strSign + nVal.ToString("#,##0");
					}
				}
				catch(FormatException)
				{
				}
				return strResult;
			}
			/// <summary>
			/// Expects a yyyymm-style month of at least six characters: "202406" becomes "24/06  "
			/// (characters 2-3 and 4-5 plus two spaces). Shorter values, including an unresolved
			/// "-1", give "".
			/// </summary>
			public string ContractMonthFormat()
			{
				if(mContractMonth==null || mContractMonth.Length<6)	return "";
				return mContractMonth.Substring(2, 2) + "/" + mContractMonth.Substring(4, 2) + "  ";
			}
			/// <summary>
			/// All-day trade types show the raw field string. Other types show mTime as HH:mm:ss.
			/// Both show "----" when unset.
			/// </summary>
			private string GetTime()
			{

				if(mTradeType.TradeType==DTradeType.TRADE_TYPE.ZARABA_ALLDAY)	
				{
					if(mFieldStr==null)	return "----";
					if(mFieldStr=="")		return "----";
					return mFieldStr;
				}
				else if(mTime==DateTime.MinValue)			return "----";
				return DFormatDateTime.ToString(mTime, "HH:mm:ss");
			}
		}
	}
}
