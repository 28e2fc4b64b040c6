// Part of the GxDownloader stand-in (see Program.cs): the hidden form that holds the downloader control
// AxCommunicator (AxGXDLLib), as examples/DownloaderExample does, against the download list and data servers of IP_M.
using System;
using System.Windows.Forms;
using AxGXDLLib;
using Dorriren.Core;

namespace GxDownloader
{
	/// <summary>
	/// Never shown. It asks for the list of the day's bar files (timing flag 0) after lastDate and downloads them
	/// all into folder, the zipped ones unpacked there.
	/// </summary>
	public class DownloadForm : Form
	{
		private AxCommunicator communicator = new AxCommunicator();

		/// <summary>
		/// The control's ReceiveEnd ("OK", "CANCEL" or "NG ..."), "OK" when the list is empty; null until then.
		/// </summary>
		public string Response;

		/// <summary>
		/// The latest occur date (yyyyMMdd) of the files listed; 0 when none.
		/// </summary>
		public int LastOccur;

		public DownloadForm(string folder, int lastDate)
		{
			communicator.ReceiveList += new _ICommunicatorEvents_ReceiveListEventHandler(OnReceiveList);
			communicator.ReceiveEnd += new _ICommunicatorEvents_ReceiveEndEventHandler(OnReceiveEnd);
			Controls.Add(communicator);
			// the form is never shown: the control's handle, and with it the control object, is made here
			IntPtr handle = communicator.Handle;
			DSetupMgr.DIPAddress list = DSetupMgr.Instance.DownloadListIP;
			DSetupMgr.DIPAddress data = DSetupMgr.Instance.DownloadDataIP;
			communicator.AppPath = folder;
			communicator.SetListServer(list.Domain, "/dl/list", (short) list.Port);
			communicator.SetDataServer(data.Domain, "/dl/data", (short) data.Port);
			communicator.RequestList(0, lastDate, true);
		}

		private void OnReceiveList(object sender, _ICommunicatorEvents_ReceiveListEvent e)
		{
			if (e.fileName.Length == 0)
			{
				Response = "OK";
				return;
			}
			foreach (int occur in e.occurTime)
			{
				LastOccur = Math.Max(LastOccur, occur);
			}
			communicator.RequestData(e.fileName, e.occurTime, e.fileName.Length);
		}

		private void OnReceiveEnd(object sender, _ICommunicatorEvents_ReceiveEndEvent e)
		{
			Response = e.response;
		}
	}
}
