// Stand-in for the login service and the updater's list/file server (HTTP on 127.0.0.1):
// GET /login?id=..&pw=..&ver=..&rv=..&ri=.. answers OK3 for an id and password of accounts.txt
// (to the client with the version-up flag, 1 when an update's release index is above ri; to the
// updater's ver=AUG with the update list), NG otherwise; user level 1 never carries the licence
// bits 0x2000 (FX service) and 0x4000 (trading);
// GET /update/<file> serves the update file named in accounts.txt from the data folder;
// GET /dl/... is the downloader's list and data (DownloadService).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace StubServer {
	public class Account {
		public string Id;
		public string Password;
		public string Group;
		public int Level1;
		public int Level2;
		public string Company;
		public string Admission;
		public string ViewMode;
	}

	public class UpdateEntry {
		public int ReleaseIndex;
		public string File;
		public string SaveAs;
		public int ExecFlag;
	}

	public class HttpService {
		// The licence bits of user level 1 (FX service, trading), which this stand-in never grants.
		private const int LicenceBits = 0x2000 | 0x4000;
		private HttpListener mListener;
		private Thread mThread;
		private string mDataDir;
		private List<Account> mAccounts = new List<Account>();
		private List<UpdateEntry> mUpdates = new List<UpdateEntry>();

		public HttpService(string dataDir) {
			mDataDir = dataDir;
			LoadAccounts(Path.Combine(dataDir, "accounts.txt"));
		}

		/// <summary>
		/// Reads accounts.txt: "account id pw group level1 level2 company admission viewmode"
		/// and "update releaseIndex file saveAs execFlag" lines.
		/// </summary>
		private void LoadAccounts(string path) {
			foreach (string raw in File.ReadAllLines(path)) {
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				string[] f = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (f[0] == "account") {
					Account a = new Account();
					a.Id = f[1];
					a.Password = f[2];
					a.Group = f[3];
					a.Level1 = int.Parse(f[4]);
					a.Level2 = int.Parse(f[5]);
					a.Company = f[6];
					a.Admission = f[7];
					a.ViewMode = f[8];
					mAccounts.Add(a);
				} else if (f[0] == "update") {
					UpdateEntry u = new UpdateEntry();
					u.ReleaseIndex = int.Parse(f[1]);
					u.File = f[2];
					u.SaveAs = f[3];
					u.ExecFlag = int.Parse(f[4]);
					mUpdates.Add(u);
				}
			}
		}

		/// <summary>
		/// The account of an id, or null.
		/// </summary>
		public Account Find(string id) {
			return mAccounts.FirstOrDefault(a => a.Id == id);
		}

		public void Start(int port) {
			mListener = new HttpListener();
			mListener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			mListener.Start();
			mThread = new Thread(Run);
			mThread.IsBackground = true;
			mThread.Start();
		}

		public void Stop() {
			try {
				mListener.Stop();
				mListener.Close();
			} catch (ObjectDisposedException) {
			}
		}

		private void Run() {
			while (mListener.IsListening) {
				HttpListenerContext ctx;
				try {
					ctx = mListener.GetContext();
				} catch (Exception) {
					return;
				}
				ThreadPool.QueueUserWorkItem(delegate { Handle(ctx); });
			}
		}

		private void Handle(HttpListenerContext ctx) {
			try {
				string path = ctx.Request.Url.AbsolutePath;
				Console.WriteLine("http: " + ctx.Request.HttpMethod + " " + ctx.Request.RawUrl);
				if (path == "/login") {
					Reply(ctx, 200, Login(ctx.Request.QueryString["id"], ctx.Request.QueryString["pw"],
						ctx.Request.QueryString["ver"], ctx.Request.QueryString["ri"], ctx.Request.Url.Authority));
				} else if (path.StartsWith("/dl/")) {
					if (!DownloadService.Handle(ctx)) Reply(ctx, 404, "not found\n");
				} else if (path.StartsWith("/update/")) {
					SendUpdate(ctx, path.Substring("/update/".Length));
				} else {
					Reply(ctx, 404, "not found\n");
				}
			} catch (Exception e) {
				Console.WriteLine("http: " + e.Message);
				try {
					Reply(ctx, 500, e.Message + "\n");
				} catch (Exception) {
				}
			}
		}

		/// <summary>
		/// The text of a login answer. ver=AUG is the updater asking for the releases after ri; any
		/// other ver is the client, told whether there is a release after ri.
		/// </summary>
		public string Login(string id, string pw, string ver, string ri, string authority) {
			Account a = Find(id);
			if (a == null || a.Password != pw) {
				return "NG\n";
			}
			string now = DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
			StringBuilder sb = new StringBuilder();
			int index;
			if (!int.TryParse(ri, out index)) index = 0;
			sb.Append("OK3\n");
			sb.Append(a.Group + "\n" + (a.Level1 & ~LicenceBits) + "\n" + a.Level2 + "\n" + a.Company + "\n" + a.Admission + "\n" + now + "\n" + a.ViewMode + "\n");
			if (ver != "AUG") {
				sb.Append((mUpdates.Any(u => u.ReleaseIndex > index) ? 1 : 0) + "\n");
				return sb.ToString();
			}
			List<string> lines = new List<string>();
			foreach (UpdateEntry u in mUpdates.Where(u => u.ReleaseIndex > index).OrderByDescending(u => u.ReleaseIndex)) {
				FileInfo fi = new FileInfo(Path.Combine(mDataDir, u.File));
				if (!fi.Exists) continue;
				lines.Add(u.ReleaseIndex + ",http://" + authority + "/update/" + u.File + "," + u.SaveAs + "," + u.ExecFlag + "," + fi.Length);
			}
			sb.Append(lines.Count + "\n");
			foreach (string line in lines) sb.Append(line + "\n");
			return sb.ToString();
		}

		/// <summary>
		/// Serves a file that an update line of accounts.txt names.
		/// </summary>
		private void SendUpdate(HttpListenerContext ctx, string name) {
			UpdateEntry u = mUpdates.FirstOrDefault(e => e.File == name);
			string file = u == null ? null : Path.Combine(mDataDir, u.File);
			if (file == null || !File.Exists(file)) {
				Reply(ctx, 404, "not found\n");
				return;
			}
			byte[] bytes = File.ReadAllBytes(file);
			ctx.Response.StatusCode = 200;
			ctx.Response.ContentType = "application/octet-stream";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.OutputStream.Close();
		}

		private static void Reply(HttpListenerContext ctx, int status, string text) {
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = "text/plain; charset=utf-8";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.OutputStream.Close();
		}
	}
}
