namespace Dorriren.Dorrora
{
	using Dorriren.Core;

	/// <summary>
	/// 前日値（lastclose / lastclose2 / lastclose3）のリクエストコンテキスト
	/// </summary>
	public class DGPLRequestContextBeforePrice : DPLRequestContext
	{
		public DGPLRequestContextBeforePrice()
		{
		}

		/// <summary>
		/// 銘柄コード・要求種別・日付・ワンショットが等しければ同じリクエスト
		/// </summary>
		public override bool IsEqual(DRequestContext req)
		{
			if (req == null || req.GetType() != this.GetType())
			{
				return false;
			}
			DGPLRequestContextBeforePrice check = (DGPLRequestContextBeforePrice)req;
			return this.StockCode == check.StockCode
				&& this.ReqType == check.ReqType
				&& this.TargetDate == check.TargetDate
				&& this.OneShotFlg == check.OneShotFlg;
		}

		/// <summary>
		/// 同じ銘柄コードで、要求種別に応じたリアルタイプの前日値データなら一致
		/// </summary>
		public override bool IsEqual(DData data)
		{
			if (!(data is DPLBeforePriceData))
			{
				return false;
			}
			DPLBeforePriceData plData = (DPLBeforePriceData)data;
			if (this.StockCode != plData.StockCode)
			{
				return false;
			}
			switch (plData.RealType)
			{
				case DConstRealType.REALTYPE.LASTCLOSE:
					return this.ReqType == LAST_COLSE;
				case DConstRealType.REALTYPE.LASTCLOSE2:
					return this.ReqType == LAST_COLSE2;
				case DConstRealType.REALTYPE.LASTCLOSE3:
					return this.ReqType == LAST_COLSE3;
				default:
					return false;
			}
		}
	}
}
