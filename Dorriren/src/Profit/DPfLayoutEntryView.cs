/*
 * A dialog that lists 100 numbered layout slots and lets the user register, edit, delete or recall
 * a layout in a slot. CreateLayoutList rebuilds the rows from
 * DPfLayoutMakerNormal.GetLayoutEntry(), and the constructor selects the first empty slot it
 * returns. Selecting a row loads the matching entry into mLayoutEntry, or a blank entry for that
 * slot, and sets which buttons are enabled. Add and Set pass mLayoutEntry to DPfLayoutEntrySet.
 * After any change the list is rebuilt, the previous row is reselected and UpdateFlg is raised,
 * while Call stores the chosen slot in LayoutNum and closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dorriren.Profit
{
	public class DPfLayoutEntryView : System.Windows.Forms.Form
	{
		/// <summary>
		/// The list always has this many rows, and row i stands for slot i + 1.
		/// </summary>
		private const int LAYOUT_MAX = 100;

		private DPfLayoutMaker.LayoutEntry mLayoutEntry = new DPfLayoutMaker.LayoutEntry();

		private bool mUpdateFlg = false;
		private int mLayoutNum = 0;
		public bool UpdateFlg
		{
			get
			{
				return mUpdateFlg;
			}
		}
		public int LayoutNum
		{
			get
			{
				return mLayoutNum; 
			}
		}
		private System.Collections.ArrayList mLayoutEntryArray;

		#region Designer variables
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Button cmdDel;
		private System.Windows.Forms.Button cmdCall;
		private System.Windows.Forms.ListBox LayoutList;
		// Required designer variable.
		private System.Windows.Forms.Button cmdClose;

		private System.Windows.Forms.Button cmdSet;

		#endregion

		public DPfLayoutEntryView()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			
			LayoutList.SelectedIndex = CreateLayoutList();
		}

		/// <summary>
		/// Returns the index of the first slot with no entry, or 0 when every slot is filled.
		/// </summary>
		private int CreateLayoutList()
		{
			LayoutList.Items.Clear();
			LayoutList.BeginUpdate();

			mLayoutEntryArray = DPfLayoutMakerNormal.GetLayoutEntry();

			bool first = true;
			int retNum = 0;
			int index = 0;
			// The single pass needs the entries sorted by ascending LayoutNum. For entries 1 and
			// 3, row 0 matches entry 1 and index moves to 1; row 1 becomes the placeholder "2:"
			// and gives 1 as the result; row 2 matches entry 3.
			int size = mLayoutEntryArray.Count;
			for( int i = 0;i < LAYOUT_MAX;i++ )
			{
				DPfLayoutMaker.LayoutEntry layoutEntryData = new DPfLayoutMaker.LayoutEntry();
				// With no stored entries, the freshly created entry is compared instead of
				// indexing an empty list.
				if(size > 0)
					layoutEntryData = (DPfLayoutMaker.LayoutEntry)mLayoutEntryArray[index];
				if( layoutEntryData.LayoutNum == i + 1 )
				{
					LayoutList.Items.Add( DPfLayoutMakerNormal.LayoutNameEdit( layoutEntryData ) );
					// The index stops at the last entry, so it never runs past the list. That
					// entry is then compared on every later row but matches only its own slot.
					if(mLayoutEntryArray.Count -1 > index )
						index++;

				}
				else
				{
					LayoutList.Items.Add( System.Convert.ToString( i + 1 ) + ":" );
					if( first )
					{
						retNum = i;
						first = false;
					}
				}
			}
			LayoutList.EndUpdate();

			return retNum;
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.cmdAdd = new System.Windows.Forms.Button();
            this.cmdDel = new System.Windows.Forms.Button();
            this.cmdCall = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.LayoutList = new System.Windows.Forms.ListBox();
            this.cmdSet = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdAdd
            // 
            this.cmdAdd.Location = new System.Drawing.Point(296, 8);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(104, 48);
            this.cmdAdd.TabIndex = 1;
            this.cmdAdd.Text = "現在のレイアウトで登録";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdDel
            // 
            this.cmdDel.Location = new System.Drawing.Point(296, 144);
            this.cmdDel.Name = "cmdDel";
            this.cmdDel.Size = new System.Drawing.Size(104, 24);
            this.cmdDel.TabIndex = 3;
            this.cmdDel.Text = "削除";
            this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
            // 
            // cmdCall
            // 
            this.cmdCall.Location = new System.Drawing.Point(296, 184);
            this.cmdCall.Name = "cmdCall";
            this.cmdCall.Size = new System.Drawing.Size(104, 24);
            this.cmdCall.TabIndex = 4;
            this.cmdCall.Text = "呼出";
            this.cmdCall.Click += new System.EventHandler(this.cmdCall_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(296, 224);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(104, 24);
            this.cmdClose.TabIndex = 5;
            this.cmdClose.Text = "閉じる";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // LayoutList
            // 
            this.LayoutList.ItemHeight = 12;
            this.LayoutList.Location = new System.Drawing.Point(8, 8);
            this.LayoutList.Name = "LayoutList";
            this.LayoutList.Size = new System.Drawing.Size(272, 244);
            this.LayoutList.TabIndex = 0;
            this.LayoutList.SelectedIndexChanged += new System.EventHandler(this.LayoutList_SelectedIndexChanged);
            this.LayoutList.DoubleClick += new System.EventHandler(this.LayoutList_DoubleClick);
            this.LayoutList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LayoutList_KeyDown);
            // 
            // cmdSet
            // 
            this.cmdSet.Location = new System.Drawing.Point(296, 112);
            this.cmdSet.Name = "cmdSet";
            this.cmdSet.Size = new System.Drawing.Size(104, 24);
            this.cmdSet.TabIndex = 2;
            this.cmdSet.Text = "設定変更";
            this.cmdSet.Click += new System.EventHandler(this.cmdSet_Click);
            // 
            // DPfLayoutEntryView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(410, 261);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.cmdSet,
            this.LayoutList,
            this.cmdClose,
            this.cmdCall,
            this.cmdDel,
            this.cmdAdd});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DPfLayoutEntryView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "レイアウト登録";
            this.ResumeLayout(false);

		}
		#endregion
		
		private void cmdDel_Click(object sender, System.EventArgs e)
		{
			DialogResult iRet;

			iRet = Core.DSystemStatus.Instance.ShowMessage("レイアウト登録:\n登録内容が失われますがよろしいですか？",
				Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
	
			if(iRet == DialogResult.Yes)
			{
					// The slot number is the 1-based row. The entry and its details are deleted
					// inside one transaction.
					using ( DPfLayoutMakerNormal layoutMakerData = new DPfLayoutMakerNormal( LayoutList.SelectedIndex + 1 ) )
					{
						layoutMakerData.BeginTransaction();
						layoutMakerData.DeleteLayoutEntry();
						layoutMakerData.DeleteLayoutDetailEntry();
						layoutMakerData.Commit();
					}

					// Rebuilding clears the list, so the row is saved beforehand and selected
					// again afterwards.
					int preIndex = LayoutList.SelectedIndex;
					CreateLayoutList();
					LayoutList.SetSelected( preIndex, true );
					mUpdateFlg = true;

				// Resets any of the five icons that point at this layout number, then refreshes
				// the tooltips of the first DPfMainView found.
				for (int i=0;i <= 4;i++)
				{
					// 削除されるのがユーザーアイコンである
					if (DPfMainView.IconData[i].SubIndex == System.Convert.ToString(mLayoutEntry.LayoutNum))
					{
						// アイコンを初期状態に
						DPfMainView.IconData[i].MainIndex = DPfMainView.main_menu.nothing;
						DPfMainView.IconData[i].SubIndex = "0";
						DPfMainView.IconData[i].DispName = "--未設定--";

						// 表示アイコンを初期状態に
						Core.DViewContainer viewCont = Core.DViewContainer.Instance;
						Core.DView viewWork;
						foreach(Core.DView view in viewCont)
						{
							if(view is DPfMainView)
							{
								viewWork = view;
								DPfMainView mainView = (DPfMainView)viewWork;
								mainView.SetToolTipName();
								break;
							}
						}
					}

				}
			}
		}

		private void cmdCall_Click(object sender, System.EventArgs e)
		{
			// LayoutNum stays 0 if the dialog is closed any other way.
			mLayoutNum = LayoutList.SelectedIndex + 1;
			Close();
		}

		/// <summary>
		/// Cancel
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void LayoutList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // The index is -1 while the list is cleared or nothing is selected.
            if (LayoutList.SelectedIndex < 0) return;

			bool bEntryExist = false;
			foreach(DPfLayoutMaker.LayoutEntry layoutEntryData in mLayoutEntryArray)
			{
				if((layoutEntryData.LayoutNum-1) == LayoutList.SelectedIndex)
				{
					mLayoutEntry = layoutEntryData;
					bEntryExist = true;
					break;
				}
			}

			if(bEntryExist)
			{
				cmdSet.Enabled = true;
				cmdDel.Enabled = true;
				cmdCall.Enabled = true;
			}
			else
			{
				cmdSet.Enabled = false;
				cmdDel.Enabled = false;
				cmdCall.Enabled = false;

				// The blank entry keeps the slot number so the add dialog knows which slot to
				// fill.
				mLayoutEntry.LayoutNum = LayoutList.SelectedIndex + 1;
				mLayoutEntry.LayoutName = "";
				mLayoutEntry.ShortCutKey = 0;
				mLayoutEntry.StartScreenFlag = 0;
			}
		}

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			if(LayoutList.SelectedIndex < 0)
				return;

			DPfLayoutEntrySet entrySet = new DPfLayoutEntrySet(mLayoutEntry);
			// Mode 0 registers a new entry here, and Set uses Mode 1 to edit the entry.
			entrySet.Mode = 0;
			entrySet.Text = cmdAdd.Text;
			entrySet.ShowDialog();

			if(entrySet.DialogResult == DialogResult.OK)
			{
				mUpdateFlg = true;

				int preIndex = LayoutList.SelectedIndex;
				CreateLayoutList();
				LayoutList.SetSelected( preIndex, true );
			}
		}

		private void cmdSet_Click(object sender, System.EventArgs e)
		{
			if(LayoutList.SelectedIndex < 0)
				return;

			DPfLayoutEntrySet entrySet = new DPfLayoutEntrySet(mLayoutEntry);
			entrySet.Mode = 1;
			entrySet.Text = cmdSet.Text;
			entrySet.ShowDialog();

			if(entrySet.DialogResult == DialogResult.OK)
			{
				mUpdateFlg = true;

				int preIndex = LayoutList.SelectedIndex;
				CreateLayoutList();
				LayoutList.SetSelected( preIndex, true );
			}
		}

		private void LayoutList_DoubleClick(object sender, System.EventArgs e)
		{
			// A double click takes the add path even on a slot that already has an entry.
			cmdAdd_Click(sender,e);
		}

		private void LayoutList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Enter )
			{
				cmdAdd_Click(sender,e);
			}
			else if(e.KeyCode == Keys.Delete && cmdDel.Enabled == true)
			{
				// Delete works only while cmdDel is enabled, which means the selected slot has an
				// entry.
				cmdDel_Click(sender,e);
			}
		}
	}
}
