/*
 * Provides a dialog for editing up to MAX_INDEX_NUMBER chart price alerts in a spread grid and
 * saving them to the user database. On construction it loads each stock's decimal places from
 * STOCK_M and the saved rows from CHART_ALERT_ENTRY, and writes the rows into the grid. It then
 * mirrors the active row into the lower panel: name, price box, condition combo and display radio
 * buttons. Edits in that panel are written straight back to the visible and code columns of the
 * grid row that mSpread.Row points at. The add and delete paths also append to or remove from
 * mChartAlertSetInfoList, whose Count sets the next row number and whether adding is allowed. OK
 * reads the named grid rows, replaces the whole table in one transaction and tells open chart
 * views to reload their alerts.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// チャートアラート設定フォーム：背景がグレイのもの
	/// </summary>
	public class DPfChartAlertSet : System.Windows.Forms.Form
	{
		//----> ADD 2004/10/06 not enough row is added
		/// <summary>　アラート設定行数の最大数　</summary>
		private const int	MAX_INDEX_NUMBER		= 10;

		/// <summary>アラートテーブル情報（STOCK_CODE、ADATE、CONTRACT_MONTH）設定用構造体</summary>
		public struct AlertSet 
		{
			//チャート番号
			public int Chart_num;
			//銘柄コード
			public string Stock_code;
			//銘柄名称
			public string Stock_name;
			//期限
			public int Contract_month;
			//アラート設定
			public string Alert_type;
			//アラート価格
			public double Alert_price;
			//アラート表示
			public string Alert_display;
		};

		/// <summary>銘柄コード、ADATE情報取得用構造体</summary>
		public struct StockCdGet
		{
			/// <summary>銘柄コード</summary>
			public string Stock_code;
			/// <summary>銘柄名称</summary>
			public string Stock_name;
			/// <summary>期限</summary>
			public string Contract_month;
			/// <summary>限月区分</summary>
			public string Contract_type;
		};


		/// <summary>銘柄コード</summary>
		public struct StockDecimals 
		{
			/// <summary>銘柄コード</summary>
			public string StockCode;
			/// <summary>小数点が有効な桁数</summary>
			public string PlacesOfDecimals;
		};

		/// <summary>
		/// Grid with one row per alert in rows 1 to MAX_INDEX_NUMBER. Columns 1–4 hold the text the
		/// user reads: name with month, price, condition and display. Columns 5–8 hold the stock
		/// code, contract month code, condition code and display code, which mOKBtn_Click reads
		/// back to build the saved records.
		/// </summary>
		private AxFPSpread.AxvaSpread mSpread;
		/// <summary> 設定銘柄情報保持用のArrayList </summary>
		private System.Collections.ArrayList mChartAlertSetInfoList 
			= new System.Collections.ArrayList();

		/// <summary> 指定アラート情報保持用のArrayList </summary>
		private System.Collections.ArrayList mSpecifiedAlertSetList 
			= new System.Collections.ArrayList();

		/// <summary>
		/// Lower-left panel with the selected row's name, price box and condition combo;
		/// MeigaraBtnStatus disables it when the active row has no name.
		/// </summary>
		private System.Windows.Forms.GroupBox mMeigaraChoiceGrp;
		private System.Windows.Forms.Label mAlartInfoLbl;
		private System.Windows.Forms.Label mAlartPriceLbl;
		/// <summary>
		/// Items are in code order, so SelectedIndex 0, 1 and 2 equal the condition codes "0", "1"
		/// and "2" kept in column 7, and the index is written there directly.
		/// </summary>
		private System.Windows.Forms.ComboBox mAlartInfoCbx;
		/// <summary>
		/// KeyPress limits typing to digits, backspace and one '.'; TextChanged then checks the
		/// whole text against the row's decimal places before copying it into column 2.
		/// </summary>
		private System.Windows.Forms.TextBox mAlartPriceTbx;
		/// <summary>
		/// Read-only copy of column 1 of the selected row.
		/// </summary>
		private System.Windows.Forms.TextBox mMeigaraDispTbx;
		private System.Windows.Forms.Button mCancleBtn;
		/// <summary>
		/// Disabled after construction and enabled by any edit made while mEnabledCancel is false.
		/// </summary>
		private System.Windows.Forms.Button mOKBtn;
		private System.Windows.Forms.Button mMeigaraDeleteBtn;
		private System.Windows.Forms.Button mMeigaraChangeBtn;

		//----> ADD 2004/10/06 not enough row is added
		private System.Windows.Forms.Button mMeigaraAddBtn;
		
		/// <summary>
		/// Display radio group; MeigaraBtnStatus enables and disables it together with
		/// mMeigaraChoiceGrp.
		/// </summary>
		private System.Windows.Forms.GroupBox mAlertGrp;

		/// <summary>
		/// Radio buttons 1, 2 and 3 stand for display codes "0", "1" and "2" in column 8, as used
		/// by ShowStockDetail and ChgrdoAlert.
		/// </summary>
		private System.Windows.Forms.RadioButton rdoAlert2;
		private System.Windows.Forms.RadioButton rdoAlert1;

		//----> ADD 2004/10/06 not enough row is added		追加
		private System.Windows.Forms.RadioButton rdoAlert3;

		/// <summary>画面表示の更新中フラグ（trueの間はOKボタンを有効にしない）</summary>
		private bool					mEnabledCancel		= false;

		/// <summary>銘柄の表示桁数情報保持用のArrayList</summary>
		private System.Collections.ArrayList	mDecimalsList		= new System.Collections.ArrayList();

		/// <summary>
		///		必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>アラート設定画面を開く</summary>
		public DPfChartAlertSet()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Selecting the "not set" item fires mAlartInfoCbx_SelectedIndexChanged while
			// mEnabledCancel is false, which is one of the calls that enable OK before the last
			// line of the constructor turns it off.
			this.mAlartInfoCbx.SelectedIndex = 2;				//アラート設定なし

			// Clears rows 1 to MAX_INDEX_NUMBER before any data is written.
			SpreadClear();										//Spreadを初期化する
			//表示桁数を取得する
			this.mDecimalsList = GetDecimalsList();

			// Must follow GetDecimalsList, because SetSpread looks up each stock's decimal places
			// in mDecimalsList for column 2; with an empty list every lookup gives 0.
			CreateAlertEntry();				//アラート設定画面の作成
			// Returns at once when ActiveRow is 0 or below; otherwise it fills the panel, which
			// fires the price, combo and radio handlers.
			ShowStockDetail();				//画面の下部グループボックスに選択された銘柄のデータを設定

			MeigaraBtnStatus(this.mSpread.ActiveRow);
			// The fills above run with mEnabledCancel false, so their handlers enable OK;
			// disabling it last keeps OK off until the user actually changes something.
			this.mOKBtn.Enabled = false;
		}

		/// <summary>
		///		使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfChartAlertSet));
			this.mSpread = new AxFPSpread.AxvaSpread();
			this.mMeigaraChoiceGrp = new System.Windows.Forms.GroupBox();
			this.mAlartInfoLbl = new System.Windows.Forms.Label();
			this.mAlartPriceLbl = new System.Windows.Forms.Label();
			this.mAlartInfoCbx = new System.Windows.Forms.ComboBox();
			this.mAlartPriceTbx = new System.Windows.Forms.TextBox();
			this.mMeigaraDispTbx = new System.Windows.Forms.TextBox();
			this.mCancleBtn = new System.Windows.Forms.Button();
			this.mOKBtn = new System.Windows.Forms.Button();
			this.mMeigaraDeleteBtn = new System.Windows.Forms.Button();
			this.mMeigaraChangeBtn = new System.Windows.Forms.Button();
			this.mMeigaraAddBtn = new System.Windows.Forms.Button();
			this.mAlertGrp = new System.Windows.Forms.GroupBox();
			this.rdoAlert3 = new System.Windows.Forms.RadioButton();
			this.rdoAlert2 = new System.Windows.Forms.RadioButton();
			this.rdoAlert1 = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).BeginInit();
			this.mMeigaraChoiceGrp.SuspendLayout();
			this.mAlertGrp.SuspendLayout();
			this.SuspendLayout();
			// 
			// mSpread
			// 
			this.mSpread.Location = new System.Drawing.Point(8, 16);
			this.mSpread.Name = "mSpread";
			this.mSpread.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSpread.OcxState")));
			this.mSpread.Size = new System.Drawing.Size(424, 168);
			this.mSpread.TabIndex = 0;
			this.mSpread.LeaveRow += new AxFPSpread._DSpreadEvents_LeaveRowEventHandler(this.mSpread_LeaveRow);
			this.mSpread.ClickEvent += new AxFPSpread._DSpreadEvents_ClickEventHandler(this.mSpread_ClickEvent);
			this.mSpread.DblClick += new AxFPSpread._DSpreadEvents_DblClickEventHandler(this.mSpread_DblClick);
			this.mSpread.KeyDownEvent += new AxFPSpread._DSpreadEvents_KeyDownEventHandler(this.mSpread_KeyDownEvent);
			// 
			// mMeigaraChoiceGrp
			// 
			this.mMeigaraChoiceGrp.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.mAlartInfoLbl,
																							 this.mAlartPriceLbl,
																							 this.mAlartInfoCbx,
																							 this.mAlartPriceTbx,
																							 this.mMeigaraDispTbx});
			this.mMeigaraChoiceGrp.Location = new System.Drawing.Point(8, 200);
			this.mMeigaraChoiceGrp.Name = "mMeigaraChoiceGrp";
			this.mMeigaraChoiceGrp.Size = new System.Drawing.Size(232, 120);
			this.mMeigaraChoiceGrp.TabIndex = 1;
			this.mMeigaraChoiceGrp.TabStop = false;
			this.mMeigaraChoiceGrp.Text = "選択銘柄";
			// 
			// mAlartInfoLbl
			// 
			this.mAlartInfoLbl.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.mAlartInfoLbl.Location = new System.Drawing.Point(16, 88);
			this.mAlartInfoLbl.Name = "mAlartInfoLbl";
			this.mAlartInfoLbl.Size = new System.Drawing.Size(64, 16);
			this.mAlartInfoLbl.TabIndex = 5;
			this.mAlartInfoLbl.Text = "設定";
			// 
			// mAlartPriceLbl
			// 
			this.mAlartPriceLbl.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.mAlartPriceLbl.Location = new System.Drawing.Point(16, 56);
			this.mAlartPriceLbl.Name = "mAlartPriceLbl";
			this.mAlartPriceLbl.Size = new System.Drawing.Size(72, 16);
			this.mAlartPriceLbl.TabIndex = 3;
			this.mAlartPriceLbl.Text = "アラート価格";
			// 
			// mAlartInfoCbx
			// 
			this.mAlartInfoCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mAlartInfoCbx.Items.AddRange(new object[] {
															   "以上",
															   "以下",
															   "設定しない"});
			this.mAlartInfoCbx.Location = new System.Drawing.Point(96, 88);
			this.mAlartInfoCbx.Name = "mAlartInfoCbx";
			this.mAlartInfoCbx.Size = new System.Drawing.Size(104, 20);
			this.mAlartInfoCbx.TabIndex = 6;
			this.mAlartInfoCbx.SelectedIndexChanged += new System.EventHandler(this.mAlartInfoCbx_SelectedIndexChanged);
			// 
			// mAlartPriceTbx
			// 
			this.mAlartPriceTbx.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.mAlartPriceTbx.Location = new System.Drawing.Point(96, 56);
			this.mAlartPriceTbx.MaxLength = 8;
			this.mAlartPriceTbx.Name = "mAlartPriceTbx";
			this.mAlartPriceTbx.Size = new System.Drawing.Size(112, 19);
			this.mAlartPriceTbx.TabIndex = 4;
			this.mAlartPriceTbx.Text = "";
			this.mAlartPriceTbx.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.mAlartPriceTbx.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mAlartPriceTbx_KeyPress);
			this.mAlartPriceTbx.TextChanged += new System.EventHandler(this.mAlartPriceTbx_TextChanged);
			// 
			// mMeigaraDispTbx
			// 
			this.mMeigaraDispTbx.Location = new System.Drawing.Point(16, 24);
			this.mMeigaraDispTbx.Name = "mMeigaraDispTbx";
			this.mMeigaraDispTbx.ReadOnly = true;
			this.mMeigaraDispTbx.Size = new System.Drawing.Size(200, 19);
			this.mMeigaraDispTbx.TabIndex = 2;
			this.mMeigaraDispTbx.TabStop = false;
			this.mMeigaraDispTbx.Text = "";
			// 
			// mCancleBtn
			// 
			this.mCancleBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancleBtn.Location = new System.Drawing.Point(232, 376);
			this.mCancleBtn.Name = "mCancleBtn";
			this.mCancleBtn.Size = new System.Drawing.Size(88, 24);
			this.mCancleBtn.TabIndex = 15;
			this.mCancleBtn.Text = "キャンセル";
			this.mCancleBtn.Click += new System.EventHandler(this.mCancleBtn_Click);
			// 
			// mOKBtn
			// 
			this.mOKBtn.Location = new System.Drawing.Point(112, 376);
			this.mOKBtn.Name = "mOKBtn";
			this.mOKBtn.Size = new System.Drawing.Size(88, 24);
			this.mOKBtn.TabIndex = 14;
			this.mOKBtn.Text = "OK";
			this.mOKBtn.Click += new System.EventHandler(this.mOKBtn_Click);
			// 
			// mMeigaraDeleteBtn
			// 
			this.mMeigaraDeleteBtn.Location = new System.Drawing.Point(296, 336);
			this.mMeigaraDeleteBtn.Name = "mMeigaraDeleteBtn";
			this.mMeigaraDeleteBtn.Size = new System.Drawing.Size(88, 24);
			this.mMeigaraDeleteBtn.TabIndex = 13;
			this.mMeigaraDeleteBtn.Text = "銘柄削除";
			this.mMeigaraDeleteBtn.Click += new System.EventHandler(this.mMeigaraDeleteBtn_Click);
			// 
			// mMeigaraChangeBtn
			// 
			this.mMeigaraChangeBtn.Location = new System.Drawing.Point(168, 336);
			this.mMeigaraChangeBtn.Name = "mMeigaraChangeBtn";
			this.mMeigaraChangeBtn.Size = new System.Drawing.Size(88, 24);
			this.mMeigaraChangeBtn.TabIndex = 12;
			this.mMeigaraChangeBtn.Text = "銘柄変更";
			this.mMeigaraChangeBtn.Click += new System.EventHandler(this.mMeigaraChangeBtn_Click);
			// 
			// mMeigaraAddBtn
			// 
			this.mMeigaraAddBtn.Location = new System.Drawing.Point(48, 336);
			this.mMeigaraAddBtn.Name = "mMeigaraAddBtn";
			this.mMeigaraAddBtn.Size = new System.Drawing.Size(88, 24);
			this.mMeigaraAddBtn.TabIndex = 11;
			this.mMeigaraAddBtn.Text = "銘柄追加";
			this.mMeigaraAddBtn.Click += new System.EventHandler(this.mMeigaraAddBtn_Click);
			// 
			// mAlertGrp
			// 
			this.mAlertGrp.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.rdoAlert3,
																					this.rdoAlert2,
																					this.rdoAlert1});
			this.mAlertGrp.Location = new System.Drawing.Point(248, 200);
			this.mAlertGrp.Name = "mAlertGrp";
			this.mAlertGrp.Size = new System.Drawing.Size(168, 120);
			this.mAlertGrp.TabIndex = 7;
			this.mAlertGrp.TabStop = false;
			this.mAlertGrp.Text = "アラート表示";
			// 
			// rdoAlert3
			// 
			this.rdoAlert3.Location = new System.Drawing.Point(16, 88);
			this.rdoAlert3.Name = "rdoAlert3";
			this.rdoAlert3.Size = new System.Drawing.Size(120, 16);
			this.rdoAlert3.TabIndex = 10;
			this.rdoAlert3.Text = "非表示";
			this.rdoAlert3.CheckedChanged += new System.EventHandler(this.rdoAlert3_CheckedChanged);
			// 
			// rdoAlert2
			// 
			this.rdoAlert2.Location = new System.Drawing.Point(16, 56);
			this.rdoAlert2.Name = "rdoAlert2";
			this.rdoAlert2.Size = new System.Drawing.Size(136, 16);
			this.rdoAlert2.TabIndex = 9;
			this.rdoAlert2.Text = "達成したら表示";
			this.rdoAlert2.CheckedChanged += new System.EventHandler(this.rdoAlert2_CheckedChanged);
			// 
			// rdoAlert1
			// 
			this.rdoAlert1.Location = new System.Drawing.Point(16, 24);
			this.rdoAlert1.Name = "rdoAlert1";
			this.rdoAlert1.Size = new System.Drawing.Size(96, 16);
			this.rdoAlert1.TabIndex = 8;
			this.rdoAlert1.Text = "表示";
			this.rdoAlert1.CheckedChanged += new System.EventHandler(this.rdoAlert1_CheckedChanged);
			// 
			// DPfChartAlertSet
			// 
			this.AcceptButton = this.mOKBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.mCancleBtn;
			this.ClientSize = new System.Drawing.Size(440, 413);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mSpread,
																		  this.mAlertGrp,
																		  this.mCancleBtn,
																		  this.mOKBtn,
																		  this.mMeigaraDeleteBtn,
																		  this.mMeigaraChangeBtn,
																		  this.mMeigaraAddBtn,
																		  this.mMeigaraChoiceGrp});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfChartAlertSet";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "アラート設定";
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).EndInit();
			this.mMeigaraChoiceGrp.ResumeLayout(false);
			this.mAlertGrp.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>設定画面に表示するアラート情報を作成する</summary>
		private void CreateAlertEntry()
		{
			//アラート設定一覧を取得
			this.mChartAlertSetInfoList = this.GetChartAlertEntry();

			// Records are placed by their Chart_num (the stored chart_alert_num), not by list
			// position, so the saved numbering decides which grid row each alert lands in.
			int array_num =this.mChartAlertSetInfoList.Count;

			//銘柄での分だけ実行（最大１０個）
			for(int i=0; i < array_num; i++)
				//Spreadにデータを設定する
				SetSpread(this.mChartAlertSetInfoList);

		}
		
		/// <summary>アラート設定銘柄を返す</summary>
		/// <returns> アラート情報(Stock_AlertSet構造体) </returns>
		public ArrayList GetChartAlertEntry()
		{
			//アラート情報が格納されている配列
			ArrayList retAlertInfoList	= new ArrayList();		

			// Only OleDbException is caught and handed to DSystemStatus.ErrorExitSystem; any other
			// exception propagates to the caller.
			try
			{
				//ADOコネクトオブジェクトの取得
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					// OleDbCommandオブジェクトの作成
					OleDbCommand cmd = conn.CreateCommand();

					//アラート設定と銘柄名称の取得
					cmd.CommandText = "SELECT CA.chart_alert_num, CA.stock_code, ST.stock_name, CA.contract_month, " +
						"CA.alert_type, CA.alert_price, CA.alert_display " +
						"FROM CHART_ALERT_ENTRY AS CA " +
						"left outer join STOCK_M AS ST on CA.stock_code = ST.stock_code " +
						"Where ST.delete_time Is Null ORDER BY CA.chart_alert_num "; 

					// データリーダーの取得
					using (OleDbDataReader dr = cmd.ExecuteReader())
					{
						// The WHERE on ST.delete_time drops alerts whose stock is marked deleted.
						// An alert whose code has no STOCK_M row still passes because the joined
						// columns are null, and that is the case where stock_name is DBNull and
						// the name becomes empty.
						while(dr.Read())
						{
							// Only the name column is checked for DBNull; the other getters expect
							// non-null values of exactly these column types.
							AlertSet stockAlertInfo;

							//チャートの番号
							stockAlertInfo.Chart_num = dr.GetInt32(0);

							//銘柄コード
							stockAlertInfo.Stock_code = dr.GetString(1);

							//銘柄名称
							stockAlertInfo.Stock_name = dr.IsDBNull(2) ? "" : dr.GetString(2);

							//期限
							stockAlertInfo.Contract_month = dr.GetInt32(3);

							//アラート設定
							stockAlertInfo.Alert_type = dr.GetString(4);

							//アラート価格
							stockAlertInfo.Alert_price = dr.GetDouble(5);

							//アラート表示 
							stockAlertInfo.Alert_display = dr.GetString(6);

							// ArrayList stores a boxed copy of the struct, so later changes to
							// stockAlertInfo would not affect the stored entry.
							retAlertInfoList.Add(stockAlertInfo);
						}

						//レコードセットのクローズ
						dr.Close();
					}

					// 接続のクローズ
					conn.Close();
				}
			}
			catch(OleDbException e)
			{
				//エラー処理
				DSystemStatus.Instance.ErrorExitSystem(e);
			}

			// Ordered by chart_alert_num, and empty when the table has no rows that pass the
			// filter.
			return retAlertInfoList;
		}

		/// <summary>価格、コード、アラート情報をＳｐｒｅａｄに設定する</summary>
		/// <param name="array"> 価格、コード、アラート情報 </param>
		private void SetSpread(ArrayList array)
		{
			string	cMonth				= "";
			int		index				= 1;

			//Spreadに設定するアラート範囲
			string		alertType		= "";

			//Spreadに設定する表示情報
			string		alertDisplay	= "";

			//一銘柄情報（価格、コード、アラート）格納用構造体
			foreach(AlertSet Stockinf in array)
			{
				// Col -1 with Row set addresses the whole row, so the clear below wipes every
				// column of row Chart_num before new values are written.
				this.mSpread.Col  = - 1;
				this.mSpread.Row	= Stockinf.Chart_num;

				//Spreadの条件が入っている行をクリア
				this.mSpread.Action = FPSpread.ActionConstants.ActionClear;
			
				// -1 and -2 are the rolling nearest and farthest contract codes, also produced in
				// AddStockCode. Any other value is printed as digits, which ChgContractMonth
				// shortens when six long, e.g. 123456 → "34/56".
				if(Stockinf.Contract_month == -1)
					cMonth = "期近つなぎ";
				else if(Stockinf.Contract_month == -2)
					cMonth = "先限つなぎ";
				else
					cMonth = Stockinf.Contract_month.ToString();
			
				// Codes "0", "1" and "2" give the same texts as combo items 0 to 2, so column 3
				// agrees with what the combo shows for column 7.
				if(Stockinf.Alert_type == "0")
					alertType = "以上";
				else if(Stockinf.Alert_type == "1")
					alertType = "以下";
				else if(Stockinf.Alert_type == "2")
					alertType = "設定しない";

				// Display codes follow the radio button order; ChgrdoAlert writes the same three
				// texts into column 4.
				if(Stockinf.Alert_display == "0")
					alertDisplay = "表示";
				else if(Stockinf.Alert_display == "1")
					alertDisplay = "達成表示";
				else if(Stockinf.Alert_display == "2")
					alertDisplay = "非表示";
												

				// Columns 1–4 get visible text and columns 5–8 the raw codes that mOKBtn_Click
				// reads back.
				for(index = 1; index <= 8; index ++)
				{
					mSpread.Col = index;

					if(index == 1)
					{
						// A contract month of 0 means no month is appended to the name.
						if(Stockinf.Contract_month == 0)
							mSpread.Text = Stockinf.Stock_name;
						else
							mSpread.Text = Stockinf.Stock_name + " - " + this.ChgContractMonth(cMonth);
					}
					else if(index == 2)
					{
						// Decimal places are set before Value so the cell formats the price with
						// the stock's places; a code missing from mDecimalsList gives 0.
						mSpread.TypeFloatDecimalPlaces = GetDecimals(Stockinf.Stock_code);
						mSpread.Value  = Stockinf.Alert_price.ToString();
					}
						
					else if(index == 3)
						mSpread.Text = alertType;
					else if(index == 4)
						mSpread.Text = alertDisplay;
					else if(index == 5)
						mSpread.Text = Stockinf.Stock_code;
					else if(index == 6)
						mSpread.Text = Stockinf.Contract_month.ToString();
					else if(index == 7)
						mSpread.Text = Stockinf.Alert_type;
					else
						mSpread.Text = Stockinf.Alert_display;
				}
			}
		}

		#region イベント処理

		/// <summary>Spreadをクリックした</summary>
		/// <param name="sender">Spread</param>
		/// <param name="e">ClickEvent</param>
		private void mSpread_ClickEvent(object sender, AxFPSpread._DSpreadEvents_ClickEvent e)
		{
			// Raised so the combo, price and radio handlers fired by ShowStockDetail do not enable
			// OK, and lowered again once the refresh is done.
			this.mEnabledCancel = true;
			this.ShowStockDetail();			//画面の下部グループボックスに選択された銘柄のデータを設定	
			MeigaraBtnStatus(this.mSpread.ActiveRow);	//追加、削除、変更ボタンの有効、無効を設定		
			this.mEnabledCancel = false;
		}
		/// <summary>mAlartPriceTbxテキストボックスに入力できるのは半角数値に限る</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mAlartPriceTbx_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// A key starts out rejected and is re-accepted only for a digit, backspace or an
			// allowed '.'. Pasted text does not pass through KeyPress, so TextChanged checks the
			// whole text again.
			e.Handled = true;
			if('0' <= e.KeyChar && e.KeyChar <= '9'){			//もし半角数字０−９なら
				e.Handled = false;								//有効とする
			}else if(e.KeyChar == (char)Keys.Back) {			//もしBSキーなら
				e.Handled = false;								//有効とする
			}else if(e.KeyChar == '.' && this.mAlartPriceTbx.Text.IndexOf(".") == -1  && this.mAlartPriceTbx.SelectionStart>0 ) {
				e.Handled = false;								//有効とする
			}
		}

		/// <summary>アラート価格の入力チェックとSpreadへの設定</summary>
		/// <param name="sender">mAlartPriceTbx</param>
		/// <param name="e"></param>
		private void mAlartPriceTbx_TextChanged(object sender, System.EventArgs e)
		{
			// Entry cancel時にはセルデータの正当性を確認しない
			if (!this.mEnabledCancel)
			{
				// When the text is set under mEnabledCancel (a row refresh), OK keeps its current
				// state.
				this.mOKBtn.Enabled = true;
			}
			

			//テキストボックス内の空白を取り除く
			string	tempString = this.mAlartPriceTbx.Text.Trim();

			//Spread内に入っているデータを取得する
			mSpread.Col = 1;
			// Acts on whatever row mSpread.Row last addressed, normally the active row set by
			// ShowStockDetail. Nothing is validated or copied when that row has no name or the
			// trimmed text is empty, so clearing the box leaves the cell's previous price.
			if(this.mSpread.Text != "" & tempString != "")	//表示銘柄名、入力テキストともが空（または空白）でないなら行った
			{
				int alartLen = tempString.Length;
				// Rejects text such as "1.2.3" or "1a"; "5." is accepted.
				if (!IsDigitString(tempString, tempString.Length))		//数値でないと判定したら
				{
					DialogResult result;

					result = DSystemStatus.Instance.ShowMessage("アラート設定:\n" +
						"数値を入力して下さい。",System.Windows.Forms.Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					// Selecting the whole text lets the next keystroke replace it; column 2 keeps
					// its old value.
					this.mAlartPriceTbx.SelectionStart = 0;			//入力文字列を選択状態にする
					this.mAlartPriceTbx.SelectionLength = tempString.Length;
				}
				else
				{
					mSpread.Col = 5;

					// Decimal places come from the stock code in column 5 of the same row.
					short	spreadCol5 = GetDecimals(this.mSpread.Text);

					// With 1 decimal place, "12.34" fails at its second fractional digit; with 0,
					// "12." passes but "12.3" fails.
					if (!this.IsDecimalPplaces(tempString, tempString.Length, spreadCol5))
					{
						mSpread.Col = 1;
						string	spreadCol1 = this.mSpread.Text;

						DialogResult result;
						// 0 places gets the message that decimals are not allowed; otherwise the
						// message names the allowed number of places.
						if (spreadCol5 == 0)
						{

							result = DSystemStatus.Instance.ShowMessage("アラート設定:\n" + spreadCol1 
								+ "\n\n小数は無効です。",
								System.Windows.Forms.Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);

						}
						else
						{
							result = DSystemStatus.Instance.ShowMessage("アラート設定:\n" + spreadCol1 +
								"\n\n小数点" + spreadCol5 + "位までが有効です。",
								System.Windows.Forms.Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
						this.mAlartPriceTbx.SelectionStart = 0;			//入力文字列を選択状態にする
						this.mAlartPriceTbx.SelectionLength = tempString.Length;

					}
					else
					{	
						//小数点チェックOK
						mSpread.Col = 2;
						mSpread.Text = tempString;			//Spread内に文字列を設定する
					}
				}
			}
		}

		/// <summary>入力間違い（半角数字と.以外の文字が入っていないか）をチェックする</summary>
		/// <param name="s"> 入力文字列</param>
		/// <param name="len"> 入力文字長</param>
		/// <returns> 半角数字と.以外の文字が入っていれば false、入っていなければ true</returns>
		public bool IsDigitString(string s, int len)
		{
			// Accepts digits with at most one '.', so "12", "1.5", "5." and ".5" pass while "-5",
			// "1.2.3" and a lone "." fail. The loop runs over the whole array, and s must not be
			// null.
			int		count	= 0;				//.が何回使われているか、２以上なら入力間違い
		
			// An empty string is not a number.
			if (s == "") return false;			//入力がなければ処理を終了

			char[] c = s.ToCharArray();			//入力文字列を文字に変換した配列をつくる

			for (int i = 0; i <= c.GetUpperBound(0); i++)	//入力された文字の配列を上から一つずつ調べる
			{
				if (c[i] == '.') //記入文字がピリオドなら
				{
					count +=1;		//小数点の数を数える
					// A second '.' fails at once, e.g. "1.2.3" at index 3.
					if (count > 1)			//もし小数点がよけいに入っていたら false
						return false;

					// Upper bound 0 means a one-character string, so a lone '.' is rejected; ".."
					// is caught by the count check.
					if (c.GetUpperBound(0) == 0)	// .しか入っていないかをチェック
						return false;
				}
				// Any character other than '0'–'9' or '.' fails, so signs and spaces are rejected.
				if (c[i] < '0' || c[i] > '9')		//記入した文字が数字でなければ
					if (c[i] != '.') return false;	//しかしピリオドでもなかったらfalseを返す　
			}


			return true;					//数値文字列なら true
		}

		/// <summary>
		/// Walks the first len characters, counting digits after the first '.', and fails once that
		/// count exceeds dp or another non-digit appears. Char.IsDigit accepts any Unicode decimal
		/// digit, but callers run IsDigitString first, which limits input to '0'–'9'. For example,
		/// dp 2 with "3.141" fails at the third fractional digit.
		/// </summary>
		private bool	IsDecimalPplaces(string s, int len, short dp)
		{
			bool	blnDecimalPointExists	= false;			//.が入っていなければ false、入っていたらtrue
			int		decimalPlacesCount	= 0;				//小数点以下の桁数

			for (int i=0; i<len; i++)
			{
				if (Char.IsDigit(s, i))
				{
					if (blnDecimalPointExists)		//小数点以下の桁数チェック
					{
						decimalPlacesCount += 1;

						// With dp 0 the first fractional digit fails, so "7." passes and "7.0"
						// does not.
						if (decimalPlacesCount > dp)
						{
							return false;
						}
					}
				}
				else
				{
					// A non-digit fails unless it is the first '.', so a second '.' is also
					// rejected.
					if ((s[i].ToString() != ".") || (blnDecimalPointExists))		//小数点チェック
					{
						return false;
					}
					blnDecimalPointExists = true;
				}
			}

			return true;
		}

		/// <summary>画面の下部グループボックスに選択された銘柄のデータを設定</summary>
		private void ShowStockDetail()
		{	
			//Spreadで現在選択している番号を取得する
			int	row	= mSpread.ActiveRow;

			// 1銘柄も無い場合
			if (row <= 0) return;

			// Leaves mSpread.Row on this row, which the price, combo and radio handlers rely on
			// because they set only Col.
			mSpread.Row = row;
			mSpread.Col = 1;
			this.mMeigaraDispTbx.Text = this.mSpread.Text;
			
			// Assigning the price box below fires mAlartPriceTbx_TextChanged, which re-validates
			// the value and writes it back to column 2 of this same row.
			mSpread.Col = 2;
			//設定単価を初めに表示させる
			mAlartPriceTbx.Text = this.mSpread.Text;

			// Maps the condition code to the combo index; an empty or unknown code, as on a fresh
			// row, selects "not set".
			mSpread.Col = 7;

			//もし選択銘柄にアラートが設定されていれば
			if(this.mSpread.Text == "0")
				this.mAlartInfoCbx.SelectedIndex = 0;		//アラートコンボボックスは以上を表示させる
			else if(this.mSpread.Text == "1")
				this.mAlartInfoCbx.SelectedIndex = 1;		//アラートコンボボックスは以下を表示 
			else if(this.mSpread.Text == "2")
				this.mAlartInfoCbx.SelectedIndex = 2;		//アラートコンボボックスは設定しないを表示
			else
				this.mAlartInfoCbx.SelectedIndex = 2;

			// Each Checked assignment fires a CheckedChanged handler, which calls ChgrdoAlert to
			// rewrite columns 4 and 8 from the radio states. An empty or unknown code checks
			// button 1.
			mSpread.Col = 8;
			if(this.mSpread.Text == "0")
			{
				this.rdoAlert1.Checked = true;
				this.rdoAlert2.Checked = false;
				this.rdoAlert3.Checked = false;
			}
			else if(this.mSpread.Text == "1")
			{
				this.rdoAlert1.Checked = false;
				this.rdoAlert2.Checked = true;
				this.rdoAlert3.Checked = false;
			}
			else if(this.mSpread.Text == "2")
			{
				this.rdoAlert1.Checked = false;
				this.rdoAlert2.Checked = false;
				this.rdoAlert3.Checked = true;
			}
			else
			{
				this.rdoAlert1.Checked = true; 
				this.rdoAlert2.Checked = false;
				this.rdoAlert3.Checked = false;
			}
		}

		/// <summary>選択された行番号でStockDetailの表示を行う</summary>
		private void ShowStockDetail(int nRow)
		{	
			// Unlike the parameterless version, it does not skip rows 0 or below, and when column
			// 7 or 8 holds no known code the combo or radios keep their previous state.
			int	row	= nRow;
			
			// mSpread_LeaveRow passes e.newRow here, so the panel shows the row being moved to.
			mSpread.Row = row;
			mSpread.Col = 1;
			this.mMeigaraDispTbx.Text = this.mSpread.Text;
			
			mSpread.Col = 2;
			//設定単価を初めに表示させる
			mAlartPriceTbx.Text = this.mSpread.Text;

			mSpread.Col = 7;
			if(this.mSpread.Text == "0")
				this.mAlartInfoCbx.SelectedIndex = 0;		//アラートコンボボックスは以上を表示させる
			else if(this.mSpread.Text == "1")
				this.mAlartInfoCbx.SelectedIndex = 1;		//アラートコンボボックスは以下を表示 
			else if(this.mSpread.Text == "2")
				this.mAlartInfoCbx.SelectedIndex = 2;		//アラートコンボボックスは設定しないを表示

			mSpread.Col = 8;
			if(this.mSpread.Text == "0")
			{
				this.rdoAlert1.Checked = true;
				this.rdoAlert2.Checked = false;
				this.rdoAlert3.Checked = false;
			}
			else if(this.mSpread.Text == "1")
			{
				this.rdoAlert1.Checked = false;
				this.rdoAlert2.Checked = true;
				this.rdoAlert3.Checked = false;
			}
			else if(this.mSpread.Text == "2")
			{
				this.rdoAlert1.Checked = false;
				this.rdoAlert2.Checked = false;
				this.rdoAlert3.Checked = true;
			}
		}

		/// <summary>フォーカスは離れる行の行数、新しく移動する行の行数を受け取る</summary>
		/// <param name="sender"> Spread</param>
		/// <param name="e"> </param>
		private void mSpread_LeaveCell(object sender, AxFPSpread._DSpreadEvents_LeaveCellEvent e)
		{
			// Refreshes the panel and buttons for e.row without raising mEnabledCancel, so the
			// handlers this triggers can enable OK.
			ShowStockDetail(e.row);			//画面の下部グループボックスに選択された銘柄のデータを設定

			//クリックされた行のテキストのデータをチェックし行番号によって追加、変更、削除ボタンの処理を変更する
			MeigaraBtnStatus(e.row);

		}

		/// <summary>(アラートコンボボックスの選択値が変わった)</summary>
		/// <param name="sender"> mAlartInfoCbx </param>
		/// <param name="e"> </param>
		private void mAlartInfoCbx_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Entry cancel時にはセルデータの正当性を確認しない
			if (!this.mEnabledCancel)
			{
				this.mOKBtn.Enabled = true;
			}

			//Spread内の銘柄名を確認する
			mSpread.Col = 1;
			// Changes are stored only for a named row; on an empty row the combo selection is not
			// kept in the grid.
			if(this.mSpread.Text != "")									//銘柄が設定されていれば次へ
			{
				// Column 3 gets the item text and column 7 the index, relying on the combo order
				// matching codes "0", "1" and "2".
				mSpread.Col = 3;										//アラート設定の表示
				this.mSpread.Text = this.mAlartInfoCbx.Text;			//コンボボックスの文字列を設定
				mSpread.Col = 7;										//アラート設定の番号
				this.mSpread.Text = this.mAlartInfoCbx.SelectedIndex.ToString();
			}
		}


		#region [アラート設定ラジオボタン]
		/// <summary>
		/// Each radio handler enables OK unless the panel is being refilled, then rewrites columns
		/// 4 and 8 from the current radio states.
		/// </summary>
		private void rdoAlert1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Entry cancel時にはセルデータの正当性を確認しない
			if (!this.mEnabledCancel)
			{
				this.mOKBtn.Enabled = true;
			}
			this.ChgrdoAlert();
		}

		/// <summary>
		/// CheckedChanged fires both for the button being cleared and for the one being checked, so
		/// ChgrdoAlert can run twice per click; it reads the current states each time, so the
		/// result is the same.
		/// </summary>
		private void rdoAlert2_CheckedChanged(object sender, System.EventArgs e)
		{
			// Entry cancel時にはセルデータの正当性を確認しない
			if (!this.mEnabledCancel)
			{
				this.mOKBtn.Enabled = true;
			}
			this.ChgrdoAlert();
		}

		private void rdoAlert3_CheckedChanged(object sender, System.EventArgs e)
		{
			// Entry cancel時にはセルデータの正当性を確認しない
			if (!this.mEnabledCancel)
			{
				this.mOKBtn.Enabled = true;
			}
			this.ChgrdoAlert();
		}

		/// <summary>
		/// Writes to the row mSpread.Row last addressed, and only when that row has a name. If no
		/// radio is checked, neither column changes.
		/// </summary>
		private void ChgrdoAlert()
		{
			mSpread.Col = 1;
			if(this.mSpread.Text != "")									//Spread現在地が銘柄表示スペース以外なら
			{
				mSpread.Col = 4;										//アラート設定入力にされている
				if(this.rdoAlert1.Checked == true)						//アラート設定ラジオボタン１にされていたら表示
					this.mSpread.Text = "表示";
				else if(this.rdoAlert2.Checked == true)					//アラート設定ラジオボタン２にされていれば達成表示
					this.mSpread.Text = "達成表示";
				else if(this.rdoAlert3.Checked == true)					//アラート設定ラジオボタン３にされていれば非表示
					this.mSpread.Text = "非表示";
				

				mSpread.Col = 8;
				if(this.rdoAlert1.Checked == true)						//アラート設定ラジオボタン１にされていたら０
					this.mSpread.Text = "0";
				else if(this.rdoAlert2.Checked == true)					//アラート設定ラジオボタン２にされていれば１
					this.mSpread.Text = "1";
				else if(this.rdoAlert3.Checked == true)					//アラート設定ラジオボタン３にされていれば２
					this.mSpread.Text = "2";
			}
		}
		#endregion


		/// <summary>銘柄の追加</summary>
		private void mMeigaraAddBtn_Click(object sender, System.EventArgs e)
		{
			//銘柄追加処理
			AddStockCode();

			//フォーカスをmAlartPriceTbxに設定する
			this.mAlartPriceTbx.Focus();
		}

		/// <summary>銘柄の削除</summary>
		private void mMeigaraDeleteBtn_Click(object sender, System.EventArgs e)
		{
			// ShowStockDetail and MeigaraBtnStatus at the end run whether the answer is Yes or No.
			DialogResult result = DSystemStatus.Instance.ShowMessage("アラート設定:\n" +
				"アラート設定を削除してよろしいですか？",
				System.Windows.Forms.Application.ProductName,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			
			// On Yes, the list entry at ActiveRow-1 is removed, because grid rows start at 1 and
			// named rows run contiguously from row 1 (row 3 → index 2). The grid row is then
			// deleted and a blank row inserted at MAX_INDEX_NUMBER so the grid keeps its full row
			// count. Remaining list entries keep their old Chart_num; mOKBtn_Click numbers by grid
			// row when saving.
			if(result == DialogResult.Yes)
			{
				// Entry cancel時にはセルデータの正当性を確認しない
				if (!this.mEnabledCancel)
				{
					this.mOKBtn.Enabled = true;
				}
				//リストから銘柄情報を削除する
				this.mChartAlertSetInfoList.RemoveAt(this.mSpread.ActiveRow-1);
				
				this.mSpread.ReDraw = false;

				// Col -1 selects the whole active row for ActionDeleteRow.
				mSpread.Col  = -1;
				mSpread.Row	= mSpread.ActiveRow;

				//行を削除する
				this.mSpread.Action	= FPSpread.ActionConstants.ActionDeleteRow;
				
				//最終行に空行を挿入する
				mSpread.Row = MAX_INDEX_NUMBER;
				this.mSpread.Action	= FPSpread.ActionConstants.ActionInsertRow;

				//設定行が０になったら
				if(mChartAlertSetInfoList.Count <= 0 )
					this.mSpread.Row = 1;			//１行目へ 
				else if(this.mSpread.ActiveRow > this.mChartAlertSetInfoList.Count)
					this.mSpread.Row = this.mChartAlertSetInfoList.Count;
				else
					this.mSpread.Row = this.mSpread.ActiveRow;

				// The active cell goes to row 1 when no alerts remain. If the deleted row was past
				// the new end, it goes to the last named row (deleting row 4 of 4 leaves 3 items,
				// so row 3). Otherwise it stays on the same row number, which now holds the next
				// alert.
				this.mSpread.Action = FPSpread.ActionConstants.ActionActiveCell;
		
				this.mSpread.ReDraw = true;
			}

			this.ShowStockDetail();			//画面の下部グループボックスに選択された銘柄のデータを設定	
			MeigaraBtnStatus(mSpread.ActiveRow);		//追加、削除、変更ボタンの有効、無効を設定		
		}

		/// <summary>銘柄を追加して表示</summary>
		/// <param name="st"></param>
		private void AddStockToSpread(StockCdGet st)
		{
			string	cMonth	= "";
			string	cType	= "";

			// Contract_type "NEAR" and "FAR" map to codes -1 and -2 with their labels; any other
			// type uses the month string as both label and code.
			switch(st.Contract_type)
			{
				case "NEAR":						//期先限月タイプは期近のとき
					cMonth	= "期近つなぎ";
					cType	= "-1";
					break;

				case "FAR":							//先限月タイプは先限のとき
					cMonth	= "先限つなぎ";
					cType	= "-2";
					break;

				default:							//それ以外なら限月区分
					cMonth	= st.Contract_month;
					cType	= st.Contract_month;
					break;
			}
		
			//画面の下部グループボックスに選択された銘柄のデータを設定
			//表示スペースを選択
			mSpread.Row = mSpread.ActiveRow;
			
			//-----銘柄名-----
			mSpread.Col = 1;
			// A month of "0" means no month suffix on the name.
			if(st.Contract_month == "0")
				mSpread.Text = st.Stock_name;
			else
				mSpread.Text = st.Stock_name +" - " + this.ChgContractMonth(cMonth);
			
			//-----設定値-----
			mSpread.Col = 2;
			// Decimal places here are fixed at 2 rather than looked up per stock.
			mSpread.TypeFloatDecimalPlaces = 2;
			mSpread.Text = "0";

			//-----設定-----
			mSpread.Col = 3;
			mSpread.Text = "設定しない";
			
			//-----表示-----
			mSpread.Col = 4;
			mSpread.Text = "表示";
			
			//-----銘柄コード-----
			mSpread.Col = 5;
			mSpread.Text = st.Stock_code;

			//-----限月-----
			mSpread.Col = 6;
			mSpread.Text = cType;			

			//-----設定-----
			mSpread.Col = 7;
			// A new row starts with condition "not set" (2) and display code 0, matching the texts
			// in columns 3 and 4.
			mSpread.Text = "2";				//アラート設定なしを入れる

			//-----表示-----
			mSpread.Col = 8;
			mSpread.Text = "0";				//表示を入れる

			this.ShowStockDetail();
		}

		/// <summary>銘柄を変更するときの処理</summary>
		/// <param name="st"></param>
		private void ChgStockToSpread(StockCdGet st)
		{
			string	cMonth = "";
			string	cType = "";

			// st.Contract_type is the enum name from ChgStockCode, so the NEAR and FAR members'
			// ToString output matches these case labels.
			switch(st.Contract_type)
			{
				case "NEAR":						//期先限月タイプは期近のとき
					cMonth	= "期近つなぎ";
					cType	= "-1";
					break;

				case "FAR":							//先限月タイプは先限のとき
					cMonth	= "先限つなぎ";
					cType	= "-2";
					break;

				default:							//それ以外なら限月区分
					cMonth	= st.Contract_month;
					cType	= st.Contract_month;
					break;
			}

			
			//画面の下部グループボックスに選択された銘柄のデータを設定
			//表示スペースを選択
			mSpread.Row = mSpread.ActiveRow;
		
			//-----銘柄名-----
			mSpread.Col = 1;
			if(st.Contract_month == "0")
				mSpread.Text = st.Stock_name;
			else	
				mSpread.Text = st.Stock_name +" - " + this.ChgContractMonth(cMonth);							//表示スペースに渡された銘柄の名称を表示
			
			//-----設定値-----
			mSpread.Col = 7;
			// A changed stock has its condition reset to "not set" and its display code to 0,
			// because its price is reset to 0 below.
			mSpread.Text = "2";				//アラート設定なしを入れる

			mSpread.Col = 8;
			mSpread.Text = "0";				//表示を入れる

			mSpread.Col = 2;
			// Decimal places for the new stock are set before the price text so the cell uses
			// them.
			mSpread.TypeFloatDecimalPlaces = this.GetDecimals(st.Stock_code);
			mSpread.Text = "0";			
			
			//-----設定-----
			mSpread.Col = 3;
			mSpread.Text = "設定しない";			
			
			//-----表示-----
			mSpread.Col = 4;
			mSpread.Text = "表示";
			
			
			//-----銘柄コード-----
			mSpread.Col = 5;
			mSpread.Text = st.Stock_code;
			
			//-----限月-----
			mSpread.Col = 6;
			mSpread.Text = cType;
			
			// Refreshes the panel from the rewritten row without mEnabledCancel, so the handlers
			// it fires may enable OK.
			this.ShowStockDetail();
		}

		/// <summary>銘柄を変更するときの処理</summary>
		/// <param name="st"></param>
		private void ChgStockToSpread_fx(StockCdGet st)
		{
			// cMonth stays empty, so column 6 is cleared and mOKBtn_Click reads the month as 0;
			// columns 7 and 8 are left as they were.
			string	cMonth = "";
			
			//画面の下部グループボックスに選択された銘柄のデータを設定
			//表示スペースを選択
			mSpread.Row = mSpread.ActiveRow;
		
			//-----銘柄名-----
			mSpread.Col = 1;
			mSpread.Text = st.Stock_name;							//表示スペースに渡された銘柄の名称を表示
			
			//-----設定値-----
			mSpread.Col = 2;
			mSpread.TypeFloatDecimalPlaces = this.GetDecimals(st.Stock_code);
			mSpread.Text = "0";
			
			//-----設定-----
			mSpread.Col = 3;
			mSpread.Text = "設定しない";			
			
			//-----表示-----
			mSpread.Col = 4;
			mSpread.Text = "表示";
			
			
			//-----銘柄コード-----
			mSpread.Col = 5;
			mSpread.Text = st.Stock_code;
			
			//-----限月-----
			mSpread.Col = 6;
			mSpread.Text = cMonth;			

			this.ShowStockDetail();
		}

		/// <summary>銘柄の変更</summary>
		private void mMeigaraChangeBtn_Click(object sender, System.EventArgs e)
		{
			//銘柄を変更するときの処理
			ChgStockCode();
			//フォーカスをmAlartPriceTbxに設定する
			this.mAlartPriceTbx.Focus();
			
		}

		/// <summary>追加、削除、変更ボタンの有効、無効を設定</summary>
		/// <param name="row"> 行番号 </param>
		private void MeigaraBtnStatus(int row)
		{
			// Leaves mSpread.Row at row and Col at 1, which later handlers that set only Col rely
			// on.
			mSpread.Row = row;
			mSpread.Col = 1;

			//追加できる状態か判定する
			if(mChartAlertSetInfoList.Count >= MAX_INDEX_NUMBER)			//もし行数が10（最大行数）に達していたら
			{
				// At the limit only adding is turned off, and the other controls stay enabled
				// whatever the row holds.
				this.mMeigaraAddBtn.Enabled		= false;				//銘柄追加は受け付けられなくなる
				this.mMeigaraChangeBtn.Enabled	= true;					//銘柄変更は有効に
				this.mMeigaraDeleteBtn.Enabled	= true;					//銘柄削除は有効に
				this.mAlartPriceTbx.Enabled		= true;					//アラート価格入力部分は常に入力できる
				this.mMeigaraChoiceGrp.Enabled	= true;
				this.mAlertGrp.Enabled			= true;
			}
			else
			{
				// Below the limit, adding is on and the rest depends on whether the row has a
				// name.
				this.mMeigaraAddBtn.Enabled		= true;

				//追加行か選択行である
				if(mSpread.Text == "")			//銘柄が表示されていない行なら
				{
					// A row without a name (the first free slot, or any row when none exist)
					// disables editing, so the handlers have no named row to write to.
					this.mMeigaraChangeBtn.Enabled	= false;			//変更、削除、入力を受けられなくする
					this.mMeigaraDeleteBtn.Enabled	= false;
					this.mMeigaraChoiceGrp.Enabled	= false;
					this.mAlertGrp.Enabled			= false;
				}
				else
				{
					this.mMeigaraChangeBtn.Enabled	= true;
					this.mMeigaraDeleteBtn.Enabled	= true;
					this.mMeigaraChoiceGrp.Enabled	= true;
					this.mAlertGrp.Enabled			= true;
				}
			}

		}

		/// <summary>(アラート設定画面：キャンセルボタン）をマウスで押した</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mCancleBtn_Click(object sender, System.EventArgs e){Close();}			//ウィンドウを閉じる

		/// <summary>OK ボタンを押した</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mOKBtn_Click(object sender, System.EventArgs e)
		{
			ArrayList alertInfoArray	= new ArrayList();
			AlertSet alertInfo;

			//銘柄情報配列の作成

			//Max行数分
			int RowNum = MAX_INDEX_NUMBER;

			// Scans all MAX_INDEX_NUMBER rows and keeps those with a name, numbering each by its
			// grid row, so saved chart_alert_num values follow grid order.
			for(int rowIndex = 1; rowIndex <= RowNum; rowIndex ++)
			{
				//設定行を表示
				mSpread.Row = rowIndex;

				//銘柄名の取得
				mSpread.Col = 1;
				if(mSpread.Text != "")
				{
					//設定値の取得
					mSpread.Col = 2;
					if(mSpread.Text == "") 
						alertInfo.Alert_price  = 0;
					else
						alertInfo.Alert_price  = Convert.ToDouble(mSpread.Text);		//設定単価をAlertInfo.Alert_priceに代入

					//銘柄コードの取得
					mSpread.Col = 5;
					if(mSpread.Text == "")
						alertInfo.Stock_code = "";
					else
						alertInfo.Stock_code = mSpread.Text;

					//期限の取得
					mSpread.Col = 6;
					// An empty month, as left by ChgStockToSpread_fx, saves as 0.
					if(mSpread.Text == "")
						alertInfo.Contract_month  = 0;
					else
						alertInfo.Contract_month  = Convert.ToInt32(mSpread.Text);

					//アラート設定の取得
					mSpread.Col = 7;
					if(mSpread.Text == "")
						alertInfo.Alert_type  = "";
					else
						alertInfo.Alert_type  = mSpread.Text;

					//アラート表示の取得
					mSpread.Col = 8;
					if(mSpread.Text == "")
						alertInfo.Alert_display  = "";
					else
						alertInfo.Alert_display  = mSpread.Text;

					//追加
					alertInfo.Chart_num = rowIndex;

					// The name is not part of the saved record; GetChartAlertEntry reads it back
					// from STOCK_M.
					alertInfo.Stock_name  = "";
					alertInfoArray.Add(alertInfo);
				}
			}

			DialogResult result = DSystemStatus.Instance.ShowMessage("アラート設定:\nアラート設定を登録してよろしいですか？",
				System.Windows.Forms.Application.ProductName,MessageBoxButtons.YesNo,MessageBoxIcon.Question);

			if(result == DialogResult.Yes)
			{
				// Delete-all and every insert share one transaction, so the table is replaced as a
				// whole when Commit runs.
				using(DDataBaseExecutor executor = new DDataBaseExecutor(DSystemStatus.Instance.ADOConnectUserMDB()))
				{
					executor.BeginTransaction();
					
					//----全件削除----
					string command	= "Delete From CHART_ALERT_ENTRY";
					executor.Execute(command);

					//----1件づつ挿入----
					foreach(AlertSet chart_alert in alertInfoArray)
					{
						command	= "";
						command	+= "Insert into CHART_ALERT_ENTRY(";
						command	+="chart_alert_num, "; 		//チャートアラート番号
						command	+="stock_code, ";			//銘柄コード
						command	+="contract_month, "; 		//期限	
						command	+="alert_type, ";			//アラートタイプ
						command	+="alert_price, ";			//アラート価格
						command	+="alert_display ";			//アラート表示
						command	+=") Values(";				
						// Values are built into the SQL text: string fields have single quotes
						// doubled, and numbers are appended through their default string
						// conversion.
						command	+= chart_alert.Chart_num + ", ";
						command	+="'"+chart_alert.Stock_code.Replace("'", "''")+"', ";
						command	+= chart_alert.Contract_month +", ";
						command	+="'"+chart_alert.Alert_type.Replace("'", "''")+"', ";
						command	+= chart_alert.Alert_price +", ";
						command	+="'"+chart_alert.Alert_display.Replace("'", "''")+"' ";
						command	+=")";
					
						executor.Execute(command);
					}
					executor.Commit();
					this.Close();
				}
			}
			else
			{
				// None keeps the dialog open when the user answers No.
				this.DialogResult = DialogResult.None;
				// Returning here also skips the chart notification below.
				return;
			}

			//表示中のチャートにアラート変更を通知する
			DViewContainer container = DViewContainer.Instance;
			 
			// After a committed save, every open DPfChartNormalView gets AlertChange; other view
			// types are skipped.
			foreach(DView view in container)
			{
				if(view is DPfChartNormalView )
					((DPfChartNormalView)view).AlertChange();
			}
		}

		/// <summary>(Spread) Spread初期化</summary>
		private void SpreadClear()
		{	
			// With BlockMode on, Col/Col2 and Row/Row2 select columns 1–8 over rows 1 to
			// MAX_INDEX_NUMBER for the clear.
			mSpread.BlockMode	= true;							//ブロック選択開始
			mSpread.Col			= 1;							//選択セル：このコードから
			mSpread.Col2		= 8;							//同上：このコードまで
			mSpread.Row			= 1;							//選択行：この行から
			mSpread.Row2		= MAX_INDEX_NUMBER;				//同上：この行まで
			mSpread.Action		= FPSpread.ActionConstants.ActionClear;		//クリアを行う
			// Hides the stock code column so the code stays in the grid for later reads without
			// being shown.
			mSpread.Col			= 5;							//銘柄コードまで
			mSpread.ColHidden	= true;							//銘柄コードを隠す
			mSpread.BlockMode	= false;						//選択解除
			mSpread.AutoClipboard	= false;					//被選択部分をクリップボード自動コピーOFF
			mSpread.AutoSize	= false;						//コラム幅可変	OFF
			
		}

		/// <summary>SPREADのKeydownイベント</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mSpread_KeyDownEvent(object sender, AxFPSpread._DSpreadEvents_KeyDownEvent e)
		{
			// Unlike the click handler, this refresh runs without mEnabledCancel, so the handlers
			// it triggers enable OK.
			this.mMeigaraAddBtn.Focus();			//フォーカスを銘柄追加ボタンにする
			this.mSpread.Focus();					//フォーカスをスプレッドに返却 

			//画面の下部グループボックスに選択された銘柄のデータを設定	
			this.ShowStockDetail();
			//追加、削除、変更ボタンの有効、無効を設定		
			MeigaraBtnStatus(mSpread.ActiveRow);
		}
		/// <summary>限月を表示用の文字列に変換する</summary>
		/// <param name="c_month"></param>
		/// <returns></returns>
		private string ChgContractMonth(string c_month)
		{
			string ret = ""; 
			// Six-character codes drop the first two characters and put '/' between the next two
			// pairs, e.g. "123456" → "34/56". Other strings, such as the rolling labels, are
			// returned unchanged; c_month must not be null.
			if(c_month.Length == 6)
			{
				ret = c_month[2].ToString() + c_month[3].ToString() + "/" + c_month[4].ToString() + c_month[5].ToString();
				return ret;
			}
			else
				return c_month;
		}

		/// <summary>Spreadのダブルクリック</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mSpread_DblClick(object sender, AxFPSpread._DSpreadEvents_DblClickEvent e)
		{
			// An empty row opens the stock search to add an alert; a named row opens it to change
			// that row's stock.
			mSpread.Row = mSpread.ActiveRow;
			mSpread.Col = 1;

			//追加行は銘柄追加、それ以外の行は銘柄変更のイベントを行う
			if(mSpread.Text == "")			//もし追加行の表示スペースに何も表示されていない場合は
				AddStockCode();				//銘柄追加処理
			else							//それ以外の行は
				ChgStockCode();				//銘柄変更処理
		}

		/// <summary>銘柄を追加</summary>
		private void AddStockCode()
		{
			//銘柄コード検索画面用のハンドル変数
			DPfCStockListMenu st_menu;

			//銘柄コード検索画面作成
			st_menu = new DPfCStockListMenu((DPfChartFormStatus)null);

			//期間の選択は表示しない
			st_menu.DisplayPriod = false;

			//銘柄検索ウィンドウのShow
			st_menu.ShowDialog();

			//選択が確定されたら
			if(st_menu.DialogResult == DialogResult.OK)
			{
				// Entry cancel時にはセルデータの正当性を確認しない
				if (!this.mEnabledCancel)
				{
					this.mOKBtn.Enabled = true;
				}
				//限月区分の取得
				if(st_menu.ContractMonth != "")
				{
					AlertSet st = new AlertSet();			//アラート情報構造体
					// The next row number is Count + 1, which is the first empty grid row because
					// named rows are contiguous from row 1 and the list tracks them.
					st.Chart_num	= mChartAlertSetInfoList.Count + 1;			//行数
					st.Stock_code	= st_menu.StockCode;		//銘柄コード
					st.Stock_name	= st_menu.StockName;		//銘柄名称
					// A contract type other than the three cases leaves Contract_month at 0 from
					// the struct's default.
					switch(st_menu.ContractType)
					{
						case DConstChartParameter.CONTRACT_TYPE.NEAR:
							st.Contract_month = -1;				//期近つなぎの判定は-1
							break;

						case DConstChartParameter.CONTRACT_TYPE.FAR:
							st.Contract_month = -2;				//先限つなぎの判定は-2
							break;

						case DConstChartParameter.CONTRACT_TYPE.DESIGNATE:
							if(st_menu.ContractMonth == "") st.Contract_month = 0;
							else st.Contract_month = Convert.ToInt32(st_menu.ContractMonth);
							break;
					}
				
					// New alerts start with condition "not set", display code 0 and price 0.
					st.Alert_type = "2";							//アラート設定は常に「設定しない」を代入
					st.Alert_display = "0";
					st.Alert_price = 0;
						
					//検索画面から取得した１銘柄の情報をリストに登録する
					this.mChartAlertSetInfoList.Add(st);

					this.mSpread.ReDraw = false;				
				
					// A one-element list makes SetSpread write only the new row.
					ArrayList	array = new ArrayList();
					array.Add(st);

					//Spreadにデータを設定する
					SetSpread(array);
					//行のアクティブ化
					this.mSpread.Row = this.mChartAlertSetInfoList.Count;
					// Making the new row active lets ShowStockDetail below fill the panel from it.
					this.mSpread.Col = 1;
					this.mSpread.Action = FPSpread.ActionConstants.ActionActiveCell;
					
					this.mSpread.ReDraw = true;
				}
			}

			
			this.ShowStockDetail();			//画面の下部グループボックスに選択された銘柄のデータを設定	
			MeigaraBtnStatus(this.mSpread.ActiveRow);	//追加、削除、変更ボタンの有効、無効を設定	
		}

		/// <summary>銘柄を変更する処理</summary>
		private void ChgStockCode()
		{
			string cMonth;
			DConstChartParameter.CONTRACT_TYPE cType;
			StockCdGet st;
			DPfCStockListMenu st_menu;

			// The current stock code and month code are read from hidden columns 5 and 6 of the
			// active row to preset the search dialog.
			mSpread.Row = mSpread.ActiveRow;
			mSpread.Col = 5;
			string stcode	= mSpread.Text;
			mSpread.Col = 6;
			cMonth = mSpread.Text;
			// Maps the stored month code back to a contract type: -1 and -2 are the rolling types,
			// and anything else is a designated month.
			switch(cMonth)
			{
				case "-1":
					cType = DConstChartParameter.CONTRACT_TYPE.NEAR;
					break;
				case "-2":
					cType = DConstChartParameter.CONTRACT_TYPE.FAR;
					break;
				default:
					cType = DConstChartParameter.CONTRACT_TYPE.DESIGNATE;
					break;
			}
			//銘柄コード検索画面作成
			st_menu = new DPfCStockListMenu(stcode, cMonth, cType);

			//銘柄検索ウィンドウのShow
			st_menu.ShowDialog();

			//選択が確定されたら
			if(st_menu.DialogResult == DialogResult.OK)
			{
				// Entry cancel時にはセルデータの正当性を確認しない
				if (!this.mEnabledCancel)
				{
					this.mOKBtn.Enabled = true;
				}
				// An empty month ends here without changes, though OK may already have been
				// enabled above.
				if(st_menu.ContractMonth == "") return;

				//銘柄・限月に変更がなければ処理終了
				if(st_menu.StockCode == stcode && st_menu.ContractType == cType)
				{
					// When the stock and type are unchanged, a rolling type needs no update, and a
					// designated month needs one only if the month differs.
					if(cType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE && st_menu.ContractMonth == cMonth) return;
					else if(cType != DConstChartParameter.CONTRACT_TYPE.DESIGNATE) return;
				}

				st.Stock_code = st_menu.StockCode;
				st.Stock_name = st_menu.StockName;
				if(st_menu.ContractMonth == "") st.Contract_month = "0";
				else st.Contract_month = st_menu.ContractMonth;
				// Stored as the enum name, which ChgStockToSpread compares with "NEAR" and "FAR".
				st.Contract_type = st_menu.ContractType.ToString();

				//銘柄コードを変更するときの処理
				this.ChgStockToSpread(st);	
			}
		}

		/// <summary>アクティブな行が変わった</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mSpread_LeaveRow(object sender, AxFPSpread._DSpreadEvents_LeaveRowEvent e)
		{
			// Guards the refresh for e.newRow so the handlers it triggers do not enable OK.
			this.mEnabledCancel = true;
			this.ShowStockDetail(e.newRow);			//銘柄情報表示処理

			//クリックされた行のテキストのデータをチェックし行番号によって追加、変更、削除ボタンの処理を変更する
			MeigaraBtnStatus(e.newRow);
			this.mEnabledCancel = false;
		}

		#endregion

		#region [表示桁数を取得する]
		/// <summary>コードに対する小数点桁数を返す</summary>
		/// <param name="stockCode"> コード</param>
		/// <returns>対応する小数点桁数</returns>
		private	short	GetDecimals(string stockCode)	
		{
			// Linear search through mDecimalsList by stock code.
			foreach(StockDecimals	targetStock	in this.mDecimalsList)
			{
				if (targetStock.StockCode == stockCode)
				{
					// A stock whose places_of_decimals was NULL has a null string here, which
					// Convert.ToInt16 turns into 0.
					return	Convert.ToInt16(targetStock.PlacesOfDecimals);
				}
			}
			// An unknown code gives 0 places, which the price check treats as integers only.
			return 0;
		}

		/// <summary>すべての銘柄の表示桁数を取得し配列で返す</summary>
		/// <returns>指定銘柄の対応小数点桁数情報を格納するArrayList</returns>
		private	ArrayList	GetDecimalsList()
		{			
			ArrayList			resultList	= new ArrayList();
			try
			{
				//ADO用変数
				OleDbConnection	conn = DSystemStatus.Instance.ADOConnectUserMDB();

				// Without a connection the list is empty, so every GetDecimals lookup gives 0.
				if (conn == null)
				{
					return	resultList;
				}

				OleDbCommand	cmd = conn.CreateCommand();			//ADO用コマンド
				cmd.CommandText = "SELECT stock_code, places_of_decimals FROM STOCK_M " +
					"WHERE (STOCK_M.delete_time Is null) ORDER BY STOCK_M.disp_order; "; 
				OleDbDataReader	dr	= cmd.ExecuteReader();
				StockDecimals	targetDecimals;
				
				while(dr.Read())
				{
					// Rows with a null stock code are skipped, since GetDecimals matches on the
					// code.
					if (dr.IsDBNull(0))
					{
						continue;
					}

					targetDecimals = new StockDecimals();
					if (!dr.IsDBNull(0))
					{
						targetDecimals.StockCode		= dr.GetString(0);
					}

					if (!dr.IsDBNull(1))
					{
						// Kept as a string and converted back to a short by GetDecimals.
						targetDecimals.PlacesOfDecimals	= dr.GetInt32(1).ToString();
					}

					resultList.Add(targetDecimals);
				}

				dr.Close();									//レコードセットのクローズ
				conn.Close();								// 接続のクローズ

				return	resultList;
			}
			catch
			{
				// Any exception returns the entries read so far instead of reaching the caller.
				return	resultList;
			}
		}
		#endregion

		#region [Stringの文字列表示桁数のフォーマット]
		/// <summary>指定された値の FORMATをSpreadの値のDecimalに合わせる</summary>
		/// <param name="price">対象値</param>
		/// <param name="decimals">小数点部分の桁数</param>
		/// <returns>対応する文字書式</returns>
		private	string	FormatDecimals(string price, int decimals)
		{
			// Decimal counts 0 to 7 choose the matching F specifier; any other count uses F2.
			switch (decimals)
			{
				case 0:
					return	string.Format("{0:F0}", price);
				case 1:
					return	string.Format("{0:F1}", price);
				case 2:
					return	string.Format("{0:F2}", price);
				case 3:
					return	string.Format("{0:F3}", price);
				case 4:
					return	string.Format("{0:F4}", price);
				case 5:
					return	string.Format("{0:F5}", price);
				case 6:
					return	string.Format("{0:F6}", price);
				case 7:
					return	string.Format("{0:F7}", price);
				default:
					return	string.Format("{0:F2}", price);
			}
		}
		#endregion
	}
}
