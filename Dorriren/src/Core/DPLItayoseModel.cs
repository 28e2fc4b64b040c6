
/*
 * Holds a bundle of PLDetailsDelegate slots on an abstract DPLModel base, which callers fill in
 * and later read back; nothing in this class invokes them. The slots fall into groups. One group
 * holds six slots for forecast settlement volume and net change. Seven price-detail groups follow,
 * with suffixes taken from the region headers: 11–13 for the sell levels, 21–23 for the buy levels
 * and 31 for the opening price. Two slots hold the sell-side and buy-side matching notifications.
 * Each of the six level groups has the same sixteen slots in the same order, while group 31 has
 * only the first fourteen, without SellOrder and BuyOrder. Every field starts null and every
 * property is a plain get/set over its own field, so slots are independent of one another and may
 * be assigned in any order or not at all.
 */
namespace Dorriren.Core
{
    /// <summary>
    /// 通貨別板情報モデル
    /// </summary>
    public abstract class DPLItayoseModel : DPLModel
    {
        #region 予測清算数量

        /// <summary>限月</summary>
        private PLDetailsDelegate mContractMonthCallBack = null;

        /// <summary>予測清算数量枚数</summary>
        private PLDetailsDelegate mVolumeTotalContractCallBack = null;

        /// <summary>日付（予測清算数量枚数用）</summary>
        private PLDetailsDelegate mDateCallBackVolTotal = null;

        /// <summary>時刻（予測清算数量枚数用）</summary>
        private PLDetailsDelegate mTimeCallBackVolTotal = null;

        /// <summary>時刻（約定成立数量枚数用）</summary>
        private PLDetailsDelegate mTimeCallBackMatchVolTotal = null;

        /// <summary>前日比</summary>
        private PLDetailsDelegate mNetChgCallBack = null;

        #endregion

        #region 売気配1本
        /// <summary>日付</summary>
        private PLDetailsDelegate mDateCallBack11 = null;

        /// <summary>時刻</summary>
        private PLDetailsDelegate mTimeCallBack11 = null;

        /// <summary>整値</summary>
        private PLDetailsDelegate mSetuhCallBack11 = null;

        /// <summary>高値</summary>
        private PLDetailsDelegate mHighPriceCallBack11 = null;

        /// <summary>安値</summary>
        private PLDetailsDelegate mLowPriceCallBack11 = null;

        /// <summary>始値</summary>
        private PLDetailsDelegate mOpenPriceCallBack11 = null;

        /// <summary>終値</summary>
        private PLDetailsDelegate mClosePriceCallBack11 = null;

        /// <summary>特別気配表示（売）</summary>
        private PLDetailsDelegate mSellSignCallBack11 = null;

        /// <summary>特別気配表示（買）</summary>
        private PLDetailsDelegate mBuySignCallBack11 = null;

        /// <summary>基準値新</summary>
        private PLDetailsDelegate mBasePriceCallBack11 = null;

        /// <summary>約定高</summary>
        private PLDetailsDelegate mVolumeTotalSetuCallBack11 = null;

        /// <summary>前日終値</summary>
        private PLDetailsDelegate mDayBeforePriceCallBack11 = null;

        /// <summary>上限下限値段表示（売）</summary>
        private PLDetailsDelegate mHanaSignCallBack11 = null;

        /// <summary>上限下限値段</summary>
        private PLDetailsDelegate mHanaCallBack11 = null;

        /// <summary>売気配</summary>
        private PLDetailsDelegate mSellOrderCallBack11 = null;

        /// <summary>買気配</summary>
        private PLDetailsDelegate mBuyOrderCallBack11 = null;

        #endregion

        #region 売気配2本

        /// <summary>日付</summary>
        private PLDetailsDelegate mDateCallBack12 = null;

        /// <summary>時刻</summary>
        private PLDetailsDelegate mTimeCallBack12 = null;

        /// <summary>整値</summary>
        private PLDetailsDelegate mSetuhCallBack12 = null;

        /// <summary>高値</summary>
        private PLDetailsDelegate mHighPriceCallBack12 = null;

        /// <summary>安値</summary>
        private PLDetailsDelegate mLowPriceCallBack12 = null;

        /// <summary>始値</summary>
        private PLDetailsDelegate mOpenPriceCallBack12 = null;

        /// <summary>終値</summary>
        private PLDetailsDelegate mClosePriceCallBack12 = null;

        /// <summary>特別気配表示（売）</summary>
        private PLDetailsDelegate mSellSignCallBack12 = null;

        /// <summary>特別気配表示（買）</summary>
        private PLDetailsDelegate mBuySignCallBack12 = null;

        /// <summary>基準値新</summary>
        private PLDetailsDelegate mBasePriceCallBack12 = null;

        /// <summary>約定高</summary>
        private PLDetailsDelegate mVolumeTotalSetuCallBack12 = null;

        /// <summary>前日終値</summary>
        private PLDetailsDelegate mDayBeforePriceCallBack12 = null;

        /// <summary>上限下限値段表示（売）</summary>
        private PLDetailsDelegate mHanaSignCallBack12 = null;

        /// <summary>上限下限値段</summary>
        private PLDetailsDelegate mHanaCallBack12 = null;

        /// <summary>売気配</summary>
        private PLDetailsDelegate mSellOrderCallBack12 = null;

        /// <summary>買気配</summary>
        private PLDetailsDelegate mBuyOrderCallBack12 = null;

        #endregion

        #region 売気配3本

        /// <summary>日付</summary>
        private PLDetailsDelegate mDateCallBack13 = null;

        /// <summary>時刻</summary>
        private PLDetailsDelegate mTimeCallBack13 = null;

        /// <summary>整値</summary>
        private PLDetailsDelegate mSetuhCallBack13 = null;

        /// <summary>高値</summary>
        private PLDetailsDelegate mHighPriceCallBack13 = null;

        /// <summary>安値</summary>
        private PLDetailsDelegate mLowPriceCallBack13 = null;

        /// <summary>始値</summary>
        private PLDetailsDelegate mOpenPriceCallBack13 = null;

        /// <summary>終値</summary>
        private PLDetailsDelegate mClosePriceCallBack13 = null;

        /// <summary>特別気配表示（売）</summary>
        private PLDetailsDelegate mSellSignCallBack13 = null;

        /// <summary>特別気配表示（買）</summary>
        private PLDetailsDelegate mBuySignCallBack13 = null;

        /// <summary>基準値新</summary>
        private PLDetailsDelegate mBasePriceCallBack13 = null;

        /// <summary>約定高</summary>
        private PLDetailsDelegate mVolumeTotalSetuCallBack13 = null;

        /// <summary>前日終値</summary>
        private PLDetailsDelegate mDayBeforePriceCallBack13 = null;

        /// <summary>上限下限値段表示（売）</summary>
        private PLDetailsDelegate mHanaSignCallBack13 = null;

        /// <summary>上限下限値段</summary>
        private PLDetailsDelegate mHanaCallBack13 = null;

        /// <summary>売気配</summary>
        private PLDetailsDelegate mSellOrderCallBack13 = null;

        /// <summary>買気配</summary>
        private PLDetailsDelegate mBuyOrderCallBack13 = null;

        #endregion

        #region 買気配1本

        /// <summary>日付</summary>
        private PLDetailsDelegate mDateCallBack21 = null;

        /// <summary>時刻</summary>
        private PLDetailsDelegate mTimeCallBack21 = null;

        /// <summary>整値</summary>
        private PLDetailsDelegate mSetuhCallBack21 = null;

        /// <summary>高値</summary>
        private PLDetailsDelegate mHighPriceCallBack21 = null;

        /// <summary>安値</summary>
        private PLDetailsDelegate mLowPriceCallBack21 = null;

        /// <summary>始値</summary>
        private PLDetailsDelegate mOpenPriceCallBack21 = null;

        /// <summary>終値</summary>
        private PLDetailsDelegate mClosePriceCallBack21 = null;

        /// <summary>特別気配表示（売）</summary>
        private PLDetailsDelegate mSellSignCallBack21 = null;

        /// <summary>特別気配表示（買）</summary>
        private PLDetailsDelegate mBuySignCallBack21 = null;

        /// <summary>基準値新</summary>
        private PLDetailsDelegate mBasePriceCallBack21 = null;

        /// <summary>約定高</summary>
		private PLDetailsDelegate mVolumeTotalSetuCallBack21 = null;

        /// <summary>前日終値</summary>
        private PLDetailsDelegate mDayBeforePriceCallBack21 = null;

        /// <summary>上限下限値段表示（売）</summary>
        private PLDetailsDelegate mHanaSignCallBack21 = null;

        /// <summary>上限下限値段</summary>
        private PLDetailsDelegate mHanaCallBack21 = null;

        /// <summary>売気配</summary>
        private PLDetailsDelegate mSellOrderCallBack21 = null;

        /// <summary>買気配</summary>
        private PLDetailsDelegate mBuyOrderCallBack21 = null;

        #endregion

        #region 買気配2本

        /// <summary>日付</summary>
        private PLDetailsDelegate mDateCallBack22 = null;

        /// <summary>時刻</summary>
        private PLDetailsDelegate mTimeCallBack22 = null;

        /// <summary>整値</summary>
        private PLDetailsDelegate mSetuhCallBack22 = null;

        /// <summary>高値</summary>
        private PLDetailsDelegate mHighPriceCallBack22 = null;

        /// <summary>安値</summary>
        private PLDetailsDelegate mLowPriceCallBack22 = null;

        /// <summary>始値</summary>
        private PLDetailsDelegate mOpenPriceCallBack22 = null;

        /// <summary>終値</summary>
        private PLDetailsDelegate mClosePriceCallBack22 = null;

        /// <summary>特別気配表示（売）</summary>
        private PLDetailsDelegate mSellSignCallBack22 = null;

        /// <summary>特別気配表示（買）</summary>
        private PLDetailsDelegate mBuySignCallBack22 = null;

        /// <summary>基準値新</summary>
        private PLDetailsDelegate mBasePriceCallBack22 = null;

        /// <summary>約定高</summary>
        private PLDetailsDelegate mVolumeTotalSetuCallBack22 = null;

        /// <summary>前日終値</summary>
        private PLDetailsDelegate mDayBeforePriceCallBack22 = null;

        /// <summary>上限下限値段表示（売）</summary>
        private PLDetailsDelegate mHanaSignCallBack22 = null;

        /// <summary>上限下限値段</summary>
        private PLDetailsDelegate mHanaCallBack22 = null;

        /// <summary>売気配</summary>
        private PLDetailsDelegate mSellOrderCallBack22 = null;

        /// <summary>買気配</summary>
        private PLDetailsDelegate mBuyOrderCallBack22 = null;

        #endregion

        #region 買気配3本

        /// <summary>日付</summary>
        private PLDetailsDelegate mDateCallBack23 = null;

        /// <summary>時刻</summary>
        private PLDetailsDelegate mTimeCallBack23 = null;

        /// <summary>整値</summary>
        private PLDetailsDelegate mSetuhCallBack23 = null;

        /// <summary>高値</summary>
        private PLDetailsDelegate mHighPriceCallBack23 = null;

        /// <summary>安値</summary>
        private PLDetailsDelegate mLowPriceCallBack23 = null;

        /// <summary>始値</summary>
        private PLDetailsDelegate mOpenPriceCallBack23 = null;

        /// <summary>終値</summary>
        private PLDetailsDelegate mClosePriceCallBack23 = null;

        /// <summary>特別気配表示（売）</summary>
        private PLDetailsDelegate mSellSignCallBack23 = null;

        /// <summary>特別気配表示（買）</summary>
        private PLDetailsDelegate mBuySignCallBack23 = null;

        /// <summary>基準値新</summary>
        private PLDetailsDelegate mBasePriceCallBack23 = null;

        /// <summary>約定高</summary>
        private PLDetailsDelegate mVolumeTotalSetuCallBack23 = null;

        /// <summary>前日終値</summary>
        private PLDetailsDelegate mDayBeforePriceCallBack23 = null;

        /// <summary>上限下限値段表示（売）</summary>
        private PLDetailsDelegate mHanaSignCallBack23 = null;

        /// <summary>上限下限値段</summary>
        private PLDetailsDelegate mHanaCallBack23 = null;

        /// <summary>売気配</summary>
        private PLDetailsDelegate mSellOrderCallBack23 = null;

        /// <summary>買気配</summary>
        private PLDetailsDelegate mBuyOrderCallBack23 = null;

        #endregion

        #region 始値

        /// <summary>日付</summary>
        private PLDetailsDelegate mDateCallBack31 = null;

        /// <summary>時刻</summary>
        private PLDetailsDelegate mTimeCallBack31 = null;

        /// <summary>整値</summary>
        private PLDetailsDelegate mSetuhCallBack31 = null;

        /// <summary>高値</summary>
        private PLDetailsDelegate mHighPriceCallBack31 = null;

        /// <summary>安値</summary>
        private PLDetailsDelegate mLowPriceCallBack31 = null;

        /// <summary>始値</summary>
        private PLDetailsDelegate mOpenPriceCallBack31 = null;

        /// <summary>終値</summary>
        private PLDetailsDelegate mClosePriceCallBack31 = null;

        /// <summary>特別気配表示（売）</summary>
        private PLDetailsDelegate mSellSignCallBack31 = null;

        /// <summary>特別気配表示（買）</summary>
        private PLDetailsDelegate mBuySignCallBack31 = null;

        /// <summary>基準値新</summary>
        private PLDetailsDelegate mBasePriceCallBack31 = null;

        /// <summary>約定高</summary>
        private PLDetailsDelegate mVolumeTotalSetuCallBack31 = null;

        /// <summary>前日終値</summary>
        private PLDetailsDelegate mDayBeforePriceCallBack31 = null;

        /// <summary>上限下限値段表示（売）</summary>
        private PLDetailsDelegate mHanaSignCallBack31 = null;

        /// <summary>上限下限値段</summary>
        private PLDetailsDelegate mHanaCallBack31 = null;

        #endregion

        #region 突合せデータ通知(売)

        /// <summary>突合せデータ通知(売)</summary>
        private PLDetailsDelegate mTorikumiCallBack = null;

        #endregion

        #region 突合せデータ通知(買)

        /// <summary>突合せデータ通知(買)</summary>
        private PLDetailsDelegate mTorikumiTotalCallBack = null;

        #endregion

        #region プロパティ

        /// <summary>限月コード</summary>
        public PLDetailsDelegate ContractMonthCallBack
        {
            // Returns the stored delegate as it is, which stays null until a caller assigns one;
            // code that invokes it has to check for null first, because calling a null delegate
            // throws NullReferenceException.
            get { return mContractMonthCallBack; }
            // Overwrites the field outright instead of combining with a delegate already there, so
            // a second assignment drops the first handler; assigning null empties the slot again.
            set { mContractMonthCallBack = value; }
        }

        /// <summary>
        /// 突合せデータ通知(売)
        /// </summary>
        public PLDetailsDelegate TorikumiCallBack
        {
            // Null until assigned; this sell-side matching notification slot stands outside the
            // numbered price groups and has no suffix.
            get { return mTorikumiCallBack; }
            // Replaces whatever was stored before; it has no effect on TorikumiTotalCallBack, the
            // buy-side counterpart, since each property touches only its own field.
            set { mTorikumiCallBack = value; }
        }

        /// <summary>
        /// 突合せデータ通知(買)
        /// </summary>
        public PLDetailsDelegate TorikumiTotalCallBack
        {
            // Reads back exactly the reference last stored through the setter, or null when
            // nothing was set.
            get { return mTorikumiTotalCallBack; }
            // To have both matching notifications live, a caller must assign this and
            // TorikumiCallBack separately; neither falls back on the other when null.
            set { mTorikumiTotalCallBack = value; }
        }

        /// <summary>予測清算数量枚数</summary>
        public PLDetailsDelegate VolumeTotalContractCallBack
        {
            // Forecast settlement volume slot; its date and time companions are
            // DateCallBackVolTotal and TimeCallBackVolTotal, which are separate fields.
            get { return mVolumeTotalContractCallBack; }
            // Setting this does not fill the companion date and time slots, and the class accepts
            // this one being set while those stay null.
            set { mVolumeTotalContractCallBack = value; }
        }

        /// <summary>日付（予測清算数量枚数用）</summary>
        public PLDetailsDelegate DateCallBackVolTotal
        {
            // Date slot tied to the forecast settlement volume, kept apart from the per-group date
            // slots such as DateCallBack11 and DateCallBack31.
            get { return mDateCallBackVolTotal; }
            // Plain store with no check, so any PLDetailsDelegate is accepted here, including
            // null.
            set { mDateCallBackVolTotal = value; }
        }

        /// <summary>時刻（予測清算数量枚数用）</summary>
        public PLDetailsDelegate TimeCallBackVolTotal
        {
            // Time slot for the forecast settlement volume; the matched volume time is held
            // separately in TimeCallBackMatchVolTotal, so handlers for the two figures must go to
            // the right property.
            get { return mTimeCallBackVolTotal; }
            // Assigning here leaves TimeCallBackMatchVolTotal untouched, and the reverse holds as
            // well.
            set { mTimeCallBackVolTotal = value; }
        }

        /// <summary>前日比</summary>
        public PLDetailsDelegate NetChgCallBack
        {
            // Net change slot; it sits with the volume group, and none of the numbered price
            // groups has a net change slot of its own.
            get { return mNetChgCallBack; }
            // Overwrites the previous net change delegate, and null clears it.
            set { mNetChgCallBack = value; }
        }

        /// <summary>
        /// Time slot for the matched volume figure, as its field's note says; unlike the forecast
        /// volume it has no date slot beside it in this class.
        /// </summary>
        public PLDetailsDelegate TimeCallBackMatchVolTotal
        {
            // Null until assigned, like every slot in this class.
            get { return mTimeCallBackMatchVolTotal; }
            set { mTimeCallBackMatchVolTotal = value; }
        }

        /// <summary>
        /// 売気配1本
        /// </summary>
        #region 売気配1本
        /// <summary>日付</summary>
        public PLDetailsDelegate DateCallBack11
        {
            // First slot of the sell level 1 group (suffix 11); its sixteen slots, from
            // DateCallBack11 through BuyOrderCallBack11, recur with the same names and in the same
            // order under suffixes 12, 13, 21, 22 and 23.
            get { return mDateCallBack11; }
            // Stores the date delegate for group 11 only; DateCallBack12 and the date slots of the
            // other groups keep their own fields and are not changed by this.
            set { mDateCallBack11 = value; }
        }

        /// <summary>時刻</summary>
        public PLDetailsDelegate TimeCallBack11
        {
            // Returns the time slot of group 11, which is null until assigned.
            get { return mTimeCallBack11; }
            set { mTimeCallBack11 = value; }
        }

        /// <summary>整値</summary>
        public PLDetailsDelegate SetuhCallBack11
        {
            // Getter for SetuhCallBack11; like every accessor here, it neither calls nor wraps the
            // delegate.
            get { return mSetuhCallBack11; }
            set { mSetuhCallBack11 = value; }
        }

        /// <summary>高値</summary>
        public PLDetailsDelegate HighPriceCallBack11
        {
            // High price slot; the class keeps no link between it and LowPriceCallBack11, so both,
            // either one or neither may be set.
            get { return mHighPriceCallBack11; }
            set { mHighPriceCallBack11 = value; }
        }

        /// <summary>安値</summary>
        public PLDetailsDelegate LowPriceCallBack11
        {
            // Low price slot of group 11, read back unchanged.
            get { return mLowPriceCallBack11; }
            set { mLowPriceCallBack11 = value; }
        }

        /// <summary>始値</summary>
        public PLDetailsDelegate OpenPriceCallBack11
        {
            // Open price slot inside group 11, which is distinct from the whole opening price
            // group under suffix 31.
            get { return mOpenPriceCallBack11; }
            set { mOpenPriceCallBack11 = value; }
        }

        /// <summary>終値</summary>
        public PLDetailsDelegate ClosePriceCallBack11
        {
            // Close price slot of group 11; the close price slot in DPLKawaseModel is an unrelated
            // field on a different class.
            get { return mClosePriceCallBack11; }
            set { mClosePriceCallBack11 = value; }
        }

        /// <summary>特別気配表示（売）</summary>
        public PLDetailsDelegate SellSignCallBack11
        {
            // Sell-side special quote sign slot; each level group, sell or buy, has both this and
            // a BuySignCallBack slot, so group 11 carries a buy-side sign too.
            get { return mSellSignCallBack11; }
            set { mSellSignCallBack11 = value; }
        }

        /// <summary>特別気配表示（買）</summary>
        public PLDetailsDelegate BuySignCallBack11
        {
            // Buy-side sign slot of group 11, which is independent of SellSignCallBack11.
            get { return mBuySignCallBack11; }
            set { mBuySignCallBack11 = value; }
        }

        /// <summary>基準値新</summary>
        public PLDetailsDelegate BasePriceCallBack11
        {
            // Base price slot of group 11.
            get { return mBasePriceCallBack11; }
            set { mBasePriceCallBack11 = value; }
        }

        /// <summary>約定高</summary>
        public PLDetailsDelegate VolumeTotalSetuCallBack11
        {
            // VolumeTotalSetu slot of group 11, which is separate from the forecast volume slot
            // VolumeTotalContractCallBack.
            get { return mVolumeTotalSetuCallBack11; }
            set { mVolumeTotalSetuCallBack11 = value; }
        }

        /// <summary>前日終値</summary>
        public PLDetailsDelegate DayBeforePriceCallBack11
        {
            // Previous-day close slot of group 11.
            get { return mDayBeforePriceCallBack11; }
            set { mDayBeforePriceCallBack11 = value; }
        }

        /// <summary>上限下限値段表示（売）</summary>
        public PLDetailsDelegate HanaSignCallBack11
        {
            // HanaSign slot; its field note marks it as sell-side, and no group has a separate
            // buy-side counterpart.
            get { return mHanaSignCallBack11; }
            set { mHanaSignCallBack11 = value; }
        }

        /// <summary>上限下限値段</summary>
        public PLDetailsDelegate HanaCallBack11
        {
            // Hana slot paired with HanaSignCallBack11; as with the other pairs, setting one
            // leaves the other as it was.
            get { return mHanaCallBack11; }
            set { mHanaCallBack11 = value; }
        }

        /// <summary>売気配</summary>
        public PLDetailsDelegate SellOrderCallBack11
        {
            // SellOrder slot; it is present in all six level groups but absent from group 31.
            get { return mSellOrderCallBack11; }
            set { mSellOrderCallBack11 = value; }
        }

        /// <summary>買気配</summary>
        public PLDetailsDelegate BuyOrderCallBack11
        {
            // Last slot of group 11; adding a slot to this group would need a matching field and
            // property in groups 12, 13, 21, 22 and 23 to keep the groups parallel.
            get { return mBuyOrderCallBack11; }
            // Replacing this delegate affects only group 11, not BuyOrderCallBack21 or any other
            // parallel slot.
            set { mBuyOrderCallBack11 = value; }
        }

        #endregion

        #region 売気配2本

        /// <summary>日付</summary>
        public PLDetailsDelegate DateCallBack12
        {
            // First slot of the sell level 2 group (suffix 12), which repeats group 11's
            // sixteen-slot layout with its own fields.
            get { return mDateCallBack12; }
            // Stores into mDateCallBack12 only; a handler set on DateCallBack11 is not copied
            // here.
            set { mDateCallBack12 = value; }
        }

        /// <summary>時刻</summary>
        public PLDetailsDelegate TimeCallBack12
        {
            // Time slot of group 12, which is null until assigned.
            get { return mTimeCallBack12; }
            set { mTimeCallBack12 = value; }
        }

        /// <summary>整値</summary>
        public PLDetailsDelegate SetuhCallBack12
        {
            // Setuh slot of group 12.
            get { return mSetuhCallBack12; }
            set { mSetuhCallBack12 = value; }
        }

        /// <summary>高値</summary>
        public PLDetailsDelegate HighPriceCallBack12
        {
            // High price slot of group 12, independent of LowPriceCallBack12.
            get { return mHighPriceCallBack12; }
            set { mHighPriceCallBack12 = value; }
        }

        /// <summary>安値</summary>
        public PLDetailsDelegate LowPriceCallBack12
        {
            get { return mLowPriceCallBack12; }
            set { mLowPriceCallBack12 = value; }
        }

        /// <summary>始値</summary>
        public PLDetailsDelegate OpenPriceCallBack12
        {
            // Open price slot of group 12.
            get { return mOpenPriceCallBack12; }
            set { mOpenPriceCallBack12 = value; }
        }

        /// <summary>終値</summary>
        public PLDetailsDelegate ClosePriceCallBack12
        {
            get { return mClosePriceCallBack12; }
            set { mClosePriceCallBack12 = value; }
        }

        /// <summary>特別気配表示（売）</summary>
        public PLDetailsDelegate SellSignCallBack12
        {
            // Sell sign slot of group 12; BuySignCallBack12 is set separately.
            get { return mSellSignCallBack12; }
            set { mSellSignCallBack12 = value; }
        }

        /// <summary>特別気配表示（買）</summary>
        public PLDetailsDelegate BuySignCallBack12
        {
            get { return mBuySignCallBack12; }
            set { mBuySignCallBack12 = value; }
        }

        /// <summary>基準値新</summary>
        public PLDetailsDelegate BasePriceCallBack12
        {
            // Base price slot of group 12.
            get { return mBasePriceCallBack12; }
            set { mBasePriceCallBack12 = value; }
        }

        /// <summary>約定高</summary>
        public PLDetailsDelegate VolumeTotalSetuCallBack12
        {
            // VolumeTotalSetu slot of group 12.
            get { return mVolumeTotalSetuCallBack12; }
            set { mVolumeTotalSetuCallBack12 = value; }
        }

        /// <summary>前日終値</summary>
        public PLDetailsDelegate DayBeforePriceCallBack12
        {
            get { return mDayBeforePriceCallBack12; }
            set { mDayBeforePriceCallBack12 = value; }
        }

        /// <summary>上限下限値段表示（売）</summary>
        public PLDetailsDelegate HanaSignCallBack12
        {
            // HanaSign slot of group 12, paired with HanaCallBack12 below.
            get { return mHanaSignCallBack12; }
            set { mHanaSignCallBack12 = value; }
        }

        /// <summary>上限下限値段</summary>
        public PLDetailsDelegate HanaCallBack12
        {
            get { return mHanaCallBack12; }
            set { mHanaCallBack12 = value; }
        }

        /// <summary>売気配</summary>
        public PLDetailsDelegate SellOrderCallBack12
        {
            // SellOrder slot of group 12; groups 11 to 23 all have one.
            get { return mSellOrderCallBack12; }
            set { mSellOrderCallBack12 = value; }
        }

        /// <summary>買気配</summary>
        public PLDetailsDelegate BuyOrderCallBack12
        {
            // Last of group 12's sixteen slots.
            get { return mBuyOrderCallBack12; }
            set { mBuyOrderCallBack12 = value; }
        }

        #endregion

        #region 売気配3本

        /// <summary>日付</summary>
        public PLDetailsDelegate DateCallBack13
        {
            // First slot of the sell level 3 group (suffix 13), the last of the three sell-side
            // groups, with the same slots as 11 and 12.
            get { return mDateCallBack13; }
            // Overwrites the group 13 date delegate and leaves the other groups alone.
            set { mDateCallBack13 = value; }
        }

        /// <summary>時刻</summary>
        public PLDetailsDelegate TimeCallBack13
        {
            get { return mTimeCallBack13; }
            set { mTimeCallBack13 = value; }
        }

        /// <summary>整値</summary>
        public PLDetailsDelegate SetuhCallBack13
        {
            // Setuh slot of group 13.
            get { return mSetuhCallBack13; }
            set { mSetuhCallBack13 = value; }
        }

        /// <summary>高値</summary>
        public PLDetailsDelegate HighPriceCallBack13
        {
            get { return mHighPriceCallBack13; }
            set { mHighPriceCallBack13 = value; }
        }

        /// <summary>安値</summary>
        public PLDetailsDelegate LowPriceCallBack13
        {
            // Low price slot of group 13.
            get { return mLowPriceCallBack13; }
            set { mLowPriceCallBack13 = value; }
        }

        /// <summary>始値</summary>
        public PLDetailsDelegate OpenPriceCallBack13
        {
            get { return mOpenPriceCallBack13; }
            set { mOpenPriceCallBack13 = value; }
        }

        /// <summary>終値</summary>
        public PLDetailsDelegate ClosePriceCallBack13
        {
            // Close price slot of group 13.
            get { return mClosePriceCallBack13; }
            set { mClosePriceCallBack13 = value; }
        }

        /// <summary>特別気配表示（売）</summary>
        public PLDetailsDelegate SellSignCallBack13
        {
            get { return mSellSignCallBack13; }
            set { mSellSignCallBack13 = value; }
        }

        /// <summary>特別気配表示（買）</summary>
        public PLDetailsDelegate BuySignCallBack13
        {
            // Buy sign slot of group 13; sell-level groups still carry buy-side sign slots.
            get { return mBuySignCallBack13; }
            set { mBuySignCallBack13 = value; }
        }

        /// <summary>基準値新</summary>
        public PLDetailsDelegate BasePriceCallBack13
        {
            get { return mBasePriceCallBack13; }
            set { mBasePriceCallBack13 = value; }
        }

        /// <summary>約定高</summary>
        public PLDetailsDelegate VolumeTotalSetuCallBack13
        {
            // VolumeTotalSetu slot of group 13.
            get { return mVolumeTotalSetuCallBack13; }
            set { mVolumeTotalSetuCallBack13 = value; }
        }

        /// <summary>前日終値</summary>
        public PLDetailsDelegate DayBeforePriceCallBack13
        {
            get { return mDayBeforePriceCallBack13; }
            set { mDayBeforePriceCallBack13 = value; }
        }

        /// <summary>上限下限値段表示（売）</summary>
        public PLDetailsDelegate HanaSignCallBack13
        {
            // HanaSign slot of group 13.
            get { return mHanaSignCallBack13; }
            set { mHanaSignCallBack13 = value; }
        }

        /// <summary>上限下限値段</summary>
        public PLDetailsDelegate HanaCallBack13
        {
            get { return mHanaCallBack13; }
            set { mHanaCallBack13 = value; }
        }

        /// <summary>売気配</summary>
        public PLDetailsDelegate SellOrderCallBack13
        {
            // SellOrder slot of group 13.
            get { return mSellOrderCallBack13; }
            set { mSellOrderCallBack13 = value; }
        }

        /// <summary>買気配</summary>
        public PLDetailsDelegate BuyOrderCallBack13
        {
            // Closes group 13; the next region starts the buy side with suffix 21.
            get { return mBuyOrderCallBack13; }
            set { mBuyOrderCallBack13 = value; }
        }

        #endregion

        #region 買気配1本

        /// <summary>日付</summary>
        public PLDetailsDelegate DateCallBack21
        {
            // First slot of the buy level 1 group (suffix 21); the buy-side groups use exactly the
            // same slot names as the sell side, and only the suffix tells them apart.
            get { return mDateCallBack21; }
            // Setting DateCallBack21 does not affect DateCallBack11, even though both are level 1
            // groups.
            set { mDateCallBack21 = value; }
        }

        /// <summary>時刻</summary>
        public PLDetailsDelegate TimeCallBack21
        {
            get { return mTimeCallBack21; }
            set { mTimeCallBack21 = value; }
        }

        /// <summary>整値</summary>
        public PLDetailsDelegate SetuhCallBack21
        {
            // Setuh slot of group 21.
            get { return mSetuhCallBack21; }
            set { mSetuhCallBack21 = value; }
        }

        /// <summary>高値</summary>
        public PLDetailsDelegate HighPriceCallBack21
        {
            get { return mHighPriceCallBack21; }
            set { mHighPriceCallBack21 = value; }
        }

        /// <summary>安値</summary>
        public PLDetailsDelegate LowPriceCallBack21
        {
            // Low price slot of group 21.
            get { return mLowPriceCallBack21; }
            set { mLowPriceCallBack21 = value; }
        }

        /// <summary>始値</summary>
        public PLDetailsDelegate OpenPriceCallBack21
        {
            get { return mOpenPriceCallBack21; }
            set { mOpenPriceCallBack21 = value; }
        }

        /// <summary>終値</summary>
        public PLDetailsDelegate ClosePriceCallBack21
        {
            // Close price slot of group 21.
            get { return mClosePriceCallBack21; }
            set { mClosePriceCallBack21 = value; }
        }

        /// <summary>特別気配表示（売）</summary>
        public PLDetailsDelegate SellSignCallBack21
        {
            // Sell sign slot of group 21; like the sell levels, this buy-level group still has
            // both sign slots.
            get { return mSellSignCallBack21; }
            set { mSellSignCallBack21 = value; }
        }

        /// <summary>特別気配表示（買）</summary>
        public PLDetailsDelegate BuySignCallBack21
        {
            get { return mBuySignCallBack21; }
            set { mBuySignCallBack21 = value; }
        }

        /// <summary>基準値新</summary>
        public PLDetailsDelegate BasePriceCallBack21
        {
            // Base price slot of group 21.
            get { return mBasePriceCallBack21; }
            set { mBasePriceCallBack21 = value; }
        }

        /// <summary>約定高</summary>
        public PLDetailsDelegate VolumeTotalSetuCallBack21
        {
            // VolumeTotalSetu slot of group 21; its backing field is declared with different
            // leading whitespace from the others, which makes no difference to behaviour.
            get { return mVolumeTotalSetuCallBack21; }
            set { mVolumeTotalSetuCallBack21 = value; }
        }

        /// <summary>前日終値</summary>
        public PLDetailsDelegate DayBeforePriceCallBack21
        {
            get { return mDayBeforePriceCallBack21; }
            set { mDayBeforePriceCallBack21 = value; }
        }

        /// <summary>上限下限値段表示（売）</summary>
        public PLDetailsDelegate HanaSignCallBack21
        {
            // HanaSign slot of group 21.
            get { return mHanaSignCallBack21; }
            set { mHanaSignCallBack21 = value; }
        }

        /// <summary>上限下限値段</summary>
        public PLDetailsDelegate HanaCallBack21
        {
            get { return mHanaCallBack21; }
            set { mHanaCallBack21 = value; }
        }

        /// <summary>売気配</summary>
        public PLDetailsDelegate SellOrderCallBack21
        {
            // SellOrder slot of group 21, present even though this is a buy-level group.
            get { return mSellOrderCallBack21; }
            set { mSellOrderCallBack21 = value; }
        }

        /// <summary>買気配</summary>
        public PLDetailsDelegate BuyOrderCallBack21
        {
            // BuyOrder slot of group 21, independent of SellOrderCallBack21.
            get { return mBuyOrderCallBack21; }
            set { mBuyOrderCallBack21 = value; }
        }

        #endregion

        #region 買気配2本

        /// <summary>日付</summary>
        public PLDetailsDelegate DateCallBack22
        {
            // First slot of the buy level 2 group (suffix 22), with the same sixteen-slot layout.
            get { return mDateCallBack22; }
            set { mDateCallBack22 = value; }
        }

        /// <summary>時刻</summary>
        public PLDetailsDelegate TimeCallBack22
        {
            get { return mTimeCallBack22; }
            set { mTimeCallBack22 = value; }
        }

        /// <summary>整値</summary>
        public PLDetailsDelegate SetuhCallBack22
        {
            // Setuh slot of group 22.
            get { return mSetuhCallBack22; }
            set { mSetuhCallBack22 = value; }
        }

        /// <summary>高値</summary>
        public PLDetailsDelegate HighPriceCallBack22
        {
            get { return mHighPriceCallBack22; }
            set { mHighPriceCallBack22 = value; }
        }

        /// <summary>安値</summary>
        public PLDetailsDelegate LowPriceCallBack22
        {
            // Low price slot of group 22.
            get { return mLowPriceCallBack22; }
            set { mLowPriceCallBack22 = value; }
        }

        /// <summary>始値</summary>
        public PLDetailsDelegate OpenPriceCallBack22
        {
            get { return mOpenPriceCallBack22; }
            set { mOpenPriceCallBack22 = value; }
        }

        /// <summary>終値</summary>
        public PLDetailsDelegate ClosePriceCallBack22
        {
            // Close price slot of group 22.
            get { return mClosePriceCallBack22; }
            set { mClosePriceCallBack22 = value; }
        }

        /// <summary>特別気配表示（売）</summary>
        public PLDetailsDelegate SellSignCallBack22
        {
            get { return mSellSignCallBack22; }
            set { mSellSignCallBack22 = value; }
        }

        /// <summary>特別気配表示（買）</summary>
        public PLDetailsDelegate BuySignCallBack22
        {
            // Buy sign slot of group 22.
            get { return mBuySignCallBack22; }
            set { mBuySignCallBack22 = value; }
        }

        /// <summary>基準値新</summary>
        public PLDetailsDelegate BasePriceCallBack22
        {
            get { return mBasePriceCallBack22; }
            set { mBasePriceCallBack22 = value; }
        }

        /// <summary>約定高</summary>
        public PLDetailsDelegate VolumeTotalSetuCallBack22
        {
            // VolumeTotalSetu slot of group 22.
            get { return mVolumeTotalSetuCallBack22; }
            set { mVolumeTotalSetuCallBack22 = value; }
        }

        /// <summary>前日終値</summary>
        public PLDetailsDelegate DayBeforePriceCallBack22
        {
            get { return mDayBeforePriceCallBack22; }
            set { mDayBeforePriceCallBack22 = value; }
        }

        /// <summary>上限下限値段表示（売）</summary>
        public PLDetailsDelegate HanaSignCallBack22
        {
            // HanaSign slot of group 22.
            get { return mHanaSignCallBack22; }
            set { mHanaSignCallBack22 = value; }
        }

        /// <summary>上限下限値段</summary>
        public PLDetailsDelegate HanaCallBack22
        {
            get { return mHanaCallBack22; }
            set { mHanaCallBack22 = value; }
        }

        /// <summary>売気配</summary>
        public PLDetailsDelegate SellOrderCallBack22
        {
            // SellOrder slot of group 22.
            get { return mSellOrderCallBack22; }
            set { mSellOrderCallBack22 = value; }
        }

        /// <summary>買気配</summary>
        public PLDetailsDelegate BuyOrderCallBack22
        {
            get { return mBuyOrderCallBack22; }
            // Replacing this changes only group 22's buy order slot.
            set { mBuyOrderCallBack22 = value; }
        }

        #endregion

        #region 買気配3本

        /// <summary>日付</summary>
        public PLDetailsDelegate DateCallBack23
        {
            // First slot of the buy level 3 group (suffix 23), the last of the six sixteen-slot
            // groups.
            get { return mDateCallBack23; }
            set { mDateCallBack23 = value; }
        }

        /// <summary>時刻</summary>
        public PLDetailsDelegate TimeCallBack23
        {
            get { return mTimeCallBack23; }
            set { mTimeCallBack23 = value; }
        }

        /// <summary>整値</summary>
        public PLDetailsDelegate SetuhCallBack23
        {
            // Setuh slot of group 23.
            get { return mSetuhCallBack23; }
            set { mSetuhCallBack23 = value; }
        }

        /// <summary>高値</summary>
        public PLDetailsDelegate HighPriceCallBack23
        {
            get { return mHighPriceCallBack23; }
            set { mHighPriceCallBack23 = value; }
        }

        /// <summary>安値</summary>
        public PLDetailsDelegate LowPriceCallBack23
        {
            // Low price slot of group 23.
            get { return mLowPriceCallBack23; }
            set { mLowPriceCallBack23 = value; }
        }

        /// <summary>始値</summary>
        public PLDetailsDelegate OpenPriceCallBack23
        {
            get { return mOpenPriceCallBack23; }
            set { mOpenPriceCallBack23 = value; }
        }

        /// <summary>終値</summary>
        public PLDetailsDelegate ClosePriceCallBack23
        {
            // Close price slot of group 23.
            get { return mClosePriceCallBack23; }
            set { mClosePriceCallBack23 = value; }
        }

        /// <summary>特別気配表示（売）</summary>
        public PLDetailsDelegate SellSignCallBack23
        {
            get { return mSellSignCallBack23; }
            set { mSellSignCallBack23 = value; }
        }

        /// <summary>特別気配表示（買）</summary>
        public PLDetailsDelegate BuySignCallBack23
        {
            // Buy sign slot of group 23.
            get { return mBuySignCallBack23; }
            set { mBuySignCallBack23 = value; }
        }

        /// <summary>基準値新</summary>
        public PLDetailsDelegate BasePriceCallBack23
        {
            get { return mBasePriceCallBack23; }
            set { mBasePriceCallBack23 = value; }
        }

        /// <summary>約定高</summary>
        public PLDetailsDelegate VolumeTotalSetuCallBack23
        {
            // VolumeTotalSetu slot of group 23.
            get { return mVolumeTotalSetuCallBack23; }
            set { mVolumeTotalSetuCallBack23 = value; }
        }

        /// <summary>前日終値</summary>
        public PLDetailsDelegate DayBeforePriceCallBack23
        {
            get { return mDayBeforePriceCallBack23; }
            set { mDayBeforePriceCallBack23 = value; }
        }

        /// <summary>上限下限値段表示（売）</summary>
        public PLDetailsDelegate HanaSignCallBack23
        {
            // HanaSign slot of group 23.
            get { return mHanaSignCallBack23; }
            set { mHanaSignCallBack23 = value; }
        }

        /// <summary>上限下限値段</summary>
        public PLDetailsDelegate HanaCallBack23
        {
            get { return mHanaCallBack23; }
            set { mHanaCallBack23 = value; }
        }

        /// <summary>売気配</summary>
        public PLDetailsDelegate SellOrderCallBack23
        {
            // SellOrder slot of group 23.
            get { return mSellOrderCallBack23; }
            set { mSellOrderCallBack23 = value; }
        }

        /// <summary>買気配</summary>
        public PLDetailsDelegate BuyOrderCallBack23
        {
            // Last sixteen-slot group ends here; the opening price group that follows is shorter.
            get { return mBuyOrderCallBack23; }
            set { mBuyOrderCallBack23 = value; }
        }

        #endregion

        #region 始値

        /// <summary>日付</summary>
        public PLDetailsDelegate DateCallBack31
        {
            // First slot of the opening price group (suffix 31), which holds the first fourteen
            // slots of the level groups, from DateCallBack31 through HanaCallBack31.
            get { return mDateCallBack31; }
            // Stores the group 31 date delegate independently of every other date slot.
            set { mDateCallBack31 = value; }
        }

        /// <summary>時刻</summary>
        public PLDetailsDelegate TimeCallBack31
        {
            get { return mTimeCallBack31; }
            set { mTimeCallBack31 = value; }
        }

        /// <summary>整値</summary>
        public PLDetailsDelegate SetuhCallBack31
        {
            // Setuh slot of group 31.
            get { return mSetuhCallBack31; }
            set { mSetuhCallBack31 = value; }
        }

        /// <summary>高値</summary>
        public PLDetailsDelegate HighPriceCallBack31
        {
            get { return mHighPriceCallBack31; }
            set { mHighPriceCallBack31 = value; }
        }

        /// <summary>安値</summary>
        public PLDetailsDelegate LowPriceCallBack31
        {
            get { return mLowPriceCallBack31; }
            set { mLowPriceCallBack31 = value; }
        }

        /// <summary>始値</summary>
        public PLDetailsDelegate OpenPriceCallBack31
        {
            // OpenPriceCallBack31 is an open price slot inside the opening price group, separate
            // from OpenPriceCallBack11 through OpenPriceCallBack23.
            get { return mOpenPriceCallBack31; }
            set { mOpenPriceCallBack31 = value; }
        }

        /// <summary>終値</summary>
        public PLDetailsDelegate ClosePriceCallBack31
        {
            get { return mClosePriceCallBack31; }
            set { mClosePriceCallBack31 = value; }
        }

        /// <summary>特別気配表示（売）</summary>
        public PLDetailsDelegate SellSignCallBack31
        {
            // Sell sign slot of group 31; both sign slots exist here too.
            get { return mSellSignCallBack31; }
            set { mSellSignCallBack31 = value; }
        }

        /// <summary>特別気配表示（買）</summary>
        public PLDetailsDelegate BuySignCallBack31
        {
            get { return mBuySignCallBack31; }
            set { mBuySignCallBack31 = value; }
        }

        /// <summary>基準値新</summary>
        public PLDetailsDelegate BasePriceCallBack31
        {
            // Base price slot of group 31.
            get { return mBasePriceCallBack31; }
            set { mBasePriceCallBack31 = value; }
        }

        /// <summary>約定高</summary>
        public PLDetailsDelegate VolumeTotalSetuCallBack31
        {
            // VolumeTotalSetu slot of group 31.
            get { return mVolumeTotalSetuCallBack31; }
            set { mVolumeTotalSetuCallBack31 = value; }
        }

        /// <summary>前日終値</summary>
        public PLDetailsDelegate DayBeforePriceCallBack31
        {
            get { return mDayBeforePriceCallBack31; }
            set { mDayBeforePriceCallBack31 = value; }
        }

        /// <summary>上限下限値段表示（売）</summary>
        public PLDetailsDelegate HanaSignCallBack31
        {
            // HanaSign slot of group 31.
            get { return mHanaSignCallBack31; }
            set { mHanaSignCallBack31 = value; }
        }

        /// <summary>上限下限値段</summary>
        public PLDetailsDelegate HanaCallBack31
        {
            // Last slot of group 31; there is no SellOrderCallBack31 or BuyOrderCallBack31, so any
            // shared handling of the seven groups has to treat those two as absent for this one.
            get { return mHanaCallBack31; }
            // Overwrites the Hana slot of group 31, and null clears it.
            set { mHanaCallBack31 = value; }
        }

        #endregion

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="req">リクエストコンテキスト</param>
        public DPLItayoseModel(DRequestContext req) : base(req) { }
    }
}
