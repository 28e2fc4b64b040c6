/*
 * Runs a fixed-size modal dialog in which the user picks a stock or contract in the embedded
 * chartMenu control, picks a non-time-series view type (PANDF_PRICE, PANDF_RATIO or NEWPRICE) with
 * its numeric parameters and a term, and can limit the data to a date period. The constructor
 * fills the controls either from a DPfChartUnSequenceFormStatus or from defaults chosen by service
 * type, both through Reset. btnOK_Click validates the input through CheckParam and
 * CheckDisplayPriodDate and copies the chartMenu selection and the parsed text boxes into private
 * fields, which callers read through the read-only properties after the dialog closes. Whenever
 * the chartMenu selection changes, ChangeDisplayPriod refills the period boxes from the selected
 * stock's data range, but only while the period check box is ticked.
 */
namespace Dorriren.Profit
{
	using Dorriren.Core;
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Timers;
	using System.Resources;

	/// <summary>
	/// DPfCUnSequenceListMenu の概要の説明です。
	/// </summary>
	public class DPfCUnSequenceListMenu : System.Windows.Forms.Form
	{
		/// <summary>
		/// Defaults to NONTIME_TICK. Reset sets it from a status object, and btnOK_Click sets it
		/// from whichever radio button is checked.
		/// </summary>
		public Dorriren.Core.DConstChartParameter.VIEW_TYPE UnSequenceViewType
		{
			get
			{
				return this.mUnSequenceViewType;
			}
			set
			{
				this.mUnSequenceViewType = value;
			}
		}
		/// <summary>
		/// StockCode, StockName, TradeType, DistributionPrice, ContractMonth and ContractType are
		/// copied from chartMenu on every OK click, before validation runs, so they change even
		/// when the dialog stays open.
		/// </summary>
		public string StockCode
		{
			get
			{
				return this.mStockCode;
			}
		}
		public string StockName
		{
			get
			{
				return this.mStockName;
			}
		}
		public string TradeType
		{
			get
			{
				return this.mTradeType;
			}
		}

		public double DistributionPrice
		{
			get
			{
				return this.mDistributionPrice;
			}
		}

		public string ContractMonth
		{
			get
			{
				return this.mContractMonth;
			}
		}

		public Dorriren.Core.DConstChartParameter.CONTRACT_TYPE ContractType
		{
			get
			{
				return this.mContractType;
			}
		}

		/// <summary>
		/// This and the other chart parameters stay 0 until an OK click passes CheckParam. After
		/// that, each keeps its previous value when its box is empty.
		/// </summary>
		public short PFPriceChangeFrame
		{
			get
			{
				return this.mPFPriceChangeFrame;
			}
		}

		public float PFPriceChangePrice
		{
			get
			{
				return this.mPFPriceChangePrice;
			}
		}

		public short PFRatioChangeFrame
		{
			get
			{
				return this.mPFRatioChangeFrame;
			}
		}

		public float PFRatioChangePercent
		{
			get
			{
				return this.mPFRatioChangePercent;
			}
		}

		public short NewPriceCount
		{
			get
			{
				return this.mNewPriceCount;
			}
		}

		/// <summary>
		/// Filled from txtPeriod, which CheckParam limits to 1 through 5.
		/// </summary>
		public short NonTimeChartTerm
		{
			get
			{
				return this.mNonTimeChartTerm;
			}
		}

		/// <summary>
		/// DisplayPriodMode, DisplayPriodStart and DisplayPriodEnd are updated by btnOK_Click
		/// whenever the date check passes. Start and end hold "yyyy/MM/dd" text, or the 1900/01/01
		/// and 3000/12/31 sentinels when a box shows the placeholder.
		/// </summary>
		public bool DisplayPriodMode
		{
			get
			{
				return this.mDisplayPriodMode;
			}
		}

		public string DisplayPriodStart
		{
			get
			{
				return this.mDisplayPriodStart;
			}
		}

		public string DisplayPriodEnd
		{
			get
			{
				return this.mDisplayPriodEnd;
			}
		}

		/// <summary>
		/// Returns null only when chartMenu is null. InitializeComponent creates chartMenu, so a
		/// constructed form returns the chartMenu's interface.
		/// </summary>
		public DChartInterface ChartInterface
		{
			get
			{
				if (this.chartMenu != null)
				{
					return this.chartMenu.ChartInterface;
				}

				return null;
			}
		}

		private Dorriren.Core.DConstChartParameter.VIEW_TYPE mUnSequenceViewType = Dorriren.Core.DConstChartParameter.VIEW_TYPE.NONTIME_TICK;

		private string mStockCode = "";
		private string mStockName = "";
		private string mTradeType = "";
		private double mDistributionPrice = 0;
		private string mContractMonth;
		private Dorriren.Core.DConstChartParameter.CONTRACT_TYPE mContractType;
		private short mPFPriceChangeFrame = 0;
		private float mPFPriceChangePrice = 0;
		private short mPFRatioChangeFrame = 0;
		private float mPFRatioChangePercent = 0;
		private short mNewPriceCount = 0;
		private short mNonTimeChartTerm = 0;

		private bool mDisplayPriodMode;
		private string mDisplayPriodStart;
		private string mDisplayPriodEnd;
		/// <summary>
		/// START and END mark an open bound in stored values and in GetDisplayPriodDateList
		/// results. DEF is the placeholder text shown in the boxes for the same meaning.
		/// ChangeDisplayPriod and btnOK_Click translate between the two forms.
		/// </summary>
		private const string DISPLAY_PRIOD_START = "1900/01/01";
		private const string DISPLAY_PRIOD_END = "3000/12/31";
		private const string DISPLAY_PRIOD_DEF = "----/--/--";
		private string mStockCode4DisplayPriod;
		private string mContractMonth4DisplayPriod;
		private Dorriren.Core.DConstChartParameter.CONTRACT_TYPE mContractType4DisplayPriod;


		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.TextBox txtPeriod;
		private System.Windows.Forms.TextBox txtNewPrice1;
		private System.Windows.Forms.TextBox txtPercent2;
		private System.Windows.Forms.TextBox txtPercent1;
		private System.Windows.Forms.TextBox txtPrice2;
		private System.Windows.Forms.TextBox txtPrice1;
		private System.Windows.Forms.RadioButton optNewPrice;
		private System.Windows.Forms.RadioButton optPercent;
		private System.Windows.Forms.RadioButton optPrice;
		private DPfChartListMenuControl chartMenu;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtDisplayPriodEnd;
		private System.Windows.Forms.TextBox txtDisplayPriodStart;
		private System.Windows.Forms.CheckBox chkDisplayPriod;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// A null fstatus gives a new DChartInterface and default parameters. Otherwise the dialog
		/// is seeded from the status. InitializeComponent must run first because every later step
		/// touches controls it creates.
		/// </summary>
		public DPfCUnSequenceListMenu(DPfChartUnSequenceFormStatus fstatus)
		{
			DChartInterface ci;

			if (fstatus == null)
			{
				ci = new DChartInterface();
			}
			else
			{
				ci = fstatus.ChartInterface;
			}
			

			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// InitializeEvent is subscribed before chartMenu.Initialize and SetUpMenu run, so any
			// selection events those calls raise reach the handlers below.
			this.InitializeEvent();

			// KeyDownの設定
			this.txtPrice1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPrice1_KeyDown);

			// Tests bit 2 of UserLevel_1. For example, 6 & 4 = 4, and 4 >> 2 = 1, so the term box
			// and its labels are hidden. The hidden box keeps the text Reset gives it, and
			// CheckParam still validates it.
			if ((((DPfSystemStatus)DSystemStatus.Instance).UserLevel_1 & 4) >> 2 == 1)
			{
				this.txtPeriod.Visible = false;
				this.label8.Visible = false;
				this.label6.Visible = false;
				this.label7.Visible = false;
			}

			
			// The designer already checks optPrice, so its CheckedChanged handler may not fire
			// here. The box enablement is therefore set directly.
			this.optPrice.Checked = true;
			this.txtPrice1.Enabled = true;
			this.txtPrice2.Enabled = true;
			this.txtPercent1.Enabled = false;
			this.txtPercent2.Enabled = false;
			this.txtNewPrice1.Enabled = false;
			
			// Replaces the designer's "YYYY/MM/DD" text with the placeholder that
			// CheckDisplayPriodDate and btnOK_Click recognise.
			this.txtDisplayPriodStart.Text = DISPLAY_PRIOD_DEF;
			this.txtDisplayPriodEnd.Text = DISPLAY_PRIOD_DEF;

			chartMenu.Initialize(ci);
			if (fstatus != null)
			{
				this.Reset(fstatus);
				chartMenu.SetUpMenu(fstatus.SearchCode, fstatus.ContractMonth, fstatus.ContractType);
				this.mDisplayPriodMode = fstatus.DisplayPriodMode;
				// Changing Checked from false to true fires chkDisplayPriod_CheckedChanged. That
				// handler fills the date boxes from the stock's data range before the stored
				// period is considered below.
				this.chkDisplayPriod.Checked = fstatus.DisplayPriodMode;
				
				if (fstatus.DisplayPriodMode)  //データ期間指定
				{
					this.mDisplayPriodStart = fstatus.DisplayPriodStart;
					this.mDisplayPriodEnd = fstatus.DisplayPriodEnd;

					// Both bounds must differ from the sentinels. If only one bound was stored,
					// the boxes keep what ChangeDisplayPriod put in them. The slashes are removed
					// before DFormatDateTime.ToDate, and the result is shown with the "yyyy/M/d"
					// pattern, which has no leading zeros.
					if(fstatus.DisplayPriodStart != DISPLAY_PRIOD_START
						&& fstatus.DisplayPriodEnd != DISPLAY_PRIOD_END)
					{
						this.txtDisplayPriodStart.Text = Dorriren.Core.DFormatDateTime.ToString(Dorriren.Core.DFormatDateTime.ToDate(fstatus.DisplayPriodStart.Replace("/","")), "yyyy/M/d");
						this.txtDisplayPriodEnd.Text = Dorriren.Core.DFormatDateTime.ToString(Dorriren.Core.DFormatDateTime.ToDate(fstatus.DisplayPriodEnd.Replace("/","")), "yyyy/M/d");
					}
				}
			}
			else
			{
				this.Reset(null);
			}

			chartMenu.InitEndFlg = true;


		}

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(DPfCUnSequenceListMenu));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnReset = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtPeriod = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtNewPrice1 = new System.Windows.Forms.TextBox();
			this.txtPercent2 = new System.Windows.Forms.TextBox();
			this.txtPercent1 = new System.Windows.Forms.TextBox();
			this.txtPrice2 = new System.Windows.Forms.TextBox();
			this.txtPrice1 = new System.Windows.Forms.TextBox();
			this.optNewPrice = new System.Windows.Forms.RadioButton();
			this.optPercent = new System.Windows.Forms.RadioButton();
			this.optPrice = new System.Windows.Forms.RadioButton();
			this.chartMenu = new DPfChartListMenuControl();
			this.label9 = new System.Windows.Forms.Label();
			this.txtDisplayPriodEnd = new System.Windows.Forms.TextBox();
			this.txtDisplayPriodStart = new System.Windows.Forms.TextBox();
			this.chkDisplayPriod = new System.Windows.Forms.CheckBox();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(484, 304);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(380, 304);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.label9,
                                                                                    this.txtDisplayPriodEnd,
                                                                                    this.txtDisplayPriodStart,
                                                                                    this.chkDisplayPriod,
                                                                                    this.btnReset,
                                                                                    this.groupBox1,
                                                                                    this.txtPeriod,
                                                                                    this.label8,
                                                                                    this.label7,
                                                                                    this.label6,
                                                                                    this.label5,
                                                                                    this.label4,
                                                                                    this.label3,
                                                                                    this.label2,
                                                                                    this.label1,
                                                                                    this.txtNewPrice1,
                                                                                    this.txtPercent2,
                                                                                    this.txtPercent1,
                                                                                    this.txtPrice2,
                                                                                    this.txtPrice1,
                                                                                    this.optNewPrice,
                                                                                    this.optPercent,
                                                                                    this.optPrice});
			this.groupBox3.Location = new System.Drawing.Point(260, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(304, 280);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "非時系列チャートの表示形式";
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(176, 192);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(120, 24);
			this.btnReset.TabIndex = 6;
			this.btnReset.Text = "初期設定に戻す";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(68, 144);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(280, 4);
			this.groupBox1.TabIndex = 21;
			this.groupBox1.TabStop = false;
			// 
			// txtPeriod
			// 
			this.txtPeriod.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtPeriod.Location = new System.Drawing.Point(192, 160);
			this.txtPeriod.MaxLength = 1;
			this.txtPeriod.Name = "txtPeriod";
			this.txtPeriod.Size = new System.Drawing.Size(96, 19);
			this.txtPeriod.TabIndex = 5;
			this.txtPeriod.Text = "";
			this.txtPeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(136, 160);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(48, 16);
			this.label8.TabIndex = 19;
			this.label8.Text = "日数";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 176);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(112, 16);
			this.label7.TabIndex = 18;
			this.label7.Text = "（ティックのみ有効）";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 160);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(112, 16);
			this.label6.TabIndex = 17;
			this.label6.Text = "期間限定";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(136, 112);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 16);
			this.label5.TabIndex = 16;
			this.label5.Text = "本数";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(136, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 15;
			this.label4.Text = "転換％";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(136, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 14;
			this.label3.Text = "転換枠";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(136, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 13;
			this.label2.Text = "転換額";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(136, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "転換枠";
			// 
			// txtNewPrice1
			// 
			this.txtNewPrice1.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtNewPrice1.Location = new System.Drawing.Point(192, 112);
			this.txtNewPrice1.MaxLength = 3;
			this.txtNewPrice1.Name = "txtNewPrice1";
			this.txtNewPrice1.Size = new System.Drawing.Size(96, 19);
			this.txtNewPrice1.TabIndex = 3;
			this.txtNewPrice1.Text = "";
			this.txtNewPrice1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
			// 
			// txtPercent2
			// 
			this.txtPercent2.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtPercent2.Location = new System.Drawing.Point(192, 88);
			this.txtPercent2.MaxLength = 7;
			this.txtPercent2.Name = "txtPercent2";
			this.txtPercent2.Size = new System.Drawing.Size(96, 19);
			this.txtPercent2.TabIndex = 4;
			this.txtPercent2.Text = "";
			this.txtPercent2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPercent2_KeyPress);
			// 
			// txtPercent1
			// 
			this.txtPercent1.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtPercent1.Location = new System.Drawing.Point(192, 64);
			this.txtPercent1.MaxLength = 3;
			this.txtPercent1.Name = "txtPercent1";
			this.txtPercent1.Size = new System.Drawing.Size(96, 19);
			this.txtPercent1.TabIndex = 3;
			this.txtPercent1.Text = "";
			this.txtPercent1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
			// 
			// txtPrice2
			// 
			this.txtPrice2.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtPrice2.Location = new System.Drawing.Point(192, 40);
			this.txtPrice2.MaxLength = 7;
			this.txtPrice2.Name = "txtPrice2";
			this.txtPrice2.Size = new System.Drawing.Size(96, 19);
			this.txtPrice2.TabIndex = 4;
			this.txtPrice2.Text = "";
			this.txtPrice2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrice2_KeyPress);
			// 
			// txtPrice1
			// 
			this.txtPrice1.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtPrice1.Location = new System.Drawing.Point(192, 16);
			this.txtPrice1.MaxLength = 3;
			this.txtPrice1.Name = "txtPrice1";
			this.txtPrice1.Size = new System.Drawing.Size(96, 19);
			this.txtPrice1.TabIndex = 3;
			this.txtPrice1.Text = "";
			this.txtPrice1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
			// 
			// optNewPrice
			// 
			this.optNewPrice.Location = new System.Drawing.Point(16, 112);
			this.optNewPrice.Name = "optNewPrice";
			this.optNewPrice.Size = new System.Drawing.Size(80, 16);
			this.optNewPrice.TabIndex = 2;
			this.optNewPrice.TabStop = true;
			this.optNewPrice.Text = "新値足";
			this.optNewPrice.CheckedChanged += new System.EventHandler(this.optNewPrice_CheckedChanged);
			// 
			// optPercent
			// 
			this.optPercent.Location = new System.Drawing.Point(16, 64);
			this.optPercent.Name = "optPercent";
			this.optPercent.Size = new System.Drawing.Size(88, 16);
			this.optPercent.TabIndex = 1;
			this.optPercent.TabStop = true;
			this.optPercent.Text = "Ｐ＆F（％）";
			this.optPercent.CheckedChanged += new System.EventHandler(this.optPercent_CheckedChanged);
			// 
			// optPrice
			// 
			this.optPrice.Checked = true;
			this.optPrice.Location = new System.Drawing.Point(16, 16);
			this.optPrice.Name = "optPrice";
			this.optPrice.Size = new System.Drawing.Size(96, 16);
			this.optPrice.TabIndex = 0;
			this.optPrice.TabStop = true;
			this.optPrice.Text = "Ｐ＆F（額）";
			this.optPrice.CheckedChanged += new System.EventHandler(this.optPrice_CheckedChanged);
			// 
			// chartMenu
			// 
			this.chartMenu.CmbMarket = true;
			this.chartMenu.GrpCon = true;
			this.chartMenu.GrpContractMonthOnly = false;
			this.chartMenu.Location = new System.Drawing.Point(8, 8);
			this.chartMenu.LstMenu = true;
			this.chartMenu.Name = "chartMenu";
			this.chartMenu.Size = new System.Drawing.Size(240, 320);
			this.chartMenu.StockListMode = Dorriren.Core.DStockListMake.STKLISTMODE.STK_ALLSTKLIST;
			this.chartMenu.TabIndex = 0;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(96, 248);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(16, 16);
			this.label9.TabIndex = 25;
			this.label9.Text = "～";
			// 
			// txtDisplayPriodEnd
			// 
			this.txtDisplayPriodEnd.Enabled = false;
			this.txtDisplayPriodEnd.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtDisplayPriodEnd.Location = new System.Drawing.Point(120, 248);
			this.txtDisplayPriodEnd.Name = "txtDisplayPriodEnd";
			this.txtDisplayPriodEnd.Size = new System.Drawing.Size(80, 19);
			this.txtDisplayPriodEnd.TabIndex = 24;
			this.txtDisplayPriodEnd.Text = "YYYY/MM/DD";
			this.txtDisplayPriodEnd.MaxLength = 10;
			this.txtDisplayPriodEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisplayPriodStart_KeyPress);
			// 
			// txtDisplayPriodStart
			// 
			this.txtDisplayPriodStart.Enabled = false;
			this.txtDisplayPriodStart.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtDisplayPriodStart.Location = new System.Drawing.Point(16, 248);
			this.txtDisplayPriodStart.Name = "txtDisplayPriodStart";
			this.txtDisplayPriodStart.Size = new System.Drawing.Size(80, 19);
			this.txtDisplayPriodStart.TabIndex = 23;
			this.txtDisplayPriodStart.Text = "YYYY/MM/DD";
			this.txtDisplayPriodStart.MaxLength = 10;
			this.txtDisplayPriodStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisplayPriodStart_KeyPress);
			// 
			// chkDisplayPriod
			// 
			this.chkDisplayPriod.Location = new System.Drawing.Point(16, 224);
			this.chkDisplayPriod.Name = "chkDisplayPriod";
			this.chkDisplayPriod.Size = new System.Drawing.Size(80, 24);
			this.chkDisplayPriod.TabIndex = 22;
			this.chkDisplayPriod.Text = "データ期間";
			this.chkDisplayPriod.CheckedChanged += new System.EventHandler(this.chkDisplayPriod_CheckedChanged);
			// 
			// DPfCUnSequenceListMenu
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(574, 335);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.chartMenu,
                                                                          this.groupBox3,
                                                                          this.btnCancel,
                                                                          this.btnOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfCUnSequenceListMenu";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "非時系列チャート選択画面";
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// イベントを初期化する(画面の表示はここでしない)
		/// </summary>
		private void InitializeEvent()
		{
			// Only the market handler does more than call ChangeDisplayPriod. It also enables or
			// disables OK depending on whether the list has entries.
			chartMenu.CmbMarketSelectedIndexChanged +=  new DPfChartListMenuControl.CmbMarketSelectedIndexChangedEventHandler(chartMenu_CmbMarketSelectedIndexChanged);
			chartMenu.lstMenuSelectedIndexChanged   +=  new DPfChartListMenuControl.LstMenuSelectedIndexChangedEventHandler(chartMenu_LstMenuSelectedIndexChanged);
			chartMenu.RdoConCheckedChanged          +=  new DPfChartListMenuControl.RdoConCheckedChangedEventHandler(chartMenu_RdoConCheckedChanged);
			chartMenu.RdoFarCheckedChanged          +=  new DPfChartListMenuControl.RdoFarCheckedChangedEventHandler(chartMenu_RdoFarCheckedChanged);
			chartMenu.RdoNearCheckedChanged         +=  new DPfChartListMenuControl.RdoNearCheckedChangedEventHandler(chartMenu_RdoNearCheckedChanged);
			chartMenu.CmbConTextChanged             +=  new DPfChartListMenuControl.CmbConTextChangedEventHandler(chartMenu_CmbConTextChanged);
		}

		/// <summary>
		/// CheckedChanged fires for both the button being cleared and the one being set. The
		/// Checked test lets only the newly selected button act. Disabled boxes keep their text,
		/// and btnOK_Click still converts it.
		/// </summary>
		private void optPrice_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sender is RadioButton && ((RadioButton)sender).Checked)
			{
				this.txtPrice1.Enabled = true;
				this.txtPrice2.Enabled = true;
				this.txtPercent1.Enabled = false;
				this.txtPercent2.Enabled = false;
				this.txtNewPrice1.Enabled = false;
			}
		}

		private void optPercent_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sender is RadioButton && ((RadioButton)sender).Checked)
			{
				this.txtPrice1.Enabled = false;
				this.txtPrice2.Enabled = false;
				this.txtPercent1.Enabled = true;
				this.txtPercent2.Enabled = true;
				this.txtNewPrice1.Enabled = false;
			}
		}

		private void optNewPrice_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sender is RadioButton && ((RadioButton)sender).Checked)
			{
				this.txtPrice1.Enabled = false;
				this.txtPrice2.Enabled = false;
				this.txtPercent1.Enabled = false;
				this.txtPercent2.Enabled = false;
				this.txtNewPrice1.Enabled = true;
			}
		}

		/// <summary>
		/// Restores the hard-coded defaults, not the values from the status object passed to the
		/// constructor.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			Reset(null);
		}

		/// <summary>
		/// btnOK has no designer DialogResult, so the form closes only when this handler leaves
		/// DialogResult at OK. Setting None keeps the dialog open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (this.optPrice.Checked)
			{
				this.mUnSequenceViewType = Dorriren.Core.DConstChartParameter.VIEW_TYPE.PANDF_PRICE;
			}
			else if (this.optPercent.Checked)
			{
				this.mUnSequenceViewType = Dorriren.Core.DConstChartParameter.VIEW_TYPE.PANDF_RATIO;
			}
			else
			{
				this.mUnSequenceViewType = Dorriren.Core.DConstChartParameter.VIEW_TYPE.NEWPRICE;
			}

			this.mStockCode = chartMenu.StockCode;
			this.mStockName = chartMenu.StockName;

			this.mDistributionPrice = chartMenu.DistributionPrice;
			this.mTradeType		 = chartMenu.TradeType;
			this.mContractType	 = chartMenu.ContractType;
			this.mContractMonth  = chartMenu.ContractMonth;
			//================================
			//= 国内先物または限月ありの場合、 =
			//= チャートボタンの状態を変更する =
			//================================
			
			DialogResult result = DialogResult.None;
			// Because && short-circuits, CheckParam runs only when a stock code and a contract
			// month are present. Without them, no warning is shown and the dialog simply stays
			// open.
			if (this.mContractMonth != "" && this.mStockCode != "" && CheckParam())
			{
				result = DialogResult.OK;
				// All six boxes are converted, not only those of the selected chart type; an empty
				// box keeps its previous value. Reset fills every box, while CheckParam validates only the
				// selected group and the term.
				this.mPFPriceChangeFrame = this.txtPrice1.Text == "" ? this.mPFPriceChangeFrame : System.Convert.ToInt16(this.txtPrice1.Text);
				this.mPFPriceChangePrice = this.txtPrice2.Text == "" ? this.mPFPriceChangePrice : System.Convert.ToSingle(this.txtPrice2.Text);
				this.mPFRatioChangeFrame = this.txtPercent1.Text == "" ? this.mPFRatioChangeFrame : System.Convert.ToInt16(this.txtPercent1.Text);
				this.mPFRatioChangePercent = this.txtPercent2.Text == "" ? this.mPFRatioChangePercent : System.Convert.ToSingle(this.txtPercent2.Text);
				this.mNewPriceCount = this.txtNewPrice1.Text == "" ? this.mNewPriceCount : System.Convert.ToInt16(this.txtNewPrice1.Text);
				// No empty-text guard is needed here, because CheckParam has already required a
				// value from 1 to 5.
				this.mNonTimeChartTerm = System.Convert.ToInt16(this.txtPeriod.Text);
			}
			else
			{
				// None keeps the dialog open after a failed check; OK is set only when the date
				// check below passes as well.
				this.DialogResult = DialogResult.None;
			}
			
			// This check runs even after CheckParam failed, so a second warning can appear. The
			// period fields are also updated in that case, while result stays None.
			if(CheckDisplayPriodDate() == true)
			{
				this.mDisplayPriodMode = chkDisplayPriod.Checked;

				// The placeholder maps back to the open-bound sentinel. Otherwise the text has
				// been normalised by CheckDisplayPriodDate. For example, a typed "20200305"
				// becomes "2020/03/05" in the box and is stored as "2020/03/05".
				if(this.txtDisplayPriodStart.Text.Trim() == DISPLAY_PRIOD_DEF)
				{
					this.mDisplayPriodStart = DISPLAY_PRIOD_START;
				}
				else
				{
					this.mDisplayPriodStart = Dorriren.Core.DFormatDateTime.ToString(DateTime.Parse(this.txtDisplayPriodStart.Text.Trim()), "yyyy/MM/dd");
				}

				if(this.txtDisplayPriodEnd.Text.Trim() == DISPLAY_PRIOD_DEF)
				{
					this.mDisplayPriodEnd = DISPLAY_PRIOD_END;
				}
				else
				{
					this.mDisplayPriodEnd = Dorriren.Core.DFormatDateTime.ToString(DateTime.Parse(this.txtDisplayPriodEnd.Text.Trim()), "yyyy/MM/dd");				
				}
				this.DialogResult = result;
			}
			else
			{
				this.DialogResult = DialogResult.None;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// 何もしない
		}

		/// <summary>
		/// Setting a radio button's Checked property fires its CheckedChanged handler, which also
		/// sets which boxes are enabled. The status branch writes the decimal values with two
		/// places, so 10 becomes "10.00". The period boxes and chartMenu are not touched.
		/// </summary>
		private void Reset(DPfChartUnSequenceFormStatus fstatus)
		{
			if (fstatus != null)
			{
				this.txtPrice1.Text = fstatus.PFPriceChangeFrame.ToString();
				this.txtPrice2.Text = fstatus.PFPriceChangePrice.ToString("0.00");
				this.txtPercent1.Text = fstatus.PFRatioChangeFrame.ToString();
				this.txtPercent2.Text = fstatus.PFRatioChangePercent.ToString("0.00");
				this.txtNewPrice1.Text = fstatus.NewPriceCount.ToString();
				this.txtPeriod.Text = fstatus.NonTimeChartTerm.ToString();

				this.mUnSequenceViewType = fstatus.UnSequenceViewType;
				if (this.mUnSequenceViewType == Dorriren.Core.DConstChartParameter.VIEW_TYPE.PANDF_PRICE)
				{
					this.optPrice.Checked = true;
				}
				else if (this.mUnSequenceViewType == Dorriren.Core.DConstChartParameter.VIEW_TYPE.PANDF_RATIO)
				{
					this.optPercent.Checked = true;
				}
				else
				{
					this.optNewPrice.Checked = true;
				}
			}
			else
			{
				// The forex defaults differ only in the price unit: "0.20" instead of "10.00".
				if ( ((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
				{
					this.txtPrice1.Text = "3";
					this.txtPrice2.Text = "0.20";
					this.txtPercent1.Text = "3";
					this.txtPercent2.Text = "3.00";
					this.txtNewPrice1.Text = "3";
					this.txtPeriod.Text = "2";
				}
				else
				{
					this.txtPrice1.Text = "3";
					this.txtPrice2.Text = "10.00";
					this.txtPercent1.Text = "3";
					this.txtPercent2.Text = "3.00";
					this.txtNewPrice1.Text = "3";
					this.txtPeriod.Text = "2";
				}
				 
				this.optPrice.Checked = true;
			}
		}


		/// <summary>
		/// Validates only the group of the selected radio button, then always validates the term.
		/// It stops at the first failure, shows a warning, focuses the box and selects its text for
		/// most checks, and returns false.
		/// </summary>
		protected bool CheckParam()
		{
			#region "Ｐ＆Ｆ（額）"

			if (this.optPrice.Checked)
			{
				//値幅
				if (this.txtPrice1.Text == "")
				{
					DialogResult dlgres;
					dlgres = DSystemStatus.Instance.ShowMessage(this.Text + ":\n1以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtPrice1.Focus();
					return false;
				}
				else if (System.Convert.ToInt32(this.txtPrice1.Text) <= 0)
				{
					DialogResult dlgres;
					dlgres = DSystemStatus.Instance.ShowMessage(this.Text + ":\n1以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtPrice1.Focus();
					this.txtPrice1.SelectionStart = 0;
					this.txtPrice1.SelectionLength = this.txtPrice1.Text.Trim().Length;
					return false;
				}

				//単位
				if (this.txtPrice2.Text == "")
				{
					DialogResult dlgres;
					dlgres = DSystemStatus.Instance.ShowMessage(this.Text + ":\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtPrice2.Focus();
					return false;
				}
				else if (this.txtPrice2.Text != "" && System.Convert.ToDouble(this.txtPrice2.Text) <= 0)
				{
					DialogResult dlgres;
					dlgres = DSystemStatus.Instance.ShowMessage(this.Text + ":\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtPrice2.Focus();
					this.txtPrice2.SelectionStart = 0;
					this.txtPrice2.SelectionLength = this.txtPrice2.Text.Trim().Length;
					return false;
				}
				else if (!IsDecimalPplaces(this.txtPrice2.Text.Trim(), this.txtPrice2.Text.Trim().Length))
				{
					DialogResult dlgres;
					dlgres = DSystemStatus.Instance.ShowMessage(this.Text + ":\n小数点2位までが有効です。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtPrice2.Focus();
					this.txtPrice2.SelectionStart = 0;
					this.txtPrice2.SelectionLength = this.txtPrice2.Text.Trim().Length;
					return false;
				}
			}
			#endregion

			#region "Ｐ＆Ｆ（％）"
			
			if (this.optPercent.Checked)
			{	
				//値幅
				if (this.txtPercent1.Text == "")
				{
					DialogResult dlgres;
					dlgres = DSystemStatus.Instance.ShowMessage(this.Text + ":\n1以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtPercent1.Focus();
					return false;
				}
				else if (System.Convert.ToInt32(this.txtPercent1.Text) <= 0)   
				{
					DialogResult dlgres;
					dlgres = DSystemStatus.Instance.ShowMessage(this.Text + ":\n1以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtPercent1.Focus();
					this.txtPercent1.SelectionStart = 0;
					this.txtPercent1.SelectionLength = this.txtPercent1.Text.Trim().Length;
					return false;
				}

				//単位
				if (this.txtPercent2.Text == "")
				{
					DialogResult dlgres;
					dlgres = DSystemStatus.Instance.ShowMessage(this.Text + ":\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtPercent2.Focus();
					return false;
				}
				else if (this.txtPercent2.Text != "" && System.Convert.ToDouble(this.txtPercent2.Text) <= 0)
				{
					DialogResult dlgres;
					dlgres = DSystemStatus.Instance.ShowMessage(this.Text + ":\n0.01以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtPercent2.Focus();
					this.txtPercent2.SelectionStart = 0;
					this.txtPercent2.SelectionLength = this.txtPercent2.Text.Trim().Length;
					return false;
				}
				else if (!IsDecimalPplaces(this.txtPercent2.Text.Trim(), this.txtPercent2.Text.Trim().Length))
				{
					DialogResult dlgres;
					dlgres = DSystemStatus.Instance.ShowMessage(this.Text + ":\n小数点2位までが有効です。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtPercent2.Focus();
					this.txtPercent2.SelectionStart = 0;
					this.txtPercent2.SelectionLength = this.txtPercent2.Text.Trim().Length;
					return false;
				}
			}
			#endregion
			
			#region "新値足"
			if (this.optNewPrice.Checked)
			{
				//本数
				if (this.txtNewPrice1.Text == "")
				{
					DialogResult dlgres;
					dlgres = DSystemStatus.Instance.ShowMessage(this.Text + ":\n1以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtNewPrice1.Focus();
					return false;
				}
				else
				{
					if (System.Convert.ToInt32(this.txtNewPrice1.Text) <= 0)
					{
						DialogResult dlgres;
						dlgres = DSystemStatus.Instance.ShowMessage(this.Text + ":\n1以上の値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						this.txtNewPrice1.Focus();
						this.txtNewPrice1.SelectionStart = 0;
						this.txtNewPrice1.SelectionLength = this.txtNewPrice1.Text.Trim().Length;
						return false;
					}
				}
			}
			#endregion

			#region "期間"
			// The term is checked for every view type and must be a value from 1 through 5.
			if (this.txtPeriod.Text == "")
			{
				DialogResult dlgres;
				dlgres = DSystemStatus.Instance.ShowMessage(this.Text + ":\n1～5までの値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtPeriod.Focus();
				return false;
			}
			
			if(System.Convert.ToInt32(this.txtPeriod.Text) <= 0 || System.Convert.ToInt32(this.txtPeriod.Text) > 5)
			{
				DialogResult dlgres;
				dlgres = DSystemStatus.Instance.ShowMessage(this.Text + ":\n1～5までの値を入力して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtPeriod.Focus();
				this.txtPeriod.SelectionStart = 0;
				this.txtPeriod.SelectionLength = this.txtPeriod.Text.Trim().Length;
				return false;
			}
			#endregion

			return true;
		}

		/// <summary>
		/// Accepts strings of digits containing at most one '.'. For example, "1.2.3" fails at the
		/// second period and a lone "." fails, but "5." passes. An empty string returns false.
		/// </summary>
		protected bool IsNumeric(string wk)
		{
			char[] wk1;
			int prd = 0;

			if(wk == "")
				return false;

			wk1 = wk.ToCharArray();
			for (int i = 0;i < (wk1.GetUpperBound(0) + 1);i++)
			{
				if (wk1[i] == '.')   //ピリオドの個数とチェック
				{
					prd = prd + 1;
					if (prd > 1)
						return false;

					if (wk1.GetUpperBound(0) == 0)  //ピリオドのみの入力の場合
						return false;
				}

                //どちらか一方のみ対象
                if (wk1[i] < '0' || wk1[i] > '9')
				{
					if (wk1[i] != '.')
						return false;					
				}
			}

			return true;
		}

        private void txtPrice1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }
        
		/// <summary>
		/// Shared by txtPrice1, txtPercent1, txtNewPrice1 and txtPeriod. Every key is swallowed
		/// except ASCII digits and backspace (8), so full-width digits are refused too.
		/// </summary>
		private void txt_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//全角を完全に無効に
			e.Handled = true;
			if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == 8)
			{
				e.Handled = false;
			}
		}

		/// <summary>
		/// Also accepts one '.' when the text has none yet and the caret is past position 0. So
		/// "5.25" can be typed, but a leading "." cannot. Because the existing-dot test looks at
		/// the whole text, a selected dot cannot be replaced by typing a new one.
		/// </summary>
		private void txtPercent2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//全角を完全に無効に
			e.Handled = true;
			if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == 8)
			{
				e.Handled = false;
			}
			else
			{//半角小数
				if (e.KeyChar == '.'  
					&& this.txtPercent2.Text.IndexOf(".") == -1 
					&& this.txtPercent2.SelectionStart > 0 )
				{  
					e.Handled = false;
				}
			}


		}

		/// <summary>
		/// Same rule as txtPercent2_KeyPress, applied to txtPrice2.
		/// </summary>
		private void txtPrice2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//全角を完全に無効に
			e.Handled = true;
			if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == 8)
			{
				e.Handled = false;
			}
			else
			{
				if (e.KeyChar == '.' 
					&& this.txtPrice2.Text.IndexOf(".") == -1 
					&& this.txtPrice2.SelectionStart > 0)
				{
					e.Handled = false;
				}
			}
		}


		/// <summary>
		/// Scans the first len characters. Any non-digit other than a single '.' fails, as does
		/// more than two digits after the dot. For example, "3.00" passes, while "3.005" and "3..0"
		/// fail. A length of 0 returns true.
		/// </summary>
		private bool IsDecimalPplaces(string s, int len)
		{
			bool dpFlg = false;		//小数点
			int dpPlace = 0;		//小数桁数

			for (int j = 0; j < len; j++)
			{
				if (!char.IsDigit(s, j))
				{
					if (s[j].ToString() != "." || dpFlg == true)
					{
						return false;
					}
					else
					{
						dpFlg = true;
					}
				}
				else
				{
					if (dpFlg == true)
					{
						dpPlace++;
						if (dpPlace > 2)
						{
							return false;
						}
					}
				}
			}
			return true;
		}
		#region データ期間指定対応

		/// <summary>
		/// Does nothing while the period box is unticked. Otherwise it asks DStockListMaker for the
		/// current selection's start and end dates at indexes 0 and 1, and shows the placeholder
		/// wherever the result is an open-bound sentinel.
		/// </summary>
		private void ChangeDisplayPriod()
		{
			if(this.chkDisplayPriod.Checked == false)
			{
				return;
			}

			this.mStockCode4DisplayPriod = this.chartMenu.StockCode;
			this.mContractMonth4DisplayPriod = this.chartMenu.ContractMonth;
			this.mContractType4DisplayPriod = this.chartMenu.ContractType;

			//銘柄データから開始日と終了日を取得する
			DStockListMaker maker = new DStockListMaker();
			string[] displayPriodDateList = maker.GetDisplayPriodDateList(chartMenu.StockCode
				, chartMenu.ContractMonth, chartMenu.ContractType);

			if(displayPriodDateList[0] == DISPLAY_PRIOD_START)
			{
				this.txtDisplayPriodStart.Text = DISPLAY_PRIOD_DEF;
			}
			else
			{
				this.txtDisplayPriodStart.Text = displayPriodDateList[0];
			}

			if(displayPriodDateList[1] == DISPLAY_PRIOD_END)
			{
				this.txtDisplayPriodEnd.Text = DISPLAY_PRIOD_DEF;
			}
			else
			{
				this.txtDisplayPriodEnd.Text = displayPriodDateList[1];
			}
		}



		/// <summary>
		/// Ticking fills the boxes before enabling them. Unticking puts the placeholders back,
		/// which btnOK_Click then stores as the open-bound sentinels.
		/// </summary>
		private void chkDisplayPriod_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.chkDisplayPriod.Checked == true)
			{
				ChangeDisplayPriod();

				this.txtDisplayPriodStart.Enabled = true;
				this.txtDisplayPriodEnd.Enabled = true;
			}
			else
			{
				this.txtDisplayPriodStart.Text = DISPLAY_PRIOD_DEF;
				this.txtDisplayPriodEnd.Text = DISPLAY_PRIOD_DEF;
				this.txtDisplayPriodStart.Enabled = false;
				this.txtDisplayPriodEnd.Enabled = false;
			}
		}

		/// <summary>
		/// The type test limits only the OK enablement to chartMenu senders. The period boxes are
		/// refreshed for any sender.
		/// </summary>
		private void chartMenu_CmbMarketSelectedIndexChanged(object sender, EventArgs e)
		{
			//データ数がないときには、OKを押せないように設定と表示。
			if (sender is DPfChartListMenuControl)
			{
				DPfChartListMenuControl ctrl = (DPfChartListMenuControl)sender;

				if(ctrl.LstMenuCount == 0)
				{
					this.btnOK.Enabled = false;
				}
				else
				{
					this.btnOK.Enabled = true;
				}
			}
			ChangeDisplayPriod();
		}

		private void chartMenu_LstMenuSelectedIndexChanged(object sender, EventArgs e)
		{
			ChangeDisplayPriod();
		}

		private void chartMenu_RdoConCheckedChanged(object sender, EventArgs e)
		{
			ChangeDisplayPriod();
		}

		private void chartMenu_RdoFarCheckedChanged(object sender, EventArgs e)
		{
			ChangeDisplayPriod();
		}

		private void chartMenu_RdoNearCheckedChanged(object sender, EventArgs e)
		{
			ChangeDisplayPriod();
		}

		private void chartMenu_CmbConTextChanged(object sender, EventArgs e)
		{
			ChangeDisplayPriod();
		}

		/// <summary>
		/// Shared by both date boxes. Only digits, '/' and backspace pass, and MaxLength 10 fits
		/// "yyyy/MM/dd".
		/// </summary>
		private void txtDisplayPriodStart_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//半角数値と/のみ入力可能
			e.Handled = true;
			if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == '/' || e.KeyChar == 8)
			{
				e.Handled = false;
			}
		}

		/// <summary>
		/// Passes when the period is unticked or both boxes show the placeholder. Otherwise each
		/// bound must satisfy IsDate. A single placeholder fails, because "----/--/--" contains a
		/// slash and cannot be parsed. On success, the normalised text is written back into the
		/// boxes, and btnOK_Click relies on that text when it parses them.
		/// </summary>
		private bool CheckDisplayPriodDate()
		{
			//データ期間設定しない場合
			if(this.chkDisplayPriod.Checked == false
				|| ( this.txtDisplayPriodStart.Text.Trim() == DISPLAY_PRIOD_DEF && this.txtDisplayPriodEnd.Text.Trim() == DISPLAY_PRIOD_DEF ))
			{
				return true;
			}

			string dispPriodStart = this.txtDisplayPriodStart.Text.Trim();
			string dispPriodEnd = this.txtDisplayPriodEnd.Text.Trim();
			if(dispPriodStart.Length == 0 || !IsDate(dispPriodStart))
			{
				DialogResult rtn;
				rtn = DSystemStatus.Instance.ShowMessage("銘柄選択:\n表示開始日の入力が正しくありません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtDisplayPriodStart.Focus();
				// Resets the wait cursor so the user can correct the box.
				Cursor.Current = Cursors.Default;
				this.txtDisplayPriodStart.SelectionStart = 0;
				this.txtDisplayPriodStart.SelectionLength = this.txtDisplayPriodStart.Text.Trim().Length;
				return false;
			}

			if(dispPriodEnd.Length == 0 || !IsDate(dispPriodEnd)) 
			{
				DialogResult rtn;
				rtn = DSystemStatus.Instance.ShowMessage("銘柄選択:\n表示終了日の入力が正しくありません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtDisplayPriodEnd.Focus();
				Cursor.Current = Cursors.Default;
				this.txtDisplayPriodEnd.SelectionStart = 0;
				this.txtDisplayPriodEnd.SelectionLength = this.txtDisplayPriodEnd.Text.Trim().Length;
				return false;
			}

			// Without a slash past the first character, the non-digits are dropped as IsDate
			// does, and IsDate has confirmed exactly eight digits. So "20200305" becomes "2020/03/05".
			if (dispPriodStart.IndexOf("/") <= 0)
			{
				dispPriodStart = System.Text.RegularExpressions.Regex.Replace(dispPriodStart, "[^0-9]", "");
				dispPriodStart = dispPriodStart.Substring(0, 4) +"/"+ dispPriodStart.Substring(4, 2) +"/"+ dispPriodStart.Substring(6, 2);
			}
			
			if (dispPriodEnd.IndexOf("/") <= 0)
			{
				dispPriodEnd = System.Text.RegularExpressions.Regex.Replace(dispPriodEnd, "[^0-9]", "");
				dispPriodEnd = dispPriodEnd.Substring(0, 4) +"/"+ dispPriodEnd.Substring(4, 2) +"/"+ dispPriodEnd.Substring(6, 2);	   
			}

			// A start date equal to the end date passes. Only a start date later than the end date
			// is rejected.
			if(DateTime.Parse(dispPriodStart) > DateTime.Parse(dispPriodEnd))
			{
				DialogResult rtn;
				rtn = DSystemStatus.Instance.ShowMessage("銘柄選択:\n表示開始日は表示終了日以前の日付を指定して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtDisplayPriodStart.Focus();
				Cursor.Current = Cursors.Default;
				this.txtDisplayPriodStart.SelectionStart = 0;
				this.txtDisplayPriodStart.SelectionLength = this.txtDisplayPriodStart.Text.Trim().Length;
				return false;
			}
			
			this.txtDisplayPriodStart.Text = dispPriodStart;
			this.txtDisplayPriodEnd.Text = dispPriodEnd;   
			return true;
		}

		/// <summary>
		/// Text with no slash, or with one at index 0, is reduced to its digits. It must then have
		/// exactly eight digits and is rebuilt as yyyy/MM/dd, so "20200230" becomes "2020/02/30",
		/// fails to parse and returns false. Text with a slash later on goes straight to
		/// DateTime.Parse under the current culture. Dates before 1900/01/01 are rejected.
		/// </summary>
		private bool IsDate(string Date)
		{
			char[] wk1;
			string dDate = "";
			wk1 = Date.ToCharArray();

			if( Date.IndexOf("/") <= 0 )
			{
				for (int i = 0; i < (wk1.GetUpperBound(0)+1); i++)
				{
					if (wk1[i] >= '0' && wk1[i] <= '9')
					{
						dDate = dDate + wk1[i];
					}
				}

				if(dDate.Length != 8)
					return false;

				Date = dDate.Substring(0, 4) + "/";
				Date = Date + dDate.Substring(4, 2) + "/";
				Date = Date + dDate.Substring(6, 2);
			}

			try 
			{
				DateTime wk = DateTime.Parse(Date);
				DateTime dstart = Convert.ToDateTime(DISPLAY_PRIOD_START);

				if(wk < dstart)
				{
					return false;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}
		#endregion
	}
}
