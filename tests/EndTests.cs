using System;
using System.Linq;
using System.Windows.Forms;
using Dorriren.Core;
using Dorriren.Profit;
using Xunit;

namespace Tests
{
	// How the client ends, and a dialog that must not end after a failed check (ClientSetup): the started
	// client's process is driven with xdotool; the dialog is opened in this process.
	public class EndTests : ClientSetup
	{
		/// <summary>
		/// Waits for the client's process to end, and whether it ended without an unhandled exception.
		/// </summary>
		private bool EndedCleanly()
		{
			return client.WaitForExit(30000) && client.ExitCode == 0;
		}

		[Fact]
		public void ACancelledLoginEndsTheClientsProcessWithoutAnUnhandledException()
		{
			StartClient();
			// from the user ID box to キャンセル
			Run("xdotool", "key Tab Tab Tab Tab space");
			Assert.True(EndedCleanly());
		}

		[Fact]
		public void ASecondLoginOfTheSameUserMakesTheFirstClientShowItsMessageAndEnd()
		{
			StartClient();
			SignIn("user0001", "pass0001");
			Assert.True(WaitFor(() => !Shown("ログイン") && Shown("eprofit")), "no main window after sign-in");
			System.Threading.Thread.Sleep(3000);
			// the same user certified again through the client's own request, in this process
			bool? certified = null;
			Pump(view => Certify(view, flag => certified = flag), () => certified != null);
			Assert.True(WaitFor(() => Shown("OK")), "no message of the double login");
			Assert.False(client.HasExited);
			Run("xdotool", "key Return");
			Assert.True(EndedCleanly());
		}

		[Fact]
		public void TheTickerSettingsDialogStaysOpenAfterItsOwnCheckFails()
		{
			Sql("user.mdb", "DELETE FROM TICKER_ENTRY; INSERT INTO TICKER_ENTRY VALUES (1, 'GOLD', '202612', 0, 0)");
			bool stayed = false;
			Pump(delegate(IView view)
			{
				using (DPfTickerSetUpInfo dialog = new DPfTickerSetUpInfo())
				using (Timer user = new Timer { Interval = 300 })
				using (Timer answer = new Timer { Interval = 300 })
				{
					ComboBox alertType = Descendants(dialog).OfType<ComboBox>().Single();
					bool checkedOnce = false;
					user.Tick += delegate
					{
						if (!checkedOnce)
						{
							// 設定: 以上 with no alert price, then OK: the check warns
							checkedOnce = true;
							alertType.SelectedIndex = 1;
							Descendants(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
						}
						else
						{
							stayed = dialog.Visible && alertType.SelectedIndex == 1;
							Descendants(dialog).OfType<Button>().Single(b => b.Text == "キャンセル").PerformClick();
						}
					};
					// the warning is answered
					answer.Tick += delegate
					{
						foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != dialog).ToArray())
						{
							box.Close();
						}
					};
					user.Start();
					answer.Start();
					dialog.ShowDialog();
				}
			}, () => true);
			Assert.True(stayed, "the dialog closed after its check failed, or lost what was chosen");
		}

		/// <summary>
		/// The controls inside a control, at every depth.
		/// </summary>
		private static Control[] Descendants(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c))).ToArray();
		}
	}
}
