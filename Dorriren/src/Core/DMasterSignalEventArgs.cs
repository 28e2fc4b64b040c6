using System;

namespace Dorriren.Core
{
	/// <summary>
	/// Discription    : マスタ更新通知用イベント引数クラス
	/// </summary>
	public class DMasterSignalEventArgs : EventArgs
	{
		/// <summary>
		/// 更新されたマスタの種類（NONEは時刻通知のみでマスタ更新なし）
		/// CONTRACT_MONTHは限月の更新でマスタの再取得で済む。それ以外は再起動が必要。
		/// </summary>
		public enum SIGNAL_TYPE
		{
			NONE = 0,
			CONTRACT_MONTH = 1,
			MASTER = 2
		}

		private SIGNAL_TYPE mSignalType;

		public SIGNAL_TYPE SignalType
		{
			get { return mSignalType; }
		}

		public DMasterSignalEventArgs(SIGNAL_TYPE signalType)
		{
			mSignalType = signalType;
		}
	}
}
