/*
 * Keeps the news headlines for one request, merges each incoming item into that list and numbers
 * the visible rows for display. UpdateData drops data from older days in real mode, then updates a
 * stored headline or appends a new one and sets its highlight countdown. It neither sorts nor
 * calls back, so ReceiveBroadCastDataEnd must run after a batch to sort, renumber and report rows.
 * OnReverseTimer counts highlights down and reports rows whose position or highlight changed. Rows
 * hidden by CheckIppanNewsHidden get row 0 and take no number, and the request context class
 * decides which requests and data belong together.
 */
namespace Dorriren.Elrevan
{
	using System;
	using System.Collections;
	using Dorriren.Core;

	/// <summary>６画面サイトで使用するニュースクラス</summary>
	public class DJNewsModel : DNewsModel
	{
		public DJNewsModel(DRequestContext req)
			:base(req){}
	
		/// <summary>
		/// Returns without change when the data is null or the request context is not a
		/// DNewsRequestContext, so the real-mode flag can be read below.
		/// </summary>
		protected override void UpdateData(DNewsData data)
		{
			DNewsRequestContext req = null;

			if (data == null)
			{
				return;
			}

			if (this.RequestContext == null)
			{
				return;
			}
			if (this.RequestContext is DNewsRequestContext)
			{
				req = (DNewsRequestContext)this.RequestContext;
			}
			else
			{
				return;
			}

			// The hidden-row checks in this file read this shared gateway time, and here it is
			// only ever moved forward.
			if (DSystemStatus.Instance.DGToday < data.GatewayTime)
			{	// 最終更新日時よりGW時刻が未来の場合、更新する。
				DSystemStatus.Instance.DGToday = data.GatewayTime;
			}

			// サブジェクトリストの初期化チェックを行う。

			// Check Point n.o.
			// 1 Status:Gwの発生時刻がデータのサービス時刻より前であった場合にデータクリアを行なう。
			if (req.RealModeFlag)
			{
				// The cutoff is the day before the latest occurrence date among the stored items
				// and the incoming one; e.g. if the latest date is the 5th, items dated the 4th or
				// earlier are removed, so only the latest day remains.
				DateTime maxtime; // サービス時刻の最大値を保持する変数
				
				// サービス時刻の最大値を取得する。
				maxtime = data.OccurTime.Date;
				foreach(DNewsDetail x in this.DataArray)
				{
					if (maxtime.Date < x.OccurTime.Date)
					{
						maxtime = x.OccurTime.Date;
					}
				}
				
				// Gwの発生時刻がデータのサービス時刻より前であった場合にデータクリアを行なう。
				maxtime = maxtime.AddDays(-1.0);
				// The index advances only when an item is kept, because Remove shifts the
				// following items down into the current slot.
				for (int i=0; i<=this.DataArray.Count - 1; )
				{
					if (this.DataArray[i] is DNewsDetail)
					{
						DNewsDetail item = (DNewsDetail)(this.DataArray[i]);
						if (item.OccurTime.Date <= maxtime.Date)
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

				// Incoming data dated on or before the cutoff is older than the kept day and is
				// discarded.
				if (data.OccurTime.Date <= maxtime.Date)
				{	// サービス時刻 <= サービス時刻の最大値の場合、処理を終了する。
					return;
				}
			}


			DNewsDetail detail = null;
			// 配列に含まれているかをチェックする
			foreach(DNewsDetail item in this.DataArray)
			{
				// A stored item is the same headline when both news code and occurrence time
				// match; a newer news time resets the highlight, an equal one replaces only the
				// headline text, and an older one changes nothing.
				if (item.NewsCode == data.NewsCode && item.OccurTime == data.OccurTime)
				{
					if (item.NewsTime < data.NewsTime)
					{	// 受信時刻 < サービス時刻の場合、見出しデータを更新する。
						item.NewsTime = data.NewsTime;
						item.HeadLine = data.HeadLine;
						if (data.RefreshFlg)
						{	// ニュース更新モード（リフレッシュモード）
							// In refresh mode the highlight is kept only when CheckIppanNewsHidden
							// returns true; with this class's version, which returns false,
							// refreshed items start unhighlighted.
							if (this.CheckIppanNewsHidden(item, DSystemStatus.Instance.DGToday))
							{
								item.ColorTimer = this.ReverseTimer;
							}
							else
							{
								item.ColorTimer = 0.0;
							}
						}
						else
						{
							item.ColorTimer = this.ReverseTimer;
						}
					}
					else if (item.NewsTime == data.NewsTime)
					{	// 受信時刻 == サービス時刻の場合、データを更新する。
						item.HeadLine = data.HeadLine;
					}
					detail = item;
					break;
				}
			}
			// 配列に含まれていなかった場合は新規エントリ
			if (detail == null)
			{
				// New items follow the same highlight rule as updated ones and are appended
				// unsorted; their order and rows are set later by ReceiveBroadCastDataEnd.
				detail = new DNewsDetail(data, this.ReverseTimer);
				if (data.RefreshFlg)
				{	// ニュース更新モード（リフレッシュモード）
					if (this.CheckIppanNewsHidden(detail, DSystemStatus.Instance.DGToday))
					{
						detail.ColorTimer = this.ReverseTimer;
					}
					else
					{
						detail.ColorTimer = 0.0;
					}
				}
				else
				{
					detail.ColorTimer = this.ReverseTimer;
				}
				this.DataArray.Add(detail);
			}
		}

		// teminal interval end process
		public override void ReceiveBroadCastDataEnd()
		{
			// ニュースデータをソートする。
			this.SortData();

			// Visible items are numbered from 1 in sorted order and hidden ones get row 0; e.g.
			// with the second of three items hidden, rows are 1, 0, 2. Only visible items whose
			// row changed are passed to HeadLineCallBack.
			int row = 0;
			foreach(DNewsDetail item in this.DataArray)
			{
				if (this.CheckIppanNewsHidden(item, DSystemStatus.Instance.DGToday))
				{
					item.Status = DNewsModel.DNewsDetail.STATUS.HIDDEN;
					item.Row = 0;
				}
				else
				{
					row++;
					if (item.Row != row)
					{
						item.Row = row;
						this.HeadLineCallBack(item);
					}
				}
			}
		}

		/// <summary>見出し 個人用ニュースで条件に合致する行を非表示にするチェック処理</summary>
		protected virtual bool CheckIppanNewsHidden(DNewsDetail detail, DateTime dt)
		{	// 個人用らんまモデルのメソッドをオーバーライド
			// No row is hidden by this version; subclasses override it to hide rows against the
			// gateway time.
			return false;
		}

		/// <summary>ニュースデータソートを行うメソッドです。</summary>
		protected virtual void SortData()
		{
			DNewsRequestContext req;

			if (this.RequestContext is DNewsRequestContext)
			{
				req = (DNewsRequestContext)this.RequestContext;
			}
			else
			{
				return;
			}

			// An ArgumentException from the sort is swallowed, so the list stays in whatever order
			// the sort left it.
			try
			{
				this.DataArray.Sort(new DNewsDetailSort(req.SearchCode));
			}
			catch (ArgumentException)
			{
				// 配列の要素で、どの要素をとっても、CompareToメソッドを処理できない可能性があるので、例外は何も処理しません。
			}
		}

		/// <summary>自身のタイマーにより、呼ばれる点滅用メソッドです。</summary>
		protected override void OnReverseTimer(double TimerInterval)
		{
			bool flg;		// 変動通知区分
			int index = 0;	// ニュース件数表示行

			// Rows are renumbered as in ReceiveBroadCastDataEnd, and a callback is made only when
			// a row number changed or a highlight just ran out.
			foreach(DNewsDetail item in this.DataArray)
			{	// 見出しエリアに表示していないデータに変更する。
				if (this.CheckIppanNewsHidden(item, DSystemStatus.Instance.DGToday))
				{
					item.Status = DNewsModel.DNewsDetail.STATUS.HIDDEN;
					item.Row = 0;
				}
				else
				{
					// A pending highlight marks the item UPDATE, which also lets an item that was
					// HIDDEN on an earlier tick pass the status check below.
					if (item.ColorTimer > 0.0)
					{
						item.Status = DNewsModel.DNewsDetail.STATUS.UPDATE;
					}
					flg = false;
					index ++; // 表示件数を加算
					if (item.Row != index)
					{	// 表示件数
						item.Row = index;
						flg = true;
					}
					if (item.Status != DNewsModel.DNewsDetail.STATUS.HIDDEN)
					{	// 非表示は文字色を制御しない。
						if (item.ColorTimer > 0.0)
						{	// タイマーからの通知数をカウントする。
							// The countdown drops by the tick interval; e.g. 3.0 with ticks of 1.0
							// reads 2.0, 1.0, then 0.0, when the item turns SILENCE and is
							// reported.
							item.ColorTimer = item.ColorTimer - TimerInterval;
							if (item.ColorTimer <= 0.0)
							{	// タイマーの時間を超えたら通常表示とする。
								item.ColorTimer = 0.0;
								item.Status = DNewsModel.DNewsDetail.STATUS.SILENCE;
								flg = true;
							}
						}
					}
					if (flg)
					{
						this.HeadLineCallBack(item);
					}
				}
			}
		}

		/// <summary>ニュースソート用クラス</summary>
		public sealed class DNewsDetailSort : IComparer
		{
			private readonly string mSearchCode;

			public string SearchCode
			{
				get { return this.mSearchCode; }
			}
			
			public DNewsDetailSort(string searchCode)
			{
				this.mSearchCode = searchCode;
			}

			int IComparer.Compare(object x, object y)
			{
				// Entries of any other type compare equal to everything, so a mixed list raises no
				// error here.
				if (x is DNewsModel.DNewsDetail == false || y is DNewsModel.DNewsDetail == false)
				{
					return 0;
				}

				DNewsDetail n = (DNewsDetail)x;
				DNewsDetail s = (DNewsDetail)y;

				// 週間表のみ、ニュースコードでソートを行う。
				if (this.mSearchCode == "Cyokan")
				{	// ニュースコードで並び替え
					// For this one search code items are ordered by news code with String.Compare,
					// which compares by the current culture.
					return String.Compare(n.NewsCode, s.NewsCode);
				}
				else
				{	// GW受信時刻で並び替え
					// Equal times compare as equal; otherwise newest first.
					if (n.NewsTime == s.NewsTime)
					{
						return 0;
					}
					if (n.NewsTime < s.NewsTime)
					{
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

	/// <summary>６画面サイトで使用するニュースのリクエストコンテキストクラス</summary>
	public class DJNewsRequestContext : DNewsRequestContext
	{
		public DJNewsRequestContext(string searchCode, DateTime searchDate, bool realModeFlag)
			: base(searchCode, searchDate, realModeFlag)
		{
		}

		/// <summary>リクエストコンテキストが等しいかを判定するメソッドです</summary>
		public override bool IsEqual(DRequestContext req)
		{
			// Contexts match only when both are this type and agree on search code, search date
			// and real-mode flag.
			if (req is DJNewsRequestContext)
			{
				DJNewsRequestContext check = (DJNewsRequestContext)req;
				if (this.SearchCode != check.SearchCode)
				{
					return false;
				}
				if (this.SearchDate != check.SearchDate)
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
			// Data matches on search code alone; date and real-mode flag are not compared.
			if (data is DNewsData)
			{
				DNewsData newsData = (DNewsData)data;
				if (this.SearchCode != newsData.SearchCode)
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
