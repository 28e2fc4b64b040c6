using System;

namespace Dorriren.Core
{
	/// <summary>
	/// クリップボードへコピー可能なViewのインターフェース
	/// </summary>
	public interface ICopyable
	{
		// クリップボードへコピー
		void ClipboardCopy() ;
	}
}
