using System;
using System.Collections;

using Dorriren.Core;
using static Dorriren.Core.DPLModel;

namespace Dorriren.Dorrora
{
	/// <summary>
	/// オプションチェーンのプライスリストモデル。
	/// </summary>
	/// <remarks>
	/// Fields of an option code (DPLCreator record): SubIndex 0 carries the date (5), time (6)
	/// and F-date (22). Every SubIndex from 1 is one series (contract month and strike) and
	/// carries 10 contract month and 11 strike price (the strike as double.ToString text) before
	/// its values; the put side uses the same ids as a futures price, the call side those ids
	/// plus 300:
	///   15/315 price code, 16/316 current price, 17/317 net change, 18/318 sell quote,
	///   19/319 buy quote, 20/320 volume, 28/328 high code, 29/329 high, 30/330 low code, 31/331 low.
	/// A code field (H, L, *, ...) comes before its price and marks it.
	/// </remarks>
	public class DGPLOptionModel : DPLOptionModel
	{
		private PLOPDetailsDelegate mHighPricePutCallBack;
		public PLOPDetailsDelegate HighPricePutCallBack
		{
			get
			{
				return this.mHighPricePutCallBack;
			}
			set
			{
				this.mHighPricePutCallBack = value;
			}
		}
		private PLOPDetailsDelegate mLowPricePutCallBack;
		public PLOPDetailsDelegate LowPricePutCallBack
		{
			get
			{
				return this.mLowPricePutCallBack;
			}
			set
			{
				this.mLowPricePutCallBack = value;
			}
		}
		private PLOPDetailsDelegate mHighPriceCallCallBack;
		public PLOPDetailsDelegate HighPriceCallCallBack
		{
			get
			{
				return this.mHighPriceCallCallBack;
			}
			set
			{
				this.mHighPriceCallCallBack = value;
			}
		}
		private PLOPDetailsDelegate mLowPriceCallCallBack;
		public PLOPDetailsDelegate LowPriceCallCallBack
		{
			get
			{
				return this.mLowPriceCallCallBack;
			}
			set
			{
				this.mLowPriceCallCallBack = value;
			}
		}

		//シリーズ毎の限月・行使価格（キー：SubIndex）
		private Hashtable mContractMonth = new Hashtable();
		private Hashtable mStrikePrice = new Hashtable();

		//価格特殊フラグ（キー：SubIndex と価格の項目ID）
		private Hashtable mPriceCode = new Hashtable();

		public DGPLOptionModel(DRequestContext req)
			:
			base(req)
		{
		}

		/// <summary>
		/// Routes one field to its callback. False means no callback took it.
		/// </summary>
		protected override bool CallBack(DPLData.FieldData fd, DPLDetails.STATUS Status)
		{
			int subindex = fd.SubIndex;

			switch (fd.Fid)
			{
				case 5:		//日付
					if (this.DateCallBack == null) return false;
					this.DateCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					return true;
				case 6:		//時刻
					if (this.TimeCallBack == null) return false;
					this.TimeCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					return true;
				case 22:	//F日付
					if (this.FDateCallBack == null) return false;
					this.FDateCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					return true;
				case 10:	//限月
					mContractMonth[subindex] = fd.Val.Trim();
					if (this.ContractMonthCallBack == null) return false;
					this.ContractMonthCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					return true;
				case 11:	//行使価格
					mStrikePrice[subindex] = fd.Val.Trim();
					if (this.StrikePriceCallBack == null) return false;
					this.StrikePriceCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					return true;
				case 15:
				case 28:
				case 30:
				case 315:
				case 328:
				case 330:	//価格コード（次の価格に反映する）
					mPriceCode[PriceCodeKey(subindex, fd.Fid + 1)] = SpecialChk(fd.Val);
					return true;
				case 16:  return CallOption(this.ClosePricePutCallBack, fd, Status);
				case 17:  return CallOption(this.NetChgPutCallBack, fd, Status);
				case 18:  return CallOption(this.SellSignPutCallBack, fd, Status);
				case 19:  return CallOption(this.BuySignPutCallBack, fd, Status);
				case 20:  return CallOption(this.VolumePutCallBack, fd, Status);
				case 29:  return CallOption(this.HighPricePutCallBack, fd, Status);
				case 31:  return CallOption(this.LowPricePutCallBack, fd, Status);
				case 316: return CallOption(this.ClosePriceCallCallBack, fd, Status);
				case 317: return CallOption(this.NetChgCallCallBack, fd, Status);
				case 318: return CallOption(this.SellSignCallCallBack, fd, Status);
				case 319: return CallOption(this.BuySignCallCallBack, fd, Status);
				case 320: return CallOption(this.VolumeCallCallBack, fd, Status);
				case 329: return CallOption(this.HighPriceCallCallBack, fd, Status);
				case 331: return CallOption(this.LowPriceCallCallBack, fd, Status);
			}
			return true;
		}

		/// <summary>
		/// プット・コールの項目を、そのシリーズの行使価格と限月を付けて通知する
		/// </summary>
		private bool CallOption(PLOPDetailsDelegate callBack, DPLData.FieldData fd, DPLDetails.STATUS Status)
		{
			object key = PriceCodeKey(fd.SubIndex, fd.Fid);
			DPLDetails.SPECIAL_SIGN sign = DPLDetails.SPECIAL_SIGN.NONE;
			if (mPriceCode[key] != null)
			{
				sign = (DPLDetails.SPECIAL_SIGN)mPriceCode[key];
				mPriceCode.Remove(key);
			}
			if (callBack == null) return false;
			// 限月・行使価格の分からないシリーズは表示先がない
			string contractMonth = (string)mContractMonth[fd.SubIndex];
			string strikePrice = (string)mStrikePrice[fd.SubIndex];
			if (contractMonth == null || strikePrice == null) return false;
			callBack(new DPLDetails(fd.SubIndex, fd.Val, Status, sign), strikePrice, contractMonth);
			return true;
		}

		private static object PriceCodeKey(int subIndex, int fid)
		{
			return subIndex * 1000 + fid;
		}

		/// <summary>
		/// 価格コードの最初に見つかった文字で特殊気配を決める（DGPLZarabaModel と同じ順、オプションで使う記号のみ）
		/// </summary>
		protected DPLDetails.SPECIAL_SIGN SpecialChk( string Val )
		{
			if( Val.IndexOf("*") > -1 )
				return DPLDetails.SPECIAL_SIGN.END_PRICE;
			else if( Val.IndexOf("H") > -1 )
				return DPLDetails.SPECIAL_SIGN.STOP_H;
			else if( Val.IndexOf("L") > -1 )
				return DPLDetails.SPECIAL_SIGN.STOP_L;
			else if( Val.IndexOf("N") > -1 )
				return DPLDetails.SPECIAL_SIGN.NEUTRAL;
			else if( Val.IndexOf("C") > -1 )
				return DPLDetails.SPECIAL_SIGN.CLEAR;
			else
				return DPLDetails.SPECIAL_SIGN.NONE;
		}
	}
}
