/*
 * Shows the snapshot list for one product group, with its title set to the group detail name
 * stored for the current snapshot. Display comes from the base spread view. Only the title lookup
 * is overridden: it reads SNAP_SHOT_M by the form status search code.
 */
using System;
using System.Data.OleDb;

using Dorriren.Core;

namespace Dorriren.Profit
{
    // スナップショット一覧表示（製品グループ内別）
    public class DPfSSPGeniListView : DPfSSPGeniSpreadView
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fstatus">フォーム状態</param>
        public DPfSSPGeniListView(DFormStatus fstatus)
            : base(fstatus)
        {
        }

        /// <summary>
        /// タイトル文字列の取得
        /// </summary>
        /// <returns>タイトル文字列</returns>
        protected override string GetTitleCaption()
        {
            // タイトル
            string caption = "";

            // An OleDb error goes to ErrorExitSystem. If that call returns, the title is empty.
            try
            {
                // データベースとのOleDb接続
                using (OleDbConnection oleDbCon = DSystemStatus.Instance.ADOConnectUserMDB())
                {
                    // スナップショットのグループ明細名を取得する
                    OleDbCommand oleDbCom = oleDbCon.CreateCommand();

                    // グループ明細名の読み込みクエリ
                    string cmdTxt  = "";
                    
                    cmdTxt += "Select group_detail_name ";
                    cmdTxt += "From SNAP_SHOT_M ";
                    cmdTxt += "Where ";
                    // OleDb binds ? placeholders by position, so the parameter name below is
                    // ignored and only its order counts.
                    cmdTxt += "snap_shot_code = ? ";

                    oleDbCom.CommandText = cmdTxt;
                    // A null search code is sent as an empty string, so the query still gets a
                    // value.
                    oleDbCom.Parameters.AddWithValue("@snap_shot_code", (object)FormStatus.SearchCode ?? string.Empty);
                    // グループ明細名
                    using (OleDbDataReader oleDbReader = oleDbCom.ExecuteReader())
                    {
                        // Only the first row is used. With no row or a NULL name the caption stays
                        // empty.
                        if (oleDbReader.Read() && !oleDbReader.IsDBNull(0))
                        {
                            // Padding is trimmed, e.g. "Group A   " becomes "Group A".
                            caption = oleDbReader.GetString(0).Trim();
                        }

                        oleDbReader.Close();
                    }

                    oleDbCon.Close();
                }
            }
            catch (OleDbException e)
            {
                DSystemStatus.Instance.ErrorExitSystem(e);
            }

            return caption;
        }
    }
}
