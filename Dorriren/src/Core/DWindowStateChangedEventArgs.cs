using System;
using System.Windows.Forms;

namespace Dorriren.Core
{
	/// <summary>
	/// Discription : ウィンドウ状態変化時通知用イベント引数クラス
	/// </summary>
	public class DWindowStateChangedEventArgs : EventArgs
	{
		private FormWindowState mOldState;
		private FormWindowState mNewState;

		public FormWindowState OldState
		{
			get{return mOldState;}
		}
		public FormWindowState NewState
		{
			get{return mNewState;}
		}

		/// <summary>
		/// ウィンドウ状態通知用コンストラクタ
		/// </summary>
		/// <param name="oldState">状態変更前ウィンドウ状態</param>
		/// <param name="newState">新規ウィンドウ状態</param>
		public DWindowStateChangedEventArgs(FormWindowState oldState,FormWindowState newState)
		{
			mOldState = oldState;
			mNewState = newState;
		}
	}
}
