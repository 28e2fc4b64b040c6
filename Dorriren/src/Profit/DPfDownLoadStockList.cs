/*
 * Shows a dialog where the user picks which stocks to download, grouped by market. At
 * construction, the market combo is filled from SNAP_SHOT_M, and only groups with at least one
 * charted stock are kept. Then one buffer of menuBuf entries is built per combo item by joining
 * each group's stock list with the download table. Ticking items changes Dl_flag and toggles
 * Update_flag in those buffers. OK checks a named mutex, asks for confirmation and writes the
 * changed flags in one transaction, while Cancel empties the buffers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Threading;

namespace Dorriren.Profit{

	/// <summary>
	/// ダウンロード対象銘柄リスト作成用ボックス	
	/// </summary>
	public class DPfDownLoadStockList : System.Windows.Forms.Form{

		private System.Windows.Forms.ComboBox cmbMarket;
		private System.Windows.Forms.CheckedListBox cltMenu;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Starts at END and is read only by CreateStockList, which passes this value and the value
		/// after it as the two market numbers.
		/// </summary>
		private int mMarket				= (int)STOCK_MARKET.END;
		private int mStockListMode		= 0;

		private enum STOCK_MARKET{
			KOKUNAI = 0,
			KAIGAI,
			END
		}

		/// <summary>
		/// Holds one ArrayList of menuBuf per market, where position i holds the stocks for combo
		/// item i. The handlers therefore index it by cmbMarket.SelectedIndex, and the two orders
		/// must stay aligned.
		/// </summary>
		private ArrayList mStockListBuf	= new ArrayList();

		/// <summary>
		/// Names the mutex probed by the OK button; while another holder owns it, the settings
		/// cannot be saved.
		/// </summary>
		private string mMutexName		= "";

		public DPfDownLoadStockList(string mutexName){
			InitializeComponent();
			this.mMutexName	= mutexName;
			// The combo must be filled before Initialize, because CreateStockList_fx builds one
			// buffer per combo item.
			this.GetcmbMarket_fx();
			Initialize();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if( components != null ){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent(){
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfDownLoadStockList));
			this.cmbMarket = new System.Windows.Forms.ComboBox();
			this.cltMenu = new System.Windows.Forms.CheckedListBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.cmbMarket.Dock = System.Windows.Forms.DockStyle.Top;
			this.cmbMarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMarket.Name = "cmbMarket";
			this.cmbMarket.Size = new System.Drawing.Size(230, 20);
			this.cmbMarket.TabIndex = 1;
			this.cmbMarket.SelectedIndexChanged += new System.EventHandler(this.cmbMarket_SelectedIndexChanged);
			this.cltMenu.CheckOnClick = true;
			this.cltMenu.Dock = System.Windows.Forms.DockStyle.Top;
			this.cltMenu.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.cltMenu.Location = new System.Drawing.Point(0, 20);
			this.cltMenu.Name = "cltMenu";
			this.cltMenu.Size = new System.Drawing.Size(230, 228);
			this.cltMenu.TabIndex = 2;
			this.cltMenu.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.cltMenu_ItemCheck);
			this.cmdOK.Location = new System.Drawing.Point(8, 256);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(100, 24);
			this.cmdOK.TabIndex = 11;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(120, 256);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(100, 24);
			this.cmdCancel.TabIndex = 12;
			this.cmdCancel.Text = "キャンセル";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(230, 285);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.cmdOK,
																		  this.cmdCancel,
																		  this.cltMenu,
																		  this.cmbMarket});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "DPfDownLoadStockList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "銘柄設定";
			this.Load += new System.EventHandler(this.DPfDownLoadStockList_Load);
			this.ResumeLayout(false);
		}

		//============================================================================================================================
		//初期化関連

		private void DPfDownLoadStockList_Load(object sender, System.EventArgs e){
		}


		/// <summary>
		/// 初期化関連		
		/// </summary>
		public void Initialize(){
			CreateStockList_fx();
			// Setting SelectedIndex raises SelectedIndexChanged, which already fills the list. The
			// call below then rebuilds the first market's list, which also covers an empty combo,
			// where the event never fires.
			if(this.cmbMarket.Items.Count != 0)
				this.cmbMarket.SelectedIndex = 0;
			CreateCheckStockListMenu(0,this.mStockListMode);
		}

		//============================================================================================================================
		//	市場選択リストによる銘柄リストボックス関連

		/// <summary>
		/// 市場選択リストによる銘柄リストボックス
		/// </summary>
		private void cmbMarket_SelectedIndexChanged(object sender, System.EventArgs e){
			this.cltMenu.Items.Clear();
			CreateCheckStockListMenu(this.cmbMarket.SelectedIndex,this.mStockListMode);
		}

		/// <summary>
		/// ダウンロードチェックを保存
		/// </summary>
		private void cltMenu_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e){
			int i = 0;
			// Walks the buffers to the one for the selected market and matches the clicked item by
			// its displayed name, so only the first stock with that name is updated.
			foreach(ArrayList buf in this.mStockListBuf){
				if( this.cmbMarket.SelectedIndex == i ){
					foreach(menuBuf stock in buf)
						if(stock.stockName == this.cltMenu.Items[e.Index].ToString()){
							// Update_flag toggles rather than being set, so ticking and then
							// unticking a stock returns it to 0 and ChengeCheck sees no net
							// change. Example: Dl_flag "0", ticked gives "1" and Update_flag 1;
							// unticked again gives "0" and Update_flag 0.
							if(stock.Dl_flag != (e.NewValue == CheckState.Unchecked ? "0" : "1")){
								stock.Dl_flag		= (e.NewValue == CheckState.Unchecked ? "0" : "1");
								stock.Update_flag	= (stock.Update_flag == 1 ? 0 : 1);
							}
							return;
						}
				}
				i++;
			}
		}

		//============================================================================================================================
		//銘柄リストデータ作成処理関連
		/// <summary>
		/// 銘柄リストデータ作成		
		/// </summary>
		public void CreateStockList(){
			//銘柄リスト作成クラス
			DStockListMaker stMaker = new DStockListMaker();
			if(stMaker == null) return;

			//DL銘柄リスト作成クラス
			DDLStockListMaker dlMaker = new DDLStockListMaker();
			if(dlMaker == null) return;

			//DL銘柄テーブル
			ArrayList dlsBuf = dlMaker.GetDLCStockList();
			
			//取得した銘柄リストから、銘柄名表示リストを作成する
			ArrayList StockListmBuf = stMaker.GetCStockList((int)this.mMarket,this.mStockListMode,DStockListMaker.SELECT_MODE.ALL);
			// Builds exactly two buffers, one for market mMarket and one for mMarket + 1. Each
			// stock is kept only when its code also appears in the download table.
			ArrayList kokunaiBuf = new ArrayList();
			ArrayList kaigaiBuf	= new ArrayList();

			foreach(DStockListMaker.mdbBuf stock in StockListmBuf){
				// Nested scan: a code that appears twice in dlsBuf yields two menu entries.
				foreach(DDLStockListMaker.mdbBuf stock1 in dlsBuf)
					if(stock.stockCode == stock1.stockCode){
						menuBuf menu	= new menuBuf();
						menu.stockCode	= stock.stockCode;
						menu.stockName	= stock.stockName;
						menu.Dl_flag	= stock1.Dl_flag;
						kokunaiBuf.Add(menu);
					}
			}
			mStockListBuf.Add(kokunaiBuf);
			StockListmBuf.Clear();
			StockListmBuf = stMaker.GetCStockList(((int)this.mMarket + 1),this.mStockListMode,DStockListMaker.SELECT_MODE.ALL);
			foreach(DStockListMaker.mdbBuf stock in StockListmBuf){
				foreach(DDLStockListMaker.mdbBuf stock1 in dlsBuf)
					if(stock.stockCode == stock1.stockCode){
						menuBuf menu	= new menuBuf();
						menu.stockCode	= stock.stockCode;
						menu.stockName	= stock.stockName;
						menu.Dl_flag	= stock1.Dl_flag;
						kaigaiBuf.Add(menu);
					}
			}
			mStockListBuf.Add(kaigaiBuf);
		}


		/// <summary>
		/// 銘柄リストデータ作成		
		/// </summary>
		public void CreateStockList_fx(){
			//銘柄リスト作成クラス
			DStockListMaker stMaker = new DStockListMaker();
			if(stMaker == null) return;

			//DL銘柄リスク作成クラス
			DDLStockListMaker dlMaker = new DDLStockListMaker();
			if(dlMaker == null) return;

			//DL銘柄テーブル
			ArrayList dlsBuf = dlMaker.GetDLCStockList();
			
			//取得した銘柄リストから、銘柄名表示リストを作成する
			int i = 0;
			// Iterates the combo items in display order, so each buffer is added at the same index
			// as its combo item.
			foreach(DStockListMaker.ChartCombBoxBuf_fx combo in this.cmbMarket.Items){
				ArrayList memBuf = new ArrayList();
				ArrayList StockListmBuf = stMaker.GetCStockList_fx(combo.Code,this.mStockListMode,DStockListMaker.SELECT_MODE.ALL);
				foreach(DStockListMaker.mdbBuf stock in StockListmBuf){
					foreach(DDLStockListMaker.mdbBuf stock1 in dlsBuf)
						if(stock.stockCode == stock1.stockCode){
							menuBuf menu	= new menuBuf();
							menu.stockCode	= stock.stockCode;
							menu.stockName	= stock.stockName;
							menu.Dl_flag	= stock1.Dl_flag;
							memBuf.Add(menu);
						}
				}
				this.mStockListBuf.Add(memBuf);
				i++;
			}
		}

		/// <summary>
		/// 市場銘柄メニュー作成
		/// </summary>
		public void CreateCheckStockListMenu(int market,int mode){
			this.cltMenu.Items.Clear();
			int nCnt = 0;
			foreach(ArrayList buf in this.mStockListBuf){
				// Only the buffer at position market is shown; an index with no buffer, such as
				// -1, leaves the list empty.
				if(market == nCnt){
					foreach(menuBuf stock in buf)
						if(stock.Dl_flag == "1")
							this.cltMenu.Items.Add(stock,CheckState.Checked);
						else
							this.cltMenu.Items.Add(stock,CheckState.Unchecked);
				}
				nCnt++;
			}

			if(this.cltMenu.Items.Count != 0)
				this.cltMenu.SelectedIndex = 0;
		}

		//============================================================================================================================
		//OKボタン/Canselボタン関連
		/// <summary>
		/// OKボタンの処理		
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e){
			// Probes the named mutex with a zero timeout. If it cannot be taken, the dialog stays
			// open with an error; if it can, it is released at once because this is only a check.
			System.Threading.Mutex	mf = new System.Threading.Mutex(false, this.mMutexName);
			if(mf.WaitOne(0,false) == false){
				mf.Close();
				Dorriren.Core.DSystemStatus.Instance.ShowMessage(
					"ダウンロード中は設定できません。",
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}
			mf.ReleaseMutex();
			mf.Close();

			// Choosing No on the confirmation leaves the dialog open with the edits intact.
			if(this.ChengeCheck()){
				string	msg		= "銘柄設定を変更します。よろしいですか？";
				DialogResult ret	= MessageBox.Show(msg,"銘柄設定",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if(ret == DialogResult.Yes){
					if(this.DLStockChenge() == false){
						msg = "銘柄設定を変更できませんでした。";
						ret = MessageBox.Show(msg,"銘柄設定",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
					Close();
				}
			}else
				Close();
		}

		/// <summary>
		/// Cancelボタンの処理		
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e){
			// Resets pending flags and empties every buffer; the button's DialogResult then closes
			// the form.
			foreach(ArrayList buf in this.mStockListBuf){
				foreach(menuBuf stock in buf)
					if(stock.Update_flag == 1)
						stock.Update_flag = 0;
				buf.Clear();
			}
		}

		//============================================================================================================================
		//DB関連
		//============================================================================================================================
		//DB SELECT処理

		/// <summary>
		/// 変更チェック		
		/// </summary>
		public bool ChengeCheck(){
			// Returns true on the first pending change. When there is none, it also empties all
			// buffers before OK closes the form.
			foreach(ArrayList buf in this.mStockListBuf){
				foreach(menuBuf stock in buf)
					if(stock.Update_flag == 1)
						return true;
			}
			foreach(ArrayList buf in this.mStockListBuf)
				buf.Clear();
			return false;
		}

		//============================================================================================================================
		//UPDATE処理

		/// <summary>
		/// DB UPDATE
		/// </summary>
		private bool DLStockChenge(){
			try{
				//カーソルを矢印付き砂時計にする
				Cursor.Current = Cursors.WaitCursor;

				DDLStockListMaker dlMaker = new DDLStockListMaker();
				if(dlMaker == null) return false;

				//トランザクション開始
				dlMaker.ChartDBBeginTran();
				// Writes only stocks with Update_flag 1. The first failed update rolls back the
				// whole transaction, so no partial change is committed.
				foreach(ArrayList buf in this.mStockListBuf){
					foreach(menuBuf stock in buf)
						if(stock.Update_flag == 1)
							if(dlMaker.DLStockUpdate(stock.Dl_flag,stock.stockCode) == false){
								dlMaker.ChartDBRollback();
								return false;
							}
				}
				dlMaker.ChartDBCommit();
				return true;
			}catch{
				return false;
			}
			finally{
				//カーソルを元に戻す
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// 市場コンボボックス取得処理
		/// </summary>
		private void GetcmbMarket_fx(){
			string sSQL					= "";
			try{
				//DBオープン
				OleDbConnection mConn	= Dorriren.Core.DSystemStatus.Instance.ADOConnectUserMDB();
				// Any failure from here on is swallowed, leaving the combo with whatever items
				// were added so far, possibly none.
				if(mConn == null) return;

				//DBコマンド格納
				OleDbCommand mCmd	= mConn.CreateCommand();

				//SQL生成
				sSQL	= sSQL + "SELECT SNAP_SHOT_M.group_detail_name, SNAP_SHOT_M.snap_shot_code ";
				sSQL	= sSQL + "FROM SNAP_SHOT_M ";
				sSQL	= sSQL + "WHERE SNAP_SHOT_M.snap_shot_name='fdialogue' ";
				sSQL	= sSQL + "ORDER BY SNAP_SHOT_M.disp_order;";

				//SQL格納
				mCmd.CommandText	= sSQL;

				//DB読込み
				OleDbDataReader mDr = mCmd.ExecuteReader();
				while(mDr.Read()){
					DStockListMaker.ChartCombBoxBuf_fx	item = new DStockListMaker.ChartCombBoxBuf_fx();
					// A NULL column leaves that field at its default; GenreCodeCount_fx turns a
					// null code into an empty string.
					if(!mDr.IsDBNull(0)) item.Name	= mDr.GetString(0);
					if(!mDr.IsDBNull(1)) item.Code	= mDr.GetString(1);
					// A group is listed only when it has at least one charted stock, so empty
					// groups get neither a combo item nor a buffer.
					if(GenreCodeCount_fx(item.Code)){
						cmbMarket.Items.Add(item);
					}
				}

				//クローズ
				mDr.Close();
				//DBクローズ
				mConn.Close();
			}catch{
			}
		}

		/// <summary>
		/// チャート有り銘柄数を取得する
		/// </summary>
		private bool GenreCodeCount_fx(string code){
			string sSQL				= "";
			int recCount			= 0;
			try{
				//DBオープン
				OleDbConnection mConn	= Dorriren.Core.DSystemStatus.Instance.ADOConnectUserMDB();
				if(mConn == null) return false;

				//DBコマンド格納
				OleDbCommand mCmd	= mConn.CreateCommand();

				//SQL生成
				sSQL = sSQL + "select count(*) ";
				sSQL = sSQL + "FROM SNAP_SHOT_LIST_M INNER JOIN STOCK_M ON SNAP_SHOT_LIST_M.stock_code = STOCK_M.stock_code ";
				// OleDb binds ? placeholders by position, so the parameter name given below plays
				// no part in matching.
				sSQL = sSQL	+ "WHERE (((SNAP_SHOT_LIST_M.snap_shot_code)=?)) ";
				sSQL = sSQL + "AND ((STOCK_M.chart_flag)='1');";

				//SQL格納
				mCmd.CommandText	= sSQL;
				mCmd.Parameters.AddWithValue("@code", code == null ? "" : code);
				//DB読込み
				OleDbDataReader mDr = mCmd.ExecuteReader();
				while(mDr.Read()){
					if(!mDr.IsDBNull(0)) recCount = mDr.GetInt32(0);
				}
				//クローズ
				mDr.Close();
				//DBクローズ
				mConn.Close();

				// A zero count, a NULL count, no rows or any exception all give false.
				if(recCount == 0)
					return false;
				return true;

			}catch{
				return false;
			}

		}
		/// <summary>
		/// メニュー用クラス
		/// </summary>
		public class menuBuf{
			public string		stockCode	= "";
			public string		stockName	= "";
			public string		Dl_flag		= "";
			/// <summary>
			/// A value of 1 means Dl_flag now differs from the value loaded from the download table
			/// and must be written on OK.
			/// </summary>
			public int			Update_flag	= 0;

			/// <summary>
			/// The list shows stockName, and cltMenu_ItemCheck matches clicked items back to the
			/// buffers by this same text.
			/// </summary>
			public override string ToString(){
				return stockName;
			}
		}
	}//PfDownLoadStockList
}//namespace
