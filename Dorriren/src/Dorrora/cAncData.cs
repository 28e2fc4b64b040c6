/*
 * Matches incoming news-body records against one request and keeps the matching ones in the
 * model's DataArray, one entry per NewsCode and NewsTime. DGNewsBodyRequestContext.IsEqual(DData)
 * decides which records belong to the request. DGNewsBodyModel.UpdateData calls it, then in real
 * mode drops entries older than the latest day seen. It then merges or appends the record, sorts
 * through SortData and DNewsBodyDetailSort, and invokes NewsBodyCallBack for every entry that
 * CheckIppanNewsBodyHidden does not hide. UpdateData stores nothing unless the model's
 * RequestContext is a DNewsBodyRequestContext.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Dorrora
{
    #region DGNewsBodyRequestContext

    /// <summary>
    /// 戦国リクエストコンテキスト
    /// </summary>
    public class DGNewsBodyRequestContext : DNewsBodyRequestContext
    {
        // 指標：過去ニュースリクエスト
        public const string PAST_NEWS = "0";

        // 指標：最新ニュースリクエスト
        public const string PRESENT_NEWS = "1";

        // 指標：未来ニュースリクエスト
        public const string FUTURE_NEWS = "2";

        // 指標：過去ニュースリクエスト（v2以降）
        public const string PAST_NEWS_V2 = "3";

        // 指標：最新ニュースリクエスト（v2以降）
        public const string PRESENT_NEWS_V2 = "4";

        // 指標：未来ニュースリクエスト（v2以降）
        public const string FUTURE_NEWS_V2 = "5";

        // 指標：M226用過去ニュースリクエスト（v2以降）
        public const string PAST_NEWS_V2_K = "30";

        // 指標：M226用未来ニュースリクエスト（v2以降）
        public const string FUTURE_NEWS_V2_K = "50";

        public DGNewsBodyRequestContext(string searchCode, DateTime searchDate,
            string newsGetType,
            bool realModeFlag)
            : base(searchCode, searchDate, newsGetType, realModeFlag)
        {
            // Do Nothing
        }

        public DGNewsBodyRequestContext(
            string searchCode, DateTime searchDate,
            string newsGetType,
            bool realModeFlag, DateTime newsTime)
            : base(searchCode, searchDate, newsGetType, realModeFlag, newsTime)
        {
            // Do Nothing
        }

        #region IsEqual(DRequestContext)
        /// <summary>
        /// Compares SearchCode, SearchDate, NewsGetType and RealModeFlag only; the newsTime
        /// argument of the second constructor is not compared here, so two requests differing only
        /// in it count as equal.
        /// </summary>
        public override Boolean IsEqual(DRequestContext req)
        {
            if (req is DGNewsBodyRequestContext)
            {
                DGNewsBodyRequestContext reqDetail = (DGNewsBodyRequestContext)req;
                if (this.SearchCode != reqDetail.SearchCode) return false;
                if (this.SearchDate != reqDetail.SearchDate) return false;
                if (this.NewsGetType != reqDetail.NewsGetType) return false;
                if (this.RealModeFlag != reqDetail.RealModeFlag) return false;
                return true;
            }
            return false;
        }
        #endregion
        #region IsEqual(DData)
        /// <summary>
        /// Only the three V2 types and the two _K types can match; PAST_NEWS, PRESENT_NEWS,
        /// FUTURE_NEWS or any other value falls to default and rejects every record. The V2 types
        /// compare NewsCode exactly and bound NewsTime by SearchDate: future means at or after,
        /// present means equal, past means at or before.
        /// </summary>
        public override Boolean IsEqual(DData data)
        {
            if (data is DNewsBodyData)
            {
                DNewsBodyData dataDetail = (DNewsBodyData)data;
                switch (NewsGetType)
                {
                    case FUTURE_NEWS_V2:
                        if (dataDetail.NewsCode != this.SearchCode) return false;
                        if (dataDetail.NewsTime < this.SearchDate) return false;
                        break;
                    case PRESENT_NEWS_V2:
                        if (dataDetail.NewsCode != this.SearchCode) return false;
                        if (dataDetail.NewsTime != this.SearchDate) return false;
                        break;
                    case PAST_NEWS_V2:
                        if (dataDetail.NewsCode != this.SearchCode) return false;
                        if (dataDetail.NewsTime > this.SearchDate) return false;
                        break;
                    case FUTURE_NEWS_V2_K:
                        // The _K types compare only the first three characters of the codes and
                        // bound ReceiveTime instead of NewsTime. Both codes must be at least three
                        // characters long, or Substring throws ArgumentOutOfRangeException.
                        // Example: SearchCode "ABC1" matches NewsCode "ABC9" when it was received
                        // at or after SearchDate.
                        if (dataDetail.NewsCode.Substring(0, 3) != this.SearchCode.Substring(0, 3)) return false;
                        if (dataDetail.ReceiveTime < this.SearchDate) return false;
                        break;
                    case PAST_NEWS_V2_K:
                        if (dataDetail.NewsCode.Substring(0, 3) != this.SearchCode.Substring(0, 3)) return false;
                        if (dataDetail.ReceiveTime > this.SearchDate) return false;
                        break;
                    default:
                        return false;
                }
                return true;
            }
            return false;
        }
        #endregion
    }
    #endregion

    #region DGNewsBodyModel
    /// <summary>
    /// 戦国モデル
    /// </summary>
    public class DGNewsBodyModel : DNewsBodyModel
    {
        #region New
        public DGNewsBodyModel(DRequestContext req)
            : base(req)
        {
            // Do Nothing
        }
        #endregion
        #region UpdateData

        /// <summary>
        /// Stores one incoming record, but returns without changes when data or RequestContext is
        /// null, when the context is not a DNewsBodyRequestContext, or when the context's IsEqual
        /// rejects the record.
        /// </summary>
        protected override void UpdateData(DNewsBodyData data)
        {
            // 引数の検証を行い以下の処理条件を準備する。
            DNewsBodyRequestContext reqDetail = null;

            // データがない場合は修正しない
            if (data == null) return;

            // ﾘｸｴｽﾄコンテキストがない場合は修正しない
            if (RequestContext == null) return;

            // ﾘｸｴｽﾄコンテキストをキャストする。
            if (RequestContext is DNewsBodyRequestContext)
            {
                reqDetail = (DNewsBodyRequestContext)RequestContext;
            }
            else
            {   // キャストエラー時は処理を終了させる。
                return;
            }

            // リクエストコードが等しくない場合は処理を抜ける
            if (!reqDetail.IsEqual(data))
            {
                return;
            }

            // 過去分を削除するフラグ
            if (reqDetail.RealModeFlag)
            {
                //リアルモードの場合は過去分を削除
                DateTime dtDt;
                // Real mode keeps only the latest day. The cutoff starts from the record's
                // NewsTime date, rises to the latest NewsTime date among stored entries, then
                // steps back one day. Example: a record on the 10th with entries on the 9th and
                // 11th gives latest 11th and cutoff 10th, so entries of the 9th and 10th are
                // removed and the record itself is dropped below.
                dtDt = data.NewsTime.Date;
                foreach (DNewsBodyDetail detail1 in this.DataArray)
                {
                    if (dtDt.Date < detail1.NewsTime.Date)
                        dtDt = detail1.NewsTime.Date;
                }
                dtDt = dtDt.AddDays(-1);
                // The index advances only when nothing is removed, because Remove shifts the
                // following element into position i; elements that are not DNewsBodyDetail are
                // stepped over.
                for (int i = 0; i < this.DataArray.Count; )
                {
                    if (this.DataArray[i] is DNewsBodyDetail)
                    {
                        DNewsBodyDetail detail4 = (DNewsBodyDetail)this.DataArray[i];
                        if (detail4.NewsTime.Date <= dtDt.Date)
                        {
                            this.DataArray.Remove(detail4);
                        }
                        else
                        {
                            i++;
                        }
                    }
                    else
                    {
                        i++;
                    }
                }

                // A record dated on or before the cutoff is not stored, so a late arrival from an
                // earlier day cannot reappear after the purge.
                if (data.NewsTime.Date <= dtDt.Date)
                    return;
            }

            // 存在チェック
            DNewsBodyDetail matchDetail = null;
            // An entry with the same NewsCode and NewsTime is updated in place. A newer
            // ReceiveTime replaces time and body, an equal one replaces only the body, and an
            // older one leaves the entry as it is; in every case no second entry is added.
            foreach (DNewsBodyDetail detail in this.DataArray)
            {
                if (detail.NewsCode == data.NewsCode &&
                    detail.NewsTime == data.NewsTime)
                {
                    if (detail.ReceiveTime < data.ReceiveTime)
                    {
                        detail.ReceiveTime = data.ReceiveTime;
                        detail.NewsBody = data.NewsBody;
                    }
                    else if (detail.ReceiveTime == data.ReceiveTime)
                    {
                        detail.NewsBody = data.NewsBody;
                    }
                    matchDetail = detail;
                    break;
                }
            }
            if (matchDetail == null)
            {
                // A record with no matching entry becomes a new DNewsBodyDetail built with the
                // model's ReverseTimer.
                matchDetail = new DNewsBodyDetail(data, ReverseTimer);
                this.DataArray.Add(matchDetail);
            }

            // ソート
            SortData();

            // コールバックの発行
            int rowIndex = 0;
            // After each update every visible entry is passed to NewsBodyCallBack, not only the
            // changed one, in the order SortData just produced. Entries that
            // CheckIppanNewsBodyHidden reports as hidden are skipped, with
            // DSystemStatus.Instance.DGToday as the current time.
            foreach (DNewsBodyDetail detail2 in this.DataArray)
            {
                if (CheckIppanNewsBodyHidden(detail2, DSystemStatus.Instance.DGToday))
                {
                    continue;
                }
                rowIndex++;
                NewsBodyCallBack(detail2);
            }
        }

        #endregion
        #region CheckIppanNewsBodyHidden
        /// <summary>
        /// 戦国記事の表示更新を判定します
        /// </summary>
        protected virtual bool CheckIppanNewsBodyHidden(DNewsBodyModel.DNewsBodyDetail detail, DateTime dt)
        {
            // リクエストデータがない場合は修正しない
            if (RequestContext == null) return false;

            //  キャストし失敗したら修正しない
            DNewsBodyRequestContext reqDetail;
            // Returns true (hide) only for real-mode requests whose SearchCode is "Ippan" or
            // "Shikyo"; a missing or other context, or any other code, shows every entry.
            if (RequestContext is DNewsBodyRequestContext)
            {
                reqDetail = (DNewsBodyRequestContext)RequestContext;
            }
            else
            {
                return false;
            }

            // 一般・詳報以外は修正対象
            if (reqDetail.SearchCode != "Ippan" &&
                reqDetail.SearchCode != "Shikyo") return false;

            // リアルモード以外は修正対象
            if (reqDetail.RealModeFlag == false) return false;

            // 月度を跨いでる場合
            if (detail.ReceiveTime.Date != dt.Date)
            {
                // 月度を跨いだつとだけ-∞～8:30は古いニュース
                if (dt.TimeOfDay < new TimeSpan(8, 30, 0))
                {
                    // For an entry received on a day other than dt's, it is hidden only while dt
                    // is before 8:30. Earlier-day entries therefore stay hidden up to 8:30 and are
                    // all shown from 8:30 on.
                    return true;
                }
                // 8時30分以降の場合
                else
                {
                    return false;
                }
            }
            // 月度を跨いでない場合
            else
            {

                // On the same day, dt falls into a window starting at 8:30, 9:30, 11:30, 14:30 or
                // 17:30, and an entry is hidden when it was received at or after that window's
                // start. Example: dt 15:00 lies in the 14:30 window, so an entry received at 14:45
                // is hidden and one received at 13:00 is shown. Before 8:30 every same-day entry
                // is hidden.
                if (dt.TimeOfDay >= new TimeSpan(17, 30, 0))
                {   // 17時半～24時までは17時半以降のニュースが新しい（一番新しい）
                    if (detail.ReceiveTime.TimeOfDay >= new TimeSpan(17, 30, 0))
                        return true;    // 17時半以降のニュースは古い
                }
                else if (dt.TimeOfDay >= new TimeSpan(14, 30, 0))
                {   // 14時半～17時30分までは14時半以降のニュースが新しい
                    if (detail.ReceiveTime.TimeOfDay >= new TimeSpan(14, 30, 0))
                        return true;    // 14時半以降のニュースは古い
                }
                else if (dt.TimeOfDay >= new TimeSpan(11, 30, 0))
                {   // 11時半～14時30分までは11時半以降のニュースが新しい
                    if (detail.ReceiveTime.TimeOfDay >= new TimeSpan(11, 30, 0))
                        return true;    // 11時半以降のニュースは古い
                }
                else if (dt.TimeOfDay >= new TimeSpan(9, 30, 0))
                {   // 9時30分～11時30分までは9時30分以降のニュースが新しい
                    if (detail.ReceiveTime.TimeOfDay >= new TimeSpan(9, 30, 0))
                        return true;    // 9時30分以降のニュースは古い
                }
                else if (dt.TimeOfDay >= new TimeSpan(8, 30, 0))
                {
                    // ①8:30～9:30は8:30以降が新しい（一応条件を作る）
                    if (detail.ReceiveTime.TimeOfDay >= new TimeSpan(8, 30, 0))
                        return true;    // 8時30分以降のニュースは古い
                }
                else
                {   // 0時～8時30は未使用
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region SortData
        /// <summary>
        /// ニュース詳細をソートします。
        /// </summary>
        protected virtual void SortData()
        {
            // Sorts DataArray in place with DNewsBodyDetailSort keyed by the request's SearchCode;
            // without a DNewsBodyRequestContext nothing is sorted.
            DNewsBodyRequestContext reqDetail;

            //  リクエストデータがない場合は検索しない
            //  キャストし失敗したら検索しない
            if (this.RequestContext == null) return;
            if (this.RequestContext is DNewsBodyRequestContext)
                reqDetail = (DNewsBodyRequestContext)this.RequestContext;
            else
                return;

            // ソート
            try
            {
                // An ArgumentException from Sort is caught and ignored, so UpdateData still goes
                // on to issue its callbacks.
                DataArray.Sort(new DNewsBodyDetailSort(reqDetail.SearchCode));
            }
            catch (ArgumentException ae)
            {
            }
        }
        #endregion

        #region DNewsBodyDetailSort
        /// <summary>
        /// Comparer for ArrayList.Sort. With SearchCode "Cyokan" entries are ordered by NewsCode
        /// ascending through String.Compare; otherwise they are ordered by ReceiveTime descending,
        /// newest first.
        /// </summary>
        public sealed class DNewsBodyDetailSort : IComparer
        {
            private readonly string mSearchCode;
            public string SearchCode { get { return this.mSearchCode; } }

            public DNewsBodyDetailSort(string searchCode)
            {
                this.mSearchCode = searchCode;
            }

            /// <summary>
            /// An argument that is not a DNewsBodyDetail compares as equal to anything.
            /// </summary>
            int IComparer.Compare(object x, object y)
            {
                // 入力チェック
                if ((!(x is DNewsBodyModel.DNewsBodyDetail)) ||
                    (!(y is DNewsBodyModel.DNewsBodyDetail)))
                    return 0;

                DNewsBodyModel.DNewsBodyDetail newsA = (DNewsBodyModel.DNewsBodyDetail)x;
                DNewsBodyModel.DNewsBodyDetail newsB = (DNewsBodyModel.DNewsBodyDetail)y;

                // セル＆カルテ値報
                if (this.mSearchCode == "Cyokan")
                {// ニュースコード
                    return String.Compare(newsA.NewsCode, newsB.NewsCode);
                }

                // その他は全ニュースとみなす受信日時
                return newsB.ReceiveTime.CompareTo(newsA.ReceiveTime);
            }
        }
        #endregion
    }
    #endregion
}
