/*
 * Form status for the web trading window, which carries an extra query string alongside the search
 * code and builds a DPfWebTradeView. Static helpers build that query string from a stock code, a
 * trade division and a price. They also look up an option's base stock code in the STOCK_M table
 * of the user database.
 */
using System;
using System.Data;

using System.Data.OleDb;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfWebTradeFormStatus の概要の説明です。
	/// </summary>
	public class DPfWebTradeFormStatus : DPfWebFormStatus
    {
        /// <summary>
        /// These numeric values are what CreateParams writes into BaibaiKBN.
        /// </summary>
        public enum PARM_DIV
        {
            NONE = 0,
            BIT = 1,
            ASK = 2
        }   
		/// <summary>
		/// フォーム識別子
		/// </summary>
		public override DConstFormStatus.ID FormStatusID
		{
			get
			{
				return DConstFormStatus.ID.PROFIT_WEBTRADE;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfWebTradeFormStatus(string searchCode, string parms, string menuName, 
				DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType) 
				: base(searchCode,menuName, diType, viewType, DConstFormStatus.CATEGORY.WEBTRADE)
		{
			// Kept for the view, which appends the form status's Params to the URL looked up for
			// the search code.
			mPrms = parms;
		}

		/// <summary>
		/// 表示状態の同一性を判断する。
		/// </summary>
		public override bool EqualView(DFormStatus fstatus)
		{
			if(fstatus is DPfWebTradeFormStatus)
				return true;
			else
				return false;
		}

		/// <summary>
		/// ビューを生成する
		/// </summary>
		protected override DView DoCreateView(System.Windows.Forms.Form mdiParent)
		{
			return new DPfWebTradeView(this);
		}

		/// <summary>
		/// パラメータを作る。
		/// </summary>
        public static string CreateParams(string group_code, string stock_code, DPfWebTradeFormStatus.PARM_DIV div, string price)
        {
            string prm = "";
            // Only group code okasuser gets a query. For example, okasuser, stock 1234,
            // PARM_DIV.ASK and price 500 give ?ShohinCD=1234&BaibaiKBN=2&ChumonKakakuKIN=500, and
            // any other group code gives an empty string.
            switch (group_code)
            {
                case "okasuser":
                    prm += "?";
                    prm += "ShohinCD=" + stock_code;
                    prm += "&";
                    prm += "BaibaiKBN=" + ((int)div).ToString();
                    prm += "&";
                    prm += "ChumonKakakuKIN=" + price;
                    break;

                default:
                    prm = "";
                    break;
            }
		
			return prm;
		}

		public static string CreateParams(string group_code, string stock_code, string div, string price)
		{
			string prm = "";
			// The switch has only a default case, so every group code gets the query, with div
			// written exactly as passed.
			switch(group_code)
			{
				default:
					prm += "?";
					prm += "ShohinCD=" + stock_code;
					prm += "&";
					prm += "BaibaiKBN=" + div;
					prm += "&";
					prm += "ChumonKakakuKIN=" + price;
					break;
			}
		
			return prm;
		}

        /// <summary>
        /// Returns the trimmed option_base_stock_code of the STOCK_M row for stock_code, or an
        /// empty string when there is no row or the column is NULL.
        /// </summary>
        public static string GetIsoStockCode(string stock_code)
        {
            string curCode = "";

            try
            {
                using (OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB())
                {

                    OleDbCommand cmd = con.CreateCommand();
                    string strSQL = "";

                    strSQL += "SELECT option_base_stock_code ";
                    strSQL += "FROM STOCK_M ";
                    strSQL += "WHERE ";
                    strSQL += "stock_code = ? ";


                    cmd.CommandText = strSQL;
                    // OleDb binds ? placeholders by position, so the parameter name is only a
                    // label; a null code is sent as an empty string.
                    cmd.Parameters.AddWithValue("@stock_code", stock_code ?? "");

                    using (OleDbDataReader rd = cmd.ExecuteReader())
                    {
                        //検出行があるか
                        if (rd.Read())
                        {
                            if (!rd.IsDBNull(0))
                                curCode = rd.GetString(0).Trim();

                        }

                        rd.Close();
                    }
                    con.Close();
                }
            }
            catch (OleDbException e)
            {
                // Database errors go to ErrorExitSystem instead of being thrown to the caller.
                DSystemStatus.Instance.ErrorExitSystem(e);
            }
            return curCode;
        }
	}
}
