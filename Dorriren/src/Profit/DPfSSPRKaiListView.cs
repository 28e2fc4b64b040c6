/*
 * Builds the rows and the caption of a snapshot list view whose snapshot code comes from the form
 * status's SearchCode. CreateSnapShotItemArray reads the snapshot's stocks from the user MDB in
 * display order. For each stock it calls GetContractMonth on a separate connection, which expands
 * the stock into one item per contract month, or into a single placeholder item when none are
 * stored. GetTitleCaption reads the caption from the same snapshot master row. OleDb errors in all
 * three methods go to DSystemStatus.Instance.ErrorExitSystem; if that call returns, whatever was
 * collected so far is returned.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data.OleDb;

using AxFPSpread;

using Dorriren.Core;
using static Dorriren.Core.DConstFormStatus;

namespace Dorriren.Profit
{
	public class DPfSSPRKaiListView : DPfSSPRKaiSpreadView
	{
		public DPfSSPRKaiListView(DFormStatus fstatus)
			: base(fstatus)
		{


		}
		//初期化
		protected override ArrayList CreateSnapShotItemArray()
		{
			// RowIndex on each item equals its position in this list, because index is bumped once
			// for every item added, across all stocks.
			ArrayList allSnapShotitemArray = new ArrayList();	//全データ配列
			ArrayList getMonthArray = new ArrayList();	//対象商品の限月の取得
			// Reset to true for each stock row and cleared after the first item is added, so
			// DispStockName is true only on the first row of each stock's group.
			bool floatflag = true;
			try
			{
				using (OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand command = con.CreateCommand();
					string cmd_text = "";
					cmd_text += "SELECT SM.stock_code, SM.stock_name, SM.trade_type, SM.unit, SM.places_of_decimals ,SM.chart_flag, SM.soubahyou_flag ";
					cmd_text += "FROM STOCK_M As SM Inner Join (SNAP_SHOT_M As SS Inner Join SNAP_SHOT_LIST_M SL ";
					cmd_text += "On SS.snap_shot_code = SL.snap_shot_code) ";
					cmd_text += "On SM.stock_code = SL.stock_code ";
					cmd_text += "WHERE ";
					cmd_text += "SS.snap_shot_code = ? And ";
					cmd_text += "SM.delete_time is Null ";

					cmd_text += "Order By SL.disp_order";

					command.CommandText = cmd_text;
					command.Parameters.AddWithValue("@snap_shot_code", FormStatus.SearchCode ?? "");

					using (OleDbDataReader reader = command.ExecuteReader())
					{
						int index = 0;
						while (reader.Read())
						{
							floatflag = true;
							getMonthArray.Clear();	//初期化
							// Runs one more query for each stock row, on its own connection, while
							// this reader stays open; the months come back sorted by
							// contract_month.
							getMonthArray = GetContractMonth(reader.GetString(0).Trim());	//商品に対しての限月を取得

							if (getMonthArray.Count != 0)
							{
								// Example: a stock with stored months A, B and C whose trade type
								// has contract months yields three items with ContractMonth A, B,
								// C, consecutive RowIndex values and DispStockName true only on A.
								foreach (string getMonth in getMonthArray)
								{

									DPfSSPView.DSnapShotItem item = new DPfSSPView.DSnapShotItem();


									if (!reader.IsDBNull(0)) item.StockCode = reader.GetString(0).Trim();
									if (!reader.IsDBNull(1)) item.StockName = reader.GetString(1).Trim();
									if (!reader.IsDBNull(2)) item.TradeType = new DTradeType(reader.GetString(2).Trim());
									if (!reader.IsDBNull(3)) item.UnitType = reader.GetString(3).Trim();
									if (!reader.IsDBNull(4)) item.PlacesOfDecimals = reader.GetInt32(4);
									if (!reader.IsDBNull(5)) item.ChartFlag = reader.GetString(5);
									if (!reader.IsDBNull(6)) item.SoubahyoFlag = reader.GetString(6);
									item.PeriodStatus = DPfSSPView.DSnapShotItem.PERIOD_STATUS.NORMAL;

									item.ContractMonth = getMonth;
									item.RowIndex = index;
									item.DispStockName = floatflag;

									allSnapShotitemArray.Add(item);
									floatflag = false;

									index++;

									// For a trade type without contract months, only the first
									// stored month gets an item and the rest are skipped, so the
									// stock takes one row.
									if (!item.TradeType.ContractMonthExist)
									{
										//限月がないので、てきとーに同じデータを挿入しといて、これ以上はループ回さない
										break;
									}
								}
							}
							else
							{
								// This branch reads column 3 as the unit and column 4 as the
								// decimal places, the same as the branch above.
								DPfSSPView.DSnapShotItem item = new DPfSSPView.DSnapShotItem();
								if (!reader.IsDBNull(0)) item.StockCode = reader.GetString(0).Trim();
								if (!reader.IsDBNull(1)) item.StockName = reader.GetString(1).Trim();
								if (!reader.IsDBNull(2)) item.TradeType = new DTradeType(reader.GetString(2).Trim());
								if (!reader.IsDBNull(3)) item.UnitType = reader.GetString(3).Trim();
								if (!reader.IsDBNull(4)) item.PlacesOfDecimals = reader.GetInt32(4);
								// With no stored months the stock still gets one row, marked NEAR
								// instead of NORMAL, with no ContractMonth and without the chart
								// and price-list flags from columns 5 and 6.
								item.PeriodStatus = DPfSSPView.DSnapShotItem.PERIOD_STATUS.NEAR;

								item.RowIndex = index;
								item.DispStockName = floatflag;

								allSnapShotitemArray.Add(item);
								floatflag = false;

								index++;
							}
						}
						reader.Close();
					}
					con.Close();
				}
			}
			catch (OleDbException oleex)
			{
				DSystemStatus.Instance.ErrorExitSystem(oleex);
			}

			return allSnapShotitemArray;
		}
		/// <summary>
		/// Returns one stock's contract months as trimmed strings in ascending order, skipping null
		/// values; an empty list makes the caller emit a single NEAR row.
		/// </summary>
		private ArrayList GetContractMonth(string stockCode)
		{
			//特定の商品に対しての限月を取得
			ArrayList getMonthList = new ArrayList();
			string cmd_text = "";
			cmd_text += "SELECT contract_month ";
			cmd_text += "FROM CONTRACT_INFO ";
			cmd_text += "WHERE ";
			cmd_text += "stock_code = ? ";
			cmd_text += "ORDER BY contract_month";

			try
			{
				using (OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand command = con.CreateCommand();
					command.CommandText = cmd_text;
					command.Parameters.AddWithValue("@stock_code", stockCode ?? "");
					using (OleDbDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							if (!reader.IsDBNull(0))
							{
								getMonthList.Add(reader.GetString(0).Trim());
							}
						}
						reader.Close();
					}
					con.Close();
				}
			}
			catch (OleDbException oleex)
			{
				DSystemStatus.Instance.ErrorExitSystem(oleex);
			}

			return getMonthList;
		}


		/// <summary>
		/// Returns the trimmed group_detail_name of the snapshot named by SearchCode; it stays
		/// empty when no row matches or the column is null.
		/// </summary>
		protected override string GetTitleCaption()
		{
			string title = "";
			try
			{
				using (OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand command = con.CreateCommand();
					string cmd_text = "";
					cmd_text += "Select group_detail_name ";
					cmd_text += "From SNAP_SHOT_M ";
					cmd_text += "Where ";
					cmd_text += "snap_shot_code = ? ";

					command.CommandText = cmd_text;
					command.Parameters.AddWithValue("@snap_shot_code", FormStatus.SearchCode ?? "");
					using (OleDbDataReader reader = command.ExecuteReader())
					{
						if (reader.Read())
						{
							if (!reader.IsDBNull(0)) title = reader.GetString(0).Trim();
						}
						reader.Close();
					}

					con.Close();
				}
			}
			catch (OleDbException oleex)
			{
				DSystemStatus.Instance.ErrorExitSystem(oleex);
			}
			return title;
		}


	}
}
