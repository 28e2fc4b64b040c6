using System;
using System.IO;
using System.Linq;
using System.Threading;
using Dorriren.Core;
using Dorriren.Profit;
using StubServer;
using Xunit;

namespace Tests
{
	// Printing onto the default printer, the PDF queue that .ci/run adds: cups-pdf writes each job to the
	// job owner's ~/PDF (the home of the passwd entry, not $HOME).
	public class PrintTests : ClientSetup
	{
		[Fact]
		public void APrintedBoardCarriesTheServersLatestPrice()
		{
			Stock gold = server.Feed.Data.Stocks["GOLD"];
			string price = gold.Boards[gold.FarMonth()].Last.ToString("#,0");
			string pdfFolder = Path.Combine(Run("getent", "passwd " + Environment.UserName).Split(':')[5], "PDF");
			string[] before = Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder) : new string[0];
			DView board = null;
			Pump(delegate(IView view)
			{
				board = Open(new DPfPLZarabaFormStatus("GOLD", "金", DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL));
			}, delegate
			{
				if (!((IPrintable)board).ReceivePrintData)
					return false;
				// 印刷: the main window's print routine, without its printer dialog
				((DPfMainView)MdiParent).PrintDocumentExec(new IPrintable[] { (IPrintable)board }, board.Text, false, false);
				return true;
			});
			string printed = null;
			for (int i = 0; i < 60 && printed == null; i++)
			{
				Thread.Sleep(500);
				printed = (Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder) : new string[0]).Except(before).FirstOrDefault(f => Run("pdftotext", "\"" + f + "\" -").Contains(price));
			}
			Assert.NotNull(printed);
			File.Delete(printed);
		}
	}
}
