/*
 * Turns one received binary record into a DChartSevenPriceData. A refresh header is passed to
 * GetRefreshHead and always yields null. HONNE7_REFRESH records carry no stock code and take the
 * creator's StockCode, while every other type starts with a zero-terminated Shift_JIS code. Both
 * data layouts then read the same fixed block through one cursor: three 4-byte integers, a 1-byte
 * contract month type, seven groups of price, 3-byte flag and volume, and an OLE Automation update
 * time.
 */
using System;

namespace Dorriren.Core
{
    /// <summary>
    /// 7本値DATA作成クラス
    /// </summary>
    public class DChartSevenPriceCreator : DChartCreator
    {
        public DChartSevenPriceCreator()
        {
        }

        /// <summary>
        /// 7本値データを作成する
        /// </summary>
        /// <param name="Type">データタイプ </param>
        /// <param name="RecvBuffer">データ </param>
        /// <param name="Size">データサイズ </param>
        /// <returns> 7本値DATAクラス,リフレッシュヘッダの場合は、null </returns>
        public override DData CreateData(DConstRealType.REALTYPE Type, byte[] RecvBuffer, int Size)
        {
            // Created up front for both data paths. The header path replaces it with null before
            // the single return.
            DChartSevenPriceData data = new DChartSevenPriceData();

            // Read cursor, starting past the 2-byte size prefix, which is skipped without being
            // read.
            int point = 0;

            // データサイズ
            point += 2;

            switch (Type)
            {
                case DConstRealType.REALTYPE.REFRESHHEADER:
                    {
                        // The header type returned here is discarded, so every refresh header
                        // produces null whatever its variant.
                        GetRefreshHead(RecvBuffer);
                        data = null;
                        break;
                    }

                case DConstRealType.REALTYPE.HONNE7_REFRESH:
                    {
                        // Refresh layout offsets: contract month at 2, statistics date at 6, time
                        // at 10, contract month type at 14, the seven groups from 15, and the
                        // update time at 148, ending at 156.
                        data.StockCode = StockCode;

                        // 限月
                        data.ContractMonth = BitConverter.ToInt32(RecvBuffer, point);
                        point += 4;

                        // 統計日
                        data.OccurDate = BitConverter.ToInt32(RecvBuffer, point);
                        point += 4;

                        // 統計時刻
                        data.OccurTime = BitConverter.ToInt32(RecvBuffer, point);
                        point += 4;

                        // 限月タイプ
                        data.ContractMonthType = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 1);
                        // One byte, decoded as a one-character Shift_JIS string.
                        point += 1;

                        // 前日終値
                        data.Morning1ClosingPrice = BitConverter.ToDouble(RecvBuffer, point);
                        // Each of the seven groups is a double price, a 3-byte flag string and a
                        // double volume, 19 bytes in all. In the refresh layout the groups start
                        // at 15, 34, 53, 72, 91, 110 and 129.
                        point += 8;

                        // 前日終値約定フラグ
                        data.Morning1ClosingFlag = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 3);
                        // The flag is kept as the raw 3-character decode without trimming, so any
                        // zero bytes stay in the string as U+0000 characters.
                        point += 3;

                        // 前日終値売買高
                        data.Morning1MatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;


                        // さや寄終値
                        data.Morning2ClosingPrice = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;

                        // さや寄終値約定フラグ
                        data.Morning2ClosingFlag = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 3);
                        point += 3;

                        // さや寄売買高
                        data.Morning2MatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;


                        // 寄付終値
                        data.Morning3ClosingPrice = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;

                        // 寄付終値約定フラグ
                        data.Morning3ClosingFlag = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 3);
                        point += 3;

                        // 寄付売買高
                        data.Morning3MatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;


                        // 引け前終値
                        data.After1ClosingPrice = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;

                        // 引け前終値約定フラグ
                        data.After1ClosingFlag = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 3);
                        point += 3;

                        // 引け前売買高
                        data.After1MatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;


                        // さや引け終値
                        data.After2ClosingPrice = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;

                        // さや引け終値約定フラグ
                        data.After2ClosingFlag = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 3);
                        point += 3;

                        // さや引け売買高
                        data.After2MatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;


                        // 引け値
                        data.After3ClosingPrice = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;

                        // 引け値約定フラグ
                        data.After3ClosingFlag = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 3);
                        point += 3;

                        // 引け値売買高
                        data.After3MatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;


                        // 大引終値
                        data.BeingOverClosingPrice = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;

                        // 大引終値約定フラグ
                        data.BeingOverClosingFlag = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 3);
                        point += 3;

                        // 大引売買高
                        data.BeingOverMatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;


                        // 更新日
                        DateTime updTime = DateTime.FromOADate(BitConverter.ToDouble(RecvBuffer, point));
                            // The update time is an OLE Automation date double, and
                            // DateTime.FromOADate throws for values outside its accepted range.
                            data.UpdateTime = updTime;
                        point += 8;

                        // Marks data that came from a refresh.
                        data.RefreshFlg = true;
                        break;
                    }
                // Every type other than the header and HONNE7_REFRESH takes this live layout.
                default:
                    {

                        // 銘柄記号
                        int pos   = Array.IndexOf(RecvBuffer, (byte)0x00, point);
                        // Without a zero byte after offset 2, IndexOf returns -1 and the negative
                        // length makes GetString throw. The local StockCode hides the creator's
                        // property inside this block, so data receives the decoded value.
                        string StockCode = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, pos - point);
                            data.StockCode = StockCode;

                        // Skipping the terminator shifts the fixed block. For a code "XY" plus its
                        // zero byte, the contract month is read at 5, the type at 17, the groups
                        // from 18 and the update time at 151, ending at 159.
                        point = pos + 1;

                        // 限月
                        data.ContractMonth = BitConverter.ToInt32(RecvBuffer, point);
                        point += 4;

                        // 統計日
                        data.OccurDate = BitConverter.ToInt32(RecvBuffer, point);
                        point += 4;

                        // 統計時刻
                        data.OccurTime = BitConverter.ToInt32(RecvBuffer, point);
                        point += 4;

                        // 限月タイプ
                        data.ContractMonthType = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 1);
                        point += 1;

                        // 前日終値
                        data.Morning1ClosingPrice = BitConverter.ToDouble(RecvBuffer, point);
                        // With a two-byte code the groups start at 18, 37, 56, 75, 94, 113 and
                        // 132, three bytes later than in the refresh layout.
                        point += 8;

                        // 前日終値約定フラグ
                        data.Morning1ClosingFlag = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 3);
                        point += 3;

                        // 前日終値売買高
                        data.Morning1MatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;


                        // さや寄終値
                        data.Morning2ClosingPrice = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;

                        // さや寄終値約定フラグ
                        data.Morning2ClosingFlag = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 3);
                        point += 3;

                        // さや寄売買高
                        data.Morning2MatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;


                        // 寄付終値
                        data.Morning3ClosingPrice = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;

                        // 寄付終値約定フラグ
                        data.Morning3ClosingFlag = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 3);
                        point += 3;

                        // 寄付売買高
                        data.Morning3MatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;


                        // 引け前終値
                        data.After1ClosingPrice = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;

                        // 引け前終値約定フラグ
                        data.After1ClosingFlag = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 3);
                        point += 3;

                        // 引け前売買高
                        data.After1MatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;


                        // さや引け終値
                        data.After2ClosingPrice = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;

                        // さや引け終値約定フラグ
                        data.After2ClosingFlag = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 3);
                        point += 3;

                        // さや引け売買高
                        data.After2MatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;


                        // 引け値
                        data.After3ClosingPrice = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;

                        // 引け値約定フラグ
                        data.After3ClosingFlag = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 3);
                        point += 3;

                        // 引け値売買高
                        data.After3MatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;


                        // 大引終値
                        data.BeingOverClosingPrice = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;

                        // 大引終値約定フラグ
                        data.BeingOverClosingFlag = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, 3);
                        point += 3;

                        // 大引売買高
                        data.BeingOverMatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                        point += 8;


                        // 更新日
                        DateTime updTime = DateTime.FromOADate(BitConverter.ToDouble(RecvBuffer, point));
                            data.UpdateTime = updTime;
                        point += 8;

                        // Live records are marked false.
                        data.RefreshFlg = false;
                        break;
                    }
            }

            // Null for a refresh header, otherwise the filled record.
            return data;
        }
    }

}
