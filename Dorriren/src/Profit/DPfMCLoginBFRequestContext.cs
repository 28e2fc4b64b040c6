/*
 * Builds the text of a MenteCheck request that carries the last update times of five tables: menu,
 * URL, IP, message and tax rate. It also decides whether another request context or a received
 * data object matches this one. The five times are set through the properties before the request
 * text is built.
 */
using System;
using Dorriren.Core;

namespace Dorriren.Profit
{
	public class DPfMCLoginBFRequestContext : DRequestContext
	{

		// メニューテーブルの最終更新時刻
		private System.DateTime mMenuRenewTime;
		public System.DateTime MenuRenewTime
		{
			get { return mMenuRenewTime; }
			set { mMenuRenewTime = value; }
		}
		// URLテーブルの最終更新時刻
		private System.DateTime mUrlMRenewTime;
		public System.DateTime UrlMRenewTime
		{
			get { return mUrlMRenewTime; }
			set { mUrlMRenewTime = value; }
		}
		// IPテーブルの最終更新時刻
		private System.DateTime mIpMRenewTime;
		public System.DateTime IpMRenewTime
		{
			get { return mIpMRenewTime; }
			set { mIpMRenewTime = value; }
		}
		// メッセージテーブルの最終更新時刻
		private System.DateTime mMsgMRenewTime;
		public System.DateTime MsgMRenewTime
		{
			get { return mMsgMRenewTime; }
			set { mMsgMRenewTime = value; }
		}
		// 消費税率テーブルの最終更新時刻
		private System.DateTime mTaxMRenewTime;
		public System.DateTime TaxMRenewTime
		{
			get { return mTaxMRenewTime; }
			set { mTaxMRenewTime = value; }
		}

		public DPfMCLoginBFRequestContext()
		{
		}

		public override string GetStartReqStr()
		{
			// Each time is written as "yyyyMMdd HHmmss". The request closes with an empty line
			// after the MCBFVersion header.
			return 
				"GET /\n" +
				"command: MenteCheck\n" +
				"MenuRenewTime: " + DFormatDateTime.ToString( mMenuRenewTime, "yyyyMMdd HHmmss" ) + "\n" +
				"UrlMRenewTime: " + DFormatDateTime.ToString( mUrlMRenewTime, "yyyyMMdd HHmmss" ) + "\n" +
				"IpMRenewTime: " + DFormatDateTime.ToString( mIpMRenewTime, "yyyyMMdd HHmmss" ) + "\n" +
				"MsgMRenewTime: " + DFormatDateTime.ToString( mMsgMRenewTime, "yyyyMMdd HHmmss" ) + "\n" +
				"TaxMRenewTime: " + DFormatDateTime.ToString( mTaxMRenewTime, "yyyyMMdd HHmmss" ) + "\n" +
				"MCBFVersion: 2\n\n"
				;
		}

		public override string GetStopReqStr()
		{
			// This request has no stop text, so an empty string is returned.
			return "";
		}

		public override bool IsEqual( DRequestContext req )
		{
			// Matches only another context of this same type whose five times are all equal. A
			// null or any other type gives false.
			if( req is DPfMCLoginBFRequestContext )
			{
				DPfMCLoginBFRequestContext c = (DPfMCLoginBFRequestContext)req;
				if( mMenuRenewTime != c.MenuRenewTime ||
					mUrlMRenewTime != c.UrlMRenewTime ||
					mIpMRenewTime != c.IpMRenewTime ||
					mMsgMRenewTime != c.MsgMRenewTime ||
					mTaxMRenewTime != c.TaxMRenewTime )
					return false;
				else
					return true;
			}
			else
				return false;
		}

		public override bool IsEqual( DData data )
		{
			// Any DPfMCLoginBFData matches, whatever its contents. A null or any other type gives
			// false.
			if( data is DPfMCLoginBFData )
			{
				return true;
			}
			else
				return false;
		}
	}
}
