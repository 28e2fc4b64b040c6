using System;
using System.Windows.Forms;
using AxGXDLLib;

namespace DownloaderExample
{
	/// <summary>
	/// Holds the AxCommunicator. Once shown it requests the list of timing flag 0, then all the files of the
	/// list, and closes at ReceiveEnd.
	/// </summary>
	public class ExampleForm : Form
	{
		private AxCommunicator communicator;
		private string host;
		private short port;
		private string folder;

		public ExampleForm(string host, short port, string folder)
		{
			this.host = host;
			this.port = port;
			this.folder = folder;
			Text = "DownloaderExample";
			communicator = new AxCommunicator();
			communicator.ReceiveList += new _ICommunicatorEvents_ReceiveListEventHandler(OnReceiveList);
			communicator.ProgressDownload += new _ICommunicatorEvents_ProgressDownloadEventHandler(OnProgressDownload);
			communicator.UncompressList += new _ICommunicatorEvents_UncompressListEventHandler(OnUncompressList);
			communicator.ProgressUncompress += new _ICommunicatorEvents_ProgressUncompressEventHandler(OnProgressUncompress);
			communicator.ProgressInsert += new _ICommunicatorEvents_ProgressInsertEventHandler(OnProgressInsert);
			communicator.ReceiveEnd += new _ICommunicatorEvents_ReceiveEndEventHandler(OnReceiveEnd);
			Controls.Add(communicator);
			Shown += new EventHandler(OnShown);
		}

		/// <summary>
		/// True when ReceiveEnd answered "OK".
		/// </summary>
		public bool Succeeded;

		private void OnShown(object sender, EventArgs e)
		{
			communicator.AppPath = folder;
			communicator.SetListServer(host, "/dl/list", port);
			communicator.SetDataServer(host, "/dl/data", port);
			Console.WriteLine("RequestList timingFlg=0 lastDate=0 from http://" + host + ":" + (ushort) port + "/dl/list");
			communicator.RequestList(0, 0, true);
		}

		private void OnReceiveList(object sender, _ICommunicatorEvents_ReceiveListEvent e)
		{
			Console.WriteLine("ReceiveList: " + e.fileName.Length + " files");
			for (int i = 0; i < e.fileName.Length; i++)
			{
				Console.WriteLine("  " + e.fileName.GetValue(i) + " timingFlg=" + e.timingFlg.GetValue(i) + " occurTime=" + e.occurTime.GetValue(i)
					+ " fileSize=" + e.fileSize.GetValue(i) + " insertTime=" + e.insertTime.GetValue(i));
			}
			if (e.fileName.Length == 0)
			{
				Close();
				return;
			}
			Console.WriteLine("RequestData " + e.fileName.Length + " files into " + folder);
			communicator.RequestData(e.fileName, e.occurTime, e.fileName.Length);
		}

		private void OnProgressDownload(object sender, _ICommunicatorEvents_ProgressDownloadEvent e)
		{
			Console.WriteLine("ProgressDownload: " + e.fileName + " " + e.progressSize + "/" + e.fileSize);
		}

		private void OnUncompressList(object sender, _ICommunicatorEvents_UncompressListEvent e)
		{
			Console.WriteLine("UncompressList: " + e.fileName.Length + " files");
			for (int i = 0; i < e.fileName.Length; i++)
			{
				Console.WriteLine("  " + e.fileName.GetValue(i) + " fileSize=" + e.fileSize.GetValue(i));
			}
		}

		private void OnProgressUncompress(object sender, _ICommunicatorEvents_ProgressUncompressEvent e)
		{
			Console.WriteLine("ProgressUncompress: " + e.fileName);
		}

		private void OnProgressInsert(object sender, _ICommunicatorEvents_ProgressInsertEvent e)
		{
			Console.WriteLine("ProgressInsert: " + e.fileName + " " + e.tableName + " " + e.progressSize + "/" + e.fileSize);
		}

		private void OnReceiveEnd(object sender, _ICommunicatorEvents_ReceiveEndEvent e)
		{
			Console.WriteLine("ReceiveEnd: " + e.response);
			Succeeded = e.response == "OK";
			Close();
		}
	}
}
