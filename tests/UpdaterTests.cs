using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AutoUpgrade;
using Xunit;

namespace Tests
{
	// The updater (AutoUpgrade) against a listener of this test that answers ver=AUG with one file entry
	// "releaseIndex,downloadUrl,fileName,execFlag,requiredBytes". The file served is the stand-in server's exe,
	// which ends at once under another name; and the updater that the client, started as a user does (ClientSetup), starts.
	public class UpdaterTests : ClientSetup
	{
		[Fact]
		public void TheFileEntryIsDownloadedWithItsReleaseIndexRunAndItsExecFlagKept()
		{
			int port = Ports.Free();
			byte[] file = File.ReadAllBytes(typeof(StubServer.Server).Assembly.Location);
			List<string> requests = new List<string>();
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(delegate()
			{
				try
				{
					while (true)
					{
						HttpListenerContext ctx = listener.GetContext();
						lock (requests)
						{
							requests.Add(ctx.Request.RawUrl);
						}
						byte[] body = ctx.Request.Url.AbsolutePath == "/login"
							? Encoding.UTF8.GetBytes("OK3\ndefault\n0\n0\nC001\n20250601090000\n20261213090000\noff\n1\n"
								+ "7,http://127.0.0.1:" + port + "/pkg,setup.exe,1," + file.Length + "\n")
							: file;
						ctx.Response.OutputStream.Write(body, 0, body.Length);
						ctx.Response.Close();
					}
				}
				catch (Exception)
				{
				}
			}) { IsBackground = true }.Start();
			try
			{
				DAutoUpgradeMain.mExecFlag = false;
				DAutoUpgradeMain form = new DAutoUpgradeMain("user0002", "pass0002", "off", "http://127.0.0.1:" + port + "/login", "");
				// An error message of the updater waits for a click: after 30 seconds the message boxes are closed.
				using (new System.Threading.Timer(delegate
				{
					foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
					{
						if (open != form)
						{
							open.BeginInvoke(new MethodInvoker(open.Close));
						}
					}
				}, null, 30000, 1000))
				{
					Application.Run(form);
				}
				Assert.Contains(requests, r => r.StartsWith("/pkg?id=user0002&") && r.EndsWith("&ri=7"));
				Assert.True(DAutoUpgradeMain.mExecFlag);
			}
			finally
			{
				listener.Close();
			}
		}

		// The user takes the upgrade offer (a release above the index of the client's AutoUpGrade.config): the updater
		// that the client starts has no password on its command line, which other local processes can read, and still
		// signs in with it (it gets the update list and ends, without its error message).
		[Fact]
		public void TheClientStartsTheUpdaterWithoutThePasswordOnItsCommandLine()
		{
			string config = Path.Combine(folder, "AutoUpGrade.config");
			File.WriteAllText(config, File.ReadAllText(config).Replace("<releaseindex>1<", "<releaseindex>0<"));
			Func<string> updater = () => Directory.GetDirectories("/proc").Select(delegate(string d)
			{
				try { return File.ReadAllText(d + "/cmdline").Replace('\0', ' '); } catch (Exception) { return ""; }
			}).FirstOrDefault(c => c.Contains(folder) && c.Contains("AutoUpGrade.exe"));
			StartClient();
			SignIn("user0001", "pass0001");
			Assert.True(WaitFor(() => !Shown("ログイン") && Shown("eprofit")), "no upgrade question");
			Run("xdotool", "key Return");
			string line = null;
			Assert.True(WaitFor(() => (line = updater()) != null), "no updater");
			Assert.DoesNotContain("pass0001", line);
			Assert.True(WaitFor(() => updater() == null), "the updater did not end");
		}
	}
}
