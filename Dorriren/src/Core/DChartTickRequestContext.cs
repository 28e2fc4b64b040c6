/*
 * Describes a tick-chart subscription by stock code, contract month, day count, put/call and
 * strike, all held as text. It renders start and stop commands from these values. It also tells
 * whether another request is the same subscription and whether a decoded DChartTickData record
 * belongs to it.
 */
using System;

namespace Dorriren.Core {
  /// <summary>チャート歩み値用のRequestContextデータクラスです。</summary>
  public class DChartTickRequestContext : DRequestContext {
    string mStockCode = "";
    string mContractMonth = "";
    string mDays = "";
    string mPutCall = "";
    string mRightExercisePrice = "";

    /// <summary>銘柄コードを取得/設定します。</summary>
    public string StockCode {
      get { return mStockCode; }
      set { mStockCode = value.ToUpper(); }
    }

    /// <summary>限月を取得/設定します。</summary>
    public string ContractMonth {
      get { return mContractMonth; }
      set { mContractMonth = value; }
    }

    /// <summary>取得件数を取得/設定します。</summary>
    public string Days {
      get { return mDays; }
      set { mDays = value; }
    }

    /// <summary>コールプットを取得/設定します。</summary>
    public string PutCall {
      get { return mPutCall; }
      set { mPutCall = value; }
    }

    /// <summary>権利行使価格を取得/設定します。</summary>
    public string RightExercisePrice {
      get { return mRightExercisePrice; }
      set { mRightExercisePrice = value; }
    }

    /// <summary>引数に渡された同一のリクエストデータかどうかを確認するメソッドです。</summary>
    /// <param name="req">引数に渡されたリクエストデータ</param>
    public override bool IsEqual( DRequestContext req ) {
      if( req is DChartTickRequestContext ) {
        DChartTickRequestContext tmpReq
          = (DChartTickRequestContext)req;
        // After a case-insensitive stock code check, the contract month, put/call and strike are
        // compared as exact text, so "100" and "100.0" count as different strikes; Days takes no
        // part.
        if( StockCode.ToUpper() != tmpReq.StockCode.ToUpper() ) {
          return false;
        } else if( ContractMonth != tmpReq.ContractMonth ) {
          return false;
        } else if( PutCall != tmpReq.PutCall ) {
          return false;
        } else if( RightExercisePrice != tmpReq.RightExercisePrice ) {
          return false;
        } else {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// 引数に渡されたデータがリクエストデータと紐付いたデータかを判定するメソッドです。
    /// </summary>
    /// <param name="data">判定する取得データ</param>
    /// <returns>
    ///   紐づいている場合はtrue、紐づいていない場合はfalse
    /// </returns>
    public override bool IsEqual( DData data ) {
      if( data is DChartTickData ) {
        try {
          DChartTickData tmpData = (DChartTickData)data;
          if( StockCode.ToUpper() != tmpData.StockCode.ToUpper() ) {
            return false;
          }
          else if( ContractMonth != tmpData.ContractMonth.ToString() ) {
            return false;
          }
          else if( Convert.ToDouble(RightExercisePrice) != tmpData.RightExercisePrice) {
            return false;
          }
          else if( PutCall != tmpData.PutOrCall.ToString() ) {
            return false;
          }
          else {
            return true;
          }
        }
        catch( ArgumentNullException ) {
          return false;
        }
        catch( ArgumentOutOfRangeException ) {
          return false;
        }
        catch( FormatException ) {
          return false;
        }
      }
      return false;
    }

    /// <summary>スタートリクエストを送るメソッドです。</summary>
    public override string GetStartReqStr() {
      // Each value goes on its own "Name: value" line after the command line, and an empty line
      // ends the message; the stop form differs only by leaving out Days.
      return "GET /\ncommand: charttick-start\nStockCode: " + mStockCode
        + "\nContractMonth: " + mContractMonth + "\nDays: " + mDays
        + "\nPutCall: " + mPutCall + "\nRightExercisePrice: " + mRightExercisePrice + "\n\n";
    }

    /// <summary>ストップリクエストを送るメソッドです。</summary>
    public override string GetStopReqStr() {
      return "GET /\ncommand: charttick-stop\nStockCode: " + mStockCode
        + "\nContractMonth: " + mContractMonth
        + "\nPutCall: " + mPutCall + "\nRightExercisePrice: " + mRightExercisePrice + "\n\n";
    }
  }
}
