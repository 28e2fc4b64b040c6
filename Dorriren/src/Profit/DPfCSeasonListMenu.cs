/*
 * Dialog that lets the user pick one instrument and a contract month for the seasonal chart
 * through a DPfChartListMenuControl. The constructor seeds the control from the form status, or
 * from a fresh DChartInterface when none is given. OK copies the selection into read-only
 * properties that the caller reads after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dorriren.Core;
namespace Dorriren.Profit
{
	/// <summary>
	/// DPfCSeasonListMenu の概要の説明です。
	/// </summary>
	public class DPfCSeasonListMenu : System.Windows.Forms.Form
	{
		#region 外部から参照するメンバ
		private string mStockCode = "";			// 選択した銘柄コード
		private string mStockName = "";			// 選択した銘柄名
		private string mTradeType = "";			// 投資対象
		private double mDistributionPrice = 0;	// 分配金
		/// <summary>
		/// Unlike the other fields this one starts as null, so ContractMonth stays null if OK was
		/// never pressed.
		/// </summary>
		private string mContractMonth;
		public string StockCode{get{return mStockCode;}}
		public string StockName{get{return mStockName;}}
		public string TradeType{get{return mTradeType;}}
		public double DistributionPrice{get{return mDistributionPrice;}}
		public string ContractMonth{get{return mContractMonth;}}
		#endregion
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		// 銘柄リストコントロール
		private DPfChartListMenuControl chartMenu;
		// インスタンスを持つプロパティ
		public DChartInterface ChartInterface
		{
			// Gives the interface held by the list control, which is either the one from the form
			// status or the new one made in the constructor.
			get
			{
				if(chartMenu != null)
					return chartMenu.ChartInterface;
				return null;
			}
		}
		#region Windows フォーム デザイナでは、staticフィールドはpublicにする
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		// コンストラクタ
		public DPfCSeasonListMenu(DPfChartSeasonFormStatus fstatus)
		{
			DChartInterface inter;
			// Without a status a new interface is used and SetUpMenu is skipped, so the list
			// starts from the control's own defaults.
			if(fstatus == null)
				inter = new DChartInterface();
			else
				inter = fstatus.ChartInterface;
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			//銘柄選択コントロールの初期化
			chartMenu.Initialize(inter);
			chartMenu.GrpContractMonthOnly = true;	// 限月のみ選択可能
			if(fstatus != null)
				chartMenu.SetUpMenu(fstatus.SearchCode,fstatus.ContractMonth,fstatus.ContractType);
			// With an empty list OK is disabled, so the user can only cancel.
			if(chartMenu.LstMenuCount == 0)
				btnOK.Enabled = false;
			else
				btnOK.Enabled = true;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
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

		#region Windows フォーム デザイナ で生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfCSeasonListMenu));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.chartMenu = new DPfChartListMenuControl(DConstFormStatus.ID.PROFIT_CHART_SEASON);
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(96, 296);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(8, 296);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// chartMenu
			// 
			this.chartMenu.CmbMarket = false;
			this.chartMenu.GrpCon = true;
			this.chartMenu.GrpContractMonthOnly = true;
			this.chartMenu.Location = new System.Drawing.Point(8, 8);
			this.chartMenu.LstMenu = true;
			this.chartMenu.Name = "chartMenu";
			this.chartMenu.Size = new System.Drawing.Size(168, 272);
			this.chartMenu.StockListMode = 0;
			this.chartMenu.TabIndex = 12;
			// 
			// DPfCSeasonListMenu
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(186, 327);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.chartMenu,
																		  this.btnCancel,
																		  this.btnOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfCSeasonListMenu";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "季節変動習性銘柄選択";
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// btnOK_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			mStockCode			= chartMenu.StockCode;			// 銘柄選択
			mStockName			= chartMenu.StockName;
			mDistributionPrice	= chartMenu.DistributionPrice;
			mTradeType			= chartMenu.TradeType;
			mContractMonth		= chartMenu.ContractMonth;		// 限月選択
			// The selection is stored even when the dialog stays open, so the properties reflect
			// the last OK click.
			this.DialogResult = (mStockName == "" || mContractMonth == "") ? DialogResult.None : DialogResult.OK;	// いずれか未選択ならダイアログを閉じない
		}

		/// <summary>
		/// btnCancel_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{

		}
	}
}
