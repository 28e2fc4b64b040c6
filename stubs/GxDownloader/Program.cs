// Stand-in for GxDownloader.exe, the maker's downloader program (not in the first commit) that the client starts
// beside itself (StartDLexe, Dorriren/src/Profit/DPfMainView_File.cs) with one argument:
//   -ed, -eda  download (by hand, timed): DownloadForm fetches the files after the last download
//              (PRICE_MAINTENANCE) from the download service of IP_M types 4 and 5; their daily bars of the
//              download-target stocks (chart STOCK_M.download_flag '1') go into FOUR_PRICE as the feed's bars do:
//              a designated-month row, and a near-month (far-month) row for the first (last) month that the day's
//              data lists for the stock; PRICE_MAINTENANCE gets the day of the last file.
//   -ec, -eca  compaction (by hand, timed): waits for the client to end, compacts chart.mdb, notes the time in
//              ESTABLISHMENT.compact_last_date and starts the client again with -dl (it logs in with temp_id).
// It finds its databases and servers through the client's DPfSetupMgr, holds the client's mutexes by their names
// (the downloader's while it runs, the downloading one while it downloads, the optimizing one while it compacts),
// does its one job and ends: no start event of the client is waited for. A failure is shown in a message box.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dorriren.Core;
using Dorriren.Profit;

namespace GxDownloader
{
	public class Program
	{
		private const string MUTEX_NAME_MAIN_BODY = "Started_Profit_Application_2002_06_06_10_38";
		private const string MUTEX_NAME_DOWNLOADER = "Started_GxDownloader_Application_2002_06_10_16_50";
		private const string MUTEX_NAME_OPTIMIZING = "Started_Optimizing_2002_08_22_14_10";
		private const string MUTEX_NAME_DOWNLOADING = "Started_Downloading_2003_09_19_14_06";
		private const string CLIENT_EXE_NAME = "eprofit.exe";

		[STAThread]
		public static void Main(string[] args)
		{
			// The client starts it as StartupPath + "\GxDownloader.exe", whose folder Mono does not take for the
			// application base: the libraries beside it are loaded from StartupPath.
			AppDomain.CurrentDomain.AssemblyResolve += delegate(object sender, ResolveEventArgs e)
			{
				string path = Path.Combine(Application.StartupPath, new AssemblyName(e.Name).Name);
				return File.Exists(path + ".dll") ? Assembly.LoadFrom(path + ".dll") : File.Exists(path + ".exe") ? Assembly.LoadFrom(path + ".exe") : null;
			};
			Run(args);
		}

		private static void Run(string[] args)
		{
			Mutex downloader = new Mutex(false, MUTEX_NAME_DOWNLOADER);
			if (!downloader.WaitOne(0, false))
			{
				return;
			}
			// shows its own message when a database or the servers of IP_M are missing
			new DPfSetupMgr();
			if (DSetupMgr.Instance != null && args.Length > 0)
			{
				if (args[0] == "-ed" || args[0] == "-eda")
				{
					Download();
				}
				else if (args[0] == "-ec" || args[0] == "-eca")
				{
					Compact();
				}
			}
			downloader.ReleaseMutex();
		}

		private static void ShowError(string text)
		{
			DSetupMgr.Instance.ShowMessage(text, DSetupMgr.Instance.AppName + " ダウンローダー", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private static void Download()
		{
			Mutex downloading = new Mutex(false, MUTEX_NAME_DOWNLOADING);
			downloading.WaitOne();
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			try
			{
				int lastDate = 0;
				using (var conn = DSetupMgr.Instance.ADOConnectChartMDB())
				{
					var cmd = conn.CreateCommand();
					cmd.CommandText = "SELECT four_price_update_time FROM PRICE_MAINTENANCE";
					using (var reader = cmd.ExecuteReader())
					{
						if (reader.Read() && !reader.IsDBNull(0))
						{
							lastDate = int.Parse(DFormatDateTime.ToString(reader.GetDateTime(0), "yyyyMMdd"));
						}
					}
				}
				using (DownloadForm form = new DownloadForm(folder, lastDate))
				{
					while (form.Response == null)
					{
						Application.DoEvents();
						Thread.Sleep(20);
					}
					if (form.Response != "OK")
					{
						throw new Exception(form.Response);
					}
					if (form.LastOccur > 0)
					{
						Store(folder, form.LastOccur);
					}
				}
			}
			catch (Exception e)
			{
				ShowError("ダウンロードエラー:\nチャートデータのダウンロードに失敗しました。\n" + e.Message);
			}
			Directory.Delete(folder, true);
			downloading.ReleaseMutex();
		}

		/// <summary>
		/// Writes the bars of the downloaded files (lines code,month,yyyyMMdd,open,high,low,close,volume) of the
		/// download-target stocks into FOUR_PRICE, and lastOccur (yyyyMMdd) into PRICE_MAINTENANCE.
		/// </summary>
		private static void Store(string folder, int lastOccur)
		{
			using (var conn = DSetupMgr.Instance.ADOConnectChartMDB())
			{
				var trans = conn.BeginTransaction();
				var cmd = conn.CreateCommand();
				cmd.Transaction = trans;
				cmd.CommandText = "SELECT stock_code FROM STOCK_M WHERE chart_flag = '1' AND download_flag = '1' AND delete_time Is null";
				HashSet<string> targets = new HashSet<string>();
				using (var reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						targets.Add(reader.GetString(0));
					}
				}
				List<string[]> bars = new List<string[]>();
				foreach (string file in Directory.GetFiles(folder, "*.csv"))
				{
					bars.AddRange(File.ReadAllLines(file).Select(l => l.Split(',')).Where(f => f.Length == 8 && targets.Contains(f[0])));
				}
				string now = DFormatDateTime.ToString(DateTime.Now, "yyyy/MM/dd HH:mm:ss");
				foreach (string[] f in bars)
				{
					int[] months = bars.Where(b => b[0] == f[0] && b[2] == f[2]).Select(b => int.Parse(b[1])).ToArray();
					int month = int.Parse(f[1]);
					string occur = DFormatDateTime.ToString(DateTime.ParseExact(f[2], "yyyyMMdd", CultureInfo.InvariantCulture), "yyyy/MM/dd HH:mm:ss");
					// contract type 2: the designated month; 0 and 1: the near and far month
					foreach (int type in new int[] { 2, month == months.Min() ? 0 : -1, month == months.Max() ? 1 : -1 }.Where(t => t >= 0))
					{
						// the row of the same day: a designated month's of that month, a near (far) month's of any month
						cmd = conn.CreateCommand();
						cmd.Transaction = trans;
						cmd.CommandText = "DELETE FROM FOUR_PRICE WHERE stock_code = ? AND four_price_type = '1-Day' AND occur_time = ? AND contract_type = ? AND (contract_type <> 2 OR contract_month = ?)";
						cmd.Parameters.AddWithValue("@stock_code", f[0]);
						cmd.Parameters.AddWithValue("@occur_time", occur);
						cmd.Parameters.AddWithValue("@contract_type", type);
						cmd.Parameters.AddWithValue("@contract_month", month);
						cmd.ExecuteNonQuery();
						cmd = conn.CreateCommand();
						cmd.Transaction = trans;
						cmd.CommandText = "INSERT INTO FOUR_PRICE (stock_code, contract_month, four_price_type, occur_time, contract_type, " +
							"opening_price, highest_price, lowest_price, closing_price, opening_flag, highest_flag, lowest_flag, closing_flag, " +
							"volume, total_volume, delete_flag, update_time, data_time) VALUES (?, ?, '1-Day', ?, ?, ?, ?, ?, ?, '', '', '', 'F', ?, ?, 0, ?, ?)";
						cmd.Parameters.AddWithValue("@stock_code", f[0]);
						cmd.Parameters.AddWithValue("@contract_month", month);
						cmd.Parameters.AddWithValue("@occur_time", occur);
						cmd.Parameters.AddWithValue("@contract_type", type);
						for (int i = 3; i < 7; i++)
						{
							cmd.Parameters.AddWithValue("@price" + i, double.Parse(f[i], CultureInfo.InvariantCulture));
						}
						cmd.Parameters.AddWithValue("@volume", int.Parse(f[7]));
						cmd.Parameters.AddWithValue("@total_volume", int.Parse(f[7]));
						cmd.Parameters.AddWithValue("@update_time", now);
						cmd.Parameters.AddWithValue("@data_time", occur);
						cmd.ExecuteNonQuery();
					}
				}
				cmd = conn.CreateCommand();
				cmd.Transaction = trans;
				cmd.CommandText = "UPDATE PRICE_MAINTENANCE SET four_price_update_time = ?";
				cmd.Parameters.AddWithValue("@four_price_update_time", DFormatDateTime.ToString(DateTime.ParseExact(lastOccur.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture), "yyyy/MM/dd"));
				cmd.ExecuteNonQuery();
				trans.Commit();
			}
		}

		private static void Compact()
		{
			Mutex optimizing = new Mutex(false, MUTEX_NAME_OPTIMIZING);
			optimizing.WaitOne();
			// the client ends once it has started the compaction: wait for it, as the updater does
			Mutex mainBody = new Mutex(false, MUTEX_NAME_MAIN_BODY);
			mainBody.WaitOne();
			mainBody.ReleaseMutex();
			try
			{
				using (var conn = DSetupMgr.Instance.ADOConnectChartMDB())
				{
					var cmd = conn.CreateCommand();
					cmd.CommandText = "VACUUM";
					cmd.ExecuteNonQuery();
				}
				using (var conn = DSetupMgr.Instance.ADOConnectUserMDB())
				{
					var cmd = conn.CreateCommand();
					cmd.CommandText = "UPDATE ESTABLISHMENT SET compact_last_date = ? WHERE id = 0";
					cmd.Parameters.AddWithValue("@compact_last_date", DFormatDateTime.ToString(DateTime.Now, "yyyy/MM/dd HH:mm:ss"));
					cmd.ExecuteNonQuery();
				}
			}
			catch (Exception e)
			{
				ShowError("最適化エラー:\nデータベースの最適化に失敗しました。\n" + e.Message);
			}
			optimizing.ReleaseMutex();
			Process.Start(Path.Combine(Application.StartupPath, CLIENT_EXE_NAME), "-dl");
		}
	}
}
