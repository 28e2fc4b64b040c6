using System.Collections;
using System.Data;
using System.Data.OleDb;
using Dorriren.Profit;

namespace Dorriren.Core
{
	/// <summary>
	/// Discription    : Ticker用掲示板用項目名情報保持
	/// </summary>
	public class DTickerMeigaraInfoDataBuffer
	{
		//----- フィールド宣言 -----
		private DataRow[] mStockMRows;
		private DataRow[] mContractInfoRows;
		private ArrayList mMeigaraInfoList = new ArrayList();
		private ArrayList mBunruiList = new ArrayList();

		private DataSet		mDataSet = new DataSet();

		//----- プロパティ（Get) -----
		public ArrayList GetMeigaraInfoList
		{
			get{return mMeigaraInfoList;}
		}

		//----- メソッド（public) -----
		/// -------------------------------------------------------------
		/// <summary>
		/// 初期化
		/// </summary>
		/// -------------------------------------------------------------
		public DTickerMeigaraInfoDataBuffer()
		{
			//名称情報取得
			GetMeigaraListFromDBAccess();	
		}

		// このメソッドはデータセットのテーブル構造を定義しています。
		private void CreateDataSet()
		{
			DataTable stockTable = new DataTable("TIC_STOCK_M");

			stockTable.Columns.Add("stock_code", typeof(string));
			stockTable.Columns.Add("stock_name", typeof(string));
			stockTable.Columns.Add("genre_code", typeof(string));
			stockTable.Columns.Add("trade_type", typeof(string));
			
			mDataSet.Tables.Add(stockTable);
		}

		// このメソッドはデータセットのテーブル構造を定義しています。
		private void CreateContractInfoDataSet()
		{
			DataTable contractTable = new DataTable("TIC_CONTRACT_INFO");

			contractTable.Columns.Add("stock_code", typeof(string));
			contractTable.Columns.Add("contract_month", typeof(string));

			mDataSet.Tables.Add(contractTable);
		}

		// このメソッドはデータセットのテーブル構造を定義しています。
		private void CreateGenreDataSet()
		{
			DataTable genreTable = new DataTable("TIC_GENRE_M");
			
			genreTable.Columns.Add("genre_code", typeof(string));
			genreTable.Columns.Add("genre_name", typeof(string));
			genreTable.Columns.Add("genre_search_code", typeof(string));

			mDataSet.Tables.Add(genreTable);
		}

		/// -------------------------------------------------------------
		/// <summary>
		/// ＤＢよりテーブル情報を取得
		/// </summary>
		/// -------------------------------------------------------------
		private void GetMeigaraListFromDBAccess()
		{
			// Tables must exist before the loaders fill them; the stock table is built before
			// either loader runs, since both write rows into it.
			CreateDataSet();

			// Forex service reads instruments from the snapshot list named 'fdialogue', whose
			// snapshot code fills genre_code, so the genres must also come from the forex query
			// below.
			if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
				GetStock_Name_fx();
			else
				GetStock_Name();

			
			// Contract months are loaded after the instruments, but lookup is by stock_code only,
			// so months for instruments not on the ticker are loaded and never used.
			CreateContractInfoDataSet();

			GetContractInfo();

			if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
				mBunruiList = GetGenre_fx();
			else
				mBunruiList = GetGenre();

			
			// Runs last because it joins genres, instruments and months that were loaded above.
			CreateMeigaraInfoList();
	
		}
		/// -------------------------------------------------------------
		/// <summary>
		/// 掲示板用項目名リストを作成
		/// </summary>
		/// -------------------------------------------------------------

		private void CreateMeigaraInfoList()
		{
			Bunrui temp_Bunrui;
			Meigara temp_Meigara;
			Gengetsu temp_Gengetsu;

			// Builds genre, then instrument, then contract month; genre order follows mBunruiList
			// and instrument order follows the row order of the stock table.
			for(int i = 0;i < mBunruiList.Count; i++)
			{
				//分類情報取得
				Genre TempGenre = (Genre)mBunruiList[i];

				//分類情報の格納 
				temp_Bunrui = new Bunrui(TempGenre.GenreCode, TempGenre.GenreName);

				//-------------------
				// 項目名取得
				//-------------------
				string selectstr = "genre_code = '" + TempGenre.GenreCode + "'";
				
				//銘柄情報取得
				mStockMRows = mDataSet.Tables["TIC_STOCK_M"].Select(selectstr);
			
				DataRow stockMRows;
				stockMRows = mDataSet.Tables["TIC_STOCK_M"].NewRow();
				for(int j = 0;j < mStockMRows.Length; j++)
				{
					//銘柄情報取得
					stockMRows = mStockMRows[j];
					
					//銘柄情報の格納
					temp_Meigara = new Meigara((string)stockMRows["stock_name"], (string)stockMRows["stock_code"], (string)stockMRows["trade_type"]);
					//------------------
					// 限月名取得
					//------------------
					//銘柄コードから限月コードを取得
					string selectstr2 = "stock_code = '" + (string)stockMRows["stock_code"] +"'";
					// An instrument with no contract rows keeps an empty month list and is still
					// added.
					mContractInfoRows = mDataSet.Tables["TIC_CONTRACT_INFO"].Select(selectstr2);

					DataRow contractInfoRows;
					contractInfoRows = mDataSet.Tables["TIC_CONTRACT_INFO"].NewRow();
					for(int K = 0;K < mContractInfoRows.Length; K++)
					{
						//限月コード取得
						contractInfoRows = mContractInfoRows[K];
						temp_Gengetsu = new Gengetsu((string)contractInfoRows["contract_month"]);

						//限月コードの格納
						temp_Meigara.GengetsuList.Add(temp_Gengetsu);	
					}
					
					//銘柄情報の格納
					temp_Bunrui.MeigaraList.Add(temp_Meigara);	 	
				}
				// Genres with no matching instruments are left off the board, so the list can be
				// shorter than mBunruiList.
				if(temp_Bunrui.MeigaraList.Count != 0)
				{
					//分類情報の格納
					mMeigaraInfoList.Add(temp_Bunrui);	
				}
			}
		}

		public void GetStock_Name()
		{
			// データベースからテーブル情報を取得
			string sqlstr;

			try
			{
				//コネクト
				using (OleDbConnection objCon = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					// Associate the Connection object with an OleDbCommand.
					OleDbCommand objCmd = objCon.CreateCommand();

					// Only instruments flagged for the ticker and not deleted are read, ordered by
					// code.
					sqlstr = "SELECT stock_code, stock_name, genre_code, trade_type FROM STOCK_M ST WHERE ST.ticker_flag = '1' AND ST.delete_time Is Null Order By stock_code";

					objCmd.CommandText = sqlstr;
					using (OleDbDataReader objReader = objCmd.ExecuteReader())
					{
						while (objReader.Read())
						{
							DataRow workrow;
							workrow = mDataSet.Tables["TIC_STOCK_M"].NewRow();
							// テーブルにない追加フィールドが存在する場合があるので、
							// テーブルの項目数ではなくデータリーダーの項目数で回す
							if( ! objReader.IsDBNull(0) ) workrow["stock_code"] = objReader.GetString(0);
							if( ! objReader.IsDBNull(1) ) workrow["stock_name"] = objReader.GetString(1);
							if( ! objReader.IsDBNull(2) ) workrow["genre_code"] = objReader.GetString(2);
							if( ! objReader.IsDBNull(3) ) workrow["trade_type"] = objReader.GetString(3);

							mDataSet.Tables["TIC_STOCK_M"].Rows.Add(workrow);
						}
						objReader.Close();
					}
					//接続解除
					objCon.Close();
				}
			}
			catch(OleDbException e)
			{
				// Any OleDb error ends the application, so a partly filled table is never used.
				DSystemStatus.Instance.ErrorExitSystem(e);	
			}
		}

		public void GetStock_Name_fx()
		{
			// データベースからテーブル情報を取得
			string sqlstr;

			try
			{
				//コネクト
				using (OleDbConnection objCon = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					// Associate the Connection object with an OleDbCommand.
					OleDbCommand objCmd = objCon.CreateCommand();

					// The snapshot code goes into the genre_code column, so instruments group
					// under the snapshot entries from GetGenre_fx.
					sqlstr = "SELECT ST.stock_code, ST.stock_name, SNAP_SHOT_M.snap_shot_code, ST.trade_type " +
						"FROM (SNAP_SHOT_M INNER JOIN SNAP_SHOT_LIST_M ON SNAP_SHOT_M.snap_shot_code = SNAP_SHOT_LIST_M.snap_shot_code) INNER JOIN STOCK_M AS ST ON SNAP_SHOT_LIST_M.stock_code = ST.stock_code " +
						"WHERE (((ST.ticker_flag)='1') AND ((ST.delete_time) Is Null) AND ((SNAP_SHOT_M.snap_shot_name)='fdialogue')) " +
						"ORDER BY SNAP_SHOT_LIST_M.disp_order;";

					objCmd.CommandText = sqlstr;
					using (OleDbDataReader objReader = objCmd.ExecuteReader())
					{
					while (objReader.Read())
					{
						DataRow workrow;
						workrow = mDataSet.Tables["TIC_STOCK_M"].NewRow();
						// テーブルにない追加フィールドが存在する場合があるので、
						// テーブルの項目数ではなくデータリーダーの項目数で回す
						if( ! objReader.IsDBNull(0) ) workrow["stock_code"] = objReader.GetString(0);
						if( ! objReader.IsDBNull(1) ) workrow["stock_name"] = objReader.GetString(1);
						if( ! objReader.IsDBNull(2) ) workrow["genre_code"] = objReader.GetString(2);
						if( ! objReader.IsDBNull(3) ) workrow["trade_type"] = objReader.GetString(3);

						mDataSet.Tables["TIC_STOCK_M"].Rows.Add(workrow);		
					}
						objReader.Close();
					}
					//接続解除
					objCon.Close();
				}
			}
			catch(OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);	
			}
		}

		public void GetContractInfo()
		{
			// データベースからテーブル情報を取得
			string sqlstr;

			try
			{
				//コネクト
				using (OleDbConnection objCon = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					// Associate the Connection object with an OleDbCommand.
					OleDbCommand objCmd = objCon.CreateCommand();

					// Ordered by code then month, so each instrument's months are listed in that
					// order.
					sqlstr = "SELECT stock_code, contract_month FROM CONTRACT_INFO Order By stock_code, contract_month ";

					objCmd.CommandText = sqlstr;
					using (OleDbDataReader objReader = objCmd.ExecuteReader())
					{
						while (objReader.Read())
						{
							DataRow workrow;
							workrow = mDataSet.Tables["TIC_CONTRACT_INFO"].NewRow();
							// テーブルにない追加フィールドが存在する場合があるので、
							// テーブルの項目数ではなくデータリーダーの項目数で回す
							if( ! objReader.IsDBNull(0) ) workrow["stock_code"] = objReader.GetString(0);
							if( ! objReader.IsDBNull(1) ) workrow["contract_month"] = objReader.GetString(1);

							mDataSet.Tables["TIC_CONTRACT_INFO"].Rows.Add(workrow);
						}
						objReader.Close();
					}
					//接続解除
					objCon.Close();
				}
			}
			catch(OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);	
			}
		}

		public ArrayList  GetGenre()
		{
			// データベースからテーブル情報を取得
			string sqlstr;

			ArrayList ret = new ArrayList();

			try
			{
				//コネクト
				using (OleDbConnection objCon = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					// Associate the Connection object with an OleDbCommand.
					OleDbCommand objCmd = objCon.CreateCommand();

					// Only genres tied to the TICKER search code are returned, in their display
					// order.
					sqlstr = "SELECT GM.genre_code, GM.genre_name, GSM.genre_search_code " +
							"FROM GENRE_M AS GM INNER JOIN GENRE_SEARCH_M AS GSM ON GM.genre_code = GSM.genre_code " +
							"WHERE GSM.genre_search_code = 'TICKER' " +
							"Order By GSM.disp_order ";

					objCmd.CommandText = sqlstr;
					using (OleDbDataReader objReader = objCmd.ExecuteReader())
					{
						while (objReader.Read())
						{
							Genre temp;
							temp.GenreCode = "";
							temp.GenreName = "";
							// テーブルにない追加フィールドが存在する場合があるので、
							// テーブルの項目数ではなくデータリーダーの項目数で回す
							if( ! objReader.IsDBNull(0) ) temp.GenreCode = objReader.GetString(0);
							// The name from the database is not used; the display name comes from
							// the table in GetGenreName, keyed by the genre code in column 0.
							if( ! objReader.IsDBNull(1) ) temp.GenreName = GetGenreName(objReader.GetString(0));

							ret.Add(temp);
						}
						objReader.Close();
					}
					//接続解除
					objCon.Close();
				}
			}
			catch(OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);	
			}

			return(ret);
		}

		/// <summary>
		/// Returns an empty string for any code not listed, so an unknown genre shows with no name.
		/// </summary>
		private string GetGenreName(string GenreCode)
		{
			switch (GenreCode)
			{
				case "FFiber":	// 繊維・指数
					return("繊維・指数");
				case "FGrain":	// 穀物
					return("穀物");
				case "FMetal":	// 貴金属・非鉄
					return("貴金属・非鉄");
				case "FOil":	// 原油
					return("原油");
				case "FOther":	// その他
					return("その他");
				case "FRubber":	// ゴム
					return("ゴム");
				case "FSugar":	// 砂糖・コーヒー
					// Half-width katakana shortens the label.
					return("砂糖・ｺｰﾋｰ");
				case "JFiber":	// 繊維・その他
					return("繊維・その他");
				case "JGrain":	// 穀物
					return("穀物");
				case "JMetal":	// 貴金属・非鉄・鉄鋼
					return("貴金属・非鉄・鉄鋼");
				case "JOil":	// 石油
					return("石油");
				case "JRubber":	// ゴム
					return("ゴム");
				case "JSugar":	// 砂糖・コーヒー
					return("砂糖・ｺｰﾋｰ");
				default:
					return("");
			}
		}

		public ArrayList GetGenre_fx()
		{
			// データベースからテーブル情報を取得
			string sqlstr;

			ArrayList ret = new ArrayList();

			try
			{
				//コネクト
				using (OleDbConnection objCon = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					// Associate the Connection object with an OleDbCommand.
					OleDbCommand objCmd = objCon.CreateCommand();

					//FX画面であるため
					sqlstr = "SELECT SNAP_SHOT_M.snap_shot_code, SNAP_SHOT_M.group_detail_name, SNAP_SHOT_M.snap_shot_name " +
						"FROM SNAP_SHOT_M WHERE (((SNAP_SHOT_M.snap_shot_name)='fdialogue')) ORDER BY SNAP_SHOT_M.disp_order;";

					objCmd.CommandText = sqlstr;
					using (OleDbDataReader objReader = objCmd.ExecuteReader())
					{
						while (objReader.Read())
						{
							Genre temp;
							temp.GenreCode = "";
							temp.GenreName = "";
							// テーブルにない追加フィールドが存在する場合があるので、
							// テーブルの項目数ではなくデータリーダーの項目数で回す
							if( ! objReader.IsDBNull(0) ) temp.GenreCode = objReader.GetString(0);
							if( ! objReader.IsDBNull(1) ) temp.GenreName = objReader.GetString(1);

							ret.Add(temp);
						}
						objReader.Close();
					}
					//接続解除
					objCon.Close();
				}
			}
			catch(OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);	
			}

			return(ret);
		}

		#region 銘柄情報クラス
		//分類情報クラス
		public class Bunrui
		{
			private string mGenreCode;
			private string mGenreName;

			private ArrayList			mMeigaraList = new ArrayList();

			//----- プロパティ（Get、Set) -----
			public ArrayList MeigaraList
			{
				get{return mMeigaraList;}
				set{mMeigaraList = value;}
			}
			public string GenreCode
			{
				get{return mGenreCode;}
				set{mGenreCode = value;}
			}
			public string GenreName
			{
				get{return mGenreName;}
				set{mGenreName = value;}
			}

			public Bunrui()
			{
			}
			public Bunrui(string genreCode, string genreName)
			{
				mGenreCode = genreCode;
				mGenreName = genreName;
			}
		}

		//銘柄情報クラス
		public class Meigara
		{
			private string mStockName;
			private string mStockCode;
			private string mTradeType;

			private ArrayList			mGengetsuList = new ArrayList();

			//----- プロパティ（Get、Set) -----
			public ArrayList GengetsuList
			{
				get{return mGengetsuList;}
				set{mGengetsuList = value;}
			}
			public string StockName
			{
				get{return mStockName;}
			}

			public string StockCode
			{
				get{return mStockCode;}
			}
			public string TradeType
			{
				get{return mTradeType;}
			}

			public Meigara()
			{
			}
			public Meigara(string stockName, string stockCode, string tradeType)
			{
				mStockName = stockName;
				mStockCode = stockCode;
				mTradeType = tradeType;
			}
		}

		//限月クラス
		public class Gengetsu
		{
			private string mContractMonth;

			//----- プロパティ（Get、Set) -----
			public string ContractMonth
			{
				get{return mContractMonth;}
			}
			public Gengetsu()
			{
			}
			public Gengetsu(string contractMonth)
			{
				mContractMonth = contractMonth;
			}
		}

		//分類の構造体
		public struct Genre
		{
			public string GenreCode;
			public string GenreName;
		}
		#endregion
	}
}
