/*
 * Collects decoded ticks for one stock and contract month and hands them to a registered callback.
 * A broadcast arrives as a Start call, any number of ReceiveData calls and an End call. Start
 * empties the batch list, each tick is added to both the full history and the batch, and End
 * passes the batch and contract month to TickCallBack, then empties it. RefreshData either replays
 * the whole history through the same callback or, when ReRequestDays has changed, rewrites the
 * request's Days and starts a new request. Timer callbacks are forwarded to
 * OnReverseTimerCallBack.
 */
using System;
using System.Collections;

namespace Dorriren.Core {
  /// <summary>チャート歩み値用のMdelクラスです。</summary>
  public class DChartTickModel : DModel {
    /// <summary>
    /// Accumulates every tick since construction or the last re-request; mSendBuffer holds only the
    /// current broadcast's ticks.
    /// </summary>
    ArrayList mTickDetails = new ArrayList();
    ArrayList mSendBuffer = new ArrayList();
    string mStockCode;
    string mContractMonth;
    TickDetailsDelegate mTickCallBack;
    /// <summary>
    /// The count last sent in a request; ReRequestDays differing from it is what makes RefreshData
    /// re-request.
    /// </summary>
    int mDays;
    int mReRequestDays;
    OnReverseTimerDelegate mOnReverseTimerCallBack;

    /// <summary>歩み値のArrayListを取得します。</summary>
    public ArrayList TickDetails {
      get { return mTickDetails; }
    }

    /// <summary>歩み値CallBackのデリゲート型宣言です。</summary>
    public delegate void TickDetailsDelegate( int contractMonth, ArrayList tickDetails );

    /// <summary>OnReverseTimerCallbackのデリゲート型宣言です。</summary>
    public delegate void OnReverseTimerDelegate( DModel model, double TimerInterval );

    /// <summary>歩み値CallBackのデリゲートを取得/設定します。</summary>
    public TickDetailsDelegate TickCallBack {
      get { return mTickCallBack; }
      set {
        mTickCallBack = value;
      }
    }

    /// <summary> 再取得Days を取得／設定する。 </summary>
    public int ReRequestDays {
      get { return mReRequestDays; }
      set { mReRequestDays = value; }
    }

    /// <summary> OnReverseTimerCallbackのデリゲートを取得／設定する。 </summary>
    public OnReverseTimerDelegate OnReverseTimerCallBack {
      get { return mOnReverseTimerCallBack; }
      set { mOnReverseTimerCallBack = value; }
    }

    /// <summary>歩み値用のコンストラクタです。</summary>
    public DChartTickModel( DRequestContext req ) :
      base( req ) {
      if( req is DChartTickRequestContext ) {
        DChartTickRequestContext tmpReq = (DChartTickRequestContext)req;
        mStockCode = tmpReq.StockCode;
        mContractMonth = tmpReq.ContractMonth;
        // Days must hold a decimal integer, since Convert.ToInt32 throws FormatException on the
        // empty string the request context starts with. Setting mReRequestDays equal to it means
        // no re-request happens until a caller changes ReRequestDays.
        mDays = Convert.ToInt32( tmpReq.Days );
        mReRequestDays = mDays;
      }
    }

    /// <summary>ブロードキャスト受信開始時に呼ばれます。</summary>
    public override void ReceiveBroadCastDataStart() {
      //送信バッファを生成（クリア）する
      mSendBuffer.Clear();
    }

    /// <summary>歩み値データを受け取るメソッドです。</summary>
    protected override bool ReceiveData( DData data ) {
      if( data is DChartTickData ) {
        // Only DChartTickData is handled; any other type returns false.
        DChartTickData tickData = (DChartTickData)data.Clone();

        // R データフラグがfalseの場合
        if( tickData.DataFlag == false ) {
          // A placeholder counts as handled but adds no row, so a broadcast can end with an empty
          // batch passed to the callback.
          return true;
        }

        //歩み値表示用データクラスを生成
        DTickDetail tickDetail = new DTickDetail( tickData.OccurDate, tickData.OccurTime, tickData.ClosingPrice,
                                tickData.ClosingFlag, tickData.MatchVolume, tickData.TotalVolume, tickData.UpdateTime, tickData.RefreshFlag );

        mTickDetails.Add( tickDetail );

        //送信バッファを作成
        mSendBuffer.Add( tickDetail );
        return true;
      }
      return false;
    }

    /// <summary>ブロードキャスト受信終了時に呼ばれます。</summary>
    public override void ReceiveBroadCastDataEnd() {
      if( mTickCallBack != null ) {
        // The callback receives the batch list itself, which is cleared right after it returns, so
        // a callback that keeps the list must copy its items first. The contract month text is
        // parsed in base 10; for example, "202406" becomes 202406.
        mTickCallBack( Convert.ToInt32( mContractMonth, 10 ), mSendBuffer );
      }

      //送信バッファをクリア
      mSendBuffer.Clear();
    }

    /// <summary>取得データを再表示するメソッドです。</summary>
    protected override void RefreshData() {
      // Example: built with Days "5", a caller then sets ReRequestDays to 10. The next refresh
      // writes "10" into the request, stores 10 in mDays, drops the stored ticks and calls
      // RequestStart; later refreshes replay history again.
      if( mReRequestDays != mDays ) {
        if( RequestContext is DChartTickRequestContext ) {
          DChartTickRequestContext daysReq = (DChartTickRequestContext)RequestContext;
          daysReq.Days = mReRequestDays.ToString();
          mDays = mReRequestDays;
          mTickDetails.Clear();
          RequestStart();
        }
      }
      else {
        if( mTickCallBack != null ) {
          // The callback gets the live history list, not a copy, so changes it makes show up in
          // mTickDetails.
          mTickCallBack( Convert.ToInt32( mContractMonth, 10 ), mTickDetails );
        }
      }
    }

    /// <summary>タイマークラスからのコールバックを受け取るメソッドです。</summary>
    protected override void OnReverseTimer( double TimerInterval ) {
      if( OnReverseTimerCallBack != null ) {
        OnReverseTimerCallBack( this, TimerInterval );
      }
    }

    /// <summary>歩み値を格納するクラスです。</summary>
    public sealed class DTickDetail {
      readonly long mOccurDate;
      readonly long mOccurTime;
      readonly double mClosingPrice;
      readonly string mClosingFlag;
      readonly double mMatchVolume;
      readonly double mTotalVolume;
      readonly DateTime mUpdateTime;
      readonly bool mRefreshFlag;

      /// <summary>発生日を習得します。</summary>
      public long OccurDate {
        get { return mOccurDate; }
      }

      /// <summary>発生時刻を習得します。</summary>
      public long OccurTime {
        get { return mOccurTime; }
      }

      /// <summary>約定値段を習得します。</summary>
      public double ClosingPrice {
        get { return mClosingPrice; }
      }

      /// <summary>約定フラグを習得します。</summary>
      public string ClosingFlag {
        get { return mClosingFlag; }
      }

      /// <summary>約定数量を習得します。</summary>
      public double MatchVolume {
        get { return mMatchVolume; }
      }

      /// <summary>札入数量を習得します。</summary>
      public double TotalVolume {
        get { return mTotalVolume; }
      }

      /// <summary>更新時間を習得します。</summary>
      public DateTime UpdateTime {
        get { return mUpdateTime; }
      }

      /// <summary>リフレッシュフラグを取得します。</summary>
      public bool RefreshFlag {
        get { return mRefreshFlag; }
      }

      /// <summary>歩み値のコンストクラタです。</summary>
      public DTickDetail( long date, long time, double price,
        string flag, double mVolume, double tVolume, DateTime updateTime, bool refreshFlag ) {
        mOccurDate = date;
        mOccurTime = time;
        mClosingPrice = price;
        mClosingFlag = flag;
        mMatchVolume = mVolume;
        mTotalVolume = tVolume;
        mUpdateTime = updateTime;
        mRefreshFlag = refreshFlag;
      }
    }
  }
}
