
/*
 * Keeps three PLDetailsDelegate slots (date, time and close price) on an abstract DPLModel base,
 * each null until a caller assigns it through its property; nothing in the class invokes them, and
 * the slots are independent of each other.
 */
namespace Dorriren.Core
{
    /// <summary>
    /// 通貨別板情報モデル
    /// </summary>
    public abstract class DPLKawaseModel : DPLModel
    {
        #region 株価時刻

        /// <summary>株価時刻</summary>
        private PLDetailsDelegate mDateCallBack = null;
        /// <summary>
        /// Time slot, which is null until TimeCallBack is assigned.
        /// </summary>
        private PLDetailsDelegate mTimeCallBack = null;
        /// <summary>
        /// Close price slot, which is null until ClosePriceCallBack is assigned.
        /// </summary>
        private PLDetailsDelegate mClosePriceCallBack = null;

        #endregion

        #region プロパティ

        /// <summary>株価時刻</summary>
        public PLDetailsDelegate DateCallBack
        {
            // Returns null until set, so whatever invokes the delegate has to check for null
            // first.
            get { return mDateCallBack; }
            // Replaces rather than combines with the previous delegate.
            set { mDateCallBack = value; }
        }
        /// <summary>
        /// The time property is independent of DateCallBack, and either may be left null.
        /// </summary>
        public PLDetailsDelegate TimeCallBack
        {
            get { return mTimeCallBack; }
            set { mTimeCallBack = value; }
        }
        /// <summary>
        /// The close price property is read back unchanged and never called here.
        /// </summary>
        public PLDetailsDelegate ClosePriceCallBack
        {
            get { return mClosePriceCallBack; }
            set { mClosePriceCallBack = value; }
        }


        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="req">リクエストコンテキスト</param>
        public DPLKawaseModel(DRequestContext req) : base(req) { }
    }
}
