// Stand-in for the browser ActiveX control (AxSHDocVw.AxWebBrowser, the Windows Forms host of the
// Internet Explorer browser); no HTML is rendered. Navigate keeps the address, shows it as plain text
// and reads the address in the background (http/https with the post data and headers given, or a local
// file). When it has been read, the control raises TitleChange with the page's <title> (the address when
// there is none) and DocumentComplete; when it cannot be reached, NavigateError. The events are raised on
// the thread that called Navigate. ExecWB (print, print preview) accepts the call.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class AxWebBrowser : Control, ISupportInitialize
	{
		// INET_E_RESOURCE_NOT_FOUND: the status of a navigation that got no HTTP answer
		private const int INET_E_RESOURCE_NOT_FOUND = unchecked((int)0x800C0005);

		private string mLocationURL = "";
		private string mStatusText = "";
		// number of the latest navigation; the result of an older one is dropped
		private int mNavigation;

		public event DWebBrowserEvents2_TitleChangeEventHandler TitleChange;
		public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;
		public event DWebBrowserEvents2_NavigateErrorEventHandler NavigateError;

		public AxWebBrowser()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			BackColor = SystemColors.Window;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		// Flags and TargetFrameName are not used; PostData (byte[] or string) makes the request a POST;
		// Headers holds "Name: value" lines
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			string url = URL ?? "";
			mLocationURL = url;
			mStatusText = "";
			Invalidate();

			int navigation = ++mNavigation;
			byte[] postData = PostData as byte[];
			if (postData == null && PostData is string)
				postData = Encoding.UTF8.GetBytes((string)PostData);
			string headers = Headers as string;
			SynchronizationContext context = SynchronizationContext.Current;

			ThreadPool.QueueUserWorkItem(delegate
			{
				string title;
				int statusCode;
				bool reached = Read(url, postData, headers, out title, out statusCode);
				SendOrPostCallback done = delegate { Completed(navigation, url, reached, title, statusCode); };
				if (context != null)
					context.Post(done, null);
				else
					done(null);
			});
		}

		// reads the address; false with the status when it cannot be reached
		private static bool Read(string url, byte[] postData, string headers, out string title, out int statusCode)
		{
			title = null;
			statusCode = 0;
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
			{
				statusCode = INET_E_RESOURCE_NOT_FOUND;
				return false;
			}
			try
			{
				string page;
				if (uri.IsFile)
				{
					page = File.ReadAllText(uri.LocalPath);
				}
				else if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
				{
					page = Request(uri, postData, headers);
				}
				else if (uri.Scheme == "about")
				{
					page = "";
				}
				else
				{
					statusCode = INET_E_RESOURCE_NOT_FOUND;
					return false;
				}
				Match match = Regex.Match(page, "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				if (match.Success)
					title = WebUtility.HtmlDecode(match.Groups[1].Value.Trim());
				return true;
			}
			catch (WebException e)
			{
				HttpWebResponse response = e.Response as HttpWebResponse;
				statusCode = response != null ? (int)response.StatusCode : INET_E_RESOURCE_NOT_FOUND;
				return false;
			}
			catch (IOException)
			{
				statusCode = INET_E_RESOURCE_NOT_FOUND;
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				statusCode = INET_E_RESOURCE_NOT_FOUND;
				return false;
			}
		}

		private static string Request(Uri uri, byte[] postData, string headers)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
			request.Timeout = 30000;
			foreach (string line in (headers ?? "").Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
			{
				int colon = line.IndexOf(':');
				if (colon <= 0)
					continue;
				string name = line.Substring(0, colon).Trim();
				string value = line.Substring(colon + 1).Trim();
				if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
					request.ContentType = value;
				else if (string.Equals(name, "Referer", StringComparison.OrdinalIgnoreCase))
					request.Referer = value;
				else
					request.Headers[name] = value;
			}
			if (postData != null && postData.Length > 0)
			{
				request.Method = "POST";
				request.ContentLength = postData.Length;
				using (Stream body = request.GetRequestStream())
					body.Write(postData, 0, postData.Length);
			}
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			using (Stream stream = response.GetResponseStream())
			{
				Encoding encoding = Encoding.UTF8;
				if (!string.IsNullOrEmpty(response.CharacterSet))
				{
					try
					{
						encoding = Encoding.GetEncoding(response.CharacterSet);
					}
					catch (ArgumentException)
					{
					}
				}
				using (StreamReader reader = new StreamReader(stream, encoding))
					return reader.ReadToEnd();
			}
		}

		private void Completed(int navigation, string url, bool reached, string title, int statusCode)
		{
			if (navigation != mNavigation || IsDisposed)
				return;
			if (reached)
			{
				mStatusText = title ?? url;
				Invalidate();
				if (TitleChange != null)
					TitleChange(this, new DWebBrowserEvents2_TitleChangeEvent(title ?? url));
				if (DocumentComplete != null)
					DocumentComplete(this, new DWebBrowserEvents2_DocumentCompleteEvent(null, url));
			}
			else
			{
				mStatusText = "ナビゲーションに失敗しました (" + statusCode + ")";
				Invalidate();
				if (NavigateError != null)
					NavigateError(this, new DWebBrowserEvents2_NavigateErrorEvent(null, url, "", statusCode, false));
			}
		}

		// print and print preview of the page: the stand-in renders no page, so there is nothing to print
		public void ExecWB(SHDocVw.OLECMDID cmdID, SHDocVw.OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
		{
		}

		// the address, and under it the page's title or the failure
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (SolidBrush brush = new SolidBrush(ForeColor))
			{
				e.Graphics.DrawString(mLocationURL, Font, brush, 4, 4);
				e.Graphics.DrawString(mStatusText, Font, brush, 4, 8 + Font.Height);
			}
		}
	}
}
