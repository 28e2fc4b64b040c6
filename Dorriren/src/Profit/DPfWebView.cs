/*
 * Base window for the profit web pages. An embedded browser fills the client area, and the title
 * is the subclass Caption followed by the menu name. Navigate looks up the page URL in URL_M by
 * the form status's search code. ExecNavigate then posts a scrambled form of the user ID and
 * password, with a Referer built from a rearranged user ID. A finished document enables the main
 * window's tool buttons.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Web;

using System.Data.OleDb;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfWebView の概要の説明です。
	/// </summary>
	/// 
	public class DPfWebView : DWebView
	{
		private const int WIDTH_MARGIN	= 6;
		private const int HEIGHT_MARGIN	= 5;

		/// <summary>
		/// Read from the base constructor, so overrides must not depend on fields set in derived
		/// constructors.
		/// </summary>
		protected virtual string Caption
		{
			get{ return""; }
		}
		private string UserID = "";
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfWebView()
		{
		}

		public DPfWebView(DFormStatus fstatus) : base(fstatus)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			this.Text = Caption + " - " + fstatus.MenuName;

			WebBrowser.Location = base.ClientRectangle.Location;
			WebBrowser.Size = new Size(base.ClientSize.Width, base.ClientSize.Height);
		}

		protected virtual void FormResize(object sender, System.EventArgs e)
		{
			if(!Visible)return;

			WebBrowser.Size = new Size(base.ClientSize.Width, base.ClientSize.Height);
		}

		protected virtual void FormLoad(object sender, System.EventArgs e)
		{
			if(!Visible)return;

			WebBrowser.Size = new Size(base.ClientSize.Width, base.ClientSize.Height);
		}

		public void Navigate()	{ Navigate(GetUrl()); }

		protected override void ExecNavigate(string url)
		{
			try
			{
				// The body is ss= followed by the URL-encoded Recombination result, so every
				// character is ASCII and fits one byte in the loop below.
				string dp = HttpUtility.UrlEncode("ss") + "=" + HttpUtility.UrlEncode(Recombination());

				byte[] sendData = new byte[dp.Length];

				for(int i = 0; i <= dp.Length - 1; i++)
						sendData[i] = Convert.ToByte(dp[i]);

				UserID = DSystemStatus.Instance.UserID;
				getUserID(UserID);

				string header = "Content-Type: application/x-www-form-urlencoded\r\nReferer: http://service.e-profit.example/" 
								+ UserID + "/\r\n";

				// The two empty objects fill the flags and target frame arguments; the byte array
				// goes as post data and header as extra headers.
				object[] navargs = {new object(),new object(),sendData,header};

				WebBrowser.Navigate( url, ref navargs[0], ref navargs[1], ref navargs[2],ref navargs[3]);
			}
			catch{}
		}

		/// <summary>
		/// These overloads point the view at another menu item by updating the search code, menu
		/// name and title, without navigating; the second also replaces the extra parameters.
		/// </summary>
		public void Reset(DMenuItemEx menuEx)
		{
			FormStatus.ReSetSearchCode(menuEx.SearchCode);
			FormStatus.MenuName = menuEx.MenuName;

			Text = Caption + " - " + menuEx.MenuName;
		}

		public void Reset(DMenuItemEx menuEx, string prms)
		{
			((DPfWebFormStatus)FormStatus).ReSetSearchCode(menuEx.SearchCode,prms);
			FormStatus.MenuName = menuEx.MenuName;

			Text = Caption + " - " + menuEx.MenuName;
		}

		protected string GetUrl()
		{
			string urlstr = "";

			try
			{
				using(OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					// Returns an empty string when no connection is available, when no undeleted
					// row matches the search code, or when url is NULL.
					if(con == null)return "";
					OleDbCommand cmd = con.CreateCommand();
					string strSQL = "";

					strSQL += "Select url From URL_M Where url_code = ?"  + " And delete_time Is Null";

					cmd.CommandText	= strSQL;
					cmd.Parameters.AddWithValue("@url_code", FormStatus.SearchCode ?? "");

					using(OleDbDataReader rd = cmd.ExecuteReader())
					{
						if(rd.Read())
						{
							if(!rd.IsDBNull(0))
								urlstr = rd.GetString(0);
						}
						rd.Close();
					}
					con.Close();
				}
			}
				
			catch(OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);
			}
			return urlstr;
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof(DPfWebView));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.Icon = ((System.Drawing.Icon)(res.GetObject("$this.Icon")));
			this.Name = "DPfWebView";
			this.Resize += new System.EventHandler(this.FormResize);
			this.Load += new System.EventHandler(this.FormLoad);

		}
		private string Recombination()
		{
			string enk="";
			
			//ユーザーIDとパスワードを暗号化して引渡す。

			string id = DSystemStatus.Instance.UserID;
			string pass = DSystemStatus.Instance.Password;

		 	// ID and password must each have at least 8 characters. Their first 8 are interleaved,
		 	// the ID from its 8th character backwards and the password forwards, so ABCDEFGH and
		 	// 12345678 give H1G2F3E4D5C6B7A8.
		 	string cry = id.Substring(7,1)
						   + pass.Substring(0,1)
		   				   + id.Substring(6,1)
		   				   + pass.Substring(1,1)
			   			   + id.Substring(5,1)
			   	 		   + pass.Substring(2,1)
			 	 		   + id.Substring(4,1)
			   	  		   + pass.Substring(3,1)
			   		      + id.Substring(3,1)
			 	    	      + pass.Substring(4,1)
		   		 	   + id.Substring(2,1)
			 	      + pass.Substring(5,1)
			 	   	   + id.Substring(1,1)
				       + pass.Substring(6,1)
		 		       + id.Substring(0,1)
				       + pass.Substring(7,1);

			//変換テーブル作成
			string[]	table={"<CONVERSION_TABLE_0>",
							  "<CONVERSION_TABLE_1>",
							  "<CONVERSION_TABLE_2>"};

			// One of the three tables is picked at random on each call, so the same credentials
			// can give different output; its index, 0 to 2, is prefixed to the result.
			int r = new Random().Next(0,3);

			//引数を変換テーブルに基づいて変換する

			for(int i=0;i<=cry.Length-1;i++)
			{
				// Lower case letters map to 0 to 25, upper case to 26 to 51 and digits to 52 to
				// 61. For example, H gives 33 and 1 gives 53, and that index picks a character
				// from the chosen table.
				int x=0;

				//半角小文字
				if(cry[i]>='a' && cry[i]<='z')
					x = cry[i]-0x61;

				//半角大文字
				else if(cry[i]>='A' && cry[i]<='Z')
					x = cry[i]-0x41+26;

				//数字
				else if(cry[i]>='0' && cry[i]<='9')
					x = cry[i]-0x30+52;

				enk += table[r][x];
			}
			enk = r + enk;

			return enk;
		}

		/// <summary>
		/// After the base handling, tool buttons are enabled on MdiParent, which must be a
		/// DPfMainView.
		/// </summary>
		protected override void WebBrowser_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
		{
		   base.WebBrowser_DocumentComplete(sender, e);
		
		   ((DPfMainView)MdiParent).SetToolBtn(true);
		}
        private string getUserID(string id)
        {
            string cry1 = id.Substring(0, 1);
            string cry2 = id.Substring(1, 1);
            string cry3 = id.Substring(2, 1);
            string cry4 = id.Substring(3, 1);
            string cry5 = id.Substring(4, 1);
            string cry6 = id.Substring(5, 1);
            string cry7 = id.Substring(6, 1);
            string cry8 = id.Substring(7, 1);

            // Also stores the result in UserID, which is how ExecNavigate uses it. The ID needs at
            // least 8 characters, and ABCDEFGH becomes CDAHGBEF.
            return UserID = cry3 + cry4 + cry1 + cry8 + cry7 + cry2 + cry5 + cry6;
            
        }
	}
}
