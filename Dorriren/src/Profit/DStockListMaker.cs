using System;
using System.Collections;
using System.Data.OleDb;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// チャート・相場表の銘柄選択用に銘柄リストを作成するクラス
	/// 銘柄はユーザDBのSTOCK_M、限月はCONTRACT_INFO、ダウンロード対象はチャートDBのSTOCK_M、
	/// データ期間はチャートDBのFOUR_PRICEから取得する。
	/// </summary>
	public class DStockListMaker
	{
		#region 変数宣言
		/// <summary>
		/// 銘柄リストの1銘柄（リストには銘柄名を表示する）
		/// </summary>
		public class mdbBuf
		{
			public string stockCode = "";
			public string stockName = "";
			public string tradeType = "";
			public string contractMonth = "0";		// 遠限月（無い時は"0"）
			public string nearContractMonth = "0";	// 近限月（無い時は"0"）
			public double distributionPrice = 0.0;

			public override string ToString()
			{
				return stockName;
			}
		}

		/// <summary>
		/// 限月リストの1限月（yyyyMM）
		/// </summary>
		public class mdbBufC
		{
			public string contractMonth = "";
		}

		/// <summary>
		/// FXの市場コンボボックスの1項目（スナップショットコードと表示名）
		/// </summary>
		public class ChartCombBoxBuf_fx
		{
			public string Code = "";
			public string Name = "";

			public override string ToString()
			{
				return Name;
			}
		}

		/// <summary>
		/// ALL：全銘柄　DOWNLOADED：ダウンロード対象の銘柄のみ
		/// </summary>
		public enum SELECT_MODE
		{
			ALL,
			DOWNLOADED
		}

		// 市場（2：国内　3：海外）
		private const int MARKET_KAIGAI = 3;
		// 表示期間が無い時の開始日・終了日
		private const string DISPLAY_PRIOD_START = "1900/01/01";
		private const string DISPLAY_PRIOD_END = "3000/12/31";

		// 銘柄と遠限月・近限月（period_far_order = 1 / period_near_order = 1 の限月）
		private const string STOCK_SELECT =
			"Select ST.stock_code, ST.stock_name, ST.trade_type, ST.distribution_price, CI.contract_month, CINear.contract_month ";
		private const string CONTRACT_JOIN =
			" Left outer Join (Select * From CONTRACT_INFO Where period_far_order = 1) As CI On ST.stock_code = CI.stock_code ) " +
			" Left outer Join (Select * From CONTRACT_INFO Where period_near_order = 1) As CINear On ST.stock_code = CINear.stock_code ";
		#endregion

		public DStockListMaker()
		{
		}

		#region 銘柄リスト
		/// <summary>
		/// 市場別の銘柄リスト（mdbBufの配列、表示順）
		/// </summary>
		/// <param name="market">2：国内　3：海外（海外(GKAI,GRKAI)）</param>
		/// <param name="mode">銘柄リストモード（0：チャート対象銘柄　それ以外：相場表対象銘柄）</param>
		/// <param name="sel">全銘柄かダウンロード対象のみか</param>
		public ArrayList GetCStockList(int market, int mode, SELECT_MODE sel)
		{
			string sql = STOCK_SELECT;
			sql += "From ( STOCK_M AS ST " + CONTRACT_JOIN;
			sql += "Where " + GetFlagCondition(mode);
			sql += " And (ST.delete_time Is null Or ST.delete_time = 0) ";
			if(market == MARKET_KAIGAI)
				sql += " And ST.trade_type In ('GKAI','GRKAI') ";
			else
				sql += " And (ST.trade_type Is null Or ST.trade_type Not In ('GKAI','GRKAI')) ";
			sql += "Order By ST.disp_order";

			return GetStockList(sql, null, sel);
		}

		/// <summary>
		/// FXの市場（スナップショットコード）別の銘柄リスト（mdbBufの配列、SNAP_SHOT_LIST_Mの表示順）
		/// </summary>
		/// <param name="genre">スナップショットコード</param>
		/// <param name="mode">銘柄リストモード（0：チャート対象銘柄　それ以外：相場表対象銘柄）</param>
		/// <param name="sel">全銘柄かダウンロード対象のみか</param>
		public ArrayList GetCStockList_fx(string genre, int mode, SELECT_MODE sel)
		{
			string sql = STOCK_SELECT;
			sql += "From ( ( SNAP_SHOT_LIST_M AS SL Inner Join STOCK_M AS ST On SL.stock_code = ST.stock_code ) " + CONTRACT_JOIN;
			sql += "Where SL.snap_shot_code = ? And " + GetFlagCondition(mode);
			sql += " And (ST.delete_time Is null Or ST.delete_time = 0) ";
			sql += "Order By SL.disp_order";

			return GetStockList(sql, (genre == null) ? "" : genre, sel);
		}

		// 銘柄リストモードに応じた対象フラグ
		private string GetFlagCondition(int mode)
		{
			if(mode == 0)
				return "ST.chart_flag = '1'";
			else
				return "ST.soubahyou_flag = '1'";
		}

		private ArrayList GetStockList(string sql, string snapShotCode, SELECT_MODE sel)
		{
			ArrayList list = new ArrayList();
			// ダウンロード対象のみの時はチャートDBの銘柄リストで絞り込む
			ArrayList dlcList = (sel == SELECT_MODE.DOWNLOADED) ? GetDLCStockList() : null;

			try
			{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					if(conn == null)
						return list;

					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = sql;
					if(snapShotCode != null)
						cmd.Parameters.AddWithValue("@snap_shot_code", snapShotCode);
					using (OleDbDataReader dr = cmd.ExecuteReader())
					{
						while(dr.Read())
						{
							mdbBuf buf = new mdbBuf();
							if(!dr.IsDBNull(0)) buf.stockCode = dr.GetString(0);
							if(!dr.IsDBNull(1)) buf.stockName = dr.GetString(1);
							if(!dr.IsDBNull(2)) buf.tradeType = dr.GetString(2);
							if(!dr.IsDBNull(3)) buf.distributionPrice = dr.GetDouble(3);
							if(!dr.IsDBNull(4)) buf.contractMonth = dr.GetString(4);
							if(!dr.IsDBNull(5)) buf.nearContractMonth = dr.GetString(5);

							if(sel == SELECT_MODE.DOWNLOADED && !IsEnabledStock(dlcList, buf.stockCode))
								continue;
							list.Add(buf);
						}
						dr.Close();
					}
					conn.Close();
				}
			}
			catch(OleDbException ex)
			{
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}
			return list;
		}
		#endregion

		#region 限月リスト
		/// <summary>
		/// 銘柄の限月リスト（mdbBufCの配列、古い限月から順）
		/// </summary>
		public ArrayList GetContractMonthList(string stockCode)
		{
			ArrayList list = new ArrayList();
			try
			{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					if(conn == null)
						return list;

					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "Select contract_month From CONTRACT_INFO Where stock_code = ? Order By contract_month";
					cmd.Parameters.AddWithValue("@stock_code", (stockCode == null) ? "" : stockCode);
					using (OleDbDataReader dr = cmd.ExecuteReader())
					{
						while(dr.Read())
						{
							if(dr.IsDBNull(0))
								continue;
							mdbBufC buf = new mdbBufC();
							buf.contractMonth = dr.GetString(0);
							list.Add(buf);
						}
						dr.Close();
					}
					conn.Close();
				}
			}
			catch(OleDbException ex)
			{
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}
			return list;
		}
		#endregion

		#region データ期間
		/// <summary>
		/// チャートDBにある四本値の期間（[0]：開始日　[1]：終了日、"yyyy/MM/dd"）
		/// データが無い時は"1900/01/01"・"3000/12/31"
		/// </summary>
		public string[] GetDisplayPriodDateList(string stockCode, string contractMonth, DConstChartParameter.CONTRACT_TYPE type)
		{
			string[] dates = new string[] { DISPLAY_PRIOD_START, DISPLAY_PRIOD_END };
			try
			{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectChartMDB())
				{
					if(conn == null)
						return dates;

					OleDbCommand cmd = conn.CreateCommand();
					string sql = "Select min(occur_time), max(occur_time) From FOUR_PRICE Where stock_code = ? ";
					cmd.Parameters.AddWithValue("@stock_code", (stockCode == null) ? "" : stockCode);
					// 指定限月の時だけ限月で絞り込む
					if(type == DConstChartParameter.CONTRACT_TYPE.DESIGNATE)
					{
						int month = 0;
						int.TryParse(contractMonth, out month);
						sql += "And contract_month = ? ";
						cmd.Parameters.AddWithValue("@contract_month", month);
					}
					sql += "And contract_type = ? And delete_flag <> 1";
					cmd.Parameters.AddWithValue("@contract_type", DChartCommon.Instance.GetContractType(type));
					cmd.CommandText = sql;
					using (OleDbDataReader dr = cmd.ExecuteReader())
					{
						if(dr.Read())
						{
							if(!dr.IsDBNull(0)) dates[0] = DFormatDateTime.ToString(dr.GetDateTime(0), "yyyy/MM/dd");
							if(!dr.IsDBNull(1)) dates[1] = DFormatDateTime.ToString(dr.GetDateTime(1), "yyyy/MM/dd");
						}
						dr.Close();
					}
					conn.Close();
				}
			}
			catch(OleDbException ex)
			{
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}
			return dates;
		}
		#endregion

		#region ダウンロード対象銘柄
		/// <summary>
		/// チャートDBのチャート用銘柄リスト（DDLStockListMaker.mdbBufの配列、取得できない時はnull）
		/// </summary>
		public ArrayList GetDLCStockList()
		{
			return new DDLStockListMaker().GetDLCStockList();
		}

		/// <summary>
		/// ダウンロード対象の銘柄か（チャートDBの銘柄リストにあり、ダウンロードが有効な時だけtrue）
		/// </summary>
		public bool IsEnabledStock(ArrayList dlcList, string stockCode)
		{
			if(dlcList == null)
				return false;
			foreach(DDLStockListMaker.mdbBuf buf in dlcList)
			{
				if(buf.stockCode == stockCode)
					return buf.Dl_flag == "1";
			}
			return false;
		}
		#endregion
	}
}
