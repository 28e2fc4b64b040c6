/*
 * Carries the nine master renewal times for the after-login maintenance check and turns them into
 * the text of a GET request. A caller sets the times through the properties. The framework then
 * asks for the start text and the stop text, and asks whether another request or received data
 * matches this one. The constructor sets no time, so an unset one stays at default(DateTime) and
 * is still written into the request.
 */
using System;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfMCLoginAFRequestContext の概要の説明です。
	/// </summary>
	public class DPfMCLoginAFRequestContext : DRequestContext
	{
		/// <summary>
		/// Each field backs the property of the same name; nothing is validated, so any DateTime is
		/// accepted, including the default minimum.
		/// </summary>
		private System.DateTime mMeiMRenewTime;
		private System.DateTime mSnpMRenewTime;
		private System.DateTime mGenMRenewTime;
		private System.DateTime mNewsCdMRenewTime;
		private System.DateTime mExecMRenewTime;
		private System.DateTime mCalenderMRenewTime;
		private System.DateTime mNewsGenreMRenewTime;
		private System.DateTime mNewsGroupMRenewTime;
		private System.DateTime mNewsStockMRenewTime;
		
		public System.DateTime MeiMRenewTime 
		{
			set { mMeiMRenewTime = value; } 
			get { return mMeiMRenewTime; }
		}
		public System.DateTime SnpMRenewTime 
		{
			set { mSnpMRenewTime = value; } 
			get { return mSnpMRenewTime; }
		}
		public System.DateTime GenMRenewTime 
		{
			set { mGenMRenewTime = value; } 
			get { return mGenMRenewTime; }
		}
		public System.DateTime NewsCdMRenewTime 
		{
			set { mNewsCdMRenewTime = value; } 
			get { return mNewsCdMRenewTime; }
		}
		public System.DateTime ExecMRenewTime 
		{
			set { mExecMRenewTime = value; } 
			get { return mExecMRenewTime; }
		}
		public System.DateTime CalenderMRenewTime 
		{
			set { mCalenderMRenewTime = value; } 
			get { return mCalenderMRenewTime; }
		}
		public System.DateTime NewsGenreMRenewTime 
		{
			set { mNewsGenreMRenewTime = value; } 
			get { return mNewsGenreMRenewTime; }
		}
		public System.DateTime NewsGroupMRenewTime 
		{
			set { mNewsGroupMRenewTime = value; } 
			get { return mNewsGroupMRenewTime; }
		}
		public System.DateTime NewsStockMRenewTime 
		{
			set { mNewsStockMRenewTime = value; } 
			get { return mNewsStockMRenewTime; }
		}

		public DPfMCLoginAFRequestContext()
		{
		}

		/// <summary>
		/// Builds a header-style block: a GET line, the command name, one "Name: time" line per
		/// master formatted with the pattern yyyyMMdd HHmmss, a fixed MCAFVersion line, and two
		/// newline characters that end the block.
		/// </summary>
		public override string GetStartReqStr()
		{
			// The calendar time goes out under the key EigMRenewTime, before the ExecMRenewTime
			// line, so the line order differs from the field order; a new master needs its own
			// line here and its own check in IsEqual.
			return "GET /\ncommand: MenteCheckLogin\nMeiMRenewTime: " + DFormatDateTime.ToString(mMeiMRenewTime, "yyyyMMdd HHmmss")
				+ "\nSnpMRenewTime: " + DFormatDateTime.ToString(mSnpMRenewTime, "yyyyMMdd HHmmss")
				+ "\nGenMRenewTime: " + DFormatDateTime.ToString(mGenMRenewTime, "yyyyMMdd HHmmss")
				+ "\nNewsCdMRenewTime: " + DFormatDateTime.ToString(mNewsCdMRenewTime, "yyyyMMdd HHmmss")
				+ "\nEigMRenewTime: " + DFormatDateTime.ToString(mCalenderMRenewTime, "yyyyMMdd HHmmss")
				+ "\nExecMRenewTime: " + DFormatDateTime.ToString(mExecMRenewTime, "yyyyMMdd HHmmss")
				+ "\nNewsGenreMRenewTime: " + DFormatDateTime.ToString(mNewsGenreMRenewTime, "yyyyMMdd HHmmss")
				+ "\nNewsGroupMRenewTime: " + DFormatDateTime.ToString(mNewsGroupMRenewTime, "yyyyMMdd HHmmss")
				+ "\nNewsStockMRenewTime: " + DFormatDateTime.ToString(mNewsStockMRenewTime, "yyyyMMdd HHmmss")
				+ "\nMCAFVersion: 3"
				+ "\n\n";
		}

		/// <summary>
		/// The empty string means this request has no stop text.
		/// </summary>
		public override string GetStopReqStr()
		{
			return "";
		}

		/// <summary>
		/// Matches only another request of this type whose nine times are all equal, and returns
		/// false at the first time that differs. A null or any other request type fails the is test
		/// and returns false.
		/// </summary>
		public override bool IsEqual(DRequestContext req)
		{
			if (req is DPfMCLoginAFRequestContext) {
				DPfMCLoginAFRequestContext req2 = (DPfMCLoginAFRequestContext)req;
				if (mMeiMRenewTime != req2.MeiMRenewTime) return false;
				if (mSnpMRenewTime != req2.SnpMRenewTime) return false;
				if (mGenMRenewTime != req2.GenMRenewTime) return false;
				if (mNewsCdMRenewTime != req2.NewsCdMRenewTime) return false;
				if (mExecMRenewTime != req2.ExecMRenewTime) return false;
				if (mCalenderMRenewTime != req2.CalenderMRenewTime) return false;
				if (mNewsGenreMRenewTime != req2.NewsGenreMRenewTime) return false;
				if (mNewsGroupMRenewTime != req2.NewsGroupMRenewTime) return false;
				if (mNewsStockMRenewTime != req2.NewsStockMRenewTime) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Any DPfMCLoginAFData matches whatever it contains, while null or any other data type
		/// does not.
		/// </summary>
		public override bool IsEqual(DData data)
		{
			if (data is DPfMCLoginAFData)
				return true;
			return false;
		}
	}
}
