/*
 * Gets the title caption for a snapshot list view by reading group_detail_name from SNAP_SHOT_M
 * for the snapshot whose code is the form status's search code, trimming it, and returning an
 * empty string when nothing is found.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Dorriren.Profit {
  public class DPfSSListView : DPfSSSpreadView {

    public DPfSSListView(Dorriren.Core.DFormStatus fstatus) : base(fstatus) {
    }

    #region オーバーライド プロテクト メソッド

    protected override string GetTitleCaption() {
      string title = "";
      try
      {
        using (OleDbConnection conn = Core.DSystemStatus.Instance.ADOConnectUserMDB())
        {
          OleDbCommand cmd = conn.CreateCommand();
          string sql = "";
          sql += "Select group_detail_name ";
          sql += "From SNAP_SHOT_M ";
          sql += "Where ";
          sql += "snap_shot_code = ? ";

          cmd.CommandText = sql;
          // OleDb binds the ? placeholder by position, so the parameter name is not matched; a
          // null search code is sent as an empty string.
          cmd.Parameters.AddWithValue("@snap_shot_code", this.FormStatus.SearchCode ?? "");
          using (OleDbDataReader reader = cmd.ExecuteReader())
          {
            // If there is no row or the column is NULL, the title stays empty.
            if (reader.Read() && !reader.IsDBNull(0)) title = reader.GetString(0).Trim();
            reader.Close();
          }

          conn.Close();
        }
      }
      catch (OleDbException ex)
      {
        Core.DSystemStatus.Instance.ErrorExitSystem(ex);
      }

      return title;
    }
    #endregion

  }
}
