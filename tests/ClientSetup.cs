using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dorriren.Core;
using Dorriren.Profit;
using StubServer;
using Xunit;

namespace Tests
{
	// The client (Dorriren) against the stand-in server on free ports, each test in a fresh folder: a copy of the
	// client's files (eprofit.exe and its libraries, databases and configs, built beside the tests) whose user.mdb
	// points IP_M at those ports, and a fresh HOME. In-process work runs through Pump; StartClient runs the
	// client as its own process, whose windows are found and typed into with xdotool.
	public abstract class ClientSetup : IDisposable
	{
		protected readonly Server server = new Server();
		private readonly int httpPort = Ports.Free();
		private readonly int feedPort = Ports.Free();
		protected readonly string folder = Path.Combine(Path.GetTempPath(), "ClientTests-" + Guid.NewGuid().ToString("N"));
		private Form mdiParent;
		protected Process client;

		/// <summary>
		/// The client's main window as its start makes it, not shown (showing it starts the login).
		/// </summary>
		protected Form MdiParent
		{
			get
			{
				if (mdiParent == null)
				{
					mdiParent = new DPfMainFormStatus("", DConstFormStatus.DI_TYPE.SDI).CreateView(null);
				}
				return mdiParent;
			}
		}

		protected ClientSetup()
		{
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			server.Start(httpPort, feedPort, bin, 0);
			Directory.CreateDirectory(Path.Combine(folder, "home"));
			foreach (string file in Directory.GetFiles(bin, "*.*").Where(f => f.EndsWith(".exe") || f.EndsWith(".dll") || f.EndsWith(".mdb") || f.EndsWith(".config")))
			{
				File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
			}
			Sql("user.mdb", "UPDATE IP_M SET ip_adress = replace(replace(ip_adress, '17080', '" + httpPort + "'), '17001', '" + feedPort + "')");
		}

		public virtual void Dispose()
		{
			if (client != null && !client.HasExited)
			{
				client.Kill();
				client.WaitForExit();
			}
			server.Stop();
			Directory.Delete(folder, true);
		}

		protected static string Run(string program, string arguments)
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
		/// Runs sql on the database db of the test's folder with sqlite3; its output, trimmed.
		/// </summary>
		protected string Sql(string db, string sql)
		{
			return Run("sqlite3", Path.Combine(folder, db) + " \"" + sql + "\"").Trim();
		}

		/// <summary>
		/// Starts `mono eprofit.exe` with these arguments in the test's folder with HOME inside it.
		/// </summary>
		protected void Launch(string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo("mono", ("eprofit.exe " + arguments).Trim()) { UseShellExecute = false, WorkingDirectory = folder };
			info.EnvironmentVariables["HOME"] = Path.Combine(folder, "home");
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			client = Process.Start(info);
		}

		/// <summary>
		/// Starts the client as a user does, and waits for its login dialog.
		/// </summary>
		protected void StartClient()
		{
			Launch("");
			Assert.True(WaitFor(() => Shown("ログイン")), "no login dialog");
		}

		/// <summary>
		/// Whether a visible window (or control) on the display has this title.
		/// </summary>
		protected static bool Shown(string title)
		{
			return Run("xdotool", "search --onlyvisible --name . getwindowname %@").Split('\n').Contains(title);
		}

		protected static bool WaitFor(Func<bool> condition)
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
		protected void SignIn(string id, string pw)
		{
			Run("xdotool", "type --delay 20 " + id);
			Run("xdotool", "key Tab");
			Run("xdotool", "type --delay 20 " + pw);
			Run("xdotool", "key Return");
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
		/// models through BeginInvoke) until done() or 20 s, then detaches the view from the models, closes the
		/// views that body opened and ends the client's connections and switch forms. (Not on a thread of its
		/// own: under Mono the first thread that makes a control keeps the invoke control of every
		/// WindowsFormsSynchronizationContext.)
		/// </summary>
		protected void Pump(Action<IView> body, Func<bool> done)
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
				foreach (DView v in DViewContainer.Instance.Cast<DView>().ToArray())
				{
					v.Dispose();
				}
				if (mdiParent != null)
				{
					mdiParent.Dispose();
					mdiParent = null;
				}
				ArrayList forms = (ArrayList)DSwitchFormArray.Instance.SwitchFormArray.Clone();
				DSystemStatus.Instance.ExitSystem();
				foreach (DSwitchForm form in forms)
				{
					form.Dispose();
				}
			}
		}

		/// <summary>
		/// Sends the certification request of user0001, as the client does after its login, through the client's
		/// own model; answered gets the server's answer.
		/// </summary>
		protected static void Certify(IView view, Action<bool> answered)
		{
			DDGCertificationRequestContext req = new DDGCertificationRequestContext();
			req.UserID = "user0001";
			req.GroupID = "default";
			DDGCertificationModel model = new DDGCertificationModel(req);
			model.DGCertification += delegate(object sender, DDGCertificationEventArgs e) { answered(e.CertificationFlag); };
			Assert.True(model.Attach(view));
		}

		/// <summary>
		/// Opens a window as the main window's menus do: the form status makes the view as a child of the main
		/// window, which is shown and sends its requests.
		/// </summary>
		protected DView Open(DFormStatus fs)
		{
			DView view = fs.CreateView(MdiParent);
			view.Show();
			view.RequestStart();
			return view;
		}
	}
}
