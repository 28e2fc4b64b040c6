/*
 * Menu item that stores an integer layout number, set at construction and changeable later through
 * LayoutNum, alongside the text and click handler passed to the base MenuItem.
 */
using System;
using System.Windows.Forms;

namespace Dorriren.Core
{
	/// <summary>
	/// メニューアイテム(レイアウト名ビューを表示する用)
	/// </summary>
	public class DMenuItemExLayout : MenuItem
	{
		private int mLayoutNum = 0;

		/// <summary>
		/// メニューを押した時に発生するイベントのハンドラです。
		/// </summary>
		/// <param name="text">メニュー名前</param>
		/// <param name="onClick">クリック時のイベント</param>
		public DMenuItemExLayout(string text, EventHandler onClick, int layoutNum) : base(text, onClick)
		{
			mLayoutNum = layoutNum;
		}

		public int LayoutNum
        {
            get{ return mLayoutNum;}
            set{ mLayoutNum = value;}
        }
	}
}
