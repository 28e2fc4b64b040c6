/*
 * Loads print entries from the user database, builds a hidden view for each entry's detail items,
 * and prints all of an entry's views as one document once each has received its data. A single
 * instance is created by a static field initializer; its constructor reads the entries and then
 * prepares the automatic ones. CreateHiddenView registers an entry as either the one manual job
 * (mExecPe) or one of the automatic jobs (mExecAutoPeArray) and starts the data requests.
 * StartPrint is called for each view as data arrives and prints only when every view of the entry
 * is ready. UpdateEntry rewrites both tables from mPrintEntryArray, and UpdateEntryEnd saves only
 * the print time and flag of automatic entries.
 */
using Dorriren.Core;
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Dorriren.Profit
{
    /// <summary>
    /// DPfPrintManager の概要の説明です。
    /// </summary>
    public class DPfPrintManager : DView, IDisposable
    {

        /// <summary>
        /// Returns the live list itself, so adding or removing entries through it changes what
        /// UpdateEntry writes and what CreateAutoPrintView scans.
        /// </summary>
        public ArrayList PrintEntry
        {
            get { return mPrintEntryArray; }
        }

        #region "定数"

        // エントリー登録時のパラメータ名
        private const string PARAM_DISP_NAME = "disp_name";
        /// <summary>
        /// These strings are the param_name keys of PRINT_DETAIL_ENTRY: UpdateEntry writes one row
        /// per key for every detail, and GetPrintEntry matches on them, so rows stored under a name
        /// not listed here are skipped on load.
        /// </summary>
        private const string PARAM_CONTENTS_TYPE = "contents_type";
        private const string PARAM_REQUEST_CODE = "request_code";
        private const string PARAM_TRADE_TYPE = "trade_type";
        private const string PARAM_UNIT = "unit";
        private const string PARAM_CONTRACT = "contract";
        private const string PARAM_CONTRACT_TYPE = "contract_type";
        private const string PARAM_FOUR_PRICE_TYPE = "four_price_type";

        private const float INCH = 2.541045f;

        #endregion    

        #region "プリント情報構造体定義"

        /// <summary>
        /// Only Manyual is treated as a manual print; every other value is handled as automatic,
        /// going to mExecAutoPeArray and the news-delivery check in StartPrint.
        /// </summary>
        public enum PrintType
        {
            Manyual = 0,
            Auto_Real,
            Auto_Close,
            Auto_Past
        }

        /// <summary>
        /// On load the stored number is cast to this enum and ContractTypeSelect converts it to the
        /// chart's contract type; Near, NONE and any unlisted number all become NEAR.
        /// </summary>
        public enum ContractType
        {
            Near = 0, //期近
            Far, //期先
            Designate, //限月指定
            All, //全限月
            NONE
        }

       /// <summary>
       /// Numbering starts at 1 to match the contents_type values compared in CreateDetailView; a
       /// detail with any other value gets no hidden view.
       /// </summary>
       private enum ContentsNo
        {
            PriceList = 1,
            Chart,
            News,
            Option
        }

        #endregion

        #region "メンバフィールド"

        // エントリー登録情報の配列！
        private ArrayList mPrintEntryArray = new ArrayList();

        // 自動プリントを実行しているエントリーの配列
        private ArrayList mExecAutoPeArray = new ArrayList();

        // 期先期近情報取得用の構造体
        private struct ContractListBuf
        {
            public string ContractNear;
            public string ContractFar;
        }

        //手動で実行したプリント情報
        private DPfPrintEntry mExecPe = null;

        private ArrayList mContractArray = new ArrayList();

        //メッセージ関連
        private readonly string MES_ERR_DB_TITLE = "DB接続エラー";
        private readonly string MES_ERR_DB_WRITEENTRY = "エントリの書き込みに失敗しまいた。";
        private readonly string MES_ERR_DB_READENTRY = "エントリの読込みに失敗しました。";

        //プリント用フォント名
        private const string PRINT_FONT = "ＭＳ Ｐ明朝";

        /// <summary>
        /// プリントマネージャのインスタンス
        /// </summary>
        private static DPfPrintManager mPrintManager = new DPfPrintManager();

        //エントリ登録時に使用！現時点での最大の登録番号を保存しておく
        private int mRegistNumMax = 0;

        //詳細登録時に使用！現時点での最大の登録番号を保存しておく
        private int mRegistContentsNumMax = 0;

        //印刷設定ビュー
        private DPfPrintSetView mPrintSetDlg = null;

        //自動プリント読と中断フラグ
        private bool mAutoPrintReqFlg = false;

        #endregion

        #region "コンストラクタ、デストラクタ"

        /// <summary>
        /// The order matters: GetPrintEntry must fill mPrintEntryArray before CreateAutoPrintView
        /// scans it. If no main view exists yet, CreateHiddenView returns false and nothing is
        /// registered, so a later call to CreateAutoPrintView can still set those entries up.
        /// </summary>
        public DPfPrintManager()
        {
            InitializeComponent();

            GetPrintEntry();
            CreateAutoPrintView();
        }

        /// <summary>
        /// The instance comes from the static field initializer, so the database read and the
        /// automatic view setup run the first time the class is used.
        /// </summary>
        public static DPfPrintManager Instance
        {
            get { return mPrintManager; }
        }

        ~DPfPrintManager()
        {
        }

        #endregion

        #region "パブリック関数"

        /// <summary>
        /// The dialog is kept in mPrintSetDlg so that EndManualPrint can reach it after a manual
        /// print ends; ShowDialog blocks until it closes.
        /// </summary>
        public void ShowPrintSetView()
        {
            mPrintSetDlg = new DPfPrintSetView();
            mPrintSetDlg.ShowDialog();
        }

        /// <summary>
        /// エントリの印刷内容を非表示画面で作成し、データを要求する。
        /// 印刷はすべての画面のデータが揃った時（StartPrint）に行う。
        /// </summary>
        /// <param name="pe">印刷するエントリ</param>
        /// <param name="dt">印刷対象日付</param>
        /// <param name="type">印刷方法</param>
        /// <returns>true:印刷開始 false:印刷できる画面がない</returns>
        public bool CreateHiddenView(DPfPrintEntry pe, DateTime dt, PrintType type)
        {
            // 手動印刷は一度に一つだけ
            if (type == PrintType.Manyual && mExecPe != null) return false;

            // 非表示画面もメイン画面のMDI子画面として作成する
            DPfMainView main = GetMainView();
            // Without the main view no hidden view can be parented, so nothing is registered and
            // the caller gets false.
            if (main == null) return false;

            // StartPrintFlg is cleared so that a flag left over from an earlier run cannot make
            // StartPrint ignore this one.
            pe.PrintType = type;
            pe.StartPrintFlg = false;

            // 画面をすべて作成してから要求を開始する（先に揃った画面だけで印刷しないように）
            ArrayList views = new ArrayList();
            // Every detail gets the print type and its view. A null view, from a contents type
            // CreateDetailView does not handle, is left out of the request list, and StartPrint
            // also skips it.
            foreach (DPfPrintDetailEntry de in pe.Detail)
            {
                de.PrintType = type;
                de.PrintView = CreateDetailView(de, dt, type, main);
                if (de.PrintView != null) views.Add(de.PrintView);
            }
            // An entry with no usable view is not registered, so a failed manual request does not
            // occupy mExecPe.
            if (views.Count == 0) return false;

            // The entry is registered before any request starts, so FindExecEntry can find it even
            // if a view reports its data during RequestStart.
            if (type == PrintType.Manyual)
                mExecPe = pe;
            else
                mExecAutoPeArray.Add(pe);

            // Requests start only after all views exist, so the readiness check in StartPrint
            // never sees a partial set.
            foreach (DView view in views) view.RequestStart();
            return true;
        }

        /// <summary>
        /// 非表示画面のデータ受信通知。エントリのすべての画面のデータが揃ったら印刷する。
        /// </summary>
        /// <param name="view">データを受信した画面</param>
        public void StartPrint(DView view)
        {
            // Views that belong to no running entry, including those whose entry was already
            // closed, are ignored.
            DPfPrintEntry pe = FindExecEntry(view);
            // 印刷中の画面でない、または印刷処理中
            if (pe == null || pe.StartPrintFlg) return;

            foreach (DPfPrintDetailEntry de in pe.Detail)
            {
                if (de.PrintView == null) continue;
                // If any view cannot print or has not yet received its data, the method returns
                // and waits for a later notification to check again.
                if (!(de.PrintView is IPrintable) || !((IPrintable)de.PrintView).ReceivePrintData) return;
            }

            // 自動印刷は前回の印刷より後に配信された本文を受信した時だけ印刷する
            if (pe.PrintType != PrintType.Manyual)
            {
                // For automatic entries only a news view can trigger printing, and only with a
                // delivered body newer than the last print. For example, with PrintTime 09:00, a
                // body received at 10:00 prints, but one received at 08:59 waits.
                DPfNewsView news = view as DPfNewsView;
                if (news == null || !news.DeliverFlg || news.ReceiveDate <= pe.PrintTime) return;
            }

            // The flag stops a second notification from starting another print of the same entry
            // while this one runs.
            pe.StartPrintFlg = true;
            try
            {
                // Any exception from printing is caught here, so the flag is still cleared and the
                // cleanup below still runs.
                PrintEntryExec(pe);
            }
            catch
            {
            }
            pe.StartPrintFlg = false;

            if (pe.PrintType == PrintType.Manyual)
            {
                EndManualPrint();
            }
            else
            {
                // PrintFlag and PrintTime are saved later by UpdateEntryEnd, and
                // CreateAutoPrintView uses them to decide whether to rebuild the entry on the same
                // day.
                pe.PrintFlag = 1;
                pe.PrintTime = DateTime.Now;
                // 再送しないエントリは1回印刷したら終了
                if (pe.RepeatFlag != 1)
                {
                    // Repeating entries keep their views and stay registered, so each later
                    // delivered news body triggers another print.
                    CloseHiddenView(pe);
                    mExecAutoPeArray.Remove(pe);
                }
            }
        }

        /// <summary>
        /// 手動印刷を終了する（非表示画面を閉じ、印刷設定画面のボタンを戻す）
        /// </summary>
        public void EndManualPrint()
        {
            // Called both from StartPrint and from outside, so the null check makes a second call
            // do nothing.
            if (mExecPe == null) return;
            CloseHiddenView(mExecPe);
            mExecPe = null;
            // The dialog is checked for disposal because it may already be closed when a print
            // finishes.
            if (mPrintSetDlg != null && !mPrintSetDlg.IsDisposed) mPrintSetDlg.LockPrintBtn(true);
        }

        /// <summary>
        /// 手動・自動のすべての印刷を終了する
        /// </summary>
        public void EndPrintAll()
        {
            EndManualPrint();
            // The entries stay in mPrintEntryArray with their flags, so CreateAutoPrintView can
            // register them again afterwards.
            foreach (DPfPrintEntry pe in mExecAutoPeArray) CloseHiddenView(pe);
            mExecAutoPeArray.Clear();
        }

        /// <summary>
        /// 自動印刷エントリの非表示画面を作成する（配信されたら印刷する）
        /// </summary>
        public void CreateAutoPrintView()
        {
            // The system's business date is used, both to expire the printed flag and as the print
            // date for the views.
            DateTime today = DSystemStatus.Instance.DGToday;
            foreach (DPfPrintEntry pe in mPrintEntryArray)
            {
                // Entries already waiting are skipped so that repeated calls do not create
                // duplicate hidden views.
                if (pe.AutoFlag != 1 || mExecAutoPeArray.Contains(pe)) continue;
                // 印刷済フラグは当日の印刷のみ有効
                if (pe.PrintTime.Date != today.Date) pe.PrintFlag = 0;
                // 再送しないエントリは当日印刷済みなら作成しない
                if (pe.RepeatFlag != 1 && pe.PrintFlag == 1) continue;
                // The result is ignored; an entry that could not be set up is simply not
                // registered and is tried again on the next call. Example: a non-repeating entry
                // printed yesterday has its flag reset to 0 above and is rebuilt today.
                CreateHiddenView(pe, today, PrintType.Auto_Real);
            }
        }

        #endregion

        #region "DB関連"

        /// <summary>
        /// DBファイルからプリント予約リストを取得する
        /// </summary>
        private void GetPrintEntry()
        {
            // Holds the regist_num of the row just read ahead, or -1 after the last row, and ends
            // the middle loop when the entry changes.
            int tmpNo = 0;

            try
            {
                // コネクションをオープンする
                OleDbConnection cnn = DSystemStatus.Instance.ADOConnectUserMDB();
                if (cnn == null)
                {
                    return;
                }

                OleDbCommand cmd = cnn.CreateCommand();
                // The ORDER BY on regist_num and then regist_contents_num is what lets the nested
                // loops below group consecutive rows; unsorted rows would split one entry or
                // detail into several.
                cmd.CommandText = "SELECT     PRINT_ENTRY.regist_num,     PRINT_ENTRY.regist_name,     PRINT_ENTRY.auto_flag,     PRINT_ENTRY.repeat_flag,     PRINT_ENTRY.print_time,     PRINT_ENTRY.print_flag,     PRINT_DETAIL_ENTRY.regist_contents_num,     PRINT_DETAIL_ENTRY.param_name,     PRINT_DETAIL_ENTRY.item FROM     PRINT_DETAIL_ENTRY         INNER JOIN PRINT_ENTRY         ON PRINT_DETAIL_ENTRY.regist_num = PRINT_ENTRY.regist_num ORDER BY     PRINT_ENTRY.regist_num,     PRINT_DETAIL_ENTRY.regist_contents_num; ";

                OleDbDataReader rdr = cmd.ExecuteReader();

                // An empty result adds nothing and leaves both maximum counters at 0.
                if (rdr.Read())
                {
                    do
                    {
                        DPfPrintEntry entry = new DPfPrintEntry();
                        DPfPrintDetailEntry detail;

                        // Each new entry starts from the row already current, either the first row
                        // or the one read ahead by the inner loop, so no extra Read is needed.
                        entry.RegistNum = rdr.GetInt16(0);
                        tmpNo = entry.RegistNum;

                        //登録番号の最大値を保存！
                        mRegistNumMax = entry.RegistNum;

                        #region "エントリ情報の読込"

                        if (!rdr.IsDBNull(1)) entry.PrintEntryName = rdr.GetString(1);
                        if (!rdr.IsDBNull(2)) entry.AutoFlag = rdr.GetInt16(2);
                        if (!rdr.IsDBNull(3)) entry.RepeatFlag = rdr.GetInt16(3);
                        if (!rdr.IsDBNull(5)) entry.PrintFlag = rdr.GetInt16(5);
                        // A NULL print_time leaves PrintTime at its default, which the update
                        // methods write back as NULL.
                        if (!rdr.IsDBNull(4)) entry.PrintTime = Convert.ToDateTime(rdr.GetDateTime(4));

                        #endregion

                        #region "詳細情報の読込"

                        // The middle loop builds one detail for each run of rows that share
                        // regist_contents_num within the current entry.
                        do
                        {
                            detail = new DPfPrintDetailEntry();
                            int tmpEntryNo, tmpDetailNo;

                            detail.RegistNum = rdr.GetInt16(6);
                            // This keeps the last detail number seen, which is the last detail of
                            // the last entry, not necessarily the largest number overall.
                            mRegistContentsNumMax = detail.RegistNum;

                            // The inner loop reads one parameter per row. Example: rows (1,1,a),
                            // (1,1,b), (1,2,a), (2,1,a) fill detail 1 from the first two rows; the
                            // third row ends the inner loop but not the middle one; the fourth
                            // ends the middle loop and starts entry 2.
                            do
                            {

                                // An unknown name matches no case and is ignored.
                                switch (rdr.GetString(7))
                                {
                                    case PARAM_DISP_NAME:
                                        if (!rdr.IsDBNull(8)) detail.DispName = rdr.GetString(8);
                                        break;
                                    case PARAM_CONTENTS_TYPE:
                                        // A non-numeric string makes Convert.ToInt16 throw
                                        // FormatException, which goes to the catch below; entries
                                        // added before that remain in the list.
                                        if (!rdr.IsDBNull(8)) detail.ContentsType = Convert.ToInt16(rdr.GetString(8));
                                        break;
                                    case PARAM_REQUEST_CODE:
                                        if (!rdr.IsDBNull(8)) detail.RequestCode = rdr.GetString(8);
                                        break;
                                    case PARAM_TRADE_TYPE:
                                        if (!rdr.IsDBNull(8)) detail.TradeType = rdr.GetString(8);
                                        break;
                                    case PARAM_UNIT:
                                        if (!rdr.IsDBNull(8)) detail.Unit = rdr.GetString(8);
                                        break;
                                    case PARAM_CONTRACT:
                                        if (!rdr.IsDBNull(8)) detail.Contract = rdr.GetString(8);
                                        break;
                                    case PARAM_CONTRACT_TYPE:
                                        if (!rdr.IsDBNull(8)) detail.ContractType = ContractTypeSelect(Convert.ToInt16(rdr.GetString(8)));
                                        break;
                                    case PARAM_FOUR_PRICE_TYPE:
                                        if (!rdr.IsDBNull(8)) detail.FourPriceType = Convert.ToInt16(rdr.GetString(8));
                                        break;
                                }


                                // 次のレコードを読んでループする
                                if (rdr.Read())
                                {
                                    tmpEntryNo = rdr.GetInt16(0);
                                    tmpDetailNo = rdr.GetInt16(6);

                                }
                                else
                                {
                                    // Closing the reader here ends the outer loop through
                                    // IsClosed, and the -1 values end both inner loops.
                                    rdr.Close();
                                    tmpEntryNo = -1;
                                    tmpDetailNo = -1;
                                }
                                tmpNo = tmpEntryNo;
                            } while (entry.RegistNum == tmpNo && detail.RegistNum == tmpDetailNo);

                            //看板プリントの場合はユーザーレベルをチェックしてから追加する
                            if (ChkUserLevel(detail.ContentsType))
                            {
                                //ユーザーレベルがOKならdetailに追加
                                entry.Detail.Add(detail);
                            }
                            //ニュースでユーザーレベルNGならdetailに何も入ってない状態！

                        } while (entry.RegistNum == tmpNo);

                        #endregion

                        //変換の結果detailに何も入ってないならentryを追加しない
                        if (entry.Detail.Count != 0) mPrintEntryArray.Add(entry);

                    } while (!rdr.IsClosed);
                }

                cnn.Close();
            }
            catch
            {
                MessageBox.Show(MES_ERR_DB_READENTRY, MES_ERR_DB_TITLE);
            }
        }

        /// <summary>
        /// プリント予約リストをDBファイルに書き込む（全件を書き直す）
        /// </summary>
        public void UpdateEntry()
        {
            try
            {
                OleDbConnection cnn = DSystemStatus.Instance.ADOConnectUserMDB();
                if (cnn == null)
                {
                    return;
                }

                // The deletes and inserts share one transaction, so a failure before Commit leaves
                // the stored tables as they were.
                OleDbTransaction trn = cnn.BeginTransaction();
                OleDbCommand cmd = cnn.CreateCommand();
                cmd.Transaction = trn;
                // Because both tables are cleared first, an entry or detail dropped at load by
                // ChkUserLevel is not written back.
                cmd.CommandText = "DELETE * FROM PRINT_DETAIL_ENTRY";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "DELETE * FROM PRINT_ENTRY";
                cmd.ExecuteNonQuery();

                // Unlike GetPrintEntry, the counters here end up as the true maximum numbers.
                mRegistNumMax = 0;
                mRegistContentsNumMax = 0;
                foreach (DPfPrintEntry entry in mPrintEntryArray)
                {
                    cmd.CommandText = "INSERT INTO PRINT_ENTRY (regist_num, regist_name, auto_flag, repeat_flag, print_time, print_flag) VALUES (?, ?, ?, ?, ?, ?)";
                    cmd.Parameters.Clear();
                    // A number outside the Int16 range throws OverflowException, which reaches the
                    // catch before Commit.
                    cmd.Parameters.AddWithValue("regist_num", Convert.ToInt16(entry.RegistNum));
                    cmd.Parameters.AddWithValue("regist_name", entry.PrintEntryName);
                    cmd.Parameters.AddWithValue("auto_flag", Convert.ToInt16(entry.AutoFlag));
                    cmd.Parameters.AddWithValue("repeat_flag", Convert.ToInt16(entry.RepeatFlag));
                    // DateTime.MinValue, the value of a time that was never set, is stored as
                    // NULL, and the load leaves NULL at the default.
                    cmd.Parameters.AddWithValue("print_time", entry.PrintTime == DateTime.MinValue ? (object)DBNull.Value : entry.PrintTime);
                    cmd.Parameters.AddWithValue("print_flag", Convert.ToInt16(entry.PrintFlag));
                    cmd.ExecuteNonQuery();
                    if (entry.RegistNum > mRegistNumMax) mRegistNumMax = entry.RegistNum;

                    foreach (DPfPrintDetailEntry detail in entry.Detail)
                    {
                        // Every detail always writes all eight keys, so a reload sees each
                        // parameter even when its value is null.
                        InsertDetailParam(cmd, entry, detail, PARAM_DISP_NAME, detail.DispName);
                        InsertDetailParam(cmd, entry, detail, PARAM_CONTENTS_TYPE, detail.ContentsType.ToString());
                        InsertDetailParam(cmd, entry, detail, PARAM_REQUEST_CODE, detail.RequestCode);
                        InsertDetailParam(cmd, entry, detail, PARAM_TRADE_TYPE, detail.TradeType);
                        InsertDetailParam(cmd, entry, detail, PARAM_UNIT, detail.Unit);
                        InsertDetailParam(cmd, entry, detail, PARAM_CONTRACT, detail.Contract);
                        InsertDetailParam(cmd, entry, detail, PARAM_CONTRACT_TYPE, ((int)detail.ContractType).ToString());
                        InsertDetailParam(cmd, entry, detail, PARAM_FOUR_PRICE_TYPE, detail.FourPriceType.ToString());
                        if (detail.RegistNum > mRegistContentsNumMax) mRegistContentsNumMax = detail.RegistNum;
                    }
                    // EditFlg is cleared as each entry is written, before the transaction commits.
                    entry.EditFlg = false;
                }

                trn.Commit();
                cnn.Close();
            }
            catch
            {
                MessageBox.Show(MES_ERR_DB_WRITEENTRY, MES_ERR_DB_TITLE);
            }
        }

        /// <summary>
        /// 終了時に自動印刷の印刷済フラグと時刻をDBファイルに書き込む
        /// </summary>
        public void UpdateEntryEnd()
        {
            // 配信を待っている自動印刷は終了時刻まで印刷済みとする
            foreach (DPfPrintEntry entry in mExecAutoPeArray) entry.PrintTime = DateTime.Now;

            try
            {
                // Waiting automatic entries get the exit time even if they never printed;
                // PrintFlag is unchanged. After a restart only news delivered after that time
                // prints them.
                OleDbConnection cnn = DSystemStatus.Instance.ADOConnectUserMDB();
                if (cnn == null)
                {
                    return;
                }

                OleDbCommand cmd = cnn.CreateCommand();
                // OleDb binds ? placeholders by position, so the AddWithValue order below must
                // follow the SQL; the names given are not used for matching.
                cmd.CommandText = "UPDATE PRINT_ENTRY SET print_time = ?, print_flag = ? WHERE regist_num = ?";
                foreach (DPfPrintEntry entry in mPrintEntryArray)
                {
                    // Only automatic entries are updated; the stored values of the others are left
                    // as they are.
                    if (entry.AutoFlag != 1) continue;
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("print_time", entry.PrintTime == DateTime.MinValue ? (object)DBNull.Value : entry.PrintTime);
                    cmd.Parameters.AddWithValue("print_flag", Convert.ToInt16(entry.PrintFlag));
                    cmd.Parameters.AddWithValue("regist_num", Convert.ToInt16(entry.RegistNum));
                    cmd.ExecuteNonQuery();
                }
                cnn.Close();
            }
            catch
            {
                MessageBox.Show(MES_ERR_DB_WRITEENTRY, MES_ERR_DB_TITLE);
            }
        }

        /// <summary>
        /// 詳細情報のパラメータを1行書き込む
        /// </summary>
        private void InsertDetailParam(OleDbCommand cmd, DPfPrintEntry entry, DPfPrintDetailEntry detail, string paramName, string item)
        {
            // Each call writes one key/value row; a null value is stored as NULL, which
            // GetPrintEntry skips, leaving that field at its default on load.
            cmd.CommandText = "INSERT INTO PRINT_DETAIL_ENTRY (regist_num, regist_contents_num, param_name, item) VALUES (?, ?, ?, ?)";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("regist_num", Convert.ToInt16(entry.RegistNum));
            cmd.Parameters.AddWithValue("regist_contents_num", Convert.ToInt16(detail.RegistNum));
            cmd.Parameters.AddWithValue("param_name", paramName);
            cmd.Parameters.AddWithValue("item", item == null ? (object)DBNull.Value : item);
            cmd.ExecuteNonQuery();
        }

        #endregion

        #region "印刷関連"

        private void InitializeComponent()
        {
            this.Name = "DPfPrintManager";
            this.Text = "DPfPrintManager";
        }

        /// <summary>
        /// メイン画面を取得する（無い時はnull）
        /// </summary>
        private DPfMainView GetMainView()
        {
            // Returns the first DPfMainView in the container, or null when none is open.
            foreach (DView v in DViewContainer.Instance)
            {
                if (v is DPfMainView) return (DPfMainView)v;
            }
            return null;
        }

        /// <summary>
        /// 印刷中のエントリから画面を含むものを探す
        /// </summary>
        private DPfPrintEntry FindExecEntry(DView view)
        {
            // A copy is searched with the manual entry first, so the manual entry wins if a view
            // appears in both.
            ArrayList peArray = new ArrayList(mExecAutoPeArray);
            if (mExecPe != null) peArray.Insert(0, mExecPe);
            foreach (DPfPrintEntry pe in peArray)
            {
                foreach (DPfPrintDetailEntry de in pe.Detail)
                {
                    if (de.PrintView != null && de.PrintView == view) return pe;
                }
            }
            return null;
        }

        /// <summary>
        /// 印刷内容の非表示画面をFormStatusから作成する
        /// </summary>
        private DView CreateDetailView(DPfPrintDetailEntry de, DateTime dt, PrintType type, DPfMainView main)
        {
            // 当日は最新データ、過去はデータ日付で印刷する
            bool realMode = (dt.Date == DSystemStatus.Instance.DGToday.Date);
            // Example: a date equal to DGToday gives realMode true and an empty PastDate; any
            // other day gives an eight-digit yyyyMMdd string.
            DView view = null;

            switch (de.ContentsType)
            {
                case (int)ContentsNo.PriceList:
                case (int)ContentsNo.Option:
                    DPfPLFormStatus plFs = CreatePLFormStatus(de);
                    plFs.RealMode = realMode;
                    plFs.PastDate = realMode ? "" : dt.ToString("yyyyMMdd");
                    // Besides the index conversion below, a null Contract converts to 0 and so
                    // gives index -1, and a non-numeric one throws FormatException up through
                    // CreateHiddenView.
                    view = plFs.CreateView(main);
                    // 限月の値(1～6)を限月コンボのインデックスにする
                    if (view is DPfPLOptionView) ((DPfPLOptionView)view).PrintContractIndex = Convert.ToInt32(de.Contract) - 1;
                    break;
                case (int)ContentsNo.Chart:
                    DPfChartNormalFormStatus chFs = new DPfChartNormalFormStatus(de.RequestCode, de.DispName, de.TradeType, de.Contract, de.ContractType, new DChartInterface(), DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.HIDE);
                    // The stored number is cast to the chart enum without a range check.
                    chFs.FourPriceType = (DConstChartParameter.FOUR_PRICE_TYPE)de.FourPriceType;
                    chFs.RealMode = realMode;
                    // For a past day the chart shows a period ending on that day instead of live
                    // data.
                    if (!realMode)
                    {
                        chFs.DisplayPriodMode = true;
                        chFs.DisplayPriodEnd = dt.ToString("yyyy/MM/dd");
                    }
                    view = chFs.CreateView(main);
                    break;
                case (int)ContentsNo.News:
                    DPfNSikyoFormStatus nFs = new DPfNSikyoFormStatus(de.RequestCode, de.DispName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.HIDE);
                    view = nFs.CreateView(main);
                    // Non-manual views get PrintAutoFlg. For a past day, ReceiveDate is set to
                    // that day, which StartPrint compares with the entry's PrintTime.
                    if (view is DPfNewsView)
                    {
                        ((DPfNewsView)view).PrintAutoFlg = (type != PrintType.Manyual);
                        if (!realMode) ((DPfNewsView)view).ReceiveDate = dt;
                    }
                    break;
            }
            // Null for any contents type not matched above.
            return view;
        }

        /// <summary>
        /// 取引種別から相場表のFormStatusを作成する
        /// </summary>
        private DPfPLFormStatus CreatePLFormStatus(DPfPrintDetailEntry de)
        {
            string code = de.RequestCode;
            string name = de.DispName;
            DConstFormStatus.DI_TYPE di = DConstFormStatus.DI_TYPE.MDI;
            DConstFormStatus.VIEW_TYPE vt = DConstFormStatus.VIEW_TYPE.HIDE;

            // Any trade type not listed falls through to the Zaraba price list.
            switch (new DTradeType(de.TradeType).TradeType)
            {
                case DTradeType.TRADE_TYPE.KAIGAI:
                    // Example: name "A" with unit "B" becomes "A (B)"; a null or empty unit leaves
                    // the name unchanged.
                    if (de.Unit != null && de.Unit != "") name = name + " (" + de.Unit + ")";
                    return new DPfPLKaigaiFormStatus(code, name, di, vt);
                case DTradeType.TRADE_TYPE.ITAYOSE:
                    return new DPfPLItayoseFormStatus(code, name, di, vt);
                case DTradeType.TRADE_TYPE.OPTION:
                    return new DPfPLOptionFormStatus(code, name, di, vt);
                case DTradeType.TRADE_TYPE.GENBUTU:
                case DTradeType.TRADE_TYPE.GENBUTUREAL:
                case DTradeType.TRADE_TYPE.GENBUTUITA:
                case DTradeType.TRADE_TYPE.GENBUTUITAREAL:
                case DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL:
                    return new DPfPLGenbutsuFormStatus(code, name, di, vt);
                case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI:
                case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_REAL:
                case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA:
                case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA_REAL:
                    return new DPfPLGenbutsuKaigaiFormStatus(code, name, di, vt);
                case DTradeType.TRADE_TYPE.YEN:
                case DTradeType.TRADE_TYPE.YENREAL:
                case DTradeType.TRADE_TYPE.NYYEN:
                case DTradeType.TRADE_TYPE.NYYENREAL:
                    return new DPfPLYenFormStatus(code, name, di, vt);
                case DTradeType.TRADE_TYPE.INDEX:
                case DTradeType.TRADE_TYPE.INDEXREAL:
                    return new DPfPLNikkeiAverageFormStatus(code, name, di, vt);
                default:
                    return new DPfPLZarabaFormStatus(code, name, di, vt);
            }
        }

        /// <summary>
        /// エントリの非表示画面を閉じる
        /// </summary>
        private void CloseHiddenView(DPfPrintEntry pe)
        {
            // May be null; the views then close directly.
            DPfMainView main = GetMainView();
            foreach (DPfPrintDetailEntry de in pe.Detail)
            {
                DView view = de.PrintView;
                // PrintView is cleared before closing, so FindExecEntry no longer matches a view
                // that is being closed.
                de.PrintView = null;
                // BeginInvoke needs a window handle, so without a main view or its handle the view
                // is closed at once.
                if (view == null || view.IsDisposed) continue;
                // 画面の更新処理中に呼ばれるため、閉じるのは処理が戻ってから
                if (main != null && main.IsHandleCreated)
                    main.BeginInvoke(new MethodInvoker(view.Close));
                else
                    view.Close();
            }
        }

        /// <summary>
        /// エントリの画面を1つの印刷ドキュメントで印刷する（手動のプレビュー指定時はプレビュー）
        /// </summary>
        private void PrintEntryExec(DPfPrintEntry pe)
        {
            // Only manual printing shows a dialog, and only manual printing honors PreviewFlg;
            // automatic printing goes straight to the printer.
            bool manual = (pe.PrintType == PrintType.Manyual);
            DPfMainView main = GetMainView();
            // Without the main view nothing prints and PrintEx keeps its earlier value.
            if (main == null) return;
            ArrayList views = new ArrayList();
            foreach (DPfPrintDetailEntry de in pe.Detail)
            {
                if (de.PrintView is IPrintable) views.Add(de.PrintView);
            }
            // 自動印刷はダイアログを出さずにプリンタへ出力する
            DPrintDocumentEx pd = main.PrintDocumentExec((IPrintable[])views.ToArray(typeof(IPrintable)), pe.PrintEntryName, manual && pe.PreviewFlg, manual);
            // A null result also leaves the earlier PrintEx in place.
            if (pd != null) pe.PrintEx = pd;
        }

        /// <summary>
        /// 表示内容のユーザーレベルチェック（登録設定画面と同じ判定）
        /// </summary>
        private bool ChkUserLevel(int contentsType)
        {
            // Uses the same check as the entry settings screen, so the load filter and that screen
            // agree on which contents are allowed.
            return DPfPrintEntrySetView.ChkUserLevel(contentsType);
        }

        /// <summary>
        /// DBの線種の値をチャートの線種にする
        /// </summary>
        private DConstChartParameter.CONTRACT_TYPE ContractTypeSelect(short value)
        {
            // Only Far, Designate and All map to their own chart values; everything else,
            // including NONE, becomes NEAR.
            switch ((ContractType)value)
            {
                case ContractType.Far:
                    return DConstChartParameter.CONTRACT_TYPE.FAR;
                case ContractType.Designate:
                    return DConstChartParameter.CONTRACT_TYPE.DESIGNATE;
                case ContractType.All:
                    return DConstChartParameter.CONTRACT_TYPE.ALL;
                default:
                    return DConstChartParameter.CONTRACT_TYPE.NEAR;
            }
        }

        #endregion
    }
}
