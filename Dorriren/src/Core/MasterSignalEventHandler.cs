using System;

namespace Dorriren.Core
{
	/// <summary>
	/// マスタ更新通知用デリゲート
	/// </summary>
	public delegate void MasterSignalEventHandler( object sender, DMasterSignalEventArgs e ) ;
}
