namespace Dorriren.Core
{
	/// <summary>
	/// モデル共通の定数
	/// </summary>
	public sealed class DCommonModel
	{
		/// <summary>
		/// Holds only the enum, so the class is never instantiated.
		/// </summary>
		private DCommonModel()
		{
		}

		/// <summary>
		/// 通知の表示状態（DPLModel.DPLDetails.STATUS と同じ値）
		/// </summary>
		public enum STATUS_CODE
		{
			STATUS_CODE_NORMAL = (int)DPLModel.DPLDetails.STATUS.NORMAL
		}
	}
}
