/*
 * Declares the callback slots that an abstract stock price list model exposes: twenty-four
 * properties, each a get/set over its own private field of the single delegate type
 * PLDetailsDelegate. There is no Put/Call split as in the option model, so every handler receives
 * the same kind of arguments whatever item it serves. Setting a property replaces any earlier
 * handler, and unassigned slots stay null. Nothing in this class calls them, so subclasses decide
 * when each one fires.
 */
namespace Dorriren.Core
{
	//======================================
	//株価プライスリスト
	//======================================
	public abstract class DPLZarabaModel : DPLModel
	{
		/// <summary>
		/// Passes the request context straight to the base model and assigns no callback.
		/// </summary>
		public DPLZarabaModel(DRequestContext req) : base(req)
		{
		}

		/// <summary>
		/// Date, FDate, Time and ContractMonth share names with slots in DPLOptionModel but are
		/// separate fields, so a handler set on one model type is not seen by the other.
		/// </summary>
		private PLDetailsDelegate mDateCallBack;
		private PLDetailsDelegate mFDateCallBack;
		private PLDetailsDelegate mTimeCallBack;
		private PLDetailsDelegate mVolumeTimeCallBack;
		private PLDetailsDelegate mMatchVolumeTimeCallBack;
		private PLDetailsDelegate mContractMonthCallBack;
		private PLDetailsDelegate mHighPriceCallBack;
		private PLDetailsDelegate mLowPriceCallBack;
		private PLDetailsDelegate mOpenPriceCallBack;
		private PLDetailsDelegate mClosePriceCallBack;
		private PLDetailsDelegate mSellSignCallBack;
		private PLDetailsDelegate mBuySignCallBack;
		private PLDetailsDelegate mBasePriceCallBack;
		/// <summary>
		/// The five WalkPrice slots are numbered, with one field and one property each; a sixth
		/// would need both added by hand.
		/// </summary>
		private PLDetailsDelegate mWalkPrice1CallBack;
		private PLDetailsDelegate mWalkPrice2CallBack;
		private PLDetailsDelegate mWalkPrice3CallBack;
		private PLDetailsDelegate mWalkPrice4CallBack;
		private PLDetailsDelegate mWalkPrice5CallBack;
		private PLDetailsDelegate mNetChgCallBack;
		private PLDetailsDelegate mVolumeCallBack;
		private PLDetailsDelegate mVolumeTotalCallBack;
		/// <summary>
		/// Volume and Torikumi each pair with a Total slot, and the two are set independently, so a
		/// handler on one does not receive calls meant for the other.
		/// </summary>
		private PLDetailsDelegate mTorikumiCallBack;
		private PLDetailsDelegate mTorikumiTotalCallBack;
		private PLDetailsDelegate mDayBeforePriceCallBack;


		//-------------
		public PLDetailsDelegate DateCallBack { get => mDateCallBack; set => mDateCallBack = value; }
		/// <summary>
		/// Properties are kept in the same order as the fields above, which makes a missing pair
		/// easy to spot when adding an item.
		/// </summary>
		public PLDetailsDelegate FDateCallBack { get => mFDateCallBack; set => mFDateCallBack = value; }
		public PLDetailsDelegate TimeCallBack { get => mTimeCallBack; set => mTimeCallBack = value; }
		public PLDetailsDelegate VolumeTimeCallBack { get => mVolumeTimeCallBack; set => mVolumeTimeCallBack = value; }
		public PLDetailsDelegate MatchVolumeTimeCallBack { get => mMatchVolumeTimeCallBack; set => mMatchVolumeTimeCallBack = value; }
		public PLDetailsDelegate ContractMonthCallBack { get => mContractMonthCallBack; set => mContractMonthCallBack = value; }
		public PLDetailsDelegate HighPriceCallBack { get => mHighPriceCallBack; set => mHighPriceCallBack = value; }
		public PLDetailsDelegate LowPriceCallBack { get => mLowPriceCallBack; set => mLowPriceCallBack = value; }
		public PLDetailsDelegate OpenPriceCallBack { get => mOpenPriceCallBack; set => mOpenPriceCallBack = value; }
		public PLDetailsDelegate ClosePriceCallBack { get => mClosePriceCallBack; set => mClosePriceCallBack = value; }
		public PLDetailsDelegate SellSignCallBack { get => mSellSignCallBack; set => mSellSignCallBack = value; }
		public PLDetailsDelegate BuySignCallBack { get => mBuySignCallBack; set => mBuySignCallBack = value; }
		public PLDetailsDelegate BasePriceCallBack { get => mBasePriceCallBack; set => mBasePriceCallBack = value; }
		public PLDetailsDelegate WalkPrice1CallBack { get => mWalkPrice1CallBack; set => mWalkPrice1CallBack = value; }
		public PLDetailsDelegate WalkPrice2CallBack { get => mWalkPrice2CallBack; set => mWalkPrice2CallBack = value; }
		public PLDetailsDelegate WalkPrice3CallBack { get => mWalkPrice3CallBack; set => mWalkPrice3CallBack = value; }
		public PLDetailsDelegate WalkPrice4CallBack { get => mWalkPrice4CallBack; set => mWalkPrice4CallBack = value; }
		public PLDetailsDelegate WalkPrice5CallBack { get => mWalkPrice5CallBack; set => mWalkPrice5CallBack = value; }
		public PLDetailsDelegate NetChgCallBack { get => mNetChgCallBack; set => mNetChgCallBack = value; }
		public PLDetailsDelegate VolumeCallBack { get => mVolumeCallBack; set => mVolumeCallBack = value; }
		public PLDetailsDelegate VolumeTotalCallBack { get => mVolumeTotalCallBack; set => mVolumeTotalCallBack = value; }
		public PLDetailsDelegate TorikumiCallBack { get => mTorikumiCallBack; set => mTorikumiCallBack = value; }
		public PLDetailsDelegate TorikumiTotalCallBack { get => mTorikumiTotalCallBack; set => mTorikumiTotalCallBack = value; }
		public PLDetailsDelegate DayBeforePriceCallBack { get => mDayBeforePriceCallBack; set => mDayBeforePriceCallBack = value; }
		//---------------
	}
}
