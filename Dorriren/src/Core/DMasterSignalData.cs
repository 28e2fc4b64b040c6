using System;

namespace Dorriren.Core
{
	/// <summary>
	/// Discription    : マスタ更新通知データ
	/// </summary>
	//-------------------------------------------------------------------------
	// 説明	   : マスタ更新通知（ゲートウェイ時刻と更新されたマスタの種類）を保持するデータクラス
	//-------------------------------------------------------------------------
	public class DMasterSignalData : DData
	{
		//----- フィールド定義 -----
		private DateTime		mGatewayTime;
		private DMasterSignalEventArgs.SIGNAL_TYPE mSignalType = DMasterSignalEventArgs.SIGNAL_TYPE.NONE;
		//----- プロパティ（Get、Set) -----
		public DateTime GatewayTime
		{
			get { return mGatewayTime; }
			set { mGatewayTime = value; }
		}
		public DMasterSignalEventArgs.SIGNAL_TYPE SignalType
		{
			get { return mSignalType; }
			set { mSignalType = value; }
		}
	}
}
