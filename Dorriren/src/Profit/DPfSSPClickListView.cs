/*
 * Builds the row list and title for a list screen by querying the user database through OleDb.
 * CreateSnapShotItemArray looks at FormStatus.SearchCode and picks one of two queries. If the code
 * is exactly "P01", "P02" or "P03", it reads the stocks of a portfolio. Otherwise it reads the
 * stocks of a snapshot. Either way it joins the stock master to a list table and turns each row
 * into a DSnapShotItem with a zero-based RowIndex. GetTitleCaption applies the same code test to
 * choose the table that supplies the title. Database errors are passed to
 * DSystemStatus.Instance.ErrorExitSystem.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using Dorriren.Core;

namespace Dorriren.Profit
{
	///<summary>
	///概要:クリックで開くスナップショットのリスト画面
	///</summary>
	public class DPfSSPClickListView : DPfSSPClickSpreadView
	{
		#region public — コンストラクタ
		/// <summary>
		/// スナップショットのリスト画面
		/// </summary>
		public DPfSSPClickListView(DFormStatus fstatus):base(fstatus)
		{}
		#endregion
    
		#region protected - 返す．　——　CreateSnapShotItemArray
		/// <summary>
		/// スナップショットの項目の配列を作る．
		/// </summary>
		/// <returns>アイテム配列</returns>
		protected override ArrayList CreateSnapShotItemArray()
		{				
            ArrayList ary = new ArrayList();
            // The comparison is exact and case-sensitive, so "p01", a padded code or a null
            // SearchCode all go to the snapshot query.
            if ("P01" == FormStatus.SearchCode ||  "P02" == FormStatus.SearchCode || "P03" == FormStatus.SearchCode){
                ary = GRCLICK_CreateSnapShotItemArray();
            }
            else
            {
                ary = Usual_CreateSnapShotItemArray();
            }
            return ary;
		}
        #endregion

        #region protected - 返す．　——　GRCLICK_CreateSnapShotItemArray
        /// <summary>
        /// スナップショットの項目の配列を作る．
        /// </summary>
        /// <returns>アイテム配列</returns>
        protected ArrayList GRCLICK_CreateSnapShotItemArray()
        {
            // The list starts empty, so a read that fails or finds nothing gives an empty or
            // partial list rather than null.
            ArrayList ary = new ArrayList();

            try
            {
                using (OleDbConnection adoCon = DSystemStatus.Instance.ADOConnectUserMDB())
                {
                    OleDbCommand adoCom = adoCon.CreateCommand();                    

                    string sql = "";
                    // The reader reads by column position 0 to 7, so adding or reordering a column
                    // here shifts every Get call below; contract_month, at position 7, is selected
                    // only in this query.
                    sql += "Select SM.stock_code, SM.stock_name, SM.trade_type, SM.unit, SM.places_of_decimals, SM.chart_flag, SM.soubahyou_flag ,PL.contract_month ";
                    sql += "From STOCK_M As SM Inner Join (PORTFOLIO_M As P Inner Join PORTFOLIO_LIST_M As PL ";
                    sql += "On P.portfolio_code = PL.portfolio_code) ";
                    sql += "On SM.stock_code = PL.stock_code ";
                    sql += "Where ";
                    // OleDb binds parameters by position, not by name, so the single ? takes the
                    // one value added at the AddWithValue call whatever name it is given.
                    sql += "P.portfolio_code = ? And ";
                    // Stocks with a delete_time set are left out, and ORDER BY line_num fixes the
                    // order that RowIndex numbers.
                    sql += "SM.delete_time Is Null ";
                    sql += "Order By PL.line_num";
                    adoCom.CommandText = sql;
                    // A null SearchCode is bound as an empty string, so no null reaches the
                    // parameter.
                    adoCom.Parameters.AddWithValue("@code", this.FormStatus.SearchCode ?? string.Empty);
                    using (OleDbDataReader adoDataReader = adoCom.ExecuteReader())
                    {
                        int rowIndex = 0;

                        while (adoDataReader.Read())
                        {
                            // A column that is NULL leaves the matching item property at its
                            // default.
                            DPfSSPView.DSnapShotItem snapShotItem = new DPfSSPView.DSnapShotItem();
                            if (!adoDataReader.IsDBNull(0)) snapShotItem.StockCode = adoDataReader.GetString(0).Trim();
                            if (!adoDataReader.IsDBNull(1)) snapShotItem.StockName = adoDataReader.GetString(1).Trim();
                            if (!adoDataReader.IsDBNull(2)) snapShotItem.TradeType = new DTradeType(adoDataReader.GetString(2).Trim());
                            if (!adoDataReader.IsDBNull(3)) snapShotItem.UnitType = adoDataReader.GetString(3).Trim();
                            if (!adoDataReader.IsDBNull(4)) snapShotItem.PlacesOfDecimals = adoDataReader.GetInt32(4);
                            if (!adoDataReader.IsDBNull(5)) snapShotItem.ChartFlag = adoDataReader.GetString(5);
                            if (!adoDataReader.IsDBNull(6)) snapShotItem.SoubahyoFlag = adoDataReader.GetString(6);
                            // The integer month is stored as text, and the switch below turns it
                            // back into an integer.
                            if (!adoDataReader.IsDBNull(7)) snapShotItem.ContractMonth = adoDataReader.GetInt32(7).ToString();
                            if (snapShotItem.TradeType.ContractMonthExist)
                            {
                                // The stored number is cast to PERIOD_STATUS. Only a value equal
                                // to NEAR or FAR keeps that status; any other number falls to
                                // NORMAL. Text that is not numeric throws FormatException, which
                                // is caught below.
                                switch ((DPfSSPView.DSnapShotItem.PERIOD_STATUS)Convert.ToInt32(snapShotItem.ContractMonth))
                                {
                                    case DPfSSPView.DSnapShotItem.PERIOD_STATUS.NEAR:
                                        snapShotItem.PeriodStatus = DPfSSPView.DSnapShotItem.PERIOD_STATUS.NEAR;
                                        break;
                                    case DPfSSPView.DSnapShotItem.PERIOD_STATUS.FAR:
                                        snapShotItem.PeriodStatus = DPfSSPView.DSnapShotItem.PERIOD_STATUS.FAR;
                                        break;
                                    default:
                                        snapShotItem.PeriodStatus = DPfSSPView.DSnapShotItem.PERIOD_STATUS.NORMAL;
                                        break;
                                }

                                // Contract months are loaded only for trade types that have them,
                                // and only after PeriodStatus has been set.
                                snapShotItem.LoadContractMonth();
                            }
                            else snapShotItem.PeriodStatus = DPfSSPView.DSnapShotItem.PERIOD_STATUS.NORMAL;
                            // rowIndex counts the rows read, starting at 0, so the third row in
                            // line_num order gets 2.
                            snapShotItem.RowIndex = rowIndex;
                            ary.Add(snapShotItem);
                            rowIndex++;
                        }

                        adoDataReader.Close();
                    }

                    adoCon.Close();
                }
            }
            catch (OleDbException oleDbEx)
            {
                DSystemStatus.Instance.ErrorExitSystem(oleDbEx);
            }
            catch (FormatException formatEx)
            {
                // This handler covers the Convert.ToInt32 on the stored month; the snapshot
                // version has no such conversion and catches only OleDbException.
                DSystemStatus.Instance.ErrorExitSystem(formatEx);
            }
            return ary;
        }
        #endregion


        #region protected - 返す．　——　Usual_CreateSnapShotItemArray
        /// <summary>
        /// スナップショットの項目の配列を作る．
        /// </summary>
        /// <returns>アイテム配列</returns>
        protected ArrayList Usual_CreateSnapShotItemArray()
		{
			ArrayList ary = new ArrayList(); 

			try
			{
                using (OleDbConnection adoCon = DSystemStatus.Instance.ADOConnectUserMDB())
                {
				    OleDbCommand adoCom = adoCon.CreateCommand();

				    string sql = "";
				    // There are seven columns and no contract_month, so the period status is
				    // worked out from the trade type instead of a stored value.
				    sql += "Select SM.stock_code, SM.stock_name, SM.trade_type, SM.unit, SM.places_of_decimals, SM.chart_flag, SM.soubahyou_flag ";
                    sql += "From STOCK_M As SM Inner Join (SNAP_SHOT_M As SS Inner Join SNAP_SHOT_LIST_M SL ";
				    sql += "On SS.snap_shot_code = SL.snap_shot_code) ";
				    sql += "On SM.stock_code = SL.stock_code ";
				    sql += "Where ";
				    sql += "SS.snap_shot_code = ? And ";
				    sql += "SM.delete_time is Null ";
				    // Rows come back in disp_order, which sets the RowIndex sequence.
				    sql += "Order By SL.disp_order";
                    adoCom.CommandText = sql;
                    adoCom.Parameters.AddWithValue("@code", this.FormStatus.SearchCode ?? string.Empty);
				    using(OleDbDataReader adoDataReader = adoCom.ExecuteReader())
				    {
					    int rowIndex = 0;

					    while(adoDataReader.Read())
					    {
						    DPfSSPView.DSnapShotItem snapShotItem=new DPfSSPView.DSnapShotItem ();
						    if(!adoDataReader.IsDBNull(0)) snapShotItem.StockCode = adoDataReader.GetString (0).Trim();
						    if(!adoDataReader.IsDBNull(1)) snapShotItem.StockName = adoDataReader.GetString (1).Trim();
						    if(!adoDataReader.IsDBNull(2)) snapShotItem.TradeType = new DTradeType(adoDataReader.GetString (2).Trim());
						    if(!adoDataReader.IsDBNull(3)) snapShotItem.UnitType = adoDataReader.GetString (3).Trim();
						    if(!adoDataReader.IsDBNull(4)) snapShotItem.PlacesOfDecimals = adoDataReader.GetInt32(4);
						    if(!adoDataReader.IsDBNull(5)) snapShotItem.ChartFlag = adoDataReader.GetString (5);
						    if(!adoDataReader.IsDBNull(6)) snapShotItem.SoubahyoFlag = adoDataReader.GetString (6);
						    if (snapShotItem.TradeType.ContractMonthExist)
						    {
                                // Only KAIGAI gives NEAR. ITAYOSE, ZARABA, ZARABA_ALLDAY, OPTION
                                // and any other type give FAR, and NORMAL is used only when the
                                // trade type has no contract month.
                                switch (snapShotItem.TradeType.TradeType)
                                {
                                    case DTradeType.TRADE_TYPE.ITAYOSE     : 
                                    case DTradeType.TRADE_TYPE.ZARABA      : 
                                    case DTradeType.TRADE_TYPE.ZARABA_ALLDAY:
                                        snapShotItem.PeriodStatus = DPfSSPView.DSnapShotItem.PERIOD_STATUS.FAR;
                                        break;
                                    case DTradeType.TRADE_TYPE.KAIGAI      :
                                        snapShotItem.PeriodStatus = DPfSSPView.DSnapShotItem.PERIOD_STATUS.NEAR;
                                        break;
                                    case DTradeType.TRADE_TYPE.OPTION      :
                                    default                                :
                                        snapShotItem.PeriodStatus = DPfSSPView.DSnapShotItem.PERIOD_STATUS.FAR;
                                        break;
                                }								

                                // Months are loaded after PeriodStatus is assigned, the same order
                                // as the portfolio path.
                                snapShotItem.LoadContractMonth();

						    }
						    else snapShotItem.PeriodStatus = DPfSSPView.DSnapShotItem.PERIOD_STATUS.NORMAL;
						    snapShotItem.RowIndex = rowIndex;
						    ary.Add(snapShotItem);
						    rowIndex ++;
					    }

					    adoDataReader.Close();
				    }

                    adoCon.Close();
                }
			}
			catch (OleDbException oleDbEx)
			{
				DSystemStatus.Instance.ErrorExitSystem(oleDbEx);
			}
			return ary;
		}
		#endregion
    
		#region protected - 返す，　ー　GetTitleCaption
		/// <summary>
		/// タイトルに表示する文字を返す．
		/// </summary>
		/// <returns>タイトルに表示する文字</returns>
		protected override string GetTitleCaption()
		{
			// An empty title is returned when no row matches, the value is NULL or a database
			// error is handled.
			string title = "";
			try
			{
                using (OleDbConnection adoCon = DSystemStatus.Instance.ADOConnectUserMDB())
                {
				    OleDbCommand adoCom = adoCon.CreateCommand();
				    string sql = "";
				    // The snapshot query is the default. The portfolio query replaces it in full,
				    // so both keep exactly one positional parameter.
				    sql += "Select group_detail_name ";
				    sql += "From SNAP_SHOT_M ";
				    sql += "Where ";
                    sql += "snap_shot_code = ? ";

                    if ("P01" == FormStatus.SearchCode || "P02" == FormStatus.SearchCode || "P03" == FormStatus.SearchCode)
                    {
                        sql = "";
                        sql += "Select portfolio_name ";
                        sql += "From PORTFOLIO_M ";
                        sql += "Where ";
                        sql += "portfolio_code = ? ";
                    }


				    adoCom.CommandText = sql;
				    adoCom.Parameters.AddWithValue("@code", this.FormStatus.SearchCode ?? string.Empty);
				    using(OleDbDataReader adoDataReader = adoCom.ExecuteReader())
				    {
					    // Only the first row is read, even if the code matches more than one row.
					    if(adoDataReader.Read())
					    {
						    if(!adoDataReader.IsDBNull(0)) title = adoDataReader.GetString(0).Trim();
					    }
					    adoDataReader.Close();
				    }

                    adoCon.Close();
                }
			}
			catch (OleDbException oleDbEx)
			{
				DSystemStatus.Instance.ErrorExitSystem(oleDbEx);
			}
			return title;
		}
		#endregion
	}
}
