namespace Dorriren.Dorrora
{
	using System;

	using Dorriren.Core;

	/// <summary>
	/// 気配（板）の購読を開始・停止するリクエストコンテキストです。
	/// </summary>
	/// <remarks>
	/// The answer is the KEHAI records that DKehaiCreator reads; each field group's SubIndex is the
	/// contract-month index of the code (1 = the nearest month, 0 = the instrument itself), as in
	/// the price records.
	/// </remarks>
	public class DGKehaiRequestContext : DRequestContext
	{
		public DGKehaiRequestContext()
		{
		}

		/// <summary>
		/// 銘柄コード
		/// </summary>
		public string StockCode
		{
			get { return mStockCode; }
			set { mStockCode = value; }
		}
		private string mStockCode = "";

		/// <summary>
		/// 気配開始要求文字列
		/// </summary>
		public override string GetStartReqStr()
		{
			return
				"GET /\n" +
				"command: Kehai-Start\n" +
				"stockcode: " + mStockCode + "\n" +
				"\n";
		}

		/// <summary>
		/// 気配停止要求文字列
		/// </summary>
		public override string GetStopReqStr()
		{
			return
				"GET /\n" +
				"command: kehai-stop\n" +
				"stockcode: " + mStockCode + "\n" +
				"\n";
		}

		/// <summary>
		/// Requests of this type for the same code are the same subscription.
		/// </summary>
		public override bool IsEqual(DRequestContext req)
		{
			if (req == null || req.GetType() != this.GetType())
			{
				return false;
			}
			return this.StockCode == ((DGKehaiRequestContext)req).StockCode
				&& this.OneShotFlg == req.OneShotFlg;
		}

		/// <summary>
		/// Quote data of the same code matches.
		/// </summary>
		public override bool IsEqual(DData data)
		{
			if (!(data is DKehaiData))
			{
				return false;
			}
			return this.StockCode == ((DKehaiData)data).StockCode;
		}
	}
}
