/*
 * Runs a modal settings dialog for print header and footer text, their alignment, the print color
 * mode and, outside the forex service type, the circuit-breaker disable flags per genre. On load,
 * the controls are filled from DPrintSettings and from the CBStatus of the shared DPfSystemStatus
 * instance. OK writes the print values to the PRINT_SETTINGS row with id 0 first, then copies the
 * same values into DPrintSettings.Instance and the check states into CBStatus. The three radio
 * groups map to integers 0 to 2 in both directions: SetRadioButton reads them in, and the Get
 * methods read them back out.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dorriren.Core;


namespace Dorriren.Profit
{
	public class DPfPrintSetHF : Form
	{
        /// <summary>
        /// Hard cap on header and footer text length. The TextChanged handlers enforce it, while
        /// the designer sets MaxLength to 200.
        /// </summary>
        static private readonly int HF_MAX_LENGTH = 100;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtHeader;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtFooter;
        private System.Windows.Forms.RadioButton rdiHeaderLayout0;
        private System.Windows.Forms.RadioButton rdiHeaderLayout1;
        private System.Windows.Forms.RadioButton rdiHeaderLayout2;
        private System.Windows.Forms.RadioButton rdiFooterLayout0;
        private System.Windows.Forms.RadioButton rdiFooterLayout1;
        private System.Windows.Forms.RadioButton rdiFooterLayout2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rdiPrinterColor0;
        private System.Windows.Forms.RadioButton rdiPrinterColor1;
        private System.Windows.Forms.RadioButton rdiPrinterColor2;
        private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblCBInfo;
		private System.Windows.Forms.GroupBox grpCB;
		private System.Windows.Forms.CheckBox chkCB_ALL;
		private System.Windows.Forms.Label lblCBInfo2;
		private System.Windows.Forms.Label lblCBInfo1;
		private System.Windows.Forms.CheckBox chkCB_Metal;
		private System.Windows.Forms.Label lblCBInfo3;
		private System.Windows.Forms.CheckBox chkCB_Rubber;
		private System.Windows.Forms.Label lblCBInfo5;
		private System.Windows.Forms.CheckBox chkCB_Grain;
		private System.Windows.Forms.Label lblCBInfo6;
		private System.Windows.Forms.CheckBox chkCB_Sugar;
		private System.Windows.Forms.Label lblCBInfo7;
		private System.Windows.Forms.CheckBox chkCB_Else;
		private System.Windows.Forms.Label lblCBInfo8;
		private System.Windows.Forms.CheckBox chkCB_Oil;
		private System.Windows.Forms.Label lblCBInfo4;

		private System.ComponentModel.Container components = null;

		public DPfPrintSetHF()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdiHeaderLayout0 = new System.Windows.Forms.RadioButton();
			this.rdiHeaderLayout1 = new System.Windows.Forms.RadioButton();
			this.rdiHeaderLayout2 = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtHeader = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rdiFooterLayout0 = new System.Windows.Forms.RadioButton();
			this.rdiFooterLayout1 = new System.Windows.Forms.RadioButton();
			this.rdiFooterLayout2 = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtFooter = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.rdiPrinterColor2 = new System.Windows.Forms.RadioButton();
			this.rdiPrinterColor1 = new System.Windows.Forms.RadioButton();
			this.rdiPrinterColor0 = new System.Windows.Forms.RadioButton();
			this.grpCB = new System.Windows.Forms.GroupBox();
			this.lblCBInfo = new System.Windows.Forms.Label();
			this.chkCB_ALL = new System.Windows.Forms.CheckBox();
			this.lblCBInfo2 = new System.Windows.Forms.Label();
			this.lblCBInfo1 = new System.Windows.Forms.Label();
			this.chkCB_Metal = new System.Windows.Forms.CheckBox();
			this.lblCBInfo3 = new System.Windows.Forms.Label();
			this.chkCB_Rubber = new System.Windows.Forms.CheckBox();
			this.lblCBInfo5 = new System.Windows.Forms.Label();
			this.chkCB_Grain = new System.Windows.Forms.CheckBox();
			this.lblCBInfo6 = new System.Windows.Forms.Label();
			this.chkCB_Sugar = new System.Windows.Forms.CheckBox();
			this.lblCBInfo7 = new System.Windows.Forms.Label();
			this.chkCB_Else = new System.Windows.Forms.CheckBox();
			this.lblCBInfo8 = new System.Windows.Forms.Label();
			this.chkCB_Oil = new System.Windows.Forms.CheckBox();
			this.lblCBInfo4 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.grpCB.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(80, 536);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 24);
			this.cmdOK.TabIndex = 8;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(184, 536);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 24);
			this.cmdCancel.TabIndex = 9;
			this.cmdCancel.Text = "キャンセル";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.rdiHeaderLayout0,
																					this.rdiHeaderLayout1,
																					this.rdiHeaderLayout2,
																					this.label3,
																					this.label1,
																					this.txtHeader});
			this.groupBox1.Location = new System.Drawing.Point(6, 7);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(339, 83);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "ヘッダ";
			// 
			// rdiHeaderLayout0
			// 
			this.rdiHeaderLayout0.Location = new System.Drawing.Point(80, 52);
			this.rdiHeaderLayout0.Name = "rdiHeaderLayout0";
			this.rdiHeaderLayout0.Size = new System.Drawing.Size(60, 19);
			this.rdiHeaderLayout0.TabIndex = 1;
			this.rdiHeaderLayout0.Text = "左寄せ";
			// 
			// rdiHeaderLayout1
			// 
			this.rdiHeaderLayout1.Location = new System.Drawing.Point(160, 52);
			this.rdiHeaderLayout1.Name = "rdiHeaderLayout1";
			this.rdiHeaderLayout1.Size = new System.Drawing.Size(80, 19);
			this.rdiHeaderLayout1.TabIndex = 2;
			this.rdiHeaderLayout1.Text = "センタリング";
			// 
			// rdiHeaderLayout2
			// 
			this.rdiHeaderLayout2.Location = new System.Drawing.Point(265, 52);
			this.rdiHeaderLayout2.Name = "rdiHeaderLayout2";
			this.rdiHeaderLayout2.Size = new System.Drawing.Size(60, 19);
			this.rdiHeaderLayout2.TabIndex = 3;
			this.rdiHeaderLayout2.Text = "右寄せ";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 55);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 12);
			this.label3.TabIndex = 14;
			this.label3.Text = "印刷位置：";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(11, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 12);
			this.label1.TabIndex = 12;
			this.label1.Text = "文字列：";
			// 
			// txtHeader
			// 
			this.txtHeader.Location = new System.Drawing.Point(80, 24);
			this.txtHeader.MaxLength = 200;
			this.txtHeader.Name = "txtHeader";
			this.txtHeader.Size = new System.Drawing.Size(250, 19);
			this.txtHeader.TabIndex = 0;
			this.txtHeader.Text = "";
			this.txtHeader.TextChanged += new System.EventHandler(this.txtHeader_TextChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.rdiFooterLayout0,
																					this.rdiFooterLayout1,
																					this.rdiFooterLayout2,
																					this.label4,
																					this.label5,
																					this.txtFooter});
			this.groupBox2.Location = new System.Drawing.Point(6, 106);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(339, 83);
			this.groupBox2.TabIndex = 15;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "フッタ";
			// 
			// rdiFooterLayout0
			// 
			this.rdiFooterLayout0.Location = new System.Drawing.Point(80, 52);
			this.rdiFooterLayout0.Name = "rdiFooterLayout0";
			this.rdiFooterLayout0.Size = new System.Drawing.Size(60, 19);
			this.rdiFooterLayout0.TabIndex = 5;
			this.rdiFooterLayout0.Text = "左寄せ";
			// 
			// rdiFooterLayout1
			// 
			this.rdiFooterLayout1.Location = new System.Drawing.Point(160, 52);
			this.rdiFooterLayout1.Name = "rdiFooterLayout1";
			this.rdiFooterLayout1.Size = new System.Drawing.Size(80, 19);
			this.rdiFooterLayout1.TabIndex = 6;
			this.rdiFooterLayout1.Text = "センタリング";
			// 
			// rdiFooterLayout2
			// 
			this.rdiFooterLayout2.Location = new System.Drawing.Point(265, 52);
			this.rdiFooterLayout2.Name = "rdiFooterLayout2";
			this.rdiFooterLayout2.Size = new System.Drawing.Size(60, 19);
			this.rdiFooterLayout2.TabIndex = 7;
			this.rdiFooterLayout2.Text = "右寄せ";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 55);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(60, 12);
			this.label4.TabIndex = 14;
			this.label4.Text = "印刷位置：";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(11, 26);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(50, 12);
			this.label5.TabIndex = 12;
			this.label5.Text = "文字列：";
			// 
			// txtFooter
			// 
			this.txtFooter.Location = new System.Drawing.Point(80, 24);
			this.txtFooter.MaxLength = 200;
			this.txtFooter.Name = "txtFooter";
			this.txtFooter.Size = new System.Drawing.Size(250, 19);
			this.txtFooter.TabIndex = 4;
			this.txtFooter.Text = "";
			this.txtFooter.TextChanged += new System.EventHandler(this.txtFooter_TextChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label2,
																					this.rdiPrinterColor2,
																					this.rdiPrinterColor1,
																					this.rdiPrinterColor0});
			this.groupBox3.Location = new System.Drawing.Point(8, 208);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(336, 80);
			this.groupBox3.TabIndex = 16;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "印刷設定";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(11, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "印刷時のカラー設定：";
			// 
			// rdiPrinterColor2
			// 
			this.rdiPrinterColor2.Location = new System.Drawing.Point(216, 48);
			this.rdiPrinterColor2.Name = "rdiPrinterColor2";
			this.rdiPrinterColor2.Size = new System.Drawing.Size(88, 16);
			this.rdiPrinterColor2.TabIndex = 2;
			this.rdiPrinterColor2.Text = "(常に)モノクロ";
			// 
			// rdiPrinterColor1
			// 
			this.rdiPrinterColor1.Location = new System.Drawing.Point(128, 48);
			this.rdiPrinterColor1.Name = "rdiPrinterColor1";
			this.rdiPrinterColor1.Size = new System.Drawing.Size(80, 19);
			this.rdiPrinterColor1.TabIndex = 1;
			this.rdiPrinterColor1.Text = "(常に)カラー";
			// 
			// rdiPrinterColor0
			// 
			this.rdiPrinterColor0.Location = new System.Drawing.Point(128, 24);
			this.rdiPrinterColor0.Name = "rdiPrinterColor0";
			this.rdiPrinterColor0.Size = new System.Drawing.Size(168, 19);
			this.rdiPrinterColor0.TabIndex = 0;
			this.rdiPrinterColor0.Text = "プリンタドライバ参照";
			// 
			// grpCB
			// 
			this.grpCB.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.chkCB_Oil,
																				this.lblCBInfo4,
																				this.chkCB_Else,
																				this.lblCBInfo8,
																				this.chkCB_Sugar,
																				this.lblCBInfo7,
																				this.chkCB_Grain,
																				this.lblCBInfo6,
																				this.chkCB_Rubber,
																				this.lblCBInfo5,
																				this.chkCB_Metal,
																				this.lblCBInfo3,
																				this.lblCBInfo1,
																				this.lblCBInfo,
																				this.chkCB_ALL,
																				this.lblCBInfo2});
			this.grpCB.Location = new System.Drawing.Point(8, 304);
			this.grpCB.Name = "grpCB";
			this.grpCB.Size = new System.Drawing.Size(336, 216);
			this.grpCB.TabIndex = 17;
			this.grpCB.TabStop = false;
			this.grpCB.Text = "サーキットブレーカーお知らせ";
			// 
			// lblCBInfo
			// 
			this.lblCBInfo.Location = new System.Drawing.Point(11, 176);
			this.lblCBInfo.Name = "lblCBInfo";
			this.lblCBInfo.Size = new System.Drawing.Size(317, 32);
			this.lblCBInfo.TabIndex = 5;
			this.lblCBInfo.Text = "ProductName終了時に解除されますので、無効にされる場合、再設定する必要があります。";
			// 
			// chkCB_ALL
			// 
			this.chkCB_ALL.Location = new System.Drawing.Point(128, 48);
			this.chkCB_ALL.Name = "chkCB_ALL";
			this.chkCB_ALL.Size = new System.Drawing.Size(16, 13);
			this.chkCB_ALL.TabIndex = 4;
			this.chkCB_ALL.CheckedChanged += new System.EventHandler(this.chkCB_ALL_CheckedChanged);
			// 
			// lblCBInfo2
			// 
			this.lblCBInfo2.Location = new System.Drawing.Point(32, 48);
			this.lblCBInfo2.Name = "lblCBInfo2";
			this.lblCBInfo2.Size = new System.Drawing.Size(80, 12);
			this.lblCBInfo2.TabIndex = 3;
			this.lblCBInfo2.Text = "全て無効：";
			this.lblCBInfo2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCBInfo1
			// 
			this.lblCBInfo1.Location = new System.Drawing.Point(10, 24);
			this.lblCBInfo1.Name = "lblCBInfo1";
			this.lblCBInfo1.Size = new System.Drawing.Size(317, 16);
			this.lblCBInfo1.TabIndex = 6;
			this.lblCBInfo1.Text = "無効にするジャンルにチェックを入れて下さい。";
			// 
			// chkCB_Metal
			// 
			this.chkCB_Metal.Location = new System.Drawing.Point(128, 72);
			this.chkCB_Metal.Name = "chkCB_Metal";
			this.chkCB_Metal.Size = new System.Drawing.Size(16, 13);
			this.chkCB_Metal.TabIndex = 8;
			// 
			// lblCBInfo3
			// 
			this.lblCBInfo3.Location = new System.Drawing.Point(32, 72);
			this.lblCBInfo3.Name = "lblCBInfo3";
			this.lblCBInfo3.Size = new System.Drawing.Size(80, 12);
			this.lblCBInfo3.TabIndex = 7;
			this.lblCBInfo3.Text = "貴金属：";
			this.lblCBInfo3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkCB_Rubber
			// 
			this.chkCB_Rubber.Location = new System.Drawing.Point(128, 104);
			this.chkCB_Rubber.Name = "chkCB_Rubber";
			this.chkCB_Rubber.Size = new System.Drawing.Size(16, 13);
			this.chkCB_Rubber.TabIndex = 10;
			// 
			// lblCBInfo5
			// 
			this.lblCBInfo5.Location = new System.Drawing.Point(32, 104);
			this.lblCBInfo5.Name = "lblCBInfo5";
			this.lblCBInfo5.Size = new System.Drawing.Size(80, 12);
			this.lblCBInfo5.TabIndex = 9;
			this.lblCBInfo5.Text = "ゴム：";
			this.lblCBInfo5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkCB_Grain
			// 
			this.chkCB_Grain.Location = new System.Drawing.Point(128, 120);
			this.chkCB_Grain.Name = "chkCB_Grain";
			this.chkCB_Grain.Size = new System.Drawing.Size(16, 13);
			this.chkCB_Grain.TabIndex = 12;
			// 
			// lblCBInfo6
			// 
			this.lblCBInfo6.Location = new System.Drawing.Point(32, 120);
			this.lblCBInfo6.Name = "lblCBInfo6";
			this.lblCBInfo6.Size = new System.Drawing.Size(80, 12);
			this.lblCBInfo6.TabIndex = 11;
			this.lblCBInfo6.Text = "穀物：";
			this.lblCBInfo6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkCB_Sugar
			// 
			this.chkCB_Sugar.Location = new System.Drawing.Point(128, 136);
			this.chkCB_Sugar.Name = "chkCB_Sugar";
			this.chkCB_Sugar.Size = new System.Drawing.Size(16, 13);
			this.chkCB_Sugar.TabIndex = 14;
			// 
			// lblCBInfo7
			// 
			this.lblCBInfo7.Location = new System.Drawing.Point(32, 136);
			this.lblCBInfo7.Name = "lblCBInfo7";
			this.lblCBInfo7.Size = new System.Drawing.Size(80, 12);
			this.lblCBInfo7.TabIndex = 13;
			this.lblCBInfo7.Text = "コーヒー/砂糖：";
			this.lblCBInfo7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkCB_Else
			// 
			this.chkCB_Else.Location = new System.Drawing.Point(128, 152);
			this.chkCB_Else.Name = "chkCB_Else";
			this.chkCB_Else.Size = new System.Drawing.Size(16, 13);
			this.chkCB_Else.TabIndex = 16;
			// 
			// lblCBInfo8
			// 
			this.lblCBInfo8.Location = new System.Drawing.Point(32, 152);
			this.lblCBInfo8.Name = "lblCBInfo8";
			this.lblCBInfo8.Size = new System.Drawing.Size(80, 12);
			this.lblCBInfo8.TabIndex = 15;
			this.lblCBInfo8.Text = "その他：";
			this.lblCBInfo8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkCB_Oil
			// 
			this.chkCB_Oil.Location = new System.Drawing.Point(128, 88);
			this.chkCB_Oil.Name = "chkCB_Oil";
			this.chkCB_Oil.Size = new System.Drawing.Size(16, 13);
			this.chkCB_Oil.TabIndex = 18;
			// 
			// lblCBInfo4
			// 
			this.lblCBInfo4.Location = new System.Drawing.Point(32, 88);
			this.lblCBInfo4.Name = "lblCBInfo4";
			this.lblCBInfo4.Size = new System.Drawing.Size(80, 12);
			this.lblCBInfo4.TabIndex = 17;
			this.lblCBInfo4.Text = "石油：";
			this.lblCBInfo4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// DPfPrintSetHF
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(352, 575);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grpCB,
																		  this.groupBox3,
																		  this.groupBox2,
																		  this.groupBox1,
																		  this.cmdOK,
																		  this.cmdCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfPrintSetHF";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "各種設定";
			this.Load += new System.EventHandler(this.DPfPrintSetHF_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.grpCB.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        private void DPfPrintSetHF_Load(object sender, System.EventArgs e)
        {
            // The text boxes are filled before the radio buttons. Each assignment fires
            // TextChanged, so a stored string longer than the cap is cut here.
            txtHeader.Text	= DPrintSettings.GetHeaderStr();					// 基本
            txtFooter.Text	= DPrintSettings.GetFooterStr();					// 基本
            // Stored layout and color values are shown through the radio buttons, and a value
            // outside 0 to 2 leaves its group with nothing checked.
            SetRadioButton();

			DPfSystemStatus pStatus = (DPfSystemStatus)DSystemStatus.Instance;
			// In the forex service type the breaker group is hidden and its check boxes are never
			// loaded. OK then writes false to every CBStatus flag.
			if (pStatus.ServiceType== DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
			{
				//外為ならサーキットブレーカーは無し
				this.grpCB.Visible = false;
				// The form shrinks and both buttons move up by 230 pixels, from 536 to 306, to
				// fill the space left by the hidden group.
				this.Size = new Size( 358, 370 );
				this.cmdOK.Location = new Point(80, 306);
				this.cmdCancel.Location = new Point(184, 306);
			}
			else
			{
				//CB設定内容を再チェックして反映（呼び出し時はプロパティ情報しかチェックしないため。。。）
				this.lblCBInfo.Text = Application.ProductName + "終了時に解除されますので、無効にされる場合、再設定する必要があります。";
				// Setting the "all" box first fires chkCB_ALL_CheckedChanged. When it is true, the
				// genre boxes are disabled while still showing their own stored states.
				this.chkCB_ALL.Checked = pStatus.CBStatus.CbInvalidAll;
				this.chkCB_Metal.Checked = pStatus.CBStatus.CbInvalidMetal;
				this.chkCB_Oil.Checked = pStatus.CBStatus.CbInvalidOil;
				this.chkCB_Rubber.Checked = pStatus.CBStatus.CbInvalidRubber;
				this.chkCB_Grain.Checked = pStatus.CBStatus.CbInvalidGrain;
				this.chkCB_Sugar.Checked = pStatus.CBStatus.CbInvalidSugar;
				this.chkCB_Else.Checked = pStatus.CBStatus.CbInvalidElse;
			}
        }

        /// <summary>
        /// OKボタン押下
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // Persistence comes first. If it fails with an OleDbException, ErrorExitSystem is
            // called before any in-memory setting changes.
            UpdateMDB(	 txtHeader.Text,	GetHeaderRadioButton(),			// 基本
				         txtFooter.Text,    GetFooterRadioButton(),			// 基本
				         GetPrtClrModeRadioButton());						// 基本
			// The in-memory settings are set from the same control values, so later prints use
			// them without rereading the database.
			DPrintSettings.Instance.Header		 = txtHeader.Text;
			DPrintSettings.Instance.HeaderLayout = GetHeaderRadioButton();
			DPrintSettings.Instance.Footer		 = txtFooter.Text;
			DPrintSettings.Instance.FooterLayout = GetFooterRadioButton();
			DPrintSettings.Instance.PrtColorMode = GetPrtClrModeRadioButton();


			//────────────────────────
			//	サーキットブレーカー
			//
			DPfSystemStatus pStatus = (DPfSystemStatus)DSystemStatus.Instance;
			// The genre flags are saved as checked even when the "all" box disabled them. A
			// disabled box keeps the state it had before "all" was checked.
			pStatus.CBStatus.CbInvalidAll		= this.chkCB_ALL.Checked;
			pStatus.CBStatus.CbInvalidMetal		= this.chkCB_Metal.Checked;
			pStatus.CBStatus.CbInvalidOil		= this.chkCB_Oil.Checked;
			pStatus.CBStatus.CbInvalidRubber	= this.chkCB_Rubber.Checked;
			pStatus.CBStatus.CbInvalidGrain		= this.chkCB_Grain.Checked;
			pStatus.CBStatus.CbInvalidSugar		= this.chkCB_Sugar.Checked;
			pStatus.CBStatus.CbInvalidElse		= this.chkCB_Else.Checked;
			//────────────────────────

            Close();
        }

        /// <summary>
        /// キャンセルボタン押下
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // Cancel leaves DPrintSettings, CBStatus and the database untouched.
            Close();
        }

        /// <summary>
        /// システムDBを更新（DPrintSettings.UpDateMDBを参照すること）
        /// </summary>
        /// <param Name="HeadStr">header</param>
        /// <param Name="HP">header print position 0左 1センター 2右</param>
        /// <param Name="FootStr">footer</param>
        /// <param Name="FP">footer print position 0左 1センター 2右</param>
        private void UpdateMDB(string HeadStr, int HP, string FootStr, int FP, 
			int ColorMode)
        {
			object objHeader;
			// An empty header is stored as a database NULL instead of an empty string. The footer
			// below follows the same rule.
			if( HeadStr != "" )
			{
				objHeader = HeadStr;
			}
			else
			{
				objHeader = System.DBNull.Value;
			}

			object objFooter;
			if( FootStr != "" )
			{
				objFooter = FootStr;
			}
			else
			{
				objFooter = System.DBNull.Value;
			}
			try
			{
				// The connection comes from DSystemStatus and is closed here after the single
				// update.
				System.Data.OleDb.OleDbConnection pConn = DSystemStatus.Instance.ADOConnectUserMDB();
				System.Data.OleDb.OleDbCommand myCommand = pConn.CreateCommand();
				// Only the row with id 0 is updated. If that row does not exist, nothing is
				// written and no error is raised.
				myCommand.CommandText = "UPDATE PRINT_SETTINGS "			+ 
										"SET "								+
										"print_header = ?"					+
										", print_header_layout = ?"			+
										", print_footer = ?"				+
		                                ", print_footer_layout = ? "		+
										", print_color_mode = ?"			+
										" Where id = 0 "					;
				// OleDb binds ? placeholders by position and not by name. These Add calls must
				// stay in the same order as the SET list.
				myCommand.Parameters.Add( "@print_header", System.Data.OleDb.OleDbType.VarWChar ).Value = objHeader;
				// Layouts and the color mode are sent as text, for example 1 becomes "1", because
				// every parameter is typed VarWChar.
				myCommand.Parameters.Add( "@print_header_layout", System.Data.OleDb.OleDbType.VarWChar ).Value = HP.ToString();
				myCommand.Parameters.Add( "@print_footer", System.Data.OleDb.OleDbType.VarWChar ).Value = objFooter;
				myCommand.Parameters.Add( "@print_footer_layout", System.Data.OleDb.OleDbType.VarWChar ).Value = FP.ToString();
				myCommand.Parameters.Add( "@print_color_mode", System.Data.OleDb.OleDbType.VarWChar ).Value = ColorMode.ToString();
				myCommand.ExecuteNonQuery();
				pConn.Close();
			}
			catch( System.Data.OleDb.OleDbException Ex )
			{
				// Only OleDbException is handled, and it ends the application through
				// ErrorExitSystem.
				DSystemStatus.Instance.ErrorExitSystem( Ex );
			}
        }

        /// <summary>
        /// 現在の設定をラジオボタンに反映
        /// </summary>
        private void SetRadioButton()
        {
			// Each switch checks one button per group, and the group's radio logic clears its
			// siblings.
			switch( DPrintSettings.GetHeaderLayout() )			// 基本
			{
				case 0:
					this.rdiHeaderLayout0.Checked = true;
					break;
				case 1:
					this.rdiHeaderLayout1.Checked = true;
					break;
				case 2:
					this.rdiHeaderLayout2.Checked = true;
					break;
			}
			switch( DPrintSettings.GetFooterLayout() )			// 基本
			{
				case 0:
					this.rdiFooterLayout0.Checked = true;
					break;
				case 1:
					this.rdiFooterLayout1.Checked = true;
					break;
				case 2:
					this.rdiFooterLayout2.Checked = true;
					break;
			}
			switch( DPrintSettings.GetPrintColorMode() )		// 基本
			{
				case 0:
					this.rdiPrinterColor0.Checked = true;
					break;
				case 1:
					this.rdiPrinterColor1.Checked = true;
					break;
				case 2:
					this.rdiPrinterColor2.Checked = true;
					break;
			}
		}

        /// <summary>
        /// Header位置用ラジオボタンの選択取得
        /// </summary>
        private int GetHeaderRadioButton()
        {
			// Button 0 is never tested. The result is 0 both when the left option is chosen and
			// when no button in the group is checked.
			int nRet = 0;
			if( this.rdiHeaderLayout1.Checked )
			{
				nRet = 1;
			}
			else
			{
				if( this.rdiHeaderLayout2.Checked )
				{
					nRet = 2;
				}
			}
			return nRet;
        }
        /// <summary>
        /// Footer位置用ラジオボタンの選択取得
        /// </summary>
        private int GetFooterRadioButton()
        {
			int nRet = 0;
			if( this.rdiFooterLayout1.Checked )
			{
				nRet = 1;
			}
			else
			{
				if( this.rdiFooterLayout2.Checked )
				{
					nRet = 2;
				}
			}
			return nRet;
        }

        /// <summary>
        /// カラーMODE用ラジオボタンの選択取得
        /// </summary>
        private int GetPrtClrModeRadioButton()
        {
			int nRet = 0;
			if( this.rdiPrinterColor1.Checked )
			{
				nRet = 1;
			}
			else
			{
				if( this.rdiPrinterColor2.Checked )
				{
					nRet = 2;
				}
			}
			return nRet;
        }

        /// <summary>
        /// この変更イベントで、文字数を確認し、MAX文字数を100に制限
        /// </summary>
        private void txtHeader_TextChanged(object sender, System.EventArgs e)
        {
			// The limit takes effect once the text reaches the cap. For example, pasting 150
			// characters sets MaxLength to 100 and cuts the text to its first 100 characters.
			if( this.txtHeader.Text.Length >= HF_MAX_LENGTH )
			{
				this.txtHeader.MaxLength = HF_MAX_LENGTH;
				if( this.txtHeader.Text.Length > HF_MAX_LENGTH )
				{
					// Assigning Text fires this handler again with 100 characters. That second
					// pass only sets MaxLength again, so it does not loop.
					this.txtHeader.Text = this.txtHeader.Text.Substring( 0 , HF_MAX_LENGTH );
				}
			}
			else
			{
				// Below the cap, MaxLength returns to the designer's 200, so deleting text
				// restores normal editing.
				this.txtHeader.MaxLength = 200;
				if( this.txtHeader.Text.Length > 200 )
				{
					this.txtHeader.Text = this.txtHeader.Text.Substring( 0 , 200 );
				}
			}
        }

        /// <summary>
        /// この変更イベントで、文字数を確認し、MAX文字数を100に制限
        /// </summary>
        private void txtFooter_TextChanged(object sender, System.EventArgs e)
        {
			// Same capping rule as the header: at 100 or more characters MaxLength drops to 100,
			// and longer text is cut to 100.
			if( this.txtFooter.Text.Length >= HF_MAX_LENGTH )
			{
				this.txtFooter.MaxLength = HF_MAX_LENGTH;
				if( this.txtFooter.Text.Length > HF_MAX_LENGTH )
				{
					this.txtFooter.Text = this.txtFooter.Text.Substring( 0 , HF_MAX_LENGTH );
				}
			}
			else
			{
				this.txtFooter.MaxLength = 200;
				if( this.txtFooter.Text.Length > 200 )
				{
					this.txtFooter.Text = this.txtFooter.Text.Substring( 0 , 200 );
				}
			}
        }

		/// <summary>
		/// 全て無効チェックがCheckedになったら、その他が操作できないように変更
		/// </summary>
		private void chkCB_ALL_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each genre box is enabled exactly when "all" is unchecked. This runs both on user
			// clicks and when the load step sets the "all" box to true.
			this.chkCB_Metal.Enabled	= !this.chkCB_ALL.Checked;
			this.chkCB_Oil.Enabled		= !this.chkCB_ALL.Checked;
			this.chkCB_Rubber.Enabled	= !this.chkCB_ALL.Checked;
			this.chkCB_Grain.Enabled	= !this.chkCB_ALL.Checked;
			this.chkCB_Sugar.Enabled	= !this.chkCB_ALL.Checked;
			this.chkCB_Else.Enabled		= !this.chkCB_ALL.Checked;
		}
	}
}
