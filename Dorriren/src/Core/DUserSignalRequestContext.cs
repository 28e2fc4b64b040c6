namespace Dorriren.Core
{
	/// <summary>
	/// Discription    : DgNameデータコンテキストクラス
	/// </summary>
	public class DUserSignalRequestContext : DRequestContext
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
		/// Any two user-signal contexts count as equal, so only one such request exists at a time.
		/// </summary>
		public override bool IsEqual(DRequestContext req)
		{
			if(req is DUserSignalRequestContext)
			return true;
			else
				return false;
		}
		public override bool IsEqual(DData data)
		{
			if (data is DUserSignalData)
				return true;
			else
				return false;
		}

		public DUserSignalRequestContext()
		{
			// Marks this context as sending no start or stop message to the server.
			NoneRequestFlg = true;
		}
	}
}
