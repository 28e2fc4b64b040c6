/*
 * A modal dialog that lets the user pick one chart overlay and edit its numeric settings, then
 * hands back the choice as a VIEW_TYPE plus a five-slot float array. The constructor first fills
 * every box with defaults, then checks the radio for the saved type, whose CheckedChanged handler
 * enables only that indicator's boxes, and finally overwrites those boxes from the saved array. On
 * OK, CheckParam validates the selected indicator's boxes; only when it passes do GetChartPlus and
 * GetChartPlusParam rebuild the type and array that callers read through the properties.
 * GetChartPlusParam and SetChartPlusParamSet use the same slot layout for each type, so a change
 * to one must be mirrored in the other, as GetChartPlus must mirror SetChartPlusRadioCheck.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfCChartPlusMenu2.cs 
	/// </summary>
	public class DPfCChartPlusMenu2 : System.Windows.Forms.Form
	{
		#region コントロールデザイナ変数
		private System.Windows.Forms.RadioButton radioChartPlusNone;
		private System.Windows.Forms.RadioButton radioSMA;
		private System.Windows.Forms.RadioButton radioIchimoku;
		private System.Windows.Forms.RadioButton radioBollingerBand;
		private System.Windows.Forms.RadioButton radioEnvelope;
		private System.Windows.Forms.RadioButton radioParabolicSystem;
		private System.Windows.Forms.TextBox textSMAShortTerm;
		private System.Windows.Forms.TextBox textSMAMiddleTerm;
		private System.Windows.Forms.TextBox textSMALongTerm;
		private System.Windows.Forms.Label labelSMAShort;
		private System.Windows.Forms.Label labelSMAMiddle;
		private System.Windows.Forms.Label labelSMALong;
		private System.Windows.Forms.Button btnInitSetting;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton radioVolumeDist;
		private System.Windows.Forms.TextBox textBollingerSD;
		private System.Windows.Forms.Panel panelVolumeDist;
		private System.Windows.Forms.Label labelBollingerSD;
		private System.Windows.Forms.GroupBox groupChartPlus;
		private System.Windows.Forms.TextBox textEnvelopePercent;
		private System.Windows.Forms.RadioButton radioVolumeDistPercent;
		private System.Windows.Forms.RadioButton radioVolumeDistPrice;
		private System.Windows.Forms.TextBox textVolumeDistPercent;
		private System.Windows.Forms.TextBox textVolumeDistPrice;
		private System.Windows.Forms.TextBox textVolumeDistTerm;
		private System.Windows.Forms.Label labelEnvelopePercent;
		private System.Windows.Forms.Label labelVolumeDistTerm;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label labelEnvelopeFreq;
		private System.Windows.Forms.Label labelBollingerFreq;
		private System.Windows.Forms.TextBox textEnvelopeFreq;
		private System.Windows.Forms.TextBox textBollingerFreq;
        /// <summary>
        /// Parameter array for mChartPlusType, loaded from the form status and replaced by a fresh
        /// five-element array from GetChartPlusParam after a successful OK; what each slot means
        /// depends on the type.
        /// </summary>
        private float[]mChartPlusParam;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton radioESMA;
        private System.Windows.Forms.TextBox textESMAShortTerm;
        private System.Windows.Forms.TextBox textESMAMiddleTerm;
        private System.Windows.Forms.TextBox textESMALongTerm;
        private TextBox textSMAHLShortTerm;
        private RadioButton radioSMA_HL;
        #endregion

		/// <summary>
		/// The order of calls matters: defaults first, so indicators other than the saved one still
		/// show defaults; then the radio check, which enables the saved indicator's boxes; and last
		/// the saved values, which overwrite only that indicator's boxes.
		/// </summary>
		public DPfCChartPlusMenu2(DPfChartFormStatus fstatus):base()
		{
			InitializeComponent();
			// テキストボックスKeyUpイベント
			textSMAShortTerm.KeyUp += new KeyEventHandler(textSMAShortTerm_KeyDown);
			textSMAMiddleTerm.KeyDown += new KeyEventHandler(textSMAMiddleTerm_KeyDown);
			textSMALongTerm.KeyDown += new KeyEventHandler(textSMALongTerm_KeyDown);
			// 初期化
			InitParameterTextBox();
			// The type and array come from the caller's status object and are what the properties
			// return until a successful OK replaces them.
			mChartPlusType = fstatus.ChartPlusParameter.ChartType;
			mChartPlusParam = fstatus.ChartPlusParameter.Item;
			// This unbraced if governs the whole inner if/else: when ChartInterface is null none
			// of the volume-distribution controls are touched and they keep their designer state;
			// when VolumeDist is false they are disabled so that overlay cannot be chosen.
			if (fstatus.ChartInterface!=null)
				// 出来高グラフ
				if (fstatus.ChartInterface.VolumeDist) {
					radioVolumeDist.Enabled = true;
					radioVolumeDistPercent.Enabled = true;
					radioVolumeDistPrice.Enabled = true;
					textVolumeDistPercent.Enabled = true;
					textVolumeDistPrice.Enabled = true;
					textVolumeDistTerm.Enabled = true;
					labelVolumeDistTerm.Enabled = true;
				} else {
					radioVolumeDist.Enabled = false;
					radioVolumeDistPercent.Enabled = false;
					radioVolumeDistPrice.Enabled = false;
					textVolumeDistPercent.Enabled = false;
					textVolumeDistPrice.Enabled = false;
					textVolumeDistTerm.Enabled = false;
					labelVolumeDistTerm.Enabled = false;
				}

			// Runs after the volume-distribution enablement and before SetChartPlusParamSet;
			// checking a radio fires its CheckedChanged handler, which is what enables the
			// matching text boxes.
			SetChartPlusRadioCheck(mChartPlusType);
			// For ICHIMOKU, PARABOLIC and NONE this writes nothing, so the defaults from
			// InitParameterTextBox remain in all boxes.
			SetChartPlusParamSet(mChartPlusType, mChartPlusParam);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so here it stays null and
				// base.Dispose alone releases the form and its controls.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// The Text values set here (for example "15" and "45" for the SMA boxes) are overwritten
		/// by InitParameterTextBox straight after this call in the constructor. Parameter boxes
		/// start disabled and are enabled by the radio handlers; integer boxes get MaxLength 3 and
		/// textCheck_KeyPress, decimal boxes MaxLength 7 and textCheckP_KeyPress.
		/// radioVolumeDistPercent shares radioVolumeDist's CheckedChanged handler, so switching
		/// between % and price also toggles the two value boxes.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new
            System.Resources.ResourceManager(typeof(DPfCChartPlusMenu2));
            this.groupChartPlus = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textSMAHLShortTerm = new System.Windows.Forms.TextBox();
            this.radioSMA_HL = new System.Windows.Forms.RadioButton();
            this.textESMAMiddleTerm = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textESMALongTerm = new System.Windows.Forms.TextBox();
            this.textESMAShortTerm = new System.Windows.Forms.TextBox();
            this.radioESMA = new System.Windows.Forms.RadioButton();
            this.labelEnvelopePercent = new System.Windows.Forms.Label();
            this.labelEnvelopeFreq = new System.Windows.Forms.Label();
            this.labelBollingerSD = new System.Windows.Forms.Label();
            this.labelBollingerFreq = new System.Windows.Forms.Label();
            this.labelSMALong = new System.Windows.Forms.Label();
            this.labelSMAMiddle = new System.Windows.Forms.Label();
            this.labelSMAShort = new System.Windows.Forms.Label();
            this.panelVolumeDist = new System.Windows.Forms.Panel();
            this.labelVolumeDistTerm = new System.Windows.Forms.Label();
            this.textVolumeDistTerm = new System.Windows.Forms.TextBox();
            this.textVolumeDistPrice = new System.Windows.Forms.TextBox();
            this.textVolumeDistPercent = new System.Windows.Forms.TextBox();
            this.radioVolumeDistPrice = new System.Windows.Forms.RadioButton();
            this.radioVolumeDistPercent = new System.Windows.Forms.RadioButton();
            this.textEnvelopePercent = new System.Windows.Forms.TextBox();
            this.textEnvelopeFreq = new System.Windows.Forms.TextBox();
            this.textBollingerSD = new System.Windows.Forms.TextBox();
            this.textBollingerFreq = new System.Windows.Forms.TextBox();
            this.textSMALongTerm = new System.Windows.Forms.TextBox();
            this.textSMAMiddleTerm = new System.Windows.Forms.TextBox();
            this.textSMAShortTerm = new System.Windows.Forms.TextBox();
            this.radioVolumeDist = new System.Windows.Forms.RadioButton();
            this.radioParabolicSystem = new System.Windows.Forms.RadioButton();
            this.radioEnvelope = new System.Windows.Forms.RadioButton();
            this.radioBollingerBand = new System.Windows.Forms.RadioButton();
            this.radioIchimoku = new System.Windows.Forms.RadioButton();
            this.radioSMA = new System.Windows.Forms.RadioButton();
            this.radioChartPlusNone = new System.Windows.Forms.RadioButton();
            this.btnInitSetting = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupChartPlus.SuspendLayout();
            this.panelVolumeDist.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupChartPlus
            // 
            this.groupChartPlus.Controls.Add(this.label6);
            this.groupChartPlus.Controls.Add(this.textSMAHLShortTerm);
            this.groupChartPlus.Controls.Add(this.radioSMA_HL);
            this.groupChartPlus.Controls.Add(this.textESMAMiddleTerm);
            this.groupChartPlus.Controls.Add(this.label1);
            this.groupChartPlus.Controls.Add(this.label2);
            this.groupChartPlus.Controls.Add(this.label3);
            this.groupChartPlus.Controls.Add(this.textESMALongTerm);
            this.groupChartPlus.Controls.Add(this.textESMAShortTerm);
            this.groupChartPlus.Controls.Add(this.radioESMA);
            this.groupChartPlus.Controls.Add(this.labelEnvelopePercent);
            this.groupChartPlus.Controls.Add(this.labelEnvelopeFreq);
            this.groupChartPlus.Controls.Add(this.labelBollingerSD);
            this.groupChartPlus.Controls.Add(this.labelBollingerFreq);
            this.groupChartPlus.Controls.Add(this.labelSMALong);
            this.groupChartPlus.Controls.Add(this.labelSMAMiddle);
            this.groupChartPlus.Controls.Add(this.labelSMAShort);
            this.groupChartPlus.Controls.Add(this.panelVolumeDist);
            this.groupChartPlus.Controls.Add(this.textEnvelopePercent);
            this.groupChartPlus.Controls.Add(this.textEnvelopeFreq);
            this.groupChartPlus.Controls.Add(this.textBollingerSD);
            this.groupChartPlus.Controls.Add(this.textBollingerFreq);
            this.groupChartPlus.Controls.Add(this.textSMALongTerm);
            this.groupChartPlus.Controls.Add(this.textSMAMiddleTerm);
            this.groupChartPlus.Controls.Add(this.textSMAShortTerm);
            this.groupChartPlus.Controls.Add(this.radioVolumeDist);
            this.groupChartPlus.Controls.Add(this.radioParabolicSystem);
            this.groupChartPlus.Controls.Add(this.radioEnvelope);
            this.groupChartPlus.Controls.Add(this.radioBollingerBand);
            this.groupChartPlus.Controls.Add(this.radioIchimoku);
            this.groupChartPlus.Controls.Add(this.radioSMA);
            this.groupChartPlus.Controls.Add(this.radioChartPlusNone);
            this.groupChartPlus.Location = new System.Drawing.Point(8, 0);
            this.groupChartPlus.Name = "groupChartPlus";
            this.groupChartPlus.Size = new System.Drawing.Size(424, 280);
            this.groupChartPlus.TabIndex = 0;
            this.groupChartPlus.TabStop = false;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(136, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 16);
            this.label6.TabIndex = 32;
            this.label6.Text = "周期";
            // 
            // textSMAHLShortTerm
            // 
            this.textSMAHLShortTerm.Enabled = false;
            this.textSMAHLShortTerm.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textSMAHLShortTerm.Location = new System.Drawing.Point(168, 72);
            this.textSMAHLShortTerm.MaxLength = 3;
            this.textSMAHLShortTerm.Name = "textSMAHLShortTerm";
            this.textSMAHLShortTerm.Size = new System.Drawing.Size(56, 19);
            this.textSMAHLShortTerm.TabIndex = 12;
            this.textSMAHLShortTerm.Text = "15";
            this.textSMAHLShortTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textSMAHLShortTerm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheck_KeyPress);
            // 
            // radioSMA_HL
            // 
            this.radioSMA_HL.Location = new System.Drawing.Point(16, 72);
            this.radioSMA_HL.Name = "radioSMA_HL";
            this.radioSMA_HL.Size = new System.Drawing.Size(120, 24);
            this.radioSMA_HL.TabIndex = 2;
            this.radioSMA_HL.Text = "移動平均線(高安)";
            this.radioSMA_HL.CheckedChanged += new System.EventHandler(this.radioSMA_HL_CheckedChanged);
            // 
            // textESMAMiddleTerm
            // 
            this.textESMAMiddleTerm.Enabled = false;
            this.textESMAMiddleTerm.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textESMAMiddleTerm.Location = new System.Drawing.Point(360, 96);
            this.textESMAMiddleTerm.MaxLength = 3;
            this.textESMAMiddleTerm.Name = "textESMAMiddleTerm";
            this.textESMAMiddleTerm.Size = new System.Drawing.Size(56, 19);
            this.textESMAMiddleTerm.TabIndex = 17;
            this.textESMAMiddleTerm.Text = "";
            this.textESMAMiddleTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textESMAMiddleTerm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheck_KeyPress);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(232, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 16);
            this.label1.TabIndex = 27;
            this.label1.Text = "長期";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(328, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 16);
            this.label2.TabIndex = 26;
            this.label2.Text = "中期";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(136, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 16);
            this.label3.TabIndex = 25;
            this.label3.Text = "短期";
            // 
            // textESMALongTerm
            // 
            this.textESMALongTerm.Enabled = false;
            this.textESMALongTerm.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textESMALongTerm.Location = new System.Drawing.Point(264, 96);
            this.textESMALongTerm.MaxLength = 3;
            this.textESMALongTerm.Name = "textESMALongTerm";
            this.textESMALongTerm.Size = new System.Drawing.Size(56, 19);
            this.textESMALongTerm.TabIndex = 16;
            this.textESMALongTerm.Text = "45";
            this.textESMALongTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textESMALongTerm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheck_KeyPress);
            // 
            // textESMAShortTerm
            // 
            this.textESMAShortTerm.Enabled = false;
            this.textESMAShortTerm.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textESMAShortTerm.Location = new System.Drawing.Point(168, 96);
            this.textESMAShortTerm.MaxLength = 3;
            this.textESMAShortTerm.Name = "textESMAShortTerm";
            this.textESMAShortTerm.Size = new System.Drawing.Size(56, 19);
            this.textESMAShortTerm.TabIndex = 15;
            this.textESMAShortTerm.Text = "15";
            this.textESMAShortTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textESMAShortTerm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheck_KeyPress);
            // 
            // radioESMA
            // 
            this.radioESMA.Location = new System.Drawing.Point(16, 96);
            this.radioESMA.Name = "radioESMA";
            this.radioESMA.Size = new System.Drawing.Size(120, 24);
            this.radioESMA.TabIndex = 3;
            this.radioESMA.Text = "指数平滑移動線";
            this.radioESMA.CheckedChanged += new System.EventHandler(this.radioESMA_CheckedChanged);
            // 
            // labelEnvelopePercent
            // 
            this.labelEnvelopePercent.Location = new System.Drawing.Point(240, 168);
            this.labelEnvelopePercent.Name = "labelEnvelopePercent";
            this.labelEnvelopePercent.Size = new System.Drawing.Size(24, 16);
            this.labelEnvelopePercent.TabIndex = 21;
            this.labelEnvelopePercent.Text = "％";
            // 
            // labelEnvelopeFreq
            // 
            this.labelEnvelopeFreq.Location = new System.Drawing.Point(136, 168);
            this.labelEnvelopeFreq.Name = "labelEnvelopeFreq";
            this.labelEnvelopeFreq.Size = new System.Drawing.Size(32, 16);
            this.labelEnvelopeFreq.TabIndex = 20;
            this.labelEnvelopeFreq.Text = "周期";
            // 
            // labelBollingerSD
            // 
            this.labelBollingerSD.Location = new System.Drawing.Point(240, 144);
            this.labelBollingerSD.Name = "labelBollingerSD";
            this.labelBollingerSD.Size = new System.Drawing.Size(24, 16);
            this.labelBollingerSD.TabIndex = 19;
            this.labelBollingerSD.Text = "σ";
            // 
            // labelBollingerFreq
            // 
            this.labelBollingerFreq.Location = new System.Drawing.Point(136, 144);
            this.labelBollingerFreq.Name = "labelBollingerFreq";
            this.labelBollingerFreq.Size = new System.Drawing.Size(32, 16);
            this.labelBollingerFreq.TabIndex = 18;
            this.labelBollingerFreq.Text = "周期";
            // 
            // labelSMALong
            // 
            this.labelSMALong.Location = new System.Drawing.Point(233, 48);
            this.labelSMALong.Name = "labelSMALong";
            this.labelSMALong.Size = new System.Drawing.Size(32, 16);
            this.labelSMALong.TabIndex = 17;
            this.labelSMALong.Text = "長期";
            // 
            // labelSMAMiddle
            // 
            this.labelSMAMiddle.Location = new System.Drawing.Point(328, 48);
            this.labelSMAMiddle.Name = "labelSMAMiddle";
            this.labelSMAMiddle.Size = new System.Drawing.Size(32, 16);
            this.labelSMAMiddle.TabIndex = 16;
            this.labelSMAMiddle.Text = "中期";
            // 
            // labelSMAShort
            // 
            this.labelSMAShort.Location = new System.Drawing.Point(136, 48);
            this.labelSMAShort.Name = "labelSMAShort";
            this.labelSMAShort.Size = new System.Drawing.Size(32, 16);
            this.labelSMAShort.TabIndex = 15;
            this.labelSMAShort.Text = "短期";
            // 
            // panelVolumeDist
            // 
            this.panelVolumeDist.Controls.Add(this.labelVolumeDistTerm);
            this.panelVolumeDist.Controls.Add(this.textVolumeDistTerm);
            this.panelVolumeDist.Controls.Add(this.textVolumeDistPrice);
            this.panelVolumeDist.Controls.Add(this.textVolumeDistPercent);
            this.panelVolumeDist.Controls.Add(this.radioVolumeDistPrice);
            this.panelVolumeDist.Controls.Add(this.radioVolumeDistPercent);
            this.panelVolumeDist.Enabled = false;
            this.panelVolumeDist.Location = new System.Drawing.Point(160, 208);
            this.panelVolumeDist.Name = "panelVolumeDist";
            this.panelVolumeDist.Size = new System.Drawing.Size(240, 48);
            this.panelVolumeDist.TabIndex = 14;
            // 
            // labelVolumeDistTerm
            // 
            this.labelVolumeDistTerm.Location = new System.Drawing.Point(168, 8);
            this.labelVolumeDistTerm.Name = "labelVolumeDistTerm";
            this.labelVolumeDistTerm.Size = new System.Drawing.Size(56, 16);
            this.labelVolumeDistTerm.TabIndex = 16;
            this.labelVolumeDistTerm.Text = "期間";
            // 
            // textVolumeDistTerm
            // 
            this.textVolumeDistTerm.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textVolumeDistTerm.Location = new System.Drawing.Point(168, 24);
            this.textVolumeDistTerm.MaxLength = 3;
            this.textVolumeDistTerm.Name = "textVolumeDistTerm";
            this.textVolumeDistTerm.Size = new System.Drawing.Size(64, 19);
            this.textVolumeDistTerm.TabIndex = 5;
            this.textVolumeDistTerm.Text = "100";
            this.textVolumeDistTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textVolumeDistTerm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheck_KeyPress);
            // 
            // textVolumeDistPrice
            // 
            this.textVolumeDistPrice.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textVolumeDistPrice.Location = new System.Drawing.Point(88, 24);
            this.textVolumeDistPrice.MaxLength = 7;
            this.textVolumeDistPrice.Name = "textVolumeDistPrice";
            this.textVolumeDistPrice.Size = new System.Drawing.Size(64, 19);
            this.textVolumeDistPrice.TabIndex = 4;
            this.textVolumeDistPrice.Text = "100";
            this.textVolumeDistPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textVolumeDistPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheckP_KeyPress);
            // 
            // textVolumeDistPercent
            // 
            this.textVolumeDistPercent.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textVolumeDistPercent.Location = new System.Drawing.Point(8, 24);
            this.textVolumeDistPercent.MaxLength = 7;
            this.textVolumeDistPercent.Name = "textVolumeDistPercent";
            this.textVolumeDistPercent.Size = new System.Drawing.Size(64, 19);
            this.textVolumeDistPercent.TabIndex = 3;
            this.textVolumeDistPercent.Text = "5";
            this.textVolumeDistPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textVolumeDistPercent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheckP_KeyPress);
            // 
            // radioVolumeDistPrice
            // 
            this.radioVolumeDistPrice.Location = new System.Drawing.Point(88, 8);
            this.radioVolumeDistPrice.Name = "radioVolumeDistPrice";
            this.radioVolumeDistPrice.Size = new System.Drawing.Size(56, 16);
            this.radioVolumeDistPrice.TabIndex = 1;
            this.radioVolumeDistPrice.Text = "額";
            this.radioVolumeDistPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheckP_KeyPress);
            // 
            // radioVolumeDistPercent
            // 
            this.radioVolumeDistPercent.Checked = true;
            this.radioVolumeDistPercent.Location = new System.Drawing.Point(8, 8);
            this.radioVolumeDistPercent.Name = "radioVolumeDistPercent";
            this.radioVolumeDistPercent.Size = new System.Drawing.Size(56, 16);
            this.radioVolumeDistPercent.TabIndex = 0;
            this.radioVolumeDistPercent.TabStop = true;
            this.radioVolumeDistPercent.Text = "％";
            this.radioVolumeDistPercent.CheckedChanged += new System.EventHandler(this.radioVolumeDist_CheckedChanged);
            // 
            // textEnvelopePercent
            // 
            this.textEnvelopePercent.Enabled = false;
            this.textEnvelopePercent.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textEnvelopePercent.Location = new System.Drawing.Point(264, 168);
            this.textEnvelopePercent.MaxLength = 7;
            this.textEnvelopePercent.Name = "textEnvelopePercent";
            this.textEnvelopePercent.Size = new System.Drawing.Size(56, 19);
            this.textEnvelopePercent.TabIndex = 21;
            this.textEnvelopePercent.Text = "5";
            this.textEnvelopePercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textEnvelopePercent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheckP_KeyPress);
            // 
            // textEnvelopeFreq
            // 
            this.textEnvelopeFreq.Enabled = false;
            this.textEnvelopeFreq.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textEnvelopeFreq.Location = new System.Drawing.Point(168, 168);
            this.textEnvelopeFreq.MaxLength = 3;
            this.textEnvelopeFreq.Name = "textEnvelopeFreq";
            this.textEnvelopeFreq.Size = new System.Drawing.Size(56, 19);
            this.textEnvelopeFreq.TabIndex = 20;
            this.textEnvelopeFreq.Text = "10";
            this.textEnvelopeFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textEnvelopeFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheck_KeyPress);
            // 
            // textBollingerSD
            // 
            this.textBollingerSD.Enabled = false;
            this.textBollingerSD.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBollingerSD.Location = new System.Drawing.Point(264, 144);
            this.textBollingerSD.MaxLength = 7;
            this.textBollingerSD.Name = "textBollingerSD";
            this.textBollingerSD.Size = new System.Drawing.Size(56, 19);
            this.textBollingerSD.TabIndex = 19;
            this.textBollingerSD.Text = "5";
            this.textBollingerSD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBollingerSD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheckP_KeyPress);
            // 
            // textBollingerFreq
            // 
            this.textBollingerFreq.Enabled = false;
            this.textBollingerFreq.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBollingerFreq.Location = new System.Drawing.Point(168, 144);
            this.textBollingerFreq.MaxLength = 3;
            this.textBollingerFreq.Name = "textBollingerFreq";
            this.textBollingerFreq.Size = new System.Drawing.Size(56, 19);
            this.textBollingerFreq.TabIndex = 18;
            this.textBollingerFreq.Text = "10";
            this.textBollingerFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBollingerFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheck_KeyPress);
            // 
            // textSMALongTerm
            // 
            this.textSMALongTerm.Enabled = false;
            this.textSMALongTerm.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textSMALongTerm.Location = new System.Drawing.Point(265, 48);
            this.textSMALongTerm.MaxLength = 3;
            this.textSMALongTerm.Name = "textSMALongTerm";
            this.textSMALongTerm.Size = new System.Drawing.Size(56, 19);
            this.textSMALongTerm.TabIndex = 10;
            this.textSMALongTerm.Text = "45";
            this.textSMALongTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textSMALongTerm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textSMALongTerm_KeyDown);
            this.textSMALongTerm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheck_KeyPress);
            // 
            // textSMAMiddleTerm
            // 
            this.textSMAMiddleTerm.Enabled = false;
            this.textSMAMiddleTerm.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textSMAMiddleTerm.Location = new System.Drawing.Point(360, 48);
            this.textSMAMiddleTerm.MaxLength = 3;
            this.textSMAMiddleTerm.Name = "textSMAMiddleTerm";
            this.textSMAMiddleTerm.Size = new System.Drawing.Size(56, 19);
            this.textSMAMiddleTerm.TabIndex = 11;
            this.textSMAMiddleTerm.Text = "";
            this.textSMAMiddleTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textSMAMiddleTerm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textSMAMiddleTerm_KeyDown);
            this.textSMAMiddleTerm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheck_KeyPress);
            // 
            // textSMAShortTerm
            // 
            this.textSMAShortTerm.Enabled = false;
            this.textSMAShortTerm.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textSMAShortTerm.Location = new System.Drawing.Point(168, 48);
            this.textSMAShortTerm.MaxLength = 3;
            this.textSMAShortTerm.Name = "textSMAShortTerm";
            this.textSMAShortTerm.Size = new System.Drawing.Size(56, 19);
            this.textSMAShortTerm.TabIndex = 9;
            this.textSMAShortTerm.Text = "15";
            this.textSMAShortTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textSMAShortTerm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheck_KeyPress);
            this.textSMAShortTerm.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textSMAShortTerm_KeyDown);
            // 
            // radioVolumeDist
            // 
            this.radioVolumeDist.Location = new System.Drawing.Point(16, 224);
            this.radioVolumeDist.Name = "radioVolumeDist";
            this.radioVolumeDist.Size = new System.Drawing.Size(136, 24);
            this.radioVolumeDist.TabIndex = 8;
            this.radioVolumeDist.Text = "価格帯別出来高分布";
            this.radioVolumeDist.CheckedChanged += new System.EventHandler(this.radioVolumeDist_CheckedChanged);
            // 
            // radioParabolicSystem
            // 
            this.radioParabolicSystem.Location = new System.Drawing.Point(16, 192);
            this.radioParabolicSystem.Name = "radioParabolicSystem";
            this.radioParabolicSystem.Size = new System.Drawing.Size(120, 24);
            this.radioParabolicSystem.TabIndex = 7;
            this.radioParabolicSystem.Text = "パラボリックシステム";
            // 
            // radioEnvelope
            // 
            this.radioEnvelope.Location = new System.Drawing.Point(16, 168);
            this.radioEnvelope.Name = "radioEnvelope";
            this.radioEnvelope.Size = new System.Drawing.Size(120, 24);
            this.radioEnvelope.TabIndex = 6;
            this.radioEnvelope.Text = "エンベロープ";
            this.radioEnvelope.CheckedChanged += new System.EventHandler(this.radioEnvelope_CheckedChanged);
            // 
            // radioBollingerBand
            // 
            this.radioBollingerBand.Location = new System.Drawing.Point(16, 144);
            this.radioBollingerBand.Name = "radioBollingerBand";
            this.radioBollingerBand.Size = new System.Drawing.Size(120, 24);
            this.radioBollingerBand.TabIndex = 5;
            this.radioBollingerBand.Text = "ボリンジャーバンド";
            this.radioBollingerBand.CheckedChanged += new System.EventHandler(this.radioBollingerBand_CheckedChanged);
            // 
            // radioIchimoku
            // 
            this.radioIchimoku.Location = new System.Drawing.Point(16, 120);
            this.radioIchimoku.Name = "radioIchimoku";
            this.radioIchimoku.Size = new System.Drawing.Size(120, 24);
            this.radioIchimoku.TabIndex = 4;
            this.radioIchimoku.Text = "一目均衡表";
            // 
            // radioSMA
            // 
            this.radioSMA.Location = new System.Drawing.Point(16, 48);
            this.radioSMA.Name = "radioSMA";
            this.radioSMA.Size = new System.Drawing.Size(120, 24);
            this.radioSMA.TabIndex = 1;
            this.radioSMA.Text = "移動平均線";
            this.radioSMA.CheckedChanged += new System.EventHandler(this.radioSMA_CheckedChanged);
            // 
            // radioChartPlusNone
            // 
            this.radioChartPlusNone.Checked = true;
            this.radioChartPlusNone.Location = new System.Drawing.Point(16, 16);
            this.radioChartPlusNone.Name = "radioChartPlusNone";
            this.radioChartPlusNone.Size = new System.Drawing.Size(160, 24);
            this.radioChartPlusNone.TabIndex = 0;
            this.radioChartPlusNone.TabStop = true;
            this.radioChartPlusNone.Text = "チャートプラスなし";
            // 
            // btnInitSetting
            // 
            this.btnInitSetting.Location = new System.Drawing.Point(8, 296);
            this.btnInitSetting.Name = "btnInitSetting";
            this.btnInitSetting.Size = new System.Drawing.Size(168, 24);
            this.btnInitSetting.TabIndex = 1;
            this.btnInitSetting.Text = "初期設定に戻す";
            this.btnInitSetting.Click += new System.EventHandler(this.btnInitSetting_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(240, 296);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 24);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(344, 296);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DPfCChartPlusMenu2
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(440, 328);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnInitSetting);
            this.Controls.Add(this.groupChartPlus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DPfCChartPlusMenu2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "チャートプラス選択";
            this.groupChartPlus.ResumeLayout(false);
            this.panelVolumeDist.ResumeLayout(false);
            this.ResumeLayout(false);
            
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// Besides storing the value, the setter checks the matching radio, which fires its
		/// CheckedChanged handler; it does not refill the text boxes from ChartPlusParam.
		/// </summary>
		public DConstChartParameter.VIEW_TYPE ChartPlusType {
			get {
				return mChartPlusType;
			}
			set {
				mChartPlusType = value;
				SetChartPlusRadioCheck(mChartPlusType);
			}
		}

		/// <summary>
		/// The setter only stores the array; no text box is refreshed, so a value set here is not
		/// shown and is replaced by GetChartPlusParam on a successful OK.
		/// </summary>
		public float[] ChartPlusParam {
			get {
				return mChartPlusParam;
			}
			set {
				mChartPlusParam=value;
			}
		}

		/// <summary>
		/// True from construction and after a successful OK, false after OK fails validation;
		/// Cancel leaves it as it was.
		/// </summary>
		public bool ChartPlusParamFlag {
			get {
				return mChartPlusParamFlag;
			}
			set {
				mChartPlusParamFlag = value;
			}
		}
		#endregion

		#region プライベート変数
		/// <summary>
		/// Starts as NONE but the constructor overwrites it from the form status before the dialog
		/// is shown.
		/// </summary>
		private DConstChartParameter.VIEW_TYPE mChartPlusType = DConstChartParameter.VIEW_TYPE.NONE;
		// 正常フラグー
		private bool mChartPlusParamFlag = true;
		#endregion

		#region イベント定義
		protected void btnOk_Click(object sender, System.EventArgs e)
		{
			// CheckParam has already shown its message and focused or selected the offending box,
			// so nothing more is reported here.
			if (CheckParam()) {
				mChartPlusType = GetChartPlus();
				mChartPlusParam = GetChartPlusParam(mChartPlusType);
				mChartPlusParamFlag = true;
				// Setting DialogResult to OK closes a modal dialog and gives the caller that
				// result.
				DialogResult = DialogResult.OK;
			} else {
				mChartPlusParamFlag = false;
				// None keeps the dialog open so the user can correct the highlighted box.
				DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// btnCancel also carries DialogResult.Cancel and is the form's CancelButton; closing ends
		/// the dialog with that result and leaves the type, array and flag untouched.
		/// </summary>
		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Restores the default texts in every box but keeps the current overlay radio and the
		/// %/price choice.
		/// </summary>
		protected void btnInitSetting_Click(object sender, System.EventArgs e)
		{
			InitParameterTextBox();
		}

		/// <summary>
		/// The radios all sit directly in groupChartPlus, so selecting one unchecks the previous
		/// one and both radios' handlers run, disabling the old boxes and enabling the new ones.
		/// </summary>
		protected void radioSMA_CheckedChanged(object sender, System.EventArgs e)
		{
			textSMAShortTerm.Enabled = radioSMA.Checked;
			textSMAMiddleTerm.Enabled = radioSMA.Checked;
			textSMALongTerm.Enabled = radioSMA.Checked;
		}

        /// <summary>
        /// Only a single period box belongs to this overlay.
        /// </summary>
        private void radioSMA_HL_CheckedChanged(object sender, EventArgs e)
        {
            textSMAHLShortTerm.Enabled = radioSMA_HL.Checked;
        }

        private void radioESMA_CheckedChanged(object sender, EventArgs e)
        {
            textESMAShortTerm.Enabled = radioESMA.Checked;
            textESMAMiddleTerm.Enabled = radioESMA.Checked;
            textESMALongTerm.Enabled = radioESMA.Checked;
        }

        /// <summary>
        /// Both the period and the σ box follow the radio state.
        /// </summary>
        protected void radioBollingerBand_CheckedChanged(
			object sender,
			System.EventArgs e)
		{
			textBollingerFreq.Enabled = radioBollingerBand.Checked;
			textBollingerSD.Enabled = radioBollingerBand.Checked;
		}

		protected void radioEnvelope_CheckedChanged(
			object sender,
			System.EventArgs e)
		{
			textEnvelopeFreq.Enabled = radioEnvelope.Checked;
			textEnvelopePercent.Enabled = radioEnvelope.Checked;
		}

		/// <summary>
		/// Shared by radioVolumeDist and radioVolumeDistPercent. The panel follows the main radio,
		/// while each value box follows the inner choice; checking price unchecks percent in the
		/// same panel, so this handler also runs then. Example: choosing price leaves the percent
		/// box disabled and the price box enabled.
		/// </summary>
		protected void radioVolumeDist_CheckedChanged(
			object sender,
			System.EventArgs e)
		{
			panelVolumeDist.Enabled = radioVolumeDist.Checked;
			if (radioVolumeDistPercent.Checked == true)
				textVolumeDistPercent.Enabled = true;
			else
				textVolumeDistPercent.Enabled = false;
			if (radioVolumeDistPrice.Checked == true)
				textVolumeDistPrice.Enabled = true;
			else
				textVolumeDistPrice.Enabled = false;
		}

		/// <summary>
		/// These three KeyDown/KeyUp handlers are empty; the SMA boxes are filtered only by
		/// textCheck_KeyPress.
		/// </summary>
		protected void textSMAShortTerm_KeyDown(object sender, KeyEventArgs e)
		{
		}

		protected void textSMAMiddleTerm_KeyDown(object sender, KeyEventArgs e)
		{
		}

		protected void textSMALongTerm_KeyDown(object sender, KeyEventArgs e)
		{
        }

		/// <summary>
		/// Returns DomesticFlg of the first DPfMainView found in DViewContainer.Instance, and true
		/// when no such view is registered.
		/// </summary>
		private bool ChkDomestic()
		{
			DPfMainView mainWnd = null;
			foreach(DView v in DViewContainer.Instance) {
				if(v is DPfMainView) {
					mainWnd = v as DPfMainView;
					return mainWnd.DomesticFlg;
				}
			}
			return true;
		}
		#endregion

		#region メソッド
		/// <summary>
		/// Tests the radios in a fixed order and returns the first checked one; radioSMA maps to
		/// BAR and radioSMA_HL to SMA_HL2, and NONE is returned if none is checked.
		/// </summary>
		protected DConstChartParameter.VIEW_TYPE GetChartPlus()
		{
			if (radioChartPlusNone.Checked)
				return DConstChartParameter.VIEW_TYPE.NONE;
			else if (radioSMA.Checked)
				return DConstChartParameter.VIEW_TYPE.BAR;
            else if (radioSMA_HL.Checked)
                return DConstChartParameter.VIEW_TYPE.SMA_HL2;
            else if (radioESMA.Checked)
                return DConstChartParameter.VIEW_TYPE.ESMA;
            else if (radioIchimoku.Checked)
                return DConstChartParameter.VIEW_TYPE.ICHIMOKU;
            else if (radioBollingerBand.Checked)
                return DConstChartParameter.VIEW_TYPE.BOLLINGER;
            else if (radioEnvelope.Checked)
                return DConstChartParameter.VIEW_TYPE.ENVELOPE;
            else if (radioParabolicSystem.Checked)
                return DConstChartParameter.VIEW_TYPE.PARABOLIC;
            else if (radioVolumeDist.Checked)
                return DConstChartParameter.VIEW_TYPE.VOLDIST;
			else
				return DConstChartParameter.VIEW_TYPE.NONE;
		}

		/// <summary>
		/// Every type gets a new five-element array; slots a type does not use stay 0, and
		/// ICHIMOKU, PARABOLIC and any other type fall through to an all-zero array.
		/// </summary>
		protected float[] GetChartPlusParam(DConstChartParameter.VIEW_TYPE chartplustype)
		{
			switch(chartplustype) {
				case DConstChartParameter.VIEW_TYPE.BAR:  // 移動平均線
					float[] param= new float[5];  // パラメータ配列
					// Slot 0 short, slot 1 middle (0 when unused), slot 2 long. Example: boxes
					// "5", "0", "21" give {5, 0, 21, 0, 0}.
					param[0] = (float)Convert.ToDouble(textSMAShortTerm.Text);
					param[1] = (float)Convert.ToDouble(textSMAMiddleTerm.Text);
					param[2] = (float)Convert.ToDouble(textSMALongTerm.Text);
					return param;
				case DConstChartParameter.VIEW_TYPE.SMA_HL2:  // 移動平均線(高安)
                    param = new float[5];  // パラメータ配列
                    param[0] = (float)Convert.ToDouble(textSMAHLShortTerm.Text);
                    return param;
                case DConstChartParameter.VIEW_TYPE.ESMA:  // 指数平滑移動線
                    param = new float[5];  // パラメータ配列
                    param[0] = (float)Convert.ToDouble(textESMAShortTerm.Text);
                    param[1] = (float)Convert.ToDouble(textESMAMiddleTerm.Text);
                    param[2] = (float)Convert.ToDouble(textESMALongTerm.Text);
                    return param;
                case DConstChartParameter.VIEW_TYPE.BOLLINGER: // ボリンジャーバンド
					param = new float[5];  // パラメータ配列
					param[0] = (float)Convert.ToDouble(textBollingerFreq.Text);
					param[1] = (float)Convert.ToDouble(textBollingerSD.Text);
                    // Slot 2 of the Bollinger array is always 5 and is not taken from any box.
                    param[2] = 5;
					return param;
				case DConstChartParameter.VIEW_TYPE.ENVELOPE: // エンベロープ
					param = new float[5];  // パラメータ配列
					param[0] = (float)Convert.ToDouble(textEnvelopeFreq.Text);
					param[1] = (float)Convert.ToDouble(textEnvelopePercent.Text);
					return param;
				case DConstChartParameter.VIEW_TYPE.VOLDIST: // 価格帯別出来高
					param = new float[5];  // パラメータ配列
					// Slot 0 encodes the mode, 0 for percent and 1 for price; both values are
					// stored whatever the mode. Example: price mode with "20.00" and term "100"
					// and percent "2.00" gives {1, 2, 20, 100, 0}.
					param[0]
						= radioVolumeDistPercent.Checked ? 0 : 1;
					param[1] = (float)Convert.ToDouble(textVolumeDistPercent.Text);
					param[2] = (float)Convert.ToDouble(textVolumeDistPrice.Text);
					param[3] = (float)Convert.ToDouble(textVolumeDistTerm.Text);
					return param;
				case DConstChartParameter.VIEW_TYPE.ICHIMOKU:
					break;
				case DConstChartParameter.VIEW_TYPE.PARABOLIC:
					break;
				default:
					break;
			}
			// 零配列
			return new float[5];				
		}		

		/// <summary>
		/// Inverse of GetChartPlus; any type without its own case, NONE included, selects the none
		/// radio.
		/// </summary>
		protected void SetChartPlusRadioCheck(DConstChartParameter.VIEW_TYPE chartplustype)
		{
			switch(chartplustype) {
				case DConstChartParameter.VIEW_TYPE.BAR:
					radioSMA.Checked = true;
					break;
				case DConstChartParameter.VIEW_TYPE.SMA_HL2:
                    radioSMA_HL.Checked = true;
					break;
                case DConstChartParameter.VIEW_TYPE.ESMA:
                    radioESMA.Checked = true;
                    break;
                case DConstChartParameter.VIEW_TYPE.BOLLINGER:
					radioBollingerBand.Checked = true;
					break;
				case DConstChartParameter.VIEW_TYPE.ENVELOPE:
					radioEnvelope.Checked = true;
					break;
				case DConstChartParameter.VIEW_TYPE.ICHIMOKU:
					radioIchimoku.Checked = true;
					break;
				case DConstChartParameter.VIEW_TYPE.PARABOLIC:
					radioParabolicSystem.Checked = true;
					break;
				case DConstChartParameter.VIEW_TYPE.VOLDIST:
					radioVolumeDist.Checked = true;
					break;
				default:
					radioChartPlusNone.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Inverse of GetChartPlusParam. The array must hold at least as many slots as the chosen
		/// type reads, up to index 3 for VOLDIST.
		/// </summary>
		protected void SetChartPlusParamSet(
			DConstChartParameter.VIEW_TYPE chartplustype,
			float[] parameter) 
		{
			switch(chartplustype) {
				case DConstChartParameter.VIEW_TYPE.BAR: // 移動平均線
					textSMAShortTerm.Text = parameter[0].ToString();
					// A stored middle of 0 means unused and is shown as an empty box, matching the
					// default; CheckParam turns the empty box back into "0". Example: {5, 0, 21,
					// 0, 0} shows "5", "", "21".
					textSMAMiddleTerm.Text
						= parameter[1].ToString() == "0" ? "" : parameter[1].ToString();
					textSMALongTerm.Text = parameter[2].ToString();
					break;
                case DConstChartParameter.VIEW_TYPE.SMA_HL2: // 移動平均線(高安)
                    textSMAHLShortTerm.Text = parameter[0].ToString();
                    break;
				case DConstChartParameter.VIEW_TYPE.ESMA: // 指数平滑移動線
					textESMAShortTerm.Text = parameter[0].ToString();
					textESMAMiddleTerm.Text
						= parameter[1].ToString() == "0" ? "" : parameter[1].ToString();
					textESMALongTerm.Text = parameter[2].ToString();
					break;
				case DConstChartParameter.VIEW_TYPE.BOLLINGER: // ボリンジャーバンド
					textBollingerFreq.Text = parameter[0].ToString();
					// Decimal values are shown with two places, so 1.5 becomes "1.50", which fits
					// the two-decimal limit CheckParam enforces.
					textBollingerSD.Text = parameter[1].ToString("0.00");
					break;
				case DConstChartParameter.VIEW_TYPE.ENVELOPE: // エンベロープ
					textEnvelopeFreq.Text = parameter[0].ToString();
					textEnvelopePercent.Text = parameter[1].ToString("0.00");
					break;
				case DConstChartParameter.VIEW_TYPE.VOLDIST: // 価格帯別出来高
					// Slot 0 chooses the mode: 0 checks and enables percent, 1 checks and enables
					// price; any other value leaves both radios unchecked and both boxes disabled.
					radioVolumeDistPercent.Checked = parameter[0] == 0;
					textVolumeDistPercent.Enabled = parameter[0] == 0;
					radioVolumeDistPrice.Checked = parameter[0] == 1;
					textVolumeDistPrice.Enabled = parameter[0] == 1;
					textVolumeDistPercent.Text = parameter[1].ToString("0.00");
					textVolumeDistPrice.Text = parameter[2].ToString("0.00");
					textVolumeDistTerm.Text = parameter[3].ToString();
					break;
				case DConstChartParameter.VIEW_TYPE.ICHIMOKU:
					break;
				case DConstChartParameter.VIEW_TYPE.PARABOLIC:
					break;
				default:
					break;
			}
		}

		/// テキストボックスの初期化
		protected void InitParameterTextBox()
		{
			// These defaults, not the designer Text values, are what the user sees for every
			// overlay other than the saved one.
			textSMAShortTerm.Text = "5";
			textSMAMiddleTerm.Text = "";
			textSMALongTerm.Text = "21";
            textSMAHLShortTerm.Text = "5";

            textESMAShortTerm.Text = "5";
            textESMAMiddleTerm.Text = "";
            textESMALongTerm.Text = "21";

            textBollingerFreq.Text = "21";
			textBollingerSD.Text = "1.00";

			textEnvelopeFreq.Text = "15";
			textEnvelopePercent.Text = "3.00";
			textVolumeDistPercent.Text = "2.00";
			// The price step depends on the service type: 0.05 for FOREX and 20.00 otherwise.
			// DSystemStatus.Instance must be a DPfSystemStatus for this cast.
			if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType
					== DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX) {
				textVolumeDistPrice.Text = "0.05";
			} else {
				textVolumeDistPrice.Text = "20.00";
			}
			textVolumeDistTerm.Text = "100";
		}

		/// チェック
		protected bool CheckParam()
		{
			// Only the selected overlay's boxes are checked, and checking stops at the first bad
			// box: an empty box gets focus, an invalid one has its text selected, a message is
			// shown and false returned. Periods must be at least 2, σ, envelope and volume amounts
			// above 0 with at most two decimals, and the volume term at least 1.
			if (radioSMA.Checked == true) {
				if (textSMAShortTerm.Text == "") {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textSMAShortTerm.Focus();
					return false;
				} else if (IsIntAtMostOrInvalid(textSMAShortTerm.Text, 1)) {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textSMAShortTerm.SelectionStart = 0;
					textSMAShortTerm.SelectionLength
						= textSMAShortTerm.Text.Trim().Length;
					return false;
				}
				if (textSMALongTerm.Text == "") {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textSMALongTerm.Focus();
					return false;
				} else if (Convert.ToInt32(textSMALongTerm.Text) <= 1) {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textSMALongTerm.SelectionStart = 0;
					textSMALongTerm.SelectionLength
						= textSMALongTerm.Text.Trim().Length;
					return false;
				}
				// An empty middle term means unused and is written back as "0" so it parses here
				// and in GetChartPlusParam; 0 is accepted, 1 rejected, 2 or more accepted.
				if (textSMAMiddleTerm.Text == "")
					textSMAMiddleTerm.Text = "0";
				if (Convert.ToInt32(textSMAMiddleTerm.Text) != 0
						&& Convert.ToInt32(textSMAMiddleTerm.Text) <= 1) {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textSMAMiddleTerm.SelectionStart = 0;
					textSMAMiddleTerm.SelectionLength
						= textSMAMiddleTerm.Text.Trim().Length;
					return false;
				}
			}

            if (radioSMA_HL.Checked == true)
            {
                if (textSMAHLShortTerm.Text == "")
                {
                    DialogResult ret = DSystemStatus.Instance.ShowMessage(
                        "チャートプラス:\n" +
                        "2以上の値を入力して下さい。",
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    textSMAHLShortTerm.Focus();
                    return false;
                }
                else if (Convert.ToInt32(textSMAHLShortTerm.Text) <= 1)
                {
                    DialogResult ret = DSystemStatus.Instance.ShowMessage(
                        "チャートプラス:\n" +
                        "2以上の値を入力して下さい。",
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    textSMAHLShortTerm.SelectionStart = 0;
                    textSMAHLShortTerm.SelectionLength
                        = textSMAHLShortTerm.Text.Trim().Length;
                    return false;
                }
                
            }

            if (radioESMA.Checked == true)
            {
                if (textESMAShortTerm.Text == "")
                {
                    DialogResult ret = DSystemStatus.Instance.ShowMessage(
                        "チャートプラス:\n" +
                        "2以上の値を入力して下さい。",
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    textESMAShortTerm.Focus();
                    return false;
                }
                else if (Convert.ToInt32(textESMAShortTerm.Text) <= 1)
                {
                    DialogResult ret = DSystemStatus.Instance.ShowMessage(
                        "チャートプラス:\n" +
                        "2以上の値を入力して下さい。",
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    textESMAShortTerm.SelectionStart = 0;
                    textESMAShortTerm.SelectionLength
                        = textESMAShortTerm.Text.Trim().Length;
                    return false;
                }
                if (textESMALongTerm.Text == "")
                {
                    DialogResult ret = DSystemStatus.Instance.ShowMessage(
                        "チャートプラス:\n" +
                        "2以上の値を入力して下さい。",
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    textESMALongTerm.Focus();
                    return false;
                }
                else if (Convert.ToInt32(textESMALongTerm.Text) <= 1)
                {
                    DialogResult ret = DSystemStatus.Instance.ShowMessage(
                        "チャートプラス:\n" +
                        "2以上の値を入力して下さい。",
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    textESMALongTerm.SelectionStart = 0;
                    textESMALongTerm.SelectionLength
                        = textESMALongTerm.Text.Trim().Length;
                    return false;
                }
                // Same rule as the SMA middle term: empty becomes "0", 0 is allowed, 1 is not.
                if (textESMAMiddleTerm.Text == "")
                    textESMAMiddleTerm.Text = "0";
                if (Convert.ToInt32(textESMAMiddleTerm.Text) != 0
                        && Convert.ToInt32(textESMAMiddleTerm.Text) <= 1)
                {
                    DialogResult ret = DSystemStatus.Instance.ShowMessage(
                        "チャートプラス:\n" +
                        "2以上の値を入力して下さい。",
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    textESMAMiddleTerm.SelectionStart = 0;
                    textESMAMiddleTerm.SelectionLength
                        = textESMAMiddleTerm.Text.Trim().Length;
                    return false;
                }
            }

			if (radioBollingerBand.Checked == true) {
				if (textBollingerFreq.Text == "") {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textBollingerFreq.Focus();
					return false;
				} else if (Convert.ToInt32(textBollingerFreq.Text) <= 1) {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textBollingerFreq.SelectionStart = 0;
					textBollingerFreq.SelectionLength
						= textBollingerFreq.Text.Trim().Length;
					return false;
				}
				// Example: "0.00" fails the positive check, "1.255" fails the two-decimal check,
				// "1.25" passes.
				if (textBollingerSD.Text == "") {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textBollingerSD.Focus();
					return false;
				} else if (textBollingerSD.Text != ""
						&& Convert.ToDouble(textBollingerSD.Text) <= 0.0) {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textBollingerSD.SelectionStart = 0;
					textBollingerSD.SelectionLength
						= textBollingerSD.Text.Trim().Length;
					return false;
				} else if (!IsDecimalPplaces(
								textBollingerSD.Text.Trim(),
								textBollingerSD.Text.Trim().Length)) {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"小数点2位までが有効です。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textBollingerSD.SelectionStart = 0;
					textBollingerSD.SelectionLength
						= textBollingerSD.Text.Trim().Length;
					return false;
				}
			}
			
			if (radioEnvelope.Checked == true) {
				if (textEnvelopeFreq.Text == "") {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textEnvelopeFreq.Focus();
					return false;
				} else if (Convert.ToInt32(textEnvelopeFreq.Text) <= 1) {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textEnvelopeFreq.SelectionStart = 0;
					textEnvelopeFreq.SelectionLength
						= textEnvelopeFreq.Text.Trim().Length;
					return false;
				}
				if (textEnvelopePercent.Text == "") {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textEnvelopePercent.Focus();
					return false;
				} else if (textEnvelopePercent.Text != ""
						&& Convert.ToDouble(textEnvelopePercent.Text) <= 0.0) {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textEnvelopePercent.SelectionStart = 0;
					textEnvelopePercent.SelectionLength
						= textEnvelopePercent.Text.Trim().Length;
					return false;
				} else if (!IsDecimalPplaces(
							textEnvelopePercent.Text.Trim(),
							textEnvelopePercent.Text.Trim().Length)) {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"小数点2位までが有効です。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textEnvelopePercent.SelectionStart = 0;
					textEnvelopePercent.SelectionLength
						= textEnvelopePercent.Text.Trim().Length;
					return false;
				}
			}
			
			if (radioVolumeDist.Checked == true) {
				// The empty check and the decimal check apply to both value boxes whatever the
				// mode, but the positive check applies only to the enabled one. Example: in price
				// mode a percent box holding "0" passes, while an empty percent box is still
				// rejected.
				if (textVolumeDistPercent.Text == "") {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textVolumeDistPercent.Focus();
					return false;
				} else if (textVolumeDistPercent.Enabled
						&& textVolumeDistPercent.Text != ""
						&& Convert.ToDouble(textVolumeDistPercent.Text) <= 0.0) {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textVolumeDistPercent.SelectionStart = 0;
					textVolumeDistPercent.SelectionLength
						= textVolumeDistPercent.Text.Trim().Length;
					return false;
				} else if (!IsDecimalPplaces(
							textVolumeDistPercent.Text.Trim(),
							textVolumeDistPercent.Text.Trim().Length)) {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"小数点2位までが有効です。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textVolumeDistPercent.SelectionStart = 0;
					textVolumeDistPercent.SelectionLength
						= textVolumeDistPercent.Text.Trim().Length;
					return false;
				}
				if (textVolumeDistPrice.Text == "") {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textVolumeDistPrice.Focus();
					return false;
				} else if (textVolumeDistPrice.Enabled
						&& textVolumeDistPrice.Text != ""
						&& Convert.ToDouble(textVolumeDistPrice.Text) <= 0.0) {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textVolumeDistPrice.SelectionStart = 0;
					textVolumeDistPrice.SelectionLength
						= textVolumeDistPrice.Text.Trim().Length;
					return false;
				} else if (!IsDecimalPplaces(
							textVolumeDistPrice.Text.Trim(),
							textVolumeDistPrice.Text.Trim().Length)) {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"小数点2位までが有効です。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textVolumeDistPrice.SelectionStart = 0;
					textVolumeDistPrice.SelectionLength
						= textVolumeDistPrice.Text.Trim().Length;
					return false;
				}
				// The term is an integer that must be at least 1, unlike the periods of the other
				// overlays, which need at least 2.
				if (textVolumeDistTerm.Text == "") {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"1以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textVolumeDistTerm.Focus();
					return false;
				} else if (Convert.ToInt32(textVolumeDistTerm.Text) <= 0) {
					DialogResult ret = DSystemStatus.Instance.ShowMessage (
						"チャートプラス:\n" +
						"1以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					textVolumeDistTerm.SelectionStart = 0;
					textVolumeDistTerm.SelectionLength
						= textVolumeDistTerm.Text.Trim().Length;
					return false;
				}
			}
			return true;
		}

		/// テキスト入力チェック（整数のみ）
		private void textCheck_KeyPress(
						object sender,
						System.Windows.Forms.KeyPressEventArgs e)
		{
			// Every character is rejected by default and only digits and backspace (0x08) are let
			// through, so letters, signs and decimal points never reach these boxes.
			e.Handled = true;
			if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 0x08)
				e.Handled = false;
        }

		/// テキスト入力チェック（小数点含む）
		private void textCheckP_KeyPress(
						object sender,
						System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
			if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 0x08)
				e.Handled = false;
			// A point is accepted only when the selected overlay's decimal box has no point yet
			// and the caret is not at the start, so a leading point or a second point cannot be
			// typed. The tests look at the boxes tied to the checked radio rather than at sender;
			// the enabled boxes are those of the checked radio.
			if (e.KeyChar == '.') {
				if (radioBollingerBand.Checked == true
						&& textBollingerSD.Text.IndexOf(".") == -1
						&& textBollingerSD.SelectionStart > 0)
					e.Handled = false;
				if (radioEnvelope.Checked == true
						&& textEnvelopePercent.Text.IndexOf(".") == -1
						&& textEnvelopePercent.SelectionStart > 0)
					e.Handled = false;
				if (radioVolumeDist.Checked == true
						&& textVolumeDistPercent.Enabled
						&& textVolumeDistPercent.Text.IndexOf(".") == -1
						&& textVolumeDistPercent.SelectionStart > 0)
					e.Handled = false;
				if (radioVolumeDist.Checked == true
						&& textVolumeDistPrice.Enabled
						&& textVolumeDistPrice.Text.IndexOf(".") == -1
						&& textVolumeDistPrice.SelectionStart > 0)
					e.Handled = false;
			}
		}

		/// 整数値が上限以下、または整数として読めない場合に true
		private bool IsIntAtMostOrInvalid(string s, int max)
		{
			// Example with max 1: "1" gives true, "12" false, "" throws FormatException and gives
			// true, and a number beyond Int32 range gives true through OverflowException.
			try {
				return Convert.ToInt32(s) <= max;
			} catch (FormatException) {
				return true;
			} catch (OverflowException) {
				return true;
			}
		}

		/// テキスト入力チェック（小数点以下2桁までチェック条件）
		private bool IsDecimalPplaces(string s, int len)
		{
			// f records that a point has been seen and n counts digits after it. Example: "3.00"
			// returns true, "3.005" false at its third decimal digit, "3.0.0" false at the second
			// point, "-1" false at the sign; an empty string returns true, so callers test for
			// empty first.
			bool f = false;
			int n = 0;
			// １文字毎チェック
			for (int i=0; i<len; i++) {
				if (Char.IsDigit(s, i) == false) {
					if (s[i].ToString() != "." || f == true)
						// 条件に合わない文字が含まれているか
						// 小数点が2個以上ある
						return false;
					f = true;
				} else {
					if (f == true) {
						n++;
						// 小数点以下2桁以上
						if(n > 2) return false;
					}
				}
			}
			return true;	// 正常
		}
		#endregion
	}
}
