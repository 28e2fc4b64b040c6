/*
 * Backs a snapshot list screen. The form status object fixes the screen's ID, its SNAPSHOT
 * category and its initial size, and builds the view when asked. The spread view subclass takes
 * its title from the SNAP_SHOT_M row whose code matches the form status search code. Each title
 * lookup opens and closes its own connection.
 */
namespace Dorriren.Profit {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.Odbc;
    using System.Text;
    using AxSHDocVw;
    using System.Management;
    using Dorriren.Core;

    public class DPfSSPGenkListView : DPfSSPGenkSpreadView {
        
        public DPfSSPGenkListView(DFormStatus fstatus) : base(fstatus) {}

        protected override String GetTitleCaption() {
            String kindName = "";
            try {
                using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB()) {
                    OleDbCommand cmd = conn.CreateCommand();
                    String sqlString = "";
                    sqlString += "Select group_detail_name ";
                    sqlString += "From SNAP_SHOT_M ";
                    sqlString += "Where ";
                    sqlString += "snap_shot_code = ? ";
					cmd.CommandText = sqlString;
                    // A null SearchCode is sent as an empty string rather than as a null parameter
                    // value.
                    cmd.Parameters.AddWithValue("@snap_shot_code", (object)FormStatus.SearchCode ?? "");

                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        // Only the first row is read. If there is no row or the name is NULL, the
                        // caption stays empty.
                        if (reader.Read() && (!reader.IsDBNull(0)))
                            kindName = reader.GetString(0).Trim();
                        reader.Close();
                    }
                    conn.Close();
                }

            } catch (OleDbException exception) {
                // A database error ends the application through the system status handler instead
                // of returning a caption.
                DSystemStatus.Instance.ErrorExitSystem(exception);
            }
                    
            return kindName;
        }
    }


    public class DPfSSPKaiListFormStatus : DPfSSFormStatus {

		public override DConstFormStatus.ID FormStatusID {
			get{
				return DConstFormStatus.ID.PROFIT_SNAP_SHOT_LIST;
			}
		}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DPfSSPKaiListFormStatus(String searchCode, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType) :
            base(searchCode, diType, viewType, DConstFormStatus.CATEGORY.SNAPSHOT) {

            // The initial form size in pixels is 740 wide by 410 high.
            this.Size = new System.Drawing.Size(740, 410);
        }

        /// <summary>
        /// Viewを作成する
        /// </summary>
        protected override DView DoCreateView(Form mdiParent) {
            return new DPfSSPKaiListView(this);
        }
    }
}
