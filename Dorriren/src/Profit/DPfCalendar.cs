namespace Dorriren.Profit
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Dorriren.Core;

    /// <summary>
    /// 日付選択ダイアログ（カレンダー）
    /// </summary>
    public class DPfCalendar : Form
    {
        /// <summary>
        /// 選択できる日付の範囲
        /// </summary>
        public enum MODE
        {
            /// <summary>当日（DGToday）までの日付</summary>
            PAST = 0,
            /// <summary>制限なし（呼出し側で検査する）</summary>
            FREE = 1
        }

        private const int MARGIN        = 8;
        private const int BTN_WIDTH     = 68;
        private const int BTN_HEIGHT    = 24;

        private System.Windows.Forms.MonthCalendar mCalendar;
        private System.Windows.Forms.Button mOkButton;
        private System.Windows.Forms.Button mCancel;
        private string mDate = null;
        private bool mIsSetDate = false;

        /// <summary>
        /// 日付設定済みフラグアクセスプロパティ
        /// </summary>
        public bool IsSetDate
        {
            get
            {
                return mIsSetDate;
            }
            set
            {
                mIsSetDate = value;
            }
        }

        /// <summary>
        /// 日付アクセスプロパティ（yyyyMMdd）
        /// </summary>
        public string Date
        {
            get
            {
                return mDate;
            }
            set
            {
                mDate = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="date">初期表示する日付(yyyyMMdd)。空や不正な時は当日</param>
        /// <param name="title">タイトル。空の時は「日付設定」</param>
        /// <param name="mode">選択できる日付の範囲（MODE の値）</param>
        public DPfCalendar(string date, string title, int mode)
        {
            InitializeComponent();

            if (title != null && title != "")
                this.Text = title;

            DateTime today = DSystemStatus.Instance.DGToday.Date;
            DateTime initDate = today;
            if (date != null && date.Length == 8)
            {
                try
                {
                    initDate = DFormatDateTime.ToDate(date);
                }
                catch (Exception)
                {
                    initDate = today;
                }
            }

            if ((MODE)mode == MODE.PAST)
            {
                // 当日より後は選べない
                if (initDate > today) initDate = today;
                mCalendar.MaxDate = today;
            }
            mCalendar.SetDate(initDate);
            mDate = initDate.ToString("yyyyMMdd");
        }

        /// <summary>
        /// コンポーネントを初期化します。
        /// </summary>
        private void InitializeComponent()
        {
            this.mCalendar = new System.Windows.Forms.MonthCalendar();
            this.mOkButton = new System.Windows.Forms.Button();
            this.mCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // mCalendar
            //
            this.mCalendar.Location = new System.Drawing.Point(MARGIN, MARGIN);
            this.mCalendar.MaxSelectionCount = 1;
            this.mCalendar.Name = "mCalendar";
            this.mCalendar.ShowTodayCircle = false;
            this.mCalendar.TabIndex = 0;
            //
            // mOkButton
            //
            int btnY = this.mCalendar.Bottom + MARGIN;
            this.mOkButton.Size = new System.Drawing.Size(BTN_WIDTH, BTN_HEIGHT);
            this.mOkButton.Location = new System.Drawing.Point(this.mCalendar.Right - BTN_WIDTH * 2 - MARGIN, btnY);
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.TabIndex = 1;
            this.mOkButton.Text = "OK";
            this.mOkButton.Click += new System.EventHandler(this.mOkButtonClick);
            //
            // mCancel
            //
            this.mCancel.Size = new System.Drawing.Size(BTN_WIDTH, BTN_HEIGHT);
            this.mCancel.Location = new System.Drawing.Point(this.mCalendar.Right - BTN_WIDTH, btnY);
            this.mCancel.Name = "mCancel";
            this.mCancel.TabIndex = 2;
            this.mCancel.Text = "キャンセル";
            this.mCancel.Click += new System.EventHandler(this.mCancel_Click);
            //
            // DPfCalendar
            //
            this.AcceptButton = this.mOkButton;
            this.CancelButton = this.mCancel;
            this.ClientSize = new Size(this.mCalendar.Right + MARGIN, btnY + BTN_HEIGHT + MARGIN);
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DPfCalendar";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "日付設定";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                    this.mCancel,
                                    this.mOkButton,
                                    this.mCalendar});
            this.ResumeLayout(false);
        }

        /// <summary>
        /// OKボタンクリックイベント
        /// </summary>
        private void mOkButtonClick(object sender, System.EventArgs e)
        {
            Date = mCalendar.SelectionStart.ToString("yyyyMMdd");
            IsSetDate = true;
            // 閉じても破棄されないので、呼出し側は Date と IsSetDate を読んだり再表示したりできる
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancelボタンクリックイベント
        /// </summary>
        private void mCancel_Click(object sender, System.EventArgs e)
        {
            IsSetDate = false;
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
