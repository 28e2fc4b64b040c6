using System;

namespace Dorriren.Core
{
	/// <summary>
	/// Discription    : ゲートウェイ時刻通知用イベント引数クラス
	/// </summary>
	public class DGatewaytimeEventArgs : EventArgs
	{
		private DateTime mGatewayTime;

		public DateTime GatewayTime
		{
			get { return mGatewayTime; }
		}

		public DGatewaytimeEventArgs(DateTime gatewayTime)
		{
			mGatewayTime = gatewayTime;
		}
	}
}
