using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests
{
	// GxTicker chooses between starting the client and signalling a running one by the client's mutex.
	// Mono shares no named mutex between processes, so the client's mutex is held by this test's thread, and
	// the running client is a native process named "eprofit" (a copy of sleep).
	public class GxTickerTests
	{
		private const string MainMutex = "Started_Profit_Application_2002_06_06_10_38";
		private const string TickerMutex = "Ticker_Profit_Application_2002_07_22_18_20";

		/// <summary>
		/// Runs GxTicker.Main on its own thread and tells whether the ticker mutex was seen held meanwhile.
		/// </summary>
		private static bool TickerMutexHeldWhileMainRuns()
		{
			Exception error = null;
			Thread main = new Thread(delegate()
			{
				try
				{
					GxTicker.Main(new string[0]);
				}
				catch (Exception e)
				{
					error = e;
				}
			});
			main.Start();
			bool held = false;
			using (Mutex ticker = new Mutex(false, TickerMutex))
			{
				while (main.IsAlive && !held)
				{
					if (ticker.WaitOne(0, false))
					{
						ticker.ReleaseMutex();
					}
					else
					{
						held = true;
					}
					Thread.Sleep(20);
				}
			}
			Assert.True(main.Join(10000));
			Assert.Null(error);
			return held;
		}

		[Fact]
		public void SignalsTheTickerOnlyWhenTheClientHoldsItsMutex()
		{
			string folder = Path.Combine(Path.GetTempPath(), "GxTickerTests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			File.Copy("/bin/sleep", Path.Combine(folder, "eprofit"));
			Process client = Process.Start(Path.Combine(folder, "eprofit"), "30");
			try
			{
				using (Mutex main = new Mutex(false, MainMutex))
				{
					main.WaitOne();
					Assert.True(TickerMutexHeldWhileMainRuns());
					main.ReleaseMutex();
				}
				// The client's mutex is free: GxTicker takes the start path and leaves the ticker mutex alone.
				Assert.False(TickerMutexHeldWhileMainRuns());
			}
			finally
			{
				client.Kill();
				client.WaitForExit();
				Directory.Delete(folder, true);
			}
		}
	}
}
