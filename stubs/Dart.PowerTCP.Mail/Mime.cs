// Stand-in for the third-party PowerTCP mail component: the MIME message classes, a small working
// parser of RFC 822/MIME text with the members that the portals call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Dart.PowerTCP.Mail
{
	/// <summary>An address of a header: "Friendly Name &lt;address&gt;".</summary>
	public class MailAddress
	{
		public string Address = "";
		public string Friendly = "";

		public MailAddress(string text)
		{
			text = (text ?? "").Trim();
			int lt = text.LastIndexOf('<');
			int gt = text.LastIndexOf('>');
			if (lt >= 0 && gt > lt)
			{
				Address = text.Substring(lt + 1, gt - lt - 1).Trim();
				Friendly = Mime.DecodeWords(text.Substring(0, lt).Trim().Trim('"'));
			}
			else Address = text;
		}

		public override string ToString() { return Friendly.Length > 0 ? "\"" + Friendly + "\" <" + Address + ">" : Address; }

		/// <summary>The addresses of a header value, split at commas outside quotes and angle brackets.</summary>
		public static MailAddresses ParseList(string value)
		{
			MailAddresses list = new MailAddresses();
			if (string.IsNullOrEmpty(value)) return list;
			StringBuilder sb = new StringBuilder();
			bool quoted = false; int angle = 0;
			foreach (char c in value)
			{
				if (c == '"') quoted = !quoted;
				else if (c == '<') angle++;
				else if (c == '>') angle--;
				if (c == ',' && !quoted && angle <= 0) { if (sb.ToString().Trim().Length > 0) list.Add(new MailAddress(sb.ToString())); sb.Length = 0; }
				else sb.Append(c);
			}
			if (sb.ToString().Trim().Length > 0) list.Add(new MailAddress(sb.ToString()));
			return list;
		}
	}

	/// <summary>A list of addresses (MailAddress); text added is parsed as one address.</summary>
	public class MailAddresses : ArrayList
	{
		public int Add(string text) { return base.Add(new MailAddress(text)); }
		public new MailAddress this[int index] { get { return (MailAddress)base[index]; } }
		public override string ToString()
		{
			List<string> s = new List<string>();
			foreach (object a in this) s.Add(a.ToString());
			return string.Join(", ", s.ToArray());
		}
	}

	/// <summary>The header lines of a message or part ("Name: value"), unfolded, in order.</summary>
	public class MailHeader : ArrayList
	{
		private List<string> lines { get { List<string> l = new List<string>(); foreach (object o in this) l.Add(o.ToString()); return l; } }

		/// <summary>The value of the first header of the name; empty when none.</summary>
		public string this[string name]
		{
			get
			{
				foreach (string l in lines)
					if (l.Length > name.Length && l[name.Length] == ':' && string.Compare(l, 0, name, 0, name.Length, StringComparison.OrdinalIgnoreCase) == 0)
						return l.Substring(name.Length + 1).Trim();
				return "";
			}
		}

		public override string ToString() { return string.Join("\r\n", lines.ToArray()); }
	}

	/// <summary>The parts of a message: all in order, and split into simple and complex (nested multipart) parts.</summary>
	public class PartCollection : ArrayList
	{
		public readonly ArrayList Simple = new ArrayList();
		public readonly ArrayList Complex = new ArrayList();
		internal void AddPart(Stream part)
		{
			Add(part);
			if (part is MessageStream) Complex.Add(part);
			else if (part is MessagePartStream) Simple.Add(part);
		}
	}

	/// <summary>An attachment of a message; the stream holds its decoded content.</summary>
	public class AttachmentStream : MemoryStream
	{
		public string FileName = "";
		public AttachmentStream() { }
		public AttachmentStream(byte[] content) : base(content.Length) { Write(content, 0, content.Length); Position = 0; }
		public Stream Content { get { return this; } }
	}

	/// <summary>An attachment that is a MIME part.</summary>
	public class MimeAttachmentStream : AttachmentStream
	{
		public string ContentType = "";
		public string ContentId = "";
		/// <summary>The part's header lines as text.</summary>
		public string Header = "";
		public MimeAttachmentStream(byte[] content) : base(content) { }
		public string Type { get { return ContentType; } }
	}

	/// <summary>A simple (not multipart) part of a message; the stream holds its decoded content.</summary>
	public class MessagePartStream : MemoryStream
	{
		public string ContentType = "text/plain";
		public string ContentId = "";
		public string FileName = "";
		public string Header = "";
		/// <summary>The part's Content-Transfer-Encoding (7bit, 8bit, base64 ...).</summary>
		public string ContentEncoding = "7bit";
		private readonly Encoding encoding;

		public MessagePartStream(byte[] content, Encoding encoding) : base(content.Length)
		{
			Write(content, 0, content.Length);
			Position = 0;
			this.encoding = encoding ?? Encoding.UTF8;
		}

		public Stream Content { get { return this; } }
		public string Text { get { return encoding.GetString(ToArray()); } }
		public override string ToString() { return Header + "\r\n\r\n" + Text; }
	}

	/// <summary>The part of a message that is not MIME (uuencoded attachments); this parser finds none.</summary>
	public class NonMimePart
	{
		public readonly ArrayList Attachments = new ArrayList();
	}

	/// <summary>A message or a nested multipart part: its header, addresses, text and parts.</summary>
	public class MessageStream : MemoryStream
	{
		/// <summary>The header; a header put in its place is written when the message is stored again.</summary>
		public MailHeader Header = new MailHeader();
		public readonly PartCollection Parts = new PartCollection();
		public readonly ArrayList Attachments = new ArrayList();
		public readonly NonMimePart NonMime = new NonMimePart();
		/// <summary>The content type, for example "multipart/related".</summary>
		public string Type = "text/plain";
		/// <summary>The decoded text of a message that has no parts.</summary>
		public string Text = "";
		/// <summary>The raw body (all after the header).</summary>
		internal string RawBody = "";

		public MessageStream() { }

		/// <summary>Parses the raw text of a message.</summary>
		public MessageStream(string raw)
		{
			byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(raw ?? "");
			Write(bytes, 0, bytes.Length);
			Position = 0;
			Mime.Parse(this, raw ?? "");
		}

		/// <summary>Parses a message read from the stream.</summary>
		public MessageStream(Stream stream) : this(ReadAll(stream)) { }

		private static string ReadAll(Stream stream)
		{
			MemoryStream ms = new MemoryStream();
			stream.CopyTo(ms);
			return Encoding.GetEncoding("ISO-8859-1").GetString(ms.ToArray());
		}

		/// <summary>The raw text of the message: its (current) header and its body.</summary>
		public string ToRaw() { return Header.ToString() + "\r\n\r\n" + RawBody; }
		public override string ToString() { return ToRaw(); }

		public MailAddress From { get { MailAddresses l = MailAddress.ParseList(Header["From"]); return l.Count > 0 ? l[0] : new MailAddress(""); } }
		public MailAddresses To { get { return MailAddress.ParseList(Header["To"]); } }
		public MailAddresses CC { get { return MailAddress.ParseList(Header["Cc"]); } }
		public MailAddresses BCC { get { return MailAddress.ParseList(Header["Bcc"]); } }
		public string Subject { get { return Mime.DecodeWords(Header["Subject"]); } }
		public string Date { get { return Header["Date"]; } }
	}

	internal static class Mime
	{
		private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

		internal static void Parse(MessageStream message, string raw)
		{
			string body;
			ReadHeader(raw, message.Header, out body);
			message.RawBody = body;
			string contentType = message.Header["Content-Type"];
			message.Type = MediaType(contentType);
			string boundary = Parameter(contentType, "boundary");
			if (message.Type.StartsWith("multipart/") && boundary.Length > 0)
			{
				foreach (string section in Split(body, boundary))
					AddPart(message, section);
			}
			else
			{
				byte[] content = Decode(body, message.Header["Content-Transfer-Encoding"]);
				message.Text = CharSet(contentType).GetString(content);
			}
		}

		private static void AddPart(MessageStream message, string section)
		{
			MailHeader header = new MailHeader();
			string body;
			ReadHeader(section, header, out body);
			string contentType = header["Content-Type"];
			if (contentType.Length == 0) contentType = "text/plain";
			string type = MediaType(contentType);
			if (type.StartsWith("multipart/"))
			{
				MessageStream nested = new MessageStream(section);
				message.Parts.AddPart(nested);
				message.Attachments.AddRange(nested.Attachments);
				return;
			}
			byte[] content = Decode(body, header["Content-Transfer-Encoding"]);
			string disposition = header["Content-Disposition"];
			string fileName = DecodeWords(Parameter(disposition, "filename"));
			if (fileName.Length == 0) fileName = DecodeWords(Parameter(contentType, "name"));
			string contentId = header["Content-ID"].Trim('<', '>', ' ');
			if (disposition.StartsWith("attachment", StringComparison.OrdinalIgnoreCase))
			{
				MimeAttachmentStream a = new MimeAttachmentStream(content);
				a.ContentType = type; a.FileName = fileName; a.ContentId = contentId; a.Header = header.ToString();
				message.Parts.AddPart(a);
				message.Attachments.Add(a);
			}
			else
			{
				MessagePartStream p = new MessagePartStream(content, CharSet(contentType));
				p.ContentType = type; p.ContentEncoding = header["Content-Transfer-Encoding"].Length > 0 ? header["Content-Transfer-Encoding"] : "7bit"; p.FileName = fileName; p.ContentId = contentId; p.Header = header.ToString();
				message.Parts.AddPart(p);
			}
		}

		private static void ReadHeader(string text, MailHeader header, out string body)
		{
			int end = text.IndexOf("\r\n\r\n");
			int skip = 4;
			if (end < 0) { end = text.IndexOf("\n\n"); skip = 2; }
			string head = end < 0 ? text : text.Substring(0, end);
			body = end < 0 ? "" : text.Substring(end + skip);
			string current = null;
			foreach (string line in head.Replace("\r\n", "\n").Split('\n'))
			{
				if (line.Length > 0 && (line[0] == ' ' || line[0] == '\t') && current != null) { current += " " + line.Trim(); continue; }
				if (current != null) header.Add(current);
				current = line.Length > 0 ? line : null;
			}
			if (current != null) header.Add(current);
		}

		private static IEnumerable<string> Split(string body, string boundary)
		{
			string[] pieces = body.Replace("\r\n", "\n").Split(new string[] { "\n--" + boundary }, StringSplitOptions.None);
			// The first piece is the preamble (or starts with the first delimiter); the last ends with "--".
			for (int i = 0; i < pieces.Length; i++)
			{
				string p = pieces[i];
				if (i == 0) { if (!p.StartsWith("--" + boundary)) continue; p = p.Substring(boundary.Length + 2); }
				if (p.StartsWith("--")) break;
				int nl = p.IndexOf('\n');
				yield return (nl < 0 ? "" : p.Substring(nl + 1)).Replace("\n", "\r\n");
			}
		}

		internal static string MediaType(string contentType)
		{
			int semi = contentType.IndexOf(';');
			string t = (semi < 0 ? contentType : contentType.Substring(0, semi)).Trim().ToLowerInvariant();
			return t.Length == 0 ? "text/plain" : t;
		}

		internal static string Parameter(string value, string name)
		{
			Match m = Regex.Match(value ?? "", @"(^|;)\s*" + Regex.Escape(name) + @"\*?\s*=\s*(""(?<v>[^""]*)""|(?<v>[^;\s]*))", RegexOptions.IgnoreCase);
			return m.Success ? m.Groups["v"].Value : "";
		}

		private static Encoding CharSet(string contentType)
		{
			string cs = Parameter(contentType, "charset");
			try { return cs.Length > 0 ? Encoding.GetEncoding(cs) : Latin1; }
			catch (ArgumentException) { return Latin1; }
		}

		private static byte[] Decode(string body, string transferEncoding)
		{
			switch ((transferEncoding ?? "").Trim().ToLowerInvariant())
			{
				case "base64":
					try { return Convert.FromBase64String(Regex.Replace(body, @"[^A-Za-z0-9+/=]", "")); }
					catch (FormatException) { return Latin1.GetBytes(body); }
				case "quoted-printable":
					return QuotedPrintable(body);
			}
			return Latin1.GetBytes(body);
		}

		private static byte[] QuotedPrintable(string s)
		{
			MemoryStream ms = new MemoryStream();
			s = s.Replace("=\r\n", "").Replace("=\n", "");
			for (int i = 0; i < s.Length; i++)
			{
				int v;
				if (s[i] == '=' && i + 2 < s.Length && int.TryParse(s.Substring(i + 1, 2), System.Globalization.NumberStyles.HexNumber, null, out v)) { ms.WriteByte((byte)v); i += 2; }
				else ms.WriteByte((byte)s[i]);
			}
			return ms.ToArray();
		}

		/// <summary>Decodes RFC 2047 encoded words (=?charset?B|Q?text?=).</summary>
		internal static string DecodeWords(string s)
		{
			if (string.IsNullOrEmpty(s)) return s ?? "";
			return Regex.Replace(s, @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=", delegate (Match m)
			{
				Encoding enc;
				try { enc = Encoding.GetEncoding(m.Groups[1].Value); } catch (ArgumentException) { enc = Latin1; }
				byte[] bytes = m.Groups[2].Value.ToUpperInvariant() == "B"
					? Convert.FromBase64String(m.Groups[3].Value)
					: QuotedPrintable(m.Groups[3].Value.Replace('_', ' '));
				return enc.GetString(bytes);
			});
		}
	}
}
