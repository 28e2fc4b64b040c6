/*
 * Modal dialog that edits a chart's price-scale settings: a flag with top and bottom prices, a
 * flag with a scale pitch, and a bottom-position flag. The status constructor copies the settings
 * from a DPfChartFormStatus into private fields. The Load event pushes those fields into the
 * embedded DPfScalePrmControl as checkboxes and two-decimal text. OK runs CheckParam and, if it
 * passes, reads the control back into the fields. Callers read the results through the public
 * properties after the dialog returns OK, and must assign MaxLimit and MinLimit before Load if
 * they want the shown limits to be anything but 0.00.
 */
namespace Dorriren.Profit
{
    /// <summary>
    /// スケール設定ダイアログ
    /// </summary>
    public class DPfCScaleNormalMenu : System.Windows.Forms.Form
    {
        #region 定義体

        /// <summary>
        /// スケール設定部品
        /// </summary>
        private DPfScalePrmControl mScalePrmControl;

        /// <summary>
        /// スケール設定のグループボックス
        /// </summary>
        private System.Windows.Forms.GroupBox groupScaleSetting;

        /// <summary>
        /// Cancelボタン
        /// </summary>
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// OKボタン
        /// </summary>
        private System.Windows.Forms.Button btnOk;

        /// <summary>
        /// 高値を自動設定するかしないかの値
        /// </summary>
        private bool mAutoTopBottomPriceGrid;

        /// <summary>
        /// 高値を自動設定する場合の手動設定値
        /// </summary>
        private double mTopPriceGrid;

        /// <summary>
        /// 安値を自動設定する場合の手動設定値
        /// </summary>
        private double mBottomPriceGrid;

        /// <summary>
        /// 「高値」の設定可能な上限額
        /// </summary>
        private double mTopPriceLimit;

        /// <summary>
        /// 「安値」を設定可能な下限額
        /// </summary>
        private double mBottomPriceLimit;

        /// <summary>
        /// スケールを自動設定するかしないかの値
        /// </summary>
        private bool mAutoWidthPriceGrid;

        /// <summary>
        /// 自動設定しない場合のスケールの値
        /// </summary>
        private double mWidthPriceGrid;

        /// <summary>
        /// （破棄）安値のグラフ上の位置「真ん中で」「ずらす」
        /// </summary>
        private bool mBaseBottom;

        /// <summary>
        /// 高値を自動設定するかしないかの値
        /// </summary>
        public bool AutoTopBottomPriceGrid
        {
            // The field behind this property is copied from the status in the constructor, shown
            // by SetParameterData and written back by btnOk_Click only after CheckParam passes.
            // MaxPrice, MinPrice, AutoWidthPriceGrid, ScalePitch and BaseBottomFlag follow the
            // same path, and the numeric ones are written back only if their text parses.
            set { mAutoTopBottomPriceGrid = value; }
            get { return mAutoTopBottomPriceGrid; }
        }

        /// <summary>
        /// 高値を自動設定する場合の手動設定値
        /// </summary>
        public double MaxPrice
        {
            set { mTopPriceGrid = value; }
            get { return mTopPriceGrid; }
        }

        /// <summary>
        /// 安値を自動設定する場合の手動設定値
        /// </summary>
        public double MinPrice
        {
            set { mBottomPriceGrid = value; }
            get { return mBottomPriceGrid; }
        }

        /// <summary>
        /// スケールを自動設定するかしないかの値
        /// </summary>
        public bool AutoWidthPriceGrid
        {
            set { mAutoWidthPriceGrid = value; }
            get { return mAutoWidthPriceGrid; }
        }

        /// <summary>
        /// 自動設定しない場合のスケールの値
        /// </summary>
        public double ScalePitch
        {
            set { mWidthPriceGrid = value; }
            get { return mWidthPriceGrid; }
        }

        /// <summary>
        /// 「高値」の設定可能な上限額
        /// </summary>
        public double MaxLimit
        {
            // The constructor does not take this from the status, so it stays 0 unless the caller
            // sets it before the dialog loads. SetParameterData only displays it, and CheckParam
            // never tests input against it.
            set { mTopPriceLimit = value; }
            get { return mTopPriceLimit; }
        }

        /// <summary>
        /// 「安値」を設定可能な下限額
        /// </summary>
        public double MinLimit
        {
            // Like MaxLimit, this is set by the caller before Load and only displayed, through
            // TxtBottomPriceLimit.
            set { mBottomPriceLimit = value; }
            get { return mBottomPriceLimit; }
        }

        /// <summary>
        /// （破棄）安値のグラフ上の位置「真ん中で」「ずらす」
        /// </summary>
        public bool BaseBottomFlag
        {
            set { mBaseBottom = value; }
            get { return mBaseBottom; }
        }

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        public DPfCScaleNormalMenu()
        {
        }

        /// <summary>
        /// スケール設定ダイアログ
        /// </summary>
        /// <param name="fstatus"></param>
        public DPfCScaleNormalMenu(DPfChartFormStatus fstatus)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            this.InitializeComponent();

            // Six settings are copied here, and the two limits are left for the caller.
            // InitializeComponent runs first so the controls exist, but the values reach them only
            // in the Load handler.
            this.mAutoTopBottomPriceGrid = fstatus.AutoTopBottomPriceGrid;		// 高値設定の自動/手動の値
            this.mTopPriceGrid = fstatus.MaxPrice;							    // 高値設定値
            this.mBottomPriceGrid = fstatus.MinPrice;						    // 安値設定値
            this.mAutoWidthPriceGrid = fstatus.AutoWidthPriceGrid;              // スケール設定の自動/手動の値
            this.mWidthPriceGrid = fstatus.ScalePitch;						    // スケール設定値
            this.mBaseBottom = fstatus.BaseBottomFlag;						    // 安値のグラフ上の位置設定値
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the designer container; a finalizer call goes
            // straight to the base Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfCScaleNormalMenu));
            this.groupScaleSetting = new System.Windows.Forms.GroupBox();
            this.mScalePrmControl = new DPfScalePrmControl();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupScaleSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupScaleSetting
            // 
            this.groupScaleSetting.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.mScalePrmControl});
            this.groupScaleSetting.Location = new System.Drawing.Point(10, 5);
            this.groupScaleSetting.Name = "groupScaleSetting";
            this.groupScaleSetting.Size = new System.Drawing.Size(392, 167);
            this.groupScaleSetting.TabIndex = 1;
            this.groupScaleSetting.TabStop = false;
            // 
            // mScalePrmControl
            // 
            this.mScalePrmControl.ChkBaseBottom = false;
            this.mScalePrmControl.ChkTopBottomPriceGrid = false;
            this.mScalePrmControl.ChkWidthPriceGrid = false;
            this.mScalePrmControl.Location = new System.Drawing.Point(15, 20);
            this.mScalePrmControl.Name = "mScalePrmControl";
            this.mScalePrmControl.Size = new System.Drawing.Size(361, 130);
            this.mScalePrmControl.TabIndex = 0;
            this.mScalePrmControl.TxtBottomPriceLimit = "";
            this.mScalePrmControl.TxtTopPriceLimit = "";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(209, 179);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 24);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(313, 179);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DPfCScaleNormalMenu
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(412, 213);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.groupScaleSetting,
                this.btnOk,
                this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DPfCScaleNormalMenu";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "スケール設定";
            this.Load += new System.EventHandler(this.DPfCScaleNormalMenu_Load);
            this.groupScaleSetting.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region イベント＆メッセージ処理

        /// <summary>
        /// 設定ダイアログ初期化
        /// </summary>
        private void DPfCScaleNormalMenu_Load(object sender, System.EventArgs e)
        {
            //
            // 設定用TextBoxにデータセット
            this.SetParameterData();
        }

        /// <summary>
        /// OKボタンが押された場合は、各値にキャストして受け渡し
        /// </summary>
        protected void btnOk_Click(object sender, System.EventArgs e)
        {
            //
            // 設定値のチェック
            if (this.CheckParam())
            {
                //
                // 値を設定用TextBoxから値にセット
                this.mAutoTopBottomPriceGrid = mScalePrmControl.ChkTopBottomPriceGrid;
                // The boxes hold values rounded by "###0.00" in SetParameterData, so an untouched
                // 1.23456 comes back as 1.23. A box of a group that is off is not validated, and
                // if it does not parse the previous value is kept.
                double dVal;
                if (double.TryParse(mScalePrmControl.TxtTopPriceGrid.Text.Trim(), out dVal)) this.mTopPriceGrid = dVal;
                if (double.TryParse(mScalePrmControl.TxtBottomPriceGrid.Text.Trim(), out dVal)) this.mBottomPriceGrid = dVal;
                // The check flags are copied back as they are, even for a group whose text boxes
                // CheckParam skipped.
                this.mAutoWidthPriceGrid = mScalePrmControl.ChkWidthPriceGrid;
                if (double.TryParse(mScalePrmControl.TxtWidthPriceGrid.Text.Trim(), out dVal)) this.mWidthPriceGrid = dVal;
                this.mBaseBottom = mScalePrmControl.ChkBaseBottom;
                // Setting DialogResult on a modal form closes it, and the caller then reads the
                // updated properties.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                // None keeps the dialog open on the box the failed check focused.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        /// <summary>
        /// キャンセルボタンが押された場合は、ダイアログを閉じるだけ
        /// </summary>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The button's DialogResult is already Cancel, so ShowDialog returns Cancel. Nothing
            // is read back from the control, so every property keeps the value it had before the
            // dialog opened.
            this.Close();
        }

        #endregion

        #region メソッド
        /// <summary>
        /// 入力値のチェック
        /// </summary>
        /// <returns></returns>
        protected bool CheckParam()
        {
            // Each helper returns true on failure, after it has shown its warning and moved focus,
            // so any true ends the check with false. The top and bottom boxes are tested only
            // while this flag is on.
            if( mScalePrmControl.ChkTopBottomPriceGrid) {
                //
                // 高値・安値のテキストボックスで、空文字列の場合
                if (Valchk_Null(mScalePrmControl.TxtTopPriceGrid)) return false;
                if (Valchk_Null(mScalePrmControl.TxtBottomPriceGrid)) return false;

                // 高値・安値の関係の確認
                if (ValChk_LessMore(mScalePrmControl.TxtTopPriceGrid, mScalePrmControl.TxtBottomPriceGrid)) return false;
            }


            // Valchk_Width parses the top and bottom boxes to get the range only when
            // ChkTopBottomPriceGrid is on, which is when the checks above test those boxes.
            if (mScalePrmControl.ChkWidthPriceGrid) {
                //
                // 目盛間隔の「スケールピッチ値指定」のテキストボックスで、空文字列の場合
                if (Valchk_Null(mScalePrmControl.TxtWidthPriceGrid)) return false;

                //
                // 目盛間隔の「スケールピッチ値指定」のテキストボックスでの値の確認
                if (Valchk_Width(mScalePrmControl.TxtWidthPriceGrid)) return false;
            }

            // This is reached only when every enabled group passed. With both flags off nothing is
            // tested, and OK always succeeds.
            return true;
        }

        /// <summary>
        /// 空白のチェック
        /// </summary>
        /// <param name="objText"></param>
        /// <returns></returns>
        private bool Valchk_Null(System.Windows.Forms.TextBox objText)
        {
            // The untrimmed Text is compared with an empty string, so only a box with no
            // characters at all is reported here.
            if (objText.Text == "")
            {
                // The returned result is not used, because the message has only an OK button.
                System.Windows.Forms.DialogResult result =  Core.DSystemStatus.Instance.ShowMessage(
                    "スケール設定:\n数値を入力して下さい。", 
                    System.Windows.Forms.Application.ProductName,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning
                    );
                // Focus goes to the empty box so the user can type straight away while btnOk_Click
                // keeps the dialog open.
                objText.Focus();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 高値・安値の大小関係をチェック
        /// </summary>
        /// <param name="objTextL"></param>
        /// <param name="objTextS"></param>
        /// <returns></returns>
        private bool ValChk_LessMore(System.Windows.Forms.TextBox objTextL, System.Windows.Forms.TextBox objTextS)
        {
            // CheckParam has already rejected an empty top or bottom box before this comparison
            // runs.
            double dL = System.Convert.ToDouble(objTextL.Text);
            double dS = System.Convert.ToDouble(objTextS.Text);

            // L:上限値（高値）
            // S:下限値（安値）
            if (dL <= dS)
            {
                // Equal values also fail: top 100 and bottom 100 give dL <= dS, so the range must
                // be strictly positive.
                System.Windows.Forms.DialogResult result =  Core.DSystemStatus.Instance.ShowMessage(
                   "スケール設定:\n「上限値」を「下限値」より大きく設定してください。", 
                   System.Windows.Forms.Application.ProductName, 
                   System.Windows.Forms.MessageBoxButtons.OK, 
                   System.Windows.Forms.MessageBoxIcon.Warning
                   );
                objTextL.Focus();
                // Selecting the whole trimmed text lets the next keystroke replace the value; for
                // "50.00" the selection starts at 0 and covers 5 characters.
                objTextL.SelectionStart = 0;
                objTextL.SelectionLength = objTextL.Text.Trim().Length;
                return true;
            }

            return false;
        }

        /// <summary>
        /// スケールピッチの値のチェック
        /// 
        /// 0.01～(高値-安値)を超えない
        /// </summary>
        /// <param name="objText"></param>
        /// <returns></returns>
        private bool Valchk_Width(System.Windows.Forms.TextBox objText)
        {
            double dVal = System.Convert.ToDouble(objText.Text);
            // Starting at double.MaxValue means that, with the top/bottom group off, only the 0.01
            // lower bound applies.
            double dMinMax = double.MaxValue;
            // With the group on, the range comes from the same boxes ValChk_LessMore just
            // compared, so it is positive here. Example: top 120.00 and bottom 100.00 give dMinMax
            // 20; a pitch of 25 fails, 20 passes, and 0.005 fails the lower bound.
            if (mScalePrmControl.ChkTopBottomPriceGrid)
                dMinMax = System.Convert.ToDouble(mScalePrmControl.TxtTopPriceGrid.Text) - System.Convert.ToDouble(mScalePrmControl.TxtBottomPriceGrid.Text);

            if (dVal < 0.01 || dMinMax < dVal)
            {
                // When no range applies, the upper bound is left blank and the text reads "0.01～"
                // alone. Otherwise the bound is shown with two decimals, as in "0.01～20.00".
                System.Windows.Forms.DialogResult result = Core.DSystemStatus.Instance.ShowMessage(
                    "スケール設定:\n0.01～" + (dMinMax == double.MaxValue ? "" : dMinMax.ToString("###0.00")) + "の範囲で入力して下さい。", 
                    System.Windows.Forms.Application.ProductName, 
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning
                    );
                objText.Focus();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 画面設定値を各TextBoxへ
        /// </summary>
        protected void SetParameterData()
        {
            //
            // 高値・安値の設定
            mScalePrmControl.ChkTopBottomPriceGrid = this.mAutoTopBottomPriceGrid;
            // The format gives at least one integer digit and exactly two decimals: 1234.5 shows
            // as 1234.50, 0.456 as 0.46, and 0 as 0.00.
            mScalePrmControl.TxtTopPriceGrid.Text = mTopPriceGrid.ToString("###0.00");
            mScalePrmControl.TxtBottomPriceGrid.Text = mBottomPriceGrid.ToString("###0.00");

            // スケールピッチの設定
            mScalePrmControl.ChkWidthPriceGrid = this.mAutoWidthPriceGrid;
            // The pitch box is filled even when its flag is off, so OK reads back the shown value
            // either way.
            mScalePrmControl.TxtWidthPriceGrid.Text = mWidthPriceGrid.ToString("###0.00");

            // 入力可能な上限、下限値
            mScalePrmControl.TxtTopPriceLimit = mTopPriceLimit.ToString("###0.00");
            // The limits go into string properties of the control, not TextBoxes, and btnOk_Click
            // never reads them back.
            mScalePrmControl.TxtBottomPriceLimit = mBottomPriceLimit.ToString("###0.00");

            // 安値の位置
            mScalePrmControl.ChkBaseBottom = this.mBaseBottom;
        }
        #endregion

        #endregion
    }
}
