using System;

namespace Dorriren.Core {
    /// <summary>
    /// 各データの基の基
    /// </summary>
    public class DData : ICloneable {
        public DData() { }

        #region メソッド

        /// <summary>
        /// This is a shallow copy. Strings are immutable, so a clone of a price record does not
        /// share any mutable state.
        /// </summary>
        public virtual object Clone() { return MemberwiseClone(); }

        #endregion
    }
    /// <summary>
    /// 始値・高値・安値・終値データクラス
    /// </summary>
    public class DChartFourPriceData : DData {
        #region メンバ一覧

        /// <summary>
        /// False means the record came from the stream; true means it came from a refresh or list
        /// reply.
        /// </summary>
        private bool mRefreshFlag = false;				//リフレッシュフラグ
        /// <summary>
        /// Defaults to true. Only the empty-refresh header records are created with false, which
        /// marks a reply that carried no bars.
        /// </summary>
        private bool mDataFlag = true;					//過去データフラグ
        private string mStockCode = "";					//商品コード
        private DConstRealType.REALTYPE mFourPriceType;	//４本値種別
        private Int64 mContractMonth;					//限月
        private double mRightExercisePrice = 0.0;		//権利行使価格
        private Int32 mPutOrCall = 0;					//権利行使請求区分
        private Int64 mOccurDate;						//発生年月日
        private Int64 mOccurTime;						//発生時刻
        private Int64 mDataDate;						//発生データ更新年月
        private Int64 mDataTime;						//発生データ更新時刻
        private string mContractMonthType = "";			//限月区分
        private double mOpeningPrice;					//始値
        /// <summary>
        /// Starts as one space while the other flags start empty, so a record that was never filled
        /// can be told apart by this field.
        /// </summary>
        private string mOpeningFlag = " ";				//始値先物格納場所
        private double mHighestPrice;					//高値
        private string mHighestFlag = "";				//高値先物格納場所
        private double mLowestPrice;					//安値
        private string mLowestFlag = "";				//安値先物格納場所
        private double mClosingPrice;					//終値
        private string mClosingFlag = "";				//終値先物格納場所
        private double mMatchVolume;					//約定数量
        private double mTotalVolume;					//出来高
        private bool mDeleteFlag = false;				//データ内時刻削除フラグ
        private DateTime mUpdateTime;
        private Int64 mBodySize = 0;					//ボディサイズ

        #endregion

        #region プロパティ
        /// <summary>
        /// リフレッシュフラグ
        /// </summary>
        public bool RefreshFlag {
            get { return mRefreshFlag; }
            set { mRefreshFlag = value; }
        }
        /// <summary>
        /// 過去データフラグ
        /// </summary>
        public bool DataFlag {
            get { return mDataFlag; }
            set { mDataFlag = value; }
        }
        /// <summary>
        /// 商品コード
        /// </summary>
        public string StockCode {
            get { return mStockCode; }
            // Codes are stored in upper case, so comparisons by code need not fold case. Assigning
            // null throws NullReferenceException.
            set { mStockCode = value.ToUpper(); }
        }
        /// <summary>
        /// ４本値種別
        /// </summary>
        public DConstRealType.REALTYPE FourPriceType {
            get { return mFourPriceType; }
            set { mFourPriceType = value; }
        }
        /// <summary>
        /// 限月
        /// </summary>
        public Int64 ContractMonth {
            get { return mContractMonth; }
            set { mContractMonth = value; }
        }
        /// <summary>
        /// 権利行使価格
        /// </summary>
        public double RightExercisePrice {
            get { return mRightExercisePrice; }
            set { mRightExercisePrice = value; }
        }
        public Int32 PutOrCall {
            get { return mPutOrCall; }
            set { mPutOrCall = value; }
        }
        /// <summary>
        /// 発生年月日
        /// </summary>
        public Int64 OccurDate {
            get { return mOccurDate; }
            set { mOccurDate = value; }
        }
        /// <summary>
        /// 発生時刻
        /// </summary>
        public Int64 OccurTime {
            get { return mOccurTime; }
            set { mOccurTime = value; }
        }
        /// <summary>
        /// 発生データ更新年月
        /// </summary>
        public Int64 DataDate {
            get { return mDataDate; }
            set { mDataDate = value; }
        }
        /// <summary>
        /// 発生データ更新時刻
        /// </summary>
        public Int64 DataTime {
            get { return mDataTime; }
            set { mDataTime = value; }
        }
        /// <summary>
        /// 限月区分
        /// </summary>
        public string ContractMonthType {
            get { return mContractMonthType; }
            set { mContractMonthType = value; }
        }
        /// <summary>
        /// 始値
        /// </summary>
        public double OpeningPrice {
            get { return mOpeningPrice; }
            set { mOpeningPrice = value; }
        }
        /// <summary>
        /// 始値先物格納場所
        /// </summary>
        public string OpeningFlag {
            get { return mOpeningFlag; }
            set { mOpeningFlag = value; }
        }
        /// <summary>
        /// 高値
        /// </summary>
        public double HighestPrice {
            get { return mHighestPrice; }
            set { mHighestPrice = value; }
        }
        /// <summary>
        /// 高値先物格納場所
        /// </summary>
        public string HighestFlag {
            get { return mHighestFlag; }
            set { mHighestFlag = value; }
        }
        /// <summary>
        /// 安値
        /// </summary>
        public double LowestPrice {
            get { return mLowestPrice; }
            set { mLowestPrice = value; }
        }
        /// <summary>
        /// 安値先物格納場所
        /// </summary>
        public string LowestFlag {
            get { return mLowestFlag; }
            set { mLowestFlag = value; }
        }
        /// <summary>
        /// 終値
        /// </summary>
        public double ClosingPrice {
            get { return mClosingPrice; }
            set { mClosingPrice = value; }
        }
        /// <summary>
        /// 終値先物格納場所
        /// </summary>
        public string ClosingFlag {
            get { return mClosingFlag; }
            set { mClosingFlag = value; }
        }
        /// <summary>
        /// 約定数量
        /// </summary>
        public double MatchVolume {
            get { return mMatchVolume; }
            set { mMatchVolume = value; }
        }
        /// <summary>
        /// 出来高
        /// </summary>
        public double TotalVolume {
            get { return mTotalVolume; }
            set { mTotalVolume = value; }
        }
        /// <summary>
        /// データ内時刻削除フラグ
        /// </summary>
        public bool DeleteFlag {
            get { return mDeleteFlag; }
            set { mDeleteFlag = value; }
        }
        /// <summary>
        /// 配信時間
        /// </summary>
        public DateTime UpdateTime {
            get { return mUpdateTime; }
            set { mUpdateTime = value; }
        }
        /// <summary>
        /// ボディサイズ
        /// </summary>
        public Int64 BodySize {
            get { return mBodySize; }
            set { mBodySize = value; }
        }
        #endregion

        #region コンストラクタ
        public DChartFourPriceData() { }
        #endregion

        #region メソッド

        /// <summary>
        /// 始値・高値・安値・終値データのコピー
        /// </summary>
        /// <param name="data">コピー元データ</param>
        public void Copy(DChartFourPriceData data) {
            // Every field, including mDataFlag, mRightExercisePrice and mPutOrCall, is taken
            // from the source record.
            this.mRefreshFlag = data.mRefreshFlag;
            this.mDataFlag = data.mDataFlag;
            this.mRightExercisePrice = data.mRightExercisePrice;
            this.mPutOrCall = data.mPutOrCall;
            // The code is upper-cased again here because this copy writes the field directly and
            // bypasses the property setter.
            this.mStockCode = data.mStockCode.ToUpper();
            this.mFourPriceType = data.mFourPriceType;
            this.mContractMonth = data.mContractMonth;
            this.mOccurDate = data.mOccurDate;
            this.mOccurTime = data.mOccurTime;
            this.mDataDate = data.mDataDate;
            this.mDataTime = data.mDataTime;
            this.mContractMonthType = data.mContractMonthType;
            this.mOpeningPrice = data.mOpeningPrice;
            this.mOpeningFlag = data.mOpeningFlag;
            this.mHighestPrice = data.mHighestPrice;
            this.mHighestFlag = data.mHighestFlag;
            this.mLowestPrice = data.mLowestPrice;
            this.mLowestFlag = data.mLowestFlag;
            this.mClosingPrice = data.mClosingPrice;
            this.mClosingFlag = data.mClosingFlag;
            this.mMatchVolume = data.mMatchVolume;
            this.mTotalVolume = data.mTotalVolume;
            this.mDeleteFlag = data.mDeleteFlag;
            this.mUpdateTime = data.mUpdateTime;
            this.mBodySize = data.mBodySize;
        }
        #endregion
    }
}
