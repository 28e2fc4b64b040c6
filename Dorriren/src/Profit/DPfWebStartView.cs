/*
 * Notice window with the inherited browser above a centred close button. The same layout formula
 * runs in the constructor, on load and on resize, leaving a 5 pixel gap above and below the
 * button. The page is navigated once the form loads. A failed navigation or a button click closes
 * the window. ChkURL separately fetches the looked-up URL to test whether it returns any text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Data;
using System.IO;
using System.Text;

using AxSHDocVw;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfWebStartView の概要の説明です。
	/// </summary>
	public class DPfWebStartView : DPfWebView
	{
		private const int TOP_MARGIN	= 5;
		private const int BOT_MARGIN	= 5;

		private System.Windows.Forms.Button cmdClose;

		private void InitializeComponent()
		{
			this.cmdClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdClose.Location = new System.Drawing.Point(72, 241);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdClose.Size = new System.Drawing.Size(168, 29);
			this.cmdClose.TabIndex = 0;
			this.cmdClose.Text = "e-profit 起動（閉じる）";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// DPfWebStartView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdClose});
			this.MinimizeBox = false;
			this.Name = "DPfWebStartView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);

		}

		protected override string Caption
		{
			get { return "お知らせ"; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfWebStartView(DFormStatus fstatus) : base(fstatus)
		{
			InitializeComponent();

			// Browser height is the client height minus the button height minus 10. With a 500 by
			// 300 client and the 168 by 29 button, the browser is 500 by 261 and the button sits
			// at (166, 266).
			WebBrowser.Size = new Size(
				base.ClientSize.Width, base.ClientSize.Height - cmdClose.Height - TOP_MARGIN - BOT_MARGIN);

			cmdClose.Location = new Point(
				(base.ClientSize.Width - cmdClose.Width) / 2,
				WebBrowser.Height + TOP_MARGIN);

			//画面が見つからなかった場合、画面を閉じる
			WebBrowser.NavigateError += new DWebBrowserEvents2_NavigateErrorEventHandler(OnNavigateError);

			// Keeps the window at least 20 pixels wider and 40 pixels taller than the button.
			MinimumSize = new Size(cmdClose.Width + 20,
				cmdClose.Height + 40);

			Text = Caption + " - Loading ･ ･ ･";
		}

		/// <summary>
		/// HTML の読込が失敗したとき、ウインドウを閉じます。
		/// </summary>
		private void OnNavigateError(object sender, DWebBrowserEvents2_NavigateErrorEvent e)
		{
			Close();
		}

		protected override void WebBrowser_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
		{
			base.WebBrowser_DocumentComplete(sender, e);
		}

		protected override void FormResize(object sender, System.EventArgs e)
		{
			if(!Visible)return;

			WebBrowser.Size = new Size(
				base.ClientSize.Width, base.ClientSize.Height - cmdClose.Height - TOP_MARGIN - BOT_MARGIN);

			// When the client area is too short for the browser, the button is pinned to the top
			// edge instead of being placed below it.
			if (WebBrowser.Height + TOP_MARGIN < 0)
			{
				cmdClose.Location = new Point((base.ClientSize.Width - cmdClose.Width) / 2, 0);
			}
			else
			{
				cmdClose.Location = new Point((base.ClientSize.Width - cmdClose.Width) / 2, WebBrowser.Height + TOP_MARGIN);
			}
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void OnLoad(object sender, EventArgs e)
		{
			WebBrowser.Size = new Size(
				base.ClientSize.Width, base.ClientSize.Height - cmdClose.Height - TOP_MARGIN - BOT_MARGIN);
			cmdClose.Location = new Point((base.ClientSize.Width - cmdClose.Width) / 2, WebBrowser.Height + TOP_MARGIN);

			// Layout is repeated with the client size at load time before the URL from GetUrl is
			// navigated; focus then goes to the button.
			Navigate();
			cmdClose.Select();
		}

		public bool ChkURL()
		{
			try
			{
				HttpWebRequest objHttpRequest = (HttpWebRequest)WebRequest.Create(GetUrl());

				// The request goes out directly, with no proxy. The result is true only when the
				// body, read as UTF-8, is not blank, and any exception gives false.
				objHttpRequest.Proxy = GlobalProxySelection.GetEmptyWebProxy();
				HttpWebResponse objHttpResponse
					= (HttpWebResponse)objHttpRequest.GetResponse();

				Stream objStream = objHttpResponse.GetResponseStream(); 
				Encoding objEncoding = Encoding.GetEncoding("utf-8");
				StreamReader objStreamReader = new StreamReader(objStream, objEncoding);
				string strHTML = objStreamReader.ReadToEnd();

				
				if(strHTML.Trim() == "")
					return false;
				else
					return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
