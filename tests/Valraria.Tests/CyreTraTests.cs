using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using CyreTra;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The COM SMTP connection against a small SMTP server on 127.0.0.1, plain (with STARTTLS) and TLS.</summary>
	public class CyreTraTests : IDisposable
	{
		/// <summary>
		/// A fresh temporary folder for each test instance, so the openssl files of separate runs
		/// do not collide.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "cyretra-" + Guid.NewGuid().ToString("N"));
		private readonly X509Certificate2 cert;
		/// <summary>
		/// Port 0 lets the OS pick a free port, and the tests read it back from LocalEndpoint.
		/// </summary>
		private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		/// <summary>
		/// Filled by the server thread with the message lines between DATA and the closing dot.
		/// </summary>
		private readonly StringBuilder received = new StringBuilder();
		/// <summary>
		/// True makes Serve wrap the socket in TLS before the greeting, and false makes it offer
		/// STARTTLS instead.
		/// </summary>
		private bool implicitTls;

		public CyreTraTests()
		{
			Directory.CreateDirectory(dir);
			Run("req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 2 -subj /CN=127.0.0.1 -addext subjectAltName=IP:127.0.0.1");
			// Bundles the key and certificate into cert.pfx under the password x, choosing the
			// older SHA1 and 3DES algorithms explicitly instead of the tool's defaults.
			Run("pkcs12 -export -out cert.pfx -inkey key.pem -in cert.pem -passout pass:x -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
			cert = new X509Certificate2(Path.Combine(dir, "cert.pfx"), "x", X509KeyStorageFlags.Exportable);
			// A copy without the private key goes into the current user's trusted roots, so chain
			// validation on the client side can accept the self-signed server certificate. Dispose
			// removes the same copy.
			using (X509Store root = new X509Store(StoreName.Root, StoreLocation.CurrentUser)) { root.Open(OpenFlags.ReadWrite); root.Add(new X509Certificate2(cert.RawData)); }
			listener.Start();
			// The thread is a background thread, so a server still blocked in accept does not keep
			// the test process alive.
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			listener.Stop();
			using (X509Store root = new X509Store(StoreName.Root, StoreLocation.CurrentUser)) { root.Open(OpenFlags.ReadWrite); root.Remove(new X509Certificate2(cert.RawData)); }
			Directory.Delete(dir, true);
		}

		private void Run(string args)
		{
			ProcessStartInfo psi = new ProcessStartInfo("openssl", args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true };
			// Standard error is redirected and read to the end before waiting, so a full pipe
			// cannot stall openssl while this thread waits for it to exit.
			using (Process p = Process.Start(psi)) { p.StandardError.ReadToEnd(); p.WaitForExit(); }
		}

		private void Serve()
		{
			using (TcpClient client = listener.AcceptTcpClient())
			{
				Stream stream = client.GetStream();
				// With implicit TLS the handshake comes before the 220 greeting.
				if (implicitTls) stream = Secure(stream);
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				Reply(stream, "220 127.0.0.1 ready");
				for (string line; (line = reader.ReadLine()) != null; )
				{
					string cmd = line.Split(' ')[0].ToUpperInvariant();
					// A plain EHLO advertises STARTTLS in a two-line reply, where the dash marks a
					// continuation line. Once the stream is an SslStream the reply leaves STARTTLS
					// out, so the client is not offered a second upgrade.
					if (cmd == "EHLO") Reply(stream, stream is SslStream ? "250 127.0.0.1" : "250-127.0.0.1\r\n250 STARTTLS");
					else if (cmd == "STARTTLS") { Reply(stream, "220 go ahead"); stream = Secure(stream); reader = new StreamReader(stream, Encoding.ASCII); }
					else if (cmd == "DATA") { Reply(stream, "354 go"); for (string l; (l = reader.ReadLine()) != "."; ) received.AppendLine(l); Reply(stream, "250 queued"); }
					else if (cmd == "QUIT") { Reply(stream, "221 bye"); break; }
					else Reply(stream, "250 OK");
				}
			}
		}

		private SslStream Secure(Stream stream)
		{
			SslStream ssl = new SslStream(stream, false);
			// This is the server side of the handshake: TLS 1.2 only, no client certificate and no
			// revocation check.
			ssl.AuthenticateAsServer(cert, false, System.Security.Authentication.SslProtocols.Tls12, false);
			return ssl;
		}

		private static void Reply(Stream stream, string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(text + "\r\n");
			stream.Write(bytes, 0, bytes.Length);
		}

		private void SendMessage(bool ssl)
		{
			implicitTls = ssl;
			CyreTraConnection smtp = new CyreTraConnection();
			smtp.SetSMTPAddress("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
			smtp.SetSMTPAuth("", "");
			smtp.SetForceUseSSL(ssl);
			// The last error message becomes the assertion text, so a failed connect shows why it
			// failed.
			Assert.True(smtp.Connect(), smtp.GetLastErrorMsg());
			Assert.True(smtp.IsConnected());
			// Each pair is a command and the reply code it must draw. The last pair sends the
			// message with its closing dot line, which the server answers with 250.
			foreach (string[] step in new[] { new[] { "MAIL FROM:<crm@example.com>", "250" }, new[] { "RCPT TO:<ann@example.com>", "250" }, new[] { "DATA", "354" }, new[] { "Subject: Hello\r\n\r\nThe quote is ready.\r\n.", "250" } })
			{
				Assert.True(smtp.SendDirect(step[0] + "\r\n"));
				// The test takes 0 from ReadDirectResponse to mean that the expected code arrived.
				Assert.Equal(0, smtp.ReadDirectResponse(int.Parse(step[1])));
			}
			Assert.True(smtp.Disconnect());
			Assert.Contains("The quote is ready.", received.ToString());
		}

		[Fact]
		public void SendsAMessageOverStartTls()
		{
			SendMessage(false);
		}

		[Fact]
		public void SendsAMessageOverTls()
		{
			SendMessage(true);
		}

		[Fact]
		public void ARefusedConnectionIsReported()
		{
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			// Stopping the listener first leaves the port closed, so Connect is refused.
			listener.Stop();
			CyreTraConnection smtp = new CyreTraConnection();
			smtp.SetSMTPAddress("127.0.0.1", port.ToString());
			Assert.False(smtp.Connect());
			Assert.False(smtp.IsConnected());
			Assert.StartsWith("An error occurred [", smtp.GetLastErrorMsg());
		}
	}
}
