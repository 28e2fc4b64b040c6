using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
    /// <summary>
    /// チャートビュー用クラス(画面の生成)
    /// </summary>
    public partial class DPfChartView : DChartView, IMasterUpdateable, IColorChangeable, IPrintable, ICopyable
    {
        /// <summary>ラベル行・ボーダーの下に置くチャートの上端</summary>
        private const int ChartTop = 26;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fstatus">チャートのフォームステータス</param>
        /// <param name="hScrollBar">水平スクロールバーを表示する</param>
        /// <param name="vScrollBar">垂直スクロールバーを最初から表示する</param>
        /// <param name="fourPriceLabels">最終データ(日時・四本)のラベルを表示する</param>
        /// <param name="titleName">タイトル(画面種別名)</param>
        public DPfChartView(DPfChartFormStatus fstatus, bool hScrollBar, bool vScrollBar, bool fourPriceLabels, string titleName)
            : base(fstatus)
        {
            this.mTitleName = titleName;
            this.mLastClosingPricePL = "";
            this.mLastClosingPriceCH = "";
            this.mBufScaleInfo = new bufScaleInfo[2];
            this.plBuffer = new ArrayList();
            this.mSetClr = new DSetupColor();

            // The chart, panel and scroll bars exist before InitializeComponent attaches the
            // SizeChanged handler that lays them out with the labels.
            CreateChartControls(hScrollBar, vScrollBar);
            InitializeComponent();
            // The labels are laid out by ChangeChartConfigure below.
            this.mFourPriceLabels = fourPriceLabels;

            // The chart is opened on the chart database and configured from the form status;
            // the data itself is requested later by RequestStart.
            InitializeChart();
        }

        /// <summary>
        /// チャート・設定パネル・スクロールバーの生成と配置
        /// </summary>
        private void CreateChartControls(bool hScrollBar, bool vScrollBar)
        {
            this.SuspendLayout();

            // 設定パネル(タブをクリックすると開閉する)
            this.mTabControlChart = new System.Windows.Forms.TabControl();
            this.mTabPageChart = new System.Windows.Forms.TabPage();
            this.mChartInterfaceCntrol = new DPfChartInterfaceControl();
            this.mTabControlChart.Location = new Point(0, 0);
            this.mTabControlChart.Size = new Size(ControlPanelWidth - 4, 20);
            this.mTabControlChart.Name = "mTabControlChart";
            this.mTabControlChart.Click += new EventHandler(this.TabControlChart_Click);
            this.mTabPageChart.Text = "チャート設定";
            this.mTabPageChart.Name = "mTabPageChart";
            this.mTabPageChart.AutoScroll = true;
            this.mChartInterfaceCntrol.Location = new Point(4, 4);
            this.mChartInterfaceCntrol.Name = "mChartInterfaceCntrol";
            this.mTabPageChart.Controls.Add(this.mChartInterfaceCntrol);
            this.mTabControlChart.Controls.Add(this.mTabPageChart);

            this.mChartInterfaceCntrol.StockMenuClick += new DPfChartInterfaceControl.StockMenuClickEventHandler(this.ChartSettingCntrol_StockMenuClick);
            this.mChartInterfaceCntrol.AshiChanged += new DPfChartInterfaceControl.AshiChangedEventHandler(this.ChartSettingCntrol_AshiChanged);
            this.mChartInterfaceCntrol.ChartTypeChanged += new DPfChartInterfaceControl.ChartTypeChangedEventHandler(this.ChartSettingCntrol_ChartTypeChanged);
            this.mChartInterfaceCntrol.TermChanged += new DPfChartInterfaceControl.TermChangedEventHandler(this.ChartSettingCntrol_TermChanged);
            this.mChartInterfaceCntrol.DateViewCheckedChanged += new DPfChartInterfaceControl.DateViewCheckedChangedEventHandler(this.ChartSettingCntrol_DateViewCheckedChanged);
            this.mChartInterfaceCntrol.DateViewClick += new DPfChartInterfaceControl.DateViewClickEventHandler(this.ChartSettingCntrol_DateViewClick);
            this.mChartInterfaceCntrol.TrendLineClick += new DPfChartInterfaceControl.TrendLineClickEventHandler(this.ChartSettingCntrol_TrendLineClick);
            this.mChartInterfaceCntrol.RealModeCheckedChanged += new DPfChartInterfaceControl.RealModeCheckedChangedEventHandler(this.ChartSettingCntrol_RealModeCheckedChanged);
            this.mChartInterfaceCntrol.RealModeClick += new DPfChartInterfaceControl.RealModeClickEventHandler(this.ChartSettingCntrol_RealModeClick);
            this.mChartInterfaceCntrol.UnitModeCheckedChanged += new DPfChartInterfaceControl.UnitModeCheckedChangedEventHandler(this.ChartSettingCntrol_UnitModeCheckedChanged);
            this.mChartInterfaceCntrol.UnitModeClick += new DPfChartInterfaceControl.UnitModeClickEventHandler(this.ChartSettingCntrol_UnitModeClick);
            this.mChartInterfaceCntrol.ExplanatoryModeCheckedChanged += new DPfChartInterfaceControl.ExplanatoryModeCheckedChangedEventHandler(this.ChartSettingCntrol_ExplanatoryCheckedChanged);
            this.mChartInterfaceCntrol.ChartPlusClick += new DPfChartInterfaceControl.ChartPlusClickEventHandler(this.ChartSettingCntrol_ChartPlusClick);
            this.mChartInterfaceCntrol.IndicatorClick += new DPfChartInterfaceControl.IndicatorClickEventHandler(this.ChartSettingCntrol_IndicatorClick);
            this.mChartInterfaceCntrol.ScaleClick += new DPfChartInterfaceControl.ScaleClickEventHandler(this.ChartSettingCntrol_ScaleClick);
            this.mChartInterfaceCntrol.DataListClick += new DPfChartInterfaceControl.DataListClickEventHandler(this.ChartSettingCntrol_DataListClick);
            this.mChartInterfaceCntrol.SimModeCheckedChanged += new DPfChartInterfaceControl.SimModeCheckedChangedEventHandler(this.ChartSettingCntrol_SimModeCheckedChanged);
            this.mChartInterfaceCntrol.SimModeClick += new DPfChartInterfaceControl.SimModeClickEventHandler(this.ChartSettingCntrol_SimModeClick);
            this.mChartInterfaceCntrol.SimConfigClick += new DPfChartInterfaceControl.SimConfigClickEventHandler(this.ChartSettingCntrol_SimConfigClick);
            this.mChartInterfaceCntrol.SimResultClick += new DPfChartInterfaceControl.SimResultClickEventHandler(this.ChartSettingCntrol_SimResultClick);
            this.mChartInterfaceCntrol.CommentModeCheckedChanged += new DPfChartInterfaceControl.CommentModeCheckedChangedEventHandler(this.ChartSettingCntrol_CommentModeCheckedChanged);
            this.mChartInterfaceCntrol.ReloadClick += new DPfChartInterfaceControl.ReloadClickEventHandler(this.ChartSettingCntrol_ReloadClick);
            this.mChartInterfaceCntrol.AlartClick += new DPfChartInterfaceControl.AlartClickEventHandler(this.ChartSettingCntrol_AlartClick);

            // チャート
            this.mChart = new AxEvvaNix.AxChart();
            ((System.ComponentModel.ISupportInitialize)(this.mChart)).BeginInit();
            this.mChart.Name = "mChart";
            this.mChart.Location = new Point(ControlPanelWidth, ChartTop);
            this.mChart.Size = new Size(400, 300);
            this.mChart.HandleCreated += new EventHandler(this.Chart_HandleCreated);

            // ラベル行とチャートの間のボーダー
            this.mPanelBorder = new System.Windows.Forms.Panel();
            this.mPanelBorder.Name = "mPanelBorder";
            this.mPanelBorder.BorderStyle = BorderStyle.Fixed3D;
            this.mPanelBorder.Location = new Point(ControlPanelWidth, 22);
            this.mPanelBorder.Size = new Size(400, 4);

            // スクロールバー(垂直2はサヤチャートの下段用で、サヤチャートが表示を決める)
            this.mHorizontalScrollBar = new System.Windows.Forms.HScrollBar();
            this.mHorizontalScrollBar.Name = "mHorizontalScrollBar";
            this.mHorizontalScrollBar.Visible = hScrollBar;
            this.mHorizontalScrollBar.Scroll += new ScrollEventHandler(this.HorizontalScrollBar_Scroll);
            this.mVerticalScrollBar = new System.Windows.Forms.VScrollBar();
            this.mVerticalScrollBar.Name = "mVerticalScrollBar";
            this.mVerticalScrollBar.Visible = vScrollBar;
            this.mVerticalScrollBar.Scroll += new ScrollEventHandler(this.VerticalScrollBar_Scroll);
            this.mVerticalScrollBar2 = new System.Windows.Forms.VScrollBar();
            this.mVerticalScrollBar2.Name = "mVerticalScrollBar2";
            this.mVerticalScrollBar2.Visible = false;
            this.mVerticalScrollBar2.Scroll += new ScrollEventHandler(this.VerticalScrollBar2_Scroll);
            this.mVScrollDisp = vScrollBar;

            this.Controls.AddRange(new Control[] {
                this.mTabControlChart,
                this.mChart,
                this.mPanelBorder,
                this.mHorizontalScrollBar,
                this.mVerticalScrollBar,
                this.mVerticalScrollBar2});
            ((System.ComponentModel.ISupportInitialize)(this.mChart)).EndInit();

            // コピー
            ContextMenu menu = new ContextMenu();
            menu.MenuItems.Add(new MenuItem("コピー(&C)", new EventHandler(this.MenuCopy_Click)));
            this.ContextMenu = menu;

            this.ResumeLayout(false);
        }
    }
}
