// Stand-in for the market-data server's store: loads the stocks, their boards (prices),
// quotes, daily bars, ticks and news from the plain text data file (market.txt), answers
// the feed's look-ups from them, and moves the boards' prices on a timer so that the
// client's boards update.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace StubServer {
	/// <summary>
	/// One daily bar or one bar built from ticks.
	/// </summary>
	public class Bar {
		public DateTime Time;
		public double Open;
		public double High;
		public double Low;
		public double Close;
		public double Volume;
		public double OpenInterest;
		public double SelfSell;
		public double SelfBuy;
		public double CustomerSell;
		public double CustomerBuy;
	}

	/// <summary>
	/// One trade.
	/// </summary>
	public class Tick {
		public DateTime Time;
		public double Price;
		public double Volume;
		public double TotalVolume;
	}

	/// <summary>
	/// Today's session of one contract month: prices, volume and the quote ladder.
	/// </summary>
	public class Board {
		public int Month;
		public DateTime Time;
		public double PrevClose;
		public double Open;
		public double High;
		public double Low;
		public double Last;
		public double Volume;
		public double OpenInterest;
		public double LastVolume;
		/// <summary>Sell and buy levels, best first: price and quantity.</summary>
		public double[] SellPrice = new double[5];
		public double[] SellQty = new double[5];
		public double[] BuyPrice = new double[5];
		public double[] BuyQty = new double[5];

		public double Change {
			get { return Last - PrevClose; }
		}
	}

	public class Stock {
		public string Code;
		public int Decimals;
		public double TickWidth;
		public int Magnification;
		/// <summary>Traded by call auction in sessions (板寄せ) rather than continuously.</summary>
		public bool Itayose;
		/// <summary>An option code: its underlying futures code, the step of its strikes and the volatility it is priced with.</summary>
		public Stock OptionBase;
		public double StrikeWidth;
		public double Volatility;
		public List<int> Months = new List<int>();
		public Dictionary<int, Board> Boards = new Dictionary<int, Board>();
		public Dictionary<int, List<Bar>> Bars = new Dictionary<int, List<Bar>>();
		public Dictionary<int, List<Tick>> Ticks = new Dictionary<int, List<Tick>>();
		internal Random Walk;

		/// <summary>
		/// Near month: the first month not yet expired (yyyyMM at or after today), else the last one.
		/// </summary>
		public int NearMonth(DateTime today) {
			int now = today.Year * 100 + today.Month;
			foreach (int m in Months) {
				if (m >= now) return m;
			}
			return Months.Count > 0 ? Months[Months.Count - 1] : 0;
		}

		/// <summary>
		/// Far month: the last listed month.
		/// </summary>
		public int FarMonth() {
			return Months.Count > 0 ? Months[Months.Count - 1] : 0;
		}

		/// <summary>
		/// Price of a put or call of this option code at strike k of a month when its underlying
		/// trades at f (the normal model: the spread of f until the month is out is f times the
		/// volatility times the square root of the years left; the normal distribution by its
		/// logistic approximation), rounded to the tick width.
		/// </summary>
		public double Premium(bool call, double f, double k, int month, DateTime now) {
			double years = Math.Max((new DateTime(month / 100, month % 100, 1).AddMonths(1) - now).TotalDays, 1) / 365;
			double spread = f * Volatility * Math.Sqrt(years);
			double d = (call ? f - k : k - f) / spread;
			double p = (call ? f - k : k - f) / (1 + Math.Exp(-1.702 * d)) + spread * Math.Exp(-d * d / 2) / Math.Sqrt(2 * Math.PI);
			return Math.Round(p / TickWidth) * TickWidth;
		}
	}

	public class NewsItem {
		public string NewsCode;
		public string SearchCode;
		public string Genre;
		public DateTime Time;
		public string HeadLine;
		public List<string> Body = new List<string>();
	}

	public class MarketData {
		public Dictionary<string, Stock> Stocks = new Dictionary<string, Stock>(StringComparer.OrdinalIgnoreCase);
		public List<NewsItem> News = new List<NewsItem>();
		private DateTime mToday;

		/// <summary>
		/// Reads market.txt. Each line starts with its kind; # starts a comment.
		/// </summary>
		public static MarketData Load(string path, DateTime now) {
			MarketData data = new MarketData();
			data.mToday = now.Date;
			NewsItem lastNews = null;
			int lineNo = 0;
			foreach (string raw in File.ReadAllLines(path)) {
				lineNo++;
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				string[] f = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				try {
					switch (f[0]) {
						case "stock": {
							Stock s = new Stock();
							s.Code = f[1].ToUpper();
							s.Decimals = Int(f[2]);
							s.TickWidth = Num(f[3]);
							s.Magnification = Int(f[4]);
							s.Months = f[5] == "-" ? new List<int>() : f[5].Split(',').Select(Int).OrderBy(m => m).ToList();
							s.Itayose = f.Length > 6 && f[6] == "itayose";
							if (f.Length > 9 && f[6] == "option") {
								s.OptionBase = data.Stocks[f[7]];
								s.StrikeWidth = Num(f[8]);
								s.Volatility = Num(f[9]);
							}
							s.Walk = new Random(s.Code.Aggregate(17, (h, c) => h * 31 + c));
							data.Stocks[s.Code] = s;
							break;
						}
						case "board": {
							Stock s = data.Stocks[f[1]];
							Board b = new Board();
							b.Month = Int(f[2]);
							b.PrevClose = Num(f[3]);
							b.Open = Num(f[4]);
							b.High = Num(f[5]);
							b.Low = Num(f[6]);
							b.Last = Num(f[7]);
							b.Volume = Num(f[8]);
							b.OpenInterest = Num(f[9]);
							b.Time = data.mToday + TimeSpan.ParseExact(f[10], "hhmmss", CultureInfo.InvariantCulture);
							s.Boards[b.Month] = b;
							break;
						}
						case "quote": {
							Board b = data.Stocks[f[1]].Boards[Int(f[2])];
							int level = Int(f[4]) - 1;
							if (f[3] == "S") {
								b.SellPrice[level] = Num(f[5]);
								b.SellQty[level] = Num(f[6]);
							} else {
								b.BuyPrice[level] = Num(f[5]);
								b.BuyQty[level] = Num(f[6]);
							}
							break;
						}
						case "bar": {
							Stock s = data.Stocks[f[1]];
							Bar bar = new Bar();
							bar.Time = Day(f[3]);
							bar.Open = Num(f[4]);
							bar.High = Num(f[5]);
							bar.Low = Num(f[6]);
							bar.Close = Num(f[7]);
							bar.Volume = Num(f[8]);
							bar.OpenInterest = Num(f[9]);
							bar.SelfSell = Num(f[10]);
							bar.SelfBuy = Num(f[11]);
							bar.CustomerSell = Num(f[12]);
							bar.CustomerBuy = Num(f[13]);
							ListOf(s.Bars, Int(f[2])).Add(bar);
							break;
						}
						case "tick": {
							Stock s = data.Stocks[f[1]];
							List<Tick> ticks = ListOf(s.Ticks, Int(f[2]));
							Tick t = new Tick();
							t.Time = DateTime.ParseExact(f[3] + f[4], "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
							t.Price = Num(f[5]);
							t.Volume = Num(f[6]);
							Tick prev = ticks.Count > 0 ? ticks[ticks.Count - 1] : null;
							t.TotalVolume = (prev != null && prev.Time.Date == t.Time.Date ? prev.TotalVolume : 0) + t.Volume;
							ticks.Add(t);
							break;
						}
						case "news": {
							lastNews = new NewsItem();
							lastNews.NewsCode = f[1];
							lastNews.SearchCode = f[2];
							lastNews.Time = data.NewsDay(f[3]) + TimeSpan.ParseExact(f[4], "hhmmss", CultureInfo.InvariantCulture);
							lastNews.Genre = f[5];
							lastNews.HeadLine = string.Join(" ", f, 6, f.Length - 6);
							data.News.Add(lastNews);
							break;
						}
						case "body":
							lastNews.Body.Add(line.Substring(4).Trim());
							break;
						default:
							throw new FormatException("unknown kind " + f[0]);
					}
				} catch (Exception e) {
					throw new FormatException(path + ":" + lineNo + ": " + e.Message, e);
				}
			}
			foreach (Stock s in data.Stocks.Values) {
				foreach (List<Bar> bars in s.Bars.Values) bars.Sort((a, b) => a.Time.CompareTo(b.Time));
				// What a board has traded by its time counts as one trade then, unless the file has that day's ticks.
				foreach (Board b in s.Boards.Values) {
					List<Tick> ticks = ListOf(s.Ticks, b.Month);
					if (b.Volume <= 0 || ticks.Any(t => t.Time.Date == b.Time.Date)) continue;
					Tick first = new Tick();
					first.Time = b.Time;
					first.Price = b.Last;
					first.Volume = first.TotalVolume = b.Volume;
					ticks.Add(first);
				}
			}
			return data;
		}

		private static int Int(string s) {
			return int.Parse(s, CultureInfo.InvariantCulture);
		}

		private static double Num(string s) {
			return double.Parse(s, CultureInfo.InvariantCulture);
		}

		private static DateTime Day(string s) {
			return DateTime.ParseExact(s, "yyyyMMdd", CultureInfo.InvariantCulture);
		}

		private static List<T> ListOf<T>(Dictionary<int, List<T>> map, int month) {
			List<T> list;
			if (!map.TryGetValue(month, out list)) {
				list = new List<T>();
				map[month] = list;
			}
			return list;
		}

		/// <summary>
		/// A news date is yyyyMMdd, or 0 / -n for today / n business days before today.
		/// </summary>
		private DateTime NewsDay(string s) {
			if (s.Length == 8) return Day(s);
			DateTime day = mToday;
			for (int n = -Int(s); n > 0; n--) {
				do {
					day = day.AddDays(-1);
				} while (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday);
			}
			return day;
		}

		public Stock Find(string code) {
			Stock s;
			return code != null && Stocks.TryGetValue(code, out s) ? s : null;
		}

		/// <summary>
		/// Daily bars of one month, with today's bar from the board after the history.
		/// </summary>
		public List<Bar> DailyBars(Stock s, int month) {
			List<Bar> bars = new List<Bar>();
			lock (this) {
				List<Bar> history;
				if (s.Bars.TryGetValue(month, out history)) bars.AddRange(history);
				Board b;
				if (s.Boards.TryGetValue(month, out b) && b.Volume > 0 && (bars.Count == 0 || bars[bars.Count - 1].Time < b.Time.Date)) {
					Bar today = new Bar();
					today.Time = b.Time.Date;
					today.Open = b.Open;
					today.High = b.High;
					today.Low = b.Low;
					today.Close = b.Last;
					today.Volume = b.Volume;
					today.OpenInterest = b.OpenInterest;
					Bar last = bars.Count > 0 ? bars[bars.Count - 1] : null;
					if (last != null) {
						today.SelfSell = last.SelfSell;
						today.SelfBuy = last.SelfBuy;
						today.CustomerSell = last.CustomerSell;
						today.CustomerBuy = last.CustomerBuy;
					}
					bars.Add(today);
				}
			}
			return bars;
		}

		/// <summary>
		/// Bars of a period: days as they are; weeks and months joined from days; minutes and
		/// hours joined from the ticks. Bar time is the bar's start.
		/// </summary>
		public List<Bar> Bars(Stock s, int month, string period) {
			switch (period) {
				case "1-Day":
					return DailyBars(s, month);
				case "1-Week":
					return Join(DailyBars(s, month), d => d.Date.AddDays(-(((int)d.DayOfWeek + 6) % 7)));
				case "1-Month":
					return Join(DailyBars(s, month), d => new DateTime(d.Year, d.Month, 1));
			}
			int minutes = Minutes(period);
			if (minutes == 0) return new List<Bar>();
			List<Bar> bars = new List<Bar>();
			foreach (Tick t in Ticks(s, month)) {
				DateTime start = t.Time.Date.AddMinutes(Math.Floor(t.Time.TimeOfDay.TotalMinutes / minutes) * minutes);
				Bar bar = bars.Count > 0 ? bars[bars.Count - 1] : null;
				if (bar == null || bar.Time != start) {
					bar = new Bar();
					bar.Time = start;
					bar.Open = bar.High = bar.Low = t.Price;
					bars.Add(bar);
				}
				bar.High = Math.Max(bar.High, t.Price);
				bar.Low = Math.Min(bar.Low, t.Price);
				bar.Close = t.Price;
				bar.Volume += t.Volume;
			}
			return bars;
		}

		private static List<Bar> Join(List<Bar> days, Func<DateTime, DateTime> start) {
			List<Bar> bars = new List<Bar>();
			foreach (Bar d in days) {
				DateTime t = start(d.Time);
				Bar bar = bars.Count > 0 ? bars[bars.Count - 1] : null;
				if (bar == null || bar.Time != t) {
					bar = new Bar();
					bar.Time = t;
					bar.Open = d.Open;
					bar.High = d.High;
					bar.Low = d.Low;
					bars.Add(bar);
				}
				bar.High = Math.Max(bar.High, d.High);
				bar.Low = Math.Min(bar.Low, d.Low);
				bar.Close = d.Close;
				bar.Volume += d.Volume;
				bar.OpenInterest = d.OpenInterest;
				bar.SelfSell += d.SelfSell;
				bar.SelfBuy += d.SelfBuy;
				bar.CustomerSell += d.CustomerSell;
				bar.CustomerBuy += d.CustomerBuy;
			}
			return bars;
		}

		/// <summary>
		/// Minutes of an intraday period name, 0 for any other.
		/// </summary>
		public static int Minutes(string period) {
			switch (period) {
				case "1-Min": return 1;
				case "5-Min": return 5;
				case "15-Min": return 15;
				case "30-Min": return 30;
				case "1-Hour": return 60;
				case "2-Hour": return 120;
				case "4-Hour": return 240;
			}
			return 0;
		}

		/// <summary>
		/// A copy of the ticks of one month, history and today's.
		/// </summary>
		public List<Tick> Ticks(Stock s, int month) {
			lock (this) {
				List<Tick> ticks;
				return s.Ticks.TryGetValue(month, out ticks) ? new List<Tick>(ticks) : new List<Tick>();
			}
		}

		public List<NewsItem> NewsOf(string searchCode) {
			return News.Where(n => n.SearchCode == searchCode).OrderBy(n => n.Time).ToList();
		}

		/// <summary>
		/// One step of the price timer: each board moves by at most two tick widths, kept within
		/// 5% of the previous close, trades a few lots and keeps its quote ladder around the new
		/// price. Returns the boards that moved, with a trade each.
		/// </summary>
		public List<KeyValuePair<Stock, Board>> Move(DateTime now) {
			List<KeyValuePair<Stock, Board>> moved = new List<KeyValuePair<Stock, Board>>();
			lock (this) {
				foreach (Stock s in Stocks.Values) {
					foreach (Board b in s.Boards.Values) {
						if (b.Last <= 0) continue;
						double step = s.Walk.Next(-2, 3) * s.TickWidth;
						double next = Math.Round(b.Last + step, s.Decimals);
						if (Math.Abs(next - b.PrevClose) > b.PrevClose * 0.05) next = Math.Round(b.Last - step, s.Decimals);
						double delta = next - b.Last;
						b.Last = next;
						if (b.Open == 0) b.Open = next;
						b.High = Math.Max(b.High, next);
						b.Low = b.Low == 0 ? next : Math.Min(b.Low, next);
						b.LastVolume = s.Walk.Next(1, 10);
						b.Volume += b.LastVolume;
						b.Time = now;
						for (int i = 0; i < 5; i++) {
							if (b.SellPrice[i] != 0) b.SellPrice[i] = Math.Round(b.SellPrice[i] + delta, s.Decimals);
							if (b.BuyPrice[i] != 0) b.BuyPrice[i] = Math.Round(b.BuyPrice[i] + delta, s.Decimals);
						}
						Tick t = new Tick();
						t.Time = now;
						t.Price = next;
						t.Volume = b.LastVolume;
						t.TotalVolume = b.Volume;
						ListOf(s.Ticks, b.Month).Add(t);
						moved.Add(new KeyValuePair<Stock, Board>(s, b));
					}
				}
			}
			return moved;
		}
	}
}
