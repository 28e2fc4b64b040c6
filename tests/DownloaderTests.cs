using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using AxGXDLLib;
using StubServer;
using Xunit;

namespace Tests
{
	// AxCommunicator (AxGXDLLib) hosting the downloader stand-in, against DownloadService of the stand-in server on
	// its own port, with the data copied beside the tests (downloads.txt, downloads/).
	public class DownloaderTests : IDisposable
	{
		private const short Port = 17981;
		private readonly HttpListener listener = new HttpListener();
		private readonly AxCommunicator communicator = new AxCommunicator();
		private readonly string folder = Path.Combine(Path.GetTempPath(), "DownloaderTests-" + Guid.NewGuid().ToString("N"));
		private readonly ManualResetEvent done = new ManualResetEvent(false);

		public DownloaderTests()
		{
			listener.Prefixes.Add("http://127.0.0.1:" + Port + "/dl/");
			listener.Start();
			new Thread(delegate()
			{
				try
				{
					while (true)
					{
						HttpListenerContext ctx = listener.GetContext();
						if (!DownloadService.Handle(ctx))
						{
							ctx.Response.StatusCode = 404;
							ctx.Response.Close();
						}
					}
				}
				catch (Exception)
				{
				}
			}) { IsBackground = true }.Start();
			Directory.CreateDirectory(folder);
			communicator.CreateControl();
			communicator.AppPath = folder;
			communicator.SetListServer("127.0.0.1", "/dl/list", Port);
			communicator.SetDataServer("127.0.0.1", "/dl/data", Port);
		}

		public void Dispose()
		{
			communicator.Dispose();
			listener.Close();
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// The control raises its events on the thread that made the request (which has the form's
		/// synchronization context once the control exists): its messages are handled here until ReceiveList or
		/// ReceiveEnd, for at most 10 seconds.
		/// </summary>
		private bool Pump()
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!done.WaitOne(20))
			{
				if (DateTime.Now > end)
				{
					return false;
				}
				Application.DoEvents();
			}
			return true;
		}

		[Fact]
		public void RequestListRaisesReceiveListWithTheFilesAfterLastDate()
		{
			_ICommunicatorEvents_ReceiveListEvent list = null;
			object from = null;
			communicator.ReceiveList += delegate(object sender, _ICommunicatorEvents_ReceiveListEvent e) { from = sender; list = e; done.Set(); };

			communicator.RequestList(0, 20261209, true);

			Assert.True(Pump());
			Assert.Same(communicator, from);
			Assert.Equal(new string[] { "bar_20261210.csv", "bar_20261211.csv", "data_20261211.zip" }, (string[]) list.fileName);
			Assert.Equal(new short[] { 0, 0, 0 }, (short[]) list.timingFlg);
			Assert.Equal(new int[] { 20261210, 20261211, 20261211 }, (int[]) list.occurTime);
			string data = Path.Combine(DownloadService.DataDir, "downloads");
			Assert.Equal((int) new FileInfo(Path.Combine(data, "data_20261211.zip")).Length, ((int[]) list.fileSize)[2]);
		}

		[Fact]
		public void FilesLeftOutOfUncompressListByTheHandlerAreNotUnpacked()
		{
			int unpacked = 0;
			string response = null;
			communicator.UncompressList += delegate(object sender, _ICommunicatorEvents_UncompressListEvent e) { e.fileName = new string[] { "bar_20261211.csv" }; };
			communicator.ProgressUncompress += delegate(object sender, _ICommunicatorEvents_ProgressUncompressEvent e) { unpacked++; };
			communicator.ReceiveEnd += delegate(object sender, _ICommunicatorEvents_ReceiveEndEvent e) { response = e.response; done.Set(); };

			communicator.RequestData(new string[] { "data_20261211.zip" }, new int[] { 20261211 }, 1);

			Assert.True(Pump());
			Assert.Equal("OK", response);
			Assert.Equal(1, unpacked);
			Assert.True(File.Exists(Path.Combine(folder, "bar_20261211.csv")));
			Assert.False(File.Exists(Path.Combine(folder, "tick_20261211.csv")));
		}

		[Fact]
		public void MembersThrowInvalidActiveXStateBeforeTheControlIsCreated()
		{
			using (AxCommunicator notCreated = new AxCommunicator())
			{
				Assert.Throws<AxGXDLLib.AxHost.InvalidActiveXStateException>(() => notCreated.RequestList(0, 0, true));
			}
		}
	}
}
