// Stand-in for the downloader ActiveX control, the class of CLSID 094af93b-2866-4d3c-b1bc-3ff4424cab2c that
// AxCommunicator hosts (through stubs/Downloader/Host/AxHost.cs). It asks the list server named by
// SetListServer for the file list over HTTP and reports it in ReceiveList; RequestData downloads the files
// from the data server named by SetDataServer into AppPath (ProgressDownload), unpacks the .zip ones there
// (UncompressList, ProgressUncompress) and ends with ReceiveEnd. The HTTP formats are those of
// stubs/Server/DownloadService.cs. Events go to the sinks advised on its connection point, on the thread that
// made the request when that thread has a SynchronizationContext (a form's), otherwise on the worker thread.
// It inserts nothing into a database, so it raises no ProgressInsert; it keeps no data by stock, so
// RestoreData and DeleteData are not supported.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Threading;
using GXDLLib;

namespace StubDownloader
{
	[Guid("094af93b-2866-4d3c-b1bc-3ff4424cab2c")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(_ICommunicatorEvents))]
	public class Communicator : ICommunicator, IConnectionPointContainer
	{
		private readonly ConnectionPoint mEvents;
		private string mAppPath;
		private string mCDPath;
		private short mClientMode;
		private string mListServer;
		private string mListPath;
		private short mListPort;
		private string mDataServer;
		private string mDataPath;
		private short mDataPort;
		private volatile bool mCancel;
		// The context of the thread that made the last request; events are raised on it.
		private SynchronizationContext mContext;

		// The work of a request, on the worker thread; it returns the event that ends the request.
		private delegate Action<_ICommunicatorEvents> Work();

		public Communicator()
		{
			mEvents = new ConnectionPoint(this, typeof(_ICommunicatorEvents));
		}

		/// <summary>
		/// The folder the downloaded files are written to and unpacked in.
		/// </summary>
		public string AppPath
		{
			set { mAppPath = value; }
		}

		public short ClientMode
		{
			get { return mClientMode; }
			set { mClientMode = value; }
		}

		public string CDPath
		{
			set { mCDPath = value; }
		}

		public void RestoreData(object stockCode, object version)
		{
			throw new NotSupportedException("The downloader stand-in keeps no data by stock.");
		}

		public void DeleteData(object stockCode)
		{
			throw new NotSupportedException("The downloader stand-in keeps no data by stock.");
		}

		/// <summary>
		/// Stops the running RequestData before its next file or block; it then ends with ReceiveEnd("CANCEL").
		/// </summary>
		public void Cancel()
		{
			mCancel = true;
		}

		public void SetDataServer(string dataServer, string dataPath, short dataPort)
		{
			mDataServer = dataServer;
			mDataPath = dataPath;
			mDataPort = dataPort;
		}

		public void SetListServer(string listServer, string listPath, short listPort)
		{
			mListServer = listServer;
			mListPath = listPath;
			mListPort = listPort;
		}

		/// <summary>
		/// Asks the list server for the files of timingFlg that occurred after lastDate (yyyymmdd) and raises
		/// ReceiveList with them; a failure is reported as ReceiveEnd("NG ..."). silentFlg asks the control to show
		/// nothing, and the stand-in shows nothing anyway.
		/// </summary>
		public void RequestList(short timingFlg, int lastDate, bool silentFlg)
		{
			string url = Url(mListServer, mListPort, mListPath) + "?timing=" + timingFlg + "&last=" + lastDate;
			Start(delegate
			{
				List<string[]> rows = new List<string[]>();
				using (WebClient client = new WebClient())
				{
					client.Encoding = Encoding.UTF8;
					foreach (string line in client.DownloadString(url).Split('\n'))
					{
						if (line.Trim().Length > 0)
						{
							rows.Add(line.TrimEnd('\r').Split('\t'));
						}
					}
				}
				Array fileName = new string[rows.Count];
				Array timing = new short[rows.Count];
				Array occurTime = new int[rows.Count];
				Array fileSize = new int[rows.Count];
				Array insertTime = new string[rows.Count];
				for (int i = 0; i < rows.Count; i++)
				{
					fileName.SetValue(rows[i][0], i);
					timing.SetValue(short.Parse(rows[i][1]), i);
					occurTime.SetValue(int.Parse(rows[i][2]), i);
					fileSize.SetValue(int.Parse(rows[i][3]), i);
					insertTime.SetValue(rows[i][4], i);
				}
				return delegate(_ICommunicatorEvents sink) { sink.ReceiveList(ref fileName, ref timing, ref occurTime, ref fileSize, ref insertTime); };
			});
		}

		/// <summary>
		/// Downloads the first fileCount files of the fileName array (occurTime names the day of each, as the list
		/// gave it) into AppPath, unpacks the .zip ones, and ends with ReceiveEnd: "OK", "CANCEL" or "NG ...".
		/// </summary>
		public void RequestData(object fileName, object occurTime, int fileCount)
		{
			Array names = (Array) fileName;
			Array occurs = (Array) occurTime;
			string dir = mAppPath;
			string url = Url(mDataServer, mDataPort, mDataPath).TrimEnd('/') + "/";
			Start(delegate
			{
				for (int i = 0; i < fileCount; i++)
				{
					if (mCancel)
					{
						break;
					}
					string name = Convert.ToString(names.GetValue(i));
					string path = Path.Combine(dir, name);
					Download(url + Uri.EscapeDataString(name) + "?occur=" + Convert.ToString(occurs.GetValue(i)), name, path);
					if (!mCancel && name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
					{
						Uncompress(path, dir);
					}
				}
				string response = mCancel ? "CANCEL" : "OK";
				return delegate(_ICommunicatorEvents sink) { sink.ReceiveEnd(response); };
			});
		}

		private void Download(string url, string name, string path)
		{
			HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
			using (HttpWebResponse response = (HttpWebResponse) request.GetResponse())
			using (Stream input = response.GetResponseStream())
			using (FileStream output = File.Create(path))
			{
				int size = (int) response.ContentLength;
				int done = 0;
				byte[] buffer = new byte[4096];
				int count;
				while (!mCancel && (count = input.Read(buffer, 0, buffer.Length)) > 0)
				{
					output.Write(buffer, 0, count);
					done += count;
					Raise(delegate(_ICommunicatorEvents sink) { sink.ProgressDownload(name, size, done); });
				}
			}
		}

		/// <summary>
		/// Offers the archive's files in UncompressList, whose handlers may narrow the list, then unpacks those
		/// left in it into dir, each announced by ProgressUncompress.
		/// </summary>
		private void Uncompress(string path, string dir)
		{
			using (ZipArchive zip = new ZipArchive(File.OpenRead(path), ZipArchiveMode.Read))
			{
				List<ZipArchiveEntry> entries = new List<ZipArchiveEntry>();
				foreach (ZipArchiveEntry entry in zip.Entries)
				{
					if (entry.Name.Length > 0)
					{
						entries.Add(entry);
					}
				}
				Array fileName = new string[entries.Count];
				Array fileSize = new int[entries.Count];
				for (int i = 0; i < entries.Count; i++)
				{
					fileName.SetValue(entries[i].FullName, i);
					fileSize.SetValue((int) entries[i].Length, i);
				}
				Raise(delegate(_ICommunicatorEvents sink) { sink.UncompressList(ref fileName, ref fileSize); });
				foreach (object item in fileName)
				{
					if (mCancel)
					{
						break;
					}
					string name = Convert.ToString(item);
					ZipArchiveEntry entry = zip.GetEntry(name);
					if (entry == null)
					{
						continue;
					}
					Raise(delegate(_ICommunicatorEvents sink) { sink.ProgressUncompress(name); });
					string target = Path.Combine(dir, name);
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					using (Stream input = entry.Open())
					using (FileStream output = File.Create(target))
					{
						input.CopyTo(output);
					}
				}
			}
		}

		// the port is the 16-bit number the COM short carries: above 32767 it comes negative
		private static string Url(string server, short port, string path)
		{
			return "http://" + server + ":" + (ushort) port + (path.StartsWith("/") ? path : "/" + path);
		}

		/// <summary>
		/// Runs work on a worker thread and raises the event it returns; an exception is raised as
		/// ReceiveEnd("NG " + message).
		/// </summary>
		private void Start(Work work)
		{
			mCancel = false;
			mContext = SynchronizationContext.Current;
			Thread thread = new Thread(delegate()
			{
				Action<_ICommunicatorEvents> last;
				try
				{
					last = work();
				}
				catch (Exception ex)
				{
					string response = "NG " + ex.Message;
					last = delegate(_ICommunicatorEvents sink) { sink.ReceiveEnd(response); };
				}
				Raise(last);
			});
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Calls the event on every advised sink, in turn, on the requesting thread's context when it has one.
		/// </summary>
		private void Raise(Action<_ICommunicatorEvents> call)
		{
			SendOrPostCallback send = delegate
			{
				foreach (object sink in mEvents.Sinks())
				{
					call((_ICommunicatorEvents) sink);
				}
			};
			if (mContext != null)
			{
				mContext.Send(send, null);
			}
			else
			{
				send(null);
			}
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints points)
		{
			// E_NOTIMPL, as a control may answer: nothing here enumerates the connection points.
			throw new NotImplementedException();
		}

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint point)
		{
			if (riid != mEvents.Interface.GUID)
			{
				// CONNECT_E_NOCONNECTION: the control has no connection point for riid.
				throw new COMException("No connection point for {" + riid + "}.", unchecked((int) 0x80040200));
			}
			point = mEvents;
		}
	}
}
