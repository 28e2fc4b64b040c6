using System;

namespace Dorriren.Core
{
	/// <summary>
	/// レイアウト保存・復元可能なFormStatusのインターフェース
	/// </summary>
	public interface ILayoutable
	{
		// フォームID
		DConstFormStatus.ID FormStatusID { get ; }
		// レイアウトへの保存
		bool LayoutEntry( DLayoutMaker.DLayout layout ) ;
		// レイアウトからの復元（falseの時は復元を中止）
		bool LayoutCall( DLayoutMaker.DLayout layout ) ;
	}
}
