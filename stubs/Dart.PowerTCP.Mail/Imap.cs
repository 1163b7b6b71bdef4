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
		internal MailboxCollection List(string parent)
		{
			MailboxCollection boxes = new MailboxCollection(this, parent);
			boxes.Refresh();
			return boxes;
		}

		internal void List(string parent, MailboxCollection boxes)
		{
			List<string> lines;
			string pattern = parent.Length == 0 ? "%" : parent + Delimiter + "%";
			Command("LIST \"\" " + Quote(pattern), out lines);
			boxes.Clear();
			foreach (string l in lines)
			{
				Match m = Regex.Match(l, "^\\* LIST \\((?<f>[^)]*)\\) (?:\"[^\"]*\"|NIL) (?:\"(?<n>(?:[^\"\\\\]|\\\\.)*)\"|\u0001(?<n>[^\u0001]*)\u0001|(?<n>\\S+))");
				if (m.Success)
				{
					Mailbox box = new Mailbox(this, m.Groups["n"].Value.Replace("\\\"", "\""));
					box.Selectable = m.Groups["f"].Value.IndexOf("\\Noselect", StringComparison.OrdinalIgnoreCase) < 0;
					boxes.Add(box);
				}
			}
		}

		/// <summary>The top-level mailboxes.</summary>
		public MailboxCollection Mailboxes { get { return List(""); } }

		/// <summary>Sends NOOP (keeps the connection and reports new messages).</summary>
		public ImapResponse Noop() { return new ImapResponse(Command("NOOP")); }

		/// <summary>The mailbox that Examine opened.</summary>
		public Mailbox CurrentMailbox { get { return current; } }

		/// <summary>Opens the mailbox as the current one (selected, so that flags, moves and deletes can be made in it).</summary>
		public void Examine(string fullName)
		{
			string reply = Command("SELECT " + Quote(fullName));
			if (!IsOk(reply)) throw new IOException("The mailbox could not be opened: " + reply);
			current = new Mailbox(this, fullName);
		}

		/// <summary>Sends APPEND with the message as a literal; returns the tagged reply.</summary>
		internal string Append(string mailbox, string flags, DateTime date, byte[] message)
		{
			string t = "a" + (++tag);
			WriteLine(t + " APPEND " + Quote(mailbox) + " (" + flags + ") \"" + date.ToString("dd-MMM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + " +0000\" {" + message.Length + "}");
			string cont = ReadLine();
			if (!cont.StartsWith("+")) return cont;
			stream.Write(message, 0, message.Length);
			WriteLine("");
			while (true)
			{
				string line = ReadLine();
				if (line.StartsWith(t + " ")) return line;
			}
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
		public string FullName;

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

		public MailboxCollection Mailboxes { get { return imap.List(FullName); } }

		/// <summary>Whether messages can be kept in the mailbox (no \Noselect flag).</summary>
		public bool Selectable = true;

		/// <summary>All messages of the mailbox (it must be the current one).</summary>
		public ImapMessageCollection Messages
		{
			get
			{
				ImapMessageCollection all = new ImapMessageCollection(imap, this);
				all.AddRange(Search(new ArrayList()));
				return all;
			}
		}

		/// <summary>Changes the flags of the messages from first to last (by UID).</summary>
		public ImapResponse Set(ImapMessage first, ImapMessage last, ImapFlagModifier modifier, ImapFlags flags)
		{
			return Store(first.Uid + ":" + last.Uid, modifier, flags);
		}

		/// <summary>Changes the flags of the messages in the list.</summary>
		public ImapResponse Set(ArrayList messages, ImapFlagModifier modifier, ImapFlags flags)
		{
			List<string> uids = new List<string>();
			foreach (ImapMessage m in messages) if (m != null) uids.Add(m.Uid);
			if (uids.Count == 0) return new ImapResponse("a0 OK");
			return Store(string.Join(",", uids.ToArray()), modifier, flags);
		}

		private ImapResponse Store(string set, ImapFlagModifier modifier, ImapFlags flags)
		{
			string op = modifier == ImapFlagModifier.Add ? "+FLAGS" : modifier == ImapFlagModifier.Remove ? "-FLAGS" : "FLAGS";
			return new ImapResponse(imap.Command("UID STORE " + set + " " + op + " (" + ImapMessage.FlagNames(flags) + ")"));
		}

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

	/// <summary>A message of a mail store: its content.</summary>
	public abstract class MessageBase
	{
		public abstract MessageStream Message { get; }
	}

	/// <summary>The answer of a message request of the earlier API: Get fetches the message.</summary>
	public abstract class GetMessageResult : MessageBase
	{
		public abstract ImapMessage Get();
	}

	public class ImapMessage : GetMessageResult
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
			string reply = imap.Command("UID FETCH " + Uid + " (FLAGS INTERNALDATE BODY.PEEK[])", out lines);
			if (!Imap.IsOk(reply)) throw new IOException("The message could not be read: " + reply);
			foreach (string l in lines)
			{
				int a = l.IndexOf('\u0001'), b = l.LastIndexOf('\u0001');
				if (a >= 0 && b > a)
				{
					ReadFlags(l.Substring(0, a));
					message = new MessageStream(l.Substring(a + 1, b - a - 1));
					return;
				}
			}
			message = new MessageStream("");
		}

		private ImapFlags flags;
		private bool flagsRead;
		private string internalDate = "";

		private void ReadFlags(string fetchLine)
		{
			Match f = Regex.Match(fetchLine, @"FLAGS \(([^)]*)\)");
			flags = ImapFlags.None;
			foreach (string n in f.Groups[1].Value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
				foreach (ImapFlags v in Enum.GetValues(typeof(ImapFlags)))
					if (v != ImapFlags.None && string.Equals(n, "\\" + v, StringComparison.OrdinalIgnoreCase)) flags |= v;
			Match d = Regex.Match(fetchLine, "INTERNALDATE \"([^\"]*)\"");
			if (d.Success) internalDate = d.Groups[1].Value;
			flagsRead = true;
		}

		private void ReadFlags()
		{
			if (flagsRead) return;
			List<string> lines;
			imap.Command("UID FETCH " + Uid + " (FLAGS INTERNALDATE)", out lines);
			ReadFlags(string.Join(" ", lines.ToArray()));
		}

		internal static string FlagNames(ImapFlags flags)
		{
			List<string> names = new List<string>();
			foreach (ImapFlags v in Enum.GetValues(typeof(ImapFlags)))
				if (v != ImapFlags.None && v != ImapFlags.Recent && (flags & v) != 0) names.Add("\\" + v);
			return string.Join(" ", names.ToArray());
		}

		private void SetFlag(ImapFlags flag, bool on)
		{
			string reply = imap.Command("UID STORE " + Uid + (on ? " +FLAGS" : " -FLAGS") + " (" + FlagNames(flag) + ")");
			if (!Imap.IsOk(reply)) throw new IOException("The message could not be marked: " + reply);
			ReadFlags();
			if (on) flags |= flag; else flags &= ~flag;
		}

		/// <summary>Fetches the whole message; returns the message itself.</summary>
		public override ImapMessage Get() { Fetch(); return this; }

		public bool Seen { get { ReadFlags(); return (flags & ImapFlags.Seen) != 0; } set { SetFlag(ImapFlags.Seen, value); } }
		public bool Answered { get { ReadFlags(); return (flags & ImapFlags.Answered) != 0; } }
		/// <summary>The date the server received the message (IMAP INTERNALDATE).</summary>
		public string InternalDate { get { ReadFlags(); return internalDate; } }

		/// <summary>The message, fetched on first use.</summary>
		public override MessageStream Message { get { if (message == null) Fetch(); return message; } }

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
		private readonly Imap imap;
		private readonly Mailbox mailbox;

		internal ImapMessageCollection(Imap imap, Mailbox mailbox) { this.imap = imap; this.mailbox = mailbox; }

		/// <summary>Stores the message in the mailbox (IMAP APPEND) with the flags and date; returns it as now stored.</summary>
		public ImapMessage Add(MessageStream message, ImapFlags flags, DateTime date)
		{
			string raw = message.ToRaw().Replace("\r\n", "\n").Replace("\n", "\r\n");
			byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(raw);
			string reply = imap.Append(mailbox.FullName, ImapMessage.FlagNames(flags), date, bytes);
			if (!Imap.IsOk(reply)) throw new IOException("The message could not be stored: " + reply);
			Match uid = Regex.Match(reply, @"APPENDUID \d+ (\d+)");
			if (uid.Success) return new ImapMessage(imap, mailbox, uid.Groups[1].Value);
			ImapMessage[] all = mailbox.Search(new ArrayList());
			return all.Length > 0 ? all[all.Length - 1] : null;
		}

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

namespace Dart.PowerTCP.Mail
{
	/// <summary>The system flags of an IMAP message.</summary>
	[Flags]
	public enum ImapFlags { None = 0, Seen = 1, Answered = 2, Flagged = 4, Deleted = 8, Draft = 16, Recent = 32 }

	/// <summary>How Mailbox.Set changes the flags: replace them, add to them or take from them.</summary>
	public enum ImapFlagModifier { Replace, Add, Remove }
}

namespace Dart.PowerTCP.Mail
{
	/// <summary>The mailboxes under one mailbox (or the top level); Refresh lists them again.</summary>
	public class MailboxCollection : List<Mailbox>
	{
		private readonly Imap imap;
		private readonly string parent;
		internal MailboxCollection(Imap imap, string parent) { this.imap = imap; this.parent = parent; }
		public void Refresh() { imap.List(parent, this); }
	}

	public enum ImapStatus { Ok, No, Bad }

	/// <summary>The tagged reply of a command.</summary>
	public class ImapResponse
	{
		public readonly string Text;
		public readonly ImapStatus Status;
		internal ImapResponse(string tagged)
		{
			Text = tagged;
			string[] w = tagged.Split(' ');
			Status = w.Length > 1 && w[1] == "OK" ? ImapStatus.Ok : w.Length > 1 && w[1] == "NO" ? ImapStatus.No : ImapStatus.Bad;
		}
	}

	/// <summary>The IMAP search keys that the portals use.</summary>
	public enum ImapCriterion { All, Since, Before, On, Seen, Unseen, Deleted, Undeleted, Subject, From, To, Body, Text }

	/// <summary>One search key with its value; as text it is the key as IMAP writes it.</summary>
	public class ImapSearchParameter
	{
		public readonly ImapCriterion Criterion;
		public readonly string Value;
		public ImapSearchParameter(ImapCriterion criterion, string value) { Criterion = criterion; Value = value ?? ""; }
		public override string ToString()
		{
			string key = Criterion.ToString().ToUpperInvariant();
			switch (Criterion)
			{
				case ImapCriterion.Since: case ImapCriterion.Before: case ImapCriterion.On: return key + " " + Value;
				case ImapCriterion.Subject: case ImapCriterion.From: case ImapCriterion.To: case ImapCriterion.Body: case ImapCriterion.Text:
					return key + " \"" + Value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
			}
			return key;
		}
	}

	/// <summary>A reply of the server that breaks the protocol, or a refused command.</summary>
	public class ProtocolException : System.IO.IOException
	{
		public ProtocolException(string message) : base(message) { }
	}
}
