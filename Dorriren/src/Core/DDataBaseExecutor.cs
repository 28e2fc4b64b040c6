/*
 * Runs SQL text against one OleDbConnection supplied by the caller, reusing a single command
 * created from it, with optional transaction control. The constructor does not open the
 * connection, so the caller must open it before BeginTransaction, Execute or RecordCheck. Commit,
 * Rollback, Close and Dispose all close an open connection, and Execute calls Rollback on an
 * OleDbException, so after any of these the connection must be reopened before more work. OleDb
 * errors are not rethrown: Execute and RecordCheck pass them to
 * DSystemStatus.Instance.ErrorExitSystem and return false or OTHER.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Dorriren.Core {
    /// <summary>
    /// データベース実行クラス
    /// </summary>
    public sealed class DDataBaseExecutor : IDisposable {

        /// <summary>
        /// レコードの状態を定義
        /// </summary>
        public enum RECORD_STATUS : int {
            INSERT = 0,     // 挿入
            UPDATE = 1,     // 更新
            OTHER  = 2      // その他
        }

        /// <summary>
        /// コネクション
        /// </summary>
        private OleDbConnection mConn = null;
        public OleDbConnection Connection {
            get { return mConn; }
        }

        /// <summary>
        /// コマンド
        /// </summary>
        private OleDbCommand mCommand = null;

        /// <summary>
        /// トランザクション
        /// </summary>
        private OleDbTransaction mTrans = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="con">コネクション</param>
        public DDataBaseExecutor(OleDbConnection con) {
            // Rejecting null here means mConn and mCommand are never null afterwards;
            // BeginTransaction and RecordCheck rely on this without checking.
            if (con != null) {
                mConn = con;
                mCommand = mConn.CreateCommand();
            } else {
                throw new ArgumentNullException("con", "OleDbConnectionがnullです。");
            }
        }

        /// <summary>
        /// 破棄
        /// </summary>
        void IDisposable.Dispose() {
            // This is an explicit interface implementation, so Dispose is reached only through an
            // IDisposable reference, such as a using block.
            if (mConn != null && mConn.State == ConnectionState.Open) {
                mConn.Close();
            }
        }

        /// <summary>
        /// トランザクション開始
        /// </summary>
        public void BeginTransaction() {
            mTrans = mConn.BeginTransaction();
            // OleDb requires a command's Transaction to match the connection's pending
            // transaction, otherwise executing the command throws, so the shared command is bound
            // to the new transaction here.
            mCommand.Transaction = mTrans;
        }

        /// <summary>
        /// コミット
        /// </summary>
        public void Commit() {
            if (mConn != null) {
                if (mTrans != null) {
                    mTrans.Commit();
                }
                if (mConn.State == ConnectionState.Open) {
                    mConn.Close();
                }
            }
        }

        /// <summary>
        /// ロールバック
        /// </summary>
        public void Rollback() {
            if (mConn != null) {
                // After a commit or rollback, the transaction's Connection is null, so this check
                // keeps a second Rollback, including the one Execute makes, from throwing.
                if (mTrans != null && mTrans.Connection != null) {
                    mTrans.Rollback();
                }
                if (mConn.State == ConnectionState.Open) {
                    mConn.Close();
                }
            }
        }

        /// <summary>
        /// 接続を閉じる
        /// </summary>
        public void Close() {
            if (mConn != null && mConn.State == ConnectionState.Open) {
                mConn.Close();
            }
        }

        /// <summary>
        /// SQLの実行
        /// </summary>
        /// <param name="sqlStr">SQL文</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool Execute(string sqlStr) {
            // An empty SQL string returns false without touching the database.
            if (mCommand == null || sqlStr == "") {
                return false;
            }
            try {
                mCommand.CommandText = sqlStr;
                mCommand.ExecuteNonQuery();
            } catch (OleDbException ex) {
                Rollback();
                DSystemStatus.Instance.ErrorExitSystem(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// レコードの存在確認
        /// </summary>
        /// <param name="sqlStr">SQL文</param>
        /// <returns>レコードの状態</returns>
        public RECORD_STATUS RecordCheck(string sqlStr) {
            // A query returning one or more rows gives UPDATE, and one returning none gives
            // INSERT; only the first Read is checked. Unlike Execute, a failure here does not roll
            // back.
            RECORD_STATUS status = RECORD_STATUS.OTHER;
            try {
                mCommand.CommandText = sqlStr;
                using (OleDbDataReader reader = mCommand.ExecuteReader()) {
                    if (reader.Read()) {
                        status = RECORD_STATUS.UPDATE;
                    } else {
                        status = RECORD_STATUS.INSERT;
                    }
                    reader.Close();
                }
            } catch (OleDbException ex) {
                status = RECORD_STATUS.OTHER;
                DSystemStatus.Instance.ErrorExitSystem(ex);
            }
            return status;
        }
    }
}
