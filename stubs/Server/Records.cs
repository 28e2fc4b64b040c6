// Stand-in for the market-data server's encoders: each method writes one record in the
// layout that the client's Creator for its type reads (Dorriren/src/Core/*Creator.cs,
// Profit/DPfMCLogin*Creator.cs), field by field in the Creator's read order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace StubServer {
	public static class Records {
		public const int PONG = 32768;
		public const int CERTIFICATION = 4369;
		public const int USER_SIGNAL = 4609;
		public const int MASTER_SIGNAL = 4321;
		/// <summary>Master signal kinds sent: the gateway time alone, a contract month rolled over.</summary>
		public const int SIGNAL_NONE = 0, SIGNAL_CONTRACT_MONTH = 1;
		public const int MENTE = 4353;
		public const int MENTELOGIN = 4354;
		public const int REFRESHHEADER = 449;
		public const int NEWS = 33;
		public const int NEWS_REFRESH = 40;
		public const int NEWS_REFRESH_NONE = 37;
		public const int NEWS_PRINT_OFFSET = 4624;
		public const int NEWSBODY = 49;
		public const int TICK = 65;
		public const int TICK_REFRESH = 66;
		public const int TICK_REFRESH_NONE = 69;
		public const int HONNE7 = 177;
		public const int HONNE7_REFRESH = 178;
		public const int HONNE7_REFRESH_NONE = 181;
		/// <summary>Offsets of a bar family from its base type.</summary>
		public const int REFRESH = 1, REFRESH_NONE = 4, LIST = 6, LIST_NONE = 7;

		/// <summary>
		/// Base type of a bar period (FourPriceType text), 0 for an unknown one.
		/// </summary>
		public static int FourPriceBase(string period) {
			switch (period) {
				case "1-Min": return 241;
				case "5-Min": return 81;
				case "15-Min": return 225;
				case "30-Min": return 513;
				case "1-Hour": return 97;
				case "2-Hour": return 529;
				case "4-Hour": return 545;
				case "1-Day": return 113;
				case "1-Week": return 129;
				case "1-Month": return 145;
				case "1-Setsu": return 161;
			}
			return 0;
		}

		/// <summary>
		/// Types of the indicator family of a period: live, refresh, refresh-none; null for other periods.
		/// </summary>
		public static int[] InnerFactorTypes(string period) {
			switch (period) {
				case "1-Day": return new int[] { 4417, 4418, 4421 };
				case "1-Week": return new int[] { 4433, 4434, 4437 };
				case "1-Month": return new int[] { 4449, 4450, 4453 };
			}
			return null;
		}

		public static int YMD(DateTime t) {
			return t.Year * 10000 + t.Month * 100 + t.Day;
		}

		public static int HMS(DateTime t) {
			return t.Hour * 10000 + t.Minute * 100 + t.Second;
		}

		/// <summary>DPingPongCreator: the type alone.</summary>
		public static byte[] Pong() {
			return new Record(PONG).ToFrame();
		}

		/// <summary>DDGCertificationCreator: one bool.</summary>
		public static byte[] Certification(bool ok) {
			return new Record(CERTIFICATION).Bool(ok).ToFrame();
		}

		/// <summary>DUserSignalCreator: gateway name, port, login time.</summary>
		public static byte[] UserSignal(string dgName, string port, DateTime loginTime) {
			return new Record(USER_SIGNAL).Str(dgName).Str(port).Date(loginTime).ToFrame();
		}

		/// <summary>DMasterSignalCreator: gateway time, signal kind.</summary>
		public static byte[] MasterSignal(DateTime gatewayTime, int signal) {
			return new Record(MASTER_SIGNAL).Date(gatewayTime).I16(signal).ToFrame();
		}

		/// <summary>
		/// DPfMCLoginBFCreator (MENTE): a count per master table (menus, URLs, servers, messages,
		/// tax); 0 means the client's copy is current and carries no rows.
		/// </summary>
		public static byte[] Mente() {
			Record r = new Record(MENTE);
			for (int i = 0; i < 5; i++) r.I16(0);
			return r.ToFrame();
		}

		/// <summary>
		/// DPfMCLoginAFCreator (MENTELOGIN): ten master tables. The contract months (table 4, for
		/// which the request names no time) are sent every time: the listed months of each stock
		/// that have not expired, with their order from the near end and from the far end. The
		/// other tables are sent empty (the client's copy is current).
		/// </summary>
		public static byte[] MenteLogin(IEnumerable<Stock> stocks, DateTime now) {
			Record r = new Record(MENTELOGIN);
			r.I16(0).I16(0).I16(0);
			int nowMonth = now.Year * 100 + now.Month;
			List<KeyValuePair<Stock, List<int>>> live = stocks
				.Select(s => new KeyValuePair<Stock, List<int>>(s, s.Months.Where(m => m >= nowMonth).ToList()))
				.Where(kv => kv.Value.Count > 0).ToList();
			r.I16(live.Count);
			if (live.Count > 0) {
				r.Date(now);
				foreach (KeyValuePair<Stock, List<int>> kv in live) {
					r.Str(kv.Key.Code).I16(kv.Value.Count);
					for (int i = 0; i < kv.Value.Count; i++) {
						r.I32(kv.Value[i]).I16(i + 1).I16(kv.Value.Count - i).Str("").I32(kv.Key.Magnification);
					}
				}
			}
			for (int i = 0; i < 6; i++) r.I16(0);
			return r.ToFrame();
		}

		/// <summary>DChartCreator.GetRefreshHead: code, month, date, body size, carried type.</summary>
		public static byte[] RefreshHeader(string code, long month, int occurDate, int bodySize, int bodyType) {
			return new Record(REFRESHHEADER).Str(code).I32(month).I32(occurDate).I32(bodySize).I16(bodyType).ToFrame();
		}

		/// <summary>
		/// DChartFourPriceCreator: a refresh/list row (code null) or a live row (code first).
		/// </summary>
		public static byte[] FourPrice(int type, string code, long month, string monthType, Bar bar, bool daily, string closeFlag, DateTime updateTime) {
			Record r = new Record(type);
			if (code != null) r.Str(code);
			int date = YMD(bar.Time);
			int time = daily ? 0 : HMS(bar.Time);
			r.I32(month).I32(date).I32(time).Fixed(monthType, 1).I32(date).I32(time);
			r.F64(bar.Open).Fixed("", 3);
			r.F64(bar.High).Fixed("", 3);
			r.F64(bar.Low).Fixed("", 3);
			r.F64(bar.Close).Fixed(closeFlag, 3);
			r.F64(bar.Volume).F64(bar.Volume);
			r.I16(0).Date(updateTime);
			return r.ToFrame();
		}

		/// <summary>
		/// DChartTickCreator: a refresh row (code null) or a live row. The flag is read unpadded, so it is sent as spaces.
		/// </summary>
		public static byte[] Tick(int type, string code, long month, Tick t) {
			Record r = new Record(type);
			if (code != null) r.Str(code);
			r.I32(month).I32(YMD(t.Time)).I32(HMS(t.Time)).F64(t.Price).Fixed("   ", 3).F64(t.Volume).F64(t.TotalVolume).Date(t.Time);
			return r.ToFrame();
		}

		/// <summary>
		/// DChartInnerFactorCreator: a refresh row (code null) or a live row.
		/// </summary>
		public static byte[] InnerFactor(int type, string code, long month, Bar bar, DateTime updateTime) {
			Record r = new Record(type);
			if (code != null) r.Str(code);
			int date = YMD(bar.Time);
			r.I32(month).I32(date).I32(0).I32(date).I32(0);
			r.F64(bar.Volume).F64(bar.OpenInterest).F64(bar.SelfSell).F64(bar.SelfBuy).F64(bar.CustomerSell).F64(bar.CustomerBuy);
			r.I16(0).Date(updateTime);
			return r.ToFrame();
		}

		/// <summary>
		/// DChartSevenPriceCreator: previous close, saya open, open, pre-close, saya close, close,
		/// final close (price, flag, volume each), then the update time. A price the day did not
		/// have is sent as 0; the final close of a closed day is flagged F. The flags are read
		/// unpadded, so they are sent padded with spaces.
		/// </summary>
		public static byte[] SevenPrice(int type, string code, long month, string monthType, Bar bar, double prevClose, bool closed, DateTime updateTime) {
			Record r = new Record(type);
			if (code != null) r.Str(code);
			r.I32(month).I32(YMD(bar.Time)).I32(0).Fixed(monthType, 1);
			r.F64(prevClose).Fixed("   ", 3).F64(0);
			r.F64(0).Fixed("   ", 3).F64(0);
			r.F64(bar.Open).Fixed("   ", 3).F64(0);
			r.F64(0).Fixed("   ", 3).F64(0);
			r.F64(0).Fixed("   ", 3).F64(0);
			r.F64(bar.Close).Fixed("   ", 3).F64(bar.Volume);
			r.F64(closed ? bar.Close : 0).Fixed(closed ? "F  " : "   ", 3).F64(closed ? bar.Volume : 0);
			r.Date(updateTime);
			return r.ToFrame();
		}

		/// <summary>DNewsCreator: one headline.</summary>
		public static byte[] News(int type, NewsItem n, DateTime gatewayTime) {
			return new Record(type).Str(n.NewsCode).Date(n.Time).Date(n.Time).Date(n.Time)
				.Str("").Str(n.Genre).Str(n.HeadLine).Str(n.SearchCode).Date(gatewayTime).ToFrame();
		}

		/// <summary>DNewsCreator: the no-headline answer of a search.</summary>
		public static byte[] NewsNone(int type, string searchCode, DateTime gatewayTime, DateTime requestTime) {
			return new Record(type).Str(searchCode).Date(gatewayTime).Date(requestTime).ToFrame();
		}

		/// <summary>DNewsBodyCreator: code, news time, receive time, headline, lines.</summary>
		public static byte[] NewsBody(NewsItem n) {
			Record r = new Record(NEWSBODY).Str(n.NewsCode).Date(n.Time).Date(n.Time).Str(n.HeadLine).I16(n.Body.Count);
			foreach (string line in n.Body) r.Str(line);
			return r.ToFrame();
		}

		public const int PRICE = 17;
		public const int PRICE_REFRESH = 18;
		public const int PRICE_REFRESH_NONE = 21;
		public const int PAST_PRICE = 4465;
		public const int KEHAI = 193;
		public const int KEHAI_REFRESH = 194;
		public const int KEHAI_REFRESH_NONE = 197;
		public const int LASTCLOSE = 4401;
		public const int LASTCLOSE2 = 4497;
		public const int LASTCLOSE3 = 4498;

		/// <summary>
		/// One group of a price or quote record: sub-index (contract-month row, 0 = the instrument)
		/// and its fields (id, text value) in wire order.
		/// </summary>
		public class Group {
			public int SubIndex;
			public string ContractMonth = "";
			public List<KeyValuePair<int, string>> Fields = new List<KeyValuePair<int, string>>();

			public Group(int subIndex) {
				SubIndex = subIndex;
			}

			public Group Add(int fid, string val) {
				Fields.Add(new KeyValuePair<int, string>(fid, val));
				return this;
			}
		}

		/// <summary>
		/// DPLCreator (PRICE, PRICE_REFRESH, PAST_PRICE) and DKehaiCreator (KEHAI, KEHAI_REFRESH):
		/// code, then per group its sub-index and fields.
		/// </summary>
		public static byte[] Fields(int type, string code, IList<Group> groups) {
			Record r = new Record(type).Str(code).I16(groups.Count);
			foreach (Group g in groups) {
				r.I16(g.SubIndex).I16(g.Fields.Count);
				foreach (KeyValuePair<int, string> f in g.Fields) r.I16(f.Key).Str(f.Value);
			}
			return r.ToFrame();
		}

		/// <summary>
		/// DPLBeforePriceCreator (LASTCLOSE, 2, 3): code, then per group its sub-index, its
		/// contract month text and fields.
		/// </summary>
		public static byte[] BeforePrice(int type, string code, IList<Group> groups) {
			Record r = new Record(type).Str(code).I16(groups.Count);
			foreach (Group g in groups) {
				r.I16(g.SubIndex).Str(g.ContractMonth).I16(g.Fields.Count);
				foreach (KeyValuePair<int, string> f in g.Fields) r.I16(f.Key).Str(f.Value);
			}
			return r.ToFrame();
		}

		/// <summary>DPLCreator / DKehaiCreator: the no-data answer for a code (PRICE_REFRESH_NONE, KEHAI_REFRESH_NONE).</summary>
		public static byte[] FieldsNone(int type, string code) {
			return new Record(type).Str(code).ToFrame();
		}

		/// <summary>
		/// A request time (yyyyMMdd HHmmss, or yyyyMMdd) or MinValue when it does not parse.
		/// </summary>
		public static DateTime ParseTime(string text) {
			DateTime t;
			if (text != null && DateTime.TryParseExact(text.Trim(), new string[] { "yyyyMMdd HHmmss", "yyyyMMdd" },
				CultureInfo.InvariantCulture, DateTimeStyles.None, out t)) return t;
			return DateTime.MinValue;
		}
	}
}
