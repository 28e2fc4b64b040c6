/*
 * Routes each field of a quote update to its own delegate, turning the raw string value into a
 * DKehaiDetails record that carries the row index, the value, the status and a special sign.
 * CallBack, an override of a base class hook, handles one field per call. Fields 13 and 14 send
 * nothing: they only store stop and gap markers in mCurrentPCode. When the current price (field
 * 15) is handled, SpecialChkD merges those markers and they are then cleared, so they must arrive
 * before field 15 to be attached. The sale code 1 sign is kept in mSaleCode1 and attached to the
 * price and count records that follow, and GetDate reads the data date from field 5.
 */
namespace Dorriren.Dorrora
{
	using System;

	using Dorriren.Core;

	/// <summary>
	/// 気配データをフィールド毎のコールバックへ振り分けます。
	/// </summary>
	public class DGKehaiModel : Dorriren.Core.DKehaiModel
	{
		/// <summary>
		/// コールバック 4値データ取得日(毎日変わる）
		/// </summary>
		private KehaiDetailsDelegate mDataDateCallBack;
		public KehaiDetailsDelegate DataDateCallBack{get{return mDataDateCallBack;}set{mDataDateCallBack = value;}}

		/// <summary>
		/// コールバック 4値データ取得時刻
		/// </summary>
		private KehaiDetailsDelegate mDataTimeCallBack;
		public KehaiDetailsDelegate DataTimeCallBack{get{return mDataTimeCallBack;}set{mDataTimeCallBack = value;}}

		/// <summary>
		/// コールバック 納会年月
		/// </summary>
		private KehaiDetailsDelegate mContractMonthCallBack;
		public KehaiDetailsDelegate ContractMonthCallBack{get{return mContractMonthCallBack;}set{mContractMonthCallBack = value;}}

		/// <summary>
		/// コールバック 現在値時刻
		/// </summary>
		private KehaiDetailsDelegate mCurrentPriceTimeCallBack;
		public KehaiDetailsDelegate CurrentPriceTimeCallBack{get{return mCurrentPriceTimeCallBack;}set{mCurrentPriceTimeCallBack = value;}}

		/// <summary>
		/// コールバック 現在値ストップ安高値
		/// </summary>
		private KehaiDetailsDelegate mCurrentPriceStopCodeCallBack;
		public KehaiDetailsDelegate CurrentPriceStopCodeCallBack{get{return mCurrentPriceStopCodeCallBack;}set{mCurrentPriceStopCodeCallBack = value;}}

		/// <summary>
		/// コールバック 現在値値式抜け高値安
		/// </summary>
		private KehaiDetailsDelegate mCurrentPriceCodeCallBack;
		public KehaiDetailsDelegate CurrentPriceCodeCallBack{get{return mCurrentPriceCodeCallBack;}set{mCurrentPriceCodeCallBack = value;}}

		/// <summary>
		/// コールバック 現在値
		/// </summary>
		private KehaiDetailsDelegate mCurrentPriceCallBack;
		public KehaiDetailsDelegate CurrentPriceCallBack{get{return mCurrentPriceCallBack;}set{mCurrentPriceCallBack = value;}}

		/// <summary>
		/// コールバック 基準値
		/// </summary>
		private KehaiDetailsDelegate mBasePriceCallBack;
		public KehaiDetailsDelegate BasePriceCallBack{get{return mBasePriceCallBack;}set{mBasePriceCallBack = value;}}

		/// <summary>
		/// コールバック 示現情報
		/// </summary>
		private KehaiDetailsDelegate mAgreeCallBack;
		public KehaiDetailsDelegate AgreeCallBack{get{return mAgreeCallBack;}set{mAgreeCallBack = value;}}

		/// <summary>
		/// コールバック 気配フラグ
		/// </summary>
		private KehaiDetailsDelegate mKehaiFlagCallBack;
		public KehaiDetailsDelegate KehaiFlagCallBack{get{return mKehaiFlagCallBack;}set{mKehaiFlagCallBack = value;}}

		/// <summary>
		/// コールバック 売値コード1
		/// </summary>
		private KehaiDetailsDelegate mSaleCode1CallBack;
		public KehaiDetailsDelegate SaleCode1CallBack{get{return mSaleCode1CallBack;}set{mSaleCode1CallBack = value;}}

		/// <summary>
		/// コールバック 売値値段1
		/// </summary>
		private KehaiDetailsDelegate mSalePrice1CallBack;
		public KehaiDetailsDelegate SalePrice1CallBack{get{return mSalePrice1CallBack;}set{mSalePrice1CallBack = value;}}

		/// <summary>
		/// コールバック 売値枚数1
		/// </summary>
		private KehaiDetailsDelegate mSalePriceCount1CallBack;
		public KehaiDetailsDelegate SalePriceCount1CallBack{get{return mSalePriceCount1CallBack;}set{mSalePriceCount1CallBack = value;}}

		/// <summary>
		/// コールバック 売値コード2
		/// </summary>
		private KehaiDetailsDelegate mSaleCode2CallBack;
		public KehaiDetailsDelegate SaleCode2CallBack{get{return mSaleCode2CallBack;}set{mSaleCode2CallBack = value;}}

		/// <summary>
		/// コールバック 売値値段2
		/// </summary>
		private KehaiDetailsDelegate mSalePrice2CallBack;
		public KehaiDetailsDelegate SalePrice2CallBack{get{return mSalePrice2CallBack;}set{mSalePrice2CallBack = value;}}

		/// <summary>
		/// コールバック 売値枚数2
		/// </summary>
		private KehaiDetailsDelegate mSalePriceCount2CallBack;
		public KehaiDetailsDelegate SalePriceCount2CallBack{get{return mSalePriceCount2CallBack;}set{mSalePriceCount2CallBack = value;}}

		/// <summary>
		/// コールバック 売値コード3
		/// </summary>
		private KehaiDetailsDelegate mSaleCode3CallBack;
		public KehaiDetailsDelegate SaleCode3CallBack{get{return mSaleCode3CallBack;}set{mSaleCode3CallBack = value;}}

		/// <summary>
		/// コールバック 売値値段3
		/// </summary>
		private KehaiDetailsDelegate mSalePrice3CallBack;
		public KehaiDetailsDelegate SalePrice3CallBack{get{return mSalePrice3CallBack;}set{mSalePrice3CallBack = value;}}

		/// <summary>
		/// コールバック 売値枚数3
		/// </summary>
		private KehaiDetailsDelegate mSalePriceCount3CallBack;
		public KehaiDetailsDelegate SalePriceCount3CallBack{get{return mSalePriceCount3CallBack;}set{mSalePriceCount3CallBack = value;}}

		/// <summary>
		/// コールバック 売値コード4
		/// </summary>
		private KehaiDetailsDelegate mSaleCode4CallBack;
		public KehaiDetailsDelegate SaleCode4CallBack{get{return mSaleCode4CallBack;}set{mSaleCode4CallBack = value;}}

		/// <summary>
		/// コールバック 売値値段4
		/// </summary>
		private KehaiDetailsDelegate mSalePrice4CallBack;
		public KehaiDetailsDelegate SalePrice4CallBack{get{return mSalePrice4CallBack;}set{mSalePrice4CallBack = value;}}

		/// <summary>
		/// コールバック 売値枚数4
		/// </summary>
		private KehaiDetailsDelegate mSalePriceCount4CallBack;
		public KehaiDetailsDelegate SalePriceCount4CallBack{get{return mSalePriceCount4CallBack;}set{mSalePriceCount4CallBack = value;}}

		/// <summary>
		/// コールバック 売値コード5
		/// </summary>
		private KehaiDetailsDelegate mSaleCode5CallBack;
		public KehaiDetailsDelegate SaleCode5CallBack{get{return mSaleCode5CallBack;}set{mSaleCode5CallBack = value;}}

		/// <summary>
		/// コールバック 売値値段5
		/// </summary>
		private KehaiDetailsDelegate mSalePrice5CallBack;
		public KehaiDetailsDelegate SalePrice5CallBack{get{return mSalePrice5CallBack;}set{mSalePrice5CallBack = value;}}

		/// <summary>
		/// コールバック 売値枚数5
		/// </summary>
		private KehaiDetailsDelegate mSalePriceCount5CallBack;
		public KehaiDetailsDelegate SalePriceCount5CallBack{get{return mSalePriceCount5CallBack;}set{mSalePriceCount5CallBack = value;}}

		/// <summary>
		/// コールバック 買値コード1
		/// </summary>
		private KehaiDetailsDelegate mBuyCode1CallBack;
		public KehaiDetailsDelegate BuyCode1CallBack{get{return mBuyCode1CallBack;}set{mBuyCode1CallBack = value;}}

		/// <summary>
		/// コールバック 買値値段1
		/// </summary>
		private KehaiDetailsDelegate mBuyPrice1CallBack;
		public KehaiDetailsDelegate BuyPrice1CallBack{get{return mBuyPrice1CallBack;}set{mBuyPrice1CallBack = value;}}

		/// <summary>
		/// コールバック 買値枚数1
		/// </summary>
		private KehaiDetailsDelegate mBuyPriceCount1CallBack;
		public KehaiDetailsDelegate BuyPriceCount1CallBack{get{return mBuyPriceCount1CallBack;}set{mBuyPriceCount1CallBack = value;}}

		/// <summary>
		/// コールバック 買値コード2
		/// </summary>
		private KehaiDetailsDelegate mBuyCode2CallBack;
		public KehaiDetailsDelegate BuyCode2CallBack{get{return mBuyCode2CallBack;}set{mBuyCode2CallBack = value;}}

		/// <summary>
		/// コールバック 買値値段2
		/// </summary>
		private KehaiDetailsDelegate mBuyPrice2CallBack;
		public KehaiDetailsDelegate BuyPrice2CallBack{get{return mBuyPrice2CallBack;}set{mBuyPrice2CallBack = value;}}

		/// <summary>
		/// コールバック 買値枚数2
		/// </summary>
		private KehaiDetailsDelegate mBuyPriceCount2CallBack;
		public KehaiDetailsDelegate BuyPriceCount2CallBack{get{return mBuyPriceCount2CallBack;}set{mBuyPriceCount2CallBack = value;}}

		/// <summary>
		/// コールバック 買値コード3
		/// </summary>
		private KehaiDetailsDelegate mBuyCode3CallBack;
		public KehaiDetailsDelegate BuyCode3CallBack{get{return mBuyCode3CallBack;}set{mBuyCode3CallBack = value;}}

		/// <summary>
		/// コールバック 買値値段3
		/// </summary>
		private KehaiDetailsDelegate mBuyPrice3CallBack;
		public KehaiDetailsDelegate BuyPrice3CallBack{get{return mBuyPrice3CallBack;}set{mBuyPrice3CallBack = value;}}

		/// <summary>
		/// コールバック 買値枚数3
		/// </summary>
		private KehaiDetailsDelegate mBuyPriceCount3CallBack;
		public KehaiDetailsDelegate BuyPriceCount3CallBack{get{return mBuyPriceCount3CallBack;}set{mBuyPriceCount3CallBack = value;}}

		/// <summary>
		/// コールバック 買値コード4
		/// </summary>
		private KehaiDetailsDelegate mBuyCode4CallBack;
		public KehaiDetailsDelegate BuyCode4CallBack{get{return mBuyCode4CallBack;}set{mBuyCode4CallBack = value;}}

		/// <summary>
		/// コールバック 買値値段4
		/// </summary>
		private KehaiDetailsDelegate mBuyPrice4CallBack;
		public KehaiDetailsDelegate BuyPrice4CallBack{get{return mBuyPrice4CallBack;}set{mBuyPrice4CallBack = value;}}

		/// <summary>
		/// コールバック 買値枚数4
		/// </summary>
		private KehaiDetailsDelegate mBuyPriceCount4CallBack;
		public KehaiDetailsDelegate BuyPriceCount4CallBack{get{return mBuyPriceCount4CallBack;}set{mBuyPriceCount4CallBack = value;}}

		/// <summary>
		/// コールバック 買値コード5
		/// </summary>
		private KehaiDetailsDelegate mBuyCode5CallBack;
		public KehaiDetailsDelegate BuyCode5CallBack{get{return mBuyCode5CallBack;}set{mBuyCode5CallBack = value;}}

		/// <summary>
		/// コールバック 買値値段5
		/// </summary>
		private KehaiDetailsDelegate mBuyPrice5CallBack;
		public KehaiDetailsDelegate BuyPrice5CallBack{get{return mBuyPrice5CallBack;}set{mBuyPrice5CallBack = value;}}

		/// <summary>
		/// コールバック 買値枚数5
		/// </summary>
		private KehaiDetailsDelegate mBuyPriceCount5CallBack;
		public KehaiDetailsDelegate BuyPriceCount5CallBack{get{return mBuyPriceCount5CallBack;}set{mBuyPriceCount5CallBack = value;}}

		/// <summary>
		/// 現在値コード保存（ストップ安高値・値抜け高値安）
		/// </summary>
		private DKehaiDetails.SPECIAL_SIGN[] mCurrentPCode = new DKehaiDetails.SPECIAL_SIGN[2]; 
		
		/// <summary>
		/// 売値コード1保存
		/// </summary>
		private int mSaleCode1 = 0;

		/// <summary>
		/// DGKehaiModel クラスのコンストラクタです。
		/// </summary>
		public DGKehaiModel(DRequestContext req)
			: base(req)
		{

		}

		/// <summary>
		/// マトリックス毎にコールバックを個別処理する際に使用します。
		/// </summary>
		/// <param name="fd"></param>
		/// <returns></returns>
		protected override bool CallBack(DKehaiData.FieldData fd, DKehaiDetails.STATUS Status) 
		{
			
			// Row index for the record. Every case that sends a record first copies fd.SubIndex
			// into it, so the initial zero is never passed on.
			int		Req_Row = 0;	
			
			//以下の処理は、基本的にＰＶＦのコーディングから落としてます。
			switch(fd.Fid)
			{
				// Fields 5, 6, 10 and 12 are sent with their value unchanged and sign NONE. No
				// trimming or zero handling is applied to them.
				case 5:		//データ取得日（毎日変わる)
					// Each sending case returns false first when its delegate is null. A record is
					// built only for fields that have a delegate, and nothing is stored for fields
					// without one.
					if( DataDateCallBack == null) 
						return false;
					Req_Row = fd.SubIndex;
					DataDateCallBack(this, new DKehaiDetails(Req_Row , fd.Val, Status, DKehaiDetails.SPECIAL_SIGN.NONE));
					break;
				case 6:		//データ取得時刻
					if( DataTimeCallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					DataTimeCallBack(this, new DKehaiDetails(Req_Row , fd.Val, Status, DKehaiDetails.SPECIAL_SIGN.NONE));
					break;
				case 10:		//納会年月
					if( ContractMonthCallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					ContractMonthCallBack(this, new DKehaiDetails(Req_Row , fd.Val, Status, DKehaiDetails.SPECIAL_SIGN.NONE));
					break;
				
				case 12:		//現在値時刻
					if( CurrentPriceTimeCallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					CurrentPriceTimeCallBack(this, new DKehaiDetails(Req_Row , fd.Val, Status, DKehaiDetails.SPECIAL_SIGN.NONE));
					break;
				// Stop marker. SpecialChk with Fid 13 gives STOP_H if the value contains H,
				// otherwise STOP_L if it contains L, otherwise the result of the generic T/F/0/1
				// checks. It is only stored here and reaches a record when field 15 is handled.
				case 13:		//現在値ストップ安高値
					
					mCurrentPCode[0] = SpecialChk( fd.Fid, fd.Val);

					break;
				// No callback is made for this field. The gap marker is kept in slot 1 of
				// mCurrentPCode until the current price (Fid 15) arrives.
				case 14:		//現在値値抜け高値安
					// SpecialChk with Fid 14 gives PRICE_H or PRICE_L. H wins when both letters
					// appear, and a value with neither letter falls through to the generic checks.
					mCurrentPCode[1] = SpecialChk( fd.Fid, fd.Val);
					break;
				case 15:		//現在値
					// Both early exits in this case leave mCurrentPCode as it is. Markers stored
					// from fields 13 and 14 therefore carry over to the next field 15 that does
					// get sent.
					if( CurrentPriceCallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					// A current price that is empty or only spaces is dropped with false rather
					// than sent as a blank. Trim makes a value of spaces count as empty.
					if(fd.Val.Trim() == "") 
						return false;
				
					Req_Row = fd.SubIndex;
					// Merge the stored stop and gap markers into one sign. Example: slot 0 STOP_H
					// and slot 1 PRICE_H become PRICE_STOP_H; if only one slot holds a non-zero
					// sign, that sign is passed on.
					int wPCode = (int)SpecialChkD(mCurrentPCode);

					CurrentPriceCallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status, (DKehaiDetails.SPECIAL_SIGN)wPCode));
					
					// Both slots are cleared after sending. Without this, markers from this update
					// would be attached to a later current price that arrives without new 13 or 14
					// fields.
					mCurrentPCode[0] = DKehaiDetails.SPECIAL_SIGN.NONE;
					mCurrentPCode[1] = DKehaiDetails.SPECIAL_SIGN.NONE;
					
					break;
				case 16:		//基準値
					if( BasePriceCallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
				
					if(Convert.ToDouble(fd.Val) == 0) 
						BasePriceCallBack(this, new DKehaiDetails(Req_Row , " " , Status, DKehaiDetails.SPECIAL_SIGN.NONE));
					else
						BasePriceCallBack(this, new DKehaiDetails(Req_Row , fd.Val, Status, DKehaiDetails.SPECIAL_SIGN.NONE));
					break;
				case 17:		//示現値
					if( AgreeCallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					AgreeCallBack(this, new DKehaiDetails(Req_Row , fd.Val, Status, DKehaiDetails.SPECIAL_SIGN.NONE));
					break;
				case 18:		//気配フラグ
					if( KehaiFlagCallBack == null) 
						return false;
					Req_Row = fd.SubIndex;

					// The sign comes from SpecialChk with Fid 18, so only the generic checks
					// apply. T gives KEHAI_T, else F gives KEHAI_F, else a 0 gives AGREE_IN, else
					// a 1 gives AGREE_OUT, else NONE.
					KehaiFlagCallBack(this, new DKehaiDetails(Req_Row , fd.Val, Status, SpecialChk( fd.Fid, fd.Val)));
					break;
				case 19:		//売値コード1
					if( SaleCode1CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					// The sign is stored as an int only after the null check passes, so it is kept
					// only while SaleCode1CallBack is set. Every price and count case below casts
					// it back and attaches it to its record, so it must arrive before them to
					// apply within one update.
					mSaleCode1 = (int)SpecialChk( fd.Fid, fd.Val);
					SaleCode1CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status, SpecialChk( fd.Fid, fd.Val)));
					break;
				case 20:		//売値1
					if( SalePrice1CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(fd.Val.Trim() == "") 
						SalePrice1CallBack(this, new DKehaiDetails(Req_Row , " " , Status, (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else if(Convert.ToDouble(fd.Val) == 0) 
						SalePrice1CallBack(this, new DKehaiDetails(Req_Row , " " , Status, (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						SalePrice1CallBack(this, new DKehaiDetails(Req_Row , fd.Val, Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 21:		//売値枚数1
					if( SalePriceCount1CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(Convert.ToDouble(fd.Val) == 0) 
						SalePriceCount1CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						SalePriceCount1CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 22:		//売値コード2
					if( SaleCode2CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					// This code is sent with the sign SpecialChk gives for its own Fid. Unlike
					// fields 19 and 37, it is not stored in mSaleCode1.
					SaleCode2CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status, SpecialChk( fd.Fid, fd.Val)));
					break;
				case 23:		//売値2
					if( SalePrice2CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					// Same empty-then-zero handling as the first sale price: either case is sent
					// as a single space, along with the sign held in mSaleCode1.
					if(fd.Val.Trim() == "") 
						SalePrice2CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else if(Convert.ToDouble(fd.Val) == 0) 
						SalePrice2CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						SalePrice2CallBack(this, new DKehaiDetails(Req_Row , fd.Val, Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 24:		//売値枚数2
					if( SalePriceCount2CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(Convert.ToDouble(fd.Val) == 0) 
						SalePriceCount2CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						SalePriceCount2CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 25:		//売値コード3
					if( SaleCode3CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					// Sent with its own sign and not stored. Because Fid 25 is neither 13 nor 14,
					// only the generic T/F/0/1 checks can set that sign.
					SaleCode3CallBack(this, new DKehaiDetails(Req_Row , fd.Val, Status, SpecialChk( fd.Fid, fd.Val)));
					break;
				case 26:		//売値3
					if( SalePrice3CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(fd.Val.Trim() == "") 
						SalePrice3CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else if(Convert.ToDouble(fd.Val) == 0) 
						SalePrice3CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						SalePrice3CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 27:		//売値枚数3
					if( SalePriceCount3CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(Convert.ToDouble(fd.Val) == 0) 
						SalePriceCount3CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						SalePriceCount3CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 28:		//買値コード1
					if( BuyCode1CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					// Buy codes take their sign from SpecialChk with their own Fid and send it
					// with the code record only. They do not change mSaleCode1.
					BuyCode1CallBack(this, new DKehaiDetails(Req_Row , fd.Val, Status, SpecialChk( fd.Fid, fd.Val)));
					break;
				case 29:		//買値1
					if( BuyPrice1CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(fd.Val.Trim() == "") 
						BuyPrice1CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else if(Convert.ToDouble(fd.Val) == 0) 
						BuyPrice1CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						BuyPrice1CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 30:		//買値枚数1
					if( BuyPriceCount1CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(Convert.ToDouble(fd.Val) == 0) 
						BuyPriceCount1CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						BuyPriceCount1CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 31:		//買値コード2
					if( BuyCode2CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					BuyCode2CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status, SpecialChk( fd.Fid, fd.Val)));
					break;
				case 32:		//買値2
					if( BuyPrice2CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(fd.Val.Trim() == "") 
						BuyPrice2CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else if(Convert.ToDouble(fd.Val) == 0) 
						BuyPrice2CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						BuyPrice2CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 33:		//買値枚数2
					if( BuyPriceCount2CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(Convert.ToDouble(fd.Val) == 0) 
						BuyPriceCount2CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						BuyPriceCount2CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 34:		//買値コード3
					if( BuyCode3CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					BuyCode3CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status, SpecialChk( fd.Fid, fd.Val)));
					break;
				case 35:		//買値3
					if( BuyPrice3CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(fd.Val.Trim() == "") 
						BuyPrice3CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else if(Convert.ToDouble(fd.Val) == 0) 
						BuyPrice3CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						BuyPrice3CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 36:		//買値枚数3
					if( BuyPriceCount3CallBack == null) 
						return false;
					Req_Row = fd.SubIndex;
					
					if(Convert.ToDouble(fd.Val) == 0) 
						BuyPriceCount3CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						BuyPriceCount3CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 37:		//売値コード4
					if( SaleCode4CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					mSaleCode1 = (int)SpecialChk( fd.Fid, fd.Val);
					SaleCode4CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status, SpecialChk( fd.Fid, fd.Val)));
					break;
				case 38:		//売値4
					if( SalePrice4CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(fd.Val.Trim() == "") 
						SalePrice4CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else if(Convert.ToDouble(fd.Val) == 0) 
						SalePrice4CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						SalePrice4CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 39:		//売値枚数4
					if( SalePriceCount4CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(Convert.ToDouble(fd.Val) == 0) 
						SalePriceCount4CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						SalePriceCount4CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 40:		//売値コード5
					if( SaleCode5CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					// Sale code 5 is sent with its own generic-check sign and leaves mSaleCode1
					// untouched.
					SaleCode5CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status, SpecialChk( fd.Fid, fd.Val)));
					break;
				case 41:		//売値5
					if( SalePrice5CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(fd.Val.Trim() == "") 
						SalePrice5CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else if(Convert.ToDouble(fd.Val) == 0) 
						SalePrice5CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						SalePrice5CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 42:		//売値枚数5
					if( SalePriceCount5CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(Convert.ToDouble(fd.Val) == 0) 
						SalePriceCount5CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						SalePriceCount5CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 43:		//買値コード4
					if( BuyCode4CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					BuyCode4CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status, SpecialChk( fd.Fid, fd.Val)));
					break;
				case 44:		//買値4
					if( BuyPrice4CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(fd.Val.Trim() == "") 
						BuyPrice4CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else if(Convert.ToDouble(fd.Val) == 0) 
						BuyPrice4CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						BuyPrice4CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 45:		//買値枚数4
					if( BuyPriceCount4CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(Convert.ToDouble(fd.Val) == 0) 
						BuyPriceCount4CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						BuyPriceCount4CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 46:		//買値コード5
					if( BuyCode5CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					// The last buy code is handled like the others: its sign is computed and sent,
					// and nothing is stored.
					BuyCode5CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status, SpecialChk( fd.Fid, fd.Val)));
					break;
				case 47:		//買値5
					if( BuyPrice5CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(fd.Val.Trim() == "") 
						BuyPrice5CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else if(Convert.ToDouble(fd.Val) == 0) 
						BuyPrice5CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						BuyPrice5CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;
				case 48:		//買値枚数5
					if( BuyPriceCount5CallBack == null) 
						return false;
					
					Req_Row = fd.SubIndex;
					
					if(Convert.ToDouble(fd.Val) == 0) 
						BuyPriceCount5CallBack(this, new DKehaiDetails(Req_Row , " " , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					else
						BuyPriceCount5CallBack(this, new DKehaiDetails(Req_Row , fd.Val , Status,  (DKehaiDetails.SPECIAL_SIGN)mSaleCode1));
					break;

			}
			// Reached by every sent field, by fields 13 and 14, and by unknown ids. False is
			// returned only by the null-delegate exits and by the empty current price exit.
			return true;
		}

		/// <summary>
		/// 文字列チェック
		/// </summary>
		/// <param name="Fid"></param>
		/// <param name="Val"></param>
		/// <returns></returns>
		protected DKehaiDetails.SPECIAL_SIGN SpecialChk(short Fid, string Val)
		{
			// Checks run in order and the first match wins. The H and L tests apply only to ids 13
			// and 14; every other id, and a 13 or 14 value with neither letter, is decided by the
			// generic checks below.
			if(Fid == 13 && Val.IndexOf("H") > -1)
				return DKehaiDetails.SPECIAL_SIGN.STOP_H;
			if(Fid == 13 && Val.IndexOf("L") > -1)
				return DKehaiDetails.SPECIAL_SIGN.STOP_L;

			if(Fid == 14 && Val.IndexOf("H") > -1)
				return DKehaiDetails.SPECIAL_SIGN.PRICE_H;
			if(Fid == 14 && Val.IndexOf("L") > -1)
				return DKehaiDetails.SPECIAL_SIGN.PRICE_L;


			// Generic checks search the whole string, so a marker at any position counts. Letters
			// are tested before digits, so a value holding both F and 1 gives KEHAI_F.
			if(Val.IndexOf("T") > -1)
				return DKehaiDetails.SPECIAL_SIGN.KEHAI_T;
			if(Val.IndexOf("F") > -1)
				return DKehaiDetails.SPECIAL_SIGN.KEHAI_F;
				
			// 0 is tested before 1, so a value such as "10" gives AGREE_IN.
			if(Val.IndexOf("0") > -1)
				return DKehaiDetails.SPECIAL_SIGN.AGREE_IN;
			if(Val.IndexOf("1") > -1)
				return DKehaiDetails.SPECIAL_SIGN.AGREE_OUT;
				
			// A value with none of the markers, including an empty string, gives NONE.
			return DKehaiDetails.SPECIAL_SIGN.NONE;
		}

		/// <summary>
		/// 現在値チェック
		/// </summary>
		/// <param name="wPCode"></param>
		/// <returns></returns>
		protected DKehaiDetails.SPECIAL_SIGN SpecialChkD(DKehaiDetails.SPECIAL_SIGN[] wPCode) 
		{	
			// Slot 0 holds the field 13 stop marker and slot 1 the field 14 gap marker. Only a
			// pair in the same direction merges into a combined sign.
			if(wPCode[0] == DKehaiDetails.SPECIAL_SIGN.STOP_H && wPCode[1] == DKehaiDetails.SPECIAL_SIGN.PRICE_H)
				return DKehaiDetails.SPECIAL_SIGN.PRICE_STOP_H;
			
			if(wPCode[0] == DKehaiDetails.SPECIAL_SIGN.STOP_L && wPCode[1] == DKehaiDetails.SPECIAL_SIGN.PRICE_L)
				return DKehaiDetails.SPECIAL_SIGN.PRICE_STOP_L;
			
			// A mismatched pair, such as STOP_L with PRICE_H, falls through to here. If slot 0's
			// underlying value is non-zero, the stop marker takes precedence and is returned.
			if(wPCode[0] != 0)
				return wPCode[0];
		
			// Reached only when slot 0 is zero, so a lone gap marker is passed on by itself.
			if(wPCode[1] != 0)
				return wPCode[1];
				
			return DKehaiDetails.SPECIAL_SIGN.NONE;
		}

		/// <summary>
		///データ取得日を返します。
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override DateTime GetDate(DKehaiData data)
		{
			// MinValue is the result when no field 5 is present, when its value is too short to
			// cut, or when Convert.ToDateTime rejects the built string.
			DateTime ret = DateTime.MinValue;
			try
			{
				// The first field with id 5 decides the result, and later fields are not examined.
				foreach(DKehaiData.FieldData fd in data.FieldDataArray)
				{
					if(fd.Fid == 5)	//データ取得日（毎日変わる)
					{
						// The value is read as four digits of year, then two of month, then two of
						// day, joined with slashes for Convert.ToDateTime. A value shorter than
						// eight characters makes Substring throw ArgumentOutOfRangeException,
						// which also gives DateTime.MinValue.
						string sYMD = fd.Val.Substring(0,4) + "/" 
							+ fd.Val.Substring(4,2) + "/" 
							+ fd.Val.Substring(6,2);
						// Convert.ToDateTime parses with the current culture. A string it cannot
						// read as a date, such as a month or day out of range, raises
						// FormatException, which is caught below and leaves the result at
						// MinValue.
						ret = Convert.ToDateTime(sYMD);						
						return ret;
					}
				}
			}
			catch(System.FormatException)
			{
			}
			catch(System.ArgumentOutOfRangeException)
			{
			}
			// Also reached after a caught exception, since ret is assigned only once parsing has
			// succeeded.
			return ret;
		}

	}
}
