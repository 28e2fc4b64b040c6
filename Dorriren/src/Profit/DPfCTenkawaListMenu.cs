using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dorriren.Core;
namespace Dorriren.Profit
{
	/// <summary>
	/// DPfCTenkawaListMenu 天河サヤ線の銘柄選択ダイアログ
	/// </summary>
	public class DPfCTenkawaListMenu : System.Windows.Forms.Form
	{
		// 天河サヤ線の検索コードに付く判別サイン
		private const string TENKAWA_SIGN = "@TKS";
		#region 外部から参照するメンバ
		private string mStockCode = "";			// 選択した銘柄コード
		private string mStockName = "";			// 選択した銘柄名
		private string mTradeType = "";			// 投資対象
		private double mDistributionPrice = 0;	// 分配金
		public string StockCode{get{return mStockCode;}}
		/// <summary>
		/// 検索コード: 銘柄コードに天河の取引所判別サイン(@TKS)を付けたもの
		/// </summary>
		public string SearchCode{get{return mStockCode + TENKAWA_SIGN;}}
		public string StockName{get{return mStockName;}}
		public string TradeType{get{return mTradeType;}}
		public double DistributionPrice{get{return mDistributionPrice;}}
		#endregion
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		// 銘柄リストコントロール
		private DPfChartListMenuControl chartMenu;
		// インスタンスを持つプロパティ
		public DChartInterface ChartInterface
		{
			get
			{
				if(chartMenu != null)
					return chartMenu.ChartInterface;
				return null;
			}
		}
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		// コンストラクタ
		public DPfCTenkawaListMenu(DPfChartTenkawaFormStatus fstatus)
		{
			// With no status a fresh interface is used and nothing is preselected.
			DChartInterface inter;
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
			// A Tenkawa chart has no contract month (always "0"), so only the stock list is
			// offered. The list holds plain stock codes, so the search code's sign is dropped
			// when the status has no stock code of its own.
			if(fstatus != null)
				chartMenu.SetUpMenu(fstatus.StockCode != null ? fstatus.StockCode : fstatus.SearchCode.Replace(TENKAWA_SIGN, ""));
			// With an empty list there is nothing to pick, so OK stays disabled.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfCTenkawaListMenu));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.chartMenu = new DPfChartListMenuControl(DConstFormStatus.ID.PROFIT_CHART_TENKAWA);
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
			this.chartMenu.GrpCon = false;
			this.chartMenu.Location = new System.Drawing.Point(8, 8);
			this.chartMenu.LstMenu = true;
			this.chartMenu.Name = "chartMenu";
			this.chartMenu.Size = new System.Drawing.Size(168, 272);
			this.chartMenu.StockListMode = 0;
			this.chartMenu.TabIndex = 12;
			// 
			// DPfCTenkawaListMenu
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
			this.Name = "DPfCTenkawaListMenu";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "天河サヤ線銘柄選択";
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
			// Callers read these members only after DialogResult.OK.
			mStockCode			= chartMenu.StockCode;			// 銘柄選択
			mStockName			= chartMenu.StockName;
			mDistributionPrice	= chartMenu.DistributionPrice;
			mTradeType			= chartMenu.TradeType;
			this.DialogResult = (mStockName == "") ? DialogResult.None : DialogResult.OK;	// 未選択ならダイアログを閉じない
		}
	}
}
