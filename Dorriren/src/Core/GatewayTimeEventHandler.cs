using System;

namespace Dorriren.Core
{
	/// <summary>
	/// ゲートウェイ時刻通知用デリゲート
	/// </summary>
	public delegate void GatewayTimeEventHandler( object sender, DGatewaytimeEventArgs e ) ;
}
