/*
 * Keeps the saved placement of the profit main window and reads the user ID. It writes the
 * window's location, size and state to the WINDOW_STATUS table and reads them back. The row is
 * keyed by FormStatusID, so save and load always work on the same row. Each method opens its own
 * connection from DSystemStatus, so the methods can be called in any order.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using System.Data.OleDb;

// Dorriren partition
using Dorriren.Core;

namespace Dorriren.Profit
{
    public class DPfMainFormStatus : DFormStatus
    {
        public DConstFormStatus.ID FormStatusID
        {
            // This constant is the id of the WINDOW_STATUS row used by both SaveWindowStatus and
            // LoadWindowStatus.
            get { return DConstFormStatus.ID.PROFIT_MAIN; }
        }

        public DPfMainFormStatus(string searchCode, DConstFormStatus.DI_TYPE diType)
            : base(searchCode, diType, DConstFormStatus.VIEW_TYPE.OTHER, DConstFormStatus.CATEGORY.NONE)
        {
            // This default stays in effect until LoadWindowStatus finds stored width and height
            // values.
            Size = new Size(800, 600);
        }

        public override bool EqualView(DFormStatus fcon)
        {
            // Only the type is compared, not the search code or DI type. Any two profit main
            // statuses count as the same view. A null argument fails the type test and returns
            // false.
            if (fcon is DPfMainFormStatus)
                return true;
            return false;
        }
        
        protected override DView DoCreateView(Form mdiParent)
        {
            // The view is built from this status object; mdiParent is not passed on.
            return new DPfMainView(this);
        }

        public void SaveWindowStatus()
        {
            using (DDataBaseExecutor dbMgr = new DDataBaseExecutor(DSystemStatus.Instance.ADOConnectUserMDB()))
            {
                string sql = "";

                sql = "Select id From WINDOW_STATUS Where id = " + (int)FormStatusID;
                // RecordCheck tells whether a row with this id already exists. The result picks an
                // insert or an update below.
                DDataBaseExecutor.RECORD_STATUS status = dbMgr.RecordCheck(sql);

                if (status == DDataBaseExecutor.RECORD_STATUS.INSERT)
                {
                    sql = "";
                    sql += "Insert Into WINDOW_STATUS ( ";
                    sql += "id, ";
                    sql += "location_x, ";
                    sql += "location_y, ";
                    sql += "size_width, ";
                    sql += "size_height, ";
                    sql += "window_state ";
                    sql += ") Values (";
                    // The values are joined in as plain numbers. For example, location (10, 20),
                    // size 800x600 and a normal window give "Values (id, 10, 20, 800, 600, 0 )".
                    sql += (int)FormStatusID + ", ";
                    sql += Location.X + ", ";
                    sql += Location.Y + ", ";
                    sql += Size.Width + ", ";
                    sql += Size.Height + ", ";
                    // WindowState is stored as its integer value, which LoadWindowStatus casts
                    // back.
                    sql += (int)WindowState + " ";
                    sql += ")";
                }
                else if (status == DDataBaseExecutor.RECORD_STATUS.UPDATE)
                {
                    sql = "";
                    sql += "Update WINDOW_STATUS Set ";
                    sql += "location_x = " + Location.X + ", ";
                    sql += "location_y = " + Location.Y + ", ";
                    sql += "size_width = " + Size.Width + ", ";
                    sql += "size_height = " + Size.Height + ", ";
                    sql += "window_state = " + (int)WindowState + " ";
                    sql += "Where id = " + (int)FormStatusID;
                }

                dbMgr.Execute(sql);
                dbMgr.Close();
            }
        }

        public void LoadWindowStatus()
        {
            // With Manual placement the stored Location is used. The system does not choose where
            // the window opens.
            StartPosition = FormStartPosition.Manual;
            // Back to the constructor's default: showing the window has already stored its design size here.
            Size = new Size(800, 600);

            try 
            {
                using (OleDbConnection dbCon = DSystemStatus.Instance.ADOConnectUserMDB())
                {
                    // With no connection the method returns early, keeping the default size and
                    // the current location.
                    if (dbCon == null)
                        return;

                    OleDbCommand dbCmd = dbCon.CreateCommand();

                    string sql = "Select ";
                    sql += "location_x, ";
                    sql += "location_y, ";
                    sql += "size_width, ";
                    sql += "size_height, ";
                    sql += "window_state ";
                    sql += "From WINDOW_STATUS ";
                    sql += "Where id = " + (int)FormStatusID;
                    dbCmd.CommandText = sql;

                    using (OleDbDataReader dbReader = dbCmd.ExecuteReader())
                    {
                        // If no row has been saved yet, the defaults set above stay.
                        if (dbReader.Read())
                        {
                            // Each pair is applied only when both of its columns are non-null. A
                            // half-filled pair leaves that value unchanged.
                            if ( !dbReader.IsDBNull(0) && !dbReader.IsDBNull(1) )
                                Location = new Point(dbReader.GetInt32(0), dbReader.GetInt32(1));

                            if (!dbReader.IsDBNull(2) && !dbReader.IsDBNull(3))
                                Size = new Size(dbReader.GetInt32(2), dbReader.GetInt32(3));

                            if (!dbReader.IsDBNull(4))
                                WindowState = (FormWindowState)dbReader.GetInt32(4);
                        }

                        dbReader.Close();
                    }

                    dbCon.Close();
                }
            }
            catch (OleDbException ex)
            {
                DSystemStatus.Instance.ErrorExitSystem(ex);
            }
            catch (FormatException ex)
            {
                DSystemStatus.Instance.ErrorExitSystem(ex);
            }
        }

        public string GetUserID()
        {
            string userID = "";

            try
            {
                using (OleDbConnection dbCon = DSystemStatus.Instance.ADOConnectUserMDB())
                {
                    // With no connection the method returns an empty ID.
                    if (dbCon == null)
                        return "";

                    OleDbCommand dbCmd = dbCon.CreateCommand();
                    // Only the row with id 0 is read.
                    dbCmd.CommandText = "SELECT user_id, user_pw FROM ESTABLISHMENT WHERE id = 0";
                    OleDbDataReader dbReader = dbCmd.ExecuteReader();

                    using (dbReader)
                    {
                        // The ID is trimmed. If there is no row or the column is null, the method
                        // returns an empty string.
                        if (dbReader.Read() && !dbReader.IsDBNull(0))
                            userID = dbReader.GetString(0).Trim();

                        dbReader.Close();
                    }

                    dbCon.Close();
                }
            }
            catch (OleDbException ex)
            {
                // As in LoadWindowStatus, these errors end the application rather than being
                // handled here.
                DSystemStatus.Instance.ErrorExitSystem(ex);
            }
            catch (FormatException ex)
            {
                DSystemStatus.Instance.ErrorExitSystem(ex);
            }

            return userID;
        }
    }
}
