using System;

namespace Dorriren.Core {
    /// <summary>
    /// 始値・高値・安値・終値データ作成クラス
    /// </summary>
    public class DChartFourPriceCreator : DChartCreator {

        public DChartFourPriceCreator() { }

        #region メソッド

        /// <summary>
        /// 構成データの作成
        /// </summary>
        /// <param name="Type">ＲＥＡＬ種別</param>
        /// <param name="RecvBuffer">パケット内データ</param>
        /// <param name="Size">パケット内データサイズ</param>
        /// <returns>作成された値</returns>
        public override DData CreateData(DConstRealType.REALTYPE Type, byte[] RecvBuffer, int Size) {
            // Every read below uses BitConverter, so multi-byte fields are taken in the machine's
            // byte order with no swapping; the packet layout must match that order.
            try {
                // Offset runs from the start of RecvBuffer, not from Size; Size is never checked,
                // so a short packet only fails when a read runs past the end of the array.
                int Offset = 0;			//バッファのオフセットを初期化

                // The first two bytes of every packet hold the type number, which the caller has
                // already resolved into Type; field reads begin at byte 2.
                Offset += 2;			//ＲＥＡＬ種別の番号を飛ばすので、付加を付ける

                // The branches fall into three groups: empty-refresh headers, refresh bars that
                // carry no code, and stream bars that carry their own code. Any type not listed
                // returns null.
                switch (Type) {
                    case DConstRealType.REALTYPE.REFRESHHEADER:		//更新ヘッダの場合

                        //リフレッシュヘッダからリアル種別を抜き出す
                        DConstRealType.REALTYPE FourPriceType = this.GetRefreshHead(RecvBuffer);
                        // A header that reports no bars still yields a record so the receiver can
                        // tell "nothing to send" from "no reply". Identity comes from the
                        // creator's own settings, and DataFlag is set to false.
                        switch (FourPriceType) {
                            case DConstRealType.REALTYPE.MIN5_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN5_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN5_LIST_NONE:
                            case DConstRealType.REALTYPE.HOUR1_REFRESH_NONE:
                            case DConstRealType.REALTYPE.HOUR1_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.HOUR1_LIST_NONE:
                            case DConstRealType.REALTYPE.DAY1_REFRESH_NONE:
                            case DConstRealType.REALTYPE.DAY1_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.DAY1_LIST_NONE:
                            case DConstRealType.REALTYPE.WEEK1_REFRESH_NONE:
                            case DConstRealType.REALTYPE.WEEK1_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.WEEK1_LIST_NONE:
                            case DConstRealType.REALTYPE.MONTH1_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MONTH1_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MONTH1_LIST_NONE:
                            case DConstRealType.REALTYPE.SETSU1_REFRESH_NONE:
                            case DConstRealType.REALTYPE.SETSU1_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.SETSU1_LIST_NONE:
                            case DConstRealType.REALTYPE.MIN15_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN15_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN15_LIST_NONE:
                            case DConstRealType.REALTYPE.MIN1_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN1_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN1_LIST_NONE:
                            case DConstRealType.REALTYPE.MIN30_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN30_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN30_LIST_NONE:
                            case DConstRealType.REALTYPE.HOUR2_REFRESH_NONE:
                            case DConstRealType.REALTYPE.HOUR2_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.HOUR2_LIST_NONE:
                            case DConstRealType.REALTYPE.HOUR4_REFRESH_NONE:
                            case DConstRealType.REALTYPE.HOUR4_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.HOUR4_LIST_NONE:
                                DChartFourPriceData Four1Data = new DChartFourPriceData();
                                Four1Data.StockCode = this.StockCode;
                                Four1Data.ContractMonth = this.ContractMonth;
                                Four1Data.OccurDate = this.OccurDate;
                                Four1Data.FourPriceType = FourPriceType;
                                Four1Data.DataFlag = false;
                                return (DData)Four1Data;
                            default:
                                // A refresh header naming a type outside the empty-result set
                                // yields null, so nothing is reported for it.
                                return null;
                        }

                    case DConstRealType.REALTYPE.REFRESHOPTIONHEADER:		//リフレッシュオプションの場合

                        //リフレッシュヘッダからリアル種別を抜き出す
                        DConstRealType.REALTYPE OptionFourPriceType = this.GetRefreshHead(RecvBuffer);
                        // Option headers reuse the future layout but also copy the strike and the
                        // put/call value. The option branch has no _LIST_NONE variants.
                        switch (OptionFourPriceType) {
                            case DConstRealType.REALTYPE.MIN5OPTION_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN5OPTION_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.HOUR1OPTION_REFRESH_NONE:
                            case DConstRealType.REALTYPE.HOUR1OPTION_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.DAY1OPTION_REFRESH_NONE:
                            case DConstRealType.REALTYPE.DAY1OPTION_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.WEEK1OPTION_REFRESH_NONE:
                            case DConstRealType.REALTYPE.WEEK1OPTION_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MONTH1OPTION_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MONTH1OPTION_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.SETSU1OPTION_REFRESH_NONE:
                            case DConstRealType.REALTYPE.SETSU1OPTION_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN15OPTION_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN15OPTION_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN1OPTION_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN1OPTION_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN30OPTION_REFRESH_NONE:
                            case DConstRealType.REALTYPE.MIN30OPTION_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.HOUR2OPTION_REFRESH_NONE:
                            case DConstRealType.REALTYPE.HOUR2OPTION_DELAY_REFRESH_NONE:
                            case DConstRealType.REALTYPE.HOUR4OPTION_REFRESH_NONE:
                            case DConstRealType.REALTYPE.HOUR4OPTION_DELAY_REFRESH_NONE:
                                DChartFourPriceData Four2Data = new DChartFourPriceData();
                                Four2Data.StockCode = this.StockCode;
                                Four2Data.ContractMonth = this.ContractMonth;
                                Four2Data.RightExercisePrice = this.RightExercisePrice;
                                Four2Data.PutOrCall = this.PutOrCall;
                                Four2Data.OccurDate = this.OccurDate;
                                Four2Data.FourPriceType = OptionFourPriceType;
                                Four2Data.DataFlag = false;
                                return (DData)Four2Data;
                            default:
                                // The same rule applies as for the future header: any other type
                                // returns null.
                                return null;
                        }

                    // Refresh and list bars carry no stock code in the packet, so the code, strike
                    // and put/call come from this creator. Futures and options share one layout
                    // here, and options do not read a strike field from the packet.
                    case DConstRealType.REALTYPE.MIN5_REFRESH:			//５分足更新の場合
                    case DConstRealType.REALTYPE.MIN5_DELAY_REFRESH:	//５分足遅延日更新の場合
                    case DConstRealType.REALTYPE.MIN5_LIST:				//５分足一覧の場合
                    case DConstRealType.REALTYPE.HOUR1_REFRESH:			//１時間足更新の場合
                    case DConstRealType.REALTYPE.HOUR1_DELAY_REFRESH:	//１時間足遅延日更新の場合
                    case DConstRealType.REALTYPE.HOUR1_LIST:			//１時間足一覧の場合
                    case DConstRealType.REALTYPE.DAY1_REFRESH:			//１日足更新の場合
                    case DConstRealType.REALTYPE.DAY1_DELAY_REFRESH:	//１日足遅延日更新の場合
                    case DConstRealType.REALTYPE.DAY1_LIST:				//１日足一覧の場合
                    case DConstRealType.REALTYPE.WEEK1_REFRESH:			//週足更新の場合
                    case DConstRealType.REALTYPE.WEEK1_DELAY_REFRESH:	//週足遅延日更新の場合
                    case DConstRealType.REALTYPE.WEEK1_LIST:			//週足一覧の場合
                    case DConstRealType.REALTYPE.MONTH1_REFRESH:		//月足更新の場合
                    case DConstRealType.REALTYPE.MONTH1_DELAY_REFRESH:	//月足遅延日更新の場合
                    case DConstRealType.REALTYPE.MONTH1_LIST:			//月足一覧の場合
                    case DConstRealType.REALTYPE.SETSU1_REFRESH:		//節足更新の場合
                    case DConstRealType.REALTYPE.SETSU1_DELAY_REFRESH:	//節足遅延日更新の場合
                    case DConstRealType.REALTYPE.SETSU1_LIST:			//節足一覧の場合
                    case DConstRealType.REALTYPE.MIN15_REFRESH:			//１５分足更新の場合
                    case DConstRealType.REALTYPE.MIN15_DELAY_REFRESH:	//１５分足遅延日更新の場合
                    case DConstRealType.REALTYPE.MIN15_LIST:			//１５分足一覧の場合
                    case DConstRealType.REALTYPE.MIN1_REFRESH:			//１分足更新の場合
                    case DConstRealType.REALTYPE.MIN1_DELAY_REFRESH:	//１分足遅延日更新の場合
                    case DConstRealType.REALTYPE.MIN1_LIST:				//１分足一覧の場合
                    case DConstRealType.REALTYPE.MIN5OPTION_REFRESH:	//５分足更新の場合
                    case DConstRealType.REALTYPE.MIN5OPTION_DELAY_REFRESH:	//５分足遅延日更新の場合
                    case DConstRealType.REALTYPE.HOUR1OPTION_REFRESH:	//１時間足更新の場合
                    case DConstRealType.REALTYPE.HOUR1OPTION_DELAY_REFRESH:	//１時間足遅延日更新の場合
                    case DConstRealType.REALTYPE.DAY1OPTION_REFRESH:	//１日足更新の場合
                    case DConstRealType.REALTYPE.DAY1OPTION_DELAY_REFRESH:	//１日足遅延日更新の場合
                    case DConstRealType.REALTYPE.WEEK1OPTION_REFRESH:	//週足更新の場合
                    case DConstRealType.REALTYPE.WEEK1OPTION_DELAY_REFRESH:	//週足遅延日更新の場合
                    case DConstRealType.REALTYPE.MONTH1OPTION_REFRESH:	//月足更新の場合
                    case DConstRealType.REALTYPE.MONTH1OPTION_DELAY_REFRESH:	//月足遅延日更新の場合
                    case DConstRealType.REALTYPE.SETSU1OPTION_REFRESH:	//節足更新の場合
                    case DConstRealType.REALTYPE.SETSU1OPTION_DELAY_REFRESH:	//節足遅延日更新の場合
                    case DConstRealType.REALTYPE.MIN15OPTION_REFRESH:	//１５分足更新の場合
                    case DConstRealType.REALTYPE.MIN15OPTION_DELAY_REFRESH:	//１５分足遅延日更新の場合
                    case DConstRealType.REALTYPE.MIN1OPTION_REFRESH:	//１分足更新の場合
                    case DConstRealType.REALTYPE.MIN1OPTION_DELAY_REFRESH:	//１分足遅延日更新の場合
                    case DConstRealType.REALTYPE.MIN30_REFRESH:			//３０分足更新の場合
                    case DConstRealType.REALTYPE.MIN30_DELAY_REFRESH:	//３０分足遅延日更新の場合
                    case DConstRealType.REALTYPE.MIN30_LIST:			//３０分足一覧の場合
                    case DConstRealType.REALTYPE.HOUR2_REFRESH:			//２時間足更新の場合
                    case DConstRealType.REALTYPE.HOUR2_DELAY_REFRESH:	//２時間足遅延日更新の場合
                    case DConstRealType.REALTYPE.HOUR2_LIST:			//２時間足一覧の場合
                    case DConstRealType.REALTYPE.HOUR4_REFRESH:			//４時間足更新の場合
                    case DConstRealType.REALTYPE.HOUR4_DELAY_REFRESH:	//４時間足遅延日更新の場合
                    case DConstRealType.REALTYPE.HOUR4_LIST:			//４時間足一覧の場合
                    case DConstRealType.REALTYPE.MIN30OPTION_REFRESH:	//３０分足更新の場合
                    case DConstRealType.REALTYPE.MIN30OPTION_DELAY_REFRESH:	//３０分足遅延日更新の場合
                    case DConstRealType.REALTYPE.HOUR2OPTION_REFRESH:	//２時間足更新の場合
                    case DConstRealType.REALTYPE.HOUR2OPTION_DELAY_REFRESH:	//２時間足遅延日更新の場合
                    case DConstRealType.REALTYPE.HOUR4OPTION_REFRESH:	//４時間足更新の場合
                    case DConstRealType.REALTYPE.HOUR4OPTION_DELAY_REFRESH:	//４時間足遅延日更新の場合

                        // The layout after the 2-byte type is: month 4, date 4, time 4, month kind
                        // 1, data date 4, data time 4, then four blocks of price 8 + flag 3, then
                        // two 8-byte volumes, a 2-byte delete flag and an 8-byte time. The time
                        // starts at byte 2+21+44+16+2 = 85.
                        DChartFourPriceData Four3Data = new DChartFourPriceData();	//リフレッシュ始値・高値・安値・終値データ作成

                        Four3Data.StockCode = this.StockCode;
                        Four3Data.RightExercisePrice = this.RightExercisePrice;
                        Four3Data.PutOrCall = this.PutOrCall;
                        Four3Data.FourPriceType = Type;
                        Four3Data.ContractMonth = BitConverter.ToInt32(RecvBuffer, Offset);		//限月取得
                        Offset += sizeof(Int32);
                        Four3Data.OccurDate = BitConverter.ToInt32(RecvBuffer, Offset);			//発生年月日取得
                        Offset += sizeof(Int32);
                        Four3Data.OccurTime = BitConverter.ToInt32(RecvBuffer, Offset);			//発生時刻取得
                        Offset += sizeof(Int32);
                        // This reads the same 1-byte Shift_JIS field that the other branches read
                        // through GetShiftJISString.
                        Four3Data.ContractMonthType = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, Offset, 1);		//限月区分取得
                        Offset += 1;
                        Four3Data.DataDate = BitConverter.ToInt32(RecvBuffer, Offset);			//始値詳細データ更新年月日取得
                        Offset += sizeof(Int32);
                        Four3Data.DataTime = BitConverter.ToInt32(RecvBuffer, Offset);			//始値詳細データ更新時刻取得
                        Offset += sizeof(Int32);

                        Four3Data.OpeningPrice = BitConverter.ToDouble(RecvBuffer, Offset);		//始値
                        Offset += sizeof(Double);
                        Four3Data.OpeningFlag = this.GetShiftJISString(RecvBuffer, Offset, 3);	//始値先物フラグ
                        Offset += 3;
                        Four3Data.HighestPrice = BitConverter.ToDouble(RecvBuffer, Offset);		//高値
                        Offset += sizeof(Double);
                        Four3Data.HighestFlag = this.GetShiftJISString(RecvBuffer, Offset, 3);	//高値先物フラグ
                        Offset += 3;
                        Four3Data.LowestPrice = BitConverter.ToDouble(RecvBuffer, Offset);		//安値
                        Offset += sizeof(Double);
                        Four3Data.LowestFlag = this.GetShiftJISString(RecvBuffer, Offset, 3);	//安値先物フラグ
                        Offset += 3;
                        Four3Data.ClosingPrice = BitConverter.ToDouble(RecvBuffer, Offset);		//終値
                        Offset += sizeof(Double);
                        Four3Data.ClosingFlag = this.GetShiftJISString(RecvBuffer, Offset, 3);	//終値先物フラグ
                        Offset += 3;
                        Four3Data.MatchVolume = BitConverter.ToDouble(RecvBuffer, Offset);		//約定数量
                        Offset += sizeof(Double);
                        Four3Data.TotalVolume = BitConverter.ToDouble(RecvBuffer, Offset);		//出来高
                        Offset += sizeof(Double);

                        // Only the exact value 1 sets DeleteFlag; 0, 2 or any other value is
                        // treated as false.
                        if (BitConverter.ToInt16(RecvBuffer, Offset) == 1)		//データ内時刻削除フラグ取得
                            Four3Data.DeleteFlag = true;
                        else
                            Four3Data.DeleteFlag = false;
                        Offset += 2;

                        // The delivery time is an OLE Automation date, days since 1899-12-30
                        // stored as a double. FromOADate throws ArgumentException when the value
                        // is out of range, and the catch below turns that into null.
                        Four3Data.UpdateTime = DateTime.FromOADate(BitConverter.ToDouble(RecvBuffer, Offset));    //配信時間
                        // RefreshFlag marks records that came from a refresh or list request, so
                        // they can be told apart from the bars that stream in.
                        Four3Data.RefreshFlag = true;
                        Four3Data.BodySize = this.BodySize;

                        return Four3Data;

                    case DConstRealType.REALTYPE.MIN5:		//５分足の場合
                    case DConstRealType.REALTYPE.MIN5_DELAY:	//５分足遅延日の場合
                    case DConstRealType.REALTYPE.HOUR1:		//１時間足の場合
                    case DConstRealType.REALTYPE.HOUR1_DELAY:		//１時間足遅延日の場合
                    case DConstRealType.REALTYPE.DAY1:		//１日足の場合
                    case DConstRealType.REALTYPE.DAY1_DELAY:		//１日足遅延日の場合
                    case DConstRealType.REALTYPE.WEEK1:		//週足の場合
                    case DConstRealType.REALTYPE.WEEK1_DELAY:		//週足遅延日の場合
                    case DConstRealType.REALTYPE.MONTH1:	//月足の場合
                    case DConstRealType.REALTYPE.MONTH1_DELAY:		//月足遅延日の場合
                    case DConstRealType.REALTYPE.SETSU1:	//節足の場合
                    case DConstRealType.REALTYPE.SETSU1_DELAY:		//節足遅延日の場合
                    case DConstRealType.REALTYPE.MIN15:	//１５分足の場合
                    case DConstRealType.REALTYPE.MIN15_DELAY:		//１５分足遅延日の場合
                    case DConstRealType.REALTYPE.MIN1:		//１分足の場合
                    case DConstRealType.REALTYPE.MIN1_DELAY:		//１分足遅延日の場合
                    case DConstRealType.REALTYPE.MIN30:	//３０分足の場合
                    case DConstRealType.REALTYPE.MIN30_DELAY:		//３０分足遅延日の場合
                    case DConstRealType.REALTYPE.HOUR2:	//２時間足の場合
                    case DConstRealType.REALTYPE.HOUR2_DELAY:		//２時間足遅延日の場合
                    case DConstRealType.REALTYPE.HOUR4:	//４時間足の場合
                    case DConstRealType.REALTYPE.HOUR4_DELAY:		//４時間足遅延日の場合

                        // Stream bars start with a NUL-terminated Shift_JIS stock code of variable
                        // length, so every offset after it depends on the length of the code.
                        DChartFourPriceData Four4Data = new DChartFourPriceData();

                        // When no NUL byte follows, IndexOf returns -1. The length becomes
                        // negative, GetShiftJISString is expected to throw, and the packet gives
                        // null.
                        Int32 EndStockCode = Array.IndexOf(RecvBuffer, (byte)0, Offset);
                        Four4Data.StockCode = this.GetShiftJISString(RecvBuffer, Offset, EndStockCode - Offset);
                        // Skips the terminator. For a code of 4 bytes, the month starts at 2+4+1 =
                        // 7.
                        Offset = EndStockCode + 1;
                        Four4Data.FourPriceType = Type;

                        Four4Data.ContractMonth = BitConverter.ToInt32(RecvBuffer, Offset);		//限月取得
                        Offset += sizeof(Int32);
                        Four4Data.OccurDate = BitConverter.ToInt32(RecvBuffer, Offset);			//発生年月日取得
                        Offset += sizeof(Int32);
                        Four4Data.OccurTime = BitConverter.ToInt32(RecvBuffer, Offset);			//発生時刻取得
                        Offset += sizeof(Int32);
                        Four4Data.ContractMonthType = this.GetShiftJISString(RecvBuffer, Offset, 1);		//限月区分取得
                        Offset += 1;
                        Four4Data.DataDate = BitConverter.ToInt32(RecvBuffer, Offset);			//始値詳細データ更新年月日取得
                        Offset += sizeof(Int32);
                        Four4Data.DataTime = BitConverter.ToInt32(RecvBuffer, Offset);			//始値詳細データ更新時刻取得
                        Offset += sizeof(Int32);

                        Four4Data.OpeningPrice = BitConverter.ToDouble(RecvBuffer, Offset);		//始値
                        Offset += sizeof(Double);
                        Four4Data.OpeningFlag = this.GetShiftJISString(RecvBuffer, Offset, 3);	//始値先物フラグ
                        Offset += 3;
                        Four4Data.HighestPrice = BitConverter.ToDouble(RecvBuffer, Offset);		//高値
                        Offset += sizeof(Double);
                        Four4Data.HighestFlag = this.GetShiftJISString(RecvBuffer, Offset, 3);	//高値先物フラグ
                        Offset += 3;
                        Four4Data.LowestPrice = BitConverter.ToDouble(RecvBuffer, Offset);		//安値
                        Offset += sizeof(Double);
                        Four4Data.LowestFlag = this.GetShiftJISString(RecvBuffer, Offset, 3);	//安値先物フラグ
                        Offset += 3;
                        Four4Data.ClosingPrice = BitConverter.ToDouble(RecvBuffer, Offset);		//終値
                        Offset += sizeof(Double);
                        Four4Data.ClosingFlag = this.GetShiftJISString(RecvBuffer, Offset, 3);	//終値先物フラグ
                        Offset += 3;
                        Four4Data.MatchVolume = BitConverter.ToDouble(RecvBuffer, Offset);		//約定数量
                        Offset += sizeof(Double);
                        Four4Data.TotalVolume = BitConverter.ToDouble(RecvBuffer, Offset);		//出来高
                        Offset += sizeof(Double);

                        if (BitConverter.ToInt16(RecvBuffer, Offset) == 1)		//データ内時刻削除フラグ取得
                            Four4Data.DeleteFlag = true;
                        else
                            Four4Data.DeleteFlag = false;
                        Offset += 2;

                        Four4Data.UpdateTime = DateTime.FromOADate(BitConverter.ToDouble(RecvBuffer, Offset));    //配信時間
                        // Stream bars are marked with RefreshFlag false so consumers do not treat
                        // them as part of a refresh batch.
                        Four4Data.RefreshFlag = false;
                        Four4Data.BodySize = this.BodySize;

                        return Four4Data;

                    case DConstRealType.REALTYPE.MIN5OPTION:		//オプションの場合
                    case DConstRealType.REALTYPE.MIN5OPTION_DELAY:	//オプション遅延日の場合
                    case DConstRealType.REALTYPE.HOUR1OPTION:		//オプションの場合
                    case DConstRealType.REALTYPE.HOUR1OPTION_DELAY:		//オプション遅延日の場合
                    case DConstRealType.REALTYPE.DAY1OPTION:
                    case DConstRealType.REALTYPE.DAY1OPTION_DELAY:		//オプション遅延日の場合
                    case DConstRealType.REALTYPE.WEEK1OPTION:		//オプションの場合
                    case DConstRealType.REALTYPE.WEEK1OPTION_DELAY:		//オプション遅延日の場合
                    case DConstRealType.REALTYPE.MONTH1OPTION:
                    case DConstRealType.REALTYPE.MONTH1OPTION_DELAY:		//オプション遅延日の場合
                    case DConstRealType.REALTYPE.SETSU1OPTION:	//オプションの場合
                    case DConstRealType.REALTYPE.SETSU1OPTION_DELAY:		//オプション遅延日の場合
                    case DConstRealType.REALTYPE.MIN15OPTION:	//オプションの場合
                    case DConstRealType.REALTYPE.MIN15OPTION_DELAY:		//オプション遅延日の場合
                    case DConstRealType.REALTYPE.MIN1OPTION:			//オプションの場合
                    case DConstRealType.REALTYPE.MIN1OPTION_DELAY:		//オプション遅延日の場合
                    case DConstRealType.REALTYPE.MIN30OPTION:		//オプションの場合
                    case DConstRealType.REALTYPE.MIN30OPTION_DELAY:		//オプション遅延日の場合
                    case DConstRealType.REALTYPE.HOUR2OPTION:		//オプションの場合
                    case DConstRealType.REALTYPE.HOUR2OPTION_DELAY:		//オプション遅延日の場合
                    case DConstRealType.REALTYPE.HOUR4OPTION:		//オプションの場合
                    case DConstRealType.REALTYPE.HOUR4OPTION_DELAY:		//オプション遅延日の場合
                        // Option stream bars place an 8-byte strike and a 4-byte put/call value
                        // between the code and the month. Every later field sits 12 bytes later
                        // than in the future layout.
                        DChartFourPriceData Four5Data = new DChartFourPriceData();

                        Int32 OptionEndStockCode = Array.IndexOf(RecvBuffer, (byte)0, Offset);
                        Four5Data.StockCode = this.GetShiftJISString(RecvBuffer, Offset, OptionEndStockCode - Offset);
                        Offset = OptionEndStockCode + 1;
                        Four5Data.FourPriceType = Type;
                        Four5Data.RightExercisePrice = BitConverter.ToDouble(RecvBuffer, Offset);	//権利行使価格
                        Offset += sizeof(Double);
                        Four5Data.PutOrCall = BitConverter.ToInt32(RecvBuffer, Offset);				//権利行使請求区分
                        Offset += sizeof(Int32);
                        Four5Data.ContractMonth = BitConverter.ToInt32(RecvBuffer, Offset);				//限月取得
                        Offset += sizeof(Int32);
                        Four5Data.OccurDate = BitConverter.ToInt32(RecvBuffer, Offset);					//発生年月日取得
                        Offset += sizeof(Int32);
                        Four5Data.OccurTime = BitConverter.ToInt32(RecvBuffer, Offset);					//発生時刻取得
                        Offset += sizeof(Int32);
                        Four5Data.ContractMonthType = this.GetShiftJISString(RecvBuffer, Offset, 1);	//限月区分取得
                        Offset += 1;
                        Four5Data.DataDate = BitConverter.ToInt32(RecvBuffer, Offset);					//始値詳細データ更新年月日取得
                        Offset += sizeof(Int32);
                        Four5Data.DataTime = BitConverter.ToInt32(RecvBuffer, Offset);					//始値詳細データ更新時刻取得
                        Offset += sizeof(Int32);

                        Four5Data.OpeningPrice = BitConverter.ToDouble(RecvBuffer, Offset);		//始値
                        Offset += sizeof(Double);
                        Four5Data.OpeningFlag = this.GetShiftJISString(RecvBuffer, Offset, 3);	//始値先物フラグ
                        Offset += 3;
                        Four5Data.HighestPrice = BitConverter.ToDouble(RecvBuffer, Offset);		//高値
                        Offset += sizeof(Double);
                        Four5Data.HighestFlag = this.GetShiftJISString(RecvBuffer, Offset, 3);	//高値先物フラグ
                        Offset += 3;
                        Four5Data.LowestPrice = BitConverter.ToDouble(RecvBuffer, Offset);		//安値
                        Offset += sizeof(Double);
                        Four5Data.LowestFlag = this.GetShiftJISString(RecvBuffer, Offset, 3);	//安値先物フラグ
                        Offset += 3;
                        Four5Data.ClosingPrice = BitConverter.ToDouble(RecvBuffer, Offset);		//終値
                        Offset += sizeof(Double);
                        Four5Data.ClosingFlag = this.GetShiftJISString(RecvBuffer, Offset, 3);	//終値先物フラグ
                        Offset += 3;
                        Four5Data.MatchVolume = BitConverter.ToDouble(RecvBuffer, Offset);		//約定数量
                        Offset += sizeof(Double);
                        Four5Data.TotalVolume = BitConverter.ToDouble(RecvBuffer, Offset);		//出来高
                        Offset += sizeof(Double);

                        if (BitConverter.ToInt16(RecvBuffer, Offset) == 1)		//データ内時刻削除フラグ取得
                            Four5Data.DeleteFlag = true;
                        else
                            Four5Data.DeleteFlag = false;
                        Offset += 2;

                        Four5Data.UpdateTime = DateTime.FromOADate(BitConverter.ToDouble(RecvBuffer, Offset));    //配信時間
                        // This branch does not set BodySize, so option stream records keep the
                        // default of 0.
                        Four5Data.RefreshFlag = false;

                        return Four5Data;

                    default:
                        return null;
                }
            } catch (System.NotSupportedException) {
                // Each decode failure yields null rather than an exception, so callers must treat
                // null as "packet not usable". The ArgumentException catch comes last because the
                // two before it derive from it.
                return null;
            } catch (System.ArgumentNullException) {
                return null;
            } catch (System.ArgumentOutOfRangeException) {
                return null;
            } catch (System.ArgumentException) {
                return null;
            }

        }
        #endregion
    }
}
