/*
 * Maintains the inner-factor rows of one subscription. Each real-time delivery is buffered record
 * by record and merged into an in-memory list keyed by stock code, contract month, price type and
 * statistics time. It is written to the chart database when that is enabled and handed to
 * InnerFactorCallBack. Calls run ReceiveBroadCastDataStart to open the connection and transaction,
 * then ReceiveData per record, then ReceiveBroadCastDataEnd to insert, delete, commit, close and
 * report. RefreshData reports the whole in-memory list instead. All database helpers share mConn,
 * mTrans and mMdbFailed, and one OleDb failure rolls back the transaction and blocks later writes.
 */
using System;
using System.Data.OleDb;
using System.Collections;

namespace Dorriren.Core
{
    public class DChartInnerFactorModel : DModel
    {
        /// <summary>
        /// Copied from the request in the constructor. They stay null when the request is of
        /// another type.
        /// </summary>
        private string mStockCode;
        /// <summary>
        /// Kept as text and parsed base 10 for each callback, so null becomes 0 and a non-numeric
        /// value makes Convert.ToInt32 throw FormatException.
        /// </summary>
        private string mContractMonth;

        /// <summary>
        /// The latest copy of every row that is not deleted is kept here across deliveries. RefreshData replays
        /// this whole list, while mSendBuffer holds only the current delivery.
        /// </summary>
        private ArrayList mInnerFactorDetails = new ArrayList();
        /// <summary>
        /// Non-deleted records of the current delivery, in arrival order and with repeats kept. The
        /// insert pass and the callback both use it, and it is cleared at the end of the delivery.
        /// </summary>
        private ArrayList mSendBuffer = new ArrayList();
        /// <summary>
        /// Records of the current delivery whose delete sign was set. Only the database delete pass
        /// uses them.
        /// </summary>
        private ArrayList mDeleteBuffer = new ArrayList();

        /// <summary>
        /// Returns the model's own list, so changes made by a caller alter what later RefreshData
        /// calls report.
        /// </summary>
        public ArrayList InnerFactorDetails
        {
            get { return mInnerFactorDetails; }
        }

        /// <summary>
        /// 建玉残情報オブジェクト
        /// </summary>
        public sealed class DInnerFactorDetail
        {
            // 銘柄記号
            private readonly string mStockCode;

            // 統計日
            private readonly long mOccurDate;

            // 統計時刻
            private readonly long mOccurTime;

            // データ日
            private readonly long mDataDate;

            // データ時刻
            private readonly long mDataTime;

            // 売買高
            private readonly double mMatchVolume;

            // 取組高
            private readonly double mTrendItems;

            // 自己売
            private readonly double mSelfSale;

            // 自己買
            private readonly double mSelfBuy;

            // 委託売
            private readonly double mStoreSale;

            // 委託買
            private readonly double mStoreBuy;

            // データ削除サイン
            private readonly bool mDeleteFlag;

            // データ更新日時
            private readonly DateTime mUpdateTime;

            // リフレッシュフラグ
            private readonly bool mRefreshFlg;

            /// <summary>
            /// All fields are readonly and set only by the constructor, so a detail never changes.
            /// It holds the record values except contract month and price type.
            /// </summary>
            public string StockCode
            {
                get { return mStockCode;}
            }

            public long OccurDate
            {
                get { return mOccurDate;}
            }

            public long OccurTime
            {
                get { return mOccurTime;}
            }

            public long DataDate
            {
                get { return mDataDate;}
            }

            public long DataTime
            {
                get { return mDataTime;}
            }

            public double MatchVolume
            {
                get { return mMatchVolume;}
            }

            public double TrendItems
            {
                get { return mTrendItems;}
            }

            public double SelfSale
            {
                get { return mSelfSale;}
            }

            public double SelfBuy
            {
                get { return mSelfBuy;}
            }

            public double StoreSale
            {
                get { return mStoreSale;}
            }

            public double StoreBuy
            {
                get { return mStoreBuy;}
            }

            public bool DeleteFlag
            {
                get { return mDeleteFlag;}
            }

            public DateTime UpdateTime
            {
                get { return mUpdateTime;}
            }

            public bool RefreshFlg
            {
                get { return mRefreshFlg;}
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="stockcode">銘柄記号</param>
            /// <param name="occurdate">統計日</param>
            /// <param name="occurtime">統計時刻</param>
            /// <param name="datadate">データ日付</param>
            /// <param name="datatime">データ時刻</param>
            /// <param name="matchvolume">売買高</param>
            /// <param name="trenditems">取組高</param>
            /// <param name="selfsale">自己売</param>
            /// <param name="selfbuy">自己買</param>
            /// <param name="storesale">委託売</param>
            /// <param name="storebuy">委託買</param>
            /// <param name="deleteflg">データ削除サイン</param>
            /// <param name="updateTime">データ更新日時</param>
            /// <param name="refreshFlg">リフレッシュフラグ</param>
            public DInnerFactorDetail(string stockcode,  long occurdate,  long occurtime,  long datadate,  long datatime,
                                      double matchvolume,  double trenditems,  double selfsale,
                                      double selfbuy,  double storesale,  double storebuy,  bool deleteflg,  DateTime updateTime,
                                      bool refreshFlg)
            {
                mStockCode = stockcode;
                mOccurDate = occurdate;
                mOccurTime = occurtime;
                mDataDate = datadate;
                mDataTime = datatime;
                mMatchVolume = matchvolume;
                mTrendItems = trenditems;
                mSelfSale = selfsale;
                mSelfBuy = selfbuy;
                mStoreSale = storesale;
                mStoreBuy = storebuy;
                mDeleteFlag = deleteflg;
                mUpdateTime = updateTime;
                mRefreshFlg = refreshFlg;
            }
        }


        /// <summary>
        /// Set only between ReceiveBroadCastDataStart and ReceiveBroadCastDataEnd when the chart
        /// database is enabled, and null otherwise. A null connection makes the end step skip all
        /// database work.
        /// </summary>
        private OleDbConnection mConn = null;

        /// <summary>
        /// One transaction per delivery, so a failure can undo every write of that delivery. It is
        /// null once a failure has been recorded.
        /// </summary>
        private OleDbTransaction mTrans = null;

        /// <summary>
        /// Set by the first OleDbException in any write helper and never cleared by this class.
        /// Later deliveries therefore skip BeginTransaction and Commit, and every insert, update
        /// and delete returns false.
        /// </summary>
        private bool mMdbFailed = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="req">ダウンロード要求情報のデータオブジェクトクラス</param>
        public DChartInnerFactorModel(DRequestContext req)
            : base(req)
        {
            // Other request types leave the stock code and contract month unset.
            if (req is DChartInnerFactorRequestContext)
            {
                DChartInnerFactorRequestContext _req = (DChartInnerFactorRequestContext)req;

                this.mStockCode = _req.StockCode;
                this.mContractMonth = _req.ContractMonth;
            }
        }

        /// <summary>
        /// リアル配信が始まる前際の処理を行う
        /// </summary>
        public override void ReceiveBroadCastDataStart()
        {
            // Starting empty means each delivery writes and reports only its own records.
            mSendBuffer.Clear();
            mDeleteBuffer.Clear();

            if (DSystemStatus.Instance.IsChartMDB == true)
            {
                mConn = DSystemStatus.Instance.ADOConnectChartMDB();

                // After a recorded failure the connection is still obtained, but no transaction is
                // begun and the write helpers return false without running.
                if (mMdbFailed == false)
                    mTrans = mConn.BeginTransaction();
                else
                    mTrans = null;
            }
            else
            {
                // With the chart database disabled, the null connection makes
                // ReceiveBroadCastDataEnd skip writing and committing.
                mConn = null;
                mTrans = null;
            }
        }

        /// <summary>
        /// リアル配信を受信時の処理を行う
        /// </summary>
        /// <param name="data">リアル配信DATA</param>
        /// <returns> リアル配信要求を終了する場合は、true,他の場合は、falseを返す</returns>
        protected override bool ReceiveData(DData data)
        {
            // Any DChartInnerFactorData counts as handled and returns true, whatever it contains.
            // Other DData types return false.
            if (data is DChartInnerFactorData)
            {
                // An empty-refresh placeholder from the creator touches neither the list nor the
                // buffers.
                if (((DChartInnerFactorData)data).DataFlag == false)
                    return true;

                // The object that is stored and buffered is the result of Clone, not the incoming
                // instance.
                DChartInnerFactorData requestData = (DChartInnerFactorData)data.Clone();

                if (requestData.DeleteFlag == false)
                {

                    DChartInnerFactorModel.DInnerFactorDetail InnerFactorDetail = new DChartInnerFactorModel.DInnerFactorDetail(
                        requestData.StockCode, 
                        requestData.OccurDate, 
                        requestData.OccurTime, 
                        requestData.DataDate,
                        requestData.DataTime,
                        requestData.MatchVolume,
                        requestData.TrendItems,
                        requestData.SelfSale, 
                        requestData.SelfBuy, 
                        requestData.StoreSale, 
                        requestData.StoreBuy, 
                        requestData.DeleteFlag, 
                        requestData.UpdateTime,
                        requestData.RefreshFlg);
                    
                    // Removing the old row first keeps at most one entry per key in
                    // mInnerFactorDetails, so two arrivals with the same key leave only the
                    // second. mSendBuffer keeps both. The database therefore sees the first as an
                    // insert and the second as an update, because the select in INSERT runs inside
                    // the same transaction.
                    RemoveInnerFactorDetail(requestData);
                    mInnerFactorDetails.Add(requestData);
                    mSendBuffer.Add(requestData);
                }
                else
                {
                    // A delete-flagged record removes any stored row with the same key and is
                    // queued for the database. It is never added to the list or reported to the
                    // callback.
                    RemoveInnerFactorDetail(requestData);
                    mDeleteBuffer.Add(requestData);
                }
                return true;
            }
            return false;
        }

        // Removes rows with the same code, contract month, price type and statistics time.
        private void RemoveInnerFactorDetail(DChartInnerFactorData data)
        {
            // Walks backwards so that RemoveAt does not shift an unvisited element into the
            // current index.
            for (int i = mInnerFactorDetails.Count - 1; i >= 0; i--)
            {
                DChartInnerFactorData item = (DChartInnerFactorData)mInnerFactorDetails[i];
                // object.Equals compares the boxed long and enum values by value and strings by
                // exact text. Data date, data time and the volumes take no part in the key.
                if (object.Equals(item.StockCode, data.StockCode)
                    && object.Equals(item.ContractMonth, data.ContractMonth)
                    && object.Equals(item.FourPriceType, data.FourPriceType)
                    && object.Equals(item.OccurDate, data.OccurDate)
                    && object.Equals(item.OccurTime, data.OccurTime))
                    mInnerFactorDetails.RemoveAt(i);
            }
        }

        /// <summary>
        /// リアル配信が終了した時の処理を行う
        /// </summary>
        public override void ReceiveBroadCastDataEnd()
        {
            // Inserts run before deletes. A key that is both added and deleted in one delivery
            // therefore ends up absent from the table, whatever the arrival order.
            if (mConn != null)
            {
                if (DSystemStatus.Instance.IsChartMDB == true)
                {
                    InsertMDB(mSendBuffer);
                    DeleteMDB(mDeleteBuffer);
                }
            }

            if (mConn != null)
            {
                // After a failure the failing helper has already rolled the transaction back, so
                // only a delivery without failure commits. The connection is closed either way and
                // nulled, so the next delivery obtains a new one.
                if (mMdbFailed == false)
                    mTrans.Commit();
                mConn.Close();
                mConn = null;
            }

            // The callback receives mSendBuffer itself, which is cleared right after it returns,
            // so a callback that keeps the rows must copy them. After a database failure the
            // callback still runs with the same rows.
            if(mInnerFactorCallBack != null)
                mInnerFactorCallBack(Convert.ToInt32(mContractMonth, 10), mSendBuffer);

            mSendBuffer.Clear();
            mDeleteBuffer.Clear();
        }

        /// <summary>
        /// リフレッシュ時の処理を行う
        /// </summary>
        protected override void RefreshData()
        {
            // Reports every stored non-deleted row, including rows from earlier deliveries, by
            // passing the live list rather than a copy.
            if (mInnerFactorCallBack != null)
                mInnerFactorCallBack(Convert.ToInt32(mContractMonth, 10), mInnerFactorDetails);
        }

        /// <summary>
        /// リバーステイマー割り込み時の処理
        /// </summary>
        protected override void OnReverseTimer(double TimerInterval)
        {
            // Forwards the timer interval with this model as sender when a handler is set.
            if (OnReverseTimerCallBack != null)
                OnReverseTimerCallBack(this, TimerInterval);
        }

        /// <summary>
        /// データベースを追加する
        /// </summary>
        /// <param name="insertBuffer">追加用配列リスト</param>
        private void InsertMDB(ArrayList insertBuffer)
        {
            // Stops at the first failed write, since after a rollback every later helper would
            // return false anyway.
            foreach (DChartInnerFactorData data in insertBuffer)
            {
                if (INSERT(data) == false)
                    break;
            }
        }

        /// <summary>
        /// データベースを削除する
        /// </summary>
        /// <param name="deleteBuffer">削除用配列リスト</param>
        private void DeleteMDB(ArrayList deleteBuffer)
        {
            // If the insert pass has failed, the first DELETE returns false at once and the loop
            // ends.
            foreach (DChartInnerFactorData data in deleteBuffer)
            {
                if (DELETE(data) == false)
                    break;
            }
        }

        /// <summary>
        /// データベースを追加する
        /// </summary>
        /// <param name="data">情報データ</param>
        /// <returns>更新に成功するとtrue,そうでない場合、falseを返す</returns>
        private bool INSERT(DChartInnerFactorData data)
        {
            string command;
            // Looks for a live row with the same key. The stock code is the only positional
            // parameter, the other key values are formatted into the text, and the statistics date
            // and time are merged into one occur_time value. A found row is updated and otherwise
            // a new row is inserted, so a key whose only rows have delete_flag 1 takes the insert
            // path.
            command = "Select stock_code, contract_month, four_price_type, occur_time from INNER_FACTOR "
                + "Where stock_code = ?"
                + " AND contract_month = "
                + data.ContractMonth.ToString()
                + " AND four_price_type = '"
                + DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType)
                + "' AND occur_time = CDate('"
                + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime), "yyyy/MM/dd HH:mm:ss")
                + "') "
                + "AND delete_flag <> 1 ";

            if (SelectMDBData(command, data.StockCode))
            {
                return UPDATE(data);
            }
            else
            {
                return InsertMDBData(data);
            }
        }

        /// <summary>
        /// データベースを更新する
        /// </summary>
        /// <param name="data">情報データ</param>
        /// <returns>更新に成功するとtrue,そうでない場合、falseを返す</returns>
        private bool UPDATE(DChartInnerFactorData data)
        {
            string command;
            // Casting each double to long drops the fraction toward zero, so 1234.9 is written as
            // 1234. TrendItems goes to the trade_items column and DeleteFlag becomes 0 or 1.
            // Unlike the select in INSERT, this WHERE clause ignores delete_flag, so every row
            // with the key is overwritten.
            command = "Update INNER_FACTOR set "
                + "match_volume = " + ((long)data.MatchVolume).ToString()
                + ", trade_items = " + ((long)data.TrendItems).ToString()
                + ", self_sale = " + ((long)data.SelfSale).ToString()
                + ", self_buy = " + ((long)data.SelfBuy).ToString()
                + ", store_sale = " + ((long)data.StoreSale).ToString()
                + ", store_buy = " + ((long)data.StoreBuy).ToString()
                + ", delete_flag = " + Convert.ToInt16(data.DeleteFlag)
                + ", update_time = CDate('"
                + DFormatDateTime.ToString(data.UpdateTime, "yyyy/MM/dd HH:mm:ss")
                + "'), data_time = CDate('"
                + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.DataDate, data.DataTime), "yyyy/MM/dd HH:mm:ss")
                + "') "
                + "Where stock_code = ?"
                + " AND contract_month = "
                + data.ContractMonth.ToString()
                + " AND four_price_type = '"
                + DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType)
                + "' AND occur_time = CDate('"
                + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime), "yyyy/MM/dd HH:mm:ss")
                + "') ";

            return UpdateMDBData(command, data.StockCode);
        }

        /// <summary>
        /// データベースを削除する
        /// </summary>
        /// <param name="data">情報データ</param>
        /// <returns>削除に成功するとtrue,そうでない場合、falseを返す</returns>
        private bool DELETE(DChartInnerFactorData data)
        {
            string command;
            // Removes every row with the key, whatever its delete_flag.
            command = "Delete from INNER_FACTOR "
                + "Where stock_code = ?"
                + " AND contract_month = "
                + data.ContractMonth.ToString()
                + " AND four_price_type = '"
                + DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType)
                + "' AND occur_time = CDate('"
                + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime), "yyyy/MM/dd HH:mm:ss")
                + "') ";

            return DeleteMDBData(command, data.StockCode);
        }

        //	データベースからデータを取得する
        private bool SelectMDBData(string command, string stockCode)
        {
            // Returns true when the query yields at least one row. IndexOutOfRangeException and
            // InvalidOperationException are treated as no row, and an OleDbException is not caught
            // here and propagates to the caller.
            bool ret = false;
            try
            {
                OleDbCommand comm = mConn.CreateCommand();
                comm.CommandText = command;
                comm.Transaction = mTrans;
                // The single ? placeholder is bound by position to the stock code, and null is
                // sent as an empty string.
                comm.Parameters.AddWithValue("?", stockCode ?? "");
                OleDbDataReader reader = comm.ExecuteReader();
                if (!reader.Read())
                {
                    //入力データは存在しない
                }
                else
                {
                    //入力データは存在する
                    ret = true;
                }
                
                reader.Close();
                comm.Dispose();
            }
            catch (IndexOutOfRangeException)
            {
                //ただ単に対応するデータがないだけ
            }
            catch (InvalidOperationException)
            {
                //ただ単に対応するデータがないだけ
            }

            return ret;
        }

        //	データベースへデータを追加する
        private bool InsertMDBData( DChartInnerFactorData data)
        {
              string command;

              // The stock code is the only parameter. The other values follow the column list in
              // the same order, with volumes truncated to long and dates passed through CDate as
              // yyyy/MM/dd HH:mm:ss text.
              command = "Insert into INNER_FACTOR"
                  + " (stock_code, contract_month, four_price_type, occur_time, match_volume, trade_items, self_sale, self_buy, store_sale, store_buy, delete_flag, update_time, data_time)"
                  + " Values ("
                  + "?"
                  + ", " + data.ContractMonth
                  + ", '" + DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType) + "'"
                  + ", CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime), "yyyy/MM/dd HH:mm:ss") + "')"
                  + ", " + ((long)data.MatchVolume).ToString()
                  + ", " + ((long)data.TrendItems).ToString()
                  + ", " + ((long)data.SelfSale).ToString()
                  + ", " + ((long)data.SelfBuy).ToString()
                  + ", " + ((long)data.StoreSale).ToString()
                  + ", " + ((long)data.StoreBuy).ToString()
                  + ", " + Convert.ToInt16(data.DeleteFlag)
                  + ", CDate('" + DFormatDateTime.ToString(data.UpdateTime, "yyyy/MM/dd HH:mm:ss") + "')"
                  + ", CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.DataDate, data.DataTime), "yyyy/MM/dd HH:mm:ss") + "')"
                  + ")";
              return InsertMDBData(command, data.StockCode);
        }      
 
          //	データベースへデータを追加する
  		  private bool InsertMDBData(string command, string stockCode)
		  {                
		      // A failure earlier in this delivery or in a previous one turns every later write
		      // into an immediate false.
		      if(mMdbFailed == true)
		          return false;

              try
              {
                  OleDbCommand comm = mConn.CreateCommand();
                  comm.Transaction = mTrans;
                  comm.CommandText = command;
                  comm.Parameters.AddWithValue("?", stockCode ?? "");
                  comm.ExecuteNonQuery();
                  comm.Dispose();
              }
              catch (OleDbException)
              {
                  // Rolling back undoes every write of this delivery, including those that already
                  // succeeded. The flag then makes ReceiveBroadCastDataEnd skip Commit.
                  mTrans.Rollback();
                  mMdbFailed = true;
                  return false;
              }

              return true;
          }

          //	データベースへデータを変更する
          private bool UpdateMDBData(string command, string stockCode)
          {
              // Same failure handling as InsertMDBData.
              if (mMdbFailed == true)
                  return false;

              try
              {
                  OleDbCommand comm = mConn.CreateCommand();
                  comm.Transaction = mTrans;
                  comm.CommandText = command;
                  comm.Parameters.AddWithValue("?", stockCode ?? "");
                  comm.ExecuteNonQuery();
                  comm.Dispose();
              }
              catch (OleDbException)
              {
                  mTrans.Rollback();
                  mMdbFailed = true;
                  return false;
              }

              return true;
          }

          //	データベースからデータを削除する
          private bool DeleteMDBData(string command, string stockCode)
          {
              // Same failure handling as InsertMDBData.
              if (mMdbFailed == true)
                  return false;

              try
              {
                  OleDbCommand comm = mConn.CreateCommand();
                  comm.Transaction = mTrans;
                  comm.CommandText = command;
                  comm.Parameters.AddWithValue("?", stockCode ?? "");
                  comm.ExecuteNonQuery();
                  comm.Dispose();
              }
              catch (OleDbException)
              {
                  mTrans.Rollback();
                  mMdbFailed = true;
                  return false;
              }

              return true;
          }

        /// <summary>
        /// リアルデータ受信デリゲート
        /// </summary>
        /// <param name="InnerFactorDetails">受信データ</param>
        public delegate void InnerFactorDetailsDelegate(int contractMonth, ArrayList InnerFactorDetails);

        public delegate void OnReverseTimerDelegate(DModel model, double TimerInterval);

        /// <summary>
        /// Invoked with the parsed contract month and either the delivery's rows or the whole
        /// stored list.
        /// </summary>
        private InnerFactorDetailsDelegate mInnerFactorCallBack;

        public InnerFactorDetailsDelegate InnerFactorCallBack
        {
            get { return mInnerFactorCallBack; }
            set { mInnerFactorCallBack = value; }
        }

        private OnReverseTimerDelegate mOnReverseTimerCallBack;

        public OnReverseTimerDelegate OnReverseTimerCallBack
        {
            get { return mOnReverseTimerCallBack; }
            set { mOnReverseTimerCallBack = value; }
        }
    }
}
