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
	/// <summary>
	/// マイポートフォリオの登録・変更・削除ダイアログ。
	/// ポートフォリオ（PORTFOLIO_M）ごとの名称と構成銘柄（PORTFOLIO_LIST_M）を編集し、OKで書き込む。
	/// 書き込んだ時は DialogResult.OK、何も変えなかった時やキャンセル時は DialogResult.Cancel になる。
	/// </summary>
	public class DPfSSPortfolioSet : System.Windows.Forms.Form
	{
		/// <summary> 編集用テーブル名（DPfSSGetStockName の重複チェックもこの名前で読む） </summary>
		private const string TABLE_NAME = "PORTFOLIO_LIST";

		public DPfSSPortfolioSet()
		{
			InitializeComponent();

			CreateDataSet();
			GetPortfolio();
			GetPortfolioList();

			// 名称の無いポートフォリオはコードで表示する
			foreach( string code in mPortfolioCodes )
				cmbPortfolio.Items.Add( new DComboBoxItem( (string)mPortfolioNames[code] != "" ? (string)mPortfolioNames[code] : code, code ) );

			// 先頭のポートフォリオを表示する（選択変更イベントで一覧が作られる）
			if( cmbPortfolio.Items.Count > 0 )
				cmbPortfolio.SelectedIndex	= 0;
			else
				ChangeButtonStatus();
		}

		private void CreateDataSet()
		{
			DataTable	dt;

			dt = new DataTable( TABLE_NAME );

			dt.Columns.Add( "portfolio_code", typeof(System.String) );
			dt.Columns.Add( "line_num", typeof(System.Int32) );
			dt.Columns.Add( "stock_code", typeof(System.String) );
			dt.Columns.Add( "stock_name", typeof(System.String) );
			// -1:期近 -2:先限 0:限月なし それ以外:yyyyMM（PORTFOLIO_LIST_M と同じ値）
			dt.Columns.Add( "contract_month", typeof(System.Int32) );
			dt.Columns.Add( "genre_code", typeof(System.String) );
			dt.Columns.Add( "trade_type", typeof(System.String) );

			mDataSet.Tables.Add(dt);
		}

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
			this.cmbPortfolio = new System.Windows.Forms.ComboBox();
			this.txtPortfolioName = new System.Windows.Forms.TextBox();
			this.lstStock = new System.Windows.Forms.ListBox();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdChange = new System.Windows.Forms.Button();
			this.cmdDelete = new System.Windows.Forms.Button();
			this.cmdUp = new System.Windows.Forms.Button();
			this.cmdDown = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "ポートフォリオ：";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "名称：";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 76);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "銘柄";
			// 
			// cmbPortfolio
			// 
			this.cmbPortfolio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPortfolio.Location = new System.Drawing.Point(104, 16);
			this.cmbPortfolio.Name = "cmbPortfolio";
			this.cmbPortfolio.Size = new System.Drawing.Size(176, 20);
			this.cmbPortfolio.TabIndex = 3;
			this.cmbPortfolio.SelectedIndexChanged += new System.EventHandler(this.cmbPortfolio_SelectedIndexChanged);
			// 
			// txtPortfolioName
			// 
			this.txtPortfolioName.Location = new System.Drawing.Point(104, 44);
			this.txtPortfolioName.Name = "txtPortfolioName";
			this.txtPortfolioName.Size = new System.Drawing.Size(176, 19);
			this.txtPortfolioName.TabIndex = 4;
			this.txtPortfolioName.TextChanged += new System.EventHandler(this.txtPortfolioName_TextChanged);
			// 
			// lstStock
			// 
			this.lstStock.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lstStock.ItemHeight = 12;
			this.lstStock.Location = new System.Drawing.Point(8, 92);
			this.lstStock.Name = "lstStock";
			this.lstStock.Size = new System.Drawing.Size(272, 196);
			this.lstStock.TabIndex = 5;
			this.lstStock.SelectedIndexChanged += new System.EventHandler(this.lstStock_SelectedIndexChanged);
			this.lstStock.DoubleClick += new System.EventHandler(this.cmdChange_Click);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Location = new System.Drawing.Point(292, 92);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(80, 23);
			this.cmdAdd.TabIndex = 6;
			this.cmdAdd.Text = "追加...";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdChange
			// 
			this.cmdChange.Location = new System.Drawing.Point(292, 122);
			this.cmdChange.Name = "cmdChange";
			this.cmdChange.Size = new System.Drawing.Size(80, 23);
			this.cmdChange.TabIndex = 7;
			this.cmdChange.Text = "変更...";
			this.cmdChange.Click += new System.EventHandler(this.cmdChange_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Location = new System.Drawing.Point(292, 152);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(80, 23);
			this.cmdDelete.TabIndex = 8;
			this.cmdDelete.Text = "削除";
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// cmdUp
			// 
			this.cmdUp.Location = new System.Drawing.Point(292, 192);
			this.cmdUp.Name = "cmdUp";
			this.cmdUp.Size = new System.Drawing.Size(80, 23);
			this.cmdUp.TabIndex = 9;
			this.cmdUp.Text = "上へ";
			this.cmdUp.Click += new System.EventHandler(this.cmdUp_Click);
			// 
			// cmdDown
			// 
			this.cmdDown.Location = new System.Drawing.Point(292, 222);
			this.cmdDown.Name = "cmdDown";
			this.cmdDown.Size = new System.Drawing.Size(80, 23);
			this.cmdDown.TabIndex = 10;
			this.cmdDown.Text = "下へ";
			this.cmdDown.Click += new System.EventHandler(this.cmdDown_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(204, 300);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 23);
			this.cmdOK.TabIndex = 11;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(292, 300);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 23);
			this.cmdCancel.TabIndex = 12;
			this.cmdCancel.Text = "キャンセル";
			// 
			// DPfSSPortfolioSet
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(384, 335);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdDown);
			this.Controls.Add(this.cmdUp);
			this.Controls.Add(this.cmdDelete);
			this.Controls.Add(this.cmdChange);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.lstStock);
			this.Controls.Add(this.txtPortfolioName);
			this.Controls.Add(this.cmbPortfolio);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfSSPortfolioSet";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ポートフォリオ設定";
			this.ResumeLayout(false);

		}
		#endregion

		#region DB読込み
		/// <summary>
		/// ポートフォリオの一覧（コード順）と名称を読み込む
		/// </summary>
		private void GetPortfolio()
		{
			try
			{
				using ( OleDbConnection conUser = DSystemStatus.Instance.ADOConnectUserMDB() )
				{
					OleDbCommand comUser = conUser.CreateCommand();
					comUser.CommandText =	"SELECT portfolio_code, portfolio_name "
											+ "FROM PORTFOLIO_M "
											+ "Order By portfolio_code";

					using ( OleDbDataReader drUser = comUser.ExecuteReader() )
					{
						while( drUser.Read() )
						{
							if( drUser.IsDBNull(0) )
								continue;
							string code = drUser.GetString(0).Trim();
							mPortfolioCodes.Add( code );
							mPortfolioNames[code]	= drUser.IsDBNull(1) ? "" : drUser.GetString(1).Trim();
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
		/// 全ポートフォリオの構成銘柄を読み込む。削除された銘柄は画面と同じく除く。
		/// </summary>
		private void GetPortfolioList()
		{
			try
			{
				DataRow	dr;
				string	prevCode	= null;
				int		lineNum		= 0;
				using ( OleDbConnection conUser = DSystemStatus.Instance.ADOConnectUserMDB() )
				{
					OleDbCommand comUser = conUser.CreateCommand();
					comUser.CommandText =	"SELECT PL.portfolio_code, PL.line_num, PL.stock_code, ST.stock_name, PL.contract_month, ST.genre_code, ST.trade_type "
											+ "FROM PORTFOLIO_LIST_M AS PL INNER JOIN STOCK_M AS ST ON PL.stock_code = ST.stock_code "
											+ "WHERE ST.delete_time Is Null "
											+ "Order By PL.portfolio_code, PL.line_num";

					using ( OleDbDataReader drUser = comUser.ExecuteReader() )
					{
						while( drUser.Read() )
						{
							if( drUser.IsDBNull(0) || drUser.IsDBNull(2) )
								continue;
							dr = mDataSet.Tables[ TABLE_NAME ].NewRow();
							dr["portfolio_code"]	= drUser.GetString(0).Trim();
							// 行は表示順に届くので、行番号はポートフォリオごとに 1 からの連番にする
							if( dr["portfolio_code"].ToString() != prevCode )
							{
								prevCode	= dr["portfolio_code"].ToString();
								lineNum		= 0;
							}
							lineNum++;
							dr["line_num"]			= lineNum;
							dr["stock_code"]		= drUser.GetString(2).Trim();
							dr["stock_name"]		= drUser.IsDBNull(3) ? "" : drUser.GetString(3).Trim();
							dr["contract_month"]	= drUser.IsDBNull(4) ? 0 : drUser.GetInt32(4);
							dr["genre_code"]		= drUser.IsDBNull(5) ? "" : drUser.GetString(5).Trim();
							dr["trade_type"]		= drUser.IsDBNull(6) ? "" : drUser.GetString(6).Trim();
							mDataSet.Tables[ TABLE_NAME ].Rows.Add( dr );
						}
						drUser.Close();
					}

					// FXの銘柄選択は 'fdialogue' のスナップショットを分類にするので、分類コードを置き換える
					if( ((DPfSystemStatus) DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX )
					{
						Hashtable	genre	= new Hashtable();
						comUser.CommandText =	"SELECT SL.stock_code, SL.snap_shot_code "
											+ "FROM SNAP_SHOT_M AS SM INNER JOIN SNAP_SHOT_LIST_M AS SL ON SM.snap_shot_code = SL.snap_shot_code "
											+ "WHERE SM.snap_shot_name = 'fdialogue' "
											+ "ORDER BY SM.disp_order, SL.disp_order";
						using ( OleDbDataReader drUser = comUser.ExecuteReader() )
						{
							while( drUser.Read() )
							{
								// 複数の分類にある銘柄は最初の分類
								if( !drUser.IsDBNull(0) && !drUser.IsDBNull(1) && !genre.ContainsKey( drUser.GetString(0).Trim() ) )
									genre[ drUser.GetString(0).Trim() ]	= drUser.GetString(1).Trim();
							}
							drUser.Close();
						}
						foreach( DataRow row in mDataSet.Tables[ TABLE_NAME ].Rows )
						{
							if( genre.ContainsKey( row["stock_code"] ) )
								row["genre_code"]	= genre[ row["stock_code"] ];
						}
					}
					conUser.Close();
				}
			}
			catch( OleDbException e )
			{
				DSystemStatus.Instance.ErrorExitSystem( e );
			}
		}
		#endregion

		#region 一覧表示
		/// <summary>
		/// ポートフォリオの構成銘柄を表示順に取得する
		/// </summary>
		private DataRow[] GetRows( string code )
		{
			return mDataSet.Tables[ TABLE_NAME ].Select( "portfolio_code = '" + code + "'", "line_num" );
		}

		/// <summary>
		/// 行番号を表示順に 1 から振り直す
		/// </summary>
		private void Renumber( string code )
		{
			int		i	= 1;
			foreach( DataRow row in GetRows( code ) )
			{
				row["line_num"]	= i;
				i++;
			}
		}

		/// <summary>
		/// 選択中のポートフォリオの銘柄一覧を作り直し、index の行を選択する
		/// </summary>
		private void CreateStockList( int index )
		{
			lstStock.Items.Clear();
			if( mCurrentCode != null )
			{
				foreach( DataRow row in GetRows( mCurrentCode ) )
					lstStock.Items.Add( new DStockListBoxItem( StockText( row ), row ) );
			}
			if( index >= lstStock.Items.Count )
				index	= lstStock.Items.Count - 1;
			if( index >= 0 )
				lstStock.SelectedIndex	= index;
			ChangeButtonStatus();
		}

		/// <summary>
		/// 一覧に表示する文字列（銘柄名と限月）
		/// </summary>
		private string StockText( DataRow row )
		{
			string	name	= row["stock_name"].ToString();
			int		month	= (int)row["contract_month"];
			if( month == -1 )
				return name + " (期近)";
			if( month == -2 )
				return name + " (先限)";
			if( month > 0 )
			{
				string	str	= month.ToString();
				if( str.Length == 6 )
					return name + " (" + str.Substring( 2, 2 ) + "/" + str.Substring( 4, 2 ) + ")";
			}
			return name;
		}

		private void ChangeButtonStatus()
		{
			bool	portfolio	= mCurrentCode != null;
			int		index		= lstStock.SelectedIndex;

			txtPortfolioName.Enabled	= portfolio;
			cmdAdd.Enabled		= portfolio;
			cmdChange.Enabled	= index >= 0;
			cmdDelete.Enabled	= index >= 0;
			cmdUp.Enabled		= index > 0;
			cmdDown.Enabled		= index >= 0 && index < lstStock.Items.Count - 1;
		}
		#endregion

		#region イベント
		private void cmbPortfolio_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mCurrentCode	= null;
			if( cmbPortfolio.SelectedIndex < 0 )
			{
				CreateStockList( -1 );
				return;
			}
			string code = ((DComboBoxItem)cmbPortfolio.Items[cmbPortfolio.SelectedIndex]).Val;
			// 名称の表示で変更扱いにならないよう、コードは表示の後に切り替える
			txtPortfolioName.Text	= (string)mPortfolioNames[code];
			mCurrentCode	= code;
			CreateStockList( 0 );
		}

		private void txtPortfolioName_TextChanged(object sender, System.EventArgs e)
		{
			if( mCurrentCode == null )
				return;
			if( txtPortfolioName.Text != (string)mPortfolioNames[mCurrentCode] )
			{
				mPortfolioNames[mCurrentCode]	= txtPortfolioName.Text;
				mChanged	= true;
			}
		}

		private void lstStock_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangeButtonStatus();
		}

		/// <summary>
		/// 銘柄の追加：最後に加える
		/// </summary>
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			if( mCurrentCode == null )
				return;

			DPfSSGetStockName	dlg	= new DPfSSGetStockName( mCurrentCode, mDataSet );
			if( dlg.ShowDialog() != DialogResult.OK )
				return;

			DataRow	dr	= mDataSet.Tables[ TABLE_NAME ].NewRow();
			dr["portfolio_code"]	= mCurrentCode;
			dr["line_num"]			= GetRows( mCurrentCode ).Length + 1;
			SetStock( dr, dlg );
			mDataSet.Tables[ TABLE_NAME ].Rows.Add( dr );
			mChanged	= true;

			CreateStockList( lstStock.Items.Count );
		}

		/// <summary>
		/// 銘柄の変更：選択行を置き換える
		/// </summary>
		private void cmdChange_Click(object sender, System.EventArgs e)
		{
			int		index	= lstStock.SelectedIndex;
			if( index < 0 )
				return;

			DataRow	dr	= ((DStockListBoxItem)lstStock.Items[index]).Val;
			DPfSSGetStockName	dlg	= new DPfSSGetStockName( mCurrentCode, mDataSet, dr );
			if( dlg.ShowDialog() != DialogResult.OK )
				return;

			SetStock( dr, dlg );
			mChanged	= true;

			CreateStockList( index );
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			int		index	= lstStock.SelectedIndex;
			if( index < 0 )
				return;

			DialogResult result = DSystemStatus.Instance.ShowMessage(
				"ポートフォリオ設定:\n削除してよろしいですか？",
				Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if( result != DialogResult.Yes )
				return;

			DataRow	dr	= ((DStockListBoxItem)lstStock.Items[index]).Val;
			mDataSet.Tables[ TABLE_NAME ].Rows.Remove( dr );
			Renumber( mCurrentCode );
			mChanged	= true;

			CreateStockList( index );
		}

		private void cmdUp_Click(object sender, System.EventArgs e)
		{
			MoveStock( -1 );
		}

		private void cmdDown_Click(object sender, System.EventArgs e)
		{
			MoveStock( 1 );
		}

		/// <summary>
		/// 選択行と隣の行の表示順を入れ替える
		/// </summary>
		private void MoveStock( int step )
		{
			int		index	= lstStock.SelectedIndex;
			int		target	= index + step;
			if( index < 0 || target < 0 || target >= lstStock.Items.Count )
				return;

			DataRow	dr1	= ((DStockListBoxItem)lstStock.Items[index]).Val;
			DataRow	dr2	= ((DStockListBoxItem)lstStock.Items[target]).Val;
			object	num	= dr1["line_num"];
			dr1["line_num"]	= dr2["line_num"];
			dr2["line_num"]	= num;
			mChanged	= true;

			CreateStockList( target );
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// 何も変えていなければ書き込まない
			if( !mChanged )
			{
				DialogResult	= DialogResult.Cancel;
				Close();
				return;
			}

			DialogResult result = DSystemStatus.Instance.ShowMessage(
				"ポートフォリオ設定:\nポートフォリオ設定を変更してよろしいですか？",
				Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if( result != DialogResult.Yes )
				return;

			this.Cursor = Cursors.WaitCursor;
			bool	ret = SetPortfolio();
			this.Cursor = Cursors.Default;
			if( !ret )
				return;

			DialogResult	= DialogResult.OK;
			Close();
		}
		#endregion

		#region DB書込み
		/// <summary>
		/// 銘柄選択の結果を行に写す
		/// </summary>
		private void SetStock( DataRow dr, DPfSSGetStockName dlg )
		{
			dr["stock_code"]		= dlg.SelStockCode;
			dr["stock_name"]		= dlg.SelStockName;
			dr["contract_month"]	= Convert.ToInt32( dlg.SelContractMonth );
			dr["genre_code"]		= dlg.SelGenreCode == null ? "" : dlg.SelGenreCode;
			dr["trade_type"]		= dlg.SelTradeType;
		}

		/// <summary>
		/// 全ポートフォリオの名称と構成銘柄を書き込む（一つのトランザクション）
		/// </summary>
		private bool SetPortfolio()
		{
			try
			{
				using ( OleDbConnection conUser = DSystemStatus.Instance.ADOConnectUserMDB() )
				{
					OleDbTransaction	tran	= conUser.BeginTransaction();
					OleDbCommand		cmd		= conUser.CreateCommand();
					cmd.Transaction	= tran;
					try
					{
						foreach( string code in mPortfolioCodes )
						{
							cmd.Parameters.Clear();
							cmd.CommandText	= "UPDATE PORTFOLIO_M SET portfolio_name = ? WHERE portfolio_code = ?";
							cmd.Parameters.AddWithValue( "@portfolio_name", (string)mPortfolioNames[code] );
							cmd.Parameters.AddWithValue( "@portfolio_code", code );
							cmd.ExecuteNonQuery();

							cmd.Parameters.Clear();
							cmd.CommandText	= "DELETE FROM PORTFOLIO_LIST_M WHERE portfolio_code = ?";
							cmd.Parameters.AddWithValue( "@portfolio_code", code );
							cmd.ExecuteNonQuery();

							foreach( DataRow row in GetRows( code ) )
							{
								cmd.Parameters.Clear();
								cmd.CommandText	= "INSERT INTO PORTFOLIO_LIST_M (portfolio_code, line_num, stock_code, contract_month) VALUES (?, ?, ?, ?)";
								cmd.Parameters.AddWithValue( "@portfolio_code", code );
								cmd.Parameters.AddWithValue( "@line_num", (int)row["line_num"] );
								cmd.Parameters.AddWithValue( "@stock_code", row["stock_code"].ToString() );
								cmd.Parameters.AddWithValue( "@contract_month", (int)row["contract_month"] );
								cmd.ExecuteNonQuery();
							}
						}
						tran.Commit();
					}
					catch( OleDbException )
					{
						tran.Rollback();
						throw;
					}
					conUser.Close();
				}
			}
			catch( OleDbException e )
			{
				DSystemStatus.Instance.ErrorExitSystem( e );
				return false;
			}
			return true;
		}
		#endregion

		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbPortfolio;
		private System.Windows.Forms.TextBox txtPortfolioName;
		private System.Windows.Forms.ListBox lstStock;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Button cmdChange;
		private System.Windows.Forms.Button cmdDelete;
		private System.Windows.Forms.Button cmdUp;
		private System.Windows.Forms.Button cmdDown;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		/// <summary> 編集中の構成銘柄（全ポートフォリオ分） </summary>
		private System.Data.DataSet		mDataSet	= new System.Data.DataSet();
		/// <summary> ポートフォリオコード（PORTFOLIO_M の順） </summary>
		private ArrayList				mPortfolioCodes	= new ArrayList();
		/// <summary> ポートフォリオコード → 名称 </summary>
		private Hashtable				mPortfolioNames	= new Hashtable();
		/// <summary> 表示中のポートフォリオコード（無い時 null） </summary>
		private string					mCurrentCode	= null;
		private bool					mChanged		= false;

		private class DComboBoxItem
		{
			public DComboBoxItem( string text, string val )
			{
				mText	= text;
				mVal	= val;
			}
			public	string	Text
			{
				get { return mText; }
			}
			public	string	Val
			{
				get { return mVal; }
			}
			public override string ToString()
			{
				return mText;
			}
			private string	mText;
			private string	mVal;
		}

		private class DStockListBoxItem
		{
			public DStockListBoxItem( string text, DataRow dr )
			{
				mText	= text;
				mVal	= dr;
			}
			public	DataRow		Val
			{
				get { return mVal; }
			}
			public override string ToString()
			{
				return mText;
			}
			private string	mText;
			private DataRow	mVal;
		}
	}
}
