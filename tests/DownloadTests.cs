using System;
using System.IO;
using System.Linq;
using System.Threading;
using StubServer;
using Xunit;

namespace Tests
{
	// チャート ▸ ダウンロード ▸ ダウンロード実行 of the client (003), run as its own process `mono eprofit.exe -dl` in the test's
	// folder (ClientSetup; the downloader stand-in is copied there from the solution's bin/): it starts GxDownloader.exe
	// beside itself, which fetches the stand-in server's download files.
	public class DownloadTests : ClientSetup
	{
		private string Sql(string db, string sql)
		{
			return Run("sqlite3", Path.Combine(folder, db) + " \"" + sql + "\"").Trim();
		}

		[Fact]
		public void TheDownloadMenuPutsTheServicesBarsOfTheTargetStocksIntoFourPrice()
		{
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../bin/GxDownloader.exe"), Path.Combine(folder, "GxDownloader.exe"));
			// -dl logs in with the id and password kept in temp_id; GOLD, not PLAT, is a download target (chart.sql)
			Sql("user.mdb", "UPDATE ESTABLISHMENT SET temp_id = 'user0001,pass0001' WHERE id = 0");
			Launch("-dl");
			WaitFor(() => Shown("eprofit"));
			Thread.Sleep(2000);
			// チャート(C), up over マイチャート to ダウンロード, its first item ダウンロード実行
			Run("xdotool", "search --onlyvisible --name ^eprofit$ windowfocus --sync key --delay 300 alt+c Up Up Right Return");
			WaitFor(() => Sql("chart.mdb", "SELECT four_price_update_time FROM PRICE_MAINTENANCE") != "");
			string[] bars = Directory.GetFiles(Path.Combine(DownloadService.DataDir, "downloads"), "bar_*.csv").SelectMany(File.ReadAllLines).ToArray();
			// the day of the last file of the service (data_20261211.zip)
			Assert.Equal("2026/12/11", Sql("chart.mdb", "SELECT four_price_update_time FROM PRICE_MAINTENANCE"));
			Assert.NotEmpty(bars);
			foreach (string[] f in bars.Select(l => l.Split(',')))
			{
				// the designated month's daily bar, as the chart views read it
				string row = Sql("chart.mdb", "SELECT opening_price, highest_price, lowest_price, closing_price, volume FROM FOUR_PRICE WHERE stock_code = '" + f[0] +
					"' AND contract_month = " + f[1] + " AND four_price_type = '1-Day' AND contract_type = 2 AND occur_time = '" + f[2].Insert(6, "/").Insert(4, "/") + " 00:00:00'");
				Assert.Equal(f[0] == "GOLD" ? string.Join("|", f.Skip(3).Take(4).Select(p => p + ".0").Concat(new[] { f[7] })) : "", row);
			}
		}
	}
}
