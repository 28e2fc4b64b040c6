/*
 * Keeps the news bodies for one request and passes every visible body to the display after each
 * update. UpdateData applies the same one-day cleanup in real mode as the headline model, updates
 * a stored body or appends a new one, sorts, and calls NewsBodyCallBack for each item that
 * CheckIppanNewsBodyHidden does not hide. Hiding compares each body's receive time with the shared
 * gateway time in DSystemStatus against fixed time-of-day cutoffs. The request context decides
 * which requests are the same, and any body data matches it.
 */
namespace Dorriren.Elrevan
{
	using System;
	using System.Collections;
	using Dorriren.Core;

	/// <summary>６画面サイトで使用するＮｅｗｓＢｏｄｙクラス</summary>
	public class DJNewsBodyModel : DNewsBodyModel
	{
		public DJNewsBodyModel(DRequestContext req)
			:base(req){}

		/// <summary>ニュースデータ更新用関数</summary>
		protected override void UpdateData(DNewsBodyData data)
		{
			// Returns without change for null data or a context that is not a
			// DNewsBodyRequestContext; unlike the headline model this method does not move the
			// gateway time.
			DNewsBodyRequestContext req = null;

			if (data == null)
			{
				return;
			}

			if (this.RequestContext == null)
			{
				return;
			}
			if (this.RequestContext is DNewsBodyRequestContext)
			{
				req = (DNewsBodyRequestContext)this.RequestContext;
			}
			else
			{
				return;
			}

			// サブジェクトリストの初期化チェックを行う。
			// Check Point n.o.
			// 1 Status:Gwの発生時刻がデータのサービス時刻より前であった場合にデータクリアを行なう。
			if (req.RealModeFlag)
			{
				// The cutoff is the day before the latest news date among stored and incoming
				// items; e.g. with the 5th latest, stored bodies from the 4th or earlier are
				// removed and incoming data from then is dropped.
				DateTime maxtime; // サービス時刻の最大値を保持する変数
				
				// サービス時刻の最大値を取得する。
				maxtime = data.NewsTime.Date;
				foreach(DNewsBodyDetail x in this.DataArray)
				{
					if (maxtime.Date < x.NewsTime.Date)
					{
						maxtime = x.NewsTime.Date;
					}
				}
				
				// Gwの発生時刻がデータのサービス時刻より前であった場合にデータクリアを行なう。
				maxtime = maxtime.AddDays(-1.0);
				// The index advances only on a kept item, because Remove shifts the rest down.
				for (int i=0; i<=this.DataArray.Count - 1; )
				{
					if (this.DataArray[i] is DNewsBodyDetail)
					{
						DNewsBodyDetail item = (DNewsBodyDetail)(this.DataArray[i]);
						if (item.NewsTime.Date <= maxtime.Date)
						{
							this.DataArray.Remove(item);
						}
						else
						{
							++i;
						}
					}
					else
					{
						++i;
					}
				}

				if (data.NewsTime.Date <= maxtime.Date)
				{	// サービス時刻 <= サービス時刻の最大値の場合、処理を終了する。
					return;
				}
			}

			DNewsBodyDetail detail = null;
			// 配列に含まれているかをチェックする
			foreach(DNewsBodyDetail item in this.DataArray)
			{
				// A stored body matches on news code and news time; its receive time is compared
				// with the incoming news time, so a later one moves the receive time forward and
				// replaces the body, and an equal one replaces only the body text.
				if (item.NewsCode == data.NewsCode && item.NewsTime == data.NewsTime)
				{
					if (item.ReceiveTime < data.NewsTime)
					{	// 受信時刻 < サービス時刻の場合、Body/S:Body TimeOver/Fid:5922/6038を
						// 標準装備しているサイトは、Z:GroupData/Body.fidValを見て判断する。
						// ここで、Z:GroupData/Body.fidVal = -1と同等のロジックを組む。
						item.ReceiveTime = data.NewsTime;
						item.NewsBody = data.NewsBody;
					}
					else if (item.ReceiveTime == data.NewsTime)
					{	// 受信時刻 == サービス時刻の場合、データを更新する。
						item.NewsBody = data.NewsBody;
					}
					detail = item;
					break;
				}
			}
			// 配列に含まれていなかった場合は新規エントリ
			if (detail == null)
			{
				// New bodies are appended and take their place from the sort below.
				detail = new DNewsBodyDetail(data, this.ReverseTimer);
				this.DataArray.Add(detail);
			}

			// ニュースボディデータをソートする。
			this.SortData();

			// コールバックを行う
			int row = 0;
			// Every visible body is sent on each update, not only the changed one, and hidden
			// bodies are skipped without a call.
			foreach(DNewsBodyDetail item in this.DataArray)
			{
				if (this.CheckIppanNewsBodyHidden(item, DSystemStatus.Instance.DGToday))
				{
					continue;
				}
				else
				{
					row++;
					this.NewsBodyCallBack(item);
				}
			}
		}
	
		/// <summary>ニュースボディ 個人用ニュースで条件に合致する行を非表示にするチェック処理</summary>
		protected virtual bool CheckIppanNewsBodyHidden(DNewsBodyDetail detail, DateTime dt)
		{
			// Hiding applies only to the Ippan and Shikyo search codes in real mode, with dt as
			// the gateway time; in every other case the body is shown.
			DNewsBodyRequestContext req;

			if (this.RequestContext is DNewsBodyRequestContext)
			{
				req = (DNewsBodyRequestContext)this.RequestContext;
			}
			else
			{
				return false;
			}

			// ログイン者の個人サイト、信用ニュースではない場合は処理を終了する。
			if (req.SearchCode != "Ippan" && req.SearchCode != "Shikyo")
			{
				return false;
			}

			// リアルデータではない場合は処理を終了する。
			if (req.RealModeFlag == false)
			{
				return false;
			}

			// 受信時刻がGW受信時刻の日付ではない場合
			if (detail.ReceiveTime.Date != dt.Date)
			{
				// GW受信時刻を含めない
				if (dt.TimeOfDay < DateTime.Parse("08:30:00").TimeOfDay)
				{
					// A body received on a day other than the gateway day is hidden only while the
					// gateway time is before 08:30.
					return true;
				}

				return false;
			}

			// 表示除外時刻以降に更新かをチェックする。
			if (dt.TimeOfDay >= DateTime.Parse("17:30:00").TimeOfDay)
			{
				// On the same day, the latest cutoff the gateway time has reached hides bodies
				// received at or after it; e.g. at 12:00 the cutoff is 11:30, so a body received
				// at 11:45 is hidden and one at 10:00 is shown.
				if (detail.ReceiveTime.TimeOfDay >= DateTime.Parse("17:30:00").TimeOfDay)
				{
					return true;
				}
			}
			else if (dt.TimeOfDay >= DateTime.Parse("14:30:00").TimeOfDay)
			{
				if (detail.ReceiveTime.TimeOfDay >= DateTime.Parse("14:30:00").TimeOfDay)
				{
					return true;
				}
			}
			else if (dt.TimeOfDay >= DateTime.Parse("11:30:00").TimeOfDay)
			{
				if (detail.ReceiveTime.TimeOfDay >= DateTime.Parse("11:30:00").TimeOfDay)
				{
					return true;
				}
			}
			else if (dt.TimeOfDay >= DateTime.Parse("09:30:00").TimeOfDay)
			{
				if (detail.ReceiveTime.TimeOfDay >= DateTime.Parse("09:30:00").TimeOfDay)
				{
					return true;
				}
			}
			else if (dt.TimeOfDay >= DateTime.Parse("08:30:00").TimeOfDay)
			{
				if (detail.ReceiveTime.TimeOfDay >= DateTime.Parse("08:30:00").TimeOfDay)
				{
					return true;
				}
			}
			else
			{
				// Before 08:30 every same-day body is hidden.
				return true;
			}

			return false;
		}

		/// <summary>ニュースデータソートを行うメソッドです。</summary>
		protected virtual void SortData()
		{
			DNewsBodyRequestContext req;

			if (this.RequestContext is DNewsBodyRequestContext)
			{
				req = (DNewsBodyRequestContext)this.RequestContext;
			}
			else
			{
				return;
			}

			try
			{
				// An ArgumentException from the sort is swallowed, leaving the list as the sort
				// left it.
				this.DataArray.Sort(new DNewsBodyDetailSort(req.SearchCode));
			}
			catch (ArgumentException)
			{
				// 配列の要素で、どの要素をとっても、CompareToメソッドを処理できない可能性があるので、例外は何も処理しません。
			}

		}
		
		/// <summary>ニュースボディソートクラス</summary>
		public sealed class DNewsBodyDetailSort : IComparer
		{
			private readonly string mSearchCode;

			public string SearchCode
			{
				get { return this.mSearchCode; }
			}

			public DNewsBodyDetailSort(string searchCode)
			{
				this.mSearchCode = searchCode;
			}

			int IComparer.Compare(object x, object y)
			{
				// Entries of any other type compare equal to everything.
				if (x is DNewsBodyModel.DNewsBodyDetail == false || y is DNewsBodyModel.DNewsBodyDetail == false)
				{
					return 0;
				}

				DNewsBodyDetail n = (DNewsBodyDetail)x;
				DNewsBodyDetail s = (DNewsBodyDetail)y;

				// 週間表のみ、ニュースコードでソートを行う。
				if (this.mSearchCode == "Cyokan")
				{	// ニュースコードで並び替え
					return String.Compare(n.NewsCode, s.NewsCode);
				}
				else
				{	// GW受信時刻で並び替え
					// Equal times return 0, so ties have no defined order.
					if (n.ReceiveTime == s.ReceiveTime)
					{
						return 0;
					}
					else if (n.ReceiveTime < s.ReceiveTime)
					{
						// An older receive time sorts after a newer one, so the list runs newest
						// first.
						return 1;
					}
					else
					{
						return -1;
					}
				}
			}
		}
	}

	/// <summary>６画面サイトで使用するＮｅｗｓＢｏｄｙのリクエストコンテキストクラス</summary>
	public class DJNewsBodyRequestContext : DNewsBodyRequestContext
	{
		public DJNewsBodyRequestContext(string searchCode, DateTime searchDate, string newsGetType, bool realModeFlag)
			: base(searchCode, searchDate, newsGetType, realModeFlag)
		{
		}

		/// <summary>リクエストコンテキストが等しいかを判定するメソッドです</summary>
		public override bool IsEqual(DRequestContext req)
		{
			// Contexts match only when both are this type and agree on search code, search date,
			// news-get type and real-mode flag.
			if (req is DJNewsBodyRequestContext)
			{
				DJNewsBodyRequestContext check = (DJNewsBodyRequestContext)req;
				if (this.SearchCode != check.SearchCode)
				{
					return false;
				}
				if (this.SearchDate != check.SearchDate)
				{
					return false;
				}
				if (this.NewsGetType != check.NewsGetType)
				{
					return false;
				}
				if (this.RealModeFlag != check.RealModeFlag)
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
			// Any DNewsBodyData matches whatever its search code, and other data types never do.
			if (data is DNewsBodyData)
			{
				DNewsBodyData newsBodyData = (DNewsBodyData)data;
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
