/*
 * Form status for the portfolio snapshot screen; its FormStatusID is PROFIT_SNAP_SHOT_PORTFOLIO.
 * Under the FOREX service type it sets an 800x410 size and picks the view class from the portfolio
 * code and its contents. Every other service type uses DPfSSPortfolioView.
 */
namespace Dorriren.Profit
{
	using System.Windows.Forms;
	using System.Drawing;
	using System.Data.OleDb ;
	using Dorriren.Core;

	public class DPfSSPortfolioFormStatus: DPfSSFormStatus
	{
		public override DConstFormStatus.ID FormStatusID
		{
			get{ return DConstFormStatus.ID.PROFIT_SNAP_SHOT_PORTFOLIO ;  }
		}
		/// 
		/// コンストラクタ
		/// 
		public DPfSSPortfolioFormStatus(string searchCode,DConstFormStatus.DI_TYPE diType,DConstFormStatus.VIEW_TYPE viewType):base(searchCode,diType,viewType)
		{
	        if(((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
				Size = new Size(800,410);
		}

		protected override DView DoCreateView(Form mdiParent)
		{

			if(((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
			{
				// For codes P01 to P03, a result of 0 from MyPortfolioGroup_GRCLICK selects the
				// click list view. Any other result, including -1, selects the spread view.
				if("P01" == this.SearchCode || "P02" == this.SearchCode || "P03" == this.SearchCode)
				{
					if(this.MyPortfolioGroup_GRCLICK() == 0)
						return new DPfSSPClickListView(this) ;
					else
						return new DPfSSPLALLPortfolioView(this) ;
				}
				else
					return new DPfSSPLALLPortfolioView(this) ;
			}
			else
				return new DPfSSPortfolioView(this) ;
		}

		protected int MyPortfolioGroup_GRCLICK()
		{
			//データーベースにコンタクトしてみないとわからない
			string strSql = "";
			// C1 counts the portfolio's non-deleted stocks whose trade type is not GRCLICK. C2
			// counts every list row of the portfolio, with no join. The query has two positional ?
			// markers, so the two parameters below must stay in this order.
			strSql += "Select Count(*) AS C1";
			strSql += ", (select Count(*) from PORTFOLIO_LIST_M where portfolio_code = ?) AS C2" ;
			strSql += " From STOCK_M As SM Inner Join (PORTFOLIO_M As P Inner Join PORTFOLIO_LIST_M As PL ";
			strSql += " On P.portfolio_code = PL.portfolio_code) ";
			strSql += " On SM.stock_code = PL.stock_code ";
			strSql += " Where ";
			strSql += " P.portfolio_code = ?";
			strSql += " AND SM.delete_time Is Null ";
			strSql += " AND SM.trade_type <> 'GRCLICK'";

			int iRow = -1 ;
			int iScode = -1 ;

			try{
				using(OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{

					OleDbCommand cmd = conn.CreateCommand() ;

					cmd.CommandText = strSql;
					cmd.Parameters.Add(new OleDbParameter("@list_portfolio_code", this.SearchCode ?? ""));
					cmd.Parameters.Add(new OleDbParameter("@portfolio_code", this.SearchCode ?? ""));

					using(OleDbDataReader dR = cmd.ExecuteReader())
					{
						if(dR.Read()){
							if(!dR.IsDBNull(0))
								iRow = dR.GetInt32(0);
							if(!dR.IsDBNull(1))
								iScode = dR.GetInt32(1);
						}

						dR.Close();
					}
					conn.Close();
				}
			}
			catch(OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e) ;
			}

			// An empty portfolio, where C2 is 0, returns -1. A portfolio with 3 rows, all GRCLICK,
			// gives C1 0 and C2 3, so it returns 0. After a database error both counts stay -1,
			// and the method returns -1.
			if(iScode == 0)
				return -1;
			else
				return iRow ;
		}
	}
}
