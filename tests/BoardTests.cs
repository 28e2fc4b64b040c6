using System;
using System.Linq;
using Dorriren.Core;
using Dorriren.Profit;
using StubServer;
using Xunit;

namespace Tests
{
	// The price boards of the 相場 menu, each opened from its form status as MenuItemEx_Click opens it, fed by
	// the stand-in server (ClientSetup); what they show is read from their grids.
	public class BoardTests : ClientSetup
	{
		private const DConstFormStatus.DI_TYPE MDI = DConstFormStatus.DI_TYPE.MDI;
		private const DConstFormStatus.VIEW_TYPE NOMAL = DConstFormStatus.VIEW_TYPE.NOMAL;

		/// <summary>
		/// Opens the board and returns its grid's cells, row by row, once shown holds for them.
		/// </summary>
		private string[][] Show(DFormStatus fs, Func<string[][], bool> shown)
		{
			DView board = null;
			string[][] cells = null;
			Pump(delegate(IView view)
			{
				board = Open(fs);
			}, delegate
			{
				AxFPSpread.AxvaSpread grid = board.Controls.OfType<AxFPSpread.AxvaSpread>().Single();
				cells = Enumerable.Range(0, grid.MaxRows + 1).Select(r => Enumerable.Range(0, grid.MaxCols + 1).Select(c => { grid.Col = c; grid.Row = r; return grid.Text; }).ToArray()).ToArray();
				return shown(cells);
			});
			return cells;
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
