using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// マイチャート登録・変更ダイアログ
	/// 開いているチャート画面だけを、選んだマイチャート番号に登録する。
	/// </summary>
	public class DPfMyChartEntryView : System.Windows.Forms.Form
	{
		private const int CN_MAX_LENGTH = 30;

		private bool mUpdateFlg = false;
		/// <summary>登録・削除を行った時はtrue（メニューを作り直す）</summary>
		public bool UpdateFlg
		{
			get
			{
				return mUpdateFlg;
			}
		}
		private System.Collections.ArrayList mEntryArray;

		#region Designer variables
		private System.Windows.Forms.ListBox MyChartList;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Button cmdDel;
		private System.Windows.Forms.Button cmdClose;
		#endregion

		public DPfMyChartEntryView()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			MyChartList.SelectedIndex = CreateMyChartList();
		}

		/// <summary>
		/// Lists slots 1 to MYCHART_MAX with the saved names and returns the index of the first
		/// empty slot, or 0 when every slot is filled.
		/// </summary>
		private int CreateMyChartList()
		{
			MyChartList.Items.Clear();
			MyChartList.BeginUpdate();

			mEntryArray = DPfMyChartMaker.GetMyChartEntry();

			bool first = true;
			int retNum = 0;
			for( int i = 0;i < DPfMyChartMaker.MYCHART_MAX;i++ )
			{
				object entry = FindEntry( i );
				if( entry != null )
				{
					MyChartList.Items.Add( DPfMyChartMaker.MyChartNameEdit( (DPfLayoutMaker.LayoutEntry)entry ) );
				}
				else
				{
					MyChartList.Items.Add( System.Convert.ToString( i + 1 ) + ":" );
					if( first )
					{
						retNum = i;
						first = false;
					}
				}
			}
			MyChartList.EndUpdate();

			return retNum;
		}

		// 一覧の添字に当たる登録済みエントリ（無ければnull）
		private object FindEntry(int index)
		{
			foreach(DPfLayoutMaker.LayoutEntry entry in mEntryArray)
			{
				if(entry.LayoutNum == DPfMyChartMaker.MYCHART_BASE + index + 1)
					return entry;
			}
			return null;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.MyChartList = new System.Windows.Forms.ListBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdDel = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// MyChartList
			// 
			this.MyChartList.ItemHeight = 12;
			this.MyChartList.Location = new System.Drawing.Point(8, 8);
			this.MyChartList.Name = "MyChartList";
			this.MyChartList.Size = new System.Drawing.Size(272, 244);
			this.MyChartList.TabIndex = 0;
			this.MyChartList.SelectedIndexChanged += new System.EventHandler(this.MyChartList_SelectedIndexChanged);
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(296, 8);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(104, 16);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "名称";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(296, 24);
			this.txtName.MaxLength = CN_MAX_LENGTH;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(104, 19);
			this.txtName.TabIndex = 2;
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Location = new System.Drawing.Point(296, 56);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(104, 48);
			this.cmdAdd.TabIndex = 3;
			this.cmdAdd.Text = "現在のチャートで登録";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdDel
			// 
			this.cmdDel.Location = new System.Drawing.Point(296, 144);
			this.cmdDel.Name = "cmdDel";
			this.cmdDel.Size = new System.Drawing.Size(104, 24);
			this.cmdDel.TabIndex = 4;
			this.cmdDel.Text = "削除";
			this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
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
			// DPfMyChartEntryView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(410, 261);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.cmdClose,
			this.cmdDel,
			this.cmdAdd,
			this.txtName,
			this.lblName,
			this.MyChartList});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfMyChartEntryView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "マイチャート登録";
			this.ResumeLayout(false);

		}
		#endregion

		private void MyChartList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing the list raises this event with index -1, so that case is ignored.
			if (MyChartList.SelectedIndex < 0) return;

			object entry = FindEntry(MyChartList.SelectedIndex);
			// A saved slot shows its name for overwriting; an empty slot starts blank.
			if(entry != null)
			{
				txtName.Text = ((DPfLayoutMaker.LayoutEntry)entry).LayoutName;
				cmdDel.Enabled = true;
			}
			else
			{
				txtName.Text = "";
				cmdDel.Enabled = false;
			}
			cmdAdd.Enabled = txtName.Text != "";
		}

		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			cmdAdd.Enabled = txtName.Text != "";
		}

		// 登録対象（表示中のチャート画面）
		private bool IsMyChartView(DView view)
		{
			return view.FormStatus is DPfChartFormStatus &&
				view.FormStatus is ILayoutable &&
				view.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE;
		}

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			if(MyChartList.SelectedIndex < 0 || txtName.Text == "")
				return;

			DViewContainer container = DViewContainer.Instance;
			int index = 0;
			foreach( DView view in container )
			{
				if( IsMyChartView( view ) )
					index ++;
			}
			if( index == 0 )
			{
				DSystemStatus.Instance.ShowMessage("マイチャート登録:\n登録するチャートが開かれていません。",
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// Only a slot that already holds a chart set asks before overwriting.
			if( FindEntry(MyChartList.SelectedIndex) != null )
			{
				DialogResult ret = DSystemStatus.Instance.ShowMessage("マイチャート登録:\n現在のチャートで上書きしますか？",
					Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if( ret == DialogResult.No )
					return;
			}

			int layoutNum = DPfMyChartMaker.MYCHART_BASE + MyChartList.SelectedIndex + 1;
			using (DPfMyChartMaker maker = new DPfMyChartMaker(layoutNum))
			{
				DPfLayoutMaker.LayoutEntry entry = new DPfLayoutMaker.LayoutEntry();
				entry.LayoutName = txtName.Text;
				entry.ToolbarFlag = "";

				// The header and its details are replaced in one transaction.
				maker.BeginTransaction();
				maker.DeleteLayoutEntry();
				maker.DeleteLayoutDetailEntry();
				maker.InsertLayoutEntry(entry);

				// z-orders run downward from the number of charts, in container order, as the
				// layout registration does.
				foreach( DView view in container )
				{
					if( IsMyChartView( view ) )
					{
						ILayoutable layoutable = (ILayoutable)view.FormStatus;
						DLayoutMaker.DLayout detail = new DLayoutMaker.DLayout();
						detail.ID = ((int)layoutable.FormStatusID).ToString();
						detail.DIType = ((int)view.FormStatus.DIType).ToString();
						detail.zOrder = index;
						index --;
						if(view.FormStatus.zOrder == 0)
							detail.Add(DPfLayoutMaker.ACTIVE,"1");
						else
							detail.Add(DPfLayoutMaker.ACTIVE,"0");
						if( layoutable.LayoutEntry( detail ) )
							maker.InsertLayoutDetail( detail );
					}
				}
				maker.Commit();
			}

			mUpdateFlg = true;
			RenewIcon(layoutNum, txtName.Text);

			int preIndex = MyChartList.SelectedIndex;
			CreateMyChartList();
			MyChartList.SetSelected( preIndex, true );
		}

		private void cmdDel_Click(object sender, System.EventArgs e)
		{
			if(MyChartList.SelectedIndex < 0)
				return;

			DialogResult iRet = DSystemStatus.Instance.ShowMessage("マイチャート登録:\n登録内容が失われますがよろしいですか？",
				Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(iRet != DialogResult.Yes)
				return;

			int layoutNum = DPfMyChartMaker.MYCHART_BASE + MyChartList.SelectedIndex + 1;
			using (DPfMyChartMaker maker = new DPfMyChartMaker(layoutNum))
			{
				maker.BeginTransaction();
				maker.DeleteLayoutEntry();
				maker.DeleteLayoutDetailEntry();
				maker.Commit();
			}

			mUpdateFlg = true;
			RenewIcon(layoutNum, null);

			int preIndex = MyChartList.SelectedIndex;
			CreateMyChartList();
			MyChartList.SetSelected( preIndex, true );
		}

		/// <summary>
		/// ツールバーのユーザーアイコンのうち、このマイチャートを呼び出すものを更新する。
		/// name が null の時（削除）はアイコンを初期状態に戻す。
		/// </summary>
		private void RenewIcon(int layoutNum, string name)
		{
			bool renew = false;
			for (int i = 0; i <= 4; i++)
			{
				if (DPfMainView.IconData[i].MainIndex == DPfMainView.main_menu.chart &&
					DPfMainView.IconData[i].SubIndex == System.Convert.ToString(layoutNum))
				{
					if (name == null)
					{
						DPfMainView.IconData[i].MainIndex = DPfMainView.main_menu.nothing;
						DPfMainView.IconData[i].SubIndex = "0";
						DPfMainView.IconData[i].DispName = "--未設定--";
					}
					else
						DPfMainView.IconData[i].DispName = name;
					renew = true;
				}
			}
			if (!renew)
				return;
			foreach (DView view in DViewContainer.Instance)
			{
				if (view is DPfMainView)
				{
					((DPfMainView)view).SetToolTipName();
					break;
				}
			}
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
