namespace Dorriren.Core
{
	/// <summary>
	/// Discription    : マスタ更新通知データコンテキストクラス
	/// </summary>
	public class DMasterSignalRequestContext : DRequestContext
	{
		//override メソッド(public)
		public override string GetStartReqStr()
		{
			// 電文送出しない
			return "";
		}
		public override string GetStopReqStr()
		{
			// 電文送出しない
			return "";
		}
		/// <summary>
		/// Any two master-signal contexts count as equal, so only one such request exists at a time.
		/// </summary>
		public override bool IsEqual(DRequestContext req)
		{
			if (req is DMasterSignalRequestContext)
				return true;
			else
				return false;
		}
		public override bool IsEqual(DData data)
		{
			if (data is DMasterSignalData)
				return true;
			else
				return false;
		}

		public DMasterSignalRequestContext()
		{
			// サーバーから一方的に届く通知なので、電文は送出しない
			NoneRequestFlg = true;
		}
	}
}
