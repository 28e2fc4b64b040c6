/*
 * Ties price-list requests and data to one stock code: two contexts match only when both are
 * DJPLRequestContext with equal StockCode, and DPLData matches when its StockCode equals this
 * context's.
 */
namespace Dorriren.Elrevan
{
	using Dorriren.Core;
	
	/// <summary>６画面サイトで使用するＰＬのリクエストコンテキストデータクラス</summary>
	public class DJPLRequestContext : DPLRequestContext
	{
		public DJPLRequestContext()
		{
		}
			
		/// <summary>リクエストコンテキストが等しいかを判定するメソッドです</summary>
		public override bool IsEqual(DRequestContext req)
		{
			if (req is DJPLRequestContext)
			{
				DJPLRequestContext check = (DJPLRequestContext)req;
				if (this.StockCode != check.StockCode)
				{
					return false;
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>データが等しいか判定するメソッドです。</summary>
		public override bool IsEqual(DData data)
		{
			// Any data type other than DPLData never matches.
			if (data is DPLData)
			{
				DPLData plData = (DPLData)data;
				if (this.StockCode != plData.StockCode)
				{
					return false;
				}
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
