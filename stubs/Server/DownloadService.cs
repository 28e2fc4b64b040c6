// Stand-in for the list server and the data server of the downloader control (stubs/Downloader/Communicator.cs),
// on the stand-in server's HTTP port under /dl/. Each day of the feed's daily history (the bars of Data) is one
// file bar_<yyyyMMdd>.csv of timing flag 0, occur date that day, inserted at 18:30: a line
// code,month,yyyyMMdd,open,high,low,close,volume for each stock and month with a bar that day. The other files come
// from downloads.txt and the folder downloads/ beside it, in the data folder (DataDir).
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
using System.Globalization;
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

		/// <summary>
		/// The feed's market data (Server.Start); market.txt of DataDir unless set.
		/// </summary>
		public static MarketData Data;

		private class Entry {
			public string Name;
			public int Timing;
			public int Occur;
			public string Insert;
			public byte[] Bytes;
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
					sb.Append(e.Name + "\t" + e.Timing + "\t" + e.Occur + "\t" + e.Bytes.Length + "\t" + e.Insert + "\n");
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
					Reply(ctx, 200, "application/octet-stream", found.Bytes);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// The days of Data's bars, and the lines of downloads.txt whose file exists, read at each request so that
		/// edits show at once.
		/// </summary>
		private static List<Entry> Load() {
			List<Entry> entries = new List<Entry>();
			MarketData data = Data ?? (Data = MarketData.Load(Path.Combine(DataDir, "market.txt"), DateTime.Now));
			var bars = data.Stocks.Values.SelectMany(s => s.Bars.SelectMany(m => m.Value.Select(b => new { s.Code, Month = m.Key, Bar = b })));
			foreach (var day in bars.GroupBy(b => b.Bar.Time)) {
				Entry e = new Entry();
				string date = day.Key.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
				e.Name = "bar_" + date + ".csv";
				e.Timing = 0;
				e.Occur = int.Parse(date);
				e.Insert = date + "183000";
				e.Bytes = Encoding.UTF8.GetBytes(string.Concat(day.OrderBy(b => b.Code, StringComparer.Ordinal).ThenBy(b => b.Month).Select(b => string.Format(CultureInfo.InvariantCulture,
					"{0},{1},{2},{3},{4},{5},{6},{7}\n", b.Code, b.Month, date, b.Bar.Open, b.Bar.High, b.Bar.Low, b.Bar.Close, b.Bar.Volume))));
				entries.Add(e);
			}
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
				string file = Path.Combine(Path.Combine(DataDir, "downloads"), e.Name);
				if (!File.Exists(file)) continue;
				e.Bytes = File.ReadAllBytes(file);
				entries.Add(e);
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
