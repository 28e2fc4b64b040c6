/*
 * Routes each incoming before-price field to a consumer delegate chosen by its numeric field id,
 * and adds a derived total-position field. CallBack reads the field id and picks one of the
 * settable PLDetailsDelegate properties. It hands that delegate a DPLDetails built from the sub
 * index, the raw value, the status, a marker sign from SpecialChk and the contract month.
 * MakeUserData sums every field 5000 value held in the inherited PLData; when at least one was
 * present, it builds a new data set with a field -1 entry and a field 6000 entry holding that sum,
 * and passes it to UpdateData. No delegate is required, but an unset one makes CallBack report
 * false for its field.
 */
namespace Dorriren.Dorrora
{
	public class DGPLBeforePriceModel : Dorriren.Core.DPLBeforePriceModel
	{
		/// <summary>
		/// Passes the request context straight to the base model and sets no delegate, so every
		/// callback field starts null until a caller assigns its property.
		/// </summary>
		public DGPLBeforePriceModel(Dorriren.Core.DRequestContext req) :base(req)
		{}
		//↓↓↓------------------- CALL BACK ------------------------
		private PLDetailsDelegate mBeforePriceCallBack;
		/// <summary>
		/// The delegates in this block serve the previous-close fields 4000 and 4001, the
		/// contract-month fields 5000 and 5001, and the 7000 to 7009 fields; CallBack reads them
		/// through the properties below.
		/// </summary>
		private PLDetailsDelegate mBeforePriceDateCallBack;
		private PLDetailsDelegate mBeforeVolumeContractCallBack;
		private PLDetailsDelegate mBeforeVolumeCallBack;
		private PLDetailsDelegate mBeforeMatchVolumeContractCallBack;
		private PLDetailsDelegate mBeforeMatchVolumeCallBack;
		private PLDetailsDelegate mLifeHighestVolumeCallBack;
		private PLDetailsDelegate mLifeHighestVolumeDateCallBack;
		private PLDetailsDelegate mLifeLowestVolumeCallBack;
		private PLDetailsDelegate mLifeLowestVolumeDateCallBack;
		private PLDetailsDelegate mLifeHighestMatchVolumeCallBack;
		private PLDetailsDelegate mLifeHighestMatchVolumeDateCallBack;
		private PLDetailsDelegate mLifeLowestMatchVolumeCallBack;
		private PLDetailsDelegate mLifeLowestMatchVolumeDateCallBack;

		/// <summary>
		/// Each setter replaces the stored delegate outright, so assigning a second consumer drops
		/// the first one unless the delegates are combined before assignment.
		/// </summary>
		public PLDetailsDelegate BeforePriceCallBack
		{
			get{ return mBeforePriceCallBack; }
			set{ mBeforePriceCallBack = value; }
		}
		public PLDetailsDelegate BeforePriceDateCallBack
		{
			get{ return mBeforePriceDateCallBack; }
			set{ mBeforePriceDateCallBack = value; }
		}
		public PLDetailsDelegate BeforeVolumeContractCallBack
		{
			get{ return mBeforeVolumeContractCallBack; }
			set{ mBeforeVolumeContractCallBack = value; }
		}
		public PLDetailsDelegate BeforeVolumeCallBack
		{
			get{ return mBeforeVolumeCallBack; }
			set{ mBeforeVolumeCallBack = value; }
		}
		public PLDetailsDelegate BeforeMatchVolumeContractCallBack
		{
			get{ return mBeforeMatchVolumeContractCallBack; }
			set{ mBeforeMatchVolumeContractCallBack = value; }
		}
		public PLDetailsDelegate BeforeMatchVolumeCallBack
		{
			get{ return mBeforeMatchVolumeCallBack; }
			set{ mBeforeMatchVolumeCallBack = value; }
		}
		public PLDetailsDelegate LifeHighestVolumeCallBack
		{
			get{ return mLifeHighestVolumeCallBack; }
			set{ mLifeHighestVolumeCallBack = value; }
		}
		public PLDetailsDelegate LifeHighestVolumeDateCallBack
		{
			get{ return mLifeHighestVolumeDateCallBack; }
			set{ mLifeHighestVolumeDateCallBack = value; }
		}
		public PLDetailsDelegate LifeLowestVolumeCallBack
		{
			get{ return mLifeLowestVolumeCallBack; }
			set{ mLifeLowestVolumeCallBack = value; }
		}
		public PLDetailsDelegate LifeLowestVolumeDateCallBack
		{
			get{ return mLifeLowestVolumeDateCallBack; }
			set{ mLifeLowestVolumeDateCallBack = value; }
		}
		public PLDetailsDelegate LifeHighestMatchVolumeCallBack
		{
			get{ return mLifeHighestMatchVolumeCallBack; }
			set{ mLifeHighestMatchVolumeCallBack = value; }
		}
		public PLDetailsDelegate LifeHighestMatchVolumeDateCallBack
		{
			get{ return mLifeHighestMatchVolumeDateCallBack; }
			set{ mLifeHighestMatchVolumeDateCallBack = value; }
		}
		public PLDetailsDelegate LifeLowestMatchVolumeCallBack
		{
			get{ return mLifeLowestMatchVolumeCallBack; }
			set{ mLifeLowestMatchVolumeCallBack = value; }
		}
		public PLDetailsDelegate LifeLowestMatchVolumeDateCallBack
		{
			get{ return mLifeLowestMatchVolumeDateCallBack; }
			set{ mLifeLowestMatchVolumeDateCallBack = value; }
		}
		//------------------------------------------------------↑↑↑
		//↓↓↓------------------- CALL BACK ------------------------
		private PLDetailsDelegate mTermHightestPriceCallBack;
		/// <summary>
		/// This block holds the term high and low delegates, fed by field ids 5002 through 5013,
		/// which keep the field's own sub index.
		/// </summary>
		private PLDetailsDelegate mTermHightestPriceDateCallBack;
		private PLDetailsDelegate mTermLowestPriceCallBack;
		private PLDetailsDelegate mTermLowestPriceDateCallBack;
		private PLDetailsDelegate mTermHighestVolumeCallBack;
		private PLDetailsDelegate mTermHighestVolumeDateCallBack;
		private PLDetailsDelegate mTermLowestVolumeCallBack;
		private PLDetailsDelegate mTermLowestVolumeDateCallBack;
		private PLDetailsDelegate mTermHighestMatchVolumeCallBack;
		private PLDetailsDelegate mTermHighestMatchVolumeDateCallBack;
		private PLDetailsDelegate mTermLowestMatchVolumeCallBack;
		private PLDetailsDelegate mTermLowestMatchVolumeDateCallBack;

		public PLDetailsDelegate TermHightestPriceCallBack
		{
			get{ return mTermHightestPriceCallBack; }
			set{ mTermHightestPriceCallBack = value; }
		}
		public PLDetailsDelegate TermHightestPriceDateCallBack
		{
			get{ return mTermHightestPriceDateCallBack; }
			set{ mTermHightestPriceDateCallBack = value; }
		}
		public PLDetailsDelegate TermLowestPriceCallBack
		{
			get{ return mTermLowestPriceCallBack; }
			set{ mTermLowestPriceCallBack = value; }
		}
		public PLDetailsDelegate TermLowestPriceDateCallBack
		{
			get{ return mTermLowestPriceDateCallBack; }
			set{ mTermLowestPriceDateCallBack = value; }
		}
		public PLDetailsDelegate TermHighestVolumeCallBack
		{
			get{ return mTermHighestVolumeCallBack; }
			set{ mTermHighestVolumeCallBack = value; }
		}
		public PLDetailsDelegate TermHighestVolumeDateCallBack
		{
			get{ return mTermHighestVolumeDateCallBack; }
			set{ mTermHighestVolumeDateCallBack = value; }
		}
		public PLDetailsDelegate TermLowestVolumeCallBack
		{
			get{ return mTermLowestVolumeCallBack; }
			set{ mTermLowestVolumeCallBack = value; }
		}
		public PLDetailsDelegate TermLowestVolumeDateCallBack
		{
			get{ return mTermLowestVolumeDateCallBack; }
			set{ mTermLowestVolumeDateCallBack = value; }
		}
		public PLDetailsDelegate TermHighestMatchVolumeCallBack
		{
			get{ return mTermHighestMatchVolumeCallBack; }
			set{ mTermHighestMatchVolumeCallBack = value; }
		}
		public PLDetailsDelegate TermHighestMatchVolumeDateCallBack
		{
			get{ return mTermHighestMatchVolumeDateCallBack; }
			set{ mTermHighestMatchVolumeDateCallBack = value; }
		}
		public PLDetailsDelegate TermLowestMatchVolumeCallBack
		{
			get{ return mTermLowestMatchVolumeCallBack; }
			set{ mTermLowestMatchVolumeCallBack = value; }
		}
		public PLDetailsDelegate TermLowestMatchVolumeDateCallBack
		{
			get{ return mTermLowestMatchVolumeDateCallBack; }
			set{ mTermLowestMatchVolumeDateCallBack = value; }
		}
		//------------------------------------------------------↑↑↑
		protected override bool CallBack(Dorriren.Core.DPLBeforePriceData.FieldData fd, Dorriren.Core.DPLBeforePriceModel.DPLDetails.STATUS Status)
		{
			// Returns false only when the field id has a case but its delegate is unset. An id
			// with no case, such as the -1 and 6000 entries built by MakeUserData, leaves the
			// switch and returns true without calling anything. Each delegate runs synchronously
			// inside CallBack, so an exception it throws propagates to CallBack's caller.
			int sub;
			// Every case builds a fresh DPLDetails, so a consumer may keep the object it receives
			// without it being overwritten by later fields.
			switch( fd.Fid )
			{
				case 4000: //DATA_FIELD_4000_PRICE								= 4000;		//前日終値	
				{
					if(BeforePriceCallBack == null) return false;
					sub = fd.SubIndex;
					// The raw value is passed unchanged alongside the sign that SpecialChk derives
					// from it, so a value of 1520H reaches the DPLDetails constructor as 1520H
					// together with STOP_H.
					BeforePriceCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 4001: //DATA_FIELD_4001_DATE									= 4001;		//変動日付	
				{
					if(BeforePriceDateCallBack == null) return false;
					sub = fd.SubIndex;
					BeforePriceDateCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 5000: //DATA_FIELD_5000_CTR_MON_VOLUME						= 5000;		//ポジション(期近)
				{
					if(BeforeVolumeContractCallBack == null) return false;
					sub = fd.SubIndex;
					BeforeVolumeContractCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 5001: //DATA_FIELD_5001_CTR_MON_MATCH_VOLUME 				= 5001;		//出来高（期近）
				{
					if(BeforeMatchVolumeContractCallBack == null) return false;
					sub = fd.SubIndex;
					BeforeMatchVolumeContractCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				// The term cases from here through 5013 follow the same shape as the 4000 case and
				// keep fd.SubIndex.
				case 5002: //DATA_FIELD_5002_TERM_HIGHT_PRICE		    			= 5002;		//期間高値
				{
					if(TermHightestPriceCallBack == null) return false;
					sub = fd.SubIndex;
					TermHightestPriceCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 5003: //DATA_FIELD_5003_TERM_HIGHT_PRICE_DATE					= 5003;		//期間高値日付
				{
					if(TermHightestPriceDateCallBack == null) return false;
					sub = fd.SubIndex;
					TermHightestPriceDateCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 5004: //DATA_FIELD_5004_TERM_LOW_PRICE		    			= 5004;		//期間安値
				{
					if(TermLowestPriceCallBack == null) return false;
					sub = fd.SubIndex;
					TermLowestPriceCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 5005: //DATA_FIELD_5005_TERM_LOW_PRICE_DATE					= 5005;		//期間安値日付
				{
					if(TermLowestPriceDateCallBack == null) return false;
					sub = fd.SubIndex;
					TermLowestPriceDateCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 5006: //DATA_FIELD_5006_TERM_HIGHT_VOLUME   					= 5006;		//期間ポジション最大
				{
					if(TermHighestVolumeCallBack == null) return false;
					sub = fd.SubIndex;
					TermHighestVolumeCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 5007: //DATA_FIELD_5007_TERM_HIGHT_VOLUME_DATE				= 5007;		//期間ポジション最大日付
				{
					if(TermHighestVolumeDateCallBack == null) return false;
					sub = fd.SubIndex;
					TermHighestVolumeDateCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 5008: //DATA_FIELD_5008_TERM_LOW_VOLUME					= 5008;		//期間ポジション最小
				{
					if(TermLowestVolumeCallBack == null) return false;
					sub = fd.SubIndex;
					TermLowestVolumeCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 5009: //DATA_FIELD_5009_TERM_LOW_VOLUME_DATE					= 5009;		//期間ポジション最小日付
				{
					if(TermLowestVolumeDateCallBack == null) return false;
					sub = fd.SubIndex;
					TermLowestVolumeDateCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 5010: //DATA_FIELD_5010_TERM_HIGHT_MATCH_VOLUME				= 5010;		//期間出来高最大
				{
					if(TermHighestMatchVolumeCallBack == null) return false;
					sub = fd.SubIndex;
					TermHighestMatchVolumeCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 5011: //DATA_FIELD_5011_TERM_HIGHT_MATCH_VOLUME_DATE			= 5011;		//期間出来高最大日付
				{
					if(TermHighestMatchVolumeDateCallBack == null) return false;
					sub = fd.SubIndex;
					TermHighestMatchVolumeDateCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 5012: //DATA_FIELD_5012_TERM_LOW_MATCH_VOLUME				= 5012;		//期間出来高最小
				{
					if(TermLowestMatchVolumeCallBack == null) return false;
					sub = fd.SubIndex;
					TermLowestMatchVolumeCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 5013: //DATA_FIELD_5013_TERM_LOW_MATCH_VOLUME_DATE			= 5013;		//期間出来高最小日付
				{
					if(TermLowestMatchVolumeDateCallBack == null) return false;
					sub = fd.SubIndex;
					TermLowestMatchVolumeDateCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				// The 7000-range cases ignore fd.SubIndex and always pass 0, so consumers of these
				// fields see every value at sub index 0 whatever sub index the field carried.
				case 7000: //DATA_FIELD_7000_VOLUME								= 7000;		//ポジション
				{
					if(BeforeVolumeCallBack == null) return false;
					sub = 0;
					BeforeVolumeCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 7001: //DATA_FIELD_7001_MATCH_VOLUME							= 7001;		//出来高
				{
					if(BeforeMatchVolumeCallBack == null) return false;
					sub = 0;
					BeforeMatchVolumeCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 7002: //DATA_FIELD_7002_LIFE_HIGHEST_VOLUME				= 7002;		//年初来ポジション最大
				{
					if(LifeHighestVolumeCallBack == null) return false;
					sub = 0;
					LifeHighestVolumeCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 7003: //DATA_FIELD_7003_LIFE_HIGHEST_VOLUME_DATE   			= 7003;		//年初来ポジション最大日付
				{
					if(LifeHighestVolumeDateCallBack == null) return false;
					sub = 0;
					LifeHighestVolumeDateCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 7004: //DATA_FIELD_7004_LIFE_LOW_VOLUME					= 7004;		//年初来ポジション最小
				{
					if(LifeLowestVolumeCallBack == null) return false;
					sub = 0;
					LifeLowestVolumeCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 7005: //DATA_FIELD_7005_LIFE_LOW_VOLUME_DATE					= 7005;		//年初来ポジション最小日付
				{
					if(LifeLowestVolumeDateCallBack == null) return false;
					sub = 0;
					LifeLowestVolumeDateCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 7006: //DATA_FIELD_7006_LIFE_HIGHEST_MATCH_VOLUME 			= 7006;		//年初来出来高最大
				{
					if(LifeHighestMatchVolumeCallBack == null) return false;
					sub = 0;
					LifeHighestMatchVolumeCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 7007: //DATA_FIELD_7007_LIFE_HIGHEST_MATCH_VOLUME_DATE			= 7007;		//年初来出来高最大日付
				{
					if(LifeHighestMatchVolumeDateCallBack == null) return false;
					sub = 0;
					LifeHighestMatchVolumeDateCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 7008: //DATA_FIELD_7008_LIFE_LOW_MATCH_VOLUME				= 7008;		//年初来出来高最小
				{
					if(LifeLowestMatchVolumeCallBack == null) return false;
					sub = 0;
					LifeLowestMatchVolumeCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
				case 7009: //DATA_FIELD_7009_LIFE_LOW_MATCH_VOLUME_DATE			= 7009;		//年初来出来高最小日付
				{
					if(LifeLowestMatchVolumeDateCallBack == null) return false;
					sub = 0;
					LifeLowestMatchVolumeDateCallBack(new DPLDetails(sub, fd.Val, Status, SpecialChk(fd.Val), fd.ContractMonth));
					break;
				}
			}//switch
			// Reached after any delegate call and for any id without a case.
			return true;
		}//CallBack

		/// <summary>
		/// Scans the inherited PLData rather than the Data argument, so the sum covers every field
		/// 5000 entry PLData holds at the time of the call; Data contributes only its RefreshFlg.
		/// </summary>
		protected override void MakeUserData(Dorriren.Core.DPLBeforePriceData Data)
		{
			int Max = PLData.Size;
			double Volume = 0.0;
			bool bCmp = false;
			for (int i=0; i<Max; i++) 
			{
				if(PLData[i].Fid == 5000) 
				{
					if(PLData[i].Val != "") 
					{
						Volume += System.Convert.ToDouble(PLData[i].Val);
						bCmp = true;
					}
				}
			}
			// Nothing is sent unless at least one non-empty 5000 value was seen; a sum of zero
			// from real entries, such as 0 and 0, is still sent.
			if(bCmp) 
			{
				// A new DPLBeforePriceData is built instead of changing Data. Each entry is
				// written at index UserData.Size, the slot just past the current last entry.
				Dorriren.Core.DPLBeforePriceData UserData = new Dorriren.Core.DPLBeforePriceData();
				// FieldData is a value type here, since its members are assigned on an
				// uninitialised local. Each indexer assignment therefore stores a copy, and the
				// same local can be reused for the second entry.
				Dorriren.Core.DPLBeforePriceData.FieldData field;
				UserData.RefreshFlg = Data.RefreshFlg;
				field.SubIndex = 0;
				// The first entry carries Fid -1 with value -1; CallBack has no case for -1.
				field.Fid = -1;
				field.Val = System.Convert.ToString(-1);
				field.ColorTimer = 0;
				field.ContractMonth = "";
				UserData[UserData.Size] = field;
				// ContractMonth is not reassigned, so the 6000 entry keeps the empty string set
				// for the -1 entry.
				field.SubIndex = 0;
				field.Fid = 6000;	
				// The sum is stored as text formatted with the current culture, since field values
				// are held as strings throughout this class.
				field.Val = System.Convert.ToString(Volume);
				field.ColorTimer = 0;
				UserData[UserData.Size] = field;
				// UpdateData receives the two-entry set in the order it was written: the -1 entry
				// first, then 6000.
				UpdateData(UserData);
			}
		}		

		/// <summary>
		/// Checks for H, then L, then *, and the first match wins, so 1520H* gives STOP_H. Each
		/// IndexOf result must be greater than 0, so a marker at position 0 is not detected: H
		/// alone gives NONE. Val must be non-null because IndexOf is called on it, and an empty
		/// string gives NONE.
		/// </summary>
		protected DPLDetails.SPECIAL_SIGN SpecialChk(string Val)
		{
			if (Val.IndexOf("H") > 0) return DPLDetails.SPECIAL_SIGN.STOP_H;
			else if (Val.IndexOf("L") > 0) return DPLDetails.SPECIAL_SIGN.STOP_L;
			else if (Val.IndexOf("*") > 0) return DPLDetails.SPECIAL_SIGN.END_PRICE;
			else return DPLDetails.SPECIAL_SIGN.NONE;
		}
	}
}
