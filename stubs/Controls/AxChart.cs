// Stand-in for the chart ActiveX control (AxEvvaNix.AxChart, the Windows Forms host of EvvaNix.IChart);
// a renderer is not rebuilt. The control paints a plain frame with its stock code, keeps every value set
// on it and returns it, and raises DrawEnd after Reflect (posted, as the real control raises it once the
// drawing is done). Like the real control it reads its own data: after Initialize(path of the chart DB)
// Reflect reads the FOUR_PRICE rows of the stock code, contract month and bar type it is set to through
// the OleDb replacement, and adds the rows handed to it by SetRealData / SetRealFourPriceData(2). The
// price getters, GetFourPriceData, GetTickData and Execute answer from these rows; Term, HScroll and the
// display period choose the rows on screen. ExecuteSim (the control's trading simulation) is not rebuilt
// and returns no recordset; GetPrintSreen2 (printing into a device context) accepts the call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AxEvvaNix
{
	public class AxChart : Control, ISupportInitialize
	{
		// one bar (or one tick) of the chart
		private class Bar
		{
			public int ContractMonth;
			public int DataDate;
			public int DataTime;
			public int OccurDate;
			public int OccurTime;
			public double Open;
			public double High;
			public double Low;
			public double Close;
			public double Volume;
			public bool Real;
		}

		// connection string of the chart DB; null when Initialize named none
		private string mConnectString;
		// FOUR_PRICE rows of the current stock code, contract month and bar type
		private readonly List<Bar> mStored = new List<Bar>();
		private bool mStoredDirty = true;
		// rows handed to the control since the last ResetData or change of stock, month or bar type
		private readonly List<Bar> mReal = new List<Bar>();
		// the chart's rows: stored rows with the handed rows over them, oldest first
		private readonly List<Bar> mBars = new List<Bar>();
		// bars moved to the left (into the past) from the newest bar
		private int mScroll;
		private bool mDrawEndPending;

		private string mStockCode = "";
		private int mContractMonth;
		private short mContractMonthType;
		private short mFourPriceType;
		private int mFourPriceTypeEx;

		private string mDisplayPriodStart = "";
		private string mDisplayPriodEnd = "";

		private readonly Dictionary<int, int> mUseMaxMin = new Dictionary<int, int>();
		private readonly Dictionary<int, double> mMaxPrice = new Dictionary<int, double>();
		private readonly Dictionary<int, double> mMinPrice = new Dictionary<int, double>();
		private readonly Dictionary<int, int> mUseBasePrice = new Dictionary<int, int>();
		private readonly Dictionary<int, double> mBasePrice = new Dictionary<int, double>();
		private readonly Dictionary<int, int> mUseGridUnit = new Dictionary<int, int>();
		private readonly Dictionary<int, double> mGridUnit = new Dictionary<int, double>();

		private readonly Dictionary<(short, short, short), (int fore, int back, short lineType, short lineSize)> mLineColors = new Dictionary<(short, short, short), (int, int, short, short)>();
		private readonly Dictionary<short, int> mPVColors = new Dictionary<short, int>();
		private int mMLColor;
		private readonly Dictionary<(short, short), float[]> mTechnicalParameters = new Dictionary<(short, short), float[]>();
		private readonly Dictionary<(short, short), short> mSimTypes = new Dictionary<(short, short), short>();
		private short mSimParamType;
		private float mSimParam1;
		private float mSimParam2;
		private bool mSimDivideFlag;
		private float mSimDividePercent;

		private short mUntimeSeqType;
		private short mPFPriceSwitchFrame;
		private float mPFPriceSwitchPrice;
		private short mPFRatioSwitchFrame;
		private float mPFRatioSwitchRatio;
		private short mNewPriceCount;
		private short mUntimeSeqTerm;

		private short mSayaChartType;
		private string[] mSayaStockCode = new string[] { "", "", "" };
		private short[] mSayaContractMonthType = new short[3];
		private int[] mSayaContractMonth = new int[3];
		private string mLifeBarStockCode = "";
		private int[] mLifeBarContractMonth = new int[0];
		private string mSeasonTrendStockCode = "";
		private int mSeasonTrendContractMonth;
		private readonly Dictionary<(string, int, int), double> mUnitMagnification = new Dictionary<(string, int, int), double>();

		private int[] mAlertType = new int[0];
		private int[] mAlertMode = new int[0];
		private double[] mAlertPrice = new double[0];

		public event _IChartEvents_DrawEndEventHandler DrawEnd;

		public AxChart()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		#region properties

		public short AppMode { get; set; }
		public short Basetsu { get; set; }
		public short BoldLineMode { get; set; }
		public short ChartType { get; set; }
		public short DisplayMode { get; set; }
		public short DisplayStockName { get; set; }
		public short ItayoseFlag { get; set; }
		public short MagnificationMode { get; set; }
		public short MdbMode { get; set; }
		public short MinMdbMode { get; set; }
		public short PrecisionMode { get; set; }
		public short SayaRevise { get; set; }
		public short ScreenType { get; set; }
		public short Term { get; set; }
		public short UpdateTimeMode { get; set; }
		public short UseChartPlusMaxMin { get; set; }
		public short VScrollMode { get; set; }
		public int AlertFlashInterval { get; set; }
		public int AlertFlashTime { get; set; }
		public int Precision { get; set; }
		public int LifeBarPrecision { get; set; }
		public int SeasonTrendPrecision { get; set; }
		public int SayaPrecision1 { get; set; }
		public int SayaPrecision2 { get; set; }
		public bool CommentMode { get; set; }
		public bool DateView { get; set; }
		public bool DisplayPriodMode { get; set; }
		public bool ExplanatoryMode { get; set; }
		public bool PriceViewMode { get; set; }
		public bool RealTimeMode { get; set; }
		public bool SimulationMode { get; set; }
		public bool TermGridVisible { get; set; }
		public bool TrendLineMode { get; set; }
		public string ConfigType { get; set; } = "";
		public string SayaConfigType1 { get; set; } = "";
		public string SayaConfigType2 { get; set; } = "";
		public string SayaStockName1 { get; set; } = "";
		public string SayaStockName2 { get; set; } = "";
		public double SayaMagnification1 { get; set; }
		public double SayaMagnification2 { get; set; }

		// background colour as a COM colour (0x00BBGGRR)
		public int CtlBackColor
		{
			get { return ColorTranslator.ToWin32(BackColor); }
			set { BackColor = ColorTranslator.FromWin32(value); }
		}

		public string StockCode
		{
			get { return mStockCode; }
			set
			{
				if (value != mStockCode)
				{
					mStockCode = value ?? "";
					DataKeyChanged();
				}
			}
		}

		public int ContractMonth
		{
			get { return mContractMonth; }
			set
			{
				if (value != mContractMonth)
				{
					mContractMonth = value;
					DataKeyChanged();
				}
			}
		}

		// 0 near, 1 far, 2 designated month, 3 all months
		public short ContractMonthType
		{
			get { return mContractMonthType; }
			set
			{
				if (value != mContractMonthType)
				{
					mContractMonthType = value;
					DataKeyChanged();
				}
			}
		}

		// bar type in the old numbering (0 15-Min, 1 tick, 2 5-Min, 3 1-Hour, 4 1-Setsu, 5 1-Day,
		// 6 1-Week, 7 1-Month, 100 30-Min, 101 2-Hour, 102 4-Hour); FourPriceTypeEx wins when set
		public short FourPriceType
		{
			get { return mFourPriceType; }
			set
			{
				if (value != mFourPriceType)
				{
					mFourPriceType = value;
					DataKeyChanged();
				}
			}
		}

		// bar type (10 tick, 20 1-Min, 30 5-Min, 50 15-Min, 60 30-Min, 70 1-Hour, 72 2-Hour, 74 4-Hour,
		// 90 1-Setsu, 100 1-Day, 110 1-Week, 120 1-Month)
		public int FourPriceTypeEx
		{
			get { return mFourPriceTypeEx; }
			set
			{
				if (value != mFourPriceTypeEx)
				{
					mFourPriceTypeEx = value;
					DataKeyChanged();
				}
			}
		}

		// number of rows the chart holds
		public int RowCount
		{
			get { return mBars.Count; }
		}

		#endregion

		#region data

		public void Initialize(string AppPath)
		{
			// AppPath is the chart DB's file followed by its connection options
			if (string.IsNullOrEmpty(AppPath))
				mConnectString = null;
			else
				mConnectString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppPath;
			mStoredDirty = true;
		}

		public void ResetData()
		{
			mReal.Clear();
			mBars.Clear();
			mStoredDirty = true;
			mScroll = 0;
		}

		private void DataKeyChanged()
		{
			mReal.Clear();
			mStoredDirty = true;
			mScroll = 0;
			Invalidate();
		}

		public void Reflect()
		{
			if (mStoredDirty)
				LoadStored();
			BuildBars();
			Invalidate();
			RaiseDrawEnd();
		}

		// the FOUR_PRICE four_price_type of the bar type the chart is set to
		private string GetFourPriceTypeString()
		{
			int type = mFourPriceTypeEx;
			if (type == 0)
			{
				switch (mFourPriceType)
				{
					case 0: type = 50; break;
					case 1: type = 10; break;
					case 2: type = 30; break;
					case 3: type = 70; break;
					case 4: type = 90; break;
					case 6: type = 110; break;
					case 7: type = 120; break;
					case 100: type = 60; break;
					case 101: type = 72; break;
					case 102: type = 74; break;
					default: type = 100; break;
				}
			}
			switch (type)
			{
				case 10: return "tick";
				case 20: return "1-Min";
				case 30: return "5-Min";
				case 50: return "15-Min";
				case 60: return "30-Min";
				case 70: return "1-Hour";
				case 72: return "2-Hour";
				case 74: return "4-Hour";
				case 90: return "1-Setsu";
				case 110: return "1-Week";
				case 120: return "1-Month";
				default: return "1-Day";
			}
		}

		private void LoadStored()
		{
			mStored.Clear();
			mStoredDirty = false;
			if (mConnectString == null || mStockCode == "")
				return;

			string sql = "SELECT contract_month, occur_time, opening_price, highest_price, lowest_price, closing_price, volume, data_time " +
				"FROM FOUR_PRICE WHERE stock_code = ? AND four_price_type = ? AND delete_flag <> 1";
			// near, far and designated months are stored with their contract type; a designated
			// month also names its month
			if (mContractMonthType >= 0 && mContractMonthType <= 2)
				sql += " AND contract_type = ?";
			if (mContractMonthType == 2)
				sql += " AND contract_month = ?";
			sql += " ORDER BY occur_time";

			try
			{
				using (OleDbConnection conn = new OleDbConnection(mConnectString))
				{
					OleDbCommand cmd = new OleDbCommand(sql, conn);
					cmd.Parameters.AddWithValue("@stock_code", mStockCode);
					cmd.Parameters.AddWithValue("@four_price_type", GetFourPriceTypeString());
					if (mContractMonthType >= 0 && mContractMonthType <= 2)
						cmd.Parameters.AddWithValue("@contract_type", (int)mContractMonthType);
					if (mContractMonthType == 2)
						cmd.Parameters.AddWithValue("@contract_month", mContractMonth);
					conn.Open();
					using (OleDbDataReader reader = cmd.ExecuteReader())
					{
						int contractMonth = reader.GetOrdinal("contract_month");
						int occurTime = reader.GetOrdinal("occur_time");
						int openingPrice = reader.GetOrdinal("opening_price");
						int highestPrice = reader.GetOrdinal("highest_price");
						int lowestPrice = reader.GetOrdinal("lowest_price");
						int closingPrice = reader.GetOrdinal("closing_price");
						int volume = reader.GetOrdinal("volume");
						int dataTime = reader.GetOrdinal("data_time");
						while (reader.Read())
						{
							Bar bar = new Bar();
							bar.ContractMonth = reader.IsDBNull(contractMonth) ? 0 : reader.GetInt32(contractMonth);
							DateTime occur = reader.GetDateTime(occurTime);
							bar.OccurDate = occur.Year * 10000 + occur.Month * 100 + occur.Day;
							bar.OccurTime = occur.Hour * 10000 + occur.Minute * 100 + occur.Second;
							bar.Open = reader.IsDBNull(openingPrice) ? 0 : reader.GetDouble(openingPrice);
							bar.High = reader.IsDBNull(highestPrice) ? 0 : reader.GetDouble(highestPrice);
							bar.Low = reader.IsDBNull(lowestPrice) ? 0 : reader.GetDouble(lowestPrice);
							bar.Close = reader.IsDBNull(closingPrice) ? 0 : reader.GetDouble(closingPrice);
							bar.Volume = reader.IsDBNull(volume) ? 0 : reader.GetDouble(volume);
							DateTime data = reader.IsDBNull(dataTime) ? occur : reader.GetDateTime(dataTime);
							bar.DataDate = data.Year * 10000 + data.Month * 100 + data.Day;
							bar.DataTime = data.Hour * 10000 + data.Minute * 100 + data.Second;
							mStored.Add(bar);
						}
					}
				}
			}
			catch (OleDbException)
			{
				// an unreadable chart DB leaves the chart with the rows handed to it
				mStored.Clear();
			}
		}

		private static long TimeKey(Bar bar)
		{
			return (long)bar.OccurDate * 1000000L + bar.OccurTime;
		}

		// stored rows with the handed rows over them (same contract month and occur time), oldest first
		private void BuildBars()
		{
			Dictionary<(int, long), int> index = new Dictionary<(int, long), int>();
			mBars.Clear();
			foreach (Bar bar in mStored)
			{
				index[(bar.ContractMonth, TimeKey(bar))] = mBars.Count;
				mBars.Add(bar);
			}
			foreach (Bar bar in mReal)
			{
				int at;
				if (index.TryGetValue((bar.ContractMonth, TimeKey(bar)), out at) && !mBars[at].Real)
				{
					mBars[at] = bar;
				}
				else
				{
					mBars.Add(bar);
				}
			}
			// a stable sort keeps ticks of one second in the order they came
			List<Bar> sorted = mBars.OrderBy(TimeKey).ToList();
			mBars.Clear();
			mBars.AddRange(sorted);

			int maxScroll = Math.Max(0, CountInPeriod() - Math.Max((int)Term, 1));
			if (mScroll > maxScroll)
				mScroll = maxScroll;
		}

		// a handed row replaces the handed row of the same contract month and occur time
		private void AddReal(Bar bar, bool replace)
		{
			if (replace)
			{
				for (int i = mReal.Count - 1; i >= 0; i--)
				{
					if (mReal[i].ContractMonth == bar.ContractMonth && TimeKey(mReal[i]) == TimeKey(bar))
					{
						mReal[i] = bar;
						return;
					}
				}
			}
			mReal.Add(bar);
		}

		public void SetRealData(ref int[] contract_month, ref int[] dd, ref int[] tt, ref double[] closePrice, ref double[] volume, short count)
		{
			for (int i = 0; i < count; i++)
			{
				Bar bar = new Bar();
				bar.ContractMonth = contract_month[i];
				bar.OccurDate = bar.DataDate = dd[i];
				bar.OccurTime = bar.DataTime = tt[i];
				bar.Open = bar.High = bar.Low = bar.Close = closePrice[i];
				bar.Volume = volume[i];
				bar.Real = true;
				// ticks of the same second are all kept
				AddReal(bar, false);
			}
		}

		public void SetRealFourPriceData(ref int[] contract_month, ref int[] date, ref int[] time, ref double[] openPrice, ref double[] hiPrice, ref double[] lowPrice, ref double[] closePrice, ref double[] volume, ref int[] occurDate, ref int[] occurTime, short count, string StockCode, ref int[] sayaTarget)
		{
			for (int i = 0; i < count; i++)
			{
				Bar bar = new Bar();
				bar.ContractMonth = contract_month[i];
				bar.DataDate = date[i];
				bar.DataTime = time[i];
				bar.Open = openPrice[i];
				bar.High = hiPrice[i];
				bar.Low = lowPrice[i];
				bar.Close = closePrice[i];
				bar.Volume = volume[i];
				bar.OccurDate = occurDate[i];
				bar.OccurTime = occurTime[i];
				bar.Real = true;
				AddReal(bar, true);
			}
		}

		public void SetRealFourPriceData2(ref int[] contract_month, ref int[] date, ref int[] time, ref double[] openPrice, ref double[] hiPrice, ref double[] lowPrice, ref double[] closePrice, ref string[] openPriceFlag, ref string[] hiPriceFlag, ref string[] lowPriceFlag, ref string[] closePriceFlag, ref double[] volume, ref int[] occurDate, ref int[] occurTime, ref int[] updateDate, ref int[] updateTime, short count, string StockCode, ref int[] sayaTarget)
		{
			SetRealFourPriceData(ref contract_month, ref date, ref time, ref openPrice, ref hiPrice, ref lowPrice, ref closePrice, ref volume, ref occurDate, ref occurTime, count, StockCode, ref sayaTarget);
		}

		// inner-factor rows (volume breakdown) are only drawn by the real control; the stand-in draws none
		public void SetRealInnerFactorData(ref int[] contract_month, ref int[] date, ref int[] time, ref double[] MatchVolume, ref double[] TradeItems, ref double[] SelfSale, ref double[] SelfBuy, ref double[] StoreSale, ref double[] StoreBuy, ref int[] occurDate, ref int[] occurTime, short count, string StockCode)
		{
		}

		// the display period as yyyymmdd numbers, when it is on and readable
		private bool GetPeriod(out int start, out int end)
		{
			start = 0;
			end = 0;
			return DisplayPriodMode
				&& int.TryParse((mDisplayPriodStart ?? "").Replace("/", ""), out start)
				&& int.TryParse((mDisplayPriodEnd ?? "").Replace("/", ""), out end);
		}

		private List<Bar> BarsInPeriod()
		{
			int start, end;
			if (!GetPeriod(out start, out end))
				return mBars;
			List<Bar> bars = new List<Bar>();
			foreach (Bar bar in mBars)
			{
				if (bar.OccurDate >= start && bar.OccurDate <= end)
					bars.Add(bar);
			}
			return bars;
		}

		private int CountInPeriod()
		{
			return BarsInPeriod().Count;
		}

		// the bars on screen: Term bars ending mScroll bars before the newest
		private List<Bar> VisibleBars()
		{
			List<Bar> bars = BarsInPeriod();
			int last = bars.Count - mScroll;
			int first = Term > 0 ? Math.Max(0, last - Term) : 0;
			if (last <= first)
				return new List<Bar>();
			return bars.GetRange(first, last - first);
		}

		public void HScroll(short MoveValue)
		{
			// a positive value moves to the left (into the past); the newest bar is the right end
			int maxScroll = Math.Max(0, CountInPeriod() - Math.Max((int)Term, 1));
			mScroll = Math.Max(0, Math.Min(maxScroll, mScroll + MoveValue));
			Invalidate();
		}

		public void HScrollInit()
		{
			mScroll = 0;
			Invalidate();
		}

		// the vertical scroll moves the fixed price range of the price section
		public void VScrollDouble(double MoveValue)
		{
			double max, min;
			GetMaxPrice(1, out max);
			GetMinPrice(1, out min);
			mMaxPrice[1] = max + MoveValue;
			mMinPrice[1] = min + MoveValue;
			mUseMaxMin[1] = 1;
			Invalidate();
		}

		public void GetFourPriceValue(out int dd, out int tt, out double o, out double h, out double l, out double c, out bool realFlg, out int frDate, out int toDate)
		{
			// the newest bar on screen, and the dates of the first and last bars on screen
			List<Bar> bars = VisibleBars();
			if (bars.Count == 0)
			{
				dd = 0;
				tt = -1;
				o = h = l = c = 0;
				realFlg = false;
				frDate = toDate = 0;
				return;
			}
			Bar bar = bars[bars.Count - 1];
			dd = bar.OccurDate;
			tt = bar.OccurTime;
			o = bar.Open;
			h = bar.High;
			l = bar.Low;
			c = bar.Close;
			realFlg = bar.Real;
			frDate = bars[0].OccurDate;
			toDate = bar.OccurDate;
		}

		public void GetFourPriceData(int sayaTarget, out int[] ContractMonth, out int[] dd, out int[] tt, out double[] OpeningPrice, out double[] HighPrice, out double[] lowPrice, out double[] ClosingPrice, out double[] volume, out int[] occurDate, out int[] occurTime, out short count)
		{
			List<Bar> bars = BarsInPeriod();
			int n = Math.Min(bars.Count, (int)short.MaxValue);
			ContractMonth = new int[n];
			dd = new int[n];
			tt = new int[n];
			OpeningPrice = new double[n];
			HighPrice = new double[n];
			lowPrice = new double[n];
			ClosingPrice = new double[n];
			volume = new double[n];
			occurDate = new int[n];
			occurTime = new int[n];
			for (int i = 0; i < n; i++)
			{
				Bar bar = bars[bars.Count - n + i];
				ContractMonth[i] = bar.ContractMonth;
				dd[i] = bar.DataDate;
				tt[i] = bar.DataTime;
				OpeningPrice[i] = bar.Open;
				HighPrice[i] = bar.High;
				lowPrice[i] = bar.Low;
				ClosingPrice[i] = bar.Close;
				volume[i] = bar.Volume;
				occurDate[i] = bar.OccurDate;
				occurTime[i] = bar.OccurTime;
			}
			count = (short)n;
		}

		public void GetTickData(int cm, out int[] ContractMonth, out int[] dd, out int[] tt, out double[] ClosingPrice, out double[] volume, out short count)
		{
			// the rows of contract month cm (0: every month)
			List<Bar> bars = new List<Bar>();
			foreach (Bar bar in BarsInPeriod())
			{
				if (cm == 0 || bar.ContractMonth == cm)
					bars.Add(bar);
			}
			if (bars.Count > short.MaxValue)
				bars = bars.GetRange(bars.Count - short.MaxValue, short.MaxValue);
			int n = bars.Count;
			ContractMonth = new int[n];
			dd = new int[n];
			tt = new int[n];
			ClosingPrice = new double[n];
			volume = new double[n];
			for (int i = 0; i < n; i++)
			{
				ContractMonth[i] = bars[i].ContractMonth;
				dd[i] = bars[i].OccurDate;
				tt[i] = bars[i].OccurTime;
				ClosingPrice[i] = bars[i].Close;
				volume[i] = bars[i].Volume;
			}
			count = (short)n;
		}

		// the chart's rows as a recordset for the data list
		public object Execute()
		{
			ADODB.Recordset record = new ADODB.Recordset();
			byte scale = (byte)Math.Max(0, Math.Min(15, Precision));
			record.Fields.Append("日付", typeof(string), 0, 0);
			record.Fields.Append("時間", typeof(string), 0, 0);
			record.Fields.Append("始値", typeof(double), 15, scale);
			record.Fields.Append("高値", typeof(double), 15, scale);
			record.Fields.Append("安値", typeof(double), 15, scale);
			record.Fields.Append("終値", typeof(double), 15, scale);
			record.Fields.Append("出来高", typeof(double), 15, 0);
			foreach (Bar bar in BarsInPeriod())
			{
				string date = (bar.OccurDate / 10000).ToString("0000") + "/" + (bar.OccurDate / 100 % 100).ToString("00") + "/" + (bar.OccurDate % 100).ToString("00");
				string time = bar.OccurTime < 0 ? "" : (bar.OccurTime / 10000).ToString("00") + ":" + (bar.OccurTime / 100 % 100).ToString("00");
				record.AddRow(date, time, bar.Open, bar.High, bar.Low, bar.Close, bar.Volume);
			}
			return record;
		}

		// the control's trading simulation is not rebuilt: no result recordset
		public object ExecuteSim(short TargetChart)
		{
			return null;
		}

		#endregion

		#region price range

		private double VisibleMax()
		{
			List<Bar> bars = VisibleBars();
			if (bars.Count == 0)
				return 0;
			double max = double.MinValue;
			foreach (Bar bar in bars)
				max = Math.Max(max, bar.High);
			return max;
		}

		private double VisibleMin()
		{
			List<Bar> bars = VisibleBars();
			if (bars.Count == 0)
				return 0;
			double min = double.MaxValue;
			foreach (Bar bar in bars)
				min = Math.Min(min, bar.Low);
			return min;
		}

		private bool IsFixed(int section)
		{
			int b;
			return mUseMaxMin.TryGetValue(section, out b) && b != 0;
		}

		// the top of the section's price range: the value set on it when fixed, else the highest
		// price on screen
		public void GetMaxPrice(int section, out double value)
		{
			if (IsFixed(section) && mMaxPrice.ContainsKey(section))
				value = mMaxPrice[section];
			else
				value = VisibleMax();
		}

		public void GetMinPrice(int section, out double value)
		{
			if (IsFixed(section) && mMinPrice.ContainsKey(section))
				value = mMinPrice[section];
			else
				value = VisibleMin();
		}

		// the range of all the chart's rows
		public void GetLimitPrice(int section, ref double min, ref double max)
		{
			List<Bar> bars = BarsInPeriod();
			if (bars.Count == 0)
			{
				min = 0;
				max = 0;
				return;
			}
			min = double.MaxValue;
			max = double.MinValue;
			foreach (Bar bar in bars)
			{
				min = Math.Min(min, bar.Low);
				max = Math.Max(max, bar.High);
			}
		}

		public void SetMaxPrice(int section, double value)
		{
			mMaxPrice[section] = value;
		}

		public void SetMinPrice(int section, double value)
		{
			mMinPrice[section] = value;
		}

		// 1: the section shows the range set by SetMaxPrice/SetMinPrice, 0: the range of its data
		public void SetUseChartMaxMinPrice(int section, int b)
		{
			mUseMaxMin[section] = b;
		}

		public void SetUseChartBasePrice2(int section, int b)
		{
			mUseBasePrice[section] = b;
		}

		public void SetChartBasePrice(int section, double value)
		{
			mBasePrice[section] = value;
		}

		public void SetUseChartGridUnit2(int section, int b)
		{
			mUseGridUnit[section] = b;
		}

		public void SetChartGridUnit(int section, double value)
		{
			mGridUnit[section] = value;
		}

		public void GetChartGridUnit(int section, out double value)
		{
			if (!mGridUnit.TryGetValue(section, out value))
				value = 0;
		}

		#endregion

		#region settings

		public void SetLineColor(short iDLID, short type, short cnt, int fore, int back, short lineType, short lineSize)
		{
			mLineColors[(iDLID, type, cnt)] = (fore, back, lineType, lineSize);
		}

		public void GetLineColor(short iDLID, short type, short cnt, out int fore, out int back, out short lineType, out short lineSize)
		{
			(int fore, int back, short lineType, short lineSize) line;
			mLineColors.TryGetValue((iDLID, type, cnt), out line);
			fore = line.fore;
			back = line.back;
			lineType = line.lineType;
			lineSize = line.lineSize;
		}

		public void SetPVColor(short i, int fore)
		{
			mPVColors[i] = fore;
		}

		public void SetMLColor(int fore)
		{
			mMLColor = fore;
		}

		public void PutTechnicalParameter(short TechnicalChartType, short TargetChart, float Parameter1, float Parameter2, float Parameter3, float Parameter4, float Parameter5)
		{
			mTechnicalParameters[(TechnicalChartType, TargetChart)] = new float[] { Parameter1, Parameter2, Parameter3, Parameter4, Parameter5 };
		}

		public void GetTechnicalParameter(short TechnicalChartType, short TargetChart, out float Parameter1, out float Parameter2, out float Parameter3, out float Parameter4, out float Parameter5)
		{
			float[] p;
			if (!mTechnicalParameters.TryGetValue((TechnicalChartType, TargetChart), out p))
				p = new float[5];
			Parameter1 = p[0];
			Parameter2 = p[1];
			Parameter3 = p[2];
			Parameter4 = p[3];
			Parameter5 = p[4];
		}

		public void PutSimType(short TechnicalChartType, short TargetChart, short SimType)
		{
			mSimTypes[(TechnicalChartType, TargetChart)] = SimType;
		}

		public short GetSimType(short TechnicalChartType, short TargetChart)
		{
			short simType;
			mSimTypes.TryGetValue((TechnicalChartType, TargetChart), out simType);
			return simType;
		}

		public void PutSimParameter(short SimulationParamType, float Parameter1, float Parameter2)
		{
			mSimParamType = SimulationParamType;
			mSimParam1 = Parameter1;
			mSimParam2 = Parameter2;
		}

		public void GetSimParameter(out short SimulationParamType, out float Parameter1, out float Parameter2)
		{
			SimulationParamType = mSimParamType;
			Parameter1 = mSimParam1;
			Parameter2 = mSimParam2;
		}

		public void PutSimDivide(bool DivideFlag, float Parameter1)
		{
			mSimDivideFlag = DivideFlag;
			mSimDividePercent = Parameter1;
		}

		public void GetSimDivide(out bool pVal, out float Parameter1)
		{
			pVal = mSimDivideFlag;
			Parameter1 = mSimDividePercent;
		}

		public void PutDisplayPriod(string start, string end)
		{
			mDisplayPriodStart = start ?? "";
			mDisplayPriodEnd = end ?? "";
			mScroll = 0;
		}

		public void GetDisplayPriod(out string start, out string end)
		{
			start = mDisplayPriodStart;
			end = mDisplayPriodEnd;
		}

		public void PutUntimeSeqChart(short UntimeSeqType, short PFPriceSwitchFrame, float PFPriceSwitchPrice, short PFRatioSwitchFrame, float PFRatioSwitchRatio, short NewPriceCount, short Term)
		{
			mUntimeSeqType = UntimeSeqType;
			mPFPriceSwitchFrame = PFPriceSwitchFrame;
			mPFPriceSwitchPrice = PFPriceSwitchPrice;
			mPFRatioSwitchFrame = PFRatioSwitchFrame;
			mPFRatioSwitchRatio = PFRatioSwitchRatio;
			mNewPriceCount = NewPriceCount;
			mUntimeSeqTerm = Term;
		}

		public void GetUntimeSeqChart(out short UntimeSeqType, out short PFPriceSwitchFrame, out float PFPriceSwitchPrice, out short PFRatioSwitchFrame, out float PFRatioSwitchRatio, out short NewPriceCount, out short Term)
		{
			UntimeSeqType = mUntimeSeqType;
			PFPriceSwitchFrame = mPFPriceSwitchFrame;
			PFPriceSwitchPrice = mPFPriceSwitchPrice;
			PFRatioSwitchFrame = mPFRatioSwitchFrame;
			PFRatioSwitchRatio = mPFRatioSwitchRatio;
			NewPriceCount = mNewPriceCount;
			Term = mUntimeSeqTerm;
		}

		public void PutSayaChart(short ChartType, string StockCode1, short ContractMonthType1, int ContractMonth1, string StockCode2, short ContractMonthType2, int ContractMonth2)
		{
			mSayaChartType = ChartType;
			mSayaStockCode[0] = StockCode1;
			mSayaContractMonthType[0] = ContractMonthType1;
			mSayaContractMonth[0] = ContractMonth1;
			mSayaStockCode[1] = StockCode2;
			mSayaContractMonthType[1] = ContractMonthType2;
			mSayaContractMonth[1] = ContractMonth2;
		}

		public void GetSayaChart(out short ChartType, out string StockCode1, out short ContractMonthType1, out int ContractMonth1, out string StockCode2, out short ContractMonthType2, out int ContractMonth2)
		{
			ChartType = mSayaChartType;
			StockCode1 = mSayaStockCode[0];
			ContractMonthType1 = mSayaContractMonthType[0];
			ContractMonth1 = mSayaContractMonth[0];
			StockCode2 = mSayaStockCode[1];
			ContractMonthType2 = mSayaContractMonthType[1];
			ContractMonth2 = mSayaContractMonth[1];
		}

		public void PutSayaChartThree(short ChartType, string StockCode1, short ContractMonthType1, int ContractMonth1, string StockCode2, short ContractMonthType2, int ContractMonth2, string StockCode3, short ContractMonthType3, int ContractMonth3)
		{
			PutSayaChart(ChartType, StockCode1, ContractMonthType1, ContractMonth1, StockCode2, ContractMonthType2, ContractMonth2);
			mSayaStockCode[2] = StockCode3;
			mSayaContractMonthType[2] = ContractMonthType3;
			mSayaContractMonth[2] = ContractMonth3;
		}

		public void PutLifeBar(string StockCode, ref int[] ContractMonth)
		{
			mLifeBarStockCode = StockCode;
			mLifeBarContractMonth = (int[])ContractMonth.Clone();
		}

		public void PutSeasonTrend(string StockCode, int ContractMonth)
		{
			mSeasonTrendStockCode = StockCode;
			mSeasonTrendContractMonth = ContractMonth;
		}

		public void SetUnitMagnification(string StockCode, int ContractMonth, double unitMagnification, int sayaTarget)
		{
			mUnitMagnification[(StockCode, ContractMonth, sayaTarget)] = unitMagnification;
		}

		// no setter of these settings is called; they keep the control's initial values (0)
		public void GetChartPlus(out short UpChartType, out short SmaShortTerm, out short SmaLongTerm, out short BollingerFreq, out float BollingerSD, out short EnvelopeFreq, out float EnvelopePercent, out short VolumeDistType, out float VolumeDistPercent, out float VolumeDistPrice, out short VolumeDistPeriod)
		{
			UpChartType = SmaShortTerm = SmaLongTerm = BollingerFreq = EnvelopeFreq = VolumeDistType = VolumeDistPeriod = 0;
			BollingerSD = EnvelopePercent = VolumeDistPercent = VolumeDistPrice = 0;
		}

		public void GetIndicater1(out short IndicaterType, out short RsiShortTerm, out short RsiLongTerm, out short RsiSmoothShortTerm, out short RsiSmoothLongTerm, out short StochastK, out short StochastD, out short StochastSD, out short RciShortTerm, out short RciLongTerm, out short MaDeviationShortTerm, out short MaDeviationLongTerm, out short MacdShortTerm, out short MacdLongTerm, out short MacdMa, out short VolRatioShortTerm, out short VolRatioLongTerm)
		{
			IndicaterType = RsiShortTerm = RsiLongTerm = RsiSmoothShortTerm = RsiSmoothLongTerm = StochastK = StochastD = StochastSD = RciShortTerm = RciLongTerm = 0;
			MaDeviationShortTerm = MaDeviationLongTerm = MacdShortTerm = MacdLongTerm = MacdMa = VolRatioShortTerm = VolRatioLongTerm = 0;
		}

		public void GetIndicater2(out short IndicaterType, out short RsiShortTerm, out short RsiLongTerm, out short RsiSmoothShortTerm, out short RsiSmoothLongTerm, out short StochastK, out short StochastD, out short StochastSD, out short RciShortTerm, out short RciLongTerm, out short MaDeviationShortTerm, out short MaDeviationLongTerm, out short MacdShortTerm, out short MacdLongTerm, out short MacdMa, out short VolRatioShortTerm, out short VolRatioLongTerm)
		{
			GetIndicater1(out IndicaterType, out RsiShortTerm, out RsiLongTerm, out RsiSmoothShortTerm, out RsiSmoothLongTerm, out StochastK, out StochastD, out StochastSD, out RciShortTerm, out RciLongTerm, out MaDeviationShortTerm, out MaDeviationLongTerm, out MacdShortTerm, out MacdLongTerm, out MacdMa, out VolRatioShortTerm, out VolRatioLongTerm);
		}

		public void SetAlertLine(ref int[] type, ref int[] mode, ref double[] price, int count)
		{
			mAlertType = new int[count];
			mAlertMode = new int[count];
			mAlertPrice = new double[count];
			Array.Copy(type, mAlertType, count);
			Array.Copy(mode, mAlertMode, count);
			Array.Copy(price, mAlertPrice, count);
		}

		public void AlertLineClear()
		{
			mAlertType = new int[0];
			mAlertMode = new int[0];
			mAlertPrice = new double[0];
		}

		#endregion

		#region drawing

		private void RaiseDrawEnd()
		{
			// raised once the drawing is done, after the caller's code: callers subscribe after
			// calling Reflect
			if (mDrawEndPending)
				return;
			mDrawEndPending = true;
			if (IsHandleCreated)
				BeginInvoke(new MethodInvoker(OnDrawEnd));
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (mDrawEndPending)
				BeginInvoke(new MethodInvoker(OnDrawEnd));
		}

		private void OnDrawEnd()
		{
			if (!mDrawEndPending)
				return;
			mDrawEndPending = false;
			if (DrawEnd != null)
				DrawEnd(this, new _IChartEvents_DrawEndEvent(0));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// a plain frame with the stock code
			Rectangle bounds = ClientRectangle;
			Color fore = BackColor.GetBrightness() < 0.5f ? Color.White : Color.Black;
			using (SolidBrush brush = new SolidBrush(BackColor))
				e.Graphics.FillRectangle(brush, bounds);
			using (Pen pen = new Pen(fore))
				e.Graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
			using (SolidBrush brush = new SolidBrush(fore))
				e.Graphics.DrawString(mStockCode, Font, brush, bounds.X + 4, bounds.Y + 4);
		}

		// prints the chart into a device context. The handle comes as an int, which cannot address a
		// device context of a 64-bit process, and the stand-in renders no chart: the call is accepted
		public void GetPrintSreen2(int ihdcp, int left, int top, int right, int bottom, short bwFlag)
		{
		}

		#endregion
	}
}
