using System;

namespace Dorriren.Core
{
	/// <summary>
	/// ウィンドウ状態変化通知用デリゲート
	/// </summary>
	public delegate void WindowStateChangedEventHandler( object sender, DWindowStateChangedEventArgs e ) ;
}
