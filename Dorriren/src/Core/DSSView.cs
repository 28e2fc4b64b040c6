/*
 * Looks up snapshot master rows in the user database by snapshot code. ChklayoutType returns the
 * stored layout type string, and ChkSnapShotType classifies a code as a list or a portfolio view
 * by whether any row exists. Each call opens its own connection through the system status
 * singleton and binds the code as a positional parameter, with null replaced by an empty string.
 */
using System.Data.OleDb;

namespace Dorriren.Core
{
	public class DSSView : DView {
		/// <summary>
		/// Every member except PORT_FOLIO is an alias for 0, so comparing against any of them tests
		/// for the same value; only PORT_FOLIO (1) is distinct.
		/// </summary>
		public enum SNAP_SHOT_TYPE { SNAP_SHOT_LIST = 0,PORT_FOLIO = 1,HANYOU = SNAP_SHOT_LIST,FX_LIST = SNAP_SHOT_LIST,NOMAL = SNAP_SHOT_LIST,NORMAL = SNAP_SHOT_LIST,COMMON = SNAP_SHOT_LIST,CUSTOM = SNAP_SHOT_LIST,LALL = SNAP_SHOT_LIST};//一覧or参照（汎用・FXその他の一覧などの呼び名はすべて一覧）
		// SNAP_SHOT_M.layout_type の値（一覧画面の種類）
		public static class LAYOUT_TYPE { public const string GPLGEN = "GPLGEN", GPLGENI = "GPLGENI", GPLRATE = "GPLRATE", GPLKAI = "GPLKAI", GPLRKAI = "GPLRKAI", GPLGENK = "GPLGENK", GPLCLICK = "GPLCLICK"; }

		public DSSView() {
		}

		public DSSView(DFormStatus fstatus)
			: base(fstatus) {
		}


		/// <returns>検索結果</returns>
		/// <summary> レイアウト区分のチェック・スナップショットコードレイアウト報の取得 </summary>
		public static string ChklayoutType(string searchCode) {
			// The result stays empty when no row matches, when the column is null, or when any
			// exception occurs, because the catch below discards all errors.
			string result = "";

			try {
				using(OleDbConnection objConnect = DSystemStatus.Instance.ADOConnectUserMDB()) {
					OleDbCommand objCommand = objConnect.CreateCommand();
					string commandText = "";
					commandText += "Select layout_type ";
					commandText += "From SNAP_SHOT_M ";
					commandText += "Where ";
					commandText = commandText + "snap_shot_code = ? ";
					objCommand.CommandText = commandText;
					objCommand.Parameters.AddWithValue("@snap_shot_code", searchCode ?? "");

					OleDbDataReader dr = objCommand.ExecuteReader();
					// If several rows share the code, the last non-null layout_type read wins.
					while(dr.Read()) {
						if(dr.IsDBNull(0) == false) {
							result = dr.GetString(0);
						}
					}
					dr.Close();
				}
			}
			catch {
			}
			return result;
		}

		/// <returns>検索結果</returns>
		/// <summary> スナップショット種別(一覧・ポートフォリオ参照)のチェック </summary>
		public static SNAP_SHOT_TYPE ChkSnapShotType(string searchCode) {
			// The default is the list type; it changes only when the code has no master row. On an
			// OleDbException the error exit shows a message and requests application exit, and
			// this default is still returned.
			SNAP_SHOT_TYPE result = SNAP_SHOT_TYPE.SNAP_SHOT_LIST;

			try {
				using(OleDbConnection objConnect = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand objCommand = objConnect.CreateCommand();
					string commandText = "";
					commandText += "Select snap_shot_code ";
					commandText += "From SNAP_SHOT_M ";
					commandText += "Where ";
					commandText = commandText + "snap_shot_code = ? ";
					objCommand.CommandText = commandText;
					objCommand.Parameters.AddWithValue("@snap_shot_code", searchCode ?? "");
					using(OleDbDataReader dr = objCommand.ExecuteReader()) {
						//ポートフォリオ参照画面：スナップショットマスタに存在しない場合
						if(!dr.Read()) {
							result = SNAP_SHOT_TYPE.PORT_FOLIO;
						}
						dr.Close();
					}
				}
			}
			catch(OleDbException ex) {
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}
			return result;
		}
	}
}
