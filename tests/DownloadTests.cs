using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dorriren.Core;
using Dorriren.Profit;
using Xunit;

namespace Tests
{
	// チャート ▸ ダウンロード ▸ ダウンロード実行 of the client (Dorriren), run as its own process `mono eprofit.exe -dl` in the test's
	// folder (ClientSetup; the downloader stand-in is copied there from the solution's bin/): it starts GxDownloader.exe
	// beside itself, which fetches the stand-in server's download files.
	public class DownloadTests : ClientSetup
	{
		[Fact]
		public void TheDownloadMenuPutsTheServicesBarsOfTheTargetStocksIntoFourPrice()
		{
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../bin/GxDownloader.exe"), Path.Combine(folder, "GxDownloader.exe"));
			// -dl logs in with the id and password kept in temp_id; GOLD, not PLAT, is a download target (chart.sql), and CORN
			// is made one as 銘柄設定 does, a stock that the zip's own bar file lacks
			Sql("user.mdb", "UPDATE ESTABLISHMENT SET temp_id = 'user0001,pass0001' WHERE id = 0");
			Sql("chart.mdb", "UPDATE STOCK_M SET download_flag = '1' WHERE stock_code = 'CORN'");
			Launch("-dl");
			WaitFor(() => Shown("eprofit"));
			Thread.Sleep(2000);
			// チャート(C), up over マイチャート to ダウンロード, its first item ダウンロード実行
			Run("xdotool", "search --onlyvisible --name ^eprofit$ windowfocus --sync key --delay 300 alt+c Up Up Right Return");
			WaitFor(() => Sql("chart.mdb", "SELECT four_price_update_time FROM PRICE_MAINTENANCE") != "");
			// the day of the last file of the service (data_20261211.zip)
			Assert.Equal("2026/12/11", Sql("chart.mdb", "SELECT four_price_update_time FROM PRICE_MAINTENANCE"));
			// the designated months' daily bars, as the chart views read them: every day of the feed's history of CORN and GOLD, no other stock's
			string history = string.Join("\n", new string[] { "CORN", "GOLD" }.SelectMany(code => server.Feed.Data.Stocks[code].Bars.OrderBy(m => m.Key).SelectMany(m => m.Value.Select(b => string.Format(CultureInfo.InvariantCulture,
				"{0}|{1}|{2:yyyy/MM/dd} 00:00:00|{3:0.0}|{4:0.0}|{5:0.0}|{6:0.0}|{7}", code, m.Key, b.Time, b.Open, b.High, b.Low, b.Close, b.Volume)))));
			Assert.Equal(history, Sql("chart.mdb", "SELECT stock_code, contract_month, occur_time, opening_price, highest_price, lowest_price, closing_price, volume " +
				"FROM FOUR_PRICE WHERE four_price_type = '1-Day' AND contract_type = 2 ORDER BY stock_code, contract_month, occur_time"));
		}

		[Fact]
		public void TheStockSettingDialogOpensWithAnEmptyMarketListWhenNoGroupHasAChartedStock()
		{
			// ダウンロード ▸ 銘柄設定 offers only the snapshot groups that hold a stock with a chart; here none does
			Sql("user.mdb", "UPDATE STOCK_M SET chart_flag = '0'");
			int markets = -1;
			Pump(delegate(IView view)
			{
				using (DPfDownLoadStockList dialog = new DPfDownLoadStockList("Started_Downloading_2003_09_19_14_06"))
				{
					markets = dialog.Controls.OfType<ComboBox>().Single().Items.Count;
				}
			}, () => true);
			Assert.Equal(0, markets);
		}

		[Fact]
		public void ATimedDownloadCancelledYesterdayStartsAtItsMinuteTodayWhenTheCompactionCheckRollsOverFirst()
		{
			// the main window left running since yesterday, whose download and compaction checks are done for yesterday,
			// ticks today: the compaction's check first (its weekday is not today), then the download's at its minute, which
			// starts the downloader with -eda; in this process it is looked for beside the runner, so the client shows
			// its setup error box (titled with its product name) instead
			List<string> boxes = new List<string>();
			Pump(delegate(IView view)
			{
				DPfMainView main = (DPfMainView)MdiParent;
				// the settings as GetDLSetting reads them: the download's time is this minute, kept until the ticks
				if (DateTime.Now.Second > 50) Thread.Sleep(10000);
				main.uDLSetting.chart_down = "1";
				main.uDLSetting.chart_downtime = DateTime.Today.AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute);
				main.uDLSetting.chart_notice = "0";
				main.uDLSetting.compact_flag = "1";
				main.uDLSetting.compact_cycle = "D" + (int)DateTime.Today.AddDays(1).DayOfWeek;
				Action<string, object> set = (name, value) => typeof(DPfMainView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, value);
				set("mSaveDate", DateTime.Today.AddDays(-1));
				set("mCptSaveDate", DateTime.Today.AddDays(-1));
				set("mDownDateTime", main.uDLSetting.chart_downtime.AddDays(-1));
				set("mAutoDLCancelFlag", true);
				set("mAutoCptCancelFlag", true);
				using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 300 })
				{
					answer.Tick += delegate
					{
						foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
						{
							boxes.Add(box.Text);
							box.Close();
						}
					};
					answer.Start();
					foreach (string tick in new string[] { "timerCPT_Tick", "timerDL_Tick" })
					{
						typeof(DPfMainView).GetMethod(tick, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty });
					}
				}
			}, () => true);
			Assert.Equal(new List<string> { "eprofit" }, boxes);
		}
	}
}
