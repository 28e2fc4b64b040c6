using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Dorriren.Core;
using Dorriren.Profit;
using StubServer;
using Xunit;

namespace Tests
{
	// The client (Dorriren) against the stand-in server (ClientSetup). Under Mono, Application.StartupPath is the
	// folder of the process's exe (Environment.GetCommandLineArgs()[0]) in every AppDomain, so the start runs
	// as its own process `mono eprofit.exe`, whose windows are found and typed into with xdotool.
	public class ClientTests : ClientSetup
	{
		[Fact]
		public void TheFirstStartCopiesTheUserDatabaseSignsInWithOK3AndShowsTheMainWindow()
		{
			StartClient();
			Assert.True(File.Exists(Path.Combine(folder, "home/.config/eprofit/eprofit/1.0.0/user.mdb")));
			SignIn("user0001", "pass0001");
			Assert.True(WaitFor(() => !Shown("ログイン") && Shown("eprofit")), "no main window after sign-in");
			Thread.Sleep(3000);
			Assert.False(client.HasExited);
			Assert.True(Shown("eprofit"));
		}

		[Fact]
		public void NGShowsItsMessageAndLeavesTheDialogOpenForTheNextTry()
		{
			StartClient();
			SignIn("user0001", "pass0002");
			Assert.True(WaitFor(() => Shown("OK") && Shown("ログイン")), "no message over the login dialog");
			Run("xdotool", "key Return");
			Assert.True(WaitFor(() => !Shown("OK")));
			Thread.Sleep(1000);
			Assert.True(WaitFor(() => Shown("ログイン")));
			Assert.False(Shown("eprofit"));
			// the password box is unlocked again and has the focus
			Run("xdotool", "key --repeat 8 BackSpace");
			Run("xdotool", "type --delay 20 pass0001");
			Run("xdotool", "key Return");
			Assert.True(WaitFor(() => !Shown("ログイン") && Shown("eprofit")), "no main window after the second try");
		}

		[Fact]
		public void ACertificationRequestIsAnsweredThroughDCommThreadAndDFactory()
		{
			bool? certified = null;
			Pump(view => Certify(view, flag => certified = flag), () => certified != null);
			Assert.True(certified);
		}

		[Fact]
		public void AConnectionThatTheServerClosesIsReportedAsLost()
		{
			bool? certified = null;
			bool lost = false;
			EventHandler handler = delegate { lost = true; };
			DSwitchFormArray.Instance.AddSocketDisconnected(handler);
			try
			{
				// the message of the lost connection waits for a click: it is closed
				using (new System.Threading.Timer(delegate
				{
					foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
					{
						open.BeginInvoke(new MethodInvoker(open.Close));
					}
				}, null, 1000, 1000))
				{
					Pump(view => Certify(view, delegate(bool flag) { certified = flag; server.Feed.Stop(); }), () => lost);
				}
			}
			finally
			{
				DSwitchFormArray.Instance.RemoveSocketDisconnected(handler);
			}
			Assert.True(certified);
			Assert.True(lost, "no notice of the lost connection");
		}

		[Fact]
		public void AFeedServerRowWithoutAnAddressIsSkippedAndTheCertificationIsStillAnswered()
		{
			// a blank address from the maintenance is stored as Null (SpaceCnv)
			Sql("user.mdb", "INSERT INTO IP_M VALUES (NULL, '0', NULL, 'ローカル配信2')");
			bool? certified = null;
			Pump(view => Certify(view, flag => certified = flag), () => certified != null);
			Assert.True(certified);
		}

		[Fact]
		public void DailyBarsFromTheFeedAreStoredInTheChartDatabaseWithCDate()
		{
			int bars = 0;
			Pump(delegate(IView view)
			{
				DChartFourPriceRequestContext req = new DChartFourPriceRequestContext();
				req.StockCode = "GOLD";
				req.ContractMonth = "202612";
				req.ContractType = DConstChartParameter.CONTRACT_TYPE.DESIGNATE;
				req.FourPriceType = "1-Day";
				req.RealModeFlag = "false";
				req.RenewTime = "20261201 000000";
				DChartFourPriceModel model = new DChartFourPriceModel(req);
				model.FourPriceCallBack = delegate(DChartFourPriceModel m, System.Collections.ArrayList datas) { bars += datas.Count; };
				Assert.True(model.Attach(view));
			}, () => bars > 0);
			Assert.True(bars > 0);
			// each bar after RenewTime is stored once by the model's INSERT ... CDate('yyyy/MM/dd HH:mm:ss'), as a date
			string[] stored = Sql("chart.mdb", "SELECT count(*), count(DISTINCT occur_time), min(occur_time) FROM FOUR_PRICE WHERE stock_code = 'GOLD' AND four_price_type = '1-Day'").Split('|');
			Assert.Equal(bars.ToString(), stored[0]);
			Assert.Equal(stored[0], stored[1]);
			Assert.Matches(@"^2026/12/(0[2-9]|[1-3]\d) 00:00:00$", stored[2]);
		}

		[Fact]
		public void CopyOnABoardOpenedFromTheMarketMenuPutsItsRowsWithTheServersPricesOnTheClipboard()
		{
			Stock gold = server.Feed.Data.Stocks["GOLD"];
			// 限月,最新値 of each month traded, as DPfPLView copies its rows
			string[] prices = gold.Boards.Values.Select(b => (b.Month / 100) + "/" + (b.Month % 100).ToString("00") + "," + b.Last + ",").ToArray();
			string copied = "";
			StartClient();
			SignIn("user0001", "pass0001");
			Assert.True(WaitFor(() => !Shown("ログイン") && Shown("eprofit")), "no main window after sign-in");
			// 相場 ▸ 金, its first item
			Run("xdotool", "key alt+q");
			Thread.Sleep(500);
			Run("xdotool", "key Return");
			Assert.True(WaitFor(() => Shown("金")), "no board");
			// 編集 ▸ コピー, its only item, until the board has its prices
			Assert.True(WaitFor(delegate
			{
				Run("xdotool", "key alt+e");
				Thread.Sleep(500);
				Run("xdotool", "key Return");
				copied = Clipboard.GetText();
				return prices.All(p => copied.Contains("\n" + p));
			}), "clipboard: " + copied);
			// the board's own first line: date, stock name, exchange
			Assert.Contains(",金,", copied.Split('\n')[0]);
		}
	}
}
