/*
 * Represents one button row of the print management screen: a named list of detail entries plus
 * flags for automatic, repeated and completed printing. ToString puts a prefix on the name
 * according to the automatic and repeat flags. Copy rebuilds the detail list from new
 * DPfPrintDetailEntry copies. IsEqual compares the row's flags and name, then matches each source
 * detail against this row's details regardless of order. Details are added one at a time with
 * InsertDetail and removed all at once with AllDeleteDetail.
 */
using System;
using Dorriren.Core;
using System.Collections;

namespace Dorriren.Profit
{
    /// <summary>
    /// 印刷管理画面６列目の行を管理するクラスです。
    /// </summary>
    public class DPfPrintEntry
    {
        //自動印刷の名称を保持する定数
        private const string APPENDIX_AUTO = "[自動]";
        /// <summary>
        /// Label prefixes: "[自再]" when both the automatic and repeat flags are 1, and "[自動]" when
        /// only the automatic flag is 1.
        /// </summary>
        private const string APPENDIX_REPEAT = "[自再]";

        //登録番号
        private int mRegistNum;
        //押しボタンの総称
        private string mPrintEntryName;
        //自動フラグ(0:自動でない 1:自動)
        private int mAutoFlag = 0;
        //繰り返しフラグ(0:繰り返ししない 1:繰り返しする)
        private int mRepeatFlag = 0;
        //印刷済フラグ
        private int mPrintFlag = 0;
        //プロパティ情報
        Dorriren.Core.DPrintDocumentEx mPrintEx;

        //印刷終了した時間を保持します。
        private DateTime mPrintTime;

        private bool mPreviewFlg = false;

        //印刷方法
        private DPfPrintManager.PrintType mPrintType;

        //編集された時のみDBに保存する場合に使用
        private bool mEditFlg = false;

        private bool mStartPrintFlg = false;

        /// <summary>
        /// 印刷終了した時間の取得・設定
        /// </summary>
        public DateTime PrintTime
        {
            get { return mPrintTime; }
            set { mPrintTime = value; }
        }

        /// <summary>
        /// DPfPrintDetailEntryクラスを参照するコレクションを取得・設定
        /// </summary>
        public ArrayList Detail
        {
            // Setting Detail replaces the list that InsertDetail, AllDeleteDetail, Copy and
            // IsEqual all work on.
            get { return mDetail; }
            set { mDetail = value; }
        }

        /// <summary>
        /// 登録番号の取得・設定
        /// </summary>
        public int RegistNum
        {
            get { return mRegistNum; }
            set { mRegistNum = value; }
        }

        /// <summary>
        /// 押しボタンの総称の取得・設定
        /// </summary>
        public string PrintEntryName
        {
            get { return mPrintEntryName; }
            set { mPrintEntryName = value; }
        }

        /// <summary>
        /// 自動フラグの取得・設定
        /// </summary>
        public int AutoFlag
        {
            get { return mAutoFlag; }
            set { mAutoFlag = value; }
        }

        /// <summary>
        /// 繰り返しフラグの取得・設定
        /// </summary>

        public int RepeatFlag
        {
            get { return mRepeatFlag; }
            set { mRepeatFlag = value; }
        }

        /// <summary>
        /// 印刷済フラグの取得・設定
        /// </summary>
        public int PrintFlag
        {
            get { return mPrintFlag; }
            set { mPrintFlag = value; }
        }

        /// <summary>
        /// 印刷プロパティ情報の取得・設定
        /// </summary>
        public Dorriren.Core.DPrintDocumentEx PrintEx
        {
            get { return mPrintEx; }
            set { mPrintEx = value; }
        }


        /// <summary>
        /// プレビュー表示フラグ　取得・設定
        /// </summary>
        public bool PreviewFlg
        {
            get { return mPreviewFlg; }
            set { mPreviewFlg = value; }
        }

        /// <summary>
        /// 印刷方法の取得・設定
        /// </summary>
        public DPfPrintManager.PrintType PrintType
        {
            get { return mPrintType; }
            set { mPrintType = value; }
        }

        /// <summary>
        /// 編集済みフラグの取得・設定
        /// </summary>

        public bool EditFlg
        {
            get { return mEditFlg; }
            set { mEditFlg = value; }
        }

        /// <summary>
        /// 自動開始印刷フラグ　取得・設定
        /// </summary>

        public bool StartPrintFlg
        {
            get { return mStartPrintFlg; }
            set { mStartPrintFlg = value; }
        }

        /// <summary>
        /// 明細クラスを登録するコレクション
        /// </summary>
        private ArrayList mDetail = new ArrayList();

        /// <summary>
        /// 引数無しのコンストラクタ
        /// </summary>
        public DPfPrintEntry()
        {
        }

        /// <summary>
        /// 押しボタンの名称を返します
        /// </summary>
        /// <returns>押しボタンの名称</returns>
        public override string ToString()
        {
            //自動かつ繰り返し
            if ((mAutoFlag == 1) && (mRepeatFlag == 1))
            {
                // A flag counts as on only when it is exactly 1, and repeat without automatic
                // shows the plain name. For example, the name "P" with both flags at 1 gives
                // "[自再]P".
                return DPfPrintEntry.APPENDIX_REPEAT + mPrintEntryName;
            }
            else if (mAutoFlag == 1)//自動のみ
            {
                return DPfPrintEntry.APPENDIX_AUTO + mPrintEntryName;
            }
            else
            {
                return mPrintEntryName;
            }
        }

        /// <summary>
        /// DPfPrintDetailEntryクラスのインスタンスをコレクションに入れます。
        /// </summary>
        /// <param name="de">明細クラス</param>
        public void InsertDetail(DPfPrintDetailEntry de)
        {
            // There is no duplicate check, so the same entry can be added more than once and then
            // sits in the list twice.
            mDetail.Add(de);
        }

        /// <summary>
        ///コレクションの中のすべてのオブジェクトを削除します。
        /// </summary>
        public void AllDeleteDetail()
        {
            mDetail.Clear();
        }

        /// <summary>
        /// 各フィールドの値をコピーします。
        /// </summary>
        /// <param name="srcPe">コピー元の明細クラス</param>
        public void Copy(DPfPrintEntry srcPe)
        {
            mAutoFlag = srcPe.mAutoFlag;
            mPrintEntryName = srcPe.mPrintEntryName;
            mPrintEx = srcPe.mPrintEx;
            mPrintFlag = srcPe.mPrintFlag;
            mRegistNum = srcPe.mRegistNum;
            mRepeatFlag = srcPe.mRepeatFlag;
            mPrintTime = srcPe.mPrintTime;
            mEditFlg = srcPe.EditFlg;
            // Existing details are dropped first so the result holds only the source's details, in
            // the source's order.
            mDetail.Clear();

            foreach (DPfPrintDetailEntry de in srcPe.mDetail)
            {
                // Each source detail is copied into a new instance, so later edits to this row's
                // details leave the source's details unchanged.
                DPfPrintDetailEntry deNew = new DPfPrintDetailEntry();

                deNew.Copy(de);
                mDetail.Add(deNew);
            }
        }

        /// <summary>
        /// 指定したインスタンスの各フィールドの値が等しいか
        /// かを確認します。
        /// </summary>
        /// <param name="srcPe">対象の明細クラス</param>
        /// <returns>
        /// 	<c>true</c>：一致
        /// 	<c>false</c>：不一致
        /// </returns>
        public bool IsEqual(DPfPrintEntry srcPe)
        {
            // A differing detail count fails at once; the final count check below depends on both
            // lists having the same length.
            if (srcPe.Detail.Count != mDetail.Count)
            {
                return false;
            }
            else if (mAutoFlag != srcPe.mAutoFlag)
            {
                return false;
            }
            else if (mPrintEntryName != srcPe.mPrintEntryName)
            {
                return false;
            }
            else if (mPrintFlag != srcPe.mPrintFlag)
            {
                return false;
            }
            else if (mRepeatFlag != srcPe.mRepeatFlag)
            {
                return false;
            }
            // Counts the source details that have at least one equal detail in this row. The inner
            // break stops at the first match, so each source detail adds at most 1.
            Int32 iCnt = 0;
            foreach (DPfPrintDetailEntry deSrc in srcPe.Detail)
            {
                foreach (DPfPrintDetailEntry de in mDetail)
                {
                    if (de.IsEqual(deSrc))
                    {
                        iCnt++;
                        break;
                    }
                }
            }
            // Equal counts with one match per source detail pass regardless of order, e.g. details
            // [A,B] against [B,A] count 2 and return true.
            if (iCnt == mDetail.Count)
            {
                return true;
            }
            return false;
        }
    }
}
