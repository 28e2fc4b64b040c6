namespace Dorriren.Profit
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// バージョン情報ダイアログ
    /// </summary>
    public class VersionInfo : Form
    {
        private System.Windows.Forms.PictureBox mIcon;
        private System.Windows.Forms.Label mProductName;
        private System.Windows.Forms.Label mVersion;
        private System.Windows.Forms.Button mOkButton;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VersionInfo()
        {
            InitializeComponent();

            this.Text = "バージョン情報";
            this.mProductName.Text = Application.ProductName;
            this.mVersion.Text = "バージョン " + Application.ProductVersion;
            // アイコンはメイン画面と同じもの
            Form owner = Form.ActiveForm;
            if (owner != null && owner.Icon != null)
                this.mIcon.Image = owner.Icon.ToBitmap();
        }

        /// <summary>
        /// コンポーネントを初期化します。
        /// </summary>
        private void InitializeComponent()
        {
            this.mIcon = new System.Windows.Forms.PictureBox();
            this.mProductName = new System.Windows.Forms.Label();
            this.mVersion = new System.Windows.Forms.Label();
            this.mOkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // mIcon
            //
            this.mIcon.Location = new System.Drawing.Point(12, 12);
            this.mIcon.Name = "mIcon";
            this.mIcon.Size = new System.Drawing.Size(32, 32);
            this.mIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.mIcon.TabStop = false;
            //
            // mProductName
            //
            this.mProductName.Location = new System.Drawing.Point(56, 12);
            this.mProductName.Name = "mProductName";
            this.mProductName.Size = new System.Drawing.Size(220, 16);
            this.mProductName.TabIndex = 0;
            //
            // mVersion
            //
            this.mVersion.Location = new System.Drawing.Point(56, 32);
            this.mVersion.Name = "mVersion";
            this.mVersion.Size = new System.Drawing.Size(220, 16);
            this.mVersion.TabIndex = 1;
            //
            // mOkButton
            //
            this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOkButton.Location = new System.Drawing.Point(208, 60);
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.Size = new System.Drawing.Size(68, 24);
            this.mOkButton.TabIndex = 2;
            this.mOkButton.Text = "OK";
            //
            // VersionInfo
            //
            this.AcceptButton = this.mOkButton;
            this.CancelButton = this.mOkButton;
            this.ClientSize = new System.Drawing.Size(288, 96);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                    this.mOkButton,
                                    this.mVersion,
                                    this.mProductName,
                                    this.mIcon});
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
