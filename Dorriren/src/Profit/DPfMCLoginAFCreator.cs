using System;
using System.Collections;
using Dorriren.Core;

namespace Dorriren.Profit
{

	public class DPfMCLoginAFCreator : DCreator 
	{

		public DPfMCLoginAFCreator() : base()
		{
		}

		public override DData CreateData(DConstRealType.REALTYPE Type,byte[] RecvBuffer, int Size)
		{
			//	リアルデータパケット
			DPfMCLoginAFData udata = new DPfMCLoginAFData();

			int packetP = 0;
			int num =0;
			short records = 0;

			packetP += 2;           // ProfitID1、2はスキップ
			records = ToInt16(RecvBuffer,ref packetP);
			// 株式マスタ
      if (records > 0)
			{
				udata.StockM.RenewFlag = true;			// 更新フラグ
				udata.StockM.RenewTime = ToDateTime(RecvBuffer,ref packetP);
				for (
						num = 0;
						num < records;
						num ++)
				{
					DPfMCLoginAFData.DStockM.Detail d = new DPfMCLoginAFData.DStockM.Detail();
					d.StockCode		= ToString(RecvBuffer, ref packetP);
					d.StockName		= ToString(RecvBuffer, ref packetP);
					d.TradeType		= ToString(RecvBuffer, ref packetP);
					d.Unit			= ToString(RecvBuffer, ref packetP);
					d.IntervalsWidth		= ToDouble(RecvBuffer, ref packetP);
					d.PlacesOfDecimals		= ToInt16(RecvBuffer, ref packetP);
					d.GenreCode		= ToString(RecvBuffer, ref packetP);
					d.HostStockCode		= ToString(RecvBuffer, ref packetP);
					d.TradeStockFlag		= ToString(RecvBuffer, ref packetP);
					d.Morning1Flag		= ToString(RecvBuffer, ref packetP);
					d.Morning2Flag		= ToString(RecvBuffer, ref packetP);
					d.Morning3Flag		= ToString(RecvBuffer, ref packetP);
					d.After1Flag		= ToString(RecvBuffer, ref packetP);
					d.After2Flag		= ToString(RecvBuffer, ref packetP);
					d.After3Flag		= ToString(RecvBuffer, ref packetP);
					d.AfterEndFlag		= ToString(RecvBuffer, ref packetP);
					d.SnapShotFlag		= ToString(RecvBuffer, ref packetP);
					d.ChartFlag		= ToString(RecvBuffer, ref packetP);
					d.PriceListFlag		= ToString(RecvBuffer, ref packetP);
					d.TickerFlag		= ToString(RecvBuffer, ref packetP);
					d.TenkawaFlag		= ToString(RecvBuffer, ref packetP);
					d.DistributionPrice		= ToDouble(RecvBuffer, ref packetP);
					d.OrderType		= ToString(RecvBuffer, ref packetP);
					d.OptionBaseStockCode		= ToString(RecvBuffer, ref packetP);
					d.OptionUnitWidth		= ToDouble(RecvBuffer, ref packetP);
					d.DispOrder		= ToInt16(RecvBuffer, ref packetP);
					d.DeleteTime	= ToDateTime(RecvBuffer, ref packetP);
					d.UnitMagnification = ToDouble(RecvBuffer, ref packetP);
					d.NewsGenreCode		= ToString(RecvBuffer, ref packetP);
					d.NewsStockCode		= ToString(RecvBuffer, ref packetP);
					d.UnitPairStockCode		= ToString(RecvBuffer, ref packetP);
					d.ExchangeCode		= ToString(RecvBuffer, ref packetP);
					d.TradeCode		= ToString(RecvBuffer, ref packetP);
					d.TradeNo		= ToInt16(RecvBuffer, ref packetP);
					d.CategoryCode		= ToString(RecvBuffer, ref packetP);
					d.CategoryNo		= ToInt16(RecvBuffer, ref packetP);
					d.ConfigType		= ToString(RecvBuffer, ref packetP);
					d.UnitType		= ToInt16(RecvBuffer, ref packetP);
					udata.StockM.Add(d);
				}
			}
			records = ToInt16(RecvBuffer,ref packetP);

			// スナップショットマスタ
      		if (records > 0)
			{
				udata.SnapshotM.RenewFlag = true;			// 更新フラグ
				udata.SnapshotM.RenewTime = ToDateTime(RecvBuffer,ref packetP);
				for (
						num = 0;
						num < records;
						num ++)
				{
					DPfMCLoginAFData.DSnapshotM.Detail d = new DPfMCLoginAFData.DSnapshotM.Detail();
					d.SnapshotCode		= ToString(RecvBuffer, ref packetP);
					d.SnapshotName		= ToString(RecvBuffer, ref packetP);
					d.GroupDetailName		= ToString(RecvBuffer, ref packetP);
					d.DispOrder		= ToInt16(RecvBuffer, ref packetP);
					d.LayoutType		= ToString(RecvBuffer, ref packetP);
					udata.SnapshotM.Add(d);
				}
			}
			records = ToInt16(RecvBuffer,ref packetP);

			// スナップ銘柄マスタ
      		if (records > 0)
			{
				udata.SnapshotListM.RenewFlag = true;			// 更新フラグ
				udata.SnapshotListM.RenewTime = udata.SnapshotM.RenewTime;
				for (
						num = 0;
						num < records;
						num ++)
				{
					DPfMCLoginAFData.DSnapshotListM.Detail d = new DPfMCLoginAFData.DSnapshotListM.Detail();
					d.SnapshotCode		= ToString(RecvBuffer, ref packetP);
					d.StockCount		= ToInt16(RecvBuffer, ref packetP);
					d.StockArray = new ArrayList();
					int iLoop = 0;
					for (iLoop = 0; iLoop < d.StockCount; iLoop++)
					{
						DPfMCLoginAFData.DSnapshotListM.StockDetail sdetail = new DPfMCLoginAFData.DSnapshotListM.StockDetail();
						sdetail.StockCode	= ToString(RecvBuffer, ref packetP);
						sdetail.DispOrder	= ToInt16(RecvBuffer, ref packetP);
						d.StockArray.Add(sdetail);
					}
					udata.SnapshotListM.Add(d);
				}
			}
			records = ToInt16(RecvBuffer,ref packetP);

			// 限月マスタ
      		if (records > 0)
			{
				udata.ContractM.RenewFlag = true;			// 更新フラグ
				udata.ContractM.RenewTime = ToDateTime(RecvBuffer,ref packetP);
				for (
						num = 0;
						num < records;
						num ++)
				{
					DPfMCLoginAFData.DContractM.Detail d = new DPfMCLoginAFData.DContractM.Detail();
					d.StockCode		= ToString(RecvBuffer, ref packetP);
					d.MonthCount		= ToInt16(RecvBuffer, ref packetP);
					d.MonthArray = new ArrayList();
					int iLoop = 0;
					for (iLoop = 0; iLoop < d.MonthCount; iLoop++)
					{
						DPfMCLoginAFData.DContractM.MonthDetail mdetail = new DPfMCLoginAFData.DContractM.MonthDetail();
						mdetail.Month				= ToInt32(RecvBuffer,ref packetP);
						mdetail.PeriodNearOrder		= ToInt16(RecvBuffer, ref packetP);
						mdetail.PeriodFarOrder		= ToInt16(RecvBuffer, ref packetP);
						mdetail.Mukou				= ToString(RecvBuffer, ref packetP);
						mdetail.Magnification		= ToInt32(RecvBuffer,ref packetP);
						d.MonthArray.Add(mdetail);
					}
					udata.ContractM.Add(d);
				}
			}
			records = ToInt16(RecvBuffer,ref packetP);

			// ニュースコードマスタ
			if (records > 0)
			{
				udata.NewsCdM.RenewFlag = true;			// 更新フラグ
				udata.NewsCdM.RenewTime = ToDateTime(RecvBuffer,ref packetP);
				for (
						num = 0;
						num < records;
						num ++)
				{
					DPfMCLoginAFData.DNewsCdM.Detail d = new DPfMCLoginAFData.DNewsCdM.Detail();
					d.NewsCode			= ToString(RecvBuffer, ref packetP);
					d.Title				= ToString(RecvBuffer, ref packetP);
					d.TakeFormat		= ToString(RecvBuffer, ref packetP);
					d.DeleteTime				= ToDateTime(RecvBuffer,ref packetP);
					d.NewsGenreCode		= ToString(RecvBuffer, ref packetP);
					d.NewsStockCode		= ToString(RecvBuffer, ref packetP);
					udata.NewsCdM.Add(d);
				}
			}
			records = ToInt16(RecvBuffer,ref packetP);
						
			// カレンダマスタ
      if (records > 0)
			{
				udata.CalendarM.RenewFlag = true;			// 更新フラグ
				udata.CalendarM.RenewTime = ToDateTime(RecvBuffer,ref packetP);
				for (
						num = 0;
						num < records;
						num ++)
				{
					DPfMCLoginAFData.DCalendarM.Detail d = new DPfMCLoginAFData.DCalendarM.Detail();
					d.CalendarDate			= ToDateTime(RecvBuffer,ref packetP);
					d.HolidayFlag				= ToString(RecvBuffer, ref packetP);
					udata.CalendarM.Add(d);
				}
			}
			records = ToInt16(RecvBuffer,ref packetP);

			// 実行条件マスタ
			if (records > 0)
			{
				udata.ExecCondM.RenewFlag = true;			// 更新フラグ
				udata.ExecCondM.RenewTime = ToDateTime(RecvBuffer,ref packetP);
				for (
						num = 0;
						num < records;
						num ++)
				{
					DPfMCLoginAFData.DExecCondM.Detail d = new DPfMCLoginAFData.DExecCondM.Detail();
					d.ExecCondCode			= ToInt32(RecvBuffer,ref packetP);
					d.ExecOrderType			= ToString(RecvBuffer, ref packetP);
					d.ExecCondName				= ToString(RecvBuffer, ref packetP);
					d.ExecOrderKey				= ToInt32(RecvBuffer,ref packetP);
					d.DeleteTime			= ToDateTime(RecvBuffer,ref packetP);
					udata.ExecCondM.Add(d);
				}
			}
			records = ToInt16(RecvBuffer,ref packetP);

			// ニュースジャンル
			if (records > 0)
			{
				udata.NewsGenreM.RenewFlag = true;			// 更新フラグ
				udata.NewsGenreM.RenewTime = ToDateTime(RecvBuffer,ref packetP);
				for (
						num = 0;
						num < records;
						num ++)
				{
					DPfMCLoginAFData.DNewsGenreM.Detail d = new DPfMCLoginAFData.DNewsGenreM.Detail();
					d.NewsGenreCode			= ToString(RecvBuffer, ref packetP);
					d.Name					= ToString(RecvBuffer, ref packetP);
					d.DeleteTime			= ToDateTime(RecvBuffer,ref packetP);
					udata.NewsGenreM.Add(d);
				}
			}
			records = ToInt16(RecvBuffer,ref packetP);

			// ニュースグループ
			if (records > 0)
			{
				udata.NewsGroupM.RenewFlag = true;			// 更新フラグ
				udata.NewsGroupM.RenewTime = ToDateTime(RecvBuffer,ref packetP);
				for (
						num = 0;
						num < records;
						num ++)
				{
					DPfMCLoginAFData.DNewsGroupM.Detail d = new DPfMCLoginAFData.DNewsGroupM.Detail();
					d.NewsCode					= ToString(RecvBuffer, ref packetP);
					d.NewsGroupCode				= ToString(RecvBuffer, ref packetP);
					d.OrderNum					= ToInt32(RecvBuffer,ref packetP);
					d.DeleteTime				= ToDateTime(RecvBuffer,ref packetP);
					udata.NewsGroupM.Add(d);
				}
			}
			records = ToInt16(RecvBuffer,ref packetP);

			// ニュース銘柄
			if (records > 0)
			{
				udata.NewsStockM.RenewFlag = true;			// 更新フラグ
				udata.NewsStockM.RenewTime = ToDateTime(RecvBuffer,ref packetP);
				for (
						num = 0;
						num < records;
						num ++)
				{
					DPfMCLoginAFData.DNewsStockM.Detail d = new DPfMCLoginAFData.DNewsStockM.Detail();
					d.NewsStockCode					= ToString(RecvBuffer, ref packetP);
					d.Name							= ToString(RecvBuffer, ref packetP);
					d.DeleteTime					= ToDateTime(RecvBuffer,ref packetP);
					udata.NewsStockM.Add(d);
				}
			}

			return(udata);
		}
	}
}
