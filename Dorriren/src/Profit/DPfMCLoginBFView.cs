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
	/// DPfMCLoginBFView の概要の説明です。
	/// </summary>
	public class DPfMCLoginBFView : DMCLoginView
	{
		private Label lbl1;
		private Label lbl2;

		public DPfMCLoginBFView(DFormStatus fstatus)
			: base(fstatus)
		{
			// 外観
			FormBorderStyle = FormBorderStyle.FixedSingle;
			BackColor = Color.White;
			StartPosition = FormStartPosition.CenterScreen;
			ControlBox = false;
			ShowInTaskbar = false;
			// The wait cursor shows only while the form is visible.
			VisibleChanged += new EventHandler(Form_VisibleChanged);

			lbl1 = new Label();
			lbl1.Text = "マスタデータを確認中です";
			lbl1.AutoSize = true;
			lbl1.Font = new Font(Font.FontFamily, 11);
			lbl1.Location = new Point(25, 30);
			lbl2 = new Label();
			lbl2.Text = "しばらくお待ち下さい･･･";
			lbl2.AutoSize = true;
			lbl2.Font = new Font(Font.FontFamily, 11);
			lbl2.Location = new Point(25, 50);
			Controls.Add(lbl1);
			Controls.Add(lbl2);
		}

		/// <summary>
		/// Reads the stored update times of the pre-login masters from BEFORE_MAINTENANCE and puts
		/// them into one one-shot request. Times that are not stored stay at their default, so the
		/// server sends that master again.
		/// </summary>
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			DPfMCLoginBFRequestContext menteCheckLoginBFReq = new DPfMCLoginBFRequestContext();

			// ワンショットReq
			menteCheckLoginBFReq.OneShotFlg = true;

			try
			{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = conn.CreateCommand();

					// ログイン前はグループIDが未定義なので、BEFORE_MAINTENANCEの時刻を使う
					string strSql = "Select ";
					strSql += "menu_update_time, ";
					strSql += "url_update_time, ";
					strSql += "ip_update_time, ";
					strSql += "msg_update_time, ";
					strSql += "consumption_tax_update_time ";
					strSql += "From BEFORE_MAINTENANCE";
					cmd.CommandText = strSql;

					using (OleDbDataReader setBFMaintenanceReader = cmd.ExecuteReader())
					{
						if (setBFMaintenanceReader.Read())
						{
							if (!setBFMaintenanceReader.IsDBNull(0)) menteCheckLoginBFReq.MenuRenewTime = setBFMaintenanceReader.GetDateTime(0);
							if (!setBFMaintenanceReader.IsDBNull(1)) menteCheckLoginBFReq.UrlMRenewTime = setBFMaintenanceReader.GetDateTime(1);
							if (!setBFMaintenanceReader.IsDBNull(2)) menteCheckLoginBFReq.IpMRenewTime = setBFMaintenanceReader.GetDateTime(2);
							if (!setBFMaintenanceReader.IsDBNull(3)) menteCheckLoginBFReq.MsgMRenewTime = setBFMaintenanceReader.GetDateTime(3);
							if (!setBFMaintenanceReader.IsDBNull(4)) menteCheckLoginBFReq.TaxMRenewTime = setBFMaintenanceReader.GetDateTime(4);
						}
						setBFMaintenanceReader.Close();
					}
					conn.Close();
				}
			}
			catch (OleDbException ex)
			{
				DSystemStatus.Instance.ErrorExitSystem(ex);
				DialogResult = DialogResult.Cancel;
			}

			requestContextArray.Add(menteCheckLoginBFReq);
		}

		protected override DModel CreateModel(DRequestContext req)
		{
			if (req is DPfMCLoginBFRequestContext)
				return new DPfMCLoginBFModel(req);
			else
				return null;
		}

		protected override void SetUpModel(DModel model)
		{
			if (model is DPfMCLoginBFModel)
				((DPfMCLoginBFModel)model).Requested += new RequestedEventHandler(Requested);
		}

		protected override void UnSetUpModel(DModel model)
		{
			if (model is DPfMCLoginBFModel)
				((DPfMCLoginBFModel)model).Requested -= new RequestedEventHandler(Requested);
		}

		/// <summary>
		/// Only the answer to this model closes the wait window with OK.
		/// </summary>
		public override void UpdateEnd(DModel model)
		{
			if (model is DPfMCLoginBFModel) {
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
	}
}
