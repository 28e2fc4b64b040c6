// Example of AxCommunicator: a form with the downloader control asks the list server for the file list,
// downloads the files it names and prints each event it receives.
//   MONO_IOMAP=all xvfb-run -a mono bin/DownloaderExample.exe [server host] [port] [download folder]
// Defaults: the stand-in server at 127.0.0.1:17080 and a new folder under the temporary folder.
using System;
using System.IO;
using System.Windows.Forms;

namespace DownloaderExample
{
	public class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			string host = args.Length > 0 ? args[0] : "127.0.0.1";
			// the control carries a port above 32767 negative in its short
			short port = (short) (args.Length > 1 ? int.Parse(args[1]) : 17080);
			string folder = args.Length > 2 ? args[2] : Path.Combine(Path.GetTempPath(), "DownloaderExample");
			Directory.CreateDirectory(folder);
			ExampleForm form = new ExampleForm(host, port, folder);
			Application.Run(form);
			return form.Succeeded ? 0 : 1;
		}
	}
}
