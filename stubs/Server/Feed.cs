// Stand-in for the market-data server's TCP feed (127.0.0.1): reads the client's text
// requests ("GET /", "key: value" lines, a blank line; a bare "OK" stops a news body),
// answers each from MarketData with records in the client's Creators' layouts, keeps every
// connection alive with a PONG at least every 20 s, and sends live records for the
// subscriptions of a connection when the price timer moves the boards.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StubServer {
	public class FeedServer {
		private TcpListener mListener;
		private Thread mThread;
		private MarketData mData;
		private HttpService mLogin;
		private List<FeedSession> mSessions = new List<FeedSession>();
		private Timer mPingTimer;
		private Timer mPriceTimer;
		private Timer mMasterTimer;
		private string mNearMonths;
		private DateTime mLastMove = DateTime.Now;

		public FeedServer(MarketData data, HttpService login) {
			mData = data;
			mLogin = login;
		}

		public MarketData Data {
			get { return mData; }
		}

		public HttpService Login {
			get { return mLogin; }
		}

		public void Start(int port, int priceIntervalMs) {
			mListener = new TcpListener(IPAddress.Loopback, port);
			mListener.Start();
			mThread = new Thread(Run);
			mThread.IsBackground = true;
			mThread.Start();
			mPingTimer = new Timer(delegate { Broadcast(s => s.Send(Records.Pong())); }, null, 20000, 20000);
			mNearMonths = NearMonths(DateTime.Now);
			mMasterTimer = new Timer(delegate { MasterSignal(); }, null, 60000, 60000);
			if (priceIntervalMs > 0) mPriceTimer = new Timer(delegate { MovePrices(); }, null, priceIntervalMs, priceIntervalMs);
		}

		public void Stop() {
			if (mPingTimer != null) mPingTimer.Dispose();
			if (mPriceTimer != null) mPriceTimer.Dispose();
			if (mMasterTimer != null) mMasterTimer.Dispose();
			mListener.Stop();
			Broadcast(s => s.Close());
		}

		private void Run() {
			for (;;) {
				TcpClient client;
				try {
					client = mListener.AcceptTcpClient();
				} catch (Exception) {
					return;
				}
				FeedSession session = new FeedSession(this, client);
				lock (mSessions) mSessions.Add(session);
				session.Start();
			}
		}

		internal void Closed(FeedSession session) {
			lock (mSessions) mSessions.Remove(session);
		}

		private void Broadcast(Action<FeedSession> action) {
			FeedSession[] sessions;
			lock (mSessions) sessions = mSessions.ToArray();
			foreach (FeedSession s in sessions) action(s);
		}

		/// <summary>
		/// A second certification of the same user: the earlier connection gets the user signal
		/// (the client then reports the double login and ends).
		/// </summary>
		internal void Certified(FeedSession session) {
			FeedSession[] others;
			lock (mSessions) others = mSessions.Where(s => s != session && s.UserId == session.UserId).ToArray();
			foreach (FeedSession s in others) {
				s.Send(Records.UserSignal(((IPEndPoint)session.Remote).Address.ToString(), ((IPEndPoint)session.Remote).Port.ToString(), DateTime.Now));
			}
		}

		private string NearMonths(DateTime now) {
			return string.Join(",", mData.Stocks.Values.Select(s => s.Code + s.NearMonth(now)));
		}

		/// <summary>
		/// Every minute the certified connections get the gateway time; when a near month has
		/// rolled over since the last one, the signal says so (the client then reloads its masters).
		/// </summary>
		public void MasterSignal() {
			DateTime now = DateTime.Now;
			string near = NearMonths(now);
			int signal = near == mNearMonths ? Records.SIGNAL_NONE : Records.SIGNAL_CONTRACT_MONTH;
			mNearMonths = near;
			Broadcast(s => {
				if (s.UserId != null) s.Send(Records.MasterSignal(now, signal));
			});
		}

		/// <summary>
		/// One step of the price timer, then the live records of every connection.
		/// </summary>
		public void MovePrices() {
			DateTime now = DateTime.Now;
			DateTime since = mLastMove;
			mLastMove = now;
			List<KeyValuePair<Stock, Board>> moved = mData.Move(now);
			Broadcast(s => s.SendLive(moved, since, now));
		}
	}

	/// <summary>
	/// What a connection asked to keep receiving.
	/// </summary>
	public class Subscription {
		public string Command;
		public string Code;
		/// <summary>The month text as the request sent it, for the stop request.</summary>
		public string MonthText;
		/// <summary>The month written in the records.</summary>
		public long Month;
		/// <summary>The month whose data is sent.</summary>
		public int DataMonth;
		public string MonthType;
		public string Period;
		public int Type;
	}

	public class FeedSession {
		private FeedServer mServer;
		private TcpClient mClient;
		private NetworkStream mStream;
		private object mSendLock = new object();
		private List<Subscription> mSubs = new List<Subscription>();
		private string mUserId;

		public FeedSession(FeedServer server, TcpClient client) {
			mServer = server;
			mClient = client;
			mStream = client.GetStream();
			Remote = client.Client.RemoteEndPoint;
		}

		public EndPoint Remote;

		public string UserId {
			get { return mUserId; }
		}

		public void Start() {
			Thread t = new Thread(Run);
			t.IsBackground = true;
			t.Start();
		}

		public void Close() {
			mClient.Close();
		}

		public void Send(params byte[][] frames) {
			Send((IEnumerable<byte[]>)frames);
		}

		public void Send(IEnumerable<byte[]> frames) {
			byte[] all = frames.SelectMany(f => f).ToArray();
			if (all.Length == 0) return;
			try {
				lock (mSendLock) mStream.Write(all, 0, all.Length);
			} catch (Exception) {
				// the reader sees the closed connection and ends the session
			}
		}

		private void Run() {
			Decoder decoder = new UTF8Encoding(false).GetDecoder();
			byte[] buffer = new byte[8192];
			char[] chars = new char[8192];
			StringBuilder pending = new StringBuilder();
			try {
				for (;;) {
					int n = mStream.Read(buffer, 0, buffer.Length);
					if (n <= 0) break;
					int c = decoder.GetChars(buffer, 0, n, chars, 0);
					pending.Append(chars, 0, c);
					string text = pending.ToString();
					int end;
					while ((end = text.IndexOf("\n\n")) >= 0) {
						string block = text.Substring(0, end);
						text = text.Substring(end + 2);
						Handle(block);
					}
					pending.Clear().Append(text);
				}
			} catch (Exception e) {
				if (!(e is System.IO.IOException || e is ObjectDisposedException)) Console.WriteLine("feed: " + e);
			} finally {
				mServer.Closed(this);
				mClient.Close();
			}
		}

		/// <summary>
		/// The "key: value" lines of a request block; keys compare without case.
		/// </summary>
		public static Dictionary<string, string> Parse(string block) {
			Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (string line in block.Split('\n')) {
				int i = line.IndexOf(": ");
				if (i > 0) values[line.Substring(0, i).Trim()] = line.Substring(i + 2);
			}
			return values;
		}

		private static string Get(Dictionary<string, string> req, string key) {
			string value;
			return req.TryGetValue(key, out value) ? value : "";
		}

		public void Handle(string block) {
			Dictionary<string, string> req = Parse(block);
			string command = Get(req, "command").Trim();
			if (command == "") {
				// The bare OK that stops a news body needs no answer; any other text is answered
				// like an unknown request.
				if (block.Replace("OK", "").Trim() != "") {
					Console.WriteLine("feed: request without command, answered with PONG:\n" + block);
					Send(Records.Pong());
				}
				return;
			}
			Console.WriteLine("feed: " + command + " " + string.Join(" ", req.Where(kv => !kv.Key.Equals("command", StringComparison.OrdinalIgnoreCase)).Select(kv => kv.Key + "=" + kv.Value.Trim())));
			DateTime now = DateTime.Now;
			switch (command.ToLowerInvariant()) {
				case "dg certification": {
					Account a = mServer.Login.Find(Get(req, "gatewayid"));
					bool ok = a != null && a.Group == Get(req, "groupid");
					Send(Records.Certification(ok));
					if (ok) {
						mUserId = a.Id;
						Send(Records.MasterSignal(now, Records.SIGNAL_NONE));
						mServer.Certified(this);
					}
					break;
				}
				case "mentecheck":
					Send(Records.Mente());
					break;
				case "mentechecklogin":
					Send(Records.MenteLogin(mServer.Data.Stocks.Values.OrderBy(st => st.Code), now));
					break;
				case "newshead-start":
				case "printnewshead-start":
					NewsHead(req, command.StartsWith("print"), now);
					break;
				case "lastnewshead":
					LastNewsHead(req, now);
					break;
				case "newsbody":
					NewsBody(req);
					break;
				case "chart4price-start":
					FourPrice(req, false, now);
					break;
				case "chart4pricelist":
					FourPrice(req, true, now);
					break;
				case "charttick-start":
					Ticks(req, now);
					break;
				case "chartindicator-start":
					InnerFactor(req, now);
					break;
				case "chart7price-start":
					SevenPrice(req, now);
					break;
				case "price-start":
					Price(req, now);
					break;
				case "pastprice":
					PastPrice(req);
					break;
				case "lastclose":
					LastClose(req, Records.LASTCLOSE);
					break;
				case "lastclose2":
					LastClose(req, Records.LASTCLOSE2);
					break;
				case "lastclose3":
					LastClose(req, Records.LASTCLOSE3);
					break;
				case "kehai-start":
					Kehai(req, now);
					break;
				case "price-stop":
					Unsubscribe(s => s.Command == "price-start" && s.Code == Get(req, "stockcode").Trim());
					break;
				case "kehai-stop":
					Unsubscribe(s => s.Command == "kehai-start" && s.Code == Get(req, "stockcode").Trim());
					break;
				case "newshead-stop":
				case "printnewshead-stop":
					Unsubscribe(s => s.Command == command.Replace("-stop", "-start") && s.Code == Get(req, "newssearchcode"));
					break;
				case "chart4price-stop":
					Unsubscribe(s => s.Command == "chart4price-start" && s.Code == Get(req, "StockCode").ToUpper() && s.MonthText == Get(req, "ContractMonth") && s.Period == Get(req, "FourPriceType"));
					break;
				case "charttick-stop":
					Unsubscribe(s => s.Command == "charttick-start" && s.Code == Get(req, "StockCode").ToUpper() && s.MonthText == Get(req, "ContractMonth"));
					break;
				case "chartindicator-stop":
					Unsubscribe(s => s.Command == "chartindicator-start" && s.Code == Get(req, "StockCode").ToUpper() && s.MonthText == Get(req, "ContractMonth") && s.Period == Get(req, "FourPriceType"));
					break;
				case "chart7price-stop":
					Unsubscribe(s => s.Command == "chart7price-start" && s.Code == Get(req, "StockCode").ToUpper() && s.MonthText == Get(req, "ContractMonth"));
					break;
				default:
					// The ping and any request this stand-in does not know: answered with a PONG,
					// which keeps the connection alive.
					Console.WriteLine("feed: unknown request, answered with PONG:\n" + block);
					Send(Records.Pong());
					break;
			}
		}

		private void Subscribe(Subscription s) {
			lock (mSubs) mSubs.Add(s);
		}

		private void Unsubscribe(Func<Subscription, bool> match) {
			lock (mSubs) mSubs.RemoveAll(s => match(s));
		}

		#region news

		/// <summary>
		/// Headlines of a search code received on the search date (up to now), or the no-headline answer.
		/// </summary>
		private void NewsHead(Dictionary<string, string> req, bool print, DateTime now) {
			int offset = print ? Records.NEWS_PRINT_OFFSET : 0;
			string code = Get(req, "newssearchcode");
			DateTime date = Records.ParseTime(Get(req, "newssearchdate"));
			// real mode sends the minimum date (year 1, which does not parse): today's headlines
			if (date == DateTime.MinValue) date = now.Date;
			List<NewsItem> items = mServer.Data.NewsOf(code).Where(n => n.Time.Date == date.Date && n.Time <= now).ToList();
			if (items.Count == 0) {
				Send(Records.NewsNone(Records.NEWS_REFRESH_NONE + offset, code, now, date));
			} else {
				Send(items.Select(n => Records.News(Records.NEWS_REFRESH + offset, n, now)));
			}
			Subscription s = new Subscription();
			s.Command = print ? "printnewshead-start" : "newshead-start";
			s.Code = code;
			s.Type = Records.NEWS + offset;
			Subscribe(s);
		}

		/// <summary>
		/// Headlines of a code received since fromdate/fromtime.
		/// </summary>
		private void LastNewsHead(Dictionary<string, string> req, DateTime now) {
			string code = Get(req, "newscode");
			DateTime from = Records.ParseTime(Get(req, "fromdate") + " " + Get(req, "fromtime"));
			List<NewsItem> items = mServer.Data.NewsOf(code).Where(n => n.Time >= from && n.Time <= now).ToList();
			if (items.Count == 0) {
				Send(Records.NewsNone(Records.NEWS_REFRESH_NONE, code, now, from.Date));
			} else {
				Send(items.Select(n => Records.News(Records.NEWS_REFRESH, n, now)));
			}
		}

		/// <summary>
		/// The body of a news code at occurtime: the same time (get type 4), the one before it
		/// (3, or 30 on the first three letters of the code) or the one after it (5, 50).
		/// When there is none, a body of 0 lines with the requested code and time.
		/// </summary>
		private void NewsBody(Dictionary<string, string> req) {
			string code = Get(req, "newscode");
			DateTime at = Records.ParseTime(Get(req, "occurtime"));
			string type = Get(req, "newsgettype").Trim();
			Func<NewsItem, bool> sameCode = n => n.NewsCode == code;
			if (type == "30" || type == "50") {
				sameCode = n => code.Length >= 3 && n.NewsCode.Length >= 3 && n.NewsCode.Substring(0, 3) == code.Substring(0, 3);
			}
			IEnumerable<NewsItem> items = mServer.Data.News.Where(sameCode);
			NewsItem found = null;
			switch (type) {
				case "4":
					found = items.FirstOrDefault(n => n.Time == at);
					break;
				case "3":
				case "30":
					found = items.Where(n => n.Time < at).OrderBy(n => n.Time).LastOrDefault();
					break;
				case "5":
				case "50":
					found = items.Where(n => n.Time > at).OrderBy(n => n.Time).FirstOrDefault();
					break;
			}
			if (found == null) found = new NewsItem { NewsCode = code, Time = at, HeadLine = "" };
			Send(Records.NewsBody(found));
		}

		#endregion

		#region charts

		/// <summary>
		/// Resolves "ContractMonth: M NF": the month whose data is sent, the month written in the
		/// rows, the month type and the month of the no-data header.
		/// </summary>
		private static bool ResolveMonth(Stock stock, string monthText, DateTime now, out int dataMonth, out long rowMonth, out string monthType, out long noneMonth) {
			string[] parts = monthText.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			long month;
			long.TryParse(parts.Length > 0 ? parts[0] : "", out month);
			string nf = parts.Length > 1 ? parts[1] : "";
			dataMonth = stock == null ? 0 : stock.NearMonth(now);
			switch (nf) {
				case "NEAR":
					rowMonth = dataMonth;
					monthType = "N";
					noneMonth = -1;
					break;
				case "FAR":
					dataMonth = stock == null ? 0 : stock.FarMonth();
					rowMonth = dataMonth;
					monthType = "F";
					noneMonth = -2;
					break;
				case "ALL":
					rowMonth = 0;
					monthType = " ";
					noneMonth = -3;
					break;
				default:
					dataMonth = (int)month;
					rowMonth = month;
					monthType = "E";
					noneMonth = month;
					break;
			}
			return stock != null && stock.Months.Contains(dataMonth);
		}

		/// <summary>
		/// Bars of a period after RenewTime (chart4price-start) or between chartfromtime and
		/// charttotime (Chart4PriceList), behind a refresh header; the no-data header when none.
		/// </summary>
		private void FourPrice(Dictionary<string, string> req, bool list, DateTime now) {
			string code = Get(req, "StockCode").Trim().ToUpper();
			string period = Get(req, "FourPriceType").Trim();
			int baseType = Records.FourPriceBase(period);
			if (baseType == 0) {
				Console.WriteLine("feed: unknown FourPriceType " + period);
				return;
			}
			Stock stock = mServer.Data.Find(code);
			int dataMonth;
			long rowMonth, noneMonth;
			string monthType;
			bool known = ResolveMonth(stock, Get(req, "ContractMonth"), now, out dataMonth, out rowMonth, out monthType, out noneMonth);
			DateTime from, to;
			if (list) {
				from = Records.ParseTime(Get(req, "chartfromtime"));
				to = Records.ParseTime(Get(req, "charttotime"));
				if (to == DateTime.MinValue) to = DateTime.MaxValue;
			} else {
				from = Records.ParseTime(Get(req, "RenewTime"));
				from = from == DateTime.MinValue ? from : from.AddSeconds(1);
				to = DateTime.MaxValue;
			}
			bool daily = MarketData.Minutes(period) == 0;
			List<Bar> bars = known ? mServer.Data.Bars(stock, dataMonth, period).Where(b => b.Time >= from && b.Time <= to).ToList() : new List<Bar>();
			int rowType = baseType + (list ? Records.LIST : Records.REFRESH);
			if (bars.Count == 0) {
				int occur = list && from != DateTime.MinValue ? Records.YMD(from) : Records.YMD(now);
				Send(Records.RefreshHeader(code, noneMonth, occur, 0, baseType + (list ? Records.LIST_NONE : Records.REFRESH_NONE)));
			} else {
				List<byte[]> frames = new List<byte[]>();
				frames.Add(Records.RefreshHeader(code, rowMonth, Records.YMD(now), bars.Count, rowType));
				foreach (Bar b in bars) {
					bool closed = b.Time.Date < now.Date;
					frames.Add(Records.FourPrice(rowType, null, rowMonth, monthType, b, daily, closed ? "F" : "", closed ? b.Time : now));
				}
				Send(frames);
			}
			if (!list && known && Get(req, "RealModeFlag").Trim() == "true") {
				Subscription s = new Subscription();
				s.Command = "chart4price-start";
				s.Code = code;
				s.MonthText = Get(req, "ContractMonth");
				s.Month = rowMonth;
				s.DataMonth = dataMonth;
				s.MonthType = monthType;
				s.Period = period;
				s.Type = baseType;
				Subscribe(s);
			}
		}

		/// <summary>
		/// Ticks of the last Days trading days of a month, behind a refresh header; the no-data header when none.
		/// </summary>
		private void Ticks(Dictionary<string, string> req, DateTime now) {
			string code = Get(req, "StockCode").Trim().ToUpper();
			string monthText = Get(req, "ContractMonth").Trim();
			long month;
			long.TryParse(monthText, out month);
			int days;
			if (!int.TryParse(Get(req, "Days").Trim(), out days) || days < 1) days = 1;
			Stock stock = mServer.Data.Find(code);
			List<Tick> ticks = stock == null ? new List<Tick>() : mServer.Data.Ticks(stock, (int)month);
			List<DateTime> dates = ticks.Select(t => t.Time.Date).Distinct().OrderByDescending(d => d).Take(days).ToList();
			ticks = ticks.Where(t => dates.Contains(t.Time.Date)).ToList();
			if (ticks.Count == 0) {
				Send(Records.RefreshHeader(code, month, Records.YMD(now), 0, Records.TICK_REFRESH_NONE));
			} else {
				List<byte[]> frames = new List<byte[]>();
				frames.Add(Records.RefreshHeader(code, month, Records.YMD(now), ticks.Count, Records.TICK_REFRESH));
				foreach (Tick t in ticks) frames.Add(Records.Tick(Records.TICK_REFRESH, null, month, t));
				Send(frames);
			}
			if (stock != null) {
				Subscription s = new Subscription();
				s.Command = "charttick-start";
				s.Code = code;
				s.MonthText = Get(req, "ContractMonth");
				s.Month = month;
				s.DataMonth = (int)month;
				s.Type = Records.TICK;
				Subscribe(s);
			}
		}

		/// <summary>
		/// Open interest and the dealers' and customers' volumes per day, week or month after
		/// RenewTime. Month 999999 asks for the joined near-month series.
		/// </summary>
		private void InnerFactor(Dictionary<string, string> req, DateTime now) {
			string code = Get(req, "StockCode").Trim().ToUpper();
			string period = Get(req, "FourPriceType").Trim();
			int[] types = Records.InnerFactorTypes(period);
			if (types == null) {
				Console.WriteLine("feed: no indicator for FourPriceType " + period);
				return;
			}
			long month;
			long.TryParse(Get(req, "ContractMonth").Trim(), out month);
			Stock stock = mServer.Data.Find(code);
			int dataMonth = stock != null && month == 999999 ? stock.NearMonth(now) : (int)month;
			DateTime from = Records.ParseTime(Get(req, "RenewTime"));
			from = from == DateTime.MinValue ? from : from.AddSeconds(1);
			List<Bar> bars = stock == null ? new List<Bar>() : mServer.Data.Bars(stock, dataMonth, period).Where(b => b.Time >= from).ToList();
			if (bars.Count == 0) {
				Send(Records.RefreshHeader(code, month, Records.YMD(now), 0, types[2]));
			} else {
				List<byte[]> frames = new List<byte[]>();
				frames.Add(Records.RefreshHeader(code, month, Records.YMD(now), bars.Count, types[1]));
				foreach (Bar b in bars) frames.Add(Records.InnerFactor(types[1], null, month, b, b.Time.Date < now.Date ? b.Time : now));
				Send(frames);
			}
			if (stock != null && Get(req, "RealModeFlag").Trim() == "true") {
				Subscription s = new Subscription();
				s.Command = "chartindicator-start";
				s.Code = code;
				s.MonthText = Get(req, "ContractMonth");
				s.Month = month;
				s.DataMonth = dataMonth;
				s.Period = period;
				s.Type = types[0];
				Subscribe(s);
			}
		}

		/// <summary>
		/// Seven prices per day after RenewTime, from the daily bars.
		/// </summary>
		private void SevenPrice(Dictionary<string, string> req, DateTime now) {
			string code = Get(req, "StockCode").Trim().ToUpper();
			long month;
			long.TryParse(Get(req, "ContractMonth").Trim(), out month);
			Stock stock = mServer.Data.Find(code);
			DateTime from = Records.ParseTime(Get(req, "RenewTime"));
			from = from == DateTime.MinValue ? from : from.AddSeconds(1);
			List<Bar> days = stock == null ? new List<Bar>() : mServer.Data.DailyBars(stock, (int)month);
			List<byte[]> frames = new List<byte[]>();
			for (int i = 0; i < days.Count; i++) {
				if (days[i].Time < from) continue;
				double prev = i > 0 ? days[i - 1].Close : 0;
				bool closed = days[i].Time.Date < now.Date;
				frames.Add(Records.SevenPrice(Records.HONNE7_REFRESH, null, month, "E", days[i], prev, closed, closed ? days[i].Time : now));
			}
			if (frames.Count == 0) {
				Send(Records.RefreshHeader(code, month, Records.YMD(now), 0, Records.HONNE7_REFRESH_NONE));
			} else {
				frames.Insert(0, Records.RefreshHeader(code, month, Records.YMD(now), frames.Count, Records.HONNE7_REFRESH));
				Send(frames);
			}
			if (stock != null && Get(req, "RealModeFlag").Trim() == "true") {
				Subscription s = new Subscription();
				s.Command = "chart7price-start";
				s.Code = code;
				s.MonthText = Get(req, "ContractMonth");
				s.Month = month;
				s.DataMonth = (int)month;
				s.Type = Records.HONNE7;
				Subscribe(s);
			}
		}

		#endregion

		#region prices and quotes

		private static readonly System.Globalization.CultureInfo Inv = System.Globalization.CultureInfo.InvariantCulture;

		private static string Price(Stock s, double v) {
			return v.ToString("F" + s.Decimals, Inv);
		}

		private static string Count(double v) {
			return v.ToString("0", Inv);
		}

		private static string Day(DateTime t) {
			return t.ToString("yyyy/MM/dd", Inv);
		}

		/// <summary>
		/// A request date: yyyyMMdd (or yyyy/MM/dd); MinValue when it does not parse.
		/// </summary>
		private static DateTime ParseDay(string text) {
			DateTime t;
			if (DateTime.TryParseExact(text.Trim(), new string[] { "yyyyMMdd", "yyyy/MM/dd", "yyyyMMdd HHmmss" }, Inv, System.Globalization.DateTimeStyles.None, out t)) return t.Date;
			return DateTime.MinValue;
		}

		/// <summary>
		/// The contract months that are listed on a day, nearest first; a month's row (sub-index)
		/// is its place in this list, counted from 1, as in the contract months of MENTELOGIN.
		/// A code without months (spot, rate, index) has the one "month" 0 in row 0, the
		/// instrument's row.
		/// </summary>
		private static List<int> LiveMonths(Stock s, DateTime day) {
			int now = day.Year * 100 + day.Month;
			return s.Months.Count == 0 ? new List<int> { 0 } : s.Months.Where(m => m >= now).ToList();
		}

		/// <summary>
		/// The row (sub-index) of the i-th listed month.
		/// </summary>
		private static int Row(Stock s, int i) {
			return s.Months.Count == 0 ? 0 : i + 1;
		}

		/// <summary>
		/// The price fields of an option code: in front (sub-index 0) the date, time and F-date;
		/// then one group a series, for each listed month (onlyMonth: that month alone, 0: all)
		/// whose underlying month has a board, 17 strikes a month around the strike nearest the
		/// underlying's previous close (the strikes the option board lays out), counted on from
		/// 1: month, strike, and for the put and the call (its ids are the put's plus 300) price,
		/// change, sell and buy quotes a tick away, high and low, priced from the underlying's board.
		/// </summary>
		private static List<Records.Group> OptionGroups(Stock opt, int onlyMonth, DateTime now) {
			List<Records.Group> groups = new List<Records.Group>();
			groups.Add(new Records.Group(0).Add(5, now.ToString("yyyyMMdd", Inv)).Add(6, now.ToString("HHmmss", Inv)).Add(22, now.ToString("yyyyMMdd", Inv)));
			List<int> months = LiveMonths(opt, now);
			for (int i = 0; i < months.Count; i++) {
				Board b;
				if ((onlyMonth != 0 && months[i] != onlyMonth) || !opt.OptionBase.Boards.TryGetValue(months[i], out b)) continue;
				double atm = Math.Floor(b.PrevClose / opt.StrikeWidth + 0.5) * opt.StrikeWidth;
				int month = months[i];
				for (int j = 0; j < 17; j++) {
					double k = atm + (j - 8) * opt.StrikeWidth;
					Records.Group g = new Records.Group(i * 17 + j + 1);
					g.Add(10, month.ToString(Inv)).Add(11, k.ToString(Inv));
					foreach (bool call in new bool[] { false, true }) {
						int id = call ? 300 : 0;
						Func<double, double> premium = f => opt.Premium(call, f, k, month, now);
						double last = premium(b.Last);
						g.Add(id + 15, "").Add(id + 16, Price(opt, last)).Add(id + 17, Price(opt, last - premium(b.PrevClose)));
						g.Add(id + 18, Price(opt, last + opt.TickWidth)).Add(id + 19, Price(opt, Math.Max(last - opt.TickWidth, 0)));
						g.Add(id + 28, "").Add(id + 29, Price(opt, premium(call ? b.High : b.Low)));
						g.Add(id + 30, "").Add(id + 31, Price(opt, premium(call ? b.Low : b.High)));
					}
					groups.Add(g);
				}
			}
			return groups;
		}

		/// <summary>
		/// The price fields of one contract month today: date, time, month, base (previous
		/// close), then when it has traded: open, high, low (each behind its empty sign code),
		/// current price, also as the latest close that the continuous-trading views show (neither
		/// for a call-auction code, whose model reads 15/16 as its first session: see AddSessions),
		/// the best sell and buy quotes (the same), change, volume and open interest (414, or 2314
		/// for a call-auction code).
		/// </summary>
		private static Records.Group PriceGroup(Stock s, int index, int month, Board b, DateTime now) {
			Records.Group g = new Records.Group(index);
			g.Add(5, (b != null ? b.Time : now).ToString("yyyyMMdd", Inv));
			g.Add(6, (b != null ? b.Time : now).ToString("HHmmss", Inv));
			g.Add(10, month.ToString(Inv));
			if (b == null) return g;
			g.Add(21, Price(s, b.PrevClose));
			if (b.Volume > 0) {
				// the change before the prices: a view colours a new price by the change it holds;
				// for a code without months right after the current price, as the spot views work
				// out the previous close from the current price when the change comes
				if (s.Months.Count > 0) g.Add(17, Price(s, b.Change));
				g.Add(24, "").Add(25, Price(s, b.Open));
				g.Add(28, "").Add(29, Price(s, b.High));
				g.Add(30, "").Add(31, Price(s, b.Low));
				if (!s.Itayose) g.Add(15, "").Add(16, Price(s, b.Last));
				if (s.Months.Count == 0) g.Add(17, Price(s, b.Change));
				if (!s.Itayose) g.Add(32, "").Add(33, Price(s, b.Last));
				if (!s.Itayose) g.Add(18, b.SellPrice[0] != 0 ? Price(s, b.SellPrice[0]) : "").Add(19, b.BuyPrice[0] != 0 ? Price(s, b.BuyPrice[0]) : "");
				g.Add(20, Count(b.Volume));
				g.Add(s.Itayose ? 2314 : 414, Count(b.OpenInterest));
			}
			return g;
		}

		/// <summary>
		/// Price-Start: today's prices of every listed month of a code (the no-data answer for
		/// an unknown code) and in front (sub-index 0) the open interest of all months together,
		/// or an option code's series; then the live prices as they move.
		/// </summary>
		private void Price(Dictionary<string, string> req, DateTime now) {
			string code = Get(req, "stockcode").Trim();
			Stock stock = mServer.Data.Find(code);
			if (stock == null) {
				Send(Records.FieldsNone(Records.PRICE_REFRESH_NONE, code));
				return;
			}
			List<Records.Group> groups = new List<Records.Group>();
			List<int> months = LiveMonths(stock, now);
			lock (mServer.Data) {
				if (stock.OptionBase != null) {
					groups = OptionGroups(stock, 0, now);
				} else {
					for (int i = 0; i < months.Count; i++) {
						Board b;
						stock.Boards.TryGetValue(months[i], out b);
						groups.Add(PriceGroup(stock, Row(stock, i), months[i], b, now));
					}
					AddSessions(stock, now.Date, DateTime.MinValue, groups);
					if (stock.Months.Count > 0) groups.Insert(0, new Records.Group(0).Add(stock.Itayose ? 2314 : 414, Count(months.Where(stock.Boards.ContainsKey).Sum(m => stock.Boards[m].OpenInterest))));
				}
			}
			Send(Records.Fields(Records.PRICE_REFRESH, code, groups));
			Subscription sub = new Subscription();
			sub.Command = "price-start";
			sub.Code = code;
			sub.Type = Records.PRICE;
			Subscribe(sub);
		}

		/// <summary>
		/// PastPrice: each month listed that day (date, month) with its bar of the day (base, open,
		/// high, low, close, change, volume); a record with no group when the day has no bar. The day is
		/// targetdate (plgettype 1 or empty), or the business day before it (0) or after it (2):
		/// the nearest day on which a month of the code has a bar.
		/// </summary>
		private void PastPrice(Dictionary<string, string> req) {
			string code = Get(req, "stockcode").Trim();
			DateTime day = ParseDay(Get(req, "targetdate"));
			Stock stock = mServer.Data.Find(code);
			List<Records.Group> groups = new List<Records.Group>();
			string getType = Get(req, "plgettype").Trim();
			if (stock != null && (getType == "0" || getType == "2")) {
				List<DateTime> days = stock.Months.SelectMany(m => mServer.Data.DailyBars(stock, m)).Select(b => b.Time.Date).ToList();
				day = getType == "0" ? days.Where(d => d < day).DefaultIfEmpty().Max() : days.Where(d => d > day).DefaultIfEmpty().Min();
			}
			if (stock != null) {
				List<int> months = LiveMonths(stock, day);
				bool traded = false;
				for (int i = 0; i < months.Count; i++) {
					List<Bar> bars = mServer.Data.DailyBars(stock, months[i]);
					int at = bars.FindIndex(b => b.Time.Date == day);
					// every listed month keeps its row (the views number their rows by sub-index)
					Records.Group g = new Records.Group(Row(stock, i));
					g.Add(5, day.ToString("yyyyMMdd", Inv));
					g.Add(10, months[i].ToString(Inv));
					groups.Add(g);
					if (at < 0) continue;
					traded = true;
					Bar bar = bars[at];
					if (at > 0) g.Add(21, Price(stock, bars[at - 1].Close));
					if (at > 0) g.Add(17, Price(stock, bar.Close - bars[at - 1].Close));
					g.Add(24, "").Add(25, Price(stock, bar.Open));
					g.Add(28, "").Add(29, Price(stock, bar.High));
					g.Add(30, "").Add(31, Price(stock, bar.Low));
					g.Add(32, "").Add(33, Price(stock, bar.Close));
					g.Add(20, Count(bar.Volume));
				}
				if (!traded) groups.Clear();
				AddSessions(stock, day, DateTime.MinValue, groups);
			}
			Send(Records.Fields(Records.PAST_PRICE, code, groups));
		}

		/// <summary>
		/// Start hours of the six sessions (節) of a call-auction day, morning 1-3 and afternoon
		/// 1-3; a trade belongs to the last session begun at its time (an earlier one to the first).
		/// </summary>
		private static readonly int[] SessionHours = { 9, 10, 11, 13, 14, 15 };

		private static int Session(DateTime t) {
			int k = 0;
			while (k + 1 < SessionHours.Length && t.Hour >= SessionHours[k + 1]) k++;
			return k;
		}

		/// <summary>
		/// The trades of one month on a day: its ticks, or else the day's bar as one trade at
		/// its close in the last session.
		/// </summary>
		private List<Tick> DayTrades(Stock s, int month, DateTime day) {
			List<Tick> trades = mServer.Data.Ticks(s, month).Where(t => t.Time.Date == day).ToList();
			Bar bar = mServer.Data.DailyBars(s, month).FirstOrDefault(b => b.Time.Date == day);
			if (trades.Count == 0 && bar != null) {
				Tick t = new Tick();
				t.Time = day.AddHours(SessionHours[SessionHours.Length - 1]);
				t.Price = bar.Close;
				t.Volume = bar.Volume;
				trades.Add(t);
			}
			return trades;
		}

		/// <summary>
		/// For a call-auction code, the session fields its model reads (the ids of the first
		/// session plus 100 per session): to each month's group (sub-index = row of the months
		/// listed on the day) per session traded its date, time, month and price (behind its
		/// empty sign code) and the month's volume of the day (2313); and in front a group of
		/// all months (sub-index 0) with each session's volume (1613 plus 100 per session).
		/// Only the sessions with a trade after since are sent (MinValue: all).
		/// </summary>
		private void AddSessions(Stock s, DateTime day, DateTime since, List<Records.Group> groups) {
			if (!s.Itayose) return;
			List<int> months = LiveMonths(s, day);
			double[] volumes = new double[SessionHours.Length];
			bool[] fresh = new bool[SessionHours.Length];
			for (int i = 0; i < months.Count; i++) {
				List<Tick> trades = DayTrades(s, months[i], day);
				Records.Group g = groups.FirstOrDefault(x => x.SubIndex == i + 1);
				for (int k = 0; k < SessionHours.Length; k++) {
					List<Tick> session = trades.Where(t => Session(t.Time) == k).ToList();
					if (session.Count == 0) continue;
					volumes[k] += session.Sum(t => t.Volume);
					Tick last = session[session.Count - 1];
					if (last.Time <= since) continue;
					fresh[k] = true;
					if (g != null) {
						g.Add(k * 100 + 5, day.ToString("yyyyMMdd", Inv)).Add(k * 100 + 6, last.Time.ToString("HHmmss", Inv)).Add(k * 100 + 10, months[i].ToString(Inv));
						g.Add(k * 100 + 15, "").Add(k * 100 + 16, Price(s, last.Price));
					}
				}
				if (g != null && trades.Any(t => t.Time > since)) g.Add(2313, Count(trades.Sum(t => t.Volume)));
			}
			Records.Group all = new Records.Group(0);
			for (int k = 0; k < SessionHours.Length; k++) {
				if (fresh[k]) all.Add(k * 100 + 1613, Count(volumes[k]));
			}
			if (all.Fields.Count > 0) groups.Insert(0, all);
		}

		/// <summary>
		/// lastclose, lastclose2, lastclose3: per month listed on todate, from the daily bars
		/// before todate: the last close and its date, volume and open interest of that day, the
		/// month's highest and lowest price, volume and open interest with their dates; and for
		/// all months together (sub-index 0) the volume and open interest of that day with their
		/// highest and lowest since the start of that year (volume first: the views show 5000,
		/// 5006, 7000 ... as 出来高 and 5001, 5010, 7001 ... as 取組高). A record with no group when there is
		/// no earlier day.
		/// </summary>
		private void LastClose(Dictionary<string, string> req, int type) {
			string code = Get(req, "stockcode").Trim();
			DateTime day = ParseDay(Get(req, "todate"));
			if (day == DateTime.MinValue) day = DateTime.Today;
			Stock stock = mServer.Data.Find(code);
			List<Records.Group> groups = new List<Records.Group>();
			Dictionary<DateTime, double[]> totals = new Dictionary<DateTime, double[]>();
			if (stock != null) {
				List<int> months = LiveMonths(stock, day);
				for (int i = 0; i < months.Count; i++) {
					List<Bar> bars = mServer.Data.DailyBars(stock, months[i]).Where(b => b.Time.Date < day).ToList();
					if (bars.Count == 0) continue;
					foreach (Bar b in bars) {
						double[] t;
						if (!totals.TryGetValue(b.Time.Date, out t)) totals[b.Time.Date] = t = new double[2];
						t[0] += b.OpenInterest;
						t[1] += b.Volume;
					}
					Bar last = bars[bars.Count - 1];
					Bar high = bars.OrderByDescending(b => b.High).First();
					Bar low = bars.OrderBy(b => b.Low).First();
					Bar oiHigh = bars.OrderByDescending(b => b.OpenInterest).First();
					Bar oiLow = bars.OrderBy(b => b.OpenInterest).First();
					Bar volHigh = bars.OrderByDescending(b => b.Volume).First();
					Bar volLow = bars.OrderBy(b => b.Volume).First();
					Records.Group g = new Records.Group(Row(stock, i));
					g.ContractMonth = months[i].ToString(Inv);
					g.Add(4000, Price(stock, last.Close)).Add(4001, Day(last.Time));
					g.Add(5000, Count(last.Volume)).Add(5001, Count(last.OpenInterest));
					g.Add(5002, Price(stock, high.High)).Add(5003, Day(high.Time));
					g.Add(5004, Price(stock, low.Low)).Add(5005, Day(low.Time));
					g.Add(5006, Count(volHigh.Volume)).Add(5007, Day(volHigh.Time));
					g.Add(5008, Count(volLow.Volume)).Add(5009, Day(volLow.Time));
					g.Add(5010, Count(oiHigh.OpenInterest)).Add(5011, Day(oiHigh.Time));
					g.Add(5012, Count(oiLow.OpenInterest)).Add(5013, Day(oiLow.Time));
					groups.Add(g);
				}
			}
			if (totals.Count > 0) {
				DateTime lastDay = totals.Keys.Max();
				List<KeyValuePair<DateTime, double[]>> year = totals.Where(kv => kv.Key.Year == lastDay.Year).ToList();
				KeyValuePair<DateTime, double[]> oiHigh = year.OrderByDescending(kv => kv.Value[0]).First();
				KeyValuePair<DateTime, double[]> oiLow = year.OrderBy(kv => kv.Value[0]).First();
				KeyValuePair<DateTime, double[]> volHigh = year.OrderByDescending(kv => kv.Value[1]).First();
				KeyValuePair<DateTime, double[]> volLow = year.OrderBy(kv => kv.Value[1]).First();
				Records.Group g = new Records.Group(0);
				g.Add(7000, Count(totals[lastDay][1])).Add(7001, Count(totals[lastDay][0]));
				g.Add(7002, Count(volHigh.Value[1])).Add(7003, Day(volHigh.Key));
				g.Add(7004, Count(volLow.Value[1])).Add(7005, Day(volLow.Key));
				g.Add(7006, Count(oiHigh.Value[0])).Add(7007, Day(oiHigh.Key));
				g.Add(7008, Count(oiLow.Value[0])).Add(7009, Day(oiLow.Key));
				groups.Insert(0, g);
			}
			Send(Records.BeforePrice(type, code, groups));
		}

		/// <summary>
		/// The quote fields of one contract month: date, time, month, time of the current
		/// price, current price, base price, then the five sell and five buy levels (sign code,
		/// price, quantity) in the ids the quote model reads.
		/// </summary>
		private static Records.Group KehaiGroup(Stock s, int index, Board b) {
			int[] sell = { 19, 22, 25, 37, 40 };
			int[] buy = { 28, 31, 34, 43, 46 };
			Records.Group g = new Records.Group(index);
			g.Add(5, b.Time.ToString("yyyyMMdd", Inv)).Add(6, b.Time.ToString("HHmmss", Inv)).Add(10, b.Month.ToString(Inv));
			if (b.Volume > 0) g.Add(12, b.Time.ToString("HHmmss", Inv)).Add(15, Price(s, b.Last));
			g.Add(16, Price(s, b.PrevClose));
			for (int i = 0; i < 5; i++) {
				g.Add(sell[i], "").Add(sell[i] + 1, b.SellPrice[i] != 0 ? Price(s, b.SellPrice[i]) : "").Add(sell[i] + 2, b.SellQty[i] != 0 ? Count(b.SellQty[i]) : "");
			}
			for (int i = 0; i < 5; i++) {
				g.Add(buy[i], "").Add(buy[i] + 1, b.BuyPrice[i] != 0 ? Price(s, b.BuyPrice[i]) : "").Add(buy[i] + 2, b.BuyQty[i] != 0 ? Count(b.BuyQty[i]) : "");
			}
			return g;
		}

		/// <summary>
		/// Kehai-Start: the quotes of every listed month that has a board (the no-data answer
		/// when none), then the live quotes as prices move.
		/// </summary>
		private void Kehai(Dictionary<string, string> req, DateTime now) {
			string code = Get(req, "stockcode").Trim();
			Stock stock = mServer.Data.Find(code);
			List<Records.Group> groups = new List<Records.Group>();
			if (stock != null) {
				List<int> months = LiveMonths(stock, now);
				lock (mServer.Data) {
					for (int i = 0; i < months.Count; i++) {
						Board b;
						if (stock.Boards.TryGetValue(months[i], out b)) groups.Add(KehaiGroup(stock, Row(stock, i), b));
					}
				}
			}
			if (groups.Count == 0) {
				Send(Records.FieldsNone(Records.KEHAI_REFRESH_NONE, code));
				return;
			}
			Send(Records.Fields(Records.KEHAI_REFRESH, code, groups));
			Subscription sub = new Subscription();
			sub.Command = "kehai-start";
			sub.Code = code;
			sub.Type = Records.KEHAI;
			Subscribe(sub);
		}

		#endregion

		/// <summary>
		/// Live records for this connection's subscriptions after a price step, and the headlines
		/// whose time came in (since, now].
		/// </summary>
		public void SendLive(List<KeyValuePair<Stock, Board>> moved, DateTime since, DateTime now) {
			Subscription[] subs;
			lock (mSubs) subs = mSubs.ToArray();
			List<byte[]> frames = new List<byte[]>();
			MarketData data = mServer.Data;
			foreach (Subscription s in subs) {
				if (s.Command.EndsWith("newshead-start")) {
					foreach (NewsItem n in data.NewsOf(s.Code).Where(n => n.Time > since && n.Time <= now)) {
						frames.Add(Records.News(s.Type, n, now));
					}
					continue;
				}
				if (s.Command == "price-start" || s.Command == "kehai-start") {
					Stock option = data.Find(s.Code);
					foreach (KeyValuePair<Stock, Board> m in moved.Where(m => option != null && m.Key == option.OptionBase)) {
						lock (data) frames.Add(Records.Fields(s.Type, s.Code, OptionGroups(option, m.Value.Month, now)));
					}
					foreach (KeyValuePair<Stock, Board> m in moved.Where(m => string.Equals(m.Key.Code, s.Code, StringComparison.OrdinalIgnoreCase))) {
						int i = LiveMonths(m.Key, now).IndexOf(m.Value.Month);
						if (i < 0) continue;
						lock (data) {
							List<Records.Group> groups = new List<Records.Group>();
							groups.Add(s.Command == "price-start" ? PriceGroup(m.Key, Row(m.Key, i), m.Value.Month, m.Value, now) : KehaiGroup(m.Key, Row(m.Key, i), m.Value));
							if (s.Command == "price-start") AddSessions(m.Key, now.Date, since, groups);
							frames.Add(Records.Fields(s.Type, s.Code, groups));
						}
					}
					continue;
				}
				KeyValuePair<Stock, Board> hit = moved.FirstOrDefault(m => m.Key.Code == s.Code && m.Value.Month == s.DataMonth);
				if (hit.Key == null) continue;
				switch (s.Command) {
					case "chart4price-start": {
						List<Bar> bars = data.Bars(hit.Key, s.DataMonth, s.Period);
						if (bars.Count > 0) frames.Add(Records.FourPrice(s.Type, s.Code, s.Month, s.MonthType, bars[bars.Count - 1], MarketData.Minutes(s.Period) == 0, "", now));
						break;
					}
					case "charttick-start": {
						List<Tick> ticks = data.Ticks(hit.Key, s.DataMonth);
						frames.Add(Records.Tick(s.Type, s.Code, s.Month, ticks[ticks.Count - 1]));
						break;
					}
					case "chartindicator-start": {
						List<Bar> bars = data.Bars(hit.Key, s.DataMonth, s.Period);
						if (bars.Count > 0) frames.Add(Records.InnerFactor(s.Type, s.Code, s.Month, bars[bars.Count - 1], now));
						break;
					}
					case "chart7price-start": {
						List<Bar> days = data.DailyBars(hit.Key, s.DataMonth);
						double prev = days.Count > 1 ? days[days.Count - 2].Close : 0;
						if (days.Count > 0) frames.Add(Records.SevenPrice(s.Type, s.Code, s.Month, "E", days[days.Count - 1], prev, false, now));
						break;
					}
				}
			}
			Send(frames);
		}
	}
}
