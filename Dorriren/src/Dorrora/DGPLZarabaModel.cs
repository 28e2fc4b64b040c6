/*
 * Turns a stream of field updates, each with a field id (Fid), a sub-index and a string value,
 * into calls on the registered delegate callbacks, plus totals that are fed back as synthetic
 * fields. CallBack handles one field at a time, so order matters between fields. A code field (15,
 * 24, 26, 28, 30, 32, 34 and their 3xx twins) stores a special sign in mPriceCode, and the
 * following price field (code Fid + 1) consumes it. Date field 5/305 must come before time field
 * 6/306 to build the per-sub-index timestamp that JudgeStoreData uses to drop stale updates.
 * MakeUserData scans the whole PLData buffer, adds volume totals as Fid 4000 or 5000, and sends
 * code/price pairs again with ReverseTimer. BeginDayChanged and a newer date on field 5/305 clear
 * the stored times and status.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;

using Dorriren.Core;
using static Dorriren.Core.DPLModel;

namespace Dorriren.Dorrora
{
	public class DGPLZarabaModel : DPLZarabaModel
	{
		/// <summary>
		/// Each delegate property here is checked against null in CallBack; a null delegate makes
		/// CallBack return false for the fields it would have handled.
		/// </summary>
		private PLDetailsDelegate mCurrentPriceCallBack;
		public PLDetailsDelegate CurrentPriceCallBack
		{
			get
			{
				return this.mCurrentPriceCallBack;
			}
			set
			{
				this.mCurrentPriceCallBack = value;
			}
		}
		private PLDetailsDelegate mOpenPrice2CallBack;
		public PLDetailsDelegate OpenPrice2CallBack
		{
			get
			{
				return this.mOpenPrice2CallBack;
			}
			set
			{
				this.mOpenPrice2CallBack = value;
			}
		}
		private PLDetailsDelegate mClosePrice2CallBack;
		public PLDetailsDelegate ClosePrice2CallBack
		{
			get
			{
				return this.mClosePrice2CallBack;
			}
			set
			{
				this.mClosePrice2CallBack = value;
			}
		}
		private PLDetailsDelegate mSelfVolumeTotalCallBack;
		public PLDetailsDelegate SelfVolumeTotalCallBack
		{
			get
			{
				return this.mSelfVolumeTotalCallBack;
			}
			set
			{
				this.mSelfVolumeTotalCallBack = value;
			}
		}
		private PLDetailsDelegate mCCBKStatusCodeCallBack;
		public PLDetailsDelegate CCBKStatusCodeCallBack
		{
			get
			{
				return this.mCCBKStatusCodeCallBack;
			}
			set
			{
				this.mCCBKStatusCodeCallBack = value;
			}
		}
		private bool mUnitPastFlg;
		public bool UnitPastFlg
		{
			get
			{
				return this.mUnitPastFlg;
			}
			set
			{
				this.mUnitPastFlg = value;
			}
		}
		/// <summary>
		/// Reset to true at the start of every CallBack. It becomes false only when JudgeStoreData
		/// finds an older timestamp for the sub-index, and most cases then break without calling
		/// back.
		/// </summary>
		private bool bUpdateStoreData = true;
		/// <summary>
		/// Last accepted timestamp per sub-index, keyed by SubIndex.ToString() and held as
		/// "yyyyMMddHHmmss". JudgeStoreData reads and writes it; JudgeCCBKDataDate reads it.
		/// </summary>
		private Hashtable mContractDataTime = new Hashtable();

		/// <summary>
		/// Timestamp of the update now in progress per sub-index. It is built from the date held in
		/// mTempDataTime plus the trimmed value of time field 6/306.
		/// </summary>
		private Hashtable mRegstDataTime = new Hashtable();

		public class PriceFlag
		{
			public int ContractMonth = 0;
			public DPLDetails.SPECIAL_SIGN Flag = DPLDetails.SPECIAL_SIGN.NONE;
		}

		//価格特殊フラグ
		DPLDetails.SPECIAL_SIGN[,] mPriceCode = new DPLDetails.SPECIAL_SIGN[200, 7];

		/// <summary>
		/// Volume entry for one sub-index in MakeUserData's second pass. vol can change after it is
		/// added, so a later volume field for the same sub-index overwrites it.
		/// </summary>
		public class VolData
		{
			public int ContractMonth = 0;
			public double vol = 0;

			public VolData(int cm, double v)
			{
				this.ContractMonth = cm;
				this.vol = v;
			}
		}

		//最新の出来高日付・時刻を保存する
		private string[,] mVolumesDateTime = new string[200, 2];

		/// <summary>
		/// Date ("yyyyMMdd") last accepted from field 5/305. Case 4000 compares it with
		/// mVolumeDataDate, and later 5/305 fields are compared against it to spot a newer or older
		/// day.
		/// </summary>
		private string mNormalDataDate = "";
		/// <summary>
		/// Set by field 5/305, and by 405 when the sub-index is 0. MakeUserData returns at once
		/// while it is null or empty.
		/// </summary>
		private string mVolumeDataDate = "";
		/// <summary>
		/// Time sent with every volume callback. It is set to null, not "", when the day moves on.
		/// </summary>
		private string mVolumeDataTime = "";

		/// <summary>
		/// Holds the untrimmed value of date field 5/305 until time field 6/306 arrives. A time
		/// field with no date before it pairs with whatever date was held last.
		/// </summary>
		private string mTempDataTime = "";

		/// <summary>
		/// Date from field 1105. Blank values are ignored, so the last non-blank date stays in use.
		/// </summary>
		private string mCCBKDataDate = "";

		/// <summary>
		/// Trimmed value of status field 1112. While it equals CB, the first non-blank, non-SILENCE
		/// listed field clears it to ZZ.
		/// </summary>
		private string mCCBKStatusCode = "";
		struct CCBKStatusCode
		{
			public const string NONE = "";
			public const string CB = "CB";
			public const string CLEAR = "ZZ";
		}

		/// <summary>
		/// Hands the request context to the base constructor; all state here starts at its field
		/// initializers.
		/// </summary>
		public DGPLZarabaModel(DRequestContext req)
			:
			base(req)
		{
		}

		/// <summary>
		/// Returns false when the needed callback is null, the value is blank, a halted status is
		/// refused, or field 5/305 carries an older date. It returns true otherwise, including when
		/// a field is skipped because bUpdateStoreData is false or because no case matches its Fid.
		/// </summary>
		protected override bool CallBack(DPLData.FieldData fd, DPLDetails.STATUS Status)
		{
			int subindex = 0;

			// 気配停止の場合
			if (this.CCBKStatusCodeCallBack != null
				&& (fd.Fid < 101 || 200 < fd.Fid)
				&& fd.Fid != 1112
				&& mCCBKStatusCode == CCBKStatusCode.CB)
			{
				// Runs only while the status is CB, for Fids outside 101–200 other than 1112.
				// Example: status CB, then field 20 arrives with value "150" under status other
				// than SILENCE; the callback gets "ZZ" with SILENCE for that sub-index, and the
				// state becomes ZZ, so later fields do not fire it again.
				switch (fd.Fid)
				{
					case 20:
					case 24:
					case 25:
					case 26:
					case 27:
					case 28:
					case 29:
					case 30:
					case 31:
					case 32:
					case 33:
					case 34:
					case 35:
					case 212:
					case 213:
					case 214:
					case 320:
					case 324:
					case 325:
					case 326:
					case 327:
					case 328:
					case 329:
					case 330:
					case 331:
					case 332:
					case 333:
					case 334:
					case 335:
					case 412:
					case 413:
					case 414:
						// Blank values and SILENCE updates leave the halted state as it is.
						if ( fd.Val.Trim() != "" && Status != DPLDetails.STATUS.SILENCE )
						{
							subindex = fd.SubIndex;
							//気配停止を解除
							this.CCBKStatusCodeCallBack(this, new DPLDetails(subindex, CCBKStatusCode.CLEAR, DPLDetails.STATUS.SILENCE, DPLDetails.SPECIAL_SIGN.NONE));
							mCCBKStatusCode = CCBKStatusCode.CLEAR;
						}
						break;
					default:
						// NOP
						break;
				}
			}
			// Must be reset on each call, because the flag only describes the current field.
			bUpdateStoreData = true;
			// Only price-block fields with sub-index > 0 are checked for staleness; sub-index 0
			// never reaches JudgeStoreData.
			if((fd.Fid >= 1 && fd.Fid <= 35) || (fd.Fid >= 301 && fd.Fid <= 335))
			{
				if(fd.SubIndex > 0)
				{
					//日付時刻をハッシュテーブルに退避
					if(5 == fd.Fid || 305 == fd.Fid)
						mTempDataTime = fd.Val;
					// Example: date "yyyyMMdd" from field 5, then time " HHmmss " from field 6,
					// gives the 14-character key "yyyyMMddHHmmss" that JudgeStoreData parses.
					// Untrimmed spaces in the date make the parse fail, and JudgeStoreData then
					// accepts the field.
					if(6 == fd.Fid || 306 == fd.Fid)
						mRegstDataTime[fd.SubIndex.ToString()] = mTempDataTime + fd.Val.Trim();

					// Fid 5 is never judged, but 305 is, because 5 < 305. For 306–335 both tests
					// pass, so JudgeStoreData runs twice. The second call gives the same result:
					// after a true it finds its own stored timestamp, which is not later than that
					// timestamp + 1 s.
					if(5 < fd.Fid)
						bUpdateStoreData = JudgeStoreData(fd.SubIndex);
					if(305 < fd.Fid)
						bUpdateStoreData = JudgeStoreData(fd.SubIndex);
				}
			}

			switch (fd.Fid)
			{
				case 5:
				case 305:
					// mVolumeDataDate is updated before any check, even when the field is then
					// rejected as old.
					mVolumeDataDate = fd.Val;
					if (this.DateCallBack == null)
					{
						return false;
					}
					// The slicing needs at least 8 characters. A shorter value throws
					// ArgumentOutOfRangeException, and nothing in this method catches it.
					if ( this.FDateCallBack != null && this.mNormalDataDate != "" && this.mNormalDataDate != null )
					{
						string comp1date = fd.Val.Substring(0, 4) + "/"
							+ fd.Val.Substring(4, 2) + "/"
							+ fd.Val.Substring(6, 2);
						string comp2date = this.mNormalDataDate.Substring(0, 4) + "/"
							+ this.mNormalDataDate.Substring(4, 2) + "/"
							+ this.mNormalDataDate.Substring(6, 2);
					
						DateTime comp1 = Convert.ToDateTime( comp1date );
						DateTime comp2 = Convert.ToDateTime( comp2date );
						//日付が進んだ場合は保存した時刻をクリア
						if( comp2 < comp1 )
						{
							this.mVolumeDataTime = null;
							mContractDataTime.Clear();
							mRegstDataTime.Clear();
						}
						//古い日付の場合
						if( comp2 > comp1 )
						{
							// An older date is still reported, but mNormalDataDate keeps the newer
							// day and the rest of the handling is skipped.
							subindex = fd.SubIndex;
							this.DateCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
							return false; // 以降の処理を行わない
						}
					}
					// Reached when the dates are equal, when the date is newer, or when there is
					// no earlier date to compare.
					this.mNormalDataDate = this.mVolumeDataDate = fd.Val;
					subindex = fd.SubIndex;
					this.DateCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				case 405:
					// Only the sub-index 0 value counts. mNormalDataDate is left alone, so case
					// 4000 can see the two dates differ.
					if ( fd.SubIndex == 0)
						this.mVolumeDataDate = fd.Val;
					break;

				case 6:
					// A stale time changes neither the saved volume time nor the display.
					if (bUpdateStoreData == false) break;
					//VolumeTimeCallBackがnullでないときのみ時刻を保存とする。
					if (this.VolumeTimeCallBack != null)
					{
						this.mVolumeDataTime = fd.Val.Trim();
					}
					if (this.TimeCallBack == null)
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.TimeCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				//CCBKの日付
				case 1105:
					if( fd.Val.Trim() != "" ) this.mCCBKDataDate = fd.Val;
					break;
				//CCBKの時刻
				case 1106:
					if (this.TimeCallBack == null) return false;
					subindex = fd.SubIndex;
					// The time is shown only if the stored date is a valid 8-digit date and the
					// combined date+time is not earlier than the newest timestamp in
					// mContractDataTime.
					if ( fd.Val != "" && IsDate( this.mCCBKDataDate ) && JudgeCCBKDataDate( this.mCCBKDataDate + fd.Val.Trim() ) )
						this.TimeCallBack( this, new DPLDetails( subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE ) );
					break;


				case 306:
					if (bUpdateStoreData == false) break;
					//VolumeTimeCallBackがnullでないときのみ時刻を保存とする。
					if (this.VolumeTimeCallBack != null)
					{
						this.mVolumeDataTime = fd.Val.Trim();
					}
					if (this.TimeCallBack == null)
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.TimeCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				// 106/206 fall outside the checked ranges, so they save and report the time
				// without any staleness check.
				case 106:
				case 206:
					//VolumeTimeCallBackがnullでないときのみ時刻を保存とする。
					if (this.VolumeTimeCallBack != null)
					{
						this.mVolumeDataTime = fd.Val.Trim();
					}
					if (this.TimeCallBack == null)
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.TimeCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				case 406:
					// A blank 406 keeps the earlier time; this case never calls back.
					if (fd.Val.Trim() != "")
					{
						this.mVolumeDataTime = fd.Val.Trim();
					}
					break;
         
				case 10:
				case 310:
					if (bUpdateStoreData == false) break;
					if (this.ContractMonthCallBack == null)
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.ContractMonthCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				case 15:
				case 315:	//現在値コード
					// The sign waits in column 0 for the next 16/316 field of the same sub-index.
					// Columns: 0 current, 1 high, 2 low, 3 open, 4 open 2, 5 close, 6 close 2. The
					// table has 200 rows, so a SubIndex of 200 or more throws
					// IndexOutOfRangeException.
					if (bUpdateStoreData == false) break;
					//特殊フラグ保存（現在値に反映する為）
					mPriceCode[fd.SubIndex,0] = SpecialChk(fd.Val);
					break;

				case 16:
				case 316:    //現在値
					if (bUpdateStoreData == false) break;
					if (this.CurrentPriceCallBack == null)
					{
						return false;
					}
					//現在値が消えた場合の処理
					if( fd.Val.Trim() == "" && mPriceCode[fd.SubIndex,0] != DPLDetails.SPECIAL_SIGN.CLEAR )
					{
						mPriceCode[fd.SubIndex,0] = DPLDetails.SPECIAL_SIGN.NONE;
						return false;
					}
					subindex = fd.SubIndex;
					//現在値コードを反映
					this.CurrentPriceCallBack(this, new DPLDetails(subindex, fd.Val, Status, mPriceCode[fd.SubIndex,0] ));
					// Each sign is used once; the next price without a code field before it goes
					// out as NONE.
					mPriceCode[fd.SubIndex,0] = DPLDetails.SPECIAL_SIGN.NONE;
					break;

				case 28:
				case 328:    //高値コード
					// Same code-then-price pattern as 15/16, using column 1 for high.
					if (bUpdateStoreData == false) break;
					//特殊フラグ保存（高値に反映する為）
					mPriceCode[fd.SubIndex,1] = SpecialChk(fd.Val);
					break;

				case 29:
				case 329:    //高値
					if (bUpdateStoreData == false) break;
					if (this.HighPriceCallBack == null)
					{
						return false;
					}
					//高値が消えた場合の処理
					if( fd.Val.Trim() == "" && mPriceCode[fd.SubIndex,1] != DPLDetails.SPECIAL_SIGN.CLEAR )
					{
						mPriceCode[fd.SubIndex,1] = DPLDetails.SPECIAL_SIGN.NONE;
						return false;
					}
					subindex = fd.SubIndex;
					this.HighPriceCallBack(this, new DPLDetails(subindex, fd.Val, Status, mPriceCode[fd.SubIndex,1] ));
					mPriceCode[fd.SubIndex,1] = DPLDetails.SPECIAL_SIGN.NONE;
					break;

				case 30:
				case 330:    //安値コード
					// Column 2, taken by 31/331 low.
					if (bUpdateStoreData == false) break;
					//特殊フラグ保存（安値に反映する為）
					mPriceCode[fd.SubIndex,2] = SpecialChk(fd.Val);
					break;

				case 31:
				case 331:    //安値
					if (bUpdateStoreData == false) break;
					if (this.LowPriceCallBack == null)
					{
						return false;
					}
					//安値が消えた場合の処理
					if( fd.Val.Trim() == "" && mPriceCode[fd.SubIndex,2] != DPLDetails.SPECIAL_SIGN.CLEAR )
					{
						mPriceCode[fd.SubIndex,2] = DPLDetails.SPECIAL_SIGN.NONE;
						return false;
					}
					subindex = fd.SubIndex;
					this.LowPriceCallBack(this, new DPLDetails(subindex, fd.Val, Status, mPriceCode[fd.SubIndex,2] ));
					mPriceCode[fd.SubIndex,2] = DPLDetails.SPECIAL_SIGN.NONE;
					break;
        
				case 24:
				case 324:	//始値コード
					// Column 3, taken by 25/325 open.
					if (bUpdateStoreData == false) break;
					//特殊フラグ保存（始値に反映する為）
					mPriceCode[fd.SubIndex,3] = SpecialChk(fd.Val);
					break;

				case 25:
				case 325:	//始値
					if (bUpdateStoreData == false) break;
					if (this.OpenPriceCallBack == null)
					{
						return false;
					}
					//始値が消えた場合の処理
					if( fd.Val.Trim() == "" && mPriceCode[fd.SubIndex,3] != DPLDetails.SPECIAL_SIGN.CLEAR )
					{
						mPriceCode[fd.SubIndex,3] = DPLDetails.SPECIAL_SIGN.NONE;
						return false;
					}
					subindex = fd.SubIndex;
					this.OpenPriceCallBack(this, new DPLDetails(subindex, fd.Val, Status, mPriceCode[fd.SubIndex,3] ));
					mPriceCode[fd.SubIndex,3] = DPLDetails.SPECIAL_SIGN.NONE;
					break;

				case 26:
				case 326:    //始値2コード
					// Column 4, taken by 27/327, which goes to OpenPrice2CallBack.
					if (bUpdateStoreData == false) break;
					//特殊フラグ保存
					mPriceCode[fd.SubIndex,4] = SpecialChk(fd.Val);
					break;

				//オープン2
				case 27:
				case 327:    //始値2
					if (bUpdateStoreData == false) break;
					if (this.OpenPrice2CallBack == null)
					{
						return false;
					}
					//始値が消えた場合の処理
					if( fd.Val.Trim() == "" && mPriceCode[fd.SubIndex,4] != DPLDetails.SPECIAL_SIGN.CLEAR )
					{
						mPriceCode[fd.SubIndex,4] = DPLDetails.SPECIAL_SIGN.NONE;
						return false;
					}
					subindex = fd.SubIndex;
					this.OpenPrice2CallBack(this, new DPLDetails(subindex, fd.Val, Status, mPriceCode[fd.SubIndex,4] ));
					mPriceCode[fd.SubIndex,4] = DPLDetails.SPECIAL_SIGN.NONE;
					break;
				
				case 32:
				case 332:	//終値コード
					// Column 5, taken by 33/333 close.
					if (bUpdateStoreData == false) break;
					//特殊フラグ保存（終値に反映する為）
					mPriceCode[fd.SubIndex,5] = SpecialChk(fd.Val);
					break;

				case 33:
				case 333:    //終値
					if (bUpdateStoreData == false) break;
					if (this.ClosePriceCallBack == null)
					{
						return false;
					}
					//終値が消えた場合の処理
					if( fd.Val.Trim() == "" && mPriceCode[fd.SubIndex,5] != DPLDetails.SPECIAL_SIGN.CLEAR )
					{
						mPriceCode[fd.SubIndex,5] = DPLDetails.SPECIAL_SIGN.NONE;
						return false;
					}
					subindex = fd.SubIndex;
					this.ClosePriceCallBack(this, new DPLDetails(subindex, fd.Val, Status, mPriceCode[fd.SubIndex,5]));
					mPriceCode[fd.SubIndex,5] = DPLDetails.SPECIAL_SIGN.NONE;
					break;

				case 34:
				case 334:	//終値2コード
					// Column 6, taken by 35/335, which goes to ClosePrice2CallBack.
					if (bUpdateStoreData == false) break;
					//特殊フラグ保存（終値2に反映する為）
					mPriceCode[fd.SubIndex,6] = SpecialChk(fd.Val);
					break;

				//クローズ2
				case 35:
				case 335:    //終値2
					if (bUpdateStoreData == false) break;
					if (this.ClosePrice2CallBack == null)
					{
						return false;
					}
					//終値が消えた場合の処理
					if( fd.Val.Trim() == "" && mPriceCode[fd.SubIndex,6] != DPLDetails.SPECIAL_SIGN.CLEAR )
					{
						mPriceCode[fd.SubIndex,6] = DPLDetails.SPECIAL_SIGN.NONE;
						return false;
					}
					subindex = fd.SubIndex;
					this.ClosePrice2CallBack(this, new DPLDetails(subindex, fd.Val, Status, mPriceCode[fd.SubIndex,6]));
					mPriceCode[fd.SubIndex,6] = DPLDetails.SPECIAL_SIGN.NONE;
					break;

				// 212 skips the code table and the staleness check and always sends END_PRICE, so
				// a blank value is dropped here instead of clearing.
				case 212:    //終値
					if (this.ClosePriceCallBack == null)
					{
						return false;
					}
					if (fd.Val.Trim() == "")
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.ClosePriceCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.END_PRICE));
					break;

				case 18:
				case 318:    //売サイン(セリング)
					if (bUpdateStoreData == false) break;
					if (this.SellSignCallBack == null)
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.SellSignCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				// Same callback as 18/318, without the staleness check.
				case 114:    //売サイン(セリング)
					if (this.SellSignCallBack == null)
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.SellSignCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				case 19:
				case 319:    //買サイン(バイング)
					if (bUpdateStoreData == false) break;
					if (this.BuySignCallBack == null)
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.BuySignCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				case 115:    //買サイン(バイング)
					if (this.BuySignCallBack == null)
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.BuySignCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;


				case 21:
				case 321:    //基準値
					if (bUpdateStoreData == false) break;
					if (this.BasePriceCallBack == null)
					{
						return false;
					}
					// A blank base price is never sent.
					if (fd.Val.Trim() == "")
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.BasePriceCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				case 17:
				case 317:    //前日比
					if (bUpdateStoreData == false) break;
					if (this.NetChgCallBack == null)
					{
						return false;
					}
					if (fd.Val.Trim() == "")
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.NetChgCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				// Same callback as 17/317, without the staleness check.
				case 213:    //前日比
					if (this.NetChgCallBack == null)
					{
						return false;
					}
					if (fd.Val.Trim() == "")
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.NetChgCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				case 20:
				case 320:	//出来高
					if (bUpdateStoreData == false) break;
					// Only per-sub-index volumes are handled here. A sub-index 0 volume returns
					// true without a callback, and MakeUserData turns it into field 4000.
					if ((subindex = fd.SubIndex) != 0)
					{
						if (this.VolumeCallBack == null)
						{
							return false;
						}
						if (fd.Val.Trim() == "")
						{
							return false;
						}
						this.VolumeCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
						// The volume is sent first; the time follows only when a time has been
						// saved, and a missing time makes the result false even though the volume
						// went out.
						if (this.VolumeTimeCallBack == null || mVolumeDataTime == "")
						{
							return false;
						}
						this.VolumeTimeCallBack(this, new DPLDetails(subindex, mVolumeDataTime, Status, DPLDetails.SPECIAL_SIGN.NONE));
					}
					break;

				case 214:
				case 413:	//出来高
					// Same as 20/320, but outside the checked ranges, so never skipped as stale.
					if ((subindex = fd.SubIndex) != 0)
					{
						if (this.VolumeCallBack == null)
						{
							return false;
						}
						if (fd.Val.Trim() == "")
						{
							return false;
						}
						this.VolumeCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
						if (this.VolumeTimeCallBack == null || mVolumeDataTime == "")
						{
							return false;
						}
						this.VolumeTimeCallBack(this, new DPLDetails(subindex, mVolumeDataTime, Status, DPLDetails.SPECIAL_SIGN.NONE));
					}
					break;

				case 414:	//付け合せ出来高
					// A non-zero sub-index goes to TorikumiCallBack and zero to
					// TorikumiTotalCallBack; both then share the MatchVolumeTimeCallBack step.
					if ((subindex = fd.SubIndex) != 0)
					{
						if (this.TorikumiCallBack == null)
						{
							return false;
						}
						if (fd.Val.Trim() == "")
						{
							return false;
						}
						subindex = fd.SubIndex;
						this.TorikumiCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					}
					else
					{
						if (this.TorikumiTotalCallBack == null)
						{
							return false;
						}
						if (fd.Val.Trim() == "")
						{
							return false;
						}
						subindex = fd.SubIndex;
						this.TorikumiTotalCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));

					}

					if (this.MatchVolumeTimeCallBack == null || mVolumeDataTime == "")
					{
						return false;
					}
					this.MatchVolumeTimeCallBack(this, new DPLDetails(subindex, mVolumeDataTime, Status, DPLDetails.SPECIAL_SIGN.NONE));

					break;

			    // Synthetic total built by MakeUserData from the sub-index 0 volume.
			    case 4000:
		    		if (this.VolumeTotalCallBack == null)
			    	{
				    	return false;
				    }
					
					//気配データ，出来高総合の日付が一致する場合に総合出来高をセット
					if (mNormalDataDate != mVolumeDataDate)
					{
						return false;
					}
						
				    if (fd.Val.Trim() == "")
					{
						return false;
					}
					subindex = fd.SubIndex;

					this.VolumeTotalCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));

					if (this.VolumeTimeCallBack == null || mVolumeDataTime == "")
					{
						return false;
					}
					this.VolumeTimeCallBack(this, new DPLDetails(subindex, mVolumeDataTime, Status, DPLDetails.SPECIAL_SIGN.NONE));
					
                    break;

 				// Synthetic sum of per-sub-index volumes built by MakeUserData when no sub-index 0
 				// volume was taken.
 				case 5000:
					if (this.SelfVolumeTotalCallBack == null)
					{
						return false;
					}
					subindex = fd.SubIndex;
					if (fd.Val.Trim() == "")
					{
						return false;
					}
					this.SelfVolumeTotalCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;


				// 901–905 are each passed straight to their own WalkPrice callback, blanks
				// included.
				case 901:
					if (this.WalkPrice1CallBack == null)
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.WalkPrice1CallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				case 902:
					if (this.WalkPrice2CallBack == null)
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.WalkPrice2CallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				case 903:
					if (this.WalkPrice3CallBack == null)
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.WalkPrice3CallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				case 904:
					if (this.WalkPrice4CallBack == null)
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.WalkPrice4CallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

				case 905:
					if (this.WalkPrice5CallBack == null)
					{
						return false;
					}
					subindex = fd.SubIndex;
					this.WalkPrice5CallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;
        		
                case 22:
                    if (bUpdateStoreData == false) break;
                    if (this.FDateCallBack  == null)
                    {
                        return false;
                    }
                    // subindex is still 0 here, because 22 is not in the status-clear list, so
                    // FDateCallBack always gets sub-index 0.
                    this.FDateCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
                    break;

				case 1112:	//気配停止コード
					if (this.CCBKStatusCodeCallBack == null)
					{
						return false;
					}
					// Only the sub-index 0 status is tracked.
					if (fd.SubIndex != 0)
					{
						return false;
					}
					// A SILENCE update carrying CB does not bring the halt back once the state is
					// ZZ or another non-empty code. The test uses the untrimmed value, so "CB " is
					// not refused.
					if (Status == DPLDetails.STATUS.SILENCE
						&& mCCBKStatusCode != CCBKStatusCode.CB
						&& mCCBKStatusCode != CCBKStatusCode.NONE
						&& fd.Val == CCBKStatusCode.CB)
					{
						return false;
					}
					// Stored trimmed, so the CB comparison at the top of CallBack matches padded
					// values.
					mCCBKStatusCode = fd.Val.Trim();
					subindex = fd.SubIndex;
					this.CCBKStatusCodeCallBack(this, new DPLDetails(subindex, fd.Val, Status, DPLDetails.SPECIAL_SIGN.NONE));
					break;

			}
			return true;
		}


		/// <summary>
		/// The first letter found in this fixed order wins, no matter where it sits in the string.
		/// Example: "H*" gives END_PRICE, and "LH" gives STOP_H. A blank value gives NONE, and a
		/// null value throws NullReferenceException.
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
			else if( Val.IndexOf("X") > -1 )
				return DPLDetails.SPECIAL_SIGN.DUMMY;
			else if( Val.IndexOf("A") > -1 )
				return DPLDetails.SPECIAL_SIGN.SIGN_A;
			else if( Val.IndexOf("B") > -1 )
				return DPLDetails.SPECIAL_SIGN.SIGN_B;
			else if( Val.IndexOf("D") > -1 )
				return DPLDetails.SPECIAL_SIGN.SIGN_D;
			else if( Val.IndexOf("E") > -1 )
				return DPLDetails.SPECIAL_SIGN.SIGN_E;
			else if( Val.IndexOf("F") > -1 )
				return DPLDetails.SPECIAL_SIGN.SIGN_F;
			else if( Val.IndexOf("G") > -1 )
				return DPLDetails.SPECIAL_SIGN.SIGN_G;
			else
				return DPLDetails.SPECIAL_SIGN.NONE;
		}


		/// <summary>
		/// Two passes over PLData. The first collects volumes and sends field 4000 or 5000 through
		/// UpdateData. The second pairs each code field that has a ColorTimer with its price field
		/// and sends both through CallData. Any exception ends the method with a warning message.
		/// </summary>
		protected override void MakeUserData(DPLData Data)
		{
			try
			{
				int Count = this.PLData.Size;
				double vol = 0;
				double Total = 0;
				bool args_voltotal = false;
				bool args_total = false;
				bool IsOccurChange = false;
				// Without a volume date there is nothing to compare against, so neither pass runs.
				if (mVolumeDataDate == "" || mVolumeDataDate == null)
				{
					return;
				}

				ArrayList alVolData = new ArrayList();
				

				for (int iPlData = 0; iPlData < Count; iPlData++)
				{
					if ( this.PLData[iPlData].Val != null )
					{
						if (this.PLData[iPlData].SubIndex == 0)
						{
							DPLData.FieldData fd = this.PLData[iPlData];
							switch (fd.Fid)
							{
								case 20:
								case 214:
								case 320:
								case 413:
									if (this.PLData[iPlData].Val.Trim() != "")
									{
										// mVolumeDataDate must hold at least 8 characters;
										// otherwise Substring throws and the outer catch shows the
										// warning.
										string Str = mVolumeDataDate.Substring(0, 4) + "/" +
										mVolumeDataDate.Substring(4, 2) + "/" +
										mVolumeDataDate.Substring(6, 2);
										DateTime VolDate = DateTime.MinValue;
										DateTime GDate = DateTime.MinValue;
										VolDate = Convert.ToDateTime(Str);

										GDate = this.GetDate( Data );
		
										// GetDate returns DateTime.MinValue when Data has no
										// usable date field, and then every volume date passes.
										// When several sub-index 0 volumes pass, the last one in
										// PLData wins.
										if (VolDate >= GDate)
										{
											vol = Convert.ToDouble(this.PLData[iPlData].Val);
											args_voltotal = true;
											args_total = true;
										}
									}
									break;
							}
						}
						else
						{
							// IsOccurChange carries over from one entry to the next. A date field
							// sets it, a time field refines it and a volume field uses it. This
							// relies on PLData ordering each sub-index as date, time, volume.
							DPLData.FieldData fd = this.PLData[iPlData];
							switch (fd.Fid)
							{
								case 5:
								case 305:
								case 405:
									if (this.PLData[iPlData].Val != null)
									{
										if( this.PLData[iPlData].Val.Trim() != "")
										{
											//最新の日付のみ
											if (Convert.ToInt32(this.mVolumesDateTime[this.PLData[iPlData].SubIndex, 0])
												< Convert.ToInt32(this.PLData[iPlData].Val.Trim())
												|| this.mVolumesDateTime[this.PLData[iPlData].SubIndex, 0].Trim() == "")
											{
												this.mVolumesDateTime[this.PLData[iPlData].SubIndex, 0] = this.PLData[iPlData].Val.Trim();
												IsOccurChange = true;
											}
											else
											{
												IsOccurChange = false;
											}
										}
										else
										{
											IsOccurChange = true;
										}
									}
									break;
								case 6:
								case 106:
								case 206:
								case 306:
								case 406:
									if (this.PLData[iPlData].Val != null)
									{
										//最新の時刻のみ
										if( this.PLData[iPlData].Val.Trim() != "")
										{
											// The first time seen for a sub-index is always
											// accepted.
											if( this.mVolumesDateTime[this.PLData[iPlData].SubIndex, 1] == null )
											{
												this.mVolumesDateTime[this.PLData[iPlData].SubIndex, 1] = this.PLData[iPlData].Val.Trim();
												IsOccurChange = true;
											}
											else
											{
												// A new date or an empty stored time accepts the
												// time as it stands. Otherwise a time equal to or
												// later than the stored one is accepted, and an
												// earlier one marks no change.
												if ( IsOccurChange == true || this.mVolumesDateTime[this.PLData[iPlData].SubIndex, 1].Trim() == "" )
												{
													this.mVolumesDateTime[this.PLData[iPlData].SubIndex, 1] = this.PLData[iPlData].Val.Trim();
													IsOccurChange = true;
												}
												else if ( Convert.ToInt32(this.mVolumesDateTime[this.PLData[iPlData].SubIndex, 1])
													<= Convert.ToInt32(this.PLData[iPlData].Val.Trim()) )
												{
													this.mVolumesDateTime[this.PLData[iPlData].SubIndex, 1] = this.PLData[iPlData].Val.Trim();
													IsOccurChange = true;
												}
												else
												{
													IsOccurChange = false;
												}
											}
										}
										else
										{
											IsOccurChange = true;
										}
									}
									break;
								case 20:
								case 214:
								case 320:
								case 413:
									if (this.PLData[iPlData].Val != null)
									{
										if (this.PLData[iPlData].Val.Trim() != "")
										{
											bool found = false;

											foreach ( VolData vd in alVolData )
											{
												// An existing entry is updated only when
												// IsOccurChange is true. A new sub-index is added
												// with its value whatever the flag says. Either way
												// the sub-index counts toward the total.
												if ( vd.ContractMonth == this.PLData[iPlData].SubIndex )
												{
													if ( IsOccurChange == true )
														vd.vol = Convert.ToDouble( this.PLData[iPlData].Val.Trim() );
													found = true;
													IsOccurChange = false;
													break;
												}
											}

											if (found == false)
											{
												alVolData.Add( new VolData( this.PLData[iPlData].SubIndex,
												                            Convert.ToDouble( this.PLData[iPlData].Val.Trim() ) ) );
											}

											args_total = true;
										}
									}
									break;
							}
						}
					}
				}

				// データ加算
				if (args_total || args_voltotal)
				{
					// The batch holds a Fid -1 entry with value "-1", then one total. If both
					// flags are set, the sub-index 0 volume (4000) wins. Example: no sub-index 0
					// volume, entries 120 and 80 give Fid 5000 with "200".
					DPLData array = new DPLData();
					array.RefreshFlg = Data.RefreshFlg;

					DPLData.FieldData addFD;
					addFD.SubIndex = 0;
					addFD.Fid = -1;
					addFD.Val = Convert.ToString(-1);
					addFD.ColorTimer = 0;

					array[array.Size] = addFD;

					addFD.SubIndex = 0;

					if (args_voltotal)
					{
						
						addFD.Fid = 4000;
						addFD.Val = Convert.ToString(vol);
					}
					else
					{
						addFD.Fid = 5000;
						try
						{
							foreach (VolData vd in alVolData)
							{
								Total += vd.vol;
							}
						}
						catch ( FormatException e )
						{
							MessageBox.Show( e.ToString() );
						}
						addFD.Val = Convert.ToString(Total);

					}
					addFD.ColorTimer = 0;

					array[array.Size] = addFD;

					UpdateData(array);
				}

				// Second pass over the buffer, which may have changed after UpdateData.
				int count = PLData.Size;
				bool calledCallData = false;
				ArrayList arr = new ArrayList();
				for (int i = 0; i < count; i++)
				{
					DPLData.FieldData fd = PLData[i];
					switch(fd.Fid)
					{
						case 15:
						case 24:
						case 26:
						case 28:
						case 30:
						case 32:
						case 34:
						case 315:
						case 324:
						case 326:
						case 328:
						case 330:
						case 332:
						case 334:
							// Example: 15 with ColorTimer 3 and 16 with ColorTimer 0 on the same
							// sub-index. Both are copied with ReverseTimer, 16 is overwritten in
							// PLData, and both go out in one CallData call. If 16 already has a
							// timer, nothing is sent for that pair.
							if(this.PLData[i].ColorTimer != 0)
							{
								for(int j=0; j<count; j++)
								{
									if(this.PLData[j].SubIndex == this.PLData[i].SubIndex && this.PLData[j].Fid == this.PLData[i].Fid+1)
									{
										if(this.PLData[j].ColorTimer != 0)
										{
											break;
										}
										else
										{
											DPLData.FieldData copyFD;
											copyFD.ColorTimer = ReverseTimer;
											copyFD.Fid = this.PLData[i].Fid;
											copyFD.Val = this.PLData[i].Val;
											copyFD.SubIndex = this.PLData[i].SubIndex;
											arr.Add(copyFD);

											copyFD = new DPLData.FieldData();
											copyFD.ColorTimer = ReverseTimer;
											copyFD.Fid = this.PLData[j].Fid;
											copyFD.Val = this.PLData[j].Val;
											copyFD.SubIndex = this.PLData[j].SubIndex;
											this.PLData[j] = copyFD;
											arr.Add(copyFD);

											calledCallData = true;

											break;
										}
									}
								}
							}
							break;
					}
				}
				if(calledCallData)
					this.CallData(arr);

			}
			catch (System.Exception ex)
			{
				// Every error in either pass ends up here, and the rest of the method is skipped.
				DSystemStatus.Instance.ShowMessage(
					"出来高合計算出エラー：" + ex.ToString(),
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning
				);
			}
		}

		/// <summary>
		/// Returns the date of the first field in data whose Fid is 5, 105, 205, 305, 505 or 605. A
		/// short or unparsable value ends the search and returns DateTime.MinValue, as does having
		/// no such field.
		/// </summary>
		protected override DateTime GetDate( DPLData data )
		{
			DateTime dt = DateTime.MinValue;

			try
			{
				foreach ( DPLData.FieldData fd in data.FieldDataArray )
				{
					switch ( fd.Fid )
					{
						case 5:
						case 105:
						case 205:
						case 305:
						case 505:
						case 605:
							string comp2date = fd.Val.Substring(0, 4) + "/"
								+ fd.Val.Substring(4, 2) + "/"
								+ fd.Val.Substring(6, 2);
							dt = Convert.ToDateTime(comp2date);
							return dt;
					}
				}
			}
			catch ( FormatException )
			{
			}
			catch ( ArgumentOutOfRangeException )
			{
			}
			return dt;
		}

		/// <summary>
		/// Same as GetDate but reads only field 22, with DateTime.MinValue on absence or failure.
		/// </summary>
		protected override DateTime GetFDate(DPLData data)
		{
			DateTime dt = DateTime.MinValue;

			try
			{
				foreach (DPLData.FieldData fd in data.FieldDataArray)
				{
					switch (fd.Fid)
					{
						case 22:
							string comp2date = fd.Val.Substring(0, 4) + "/"
								+ fd.Val.Substring(4, 2) + "/"
								+ fd.Val.Substring(6, 2);
							dt = Convert.ToDateTime(comp2date);
							return dt;
					}
				}
			}
			catch (FormatException)
			{
			}
			catch (ArgumentOutOfRangeException)
			{
			}
			return dt;
		}

		protected override void BeginDayChanged()
		{
			// mVolumeDataTime becomes null rather than "". mNormalDataDate, mPriceCode and
			// mVolumesDateTime are not reset here.
			this.mVolumeDataTime = null;
			this.mContractDataTime.Clear();
			this.mRegstDataTime.Clear();
			mCCBKStatusCode = CCBKStatusCode.NONE;
		}

		//その限月の更新が必要かどうか
		private bool JudgeStoreData(int iSubIndex)
		{
			// 限月でない場合は常に更新
			if( 0 >= iSubIndex )
			{
				return true;
			}
			
			// An absent or blank entry is filled with the placeholder "19000101000000", which
			// always compares as older.
			string strSpace = "19000101";
			string strDate = "000000"; 
			string strCheckFormat = "yyyyMMddHHmmss";

			if( null == this.mRegstDataTime[iSubIndex.ToString()] || "" == (string)this.mRegstDataTime[iSubIndex.ToString()] )
			{
				this.mRegstDataTime[iSubIndex.ToString()] = strSpace + strDate;
			}

			DateTime dtBefDateTime;
			DateTime nowDate;

			string strRegstDataTime = (string)mRegstDataTime[iSubIndex.ToString()];

			if( null == this.mContractDataTime[iSubIndex.ToString()] )
			{
				this.mContractDataTime[iSubIndex.ToString()] = strSpace + strDate;
			}
			
			string strContractDataTime = (string)mContractDataTime[iSubIndex.ToString()];

			// Accepts unless the last stored time is more than one second after the current one.
			// Example: stored …093005, current …093003, current + 1 s = …093004 < …093005 gives
			// false. Current …093004 gives …093005, not greater, so true, and …093004 is stored.
			try
			{
				// 今回の時刻 + 1秒
				dtBefDateTime = DateTime.ParseExact( strRegstDataTime, strCheckFormat,null );
				dtBefDateTime = dtBefDateTime.AddSeconds(1);

				// 前回格納した時刻
				nowDate = DateTime.ParseExact( strContractDataTime, strCheckFormat, null );
			}
			catch (FormatException)
			{
				// An unparsable timestamp always counts as fresh, and the stored time is left
				// unchanged.
				return true;
			}

			if(nowDate > dtBefDateTime)
			{
				System.Diagnostics.Debug.WriteLine( "IsError - Old Time:<pre>" + strContractDataTime + "|<now>" + strRegstDataTime );
				dtBefDateTime.AddSeconds(1);
				return false;
			}

			// Only accepted timestamps become the new reference.
			mContractDataTime[iSubIndex.ToString()] = strRegstDataTime;
			return true;
		}

		/// <summary>
		/// Looks up keys "0" to Count-1, which only cover the stored sub-indices when they run from
		/// 0. For example, entries "1" and "2" give lookups of "0" and "1". Missing or blank
		/// entries count as the placeholder, and comparison errors are swallowed. Returns false
		/// when no real timestamp was found or the newest one is after ccbkdate, and true
		/// otherwise, including when conversion throws.
		/// </summary>
		private bool JudgeCCBKDataDate(string ccbkdate)
		{
			string strSpace = "19000101";
			string strDate = "000000";
			string sFileDate = "";
			for(int i=0;i<this.mContractDataTime.Count;i++)
			{
				string sDataDate = "";
				if ( null == this.mContractDataTime[i.ToString()] || "" == (string)this.mContractDataTime[ i.ToString() ] )
				{
					sDataDate = strSpace + strDate;
				}
				else
				{
					sDataDate = (string) mContractDataTime[ i.ToString() ];
				}
				if(sFileDate == "")
				{
					sFileDate = sDataDate;
				}
				else
				{
					try
					{
						if(DFormatDateTime.ToDateTime(sFileDate)
						< DFormatDateTime.ToDateTime(sDataDate))
						{
							sFileDate = sDataDate;
						}
					}catch
					{	
					}
				}
			}
			
			try
			{
				if(sFileDate == strSpace+strDate || sFileDate == "")
					return false;
				//時刻比較
				if(DFormatDateTime.ToDateTime(sFileDate)
					> DFormatDateTime.ToDateTime(ccbkdate))
					return false;
			}
			catch
			{
				return true;
			}
	
			return true;
		}

		//日付チェック
		protected bool IsDate( string Date )
		{
			// True only for an 8-character value that DateTime.Parse accepts once reshaped as
			// "yyyy/MM/dd". A value with month 13, or a shorter value, gives false. A null
			// argument throws NullReferenceException at the Length check.
			bool bIsDate = true;
			if( 8 == Date.Length )
			{
				DateTime allDate;
				Date = Date.Substring(0, 4) + "/" + Date.Substring(4, 2) + "/" + Date.Substring(6, 2);
				try
				{
					allDate = DateTime.Parse( Date );
				}
				catch
				{
					bIsDate = false;
				}
			}
			else
			{
				bIsDate = false;
			}
			
			return bIsDate;
		}
	}

}
