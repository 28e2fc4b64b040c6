using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Dorriren.Core;
using Dorriren.Profit;
using StubServer;
using Xunit;

namespace Tests
{
	// Printing onto the default printer, the PDF queue that .ci/run adds: cups-pdf writes each job to the
	// job owner's ~/PDF (the home of the passwd entry, not $HOME).
	public class PrintTests : ClientSetup
	{
		private readonly string pdfFolder = Path.Combine(Run("getent", "passwd " + Environment.UserName).Split(':')[5], "PDF");

		private string[] Pdfs()
		{
			return Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder) : new string[0];
		}

		/// <summary>
		/// The PDF, not among before, that holds text (runs of white space taken as one), waited for up to 30 s (null if
		/// none came); each pass runs step.
		/// </summary>
		private string Printed(string[] before, string text, Action step = null)
		{
			for (int i = 0; i < 60; i++)
			{
				Thread.Sleep(500);
				if (step != null) step();
				string printed = Pdfs().Except(before).FirstOrDefault(f => Regex.Replace(Run("pdftotext", "\"" + f + "\" -"), @"\s+", " ").Contains(Regex.Replace(text, @"\s+", " ")));
				if (printed != null) return printed;
			}
			return null;
		}

		/// <summary>
		/// The first line of the PDF's text, laid out as on the page, that starts with start (runs of white space taken as one).
		/// </summary>
		private static string Line(string pdf, string start)
		{
			return Run("pdftotext", "-layout \"" + pdf + "\" -").Split('\n').Select(l => Regex.Replace(l.Trim(), @"\s+", " ")).FirstOrDefault(l => l.StartsWith(start));
		}

		/// <summary>
		/// Opens the view of fs (made in the client's context, as its constructor reads the user DB) and prints it through the main window's print routine, without its printer dialog, once text
		/// gives what the page must hold (null while the view's data has not come); returns the PDF that holds it.
		/// </summary>
		private string Print(Func<DFormStatus> fs, Func<DView, string> text)
		{
			string[] before = Pdfs();
			DView view = null;
			string expected = null;
			Pump(delegate(IView v)
			{
				view = Open(fs());
			}, delegate
			{
				expected = text(view);
				if (expected == null)
					return false;
				((DPfMainView)MdiParent).PrintDocumentExec(new IPrintable[] { (IPrintable)view }, view.Text, false, false);
				return true;
			});
			Assert.NotNull(expected);
			return Printed(before, expected);
		}

		[Fact]
		public void APrintedBoardCarriesTheServersLatestPrice()
		{
			Stock gold = server.Feed.Data.Stocks["GOLD"];
			string printed = Print(() => new DPfPLZarabaFormStatus("GOLD", "金", DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL), board => ((IPrintable)board).ReceivePrintData ? gold.Boards[gold.FarMonth()].Last.ToString("#,0") : null);
			Assert.NotNull(printed);
			File.Delete(printed);
		}

		[Fact]
		public void APrintedClickSnapshotPrintsTheBidUnderTheBidHeading()
		{
			Board gold = server.Feed.Data.Stocks["GOLD"].Boards[server.Feed.Data.Stocks["GOLD"].FarMonth()];
			string printed = Print(() => new DPfSSPClickListFormStatus("SS01", DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL), view => ((IPrintable)view).ReceivePrintData ? view.Text : null);
			Assert.NotNull(printed);
			// the headings 直近値, 買気配 (bid), 売気配 (ask), and SS01's first row, 金 (far month), in the same order below them
			Assert.StartsWith("銘柄名 直近値 買気配 売気配 ", Line(printed, "銘柄名"));
			Assert.StartsWith("金 " + gold.Last.ToString("#,0") + " " + gold.BuyPrice[0].ToString("#,0") + " " + gold.SellPrice[0].ToString("#,0") + " ", Line(printed, "金 "));
			File.Delete(printed);
		}

		[Fact]
		public void APrintedFxSnapshotPrintsTheBidUnderTheBidHeading()
		{
			Board gold = server.Feed.Data.Stocks["GOLD"].Boards[server.Feed.Data.Stocks["GOLD"].FarMonth()];
			string printed = Print(() => new DPfSSPfxListFormStatus("SS01", DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL), view => ((IPrintable)view).ReceivePrintData ? view.Text : null);
			Assert.NotNull(printed);
			// the headings 前日比, 買気配 (bid), 売気配 (ask), and SS01's first row, 金 (far month), in the same order below them
			Assert.StartsWith("銘柄名 前日比 買気配 売気配 ", Line(printed, "銘柄名"));
			Assert.Matches("^金 \\S+ " + gold.BuyPrice[0].ToString("#,0") + " " + gold.SellPrice[0].ToString("#,0") + " ", Line(printed, "金 "));
			File.Delete(printed);
		}

		[Fact]
		public void APrintedClickSnapshotCarriesALiveUpdateThatBlanksTheBid()
		{
			// 金's best buy quote withdrawn: the stand-in's next price step sends 金's bid blank, after the bid that it replaces
			Board gold = server.Feed.Data.Stocks["GOLD"].Boards[server.Feed.Data.Stocks["GOLD"].FarMonth()];
			bool moved = false;
			string printed = Print(() => new DPfSSPClickListFormStatus("SS01", DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL), delegate(DView view)
			{
				if (!((IPrintable)view).ReceivePrintData)
					return null;
				if (!moved)
				{
					gold.BuyPrice[0] = 0;
					server.Feed.MovePrices();
					moved = true;
				}
				// the row's 買気配 cell (grid row 2, column 2) once the update has reached it
				AxFPSpread.AxvaSpread grid = (AxFPSpread.AxvaSpread)view.Controls.Find("mSpread", true)[0];
				grid.Row = 2;
				grid.Col = 2;
				return grid.Text.Trim() == "-" ? view.Text : null;
			});
			Assert.NotNull(printed);
			// 金's row with the new last price, no bid and the new ask
			Assert.StartsWith("金 " + gold.Last.ToString("#,0") + " - " + gold.SellPrice[0].ToString("#,0") + " ", Line(printed, "金 "));
			File.Delete(printed);
		}

		[Fact]
		public void APrintedChartCarriesItsHeaderAndTheProgramGoesOn()
		{
			// チャート ▸ 新規チャート: 金, 先限つなぎ, daily bars; the chart control draws into the page's device context
			// a download 20 days ago, so that the chart asks the feed without its "データが不足" question
			Sql("chart.mdb", "UPDATE PRICE_MAINTENANCE SET four_price_update_time = '" + DateTime.Today.AddDays(-20).ToString("yyyy/MM/dd HH:mm:ss") + "'");
			Func<DFormStatus> fs = () => new DPfChartNormalFormStatus("GOLD", "金", "GZAR", "0", DConstChartParameter.CONTRACT_TYPE.FAR, new DChartInterface(), DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
			// the chart control made as on the shown window (it reports its drawing through its window), then its prices
			Func<DView, string> header = chart => chart.Controls.Find("mChart", true)[0].Handle != IntPtr.Zero && chart.Controls.Find("mLastOpeningPriceLabel", true)[0].Text != "" ? chart.Text : null;
			string printed = Print(fs, header);
			Assert.NotNull(printed);
			File.Delete(printed);
			// the page's graphics were handed back whole: the next print works too
			printed = Print(fs, header);
			Assert.NotNull(printed);
			File.Delete(printed);
		}

		[Fact]
		public void AnAutomaticEntryPrintsADeliveredHeadlineWithoutRegisteredPrintBeingOpened()
		{
			// 登録印刷: an entry set to 自動 and 再送 that holds the market news NEWS01, as the entry dialog saves it
			Sql("user.mdb", "INSERT INTO PRINT_ENTRY VALUES (1, '市況', 1, 1, NULL, 0);" + string.Concat(
				new[] { "disp_name|商品市況", "contents_type|3", "request_code|NEWS01", "trade_type|", "unit|", "contract|0", "contract_type|0", "four_price_type|0" }
				.Select(p => "INSERT INTO PRINT_DETAIL_ENTRY VALUES (1, 1, '" + p.Split('|')[0] + "', '" + p.Split('|')[1] + "');")));
			string[] before = Pdfs();
			StartClient();
			SignIn("user0001", "pass0001");
			// at its start the entry prints the latest headline, then it waits for one delivered after that print
			Assert.NotNull(Printed(before, ""));
			// in whole seconds, as the body request names it, and some seconds after the time of the start print
			DateTime at = DateTime.Now.AddSeconds(10);
			NewsItem news = new NewsItem { NewsCode = "NG0901", SearchCode = "NEWS01", Genre = "01", Time = at.Date.AddSeconds((int)at.TimeOfDay.TotalSeconds), HeadLine = "自動印刷の見出し" };
			news.Body.Add("配信された本文");
			server.Feed.Data.News.Add(news);
			// the stand-in's timer step delivers the headlines whose time has come
			Assert.NotNull(Printed(before, "配信された本文", server.Feed.MovePrices));
			// with the latest headline that the entry printed at the start
			foreach (string printed in Pdfs().Except(before))
				File.Delete(printed);
		}
	}
}
