/*
 * An empty class: it has only a parameterless constructor and holds no data.
 */
namespace Dorriren.Core
{
	/// <summary>
	/// アラート設定ポップアップとの値をやり取りするためのデータ構造を格納
	/// </summary>
	public class AlertSetDataBuffer
	{
		public AlertSetDataBuffer()
		{
		}
	}
}
