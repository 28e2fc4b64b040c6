/*
 * A dialog that sets a layout slot's name, its function-key shortcut and whether it is the start
 * screen, and saves them through DPfLayoutMakerNormal. The constructor fills the shortcut list and
 * preloads the fields from the passed LayoutEntry, and edits to the name box turn OK on or off. OK
 * writes the slot's header row; when Mode is 0 it also writes one detail row per open window, all
 * in one transaction, and then renames matching icons and refreshes their tooltips. Set Mode
 * before the user presses OK, because it decides which save path runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dorriren.Core;
using System.Data.SqlClient;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfLayoutEntrySet の概要の説明です。
	/// </summary>
	public class DPfLayoutEntrySet : System.Windows.Forms.Form
	{
		/// <summary>
		/// Name length limit; the designer code and txtLayoutName_TextChanged both enforce it.
		/// </summary>
		private const int CN_MAX_LENGTH = 15;
		private System.Windows.Forms.TextBox txtLayoutName;
		private System.Windows.Forms.CheckBox chkStart;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.ComboBox cmbShortcut;
		private System.Windows.Forms.Label lblShortcut;
		private DPfLayoutMaker.LayoutEntry mLayoutEntry;
		private int mMode;


		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// 0 captures the current windows and main-view settings; any other value keeps the slot's
		/// stored toolbar, font and orderly flags and rewrites only the header.
		/// </summary>
		public int Mode
		{
			get{ return mMode; }
			set{ mMode = value; }
		}
		private System.Windows.Forms.Label lblCautionHead;
		private System.Windows.Forms.Label lblCaution;

		public DPfLayoutEntrySet(DPfLayoutMaker.LayoutEntry layoutEntry)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			this.lblCautionHead.Text = "";
			this.lblCaution.Text = "";
			// Assigning txtLayoutName.Text below raises TextChanged, which enables OK again
			// because that text is never empty.
			this.cmdOK.Enabled = false;

			// Must run before the selection loop below, which searches these items; with no match
			// the selection stays on index 0, "なし".
			this.CreateShortcut();
			this.mLayoutEntry = layoutEntry;

			// An empty stored name marks a new slot, which gets a default name such as "レイアウト3"
			// for slot 3; cmdOK_Click skips its overwrite prompt in this case.
			if (layoutEntry.LayoutName == "")
				this.txtLayoutName.Text = "レイアウト"+layoutEntry.LayoutNum.ToString();
			else
				this.txtLayoutName.Text = layoutEntry.LayoutName;

			int i = 0;
			foreach (DComboItem item in this.cmbShortcut.Items)
			{
				if( item.ShortcutKey == layoutEntry.ShortCutKey )
				{
					this.cmbShortcut.SelectedIndex = i;
					break;
				}
				i++;
			}

			if (layoutEntry.StartScreenFlag == 1)
				this.chkStart.Checked = true;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナ生成コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.txtLayoutName = new System.Windows.Forms.TextBox();
			this.cmbShortcut = new System.Windows.Forms.ComboBox();
			this.chkStart = new System.Windows.Forms.CheckBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.lblShortcut = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.lblCautionHead = new System.Windows.Forms.Label();
			this.lblCaution = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtLayoutName
			// 
			this.txtLayoutName.Location = new System.Drawing.Point(80, 16);
			this.txtLayoutName.MaxLength = CN_MAX_LENGTH;
			this.txtLayoutName.Name = "txtLayoutName";
			this.txtLayoutName.Size = new System.Drawing.Size(216, 19);
			this.txtLayoutName.TabIndex = 0;
			this.txtLayoutName.Text = "";
			this.txtLayoutName.TextChanged += new System.EventHandler(this.txtLayoutName_TextChanged);
			// 
			// cmbShortcut
			// 
			this.cmbShortcut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbShortcut.Location = new System.Drawing.Point(80, 48);
			this.cmbShortcut.Name = "cmbShortcut";
			this.cmbShortcut.Size = new System.Drawing.Size(96, 20);
			this.cmbShortcut.TabIndex = 1;
			// 
			// chkStart
			// 
			this.chkStart.Location = new System.Drawing.Point(192, 48);
			this.chkStart.Name = "chkStart";
			this.chkStart.Size = new System.Drawing.Size(112, 16);
			this.chkStart.TabIndex = 2;
			this.chkStart.Text = "起動画面に設定";
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(80, 168);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 3;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(192, 168);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "キャンセル";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// lblShortcut
			// 
			this.lblShortcut.Location = new System.Drawing.Point(8, 48);
			this.lblShortcut.Name = "lblShortcut";
			this.lblShortcut.Size = new System.Drawing.Size(72, 24);
			this.lblShortcut.TabIndex = 6;
			this.lblShortcut.Text = "ショートカット：";
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(16, 16);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(72, 24);
			this.lblName.TabIndex = 7;
			this.lblName.Text = "登録名称：";
			// 
			// lblCautionHead
			// 
			this.lblCautionHead.Location = new System.Drawing.Point(16, 80);
			this.lblCautionHead.Name = "lblCautionHead";
			this.lblCautionHead.Size = new System.Drawing.Size(288, 16);
			this.lblCautionHead.TabIndex = 8;
			this.lblCautionHead.Text = "ヘッダー";
			// 
			// lblCaution
			// 
			this.lblCaution.Location = new System.Drawing.Point(32, 96);
			this.lblCaution.Name = "lblCaution";
			this.lblCaution.Size = new System.Drawing.Size(272, 64);
			this.lblCaution.TabIndex = 9;
			this.lblCaution.Text = "メッセージ本体";
			// 
			// DPfLayoutEntrySet
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(312, 207);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblCaution,
																		  this.lblCautionHead,
																		  this.txtLayoutName,
																		  this.lblName,
																		  this.cmbShortcut,
																		  this.lblShortcut,
																		  this.cmdCancel,
																		  this.cmdOK,
																		  this.chkStart});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfLayoutEntrySet";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Codes are 0 for none, n for Fn, 100+n for SHIFT+Fn and 200+n for CTRL+Fn, with CTRL+F4
		/// and CTRL+F6 left out, so the list holds 35 items; SHIFT+F5, for example, is 105.
		/// </summary>
		private void CreateShortcut()
		{
			const int CN_SHORT_OFFSET = 100;
			const int CN_KEY_OFFSET = 200;

			this.cmbShortcut.Items.Add( new DComboItem("なし",0) );

			int c;
			for(c=1;c<13;c++)
				this.cmbShortcut.Items.Add( new DComboItem("F"+c.ToString(),c) );
			for(c=1;c<13;c++)
				this.cmbShortcut.Items.Add( new DComboItem("SHIFT + F"+c.ToString(), c+CN_SHORT_OFFSET) );
			for(c=1;c<13;c++)
			{
				if(c == 4 || c == 6)
					continue;
				this.cmbShortcut.Items.Add( new DComboItem("CTRL + F"+c.ToString(), c+CN_KEY_OFFSET) );
			}
			this.cmbShortcut.SelectedIndex = 0;
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// Empty name: returns with the dialog still open and nothing saved.
			if (this.txtLayoutName.Text.Length == 0) //☆入力がないケース
			{
				return ;
			}

			//新規のケースは此処は飛ばす
			if ( this.mLayoutEntry.LayoutName != "" && Mode == 0 ) //☆ モードなしは通常レイアウトを保持
			{
				// Asks only when an existing named slot is overwritten in Mode 0; No leaves the
				// dialog open with nothing written.
				DialogResult ret;
				ret = DSystemStatus.Instance.ShowMessage("レイアウト登録:\n現在のレイアウトで上書きしますか？",Application.ProductName,
									MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if( ret == DialogResult.No ){
					return ;
				}
			}

			// Bound to this slot's number and disposed when the block ends.
			using (DPfLayoutMakerNormal layoutMaker = new DPfLayoutMakerNormal(this.mLayoutEntry.LayoutNum))
			{
				DPfLayoutMaker.LayoutEntry entry = new DPfLayoutMaker.LayoutEntry();

				entry.LayoutName = this.txtLayoutName.Text;
				entry.ShortCutKey = ((DComboItem)this.cmbShortcut.Items[this.cmbShortcut.SelectedIndex]).ShortcutKey;
				if( this.chkStart.Checked )
					entry.StartScreenFlag = 1;

				if (Mode == 0)
				{
					//表示部署一覧を作成する
					foreach(DView view in DViewContainer.Instance)
					{
						// The loop does not break, so with several main views the last one's
						// values stay; FontMode true is stored as AutoFontFlag 0.
						if ( view is DPfMainView )
						{
							entry.AutoOrderlyFlag = ((DPfMainView)view).AutoOrderly;
							//ツールバーの表示状態
							entry.ToolbarFlag = ((DPfMainView)view).ToolbarStatus.Trim();

							if( DPfMainView.FontMode )
								entry.AutoFontFlag = 0;
							else
								entry.AutoFontFlag = 1;
						}
					}

					//底稿の登録データを更新する
					layoutMaker.BeginTransaction();
					// Header and detail rows are removed and rebuilt inside one transaction that
					// ends with Commit below.
					layoutMaker.DeleteLayoutEntry();
					layoutMaker.DeleteLayoutDetailEntry();
					layoutMaker.InsertLayoutEntry(entry);

					//表示部署一覧を登録
					DViewContainer container = DViewContainer.Instance;
					// Starts at the count of all ILayoutable views, hidden ones included, and
					// drops by one per saved view; with three such views, one hidden, the two
					// saved ones get zOrder 3 and 2.
					int index = 0;
					foreach( DView view in container )
					{
						if( view.FormStatus is ILayoutable )
							index ++;
					}
					foreach( DView view in container )
					{
						if( view.FormStatus is ILayoutable &&
							view.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE )
						{
							ILayoutable layoutable = (ILayoutable)view.FormStatus;
							DLayoutMaker.DLayout detail = new DLayoutMaker.DLayout();
							detail.ID = ((int)layoutable.FormStatusID).ToString();
							detail.DIType = ((int)view.FormStatus.DIType).ToString();
							detail.zOrder = index;
							index --;
							// The window whose FormStatus zOrder is 0 is stored as the active one.
							if(view.FormStatus.zOrder == 0)
								detail.Add("Active","1");
							else
								detail.Add("Active","0");
							// A view can decline by returning false, and then no detail row is
							// written for it.
							if( layoutable.LayoutEntry( detail ) )
								layoutMaker.InsertLayoutDetail( detail );
						}
					}
					layoutMaker.Commit();

				}else{

					// Here a true AutoFontFlag is stored as 1.
					entry.AutoOrderlyFlag = layoutMaker.AutoOrderly;
					entry.ToolbarFlag = layoutMaker.ToolbarFlag.Trim();
					if( layoutMaker.AutoFontFlag )
						entry.AutoFontFlag = 1;
					else
						entry.AutoFontFlag = 0;

					//底稿の登録データを更新する
					layoutMaker.BeginTransaction();
					// Only the header is replaced; the slot's detail rows are left as stored.
					layoutMaker.DeleteLayoutEntry();
					layoutMaker.InsertLayoutEntry(entry);
					layoutMaker.Commit();

				}

				//アイコンのツールチップを作りなおす
				for(int icon = 0; icon <= 4; icon ++)
				{
					// Checks icon slots 0 to 4 by comparing SubIndex as text with the slot number;
					// each match renames that icon and has the first main view rebuild its
					// tooltips.
					if( DPfMainView.IconData[icon].SubIndex == Convert.ToString(this.mLayoutEntry.LayoutNum) )
					{
						DPfMainView.IconData[icon].DispName = Convert.ToString(entry.LayoutName);
						//レイアウトが変更されたことを知らせる
						DViewContainer container = DViewContainer.Instance;
						foreach(DView view in container)
						{
							if ( view is DPfMainView )
							{
								DPfMainView mView = (DPfMainView)view;
								mView.SetToolTipName();
								break;
							}
						}
					}
				}
			}

			// Reached only after the save completes.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Empty text disables OK; text of 15 or more characters is cut to the first 15, so pasting
		/// 20 characters keeps 15.
		/// </summary>
		private void txtLayoutName_TextChanged(object sender, EventArgs e)
		{
			if(this.txtLayoutName.Text == "")
				this.cmdOK.Enabled = false;
			else
			{
				if(this.txtLayoutName.Text.Length >= CN_MAX_LENGTH)
				{
					this.txtLayoutName.MaxLength = CN_MAX_LENGTH;
					if( this.txtLayoutName.Text.Length > CN_MAX_LENGTH )
						this.txtLayoutName.Text = this.txtLayoutName.Text.Substring(0,CN_MAX_LENGTH);
				}else{
					this.txtLayoutName.MaxLength = 30;
					if( this.txtLayoutName.Text.Length > 30 )
						this.txtLayoutName.Text = this.txtLayoutName.Text.Substring(0,30);
				}

				this.cmdOK.Enabled = true;
			}
		}

		/// <summary>
		/// Shortcut list entry; ToString supplies the text the combo shows, and ShortcutKey carries
		/// the code saved with the layout.
		/// </summary>
		private class DComboItem
		{
			private string mText = "";
			private int mShortcutKey = 0;
			public DComboItem(string text,int shortcutKey)
			{
				this.mText = text;
				this.mShortcutKey = shortcutKey;
			}
			public int ShortcutKey{ get{ return mShortcutKey; } }
			public override string ToString()
			{
				return mText;
			}
		}
	}
}
