/*
 * Filters incoming headline news records for one request and keeps them in DataArray with display
 * state for panel callbacks. DGNewsRequestContext.IsEqual(DData) selects records by code and date.
 * DGNewsModel.UpdateData applies deletions, duplicates, replacements and the real-mode one-day
 * purge, then notifies HeadLineCallBack and ReceiveHeadLineCallBack. A refresh phase, flagged by
 * mRefreshReceiving, withholds those callbacks: it is active from construction and again whenever
 * a RefreshFlg record arrives, and OnReverseTimer ends it through RefreshCheck, which then calls
 * Refresh. Each timer tick also renumbers rows and counts down ColorTimer in DoReverse, reporting
 * changes through ReverseCallBack.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Dorrora
{
    #region DGNewsRequestContext

    /// <summary>
    /// 戦国リクエストコンテキスト
    /// </summary>
    public class DGNewsRequestContext : DNewsRequestContext
    {
        public DGNewsRequestContext(
            string searchCode, DateTime searchDate,
            bool realModeFlag)
            : base(searchCode, searchDate, realModeFlag)
        {
            // Do Nothing
        }

        public DGNewsRequestContext(
            string searchCode, DateTime searchDate,
            bool realModeFlag, DateTime fromDate)
            : base(searchCode, searchDate, realModeFlag, fromDate)
        {
            // Do Nothing
        }

        public DGNewsRequestContext(
            string searchCode, DateTime searchDate,
            bool realModeFlag, Boolean printModeFlag)
            : base(searchCode, searchDate, realModeFlag, printModeFlag)
        {
            // Do Nothing
        }

        #region IsEqual(DRequestContext)
        /// <summary>
        /// Two contexts are equal only when all five of SearchCode, SearchDate, RealModeFlag,
        /// FromDate and PrintModeFlag match.
        /// </summary>
        public override Boolean IsEqual(DRequestContext req)
        {
            if (req is DGNewsRequestContext)
            {
                DGNewsRequestContext reqDetail = (DGNewsRequestContext)req;
                if (SearchCode != reqDetail.SearchCode) return false;
                if (SearchDate != reqDetail.SearchDate) return false;
                if (RealModeFlag != reqDetail.RealModeFlag) return false;
                if (FromDate != reqDetail.FromDate) return false;
                if (PrintModeFlag != reqDetail.PrintModeFlag) return false;

                return true;
            }
            return false;
        }
        #endregion
        #region IsEqual(DData)
        public override Boolean IsEqual(DData data)
        {
            if (data is DNewsData)
            {
                DNewsData dataDetail = (DNewsData)data;
                if (SearchCode != dataDetail.SearchCode) return false;

                // With RefreshNoneFlg set, only SearchCode decides: a SearchDate equal to
                // RequestTime returns true here, and any other value falls through to the true at
                // the end.
                if (dataDetail.RefreshNoneFlg)
                {
                    if (SearchDate == dataDetail.RequestTime) return true;
                }
                else
                {
                    // ﾘﾛｰﾄﾞ指令の場合は、表示期間より前／先のものは、新規の表示は行わない。
                    if (LastNewsReqFlag)
                    {
                        // For a reload request (LastNewsReqFlag) a record received before FromDate
                        // is rejected; later ones pass whatever SearchDate is.
                        if (FromDate > dataDetail.ReceiveDate) return false;
                    }
                    else
                    {
                        // When SearchDate is not REAL_DATE, the record's calendar day must equal
                        // SearchDate's day. In print mode that is the day of NewsTime, otherwise
                        // the day of ReceiveDate.
                        if (SearchDate != REAL_DATE)
                        {
                            // プリント画面をリアルモードで表示する場合（v1.1.1.1からの仕様）
                            if (PrintModeFlag)
                            {
                                if (SearchDate.Date != dataDetail.NewsTime.Date) return false;
                            }
                            else
                            {
                                if (SearchDate.Date != dataDetail.ReceiveDate.Date) return false;
                            }
                        }
                        else
                        {
                            // With SearchDate equal to REAL_DATE, only records received on a day
                            // before DSystemStatus.Instance.DGToday's day are rejected, so today's
                            // and later records pass.
                            if (DSystemStatus.Instance.DGToday.Date > dataDetail.ReceiveDate.Date) return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }
        #endregion
    }
    #endregion

    #region DGNewsModel
    /// <summary>
    /// 戦国モデル
    /// </summary>
    public class DGNewsModel : DNewsModel
    {
        // ﾘﾌﾚｯｼｭ待ち時間
        private const long REFRESH_WAIT_TIMER = 50;

        // ﾘﾌﾚｯｼｭ待ち時間
        private double mRefreshWaitTimer = 0;

        // ﾘﾌﾚｯｼｭ受信フラグ
        private Boolean mRefreshReceiving = true;
        /// <summary>
        /// Starts true, so no headline or reverse callbacks fire until RefreshCheck first ends the
        /// refresh phase.
        /// </summary>
        public Boolean RefreshReceiving
        {
            get { return this.mRefreshReceiving; }
        }

        #region Module Dependent Delegate
        // ﾘﾌﾚｯｼｭデリゲート
        public delegate void RefreshDelegate(ArrayList dataArray);
        private RefreshDelegate mRefreshDelegate;
        /// <summary>
        /// Receives the whole DataArray from DoRefreshCallBack, after RefreshData or after a
        /// RefreshNoneFlg record.
        /// </summary>
        public RefreshDelegate RefreshCallBack
        {
            get { return mRefreshDelegate; }
            set { this.mRefreshDelegate = value; }
        }

        // 逆転デリゲート
        public delegate void ReverseDelegate(DNewsDetail detail);
        private ReverseDelegate mReverseCallBack;
        /// <summary>
        /// Called from DoReverse for an entry whose Row changed or whose ColorTimer ran out, but
        /// only outside the refresh phase.
        /// </summary>
        public ReverseDelegate ReverseCallBack
        {
            get { return mReverseCallBack; }
            set { this.mReverseCallBack = value; }
        }

        // ﾘﾌﾚｯｼｭデリゲート
        public delegate void RefreshNoneDelegate(DNewsDetail detail);
        private RefreshNoneDelegate mRefreshNoneCallBack;
        public RefreshNoneDelegate RefreshNoneCallBack
        {
            get { return mRefreshNoneCallBack; }
            set { this.mRefreshNoneCallBack = value; }
        }

        // データ削除デリゲート（⑨１問電）
        public delegate void DeleteDataDelegate(DNewsDetail detail);
        private DeleteDataDelegate mDeleteDataCallBack;
        /// <summary>
        /// Called with the removed entry for a "D" record that is not a refresh, and with a new
        /// DNewsDetail built from any RefreshNoneFlg record.
        /// </summary>
        public DeleteDataDelegate DeleteDataCallBack
        {
            get { return mDeleteDataCallBack; }
            set { this.mDeleteDataCallBack = value; }
        }
        #endregion

        #region ﾘﾛｰﾄﾞ指令フラグ
        /// <summary>
        /// ﾘﾛｰﾄﾞ用指令電文かどうかの確認をします。
        /// </summary>
        public Boolean LastNewsReqFlag
        {
            // Casts RequestContext directly. Reading it with a null context throws
            // NullReferenceException, and with any other context type it throws
            // InvalidCastException.
            get { return ((DNewsRequestContext)RequestContext).LastNewsReqFlag; }
        }
        #endregion

        #region New
        public DGNewsModel(DRequestContext req)
            : base(req)
        {
            // Do Nothing
        }
        #endregion
        #region UpdateData

        protected override void UpdateData(DNewsData data)
        {
            DNewsRequestContext reqDetail = null;

            // データがない場合は修正しない
            if (data == null) return;

            // ﾘｸｴｽﾄｺﾝﾃｷｽﾄがない場合は修正しない
            if (this.RequestContext == null) return;

            // 0:⑩　電文での直接ﾘﾌﾚｯｼｭﾆｭｰｽをｳｫｯﾁしている場合の排除
            // 1:⑨　ﾘﾛｰﾄﾞ要求,翌日まで表示しているのに前日のﾆｭｰｽが抜けた
            //       回避策は、ﾘﾛｰﾄﾞ要求の場合、ﾘﾌﾚｯｼｭﾆｭｰｽは排除。
            if (data.RefreshNoneFlg)
            {
                //データ削除処理（⑨１問電）
                if(this.DeleteDataCallBack != null)
                    this.DeleteDataCallBack(new DNewsDetail(data,this.ReverseTimer));

                // After the delete notice the whole list goes to RefreshCallBack. This path skips
                // IsEqual and the real-mode purge and leaves DataArray unchanged.
                DoRefreshCallBack();
            }
            else
            {
                // ﾘｸｴｽﾄｺﾝﾃｷｽﾄをｷｬｽﾄする。
                if (this.RequestContext is DNewsRequestContext)
                {
                    reqDetail = (DNewsRequestContext)this.RequestContext;
                }
                else
                {   // ｷｬｽﾄｴﾗｰ時は処理を終了させる。
                    return;
                }

                // ﾘｸｴｽﾄｺｰﾄﾞが等しくない場合は処理を抜ける
                if (!reqDetail.IsEqual(data))
                {
                    return;
                }

                // ﾘﾌﾚｯｼｭ指令
                if (data.RefreshFlg == true)
                {
                    // A refresh-flagged record reopens the refresh phase and restarts the
                    // quiet-period count. Callbacks therefore stay withheld until
                    // REFRESH_WAIT_TIMER has accumulated with no further refresh record.
                    this.mRefreshReceiving = true;
                    this.mRefreshWaitTimer = 0;
                }

                // ｼｽﾃﾑｽﾃｰﾀｽ保持時間（常に最新を保つ）
                if (DSystemStatus.Instance.DGToday < data.GatewayTime)
                    DSystemStatus.Instance.DGToday = data.GatewayTime;

                // 過去分を削除するﾌﾗｸﾞ
                if (reqDetail.RealModeFlag)
                {
                    // 過去分は受信日が本日より１日前の物とする。
                    DateTime dtDt = data.ReceiveDate.Date;
                    // Same one-day purge as the news-body model, but keyed on ReceiveDate: the
                    // cutoff is the day before the latest ReceiveDate among the record and stored
                    // entries. Example: a record received on the 5th with entries from the 4th and
                    // 5th gives cutoff 4th, so the 4th's entries are removed and the record is
                    // kept.
                    foreach (DNewsDetail detail1 in this.DataArray)
                    {
                        if (dtDt.Date < detail1.ReceiveDate.Date) dtDt = detail1.ReceiveDate.Date;
                    }
                    dtDt = dtDt.AddDays(-1);
                    // The index advances only when nothing is removed, because Remove shifts the
                    // next element into position i.
                    for (int i = 0; i < this.DataArray.Count; )
                    {
                        if (this.DataArray[i] is DNewsDetail)
                        {
                            DNewsDetail detail4 = (DNewsDetail)this.DataArray[i];
                            if (detail4.ReceiveDate.Date <= dtDt.Date)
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
                    // 過去のものは返さない。
                    if (data.ReceiveDate.Date <= dtDt.Date)
                        return;
                }

                // For SyoriKbn "D" the first entry with the same NewsCode and NewsTime is removed;
                // removing inside foreach works only because the loop breaks right after.
                // DeleteDataCallBack is skipped for refresh records, and no headline callback
                // follows a deletion.
                DNewsDetail matchDetail = null;
                // 取消の場合は、行を追加せず削除、新規データに置き換える
                if (data.SyoriKbn == "D")
                {
                    // 該当行を削除する。
                    foreach (DNewsDetail detail00 in this.DataArray)
                        if (detail00.NewsCode == data.NewsCode && detail00.NewsTime == data.NewsTime)
                        {
                            this.DataArray.Remove(detail00);
                            matchDetail = detail00;
                            if (this.DeleteDataCallBack != null && !data.RefreshFlg)
                                this.DeleteDataCallBack(matchDetail);
                            break;
                        }
                }
                else
                {
                    // ⑨ビジュアルテストで該当行を削除する。
                    Boolean flgDuplicate = false;
                        // An entry with the same NewsCode and ReceiveDate marks the record as a
                        // duplicate, which is ignored with no callbacks. An entry with the same
                        // NewsCode and NewsTime but another ReceiveDate is removed so the record
                        // replaces it. The loop stops at the first entry matching either test.
                        foreach (DNewsDetail detail in this.DataArray)
                        {
                            // ⑨ビジュアルテスト
                            if (detail.NewsCode == data.NewsCode && detail.ReceiveDate == data.ReceiveDate)
                            {
                                flgDuplicate = true;
                                break;
                            }

                            // ﾆｭｰｽｺｰﾄﾞと配信日時が同じニュースがある場合
                            if (detail.NewsCode == data.NewsCode && detail.NewsTime == data.NewsTime)
                            {
                                // 削除して再表示
                                this.DataArray.Remove(detail);
                                break;
                            }
                        }
                        // matchDetail is still null on this path, so only flgDuplicate decides
                        // whether a new entry is added.
                        if (matchDetail == null && flgDuplicate == false)
                        {
                            // ⑨１指標受信停止
                            matchDetail = new DNewsDetail(data, ReverseTimer);
                            // ColorTimer is how long DoReverse keeps the entry in UPDATE status.
                            // Normal records get a full ReverseTimer, and so do refresh records
                            // that CheckIppanNewsHidden reports as hidden; other refresh records
                            // get zero. That method always returns false in this class, so refresh
                            // records get zero unless a subclass overrides it.
                            if (!data.RefreshFlg) // 通常
                                matchDetail.ColorTimer = this.ReverseTimer;
                            else if (this.CheckIppanNewsHidden(matchDetail, DSystemStatus.Instance.DGToday))
                                // ﾘﾌﾚｯｼｭで範囲外データが流れてきた場合は、表示を更新しない
                                matchDetail.ColorTimer = this.ReverseTimer;
                            else // ﾘﾌﾚｯｼｭで範囲内データの場合は、充足ﾆｭｰｽは無視する
                                //（⑨３３電文でリフレッシュのみで範囲内データが流れてくる場合→未充足）
                                matchDetail.ColorTimer = 0;

                            this.DataArray.Add(matchDetail);
                        }

                    // ﾘﾌﾚｯｼｭ中はｺｰﾙﾊﾞｯｸが呼ばれないようにする。
                    if (matchDetail != null)
                    {
                        // Both headline callbacks are withheld while the refresh phase is active.
                        if (this.HeadLineCallBack != null && !this.mRefreshReceiving)
                            this.HeadLineCallBack(matchDetail);
                        if (this.ReceiveHeadLineCallBack != null && !this.mRefreshReceiving)
                            this.ReceiveHeadLineCallBack(matchDetail);
                    }
                }
            }
        }
        #endregion
        #region ReceiveBroadCastDataEnd
        /// <summary>
        /// SortData also renumbers Row here; no callbacks are issued.
        /// </summary>
        public override void ReceiveBroadCastDataEnd()
        {
            // ニュース詳細ｿｰﾄ
            SortData(DataArray);
        }
        #endregion

        #region RefreshData
        /// <summary>
        /// 各ﾊﾟﾈﾙ情報更新
        /// </summary>
        protected override void RefreshData()
        {
            // ﾘｸｴｽﾄ中は問い合わせしない
            if (this.mRefreshReceiving)
                return;

            // ニュース詳細ｿｰﾄ
            SortData(DataArray);

            // Does nothing during the refresh phase. Otherwise each entry is reported with
            // RefreshFlg forced to true and its own value restored afterwards, so the callback
            // sees a refresh while the stored flag stays unchanged.
            Boolean temp;
            foreach (DNewsDetail detail in this.DataArray)
            {
                temp = detail.RefreshFlg;
                detail.RefreshFlg = true;
                if (this.ReceiveHeadLineCallBack != null)
                    this.ReceiveHeadLineCallBack(detail);
                detail.RefreshFlg = temp;
            }

            // 各ﾊﾟﾈﾙ情報更新
            DoRefreshCallBack();
        }
        #endregion
        #region DoRefreshCallBack
        /// <summary>
        /// 各ﾊﾟﾈﾙ情報更新コールバック
        /// </summary>
        private void DoRefreshCallBack()
        {
            // コールバックの発行
            if (this.RefreshCallBack != null)
                this.RefreshCallBack(DataArray);
        }
        #endregion

        #region CheckIppanNewsHidden
        /// <summary>
        /// 戦国記事の表示更新を判定します
        /// </summary>
        protected virtual Boolean CheckIppanNewsHidden(DNewsDetail detail, DateTime dt)
        {
            // Never hides an entry here. Overriding it changes both visibility in DoReverse and
            // the ColorTimer choice for refresh records in UpdateData.
            return false;
        }
        #endregion

        #region SortData
        /// <summary>
        /// ニュース詳細をソートします。
        /// </summary>
        protected virtual void SortData(ArrayList array)
        {
            // Sorts the given list newest ReceiveDate first, then sets Row to each entry's 1-based
            // position. Without a DNewsRequestContext the list is left unchanged.
            DNewsRequestContext reqDetail;

            //  リクエストデータがない場合は検索しない
            //  キャストし失敗したら検索しない
            if (this.RequestContext == null) return;
            if (this.RequestContext is DNewsRequestContext)
                reqDetail = (DNewsRequestContext)this.RequestContext;
            else
                return;

            // ソート
            try
            {
                array.Sort(new DNewsDetailSort(reqDetail.SearchCode));

                // Row numbering sits inside the try, so an ArgumentException from Sort also skips
                // renumbering.
                int index = 0;
                // 行番号の付与
                foreach (DNewsDetail detail in array)
                {
                    index++;
                    detail.Row = index;
                }
            }
            catch (ArgumentException ae)
            {
            }
        }
        #endregion

        #region DNewsDetailSort
        /// <summary>
        /// Orders entries by ReceiveDate descending; anything that is not a DNewsDetail compares as
        /// equal.
        /// </summary>
        public sealed class DNewsDetailSort : IComparer
        {
            private readonly string mSearchCode;
            public string SearchCode { get { return this.mSearchCode; } }

            public DNewsDetailSort(string searchCode)
            {
                this.mSearchCode = searchCode;
            }

            int IComparer.Compare(object x, object y)
            {
                // 入力チェック
                if ((!(x is DNewsModel.DNewsDetail)) ||
                    (!(y is DNewsModel.DNewsDetail)))
                    return 0;

                DNewsModel.DNewsDetail newsA = (DNewsModel.DNewsDetail)x;
                DNewsModel.DNewsDetail newsB = (DNewsModel.DNewsDetail)y;

                // その他は全ニュースとみなす受信日時
                if (newsA.ReceiveDate == newsB.ReceiveDate) return 0;
                if (newsA.ReceiveDate < newsB.ReceiveDate) return 1;
                return -1;
            }
        }
        #endregion

        #region OnReverseTimer
        /// <summary>
        /// 逆転時間の経過
        /// </summary>
        /// <param name="TimerInterval">経過時間(ｍｓ)</param>
        protected override void OnReverseTimer(double TimerInterval)
        {
            //ﾘﾌﾚｯｼｭ受信中はﾘﾌﾚｯｼｭ問い合わせを行う。
            if (this.mRefreshReceiving)
                RefreshCheck(TimerInterval);

            // 逆転時間の経過
            DoReverse(TimerInterval);
        }
        #endregion
        #region DoReverse
        /// <summary>
        /// 逆転時間の経過
        /// </summary>
        /// <param name="TimerInterval">経過時間(ｍｓ)</param>
        private void DoReverse(double TimerInterval)
        {
            // Hidden entries get HIDDEN and Row 0 and take no row number, so visible rows stay
            // numbered 1, 2, 3 with no gaps. RefreshCheck runs first in the same tick, so when it
            // ends the refresh phase this pass can already issue callbacks.
            Int32 row = 0;

            foreach (DNewsDetail detail in this.DataArray)
            {
                // 定時実施ﾆｭｰｽは表示更新しない（不可視のみ）
                if (CheckIppanNewsHidden(detail, DSystemStatus.Instance.DGToday))
                {
                    detail.Status = DNewsDetail.STATUS.HIDDEN;
                    detail.Row = 0;
                }
                else
                {
                    // A positive ColorTimer keeps the entry in UPDATE.
                    if (detail.ColorTimer > 0)
                        detail.Status = DNewsDetail.STATUS.UPDATE;
                    Boolean flgReverse = false;

                    // ﾊﾟﾈﾙ表示位置の修正
                    row++;
                    // A changed Row, or a countdown reaching zero, sets flgReverse. During the
                    // refresh phase that change is not reported, and later ticks do not flag it
                    // again.
                    if (detail.Row != row) { detail.Row = row; flgReverse = true; }

                    // 定時以外は表示更新する
                    if (detail.Status != DNewsDetail.STATUS.HIDDEN &&
                        detail.ColorTimer > 0)
                    {
                        // Example: ColorTimer 120 with 50 ms ticks goes to 70, then 20, then -30.
                        // The -30 is clamped to 0 and switches the entry to SILENCE on the third
                        // tick.
                        detail.ColorTimer -= TimerInterval;
                        if (detail.ColorTimer <= 0)
                        {
                            detail.ColorTimer = 0;
                            detail.Status = DNewsDetail.STATUS.SILENCE;
                            flgReverse = true;
                        }
                    }
                    // ﾘﾌﾚｯｼｭ中はｺｰﾙﾊﾞｯｸが呼ばれないようにする。
                    if (flgReverse && this.ReverseCallBack != null && !this.mRefreshReceiving)
                        this.ReverseCallBack(detail);
                }
            }
        }
        #endregion

        #region RefreshCheck

        /// <summary>
        /// Adds each tick's interval while the refresh phase lasts. Once the sum exceeds
        /// REFRESH_WAIT_TIMER (50, in TimerInterval's unit) the phase ends and Refresh runs.
        /// Example: 20 ms ticks reach 20, 40, then 60, so the third tick ends it, unless a refresh
        /// record resets the sum to 0 in between.
        /// </summary>
        private void RefreshCheck(double TimerInterval)
        {
            this.mRefreshWaitTimer += TimerInterval;
            if (this.mRefreshWaitTimer > REFRESH_WAIT_TIMER)
            {
                this.mRefreshReceiving = false;
                this.mRefreshWaitTimer = 0;
                Refresh();
            }
        }
        #endregion
    }
    #endregion
}
