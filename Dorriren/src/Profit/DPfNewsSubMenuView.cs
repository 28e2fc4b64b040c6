/*
 * Builds a vertical column of buttons and labels from menu data for the key "0", "3", "0". The
 * constructor runs CreateSubMenu, which pairs each entry from GetMenuList with the menu tree
 * filled by SubMenuCreate, matching them by position. Clicking a button pops up that entry's child
 * items. Picking an item opens a news view for its search code and name. Any exception while
 * building ends it quietly, and the controls already added stay.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;


using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// 투자정보v2 - MF_0210_21_001 서브 메뉴
	/// </summary>
	public class DPfNewsSubMenuView : Dorriren.Core.DSubMenuView
	{
		ArrayList mButtonList = new ArrayList();		

		public DPfNewsSubMenuView(Dorriren.Core.DFormStatus fstatus) : base(fstatus)
		{
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			CreateSubMenu();
		}
		
		
		
		private void CreateSubMenu()
		{
			try
			{
				/// 메뉴 생성에 필요한 컨트롤 및 자료들을 마듬.
				Dorriren.Core.DMenuItemEx menuEx = new Dorriren.Core.DMenuItemEx();
				// Running vertical position, starting at 10 and growing by each added control's
				// height.
				int nbauX  = 10;

				Dorriren.Core.DMenuMaker maker = new Dorriren.Core.DMenuMaker();

				if (!maker.SubMenuCreate ("0", "3", "0"
					, menuEx
					, new System.EventHandler (this.menuItemEx_Click)))
					return;

				ArrayList alst = maker.GetMenuList ("0", "3", "0");

				if (alst == null) return;

				// Advances for labels as well as buttons, so the list entries and menuEx.MenuItems
				// must match one-to-one in order.
				int i = 0;
				foreach (Dorriren.Core.DMenuMaker.DMDBMenuItem item in alst)
				{
					if (item.DispType == 0)
					{
						Button button = new Button();
						button.Location = new Point(10,nbauX);
						button.Text = item.MenuName;
						button.ContextMenu = new ContextMenu();
						// The child items are put into an array so AddRange can attach them to
						// this button's context menu.
						Dorriren.Core.DMenuItemEx[] array = new Dorriren.Core.DMenuItemEx[menuEx.MenuItems[i].MenuItems.Count];
						menuEx.MenuItems[i].MenuItems.CopyTo(array, 0);
						button.ContextMenu.MenuItems.AddRange (array);
						button.Click += new System.EventHandler(this.button_Click);
						
						nbauX += button.Height;

						base.Controls.Add(button);
		
						mButtonList.Add(button);

					}
					else
					{						
						Label lbl = new Label();
						lbl.Location = new Point(10,nbauX);
						lbl.Text = item.MenuName;

						nbauX += lbl.Height;

						base.Controls.Add(lbl);
					
						mButtonList.Add(lbl);
					}

					i = i + 1;
				} //foreach
				
			}
			catch
			{
			}
			

			
		}
		
		#region event
		protected void button_Click(object sender, System.EventArgs e)
		{
			if (sender is Button)
			{
				Button obj = (Button)sender;
				// A button with no child items shows nothing; otherwise the menu opens at the
				// button's right edge.
				if (obj.ContextMenu.MenuItems.Count > 0)
					obj.ContextMenu.Show(obj, new Point(obj.Width, 0));
			}
		}

		protected void menuItemEx_Click (object sender, System.EventArgs e)
		{
			// If the sender is not a DMenuItemEx, empty code and name are passed on.
			string sCode = "";
			string sMenu = "";

			if (sender is Dorriren.Core.DMenuItemEx)
			{
				sCode = ((Dorriren.Core.DMenuItemEx)sender).SearchCode;
				sMenu = ((Dorriren.Core.DMenuItemEx)sender).MenuName;
			}
			
			DPfNNewsFormStatus fstatus = new DPfNNewsFormStatus (sCode, sMenu, Dorriren.Core.DConstFormStatus.DI_TYPE.SDI , Dorriren.Core.DConstFormStatus.VIEW_TYPE.NOMAL);
			fstatus.CreateView (this).Show();
		}
		#endregion
	}
}
