// Stand-in for the login service and the market-data server of the client (see README):
// one program that listens on 127.0.0.1 only, HTTP (login, update file) and the TCP feed.
//   mono StubServer.exe [--http 17080] [--feed 17001] [--data <folder>] [--interval <ms>]
// The data folder (default: the folder of the exe) holds accounts.txt and market.txt.
using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace StubServer {
	public class Server {
		private HttpService mHttp;
		private FeedServer mFeed;

		public FeedServer Feed {
			get { return mFeed; }
		}

		/// <summary>
		/// Loads the data folder and starts both listeners; the price timer steps every
		/// intervalMs (0: no timer).
		/// </summary>
		public void Start(int httpPort, int feedPort, string dataDir, int intervalMs) {
			MarketData data = MarketData.Load(Path.Combine(dataDir, "market.txt"), DateTime.Now);
			mHttp = new HttpService(dataDir);
			DownloadService.DataDir = dataDir;
			DownloadService.Data = data;
			mFeed = new FeedServer(data, mHttp);
			mHttp.Start(httpPort);
			mFeed.Start(feedPort, intervalMs);
		}

		public void Stop() {
			if (mFeed != null) mFeed.Stop();
			if (mHttp != null) mHttp.Stop();
		}

		public static int Main(string[] args) {
			string exe = Assembly.GetEntryAssembly().Location;
			// The updater downloads this program under the update file's name (accounts.txt,
			// "update" line) and runs it: under any other name it is that stand-in update
			// package, which has nothing to install.
			if (!Path.GetFileNameWithoutExtension(exe).Equals("StubServer", StringComparison.OrdinalIgnoreCase)) {
				Console.WriteLine(Path.GetFileName(exe) + ": update package of the stand-in server, nothing to install.");
				return 0;
			}
			int httpPort = 17080;
			int feedPort = 17001;
			int interval = 3000;
			string dataDir = Path.GetDirectoryName(exe);
			for (int i = 0; i + 1 < args.Length; i += 2) {
				switch (args[i]) {
					case "--http": httpPort = int.Parse(args[i + 1]); break;
					case "--feed": feedPort = int.Parse(args[i + 1]); break;
					case "--data": dataDir = args[i + 1]; break;
					case "--interval": interval = int.Parse(args[i + 1]); break;
					default:
						Console.Error.WriteLine("usage: StubServer.exe [--http port] [--feed port] [--data folder] [--interval ms]");
						return 2;
				}
			}
			Server server = new Server();
			server.Start(httpPort, feedPort, dataDir, interval);
			Console.WriteLine("StubServer: login http://127.0.0.1:" + httpPort + "/login, feed 127.0.0.1:" + feedPort + ", data " + dataDir);
			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e) {
				e.Cancel = true;
				stop.Set();
			};
			stop.WaitOne();
			server.Stop();
			return 0;
		}
	}
}
