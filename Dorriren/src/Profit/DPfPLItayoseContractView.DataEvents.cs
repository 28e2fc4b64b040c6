/*
 * Routes price, volume and board events for each contract month into the view's stored data and,
 * after receive mode has been reached, onto the display. Non-empty handlers that take a sender and
 * a DPLModel.DPLDetails are live events: each calls StoreData with a DataCategory and DataType,
 * then calls DisplayPartialData when ReqFlg is above 1, and the open, high, low and After3 price
 * handlers do so only if StoreData returned true. Handlers that take a
 * DPLBeforePriceModel.DPLDetails only store previous-day and one-year term figures; those values
 * are redrawn when a live high, low or volume event displays their categories. Board handlers for
 * each basetu row ignore hana, temporary, sell and buy values whenever IsRecievedAgreeData reports
 * agree data for that row.
 */
namespace Dorriren.Profit
{
    public partial class DPfPLItayoseContractView : DPfPLView, Dorriren.Core.IMasterUpdateable
    {
        #region 価格イベントハンドラ

        /// <summary>
        /// ３本指イベントハンドラ
        /// </summary>
        private void After3Price(object sender, Core.DPLModel.DPLDetails d)
        {
            // Only contract month indexes above zero are handled. An event with index zero or
            // below is dropped before anything is stored, so mDispLowestFlg, the stored data and
            // the display all stay as they were.
            if (d.ContractMonthIndex > 0)
            {
                // mDispLowestFlg is set only when the last basetu recorded in stockInfo is After3.
                // Nothing in these handlers clears it, so once set it stays true for every later
                // event, whether or not the new value is stored.
                if (this.stockInfo.lastBasetu == Dorriren.Core.DPLView.BASETU_TYPE.After3) this.mDispLowestFlg = true;

                //値を格納
                bool isStored = this.StoreData(d, DataCategory.After3, DataType.Agree);

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    //ネットから受信
                    if (isStored)
                    {
                        //表示
                        this.DisplayPartialData(d, DataCategory.After3, DataType.Agree);
                        // EraseHanaInfo is keyed by contract month index alone, not by basetu row.
                        // It runs only when the After3 Agree value was stored and ReqFlg is above
                        // 1, after that value has been drawn. Before receive mode, the agreed
                        // value is stored but the hana info is left in place.
                        this.EraseHanaInfo(d.ContractMonthIndex);
                    }
                }
            }

        }

        /// <summary>
        /// 最終イベントハンドラ
        /// </summary>
        private void AfterEndPrice(object sender, Core.DPLModel.DPLDetails d)
        {

        }

        /// <summary>
        /// 前場１本指イベントハンドラ
        /// </summary>
        private void Morning1OpenPrice(object sender, Core.DPLModel.DPLDetails d)
        {

            //値を格納
            bool isStored = this.StoreData(d, DataCategory.Morning1Opening, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.Morning1Opening, DataType.Normal);
                }
            }
        }

        /// <summary>
        /// 後場１本指イベントハンドラ
        /// </summary>
        private void Morning2OpenPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.Morning2Opening, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.Morning2Opening, DataType.Normal);
                }
            }
        }

        /// <summary>
        /// 養い１本指イベントハンドラ
        /// </summary>
        private void Morning3OpenPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.Morning3Opening, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.Morning3Opening, DataType.Normal);
                }
            }
        }

        /// <summary>
        /// 前場１本指イベントハンドラ
        /// </summary>
        private void After1OpenPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.After1Opening, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.After1Opening, DataType.Normal);
                }
            }
        }
        /// <summary>
        /// 後場１本指イベントハンドラ
        /// </summary>
        private void After2OpenPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.After2Opening, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.After2Opening, DataType.Normal);
                }
            }
        }

        /// <summary>
        /// 養い１本指イベントハンドラ
        /// </summary>
        private void After3OpenPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.After3Opening, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.After3Opening, DataType.Normal);
                }
            }
        }

        /// <summary>
        /// 前場高値イベントハンドラ
        /// </summary>
        private void Morning1HighPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.Morning1Highest, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.Morning1Highest, DataType.Normal);

                    // A stored Morning1 high also redraws the one-year term high with
                    // DataType.Term. TermHightestPrice only stores that category and never
                    // displays it, so live high events like this one are where its cell is
                    // refreshed. If StoreData rejected the value, neither cell is redrawn.
                    this.DisplayPartialData(d, DataCategory.TermHighestPrice, DataType.Term);//直近高値
                }

            }
        }

        /// <summary>
        /// 後場高値イベントハンドラ
        /// </summary>
        private void Morning2HighPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.Morning2Highest, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.Morning2Highest, DataType.Normal);

                    // Same pairing as the Morning1 high: the Morning2 high cell and the term-high
                    // cell are redrawn together, and both are skipped when StoreData returns false
                    // or ReqFlg is still 1 or lower.
                    this.DisplayPartialData(d, DataCategory.TermHighestPrice, DataType.Term);//直近高値
                }

            }
        }

        /// <summary>
        /// 養い高値イベントハンドラ
        /// </summary>
        private void Morning3HighPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.Morning3Highest, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.Morning3Highest, DataType.Normal);
                    // The term high is redrawn after the Morning3 high cell. Removing this call
                    // would leave the term-high cell showing its old content until another high
                    // event for the same contract arrives.
                    this.DisplayPartialData(d, DataCategory.TermHighestPrice, DataType.Term);//直近高値
                }
            }
        }

        /// <summary>
        /// 前場高値イベントハンドラ
        /// </summary>
        private void After1HighPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.After1Highest, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.After1Highest, DataType.Normal);

                    // The After1 high drives the same two redraws. The term-high figure redrawn
                    // here comes from the category that TermHightestPrice stored, not from the
                    // current event's category.
                    this.DisplayPartialData(d, DataCategory.TermHighestPrice, DataType.Term);//直近高値
                }
            }
        }

        /// <summary>
        /// 後場高値イベントハンドラ
        /// </summary>
        private void After2HighPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.After2Highest, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.After2Highest, DataType.Normal);
                    // The After2 high redraws the term high as well. It passes the live event d,
                    // so the display call receives this event's contract month index even though
                    // the term figure was stored from a DPLBeforePriceModel event.
                    this.DisplayPartialData(d, DataCategory.TermHighestPrice, DataType.Term);//直近高値
                }

            }
        }

        /// <summary>
        /// 後場高値イベントハンドラ
        /// </summary>
        private void After3HighPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.After3Highest, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.After3Highest, DataType.Normal);
                    // The After3 high also refreshes the term high. Unlike After3Price, this
                    // handler has no contract month index check, so every index is passed on to
                    // StoreData.
                    this.DisplayPartialData(d, DataCategory.TermHighestPrice, DataType.Term);//直近高値
                }
            }
        }

        /// <summary>
        /// 前場安値イベントハンドラ
        /// </summary>
        private void Morning1LowPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.Morning1Lowest, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.Morning1Lowest, DataType.Normal);
                    // A stored Morning1 low also redraws the one-year term low with DataType.Term.
                    // TermLowestPrice only stores that category, so live low events are where its
                    // cell is refreshed. Nothing is drawn when StoreData returns false.
                    this.DisplayPartialData(d, DataCategory.TermLowestPrice, DataType.Term);//直近安値
                }
            }
        }

        /// <summary>
        /// 後場安値イベントハンドラ
        /// </summary>
        private void Morning2LowPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.Morning2Lowest, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.Morning2Lowest, DataType.Normal);
                    // The Morning2 low redraws the term-low cell together with its own cell, in
                    // the same order as the other low handlers: the session cell first, then the
                    // term cell.
                    this.DisplayPartialData(d, DataCategory.TermLowestPrice, DataType.Term);//直近安値
                }
            }
        }

        /// <summary>
        /// 養い安値イベントハンドラ
        /// </summary>
        private void Morning3LowPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.Morning3Lowest, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.Morning3Lowest, DataType.Normal);
                    // The Morning3 low redraws the term low as well. Both redraws depend on the
                    // same isStored result, so they either both happen or neither does.
                    this.DisplayPartialData(d, DataCategory.TermLowestPrice, DataType.Term);//直近安値
                }
            }
        }

        /// <summary>
        /// 前場安値イベントハンドラ
        /// </summary>
        private void After1LowPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.After1Lowest, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.After1Lowest, DataType.Normal);
                    // After1 follows the same low pattern. The term-low date category stored by
                    // TermLowestPriceDate is not redrawn here; only the price category is.
                    this.DisplayPartialData(d, DataCategory.TermLowestPrice, DataType.Term);//直近安値
                }
            }
        }

        /// <summary>
        /// 前場安値イベントハンドラ
        /// </summary>
        private void After2LowPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.After2Lowest, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.After2Lowest, DataType.Normal);
                    // The After2 low refreshes the term-low cell from the value TermLowestPrice
                    // stored earlier. It runs only once ReqFlg has gone above 1.
                    this.DisplayPartialData(d, DataCategory.TermLowestPrice, DataType.Term);//直近安値
                }
            }
        }

        /// <summary>
        /// 前場安値イベントハンドラ
        /// </summary>
        private void After3LowPrice(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            bool isStored = this.StoreData(d, DataCategory.After3Lowest, DataType.Normal);

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //ネットから受信
                if (isStored)
                {
                    //表示
                    this.DisplayPartialData(d, DataCategory.After3Lowest, DataType.Normal);
                    // The After3 low is the last of the six low handlers that redraw the term low.
                    // Each of them calls DisplayPartialData with TermLowestPrice and
                    // DataType.Term.
                    this.DisplayPartialData(d, DataCategory.TermLowestPrice, DataType.Term);//直近安値
                }
            }
        }

        /// <summary>
        /// 前日終値イベントハンドラ
        /// </summary>
        private void ZenjitsuHi(object sender, Core.DPLModel.DPLDetails d)
        {
            // Uses the same index check as After3Price. StoreData's result is ignored, so once
            // ReqFlg is above 1 the display runs for every event with an index above zero. The
            // value is stored with DataType.Dummy but drawn with DataType.Rate.
            if (d.ContractMonthIndex > 0)
            {
                //値を格納
                this.StoreData(d, DataCategory.Zenjitsuhi, DataType.Dummy);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                    this.DisplayPartialData(d, DataCategory.Zenjitsuhi, DataType.Rate);
            }
        }

        /// <summary>
        /// 直近1年の期間高値を処理します
        /// </summary>
        /// <param name="d">The d.</param>
        private void TermHightestPrice(Core.DPLBeforePriceModel.DPLDetails d)
        {
            //値を格納
            if (d.ContractMonthIndex > 0)
                this.StoreData(d, DataCategory.TermHighestPrice);
        }

        /// <summary>
        /// 直近1年の期間高値日付を処理します
        /// </summary>
        private void TermHightestPriceDate(Core.DPLBeforePriceModel.DPLDetails d)
        {
            //値を格納
            if (d.ContractMonthIndex > 0)
                this.StoreData(d, DataCategory.TermHighestPriceDate);
        }

        /// <summary>
        /// 直近1年の期間安値を処理します
        /// </summary>
        private void TermLowestPrice(Core.DPLBeforePriceModel.DPLDetails d)
        {
            //値を格納
            if (d.ContractMonthIndex > 0)
                this.StoreData(d, DataCategory.TermLowestPrice);
        }

        /// <summary>
        /// 直近1年の期間安値日付を処理します
        /// </summary>
        private void TermLowestPriceDate(Core.DPLBeforePriceModel.DPLDetails d)
        {
            //値を格納
            if (d.ContractMonthIndex > 0)
                this.StoreData(d, DataCategory.TermLowestPriceDate);
        }

        #endregion 価格イベントハンドラ

        #region 出来高イベントハンドラ

        /// <summary>
        /// 総約定代金イベントハンドラ
        /// </summary>
        private void VolumeTotalContract(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            this.StoreData(d, DataCategory.Volume, DataType.Dummy);//event

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //表示
                DisplayPartialData(d, DataCategory.Volume, DataType.Volume);
                // The previous-day volume is stored only by ZenjitsuVolumeContract, which never
                // displays it. A total-volume event is therefore what redraws it, and that happens
                // on every such event once ReqFlg is above 1, because this handler does not check
                // StoreData's result.
                DisplayPartialData(d, DataCategory.VolumeZenjitsu, DataType.Volume);
                // Redraws the one-year highest volume that TermHighestVolume stored. The matching
                // date category is stored but is not redrawn by any handler in this set.
                DisplayPartialData(d, DataCategory.TermHighestVolume, DataType.Volume);
                // Redraws the one-year lowest volume that TermLowestVolume stored. All four volume
                // cells are drawn with DataType.Volume, whatever type the value was stored under.
                DisplayPartialData(d, DataCategory.TermLowestVolume, DataType.Volume);
            }
        }

        /// <summary>
        /// 約定数量イベントハンドラ
        /// </summary>
        private void MatchVolumeContract(object sender, Core.DPLModel.DPLDetails d)
        {
            //値を格納
            this.StoreData(d, DataCategory.MatchVolume, DataType.Dummy);//event

            //受信モードになったことがあれば
            if (this.ReqFlg > 1)
            {
                //表示
                this.DisplayPartialData(d, DataCategory.MatchVolume, DataType.Volume);
                // The previous-day matched quantity is stored by ZenjitsuMatchVolumeContract and
                // redrawn only from this live event. No index check is made here, so every
                // contract month index reaches StoreData and DisplayPartialData.
                this.DisplayPartialData(d, DataCategory.MatchVolumeZenjitsu, DataType.Volume);
                // Redraws the one-year highest matched quantity stored by TermHighestMatchVolume.
                // Its date category is left undrawn here.
                this.DisplayPartialData(d, DataCategory.TermHighestMatchVolume, DataType.Volume);
                // Redraws the one-year lowest matched quantity stored by TermLowestMatchVolume.
                // This completes the same four-cell redraw that VolumeTotalContract performs for
                // volume.
                this.DisplayPartialData(d, DataCategory.TermLowestMatchVolume, DataType.Volume);
            }
        }

        /// <summary>
        /// 前日出来高
        /// </summary>
        protected void ZenjitsuVolumeContract(Core.DPLBeforePriceModel.DPLDetails d)
        {
            //値を格納
            if (d.ContractMonthIndex > 0)
                StoreData(d, DataCategory.VolumeZenjitsu);
        }

        /// <summary>
        /// 前日約定数量
        /// </summary> 
        protected void ZenjitsuMatchVolumeContract(Core.DPLBeforePriceModel.DPLDetails d)
        {
            //値を格納
            if (d.ContractMonthIndex > 0)
                StoreData(d, DataCategory.MatchVolumeZenjitsu);
        }

        /// <summary>
        /// 直近1年間の最高出来高
        /// </summary>
        protected void TermHighestVolume(Core.DPLBeforePriceModel.DPLDetails d)
        {
            //値を格納
            if (d.ContractMonthIndex > 0)
                StoreData(d, DataCategory.TermHighestVolume);
        }

        /// <summary>
        /// 直近1年間の最高出来高日付
        /// </summary>
        protected void TermHighestVolumeDate(Core.DPLBeforePriceModel.DPLDetails d)
        {
            //値を格納
            if (d.ContractMonthIndex > 0)
                StoreData(d, DataCategory.TermHighestVolumeDate);
        }

        /// <summary>
        /// 直近1年間の最安出来高
        /// </summary>
        protected void TermLowestVolume(Core.DPLBeforePriceModel.DPLDetails d)
        {
            //値を格納
            if (d.ContractMonthIndex > 0)
                StoreData(d, DataCategory.TermLowestVolume);
        }

        /// <summary>
        /// 直近1年間の最安出来高日付
        /// </summary>
        protected void TermLowestVolumeDate(Core.DPLBeforePriceModel.DPLDetails d)
        {
            //値を格納
            if (d.ContractMonthIndex > 0)
                StoreData(d, DataCategory.TermLowestVolumeDate);
        }

        /// <summary>
        /// 直近1年間の最高約定数量
        /// </summary>
        protected void TermHighestMatchVolume(Core.DPLBeforePriceModel.DPLDetails d)
        {
            //値を格納
            if (d.ContractMonthIndex > 0)
                StoreData(d, DataCategory.TermHighestMatchVolume);
        }

        /// <summary>
        /// 直近1年間の最高約定数量日付
        /// </summary>
        protected void TermHighestMatchVolumeDate(Core.DPLBeforePriceModel.DPLDetails d)
        {
            //値を格納
            if (d.ContractMonthIndex > 0)
                StoreData(d, DataCategory.TermHighestMatchVolumeDate);
        }

        /// <summary>
        /// 直近1年間の最安約定数量
        /// </summary>
        protected void TermLowestMatchVolume(Core.DPLBeforePriceModel.DPLDetails d)
        {
            //値を格納
            if (d.ContractMonthIndex > 0)
                StoreData(d, DataCategory.TermLowestMatchVolume);
        }

        /// <summary>
        /// 直近1年間の最安約定数量日付
        /// </summary>
        protected void TermLowestMatchVolumeDate(Core.DPLBeforePriceModel.DPLDetails d)
        {
            //値を格納
            if (d.ContractMonthIndex > 0)
                StoreData(d, DataCategory.TermLowestMatchVolumeDate);
        }

        #endregion 出来高イベントハンドラ

        #region 板情報イベントハンドラ

        /// <summary>
        /// 前場花イベントハンドラ
        /// </summary>
        private void Morning1Hana(object sender, Core.DPLModel.DPLDetails d)
        {
            // A hana value is taken only for indexes above zero, and only while
            // IsRecievedAgreeData does not report agree data for the Morning1 row. After that,
            // hana events for this row are neither stored nor drawn. The value is stored under the
            // row category Morning1 with DataType.Hana, but displayed under the separate
            // Morning1Hana category.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.Morning1))
            {
                //値を格納
                this.StoreData(d, DataCategory.Morning1, DataType.Hana);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                    this.DisplayPartialData(d, DataCategory.Morning1Hana, DataType.Hana);
            }
        }

        /// <summary>
        /// 後場花イベントハンドラ
        /// </summary>
        private void Morning2Hana(object sender, Core.DPLModel.DPLDetails d)
        {
            // Same gate as Morning1Hana, using the Morning2 row. Both conditions must hold: an
            // index of zero or a row that already has agree data skips the event completely.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.Morning2))
            {
                //値を格納
                this.StoreData(d, DataCategory.Morning2, DataType.Hana);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Stored under the Morning2 row category but drawn under Morning2Hana. A
                    // change to one of these category pairs must be matched by the other, or the
                    // cell would be drawn from a different category than the one just stored.
                    this.DisplayPartialData(d, DataCategory.Morning2Hana, DataType.Hana);
                }
            }
        }

        /// <summary>
        /// 後場花イベントハンドラ
        /// </summary>
        private void Morning3Hana(object sender, Core.DPLModel.DPLDetails d)
        {
            // Gated on the Morning3 row. The index check runs first, so IsRecievedAgreeData is
            // never called for an index of zero or below.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.Morning3))
            {
                //値を格納
                this.StoreData(d, DataCategory.Morning3, DataType.Hana);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the Morning3Hana cell with DataType.Hana. This happens only after the
                    // value has been stored, and only in receive mode.
                    this.DisplayPartialData(d, DataCategory.Morning3Hana, DataType.Hana);
                }
            }
        }
        /// <summary>
        /// 前場花イベントハンドラ
        /// </summary>
        private void After1Hana(object sender, Core.DPLModel.DPLDetails d)
        {
            // Gated on the After1 row. Like the other board handlers, it stores without checking
            // StoreData's result, so a rejected store would still be followed by a redraw.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.After1))
            {
                //値を格納
                this.StoreData(d, DataCategory.After1, DataType.Hana);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the hana cell of the After1 row through its own category, After1Hana,
                    // rather than the row category used when storing.
                    this.DisplayPartialData(d, DataCategory.After1Hana, DataType.Hana);
                }
            }
        }

        /// <summary>
        /// 後場花イベントハンドラ
        /// </summary>
        private void After2Hana(object sender, Core.DPLModel.DPLDetails d)
        {
            // Gated on the After2 row. Agree data for a different row does not block this handler,
            // because each handler passes its own RowFormatBasetu value.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.After2))
            {
                //値を格納
                this.StoreData(d, DataCategory.After2, DataType.Hana);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the After2Hana cell and is reached only when ReqFlg is above 1.
                    this.DisplayPartialData(d, DataCategory.After2Hana, DataType.Hana);
                }
            }
        }

        /// <summary>
        /// 後場花イベントハンドラ
        /// </summary>
        private void After3Hana(object sender, Core.DPLModel.DPLDetails d)
        {
            // Gated on the After3 row. After3Price can erase this contract's hana info after an
            // agree value is stored; this check is applied separately, through
            // IsRecievedAgreeData.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.After3))
            {
                //値を格納
                this.StoreData(d, DataCategory.After3, DataType.Hana);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the After3Hana cell. Stored and displayed categories differ here, as
                    // in every hana handler.
                    this.DisplayPartialData(d, DataCategory.After3Hana, DataType.Hana);
                }
            }
        }

        /// <summary>
        /// 最終イベントハンドラ
        /// </summary>
        private void AfterEndHana(object sender, Core.DPLModel.DPLDetails d)
        {

        }

        /// <summary>
        /// 前場暫定イベントハンドラ
        /// </summary>
        private void Morning1TempAgree(object sender, Core.DPLModel.DPLDetails d)
        {
            // Temporary agree values use the same gate as hana. Unlike hana, they are both stored
            // and drawn under the row category Morning1 with DataType.Temp, so the row's temporary
            // cell is chosen by the DataType alone.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.Morning1))
            {
                //値を格納
                this.StoreData(d, DataCategory.Morning1, DataType.Temp);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                    this.DisplayPartialData(d, DataCategory.Morning1, DataType.Temp);
            }
        }

        /// <summary>
        /// 後場暫定イベントハンドラ
        /// </summary>
        private void Morning2TempAgree(object sender, Core.DPLModel.DPLDetails d)
        {
            // Morning2 temporary value. It is gated on the Morning2 row, so it stops being
            // accepted once IsRecievedAgreeData reports agree data for that row.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.Morning2))
            {
                //値を格納
                this.StoreData(d, DataCategory.Morning2, DataType.Temp);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Drawn under the row category Morning2 with DataType.Temp, the same pair used
                    // to store it.
                    this.DisplayPartialData(d, DataCategory.Morning2, DataType.Temp);
                }
            }
        }

        /// <summary>
        /// 後場暫定イベントハンドラ
        /// </summary>
        private void Morning3TempAgree(object sender, Core.DPLModel.DPLDetails d)
        {
            // Morning3 temporary value. An event whose index is zero or below is ignored before
            // the row check.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.Morning3))
            {
                //値を格納
                this.StoreData(d, DataCategory.Morning3, DataType.Temp);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Redraws the Morning3 row using the Temp type, the same pair used for
                    // storing.
                    this.DisplayPartialData(d, DataCategory.Morning3, DataType.Temp);
                }
            }
        }
        /// <summary>
        /// 前場暫定イベントハンドラ
        /// </summary>
        private void After1TempAgree(object sender, Core.DPLModel.DPLDetails d)
        {
            // After1 temporary value, gated on the After1 row's agree data.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.After1))
            {
                //値を格納
                this.StoreData(d, DataCategory.After1, DataType.Temp);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the After1 row with DataType.Temp; this is skipped until ReqFlg is
                    // above 1.
                    this.DisplayPartialData(d, DataCategory.After1, DataType.Temp);
                }
            }
        }

        /// <summary>
        /// 後場暫定イベントハンドラ
        /// </summary>
        private void After2TempAgree(object sender, Core.DPLModel.DPLDetails d)
        {
            // After2 temporary value, gated on the After2 row.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.After2))
            {
                //値を格納
                this.StoreData(d, DataCategory.After2, DataType.Temp);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the After2 row with DataType.Temp, using the same category and type
                    // that were just stored.
                    this.DisplayPartialData(d, DataCategory.After2, DataType.Temp);
                }
            }
        }

        /// <summary>
        /// 後場暫定イベントハンドラ
        /// </summary>
        private void After3TempAgree(object sender, Core.DPLModel.DPLDetails d)
        {
            // After3 temporary value, gated on the After3 row.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.After3))
            {
                //値を格納
                this.StoreData(d, DataCategory.After3, DataType.Temp);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the After3 row with DataType.Temp after the value is stored.
                    this.DisplayPartialData(d, DataCategory.After3, DataType.Temp);
                }
            }
        }

        /// <summary>
        /// 前場売注文イベントハンドラ
        /// </summary>
        private void Morning1SellOrder(object sender, Core.DPLModel.DPLDetails d)
        {
            // Sell orders use the same row gate. They are stored under the row category Morning1
            // with DataType.SellOrder but drawn under Morning1SellOrder, the same store and
            // display split as the hana handlers.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.Morning1))
            {
                //値を格納
                this.StoreData(d, DataCategory.Morning1, DataType.SellOrder);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                    this.DisplayPartialData(d, DataCategory.Morning1SellOrder, DataType.SellOrder);
            }
        }

        /// <summary>
        /// 後場売注文イベントハンドラ
        /// </summary>
        private void Morning2SellOrder(object sender, Core.DPLModel.DPLDetails d)
        {
            // Morning2 sell order. Once IsRecievedAgreeData reports agree data for the Morning2
            // row, further sell-order events for it are neither stored nor shown.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.Morning2))
            {
                //値を格納
                this.StoreData(d, DataCategory.Morning2, DataType.SellOrder);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the Morning2SellOrder cell with DataType.SellOrder.
                    this.DisplayPartialData(d, DataCategory.Morning2SellOrder, DataType.SellOrder);
                }
            }
        }

        /// <summary>
        /// 後場売注文イベントハンドラ
        /// </summary>
        private void Morning3SellOrder(object sender, Core.DPLModel.DPLDetails d)
        {
            // Morning3 sell order, gated on the Morning3 row and on an index above zero.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.Morning3))
            {
                //値を格納
                this.StoreData(d, DataCategory.Morning3, DataType.SellOrder);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the Morning3SellOrder cell; this is skipped before receive mode.
                    this.DisplayPartialData(d, DataCategory.Morning3SellOrder, DataType.SellOrder);
                }
            }
        }

        /// <summary>
        /// 前場売注文イベントハンドラ
        /// </summary>
        private void After1SellOrder(object sender, Core.DPLModel.DPLDetails d)
        {
            // After1 sell order, gated on the After1 row.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.After1))
            {
                //値を格納
                this.StoreData(d, DataCategory.After1, DataType.SellOrder);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the After1SellOrder cell from the value just stored under the After1
                    // row category.
                    this.DisplayPartialData(d, DataCategory.After1SellOrder, DataType.SellOrder);
                }
            }
        }

        /// <summary>
        /// 後場売注文イベントハンドラ
        /// </summary>
        private void After2SellOrder(object sender, Core.DPLModel.DPLDetails d)
        {
            // After2 sell order, gated on the After2 row.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.After2))
            {
                //値を格納
                this.StoreData(d, DataCategory.After2, DataType.SellOrder);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the After2SellOrder cell with DataType.SellOrder.
                    this.DisplayPartialData(d, DataCategory.After2SellOrder, DataType.SellOrder);
                }
            }
        }

        /// <summary>
        /// 後場売注文イベントハンドラ
        /// </summary>
        private void After3SellOrder(object sender, Core.DPLModel.DPLDetails d)
        {
            // After3 sell order, gated on the After3 row.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.After3))
            {
                //値を格納
                this.StoreData(d, DataCategory.After3, DataType.SellOrder);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the After3SellOrder cell after the value is stored.
                    this.DisplayPartialData(d, DataCategory.After3SellOrder, DataType.SellOrder);
                }
            }
        }
        /// <summary>
        /// 前場買注文イベントハンドラ
        /// </summary>
        private void Morning1BuyOrder(object sender, Core.DPLModel.DPLDetails d)
        {
            // Buy orders mirror sell orders. They are stored under the row category Morning1 with
            // DataType.BuyOrder and drawn under Morning1BuyOrder, behind the same index and
            // agree-data gate.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.Morning1))
            {
                //値を格納
                this.StoreData(d, DataCategory.Morning1, DataType.BuyOrder);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                    this.DisplayPartialData(d, DataCategory.Morning1BuyOrder, DataType.BuyOrder);
            }
        }

        /// <summary>
        /// 後場買注文イベントハンドラ
        /// </summary>
        private void Morning2BuyOrder(object sender, Core.DPLModel.DPLDetails d)
        {
            // Morning2 buy order, gated on the Morning2 row's agree data.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.Morning2))
            {
                //値を格納
                this.StoreData(d, DataCategory.Morning2, DataType.BuyOrder);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the Morning2BuyOrder cell with DataType.BuyOrder.
                    this.DisplayPartialData(d, DataCategory.Morning2BuyOrder, DataType.BuyOrder);
                }
            }
        }

        /// <summary>
        /// 後場買注文イベントハンドラ
        /// </summary>
        private void Morning3BuyOrder(object sender, Core.DPLModel.DPLDetails d)
        {
            // Morning3 buy order, gated on the Morning3 row.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.Morning3))
            {
                //値を格納
                this.StoreData(d, DataCategory.Morning3, DataType.BuyOrder);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the Morning3BuyOrder cell once ReqFlg is above 1.
                    this.DisplayPartialData(d, DataCategory.Morning3BuyOrder, DataType.BuyOrder);
                }
            }
        }
        /// <summary>
        /// 前場買注文イベントハンドラ
        /// </summary>
        private void After1BuyOrder(object sender, Core.DPLModel.DPLDetails d)
        {
            // After1 buy order, gated on the After1 row.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.After1))
            {
                //値を格納
                this.StoreData(d, DataCategory.After1, DataType.BuyOrder);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the After1BuyOrder cell from the After1 row's stored BuyOrder value.
                    this.DisplayPartialData(d, DataCategory.After1BuyOrder, DataType.BuyOrder);
                }
            }
        }

        /// <summary>
        /// 後場買注文イベントハンドラ
        /// </summary>
        private void After2BuyOrder(object sender, Core.DPLModel.DPLDetails d)
        {
            // After2 buy order, gated on the After2 row.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.After2))
            {
                //値を格納
                this.StoreData(d, DataCategory.After2, DataType.BuyOrder);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the After2BuyOrder cell with DataType.BuyOrder.
                    this.DisplayPartialData(d, DataCategory.After2BuyOrder, DataType.BuyOrder);
                }
            }
        }

        /// <summary>
        /// 後場買注文イベントハンドラ
        /// </summary>
        private void After3BuyOrder(object sender, Core.DPLModel.DPLDetails d)
        {
            // After3 buy order, gated on the After3 row; it is the last of the six buy-order
            // handlers.
            if (d.ContractMonthIndex > 0 && !this.IsRecievedAgreeData(d, RowFormatBasetu.After3))
            {
                //値を格納
                this.StoreData(d, DataCategory.After3, DataType.BuyOrder);//event

                //受信モードになったことがあれば
                if (this.ReqFlg > 1)
                {
                    // Draws the After3BuyOrder cell after the value is stored.
                    this.DisplayPartialData(d, DataCategory.After3BuyOrder, DataType.BuyOrder);
                }
            }
        }

        /// <summary>
        /// 最終暫定イベントハンドラ
        /// </summary>
        private void AfterEndTempAgree(object sender, Core.DPLModel.DPLDetails d)
        {

        }

        #endregion 板情報イベントハンドラ
        #region IMasterUpdateable メンバ

        /// <summary>
        /// The override has an empty body and does not call the base method. When a master update
        /// begins for a model, this view therefore does nothing, and none of the base class's
        /// UpdateBegin logic runs for it.
        /// </summary>
        public override void UpdateBegin(Core.DModel model)
        {
        }

        #endregion
    }
}
