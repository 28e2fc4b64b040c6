using System;

namespace Dorriren.Core
{
	/// <summary>
	/// UserSignal通知用デリゲート
	/// </summary>
	public delegate void UserSignalEventHandler( object sender, DUserSignalEventArgs e ) ;
}
