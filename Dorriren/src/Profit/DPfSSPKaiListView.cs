/*
 * Builds the rows and title of a snapshot list from the user database. CreateSnapShotItemArray
 * reads the stocks registered under FormStatus.SearchCode, then calls GetContractMonth for each
 * stock to expand it into one row per contract month. GetTitleCaption reads the group detail name
 * that is shown as the title. Each query opens its own connection, so the month lookup for a stock
 * runs while the outer reader is still open. Database errors go to
 * DSystemStatus.Instance.ErrorExitSystem and are not rethrown.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;

using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// Supplies the list items and title for the snapshot spread view by overriding the base
	/// class's hooks.
	/// </summary>
	public class DPfSSPKaiListView : DPfSSPKaiSpreadView
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfSSPKaiListView(DFormStatus fstatus) : base(fstatus) {}

		/**************************************************************/
		/* 関数名 ： CreateSnapShotItemArray                          */
		/* 機能 　： 一覧に表示するスナップショット銘柄抽出            */
		/* 引数　 ： なし                                             */
		/* 戻り値 ： ArrayList -> スナップショット銘柄配列            */
		/* 備考 　：                                                  */
		/**************************************************************/
		protected override ArrayList CreateSnapShotItemArray()
		{
			// Row indexes run across all stocks. For example, a stock with two months followed by
			// a stock with none gives rows 0, 1 and 2.
			ArrayList SnapShotItemArray = new ArrayList();	//スナップショット銘柄配列

			string strSQL = "";								//SQL
			int rowIndex = 0;								//行インデックス

			ArrayList preArray = new ArrayList();			//銘柄の限月をいれておく配列
			bool dispStockName = true;					//銘柄名を表示させるフラグ

			//接続文字列の作成、読込み
			try
			{
				using(OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = con.CreateCommand();

					// Joins the stock master, snapshot master and snapshot list. It returns only
					// undeleted stocks of the snapshot that matches the single positional
					// parameter, in the list's disp_order.
					strSQL += "SELECT SM.stock_code, SM.stock_name, SM.trade_type, SM.unit, SM.places_of_decimals , SM.chart_flag, SM.soubahyou_flag ";
					strSQL += "FROM STOCK_M As SM Inner Join (SNAP_SHOT_M As SS Inner Join SNAP_SHOT_LIST_M SL ";
					strSQL += "On SS.snap_shot_code = SL.snap_shot_code) ";
					strSQL += "On SM.stock_code = SL.stock_code ";
					strSQL += "WHERE ";
					strSQL += "SS.snap_shot_code = ? And ";
					strSQL += "SM.delete_time is Null ";			//削除されていない銘柄
					strSQL += "Order By SL.disp_order";
					cmd.CommandText = strSQL;
					// OleDb binds parameters by position, so the "?" name is ignored. A null
					// SearchCode is sent as an empty string.
					cmd.Parameters.AddWithValue("?", FormStatus.SearchCode ?? "");
					using(OleDbDataReader rd = cmd.ExecuteReader())
					{
						while(rd.Read())
						{
							// Reset for each stock, so that only the first row of a stock shows
							// its name.
							dispStockName = true;
							preArray.Clear();
							preArray = GetContractMonth(rd.GetString(0).Trim());
							if (preArray.Count != 0)
							{
								foreach (string preMonth in preArray) 
								{
									DSnapShotItem dsi = new DSnapShotItem();
									if(!rd.IsDBNull(0)) dsi.StockCode = rd.GetString (0).Trim();
									if(!rd.IsDBNull(1)) dsi.StockName = rd.GetString (1).Trim();
									if(!rd.IsDBNull(2)) dsi.TradeType = new DTradeType (rd.GetString (2).Trim() );
									if(!rd.IsDBNull(3)) dsi.UnitType = rd.GetString (3).Trim();
									if(!rd.IsDBNull(4)) dsi.PlacesOfDecimals = rd.GetInt32 (4);
									if(!rd.IsDBNull(5)) dsi.ChartFlag = rd.GetString (5);
									if(!rd.IsDBNull(6)) dsi.SoubahyoFlag = rd.GetString (6);
									dsi.PeriodStatus = DSnapShotItem.PERIOD_STATUS.NORMAL;
									dsi.ContractMonth = preMonth;
									dsi.RowIndex = rowIndex;
									dsi.DispStockName = dispStockName;
									SnapShotItemArray.Add(dsi);
									dispStockName = false;
									rowIndex ++;
									
									// A trade type without contract months gets only one row, even
									// when months are stored for it.
									if (!dsi.TradeType.ContractMonthExist)
										break;
								}
							}
							else
							{
								// With no stored months, the stock still gets one row. That row is
								// marked NEAR, has no contract month, and does not read the unit,
								// chart or soubahyou columns.
								DSnapShotItem dsi = new DSnapShotItem();
								if(!rd.IsDBNull(0)) dsi.StockCode = rd.GetString (0).Trim();
								if(!rd.IsDBNull(1)) dsi.StockName = rd.GetString (1).Trim();
								if(!rd.IsDBNull(2)) dsi.TradeType = new DTradeType (rd.GetString (2).Trim() );
								if(!rd.IsDBNull(4)) dsi.PlacesOfDecimals = rd.GetInt32 (4);
								dsi.PeriodStatus = DSnapShotItem.PERIOD_STATUS.NEAR;
								dsi.RowIndex = rowIndex;
								dsi.DispStockName = dispStockName;
								SnapShotItemArray.Add(dsi);
								dispStockName = false;
								rowIndex ++;
							}
						}
						rd.Close();
					}
					con.Close();
				}
			}
			catch(OleDbException eo)
			{
				// If ErrorExitSystem returns, the rows collected before the failure are still
				// returned.
				DSystemStatus.Instance.ErrorExitSystem(eo);
			}
			
			return SnapShotItemArray;
		}
		/**************************************************************/
		/* 関数名 ： GetContractMonth                                 */
		/* 機能 　： 銘柄毎の限月取得                                 */
		/* 引数　 ： stockCode -> 指定銘柄コード                      */
		/* 戻り値 ： ArrayList -> 銘柄の限月リスト                    */
		/* 備考 　：                                                  */
		/**************************************************************/
		private ArrayList GetContractMonth(string stockCode)
		{
			// Months are trimmed and come back in ascending order of the stored contract_month
			// text. Null values are skipped. An empty list means the stock has no months, which
			// makes the caller build a single NEAR row.
			ArrayList codeList = new ArrayList();

			string strSQL = "";

			strSQL += "SELECT contract_month ";
			strSQL += "FROM CONTRACT_INFO ";
			strSQL += "WHERE ";
			strSQL += "stock_code = ? ";
			strSQL += "ORDER BY contract_month";

			try
			{
				using(OleDbConnection oleDBCon = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand oleDBCms = oleDBCon.CreateCommand();
					oleDBCms.CommandText = strSQL;
					oleDBCms.Parameters.AddWithValue("?", stockCode ?? "");
					using(OleDbDataReader oleDBDer = oleDBCms.ExecuteReader())
					{
						while(oleDBDer.Read())
						{
							//限月を配列に格納
							if(!oleDBDer.IsDBNull(0)) codeList.Add(oleDBDer.GetString (0).Trim()); 
						}
						oleDBDer.Close();
					}
					oleDBCon.Close();
				}
			}
			catch(OleDbException de)
			{
				DSystemStatus.Instance.ErrorExitSystem(de);
			}

			return codeList; 
		}

		/**************************************************************/
		/* 関数名 ： GetTitleCaption                                  */
		/* 機能 　： グループ詳細名取得                               */
		/* 引数　 ： なし                                             */
		/* 戻り値 ： string -> グループ詳細名                         */
		/* 備考 　：                                                  */
		/**************************************************************/
		protected override string GetTitleCaption()
		{
			//グループ詳細名
			string groupName = "";
			//SQL文
			string strSQL = "";

			try
			{
				using(OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = con.CreateCommand();
					strSQL += "Select group_detail_name ";
					strSQL += "From SNAP_SHOT_M ";
					strSQL += "Where ";
					strSQL += "snap_shot_code = ? ";
		
					cmd.CommandText = strSQL;
					cmd.Parameters.AddWithValue("?", FormStatus.SearchCode ?? "");
					using(OleDbDataReader rd = cmd.ExecuteReader())
					{
						// Only the first matching row is used. If there is no row or the name is
						// null, the caption stays empty.
						if(rd.Read())
						{
							if(!rd.IsDBNull(0)) groupName = rd.GetString (0).Trim();
						}
						rd.Close();
					}
					con.Close();
				}
			}
			catch(OleDbException eo)
			{
				DSystemStatus.Instance.ErrorExitSystem(eo);
			}

			return groupName;
		}
	}
}
