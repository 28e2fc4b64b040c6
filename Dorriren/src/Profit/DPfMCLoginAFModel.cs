/*
 * Writes a login-time batch of refreshed master data into two local databases and records which
 * master sets were refreshed. UpdateData is the entry point. It works on a clone of the incoming
 * data and runs one transaction on the user database. In that transaction it calls a Set method
 * for each master set whose RenewFlag is true, in a fixed order. It then runs a separate
 * transaction on the chart database that mirrors the stock master, and only after both commit does
 * it copy the flags into the Renew snapshot. Each Set method builds SQL text, chooses insert,
 * update or delete-and-reinsert per row, and returns false on the first failed statement so the
 * caller can roll back.
 */
namespace Dorriren.Profit{
	using System;
	using System.Globalization;
	using Dorriren.Core;
	/// <summary>
	/// Model that applies the refreshed master data to the user and chart databases and exposes a
	/// summary of which master sets were applied.
	/// </summary>
	public class DPfMCLoginAFModel : DMCLoginModel
    {
        #region StructDefinition

        /// <summary>
        /// One flag per master set, copied from the RenewFlag values of the most recently applied
        /// data. A flag is true when that set was written during the last successful UpdateData.
        /// </summary>
        public struct RenewDetail
        {
            public bool StockM;
            public bool SnapShotM;
            public bool SnapShotListM;
            public bool ContractInfoM;
            public bool NewsCodeM;
            public bool CalendarM;
            public bool ExecCondM;
            public bool NewsGenreM;
            public bool NewsGroupM;
            public bool NewsStockM;
            public bool ChartStockM;
        }
        #endregion
		 /// <summary>
		 /// Keeps its previous value whenever UpdateData returns false, because the assignments to
		 /// it come after both commits.
		 /// </summary>
		 private RenewDetail mRenew;
        /// <summary>
        /// Returns a struct, so callers get a copy and cannot change the model's flags through it.
        /// </summary>
        public RenewDetail Renew
        {
            get { return mRenew; }
        }
		/// <summary>
		/// Only forwards the request context to the base model and adds no state of its own.
		/// </summary>
		public DPfMCLoginAFModel(DRequestContext req)
            : base(req)
        {
        }
		/// <summary>
		/// Returns true only when every flagged set has been written and both transactions have
		/// committed. A false result means a rollback ran on the database that was being written at
		/// the time of the failure.
		/// </summary>
		protected override bool UpdateData(DData data)
        {
            // Every Set call below and the Renew flags read from this copy, not from the data
            // object that was passed in.
            DPfMCLoginAFData clone = (DPfMCLoginAFData)data.Clone();

            // User database transaction: the user database and the chart database each have their
            // own executor and their own transaction, so the two commits are independent.
            using (DDataBaseExecutor db = new DDataBaseExecutor(DSystemStatus.Instance.ADOConnectUserMDB()))
            {
                // The Set methods neither begin nor end transactions. This call and the Commit or
                // Rollback calls below own the transaction for all ten sets.
                db.BeginTransaction();
                try
                {
                    // The && short-circuits, so a Set method runs only for sets whose RenewFlag is
                    // true. A set with a false flag leaves its tables untouched. A false result
                    // from any Set method stops the sequence, and the sets after it are not
                    // attempted.
                    if (clone.StockM.RenewFlag && !SetStockM(db, clone.StockM))
                    {
                        // The Set methods can return false after some statements have already run.
                        // This rollback discards those partial writes and every earlier set's
                        // writes in the same transaction.
                        db.Rollback();
                        return false;
                    }

                    if (clone.SnapshotM.RenewFlag && !SetSnapshotM(db, clone.SnapshotM))
                    {
                        db.Rollback();
                        return false;
                    }

                    if (clone.SnapshotListM.RenewFlag && !SetSnapshotListM(db, clone.SnapshotListM))
                    {
                        db.Rollback();
                        return false;
                    }

                    if (clone.ContractM.RenewFlag && !SetContractM(db, clone.ContractM))
                    {
                        db.Rollback();
                        return false;
                    }

                    if (clone.NewsCdM.RenewFlag && !SetNewsCdM(db, clone.NewsCdM))
                    {
                        db.Rollback();
                        return false;
                    }

                    if (clone.CalendarM.RenewFlag && !SetCalendarM(db, clone.CalendarM))
                    {
                        db.Rollback();
                        return false;
                    }

                    if (clone.ExecCondM.RenewFlag && !SetExecCondM(db, clone.ExecCondM))
                    {
                        db.Rollback();
                        return false;
                    }

                    if (clone.NewsGenreM.RenewFlag && !SetNewsGenreM(db, clone.NewsGenreM))
                    {
                        db.Rollback();
                        return false;
                    }

                    if (clone.NewsGroupM.RenewFlag && !SetNewsGroupM(db, clone.NewsGroupM))
                    {
                        db.Rollback();
                        return false;
                    }

                    if (clone.NewsStockM.RenewFlag && !SetNewsStockM(db, clone.NewsStockM))
                    {
                        db.Rollback();
                        return false;
                    }

                    // Reached only when every flagged set succeeded. After this point the
                    // user-database changes stay, whatever happens in the chart step.
                    db.Commit();
                }
                finally
                {
                }
            }
 
            // The chart database keeps its own STOCK_M. That copy is refreshed only when the
            // user-database step above has committed, and under the same stock RenewFlag.
            using (DDataBaseExecutor dbC = new DDataBaseExecutor(DSystemStatus.Instance.ADOConnectChartMDB()))
            {
                dbC.BeginTransaction();
                try
                {
                    // Reuses the stock master data, so the chart copy is driven by clone.StockM's
                    // flag and rows. A chart failure rolls back only the chart transaction, and
                    // the user-database commit above remains.
                    if (clone.StockM.RenewFlag && !SetChartStockM(dbC, clone.StockM))
                    {
                        dbC.Rollback();
                        return false;
                    }

                    // Commit of the chart transaction. Without it, the chart STOCK_M writes made
                    // above would not be kept.
                    dbC.Commit();
                }
                finally
                {
                }
            }
            // The flags are recorded only after both commits, so Renew never reports a set as
            // refreshed when its write was rolled back.
            mRenew.StockM = clone.StockM.RenewFlag;
            mRenew.SnapShotM = clone.SnapshotM.RenewFlag;
            mRenew.SnapShotListM = clone.SnapshotListM.RenewFlag;
            mRenew.ContractInfoM = clone.ContractM.RenewFlag;
            mRenew.NewsCodeM = clone.NewsCdM.RenewFlag;
            mRenew.CalendarM = clone.CalendarM.RenewFlag;
            mRenew.ExecCondM = clone.ExecCondM.RenewFlag;
            mRenew.NewsGenreM = clone.NewsGenreM.RenewFlag;
            mRenew.NewsGroupM = clone.NewsGroupM.RenewFlag;
            mRenew.NewsStockM = clone.NewsStockM.RenewFlag;
            // This flag is read from clone.ChartStockM, while the chart write above was gated on
            // clone.StockM.RenewFlag.
            mRenew.ChartStockM = clone.ChartStockM.RenewFlag;
            // The Renew flags are in place by this point, so the caller can read Renew right after
            // a true result.
            return true;
        }
		
        #region PrivateMethod

        /// <summary>
        /// Upserts each stock detail into the user STOCK_M keyed by stock_code. It then stamps the
        /// stock update time in AFTER_MAINTENANCE and in this group's GROUP_MAINTENANCE row. It
        /// returns false as soon as any check or statement fails, leaving earlier writes for the
        /// caller's rollback.
        /// </summary>
        private bool SetStockM(DDataBaseExecutor db, DPfMCLoginAFData.DStockM stockM)
        {
            string szSQL = "";
            DDataBaseExecutor.RECORD_STATUS eStatus;

            foreach (DPfMCLoginAFData.DStockM.Detail detail in stockM.DetailArray)
            {
                // The key lookup embeds the code as a quoted literal. EscapeSqlText doubles any
                // single quote so the literal stays closed, for example AB'C becomes AB''C.
                szSQL = "Select stock_code From STOCK_M Where stock_code = '" +
                        EscapeSqlText(detail.StockCode) + "'";
                // The returned status picks the branch. INSERT builds an insert, UPDATE builds an
                // update by key, and any other status makes the whole method return false.
                eStatus = db.RecordCheck(szSQL);
                szSQL = "";

                // The column list and the value list below must stay in the same order and have
                // the same count. Adding a column means adding it at the same position in both
                // lists, and also to the Update branch.
                if (eStatus == DDataBaseExecutor.RECORD_STATUS.INSERT)
                {
                    szSQL = "Insert into STOCK_M(";
                    szSQL += "stock_code, ";
                    szSQL += "stock_name, ";
                    szSQL += "trade_type, ";
                    szSQL += "unit, ";
                    szSQL += "intervals_width, ";
                    szSQL += "places_of_decimals, ";
                    szSQL += "genre_code, ";
                    szSQL += "host_stock_code, ";
                    szSQL += "trade_stock_flag, ";
                    szSQL += "morning1_flag, ";
                    szSQL += "morning2_flag, ";
                    szSQL += "morning3_flag, ";
                    szSQL += "after1_flag, ";
                    szSQL += "after2_flag, ";
                    szSQL += "after3_flag, ";
                    szSQL += "after_end_flag, ";
                    szSQL += "snapshot_flag, ";
                    szSQL += "chart_flag, ";
                    szSQL += "soubahyou_flag, ";
                    szSQL += "ticker_flag, ";
                    szSQL += "tenkawa_flag, ";
                    szSQL += "distribution_price, ";
                    szSQL += "order_type, ";
                    szSQL += "option_base_stock_code, ";
                    szSQL += "option_unit_width, ";
                    szSQL += "news_genre_code, ";
                    szSQL += "news_stock_code, ";
                    szSQL += "disp_order, ";
                    szSQL += "delete_time, ";
                    szSQL += "unit_magnification, ";
                    szSQL += "unit_pair_stock_code, ";
                    szSQL += "exchange_code, ";
                    szSQL += "trade_code, ";
                    szSQL += "trade_no, ";
                    szSQL += "category_code, ";
                    szSQL += "category_no, ";
                    szSQL += "config_type, ";
                    szSQL += "unit_type ";
                    szSQL += ") Values(";
                    szSQL += SpaceCnv(detail.StockCode) + ", ";
                    szSQL += SpaceCnv(detail.StockName) + ", ";
                    szSQL += SpaceCnv(detail.TradeType) + ", ";
                    szSQL += SpaceCnv(detail.Unit) + ", ";
                    // Converting with the invariant culture always uses '.' as the decimal
                    // separator, so a width of 0.5 is written as 0.5 even when the current culture
                    // would write 0,5.
                    szSQL += Convert.ToString(detail.IntervalsWidth, CultureInfo.InvariantCulture) + ", ";
                    szSQL += detail.PlacesOfDecimals + ", ";
                    szSQL += SpaceCnv(detail.GenreCode) + ", ";
                    szSQL += SpaceCnv(detail.HostStockCode) + ", ";
                    szSQL += SpaceCnv(detail.TradeStockFlag) + ", ";
                    szSQL += SpaceCnv(detail.Morning1Flag) + ", ";
                    szSQL += SpaceCnv(detail.Morning2Flag) + ", ";
                    szSQL += SpaceCnv(detail.Morning3Flag) + ", ";
                    szSQL += SpaceCnv(detail.After1Flag) + ", ";
                    szSQL += SpaceCnv(detail.After2Flag) + ", ";
                    szSQL += SpaceCnv(detail.After3Flag) + ", ";
                    szSQL += SpaceCnv(detail.AfterEndFlag) + ", ";
                    szSQL += SpaceCnv(detail.SnapShotFlag) + ", ";
                    szSQL += SpaceCnv(detail.ChartFlag) + ", ";
                    // The value from detail.PriceListFlag goes into the soubahyou_flag column. The
                    // Update branch keeps the same pairing.
                    szSQL += SpaceCnv(detail.PriceListFlag) + ", ";
                    szSQL += SpaceCnv(detail.TickerFlag) + ", ";
                    szSQL += SpaceCnv(detail.TenkawaFlag) + ", ";
                    szSQL += Convert.ToString(detail.DistributionPrice, CultureInfo.InvariantCulture) + ", ";
                    szSQL += SpaceCnv(detail.OrderType) + ", ";
                    szSQL += SpaceCnv(detail.OptionBaseStockCode) + ", ";
                    szSQL += Convert.ToString(detail.OptionUnitWidth, CultureInfo.InvariantCulture) + ", ";
                    szSQL += SpaceCnv(detail.NewsGenreCode) + ", ";
                    szSQL += SpaceCnv(detail.NewsStockCode) + ", ";
                    szSQL += detail.DispOrder + ", ";
                    // The delete time goes through FormatDateTimeString rather than SpaceCnv, so
                    // date columns get whatever literal form that helper produces.
                    szSQL += FormatDateTimeString(detail.DeleteTime) + ", ";
                    szSQL += Convert.ToString(detail.UnitMagnification, CultureInfo.InvariantCulture) + ", ";
                    szSQL += SpaceCnv(detail.UnitPairStockCode) + ", ";
                    szSQL += SpaceCnv(detail.ExchangeCode) + ", ";
                    szSQL += SpaceCnv(detail.TradeCode) + ", ";
                    szSQL += detail.TradeNo + ", ";
                    szSQL += SpaceCnv(detail.CategoryCode) + ", ";
                    szSQL += detail.CategoryNo + ", ";
                    szSQL += SpaceCnv(detail.ConfigType) + ", ";
                    szSQL += detail.UnitType;
                    szSQL += ")";
                }
                else if (eStatus == DDataBaseExecutor.RECORD_STATUS.UPDATE)
                {
                    // This update rewrites every column that the insert fills, so an existing row
                    // ends up with the same content a fresh insert would have.
                    szSQL = "Update STOCK_M Set ";
                    // stock_code is set to the same value the Where clause matches on, so the
                    // row's key does not change.
                    szSQL += "stock_code = " + SpaceCnv(detail.StockCode) + ", ";
                    szSQL += "stock_name = " + SpaceCnv(detail.StockName) + ", ";
                    szSQL += "trade_type = " + SpaceCnv(detail.TradeType) + ", ";
                    szSQL += "unit = " + SpaceCnv(detail.Unit) + ", ";
                    szSQL += "intervals_width = " + Convert.ToString(detail.IntervalsWidth, CultureInfo.InvariantCulture) + ", ";
                    szSQL += "places_of_decimals = " + detail.PlacesOfDecimals + ", ";
                    szSQL += "genre_code = " + SpaceCnv(detail.GenreCode) + ", ";
                    szSQL += "host_stock_code = " + SpaceCnv(detail.HostStockCode) + ", ";
                    szSQL += "trade_stock_flag = " + SpaceCnv(detail.TradeStockFlag) + ", ";
                    szSQL += "morning1_flag = " + SpaceCnv(detail.Morning1Flag) + ", ";
                    szSQL += "morning2_flag = " + SpaceCnv(detail.Morning2Flag) + ", ";
                    szSQL += "morning3_flag = " + SpaceCnv(detail.Morning3Flag) + ", ";
                    szSQL += "after1_flag = " + SpaceCnv(detail.After1Flag) + ", ";
                    szSQL += "after2_flag = " + SpaceCnv(detail.After2Flag) + ", ";
                    szSQL += "after3_flag = " + SpaceCnv(detail.After3Flag) + ", ";
                    szSQL += "after_end_flag = " + SpaceCnv(detail.AfterEndFlag) + ", ";
                    szSQL += "snapshot_flag = " + SpaceCnv(detail.SnapShotFlag) + ", ";
                    szSQL += "chart_flag = " + SpaceCnv(detail.ChartFlag) + ", ";
                    szSQL += "soubahyou_flag = " + SpaceCnv(detail.PriceListFlag) + ", ";
                    szSQL += "ticker_flag = " + SpaceCnv(detail.TickerFlag) + ", ";
                    szSQL += "tenkawa_flag = " + SpaceCnv(detail.TenkawaFlag) + ", ";
                    szSQL += "distribution_price = " + Convert.ToString(detail.DistributionPrice, CultureInfo.InvariantCulture) + ", ";
                    szSQL += "order_type = " + SpaceCnv(detail.OrderType) + ", ";
                    szSQL += "option_base_stock_code = " + SpaceCnv(detail.OptionBaseStockCode) + ", ";
                    szSQL += "option_unit_width = " + Convert.ToString(detail.OptionUnitWidth, CultureInfo.InvariantCulture) + ", ";
                    szSQL += "news_genre_code = " + SpaceCnv(detail.NewsGenreCode) + ", ";
                    szSQL += "news_stock_code = " + SpaceCnv(detail.NewsStockCode) + ", ";
                    szSQL += "disp_order = " + detail.DispOrder + ", ";
                    szSQL += "delete_time = " + FormatDateTimeString(detail.DeleteTime) + ", ";
                    szSQL += "unit_magnification = " + Convert.ToString(detail.UnitMagnification, CultureInfo.InvariantCulture) + ", ";
                    szSQL += "unit_pair_stock_code = " + SpaceCnv(detail.UnitPairStockCode) + ", ";
                    szSQL += "exchange_code = " + SpaceCnv(detail.ExchangeCode) + ", ";
                    szSQL += "trade_code = " + SpaceCnv(detail.TradeCode) + ", ";
                    szSQL += "trade_no = " + detail.TradeNo + ", ";
                    szSQL += "category_code = " + SpaceCnv(detail.CategoryCode) + ", ";
                    szSQL += "category_no = " + detail.CategoryNo + ", ";
                    szSQL += "config_type = " + SpaceCnv(detail.ConfigType) + ", ";
                    szSQL += "unit_type = " + detail.UnitType;
                    // The Where clause matches only the row for this detail's stock code. Without
                    // it the update would overwrite every row in STOCK_M.
                    szSQL += " Where stock_code = '" + EscapeSqlText(detail.StockCode) + "' ";
                }
                else
                {
                    // Any status other than INSERT or UPDATE aborts the whole set. The details
                    // before this one have already been written.
                    return false;
                }

                // szSQL always holds either the insert or the update here, because the other
                // status returns earlier.
                if (!db.Execute(szSQL))
                {
                    return false;
                }
            }

            // This update has no Where clause, so it sets stock_update_time on every row of
            // AFTER_MAINTENANCE.
            szSQL = "Update AFTER_MAINTENANCE Set stock_update_time = " +
                    FormatDateTimeString(stockM.RenewTime);
            if (!db.Execute(szSQL))
            {
                return false;
            }

            // Unlike the AFTER_MAINTENANCE update, this one is limited to the current group's row.
            // The group ID is escaped the same way as other quoted literals.
            szSQL = "Update GROUP_MAINTENANCE Set stock_update_time = " +
                    FormatDateTimeString(stockM.RenewTime);
            szSQL += " Where group_id = '" + EscapeSqlText(DSystemStatus.Instance.GroupID) +
                     "'";
            if (!db.Execute(szSQL))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces the whole SNAP_SHOT_M table instead of upserting. It deletes every row, inserts
        /// one row per detail, and stamps snap_shot_update_time.
        /// </summary>
        private bool SetSnapshotM(DDataBaseExecutor db, DPfMCLoginAFData.DSnapshotM snapshotM)
        {
            string szSQL = "";

            // The delete runs inside the caller's transaction. If a later insert fails, the
            // caller's rollback restores the deleted rows.
            szSQL = "DELETE FROM SNAP_SHOT_M";

            if (!db.Execute(szSQL))
            {
                return false;
            }

            // An empty DetailArray leaves SNAP_SHOT_M empty once this set commits, because the
            // delete above has already run.
            foreach (DPfMCLoginAFData.DSnapshotM.Detail detail in snapshotM.DetailArray)
            {
                szSQL = "INSERT INTO SNAP_SHOT_M (";
                szSQL += "snap_shot_code,";
                szSQL += "snap_shot_name,";
                szSQL += "group_detail_name,";
                szSQL += "disp_order,";
                szSQL += "layout_type";
                szSQL += ") VALUES (";
                szSQL += SpaceCnv(detail.SnapshotCode) + ", ";
                szSQL += SpaceCnv(detail.SnapshotName) + ", ";
                szSQL += SpaceCnv(detail.GroupDetailName) + ", ";
                szSQL += detail.DispOrder + ", ";
                szSQL += SpaceCnv(detail.LayoutType);
                szSQL += ")";

                if (!db.Execute(szSQL))
                {
                    return false;
                }
            }

            // This update has no Where clause, so it stamps every AFTER_MAINTENANCE row.
            // SetSnapshotListM writes the same column.
            szSQL = "Update AFTER_MAINTENANCE Set snap_shot_update_time = " +
                    FormatDateTimeString(snapshotM.RenewTime);
            if (!db.Execute(szSQL))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces SNAP_SHOT_LIST_M with one row per snapshot and stock pair, then stamps
        /// snap_shot_update_time.
        /// </summary>
        private bool SetSnapshotListM(DDataBaseExecutor db, DPfMCLoginAFData.DSnapshotListM snapshotListM)
        {
            string szSQL = "";

            // Clearing the table first means any pair that is missing from the new data is gone
            // after commit.
            szSQL = "DELETE FROM SNAP_SHOT_LIST_M";

            if (!db.Execute(szSQL))
            {
                return false;
            }

            foreach (DPfMCLoginAFData.DSnapshotListM.Detail detail in snapshotListM.DetailArray)
            {
                // The nested loop flattens each snapshot's stocks into rows. A snapshot with three
                // stocks produces three inserts that share its snapshot_code, and a snapshot with
                // no stocks produces none.
                foreach (DPfMCLoginAFData.DSnapshotListM.StockDetail stockDetail in
                         detail.StockArray)
                {
                    szSQL = "INSERT INTO SNAP_SHOT_LIST_M (";
                    szSQL += "snap_shot_code,";
                    szSQL += "stock_code,";
                    szSQL += "disp_order";
                    szSQL += ") VALUES (";
                    szSQL += SpaceCnv(detail.SnapshotCode) + ", ";
                    szSQL += SpaceCnv(stockDetail.StockCode) + ", ";
                    szSQL += stockDetail.DispOrder;
                    szSQL += ")";

                    if (!db.Execute(szSQL))
                    {
                        return false;
                    }
                }
            }

            // This writes the same snap_shot_update_time column as SetSnapshotM. When both sets
            // are flagged, this later call sets the final value.
            szSQL = "Update AFTER_MAINTENANCE Set snap_shot_update_time = " +
                    FormatDateTimeString(snapshotListM.RenewTime);
            if (!db.Execute(szSQL))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes contract months per stock. A stock seen for the first time gets one row per
        /// month. An existing stock has all of its rows deleted and then re-inserted from the new
        /// month list, so months that were dropped disappear.
        /// </summary>
        private bool SetContractM(DDataBaseExecutor db, DPfMCLoginAFData.DContractM contractM)
        {
            string szSQL = "";
            DDataBaseExecutor.RECORD_STATUS eStatus;

            foreach (DPfMCLoginAFData.DContractM.Detail detail in contractM.DetailArray)
            {
                // Only the stock code decides the branch. The month rows themselves are never
                // matched one by one.
                szSQL = "Select stock_code From CONTRACT_INFO Where stock_code = '" +
                        EscapeSqlText(detail.StockCode) + "'";
                eStatus = db.RecordCheck(szSQL);
                szSQL = "";

                // The INSERT status inserts every month. A detail with an empty MonthArray inserts
                // nothing.
                if (eStatus == DDataBaseExecutor.RECORD_STATUS.INSERT)
                {
                    foreach (DPfMCLoginAFData.DContractM.MonthDetail monthDetail in
                             detail.MonthArray)
                    {
                        szSQL = "INSERT INTO CONTRACT_INFO (";
                        szSQL += "stock_code, ";
                        szSQL += "contract_month, ";
                        szSQL += "period_near_order, ";
                        szSQL += "period_far_order, ";
                        szSQL += "magnification ";
                        szSQL += ") VALUES (";
                        szSQL += SpaceCnv(detail.StockCode) + ", ";
                        szSQL += monthDetail.Month + ", ";
                        szSQL += monthDetail.PeriodNearOrder + ",";
                        szSQL += monthDetail.PeriodFarOrder + ",";
                        szSQL += monthDetail.Magnification;
                        szSQL += ")";

                        if (!db.Execute(szSQL))
                        {
                            return false;
                        }
                    }
                }
                else if (eStatus == DDataBaseExecutor.RECORD_STATUS.UPDATE)
                {
                    // Deleting every row for the stock before re-inserting lets the month list
                    // shrink as well as grow or change.
                    szSQL = "DELETE * FROM CONTRACT_INFO ";
                    szSQL += "WHERE stock_code = '" + EscapeSqlText(detail.StockCode) + "'";
                    if (!db.Execute(szSQL))
                    {
                        return false;
                    }

                    // This loop builds the same insert as the INSERT branch above. A change to the
                    // column list has to be made in both places.
                    foreach (DPfMCLoginAFData.DContractM.MonthDetail monthDetail in
                             detail.MonthArray)
                    {
                        szSQL = "INSERT INTO CONTRACT_INFO (";
                        szSQL += "stock_code, ";
                        szSQL += "contract_month, ";
                        szSQL += "period_near_order, ";
                        szSQL += "period_far_order, ";
                        szSQL += "magnification ";
                        szSQL += ") VALUES (";
                        szSQL += SpaceCnv(detail.StockCode) + ", ";
                        szSQL += monthDetail.Month + ", ";
                        szSQL += monthDetail.PeriodNearOrder + ",";
                        szSQL += monthDetail.PeriodFarOrder + ",";
                        szSQL += monthDetail.Magnification;
                        szSQL += ")";

                        if (!db.Execute(szSQL))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }

            // This update has no Where clause, so it sets contract_update_time on every
            // AFTER_MAINTENANCE row.
            szSQL = "Update AFTER_MAINTENANCE Set contract_update_time = " +
                    FormatDateTimeString(contractM.RenewTime);
            if (!db.Execute(szSQL))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Upserts news code rows keyed by news_code, then stamps news_code_update_time.
        /// </summary>
        private bool SetNewsCdM(DDataBaseExecutor db, DPfMCLoginAFData.DNewsCdM newsCdM)
        {
            string szSQL = "";
            DDataBaseExecutor.RECORD_STATUS eStatus;

            foreach (DPfMCLoginAFData.DNewsCdM.Detail detail in newsCdM.DetailArray)
            {
                // The news code is escaped and quoted for the existence check, the same way stock
                // codes are.
                szSQL = "Select news_code From NEWS_CODE_M Where news_code = '" +
                        EscapeSqlText(detail.NewsCode) + "'";
                eStatus = db.RecordCheck(szSQL);
                szSQL = "";

                if (eStatus == DDataBaseExecutor.RECORD_STATUS.INSERT)
                {
                    szSQL = "INSERT INTO NEWS_CODE_M (";
                    szSQL += "news_code, ";
                    szSQL += "title, ";
                    szSQL += "take_format, ";
                    szSQL += "news_genre_code, ";
                    szSQL += "news_stock_code, ";
                    szSQL += "delete_time ";
                    szSQL += ") VALUES (";
                    szSQL += SpaceCnv(detail.NewsCode) + ", ";
                    szSQL += SpaceCnv(detail.Title) + ", ";
                    szSQL += SpaceCnv(detail.TakeFormat) + ", ";
                    szSQL += SpaceCnv(detail.NewsGenreCode) + ", ";
                    szSQL += SpaceCnv(detail.NewsStockCode) + ", ";
                    szSQL += FormatDateTimeString(detail.DeleteTime);
                    szSQL += ")";
                }
                else if (eStatus == DDataBaseExecutor.RECORD_STATUS.UPDATE)
                {
                    // The update leaves the key at its matched value. This method writes news_code
                    // as an escaped quoted literal, not through SpaceCnv as the insert does.
                    szSQL = "Update NEWS_CODE_M Set ";
                    szSQL += "news_code = '" + EscapeSqlText(detail.NewsCode) + "', ";
                    szSQL += "title = " + SpaceCnv(detail.Title) + ", ";
                    szSQL += "take_format = " + SpaceCnv(detail.TakeFormat) + ", ";
                    szSQL += "news_genre_code = " + SpaceCnv(detail.NewsGenreCode) +
                             ", ";
                    szSQL += "news_stock_code = " + SpaceCnv(detail.NewsStockCode) +
                             ", ";
                    szSQL += "delete_time = " + FormatDateTimeString(detail.DeleteTime);
                    szSQL += " Where news_code = '" + EscapeSqlText(detail.NewsCode) + "'";
                }
                else
                {
                    return false;
                }

                if (!db.Execute(szSQL))
                {
                    return false;
                }
            }

            szSQL = "Update AFTER_MAINTENANCE Set news_code_update_time = " +
                    FormatDateTimeString(newsCdM.RenewTime);
            if (!db.Execute(szSQL))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes calendar days keyed by [date]. A new date is inserted. An existing date is
        /// deleted and then inserted again with the new holiday flag.
        /// </summary>
        private bool SetCalendarM(DDataBaseExecutor db, DPfMCLoginAFData.DCalendarM calendarM)
        {
            string szSQL = "";
            DDataBaseExecutor.RECORD_STATUS eStatus;
            string szSQL2;

            foreach (DPfMCLoginAFData.DCalendarM.Detail detail in calendarM.DetailArray)
            {
                // The lookup compares [date] with the date's OLE Automation day count, a double,
                // while the insert below writes the date through FormatDateTimeString.
                szSQL = "Select [date] From CALENDAR_M Where [date] = " +
                        detail.CalendarDate.ToOADate();
                eStatus = db.RecordCheck(szSQL);
                szSQL = "";
                szSQL2 = "";

                // The insert is built before the status is checked, because both the INSERT and
                // UPDATE branches run this same statement.
                szSQL2 = "INSERT INTO CALENDAR_M (";
                szSQL2 += "[date], ";
                szSQL2 += "holidayflag ";
                szSQL2 += ") VALUES (";
                szSQL2 += FormatDateTimeString(detail.CalendarDate) + ", ";
                szSQL2 += SpaceCnv(detail.HolidayFlag) + " ";
                szSQL2 += ")";

                // A date seen for the first time needs only the insert.
                if (eStatus == DDataBaseExecutor.RECORD_STATUS.INSERT)
                {
                    if (!db.Execute(szSQL2))
                    {
                        return false;
                    }
                }
                else if (eStatus == DDataBaseExecutor.RECORD_STATUS.UPDATE)
                {
                    // An existing date is replaced by deleting it and running the insert. The
                    // delete's return value is not checked, and only the insert's result decides
                    // failure.
                    szSQL = "DELETE * FROM CALENDAR_M ";
                    szSQL += "Where [date] = " + detail.CalendarDate.ToOADate();
                    db.Execute(szSQL);

                    if (!db.Execute(szSQL2))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // This update has no Where clause, so it sets calendar_update_time on every
            // AFTER_MAINTENANCE row.
            szSQL = "Update AFTER_MAINTENANCE Set calendar_update_time = " +
                    FormatDateTimeString(calendarM.RenewTime);
            if (!db.Execute(szSQL))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Upserts execution conditions keyed by the pair of exec_cond_code and order_type, then
        /// stamps exec_cond_update_time.
        /// </summary>
        private bool SetExecCondM(DDataBaseExecutor db, DPfMCLoginAFData.DExecCondM execCondM)
        {
            string szSQL = "";
            DDataBaseExecutor.RECORD_STATUS eStatus;

            foreach (DPfMCLoginAFData.DExecCondM.Detail detail in execCondM.DetailArray)
            {
                // The code is concatenated without quotes and the order type is escaped and
                // quoted. The row is matched only when both parts of the key agree.
                szSQL =
                    "Select exec_cond_code, order_type From EXEC_COND_M Where exec_cond_code = " +
                    detail.ExecCondCode + " And order_type = '" +
                    EscapeSqlText(detail.ExecOrderType) + "'";
                eStatus = db.RecordCheck(szSQL);
                szSQL = "";

                if (eStatus == DDataBaseExecutor.RECORD_STATUS.INSERT)
                {
                    szSQL = "INSERT INTO EXEC_COND_M (";
                    szSQL += "exec_cond_code, ";
                    szSQL += "order_type, ";
                    szSQL += "exec_cond_name, ";
                    szSQL += "order_key, ";
                    szSQL += "delete_time ";
                    szSQL += ") VALUES (";
                    // The column order here must match the list above, with two key values
                    // followed by name, order key and delete time.
                    szSQL += detail.ExecCondCode + ", ";
                    szSQL += SpaceCnv(detail.ExecOrderType) + ", ";
                    szSQL += SpaceCnv(detail.ExecCondName) + ", ";
                    szSQL += detail.ExecOrderKey + ", ";
                    szSQL += FormatDateTimeString(detail.DeleteTime);
                    szSQL += ")";
                }
                else if (eStatus == DDataBaseExecutor.RECORD_STATUS.UPDATE)
                {
                    szSQL = "Update EXEC_COND_M Set ";
                    szSQL += "exec_cond_code = " + detail.ExecCondCode + ", ";
                    szSQL += "order_type = " + SpaceCnv(detail.ExecOrderType) + ", ";
                    szSQL += "exec_cond_name = " + SpaceCnv(detail.ExecCondName) +
                             ", ";
                    szSQL += "order_key = " + detail.ExecOrderKey + ", ";
                    szSQL += "delete_time = " + FormatDateTimeString(detail.DeleteTime);
                    // The Where clause repeats both key parts. Matching on the code alone would
                    // also update rows for other order types.
                    szSQL += " Where exec_cond_code = " + detail.ExecCondCode;
                    szSQL += " And order_type = '" + EscapeSqlText(detail.ExecOrderType) + "'";
                }
                else
                {
                    return false;
                }

                if (!db.Execute(szSQL))
                {
                    return false;
                }
            }

            szSQL = "Update AFTER_MAINTENANCE Set exec_cond_update_time = " +
                    FormatDateTimeString(execCondM.RenewTime);
            if (!db.Execute(szSQL))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Upserts news genre rows keyed by news_genre_code, then stamps news_genre_update_time.
        /// </summary>
        private bool SetNewsGenreM(DDataBaseExecutor db, DPfMCLoginAFData.DNewsGenreM newsGenreM)
        {
            string szSQL = "";
            DDataBaseExecutor.RECORD_STATUS eStatus;

            foreach (DPfMCLoginAFData.DNewsGenreM.Detail detail in newsGenreM.DetailArray)
            {
                // The genre code is escaped and quoted for the lookup, the same way as the other
                // text keys.
                szSQL = "Select news_genre_code From NEWS_GENRE_M Where " +
                        "news_genre_code = '" + EscapeSqlText(detail.NewsGenreCode) + "'";
                eStatus = db.RecordCheck(szSQL);
                szSQL = "";

                if (eStatus == DDataBaseExecutor.RECORD_STATUS.INSERT)
                {
                    szSQL = "INSERT INTO NEWS_GENRE_M (";
                    szSQL += "news_genre_code, ";
                    szSQL += "name, ";
                    szSQL += "delete_time ";
                    szSQL += ") VALUES (";
                    szSQL += SpaceCnv(detail.NewsGenreCode) + ", ";
                    szSQL += SpaceCnv(detail.Name) + ", ";
                    szSQL += FormatDateTimeString(detail.DeleteTime);
                    szSQL += ")";
                }
                else if (eStatus == DDataBaseExecutor.RECORD_STATUS.UPDATE)
                {
                    // The key column is set to the value the Where clause matches on, so only name
                    // and delete_time really change.
                    szSQL = "Update NEWS_GENRE_M Set ";
                    szSQL += "news_genre_code = " + SpaceCnv(detail.NewsGenreCode) +
                             ", ";
                    szSQL += "name = " + SpaceCnv(detail.Name) + ", ";
                    szSQL += "delete_time = " + FormatDateTimeString(detail.DeleteTime);
                    szSQL += " Where news_genre_code = '" + EscapeSqlText(detail.NewsGenreCode) + "'";
                }
                else
                {
                    return false;
                }

                if (!db.Execute(szSQL))
                {
                    return false;
                }
            }

            // This update has no Where clause, so it sets news_genre_update_time on every
            // AFTER_MAINTENANCE row.
            szSQL = "Update AFTER_MAINTENANCE Set news_genre_update_time = " +
                    FormatDateTimeString(newsGenreM.RenewTime);
            if (!db.Execute(szSQL))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Upserts news group rows keyed by news_code alone, then stamps news_group_update_time.
        /// </summary>
        private bool SetNewsGroupM(DDataBaseExecutor db, DPfMCLoginAFData.DNewsGroupM newsGroupM)
        {
            string szSQL = "";
            DDataBaseExecutor.RECORD_STATUS eStatus;

            foreach (DPfMCLoginAFData.DNewsGroupM.Detail detail in newsGroupM.DetailArray)
            {
                // Only news_code is used for matching. A second detail with the same news_code
                // therefore hits the UPDATE branch and overwrites the first one's group code and
                // order.
                szSQL = "Select news_code From NEWS_GROUP_M Where news_code = '" +
                        EscapeSqlText(detail.NewsCode) + "'";
                eStatus = db.RecordCheck(szSQL);
                szSQL = "";

                if (eStatus == DDataBaseExecutor.RECORD_STATUS.INSERT)
                {
                    szSQL = "INSERT INTO NEWS_GROUP_M (";
                    szSQL += "news_code, ";
                    szSQL += "news_gcode, ";
                    szSQL += "order_num, ";
                    szSQL += "delete_time ";
                    szSQL += ") VALUES (";
                    szSQL += SpaceCnv(detail.NewsCode) + ", ";
                    szSQL += SpaceCnv(detail.NewsGroupCode) + ", ";
                    szSQL += detail.OrderNum + ", ";
                    szSQL += FormatDateTimeString(detail.DeleteTime);
                    szSQL += ")";
                }
                else if (eStatus == DDataBaseExecutor.RECORD_STATUS.UPDATE)
                {
                    szSQL = "Update NEWS_GROUP_M Set ";
                    // news_gcode and order_num are the fields that change here. news_code stays
                    // equal to the matched key.
                    szSQL += "news_code = " + SpaceCnv(detail.NewsCode) + ", ";
                    szSQL += "news_gcode = " + SpaceCnv(detail.NewsGroupCode) + ", ";
                    szSQL += "order_num = " + detail.OrderNum + ", ";
                    szSQL += "delete_time = " + FormatDateTimeString(detail.DeleteTime);
                    szSQL += " Where news_code = '" + EscapeSqlText(detail.NewsCode) + "'";
                }
                else
                {
                    return false;
                }

                if (!db.Execute(szSQL))
                {
                    return false;
                }
            }

            // This update has no Where clause, so it sets news_group_update_time on every
            // AFTER_MAINTENANCE row.
            szSQL = "Update AFTER_MAINTENANCE Set news_group_update_time = " +
                    FormatDateTimeString(newsGroupM.RenewTime);
            if (!db.Execute(szSQL))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Upserts news stock rows keyed by news_stock_code, then stamps news_stock_update_time.
        /// </summary>
        private bool SetNewsStockM(DDataBaseExecutor db, DPfMCLoginAFData.DNewsStockM newsStockM)
        {
            string szSQL = "";
            DDataBaseExecutor.RECORD_STATUS eStatus;

            foreach (DPfMCLoginAFData.DNewsStockM.Detail detail in newsStockM.DetailArray)
            {
                // The key is escaped and quoted before the existence check decides between insert
                // and update.
                szSQL = "Select news_stock_code From NEWS_STOCK_M Where " +
                        "news_stock_code = '" + EscapeSqlText(detail.NewsStockCode) + "'";
                eStatus = db.RecordCheck(szSQL);
                szSQL = "";

                if (eStatus == DDataBaseExecutor.RECORD_STATUS.INSERT)
                {
                    szSQL = "INSERT INTO NEWS_STOCK_M (";
                    szSQL += "news_stock_code, ";
                    szSQL += "name, ";
                    szSQL += "delete_time ";
                    szSQL += ") VALUES (";
                    szSQL += SpaceCnv(detail.NewsStockCode) + ", ";
                    szSQL += SpaceCnv(detail.Name) + ", ";
                    szSQL += FormatDateTimeString(detail.DeleteTime);
                    szSQL += ")";
                }
                else if (eStatus == DDataBaseExecutor.RECORD_STATUS.UPDATE)
                {
                    szSQL = "Update NEWS_STOCK_M Set ";
                    szSQL += "news_stock_code = " + SpaceCnv(detail.NewsStockCode) +
                             ", ";
                    szSQL += "name = " + SpaceCnv(detail.Name) + ", ";
                    szSQL += "delete_time = " + FormatDateTimeString(detail.DeleteTime);
                    szSQL += " Where news_stock_code = '" + EscapeSqlText(detail.NewsStockCode) + "'";
                }
                else
                {
                    return false;
                }

                if (!db.Execute(szSQL))
                {
                    return false;
                }
            }

            // This update has no Where clause, so it sets news_stock_update_time on every
            // AFTER_MAINTENANCE row.
            szSQL = "Update AFTER_MAINTENANCE Set news_stock_update_time = " +
                    FormatDateTimeString(newsStockM.RenewTime);
            if (!db.Execute(szSQL))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mirrors the stock master into the chart database's STOCK_M, keeping only stock_code,
        /// chart_flag and delete_time in step. Unlike SetStockM, it writes no maintenance
        /// timestamp.
        /// </summary>
        private bool SetChartStockM(DDataBaseExecutor dbC, DPfMCLoginAFData.DStockM stockM)
        {
            string szSQL = "";
            DDataBaseExecutor.RECORD_STATUS eStatus;

            foreach (DPfMCLoginAFData.DStockM.Detail detail in stockM.DetailArray)
            {
                // This lookup runs through the chart executor, so the status reflects the chart
                // STOCK_M, not the user one.
                szSQL = "Select stock_code From STOCK_M Where stock_code = '" +
                        EscapeSqlText(detail.StockCode) + "'";
                eStatus = dbC.RecordCheck(szSQL);
                szSQL = "";

                if (eStatus == DDataBaseExecutor.RECORD_STATUS.INSERT)
                {
                    szSQL = "Insert into STOCK_M(";
                    szSQL += "stock_code, ";
                    szSQL += "chart_flag, ";
                    szSQL += "download_flag, ";
                    szSQL += "delete_time ";
                    szSQL += ") Values(";
                    szSQL += SpaceCnv(detail.StockCode) + ", ";
                    szSQL += SpaceCnv(detail.ChartFlag) + ", ";
                    // New chart rows always start with download_flag '0'.
                    szSQL += "'0', ";
                    szSQL += FormatDateTimeString(detail.DeleteTime);
                    szSQL += ")";
                }
                else if (eStatus == DDataBaseExecutor.RECORD_STATUS.UPDATE)
                {
                    // The update leaves download_flag out, so an existing row keeps its current
                    // download_flag value.
                    szSQL = "Update STOCK_M Set ";
                    szSQL += "stock_code = " + SpaceCnv(detail.StockCode) + ", ";
                    szSQL += "chart_flag = " + SpaceCnv(detail.ChartFlag) + ", ";
                    szSQL += "delete_time = " + FormatDateTimeString(detail.DeleteTime);
                    szSQL += " Where stock_code = '" + EscapeSqlText(detail.StockCode) + "' ";
                }
                else
                {
                    return false;
                }

                if (!dbC.Execute(szSQL))
                {
                    return false;
                }
            }

            // Reaching this point means every detail was written. An empty DetailArray also
            // returns true without running any statement.
            return true;
        }

        /// <summary>
        /// Makes a value safe to place inside a single-quoted SQL literal. The callers add the
        /// surrounding quotes themselves.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            // A null value becomes an empty string, so a Where clause built from it compares with
            // '' and the call does not throw.
            if (value == null)
            {
                return "";
            }

            // Each single quote is doubled, so AB'C becomes AB''C, which SQL reads back as AB'C
            // inside the literal.
            return value.ToString().Replace("'", "''");
        }

        #endregion
    }
}
