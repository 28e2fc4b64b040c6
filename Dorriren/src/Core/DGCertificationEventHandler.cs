using System;

namespace Dorriren.Core
{
	/// <summary>
	/// DG認証結果通知用デリゲート
	/// </summary>
	public delegate void DGCertificationEventHandler( object sender, DDGCertificationEventArgs e ) ;
}
