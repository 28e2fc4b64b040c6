/*
 * Modal stock-picker dialog. On construction it reads the stocks of one fixed snapshot list from
 * the user database into a shared static buffer and the list box, in the same row order, and can
 * preselect a given stock code. OK copies the selected buffer row into private fields, which the
 * read-only properties expose, and sets DialogResult to OK. Cancel just closes the form. Because
 * buffer row i matches list item i, the list box index is used directly as the buffer index.
 */
#region Using Directives

using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

using Dorriren.Core;

#endregion

namespace Dorriren.Profit
{
	/// <summary>
	/// 銘柄選択ダイアログ
	/// </summary>
	public class DPfCfxStockListMenu : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds one query row. A column that is NULL in the database leaves the matching field
		/// unchanged rather than clearing it.
		/// </summary>
		public struct ListDataBuf				   // User.mdb				
		{										   // STOCK_M,				
			public string Stock_code;              // stock_code           
			public string Stock_name;              // stock_name           
			public double DistributionPrice;       // distribution_price   
			public string TradeType;			   // trade_type		      
			public string ContractMonth;		   // Contract_month		

			public override string ToString() => Stock_name;
		}
		/// <summary>
		/// Starts with five slots and is grown by get_usermdb one element at a time. Being static,
		/// it is shared by every instance of the dialog.
		/// </summary>
		public static ListDataBuf[] ListData = new ListDataBuf[5];

		//プロパティ
		public string StockCode { get => this.mStockCode;}	//銘柄コード
		public string StockName { get => this.mStockName;}	//銘柄名
		public string TradeType { get => this.mTradeType;}	//取引所コード
		public double DistributionPrice { get => this.mDistributionPrice;}	//公開価格
		public string ContractMonth { get => this.mContractMonth; }	//契約限月

		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ListBox list_chartMenu;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// These backing fields are set only in btnOk_Click. Until then they keep their initial
		/// values, with mContractMonth staying null.
		/// </summary>
		string mStockCode="";			//銘柄コード
		string mStockName="";			//銘柄名
		string mTradeType="";			//取引所コード
		double mDistributionPrice;		//公開価格
		string mContractMonth;			//契約限月

		public DPfCfxStockListMenu()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			
			get_usermdb();
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="stock_code">初期選択銘柄</param>
		public DPfCfxStockListMenu(string stock_code)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			
			get_usermdb();
			// This call must follow get_usermdb, because SelectedIndex can only point at list
			// items that already exist.
			selectindex(stock_code);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// パブリック メソッドから呼び出される Dispose メソッドには、
		/// 派生クラスがオーバーライドするメソッドを作成しないでください。
		/// Dispose がすべてのリソースを解放することを確認するには、
		/// Dispose(bool disposing) をオーバーライドする各派生クラスのコードが、
		/// 基本クラスの Dispose(bool disposing) メソッドを呼び出すことを確認します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を、
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (DPfCfxStockListMenu));
			this.list_chartMenu = new System.Windows.Forms.ListBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// list_chartMenu
			// 
			this.list_chartMenu.ItemHeight = 12;
			this.list_chartMenu.Location = new System.Drawing.Point(8, 8);
			this.list_chartMenu.Name = "list_chartMenu";
			this.list_chartMenu.Size = new System.Drawing.Size(192, 220);
			this.list_chartMenu.TabIndex = 0;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(8, 240);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(120, 240);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// DPfCfxStockListMenu
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(210, 273);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.btnOk,
																		  this.list_chartMenu});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfCfxStockListMenu";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "銘柄選択";
			this.Load += new System.EventHandler(this.DPfCfxStockListMenu_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// User.mdbの取得
		/// </summary>
		private void get_usermdb()
		{
			OleDbCommand cm;

			string sql;
			int i;

			//初期化
			i = 0;

			try
			{
				//リストの作成
				//USER.MDBへ接続
				using (OleDbConnection cn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					cm = cn.CreateCommand();

					//USER.MDBよりスナップショット
					sql = "SELECT";
					sql = sql + " SNAP_SHOT_LIST_M.stock_code,";
					sql = sql + " STOCK_M.stock_name,";
					sql = sql + " STOCK_M.trade_type,";
					sql = sql + " STOCK_M.distribution_price,";
					sql = sql + " SNAP_SHOT_LIST_M.contract_month";
					sql = sql + " FROM";
					sql = sql + " (SNAP_SHOT_LIST_M INNER JOIN SNAP_SHOT_M ON SNAP_SHOT_LIST_M.snap_shot_code = SNAP_SHOT_M.snap_shot_code)";
					sql = sql + " INNER JOIN STOCK_M ON SNAP_SHOT_LIST_M.stock_code = STOCK_M.stock_code";
					// Only rows belonging to snapshot code 'FA01' are returned. The join to
					// STOCK_M supplies name, exchange and price for each stock code.
					sql = sql + " WHERE (([SNAP_SHOT_M].[snap_shot_code]='FA01'));";

					cm.CommandText = sql;
					using (OleDbDataReader dr = cm.ExecuteReader())
					{
						while(dr.Read()){
							// For example, on the sixth row i is 5 and the length is 5, so the
							// array grows to 6 before the write.
							if (i >= ListData.Length) Array.Resize(ref ListData, i + 1);
							if (dr.IsDBNull(0) != true) ListData[i].Stock_code = dr.GetString(0);					//銘柄コード
							if (dr.IsDBNull(1) != true) ListData[i].Stock_name = dr.GetString(1);					//銘柄名
							if (dr.IsDBNull(2) != true) ListData[i].TradeType  = dr.GetString(2);					//取引所コード
							if (dr.IsDBNull(3) != true) ListData[i].DistributionPrice  = dr.GetDouble(3);			//公開価格
							if (dr.IsDBNull(4) != true) ListData[i].ContractMonth = dr.GetString(4);				//契約限月
							// The item is added at the same position i as the buffer row, which
							// keeps list and buffer indexes aligned.
							list_chartMenu.Items.Add(ListData[i].Stock_name);							//銘柄名リスト
							i++;
						}
						//クロ－ズ
						dr.Close();
					}
					cn.Close();
				}
			}
			catch(OleDbException err)
			{
				// On a database error the system error handler runs first, and then the dialog
				// result is set to Cancel.
				DSystemStatus.Instance.ErrorExitSystem(err);
				DialogResult = DialogResult.Cancel;		//キャンセル
			}
			//初期フォーカス
			if (list_chartMenu.Items.Count > 0) list_chartMenu.SelectedIndex=0;

		}
		/// <summary>
		/// 初期リスト選択番号の算出
		/// </summary>
		void selectindex(string stock_code)
		{
			int i=0;
			// Scans every slot in the buffer, so a later match overrides an earlier one. With no
			// match, the selection made in get_usermdb stays.
			foreach(ListDataBuf ldm in ListData)
			{
				if (ldm.Stock_code == stock_code )
					list_chartMenu.SelectedIndex = i;
				i++;
			}
		}

		/// <summary>
		/// フォームロードイベント
		/// </summary>
		private void DPfCfxStockListMenu_Load(object sender, System.EventArgs e)
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;		//サイズ固定

		}
		/// <summary>
		/// OKボタンイベント
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			int ll=0;
			// The list index is reused as the buffer index because both were filled in the same
			// order.
			ll = list_chartMenu.SelectedIndex;

			mStockCode = ListData[ll].Stock_code;
			mStockName = ListData[ll].Stock_name;
			mDistributionPrice = ListData[ll].DistributionPrice;
			mTradeType = ListData[ll].TradeType;
			mContractMonth = ListData[ll].ContractMonth;
			DialogResult = DialogResult.OK;		//OK
		}
		/// <summary>
		/// キャンセルボタンイベント
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closing a form shown with ShowDialog without setting DialogResult makes the caller
			// see Cancel.
			Close();								//フォームを閉じる	
		}
	}
}
