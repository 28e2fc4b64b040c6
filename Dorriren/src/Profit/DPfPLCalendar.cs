/*
 * A dialog for entering a date as eight digits (yyyyMMdd). OK runs ChkDate, which checks in order
 * the length, that every character is a digit, that the date exists (IsDate) and that it is not
 * later than now. Each failed check shows its own message and the focus goes back to the text box.
 * On success, the text is stored in Date, IsSetDate is set and the form closes. Cancel clears
 * IsSetDate and closes. Callers read Date and IsSetDate after the form has closed.
 */
namespace Dorriren.Profit
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 日付設定ダイアログ
    /// </summary>
    public class DPfPLCalendar : Form
    {
        private const int DATETIME_XPOS   = 28;
        private const int DATETIME_YPOS   = 12;
        private const int OK_BTN_WIDTH    = 68 ;
        private const int OK_BTN_HEIGHT   = 24 ;
        private const int OK_BTN_XPOS     = 7  ;
        private const int OK_BTN_YPOS     = 48 ;
        private const int CANCEL_BTN_WIDTH    = 68 ;
        private const int CANCEL_BTN_HEIGHT   = 24 ;
        private const int CANCEL_BTN_XPOS     = 81 ;
        private const int CANCEL_BTN_YPOS     = 48 ;
        /// <summary>
        /// FORM_WIDTH and FORM_HEIGHT are used for AutoScaleBaseSize, and FORM_XPOS and FORM_YPOS
        /// for ClientSize, so the client area is 156x77.
        /// </summary>
        private const int FORM_WIDTH      = 5;
        private const int FORM_HEIGHT     = 12 ;
        private const int FORM_XPOS       = 156;
        private const int FORM_YPOS       = 77 ;
        
        private System.Windows.Forms.TextBox mDatetime ;
        private System.Windows.Forms.Button mOkButton ;
        private System.Windows.Forms.Button mCancel ;
        /// <summary>
        /// Date stays null until an OK click passes validation.
        /// </summary>
        private string mDate =  null;
        /// <summary>
        /// Starts as false, and Cancel sets it back to false.
        /// </summary>
        private bool mIsSetDate = false;
        
        /// <summary>
        /// 日付設定済みフラグアクセスプロパティ
        /// </summary>
        public bool IsSetDate
        {
            get
            {
                return mIsSetDate ;
            }
            set
            {
                mIsSetDate = value;
            }
        }
        /// <summary>
        /// 日付アクセスプロパティ
        /// </summary>
        public string Date
        {
            get
            {
                return mDate ;
            }
            set
            {
                mDate = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DPfPLCalendar()
        {
            // All the controls are created in code by InitializeComponent.
            InitializeComponent();
        }

        /// <summary>
        /// コンポーネントを初期化します。
        /// </summary>
        private void InitializeComponent()
        {
            this.mDatetime = new System.Windows.Forms.TextBox();
            this.mOkButton = new System.Windows.Forms.Button();
            this.mCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.CenterToScreen();
            // 
            // mDatetime
            //
            this.mDatetime.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.mDatetime.Location = new System.Drawing.Point(DATETIME_XPOS, DATETIME_YPOS);
            this.mDatetime.Name = "date";
            this.mDatetime.MaxLength = 8;
            this.mDatetime.TabIndex = 3;
            this.mDatetime.Text = "";
            // 
            // mOkButton
            // 
            this.mOkButton.Size = new System.Drawing.Size(OK_BTN_WIDTH, OK_BTN_HEIGHT);
            this.mOkButton.Location = new System.Drawing.Point(OK_BTN_XPOS, OK_BTN_YPOS);
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.TabIndex = 1;
            this.mOkButton.Text = "OK";
            this.mOkButton.Click += new System.EventHandler(this.mOkButtonClick);
            // 
            // mCancel
            // 
            this.mCancel.Size = new System.Drawing.Size(CANCEL_BTN_WIDTH, CANCEL_BTN_HEIGHT);
            this.mCancel.Location = new System.Drawing.Point(CANCEL_BTN_XPOS, CANCEL_BTN_YPOS);
            this.mCancel.Name = "mCancel";
            this.mCancel.TabIndex = 2;
            this.mCancel.Text = "キャンセル";
            this.mCancel.Click += new System.EventHandler(this.mCancel_Click);
            //          
            // DPfPLCalendar
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(FORM_WIDTH, FORM_HEIGHT);
            this.ClientSize = new Size(FORM_XPOS,FORM_YPOS);
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DPfPLCalendar";
            this.ShowInTaskbar = false;
            this.Text = "日付設定";
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ResumeLayout(false);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                    this.mCancel,
                                    this.mOkButton,
                                    this.mDatetime});
        }

        /// <summary>
        /// OKボタンクリックイベント
        /// </summary>
        private void mOkButtonClick(object sender, System.EventArgs e)
        {
            // Nothing is stored unless validation passes, so invalid input leaves Date and
            // IsSetDate unchanged.
            if ( ChkDate(mDatetime.Text) )
            {
                Date = mDatetime.Text;
                IsSetDate = true;
                // Closed, not hidden: Mono keeps the application modal after a hidden dialog. The
                // caller still reads Date and IsSetDate afterwards.
                this.Close();
            }
            else
            {
                // Focus goes back to the text box so the user can correct the input.
                mDatetime.Focus();
            }
        }

        /// <summary>
        /// Cancelボタンクリックイベント
        /// </summary>
        private void mCancel_Click(object sender, System.EventArgs e)
        {
            // Set to false explicitly, even if an earlier OK had set it to true.
            IsSetDate = false;
            this.Close();
        }
        /// <summary>
        /// 日付チェック
        /// </summary>
        /// <param name="s">入力された日付</param>
        /// <returns>日付が正しく入力された時は、true</returns>
        private bool ChkDate(string s)
        {
            // MaxLength on the text box already limits input to 8 characters, so this check mainly
            // catches shorter input.
            if (s.Length != 8 )
            {
                MessageBox.Show(this,"8桁で入力してください。",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                char[] chars = s.ToCharArray();
                // Every character must lie between ASCII '0' and '9', so full-width digits are
                // rejected.
                for(int i = chars.GetLowerBound(0);i <= chars.GetUpperBound(0);i++)
                {
                    if (chars[i] < '0' || chars[i] > '9')
                    {
                        // Unlike the other checks, this message uses the default buttons and no
                        // icon.
                        MessageBox.Show(this,"数値で入力して下さい。",Application.ProductName);
                        return false;
                    }
                }
                //日付検査
                if (!IsDate(s))
                {
                    // IsDate rejects input such as a month of 13 or a 30th of February, because
                    // DateTime.Parse fails on the slashed form.
                    MessageBox.Show(this, "存在しない日付です。",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return false;
                }
                //未来日付検査
                s = s.Substring(0, 4) + "/" + s.Substring(4, 2) + "/" + s.Substring(6, 2);
                // The input is rebuilt as yyyy/MM/dd and parsed to midnight, so today's date
                // passes and any later date fails.
                if (DateTime.Now < DateTime.Parse(s))
                {
                    MessageBox.Show(this,"過去日付を入力してください。",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 日付妥当性チェック
        /// </summary>
        /// <param name="Date">入力された日付</param>
        /// <returns>日付が正しい場合は、true,error の場合はfalse</returns>
        protected bool IsDate(string Date)
        {
            // IsDate repeats the length check so it can also be called on its own. Any exception
            // from Parse makes the result false.
            bool ret = true;
            if (Date.Length == 8)
            {
                DateTime tmpDt;
                Date = Date.Substring(0, 4) + "/" + Date.Substring(4, 2) + "/" + Date.Substring(6, 2);
                try
                {
                    tmpDt = DateTime.Parse(Date);
                }
                catch ( Exception )
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }
    }
}
