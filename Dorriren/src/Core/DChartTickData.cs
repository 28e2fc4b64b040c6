/*
 * Carries one decoded tick from DChartTickCreator to DChartTickModel: identifiers, date and time,
 * the price with its flag string, two volumes, an update time and two markers. RefreshFlag tells a
 * refresh row from a periodic one, and DataFlag false marks a record that holds no tick at all.
 */
using System;

namespace Dorriren.Core {
  /// <summary>チャート歩み値用のMdelデータクラスです。</summary>
  public class DChartTickData : DData {
    bool mRefreshFlag = false;
    /// <summary>
    /// Defaults to true, so only the placeholders the creator builds explicitly have it cleared.
    /// </summary>
    bool mDataFlag = true;
    string mStockCode;
    long mContractMonth;
    /// <summary>
    /// Strike and put/call start at 0. Periodic stock records keep these zeros, because their
    /// decoding never assigns these two fields.
    /// </summary>
    double mRightExercisePrice = 0;
    int mPutOrCall = 0;
    long mOccurDate;
    long mOccurTime;
    double mClosingPrice;
    string mClosingFlag;
    double mMatchVolume;
    double mTotalVolume;
    DateTime mUpdateTime;

    /// <summary>リフレッシュフラグを取得/設定します。</summary>
    public bool RefreshFlag {
      get { return mRefreshFlag; }
      set { mRefreshFlag = value; }
    }

    /// <summary>データフラグを取得/設定します。</summary>
    public bool DataFlag {
      get { return mDataFlag; }
      set { mDataFlag = value; }
    }

    /// <summary>銘柄コードを取得/設定します。</summary>
    public string StockCode {
      get { return mStockCode; }
      // A null value throws here because ToUpper is called on it.
      set { mStockCode = value.ToUpper(); }
    }

    /// <summary>限月を取得/設定します。</summary>
    public long ContractMonth {
      get { return mContractMonth; }
      set { mContractMonth = value; }
    }

    /// <summary>権利行使価格を取得/設定します。</summary>
    public double RightExercisePrice {
      get { return mRightExercisePrice; }
      set { mRightExercisePrice = value; }
    }

    /// <summary>コールプット区分を取得/設定します。</summary>
    public int PutOrCall {
      get { return mPutOrCall; }
      set { mPutOrCall = value; }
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

    /// <summary>約定値段を取得/設定します。</summary>
    public double ClosingPrice {
      get { return mClosingPrice; }
      set { mClosingPrice = value; }
    }

    /// <summary>約定フラグを取得/設定します。</summary>
    public string ClosingFlag {
      get { return mClosingFlag; }
      set { mClosingFlag = value; }
    }

    /// <summary>約定数量を取得/設定します。</summary>
    public double MatchVolume {
      get { return mMatchVolume; }
      set { mMatchVolume = value; }
    }

    /// <summary>札入数量を取得/設定します。</summary>
    public double TotalVolume {
      get { return mTotalVolume; }
      set { mTotalVolume = value; }
    }

    /// <summary>更新時間を取得/設定します。</summary>
    public DateTime UpdateTime {
      get { return mUpdateTime; }
      set { mUpdateTime = value; }
    }
  }
}
