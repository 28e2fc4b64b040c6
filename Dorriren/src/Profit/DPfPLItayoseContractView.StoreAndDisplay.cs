/*
 * Handles finished data updates for a view that lists opening-auction price data for each contract
 * month of one searched code. Each month's received values are kept in one ItayoseInfo record in
 * mRecieveDataList, and the values are painted into the mSpread grid. UpdateEnd picks its work
 * from the request flag and the model type: a master update restarts the request, the first
 * itayose update builds the grid and then either finishes or asks for values, and a before-price
 * update paints the previous-day and term figures. The two StoreData overloads put a value into
 * the matching month's record; DisplayData repaints the whole selected month and
 * DisplayPartialData repaints one cell, both through DisplayValue. Only the month selected in
 * mCmbContract is ever painted.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
    /// <summary>
    /// 板情報の表示(契約限月ごと 一覧を表示)
    /// </summary>
    public partial class DPfPLItayoseContractView : DPfPLView, IMasterUpdateable
    {
        #region IUpdateable メンバ
 		
        //反映完了
        public override void UpdateEnd(DModel model)
        {
            // The branches depend on both ReqFlg and the model's runtime type, so the same model
            // type can arrive and be ignored when the flag does not match. Any exception thrown in
            // here is caught and dropped, so UpdateEnd always returns normally. If a failure comes
            // after ReDraw was set to false, redraw stays off until something turns it back on.
            try
            {
                // In the master branch the model is cast to DPLModel without a type check. The
                // stop-and-start pair runs only when the model's StockCode equals
                // FormStatus.SearchCode; a different code leaves the running request alone.
                if (ReqFlg == (int)FID_REQ.FID_REQ_MASTER)
                {
                    //検索銘柄コードが違う場合、再起動する
                    if (((DPLModel)model).StockCode == FormStatus.SearchCode)
                    {
                        // 一旦解除
                        RequestStop();

                        // 初期化後再起動
                        RequestStart();
                    }
                }
                else if (model is DGPLItayoseModel)
                {
                    // The grid is built only on the start flag. A later itayose update with
                    // another flag passes through this branch without doing anything.
                    if (ReqFlg == (int)FID_REQ.FID_REQ_START)
                    {
                        // In the receive-only provider mode there are two cases where
                        // LastData_Click is called and the grid is not built here at all. The
                        // first is an empty month list. The second is a request date equal to
                        // mCloseDate formatted as yyyyMMdd; for example, a RequestDate of
                        // "20240105" with a close date on that same day takes this path.
                        if (PlGetType == ((int)Dorriren.Profit.eProfit.PLView.PROVIDER_RECVONLY).ToString())
                        {
                            //板情報の板寄付のみモード開始 
                            if (mRecieveDataList.Count == 0)
                            {
                                //板情報の開始値なしの場合、前日仮直のみモード開始
                                LastData_Click();
                                // Returning here skips everything below, including the print flag
                                // and the tool-button update, so LastData_Click has to handle
                                // those itself.
                                return;
                            }
                            else if (RequestDate == DFormatDateTime.ToString(mCloseDate, "yyyyMMdd"))
                            {
                                //板情報の取得日と締め日が一致する場合、前日仮直のみモード開始
                                LastData_Click();
                                // This exit compares text, so RequestDate must use the same
                                // yyyyMMdd layout for the match to happen.
                                return;
                            }
                        }

                        // 再描画禁止
                        mSpread.ReDraw = false;

                        // 初期化
                        InitializeSpread();

                        // 罫線を描画
                        DrawHeaderLine();
                        // The header, footer and dash lines are all drawn while redraw is off,
                        // together with the rest of the layout, so the grid is shown only once it
                        // is complete.
                        DrawFooterLine();
                        DrawDashLine();

                        // 項目名をセンタリングする
                        Centeringlbls();

                        /// 契約限月のコンボボックス用リスト作成
                        ContractCmbInit();

                        // ヘッダのタイトル
                        MakeHeaderTitle();

                        //各項目の値を表示する
                        DisplayData();

                        // ユーザ設定を表示
                        FontChange();

                        // 禁止解除
                        mSpread.ReDraw = true;

                        // コンテキストメニュー
                        CreateRightClickMenu();

                        // 禁止解除
                        mSpread.ReDraw = true;

                        // 受信データがない場合、受信OKフラグを設定する
                        if (mRecieveDataList.Count == 0)
                        {
                            // With no contract months there is nothing to request, so the data is
                            // marked as received here. Without this flag the print path below
                            // would never be reached.
                            mRecievePrintData = true;
                            // 印刷中の場合は印刷開始する
                            if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
                            {
                                // A hidden view is printed as soon as its data is complete; a
                                // visible view only gets its tool buttons turned on.
                                DPfPrintManager pm = DPfPrintManager.Instance;
                                // プリント
                                pm.StartPrint(this);
                            }

                            // ツールボタン使用の有無を設定
                            DPfMainView mdiForm = (DPfMainView)MdiParent;
                            // MdiParent is cast directly to DPfMainView, so this view must be
                            // hosted as a child of that form.
                            mdiForm.SetToolBtn(true, RealMode);
                        }
                        else
                        {
                            //各項目の値を要求する
                            RequestStart();
                        }
                    }
                }
                else if (model is DGPLBeforePriceModel)
                {
                    // This is the last stage of loading. Once the previous-day values are painted,
                    // the print flag is set and the tool buttons are turned on, in the same order
                    // as the empty-list case of the start branch.
                    if (ReqFlg == (int)FID_REQ.FID_REQ_BEFORE_PRICE)
                    {
                        // 取得した前日値を元に画面情報更新
                        DisplayPrevious();

                        // フォントを再設定
                        FontChange();

                        // 受信OKフラグを設定する
                        mRecievePrintData = true;

                        // 印刷中の場合は印刷開始する
                        if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
                        {
                            // The hidden-view check comes after mRecievePrintData is set, so the
                            // print manager sees the data as complete.
                            DPfPrintManager pm = DPfPrintManager.Instance;
                            // プリント
                            pm.StartPrint(this);
                        }

                        // ツールボタン使用の有無を設定
                        DPfMainView mdiForm = (DPfMainView)MdiParent;
                        // The second argument passes RealMode through to the main form unchanged.
                        mdiForm.SetToolBtn(true, RealMode);
                    }
                }
            }
            catch{}
        }

        #endregion

        #region 受信データ

        //契約月リストの作成(4・8・11限とか)
        private void CreateContractMonthList()
        {
            // for Dorrora
            ArrayList contracts;
            // GetAllContractMonth fills contracts with month names in the order that later gives
            // their indexes. The list is appended to and never cleared here, so a second call adds
            // a second set of records with the same indexes.
            GetAllContractMonth(FormStatus.SearchCode, out contracts);
            // Indexes start at 1, so the first month gets contractIndex 1. DisplayData ignores any
            // record whose index is below 1.
            int index = 1;
            foreach (string monthLimit in contracts)
            {
                // Each month name becomes one new record holding only its index and name; all
                // value fields start empty until StoreData fills them.
                ItayoseInfo info = new ItayoseInfo();
                info.contractIndex = index;
                info.contractName = monthLimit;
                mRecieveDataList.Add(info);
                index++;
            }
        }

        //受信データの保存
        private bool StoreData(DPLModel.DPLDetails d, DataCategory category, DataType type)
        {
                /// 合意データかを判別するFLAG
            bool comp = true;
            // The session handlers pass their agreed price as Agree: it is the session's price (Normal).
            if (type == DataType.Agree) type = DataType.Normal;
                // Session data is matched on ContractMonthIndex. If no record matches, nothing is
                // stored and true is still returned; if two records share an index, both get the
                // value.
                foreach (ItayoseInfo info in mRecieveDataList)
                {
                    if (info.contractIndex == d.ContractMonthIndex)
                    {
                        // The six session categories share one pattern. A Normal value is the
                        // session's price, a Temp value is its provisional price, and Hana,
                        // SellOrder and BuyOrder are kept for display only.
                        switch (category)
                        {
                            case DataCategory.Morning1:
                                if (type == DataType.Normal)
                                {
                                    info.morning1 = d;
                                    // dispBasetu only moves forward in the numeric order of
                                    // BasetuFormat, so the latest stage seen wins. For example, if
                                    // it already holds After1, a later Morning1 value is still
                                    // stored but does not pull the display stage back.
                                    if (info.dispBasetu < BasetuFormat.Morning1)
                                    {
                                        info.dispBasetu = BasetuFormat.Morning1;
                                    }
                                }
                                else if (type == DataType.Temp)
                                {
                                    info.morning1Temp = d;
                                    if (info.dispBasetu < BasetuFormat.Morning1Temp)
                                    {
                                        info.dispBasetu = BasetuFormat.Morning1Temp;
                                    }
                                }
                                else if (type == DataType.Hana)
                                {
                                    info.morning1Hana = d;
                                }
                                else if (type == DataType.SellOrder)
                                {
                                    // A sell or buy value of length 9 or more is dropped, and the
                                    // field keeps its earlier value, which may still be null.
                                    if (d.Val.Length < 9) // 取引所からPluginに渡る長さが9になっていたら、売寄が空なので無視
                                    {
                                        info.morning1SellOrder = d;
                                    }
                                }
                                else if (type == DataType.BuyOrder)
                                {
                                    if (d.Val.Length < 9) // 取引所からPluginに渡る長さが9になっていたら、買寄が空なので無視
                                    {
                                        info.morning1BuyOrder = d;
                                    }
                                }
                                // Hana values never change dispBasetu, so they do not decide which
                                // stage the current-price cell follows.
                                break;
                            case DataCategory.Morning2:
                                if (type == DataType.Normal)
                                {
                                    info.morning2 = d;
                                    if (info.dispBasetu < BasetuFormat.Morning2)
                                    {
                                        info.dispBasetu = BasetuFormat.Morning2;
                                    }
                                }
                                else if (type == DataType.Temp)
                                {
                                    info.morning2Temp = d;
                                    if (info.dispBasetu < BasetuFormat.Morning2Temp)
                                    {
                                        info.dispBasetu = BasetuFormat.Morning2Temp;
                                    }
                                }
                                else if (type == DataType.Hana)
                                {
                                    info.morning2Hana = d;
                                }
                                else if (type == DataType.SellOrder)
                                {
                                    if (d.Val.Length < 9) // 取引所からPluginに渡る長さが9になっていたら、売寄が空なので無視
                                    {
                                        info.morning2SellOrder = d;
                                    }
                                }
                                else if (type == DataType.BuyOrder)
                                {
                                    if (d.Val.Length < 9) // 取引所からPluginに渡る長さが9になっていたら、買寄が空なので無視
                                    {
                                        info.morning2BuyOrder = d;
                                    }
                                }
                                break;
                            case DataCategory.Morning3:
                                if (type == DataType.Normal)
                                {
                                    info.morning3 = d;
                                    if (info.dispBasetu < BasetuFormat.Morning3)
                                    {
                                        info.dispBasetu = BasetuFormat.Morning3;
                                    }
                                }
                                else if (type == DataType.Temp)
                                {
                                    info.morning3Temp = d;
                                    if (info.dispBasetu < BasetuFormat.Morning3Temp)
                                    {
                                        info.dispBasetu = BasetuFormat.Morning3Temp;
                                    }
                                }
                                else if (type == DataType.Hana)
                                {
                                    info.morning3Hana = d;
                                }
                                else if (type == DataType.SellOrder)
                                {
                                    if (d.Val.Length < 9) // 取引所からPluginに渡る長さが9になっていたら、売寄が空なので無視
                                    {
                                        info.morning3SellOrder = d;
                                    }
                                }
                                else if (type == DataType.BuyOrder)
                                {
                                    if (d.Val.Length < 9) // 取引所からPluginに渡る長さが9になっていたら、買寄が空なので無視
                                    {
                                        info.morning3BuyOrder = d;
                                    }
                                }
                                break;
                            case DataCategory.After1:
                                if (type == DataType.Normal)
                                {
                                    info.after1 = d;
                                    if (info.dispBasetu < BasetuFormat.After1)
                                    {
                                        info.dispBasetu = BasetuFormat.After1;
                                    }
                                }
                                else if (type == DataType.Temp)
                                {
                                    info.after1Temp = d;
                                    if (info.dispBasetu < BasetuFormat.After1Temp)
                                    {
                                        info.dispBasetu = BasetuFormat.After1Temp;
                                    }
                                }
                                else if (type == DataType.Hana)
                                {
                                    info.after1Hana = d;
                                }
                                else if (type == DataType.SellOrder)
                                {
                                    if (d.Val.Length < 9) // 取引所からPluginに渡る長さが9になっていたら、売寄が空なので無視
                                    {
                                        info.after1SellOrder = d;
                                    }
                                }
                                else if (type == DataType.BuyOrder)
                                {
                                    if (d.Val.Length < 9) // 取引所からPluginに渡る長さが9になっていたら、買寄が空なので無視
                                    {
                                        info.after1BuyOrder = d;
                                    }
                                }
                                break;
                            case DataCategory.After2:
                                if (type == DataType.Normal)
                                {
                                    info.after2 = d;
                                    if (info.dispBasetu < BasetuFormat.After2)
                                    {
                                        info.dispBasetu = BasetuFormat.After2;
                                    }
                                }
                                else if (type == DataType.Temp)
                                {
                                    info.after2Temp = d;
                                    if (info.dispBasetu < BasetuFormat.After2Temp)
                                    {
                                        info.dispBasetu = BasetuFormat.After2Temp;
                                    }
                                }
                                else if (type == DataType.Hana)
                                {
                                    info.after2Hana = d;
                                }
                                else if (type == DataType.SellOrder)
                                {
                                    if (d.Val.Length < 9) // 取引所からPluginに渡る長さが9になっていたら、売寄が空なので無視
                                    {
                                        info.after2SellOrder = d;
                                    }
                                }
                                else if (type == DataType.BuyOrder)
                                {
                                    if (d.Val.Length < 9) // 取引所からPluginに渡る長さが9になっていたら、買寄が空なので無視
                                    {
                                        info.after2BuyOrder = d;
                                    }
                                }
                                break;
                            case DataCategory.After3:
                                if (type == DataType.Normal)
                                {
                                    info.after3 = d;
                                    if (info.dispBasetu < BasetuFormat.After3)
                                    {
                                        info.dispBasetu = BasetuFormat.After3;
                                    }
                                }
                                else if (type == DataType.Temp)
                                {
                                    info.after3Temp = d;
                                    if (info.dispBasetu < BasetuFormat.After3Temp)
                                    {
                                        info.dispBasetu = BasetuFormat.After3Temp;
                                    }
                                }
                                else if (type == DataType.Hana)
                                {
                                    info.after3Hana = d;
                                }
                                else if (type == DataType.SellOrder)
                                {
                                    if (d.Val.Length < 9) // 取引所からPluginに渡る長さが9になっていたら、売寄が空なので無視
                                    {
                                        info.after3SellOrder = d;
                                    }
                                }
                                else if (type == DataType.BuyOrder)
                                {
                                    if (d.Val.Length < 9) // 取引所からPluginに渡る長さが9になっていたら、買寄が空なので無視
                                    {
                                        info.after3BuyOrder = d;
                                    }
                                }
                                break;
                            // All six sessions write the same openPrice field, so the field holds
                            // one opening price per month, not one per session.
                            case DataCategory.Morning1Opening:
                            case DataCategory.Morning2Opening:
                            case DataCategory.Morning3Opening:
                            case DataCategory.After1Opening:
                            case DataCategory.After2Opening:
                            case DataCategory.After3Opening:
                            {
                                // A new or changed value always replaces the stored one, whatever
                                // its status. For example, a stored 1000 followed by 1010 is
                                // replaced even if 1010 arrives with an abnormal status.
                                if ( info.openPrice == null )
                                {
                                    info.openPrice = d;
                                }
                                else if ( info.openPrice.Val != d.Val )
                                {
                                    info.openPrice = d;
                                }
                                else if ( (int)d.Status != ((int)DCommonModel.STATUS_CODE.STATUS_CODE_NORMAL))
                                {// 異常がついたのですべてPendingに
                                    // Only a repeat of the same value with an abnormal status sets
                                    // the result to false, and the stored value keeps its earlier
                                    // status. Once false, the result stays false for the rest of
                                    // the call.
                                    comp = false;
                                }
                                else
                                {
                                    // The same value with a normal status still replaces the
                                    // record, which refreshes the stored status.
                                    info.openPrice = d;
                                }
                                break;
                            }
                            // The high price follows the same rule as the opening price: null, a
                            // changed value or a normal repeat is stored, and an abnormal repeat
                            // only clears the result.
                            case DataCategory.Morning1Highest:
                            case DataCategory.Morning2Highest:
                            case DataCategory.Morning3Highest:
                            case DataCategory.After1Highest:
                            case DataCategory.After2Highest:
                            case DataCategory.After3Highest:
                            {
                                // Changes are detected by comparing the Val strings, not by
                                // parsing them as numbers, so a value written in a different
                                // format counts as a change.
                                if ( info.highPrice == null )
                                {
                                    info.highPrice = d;
                                }
                                else if ( info.highPrice.Val != d.Val )
                                {
                                    info.highPrice = d;
                                }
                                else if ( (int)d.Status != ((int)DCommonModel.STATUS_CODE.STATUS_CODE_NORMAL))
                                {
                                    comp = false;
                                }
                                else
                                {
                                    info.highPrice = d;
                                }
                                break;
                            }
                            // The low price follows the same rule, with one lowPrice field shared
                            // by all six sessions.
                            case DataCategory.Morning1Lowest:
                            case DataCategory.Morning2Lowest:
                            case DataCategory.Morning3Lowest:
                            case DataCategory.After1Lowest:
                            case DataCategory.After2Lowest:
                            case DataCategory.After3Lowest:
                            {
                                if ( info.lowPrice == null )
                                {
                                    info.lowPrice = d;
                                }
                                else if ( info.lowPrice.Val != d.Val )
                                {
                                    info.lowPrice = d;
                                }
                                else if ( (int)d.Status != ((int)DCommonModel.STATUS_CODE.STATUS_CODE_NORMAL))
                                {
                                    comp = false;
                                }
                                else
                                {
                                    info.lowPrice = d;
                                }
                                break;
                            }
                            // The previous-day rate stored here also gives the plus or minus sign
                            // that DisplayData uses for the session prices.
                            case DataCategory.Zenjitsuhi:
                                info.previousRate = d;
                                break;
                            // Today's volume and match volume are overwritten with each update and
                            // have no status check.
                            case DataCategory.MatchVolume:
                                info.matchVolume = d;
                                break;
                            // Any category not listed in this switch is ignored without an error.
                            case DataCategory.Volume:
                                info.volume = d;
                                break;
                        }
                    }
                }
                // True means that every high, low and open value in this call was either stored or
                // a normal repeat.
                return comp;
            }

        /// <summary>
        /// This overload, for previous-day data, matches on the month name instead of the index, so
        /// the names from GetAllContractMonth must equal the model's ContractMonth text.
        /// </summary>
        private void StoreData(DPLBeforePriceModel.DPLDetails d, DataCategory category)
        {
            foreach (ItayoseInfo info in mRecieveDataList)
            {
                // Only the first record with a matching name is updated, because the break after
                // the switch ends the loop.
                if ( info.contractName == d.ContractMonth )
                {
                    switch (category)
                    {
                        case DataCategory.VolumeZenjitsu:
                            info.previousVolume = d;
                            break;
                        case DataCategory.MatchVolumeZenjitsu:
                            info.previousMatchVolume = d;
                            break;
                        case DataCategory.TermHighestPrice:
                            info.termHighest = d;
                            break;
                        case DataCategory.TermHighestPriceDate:
                            info.termHighestDate = d;
                            break;
                        case DataCategory.TermLowestPrice:
                            info.termLowest = d;
                            break;
                        case DataCategory.TermLowestPriceDate:
                            info.termLowestDate = d;
                            break;
                        case DataCategory.TermHighestVolume:
                            info.termHighestVolume = d;
                            break;
                        case DataCategory.TermHighestVolumeDate:
                            info.termHighestVolumeDate = d;
                            break;
                        case DataCategory.TermLowestVolume:
                            info.termLowestVolume = d;
                            break;
                        case DataCategory.TermLowestVolumeDate:
                            info.termLowestVolumeDate = d;
                            break;
                        case DataCategory.TermHighestMatchVolume:
                            info.termHighestMatchVolume = d;
                            break;
                        case DataCategory.TermHighestMatchVolumeDate:
                            info.termHighestMatchVolumeDate = d;
                            break;
                        case DataCategory.TermLowestMatchVolume:
                            info.termLowestMatchVolume = d;
                            break;
                        case DataCategory.TermLowestMatchVolumeDate:
                            info.termLowestMatchVolumeDate = d;
                            break;
                            //CSVでは、全限月で一度にくるので、一時対応
                        case DataCategory.MatchVolume:
                            // MatchVolume is accepted here but not stored, so the value arriving
                            // with the previous-day data leaves matchVolume unchanged.
                            break;
                    }
                    break;
                }
            }
        }

       
        /// <summary>合意データかを判別する</summary>
        /// <param name="d">データ</param>
        /// <param name="basetu">解析時間数</param>
        /// <returns>True...解析している時間帯 False...解析している時間帯でない</returns>
        private bool IsRecievedAgreeData(DPLModel.DPLDetails d, RowFormatBasetu basetu)
        {
            // Only the first record with the requested index is looked at, because every case
            // inside the switch returns.
            foreach (ItayoseInfo info in mRecieveDataList)
            {
                if (info.contractIndex != d.ContractMonthIndex)
                {
                    continue;
                }
                switch (basetu)
                {
                    case RowFormatBasetu.Morning1:
                        return CheckAgreeDataStatus(info.morning1);
                    case RowFormatBasetu.Morning2:
                        return CheckAgreeDataStatus(info.morning2);
                    case RowFormatBasetu.Morning3:
                        return CheckAgreeDataStatus(info.morning3);
                    case RowFormatBasetu.After1:
                        return CheckAgreeDataStatus(info.after1);
                    case RowFormatBasetu.After2:
                        return CheckAgreeDataStatus(info.after2);
                    case RowFormatBasetu.After3:
                        return CheckAgreeDataStatus(info.after3);
                    // Rows other than the six session rows count as received. A month index with
                    // no record also falls through to true below.
                    default:
                        return true;
                }
            }
            // An empty month list also returns true here.
            return true;
        }

        /// <summary>指定した時間帯にデータがあるかを調べる</summary>
        /// <param name="d">データ</param>
        /// <returns>true:取得対象時間帯にデータあり false:取得対象時間帯でデータなし</returns>
        private bool CheckAgreeDataStatus(DPLModel.DPLDetails d)
        {
            // This checks only that a value exists; it does not look at its status or content.
            if (d == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>指定した時間帯の花情報を削除する</summary>
        /// <param name="contractIndex">消したい時間帯のインデックス</param>
        private void EraseHanaInfo(int contractIndex)
        {
            // The selected item is cast directly, so the combo box must have a selection. When a
            // month other than the shown one is named, nothing is changed.
            if (((ItayoseInfo)mCmbContract.SelectedItem).contractIndex == contractIndex)
            {
                int row,col;

                // The Morning3 Hana, sell-order and buy-order categories are used only to find
                // their cells, which are blanked with the user font and reset to the price
                // colours.
                GetCell(DataCategory.Morning3Hana, out row, out col);
                mSpread.Col = col;
                mSpread.Row = row;
                mSpread.Text =FontFormat("",((IFontable_fs)FormStatus).UserFont );
                mSpread.ForeColor = PriceForeColor;
                mSpread.BackColor = PriceBackColor;

                GetCell(DataCategory.Morning3SellOrder, out row, out col);
                mSpread.Col = col;
                mSpread.Row = row;
                mSpread.Text =FontFormat("",((IFontable_fs)FormStatus).UserFont );
                mSpread.ForeColor = PriceForeColor;
                mSpread.BackColor = PriceBackColor;

                GetCell(DataCategory.Morning3BuyOrder, out row, out col);
                mSpread.Col = col;
                mSpread.Row = row;
                mSpread.Text =FontFormat("",((IFontable_fs)FormStatus).UserFont );
                mSpread.ForeColor = PriceForeColor;
                mSpread.BackColor = PriceBackColor;
            }
        }

        #endregion

        #region 画面操作

        /// <summary>各項目をスプレッドに表示する</summary>
        private void DisplayData()
        {
            // Every record is checked, but only those matching the selected month with an index of
            // 1 or more are painted. The arguments to DisplayValue are column first, then row.
            foreach (ItayoseInfo info in mRecieveDataList)
            {
                // The selected item is cast directly here too, so DisplayData needs a selection in
                // mCmbContract.
                if (((ItayoseInfo)mCmbContract.SelectedItem).contractIndex == info.contractIndex && info.contractIndex >= 1)
                {
                    // The previous-day rate is passed to each session price only to choose its
                    // plus or minus sign.
                    DPLModel.DPLDetails d = info.previousRate;

                    // A session's agreed price goes in column 3, one row per session: Morning1 in
                    // row 2 through After3 in row 7. Painting it also resets the Hana cell's
                    // background.
                    if (info.morning1 != null)
                    {
                        DisplayValue(info.morning1, d, 3, 2, DataType.Agree);
                    }
                    else if (info.morning1Hana != null)
                    {
                        // A session with Hana data but no agreed price shows the current Hana,
                        // sell and buy values in the shared cells (column 5 row 7, column 7 row 6,
                        // column 7 row 7). These values come from GetCurrentData, not from this
                        // session's own fields.
                        DisplayValue(GetCurrentData(info, DataType.Hana), null, 5, 7, DataType.Hana);
                        DisplayValue(GetCurrentData(info, DataType.SellOrder), null, 7, 6, DataType.SellOrder);
                        DisplayValue(GetCurrentData(info, DataType.BuyOrder), null, 7, 7, DataType.BuyOrder);
                    }
                    if (info.morning2 != null)
                    {
                        DisplayValue(info.morning2, d, 3, 3, DataType.Agree);
                    }
                    else if (info.morning2Hana != null)
                    {
                        DisplayValue(GetCurrentData(info, DataType.Hana), null, 5, 7, DataType.Hana);
                        DisplayValue(GetCurrentData(info, DataType.SellOrder), null, 7, 6, DataType.SellOrder);
                        DisplayValue(GetCurrentData(info, DataType.BuyOrder), null, 7, 7, DataType.BuyOrder);
                    }
                    if (info.morning3 != null)
                    {
                        DisplayValue(info.morning3, d, 3, 4, DataType.Agree);
                    }
                    else if (info.morning3Hana != null)
                    {
                        DisplayValue(GetCurrentData(info, DataType.Hana), null, 5, 7, DataType.Hana);
                        DisplayValue(GetCurrentData(info, DataType.SellOrder), null, 7, 6, DataType.SellOrder);
                        DisplayValue(GetCurrentData(info, DataType.BuyOrder), null, 7, 7, DataType.BuyOrder);
                    }
                    if (info.after1 != null)
                    {
                        DisplayValue(info.after1, d, 3, 5, DataType.Agree);
                    }
                    else if (info.after1Hana != null)
                    {
                        DisplayValue(GetCurrentData(info, DataType.Hana), null, 5, 7, DataType.Hana);
                        DisplayValue(GetCurrentData(info, DataType.SellOrder), null, 7, 6, DataType.SellOrder);
                        DisplayValue(GetCurrentData(info, DataType.BuyOrder), null, 7, 7, DataType.BuyOrder);
                    }
                    if (info.after2 != null)
                    {
                        DisplayValue(info.after2, d, 3, 6, DataType.Agree);
                    }
                    else if (info.after2Hana != null)
                    {
                        DisplayValue(GetCurrentData(info, DataType.Hana), null, 5, 7, DataType.Hana);
                        DisplayValue(GetCurrentData(info, DataType.SellOrder), null, 7, 6, DataType.SellOrder);
                        DisplayValue(GetCurrentData(info, DataType.BuyOrder), null, 7, 7, DataType.BuyOrder);
                    }
                    if (info.after3 != null)
                    {
                        DisplayValue(info.after3, d, 3, 7, DataType.Agree);
                    }
                    else if (info.after3Hana != null)
                    {
                        DisplayValue(GetCurrentData(info, DataType.Hana), null, 5, 7, DataType.Hana);
                        DisplayValue(GetCurrentData(info, DataType.SellOrder), null, 7, 6, DataType.SellOrder);
                        DisplayValue(GetCurrentData(info, DataType.BuyOrder), null, 7, 7, DataType.BuyOrder);
                    }

                    // The shared open, high and low values go in column 5, rows 2 to 4. A null
                    // value leaves its cell as it was.
                    DisplayValue(info.openPrice, null, 5, 2, DataType.Normal);
                    DisplayValue(info.highPrice, null, 5, 3, DataType.Normal);
                    DisplayValue(info.lowPrice, null, 5, 4, DataType.Normal);
                    // The current-price cell uses the Temp format when the latest stage seen is a
                    // provisional one, and the agreed format otherwise, including when no stage
                    // has been seen yet.
                    switch (info.dispBasetu)
                    {
                        case BasetuFormat.Morning1Temp:
                        case BasetuFormat.Morning2Temp:
                        case BasetuFormat.Morning3Temp:
                        case BasetuFormat.After1Temp:
                        case BasetuFormat.After2Temp:
                        case BasetuFormat.After3Temp:
                            DisplayValue(GetCurrentPrice(info), null, 5, 5, DataType.Temp);
                            break;
                        default:
                            DisplayValue(GetCurrentPrice(info), null, 5, 5, DataType.Agree);
                            break;
                    }
                    // The previous-day rate is painted with no sign source, and the two volumes go
                    // in row 2 of column 9 and of the last column.
                    DisplayValue(info.previousRate, null, 5, 6, DataType.Rate);
                    DisplayValue(info.volume, null, 9, 2, DataType.Volume);
                    DisplayValue(info.matchVolume, null, SPREAD_COL_COUNT, 2, DataType.Volume);
                }
            }
        }

        /// <summary>受信した一項目をスプレッドに表示する</summary>
        /// <param name="d">データ</param>
        /// <param name="category">アイテム</param>
        /// <param name="type">値タイプ</param>
        /// <remarks>
        /// Only the month selected in the combo box is drawn; the other months are drawn when they
        /// are selected. The term and previous-day categories are called with today's value and
        /// redraw the stored figures against it.
        /// </remarks>
        private void DisplayPartialData(DPLModel.DPLDetails d, DataCategory category, DataType type)
        {
            // An as-cast is used here, so no selection or a non-ItayoseInfo item returns quietly.
            // Values for other months are only stored and wait for DisplayData.
            ItayoseInfo info = mCmbContract.SelectedItem as ItayoseInfo;
            if (info == null || info.contractIndex != d.ContractMonthIndex)
                return;

            int row, col;
            GetCell(category, out row, out col);
            try
            {
                switch (type)
                {
                    case DataType.Agree:
                    case DataType.Temp:
                        // For an agreed price the previous-day rate sets the sign; a provisional
                        // price is painted without one.
                        DisplayValue(d, type == DataType.Agree ? info.previousRate : null, col, row, type);
                        // The current-price cell follows the latest session stage.
                        GetCell(DataCategory.Saishin, out row, out col);
                        // The row and column are fetched again because DisplayValue does not
                        // report where it painted. The current price is then repainted in the type
                        // of the value that just arrived.
                        DisplayValue(GetCurrentPrice(info), null, col, row, type);
                        break;
                    // ChkDispBasetu is given the arriving category and the latest stage stored for
                    // the month, and it decides whether this session may paint the shared cells.
                    case DataType.Hana:
                    case DataType.SellOrder:
                    case DataType.BuyOrder:
                        // These cells are shared by all sessions; an earlier session must not
                        // overwrite the one being shown.
                        if (ChkDispBasetu(category, info.dispBasetu))
                            DisplayValue(d, null, col, row, type);
                        break;
                    case DataType.Term:
                        // Term prices are painted only when ChkTermData allows it. The cell below
                        // then shows the request date through TMFormat, with its colours reset to
                        // the price colours.
                        if (ChkTermData(info, d, category))
                        {
                            DisplayValue(d, null, col, row, DataType.Normal);
                            mSpread.Col = col;
                            mSpread.Row = row + 1;
                            mSpread.ForeColor = PriceForeColor;
                            mSpread.BackColor = PriceBackColor;
                            // The date written is the request date, not a date carried by the
                            // value, so it marks today as the date of the new term high or low.
                            mSpread.Text = FontFormat(TMFormat(RequestDate), ((IFontable_fs)FormStatus).UserFont);
                        }
                        break;
                    case DataType.Volume:
                        switch (category)
                        {
                            case DataCategory.VolumeZenjitsu:
                            case DataCategory.MatchVolumeZenjitsu:
                                // The previous-day comparison cells are recomputed from the stored
                                // previous-day figures against the new value, instead of painting
                                // the value directly.
                                DisplayPreviousValue(info, category);
                                break;
                            // Only TermLowestVolume waits for mDispLowestFlg;
                            // TermLowestMatchVolume is gated by ChkTermData alone. The date cell
                            // below keeps its existing colours here.
                            case DataCategory.TermHighestVolume:
                            case DataCategory.TermLowestVolume:
                            case DataCategory.TermHighestMatchVolume:
                            case DataCategory.TermLowestMatchVolume:
                                // Today's volume replaces the term low only once the lowest
                                // may be shown (mDispLowestFlg), as in DisplayPrevious.
                                if (ChkTermData(info, d, category) && (category != DataCategory.TermLowestVolume || mDispLowestFlg))
                                {
                                    DisplayValue(d, null, col, row, DataType.Volume);
                                    mSpread.Col = col;
                                    mSpread.Row = row + 1;
                                    mSpread.Text = FontFormat(TMFormat(RequestDate), ((IFontable_fs)FormStatus).UserFont);
                                }
                                break;
                            default:
                                // Any other volume category is painted as is, with no sign.
                                DisplayValue(d, null, col, row, DataType.Volume);
                                break;
                        }
                        break;
                    default:
                        DisplayValue(d, null, col, row, type);
                        break;
                }
            }
            catch (FormatException)
            {
                // A value that is not a number leaves the cell as it was.
            }
        }

        /// <summary>項目名を表示する</summary>
        private void MakeHeaderTitle()
        {
            // Each array needs at least six entries, because the loop below reads index 0 to 5
            // from every one of them.
            string[] basetu = { "前場１節", "前場２節", "前場３節", "後場１節", "後場２節", "後場３節" };
            string[] fourPrice = { "始値", "高値", "安値", "最新値", "前日比", "花" };
            string[] term = { "期間高値", "日付", "期間安値", "日付", "売寄", "買寄" };
            string[] volume = { "出来高", "前日比", "最高出来高", "日付", "最低出来高", "日付" };
            string[] matchVolume = { "取組高", "前日比", "最高取組高", "日付", "最低取組高", "日付" };

            // Entry i of each array goes to row RowFormatBasetu.Morning1 + i, so the six session
            // rows get all five column titles in one pass.
            for (int i = 0; i < 6; i++)
            {
                int row = (int)RowFormatBasetu.Morning1 + i;
                SetTitle(basetu[i], (int)ColFormat.Basetu, row);
                SetTitle(fourPrice[i], (int)ColFormat.FourPrice, row);
                SetTitle(term[i], (int)ColFormat.Term, row);
                SetTitle(volume[i], (int)ColFormat.Volume, row);
                SetTitle(matchVolume[i], (int)ColFormat.MatchVolume, row);
            }
        }

        /// <summary>
        /// Every title cell gets the same price colours, centred text and user font.
        /// </summary>
        private void SetTitle(string title, int col, int row)
        {
            mSpread.Col = col;
            mSpread.Row = row;
            mSpread.ForeColor = PriceForeColor;
            mSpread.BackColor = PriceBackColor;
            // Centring is set before the text, together with the other cell settings.
            mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignCenter;
            mSpread.Text = FontFormat(title, ((IFontable_fs)FormStatus).UserFont);
        }

        // 値を表示
        private void DisplayValue(DPLModel.DPLDetails d, DPLModel.DPLDetails rate, int col, int row, DataType type)
        {
            // A null value returns before the cursor moves, so the cell keeps what it showed
            // before.
            if (d == null)
                return;

            mSpread.Col = col;
            mSpread.Row = row;

            // The sign stays 0 unless a rate is given, and only the value kinds that use
            // plusMinusSign (agreed, normal, volume and term) are affected by it.
            int plusMinusSign = 0;
            // 高安、時価と前日比のみ、前日比から +- の時だけ+ を F14
            if (rate != null)
            {
                // The sign comes from the rate's Val text through GetPlusMinusSign, not from the
                // value being painted.
                plusMinusSign = GetPlusMinusSign(rate.Val);
            }

            switch (type)
            {
                case DataType.Agree:
                    mSpread.Text = FontFormat(DisplayValueOnSpread(d, plusMinusSign, stockInfo.decimalPoint),((IFontable_fs)FormStatus).UserFont );
                    // 花の背景色を戻す
                    GetCell(DataCategory.Morning1Hana, out row, out col);
                    // The cursor is moved to the Hana cell to reset its background. Code that
                    // paints after an agreed value has to set Col and Row again itself.
                    mSpread.Col = col;
                    mSpread.Row = row;
                    mSpread.BackColor = PriceBackColor;
                    break;
                case DataType.Normal:
                    mSpread.Text = FontFormat(DisplayValueOnSpread(d, plusMinusSign, stockInfo.decimalPoint),((IFontable_fs)FormStatus).UserFont );
                    break;
                case DataType.Temp:
                    // A provisional value always gets sign 0, even when a rate is passed in.
                    mSpread.Text = FontFormat(DisplayTempOnSpread(d, 0, stockInfo.decimalPoint),((IFontable_fs)FormStatus).UserFont );
                    break;
                case DataType.Rate:
                    mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(d, stockInfo.decimalPoint),((IFontable_fs)FormStatus).UserFont );
                    break;
                case DataType.Hana:
                    // A Hana value is formatted as a previous-day ratio with 0 decimal places,
                    // while a Rate value uses the stock's decimal point.
                    mSpread.Text = FontFormat(DisplayPrevRatioOnSpread(d, 0),((IFontable_fs)FormStatus).UserFont );
                    break;
                case DataType.Volume:
                    // Volumes and the sell and buy orders are formatted with 0 decimal places.
                    if (d != null)
                	    mSpread.Text = FontFormat(DisplayVolumeOnSpread(d, plusMinusSign, 0),((IFontable_fs)FormStatus).UserFont );
                    break;
                case DataType.SellOrder:    // 売寄
                case DataType.BuyOrder:     // 買寄
                    mSpread.Text = FontFormat(DisplayVolumeOnSpread(d, plusMinusSign, 0),((IFontable_fs)FormStatus).UserFont );
                    break;
                case DataType.Term:
                    // Term values also pass the value's SpecialSign to the formatter.
                    mSpread.Text = FontFormat(DisplayTermValueOnSpread(d, d.SpecialSign, plusMinusSign, stockInfo.decimalPoint),((IFontable_fs)FormStatus).UserFont );
                    break;
                default:
                    // Any other type shows the raw Val text in the user font.
                    mSpread.Text = FontFormat(d.Val,((IFontable_fs)FormStatus).UserFont );
                    break;
            }
        }

        #endregion
    }
}
