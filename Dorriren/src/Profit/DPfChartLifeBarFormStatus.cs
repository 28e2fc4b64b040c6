/*
 * Configures the profit lifebar chart form. The constructor turns off automatic price-grid sizing
 * and switches off nine chart-interface options. Views are built as DPfChartLifeBarView, and any
 * other lifebar status counts as the same view.
 */
namespace Dorriren.Profit
{
	public class DPfChartLifeBarFormStatus : DPfChartFormStatus
	{
		public override Dorriren.Core.DConstFormStatus.ID FormStatusID => Dorriren.Core.DConstFormStatus.ID.PROFIT_CHART_LIFEBAR;

		public DPfChartLifeBarFormStatus(string searchCode, string stockName, string tradeType, string contractMonth, Dorriren.Core.DConstChartParameter.CONTRACT_TYPE contractType, DChartInterface chartInterface, Dorriren.Core.DConstFormStatus.DI_TYPE diType, Dorriren.Core.DConstFormStatus.VIEW_TYPE viewType) : base(searchCode, stockName, tradeType, contractMonth, contractType, chartInterface, diType, viewType)
		{
			base.AutoTopBottomPriceGrid = false;
			base.AutoWidthPriceGrid = false;
			SetChartInterface();
		}

		public override void SetChartInterface()
		{
			// With no chart interface, the call changes nothing.
			if (base.ChartInterface != null)
			{
				base.ChartInterface.AshiOverDay = false;
				base.ChartInterface.AshiUnderDay = false;
				base.ChartInterface.DateMode = false;
				base.ChartInterface.UnitMode = false;
				base.ChartInterface.ChartType = false;
				base.ChartInterface.ChartPlus = false;
				base.ChartInterface.Indicator = false;
				base.ChartInterface.SimMode = false;
				base.ChartInterface.ExplanatoryMode = false;
			}
		}

		protected override Dorriren.Core.DView DoCreateView(System.Windows.Forms.Form mdiParent)
		{
			return new DPfChartLifeBarView(this);
		}

		public override bool EqualView(Dorriren.Core.DFormStatus fcon)
		{
			// Matching looks only at the runtime type and ignores search code, stock name and
			// contract values. So any two lifebar statuses, subclasses included, compare equal.
			if (fcon is DPfChartLifeBarFormStatus)
			{
				return true;
			}
			return false;
		}
	}
}
