using System;
using System.Collections;
using Dorriren.Core;

namespace Dorriren.Profit
{
	public class DPfMCLoginAFData : DData
	{
		public DPfMCLoginAFData() : base()
		{
		}

		public DPfMCLoginAFData.DStockM StockM
		{
			get
			{
				return mStockM;
			}
			set
			{
				mStockM = value;
			}
		}

		public DPfMCLoginAFData.DSnapshotM SnapshotM
		{
			get
			{
				return mSnapshotM;
			}
			set
			{
				mSnapshotM = value;
			}
		}

		public DPfMCLoginAFData.DSnapshotListM SnapshotListM
		{
			get
			{
				return mSnapshotListM;
			}
			set
			{
				mSnapshotListM = value;
			}
		}

		public DPfMCLoginAFData.DContractM ContractM
		{
			get
			{
				return mContractM;
			}
			set
			{
				mContractM = value;
			}
		}

		public DPfMCLoginAFData.DNewsCdM NewsCdM
		{
			get
			{
				return mNewsCdM;
			}
			set
			{
				mNewsCdM = value;
			}
		}

		public DPfMCLoginAFData.DCalendarM CalendarM
		{
			get
			{
				return mCalendarM;
			}
			set
			{
				mCalendarM = value;
			}
		}

		public DPfMCLoginAFData.DExecCondM ExecCondM
		{
			get
			{
				return mExecCondM;
			}
			set
			{
				mExecCondM = value;
			}
		}

		public DPfMCLoginAFData.DNewsGenreM NewsGenreM
		{
			get
			{
				return mNewsGenreM;
			}
			set
			{
				mNewsGenreM = value;
			}
		}
		public DPfMCLoginAFData.DNewsGroupM NewsGroupM
		{
			get
			{
				return mNewsGroupM;
			}
			set
			{
				mNewsGroupM = value;
			}
		}

		public DPfMCLoginAFData.DNewsStockM NewsStockM
		{
			get
			{
				return mNewsStockM;
			}
			set
			{
				mNewsStockM = value;
			}
		}

		public DPfMCLoginAFData.DChartStockM ChartStockM
		{
			get
			{
				return mChartStockM;
			}
			set
			{
				mChartStockM = value;
			}
		}

		private DPfMCLoginAFData.DStockM mStockM = new DPfMCLoginAFData.DStockM();
		private DPfMCLoginAFData.DSnapshotM mSnapshotM = new DPfMCLoginAFData.DSnapshotM();
		private DPfMCLoginAFData.DSnapshotListM mSnapshotListM = new DPfMCLoginAFData.DSnapshotListM();
		private DPfMCLoginAFData.DContractM mContractM = new DPfMCLoginAFData.DContractM();
		private DPfMCLoginAFData.DNewsCdM mNewsCdM = new DPfMCLoginAFData.DNewsCdM();
		private DPfMCLoginAFData.DCalendarM mCalendarM = new DPfMCLoginAFData.DCalendarM();
		private DPfMCLoginAFData.DExecCondM mExecCondM = new DPfMCLoginAFData.DExecCondM();
		private DPfMCLoginAFData.DNewsGenreM mNewsGenreM = new DPfMCLoginAFData.DNewsGenreM();
		private DPfMCLoginAFData.DNewsGroupM mNewsGroupM = new DPfMCLoginAFData.DNewsGroupM();
		private DPfMCLoginAFData.DNewsStockM mNewsStockM = new DPfMCLoginAFData.DNewsStockM();
		private DPfMCLoginAFData.DChartStockM mChartStockM = new DPfMCLoginAFData.DChartStockM();




		public sealed class DStockM : DMaster
		{ 
			public DStockM() : base()
			{
			}

			// 詳細データを構造体で定義する
			public struct Detail
			{
				public string	StockCode;
				public string	StockName;
				public string	TradeType;
				public string	Unit;
				public double	IntervalsWidth;
				public short	PlacesOfDecimals;
				public string	GenreCode;
				public string	HostStockCode;
				public string	TradeStockFlag;
				public string	Morning1Flag;
				public string	Morning2Flag;
				public string	Morning3Flag;
				public string	After1Flag;
				public string	After2Flag;
				public string	After3Flag;
				public string	AfterEndFlag;
				public string	SnapShotFlag;
				public string	ChartFlag;
				public string	PriceListFlag;
				public string	TickerFlag;
				public string	TenkawaFlag;
				public double	DistributionPrice;
				public string	OrderType;
				public string	OptionBaseStockCode;
				public double	OptionUnitWidth;
				public string	NewsGenreCode;
				public string	NewsStockCode;
				public short	DispOrder;
				public System.DateTime DeleteTime;
				public double	UnitMagnification;
				public string	UnitPairStockCode;
				public string	ExchangeCode;
				public string	TradeCode;
				public short	TradeNo;
				public string	CategoryCode;
				public short	CategoryNo;
				public string	ConfigType;
				public short	UnitType;
			}
		}

		public sealed class DSnapshotM : DMaster
		{ 
			public DSnapshotM() : base()
			{
			}

			// 詳細データを構造体で定義する
			public struct Detail
			{
				public string		SnapshotCode;
				public string		SnapshotName;
				public string		GroupDetailName;
				public short		DispOrder;
				public string		LayoutType;

			}
		}

		public sealed class DSnapshotListM : DMaster
		{ 
			public DSnapshotListM() : base()
			{
			}

			// 詳細データを構造体で定義する
			public struct Detail
			{
				public string		SnapshotCode;
				public short		StockCount;
				public System.Collections.ArrayList		StockArray;
			}
			public struct StockDetail
			{
				public string		StockCode;
				public short		DispOrder;
			}
		}

		public sealed class DContractM : DMaster
		{ 
			public DContractM() : base()
			{
			}

			// 詳細データを構造体で定義する
			public struct Detail
			{
				public string		StockCode;
				public short		MonthCount;
				public System.Collections.ArrayList		MonthArray;

			}
			public struct MonthDetail
			{
				public int			Month;
				public short		PeriodNearOrder;
				public short		PeriodFarOrder;
				public string		Mukou;
				public int			Magnification;
			}
		}

		public sealed class DNewsCdM : DMaster
		{ 
			public DNewsCdM() : base()
			{
			}

			// 詳細データを構造体で定義する
			public struct Detail
			{
				public string					NewsCode;
				public string					Title;
				public string					TakeFormat;
				public string					NewsGenreCode;
				public string					NewsStockCode;
				public System.DateTime	DeleteTime;
			}
		}

		public sealed class DCalendarM : DMaster
		{ 
			public DCalendarM() : base()
			{
			}

			// 詳細データを構造体で定義する
			public struct Detail
			{
				public System.DateTime		CalendarDate;
				public string				HolidayFlag;
			}
		}

		public sealed class DExecCondM : DMaster
		{ 
			public DExecCondM() : base()
			{
			}

			// 詳細データを構造体で定義する
			public struct Detail
			{
				public int					ExecCondCode;
				public string				ExecOrderType;
				public string				ExecCondName;
				public int					ExecOrderKey;
				public System.DateTime		DeleteTime;
			}
		}

		public sealed class DNewsGenreM : DMaster
		{ 
			public DNewsGenreM() : base()
			{
			}

			// 詳細データを構造体で定義する
			public struct Detail
			{
				public string					NewsGenreCode;
				public string					Name;
				public System.DateTime	DeleteTime;
			}
		}

		public sealed class DNewsGroupM : DMaster
		{ 
			public DNewsGroupM() : base()
			{
			}

			// 詳細データを構造体で定義する
			public struct Detail
			{
				public string					NewsCode;
				public string					NewsGroupCode;
				public int						OrderNum;
				public System.DateTime	DeleteTime;
			}
		}

		public sealed class DNewsStockM : DMaster
		{ 
			public DNewsStockM() : base()
			{
			}

			// 詳細データを構造体で定義する
			public struct Detail
			{
				public string					NewsStockCode;
				public string					Name;
				public System.DateTime	DeleteTime;
			}
		}

		public sealed class DChartStockM : DMaster
		{ 
			public DChartStockM() : base()
			{
			}

			// 詳細データを構造体で定義する
			public struct Detail
			{
				public string					StockCode;
				public string					ChartFlag;
				public string					DownloadFlag;
				public string					DataFlag;
				public System.DateTime	DeleteTime;
			}
		}
	}
}
