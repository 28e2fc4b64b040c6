namespace Dorriren.Dorrora
{
	using Dorriren.Core;

	/// <summary>
	/// 相場表（プライスリスト）のリクエストコンテキスト（Price-Start / PastPrice）
	/// </summary>
	public class DGPLRequestContext : DPLRequestContext
	{
		public DGPLRequestContext()
		{
		}

		/// <summary>
		/// The same code is asked for live and for past days in successive phases of one view, so
		/// the request type, date and get type must match as well; a one-shot request is kept
		/// apart from a standing one because it detaches every view once answered.
		/// </summary>
		public override bool IsEqual(DRequestContext req)
		{
			if (req == null || req.GetType() != this.GetType())
			{
				return false;
			}
			DGPLRequestContext check = (DGPLRequestContext)req;
			return this.StockCode == check.StockCode
				&& this.ReqType == check.ReqType
				&& this.TargetDate == check.TargetDate
				&& this.PLGetType == check.PLGetType
				&& this.OneShotFlg == check.OneShotFlg;
		}

		/// <summary>
		/// Data of the same code matches; past-price replies go only to PastPrice requests and
		/// live replies only to the others.
		/// </summary>
		public override bool IsEqual(DData data)
		{
			if (!(data is DPLData))
			{
				return false;
			}
			DPLData plData = (DPLData)data;
			if (this.StockCode != plData.StockCode)
			{
				return false;
			}
			return (this.ReqType == PAST_PRICE) == (plData.RealType == DConstRealType.REALTYPE.PAST_PRICE);
		}
	}
}
