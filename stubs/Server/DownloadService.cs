// Stand-in for the list server and the data server of the downloader control (stubs/Downloader/Communicator.cs),
// on the stand-in server's HTTP port under /dl/. The files come from downloads.txt and the folder downloads/
// beside it, in the data folder (DataDir).
//   GET /dl/list?timing=<timing flag>&last=<yyyyMMdd>
//     200 text/plain (UTF-8): the files of that timing flag whose occur date is after last, by occur date then
//     name, one a line, five fields split by tabs:
//       <file name>\t<timing flag>\t<occur date yyyyMMdd>\t<file size in bytes>\t<insert time yyyyMMddHHmmss>
//     These are the five arrays of the control's ReceiveList event. 400 if timing or last is not a number.
//   GET /dl/data/<file name>?occur=<yyyyMMdd>
//     200 application/octet-stream: the file, if downloads.txt lists it (with that occur date, when given);
//     404 otherwise.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace StubServer {
	public class DownloadService {
		/// <summary>
		/// The folder of downloads.txt and downloads/; the folder of the exe unless set.
		/// </summary>
		public static string DataDir = AppDomain.CurrentDomain.BaseDirectory;

		private class Entry {
			public string Name;
			public int Timing;
			public int Occur;
			public string Insert;
			public FileInfo File;
		}

		/// <summary>
		/// Answers a /dl/ request; false when the path is none of those above.
		/// </summary>
		public static bool Handle(HttpListenerContext ctx) {
			string path = ctx.Request.Url.AbsolutePath;
			if (path == "/dl/list") {
				int timing, last;
				if (!int.TryParse(ctx.Request.QueryString["timing"], out timing) || !int.TryParse(ctx.Request.QueryString["last"], out last)) {
					Reply(ctx, 400, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("timing and last must be numbers\n"));
					return true;
				}
				StringBuilder sb = new StringBuilder();
				foreach (Entry e in Load().Where(e => e.Timing == timing && e.Occur > last).OrderBy(e => e.Occur).ThenBy(e => e.Name, StringComparer.Ordinal)) {
					sb.Append(e.Name + "\t" + e.Timing + "\t" + e.Occur + "\t" + e.File.Length + "\t" + e.Insert + "\n");
				}
				Reply(ctx, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(sb.ToString()));
				return true;
			}
			if (path.StartsWith("/dl/data/")) {
				string name = Uri.UnescapeDataString(path.Substring("/dl/data/".Length));
				string occur = ctx.Request.QueryString["occur"];
				Entry found = Load().FirstOrDefault(e => e.Name == name && (occur == null || e.Occur.ToString() == occur));
				if (found == null) {
					Reply(ctx, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("not found\n"));
				} else {
					Reply(ctx, 200, "application/octet-stream", File.ReadAllBytes(found.File.FullName));
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// The lines of downloads.txt whose file exists, read at each request so that edits show at once.
		/// </summary>
		private static List<Entry> Load() {
			List<Entry> entries = new List<Entry>();
			foreach (string raw in File.ReadAllLines(Path.Combine(DataDir, "downloads.txt"))) {
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				string[] f = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (f[0] != "file") continue;
				Entry e = new Entry();
				e.Name = f[1];
				e.Timing = int.Parse(f[2]);
				e.Occur = int.Parse(f[3]);
				e.Insert = f[4];
				e.File = new FileInfo(Path.Combine(Path.Combine(DataDir, "downloads"), e.Name));
				if (e.File.Exists) entries.Add(e);
			}
			return entries;
		}

		private static void Reply(HttpListenerContext ctx, int status, string type, byte[] bytes) {
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = type;
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.OutputStream.Close();
		}
	}
}
