using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dorriren.Core;
using Dorriren.Profit;
using StubServer;
using Xunit;

namespace Tests
{
	// The client's windows in this process, each opened from its form status as the main window's menus open
	// it, fed by the stand-in server (ClientSetup); what they show is read from their grids.
	public class JobTests : ClientSetup
	{
		private const DConstFormStatus.DI_TYPE MDI = DConstFormStatus.DI_TYPE.MDI;
		private const DConstFormStatus.VIEW_TYPE NOMAL = DConstFormStatus.VIEW_TYPE.NOMAL;

		/// <summary>
		/// Opens the window and returns its grid's cells once a row has the given text in the given column and
		/// each price request has had its answer (a code the server has no data for, such as the boards'
		/// exchange code, gets the no-data answer), so that none of them ends in the client's request timeout.
		/// </summary>
		private string[][] Show(DFormStatus fs, int column, string text)
		{
			return Show(fs, cells => cells.Any(r => r[column] == text));
		}

		/// <summary>
		/// Opens the window and returns its grid's cells once shown holds for them and each price request has had
		/// its answer.
		/// </summary>
		private string[][] Show(DFormStatus fs, Func<string[][], bool> showing)
		{
			string[][] cells = null;
			DView window = null;
			bool shown = false;
			Pump(delegate(IView view)
			{
				window = Open(fs);
			}, delegate
			{
				cells = Cells(Grids(window)[0]);
				return shown = showing(cells) && DModelContainer.Instance.GetModelArrayClone().OfType<DPLModel>().All(m => m.RequestTimeOutTime == 0);
			});
			Assert.True(shown, string.Join("\n", cells.Select(r => string.Join("|", r))));
			return cells;
		}

		/// <summary>
		/// Runs each step in turn, each as soon as the one before it has returned true (a step returns false
		/// while what it waits for has not come), and fails unless the last one has returned true.
		/// </summary>
		private void Steps(params Func<bool>[] steps)
		{
			int done = 0;
			Pump(delegate(IView view) { }, delegate
			{
				while (done < steps.Length && steps[done]())
				{
					done++;
				}
				return done == steps.Length;
			});
			Assert.Equal(steps.Length, done);
		}

		/// <summary>
		/// The control of this name inside a window.
		/// </summary>
		private static Control Find(Control parent, string name)
		{
			return parent.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// A click on a control of a window in the main window, whose controls are not visible here (the main
		/// window is not shown), so that PerformClick would not click.
		/// </summary>
		private static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// The chart database as a download at this time leaves it: a chart asks the feed for the bars after it.
		/// </summary>
		private void LastDownload(DateTime time)
		{
			Sql("chart.mdb", "UPDATE PRICE_MAINTENANCE SET four_price_update_time = '" + time.ToString("yyyy/MM/dd HH:mm:ss") + "'");
		}

		private static DPfChartNormalFormStatus Chart(string code, string name, DConstChartParameter.CONTRACT_TYPE type, string month)
		{
			return new DPfChartNormalFormStatus(code, name, "GZAR", month, type, new DChartInterface(), MDI, NOMAL);
		}

		/// <summary>
		/// The grids of a view, in control order.
		/// </summary>
		private static AxFPSpread.AxvaSpread[] Grids(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => c is AxFPSpread.AxvaSpread ? new[] { (AxFPSpread.AxvaSpread)c } : Grids(c)).ToArray();
		}

		/// <summary>
		/// The text of every cell of a grid, row by row.
		/// </summary>
		private static string[][] Cells(AxFPSpread.AxvaSpread grid)
		{
			return Enumerable.Range(0, grid.MaxRows + 1).Select(r => Enumerable.Range(0, grid.MaxCols + 1).Select(c => { grid.Col = c; grid.Row = r; return grid.Text; }).ToArray()).ToArray();
		}

		[Fact]
		public void ThePriceBoardShowsTheServersLatestPriceOfEachContractMonth()
		{
			Stock gold = server.Feed.Data.Stocks["GOLD"];
			string[][] cells = Show(new DPfPLZarabaFormStatus("GOLD", "金", MDI, NOMAL), 3, gold.Boards[gold.FarMonth()].Last.ToString("#,0"));
			Assert.NotEmpty(gold.Boards);
			foreach (Board board in gold.Boards.Values)
			{
				// 限月 | 最新値
				Assert.Contains(cells, r => r[2] == (board.Month / 100) + "/" + (board.Month % 100).ToString("00") && r[3] == board.Last.ToString("#,0"));
			}
		}

		[Fact]
		public void ALivePriceWhoseDateFieldIsBlankStillReachesTheBoard()
		{
			Stock gold = server.Feed.Data.Stocks["GOLD"];
			double moved = gold.Boards.Values.Max(b => b.Last) + 10;
			DView board = null;
			Steps(() => (board = Open(new DPfPLZarabaFormStatus("GOLD", "金", MDI, NOMAL))) != null,
				() => Cells(Grids(board)[0]).Any(r => r[3] == gold.Boards[gold.FarMonth()].Last.ToString("#,0")),
				delegate
				{
					// a live record of the first month's row with its date (5) left blank, handed to the models as
					// the switch form hands them what it receives
					DPLData data = new DPLData();
					data.StockCode = "GOLD";
					data.RealType = DConstRealType.REALTYPE.PRICE;
					data[0] = new DPLData.FieldData { SubIndex = 1, Fid = 5, Val = "" };
					data[1] = new DPLData.FieldData { SubIndex = 1, Fid = 32, Val = "" };
					data[2] = new DPLData.FieldData { SubIndex = 1, Fid = 33, Val = moved.ToString("F" + gold.Decimals, System.Globalization.CultureInfo.InvariantCulture) };
					foreach (DModel model in DModelContainer.Instance.GetModelArrayClone())
					{
						model.ReceiveBroadCastData(new ArrayList { data });
					}
					return true;
				},
				() => Cells(Grids(board)[0]).Any(r => r[3] == moved.ToString("#,0")));
		}

		[Fact]
		public void TheSnapshotListShowsTheFarMonthPriceOfEachOfItsStocks()
		{
			MarketData data = server.Feed.Data;
			string[][] cells = Show(new DPfSSListFormStatus("SS01", MDI, NOMAL), 3, data.Stocks["PLAT"].Boards[data.Stocks["PLAT"].FarMonth()].Last.ToString("#,0"));
			// SNAP_SHOT_LIST_M: SS01 = GOLD, PLAT in this order, no month given
			string[] codes = { "GOLD", "PLAT" };
			for (int i = 0; i < codes.Length; i++)
			{
				Stock stock = data.Stocks[codes[i]];
				// 限月 | 現在値
				Assert.Equal((stock.FarMonth() % 10000 / 100).ToString("00") + "/" + (stock.FarMonth() % 100).ToString("00"), cells[2 + i][2]);
				Assert.Equal(stock.Boards[stock.FarMonth()].Last.ToString("#,0"), cells[2 + i][3]);
			}
		}

		[Fact]
		public void TheSnapshotListOfAStockWithoutContractMonthsShowsItsPriceWithItsDecimals()
		{
			// 米ドル/円 has no contract months; its price has 2 decimals (STOCK_M: unit 円, places_of_decimals 2)
			Sql("user.mdb", "INSERT INTO SNAP_SHOT_M VALUES ('SS09', 'fdialogue', '為替', 9, NULL)");
			Sql("user.mdb", "INSERT INTO SNAP_SHOT_LIST_M VALUES ('SS09', 'USDJPY', 1, NULL)");
			Stock yen = server.Feed.Data.Stocks["USDJPY"];
			string last = yen.Boards[yen.FarMonth()].Last.ToString("#,0.00");
			string[][] cells = Show(new DPfSSPRKaiListFormStatus("SS09", MDI, NOMAL), 3, last);
			// 銘柄名 | 限月 | 最新値
			Assert.Equal(new[] { "米ドル/円", "-", last }, cells[2].Skip(1).Take(3));
		}

		[Fact]
		public void TheNewsListShowsTodaysHeadlinesNewestFirst()
		{
			// a headline of today at 0:00 besides the server's, whose later ones are out only after their time
			server.Feed.Data.News.Add(new NewsItem { NewsCode = "NG9999", SearchCode = "NEWS01", Genre = "01", Time = DateTime.Today, HeadLine = "金先物、夜間取引は小動き" });
			DateTime now = DateTime.Now;
			NewsItem[] today = server.Feed.Data.News.Where(n => n.SearchCode == "NEWS01" && n.Time.Date == now.Date && n.Time <= now).OrderByDescending(n => n.Time).ToArray();
			string[][] cells = Show(new DPfNNewsFormStatus("NEWS01", "商品ニュース", MDI, NOMAL), 12, today.Last().HeadLine);
			// 要　約, one row a headline from row 1
			Assert.Equal(today.Select(n => n.HeadLine), cells.Skip(1).Select(r => r[12]).Where(h => h != ""));
		}

		[Fact]
		public void ALayoutSavedWithItsWindowsIsCalledBackWithTheSameWindows()
		{
			string[] reopened = null;
			string[] listed = null;
			Pump(delegate(IView view)
			{
				DView[] saved = { Open(new DPfPLZarabaFormStatus("PLAT", "白金", MDI, NOMAL)), Open(new DPfNNewsFormStatus("NEWS01", "商品ニュース", MDI, NOMAL)) };
				// 登録/呼出 ▸ 登録・変更...: a new layout 1 is saved with the open windows (OK)
				using (DPfLayoutEntrySet entry = new DPfLayoutEntrySet(new DPfLayoutMaker.LayoutEntry { LayoutNum = 1, LayoutName = "" }))
				{
					entry.Show();
					entry.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
				}
				listed = DPfLayoutMakerNormal.GetLayoutEntry().Cast<DPfLayoutMaker.LayoutEntry>().Select(DPfLayoutMakerNormal.LayoutNameEdit).ToArray();
				// 登録/呼出 ▸ 呼出 ▸ layout 1: the open windows close and the saved ones open again
				using (DPfLayoutMakerNormal maker = new DPfLayoutMakerNormal(1))
				{
					maker.LayoutCall(MdiParent);
				}
				reopened = DViewContainer.Instance.Cast<DView>().Where(v => v != MdiParent && !saved.Contains(v) && !v.IsDisposed).Select(v => v.GetType().Name + " " + v.FormStatus.SearchCode).OrderBy(s => s).ToArray();
				Assert.All(saved, v => Assert.True(v.IsDisposed));
			}, () => true);
			Assert.Contains("1:  レイアウト1", listed);
			Assert.Equal(new[] { "DPfNNewsView NEWS01", "DPfPLZarabaView PLAT" }, reopened);
		}

		[Fact]
		public void TheBoardsPreviousAndNextBusinessDayShowTheServersBarsOfThatDay()
		{
			Stock gold = server.Feed.Data.Stocks["GOLD"];
			DateTime[] days = gold.Months.SelectMany(m => server.Feed.Data.DailyBars(gold, m)).Select(b => b.Time).Where(d => d < DateTime.Today).Distinct().OrderByDescending(d => d).ToArray();
			DPfPLView board = null;
			// 限月 | 最新値 of each month traded that day, as the server's bars of the day have them
			Func<DateTime, bool> shows = day => gold.Months.All(m => server.Feed.Data.DailyBars(gold, m).Where(b => b.Time == day).All(b =>
				Cells(Grids(board)[0]).Any(r => r[2] == (m / 100) + "/" + (m % 100).ToString("00") && r[3] == b.Close.ToString("#,0"))))
				&& board.Controls.Cast<Control>().Any(c => c.Text.StartsWith(day.ToString("yyyy年MM月dd日")));
			Steps(() => (board = (DPfPLView)Open(new DPfPLZarabaFormStatus("GOLD", "金", MDI, NOMAL))) != null,
				() => Cells(Grids(board)[0]).Any(r => r[3] == gold.Boards[gold.FarMonth()].Last.ToString("#,0")),
				// toolbar 前営業日 twice, then 翌営業日
				() => { board.PreData_Click(); return true; }, () => shows(days[0]),
				() => { board.PreData_Click(); return true; }, () => shows(days[1]),
				() => { board.NextData_Click(); return true; }, () => shows(days[0]));
		}

		[Fact]
		public void TheCallAuctionBoardShowsEachMonthsFirstSessionPriceAndTheSessionsVolume()
		{
			// CORN's boards (market.txt) traded once at 09:00, in the first session (前１)
			Stock corn = server.Feed.Data.Stocks["CORN"];
			Board[] traded = corn.Boards.Values.Where(b => b.Volume > 0).ToArray();
			string[][] cells = Show(new DPfPLItayoseFormStatus("CORN", "とうもろこし", MDI, NOMAL), 4, traded.Last().Last.ToString("#,0"));
			Assert.NotEmpty(traded);
			foreach (Board board in traded)
			{
				// 限月 | 前１
				Assert.Contains(cells, r => r[2] == (board.Month / 100) + "/" + (board.Month % 100).ToString("00") && r[4] == board.Last.ToString("#,0"));
			}
			// the row of all months: the volume of the session
			Assert.Equal(traded.Sum(b => b.Volume).ToString("#,0"), cells.Last(r => r[2] == "")[4]);
		}

		[Fact]
		public void TheFourPriceViewOfABoardShowsTheServersOpenHighLowAndLastOfEachMonth()
		{
			Stock gold = server.Feed.Data.Stocks["GOLD"];
			string[][] cells = Show(new DPfPLZarabaFourPriceFormStatus("GOLD", "金", MDI, NOMAL, DConstFormStatus.CATEGORY.PRICELIST_FOURPRICE), 6, gold.Boards[gold.FarMonth()].Last.ToString("#,0"));
			foreach (Board b in gold.Boards.Values)
			{
				// 限月 | 始値 | 高値 | 安値 | 最新値
				Assert.Contains(new[] { (b.Month / 100) + "/" + (b.Month % 100).ToString("00"), b.Open.ToString("#,0"), b.High.ToString("#,0"), b.Low.ToString("#,0"), b.Last.ToString("#,0") }, cells.Select(r => r.Skip(2).Take(5).ToArray()));
			}
		}

		[Fact]
		public void TheQuoteWindowOfAMonthShowsTheServersFivePricesAndLotsOnEachSide()
		{
			Stock gold = server.Feed.Data.Stocks["GOLD"];
			Board near = gold.Boards[gold.Months.First()];
			DView window = null;
			Func<string, string> label = name => Find(window, name).Text;
			string[] shown = null;
			// 5本気配値 ▸ 金 ▸ 個別: the first month; 売 and 買, nearest price first: price and lots
			Steps(() => (window = Open(new DPfKehaiFFormStatus("GOLD", "個別", MDI, NOMAL, DConstFormStatus.CATEGORY.KEHAIF_SELECT))) != null,
				() => (shown = Enumerable.Range(1, 5).SelectMany(i => new[] { label("lblSalePrice" + i) + " " + label("lblSaleCount" + i), label("lblBuyPrice" + i) + " " + label("lblBuyCount" + i) }).Concat(new[] { label("lblCurrentPrice") }).ToArray()).All(t => t.Trim() != ""));
			Assert.Equal(Enumerable.Range(0, 5).SelectMany(i => new[] { near.SellPrice[i].ToString("#,0") + " " + near.SellQty[i], near.BuyPrice[i].ToString("#,0") + " " + near.BuyQty[i] }).Concat(new[] { near.Last.ToString("#,0") }), shown);
		}

		[Fact]
		public void TheTickerShowsTheLatestPriceOfTheStockOfItsEntry()
		{
			// ティッカー設定 has put GOLD's near month (-1) into TICKER_ENTRY
			Sql("user.mdb", "INSERT INTO TICKER_ENTRY VALUES (0, 'GOLD', '-1', 0, 0)");
			Stock gold = server.Feed.Data.Stocks["GOLD"];
			string shown = "金  " + (gold.Months.First() % 10000 / 100) + "/" + (gold.Months.First() % 100).ToString("00") + "  " + gold.Boards[gold.Months.First()].Last.ToString("#,0") + "  ";
			DView ticker = null;
			// what the ticker draws on its band, one text an entry
			Func<string[]> band = () => ((ArrayList)typeof(DPfTickerView).GetField("tickerMeigaraList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ticker)).Cast<object>().Select(o => o.ToString()).ToArray();
			// ファイル ▸ ティッカー
			Steps(() => (ticker = Open(new DPfTickerFormStatus(DConstFormStatus.DI_TYPE.SDI, DConstFormStatus.VIEW_TYPE.TICKER))) != null,
				() => band().Length == 1 && band()[0].StartsWith(shown));
		}

		[Fact]
		public void AChartAsksTheFeedForTheBarsSinceTheLastDownloadAndItsDataListHoldsThem()
		{
			DateTime download = DateTime.Today.AddDays(-20);
			LastDownload(download);
			Stock gold = server.Feed.Data.Stocks["GOLD"];
			DView chart = null;
			string[][] list = null;
			// the data list opens as a dialog: its rows are read and it is closed once it is shown
			Timer read = new Timer { Interval = 100 };
			read.Tick += delegate
			{
				foreach (DPfCDataList open in Application.OpenForms.OfType<DPfCDataList>().ToArray())
				{
					read.Stop();
					list = Cells(Grids(open)[0]);
					open.Close();
				}
			};
			// チャート ▸ 新規チャート...: 金, 先限つなぎ, daily bars
			Steps(delegate
			{
				chart = Open(Chart("GOLD", "金", DConstChartParameter.CONTRACT_TYPE.FAR, "0"));
				// the chart control as on the shown window (it reports its drawing through its window)
				IntPtr handle = Find(chart, "mChart").Handle;
				return true;
			}, () => Find(chart, "mLastOpeningPriceLabel").Text != "",
			delegate
			{
				read.Start();
				Click(Find(chart, "mDataListButton"));
				return list != null;
			});
			read.Dispose();
			// 日付 | 始値 | 高値 | 安値 | 終値 | 出来高, from row 1
			Assert.Equal(server.Feed.Data.DailyBars(gold, gold.FarMonth()).Where(b => b.Time > download).Select(b => string.Join("|", b.Time.ToString("yyyy/MM/dd"), b.Open, b.High, b.Low, b.Close, b.Volume)),
				list.Skip(1).Select(r => string.Join("|", r[1], r[3], r[4], r[5], r[6], r[7])));
		}

		[Fact]
		public void AChartWhoseDisplayPeriodEndsTodayShowsItsBarsAfterADownloadToday()
		{
			// a download earlier today, after midnight
			LastDownload(DateTime.Now);
			DView chart = null;
			// チャート ▸ 新規チャート...: 金, 先限つなぎ, daily bars, 表示期間 from 30 days ago to today
			Steps(delegate
			{
				DPfChartNormalFormStatus fs = Chart("GOLD", "金", DConstChartParameter.CONTRACT_TYPE.FAR, "0");
				fs.DisplayPriodMode = true;
				fs.DisplayPriodStart = DateTime.Today.AddDays(-30).ToString("yyyy/MM/dd");
				fs.DisplayPriodEnd = DateTime.Today.ToString("yyyy/MM/dd");
				chart = Open(fs);
				// the chart control as on the shown window (it reports its drawing through its window)
				IntPtr handle = Find(chart, "mChart").Handle;
				return true;
			}, delegate
			{
				// the bars since the download are none; today's bar comes as the prices move
				server.Feed.MovePrices();
				return Find(chart, "mLastOpeningPriceLabel").Text != "";
			});
		}

		[Fact]
		public void ANewChartBeyondTheMostChartsThatMayBeOpenShowsTheWarningAndOpensNoWindow()
		{
			LastDownload(DateTime.Now);
			string warned = null;
			int before = 0;
			int after = 0;
			// the stock dialog is answered OK with the stock it shows first; the warning box is read and closed
			Timer answer = new Timer { Interval = 100 };
			answer.Tick += delegate
			{
				foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (open is DPfCStockListMenu)
					{
						((Button)Find(open, "btnOk")).PerformClick();
					}
					else if (open.GetType().Name == "MessageBoxForm")
					{
						warned = (string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open);
						open.Close();
					}
				}
			};
			Pump(delegate(IView view)
			{
				// as many charts as may be open (6)
				for (int i = 0; i < DSystemStatus.Instance.GetMaxOpenCount(DConstFormStatus.CATEGORY.CHART); i++)
				{
					Open(Chart("GOLD", "金", DConstChartParameter.CONTRACT_TYPE.FAR, "0"));
				}
				before = DViewContainer.Instance.Count;
				answer.Start();
				// チャート ▸ 新規チャート...
				((EventHandler)Delegate.CreateDelegate(typeof(EventHandler), MdiParent, typeof(DPfMainView).GetMethod("MenuChartItemNew_Click", BindingFlags.NonPublic | BindingFlags.Instance)))(null, EventArgs.Empty);
				after = DViewContainer.Instance.Count;
			}, () => true);
			answer.Dispose();
			Assert.StartsWith("最大表示数:\nチャート", warned);
			Assert.Equal(before, after);
		}

		[Fact]
		public void ChartsSavedAsAMyChartUnderANameAreCalledBackAsTheSameCharts()
		{
			LastDownload(DateTime.Now);
			string[] before = null;
			string[] called = null;
			string[] listed = null;
			// stock, 先限つなぎ or its month, bars
			Func<DPfChartFormStatus, string> chart = fs => fs.SearchCode + " " + (fs.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE ? fs.ContractMonth : fs.ContractType.ToString()) + " " + fs.FourPriceType;
			Pump(delegate(IView view)
			{
				DView[] open = { Open(Chart("GOLD", "金", DConstChartParameter.CONTRACT_TYPE.FAR, "0")), Open(Chart("PLAT", "白金", DConstChartParameter.CONTRACT_TYPE.DESIGNATE, "202702")) };
				before = open.Select(v => v.GetType().Name + " " + chart((DPfChartFormStatus)v.FormStatus)).OrderBy(s => s).ToArray();
				// チャート ▸ マイチャート ▸ 登録・変更...: the first free number, a name, 現在のチャートで登録
				using (DPfMyChartEntryView entry = new DPfMyChartEntryView())
				{
					entry.Show();
					Find(entry, "txtName").Text = "貴金属";
					((Button)Find(entry, "cmdAdd")).PerformClick();
				}
				foreach (DView v in open)
				{
					v.Dispose();
				}
				listed = DPfMyChartMaker.GetMyChartEntry().Cast<DPfLayoutMaker.LayoutEntry>().Select(DPfMyChartMaker.MyChartNameEdit).ToArray();
				// チャート ▸ マイチャート ▸ 呼出 ▸ 1
				using (DPfMyChartMaker maker = new DPfMyChartMaker(DPfMyChartMaker.MYCHART_BASE + 1))
				{
					maker.LayoutCall(MdiParent);
				}
				called = DViewContainer.Instance.Cast<DView>().Where(v => !v.IsDisposed && v.FormStatus is DPfChartFormStatus).Select(v => v.GetType().Name + " " + chart((DPfChartFormStatus)v.FormStatus)).OrderBy(s => s).ToArray();
			}, () => true);
			Assert.Equal(new[] { "1: 貴金属" }, listed);
			Assert.Equal(new[] { "DPfChartNormalView GOLD LATE DAY1", "DPfChartNormalView PLAT 202702 DAY1" }, before);
			Assert.Equal(before, called);
		}

		[Fact]
		public void AColourChangedInTheColourSettingsIsSavedAndANewBoardIsDrawnInIt()
		{
			string[] rgb = { "250", "240", "200" };
			Color shown = Color.Empty;
			DView board = null;
			Steps(delegate
			{
				// ファイル ▸ 色の設定...: 相場表, ザラバ表, 背景; R, G and B typed in; OK
				using (PfSetColorView settings = new PfSetColorView())
				{
					settings.Show();
					ComboBox kind = (ComboBox)Find(settings, "lstSKindCode");
					kind.SelectedIndex = kind.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("ザラバ表");
					ComboBox item = (ComboBox)Find(settings, "lstSItemCode");
					item.SelectedIndex = item.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("背景");
					for (int i = 0; i < 3; i++)
					{
						settings.ActiveControl = Find(settings, "txtColor" + "RGB"[i]);
						settings.ActiveControl.Text = rgb[i];
					}
					settings.ActiveControl = Find(settings, "btnOK");
					((Button)settings.ActiveControl).PerformClick();
				}
				board = Open(new DPfPLZarabaFormStatus("GOLD", "金", MDI, NOMAL));
				return true;
			}, delegate
			{
				// the 限月 cell of the first month, once the board has its rows
				AxFPSpread.AxvaSpread grid = Grids(board)[0];
				grid.Col = 2;
				grid.Row = 2;
				shown = grid.BackColor;
				return grid.Text != "";
			});
			Assert.Equal(string.Join("|", rgb), Sql("user.mdb", "SELECT color_r, color_g, color_b FROM DISP_COLOR_M WHERE window_code = 'souba' AND kind_code = 'zaraba' AND item_code = '2'"));
			Assert.Equal(string.Join("|", rgb), shown.R + "|" + shown.G + "|" + shown.B);
		}

		[Fact]
		public void TheOptionBoardShowsTheServersPriceOfTheCallAtTheMoney()
		{
			Stock option = server.Feed.Data.Stocks["GOLDOP"];
			Board gold = option.OptionBase.Boards[option.Months[0]];
			double strike = Math.Floor(gold.PrevClose / option.StrikeWidth + 0.5) * option.StrikeWidth;
			string price = option.Premium(true, gold.Last, strike, gold.Month, DateTime.Now).ToString("#,0");
			string[][] cells = Show(new DPfPLOptionFormStatus("GOLDOP", "金オプション", MDI, NOMAL), c => c.Any(r => r[9] == strike.ToString("#,0") && r[2] == price));
			// コール 最新値 | S／P
			Assert.Contains(cells, r => r[9] == strike.ToString("#,0") && r[2] == price);
		}

		[Fact]
		public void TheCallAuctionBoardShowsTheNewChangeAfterATick()
		{
			Stock corn = server.Feed.Data.Stocks["CORN"];
			Board near = corn.Boards[corn.NearMonth(DateTime.Now)];
			double change = near.Change;
			Func<double, string> rate = v => (v > 0 ? "+" : "") + v.ToString("#,0");
			string[][] cells = Show(new DPfPLItayoseFormStatus("CORN", "とうもろこし", MDI, NOMAL), c =>
			{
				// once the near month's row (2) shows its 前日値 (3), the price moves until its change differs
				while (near.Change == change && c.Length > 2 && c[2][3] == near.PrevClose.ToString("#,0"))
				{
					server.Feed.MovePrices();
				}
				return near.Change != change && c[2][10] == rate(near.Change);
			});
			// 前日比
			Assert.Equal(rate(near.Change), cells[2][10]);
		}
	}
}
