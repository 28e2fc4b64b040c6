/*
 * Supplies the portfolio-based data for a spread view. CreateSnapShotItemArray reads each
 * non-deleted stock of the form's portfolio into a DSnapShotItem, in list order. GetTitleCaption
 * takes the caption from the portfolio's name. ContractMonthEdit turns each item's contract month
 * and period status into display text. The portfolio settings menu opens a dialog, and after OK it
 * replaces this view with a view built from a fresh DPfSSPortfolioFormStatus for the same
 * portfolio code.
 */
namespace Dorriren.Profit
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Windows.Forms;
	using System.Data.OleDb ;
	using Dorriren.Core ;

	public class DPfSSPLALLPortfolioView: DPfSSPLALLSpreadView 
	{
		public DPfSSPLALLPortfolioView(DFormStatus fstatus): base(fstatus)
		{
		}

		/// <summary>
		/// Database errors and number-format errors are sent to ErrorExitSystem. If that call
		/// returns, the method returns the items collected up to the failure.
		/// </summary>
		protected override ArrayList CreateSnapShotItemArray()
		{
			ArrayList snapShotItemList = new ArrayList();

			try
			{
				using(OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd= conn.CreateCommand() ;

					string strSql = "" ;
					strSql += "Select SM.stock_code, SM.stock_name, SM.trade_type, SM.unit, SM.places_of_decimals, SM.chart_flag, SM.soubahyou_flag ,PL.contract_month " ;
					strSql += "From STOCK_M As SM Inner Join (PORTFOLIO_M As P Inner Join PORTFOLIO_LIST_M As PL " ;
					strSql += "On P.portfolio_code = PL.portfolio_code) " ;
					strSql += "On SM.stock_code = PL.stock_code " ;
					strSql += "Where " ;
					strSql += "P.portfolio_code = ? And " ;
					strSql += "SM.delete_time Is Null " ;
					// Rows come in PL.line_num order. Stocks with a delete_time are dropped by the
					// join filter, so they never get a row index.
					strSql += "Order By PL.line_num";

					cmd.CommandText = strSql ;
					cmd.Parameters.Add(new OleDbParameter("@portfolio_code", this.FormStatus.SearchCode ?? "")) ;

					using(OleDbDataReader dR = cmd.ExecuteReader())
					{
						int rowIndex = 0 ;

						while(dR.Read())
						{
							DPfSSPView.DSnapShotItem item = new DPfSSPView.DSnapShotItem() ;

							if(!dR.IsDBNull(0))
								item.StockCode = dR.GetString(0).Trim() ;

							if(!dR.IsDBNull(1))
								item.StockName = dR.GetString(1).Trim() ;

							if(!dR.IsDBNull(2))
								item.TradeType = new DTradeType(dR.GetString(2).Trim()) ;

							if(!dR.IsDBNull(3))
								item.UnitType = dR.GetString(3).Trim() ;

							if(!dR.IsDBNull(4))
								item.PlacesOfDecimals = dR.GetInt32(4) ;

							if(!dR.IsDBNull(5))
								item.ChartFlag = dR.GetString(5) ;

							if(!dR.IsDBNull(6))
								item.SoubahyoFlag = dR.GetString(6) ;

							if(!dR.IsDBNull(7))
								item.ContractMonth= dR.GetInt32(7).ToString();

							// The contract month is compared as a number with the integer values
							// of NEAR and FAR. Any other value gives NORMAL, and so does any trade
							// type without a contract month. A non-numeric contract month throws
							// FormatException, which the outer catch handles.
							if(item.TradeType.ContractMonthExist)
							{	
								switch(System.Convert.ToInt32(item.ContractMonth))	//依存R
								{
									case((int)DPfSSPView.DSnapShotItem.PERIOD_STATUS.NEAR):
										item.PeriodStatus = DPfSSPView.DSnapShotItem.PERIOD_STATUS.NEAR ;
										break ;
										
									case((int)DPfSSPView.DSnapShotItem.PERIOD_STATUS.FAR):
										item.PeriodStatus = DPfSSPView.DSnapShotItem.PERIOD_STATUS.FAR ;
										break ;
										
									default:
										item.PeriodStatus = DPfSSPView.DSnapShotItem.PERIOD_STATUS.NORMAL ;
										break;
								}
									
								item.LoadContractMonth() ;

							}
							else
								item.PeriodStatus = DPfSSPView.DSnapShotItem.PERIOD_STATUS.NORMAL ;

							item.RowIndex = rowIndex ;

							snapShotItemList.Add(item) ;
							rowIndex++ ;
						}

						dR.Close() ;
					}

					conn.Close() ;
				}
			}
			catch(OleDbException e)
			{
				// エラー発生
				DSystemStatus.Instance.ErrorExitSystem(e) ;
			}
			catch(FormatException e)
			{
				// エラー発生
				DSystemStatus.Instance.ErrorExitSystem(e) ;
			}

			return snapShotItemList ;
		}

		protected override string GetTitleCaption()
		{
			// Falls back to an empty caption when the portfolio code has no row or its name is
			// NULL.
			string titleCaption = "" ;

			try
			{
				using(OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{

					OleDbCommand cmd = conn.CreateCommand() ;

					string strSql = "" ;
					strSql += "Select portfolio_name " ;
					strSql += "From PORTFOLIO_M " ;
					strSql += "Where " ;
					strSql += "portfolio_code = ? " ;

					cmd.CommandText = strSql ;
					cmd.Parameters.Add(new OleDbParameter("@portfolio_code", this.FormStatus.SearchCode ?? "")) ;

					using(OleDbDataReader dR = cmd.ExecuteReader())
					{
						if(dR.Read() && (!dR.IsDBNull(0)) )
						{
							titleCaption = dR.GetString(0).Trim() ;
						}

						dR.Close() ;
					}

					conn.Close() ;
				}
			}
			catch(OleDbException e)
			{
				// エラー発生
				DSystemStatus.Instance.ErrorExitSystem(e) ;
			}

			return titleCaption ;
		}

		protected override string ContractMonthEdit(DPfSSPView.DSnapShotItem snapShotItem)
		{
			// Stays "-" when there is no trade type, the trade type has no contract month, the
			// month is empty, or parsing throws FormatException.
			string contractMonthFormated = "-" ;

			if(snapShotItem.TradeType != null)
			{
				if(snapShotItem.TradeType.ContractMonthExist)
				{
					if(snapShotItem.ContractMonth != null && snapShotItem.ContractMonth!="")
					{
						try
						{
							// NEAR and FAR wrap the yy/MM date in a labelled prefix with
							// parentheses. Every other status shows the bare yy/MM text.
							switch(snapShotItem.PeriodStatus) 
							{
								case(DPfSSPView.DSnapShotItem.PERIOD_STATUS.NEAR):
									contractMonthFormated = "期近 (" + DFormatDateTime.ToString(DFormatDateTime.ToDate(snapShotItem.ContractMonth),"yy/MM") + ")" ;
									break;
								case(DPfSSPView.DSnapShotItem.PERIOD_STATUS.FAR):
									contractMonthFormated = "先限 (" + DFormatDateTime.ToString(DFormatDateTime.ToDate(snapShotItem.ContractMonth),"yy/MM") + ")" ;
									break ;
								default:		
									contractMonthFormated = DFormatDateTime.ToString(DFormatDateTime.ToDate(snapShotItem.ContractMonth),"yy/MM") ;
									break;
							}
						}
						catch(FormatException)	//処理無し
						{
						}
					}
				}
			}

			return contractMonthFormated ;
		}

		protected override void MenuPortfolioCfg_Click(object sender, System.EventArgs e)
		{
			DPfSSPortfolioSet dialog = new DPfSSPortfolioSet() ;

			if(dialog.ShowDialog() == DialogResult.OK)
			{
				// The new status keeps this view's portfolio code and asks for an MDI, normal
				// view. ReplaceView gets this form and its MDI parent. RequestStart and Show run
				// only when it returns a view.
				DPfSSPortfolioFormStatus fstatus= new DPfSSPortfolioFormStatus(this.FormStatus.SearchCode,DConstFormStatus.DI_TYPE.MDI,DConstFormStatus.VIEW_TYPE.NOMAL) ;
				DView view = fstatus.ReplaceView(this,this.MdiParent) ;

				if(view != null)
				{
					view.RequestStart() ;
					view.Show() ;
				}
			}
		}
	}
}
