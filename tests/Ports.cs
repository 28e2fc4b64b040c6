using System.Net;
using System.Net.Sockets;

namespace Tests
{
	// A port that is free on 127.0.0.1 at the time of asking.
	internal static class Ports
	{
		public static int Free()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}
	}
}
