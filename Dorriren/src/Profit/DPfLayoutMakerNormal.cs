/*
 * Chooses which saved layout to open by start-up flag, layout number or function key, and reads
 * that entry's auto-arrange, toolbar and auto-font settings. Each lookup opens its own connection
 * to the user database and uses only the first matching row. LayoutCall then closes the current
 * views and has the base class build the chosen layout. Static helpers list the layout entries and
 * format each one for display.
 */
using System;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using Dorriren.Core;

namespace Dorriren.Profit
{
	public class DPfLayoutMakerNormal : DPfLayoutMaker
	{
		private int mAutoOrderly = 0;
		public int AutoOrderly
		{
			get{return mAutoOrderly;}
		}
		/// <summary>
		/// Stays "0" when no row sets it. GetAutoOrdely instead uses "3" for a row whose value is
		/// null.
		/// </summary>
		private string mToolbarFlag = "0";
		public string ToolbarFlag
		{
			get{return mToolbarFlag;}
		}
		private bool mAutoFontFlag = false;
		public bool AutoFontFlag
		{
			get{return mAutoFontFlag;}
		}

		/// <summary>
		/// The start-up lookup fills the toolbar and font settings itself, so GetAutoOrdely is not
		/// called here.
		/// </summary>
		public DPfLayoutMakerNormal(bool startup)
		{
			if(startup)
				LayoutNum = GetStartUpLayoutNum();
		}
		public DPfLayoutMakerNormal(int layoutNum) : base(layoutNum)
		{
			GetAutoOrdely(layoutNum);
		}
		/// <summary>
		/// Keys.F1 is 112, so subtracting 111 gives 1–12, plus 100 with Shift or 200 with Ctrl. For
		/// example, Shift+F3 gives 114 - 111 + 100 = 103. Shift is tested first, so Shift+Ctrl
		/// counts as Shift. Other keys leave LayoutNum at its default.
		/// </summary>
		public DPfLayoutMakerNormal(Keys keyCode)
		{
			if(keyCode >= Keys.F1 && keyCode <= Keys.F12)
			{
				if((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
					LayoutNum = GetLayoutNum((int)keyCode - 111 + 100);
				else if((Control.ModifierKeys & Keys.Control) == Keys.Control)
					LayoutNum = GetLayoutNum((int)keyCode - 111 + 200);
				else
					LayoutNum = GetLayoutNum((int)keyCode - 111);

				GetAutoOrdely(LayoutNum);
			}
		}

		/// <summary>
		/// Returns 0 when no row holds the key. It resets mAutoOrderly first so a miss does not
		/// keep an earlier value.
		/// </summary>
		private int GetLayoutNum(int shortCutKey)
		{
			int layoutNum = 0;
			mAutoOrderly = 0;

			try
			{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "Select layout_num, auto_orderly_flag From LAYOUT_ENTRY Where short_cut_key = " + shortCutKey;
					using (OleDbDataReader dr = cmd.ExecuteReader())
					{
						if(dr.Read())
						{
							layoutNum = dr.GetInt16(0);
							if(!dr.IsDBNull(1)) mAutoOrderly = dr.GetInt16(1);
						}
						dr.Close();
					}
					conn.Close();
				}
			}
			catch(OleDbException ex)
			{
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}

			return layoutNum;
		}

		/// <summary>
		/// Reads the first row flagged as start screen; 0 means none. The toolbar flag is trimmed
		/// here. The font flag is only ever set to true, never cleared.
		/// </summary>
		public int GetStartUpLayoutNum()
		{
			int layoutNum = 0;
			mAutoOrderly = 0;

			try
			{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "Select layout_num, auto_orderly_flag, toolbar_flag, auto_font_flag From LAYOUT_ENTRY Where start_screen_flag = 1";
					using (OleDbDataReader dr = cmd.ExecuteReader())
					{
						if(dr.Read())
						{
							layoutNum = dr.GetInt16(0);
							if(!dr.IsDBNull(1)) mAutoOrderly = dr.GetInt16(1);
							if(!dr.IsDBNull(2)) mToolbarFlag = dr.GetString(2).Trim();
							if(!dr.IsDBNull(3) && dr.GetInt16(3) == 1) mAutoFontFlag = true;
						}
						dr.Close();
					}
					conn.Close();
				}
			}
			catch(OleDbException ex)
			{
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}
			
			return layoutNum;
		}

		/// <summary>
		/// A null toolbar value becomes "3" and is not trimmed. No matching row leaves all three
		/// settings unchanged.
		/// </summary>
		private bool GetAutoOrdely(int layoutNum)
		{
			bool success = false;

			try
			{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "SELECT auto_orderly_flag, toolbar_flag, auto_font_flag FROM LAYOUT_ENTRY WHERE layout_num = " + layoutNum;
					using (OleDbDataReader dr = cmd.ExecuteReader())
					{
						if(dr.Read())
						{
							if(!dr.IsDBNull(0)) mAutoOrderly = dr.GetInt16(0);
							if(!dr.IsDBNull(1)) mToolbarFlag = dr.GetString(1);
							else mToolbarFlag = "3"; 
							if(!dr.IsDBNull(2) && dr.GetInt16(2) == 1) mAutoFontFlag = true;
						}
						dr.Close();
					}
					conn.Close();
				}
			}
			catch(OleDbException ex)
			{
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}

			return success;
		}

		private void AllCloseView()
		{
			// Iterates a copy because views are closed or removed from DViewContainer.Instance
			// during the loop.
			DViewContainer dyk = DViewContainer.Instance.Copy();
			
			DView mdiForm = null;

			foreach(DView view in dyk)
			{
				if(view.IsMdiContainer)
				{
					mdiForm = view;
				}
				else if(((view.FormStatus is ILayoutable) && (view.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE)) || (view.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.NOMAL))
				{
					// Web trade views are not closed. They are shrunk to a borderless zero size
					// and dropped from the container instead.
					if(view.FormStatus.Category == DConstFormStatus.CATEGORY.WEBTRADE)
					{
						view.WindowState = FormWindowState.Normal;
						view.FormBorderStyle = FormBorderStyle.None;
						view.Size = new Size(0,0);
						DViewContainer.Instance.Remove(view);
					}
					else
						view.Close();
				}
			}
			if(mdiForm != null)
				mdiForm.Refresh();
		}

		/// <summary>
		/// Existing views are closed before new ones are built, so a layout aborted in CreateViews
		/// leaves only the views this method did not close.
		/// </summary>
		public override void LayoutCall(Form mdiParent)
		{
			if(LayoutNum > 0)
			{
				AllCloseView();
				CreateViews(mdiParent);
			}
		}

		/// <summary>
		/// Lists entries numbered up to 1000 in number order. Null columns keep the struct
		/// defaults, except the toolbar flag, which becomes "0".
		/// </summary>
		public static ArrayList GetLayoutEntry()
		{
			ArrayList retVal = new ArrayList();
			try
			{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = conn.CreateCommand();
					string strCommand = "";
					strCommand += "Select layout_num, layout_name, short_cut_key, start_screen_flag, auto_orderly_flag, toolbar_flag, auto_font_flag ";
					strCommand += "From LAYOUT_ENTRY ";
					strCommand += "WHERE layout_num <= 1000 Order By layout_num";
					cmd.CommandText = strCommand;
					using (OleDbDataReader dr = cmd.ExecuteReader())
					{
						while(dr.Read())
						{
							LayoutEntry le = new LayoutEntry();
							if(!dr.IsDBNull(0))
								le.LayoutNum = dr.GetInt16(0);
							if(!dr.IsDBNull(1))
								le.LayoutName = dr.GetString(1);
							if(!dr.IsDBNull(2))
								le.ShortCutKey = dr.GetInt16(2);
							if(!dr.IsDBNull(3))
								le.StartScreenFlag = dr.GetInt16(3);
							if(!dr.IsDBNull(4))
								le.AutoOrderlyFlag = dr.GetInt16(4);
							if(!dr.IsDBNull(5))
								le.ToolbarFlag = dr.GetString(5).Trim();
							else
								le.ToolbarFlag = "0";
							if(!dr.IsDBNull(6))
								le.AutoFontFlag = dr.GetInt16(6);
							retVal.Add(le);
						}
						dr.Close();
					}
					conn.Close();
				}
			}
			catch(OleDbException ex)
			{
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}

			return retVal;
		}

		/// <summary>
		/// Keys 1–99 show as F keys, 101–199 as SHIFT and 201–299 as CTRL. Any other value shows a
		/// single space. For example, entry 5 named "A" with key 203 gives "5: [CTRL + F3] A", with
		/// the start-up marker appended when its start flag is 1.
		/// </summary>
		public static string LayoutNameEdit(LayoutEntry layoutEntry)
		{
			string ShortcutKeyText = " ";
			if(layoutEntry.ShortCutKey > 0)
				if(layoutEntry.ShortCutKey < 100)
					ShortcutKeyText = "[F" + layoutEntry.ShortCutKey.ToString() + "] ";
				else if(layoutEntry.ShortCutKey > 100 && layoutEntry.ShortCutKey < 200)
					ShortcutKeyText = "[SHIFT + F" + (layoutEntry.ShortCutKey - 100).ToString() + "] ";
				else if(layoutEntry.ShortCutKey > 200 && layoutEntry.ShortCutKey < 300)
					ShortcutKeyText = "[CTRL + F" + (layoutEntry.ShortCutKey - 200).ToString() + "] ";

			string strStartUp = "";
			if(layoutEntry.StartScreenFlag == 1)
			{
				strStartUp = "　　【起動】";
			}

			return layoutEntry.LayoutNum.ToString() + ": " + ShortcutKeyText + layoutEntry.LayoutName + strStartUp;
		}
	}
}
