using System;

namespace Dorriren.Core
{
	/// <summary>
	/// マスタ更新時に再表示するViewのインターフェース
	/// </summary>
	public interface IMasterUpdateable
	{
		// マスタ更新後の再表示
		void MasterUpdate( object sender ) ;
	}
}
