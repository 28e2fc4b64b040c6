/*
 * Displays the settings for a price scale: an upper and lower value, a tick interval, and two
 * read-only reference prices. Two check boxes switch their related text boxes on or off through
 * SetTxtboxEnabled. KeyPress handlers limit what can be typed, and LostFocus handlers turn a blank
 * box into "0". Callers read and write the values through the public properties.
 */
namespace Dorriren.Profit
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>Summary description for DPfScalePrmControl.</summary>
    public class DPfScalePrmControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.TextBox txtWidthPriceGrid;
        private System.Windows.Forms.CheckBox chkWidthPriceGrid;
        private System.Windows.Forms.Label lblBottomPriceLimitLabel;
        private System.Windows.Forms.TextBox txtBottomPriceLimit;
        private System.Windows.Forms.Label lblBottomPriceGridLabel;
        private System.Windows.Forms.TextBox txtBottomPriceGrid;
        private System.Windows.Forms.Label lblTopPriceLimitLabel;
        private System.Windows.Forms.TextBox txtTopPriceLimit;
        private System.Windows.Forms.CheckBox chkTopBottomPriceGrid;
        private System.Windows.Forms.Label lblTopPriceGridLabel;
        private System.Windows.Forms.TextBox txtTopPriceGrid;
        private System.Windows.Forms.CheckBox chkBaseBottom;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public DPfScalePrmControl()
        {
            InitializeComponent();
            // The designer leaves chkBaseBottom enabled while chkTopBottomPriceGrid starts
            // unchecked, so it is disabled here to match the state that SetTxtboxEnabled would
            // set.
            chkBaseBottom.Enabled = false;
        }

        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        public bool ChkTopBottomPriceGrid
        {
            get { return (chkTopBottomPriceGrid.Checked); }
            set { chkTopBottomPriceGrid.Checked = value; }
        }

        /// <summary>
        /// Returns the TextBox control itself, not its text, so callers can read or change any of
        /// its properties.
        /// </summary>
        public TextBox TxtTopPriceGrid
        {
            get { return (txtTopPriceGrid); }
            set { txtTopPriceGrid = value; }
        }

        public TextBox TxtBottomPriceGrid
        {
            get { return (txtBottomPriceGrid); }
            set { txtBottomPriceGrid = value; }
        }

        /// <summary>
        /// Wraps the Text of a read-only, disabled reference box, so the value can only be changed
        /// from code.
        /// </summary>
        public String TxtTopPriceLimit
        {
            get { return (txtTopPriceLimit.Text); }
            set { txtTopPriceLimit.Text = value; }
        }

        public String TxtBottomPriceLimit
        {
            get { return (txtBottomPriceLimit.Text); }
            set { txtBottomPriceLimit.Text = value; }
        }

        public Boolean ChkWidthPriceGrid
        {
            get { return (chkWidthPriceGrid.Checked); }
            set { chkWidthPriceGrid.Checked = value; }
        }

        public TextBox TxtWidthPriceGrid
        {
            get { return (txtWidthPriceGrid); }
            set { txtWidthPriceGrid = value; }
        }

        /// <summary>
        /// Reads true only when the box is both checked and enabled, which means
        /// chkTopBottomPriceGrid is also checked. The setter changes Checked even while the box is
        /// disabled, so a true set at that point reads as false until the upper/lower option is
        /// turned on.
        /// </summary>
        public bool ChkBaseBottom
        {
            get
            {
                if (chkBaseBottom.Checked && chkBaseBottom.Enabled) return true;
                else return false;
            }
            set { chkBaseBottom.Checked = value; }
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtWidthPriceGrid = new System.Windows.Forms.TextBox();
            this.chkWidthPriceGrid = new System.Windows.Forms.CheckBox();
            this.lblBottomPriceLimitLabel = new System.Windows.Forms.Label();
            this.txtBottomPriceLimit = new System.Windows.Forms.TextBox();
            this.lblBottomPriceGridLabel = new System.Windows.Forms.Label();
            this.txtBottomPriceGrid = new System.Windows.Forms.TextBox();
            this.lblTopPriceLimitLabel = new System.Windows.Forms.Label();
            this.txtTopPriceLimit = new System.Windows.Forms.TextBox();
            this.chkTopBottomPriceGrid = new System.Windows.Forms.CheckBox();
            this.lblTopPriceGridLabel = new System.Windows.Forms.Label();
            this.txtTopPriceGrid = new System.Windows.Forms.TextBox();
            this.chkBaseBottom = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // txtWidthPriceGrid
            // 
            this.txtWidthPriceGrid.Enabled = false;
            this.txtWidthPriceGrid.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtWidthPriceGrid.Location = new System.Drawing.Point(97, 106);
            this.txtWidthPriceGrid.MaxLength = 10;
            this.txtWidthPriceGrid.Name = "txtWidthPriceGrid";
            this.txtWidthPriceGrid.Size = new System.Drawing.Size(80, 19);
            this.txtWidthPriceGrid.TabIndex = 6;
            this.txtWidthPriceGrid.Text = "";
            this.txtWidthPriceGrid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWidthPriceGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCheck_KeyPress);
            this.txtWidthPriceGrid.LostFocus += new System.EventHandler(this.txtWidthPriceGrid_LostFocus);
            // 
            // chkWidthPriceGrid
            // 
            this.chkWidthPriceGrid.Location = new System.Drawing.Point(4, 106);
            this.chkWidthPriceGrid.Name = "chkWidthPriceGrid";
            this.chkWidthPriceGrid.Size = new System.Drawing.Size(76, 20);
            this.chkWidthPriceGrid.TabIndex = 5;
            this.chkWidthPriceGrid.Text = "目盛間隔";
            this.chkWidthPriceGrid.CheckedChanged += new System.EventHandler(this.chkWidthPriceGrid_CheckedChanged);
            // 
            // lblBottomPriceLimitLabel
            // 
            this.lblBottomPriceLimitLabel.Location = new System.Drawing.Point(201, 54);
            this.lblBottomPriceLimitLabel.Name = "lblBottomPriceLimitLabel";
            this.lblBottomPriceLimitLabel.Size = new System.Drawing.Size(72, 19);
            this.lblBottomPriceLimitLabel.TabIndex = 24;
            this.lblBottomPriceLimitLabel.Text = "参考最安値";
            this.lblBottomPriceLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtBottomPriceLimit
            // 
            this.txtBottomPriceLimit.Enabled = false;
            this.txtBottomPriceLimit.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtBottomPriceLimit.Location = new System.Drawing.Point(279, 54);
            this.txtBottomPriceLimit.MaxLength = 10;
            this.txtBottomPriceLimit.Name = "txtBottomPriceLimit";
            this.txtBottomPriceLimit.ReadOnly = true;
            this.txtBottomPriceLimit.Size = new System.Drawing.Size(80, 19);
            this.txtBottomPriceLimit.TabIndex = 0;
            this.txtBottomPriceLimit.TabStop = false;
            this.txtBottomPriceLimit.Text = "";
            this.txtBottomPriceLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBottomPriceGridLabel
            // 
            this.lblBottomPriceGridLabel.Location = new System.Drawing.Point(38, 54);
            this.lblBottomPriceGridLabel.Name = "lblBottomPriceGridLabel";
            this.lblBottomPriceGridLabel.Size = new System.Drawing.Size(44, 19);
            this.lblBottomPriceGridLabel.TabIndex = 22;
            this.lblBottomPriceGridLabel.Text = "下限値";
            this.lblBottomPriceGridLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtBottomPriceGrid
            // 
            this.txtBottomPriceGrid.Enabled = false;
            this.txtBottomPriceGrid.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtBottomPriceGrid.Location = new System.Drawing.Point(98, 54);
            this.txtBottomPriceGrid.MaxLength = 10;
            this.txtBottomPriceGrid.Name = "txtBottomPriceGrid";
            this.txtBottomPriceGrid.Size = new System.Drawing.Size(80, 19);
            this.txtBottomPriceGrid.TabIndex = 3;
            this.txtBottomPriceGrid.Text = "";
            this.txtBottomPriceGrid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBottomPriceGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBottomPriceGrid_KeyPress);
            this.txtBottomPriceGrid.LostFocus += new System.EventHandler(this.txtBottomPriceGrid_LostFocus);
            // 
            // lblTopPriceLimitLabel
            // 
            this.lblTopPriceLimitLabel.Location = new System.Drawing.Point(201, 27);
            this.lblTopPriceLimitLabel.Name = "lblTopPriceLimitLabel";
            this.lblTopPriceLimitLabel.Size = new System.Drawing.Size(72, 19);
            this.lblTopPriceLimitLabel.TabIndex = 20;
            this.lblTopPriceLimitLabel.Text = "参考最高値";
            this.lblTopPriceLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTopPriceLimit
            // 
            this.txtTopPriceLimit.Enabled = false;
            this.txtTopPriceLimit.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtTopPriceLimit.Location = new System.Drawing.Point(279, 27);
            this.txtTopPriceLimit.MaxLength = 10;
            this.txtTopPriceLimit.Name = "txtTopPriceLimit";
            this.txtTopPriceLimit.ReadOnly = true;
            this.txtTopPriceLimit.Size = new System.Drawing.Size(80, 19);
            this.txtTopPriceLimit.TabIndex = 0;
            this.txtTopPriceLimit.TabStop = false;
            this.txtTopPriceLimit.Text = "";
            this.txtTopPriceLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkTopBottomPriceGrid
            // 
            this.chkTopBottomPriceGrid.Location = new System.Drawing.Point(4, 5);
            this.chkTopBottomPriceGrid.Name = "chkTopBottomPriceGrid";
            this.chkTopBottomPriceGrid.Size = new System.Drawing.Size(115, 20);
            this.chkTopBottomPriceGrid.TabIndex = 1;
            this.chkTopBottomPriceGrid.Text = "上限・下限設定";
            this.chkTopBottomPriceGrid.CheckedChanged += new System.EventHandler(this.chkTopBottomPriceGrid_CheckedChanged);
            // 
            // lblTopPriceGridLabel
            // 
            this.lblTopPriceGridLabel.Location = new System.Drawing.Point(38, 27);
            this.lblTopPriceGridLabel.Name = "lblTopPriceGridLabel";
            this.lblTopPriceGridLabel.Size = new System.Drawing.Size(44, 19);
            this.lblTopPriceGridLabel.TabIndex = 15;
            this.lblTopPriceGridLabel.Text = "上限値";
            this.lblTopPriceGridLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTopPriceGrid
            // 
            this.txtTopPriceGrid.Enabled = false;
            this.txtTopPriceGrid.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtTopPriceGrid.Location = new System.Drawing.Point(98, 27);
            this.txtTopPriceGrid.MaxLength = 10;
            this.txtTopPriceGrid.Name = "txtTopPriceGrid";
            this.txtTopPriceGrid.Size = new System.Drawing.Size(80, 19);
            this.txtTopPriceGrid.TabIndex = 2;
            this.txtTopPriceGrid.Text = "";
            this.txtTopPriceGrid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTopPriceGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTopPriceGrid_KeyPress);
            this.txtTopPriceGrid.LostFocus += new System.EventHandler(this.txtTopPriceGrid_LostFocus);
            // 
            // chkBaseBottom
            // 
            this.chkBaseBottom.Location = new System.Drawing.Point(45, 79);
            this.chkBaseBottom.Name = "chkBaseBottom";
            this.chkBaseBottom.Size = new System.Drawing.Size(130, 20);
            this.chkBaseBottom.TabIndex = 4;
            this.chkBaseBottom.Text = "下限値を基準にする";
            // 
            // DPfScalePrmControl
            // 
            this.Controls.Add(this.chkBaseBottom);
            this.Controls.Add(this.txtWidthPriceGrid);
            this.Controls.Add(this.chkWidthPriceGrid);
            this.Controls.Add(this.lblBottomPriceLimitLabel);
            this.Controls.Add(this.txtBottomPriceLimit);
            this.Controls.Add(this.lblBottomPriceGridLabel);
            this.Controls.Add(this.txtBottomPriceGrid);
            this.Controls.Add(this.lblTopPriceLimitLabel);
            this.Controls.Add(this.txtTopPriceLimit);
            this.Controls.Add(this.chkTopBottomPriceGrid);
            this.Controls.Add(this.lblTopPriceGridLabel);
            this.Controls.Add(this.txtTopPriceGrid);
            this.Name = "DPfScalePrmControl";
            this.Size = new System.Drawing.Size(361, 130);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Every key is first marked handled, which rejects it, and is then let through only if it
        /// passes a check. The decimal point is accepted when the interval option is on, the box
        /// has no '.' yet, and the caret is not at position 0: "0.5" can be typed, ".5" cannot.
        /// </summary>
        private void textCheck_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = true;

            // 数字
            if ('0' <= e.KeyChar && e.KeyChar <= '9' || e.KeyChar == '\b') e.Handled = false;
            // 小数点
            if (e.KeyChar == '.' && chkWidthPriceGrid.Checked && txtWidthPriceGrid.Text.IndexOf(".") == -1 && txtWidthPriceGrid.SelectionStart > 0) e.Handled = false;
        }	

        /// <summary>
        /// Same filter as textCheck_KeyPress, with a minus sign added. The '-' is accepted only at
        /// caret position 0 and only if none is present, and '.' is accepted only after the first
        /// character, so "-12.5" can be built. Both signs also need chkTopBottomPriceGrid to be
        /// checked.
        /// </summary>
        private void txtTopPriceGrid_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = true;

            // 数字
            if ('0' <= e.KeyChar && e.KeyChar <= '9' || e.KeyChar == '\b') e.Handled = false;
            // マイナス
            if (e.KeyChar == '-' && chkTopBottomPriceGrid.Checked && txtTopPriceGrid.Text.IndexOf("-") == -1 && txtTopPriceGrid.SelectionStart == 0) e.Handled = false;
            // 小数点
            if( e.KeyChar == '.' && chkTopBottomPriceGrid.Checked && txtTopPriceGrid.Text.IndexOf(".") == -1 && txtTopPriceGrid.SelectionStart > 0) e.Handled = false;
        }	

        /// <summary>
        /// Same rules as txtTopPriceGrid_KeyPress, applied to the bottom value's own text and
        /// caret.
        /// </summary>
        private void txtBottomPriceGrid_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = true;
		
            // 数字
            if('0'<=e.KeyChar && e.KeyChar<='9' || e.KeyChar=='\b') e.Handled = false;
            // マイナス
            if(e.KeyChar=='-' && chkTopBottomPriceGrid.Checked && txtBottomPriceGrid.Text.IndexOf("-")==-1 && txtBottomPriceGrid.SelectionStart==0) e.Handled=false;
            // 小数点
            if(e.KeyChar=='.' && chkTopBottomPriceGrid.Checked && txtBottomPriceGrid.Text.IndexOf(".")==-1 && txtBottomPriceGrid.SelectionStart > 0) e.Handled = false;
        }	

        private void chkTopBottomPriceGrid_CheckedChanged(object sender, System.EventArgs e) => SetTxtboxEnabled();

        private void chkWidthPriceGrid_CheckedChanged(object sender, System.EventArgs e) => SetTxtboxEnabled();

        /// <summary>
        /// Recomputes every dependent Enabled flag from both check boxes each time, so either event
        /// can call it without tracking which box changed.
        /// </summary>
        private void SetTxtboxEnabled()
        {
            txtTopPriceGrid.Enabled = chkTopBottomPriceGrid.Checked;
            txtBottomPriceGrid.Enabled = chkTopBottomPriceGrid.Checked;
            txtWidthPriceGrid.Enabled = chkWidthPriceGrid.Checked;
            chkBaseBottom.Enabled = chkTopBottomPriceGrid.Checked;
        }

        /// <summary>
        /// Text that is empty or only whitespace, such as "  ", is replaced with "0", so the box
        /// never loses focus while blank.
        /// </summary>
        private void txtBottomPriceGrid_LostFocus(object sender, System.EventArgs e)
        {
            if (txtBottomPriceGrid.Text.Trim() == "") txtBottomPriceGrid.Text = "0";
        }	

        private void txtTopPriceGrid_LostFocus(object sender, System.EventArgs e)
        {
            if (txtTopPriceGrid.Text.Trim() == "") txtTopPriceGrid.Text = "0";
        }

        /// <summary>
        /// Same blank-to-"0" rule as the other LostFocus handlers, applied to the interval box.
        /// </summary>
        private void txtWidthPriceGrid_LostFocus(object sender, System.EventArgs e)
        {
            if(txtWidthPriceGrid.Text.Trim() == "" ) txtWidthPriceGrid.Text = "0";
        }
    }
}
