using Dorriren.Core;
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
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
        /// This returns the live list rather than a copy, so changes made by a caller show up in
        /// the manager.
        /// </summary>
        public ArrayList PrintEntry
        {
            get { return mPrintEntryArray; }
        }

        #region "定数"

        // エントリー登録時のパラメータ名
        private const string PARAM_DISP_NAME = "disp_name";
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

        public enum PrintType
        {
            Manyual = 0,
            Auto_Real,
            Auto_Close,
            Auto_Past
        }

        public enum ContractType
        {
            Near = 0, //期近
            Far, //期先
            Designate, //限月指定
            All, //全限月
            NONE
        }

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

        public DPfPrintManager()
        {
            InitializeComponent();

            GetPrintEntry();
            CreateAutoPrintView();
        }

        /// <summary>
        /// The single instance is built by the static field initializer, so the database read runs
        /// when the type is first used.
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
        /// A new settings view is created on every call and shown modally; the call returns only
        /// after it closes.
        /// </summary>
        public void ShowPrintSetView()
        {
            mPrintSetDlg = new DPfPrintSetView();
            mPrintSetDlg.ShowDialog();
        }

        #endregion

        #region "DB関連"

        /// <summary>
        /// DBファイルからプリント予約リストを取得する
        /// </summary>
        private void GetPrintEntry()
        {
            // Holds the regist_num of the row currently under the reader, or -1 once the rows are
            // used up.
            int tmpNo = 0;

            try
            {
                // コネクションをオープンする
                OleDbConnection cnn = DSystemStatus.Instance.ADOConnectUserMDB();
                // Without a connection the list stays empty and no message is shown.
                if (cnn == null)
                {
                    return;
                }

                OleDbCommand cmd = cnn.CreateCommand();
                // Rows must come ordered by regist_num, then regist_contents_num. The loops below
                // group only consecutive rows, so unordered rows would split one reservation or
                // detail into several.
                cmd.CommandText = "SELECT     PRINT_ENTRY.regist_num,     PRINT_ENTRY.regist_name,     PRINT_ENTRY.auto_flag,     PRINT_ENTRY.repeat_flag,     PRINT_ENTRY.print_time,     PRINT_ENTRY.print_flag,     PRINT_DETAIL_ENTRY.regist_contents_num,     PRINT_DETAIL_ENTRY.param_name,     PRINT_DETAIL_ENTRY.item FROM     PRINT_DETAIL_ENTRY         INNER JOIN PRINT_ENTRY         ON PRINT_DETAIL_ENTRY.regist_num = PRINT_ENTRY.regist_num ORDER BY     PRINT_ENTRY.regist_num,     PRINT_DETAIL_ENTRY.regist_contents_num; ";

                OleDbDataReader rdr = cmd.ExecuteReader();

                if (rdr.Read())
                {
                    // Each pass starts with the reader already on an unconsumed row. The outer
                    // loop ends only when the reader has been closed at the end of data.
                    do
                    {
                        DPfPrintEntry entry = new DPfPrintEntry();
                        DPfPrintDetailEntry detail;

                        // Because rows arrive in ascending order, the last value assigned is the
                        // maximum, and new registrations number from it. With no rows the maximum
                        // stays 0.
                        entry.RegistNum = rdr.GetInt16(0);
                        tmpNo = entry.RegistNum;

                        //登録番号の最大値を保存！
                        mRegistNumMax = entry.RegistNum;

                        #region "エントリ情報の読込"

                        if (!rdr.IsDBNull(1)) entry.PrintEntryName = rdr.GetString(1);
                        if (!rdr.IsDBNull(2)) entry.AutoFlag = rdr.GetInt16(2);
                        if (!rdr.IsDBNull(3)) entry.RepeatFlag = rdr.GetInt16(3);
                        if (!rdr.IsDBNull(5)) entry.PrintFlag = rdr.GetInt16(5);
                        // The column is already a DateTime, so the conversion returns it
                        // unchanged.
                        if (!rdr.IsDBNull(4)) entry.PrintTime = Convert.ToDateTime(rdr.GetDateTime(4));

                        #endregion

                        #region "詳細情報の読込"

                        do
                        {
                            detail = new DPfPrintDetailEntry();
                            int tmpEntryNo, tmpDetailNo;

                            // This holds regist_contents_num, not the reservation's regist_num.
                            detail.RegistNum = rdr.GetInt16(6);
                            mRegistContentsNumMax = detail.RegistNum;

                            do
                            {

                                // Each row carries one parameter name and value for a detail.
                                // Names not listed here are skipped. A non-numeric value in a
                                // numeric parameter makes Convert.ToInt16 throw, which lands in
                                // the catch below. Reservations added before that point stay in
                                // the list.
                                switch (rdr.GetString(7))
                                {
                                    case PARAM_DISP_NAME:
                                        if (!rdr.IsDBNull(8)) detail.DispName = rdr.GetString(8);
                                        break;
                                    case PARAM_CONTENTS_TYPE:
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
                                    // Closing the reader here is what ends the outer loop. The -1
                                    // values make the number comparisons in the inner loops stop.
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

        #endregion
    }
}
