using System;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfPLTorikumidakaView Ｐ／Ｌ取組高画面
	/// </summary>
	/// <remarks>
	/// 出来高画面と同じ形で、限月ごとの取組高・前日取組高・前日比・期間の最高／最低と合計を表示する。
	/// </remarks>
	public class DPfPLTorikumidakaView : DPfPLVolumeView
	{
		public DPfPLTorikumidakaView(DFormStatus fstatus) : base(fstatus)
		{
		}

		/// <summary>
		/// 取組高を表示する
		/// </summary>
		protected override bool MatchVolumeMode
		{
			get { return true; }
		}
	}
}
