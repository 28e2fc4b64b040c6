/*
 * Supplies the title for a list view by reading group_detail_name from SNAP_SHOT_M for the form's
 * search code. Each call opens its own user-database connection. If no value is found, the title
 * is an empty string.
 */
namespace Dorriren.Profit
{
	using System.Data.OleDb;
	using Dorriren.Core;

	/// <summary>
	///     スナップショットシエミュレーション結果一覧ビュークラス
	/// </summary>
	public class DPfSSPfxListView : DPfSSPfxSpreadView
	{
		/// <summary>
		///     [表計算]一覧ビュークラスの配摂回数一覧のインスタンスを初期化する。
		/// </summary>
		public DPfSSPfxListView(DFormStatus fstatus) : base(fstatus)
		{
		}

		/// <summary>
		///     タイトルを取得する [表計算]一覧ビュー配摂回数一覧
		/// </summary>
		protected override string GetTitleCaption()
		{
			var detailname = "";

			try
			{
				using (var conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					var cmd = conn.CreateCommand();
					var buf = "" +
					          "Select group_detail_name " +
					          "From SNAP_SHOT_M " +
					          "Where " +
					          "snap_shot_code = ? ";
					cmd.CommandText = buf;
					// A null search code is sent as an empty string. OLE DB binds by position, so
					// this one value fills the single placeholder.
					cmd.Parameters.AddWithValue("@snap_shot_code", (object) FormStatus.SearchCode ?? "");
					using (var dr = cmd.ExecuteReader())
					{
						if (dr.Read())
						{
							// Only the first matching row is read. A NULL name keeps the empty
							// title; otherwise outer whitespace is trimmed.
							if (!(dr.IsDBNull(0))) detailname = (string) dr.GetString(0).Trim();

						} // if(dr.Read())

						dr.Close();
					}

					conn.Close();
				} // using(OleDbConnection conn=...
			}
			catch (OleDbException e)
			{
				// Database errors go to the system-wide error exit.
				DSystemStatus.Instance.ErrorExitSystem(e);
			}

			// Empty when no row matched.
			return detailname;
		}
	} // public class DPfSSPfxListView:DPfSSPfxSpreadView
}
