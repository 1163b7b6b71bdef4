using System;
using System.Collections;
using System.Globalization;
using System.IO;

namespace Valraria.Data
{
	[Serializable]
	public class OpportunityStageList : MxList<OpportunityStage> { }
	[Serializable]
	public class AutoCampaignEmailAttachmentList : MxList<AutoCampaignEmailAttachment> { }

	/// <summary>The e-mail activity of an automated campaign that the attachment belongs to.</summary>
	public partial class AutoCampaignEmailAttachment
	{
		public string ActivityKey;
	}

	/// <summary>The strategy of the opportunity library that the step belongs to.</summary>
	public partial class OpportunityStep
	{
		public string StrategyKey;
	}

	public partial class CompanyLibDocInfo
	{
		public CompanyLibDocInfo() { }
		public CompanyLibDocInfo(LibraryDataType dataType) { DataType = dataType; }
	}

	public partial class MxAccess
	{
		/// <summary>Deletes the record stored under the key as one of the types; fails when none.</summary>
		protected void DeleteAny(string key, params string[] types)
		{
			string type = Store.TypeOfKey(key ?? "");
			if (type == null || Array.IndexOf(types, type) < 0) throw new MxRecordNotFoundException("The record was not found.");
			Store.Execute("DELETE FROM MxObjects WHERE Type = @p0 AND Key = @p1", type, key);
		}

		/// <summary>The user's setting of the name (a ConfigSetting under the user's key).</summary>
		protected string UserSetting(string name) { return SettingString(UserKey, name); }

		/// <summary>The search string for the records of the types that a device knows by its ids ("machine id,sequence number").</summary>
		protected string SearchStringForDeviceIds(ArrayList deviceRecordIds, params string[] types)
		{
			ArrayList keys = new ArrayList();
			foreach (object id in deviceRecordIds ?? new ArrayList())
			{
				string[] parts = Convert.ToString(id, CultureInfo.InvariantCulture).Split(',');
				long machine, sequence;
				if (parts.Length != 2 || !long.TryParse(parts[0], out machine) || !long.TryParse(parts[1], out sequence))
					throw new MxValidationException("The device record id " + id + " is not valid.");
				keys.Add(KeyFromIds(machine, sequence, types));
			}
			return MxSearchString.MakeLIST(keys);
		}
	}

	public partial class AbEntryAccess
	{
		/// <summary>The order-desk records (orders) of the source entry become the target's.</summary>
		public void UpdateOrderDesk(string sourceKey, string targetKey)
		{
			Get(sourceKey);
			Get(targetKey);
			foreach (Order o in Store.ReadAll<Order>())
				if (o.ParentKey == sourceKey) { o.ParentKey = targetKey; SaveObject(o); }
		}

		/// <summary>The documents of the entry, in the order they were added.</summary>
		public DocumentList ReadDocumentList(string key)
		{
			Get(key);
			DocumentList list = new DocumentList();
			foreach (Document d in Store.ReadAll<Document>()) if (d.ParentKey == key) list.Add(d);
			return list;
		}

		public string GetSearchStringForMeciSyncIds(string deviceId, ArrayList deviceRecordIds)
		{
			return SearchStringForDeviceIds(deviceRecordIds, "Company", "Individual", "Contact", "AbEntry");
		}
	}

	/// <summary>An order of the order desk, for an address-book entry (its parent).</summary>
	[Serializable]
	public class Order : MxAbObject
	{
		public string ParentKey;
		public MxString Description = new MxString();
	}

	public partial class NoteAccess
	{
		/// <summary>The default note of the kind (AbEntry, Opportunity, CSCase) that the user set; a new note of the user when none.</summary>
		private DefaultNote ReadDefaultNote(string kind, string userKey)
		{
			if (Store.Read<User>(userKey) == null) throw new MxRecordNotFoundException("The user was not found.");
			DefaultNote note = Store.Read<DefaultNote>("DefaultNote-" + kind + "-" + userKey);
			if (note != null) return note;
			note = new DefaultNote();
			note.Owner.Value = userKey;
			note.Creator.Value = userKey;
			return note;
		}

		public DefaultNote ReadDefaultAbEntryNote(string userKey) { return ReadDefaultNote("AbEntry", userKey); }
		public DefaultNote ReadDefaultOpportunityNote(string userKey) { return ReadDefaultNote("Opportunity", userKey); }
		public DefaultNote ReadDefaultCSCaseNote(string userKey) { return ReadDefaultNote("CSCase", userKey); }
	}

	public partial class TaskAccess
	{
		/// <summary>Whether the user's unfinished tasks are carried forward to today (the user's setting).</summary>
		public bool CarryForward
		{
			get { return UserSetting("CarryForward") == "1"; }
			set { SaveSettingString(UserKey, "CarryForward", value ? "1" : "0"); }
		}

		/// <summary>The time zone that logged activities are shown in: its name and its offset from UTC in hours (the user's settings).</summary>
		public string LoggingTimeZoneDisplay
		{
			get { return UserSetting("LoggingTimeZoneDisplay"); }
			set { SaveSettingString(UserKey, "LoggingTimeZoneDisplay", value); }
		}

		public double LoggingTimeZoneOffset
		{
			get { return LoggingOffset(UserSetting("LoggingTimeZoneOffset")); }
			set { SaveSettingString(UserKey, "LoggingTimeZoneOffset", value.ToString("R", CultureInfo.InvariantCulture)); }
		}

		internal static double LoggingOffset(string setting)
		{
			double offset;
			return double.TryParse(setting, NumberStyles.Float, CultureInfo.InvariantCulture, out offset) ? offset : TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours;
		}
	}

	public partial class AppointmentAccess
	{
		/// <summary>The offset from UTC in hours of the time zone that logged activities are shown in (the setting the tasks keep).</summary>
		public double LoggingTimeZoneOffset
		{
			get { return TaskAccess.LoggingOffset(UserSetting("LoggingTimeZoneOffset")); }
			set { SaveSettingString(UserKey, "LoggingTimeZoneOffset", value.ToString("R", CultureInfo.InvariantCulture)); }
		}

		/// <summary>Appointments of one recurring set share the recurrence, its start, the text and the creator.</summary>
		private static bool SameRecurringSet(Appointment a, Appointment b)
		{
			return a.IsRecurring.Value == 1 && b.IsRecurring.Value == 1 && a.RecurringFrequency.Text == b.RecurringFrequency.Text
				&& a.RecurringStartDate.Text == b.RecurringStartDate.Text && a.Text.Text == b.Text.Text && a.Creator.Text == b.Creator.Text;
		}

		/// <summary>The copies of a group appointment (one per user) share the time, the text and the creator.</summary>
		private static bool SameGroup(Appointment a, Appointment b)
		{
			return a.IsGroup.Value == 1 && b.IsGroup.Value == 1 && a.DateTime.Text == b.DateTime.Text && a.Text.Text == b.Text.Text && a.Creator.Text == b.Creator.Text;
		}

		/// <summary>The appointment, and with the flags the other copies of its group and the others of its recurring set.</summary>
		private ArrayList Affected(Appointment appointment, bool forAllGroup, bool forAllRecurring)
		{
			ArrayList list = new ArrayList();
			list.Add(appointment);
			foreach (Appointment a in Store.ReadAll<Appointment>())
				if (a.Key != appointment.Key && ((forAllGroup && SameGroup(a, appointment)) || (forAllRecurring && SameRecurringSet(a, appointment)))) list.Add(a);
			return list;
		}

		public void Delete(string key, bool forAllGroup, bool forAllRecurring)
		{
			foreach (Appointment a in Affected(ReadObject<Appointment>(key), forAllGroup, forAllRecurring)) Store.Delete(typeof(Appointment), a.Key);
		}

		/// <summary>Sets the description (the note) of the appointment, and of the others of its recurring set with forAllRecurring.</summary>
		public void SetDescription(string key, string description, bool forAllRecurring)
		{
			if (Store.Read<ActionPlanAppointment>(key ?? "") != null) { SaveSettingString("AppointmentDescription", key, description ?? ""); return; }
			foreach (Appointment a in Affected(ReadObject<Appointment>(key), false, forAllRecurring))
				SaveSettingString("AppointmentDescription", a.Key, description ?? "");
		}

		/// <summary>The number of appointments of the entry.</summary>
		public int ReadAppointmentCount(string parentKey)
		{
			int count = 0;
			foreach (Appointment a in Store.ReadAll<Appointment>())
				if (a.ParentKey.Value == parentKey || (a.AbEntryKeys != null && a.AbEntryKeys.Contains(parentKey))) count++;
			return count;
		}

		/// <summary>The keys of the appointments of the recurring set, each as the user with the ID sees it (empty for the user's missing copies).</summary>
		public ArrayList ReadLinkKeyListForRecurringSet(string appointmentKey, string userIdToUseInKey)
		{
			ArrayList keys = new ArrayList();
			foreach (Appointment a in Affected(ReadObject<Appointment>(appointmentKey), false, true))
				keys.Add(string.IsNullOrEmpty(userIdToUseInKey) ? a.Key : TranslateKeyForUser(a.Key, userIdToUseInKey));
			return keys;
		}

		/// <summary>The key of the copy of the (group) appointment that the user with the ID owns; empty when the user has none.</summary>
		public string TranslateKeyForUser(string key, string userId)
		{
			Appointment appointment = ReadObject<Appointment>(key);
			foreach (Appointment a in Affected(appointment, true, false))
				if (string.Equals(OwnerIdOf(a), userId, StringComparison.OrdinalIgnoreCase)) return a.Key;
			return "";
		}

		private static string OwnerIdOf(Appointment a)
		{
			string owner = a.OwnerId.Value;
			return owner.IndexOf('/') >= 0 || User.GetUserIdFromKey(owner).Length > 0 || owner.Length == 0 ? User.GetUserIdFromKey(owner) : owner;
		}
	}

	public partial class CSCaseAccess
	{
		public string GetSolutionNote(string caseKey) { return GetSolutionNote(ReadObject<CSCase>(caseKey)); }

		/// <summary>Whether the address book names an e-mail template for the notification (CSCaseNotification settings).</summary>
		private bool IsNotificationTemplateDefined(string notification) { return SettingString("CSCaseNotification", notification).Length > 0; }

		public bool IsUserNotificationTemplateDefinedForCSCaseCreate() { return IsNotificationTemplateDefined("UserCreate"); }

		/// <summary>Keeps whether the case status may be chosen when a case is assigned, escalated, resolved.</summary>
		public void SaveStatusAvbailability(UdfSetupTableItem status, bool forAssign, bool forEscalate, bool forResolve)
		{
			if (Store.Read<UdfSetupTableItem>(status.Key ?? "") == null) throw new MxRecordNotFoundException("The case status was not found.");
			SaveSettingString("CSCaseStatusAvailability", status.Key, (forAssign ? "1" : "0") + (forEscalate ? "1" : "0") + (forResolve ? "1" : "0"));
		}
	}

	public partial class OpportunityAccess
	{
		public void UpdateOpportunityCompletionReason(OpportunityCompletionReason reason)
		{
			if (reason.Name.IsEmpty) throw new MxValidationException("The completion reason has no name.");
			UpdateObject(reason);
		}

		/// <summary>
		/// The completion reasons of the opportunity's status (won 3, lost 4, abandoned 5, suspended 6, kept by the
		/// reasons as 10, 11, 12, 16) as options after a blank one valued 0 (no reason), each valued with the number the reason is
		/// stored under (the opportunity's Reason).
		/// </summary>
		public OptionList GetReasonListForStatus(int status)
		{
			OptionList list = new OptionList();
			list.Add(OptionLists.Of("", "0"));
			foreach (OpportunityCompletionReason r in Store.ReadAll<OpportunityCompletionReason>())
				if (r.StatusId.Value == (status == 6 ? 16 : status + 7)) list.Add(OptionLists.Of(r.Name.Value, SequenceNumberOf(r.Key).ToString()));
			return list;
		}

		public bool ContainsOpportunity(string opportunityKey) { return Store.Read(typeof(Opportunity), opportunityKey ?? ""); }

		/// <summary>Links the entry of the key to the opportunity as a competitor with its description; a link to that entry is kept unless replace is set.</summary>
		public void AddCompetitorLink(string parentKey, string competitorKey, bool replace, string description)
		{
			AddCompetitorLink(ReadObject<Opportunity>(parentKey), competitorKey, replace, description);
		}

		/// <summary>Stores the stage of the opportunity stages table (a probability range from From to To percent).</summary>
		public void UpdateOpportunityStage(OpportunityStage stage)
		{
			if (stage.Name.IsEmpty) throw new MxValidationException("The stage has no name.");
			if (stage.From.Value < 0 || stage.To.Value > 100 || stage.From.Value > stage.To.Value) throw new MxValidationException("The stage's range must lie within 0 to 100 percent.");
			UpdateObject(stage);
		}

		/// <summary>Marks the stages whose ranges overlap another's; incomplete when the ranges leave a percentage from 0 to 100 uncovered.</summary>
		public void ValidateOpportunityStages(OpportunityStageList stages, ref bool stagesTableIncomplete)
		{
			bool[] covered = new bool[101];
			for (int i = 0; i < stages.Count; i++)
			{
				OpportunityStage s = stages[i];
				s.IsOverlapping = false;
				for (int j = 0; j < stages.Count; j++)
					if (j != i && s.From.Value <= stages[j].To.Value && stages[j].From.Value <= s.To.Value) s.IsOverlapping = true;
				for (int p = Math.Max(0, s.From.Value); p <= Math.Min(100, s.To.Value); p++) covered[p] = true;
			}
			stagesTableIncomplete = Array.IndexOf(covered, false) >= 0;
		}

		/// <summary>The number of steps of the strategy.</summary>
		public int ReadOpportunityStepCount(string strategyKey)
		{
			ReadObject<OpportunityStrategy>(strategyKey);
			int count = 0;
			foreach (OpportunityStep s in Store.ReadAll<OpportunityStep>()) if (s.StrategyKey == strategyKey) count++;
			return count;
		}
	}

	public partial class CampaignAccess
	{
		/// <summary>The attachments of the automated campaign's e-mail activity.</summary>
		public AutoCampaignEmailAttachmentList ReadAutomatedCampaignEmailAttachmentList(string autoCampEmailActKey)
		{
			ReadObject<AutoCampaignEmailActivity>(autoCampEmailActKey);
			AutoCampaignEmailAttachmentList list = new AutoCampaignEmailAttachmentList();
			foreach (AutoCampaignEmailAttachment a in Store.ReadAll<AutoCampaignEmailAttachment>()) if (a.ActivityKey == autoCampEmailActKey) list.Add(a);
			return list;
		}

		/// <summary>Writes the attachment's file to the path.</summary>
		public void SaveAsEmailActivityAttachment(string autoCampEmailAttachmentKey, string saveAsFilePath)
		{
			AutoCampaignEmailAttachment a = ReadObject<AutoCampaignEmailAttachment>(autoCampEmailAttachmentKey);
			if (!File.Exists(a.PathName.Value)) throw new MxRecordNotFoundException("The file of the attachment was not found.");
			File.Copy(a.PathName.Value, saveAsFilePath, true);
		}

		public void UpdateMessageBody(MessageBodyItem item)
		{
			if (item.Name.IsEmpty) throw new MxValidationException("The message body has no name.");
			UpdateObject(item);
		}

		public void SetMessageBodyDescription(string messageBodyKey, string description)
		{
			MessageBodyItem item = ReadObject<MessageBodyItem>(messageBodyKey);
			item.Description.Value = description ?? "";
			SaveObject(item);
		}

		public void Update(CampaignReason reason)
		{
			if (reason.Name.IsEmpty) throw new MxValidationException("The reason has no name.");
			UpdateObject(reason);
		}

		/// <summary>Deletes the campaign (or automated campaign) with its subscribers.</summary>
		public void Delete(string key)
		{
			DeleteAny(key, "Campaign", "AutomatedCampaign");
			foreach (AutoCampaignSubscriber s in Store.ReadAll<AutoCampaignSubscriber>())
				if (s.Campaign == key) Store.Delete(typeof(AutoCampaignSubscriber), s.Key);
		}
	}

	public partial class DocumentAccess
	{
		/// <summary>The documents of the company library's folder ("" for the top) as options (name, key).</summary>
		public OptionList GetDocumentList(string folderKey)
		{
			OptionList list = new OptionList();
			foreach (CompanyLibDocInfo d in Store.ReadAll<CompanyLibDocInfo>())
				if ((d.ParentFolder ?? "") == (folderKey ?? ""))
				{
					Option o = CompanyLibAccess.OptionOf(d);
					o.FieldValue = d.DataType.ToString();
					list.Add(o);
				}
			return list;
		}

		/// <summary>The folders within the company library's folder ("" for the top) as options (name, key).</summary>
		public OptionList GetSubFolderList(string folderKey)
		{
			return new CompanyLibAccess(LoginString).ReadFolderOptionList(folderKey);
		}
	}

	public partial class CompanyLibAccess
	{
		/// <summary>Stores a new document of the library with its file's content, or with the file's path only for a link.</summary>
		public void Insert(CompanyLibDocInfo document, string documentFilePath, bool isLinkFile)
		{
			if (!string.IsNullOrEmpty(document.ParentFolder) && Store.Read<CompanyLibFolderInfo>(document.ParentFolder) == null)
				throw new MxRecordNotFoundException("The folder was not found.");
			byte[] content = null;
			if (!isLinkFile)
			{
				if (!File.Exists(documentFilePath)) throw new MxRecordNotFoundException("The file was not found.");
				content = File.ReadAllBytes(documentFilePath);
				document.Size.Value = content.Length;
			}
			if (document.Name.IsEmpty) document.Name.Value = Path.GetFileName(documentFilePath ?? "");
			if (document.CreationDate.IsNull) document.CreationDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			if (document.Creator.IsEmpty) document.Creator.Value = UserKey;
			if (document.LastAccessDate.IsNull) document.LastAccessDate.Value = document.CreationDate.Value;
			InsertObject(document);
			Store.Execute("CREATE TABLE IF NOT EXISTS CompanyLibFiles (Key TEXT PRIMARY KEY, Path TEXT NOT NULL, Content BLOB)");
			Store.Execute("INSERT OR REPLACE INTO CompanyLibFiles (Key, Path, Content) VALUES (@p0, @p1, @p2)", document.Key, documentFilePath ?? "", content);
		}
	}

	public partial class ArticleAccess
	{
		public void Delete(string key) { DeleteObject<Article>(key); }
	}

	public partial class NewsItemAccess
	{
		public void Delete(string key) { DeleteObject<NewsItem>(key); }
	}

	public partial class EmailAccess
	{
		/// <summary>Whether the logged-in user has set where e-mails are logged (the user's EmailLogging setting).</summary>
		public bool IsEmailLoggingDefinedForLoggedInUser() { return UserSetting("EmailLogging").Length > 0; }
	}

	public partial class OptionAccess
	{
		/// <summary>The user-defined fields of the record's kind, as options (name, key).</summary>
		public OptionList ReadUdfNames(string objectKey)
		{
			if (Store.TypeOfKey(objectKey ?? "") == null) throw new MxRecordNotFoundException("The record was not found.");
			OptionList list = new OptionList();
			foreach (Option o in ReadUdfNames())
				if (Udfs.AppliesTo(Store.Read<UdfSetup>(o.Key), Udfs.OwnerType(objectKey))) list.Add(o);
			return list;
		}
	}
}
