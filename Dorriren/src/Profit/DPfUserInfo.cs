/*
 * Builds the usage information dialog. It fills labels with the application version, user, login
 * details, elapsed connection time, chart database size and machine details, and fills a
 * two-column grid with master maintenance timestamps read from the chart and user databases. The
 * constructor runs the designer setup and then PfUserInfo, which must find the main view and the
 * switch form before Timer uses them; a one-second timer then keeps the elapsed-time label
 * current. The update button lets the user move the chart download date back by up to sixty days,
 * and the print button sends every shown value to a print preview through PrintPage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Management;
using System.Net;
using System.Runtime.InteropServices;
using ADODB;
using Microsoft.Win32;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// 利用情報画面です。
	/// </summary>
	public class DPfUserInfo : Form,IPrintable 
	{
		private const int SPR_COL_COUNT = 2;
		private const int SPR_HEADER_ROW_INDEX = 1;
		private const int SPR_TOP_MARGIN  = 10;
		private const int SPR_LEFT_MARGIN = 10;
		private const int SPR_RIGHT_MARGIN = 10;
		private const int SPR_MAX_COL_MARGIN  = 40;
		private const int CHAR_UPDATE_TERM = -60;
		private enum PRINT_COL_WIDTH
		{
			NAME = 50,
			DATE = 50
		}
		private enum COL_FORMAT
		{
			Name = 1,
			Date
		}

		private const string MES_TITLE = "チャートダウンロード日付更新";
		private const string MES_CHART_DOWNLOAD_DATE_ERROR = "現在日付より未来は設定できません。";
		private const string MES_CHART_DOWNLOAD_TERM_ERROR = "現在日付より過去60日以内で設定してください。\n長期間ダウンロードしてない場合一度ダウンロードを行ってください。";
		private const string MES_CHART_DOWNLOAD_UPLOAD1 = "チャートデータダウンロード日付を ";
		private const string MES_CHART_DOWNLOAD_UPLOAD2 = " に更新します。よろしいですか？";
		private const int NUMBER_COL_WIDTH = 40;

		private const string	PRINT_FONT			= "ＭＳ Ｐ明朝";
		private const int		HEAD_LENGTH			= 79;
		private const int		TWIPS_BASE			= 1440;
		private const int		SUB_HEADER_MARGIN_Y	= 5;
		private const int		ROW_HEADER_MARGIN_Y	= 5;
		private const int		ROW_HEADER_LINE_MARGIN_Y = 3;
		private const int		LEFT_RIGHT_MARGIN	= 10;
		private const int		ROW_MARGIN_Y		= 5;
		private const int		PRINT_MAX_MARGIN	= 650;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lbl_userID;
		private System.Windows.Forms.Label lbl_setuzoku;
		private System.Windows.Forms.Label lbl_login;
		private System.Windows.Forms.Label lbl_keizoku;
		private System.Windows.Forms.Button btn_OK;
		private AxFPSpread.AxvaSpread mSpread;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblAppVersion;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lbl_os;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lbl_hd;
        private System.Windows.Forms.Label lbl_ie;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lbl_cm;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lbl_cpu;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btn_print;
		/// <summary>
		/// Always NONE; GetuserMDBurl passes it to GetDGIPAddress to choose the registration
		/// address it looks up.
		/// </summary>
		private readonly DConstFormStatus.DATA_BENDER mDataBender;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label lbl_memo;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label lbl_IP;
		private System.Windows.Forms.Label lbl_syutoku;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Button cmdUpdate;
		/// <summary>
		/// Main view found in the view container by PfUserInfo; Timer reads its StartTime, so it
		/// must be set before the first tick.
		/// </summary>
		private DPfMainView main = null;
		/// <summary>
		/// First entry of the switch form array, taken by PfUserInfo; Timer reads its Connected
		/// flag every second.
		/// </summary>
		private DSwitchForm sf = null;
		private bool mRecievePrintData = false;
		public bool	ReceivePrintData{ get { return mRecievePrintData; } }
		/// <summary>
		/// Reset to zero by PrintExcute before each print run.
		/// </summary>
		public int RowCount = 0;
		/// <summary>
		/// Chart download date as yyyyMMdd, set by GetchartMDBInfo when the stored value is not
		/// null, and passed to the calendar as its starting date; it stays empty if no date was
		/// ever read.
		/// </summary>
		private string mDownLoadDate = "";
		/// <summary>
		/// Loop counter PrintPage uses to walk the grid rows, so it keeps the last row reached
		/// after printing.
		/// </summary>
		private int mRow = 1;
		/// <summary>
		/// Native call that fills tagMEMORYSTATUS; PfUserInfo calls it inside a try so that a
		/// platform without kernel32 only leaves the memory label blank.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "GlobalMemoryStatus")]
		private static extern void GlobalMemoryStatus(ref DPfUserInfo.tagMEMORYSTATUS lpBuffer);
		/// <summary>
		/// Sequential layout handed to GlobalMemoryStatus; dwLength must hold the struct size
		/// before the call, and only dwTotalPhys is read back.
		/// </summary>
		public struct tagMEMORYSTATUS
		{
			public int dwLength;
			public int dwMemoryLoad;
			public int dwTotalPhys;
			public IntPtr dwAvailPhys;
			public IntPtr dwTotalPageFile;
			public IntPtr dwAvailPageFile;
			public IntPtr dwTotalVirtual;
			public IntPtr dwAvailVirtual;
		}

		public DPfUserInfo()
		{
			//InitializeComponent()はWindows フォーム デザイナで必要です。
			this.InitializeComponent();
			// The readonly field can only be assigned here in the constructor, so it is set before
			// PfUserInfo runs the queries that read it.
			this.mDataBender = DConstFormStatus.DATA_BENDER.NONE;
			this.PfUserInfo();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfUserInfo));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lbl_userID = new System.Windows.Forms.Label();
			this.lbl_setuzoku = new System.Windows.Forms.Label();
			this.lbl_login = new System.Windows.Forms.Label();
			this.lbl_keizoku = new System.Windows.Forms.Label();
			this.btn_OK = new System.Windows.Forms.Button();
			this.mSpread = new AxFPSpread.AxvaSpread();
			this.label5 = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.lblAppVersion = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lbl_os = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lbl_hd = new System.Windows.Forms.Label();
			this.lbl_ie = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.lbl_cm = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lbl_cpu = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lbl_syutoku = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lbl_IP = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.lbl_memo = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.btn_print = new System.Windows.Forms.Button();
			this.cmdUpdate = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "ユーザーID";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "ログイン先";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "ログイン日時";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 136);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(128, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "継続時間";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_userID
			// 
			this.lbl_userID.Location = new System.Drawing.Point(144, 40);
			this.lbl_userID.Name = "lbl_userID";
			this.lbl_userID.Size = new System.Drawing.Size(184, 16);
			this.lbl_userID.TabIndex = 4;
			this.lbl_userID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_setuzoku
			// 
			this.lbl_setuzoku.Location = new System.Drawing.Point(144, 64);
			this.lbl_setuzoku.Name = "lbl_setuzoku";
			this.lbl_setuzoku.Size = new System.Drawing.Size(184, 16);
			this.lbl_setuzoku.TabIndex = 5;
			this.lbl_setuzoku.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_login
			// 
			this.lbl_login.Location = new System.Drawing.Point(144, 112);
			this.lbl_login.Name = "lbl_login";
			this.lbl_login.Size = new System.Drawing.Size(184, 16);
			this.lbl_login.TabIndex = 6;
			this.lbl_login.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_keizoku
			// 
			this.lbl_keizoku.Location = new System.Drawing.Point(144, 136);
			this.lbl_keizoku.Name = "lbl_keizoku";
			this.lbl_keizoku.Size = new System.Drawing.Size(184, 16);
			this.lbl_keizoku.TabIndex = 7;
			this.lbl_keizoku.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btn_OK
			// 
			this.btn_OK.Location = new System.Drawing.Point(256, 496);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(72, 32);
			this.btn_OK.TabIndex = 0;
			this.btn_OK.Text = "OK(&O)";
			this.btn_OK.Click += new System.EventHandler(this.button1_Click);
			// 
			// mSpread
			// 
			this.mSpread.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.mSpread.Location = new System.Drawing.Point(8, 384);
			this.mSpread.Name = "mSpread";
			this.mSpread.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSpread.OcxState")));
			this.mSpread.Size = new System.Drawing.Size(320, 104);
			this.mSpread.TabIndex = 8;
			this.mSpread.TabStop = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 368);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(320, 16);
			this.label5.TabIndex = 9;
			this.label5.Text = "マスタメンテナンス更新情報";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// lblAppVersion
			// 
			this.lblAppVersion.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblAppVersion.Location = new System.Drawing.Point(144, 16);
			this.lblAppVersion.Name = "lblAppVersion";
			this.lblAppVersion.Size = new System.Drawing.Size(184, 16);
			this.lblAppVersion.TabIndex = 10;
			this.lblAppVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(128, 16);
			this.label6.TabIndex = 11;
			this.label6.Text = "バージョン";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(104, 16);
			this.label7.TabIndex = 12;
			this.label7.Text = "OS　バージョン";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_os
			// 
			this.lbl_os.Location = new System.Drawing.Point(120, 16);
			this.lbl_os.Name = "lbl_os";
			this.lbl_os.Size = new System.Drawing.Size(208, 16);
			this.lbl_os.TabIndex = 13;
			this.lbl_os.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 96);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(104, 16);
			this.label8.TabIndex = 14;
			this.label8.Text = "HD空き情報";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_hd
			// 
			this.lbl_hd.Location = new System.Drawing.Point(120, 96);
			this.lbl_hd.Name = "lbl_hd";
			this.lbl_hd.Size = new System.Drawing.Size(208, 16);
			this.lbl_hd.TabIndex = 15;
			this.lbl_hd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_ie
			// 
			this.lbl_ie.Location = new System.Drawing.Point(120, 40);
			this.lbl_ie.Name = "lbl_ie";
			this.lbl_ie.Size = new System.Drawing.Size(208, 24);
			this.lbl_ie.TabIndex = 16;
			this.lbl_ie.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 40);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(104, 16);
			this.label10.TabIndex = 17;
			this.label10.Text = "IE バージョン";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_cm
			// 
			this.lbl_cm.Location = new System.Drawing.Point(144, 160);
			this.lbl_cm.Name = "lbl_cm";
			this.lbl_cm.Size = new System.Drawing.Size(184, 16);
			this.lbl_cm.TabIndex = 18;
			this.lbl_cm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 160);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(128, 16);
			this.label11.TabIndex = 19;
			this.label11.Text = "チャートMDBサイズ";
			this.label11.TextAlign =  System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 72);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(100, 16);
			this.label9.TabIndex = 20;
			this.label9.Text = "CPU情報";
			// 
			// lbl_cpu
			// 
			this.lbl_cpu.Location = new System.Drawing.Point(120, 72);
			this.lbl_cpu.Name = "lbl_cpu";
			this.lbl_cpu.Size = new System.Drawing.Size(208, 16);
			this.lbl_cpu.TabIndex = 21;
			this.lbl_cpu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lbl_syutoku);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.lbl_userID);
			this.groupBox1.Controls.Add(this.lbl_setuzoku);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.lbl_login);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.lbl_keizoku);
			this.groupBox1.Controls.Add(this.lblAppVersion);
			this.groupBox1.Controls.Add(this.lbl_cm);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(336, 184);
			this.groupBox1.TabIndex = 22;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "利用情報";
			// 
			// lbl_syutoku
			// 
			this.lbl_syutoku.Location = new System.Drawing.Point(144, 88);
			this.lbl_syutoku.Name = "lbl_syutoku";
			this.lbl_syutoku.Size = new System.Drawing.Size(184, 16);
			this.lbl_syutoku.TabIndex = 21;
			this.lbl_syutoku.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 88);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(128, 16);
			this.label15.TabIndex = 20;
			this.label15.Text = "データ取得先";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lbl_IP);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.lbl_memo);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.lbl_os);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.lbl_hd);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.lbl_ie);
			this.groupBox2.Controls.Add(this.lbl_cpu);
			this.groupBox2.Location = new System.Drawing.Point(0, 192);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(336, 168);
			this.groupBox2.TabIndex = 23;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "マシン情報";
			// 
			// lbl_IP
			// 
			this.lbl_IP.Location = new System.Drawing.Point(120, 144);
			this.lbl_IP.Name = "lbl_IP";
			this.lbl_IP.Size = new System.Drawing.Size(208, 16);
			this.lbl_IP.TabIndex = 25;
			this.lbl_IP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 144);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(104, 16);
			this.label13.TabIndex = 24;
			this.label13.Text = "ローカルIP";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_memo
			// 
			this.lbl_memo.Location = new System.Drawing.Point(120, 120);
			this.lbl_memo.Name = "lbl_memo";
			this.lbl_memo.Size = new System.Drawing.Size(208, 16);
			this.lbl_memo.TabIndex = 23;
			this.lbl_memo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 120);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(104, 16);
			this.label12.TabIndex = 22;
			this.label12.Text = "メモリ情報";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btn_print
			// 
			this.btn_print.Location = new System.Drawing.Point(176, 496);
			this.btn_print.Name = "btn_print";
			this.btn_print.Size = new System.Drawing.Size(72, 32);
			this.btn_print.TabIndex = 24;
			this.btn_print.Text = "印刷(&P)";
			this.btn_print.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// cmdUpdate
			// 
			this.cmdUpdate.Location = new System.Drawing.Point(7, 496);
			this.cmdUpdate.Name = "cmdUpdate";
			this.cmdUpdate.Size = new System.Drawing.Size(162, 32);
			this.cmdUpdate.TabIndex = 25;
			this.cmdUpdate.Text = "ﾀﾞｳﾝﾛｰﾄﾞ日付更新(&U)";
			this.cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
			// 
			// DPfUserInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(338, 535);
			this.Controls.Add(this.cmdUpdate);
			this.Controls.Add(this.btn_print);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.mSpread);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.btn_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfUserInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "利用情報";
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region 利用情報の取得 
		/// <summary>
		/// 	利用情報の取得
		/// </summary>
		private void PfUserInfo()
		{
			// Takes the first DPfMainView in the container; if none exists, main stays null and
			// Timer fails when the connection is up.
			DViewContainer iVctn = DViewContainer.Instance;
			foreach (DView iVue in iVctn)
			{
				if (iVue is DPfMainView)
				{
					this.main = (DPfMainView)iVue;
					break;
				}
			}

			// The loop breaks on its first pass, so sf is simply the first element, or stays null
			// when the array is empty.
			System.Collections.ArrayList sfArray = DSwitchFormArray.Instance.SwitchFormArray;
			foreach (DSwitchForm iSf in sfArray)
			{
				this.sf = iSf;
				break;
			}

			this.FormBorderStyle = FormBorderStyle.FixedDialog;

			lbl_userID.Text = DSystemStatus.Instance.UserID;
			lbl_login.Text = ((DPfSystemStatus)DSystemStatus.Instance).LoginDate.ToString();

			string delimiterChar = ".";
			char[] delimiter = delimiterChar.ToCharArray();
			string[] splitStr = Application.ProductVersion.Split(delimiter, 4);
			lblAppVersion.Text = (splitStr[0] + "." + splitStr[1] + "." + splitStr[2]);

			this.Spread();
			this.Timer();

			// Relative path, resolved against the process's current directory; if the file is
			// missing, Length throws and the empty catch leaves the size label blank.
			string path1		= "chart.mdb";
			FileInfo f_info = new FileInfo(path1);
			try
			{
				// Integer division truncates to whole megabytes: 52,428,800 bytes shows "50 MB"
				// and anything under 1,048,576 bytes shows "0 MB".
				long	lf_length	= f_info.Length/(1024*1024);		//メガ単位
				lbl_cm.Text			= lf_length.ToString() + " MB";
			}
			catch {}


			//OSバージョン
			OperatingSystem os = System.Environment.OSVersion;
			// Maps platform, major and minor version to a display name; combinations without a
			// case keep the generic text set on entry to their branch, such as "Windows NT 以降" for
			// NT 6.x.
			switch(os.Platform)
			{
				case PlatformID.Win32Windows://WIN95とWIN98で同じ値を返してくるのでRevisionで判定
				{ 
					lbl_os.Text = "Windows 95 以降";
					if (os.Version.Major >= 4)
					{
						switch (os.Version.Minor)
						{
							case 0:
								switch (os.Version.Revision.ToString())
								{
									case "950a":
										lbl_os.Text = "Windows 95 SP1";
										break;
									case "950B":
										lbl_os.Text = "Windows 95 OSR2 + OSR2.1";
										break;
									case "950C":
										lbl_os.Text = "Windows 95 OSR2.5";
										break;
									default:
										lbl_os.Text = "Windows 95";
										break;
								}
								break;
							case 10:
								if (os.Version.Revision.ToString() == "2222A")
								{
									lbl_os.Text = "Windows 98 SECOND EDITION";
								}
								else
								{
									lbl_os.Text = "Windows 98";
								}
								break;
							case 90:
								lbl_os.Text = "Windows Me";
								break;
						}
					}
					break;
				}
				case PlatformID.Win32NT:
				{ 
					lbl_os.Text = "Windows NT 以降";
					switch (os.Version.Major)
					{
						case 3:
							switch (os.Version.Minor)
							{
								case 0:
									{ 
										lbl_os.Text = "Windows NT 3";
										break;
									}
								case 1:
									{ 
										lbl_os.Text = "Windows NT 3.1";
										break;
									}
								case 5:
									{ 
										lbl_os.Text = "Windows NT 3.5";
										break;
									}
								case 51:
									{ 
										lbl_os.Text = "Windows NT 3.51";
										break;
									}
							}
							break;
						case 4:
							if (os.Version.Minor == 0)
							{ 
								lbl_os.Text = "Windows NT 4.0";
							}
							break;
						case 5:
							if (os.Version.Minor == 0)
							{ 
								lbl_os.Text = "Windows 2000";
							}
							else if (os.Version.Minor == 1)
							{ 
								lbl_os.Text = "Windows XP";
							}
							break;
					}
					break;
				}
				case PlatformID.Win32S:
				{ 
					lbl_os.Text = "Win32s";
					break;
				}
				default:
				{
					lbl_os.Text = "不明";
					break;
				}
			}

			//ハードディスク
			try
			{ 
				// One WMI object is reused, with its Path moved to each drive in turn; any
				// exception stops the whole loop and keeps whatever the label already holds.
				ManagementObject disk = new ManagementObject();
				string[] StrDriveName = Directory.GetLogicalDrives();
				foreach (string strDriv in StrDriveName)
				{ 
					long lng_cm = 0;
					disk.Path = new ManagementPath("Win32_LogicalDisk='" + strDriv.TrimEnd('\\') + "'");
					// Only type 3, a fixed drive, writes the label, so with several fixed drives
					// the label ends up showing the last one enumerated.
					switch (Convert.ToInt32(disk.Properties["driveType"].Value))
					{ 
						case 0://不明なパス
						case 1:
						case 2:
							break;
						case 3://固定ドライブ
							// FreeSpace is in bytes; dividing by 1024 twice gives whole megabytes,
							// so 10,737,418,240 bytes shows "10240 MB".
							lng_cm = Convert.ToInt64(disk.Properties["FreeSpace"].Value);
							lbl_hd.Text = (lng_cm/1024/1024).ToString() + " MB" ;
							lbl_hd.Refresh();
							break;
						case 4://リモートドライブ
						case 5://光学ドライブ
							break;
						default:
							break;
					}
				}
			}
			catch{}

			//IEバージョン
			try
			{
				// Reads the file version from a fixed install path; if the file is absent or
				// unreadable, the catch leaves the IE label blank.
				System.Diagnostics.FileVersionInfo ieV;
				ieV = System.Diagnostics.FileVersionInfo.GetVersionInfo
						(@"C:\Program Files\Internet Explorer\IEXPLORE.EXE");
				lbl_ie.Text = ieV.FileVersion;
			}
			catch{}

			//CPUスピード
			try
			{ 
				// Each processor instance overwrites the label, so only the last one's
				// MaxClockSpeed remains.
				ManagementClass mc	= new ManagementClass("Win32_Processor");
				ManagementObjectCollection moc = mc.GetInstances();
				foreach(ManagementObject mo in moc)
				{
					lbl_cpu.Text = ( mo["MaxClockSpeed"].ToString() + " MHz");
					lbl_cpu.Refresh();
				}
			}
			catch{}
			//物理メモリ容量 
			DPfUserInfo.tagMEMORYSTATUS x = new DPfUserInfo.tagMEMORYSTATUS();
			// GlobalMemoryStatus uses dwLength to know the buffer size, so it is set to the
			// marshalled size of the struct first.
			x.dwLength	= System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagMEMORYSTATUS));
			// kernel32 の無い環境（Mono）では取得できないので、IEバージョンと同じく空欄のままにする
			try
			{
				// dwTotalPhys is divided by 1000 twice, not 1024, so 2,147,000,000 bytes shows
				// "2,147 MB".
				GlobalMemoryStatus(ref x);
				lbl_memo.Text		= (x.dwTotalPhys/1000/1000).ToString("#,##0") + " MB";
			}
			catch{}

			//IPアドレス
			string name = System.Net.Dns.GetHostName();
			// Uses only the first address the host name resolves to; there is no catch here, so a
			// resolution failure escapes from the constructor.
			System.Net.IPHostEntry ent = System.Net.Dns.Resolve(name);
			System.Net.IPAddress addr = ent.AddressList[0];
			lbl_IP.Text = addr.ToString();
		}

		/// <summary>
		/// Sets up the grid as read-only, writes the thirteen row captions in column 1, then runs
		/// the four loaders that fill column 2 and the two destination labels.
		/// </summary>
		private void Spread()
		{
			// The border style is set twice, and the second value, fixed single, is the one that
			// takes effect.
			mSpread.OperationMode = FPSpread.OperationModeConstants.OperationModeReadOnly;
			mSpread.GrayAreaBackColor = Color.White;
			mSpread.BorderStyle = FPSpread.BorderStyleConstants.BorderStyleNone;
			mSpread.BorderStyle = FPSpread.BorderStyleConstants.BorderStyleFixedSingle;

			// Col/Col2 and Row/Row2 mark the block of columns 1–2 and rows 1–13 that BlockMode and
			// Lock apply to next.
			mSpread.Col  = (int)COL_FORMAT.Name;
			mSpread.Col2 = (int)COL_FORMAT.Date;

			mSpread.Row  = 1;
			mSpread.Row2 = 13;

			// While BlockMode is on, Lock applies to the whole selected block; the Col/Row
			// assignments that follow then pick single cells for the captions.
			mSpread.BlockMode = true;
			mSpread.Lock = true;
			mSpread.Col = (int)COL_FORMAT.Name;
			mSpread.Row = 1;
			mSpread.Text = "チャート最終更新";
			mSpread.Col = (int)COL_FORMAT.Name;
			mSpread.Row = 2;
			mSpread.Text = "チャートMDB最適化日付";
			mSpread.Col = (int)COL_FORMAT.Name;
			mSpread.Row = 3;
			mSpread.Text = "銘柄情報";
			mSpread.Col = (int)COL_FORMAT.Name;
			mSpread.Row = 4;
			mSpread.Text = "スナップショット";
			mSpread.Col = (int)COL_FORMAT.Name;
			mSpread.Row = 5;
			mSpread.Text = "限月情報";
			mSpread.Col = (int)COL_FORMAT.Name;
			mSpread.Row = 6;
			mSpread.Text = "ニュースコード";
			mSpread.Col = (int)COL_FORMAT.Name;
			mSpread.Row = 7;
			mSpread.Text = "カレンダー";
			mSpread.Col = (int)COL_FORMAT.Name;
			mSpread.Row = 8;
			mSpread.Text = "ニュースジャンル";
			mSpread.Col = (int)COL_FORMAT.Name;
			mSpread.Row = 9;
			mSpread.Text = "ニュース・グループ";
			mSpread.Col = (int)COL_FORMAT.Name;
			mSpread.Row = 10;
			mSpread.Text = "ニュース・グループ・銘柄情報";
			mSpread.Col = (int)COL_FORMAT.Name;
			mSpread.Row = 11;
			mSpread.Text = "メニュー・サブメニュー";
			mSpread.Col = (int)COL_FORMAT.Name;
			mSpread.Row = 12;
			mSpread.Text = "URL情報";
			mSpread.Col = (int)COL_FORMAT.Name;
			mSpread.Row = 13;
			mSpread.Text = "IP情報";

			mSpread.BlockMode = false;

			//各情報をﾋﾟｯｸｱｯﾌﾟ
			this.GetuserMDBurl();
			this.GetchartMDBInfo();
			this.GetuserMDBInfo();
			this.GetuserMDBurl_login();
		}

		/// <summary>
		/// Reads four_price_update_time from the first row of PRICE_MAINTENANCE into grid row 1 and
		/// into mDownLoadDate; cmdUpdate_Click calls it again so both refresh after a change.
		/// </summary>
		private void GetchartMDBInfo()
		{
			string sql;
			try
			{
				using (OleDbConnection aConnection = DSystemStatus.Instance.ADOConnectChartMDB())
				{
					OleDbCommand aCommand = aConnection.CreateCommand();

					sql = "";
					sql += "Select ";
					sql += "four_price_update_time ";
					sql += "From PRICE_MAINTENANCE";

					aCommand.CommandText = sql;

					using (OleDbDataReader aReader = aCommand.ExecuteReader())
					{
						if (aReader.Read())
						{
							mSpread.Col = 2;
							mSpread.Row = 1;
							// A null value leaves both mDownLoadDate and the cell as they were, so
							// a refresh after a null read keeps the earlier date.
							if (!aReader.IsDBNull(0))
								mDownLoadDate = DFormatDateTime.ToString(aReader.GetDateTime(0),"yyyyMMdd");
							if (!aReader.IsDBNull(0))
								mSpread.Text = aReader.GetDateTime(0).ToString();
						}
						aReader.Close();
					}
					aConnection.Close();
				}
			}
			catch (OleDbException e)
			{
				// On any database error, ErrorExitSystem is called and the dialog result is set to
				// Cancel; the other loaders still run.
				DSystemStatus.Instance.ErrorExitSystem(e);
				base.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// Reads twelve timestamps in one query and writes reader column i to grid row i+2, so
		/// column 0 goes to row 2 and column 11 to row 13.
		/// </summary>
		private void GetuserMDBInfo()
		{
			string sql;
			try
			{
				using (OleDbConnection aConnection = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand aCommand = aConnection.CreateCommand();

					sql = "";
					sql += "Select ";
					sql += "E.compact_last_date, ";
					sql += "AM.stock_update_time, ";		// 銘柄情報
					sql += "AM.snap_shot_update_time, ";	// スナップショット
					sql += "AM.contract_update_time, ";		// 限月情報
					sql += "AM.news_code_update_time, ";		// ニュースコード情報
					sql += "AM.calendar_update_time, ";		// カレンダー情報
					sql += "AM.news_genre_update_time, ";	// ニュース・ジャンル情報
					// ニュース・グループ
					sql += "AM.news_group_update_time, ";
					// ニュース・グループ・銘柄コード
					sql += "AM.news_stock_update_time, ";
					// メニュー・サブメニュー
					sql += "BM.menu_update_time, ";
					// URL情報
					sql += "BM.url_update_time, ";
					// IP情報
					sql += "BM.ip_update_time ";

					// The three tables are listed without a join condition, so the result is their
					// cross product and only its first row is read.
					sql += "From ESTABLISHMENT E, AFTER_MAINTENANCE AM, BEFORE_MAINTENANCE BM";

					aCommand.CommandText = sql;

					using (OleDbDataReader aReader = aCommand.ExecuteReader())
					{
						// Each null value leaves its cell unchanged, so that row shows only its
						// caption.
						if (aReader.Read())
						{
							// チャートMDB最適化日付
							mSpread.Col = 2;
							mSpread.Row = 2;
							if (!aReader.IsDBNull(0))
								mSpread.Text = aReader.GetDateTime(0).ToString();
							// 銘柄情報
							mSpread.Col = 2 ;
							mSpread.Row = 3 ;
							if (!aReader.IsDBNull(1))
								mSpread.Text = aReader.GetDateTime(1).ToString();
							// スナップショット情報
							mSpread.Col = 2 ;
							mSpread.Row = 4 ;
							if (!aReader.IsDBNull(2))
								mSpread.Text = aReader.GetDateTime(2).ToString();
							// 限月コード
							mSpread.Col = 2 ;
							mSpread.Row = 5 ;
							if (!aReader.IsDBNull(3))
								mSpread.Text = aReader.GetDateTime(3).ToString();
							// ニュースコード
							mSpread.Col = 2 ;
							mSpread.Row = 6 ;
							if (!aReader.IsDBNull(4))
								mSpread.Text = aReader.GetDateTime(4).ToString();
							// カレンダー
							mSpread.Col = 2 ;
							mSpread.Row = 7 ;
							if (!aReader.IsDBNull(5))
								mSpread.Text = aReader.GetDateTime(5).ToString();
							// ニュースジャンル
							mSpread.Col = 2 ;
							mSpread.Row = 8 ;
							if (!aReader.IsDBNull(6))
								mSpread.Text = aReader.GetDateTime(6).ToString();
							// ニュース・グループ
							mSpread.Col = 2 ;
							mSpread.Row = 9 ;
							if (!aReader.IsDBNull(7))
								mSpread.Text = aReader.GetDateTime(7).ToString();
							// グループ銘柄情報
							mSpread.Col = 2 ;
							mSpread.Row = 10 ;
							if (!aReader.IsDBNull(8))
								mSpread.Text = aReader.GetDateTime(8).ToString();
							// メニュー・サブメニュー
							mSpread.Col = 2 ;
							mSpread.Row = 11 ;
							if (!aReader.IsDBNull(9))
								mSpread.Text = aReader.GetDateTime(9).ToString();
							// URL情報
							mSpread.Col = 2 ;
							mSpread.Row = 12 ;
							if (!aReader.IsDBNull(10))
								mSpread.Text = aReader.GetDateTime(10).ToString();
							// IP情報
							mSpread.Col = 2 ;
							mSpread.Row = 13 ;
							if (!aReader.IsDBNull(11))
								mSpread.Text = aReader.GetDateTime(11).ToString();
						}
						aReader.Close();
					}
					aConnection.Close();
				}
			}
			catch (OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);
				base.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// Looks up the display name of the login server by exact address with server_type '1' and
		/// writes it to the login destination label.
		/// </summary>
		private void GetuserMDBurl_login()
		{
			string sql;
			try
			{
				using (OleDbConnection aConnection = DSystemStatus.Instance.ADOConnectUserMDB() )
				{
					OleDbCommand aCommand = aConnection.CreateCommand();
					// The login URL is bound as a positional ? parameter, so its text is never
					// pasted into the SQL.
					string url = ((DPfSystemStatus)DSystemStatus.Instance).GetLoginUrl().ToString();
					sql = "";
					sql += "Select ";
					sql += "ip_disp_name ";
					sql += "From IP_M ";
					sql += "Where ";
					sql += "ip_adress = ? ";
					sql += "AND server_type = '1'";
					aCommand.CommandText = sql;
					aCommand.Parameters.AddWithValue("@ip_adress", url);

					using (OleDbDataReader aReader = aCommand.ExecuteReader())
					{
						if (aReader.Read())
						{
							if (!aReader.IsDBNull(0))
								lbl_setuzoku.Text = aReader.GetString(0);//０：取得先
						}
						aReader.Close();
					}
					aConnection.Close();
				}
			}
			catch (OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);
				base.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// Looks up the display name of the data source with server_type '0' and writes it to the
		/// data source label.
		/// </summary>
		private void GetuserMDBurl()
		{
			string sql;
			try
			{
				using (OleDbConnection aConnection = DSystemStatus.Instance.ADOConnectUserMDB() )
				{
					OleDbCommand aCommand = aConnection.CreateCommand();
					string url = ((DPfSystemStatus)DSystemStatus.Instance).GetDGIPAddress(this.mDataBender).RegistrationIP.ToString();
					sql = "";
					sql += "Select ";
					sql += "ip_disp_name ";
					sql += "From IP_M ";
					sql += "Where ";
					sql += "ip_adress Like ? ";
					sql += "AND server_type = '0'";
					aCommand.CommandText = sql;
					// The wildcards around the address make this a containment match: any
					// ip_adress whose text includes the registration address qualifies, and only
					// the first row read is used.
					aCommand.Parameters.AddWithValue("@ip_adress", "%" + url + "%");

					using (OleDbDataReader aReader = aCommand.ExecuteReader())
					{
						if (aReader.Read())
						{
							if (!aReader.IsDBNull(0))
								lbl_syutoku.Text = aReader.GetString(0);//０：取得先
						}
						aReader.Close();
					}
					aConnection.Close();
				}
			}
			catch (OleDbException  e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);
				base.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// Runs once from PfUserInfo and then on every one-second tick. It needs sf and main to be
		/// set.
		/// </summary>
		private void Timer()
		{
			if (sf.Connected == true)
			{
				DateTime now	= System.DateTime.Now;
				DateTime loadT	= this.main.StartTime;
				TimeSpan span	= now - loadT;

				string	days	= span.Days.ToString();
				string	hours	= span.Hours.ToString("00");
				string	minutes	= span.Minutes.ToString("00");
				string	seconds	= span.Seconds.ToString("00");

				// The day count is shown only when it is not zero: 0 days 5 min 7 s gives
				// "00:05:07", and 1 day 2 h 3 min 4 s gives "1.02:03:04".
				if ( days == "0")								//0日の場合は時間のみ表示
				{
					String timeStr = (hours + ':' + minutes + ':' + seconds);
					lbl_keizoku.Text = timeStr;
				}
				else
				{
					String dateTimeStr = days + '.' + hours + ':' + minutes + ':' + seconds;
					lbl_keizoku.Text = dateTimeStr;
				}

			}
			else
			{
				lbl_keizoku.Text = @"サーバーに接続されていません";
			}
		}

		/// <summary>
		/// Fires every 1000 ms because the designer sets the timer to enabled with that interval.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			this.Timer();
		}
		#endregion 利用情報の取得


		#region チャート最終更新ｸﾘｯｸ Time
        /// <summary>
        /// Reopens the calendar after each rejected date, and stops only when the user cancels the
        /// calendar or answers the confirmation.
        /// </summary>
        private void ShowCalendar()
        {
			bool	genFlag = false;

            // Opens on the currently stored download date, or on an empty start date if none was
            // read.
            DPfCalendar iCalendar = new DPfCalendar( mDownLoadDate , "", 1 );

			while (!genFlag)
			{
                iCalendar.ShowDialog();
				if( iCalendar.IsSetDate == true )
				{
					// The allowed range is from today minus 60 days (CHAR_UPDATE_TERM) up to
					// today. The upper bound compares against today's date only, while the lower
					// bound compares against DGToday shifted by 60 days with its time of day kept.
					if( DFormatDateTime.ToDate( iCalendar.Date ) >
					    DFormatDateTime.ToDate( (DFormatDateTime.ToString( DSystemStatus.Instance.DGToday, "yyyyMMdd" ))) )
					{
						MessageBox.Show( this, MES_CHART_DOWNLOAD_DATE_ERROR, MES_TITLE  );
					}
					else if( DFormatDateTime.ToDate( iCalendar.Date ) < 
					    	DSystemStatus.Instance.DGToday.AddDays( CHAR_UPDATE_TERM ) )
					{
						MessageBox.Show( this, MES_CHART_DOWNLOAD_TERM_ERROR, MES_TITLE );
					}
					else
					{
						// Both Yes and No end the loop, but only Yes writes the new date.
						DialogResult result = DSystemStatus.Instance.ShowMessage(
							MES_CHART_DOWNLOAD_UPLOAD1 + iCalendar.Date + 
							MES_CHART_DOWNLOAD_UPLOAD2,
							MES_TITLE,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question );
						if ( result == DialogResult.Yes )
						{
							this.SetUpdateTime(iCalendar.Date); 
							genFlag = true;
						}
						else
						{
							genFlag = true;
						}
					}
				}
				else
				{
					genFlag = true;
				}
			}

		}

		/// <summary>
		/// チャートMDBのPRICE_MAINTENANCEの更新日時を更新する。
		/// </summary>
		/// <param name="strUpdateTime">yyyyMMdd</param>
		private void SetUpdateTime(string strUpdateTime)
		{
			try
			{
				// Reformats an eight-character yyyyMMdd string as yyyy/MM/dd before it is bound to
				// the update.
				string	updateDate	= 
					strUpdateTime.Substring(0,4)+"/"+
					strUpdateTime.Substring(4,2)+"/"+
					strUpdateTime.Substring(6,2);
				using( OleDbConnection aConnection = DSystemStatus.Instance.ADOConnectChartMDB() )
				{
					OleDbCommand aCommand = aConnection.CreateCommand();
					string sql = "";
					// There is no WHERE clause, so every row of PRICE_MAINTENANCE gets the new
					// date.
					sql += "UPDATE PRICE_MAINTENANCE ";
					sql += "SET four_price_update_time = ?";
					aCommand.CommandText = sql;
					aCommand.Parameters.AddWithValue("@four_price_update_time", updateDate);
					aCommand.ExecuteNonQuery();
					aConnection.Close();
				}
			}
			catch( OleDbException e1 )
			{
				// A database error is shown to the user; the caller still rereads the table
				// afterwards.
				MessageBox.Show( e1 .Message );
			}
		}
		#endregion チャート最終更新ｸﾘｯｸ Time

		#region OKぼたん 
		/// <summary>
		/// The OK button simply closes the form.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{	
			base.Close();
		}


		/// <summary>
		/// The print button always asks for a preview; the direct printing branch of PrintExcute is
		/// not reached from here.
		/// </summary>
		public void button1_Click_1(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			PrintExcute(true);
			this.Cursor = Cursors.Default;
		}
		/// <summary>
		/// Builds print settings and a DPrintDocumentEx, asks the printer dialog, and then previews
		/// or prints, with this form supplying the page content through IPrintable.
		/// </summary>
		private void PrintExcute(bool previewFlg)
		{
			//印刷ドキュメントの作成
			DPrintDocumentEx pd;
			PrintPreviewDialog dialog = new PrintPreviewDialog();
			DPrintSettings ps = new DPrintSettings();
			//印刷ドキュメント共通設定を印刷設定に読込み
			ps.Header = DPrintSettings.GetHeaderStr();
			ps.HeaderMargin = 20;
			ps.HeaderLayout         = DPrintSettings.GetHeaderLayout();
			ps.Footer = DPrintSettings.GetFooterStr();
			ps.FooterMargin = 20;
			ps.FooterLayout         = DPrintSettings.GetFooterLayout();
			//設定されている印刷ドキュメント固有の設定を印刷設定に反映
			ps.HeaderFont = new Font(PRINT_FONT, 10);
			ps.HeaderPageCountFont = new Font( PRINT_FONT, 10 );
			ps.HeaderDateTimeFont = new Font( PRINT_FONT, 10);
			ps.FooterFont = new Font(PRINT_FONT, 10);
			ps.BodyFont = new Font(PRINT_FONT, 12);//改ページ後の印刷ではすべての項目が印刷されなくなるため変更
			ps.SubHeaderFont = new Font(PRINT_FONT, 10);
			ps.RowHeaderFont = new Font(PRINT_FONT, 10);
			ps.PrtColorMode = DPrintSettings.GetPrintColorMode();
			//プレビュー時
			if (previewFlg)
			{
				// The preview dialog gets a copy of this form's icon and is passed to the document
				// constructor only in preview mode.
				dialog.Icon = (Icon)this.Icon.Clone();
				pd = new DPrintDocumentEx(ps, dialog);
			}
			else
			{
				pd = new DPrintDocumentEx(ps);
			}
			//DPrintDocumentにプロパティを設定
			pd.PrinterSettings.Collate = true;
			//印刷ページサイズを取得
			DPfMainView iMain = null;
			// Uses the main view's page settings when one exists; otherwise it falls back to
			// default settings with 50-unit margins.
			DViewContainer iVctn = DViewContainer.Instance;
			foreach (DView iVue in iVctn)
			{
				if (iVue is DPfMainView)
				{
					iMain = (DPfMainView)iVue;
					break;
				}
			}
			if (iMain != null)
			{
				pd.DefaultPageSettings = iMain.PageSettings;
			}
			else
			{
				//主画面から情報の取得に失敗したので暫定版
				System.Drawing.Printing.PageSettings iPs = new System.Drawing.Printing.PageSettings();
				iPs.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);
				pd.DefaultPageSettings = iPs;
			}
			// Orientation is forced to portrait whichever page settings were chosen.
			pd.DefaultPageSettings.Landscape = false;
			this.RowCount = 0;
			//DocumentManagerと共通
			System.Windows.Forms.PrintDialog printDlg = new PrintDialog();
			printDlg.Document = pd;
			// Cancelling the printer dialog returns before the document is configured or shown.
			if (printDlg.ShowDialog() == DialogResult.Cancel) 
			{
				return;    
			}
			//repType設定を行ってしまうと、「部単位で印刷」になってしまうので設定しない。
			pd.PluralMode = false;//ページ数をカウントしないように指定
			pd.DocumentName = "利用情報" + this.Text;
			pd.GetMaxPageMode = true;

			//プリンタに応じて白黒印刷orカラー印刷を設定
			DPrintSettings.SetExColorMode(pd);

			// Registers this form as the content of the document; PrintPage below draws it.
			pd.Add( this );
			//プレビューで表示可能な印刷時はプレビュー表示し、それ以外はプリンタに出力
			if (previewFlg)
			{
				//プレビュー表示  
				dialog.Document = pd;
				dialog.Height = 600;
				dialog.Width = 700;
				dialog.StartPosition = FormStartPosition.CenterScreen;
				dialog.ShowInTaskbar = true;
				dialog.ShowDialog();
			}
			else
			{
				pd.Print();
			}
			return;
		}

		/// <summary>
		/// 		印刷処理
		/// </summary>
		public void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Draws everything on one page from the current PosY downward: a title with
			// label/value pairs, the machine section, then grid rows until the page bottom.
			DPrintDocumentEx pd = (DPrintDocumentEx)sender;

			System.Drawing.Font iFontH = new System.Drawing.Font("ＭＳ 明朝", 12,
				System.Drawing.FontStyle.Bold);

			System.Drawing.StringFormat iFormatL = new System.Drawing.StringFormat();
			iFormatL.Alignment = System.Drawing.StringAlignment.Near;	// 水平左寄せ
			System.Drawing.StringFormat iFormatR = new System.Drawing.StringFormat();
			iFormatR.Alignment = System.Drawing.StringAlignment.Far;	// 水平右寄せ

			float iCw_5;		/// ５文字幅
			float iPosX;		/// 文字Ｘ座標

			// The row height is the body font height plus SUB_HEADER_MARGIN_Y, so each line moves
			// PosY by that amount.
			float iCh;			// 文字の高さ

			// 行の高さの取得
			iCh = pd.PrintSettings.BodyFont.GetHeight(e.Graphics)+SUB_HEADER_MARGIN_Y;
			// X軸は、左右ﾍﾟｰｼﾞ印刷に対応

			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			// Twenty units across the printable width, less both side margins; a step of ten units
			// is half that width. A 700-wide margin area gives 34 per unit and a 340 step, so each
			// value starts mid-page.
			iCw_5 = (e.MarginBounds.Width - LEFT_RIGHT_MARGIN*2)/(20f);

			// タイトル
			pd.DrawString(e, "【" + "利用情報" + "】",
				iFontH, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;

			// Every block below resets iPosX to the left margin, draws the caption and then the
			// value one half-width to the right, and advances PosY by one line.
			pd.PosY += iCh;

			// バージョン

			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			pd.DrawString(e, label6.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;
			pd.DrawString(e, lblAppVersion.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;

			pd.PosY += iCh;

			// ユーザーID
			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			pd.DrawString(e, label1.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;
			pd.DrawString(e, lbl_userID.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;

			pd.PosY += iCh;

			// ログイン先
			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			pd.DrawString(e, label2.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;
			pd.DrawString(e, lbl_setuzoku.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;

			pd.PosY += iCh;

			// ログイン時間
			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			pd.DrawString(e, label3.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;
			pd.DrawString(e, lbl_login.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;

			pd.PosY += iCh;

			// 継続時間
			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			pd.DrawString(e, label4.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;
			pd.DrawString(e, lbl_keizoku.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;

			pd.PosY += iCh;
			// チャートMDBサイズ
			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			pd.DrawString(e, label11.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;
			pd.DrawString(e, lbl_cm.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;

			// The double advance leaves a blank line between sections.
			pd.PosY += iCh;
			pd.PosY += iCh;

			//**********【ﾏｼﾝ情報】

			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			pd.DrawString(e, "【マシン情報】",
				iFontH, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;
			pd.PosY += iCh;

			// OS
			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			pd.DrawString(e, label7.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;
			pd.DrawString(e, lbl_os.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;

			pd.PosY += iCh;

			// IE
			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			pd.DrawString(e, label10.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;
			pd.DrawString(e, lbl_ie.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;

			pd.PosY += iCh;

			// CPU
			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			pd.DrawString(e, label9.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;
			pd.DrawString(e, lbl_cpu.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;

			pd.PosY += iCh;

			// HD
			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			pd.DrawString(e, label8.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;
			pd.DrawString(e, lbl_hd.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;

			pd.PosY += iCh;

			// メモリ
			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			pd.DrawString(e, label12.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;
			pd.DrawString(e, lbl_memo.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;

			pd.PosY += iCh;

			// IPアドレス
			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			pd.DrawString(e, label13.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;
			pd.DrawString(e, lbl_IP.Text,
				pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;

			pd.PosY += iCh;
			pd.PosY += iCh;

			// ﾏｽﾀ情報
			iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

			pd.DrawString(e, "【マスタメンテナンス更新情報】",
				iFontH, new System.Drawing.SolidBrush(mSpread.ForeColor),
				iPosX, pd.PosY,
				iFormatL);
			iPosX += iCw_5*10;
			pd.PosY += iCh;

			//////改ページ後には項目の印刷がされなくなる

			for (mRow = 1; mRow <= mSpread.MaxRows; mRow++)
			{
				// Stops before a row whose bottom would reach DrawBottom.
				if (pd.PosY + iCh >= pd.DrawBottom)
				{
					break;
				}

				// Moving the grid's active Row and Col to read cell text changes the grid's
				// current cell as a side effect.
				mSpread.Row = mRow;

				// 名称
				iPosX = e.MarginBounds.Left+LEFT_RIGHT_MARGIN;

				mSpread.Col = 1;
				pd.DrawString(e, mSpread.Text,
					pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
					iPosX, pd.PosY,
					iFormatL);


				iPosX += iCw_5*10;

				// 値
				mSpread.Col = 2;
				pd.DrawString(e, mSpread.Text,
					pd.PrintSettings.BodyFont, new System.Drawing.SolidBrush(mSpread.ForeColor),
					iPosX, pd.PosY,
					iFormatL);

				iPosX += iCw_5*10;

				pd.PosY += iCh;
			}
		}
		#endregion

		#region チャート取得更新日付 
		/// <summary>
		/// After the calendar closes, the chart info is reread so that row 1 and mDownLoadDate show
		/// any newly saved date.
		/// </summary>
		private void cmdUpdate_Click(object sender, System.EventArgs e)
		{
			this.ShowCalendar();
			this.GetchartMDBInfo();
		}
		#endregion
	}
}
