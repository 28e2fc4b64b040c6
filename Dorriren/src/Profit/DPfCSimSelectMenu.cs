/*
 * A dialog that lets the user pick which chart section a simulation runs on: the chart-plus pane
 * or the upper or lower indicator pane. The constructor reads a chart form status and enables only
 * the buttons whose pane shows a supported chart type. It then checks the first enabled one and
 * sets DlgShowFlg when more than one pane qualifies. OK reads the choice back from the buttons
 * into SimSection. CHART is the fallback when no enabled button is checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit {
	public class DPfCSimSelectMenu : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox groupChartPlus;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.RadioButton radioChartPlus;
		private System.Windows.Forms.RadioButton radioIndicator1;
		private System.Windows.Forms.RadioButton radioIndicator2;
		/// <summary>
		/// Setting SimSection also checks the matching radio button, so the dialog and the stored
		/// value stay in step.
		/// </summary>
		public  DConstChartParameter.SECTION SimSection{
			get{ return mSimSection; }
			set{
				mSimSection = value;
				SetSimSectionRadioCheck( mSimSection );
			}
		}
		private System.ComponentModel.Container components = null;
		private DConstChartParameter.SECTION mSimSection = DConstChartParameter.SECTION.CHART;
		/// <summary>
		/// True only when two or more sections qualify; with one or none it stays false.
		/// </summary>
		public bool DlgShowFlg = false;

		public DPfCSimSelectMenu(DPfChartFormStatus fstatus)
		{
			InitializeComponent();

			int nSecCount = 0;
			// With neither chart plus nor indicators on, no button is enabled, so both this branch
			// and GetSimSection yield CHART.
			if( fstatus.ChartInterface.ChartPlus == false && fstatus.ChartInterface.Indicator == false )
			{
				mSimSection =  DConstChartParameter.SECTION.CHART;
				SetSimSectionRadioCheck( mSimSection );
			}
			else
			{
				// Each qualifying pane enables its button and adds one to nSecCount; for example,
				// chart plus on BAR and indicator 1 on MACD give a count of 2.
				if( fstatus.ChartInterface.ChartPlus == true )
					if( fstatus.ChartPlusParameter.ChartType == DConstChartParameter.VIEW_TYPE.BAR ||
						fstatus.ChartPlusParameter.ChartType == DConstChartParameter.VIEW_TYPE.ESMA ||
						fstatus.ChartPlusParameter.ChartType == DConstChartParameter.VIEW_TYPE.ICHIMOKU  ||
						fstatus.ChartPlusParameter.ChartType == DConstChartParameter.VIEW_TYPE.PARABOLIC )
					{
						radioChartPlus.Enabled = true;
						nSecCount++;
					}
				if( fstatus.ChartInterface.Indicator == true )
				{
					if( fstatus.IndicatorParameter1.ChartType == DConstChartParameter.VIEW_TYPE.STOCHASTICS_DS ||
						fstatus.IndicatorParameter1.ChartType == DConstChartParameter.VIEW_TYPE.RCI ||
						fstatus.IndicatorParameter1.ChartType == DConstChartParameter.VIEW_TYPE.MACD )
					{
						radioIndicator1.Enabled = true;
						nSecCount++;
					}
					if( fstatus.IndicatorParameter2.ChartType == DConstChartParameter.VIEW_TYPE.STOCHASTICS_DS ||
						fstatus.IndicatorParameter2.ChartType == DConstChartParameter.VIEW_TYPE.RCI ||
						fstatus.IndicatorParameter2.ChartType == DConstChartParameter.VIEW_TYPE.MACD )
					{
						radioIndicator2.Enabled = true;
						nSecCount++;
					}
				}

				// Preselection order is chart plus, then indicator 1, then indicator 2. If none
				// qualifies, mSimSection keeps its CHART default while the disabled chart-plus
				// button stays checked.
				if( radioChartPlus.Enabled == true )
					mSimSection =  DConstChartParameter.SECTION.CHARTPLUS;
				else if( radioIndicator1.Enabled == true )
					mSimSection =  DConstChartParameter.SECTION.INDICATOR1;
				else if( radioIndicator2.Enabled == true )
					mSimSection =  DConstChartParameter.SECTION.INDICATOR2;
				SetSimSectionRadioCheck( mSimSection );

				if( nSecCount > 1 )
					DlgShowFlg = true;
			}
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfCSimSelectMenu));
			this.groupChartPlus = new System.Windows.Forms.GroupBox();
			this.radioIndicator2 = new System.Windows.Forms.RadioButton();
			this.radioIndicator1 = new System.Windows.Forms.RadioButton();
			this.radioChartPlus = new System.Windows.Forms.RadioButton();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupChartPlus.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupChartPlus
			// 
			this.groupChartPlus.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.radioIndicator2,
			this.radioIndicator1,
			this.radioChartPlus});
			this.groupChartPlus.Location = new System.Drawing.Point(8, 0);
			this.groupChartPlus.Name = "groupChartPlus";
			this.groupChartPlus.Size = new System.Drawing.Size(224, 136);
			this.groupChartPlus.TabIndex = 0;
			this.groupChartPlus.TabStop = false;
			// 
			// radioIndicator2
			// 
			this.radioIndicator2.Enabled = false;
			this.radioIndicator2.Location = new System.Drawing.Point(32, 88);
			this.radioIndicator2.Name = "radioIndicator2";
			this.radioIndicator2.Size = new System.Drawing.Size(120, 24);
			this.radioIndicator2.TabIndex = 2;
			this.radioIndicator2.Text = "インジケータ下段";
			// 
			// radioIndicator1
			// 
			this.radioIndicator1.Enabled = false;
			this.radioIndicator1.Location = new System.Drawing.Point(32, 56);
			this.radioIndicator1.Name = "radioIndicator1";
			this.radioIndicator1.Size = new System.Drawing.Size(120, 24);
			this.radioIndicator1.TabIndex = 1;
			this.radioIndicator1.Text = "インジケータ上段";
			// 
			// radioChartPlus
			// 
			this.radioChartPlus.Checked = true;
			this.radioChartPlus.Enabled = false;
			this.radioChartPlus.Location = new System.Drawing.Point(32, 24);
			this.radioChartPlus.Name = "radioChartPlus";
			this.radioChartPlus.Size = new System.Drawing.Size(120, 24);
			this.radioChartPlus.TabIndex = 0;
			this.radioChartPlus.TabStop = true;
			this.radioChartPlus.Text = "チャートプラス";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(40, 152);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(88, 24);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(144, 152);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// DPfCSimSelectMenu
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(242, 183);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.btnCancel,
			this.btnOk,
			this.groupChartPlus});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfCSimSelectMenu";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "シミュレーション選択";
			this.groupChartPlus.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected void btnOk_Click(object sender, System.EventArgs e)
		{
			btnOK_Click();
		}

		public void btnOK_Click()
		{
			// Public so callers can take the current selection without a button event.
			mSimSection =  GetSimSection();
		}

		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel leaves mSimSection as the constructor or setter left it.
			Close();
		}
		/// <summary>
		/// Disabled buttons are skipped even if checked. This matters because radioChartPlus starts
		/// checked but disabled, so with nothing enabled the result is CHART.
		/// </summary>
		protected DConstChartParameter.SECTION GetSimSection()
		{
			if( radioChartPlus.Enabled && radioChartPlus.Checked == true )
				return DConstChartParameter.SECTION.CHARTPLUS;
			else if( radioIndicator1.Enabled && radioIndicator1.Checked == true )
				return DConstChartParameter.SECTION.INDICATOR1;
			else if( radioIndicator2.Enabled && radioIndicator2.Checked == true )
				return DConstChartParameter.SECTION.INDICATOR2;
			else
				return DConstChartParameter.SECTION.CHART;
		}
		protected void SetSimSectionRadioCheck( DConstChartParameter.SECTION chartsection )
		{	
			switch( chartsection )
			{
			case DConstChartParameter.SECTION.CHARTPLUS:
				radioChartPlus.Checked = true;
				break;
			case DConstChartParameter.SECTION.INDICATOR1:
				radioIndicator1.Checked = true;
				break;
			case DConstChartParameter.SECTION.INDICATOR2:
				radioIndicator2.Checked = true;
				break;
			// CHART and any other value check the chart-plus button.
			default:
				radioChartPlus.Checked = true;
				break;
			}
		}
	}
}
