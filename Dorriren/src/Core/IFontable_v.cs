using System;

namespace Dorriren.Core
{
	/// <summary>
	/// フォント変更可能なViewのインターフェース（FormStatusはIFontable_fsであること）
	/// </summary>
	public interface IFontable_v
	{
		// FormStatusのUserFontで再表示
		void FontChange() ;
	}
}
