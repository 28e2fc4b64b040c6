/*
 * A modal dialog that chooses one chart overlay: none, moving average, Ichimoku, Bollinger band,
 * envelope, parabolic, or volume-by-price distribution. It also edits the numeric settings for
 * that overlay. The constructor loads the current overlay type and its float parameters from the
 * chart status into the radio buttons and text boxes. On OK, CheckParam validates the boxes for
 * the selected overlay. If they pass, GetChartPlus and GetChartPlusParam turn the controls back
 * into the ChartPlusType and ChartPlusParam values that the caller reads. Key-press filters limit
 * what can be typed in each box, and the CheckedChanged handlers enable only the boxes of the
 * selected overlay.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Dorriren.Core;



namespace Dorriren.Profit
{
	/// <summary>
	/// DPfCChartPlusMenu の概要の説明です。
	/// </summary>
	public class DPfCChartPlusMenu : System.Windows.Forms.Form
	{
		#region デザイナサポートのためのフィールド

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton radioChartPlusNone;
		private System.Windows.Forms.RadioButton radioSMA;
		private System.Windows.Forms.RadioButton radioIchimoku;
		private System.Windows.Forms.RadioButton radioBollingerBand;
		private System.Windows.Forms.RadioButton radioEnvelope;
		private System.Windows.Forms.RadioButton radioParabolicSystem;
		private System.Windows.Forms.Button btnOk;

		#endregion

		/// <summary>
		/// Selected overlay type; it starts as NONE until the constructor copies it from the chart
		/// status, and btnOk_Click overwrites it only after validation passes.
		/// </summary>
		private DConstChartParameter.VIEW_TYPE	mChartPlusType = DConstChartParameter.VIEW_TYPE.NONE;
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
		/// <summary>
		/// Overlay parameters as a five-slot array whose slot meanings depend on the overlay type;
		/// see GetChartPlusParam for the layout of each type.
		/// </summary>
		private float[]			mChartPlusParam;
		private System.Windows.Forms.TextBox textEnvelopePercent;
		private System.Windows.Forms.RadioButton radioVolumeDistPercent;
		private System.Windows.Forms.RadioButton radioVolumeDistPrice;
		private System.Windows.Forms.TextBox textVolumeDistPercent;
		private System.Windows.Forms.TextBox textVolumeDistPrice;
		private System.Windows.Forms.TextBox textVolumeDistTerm;
		private System.Windows.Forms.Label labelEnvelopePercent;
		private System.Windows.Forms.Label labelVolumeDistTerm;

		/// <summary>
		/// Starts true; set false when OK is pressed with invalid input and set true again on a
		/// successful OK.
		/// </summary>
		private bool			mChartPlusParamFlag = true;
		private System.Windows.Forms.Label labelEnvelopeFreq;
		private System.Windows.Forms.Label labelBollingerFreq;
		private System.Windows.Forms.TextBox textEnvelopeFreq;
		private System.Windows.Forms.TextBox textBollingerFreq;

		public DConstChartParameter.VIEW_TYPE ChartPlusType
		{
			get{ return mChartPlusType; }
			// Setting the type also checks the matching radio button, and that fires the
			// CheckedChanged handlers that enable the overlay's text boxes.
			set{
				mChartPlusType = value;
				SetChartPlusRadioCheck(mChartPlusType);
			}
		}
		/// <summary>
		/// Returns and stores the array reference itself, so the caller and this form share one
		/// array until OK replaces it with a new one.
		/// </summary>
		public float[] ChartPlusParam
		{
			get{ return mChartPlusParam; }
			set{ mChartPlusParam = value;}
		}
		public bool ChartPlusParamFlag
		{
			get{ return mChartPlusParamFlag; }
			set{ mChartPlusParamFlag = value;}
		}
		/// <summary>
		/// The steps run in order: build the controls, fill every box with defaults, then overwrite
		/// only the current overlay's boxes from fstatus. Because of this order, overlays that are
		/// not currently selected still show usable defaults.
		/// </summary>
		public DPfCChartPlusMenu(DPfChartFormStatus fstatus)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			textSMAShortTerm.KeyUp		+= new KeyEventHandler(textSMAShortTerm_KeyDown);
			textSMAMiddleTerm.KeyDown	+= new KeyEventHandler(textSMAMiddleTerm_KeyDown);
			textSMALongTerm.KeyDown		+= new KeyEventHandler(textSMALongTerm_KeyDown);


			// SetChartPlusParamSet fills only the selected type's boxes, so every other box keeps
			// the default values written here.
			InitParameterTextBox();

			mChartPlusType = fstatus.ChartPlusParameter.ChartType;
			mChartPlusParam = fstatus.ChartPlusParameter.Item;

			// When no chart interface is present, the volume-distribution controls keep the
			// enabled state set by the designer.
			if (fstatus.ChartInterface != null){

			if (fstatus.ChartInterface.VolumeDist){
				radioVolumeDist.Enabled			= true;
				radioVolumeDistPercent.Enabled	= true;
				radioVolumeDistPrice.Enabled	= true;
				textVolumeDistPercent.Enabled	= true;
				textVolumeDistPrice.Enabled		= true;
				textVolumeDistTerm.Enabled		= true;
				labelVolumeDistTerm.Enabled		= true;
			}
			else{
				radioVolumeDist.Enabled			= false;
				radioVolumeDistPercent.Enabled	= false;
				radioVolumeDistPrice.Enabled	= false;
				textVolumeDistPercent.Enabled	= false;
				textVolumeDistPrice.Enabled		= false;
				textVolumeDistTerm.Enabled		= false;
				labelVolumeDistTerm.Enabled		= false;
			}

			} // fstatus.ChartInterface = !null

			// The radio is checked before the parameters are written. For VOLDIST,
			// SetChartPlusParamSet then sets the enabled state of the sub-boxes last, so its
			// choice overrides the one made by radioVolumeDist_CheckedChanged.
			SetChartPlusRadioCheck(mChartPlusType);
			// Reads parameter slots 0 to 3 without a length check, so fstatus must supply an array
			// of at least that size for the types that use them.
			SetChartPlusParamSet(mChartPlusType,mChartPlusParam);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfCChartPlusMenu));
			this.groupChartPlus = new System.Windows.Forms.GroupBox();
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
			this.groupChartPlus.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.labelEnvelopePercent,
																						 this.labelEnvelopeFreq,
																						 this.labelBollingerSD,
																						 this.labelBollingerFreq,
																						 this.labelSMALong,
																						 this.labelSMAMiddle,
																						 this.labelSMAShort,
																						 this.panelVolumeDist,
																						 this.textEnvelopePercent,
																						 this.textEnvelopeFreq,
																						 this.textBollingerSD,
																						 this.textBollingerFreq,
																						 this.textSMALongTerm,
																						 this.textSMAMiddleTerm,
																						 this.textSMAShortTerm,
																						 this.radioVolumeDist,
																						 this.radioParabolicSystem,
																						 this.radioEnvelope,
																						 this.radioBollingerBand,
																						 this.radioIchimoku,
																						 this.radioSMA,
																						 this.radioChartPlusNone});
			this.groupChartPlus.Location = new System.Drawing.Point(8, 0);
			this.groupChartPlus.Name = "groupChartPlus";
			this.groupChartPlus.Size = new System.Drawing.Size(424, 216);
			this.groupChartPlus.TabIndex = 0;
			this.groupChartPlus.TabStop = false;
			// 
			// labelEnvelopePercent
			// 
			this.labelEnvelopePercent.Location = new System.Drawing.Point(240, 120);
			this.labelEnvelopePercent.Name = "labelEnvelopePercent";
			this.labelEnvelopePercent.Size = new System.Drawing.Size(24, 16);
			this.labelEnvelopePercent.TabIndex = 21;
			this.labelEnvelopePercent.Text = "％";
			// 
			// labelEnvelopeFreq
			// 
			this.labelEnvelopeFreq.Location = new System.Drawing.Point(136, 120);
			this.labelEnvelopeFreq.Name = "labelEnvelopeFreq";
			this.labelEnvelopeFreq.Size = new System.Drawing.Size(32, 16);
			this.labelEnvelopeFreq.TabIndex = 20;
			this.labelEnvelopeFreq.Text = "周期";
			// 
			// labelBollingerSD
			// 
			this.labelBollingerSD.Location = new System.Drawing.Point(240, 96);
			this.labelBollingerSD.Name = "labelBollingerSD";
			this.labelBollingerSD.Size = new System.Drawing.Size(24, 16);
			this.labelBollingerSD.TabIndex = 19;
			this.labelBollingerSD.Text = "σ";
			// 
			// labelBollingerFreq
			// 
			this.labelBollingerFreq.Location = new System.Drawing.Point(136, 96);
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
			this.panelVolumeDist.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.labelVolumeDistTerm,
																						  this.textVolumeDistTerm,
																						  this.textVolumeDistPrice,
																						  this.textVolumeDistPercent,
																						  this.radioVolumeDistPrice,
																						  this.radioVolumeDistPercent});
			this.panelVolumeDist.Enabled = false;
			this.panelVolumeDist.Location = new System.Drawing.Point(160, 160);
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
			this.textEnvelopePercent.Location = new System.Drawing.Point(264, 120);
			this.textEnvelopePercent.MaxLength = 7;
			this.textEnvelopePercent.Name = "textEnvelopePercent";
			this.textEnvelopePercent.Size = new System.Drawing.Size(56, 19);
			this.textEnvelopePercent.TabIndex = 13;
			this.textEnvelopePercent.Text = "5";
			this.textEnvelopePercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textEnvelopePercent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheckP_KeyPress);
			// 
			// textEnvelopeFreq
			// 
			this.textEnvelopeFreq.Enabled = false;
			this.textEnvelopeFreq.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.textEnvelopeFreq.Location = new System.Drawing.Point(168, 120);
			this.textEnvelopeFreq.MaxLength = 3;
			this.textEnvelopeFreq.Name = "textEnvelopeFreq";
			this.textEnvelopeFreq.Size = new System.Drawing.Size(56, 19);
			this.textEnvelopeFreq.TabIndex = 12;
			this.textEnvelopeFreq.Text = "10";
			this.textEnvelopeFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textEnvelopeFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheck_KeyPress);
			// 
			// textBollingerSD
			// 
			this.textBollingerSD.Enabled = false;
			this.textBollingerSD.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.textBollingerSD.Location = new System.Drawing.Point(264, 96);
			this.textBollingerSD.MaxLength = 7;
			this.textBollingerSD.Name = "textBollingerSD";
			this.textBollingerSD.Size = new System.Drawing.Size(56, 19);
			this.textBollingerSD.TabIndex = 11;
			this.textBollingerSD.Text = "5";
			this.textBollingerSD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBollingerSD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheckP_KeyPress);
			// 
			// textBollingerFreq
			// 
			this.textBollingerFreq.Enabled = false;
			this.textBollingerFreq.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.textBollingerFreq.Location = new System.Drawing.Point(168, 96);
			this.textBollingerFreq.MaxLength = 3;
			this.textBollingerFreq.Name = "textBollingerFreq";
			this.textBollingerFreq.Size = new System.Drawing.Size(56, 19);
			this.textBollingerFreq.TabIndex = 10;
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
			this.textSMALongTerm.TabIndex = 8;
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
			this.textSMAMiddleTerm.TabIndex = 9;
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
			this.textSMAShortTerm.TabIndex = 7;
			this.textSMAShortTerm.Text = "15";
			this.textSMAShortTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textSMAShortTerm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheck_KeyPress);
			this.textSMAShortTerm.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textSMAShortTerm_KeyDown);
			// 
			// radioVolumeDist
			// 
			this.radioVolumeDist.Location = new System.Drawing.Point(16, 176);
			this.radioVolumeDist.Name = "radioVolumeDist";
			this.radioVolumeDist.Size = new System.Drawing.Size(136, 24);
			this.radioVolumeDist.TabIndex = 6;
			this.radioVolumeDist.Text = "価格帯別出来高分布";
			this.radioVolumeDist.CheckedChanged += new System.EventHandler(this.radioVolumeDist_CheckedChanged);
			// 
			// radioParabolicSystem
			// 
			this.radioParabolicSystem.Location = new System.Drawing.Point(16, 144);
			this.radioParabolicSystem.Name = "radioParabolicSystem";
			this.radioParabolicSystem.Size = new System.Drawing.Size(120, 24);
			this.radioParabolicSystem.TabIndex = 5;
			this.radioParabolicSystem.Text = "パラボリックシステム";
			// 
			// radioEnvelope
			// 
			this.radioEnvelope.Location = new System.Drawing.Point(16, 120);
			this.radioEnvelope.Name = "radioEnvelope";
			this.radioEnvelope.Size = new System.Drawing.Size(120, 24);
			this.radioEnvelope.TabIndex = 4;
			this.radioEnvelope.Text = "エンベロープ";
			this.radioEnvelope.CheckedChanged += new System.EventHandler(this.radioEnvelope_CheckedChanged);
			// 
			// radioBollingerBand
			// 
			this.radioBollingerBand.Location = new System.Drawing.Point(16, 96);
			this.radioBollingerBand.Name = "radioBollingerBand";
			this.radioBollingerBand.Size = new System.Drawing.Size(120, 24);
			this.radioBollingerBand.TabIndex = 3;
			this.radioBollingerBand.Text = "ボリンジャーバンド";
			this.radioBollingerBand.CheckedChanged += new System.EventHandler(this.radioBollingerBand_CheckedChanged);
			// 
			// radioIchimoku
			// 
			this.radioIchimoku.Location = new System.Drawing.Point(16, 72);
			this.radioIchimoku.Name = "radioIchimoku";
			this.radioIchimoku.Size = new System.Drawing.Size(120, 24);
			this.radioIchimoku.TabIndex = 2;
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
			this.btnInitSetting.Location = new System.Drawing.Point(8, 232);
			this.btnInitSetting.Name = "btnInitSetting";
			this.btnInitSetting.Size = new System.Drawing.Size(168, 24);
			this.btnInitSetting.TabIndex = 1;
			this.btnInitSetting.Text = "初期設定に戻す";
			this.btnInitSetting.Click += new System.EventHandler(this.btnInitSetting_Click);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(240, 232);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(88, 24);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(344, 232);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// DPfCChartPlusMenu
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(440, 263);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.btnOk,
																		  this.btnInitSetting,
																		  this.groupChartPlus});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfCChartPlusMenu";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "チャートプラス選択";
			this.groupChartPlus.ResumeLayout(false);
			this.panelVolumeDist.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected void btnOk_Click(object sender, System.EventArgs e)
		{

			if (CheckParam()){

				// The type must be read before the parameters, because GetChartPlusParam picks
				// which boxes to parse from that type.
				mChartPlusType	 =  GetChartPlus();
				mChartPlusParam  =	GetChartPlusParam(mChartPlusType);
				mChartPlusParamFlag = true;
				// Setting DialogResult to OK closes the modal dialog and returns OK to the
				// ShowDialog caller.
				this.DialogResult = DialogResult.OK;

			}else{
				mChartPlusParamFlag = false;
				// None keeps the dialog open after a failed check, and the flag tells the caller
				// the parameters were not accepted.
				this.DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// The button's DialogResult is already Cancel, so the type and parameters keep the values
		/// they had before the dialog opened.
		/// </summary>
		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Resets the text boxes only; the overlay radio and the percent/price choice for volume
		/// distribution stay as they are.
		/// </summary>
		protected void btnInitSetting_Click(object sender, System.EventArgs e)
		{
			this.InitParameterTextBox();
		}

		#region コントロールイベント

		/// <summary>
		/// 移動平均線ラジオボタン
		/// </summary>
		protected void radioSMA_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each handler mirrors its radio's Checked state onto its own boxes, so leaving an
			// overlay disables its inputs again.
			textSMAShortTerm.Enabled	= radioSMA.Checked;
			textSMAMiddleTerm.Enabled	= radioSMA.Checked;
			textSMALongTerm.Enabled 	= radioSMA.Checked;
		}
		/// <summary>
		/// ボリンジャーバンドラジオボタン
		/// </summary>
		protected void radioBollingerBand_CheckedChanged(object sender, System.EventArgs e)
		{
			textBollingerFreq.Enabled	= radioBollingerBand.Checked;
			textBollingerSD.Enabled 	= radioBollingerBand.Checked;
		}
		/// <summary>
		/// エンベロープラジオボタン
		/// </summary>
		protected void radioEnvelope_CheckedChanged(object sender, System.EventArgs e)
		{
			textEnvelopeFreq.Enabled	= radioEnvelope.Checked;
			textEnvelopePercent.Enabled 	= radioEnvelope.Checked;
		}
		/// <summary>
		/// 価格帯別出来高分布ラジオボタン
		/// </summary>
		protected void radioVolumeDist_CheckedChanged(object sender, System.EventArgs e)
		{
			// This handler is attached to both radioVolumeDist and radioVolumeDistPercent. The
			// price radio has no handler of its own, but switching between percent and price still
			// toggles the percent radio, so this handler runs either way.
			panelVolumeDist.Enabled = radioVolumeDist.Checked;
			// Only the box that matches the chosen mode (percent or price) is editable inside the
			// enabled panel.
			if (radioVolumeDistPercent.Checked) textVolumeDistPercent.Enabled = true;
			else									textVolumeDistPercent.Enabled = false;

			if (radioVolumeDistPrice.Checked)	textVolumeDistPrice.Enabled = true;
			else								textVolumeDistPrice.Enabled = false;
		}

		protected void textSMAShortTerm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) 
		{
		}

		protected void textSMAMiddleTerm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) 
		{
		}

		protected void textSMALongTerm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) 
		{
		}

		/// <summary>
		/// Returns DomesticFlg of the first DPfMainView found among the registered views.
		/// </summary>
		private bool ChkDomestic(){
			DPfMainView view = null;

			foreach( DView obj in DViewContainer.Instance ){
				if( obj is DPfMainView ){
					view = (DPfMainView)obj;
					return view.DomesticFlg;		// メイン画面の扱っている商品が国内店頭
				}//if( obj is DPfMainView )
			}

			// When no DPfMainView is registered, the result defaults to true.
			return true;
		}

		#endregion


		#region 内部メソッド
		/// <summary>
		/// Radios are tested in a fixed order and the first checked one wins. The moving-average
		/// radio maps to VIEW_TYPE.BAR, and if nothing is checked the result is NONE.
		/// </summary>
		protected DConstChartParameter.VIEW_TYPE GetChartPlus() {
			if (radioChartPlusNone.Checked)			return DConstChartParameter.VIEW_TYPE.NONE;
			else if (radioSMA.Checked)				return DConstChartParameter.VIEW_TYPE.BAR;
			else if (radioIchimoku.Checked)			return DConstChartParameter.VIEW_TYPE.ICHIMOKU;
			else if (radioBollingerBand.Checked)	return DConstChartParameter.VIEW_TYPE.BOLLINGER;
			else if (radioEnvelope.Checked)			return DConstChartParameter.VIEW_TYPE.ENVELOPE;
			else if (radioParabolicSystem.Checked)	return DConstChartParameter.VIEW_TYPE.PARABOLIC;
			else if (radioVolumeDist.Checked)		return DConstChartParameter.VIEW_TYPE.VOLDIST;
			else									return DConstChartParameter.VIEW_TYPE.NONE;
		}
		/// <summary>
		/// Every branch returns a new five-float array, and slots that a type does not set stay 0.
		/// </summary>
		protected float[] GetChartPlusParam(DConstChartParameter.VIEW_TYPE chartplustype) {
			switch(chartplustype){
				case DConstChartParameter.VIEW_TYPE.BAR:
				{
					// For BAR, slots 0, 1 and 2 hold the short, middle and long periods. A middle
					// value of 0 means the middle line is unused, because CheckParam writes "0"
					// into an empty middle box before this runs.
					float[] param = new float[5];
					param[0] = (float)Convert.ToDouble( this.textSMAShortTerm.Text);
					param[1] = (float)Convert.ToDouble( this.textSMAMiddleTerm.Text);
					param[2] = (float)Convert.ToDouble( this.textSMALongTerm.Text);
					return param;
				}
				case DConstChartParameter.VIEW_TYPE.BOLLINGER:
				{
					float[] param = new float[5];
					param[0] = (float)Convert.ToDouble( this.textBollingerFreq.Text);
					param[1] = (float)Convert.ToDouble( this.textBollingerSD.Text);
					// For BOLLINGER, slot 2 is always 5 whatever is typed.
					param[2] = 5;
					return param;
				}
				case DConstChartParameter.VIEW_TYPE.ENVELOPE:
				{
					float[] param = new float[5];
					param[0] = (float)Convert.ToDouble( this.textEnvelopeFreq.Text);
					param[1] = (float)Convert.ToDouble( this.textEnvelopePercent.Text);
					return param;
				}
				case DConstChartParameter.VIEW_TYPE.VOLDIST:
				{
					float[] param = new float[5];
					// For VOLDIST, slot 0 encodes the mode: 0 for percent and 1 for price. Slot 1
					// is the percent, slot 2 the price step and slot 3 the term, and both the
					// percent and price values are stored whichever mode is chosen.
					param[0] = (radioVolumeDistPercent.Checked)? 0: 1;
					param[1] = (float)Convert.ToDouble( this.textVolumeDistPercent.Text);
					param[2] = (float)Convert.ToDouble( this.textVolumeDistPrice.Text);
					param[3] = (float)Convert.ToDouble( this.textVolumeDistTerm.Text);
					return param;
				}
				// For Ichimoku and parabolic the array stays all zeros.
				case DConstChartParameter.VIEW_TYPE.ICHIMOKU:
				case DConstChartParameter.VIEW_TYPE.PARABOLIC:
				{
					float[] param = new float[5];
					return param;
				}
				default:{
					float[] param = new float[5];
					return param;
				}
			}
		}
		/// <summary>
		/// Any type without a case, NONE included, checks the "none" radio.
		/// </summary>
		protected void SetChartPlusRadioCheck(DConstChartParameter.VIEW_TYPE chartplustype){
			switch(chartplustype){
				case DConstChartParameter.VIEW_TYPE.BAR:
					radioSMA.Checked = true;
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
		/// This is the inverse of GetChartPlusParam. Types with no case (NONE, ICHIMOKU, PARABOLIC)
		/// leave the boxes untouched.
		/// </summary>
		protected void SetChartPlusParamSet(DConstChartParameter.VIEW_TYPE chartplustype, float[] parameter){
			switch(chartplustype){
				case DConstChartParameter.VIEW_TYPE.BAR:
					textSMAShortTerm.Text  = parameter[0].ToString();
					// A stored middle period of 0 is shown as an empty box. For example,
					// parameter[1] = 0 gives "", and on OK that "" becomes "0" again, so an unused
					// middle line round-trips.
					textSMAMiddleTerm.Text = (parameter[1].ToString() == "0")? "":parameter[1].ToString();
					textSMALongTerm.Text   = parameter[2].ToString();
					break;
				case DConstChartParameter.VIEW_TYPE.BOLLINGER:
					textBollingerFreq.Text = parameter[0].ToString();
					// Decimal settings are shown with two decimals, for example 2 becomes "2.00",
					// which matches the two-place limit that CheckParam enforces.
					textBollingerSD.Text   = parameter[1].ToString("0.00");
					break;
				case DConstChartParameter.VIEW_TYPE.ENVELOPE:
					textEnvelopeFreq.Text    = parameter[0].ToString();
					textEnvelopePercent.Text = parameter[1].ToString("0.00");
					break;
				case DConstChartParameter.VIEW_TYPE.VOLDIST:
					// The mode slot drives both the sub-radio and which of the two boxes is
					// editable; a mode other than 0 or 1 leaves neither checked nor enabled.
					radioVolumeDistPercent.Checked = (parameter[0] == 0);
					textVolumeDistPercent.Enabled  = (parameter[0] == 0);
					radioVolumeDistPrice.Checked   = (parameter[0] == 1);
					textVolumeDistPrice.Enabled    = (parameter[0] == 1);
					textVolumeDistPercent.Text = parameter[1].ToString("0.00");
					textVolumeDistPrice.Text   = parameter[2].ToString("0.00");
					textVolumeDistTerm.Text	   = parameter[3].ToString();
					break;
			}
		}
		/// <summary>
		/// These are the defaults used both at construction and by the reset button.
		/// </summary>
		protected void InitParameterTextBox(){
			textSMAShortTerm.Text	  = "5";			//短期

			textSMAMiddleTerm.Text	  = "";				//中期
			textSMALongTerm.Text	  = "21";			//長期

			textBollingerFreq.Text	  = "21";			//ボリンジャーバンド（期間）
			textBollingerSD.Text	  = "1.00";			//ボリンジャーバンド（偏差）

			textEnvelopeFreq.Text	  = "15";			//エンベロープ（期間）
			textEnvelopePercent.Text  = "3.00";			//エンベロープ（％）

			textVolumeDistPercent.Text = "2.00";		//価格帯別出来高分布（％）
			// The default price step depends on the service type: 0.05 for the FOREX service and
			// 20.00 otherwise.
			if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
			textVolumeDistPrice.Text   = "0.05";			//価格帯別出来高分布（額）
			else
			textVolumeDistPrice.Text   = "20.00";			//価格帯別出来高分布（額）
			textVolumeDistTerm.Text	   = "100";				//期間

		}
		/// <summary>
		/// Checks only the boxes of the selected overlay, in a fixed order. At the first failure it
		/// shows a message and returns false. It focuses an empty box, or selects the whole text of
		/// a box holding a bad value so the user can retype it. It returns true when no
		/// overlay-specific check applies, as for none, Ichimoku and parabolic.
		/// </summary>
		protected bool CheckParam() {

			if (radioSMA.Checked == true){
				if (this.textSMAShortTerm.Text == ""){
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textSMAShortTerm.Focus();
					return false;
				}
				// IsIntegerText is evaluated first, and the || short-circuit means Convert.ToInt32
				// runs only on text made of digits. Values of 0 or 1 are rejected, so the short
				// period must be 2 or more.
				if (!IsIntegerText(this.textSMAShortTerm.Text) || Convert.ToInt32(this.textSMAShortTerm.Text) <= 1) {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textSMAShortTerm.SelectionStart  = 0;
					textSMAShortTerm.SelectionLength = textSMAShortTerm.Text.Trim().Length;
					return false;
				}
				if (this.textSMALongTerm.Text == ""){
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textSMALongTerm.Focus();
					return false;
				}
				if (Convert.ToInt32(this.textSMALongTerm.Text) <= 1) {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textSMALongTerm.SelectionStart  = 0;
					textSMALongTerm.SelectionLength = textSMALongTerm.Text.Trim().Length;
					return false;
				}
				// This step changes the form's state: an empty middle box is rewritten as "0" so
				// that the following conversion and GetChartPlusParam both see 0, meaning unused.
				if (this.textSMAMiddleTerm.Text == "")textSMAMiddleTerm.Text = "0" ;
				// Middle accepts 0 (unused) or 2 and above, so only the value 1 is rejected here.
				// For example, "1" fails, while "" and "3" pass.
				if (Convert.ToInt32(this.textSMAMiddleTerm.Text) !=0 && Convert.ToInt32(this.textSMAMiddleTerm.Text) <= 1) {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textSMAMiddleTerm.SelectionStart  = 0;
					textSMAMiddleTerm.SelectionLength = textSMAMiddleTerm.Text.Trim().Length;
					return false;
				}
			}

			if (radioBollingerBand.Checked == true){
				if (this.textBollingerFreq.Text == "") {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textBollingerFreq.Focus();
					return false;
				}
				if (Convert.ToInt32(this.textBollingerFreq.Text) <= 1) {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textBollingerFreq.SelectionStart  = 0;
					textBollingerFreq.SelectionLength = textBollingerFreq.Text.Trim().Length;
					return false;
				}
				if (this.textBollingerSD.Text == "") {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textBollingerSD.Focus();
					return false;
				}
				// The standard deviation must be above zero. The message asks for 0.01 or more,
				// and the two-decimal check that follows makes 0.01 the smallest positive value
				// that passes.
				if (this.textBollingerSD.Text != "" && Convert.ToDouble(this.textBollingerSD.Text) <= 0) {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textBollingerSD.SelectionStart  = 0;
					textBollingerSD.SelectionLength = textBollingerSD.Text.Trim().Length;
					return false;
				}
				// Rejects a third decimal digit or any character other than digits and a single
				// point; for example, "2.125" fails.
				if (!this.IsDecimalPplaces(this.textBollingerSD.Text.Trim(),this.textBollingerSD.Text.Trim().Length)){
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n小数点2位までが有効です。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textBollingerSD.SelectionStart  = 0;
					textBollingerSD.SelectionLength = textBollingerSD.Text.Trim().Length;
					return false;
				}
			}

			if (radioEnvelope.Checked == true){
				if (this.textEnvelopeFreq.Text == "") {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textEnvelopeFreq.Focus();
					return false;
				}
				if (Convert.ToInt32(this.textEnvelopeFreq.Text) <= 1) {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n2以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textEnvelopeFreq.SelectionStart  = 0;
					textEnvelopeFreq.SelectionLength = textEnvelopeFreq.Text.Trim().Length;
					return false;
				}
				if (this.textEnvelopePercent.Text == "") {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textEnvelopePercent.Focus();
					return false;
				}
				if (this.textEnvelopePercent.Text != "" && Convert.ToDouble(this.textEnvelopePercent.Text) <= 0) {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textEnvelopePercent.SelectionStart  = 0;
					textEnvelopePercent.SelectionLength = textEnvelopePercent.Text.Trim().Length;
					return false;
				}
				if (!this.IsDecimalPplaces(this.textEnvelopePercent.Text.Trim(),this.textEnvelopePercent.Text.Trim().Length)){
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n小数点2位までが有効です。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textEnvelopePercent.SelectionStart  = 0;
					textEnvelopePercent.SelectionLength = textEnvelopePercent.Text.Trim().Length;
					return false;
				}
			}

			// For volume distribution, the empty and two-decimal checks apply to both percent and
			// price boxes whatever the mode. The above-zero check applies only to the box that is
			// currently enabled.
			if (radioVolumeDist.Checked == true){
				if (this.textVolumeDistPercent.Text == "") {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textVolumeDistPercent.Focus();
					return false;
				}
				if (this.textVolumeDistPercent.Enabled == true && this.textVolumeDistPercent.Text != "" && Convert.ToDouble(this.textVolumeDistPercent.Text) <= 0) {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textVolumeDistPercent.SelectionStart  = 0;
					textVolumeDistPercent.SelectionLength = textVolumeDistPercent.Text.Trim().Length;
					return false;
				}
				if (!this.IsDecimalPplaces(this.textVolumeDistPercent.Text.Trim(),this.textVolumeDistPercent.Text.Trim().Length)){
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n小数点2位までが有効です。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textVolumeDistPercent.SelectionStart  = 0;
					textVolumeDistPercent.SelectionLength = textVolumeDistPercent.Text.Trim().Length;
					return false;
				}
				if (this.textVolumeDistPrice.Text == "") {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textVolumeDistPrice.Focus();
					return false;
				}
				if (this.textVolumeDistPrice.Enabled == true && this.textVolumeDistPrice.Text != "" && Convert.ToDouble(this.textVolumeDistPrice.Text) <= 0) {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n0.01以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textVolumeDistPrice.SelectionStart  = 0;
					textVolumeDistPrice.SelectionLength = textVolumeDistPrice.Text.Trim().Length;
					return false;
				}
				if (!this.IsDecimalPplaces(this.textVolumeDistPrice.Text.Trim(),this.textVolumeDistPrice.Text.Trim().Length)){
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n小数点2位までが有効です。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textVolumeDistPrice.SelectionStart  = 0;
					textVolumeDistPrice.SelectionLength = textVolumeDistPrice.Text.Trim().Length;
					return false;
				}
				if (this.textVolumeDistTerm.Text == "") {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n1以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textVolumeDistTerm.Focus();
					return false;
				}
				// The term must be a whole number of 1 or more, unlike the periods above, which
				// need 2 or more.
				if (Convert.ToInt32(this.textVolumeDistTerm.Text) <= 0) {
					DialogResult dr = DPfSystemStatus.Instance.ShowMessage(
						"チャートプラス:\n1以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					textVolumeDistTerm.SelectionStart  = 0;
					textVolumeDistTerm.SelectionLength = textVolumeDistTerm.Text.Trim().Length;
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Cancels every typed character except the digits 0 to 9 and the ASCII backspace (0x08),
		/// so integer boxes cannot receive a sign or a point from the keyboard.
		/// </summary>
		private void textCheck_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			e.Handled = true;
			if ((e.KeyChar >= '0' && e.KeyChar <= '9' ) || e.KeyChar == 0x08 ) {
				e.Handled = false;
			}
		}

		/// <summary>
		/// Used by the decimal boxes. It allows the same digits and backspace as
		/// textCheck_KeyPress, plus one decimal point under the conditions below.
		/// </summary>
		private void textCheckP_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			e.Handled = true;
			if ((e.KeyChar >= '0' && e.KeyChar <= '9' ) || e.KeyChar == 0x08 ) {
				e.Handled = false;
			}
			// A point is accepted only if the box tied to the checked overlay has no point yet and
			// its caret is not at position 0, so input such as ".5" cannot be typed. The test
			// looks at those specific boxes rather than at the sender.
			if (e.KeyChar == '.'){
				if (radioBollingerBand.Checked &&
					this.textBollingerSD.Text.IndexOf(".") == -1 &&
					this.textBollingerSD.SelectionStart > 0)
					e.Handled = false;
				if (radioEnvelope.Checked &&
					this.textEnvelopePercent.Text.IndexOf(".") == -1 &&
					this.textEnvelopePercent.SelectionStart > 0)
					e.Handled = false;
				if (radioVolumeDist.Checked && this.textVolumeDistPercent.Enabled &&
					this.textVolumeDistPercent.Text.IndexOf(".") == -1 &&
					this.textVolumeDistPercent.SelectionStart > 0)
					e.Handled = false;
				if (radioVolumeDist.Checked && this.textVolumeDistPrice.Enabled &&
					this.textVolumeDistPrice.Text.IndexOf(".") == -1 &&
					this.textVolumeDistPrice.SelectionStart > 0)
					e.Handled = false;
			}
		}

		/// <summary>
		/// Accepts only digits, at least one after trimming.
		/// </summary>
		private bool IsIntegerText(string s){
			// Surrounding whitespace is ignored, so " 12 " passes, but an inner space or a sign
			// such as "-3" fails.
			string t = s.Trim();
			if (t.Length == 0) return false;
			for ( int i = 0; i < t.Length; i++ ){
				if (t[i] < '0' || t[i] > '9') return false;
			}
			return true;
		}

		/// <summary>
		/// Scans the first len characters of s. Any character other than a digit or '.' fails, a
		/// second '.' fails, and more than two digits after the point fail. An empty string passes
		/// because the loop never runs.
		/// </summary>
		private bool IsDecimalPplaces(string s,int len){
			bool foundPoint = false;
			int prcsnCount = 0;
			for ( int i = 0; i < len; i++ ){
				if( !Char.IsDigit(s, i)){
					if (s[i].ToString() != "."){
						return false;
					}else if (foundPoint){
						return false;
					}
					foundPoint = true;
				}else if (foundPoint){
					prcsnCount++;
					// Worked trace for "1.234": '1' is a digit before any point, '.' sets
					// foundPoint, '2' and '3' bring the count to 2, and '4' makes it 3, so the
					// method returns false.
					if (prcsnCount > 2) return false;	// 小数点位以下が3以上
				}
			}
			return true;

		}
		#endregion

	}
}
