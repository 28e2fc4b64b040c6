/*
 * Shows a modal picker in which the user chooses a genre, then a stock in that genre, then a
 * contract month if the stock's trade type has contract months. After OK, the choice is read back
 * through the Sel properties. Both constructors copy the caller's portfolio data and load stocks
 * and all contract months into an in-memory DataSet. They then build the genre combo from those
 * rows and either select the first genre or restore a given row's selection. Choosing a genre
 * rebuilds the stock list, and choosing a stock rebuilds the month list from the cached contract
 * rows. OK checks the choice and rejects a stock and month that already exist in the portfolio.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Dorriren.Core;

namespace Dorriren.Profit
{
	public class DPfSSGetStockName : System.Windows.Forms.Form
	{
		/// <summary>
		/// Opens the picker with nothing preselected, so mStockCode and mContractMonth stay null
		/// and OK always runs the duplicate check.
		/// </summary>
		public DPfSSGetStockName(String portfolioCode, DataSet dataSet)
		{
			mPortfolioCode		= portfolioCode;
			// The copy keeps the duplicate check in OK independent of later edits to the caller's
			// DataSet.
			mPortfolioData		= dataSet.Copy();

			InitializeComponent();

			// In FOREX mode the month column is hidden when the main view reports that no
			// contracts exist. Outside FOREX mode it is always shown.
			if ( (((DPfSystemStatus) DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX) && !ChkContractExist() )
			{
				label3.Visible		= false;
				lstContractMonth.Visible	= false;
			}
			else
			{
				label3.Visible		= true;
				lstContractMonth.Visible	= true;
			}

			// textBox1 stays hidden and only carries the current genre code from the genre combo
			// to OK.
			textBox1.Hide();

			// Both tables must exist before the loaders fill them. In FOREX mode the stocks must
			// also be loaded before CreateGenre_fx, which filters genres by whether they have any
			// stocks.
			CreateDataSet();

			if( ((DPfSystemStatus) DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX )
			{
				GetStock_Name_fx();
				CreateContractInfoDataSet();
				GetContractInfo();
				mGenreArray = GetGenre_fx();
				CreateGenre_fx();
			}
			else
			{
				GetStock_Name();
				CreateContractInfoDataSet();
				GetContractInfo();
				mGenreArray = GetGenre();
				CreateGenre();
			}

			// Selecting index 0 needs at least one genre in the combo. The change event already
			// rebuilds the stock list, and CreateStock_Name rebuilds it again.
			SelectGenre( 0 );
			CreateStock_Name();
		}

		/// <summary>
		/// Opens the picker on an existing portfolio row. The row's values are stored first, so an
		/// unchanged stock and month skip the duplicate check in OK and Cancel leaves the Sel
		/// properties returning the row's values.
		/// </summary>
		public DPfSSGetStockName(String portfolioCode, DataSet dataSet, DataRow row)
		{
			mPortfolioCode		= portfolioCode;
			mPortfolioData		= dataSet.Copy();
			mStockCode	= row["stock_code"].ToString();
			mStockName	= row["stock_name"].ToString();
			mContractMonth	= row["contract_month"].ToString();
			mGenreCode	= row["genre_code"].ToString();
			mTradeType	= row["trade_type"].ToString();

			InitializeComponent();

			if ( (((DPfSystemStatus) DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX) && !ChkContractExist() )
			{
				label3.Visible		= false;
				lstContractMonth.Visible	= false;
			}
			else
			{
				label3.Visible		= true;
				lstContractMonth.Visible	= true;
			}

			textBox1.Hide();

			CreateDataSet();

			if( ((DPfSystemStatus) DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX )
			{
				GetStock_Name_fx();
				CreateContractInfoDataSet();
				GetContractInfo();
				mGenreArray = GetGenre_fx();
				CreateGenre_fx();
			}
			else
			{
				GetStock_Name();
				CreateContractInfoDataSet();
				GetContractInfo();
				mGenreArray = GetGenre();
				CreateGenre();
			}

			// The restore takes the place of SelectGenre(0) and drives the same change events that
			// fill the stock and month lists.
			SetSelectStockCode( row );
		}
		/// <summary>
		/// Builds the in-memory stock table that both stock loaders fill and that the genre and
		/// stock filters query. genre_name is always left empty.
		/// </summary>
		private void CreateDataSet()
		{
			DataTable	dt;

			dt = new DataTable( "SS_STOCK_M" );

			dt.Columns.Add( "stock_code", typeof(System.String) );
			dt.Columns.Add( "stock_name", typeof(System.String) );
			dt.Columns.Add( "trade_type", typeof(System.String) );
			dt.Columns.Add( "genre_code", typeof(System.String) );
			dt.Columns.Add( "genre_name", typeof(System.String) );

			mDataSet.Tables.Add(dt);
		}

		/// <summary>
		/// Builds the in-memory table of every contract month, filtered per stock when a stock is
		/// chosen.
		/// </summary>
		private void CreateContractInfoDataSet()
		{
			DataTable	dt;

			dt = new DataTable( "SS_CONTRACT_INFO" );

			dt.Columns.Add( "stock_code", typeof(System.String) );
			dt.Columns.Add( "contract_month", typeof(System.String) );
			mDataSet.Tables.Add(dt);
		}

		public	String	SelStockCode
		{
			get { return mStockCode; }
		}
		public	String	SelStockName
		{
			get { return mStockName; }
		}
		public	String	SelContractMonth
		{
			get { return mContractMonth; }
		}
		public	String	SelGenreCode
		{
			get { return mGenreCode; }
		}
		public	String	SelTradeType
		{
			get { return mTradeType; }
		}
		/// <summary>
		/// Disposes the designer container when disposing is true, then lets the base form release
		/// the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Windows Form デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を、コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbGenre = new System.Windows.Forms.ComboBox();
			this.lstStockName = new System.Windows.Forms.ListBox();
			this.lstContractMonth = new System.Windows.Forms.ListBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "分類：";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "銘柄";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(268, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "限月";
			// 
			// cmbGenre
			// 
			this.cmbGenre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbGenre.Location = new System.Drawing.Point(56, 16);
			this.cmbGenre.Name = "cmbGenre";
			this.cmbGenre.Size = new System.Drawing.Size(176, 20);
			this.cmbGenre.TabIndex = 3;
			this.cmbGenre.SelectedIndexChanged += new System.EventHandler(this.cmbGenre_SelectedIndexChanged);
			// 
			// lstStockName
			// 
			this.lstStockName.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lstStockName.ItemHeight = 12;
			this.lstStockName.Location = new System.Drawing.Point(8, 72);
			this.lstStockName.Name = "lstStockName";
			this.lstStockName.Size = new System.Drawing.Size(240, 184);
			this.lstStockName.TabIndex = 4;
			this.lstStockName.SelectedIndexChanged += new System.EventHandler(this.lstStockName_SelectedIndexChanged);
			// 
			// lstContractMonth
			// 
			this.lstContractMonth.ItemHeight = 12;
			this.lstContractMonth.Location = new System.Drawing.Point(260, 72);
			this.lstContractMonth.Name = "lstContractMonth";
			this.lstContractMonth.Size = new System.Drawing.Size(80, 112);
			this.lstContractMonth.TabIndex = 5;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(260, 200);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 23);
			this.cmdOK.TabIndex = 6;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(260, 232);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 23);
			this.cmdCancel.TabIndex = 7;
			this.cmdCancel.Text = "キャンセル";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(96, 40);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(72, 19);
			this.textBox1.TabIndex = 8;
			this.textBox1.Text = "textBox1";
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// DPfSSGetStockName
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(354, 269);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.lstContractMonth);
			this.Controls.Add(this.lstStockName);
			this.Controls.Add(this.cmbGenre);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfSSGetStockName";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "銘柄選択";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loads every snapshot-flagged stock that has not been deleted, ordered by code, into
		/// SS_STOCK_M. NULL columns stay DBNull in the row. A database error goes to
		/// ErrorExitSystem.
		/// </summary>
		public void GetStock_Name()
		{
			try
			{
				DataRow	dr;
				using ( OleDbConnection conUser = DSystemStatus.Instance.ADOConnectUserMDB() )
				{
					OleDbCommand comUser = conUser.CreateCommand();
					comUser.CommandText =	"SELECT stock_code, stock_name, genre_code, trade_type "
											+ "FROM STOCK_M ST "
											+ "WHERE ST.snapshot_flag = '1' "
											+ "AND ST.delete_time Is Null "
											+ "Order By stock_code";

					using ( OleDbDataReader drUser = comUser.ExecuteReader() )
					{
						while( drUser.Read() )
						{
							dr = mDataSet.Tables[ "SS_STOCK_M" ].NewRow();
							if( !drUser.IsDBNull(0) )
								dr["stock_code"]	= drUser.GetString(0);
							if( !drUser.IsDBNull(1) )
								dr["stock_name"]	= drUser.GetString(1);
							if( !drUser.IsDBNull(2) )
								dr["genre_code"]	= drUser.GetString(2);
							if( !drUser.IsDBNull(3) )
								dr["trade_type"]	= drUser.GetString(3);
							dr["genre_name"]	= "";
							mDataSet.Tables[ "SS_STOCK_M" ].Rows.Add( dr );
						}
						drUser.Close();
					}
					conUser.Close();
				}
			}
			catch( OleDbException e )
			{
				DSystemStatus.Instance.ErrorExitSystem( e );
			}
		}

		/// <summary>
		/// FOREX variant: loads the stocks listed in the snapshot groups named 'fdialogue', ordered
		/// by group and then by position in the group. The group's snap_shot_code is stored as
		/// genre_code, so these rows match the genre codes that GetGenre_fx returns.
		/// </summary>
		public void GetStock_Name_fx()
		{
			try
			{
				DataRow	dr;
				using ( OleDbConnection conUser = DSystemStatus.Instance.ADOConnectUserMDB() )
				{
					OleDbCommand comUser = conUser.CreateCommand();
					comUser.CommandText =	"SELECT ST.stock_code, ST.stock_name, SL.snap_shot_code, ST.trade_type "
										+ "FROM (SNAP_SHOT_M AS SM INNER JOIN SNAP_SHOT_LIST_M AS SL ON SM.snap_shot_code = SL.snap_shot_code) "
										+ "INNER JOIN STOCK_M AS ST ON SL.stock_code = ST.stock_code "
										+ "WHERE (((SM.snap_shot_name)='fdialogue') AND ((ST.snapshot_flag)='1') AND ((ST.delete_time) Is Null)) "
										+ "ORDER BY SM.disp_order, SL.disp_order;";
					using ( OleDbDataReader drUser = comUser.ExecuteReader() )
					{
						while( drUser.Read() )
						{
							dr = mDataSet.Tables[ "SS_STOCK_M" ].NewRow();
							if( !drUser.IsDBNull(0) )
								dr["stock_code"]	= drUser.GetString(0);
							if( !drUser.IsDBNull(1) )
								dr["stock_name"]	= drUser.GetString(1);
							if( !drUser.IsDBNull(2) )
								dr["genre_code"]	= drUser.GetString(2);
							if( !drUser.IsDBNull(3) )
								dr["trade_type"]	= drUser.GetString(3);
							dr["genre_name"]	= "";
							mDataSet.Tables[ "SS_STOCK_M" ].Rows.Add( dr );

						}
						drUser.Close();
					}
					conUser.Close();
				}
			}
			catch( OleDbException e )
			{
				DSystemStatus.Instance.ErrorExitSystem( e );
			}
		}

		/// <summary>
		/// Fills the stock list with the SS_STOCK_M rows whose genre_code equals the selected combo
		/// item's code. Each item keeps its DataRow for later lookups.
		/// </summary>
		private void CreateStock_Name()
		{
			int		i;
			int		count;
			DataRow	dr;

			lstStockName.Items.Clear();
			lstContractMonth.Items.Clear();

			// The reset makes the next stock selection rebuild the month list even if it lands on
			// the same index as before.
			mPrevSelectIndex = -1;

			String	genreCode;
			// Throws if no genre is selected, because SelectedIndex would be -1.
			genreCode	= ((DPfSSGetStockName.DComboBoxItem)cmbGenre.Items[cmbGenre.SelectedIndex]).Val;

			String					filter;
			filter	= "genre_code = '" + genreCode + "'";

			mStockMRows = mDataSet.Tables[ "SS_STOCK_M" ].Select( filter );

			count = 0;
			int max	= mStockMRows.Length;

			if( max < 0 )
			{
				return;
			}

			for( i = 0; i < max; i++ )
			{
				dr = mDataSet.Tables[ "SS_STOCK_M" ].NewRow();

				if( max > 0 )
					dr = mStockMRows[count];

				lstStockName.Items.Add( new DStockListBoxItem( (String)dr["stock_name"], dr ) );

				if( (max-1) > count )
					count++;
			}

			// Selecting the first stock fires lstStockName_SelectedIndexChanged, which fills the
			// month list for it.
			if( lstStockName.Items.Count > 0 )
				lstStockName.SelectedIndex	= 0;
		}

		/// <summary>
		/// Codes whose first character is 'F' get the "海外: " prefix and all others get "国内: ". An
		/// empty GenreCode would throw on the index.
		/// </summary>
		private void CreateGenre()
		{
			cmbGenre.Items.Clear();
			char c;
			foreach( Genre genre in mGenreArray )
			{
				c = genre.GenreCode[0];
				if( c == 'F' )
					cmbGenre.Items.Add( new DComboBoxItem( "海外: " + genre.GenreName, genre.GenreCode ) );
				else
					cmbGenre.Items.Add( new DComboBoxItem( "国内: " + genre.GenreName, genre.GenreCode ) );
			}
		}

		/// <summary>
		/// Adds only the groups that have at least one loaded stock, so the stocks must be loaded
		/// first.
		/// </summary>
		private void CreateGenre_fx()
		{
			cmbGenre.Items.Clear();
			foreach( Genre genre in mGenreArray )
				if( ChkDispStock( genre.GenreCode ) )
					cmbGenre.Items.Add( new DComboBoxItem( genre.GenreName, genre.GenreCode ) );
		}

		/// <summary>
		/// Reads the genres registered for 'PORTFOLIO' search, in display order. Each name comes
		/// from GetGenreName applied to the code rather than from the genre_name column, which only
		/// gates the assignment.
		/// </summary>
		public System.Collections.ArrayList GetGenre()
		{
			System.Collections.ArrayList	genreArray	= new System.Collections.ArrayList();
			Genre genre;
			try
			{
				using ( OleDbConnection conUser = DSystemStatus.Instance.ADOConnectUserMDB() )
				{
					OleDbCommand comUser = conUser.CreateCommand();
					comUser.CommandText =	"SELECT GM.genre_code, GM.genre_name, GSM.genre_search_code "
											+ "FROM GENRE_M AS GM INNER JOIN GENRE_SEARCH_M AS GSM ON GM.genre_code = GSM.genre_code "
											+ "WHERE GSM.genre_search_code = 'PORTFOLIO' "
											+ "Order By GSM.disp_order ";

					using ( OleDbDataReader drUser = comUser.ExecuteReader() )
					{
						while( drUser.Read() )
						{
							genre	= new Genre();
							if( !drUser.IsDBNull(0) )
								genre.GenreCode	= drUser.GetString(0);
							if( !drUser.IsDBNull(1) )
								genre.GenreName	= GetGenreName( drUser.GetString(0) );
							genreArray.Add( genre );

						}
						drUser.Close();
					}
					conUser.Close();
				}
			}
			catch( OleDbException e )
			{
				DSystemStatus.Instance.ErrorExitSystem( e );
			}

			return genreArray;
		}

		const string	FOTHER 				= "FOther";
		/// <summary>
		/// Maps a known genre code to its display label. Any other code, including FOTHER's
		/// unlisted neighbours, gets an empty string.
		/// </summary>
		private	string	GetGenreName( string GenreCode )
		{
			try
			{
				switch( GenreCode )
				{
				case "FFiber":
					return "繊維・指数";

				case "FGrain":
					return "穀物";

				case "FMetal":
					return "貴金属・非鉄";

				case "FOil":
					return "原油";

				case FOTHER:
					return "その他";

				case "FRubber":
					return "ゴム";

				case "FSugar":
					return "砂糖・ｺｰﾋｰ";

				case "JFiber":
					return "繊維・その他";

				case "JGrain":
					return "穀物";

				case "JMetal":
					return "貴金属・非鉄・鉄鋼";

				case "JOil":
					return "石油";

				case "JRubber":
					return "ゴム";

				case "JSugar":
					return "砂糖・ｺｰﾋｰ";

				default:
					return "";
				}
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// FOREX variant: returns each 'fdialogue' snapshot group in display order, with its
		/// snap_shot_code as the code and group_detail_name as the label.
		/// </summary>
		public System.Collections.ArrayList GetGenre_fx()
		{
			System.Collections.ArrayList	genreArray	= new System.Collections.ArrayList();
			Genre genre;
			try
			{
				using ( OleDbConnection conUser = DSystemStatus.Instance.ADOConnectUserMDB() )
				{
					OleDbCommand comUser = conUser.CreateCommand();
					comUser.CommandText =	"SELECT snap_shot_code, group_detail_name "
                                            + "FROM SNAP_SHOT_M "
                                            + "WHERE (((SNAP_SHOT_M.snap_shot_name)='fdialogue')) "
                                            + "ORDER BY SNAP_SHOT_M.disp_order;";

					using ( OleDbDataReader drUser = comUser.ExecuteReader() )
					{
						while( drUser.Read() )
						{
							genre	= new Genre();
							if( !drUser.IsDBNull(0) )
								genre.GenreCode	= drUser.GetString(0);
							if( !drUser.IsDBNull(1) )
								genre.GenreName	= drUser.GetString(1);
                            genreArray.Add( genre );
						}
						drUser.Close();
					}
					conUser.Close();
				}
			}
			catch( OleDbException e )
			{
				DSystemStatus.Instance.ErrorExitSystem( e );
			}

			return genreArray;
		}

		/// <summary>
		/// Reports whether any loaded stock has the given genre code. mStockMRows is overwritten as
		/// a side effect, and CreateStock_Name reassigns it before using it.
		/// </summary>
		private bool ChkDispStock( string genreCode )
		{
			String					filter;
			filter	= "genre_code = '" + genreCode + "'";

			mStockMRows = mDataSet.Tables[ "SS_STOCK_M" ].Select( filter );

			int max	= mStockMRows.Length;

			if( max == 0 )
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		private void SelectGenre( int selectint )
		{
			cmbGenre.SelectedIndex	= selectint;
		}

		private void cmbGenre_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The code goes into the hidden textBox1 so that OK can read the genre of the current
			// selection.
			string genreCode	= ((DComboBoxItem)cmbGenre.Items[cmbGenre.SelectedIndex]).Val;

			textBox1.Text	= genreCode;

			CreateStock_Name();
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			string test	= textBox1.Text;
		}


		//
		// 銘柄が選択された時ここのメソッドが呼ばれ
		// 限月を検索して限月リストを作成する
		//

		private void lstStockName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skips repeat events for the same index, so the month list is not rebuilt and the
			// user's month choice is kept.
			if( mPrevSelectIndex == lstStockName.SelectedIndex )
				return;

			mPrevSelectIndex = lstStockName.SelectedIndex;

			lstContractMonth.Items.Clear();

			DataRow		dr;

			dr	= ((DStockListBoxItem)lstStockName.Items[lstStockName.SelectedIndex]).Val;

			DTradeType	tradeType;
			tradeType	= new DTradeType( dr["trade_type"].ToString() );

			// DTradeType decides whether this stock takes a contract month. If it doesn't, the
			// month list stays empty and disabled.
			if( tradeType.ContractMonthExist )
			{
				label3.Enabled		= true;
				lstContractMonth.Enabled	= true;
			}
			else
			{
				label3.Enabled		= false;
				lstContractMonth.Enabled	= false;
				return;
			}

			String	stockCode;
			stockCode	= dr["stock_code"].ToString();

			String						filter;
			filter	= "stock_code = '" + stockCode + "'";
			
			mContractInfoRows = mDataSet.Tables[ "SS_CONTRACT_INFO" ].Select( filter );

			int	count;
			count = 0;
			int max	= mContractInfoRows.Length;

			// A stock with no contract rows leaves the list empty, without even the two relative
			// entries.
			if( max <= 0 )
			{
				return;
			}
			// The two relative entries come first and carry "-1" and "-2" as their Val. Each real
			// month that follows carries the month as Text and the stock code as Val.
			lstContractMonth.Items.Add( new DContractMListBoxItem( "期近", "-1" ) );
			lstContractMonth.Items.Add( new DContractMListBoxItem( "先限", "-2" ) );

			for( int i = 0; i < max; i++ )
			{
				dr = mDataSet.Tables[ "SS_CONTRACT_INFO" ].NewRow();

				if( max > 0 )
					dr = mContractInfoRows[count];

				lstContractMonth.Items.Add( new DContractMListBoxItem( (String)  dr["contract_month"], (String) dr["stock_code"] ) );

				if( (max-1) > count )
					count++;
			}

			if( lstContractMonth.Items.Count > 0 )
				lstContractMonth.SelectedIndex	= 0;

		}

		/// <summary>
		/// Validates the choice, converts it into the values the Sel properties return, and closes
		/// with OK. The stored fields change only when every check passes.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// 銘柄の選択がされていない場合は実行しない。
			if( lstStockName.SelectedIndex > -1 )
			{
				DataRow	dr;

				dr	= ((DStockListBoxItem)lstStockName.Items[lstStockName.SelectedIndex]).Val;

				String	stockCode;
				stockCode	= dr["stock_code"].ToString();

				String	stockName;
				stockName	= dr["stock_name"].ToString();

				// 限月の入力がある場合の処理
				DTradeType	tradeType;
				tradeType	= new DTradeType( dr["trade_type"].ToString() );

				String	contractMonth;
				// "0" remains when the stock has no contract month and no month row is selected.
				contractMonth	= "0";

				String	genreCode;
				genreCode	= "";

				// Accepts either a selected month or a trade type without months. A months-bearing
				// stock with nothing selected shows a message and keeps the dialog open.
				if( lstContractMonth.SelectedIndex > -1 || ( lstContractMonth.SelectedIndex <= -1 && !tradeType.ContractMonthExist ) )
				{

					if( lstContractMonth.SelectedIndex > -1 )
					{
						// The two relative entries are recognised by their Text and stored as "-1"
						// or "-2". Any other month is stored as its Text.
						contractMonth	= ((DContractMListBoxItem)lstContractMonth.Items[lstContractMonth.SelectedIndex]).Text;
						if( contractMonth == "期近" )
							contractMonth	= "-1";
						else if( contractMonth == "先限" )
							contractMonth	= "-2";
					}
					genreCode	= textBox1.Text;
				}
				else
				{
					// ContractMonth のコンボが選択されていない場合のメッセージ
					DSystemStatus.Instance.ShowMessage("銘柄選択:\n" +
														"銘柄と限月の両方を選択して下さい。",
													Application.ProductName,
													MessageBoxButtons.OK,
													MessageBoxIcon.Information);
					return;
				}

				// When editing a row and neither stock nor month changed, the row can keep
				// matching itself, so the lookup is skipped.
				if( stockCode != mStockCode || contractMonth != mContractMonth )
				{
					String	filter;
					DataRow[]	rows;

					// contractMonth is inserted without quotes. For example, portfolio P, stock S
					// and month -1 give "portfolio_code = 'P' And stock_code = 'S' And
					// contract_month = -1".
					filter	= "portfolio_code = '" + mPortfolioCode + "'" +
						" And stock_code = '" + stockCode + "'" +
						" And contract_month = " + contractMonth;

					rows	= mPortfolioData.Tables[ "PORTFOLIO_LIST" ].Select( filter );
					if( rows.Length > 0 )
					{
						DSystemStatus.Instance.ShowMessage("銘柄選択:\n" +
															"同一銘柄・限月がすでに存在しています。",
													Application.ProductName,
													MessageBoxButtons.OK,
													MessageBoxIcon.Information);
						return;
					}
				}

				mStockCode		= stockCode;
				mStockName		= stockName;
				mContractMonth		= contractMonth;
				// An empty genre code keeps the previous value, which is null in the first
				// constructor and the row's value in the second.
				if( genreCode != "" )
					mGenreCode	= genreCode;
				mTradeType		= tradeType.TradeTypeStr;

				DialogResult	= DialogResult.OK;
				Close();
			}
			else
			{
				DSystemStatus.Instance.ShowMessage("銘柄選択:\n" +
													"銘柄を選択して下さい。",
												Application.ProductName,
												MessageBoxButtons.OK,
												MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Loads every contract month of every stock, ordered by stock and month. Database errors
		/// go to ErrorExitSystem.
		/// </summary>
		public void GetContractInfo()
		{
			try
			{
				DataRow	dr;
				using ( OleDbConnection conUser = DSystemStatus.Instance.ADOConnectUserMDB() )
				{
					OleDbCommand comUser = conUser.CreateCommand();
					comUser.CommandText =	"SELECT stock_code, contract_month "
											+ "FROM CONTRACT_INFO "
											+ "Order By stock_code, contract_month ";


					using ( OleDbDataReader drUser = comUser.ExecuteReader() )
					{

						while( drUser.Read() )
						{
							dr = mDataSet.Tables[ "SS_CONTRACT_INFO" ].NewRow();

							if( !drUser.IsDBNull(0) )
								dr["stock_code"]	= drUser.GetString(0);
							if( !drUser.IsDBNull(1) )
								dr["contract_month"]	= drUser.GetString(1);
							mDataSet.Tables[ "SS_CONTRACT_INFO" ].Rows.Add( dr );
						}
						drUser.Close();
					}
					conUser.Close();
				}
			}
			catch( OleDbException e )
			{
				DSystemStatus.Instance.ErrorExitSystem( e );
			}
		}
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult	= DialogResult.Cancel;
			Close();
		}
		/// <summary>
		/// Restores a row's selection step by step. The genre is matched without regard to case,
		/// which fires the stock-list rebuild. The stock is matched by code, which fires the
		/// month-list rebuild. The month is matched last. Any step that finds no match leaves that
		/// control as it is.
		/// </summary>
		private void SetSelectStockCode( DataRow	row )
		{
			int		i;
			int		count;
			count = cmbGenre.Items.Count;

			for( i = 0; i < count; i++ )
			{
				if( row["genre_code"].ToString().ToUpper() == ((DComboBoxItem)cmbGenre.Items[i]).Val.ToUpper() )
				{
					cmbGenre.SelectedIndex	= i;
					break;
				}
			}

			count = lstStockName.Items.Count;
			String	stockCode	= row["stock_code"].ToString();
			for( i = 0; i < count; i++ )
			{
				if( stockCode == ((DStockListBoxItem)lstStockName.Items[i]).Val["stock_code"].ToString() )
				{
					lstStockName.SelectedIndex	= i;
					break;
				}
			}

			DTradeType		tradeType;
			tradeType		= new DTradeType( row["trade_type"].ToString() );
			if( tradeType.ContractMonthExist )
			{
				label3.Enabled		= true;
				lstContractMonth.Enabled	= true;
				count = lstContractMonth.Items.Count;
				String	contractMonth	= row["contract_month"].ToString();
				for( i = 0; i < count; i++ )
				{
					// The relative months "-1" and "-2" are matched against each item's Val. Any
					// other month is matched against the displayed Text, since real months carry
					// the stock code in Val.
					if( contractMonth == "-1" )
					{
						if( contractMonth == ((DContractMListBoxItem)lstContractMonth.Items[i]).Val )
						{
							lstContractMonth.SelectedIndex	= i;
							break;
						}
					}
					else if( contractMonth == "-2" )
					{
						if( contractMonth == ((DContractMListBoxItem)lstContractMonth.Items[i]).Val )
						{
							lstContractMonth.SelectedIndex	= i;
							break;
						}
					}
					else
					{
						if( contractMonth == ((DContractMListBoxItem)lstContractMonth.Items[i]).Text )
						{
							lstContractMonth.SelectedIndex	= i;
							break;
						}
					}
				}
			}
			else
			{
				label3.Enabled		= false;
				lstContractMonth.Enabled	= false;
			}
		}

		/// <summary>
		/// Returns the flag of the first DPfMainView open in the view container. Returns true when
		/// no such view exists, which keeps the month column shown.
		/// </summary>
		private bool ChkContractExist()
		{
			DPfMainView		mainView = null;
			foreach( DView v in DViewContainer.Instance )
			{
				if( v is DPfMainView )
				{
					mainView = (DPfMainView)v;
					return mainView.ContractExistFlg;
				}
			}
			return true;
		}

		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbGenre;
		private System.Windows.Forms.ListBox lstStockName;
		private System.Windows.Forms.ListBox lstContractMonth;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		/// <summary>
		/// Holds SS_STOCK_M and SS_CONTRACT_INFO for the lifetime of the dialog. The genre, stock
		/// and month lists are all filtered from it.
		/// </summary>
		private System.Data.DataSet		mDataSet	= new System.Data.DataSet();
		private System.Data.DataRow[]	mStockMRows;
		private System.Data.DataRow[]	mContractInfoRows;

		/// <summary>
		/// Index of the stock whose months are listed, or -1 after a stock-list rebuild.
		/// </summary>
		private int						mPrevSelectIndex = -1;
		private System.Windows.Forms.TextBox textBox1;

		/// <summary>
		/// Copy of the caller's data. Its PORTFOLIO_LIST table is searched for duplicates in OK.
		/// </summary>
		private System.Data.DataSet		mPortfolioData	= new System.Data.DataSet();
		private ArrayList				mGenreArray;
		private String					mPortfolioCode = "";

		/// <summary>
		/// Result fields. They are seeded from the row in the edit constructor and overwritten only
		/// by a successful OK.
		/// </summary>
		private string mStockCode;
		private string mStockName;
		private string mContractMonth;
		private string mGenreCode;
		private string mTradeType;
		/// <summary>
		/// Combo item that shows Text and carries the genre code or snapshot group code in Val.
		/// </summary>
		private class DComboBoxItem
		{
			public DComboBoxItem( string text, string val )
			{
				mText	= text;
				mVal	= val;
			}

			private	string	mText;
			public	string	Text
			{
				get{return mText;}
			}
			private	string	mVal;
			public	string	Val
			{
				get{return mVal;}
			}

			public override string ToString()
			{
				return mText;
			}
		}

		/// <summary>
		/// Stock list item that shows the stock name and keeps the whole SS_STOCK_M row.
		/// </summary>
		private class DStockListBoxItem
		{
			public DStockListBoxItem( string text, DataRow dr )
			{
				mText	= text;
				mVal	= dr;
			}

			private	string		mText;
			public	string		Text
			{
				get{return mText;}
			}
			private	DataRow		mVal;
			public	DataRow		Val
			{
				get{return mVal;}
			}

			public override string ToString()
			{
				return mText;
			}
		}


		/// <summary>
		/// Month list item. Val holds "-1" or "-2" for the relative entries and the stock code for
		/// real months.
		/// </summary>
		private class DContractMListBoxItem
		{
			public DContractMListBoxItem( string text, string val )
			{
				mText	= text;
				mVal	= val;
			}

			private	string	mText;
			public	string	Text
			{
				get{return mText;}
			}
			private	string	mVal;
			public	string	Val
			{
				get{return mVal;}
			}
			public override string ToString()
			{
				return mText;
			}
		}

		//対象外銘柄対応
		public struct Genre
		{
			/// <summary>
			/// The genre code, or the snapshot group code in FOREX mode.
			/// </summary>
			public string GenreCode;
			/// <summary>
			/// The label shown in the combo, before any domestic or overseas prefix.
			/// </summary>
			public string GenreName;
		}
	}
}
