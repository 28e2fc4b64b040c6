namespace Dorriren.Core
{
	/// <summary>
	/// Description   : DgNameデータ作成クラス
	/// </summary>
	//-------------------------------------------------------------------------
	// 説明	   : 「GB」ＤｇＤｓ制御情報を要求通りの形に作成するクラス
	//	通信クラスで受諾した通信文列から、現物取引システム用に情報を絞り込んで、
	//	要求に応じた形で蓄えて、要求があった場合、コンテナクラスで配布する
	//-------------------------------------------------------------------------
	public class DUserSignalCreator : DCreator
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
			DUserSignalData UserSignalData = new DUserSignalData();

			int Pos = 0;
			
			//データ部の切り出し
			Pos += 2;
			UserSignalData.DgName = ToString(RecvBuffer, ref Pos);
 			UserSignalData.Port = ToString(RecvBuffer, ref Pos);
 			UserSignalData.LoginTime = ToDateTime(RecvBuffer, ref Pos);
			
			return UserSignalData;
		}
	}
}
