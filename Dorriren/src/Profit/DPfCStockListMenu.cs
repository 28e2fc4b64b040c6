/*
 * A modal dialog for picking a stock. It wraps a DPfChartListMenuControl that supplies the market,
 * stock, contract month and contract type, and adds a panel for an optional data period made of a
 * start and an end date box. Each constructor builds the controls, resets the period boxes to a
 * placeholder, sets up the embedded control, and sets its InitEndFlg last. While the data-period
 * box is ticked, selection events from the control refresh the suggested dates through
 * ChangeDisplayPriod. OK, Enter or a list double-click runs StockChange, which copies the
 * selection into the read-only properties, validates the dates through CheckDisplayPriodDate and
 * IsDate, and sets DialogResult.
 */
using System;
using System.Windows.Forms;

namespace Dorriren.Profit
{
    /// <summary>
    /// PfCStockListMenu の概要の説明です。
    /// </summary>
    public class DPfCStockListMenu : System.Windows.Forms.Form
    {
        #region フィールド・プロパティ
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// It is also the form's AcceptButton, so Enter runs the same StockChange path as a click.
        /// </summary>
        private System.Windows.Forms.Button btnOk;
        /// <summary>
        /// The designer gives it DialogResult Cancel and makes it the CancelButton, so a click or
        /// Escape closes the dialog with Cancel while its Click handler does nothing.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;

        //------------------------------------------
        // プロパティ
        //------------------------------------------
        /// <summary>
        /// 表示期間を指定する場合の初期値
        /// </summary>
        private const string DISPLAY_PRIOD_START = "1900/01/01";
        /// <summary>
        /// 表示期間を指定する場合の最大値
        /// </summary>
        private const string DISPLAY_PRIOD_END = "3000/12/31";
        /// <summary>
        /// 表示期間を指定する場合のデフォルト値
        /// </summary>
        private const string DISPLAY_PRIOD_DEF = "----/--/--";

        /// <summary>
        /// Every selection value comes from this control, but the public properties below are
        /// refreshed from it only inside StockChange.
        /// </summary>
        private DPfChartListMenuControl chartMenu;
        private string mStockCode = "";
        /// <summary>
        /// Holds "" until StockChange has run at least once.
        /// </summary>
        public string StockCode
        {
            get { return this.mStockCode; }
        }
        private string mStockName = "";
        public string StockName
        {
            get { return this.mStockName; }
        }
        private string mTradeType = "";
        public string TradeType
        {
            get { return this.mTradeType; }
        }
        private double mDistributionPrice;
        /// <summary>
        /// Holds 0 until StockChange copies it from chartMenu.
        /// </summary>
        public double DistributionPrice
        {
            get { return this.mDistributionPrice; }
        }
        private string mContractMonth;
        /// <summary>
        /// Has no initializer, so it stays null until StockChange runs, unlike the code and name,
        /// which start as "".
        /// </summary>
        public string ContractMonth
        {
            get { return this.mContractMonth; }
        }
        private Dorriren.Core.DConstChartParameter.CONTRACT_TYPE mContractType;
        /// <summary>
        /// Holds the enum's default value until StockChange runs.
        /// </summary>
        public Dorriren.Core.DConstChartParameter.CONTRACT_TYPE ContractType
        {
            get { return this.mContractType; }
        }
        /// <summary>
        /// データ期間選択モード
        /// </summary>
        private bool mDisplayPriodMode;
        /// <summary>
        /// Set by the first constructor from fstatus, and by StockChange from the check box, but
        /// only when the date check passes.
        /// </summary>
        public bool DisplayPriodMode
        {
            get { return this.mDisplayPriodMode; }
        }
        /// <summary>
        /// 表示開始日
        /// </summary>
        private string mDisplayPriodStart;
        /// <summary>
        /// After a passing StockChange this is a "yyyy/MM/dd" string, or "1900/01/01" when the
        /// start box held the placeholder. Without fstatus or a passing StockChange it stays null.
        /// </summary>
        public string DisplayPriodStart
        {
            get { return this.mDisplayPriodStart; }
        }
        /// <summary>
        /// 表示終了日
        /// </summary>
        private string mDisplayPriodEnd;
        /// <summary>
        /// Same rule as the start date, with "3000/12/31" standing for a placeholder in the end
        /// box.
        /// </summary>
        public string DisplayPriodEnd
        {
            get { return this.mDisplayPriodEnd; }
        }
        /// <summary>
        /// データ期間を表示する領域
        /// </summary>
        private System.Windows.Forms.Panel pnlDisplayPriod;
        /// <summary>
        /// 表示終了日
        /// </summary>
        private System.Windows.Forms.TextBox txtDisplayPriodEnd;
        /// <summary>
        /// 表示開始日
        /// </summary>
        private System.Windows.Forms.TextBox txtDisplayPriodStart;
        /// <summary>
        /// データ期間表示チェック
        /// </summary>
        private System.Windows.Forms.CheckBox chkDisplayPriod;
        /// <summary>
        /// ～表示
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// 表示期間の銘柄コード
        /// </summary>
        private string mStockCode4DisplayPriod; 

        /// <summary>
        /// 表示期間の限月
        /// </summary>
        private string mContractMonth4DisplayPriod; 

        /// <summary>
        /// 表示期間の限月区分
        /// </summary>
        private Dorriren.Core.DConstChartParameter.CONTRACT_TYPE mContractType4DisplayPriod; 


        /// <summary>
        /// Forwards chartMenu's interface and gives null while chartMenu has not been created.
        /// </summary>
        public DChartInterface ChartInterface
        {
            get
            {
                if (this.chartMenu != null)
                    return this.chartMenu.ChartInterface;
                else
                    return null;
            }
        }

        /// <summary>
        /// The getter reports whether the period panel is visible. The setter also moves both
        /// buttons below the lowest visible block and resizes the form to fit them.
        /// </summary>
        public bool DisplayPriod
        {
            get { return pnlDisplayPriod.Visible; }
            set
            {

                pnlDisplayPriod.Visible = value;
                if (value == false)
                {
                    // With the designer layout (chartMenu at Top 8 and Height 304), both buttons
                    // move to 317 and the form Height becomes 317 + 24 + 50 = 391.
                    this.btnOk.Top = this.chartMenu.Top + this.chartMenu.Height + 5;
                    this.btnCancel.Top = this.chartMenu.Top + this.chartMenu.Height + 5;
                    this.Height = this.btnOk.Top + this.btnOk.Height + 50;
                }
                else
                {
                    // With the panel at Top 316 and Height 52, both buttons move to 383 and the
                    // form Height becomes 383 + 24 + 50 = 457.
                    this.btnOk.Top = this.pnlDisplayPriod.Top + this.pnlDisplayPriod.Height + 15;
                    this.btnCancel.Top = this.pnlDisplayPriod.Top + this.pnlDisplayPriod.Height + 15;
                    this.Height = this.btnOk.Top + this.btnOk.Height + 50;
                }
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// A null fstatus gives a fresh DChartInterface, skips the menu setup, and leaves the
        /// period box unchecked.
        /// </summary>
        public DPfCStockListMenu( DPfChartFormStatus fstatus )
        {
            DChartInterface ifc = null;
            if (fstatus == null)
                ifc = new DChartInterface();
            else
                ifc = fstatus.ChartInterface;

            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            this.InitializeComponent();
            // This must come after InitializeComponent, because it subscribes to events on
            // chartMenu, which is null until the designer code creates it.
            this.InitializeEvent();

            // The placeholder replaces the designer's "YYYY/MM/DD". CheckDisplayPriodDate and
            // StockChange compare against this exact text.
            this.txtDisplayPriodStart.Text = DISPLAY_PRIOD_DEF;
            this.txtDisplayPriodEnd.Text = DISPLAY_PRIOD_DEF;

            // These fields are reset here and written by ChangeDisplayPriod from the current
            // selection.
            this.mStockCode4DisplayPriod = "";
            this.mContractMonth4DisplayPriod = "";
            this.mContractType4DisplayPriod = Core.DConstChartParameter.CONTRACT_TYPE.FAR;

            // The list mode is set before Initialize hands the interface to the control. This
            // overload always uses mode 0.
            this.chartMenu.StockListMode = 0;
            this.chartMenu.Initialize(ifc);

            if (fstatus != null)
            {
                chartMenu.SetUpMenu(fstatus.SearchCode, fstatus.ContractMonth, fstatus.ContractType);
                mDisplayPriodMode = fstatus.DisplayPriodMode;
                // When this changes Checked to true, CheckedChanged fires and runs
                // ChangeDisplayPriod, which fills the boxes with suggested dates. The saved dates
                // below can then overwrite them.
                chkDisplayPriod.Checked = fstatus.DisplayPriodMode;
                if (fstatus.DisplayPriodMode)
                {
                    //チェック状態にアプリケーションプロファイルから設定
                    mDisplayPriodStart = fstatus.DisplayPriodStart;
                    mDisplayPriodEnd = fstatus.DisplayPriodEnd;
                    // The saved dates replace the boxes only when the start is not the 1900 value
                    // and the end is not the 3000 value. Otherwise the boxes keep what
                    // ChangeDisplayPriod put there.
                    if (fstatus.DisplayPriodStart != DISPLAY_PRIOD_START && fstatus.DisplayPriodEnd != DISPLAY_PRIOD_END)
                    {
                        // The slashes are stripped before Core.DFormatDateTime.ToDate, and the
                        // result is shown with the pattern yyyy/M/d. For example, "2015/03/07" is
                        // passed as "20150307".
                        txtDisplayPriodStart.Text = Core.DFormatDateTime.ToString(Core.DFormatDateTime.ToDate(fstatus.DisplayPriodStart.Replace("/", "")), "yyyy/M/d");
                        txtDisplayPriodEnd.Text = Core.DFormatDateTime.ToString(Core.DFormatDateTime.ToDate(fstatus.DisplayPriodEnd.Replace("/", "")), "yyyy/M/d");
                    }
                }
            }
            // The flag is set only after all setup above is done.
            this.chartMenu.InitEndFlg = true;
        }

        /// <summary>
        /// This overload hides the contract group and the whole period panel and uses a fixed
        /// layout. The check box never becomes ticked, so ChangeDisplayPriod returns at once and
        /// the date check always passes.
        /// </summary>
        public DPfCStockListMenu(DPfPLFormStatus fstatus,int mode)
        {
            DChartInterface ifc = new DChartInterface();

            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            this.InitializeComponent();
            this.InitializeEvent();

            // The market list is filled for the given mode, and its first entry is selected only
            // when at least one exists.
            this.chartMenu.InitialMarketCmb(mode);
            if (this.chartMenu.cmbMarket.Items.Count != 0)
                this.chartMenu.cmbMarket.SelectedIndex = 0;
            this.chartMenu.grpCon.Visible = false;
            this.pnlDisplayPriod.Visible=false;
            this.label1.Visible =        false;
            this.txtDisplayPriodEnd.Visible= false;
            this.txtDisplayPriodStart.Visible = false;
            this.chkDisplayPriod.Visible = false;
            // The buttons take a fixed row at y 315, near where the hidden panel began, and the
            // form shrinks to Height 375.
            this.btnCancel.Location = new System.Drawing.Point(150, 315);
            this.btnOk.Location = new System.Drawing.Point(8, 315);
            this.Height = 375;
            

            this.txtDisplayPriodStart.Text = DISPLAY_PRIOD_DEF;
            this.txtDisplayPriodEnd.Text = DISPLAY_PRIOD_DEF;

            this.mStockCode4DisplayPriod = "";
            this.mContractMonth4DisplayPriod = "";
            this.mContractType4DisplayPriod = Core.DConstChartParameter.CONTRACT_TYPE.FAR;

            // This overload is the only one that passes the caller's mode to the control rather
            // than 0.
            this.chartMenu.StockListMode = mode;
            this.chartMenu.Initialize(ifc);

            // With a null fstatus the control keeps its own default selection.
            if (fstatus != null)
                chartMenu.SetUpMenu(fstatus.SearchCode);

            this.chartMenu.InitEndFlg = true;
        }

        /// <summary>
        /// Builds the dialog from explicit values and passes a null interface to Initialize. The
        /// period panel is hidden through DisplayPriod, which also moves the buttons up.
        /// </summary>
        public DPfCStockListMenu( string SearchCode, string ContractMonth, 
            Dorriren.Core.DConstChartParameter.CONTRACT_TYPE ContractType)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            this.InitializeComponent();
            this.InitializeEvent();

            this.txtDisplayPriodStart.Text = DISPLAY_PRIOD_DEF;
            this.txtDisplayPriodEnd.Text = DISPLAY_PRIOD_DEF;

            this.mStockCode4DisplayPriod = "";
            this.mContractMonth4DisplayPriod = "";
            this.mContractType4DisplayPriod = Core.DConstChartParameter.CONTRACT_TYPE.FAR;

            this.chartMenu.StockListMode = 0;
            this.chartMenu.Initialize(null);

            this.chartMenu.SetUpMenu(SearchCode, ContractMonth, ContractType);
            // The check box stays unchecked, so StockChange skips the date checks and stores the
            // 1900 and 3000 sentinels.
            this.DisplayPriod = false;
            this.chartMenu.InitEndFlg = true;
        }
        #endregion

        #region メソッド

        #region 作成・終了
        /// <summary>
        /// リソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The standard designer pattern: the container's components are released only when
            // disposing is true.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfCStockListMenu));
            this.chartMenu = new Dorriren.Profit.DPfChartListMenuControl();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlDisplayPriod = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDisplayPriodEnd = new System.Windows.Forms.TextBox();
            this.txtDisplayPriodStart = new System.Windows.Forms.TextBox();
            this.chkDisplayPriod = new System.Windows.Forms.CheckBox();
            this.pnlDisplayPriod.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartMenu
            // 
            this.chartMenu.CmbMarket = true;
            this.chartMenu.GrpCon = true;
            this.chartMenu.GrpContractMonthOnly = false;
            this.chartMenu.Location = new System.Drawing.Point(8, 8);
            this.chartMenu.LstMenu = true;
            this.chartMenu.Name = "chartMenu";
            this.chartMenu.Size = new System.Drawing.Size(240, 304);
            this.chartMenu.StockListMode = 0;
            this.chartMenu.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(8, 376);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(108, 24);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(140, 376);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlDisplayPriod
            // 
            this.pnlDisplayPriod.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.label1,
                                                                                          this.txtDisplayPriodEnd,
                                                                                          this.txtDisplayPriodStart,
                                                                                          this.chkDisplayPriod});
            this.pnlDisplayPriod.Location = new System.Drawing.Point(8, 316);
            this.pnlDisplayPriod.Name = "pnlDisplayPriod";
            this.pnlDisplayPriod.Size = new System.Drawing.Size(240, 52);
            this.pnlDisplayPriod.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(112, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = "～";
            // 
            // txtDisplayPriodEnd
            // 
            this.txtDisplayPriodEnd.Enabled = false;
            this.txtDisplayPriodEnd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDisplayPriodEnd.Location = new System.Drawing.Point(138, 26);
            this.txtDisplayPriodEnd.MaxLength = 10;
            this.txtDisplayPriodEnd.Name = "txtDisplayPriodEnd";
            this.txtDisplayPriodEnd.Size = new System.Drawing.Size(98, 19);
            this.txtDisplayPriodEnd.TabIndex = 3;
            this.txtDisplayPriodEnd.Text = "YYYY/MM/DD";
            this.txtDisplayPriodEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisplayPriodStart_KeyPress);
            // 
            // txtDisplayPriodStart
            // 
            this.txtDisplayPriodStart.Enabled = false;
            this.txtDisplayPriodStart.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDisplayPriodStart.Location = new System.Drawing.Point(4, 26);
            this.txtDisplayPriodStart.MaxLength = 10;
            this.txtDisplayPriodStart.Name = "txtDisplayPriodStart";
            this.txtDisplayPriodStart.Size = new System.Drawing.Size(98, 19);
            this.txtDisplayPriodStart.TabIndex = 2;
            this.txtDisplayPriodStart.Text = "YYYY/MM/DD";
            this.txtDisplayPriodStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisplayPriodStart_KeyPress);
            // 
            // chkDisplayPriod
            // 
            this.chkDisplayPriod.Location = new System.Drawing.Point(4, 7);
            this.chkDisplayPriod.Name = "chkDisplayPriod";
            this.chkDisplayPriod.Size = new System.Drawing.Size(80, 16);
            this.chkDisplayPriod.TabIndex = 1;
            this.chkDisplayPriod.Text = "データ期間";
            this.chkDisplayPriod.CheckedChanged += new System.EventHandler(this.chkDisplayPriod_CheckedChanged);
            // 
            // DPfCStockListMenu
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(258, 417);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.pnlDisplayPriod,
                                                                          this.btnCancel,
                                                                          this.btnOk,
                                                                          this.chartMenu});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DPfCStockListMenu";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "銘柄選択";
            this.Load += new System.EventHandler(this.PfCStockListMenu_Load);
            this.pnlDisplayPriod.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// イベントの初期化
        /// </summary>
        private void InitializeEvent()
        {
            // Every selection change raised by chartMenu ends in ChangeDisplayPriod. A market
            // change also enables or disables OK.
            this.chartMenu.CmbMarketSelectedIndexChanged += new Dorriren.Profit.DPfChartListMenuControl.CmbMarketSelectedIndexChangedEventHandler(this.chartMenu_CmbMarketSelectedIndexChanged);
            this.chartMenu.lstMenuSelectedIndexChanged += new Dorriren.Profit.DPfChartListMenuControl.LstMenuSelectedIndexChangedEventHandler(this.chartMenu_LstMenuSelectedIndexChanged);
            this.chartMenu.RdoConCheckedChanged += new Dorriren.Profit.DPfChartListMenuControl.RdoConCheckedChangedEventHandler(this.chartMenu_RdoConCheckedChanged);
            this.chartMenu.RdoFarCheckedChanged += new Dorriren.Profit.DPfChartListMenuControl.RdoFarCheckedChangedEventHandler(this.chartMenu_RdoFarCheckedChanged);
            this.chartMenu.RdoNearCheckedChanged += new Dorriren.Profit.DPfChartListMenuControl.RdoNearCheckedChangedEventHandler(this.chartMenu_RdoNearCheckedChanged);
            // A double-click on the stock list acts like OK.
            this.chartMenu.LstMenuDoubleClick += new DPfChartListMenuControl.LstMenuDoubleClickEventHandler(LstMenuDoubleClick);
        }

        private void PfCStockListMenu_Load(object sender, System.EventArgs e)
        {
        }

        private void LstMenuDoubleClick(object sender, System.EventArgs e)
        {
            StockChange();
        }

        /// <summary>
        /// OK選択
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // DialogResult is set inside StockChange, and it stays None when the selection or the
            // dates fail, which keeps the dialog open.
            this.StockChange();
        }

        /// <summary>
        /// キャンセル選択
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {

        }

        //------------------------------------
        //データ期間コントロールイベント
        //------------------------------------
        /// <summary>
        /// データ期間を有りにコントロールの状態を制御する
        /// </summary>
        private void chkDisplayPriod_CheckedChanged(object sender, System.EventArgs e)
        {
            //データ期間を指定する
            if (chkDisplayPriod.Checked == true)
            {
                // Checked is already true here, so the guard in ChangeDisplayPriod passes and the
                // boxes get dates for the current selection before they are enabled.
                this.ChangeDisplayPriod();
                this.txtDisplayPriodStart.Enabled = true;
                this.txtDisplayPriodEnd.Enabled = true;
            }
            else
            {
                // Going back to the placeholder makes CheckDisplayPriodDate skip the checks, and
                // makes StockChange store the sentinels.
                this.txtDisplayPriodStart.Text = DISPLAY_PRIOD_DEF;
                this.txtDisplayPriodEnd.Text = DISPLAY_PRIOD_DEF;
                this.txtDisplayPriodStart.Enabled = false;
                this.txtDisplayPriodEnd.Enabled = false;
            }
        }
        /// <summary>
        /// 市場選択チェンジ
        /// </summary>
        private void chartMenu_CmbMarketSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The sender check keeps the cast safe, and OK is disabled while the chosen market
            // lists no stocks.
            if (sender is DPfChartListMenuControl)
            {
                DPfChartListMenuControl chartMenu = (DPfChartListMenuControl)sender;
                if (chartMenu.LstMenuCount == 0)
                    this.btnOk.Enabled = false;
                else this.btnOk.Enabled = true;
            }
            // This runs whatever the sender was. It does nothing unless the period box is ticked.
            this.ChangeDisplayPriod();
        }
        /// <summary>
        /// 銘柄選択チェンジ
        /// </summary>
        private void chartMenu_LstMenuSelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.ChangeDisplayPriod();
        }
        /// <summary>
        /// つなぎチェンジ
        /// </summary>
        private void chartMenu_RdoConCheckedChanged(object sender, System.EventArgs e)
        {
            this.ChangeDisplayPriod();
        }
        /// <summary>
        /// 期先チェンジ
        /// </summary>
        private void chartMenu_RdoFarCheckedChanged(object sender, System.EventArgs e)
        {
            this.ChangeDisplayPriod();
        }
        /// <summary>
        /// 期近チェンジ
        /// </summary>
        private void chartMenu_RdoNearCheckedChanged(object sender, System.EventArgs e)
        {
            this.ChangeDisplayPriod();
        }
        /// <summary>
        /// KeyPress
        /// </summary>
        private void txtDisplayPriodStart_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Keys are rejected by default, and only digits, '/' and backspace (char 8) are let
            // through. The same handler serves both date boxes.
            e.Handled = true;
            if ((e.KeyChar >= '0' && e.KeyChar <= '9')
                || e.KeyChar == '/' || e.KeyChar == (char)8)
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// 表示開始日、表示終了日の初期値を設定
        /// </summary>
        private void ChangeDisplayPriod()
        {
            //チェック時のみ
            if (!chkDisplayPriod.Checked)
                return;

            // This records which selection the suggested dates belong to.
            mStockCode4DisplayPriod = chartMenu.StockCode;
            mContractMonth4DisplayPriod = chartMenu.ContractMonth;
            mContractType4DisplayPriod = chartMenu.ContractType;

            DStockListMaker maker = new DStockListMaker();
            // The returned array holds the start date at index 0 and the end date at index 1.
            string[] DispDates = maker.GetDisplayPriodDateList(chartMenu.StockCode,
                chartMenu.ContractMonth, chartMenu.ContractType);

            // A start equal to the 1900 sentinel, or an end equal to the 3000 sentinel, is shown
            // as the placeholder rather than as a date.
            txtDisplayPriodStart.Text = DispDates[0] == DISPLAY_PRIOD_START ? DISPLAY_PRIOD_DEF : DispDates[0];
            txtDisplayPriodEnd.Text = DispDates[1] == DISPLAY_PRIOD_END ? DISPLAY_PRIOD_DEF : DispDates[1];

        }

        /// <summary>
        /// 表示開始日、表示終了日をチェック
        /// </summary>
        private bool	CheckDisplayPriodDate()
        {

            //データ期間未指定の場合はチェックなし
            if (chkDisplayPriod.Checked == false ||
                ((this.txtDisplayPriodStart.Text.Trim() == DISPLAY_PRIOD_DEF) &&
                (this.txtDisplayPriodEnd.Text.Trim() == DISPLAY_PRIOD_DEF)))
            {
                // When exactly one box holds the placeholder, the checks do run. "----/--/--" has
                // '/' at index 4, so IsDate tries to parse it, fails, and the error message
                // follows.
                return true;
            }
            // The trimmed texts are validated and then normalized in place. Only a passing check
            // writes them back.
            string sDateStart = this.txtDisplayPriodStart.Text.Trim();
            string sDateEnd = this.txtDisplayPriodEnd.Text.Trim();

            //開始日のチェック
            if (sDateStart.Length == 0
                || IsDate(sDateStart) == false)
            {
                DialogResult result = Dorriren.Core.DSystemStatus.Instance.ShowMessage(
                    "銘柄選択:\n表示開始日の入力が正しくありません。",
                    System.Windows.Forms.Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                //データ期間開始にフォーカスを設定
                txtDisplayPriodStart.Focus();
                // After the warning the cursor is reset and the whole entry is selected, so the
                // user can type over it.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                txtDisplayPriodStart.SelectionStart = 0;
                txtDisplayPriodStart.SelectionLength = txtDisplayPriodStart.Text.Trim().Length;
                return false;
            }
            //終了日のチェック
            if (sDateEnd.Length == 0
                || IsDate(sDateEnd) == false)
            {
                DialogResult result = Dorriren.Core.DSystemStatus.Instance.ShowMessage(
                    "銘柄選択:\n表示終了日の入力が正しくありません。",
                    System.Windows.Forms.Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                //データ期間終了にフォーカスを設定
                txtDisplayPriodEnd.Focus();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                txtDisplayPriodEnd.SelectionStart = 0;
                txtDisplayPriodEnd.SelectionLength = txtDisplayPriodEnd.Text.Trim().Length;
                return false;
            }

            //開始日，終了の前後のチェック

            //yyyymmdd型文字列の場合、yyyy/mm/ddに変換
            DialogResult ret;
            // This runs only after IsDate accepted the text, so a string without an inner '/' here
            // holds exactly eight digits once the non-digits are dropped as IsDate does. For
            // example, "20150307" becomes "2015/03/07".
            if (sDateStart.IndexOf("/") <= 0)
            {
                sDateStart = System.Text.RegularExpressions.Regex.Replace(sDateStart, "[^0-9]", "");
                sDateStart = sDateStart.Substring(0, 4) + "/" + sDateStart.Substring(4, 2) + "/" + sDateStart.Substring(6, 2);
            }
            if (sDateEnd.IndexOf("/") <= 0)
            {
                sDateEnd = System.Text.RegularExpressions.Regex.Replace(sDateEnd, "[^0-9]", "");
                sDateEnd = sDateEnd.Substring(0, 4) + "/" + sDateEnd.Substring(4, 2) + "/" + sDateEnd.Substring(6, 2);
            }

            // A start on the same day as the end passes, and only a strictly later start is
            // rejected.
            if (DateTime.Parse(sDateStart) > DateTime.Parse(sDateEnd))
            {
                ret = Dorriren.Core.DSystemStatus.Instance.ShowMessage(
                    "銘柄選択:\n表示開始日は表示終了日以前の日付を指定して下さい。",
                    System.Windows.Forms.Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                //データ期間開始にフォーカスを設定
                txtDisplayPriodStart.Focus();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                txtDisplayPriodStart.SelectionStart = 0;
                txtDisplayPriodStart.SelectionLength = txtDisplayPriodStart.Text.Trim().Length;
                return false;
            }
            // The slash forms are written back, so StockChange's DateTime.Parse reads a normalized
            // value.
            this.txtDisplayPriodStart.Text = sDateStart;
            this.txtDisplayPriodEnd.Text = sDateEnd;
            return true;
        }
        /// <summary>
        /// Returns true when the text parses as a date no earlier than 1900/01/01. There is no
        /// upper bound here.
        /// </summary>
        private bool	IsDate(string Date)
        {
            // A '/' at index 0, or no '/' at all, routes the text through the digit-only path. A
            // '/' later in the text is parsed as typed, for example "2015/3/7".
            char[] tbuf = Date.ToCharArray();
            string tStr = "";
            //yyyymmdd型文字列の場合、yyyy/mm/ddに変換
            if (Date.IndexOf("/") <= 0)
            {
                for (int i = 0; i < tbuf.GetUpperBound(0) + 1; i++)
                {
                    //数字だけの文字列に変換
                    if (tbuf[i] >= '0' && tbuf[i] <= '9')
                        tStr += tbuf[i];
                }
                // Exactly eight digits are needed. For example, "201537" gives 6 and fails, and
                // "/20150307" gives "2015/03/07".
                if (tStr.Length != 8)
                    return false;
                Date = tStr.Substring(0, 4) + "/";
                Date += tStr.Substring(4, 2) + "/";
                Date += tStr.Substring(6, 2);
            }
            try
            {
                DateTime DT;
                // DateTime.Parse follows the current culture. Any exception, such as for
                // "2015/13/01", is caught below and turns into false.
                DT = System.DateTime.Parse(Date);
                DateTime DT2;
                DT2 = System.Convert.ToDateTime(DISPLAY_PRIOD_START);
                // For example, "1899/12/31" parses but is rejected as earlier than the 1900
                // sentinel.
                if (DT < DT2)
                    return false;
            }
            catch
            {
                //日付に変換できない
                return false;
            }
            return true;
        }

        /// <summary>
        /// 銘柄もしくは限月が選択されているとき、銘柄と限月をメンバに設定して、
        /// Accept(my_DialogResult = OK)
        /// </summary>
        private void StockChange()
        {
            // The selection is copied before any checks, whatever their outcome.
            this.mStockCode = chartMenu.StockCode;
            this.mStockName = chartMenu.StockName;
            this.mDistributionPrice = chartMenu.DistributionPrice;
            this.mTradeType = chartMenu.TradeType;

            this.mContractType = chartMenu.ContractType;
            this.mContractMonth = chartMenu.ContractMonth;

            // A double-click on the list reaches here too. The modal dialog stays open (None) until
            // every check passes, and OK, set last, closes it. The values above are stored first, so
            // the properties hold the latest attempt even when the dialog stays open.
            System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.None;
            // Both the stock code and the contract month must be non-empty before OK is allowed.
            if (this.mContractMonth != "" && this.mStockCode != "")
            {
                result = System.Windows.Forms.DialogResult.OK;
            }
            else
                this.DialogResult = System.Windows.Forms.DialogResult.None;

            // A failed date check forces None even when the selection is complete. A passing check
            // sets the result decided above.
            if (CheckDisplayPriodDate() == true)
            {
                // The period values are stored only after the check passes. In that case the boxes
                // hold either the placeholder or the slash form that the check wrote back.
                mDisplayPriodMode = chkDisplayPriod.Checked;
                // A real date is rewritten with two-digit month and day, so "2015/3/7" becomes
                // "2015/03/07". The placeholder maps to the 1900 sentinel, and on the next line to
                // the 3000 sentinel.
                mDisplayPriodStart = (txtDisplayPriodStart.Text.Trim() != DISPLAY_PRIOD_DEF) ?
                    Dorriren.Core.DFormatDateTime.ToString(DateTime.Parse(txtDisplayPriodStart.Text.Trim()), "yyyy/MM/dd") : DISPLAY_PRIOD_START;
                mDisplayPriodEnd = (txtDisplayPriodEnd.Text.Trim() != DISPLAY_PRIOD_DEF) ?
                    Dorriren.Core.DFormatDateTime.ToString(DateTime.Parse(txtDisplayPriodEnd.Text.Trim()), "yyyy/MM/dd") : DISPLAY_PRIOD_END;
                // The result can still be None here when the selection was incomplete, so the
                // dialog stays open.
                this.DialogResult = result;
            }
            else
                this.DialogResult = System.Windows.Forms.DialogResult.None;
        }
        #endregion
    }
}
