using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dorriren.Profit
{
	public partial class PfSetColorView : System.Windows.Forms.Form
	{
        #region InitializeComponent

        #region Windows フォーム デザイナで生成されたコード 
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary> 
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tabSouba = new System.Windows.Forms.TabPage();
            this.pnlItayose = new System.Windows.Forms.Panel();
            this.lblTemp = new System.Windows.Forms.Label();
            this.lblItaKawaseNega1 = new System.Windows.Forms.Label();
            this.lblItaKawase1 = new System.Windows.Forms.Label();
            this.lblItaMinusNega1 = new System.Windows.Forms.Label();
            this.lblItaPlusNega1 = new System.Windows.Forms.Label();
            this.lblItaNormalNega1 = new System.Windows.Forms.Label();
            this.lblItaMinus1 = new System.Windows.Forms.Label();
            this.lblItaPlus1 = new System.Windows.Forms.Label();
            this.lblItaNormal1 = new System.Windows.Forms.Label();
            this.lblItaStopLow1 = new System.Windows.Forms.Label();
            this.lblItaStopHigh1 = new System.Windows.Forms.Label();
            this.lblItaWakusen1 = new System.Windows.Forms.Label();
            this.lblItaWinMoji1 = new System.Windows.Forms.Label();
            this.pnlOption = new System.Windows.Forms.Panel();
            this.lblOptKawaseNega1 = new System.Windows.Forms.Label();
            this.lblOptKawase1 = new System.Windows.Forms.Label();
            this.lblOptMinusNega1 = new System.Windows.Forms.Label();
            this.lblOptPlusNega1 = new System.Windows.Forms.Label();
            this.lblOptNormalNega1 = new System.Windows.Forms.Label();
            this.lblOptMinus1 = new System.Windows.Forms.Label();
            this.lblOptPlus1 = new System.Windows.Forms.Label();
            this.lblOptNormal1 = new System.Windows.Forms.Label();
            this.lblOptStopLow1 = new System.Windows.Forms.Label();
            this.lblOptStopHigh1 = new System.Windows.Forms.Label();
            this.lblOptAt1 = new System.Windows.Forms.Label();
            this.lblOptWakusen1 = new System.Windows.Forms.Label();
            this.lblOptWinMoji1 = new System.Windows.Forms.Label();
            this.pnlSisu = new System.Windows.Forms.Panel();
            this.lblSisuMinusNega1 = new System.Windows.Forms.Label();
            this.lblSisuPlusNega1 = new System.Windows.Forms.Label();
            this.lblSisuNormalNega1 = new System.Windows.Forms.Label();
            this.lblSisuMinus1 = new System.Windows.Forms.Label();
            this.lblSisuPlus1 = new System.Windows.Forms.Label();
            this.lblSisuNormal1 = new System.Windows.Forms.Label();
            this.lblSisuWakusen1 = new System.Windows.Forms.Label();
            this.lblSisuWinMoji1 = new System.Windows.Forms.Label();
            this.pnlKawase = new System.Windows.Forms.Panel();
            this.lblKawaNega1 = new System.Windows.Forms.Label();
            this.lblKawaWakusen1 = new System.Windows.Forms.Label();
            this.lblKawaWinMoji1 = new System.Windows.Forms.Label();
            this.pnlGenbutu = new System.Windows.Forms.Panel();
            this.lblGenKawaseNega1 = new System.Windows.Forms.Label();
            this.lblGenKawase1 = new System.Windows.Forms.Label();
            this.lblGenMinusNega1 = new System.Windows.Forms.Label();
            this.lblGenPlusNega1 = new System.Windows.Forms.Label();
            this.lblGenNormalNega1 = new System.Windows.Forms.Label();
            this.lblGenMinus1 = new System.Windows.Forms.Label();
            this.lblGenPlus1 = new System.Windows.Forms.Label();
            this.lblGenNormal1 = new System.Windows.Forms.Label();
            this.lblGenStopLow1 = new System.Windows.Forms.Label();
            this.lblGenStopHigh1 = new System.Windows.Forms.Label();
            this.lblGenWakusen1 = new System.Windows.Forms.Label();
            this.lblGenWinMoji1 = new System.Windows.Forms.Label();
            this.pnlZaraba = new System.Windows.Forms.Panel();
            this.lblZarKawaseNega1 = new System.Windows.Forms.Label();
            this.lblZarKawase1 = new System.Windows.Forms.Label();
            this.lblZarMinusNega1 = new System.Windows.Forms.Label();
            this.lblZarPlusNega1 = new System.Windows.Forms.Label();
            this.lblZarNormalNega1 = new System.Windows.Forms.Label();
            this.lblZarMinus1 = new System.Windows.Forms.Label();
            this.lblZarPlus1 = new System.Windows.Forms.Label();
            this.lblZarNormal1 = new System.Windows.Forms.Label();
            this.lblZarStopLow1 = new System.Windows.Forms.Label();
            this.lblZarStopHigh1 = new System.Windows.Forms.Label();
            this.lblZarWakusen1 = new System.Windows.Forms.Label();
            this.lblZarWinMoji1 = new System.Windows.Forms.Label();
            this.btnDefColor1 = new System.Windows.Forms.Button();
            this.lstSItemCode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lstSKindCode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabChart = new System.Windows.Forms.TabPage();
            this.lstCLineWidth = new System.Windows.Forms.ComboBox();
            this.lblLineWidth = new System.Windows.Forms.Label();
            this.btnDefColor2 = new System.Windows.Forms.Button();
            this.lstCLineType = new System.Windows.Forms.ComboBox();
            this.lblLineTypeTitle = new System.Windows.Forms.Label();
            this.lstCItemCode = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lstCKindCode = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabOther = new System.Windows.Forms.TabPage();
            this.pnlTicker = new System.Windows.Forms.Panel();
            this.lblFixPrice = new System.Windows.Forms.Label();
            this.lblTickerNews = new System.Windows.Forms.Label();
            this.lblTickerAlertPast = new System.Windows.Forms.Label();
            this.lblTickerAlertLower = new System.Windows.Forms.Label();
            this.lblTickerAlertUpper = new System.Windows.Forms.Label();
            this.lblTickerNormal = new System.Windows.Forms.Label();
            this.pnlSnapShot = new System.Windows.Forms.Panel();
            this.lblSnapMinusNega1 = new System.Windows.Forms.Label();
            this.lblSnapTitle1 = new System.Windows.Forms.Label();
            this.lblSnapPlusNega1 = new System.Windows.Forms.Label();
            this.lblSnapNormalNega1 = new System.Windows.Forms.Label();
            this.lblSnapMinus1 = new System.Windows.Forms.Label();
            this.lblSnapLow1 = new System.Windows.Forms.Label();
            this.lblSnapHigh1 = new System.Windows.Forms.Label();
            this.lblSnapPlus1 = new System.Windows.Forms.Label();
            this.lblSnapNormal1 = new System.Windows.Forms.Label();
            this.pnlNews = new System.Windows.Forms.Panel();
            this.lblNewsKidoku1 = new System.Windows.Forms.Label();
            this.lblNewsNew1 = new System.Windows.Forms.Label();
            this.lblNewsNega1 = new System.Windows.Forms.Label();
            this.lblNewsWinMoji1 = new System.Windows.Forms.Label();
            this.btnDefColor3 = new System.Windows.Forms.Button();
            this.lstOItemCode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lstOKindCode = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnDefault = new System.Windows.Forms.Button();
            this.txtColorR = new System.Windows.Forms.TextBox();
            this.txtColorG = new System.Windows.Forms.TextBox();
            this.txtColorB = new System.Windows.Forms.TextBox();
            this.btnOpenCDailog = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.tbarColorR = new System.Windows.Forms.TrackBar();
            this.tbarColorG = new System.Windows.Forms.TrackBar();
            this.tbarColorB = new System.Windows.Forms.TrackBar();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.pctSelectColor = new System.Windows.Forms.PictureBox();
            this.lblSKehaiAlart1 = new System.Windows.Forms.Label();
            this.lblSKehaiAlart2 = new System.Windows.Forms.Label();
            this.lblPKehaiAlart2 = new System.Windows.Forms.Label();
            this.lblPKehaiAlart1 = new System.Windows.Forms.Label();
            this.tab.SuspendLayout();
            this.tabSouba.SuspendLayout();
            this.pnlItayose.SuspendLayout();
            this.pnlOption.SuspendLayout();
            this.pnlSisu.SuspendLayout();
            this.pnlKawase.SuspendLayout();
            this.pnlGenbutu.SuspendLayout();
            this.pnlZaraba.SuspendLayout();
            this.tabChart.SuspendLayout();
            this.tabOther.SuspendLayout();
            this.pnlTicker.SuspendLayout();
            this.pnlSnapShot.SuspendLayout();
            this.pnlNews.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbarColorR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbarColorG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbarColorB)).BeginInit();
            this.SuspendLayout();
            // 
            // tab
            // 
            this.tab.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabSouba,
            this.tabChart,
            this.tabOther});
            this.tab.Location = new System.Drawing.Point(8, 8);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(350, 256);
            this.tab.TabIndex = 0;
            this.tab.SelectedIndexChanged += new System.EventHandler(this.tab_SelectedIndexChanged);
            // 
            // tabSouba
            // 
            this.tabSouba.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblPKehaiAlart2,
            this.lblPKehaiAlart1,
            this.pnlItayose,
            this.pnlOption,
            this.pnlSisu,
            this.pnlKawase,
            this.pnlGenbutu,
            this.pnlZaraba,
            this.btnDefColor1,
            this.lstSItemCode,
            this.label2,
            this.lstSKindCode,
            this.label1});
            this.tabSouba.Location = new System.Drawing.Point(4, 21);
            this.tabSouba.Name = "tabSouba";
            this.tabSouba.Size = new System.Drawing.Size(342, 231);
            this.tabSouba.TabIndex = 0;
            this.tabSouba.Text = " 相場表 ";
            // 
            // pnlItayose
            // 
            this.pnlItayose.CausesValidation = false;
            this.pnlItayose.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblTemp,
            this.lblItaKawaseNega1,
            this.lblItaKawase1,
            this.lblItaMinusNega1,
            this.lblItaPlusNega1,
            this.lblItaNormalNega1,
            this.lblItaMinus1,
            this.lblItaPlus1,
            this.lblItaNormal1,
            this.lblItaStopLow1,
            this.lblItaStopHigh1,
            this.lblItaWakusen1,
            this.lblItaWinMoji1});
            this.pnlItayose.Location = new System.Drawing.Point(176, 8);
            this.pnlItayose.Name = "pnlItayose";
            this.pnlItayose.Size = new System.Drawing.Size(152, 213);
            this.pnlItayose.TabIndex = 9;
            this.pnlItayose.Visible = false;
            // 
            // lblTemp
            // 
            this.lblTemp.Location = new System.Drawing.Point(8, 173);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(120, 14);
            this.lblTemp.TabIndex = 26;
            this.lblTemp.Text = "仮約定";
            // 
            // lblItaKawaseNega1
            // 
            this.lblItaKawaseNega1.Location = new System.Drawing.Point(80, 192);
            this.lblItaKawaseNega1.Name = "lblItaKawaseNega1";
            this.lblItaKawaseNega1.Size = new System.Drawing.Size(64, 13);
            this.lblItaKawaseNega1.TabIndex = 26;
            this.lblItaKawaseNega1.Text = "為替(反転)";
            // 
            // lblItaKawase1
            // 
            this.lblItaKawase1.Location = new System.Drawing.Point(8, 192);
            this.lblItaKawase1.Name = "lblItaKawase1";
            this.lblItaKawase1.Size = new System.Drawing.Size(40, 13);
            this.lblItaKawase1.TabIndex = 25;
            this.lblItaKawase1.Text = "為替";
            // 
            // lblItaMinusNega1
            // 
            this.lblItaMinusNega1.Location = new System.Drawing.Point(8, 134);
            this.lblItaMinusNega1.Name = "lblItaMinusNega1";
            this.lblItaMinusNega1.Size = new System.Drawing.Size(120, 16);
            this.lblItaMinusNega1.TabIndex = 24;
            this.lblItaMinusNega1.Text = "前日比マイナス(反転)";
            // 
            // lblItaPlusNega1
            // 
            this.lblItaPlusNega1.Location = new System.Drawing.Point(8, 94);
            this.lblItaPlusNega1.Name = "lblItaPlusNega1";
            this.lblItaPlusNega1.Size = new System.Drawing.Size(128, 16);
            this.lblItaPlusNega1.TabIndex = 23;
            this.lblItaPlusNega1.Text = "前日比プラス(反転)";
            // 
            // lblItaNormalNega1
            // 
            this.lblItaNormalNega1.Location = new System.Drawing.Point(8, 54);
            this.lblItaNormalNega1.Name = "lblItaNormalNega1";
            this.lblItaNormalNega1.Size = new System.Drawing.Size(128, 16);
            this.lblItaNormalNega1.TabIndex = 22;
            this.lblItaNormalNega1.Text = "前日比変わらず(反転)";
            // 
            // lblItaMinus1
            // 
            this.lblItaMinus1.Location = new System.Drawing.Point(8, 118);
            this.lblItaMinus1.Name = "lblItaMinus1";
            this.lblItaMinus1.Size = new System.Drawing.Size(120, 16);
            this.lblItaMinus1.TabIndex = 21;
            this.lblItaMinus1.Text = "前日比マイナス";
            // 
            // lblItaPlus1
            // 
            this.lblItaPlus1.Location = new System.Drawing.Point(8, 78);
            this.lblItaPlus1.Name = "lblItaPlus1";
            this.lblItaPlus1.Size = new System.Drawing.Size(128, 16);
            this.lblItaPlus1.TabIndex = 20;
            this.lblItaPlus1.Text = "前日比プラス";
            // 
            // lblItaNormal1
            // 
            this.lblItaNormal1.Location = new System.Drawing.Point(8, 38);
            this.lblItaNormal1.Name = "lblItaNormal1";
            this.lblItaNormal1.Size = new System.Drawing.Size(128, 16);
            this.lblItaNormal1.TabIndex = 19;
            this.lblItaNormal1.Text = "前日比変わらず";
            // 
            // lblItaStopLow1
            // 
            this.lblItaStopLow1.Location = new System.Drawing.Point(80, 154);
            this.lblItaStopLow1.Name = "lblItaStopLow1";
            this.lblItaStopLow1.Size = new System.Drawing.Size(56, 16);
            this.lblItaStopLow1.TabIndex = 6;
            this.lblItaStopLow1.Text = "ストップ安";
            // 
            // lblItaStopHigh1
            // 
            this.lblItaStopHigh1.Location = new System.Drawing.Point(8, 154);
            this.lblItaStopHigh1.Name = "lblItaStopHigh1";
            this.lblItaStopHigh1.Size = new System.Drawing.Size(56, 16);
            this.lblItaStopHigh1.TabIndex = 5;
            this.lblItaStopHigh1.Text = "ストップ高";
            // 
            // lblItaWakusen1
            // 
            this.lblItaWakusen1.Location = new System.Drawing.Point(8, 23);
            this.lblItaWakusen1.Name = "lblItaWakusen1";
            this.lblItaWakusen1.Size = new System.Drawing.Size(152, 8);
            this.lblItaWakusen1.TabIndex = 2;
            this.lblItaWakusen1.Text = "──────────";
            // 
            // lblItaWinMoji1
            // 
            this.lblItaWinMoji1.Location = new System.Drawing.Point(8, 8);
            this.lblItaWinMoji1.Name = "lblItaWinMoji1";
            this.lblItaWinMoji1.Size = new System.Drawing.Size(128, 16);
            this.lblItaWinMoji1.TabIndex = 0;
            this.lblItaWinMoji1.Text = "ウインドウ内の文字";
            // 
            // pnlOption
            // 
            this.pnlOption.CausesValidation = false;
            this.pnlOption.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblOptKawaseNega1,
            this.lblOptKawase1,
            this.lblOptMinusNega1,
            this.lblOptPlusNega1,
            this.lblOptNormalNega1,
            this.lblOptMinus1,
            this.lblOptPlus1,
            this.lblOptNormal1,
            this.lblOptStopLow1,
            this.lblOptStopHigh1,
            this.lblOptAt1,
            this.lblOptWakusen1,
            this.lblOptWinMoji1});
            this.pnlOption.Location = new System.Drawing.Point(176, 8);
            this.pnlOption.Name = "pnlOption";
            this.pnlOption.Size = new System.Drawing.Size(152, 213);
            this.pnlOption.TabIndex = 12;
            this.pnlOption.Visible = false;
            // 
            // lblOptKawaseNega1
            // 
            this.lblOptKawaseNega1.Location = new System.Drawing.Point(80, 192);
            this.lblOptKawaseNega1.Name = "lblOptKawaseNega1";
            this.lblOptKawaseNega1.Size = new System.Drawing.Size(64, 13);
            this.lblOptKawaseNega1.TabIndex = 32;
            this.lblOptKawaseNega1.Text = "為替(反転)";
            // 
            // lblOptKawase1
            // 
            this.lblOptKawase1.Location = new System.Drawing.Point(8, 192);
            this.lblOptKawase1.Name = "lblOptKawase1";
            this.lblOptKawase1.Size = new System.Drawing.Size(40, 13);
            this.lblOptKawase1.TabIndex = 31;
            this.lblOptKawase1.Text = "為替";
            // 
            // lblOptMinusNega1
            // 
            this.lblOptMinusNega1.Location = new System.Drawing.Point(8, 134);
            this.lblOptMinusNega1.Name = "lblOptMinusNega1";
            this.lblOptMinusNega1.Size = new System.Drawing.Size(120, 16);
            this.lblOptMinusNega1.TabIndex = 30;
            this.lblOptMinusNega1.Text = "前日比マイナス(反転)";
            // 
            // lblOptPlusNega1
            // 
            this.lblOptPlusNega1.Location = new System.Drawing.Point(8, 94);
            this.lblOptPlusNega1.Name = "lblOptPlusNega1";
            this.lblOptPlusNega1.Size = new System.Drawing.Size(128, 16);
            this.lblOptPlusNega1.TabIndex = 29;
            this.lblOptPlusNega1.Text = "前日比プラス(反転)";
            // 
            // lblOptNormalNega1
            // 
            this.lblOptNormalNega1.Location = new System.Drawing.Point(8, 54);
            this.lblOptNormalNega1.Name = "lblOptNormalNega1";
            this.lblOptNormalNega1.Size = new System.Drawing.Size(128, 16);
            this.lblOptNormalNega1.TabIndex = 28;
            this.lblOptNormalNega1.Text = "前日比変わらず(反転)";
            // 
            // lblOptMinus1
            // 
            this.lblOptMinus1.Location = new System.Drawing.Point(8, 118);
            this.lblOptMinus1.Name = "lblOptMinus1";
            this.lblOptMinus1.Size = new System.Drawing.Size(120, 16);
            this.lblOptMinus1.TabIndex = 27;
            this.lblOptMinus1.Text = "前日比マイナス";
            // 
            // lblOptPlus1
            // 
            this.lblOptPlus1.Location = new System.Drawing.Point(8, 78);
            this.lblOptPlus1.Name = "lblOptPlus1";
            this.lblOptPlus1.Size = new System.Drawing.Size(128, 16);
            this.lblOptPlus1.TabIndex = 26;
            this.lblOptPlus1.Text = "前日比プラス";
            // 
            // lblOptNormal1
            // 
            this.lblOptNormal1.Location = new System.Drawing.Point(8, 38);
            this.lblOptNormal1.Name = "lblOptNormal1";
            this.lblOptNormal1.Size = new System.Drawing.Size(128, 16);
            this.lblOptNormal1.TabIndex = 25;
            this.lblOptNormal1.Text = "前日比変わらず";
            // 
            // lblOptStopLow1
            // 
            this.lblOptStopLow1.Location = new System.Drawing.Point(80, 154);
            this.lblOptStopLow1.Name = "lblOptStopLow1";
            this.lblOptStopLow1.Size = new System.Drawing.Size(56, 12);
            this.lblOptStopLow1.TabIndex = 24;
            this.lblOptStopLow1.Text = "ストップ安";
            // 
            // lblOptStopHigh1
            // 
            this.lblOptStopHigh1.Location = new System.Drawing.Point(8, 154);
            this.lblOptStopHigh1.Name = "lblOptStopHigh1";
            this.lblOptStopHigh1.Size = new System.Drawing.Size(56, 12);
            this.lblOptStopHigh1.TabIndex = 23;
            this.lblOptStopHigh1.Text = "ストップ高";
            // 
            // lblOptAt1
            // 
            this.lblOptAt1.Location = new System.Drawing.Point(8, 173);
            this.lblOptAt1.Name = "lblOptAt1";
            this.lblOptAt1.Size = new System.Drawing.Size(120, 14);
            this.lblOptAt1.TabIndex = 7;
            this.lblOptAt1.Text = "ｱｯﾄ･ｻﾞ･ﾏﾈｰ枠";
            // 
            // lblOptWakusen1
            // 
            this.lblOptWakusen1.Location = new System.Drawing.Point(8, 23);
            this.lblOptWakusen1.Name = "lblOptWakusen1";
            this.lblOptWakusen1.Size = new System.Drawing.Size(152, 8);
            this.lblOptWakusen1.TabIndex = 2;
            this.lblOptWakusen1.Text = "──────────";
            // 
            // lblOptWinMoji1
            // 
            this.lblOptWinMoji1.Location = new System.Drawing.Point(8, 8);
            this.lblOptWinMoji1.Name = "lblOptWinMoji1";
            this.lblOptWinMoji1.Size = new System.Drawing.Size(128, 16);
            this.lblOptWinMoji1.TabIndex = 0;
            this.lblOptWinMoji1.Text = "ウインドウ内の文字";
            // 
            // pnlSisu
            // 
            this.pnlSisu.CausesValidation = false;
            this.pnlSisu.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblSisuMinusNega1,
            this.lblSisuPlusNega1,
            this.lblSisuNormalNega1,
            this.lblSisuMinus1,
            this.lblSisuPlus1,
            this.lblSisuNormal1,
            this.lblSisuWakusen1,
            this.lblSisuWinMoji1});
            this.pnlSisu.Location = new System.Drawing.Point(176, 24);
            this.pnlSisu.Name = "pnlSisu";
            this.pnlSisu.Size = new System.Drawing.Size(152, 184);
            this.pnlSisu.TabIndex = 14;
            this.pnlSisu.Visible = false;
            // 
            // lblSisuMinusNega1
            // 
            this.lblSisuMinusNega1.Location = new System.Drawing.Point(8, 152);
            this.lblSisuMinusNega1.Name = "lblSisuMinusNega1";
            this.lblSisuMinusNega1.Size = new System.Drawing.Size(120, 16);
            this.lblSisuMinusNega1.TabIndex = 30;
            this.lblSisuMinusNega1.Text = "前日比マイナス(反転)";
            // 
            // lblSisuPlusNega1
            // 
            this.lblSisuPlusNega1.Location = new System.Drawing.Point(8, 104);
            this.lblSisuPlusNega1.Name = "lblSisuPlusNega1";
            this.lblSisuPlusNega1.Size = new System.Drawing.Size(128, 16);
            this.lblSisuPlusNega1.TabIndex = 29;
            this.lblSisuPlusNega1.Text = "前日比プラス(反転)";
            // 
            // lblSisuNormalNega1
            // 
            this.lblSisuNormalNega1.Location = new System.Drawing.Point(8, 64);
            this.lblSisuNormalNega1.Name = "lblSisuNormalNega1";
            this.lblSisuNormalNega1.Size = new System.Drawing.Size(128, 16);
            this.lblSisuNormalNega1.TabIndex = 28;
            this.lblSisuNormalNega1.Text = "前日比変わらず(反転)";
            // 
            // lblSisuMinus1
            // 
            this.lblSisuMinus1.Location = new System.Drawing.Point(8, 136);
            this.lblSisuMinus1.Name = "lblSisuMinus1";
            this.lblSisuMinus1.Size = new System.Drawing.Size(120, 16);
            this.lblSisuMinus1.TabIndex = 27;
            this.lblSisuMinus1.Text = "前日比マイナス";
            // 
            // lblSisuPlus1
            // 
            this.lblSisuPlus1.Location = new System.Drawing.Point(8, 88);
            this.lblSisuPlus1.Name = "lblSisuPlus1";
            this.lblSisuPlus1.Size = new System.Drawing.Size(128, 16);
            this.lblSisuPlus1.TabIndex = 26;
            this.lblSisuPlus1.Text = "前日比プラス";
            // 
            // lblSisuNormal1
            // 
            this.lblSisuNormal1.Location = new System.Drawing.Point(8, 48);
            this.lblSisuNormal1.Name = "lblSisuNormal1";
            this.lblSisuNormal1.Size = new System.Drawing.Size(128, 16);
            this.lblSisuNormal1.TabIndex = 25;
            this.lblSisuNormal1.Text = "前日比変わらず";
            // 
            // lblSisuWakusen1
            // 
            this.lblSisuWakusen1.Location = new System.Drawing.Point(8, 28);
            this.lblSisuWakusen1.Name = "lblSisuWakusen1";
            this.lblSisuWakusen1.Size = new System.Drawing.Size(152, 8);
            this.lblSisuWakusen1.TabIndex = 2;
            this.lblSisuWakusen1.Text = "──────────";
            // 
            // lblSisuWinMoji1
            // 
            this.lblSisuWinMoji1.Location = new System.Drawing.Point(8, 8);
            this.lblSisuWinMoji1.Name = "lblSisuWinMoji1";
            this.lblSisuWinMoji1.Size = new System.Drawing.Size(128, 16);
            this.lblSisuWinMoji1.TabIndex = 0;
            this.lblSisuWinMoji1.Text = "ウインドウ内の文字";
            // 
            // pnlKawase
            // 
            this.pnlKawase.CausesValidation = false;
            this.pnlKawase.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblKawaNega1,
            this.lblKawaWakusen1,
            this.lblKawaWinMoji1});
            this.pnlKawase.Location = new System.Drawing.Point(176, 24);
            this.pnlKawase.Name = "pnlKawase";
            this.pnlKawase.Size = new System.Drawing.Size(152, 80);
            this.pnlKawase.TabIndex = 13;
            this.pnlKawase.Visible = false;
            // 
            // lblKawaNega1
            // 
            this.lblKawaNega1.Location = new System.Drawing.Point(8, 48);
            this.lblKawaNega1.Name = "lblKawaNega1";
            this.lblKawaNega1.Size = new System.Drawing.Size(72, 16);
            this.lblKawaNega1.TabIndex = 28;
            this.lblKawaNega1.Text = "反転文字";
            // 
            // lblKawaWakusen1
            // 
            this.lblKawaWakusen1.Location = new System.Drawing.Point(8, 28);
            this.lblKawaWakusen1.Name = "lblKawaWakusen1";
            this.lblKawaWakusen1.Size = new System.Drawing.Size(152, 8);
            this.lblKawaWakusen1.TabIndex = 2;
            this.lblKawaWakusen1.Text = "──────────";
            // 
            // lblKawaWinMoji1
            // 
            this.lblKawaWinMoji1.Location = new System.Drawing.Point(8, 8);
            this.lblKawaWinMoji1.Name = "lblKawaWinMoji1";
            this.lblKawaWinMoji1.Size = new System.Drawing.Size(128, 16);
            this.lblKawaWinMoji1.TabIndex = 0;
            this.lblKawaWinMoji1.Text = "ウインドウ内の文字";
            // 
            // pnlGenbutu
            // 
            this.pnlGenbutu.CausesValidation = false;
            this.pnlGenbutu.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblGenKawaseNega1,
            this.lblGenKawase1,
            this.lblGenMinusNega1,
            this.lblGenPlusNega1,
            this.lblGenNormalNega1,
            this.lblGenMinus1,
            this.lblGenPlus1,
            this.lblGenNormal1,
            this.lblGenStopLow1,
            this.lblGenStopHigh1,
            this.lblGenWakusen1,
            this.lblGenWinMoji1});
            this.pnlGenbutu.Location = new System.Drawing.Point(176, 16);
            this.pnlGenbutu.Name = "pnlGenbutu";
            this.pnlGenbutu.Size = new System.Drawing.Size(152, 203);
            this.pnlGenbutu.TabIndex = 11;
            this.pnlGenbutu.Visible = false;
            // 
            // lblGenKawaseNega1
            // 
            this.lblGenKawaseNega1.Location = new System.Drawing.Point(80, 184);
            this.lblGenKawaseNega1.Name = "lblGenKawaseNega1";
            this.lblGenKawaseNega1.Size = new System.Drawing.Size(64, 13);
            this.lblGenKawaseNega1.TabIndex = 30;
            this.lblGenKawaseNega1.Text = "為替(反転)";
            // 
            // lblGenKawase1
            // 
            this.lblGenKawase1.Location = new System.Drawing.Point(8, 184);
            this.lblGenKawase1.Name = "lblGenKawase1";
            this.lblGenKawase1.Size = new System.Drawing.Size(40, 13);
            this.lblGenKawase1.TabIndex = 29;
            this.lblGenKawase1.Text = "為替";
            // 
            // lblGenMinusNega1
            // 
            this.lblGenMinusNega1.Location = new System.Drawing.Point(8, 136);
            this.lblGenMinusNega1.Name = "lblGenMinusNega1";
            this.lblGenMinusNega1.Size = new System.Drawing.Size(120, 16);
            this.lblGenMinusNega1.TabIndex = 22;
            this.lblGenMinusNega1.Text = "前日比マイナス(反転)";
            // 
            // lblGenPlusNega1
            // 
            this.lblGenPlusNega1.Location = new System.Drawing.Point(8, 96);
            this.lblGenPlusNega1.Name = "lblGenPlusNega1";
            this.lblGenPlusNega1.Size = new System.Drawing.Size(128, 16);
            this.lblGenPlusNega1.TabIndex = 21;
            this.lblGenPlusNega1.Text = "前日比プラス(反転)";
            // 
            // lblGenNormalNega1
            // 
            this.lblGenNormalNega1.Location = new System.Drawing.Point(8, 56);
            this.lblGenNormalNega1.Name = "lblGenNormalNega1";
            this.lblGenNormalNega1.Size = new System.Drawing.Size(128, 16);
            this.lblGenNormalNega1.TabIndex = 20;
            this.lblGenNormalNega1.Text = "前日比変わらず(反転)";
            // 
            // lblGenMinus1
            // 
            this.lblGenMinus1.Location = new System.Drawing.Point(8, 120);
            this.lblGenMinus1.Name = "lblGenMinus1";
            this.lblGenMinus1.Size = new System.Drawing.Size(120, 16);
            this.lblGenMinus1.TabIndex = 19;
            this.lblGenMinus1.Text = "前日比マイナス";
            // 
            // lblGenPlus1
            // 
            this.lblGenPlus1.Location = new System.Drawing.Point(8, 80);
            this.lblGenPlus1.Name = "lblGenPlus1";
            this.lblGenPlus1.Size = new System.Drawing.Size(128, 16);
            this.lblGenPlus1.TabIndex = 18;
            this.lblGenPlus1.Text = "前日比プラス";
            // 
            // lblGenNormal1
            // 
            this.lblGenNormal1.Location = new System.Drawing.Point(8, 40);
            this.lblGenNormal1.Name = "lblGenNormal1";
            this.lblGenNormal1.Size = new System.Drawing.Size(128, 16);
            this.lblGenNormal1.TabIndex = 17;
            this.lblGenNormal1.Text = "前日比変わらず";
            // 
            // lblGenStopLow1
            // 
            this.lblGenStopLow1.Location = new System.Drawing.Point(80, 160);
            this.lblGenStopLow1.Name = "lblGenStopLow1";
            this.lblGenStopLow1.Size = new System.Drawing.Size(56, 16);
            this.lblGenStopLow1.TabIndex = 6;
            this.lblGenStopLow1.Text = "ストップ安";
            // 
            // lblGenStopHigh1
            // 
            this.lblGenStopHigh1.Location = new System.Drawing.Point(8, 160);
            this.lblGenStopHigh1.Name = "lblGenStopHigh1";
            this.lblGenStopHigh1.Size = new System.Drawing.Size(56, 16);
            this.lblGenStopHigh1.TabIndex = 5;
            this.lblGenStopHigh1.Text = "ストップ高";
            // 
            // lblGenWakusen1
            // 
            this.lblGenWakusen1.Location = new System.Drawing.Point(8, 24);
            this.lblGenWakusen1.Name = "lblGenWakusen1";
            this.lblGenWakusen1.Size = new System.Drawing.Size(152, 16);
            this.lblGenWakusen1.TabIndex = 2;
            this.lblGenWakusen1.Text = "──────────";
            // 
            // lblGenWinMoji1
            // 
            this.lblGenWinMoji1.Location = new System.Drawing.Point(8, 8);
            this.lblGenWinMoji1.Name = "lblGenWinMoji1";
            this.lblGenWinMoji1.Size = new System.Drawing.Size(128, 16);
            this.lblGenWinMoji1.TabIndex = 0;
            this.lblGenWinMoji1.Text = "ウインドウ内の文字";
            // 
            // pnlZaraba
            // 
            this.pnlZaraba.CausesValidation = false;
            this.pnlZaraba.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblZarKawaseNega1,
            this.lblZarKawase1,
            this.lblZarMinusNega1,
            this.lblZarPlusNega1,
            this.lblZarNormalNega1,
            this.lblZarMinus1,
            this.lblZarPlus1,
            this.lblZarNormal1,
            this.lblZarStopLow1,
            this.lblZarStopHigh1,
            this.lblZarWakusen1,
            this.lblZarWinMoji1});
            this.pnlZaraba.Location = new System.Drawing.Point(176, 16);
            this.pnlZaraba.Name = "pnlZaraba";
            this.pnlZaraba.Size = new System.Drawing.Size(152, 203);
            this.pnlZaraba.TabIndex = 10;
            this.pnlZaraba.Visible = false;
            // 
            // lblZarKawaseNega1
            // 
            this.lblZarKawaseNega1.Location = new System.Drawing.Point(80, 184);
            this.lblZarKawaseNega1.Name = "lblZarKawaseNega1";
            this.lblZarKawaseNega1.Size = new System.Drawing.Size(64, 13);
            this.lblZarKawaseNega1.TabIndex = 28;
            this.lblZarKawaseNega1.Text = "為替(反転)";
            // 
            // lblZarKawase1
            // 
            this.lblZarKawase1.Location = new System.Drawing.Point(8, 184);
            this.lblZarKawase1.Name = "lblZarKawase1";
            this.lblZarKawase1.Size = new System.Drawing.Size(40, 13);
            this.lblZarKawase1.TabIndex = 27;
            this.lblZarKawase1.Text = "為替";
            // 
            // lblZarMinusNega1
            // 
            this.lblZarMinusNega1.Location = new System.Drawing.Point(8, 136);
            this.lblZarMinusNega1.Name = "lblZarMinusNega1";
            this.lblZarMinusNega1.Size = new System.Drawing.Size(120, 16);
            this.lblZarMinusNega1.TabIndex = 16;
            this.lblZarMinusNega1.Text = "前日比マイナス(反転)";
            // 
            // lblZarPlusNega1
            // 
            this.lblZarPlusNega1.Location = new System.Drawing.Point(8, 96);
            this.lblZarPlusNega1.Name = "lblZarPlusNega1";
            this.lblZarPlusNega1.Size = new System.Drawing.Size(128, 16);
            this.lblZarPlusNega1.TabIndex = 15;
            this.lblZarPlusNega1.Text = "前日比プラス(反転)";
            // 
            // lblZarNormalNega1
            // 
            this.lblZarNormalNega1.Location = new System.Drawing.Point(8, 56);
            this.lblZarNormalNega1.Name = "lblZarNormalNega1";
            this.lblZarNormalNega1.Size = new System.Drawing.Size(128, 16);
            this.lblZarNormalNega1.TabIndex = 14;
            this.lblZarNormalNega1.Text = "前日比変わらず(反転)";
            // 
            // lblZarMinus1
            // 
            this.lblZarMinus1.Location = new System.Drawing.Point(8, 120);
            this.lblZarMinus1.Name = "lblZarMinus1";
            this.lblZarMinus1.Size = new System.Drawing.Size(120, 16);
            this.lblZarMinus1.TabIndex = 13;
            this.lblZarMinus1.Text = "前日比マイナス";
            // 
            // lblZarPlus1
            // 
            this.lblZarPlus1.Location = new System.Drawing.Point(8, 80);
            this.lblZarPlus1.Name = "lblZarPlus1";
            this.lblZarPlus1.Size = new System.Drawing.Size(128, 16);
            this.lblZarPlus1.TabIndex = 12;
            this.lblZarPlus1.Text = "前日比プラス";
            // 
            // lblZarNormal1
            // 
            this.lblZarNormal1.Location = new System.Drawing.Point(8, 40);
            this.lblZarNormal1.Name = "lblZarNormal1";
            this.lblZarNormal1.Size = new System.Drawing.Size(128, 16);
            this.lblZarNormal1.TabIndex = 11;
            this.lblZarNormal1.Text = "前日比変わらず";
            // 
            // lblZarStopLow1
            // 
            this.lblZarStopLow1.Location = new System.Drawing.Point(80, 160);
            this.lblZarStopLow1.Name = "lblZarStopLow1";
            this.lblZarStopLow1.Size = new System.Drawing.Size(64, 16);
            this.lblZarStopLow1.TabIndex = 6;
            this.lblZarStopLow1.Text = "ストップ安";
            // 
            // lblZarStopHigh1
            // 
            this.lblZarStopHigh1.Location = new System.Drawing.Point(8, 160);
            this.lblZarStopHigh1.Name = "lblZarStopHigh1";
            this.lblZarStopHigh1.Size = new System.Drawing.Size(56, 16);
            this.lblZarStopHigh1.TabIndex = 5;
            this.lblZarStopHigh1.Text = "ストップ高";
            // 
            // lblZarWakusen1
            // 
            this.lblZarWakusen1.Location = new System.Drawing.Point(8, 24);
            this.lblZarWakusen1.Name = "lblZarWakusen1";
            this.lblZarWakusen1.Size = new System.Drawing.Size(152, 16);
            this.lblZarWakusen1.TabIndex = 2;
            this.lblZarWakusen1.Text = "──────────";
            // 
            // lblZarWinMoji1
            // 
            this.lblZarWinMoji1.Location = new System.Drawing.Point(8, 8);
            this.lblZarWinMoji1.Name = "lblZarWinMoji1";
            this.lblZarWinMoji1.Size = new System.Drawing.Size(128, 16);
            this.lblZarWinMoji1.TabIndex = 0;
            this.lblZarWinMoji1.Text = "ウインドウ内の文字";
            // 
            // btnDefColor1
            // 
            this.btnDefColor1.Location = new System.Drawing.Point(8, 192);
            this.btnDefColor1.Name = "btnDefColor1";
            this.btnDefColor1.Size = new System.Drawing.Size(60, 24);
            this.btnDefColor1.TabIndex = 5;
            this.btnDefColor1.Text = "標準色";
            this.btnDefColor1.Click += new System.EventHandler(this.btnDefColor1_Click);
            // 
            // lstSItemCode
            // 
            this.lstSItemCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstSItemCode.Location = new System.Drawing.Point(5, 80);
            this.lstSItemCode.MaxDropDownItems = 20;
            this.lstSItemCode.Name = "lstSItemCode";
            this.lstSItemCode.Size = new System.Drawing.Size(160, 20);
            this.lstSItemCode.TabIndex = 4;
            this.lstSItemCode.SelectedIndexChanged += new System.EventHandler(this.lstSItemCode_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(5, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "指定する部分";
            // 
            // lstSKindCode
            // 
            this.lstSKindCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstSKindCode.Location = new System.Drawing.Point(5, 32);
            this.lstSKindCode.MaxDropDownItems = 20;
            this.lstSKindCode.Name = "lstSKindCode";
            this.lstSKindCode.Size = new System.Drawing.Size(160, 20);
            this.lstSKindCode.TabIndex = 2;
            this.lstSKindCode.SelectedIndexChanged += new System.EventHandler(this.lstSKindCode_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "種類";
            // 
            // tabChart
            // 
            this.tabChart.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lstCLineWidth,
            this.lblLineWidth,
            this.btnDefColor2,
            this.lstCLineType,
            this.lblLineTypeTitle,
            this.lstCItemCode,
            this.label5,
            this.lstCKindCode,
            this.label6});
            this.tabChart.Location = new System.Drawing.Point(4, 21);
            this.tabChart.Name = "tabChart";
            this.tabChart.Size = new System.Drawing.Size(342, 231);
            this.tabChart.TabIndex = 1;
            this.tabChart.Text = " チャート ";
            // 
            // lstCLineWidth
            // 
            this.lstCLineWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstCLineWidth.Location = new System.Drawing.Point(40, 158);
            this.lstCLineWidth.Name = "lstCLineWidth";
            this.lstCLineWidth.Size = new System.Drawing.Size(70, 20);
            this.lstCLineWidth.TabIndex = 11;
            this.lstCLineWidth.Visible = false;
            this.lstCLineWidth.SelectedIndexChanged += new System.EventHandler(this.lstCLineWidth_SelectedIndexChanged);
            // 
            // lblLineWidth
            // 
            this.lblLineWidth.AutoSize = true;
            this.lblLineWidth.Location = new System.Drawing.Point(5, 162);
            this.lblLineWidth.Name = "lblLineWidth";
            this.lblLineWidth.Size = new System.Drawing.Size(29, 12);
            this.lblLineWidth.TabIndex = 10;
            this.lblLineWidth.Text = "線幅";
            // 
            // btnDefColor2
            // 
            this.btnDefColor2.Location = new System.Drawing.Point(8, 192);
            this.btnDefColor2.Name = "btnDefColor2";
            this.btnDefColor2.Size = new System.Drawing.Size(60, 24);
            this.btnDefColor2.TabIndex = 4;
            this.btnDefColor2.Text = "標準色";
            this.btnDefColor2.Click += new System.EventHandler(this.btnDefColor2_Click);
            // 
            // lstCLineType
            // 
            this.lstCLineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstCLineType.Location = new System.Drawing.Point(5, 128);
            this.lstCLineType.MaxDropDownItems = 20;
            this.lstCLineType.Name = "lstCLineType";
            this.lstCLineType.Size = new System.Drawing.Size(149, 20);
            this.lstCLineType.TabIndex = 2;
            this.lstCLineType.Visible = false;
            this.lstCLineType.SelectedIndexChanged += new System.EventHandler(this.lstCLineType_SelectedIndexChanged);
            // 
            // lblLineTypeTitle
            // 
            this.lblLineTypeTitle.Location = new System.Drawing.Point(5, 112);
            this.lblLineTypeTitle.Name = "lblLineTypeTitle";
            this.lblLineTypeTitle.Size = new System.Drawing.Size(40, 16);
            this.lblLineTypeTitle.TabIndex = 8;
            this.lblLineTypeTitle.Text = "線種";
            this.lblLineTypeTitle.Visible = false;
            // 
            // lstCItemCode
            // 
            this.lstCItemCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstCItemCode.Location = new System.Drawing.Point(5, 80);
            this.lstCItemCode.MaxDropDownItems = 20;
            this.lstCItemCode.Name = "lstCItemCode";
            this.lstCItemCode.Size = new System.Drawing.Size(149, 20);
            this.lstCItemCode.TabIndex = 1;
            this.lstCItemCode.SelectedIndexChanged += new System.EventHandler(this.lstCItemCode_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(5, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 16);
            this.label5.TabIndex = 6;
            this.label5.Text = "項目";
            // 
            // lstCKindCode
            // 
            this.lstCKindCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstCKindCode.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.lstCKindCode.Location = new System.Drawing.Point(5, 32);
            this.lstCKindCode.MaxDropDownItems = 20;
            this.lstCKindCode.Name = "lstCKindCode";
            this.lstCKindCode.Size = new System.Drawing.Size(149, 20);
            this.lstCKindCode.TabIndex = 0;
            this.lstCKindCode.SelectedIndexChanged += new System.EventHandler(this.lstCKindCode_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 16);
            this.label6.TabIndex = 4;
            this.label6.Text = "種類";
            // 
            // tabOther
            // 
            this.tabOther.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblSKehaiAlart2,
            this.lblSKehaiAlart1,
            this.pnlTicker,
            this.pnlSnapShot,
            this.pnlNews,
            this.btnDefColor3,
            this.lstOItemCode,
            this.label3,
            this.lstOKindCode,
            this.label4});
            this.tabOther.Location = new System.Drawing.Point(4, 21);
            this.tabOther.Name = "tabOther";
            this.tabOther.Size = new System.Drawing.Size(342, 231);
            this.tabOther.TabIndex = 2;
            this.tabOther.Text = " その他 ";
            // 
            // pnlTicker
            // 
            this.pnlTicker.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblFixPrice,
            this.lblTickerNews,
            this.lblTickerAlertPast,
            this.lblTickerAlertLower,
            this.lblTickerAlertUpper,
            this.lblTickerNormal});
            this.pnlTicker.Location = new System.Drawing.Point(160, 24);
            this.pnlTicker.Name = "pnlTicker";
            this.pnlTicker.Size = new System.Drawing.Size(168, 184);
            this.pnlTicker.TabIndex = 17;
            this.pnlTicker.Visible = false;
            // 
            // lblFixPrice
            // 
            this.lblFixPrice.Location = new System.Drawing.Point(16, 8);
            this.lblFixPrice.Name = "lblFixPrice";
            this.lblFixPrice.Size = new System.Drawing.Size(88, 16);
            this.lblFixPrice.TabIndex = 5;
            this.lblFixPrice.Text = "固定値段文字";
            // 
            // lblTickerNews
            // 
            this.lblTickerNews.Location = new System.Drawing.Point(16, 128);
            this.lblTickerNews.Name = "lblTickerNews";
            this.lblTickerNews.Size = new System.Drawing.Size(104, 16);
            this.lblTickerNews.TabIndex = 4;
            this.lblTickerNews.Text = "ニュース文字";
            // 
            // lblTickerAlertPast
            // 
            this.lblTickerAlertPast.Location = new System.Drawing.Point(16, 104);
            this.lblTickerAlertPast.Name = "lblTickerAlertPast";
            this.lblTickerAlertPast.Size = new System.Drawing.Size(136, 16);
            this.lblTickerAlertPast.TabIndex = 3;
            this.lblTickerAlertPast.Text = "値段文字（過去に達成）";
            // 
            // lblTickerAlertLower
            // 
            this.lblTickerAlertLower.Location = new System.Drawing.Point(16, 80);
            this.lblTickerAlertLower.Name = "lblTickerAlertLower";
            this.lblTickerAlertLower.Size = new System.Drawing.Size(128, 16);
            this.lblTickerAlertLower.TabIndex = 2;
            this.lblTickerAlertLower.Text = "値段文字（アラート以下）";
            // 
            // lblTickerAlertUpper
            // 
            this.lblTickerAlertUpper.Location = new System.Drawing.Point(16, 56);
            this.lblTickerAlertUpper.Name = "lblTickerAlertUpper";
            this.lblTickerAlertUpper.Size = new System.Drawing.Size(144, 16);
            this.lblTickerAlertUpper.TabIndex = 1;
            this.lblTickerAlertUpper.Text = "値段文字（アラート以上）";
            // 
            // lblTickerNormal
            // 
            this.lblTickerNormal.Location = new System.Drawing.Point(16, 32);
            this.lblTickerNormal.Name = "lblTickerNormal";
            this.lblTickerNormal.Size = new System.Drawing.Size(96, 16);
            this.lblTickerNormal.TabIndex = 0;
            this.lblTickerNormal.Text = "値段文字（通常）";
            // 
            // pnlSnapShot
            // 
            this.pnlSnapShot.CausesValidation = false;
            this.pnlSnapShot.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblSnapMinusNega1,
            this.lblSnapTitle1,
            this.lblSnapPlusNega1,
            this.lblSnapNormalNega1,
            this.lblSnapMinus1,
            this.lblSnapLow1,
            this.lblSnapHigh1,
            this.lblSnapPlus1,
            this.lblSnapNormal1});
            this.pnlSnapShot.Location = new System.Drawing.Point(160, 24);
            this.pnlSnapShot.Name = "pnlSnapShot";
            this.pnlSnapShot.Size = new System.Drawing.Size(168, 184);
            this.pnlSnapShot.TabIndex = 14;
            this.pnlSnapShot.Visible = false;
            // 
            // lblSnapMinusNega1
            // 
            this.lblSnapMinusNega1.Location = new System.Drawing.Point(8, 128);
            this.lblSnapMinusNega1.Name = "lblSnapMinusNega1";
            this.lblSnapMinusNega1.Size = new System.Drawing.Size(120, 16);
            this.lblSnapMinusNega1.TabIndex = 10;
            this.lblSnapMinusNega1.Text = "前日比マイナス(反転)";
            // 
            // lblSnapTitle1
            // 
            this.lblSnapTitle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.lblSnapTitle1.Location = new System.Drawing.Point(16, 8);
            this.lblSnapTitle1.Name = "lblSnapTitle1";
            this.lblSnapTitle1.Size = new System.Drawing.Size(112, 16);
            this.lblSnapTitle1.TabIndex = 1;
            this.lblSnapTitle1.Text = "タイトル";
            // 
            // lblSnapPlusNega1
            // 
            this.lblSnapPlusNega1.Location = new System.Drawing.Point(8, 88);
            this.lblSnapPlusNega1.Name = "lblSnapPlusNega1";
            this.lblSnapPlusNega1.Size = new System.Drawing.Size(128, 16);
            this.lblSnapPlusNega1.TabIndex = 9;
            this.lblSnapPlusNega1.Text = "前日比プラス(反転)";
            // 
            // lblSnapNormalNega1
            // 
            this.lblSnapNormalNega1.Location = new System.Drawing.Point(8, 48);
            this.lblSnapNormalNega1.Name = "lblSnapNormalNega1";
            this.lblSnapNormalNega1.Size = new System.Drawing.Size(128, 16);
            this.lblSnapNormalNega1.TabIndex = 8;
            this.lblSnapNormalNega1.Text = "前日比変わらず(反転)";
            // 
            // lblSnapMinus1
            // 
            this.lblSnapMinus1.Location = new System.Drawing.Point(8, 112);
            this.lblSnapMinus1.Name = "lblSnapMinus1";
            this.lblSnapMinus1.Size = new System.Drawing.Size(120, 16);
            this.lblSnapMinus1.TabIndex = 7;
            this.lblSnapMinus1.Text = "前日比マイナス";
            // 
            // lblSnapLow1
            // 
            this.lblSnapLow1.Location = new System.Drawing.Point(88, 160);
            this.lblSnapLow1.Name = "lblSnapLow1";
            this.lblSnapLow1.Size = new System.Drawing.Size(64, 16);
            this.lblSnapLow1.TabIndex = 6;
            this.lblSnapLow1.Text = "ストップ安";
            // 
            // lblSnapHigh1
            // 
            this.lblSnapHigh1.Location = new System.Drawing.Point(8, 160);
            this.lblSnapHigh1.Name = "lblSnapHigh1";
            this.lblSnapHigh1.Size = new System.Drawing.Size(64, 16);
            this.lblSnapHigh1.TabIndex = 5;
            this.lblSnapHigh1.Text = "ストップ高";
            // 
            // lblSnapPlus1
            // 
            this.lblSnapPlus1.Location = new System.Drawing.Point(8, 72);
            this.lblSnapPlus1.Name = "lblSnapPlus1";
            this.lblSnapPlus1.Size = new System.Drawing.Size(128, 16);
            this.lblSnapPlus1.TabIndex = 4;
            this.lblSnapPlus1.Text = "前日比プラス";
            // 
            // lblSnapNormal1
            // 
            this.lblSnapNormal1.Location = new System.Drawing.Point(8, 32);
            this.lblSnapNormal1.Name = "lblSnapNormal1";
            this.lblSnapNormal1.Size = new System.Drawing.Size(128, 16);
            this.lblSnapNormal1.TabIndex = 0;
            this.lblSnapNormal1.Text = "前日比変わらず";
            // 
            // pnlNews
            // 
            this.pnlNews.CausesValidation = false;
            this.pnlNews.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblNewsKidoku1,
            this.lblNewsNew1,
            this.lblNewsNega1,
            this.lblNewsWinMoji1});
            this.pnlNews.Location = new System.Drawing.Point(160, 24);
            this.pnlNews.Name = "pnlNews";
            this.pnlNews.Size = new System.Drawing.Size(168, 184);
            this.pnlNews.TabIndex = 13;
            this.pnlNews.Visible = false;
            // 
            // lblNewsKidoku1
            // 
            this.lblNewsKidoku1.Location = new System.Drawing.Point(8, 136);
            this.lblNewsKidoku1.Name = "lblNewsKidoku1";
            this.lblNewsKidoku1.Size = new System.Drawing.Size(120, 16);
            this.lblNewsKidoku1.TabIndex = 6;
            this.lblNewsKidoku1.Text = "既読";
            // 
            // lblNewsNew1
            // 
            this.lblNewsNew1.Location = new System.Drawing.Point(8, 96);
            this.lblNewsNew1.Name = "lblNewsNew1";
            this.lblNewsNew1.Size = new System.Drawing.Size(128, 16);
            this.lblNewsNew1.TabIndex = 5;
            this.lblNewsNew1.Text = "新着";
            // 
            // lblNewsNega1
            // 
            this.lblNewsNega1.Location = new System.Drawing.Point(8, 56);
            this.lblNewsNega1.Name = "lblNewsNega1";
            this.lblNewsNega1.Size = new System.Drawing.Size(128, 16);
            this.lblNewsNega1.TabIndex = 4;
            this.lblNewsNega1.Text = "反転文字";
            // 
            // lblNewsWinMoji1
            // 
            this.lblNewsWinMoji1.Location = new System.Drawing.Point(8, 16);
            this.lblNewsWinMoji1.Name = "lblNewsWinMoji1";
            this.lblNewsWinMoji1.Size = new System.Drawing.Size(128, 16);
            this.lblNewsWinMoji1.TabIndex = 0;
            this.lblNewsWinMoji1.Text = "ウインドウ内の文字";
            // 
            // btnDefColor3
            // 
            this.btnDefColor3.Location = new System.Drawing.Point(8, 192);
            this.btnDefColor3.Name = "btnDefColor3";
            this.btnDefColor3.Size = new System.Drawing.Size(60, 24);
            this.btnDefColor3.TabIndex = 9;
            this.btnDefColor3.Text = "標準色";
            this.btnDefColor3.Click += new System.EventHandler(this.btnDefColor3_Click);
            // 
            // lstOItemCode
            // 
            this.lstOItemCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstOItemCode.Location = new System.Drawing.Point(5, 80);
            this.lstOItemCode.MaxDropDownItems = 20;
            this.lstOItemCode.Name = "lstOItemCode";
            this.lstOItemCode.Size = new System.Drawing.Size(147, 20);
            this.lstOItemCode.TabIndex = 7;
            this.lstOItemCode.SelectedIndexChanged += new System.EventHandler(this.lstOItemCode_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "指定する部分";
            // 
            // lstOKindCode
            // 
            this.lstOKindCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstOKindCode.Location = new System.Drawing.Point(5, 32);
            this.lstOKindCode.MaxDropDownItems = 20;
            this.lstOKindCode.Name = "lstOKindCode";
            this.lstOKindCode.Size = new System.Drawing.Size(147, 20);
            this.lstOKindCode.TabIndex = 5;
            this.lstOKindCode.SelectedIndexChanged += new System.EventHandler(this.lstOKindCode_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(5, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "種類";
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(8, 272);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(130, 24);
            this.btnDefault.TabIndex = 0;
            this.btnDefault.Text = "すべて標準の色に戻す";
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // txtColorR
            // 
            this.txtColorR.Location = new System.Drawing.Point(464, 133);
            this.txtColorR.MaxLength = 3;
            this.txtColorR.Name = "txtColorR";
            this.txtColorR.Size = new System.Drawing.Size(32, 19);
            this.txtColorR.TabIndex = 8;
            this.txtColorR.Text = "255";
            this.txtColorR.Leave += new System.EventHandler(this.txtColorR_Leave);
            // 
            // txtColorG
            // 
            this.txtColorG.Location = new System.Drawing.Point(464, 175);
            this.txtColorG.MaxLength = 3;
            this.txtColorG.Name = "txtColorG";
            this.txtColorG.Size = new System.Drawing.Size(32, 19);
            this.txtColorG.TabIndex = 9;
            this.txtColorG.Text = "255";
            this.txtColorG.Leave += new System.EventHandler(this.txtColorG_Leave);
            // 
            // txtColorB
            // 
            this.txtColorB.Location = new System.Drawing.Point(464, 218);
            this.txtColorB.MaxLength = 3;
            this.txtColorB.Name = "txtColorB";
            this.txtColorB.Size = new System.Drawing.Size(32, 19);
            this.txtColorB.TabIndex = 10;
            this.txtColorB.Text = "255";
            this.txtColorB.Leave += new System.EventHandler(this.txtColorB_Leave);
            // 
            // btnOpenCDailog
            // 
            this.btnOpenCDailog.Location = new System.Drawing.Point(392, 88);
            this.btnOpenCDailog.Name = "btnOpenCDailog";
            this.btnOpenCDailog.Size = new System.Drawing.Size(64, 24);
            this.btnOpenCDailog.TabIndex = 4;
            this.btnOpenCDailog.Text = "色の選択";
            this.btnOpenCDailog.Click += new System.EventHandler(this.btnOpenCDailog_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(416, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(320, 272);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(216, 272);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(80, 24);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "適用";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // tbarColorR
            // 
            this.tbarColorR.Location = new System.Drawing.Point(368, 128);
            this.tbarColorR.Maximum = 255;
            this.tbarColorR.Name = "tbarColorR";
            this.tbarColorR.Size = new System.Drawing.Size(96, 42);
            this.tbarColorR.TabIndex = 5;
            this.tbarColorR.TickFrequency = 16;
            this.tbarColorR.Value = 255;
            this.tbarColorR.Scroll += new System.EventHandler(this.tbarColorR_Scroll);
            // 
            // tbarColorG
            // 
            this.tbarColorG.Location = new System.Drawing.Point(368, 170);
            this.tbarColorG.Maximum = 255;
            this.tbarColorG.Name = "tbarColorG";
            this.tbarColorG.Size = new System.Drawing.Size(96, 42);
            this.tbarColorG.TabIndex = 6;
            this.tbarColorG.TickFrequency = 16;
            this.tbarColorG.Value = 255;
            this.tbarColorG.Scroll += new System.EventHandler(this.tbarColorG_Scroll);
            // 
            // tbarColorB
            // 
            this.tbarColorB.Location = new System.Drawing.Point(368, 214);
            this.tbarColorB.Maximum = 255;
            this.tbarColorB.Name = "tbarColorB";
            this.tbarColorB.Size = new System.Drawing.Size(96, 42);
            this.tbarColorB.TabIndex = 7;
            this.tbarColorB.TickFrequency = 16;
            this.tbarColorB.Value = 255;
            this.tbarColorB.Scroll += new System.EventHandler(this.tbarColorB_Scroll);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(365, 131);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(13, 12);
            this.textBox1.TabIndex = 22;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "R";
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(365, 176);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(13, 12);
            this.textBox2.TabIndex = 23;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "G";
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox3.Location = new System.Drawing.Point(365, 220);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(13, 12);
            this.textBox3.TabIndex = 24;
            this.textBox3.TabStop = false;
            this.textBox3.Text = "B";
            // 
            // pctSelectColor
            // 
            this.pctSelectColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pctSelectColor.Location = new System.Drawing.Point(384, 32);
            this.pctSelectColor.Name = "pctSelectColor";
            this.pctSelectColor.Size = new System.Drawing.Size(80, 48);
            this.pctSelectColor.TabIndex = 25;
            this.pctSelectColor.TabStop = false;
            // 
            // lblSKehaiAlart1
            // 
            this.lblSKehaiAlart1.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.lblSKehaiAlart1.Location = new System.Drawing.Point(0, 109);
            this.lblSKehaiAlart1.Name = "lblSKehaiAlart1";
            this.lblSKehaiAlart1.Size = new System.Drawing.Size(159, 11);
            this.lblSKehaiAlart1.TabIndex = 18;
            this.lblSKehaiAlart1.Text = "※買気配と売気配の設定について";
            // 
            // lblSKehaiAlart2
            // 
            this.lblSKehaiAlart2.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.lblSKehaiAlart2.Location = new System.Drawing.Point(5, 124);
            this.lblSKehaiAlart2.Name = "lblSKehaiAlart2";
            this.lblSKehaiAlart2.Size = new System.Drawing.Size(150, 60);
            this.lblSKehaiAlart2.TabIndex = 19;
            this.lblSKehaiAlart2.Text = "※買気配と売気配の設定について";
            // 
            // lblPKehaiAlart2
            // 
            this.lblPKehaiAlart2.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.lblPKehaiAlart2.Location = new System.Drawing.Point(5, 124);
            this.lblPKehaiAlart2.Name = "lblPKehaiAlart2";
            this.lblPKehaiAlart2.Size = new System.Drawing.Size(150, 60);
            this.lblPKehaiAlart2.TabIndex = 21;
            this.lblPKehaiAlart2.Text = "※買気配と売気配の設定について";
            // 
            // lblPKehaiAlart1
            // 
            this.lblPKehaiAlart1.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.lblPKehaiAlart1.Location = new System.Drawing.Point(0, 109);
            this.lblPKehaiAlart1.Name = "lblPKehaiAlart1";
            this.lblPKehaiAlart1.Size = new System.Drawing.Size(159, 11);
            this.lblPKehaiAlart1.TabIndex = 20;
            this.lblPKehaiAlart1.Text = "※買気配と売気配の設定について";
            // 
            // PfSetColorView
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(506, 301);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pctSelectColor,
            this.textBox3,
            this.textBox2,
            this.textBox1,
            this.btnApply,
            this.btnOK,
            this.btnCancel,
            this.btnOpenCDailog,
            this.txtColorB,
            this.txtColorG,
            this.txtColorR,
            this.btnDefault,
            this.tab,
            this.tbarColorB,
            this.tbarColorG,
            this.tbarColorR});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PfSetColorView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "色の設定";
            this.Load += new System.EventHandler(this.PfSetColorView_Load);
            this.tab.ResumeLayout(false);
            this.tabSouba.ResumeLayout(false);
            this.pnlItayose.ResumeLayout(false);
            this.pnlOption.ResumeLayout(false);
            this.pnlSisu.ResumeLayout(false);
            this.pnlKawase.ResumeLayout(false);
            this.pnlGenbutu.ResumeLayout(false);
            this.pnlZaraba.ResumeLayout(false);
            this.tabChart.ResumeLayout(false);
            this.tabOther.ResumeLayout(false);
            this.pnlTicker.ResumeLayout(false);
            this.pnlSnapShot.ResumeLayout(false);
            this.pnlNews.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbarColorR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbarColorG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbarColorB)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
