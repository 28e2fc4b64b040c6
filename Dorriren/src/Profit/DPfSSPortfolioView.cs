/*
 * Builds a spread-style snapshot view for one portfolio, the one whose code is
 * FormStatus.SearchCode. CreateSnapShotItemArray reads that portfolio's stocks from the user MDB
 * in line order and turns each row into a DSnapShotItem with a period status. GetTitleCaption
 * reads the portfolio name for the title, and ContractMonthEdit turns each item's period status
 * and contract month into a label. OLE DB errors, and in the item query also format errors, go to
 * ErrorExitSystem instead of being rethrown. After the configuration dialog closes with OK, this
 * view is replaced by a new one for the same portfolio code.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// 自分のポートフォリオ SnapShot の View です。
	/// </summary>
	public class DPfSSPortfolioView : DPfSSSpreadView
	{
		/// <summary>
		/// 自分のポートフォリオ SnapShot Dlg Scheme Class のデフォルトコンストラクタです。
		/// </summary>
		public DPfSSPortfolioView(DFormStatus fstatus) : base(fstatus)
		{
		}

		/// <summary>
		/// SnapShotItem の arraylist を作成します。
		/// </summary>
		/// <returns>検索結果から得られた SnapShotItem の Arraylist</returns>
		protected override ArrayList CreateSnapShotItemArray()
		{
			// The list comes back empty when no rows match, and it is still returned after a
			// handled error.
			ArrayList snapShotItems = new ArrayList();
			try
			{
				using (OleDbConnection ols = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = ols.CreateCommand();
					//SQL文(Select文)作成
					string strCommand = "";
					// Stocks with a delete_time are excluded, and rows are ordered by PL.line_num
					// so that RowIndex follows the portfolio's line order.
					strCommand += "Select SM.stock_code, SM.stock_name, SM.trade_type, SM.unit, SM.places_of_decimals, SM.chart_flag, SM.soubahyou_flag ,PL.contract_month ";
					strCommand += "From STOCK_M As SM Inner Join (PORTFOLIO_M As P Inner Join PORTFOLIO_LIST_M As PL ";
					strCommand += "On P.portfolio_code = PL.portfolio_code) ";
					strCommand += "On SM.stock_code = PL.stock_code ";
					strCommand += "Where ";
					strCommand += "P.portfolio_code = ? And ";
					strCommand += "SM.delete_time Is Null ";
					strCommand += "Order By PL.line_num";
					cmd.CommandText = strCommand;
					// OLE DB binds the "?" placeholders by position, so the parameter name plays
					// no part; a null SearchCode is sent as an empty string.
					cmd.Parameters.AddWithValue("@portfolio_code", FormStatus.SearchCode == null ? "" : FormStatus.SearchCode);

					using (OleDbDataReader ofadr = cmd.ExecuteReader())
					{
						// Gives the items RowIndex values 0, 1, 2 and so on, in the order the rows
						// are read.
						int index = 0;
						while (ofadr.Read())
						{
							DSnapShotItem snapShotItem = new DSnapShotItem();
							if (!ofadr.IsDBNull(0)) snapShotItem.StockCode = ofadr.GetString(0).Trim();						//銘柄コード
							if (!ofadr.IsDBNull(1)) snapShotItem.StockName = ofadr.GetString(1).Trim();						//銘柄名称
							if (!ofadr.IsDBNull(2)) snapShotItem.TradeType = new DTradeType(ofadr.GetString(2).Trim());	//取引形態分類値
							if (!ofadr.IsDBNull(3)) snapShotItem.UnitType = ofadr.GetString(3).Trim();						//単位
							if (!ofadr.IsDBNull(4)) snapShotItem.PlacesOfDecimals = ofadr.GetInt32(4);						//小数点以下桁数
							if (!ofadr.IsDBNull(5)) snapShotItem.ChartFlag = ofadr.GetString(5);							//チャート情報有無
							if (!ofadr.IsDBNull(6)) snapShotItem.SoubahyoFlag = ofadr.GetString(6);							//相場表情報有無
							// The integer column is stored as a string, so it has to be converted
							// back for the comparisons below.
							if (!ofadr.IsDBNull(7)) snapShotItem.ContractMonth = ofadr.GetInt32(7).ToString();				//限月 可能値は、1:期近、 2:期先
							// TradeType is only set when column 2 is non-null, so a NULL trade
							// type is treated as having no contract month and falls to NORMAL.
							if (snapShotItem.TradeType != null && snapShotItem.TradeType.ContractMonthExist)
							{
								// A ContractMonth that cannot be parsed throws FormatException,
								// which is caught below and passed to ErrorExitSystem.
								if (System.Convert.ToInt32(snapShotItem.ContractMonth) == (int)DSnapShotItem.PERIOD_STATUS.NEAR)
								{
									snapShotItem.PeriodStatus = DSnapShotItem.PERIOD_STATUS.NEAR;     //期近
								}
								else if (System.Convert.ToInt32(snapShotItem.ContractMonth) == (int)DSnapShotItem.PERIOD_STATUS.FAR)
								{
									snapShotItem.PeriodStatus = DSnapShotItem.PERIOD_STATUS.FAR;   //期先
								}
								else
								{
									snapShotItem.PeriodStatus = DSnapShotItem.PERIOD_STATUS.NORMAL;
								}
								// All-day zaraba items keep the raw value read from the table;
								// every other contract-month type calls LoadContractMonth, and
								// ContractMonthEdit later reads the result as a date.
								if (snapShotItem.TradeType.TradeType != DTradeType.TRADE_TYPE.ZARABA_ALLDAY)
								{
									snapShotItem.LoadContractMonth();
								}
							}
							else
							{
								snapShotItem.PeriodStatus = DSnapShotItem.PERIOD_STATUS.NORMAL;

							}
							snapShotItem.RowIndex = index;
							snapShotItems.Add(snapShotItem);
							index += 1;
						}
						ofadr.Close();
					}
					ols.Close();
				}
			}
			catch (OleDbException oleEx)
			{
				// After ErrorExitSystem returns, the method still returns whatever items were
				// collected before the failure.
				DSystemStatus.Instance.ErrorExitSystem(oleEx);
			}
			catch (System.FormatException frmtEx)
			{
				DSystemStatus.Instance.ErrorExitSystem(frmtEx);
			}
			return snapShotItems;
		}

		/// <summary>
		/// タイトルキャプションを取得します。
		/// </summary>
		/// <returns>タイトルキャプション</returns>
		protected override string GetTitleCaption()
		{
			// Stays empty when no portfolio matches the code or when its name is NULL.
			string strTitle = "";

			//DB検索準備
			try
			{
				using (OleDbConnection ols = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = ols.CreateCommand();
					string strCommand = "";
					//SQL文(Select文)作成
					strCommand += "Select portfolio_name ";
					strCommand += "From PORTFOLIO_M ";
					strCommand += "Where ";
					strCommand += "portfolio_code = ? ";
					cmd.CommandText = strCommand;
					cmd.Parameters.AddWithValue("@portfolio_code", FormStatus.SearchCode == null ? "" : FormStatus.SearchCode);
					using (OleDbDataReader ofadr = cmd.ExecuteReader())
					{
						// Only the first matching row is used.
						if (ofadr.Read())
						{
							if (!ofadr.IsDBNull(0)) strTitle = ofadr.GetString(0).Trim();
						}
						ofadr.Close();
					}
					ols.Close();
				}
			}
			catch (OleDbException oleEx)
			{
				DSystemStatus.Instance.ErrorExitSystem(oleEx);
			}

			return strTitle;
		}

		/// <summary>
		/// 限月文字列を作成します。
		/// </summary>
		/// <param name="snapShotItem">限月文字列を作成する SnapShotItem</param>
		/// <returns>限月文字列</returns>
		protected override string ContractMonthEdit(DSnapShotItem snapShotItem)
		{
			//限月文字列作成
			string strPeriodTitle = "-";
			// The label stays "-" when the trade type has no contract month or when ContractMonth
			// is empty.
			if (snapShotItem.TradeType != null && snapShotItem.TradeType.ContractMonthExist)
			{
				if (!(snapShotItem.ContractMonth == null || snapShotItem.ContractMonth == ""))
				{
					// If ToDate cannot parse ContractMonth, the FormatException is swallowed and
					// the label stays "-".
					try
					{
						switch (snapShotItem.PeriodStatus)
						{
							case DSnapShotItem.PERIOD_STATUS.NEAR:
								// A NEAR item gets "期近" followed by its month in yy/MM form in
								// parentheses, a FAR item gets "先限" in the same way, and any other
								// status shows only the yy/MM month.
								strPeriodTitle = "期近 (" + DFormatDateTime.ToString(DFormatDateTime.ToDate(snapShotItem.ContractMonth), "yy/MM") + ")";
								break;
							case DSnapShotItem.PERIOD_STATUS.FAR:
								strPeriodTitle = "先限 (" + DFormatDateTime.ToString(DFormatDateTime.ToDate(snapShotItem.ContractMonth), "yy/MM") + ")";
								break;
							default:
								strPeriodTitle = DFormatDateTime.ToString(DFormatDateTime.ToDate(snapShotItem.ContractMonth), "yy/MM");
								break;
						}
					}
					catch (System.FormatException)
					{
						//nop
					}
				}
			}
			return strPeriodTitle;
		}

		/// <summary>
		/// ポートフォリオ構成銘柄選択メニューが クリックされた時の処理です。
		/// </summary>
		/// <param name="sender">イベントが発生したオブジェクト</param>
		/// <param name="e">クリックされたメニューアイテムの情報</param>
		protected override void MenuPortfolioCfg_Click(object sender, System.EventArgs e)
		{
			DPfSSPortfolioSet dlg = new DPfSSPortfolioSet();
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// The new form status reuses this view's SearchCode, so the replacement shows the
				// same portfolio with its updated configuration.
				DPfSSPortfolioFormStatus stat = new DPfSSPortfolioFormStatus(FormStatus.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
				DView viw = stat.ReplaceView(this, this.MdiParent);
				// A null result means no replacement view was produced; otherwise the new view is
				// started with RequestStart before Show.
				if (viw != null)
				{
					viw.RequestStart();
					viw.Show();
				}
			}
		}
	}
}
