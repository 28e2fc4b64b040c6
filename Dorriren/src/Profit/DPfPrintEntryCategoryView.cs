/*
 * Shows a fixed-size dialog with a scrollable list box and a select button that closes the form
 * when clicked. Minimum and maximum size are set to the same 128×268, so the user cannot resize
 * it. No code here fills the list or reads its selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dorriren.Profit
{
	/// <summary>
	/// 印刷条件選択リストボックスコンテナ
	/// </summary>
	public class DPfPrintEntryCategoryView : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button mSelectBtn;
		private System.Windows.Forms.ListBox mCategoryList;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfPrintEntryCategoryView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on explicit disposal; a finalizer call goes
			// straight to the base class.
			if ( disposing )
			{
				if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.mCategoryList = new System.Windows.Forms.ListBox();
			this.mSelectBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mCategoryList
			// 
			this.mCategoryList.ItemHeight = 12;
			this.mCategoryList.Location = new System.Drawing.Point(8, 8);
			this.mCategoryList.Name = "mCategoryList";
			this.mCategoryList.ScrollAlwaysVisible = true;
			this.mCategoryList.Size = new System.Drawing.Size(104, 196);
			this.mCategoryList.TabIndex = 0;
			// 
			// mSelectBtn
			// 
			this.mSelectBtn.Location = new System.Drawing.Point(8, 212);
			this.mSelectBtn.Name = "mSelectBtn";
			this.mSelectBtn.Size = new System.Drawing.Size(104, 24);
			this.mSelectBtn.TabIndex = 2;
			this.mSelectBtn.Text = "選択(&S)";
			this.mSelectBtn.Click += new System.EventHandler(this.mSelectBtn_Click);
			// 
			// DPfPrintEntryCategoryView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(120, 241);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mSelectBtn,
																		  this.mCategoryList});
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(128, 268);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(128, 268);
			this.Name = "DPfPrintEntryCategoryView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "カテゴリー選択";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// 選択ボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mSelectBtn_Click(object sender, System.EventArgs e)
		{
			// Close ends a modal ShowDialog loop, or disposes a form opened with Show.
			this.Close();
		}
	}
}
