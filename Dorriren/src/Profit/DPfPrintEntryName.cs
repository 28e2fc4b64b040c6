/*
 * Asks for a list name, records whether OK or Cancel was pressed, and keeps the typed text for the
 * caller to read. The caller reads IsEntry and NameString once the form is hidden. Both buttons
 * call Hide instead of Close, so the form and its fields stay readable afterwards, and Hide also
 * ends a ShowDialog loop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dorriren.Profit
{
	/// <summary>
	/// 印刷条件リスト名入力フォーム
	/// </summary>
	public class DPfPrintEntryName : System.Windows.Forms.Form
	{
		#region フィールド
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label mEntryNameCaption;
		private System.Windows.Forms.Button mOkBtn;
		private System.Windows.Forms.Button mCancelBtn;
		private System.Windows.Forms.TextBox mEntryName;
		/// <summary>
		/// 作成/変更フラグ
		/// </summary>
		private bool mIsEntry;
		/// <summary>
		/// 名称文字列
		/// </summary>
		private string mNameString;
		#endregion

		#region プロパティ
		#region 作成変更フラグアクセサ
		/// <summary>
		/// 作成変更フラグアクセサ
		/// </summary>
		public bool IsEntry
		{
			// Starts false and stays false if the dialog is closed from the title bar without
			// pressing a button.
			get{return mIsEntry;}
		}
		#endregion

		#region 名称文字列アクセサ
		/// <summary>
		/// 名称文字列アクセサ
		/// </summary>
		public string NameString
		{
			// Set only by OK. A cancel leaves any earlier name or null in place.
			get{return mNameString;}
		}
		#endregion
		#endregion

		#region メソッド
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfPrintEntryName()
		{
			InitializeComponent();
			// The handlers are attached after InitializeComponent because the buttons are null
			// until it creates them.
			this.mOkBtn.Click += new System.EventHandler(this.mOkBtn_Click);
			this.mCancelBtn.Click += new System.EventHandler(this.mCancelBtn_Click);
		}
		#endregion

		#region 使用されているリソースに後処理を実行します。
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
	
		#region デザイナー サポートに必要なメソッドです。
		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.mEntryNameCaption = new System.Windows.Forms.Label();
			this.mEntryName = new System.Windows.Forms.TextBox();
			this.mOkBtn = new System.Windows.Forms.Button();
			this.mCancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mEntryNameCaption
			// 
			this.mEntryNameCaption.Location = new System.Drawing.Point(12, 12);
			this.mEntryNameCaption.Name = "mEntryNameCaption";
			this.mEntryNameCaption.Size = new System.Drawing.Size(48, 16);
			this.mEntryNameCaption.TabIndex = 0;
			this.mEntryNameCaption.Text = "リスト名：";
			// 
			// mEntryName
			// 
			this.mEntryName.Location = new System.Drawing.Point(60, 9);
			this.mEntryName.Name = "mEntryName";
			this.mEntryName.Size = new System.Drawing.Size(212, 19);
			this.mEntryName.TabIndex = 1;
			this.mEntryName.Text = "";
			// 
			// mOkBtn
			// 
			this.mOkBtn.Location = new System.Drawing.Point(80, 38);
			this.mOkBtn.Name = "mOkBtn";
			this.mOkBtn.TabIndex = 2;
			this.mOkBtn.Text = "OK";
			// 
			// mCancelBtn
			// 
			this.mCancelBtn.Location = new System.Drawing.Point(168, 38);
			this.mCancelBtn.Name = "mCancelBtn";
			this.mCancelBtn.TabIndex = 3;
			this.mCancelBtn.Text = "キャンセル";
			// 
			// DPfPrintEntryName
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(288, 69);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mCancelBtn,
																		  this.mOkBtn,
																		  this.mEntryName,
																		  this.mEntryNameCaption});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfPrintEntryName";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "リスト名設定";
			this.ResumeLayout(false);

		}
		#endregion

		#region 決定ボタンクリック
		/// <summary>
		/// 決定ボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mOkBtn_Click(object sender, System.EventArgs e)
		{
			this.mIsEntry = true;
			// Empty text is accepted and stored as an empty string.
			this.mNameString = this.mEntryName.Text;
			this.Hide();
		}
		#endregion
		#region キャンセルボタンクリック
		/// <summary>
		/// キャンセルボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mCancelBtn_Click(object sender, System.EventArgs e)
		{
			// mNameString is not cleared, so NameString must be read only when IsEntry is true.
			this.mIsEntry = false;
			this.Hide();
		}
		#endregion
		#endregion
	}
}
