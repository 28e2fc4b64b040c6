using System;

namespace Dorriren.Core
{
	/// <summary>
	/// Discription    : UserSignalイベント引数クラス
	/// </summary>
	public class DUserSignalEventArgs : EventArgs
	{
		public DUserSignalEventArgs()
		{
		}
	}
}
