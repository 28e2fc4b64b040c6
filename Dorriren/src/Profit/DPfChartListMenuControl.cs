/*
 * A WinForms user control for picking a market group, a stock from a list, and how contract months
 * are chosen: near-month chain, far-month chain or a typed designated month, with an optional
 * magnification value. The current choice is exposed through read-only properties. The parent view
 * ID given to the constructor picks one of two paths. One path uses a fixed two-entry market combo
 * and CreateStockListMenu. The other loads market groups from SNAP_SHOT_M over OleDb and uses
 * CreateStockListMenu_fx. Each stock selection runs ChangetxtCon, which asks mChartInterface (set
 * by Initialize) which contract types are allowed and refills the month combo. Private handlers
 * then re-raise the child controls' events to the host.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// chartリストメニューコントロール
	/// </summary>
	public class DPfChartListMenuControl : System.Windows.Forms.UserControl {

		/// <summary>
		/// Positions for the magnification label and box. The FX pair is used when ContractMode is
		/// true, placing them below the contract controls; the PR pair is used when it is false,
		/// placing them near the top of the group.
		/// </summary>
		const int LBL_MAGNIFICATION_FX_X = 24;
		const int LBL_MAGNIFICATION_FX_Y = 83;
		const int TXT_MAGNIFICATION_FX_X = 56;
		const int TXT_MAGNIFICATION_FX_Y = 80;
		const int LBL_MAGNIFICATION_PR_X = 24;
		const int LBL_MAGNIFICATION_PR_Y = 20;
		const int TXT_MAGNIFICATION_PR_X = 56;
		const int TXT_MAGNIFICATION_PR_Y = 17;
		/// <summary>
		/// Group box heights. InitializeContractGrp picks L when both magnification and contract
		/// controls show, M for contract only, S for magnification only and N for neither.
		/// SetGrpContractMonthOnly uses SEASON.
		/// </summary>
		const int FRM_CONTRACT_L = 110;
		const int FRM_CONTRACT_M = 80;
		const int FRM_CONTRACT_SEASON = 60;
		const int FRM_CONTRACT_S = 47;
		const int FRM_CONTRACT_N = 0;

		#region デリゲート定義
		/// <summary>
		/// Each event is raised by a private handler below with this control as sender, so hosts
		/// subscribe here rather than to the child controls.
		/// </summary>
		public delegate void CmbMarketSelectedIndexChangedEventHandler(object sender, System.EventArgs e);
		public event CmbMarketSelectedIndexChangedEventHandler CmbMarketSelectedIndexChanged;

		public delegate void LstMenuSelectedIndexChangedEventHandler(object sender, System.EventArgs e);
		public event LstMenuSelectedIndexChangedEventHandler lstMenuSelectedIndexChanged;

		public delegate void LstMenuDoubleClickEventHandler(object sender, System.EventArgs e);
		public event LstMenuDoubleClickEventHandler LstMenuDoubleClick;

		public delegate void RdoConCheckedChangedEventHandler(object sender, System.EventArgs e);
		public event RdoConCheckedChangedEventHandler RdoConCheckedChanged;

		public delegate void RdoFarCheckedChangedEventHandler(object sender, System.EventArgs e);
		public event RdoFarCheckedChangedEventHandler RdoFarCheckedChanged;

		public delegate void RdoNearCheckedChangedEventHandler(object sender, System.EventArgs e);
		public event RdoNearCheckedChangedEventHandler RdoNearCheckedChanged;

		public delegate void CmbConTextChangedEventHandler(object sender, System.EventArgs e);
		public event CmbConTextChangedEventHandler CmbConTextChanged;

		#endregion

		#region 定義部
		/// <summary>
		/// The setter shows and enables the combo together, while the getter reads only Enabled.
		/// CreateStockListMenu reads the getter to decide whether to sync the combo index.
		/// </summary>
		public bool CmbMarket {
			set { 
					cmbMarket.Enabled = value;
					cmbMarket.Visible = value;
			}
			get { return cmbMarket.Enabled; }
		}
		public bool LstMenu {
			set { 
					lstMenu.Enabled = value;
					lstMenu.Visible = value;
			}
			get { return lstMenu.Enabled; }
		}
		/// <summary>
		/// When this is false, GetContractType returns DESIGNATE, GetContractMonth returns "0" and
		/// GetMagnification returns -1 without checking any input.
		/// </summary>
		public bool GrpCon {
			set { 
					grpCon.Enabled = value;
					grpCon.Visible = value;
			}
			get { return grpCon.Enabled; }
		}
		/// <summary>
		/// Stores the flag, then rearranges the group so only the month entry shows (true) or the
		/// three radio buttons return (false).
		/// </summary>
		public bool GrpContractMonthOnly {
			set { 
				mGrpContractMonthOnly = value;
				SetGrpContractMonthOnly(mGrpContractMonthOnly); 
			}
			get { return mGrpContractMonthOnly; }
		}
		/// <summary> 現在選択中の銘柄コードを返す </summary>
		public string StockCode {
			// These selection getters read the selected lstMenu item. They return an empty string,
			// or 0.0 for the price, when the list is disabled or empty.
			get { return GetStockCode(); }
		}
		/// <summary> 現在選択中の銘柄名を返す </summary>
		public string StockName {
			get { return GetStockName(); }
		}
		/// <summary> 現在選択中の取引区分を返す </summary>
		public string TradeType {
			get { return GetTradeType(); }
		}
		/// <summary> 現在選択中の配当金を返す </summary>
		public double DistributionPrice {
			get { return GetDistributionPrice(); }
		}
		/// <summary> 現在選択中の限月タイプを返す </summary>
		public DConstChartParameter.CONTRACT_TYPE ContractType {
			get { return GetContractType(); }
		}
		/// <summary> 現在選択中の限月を返す </summary>
		public string ContractMonth {
			// This can show a warning dialog and return an empty string when the designated-month
			// option is active and the typed month fails validation.
			get { return GetContractMonth(); }
		}
		/// <summary>
		/// CreateStockListMenu_fx ignores its own mode argument and uses this value instead; modes
		/// 4 and 5 list every stock instead of only downloaded ones.
		/// </summary>
		public int StockListMode {
			set { mStockListMode = value; }
			get { return mStockListMode; }
		}
		public int LstMenuCount {
			get{if(lstMenu != null) return lstMenu.Items.Count;else return 0;}
		}
		/// <summary>
		/// The getter reports txtMagnification.Enabled, which InitializeContractGrp reads, so the
		/// setter must update visibility before recomputing the group height.
		/// </summary>
		public bool MagnificationMode {
			set {
					lblMagnification.Visible = value; lblMagnification.Enabled = value;
					txtMagnification.Visible = value; txtMagnification.Enabled = value;
					InitializeContractGrp();
			}
			get { return txtMagnification.Enabled; }
		}
		/// <summary>
		/// The setter formats to two decimals, so 1.5 becomes "1.50". The getter validates the text
		/// and returns -1 after showing a warning when it is invalid.
		/// </summary>
		public double Magnification {
			set { 
				txtMagnification.Text = value.ToString("0.00");
			}
			get { return GetMagnification(); }
		}
		/// <summary>
		/// Shows or hides the three radio buttons, the month combo and its note. It moves the
		/// magnification pair, for example to (24,83) when true and to (24,20) when false, and then
		/// resizes the group to match.
		/// </summary>
		private bool ContractMode {
			set {
					rdoCon.Visible = value; rdoCon.Enabled = value;
					rdoFar.Visible = value; rdoFar.Enabled = value;
					rdoNear.Visible = value; rdoNear.Enabled = value;
					cmbCon.Visible = value; cmbCon.Enabled = value;
					label1.Visible = value; label1.Enabled = value;
					lblMagnification.Location = new System.Drawing.Point(value ? LBL_MAGNIFICATION_FX_X : LBL_MAGNIFICATION_PR_X,
																		value ? LBL_MAGNIFICATION_FX_Y : LBL_MAGNIFICATION_PR_Y);
					txtMagnification.Location = new System.Drawing.Point(value ? TXT_MAGNIFICATION_FX_X : TXT_MAGNIFICATION_PR_X,
																		value ? TXT_MAGNIFICATION_FX_Y : TXT_MAGNIFICATION_PR_Y);
					InitializeContractGrp();
			}
			get { return rdoCon.Enabled; }
		}
		/// <summary>
		/// Example: magnification shown and contract controls hidden gives a height of
		/// FRM_CONTRACT_S, 47. The non-short-circuit &amp; evaluates both getters, with the same
		/// result as &amp;&amp;.
		/// </summary>
		private void InitializeContractGrp() {
			if(MagnificationMode & ContractMode)
				grpCon.Size = new System.Drawing.Size(grpCon.Width,FRM_CONTRACT_L);
			else if(!MagnificationMode & ContractMode)
				grpCon.Size = new System.Drawing.Size(grpCon.Width,FRM_CONTRACT_M);
			else if(MagnificationMode & !ContractMode)
				grpCon.Size = new System.Drawing.Size(grpCon.Width,FRM_CONTRACT_S);
			else
				grpCon.Size = new System.Drawing.Size(grpCon.Width,FRM_CONTRACT_N);

		}
		/// <summary>
		/// This stays null until Initialize runs.
		/// </summary>
		public DChartInterface ChartInterface {
			get { return mChartInterface; }
		}
		/// <summary>
		/// When true, changing the stock selection also checks a default radio button based on the
		/// stock's trade type.
		/// </summary>
		public bool InitEndFlg {
			set { mInitEndFlg = value; }
			get { return mInitEndFlg; }
		}
	#endregion
		#region メンバー変数定義
		public System.Windows.Forms.ComboBox cmbMarket;
		private System.Windows.Forms.RadioButton rdoNear;
		private System.Windows.Forms.RadioButton rdoFar;
		private System.Windows.Forms.RadioButton rdoCon;
		public System.Windows.Forms.GroupBox grpCon;
		private System.Windows.Forms.ListBox lstMenu;
		private System.Windows.Forms.Label lblCon;
		private System.Windows.Forms.ComboBox cmbCon;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtMagnification;
		private System.Windows.Forms.Label lblMagnification;
        private System.ComponentModel.Container components = null;

		/// <summary> チャート銘柄リストメニューデータベースアクセスインターフェース </summary>
		private DChartInterface mChartInterface = null;
		/// <summary> 限月のみのフラグ（限月のフレームのみを表示） </summary>
		private bool mGrpContractMonthOnly = false;
		/// <summary>
		/// mMarket is the base market number. CreateStockListMenu selects combo index market -
		/// mMarket, so market 2 maps to index 0 and 3 to index 1. The SetUpMenu fallback searches
		/// market mMarket + 1.
		/// </summary>
		private int mStockListMode = 0;		//銘柄リストモード
		private int mMarket = 2;			//銘柄リスト市場
        /// <summary>
        /// Contract months of the selected stock, filled by ChangetxtCon. CheckContractMonth
        /// compares its last entry with the typed month.
        /// </summary>
        private System.Collections.ArrayList mConList = new System.Collections.ArrayList();	//限月コンボボックス用銘柄リスト
		/// <summary>
		/// Chooses between the fixed-combo path (LIFEBAR, TENKAWA, SEASON) and the database path
		/// (every other ID) in the constructor, Initialize and SetUpMenu.
		/// </summary>
		private DConstFormStatus.ID mParentViewID = DConstFormStatus.ID.PROFIT_CHART_NORMAL;	//親View識別用ID
		private bool mInitEndFlg = false;
		#endregion
	
	
		#region コンストラクタ
		/// <summary>
		/// For the three fixed views, the combo gets two string entries and no selection. For every
		/// other ID, groups are loaded from the database and the first one is selected. In both
		/// cases magnification starts hidden, and the contract controls follow the main view's
		/// flag.
		/// </summary>
		public DPfChartListMenuControl(DConstFormStatus.ID id) {
			InitializeComponent();
			//各GRPボタンの表示設定
			mParentViewID = id;
			switch(mParentViewID) {
				case DConstFormStatus.ID.PROFIT_CHART_LIFEBAR:
				case DConstFormStatus.ID.PROFIT_CHART_TENKAWA:
				case DConstFormStatus.ID.PROFIT_CHART_SEASON:
					cmbMarket.Items.AddRange(new object[] {"国内銘柄","海外銘柄・他"});
					break;
				case DConstFormStatus.ID.PROFIT_CHART_SAYA:
				default:
					GetcmbMarket_fx();
					// Setting SelectedIndex fires cmbMarket_SelectedIndexChanged, which builds the
					// stock list for the first group. mChartInterface is still null here, so
					// ChangetxtCon returns early until Initialize rebuilds the list.
					if(cmbMarket.Items.Count != 0)
						cmbMarket.SelectedIndex = 0;
					rdoFar.Visible = ChkDomestic();
					break;
			}
			MagnificationMode = false;
			ContractMode = ChkContract();
		}

		/// <summary>
		/// Matches the database branch of the other constructor. mParentViewID stays
		/// PROFIT_CHART_NORMAL, which reaches the default branch of every switch.
		/// </summary>
		public DPfChartListMenuControl() {
			InitializeComponent();
			//各GRPボタンの表示設定
			GetcmbMarket_fx();
			if(cmbMarket.Items.Count != 0)
				cmbMarket.SelectedIndex = 0;
			rdoFar.Visible = ChkDomestic();
			MagnificationMode = false;
			ContractMode = ChkContract();
		}

		/// <summary>
		/// Reloads the market groups with a filter mode: 0 requires chart_flag = '1', and any other
		/// value requires soubahyou_flag = '1'. Selecting index 0 then rebuilds the stock list
		/// through the combo's change handler.
		/// </summary>
		public void InitialMarketCmb(int mode){
			cmbMarket.Items.Clear();
			GetcmbMarket_fx(mode);
			//各GRPボタンの表示設定
			if(cmbMarket.Items.Count != 0)
				cmbMarket.SelectedIndex = 0;
			rdoFar.Visible = ChkDomestic();
		}

		/// <summary>
		/// Reads the 'fdialogue' snapshot groups in disp_order. A group is added only when
		/// GenreCodeCount_fx finds at least one flagged stock in it, and that check opens its own
		/// connection for each row. Any exception is swallowed, keeping whatever groups were added
		/// before it.
		/// </summary>
		private void GetcmbMarket_fx(){
			string sSql = "";

			try{
				OleDbConnection con = Dorriren.Core.DSystemStatus.Instance.ADOConnectUserMDB();
				// With no connection the combo stays empty, and callers skip setting a selection.
				if(con == null) return;

				OleDbCommand cmd = con.CreateCommand();
				sSql += "SELECT SNAP_SHOT_M.group_detail_name, SNAP_SHOT_M.snap_shot_code ";
				sSql += "FROM SNAP_SHOT_M ";
				sSql += "WHERE SNAP_SHOT_M.snap_shot_name='fdialogue' ";
				sSql += "ORDER BY SNAP_SHOT_M.disp_order;";
			
				cmd.CommandText = sSql;
				OleDbDataReader dr = cmd.ExecuteReader();

				while(dr.Read()) {
					DStockListMaker.ChartCombBoxBuf_fx chart_cmb_buf;
					chart_cmb_buf = new DStockListMaker.ChartCombBoxBuf_fx();

					// group_detail_name のNULLチェック
					if(!dr.IsDBNull(0)) chart_cmb_buf.Name = (string)dr.GetString(0);
					// snap_shot_code のNULLチェック
					if(!dr.IsDBNull(1)) chart_cmb_buf.Code = (string)dr.GetString(1);
					if(GenreCodeCount_fx(chart_cmb_buf.Code, 0))cmbMarket.Items.Add(chart_cmb_buf);
				}
				dr.Close();
				con.Close();
			}
			catch{
			}
		}
		
		/// <summary>
		/// Same as the parameterless overload, except that mode is passed on to choose which stock
		/// flag GenreCodeCount_fx filters on.
		/// </summary>
		private void GetcmbMarket_fx(int mode){
			string sSql = "";

			try{
				OleDbConnection con = Dorriren.Core.DSystemStatus.Instance.ADOConnectUserMDB();
				if(con == null) return;

				OleDbCommand cmd = con.CreateCommand();
				sSql += "SELECT SNAP_SHOT_M.group_detail_name, SNAP_SHOT_M.snap_shot_code ";
				sSql += "FROM SNAP_SHOT_M ";
				sSql += "WHERE SNAP_SHOT_M.snap_shot_name='fdialogue' ";
				sSql += "ORDER BY SNAP_SHOT_M.disp_order;";
			
				cmd.CommandText = sSql;
				OleDbDataReader dr = cmd.ExecuteReader();

				while(dr.Read()) {
					DStockListMaker.ChartCombBoxBuf_fx chart_cmb_buf;
					chart_cmb_buf = new DStockListMaker.ChartCombBoxBuf_fx();

					// group_detail_name のNULLチェック
					if(!dr.IsDBNull(0)) chart_cmb_buf.Name = (string)dr.GetString(0);
					// snap_shot_code のNULLチェック
					if(!dr.IsDBNull(1)) chart_cmb_buf.Code = (string)dr.GetString(1);
					if(GenreCodeCount_fx(chart_cmb_buf.Code, mode))cmbMarket.Items.Add(chart_cmb_buf);
				}
				dr.Close();
				con.Close();
			}
			catch{
			}
		}

		/// <summary>
		/// Counts STOCK_M rows joined to the snapshot's list whose chart_flag (mode 0) or
		/// soubahyou_flag (other modes) is '1'. It returns true only for a count above zero, and
		/// false when there is no connection or any exception occurs.
		/// </summary>
		private bool GenreCodeCount_fx(string code, int mode){
			string sSql = "";
			int iRec = 0;
			
			try{
				OleDbConnection con = Dorriren.Core.DSystemStatus.Instance.ADOConnectUserMDB();
				if(con == null) return false;

				OleDbCommand cmd = con.CreateCommand();
				//引数で来たコードで件数検索
				sSql += "select count(*) ";
				sSql += "FROM SNAP_SHOT_LIST_M INNER JOIN STOCK_M ON SNAP_SHOT_LIST_M.stock_code = STOCK_M.stock_code ";
				sSql += "WHERE (((SNAP_SHOT_LIST_M.snap_shot_code)=?)) ";
				if (mode==0)
					sSql += "AND ((STOCK_M.chart_flag)='1');";
				else
					sSql += "AND ((STOCK_M.soubahyou_flag)='1');";
				cmd.CommandText = sSql;
				// OleDb binds ? placeholders by position, so the "@code" name has no effect. A
				// null code is sent as DBNull, which the = comparison never matches, so the count
				// is 0.
				cmd.Parameters.AddWithValue("@code", (object)code ?? DBNull.Value);
				OleDbDataReader dr = cmd.ExecuteReader();

				while(dr.Read()) {
					// 件数のNULLチェック
					if(!dr.IsDBNull(0)) iRec = (int)dr.GetInt32(0);
				}
				dr.Close();
				con.Close();

				if(iRec == 0)return false;
				
				return true;
			}
			catch{
				return false;
			}
		}
		#endregion

		#region public メソッド
		/// <summary>
		/// 初期化を行います  ※myFormを初めて開く時は、必ず呼んでください
		/// </summary>
		public void Initialize(DChartInterface chartInterface) {
			// mChartInterface is set first because building the list selects index 0, and the
			// resulting ChangetxtCon needs the interface. A null argument is replaced with a new
			// DChartInterface.
			if(chartInterface != null) mChartInterface = chartInterface;
			else mChartInterface = new DChartInterface();
			//自身のコントロール状態を設定する
			
			ContractMode = ChkContract();

			switch(mParentViewID) {
				case DConstFormStatus.ID.PROFIT_CHART_LIFEBAR:
				case DConstFormStatus.ID.PROFIT_CHART_TENKAWA:
				case DConstFormStatus.ID.PROFIT_CHART_SEASON:
					//取扱銘柄リストの作成（ストックリスト作成）
					CreateStockListMenu(mMarket,mStockListMode);
					break;
				case DConstFormStatus.ID.PROFIT_CHART_SAYA:
				default:
					// This cast requires cmbMarket to hold a selected ChartCombBoxBuf_fx item,
					// since its Code is read directly.
					CreateStockListMenu_fx(((DStockListMaker.ChartCombBoxBuf_fx)cmbMarket.SelectedItem).Code,mStockListMode);
					break;
			}

		}
		
		#endregion

		#region Dispose
		/// <summary>
		/// Disposes the designer container's components when called from Dispose(), then lets the
		/// base class release the control.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component 設計
		/// <summary>
		/// Designer layout. rdoFar starts checked, and cmbMarket starts out of the tab order until
		/// lstMenu first loses focus.
		/// </summary>
		private void InitializeComponent() {
			this.cmbMarket = new System.Windows.Forms.ComboBox();
			this.grpCon = new System.Windows.Forms.GroupBox();
			this.lblMagnification = new System.Windows.Forms.Label();
			this.txtMagnification = new System.Windows.Forms.TextBox();
			this.cmbCon = new System.Windows.Forms.ComboBox();
			this.rdoCon = new System.Windows.Forms.RadioButton();
			this.rdoFar = new System.Windows.Forms.RadioButton();
			this.lblCon = new System.Windows.Forms.Label();
			this.rdoNear = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.lstMenu = new System.Windows.Forms.ListBox();
			this.grpCon.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmbMarket
			// 
			this.cmbMarket.Dock = System.Windows.Forms.DockStyle.Top;
			this.cmbMarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMarket.Name = "cmbMarket";
			this.cmbMarket.Size = new System.Drawing.Size(252, 20);
			this.cmbMarket.TabIndex = 0;
			this.cmbMarket.TabStop = false;
			this.cmbMarket.SelectedIndexChanged += new System.EventHandler(this.cmbMarket_SelectedIndexChanged);
			// 
			// grpCon
			// 
			this.grpCon.Controls.Add(this.lblMagnification);
			this.grpCon.Controls.Add(this.txtMagnification);
			this.grpCon.Controls.Add(this.cmbCon);
			this.grpCon.Controls.Add(this.rdoCon);
			this.grpCon.Controls.Add(this.rdoFar);
			this.grpCon.Controls.Add(this.lblCon);
			this.grpCon.Controls.Add(this.rdoNear);
			this.grpCon.Controls.Add(this.label1);
			this.grpCon.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grpCon.Location = new System.Drawing.Point(0, 240);
			this.grpCon.Name = "grpCon";
			this.grpCon.Size = new System.Drawing.Size(252, 107);
			this.grpCon.TabIndex = 2;
			this.grpCon.TabStop = false;
			this.grpCon.Enter += new System.EventHandler(this.grpCon_Enter);
			// 
			// lblMagnification
			// 
			this.lblMagnification.Location = new System.Drawing.Point(24, 83);
			this.lblMagnification.Name = "lblMagnification";
			this.lblMagnification.Size = new System.Drawing.Size(32, 16);
			this.lblMagnification.TabIndex = 5;
			this.lblMagnification.Text = "倍率";
			// 
			// txtMagnification
			// 
			this.txtMagnification.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtMagnification.Location = new System.Drawing.Point(56, 80);
			this.txtMagnification.MaxLength = 9;
			this.txtMagnification.Name = "txtMagnification";
			this.txtMagnification.Size = new System.Drawing.Size(88, 19);
			this.txtMagnification.TabIndex = 6;
			this.txtMagnification.Text = "";
			this.txtMagnification.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMagnification_KeyPress);
			// 
			// cmbCon
			// 
			this.cmbCon.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.cmbCon.Location = new System.Drawing.Point(54, 36);
			this.cmbCon.MaxLength = 7;
			this.cmbCon.Name = "cmbCon";
			this.cmbCon.Size = new System.Drawing.Size(88, 20);
			this.cmbCon.TabIndex = 3;
			this.cmbCon.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbCon_KeyPress);
			this.cmbCon.TextChanged += new System.EventHandler(this.cmbCon_TextChanged);
			// 
			// rdoCon
			// 
			this.rdoCon.Location = new System.Drawing.Point(10, 38);
			this.rdoCon.Name = "rdoCon";
			this.rdoCon.Size = new System.Drawing.Size(56, 16);
			this.rdoCon.TabIndex = 2;
			this.rdoCon.Text = "限月";
			this.rdoCon.CheckedChanged += new System.EventHandler(this.rdoCon_CheckedChanged);
			// 
			// rdoFar
			// 
			this.rdoFar.Checked = true;
			this.rdoFar.Location = new System.Drawing.Point(90, 16);
			this.rdoFar.Name = "rdoFar";
			this.rdoFar.Size = new System.Drawing.Size(80, 16);
			this.rdoFar.TabIndex = 1;
			this.rdoFar.TabStop = true;
			this.rdoFar.Text = "先限つなぎ";
			this.rdoFar.CheckedChanged += new System.EventHandler(this.rdoFar_CheckedChanged);
			// 
			// lblCon
			// 
			this.lblCon.Location = new System.Drawing.Point(14, 18);
			this.lblCon.Name = "lblCon";
			this.lblCon.Size = new System.Drawing.Size(40, 16);
			this.lblCon.TabIndex = 4;
			this.lblCon.Text = "限月";
			// 
			// rdoNear
			// 
			this.rdoNear.Location = new System.Drawing.Point(10, 16);
			this.rdoNear.Name = "rdoNear";
			this.rdoNear.Size = new System.Drawing.Size(80, 16);
			this.rdoNear.TabIndex = 0;
			this.rdoNear.Text = "期近つなぎ";
			this.rdoNear.CheckedChanged += new System.EventHandler(this.rdoNear_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label1.Location = new System.Drawing.Point(26, 58);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(108, 14);
			this.label1.TabIndex = 4;
			this.label1.Text = "※納会限月入力可能";
			// 
			// lstMenu
			// 
			this.lstMenu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstMenu.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lstMenu.ItemHeight = 12;
			this.lstMenu.Location = new System.Drawing.Point(0, 20);
			this.lstMenu.Name = "lstMenu";
			this.lstMenu.Size = new System.Drawing.Size(252, 220);
			this.lstMenu.TabIndex = 1;
			this.lstMenu.DoubleClick += new System.EventHandler(this.lstMenu_DoubleClick);
			this.lstMenu.LostFocus += new System.EventHandler(this.LostFoucusEvent);
			this.lstMenu.SelectedIndexChanged += new System.EventHandler(this.lstMenu_SelectedIndexChanged);
			// 
			// DPfChartListMenuControl
			// 
			this.Controls.Add(this.lstMenu);
			this.Controls.Add(this.cmbMarket);
			this.Controls.Add(this.grpCon);
			this.Name = "DPfChartListMenuControl";
			this.Size = new System.Drawing.Size(252, 347);
			this.Load += new System.EventHandler(this.PfChartListMenuControl_Load);
			this.grpCon.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	
		/// <summary>
		/// Load handler with no work; setup happens in the constructors and Initialize.
		/// </summary>
		private void PfChartListMenuControl_Load(object sender, System.EventArgs e) {

		}
	
		#region 銘柄リストメニュー作成（私用メソッド）
		/// <summary>
		/// 銘柄リストメニュー作成
		/// </summary>
		/// <param name="market">指定市場</param>
		/// <param name="mode">市場モード（ＩＦ：国内＋粗鋼他 日経平均：海外＋国際商品　ドル会社：為替）</param>
		public void CreateStockListMenu(int market, int mode) {
			DStockListMaker listMaker = new DStockListMaker(); //銘柄リストを作成する為のクラス
			if(listMaker == null) return;
			lstMenu.Items.Clear();
			lstMenu.Items.AddRange(listMaker.GetCStockList(
									market,
									mode,
									DStockListMaker.SELECT_MODE.DOWNLOADED).ToArray());
			if(lstMenu.Items.Count != 0) lstMenu.SelectedIndex = 0;

			if(CmbMarket) {
				// Example: market 3 gives index 3 - 2 = 1, which disables the far chain and checks
				// designate, while market 2 gives index 0 and checks the far chain. In these views
				// the items are plain strings, so the combo handler only re-raises its event and
				// does not rebuild the list.
				cmbMarket.SelectedIndex = market - mMarket;
				if(cmbMarket.SelectedIndex == 1) {
					rdoFar.Enabled = false;
					rdoCon.Checked = true;
				}
				else{
					rdoFar.Enabled = true;
					rdoFar.Checked = true;
				}	
			}
			if(lstMenu.Items.Count == 0) {
				rdoNear.Enabled = false;
				rdoFar.Enabled = false;
				rdoCon.Enabled = false;
				cmbCon.Enabled = false;
			}
		}

		/// <summary>
		/// genre is a snap_shot_code from the market combo.
		/// </summary>
		public void CreateStockListMenu_fx(string genre, int mode) {
			DStockListMaker listMaker = new DStockListMaker(); //銘柄リストを作成する為のクラス
			if(listMaker == null) return;
			lstMenu.Items.Clear();
			mode = mStockListMode;
			//検証モードは全部出す
			if ((mode == 4) || (mode == 5)){
				lstMenu.Items.AddRange(listMaker.GetCStockList_fx(genre,
					mode,
					DStockListMaker.SELECT_MODE.ALL).ToArray());
			}
			else{
				lstMenu.Items.AddRange(listMaker.GetCStockList_fx(genre,
					mode,
					DStockListMaker.SELECT_MODE.DOWNLOADED).ToArray());
			}
			if(lstMenu.Items.Count != 0) lstMenu.SelectedIndex = 0;
		}

		/// <summary>
		/// 指定された銘柄コードの銘柄リストメニュー作成
		/// </summary>
		/// <param name="stockCode">銘柄コード</param>
		/// <param name="contractMonth">限月</param>
		/// <param name="contractType">限月タイプ</param>
		public void SetUpMenu(string stockCode, string contractMonth, DConstChartParameter.CONTRACT_TYPE contractType) {
			// In the fixed views, if the stock is found at index k, the loop breaks with i == k ==
			// SelectedIndex. If it is not found, i ends at Count, which SelectedIndex cannot
			// equal, so the list is rebuilt for market mMarket + 1 and searched again. Example: 5
			// items with no match gives i = 5 against SelectedIndex 0, so the fallback runs.
			switch(mParentViewID) {
				case DConstFormStatus.ID.PROFIT_CHART_LIFEBAR:
				case DConstFormStatus.ID.PROFIT_CHART_TENKAWA:
				case DConstFormStatus.ID.PROFIT_CHART_SEASON:	
					int i=0;
					foreach(DStockListMaker.mdbBuf w in lstMenu.Items) {
						if(w.stockCode == stockCode) { lstMenu.SelectedIndex = i; break; }
						i++;
					}
					if(lstMenu.SelectedIndex != i) {
						CreateStockListMenu(mMarket + 1,0);
						i=0;						
						foreach(DStockListMaker.mdbBuf w in lstMenu.Items) {
							if(w.stockCode == stockCode) { lstMenu.SelectedIndex = i; break; }
							i++;
						}
					}						
					// All three radios are cleared first so that exactly one ends up checked. Each
					// change fires its CheckedChanged handler.
					if (GrpCon){
						rdoNear.Checked = false;
						rdoFar.Checked  = false;
						rdoCon.Checked  = false;
					
						if(contractType == DConstChartParameter.CONTRACT_TYPE.NEAR) { rdoNear.Checked = true; }
						else if(contractType == DConstChartParameter.CONTRACT_TYPE.NEAR) { rdoFar.Checked = true; }
						else if(contractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE) {
							rdoCon.Checked = true;
							// rdoCon is re-enabled only when the chart interface allows some
							// contract view.
							if(mChartInterface.ContractType != DChartInterface.CONTRACT_VIEW_TYPE.NONE)
								rdoCon.Enabled = true;
							// contractMonth must be numeric. For example, "202403" becomes 202403
							// and formats as "2024/03".
							cmbCon.Text = Convert.ToInt32(contractMonth).ToString("0000/00");
						}
						else {
							rdoFar.Checked = true;
						}
					}
					break;
				case DConstFormStatus.ID.PROFIT_CHART_SAYA:
				default:
					SetUpMenuDetail_fx((string)stockCode, (string)contractMonth, (DConstChartParameter.CONTRACT_TYPE)contractType);
					break;
			}
		}

		/// <summary>
		/// 指定された銘柄コードの銘柄リストメニュー作成
		/// </summary>
		/// <param name="stockCode">銘柄コード</param>
		public void SetUpMenu(string stockCode) {
			switch(mParentViewID) {
				case DConstFormStatus.ID.PROFIT_CHART_LIFEBAR:
				case DConstFormStatus.ID.PROFIT_CHART_TENKAWA:
				case DConstFormStatus.ID.PROFIT_CHART_SEASON:	

					int i = 0;
					foreach(DStockListMaker.mdbBuf w in lstMenu.Items) {
						if(w.stockCode == stockCode) { lstMenu.SelectedIndex = i; break; }
						i++;
					}
					if(lstMenu.SelectedIndex != i) {
						CreateStockListMenu(mMarket + 1,0);
						i=0;
						foreach(DStockListMaker.mdbBuf w in lstMenu.Items) {
							if(w.stockCode == stockCode) { lstMenu.SelectedIndex = i; break; }
							i++;
						}
					}
					break;
				case DConstFormStatus.ID.PROFIT_CHART_SAYA:
				default:
					// i was declared in the first switch section; the switch block shares one
					// scope, so it is only reassigned here.
					i = 0;
					bool p = false;
					// Tries each market group in order. Selecting a group already rebuilds the
					// list through the combo handler, and the explicit rebuild repeats it. The
					// loop stops at the first group containing the stock. With no match anywhere,
					// the first group and its first stock are selected.
					for (System.Int16 j=0; j <=cmbMarket.Items.Count - 1 ; j++) 
					{
						i = 0 ;
						cmbMarket.SelectedIndex = j ;
						CreateStockListMenu_fx(((DStockListMaker.ChartCombBoxBuf_fx)cmbMarket.SelectedItem).Code,mStockListMode);
						foreach(DStockListMaker.mdbBuf w in lstMenu.Items) {
							if(w.stockCode == stockCode) {
								lstMenu.SelectedIndex = i;
								p = true; break; 
							}
							i++;
						}
						if (p==true){
						break;
						}
					}
					if (p==false && cmbMarket.Items.Count != 0){
						cmbMarket.SelectedIndex = 0;
						lstMenu.SelectedIndex = 0;	
					}
					break;
			}
		}

		/// <summary>
		/// Repeats the fixed-view stock search and radio setup of the three-argument SetUpMenu as a
		/// standalone method.
		/// </summary>
		private void SetUpMenuDetail(string stockCode, string contractMonth, DConstChartParameter.CONTRACT_TYPE contractType) {
			int i = 0;
			foreach(DStockListMaker.mdbBuf w in lstMenu.Items) {
				if(w.stockCode == stockCode) { lstMenu.SelectedIndex = i; break; }
				i++;
			}
			if(lstMenu.SelectedIndex != i) {
				CreateStockListMenu(mMarket + 1,0);
				i=0;
				foreach(DStockListMaker.mdbBuf w in lstMenu.Items) {
					if(w.stockCode == stockCode) { lstMenu.SelectedIndex = i; break; }
					i++;
				}
			}
			if (GrpCon){
				rdoNear.Checked = false;
				rdoFar.Checked  = false;
				rdoCon.Checked  = false;
			
				if(contractType == DConstChartParameter.CONTRACT_TYPE.NEAR) { rdoNear.Checked = true; }
				else if(contractType == DConstChartParameter.CONTRACT_TYPE.NEAR) { rdoFar.Checked = true; }
				else if(contractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE) {
					rdoCon.Checked = true;
					if(mChartInterface.ContractType != DChartInterface.CONTRACT_VIEW_TYPE.NONE)
						rdoCon.Enabled = true;
					cmbCon.Text = Convert.ToInt32(contractMonth).ToString("0000/00");
				}
				else {
					rdoFar.Checked = true;
				}
			}
		}

		/// <summary>
		/// Runs the database-view group search of the one-argument SetUpMenu, then applies the
		/// contract type to the radios in the same way as the fixed-view branch.
		/// </summary>
		private void SetUpMenuDetail_fx(string stockCode, string contractMonth, DConstChartParameter.CONTRACT_TYPE contractType) {
			int i = 0;
			bool p = false;
			for (System.Int16 j=0; j <=cmbMarket.Items.Count - 1 ; j++) 
			{
				i = 0 ;
				cmbMarket.SelectedIndex = j ;
				CreateStockListMenu_fx(((DStockListMaker.ChartCombBoxBuf_fx)cmbMarket.SelectedItem).Code,mStockListMode);
				foreach(DStockListMaker.mdbBuf w in lstMenu.Items) {
					if(w.stockCode == stockCode) {
						lstMenu.SelectedIndex = i;
						p = true; break; 
					}
					i++;
				}
				if (p==true){
					break;
				}
			}
			if (p==false && cmbMarket.Items.Count != 0){
				cmbMarket.SelectedIndex = 0;
				lstMenu.SelectedIndex = 0;	
			}
			if (GrpCon){
				rdoNear.Checked = false;
				rdoFar.Checked  = false;
				rdoCon.Checked  = false;
			
				if(contractType == DConstChartParameter.CONTRACT_TYPE.NEAR) { rdoNear.Checked = true; }
				else if(contractType == DConstChartParameter.CONTRACT_TYPE.NEAR) { rdoFar.Checked = true; }
				else if(contractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE) {
					rdoCon.Checked = true;
					if(mChartInterface.ContractType != DChartInterface.CONTRACT_VIEW_TYPE.NONE)
						rdoCon.Enabled = true;
					cmbCon.Text = Convert.ToInt32(contractMonth).ToString("0000/00");
				}
				else {
					rdoFar.Checked = true;
				}
			}
		}

		/// <summary>
		/// When b is true, the group is cut to height 60 and only the month entry shows. rdoCon is
		/// checked before being hidden, so GetContractType returns DESIGNATE and GetContractMonth
		/// reads the typed month. cmbCon is placed 5 px right of lblCon and 4 px higher, and label1
		/// is placed 3 px below cmbCon.
		/// </summary>
		private void SetGrpContractMonthOnly(bool b) {
			if(b) {
				GrpCon = true;
				lblCon.Enabled = true; lblCon.Visible = true;
				grpCon.Height = FRM_CONTRACT_SEASON;
				rdoNear.Enabled = false;  rdoNear.Visible = false;
				rdoFar.Enabled = false;  rdoFar.Visible = false;
				// If rdoCon was not already checked, this fires rdoCon_CheckedChanged, which
				// reloads the month list through ChangetxtCon. cmbCon is then enabled explicitly
				// afterwards, whatever that handler decided.
				rdoCon.Checked = true;
				rdoCon.Enabled = false;  rdoCon.Visible = false;
				cmbCon.Enabled = true;
				cmbCon.Location = new System.Drawing.Point((lblCon.Location.X + lblCon.Width) + 5, (lblCon.Location.Y - 4));
				label1.Visible = true;
				label1.Location = new System.Drawing.Point(cmbCon.Location.X - 3, (cmbCon.Location.Y + cmbCon.Height) + 3);
			}
			else {
				lblCon.Enabled = false; lblCon.Visible = false;
				rdoNear.Enabled = true;  rdoNear.Visible = true;
				rdoFar.Enabled = true;
				// When restoring, the far-chain radio follows the main view's domestic flag only
				// for the forex service type. This cast requires DSystemStatus.Instance to be a
				// DPfSystemStatus.
				if(((DPfSystemStatus)DSystemStatus.Instance).ServiceType==DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
					rdoFar.Visible = ChkDomestic();
				else
					rdoFar.Visible = true;
				rdoCon.Enabled = true;  rdoCon.Visible = true;
				cmbCon.Enabled = false;
			}
		}
		#endregion

		#region 銘柄データ取得メソッド
		/// <summary>
		/// 銘柄コードの取得
		/// </summary>
		/// <returns></returns>
		private string GetStockCode() {
			// LstMenu reflects the list's Enabled state. The item is read at SelectedIndex, which
			// the list builders set to 0 whenever items exist.
			if(LstMenu && lstMenu.Items.Count>0) {
				DStockListMaker.mdbBuf w = (DStockListMaker.mdbBuf)lstMenu.Items[lstMenu.SelectedIndex];
				return w.stockCode;
			}
			else 
				return "";
		}

		/// <summary>
		/// 銘柄名の取得
		/// </summary>
		/// <returns></returns>
		private string GetStockName() {
			if(LstMenu && lstMenu.Items.Count>0) {
				DStockListMaker.mdbBuf w = (DStockListMaker.mdbBuf)lstMenu.Items[lstMenu.SelectedIndex];
				return w.stockName;
			}
			else 
				return "";
		}
		/// <summary>
		/// 取引区分の取得
		/// </summary>
		/// <returns></returns>
		private string GetTradeType() {
			if(LstMenu && lstMenu.Items.Count>0) {
				DStockListMaker.mdbBuf w = (DStockListMaker.mdbBuf)lstMenu.Items[lstMenu.SelectedIndex];
				return w.tradeType;
			}
			else 
				return "";
		}
		/// <summary>
		/// 配当金の取得
		/// </summary>
		/// <returns></returns>
		private double GetDistributionPrice() {
			if(LstMenu && lstMenu.Items.Count>0) {
				DStockListMaker.mdbBuf w = (DStockListMaker.mdbBuf)lstMenu.Items[lstMenu.SelectedIndex];
				return w.distributionPrice;
			}
			else 
				return 0.0;
		}
		/// <summary>
		/// 限月タイプの取得
		/// </summary>
		/// <returns></returns>
		private DConstChartParameter.CONTRACT_TYPE GetContractType() {
			// Checks near, then far, then designate. If the group is off or no radio is checked,
			// the result is DESIGNATE.
			if(!GrpCon) return DConstChartParameter.CONTRACT_TYPE.DESIGNATE;
			else if(rdoNear.Checked) return DConstChartParameter.CONTRACT_TYPE.NEAR;
			else if(rdoFar.Checked) return DConstChartParameter.CONTRACT_TYPE.FAR;
			else if(rdoCon.Checked) return DConstChartParameter.CONTRACT_TYPE.DESIGNATE;
			else return DConstChartParameter.CONTRACT_TYPE.DESIGNATE;
		}
		/// <summary>
		/// 限月の取得
		/// </summary>
		/// <returns></returns>
		private string GetContractMonth() {
			// Returns "0" when the group is off, the list is empty or the interface allows no
			// contract view. Otherwise near returns nearContractMonth, far returns contractMonth,
			// and designate returns the validated typed month.
			if(!GrpCon) return "0";
			else if(lstMenu.Items.Count <= 0) return "0";
			else if(mChartInterface.ContractType == DChartInterface.CONTRACT_VIEW_TYPE.NONE) return "0";
			else {
				DStockListMaker.mdbBuf w = (DStockListMaker.mdbBuf)lstMenu.Items[lstMenu.SelectedIndex];
				if(rdoNear.Checked) return w.nearContractMonth;
				else if(rdoFar.Checked) return w.contractMonth;
				else return this.CheckContractMonth();

			}
		}
		/// <summary>
		/// 入力された限月が正しいかどうかチェックを行う
		/// </summary>
		private string CheckContractMonth() {
			// Empty input shows a warning, focuses the combo and returns an empty string.
			// Otherwise IsDate reduces the text to six digits, for example "2024/03" to "202403".
			if(cmbCon.Text.Trim()== ""){  //入力がからの場合
				DialogResult result = DSystemStatus.Instance.ShowMessage("銘柄選択:\n限月の入力が正しくありません。",
											Application.ProductName,
											MessageBoxButtons.OK,
											MessageBoxIcon.Warning);
				cmbCon.Focus();
				Cursor.Current = Cursors.Default;
				return "";
			}
			else{
				string sDate = IsDate(cmbCon.Text) ;
				if(sDate != ""){
					// count reaches cmbCon.Items.Count at the mConList entry in the same position
					// as the last combo item; both lists come from GetContractMonthList. Only
					// months after that last one are rejected. Example: last 202409 and input
					// 2024/10 gives 202410 > 202409, so a warning is shown.
					int count = 1;
					foreach(DStockListMaker.mdbBufC w in mConList){
						if(count == cmbCon.Items.Count &&Convert.ToInt32(sDate)>Convert.ToInt32(w.contractMonth)){
							DialogResult result = DSystemStatus.Instance.ShowMessage("銘柄選択:\n限月の入力が正しくありません。",
								Application.ProductName,
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
							cmbCon.Focus();
							return "";
						}
						count++;
					}
					
					return sDate;
				}
				else{	
					DialogResult result = DSystemStatus.Instance.ShowMessage("銘柄選択:\n限月の入力が正しくありません。",
											Application.ProductName,
											MessageBoxButtons.OK,
											MessageBoxIcon.Warning);
					cmbCon.Focus();
					Cursor.Current = Cursors.Default;
					return "";
				}
			}
		}
		#endregion

		#region コントロールイベントハンドラ
		/// <summary>
		/// cmbConの制御
		/// </summary>
		private void ChangetxtCon() {

			// Passes the stock's trade type and the current contract type to SetChartInterface,
			// which yields a bitmask of allowed views. Each radio is enabled only when its bit is
			// set.
			if(lstMenu.SelectedIndex < 0) return;//現在取扱銘柄が一つもない
			DStockListMaker.mdbBuf w = (DStockListMaker.mdbBuf)lstMenu.Items[lstMenu.SelectedIndex];
			// Before Initialize the interface is null, so the contract controls are left as they
			// are.
			if(mChartInterface == null) return;
			mChartInterface.SetChartInterface(w.tradeType, this.GetContractType());
			
			//現在選択できる限月タイプ（限月コントロールに渡すタイプ）を調べる
			if((mChartInterface.ContractType & DChartInterface.CONTRACT_VIEW_TYPE.NEAR) == DChartInterface.CONTRACT_VIEW_TYPE.NONE)
				rdoNear.Enabled = false;
			else
				rdoNear.Enabled = true;
			if((mChartInterface.ContractType & DChartInterface.CONTRACT_VIEW_TYPE.FAR) == DChartInterface.CONTRACT_VIEW_TYPE.NONE)
				rdoFar.Enabled = false;
			else
				rdoFar.Enabled = true;
			// When designate is allowed, cmbCon is refilled with the stock's months as "0000/00",
			// the last month is selected and mConList is reloaded. The combo is enabled only while
			// rdoCon is checked.
			if((mChartInterface.ContractType & DChartInterface.CONTRACT_VIEW_TYPE.DESIGNATE) == DChartInterface.CONTRACT_VIEW_TYPE.NONE) {

				rdoCon.Enabled = false;
				cmbCon.Enabled = false;}
			else{
				rdoCon.Enabled = true;
				
				//対象銘柄の限月リストを取得し、cmbConにセットする
				DStockListMaker listMaker = new DStockListMaker();
				if(listMaker == null) return;
				cmbCon.Items.Clear();
				foreach(DStockListMaker.mdbBufC y in listMaker.GetContractMonthList(w.stockCode))
					cmbCon.Items.Add(Convert.ToInt32(y.contractMonth).ToString("0000/00"));
				
				mConList = listMaker.GetContractMonthList(w.stockCode);
				cmbCon.SelectedIndex = cmbCon.Items.Count-1;
				
				
				if(rdoCon.Checked) cmbCon.Enabled = true;
				else cmbCon.Enabled = false;
			}
			// With no contract view allowed, designate is forced on. If this changes rdoCon, its
			// handler calls back into this method once; rdoCon is then already checked, so no
			// further event fires.
			if(mChartInterface.ContractType == DChartInterface.CONTRACT_VIEW_TYPE.NONE)
				rdoCon.Checked = true;
		}
		/// <summary>
		/// lstMenu インデックス値変更イベント
		/// </summary>
		private void lstMenu_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Contract controls are refreshed first so the trade-type default below lands on
			// enabled radios. After InitEndFlg is set, GITA, GZAR and GAZAR check the far chain,
			// GKAI and GRKAI check the near chain, and any other type checks designate.
			this.ChangetxtCon();

			if(mInitEndFlg){
				switch(GetTradeType()){
					case "GITA" :
					case "GZAR":
					case "GAZAR":
						rdoFar.Checked = true;
						break;
					case "GKAI":
					case "GRKAI":
						rdoNear.Checked = true;
						break;
					default:
						rdoCon.Checked = true;
						break;
				}
			}
			// Any radio change above has already raised its own event before this one is raised.
			if(this.lstMenuSelectedIndexChanged != null)
				this.lstMenuSelectedIndexChanged(this,e);
		}
		/// <summary>
		/// lstMenu ダブルクリックイベント
		/// </summary>
		private void lstMenu_DoubleClick(object sender, System.EventArgs e) {
			if(this.LstMenuDoubleClick != null)
				this.LstMenuDoubleClick(this,e);
		}
		/// <summary>
		/// cmbMarket インデックス値変更イベント
		/// </summary>
		private void cmbMarket_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Only database-loaded items rebuild the list. The plain string entries used by the
			// fixed views just re-raise the event.
			if(cmbMarket.SelectedItem is DStockListMaker.ChartCombBoxBuf_fx) {
				lstMenu.Items.Clear();
				CreateStockListMenu_fx(((DStockListMaker.ChartCombBoxBuf_fx)cmbMarket.SelectedItem).Code,mStockListMode);
			}
			if(this.CmbMarketSelectedIndexChanged != null)
				this.CmbMarketSelectedIndexChanged(this,e);
		}
		/// <summary>
		/// rdoNear チェック状態変更イベント
		/// </summary>
		private void rdoNear_CheckedChanged(object sender, System.EventArgs e) {
			// Runs on both check and uncheck, so the month combo is disabled whenever the near
			// chain toggles.
			cmbCon.Enabled = false;
			if(this.RdoNearCheckedChanged != null)
				this.RdoNearCheckedChanged(this,e);
		}
		/// <summary>
		/// rdoFar チェック状態変更イベント
		/// </summary>
		private void rdoFar_CheckedChanged(object sender, System.EventArgs e) {
			cmbCon.Enabled = false;
			if(this.RdoFarCheckedChanged != null)
				this.RdoFarCheckedChanged(this,e);
		}
		/// <summary>
		/// rdoCon チェック状態変更イベント
		/// </summary>
		private void rdoCon_CheckedChanged(object sender, System.EventArgs e) {
			// This also fires on uncheck. ChangetxtCon then disables cmbCon again when rdoCon is
			// not checked or designate is not allowed, unless it returns early for an empty list
			// or a null interface.
			cmbCon.Enabled = true;
			ChangetxtCon();
			if(this.RdoConCheckedChanged != null)
				this.RdoConCheckedChanged(this,e);
		}
		/// <summary>
		/// cmbCon テキスト変更イベント
		/// </summary>
		private void cmbCon_TextChanged(object sender, System.EventArgs e) {
			if(this.CmbConTextChanged != null)
				this.CmbConTextChanged(this,e);
		}
		/// <summary>
		/// 文字列が日にちの文書かどうか判断を行う
		/// （XXXX/XX/XX xxxx/xx/xx xxxx/xx xxxxxxx xxxxxx）
		/// </summary>
		/// <param name="Date">文字列</param>
		/// <returns>適合時は数字6桁の文字列、不適合時は空文字</returns>
		private string IsDate(string Date) {
			if (Date.Length > 7 || Date.Length <6) return "";
			char[] Ch = Date.ToCharArray();
			string target = "";
			for (int i = 0; i <= Ch.GetUpperBound(0);i++) if (Ch[i]>='0' && Ch[i] <='9') target +=Ch[i];
			if(target.Length != 6) return "";
			Date = target.Substring(0,4) + "/" + target.Substring(4,2) + "/" + "01";
			try{DateTime da = System.DateTime.Parse(Date);}
			catch{return "";}
			return target;
		}
		#endregion

		#region パラメータセットチェック情報取得メソッド
		/// <summary>
		/// Returns DomesticFlg of the first DPfMainView found in the view container, or true when
		/// none is open.
		/// </summary>
		private bool ChkDomestic(){
			// DPfMainViewを探す
			DPfMainView mv = null;
			foreach(DView v in DViewContainer.Instance)
				if(v is DPfMainView) {
					mv = (DPfMainView)v;
                    return mv.DomesticFlg;
				}
            return true;

		}
		/// <summary>
		/// Returns ContractExistFlg of the first DPfMainView found, or true when none is open.
		/// </summary>
		private bool ChkContract() {
			// DPfMainViewを探す
			DPfMainView mv = null;
			foreach(DView v in DViewContainer.Instance)
				if(v is DPfMainView) {
					mv = (DPfMainView)v;
					return mv.ContractExistFlg;
				}
            return true;
		}
		#endregion

		/// <summary>
		/// Typed keys are limited to digits, backspace (\x08), and a single '/' that is not the
		/// first character. MaxLength 7 fits "2024/03".
		/// </summary>
		private void cmbCon_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
			if((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\x08')e.Handled = false;				
			else if(e.KeyChar == '/' && cmbCon.Text.IndexOf("/") == -1 && cmbCon.SelectionStart> 0)e.Handled = false;	
		}

		/// <summary>
		/// cmbMarket starts outside the tab order and joins it once the stock list has lost focus.
		/// </summary>
		private void LostFoucusEvent(object sender, System.EventArgs e)
		{
			cmbMarket.TabStop = true;
		}

		/// <summary>
		/// Typed keys are limited to digits, backspace and a single '.'.
		/// </summary>
		private void txtMagnification_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
			if((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\x08')e.Handled = false;				
			else if(e.KeyChar == '.' && txtMagnification.Text.IndexOf(".") == -1)e.Handled = false;	
		}

		/// <summary>
		/// -1 is the failure result. The checks run in order: group off, empty text, a lone "." or
		/// more than two decimals, then the range 0.01 to 100000. "0.001" fails the decimals check;
		/// "0.00" passes it and then fails the range check.
		/// </summary>
		private double GetMagnification(){
			if(!GrpCon) return -1;
			else if(txtMagnification.Text.Trim()== ""){  //入力がからの場合
				DialogResult result = DSystemStatus.Instance.ShowMessage("銘柄選択:\n倍率の入力が正しくありません。",
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				txtMagnification.Focus();
				Cursor.Current = Cursors.Default;
				return (double)-1;
			}
			else if(txtMagnification.Text.Trim() == "." || !IsDecimalPplaces(txtMagnification.Text.Trim(),txtMagnification.Text.Trim().Length)){
				DialogResult result = DSystemStatus.Instance.ShowMessage("銘柄選択:\n倍率は小数点2位までが有効です。",
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				txtMagnification.SelectionStart = 0;
				txtMagnification.SelectionLength = txtMagnification.Text.Trim().Length;
				return (double)-1;
			}
			else if(Convert.ToDouble(txtMagnification.Text.Trim()) < 0.01 || Convert.ToDouble(txtMagnification.Text.Trim()) > 100000) {
				DialogResult result = DSystemStatus.Instance.ShowMessage("銘柄選択:\n0.01～100000の値を入力して下さい。",
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				txtMagnification.SelectionStart = 0;
				txtMagnification.SelectionLength = txtMagnification.Text.Trim().Length;
				return (double)-1;
			}
			else
				return Convert.ToDouble(txtMagnification.Text.Trim());
		}
		/// <summary>
		/// Scans the first len characters. Any non-digit other than the first '.' returns false,
		/// and a third digit after the point also returns false. "1.50" returns true, while "1.2.3"
		/// and "1.234" return false.
		/// </summary>
		private bool IsDecimalPplaces(string s,int len){

			bool checkDecimalPoint = false;
			int count = 0;
			for(int i =0;i < len;i++)
				if(!char.IsDigit(s,i)) {
					if(s[i].ToString()!= "." || checkDecimalPoint){
						return false;
					}
					checkDecimalPoint = true;
				}
				else if(checkDecimalPoint) {
					count++;
					if(count >2)
						return false;
				}
			return true;
		}

		/// <summary>
		/// Enter handler with no work.
		/// </summary>
		private void grpCon_Enter(object sender, System.EventArgs e)
		{

		}
	}
}
