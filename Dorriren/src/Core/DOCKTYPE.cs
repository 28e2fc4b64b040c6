using System;

namespace Dorriren.Core
{
	/// <summary>
	/// ドッキング位置の種類
	/// 値はDockingInfoの表示画像配列の添字なので、画像の並び（上・下・左・右、外側は反対側の矢印）に合わせる
	/// </summary>
	public enum DOCKTYPE
	{
		None = -1,
		DockTop = 0,
		DockBottom = 1,
		DockLeft = 2,
		DockRight = 3,
		DockOutTop = 4,
		DockOutBottom = 5,
		DockOutLeft = 6,
		DockOutRight = 7
	}
}
