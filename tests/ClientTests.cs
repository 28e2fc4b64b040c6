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
	// The client (003) against the stand-in server on free ports, each test in a fresh folder: a copy of the
	// client's files (eprofit.exe and its libraries and databases, built beside the tests) whose user.mdb
	// points IP_M at those ports, and a fresh HOME. Under Mono, Application.StartupPath is the folder of the
	// process's exe (Environment.GetCommandLineArgs()[0]) in every AppDomain, so the start runs as its own
	// process `mono eprofit.exe`, whose windows are found and typed into with xdotool.
	public class ClientTests : IDisposable
	{
		private readonly Server server = new Server();
		private readonly int httpPort = Ports.Free();
		private readonly int feedPort = Ports.Free();
		private readonly string folder = Path.Combine(Path.GetTempPath(), "ClientTests-" + Guid.NewGuid().ToString("N"));
		private Process client;

		public ClientTests()
		{
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			server.Start(httpPort, feedPort, bin, 0);
			Directory.CreateDirectory(Path.Combine(folder, "home"));
			foreach (string file in Directory.GetFiles(bin, "*.*").Where(f => f.EndsWith(".exe") || f.EndsWith(".dll") || f.EndsWith(".mdb")))
			{
				File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
			}
			Run("sqlite3", Path.Combine(folder, "user.mdb") + " \"UPDATE IP_M SET ip_adress = replace(replace(ip_adress, '17080', '" + httpPort + "'), '17001', '" + feedPort + "')\"");
		}

		public void Dispose()
		{
			if (client != null && !client.HasExited)
			{
				client.Kill();
				client.WaitForExit();
			}
			server.Stop();
			Directory.Delete(folder, true);
		}

		private static string Run(string program, string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 };
			using (Process p = Process.Start(info))
			{
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return output;
			}
		}

		/// <summary>
		/// Starts `mono eprofit.exe` in the test's folder with HOME inside it, and waits for its login dialog.
		/// </summary>
		private void StartClient()
		{
			ProcessStartInfo info = new ProcessStartInfo("mono", "eprofit.exe") { UseShellExecute = false, WorkingDirectory = folder };
			info.EnvironmentVariables["HOME"] = Path.Combine(folder, "home");
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			client = Process.Start(info);
			Assert.True(WaitFor(() => Shown("ログイン")), "no login dialog");
		}

		/// <summary>
		/// Whether a visible window (or control) on the display has this title.
		/// </summary>
		private static bool Shown(string title)
		{
			return Run("xdotool", "search --onlyvisible --name . getwindowname %@").Split('\n').Contains(title);
		}

		private static bool WaitFor(Func<bool> condition)
		{
			for (int i = 0; i < 60; i++)
			{
				if (condition()) return true;
				Thread.Sleep(500);
			}
			return false;
		}

		/// <summary>
		/// Types the id and password into the login dialog, as a user does, and presses Return (ログイン).
		/// </summary>
		private void SignIn(string id, string pw)
		{
			Run("xdotool", "type --delay 20 " + id);
			Run("xdotool", "key Tab");
			Run("xdotool", "type --delay 20 " + pw);
			Run("xdotool", "key Return");
		}

		[Fact]
		public void TheFirstStartCopiesTheUserDatabaseSignsInWithOK2AndShowsTheMainWindow()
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

		/// <summary>
		/// The client's system status, which finds its databases in the test's folder: in this process
		/// StartupPath is the runner's folder.
		/// </summary>
		private class ClientStatus : DPfSystemStatus
		{
			public static string Folder;

			protected override void SetUserMDBFullPath()
			{
				UserMDBFullPath = Path.Combine(Folder, "user.mdb");
			}

			protected override void SetChartMDBFullPath()
			{
				ChartMDBFullPath = Path.Combine(Folder, "chart.mdb");
			}
		}

		private class NoView : IView
		{
			public void ModelDetach(DModel model) { }
			public void OnUpdateBegin(DModel model) { }
			public void OnUpdateEnd(DModel model) { }
			public void RequestTimeOut(DModel model) { }
		}

		/// <summary>
		/// Runs body on the test's thread and handles its messages (the switch form hands received data to the
		/// models through BeginInvoke) until done() or 20 s, then detaches the view from the models and ends the
		/// client's connections and switch forms. (Not on a thread of its own: under Mono the first thread that
		/// makes a control keeps the invoke control of every WindowsFormsSynchronizationContext.)
		/// </summary>
		private void Pump(Action<IView> body, Func<bool> done)
		{
			ClientStatus.Folder = folder;
			Assert.Same(new ClientStatus(), DSystemStatus.Instance);
			IView view = new NoView();
			try
			{
				body(view);
				for (int i = 0; i < 400 && !done(); i++)
				{
					Application.DoEvents();
					Thread.Sleep(50);
				}
			}
			finally
			{
				foreach (DModel model in DModelContainer.Instance.GetModelArrayClone())
				{
					model.Detach(view);
				}
				System.Collections.ArrayList forms = (System.Collections.ArrayList)DSwitchFormArray.Instance.SwitchFormArray.Clone();
				DSystemStatus.Instance.ExitSystem();
				foreach (DSwitchForm form in forms)
				{
					form.Dispose();
				}
			}
		}

		[Fact]
		public void ACertificationRequestIsAnsweredThroughDCommThreadAndDFactory()
		{
			bool? certified = null;
			Pump(delegate(IView view)
			{
				DDGCertificationRequestContext req = new DDGCertificationRequestContext();
				req.UserID = "user0001";
				req.GroupID = "default";
				DDGCertificationModel model = new DDGCertificationModel(req);
				model.DGCertification += delegate(object sender, DDGCertificationEventArgs e) { certified = e.CertificationFlag; };
				Assert.True(model.Attach(view));
			}, () => certified != null);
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
			string[] stored = Run("sqlite3", Path.Combine(folder, "chart.mdb") + " \"SELECT count(*), count(DISTINCT occur_time), min(occur_time) FROM FOUR_PRICE WHERE stock_code = 'GOLD' AND four_price_type = '1-Day'\"").Trim().Split('|');
			Assert.Equal(bars.ToString(), stored[0]);
			Assert.Equal(stored[0], stored[1]);
			Assert.Matches(@"^2026/12/(0[2-9]|[1-3]\d) 00:00:00$", stored[2]);
		}
	}
}
