// Stand-in for the third-party PowerTCP mail component: an IMAP client over a plain or TLS socket,
// with the members that the portals call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Dart.PowerTCP.Mail
{
	/// <summary>How the connection is secured: not at all, TLS from the start, or STARTTLS.</summary>
	public enum Security { None, Implicit, Explicit }

	/// <summary>What Mailbox.Get fetches of each message.</summary>
	[Flags]
	public enum ImapMessageSections { Header = 1, PartsList = 2, ParsedMailAddresses = 4, Full = 8 }

	public class Imap : IDisposable
	{
		private TcpClient client;
		private Stream stream;
		private int tag;
		private Mailbox current;
		private string delimiter;

		public Security Security = Security.None;
		/// <summary>Messages are kept in memory (the only way this stand-in keeps them).</summary>
		public bool UseMemoryStreams = true;
		/// <summary>Whether to log in with AUTHENTICATE rather than LOGIN; this stand-in always uses LOGIN.</summary>
		public bool UseAuthentication = true;

		public bool Connected { get { return client != null && client.Connected; } }

		public void Connect(string server, int port)
		{
			client = new TcpClient(server, port);
			stream = client.GetStream();
			if (Security == Security.Implicit) StartTls(server);
			ReadLine();
			if (Security == Security.Explicit)
			{
				Command("STARTTLS");
				StartTls(server);
			}
		}

		private void StartTls(string server)
		{
			SslStream ssl = new SslStream(stream, false);
			ssl.AuthenticateAsClient(server);
			stream = ssl;
		}

		/// <summary>Connects to the server and logs in; the local host and port are not bound by this stand-in.</summary>
		public void Login(string server, int port, string localHost, int localPort, string user, string password)
		{
			Connect(server, port);
			string reply = Command("LOGIN " + Quote(user) + " " + Quote(password));
			if (!IsOk(reply)) { Dispose(); throw new IOException("IMAP login failed: " + reply); }
		}

		private static string Quote(string s) { return "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""; }
		internal static bool IsOk(string tagged) { string[] w = tagged.Split(' '); return w.Length > 1 && w[1] == "OK"; }

		private string ReadLine()
		{
			StringBuilder sb = new StringBuilder();
			int b;
			while ((b = stream.ReadByte()) >= 0)
			{
				if (b == '\n') { if (sb.Length > 0 && sb[sb.Length - 1] == '\r') sb.Length--; return sb.ToString(); }
				sb.Append((char)b);
			}
			throw new IOException("The IMAP server closed the connection.");
		}

		private void WriteLine(string line)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(line + "\r\n");
			stream.Write(bytes, 0, bytes.Length);
			stream.Flush();
		}

		/// <summary>Sends a command and reads to its tagged reply; returns the reply line.</summary>
		public string Command(string command)
		{
			List<string> untagged;
			return Command(command, out untagged);
		}

		/// <summary>Sends a command; the untagged replies come back with each literal {n} joined into its line.</summary>
		internal string Command(string command, out List<string> untagged)
		{
			if (!Connected) throw new IOException("Not connected to the IMAP server.");
			string t = "a" + (++tag);
			WriteLine(t + " " + command);
			untagged = new List<string>();
			while (true)
			{
				string line = ReadLine();
				if (line.StartsWith(t + " ")) return line;
				Match lit;
				while ((lit = Regex.Match(line, @"\{(\d+)\}$")).Success)
				{
					int n = int.Parse(lit.Groups[1].Value);
					byte[] data = new byte[n];
					int read = 0;
					while (read < n) { int r = stream.Read(data, read, n - read); if (r <= 0) throw new IOException("The IMAP server closed the connection."); read += r; }
					line = line.Substring(0, lit.Index) + "\u0001" + Encoding.GetEncoding("ISO-8859-1").GetString(data) + "\u0001" + ReadLine();
				}
				untagged.Add(line);
			}
		}

		internal string Delimiter
		{
			get
			{
				if (delimiter == null)
				{
					List<string> lines;
					Command("LIST \"\" \"\"", out lines);
					Match m = lines.Count > 0 ? Regex.Match(lines[0], "^\\* LIST \\([^)]*\\) \"(.)\"") : Match.Empty;
					delimiter = m.Success ? m.Groups[1].Value : "/";
				}
				return delimiter;
			}
		}

		/// <summary>The mailboxes under the given one (the top level for an empty name).</summary>
		internal List<Mailbox> List(string parent)
		{
			List<string> lines;
			string pattern = parent.Length == 0 ? "%" : parent + Delimiter + "%";
			Command("LIST \"\" " + Quote(pattern), out lines);
			List<Mailbox> boxes = new List<Mailbox>();
			foreach (string l in lines)
			{
				Match m = Regex.Match(l, "^\\* LIST \\([^)]*\\) (?:\"[^\"]*\"|NIL) (?:\"(?<n>(?:[^\"\\\\]|\\\\.)*)\"|\u0001(?<n>[^\u0001]*)\u0001|(?<n>\\S+))");
				if (m.Success) boxes.Add(new Mailbox(this, m.Groups["n"].Value.Replace("\\\"", "\"")));
			}
			return boxes;
		}

		/// <summary>The top-level mailboxes.</summary>
		public List<Mailbox> Mailboxes { get { return List(""); } }

		/// <summary>The mailbox that Examine opened.</summary>
		public Mailbox CurrentMailbox { get { return current; } }

		/// <summary>Opens the mailbox (read-only) as the current one.</summary>
		public void Examine(string fullName)
		{
			string reply = Command("EXAMINE " + Quote(fullName));
			if (!IsOk(reply)) throw new IOException("The mailbox could not be opened: " + reply);
			current = new Mailbox(this, fullName);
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
			stream = null;
		}
	}

	public class Mailbox
	{
		private readonly Imap imap;
		public readonly string FullName;

		internal Mailbox(Imap imap, string fullName)
		{
			this.imap = imap;
			FullName = fullName;
		}

		/// <summary>The last level of the full name.</summary>
		public string Name
		{
			get { int i = FullName.LastIndexOf(imap.Delimiter); return i < 0 ? FullName : FullName.Substring(i + 1); }
		}

		public List<Mailbox> Mailboxes { get { return imap.List(FullName); } }

		/// <summary>The messages that match the criteria (each an IMAP search key, all must match).</summary>
		public ImapMessage[] Search(ArrayList criteria)
		{
			StringBuilder keys = new StringBuilder();
			foreach (object c in criteria) keys.Append(' ').Append(c);
			List<string> lines;
			string reply = imap.Command("UID SEARCH" + (keys.Length == 0 ? " ALL" : keys.ToString()), out lines);
			if (!Imap.IsOk(reply)) throw new IOException("The search failed: " + reply);
			List<ImapMessage> found = new List<ImapMessage>();
			foreach (string l in lines)
				if (l.StartsWith("* SEARCH"))
					foreach (string uid in l.Substring(8).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
						found.Add(new ImapMessage(imap, this, uid));
			return found.ToArray();
		}

		/// <summary>Fetches the messages (the whole message whatever the sections).</summary>
		public void Get(ImapMessage[] messages, ImapMessageSections sections)
		{
			foreach (ImapMessage m in messages) m.Fetch();
		}

		/// <summary>Removes the messages marked deleted.</summary>
		public void Purge()
		{
			imap.Command("EXPUNGE");
		}
	}

	public class ImapMessage
	{
		private readonly Imap imap;
		private readonly Mailbox mailbox;
		public readonly string Uid;
		private MessageStream message;
		private bool delete;

		internal ImapMessage(Imap imap, Mailbox mailbox, string uid)
		{
			this.imap = imap;
			this.mailbox = mailbox;
			Uid = uid;
		}

		internal void Fetch()
		{
			List<string> lines;
			string reply = imap.Command("UID FETCH " + Uid + " (BODY.PEEK[])", out lines);
			if (!Imap.IsOk(reply)) throw new IOException("The message could not be read: " + reply);
			foreach (string l in lines)
			{
				int a = l.IndexOf('\u0001'), b = l.LastIndexOf('\u0001');
				if (a >= 0 && b > a) { message = new MessageStream(l.Substring(a + 1, b - a - 1)); return; }
			}
			message = new MessageStream("");
		}

		/// <summary>The message, fetched on first use.</summary>
		public MessageStream Message { get { if (message == null) Fetch(); return message; } }

		/// <summary>Marks (or unmarks) the message deleted; Purge removes it.</summary>
		public bool Delete
		{
			get { return delete; }
			set
			{
				string reply = imap.Command("UID STORE " + Uid + (value ? " +FLAGS" : " -FLAGS") + " (\\Deleted)");
				if (!Imap.IsOk(reply)) throw new IOException("The message could not be marked: " + reply);
				delete = value;
			}
		}

		public void CopyTo(Mailbox target)
		{
			string reply = imap.Command("UID COPY " + Uid + " \"" + target.FullName.Replace("\"", "\\\"") + "\"");
			if (!Imap.IsOk(reply)) throw new IOException("The message could not be copied: " + reply);
		}
	}

	/// <summary>A list of IMAP messages.</summary>
	public class ImapMessageCollection : List<ImapMessage>
	{
		/// <summary>The message with the UID; null when none.</summary>
		public ImapMessage this[string uid]
		{
			get { foreach (ImapMessage m in this) if (m.Uid == uid) return m; return null; }
		}
	}

	/// <summary>The SMTP settings of a session: server and credentials.</summary>
	public class Smtp
	{
		private TcpClient client;
		public string Server = "";
		public string Username = "";
		public string Password = "";
		public bool Connected { get { return client != null && client.Connected; } }
	}
}
