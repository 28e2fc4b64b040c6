/*
 * Writes the master data received from the before-login maintenance check into the user database.
 * UpdateData clones the received data, opens one connection and starts a transaction. It then
 * applies each group whose RenewFlag is set, in a fixed order: menus, URLs, IPs, error messages,
 * consumption tax. Each Set method returns false at the first failed statement, and UpdateData
 * then rolls everything back and returns false. The flags are copied into Renew only after a
 * commit, so callers can see which groups changed. The menu group is replaced by delete then
 * insert, while the other groups are upserted row by row.
 */
using System;
using System.Globalization;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfMCLoginBFModel の概要の説明です。
	/// </summary>
	public class DPfMCLoginBFModel : DMCLoginModel
	{
		/// <summary>
		/// One flag per group, true when that group was written in the last successful update.
		/// </summary>
		public struct RenewDetail
		{
			public bool FormMenuSubMenuM;
			public bool UrlM;
			public bool IPM;	
			public bool ErrorM;
			public bool ConsumptionTaxM;
		}

		/// <summary>
		/// Starts all false and is overwritten as a whole only after a commit, so a failed update
		/// leaves the previous flags in place.
		/// </summary>
		private RenewDetail mRenew;

		public RenewDetail Renew
		{
			get {return mRenew;}
		}

		public DPfMCLoginBFModel(DRequestContext req)
			: base(req)
		{
		}

		protected override bool UpdateData(DData data)
		{
			// The update works on a clone of the received data.
			DPfMCLoginBFData newData = (DPfMCLoginBFData)data.Clone();
			
			using (DDataBaseExecutor db = new DDataBaseExecutor(DSystemStatus.Instance.ADOConnectUserMDB()))
			{
				// All five groups share this transaction, so a failure in a later group also
				// undoes the writes of earlier groups.
				db.BeginTransaction();
				// A group without RenewFlag is skipped by the short-circuit, so no statement runs
				// for it.
				if (newData.FormMenuSubMenuM.RenewFlag && (!SetFormMenuSubMenuM(db, newData.FormMenuSubMenuM))) {
					db.Rollback();
					// Returning inside the using block still disposes the executor after the
					// rollback.
					return false;
				}
				if (newData.UrlM.RenewFlag && (!SetUrlM(db, newData.UrlM))) {
					db.Rollback();
					return false;
				}
				if (newData.IPM.RenewFlag && (!SetIPM(db, newData.IPM))) {
					db.Rollback();
					return false;
				}
				if (newData.ErrorM.RenewFlag && (!SetErrorM(db, newData.ErrorM))) {
					db.Rollback();
					return false;
				}
				if (newData.ConsumptionTaxM.RenewFlag && (!SetConsumptionTaxM(db, newData.ConsumptionTaxM))) {
					db.Rollback();
					return false;
				}
				db.Commit();	
			}

			mRenew.FormMenuSubMenuM = newData.FormMenuSubMenuM.RenewFlag;
			mRenew.UrlM = newData.UrlM.RenewFlag;
			mRenew.IPM = newData.IPM.RenewFlag;
			mRenew.ErrorM = newData.ErrorM.RenewFlag;
			mRenew.ConsumptionTaxM = newData.ConsumptionTaxM.RenewFlag;
			
			return true;
		}
		
		////////////////////////////////////////////////////////////////
		/// FORM_MENU_SUB_MENU
		////////////////////////////////////////////////////////////////
		/// <summary>
		/// 画面メニュー・サブメニューマスタを更新する
		/// </summary>
		/// <param name="db">
		/// データベース操作
		/// </param>
		/// <param name="menuM">
		/// 画面メニュー・サブメニューマスタグループ
		/// </param>
		private bool SetFormMenuSubMenuM(DDataBaseExecutor db, DPfMCLoginBFData.DFormMenuSubMenuM menuM)
		{
			// Runs every delete before any insert, both limited to the current group. Keeping the
			// two loops apart matters: with two details under main menu A, an interleaved delete
			// for the second detail would remove the row just inserted for the first.
			string strSql = "";
			// Delete 画面メニュー・サブメニューメンテナンスマスタ
			foreach (DPfMCLoginBFData.DFormMenuSubMenuM.Detail detail in menuM.DetailArray)
			{
				strSql = "Delete From FORM_MENU_SUB_MENU_M ";
				strSql += "Where main_menu_id = '" + EscapeSql(detail.MainMenuID) + "' ";
				strSql += "And group_id = '" + EscapeSql(DSystemStatus.Instance.GroupID) + "'";
				if (!db.Execute(strSql)) return false;
			}
			// Insert 画面メニュー・サブメニューマスタ
			foreach (DPfMCLoginBFData.DFormMenuSubMenuM.Detail detail in menuM.DetailArray)
			{
				// DispType goes into the SQL without quotes. A value that does not parse as an
				// invariant-culture number stops the group and, through UpdateData, the whole
				// transaction.
				if (!IsNumericSql(detail.DispType)) return false;
				strSql = "Insert into FORM_MENU_SUB_MENU_M(";
				strSql += "group_id, ";
				strSql += "main_menu_id, ";
				strSql += "menu_id, ";
				strSql += "menu_name, ";
				strSql += "menu_type, ";
				strSql += "disp_type, ";
				strSql += "disp_order, ";
				strSql += "hierarchy_num, ";
				strSql += "parent_id, ";
				strSql += "genre_search_code, ";
				strSql += "search_code ";
				strSql += ") Values(";
				strSql += SpaceCnv(DSystemStatus.Instance.GroupID) + ", ";
				strSql += SpaceCnv(detail.MainMenuID) + ", ";
				strSql += SpaceCnv(detail.MenuID) + ", ";
				strSql += SpaceCnv(detail.MenuName) + ", ";
				strSql += SpaceCnv(detail.MenuType) + ", ";
				strSql += detail.DispType + ", ";
				// The two short values are appended as plain integer text.
				strSql += detail.DispOrder + ", ";
				strSql += detail.HierarchyNum + ", ";
				strSql += SpaceCnv(detail.ParentID) + ", ";
				strSql += SpaceCnv(detail.GenreSearchCode) + ", ";
				strSql += SpaceCnv(detail.SearchCode);
				strSql += ")";
				if (!db.Execute(strSql)) return false;
			}
			// BEFORE_MAINTENANCE管理テーブルを更新
			strSql = "Update BEFORE_MAINTENANCE Set menu_update_time = " + FormatDateTimeString(menuM.RenewTime);
			if (!db.Execute(strSql)) return false;
			// GROUP_MAINTENANCE管理テーブルを更新
			strSql = "Update GROUP_MAINTENANCE Set menu_update_time = " + FormatDateTimeString(menuM.RenewTime);
			strSql += " Where group_id = '" + EscapeSql(DSystemStatus.Instance.GroupID) + "'";
			if (!db.Execute(strSql)) return false;
			return true;
		}
		////////////////////////////////////////////////////////////////
		/// URL
		////////////////////////////////////////////////////////////////
		/// <summary>
		/// URLマスタを更新する
		/// </summary>
		/// <param name="db">
		/// データベース操作
		/// </param>
		/// <param name="urlM">
		/// URLマスタグループ
		/// </param>
		private bool SetUrlM(DDataBaseExecutor db, DPfMCLoginBFData.DUrlM urlM)
		{
			string strSql = "";
			foreach (DPfMCLoginBFData.DUrlM.Detail detail in urlM.DetailArray)
			{
				// レコードの状態を調べる
				strSql = "Select url_code From URL_M Where url_code = '" + EscapeSql(detail.UrlCode) + "'";
				// Each detail is an upsert keyed by url_code: RecordCheck picks insert or update,
				// and any other status stops the group with false.
				DDataBaseExecutor.RECORD_STATUS inputReco = db.RecordCheck(strSql);
				
				strSql = "";
				if (inputReco == DDataBaseExecutor.RECORD_STATUS.INSERT) {
					// テーブルに該当データがないので、Insert
					strSql = "Insert into URL_M(";
					strSql += "url_code, ";
					strSql += "url, ";
					strSql += "delete_time ";
					strSql += ") Values(";
					strSql += SpaceCnv(detail.UrlCode) + ", ";
					strSql += SpaceCnv(detail.Url) + ", ";
					strSql += FormatDateTimeString(detail.DeleteTime);
					strSql += ")";
				}
				else if (inputReco == DDataBaseExecutor.RECORD_STATUS.UPDATE) {
					// テーブルに該当データがあるので、Update
					strSql = "Update URL_M Set ";
					// The update also rewrites url_code with the same value it is matched on.
					strSql += "url_code = " + SpaceCnv(detail.UrlCode) + ", ";
					strSql += "url = " + SpaceCnv(detail.Url) + ", ";
					strSql += "delete_time = " + FormatDateTimeString(detail.DeleteTime) + " ";
					strSql += "Where url_code = '" + EscapeSql(detail.UrlCode) + "'";
				}
				else
					return false;
				if (!db.Execute(strSql)) return false;
			}
			// BEFORE_MAINTENANCE管理テーブルを更新
			strSql = "Update BEFORE_MAINTENANCE Set url_update_time = " + FormatDateTimeString(urlM.RenewTime);
			if (!db.Execute(strSql)) return false;
			return true;
		}
		////////////////////////////////////////////////////////////////
		/// IP
		////////////////////////////////////////////////////////////////
		/// <summary>
		/// IPマスタを更新する
		/// </summary>
		/// <param name="db">
		/// データベース操作
		/// </param>
		/// <param name="ipM">
		/// IPマスタグループ
		/// </param>
		private bool SetIPM(DDataBaseExecutor db, DPfMCLoginBFData.DIPM ipM)
		{
			string strSql = "";
			foreach (DPfMCLoginBFData.DIPM.Detail detail in ipM.DetailArray)
			{
				// レコードの状態を調べる
				strSql = "Select ip_adress From IP_M Where ip_adress = '" + EscapeSql(detail.IPAdress) + "'";
				// Upsert keyed by ip_adress; a status other than insert or update stops the group.
				DDataBaseExecutor.RECORD_STATUS inputReco = db.RecordCheck(strSql);
				
				strSql = "";
				if (inputReco == DDataBaseExecutor.RECORD_STATUS.INSERT) {
					// テーブルに該当データがないので、Insert
					strSql = "Insert into IP_M(";
					strSql += "ip_adress, ";
					strSql += "server_type, ";
					strSql += "delete_time, ";
					strSql += "ip_disp_name ";
					strSql += ") Values(";
					strSql += SpaceCnv(detail.IPAdress) + ", ";
					strSql += SpaceCnv(detail.ServerType) + ", ";
					strSql += FormatDateTimeString(detail.DeleteTime) + ", ";
					strSql += SpaceCnv(detail.IPDispName);
					strSql += ")";
				}
				else if (inputReco == DDataBaseExecutor.RECORD_STATUS.UPDATE) {
					// テーブルに該当データがあるので、Update
					strSql = "Update IP_M Set ";
					strSql += "ip_adress = " + SpaceCnv(detail.IPAdress) + ", ";
					strSql += "server_type = " + SpaceCnv(detail.ServerType) + ", ";
					strSql += "delete_time = " + FormatDateTimeString(detail.DeleteTime) + ", ";
					strSql += "ip_disp_name = " + SpaceCnv(detail.IPDispName) + " ";
					strSql += "Where ip_adress = '" + EscapeSql(detail.IPAdress) + "'";
				}
				else
					return false;
				if (!db.Execute(strSql)) return false;
			}
			// BEFORE_MAINTENANCE管理テーブルを更新
			strSql = "Update BEFORE_MAINTENANCE Set ip_update_time = " + FormatDateTimeString(ipM.RenewTime);
			if (!db.Execute(strSql)) return false;
			return true;
		}
		////////////////////////////////////////////////////////////////
		/// ERROR
		////////////////////////////////////////////////////////////////
		/// <summary>
		/// ERRORマスタを更新する
		/// </summary>
		/// <param name="db">
		/// データベース操作
		/// </param>
		/// <param name="errorM">
		/// ERRORマスタグループ
		/// </param>
		private bool SetErrorM(DDataBaseExecutor db, DPfMCLoginBFData.DErrorM errorM)
		{
			string strSql = "";
			foreach (DPfMCLoginBFData.DErrorM.Detail detail in errorM.DetailArray)
			{
				// レコードの状態を調べる
				strSql = "Select message_id From ERROR_M Where message_id = '" + EscapeSql(detail.MessageID) + "'";
				// Upsert keyed by message_id; a status other than insert or update stops the
				// group.
				DDataBaseExecutor.RECORD_STATUS inputReco = db.RecordCheck(strSql);
				
				strSql = "";
				if (inputReco == DDataBaseExecutor.RECORD_STATUS.INSERT) {
					// テーブルに該当データがないので、Insert
					strSql = "Insert into ERROR_M(";
					strSql += "message_id, ";
					strSql += "use_class, ";
					strSql += "message, ";
					strSql += "delete_time ";
					strSql += ") Values(";
					strSql += SpaceCnv(detail.MessageID) + ", ";
					strSql += SpaceCnv(detail.UseClass) + ", ";
					strSql += SpaceCnv(detail.Message) + ", ";
					strSql += FormatDateTimeString(detail.DeleteTime);
					strSql += ")";
				}
				else if (inputReco == DDataBaseExecutor.RECORD_STATUS.UPDATE) {
					// テーブルに該当データがあるので、Update
					strSql = "Update ERROR_M Set ";
					strSql += "message_id = " + SpaceCnv(detail.MessageID) + ", ";
					strSql += "use_class = " + SpaceCnv(detail.UseClass) + ", ";
					strSql += "message = " + SpaceCnv(detail.Message) + ", ";
					strSql += "delete_time = " + FormatDateTimeString(detail.DeleteTime) + " ";
					strSql += "Where message_id = '" + EscapeSql(detail.MessageID) + "'";
				}
				else
					return false;
				if (!db.Execute(strSql)) return false;
			}
			// BEFORE_MAINTENANCE管理テーブルを更新
			strSql = "Update BEFORE_MAINTENANCE Set msg_update_time = " + FormatDateTimeString(errorM.RenewTime);												
			if (!db.Execute(strSql)) return false;												
			return true;
		}
		////////////////////////////////////////////////////////////////
		/// CONSUMPTION_TAX
		////////////////////////////////////////////////////////////////
		/// <summary>
		/// 消費税マスタを更新する
		/// </summary>
		/// <param name="db">
		/// データベース操作
		/// </param>
		/// <param name="taxM">
		/// 消費税マスタグループ
		/// </param>
		private bool SetConsumptionTaxM(DDataBaseExecutor db, DPfMCLoginBFData.DConsumptionTaxM taxM)
		{
			string strSql = "";
			foreach (DPfMCLoginBFData.DConsumptionTaxM.Detail detail in taxM.DetailArray)
			{
				// レコードの状態を調べる
				strSql = "Select apply_date From CONSUMPTION_TAX_M Where apply_date = '" + EscapeSql(detail.ApplyDate) + "'";
				// Upsert keyed by the apply date string exactly as it was received.
				DDataBaseExecutor.RECORD_STATUS inputReco = db.RecordCheck(strSql);
				
				strSql = "";
				if (inputReco == DDataBaseExecutor.RECORD_STATUS.INSERT) {
					// テーブルに該当データがないので、Insert
					strSql = "Insert into CONSUMPTION_TAX_M(";
					strSql += "apply_date, ";
					strSql += "consumption_tax, ";
					strSql += "delete_time ";
					strSql += ") Values(";
					strSql += SpaceCnv(detail.ApplyDate) + ", ";
					// The double is written with invariant-culture formatting, so 0.08 stays "0.08"
					// even where the decimal separator is a comma.
					strSql += Convert.ToString(detail.ConsumptionTax, CultureInfo.InvariantCulture) + ", ";
					strSql += FormatDateTimeString(detail.DeleteTime);
					strSql += ")";
				}
				else if (inputReco == DDataBaseExecutor.RECORD_STATUS.UPDATE) {
					// テーブルに該当データがあるので、Update
					strSql = "Update CONSUMPTION_TAX_M Set ";
					strSql += "apply_date = " + SpaceCnv(detail.ApplyDate) + ", ";
					strSql += "consumption_tax = " + Convert.ToString(detail.ConsumptionTax, CultureInfo.InvariantCulture) + ", ";
					strSql += "delete_time = " + FormatDateTimeString(detail.DeleteTime) + " ";
					strSql += "Where apply_date = '" + EscapeSql(detail.ApplyDate) + "'";
				}
				else
					return false;
				if (!db.Execute(strSql)) return false;
			}
			// BEFORE_MAINTENANCE管理テーブルを更新
			strSql = "Update BEFORE_MAINTENANCE Set consumption_tax_update_time = " + FormatDateTimeString(taxM.RenewTime);												
			if (!db.Execute(strSql)) return false;												
			return true;
		}

		/// <summary>
		/// Doubles single quotes in values placed inside quoted literals; null becomes an empty
		/// string.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// Accepts text that parses as a decimal under invariant culture with the Float style, such
		/// as 3, -1.5 or 1e3. It returns false for null, for 1,5 (thousands separators are not
		/// allowed) and for text such as abc.
		/// </summary>
		private static bool IsNumericSql(string value)
		{
			decimal number;
			return value != null && decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		}
	}
}
