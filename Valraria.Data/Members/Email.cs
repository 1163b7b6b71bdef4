using System;
using System.Collections;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;

namespace Valraria.Data
{
	[Serializable]
	public class TemplateDocumentList : MxList<TemplateDocument> { }

	// E-mail: sending through the address book's mail server, notes and documents of sent and received
	// e-mails, the user's signature.
	public partial class EmailAccess
	{
		/// <summary>The address book's setting of the Employee portal's mail set-up (ApplicationCode MA_EMPLOYEE, no task code).</summary>
		private ConfigSetting MailSetting(string keyCode)
		{
			foreach (ConfigSetting s in Store.ReadAll<ConfigSetting>())
				if (s.ApplicationCode.Value == "MA_EMPLOYEE" && string.IsNullOrEmpty(s.TaskCode.Value) && string.Equals(s.KeyCode.Value, keyCode, StringComparison.OrdinalIgnoreCase)) return s;
			return null;
		}

		/// <summary>The logged-in user's e-mail address ("" when none).</summary>
		private string UserEmailAddress()
		{
			User user = Store.Read<User>(UserKey);
			return user == null ? "" : (user.Details.EmailAddress.Value ?? "").Trim();
		}

		public bool IsEmailAddressDefinedForLoggedInUser() { return UserEmailAddress().Length > 0; }

		/// <summary>
		/// Sends the e-mail from the logged-in user through the mail server of the address book's mail set-up
		/// (SmtpServer, SmtpServerPort). Importance: 0 low, 1 normal, 2 high.
		/// </summary>
		private void Send(IEnumerable to, IEnumerable cc, IEnumerable bcc, string subject, string body, bool html, AttachmentList attachments, int importance)
		{
			ConfigSetting server = MailSetting("SmtpServer");
			if (server == null || string.IsNullOrEmpty(server.StringValue.Value)) throw new MxValidationException("No mail server is set up.");
			ConfigSetting port = MailSetting("SmtpServerPort");
			string from = UserEmailAddress();
			if (from.Length == 0) throw new MxValidationException("The user has no e-mail address.");
			using (MailMessage message = new MailMessage())
			{
				message.From = new MailAddress(from);
				AddAddresses(message.To, to);
				AddAddresses(message.CC, cc);
				AddAddresses(message.Bcc, bcc);
				if (message.To.Count + message.CC.Count + message.Bcc.Count == 0) throw new MxValidationException("The e-mail has no recipient.");
				message.Subject = subject ?? "";
				message.Body = body ?? "";
				message.IsBodyHtml = html;
				message.BodyEncoding = new UTF8Encoding(false);
				message.SubjectEncoding = Encoding.UTF8;
				message.Priority = importance >= 2 ? MailPriority.High : importance <= 0 ? MailPriority.Low : MailPriority.Normal;
				if (attachments != null)
					foreach (Attachment a in attachments)
					{
						System.Net.Mail.Attachment part = new System.Net.Mail.Attachment(new MemoryStream(a.Data.ToArray()), Path.GetFileName(a.Filename.Value));
						if (!a.CID.IsEmpty) { part.ContentId = a.CID.Value; part.ContentDisposition.Inline = true; }
						message.Attachments.Add(part);
					}
				int p = port == null || port.IntegerValue.IsNull || port.IntegerValue.Value <= 0 ? 25 : port.IntegerValue.Value;
				using (SmtpClient smtp = new SmtpClient(server.StringValue.Value, p))
					smtp.Send(message);
			}
		}

		private static void AddAddresses(MailAddressCollection list, IEnumerable addresses)
		{
			if (addresses == null) return;
			foreach (object a in addresses)
			{
				string s = Convert.ToString(a);
				if (!string.IsNullOrEmpty(s) && s.Trim().Length > 0) list.Add(s.Trim());
			}
		}

		private static ArrayList With(string first, ArrayList more)
		{
			ArrayList all = new ArrayList();
			if (!string.IsNullOrEmpty(first)) all.Add(first);
			if (more != null) all.AddRange(more);
			return all;
		}

		/// <summary>Sends a text e-mail to the addresses; with no entry to log to, the note and document options are not used.</summary>
		public void SendTextEmail(ArrayList to, ArrayList cc, ArrayList bcc, string subject, string body, AttachmentList attachments, int importance, bool includeBodyInNote, string noteText, bool saveAsDocument)
		{
			Send(to, cc, bcc, subject, body, false, attachments, importance);
		}

		public void SendHtmlEmail(ArrayList to, ArrayList cc, ArrayList bcc, string subject, string body, AttachmentList attachments, int importance, bool includeBodyInNote, string noteText, bool saveAsDocument)
		{
			Send(to, cc, bcc, subject, body, true, attachments, importance);
		}

		/// <summary>Sends a text e-mail to the entry's address and the other addresses, then logs a note of it to the entry and saves it there as a document when asked.</summary>
		public void SendTextEmail(string abEntryKey, string email, ArrayList to, ArrayList cc, ArrayList bcc, string subject, string body, AttachmentList attachments, int importance, bool includeBodyInNote, string noteText, bool saveAsDocument)
		{
			SendTextEmail(abEntryKey, email, to, cc, bcc, subject, body, attachments, importance, includeBodyInNote, noteText, saveAsDocument, true);
		}

		public void SendTextEmail(string abEntryKey, string email, ArrayList to, ArrayList cc, ArrayList bcc, string subject, string body, AttachmentList attachments, int importance, bool includeBodyInNote, string noteText, bool saveAsDocument, bool logNote)
		{
			SendToEntry(abEntryKey, email, to, cc, bcc, subject, body, false, attachments, importance, includeBodyInNote, noteText, saveAsDocument, logNote);
		}

		public void SendHtmlEmail(string abEntryKey, string email, ArrayList to, ArrayList cc, ArrayList bcc, string subject, string body, AttachmentList attachments, int importance, bool includeBodyInNote, string noteText, bool saveAsDocument, bool logNote)
		{
			SendToEntry(abEntryKey, email, to, cc, bcc, subject, body, true, attachments, importance, includeBodyInNote, noteText, saveAsDocument, logNote);
		}

		private void SendToEntry(string abEntryKey, string email, ArrayList to, ArrayList cc, ArrayList bcc, string subject, string body, bool html, AttachmentList attachments, int importance, bool includeBodyInNote, string noteText, bool saveAsDocument, bool logNote)
		{
			// an entry given without an address is sent to at its (first) e-mail address
			AbEntry entry = string.IsNullOrEmpty(email) ? AbEntryAccess.Find(Store, abEntryKey ?? "") : null;
			if (entry != null) email = entry.EmailAddress1.Value;
			ArrayList all = With(email, to);
			Send(all, cc, bcc, subject, body, html, attachments, importance);
			string toText = Join(all), ccText = Join(cc), bccText = Join(bcc);
			if (saveAsDocument)
				SaveEmailAsDocument(abEntryKey, DateTime.Now, UserEmailAddress(), toText, ccText, bccText, subject, body, html, attachments, importance, subject, "", "", false);
			if (logNote)
				InsertEmailNote(abEntryKey, toText, ccText, bccText, subject, html ? StripTags(body) : body, includeBodyInNote, noteText, saveAsDocument);
		}

		private static string Join(IEnumerable addresses)
		{
			ArrayList list = new ArrayList();
			if (addresses != null) foreach (object a in addresses) if (Convert.ToString(a).Trim().Length > 0) list.Add(Convert.ToString(a).Trim());
			return string.Join("; ", (string[])list.ToArray(typeof(string)));
		}

		internal static string StripTags(string html)
		{
			string s = Regex.Replace(html ?? "", @"<(br|/p|/div)[^>]*>", "\r\n", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, "<[^>]*>", "");
			return System.Web.HttpUtility.HtmlDecode(s).Trim();
		}

		/// <summary>Logs a note of a sent e-mail to the record (the key names it whatever its kind).</summary>
		public void InsertEmailNote(string parentKey, string to, string cc, string bcc, string subject, string body, bool includeBody, string noteText, bool savedAsDocument, int entityType)
		{
			InsertEmailNote(parentKey, to, cc, bcc, subject, body, includeBody, noteText, savedAsDocument);
		}

		/// <summary>Stores the e-mail record in the address book.</summary>
		public void Insert(Email email) { InsertObject(email); }

		/// <summary>Logs a note of a sent e-mail to the record: recipients and subject, the user's text, and the body when asked.</summary>
		public void InsertEmailNote(string parentKey, string to, string cc, string bcc, string subject, string body, bool includeBody, string noteText, bool savedAsDocument)
		{
			if (Store.TypeOfKey(parentKey ?? "") == null) throw new MxRecordNotFoundException("The record of the note was not found.");
			StringBuilder text = new StringBuilder();
			text.Append("E-mail to: ").Append(to);
			if (!string.IsNullOrEmpty(cc)) text.Append("\r\nCc: ").Append(cc);
			if (!string.IsNullOrEmpty(bcc)) text.Append("\r\nBcc: ").Append(bcc);
			text.Append("\r\nSubject: ").Append(subject);
			if (savedAsDocument) text.Append("\r\n(Saved as a document)");
			if (!string.IsNullOrEmpty(noteText)) text.Append("\r\n\r\n").Append(noteText);
			if (includeBody) text.Append("\r\n\r\n").Append(body);
			Note note = new Note(parentKey);
			note.Text.Value = text.ToString();
			note.Type.Value = 1; // Mail Outs
			new NoteAccess(LoginString).Insert(note);
		}

		/// <summary>Keeps an e-mail as a document of the opportunity, as SaveEmailAsDocument does for an entry.</summary>
		public bool SaveEmailAsOpportunityDocument(string parentKey, DateTime date, string from, string to, string cc, string bcc, string subject, string body, bool isHtml, AttachmentList attachments, int importance, string description, string category, string longDescription, bool received)
		{
			if (Store.Read<Opportunity>(parentKey ?? "") == null) throw new MxRecordNotFoundException("The opportunity was not found.");
			return SaveEmail(parentKey, date, from, to, cc, bcc, subject, body, isHtml, attachments, description, category, longDescription);
		}

		/// <summary>The user's e-mail signature (HTML), as the preferences set it.</summary>
		public void SetEmailSignature(string html, string applicationPath) { SaveSettingString(UserKey, "EmailSignature", html ?? ""); }

		public void SetEmailSignatureOptions(bool enableAutoSignature, bool enableForForwardReply)
		{
			SaveSettingString(UserKey, "EmailAutoSignature", enableAutoSignature ? "1" : "0");
			SaveSettingString(UserKey, "EmailSignatureForwardReply", enableForForwardReply ? "1" : "0");
		}

		/// <summary>The user's signature as HTML; its images are referred to where the signature keeps them.</summary>
		public string GetEmailSignatureHtml(bool stripLegacyTag, string applicationPath, string applicationTempFolderPath) { return UserSetting("EmailSignature"); }

		public string GetEmailSignatureHtmlForEdit(bool stripLegacyTag, string applicationPath, string applicationTempFolderPath) { return UserSetting("EmailSignature"); }

		/// <summary>The user's signature as plain text.</summary>
		public string GetEmailSignatureText() { return StripTags(UserSetting("EmailSignature")); }

		/// <summary>The template's text for the editor; its images are referred to where the template keeps them.</summary>
		public string DownloadEmailTemplateGraphics(string templateText, string applicationPath, string privateFolder) { return templateText ?? ""; }
	}

	public partial class DocumentAccess
	{
		/// <summary>The e-mail templates of the format ("TEXT" the .txt ones, "HTML" the .html ones, else all), by name; at most max (all when 0).</summary>
		public TemplateDocumentList ReadTemplateDocumentList(string templateType, int max)
		{
			string type = string.Equals(templateType, "TEXT", StringComparison.OrdinalIgnoreCase) ? ".txt"
				: string.Equals(templateType, "HTML", StringComparison.OrdinalIgnoreCase) ? ".html" : null;
			ArrayList found = new ArrayList();
			foreach (TemplateDocument t in Store.ReadAll<TemplateDocument>())
				if (type == null || string.Equals(t.TemplateType.Value, type, StringComparison.OrdinalIgnoreCase)) found.Add(t);
			found.Sort(Comparer<TemplateDocument>.By(t => t.Description.Value ?? ""));
			TemplateDocumentList list = new TemplateDocumentList();
			foreach (TemplateDocument t in found) { if (max > 0 && list.Count >= max) break; list.Add(t); }
			return list;
		}

		/// <summary>Stores a new e-mail template (it needs a name); the path of the application is where its images would be kept.</summary>
		public void InsertTemplateDocument(TemplateDocument template, string physicalPath)
		{
			if (template.Description.IsEmpty) throw new MxValidationException("An e-mail template needs a name.");
			if (template.DateTime.IsNull) template.DateTime.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			if (template.Creator.IsEmpty) template.Creator.Value = User.GetUserIdFromKey(UserKey);
			template.DocumentBytes.Value = Encoding.UTF8.GetByteCount(template.TemplateText.Value ?? "");
			InsertObject(template);
		}

		public void UpdateTemplateDocument(TemplateDocument template, string physicalPath)
		{
			template.DocumentBytes.Value = Encoding.UTF8.GetByteCount(template.TemplateText.Value ?? "");
			UpdateObject(template);
		}

		public void DeleteTemplateDocument(string key) { DeleteObject<TemplateDocument>(key); }
	}

	[Serializable] public class MxSupportedDocumentTypeException : MxException { public MxSupportedDocumentTypeException(string m) : base(m) { } }
	[Serializable] public class MxAppointmentLinkFromPersonalException : MxException { public MxAppointmentLinkFromPersonalException(string m) : base(m) { } }


	public partial class CompanyLibAccess
	{
		/// <summary>The documents and folders of the library that match the search string.</summary>
		public CompanyLibInfoList ReadList(string search)
		{
			CompanyLibInfoList list = new CompanyLibInfoList();
			foreach (CompanyLibInfo i in ReadObjects<CompanyLibFolderInfo, MxList<CompanyLibFolderInfo>>(search)) { i.DataType = LibraryDataType.Folder; list.Add(i); }
			foreach (CompanyLibInfo i in ReadObjects<CompanyLibDocInfo, MxList<CompanyLibDocInfo>>(search)) list.Add(i);
			return list;
		}


	}

	public partial class DocumentAccess
	{
	}

	public partial class AbEntryAccess
	{
		/// <summary>Sets each e-mail address of the table (its keys, in upper case) to the name of the first entry with that address.</summary>
		public void PopulateAbEntryNamesInEmailHash(ref Hashtable emailToName)
		{
			foreach (AbEntry e in AllEntries(Store))
			{
				string address = (e.EmailAddress1.Value ?? "").Trim().ToUpperInvariant();
				if (address.Length > 0 && emailToName.ContainsKey(address) && string.IsNullOrEmpty(emailToName[address] as string)) emailToName[address] = NameOf(e);
			}
		}

		public AddressList ReadAddressList(AbEntry entry) { return ReadAddressList(entry.Key); }
	}

	public partial class AddressAccess
	{
		public AddressList ReadList(string search) { return ReadList(search, 0); }
	}

	public partial class CampaignAccess
	{
		/// <summary>
		/// Adds a file to the automated campaign's e-mail activity: the file is copied beside the address book
		/// (folder "Attachments"), where the attachment's path names it.
		/// </summary>
		public AutoCampaignEmailAttachment AddEmailActivityAttachment(string autoCampEmailActKey, string name, string extension, string description, string filePath, bool isEmbedded)
		{
			ReadObject<AutoCampaignEmailActivity>(autoCampEmailActKey);
			if (!File.Exists(filePath)) throw new MxRecordNotFoundException("The file was not found.");
			AutoCampaignEmailAttachment a = new AutoCampaignEmailAttachment();
			a.ActivityKey = autoCampEmailActKey;
			a.Name.Value = name;
			a.FileName.Value = name;
			a.Extension.Value = extension;
			a.Description.Value = description;
			a.IsEmbedded = isEmbedded;
			a.Size.Value = (int)new FileInfo(filePath).Length;
			InsertObject(a);
			string folder = Path.Combine(Path.GetDirectoryName(Store.FilePath), "Attachments");
			Directory.CreateDirectory(folder);
			a.PathName.Value = Path.Combine(folder, a.Key + extension);
			File.Copy(filePath, a.PathName.Value, true);
			SaveObject(a);
			return a;
		}
	}

	// What the e-mail template merge reads.
	public partial class MxAbObject
	{
		/// <summary>The text of the record's field with the name (a field of a part as "Part.Field"); "" when it has none.</summary>
		public string FieldFullValue(string fieldName) { return FieldFullValueSpecial(fieldName) ?? ""; }

		/// <summary>The text of the record's field with the name; null when the record has no such field.</summary>
		public string FieldFullValueSpecial(string fieldName)
		{
			string value;
			return AbStore.Values(this).TryGetValue(fieldName ?? "", out value) ? value ?? "" : null;
		}
	}

	public partial class UserAccess
	{
	}

	public partial class GroupAccess
	{
	}

	public partial class Territory
	{
	}

	public partial class CSCaseAccess
	{
	}

	public partial class OpportunityAccess
	{


		private AbEntryList Assigned(string key, string relation, ref Hashtable relationships)
		{
			if (relationships == null) relationships = new Hashtable();
			AbEntryList list = new AbEntryList();
			AbEntry entry = string.IsNullOrEmpty(key) ? null : AbEntryAccess.Find(Store, key);
			if (entry != null) { list.Add(entry); relationships[entry.Key] = relation; }
			return list;
		}
	}

	public partial class Column
	{
		/// <summary>Whether the merge field ("C.&lt;field&gt;") is a field of the address-book entry (a contact has it).</summary>
		public static bool IsAddressBookMergeField(string fieldValue)
		{
			if (fieldValue == null || !fieldValue.StartsWith("C.", StringComparison.Ordinal)) return false;
			System.Reflection.FieldInfo f = typeof(Contact).GetField(fieldValue.Substring(2));
			return f != null && typeof(MxField).IsAssignableFrom(f.FieldType);
		}
	}

	public partial class RightAccess
	{
		public RightList GetSecurityPrintingListByOwner(string ownerKey) { return GetPrintingList(ownerKey); }

		/// <summary>The owner's privilege of the code; Default when the owner has none stored.</summary>
		public SecurityPrivilege GetRightPrivilege(string ownerKey, RightCodePrivileges rightCode)
		{
			SecurityPrivilege p = new SecurityPrivilege();
			p.RightCode = rightCode;
			return Store.Read<SecurityPrivilege>(ownerKey + "|" + RightName(p)) ?? p;
		}
	}

	internal class Comparer<T> : IComparer
	{
		private readonly Func<T, string> key;
		private Comparer(Func<T, string> key) { this.key = key; }
		public static Comparer<T> By(Func<T, string> key) { return new Comparer<T>(key); }
		public int Compare(object x, object y) { return string.Compare(key((T)x), key((T)y), StringComparison.OrdinalIgnoreCase); }
	}
}
