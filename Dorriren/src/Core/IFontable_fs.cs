using System;
using System.Drawing;

namespace Dorriren.Core
{
	/// <summary>
	/// フォント変更可能なFormStatusのインターフェース
	/// </summary>
	public interface IFontable_fs
	{
		// 既定のフォント
		Font BaseFont { get ; }
		// ユーザー指定のフォント（未指定時はBaseFont）
		Font UserFont { get ; set ; }
	}
}
