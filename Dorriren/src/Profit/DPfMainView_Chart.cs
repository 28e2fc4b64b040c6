using System;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	public partial class DPfMainView : DSubMenuView
	{
		#region MenuChart_Popup
		/// <summary>
		/// MenuChart_Popup
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuChart_Popup(object sender, EventArgs e)
		{
			// マイチャートが1件も登録されていなければ呼出は選べない
			this.mMenuChartItemMyChartCall.Enabled = this.mMenuChartItemMyChartCall.MenuItems.Count > 0;
		}
		#endregion

		#region MenuChartItemSaya
		protected void MenuChartItemSaya()
		{
			DPfCSayaListMenu fm = new DPfCSayaListMenu(null);
			fm.ShowDialog();
			if(fm.DialogResult == DialogResult.OK)
			{
				// Both legs, the view type, the display period and the magnifications chosen in
				// the dialog are passed to the spread chart.
				DPfChartSayaFormStatus fs = new DPfChartSayaFormStatus(fm.StockCode1, fm.StockName1, fm.TradeType1, fm.ContractMonth1, fm.ContractType1, fm.StockCode2, fm.StockName2, fm.TradeType2, fm.ContractMonth2, fm.ContractType2, fm.ChartInterface, fm.ChartInterface2, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
				fs.SayaViewType = fm.SayaViewType;
				fs.DisplayPriodMode = fm.DisplayPriodMode;
				fs.DisplayPriodStart = fm.DisplayPriodStart;
				fs.DisplayPriodEnd = fm.DisplayPriodEnd;
				fs.Magnification = fm.Magnification1;
				fs.Magnification2 = fm.Magnification2;
				DView saya = fs.CreateView(this);
				if(saya != null)
				{
					saya.Show();
					saya.RequestStart();
					this.SetMdiClientEvent(saya);
					saya.WindowState = saya.FormStatus.WindowState;
				}
			}
		}
		#endregion

		/// <summary>
		/// MenuChartItemTenkawa_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void MenuChartItemTenkawa_Click(object sender, EventArgs e)
		{
			DPfCTenkawaListMenu fm = new DPfCTenkawaListMenu(null);
			fm.ShowDialog();
			if(fm.DialogResult == DialogResult.OK)
			{
				// Like the life-bar chart, the Tenkawa chart has no contract month of its own:
				// month "0", all contract types and a new chart interface.
				DPfChartTenkawaFormStatus fs = new DPfChartTenkawaFormStatus(fm.SearchCode, fm.StockName, fm.TradeType, "0", DConstChartParameter.CONTRACT_TYPE.ALL, fm.StockCode, new DChartInterface(), DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);

				DView tenkawa = fs.CreateView(this);
				if(tenkawa != null)
				{
					tenkawa.Show();
					tenkawa.RequestStart();
					this.SetMdiClientEvent(tenkawa);
					tenkawa.WindowState = tenkawa.FormStatus.WindowState;
				}
			}
		}

		/// <summary>
		/// MenuChartItemSeason_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void MenuChartItemSeason_Click(object sender, EventArgs e)
		{
			DPfCSeasonListMenu fm = new DPfCSeasonListMenu(null);
			fm.ShowDialog();
			if(fm.DialogResult == DialogResult.OK)
			{
				DPfChartSeasonFormStatus fs = new DPfChartSeasonFormStatus(fm.StockCode, fm.StockName, fm.TradeType, fm.ContractMonth, fm.ChartInterface, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);

				DView season = fs.CreateView(this);
				if(season != null)
				{
					season.Show();
					season.RequestStart();
					this.SetMdiClientEvent(season);
					season.WindowState = season.FormStatus.WindowState;
				}
			}
		}

		/// <summary>
		/// MenuChartItemAlertSet_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void MenuChartItemAlertSet_Click(object sender, EventArgs e)
		{
			DPfChartAlertSet set = new DPfChartAlertSet();
			set.ShowDialog();
		}
	}
}
