/*
 * A settings dialog that edits two schedules kept in row id 0 of the ESTABLISHMENT table. The
 * first is the chart_down settings: a daily time, a notice flag and a check flag. The second is
 * the compact settings: a time, a weekday or day-of-month cycle, and a notice flag. On load,
 * GetDLSet copies mMain.uDLSetting into the controls and then OK is disabled; every change handler
 * turns OK back on. OK runs a guard, Check, SetDLSet and mMain.AutoDL_TimerSet in that order, then
 * closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// Fixed-size dialog built around a DPfMainView passed to the constructor, which the form reads
	/// settings from and reports back to.
	/// </summary>
	public class DPfConfig : System.Windows.Forms.Form
	{
		#region ＣＯＮＳＴ
		const string DLTIME = "2:00";
		#endregion

		#region ＣＯＭＰＯＮＥＮＴ
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdEnd;
		private System.Windows.Forms.CheckBox chkAutoDL;
		private System.Windows.Forms.CheckBox chkNotice;
		private System.Windows.Forms.CheckBox chkDLCheck;
		private System.Windows.Forms.DateTimePicker dateTimePicker;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkAutoCpt;
		private System.Windows.Forms.CheckBox chkNoticeCpt;
		private System.Windows.Forms.ComboBox cmbDate;
		private System.Windows.Forms.ComboBox cmbDay;
		private System.Windows.Forms.RadioButton rdBtnDate;
		private System.Windows.Forms.RadioButton rdBtnDay;
		private System.Windows.Forms.DateTimePicker dtpCpt;
		private System.Windows.Forms.Label label1;
		#endregion

		#region ＰＲＩＶＡＴＥ メンバ変数
		/// <summary>
		/// Main view set by the constructor and dereferenced by OK, the end button and loading with
		/// no null test, so the form needs a non-null view.
		/// </summary>
		private DPfMainView mMain = null;
		#endregion

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DPfConfig(DPfMainView main)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			this.mMain = main;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released on an explicit dispose; the base form always
			// runs afterwards.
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
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.chkAutoDL = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.chkNotice = new System.Windows.Forms.CheckBox();
			this.chkDLCheck = new System.Windows.Forms.CheckBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdEnd = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.dtpCpt = new System.Windows.Forms.DateTimePicker();
			this.cmbDay = new System.Windows.Forms.ComboBox();
			this.cmbDate = new System.Windows.Forms.ComboBox();
			this.rdBtnDate = new System.Windows.Forms.RadioButton();
			this.rdBtnDay = new System.Windows.Forms.RadioButton();
			this.chkNoticeCpt = new System.Windows.Forms.CheckBox();
			this.chkAutoCpt = new System.Windows.Forms.CheckBox();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.dateTimePicker);
			this.groupBox2.Controls.Add(this.chkAutoDL);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.chkNotice);
			this.groupBox2.Controls.Add(this.chkDLCheck);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(288, 148);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "自動ダウンロードの設定";
			// 
			// dateTimePicker
			// 
			this.dateTimePicker.CustomFormat = "H:mm";
			this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker.Location = new System.Drawing.Point(132, 52);
			this.dateTimePicker.Name = "dateTimePicker";
			this.dateTimePicker.ShowUpDown = true;
			this.dateTimePicker.Size = new System.Drawing.Size(64, 19);
			this.dateTimePicker.TabIndex = 2;
			this.dateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
			// 
			// chkAutoDL
			// 
			this.chkAutoDL.Location = new System.Drawing.Point(16, 24);
			this.chkAutoDL.Name = "chkAutoDL";
			this.chkAutoDL.Size = new System.Drawing.Size(256, 24);
			this.chkAutoDL.TabIndex = 1;
			this.chkAutoDL.Text = "設定された時刻で、自動ダウンロードを実行する";
			this.chkAutoDL.CheckStateChanged += new System.EventHandler(this.chkAutoDL_CheckStateChanged);
			this.chkAutoDL.CheckedChanged += new System.EventHandler(this.chkAutoDL_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(32, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(89, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "毎日の実行時刻";
			// 
			// chkNotice
			// 
			this.chkNotice.Location = new System.Drawing.Point(32, 80);
			this.chkNotice.Name = "chkNotice";
			this.chkNotice.Size = new System.Drawing.Size(224, 24);
			this.chkNotice.TabIndex = 3;
			this.chkNotice.Text = "自動ダウンロードを実行する前に通知する";
			this.chkNotice.CheckedChanged += new System.EventHandler(this.chkNotice_CheckedChanged);
			// 
			// chkDLCheck
			// 
			this.chkDLCheck.Location = new System.Drawing.Point(32, 112);
			this.chkDLCheck.Name = "chkDLCheck";
			this.chkDLCheck.Size = new System.Drawing.Size(152, 24);
			this.chkDLCheck.TabIndex = 4;
			this.chkDLCheck.Text = "ダウンロードの制限をかける";
			this.chkDLCheck.CheckedChanged += new System.EventHandler(this.chkDLCheck_CheckedChanged);
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(128, 368);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 24);
			this.cmdOK.TabIndex = 9;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(216, 368);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 24);
			this.cmdCancel.TabIndex = 10;
			this.cmdCancel.Text = "キャンセル";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdEnd
			// 
			this.cmdEnd.Enabled = false;
			this.cmdEnd.Location = new System.Drawing.Point(16, 368);
			this.cmdEnd.Name = "cmdEnd";
			this.cmdEnd.Size = new System.Drawing.Size(75, 24);
			this.cmdEnd.TabIndex = 8;
			this.cmdEnd.Text = "常駐終了♭";
			this.cmdEnd.Visible = false;
			this.cmdEnd.Click += new System.EventHandler(this.cmdEnd_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.dtpCpt);
			this.groupBox1.Controls.Add(this.cmbDay);
			this.groupBox1.Controls.Add(this.cmbDate);
			this.groupBox1.Controls.Add(this.rdBtnDate);
			this.groupBox1.Controls.Add(this.rdBtnDay);
			this.groupBox1.Controls.Add(this.chkNoticeCpt);
			this.groupBox1.Controls.Add(this.chkAutoCpt);
			this.groupBox1.Location = new System.Drawing.Point(8, 168);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 184);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "自動最適化の設定";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(32, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(91, 12);
			this.label1.TabIndex = 8;
			this.label1.Text = "最適化実行時刻";
			// 
			// dtpCpt
			// 
			this.dtpCpt.CustomFormat = "H:mm";
			this.dtpCpt.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpCpt.Location = new System.Drawing.Point(132, 112);
			this.dtpCpt.Name = "dtpCpt";
			this.dtpCpt.ShowUpDown = true;
			this.dtpCpt.Size = new System.Drawing.Size(64, 19);
			this.dtpCpt.TabIndex = 6;
			this.dtpCpt.ValueChanged += new System.EventHandler(this.dtpCpt_ValueChanged);
			// 
			// cmbDay
			// 
			this.cmbDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmbDay.Items.AddRange(new object[] {
														"日曜日",
														"月曜日",
														"火曜日",
														"水曜日",
														"木曜日",
														"金曜日",
														"土曜日"});
			this.cmbDay.Location = new System.Drawing.Point(176, 48);
			this.cmbDay.Name = "cmbDay";
			this.cmbDay.Size = new System.Drawing.Size(80, 20);
			this.cmbDay.TabIndex = 3;
			this.cmbDay.SelectedIndexChanged += new System.EventHandler(this.cmbDay_SelectedIndexChanged);
			// 
			// cmbDate
			// 
			this.cmbDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDate.Enabled = false;
			this.cmbDate.Items.AddRange(new object[] {
														 "1",
														 "2",
														 "3",
														 "4",
														 "5",
														 "6",
														 "7",
														 "8",
														 "9",
														 "10",
														 "11",
														 "12",
														 "13",
														 "14",
														 "15",
														 "16",
														 "17",
														 "18",
														 "19",
														 "20",
														 "21",
														 "22",
														 "23",
														 "24",
														 "25",
														 "26",
														 "27",
														 "28",
														 "29",
														 "30",
														 "31"});
			this.cmbDate.Location = new System.Drawing.Point(176, 80);
			this.cmbDate.Name = "cmbDate";
			this.cmbDate.Size = new System.Drawing.Size(80, 20);
			this.cmbDate.TabIndex = 5;
			this.cmbDate.SelectedIndexChanged += new System.EventHandler(this.cmbDate_SelectedIndexChanged);
			// 
			// rdBtnDate
			// 
			this.rdBtnDate.Location = new System.Drawing.Point(40, 80);
			this.rdBtnDate.Name = "rdBtnDate";
			this.rdBtnDate.Size = new System.Drawing.Size(136, 16);
			this.rdBtnDate.TabIndex = 4;
			this.rdBtnDate.Text = "設定された日付に実行";
			this.rdBtnDate.CheckedChanged += new System.EventHandler(this.rdBtnDate_CheckedChanged);
			// 
			// rdBtnDay
			// 
			this.rdBtnDay.Location = new System.Drawing.Point(40, 48);
			this.rdBtnDay.Name = "rdBtnDay";
			this.rdBtnDay.Size = new System.Drawing.Size(136, 16);
			this.rdBtnDay.TabIndex = 2;
			this.rdBtnDay.Text = "設定された曜日に実行";
			this.rdBtnDay.CheckedChanged += new System.EventHandler(this.rdBtnDay_CheckedChanged);
			// 
			// chkNoticeCpt
			// 
			this.chkNoticeCpt.Location = new System.Drawing.Point(32, 152);
			this.chkNoticeCpt.Name = "chkNoticeCpt";
			this.chkNoticeCpt.Size = new System.Drawing.Size(208, 16);
			this.chkNoticeCpt.TabIndex = 7;
			this.chkNoticeCpt.Text = "自動最適化を実行する前に通知する";
			this.chkNoticeCpt.CheckedChanged += new System.EventHandler(this.chkNoticeCpt_CheckedChanged);
			// 
			// chkAutoCpt
			// 
			this.chkAutoCpt.Location = new System.Drawing.Point(16, 24);
			this.chkAutoCpt.Name = "chkAutoCpt";
			this.chkAutoCpt.Size = new System.Drawing.Size(216, 16);
			this.chkAutoCpt.TabIndex = 1;
			this.chkAutoCpt.Text = "設定された周期で、最適化を実行する";
			this.chkAutoCpt.CheckStateChanged += new System.EventHandler(this.chkAutoCpt_CheckStateChanged);
			this.chkAutoCpt.CheckedChanged += new System.EventHandler(this.chkAutoCpt_CheckedChanged);
			// 
			// DPfConfig
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(306, 407);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdEnd);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "DPfConfig";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "設定";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DPfDownload_Closing);
			this.Load += new System.EventHandler(this.DPfDownload_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// OKボタンが押された時
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// While mMain reports NowDLing, no validation or database write happens and the dialog
			// stays open.
			if(mMain.NowDLing())
			{
				DSetupMgr.Instance.ShowMessage("ダウンロード中は設定を変更出来ません。",
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}
			// Check shows its own warning, so a false result just leaves the dialog open for
			// another edit.
			if(!Check())
				return;
			// The database row is written before the timer is reset, so AutoDL_TimerSet runs only
			// after the new values are stored.
			if(!SetDLSet())
			{
				DSetupMgr.Instance.ShowMessage("データの登録に失敗しました。",
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}
			mMain.AutoDL_TimerSet();
			// The reminder appears when either schedule is enabled, even if only one of them
			// changed.
			if(chkAutoDL.Checked || chkAutoCpt.Checked)
			{
				DSetupMgr.Instance.ShowMessage("ダウンローダー自動実行の設定がされました。\n" +  
					"設定を有効にするため、" + Application.ProductName + "を常時起動しておいて下さい。",
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
			this.Close();
		}

		/// <summary>
		/// チェック
		/// </summary>
		private bool Check()
		{
			// Equality below compares only the "HH:mm:ss" text, while the ordering tests further
			// down compare the full DateTime values of both pickers.
			string DLTime = DFormatDateTime.ToString(dateTimePicker.Value, "HH:mm:ss");
			string CptTime = DFormatDateTime.ToString(dtpCpt.Value, "HH:mm:ss");
			// The ordering and spacing rules apply only when both schedules are enabled; one
			// enabled alone always passes.
			if(chkAutoDL.Checked && chkAutoCpt.Checked)
			{
				if(DLTime == CptTime)
				{
					DSetupMgr.Instance.ShowMessage("ダウンロードと最適化は同時刻に実行できません。\n" + 
						"ダウンロードに時間がかかることがありますので、\n" +
						"最適化までの設定時刻を３０分以上開けることをお勧めします。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					return false;
				}
				if(dtpCpt.Value < dateTimePicker.Value)
				{
					DSetupMgr.Instance.ShowMessage("最適化はダウンロード実行後に設定して下さい。\n" +
						"また、ダウンロードに時間がかかることがありますので、\n" +
						"設定時刻を３０分以上開けることをお勧めします。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					return false;
				}
				else if(dtpCpt.Value > dateTimePicker.Value)
				{
					// The compact time must be more than 30 minutes after the other time. With
					// 2:00 set, 2:30 fails because 2:30 <= 2:30, and 2:31 passes.
					if(dtpCpt.Value <= dateTimePicker.Value.AddMinutes(30))
					{
						DSetupMgr.Instance.ShowMessage("ダウンロードに時間がかかることがありますので、\n" +
							"設定時刻を３０分以上開けることをお勧めします。",
							Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// データベース更新
		/// </summary>
		private bool SetDLSet()
		{
			bool isBoot = false;
			bool isCptBoot = false;
			// Both times are kept as "HH:mm:ss" text and reused both for the stored time columns
			// and for building today's scheduled moment.
			string startTime = DFormatDateTime.ToString(dateTimePicker.Value, "HH:mm:ss");
			string cptTime = DFormatDateTime.ToString(dtpCpt.Value, "HH:mm:ss");

			DateTime basisDate;
			string basisDateStr = "";

			if(startTime != "")
			{
				// Today's date is joined with the chosen time. If now is 10:15 and the time is
				// 02:00, the moment 02:00 today has passed, so isBoot becomes true and that moment
				// is written to chart_down_last_date. If the time is still ahead, the column is
				// left out of the statement.
				basisDate = Convert.ToDateTime(
					DFormatDateTime.ToString(System.DateTime.Now, "yyyy/MM/dd") + " "
					+ startTime);
				if(System.DateTime.Now > basisDate)
				{
					isBoot = true;
					basisDateStr = DFormatDateTime.ToString(basisDate, "yyyy/MM/dd") + " "
						+ startTime;
				}
			}

			DateTime cptBasisDate;
			string cptBasisDateStr = "";

			if(cptTime != "")
			{
				// The compact last date is considered only when today matches the selected cycle.
				// With rdBtnDay, DayOfWeek as an int (Sunday = 0) must equal the cmbDay index,
				// whose items start at Sunday. With rdBtnDate, today's day number as text (for
				// example "5") must equal cmbDate.Text.
				if(!(rdBtnDay.Checked && (int)System.DateTime.Now.DayOfWeek == cmbDay.SelectedIndex)
					&& !(rdBtnDate.Checked && System.DateTime.Now.Day.ToString() == cmbDate.Text))
				{
					isCptBoot = false;
				}
				else
				{
					// Repeats the match without the radio tests; after the outer test this always
					// holds, so the branch continues with the time check.
					if((int)System.DateTime.Now.DayOfWeek == cmbDay.SelectedIndex
						|| System.DateTime.Now.Day.ToString() == cmbDate.Text)
					{
						cptBasisDate = Convert.ToDateTime(
							DFormatDateTime.ToString(System.DateTime.Now, "yyyy/MM/dd") + " "
							+ cptTime);
						// As with the other schedule, the last date is written only if today's
						// compact moment has already passed.
						if(System.DateTime.Now > cptBasisDate)
						{
							isCptBoot = true;
							cptBasisDateStr = DFormatDateTime.ToString(cptBasisDate, "yyyy/MM/dd") + " "
								+ cptTime;
						}
					}
				}
			}

			// Each checkbox is stored as the text "0" or "1", the same values GetDLSet reads back.
			string DLFlag = "";
			if(chkAutoDL.Checked == false)
				DLFlag = "0";
			else if(chkAutoDL.Checked == true)
				DLFlag = "1";			
			string NoticeFlag = "";
			if(chkNotice.Checked == false)
				NoticeFlag = "0";
			else if(chkNotice.Checked == true)
				NoticeFlag = "1";
			string DLCheckFlag = "";
			if(chkDLCheck.Checked == false)
				DLCheckFlag = "0";
			else if(chkDLCheck.Checked == true)
				DLCheckFlag = "1";
			string CptFlag = "";
			if(chkAutoCpt.Checked == false)
				CptFlag = "0";
			else if(chkAutoCpt.Checked == true)
				CptFlag = "1";
			string CptNoticeFlag = "";
			if(chkNoticeCpt.Checked == false)
				CptNoticeFlag = "0";
			else if(chkNoticeCpt.Checked == true)
				CptNoticeFlag = "1";
			using(DDataBaseExecutor commandDB = new DDataBaseExecutor(DSetupMgr.Instance.ADOConnectUserMDB()))
			{
				// RecordCheck on row id 0 chooses between the INSERT and UPDATE branches; any
				// other status leaves Sql empty.
				string Sql = "Select id From ESTABLISHMENT Where id = " + 0.ToString() + " ";
				DDataBaseExecutor.RECORD_STATUS record = commandDB.RecordCheck(Sql);
				
				Sql = "";
				if(record == DDataBaseExecutor.RECORD_STATUS.INSERT)
				{
					// The column list and the values list must stay in the same order. The
					// optional chart_down_last_date sits right after id and compact_last_date
					// comes last, each guarded by the same flag in both lists.
					Sql += "INSERT INTO ESTABLISHMENT (";
					Sql += "id, ";
					if(isBoot)
						Sql += "chart_down_last_date, ";
					Sql += "chart_down_flag, ";
					Sql += "chart_down_time, ";
					Sql += "chart_down_notice_flag, ";
					Sql += "chart_down_check_flag, ";
					Sql += "compact_flag, ";
					Sql += "compact_time, ";
					Sql += "compact_cycle, ";
					Sql += "compact_notice_flag";
					if(isCptBoot)
						Sql += ", compact_last_date ";
					Sql += ") values (";
					Sql += 0.ToString() + ", ";
					if(isBoot)
						Sql += "'" + basisDateStr + "', ";
					Sql += "'" + DLFlag + "', ";
					// An empty time string is written as Null rather than as a quoted empty value.
					if(startTime == "")
						Sql += "Null, ";
					else
						Sql = Sql + "'" + startTime + "', ";
					Sql += "'" + NoticeFlag + "', ";
					Sql += "'" + DLCheckFlag + "', ";
					Sql += "'" + CptFlag + "', ";
					if(cptTime == "")
						Sql += "Null, ";
					else
						Sql = Sql + "'" + cptTime + "', ";
					// compact_cycle holds either the day of month as text ("1" to "31") or "D"
					// followed by the weekday index. Tuesday, index 2, is stored as "D2".
					if(rdBtnDate.Checked)
						Sql += "'" + cmbDate.Text.Trim() + "', ";
					else if(rdBtnDay.Checked)
						Sql += "'D" + cmbDay.SelectedIndex + "', ";
					Sql += "'" + CptNoticeFlag + "'";
					if(isCptBoot)
						Sql += ", '" + cptBasisDateStr + "' ";
					Sql += ") ";
				}
				else if(record == DDataBaseExecutor.RECORD_STATUS.UPDATE)
				{
					// The update names every column explicitly; the last-date columns are set only
					// when their flags are true, so earlier values survive otherwise.
					Sql += "Update ESTABLISHMENT Set ";
					if(isBoot)
						Sql += "chart_down_last_date = '" + basisDateStr + "', ";
					Sql += "chart_down_flag = '" + DLFlag + "', ";
					if(startTime == "")
						Sql += "chart_down_time = Null, ";
					else
						Sql += "chart_down_time = '" + startTime + "', ";
					Sql += "chart_down_notice_flag = '" + NoticeFlag + "', ";
					Sql += "chart_down_check_flag = '" + DLCheckFlag + "', ";
					Sql += "compact_flag = '" + CptFlag + "', ";
					if(cptTime == "")
						Sql += "compact_time = Null, ";
					else
						Sql += "compact_time = '" + cptTime + "', ";
					if(rdBtnDate.Checked)
						Sql += "compact_cycle = '" + cmbDate.Text.Trim() + "', ";
					else if(rdBtnDay.Checked)
						Sql += "compact_cycle = 'D" + cmbDay.SelectedIndex + "', ";
					Sql += "compact_notice_flag = '" + CptNoticeFlag + "'";
					if(isCptBoot)
						Sql += ", compact_last_date = '" + cptBasisDateStr + "' ";
					// Limited to row id 0, the single settings row checked above.
					Sql += " Where id = " + 0.ToString() + " ";
				}
				// The executor is closed explicitly and then disposed by the using block.
				commandDB.Execute(Sql);
				commandDB.Close();
			}
			return true;
		}

		/// <summary>
		/// 時刻チェック処理
		/// </summary>
		private bool CheckTime(string time)
		{
			// A time beginning with ":" is rejected before parsing. Otherwise ":00" is appended
			// and the result must parse as a DateTime, so "2:00" becomes "2:00:00" and is
			// accepted.
			if(time.IndexOf(":") == 0)
			{
				return false;
			}
			try
			{
				time = time + ":00";
				System.DateTime tmpTime = System.Convert.ToDateTime(time);
			}
			catch(System.FormatException )
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// キャンセルボタン押下処理
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 常駐終了ボタン押下時
		/// </summary>
		private void cmdEnd_Click(object sender, System.EventArgs e)
		{
			// The same guard as OK: no confirmation is offered while mMain reports NowDLing.
			if(mMain.NowDLing())
			{
				DSetupMgr.Instance.ShowMessage("ダウンロード中は終了出来ません。",
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}
			System.Windows.Forms.DialogResult ret;
			ret = DSetupMgr.Instance.ShowMessage("常駐を終了してよろしいですか？",
				Application.ProductName,
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Information);
			// Cancel leaves the method with nothing changed.
			if(ret == DialogResult.Cancel)
				return;
		}

		/// <summary>
		/// フォームLOAD時
		/// </summary>
		private void DPfDownload_Load(object sender, System.EventArgs e)
		{
			// Filling the controls fires their change handlers, which enable OK. Disabling OK
			// afterwards means it turns on only after an edit by the user.
			if(!GetDLSet())
			{
				return;
			}
			cmdOK.Enabled = false;
			this.Activate();
		}

		/// <summary>
		/// 設定情報取得
		/// </summary>
		/// <returns></returns>
		private bool GetDLSet()
		{
			// When mMain cannot load settings, both pickers start at the current time, and
			// uDLSetting is still read below.
			if(mMain.GetDLSetting() == false)
			{
				dateTimePicker.Value = System.DateTime.Now;
				dtpCpt.Value = System.DateTime.Now;
			}

			// DateTime.MinValue marks an unset time; the default becomes today at 2:00. The
			// compact time uses 4:00 in the same way.
			if(mMain.uDLSetting.chart_downtime == System.DateTime.MinValue)
			{
				System.DateTime date = System.DateTime.Now;
				dateTimePicker.Value = new DateTime(date.Year, date.Month, date.Day, 2, 0, 0, 0);
			}
			else
			{
				dateTimePicker.Value = mMain.uDLSetting.chart_downtime;
			}
			// Only "1" enables the schedule and its dependent controls; "0" or any other value is
			// treated as off.
			if(mMain.uDLSetting.chart_down == "0")
			{
				chkAutoDL.Checked = false;
				label2.Enabled = false;
				dateTimePicker.Enabled = false;
				chkNotice.Enabled = false;
				chkDLCheck.Enabled = false;
			}
			else if(mMain.uDLSetting.chart_down == "1")
			{
				chkAutoDL.Checked = true;
				label2.Enabled = true;
				dateTimePicker.Enabled = true;
				chkNotice.Enabled = true;
				chkDLCheck.Enabled = true;
			}
			else
			{
				chkAutoDL.Checked = false;
				label2.Enabled = false;
				dateTimePicker.Enabled = false;
				chkNotice.Enabled = false;
				chkDLCheck.Enabled = false;
			}
			if(mMain.uDLSetting.chart_notice == "0")
				chkNotice.Checked = false;
			else if(mMain.uDLSetting.chart_notice == "1")
				chkNotice.Checked = true;
			else
				chkNotice.Checked = false;
			if(mMain.uDLSetting.chart_check == "0")
				chkDLCheck.Checked = false;
			else if(mMain.uDLSetting.chart_check == "1")
				chkDLCheck.Checked = true;
			else
				chkDLCheck.Checked = false;
			if(mMain.uDLSetting.compact_flag == "0")
			{
				chkAutoCpt.Checked = false;
				label1.Enabled = false;
				dtpCpt.Enabled = false;
				chkNoticeCpt.Enabled = false;
				rdBtnDate.Enabled = false;
				rdBtnDay.Enabled = false;
				cmbDate.Enabled = false;
				cmbDay.Enabled = false;
			}
			else if(mMain.uDLSetting.compact_flag == "1")
			{
				chkAutoCpt.Checked = true;
				label1.Enabled = true;
				dtpCpt.Enabled = true;
				chkNoticeCpt.Enabled = true;
				rdBtnDate.Enabled = true;
				rdBtnDay.Enabled = true;
				cmbDate.Enabled = true;
				cmbDay.Enabled = true;
			}
			else
			{
				chkAutoCpt.Checked = false;
				label1.Enabled = false;
				dtpCpt.Enabled = false;
				chkNoticeCpt.Enabled = false;
				rdBtnDate.Enabled = false;
				rdBtnDay.Enabled = false;
				cmbDate.Enabled = false;
				cmbDay.Enabled = false;
			}
			if(mMain.uDLSetting.compact_time == System.DateTime.MinValue)
			{
				System.DateTime date = System.DateTime.Now;
				dtpCpt.Value = new DateTime(date.Year, date.Month, date.Day, 4, 0, 0, 0);
			}
			else
			{
				dtpCpt.Value = mMain.uDLSetting.compact_time;
			}
			if(mMain.uDLSetting.compact_notice == "0")
				chkNoticeCpt.Checked = false;
			else if(mMain.uDLSetting.compact_notice == "1")
				chkNoticeCpt.Checked = true;
			else
				chkNoticeCpt.Checked = false;

			// Both combos default to their first entry. For "D3", rdBtnDay is checked and cmbDay
			// gets index 3, Wednesday; only the single character after "D" is read. For "15",
			// cmbDate gets index 14. An empty cycle selects the weekday mode with Sunday.
			cmbDay.SelectedIndex = 0;
			cmbDate.SelectedIndex = 0;
			if(mMain.uDLSetting.compact_cycle != "")
			{
				if(mMain.uDLSetting.compact_cycle.Substring(0, 1) == "D")
				{
					rdBtnDay.Checked = true;
					cmbDay.SelectedIndex = 
						Convert.ToInt32(mMain.uDLSetting.compact_cycle.Substring(1, 1));
					// Runs after the compact_flag block, so the combo for the unselected mode ends
					// up disabled even when compact is on.
					cmbDate.Enabled = false;
				}
				else
				{
					rdBtnDate.Checked = true;
					cmbDate.SelectedIndex =
						Convert.ToInt32(mMain.uDLSetting.compact_cycle.Trim()) - 1;
					cmbDay.Enabled = false;
				}
			}
			else
			{
				rdBtnDay.Checked = true;
				cmbDay.SelectedIndex = 0;
			}
			return true;
		}

		private void DPfDownload_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void chkNoticeCpt_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdOK.Enabled = true;
		}

		/// <summary>
		/// Wired alongside chkAutoDL_CheckedChanged; both enable OK, but only this one switches the
		/// dependent time, notice and check controls.
		/// </summary>
		private void chkAutoDL_CheckStateChanged(object sender, System.EventArgs e)
		{
			cmdOK.Enabled = true;
			if(chkAutoDL.Checked == false)
			{
				dateTimePicker.Enabled = false;
				label2.Enabled = false;
				chkNotice.Enabled = false;
				chkDLCheck.Enabled = false;
			}
			else if(chkAutoDL.Checked == true)
			{
				dateTimePicker.Enabled = true;
				label2.Enabled = true;
				chkNotice.Enabled = true;
				chkDLCheck.Enabled = true;
			}
		}

		/// <summary>
		/// On enabling, only the combo that matches the checked radio button is turned on. If
		/// neither radio is checked, both combos keep their previous state.
		/// </summary>
		private void chkAutoCpt_CheckStateChanged(object sender, System.EventArgs e)
		{
			cmdOK.Enabled = true;
			if(chkAutoCpt.Checked == false)
			{
				label1.Enabled = false;
				dtpCpt.Enabled = false;
				rdBtnDate.Enabled = false;
				rdBtnDay.Enabled = false;
				cmbDate.Enabled = false;
				cmbDay.Enabled = false;
				chkNoticeCpt.Enabled = false;
			}
			else if(chkAutoCpt.Checked == true)
			{
				label1.Enabled = true;
				dtpCpt.Enabled = true;
				rdBtnDate.Enabled = true;
				rdBtnDay.Enabled = true;
				if(rdBtnDate.Checked == true)
				{
					cmbDate.Enabled = true;
					cmbDay.Enabled = false;
				}
				else if(rdBtnDay.Checked == true)
				{
					cmbDay.Enabled = true;
					cmbDate.Enabled = false;
				}
				chkNoticeCpt.Enabled = true;
			}
		}

		private void chkAutoDL_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdOK.Enabled = true;
		}

		private void chkAutoCpt_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdOK.Enabled = true;
		}

		private void dateTimePicker_ValueChanged(object sender, System.EventArgs e)
		{
			cmdOK.Enabled = true;
		}

		private void dtpCpt_ValueChanged(object sender, System.EventArgs e)
		{
			cmdOK.Enabled = true;
		}

		private void cmbDay_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cmdOK.Enabled = true;
		}

		private void cmbDate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cmdOK.Enabled = true;
		}

		private void chkNotice_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdOK.Enabled = true;
		}

		private void chkDLCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdOK.Enabled = true;
		}

		/// <summary>
		/// Each radio handler toggles only its own combo. Both radio buttons sit in groupBox1, so a
		/// switch fires CheckedChanged on both and the two combos swap together. When compact is
		/// off, the return keeps both combos disabled.
		/// </summary>
		private void rdBtnDate_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdOK.Enabled = true;
			
			if(chkAutoCpt.Checked == false)
				return;
			if(rdBtnDate.Checked == true)
				cmbDate.Enabled = true;
			else
				cmbDate.Enabled = false;
		}

		/// <summary>
		/// The mirror of the date handler for cmbDay, with the same early return while compact is
		/// off.
		/// </summary>
		private void rdBtnDay_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdOK.Enabled = true;
			
			if(chkAutoCpt.Checked == false)
				return;
			if(rdBtnDay.Checked == true)
				cmbDay.Enabled = true;
			else
				cmbDay.Enabled = false;
		}
	}
}
