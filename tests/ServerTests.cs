using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using StubServer;
using Xunit;

namespace Tests
{
	// The stand-in server (stubs/Server) on free ports with its data files (accounts.txt, market.txt and
	// StubServer.exe copied beside the tests), without the price timer: its login URL over HTTP and its
	// feed, whose records are read here in the layouts of the client's Creators.
	public class ServerTests : IDisposable
	{
		private readonly Server server = new Server();
		private readonly int httpPort = Ports.Free();
		private readonly int feedPort = Ports.Free();

		public ServerTests()
		{
			server.Start(httpPort, feedPort, AppDomain.CurrentDomain.BaseDirectory, 0);
		}

		public void Dispose()
		{
			server.Stop();
		}

		private string Login(string query)
		{
			using (WebClient web = new WebClient())
			{
				web.Encoding = Encoding.UTF8;
				return web.DownloadString("http://127.0.0.1:" + httpPort + "/login?" + query).Replace("\r", "");
			}
		}

		private NetworkStream Connect(string request)
		{
			TcpClient client = new TcpClient("127.0.0.1", feedPort);
			NetworkStream ns = client.GetStream();
			ns.ReadTimeout = 5000;
			byte[] text = new UTF8Encoding(false).GetBytes(request);
			ns.Write(text, 0, text.Length);
			return ns;
		}

		private static byte[] ReadExactly(NetworkStream ns, int count)
		{
			byte[] buf = new byte[count];
			for (int got = 0; got < count; )
			{
				int n = ns.Read(buf, got, count - got);
				if (n <= 0) throw new EndOfStreamException();
				got += n;
			}
			return buf;
		}

		/// <summary>
		/// The next record whose u16 type is one of types; PONG and master signals between are skipped.
		/// </summary>
		private static byte[] Next(NetworkStream ns, params int[] types)
		{
			while (true)
			{
				byte[] rec = ReadExactly(ns, BitConverter.ToInt32(ReadExactly(ns, 4), 0));
				if (Array.IndexOf(types, (int)BitConverter.ToUInt16(rec, 0)) >= 0) return rec;
			}
		}

		/// <summary>
		/// The fields of a price record (DPLCreator layout) by "sub-index/field id".
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, string> Fields(byte[] rec)
		{
			int pos = 2;
			Func<string> str = () => { int end = Array.IndexOf(rec, (byte)0, pos); string v = Encoding.ASCII.GetString(rec, pos, end - pos); pos = end + 1; return v; };
			Func<int> i16 = () => { pos += 2; return BitConverter.ToInt16(rec, pos - 2); };
			System.Collections.Generic.Dictionary<string, string> fields = new System.Collections.Generic.Dictionary<string, string>();
			str();
			for (int g = i16(); g > 0; g--)
			{
				int sub = i16();
				for (int f = i16(); f > 0; f--)
				{
					string key = sub + "/" + i16();
					fields[key] = str();
				}
			}
			return fields;
		}

		[Fact]
		public void LoginAnswersOK3ForAnAccountAndNGForAWrongPassword()
		{
			string[] ok = Login("id=user0001&pw=pass0001&ver=1.0.0.0&rv=&ri=0").Split('\n');
			Assert.Equal("OK3", ok[0]);
			Assert.Equal("default", ok[1]);
			Assert.Equal(0, int.Parse(ok[2]));
			Assert.Equal(DateTime.Today, DateTime.ParseExact(ok[6], "yyyyMMddHHmmss", CultureInfo.InvariantCulture).Date);
			Assert.Equal("NG\n", Login("id=user0001&pw=pass0002&ver=1.0.0.0&rv=&ri=0"));
			Assert.Equal("NG\n", Login("id=nobody00&pw=pass0001&ver=1.0.0.0&rv=&ri=0"));
		}

		[Fact]
		public void UpdaterGetsOnlyTheReleasesAfterItsIndex()
		{
			string[] list = Login("id=user0001&pw=pass0001&ver=AUG&rv=&ri=0").Split('\n');
			Assert.Equal("OK3", list[0]);
			Assert.Equal("1", list[8]);
			string[] item = list[9].Split(',');
			Assert.Equal(5, item.Length);
			Assert.Equal("http://127.0.0.1:" + httpPort + "/update/StubServer.exe", item[1]);
			Assert.Equal(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StubServer.exe")).Length, long.Parse(item[4]));
			Assert.Equal("0", Login("id=user0001&pw=pass0001&ver=AUG&rv=&ri=1").Split('\n')[8]);
		}

		[Fact]
		public void DailyBarsAfterRenewTimeComeBehindARefreshHeaderAndNoneWhenThereAreNone()
		{
			NetworkStream ns = Connect("GET /\ncommand: chart4price-start\nStockCode: gold\nContractMonth: 202612  \nFourPriceType: 1-Day\nRealModeFlag: false\nFixModeFlag: false\nRenewTime: 20261201 000000\n\n");
			// header: [449][code\0][i32 month][i32 date][i32 body size][i16 carried type]
			byte[] head = Next(ns, 449);
			Assert.Equal("GOLD", Encoding.ASCII.GetString(head, 2, 4));
			Assert.Equal(202612, BitConverter.ToInt32(head, 7));
			Assert.Equal(114, BitConverter.ToInt16(head, 19));
			int rows = BitConverter.ToInt32(head, 15);
			int date = 0;
			for (int i = 0; i < rows; i++)
			{
				byte[] row = Next(ns, 114);
				Assert.Equal(93, row.Length);
				Assert.Equal((byte)'E', row[14]);
				Assert.True(BitConverter.ToInt32(row, 6) > Math.Max(date, 20261201));
				date = BitConverter.ToInt32(row, 6);
				Assert.True(BitConverter.ToDouble(row, 34) >= BitConverter.ToDouble(row, 56));
			}
			// the history of market.txt, then today's bar from the board
			Assert.Equal(Records.YMD(DateTime.Today), date);

			ns = Connect("GET /\ncommand: chart4price-start\nStockCode: GOLD\nContractMonth: 202612  \nFourPriceType: 1-Day\nRealModeFlag: false\nRenewTime: " + DateTime.Today.ToString("yyyyMMdd") + " 235959\n\n");
			head = Next(ns, 449);
			Assert.Equal(202612, BitConverter.ToInt32(head, 7));
			Assert.Equal(0, BitConverter.ToInt32(head, 15));
			Assert.Equal(117, BitConverter.ToInt16(head, 19));
		}

		[Fact]
		public void CertificationChecksTheGroupAndASecondLoginSignalsTheFirst()
		{
			NetworkStream other = Connect("GET /\ncommand: DG Certification\ngatewayid: user0001\ngroupid: other\n\n");
			Assert.Equal(0, Next(other, 4369)[2]);
			NetworkStream first = Connect("GET /\ncommand: DG Certification\ngatewayid: user0001\ngroupid: default\n\n");
			Assert.Equal(1, Next(first, 4369)[2]);
			NetworkStream second = Connect("GET /\ncommand: DG Certification\ngatewayid: user0001\ngroupid: default\n\n");
			Assert.Equal(1, Next(second, 4369)[2]);
			Next(first, 4609);
		}

		[Fact]
		public void PricesOfAnUnknownCodeGetTheNoDataAnswer()
		{
			NetworkStream ns = Connect("OKGET /\ncommand: Price-Start\nstockcode: NONE\n\n");
			byte[] none = Next(ns, 18, 21);
			Assert.Equal(21, BitConverter.ToUInt16(none, 0));
			Assert.Equal("NONE\0", Encoding.ASCII.GetString(none, 2, 5));
		}

		[Fact]
		public void PastPriceSendsTheBusinessDayBeforeOrAfterTheDateByPlGetType()
		{
			// 2026/10/05 is a Monday, 2026/10/02 the Friday before it
			NetworkStream ns = Connect("GET /\ncommand: PastPrice\nstockcode: GOLD\ntargetdate: 20261005\nplgettype: 0\n\n");
			Assert.Equal("20261002", Fields(Next(ns, 4465))["1/5"]);
			ns = Connect("GET /\ncommand: PastPrice\nstockcode: GOLD\ntargetdate: 20261002\nplgettype: 2\n\n");
			Assert.Equal("20261005", Fields(Next(ns, 4465))["1/5"]);
		}

		[Fact]
		public void ACallAuctionCodeGetsItsPricesAndVolumesPerSession()
		{
			// CORN's boards (market.txt) traded 690 and 149 lots by 09:00, the first session
			NetworkStream ns = Connect("GET /\ncommand: Price-Start\nstockcode: CORN\n\n");
			System.Collections.Generic.Dictionary<string, string> fields = Fields(Next(ns, 18));
			Assert.Equal("32860", fields["1/16"]);
			Assert.Equal("839", fields["0/1613"]);
			Assert.False(fields.ContainsKey("0/1713"));
		}
	}
}
