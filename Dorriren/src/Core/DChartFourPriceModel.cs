/*
 * Receives broadcast four-price records (opening, highest, lowest and closing prices) that match
 * this model's request, keeps them in memory and passes them to a callback. For week and month
 * requests it also folds each record into a week or month bar using rows of the FOUR_PRICE table,
 * reached through OLE DB. ReceiveBroadCastData filters a batch and then calls
 * ReceiveBroadCastDataStart, which opens the connection and transaction, then ReceiveData for each
 * record, then ReceiveBroadCastDataEnd, which writes buffered rows, commits and closes. The
 * connection, the transaction, the per-batch buffers and the mMdbFailed flag are shared by these
 * calls. A failed write rolls back the transaction and sets mMdbFailed, so later writes and the
 * commit are skipped.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace Dorriren.Core
{
	/// <summary>
	/// ４本値データのModelクラスです。
	/// </summary>
	public class DChartFourPriceModel : DModel
	{
		#region デリゲート定義
		/// <summary>
		/// Signature of the data callback. It receives this model and either the records of the
		/// batch just finished or the full accumulated list on a refresh.
		/// </summary>
		public delegate void FourPriceDatasDelegate(DChartFourPriceModel model, ArrayList fourPriceDatas);
		/// <summary>
		/// Signature of the reverse-timer callback that OnReverseTimer forwards to, together with
		/// the interval it was given.
		/// </summary>
		public delegate void OnReverseTimerDelegate(DModel model, double TimerInterval);
		#endregion

		/// <summary>
		/// Returns the live list of every non-deleted record kept since construction or the last
		/// successful ReStartRequest. It is the list object itself, not a copy.
		/// </summary>
		public ArrayList FourPriceDatas
		{
			get
			{
				return mFourPriceDatas;
			}
		}

		#region コールバックプロパティ
		/// <summary>
		/// Receives each finished batch (mSendBuffer) and, on RefreshData, the whole list. A null
		/// value means no callback is made.
		/// </summary>
		public FourPriceDatasDelegate FourPriceCallBack{
			set {mFourPriceCallBack = value;}
			get	{return mFourPriceCallBack;}
		}
		/// <summary>
		/// Invoked from OnReverseTimer when set. A null value skips the call.
		/// </summary>
		public OnReverseTimerDelegate OnReverseTimerCallBack{
			set {mOnReverseTimerCallBack = value;}
			get	{return mOnReverseTimerCallBack;}
		}
		#endregion

		#region メンバ変数
		private FourPriceDatasDelegate mFourPriceCallBack = null;
		private OnReverseTimerDelegate mOnReverseTimerCallBack = null;
		/// <summary>
		/// Every non-deleted, processed record. The same objects are also added to mSendBuffer, so
		/// a later in-place merge changes both lists.
		/// </summary>
		private ArrayList mFourPriceDatas = new ArrayList();
		/// <summary>
		/// Non-deleted records of the current batch. They are written to the database and passed to
		/// the callback at the end of the batch, then cleared.
		/// </summary>
		private ArrayList mSendBuffer = new ArrayList();
		/// <summary>
		/// Records flagged for deletion in the current batch. They are used only to delete database
		/// rows and are never added to mFourPriceDatas.
		/// </summary>
		private ArrayList mDeleteBuffer = new ArrayList();
		/// <summary>
		/// Open only between ReceiveBroadCastDataStart and ReceiveBroadCastDataEnd, and null at
		/// other times. The SQL helpers rely on it being non-null.
		/// </summary>
		private OleDbConnection mConn = null;
		/// <summary>
		/// The transaction that every command in a batch is attached to. It is null when the
		/// database is not used or a previous failure set mMdbFailed.
		/// </summary>
		private OleDbTransaction mTrans = null;
		/// <summary>
		/// Set after any failed write, or when the chart database is not in use. Nothing in this
		/// class clears it, so once set, inserts, updates, deletes and the commit are skipped for
		/// all later batches.
		/// </summary>
		private bool mMdbFailed = false;
		/// <summary>
		/// Running count of matching records for one-shot requests. It is compared with a record's
		/// BodySize to detect that the full response has arrived, then reset to 0.
		/// </summary>
		private long mRecvSize = 0L;
		#endregion

		/// <summary>
		/// ４本値データリクエスト内容を指定してインスタンスを初期化します。
		/// </summary>
		/// <param name="req">４本値データリクエスト内容のインスタンス</param>
		public DChartFourPriceModel(DChartFourPriceRequestContext req) : base(req)
		{

		}
		
		/// <summary>
		/// Prepares a batch. It empties the per-batch buffers and, when the chart database is
		/// enabled, opens a fresh connection for the batch.
		/// </summary>
		public override void ReceiveBroadCastDataStart()
		{
			mSendBuffer.Clear();
			mDeleteBuffer.Clear();

			if(DSystemStatus.Instance.IsChartMDB)
			{
				mConn = DSystemStatus.Instance.ADOConnectChartMDB();
				// A transaction is begun only while no failure has been recorded. Otherwise mTrans
				// stays null, reads still run without a transaction, and the write helpers return
				// false at once because they test mMdbFailed.
				if(!mMdbFailed)
					mTrans = mConn.BeginTransaction();
				else
					mTrans = null;
			}
			else
			{
				// Without the chart database, marking the model as failed makes every write helper
				// return false immediately and keeps ReceiveBroadCastDataEnd from committing.
				mConn = null;
				mTrans = null;
				mMdbFailed = true;
			}
		}
		/// <summary>
		/// Routes one record. It returns false only for data that is not a DChartFourPriceData.
		/// Records with DataFlag off are treated as handled but dropped.
		/// </summary>
		protected override bool ReceiveData(DData data)
		{
			if(data is DChartFourPriceData)
			{
				// A record without DataFlag set is ignored. Returning true still reports it as
				// consumed.
				if(!((DChartFourPriceData)data).DataFlag)
					return true;

				// Works on a clone, so the merging and volume changes below do not alter the
				// object held in the broadcast buffer.
				DChartFourPriceData buf =  (DChartFourPriceData)data.Clone();
				if(buf.DeleteFlag == false)
				{
					// ４本値情報リクエスト取得
					DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
					// MDB接続できている場合、週、月足のチェックを行う
					if(req.FourPriceCheckMode && mConn != null)
						CheckWeekMonth(buf);
					// 日足の場合の処理
					CheckDay(buf);

					// リストに格納
					mFourPriceDatas.Add(buf);
					// The clone goes into both lists. For week and month requests it has already
					// been replaced by the merged bar. Week and month folding runs only when
					// FourPriceCheckMode is on and a connection is open. CheckDay then adjusts
					// volume for day requests.
					mSendBuffer.Add(buf);
				}
				else
					mDeleteBuffer.Add(buf);

				// Both the added and the deleted cases report the record as handled.
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// Finishes a batch. It writes buffered rows for day, week and month requests, commits and
		/// closes the connection, then hands the batch to the callback.
		/// </summary>
		public override void ReceiveBroadCastDataEnd()
		{
			// MDB接続できている場合、週、月足のｍｄｂ格納チェックを行う
			if(mConn != null && DSystemStatus.Instance.IsChartMDB)
			{
				// Only day, week and month requests persist rows. For other request types the
				// buffered records still reach the callback but are not stored.
				if(IsDayOver())
				{
					// Inserts or updates run before deletes, so a record deleted in the same batch
					// ends up removed. Each helper stops at its first failure.
					InsertMDB(mSendBuffer);
					DeleteMDB(mDeleteBuffer);
				}
			}
			// The connection is closed even after a failure. Clearing it to null makes later
			// CheckWeekMonth calls outside a batch skip database work.
			if(mConn != null)
			{
				// Commit only when no write failed. After a failure the helper has already rolled
				// the transaction back and mMdbFailed is true.
				if(!mMdbFailed)
					mTrans.Commit();
				mConn.Close();
				mConn=null;
			}
			//コールバックメソッドを呼び出す
			if(mFourPriceCallBack != null)
				mFourPriceCallBack(this, mSendBuffer);
			// トランザクションバッファクリア
			mSendBuffer.Clear();
			// Both buffers are emptied right after the callback returns. A callback that needs to
			// keep the batch list must copy it first.
			mDeleteBuffer.Clear();
		}

		#region リフレッシュ
		/// <summary>
		/// Resends the full accumulated list, not only the last batch, to the data callback.
		/// </summary>
		protected override void RefreshData()
		{
			//コールバックメソッドを呼び出す
			if(mFourPriceCallBack != null)
				mFourPriceCallBack(this, mFourPriceDatas);
		}
		#endregion

		#region リクエスト再開
		/// <summary>
		///リクエスト中であればリクエストを再開します。<br></br>
		///リストをクリアします。
		/// </summary>
		public void ReStartRequest()
		{
			// The lists are cleared only when a request had been sent and RequestStop reports
			// success. Otherwise nothing is cleared. mDeleteBuffer is left as it is.
			if (base.SendRequestFlag && RequestStop())
			{
				mFourPriceDatas.Clear();
				mSendBuffer.Clear();
			}
		}
		#endregion

		/// <summary>
		/// For day requests on NEAR or FAR contracts, copies TotalVolume into MatchVolume. For
		/// example, TotalVolume 800 makes MatchVolume 800. Every other request is left unchanged.
		/// </summary>
		private void CheckDay(DChartFourPriceData data)
		{	
			//日足以外の場合は処理を抜ける
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			// Compares the raw request string, so only the exact value "1-Day" passes.
			if(req.FourPriceType != "1-Day")
				return;
			if(req.ContractType != DConstChartParameter.CONTRACT_TYPE.NEAR &&
				req.ContractType != DConstChartParameter.CONTRACT_TYPE.FAR)
				return;

			//出来高をセットする
			data.MatchVolume = data.TotalVolume;
		}

		/// <summary>
		/// 時系列リバースタイマーイベントのOverRideメソッド。<br></br>
		/// このタイマーイベントでは、４本値リバースタイマーイベントを発生させます。
		/// </summary>
		/// <param name="TimerInterval">呼び出し間隔</param>
		protected override void OnReverseTimer(double TimerInterval)
		{	
			//コールバックメソッドを呼び出す
			if(OnReverseTimerCallBack != null)
				OnReverseTimerCallBack(this, TimerInterval);
		}
		#region 週、月足取得Module
		/// <summary>
		///メモリに格納したｍｄｂ格納データをデータベースに反映
		/// </summary>
		private void InsertMDB(ArrayList insertBuffer)
		{	
			//トランザクションバッファリング
			foreach(DChartFourPriceData tmpInsert in insertBuffer)
			{
				//ｍｄｂデータ格納
				if(!INSERT(tmpInsert))
					break;
			}
		}
		/// <summary>
		///メモリに格納したｍｄｂ削除データをデータベースに反映
		/// </summary>
		private void DeleteMDB(ArrayList deleteBuffer)
		{	
			//トランザクションバッファリング
			foreach(DChartFourPriceData tmpDelete in deleteBuffer)
			{
				//ｍｄｂデータ削除
				if(!DELETE(tmpDelete))
					break;
			}
		}
		/// <summary>
		///週、月数値の集計を行ってｍｄｂ格納を行う
		/// </summary>
		private void CheckWeekMonth(DChartFourPriceData data)
		{
			// Decides whether the record takes part in week or month folding, then runs the
			// folding sequence on it in place.
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			// For a DESIGNATE request with contract month "0" that is not a day request, the
			// record's own bar type decides. A record that maps to "1-Week" or "1-Month" is
			// processed. Any other request is judged by its own FourPriceType.
			if(req.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE && req.ContractMonth == "0" && req.FourPriceType != "1-Day")
			{
				// 指定限月、限月ｱｼ="0"、日足以外の場合は、データの足種別で判定
				if(DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType) != "1-Week" && DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType) != "1-Month")
					return;
			}
			else
			{
				if(req.FourPriceType != "1-Week" && req.FourPriceType != "1-Month")
					return;
			}

			// The order is fixed. First decide whether a stored bar exists to fold into, which
			// also fills lastWeekMonthData. Then write the "-L" helper row. Then merge into data.
			// Then delete stale helper rows.
			bool margeFlag = false;
			// An empty instance that the check helpers fill from the database. It is the merge
			// source when margeFlag is true.
			DChartFourPriceData lastWeekMonthData = new DChartFourPriceData();
			// 英語限月判定
			if(data.ContractMonthType == "E")
				margeFlag = CheckWeekMonth_Eng(data, lastWeekMonthData);
			else
				margeFlag = CheckWeekMonth_DB(data, lastWeekMonthData);

			// 週、月足ダミーデータ格納
			InsertDummyData(data);
			// 4本値折り込み処理
			MakeWeekMonthMargeData(margeFlag, data, lastWeekMonthData);

			// 週、月足ダミーデータ削除
			DeleteDummyData(data);
		}
		/// <summary>
		///4本値英語限月判定ModlleModule
		/// </summary>
		private bool CheckWeekMonth_Eng(DChartFourPriceData data, DChartFourPriceData lastWeekMonthData)
		{
			// Records of this contract-month type start with MatchVolume equal to TotalVolume
			// before any folding.
			data.MatchVolume = data.TotalVolume;
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			DChartFourPriceData nowWeekMonthData = new DChartFourPriceData();
			// True when a row of the request's own type exists at the period start and its data
			// time is earlier than this record's occur time.
			bool hasNowData = GetNowWeekMonthData(data,nowWeekMonthData);

			// When no "-L" row exists for the period, a found current-period row is inserted as
			// that "-L" row and used as the merge source. Without one there is nothing to fold, so
			// the result is false.
			if(GetLastWeekMonthData(data, lastWeekMonthData) == false)
			{
				if(hasNowData)
				{
					// Seeds the "-L" row from the current-period row so that later records of the
					// same period can find it.
					InsertLastWeekMonthData(nowWeekMonthData);
					lastWeekMonthData.Copy(nowWeekMonthData);
				}
				else
					return false;
			}
			else
			{
				// A stored "-L" row whose data time is at or after this record's occur time is
				// treated as already covering the record, so no merge is done.
				if(DChartCommon.Instance.LongLongToDateTime(lastWeekMonthData.DataDate, lastWeekMonthData.DataTime) >= 
					DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime))
					return false;
				// When a current-period row exists, it replaces the merge source, after its values
				// have been written into the "-L" row.
				if(hasNowData)
				{
					// 指定限月ダミーデータ作成
					DChartFourPriceData designateData = (DChartFourPriceData)nowWeekMonthData.Clone();
					// The clone keeps the current-period prices and volumes but takes the key
					// fields of the "-L" row, so UpdateDEDummyData's WHERE clause matches that
					// "-L" row.
					designateData.StockCode = lastWeekMonthData.StockCode;
					designateData.ContractMonth = lastWeekMonthData.ContractMonth;
					designateData.OccurDate = lastWeekMonthData.OccurDate;
					designateData.OccurTime = lastWeekMonthData.OccurTime;
					designateData.ContractMonthType = lastWeekMonthData.ContractMonthType;
					// ダミーデータ出力
					UpdateDEDummyData(designateData);

					// The later merge then uses the current-period row, not the stale "-L"
					// contents.
					lastWeekMonthData.Copy(nowWeekMonthData);
				}
			}

			// Reached only when a merge source was found or created.
			return true;
		}
		/// <summary>
		///4本値DB格納Module
		/// </summary>
		private bool CheckWeekMonth_DB(DChartFourPriceData data, DChartFourPriceData lastDEMonthData)
		{
			// Looks up a stored "-L" bar near the record's data time and reports whether its
			// period start equals the record's occur time. The row found is left in
			// lastDEMonthData.
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			// Start of every search window. Each query below looks ahead 32 days from this point.
			DateTime dataDate = DChartCommon.Instance.LongLongToDateTime(data.DataDate, data.DataTime);
			string command = "";
			// 指定限月、限月ｱｼ="0"、日足以外のいずれにも当てはまらない場合
			if(!(req.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE && req.ContractMonth == "0" && req.FourPriceType != "1-Day"))
			{
				// Outside the DESIGNATE, month "0", non-day case, the search reads "1-Day-L" rows
				// with occur_time greater than dataDate and at most 32 days later. They are
				// ordered by occur_time, and the first one is used.
				string fourPriceType = "1-Day-L";
				// ４本値の最新限月="0"、４本値足種別="1-Day"
				command = 	"Select " + 
					"stock_code, " +
					"contract_month, " +
					"four_price_type, " +
					"occur_time, " +
					"contract_type, " + 
					"opening_price, " +
					"highest_price, " +
					"lowest_price, " +
					"closing_price, " +
					"opening_flag, " +
					"highest_flag, " +
					"lowest_flag, " +
					"closing_flag, " +
					"volume, " +
					"total_volume, " +
					"delete_flag, " +
					"update_time, " +
					"data_time from FOUR_PRICE " +
					"Where stock_code = '" + EscapeSqlText(data.StockCode) + "' AND contract_month = 0 AND " +
					"four_price_type = '" + fourPriceType + "' AND occur_time > CDate('" + DFormatDateTime.ToString(dataDate,"yyyy/MM/dd HH:mm:ss") +"')" +
					" AND occur_time <= CDate('" + DFormatDateTime.ToString(dataDate.AddDays(32),"yyyy/MM/dd HH:mm:ss") + "') " +
					" AND contract_type = " + DChartCommon.Instance.GetContractType(data.ContractMonthType,req.ContractType) + 
					" AND delete_flag <> 1 " + 
					" Order By occur_time ";
			}
			else if(req.FourPriceType == "1-Week")
			{	
				// Week case: "1-Week-L" rows whose data_time lies from dataDate up to, but not
				// including, dataDate plus 32 days.
				string fourPriceType = "1-Week-L";
				// ４本値足種別 == "1-Week"
				command = 	"Select " + 
					"stock_code, " +
					"contract_month, " +
					"four_price_type, " +
					"occur_time, " +
					"contract_type, " + 
					"opening_price, " +
					"highest_price, " +
					"lowest_price, " +
					"closing_price, " +
					"opening_flag, " +
					"highest_flag, " +
					"lowest_flag, " +
					"closing_flag, " +
					"volume, " +
					"total_volume, " +
					"delete_flag, " +
					"update_time, " +
					"data_time from FOUR_PRICE " +
					"Where stock_code = '" + EscapeSqlText(data.StockCode) + "' AND contract_month = 0 AND " +
					"four_price_type = '" + fourPriceType + "' AND data_time >= CDate('" + DFormatDateTime.ToString(dataDate,"yyyy/MM/dd HH:mm:ss") +"')" +
					" AND data_time < CDate('" + DFormatDateTime.ToString(dataDate.AddDays(32),"yyyy/MM/dd HH:mm:ss") + "') " +
					" AND contract_type = " + DChartCommon.Instance.GetContractType(data.ContractMonthType,req.ContractType) + 
					" AND delete_flag <> 1 " + 
					" Order By occur_time ";
			}
			// 上記条件ともあてはまらない場合は月足条件をとる
			else
			{
				// Any other request in the DESIGNATE case falls here and is treated as a month
				// request, using "1-Month-L" rows in the same data_time window.
				string fourPriceType = "1-Month-L";
				// ４本値足種別で月足
				command = 	"Select " + 
					"stock_code, " +
					"contract_month, " +
					"four_price_type, " +
					"occur_time, " +
					"contract_type, " + 
					"opening_price, " +
					"highest_price, " +
					"lowest_price, " +
					"closing_price, " +
					"opening_flag, " +
					"highest_flag, " +
					"lowest_flag, " +
					"closing_flag, " +
					"volume, " +
					"total_volume, " +
					"delete_flag, " +
					"update_time, " +
					"data_time from FOUR_PRICE " +
					"Where stock_code = '" + EscapeSqlText(data.StockCode) + "' AND contract_month = 0 AND " +
					"four_price_type = '" + fourPriceType + "' AND data_time >= CDate('" + DFormatDateTime.ToString(dataDate,"yyyy/MM/dd HH:mm:ss") +"')" +
					" AND data_time < CDate('" + DFormatDateTime.ToString(dataDate.AddDays(32),"yyyy/MM/dd HH:mm:ss") + "') " +
					" AND contract_type = " + DChartCommon.Instance.GetContractType(data.ContractMonthType,req.ContractType) + 
					" AND delete_flag <> 1 " + 
					" Order By occur_time ";
			}		
			// 前回４本値月足本値取得
			if(SelectMDBData(command, lastDEMonthData))
			{
				//　対象４本値を取得
				DateTime lastWeekMonthtime = GetOccurTime_WeekMonth(lastDEMonthData);
				// A match needs equality to the second. For example, a found row dated Wednesday
				// 10:00 maps to Monday 10:00 of that week, so only a record occurring at Monday
				// 10:00 returns true.
				if(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime) == lastWeekMonthtime)
					return true;
			}
		
			// Also reached when no row was found or a read error was caught.
			return false;
		}

		/// <summary>
		///4本値折り込みModule
		/// </summary>
		private bool MakeWeekMonthMargeData(bool margeFlag, DChartFourPriceData data, DChartFourPriceData margeData)
		{	
			// Rewrites data as a week or month bar. Its occur time moves to the period start, its
			// type comes from the request, and when margeFlag is set its values are combined with
			// margeData.
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			// 最新データを作成
			DChartFourPriceData nextData = new DChartFourPriceData();
			// 最新データ作成
			nextData.Copy(data);

			// The occur date and time both come from GetOccurTime_WeekMonth. For example, a record
			// on a Thursday at 09:00 in a week request gets Monday's date, keeping 09:00.
			nextData.OccurDate                  = GetOccurTime_WeekMonth_Date(data);
			nextData.OccurTime                  = GetOccurTime_WeekMonth_Time(data);
			// The bar type comes from the request, not from the record, even when the DESIGNATE
			// check accepted the record by its own type.
			nextData.FourPriceType				= DChartCommon.Instance.GetFourPriceType(req.FourPriceType);
			// Without a merge, the bar's volume equals the record's total volume.
			nextData.MatchVolume				= nextData.TotalVolume;	

			// 折り込みの場合
			if(margeFlag)
			{
				//　建値
				if(DChartCommon.Instance.LongLongToDateTime(margeData.OccurDate, margeData.OccurTime) < 
					DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime))
				{
					// The opening price comes from whichever side started earlier. The stored bar
					// supplies it only when its occur time is before the record's.
					nextData.OpeningPrice = margeData.OpeningPrice;
					nextData.OpeningFlag = margeData.OpeningFlag;
				}
				//　高値
				if(margeData.HighestPrice > data.HighestPrice)
				{
					// Keeps the higher of the two highs, together with the matching flag. If both
					// are equal, the record's value stays.
					nextData.HighestPrice = margeData.HighestPrice;
					nextData.HighestFlag = margeData.HighestFlag;
				}
				//　安値
				if(margeData.LowestPrice < data.LowestPrice)
				{
					// Keeps the lower of the two lows, together with its flag. For example, a
					// stored low of 95 against a record low of 98 gives 95.
					nextData.LowestPrice = margeData.LowestPrice;
					nextData.LowestFlag = margeData.LowestFlag;
				}
				//　大引けで、時間最新のもの
				if(DChartCommon.Instance.LongLongToDateTime(margeData.DataDate, margeData.DataTime) >=
					DChartCommon.Instance.LongLongToDateTime(data.DataDate, data.DataTime))
				{
					// The closing price and data time come from the stored bar when its data time
					// is the same as or later than the record's, so the most recent close wins.
					nextData.ClosingPrice = margeData.ClosingPrice;
					nextData.ClosingFlag = margeData.ClosingFlag;
					nextData.DataDate = margeData.DataDate;
					nextData.DataTime = margeData.DataTime;
				}
				//　出来高
				if(DChartCommon.Instance.LongLongToDateTime(margeData.OccurDate, margeData.OccurTime) >= DChartCommon.Instance.LongLongToDateTime(nextData.OccurDate, nextData.OccurTime))
				{
					// Volumes change only when the stored bar's occur time is at or after the new
					// period start. Otherwise they stay equal to the record's TotalVolume.
					if(!(req.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE && req.ContractMonth == "0" && req.FourPriceType != "1-Day"))
					{
						// 全限月フラグがOFF
						nextData.MatchVolume = margeData.MatchVolume + data.TotalVolume;
						// Adds the record's volume to the stored bar's volume. For example, a
						// stored volume of 1200 plus a record total of 300 gives 1500 in both
						// fields.
						nextData.TotalVolume = margeData.MatchVolume + data.TotalVolume;
					}
					else
					{
						// 全限月フラグがON
						nextData.MatchVolume = margeData.TotalVolume;
						// In the DESIGNATE, month "0", non-day case, the stored total volume is
						// taken as it is, without adding the record's.
						nextData.TotalVolume = margeData.TotalVolume;
					}
				}
				//　更新時間
				if(margeData.UpdateTime < nextData.UpdateTime)
					nextData.UpdateTime = margeData.UpdateTime;
			}

			//　最新データへ
			data.Copy(nextData);
			// Copies the bar back into data in place. Because that object is already in
			// mFourPriceDatas and mSendBuffer, callbacks receive the merged bar. When merging, the
			// earlier UpdateTime is also kept. The method always returns true.
			return true;
		}

		/// <summary>
		///日足時刻取得Module
		/// </summary>
		private DateTime GetOccurTime_WeekMonth(DChartFourPriceData data)
		{
			// Maps a record's occur time to the start of its period, keeping the time of day.
			// "1-Week" steps back to Monday, and every other request type steps back to day 1 of
			// the month.
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			// ４本値時間を取得（対象範囲の日時は月曜日にする）
			DateTime occurTIme = DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime);
			int dayOfWeek = 0;
			// 週足
			if(req.FourPriceType == "1-Week")
			{
				// DayOfWeek counts Sunday as 0. Sunday becomes 6 and every other day drops by one,
				// giving the number of days since Monday. For example, Wednesday (3) steps back 2
				// days and Sunday steps back 6 days.
				dayOfWeek = (int)occurTIme.DayOfWeek;
				if(dayOfWeek == 0)
					dayOfWeek = 6;
				else
					dayOfWeek--;
			}
			// 月足
			else
				dayOfWeek = occurTIme.Day - 1;

			// 指定時間
			return occurTIme.AddDays(-1 * dayOfWeek);
		}
		/// <summary>
		///日足時刻日付取得Module
		/// </summary>
		private long GetOccurTime_WeekMonth_Date(DChartFourPriceData data)
		{	
			DateTime occurTime = GetOccurTime_WeekMonth(data);
			// Packs the period-start date as a yyyymmdd number. For example, month 3, day 7 ends
			// in 0307.
			return (long)(occurTime.Year  * 10000 + occurTime.Month * 100 + occurTime.Day);
		}

		/// <summary>
		///日足時刻日付取得Module
		/// </summary>
		private long GetOccurTime_WeekMonth_Time(DChartFourPriceData data)
		{	
			DateTime occurTime = GetOccurTime_WeekMonth(data);
			// Packs the time of day as hhmmss. For example, 9:05:30 becomes 90530.
			return (long)(occurTime.Hour  * 10000 + occurTime.Minute * 100 + occurTime.Second);
		}

		/// <summary>
		///週足本値取得Module
		/// </summary>
		private bool GetNowWeekMonthData(DChartFourPriceData data, DChartFourPriceData weekMonthData)
		{
			// Reads the row of the request's own type, stock, contract month and contract type
			// that sits at the record's period start.
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			// ４本値時間を取得（対象範囲の日時は月曜日にする）
			DateTime occurTIme = GetOccurTime_WeekMonth(data);
			// 最新データを条件に、対象となる４本値週足時間の本値情報を取得するＳＱＬ文
			string command = "Select " + 
				"stock_code, " +
				"contract_month, " +
				"four_price_type, " +
				"occur_time, " +
				"contract_type, " + 
				"opening_price, " +
				"highest_price, " +
				"lowest_price, " +
				"closing_price, " +
				"opening_flag, " +
				"highest_flag, " +
				"lowest_flag, " +
				"closing_flag, " +
				"volume, " +
				"total_volume, " +
				"delete_flag, " +
				"update_time, " +
				"data_time from FOUR_PRICE " +
				"Where stock_code = '" + EscapeSqlText(req.StockCode) + "' AND contract_month = " +
				ToSqlNumberText(req.ContractMonth) + " AND four_price_type = '" + EscapeSqlText(req.FourPriceType) +
				"' AND occur_time = CDate('" + DFormatDateTime.ToString(occurTIme,"yyyy/MM/dd HH:mm:ss") +
				"') AND contract_type = " + DChartCommon.Instance.GetContractType(req.ContractType) + " AND delete_flag <> 1 " +
				" Order By occur_time ";

			// 取得
			if(SelectMDBData(command, weekMonthData))
			{
				// The row's data time is compared with the record's occur time to see whether the
				// stored bar predates this record.
				DateTime weserekData = DChartCommon.Instance.LongLongToDateTime(weekMonthData.DataDate, weekMonthData.DataTime);
				DateTime setData = DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime);

				// A row whose data time is at or after the record's occur time counts as not
				// found.
				if(weserekData < setData)
					return true;
			}	

			return false;
		}

		/// <summary>
		///前回データ（限月ｱｼ、連限）取得Module
		/// </summary>
		private bool GetLastWeekMonthData(DChartFourPriceData data, DChartFourPriceData lastWeekMonthData)
		{
			// Reads the "-L" helper row (contract month 0, request type plus "-L") at the record's
			// period start, filling lastWeekMonthData when it is found.
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			// ４本値時間を取得（対象範囲の日時は月曜日にする）
			DateTime occurTIme = GetOccurTime_WeekMonth(data);
			// 最新データを条件に、対象となる４本値週足時間の本値情報を取得するＳＱＬ文
			// 限月="0"、４本値足種別="1-Day"
			string command = "Select " + 
				"stock_code, " +
				"contract_month, " +
				"four_price_type, " +
				"occur_time, " +
				"contract_type, " + 
				"opening_price, " +
				"highest_price, " +
				"lowest_price, " +
				"closing_price, " +
				"opening_flag, " +
				"highest_flag, " +
				"lowest_flag, " +
				"closing_flag, " +
				"volume, " +
				"total_volume, " +
				"delete_flag, " +
				"update_time, " +
				"data_time from FOUR_PRICE " +
				"Where stock_code = '" + EscapeSqlText(req.StockCode) + "' AND contract_month = 0 AND " +
				"four_price_type = '" + EscapeSqlText(req.FourPriceType) + "-L" + "' AND occur_time = CDate('" + DFormatDateTime.ToString(occurTIme,"yyyy/MM/dd HH:mm:ss") +"')" +
				" AND contract_type = " + DChartCommon.Instance.GetContractType(req.ContractType) + 
				" AND delete_flag <> 1 "+ 
				" Order By occur_time ";

			return SelectMDBData(command, lastWeekMonthData);	
		}

		/// <summary>
		///ｍｄｂ OLEDB接続Module
		/// </summary>
		private bool SelectMDBData(string command, DChartFourPriceData data)
		{
			// Reads the first row returned by the query into data. A null data turns the call into
			// an existence check. The result is true only when a row was read.
			bool ret = false;

			try
			{
				// Requires an open connection. The callers run only after a non-null mConn has
				// been checked, either in ReceiveData or in ReceiveBroadCastDataEnd.
				OleDbCommand selectCommand = mConn.CreateCommand();
				selectCommand.CommandText = command;
				// mTrans may be null after an earlier failure. The select then runs outside any
				// transaction.
				selectCommand.Transaction = mTrans;

				OleDbDataReader reader = selectCommand.ExecuteReader();
				int idx;
				// Only the first row is used. Any further rows from the query are ignored.
				if(reader.Read())
				{
					if(data != null)
					{
						// 銘柄コード
						idx = reader.GetOrdinal("stock_code");
						if(!reader.IsDBNull(idx))
							data.StockCode = reader.GetString(idx);
						// 限月
						idx = reader.GetOrdinal("contract_month");
						if(!reader.IsDBNull(idx))
							data.ContractMonth = reader.GetInt32(idx);
						// 4本値足種別
						idx = reader.GetOrdinal("four_price_type");
						if(!reader.IsDBNull(idx))
							data.FourPriceType = DChartCommon.Instance.GetFourPriceType(reader.GetString(idx));
						// 時刻
						idx = reader.GetOrdinal("occur_time");
						if(!reader.IsDBNull(idx))
						{
							DateTime DT = reader.GetDateTime(idx);
							// Splits the stored timestamp into the yyyymmdd and hhmmss numbers the
							// record type uses. For example, 14:30:05 gives an OccurTime of
							// 143005.
							data.OccurDate = (long)(DT.Year*10000 +	DT.Month*100 + DT.Day);
							data.OccurTime = (long)(DT.Hour*10000 + DT.Minute*100 + DT.Second);
						}
						// 限月タイプ
						idx = reader.GetOrdinal("contract_type");
						if(!reader.IsDBNull(idx))
							data.ContractMonthType = DChartCommon.Instance.GetContractType((int)reader.GetInt16(idx));
						// 開始値
						idx = reader.GetOrdinal("opening_price");
						if(!reader.IsDBNull(idx))
							data.OpeningPrice = reader.GetDouble(idx);
						// 高値
						idx = reader.GetOrdinal("highest_price");
						if(!reader.IsDBNull(idx))
							data.HighestPrice = reader.GetDouble(idx);
						// 安値値
						idx = reader.GetOrdinal("lowest_price");
						if(!reader.IsDBNull(idx))
							data.LowestPrice = reader.GetDouble(idx);
						// 終値
						idx = reader.GetOrdinal("closing_price");
						if(!reader.IsDBNull(idx))
							data.ClosingPrice = reader.GetDouble(idx);
						// 開始値フラグ
						idx = reader.GetOrdinal("opening_flag");
						if(!reader.IsDBNull(idx)) 
							data.OpeningFlag = reader.GetString(idx);
						// 高値フラグ
						idx = reader.GetOrdinal("highest_flag");
						if(!reader.IsDBNull(idx)) 
							data.HighestFlag = reader.GetString(idx);
						// 安値フラグ
						idx = reader.GetOrdinal("lowest_flag");
						if(!reader.IsDBNull(idx))
							data.LowestFlag  = reader.GetString(idx);
						// 終値フラグ
						idx = reader.GetOrdinal("closing_flag");
						if(!reader.IsDBNull(idx))
							data.ClosingFlag = reader.GetString(idx);
						// 出来高
						idx = reader.GetOrdinal("volume");
						// The volume column fills MatchVolume. total_volume fills TotalVolume
						// below.
						if(!reader.IsDBNull(idx)) 
							data.MatchVolume = reader.GetInt32(idx);
						// 出来高
						idx = reader.GetOrdinal("total_volume");
						if(!reader.IsDBNull(idx)) 
							data.TotalVolume = reader.GetInt32(idx);
						// 削除フラグ
						idx = reader.GetOrdinal("delete_flag");
						if(!reader.IsDBNull(idx)) 
							if(reader.GetInt16(idx) == 0)
							data.DeleteFlag = false;
						else
							data.DeleteFlag = true;
						// 更新時間
						idx = reader.GetOrdinal("update_time");
						if(!reader.IsDBNull(idx))
							data.UpdateTime = reader.GetDateTime(idx);
						// データ時間
						idx = reader.GetOrdinal("data_time");
						if(!reader.IsDBNull(idx)) 
						{
							DateTime DT = reader.GetDateTime(idx);
							data.DataDate = (long)(DT.Year*10000 +	DT.Month*100 + DT.Day);
							data.DataTime = (long)(DT.Hour*10000 + DT.Minute*100 + DT.Second);
						}
						ret = true;
					}
					else 
						ret = true;
				}
				// The reader and command are closed on the normal path. A missing column
				// (IndexOutOfRangeException) or an invalid reader or connection state
				// (InvalidOperationException) gives false. Other exceptions propagate.
				reader.Close();
				selectCommand.Dispose();
			}

			catch(IndexOutOfRangeException)
			{}
			catch(InvalidOperationException)
			{}

			return ret;
		}

		/// <summary>
		///ダミーデータ挿入Module
		/// </summary>
		private bool INSERT(DChartFourPriceData data)
		{
			// Writes a record as an upsert. If a matching non-deleted row exists it is updated,
			// otherwise a new row is inserted.
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			string command = "";
			// 国内、海外一部判定
			if(2 == DChartCommon.Instance.GetContractType(data.ContractMonthType, req.ContractType))
			{
				// 週、月、週折判定select
				// 国内
				command = "Select " + 
					"stock_code, " +
					"contract_month, " +
					"four_price_type, " +
					"occur_time, " +
					"contract_type from FOUR_PRICE " +
					"Where stock_code = '" + EscapeSqlText(data.StockCode) + "' AND contract_month = " + data.ContractMonth + " AND " +
					"four_price_type = '" + DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType) + "' AND occur_time = CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime),"yyyy/MM/dd HH:mm:ss") + "') " +
					"AND contract_type = " + DChartCommon.Instance.GetContractType(data.ContractMonthType, req.ContractType) + 
					" AND delete_flag <> 1 " ;
			}
			else
			{	
				// 国内
				// 週、月、週折判定selecｔ
				command = "Select " + 
					"stock_code, " +
					"contract_month, " +
					"four_price_type, " +
					"occur_time, " +
					"contract_type from FOUR_PRICE " +
					"Where stock_code = '" + EscapeSqlText(data.StockCode) + "' AND " +
					"four_price_type = '" + DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType) + "' AND occur_time = CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime),"yyyy/MM/dd HH:mm:ss") + "') " +
					"AND contract_type = " + DChartCommon.Instance.GetContractType(data.ContractMonthType, req.ContractType) + 
					" AND delete_flag <> 1 ";
			}
			// The select only tests for existence, so null is passed and nothing is read into
			// data.
			if(SelectMDBData(command, null))
				return UPDATE(data);
			else
				return InsertMDBData(data);
		}

		/// <summary>
		///削除データのｍｄｂ削除DELETE
		/// </summary>
		private bool DELETE(DChartFourPriceData data)
		{	
			// Deletes the row matching the record's stock, contract month, bar type, occur time
			// and contract type.
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			// 週折削除
			string command = "Delete from FOUR_PRICE " +
				"Where stock_code = '" + EscapeSqlText(data.StockCode) + "' AND contract_month = " + data.ContractMonth + " AND " +
				"four_price_type = '" + DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType) + "' AND occur_time = CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime),"yyyy/MM/dd HH:mm:ss") + "') " +
				"AND contract_type = " + DChartCommon.Instance.GetContractType(data.ContractMonthType, req.ContractType);

			// Returns false when the model has already failed or the delete fails.
			return DeleteMDBData(command);
		}

		/// <summary>
		///週折ダミーデータ削除DELETE
		/// </summary>
		private bool DeleteDummyData(DChartFourPriceData data)
		{	
			// Removes helper rows in three steps and stops at the first failure. The first step
			// removes rows at this occur time with a different contract month. The next two remove
			// the "-L" row and the "1-Day-L" row dated 63 days before this occur time.
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			string command = "";
			// 週折削除
			command = "Delete from FOUR_PRICE " +
				"Where stock_code = '" + EscapeSqlText(data.StockCode) + "' AND contract_month <> " + data.ContractMonth + " AND " +
				"four_price_type = '" + DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType) + "' AND occur_time = CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime),"yyyy/MM/dd HH:mm:ss") + "') " +
				"AND contract_type = " + DChartCommon.Instance.GetContractType(data.ContractMonthType, req.ContractType);
			// Rows for the same bar type and time but another contract month are removed, so only
			// this record's contract month remains for that period.
			if(DeleteMDBData(command) == false)
				return false;
			command = "Delete from FOUR_PRICE " +
				"Where stock_code = '" + EscapeSqlText(data.StockCode) + "' AND contract_month = 0" + " AND " +
				"four_price_type = '" + DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType) + "-L" + "' AND occur_time = CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime).AddDays(-63),"yyyy/MM/dd HH:mm:ss") + "') " +
				"AND contract_type = " + DChartCommon.Instance.GetContractType(data.ContractMonthType, req.ContractType);
			// Clears the "-L" helper row for the bar type from 63 days earlier.
			if(DeleteMDBData(command) == false)
				return false;

			//週折削除
			command = "Delete from FOUR_PRICE " +
				"Where stock_code = '" + EscapeSqlText(data.StockCode) + "' AND contract_month = 0 AND " +
				"four_price_type = '1-Day-L' AND occur_time = CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime).AddDays(-63),"yyyy/MM/dd HH:mm:ss") + "') " +
				"AND contract_type = " + DChartCommon.Instance.GetContractType(data.ContractMonthType, req.ContractType);
			// Clears the "1-Day-L" helper row from the same 63-day-earlier time.
			if(DeleteMDBData(command) == false)
				return false;

			// Reached only when all three deletes succeeded.
			return true;
		}

		/// <summary>
		///ダミーデータ挿入INSERT
		/// </summary>
		private bool InsertDummyData(DChartFourPriceData data)
		{
			// Keeps one "-L" helper row per period. It updates the row if one exists for this
			// occur time and the request's contract type, otherwise it inserts one.
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			// 限月"0"　あるかどうかSELECT
			string command = "Select " + 
				"stock_code, " +
				"contract_month, " +
				"four_price_type, " +
				"occur_time, " +
				"contract_type from FOUR_PRICE " +
				"Where stock_code = '" + EscapeSqlText(data.StockCode) + "' AND contract_month = 0" + " AND " +
				"four_price_type = '" + DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType) + "-L" + "' AND occur_time = CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime),"yyyy/MM/dd HH:mm:ss") + "') " +
				"AND contract_type = " + DChartCommon.Instance.GetContractType(req.ContractType) + 
				" AND delete_flag <> 1 " ;
			// 限月"0"完全データが存在する場合
			if(SelectMDBData(command, null))
				return UpdateDEDummyData(data);
			else
				return InsertLastWeekMonthData(data);
		}

		/// <summary>
		///ｍｄｂデータ挿入INSERT
		/// </summary>
		private bool InsertMDBData(DChartFourPriceData data)
		{
			// Inserts the record as a full row, keyed by its own contract month, bar type string
			// and the contract type derived from it.
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			// Dates are written through CDate with a yyyy/MM/dd HH:mm:ss string. Convert.ToInt16
			// turns DeleteFlag into 1 or 0.
			string command = "Insert into FOUR_PRICE " +
				"(stock_code, contract_month, four_price_type, occur_time, contract_type, opening_price, highest_price, lowest_price, closing_price, opening_flag, " +
				"highest_flag, lowest_flag, closing_flag, volume, total_volume, delete_flag, update_time, data_time ) " +
				"Values ('" + EscapeSqlText(data.StockCode) + "', " +
				data.ContractMonth + ", '" +
				DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType) + "', " +
				"CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime),"yyyy/MM/dd HH:mm:ss") + "'), " +
				DChartCommon.Instance.GetContractType(data.ContractMonthType, req.ContractType) + ", " +
				data.OpeningPrice + ", " +
				data.HighestPrice + ", " +
				data.LowestPrice + ", " +
				data.ClosingPrice + ", '" +
				EscapeSqlText(data.OpeningFlag) + "', '" +
				EscapeSqlText(data.HighestFlag) + "', '" +
				EscapeSqlText(data.LowestFlag) + "', '" +
				EscapeSqlText(data.ClosingFlag) + "', " +
				data.MatchVolume + ", " +
				data.TotalVolume + ", " +
				Convert.ToInt16(data.DeleteFlag) + ", CDate('" + DFormatDateTime.ToString(data.UpdateTime,"yyyy/MM/dd HH:mm:ss") + "'), " +
				"CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.DataDate, data.DataTime),"yyyy/MM/dd HH:mm:ss") + "') )";

			return InsertMDBData(command);
		}

		/// <summary>
		///週折月折ダミーデータ挿入INSERT
		/// </summary>
		private bool InsertLastWeekMonthData(DChartFourPriceData data)
		{
			// Inserts the record as a "-L" helper row. It forces contract month 0, appends "-L" to
			// the bar type, and takes the contract type only from the request.
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			string command = "Insert into FOUR_PRICE " +
				"(stock_code, contract_month, four_price_type, occur_time, contract_type, opening_price, highest_price, lowest_price, closing_price, opening_flag, " +
				"highest_flag, lowest_flag, closing_flag, volume, total_volume, delete_flag, update_time, data_time ) " +
				"Values ('" + EscapeSqlText(data.StockCode) + "', 0, '" +
				DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType) + "-L" + "', " +
				"CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime),"yyyy/MM/dd HH:mm:ss") + "'), " +
				DChartCommon.Instance.GetContractType(req.ContractType) + ", " +
				data.OpeningPrice + ", " +
				data.HighestPrice + ", " +
				data.LowestPrice + ", " +
				data.ClosingPrice + ", '" +
				EscapeSqlText(data.OpeningFlag) + "', '" +
				EscapeSqlText(data.HighestFlag) + "', '" +
				EscapeSqlText(data.LowestFlag) + "', '" +
				EscapeSqlText(data.ClosingFlag) + "', " +
				data.MatchVolume + ", " +
				data.TotalVolume + ", " +
				Convert.ToInt16(data.DeleteFlag).ToString() + ", CDate('" + DFormatDateTime.ToString(data.UpdateTime,"yyyy/MM/dd HH:mm:ss") + "'), " +
				"CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.DataDate, data.DataTime),"yyyy/MM/dd HH:mm:ss") + "') )";

			return InsertMDBData(command);
		}

		/// <summary>
		///ｍｄｂデータ挿入INSERT
		/// </summary>
		private bool InsertMDBData(string command)
		{
			// After any earlier failure, writes are refused without touching the connection.
			if(mMdbFailed)
				return false;
			try
			{
				OleDbCommand insertCommand = mConn.CreateCommand();
				insertCommand.Transaction = mTrans;
				insertCommand.CommandText = command;
				insertCommand.ExecuteNonQuery();
				insertCommand.Dispose();
			}
			catch(OleDbException)
			{
				//エラー発生時点で、ロールバックを行う
				mTrans.Rollback();
				// The rollback ends the transaction. Setting the flag keeps
				// ReceiveBroadCastDataEnd from committing it and makes every later write return
				// false.
				mMdbFailed = true;
				return false;
			}
			return true;
		}
		/// <summary>
		///ｍｄｂデータ更新UPDATE
		/// </summary>
		private bool UPDATE(DChartFourPriceData data)
		{
			// Rewrites all value columns of the row that INSERT found. The WHERE clause mirrors
			// INSERT's select, including contract_month only when the contract type is 2.
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			string command = "";
			// 国内、海外一部判定
			if(2 == DChartCommon.Instance.GetContractType(data.ContractMonthType, req.ContractType))
			{
				command = "Update FOUR_PRICE set " +
					"opening_price = " + data.OpeningPrice + ", " +
					"highest_price = " + data.HighestPrice + ", " +
					"lowest_price = " + data.LowestPrice + ", " +
					"closing_price = " + data.ClosingPrice + ", " +
					"opening_flag = '" + EscapeSqlText(data.OpeningFlag) + "', " +
					"highest_flag = '" + EscapeSqlText(data.HighestFlag) + "', " +
					"lowest_flag = '" + EscapeSqlText(data.LowestFlag) + "', " +
					"closing_flag = '" + EscapeSqlText(data.ClosingFlag) + "', " +
					"volume = " + data.MatchVolume + ", " +
					"total_volume = " + data.TotalVolume + ", " +
					"delete_flag = " + Convert.ToInt16(data.DeleteFlag) + ", update_time = CDate('" + DFormatDateTime.ToString(data.UpdateTime,"yyyy/MM/dd HH:mm:ss") +
					"'), data_time = CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.DataDate, data.DataTime),"yyyy/MM/dd HH:mm:ss") + "') " +
					"Where stock_code = '" + EscapeSqlText(data.StockCode) + "' AND contract_month = " + data.ContractMonth + " AND " +
					"four_price_type = '" + DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType) + "' AND occur_time = CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime),"yyyy/MM/dd HH:mm:ss") + "') " +
					"AND contract_type = " + DChartCommon.Instance.GetContractType(data.ContractMonthType, req.ContractType);
			}
			else
			{
				command = "Update FOUR_PRICE set " +
					"opening_price = " + data.OpeningPrice + ", " +
					"highest_price = " + data.HighestPrice + ", " +
					"lowest_price = " + data.LowestPrice + ", " +
					"closing_price = " + data.ClosingPrice + ", " +
					"opening_flag = '" + EscapeSqlText(data.OpeningFlag) + "', " +
					"highest_flag = '" + EscapeSqlText(data.HighestFlag) + "', " +
					"lowest_flag = '" + EscapeSqlText(data.LowestFlag) + "', " +
					"closing_flag = '" + EscapeSqlText(data.ClosingFlag) + "', " +
					"volume = " + data.MatchVolume + ", " +
					"total_volume = " + data.TotalVolume + ", " +
					"delete_flag = " + Convert.ToInt16(data.DeleteFlag) + ", update_time = CDate('" + DFormatDateTime.ToString(data.UpdateTime,"yyyy/MM/dd HH:mm:ss") +
					"'), data_time = CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.DataDate, data.DataTime),"yyyy/MM/dd HH:mm:ss") + "') " +
					"Where stock_code = '" + EscapeSqlText(data.StockCode) + "' AND four_price_type = '" + DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType) + "' AND occur_time = CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime),"yyyy/MM/dd HH:mm:ss") + "') " +
					"AND contract_type = " + DChartCommon.Instance.GetContractType(data.ContractMonthType, req.ContractType);
			}
			return UpdateMDBData(command);
		}

		/// <summary>
		///週折ダミーデータ更新UPDATE
		/// </summary>
		private bool UpdateDEDummyData(DChartFourPriceData data)
		{	
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;

			// Overwrites the "-L" helper row (contract month 0) at the record's occur time with
			// the record's values.
			string command = "Update FOUR_PRICE set " +
				"opening_price = " + data.OpeningPrice + ", " +
				"highest_price = " + data.HighestPrice + ", " +
				"lowest_price = " + data.LowestPrice + ", " +
				"closing_price = " + data.ClosingPrice + ", " +
				"opening_flag = '" + EscapeSqlText(data.OpeningFlag) + "', " +
				"highest_flag = '" + EscapeSqlText(data.HighestFlag) + "', " +
				"lowest_flag = '" + EscapeSqlText(data.LowestFlag) + "', " +
				"closing_flag = '" + EscapeSqlText(data.ClosingFlag) + "', " +
				"volume = " + data.MatchVolume + ", " +
				"total_volume = " + data.TotalVolume + ", " +
				"delete_flag = " + Convert.ToInt16(data.DeleteFlag) + ", update_time = CDate('" + DFormatDateTime.ToString(data.UpdateTime,"yyyy/MM/dd HH:mm:ss") +
				"'), data_time = CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.DataDate, data.DataTime),"yyyy/MM/dd HH:mm:ss") + "') " +
				"Where stock_code = '" + EscapeSqlText(data.StockCode) + "' AND contract_month = 0 AND " +
				"four_price_type = '" + DChartCommon.Instance.GetRequestPriceTypeString(data.FourPriceType) + "-L' AND occur_time = CDate('" + DFormatDateTime.ToString(DChartCommon.Instance.LongLongToDateTime(data.OccurDate, data.OccurTime),"yyyy/MM/dd HH:mm:ss") + "') " +
				"AND contract_type = " + DChartCommon.Instance.GetContractType(req.ContractType);

			return UpdateMDBData(command);
		}

		/// <summary>
		///ｍｄｂデータ更新UPDATE
		/// </summary>
		private bool UpdateMDBData(string command)
		{
			// Same failure handling as InsertMDBData: return false at once if already failed,
			// otherwise roll back and mark as failed on an OleDbException.
			if(mMdbFailed)
				return false;
			try
			{
				OleDbCommand updateCommand = mConn.CreateCommand();
				updateCommand.Transaction = mTrans;
				updateCommand.CommandText = command;
				updateCommand.ExecuteNonQuery();
				updateCommand.Dispose();
			}
			catch(OleDbException)
			{
				//エラー発生時点で、ロールバックを行う
				mTrans.Rollback();
				mMdbFailed = true;
				return false;
			}
			return true;
		}
		/// <summary>
		///ｍｄｂデータ削除DELETE
		/// </summary>
		private bool DeleteMDBData(string command)
		{
			// Same pattern for deletes. A delete that matches no row still succeeds.
			if(mMdbFailed)
				return false;
			try
			{
				OleDbCommand updateCommand = mConn.CreateCommand();
				updateCommand.Transaction = mTrans;
				updateCommand.CommandText = command;
				updateCommand.ExecuteNonQuery();
				updateCommand.Dispose();
			}
			catch(OleDbException)
			{
				//エラー発生時点で、ロールバックを行う
				mTrans.Rollback();
				mMdbFailed = true;
				return false;
			}
			return true;
		}
		/// <summary>
		///日、週、月足のリクエストかどうかを判定
		/// </summary>
		private bool IsDayOver()
		{
			// Only the exact strings "1-Day", "1-Week" and "1-Month" count. Any other request type
			// stays in memory only.
			DChartFourPriceRequestContext req = (DChartFourPriceRequestContext)RequestContext;
			if(req.FourPriceType == "1-Day" || req.FourPriceType == "1-Week" || req.FourPriceType == "1-Month")
				return true;
			else
				return false;
		}

		/// <summary>
		///SQL文字列リテラル用に単一引用符をエスケープします。
		/// </summary>
		private static string EscapeSqlText(string value)
		{
			// A null is passed through. When concatenated into a command, C# turns it into an
			// empty string.
			if(value == null)
				return null;
			// Doubles each single quote so the value stays inside its SQL literal. For example,
			// a'b becomes a''b.
			return value.Replace("'", "''");
		}

		/// <summary>
		///SQL数値用の文字列を返します。数値でない場合はNULLを返します。
		/// </summary>
		private static string ToSqlNumberText(string value)
		{
			// long.TryParse accepts an optional sign and surrounding whitespace. For example, "
			// 12" gives "12", while "abc" or null gives the SQL keyword NULL.
			long number;
			if(long.TryParse(value, out number))
				return number.ToString();
			return "NULL";
		}
		#endregion

		/// <summary>
		/// 通信バッファ受信ｏｖｅｒｒｉｄｅメソッド<br></br>
		/// 受信したデータが現在リクエスト中のリクエストと整合しているかどうか調べ、<br></br>
		/// 整合している場合、保持しているＤＢ接続スレッドＪｏｂのキューにデータを格納し、<br></br>
		/// 格納したデータがＢｏｄｙデータの場合、メインフォームにメッセージをポストします。
		/// </summary>
		/// <param name="dataBuffer">通信バッファのキューを格納したインスタンス</param>
		public override void ReceiveBroadCastData(ArrayList dataBuffer)
		{
			// Keeps only the records that belong to this model's request. A batch with none
			// returns before any database or callback work.
			ArrayList equalDataBuffer = new ArrayList();

			foreach (DData data in dataBuffer)
				if(IsEqualRequestContext(data))
					equalDataBuffer.Add(data);

			if (equalDataBuffer.Count > 0)
			{
				// Any matching data resets the request timeout counter.
				mRequestTimeOutTime = 0.0;
				// For one-shot requests, the whole matching batch is counted before the loop. The
				// BodySize check below therefore sees the cumulative total.
				if (RequestContext.OneShotFlg)
					mRecvSize += equalDataBuffer.Count;
			}
			else
				return;

			// UpdateBegin and UpdateEnd bracket the whole start, receive and end sequence for the
			// batch.
			UpdateBegin();
			ReceiveBroadCastDataStart();
			bool flag = false;
			foreach (DData data in equalDataBuffer)
			{
				// The first four-price record for which the running count reaches its BodySize
				// sets the flag and resets the count. For example, with 40 records received
				// before, a batch of 15 and a BodySize of 50, the count is 55, so the flag is set.
				if((data is DChartFourPriceData) && RequestContext.OneShotFlg)
					if (!flag && mRecvSize >= ((DChartFourPriceData)data).BodySize)
					{
						flag = true;
						mRecvSize = 0L;
					}
				// Every matching record is passed on, including ones after the completion point
				// and ones of other types, which ReceiveData rejects.
				ReceiveData(data);
			}
			ReceiveBroadCastDataEnd();
			UpdateEnd();

			// Detaching happens only after ReceiveBroadCastDataEnd, so the final batch is still
			// stored and passed to the callback.
			if (flag)
				DetachAll();
		}
	}

}
