using System;

namespace Dorriren.Core
{
	/// <summary>
	/// 配色変更可能なViewのインターフェース
	/// </summary>
	public interface IColorChangeable
	{
		// 配色設定の反映
		void ColorChange( DSetupColor setupcolor ) ;
	}
}
