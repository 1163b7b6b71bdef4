using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;

namespace Valraria.Data
{
	public partial class ColumnSetupAccess
	{
		/// <summary>Gives the address book the cases' default column setup when it has no case setup yet.</summary>
		private void EnsureDefaultCSCaseSetup()
		{
			EnsureDefaultSetup("CSCase", "*Default Customer Service View", new string[,] { { "Case", "{C.CaseNumber}", "10" }, { "Subject", "{C.Subject}", "40" },
				{ "Status", "{C.Status}", "10" }, { "Assigned to", "{C.AssignedTo}", "20" }, { "Deadline", "{C.DeadlineDate}", "20" } });
		}

		/// <summary>The totals of the setup's columns over the cases of the keys, by column key: the columns whose every value is a number.</summary>
		public Hashtable GetCSCaseRunningTotals(string columnSetupKey, ArrayList keys, string cultureName)
		{
			if (keys == null || keys.Count == 0) return new Hashtable();
			return Totals(columnSetupKey, ReadCSCaseView(columnSetupKey, MxSearchString.MakeLIST(keys), 0, cultureName), cultureName);
		}
	}

	public partial class CSCaseAccess
	{
		public ArrayList ReadKeyList(string search) { return ReadKeyList(search, 0); }

		public CSCaseList ReadList(string search, int max) { return WithDates(ReadRecords<CSCase, CSCaseList>(search, max, c => c.ParentKey)); }

		/// <summary>The cases with their id (their number where none was kept), their dates split into date and time values, their age (from their creation to now) and elapsed time (to their resolution, both to the minute as the resolution is kept, never below zero; or to now while unresolved), the names of their list values as they are now, and the names of their company (a contact's company) and contact, as the pages show them.</summary>
		internal CSCaseList WithDates(CSCaseList list)
		{
			if (list.Count == 0) return list;
			OptionList options = new OptionList();
			OptionAccess optionAccess = new OptionAccess(LoginString);
			foreach (MxInteger f in new CSCase().ListFields()) options.AddRange(optionAccess.ReadList(f));
			foreach (CSCase c in list)
			{
				if (c.CaseId.IsEmpty) c.CaseId.Value = c.CaseNumber.Value;
				foreach (MxDateTime d in new MxDateTime[] { c.CreationDate, c.LastModifyDate, c.DeadlineDate, c.ResolvedDate })
					MxDateTime.Split(d);
				DateTime created, resolved;
				if (MxDateTime.TryGet(c.CreationDate, out created))
				{
					Duration(c.CaseAge, c.CaseAgeMinutes, DateTime.Now - created);
					Duration(c.ElapsedTime, c.ElapsedMinutes, MxDateTime.TryGet(c.ResolvedDate, out resolved) ? TimeSpan.FromMinutes(Math.Max(0, resolved.Ticks / TimeSpan.TicksPerMinute - created.Ticks / TimeSpan.TicksPerMinute)) : DateTime.Now - created);
				}
				MxInteger[] fields = c.ListFields();
				MxString[] names = c.ListNames();
				for (int i = 0; i < fields.Length; i++)
					foreach (Option o in options)
						if (o.OptionListId == fields[i].OptionListId && o.FieldValue == fields[i].Value.ToString()) names[i].Value = o.DisplayValue;
				AbEntry parent = AbEntryAccess.Find(Store, c.ParentKey), contact = AbEntryAccess.Find(Store, c.ContactKey.Value);
				if (parent is Contact) { contact = contact ?? parent; parent = AbEntryAccess.Find(Store, ((Contact)parent).ParentKey.Value); }
				if (parent != null) c.ParentName.Value = parent.FullName.Value;
				if (contact != null) c.ContactName.Value = contact.FullName.Value;
			}
			return list;
		}

		/// <summary>Keeps the time span in whole minutes and as text in the form a timed note's duration is written in (hours, minutes and seconds: "00:12:34").</summary>
		private static void Duration(MxString text, MxInteger minutes, TimeSpan span)
		{
			minutes.Value = (int)span.TotalMinutes;
			text.Value = ((int)span.TotalHours).ToString("00") + ":" + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
		}

		/// <summary>The case's solution note; "" when it has none (as a new case or the user's default case).</summary>
		/// <summary>The text of the note that is the case's solution; empty when the case has none. A case not yet saved (the default entry, a new case) is not read again.</summary>
		public string GetSolutionNote(CSCase record)
		{
			Note solution = record.SolutionId.IsEmpty ? null : Store.Read<Note>(record.SolutionId.Value);
			return solution == null ? "" : solution.Text.Value;
		}

		public bool IsCustomerNotificationTemplateDefinedForCSCaseEscalate() { return IsNotificationTemplateDefined("CustomerEscalate"); }

		/// <summary>The statuses a case can be assigned with: the Status field's options that are available for assignment.</summary>
		public OptionList ReadStatusOptionListForAssign() { return ReadStatusOptionsFor(0); }

		/// <summary>Keeps the default response time of new cases (the time and its unit: M minutes, H hours, D days, W weeks).</summary>
		public void SetCSCaseDefaultResponseTime(int time, string unit) { SaveSettingString("", "CSCaseDefaultResponseTime", time + "|" + (unit ?? "")); }

		/// <summary>The default response time and its unit; 0 when none is set.</summary>
		public int GetCSCaseDefaultResponseTime(ref string unit)
		{
			string[] parts = SettingString("", "CSCaseDefaultResponseTime").Split('|');
			int time;
			if (parts.Length < 2 || !int.TryParse(parts[0], out time)) return 0;
			unit = parts[1];
			return time;
		}

		public string GenerateDeadlineDateByResponseTimePreference() { return GenerateDeadlineDateByResponseTimePreference(DateTime.Now); }

		/// <summary>The deadline of a case opened at the time: the time plus the default response time; empty when none is set.</summary>
		public string GenerateDeadlineDateByResponseTimePreference(DateTime opened)
		{
			string unit = "";
			int time = GetCSCaseDefaultResponseTime(ref unit);
			if (time == 0) return "";
			switch (unit.Length == 0 ? 'H' : char.ToUpperInvariant(unit[0]))
			{
				case 'M': opened = opened.AddMinutes(time); break;
				case 'D': opened = opened.AddDays(time); break;
				case 'W': opened = opened.AddDays(7 * time); break;
				default: opened = opened.AddHours(time); break;
			}
			return opened.ToString("yyyy-MM-dd HH:mm:ss");
		}

		/// <summary>Stores a new case: it needs a subject; its number, creator, owner and dates are set when not given, its client is the entry it was opened for; it is kept with the names that a read gives it (its company's and contact's), as a case saved again is, so that a search by them finds it.</summary>
		public void Insert(CSCase record)
		{
			if (record.Subject.IsEmpty) throw new MxValidationException("A case needs a subject.");
			if (record.ClientId.IsEmpty && !string.IsNullOrEmpty(record.ParentKey)) record.ClientId.Value = record.ParentKey;
			string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			if (record.CreationDate.IsNull) record.CreationDate.Value = now;
			record.LastModifyDate.Value = now;
			if (record.Creator.IsEmpty) record.Creator.Value = UserKey;
			if (record.CaseOwner.IsEmpty) record.CaseOwner.Value = UserKey;
			record.ModifiedBy.Value = UserKey;
			if (record.CaseNumber.IsEmpty) record.CaseNumber.Value = (Store.ReadAll<CSCase>().Select(c => int.TryParse(c.CaseNumber.Value, out int n) ? n : 0).DefaultIfEmpty().Max() + 1).ToString();
			if (record.CaseId.IsEmpty) record.CaseId.Value = record.CaseNumber.Value;
			WithDates(new CSCaseList { record });
			InsertObject(record);
			SaveMonitoringUsers(record);
		}

		/// <summary>Stores a case that exists, with the user and time of the change.</summary>
		public void Update(CSCase record)
		{
			if (record.Subject.IsEmpty) throw new MxValidationException("A case needs a subject.");
			record.LastModifyDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			record.ModifiedBy.Value = UserKey;
			UpdateObject(record);
			SaveMonitoringUsers(record);
		}

		private void SaveMonitoringUsers(CSCase record)
		{
			if (record.MonitoringUsers != null) SaveSettingString("CSCaseMonitoringUsers", record.Key, string.Join(",", (string[])record.MonitoringUsers.ToArray(typeof(string))));
		}

		/// <summary>The users who monitor the case (the keys kept for it when it was stored).</summary>
		internal ArrayList MonitoringUserKeys(string caseKey)
		{
			return new ArrayList(SettingString("CSCaseMonitoringUsers", caseKey ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
		}

		/// <summary>
		/// Assigns (or escalates) the case to the user with the status; the note text is kept as a note of the case, the
		/// users and the customer are mailed when asked and they have an address (each mail needs its notification template), and a follow-up task is
		/// put in the assignee's hot list when asked.
		/// </summary>
		public void Assign(CSCase record, bool escalate, int status, string assignTo, string noteText, bool notifyAssignee, bool notifyOwner, bool notifyCustomer, bool createFollowUp)
		{
			if (Store.Read<User>(assignTo ?? "") == null) throw new MxRecordNotFoundException("The user to assign the case to was not found.");
			string step = escalate ? "Escalate" : "Assign";
			if ((notifyAssignee && UserEmail(assignTo).Length > 0) || (notifyOwner && UserEmail(record.CaseOwner.Value).Length > 0)) RequireTemplate("User" + step);
			if (notifyCustomer && CustomerEmail(record).Length > 0) RequireTemplate("Customer" + step);
			record.AssignedTo.Value = assignTo;
			record.Status.Value = status;
			Update(record);
			AddNote(record, noteText);
			if (createFollowUp)
			{
				Task task = new Task();
				task.Owner.Value = assignTo;
				task.Creator.Value = UserKey;
				task.ParentKey.Value = record.Key;
				task.ParentContactKey.Value = record.ContactKey.Value;
				task.Text.Value = record.Subject.Value;
				task.DateTime.Value = DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss");
				task.CreationDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				InsertObject(task);
			}
			string subject = "Case " + record.CaseNumber.Value + ": " + record.Subject.Value;
			if (notifyAssignee) Mail(UserEmail(assignTo), "User" + step, subject, noteText);
			if (notifyOwner) Mail(UserEmail(record.CaseOwner.Value), "User" + step, subject, noteText);
			if (notifyCustomer) Mail(CustomerEmail(record), "Customer" + step, subject, noteText);
		}

		/// <summary>
		/// Resolves the case: its status, who resolved it and when, the fee, the article it refers to, and the details as its
		/// solution note; a draft article of the details is made when asked; the users and the customer are mailed when asked.
		/// </summary>
		public void Resolve(CSCase record, int status, string resolvedBy, int feeType, double fee, double billingRate, double billableTime, string articleNumber, string details, bool createDraftArticle, bool notifyAssignee, bool notifyOwner, bool notifyCustomer, bool userMailWithArticle, bool customerMailWithArticle)
		{
			if ((notifyAssignee && UserEmail(record.AssignedTo.Value).Length > 0) || (notifyOwner && UserEmail(record.CaseOwner.Value).Length > 0)) RequireTemplate("UserResolve");
			if (notifyCustomer && CustomerEmail(record).Length > 0) RequireTemplate("CustomerResolve");
			record.Status.Value = status;
			record.ResolvedBy.Value = resolvedBy;
			record.ResolvedDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			record.FeeType.Value = feeType;
			record.Fee.Value = fee;
			record.BillingRate.Value = billingRate;
			record.BillableTime.Value = billableTime;
			record.ArticleNumber.Value = articleNumber ?? "";
			Note solution = AddNote(record, details);
			if (solution != null) record.SolutionId.Value = solution.Key;
			if (createDraftArticle && !string.IsNullOrEmpty(details))
			{
				Article article = new Article();
				article.Name.Value = record.Subject.Value;
				article.Description.Value = details;
				article.Extension.Value = ".txt";
				article.Data.Value = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(details));
				new ArticleAccess(LoginString).Insert(article);
				if (record.ArticleNumber.IsEmpty) record.ArticleNumber.Value = article.ArticleNumber.Value;
			}
			Update(record);
			string subject = "Case " + record.CaseNumber.Value + " resolved: " + record.Subject.Value;
			string articleText = userMailWithArticle || customerMailWithArticle ? ArticleText(record.ArticleNumber.Value) : "";
			if (notifyAssignee) Mail(UserEmail(record.AssignedTo.Value), "UserResolve", subject, details + (userMailWithArticle ? articleText : ""));
			if (notifyOwner) Mail(UserEmail(record.CaseOwner.Value), "UserResolve", subject, details + (userMailWithArticle ? articleText : ""));
			if (notifyCustomer) Mail(CustomerEmail(record), "CustomerResolve", subject, details + (customerMailWithArticle ? articleText : ""));
		}

		private Note AddNote(CSCase record, string text)
		{
			if (string.IsNullOrEmpty(text)) return null;
			Note note = new Note(record.Key);
			note.Text.Value = text;
			note.Owner.Value = UserKey;
			new NoteAccess(LoginString).Insert(note);
			return note;
		}

		private string ArticleText(string articleNumber)
		{
			if (string.IsNullOrEmpty(articleNumber)) return "";
			foreach (Article a in Store.ReadAll<Article>())
				if (a.ArticleNumber.Value == articleNumber) return "\r\n\r\n" + a.Name.Value + "\r\n" + a.Description.Value;
			return "";
		}

		private void RequireTemplate(string notification)
		{
			if (!IsNotificationTemplateDefined(notification)) throw new MxFindObjectException("No e-mail template is set for the notification " + notification + ".");
		}

		private string UserEmail(string userKey)
		{
			User u = Store.Read<User>(userKey ?? "");
			return u == null ? "" : u.Details.EmailAddress.Value;
		}

		private string CustomerEmail(CSCase record)
		{
			AbEntry entry = AbEntryAccess.Find(Store, record.ContactKey.IsEmpty ? record.ClientId.Value : record.ContactKey.Value);
			return entry == null ? "" : entry.EmailAddress1.Value;
		}

		/// <summary>Mails the notification (its template's text, then the text) through the master configuration's SMTP_SERVER.</summary>
		private void Mail(string to, string notification, string subject, string text)
		{
			if (string.IsNullOrEmpty(to)) return;
			string server = new GlobalAccess().GetMaConfigString("", "", "SMTP_SERVER");
			if (server.Length == 0) throw new MxValidationException("No mail server is set up.");
			string from = UserEmail(UserKey);
			using (SmtpClient smtp = new SmtpClient(server))
				smtp.Send(from.Length > 0 ? from : to, to, subject, SettingString("CSCaseNotification", notification) + "\r\n\r\n" + text);
		}
	}

	public partial class ArticleAccess
	{
		public ArticleList ReadList(string search, int max) { return ReadObjects<Article, ArticleList>(search, max); }

		/// <summary>Stores a new article: it needs a title; its number, creator, owner and dates are set when not given.</summary>
		public void Insert(Article article)
		{
			if (article.Name.IsEmpty) throw new MxValidationException("An article needs a title.");
			string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			article.CreationDate.Value = now;
			article.LastModifyDate.Value = now;
			if (article.Creator.IsEmpty) article.Creator.Value = UserKey;
			if (article.Owner.IsEmpty) article.Owner.Value = UserKey;
			if (article.ArticleNumber.IsEmpty) article.ArticleNumber.Value = "KB" + (Store.ReadAll<Article>().Select(a => int.TryParse(a.ArticleNumber.Value.TrimStart('K', 'B'), out int n) ? n : 0).DefaultIfEmpty().Max() + 1);
			InsertObject(article);
		}

		/// <summary>Stores a new article with the file's content.</summary>
		public void Insert(Article article, string fileName, Stream data)
		{
			Insert(article);
			SetData(article.Key, fileName, data);
		}

		public void Update(Article article)
		{
			if (article.Name.IsEmpty) throw new MxValidationException("An article needs a title.");
			article.LastModifyDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			UpdateObject(article);
		}

		public void SetData(string key, string fileName, Stream data)
		{
			MemoryStream copy = new MemoryStream();
			data.CopyTo(copy);
			SetData(key, fileName, copy.ToArray());
		}

		/// <summary>Writes the article's content to a file in the folder; gives the file's path.</summary>
		public string Download(string key, string folder)
		{
			Article article = ReadObject<Article>(key);
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, article.ArticleNumber.Value + "." + article.Extension.Value.TrimStart('.'));
			File.WriteAllBytes(path, Convert.FromBase64String(article.Data.Value));
			return path;
		}
	}

	public partial class UserAccess
	{

		public string GetUserEmailAddress(string userKey)
		{
			User u = Store.Read<User>(userKey ?? "");
			return u == null ? "" : u.Details.EmailAddress.Value;
		}

		public string GetUsersFriendlyNameByKey(string userKey)
		{
			if (string.IsNullOrEmpty(userKey)) return "";
			User u = Store.Read<User>(userKey);
			return u == null ? User.ComposeDeletedUserDisplayName(userKey) : OptionAccess.UserDisplayName(u);
		}

		private UserList UsersOf(ArrayList keys)
		{
			UserList list = new UserList();
			foreach (string k in keys) { User u = Store.Read<User>(k); if (u != null) list.Add(u); }
			return list;
		}

		private ArrayList KeysOf(string kind)
		{
			return new ArrayList(SettingString(UserKey, kind + "MonitoringUsers").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
		}

		/// <summary>The users who monitor the user's new cases (the user's setting).</summary>
		public UserList ReadCaseMonitoringUserList() { return UsersOf(KeysOf("CSCase")); }
		public UserList ReadOppMonitoringUserList() { return UsersOf(KeysOf("Opportunity")); }

		/// <summary>The users who monitor the case.</summary>
		public UserList ReadCaseMonitoringUserList(CSCase record) { return UsersOf(new CSCaseAccess(LoginString).MonitoringUserKeys(record.Key)); }

		public UserList ReadOppMonitoringUserList(Opportunity record)
		{
			return UsersOf(record.MonitoringUsers ?? new ArrayList(SettingString("OpportunityMonitoringUsers", record.Key ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)));
		}
	}

	public partial class NewsItemAccess
	{
		public NewsItemList ReadList(string search) { return ReadList(search, 0); }

		public void Delete(NewsItem item) { Delete(item.Key); }
	}

	public partial class OpportunityAccess
	{
		/// <summary>Stores an opportunity that exists, with the users who monitor it.</summary>
		public void Update(Opportunity record)
		{
			Check(record);
			UpdateObject(record);
			if (record.MonitoringUsers != null) SaveSettingString("OpportunityMonitoringUsers", record.Key, string.Join(",", (string[])record.MonitoringUsers.ToArray(typeof(string))));
		}
	}
}

namespace Valraria.Data
{
	public partial class CSCase
	{
		/// <summary>The option lists of the case's list fields (each its own).</summary>
		public const int StatusOptionListId = 82050;
		public const int SubjectOptionListId = 82061;

		/// <summary>A new case for the address-book entry.</summary>
		public CSCase(string parentKey)
		{
			ParentKey = parentKey;
			SetOptionLists();
		}

		/// <summary>The case's list fields, in the order of their option lists.</summary>
		internal MxInteger[] ListFields() { return new MxInteger[] { Status, Priority, Severity, Type, Reason, Origin, Queue, Category, Product, FeeType }; }

		/// <summary>The names of the list fields' values, in the order of ListFields.</summary>
		internal MxString[] ListNames() { return new MxString[] { StatusName, PriorityName, SeverityName, TypeName, ReasonName, OriginName, QueueName, CategoryName, ProductName, FeeTypeName }; }

		/// <summary>Puts each list field's name (as read) in place of its number among the case's values, as the lists show them; 0 (none chosen) shows nothing.</summary>
		internal void NameListValues(System.Collections.Generic.Dictionary<string, string> values)
		{
			MxInteger[] fields = ListFields();
			MxString[] names = ListNames();
			for (int i = 0; i < fields.Length; i++) if (!names[i].IsEmpty || fields[i].Value == 0) values[fields[i].FieldName] = names[i].Value;
		}

		private void SetOptionLists()
		{
			MxInteger[] fields = ListFields();
			for (int i = 0; i < fields.Length; i++) fields[i].OptionListId = StatusOptionListId + i;
			Subject.OptionListId = SubjectOptionListId;
		}
	}

	public partial class Article
	{
		public const int StatusOptionListId = 82060;

		public Article() { Status.OptionListId = StatusOptionListId; }
	}

	/// <summary>The type ids of the knowledge-base articles' user-defined fields.</summary>
	public static class MxUdfType
	{
		public const int KbArticleCategories = 60025;
		public const int KbArticleProdServ = 60028;

		/// <summary>The type ids of the cases' products (a table) and categories (a table shown as a menu).</summary>
		public enum BaseType
		{
			TABLEMENU = 60025,
			TABLE = 60028
		}
	}

	[Serializable] public class MxMaAccessReadException : MxException { public MxMaAccessReadException(string m) : base(m) { } }
	[Serializable] public class MxStringCheckCharacterCountException : MxException { public MxStringCheckCharacterCountException(string m) : base(m) { } }
}
