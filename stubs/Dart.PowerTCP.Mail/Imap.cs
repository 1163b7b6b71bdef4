// Stand-in for the third-party PowerTCP mail component: an IMAP client over a plain socket, with the
// members that the portals call.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace Dart.PowerTCP.Mail
{
	public class Imap : IDisposable
	{
		private TcpClient client;
		private StreamReader reader;
		private StreamWriter writer;
		private int tag;

		public bool Connected { get { return client != null && client.Connected; } }

		public void Connect(string server, int port)
		{
			client = new TcpClient(server, port);
			NetworkStream s = client.GetStream();
			reader = new StreamReader(s, Encoding.ASCII);
			writer = new StreamWriter(s, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
			reader.ReadLine();
		}

		/// <summary>Sends a command and reads to its tagged reply; returns the reply line.</summary>
		public string Command(string command)
		{
			string t = "a" + (++tag);
			writer.WriteLine(t + " " + command);
			string line;
			while ((line = reader.ReadLine()) != null)
				if (line.StartsWith(t + " ")) return line;
			throw new IOException("The IMAP server closed the connection.");
		}

		public void Logout()
		{
			if (Connected) Command("LOGOUT");
			Dispose();
		}

		public void Dispose()
		{
			if (client != null) client.Close();
			client = null;
		}
	}
}
