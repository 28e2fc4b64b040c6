namespace Dorriren.Core
{
	/// <summary>
	/// Description   : マスタ更新通知データ作成クラス
	/// </summary>
	//-------------------------------------------------------------------------
	// 説明	   : MASTER_SIGNAL電文 [u16 種別][f64 ゲートウェイ時刻][i16 マスタ種類] から
	//	マスタ更新通知データを作成する
	//-------------------------------------------------------------------------
	public class DMasterSignalCreator : DCreator
	{
		//----- メソッド（public) -----
		/// <summary>
		/// データセット
		/// </summary>
		/// <param name="Type"></param>
		/// <param name="RecvBuffer"></param>
		/// <param name="Size"></param>
		/// <returns></returns>
		public override DData CreateData(DConstRealType.REALTYPE Type, byte[] RecvBuffer, int Size)
		{
			DMasterSignalData MasterSignalData = new DMasterSignalData();

			int Pos = 0;

			//データ部の切り出し
			Pos += 2;
			MasterSignalData.GatewayTime = ToDateTime(RecvBuffer, ref Pos);
			MasterSignalData.SignalType = (DMasterSignalEventArgs.SIGNAL_TYPE)ToInt16(RecvBuffer, ref Pos);

			return MasterSignalData;
		}
	}
}
