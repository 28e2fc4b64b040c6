/*
 * Builds the P/L submenu: a status object that reports a fixed form ID, sizes the window to 50 by
 * 400, and creates the view below. The view asks DMenuMaker to fill a menu bar and to return the
 * item list for the same codes. It then stacks one button or label per item down the left edge,
 * and gives each button a context menu copied from the matching menu bar entry. Clicking a button
 * pops up that menu, and choosing an entry opens a Zaraba view for the entry's search code and
 * name.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfPLSubMenuFormStatus Ｐ／Ｌサブメニュー画面ステータス
	/// </summary>
	public class DPfPLSubMenuFormStatus : DFormStatus
	{
		public DConstFormStatus.ID FormStatusID
		{
			get{ return DConstFormStatus.ID.DORRIREN_PL_SUBMENU;}
		}
    
		public DPfPLSubMenuFormStatus(String searchCode,DConstFormStatus.DI_TYPE diType)
			: base(searchCode,diType,DConstFormStatus.VIEW_TYPE.SUBMENU,DConstFormStatus.CATEGORY.PRICELIST)
		{
			Size = new Size( 50, 400);
		}

		/// <summary>
		/// Matches on type alone, so the search code and display type of the two statuses are never
		/// compared.
		/// </summary>
		public override bool EqualView(DFormStatus fstatus)
		{
			if(fstatus is DPfPLSubMenuFormStatus) return true;

			return false;
		}

		protected override DView DoCreateView(Form mdiParent)
		{
			return new DPfPLSubMenuView( this);
		}

	}
	/// <summary>
	/// DPfPLSubMenuView Ｐ／Ｌサブメニュー画面（実体）
	/// </summary>
	public class DPfPLSubMenuView : DSubMenuView
	{
		// ボタン群を蓄えておくリスト
		private ArrayList mButtonList = new ArrayList();

		//----------------------------------------------------------------
		// DPfPLSubMenuView
		//	コンストラクタ
		//	引数
		//		fstatus	ステータス情報
		//	返り値
		//		無し
		// 機能説明
		//		Ｐ／Ｌサブメニュー画面のコンストラクタ
		//		メニュー作成と、メニュー画面作成も同時に実行します
		//----------------------------------------------------------------
		public DPfPLSubMenuView(DFormStatus fstatus) : base(fstatus)
		{
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;

			// サブメニュー作成
			this.CreateSubMenu();
		}

		private void CreateSubMenu()
		{
			try
			{
				DMenuItemEx menuBar = new DMenuItemEx();
				int buttonPosY = 10;
				DMenuMaker maker = new DMenuMaker();

				// サブなのでレベル０――親もいない
				if(!maker.SubMenuCreate("0","3","0",menuBar,new System.EventHandler(this.menuItemEx_Click))){
					return;
				}	

				// The list is fetched with the same three codes passed to SubMenuCreate, so its
				// items line up by index with the entries of menuBar.
				ArrayList buttonData = maker.GetMenuList("0","3","0");
				if(buttonData == null) return;

				// Counts labels as well as buttons, so item n always reads menuBar.MenuItems[n];
				// for example, a button after one label uses entry 1.
				int buttonNum = 0;

				foreach (DMenuMaker.DMDBMenuItem data in buttonData)
				{
					Button button;
					DMenuItemEx[] menuItemArray;
					Label message;

					// ボタン生成
					if(data.DispType == 0)
					{
						button = new Button();
						button.Location = new Point( 10, buttonPosY);
						button.Text = data.MenuName;

						// コンテキストメニュー生成
						button.ContextMenu = new ContextMenu();
						// AddRange needs an array, so the entry's child items are copied into one
						// sized to their count; an entry with three children gives a three-element
						// array.
						menuItemArray = 
							new DMenuItemEx[ menuBar.MenuItems[buttonNum].MenuItems.Count];
						menuBar.MenuItems[buttonNum].MenuItems.CopyTo(menuItemArray,0);
						button.ContextMenu.MenuItems.AddRange(menuItemArray);

						// クリックイベント追加
						button.Click += new EventHandler(this.button_Click);

						// Ｙ座標を次に作成するボタンのために調整
						buttonPosY += button.Height;

						// Viewにボタンを追加
						this.Controls.Add(button);

						// ボタンマネージャへボタンを追加
						this.mButtonList.Add(button);
					}
					// ラベル生成
					else
					{
						message = new Label();
						message.Location = new Point( 10, buttonPosY);
						message.Text = data.MenuName;

						// Y座標を次に作成するボタンのために調整
						buttonPosY += message.Height;

						// Viewにラベルを追加
						this.Controls.Add(message);

						// ボタンマネージャへラベルを追加
						this.mButtonList.Add(message);
					}
					buttonNum++;
				}
			}
			catch
			{
			}
		}
	
		//----------------------------------------------------------------
		// button_Click
		//	引数
		//		sender	イベントを送信したオブジェクト
		//		e		イベント
		//----------------------------------------------------------------
		protected void button_Click(object sender, EventArgs e)
		{
			if( sender is Button)
			{
				Button button = (Button)sender;
				// Buttons with an empty menu do nothing; otherwise the menu opens at the button's
				// right edge, level with its top.
				if (button.ContextMenu.MenuItems.Count > 0)
					button.ContextMenu.Show(button, new Point(button.Width, 0));
			}
		}

		
		//----------------------------------------------------------------
		// menuItemEx_Click
		//	引数
		//		sender	イベントを送信したオブジェクト
		//		e		イベント
		//----------------------------------------------------------------
		protected void menuItemEx_Click(object sender,EventArgs e)
		{
			// If the sender is not a DMenuItemEx, both values stay empty and the Zaraba view is
			// still opened with empty strings.
			String num="",name = "";

			// サブが発行するイベントはコンテキストメニューから取れる
			if(sender is DMenuItemEx)
			{
				num = ((DMenuItemEx)sender).SearchCode;
				name = ((DMenuItemEx)sender).MenuName;
			}

			DPfPLZarabaFormStatus fn = new DPfPLZarabaFormStatus(num,name,DConstFormStatus.DI_TYPE.SDI,DConstFormStatus.VIEW_TYPE.NOMAL);
			DView fnView = fn.CreateView(this);
			fnView.Show();
		}
	}
}
