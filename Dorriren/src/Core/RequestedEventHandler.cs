using System;

namespace Dorriren.Core
{
	/// <summary>
	/// 要求結果通知用デリゲート
	/// </summary>
	public delegate void RequestedEventHandler( object sender, DRequestedEventArgs e ) ;
}
