/*
 * Holds an in-memory list of graph colour and line-style entries, each keyed by window, kind and
 * item code, loaded from DISP_COLOR_M (saved values) or DEFAULT_COLOR_M (defaults). The getters
 * and setters scan the list linearly and act on the first entry matching all three codes. Setters
 * and default loads mark entries with update flag 1. ColorItemUpdate writes only those marked
 * entries back to DISP_COLOR_M in one transaction and then clears their flags. Clone copies every
 * entry, flag included, into an instance made by the constructor that runs no query.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Dorriren.Core
{
	/// <summary>
	///  グラフ色、ライン属性の管理クラス
	/// </summary>
	public class DSetupColor : ICloneable {
		#region -- public const --
		// 色テーブルの画面ID、種類ID
		public const string CATEGORY_OTHER = "other";
		public const string GROUP_SNAPSHOT = "snapshot";
		#endregion

		#region -- private variable --
		/// <summary>
		/// DMDBColorItem entries in the query's window, kind, item order; rebuilt on each
		/// ColorItemCreate.
		/// </summary>
		private ArrayList mDMDBColorItem = new ArrayList();
		#endregion

		#region -- constructor --
		// 色テーブルを検索してデータ取得(全検索)
		public DSetupColor() {
			// Loads saved values. The bool result is ignored, so a failed load leaves the instance
			// with an empty or partial list.
			ColorItemCreate(0);
		}

		// 色テーブルを検索してデータ取得(画面IDのみ検索)
		public DSetupColor(string w_id) {
			ColorItemCreate(w_id, 0);
		}

		// 色テーブルを検索してデータ取得(画面ID、種類ID検索)
		public DSetupColor(string w_id, string k_id) {
			ColorItemCreate(w_id, k_id, 0);
		}

		// コンストラクタ
		public DSetupColor(bool cloneFlag) {
		}
		#endregion

		#region -- public method --
		// 色テーブルを検索してデータ取得
		// def_flag = 0 : 設定値、 def_flag = 1 : ディフォルト値
		public bool ColorItemCreate(int def_flag) {
			// Any exception returns false. By then the list may already be cleared and partly
			// refilled.
			try {
				OleDbConnection objConnect = DSystemStatus.Instance.ADOConnectUserMDB();
				OleDbCommand cmd = objConnect.CreateCommand();

				// コマンド文設定
				if (def_flag == 0) raw_commandText(cmd);
				else default_commandText(cmd);

				// Select文の実行と、DataReaderの取得
				OleDbDataReader reader = cmd.ExecuteReader();

				// 色テーブルの検索情報取得(MDBから取得したデータを配列に格納)
				mDMDBColorItem.Clear();
				// Null columns fall back to "" or 0, so a row with null RGB becomes black.
				// Color.FromArgb throws for any component outside 0–255, and that lands in the
				// catch.
				while(reader.Read() == true) {
					string WinID = "";
					string KindID = "";
					string ItemID = "";
					int r = 0, g = 0, b = 0;
					Color color;
					int line = 0;
					int width = 0;
					string s_id = "";

					if(reader.IsDBNull(0) == false) WinID = reader.GetString(0).Trim();
					if(reader.IsDBNull(1) == false) KindID = reader.GetString(1).Trim();
					if(reader.IsDBNull(2) == false) ItemID = reader.GetString(2).Trim();
					if(reader.IsDBNull(3) == false) r = reader.GetInt16(3);
					if(reader.IsDBNull(4) == false) g = reader.GetInt16(4);
					if(reader.IsDBNull(5) == false) b = reader.GetInt16(5);
					// Alpha is always 255. For example, r=255, g=0, b=0 gives opaque red.
					color = Color.FromArgb(r, g, b);
					if(reader.IsDBNull(6) == false) line = reader.GetInt16(6);
					if(reader.IsDBNull(7) == false) s_id = reader.GetString(7).Trim();
					if(reader.IsDBNull(8) == false) width = reader.GetInt16(8);

					DMDBColorItem dmdb = new DMDBColorItem(WinID, KindID, ItemID, color, line, s_id, width);
					// Default rows are flagged so that a following ColorItemUpdate copies them
					// into DISP_COLOR_M as the saved values.
					if(def_flag == 1) dmdb.UpdateFlag = 1;	// ディフォルト値ならフラグ更新
					mDMDBColorItem.Add(dmdb);
				}
				reader.Close();
				objConnect.Close();

				return true;
			}
			catch {
				return false;
			}
		}

		// 色テーブルを検索してデータ取得(画面IDのみ検索)
		// def_flag = 0 : 設定値、 def_flag = 1 : ディフォルト値
		public bool ColorItemCreate(string w_id, int def_flag) {
			// Same load as the parameterless overload, restricted to one window code.
			try {
				OleDbConnection objConnect = DSystemStatus.Instance.ADOConnectUserMDB();
				OleDbCommand cmd = objConnect.CreateCommand();

				// コマンド文設定
				if (def_flag == 0) raw_commandText(cmd, w_id);
				else default_commandText(cmd, w_id);

				// Select文の実行と、DataReaderの取得
				OleDbDataReader reader = cmd.ExecuteReader();

				// 色テーブルの検索情報取得(MDBから取得したデータを配列に格納)
				mDMDBColorItem.Clear();
				while(reader.Read() == true) {
					string WinID = "";
					string KindID = "";
					string ItemID = "";
					int r = 0, g = 0, b = 0;
					Color color;
					int line = 0;
					string s_id = "";
					int width = 0;

					if(reader.IsDBNull(0) == false) WinID = reader.GetString(0).Trim();
					if(reader.IsDBNull(1) == false) KindID = reader.GetString(1).Trim();
					if(reader.IsDBNull(2) == false) ItemID = reader.GetString(2).Trim();
					if(reader.IsDBNull(3) == false) r = reader.GetInt16(3);
					if(reader.IsDBNull(4) == false) g = reader.GetInt16(4);
					if(reader.IsDBNull(5) == false) b = reader.GetInt16(5);
					color = Color.FromArgb(r, g, b);
					if(reader.IsDBNull(6) == false) line = reader.GetInt16(6);
					if(reader.IsDBNull(7) == false) s_id = reader.GetString(7).Trim();
					if(reader.IsDBNull(8) == false) width = reader.GetInt16(8);

					DMDBColorItem dmdb = new DMDBColorItem(WinID, KindID, ItemID, color, line, s_id, width);
					if(def_flag == 1) dmdb.UpdateFlag = 1;	// ディフォルト値ならフラグ更新
					mDMDBColorItem.Add(dmdb);
				}
				reader.Close();
				objConnect.Close();

				return true;
			}
			catch {
				return false;
			}
		}

		// 色テーブルを検索してデータ取得(画面ID、種類ID検索)
		// def_flag = 0 : 設定値、 def_flag = 1 : ディフォルト値
		public bool ColorItemCreate(string w_id, string k_id, int def_flag) {
			// Same load again, restricted to one window code and one kind code.
			try {
				OleDbConnection objConnect = DSystemStatus.Instance.ADOConnectUserMDB();
				OleDbCommand cmd = objConnect.CreateCommand();

				// コマンド文設定
				if (def_flag == 0) raw_commandText(cmd, w_id, k_id);
				else default_commandText(cmd, w_id, k_id);

				// Select文の実行と、DataReaderの取得
				OleDbDataReader reader = cmd.ExecuteReader();

				// 色テーブルの検索情報取得(MDBから取得したデータを配列に格納)
				mDMDBColorItem.Clear();
				while(reader.Read() == true) {
					string WinID = "";
					string KindID = "";
					string ItemID = "";
					int r = 0, g = 0, b = 0;
					Color color;
					int line = 0;
					string s_id = "";
					int width = 0;

					if(reader.IsDBNull(0) == false) WinID = reader.GetString(0).Trim();
					if(reader.IsDBNull(1) == false) KindID = reader.GetString(1).Trim();
					if(reader.IsDBNull(2) == false) ItemID = reader.GetString(2).Trim();
					if(reader.IsDBNull(3) == false) r = reader.GetInt16(3);
					if(reader.IsDBNull(4) == false) g = reader.GetInt16(4);
					if(reader.IsDBNull(5) == false) b = reader.GetInt16(5);
					color = Color.FromArgb(r, g, b);
					if(reader.IsDBNull(6) == false) line = reader.GetInt16(6);
					if(reader.IsDBNull(7) == false) s_id = reader.GetString(7).Trim();
					if(reader.IsDBNull(8) == false) width = reader.GetInt16(8);

					DMDBColorItem dmdb = new DMDBColorItem(WinID, KindID, ItemID, color, line, s_id, width);
					if(def_flag == 1) dmdb.UpdateFlag = 1;	// ディフォルト値ならフラグ更新
					mDMDBColorItem.Add(dmdb);
				}
				reader.Close();
				objConnect.Close();

				return true;
			}
			catch {
				return false;
			}
		}

		// ディフォルトカラー値の設定
		public bool DefColorCode(string w_id, string k_id, string i_id) {
			// Reads the default row for the exact three codes and copies it onto the matching
			// in-memory entry, flagging it for saving. If either the default row or the entry is
			// missing, nothing changes and true is still returned.
			try{
				OleDbConnection objConnect = DSystemStatus.Instance.ADOConnectUserMDB();
				OleDbCommand cmd = objConnect.CreateCommand();

				// コマンド文設定
				cmd.CommandText =
					"SELECT color_r, color_g, color_b, line_type, line_width FROM DEFAULT_COLOR_M"
					+ " WHERE window_code = ?"
					+ " AND kind_code = ?"
					+ " AND item_code = ? ";
				cmd.Parameters.AddWithValue("@window_code", w_id ?? "");
				cmd.Parameters.AddWithValue("@kind_code", k_id ?? "");
				cmd.Parameters.AddWithValue("@item_code", i_id ?? "");

				// Select文の実行と、DataReaderの取得
				OleDbDataReader reader = cmd.ExecuteReader();

				// カラー値、ライン属性取得し、検索する
				if(reader.Read() == true) {
					int r = 0, g = 0, b = 0, line = 0, width = 0;
					if(reader.IsDBNull(0) == false) r = reader.GetInt16(0);
					if(reader.IsDBNull(1) == false) g = reader.GetInt16(1);
					if(reader.IsDBNull(2) == false) b = reader.GetInt16(2);
					if(reader.IsDBNull(3) == false) line = reader.GetInt16(3);
					if(reader.IsDBNull(4) == false) width = reader.GetInt16(4);

					// 配列を検索
					foreach(DMDBColorItem dmdb in mDMDBColorItem) {
						// String equality is ordinal, and codes were trimmed on load, so arguments
						// with surrounding spaces never match.
						if(dmdb.WinID == w_id && dmdb.KindID == k_id && dmdb.ItemID == i_id) {
							dmdb.ItemColor = Color.FromArgb(r, g, b);
							dmdb.LineType = line;
							dmdb.LineWidth = width;
							dmdb.UpdateFlag = 1;
							break;
						}
					}
				}
				reader.Close();
				objConnect.Close();

				return true;
			}
			catch{
				return false;
			}
		}

		// 色テーブルからColorCodeを取得
		public Color GetColorCode(string w_id, string k_id, string i_id) {
			// Color.Empty means no entry was found; check IsEmpty, because black from a null row
			// is not Empty.
			Color return_color = Color.Empty;

			// 配列を検索
			foreach(DMDBColorItem dmdb in mDMDBColorItem) {
				if(dmdb.WinID == w_id && dmdb.KindID == k_id && dmdb.ItemID == i_id) {
					return_color = dmdb.ItemColor;
					break;
				}
			}
			return return_color;
		}

		// 色テーブルからライン種類を取得
		public int GetLineType(string w_id, string k_id, string i_id) {
			// -1 means not found. A stored null reads as 0, so the two cases stay distinct.
			int return_line = -1;

			// 配列を検索
			foreach(DMDBColorItem dmdb in mDMDBColorItem)
			{
				if(dmdb.WinID == w_id && dmdb.KindID == k_id && dmdb.ItemID == i_id){
					return_line = dmdb.LineType;
					break;
				}
			}

			return return_line;
		}

		// 線の太さを取得する
		public int GetLineWidth(string w_id, string k_id, string i_id) {
			int return_width = -1;

			// 配列を検索
			foreach(DMDBColorItem dmdb in mDMDBColorItem) {
				if(dmdb.WinID == w_id && dmdb.KindID == k_id && dmdb.ItemID == i_id) {
					return_width = dmdb.LineWidth;
					break;
				}
			}
			return return_width;
		}

		// 色テーブルからスナップショットIDを取得
		public string GetSID(string w_id, string k_id, string i_id) {
			// Returns "0" both when no entry matches and when the matching entry's s_code was null
			// or blank.
			string return_code = "0";

			foreach(DMDBColorItem dmdb in mDMDBColorItem) {
				if(dmdb.WinID == w_id && dmdb.KindID == k_id && dmdb.ItemID == i_id) {
					if(dmdb.SID != "") return_code = dmdb.SID;
					break;
				}
			}
			return return_code;
		}

		// 色テーブルデータクリア
		public void Clear() {
			mDMDBColorItem.Clear();
		}

		// 色テーブルからColorCodeを設定
		public void SetColorCode(string w_id, string k_id, string i_id, Color color) {
			// Changes only the in-memory entry; nothing reaches the database until ColorItemUpdate
			// runs.
			foreach(DMDBColorItem dmdb in mDMDBColorItem) {
				if(dmdb.WinID == w_id && dmdb.KindID == k_id && dmdb.ItemID == i_id) {
					dmdb.ItemColor = color;
					dmdb.UpdateFlag = 1;
					break;
				}
			}
		}
	
		// 色テーブルからライン種類を設定
		public void SetLineType(string w_id, string k_id, string i_id, int line) {
			foreach(DMDBColorItem dmdb in mDMDBColorItem) {
				if(dmdb.WinID == w_id && dmdb.KindID == k_id && dmdb.ItemID == i_id) {
					dmdb.LineType = line;
					dmdb.UpdateFlag = 1;
					break;
				}
			}
		}

		// 線の太さを設定する
		public void SetLineWidth(string w_id, string k_id, string i_id, int width) {
			foreach(DMDBColorItem dmdb in mDMDBColorItem) {
				if(dmdb.WinID == w_id && dmdb.KindID == k_id && dmdb.ItemID == i_id) {
					dmdb.LineWidth = width;
					dmdb.UpdateFlag = 1;
					break;
				}
			}
		}

		// 色テーブル更新
		public bool ColorItemUpdate() {
			Cursor.Current = Cursors.WaitCursor;
			using(DDataBaseExecutor dbe = new DDataBaseExecutor(DSystemStatus.Instance.ADOConnectUserMDB())) {
				dbe.BeginTransaction();
				foreach(DMDBColorItem dmdb in mDMDBColorItem) {
					// Only entries flagged by a setter, DefColorCode or a default load are
					// written.
					if(dmdb.UpdateFlag == 1) {
						string insStr = "";
						// Values are concatenated into the SQL text. Colour parts are bytes 0–255,
						// and each code has its single quotes doubled, so a code O'K becomes
						// 'O''K'.
						insStr += "UPDATE DISP_COLOR_M SET color_r = " + dmdb.ItemColor.R.ToString();
						insStr += ",color_g = " + dmdb.ItemColor.G.ToString();
						insStr += ",color_b = " + dmdb.ItemColor.B.ToString();
						insStr += ",line_type = " + dmdb.LineType;
						insStr += ",line_width = " + dmdb.LineWidth;
						insStr += " WHERE window_code = '"+dmdb.WinID.ToString().Replace("'", "''")+"' ";
						insStr += "AND kind_code = '"+dmdb.KindID.ToString().Replace("'", "''")+"' ";
						insStr += "AND item_code = '"+dmdb.ItemID.ToString().Replace("'", "''")+"'";
						// The first failed statement rolls back the whole transaction and returns
						// false.
						if(dbe.Execute(insStr) == false) {
							dbe.Rollback();
							Cursor.Current = Cursors.Default;
							return false;
						}
						// Cleared after a successful statement so that a later call does not
						// rewrite the same row.
						dmdb.UpdateFlag = 0;
					}
				}
				// Committed only after every flagged row has executed successfully.
				dbe.Commit();
			}
			Cursor.Current = Cursors.Default;

			return true;
		}

		// 色テーブルのカウント
		public int GetCount(string w_id, string k_id) {
			int return_cnt = 0;

			foreach(DMDBColorItem dmdb in mDMDBColorItem) {
				// Counts entries for a window and kind across all item codes.
				if(dmdb.WinID == w_id && dmdb.KindID == k_id) return_cnt++;
			}
			return return_cnt;
		}

		// 色テーブルの複製
		public object Clone() {
			// The bool constructor runs no query, so the clone starts empty before the copies are
			// added.
			DSetupColor clone = new DSetupColor(true);
			foreach(DMDBColorItem dmdb in mDMDBColorItem) {
				clone.mDMDBColorItem.Add(dmdb.Clone());
			}
			return clone;
		}
		#endregion

		#region -- private method --
		// 画面ID、種類ID、アイテムIDの保存コマンド(設定値)
		private void raw_commandText(OleDbCommand cmd) {
			// The column order must match the reader indices 0–8 used in ColorItemCreate.
			cmd.CommandText =
				"SELECT window_code, kind_code, item_code, color_r, color_g, color_b, line_type, s_code, line_width FROM DISP_COLOR_M"
				+ " ORDER BY window_code, kind_code, item_code";
		}
		private void raw_commandText(OleDbCommand cmd, string w_id) {
			cmd.CommandText =
				"SELECT window_code, kind_code, item_code, color_r, color_g, color_b, line_type, s_code, line_width FROM DISP_COLOR_M"
				+ " WHERE window_code = ?"
				+ " ORDER BY window_code, kind_code, item_code";
			// OleDb binds ? markers by position, so the parameters must be added in the same order
			// as the placeholders; null becomes "".
			cmd.Parameters.AddWithValue("@window_code", w_id ?? "");
		}
		private void raw_commandText(OleDbCommand cmd, string w_id, string k_id) {
			cmd.CommandText =
				"SELECT window_code, kind_code, item_code, color_r, color_g, color_b, line_type, s_code, line_width FROM DISP_COLOR_M"
				+ " WHERE window_code = ?"
				+ " AND kind_code = ?"
				+ " ORDER BY window_code, kind_code, item_code";
			// Window code first, then kind code, matching the placeholder order.
			cmd.Parameters.AddWithValue("@window_code", w_id ?? "");
			cmd.Parameters.AddWithValue("@kind_code", k_id ?? "");
		}

		// 画面ID、種類ID、アイテムIDの保存コマンド(ディフォルト値)
		private void default_commandText(OleDbCommand cmd) {
			// Same columns and order as the saved-value query, read from the defaults table
			// instead.
			cmd.CommandText =
				"SELECT window_code, kind_code, item_code, color_r, color_g, color_b, line_type, s_code, line_width FROM DEFAULT_COLOR_M"
				+ " ORDER BY window_code, kind_code, item_code";
		}
		private void default_commandText(OleDbCommand cmd, string w_id) {
			cmd.CommandText =
				"SELECT window_code, kind_code, item_code, color_r, color_g, color_b, line_type, s_code, line_width FROM DEFAULT_COLOR_M"
				+ " WHERE window_code = ?"
				+ " ORDER BY window_code, kind_code, item_code";
			cmd.Parameters.AddWithValue("@window_code", w_id ?? "");
		}
		private void default_commandText(OleDbCommand cmd, string w_id, string k_id) {
			cmd.CommandText =
				"SELECT window_code, kind_code, item_code, color_r, color_g, color_b, line_type, s_code, line_width FROM DEFAULT_COLOR_M"
				+ " WHERE window_code = ?"
				+ " AND kind_code = ?"
				+ " ORDER BY window_code, kind_code, item_code";
			cmd.Parameters.AddWithValue("@window_code", w_id ?? "");
			cmd.Parameters.AddWithValue("@kind_code", k_id ?? "");
		}
		#endregion

		#region -- DColorItem --
		// DMBから取得した色情報の構造体
		private class DMDBColorItem : ICloneable {
			#region -- private variable --
			private string	mWinID = "";	// 画面ID
			private string	mKindID = "";	// 種類ID
			private string	mItemID = "";	// アイテムID
			private Color	mColor;			// 設定したカラー値
			private int		mLineType = 0;	// 設定したライン属性
			private	int		mLineWidth = 0;	// 線の太さ
			/// <summary>
			/// 1 means the entry is pending a write to DISP_COLOR_M; 0 means nothing is pending.
			/// </summary>
			private int		mUpdateFlag = 0;
			/// <summary>
			/// Snapshot code from s_code; it is read-only after construction.
			/// </summary>
			private	string	mSID = "";
			#endregion

			#region -- property --
			public string WinID {
				get { return mWinID; }
			}
			public string KindID {
				get { return mKindID; }
			}
			public string ItemID {
				get { return mItemID; }
			}
			public Color ItemColor {
				get { return mColor; }
				set { mColor = value; }
			}
			public int LineType {
				get { return mLineType; }
				set { mLineType = value; }
			}
			public int LineWidth {
				get { return mLineWidth; }
				set { mLineWidth = value; }
			}
			public int UpdateFlag {
				get { return mUpdateFlag; }
				set { mUpdateFlag = value; }
			}
			public string SID {
				get { return mSID;}
			}
			#endregion

			#region -- public variable --
			/// <summary>
			/// The update flag always starts at 0; loaders and Clone set it afterwards.
			/// </summary>
			public DMDBColorItem(string w_id, string k_id, string i_id, Color color, int line, string s_id, int lineWidth) {
				mWinID =  w_id;
				mKindID = k_id;
				mItemID = i_id;
				mColor = color;
				mLineType = line;
				mUpdateFlag = 0;
				mSID = s_id;
				mLineWidth = lineWidth;
			}
			#endregion

			#region -- public method --
			public object Clone(){
				DMDBColorItem clone = new DMDBColorItem(mWinID, mKindID, mItemID, mColor, mLineType, mSID, mLineWidth);
				// The flag is copied so that a clone keeps pending writes and can save them
				// itself.
				clone.UpdateFlag = mUpdateFlag;
				return clone;
			}
			#endregion
		}
		#endregion
	}
}
