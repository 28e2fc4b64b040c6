/*
 * Dialog that lets the user pick two instruments for a spread chart, a display style and an
 * optional data period. The constructor either starts from new DChartInterface objects or loads a
 * saved DPfChartSayaFormStatus into the two DPfChartListMenuControl panels, the style radio
 * buttons, the period boxes and the magnifications. While the dialog is open, panel events enable
 * or disable the candle style and the OK button, and refill the period boxes from the first
 * instrument. Pressing OK copies both selections into fields and validates them and the period
 * text. It sets DialogResult.OK only when every check passes, and the caller then reads the
 * results through the read-only properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	//
	// 概要: サヤチャート選択画面
	//
	public class DPfCSayaListMenu : System.Windows.Forms.Form
	{

		//
		// 概要:   DatePickerにおいての開始日選択のMinDate値[DISPLAY_PRIOD_START]、終了日選択のMaxDate値[DISPLAY_PRIOD_END]
		//

		private const string DISPLAY_PRIOD_START = "1900/01/01";
		/// <summary>
		/// These two dates act as open bounds: a period stored as START or END means no limit on
		/// that side. ChangeDisplayPriod and the OK handler translate them to and from the
		/// placeholder.
		/// </summary>
		private const string DISPLAY_PRIOD_END = "3000/12/31";
		/// <summary>
		/// Placeholder shown in an unset period box; a box holding it is treated as unset rather
		/// than parsed as a date.
		/// </summary>
		private const string DISPLAY_PRIOD_DEF = "----/--/--";

		#region メンバ変数の宣言

		//
		// 概要:   サヤで使用するメンバー変数。                         
		//             名称等の意味はChartInterfaceクラス内と同じ。  
		//

		private string mContractMonth1 = "";
		/// <summary>
		/// Contract month and type of each side are filled only by the OK handler from saya1Menu
		/// and saya2Menu; until then they keep these defaults.
		/// </summary>
		private DConstChartParameter.CONTRACT_TYPE mContractType1 = DConstChartParameter.CONTRACT_TYPE.NONE;

		private string mContractMonth2 = "";
		private DConstChartParameter.CONTRACT_TYPE mContractType2 = DConstChartParameter.CONTRACT_TYPE.NONE;

		//
		// 概要:   表示データ期間の指定に使用するメンバー変数。
		//             mDisplayPriodMode - 表示データ期間が指定されているかどうかのフラグ。
		//             mDisplayPriodStart - データのスタート日。
		//             mDisplayPriodEnd - データの最終日。
		//

		private bool mDisplayPriodMode = false;
		/// <summary>
		/// Set by the OK handler in yyyy/MM/dd form, or to an open-bound constant when the box
		/// shows the placeholder.
		/// </summary>
		private string mDisplayPriodStart = "";
		private string mDisplayPriodEnd = "";
		/// <summary>
		/// Snapshot of the first panel's selection, taken each time ChangeDisplayPriod looks up a
		/// period.
		/// </summary>
		private string mStockCode4DisplayPriod = "";
		private string mContractMonth4DisplayPriod = "";
		private DConstChartParameter.CONTRACT_TYPE mContractType4DisplayPriod = DConstChartParameter.CONTRACT_TYPE.NONE;
		#endregion

		#region 呼び出し側で直接使用しないメンバ変数

		//
		// 概要:   サヤ画面を新規作成したときか既存のサヤ画面を再表示するかの判定に使用するメンバー変数。
		//             mStockCode1は呼び出し側で直接設定できない。 
		//             その為ChartInterfaceクラス内との名称統一はしない。
		//

		private DChartInterface mChartInterface = null;				// 株式1だったり株式2だったり先物1だったり先物2だったり近、限、先、指定に応じてメンバー変数が切り替わる
		private DChartInterface mChartInterface2 = null;			// 株式は、サヤ/株２の場合選択株式2を指す、先物はないので、株式2につかう
		/// <summary>
		/// Starts as the candle style; the constructor replaces it from a saved status, and the OK
		/// handler replaces it from the checked radio button.
		/// </summary>
		private DConstChartParameter.VIEW_TYPE mSayaViewType = DConstChartParameter.VIEW_TYPE.SAYA_CANDLE;
		private string mStockCode1 = "";
		private string mStockName1 = "";
		private string mTradeType1 = "";
		private double mDistributionPrice1 = 0;
		private string mStockCode2 = "";
		private string mStockName2 = "";
		private string mTradeType2 = "";
		private double mDistributionPrice2 = 0;

		//
		// 概要:   倍率情報
		//
		private double mMagnification1 = 1.0;
		private double mMagnification2 = 1.0;
		#endregion

		#region コンポーネントデザイナコード

		//
		// 概要:   コンポーネント デザイナ変数
		//

        private System.ComponentModel.Container components = null;

		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton optSayaTwo;
		private System.Windows.Forms.RadioButton optSayaSame;
		private System.Windows.Forms.RadioButton optSayaCandle;
		private System.Windows.Forms.RadioButton optSayaSameBar;
		private DPfChartListMenuControl saya1Menu;
		private DPfChartListMenuControl saya2Menu;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtDisplayPriodEnd;
		private System.Windows.Forms.TextBox txtDisplayPriodStart;
		private System.Windows.Forms.CheckBox chkDisplayPriod;

		//
		// 概要:   使用されているすべてのリソースをクリーンアップします。
		//
		protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
		}

		//
		// 概要:   デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		//         コード エディタで変更しないでください。
		//
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfCSayaListMenu));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtDisplayPriodEnd = new System.Windows.Forms.TextBox();
			this.txtDisplayPriodStart = new System.Windows.Forms.TextBox();
			this.chkDisplayPriod = new System.Windows.Forms.CheckBox();
			this.optSayaSameBar = new System.Windows.Forms.RadioButton();
			this.optSayaTwo = new System.Windows.Forms.RadioButton();
			this.optSayaSame = new System.Windows.Forms.RadioButton();
			this.optSayaCandle = new System.Windows.Forms.RadioButton();
			this.saya1Menu = new DPfChartListMenuControl();
			this.saya2Menu = new DPfChartListMenuControl();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(504, 325);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 24);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.button1_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(608, 325);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.txtDisplayPriodEnd);
			this.groupBox3.Controls.Add(this.txtDisplayPriodStart);
			this.groupBox3.Controls.Add(this.chkDisplayPriod);
			this.groupBox3.Controls.Add(this.optSayaSameBar);
			this.groupBox3.Controls.Add(this.optSayaTwo);
			this.groupBox3.Controls.Add(this.optSayaSame);
			this.groupBox3.Controls.Add(this.optSayaCandle);
			this.groupBox3.Location = new System.Drawing.Point(488, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(200, 224);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "サヤチャートの表示形式";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(88, 192);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "～";
			// 
			// txtDisplayPriodEnd
			// 
			this.txtDisplayPriodEnd.Enabled = false;
			this.txtDisplayPriodEnd.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtDisplayPriodEnd.Location = new System.Drawing.Point(112, 192);
			this.txtDisplayPriodEnd.Name = "txtDisplayPriodEnd";
			this.txtDisplayPriodEnd.Size = new System.Drawing.Size(80, 19);
			this.txtDisplayPriodEnd.TabIndex = 9;
			this.txtDisplayPriodEnd.Text = "YYYY/MM/DD";
			this.txtDisplayPriodEnd.MaxLength = 10;
			this.txtDisplayPriodEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisplayPriodStart_KeyPress);
			// 
			// txtDisplayPriodStart
			// 
			this.txtDisplayPriodStart.Enabled = false;
			this.txtDisplayPriodStart.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtDisplayPriodStart.Location = new System.Drawing.Point(8, 192);
			this.txtDisplayPriodStart.Name = "txtDisplayPriodStart";
			this.txtDisplayPriodStart.Size = new System.Drawing.Size(80, 19);
			this.txtDisplayPriodStart.TabIndex = 8;
			this.txtDisplayPriodStart.Text = "YYYY/MM/DD";
			this.txtDisplayPriodStart.MaxLength = 10;
			this.txtDisplayPriodStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisplayPriodStart_KeyPress);
			// 
			// chkDisplayPriod
			// 
			this.chkDisplayPriod.Location = new System.Drawing.Point(8, 168);
			this.chkDisplayPriod.Name = "chkDisplayPriod";
			this.chkDisplayPriod.Size = new System.Drawing.Size(80, 24);
			this.chkDisplayPriod.TabIndex = 7;
			this.chkDisplayPriod.Text = "データ期間";
			this.chkDisplayPriod.CheckedChanged += new System.EventHandler(this.chkDisplayPriod_CheckedChanged);
			// 
			// optSayaSameBar
			// 
			this.optSayaSameBar.Location = new System.Drawing.Point(16, 88);
			this.optSayaSameBar.Name = "optSayaSameBar";
			this.optSayaSameBar.Size = new System.Drawing.Size(176, 16);
			this.optSayaSameBar.TabIndex = 3;
			this.optSayaSameBar.Text = "2銘柄同時表示＋サヤ棒グラフ";
			// 
			// optSayaTwo
			// 
			this.optSayaTwo.Location = new System.Drawing.Point(16, 64);
			this.optSayaTwo.Name = "optSayaTwo";
			this.optSayaTwo.Size = new System.Drawing.Size(176, 16);
			this.optSayaTwo.TabIndex = 2;
			this.optSayaTwo.Text = "2銘柄上下表示";
			// 
			// optSayaSame
			// 
			this.optSayaSame.Location = new System.Drawing.Point(16, 40);
			this.optSayaSame.Name = "optSayaSame";
			this.optSayaSame.Size = new System.Drawing.Size(176, 16);
			this.optSayaSame.TabIndex = 1;
			this.optSayaSame.Text = "2銘柄同時表示";
			// 
			// optSayaCandle
			// 
			this.optSayaCandle.Checked = true;
			this.optSayaCandle.Location = new System.Drawing.Point(16, 16);
			this.optSayaCandle.Name = "optSayaCandle";
			this.optSayaCandle.Size = new System.Drawing.Size(168, 16);
			this.optSayaCandle.TabIndex = 0;
			this.optSayaCandle.TabStop = true;
			this.optSayaCandle.Text = "サヤの値でローソク足を描画";
			// 
			// saya1Menu
			// 
			this.saya1Menu.CmbMarket = true;
			this.saya1Menu.GrpCon = true;
			this.saya1Menu.GrpContractMonthOnly = false;
			this.saya1Menu.Location = new System.Drawing.Point(8, 8);
			this.saya1Menu.LstMenu = true;
			this.saya1Menu.Name = "saya1Menu";
			this.saya1Menu.Size = new System.Drawing.Size(230, 347);
			this.saya1Menu.StockListMode = 0;
			this.saya1Menu.TabIndex = 0;
			this.saya1Menu.lstMenuSelectedIndexChanged += new DPfChartListMenuControl.LstMenuSelectedIndexChangedEventHandler(this.saya1Menu_LstMenuSelectedIndexChanged);
			this.saya1Menu.CmbMarketSelectedIndexChanged += new DPfChartListMenuControl.CmbMarketSelectedIndexChangedEventHandler(this.saya1Menu_CmbMarketSelectedIndexChanged);
			this.saya1Menu.RdoConCheckedChanged += new DPfChartListMenuControl.RdoConCheckedChangedEventHandler(this.saya1Menu_RdoConCheckedChanged);
			this.saya1Menu.RdoNearCheckedChanged += new DPfChartListMenuControl.RdoNearCheckedChangedEventHandler(this.saya1Menu_RdoNearCheckedChanged);
			this.saya1Menu.RdoFarCheckedChanged += new DPfChartListMenuControl.RdoFarCheckedChangedEventHandler(this.saya1Menu_RdoFarCheckedChanged);
			// 
			// saya2Menu
			// 
			this.saya2Menu.CmbMarket = true;
			this.saya2Menu.GrpCon = true;
			this.saya2Menu.GrpContractMonthOnly = false;
			this.saya2Menu.Location = new System.Drawing.Point(248, 8);
			this.saya2Menu.LstMenu = true;
			this.saya2Menu.Name = "saya2Menu";
			this.saya2Menu.Size = new System.Drawing.Size(230, 347);
			this.saya2Menu.StockListMode = 0;
			this.saya2Menu.TabIndex = 1;
			this.saya2Menu.RdoConCheckedChanged += new DPfChartListMenuControl.RdoConCheckedChangedEventHandler(this.saya2Menu_RdoConCheckedChanged);
			this.saya2Menu.RdoNearCheckedChanged += new DPfChartListMenuControl.RdoNearCheckedChangedEventHandler(this.saya2Menu_RdoNearCheckedChanged);
			this.saya2Menu.RdoFarCheckedChanged += new DPfChartListMenuControl.RdoFarCheckedChangedEventHandler(this.saya2Menu_RdoFarCheckedChanged);
			this.saya2Menu.CmbMarketSelectedIndexChanged += new DPfChartListMenuControl.CmbMarketSelectedIndexChangedEventHandler(this.saya2Menu_CmbMarketSelectedIndexChanged);
			// 
			// DPfCSayaListMenu
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(698, 362);
			this.Controls.Add(this.saya2Menu);
			this.Controls.Add(this.saya1Menu);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfCSayaListMenu";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "サヤチャート銘柄選択";
			this.Load += new System.EventHandler(this.PfCSayaListMenu_Load);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region サヤで使用するプロパティ

		//
		// 概要:   表示すべき形態を返すプロパティ。
		//

		public DConstChartParameter.VIEW_TYPE SayaViewType
		{
			get{ return mSayaViewType; }
			set{ mSayaViewType = value; }
		}

		//
		// 概要:   メンバー変数を返すプロパティ。
		//         名称等の意味はChartInterfaceクラスを参照。
		//

		public string StockCode1
		{
			// These getters return what the last OK press copied from the panels; before any OK
			// they hold the empty defaults.
			get{ return mStockCode1; }
		}
		public string StockName1
		{
			get{ return mStockName1; }
		}
		public string TradeType1
		{
			get{ return mTradeType1; }
		}
		public double DistributionPrice1
		{
			get{ return mDistributionPrice1; }
		}
		public string ContractMonth1
		{
			get{ return mContractMonth1; }
		}
		public DConstChartParameter.CONTRACT_TYPE ContractType1
		{
			get{ return mContractType1; }
		}
		public string StockCode2
		{
			get{ return mStockCode2; }
		}
		public string StockName2
		{
			get{ return mStockName2; }
		}
		public string TradeType2
		{
			get{ return mTradeType2; }
		}
		public double DistributionPrice2
		{
			get{ return mDistributionPrice2; }
		}
		public string ContractMonth2
		{
			get{ return mContractMonth2; }
		}
		public DConstChartParameter.CONTRACT_TYPE ContractType2
		{
			get{ return mContractType2; }
		}

		//
		// 概要:   表示データ期間
		//

		public bool DisplayPriodMode
		{
			get{ return mDisplayPriodMode;}
		}
		public string DisplayPriodStart
		{
			get{ return mDisplayPriodStart;}
		}
		public string DisplayPriodEnd
		{
			get{ return mDisplayPriodEnd;}
		}

		//
		// 概要:   保存されているDChartInterfaceクラスのインスタンスを返す。
		//

		public DChartInterface ChartInterface
		{
			// Either a new instance or the one taken from the saved status; the OK handler updates
			// its aShi before returning.
			get{ return mChartInterface; }
		}

		public DChartInterface ChartInterface2
		{
			get{ return mChartInterface2; }
		}

		//
		// 概要:   倍率の値を返す。
		//

		public double Magnification1
		{
			get{ return mMagnification1; }
		}
		public double Magnification2
		{
			get{ return mMagnification2; }
		}
		#endregion

		//
		// 概要:   引数でDPfChartSayaFormStatusクラスのインスタンスを受け取って呼び出せるコンストラクタ
		//      :   渡されたのが既存銘柄(nullでない)ならメニューに反映
		//

		public DPfCSayaListMenu(DPfChartSayaFormStatus fstatus)
		{

			//
			// 概要:   渡された情報がnullでないのならメンバー変数を更新呼び出し側のDChartInterfaceを保管する。
			//

			if(fstatus == null)
			{
				// Without a saved status both panels start from new chart interfaces; with one,
				// they work on the instances held by the status.
				mChartInterface		= new DChartInterface();
				mChartInterface2	= new DChartInterface();
			}
			else
			{
				mChartInterface		= fstatus.ChartInterface;
				mChartInterface2	= fstatus.ChartInterface2;
			}

			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Must follow InitializeComponent, which is what creates saya1Menu and saya2Menu.
			saya1Menu.Initialize(mChartInterface);
			saya2Menu.Initialize(mChartInterface2);

			//
			// 表示データ期間の日付表示エリアを初期化する。
			//

			txtDisplayPriodStart.Text	= DISPLAY_PRIOD_DEF;
			txtDisplayPriodEnd.Text		= DISPLAY_PRIOD_DEF;

			//
			// 倍率を有効にする
			//
			this.saya1Menu.MagnificationMode = true;
			// These are still the 1.0 field defaults here; a saved status overrides them further
			// down.
			this.saya1Menu.Magnification = this.mMagnification1;

			this.saya2Menu.MagnificationMode = true;
			this.saya2Menu.Magnification = this.mMagnification2;

			//
			// 渡されたのが既存銘柄(nullでない)ならメニューに反映
			//
			if(fstatus != null)
			{
				saya1Menu.SetUpMenu(fstatus.SearchCode, fstatus.ContractMonth, fstatus.ContractType);
				saya2Menu.SetUpMenu(fstatus.SearchCode2, fstatus.ContractMonth2, fstatus.ContractType2);

				//
				//現在表示されているメニューの再選択
				//
				this.mSayaViewType = fstatus.SayaViewType;
				// Any view type other than the three tested falls through to the bar option, so
				// SAYA_SAME_BAR and any other value both select it.
				if(mSayaViewType == DConstChartParameter.VIEW_TYPE.SAYA_CANDLE)
				{
					optSayaCandle.Checked = true;
				}
				else if(mSayaViewType == DConstChartParameter.VIEW_TYPE.SAYA_SAMEVIEW)
				{
					optSayaSame.Checked = true;
				}
				else if(mSayaViewType == DConstChartParameter.VIEW_TYPE.SAYA_TWOVIEW)
				{
					optSayaTwo.Checked = true;
				}
				else
				{
					optSayaSameBar.Checked = true;
				}

				//
				// 表示データ期間
				//
				this.mDisplayPriodMode	= fstatus.DisplayPriodMode;
				if(fstatus.DisplayPriodMode == true)
				{
					// Checking the box raises chkDisplayPriod_CheckedChanged, which fills the
					// boxes through ChangeDisplayPriod and enables them. The lines below then
					// overwrite that text with the saved period, but only when neither saved bound
					// is an open bound; if either one is, the looked-up text stays.
					this.chkDisplayPriod.Checked= fstatus.DisplayPriodMode;
					this.mDisplayPriodStart		= fstatus.DisplayPriodStart;
					this.mDisplayPriodEnd		= fstatus.DisplayPriodEnd;
					if((fstatus.DisplayPriodStart != DISPLAY_PRIOD_START) && (fstatus.DisplayPriodEnd != DISPLAY_PRIOD_END))
					{
						// Slashes are stripped before DFormatDateTime.ToDate, and the date is
						// rendered with the pattern yyyy/M/d. The result still contains slashes,
						// so IsDate later parses it directly.
						txtDisplayPriodStart.Text	= DFormatDateTime.ToString(DFormatDateTime.ToDate(fstatus.DisplayPriodStart.Replace("/","")), "yyyy/M/d");
						txtDisplayPriodEnd.Text		= DFormatDateTime.ToString(DFormatDateTime.ToDate(fstatus.DisplayPriodEnd.Replace("/","")), "yyyy/M/d");
					}
				}

				//
				// 倍率
				//
				this.saya1Menu.Magnification = fstatus.Magnification;
				this.saya2Menu.Magnification = fstatus.Magnification2;
			}

			//
			// リストボックスのイベント初期化完了済
			//
			saya1Menu.InitEndFlg	= true;
			saya2Menu.InitEndFlg	= true;

		}

		//
		// 概要:   「サヤチャートメニュー」画面がロードされます。
		//
		private void PfCSayaListMenu_Load(object sender, System.EventArgs e)
		{
		}

		//
		// 概要:   ユーザーが [OK] をクリックしたときに発生します。
		//
		private void button1_Click(object sender, System.EventArgs e)
		{

			//  
			// サヤ画面の表示形式のラヂオボタンから表示物を確定する。
			//

			if(optSayaCandle.Checked)
			{
				this.mSayaViewType = DConstChartParameter.VIEW_TYPE.SAYA_CANDLE;
			}
			else if(optSayaSame.Checked)
			{
				this.mSayaViewType = DConstChartParameter.VIEW_TYPE.SAYA_SAMEVIEW;
			}
			else if(optSayaTwo.Checked)
			{
				this.mSayaViewType = DConstChartParameter.VIEW_TYPE.SAYA_TWOVIEW;
			}
			else
			{
				this.mSayaViewType = DConstChartParameter.VIEW_TYPE.SAYA_SAME_BAR;
			}

			//
			// 各銘柄情報を得て、メンバー変数へ。
			//

			mStockCode1 = saya1Menu.StockCode;
			mStockName1	= saya1Menu.StockName;
			mTradeType1 = saya1Menu.TradeType;
			mDistributionPrice1 = saya1Menu.DistributionPrice;
			mContractType1 = saya1Menu.ContractType;
			mContractMonth1 = saya1Menu.ContractMonth;

			mStockCode2 = saya2Menu.StockCode;
			mStockName2	= saya2Menu.StockName;
			mTradeType2 = saya2Menu.TradeType;
			mDistributionPrice2 = saya2Menu.DistributionPrice;
			mContractType2 = saya2Menu.ContractType;
			mContractMonth2 = saya2Menu.ContractMonth;

			//
			// もし呼び出し側のChartInterface内aShiにNONEが入っていたら
			// コンテンツタイプに基づいてaShiを確定しなおす。
			//

			mChartInterface.AshiChangedAccordingToContractType(mContractType2); // サヤでは2の方で先物は足を持っている。

			// Each failed check below sets None; OK, set last, closes the dialog.
			DialogResult result = DialogResult.OK;

			//
			// チェック：
			// 同一の銘柄が選択されたらエラーメッセージ＆フラグリセット
			//
			if(mStockName1 != "" && mContractMonth1 != "" && mStockName2 != "" && mContractMonth2 != "" )
			{
				// Flags the same instrument chosen twice: the same name with the same near type or
				// the same far type, or the same name designated for the same month. Two
				// designated contracts on one name with different months pass, while two far
				// contracts on it fail whatever their months.
				if((mStockName1 == mStockName2) && (mContractType1 == mContractType2) && (mContractType1 == DConstChartParameter.CONTRACT_TYPE.FAR)
					|| (mStockName1 == mStockName2) && (mContractType1 == mContractType2) && (mContractType1 == DConstChartParameter.CONTRACT_TYPE.NEAR)
					|| (mStockName1 == mStockName2) && (mContractType1 == mContractType2) && (mContractType1 == DConstChartParameter.CONTRACT_TYPE.DESIGNATE) && (mContractMonth1 == mContractMonth2))
				{
					MessageBox.Show(this, this.Text + ":\n条件を変更して下さい。", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					result = DialogResult.None;
				}
			}
			else
			{
				// If any of the four name and month values is empty, OK is refused without a
				// message.
				result = DialogResult.None;
			}

			//
			// 表示データ期間
			//
			if(CheckDisplayPriodDate() == true)
			{
				// When the box is cleared both texts hold the placeholder, so the stored period
				// becomes the two open-bound constants.
				this.mDisplayPriodMode	= chkDisplayPriod.Checked;
				// CheckDisplayPriodDate has already rewritten valid boxes into slash form, so
				// DateTime.Parse here sees text that was accepted; a placeholder becomes the
				// matching open bound.
				mDisplayPriodStart	= (txtDisplayPriodStart.Text.Trim() != DISPLAY_PRIOD_DEF)
					? DFormatDateTime.ToString(DateTime.Parse(txtDisplayPriodStart.Text.Trim()), "yyyy/MM/dd")
					: DISPLAY_PRIOD_START;
				mDisplayPriodEnd	= (txtDisplayPriodEnd.Text.Trim() != DISPLAY_PRIOD_DEF)
					? DFormatDateTime.ToString(DateTime.Parse(txtDisplayPriodEnd.Text.Trim()), "yyyy/MM/dd")
					: DISPLAY_PRIOD_END;
			}
			else
			{
				result = DialogResult.None;
			}

			//
			// 倍率
			//
			this.mMagnification1 = saya1Menu.Magnification;
			// A negative magnification refuses OK without any message; zero is accepted.
			if(this.mMagnification1 < 0)
			{
				result = DialogResult.None;
			}

			this.mMagnification2 = saya2Menu.Magnification;
			if(this.mMagnification2 < 0)
			{
				result = DialogResult.None;
			}
			// On a modal form, setting OK closes the dialog, while None leaves it open for
			// correction.
			DialogResult = result;


		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		}

		#region サヤチャートの表示形式ができるかどうかをチェックし必要ならば修正をするルーティン

		/// <summary>
		/// Decides whether the candle option may stay enabled. It stays enabled when both sides are
		/// designated, or when both are near or far in any mix. Any other pair, such as far with
		/// designated, disables it. If it was checked, the selection first moves to the same-view
		/// option so that a disabled button is not left selected.
		/// </summary>
		private void CantSayaCandleBeUsed()
		{
			if(saya1Menu.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE && saya2Menu.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE)
			{
				optSayaCandle.Enabled = true;
			}
			else
			{
				if(saya1Menu.ContractType == DConstChartParameter.CONTRACT_TYPE.FAR || saya1Menu.ContractType == DConstChartParameter.CONTRACT_TYPE.NEAR)
				{
					if(saya2Menu.ContractType == DConstChartParameter.CONTRACT_TYPE.FAR || saya2Menu.ContractType == DConstChartParameter.CONTRACT_TYPE.NEAR)
					{
						optSayaCandle.Enabled = true;
						return;
					}
				}
				if(this.optSayaCandle.Checked)
				{
					optSayaCandle.Checked = false;
					optSayaSame.Checked   = true;
				}
				optSayaCandle.Enabled = false;
			}
		}

		#endregion

		//
		// 概要:   サヤ１銘柄変更時の表示期間の変更
		//

		private void saya1Menu_LstMenuSelectedIndexChanged(object sender, EventArgs e)
		{
			// 表示データの期間計算は近・限の時、銘柄コードが変わった時にも必要なのでコールバック先で振り分ける。
			ChangeDisplayPriod();
		}

		#region まわりのコントロールの状態を変更する処理群

		//
		// 概要:   銘柄群のコンボボックスで市場が呼び出し側に依存しない遷移が起こった場合の後処理
		//

		private void saya1Menu_CmbMarketSelectedIndexChanged(object sender, EventArgs e)
		{
			// Enables OK only when the panel whose market changed lists instruments; the other
			// panel is not consulted, so the last market change decides.
			if(sender is DPfChartListMenuControl)
			{
				DPfChartListMenuControl ctrl = (DPfChartListMenuControl)sender;
				if(ctrl.LstMenuCount == 0)
				{
					//
					// 対象銘柄が無い場合には、OKボタンを使用不可とする。
					//
					btnOK.Enabled = false;
				}
				else
				{
					//
					// 対象銘柄が有る場合には、OKボタンを使用可能とする。
					//
					btnOK.Enabled = true;
				}
			}
			// Only the first panel drives the period lookup, so the second panel's market handler
			// has no such call.
			ChangeDisplayPriod();
		}

		//
		// 概要:   銘柄群のコンボボックスで市場が呼び出し側に依存しない遷移が起こった場合の後処理
		//

		private void saya2Menu_CmbMarketSelectedIndexChanged(object sender, EventArgs e)
		{
			if(sender is DPfChartListMenuControl)
			{
				DPfChartListMenuControl ctrl = (DPfChartListMenuControl)sender;
				if(ctrl.LstMenuCount == 0)
				{
					//
					// 対象銘柄が無い場合には、OKボタンを使用不可とする。
					//
					btnOK.Enabled = false;
				}
				else
				{
					//
					// 対象銘柄が有る場合には、OKボタンを使用可能とする。
					//
					btnOK.Enabled = true;
				}
			}
		}

		/// <summary>
		/// A contract radio change on the first panel rechecks both the candle option and the
		/// period; the second panel's handlers recheck only the candle option.
		/// </summary>
		private void saya1Menu_RdoConCheckedChanged(object sender, System.EventArgs e)
		{
			CantSayaCandleBeUsed();

			// 表示データの期間計算は近・限の時、銘柄コードが変わった時にも必要なのでコールバック先で振り分ける。
			ChangeDisplayPriod();
		}

		private void saya1Menu_RdoFarCheckedChanged(object sender, System.EventArgs e)
		{
			CantSayaCandleBeUsed();

			// 表示データの期間計算は近・限の時、銘柄コードが変わった時にも必要なのでコールバック先で振り分ける。
			ChangeDisplayPriod();
		}

		private void saya1Menu_RdoNearCheckedChanged(object sender, System.EventArgs e)
		{
			CantSayaCandleBeUsed();

			// 表示データの期間計算は近・限の時、銘柄コードが変わった時にも必要なのでコールバック先で振り分ける。
			ChangeDisplayPriod();
		}

		private void saya2Menu_RdoConCheckedChanged(object sender, System.EventArgs e)
		{
			CantSayaCandleBeUsed();
		}

		private void saya2Menu_RdoFarCheckedChanged(object sender, System.EventArgs e)
		{
			CantSayaCandleBeUsed();
		}

		private void saya2Menu_RdoNearCheckedChanged(object sender, System.EventArgs e)
		{
			CantSayaCandleBeUsed();
		}

		//
		// 概要:   表示期間のチェックが変更されたら、表示期間のTextBoxの有効／無効を設定
		//

		private void chkDisplayPriod_CheckedChanged(object sender, System.EventArgs e)
		{
			// Turning the period on first fills the boxes from the current selection and then
			// enables them. Turning it off resets both to the placeholder, which the OK handler
			// maps to the open bounds.
			if(chkDisplayPriod.Checked == true)
			{
				ChangeDisplayPriod();
				txtDisplayPriodStart.Enabled = true;
				txtDisplayPriodEnd.Enabled = true;
			}
			else
			{
				txtDisplayPriodStart.Text	= DISPLAY_PRIOD_DEF;
				txtDisplayPriodEnd.Text		= DISPLAY_PRIOD_DEF;
				txtDisplayPriodStart.Enabled = false;
				txtDisplayPriodEnd.Enabled = false;
			}
		}

		//
		// 概要:   表示期間のTextBoxの入力値を制御
		//

		private void txtDisplayPriodStart_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

			// Every key is rejected except digits, the slash and backspace; both period boxes
			// share this handler.
			e.Handled = true;

			if((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '/' || e.KeyChar == (char)('\b'))
				e.Handled = false;

		}

		private void ChangeDisplayPriod()
		{

			// Does nothing while the period box is cleared, so the placeholder text is kept.
			if(chkDisplayPriod.Checked)
			{
				mStockCode4DisplayPriod		= saya1Menu.StockCode;
				mContractMonth4DisplayPriod	= saya1Menu.ContractMonth;
				mContractType4DisplayPriod	= saya1Menu.ContractType;
				DStockListMaker dstocklistmaker = new DStockListMaker();

				// The first two entries are taken as start and end; an open-bound value is shown
				// as the placeholder instead of a date.
				string[] StartEnd	= dstocklistmaker.GetDisplayPriodDateList(saya1Menu.StockCode, saya1Menu.ContractMonth, saya1Menu.ContractType);
				txtDisplayPriodStart.Text	= (StartEnd[0] == DISPLAY_PRIOD_START) ? DISPLAY_PRIOD_DEF : StartEnd[0];
				txtDisplayPriodEnd.Text		= (StartEnd[1] == DISPLAY_PRIOD_END) ? DISPLAY_PRIOD_DEF : StartEnd[1];

			}

		}

		private bool CheckDisplayPriodDate()
		{

			// A cleared period box, or both boxes at the placeholder, counts as valid without any
			// parsing.
			if(chkDisplayPriod.Checked == false)
			{
				return true;
			}

			//
			// チェックはデフォルト以外の時のみ行う。
			//
			if(txtDisplayPriodStart.Text.Trim() == DISPLAY_PRIOD_DEF && txtDisplayPriodEnd.Text.Trim() == DISPLAY_PRIOD_DEF)
			{
				return true;
			}
			else
			{

				// A box left at the placeholder while the other holds a date fails below, because
				// IsDate cannot parse the placeholder.
				string	strSTART	= txtDisplayPriodStart.Text.Trim();
				string	strEND		= txtDisplayPriodEnd.Text.Trim();

				// テキストがブランク
				if(strSTART.Length == 0 || IsDate(strSTART) == false)
				{
					// On failure the message is shown, the faulty box is focused and its text is
					// selected so the user can retype it.
					DialogResult MsgRet = DSystemStatus.Instance.ShowMessage("銘柄選択:\n表示開始日の入力が正しくありません。", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtDisplayPriodStart.Focus();
					Cursor.Current = Cursors.Default;
					txtDisplayPriodStart.SelectionStart		= 0;
					txtDisplayPriodStart.SelectionLength	= txtDisplayPriodStart.Text.Trim().Length;

					return false;

				}

				//
				// テキストがブランク
				//
				if(strEND.Length == 0 || IsDate(strEND) == false)
				{
					DialogResult MsgRet = DSystemStatus.Instance.ShowMessage("銘柄選択:\n表示終了日の入力が正しくありません。", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtDisplayPriodEnd.Focus();
					Cursor.Current = Cursors.Default;
					txtDisplayPriodEnd.SelectionStart	= 0;
					txtDisplayPriodEnd.SelectionLength	= txtDisplayPriodEnd.Text.Trim().Length;

					return false;

				}

				// An index of 0 or -1 means the text is taken as the 8-digit form, which IsDate
				// has already accepted. Non-digits are dropped and the digits are split 4-2-2 into year, month and day.
				if(strSTART.IndexOf("/") <= 0)
				{
					strSTART	= System.Text.RegularExpressions.Regex.Replace(strSTART, "[^0-9]", "");
					strSTART	= strSTART.Substring(0,4) + "/" + strSTART.Substring(4,2) + "/" + strSTART.Substring(6,2);
				}
				if(strEND.IndexOf("/") <= 0)
				{
					strEND		= System.Text.RegularExpressions.Regex.Replace(strEND, "[^0-9]", "");
					strEND		= strEND.Substring(0,4) + "/" + strEND.Substring(4,2) + "/" + strEND.Substring(6,2);
				}

				// Equal dates pass; only a start later than the end is refused.
				if(DateTime.Parse(strSTART) > DateTime.Parse(strEND))
				{
					DialogResult MsgRet = DSystemStatus.Instance.ShowMessage("銘柄選択:\n表示開始日は表示終了日以前の日付を指定して下さい。", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txtDisplayPriodStart.Focus();
					Cursor.Current = Cursors.Default;
					txtDisplayPriodStart.SelectionStart		= 0;
					txtDisplayPriodStart.SelectionLength	= txtDisplayPriodStart.Text.Trim().Length;

					return false;
				}
				else
				{
					// Writes the slash form back so that the OK handler parses the same text that
					// was validated here.
					txtDisplayPriodStart.Text	= strSTART;
					txtDisplayPriodEnd.Text		= strEND;

					return true;
				}

			}

		}

		/// <summary>
		/// Text with a slash after the first character is parsed as it is. Otherwise only its
		/// digits are kept, and there must be exactly eight of them, which are split 4-2-2 into
		/// year, month and day; a six-digit entry fails.
		/// </summary>
		private bool IsDate(string Date)
		{

			char[] ca			= Date.ToCharArray();
			string	NumDate;
			DateTime	dt;

			if(Date.IndexOf("/") <= 0)
			{
				NumDate		= "";
				for(int i=0; i <= ca.GetUpperBound(0)  ; i++)
				{
					if(ca[i] >= '0' && ca[i] <= '9')
					{
						NumDate += ca[i];
					}
				}
				if(NumDate.Length != 8)
				{
					return false;
				}
				Date		= NumDate.Substring(0, 4) + "/";
				Date	   += NumDate.Substring(4, 2) + "/";
				Date	   += NumDate.Substring(6, 2);
			}

			try
			{
				dt	= DateTime.Parse(Date);
				// Dates earlier than the open start bound are rejected.
				if(dt < System.Convert.ToDateTime(DISPLAY_PRIOD_START))
				{
					return false;
				}
			}
			catch
			{
				// Any parse failure, such as a month of 13, is reported as not a date.
				return false;
			}

			return true;

		}

		#endregion
    }
}
