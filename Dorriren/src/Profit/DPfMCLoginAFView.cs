/*
 * Shows a small fixed dialog with a wait message while the after-login master check runs, and
 * builds the single request that check sends. CreateRequestContext reads the stored renewal times
 * from the user database, adds the per-group stock column or placeholder when needed, and appends
 * the request to the array. CreateModel and SetUpModel then attach a model to that request and
 * subscribe to it. UpdateEnd closes the dialog with OK once that model reports completion, and an
 * OleDbException ends the system through DSystemStatus and sets Cancel.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfMCLoginAFView の概要の説明です。
	/// </summary>
	public class DPfMCLoginAFView : DMCLoginView
	{
		private Label lbl1;
		private Label lbl2;

		public DPfMCLoginAFView(DFormStatus fstatus)
			: base(fstatus)
		{
			// 外観
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Size = Size;
			Location = Location;
			BackColor = Color.White;
			StartPosition = FormStartPosition.CenterScreen;
			ControlBox = false;
			ShowInTaskbar = false;
			// The wait cursor follows visibility, so it shows only while the dialog is on screen.
			VisibleChanged += new EventHandler(Form_VisibleChanged);

			lbl1 = new Label();
			lbl1.Text = "マスタデータを更新中です";
			lbl1.AutoSize = true;
			lbl1.Font = new Font(Font.FontFamily, 11);
			lbl1.Location = new Point(25, 30);
			lbl2 = new Label();
			lbl2.Text += "しばらくお待ち下さい･･･";
			lbl2.AutoSize = true;
			lbl2.Font = new Font(Font.FontFamily, 11);
			lbl2.Location = new Point(25, 50);
			Controls.Add(lbl1);
			Controls.Add(lbl2);
		}

		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			DPfMCLoginAFRequestContext menteCheckLoginAFReq = new DPfMCLoginAFRequestContext();
			// nillTime is the placeholder stock time used both in the request and in the database
			// when no real stock time exists.
			DateTime nillTime = new DateTime(1900, 1, 1, 0, 0, 0);

			// ワンショットReq
			menteCheckLoginAFReq.OneShotFlg = true;


			 // (1)【T-TG-0604】まず、銘柄更新時刻を抜き出す。
			try
			{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = conn.CreateCommand();

					// +++ 銘柄更新時刻を取得するSQLを作成 +++
					string strSql = "Select ";
					// The stock time comes from a scalar subquery on the current group's
					// GROUP_MAINTENANCE row, and the other eight times come from
					// AFTER_MAINTENANCE; only the first row returned is used.
					strSql += "(Select stock_update_time ";
					strSql += "From GROUP_MAINTENANCE ";
					// EscapeSql doubles single quotes so the group ID stays inside one SQL
					// literal.
					strSql += "Where group_id = '" + EscapeSql(DSystemStatus.Instance.GroupID) + "') As stock_update_time, ";
					strSql += "snap_shot_update_time, ";
					strSql += "contract_update_time, ";
					strSql += "news_code_update_time, ";
					strSql += "calendar_update_time, ";
					strSql += "exec_cond_update_time, ";
					strSql += "news_genre_update_time, ";
					strSql += "news_group_update_time, ";
					strSql += "news_stock_update_time ";
					strSql += "From AFTER_MAINTENANCE ";

					cmd.CommandText = strSql;

					// Becomes true when the stored stock time is NULL or when the stock column has
					// to be added; either case writes nillTime back to the group row below.
					bool stockUpdateTimeFlg = false;


					using (OleDbDataReader setAFMaintenanceReader = cmd.ExecuteReader())
					{
						// With no row in AFTER_MAINTENANCE nothing is assigned, every time keeps
						// its default, and the flag stays false.
						if (setAFMaintenanceReader.Read())
						{
							if (setAFMaintenanceReader.IsDBNull(0))
							{
								// NULLの場合は1900年をセットしてリクエストを飛ばす
								menteCheckLoginAFReq.MeiMRenewTime = nillTime;
								stockUpdateTimeFlg = true;
							}
							else
							{
								menteCheckLoginAFReq.MeiMRenewTime = setAFMaintenanceReader.GetDateTime(0);
							}
							// A NULL in any of these eight columns leaves that time at
							// default(DateTime), not at nillTime.
							if (!setAFMaintenanceReader.IsDBNull(1)) menteCheckLoginAFReq.SnpMRenewTime = setAFMaintenanceReader.GetDateTime(1);
							if (!setAFMaintenanceReader.IsDBNull(2)) menteCheckLoginAFReq.GenMRenewTime = setAFMaintenanceReader.GetDateTime(2);
							if (!setAFMaintenanceReader.IsDBNull(3)) menteCheckLoginAFReq.NewsCdMRenewTime = setAFMaintenanceReader.GetDateTime(3);
							if (!setAFMaintenanceReader.IsDBNull(4)) menteCheckLoginAFReq.CalenderMRenewTime = setAFMaintenanceReader.GetDateTime(4);
							if (!setAFMaintenanceReader.IsDBNull(5)) menteCheckLoginAFReq.ExecMRenewTime = setAFMaintenanceReader.GetDateTime(5);
							if (!setAFMaintenanceReader.IsDBNull(6)) menteCheckLoginAFReq.NewsGenreMRenewTime = setAFMaintenanceReader.GetDateTime(6);
							if (!setAFMaintenanceReader.IsDBNull(7)) menteCheckLoginAFReq.NewsGroupMRenewTime = setAFMaintenanceReader.GetDateTime(7);
							if (!setAFMaintenanceReader.IsDBNull(8)) menteCheckLoginAFReq.NewsStockMRenewTime = setAFMaintenanceReader.GetDateTime(8);
						}
						setAFMaintenanceReader.Close();
					}
					conn.Close();

					// Runs after the reader and the connection are closed; a failed column check
					// adds the column and forces the placeholder.
					if(!Chk_stockupdatetime())
					{
						Add_stockupdatetime();
						stockUpdateTimeFlg = true;
					}
					
					if (stockUpdateTimeFlg)
					{
						// FXではログイン前に問い合わせてないので、GroupIDが未定義。データがない場合はNULLのままreqに埋め込まれる。
						// よってこの先GroupIDを参照すると例外が発生するのでif文での制限が必要。
						using (DDataBaseExecutor db = new DDataBaseExecutor(DSystemStatus.Instance.ADOConnectUserMDB()))
						{
							// Stores nillTime, turned into text by the default DateTime string
							// conversion, in the current group's row, and puts the same value into
							// the request.
							strSql = "update GROUP_MAINTENANCE set ";
							strSql += "stock_update_time = '" + nillTime + "'";
							strSql += "Where group_id = ";
							strSql += "'" + EscapeSql(DSystemStatus.Instance.GroupID) + "'";
							db.Execute(strSql);
							menteCheckLoginAFReq.MeiMRenewTime = nillTime;
						}
					}
				}
			}
			catch (OleDbException ex)
			{
				// Only OleDbException is caught. The request is still appended afterwards and
				// carries whatever times were read before the failure.
				DSystemStatus.Instance.ErrorExitSystem(ex);
				DialogResult = DialogResult.Cancel;
			}

			requestContextArray.Add(menteCheckLoginAFReq);
		}

		protected override DModel CreateModel(DRequestContext req)
		{
			// Any other request type gets null, so only this dialog's request gets a model.
			if (req is DPfMCLoginAFRequestContext)
				return new DPfMCLoginAFModel(req);
			else
				return null;
		}

		protected override void SetUpModel(DModel model)
		{
			if (model is DPfMCLoginAFModel)
				((DPfMCLoginAFModel)model).Requested += new RequestedEventHandler(Requested);
		}

		protected override void UnSetUpModel(DModel model)
		{
			// A new delegate for the same target and method compares equal to the one added in
			// SetUpModel, so this removes that subscription.
			if(model is DPfMCLoginAFModel)
				((DPfMCLoginAFModel)model).Requested -= new RequestedEventHandler(Requested);
		}

		public override void UpdateEnd(DModel model)
		{
			// Only completion of the after-login model closes the dialog with OK; other models are
			// ignored.
			if (model is DPfMCLoginAFModel) {
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void Form_VisibleChanged(object sender, System.EventArgs e)
		{
			if (Visible)
				Cursor = Cursors.WaitCursor;
			else
				Cursor = Cursors.Default;
		}

		/// <summary>
		/// Tries to add stock_update_time as a date column to GROUP_MAINTENANCE. Every exception is
		/// swallowed, so the caller cannot tell whether the column was added.
		/// </summary>
		private void Add_stockupdatetime()
		{
			//Windowsアカウント変更後ログインしたとき
			//他社のFXがカラムを作成していない場合は作成する
			try
			{
				using (DDataBaseExecutor db = new DDataBaseExecutor(DSystemStatus.Instance.ADOConnectUserMDB()))
				{
					string strsqll = "alter table GROUP_MAINTENANCE add stock_update_time date";
						db.Execute(strsqll);
						db.Close();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns true when GROUP_MAINTENANCE has no rows or when its third column (index 2) is
		/// named stock_update_time. It returns false when that column has another name or when any
		/// exception occurs. Because the check is by position, the result depends on the table's
		/// column order.
		/// </summary>
		private bool Chk_stockupdatetime()
		{
			//Windowsアカウント変更後ログインしたとき
			//他社のFXがカラムを作成していない場合はfalseを返す
			try{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = conn.CreateCommand();
					string strSql = "Select *";
					strSql += "From GROUP_MAINTENANCE ";
					cmd.CommandText = strSql; 
					using (OleDbDataReader dr = cmd.ExecuteReader())
					{
						if (dr.Read())
						{
							if(dr.GetName(2) == "stock_update_time")
								return true;
							else
								return false;
						}
						dr.Close();
						return true;
					}
				}
			}catch{
				return false;
			}
		}

		private static string EscapeSql(string value)
		{
			// Doubles each single quote, so it's becomes it''s; null gives an empty string.
			return value == null ? "" : value.Replace("'", "''");
		}
	}
}
