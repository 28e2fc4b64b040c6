using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfCIndicatorMenu.cs テクニカル指標(指標1・指標2)の選択
	/// </summary>
	public class DPfCIndicatorMenu : System.Windows.Forms.Form
	{
		#region コントロールデザイナ変数
		private System.Windows.Forms.GroupBox groupIndicator1;
		private System.Windows.Forms.GroupBox groupIndicator2;
		private System.Windows.Forms.ComboBox cmbIndicator1;
		private System.Windows.Forms.ComboBox cmbIndicator2;
		private System.Windows.Forms.Label[] labelParam1 = new System.Windows.Forms.Label[PARAM_COUNT];
		private System.Windows.Forms.Label[] labelParam2 = new System.Windows.Forms.Label[PARAM_COUNT];
		private System.Windows.Forms.TextBox[] textParam1 = new System.Windows.Forms.TextBox[PARAM_COUNT];
		private System.Windows.Forms.TextBox[] textParam2 = new System.Windows.Forms.TextBox[PARAM_COUNT];
		private System.Windows.Forms.Button btnInitSetting;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		// 画面で入力できるパラメータ数(Item[0]～Item[2])
		private const int PARAM_COUNT = 3;

		private DConstChartParameter.VIEW_TYPE mIndicatorViewType1 = DConstChartParameter.VIEW_TYPE.NONE;
		private DConstChartParameter.VIEW_TYPE mIndicatorViewType2 = DConstChartParameter.VIEW_TYPE.NONE;
		private float[] mIndicator1Param;
		private float[] mIndicator2Param;
		// 表示中の指標の設定値(選び直した種類が元の種類なら元の値を出す)
		private DPfChartFormStatus.DTechnicalChartParameter mStatusParam1;
		private DPfChartFormStatus.DTechnicalChartParameter mStatusParam2;

		public DPfCIndicatorMenu(short screenType, DPfChartFormStatus fstatus):base()
		{
			InitializeComponent();

			mStatusParam1 = fstatus.IndicatorParameter1;
			mStatusParam2 = fstatus.IndicatorParameter2;
			mIndicator1Param = mStatusParam1.Item;
			mIndicator2Param = mStatusParam2.Item;
			// The number of panes on screen says which indicators are shown now: with one pane
			// only indicator 1 is, with none neither is.
			if (screenType >= 1)
				mIndicatorViewType1 = mStatusParam1.ChartType;
			if (screenType >= 2)
				mIndicatorViewType2 = mStatusParam2.ChartType;

			SetIndicatorList(cmbIndicator1, fstatus.ChartInterface);
			SetIndicatorList(cmbIndicator2, fstatus.ChartInterface);
			SelectIndicator(cmbIndicator1, mIndicatorViewType1);
			SelectIndicator(cmbIndicator2, mIndicatorViewType2);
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
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfCIndicatorMenu));
			this.groupIndicator1 = new System.Windows.Forms.GroupBox();
			this.groupIndicator2 = new System.Windows.Forms.GroupBox();
			this.cmbIndicator1 = new System.Windows.Forms.ComboBox();
			this.cmbIndicator2 = new System.Windows.Forms.ComboBox();
			this.btnInitSetting = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupIndicator1.SuspendLayout();
			this.groupIndicator2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupIndicator1
			// 
			this.groupIndicator1.Controls.Add(this.cmbIndicator1);
			this.groupIndicator1.Location = new System.Drawing.Point(8, 8);
			this.groupIndicator1.Name = "groupIndicator1";
			this.groupIndicator1.Size = new System.Drawing.Size(232, 112);
			this.groupIndicator1.TabIndex = 0;
			this.groupIndicator1.TabStop = false;
			this.groupIndicator1.Text = "指標1";
			// 
			// groupIndicator2
			// 
			this.groupIndicator2.Controls.Add(this.cmbIndicator2);
			this.groupIndicator2.Location = new System.Drawing.Point(8, 128);
			this.groupIndicator2.Name = "groupIndicator2";
			this.groupIndicator2.Size = new System.Drawing.Size(232, 112);
			this.groupIndicator2.TabIndex = 1;
			this.groupIndicator2.TabStop = false;
			this.groupIndicator2.Text = "指標2";
			// 
			// cmbIndicator1
			// 
			this.cmbIndicator1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbIndicator1.Location = new System.Drawing.Point(8, 16);
			this.cmbIndicator1.Name = "cmbIndicator1";
			this.cmbIndicator1.Size = new System.Drawing.Size(216, 20);
			this.cmbIndicator1.TabIndex = 0;
			this.cmbIndicator1.SelectedIndexChanged += new System.EventHandler(this.cmbIndicator1_SelectedIndexChanged);
			// 
			// cmbIndicator2
			// 
			this.cmbIndicator2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbIndicator2.Location = new System.Drawing.Point(8, 16);
			this.cmbIndicator2.Name = "cmbIndicator2";
			this.cmbIndicator2.Size = new System.Drawing.Size(216, 20);
			this.cmbIndicator2.TabIndex = 0;
			this.cmbIndicator2.SelectedIndexChanged += new System.EventHandler(this.cmbIndicator2_SelectedIndexChanged);
			// 
			// パラメータ欄
			// 
			for (int i = 0; i < PARAM_COUNT; i++)
			{
				this.labelParam1[i] = new System.Windows.Forms.Label();
				this.labelParam1[i].Location = new System.Drawing.Point(8 + i * 72, 48);
				this.labelParam1[i].Size = new System.Drawing.Size(64, 16);
				this.groupIndicator1.Controls.Add(this.labelParam1[i]);
				this.textParam1[i] = new System.Windows.Forms.TextBox();
				this.textParam1[i].Location = new System.Drawing.Point(8 + i * 72, 72);
				this.textParam1[i].MaxLength = 3;
				this.textParam1[i].Size = new System.Drawing.Size(64, 19);
				this.textParam1[i].TabIndex = 1 + i;
				this.groupIndicator1.Controls.Add(this.textParam1[i]);

				this.labelParam2[i] = new System.Windows.Forms.Label();
				this.labelParam2[i].Location = new System.Drawing.Point(8 + i * 72, 48);
				this.labelParam2[i].Size = new System.Drawing.Size(64, 16);
				this.groupIndicator2.Controls.Add(this.labelParam2[i]);
				this.textParam2[i] = new System.Windows.Forms.TextBox();
				this.textParam2[i].Location = new System.Drawing.Point(8 + i * 72, 72);
				this.textParam2[i].MaxLength = 3;
				this.textParam2[i].Size = new System.Drawing.Size(64, 19);
				this.textParam2[i].TabIndex = 1 + i;
				this.groupIndicator2.Controls.Add(this.textParam2[i]);
			}
			// 
			// btnInitSetting
			// 
			this.btnInitSetting.Location = new System.Drawing.Point(8, 248);
			this.btnInitSetting.Name = "btnInitSetting";
			this.btnInitSetting.Size = new System.Drawing.Size(72, 24);
			this.btnInitSetting.TabIndex = 2;
			this.btnInitSetting.Text = "初期設定";
			this.btnInitSetting.Click += new System.EventHandler(this.btnInitSetting_Click);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(88, 248);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(72, 24);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(168, 248);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "キャンセル";
			// 
			// DPfCIndicatorMenu
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(248, 280);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupIndicator1,
																		  this.groupIndicator2,
																		  this.btnInitSetting,
																		  this.btnOk,
																		  this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfCIndicatorMenu";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "テクニカル指標選択";
			this.groupIndicator1.ResumeLayout(false);
			this.groupIndicator2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region プロパティ
		/// <summary>指標1の種類(NONE:表示しない)</summary>
		public DConstChartParameter.VIEW_TYPE IndicatorViewType1 {
			get { return mIndicatorViewType1; }
		}
		/// <summary>指標2の種類(NONE:表示しない)</summary>
		public DConstChartParameter.VIEW_TYPE IndicatorViewType2 {
			get { return mIndicatorViewType2; }
		}
		/// <summary>指標1のパラメータ(Item[0]～Item[4])</summary>
		public float[] Indicator1Param {
			get { return mIndicator1Param; }
		}
		/// <summary>指標2のパラメータ(Item[0]～Item[4])</summary>
		public float[] Indicator2Param {
			get { return mIndicator2Param; }
		}
		#endregion

		#region 指標の一覧
		/// <summary>
		/// 選べる指標の一覧。出来高・取組高は IndicatorVolume、売買内訳から自己玉比率までの
		/// 建玉系は InnerFactor が許す時だけ選べる。
		/// </summary>
		private void SetIndicatorList(ComboBox cmb, DChartInterface chartInterface)
		{
			cmb.Items.Clear();
			cmb.Items.Add(new ComboItem("なし", DConstChartParameter.VIEW_TYPE.NONE));
			cmb.Items.Add(new ComboItem("相対力指数", DConstChartParameter.VIEW_TYPE.RSI));
			cmb.Items.Add(new ComboItem("相対力指数(スムーズ)", DConstChartParameter.VIEW_TYPE.RSI_SMOOTH));
			cmb.Items.Add(new ComboItem("ストキャスティクスKD", DConstChartParameter.VIEW_TYPE.STOCHASTICS_KD));
			cmb.Items.Add(new ComboItem("ストキャスティクスDS", DConstChartParameter.VIEW_TYPE.STOCHASTICS_DS));
			cmb.Items.Add(new ComboItem("順位相関係数", DConstChartParameter.VIEW_TYPE.RCI));
			cmb.Items.Add(new ComboItem("MA乖離", DConstChartParameter.VIEW_TYPE.MADEVIATION));
			cmb.Items.Add(new ComboItem("MACD", DConstChartParameter.VIEW_TYPE.MACD));
			cmb.Items.Add(new ComboItem("ボリュームレシオ", DConstChartParameter.VIEW_TYPE.VOLUMERATIO));
			cmb.Items.Add(new ComboItem("オンバランスボリューム", DConstChartParameter.VIEW_TYPE.OBV));
			if (chartInterface != null && chartInterface.IndicatorVolume)
				cmb.Items.Add(new ComboItem("出来高・取組高", DConstChartParameter.VIEW_TYPE.VOLUME_ORIGI));
			if (chartInterface != null && chartInterface.InnerFactor)
			{
				cmb.Items.Add(new ComboItem("売買内訳（買勢力）", DConstChartParameter.VIEW_TYPE.BUYPOWER));
				cmb.Items.Add(new ComboItem("売店・買店", DConstChartParameter.VIEW_TYPE.SALE_BUY_SHOP));
				cmb.Items.Add(new ComboItem("自己玉", DConstChartParameter.VIEW_TYPE.SELFHOLD));
				cmb.Items.Add(new ComboItem("自己玉比率", DConstChartParameter.VIEW_TYPE.SELFHOLDRATIO));
			}
		}

		// 指定の種類を選ぶ(一覧に無い種類は「なし」)
		private void SelectIndicator(ComboBox cmb, DConstChartParameter.VIEW_TYPE type)
		{
			for (int i = 0; i < cmb.Items.Count; i++)
			{
				if (((ComboItem)cmb.Items[i]).ViewType == type)
				{
					cmb.SelectedIndex = i;
					return;
				}
			}
			cmb.SelectedIndex = 0;
		}

		private DConstChartParameter.VIEW_TYPE SelectedType(ComboBox cmb)
		{
			if (cmb.SelectedItem == null)
				return DConstChartParameter.VIEW_TYPE.NONE;
			return ((ComboItem)cmb.SelectedItem).ViewType;
		}

		/// <summary>
		/// 指標ごとのパラメータ名(Item[0]～Item[2]、""は使わない項目)
		/// </summary>
		private static string[] GetParamNames(DConstChartParameter.VIEW_TYPE type)
		{
			switch (type)
			{
				case DConstChartParameter.VIEW_TYPE.RSI:
				case DConstChartParameter.VIEW_TYPE.RSI_SMOOTH:
				case DConstChartParameter.VIEW_TYPE.RCI:
				case DConstChartParameter.VIEW_TYPE.MADEVIATION:
					return new string[] { "短期", "", "長期" };
				case DConstChartParameter.VIEW_TYPE.STOCHASTICS_KD:
					return new string[] { "％K", "％D", "" };
				case DConstChartParameter.VIEW_TYPE.STOCHASTICS_DS:
					return new string[] { "％D", "％SD", "" };
				case DConstChartParameter.VIEW_TYPE.MACD:
					return new string[] { "短期", "長期", "MA" };
				default:
					return new string[] { "", "", "" };
			}
		}

		/// <summary>
		/// 初期設定値(RSIはチャートの初期値と同じ15/30)
		/// </summary>
		private static float[] GetDefaultParam(DConstChartParameter.VIEW_TYPE type)
		{
			float[] item = new float[5];
			switch (type)
			{
				case DConstChartParameter.VIEW_TYPE.RSI:
				case DConstChartParameter.VIEW_TYPE.RSI_SMOOTH:
				case DConstChartParameter.VIEW_TYPE.RCI:
				case DConstChartParameter.VIEW_TYPE.MADEVIATION:
					item[0] = 15f;
					item[2] = 30f;
					break;
				case DConstChartParameter.VIEW_TYPE.STOCHASTICS_KD:
					item[0] = 9f;
					item[1] = 3f;
					break;
				case DConstChartParameter.VIEW_TYPE.STOCHASTICS_DS:
					item[0] = 3f;
					item[1] = 3f;
					break;
				case DConstChartParameter.VIEW_TYPE.MACD:
					item[0] = 12f;
					item[1] = 26f;
					item[2] = 9f;
					break;
			}
			return item;
		}

		// 選んだ種類のパラメータ欄を表示する
		private void ShowParam(DConstChartParameter.VIEW_TYPE type, float[] item, Label[] labels, TextBox[] texts)
		{
			string[] names = GetParamNames(type);
			for (int i = 0; i < PARAM_COUNT; i++)
			{
				labels[i].Text = names[i];
				texts[i].Visible = names[i] != "";
				texts[i].Text = names[i] != "" ? item[i].ToString() : "";
			}
		}
		#endregion

		#region イベント定義
		private void cmbIndicator1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DConstChartParameter.VIEW_TYPE type = SelectedType(cmbIndicator1);
			// The stored values are offered again when the indicator on screen is chosen.
			ShowParam(type, type == mStatusParam1.ChartType ? mStatusParam1.Item : GetDefaultParam(type), labelParam1, textParam1);
			// Indicator 2 sits below indicator 1, so it needs indicator 1.
			groupIndicator2.Enabled = type != DConstChartParameter.VIEW_TYPE.NONE;
		}

		private void cmbIndicator2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DConstChartParameter.VIEW_TYPE type = SelectedType(cmbIndicator2);
			ShowParam(type, type == mStatusParam2.ChartType ? mStatusParam2.Item : GetDefaultParam(type), labelParam2, textParam2);
		}

		protected void btnInitSetting_Click(object sender, System.EventArgs e)
		{
			ShowParam(SelectedType(cmbIndicator1), GetDefaultParam(SelectedType(cmbIndicator1)), labelParam1, textParam1);
			ShowParam(SelectedType(cmbIndicator2), GetDefaultParam(SelectedType(cmbIndicator2)), labelParam2, textParam2);
		}

		protected void btnOk_Click(object sender, System.EventArgs e)
		{
			// The new types and parameters are stored only when every shown box holds a valid
			// value; otherwise the dialog stays open on the wrong box.
			float[] param1, param2;
			if (!GetParam(SelectedType(cmbIndicator1), textParam1, out param1) ||
				!GetParam(SelectedType(cmbIndicator2), textParam2, out param2))
			{
				DialogResult = DialogResult.None;
				return;
			}
			mIndicatorViewType1 = SelectedType(cmbIndicator1);
			mIndicator1Param = param1;
			if (mIndicatorViewType1 == DConstChartParameter.VIEW_TYPE.NONE)
			{
				mIndicatorViewType2 = DConstChartParameter.VIEW_TYPE.NONE;
				mIndicator2Param = mStatusParam2.Item;
			}
			else
			{
				mIndicatorViewType2 = SelectedType(cmbIndicator2);
				mIndicator2Param = param2;
			}
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// 表示中のパラメータ欄を読む。1以上の整数でない欄があればメッセージを出してfalse。
		/// 使わない項目は0。
		/// </summary>
		private bool GetParam(DConstChartParameter.VIEW_TYPE type, TextBox[] texts, out float[] item)
		{
			item = new float[5];
			string[] names = GetParamNames(type);
			for (int i = 0; i < PARAM_COUNT; i++)
			{
				if (names[i] == "")
					continue;
				int value;
				if (!int.TryParse(texts[i].Text.Trim(), out value) || value < 1)
				{
					DSystemStatus.Instance.ShowMessage (
						"テクニカル指標:\n" +
						"1以上の値を入力して下さい。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					texts[i].Focus();
					texts[i].SelectionStart = 0;
					texts[i].SelectionLength = texts[i].Text.Length;
					return false;
				}
				item[i] = value;
			}
			return true;
		}
		#endregion

		/// <summary>
		/// 指標コンボボックスの項目
		/// </summary>
		private class ComboItem
		{
			private string mText;
			private DConstChartParameter.VIEW_TYPE mViewType;
			public ComboItem(string text, DConstChartParameter.VIEW_TYPE viewType)
			{
				mText = text;
				mViewType = viewType;
			}
			public DConstChartParameter.VIEW_TYPE ViewType { get { return mViewType; } }
			public override string ToString()
			{
				return mText;
			}
		}
	}
}
