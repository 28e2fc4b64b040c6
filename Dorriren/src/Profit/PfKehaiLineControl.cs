using System;
using System.Drawing;
using System.Windows.Forms;


namespace Dorriren.Profit
{
    /// <summary>
    /// 気配表示の枠線と、枠の中の文字（基準値など）を表示するコントロール
    /// </summary>
    public class PfKehaiLineControl : UserControl
    {
        private Label lblText;                      //枠内の文字
        private bool mLineVisible = true;           //枠線の表示
        private Color mLineColor = Color.Black;     //枠線の色

        public PfKehaiLineControl()
        {
            this.lblText = new Label();
            this.lblText.Location = new Point(2, 2);
            this.lblText.Size = new Size(Math.Max(this.Width - 4, 0), Math.Max(this.Height - 4, 0));
            this.lblText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblText.TextAlign = ContentAlignment.MiddleCenter;
            this.lblText.Text = "";
            this.Controls.Add(this.lblText);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// 枠内の文字
        /// </summary>
        public string Label_Text
        {
            get { return lblText.Text; }
            set { lblText.Text = value; }
        }

        /// <summary>
        /// 枠線を表示するか
        /// </summary>
        public bool LineVisible
        {
            get { return mLineVisible; }
            set { mLineVisible = value; Invalidate(); }
        }

        /// <summary>
        /// 枠線の色
        /// </summary>
        public Color Line_Color
        {
            get { return mLineColor; }
            set { mLineColor = value; Invalidate(); }
        }

        public Color Label_TextForeColor
        {
            get { return lblText.ForeColor; }
            set { lblText.ForeColor = value; }
        }

        public Color Label_TextBackColor
        {
            get { return lblText.BackColor; }
            set { lblText.BackColor = value; }
        }

        /// <summary>
        /// 枠内の文字の大きさ（書体はそのまま）
        /// </summary>
        public float Label_TextFont
        {
            get { return lblText.Font.Size; }
            set { lblText.Font = new Font(lblText.Font.FontFamily, value, lblText.Font.Style); }
        }

        /// <summary>
        /// 枠内の文字のフォント
        /// </summary>
        public Font Label_Font
        {
            get { return lblText.Font; }
            set { lblText.Font = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!mLineVisible || Width < 2 || Height < 2) return;
            using (Pen pen = new Pen(mLineColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
