using System;
using System.Linq;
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
		/// Opens the window and returns its grid's cells once a row has the given text in the given column.
		/// </summary>
		private string[][] Show(DFormStatus fs, int column, string text)
		{
			string[][] cells = null;
			DView window = null;
			Pump(delegate(IView view)
			{
				window = Open(fs);
			}, delegate
			{
				cells = Cells(Grids(window)[0]);
				return cells.Any(r => r[column] == text);
			});
			return cells;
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
	}
}
