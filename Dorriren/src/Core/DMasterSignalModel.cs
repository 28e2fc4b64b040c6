using System;

namespace Dorriren.Core
{
	/// <summary>
	/// Description   : マスタ更新通知モデルクラス
	/// </summary>
	public class DMasterSignalModel : DModel
	{
		//----- イベント宣言 -------
		public event GatewayTimeEventHandler GatewayTime;
		public event MasterSignalEventHandler MasterSignal;
		//----- メソッド（public（override)） -----
		/// <summary>
		/// データ受信
		/// ゲートウェイ時刻を通知し、マスタが更新されていればその種類を通知する
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool ReceiveData(DData data)
		{
			if (!(data is DMasterSignalData))
			{
				return false;
			}

			DMasterSignalData NewMasterSignalData = (DMasterSignalData)data.Clone();

			OnGatewayTime(new DGatewaytimeEventArgs(NewMasterSignalData.GatewayTime));
			if (NewMasterSignalData.SignalType != DMasterSignalEventArgs.SIGNAL_TYPE.NONE)
			{
				OnMasterSignal(new DMasterSignalEventArgs(NewMasterSignalData.SignalType));
			}

			return true;
		}

		/// <summary>
		/// GatewayTimeイベント発生
		/// </summary>
		/// <param name="e"></param>
		protected void OnGatewayTime(DGatewaytimeEventArgs e)
		{
			if( GatewayTime != null ) GatewayTime(this,e);
		}

		/// <summary>
		/// MasterSignalイベント発生
		/// </summary>
		/// <param name="e"></param>
		protected void OnMasterSignal(DMasterSignalEventArgs e)
		{
			if( MasterSignal != null ) MasterSignal(this,e);
		}

		//----- メソッド（protected（override)） -----
		protected sealed override void RefreshData()
		{
			// 何もしない
		}
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="req"></param>
		public DMasterSignalModel(DRequestContext req) : base(req)
		{
		}
	}
}
