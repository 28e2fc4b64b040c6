/*
 * Carries one decoded inner-factor record from DChartInnerFactorCreator, which fills it from the
 * wire, to DChartInnerFactorModel, which keys it, stores it and writes it to the chart database.
 * The model identifies a record by StockCode, ContractMonth, FourPriceType, OccurDate and
 * OccurTime, and treats the remaining values as payload. Every property is a plain get/set over
 * its field except StockCode, whose setter normalizes case.
 */
using System;

namespace Dorriren.Core
{
    public class DChartInnerFactorData : DData
    {
        // リフレッシュフラグ
        private bool mRefreshFlg = false;
            
        /// <summary>
        /// True only for records decoded from a refresh message; it is false for live records and
        /// by default.
        /// </summary>
        public bool RefreshFlg
        {
            get { return mRefreshFlg; }
            set { mRefreshFlg = value; }
        }

        // データ有りフラグ
        private bool mDataFlag = true;
            
        /// <summary>
        /// Defaults to true. The creator sets it false only for the placeholder made from an empty
        /// refresh header, and the model discards such objects.
        /// </summary>
        public bool DataFlag
        {
            get { return mDataFlag; }
            set { mDataFlag = value; }
        }

        // 銘柄符号
        private string mStockCode;

        /// <summary>
        /// Setting a value upper-cases it, so "ab1" is stored as "AB1". Assigning null throws
        /// NullReferenceException because ToUpper is called on it.
        /// </summary>
        public string StockCode
        {
            get { return mStockCode; }
            set { mStockCode = value.ToUpper(); }
        }

        // データタイプ
        private DConstRealType.REALTYPE mFourPriceType;

        public DConstRealType.REALTYPE FourPriceType
        {
            get { return mFourPriceType; }
            set { mFourPriceType = value; }
        }

        // 限月
        private long mContractMonth;

        /// <summary>
        /// Held as long although the creator reads a 4-byte integer. The request context matches it
        /// through its ToString form, and the model writes it unquoted into SQL text.
        /// </summary>
        public long ContractMonth
        {
            get { return mContractMonth; }
            set { mContractMonth = value; }
        }

        // 権利行使価格
        private double mRightExercisePrice = 0;

        public double RightExercisePrice
        {
            get { return mRightExercisePrice; }
            set { mRightExercisePrice = value; }
        }

        // ＣＰフラグ
        private int mPutOrCall = 0;

        public int PutOrCall
        {
            get { return mPutOrCall; }
            set { mPutOrCall = value; }
        }

        // 統計日
        private long mOccurDate;

        /// <summary>
        /// Together with OccurTime it forms the statistics time. The model merges the pair with
        /// DChartCommon.LongLongToDateTime into the occur_time database key.
        /// </summary>
        public long OccurDate
        {
            get { return mOccurDate; }
            set { mOccurDate = value; }
        }

        // 統計時刻
        private long mOccurTime;

        public long OccurTime
        {
            get { return mOccurTime; }
            set { mOccurTime = value; }
        }

        // データ日付
        private long mDataDate;

        public long DataDate
        {
            get { return mDataDate; }
            set { mDataDate = value; }
        }

        // データ時刻
        private long mDataTime;

        public long DataTime
        {
            get { return mDataTime; }
            set { mDataTime = value; }
        }


        // 売買高
        private double mMatchVolume;

        /// <summary>
        /// The six volume fields are doubles, and the model casts them to long when writing, which
        /// drops any fraction.
        /// </summary>
        public double MatchVolume
        {
            get { return mMatchVolume; }
            set { mMatchVolume = value; }
        }

        // 取組高
        private double mTrendItems;

        public double TrendItems
        {
            get { return mTrendItems; }
            set { mTrendItems = value; }
        }

        // 証券会社
        // 自己売
        private double mSelfSale;

        public double SelfSale
        {
            get { return mSelfSale; }
            set { mSelfSale = value; }
        }

        // 自己買い
        private double mSelfBuy;

        public double SelfBuy
        {
            get { return mSelfBuy; }
            set { mSelfBuy = value; }
        }

        // 委託売
        private double mStoreSale;

        public double StoreSale
        {
            get { return mStoreSale; }
            set { mStoreSale = value; }
        }

        // 委託買
        private double mStoreBuy;

        public double StoreBuy
        {
            get { return mStoreBuy; }
            set { mStoreBuy = value; }
        }

        // データ削除サイン
        private bool mDeleteFlg;

        /// <summary>
        /// Set by the creator when the wire sign equals 1. The model then removes the matching row
        /// instead of storing this record.
        /// </summary>
        public bool DeleteFlag
        {
            get { return mDeleteFlg; }
            set { mDeleteFlg = value; }
        }

        // データ更新日時
        private DateTime mUpdateTime;

        public DateTime UpdateTime
        {
            get { return mUpdateTime; }
            set { mUpdateTime = value; }
        }

    }

}
