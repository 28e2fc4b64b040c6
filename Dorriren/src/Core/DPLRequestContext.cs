/*
 * Builds the plain-text request that starts or stops a price stream for one stock code. Each
 * request is a GET line, then header-style lines, then an empty line that ends it. The fields set
 * through the properties decide which headers the start request carries.
 */
namespace Dorriren.Core
{
	public abstract class DPLRequestContext : DRequestContext
	{
		public DPLRequestContext()
		{}

		/// <summary>
		/// These are matched against ReqType in GetStartReqStr; PRESENT_PRICE has no branch of its
		/// own and takes the default shape.
		/// </summary>
		public const string PAST_PRICE = "PastPrice";
		public const string LAST_COLSE = "lastclose";
		public const string PRESENT_PRICE = "Price-Start";

		public const string LAST_COLSE2 = "lastclose2";
		public const string LAST_COLSE3 = "lastclose3";

		//--------------------
		public string StockCode { get => mStockCode; set => mStockCode = value; }
		public string TargetDate { get => mTargetDate; set => mTargetDate = value; }
		public string ReqType { get => mReqType; set => mReqType = value; }
		public string PLGetType { get => mPLGetType; set => mPLGetType = value; }

		private string mStockCode = "";
		private string mTargetDate = "";
		private string mReqType = "";
		private string mPLGetType = "";

		/// <summary>
		/// J回線開始要求文字列
		/// </summary>
		public override string GetStartReqStr()
		{
			if (mReqType == PAST_PRICE)
			{
				return
					"GET /\n" +
					"command: " + mReqType + "\n" +
					"stockcode: " + mStockCode + "\n" +
					"targetdate: " + mTargetDate + "\n" +
					"plgettype: " + mPLGetType + "\n" +
					"\n";
			}
			else if (mReqType == LAST_COLSE || mReqType == LAST_COLSE2 || mReqType == LAST_COLSE3)
			{
				// The lastclose variants send TargetDate under the header name todate, not
				// targetdate.
				return
					"GET /\n" +
					"command: " + mReqType + "\n" +
					"stockcode: " + mStockCode + "\n" +
					"todate: " + mTargetDate + "\n" +
					"\n";
			}
			else
			{
				// Any other ReqType, including an empty one, sends only command and stockcode.
				return
					"GET /\n" +
					"command: " + mReqType + "\n" +
					"stockcode: " + mStockCode + "\n" +
					"\n";
			}
		}

		/// <summary>
		/// J回線停止要求文字列
		/// </summary>
		public override string GetStopReqStr()
		{
			return
				"GET /\n" +
				"command: price-stop\n" +
				"stockcode: " + mStockCode + "\n" +
				"\n";
		}
	}
}
