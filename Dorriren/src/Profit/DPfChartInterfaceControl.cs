/*
 * Builds the vertical toolbar of a chart window and relays each user action to the host as one of
 * its own events. The constructor stacks the controls top to bottom and adjusts the layout for the
 * forex service type. It then fills two master lists of selectable bar types and chart types. The
 * host calls Initialize with a form status object, which flags the allowed list entries, rebuilds
 * the two drop-downs from those entries and sets each checkbox and button from the status and its
 * interface capability flags. Public read-only properties then return the current selections.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	public class DPfChartInterfaceControl : System.Windows.Forms.UserControl
	{

		#region event
		/// <summary>
		/// Every event below is raised with this control as sender and the original EventArgs of
		/// the inner control, so subscribers cannot tell which child control fired. Checkbox pairs
		/// come as CheckedChanged plus Click: CheckedChanged also fires when Initialize sets
		/// Checked from code, while Click fires only for a user click.
		/// </summary>
		public delegate void StockMenuClickEventHandler(object sender, EventArgs e);
		public event StockMenuClickEventHandler StockMenuClick;

		public delegate void AshiChangedEventHandler(object sender, EventArgs e);
		public event AshiChangedEventHandler AshiChanged;

		public delegate void ChartTypeChangedEventHandler(object sender, EventArgs e);
		public event ChartTypeChangedEventHandler ChartTypeChanged;

		public delegate void TermChangedEventHandler(object sender, EventArgs e);
		public event TermChangedEventHandler TermChanged;

		public delegate void DateViewCheckedChangedEventHandler(object sender, EventArgs e);
		public event DateViewCheckedChangedEventHandler DateViewCheckedChanged;

		public delegate void DateViewClickEventHandler(object sender, EventArgs e);
		public event DateViewClickEventHandler DateViewClick;

		public delegate void TrendLineCheckedChangedEventHandler(object sender, EventArgs e);
		public event TrendLineCheckedChangedEventHandler TrendLineCheckedChanged;

		public delegate void TrendLineClickEventHandler(object sender, EventArgs e);
		public event TrendLineClickEventHandler TrendLineClick;

		public delegate void RealModeCheckedChangedEventHandler(object sender, EventArgs e);
		public event RealModeCheckedChangedEventHandler RealModeCheckedChanged;

		public delegate void RealModeClickEventHandler(object sender, EventArgs e);
		public event RealModeClickEventHandler RealModeClick;

		public delegate void UnitModeCheckedChangedEventHandler(object sender, EventArgs e);
		public event UnitModeCheckedChangedEventHandler UnitModeCheckedChanged;

		public delegate void UnitModeClickEventHandler(object sender, EventArgs e);
		public event UnitModeClickEventHandler UnitModeClick;

		public delegate void ExplanatoryModeCheckedChangedEventHandler(object sender, EventArgs e);
		public event ExplanatoryModeCheckedChangedEventHandler ExplanatoryModeCheckedChanged;

		public delegate void ChartPlusClickEventHandler(object sender, EventArgs e);
		public event ChartPlusClickEventHandler ChartPlusClick;

		public delegate void IndicatorClickEventHandler(object sender, EventArgs e);
		public event IndicatorClickEventHandler IndicatorClick;

		public delegate void ScaleClickEventHandler(object sender, EventArgs e);
		public event ScaleClickEventHandler ScaleClick;

		public delegate void DataListClickEventHandler(object sender, EventArgs e);
		public event DataListClickEventHandler DataListClick;

		public delegate void SimModeCheckedChangedEventHandler(object sender, EventArgs e);
		public event SimModeCheckedChangedEventHandler SimModeCheckedChanged;

		public delegate void SimModeClickEventHandler(object sender, EventArgs e);
		public event SimModeClickEventHandler SimModeClick;

		public delegate void SimConfigClickEventHandler(object sender, EventArgs e);
		public event SimConfigClickEventHandler SimConfigClick;

		public delegate void SimResultClickEventHandler(object sender, EventArgs e);
		public event SimResultClickEventHandler SimResultClick;

		public delegate void CommentModeCheckedChangedEventHandler(object sender, EventArgs e);
		public event CommentModeCheckedChangedEventHandler CommentModeCheckedChanged;

		public delegate void ReloadClickEventHandler(object sender, EventArgs e);
		public event ReloadClickEventHandler ReloadClick;

		public delegate void AlartClickEventHandler(object sender, EventArgs e);
		public event AlartClickEventHandler AlartClick;

		#endregion

		#region properties
		// 足を決めます
		public DConstChartParameter.FOUR_PRICE_TYPE AshiType { get { return GetAshiType(); } }
		// チャートタイプを决めます
		public DConstChartParameter.VIEW_TYPE ChartType { get { return GetChartType(); } }
		// 本数
		public short Term { get { return (short)GetTerm(); } }
		// 日付/値段
		public bool DateView { get { return mDateViewCheckBox.Checked; } }
		// トレンドライン
		public bool TrendLine { get { return mTrendLineCheckBox.Checked; } }
		// リアルモード
		public bool RealMode { get { return mRealModeCheckBox.Checked; } }
		// 単位モード
		public bool UnitMode { get { return mUnitCheckBox.Checked; } }
		// 凡例表示
		public bool ExplanatoryMode { get { return mExplanatoryCheckBox.Checked; } }
		// シミュレーション
		public bool SimMode { get { return mSimModeCheckBox.Checked; } }
		// コメント设定
		public bool CommentMode { get { return mCommentModeCheckBox.Checked; } }
		// 本数は入力值かどうか
		public bool TermInputChk { get { return mTermComboBox.Text.Trim() != "" ? true : false; } }
		// リアルモードの表示有無
		public bool RealModeVisible
		{
			get { return mRealModeCheckBox.Visible; }
			set { mRealModeCheckBox.Visible = value; }
		}

		// ティック表示有無
		private bool mTickMenuVisible = true;
		/// <summary>
		/// SetAshiState reads this flag only while building the tick entry. Changing it affects the
		/// drop-down only after the next Initialize call.
		/// </summary>
		public bool TickMenuVisible
		{
			get { return mTickMenuVisible; }
			set { mTickMenuVisible = value; }
		}		

		// インジケータ設定ボタンの表示有無
		public bool IndicatorButtonVisible
		{
			get { return mIndicatorButton.Visible; }
			set { mIndicatorButton.Visible = value; }
		}


		#endregion

		#region components
		/// <summary>
		/// Entry object for the bar-type drop-down. ToString returns the display text, so the
		/// ComboBox shows that text while the code reads FourPriceType back from the selected
		/// object. The Enabled flag is filter state set by SetAshiState, and only entries with
		/// Enabled set are copied into the visible list.
		/// </summary>
		protected class AshiComboBoxItem
		{
			// 日本語表示
			private string mText;
			public string Text { get { return mText; } }
			// 足タイプ
			private DConstChartParameter.FOUR_PRICE_TYPE mFourPriceType;
			public DConstChartParameter.FOUR_PRICE_TYPE FourPriceType { get { return mFourPriceType; } }
			// 使用可能か
			private bool mEnabled = true;
			public bool Enabled { get { return mEnabled; } set { mEnabled = value; } }

			public AshiComboBoxItem(string text, DConstChartParameter.FOUR_PRICE_TYPE type)
			{
				mText = text;
				mFourPriceType = type;
			}

			public override string ToString()
			{
				return mText;
			}
		}

		/// <summary>
		/// Entry object for the chart-type drop-down, built the same way as AshiComboBoxItem.
		/// Enabled is set by SetChartTypeState and read by AddChartTypeComboBox.
		/// </summary>
		protected class ChartTypeComboBoxItem
		{
			// 日本語表示
			private string mText;
			public string Text { get { return mText; } }
			// 足タイプ
			private DConstChartParameter.VIEW_TYPE mChartType;
			public DConstChartParameter.VIEW_TYPE ChartType { get { return mChartType; } }
			// 使用可能か
			private bool mEnabled = true;
			public bool Enabled { get { return mEnabled; } set { mEnabled = value; } }

			public ChartTypeComboBoxItem(string text, DConstChartParameter.VIEW_TYPE type)
			{
				mText = text;
				mChartType = type;
			}

			public override string ToString()
			{
				return mText;
			}
		}
		#endregion

		private System.Windows.Forms.Button mStockMenuButton;
		private System.Windows.Forms.Label mAshiLabel;
		private System.Windows.Forms.ComboBox mAshiComboBox;
		private System.Windows.Forms.Label mChartLabel;
		private System.Windows.Forms.ComboBox mChartComboBox;
		private System.Windows.Forms.Label mTermLabel;
		private System.Windows.Forms.ComboBox mTermComboBox;
		private System.Windows.Forms.CheckBox mDateViewCheckBox;
		private System.Windows.Forms.CheckBox mTrendLineCheckBox;
		private System.Windows.Forms.CheckBox mRealModeCheckBox;
		private System.Windows.Forms.CheckBox mUnitCheckBox;
		private System.Windows.Forms.Button mChartPlusButton;
		private System.Windows.Forms.Button mIndicatorButton;
		private System.Windows.Forms.Button mDataListButton;
		private System.Windows.Forms.Button mScaleButton;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Master list of every bar-type entry in a fixed order. It lives for the life of the
		/// control and its items are reused across Initialize calls. The visible ComboBox holds
		/// references to the same objects, filtered by Enabled.
		/// </summary>
		private System.Collections.ArrayList mAshiComboBoxItems = new System.Collections.ArrayList();
		/// <summary>
		/// Master list of the four chart-type entries, built once and filtered on each Initialize.
		/// </summary>
		private System.Collections.ArrayList mChartTypeComboBoxItems = new System.Collections.ArrayList();
		/// <summary>
		/// Allowed range for a typed term, enforced by TermChangedChk. GetTerm also passes
		/// TermValueMin as the numeric base to Convert.ToInt16, and its value of 10 makes that a
		/// decimal parse.
		/// </summary>
		private const int TermValueMin = 10, TermValueMax = 500;
		/// <summary>
		/// Vertical step in pixels between stacked checkboxes and between stacked buttons. The
		/// constructor uses them to override the designer positions.
		/// </summary>
		private const int AdjChkY = 20, AdjBtnY = 22;
		private System.Windows.Forms.CheckBox mExplanatoryCheckBox;
		private System.Windows.Forms.CheckBox mSimModeCheckBox;
		private System.Windows.Forms.Button mSimResultButton;
		private System.Windows.Forms.Button mSimConfigButton;
		private System.Windows.Forms.CheckBox mCommentModeCheckBox;
		private System.Windows.Forms.Button mReloadButton;
		private System.Windows.Forms.Button mAlartButton;

		#region constractor
		public DPfChartInterfaceControl()
		{
			InitializeComponent();
			// Enter on these buttons raises the same event as a click. mSimConfigButton gets its
			// Enter handler only from InitializeComponent.
			mStockMenuButton.KeyDown += new KeyEventHandler(StockMenuButton_KeyDown);
			mChartPlusButton.KeyDown += new KeyEventHandler(ChartPlusButton_KeyDown);
			mIndicatorButton.KeyDown += new KeyEventHandler(IndicatorButton_KeyDown);
			mDataListButton.KeyDown += new KeyEventHandler(DataListButton_KeyDown);
			mScaleButton.KeyDown += new KeyEventHandler(ScaleButton_KeyDown);
			// InitializeComponent already attached this handler. Removing it first and then adding
			// it leaves exactly one subscription, so Enter raises SimResultClick once.
			mSimResultButton.KeyDown -= new KeyEventHandler(SimResultButton_KeyDown);
			mSimResultButton.KeyDown += new KeyEventHandler(SimResultButton_KeyDown);
			mReloadButton.KeyDown += new KeyEventHandler(ReloadButton_KeyDown);


			
			// The designer height is fixed at 414 pixels, so the panel scrolls vertically when the
			// host gives it less room.
			this.HScroll = false;
			this.AutoScroll = true;
		
			//コントロールの位置設定
			int ii =1;
			// Checkboxes are placed 20 pixels apart below the date checkbox at y=90. In the
			// non-forex layout this gives trend 110, real 130, unit 150, legend 170, sim 190,
			// comment 210 and chart plus button 230. For forex the unit and comment boxes are
			// hidden and skipped, so legend lands at 150, sim at 170 and the chart plus button at
			// 190.
			mDateViewCheckBox.Location = new System.Drawing.Point(4,90);
			
			mTrendLineCheckBox.Location = new System.Drawing.Point(4,mDateViewCheckBox.Location.Y + (AdjChkY * ii));
			ii++;

			mRealModeCheckBox.Location = new System.Drawing.Point(4,mDateViewCheckBox.Location.Y + (AdjChkY * ii));
			ii++;
			
			// ii only advances when the unit box is shown, so hiding it pulls every later control
			// up by one 20-pixel step.
			if(((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
			{
				this.mUnitCheckBox.Visible = false;
			}
			else
			{
				this.mUnitCheckBox.Visible = true;
				mUnitCheckBox.Location = new System.Drawing.Point(4,mDateViewCheckBox.Location.Y + (AdjChkY * ii));
				ii++;
			}
			mExplanatoryCheckBox.Location = new System.Drawing.Point(4,mDateViewCheckBox.Location.Y + (AdjChkY * ii));
			ii++;

			mSimModeCheckBox.Location = new System.Drawing.Point(4,mDateViewCheckBox.Location.Y + (AdjChkY * ii));
			ii++;
			
			// The chart plus button takes the next free slot, so its y depends on whether the
			// comment box took a slot. The buttons below are then placed relative to it.
			if(((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
			{
				this.mCommentModeCheckBox.Visible = false;
				mChartPlusButton.Location = new System.Drawing.Point(2, mDateViewCheckBox.Location.Y + (AdjChkY * ii));
			}
			else
			{
				this.mCommentModeCheckBox.Visible = true;
				mCommentModeCheckBox.Location = new System.Drawing.Point(4,mDateViewCheckBox.Location.Y + (AdjChkY * ii));
				ii++;
				mChartPlusButton.Location = new System.Drawing.Point(2, mDateViewCheckBox.Location.Y + (AdjChkY * ii));
			}

			// Buttons are stacked 22 pixels apart below the chart plus button, starting again from
			// ii=1. For the non-forex layout with the chart plus button at 230, indicator lands at
			// 252, scale at 274, data list at 296, sim config at 318, sim result at 340, alert at
			// 362 and reload at 384.
			ii=1;
			mIndicatorButton.Location = new System.Drawing.Point(2, mChartPlusButton.Location.Y + AdjBtnY*ii);
			ii++;
			mScaleButton.Location = new System.Drawing.Point(2, mChartPlusButton.Location.Y + AdjBtnY*ii);
			ii++;
			mDataListButton.Location = new System.Drawing.Point(2, mChartPlusButton.Location.Y + AdjBtnY*ii);
			ii++;
			mSimConfigButton.Location = new System.Drawing.Point(2, mChartPlusButton.Location.Y + AdjBtnY*ii);
			ii++;
			mSimResultButton.Location = new System.Drawing.Point(2, mChartPlusButton.Location.Y + AdjBtnY*ii);
			ii++;
			mAlartButton.Location = new System.Drawing.Point(2, mChartPlusButton.Location.Y + AdjBtnY*ii);
			ii++;
			mReloadButton.Location = new System.Drawing.Point(2, mChartPlusButton.Location.Y + AdjBtnY*ii);
			ii++;
			
			// The master lists must exist before Initialize runs, because SetAshiState and
			// SetChartTypeState look up entries in them.
			CreateAshiComboBoxItem();
			CreateChartTypeComboBoxItem();
		}
		
		protected override void Dispose( bool disposing )
		{
			// Only the bar-type master list is cleared and dropped here. The chart-type list and
			// the child controls are left to normal collection and to base.Dispose.
			mAshiComboBoxItems.Clear();
			mAshiComboBoxItems = null;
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
		/// デザイナ サポートに必要なメソッドです。コードの内容を
		/// 変更しないでください。 
		/// </summary>
		private void InitializeComponent()
		{
			this.mStockMenuButton = new System.Windows.Forms.Button();
			this.mAshiLabel = new System.Windows.Forms.Label();
			this.mAshiComboBox = new System.Windows.Forms.ComboBox();
			this.mChartLabel = new System.Windows.Forms.Label();
			this.mChartComboBox = new System.Windows.Forms.ComboBox();
			this.mTermLabel = new System.Windows.Forms.Label();
			this.mTermComboBox = new System.Windows.Forms.ComboBox();
			this.mDateViewCheckBox = new System.Windows.Forms.CheckBox();
			this.mTrendLineCheckBox = new System.Windows.Forms.CheckBox();
			this.mRealModeCheckBox = new System.Windows.Forms.CheckBox();
			this.mUnitCheckBox = new System.Windows.Forms.CheckBox();
			this.mChartPlusButton = new System.Windows.Forms.Button();
			this.mIndicatorButton = new System.Windows.Forms.Button();
			this.mDataListButton = new System.Windows.Forms.Button();
			this.mScaleButton = new System.Windows.Forms.Button();
			this.mExplanatoryCheckBox = new System.Windows.Forms.CheckBox();
			this.mSimModeCheckBox = new System.Windows.Forms.CheckBox();
			this.mSimResultButton = new System.Windows.Forms.Button();
			this.mSimConfigButton = new System.Windows.Forms.Button();
			this.mCommentModeCheckBox = new System.Windows.Forms.CheckBox();
			this.mReloadButton = new System.Windows.Forms.Button();
			this.mAlartButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mStockMenuButton
			// 
			this.mStockMenuButton.Location = new System.Drawing.Point(2, 2);
			this.mStockMenuButton.Name = "mStockMenuButton";
			this.mStockMenuButton.Size = new System.Drawing.Size(104, 20);
			this.mStockMenuButton.TabIndex = 0;
			this.mStockMenuButton.Text = "銘柄変更";
			this.mStockMenuButton.Click += new System.EventHandler(this.StockMenuButton_Click);
			// 
			// mAshiLabel
			// 
			this.mAshiLabel.Location = new System.Drawing.Point(0, 30);
			this.mAshiLabel.Name = "mAshiLabel";
			this.mAshiLabel.Size = new System.Drawing.Size(24, 15);
			this.mAshiLabel.TabIndex = 1;
			this.mAshiLabel.Text = "足";
			// 
			// mAshiComboBox
			// 
			this.mAshiComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mAshiComboBox.DropDownWidth = 70;
			this.mAshiComboBox.MaxDropDownItems = 30;
			this.mAshiComboBox.Location = new System.Drawing.Point(40, 26);
			this.mAshiComboBox.Name = "mAshiComboBox";
			this.mAshiComboBox.Size = new System.Drawing.Size(68, 20);
			this.mAshiComboBox.TabIndex = 2;
			this.mAshiComboBox.SelectedIndexChanged += new System.EventHandler(this.AshiComboBox_SelectedIndexChanged);
			// 
			// mChartLabel
			// 
			this.mChartLabel.Location = new System.Drawing.Point(0, 50);
			this.mChartLabel.Name = "mChartLabel";
			this.mChartLabel.Size = new System.Drawing.Size(48, 14);
			this.mChartLabel.TabIndex = 3;
			this.mChartLabel.Text = "チャート";
			// 
			// mChartComboBox
			// 
			this.mChartComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mChartComboBox.DropDownWidth = 70;
			this.mChartComboBox.MaxDropDownItems = 30;
			this.mChartComboBox.Location = new System.Drawing.Point(40, 46);
			this.mChartComboBox.Name = "mChartComboBox";
			this.mChartComboBox.Size = new System.Drawing.Size(68, 20);
			this.mChartComboBox.TabIndex = 4;
			this.mChartComboBox.SelectedIndexChanged += new System.EventHandler(this.ChartComboBox_SelectedIndexChanged);
			// 
			// mTermLabel
			// 
			this.mTermLabel.Location = new System.Drawing.Point(0, 70);
			this.mTermLabel.Name = "mTermLabel";
			this.mTermLabel.Size = new System.Drawing.Size(32, 13);
			this.mTermLabel.TabIndex = 5;
			this.mTermLabel.Text = "本数";
			// 
			// mTermComboBox
			// 
			this.mTermComboBox.DropDownWidth = 70;
			this.mTermComboBox.MaxDropDownItems = 30;
			this.mTermComboBox.Items.AddRange(new object[] {
															   "75",
															   "100",
															   "150",
															   "200",
															   "250",
															   "300",
															   "350",
															   "400",
															   "500"});
			this.mTermComboBox.Location = new System.Drawing.Point(40, 66);
			this.mTermComboBox.Name = "mTermComboBox";
			this.mTermComboBox.Size = new System.Drawing.Size(68, 20);
			this.mTermComboBox.TabIndex = 6;
			this.mTermComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TermComboBox_KeyDown);
			this.mTermComboBox.SelectedIndexChanged += new System.EventHandler(this.TermComboBox_SelectedIndexChanged);
			this.mTermComboBox.Leave += new System.EventHandler(this.TermComboBox_Leave);
			// 
			// mDateViewCheckBox
			// 
			this.mDateViewCheckBox.Location = new System.Drawing.Point(1, 90);
			this.mDateViewCheckBox.Name = "mDateViewCheckBox";
			this.mDateViewCheckBox.Size = new System.Drawing.Size(105, 18);
			this.mDateViewCheckBox.TabIndex = 7;
			this.mDateViewCheckBox.Text = "日付/値段表示";
			this.mDateViewCheckBox.Click += new System.EventHandler(this.DateViewCheckBox_Click);
			this.mDateViewCheckBox.CheckedChanged += new System.EventHandler(this.DateViewCheckBox_CheckedChanged);
			// 
			// mTrendLineCheckBox
			// 
			this.mTrendLineCheckBox.Location = new System.Drawing.Point(1, 108);
			this.mTrendLineCheckBox.Name = "mTrendLineCheckBox";
			this.mTrendLineCheckBox.Size = new System.Drawing.Size(105, 18);
			this.mTrendLineCheckBox.TabIndex = 8;
			this.mTrendLineCheckBox.Text = "トレンドライン";
			this.mTrendLineCheckBox.Click += new System.EventHandler(this.TrendLineCheckBox_Click);
			this.mTrendLineCheckBox.CheckedChanged += new System.EventHandler(this.TrendLineCheckBox_CheckedChanged);
			// 
			// mRealModeCheckBox
			// 
			this.mRealModeCheckBox.Location = new System.Drawing.Point(1, 128);
			this.mRealModeCheckBox.Name = "mRealModeCheckBox";
			this.mRealModeCheckBox.Size = new System.Drawing.Size(105, 18);
			this.mRealModeCheckBox.TabIndex = 9;
			this.mRealModeCheckBox.Text = "リアルモード";
			this.mRealModeCheckBox.Click += new System.EventHandler(this.RealModeCheckBox_Click);
			this.mRealModeCheckBox.CheckedChanged += new System.EventHandler(this.RealModeCheckBox_CheckedChanged);
			// 
			// mUnitCheckBox
			// 
			this.mUnitCheckBox.Location = new System.Drawing.Point(1, 147);
			this.mUnitCheckBox.Name = "mUnitCheckBox";
			this.mUnitCheckBox.Size = new System.Drawing.Size(105, 18);
			this.mUnitCheckBox.TabIndex = 10;
			this.mUnitCheckBox.Text = "単位通貨換算";
			this.mUnitCheckBox.Click += new System.EventHandler(this.UnitCheckBox_Click);
			this.mUnitCheckBox.CheckedChanged += new System.EventHandler(this.UnitCheckBox_CheckedChanged);
			// 
			// mChartPlusButton
			// 
			this.mChartPlusButton.Location = new System.Drawing.Point(2, 226);
			this.mChartPlusButton.Name = "mChartPlusButton";
			this.mChartPlusButton.Size = new System.Drawing.Size(104, 20);
			this.mChartPlusButton.TabIndex = 14;
			this.mChartPlusButton.Text = "チャートプラス";
			this.mChartPlusButton.Click += new System.EventHandler(this.ChartPlusButton_Click);
			// 
			// mIndicatorButton
			// 
			this.mIndicatorButton.Location = new System.Drawing.Point(2, 248);
			this.mIndicatorButton.Name = "mIndicatorButton";
			this.mIndicatorButton.Size = new System.Drawing.Size(104, 20);
			this.mIndicatorButton.TabIndex = 15;
			this.mIndicatorButton.Text = "インジケータ設定";
			this.mIndicatorButton.Click += new System.EventHandler(this.IndicatorButton_Click);
			// 
			// mDataListButton
			// 
			this.mDataListButton.Location = new System.Drawing.Point(2, 292);
			this.mDataListButton.Name = "mDataListButton";
			this.mDataListButton.Size = new System.Drawing.Size(104, 20);
			this.mDataListButton.TabIndex = 17;
			this.mDataListButton.Text = "データ一覧";
			this.mDataListButton.Click += new System.EventHandler(this.DataListButton_Click);
			// 
			// mScaleButton
			// 
			this.mScaleButton.Location = new System.Drawing.Point(2, 270);
			this.mScaleButton.Name = "mScaleButton";
			this.mScaleButton.Size = new System.Drawing.Size(104, 20);
			this.mScaleButton.TabIndex = 16;
			this.mScaleButton.Text = "スケール設定";
			this.mScaleButton.Click += new System.EventHandler(this.ScaleButton_Click);
			// 
			// mExplanatoryCheckBox
			// 
			this.mExplanatoryCheckBox.Location = new System.Drawing.Point(1, 167);
			this.mExplanatoryCheckBox.Name = "mExplanatoryCheckBox";
			this.mExplanatoryCheckBox.Size = new System.Drawing.Size(105, 18);
			this.mExplanatoryCheckBox.TabIndex = 11;
			this.mExplanatoryCheckBox.Text = "凡例表示";
			this.mExplanatoryCheckBox.CheckedChanged += new System.EventHandler(this.mExplanatoryCheckBox_CheckedChanged);
			// 
			// mSimModeCheckBox
			// 
			this.mSimModeCheckBox.Location = new System.Drawing.Point(1, 186);
			this.mSimModeCheckBox.Name = "mSimModeCheckBox";
			this.mSimModeCheckBox.Size = new System.Drawing.Size(105, 18);
			this.mSimModeCheckBox.TabIndex = 12;
			this.mSimModeCheckBox.Text = "シミュレーション";
			this.mSimModeCheckBox.Click += new System.EventHandler(this.SimModeCheckBox_Click);
			this.mSimModeCheckBox.CheckedChanged += new System.EventHandler(this.SimModeCheckBox_CheckedChanged);
			// 
			// mSimResultButton
			// 
			this.mSimResultButton.Enabled = false;
			this.mSimResultButton.Location = new System.Drawing.Point(2, 336);
			this.mSimResultButton.Name = "mSimResultButton";
			this.mSimResultButton.Size = new System.Drawing.Size(104, 20);
			this.mSimResultButton.TabIndex = 19;
			this.mSimResultButton.Text = "ｼﾐｭﾚｰｼｮﾝ結果";
			this.mSimResultButton.Click += new System.EventHandler(this.SimResultButton_Click);
			this.mSimResultButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SimResultButton_KeyDown);
			// 
			// mSimConfigButton
			// 
			this.mSimConfigButton.Enabled = false;
			this.mSimConfigButton.Location = new System.Drawing.Point(2, 314);
			this.mSimConfigButton.Name = "mSimConfigButton";
			this.mSimConfigButton.Size = new System.Drawing.Size(104, 20);
			this.mSimConfigButton.TabIndex = 18;
			this.mSimConfigButton.Text = "ｼﾐｭﾚｰｼｮﾝ設定";
			this.mSimConfigButton.Click += new System.EventHandler(this.mSimConfigButton_Click);
			this.mSimConfigButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mSimConfigButton_KeyDown);
			// 
			// mCommentModeCheckBox
			// 
			this.mCommentModeCheckBox.Location = new System.Drawing.Point(1, 206);
			this.mCommentModeCheckBox.Name = "mCommentModeCheckBox";
			this.mCommentModeCheckBox.Size = new System.Drawing.Size(105, 18);
			this.mCommentModeCheckBox.TabIndex = 13;
			this.mCommentModeCheckBox.Text = "コメント設定";
			this.mCommentModeCheckBox.CheckedChanged += new System.EventHandler(this.mCommentModeCheckBox_CheckedChanged);
			// 
			// mReloadButton
			// 
			this.mReloadButton.Enabled = false;
			this.mReloadButton.Location = new System.Drawing.Point(2, 380);
			this.mReloadButton.Name = "mReloadButton";
			this.mReloadButton.Size = new System.Drawing.Size(104, 20);
			this.mReloadButton.TabIndex = 20;
			this.mReloadButton.Text = "再読込み";
			this.mReloadButton.Click += new System.EventHandler(this.ReloadButton_Click);
			// 
			// mAlartButton
			// 
			this.mAlartButton.Enabled = false;
			this.mAlartButton.Location = new System.Drawing.Point(2, 358);
			this.mAlartButton.Name = "mAlartButton";
			this.mAlartButton.Size = new System.Drawing.Size(104, 20);
			this.mAlartButton.TabIndex = 21;
			this.mAlartButton.Text = "アラート設定";
			this.mAlartButton.Click += new System.EventHandler(this.AlartButton_Click);
			// 
			// DPfChartInterfaceControl
			// 
			this.Controls.Add(this.mAlartButton);
			this.Controls.Add(this.mReloadButton);
			this.Controls.Add(this.mCommentModeCheckBox);
			this.Controls.Add(this.mSimConfigButton);
			this.Controls.Add(this.mSimResultButton);
			this.Controls.Add(this.mSimModeCheckBox);
			this.Controls.Add(this.mExplanatoryCheckBox);
			this.Controls.Add(this.mDataListButton);
			this.Controls.Add(this.mScaleButton);
			this.Controls.Add(this.mIndicatorButton);
			this.Controls.Add(this.mChartPlusButton);
			this.Controls.Add(this.mUnitCheckBox);
			this.Controls.Add(this.mRealModeCheckBox);
			this.Controls.Add(this.mTrendLineCheckBox);
			this.Controls.Add(this.mDateViewCheckBox);
			this.Controls.Add(this.mTermComboBox);
			this.Controls.Add(this.mTermLabel);
			this.Controls.Add(this.mChartComboBox);
			this.Controls.Add(this.mChartLabel);
			this.Controls.Add(this.mAshiComboBox);
			this.Controls.Add(this.mAshiLabel);
			this.Controls.Add(this.mStockMenuButton);
			this.Name = "DPfChartInterfaceControl";
			this.Size = new System.Drawing.Size(112, 414);
			this.ResumeLayout(false);

		}
		#endregion

		#region methods

		/// <summary>
		/// Both branches add the same twelve FOUR_PRICE_TYPE values in the same order. Only the
		/// labels for HOUR1, HOUR2 and HOUR4 differ: the forex branch says 60/120/240 minutes and
		/// the other says 1/2/4 hours. The order here is the order shown in the drop-down.
		/// </summary>
		private void CreateAshiComboBoxItem()
		{
		    if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
		    {
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("日足", DConstChartParameter.FOUR_PRICE_TYPE.DAY1));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("週足", DConstChartParameter.FOUR_PRICE_TYPE.WEEK1));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("月足", DConstChartParameter.FOUR_PRICE_TYPE.MONTH1));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("ティック", DConstChartParameter.FOUR_PRICE_TYPE.TICK));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("1分足", DConstChartParameter.FOUR_PRICE_TYPE.MIN1));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("5分足", DConstChartParameter.FOUR_PRICE_TYPE.MIN5));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("15分足", DConstChartParameter.FOUR_PRICE_TYPE.MIN15));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("30分足", DConstChartParameter.FOUR_PRICE_TYPE.MIN30));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("60分足", DConstChartParameter.FOUR_PRICE_TYPE.HOUR1));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("120分足", DConstChartParameter.FOUR_PRICE_TYPE.HOUR2));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("240分足", DConstChartParameter.FOUR_PRICE_TYPE.HOUR4));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("節足", DConstChartParameter.FOUR_PRICE_TYPE.SETSU1));
		    }
		    else
		    {
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("日足", DConstChartParameter.FOUR_PRICE_TYPE.DAY1));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("週足", DConstChartParameter.FOUR_PRICE_TYPE.WEEK1));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("月足", DConstChartParameter.FOUR_PRICE_TYPE.MONTH1));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("ティック", DConstChartParameter.FOUR_PRICE_TYPE.TICK));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("1分足", DConstChartParameter.FOUR_PRICE_TYPE.MIN1));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("5分足", DConstChartParameter.FOUR_PRICE_TYPE.MIN5));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("15分足", DConstChartParameter.FOUR_PRICE_TYPE.MIN15));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("30分足", DConstChartParameter.FOUR_PRICE_TYPE.MIN30));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("1時間足", DConstChartParameter.FOUR_PRICE_TYPE.HOUR1));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("2時間足", DConstChartParameter.FOUR_PRICE_TYPE.HOUR2));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("4時間足", DConstChartParameter.FOUR_PRICE_TYPE.HOUR4));
		        mAshiComboBoxItems.Add(new AshiComboBoxItem("節足", DConstChartParameter.FOUR_PRICE_TYPE.SETSU1));
		    }
		}

		/// <summary>
		/// LINE and SETSU share the same display text, so the two can only be told apart by their
		/// ChartType value. SetChartTypeState never enables both at once.
		/// </summary>
		private void CreateChartTypeComboBoxItem()
		{
			mChartTypeComboBoxItems.Add(new ChartTypeComboBoxItem("ローソク", DConstChartParameter.VIEW_TYPE.CANDLE));
			mChartTypeComboBoxItems.Add(new ChartTypeComboBoxItem("折れ線", DConstChartParameter.VIEW_TYPE.LINE));
			mChartTypeComboBoxItems.Add(new ChartTypeComboBoxItem("平均足", DConstChartParameter.VIEW_TYPE.AVERAGE));
			mChartTypeComboBoxItems.Add(new ChartTypeComboBoxItem("折れ線", DConstChartParameter.VIEW_TYPE.SETSU));
		}

		/// <summary>
		/// Order matters here. The Set*State calls flag master-list entries, the Add*ComboBox calls
		/// rebuild the visible lists from those flags, and SetChartViewInterface runs last. It
		/// reads fstatus.FourPriceType, which SetAshiComboBoxSelectedIndex may have just rewritten.
		/// A null status or interface leaves the whole control unchanged.
		/// </summary>
		public void Initialize(DPfChartFormStatus fstatus)
		{
			if (fstatus == null) return;
			if (fstatus.ChartInterface == null) return;
		
			SetAshiState(fstatus);
			AddAshiComboBox(fstatus);

			SetChartTypeState(fstatus);
			AddChartTypeComboBox(fstatus);

			this.SetChartViewInterface(fstatus);
		}

		/// <summary>
		/// Linear search of the master list. It returns null if the type was never added, and every
		/// caller dereferences the result directly, so each type named in SetAshiState must be
		/// present in CreateAshiComboBoxItem.
		/// </summary>
		private AshiComboBoxItem FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE type)
		{
			foreach(AshiComboBoxItem item in mAshiComboBoxItems)
				if(item.FourPriceType == type)
					return item;

			return null;
		}

		/// <summary>
		/// Each of the four branches sets all twelve entries, so flags left from an earlier
		/// Initialize are always overwritten. SetAshi may then turn tick off again. The branches
		/// are chosen by the interface's over-day and under-day capability flags.
		/// </summary>
		private void SetAshiState(DPfChartFormStatus fstatus)
		{
			DChartInterface Int = fstatus.ChartInterface;
			bool is_fx = false;
			// The forex flag only decides whether the 30-minute, 2-hour and 4-hour entries are
			// offered in the intraday branches.
			if(((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX) is_fx = true;
		
			this.mAshiLabel.Enabled = true;
			this.mAshiComboBox.Enabled = true;
			
			// Both day-and-above and intraday bars are allowed. The MC trade type gets only the
			// day, week and month entries plus the SETSU1 entry if AshiSetsu is set. Other trade
			// types get the intraday entries instead, and SETSU1 is turned off for them.
			if(Int.AshiOverDay && Int.AshiUnderDay)
			{
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.DAY1).Enabled = true;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.WEEK1).Enabled = true;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MONTH1).Enabled = true;

				if(Int.TradeType == DConstTrade.TRADE_TYPE.MC)
				{
					if(Int.AshiSetsu)
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.SETSU1).Enabled = true;
					else
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.SETSU1).Enabled = false;

					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.TICK).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN1).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN5).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN15).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR1).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN30).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR2).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR4).Enabled = false;
				}
				else
				{
					// Tick needs three things at once: the interface allows tick, the host has not
					// hidden tick through TickMenuVisible, and the status is not in display-period
					// mode. For example, with period mode on, tick stays off even when AshiTick is
					// true.
					if(Int.AshiTick && mTickMenuVisible && !fstatus.DisplayPriodMode)
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.TICK).Enabled = true;
					else
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.TICK).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN1).Enabled = true;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN5).Enabled = true;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN15).Enabled = true;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR1).Enabled = true;

					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.SETSU1).Enabled = false;

					if(is_fx)
					{
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN30).Enabled = true;
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR2).Enabled = true;
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR4).Enabled = true;
					}
					else
					{
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN30).Enabled = false;
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR2).Enabled = false;
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR4).Enabled = false;
					}
				}
			}
			else if(Int.AshiOverDay)
			{
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.DAY1).Enabled = true;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.WEEK1).Enabled = true;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MONTH1).Enabled = true;

				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.SETSU1).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.TICK).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN1).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN5).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN15).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR1).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN30).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR2).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR4).Enabled = false;
			}
			else if(Int.AshiUnderDay)
			{
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.DAY1).Enabled = true;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.WEEK1).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MONTH1).Enabled = false;

				if(Int.TradeType == DConstTrade.TRADE_TYPE.MC)
				{
					if(Int.AshiSetsu)
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.SETSU1).Enabled = true;
					else
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.SETSU1).Enabled = false;

					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.TICK).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN1).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN5).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN15).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR1).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN30).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR2).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR4).Enabled = false;
				}
				else
				{
					if(Int.AshiTick && mTickMenuVisible && !fstatus.DisplayPriodMode)
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.TICK).Enabled = true;
					else
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.TICK).Enabled = false;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN1).Enabled = true;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN5).Enabled = true;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN15).Enabled = true;
					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR1).Enabled = true;

					FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.SETSU1).Enabled = false;

					if(is_fx)
					{
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN30).Enabled = true;
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR2).Enabled = true;
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR4).Enabled = true;
					}
					else
					{
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN30).Enabled = false;
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR2).Enabled = false;
						FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR4).Enabled = false;
					}
				}
			}
			else
			{
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.DAY1).Enabled = true;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.WEEK1).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MONTH1).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.SETSU1).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.TICK).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN1).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN5).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN15).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR1).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.MIN30).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR2).Enabled = false;
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.HOUR4).Enabled = false;

				this.mAshiLabel.Enabled = false;
				this.mAshiComboBox.Enabled = false;
			}

			// Runs after the branches so that the search-code rule can override whatever tick
			// setting they chose.
			SetAshi(fstatus.SearchCode);
		}

		/// <summary>
		/// The selection handler is detached while the list is rebuilt and the selection restored,
		/// so these changes from code do not raise AshiChanged. Removing a newly built delegate
		/// works because delegates compare equal by target and method.
		/// </summary>
		private void AddAshiComboBox(DPfChartFormStatus fstatus)
		{
			this.mAshiComboBox.SelectedIndexChanged -= new System.EventHandler(this.AshiComboBox_SelectedIndexChanged);
			
			this.mAshiComboBox.BeginUpdate();
			
			this.mAshiComboBox.Items.Clear();

			foreach (AshiComboBoxItem item in mAshiComboBoxItems)
				if(item.Enabled)
					this.mAshiComboBox.Items.Add(item);

			SetAshiComboBoxSelectedIndex(fstatus);

			this.mAshiComboBox.EndUpdate();
			this.mAshiComboBox.SelectedIndexChanged += new System.EventHandler(this.AshiComboBox_SelectedIndexChanged);

			// With one entry or none there is nothing to choose, so the drop-down is disabled even
			// if SetAshiState enabled it.
			if(mAshiComboBox.Items.Count <= 1)
			{
				this.mAshiLabel.Enabled = false;
				this.mAshiComboBox.Enabled = false;
			}
		}

		/// <summary>
		/// Tries three fallbacks in order. First it selects the entry matching the status. If that
		/// type was filtered out, it selects DAY1 and writes DAY1 back into the status. Only if
		/// DAY1 is also missing does it select index 0 and copy that entry's type back.
		/// SetAshiState enables DAY1 in all four branches, so on the Initialize path the second
		/// step finds it.
		/// </summary>
		private void SetAshiComboBoxSelectedIndex(DPfChartFormStatus fstatus)
		{

			int ii = 0;
			foreach (AshiComboBoxItem item in this.mAshiComboBox.Items)
			{
				if(item.FourPriceType == fstatus.FourPriceType)
				{
					this.mAshiComboBox.SelectedIndex = ii;
					return;
				}
				ii++;
			}

			ii = 0;
			foreach (AshiComboBoxItem item in this.mAshiComboBox.Items)
			{
				if(item.FourPriceType == DConstChartParameter.FOUR_PRICE_TYPE.DAY1)
				{
					this.mAshiComboBox.SelectedIndex = ii;
					fstatus.FourPriceType = DConstChartParameter.FOUR_PRICE_TYPE.DAY1;
					return;
				}
				ii++;
			}

			this.mAshiComboBox.SelectedIndex = 0;
			fstatus.FourPriceType = GetAshiType();
		}

		/// <summary>
		/// Same lookup as FindAshiComboBoxItem, over the chart-type master list. It returns null
		/// for a type that was never added.
		/// </summary>
		private ChartTypeComboBoxItem FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE type)
		{
			foreach(ChartTypeComboBoxItem item in mChartTypeComboBoxItems)
				if(item.ChartType == type)
					return item;

			return null;
		}

		/// <summary>
		/// When Int.ChartType is false, candle, line and the optional average entry are still
		/// listed, but the drop-down is disabled. The user can see the current type but cannot
		/// change it.
		/// </summary>
		private void SetChartTypeState(DPfChartFormStatus fstatus)
		{
			DChartInterface Int = fstatus.ChartInterface;
		
			this.mChartLabel.Enabled = true;
			this.mChartComboBox.Enabled = true;

			if(Int.ChartType)
			{
				// SETSU and tick capabilities each leave a single fixed chart type, so the
				// drop-down is disabled and holds only that one entry.
				if(Int.ChartTypeSetsu)
				{
					this.mChartLabel.Enabled = false;
					this.mChartComboBox.Enabled = false;
				
					FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.CANDLE).Enabled = false;
					FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.LINE).Enabled = false;
					FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.AVERAGE).Enabled = false;
					FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.SETSU).Enabled = true;
				}
				else if(Int.ChartTypeTick)
				{
					this.mChartLabel.Enabled = false;
					this.mChartComboBox.Enabled = false;
				
					FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.CANDLE).Enabled = false;
					FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.LINE).Enabled = true;
					FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.AVERAGE).Enabled = false;
					FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.SETSU).Enabled = false;
				}
				else
				{
					FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.CANDLE).Enabled = true;
					FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.LINE).Enabled = true;
					if(Int.ChartTypeAverage)
						FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.AVERAGE).Enabled = true;
					else
						FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.AVERAGE).Enabled = false;
					FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.SETSU).Enabled = false;
				}
			}
			else
			{
				FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.CANDLE).Enabled = true;
				FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.LINE).Enabled = true;
				if(Int.ChartTypeAverage)
					FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.AVERAGE).Enabled = true;
				else
					FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.AVERAGE).Enabled = false;
				FindChartTypeComboBoxItem(DConstChartParameter.VIEW_TYPE.SETSU).Enabled = false;

				this.mChartLabel.Enabled = false;
				this.mChartComboBox.Enabled = false;
			}
			
		}

		/// <summary>
		/// Rebuilds the visible chart-type list with its handler detached, as AddAshiComboBox does.
		/// It has no single-item check because SetChartTypeState already disables the drop-down in
		/// each case that leaves one entry.
		/// </summary>
		private void AddChartTypeComboBox(DPfChartFormStatus fstatus)
		{
			this.mChartComboBox.SelectedIndexChanged -= new System.EventHandler(this.ChartComboBox_SelectedIndexChanged);
			
			this.mChartComboBox.BeginUpdate();
			
			this.mChartComboBox.Items.Clear();

			foreach (ChartTypeComboBoxItem item in mChartTypeComboBoxItems)
				if(item.Enabled)
					this.mChartComboBox.Items.Add(item);

			SetChartTypeComboBoxSelectedIndex(fstatus);

			this.mChartComboBox.EndUpdate();
			this.mChartComboBox.SelectedIndexChanged += new System.EventHandler(this.ChartComboBox_SelectedIndexChanged);
		}

		/// <summary>
		/// Same three-step fallback as the bar-type version, using CANDLE as the default. For
		/// example, under tick capability the list holds only LINE. A status type of CANDLE matches
		/// nothing and CANDLE is absent, so index 0 (LINE) is selected and the status is updated to
		/// LINE.
		/// </summary>
		private void SetChartTypeComboBoxSelectedIndex(DPfChartFormStatus fstatus)
		{

			int ii = 0;
			foreach (ChartTypeComboBoxItem item in this.mChartComboBox.Items)
			{
				if(item.ChartType == fstatus.ChartType)
				{
					this.mChartComboBox.SelectedIndex = ii;
					return;
				}
				ii++;
			}

			ii = 0;
			foreach (ChartTypeComboBoxItem item in this.mChartComboBox.Items)
			{
				if(item.ChartType == DConstChartParameter.VIEW_TYPE.CANDLE)
				{
					this.mChartComboBox.SelectedIndex = ii;
					fstatus.ChartType = DConstChartParameter.VIEW_TYPE.CANDLE;
					return;
				}
				ii++;
			}

			this.mChartComboBox.SelectedIndex = 0;
			fstatus.ChartType = GetChartType();
		}


		/// <summary>
		/// Items are strings, so the match compares text. A term of 150 selects the 150 item. A
		/// term of 120 is not in the list, so the editable box just shows 120 with no item
		/// selected.
		/// </summary>
		private void SetTermComboBoxSelectedIndex(DPfChartFormStatus fstatus)
		{

			int ii = 0;
			foreach (string item in this.mTermComboBox.Items)
			{
				if (item == fstatus.Term.ToString())
				{
					this.mTermComboBox.SelectedIndex = ii;
					return;
				}
				ii++;
			}

			// 指定本数がコンボにない場合はテキスト設定
			this.mTermComboBox.Text = fstatus.Term.ToString();

		}

		/// <summary>
		/// Sets each checkbox and button from the interface capability flags and the saved status
		/// values. Setting Checked here raises the matching CheckedChanged event whenever the value
		/// actually changes, because those handlers stay attached.
		/// </summary>
		private void SetChartViewInterface(DPfChartFormStatus fstatus) 
		{
			DChartInterface Int = fstatus.ChartInterface;

			//本数
			if(!Int.Term)
			{
				mTermLabel.Enabled = false;
				mTermComboBox.Enabled = false;
			}
			else
			{
				mTermLabel.Enabled = true;
				mTermComboBox.Enabled = true;
				SetTermComboBoxSelectedIndex(fstatus);
			}

			//日付/値段表示
			if(fstatus.FourPriceType == DConstChartParameter.FOUR_PRICE_TYPE.TICK ||
				fstatus.FourPriceType == DConstChartParameter.FOUR_PRICE_TYPE.MIN1 ||
				fstatus.FourPriceType == DConstChartParameter.FOUR_PRICE_TYPE.MIN5 ||
				fstatus.FourPriceType == DConstChartParameter.FOUR_PRICE_TYPE.MIN15 ||
				fstatus.FourPriceType == DConstChartParameter.FOUR_PRICE_TYPE.MIN30 ||
				fstatus.FourPriceType == DConstChartParameter.FOUR_PRICE_TYPE.HOUR1 ||
				fstatus.FourPriceType == DConstChartParameter.FOUR_PRICE_TYPE.HOUR2 ||
				fstatus.FourPriceType == DConstChartParameter.FOUR_PRICE_TYPE.HOUR4 ||
				fstatus.FourPriceType == DConstChartParameter.FOUR_PRICE_TYPE.SETSU1)
			{
				// Date view is forced off for tick, intraday and SETSU1 bars. For day, week and
				// month bars it follows the interface flag and the saved DateMode.
				mDateViewCheckBox.Enabled = false;
				mDateViewCheckBox.Checked = false;
			}
			else if(!Int.DateMode)
			{
				// Unlike the branch above, this one disables the box but leaves its Checked value
				// as it was.
				mDateViewCheckBox.Enabled = false;
			}
			else
			{
				mDateViewCheckBox.Enabled = true;
				mDateViewCheckBox.Checked = fstatus.DateMode;
			}

			//トレンドライン
			if(!Int.TrendLine)
			{
				mTrendLineCheckBox.Enabled = false;
			}
			else
			{
				mTrendLineCheckBox.Enabled = true;
				mTrendLineCheckBox.Checked = fstatus.TrendLineMode;
			}

			//リアル
			if(fstatus.FourPriceType == DConstChartParameter.FOUR_PRICE_TYPE.TICK)
			{
				// Tick charts never allow real mode or reload. The reload button is also disabled
				// here because SetRealModeCheckBox is skipped.
				mRealModeCheckBox.Checked = false;
				mRealModeCheckBox.Enabled = false;
				mReloadButton.Enabled = false;
			}
			else if(fstatus.DisplayPriodMode)
			{
				// The period end is read as a date with slashes. After the slashes are removed,
				// the first four digits are the year, the next two the month and the last two the
				// day. The time is set to 23:59:59 so the whole end day counts. A string shorter
				// than eight digits once the slashes are gone throws here.
				string tmp = fstatus.DisplayPriodEnd;
				System.DateTime day_end = new DateTime(
															System.Convert.ToInt32(tmp.Replace("/","").Substring(0,4)),
															System.Convert.ToInt32(tmp.Replace("/","").Substring(4,2)),
															System.Convert.ToInt32(tmp.Replace("/","").Substring(6,2))
															,23,59,59
													  );

				// Real mode is offered only when the period reaches the current date held by
				// DSystemStatus. For the spread-type form (PROFIT_CHART_SAYA), the bar type must
				// also have a numeric value of 100 or more.
				if(day_end >= DSystemStatus.Instance.DGToday 
					&& (fstatus.FormStatusID != DConstFormStatus.ID.PROFIT_CHART_SAYA)
					)
				{
					SetRealModeCheckBox(fstatus);
				}
				else if(day_end >= DSystemStatus.Instance.DGToday 
					&& (fstatus.FormStatusID == DConstFormStatus.ID.PROFIT_CHART_SAYA)
					&& ((short)fstatus.FourPriceType >= 100)
					)
				{
					SetRealModeCheckBox(fstatus);
				}
				else
				{
					mRealModeCheckBox.Checked = false;
					mRealModeCheckBox.Enabled = false;
					// Clears the capability flag on the shared interface object itself, not just
					// the checkbox. Any later read of Int.RealMode on the same object sees false.
					Int.RealMode = false;
				}
			}
			else
			{
				SetRealModeCheckBox(fstatus);
			}
			
			//単位チャート
			if(fstatus.UnitMagnification <= 0 || fstatus.UnitMagnification == 1 || fstatus.UnitMagnificationType != 1)
			{
				mUnitCheckBox.Checked = false;
				mUnitCheckBox.Enabled = false;
			}
			else
			{
				mUnitCheckBox.Enabled = true;
				mUnitCheckBox.Checked = fstatus.UnitMode;
			}
			// For the spread-type form, the second leg is checked as well. The box stays disabled
			// only when both legs fail the rule above. If either leg qualifies, the box is enabled
			// and takes UnitMode from the spread status.
			if(fstatus.FormStatusID == DConstFormStatus.ID.PROFIT_CHART_SAYA)
			{
				DPfChartSayaFormStatus fstatus2 = (DPfChartSayaFormStatus)fstatus;
				if((fstatus2.UnitMagnification2 <= 0 || fstatus2.UnitMagnification2 == 1 || fstatus2.UnitMagnificationType2 != 1)
					&& !mUnitCheckBox.Enabled)
				{
					mUnitCheckBox.Checked = false;
					mUnitCheckBox.Enabled = false;
				}
				else
				{
					mUnitCheckBox.Enabled = true;
					mUnitCheckBox.Checked = fstatus2.UnitMode;
				}
			}

			//シミュレーション
			if(!Int.SimMode)
			{
				mSimModeCheckBox.Enabled = false;
				mSimModeCheckBox.Checked = false;
			}
			else
			{
				mSimModeCheckBox.Enabled = true;
				mSimModeCheckBox.Checked = fstatus.SimulationParameter.SimMode;
			}

			//凡例表示
			if(!Int.ExplanatoryMode)
			{
				mExplanatoryCheckBox.Enabled = false;
				mExplanatoryCheckBox.Checked = false;
			}
			else
			{
				mExplanatoryCheckBox.Enabled = true;
				mExplanatoryCheckBox.Checked = fstatus.ExplanatoryMode;
			}
				
			//コメント設定
			if(!Int.CommentMode)
			{
				mCommentModeCheckBox.Enabled = false;
				mCommentModeCheckBox.Checked = false;
			}
			else
			{
				mCommentModeCheckBox.Enabled = true;
				mCommentModeCheckBox.Checked = fstatus.CommentMode;
			}

			//チャートプラス
			if(!Int.ChartPlus)
				mChartPlusButton.Enabled = false;
			else
				mChartPlusButton.Enabled = true;

			//インジケーター設定
			if(!Int.Indicator)
				mIndicatorButton.Enabled = false;
			else
				mIndicatorButton.Enabled = true;

			//データ一覧
			if(!Int.DataList)
				mDataListButton.Enabled = false;
			else
				mDataListButton.Enabled = true;

			//アラート設定(通常チャートのみ)
			if(fstatus.FormStatusID == DConstFormStatus.ID.PROFIT_CHART_NORMAL)
				mAlartButton.Enabled = true;
			else
				mAlartButton.Enabled = false;

			//再読み込みボタンは
			//GRCLICK, GAZARチャート専用
			if(fstatus.TradeType == "GRCLICK" || fstatus.TradeType == "GAZAR")
				mReloadButton.Visible = true;
			else
				mReloadButton.Visible = false;

		}

		/// <summary>
		/// For the two trade types named in SetChartViewInterface, a bar type with a numeric value
		/// of 100 or more swaps real mode for the reload button and returns early. In every other
		/// allowed case, real mode follows the status and reload is disabled. The branch where the
		/// interface does not allow real mode leaves the reload button's state untouched.
		/// </summary>
		private void SetRealModeCheckBox(DPfChartFormStatus fstatus)
		{
			DChartInterface Int = fstatus.ChartInterface;
		
			if(!Int.RealMode)
			{
				mRealModeCheckBox.Checked = false;
				mRealModeCheckBox.Enabled = false;
			}
			else
			{
				if(fstatus.TradeType == "GRCLICK" || fstatus.TradeType == "GAZAR")
				{
					if((short)fstatus.FourPriceType >= 100)
					{
						mRealModeCheckBox.Checked = false;
						mRealModeCheckBox.Enabled = false;
						mReloadButton.Enabled = true;
						return;
					}
				}
				mRealModeCheckBox.Enabled = true;
				mRealModeCheckBox.Checked = fstatus.RealMode;
				mReloadButton.Enabled = false;
			}
		}

		private DConstChartParameter.FOUR_PRICE_TYPE GetAshiType()
		{
			// A drop-down with no selection reads as DAY1. This is the same default that
			// SetAshiComboBoxSelectedIndex falls back to.
			if(mAshiComboBox.SelectedIndex < 0) return DConstChartParameter.FOUR_PRICE_TYPE.DAY1;

			AshiComboBoxItem item = (AshiComboBoxItem)(this.mAshiComboBox.Items[this.mAshiComboBox.SelectedIndex]);
			return item.FourPriceType;
		}

		private DConstChartParameter.VIEW_TYPE GetChartType()
		{
			// A drop-down with no selection reads as CANDLE, matching the chart-type fallback.
			if(mChartComboBox.SelectedIndex < 0) return DConstChartParameter.VIEW_TYPE.CANDLE;

			ChartTypeComboBoxItem item = (ChartTypeComboBoxItem)(this.mChartComboBox.Items[this.mChartComboBox.SelectedIndex]);
			return item.ChartType;
		}
	
		/// <summary>
		/// Turns off the tick entry for the exact code and the code prefix tested below, whatever
		/// SetAshiState decided. AddAshiComboBox runs afterwards, so the entry is left out of the
		/// visible list.
		/// </summary>
		private void SetAshi(string SearchCode)
		{
			DPfMCLoginAFData.DNewsCdM.Detail detail;
			detail = new DPfMCLoginAFData.DNewsCdM.Detail();
		
			//tick in TSE 11 111
		
			if(SearchCode.StartsWith("4GTS1") || SearchCode == "3TSE11")
				FindAshiComboBoxItem(DConstChartParameter.FOUR_PRICE_TYPE.TICK).Enabled = false;

		}

		//本数を取ってくる
		private int GetTerm()
		{
			// Convert.ToInt16 with base 10 throws on empty or non-digit text and on values outside
			// the short range.
			return System.Convert.ToInt16(mTermComboBox.Text, TermValueMin);
		}

		//銘柄メニュー
		private void StockMenuButton_Click(object sender, System.EventArgs e)
		{
			if(StockMenuClick != null) StockMenuClick(this, e);
		}

		private void StockMenuButton_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter on the focused button gives keyboard users the same event as a mouse click.
			// The other button KeyDown handlers below follow the same pattern.
			if(e.KeyCode == Keys.Enter)
				StockMenuClick(this, e);
		}

		//足コンボボックス
		private void AshiComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(AshiChanged != null) AshiChanged(this, e);
		}

		//チャートコンボボックス
		private void ChartComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ChartTypeChanged != null) ChartTypeChanged(this, e);
		}

		//本数コンボボックス
		private void TermComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Picking a listed value goes straight to TermChanged. Typed values reach TermChanged
			// only through TermChangedChk on Leave or Enter.
			if(TermChanged != null) TermChanged(this, e);
		}

		private void TermComboBox_Leave(object sender, System.EventArgs e)
		{
			TermChangedChk(sender, e);
		}

		private void TermComboBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Both tests match the Enter key, one by key value and one by key code.
			if(e.KeyValue == (char)System.Windows.Forms.Keys.Enter 
				|| e.KeyCode == Keys.Enter)
			{
				TermChangedChk(sender, e);
			}
		}
	
		/// <summary>
		/// Validates typed input against the 10 to 500 range. For example, 5 shows the error,
		/// resets the text to 10 and returns focus to the box. 600 resets the text to 500. 150
		/// raises TermChanged. A reset value does not raise TermChanged.
		/// </summary>
		private void TermChangedChk(object sender, EventArgs e)
		{
		
			//本数に入力値があるかどうか
			try
			{

				// Leave also fires while windows close, so validation is skipped while the owning
				// form or its MDI parent is being disposed. This avoids a message box during
				// teardown.
				if(base.ParentForm.Disposing)
					return;
				if(base.ParentForm.MdiParent.Disposing)
					return;

				// Convert.ToInt32 runs before the empty-text test, so empty or non-numeric text
				// throws and is handled by the catch below rather than by this branch.
				if(System.Convert.ToInt32(mTermComboBox.Text) < TermValueMin
					|| mTermComboBox.Text == "")
				{
					MessageBox.Show("本数は "
						+ TermValueMin.ToString()
						+ "～" 
						+ TermValueMax.ToString()
						+ " の間で入力してください。", "本数指示エラー");
					mTermComboBox.Text = TermValueMin.ToString();
					mTermComboBox.Focus();
					return;
				}
			
				if(System.Convert.ToInt32(mTermComboBox.Text) > TermValueMax)
				{
					MessageBox.Show("本数は "
						+ TermValueMin.ToString()
						+ "～" 
						+ TermValueMax.ToString()
						+ " の間で入力してください。", "本数指示エラー");
					mTermComboBox.Text = TermValueMax.ToString();
					mTermComboBox.Focus();
					return;
				}
			
				if(TermChanged != null)
				{
					TermChanged(this, e);
				}
			}
			catch
			{
				// Any exception inside the try ends here, including a failed parse. The catch
				// shows the same range message and resets the text to the minimum, 10.
				MessageBox.Show("本数は "
					+ TermValueMin.ToString()
					+ "～" 
					+ TermValueMax.ToString()
					+ " の間で入力してください。", "本数指示エラー");
				mTermComboBox.Text = TermValueMin.ToString();
				mTermComboBox.Focus();
			}
		}

		//日付/値段
		private void DateViewCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(DateViewCheckedChanged != null) DateViewCheckedChanged(this, e);
		}
		private void DateViewCheckBox_Click(object sender, System.EventArgs e)
		{
			if(DateViewClick != null) DateViewClick(this, e);
		}

		//トレンドライン
		private void TrendLineCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(TrendLineCheckedChanged != null) TrendLineCheckedChanged(this, e);
		}

		private void TrendLineCheckBox_Click(object sender, System.EventArgs e)
		{
			if(TrendLineClick != null) TrendLineClick(this, e);
		}

		//リアル
		private void RealModeCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(RealModeCheckedChanged != null) RealModeCheckedChanged(this, e);
		}

		private void RealModeCheckBox_Click(object sender, System.EventArgs e)
		{
			if(RealModeClick != null) RealModeClick(this, e);
		}

		//単位モード
		private void UnitCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(UnitModeCheckedChanged != null) UnitModeCheckedChanged(this, e);
		}

		private void UnitCheckBox_Click(object sender, System.EventArgs e)
		{
			if(UnitModeClick != null) UnitModeClick(this, e);
		}

		//チャートプラスボタン
		private void ChartPlusButton_Click(object sender, System.EventArgs e)
		{
			if(ChartPlusClick != null) ChartPlusClick(this, e);
		}

		private void ChartPlusButton_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
				ChartPlusClick(this, e);
		}

		//インジケーター設定ボタン
		private void IndicatorButton_Click(object sender, System.EventArgs e)
		{
			if(IndicatorClick != null) IndicatorClick(this, e);
		}

		private void IndicatorButton_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
				IndicatorClick(this, e);
		}

		//データ一覧ボタン
		private void DataListButton_Click(object sender, System.EventArgs e)
		{
			if(DataListClick != null) DataListClick(this, e);
		}

		private void DataListButton_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
				DataListClick(this, e);
		}

		//スケール設定ボタン
		private void ScaleButton_Click(object sender, System.EventArgs e)
		{
			if(ScaleClick != null) ScaleClick(this, e);
		}

		private void ScaleButton_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
				ScaleClick(this, e);
		}

		private void mExplanatoryCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(ExplanatoryModeCheckedChanged != null) ExplanatoryModeCheckedChanged(this, e);
		}

		private void mCommentModeCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(CommentModeCheckedChanged != null) CommentModeCheckedChanged(this, e);
		}

		private void SimModeCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// The sim config and result buttons start disabled in the designer and are usable only
			// while simulation mode is checked. This holds whether the change came from the user
			// or from SetChartViewInterface.
			if(mSimModeCheckBox.Checked)
			{
				mSimConfigButton.Enabled= true;
				mSimResultButton.Enabled= true;
			}
			else
			{
				mSimConfigButton.Enabled= false;
				mSimResultButton.Enabled= false;
			}
			if(SimModeCheckedChanged != null) SimModeCheckedChanged(this, e);
		}
		private void SimModeCheckBox_Click(object sender, System.EventArgs e)
		{
			if(SimModeClick != null) SimModeClick(this, e);
		}

		private void mSimConfigButton_Click(object sender, System.EventArgs e)
		{
			if(SimConfigClick != null) SimConfigClick(this, e);
		}

		private void mSimConfigButton_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
				SimConfigClick(this, e);
		}

		private void SimResultButton_Click(object sender, System.EventArgs e)
		{
			if(SimResultClick != null) SimResultClick(this, e);
		}

		/// <summary>
		/// This handler has exactly one subscription because the constructor removes the designer's
		/// copy before adding it again.
		/// </summary>
		private void SimResultButton_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
				SimResultClick(this, e);
		}

		private void ReloadButton_Click(object sender, System.EventArgs e)
		{
			if(ReloadClick != null) ReloadClick(this, e);

		}

		private void AlartButton_Click(object sender, System.EventArgs e)
		{
			if(AlartClick != null) AlartClick(this, e);
		}

		/// <summary>
		/// Enter raises ReloadClick as a click would. The button can only take focus while
		/// SetRealModeCheckBox has enabled it and the trade type has made it visible.
		/// </summary>
		private void ReloadButton_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
				ReloadClick(this, e);
		}
		#endregion
	}
}
