/*
 * Turns price-list fields into per-slot display callbacks and adds a total volume. CallBack picks
 * the callback by SubIndex and Fid: with SubIndex 0, Fids 6 to 89 form seven blocks of twelve, one
 * block per slot, and the offset inside a block picks the value; with SubIndex -1, Fid 1 is the
 * total volume. MakeUserData sums the slot volumes held in PLData and feeds the total back through
 * UpdateData. SpecialChk tags price values with a stop or end-price mark, and GetDate reads the
 * date from field 3.
 */
namespace Dorriren.Elrevan
{
	using System;
	using Dorriren.Core;

	/// <summary>Ｆザラバ用銘柄モデルクラス</summary>
	public class DJPLZarabaFModel : DPLZarabaModel
	{
		public DJPLZarabaFModel(DRequestContext req)
			:base(req){}

		/// <summary>コールバック制御マクロ（オーバーライド用）</summary>
		protected override bool CallBack(DPLData.FieldData fd, DPLModel.DPLDetails.STATUS Status)
		{
			// Returns false only when the callback needed for the field is null; fields matching
			// no case, and any SubIndex other than 0 and -1, return true without a call.
			int subIndex = 0;
		
			switch(fd.SubIndex)
			{
				case 0:	// 限月指定なし
					switch(fd.Fid)
					{
						// Date and time are not per slot and are reported with slot 0.
						case 3:
							if (this.DateCallBack == null)
							{
								return false;
							}
							this.DateCallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
							break;
						case 4:
							if (this.TimeCallBack == null)
							{
								return false;
							}
							this.TimeCallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
							break;
						case 6:
						case 18:
						case 30:
						case 42:
						case 54:
						case 66:
						case 78:
							if (this.ContractMonthCallBack == null)
							{
								return false;
							}
							// The slot is the block number; e.g. Fid 42 gives (42 - 6) / 12 = 3.
							subIndex = (fd.Fid - 6)/12;
							this.ContractMonthCallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
							break;
						case 8:
						case 20:
						case 32:
						case 44:
						case 56:
						case 68:
						case 80:
							if (this.HighPriceCallBack == null)
							{
								return false;
							}
							// Open, high, low and close prices carry a sign from SpecialChk, while
							// other fields are sent with NONE; e.g. Fid 44 gives slot (44 - 8) /
							// 12 = 3.
							subIndex = (fd.Fid - 8)/12;
							this.HighPriceCallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, SpecialChk(fd.Val)));
							break;
						case 9:
						case 21:
						case 33:
						case 45:
						case 57:
						case 69:
						case 81:
							if (this.LowPriceCallBack == null)
							{
								return false;
							}
							subIndex = (fd.Fid - 9)/12;
							this.LowPriceCallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, SpecialChk(fd.Val)));
							break;
						case 7:
						case 19:
						case 31:
						case 43:
						case 55:
						case 67:
						case 79:
							if (this.OpenPriceCallBack == null)
							{
								return false;
							}
							subIndex = (fd.Fid - 7)/12;
							this.OpenPriceCallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, SpecialChk(fd.Val)));
							break;
						case 10:
						case 22:
						case 34:
						case 46:
						case 58:
						case 70:
						case 82:
							if (this.ClosePriceCallBack == null)
							{
								return false;
							}
							subIndex = (fd.Fid - 10)/12;
							this.ClosePriceCallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, SpecialChk(fd.Val)));
							break;
						case 12:
						case 24:
						case 36:
						case 48:
						case 60:
						case 72:
						case 84:
							if (this.SellSignCallBack == null)
							{
								return false;
							}
							subIndex = (fd.Fid - 12)/12;
							this.SellSignCallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
							break;
						case 13:
						case 25:
						case 37:
						case 49:
						case 61:
						case 73:
						case 85:
							if (this.BuySignCallBack == null)
							{
								return false;
							}
							subIndex = (fd.Fid - 13)/12;
							this.BuySignCallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
							break;
						case 14:
						case 26:
						case 38:
						case 50:
						case 62:
						case 74:
						case 86:
							if (this.BasePriceCallBack == null)
							{
								return false;
							}
							subIndex = (fd.Fid - 14)/12;
							this.BasePriceCallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
							break;
						case 15:
						case 27:
						case 39:
						case 51:
						case 63:
						case 75:
						case 87:
							if (this.WalkPrice1CallBack == null)
							{
								return false;
							}
							subIndex = (fd.Fid - 15)/12;
							this.WalkPrice1CallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
							break;
						case 16:
						case 28:
						case 40:
						case 52:
						case 64:
						case 76:
						case 88:
							if (this.WalkPrice2CallBack == null)
							{
								return false;
							}
							subIndex = (fd.Fid - 16)/12;
							this.WalkPrice2CallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
							break;
						// Negative Fids -10 to -23 take two per slot downward, even ones for
						// WalkPrice3 and odd ones for WalkPrice4; e.g. -14 gives |(-14 + 10) / 2|
						// = 2 and -23 gives |(-23 + 11) / 2| = 6.
						case -10:
						case -12:
						case -14:
						case -16:
						case -18:
						case -20:
						case -22:
							if (this.WalkPrice3CallBack == null)
							{
								return false;
							}
							subIndex = Math.Abs((fd.Fid+10)/2);
							this.WalkPrice3CallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
							break;
						case -11:
						case -13:
						case -15:
						case -17:
						case -19:
						case -21:
						case -23:
							if (this.WalkPrice4CallBack == null)
							{
								return false;
							}
							subIndex = Math.Abs((fd.Fid+11)/2);
							this.WalkPrice4CallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
							break;
						case 11:
						case 23:
						case 35:
						case 47:
						case 59:
						case 71:
						case 83:
							if (this.NetChgCallBack == null)
							{
								return false;
							}
							subIndex = (fd.Fid - 11)/12;
							this.NetChgCallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
							break;
						case 17:
						case 29:
						case 41:
						case 53:
						case 65:
						case 77:
						case 89:
							if (this.VolumeCallBack == null)
							{
								return false;
							}
							subIndex = (fd.Fid - 17)/12;
							this.VolumeCallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
							break;
					}
					break;
				case -1:	// 合計
					switch(fd.Fid)
					{
						// The total volume is reported with slot 0.
						case 1:
							if (this.VolumeTotalCallBack == null)
							{
								return false;
							}
							this.VolumeTotalCallBack(this,new DPLModel.DPLDetails(subIndex,fd.Val,Status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE));
							break;
					}
					break;
				default:
					break;
			}
			return true;
		}

		/// <summary>合計出来高を作る</summary>
		protected override void MakeUserData(DPLData data)
		{
			int Size = this.PLData.Size;
			double vol = 0;
			bool volcheck = false;

			for(int i = 0; i < Size; i++)
			{
				if(this.PLData[i].SubIndex == 0)
				{
					switch(this.PLData[i].Fid)
					{
						case 17:
						case 29:
						case 41:
						case 53:
						case 65:
						case 77:
						case 89:
							if(this.PLData[i].Val != "")
							{
								vol += Convert.ToDouble(this.PLData[i].Val);
								volcheck = true;
							}
							break;
					}
				}
			}
			// When no slot holds a volume, no update is made at all.
			if(volcheck)
			{
				// The built update holds two SubIndex 0 fields, Fid -1 with value -1 and Fid 1
				// with the total, each written at index work.Size, and carries the incoming
				// RefreshFlg.
				DPLData work = new DPLData();
				work.RefreshFlg = data.RefreshFlg;
				DPLData.FieldData wData;
				wData.SubIndex = 0;
				wData.Fid = -1;
				wData.Val = Convert.ToString(-1);
				wData.ColorTimer = 0;
				work[work.Size] = wData;
				wData.SubIndex = 0;
				wData.Fid = 1;
				wData.Val = Convert.ToString(vol);
				wData.ColorTimer = 0;
				work[work.Size] = wData;

				this.UpdateData(work);
			}
		}

		/// <summary>銘柄別気配特殊記号チェックメソッドです</summary>
		protected DPLModel.DPLDetails.SPECIAL_SIGN SpecialChk(string val)
		{
			// A mark counts only after the first character, since IndexOf must return more than 0,
			// and marks are tried in the order H, L, *, so a value holding both H and L gives
			// STOP_H.
			if(val.IndexOf("H") > 0)
			{
				return DPLModel.DPLDetails.SPECIAL_SIGN.STOP_H;
			}
			else if(val.IndexOf("L") > 0)
			{
				return DPLModel.DPLDetails.SPECIAL_SIGN.STOP_L;
			}
			else if(val.IndexOf("*") > 0)
			{
				return DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE;
			}
			else
			{
				return DPLModel.DPLDetails.SPECIAL_SIGN.NONE;
			}
		}

		protected override DateTime GetDate(DPLData data)
		{
			DateTime date = DateTime.MinValue;
			try
			{
				// Only the first field with Fid 3 is used, whatever its SubIndex; without one, or
				// on a FormatException from parsing, the minimum date is returned.
				foreach (Dorriren.Core.DPLData.FieldData item in data.FieldDataArray)
				{
					switch(item.Fid)
					{
						case 3:
							string dt;
							// Field 3 is read as yyyyMMdd; a value shorter than eight characters
							// throws ArgumentOutOfRangeException, which is caught and gives the
							// minimum date.
							dt = item.Val.Substring(0, 4) + "/" + item.Val.Substring(4, 2) + "/" + item.Val.Substring(6, 2);
							date = Convert.ToDateTime(dt);
							return date;
					}
				}
			}
			catch (FormatException)
			{
				return date;
			}
			catch (ArgumentOutOfRangeException)
			{
				return date;
			}

			return date;
		}
	}
}
