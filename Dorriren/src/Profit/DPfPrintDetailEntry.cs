/*
 * Holds one detail row of a print setup (a price list, chart, news or option item) and turns its
 * fields into the button label returned by ToString. The content type field decides which label
 * format applies. For charts, the line type and bar type add a parenthesised suffix and a spaced
 * suffix. Clear resets the fields to their defaults, Copy takes the values from another entry, and
 * IsEqual compares two entries field by field. DPfPrintEntry keeps these rows in its Detail list
 * and calls their Copy and IsEqual.
 */
using System;
using Dorriren.Core;

namespace Dorriren.Profit
{
    /// <summary>
    /// 印刷管理画面の明細を管理するクラスです。
    /// </summary>
    public class DPfPrintDetailEntry
    {
        //対象コンテンツの名称
        private const string APPENDIX_PL = "[相場表]";

        //対象コンテンツの名称
        private const string APPENDIX_CH = "[チャート]";
        //線種が期近つなぎの名称
        private const string CONTRACT_NEAR = "期近つなぎ";
        /// <summary>
        /// Short forms used in option contract labels; chart labels use the longer CONTRACT_NEAR
        /// and CONTRACT_FAR forms inside full-width parentheses.
        /// </summary>
        private const string CONTRACT_NEAR_OPT = "期近";
        //線種が先限つなぎの名称
        private const string CONTRACT_FAR = "先限つなぎ";
        private const string CONTRACT_FAR_OPT = "先限";
        //線種の数値
        private const string CONTRACT_NEAR_VALUE = "1";
        private const string CONTRACT_SECOND = "2番限";
        private const string CONTRACT_SECOND_VALUE = "2";
        private const string CONTRACT_THIRD = "3番限";
        private const string CONTRACT_THIRD_VALUE = "3";
        private const string CONTRACT_FORTH = "4番限";
        private const string CONTRACT_FORTH_VALUE = "4";
        private const string CONTRACT_FIFTH = "5番限";
        private const string CONTRACT_FIFTH_VALUE = "5";
        private const string CONTRACT_FAR_VALUE = "6";
        //足種の名称を保持する定数
        private const string STICK_TYPE_HEAD = "  ";
        /// <summary>
        /// STICK_TYPE_HEAD, two spaces, goes before each of these names, so a chart label ends like
        /// "…）  日足".
        /// </summary>
        private const string STICK_TYPE_DAY = "日足";
        private const string STICK_TYPE_WEEK = "週足";
        private const string STICK_TYPE_MONTH = "月足";

        /// <summary>
        /// Full-width parentheses wrap the news request code, the option contract and the chart
        /// line type in labels.
        /// </summary>
        private const string PARENTHESIS_HEAD = "（";
        private const string PARENTHESIS_TAIL = "）";

        //押しボタンの名称
        private string mDispName = "";
        //対象銘柄のコード
        private string mStockName = "";
        //登録番号
        private int mRegistNum;
        //対象コンテンツ
        private int mContentsType;
        //要求コード(NEWS専用)
        private string mRequestCode = "";
        //取引タイプ(NEWS専用)
        private string mTradeType = "";
        //単位(NEWS専用)
        private string mUnit = "";
        //限月(OPTION専用)
        private string mContract = "0";

        //足種
        private int mFourPriceType = 0;
        //線種
        private DConstChartParameter.CONTRACT_TYPE mContractType = DConstChartParameter.CONTRACT_TYPE.NEAR;
        /// <summary>
        /// The view to print and the print method travel with the entry but are not read or written
        /// by ToString, Clear, Copy or IsEqual.
        /// </summary>
        private DView mPrintView = null;
        private DPfPrintManager.PrintType mPrintType;

        /// <summary>
        /// 押しボタンの名称取得・設定
        /// </summary>
        public string DispName
        {
            get { return mDispName; }
            set { mDispName = value; }
        }

        /// <summary>
        /// 対象銘柄のコードの取得・設定
        /// </summary>
        public string StockName
        {
            get { return mStockName; }
            set { mStockName = value; }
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
        /// 対象コンテンツの取得・設定
        /// </summary>
        public int ContentsType
        {
            get { return mContentsType; }
            set { mContentsType = value; }
        }

        /// <summary>
        /// 要求コードの取得・設定
        /// </summary>
        public string RequestCode
        {
            get { return mRequestCode; }
            set { mRequestCode = value; }
        }

        /// <summary>
        /// 取引タイプの取得・設定
        /// </summary>
        public string TradeType
        {
            get { return mTradeType; }
            set { mTradeType = value; }
        }

        /// <summary>
        /// 単位の取得・設定
        /// </summary>
        public string Unit
        {
            get { return mUnit; }
            set { mUnit = value; }
        }

        /// <summary>
        /// 限月の取得・設定
        /// </summary>
        public string Contract
        {
            get { return mContract; }
            set { mContract = value; }
        }

        /// <summary>
        /// 線種の取得・設定
        /// </summary>
        public DConstChartParameter.CONTRACT_TYPE ContractType
        {
            get { return mContractType; }
            set { mContractType = value; }
        }

        /// <summary>
        /// 足種の取得・設定
        /// </summary>
        public int FourPriceType
        {
            get { return mFourPriceType; }
            set { mFourPriceType = value; }
        }
        /// <summary>
        /// 印刷対象画面の取得・設定
        /// </summary>
        public DView PrintView
        {
            get { return mPrintView; }
            set { mPrintView = value; }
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
        /// 対象コンテンツのEnum
        /// </summary>
        private enum ContentsNo
        {
            /// <summary>
            /// ContentsType stores these values as a plain int. The value 0, which Clear sets,
            /// matches none of them, so ToString then returns the bare display name.
            /// </summary>
            PriceList = 1,		//相場表
            Chart = 2,			//チャート
            News = 3,			//ニュース
            Option = 4,			//株ｵﾌﾟｼｮﾝ
        }
        /// <summary>
        /// オプションの限月のEnum
        /// </summary>
        private enum OptionContract
        {
            /// <summary>
            /// These are the numeric forms of the option Contract string. Values 1 and 6 map to the
            /// short near and far labels, and 2 to 5 map to the numbered contract labels.
            /// </summary>
            ContractNearValue = 1,
            ContractSecondValue = 2,
            ContractThirdValue = 3,
            ContractForthValue = 4,
            ContractFifthValue = 5,
            ContractFarValue = 6,
        }

        /// <summary>
        /// 引数無しのコンストラクタ
        /// </summary>
        public DPfPrintDetailEntry()
        {
        }

        /// <summary>
        /// 押しボタンの名称を返します。
        /// </summary>
        /// <returns>押しボタンの名称</returns>
        public override string ToString()
        {
            // Local that holds the chart label while it is built; inside this method it hides the
            // DispName property.
            string DispName;
            // Line type suffixes for charts, e.g. REJECT is "（先限つなぎ）" for FAR and DEECT is
            // "（期近つなぎ）" for NEAR.
            string REJECT = PARENTHESIS_HEAD + CONTRACT_FAR + PARENTHESIS_TAIL;
            string DEECT = PARENTHESIS_HEAD + CONTRACT_NEAR + PARENTHESIS_TAIL;
            string DAY_STICK = STICK_TYPE_HEAD + STICK_TYPE_DAY;
            string WEEK_STICK = STICK_TYPE_HEAD + STICK_TYPE_WEEK;
            string MON_STICK = STICK_TYPE_HEAD + STICK_TYPE_MONTH;
            switch (this.mContentsType)
            {
                case (int)DPfPrintDetailEntry.ContentsNo.PriceList:
                    // Price list labels get the "[相場表]" prefix, e.g. the name "A" gives "[相場表]A".
                    return DPfPrintDetailEntry.APPENDIX_PL + mDispName;
                case (int)DPfPrintDetailEntry.ContentsNo.News:
                    // News labels append the request code in parentheses, e.g. the name "N" with
                    // code "R1" gives "N（R1）".
                    return mDispName + PARENTHESIS_HEAD + RequestCode + PARENTHESIS_TAIL;
                case (int)DPfPrintDetailEntry.ContentsNo.Option:
                    string szName = mDispName + PARENTHESIS_HEAD;
                    // Contract must parse as an integer for Convert.ToInt16, e.g. "2" gives 2 and
                    // the label "X（2番限）". A null Contract converts to 0.
                    int nContract = System.Convert.ToInt16(mContract);
                    switch (nContract)
                    {
                        case (int)DPfPrintDetailEntry.OptionContract.ContractNearValue:
                            szName += CONTRACT_NEAR_OPT + PARENTHESIS_TAIL;
                            break;
                        case (int)DPfPrintDetailEntry.OptionContract.ContractSecondValue:
                            szName += CONTRACT_SECOND + PARENTHESIS_TAIL;
                            break;
                        case (int)DPfPrintDetailEntry.OptionContract.ContractThirdValue:
                            szName += CONTRACT_THIRD + PARENTHESIS_TAIL;
                            break;
                        case (int)DPfPrintDetailEntry.OptionContract.ContractForthValue:
                            szName += CONTRACT_FORTH + PARENTHESIS_TAIL;
                            break;
                        case (int)DPfPrintDetailEntry.OptionContract.ContractFifthValue:
                            szName += CONTRACT_FIFTH + PARENTHESIS_TAIL;
                            break;
                        case (int)DPfPrintDetailEntry.OptionContract.ContractFarValue:
                            szName += CONTRACT_FAR_OPT + PARENTHESIS_TAIL;
                            break;
                    }
                    return szName;

                case (int)DPfPrintDetailEntry.ContentsNo.Chart:
                    // Chart labels are built in three steps: the prefix plus the name, then a line
                    // type suffix, then a bar type suffix.
                    DispName = DPfPrintDetailEntry.APPENDIX_CH + mDispName;
                    switch (mContractType)
                    {
                        case DConstChartParameter.CONTRACT_TYPE.NEAR:
                            DispName += DEECT;
                            break;
                        case DConstChartParameter.CONTRACT_TYPE.FAR:
                            DispName += REJECT;

                            break;
                        case DConstChartParameter.CONTRACT_TYPE.DESIGNATE:
                            // For a designated contract the Contract string itself is shown, e.g.
                            // "3" gives "[チャート]X（3）". The default "0" adds nothing.
                            if (mContract != "0")
                            {
                                DispName = DispName + PARENTHESIS_HEAD + mContract + PARENTHESIS_TAIL;
                            }

                            break;
                    }
                    //足種を付与
                    switch (FourPriceType)
                    {
                        // Bar type codes 100, 110 and 120 add the day, week and month names after
                        // two spaces, and any other code adds nothing. For example, NEAR with code
                        // 110 and the name X gives "[チャート]X（期近つなぎ）  週足".
                        case 100:
                            DispName += DAY_STICK;
                            break;
                        case 110:
                            DispName += WEEK_STICK;
                            break;
                        case 120:
                            DispName += MON_STICK;
                            break;
                    }
                    return DispName;
            }
            // Reached for content type values outside the enum, such as 0 after Clear.
            return mDispName;
        }

        /// <summary>
        /// 各フィールドの値を初期化します。
        /// </summary>
        public void Clear()
        {
            // Returns each labelled field to the same value as its field initializer: Contract
            // goes back to "0" and the line type to NEAR.
            mRegistNum = 0;
            mDispName = "";
            mContentsType = 0;
            RequestCode = "";
            TradeType = "";
            Unit = "";
            Contract = "0";
            mContractType = DConstChartParameter.CONTRACT_TYPE.NEAR;
            mFourPriceType = 0;
        }

        /// <summary>
        /// 各フィールドの値をコピーします。
        /// </summary>
        /// <param name="srcDe">コピー元の明細クラス</param>
        public void Copy(DPfPrintDetailEntry srcDe)
        {
            // Fields are read directly from srcDe, so a null source raises a
            // NullReferenceException before anything is copied.
            mContentsType = srcDe.mContentsType;
            mContract = srcDe.mContract;
            mContractType = srcDe.mContractType;
            mDispName = srcDe.mDispName;
            mFourPriceType = srcDe.mFourPriceType;
            mRegistNum = srcDe.mRegistNum;
            mRequestCode = srcDe.mRequestCode;
            mTradeType = srcDe.mTradeType;
            mUnit = srcDe.mUnit;
        }

        /// <summary>
        /// 指定したインスタンスの各フィールドの値が等しいか
        /// かを確認します。
        /// </summary>
        /// <param name="srcDe">対象の明細クラス</param>
        /// <returns>
        /// 	<c>true</c>：一致
        /// 	<c>false</c>：不一致
        /// </returns>
        public bool IsEqual(DPfPrintDetailEntry srcDe)
        {
            // Content type is checked first because it decides how Contract is compared below.
            if (mContentsType != srcDe.mContentsType)
            {
                return false;
            }

            //チャート出力の場合、線種と、限月一覧で指定している期の比較を行っておく
            if (mContentsType == (int)DPfPrintDetailEntry.ContentsNo.Chart)
            {
                // For charts the line type must match, and Contract matters only under DESIGNATE.
                // So two NEAR charts whose Contract is "0" and "3" still compare equal, while for
                // every other content type Contract must match.
                if (ContractType != srcDe.ContractType)
                {
                    return false;
                }

                if (srcDe.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE && mContract != srcDe.mContract)
                {
                    return false;
                }
            }
            else if (mContract != srcDe.mContract)
            {
                return false;
            }

            // All the remaining fields, RegistNum included, must match; the first difference
            // returns false.
            if (mDispName != srcDe.mDispName)
            {
                return false;
            }
            else if (mFourPriceType != srcDe.mFourPriceType)
            {
                return false;
            }
            else if (mRequestCode != srcDe.RequestCode)
            {
                return false;
            }
            else if (mTradeType != srcDe.mTradeType)
            {
                return false;
            }
            else if (mUnit != srcDe.mUnit)
            {
                return false;
            }
            else if (mRegistNum != srcDe.mRegistNum)
            {
                return false;
            }
            return true;
        }
    }
}
