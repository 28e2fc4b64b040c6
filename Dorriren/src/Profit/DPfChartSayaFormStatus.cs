/*
 * Holds the form state for a chart that pairs a second instrument with the first one kept by the
 * base class. It stores the second instrument's code, contract month and type, names, decimal
 * places, unit magnification values and its own vertical price scale. The constructor passes the
 * first instrument's arguments to the base, stores the second set and makes sure a second chart
 * interface exists. It then resets both interfaces' flags, seeds default chart-plus and indicator
 * parameters, and fills the second instrument's derived fields from its code through
 * ReSetProperty. ReSetSearchCode2 repeats that lookup when the second code changes, and
 * LayoutEntry and LayoutCall save and restore the second-instrument and scale settings as string
 * entries after the base class has handled its own.
 */
using System;
using System.Windows.Forms;
using Dorriren.Core;
namespace Dorriren.Profit
{
    public class DPfChartSayaFormStatus : DPfChartFormStatus
    {
		private string mSearchCode2;
		private string mContractMonth2;
		private DConstChartParameter.CONTRACT_TYPE mContractType2;
		private string mTradeType2;
		private string mConfigType2;
		private string mStockName2;
        private DConstChartParameter.VIEW_TYPE mSayaViewType = DConstChartParameter.VIEW_TYPE.SAYA_CANDLE;
		private DChartInterface mChartInterface2 = null;

        public string SearchCode2
        {
            get
            {
                return mSearchCode2;
            }
            set
            {
                mSearchCode2 = value;
            }
        }
        
        public string ContractMonth2
        {
            get
            {
                return mContractMonth2;
            }
            set
            {
                // An empty month is stored as "0" so ContractMonth2Int32 reads it as 0. Only this
                // setter applies the rule; the constructor and ReSetProperty write the field
                // directly.
                if (value == "")
                    mContractMonth2 =  "0";
                else
                    mContractMonth2 = value;
            }
        }

		
		public int ContractMonth2Int32
		{
			get
			{
				// Parses the stored month in base 10, and any parse failure leaves 0. For example,
				// "6" gives 6, while "abc" (FormatException) or "99999999999" (OverflowException)
				// both give 0.
				int ctMonth = 0;

				try
				{
					//限月を数値に変換
					ctMonth = Convert.ToInt32(mContractMonth2, 10);
				}
				catch(ArgumentException)
				{
				}
				catch(FormatException)
				{
				}
				catch(OverflowException)
				{
				}

				return ctMonth;
			}
		}

		public string StockName2
		{
			get
			{
				return mStockName2;
			}
			set
			{
				mStockName2 = value;
			}
		}
		
		public string TradeType2
		{
			get
			{
				return mTradeType2;
			}
			set
			{
				mTradeType2 = value;
			}
		}
		
		public string ConfigType2
		{
			get
			{
				return mConfigType2;
			}
			set
			{
				mConfigType2 = value;
			}
		}
		
		public DConstChartParameter.CONTRACT_TYPE ContractType2
		{
			get
			{
				return mContractType2;
			}
			set
			{
				mContractType2 = value;
			}
		}

		public DConstChartParameter.VIEW_TYPE SayaViewType
		{
			get
			{
                return mSayaViewType;
			}
			set
			{
                mSayaViewType = value;
			}
		}
		
		/// <summary>
		/// Read-only. The constructor assigns it, and it is never null after construction because a
		/// new DChartInterface is created when none is passed in.
		/// </summary>
		public DChartInterface ChartInterface2
		{
			get
			{
				return mChartInterface2;
			}
		}

        public double UnitMagnification2
        {
            get { return mUnitMagnification2; }
            set { mUnitMagnification2 = value; }
        }

        public string UnitMagnificationStockCode2
        {
            get { return mUnitMagnificationStockCode2; }
            set { mUnitMagnificationStockCode2 = value; }
        }

        public int UnitMagnificationPlacesOfDecimals2
        {
            get 
            {
                return mUnitMagnificationPlacesOfDecimals2; 
            }
            set 
            {
                mUnitMagnificationPlacesOfDecimals2 = value;
            }
        }

        public int UnitMagnificationType2
        {
            get 
            {
                return mUnitMagnificationType2; 
            }
            set
            {
                mUnitMagnificationType2 = value;
            }
        }

        public int PlacesOfDecimals2
        {
            get
            {
                return mPlacesOfDecimals2; 
            }
            set
            {
                mPlacesOfDecimals2 = value;
            }
        }

        public override DConstFormStatus.ID FormStatusID
        {
            get
            {
                return DConstFormStatus.ID.PROFIT_CHART_SAYA;
            }
        }

		public bool AutoTopBottomPriceGrid2
		{
			get
			{
                return mAutoTopBottomPriceGrid2;
			}
			set
			{
                mAutoTopBottomPriceGrid2 = value;
			}
		}

		public double MaxPrice2
		{
			get
			{
				return mMaxPrice2;
			}
			set
			{
                mMaxPrice2 = value;
			}
		}
		
		public double MinPrice2
		{
			get
			{
				return mMinPrice2;
			}
			set
			{
                mMinPrice2 = value;
			}
		}
		
		public bool AutoWidthPriceGrid2
		{
			get
			{
                return mAutoWidthPriceGrid2;
			}
			set
			{
                mAutoWidthPriceGrid2 = value;
			}
		}
		
		public double ScalePitch2
		{
			get
			{
				return mScalePitch2;
			}
			set
			{
                mScalePitch2 = value;
			}
		}
		
		public bool BaseBottomFlag2
		{
			get
			{
                return mBaseBottom2;
			}
			set
			{
                mBaseBottom2 = value;
			}
		}
				
		public double Magnification2
		{
			get
			{
                return mMagnification2;
			}
			set
			{
                mMagnification2 = value;
			}
		}

        /// <summary>
        /// These initializers are only starting values. The constructor's ReSetProperty call
        /// overwrites the ones passed as out arguments: decimals, unit magnification, its stock
        /// code, type and decimals.
        /// </summary>
        private double mUnitMagnification2 = 0;
        private string mUnitMagnificationStockCode2 = "";
        private int mPlacesOfDecimals2 = 2;
        private int mUnitMagnificationType2 = 0;
        private int mUnitMagnificationPlacesOfDecimals2 = 0;
        private bool mAutoTopBottomPriceGrid2 = false;
        private double mMaxPrice2 = 0;
        private double mMinPrice2 = 0;
        private bool mAutoWidthPriceGrid2 = false;
        private double mScalePitch2 = 0;
        private bool mBaseBottom2 = false;
        private double mMagnification2 = 1;

        public DPfChartSayaFormStatus(
			string searchCode,
			string stockName,
			string tradeType,
			string contractMonth,
			DConstChartParameter.CONTRACT_TYPE contractType,
			string searchCode2,
			string stockName2,
			string tradeType2,
			string contractMonth2,
			DConstChartParameter.CONTRACT_TYPE contractType2,
			DChartInterface chartInterface,
			DChartInterface chartInterface2,
			DConstFormStatus.DI_TYPE diType,
            DConstFormStatus.VIEW_TYPE viewType
            )
            : base(searchCode, stockName, tradeType, contractMonth, contractType, chartInterface, diType, viewType)
        {
			mContractMonth2 = contractMonth2;
			mContractType2 = contractType2;
			mStockName2 = stockName2;
			mTradeType2 = tradeType2;
            mConfigType2 = "";
            // The second code is upper-cased only here; ReSetSearchCode2 stores its argument
            // unchanged. A null searchCode2 throws at this call.
            mSearchCode2 = searchCode2.ToUpper();
			
			//２つめのコードの条件付加
			if(chartInterface2 == null)
			{
				// Creates an empty interface when none is given, so SetChartInterface2 and later
				// readers of ChartInterface2 always have an object to work on.
				mChartInterface2 = new DChartInterface();
			}
			else
			{
				mChartInterface2 = chartInterface2;
			}
			
            ScreenType = 1;

			//マルチも、マル秒はできない
			SetChartInterface();
			SetChartInterface2();

			//デフォルトのチャートプラスの状態を入れておく
            ChartPlusParameter = new DTechnicalChartParameter();
            ChartPlusParameter.ChartType = DConstChartParameter.VIEW_TYPE.BAR;
			ChartPlusParameter.Item[0] = 15.0f;
			ChartPlusParameter.Item[1] = 0.0f;
			ChartPlusParameter.Item[2] = 45.0f;

			//デフォルトのＩｎｄｉｃａｔｏｒの状態を入れておく
            IndicatorParameter1 = new DTechnicalChartParameter();
            IndicatorParameter2 = new DTechnicalChartParameter();
			
			//縦目盛は自動トップボトムを使わない
			mAutoTopBottomPriceGrid2 = false;
			mAutoWidthPriceGrid2 = false;

            // Both indicators start with the same RSI settings; Item[1] is left at whatever a new
            // DTechnicalChartParameter holds.
            IndicatorParameter1.ChartType = DConstChartParameter.VIEW_TYPE.RSI;
			IndicatorParameter1.Item[0] = 15.0f;
			IndicatorParameter1.Item[2] = 30.0f;
			
            IndicatorParameter2.ChartType = DConstChartParameter.VIEW_TYPE.RSI;
			IndicatorParameter2.Item[0] = 15.0f;
			IndicatorParameter2.Item[2] = 30.0f;

            // Looks up the second code's properties. Because these are out arguments, the stock
            // name and trade type passed to the constructor are replaced by the lookup result. The
            // contract month is passed by ref, so its current value goes in and may come back
            // changed. It must run after mContractType2 is set, since that field is one of its
            // inputs.
            ReSetProperty(mSearchCode2, out mStockName2, out mTradeType2, out mConfigType2, out mPlacesOfDecimals2,
                mContractType2, ref mContractMonth2, out mUnitMagnification2, out mUnitMagnificationStockCode2,
                out mUnitMagnificationType2, out mUnitMagnificationPlacesOfDecimals2);
            // Uses the second instrument's contract type on the first chart interface.
            ChartInterface.AshiChangedAccordingToContractType(mContractType2);
		}
        
        public override void SetChartInterface()
        {
            // Clears the first interface's display and mode flags, with real mode off as the
            // starting state. If the base holds no interface, nothing happens.
            if (ChartInterface != null)
            {
                ChartInterface.AshiTick = false;
                ChartInterface.AshiSetsu = false;
                ChartInterface.RealMode = false;		//初期値として仮想
                ChartInterface.VolumeDist = false;
                ChartInterface.Indicator = false;
                ChartInterface.SimMode = false;
            }
        }
		/// <summary>
		/// Order matters: the new code is stored before the lookup so that ReSetProperty reads it.
		/// The lookup reuses the existing contract type and month, and only afterwards are the
		/// first interface's ashi and the second interface's flags reset.
		/// </summary>
		public virtual void ReSetSearchCode2(string searchCode2)
		{
            mSearchCode2 = searchCode2;
            ReSetProperty(mSearchCode2, out mStockName2, out mTradeType2, out mConfigType2, out mPlacesOfDecimals2,
                mContractType2, ref mContractMonth2, out mUnitMagnification2, out mUnitMagnificationStockCode2,
                out mUnitMagnificationType2, out mUnitMagnificationPlacesOfDecimals2);
            ChartInterface.AshiChangedAccordingToContractType(mContractType2);
            SetChartInterface2();
		}

        public void SetChartInterface2()
        {
            // Mirrors SetChartInterface for the second interface, turning off the same six flags.
            if (ChartInterface2 != null)
            {
                ChartInterface2.AshiTick = false;
                ChartInterface2.AshiSetsu = false;
                ChartInterface2.RealMode = false;		//初期値は仮想
                ChartInterface2.VolumeDist = false;
                ChartInterface2.Indicator = false;
                ChartInterface2.SimMode = false;
            }
        }

        protected override DView DoCreateView( Form mdiParent )
        {
            // The view is built from this status object alone; mdiParent is not used here.
            return new DPfChartSayaView(this);
        }

        public override bool EqualView(DFormStatus fcon)
        {
            // Any other status of this same type matches, whatever codes or settings it holds.
            if (fcon is DPfChartSayaFormStatus)
                return true;
            else
                return false;
        }

        #region レイアウト用出力
        public override bool LayoutEntry(DLayoutMaker.DLayout layout)
        {
            if (!base.LayoutEntry(layout)) return false;

            layout.Add("SearchCode2", SearchCode2);
            layout.Add("ContractMonth2", ContractMonth2);
            layout.Add("ContractType2", ((int)ContractType2).ToString());
            layout.Add("SayaViewType", ((short)SayaViewType).ToString());
            
            //縦目盛設定
            layout.Add("AutoTopBottomPriceGrid2", AutoTopBottomPriceGrid2.ToString());
            layout.Add("MaxPrice2", MaxPrice2.ToString());
            layout.Add("MinPrice2", MinPrice2.ToString());
            layout.Add("AutoWidthPriceGrid2", AutoWidthPriceGrid2.ToString());
            layout.Add("ScalePitch2", ScalePitch2.ToString());
            layout.Add("BaseBottomFlag2", BaseBottomFlag2.ToString());
            layout.Add("Magnification2", Magnification2.ToString());

            return true;
        }

        public override bool LayoutCall(DLayoutMaker.DLayout layout)
        {
            // Each key that is missing or empty keeps the current value. Only non-empty entries
            // are converted, so a layout saved before a key existed still loads.
            if (!base.LayoutCall(layout)) return false;

            try
            {
                // The SayaViewType key is parsed only when it is not empty, so a missing entry
                // keeps the default view type.
                if (layout.Item("SayaViewType") != "")
                    SayaViewType = (DConstChartParameter.VIEW_TYPE)(Convert.ToInt16(layout.Item("SayaViewType")));

                // A chart-plus entry of "None" or empty, after trimming, resets the parameter to a
                // blank one; any other value leaves it as it is here.
                if (layout.Item("ChartPlus").Trim() == "None" || layout.Item("ChartPlus").Trim() == "")
                    ChartPlusParameter = new DTechnicalChartParameter();

                // The same "None" or empty rule applies to each indicator on its own, so one
                // indicator can be cleared while the other is kept.
                if (layout.Item("Indicator1").Trim() == "None" || layout.Item("Indicator1").Trim() == "")
                    IndicatorParameter1 = new DTechnicalChartParameter();
                if (layout.Item("Indicator2").Trim() == "None" || layout.Item("Indicator2").Trim() == "")
                    IndicatorParameter2 = new DTechnicalChartParameter();

                //縦目盛設定
                if (layout.Item("AutoTopBottomPriceGrid2") != "")
                    AutoTopBottomPriceGrid2 = Convert.ToBoolean(layout.Item("AutoTopBottomPriceGrid2"));
                // The max, min and pitch values are read as doubles. A value such as "1.5" parses
                // according to the current culture, matching how LayoutEntry wrote it.
                if (layout.Item("MaxPrice2") != "")
                    MaxPrice2 = Convert.ToDouble(layout.Item("MaxPrice2"));
                if (layout.Item("MinPrice2") != "")
                    MinPrice2 = Convert.ToDouble(layout.Item("MinPrice2"));
                if (layout.Item("AutoWidthPriceGrid2") != "")
                    AutoWidthPriceGrid2 = Convert.ToBoolean(layout.Item("AutoWidthPriceGrid2"));
                if (layout.Item("ScalePitch2") != "")
                    ScalePitch2 = Convert.ToDouble(layout.Item("ScalePitch2"));
                if (layout.Item("BaseBottomFlag2") != "")
                    BaseBottomFlag2 = Convert.ToBoolean(layout.Item("BaseBottomFlag2"));
                if (layout.Item("Magnification2") != "")
                    Magnification2 = Convert.ToDouble(layout.Item("Magnification2"));
            }
            catch (FormatException ex)
            {
                // A value that cannot be parsed stops the system through the error handler and
                // reports failure; only FormatException is handled in this block.
                DSystemStatus.Instance.ErrorExitSystem(ex);
                return false;
            }
            // Reached only when the base call and every present entry succeeded.
            return true;
        }
        #endregion
    }
}
