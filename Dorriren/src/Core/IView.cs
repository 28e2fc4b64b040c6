using System;

namespace Dorriren.Core
{
	/// <summary>
	/// Modelに接続されるViewのインターフェース
	/// </summary>
	public interface IView
	{
		// Modelからの切り離し
		void ModelDetach( DModel model ) ;
		// Modelの更新開始通知
		void OnUpdateBegin( DModel model ) ;
		// Modelの更新終了通知
		void OnUpdateEnd( DModel model ) ;
		// Modelの要求タイムアウト通知
		void RequestTimeOut( DModel model ) ;
	}
}
