/*
 * Handles edits in a colour settings form and keeps its sample previews in step with them. Changes
 * to the blue text box, the line-type list and the line-width list update the shared settings
 * object mSetClr or the form's colour controls. A switch on the window kind w_str then repaints
 * the matching preview. For "souba" and "other", the stored colour for category k_num and item
 * i_num goes to a router, which picks a sample group whose own switch picks the control to colour;
 * "chart" redraws both chart samples instead. The blue box always enables btnApply, the list
 * handlers only when the value differs, and ColorChange pushes mSetClr to every open view that
 * accepts colour changes.
 */
using System;
using System.Drawing;

#region Using Declaration
using System.Drawing.Drawing2D;
using System.Windows.Forms;
#endregion

namespace Dorriren.Profit
{
	public partial class PfSetColorView : Form
	{
		/// <summary>
		/// Normalizes the blue component text when focus leaves, then refreshes the colour and the
		/// preview for the current selection.
		/// </summary>
		private void txtColorB_Leave(object sender, System.EventArgs e)
		{
			int intColorB;
			
			try
			{
				// Convert.ToInt16 throws FormatException on empty or non-numeric text and
				// OverflowException outside -32768..32767; both land in the catch, so "40000"
				// becomes "0" rather than being clamped to 255.
				intColorB = Convert.ToInt16(txtColorB.Text.Trim());
				// Clamp to a colour byte: "300" becomes 255 and "-5" becomes 0.
				if (intColorB > 255) intColorB = 255;
				if (intColorB < 0) intColorB = 0;
				
				// Writes the parsed number back, so " 07 " is shown as "7".
				txtColorB.Text = Convert.ToString(intColorB);
			}
			catch
			{
				txtColorB.Text = "0";
			}

			// By this point the box always holds a whole number from 0 to 255.
			ChangeTrackBar();
			CreateColor();
			
			// Window kinds other than these three update no preview; the chart samples are redrawn
			// without being handed a colour.
			switch(w_str)
			{
				case "souba":
					// The preview gets the colour stored in mSetClr for the current selection, not
					// the text box value.
					SetColorSouba(mSetClr.GetColorCode(w_str, k_str, i_str), k_num, i_num);
					break;
				
				case "chart":
					SetColorChartSmp();
					SetColorChartPVSmp();
					break;
				
				case "other":
					SetColorOther(mSetClr.GetColorCode(w_str, k_str, i_str), k_num, i_num);
					break;
			}

			// Enabled even when the entered value did not change.
			btnApply.Enabled = true;
		}

		/// <summary>
		/// Line types are stored one-based while the list is zero-based, so list index 0 is stored
		/// as type 1.
		/// </summary>
		private void lstCLineType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The comparison must run before SetLineType; afterwards both sides would match and
			// Apply would never be enabled. This handler never disables Apply.
			if ((lstCLineType.SelectedIndex + 1) != mSetClr.GetLineType(w_str, k_str, i_str)) btnApply.Enabled = true;
			
			mSetClr.SetLineType(w_str, k_str, i_str, lstCLineType.SelectedIndex + 1);
			
			// Same preview refresh as in txtColorB_Leave, so the sample shows the new line type at
			// once.
			switch(w_str)
			{
				case "souba":
					SetColorSouba(mSetClr.GetColorCode(w_str, k_str, i_str), k_num, i_num);
					break;
				
				case "chart":
					SetColorChartSmp();
					SetColorChartPVSmp();
					break;
				
				case "other":
					SetColorOther(mSetClr.GetColorCode(w_str, k_str, i_str), k_num, i_num);
					break;
			}
		}
		/// <summary>
		/// Maps a one-based line type 1..5 to its display name; any other value, including 0, gives
		/// an empty string.
		/// </summary>
		private string GetLineName(int n)
		{
			string l_str;
			l_str = "";
			
			switch (n)
			{
				case 1:
					l_str = "実線";
					break;
				case 2:
					l_str = "破線";
					break;
				case 3:
					l_str = "点線";
					break;
				case 4:
					l_str = "一点鎖線";
					break;
				case 5:
					l_str = "二点鎖線";
					break;
			}
			return l_str;
		}
		
		/// <summary>
		/// Same pattern as the line-type handler: compare first, then store index + 1, so list
		/// index 2 is stored as width 3.
		/// </summary>
		private void lstCLineWidth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
			if ((lstCLineWidth.SelectedIndex + 1) != mSetClr.GetLineWidth(w_str, k_str, i_str)) btnApply.Enabled = true;
			
			mSetClr.SetLineWidth(w_str, k_str, i_str, lstCLineWidth.SelectedIndex + 1);
			
			switch(w_str)
			{
				case "souba":
					SetColorSouba(mSetClr.GetColorCode(w_str, k_str, i_str), k_num, i_num);
					break;
				
				case "chart":
					SetColorChartSmp();
					SetColorChartPVSmp();
					break;
				
				case "other":
					SetColorOther(mSetClr.GetColorCode(w_str, k_str, i_str), k_num, i_num);
					break;
			}
		}

		/// <summary>
		/// Maps a one-based line width 1..5 to its display name, from normal up to the thickest;
		/// any other value gives an empty string.
		/// </summary>
		private string GetLineWidthName(int n)
		{
			string l_str = "";
			
			switch (n)
			{
				case 1:
					l_str = "普通";
					break;
				case 2:
					l_str = "やや太い";
					break;
				case 3:
					l_str = "太い";
					break;
				case 4:
					l_str = "極太";
					break;
				case 5:
					l_str = "超極太";
					break;
			}
			return l_str;
		}
		
		/// <summary>
		/// Broadcasts the current settings to each view in the shared container; views that do not
		/// implement IColorChangeable are skipped.
		/// </summary>
		private void ColorChange()
		{
			Core.DViewContainer views = Core.DViewContainer.Instance;
			
			foreach (Core.DView view in views)
			{
				if (view is Core.IColorChangeable)
				{
					((Core.IColorChangeable)view).ColorChange(mSetClr);
				}
			}
			
		}

		/// <summary>
		/// Translates the selected kind's item index into a logic ID. Indexes 0-4 give 1-5, 5 gives
		/// 126, 6 gives 93, 7-36 give the index minus one (10 gives 9), 37-83 give themselves,
		/// 84-88 give 117-121, 89 gives 123 and 90 gives 122, so ID 36 is never produced. Any other
		/// index returns 0. An empty selection or an item that is not an ItemInfo throws at the
		/// cast or field access.
		/// </summary>
		private int ChangeDrawLogicID()
		{
			int l_LogicID = 0;
			
			switch (((ItemInfo)lstCKindCode.SelectedItem).itemIndex)
			{
				case 0:
					l_LogicID = 1;
					break;
				case 1:
					l_LogicID = 2;
					break;
				case 2:
					l_LogicID = 3;
					break;
				case 3:
					l_LogicID = 4;
					break;
				case 4:
					l_LogicID = 5;
					break;
				case 5:
					l_LogicID = 126;
					break;
				case 6:
					l_LogicID = 93;
					break;
				case 7:
					l_LogicID = 6;
					break;
				case 8:
					l_LogicID = 7;
					break;
				case 9:
					l_LogicID = 8;
					break;
				case 10:
					l_LogicID = 9;
					break;
				case 11:
					l_LogicID = 10;
					break;
				case 12:
					l_LogicID = 11;
					break;
				case 13:
					l_LogicID = 12;
					break;
				case 14:
					l_LogicID = 13;
					break;
				case 15:
					l_LogicID = 14;
					break;
				case 16:
					l_LogicID = 15;
					break;
				case 17:
					l_LogicID = 16;
					break;
				case 18:
					l_LogicID = 17;
					break;
				case 19:
					l_LogicID = 18;
					break;
				case 20:
					l_LogicID = 19;
					break;
				case 21:
					l_LogicID = 20;
					break;
				case 22:
					l_LogicID = 21;
					break;
				case 23:
					l_LogicID = 22;
					break;
				case 24:
					l_LogicID = 23;
					break;
				case 25:
					l_LogicID = 24;
					break;
				case 26:
					l_LogicID = 25;
					break;
				case 27:
					l_LogicID = 26;
					break;
				case 28:
					l_LogicID = 27;
					break;
				case 29:
					l_LogicID = 28;
					break;
				case 30:
					l_LogicID = 29;
					break;
				case 31:
					l_LogicID = 30;
					break;
				case 32:
					l_LogicID = 31;
					break;
				case 33:
					l_LogicID = 32;
					break;
				case 34:
					l_LogicID = 33;
					break;
				case 35:
					l_LogicID = 34;
					break;
				case 36:
					l_LogicID = 35;
					break;
				case 37:
					l_LogicID = 37;
					break;
				case 38:
					l_LogicID = 38;
					break;
				case 39:
					l_LogicID = 39;
					break;
				case 40:
					l_LogicID = 40;
					break;
				case 41:
					l_LogicID = 41;
					break;
				case 42:
					l_LogicID = 42;
					break;
				case 43:
					l_LogicID = 43;
					break;
				case 44:
					l_LogicID = 44;
					break;
				case 45:
					l_LogicID = 45;
					break;
				case 46:
					l_LogicID = 46;
					break;
				case 47:
					l_LogicID = 47;
					break;
				case 48:
					l_LogicID = 48;
					break;
				case 49:
					l_LogicID = 49;
					break;
				case 50:
					l_LogicID = 50;
					break;
				case 51:
					l_LogicID = 51;
					break;
				case 52:
					l_LogicID = 52;
					break;
				case 53:
					l_LogicID = 53;
					break;
				case 54:
					l_LogicID = 54;
					break;
				case 55:
					l_LogicID = 55;
					break;
				case 56:
					l_LogicID = 56;
					break;
				case 57:
					l_LogicID = 57;
					break;
				case 58:
					l_LogicID = 58;
					break;
				case 59:
					l_LogicID = 59;
					break;
				case 60:
					l_LogicID = 60;
					break;
				case 61:
					l_LogicID = 61;
					break;
				case 62:
					l_LogicID = 62;
					break;
				case 63:
					l_LogicID = 63;
					break;
				case 64:
					l_LogicID = 64;
					break;
				case 65:
					l_LogicID = 65;
					break;
				case 66:
					l_LogicID = 66;
					break;
				case 67:
					l_LogicID = 67;
					break;
				case 68:
					l_LogicID = 68;
					break;
				case 69:
					l_LogicID = 69;
					break;
				case 70:
					l_LogicID = 70;
					break;
				case 71:
					l_LogicID = 71;
					break;
				case 72:
					l_LogicID = 72;
					break;
				case 73:
					l_LogicID = 73;
					break;
				case 74:
					l_LogicID = 74;
					break;
				case 75:
					l_LogicID = 75;
					break;

				case 76:
					l_LogicID = 76;
					break;
				case 77:
					l_LogicID = 77;
					break;
				case 78:
					l_LogicID = 78;
					break;
				case 79:
					l_LogicID = 79;
					break;

				case 80:
					l_LogicID = 80;
					break;
				case 81:
					l_LogicID = 81;
					break;
				case 82:
					l_LogicID = 82;
					break;
				case 83:
					l_LogicID = 83;
					break;

				case 84:
					l_LogicID = 117;
					break;	
				case 85:
					l_LogicID = 118;
					break;				
				case 86:
					l_LogicID = 119;
					break;
				case 87:
					l_LogicID = 120;
					break;
				case 88:
					l_LogicID = 121;
					break;


				case 89:
					l_LogicID = 123;
					break;
				case 90:
					l_LogicID = 122;
					break;
			}
			return l_LogicID;
		}
		
		/// <summary>
		/// Packs a colour into an int with blue in the high byte and red in the low byte; alpha is
		/// dropped. For R=255, G=128, B=0 the result is 0*65536 + 128*256 + 255 = 33023 (0x0080FF),
		/// and the largest possible value, 16777215, fits in an int.
		/// </summary>
		private int GetBGR(Color wColor)
		{
			int cBGR = 0;
			cBGR = (wColor.B * 65536) + (wColor.G * 256) + (wColor.R);
			return cBGR;
		}

		/// <summary>
		/// Shows the stored colour for the current selection in pctSelectColor and writes that
		/// colour into mSetClr.
		/// </summary>
		private void SetColorMDB()
		{
			// The parabolic kind takes its colour from GetParabolicColorMDB and stores it under
			// k_str plus "_back", not under k_str itself.
			if (k_str == "parabolic") {
				pctSelectColor.BackColor = GetParabolicColorMDB();
				mSetClr.SetColorCode(w_str, k_str + "_back", i_str, pctSelectColor.BackColor);
			}
			else {
				pctSelectColor.BackColor = mSetClr.GetColorCode(w_str, k_str, i_str);
				mSetClr.SetColorCode(w_str, k_str, i_str, pctSelectColor.BackColor);
			}
		}

		/// <summary>
		/// Routes a colour to one sample group by category: 0 through 5 each pick a group, and any
		/// other category is ignored. Item numbering is per group, so the same p_inum can mean
		/// different elements in different groups.
		/// </summary>
		private void SetColorSouba(System.Drawing.Color p_clr, int p_knum, int p_inum)
		{
			switch(p_knum)
			{
				case 0:		// 板情報
					SetColorItayoseSmp(p_clr, p_inum);
					break;

				case 1:		// 前場情報
					SetColorZarabaSmp(p_clr, p_inum);
					break;

				case 2:		// 現物情報
					SetColorGenbutuSmp(p_clr, p_inum);
					break;

				case 3:		// オプション
					SetColorOptionSmp(p_clr, p_inum);
					break;

				case 4:		// 為替
					SetColorKawaseSmp(p_clr, p_inum);
					break;

				case 5:		// 指数
					SetColorSisuSmp(p_clr, p_inum);
					break;
			}
			
		}
		
		/// <summary>
		/// Items run 0..17; for each shaded label the foreground item is followed by its background
		/// item, so 4 and 5 both target lblItaNormalNega1. Out-of-range items are ignored.
		/// </summary>
		private void SetColorItayoseSmp(System.Drawing.Color p_clr, int p_inum)
		{
			switch(p_inum)
			{
				case 0:		// 窓文字
					lblItaWinMoji1.ForeColor = p_clr;
					break;

				case 1:		// 背景
					pnlItayose.BackColor = p_clr;
					break;

				case 2:		// 枠線
					lblItaWakusen1.ForeColor = p_clr;
					break;

				case 3:		// 標準白文字
					lblItaNormal1.ForeColor = p_clr;
					break;

				case 4:		// 標準白文字（網掛）前景
					lblItaNormalNega1.ForeColor = p_clr;
					break;
										
				case 5:		// 標準白文字（網掛）背景
					lblItaNormalNega1.BackColor = p_clr;
					break;

				case 6:		// 標準赤文字
					lblItaPlus1.ForeColor = p_clr;
					break;

				case 7:		// 標準赤文字（網掛）前景
					lblItaPlusNega1.ForeColor = p_clr;
					break;

				case 8:		// 標準赤文字（網掛）背景
					lblItaPlusNega1.BackColor = p_clr;
					break;

				case 9:		// 標準水文字
					lblItaMinus1.ForeColor = p_clr;
					break;

				case 10:	// 標準水文字（網掛）前景
					lblItaMinusNega1.ForeColor = p_clr;
					break;

				case 11:	// 標準水文字（網掛）背景
					lblItaMinusNega1.BackColor = p_clr;
					break;

				case 12:	// 値幅上限
					lblItaStopHigh1.ForeColor = p_clr;
					break;

				case 13:	// 値幅下限
					lblItaStopLow1.ForeColor = p_clr;
					break;

				case 14:	// 為替白文字
					lblItaKawase1.ForeColor = p_clr;
					break;

				case 15:	// 為替白文字（網掛）前景
					lblItaKawaseNega1.ForeColor = p_clr;
					break;

				case 16:	// 為替白文字（網掛）背景
					lblItaKawaseNega1.BackColor = p_clr;
					break;

				case 17:	// 「.」色
					// Only this group has an item 17, and it colours lblTemp.
					lblTemp.ForeColor = p_clr;
					break;
			}
		}

		/// <summary>
		/// Same item layout as the board group for items 0..16, but with no item 17.
		/// </summary>
		private void SetColorZarabaSmp(System.Drawing.Color p_clr, int p_inum)
		{
			switch(p_inum)
			{
				case 0:		// 窓文字
					lblZarWinMoji1.ForeColor = p_clr;
					break;

				case 1:		// 背景
					pnlZaraba.BackColor = p_clr;
					break;

				case 2:		// 枠線
					lblZarWakusen1.ForeColor = p_clr;
					break;

				case 3:		// 標準白文字
					lblZarNormal1.ForeColor = p_clr;
					break;

				case 4:		// 標準白文字（網掛）前景
					lblZarNormalNega1.ForeColor = p_clr;
					break;
										
				case 5:		// 標準白文字（網掛）背景
					lblZarNormalNega1.BackColor = p_clr;
					break;

				case 6:		// 標準赤文字
					lblZarPlus1.ForeColor = p_clr;
					break;

				case 7:		// 標準赤文字（網掛）前景
					lblZarPlusNega1.ForeColor = p_clr;
					break;

				case 8:		// 標準赤文字（網掛）背景
					lblZarPlusNega1.BackColor = p_clr;
					break;

				case 9:		// 標準水文字
					lblZarMinus1.ForeColor = p_clr;
					break;

				case 10:	// 標準水文字（網掛）前景
					lblZarMinusNega1.ForeColor = p_clr;
					break;

				case 11:	// 標準水文字（網掛）背景
					lblZarMinusNega1.BackColor = p_clr;
					break;

				case 12:	// 値幅上限
					lblZarStopHigh1.ForeColor = p_clr;
					break;

				case 13:	// 値幅下限
					lblZarStopLow1.ForeColor = p_clr;
					break;

				case 14:	// 為替白文字
					lblZarKawase1.ForeColor = p_clr;
					break;

				case 15:	// 為替白文字（網掛）前景
					lblZarKawaseNega1.ForeColor = p_clr;
					break;
										
				case 16:	// 為替白文字（網掛）背景
					lblZarKawaseNega1.BackColor = p_clr;
					break;
			}
		}

		/// <summary>
		/// Same item layout as the Zaraba group, applied to the Gen controls.
		/// </summary>
		private void SetColorGenbutuSmp(System.Drawing.Color p_clr, int p_inum)
		{
			switch(p_inum)
			{
				case 0:		// 窓文字
					lblGenWinMoji1.ForeColor = p_clr;
					break;

				case 1:		// 背景
					pnlGenbutu.BackColor = p_clr;
					break;

				case 2:		// 枠線
					lblGenWakusen1.ForeColor = p_clr;
					break;

				case 3:		// 標準白文字
					lblGenNormal1.ForeColor = p_clr;
					break;

				case 4:		// 標準白文字（網掛）前景
					lblGenNormalNega1.ForeColor = p_clr;
					break;
										
				case 5:		// 標準白文字（網掛）背景
					lblGenNormalNega1.BackColor = p_clr;
					break;

				case 6:		// 標準赤文字
					lblGenPlus1.ForeColor = p_clr;
					break;

				case 7:		// 標準赤文字（網掛）前景
					lblGenPlusNega1.ForeColor = p_clr;
					break;

				case 8:		// 標準赤文字（網掛）背景
					lblGenPlusNega1.BackColor = p_clr;
					break;

				case 9:		// 標準水文字
					lblGenMinus1.ForeColor = p_clr;
					break;

				case 10:	// 標準水文字（網掛）前景
					lblGenMinusNega1.ForeColor = p_clr;
					break;

				case 11:	// 標準水文字（網掛）背景
					lblGenMinusNega1.BackColor = p_clr;
					break;

				case 12:	// 値幅上限
					lblGenStopHigh1.ForeColor = p_clr;
					break;

				case 13:	// 値幅下限
					lblGenStopLow1.ForeColor = p_clr;
					break;

				case 14:	// 為替白文字
					lblGenKawase1.ForeColor = p_clr;
					break;

				case 15:	// 為替白文字（網掛）前景
					lblGenKawaseNega1.ForeColor = p_clr;
					break;

				case 16:	// 為替白文字（網掛）背景
					lblGenKawaseNega1.BackColor = p_clr;
					break;
			}
		}

		/// <summary>
		/// Inserts the "@" item at 14, so the three kawase items sit at 15..17 here instead of
		/// 14..16 as in the other groups.
		/// </summary>
		private void SetColorOptionSmp(System.Drawing.Color p_clr, int p_inum)
		{
			switch(p_inum)
			{
				case 0:		// 窓文字
					lblOptWinMoji1.ForeColor = p_clr;
					break;

				case 1:		// 背景
					pnlOption.BackColor = p_clr;
					break;

				case 2:		// 枠線
					lblOptWakusen1.ForeColor = p_clr;
					break;

				case 3:		// 標準白文字
					lblOptNormal1.ForeColor = p_clr;
					break;

				case 4:		// 標準白文字（網掛）前景
					lblOptNormalNega1.ForeColor = p_clr;
					break;
										
				case 5:		// 標準白文字（網掛）背景
					lblOptNormalNega1.BackColor = p_clr;
					break;

				case 6:		// 標準赤文字
					lblOptPlus1.ForeColor = p_clr;
					break;

				case 7:		// 標準赤文字（網掛）前景
					lblOptPlusNega1.ForeColor = p_clr;
					break;

				case 8:		// 標準赤文字（網掛）背景
					lblOptPlusNega1.BackColor = p_clr;
					break;

				case 9:		// 標準水文字
					lblOptMinus1.ForeColor = p_clr;
					break;

				case 10:	// 標準水文字（網掛）前景
					lblOptMinusNega1.ForeColor = p_clr;
					break;

				case 11:	// 標準水文字（網掛）背景
					lblOptMinusNega1.BackColor = p_clr;
					break;

				case 12:	// 値幅上限
					lblOptStopHigh1.ForeColor = p_clr;
					break;

				case 13:	// 値幅下限
					lblOptStopLow1.ForeColor = p_clr;
					break;

				case 14:	// @
					lblOptAt1.ForeColor = p_clr;
					break;

				case 15:	// 為替白文字
					lblOptKawase1.ForeColor = p_clr;
					break;

				case 16:	// 為替白文字（網掛）前景
					lblOptKawaseNega1.ForeColor = p_clr;
					break;

				case 17:	// 為替白文字（網掛）背景
					lblOptKawaseNega1.BackColor = p_clr;
					break;
			}
		}

		/// <summary>
		/// Only five items: 3 and 4 are the foreground and background of the single shaded label
		/// lblKawaNega1.
		/// </summary>
		private void SetColorKawaseSmp(System.Drawing.Color p_clr, int p_inum)
		{
			switch(p_inum)
			{
				case 0:		// 窓文字
					lblKawaWinMoji1.ForeColor = p_clr;
					break;

				case 1:		// 背景
					pnlKawase.BackColor = p_clr;
					break;

				case 2:		// 枠線
					lblKawaWakusen1.ForeColor = p_clr;
					break;

				case 3:		// 標準白文字（網掛）前景
					lblKawaNega1.ForeColor = p_clr;
					break;
										
				case 4:		// 標準白文字（網掛）背景
					lblKawaNega1.BackColor = p_clr;
					break;
			}
		}

		/// <summary>
		/// Items 0..11 only; this group has no price-limit or kawase items.
		/// </summary>
		private void SetColorSisuSmp(System.Drawing.Color p_clr, int p_inum)
		{
			switch(p_inum)
			{
				case 0:		// 窓文字
					lblSisuWinMoji1.ForeColor = p_clr;
					break;

				case 1:		// 背景
					pnlSisu.BackColor = p_clr;
					break;

				case 2:		// 枠線
					lblSisuWakusen1.ForeColor = p_clr;
					break;

				case 3:		// 標準白文字
					lblSisuNormal1.ForeColor = p_clr;
					break;

				case 4:		// 標準白文字（網掛）前景
					lblSisuNormalNega1.ForeColor = p_clr;
					break;
										
				case 5:		// 標準白文字（網掛）背景
					lblSisuNormalNega1.BackColor = p_clr;
					break;

				case 6:		// 標準赤文字
					lblSisuPlus1.ForeColor = p_clr;
					break;

				case 7:		// 標準赤文字（網掛）前景
					lblSisuPlusNega1.ForeColor = p_clr;
					break;

				case 8:		// 標準赤文字（網掛）背景
					lblSisuPlusNega1.BackColor = p_clr;
					break;

				case 9:		// 標準水文字
					lblSisuMinus1.ForeColor = p_clr;
					break;

				case 10:	// 標準水文字（網掛）前景
					lblSisuMinusNega1.ForeColor = p_clr;
					break;

				case 11:	// 標準水文字（網掛）背景
					lblSisuMinusNega1.BackColor = p_clr;
					break;
			}
		}

		/// <summary>
		/// Categories 0 and 1 share the news sample, so both colour the same controls; 2 and 3
		/// select the snapshot and ticker samples, and other categories are ignored.
		/// </summary>
		private void SetColorOther(System.Drawing.Color p_clr, int p_knum, int p_inum)
		{
			switch(p_knum)
			{
				case 0:		// ニュースヘッドライン
					SetColorNewsSmp(p_clr, p_inum);
					break;

				case 1:		// ニュースヘッドライン既読状態管理
					SetColorNewsSmp(p_clr, p_inum);
					break;

				case 2:		// スナップショット
					SetColorSnapSmp(p_clr, p_inum);
					break;
						
				case 3:		// ティッカー
					SetColorTickerSmp(p_clr, p_inum);
					break;
			}
		}

		/// <summary>
		/// Items 2 and 3 colour the foreground and background of the same label, lblNewsNega1.
		/// </summary>
		private void SetColorNewsSmp(System.Drawing.Color p_clr, int p_inum)
		{
			switch(p_inum)
			{
				case 0:		// 窓文字
					lblNewsWinMoji1.ForeColor = p_clr;
					break;

				case 1:		// 背景
					pnlNews.BackColor = p_clr;
					break;

				case 2:		// 上・下限項目
					lblNewsNega1.ForeColor = p_clr;
					break;
										
				case 3:		// 上・下限値
					lblNewsNega1.BackColor = p_clr;
					break;

				case 4:		// アラートありヘッドライン
					lblNewsNew1.ForeColor = p_clr;
					break;

				case 5:		// アラートなしヘッドライン
					lblNewsKidoku1.ForeColor = p_clr;
					break;
			}
		}

		/// <summary>
		/// There is no border item, so from item 2 onward the numbers are one lower than in the
		/// board group: standard text is 2 here but 3 there.
		/// </summary>
		private void SetColorSnapSmp(System.Drawing.Color p_clr, int p_inum)
		{
			switch(p_inum)
			{
				case 0:		// 窓文字
					lblSnapTitle1.ForeColor = p_clr;
					break;

				case 1:		// 背景
					pnlSnapShot.BackColor = p_clr;
					break;

				case 2:		// 標準白文字
					lblSnapNormal1.ForeColor = p_clr;
					break;

				case 3:		// 標準白文字（網掛）前景
					lblSnapNormalNega1.ForeColor = p_clr;
					break;
										
				case 4:		// 標準白文字（網掛）背景
					lblSnapNormalNega1.BackColor = p_clr;
					break;

				case 5:		// 標準赤文字
					lblSnapPlus1.ForeColor = p_clr;
					break;

				case 6:		// 標準赤文字（網掛）前景
					lblSnapPlusNega1.ForeColor = p_clr;
					break;

				case 7:		// 標準赤文字（網掛）背景
					lblSnapPlusNega1.BackColor = p_clr;
					break;

				case 8:		// 標準水文字
					lblSnapMinus1.ForeColor = p_clr;
					break;

				case 9:		// 標準水文字（網掛）前景
					lblSnapMinusNega1.ForeColor = p_clr;
					break;

				case 10:	// 標準水文字（網掛）背景
					lblSnapMinusNega1.BackColor = p_clr;
					break;
										
				case 11:	// 値幅上限
					lblSnapHigh1.ForeColor = p_clr;
					break;
										
				case 12:	// 値幅下限
					lblSnapLow1.ForeColor = p_clr;
					break;
			}
		}

		/// <summary>
		/// Background is item 0 here, and this group has no window-text item.
		/// </summary>
		private void SetColorTickerSmp(System.Drawing.Color p_clr, int p_inum)
		{
			switch(p_inum)
			{
				case 0:		// 背景
					pnlTicker.BackColor = p_clr;
					break;

				// One setting colours the backgrounds of all four price ticker labels together,
				// while items 4..7 set their text colours one by one.
				case 1:		// ラベル文字（背景色）
					lblTickerNormal.BackColor  = p_clr;
					lblTickerAlertUpper.BackColor = p_clr;
					lblTickerAlertLower.BackColor = p_clr;
					lblTickerAlertPast.BackColor  = p_clr;
					break;

				// The news label has its own background item, separate from item 1.
				case 2:		// ラベル文字（背景色）
					lblTickerNews.BackColor = p_clr;
					break;

				case 3:		// 固定値
					lblFixPrice.ForeColor = p_clr;
					break;

				case 4:		// ティッカー文字（通常）
					lblTickerNormal.ForeColor  = p_clr;
					break;

				case 5:		// ティッカー文字（上限アラート）
					lblTickerAlertUpper.ForeColor = p_clr;
					break;

				case 6:		// ティッカー文字（下限アラート）
					lblTickerAlertLower.ForeColor = p_clr;
					break;

				case 7:		// ティッカー文字（過去アラート）
					lblTickerAlertPast.ForeColor  = p_clr;
					break;

				case 8:		// ティッカー文字（既読ニュースあり）
					lblTickerNews.ForeColor = p_clr;
					break;

			}
		}
	}
}
