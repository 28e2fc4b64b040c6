/*
 * Decodes the binary reply to the before-login maintenance check into a DPfMCLoginBFData. After
 * skipping two leading bytes, it reads five sections in a fixed order: menus, URLs, IPs, error
 * messages and consumption tax, each headed by a 16-bit record count. A positive count is followed
 * by the section's renewal time and then that many records. A zero or negative count means nothing
 * more is read for that section, and its RenewFlag is not set. Every read goes through the one Pos
 * offset passed by ref, so the section and field order must match the sender's layout exactly.
 */
using System;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfMCLoginBFCreator の概要の説明です。
	/// </summary>
	public class DPfMCLoginBFCreator : DCreator
	{
		public override DData CreateData(DConstRealType.REALTYPE Type,byte[]RecvBuffer, int Size)
		{
			DPfMCLoginBFData menteCheckLoginBFData = new DPfMCLoginBFData();

			int Pos = 0;
			int I = 0;
			short ReturnCnt = 0;

			//451:画面メニュー・サブメニュー－メントナンスマスタ情報
			Pos += 2;
			ReturnCnt = ToInt16(RecvBuffer,ref Pos);
			// Example: a count of 2 reads one renewal time, then two menu records of ten fields
			// each, eight strings and two shorts in the order below.
			if (ReturnCnt > 0)
			{
				menteCheckLoginBFData.FormMenuSubMenuM.RenewFlag = true;
				menteCheckLoginBFData.FormMenuSubMenuM.RenewTime = ToDateTime(RecvBuffer,ref Pos);
				for (I = 0; I < ReturnCnt; ++I)
				{
					DPfMCLoginBFData.DFormMenuSubMenuM.Detail detail;
					detail.MainMenuID = ToString(RecvBuffer,ref Pos);
					detail.MenuID = ToString(RecvBuffer,ref Pos);
					detail.MenuName = ToString(RecvBuffer,ref Pos);
					detail.MenuType = ToString(RecvBuffer,ref Pos);
					detail.DispType = ToString(RecvBuffer,ref Pos);
					detail.DispOrder = ToInt16(RecvBuffer,ref Pos);
					detail.HierarchyNum = ToInt16(RecvBuffer,ref Pos);
					detail.ParentID = ToString(RecvBuffer,ref Pos);
					detail.GenreSearchCode = ToString(RecvBuffer,ref Pos);
					detail.SearchCode = ToString(RecvBuffer,ref Pos);
					menteCheckLoginBFData.FormMenuSubMenuM.Add(detail);
				}
			}

			//452:URLマスタ情報
			ReturnCnt = ToInt16(RecvBuffer,ref Pos);
			// Each later count is read straight after the previous section ends, whether or not
			// that section had records.
			if (ReturnCnt > 0)
			{
				menteCheckLoginBFData.UrlM.RenewFlag = true;
				menteCheckLoginBFData.UrlM.RenewTime = ToDateTime(RecvBuffer,ref Pos);
				for (I = 0; I < ReturnCnt; ++I)
				{
					DPfMCLoginBFData.DUrlM.Detail detail;
					detail.UrlCode = ToString(RecvBuffer,ref Pos);
					detail.Url = ToString(RecvBuffer,ref Pos);
					detail.DeleteTime = ToDateTime(RecvBuffer,ref Pos);
					menteCheckLoginBFData.UrlM.Add(detail);
				}
			}

			//453:IPマスタ情報
			ReturnCnt = ToInt16(RecvBuffer,ref Pos);
			if (ReturnCnt > 0)
			{
				menteCheckLoginBFData.IPM.RenewFlag = true;
				menteCheckLoginBFData.IPM.RenewTime = ToDateTime(RecvBuffer,ref Pos);
				for (I = 0; I < ReturnCnt; ++I)
				{
					DPfMCLoginBFData.DIPM.Detail detail;
					detail.IPAdress = ToString(RecvBuffer,ref Pos);
					detail.ServerType = ToString(RecvBuffer,ref Pos);
					detail.DeleteTime = ToDateTime(RecvBuffer,ref Pos);
					detail.IPDispName = ToString(RecvBuffer,ref Pos);
					menteCheckLoginBFData.IPM.Add(detail);
				}
			}

			//455:ERROR_M 取得
			ReturnCnt = ToInt16(RecvBuffer,ref Pos);
			if (ReturnCnt > 0)
			{
				menteCheckLoginBFData.ErrorM.RenewFlag = true;
				menteCheckLoginBFData.ErrorM.RenewTime = ToDateTime(RecvBuffer,ref Pos);
				for (I = 0; I < ReturnCnt; ++I)
				{
					DPfMCLoginBFData.DErrorM.Detail detail;
					detail.MessageID = ToString(RecvBuffer,ref Pos);
					detail.UseClass = ToString(RecvBuffer,ref Pos);
					detail.Message = ToString(RecvBuffer,ref Pos);
					detail.DeleteTime = ToDateTime(RecvBuffer,ref Pos);
					menteCheckLoginBFData.ErrorM.Add(detail);
				}
			}

			//456:CONSUMPTION_TAX_M 取得
			ReturnCnt = ToInt16(RecvBuffer,ref Pos);
			if (ReturnCnt > 0)
			{
				menteCheckLoginBFData.ConsumptionTaxM.RenewFlag = true;
				menteCheckLoginBFData.ConsumptionTaxM.RenewTime = ToDateTime(RecvBuffer,ref Pos);
				for (I = 0; I < ReturnCnt; ++I)
				{
					DPfMCLoginBFData.DConsumptionTaxM.Detail detolid;
					detolid.ApplyDate = ToString(RecvBuffer,ref Pos);
					// The tax rate is read as a double, while the apply date stays a string.
					detolid.ConsumptionTax = ToDouble(RecvBuffer,ref Pos);
					detolid.DeleteTime = ToDateTime(RecvBuffer,ref Pos);
					menteCheckLoginBFData.ConsumptionTaxM.Add(detolid);
				}
			}
			// The same object is returned whether or not any section had records; callers tell the
			// cases apart by each group's RenewFlag.
			return menteCheckLoginBFData;
		}
	}
}
