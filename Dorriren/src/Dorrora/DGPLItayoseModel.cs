/*
 * Turns board field updates, each a numeric field ID with a SubIndex and a text value, into calls
 * on the registered handler delegates. CallBack dispatches one field at a time and keeps state
 * between calls. mPriceCode holds a sign until its value field arrives, mHanaSign and mHanaSignFlg
 * hold the hana sign text for the following hana value, and mVolumeDataTime holds the latest time
 * that is attached to volume notifications. Because of this state, order matters: a sign field
 * should come before its value field, and a time field before the volume it labels. MakeUserData
 * post-processes the accumulated PLData. It emits a synthetic volume total under field 9000 and
 * re-sends hana sign/value pairs with ReverseTimer. GetDate reads the first date field, and
 * ReSetTimer zeroes the colour timer of the temp agreement fields when a quote or close arrives
 * outside UPDATE status.
 */
namespace Dorriren.Dorrora
{
	#region namespace

	using System;
	using System.Collections;

	using Dorriren.Core;

	#endregion

	/// <summary>
	/// 板情報（Bridge5,Bridge6）用のＰＬデータ抽出クラス
	/// </summary>
	public class DGPLItayoseModel: DPLItayoseModel
	{
		#region 参照通知イベント

		/// <summary>
		/// Each delegate here is null until a caller assigns it through its property. CallBack
		/// tests the handler for a field before invoking it and returns false when the handler is
		/// null, so leaving one unset makes the fields that feed it report false. The CurrentPrice
		/// handlers 11 to 23 receive the sign/value pairs 15/16, 115/116, 215/216, 315/316, 415/416
		/// and 515/516.
		/// </summary>
		private DPLModel.PLDetailsDelegate mCurrentPriceCallBack11;	// 気配値_通常_売_1
		private DPLModel.PLDetailsDelegate mCurrentPriceCallBack12;	// 気配値_通常_売_2
		private DPLModel.PLDetailsDelegate mCurrentPriceCallBack13;	// 気配値_通常_売_3
		private DPLModel.PLDetailsDelegate mCurrentPriceCallBack21;	// 気配値_通常_買_1
		private DPLModel.PLDetailsDelegate mCurrentPriceCallBack22;	// 気配値_通常_買_2
		private DPLModel.PLDetailsDelegate mCurrentPriceCallBack23;	// 気配値_通常_買_3
		private DPLModel.PLDetailsDelegate mCurrentPriceCallBack31;	// 気配値_除数月
		private DPLModel.PLDetailsDelegate mTempAgreementCallBack11;	// 仮想約定値_引_売_1
		private DPLModel.PLDetailsDelegate mTempAgreementCallBack12;	// 仮想約定値_引_売_2
		private DPLModel.PLDetailsDelegate mTempAgreementCallBack13;	// 仮想約定値_引_売_3
		private DPLModel.PLDetailsDelegate mTempAgreementCallBack21;	// 仮想約定値_引_買_1
		private DPLModel.PLDetailsDelegate mTempAgreementCallBack22;	// 仮想約定値_引_買_2
		private DPLModel.PLDetailsDelegate mTempAgreementCallBack23;	// 仮想約定値_引_買_3
		private DPLModel.PLDetailsDelegate mTempAgreementCallBack31;	// 仮想約定値_除数月
		/// <summary>
		/// Fed by field 935, carrying the sign that field 934 stored in mPriceCode[6, 0]. Like the
		/// quote and close handlers, its field resets the colour timer of field 2616.
		/// </summary>
		private DPLModel.PLDetailsDelegate mClosePrice2CallBack;		// 正式約定値_SQ除く

		/// <summary>
		/// delegateのプロパティ変更 mCurrentPriceCallBack11
		/// </summary>
		public DPLModel.PLDetailsDelegate CurrentPriceCallBack11
		{
			// Each setter replaces any handler already stored rather than combining with it, so
			// only the last assignment per property is ever invoked.
			get { return mCurrentPriceCallBack11; }
			set { mCurrentPriceCallBack11 = value; }
		}

		/// <summary>
		/// delegateのプロパティ変更 mCurrentPriceCallBack12
		/// </summary>
		public DPLModel.PLDetailsDelegate CurrentPriceCallBack12
		{
			get { return mCurrentPriceCallBack12; }
			set { mCurrentPriceCallBack12 = value; }
		}

		/// <summary>
		/// delegateのプロパティ変更 mCurrentPriceCallBack13
		/// </summary>
		public DPLModel.PLDetailsDelegate CurrentPriceCallBack13
		{
			get { return mCurrentPriceCallBack13; }
			set { mCurrentPriceCallBack13 = value; }
		}

		/// <summary>
		/// delegateのプロパティ変更 mCurrentPriceCallBack21
		/// </summary>
		public DPLModel.PLDetailsDelegate CurrentPriceCallBack21
		{
			get { return mCurrentPriceCallBack21; }
			set { mCurrentPriceCallBack21 = value; }
		}

		/// <summary>
		/// delegateのプロパティ変更 mCurrentPriceCallBack22
		/// </summary>
		public DPLModel.PLDetailsDelegate CurrentPriceCallBack22
		{
			get { return mCurrentPriceCallBack22; }
			set { mCurrentPriceCallBack22 = value; }
		}

		/// <summary>
		/// delegateのプロパティ変更 mCurrentPriceCallBack23
		/// </summary>
		public DPLModel.PLDetailsDelegate CurrentPriceCallBack23
		{
			get { return mCurrentPriceCallBack23; }
			set { mCurrentPriceCallBack23 = value; }
		}

		/// <summary>
		/// delegateのプロパティ変更 mCurrentPriceCallBack31
		/// </summary>
		public DPLModel.PLDetailsDelegate CurrentPriceCallBack31
		{
			get { return mCurrentPriceCallBack31; }
			set { mCurrentPriceCallBack31 = value; }
		}

		/// <summary>
		/// delegateのプロパティ変更 mTempAgreementCallBack11
		/// </summary>
		public DPLModel.PLDetailsDelegate TempAgreementCallBack11
		{
			// Receives the value of field 2616. It is always tagged SIGN_F, whatever the text
			// contains, because CallBack never runs SpecialChk on the temp agreement fields.
			get { return mTempAgreementCallBack11; }
			set { mTempAgreementCallBack11 = value; }
		}

		/// <summary>
		/// delegateのプロパティ変更 mTempAgreementCallBack12
		/// </summary>
		public DPLModel.PLDetailsDelegate TempAgreementCallBack12
		{
			get { return mTempAgreementCallBack12; }
			set { mTempAgreementCallBack12 = value; }
		}

		/// <summary>
		/// delegateのプロパティ変更 mTempAgreementCallBack13
		/// </summary>
		public DPLModel.PLDetailsDelegate TempAgreementCallBack13
		{
			get { return mTempAgreementCallBack13; }
			set { mTempAgreementCallBack13 = value; }
		}

		/// <summary>
		/// delegateのプロパティ変更 mTempAgreementCallBack21
		/// </summary>
		public DPLModel.PLDetailsDelegate TempAgreementCallBack21
		{
			get { return mTempAgreementCallBack21; }
			set { mTempAgreementCallBack21 = value; }
		}

		/// <summary>
		/// delegateのプロパティ変更 mTempAgreementCallBack22
		/// </summary>
		public DPLModel.PLDetailsDelegate TempAgreementCallBack22
		{
			get { return mTempAgreementCallBack22; }
			set { mTempAgreementCallBack22 = value; }
		}

		/// <summary>
		/// delegateのプロパティ変更 mTempAgreementCallBack23
		/// </summary>
		public DPLModel.PLDetailsDelegate TempAgreementCallBack23
		{
			get { return mTempAgreementCallBack23; }
			set { mTempAgreementCallBack23 = value; }
		}

		/// <summary>
		/// delegateのプロパティ変更 mTempAgreementCallBack31
		/// </summary>
		public DPLModel.PLDetailsDelegate TempAgreementCallBack31
		{
			get { return mTempAgreementCallBack31; }
			set { mTempAgreementCallBack31 = value; }
		}

		/// <summary>
		/// delegateのプロパティ変更 mClosePrice2CallBack
		/// </summary>
		public DPLModel.PLDetailsDelegate ClosePrice2CallBack
		{
			// Setting this to null makes field 935 return false without touching PLData, because
			// the null test comes before the ReSetTimer call.
			get { return mClosePrice2CallBack; }
			set { mClosePrice2CallBack = value; }
		}
		#endregion

		#region メンバ変数

		/// <summary>
		/// Sign text for the hana fields, indexed [SubIndex, slot]. SubIndex runs 0 to 6, and slot
		/// 1 to 6 matches fields 2614, 2714, 2814, 2914, 3014 and 3114. An entry stays null until
		/// its first non-space sign arrives and keeps its text when later cleared by a single
		/// space.
		/// </summary>
		private string[,] mHanaSign = new string[7, 7];
		/// <summary>
		/// True while the latest hana sign for [SubIndex, slot] was anything other than exactly one
		/// space. The matching value case reads it to decide whether UPDATE values are suppressed.
		/// </summary>
		private bool[,] mHanaSignFlg = new bool[7, 7];
		/// <summary>
		/// Pending sign per [row, column], where column 0 to 5 is item 1 to 6. Rows in use: 0
		/// quote, 1 high, 2 low, 3 open, 4 SQ close, and 6 for field 934. A sign field writes the
		/// entry, and the value field reads it and puts it back to NONE.
		/// </summary>
		private DPLModel.DPLDetails.SPECIAL_SIGN[,] mPriceCode = new DPLModel.DPLDetails.SPECIAL_SIGN[7, 7];

		/// <summary>
		/// 単位時間を過ぎたことを示すフラグ
		/// </summary>
		private bool mUnitPastFlg;
		/// <summary>
		/// 単位時間を過ぎたことを示すフラグのプロパティ
		/// </summary>
		public bool UnitPastFlg
		{
			get { return mUnitPastFlg; }
			set { mUnitPastFlg = value; }
		}
		/// <summary>
		/// Starts empty, so volume and match time notifications are skipped until a time field
		/// arrives. CallBack only ever assigns it a non-blank trimmed value, so once set it never
		/// returns to empty.
		/// </summary>
		private string mVolumeDataTime = "";
		#endregion

		#region 初期化

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="req">リクエストコンテキスト</param>
		public DGPLItayoseModel(DRequestContext req): base(req)
		{
		}
		#endregion

		#region コールバック
		/// <summary>
		/// コールバック処理
		/// </summary>
		protected override bool CallBack( DPLData.FieldData fd, DPLModel.DPLDetails.STATUS Status )
		{
			// Date and time cases never assign nIdx, so their notifications always carry index 0
			// whatever fd.SubIndex is. Most other cases copy fd.SubIndex into it.
			int	nIdx = 0;
			// Used only by the hana value cases to join the stored sign text with the value.
			String	strHan = "";

			// Result rule: false when the target handler is null or a guard rejects the value.
			// True after a notification, after a case that only stores state, or for any field ID
			// not listed. The volume and match cases can return false after they have already
			// notified.
			switch ( fd.Fid )
			{
				// Both IDs feed the same handler with the raw, unparsed date text. No check is
				// made that the value is non-blank.
				case 5:							//日付_1
				case 905:
				{
					if ( DateCallBack11 == null )	return false;
					DateCallBack11( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				// Each later date slot maps one x05 field to its own handler in the same way: 105
				// to 12, 205 to 13, 305 to 21, 405 to 22 and 505 to 23.
				case 105:						//日付_2
				{
					if ( DateCallBack12 == null )	return false;
					DateCallBack12( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 205:						//日付_3
				{
					if ( DateCallBack13 == null )	return false;
					DateCallBack13( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 305:						//日付_4
				{
					if ( DateCallBack21 == null )	return false;
					DateCallBack21( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 405:						//日付_5
				{
					if ( DateCallBack22 == null )	return false;
					DateCallBack22( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 505:						//日付_6
				{
					if ( DateCallBack23 == null )	return false;
					DateCallBack23( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				// Date for the volume block goes to its own handler, separate from the six slot
				// dates.
				case 2305:						//日付（出来高）
				{
					if ( DateCallBackVolTotal == null )	return false;
					DateCallBackVolTotal( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				// Three IDs share slot 1. Each later slot pairs an x06 field with a 2x06 field,
				// for example 106 with 2706 and 206 with 2806.
				case 6:							//気配時間(1-1)
				case 906:
				case 2606:
				{
					if (TimeCallBack11 == null)	return false;
					TimeCallBack11 (this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 106:						//気配時間(1-2)
				case 2706:
				{
					if (TimeCallBack12 == null)	return false;
					TimeCallBack12 (this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 206:						//気配時間(1-3)
				case 2806:
				{
					if (TimeCallBack13 == null)	return false;
					TimeCallBack13 (this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 306:						//気配時間(2-1)
				case 2906:
				{
					if (TimeCallBack21 == null)	return false;
					TimeCallBack21 (this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 406:						//気配時間(2-2)
				case 3006:
				{
					if (TimeCallBack22 == null)	return false;
					TimeCallBack22 (this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 506:						//気配時間(2-3)
				case 3106:
				{
					if (TimeCallBack23 == null)	return false;
					TimeCallBack23 (this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				// These time fields produce no notification. They only update mVolumeDataTime,
				// which the volume, contract count and match cases send on afterwards.
				case 1606:						//時刻
				case 1706:
				case 1806:
				case 1906:
				case 2006:
				case 2106:
				case 2306:
				{
					// A blank time leaves the previous value in place. A later volume field is
					// then sent with the older time rather than with nothing.
					if (fd.Val.Trim() != "") mVolumeDataTime = fd.Val.Trim();
					break;
				}
				// All seven month fields share one handler. The receiver tells them apart only by
				// the SubIndex passed in nIdx, not by field ID.
				case 10:						//年月
				case 110:
				case 210:
				case 310:
				case 410:
				case 510:
				case 910:
				{
					if (ContractMonthCallBack == null)	return false;
					nIdx = fd.SubIndex;
					ContractMonthCallBack (this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				// Sign half of a sign/value pair. SpecialChk tests characters in the fixed order
				// *, H, L, N, C, X, A, B, D, E, F, G and returns the first hit, so "HC" yields
				// STOP_H and not CLEAR. Only CLEAR notifies at once, with empty text. Any other
				// sign waits in mPriceCode[0, 0] for field 16.
				case 15:	//気配値_通常_売_1
				case 915:
				{
					mPriceCode[0, 0] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[0, 0])
					{
						if ( CurrentPriceCallBack11 == null )	return false;
						// For any status other than UPDATE, this zeroes the colour timer of field
						// 2616 at the same SubIndex in PLData before the handler runs.
						if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 2616);
						// Example: a CLEAR sign at SubIndex 2 sends index 2 with value "". The
						// entry stays CLEAR, so the next field 16 is also tagged CLEAR before the
						// reset.
						nIdx = fd.SubIndex;
						CurrentPriceCallBack11 (this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[0, 0]) );
					}
					break;
				}
				// Value half of the pair. The value goes out with whatever sign field 15 left, or
				// NONE if no sign came since the last value. It is then reset so the sign applies
				// to this one value only.
				case 16:
				case 916:
				{
					if ( CurrentPriceCallBack11 == null )	return false;
					if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 2616);
					nIdx = fd.SubIndex;
					// If the handler is null, the method returns before the reset below, and the
					// pending sign is kept for a later value.
					CurrentPriceCallBack11( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[0, 0]) );
					// Without this reset, a sign such as STOP_H would stick to every later value
					// for this column until another sign field arrived.
					mPriceCode[0, 0] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				// Same pairing for column 1, with ReSetTimer aimed at field 2716.
				case 115:	//気配値_通常_売_2
				{
					mPriceCode[0, 1] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[0, 1])
					{
						if ( CurrentPriceCallBack12 == null )	return false;
						if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 2716);
						nIdx = fd.SubIndex;
						CurrentPriceCallBack12 (this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[0, 1]) );
					}
					break;
				}
				case 116:
				{
					if ( CurrentPriceCallBack12 == null )	return false;
					if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 2716);
					nIdx = fd.SubIndex;
					CurrentPriceCallBack12( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[0, 1]) );
					mPriceCode[0, 1] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				// Column 2 uses field 2816 as its reset target. Columns 3, 4 and 5 below use 2916,
				// 3016 and 3116.
				case 215:	//気配値_通常_売_3
				{
					mPriceCode[0, 2] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[0, 2])
					{
						if ( CurrentPriceCallBack13 == null )	return false;
						if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 2816);
						nIdx = fd.SubIndex;
						CurrentPriceCallBack13 (this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[0, 2]) );
					}
					break;
				}
				case 216:
				{
					if ( CurrentPriceCallBack13 == null )	return false;
					if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 2816);
					nIdx = fd.SubIndex;
					CurrentPriceCallBack13( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[0, 2]) );
					mPriceCode[0, 2] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 315:	//気配値_通常_買_1
				{
					mPriceCode[0, 3] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[0, 3])
					{
						if ( CurrentPriceCallBack21 == null )	return false;
						if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 2916);
						nIdx = fd.SubIndex;
						CurrentPriceCallBack21 (this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[0, 3]) );
					}
					break;
				}
				case 316:
				{
					if ( CurrentPriceCallBack21 == null )	return false;
					if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 2916);
					nIdx = fd.SubIndex;
					CurrentPriceCallBack21( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[0, 3]) );
					mPriceCode[0, 3] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 415:	//気配値_通常_買_2
				{
					mPriceCode[0, 4] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[0, 4])
					{
						if ( CurrentPriceCallBack22 == null )	return false;
						if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 3016);
						nIdx = fd.SubIndex;
						CurrentPriceCallBack22 (this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[0, 4]) );
					}
					break;
				}
				case 416:
				{
					if ( CurrentPriceCallBack22 == null )	return false;
					if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 3016);
					nIdx = fd.SubIndex;
					CurrentPriceCallBack22( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[0, 4]) );
					mPriceCode[0, 4] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 515:	//気配値_通常_買_3
				{
					mPriceCode[0, 5] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[0, 5])
					{
						if ( CurrentPriceCallBack23 == null )	return false;
						if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 3116);
						nIdx = fd.SubIndex;
						CurrentPriceCallBack23 (this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[0, 5]) );
					}
					break;
				}
				case 516:
				{
					if ( CurrentPriceCallBack23 == null )	return false;
					if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 3116);
					nIdx = fd.SubIndex;
					CurrentPriceCallBack23( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[0, 5]) );
					mPriceCode[0, 5] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				// Open prices use the same sign/value pairing on mPriceCode row 3. They never call
				// ReSetTimer, whatever the status.
				case 24:		//始値_前場_1
				case 924:
				{
					mPriceCode[3, 0] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[3, 0])
					{
						if ( OpenPriceCallBack11 == null )	return false;
						nIdx = fd.SubIndex;
						OpenPriceCallBack11( this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[3, 0]) );
					}
					break;
				}
				case 25:
				case 925:
				{
					if ( OpenPriceCallBack11 == null )	return false;
					nIdx = fd.SubIndex;
					OpenPriceCallBack11 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[3, 0]) );
					mPriceCode[3, 0] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				// Items 2 to 6 repeat the same open pattern on columns 1 to 5, with fields 124/125
				// up to 524/525.
				case 124:		//始値_前場_2
				{
					mPriceCode[3, 1] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[3, 1])
					{
						if ( OpenPriceCallBack12 == null )	return false;
						nIdx = fd.SubIndex;
						OpenPriceCallBack12( this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[3, 1]) );
					}
					break;
				}
				case 125:
				{
					if ( OpenPriceCallBack12 == null )	return false;
					nIdx = fd.SubIndex;
					OpenPriceCallBack12 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[3, 1]) );
					mPriceCode[3, 1] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 224:		//始値_前場_3
				{
					mPriceCode[3, 2] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[3, 2])
					{
						if ( OpenPriceCallBack13 == null )	return false;
						nIdx = fd.SubIndex;
						OpenPriceCallBack13( this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[3, 2]) );
					}
					break;
				}
				case 225:
				{
					if ( OpenPriceCallBack13 == null )	return false;
					nIdx = fd.SubIndex;
					OpenPriceCallBack13 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[3, 2]) );
					mPriceCode[3, 2] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 324:		//始値_前場_4
				{
					mPriceCode[3, 3] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[3, 3])
					{
						if ( OpenPriceCallBack21 == null )	return false;
						nIdx = fd.SubIndex;
						OpenPriceCallBack21( this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[3, 3]) );
					}
					break;
				}
				case 325:
				{
					if ( OpenPriceCallBack21 == null )	return false;
					nIdx = fd.SubIndex;
					OpenPriceCallBack21 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[3, 3]) );
					mPriceCode[3, 3] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 424:		//始値_前場_5
				{
					mPriceCode[3, 4] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[3, 4])
					{
						if ( OpenPriceCallBack22 == null )	return false;
						nIdx = fd.SubIndex;
						OpenPriceCallBack22( this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[3, 4]) );
					}
					break;
				}
				case 425:
				{
					if ( OpenPriceCallBack22 == null )	return false;
					nIdx = fd.SubIndex;
					OpenPriceCallBack22 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[3, 4]) );
					mPriceCode[3, 4] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 524:		//始値_前場_6
				{
					mPriceCode[3, 5] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[3, 5])
					{
						if ( OpenPriceCallBack23 == null )	return false;
						nIdx = fd.SubIndex;
						OpenPriceCallBack23( this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[3, 5]) );
					}
					break;
				}
				case 525:
				{
					if ( OpenPriceCallBack23 == null )	return false;
					nIdx = fd.SubIndex;
					OpenPriceCallBack23 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[3, 5]) );
					mPriceCode[3, 5] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				// High prices pair the same way on row 1, without ReSetTimer. Items 2 to 6 follow
				// on fields 128/129 up to 528/529.
				case 28:	//高値_1
				case 928:
				{
					mPriceCode[1, 0] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[1, 0])
					{
						if ( HighPriceCallBack11 == null )	return false;
						nIdx = fd.SubIndex;
						HighPriceCallBack11 (this,  new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[1, 0]) );
					}
					break;
				}
				case 29:
				case 929:
				{
					if ( HighPriceCallBack11 == null )	return false;
					nIdx = fd.SubIndex;
					HighPriceCallBack11 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[1, 0]) );
					mPriceCode[1, 0] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 128:	//高値_2
				{
					mPriceCode[1, 1] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[1, 1])
					{
						if ( HighPriceCallBack12 == null )	return false;
						nIdx = fd.SubIndex;
						HighPriceCallBack12( this , new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[1, 1]) );
					}
					break;
				}
				case 129:
				{
					if ( HighPriceCallBack12 == null )	return false;
					nIdx = fd.SubIndex;
					HighPriceCallBack12( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[1, 1]) );
					mPriceCode[1, 1] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 228:	//高値_3
				{
					mPriceCode[1, 2] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[1, 2])
					{
						if ( HighPriceCallBack13 == null )	return false;
						nIdx = fd.SubIndex;
						HighPriceCallBack13( this , new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[1, 2]) );
					}
					break;
				}
				case 229:
				{
					if ( HighPriceCallBack13 == null )	return false;
					nIdx = fd.SubIndex;
					HighPriceCallBack13( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[1, 2]) );
					mPriceCode[1, 2] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 328:	//高値_4
				{
					mPriceCode[1, 3] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[1, 3])
					{
						if ( HighPriceCallBack21 == null )	return false;
						nIdx = fd.SubIndex;
						HighPriceCallBack21( this , new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[1, 3]) );
					}
					break;
				}
				case 329:
				{
					if ( HighPriceCallBack21 == null )	return false;
					nIdx = fd.SubIndex;
					HighPriceCallBack21( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[1, 3]) );
					mPriceCode[1, 3] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 428:	//高値_5
				{
					mPriceCode[1, 4] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[1, 4])
					{
						if ( HighPriceCallBack22 == null )	return false;
						nIdx = fd.SubIndex;
						HighPriceCallBack22( this , new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[1, 4]) );
					}
					break;
				}
				case 429:
				{
					if ( HighPriceCallBack22 == null )	return false;
					nIdx = fd.SubIndex;
					HighPriceCallBack22( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[1, 4]) );
					mPriceCode[1, 4] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 528:	//高値_6
				{
					mPriceCode[1, 5] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[1, 5])
					{
						if ( HighPriceCallBack23 == null )	return false;
						nIdx = fd.SubIndex;
						HighPriceCallBack23( this , new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[1, 5]) );
					}
					break;
				}
				case 529:
				{
					if ( HighPriceCallBack23 == null )	return false;
					nIdx = fd.SubIndex;
					HighPriceCallBack23( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[1, 5]) );
					mPriceCode[1, 5] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				// Low prices pair the same way on row 2, without ReSetTimer. Items 2 to 6 follow
				// on fields 130/131 up to 530/531.
				case 30:		//安値_1
				case 930:
				{
					mPriceCode[2, 0] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[2, 0])
					{
						if ( LowPriceCallBack11 == null )	return false;
						nIdx = fd.SubIndex;
						LowPriceCallBack11( this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[2, 0]) );
					}
					break;
				}
				case 31:
				case 931:
				{
					if ( LowPriceCallBack11 == null )	return false;
					nIdx = fd.SubIndex;
					LowPriceCallBack11 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[2, 0]) );
					mPriceCode[2, 0] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 130:		//安値_2
				{
					mPriceCode[2, 1] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[2, 1])
					{
						if ( LowPriceCallBack12 == null )	return false;
						nIdx = fd.SubIndex;
						LowPriceCallBack12( this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[2, 1]) );
					}
					break;
				}
				case 131:
				{
					if ( LowPriceCallBack12 == null )	return false;
					nIdx = fd.SubIndex;
					LowPriceCallBack12 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[2, 1]) );
					mPriceCode[2, 1] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 230:		//安値_3
				{
					mPriceCode[2, 2] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[2, 2])
					{
						if ( LowPriceCallBack13 == null )	return false;
						nIdx = fd.SubIndex;
						LowPriceCallBack13( this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[2, 2]) );
					}
					break;
				}
				case 231:
				{
					if ( LowPriceCallBack13 == null )	return false;
					nIdx = fd.SubIndex;
					LowPriceCallBack13 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[2, 2]) );
					mPriceCode[2, 2] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 330:		//安値_4
				{
					mPriceCode[2, 3] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[2, 3])
					{
						if ( LowPriceCallBack21 == null )	return false;
						nIdx = fd.SubIndex;
						LowPriceCallBack21( this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[2, 3]) );
					}
					break;
				}
				case 331:
				{
					if ( LowPriceCallBack21 == null )	return false;
					nIdx = fd.SubIndex;
					LowPriceCallBack21 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[2, 3]) );
					mPriceCode[2, 3] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 430:		//安値_5
				{
					mPriceCode[2, 4] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[2, 4])
					{
						if ( LowPriceCallBack22 == null )	return false;
						nIdx = fd.SubIndex;
						LowPriceCallBack22( this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[2, 4]) );
					}
					break;
				}
				case 431:
				{
					if ( LowPriceCallBack22 == null )	return false;
					nIdx = fd.SubIndex;
					LowPriceCallBack22 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[2, 4]) );
					mPriceCode[2, 4] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 530:		//安値_6
				{
					mPriceCode[2, 5] = SpecialChk(fd.Val);
					if ( DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR == mPriceCode[2, 5])
					{
						if ( LowPriceCallBack23 == null )	return false;
						nIdx = fd.SubIndex;
						LowPriceCallBack23( this, new DPLModel.DPLDetails(nIdx, "", Status, mPriceCode[2, 5]) );
					}
					break;
				}
				case 531:
				{
					if ( LowPriceCallBack23 == null )	return false;
					nIdx = fd.SubIndex;
					LowPriceCallBack23( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[2, 5]) );
					mPriceCode[2, 5] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				// The SQ close sign is only stored, even when it is CLEAR. It reaches a handler
				// solely when field 33 or 933 delivers the value.
				case 32:	//終値_SQ_1
				case 932:
				{
					mPriceCode[4, 0] = SpecialChk(fd.Val);
					break;	// 例外的Ｓet通知を行わない
				}
				// The SQ close value resets the same temp agreement field as the column 0 quote
				// (2616). Items 2 to 6 use 2716, 2816, 2916, 3016 and 3116 in turn.
				case 33:
				case 933:
				{
					if ( ClosePriceCallBack11 == null )	return false;
					// For any status other than UPDATE, the 2616 timer at this SubIndex is zeroed
					// before the close value is sent.
					if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 2616);
					nIdx = fd.SubIndex;
					ClosePriceCallBack11( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[4, 0]) );
					mPriceCode[4, 0] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 132:	//終値_SQ_2
				{
					mPriceCode[4, 1] = SpecialChk(fd.Val);
					break;	// 例外的Ｓet通知を行わない
				}
				case 133:
				{
					if ( ClosePriceCallBack12 == null )	return false;
					if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 2716);
					nIdx = fd.SubIndex;
					ClosePriceCallBack12( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[4, 1]) );
					mPriceCode[4, 1] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 232:	//終値_SQ_3
				{
					mPriceCode[4, 2] = SpecialChk(fd.Val);
					break;	// 例外的ＳET通知を行わない
				}
				case 233:
				{
					if ( ClosePriceCallBack13 == null )	return false;
					if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 2816);
					nIdx = fd.SubIndex;
					ClosePriceCallBack13( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[4, 2]) );
					mPriceCode[4, 2] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 332:	//終値_SQ_4
				{
					mPriceCode[4, 3] = SpecialChk(fd.Val);
					break;	// 例外的ＳET通知を行わない
				}
				case 333:
				{
					if ( ClosePriceCallBack21 == null )	return false;
					if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 2916);
					nIdx = fd.SubIndex;
					ClosePriceCallBack21( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[4, 3]) );
					mPriceCode[4, 3] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 432:	//終値_SQ_5
				{
					mPriceCode[4, 4] = SpecialChk(fd.Val);
					break;	// 例外的ＳET通知を行わない
				}
				case 433:
				{
					if ( ClosePriceCallBack22 == null )	return false;
					if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 3016);
					nIdx = fd.SubIndex;
					ClosePriceCallBack22( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[4, 4]) );
					mPriceCode[4, 4] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				case 532:	//終値_SQ_6
				{
					mPriceCode[4, 5] = SpecialChk(fd.Val);
					break;	// 例外的ＳET通知を行わない
				}
				case 533:
				{
					if ( ClosePriceCallBack23 == null )	return false;
					if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 3116);
					nIdx = fd.SubIndex;
					ClosePriceCallBack23( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[4, 5]) );
					mPriceCode[4, 5] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				// Sign only, stored in row 6. Its value arrives through field 935.
				case 934:	//終値ロング
				{
					mPriceCode[6, 0] = SpecialChk(fd.Val);
					break;	// 例外的ＳET通知を行わない
				}
				// Clears the 2616 timer for any status other than UPDATE, then sends the value
				// with the row 6 sign and resets that sign.
				case 935:
				{
					if ( ClosePrice2CallBack == null )	return false;
					if (DPLModel.DPLDetails.STATUS.UPDATE != (DPLModel.DPLDetails.STATUS)Status) ReSetTimer(fd.SubIndex, 2616);
					nIdx = fd.SubIndex;
					ClosePrice2CallBack( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, mPriceCode[6, 0]) );
					mPriceCode[6, 0] = DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
					break;
				}
				// This field has no separate sign field. The sign is derived from the value text
				// itself and nothing is stored in mPriceCode.
				case 812:	//終値_除数月
				{
					if ( ClosePriceCallBack31 == null )	return false;
					nIdx = fd.SubIndex;
					// Example: a value containing "*" is sent as END_PRICE. A value with none of
					// the tested characters is sent as NONE.
					ClosePriceCallBack31 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, SpecialChk(fd.Val)) );
					break;
				}
				// Direction fields pass through unchanged with sign NONE. Slots 2 to 6 below map
				// 118 to 518 to handlers 12 to 23.
				case 18:		//方向_1_売
				case 918:
				{
					if ( SellSignCallBack11 == null )	return false;
					nIdx = fd.SubIndex;
					SellSignCallBack11 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 118:		//方向_2_売
				{
					if ( SellSignCallBack12 == null )	return false;
					nIdx = fd.SubIndex;
					SellSignCallBack12 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 218:		//方向_3_売
				{
					if ( SellSignCallBack13 == null )	return false;
					nIdx = fd.SubIndex;
					SellSignCallBack13 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 318:		//方向_4_売
				{
					if ( SellSignCallBack21 == null )	return false;
					nIdx = fd.SubIndex;
					SellSignCallBack21 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 418:		//方向_5_売
				{
					if ( SellSignCallBack22 == null )	return false;
					nIdx = fd.SubIndex;
					SellSignCallBack22 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 518:		//方向_6_売
				{
					if ( SellSignCallBack23 == null )	return false;
					nIdx = fd.SubIndex;
					SellSignCallBack23 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 19:		//方向_1_買
				case 919:
				{
					if ( BuySignCallBack11 == null )	return false;
					nIdx = fd.SubIndex;
					BuySignCallBack11 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 119:		//方向_2_買
				{
					if ( BuySignCallBack12 == null )	return false;
					nIdx = fd.SubIndex;
					BuySignCallBack12 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 219:		//方向_3_買
				{
					if ( BuySignCallBack13 == null )	return false;
					nIdx = fd.SubIndex;
					BuySignCallBack13 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 319:		//方向_4_買
				{
					if ( BuySignCallBack21 == null )	return false;
					nIdx = fd.SubIndex;
					BuySignCallBack21 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 419:		//方向_5_買
				{
					if ( BuySignCallBack22 == null )	return false;
					nIdx = fd.SubIndex;
					BuySignCallBack22 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 519:		//方向_6_買
				{
					if ( BuySignCallBack23 == null )	return false;
					nIdx = fd.SubIndex;
					BuySignCallBack23 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				// Base prices also pass through with NONE, on fields 21/921 and 121 to 521.
				case 21:	//基準値_前場_1
				case 921:
				{
					if ( BasePriceCallBack11 == null )	return false;
					nIdx = fd.SubIndex;
					BasePriceCallBack11 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 121:	//基準値_前場_2
				{
					if ( BasePriceCallBack12 == null )	return false;
					nIdx = fd.SubIndex;
					BasePriceCallBack12 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 221:	//基準値_前場_3
				{
					if ( BasePriceCallBack13 == null )	return false;
					nIdx = fd.SubIndex;
					BasePriceCallBack13 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 321:	//基準値_前場_4
				{
					if ( BasePriceCallBack21 == null )	return false;
					nIdx = fd.SubIndex;
					BasePriceCallBack21 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 421:	//基準値_前場_5
				{
					if ( BasePriceCallBack22 == null )	return false;
					nIdx = fd.SubIndex;
					BasePriceCallBack22 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 521:	//基準値_前場_6
				{
					if ( BasePriceCallBack23 == null )	return false;
					nIdx = fd.SubIndex;
					BasePriceCallBack23 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				// All seven net change fields go to one handler. Only the SubIndex in nIdx
				// separates the items.
				case 17:	//値変前場_1
				case 117:	//値変前場_2
				case 217:	//値変前場_3
				case 317:	//値変前場_4
				case 417:	//値変前場_5
				case 517:	//値変前場_6
				case 917:
				{
					if (NetChgCallBack==null) return false;
					nIdx = fd.SubIndex;
					NetChgCallBack (this,new DPLModel.DPLDetails( nIdx, fd.Val, Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					break;
				}
				//出来高
				case 920:
				// Sends the volume first, then the stored time under the same index. If the time
				// handler is null or no time has arrived yet, the method returns false even though
				// the volume was already delivered.
				case 1613:
				{
					if ( VolumeTotalSetuCallBack11 == null )	return false;
					nIdx = fd.SubIndex;
					VolumeTotalSetuCallBack11 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					// The time sent is the latest one seen from any of the time fields, not one
					// tied to this particular volume field.
					if ((TimeCallBackVolTotal == null)
						|| (mVolumeDataTime == "")) return false;
					TimeCallBackVolTotal( this, new DPLModel.DPLDetails(nIdx, mVolumeDataTime ,Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					break;
				}
				// Same volume-then-time sequence. Fields 1713, 1813, 1913, 2013 and 2113 feed
				// handlers 12, 13, 21, 22 and 23.
				case 1713:
				{
					if ( VolumeTotalSetuCallBack12 == null )	return false;
					nIdx = fd.SubIndex;
					VolumeTotalSetuCallBack12 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					if ((TimeCallBackVolTotal == null)
						|| (mVolumeDataTime == "")) return false;
					TimeCallBackVolTotal( this, new DPLModel.DPLDetails(nIdx, mVolumeDataTime ,Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					break;
				}
				case 1813:
				{
					if ( VolumeTotalSetuCallBack13 == null )	return false;
					nIdx = fd.SubIndex;
					VolumeTotalSetuCallBack13 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					if ((TimeCallBackVolTotal == null)
						|| (mVolumeDataTime == "")) return false;
					TimeCallBackVolTotal( this, new DPLModel.DPLDetails(nIdx, mVolumeDataTime ,Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					break;
				}
				case 1913:
				{
					if ( VolumeTotalSetuCallBack21 == null )	return false;
					nIdx = fd.SubIndex;
					VolumeTotalSetuCallBack21 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					if ((TimeCallBackVolTotal == null)
						|| (mVolumeDataTime == "")) return false;
					TimeCallBackVolTotal( this, new DPLModel.DPLDetails(nIdx, mVolumeDataTime ,Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					break;
				}
				case 2013:
				{
					if ( VolumeTotalSetuCallBack22 == null )	return false;
					nIdx = fd.SubIndex;
					VolumeTotalSetuCallBack22 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					if ((TimeCallBackVolTotal == null)
						|| (mVolumeDataTime == "")) return false;
					TimeCallBackVolTotal( this, new DPLModel.DPLDetails(nIdx, mVolumeDataTime ,Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					break;
				}
				case 2113:
				{
					if ( VolumeTotalSetuCallBack23 == null )	return false;
					nIdx = fd.SubIndex;
					VolumeTotalSetuCallBack23 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					if ((TimeCallBackVolTotal == null)
						|| (mVolumeDataTime == "")) return false;
					TimeCallBackVolTotal( this, new DPLModel.DPLDetails(nIdx, mVolumeDataTime ,Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					break;
				}
				// The contract count follows the volume pattern, including the trailing time
				// notification.
				case 2313:	//枚数
				{
					if ( VolumeTotalContractCallBack == null )	return false;
					nIdx = fd.SubIndex;
					VolumeTotalContractCallBack ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					if ((TimeCallBackVolTotal == null)
						|| (mVolumeDataTime == "")) return false;
					TimeCallBackVolTotal( this, new DPLModel.DPLDetails(nIdx, mVolumeDataTime ,Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					break;
				}
				// 9000 is the ID MakeUserData gives its computed total. Index is forced to 0 and
				// no time is sent after it.
				case 9000:	//出来高合計
				{
					if ( VolumeTotalContractCallBack == null )	return false;
					nIdx = 0;
					VolumeTotalContractCallBack ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					break;
				}
				// The assignment inside the test sets nIdx. SubIndex 0 goes to the total handler,
				// and any other SubIndex to the per-item handler.
				case 2314:	//約定件数とマッチングの数
				{
					if ((nIdx = fd.SubIndex) == 0)
					{
						//平行取引全限月
						if ( TorikumiTotalCallBack == null )	return false;
						// A blank value returns false before anything is sent, including the match
						// time.
						if (fd.Val.Trim() == "") return false;
						nIdx = fd.SubIndex;
						TorikumiTotalCallBack ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					}
					else
					{
						//取組
						if ( TorikumiCallBack == null )	return false;
						if (fd.Val.Trim() == "") return false;
						nIdx = fd.SubIndex;
						TorikumiCallBack ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					}
					// The match time uses its own handler but the same stored mVolumeDataTime as
					// the volume cases.
					if ((TimeCallBackMatchVolTotal == null)
						|| (mVolumeDataTime == "")) return false;
					TimeCallBackMatchVolTotal( this, new DPLModel.DPLDetails(nIdx, mVolumeDataTime ,Status ,DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
					break;
				}
				// A SubIndex above 6 is ignored and returns true, because the arrays are 7 by 7.
				// Only a value of exactly one space counts as cleared. An empty string or longer
				// blanks are stored trimmed with the flag set.
				case 2614:			//花_1
				{
					if (fd.SubIndex > 6) break;
					// A single space lowers the flag but leaves the earlier sign text in
					// mHanaSign, and the value case can still use that text outside UPDATE status.
					if (fd.Val != " ")
					{
						mHanaSign[fd.SubIndex, 1] = fd.Val.Trim();
						mHanaSignFlg[fd.SubIndex, 1] = true;
					}
					else mHanaSignFlg[fd.SubIndex, 1] = false;
					break;
				}
				// The guards run in order: null handler, SubIndex above 6 (skipped with true),
				// never-set sign, then cleared sign during UPDATE. A value of "0" passes both sign
				// guards.
				case 2615:			//花値_1
				{
					if ( HanaCallBack11 == null )	return false;
					// This range check comes after the handler test, so with a null handler an
					// out-of-range SubIndex still returns false.
					if (fd.SubIndex > 6) break;
					// Example: no sign stored and value "0" goes through. The null sign joined
					// with "0" gives "0".
					if (mHanaSign[fd.SubIndex, 1] == null && fd.Val != "0") return false;
					// During UPDATE, a sign cleared by a single space suppresses every value
					// except "0". Other statuses still send, prefixed with the old sign text.
					if (!mHanaSignFlg[fd.SubIndex, 1] && Status == DPLModel.DPLDetails.STATUS.UPDATE && fd.Val != "0") return false;
					nIdx = fd.SubIndex;
					// Example: stored sign "ab" and value "10" give "ab10". The trim below only
					// strips the ends of the joined text.
					strHan = mHanaSign[fd.SubIndex, 1] + fd.Val;
					HanaCallBack11 ( this, new DPLModel.DPLDetails(nIdx, strHan.Trim(), Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				// Slots 2 to 6 repeat the hana sign and value pair on fields 2714/2715 up to
				// 3114/3115, using mHanaSign columns 2 to 6.
				case 2714:			//花_2
				{
					if (fd.SubIndex > 6) break;
					if (fd.Val != " ")
					{
						mHanaSign[fd.SubIndex, 2] = fd.Val.Trim();
						mHanaSignFlg[fd.SubIndex, 2] = true;
					}
					else mHanaSignFlg[fd.SubIndex, 2] = false;
					break;
				}
				// Same guards and joining as slot 1, reading column 2 of the hana arrays.
				case 2715:			//花値_2
				{
					if ( HanaCallBack12 == null )	return false;
					if (fd.SubIndex > 6) break;
					if (mHanaSign[fd.SubIndex, 2] == null && fd.Val != "0") return false;
					if (!mHanaSignFlg[fd.SubIndex, 2] && Status == DPLModel.DPLDetails.STATUS.UPDATE && fd.Val != "0") return false;
					nIdx = fd.SubIndex;
					strHan = mHanaSign[fd.SubIndex, 2] + fd.Val;
					HanaCallBack12 ( this, new DPLModel.DPLDetails(nIdx, strHan.Trim(), Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 2814:			//花_3
				{
					if (fd.SubIndex > 6) break;
					if (fd.Val != " ")
					{
						mHanaSign[fd.SubIndex, 3] = fd.Val.Trim();
						mHanaSignFlg[fd.SubIndex, 3] = true;
					}
					else mHanaSignFlg[fd.SubIndex, 3] = false;
					break;
				}
				case 2815:			//花値_3
				{
					if ( HanaCallBack13 == null )	return false;
					if (fd.SubIndex > 6) break;
					if (mHanaSign[fd.SubIndex, 3] == null && fd.Val != "0") return false;
					if (!mHanaSignFlg[fd.SubIndex, 3] && Status == DPLModel.DPLDetails.STATUS.UPDATE && fd.Val != "0") return false;
					nIdx = fd.SubIndex;
					strHan = mHanaSign[fd.SubIndex, 3] + fd.Val;
					HanaCallBack13 ( this, new DPLModel.DPLDetails(nIdx, strHan.Trim(), Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 2914:			//花_4
				{
					if (fd.SubIndex > 6) break;
					if (fd.Val != " ")
					{
						mHanaSign[fd.SubIndex, 4] = fd.Val.Trim();
						mHanaSignFlg[fd.SubIndex, 4] = true;
					}
					else mHanaSignFlg[fd.SubIndex, 4] = false;
					break;
				}
				case 2915:			//花値_4
				{
					if ( HanaCallBack21 == null )	return false;
					if (fd.SubIndex > 6) break;
					if (mHanaSign[fd.SubIndex, 4] == null && fd.Val != "0") return false;
					if (!mHanaSignFlg[fd.SubIndex, 4] && Status == DPLModel.DPLDetails.STATUS.UPDATE && fd.Val != "0") return false;
					nIdx = fd.SubIndex;
					strHan = mHanaSign[fd.SubIndex, 4] + fd.Val;
					HanaCallBack21 ( this, new DPLModel.DPLDetails(nIdx, strHan.Trim(), Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 3014:			//花_5
				{
					if (fd.SubIndex > 6) break;
					if (fd.Val != " ")
					{
						mHanaSign[fd.SubIndex, 5] = fd.Val.Trim();
						mHanaSignFlg[fd.SubIndex, 5] = true;
					}
					else mHanaSignFlg[fd.SubIndex, 5] = false;
					break;
				}
				case 3015:			//花値_5
				{
					if ( HanaCallBack22 == null )	return false;
					if (fd.SubIndex > 6) break;
					if (mHanaSign[fd.SubIndex, 5] == null && fd.Val != "0") return false;
					if (!mHanaSignFlg[fd.SubIndex, 5] && Status == DPLModel.DPLDetails.STATUS.UPDATE && fd.Val != "0") return false;
					nIdx = fd.SubIndex;
					strHan = mHanaSign[fd.SubIndex, 5] + fd.Val;
					HanaCallBack22 ( this, new DPLModel.DPLDetails(nIdx, strHan.Trim(), Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 3114:			//花_6
				{
					if (fd.SubIndex > 6) break;
					if (fd.Val != " ")
					{
						mHanaSign[fd.SubIndex, 6] = fd.Val.Trim();
						mHanaSignFlg[fd.SubIndex, 6] = true;
					}
					else mHanaSignFlg[fd.SubIndex, 6] = false;
					break;
				}
				case 3115:			//花値_6
				{
					if ( HanaCallBack23 == null )	return false;
					if (fd.SubIndex > 6) break;
					if (mHanaSign[fd.SubIndex, 6] == null && fd.Val != "0") return false;
					if (!mHanaSignFlg[fd.SubIndex, 6] && Status == DPLModel.DPLDetails.STATUS.UPDATE && fd.Val != "0") return false;
					nIdx = fd.SubIndex;
					strHan = mHanaSign[fd.SubIndex, 6] + fd.Val;
					HanaCallBack23 ( this, new DPLModel.DPLDetails(nIdx, strHan.Trim(), Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				// Temp agreement values are always tagged SIGN_F. These are the fields whose
				// colour timers ReSetTimer zeroes when the matching quote or close arrives.
				case 2616:			//仮想約定値_引_売_1
				{
					if ( TempAgreementCallBack11 == null )	return false;
					nIdx = fd.SubIndex;
					// Slots 2 to 6 use fields 2716, 2816, 2916, 3016 and 3116, the same IDs passed
					// to ReSetTimer by columns 1 to 5.
					TempAgreementCallBack11 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.SIGN_F) );
					break;
				}
				case 2716:			//仮想約定値_引_売_2
				{
					if ( TempAgreementCallBack12 == null )	return false;
					nIdx = fd.SubIndex;
					TempAgreementCallBack12 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.SIGN_F) );
					break;
				}
				case 2816:			//仮想約定値_引_売_3
				{
					if ( TempAgreementCallBack13 == null )	return false;
					nIdx = fd.SubIndex;
					TempAgreementCallBack13 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.SIGN_F) );
					break;
				}
				case 2916:			//仮想約定値_引_買_1
				{
					if ( TempAgreementCallBack21 == null )	return false;
					nIdx = fd.SubIndex;
					TempAgreementCallBack21 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.SIGN_F) );
					break;
				}
				case 3016:			//仮想約定値_引_買_2
				{
					if ( TempAgreementCallBack22 == null )	return false;
					nIdx = fd.SubIndex;
					TempAgreementCallBack22 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.SIGN_F) );
					break;
				}
				case 3116:			//仮想約定値_引_買_3
				{
					if ( TempAgreementCallBack23 == null )	return false;
					nIdx = fd.SubIndex;
					TempAgreementCallBack23 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.SIGN_F) );
					break;
				}
				// Sell quantities pass through with NONE. Fields 2617 to 3117 step by one hundred
				// for slots 1 to 6.
				case 2617:			//売気配数量_1
				{
					if ( SellOrderCallBack11 == null )	return false;
					nIdx = fd.SubIndex;
					SellOrderCallBack11 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 2717:			//売気配数量_2
				{
					if ( SellOrderCallBack12 == null )	return false;
					nIdx = fd.SubIndex;
					SellOrderCallBack12 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 2817:			//売気配数量_3
				{
					if ( SellOrderCallBack13 == null )	return false;
					nIdx = fd.SubIndex;
					SellOrderCallBack13 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 2917:			//売気配数量_4
				{
					if ( SellOrderCallBack21 == null )	return false;
					nIdx = fd.SubIndex;
					SellOrderCallBack21 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 3017:			//売気配数量_5
				{
					if ( SellOrderCallBack22 == null )	return false;
					nIdx = fd.SubIndex;
					SellOrderCallBack22 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 3117:			//売気配数量_6
				{
					if ( SellOrderCallBack23 == null )	return false;
					nIdx = fd.SubIndex;
					SellOrderCallBack23 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				// Buy quantities pass through the same way on fields 2618 to 3118.
				case 2618:			//買気配数量_1
				{
					if ( BuyOrderCallBack11 == null )	return false;
					nIdx = fd.SubIndex;
					BuyOrderCallBack11 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 2718:			//買気配数量_2
				{
					if ( BuyOrderCallBack12 == null )	return false;
					nIdx = fd.SubIndex;
					BuyOrderCallBack12 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 2818:			//買気配数量_3
				{
					if ( BuyOrderCallBack13 == null )	return false;
					nIdx = fd.SubIndex;
					BuyOrderCallBack13 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 2918:			//買気配数量_4
				{
					if ( BuyOrderCallBack21 == null )	return false;
					nIdx = fd.SubIndex;
					BuyOrderCallBack21 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 3018:			//買気配数量_5
				{
					if ( BuyOrderCallBack22 == null )	return false;
					nIdx = fd.SubIndex;
					BuyOrderCallBack22 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
				case 3118:			//買気配数量_6
				{
					if ( BuyOrderCallBack23 == null )	return false;
					nIdx = fd.SubIndex;
					BuyOrderCallBack23 ( this, new DPLModel.DPLDetails(nIdx, fd.Val, Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE) );
					break;
				}
			}
			// Reached after every handled case that breaks and for any field ID not in the switch.
			return true;
		}
		#endregion

		#region 電文毎の処理
		/// <summary>
		/// D00403電文の出来高情報単位毎の合計値を計算する処理
		/// </summary>
		/// <param name="Data">処理対象のＰＬデータ</param>
		protected override void MakeUserData( DPLData Data)
		{
			//板情報のＰＬデータ件数
			int nSize;
			// 出来高情報の全限月の合計値
			double dVolTotal = 0;
			// 出来高情報の全限月に値ありフラグ
			bool bVolTotalFlg = false;

			DPLData PLNotifyData;
			DPLData.FieldData fData;
			int i;
			int j;

			// Works over the inherited accumulated PLData, not over the Data argument. Data only
			// supplies RefreshFlg below.
			nSize = base.PLData.Size;

			//全限月がある通番の値を合算する
			for ( i=0; i < nSize; i++)
			{
				// Only entries at SubIndex 0 count toward the total.
				if (base.PLData[i].SubIndex == 0)
				{
					switch (base.PLData[i].Fid)
					{
						case 1613:
						case 1713:
						case 1813:
						case 1913:
						case 2013:
						case 2113:
						// Seven volume IDs are summed here, 1613 through 2213.
						case 2213:
						{
							// Example: SubIndex 0 values "100", "" and "250" give 350 with the
							// flag set. If every value is blank, no total is sent at all.
							if (base.PLData[i].Val.Trim() != "")
							{
								dVolTotal = dVolTotal + System.Convert.ToDouble(base.PLData[i].Val);
								bVolTotalFlg = true;
							}
							break;
						}
					}
				}
			}


			//出来高情報の全限月、除数限月、TOPIX限月の合計値をUpdateData
			if (bVolTotalFlg)
			{
				// A fresh container per call, so the total is sent separately from the batch it
				// was computed from.
				PLNotifyData = new DPLData();
				PLNotifyData.RefreshFlg = Data.RefreshFlg;
				// FieldData is a value type, filled field by field without new. Each store below
				// copies its current contents, which is why one local can be reused for both
				// entries.
				fData.SubIndex = 0;
				// The -1 entry is written before the total, so it comes first in the container.
				fData.Fid = -1;	// 区分ＩＤ
				fData.Val = System.Convert.ToString(-1);
				fData.ColorTimer = 0;
				PLNotifyData[PLNotifyData.Size] = fData;
				fData.SubIndex = 0;
				// CallBack's case 9000 hands this value to VolumeTotalContractCallBack with index
				// 0. Example: a total of 350 is sent as "350".
				fData.Fid = 9000;	// 出来高合計
				fData.Val = System.Convert.ToString(dVolTotal);
				fData.ColorTimer = 0;
				// Storing at index Size puts each entry after the last one already held.
				PLNotifyData[PLNotifyData.Size] = fData;
				//UpdateDataで出来高情報の全限月、除数限月、TOPIX限月の合計値を通知
				base.UpdateData(PLNotifyData);
			}

			//花と花値の組に逆値フォント色を指定する
			nSize = base.PLData.Size;
			// Collects copies of sign/value pairs to re-send. They are sent only if at least one
			// pair was found.
			ArrayList Notifydata = new ArrayList();
			bool NotifyFlg = false;

			for ( i=0; i < nSize; i++)
			{
				// Hana sign IDs. Each value field is the sign ID plus one, for example 2714 with
				// 2715.
				switch (PLData[i].Fid)
				{
					case 2614:
					case 2714:
					case 2814:
					case 2914:
					case 3014:
					case 3114:
					case 3214:
						// Only sign entries whose colour timer is non-zero start a pair search.
						if ( PLData[i].ColorTimer != 0 )
						{
							for ( j=0; j < nSize; j++)
							{
								// Example: field 2714 at SubIndex 3 with a non-zero timer looks
								// for field 2715 at SubIndex 3.
								if (PLData[j].SubIndex == PLData[i].SubIndex)
								{
									// The inner loop stops at the first matching value field,
									// whether or not a pair is queued.
									if ( PLData[j].Fid == PLData[i].Fid + 1)
									{
										// A value that already has a timer ends the search for
										// this sign, and nothing is queued for the pair.
										if (PLData[j].ColorTimer != 0)
										{
											break;
										}
										// The sign copy carries ReverseTimer only in the queue.
										// PLData[i] itself keeps its original timer.
										DPLData.FieldData fdTemp;
										// Both halves of a pair get the same inherited
										// ReverseTimer.
										fdTemp.ColorTimer = ReverseTimer;
										fdTemp.Fid = PLData[i].Fid;
										fdTemp.Val = PLData[i].Val;
										fdTemp.SubIndex = PLData[i].SubIndex;
										Notifydata.Add(fdTemp);

										// The value copy is queued, and it is also written back
										// below.
										DPLData.FieldData fdTemp2;
										fdTemp2.ColorTimer = ReverseTimer;
										fdTemp2.Fid = PLData[j].Fid;
										fdTemp2.Val = PLData[j].Val;
										fdTemp2.SubIndex = PLData[j].SubIndex;
										// Writing the timed value back means a second sign entry
										// at the same SubIndex finds the value already timed and
										// skips it, so no pair is queued twice.
										PLData[j] = fdTemp2;
										Notifydata.Add(fdTemp2);
	
										NotifyFlg = true;
										break;
									}
								}
							}
						}
						break;
				}
			}
			// Every queued pair goes out in one CallData call, sign before value for each pair.
			if (NotifyFlg) 
			{
				//ＰＬ値受信通知、ＣｏｍｂｏＰＬ値受信通知の各コールバックメソッドをデータ件数分呼び出す
				base.CallData(Notifydata);
			}
		}

		/// <summary>
		/// 項目毎の気配状態を判定する処理
		/// </summary>
		protected DPLModel.DPLDetails.SPECIAL_SIGN SpecialChk ( String Val )
		{
			//特別気配文字列判定 * H L N C X A B D E F G
			if(Val.IndexOf("*") > -1) return DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE;
			else if(Val.IndexOf("H") > -1) return DPLModel.DPLDetails.SPECIAL_SIGN.STOP_H;
			else if(Val.IndexOf("L") > -1) return DPLModel.DPLDetails.SPECIAL_SIGN.STOP_L;
			else if(Val.IndexOf("N") > -1) return DPLModel.DPLDetails.SPECIAL_SIGN.NEUTRAL;
			else if(Val.IndexOf("C") > -1) return DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR;
			else if(Val.IndexOf("X") > -1) return DPLModel.DPLDetails.SPECIAL_SIGN.DUMMY;
			else if(Val.IndexOf("A") > -1) return DPLModel.DPLDetails.SPECIAL_SIGN.SIGN_A;
			else if(Val.IndexOf("B") > -1) return DPLModel.DPLDetails.SPECIAL_SIGN.SIGN_B;
			else if(Val.IndexOf("D") > -1) return DPLModel.DPLDetails.SPECIAL_SIGN.SIGN_D;
			else if(Val.IndexOf("E") > -1) return DPLModel.DPLDetails.SPECIAL_SIGN.SIGN_E;
			else if(Val.IndexOf("F") > -1) return DPLModel.DPLDetails.SPECIAL_SIGN.SIGN_F;
			else if(Val.IndexOf("G") > -1) return DPLModel.DPLDetails.SPECIAL_SIGN.SIGN_G;
			else return DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
		}

		/// <summary>
		/// 現在の日付を返却する
		/// </summary>
		/// <param name="data">日付情報が含まれたＰＬデータ</param>
		/// <returns>日付情報</returns>
		protected override DateTime GetDate( DPLData data)
		{
			// MinValue is the result when no date field is found or the first one fails to parse.
			DateTime val = DateTime.MinValue;
			
			try
			{
				// The return inside the switch means only the first date field in the array is
				// used.
				foreach (DPLData.FieldData fd in data.FieldDataArray)
				{
					switch(fd.Fid)
					{
						// Accepts a wider set of date IDs than CallBack dispatches, including the
						// 1605 to 2205 and 2605 to 3205 series.
						case 5:
						case 105:
						case 205:
						case 305:
						case 405:
						case 505:
						case 605:
						case 1605:
						case 1705:
						case 1805:
						case 1905:
						case 2005:
						case 2105:
						case 2205:
						case 2605:
						case 2705:
						case 2805:
						case 2905:
						case 3005:
						case 3105:
						case 3205:
						// The value must start with eight digits, YYYYMMDD, and is rebuilt as
						// YYYY/MM/DD. Text shorter than 8 chars throws
						// ArgumentOutOfRangeException, which also falls through to MinValue.
						string strDate = null;
						strDate = fd.Val.Substring(0, 4) + "/" + fd.Val.Substring(4, 2) + "/" + fd.Val.Substring(6, 2);
						// Convert.ToDateTime parses the rebuilt text with the current culture. An
						// impossible month or day throws FormatException, which also ends the
						// search with MinValue and no later date field is tried.
						val = System.Convert.ToDateTime(strDate);
						return val;
					}
				}
			}
			catch (FormatException)
			{
				// 日付ないから空で
			}
			catch (ArgumentOutOfRangeException)
			{
				// 日付ないから空で
			}
			// Reached when no field in the array has a date ID.
			return val;
		}
		/// <summary>
		/// Zeroes the colour timer of every PLData entry matching both subIndex and fid, duplicates
		/// included. If nothing matches, PLData is left unchanged. CallBack passes the temp
		/// agreement IDs 2616 to 3116 here.
		/// </summary>
		private void ReSetTimer(int subIndex, short fid)
		{
			//電文情報ハッシュテーブルの数を求める
			int nSize;
			int i;

			// PLData is the inherited accumulated data, the same collection MakeUserData scans.
			nSize = PLData.Size;

			for ( i=0; i < nSize; i++)
			{
				if (PLData[i].SubIndex == subIndex)
				{
					// An entry must match the field ID and the SubIndex together. Other items'
					// temp agreement timers are untouched.
					if (PLData[i].Fid == fid)
					{
						DPLData.FieldData fd;
						// The indexer returns a copy of the value-type entry. It is changed here
						// and then stored back.
						fd = PLData[i];
						fd.ColorTimer = 0;
						// Without this write-back, only the local copy would change and PLData
						// would keep the old timer.
						PLData[i] = fd;
					}
				}
			}
		}
		#endregion
	}
}
