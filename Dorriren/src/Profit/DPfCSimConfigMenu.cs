/*
 * Modal dialog that edits the simulation settings in the SimulationParameter of a
 * DPfChartFormStatus: which crossover rule the moving-average and ichimoku simulations use, a
 * loss-cut mode with buy and sell values, and a "from maximum profit" divide percent. The
 * constructor copies the stored values into the controls through SetSimConfigRadioCheck,
 * SetLossCutRadioCheck and SetLossCutParam. OK runs CheckParam and then writes the controls back
 * through GetSimConfig, GetLossCutType and GetLossCutParam. The KeyPress handlers limit typing to
 * digits, backspace and one decimal point. CheckParam further requires positive values with at
 * most two decimals. The divide percent is stored as 100 minus the value shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit {
	/// <summary>
	/// DPfCSimConfigMenu の概要の説明です。
	/// </summary>
	public class DPfCSimConfigMenu : System.Windows.Forms.Form {
		private System.Windows.Forms.GroupBox groupSma;
		private System.Windows.Forms.RadioButton radioSmaCL;
		/// <summary>
		/// Shared status object: it is read in the constructor, and btnOk_Click writes the accepted
		/// values directly into its SimulationParameter.
		/// </summary>
		private DPfChartFormStatus mFstatus;
		private System.Windows.Forms.RadioButton radioSmaSL;
		private System.Windows.Forms.GroupBox groupIchimoku;
		private System.Windows.Forms.RadioButton radioIchimokuC26;
		private System.Windows.Forms.RadioButton radioIchimokuCS;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtLossCutRatioSale;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtLossCutRatioBuy;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton radioLossCutNone;
		private System.Windows.Forms.RadioButton radioLossCutRatio;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtLossCutPriceSale;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtLossCutPriceBuy;
		private System.Windows.Forms.RadioButton radioLossCutPrice;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtDividePercent;
		private System.Windows.Forms.CheckBox chkDivide;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Numeric codes stored as a short in LossCutType; the "率" radio maps to PERCENT (2) and
		/// the "値幅" radio to PRICE (1).
		/// </summary>
		private enum LOSSCUT_TYPE : int {
			NONE		= 0,
			PRICE		= 1,
			PERCENT		= 2,
		}

		public DPfCSimConfigMenu(DPfChartFormStatus fstatus)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// Kept so that btnOk_Click can write the edited values back to the same object.
			this.mFstatus = fstatus;

			//チャートプラスの場合は、変更できるようにする
			if( ( fstatus.ChartInterface.ChartPlus == false ) || ( fstatus.ChartPlusParameter.ChartType != DConstProfit.CHART_TYPE.LINE) ){
				// The designer creates these four radios disabled, so they only become selectable
				// here: for a non-ChartPlus chart, or for a ChartPlus chart whose type is not
				// LINE.
				this.radioSmaSL.Enabled = true;
				this.radioSmaCL.Enabled = true;
				this.radioIchimokuCS.Enabled = true;
				this.radioIchimokuC26.Enabled = true;
			}
			//チャートシーケンス実行中条件変更の場合はシュミレーションパラメータを変更できないようにする
			if( fstatus.FormStatusID == DConstFormStatus.ID.PROFIT_CHART_UNSEQUENCE ){
				// A child control's Enabled reports false while its group is disabled, so
				// btnOk_Click and GetSimConfig then skip these settings and the stored values stay
				// untouched.
				this.groupSma.Enabled = false;
				this.groupIchimoku.Enabled = false;
			}
			//移動平均線シュミレーションパラメータチェック
			this.SetSimConfigRadioCheck( DConstChartParameter.VIEW_TYPE.BAR,
				fstatus.SimulationParameter.SimConfigSma );
			//一目均衡表シュミレーションパラメータチェック
			this.SetSimConfigRadioCheck( DConstChartParameter.VIEW_TYPE.ICHIMOKU,
				fstatus.SimulationParameter.SimConfigIchimoku );

			//損切りパラメータチェック
			this.SetLossCutRadioCheck( fstatus.SimulationParameter.LossCutType );
			// Runs after SetLossCutRadioCheck, whose CheckedChanged handlers have already enabled
			// the matching text boxes; only the boxes of the stored type are filled, and the
			// others stay empty.
			this.SetLossCutParam( fstatus.SimulationParameter.LossCutType, fstatus.SimulationParameter.LossCutParam );
			// Setting Checked to true raises chkDivide_CheckedChanged, which enables
			// txtDividePercent; the designer default is false.
			this.chkDivide.Checked = fstatus.SimulationParameter.DivideFlag;
			// Shows 100 minus the stored value, e.g. a stored 90 appears as "10"; a stored value
			// of 0 or less leaves the box empty.
			this.txtDividePercent.Text = fstatus.SimulationParameter.DividePercent > 0 ? (100 - fstatus.SimulationParameter.DividePercent).ToString().Trim() : "";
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

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfCSimConfigMenu));
			this.groupSma = new System.Windows.Forms.GroupBox();
			this.radioSmaCL = new System.Windows.Forms.RadioButton();
			this.radioSmaSL = new System.Windows.Forms.RadioButton();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupIchimoku = new System.Windows.Forms.GroupBox();
			this.radioIchimokuC26 = new System.Windows.Forms.RadioButton();
			this.radioIchimokuCS = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioLossCutRatio = new System.Windows.Forms.RadioButton();
			this.radioLossCutNone = new System.Windows.Forms.RadioButton();
			this.radioLossCutPrice = new System.Windows.Forms.RadioButton();
			this.label7 = new System.Windows.Forms.Label();
			this.txtDividePercent = new System.Windows.Forms.TextBox();
			this.chkDivide = new System.Windows.Forms.CheckBox();
			this.txtLossCutPriceSale = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtLossCutPriceBuy = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtLossCutRatioSale = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtLossCutRatioBuy = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupSma.SuspendLayout();
			this.groupIchimoku.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupSma
			// 
			this.groupSma.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.radioSmaCL,
																				this.radioSmaSL});
			this.groupSma.Location = new System.Drawing.Point(8, 168);
			this.groupSma.Name = "groupSma";
			this.groupSma.Size = new System.Drawing.Size(344, 48);
			this.groupSma.TabIndex = 1;
			this.groupSma.TabStop = false;
			this.groupSma.Text = "移動平均線";
			// 
			// radioSmaCL
			// 
			this.radioSmaCL.Enabled = false;
			this.radioSmaCL.Location = new System.Drawing.Point(176, 18);
			this.radioSmaCL.Name = "radioSmaCL";
			this.radioSmaCL.Size = new System.Drawing.Size(136, 18);
			this.radioSmaCL.TabIndex = 1;
			this.radioSmaCL.Text = "終値、長期線のクロス";
			// 
			// radioSmaSL
			// 
			this.radioSmaSL.Checked = true;
			this.radioSmaSL.Enabled = false;
			this.radioSmaSL.Location = new System.Drawing.Point(16, 18);
			this.radioSmaSL.Name = "radioSmaSL";
			this.radioSmaSL.Size = new System.Drawing.Size(144, 18);
			this.radioSmaSL.TabIndex = 0;
			this.radioSmaSL.TabStop = true;
			this.radioSmaSL.Text = "短期線、長期線のクロス";
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(160, 288);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(88, 24);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(264, 288);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// groupIchimoku
			// 
			this.groupIchimoku.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.radioIchimokuC26,
																						this.radioIchimokuCS});
			this.groupIchimoku.Location = new System.Drawing.Point(8, 232);
			this.groupIchimoku.Name = "groupIchimoku";
			this.groupIchimoku.Size = new System.Drawing.Size(344, 48);
			this.groupIchimoku.TabIndex = 2;
			this.groupIchimoku.TabStop = false;
			this.groupIchimoku.Text = "一目均衡表";
			// 
			// radioIchimokuC26
			// 
			this.radioIchimokuC26.Enabled = false;
			this.radioIchimokuC26.Location = new System.Drawing.Point(176, 18);
			this.radioIchimokuC26.Name = "radioIchimokuC26";
			this.radioIchimokuC26.Size = new System.Drawing.Size(160, 18);
			this.radioIchimokuC26.TabIndex = 1;
			this.radioIchimokuC26.Text = "終値、26日前終値のクロス";
			// 
			// radioIchimokuCS
			// 
			this.radioIchimokuCS.Checked = true;
			this.radioIchimokuCS.Enabled = false;
			this.radioIchimokuCS.Location = new System.Drawing.Point(16, 18);
			this.radioIchimokuCS.Name = "radioIchimokuCS";
			this.radioIchimokuCS.Size = new System.Drawing.Size(144, 18);
			this.radioIchimokuCS.TabIndex = 0;
			this.radioIchimokuCS.TabStop = true;
			this.radioIchimokuCS.Text = "終値、基準線のクロス";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.radioLossCutRatio,
																					this.radioLossCutNone,
																					this.radioLossCutPrice,
																					this.label7,
																					this.txtDividePercent,
																					this.chkDivide,
																					this.txtLossCutPriceSale,
																					this.label4,
																					this.txtLossCutPriceBuy,
																					this.label5,
																					this.txtLossCutRatioSale,
																					this.label3,
																					this.txtLossCutRatioBuy,
																					this.label2,
																					this.label1});
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(344, 152);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// radioLossCutRatio
			// 
			this.radioLossCutRatio.Location = new System.Drawing.Point(64, 48);
			this.radioLossCutRatio.Name = "radioLossCutRatio";
			this.radioLossCutRatio.Size = new System.Drawing.Size(56, 16);
			this.radioLossCutRatio.TabIndex = 2;
			this.radioLossCutRatio.Text = "率";
			this.radioLossCutRatio.CheckedChanged += new System.EventHandler(this.radioLossCutRatio_CheckedChanged);
			// 
			// radioLossCutNone
			// 
			this.radioLossCutNone.Checked = true;
			this.radioLossCutNone.Location = new System.Drawing.Point(64, 18);
			this.radioLossCutNone.Name = "radioLossCutNone";
			this.radioLossCutNone.Size = new System.Drawing.Size(56, 16);
			this.radioLossCutNone.TabIndex = 1;
			this.radioLossCutNone.TabStop = true;
			this.radioLossCutNone.Text = "なし";
			// 
			// radioLossCutPrice
			// 
			this.radioLossCutPrice.Location = new System.Drawing.Point(64, 80);
			this.radioLossCutPrice.Name = "radioLossCutPrice";
			this.radioLossCutPrice.Size = new System.Drawing.Size(56, 16);
			this.radioLossCutPrice.TabIndex = 7;
			this.radioLossCutPrice.Text = "値幅";
			this.radioLossCutPrice.CheckedChanged += new System.EventHandler(this.radioLossCutPrice_CheckedChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(168, 128);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(90, 12);
			this.label7.TabIndex = 14;
			this.label7.Text = "％ 下落で仕切る";
			// 
			// txtDividePercent
			// 
			this.txtDividePercent.Enabled = false;
			this.txtDividePercent.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtDividePercent.Location = new System.Drawing.Point(104, 120);
			this.txtDividePercent.MaxLength = 6;
			this.txtDividePercent.Name = "txtDividePercent";
			this.txtDividePercent.Size = new System.Drawing.Size(56, 19);
			this.txtDividePercent.TabIndex = 13;
			this.txtDividePercent.Text = "";
			this.txtDividePercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtDividePercent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDividePercent_KeyPress);
			// 
			// chkDivide
			// 
			this.chkDivide.Location = new System.Drawing.Point(24, 120);
			this.chkDivide.Name = "chkDivide";
			this.chkDivide.Size = new System.Drawing.Size(80, 24);
			this.chkDivide.TabIndex = 12;
			this.chkDivide.Text = "最大益から";
			this.chkDivide.CheckedChanged += new System.EventHandler(this.chkDivide_CheckedChanged);
			// 
			// txtLossCutPriceSale
			// 
			this.txtLossCutPriceSale.Enabled = false;
			this.txtLossCutPriceSale.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtLossCutPriceSale.Location = new System.Drawing.Point(240, 80);
			this.txtLossCutPriceSale.MaxLength = 7;
			this.txtLossCutPriceSale.Name = "txtLossCutPriceSale";
			this.txtLossCutPriceSale.Size = new System.Drawing.Size(56, 19);
			this.txtLossCutPriceSale.TabIndex = 11;
			this.txtLossCutPriceSale.Text = "";
			this.txtLossCutPriceSale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtLossCutPriceSale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLossCutPriceSale_KeyPress);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(224, 83);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(12, 16);
			this.label4.TabIndex = 10;
			this.label4.Text = "売";
			// 
			// txtLossCutPriceBuy
			// 
			this.txtLossCutPriceBuy.Enabled = false;
			this.txtLossCutPriceBuy.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtLossCutPriceBuy.Location = new System.Drawing.Point(152, 80);
			this.txtLossCutPriceBuy.MaxLength = 7;
			this.txtLossCutPriceBuy.Name = "txtLossCutPriceBuy";
			this.txtLossCutPriceBuy.Size = new System.Drawing.Size(56, 19);
			this.txtLossCutPriceBuy.TabIndex = 9;
			this.txtLossCutPriceBuy.Text = "";
			this.txtLossCutPriceBuy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtLossCutPriceBuy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLossCutPriceBuy_KeyPress);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(136, 83);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(12, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "買";
			// 
			// txtLossCutRatioSale
			// 
			this.txtLossCutRatioSale.Enabled = false;
			this.txtLossCutRatioSale.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtLossCutRatioSale.Location = new System.Drawing.Point(240, 48);
			this.txtLossCutRatioSale.MaxLength = 6;
			this.txtLossCutRatioSale.Name = "txtLossCutRatioSale";
			this.txtLossCutRatioSale.Size = new System.Drawing.Size(56, 19);
			this.txtLossCutRatioSale.TabIndex = 6;
			this.txtLossCutRatioSale.Text = "";
			this.txtLossCutRatioSale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtLossCutRatioSale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLossCutRatioSale_KeyPress);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(224, 51);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(12, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "売";
			// 
			// txtLossCutRatioBuy
			// 
			this.txtLossCutRatioBuy.Enabled = false;
			this.txtLossCutRatioBuy.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtLossCutRatioBuy.Location = new System.Drawing.Point(152, 48);
			this.txtLossCutRatioBuy.MaxLength = 6;
			this.txtLossCutRatioBuy.Name = "txtLossCutRatioBuy";
			this.txtLossCutRatioBuy.Size = new System.Drawing.Size(56, 19);
			this.txtLossCutRatioBuy.TabIndex = 4;
			this.txtLossCutRatioBuy.Text = "";
			this.txtLossCutRatioBuy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtLossCutRatioBuy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLossCutRatioBuy_KeyPress);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(136, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(12, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "買";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "損切";
			// 
			// DPfCSimConfigMenu
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(362, 319);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1,
																		  this.groupIchimoku,
																		  this.btnCancel,
																		  this.btnOk,
																		  this.groupSma});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfCSimConfigMenu";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "シミュレーション設定";
			this.groupSma.ResumeLayout(false);
			this.groupIchimoku.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Validates first, then writes every setting into mFstatus and closes the dialog with OK;
		/// a failed check leaves mFstatus unchanged.
		/// </summary>
		protected void btnOk_Click(object sender, System.EventArgs e)
		{
			if( CheckParam() ){
				// Each crossover setting is written only when its radio is enabled, which covers
				// both the ChartPlus LINE rule and a disabled group.
				if( this.radioSmaSL.Enabled )
					this.mFstatus.SimulationParameter.SimConfigSma = this.GetSimConfig( DConstChartParameter.VIEW_TYPE.BAR );
				if( this.radioIchimokuCS.Enabled )
					this.mFstatus.SimulationParameter.SimConfigIchimoku = this.GetSimConfig( DConstChartParameter.VIEW_TYPE.ICHIMOKU );
				this.mFstatus.SimulationParameter.LossCutType = this.GetLossCutType();
				// Uses the type just stored, so the array always matches the selected mode, e.g.
				// NONE gives {0, 0}.
				this.mFstatus.SimulationParameter.LossCutParam = this.GetLossCutParam( this.mFstatus.SimulationParameter.LossCutType );
				this.mFstatus.SimulationParameter.DivideFlag = this.chkDivide.Checked;
				// Inverse of the constructor: entering 10 stores 90, and an unchecked box stores
				// 0. The conversion relies on CheckParam having rejected empty or badly formed
				// text.
				this.mFstatus.SimulationParameter.DividePercent = this.mFstatus.SimulationParameter.DivideFlag ? 100 - (float)Convert.ToDouble( this.txtDividePercent.Text.Trim() ) : 0;
				// Setting DialogResult on a modal form closes it and returns OK to the caller.
				DialogResult = DialogResult.OK;
			} else {
				// None keeps the dialog open after a failed check.
				DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// Nothing is written to mFstatus on cancel; the button also carries DialogResult.Cancel.
		/// </summary>
		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The handler runs both when the radio becomes checked and when it becomes unchecked, so
		/// the buy/sell pair is enabled only while the ratio mode is selected.
		/// </summary>
		protected void radioLossCutRatio_CheckedChanged(object sender, System.EventArgs e)
		{
			this.txtLossCutRatioBuy.Enabled = this.radioLossCutRatio.Checked;
			this.txtLossCutRatioSale.Enabled = this.radioLossCutRatio.Checked;
		}

		/// <summary>
		/// Same pairing for the price-range boxes.
		/// </summary>
		protected void radioLossCutPrice_CheckedChanged(object sender, System.EventArgs e)
		{
			this.txtLossCutPriceBuy.Enabled = this.radioLossCutPrice.Checked;
			this.txtLossCutPriceSale.Enabled = this.radioLossCutPrice.Checked;
		}

		/// <summary>
		/// The percent box is usable only while the divide option is checked.
		/// </summary>
		protected void chkDivide_CheckedChanged(object sender, System.EventArgs e)
		{
			this.txtDividePercent.Enabled = this.chkDivide.Checked;
		}
		/// <summary>
		/// Every key is rejected by default. Digits and backspace (0x08) are allowed, and '.' is
		/// allowed only when the text has no dot yet and the caret is not at the start. Pasted text
		/// does not pass through KeyPress, so CheckParam checks the format again.
		/// </summary>
		protected void txtDividePercent_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
			if( ( e.KeyChar >= '0' && e.KeyChar <= '9' ) || e.KeyChar == 0x08 )
				e.Handled = false;
			//小数点
			if( e.KeyChar == '.' && this.txtDividePercent.Text.IndexOf( "." ) == -1 && txtDividePercent.SelectionStart > 0 )
				e.Handled = false;
		}

		/// <summary>
		/// Same key filter as txtDividePercent_KeyPress, applied to this box.
		/// </summary>
		protected void txtLossCutPriceSale_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
			if( ( e.KeyChar >= '0' && e.KeyChar <= '9' ) || e.KeyChar == 0x08 )
				e.Handled = false;
			//小数点
			if( e.KeyChar == '.' && this.txtLossCutPriceSale.Text.IndexOf( "." ) == -1 && txtLossCutPriceSale.SelectionStart > 0 )
				e.Handled = false;
		}

		/// <summary>
		/// Same key filter as txtDividePercent_KeyPress, applied to this box.
		/// </summary>
		protected void txtLossCutPriceBuy_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
			if( ( e.KeyChar >= '0' && e.KeyChar <= '9' ) || e.KeyChar == 0x08 )
				e.Handled = false;
			//小数点
			if( e.KeyChar == '.' && this.txtLossCutPriceBuy.Text.IndexOf( "." ) == -1 && txtLossCutPriceBuy.SelectionStart > 0 )
				e.Handled = false;
		}

		/// <summary>
		/// Same key filter as txtDividePercent_KeyPress, applied to this box.
		/// </summary>
		protected void txtLossCutRatioSale_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
			if( ( e.KeyChar >= '0' && e.KeyChar <= '9' ) || e.KeyChar == 0x08 )
				e.Handled = false;
			//小数点
			if( e.KeyChar == '.' && this.txtLossCutRatioSale.Text.IndexOf( "." ) == -1 && txtLossCutRatioSale.SelectionStart > 0 )
				e.Handled = false;
		}

		/// <summary>
		/// Same key filter as txtDividePercent_KeyPress, applied to this box.
		/// </summary>
		protected void txtLossCutRatioBuy_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
			if( ( e.KeyChar >= '0' && e.KeyChar <= '9' ) || e.KeyChar == 0x08 )
				e.Handled = false;
			//小数点
			if( e.KeyChar == '.' && this.txtLossCutRatioBuy.Text.IndexOf( "." ) == -1 && txtLossCutRatioBuy.SelectionStart > 0 )
				e.Handled = false;
		}

		/// <summary>
		/// Maps the radios of one group to the stored code: 0 for the left radio, 1 for the right
		/// one. A radio counts only when it is both enabled and checked.
		/// </summary>
		protected short GetSimConfig( DConstChartParameter.VIEW_TYPE viewtype )
		{
			switch( viewtype ){
			case DConstChartParameter.VIEW_TYPE.BAR:
				if( this.radioSmaSL.Enabled && this.radioSmaSL.Checked )
					return 0;
				if( this.radioSmaCL.Enabled && this.radioSmaCL.Checked )
					return 1;
				break;
			case DConstChartParameter.VIEW_TYPE.ICHIMOKU:
				if( this.radioIchimokuCS.Enabled && this.radioIchimokuCS.Checked )
					return 0;
				if( this.radioIchimokuC26.Enabled && this.radioIchimokuC26.Checked )
					return 1;
				break;
			}
			// Fallback for an unknown view type, or when no radio in the group qualifies.
			return 0;
		}

		/// <summary>
		/// Inverse of GetSimConfig. An unknown code selects the code-0 radio, and an unknown view
		/// type resets both groups to code 0. Checking one radio clears its sibling in the same
		/// group.
		/// </summary>
		protected void SetSimConfigRadioCheck( DConstChartParameter.VIEW_TYPE viewtype, short simtype )
		{
			switch( viewtype ){
			case DConstChartParameter.VIEW_TYPE.BAR:
				switch( simtype ){
				case 0:
					this.radioSmaSL.Checked = true;
					break;
				case 1:
					this.radioSmaCL.Checked = true;
					break;
				default:
					this.radioSmaSL.Checked = true;
					break;
				}
				break;
			case DConstChartParameter.VIEW_TYPE.ICHIMOKU:
				switch( simtype ){
				case 0:
					this.radioIchimokuCS.Checked = true;
					break;
				case 1:
					this.radioIchimokuC26.Checked = true;
					break;
				default:
					this.radioIchimokuCS.Checked = true;
					break;
				}
				break;
			default:
				this.radioSmaSL.Checked = true;
				this.radioIchimokuCS.Checked = true;
				break;
			}
		}

		/// <summary>
		/// Checks the radios in the order none, ratio, price; a disabled or unchecked set falls
		/// through to NONE.
		/// </summary>
		protected short GetLossCutType()
		{
			if( this.radioLossCutNone.Enabled && this.radioLossCutNone.Checked )
				return (short)DPfCSimConfigMenu.LOSSCUT_TYPE.NONE;
			else if( this.radioLossCutRatio.Enabled && this.radioLossCutRatio.Checked)
				return (short)DPfCSimConfigMenu.LOSSCUT_TYPE.PERCENT;
			else if( this.radioLossCutPrice.Enabled && this.radioLossCutPrice.Checked )
				return (short)DPfCSimConfigMenu.LOSSCUT_TYPE.PRICE;
			else
				return (short)DPfCSimConfigMenu.LOSSCUT_TYPE.NONE;
		}
		protected float[] GetLossCutParam( short type )
		{
			switch( type ){
			//損切りなし
			case (short)DPfCSimConfigMenu.LOSSCUT_TYPE.NONE:
				// No loss cut: both values are zero.
				return new float[]{0, 0};
			//損切り値幅
			case (short)DPfCSimConfigMenu.LOSSCUT_TYPE.PRICE:
				return new float[]{
									(float)Convert.ToDouble( this.txtLossCutPriceBuy.Text.Trim() ),
									(float)Convert.ToDouble( this.txtLossCutPriceSale.Text.Trim() )
								  };
			//損切り率
			case (short)DPfCSimConfigMenu.LOSSCUT_TYPE.PERCENT:
				return new float[]{
									(float)Convert.ToDouble( this.txtLossCutRatioBuy.Text.Trim() ),
									(float)Convert.ToDouble( this.txtLossCutRatioSale.Text.Trim() )
				};
			default:
				return new float[]{0, 0};
			}
		}

		/// <summary>
		/// An unknown type changes nothing, so the designer default (radioLossCutNone) stays
		/// checked.
		/// </summary>
		protected void SetLossCutRadioCheck( short lossCutType )
		{
			switch( lossCutType ){
			//損切りなし
			case (short)DPfCSimConfigMenu.LOSSCUT_TYPE.NONE:
				this.radioLossCutNone.Checked = true;
				break;
			//損切り率
			case (short)DPfCSimConfigMenu.LOSSCUT_TYPE.PERCENT:
				this.radioLossCutRatio.Checked = true;
				break;
			//損切り値幅
			case (short)DPfCSimConfigMenu.LOSSCUT_TYPE.PRICE:
				this.radioLossCutPrice.Checked = true;
				break;
			}
		}
		/// <summary>
		/// For PERCENT or PRICE, index 0 fills the buy box and index 1 the sell box, so the array
		/// needs two elements; NONE and unknown types do not read the array.
		/// </summary>
		protected void SetLossCutParam( short lossCutType, float[] lossCutParam )
		{
			switch( lossCutType ){
			case (short)DPfCSimConfigMenu.LOSSCUT_TYPE.PERCENT:
				this.txtLossCutRatioBuy.Text = lossCutParam[0].ToString().Trim();
				this.txtLossCutRatioSale.Text = lossCutParam[1].ToString().Trim();
				break;
			case (short)DPfCSimConfigMenu.LOSSCUT_TYPE.PRICE:
				this.txtLossCutPriceBuy.Text = lossCutParam[0].ToString().Trim();
				this.txtLossCutPriceSale.Text = lossCutParam[1].ToString().Trim();
				break;
			}
		}
		/// <summary>
		/// Checks only the active inputs, in the order ratio buy/sell, price buy/sell, then divide.
		/// It stops at the first failure, shows a warning, focuses that box and returns false. Each
		/// box needs three things: non-empty text, a value above 0, and at most two decimals.
		/// Together these give the minimum of 0.01 named in the message.
		/// </summary>
		protected bool CheckParam()
		{
			if( this.radioLossCutRatio.Checked ){
				if( this.txtLossCutRatioBuy.Text == "" ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					this.txtLossCutRatioBuy.Focus();
					return false;
				}
				if( Convert.ToDouble( this.txtLossCutRatioBuy.Text ) <= 0 ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					// Selects the whole entry so that typing replaces the rejected value.
					this.txtLossCutRatioBuy.SelectionStart = 0;
					this.txtLossCutRatioBuy.SelectionLength = this.txtLossCutRatioBuy.Text.Trim().Length;
					this.txtLossCutRatioBuy.Focus();
					return false;
				}
				// For example, "1.005" fails because it has three decimals, while "12.5" passes.
				if( !IsDecimalPplaces( this.txtLossCutRatioBuy.Text.Trim(), this.txtLossCutRatioBuy.Text.Trim().Length ) ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					this.txtLossCutRatioBuy.SelectionStart = 0;
					this.txtLossCutRatioBuy.SelectionLength = this.txtLossCutRatioBuy.Text.Trim().Length;
					this.txtLossCutRatioBuy.Focus();
					return false;
				}
				if( this.txtLossCutRatioSale.Text == "" ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					this.txtLossCutRatioSale.Focus();
					return false;
				}
				if( Convert.ToDouble( this.txtLossCutRatioSale.Text ) <= 0 ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					this.txtLossCutRatioSale.SelectionStart = 0;
					this.txtLossCutRatioSale.SelectionLength = this.txtLossCutRatioSale.Text.Trim().Length;
					this.txtLossCutRatioSale.Focus();
					return false;
				}
				if( !IsDecimalPplaces( this.txtLossCutRatioSale.Text.Trim(), this.txtLossCutRatioSale.Text.Trim().Length ) ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					this.txtLossCutRatioSale.SelectionStart = 0;
					this.txtLossCutRatioSale.SelectionLength = this.txtLossCutRatioSale.Text.Trim().Length;
					this.txtLossCutRatioSale.Focus();
					return false;
				}
			}
			if( this.radioLossCutPrice.Checked ){
				if( this.txtLossCutPriceBuy.Text == "" ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					this.txtLossCutPriceBuy.Focus();
					return false;
				}
				if( Convert.ToDouble( this.txtLossCutPriceBuy.Text ) <= 0 ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					this.txtLossCutPriceBuy.SelectionStart = 0;
					this.txtLossCutPriceBuy.SelectionLength = this.txtLossCutPriceBuy.Text.Trim().Length;
					this.txtLossCutPriceBuy.Focus();
					return false;
				}
				if( !IsDecimalPplaces( this.txtLossCutPriceBuy.Text.Trim(), this.txtLossCutPriceBuy.Text.Trim().Length ) ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					this.txtLossCutPriceBuy.SelectionStart = 0;
					this.txtLossCutPriceBuy.SelectionLength = this.txtLossCutPriceBuy.Text.Trim().Length;
					this.txtLossCutPriceBuy.Focus();
					return false;
				}
				if( this.txtLossCutPriceSale.Text == "" ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					this.txtLossCutPriceSale.Focus();
					return false;
				}
				if( Convert.ToDouble( this.txtLossCutPriceSale.Text ) <= 0 ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					this.txtLossCutPriceSale.SelectionStart = 0;
					this.txtLossCutPriceSale.SelectionLength = this.txtLossCutPriceSale.Text.Trim().Length;
					this.txtLossCutPriceSale.Focus();
					return false;
				}
				if( !IsDecimalPplaces( this.txtLossCutPriceSale.Text.Trim(), this.txtLossCutPriceSale.Text.Trim().Length ) ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					this.txtLossCutPriceSale.SelectionStart = 0;
					this.txtLossCutPriceSale.SelectionLength = this.txtLossCutPriceSale.Text.Trim().Length;
					this.txtLossCutPriceSale.Focus();
					return false;
				}
			}
			// The same three checks apply to the divide percent, but only while the option is
			// checked.
			if( this.chkDivide.Checked ){
				if( this.txtDividePercent.Text == "" ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					this.txtDividePercent.Focus();
					return false;
				}
				if( Convert.ToDouble( this.txtDividePercent.Text ) <= 0 ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					this.txtDividePercent.SelectionStart = 0;
					this.txtDividePercent.SelectionLength = this.txtDividePercent.Text.Trim().Length;
					this.txtDividePercent.Focus();
					return false;
				}
				if( !IsDecimalPplaces( this.txtDividePercent.Text.Trim(), this.txtDividePercent.Text.Trim().Length ) ){
					DSystemStatus.Instance.ShowMessage( "シュミレーション設定:\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					this.txtDividePercent.SelectionStart = 0;
					this.txtDividePercent.SelectionLength = this.txtDividePercent.Text.Trim().Length;
					this.txtDividePercent.Focus();
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Scans the first len characters of s, allowing digits and a single '.', and fails as soon
		/// as a third digit appears after the dot. Trace: "3.14" passes (after the dot n_dec
		/// reaches 2), "3.141" fails on the last '1', "1.2.3" fails at the second dot, and an empty
		/// string passes.
		/// </summary>
		private bool IsDecimalPplaces( string s, int len )
		{
			bool flag = false;
			int n_dec = 0;
			for( int i=0; i<len; i++ ){
				if( char.IsDigit( s, i ) == false ){
					if( s[i].ToString() == "." && !flag ){
						flag = true;
						continue;
					} else {
						return false;
					}
				}
				// Only digits after the dot are counted; digits before it are unlimited.
				if( flag )
					if( ++n_dec > 2 ) return false;
			}
			return true;
		}
	}
}
