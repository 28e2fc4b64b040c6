/*
 * Holds one record of seven price slots (three morning, three afternoon and one delivery slot),
 * each a closing price, a flag string and a match volume, and describes how such a feed is
 * requested. The request context builds newline-separated start and stop commands from its stock
 * code and contract month. Its two IsEqual overloads decide whether another request, or an
 * incoming DChartSevenPriceData record, belongs to the same subscription. Both overloads key on
 * the stock code and the contract month alone.
 */
using System;

namespace Dorriren.Core {
  /// <summary>リアルタイム最新T～T-3表示用のMdelデータクラスです。</summary>
  public class DChartSevenPriceData : DData {
    /// <summary>リフレッシュフラグを取得/設定します。</summary>
    public bool RefreshFlg {
      get { return mRefreshFlg; }
      set { mRefreshFlg = value; }
    }

    /// <summary>銘柄コードを取得/設定します。</summary>
    public string StockCode {
      get { return mStockCode; }
      // The code is upper-cased on assignment, so assigning null throws NullReferenceException;
      // reading the property before any assignment yields null because the field has no
      // initializer.
      set { mStockCode = value.ToUpper(); }
    }

    /// <summary>限月を取得/設定します。</summary>
    public long ContractMonth {
      get { return mContractMonth; }
      set { mContractMonth = value; }
    }

    /// <summary>発生日を取得/設定します。</summary>
    public long OccurDate {
      get { return mOccurDate; }
      set { mOccurDate = value; }
    }

    /// <summary>発生時刻を取得/設定します。</summary>
    public long OccurTime {
      get { return mOccurTime; }
      set { mOccurTime = value; }
    }

    /// <summary>限月種別を取得/設定します。</summary>
    public string ContractMonthType {
      get { return mContractMonthType; }
      set { mContractMonthType = value; }
    }

    /// <summary>午前1終値を取得/設定します。</summary>
    public double Morning1ClosingPrice {
      get { return mMorning1ClosingPrice; }
      set { mMorning1ClosingPrice = value; }
    }

    /// <summary>午前1終値フラグを取得/設定します。</summary>
    public string Morning1ClosingFlag {
      get { return mMorning1ClosingFlag; }
      set { mMorning1ClosingFlag = value; }
    }

    /// <summary>午前1約定数量を取得/設定します。</summary>
    public double Morning1MatchVolume {
      get { return mMorning1MatchVolume; }
      set { mMorning1MatchVolume = value; }
    }

    /// <summary>午前2終値を取得/設定します。</summary>
    public double Morning2ClosingPrice {
      get { return mMorning2ClosingPrice; }
      set { mMorning2ClosingPrice = value; }
    }

    /// <summary>午前2終値フラグを取得/設定します。</summary>
    public string Morning2ClosingFlag {
      get { return mMorning2ClosingFlag; }
      set { mMorning2ClosingFlag = value; }
    }

    /// <summary>午前2約定数量を取得/設定します。</summary>
    public double Morning2MatchVolume {
      get { return mMorning2MatchVolume; }
      set { mMorning2MatchVolume = value; }
    }

    /// <summary>午前3終値を取得/設定します。</summary>
    public double Morning3ClosingPrice {
      get { return mMorning3ClosingPrice; }
      set { mMorning3ClosingPrice = value; }
    }

    /// <summary>午前3終値フラグを取得/設定します。</summary>
    public string Morning3ClosingFlag {
      get { return mMorning3ClosingFlag; }
      set { mMorning3ClosingFlag = value; }
    }

    /// <summary>午前3約定数量を取得/設定します。</summary>
    public double Morning3MatchVolume {
      get { return mMorning3MatchVolume; }
      set { mMorning3MatchVolume = value; }
    }

    /// <summary>午後1終値を取得/設定します。</summary>
    public double After1ClosingPrice {
      get { return mAfter1ClosingPrice; }
      set { mAfter1ClosingPrice = value; }
    }

    /// <summary>午後1終値フラグを取得/設定します。</summary>
    public string After1ClosingFlag {
      get { return mAfter1ClosingFlag; }
      set { mAfter1ClosingFlag = value; }
    }

    /// <summary>午後1約定数量を取得/設定します。</summary>
    public double After1MatchVolume {
      get { return mAfter1MatchVolume; }
      set { mAfter1MatchVolume = value; }
    }

    /// <summary>午後2終値を取得/設定します。</summary>
    public double After2ClosingPrice {
      get { return mAfter2ClosingPrice; }
      set { mAfter2ClosingPrice = value; }
    }

    /// <summary>午後2終値フラグを取得/設定します。</summary>
    public string After2ClosingFlag {
      get { return mAfter2ClosingFlag; }
      set { mAfter2ClosingFlag = value; }
    }

    /// <summary>午後2約定数量を取得/設定します。</summary>
    public double After2MatchVolume {
      get { return mAfter2MatchVolume; }
      set { mAfter2MatchVolume = value; }
    }

    /// <summary>午後3終値を取得/設定します。</summary>
    public double After3ClosingPrice {
      get { return mAfter3ClosingPrice; }
      set { mAfter3ClosingPrice = value; }
    }

    /// <summary>午後3終値フラグを取得/設定します。</summary>
    public string After3ClosingFlag {
      get { return mAfter3ClosingFlag; }
      set { mAfter3ClosingFlag = value; }
    }

    /// <summary>午後3約定数量を取得/設定します。</summary>
    public double After3MatchVolume {
      get { return mAfter3MatchVolume; }
      set { mAfter3MatchVolume = value; }
    }

    /// <summary>納会終値を取得/設定します。</summary>
    public double BeingOverClosingPrice {
      get { return mBeingOverClosingPrice; }
      set { mBeingOverClosingPrice = value; }
    }

    /// <summary>納会終値フラグを取得/設定します。</summary>
    public string BeingOverClosingFlag {
      get { return mBeingOverClosingFlag; }
      set { mBeingOverClosingFlag = value; }
    }

    /// <summary>納会約定数量を取得/設定します。</summary>
    public double BeingOverMatchVolume {
      get { return mBeingOverMatchVolume; }
      set { mBeingOverMatchVolume = value; }
    }

    /// <summary>更新時間を取得/設定します。</summary>
    public DateTime UpdateTime {
      get { return mUpdateTime; }
      set { mUpdateTime = value; }
    }

    /// <summary>
    /// Only this field has an explicit initializer; the other price, flag and volume fields start
    /// at the type defaults of 0 and null, and the update time starts at DateTime.MinValue.
    /// </summary>
    bool mRefreshFlg = false;
    string mStockCode;
    long mContractMonth;
    long mOccurDate;
    long mOccurTime;
    string mContractMonthType;
    double mMorning1ClosingPrice;
    string mMorning1ClosingFlag;
    double mMorning1MatchVolume;
    double mMorning2ClosingPrice;
    string mMorning2ClosingFlag;
    double mMorning2MatchVolume;
    double mMorning3ClosingPrice;
    string mMorning3ClosingFlag;
    double mMorning3MatchVolume;
    double mAfter1ClosingPrice;
    string mAfter1ClosingFlag;
    double mAfter1MatchVolume;
    double mAfter2ClosingPrice;
    string mAfter2ClosingFlag;
    double mAfter2MatchVolume;
    double mAfter3ClosingPrice;
    string mAfter3ClosingFlag;
    double mAfter3MatchVolume;
    double mBeingOverClosingPrice;
    string mBeingOverClosingFlag;
    double mBeingOverMatchVolume;
    DateTime mUpdateTime;
  }


  /// <summary>リアルタイム最新T～T-3表示用のMdelクラスです。</summary>
  public class DChartSevenPriceModel : DModel {
    /// <summary>Mdelのコンストラクタです。</summary>
    public DChartSevenPriceModel( DRequestContext req )
      : base( req ) {
    }

    /// <summary>受信データを反映するメソッドです。</summary>
    protected override bool ReceiveData( DData data ) {
      return true;
    }

    /// <summary>取得データを再表示するメソッドです。</summary>
    protected override void RefreshData() {
    }
  }


  /// <summary>リアルタイム最新T～T-3表示用のRequestContextデータクラスです。</summary>
  public class DChartSevenPriceRequestContext : DRequestContext {
    /// <summary>
    /// Every field starts as an empty string rather than null, so the getters and the request
    /// strings give text even before any assignment.
    /// </summary>
    private string mStockCode = "";
    private string mContractMonth = "";
    private string mRealModeFlag = "";
    private string mRenewTime = "";

    /// <summary>銘柄コードを取得/設定します。</summary>
    public string StockCode {
      get { return mStockCode; }
      // Because the value is upper-cased here, the ToUpper calls in both IsEqual overloads only
      // change anything on the other side of each comparison.
      set { mStockCode = value.ToUpper(); }
    }

    /// <summary>限月を取得/設定します。</summary>
    public string ContractMonth {
      get { return mContractMonth; }
      set { mContractMonth = value; }
    }

    /// <summary>リアルモードフラグを取得/設定します。</summary>
    public string RealModeFlag {
      get { return mRealModeFlag; }
      set { mRealModeFlag = value; }
    }

    /// <summary>更新間隔を取得/設定します。</summary>
    public string RenewTime {
      get { return mRenewTime; }
      set { mRenewTime = value; }
    }

    /// <summary>スタートリクエストを送るメソッドです。</summary>
    public override string GetStartReqStr() {
      // Builds a text command: a command line, then one "Name: value" line per setting, with an
      // empty line closing the message. Values are inserted as they are, so stock code "ABC"
      // produces the line "StockCode: ABC", and a newline inside a value would split a header
      // line.
      return "GET /\ncommand: chart7price-start\nStockCode: "
        + mStockCode
        + "\nContractMonth: "
        + mContractMonth
        + " \nRealModeFlag: "
        + mRealModeFlag
        + "\nRenewTime: "
        + mRenewTime
        + "\n\n";
    }

    /// <summary>ストップリクエストを送るメソッドです。</summary>
    public override string GetStopReqStr() {
      // The stop command names the same stock code and contract month as the start command but
      // carries no mode flag or renew interval, so those two values alone identify what to stop.
      return "GET /\ncommand: chart7price-stop\nStockCode: "
        + mStockCode
        + "\nContractMonth: "
        + mContractMonth
        + " \n\n";
    }

    /// <summary>引数に渡された同一のリクエストデータかどうかを確認するメソッドです。</summary>
    /// <param name="req">引数に渡されたリクエストデータ</param>
    public override bool IsEqual( DRequestContext req ) {
      // Only another instance of this request type can match; any other DRequestContext, or null,
      // gives false because the type test fails.
      if( req is DChartSevenPriceRequestContext ) {
        DChartSevenPriceRequestContext tmpReq
          = (DChartSevenPriceRequestContext)req;
        // Stock codes are compared after upper-casing both sides, so "abc" and "ABC" match, while
        // the contract month is compared as exact text. RealModeFlag and RenewTime take no part,
        // so two requests that differ only in mode or interval count as the same.
        if( StockCode.ToUpper() != tmpReq.StockCode.ToUpper() ) {
          return false;
        }
        else if( ContractMonth != tmpReq.ContractMonth ) {
          return false;
        }
        else {
          return true;
        }
      }
      return false;
    }

    /// <summary>引数に渡されたデータがリクエストデータと紐付いたデータかを判定するメソッドです。</summary>
    /// <param name="data">判定する取得データ</param>
    /// <returns>紐づいている場合はtrue、紐づいていない場合はfalse</returns>
    public override bool IsEqual( DData data ) {
      // Links a received record to this request; any other data type, or null, gives false.
      if( data is DChartSevenPriceData ) {
        DChartSevenPriceData tmpData = (DChartSevenPriceData)data;
        // The record's StockCode must have been assigned, since ToUpper on its initial null value
        // would throw.
        if( StockCode.ToUpper() != tmpData.StockCode.ToUpper() ) {
          return false;
        }
        else if( ContractMonth != tmpData.ContractMonth.ToString() ) {
          return false;
        }
        else {
          return true;
        }
      }
      return false;
    }
  }
}
