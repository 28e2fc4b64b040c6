/*
 * Turns one received binary message into a DChartTickData record, choosing the layout from the
 * real-time type passed in. Refresh-header messages yield an empty placeholder with DataFlag false
 * when the header reports that no refresh follows. Refresh messages yield records marked
 * RefreshFlag true, and periodic messages, which carry their own stock code, yield records marked
 * RefreshFlag false. Identifiers absent from a layout are filled from the creator's own StockCode,
 * ContractMonth, OccurDate, RightExercisePrice and PutOrCall values. Unknown types give null, and
 * so do the argument and encoding exceptions caught at the end.
 */
using System;
using System.Text;

namespace Dorriren.Core {
  /// <summary>チャート歩み値用のCreatorクラスです。</summary>
  public class DChartTickCreator : DChartCreator {
    /// <summary>チャート歩み値用のコンストラクタです。</summary>
    public DChartTickCreator() {
    }

    /// <summary>interfaceのDataを継承したTickデータを作成するメソッドです。</summary>
    /// <param name="Type">種類</param>
    /// <param name="RecvBuffer">受信バイト</param>
    /// <param name="Size">サイズ</param>
    /// <returns>DChartTickData</returns>
    public override DData CreateData( DConstRealType.REALTYPE Type, byte[] RecvBuffer, int Size ) {
      try {
        // The offset moves past a 2-byte size prefix right after this, so every decoding case
        // below starts reading at index 2.
        int pos = 0;  //バッファ解析位置

        //配列のサイズ
        pos += 2;

        switch( Type ) {

          // R 銘柄情報（リフレッシュ）
          case DConstRealType.REALTYPE.REFRESHHEADER:
            {
              // Only the type code returned by GetRefreshHead is examined; when it is neither
              // no-refresh notice, the message yields null.
              DConstRealType.REALTYPE datatype = GetRefreshHead( RecvBuffer );

              // R S遅紐リフレッシュなし通知の場合
              // R S実時間リフレッシュなし通知の場合
              if( datatype == DConstRealType.REALTYPE.TICK_DELAY_REFRESH_NONE
                  || datatype == DConstRealType.REALTYPE.TICK_REFRESH_NONE ) {
                // DataFlag false marks a placeholder saying no refresh rows exist;
                // DChartTickModel.ReceiveData treats it as handled without storing a row.
                DChartTickData retData = new DChartTickData();
                retData.StockCode = StockCode;
                retData.ContractMonth = ContractMonth;
                retData.OccurDate = OccurDate;
                retData.DataFlag = false;
                return retData;
              }
              return null;
            }

          // R オプション情報（リフレッシュ）
          case DConstRealType.REALTYPE.REFRESHOPTIONHEADER:
            {
              DConstRealType.REALTYPE datatype = GetOptionRefreshHead( RecvBuffer );

              // R OS遅紐リフレッシュなし通知の場合
              // R OS実時間リフレッシュなし通知の場合
              if( datatype == DConstRealType.REALTYPE.TICKOPTION_DELAY_REFRESH_NONE
                  || datatype == DConstRealType.REALTYPE.TICKOPTION_REFRESH_NONE ) {
                // Option placeholders also carry the creator's strike and put/call values, so the
                // strike and put/call comparisons in DChartTickRequestContext.IsEqual see those
                // values rather than zeros.
                DChartTickData retData = new DChartTickData();
                retData.StockCode = StockCode;
                retData.ContractMonth = ContractMonth;
                retData.RightExercisePrice = RightExercisePrice;
                retData.PutOrCall = PutOrCall;
                retData.OccurDate = OccurDate;
                retData.DataFlag = false;
                return retData;
              }
              return null;
            }

          // R 銘柄情報（リフレッシュ通知）
          // R 銘柄情報（実時間リフレッシュ通知）
          // R オプション情報（リフレッシュ通知）
          // R オプション情報（実時間リフレッシュ通知）
          case DConstRealType.REALTYPE.TICK_REFRESH:
          case DConstRealType.REALTYPE.TICK_DELAY_REFRESH:
          case DConstRealType.REALTYPE.TICKOPTION_REFRESH:
          case DConstRealType.REALTYPE.TICKOPTION_DELAY_REFRESH: {
              // Refresh layout after the prefix: contract month, date and time as 4-byte ints,
              // then the price as an 8-byte double, a 3-byte Shift_JIS flag, two 8-byte volumes
              // and an OLE Automation date, all in the platform's byte order. Offsets run 2, 6,
              // 10, 14, 22, 25, 33 and 41, so a full message needs 49 bytes. The stock code is not
              // in the message and comes from the creator; both option refresh types share this
              // layout.
              DChartTickData retData = new DChartTickData();
              retData.StockCode = StockCode;
              retData.RightExercisePrice = RightExercisePrice;
              retData.PutOrCall = PutOrCall;
              retData.ContractMonth = BitConverter.ToInt32( RecvBuffer, pos ); pos += 4;
              retData.OccurDate = BitConverter.ToInt32( RecvBuffer, pos ); pos += 4;
              retData.OccurTime = BitConverter.ToInt32( RecvBuffer, pos ); pos += 4;
              retData.ClosingPrice = BitConverter.ToDouble( RecvBuffer, pos ); pos += 8;
              retData.ClosingFlag = Encoding.GetEncoding( "Shift_JIS" ).GetString( RecvBuffer, pos, 3 ); pos += 3;
              retData.MatchVolume = BitConverter.ToDouble( RecvBuffer, pos ); pos += 8;
              retData.TotalVolume = BitConverter.ToDouble( RecvBuffer, pos ); pos += 8;
              retData.UpdateTime = DateTime.FromOADate( BitConverter.ToDouble( RecvBuffer, pos ) ); pos += 8;

              retData.RefreshFlag = true;
              return retData;
            }

          // R 銘柄情報（定期通知）
          // R 銘柄情報（遅紐定期通信）
          case DConstRealType.REALTYPE.TICK:
          case DConstRealType.REALTYPE.TICK_DELAY: {
              DChartTickData retData = new DChartTickData();
              //G 銘柄
              int tokenEndPos = Array.IndexOf( RecvBuffer, (byte)0, pos );
              // The stock code runs from offset 2 up to the first zero byte. With "ABC" at offsets
              // 2 to 4 and a zero at 5, tokenEndPos is 5, the length is 3 and reading resumes at
              // 6. With no zero byte, IndexOf gives -1, the length turns negative and GetString
              // throws ArgumentOutOfRangeException, which ends in a null result.
              retData.StockCode = Encoding.GetEncoding( "Shift_JIS" ).GetString( RecvBuffer, pos, tokenEndPos - pos );
              pos = tokenEndPos + 1;
              // From here the fields follow the refresh layout, with every offset shifted by the
              // code length plus its terminator.
              retData.ContractMonth = BitConverter.ToInt32( RecvBuffer, pos ); pos += 4;
              retData.OccurDate = BitConverter.ToInt32( RecvBuffer, pos ); pos += 4;
              retData.OccurTime = BitConverter.ToInt32( RecvBuffer, pos ); pos += 4;
              retData.ClosingPrice = BitConverter.ToDouble( RecvBuffer, pos ); pos += 8;
              retData.ClosingFlag = Encoding.GetEncoding( "Shift_JIS" ).GetString( RecvBuffer, pos, 3 ); pos += 3;
              retData.MatchVolume = BitConverter.ToDouble( RecvBuffer, pos ); pos += 8;
              retData.TotalVolume = BitConverter.ToDouble( RecvBuffer, pos ); pos += 8;
              retData.UpdateTime = DateTime.FromOADate( BitConverter.ToDouble( RecvBuffer, pos ) ); pos += 8;

              retData.RefreshFlag = false;
              return retData;
            }

          // R オプション情報（定期通知）
          // R オプション情報（遅紐定期通信）
          case DConstRealType.REALTYPE.TICKOPTION:
          case DConstRealType.REALTYPE.TICKOPTION_DELAY: {
              DChartTickData retData = new DChartTickData();
              //G 銘柄
              int tokenEndPos = Array.IndexOf( RecvBuffer, (byte)0, pos );
              retData.StockCode = Encoding.GetEncoding( "Shift_JIS" ).GetString( RecvBuffer, pos, tokenEndPos - pos );
              pos = tokenEndPos + 1;
              retData.ContractMonth = BitConverter.ToInt32( RecvBuffer, pos ); pos += 4;
              // The option layout inserts an 8-byte strike price and a 4-byte put/call value
              // between the contract month and the date.
              retData.RightExercisePrice = BitConverter.ToDouble( RecvBuffer, pos ); pos += 8;
              retData.PutOrCall = BitConverter.ToInt32( RecvBuffer, pos ); pos += 4;
              retData.OccurDate = BitConverter.ToInt32( RecvBuffer, pos ); pos += 4;
              retData.OccurTime = BitConverter.ToInt32( RecvBuffer, pos ); pos += 4;
              retData.ClosingPrice = BitConverter.ToDouble( RecvBuffer, pos ); pos += 8;
              retData.ClosingFlag = Encoding.GetEncoding( "Shift_JIS" ).GetString( RecvBuffer, pos, 3 ); pos += 3;
              retData.MatchVolume = BitConverter.ToDouble( RecvBuffer, pos ); pos += 8;
              retData.TotalVolume = BitConverter.ToDouble( RecvBuffer, pos ); pos += 8;
              retData.UpdateTime = DateTime.FromOADate( BitConverter.ToDouble( RecvBuffer, pos ) ); pos += 8;

              retData.RefreshFlag = false;
              return retData;
            }
          default:
            // Any other type code is not decoded and yields null.
            return null;
        }
      }
      catch( NotSupportedException ) {
        return null;
      }
      catch( ArgumentNullException ) {
        // A null RecvBuffer raises this in the decoding cases.
        return null;
      }
      catch( ArgumentOutOfRangeException ) {
        // Raised when a read starts at or beyond the buffer end, or when the stock-code length is
        // negative.
        return null;
      }
      catch( ArgumentException ) {
        // A read that begins inside the buffer but runs past its end raises plain
        // ArgumentException. ArgumentNullException and ArgumentOutOfRangeException derive from
        // this type, so their clauses must come first; all four clauses give the same null result.
        return null;
      }
    }
  }
}
