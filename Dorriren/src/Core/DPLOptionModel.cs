/*
 * Supplies an abstract option price list model with settable callback slots: five take the shared
 * PLDetailsDelegate, and ten use PLOPDetailsDelegate as Put/Call pairs for volume, net change,
 * close price, sell sign and buy sign. Each property only reads or replaces its backing field, so
 * assigning a second handler discards the first, and an unassigned slot stays null. Nothing in
 * this class invokes the callbacks, so subclasses decide when each one fires.
 */
namespace Dorriren.Core
{
	//============================================================
	//ｺｰﾙそれぞれのﾌﾟﾗｲｽﾘｽﾄﾓﾃﾞﾙの部分だけが違うので、共通化するためのクラス
	//============================================================
	public abstract class DPLOptionModel : DPLModel
	{
		/// <summary>
		/// Only forwards the request context to the base model and assigns no callback, so every
		/// slot starts out null.
		/// </summary>
		public DPLOptionModel(DRequestContext req) : base(req)
		{
		}

		/// <summary>
		/// Put and Call callbacks get the strike price and contract month as separate strings next
		/// to the details, so one handler can place a value by both keys.
		/// </summary>
		public delegate void PLOPDetailsDelegate(DPLDetails d, string strikePrice, string contractMonth);

		private PLDetailsDelegate mDateCallBack;
		private PLDetailsDelegate mFDateCallBack;
		private PLDetailsDelegate mTimeCallBack;
		private PLDetailsDelegate mContractMonthCallBack;
		private PLDetailsDelegate mStrikePriceCallBack;
		/// <summary>
		/// Put and Call fields come in pairs for each item, so adding an item means adding both
		/// fields and both properties.
		/// </summary>
		private PLOPDetailsDelegate mVolumePutCallBack;
		private PLOPDetailsDelegate mVolumeCallCallBack;
		private PLOPDetailsDelegate mNetChgPutCallBack;
		private PLOPDetailsDelegate mNetChgCallCallBack;
		private PLOPDetailsDelegate mClosePricePutCallBack;
		private PLOPDetailsDelegate mClosePriceCallCallBack;
		private PLOPDetailsDelegate mSellSignPutCallBack;
		private PLOPDetailsDelegate mSellSignCallCallBack;
		private PLOPDetailsDelegate mBuySignPutCallBack;
		private PLOPDetailsDelegate mBuySignCallCallBack;

		//--------------
		public PLDetailsDelegate DateCallBack { get => mDateCallBack; set => mDateCallBack = value; }
		public PLDetailsDelegate FDateCallBack { get => mFDateCallBack; set => mFDateCallBack = value; }
		public PLDetailsDelegate TimeCallBack { get => mTimeCallBack; set => mTimeCallBack = value; }
		public PLDetailsDelegate ContractMonthCallBack { get => mContractMonthCallBack; set => mContractMonthCallBack = value; }
		public PLDetailsDelegate StrikePriceCallBack { get => mStrikePriceCallBack; set => mStrikePriceCallBack = value; }
		public PLOPDetailsDelegate VolumePutCallBack { get => mVolumePutCallBack; set => mVolumePutCallBack = value; }
		public PLOPDetailsDelegate VolumeCallCallBack { get => mVolumeCallCallBack; set => mVolumeCallCallBack = value; }
		public PLOPDetailsDelegate NetChgPutCallBack { get => mNetChgPutCallBack; set => mNetChgPutCallBack = value; }
		public PLOPDetailsDelegate NetChgCallCallBack { get => mNetChgCallCallBack; set => mNetChgCallCallBack = value; }
		public PLOPDetailsDelegate ClosePricePutCallBack { get => mClosePricePutCallBack; set => mClosePricePutCallBack = value; }
		public PLOPDetailsDelegate ClosePriceCallCallBack { get => mClosePriceCallCallBack; set => mClosePriceCallCallBack = value; }
		public PLOPDetailsDelegate SellSignPutCallBack { get => mSellSignPutCallBack; set => mSellSignPutCallBack = value; }
		public PLOPDetailsDelegate SellSignCallCallBack { get => mSellSignCallCallBack; set => mSellSignCallCallBack = value; }
		public PLOPDetailsDelegate BuySignPutCallBack { get => mBuySignPutCallBack; set => mBuySignPutCallBack = value; }
		public PLOPDetailsDelegate BuySignCallCallBack { get => mBuySignCallCallBack; set => mBuySignCallCallBack = value; }

	}
}
