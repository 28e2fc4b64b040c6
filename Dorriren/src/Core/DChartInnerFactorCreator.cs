/*
 * Turns one received binary record into a DChartInnerFactorData, choosing the layout from Type. A
 * refresh header is first resolved through GetRefreshHead. Its NONE variants become a placeholder
 * built from the creator's own StockCode, ContractMonth and OccurDate with DataFlag false, and any
 * other header type gives null. Day, week and month refresh records carry no stock code, so
 * StockCode comes from the creator, while every other type starts with a zero-terminated Shift_JIS
 * code. Both data layouts then read the same fixed 78-byte block in order through one cursor, and
 * RefreshFlg records which path was taken.
 */
using System;

namespace Dorriren.Core
{
    /// <summary>
    /// 建玉残DATA作成クラス
    /// </summary>
    public class DChartInnerFactorCreator : DChartCreator
    {
        public DChartInnerFactorCreator()
        {
        }

        /// <summary>
        /// 建玉残DATAを作成する
        /// </summary>
        /// <param name="Type">データタイプ </param>
        /// <param name="RecvBuffer">データ </param>
        /// <param name="Size">データサイズ </param>
        /// <returns> 建玉残DATAクラス,リフレッシュ場合は、シートデータクラス </returns>
        public override DData CreateData(DConstRealType.REALTYPE Type, byte[] RecvBuffer, int Size)
        {
            // Read cursor into RecvBuffer. Each field read advances it by that field's width, and
            // it starts past the 2-byte size prefix, which is skipped without being read.
            int point = 0;

            // データサイズ
            point += 2;

            switch (Type)
            {
                case DConstRealType.REALTYPE.REFRESHHEADER:
                {
                    // The header type decides the response. Only the three NONE variants produce
                    // an object, and the buffer is not read any further here.
                    DConstRealType.REALTYPE refType = GetRefreshHead(RecvBuffer);

                    switch (refType)
                    {
                        case DConstRealType.REALTYPE.DAY1INDICATOR_REFRESH_NONE:
                        case DConstRealType.REALTYPE.WEEK1INDICATOR_REFRESH_NONE:
                        case DConstRealType.REALTYPE.MONTH1INDICATOR_REFRESH_NONE:
                        {
                            // Placeholder for a refresh with no records. DataFlag false makes
                            // DChartInnerFactorModel.ReceiveData return without storing anything,
                            // and the key fields come from the creator because the header carries
                            // none.
                            DChartInnerFactorData sheetData = new DChartInnerFactorData();
                            sheetData.StockCode = this.StockCode;
                            sheetData.ContractMonth = this.ContractMonth;
                            sheetData.OccurDate = this.OccurDate;
                            sheetData.FourPriceType = refType;
                            sheetData.DataFlag = false;
                            return sheetData;
                        }
                        default:
                            // Any other header type yields null, so callers must handle a null
                            // DData.
                            return null;
                    }
                }

                case DConstRealType.REALTYPE.DAY1INDICATOR_REFRESH:
                case DConstRealType.REALTYPE.WEEK1INDICATOR_REFRESH:
                case DConstRealType.REALTYPE.MONTH1INDICATOR_REFRESH:
                {
                    // Refresh records omit the stock code, so the fixed block starts right at
                    // offset 2: contract month at 2, statistics date at 6, time at 10, data date
                    // at 14, data time at 18, the six doubles at 22 to 69, the delete sign at 70
                    // and the update time at 72, ending at 80.
                    DChartInnerFactorData data = new DChartInnerFactorData();
                    data.StockCode = StockCode;
                    data.FourPriceType = Type;

                    // 限月
                    data.ContractMonth = BitConverter.ToInt32(RecvBuffer, point);
                    point += 4;

                    // 統計日
                    data.OccurDate = BitConverter.ToInt32(RecvBuffer, point);
                    point += 4;

                    // 統計時刻
                    data.OccurTime = BitConverter.ToInt32(RecvBuffer, point);
                    point += 4;

                    // データ日付
                    data.DataDate = BitConverter.ToInt32(RecvBuffer, point);
                    point += 4;

                    // データ時刻
                    data.DataTime = BitConverter.ToInt32(RecvBuffer, point);
                    point += 4;
                    
                    // 売買高
                    data.MatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                    point += 8;
                    
                    // 取組高
                    data.TrendItems = BitConverter.ToDouble(RecvBuffer, point);
                    point += 8;
                    
                    // 自己売
                    data.SelfSale = BitConverter.ToDouble(RecvBuffer, point);
                    point += 8;
                    
                    // 自己買い
                    data.SelfBuy = BitConverter.ToDouble(RecvBuffer, point);
                    point += 8;
                    
                    // 委託売
                    data.StoreSale = BitConverter.ToDouble(RecvBuffer, point);
                    point += 8;
                    
                    // 委託買
                    data.StoreBuy = BitConverter.ToDouble(RecvBuffer, point);
                    point += 8;

                    // データ削除サイン
                    if (BitConverter.ToInt16(RecvBuffer, point) == 1)
                        data.DeleteFlag = true;
                    else
                        data.DeleteFlag = false;
                    // The delete sign is a 2-byte field. Only the value 1 marks the record
                    // deleted, so 0, 2 or any other value leaves DeleteFlag false.
                    point += 2;

                    // The update time arrives as an OLE Automation date double, so a value with
                    // fraction .5 decodes to noon of its day. Values outside the range that
                    // DateTime.FromOADate accepts make it throw.
                    DateTime updTime = DateTime.FromOADate(BitConverter.ToDouble(RecvBuffer, point));
                        data.UpdateTime  = updTime;
                    point += 8;

                    // Marks the record as coming from a refresh; the flag travels with the object
                    // the model stores.
                    data.RefreshFlg = true;
                    return data;
                }
        
                // Live records begin with the stock code as Shift_JIS bytes ended by a zero byte.
                // For code bytes "AB" followed by 0 at offset 4, pos is 4, two bytes are decoded
                // and the fixed block starts at 5, so every later offset is three more than in the
                // refresh layout.
                default:
                {
                    DChartInnerFactorData data = new DChartInnerFactorData();

                    // 銘柄記号
                    int pos = Array.IndexOf(RecvBuffer, (byte)0x00, point);
                    string StockCode;
                    // Without a zero byte after the cursor, IndexOf returns -1 and the negative
                    // length makes GetString throw. A zero byte right at offset 2 gives an empty
                    // code.
                    StockCode = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, point, pos - point);
                    // The setter upper-cases the code, which keeps the key comparisons in
                    // DChartInnerFactorModel case-consistent.
                    data.StockCode = StockCode;

                    // Step past the terminator so the contract month is read from the next byte.
                    point = pos + 1;

                    data.FourPriceType = Type;

                    // 限月
                    data.ContractMonth = BitConverter.ToInt32(RecvBuffer, point);
                    point += 4;

                    // 統計日
                    data.OccurDate = BitConverter.ToInt32(RecvBuffer, point);
                    point += 4;

                    // 統計時刻
                    data.OccurTime = BitConverter.ToInt32(RecvBuffer, point);
                    point += 4;

                    // データ日付
                    data.DataDate = BitConverter.ToInt32(RecvBuffer, point);
                    point += 4;

                    // データ時刻
                    data.DataTime = BitConverter.ToInt32(RecvBuffer, point);
                    point += 4;
                    
                    // 売買高
                    data.MatchVolume = BitConverter.ToDouble(RecvBuffer, point);
                    point += 8;
                    
                    // 取組高
                    data.TrendItems = BitConverter.ToDouble(RecvBuffer, point);
                    point += 8;
                    
                    // 自己売
                    data.SelfSale = BitConverter.ToDouble(RecvBuffer, point);
                    point += 8;
                    
                    // 自己買い
                    data.SelfBuy = BitConverter.ToDouble(RecvBuffer, point);
                    point += 8;
                    
                    // 委託売
                    data.StoreSale = BitConverter.ToDouble(RecvBuffer, point);
                    point += 8;
                    
                    // 委託買
                    data.StoreBuy = BitConverter.ToDouble(RecvBuffer, point);
                    point += 8;

                    // データ削除サイン
                    if (BitConverter.ToInt16(RecvBuffer, point) == 1)
                        data.DeleteFlag = true;
                    else
                        data.DeleteFlag = false;
                    point += 2;

                    DateTime updTime = DateTime.FromOADate(BitConverter.ToDouble(RecvBuffer, point));
                    data.UpdateTime  = updTime;
                    point += 8;

                    // Live records are flagged false.
                    data.RefreshFlg = false;
                    return data;
                }
            }
        }
           
    }

}
