using System;
using System.Collections;
using System.Globalization;

namespace Valraria.Data
{
	public partial class MxAccess
	{
		/// <summary>The keys of at most max records of type T that match the search string (all when max is 0 or less).</summary>
		protected ArrayList ReadKeys<T, TList>(string search, int max) where T : MxObject, new() where TList : MxList<T>, new()
		{
			ArrayList keys = new ArrayList();
			foreach (T obj in ReadObjects<T, TList>(search, max)) keys.Add(obj.Key);
			return keys;
		}
	}

	public partial class AbEntryAccess
	{
		/// <summary>The opportunities whose contact (role contact) is the source entry name the target instead.</summary>
		public void UpdateOpportunityRoleContacts(string sourceKey, string targetKey)
		{
			Get(sourceKey);
			Get(targetKey);
			foreach (Opportunity o in Store.ReadAll<Opportunity>())
				if (o.ContactKey.Value == sourceKey) { o.ContactKey.Value = targetKey; SaveObject(o); }
		}
	}

	public partial class NoteAccess
	{
		/// <summary>The text of the user's default note of the kind (the note with only its text meant).</summary>
		private DefaultNote ReadDefaultNoteText(string kind, string userKey)
		{
			DefaultNote note = ReadDefaultNote(kind, userKey);
			note.bTextOnly = true;
			return note;
		}

		public DefaultNote ReadDefaultCampaignNoteText(string userKey) { return ReadDefaultNoteText("Campaign", userKey); }
		public DefaultNote ReadDefaultOpportunityNoteText(string userKey) { return ReadDefaultNoteText("Opportunity", userKey); }

		public void Delete(string key) { DeleteObject<Note>(key); }
	}

	public partial class AppointmentAccess
	{
		/// <summary>The keys of the appointments that a change of the appointment affects (its group's copies, its recurring set's others).</summary>
		public ArrayList GetAppointmentKeysAffected(string appointmentKey, bool forAllGroup, bool forAllRecurring)
		{
			ArrayList keys = new ArrayList();
			foreach (Appointment a in Affected(ReadObject<Appointment>(appointmentKey), forAllGroup, forAllRecurring)) keys.Add(a.Key);
			return keys;
		}
	}

	public partial class CSCaseAccess
	{
		public bool IsUserNotificationTemplateDefinedForCSCaseEscalate() { return IsNotificationTemplateDefined("UserEscalate"); }
		public bool IsUserNotificationTemplateDefinedForCSCaseResolve() { return IsNotificationTemplateDefined("UserResolve"); }
		public bool IsCustomerNotificationTemplateDefinedForCSCaseAssign() { return IsNotificationTemplateDefined("CustomerAssign"); }
		public bool IsCustomerNotificationTemplateDefinedForCSCaseResolve() { return IsNotificationTemplateDefined("CustomerResolve"); }

		/// <summary>Removes what was kept of the status's availability: it is available again for every step.</summary>
		public void RemoveStatusAvbailability(string caseStatusKey)
		{
			ConfigSetting s = Setting("CSCaseStatusAvailability", caseStatusKey, false);
			if (s != null) Store.Delete(typeof(ConfigSetting), s.Key);
		}

		/// <summary>The statuses a case can be escalated with: the Status field's options that are available for escalation.</summary>
		public OptionList ReadStatusOptionListForEscalate() { return ReadStatusOptionsFor(1); }

		/// <summary>Whether a case's status may be changed by hand (the address book's setting; it may unless set otherwise).</summary>
		public bool GetCSCaseStatusModifiable() { return SettingString("", "CSCaseStatusModifiable") != "0"; }

		/// <summary>The status that new cases get.</summary>
		public void SetCSCaseDefaultStatus(int statusId)
		{
			ConfigSetting s = Setting("", "CSCaseDefaultStatus", true);
			s.IntegerValue.Value = statusId;
			SaveObject(s);
		}

		public string GetSearchStringForMeciSyncIds(string deviceId, ArrayList deviceRecordIds) { return SearchStringForDeviceIds(deviceRecordIds, "CSCase"); }

		public ArrayList ReadKeyList(string search, int max) { return ReadKeys<CSCase, CSCaseList>(search, max); }

		public void Delete(string key) { DeleteObject<CSCase>(key); }

		/// <summary>The key-field list the user shows cases with (the user's setting).</summary>
		public void SaveKeyFieldSettings(string keyFieldListKey) { SaveSettingString(UserKey, "CSCaseKeyFields", keyFieldListKey); }
	}

	public partial class OpportunityAccess
	{
		public void InsertOpportunityCompletionReason(OpportunityCompletionReason reason)
		{
			if (reason.Name.IsEmpty) throw new MxValidationException("The completion reason has no name.");
			InsertObject(reason);
		}

		public string ReadOpportunityKeyFromIds(long dataMachineId, long sequenceNumber) { return KeyFromIds(dataMachineId, sequenceNumber, "Opportunity"); }

		public string GetSearchStringForMeciSyncIds(string deviceId, ArrayList deviceRecordIds) { return SearchStringForDeviceIds(deviceRecordIds, "Opportunity"); }

		public ArrayList ReadKeyList(string search, int max) { return ReadKeys<Opportunity, OpportunityList>(search, max); }

		public void Delete(string key) { DeleteObject<Opportunity>(key); }

		/// <summary>Whether the opportunity is scheduled with a strategy: it holds its own copy of the strategy (UpdateOpportunityStrategy).</summary>
		public bool ReadIsOpportunityScheduled(string opportunityKey)
		{
			return OwnStrategy(opportunityKey) != null;
		}

		/// <summary>The key-field list the user shows opportunities with (the user's setting).</summary>
		public string ReadKeyFieldSettings() { return UserSetting("OpportunityKeyFields"); }
		public void SaveKeyFieldSettings(string keyFieldListKey) { SaveSettingString(UserKey, "OpportunityKeyFields", keyFieldListKey); }
	}

	public partial class CampaignAccess
	{
		/// <summary>The key-field list the user shows campaigns with (the user's setting).</summary>
		public string ReadKeyFieldSettings() { return UserSetting("CampaignKeyFields"); }

		public AutoCampaignEmailAttachment ReadAutomatedCampaignEmailAttachment(string key) { return ReadObject<AutoCampaignEmailAttachment>(key); }

		/// <summary>Deletes the activity of an automated campaign with its attachments.</summary>
		public void DeleteAutoCampaignActivity(string key)
		{
			DeleteAny(key, "AutoCampaignEmailActivity", "AutoCampaignFaxActivity", "AutoCampaignPrintActivity", "AutoCampaignActivity");
			foreach (AutoCampaignEmailAttachment a in Store.ReadAll<AutoCampaignEmailAttachment>())
				if (a.ActivityKey == key) Store.Delete(typeof(AutoCampaignEmailAttachment), a.Key);
		}

		public void RemoveEmailActivityAttachment(AutoCampaignEmailAttachment attachment) { DeleteObject<AutoCampaignEmailAttachment>(attachment.Key); }

		/// <summary>Whether the address book holds a campaign reason with the id.</summary>
		public bool IsCampaignReasonActive(int reasonId)
		{
			foreach (CampaignReason r in Store.ReadAll<CampaignReason>()) if (r.ReasonId == reasonId) return true;
			return false;
		}

		/// <summary>The text (HTML) of the message body, kept apart from the item.</summary>
		public string ReadMessageBodyText(string messageBodyKey)
		{
			ReadObject<MessageBodyItem>(messageBodyKey);
			return MessageBodyData(messageBodyKey) ?? "";
		}

		/// <summary>The stored text of the message body of the key (null when none is kept).</summary>
		private string MessageBodyData(string messageBodyKey)
		{
			return Store.Scalar("SELECT Data FROM MxObjects WHERE Type = 'MessageBodyData' AND Key = @p0", messageBodyKey) as string;
		}

		public void SetMessageBodyData(string messageBodyKey, string data)
		{
			ReadObject<MessageBodyItem>(messageBodyKey);
			Store.Execute("INSERT OR REPLACE INTO MxObjects (Type, Key, Data) VALUES ('MessageBodyData', @p0, @p1)", messageBodyKey, data ?? "");
		}
	}

	public partial class CampaignAccountAccess
	{
		public void Insert(CampaignAccount account) { InsertObject(account); }
		public void Update(CampaignAccount account) { UpdateObject(account); }
	}

	public partial class DocumentAccess
	{
		public void ReadTemplateDocumentIdsFromKey(string templateKey, ref long dataMachineId, ref long sequenceNumber)
		{
			ReadObject<TemplateDocument>(templateKey);
			sequenceNumber = SequenceNumberOf(templateKey);
			dataMachineId = DataMachineId;
		}
	}

	public partial class CompanyLibAccess
	{
		/// <summary>The documents of the folder ("" for the top) as options (name, key).</summary>
		public OptionList ReadDocumentOptionList(string parentFolderKey) { return new DocumentAccess(LoginString).GetDocumentList(parentFolderKey); }

		public void Update(CompanyLibDocInfo document)
		{
			if (document.Name.IsEmpty) throw new MxValidationException("The document has no name.");
			document.LastAccessDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			UpdateObject(document);
		}

		/// <summary>Deletes the document of the library with its file.</summary>
		public void DeleteDocument(string libDocKey)
		{
			DeleteObject<CompanyLibDocInfo>(libDocKey);
			Store.Execute("CREATE TABLE IF NOT EXISTS CompanyLibFiles (Key TEXT PRIMARY KEY, Path TEXT NOT NULL, Content BLOB)");
			Store.Execute("DELETE FROM CompanyLibFiles WHERE Key = @p0", libDocKey);
		}

		/// <summary>The key of the folder that holds the document or folder; null at the top (the library page walks up to it).</summary>
		public string GetParentFolder(string itemKey)
		{
			CompanyLibInfo item = (CompanyLibInfo)Store.Read<CompanyLibDocInfo>(itemKey ?? "") ?? Store.Read<CompanyLibFolderInfo>(itemKey ?? "");
			if (item == null) throw new MxRecordNotFoundException("The record was not found.");
			return string.IsNullOrEmpty(item.ParentFolder) ? null : item.ParentFolder;
		}

		/// <summary>The note of the library's document.</summary>
		public string ReadDocumentNote(string libDocKey) { return ReadDescription<CompanyLibDocInfo>(libDocKey); }
		public void UpdateDocumentNote(string libDocKey, string note) { SaveDescription<CompanyLibDocInfo>(libDocKey, note); }
	}

	public partial class ArticleAccess
	{
		/// <summary>Sets the article's content: the file's bytes (kept as base64) and its extension.</summary>
		public void SetData(string key, string fileName, byte[] data)
		{
			Article article = ReadObject<Article>(key);
			article.Data.Value = Convert.ToBase64String(data ?? new byte[0]);
			article.Extension.Value = System.IO.Path.GetExtension(fileName ?? "").TrimStart('.');
			SaveObject(article);
		}
	}

	public partial class QuotaAccess
	{
		public void SetDescription(string quotaKey, string description) { SaveDescription<Quota>(quotaKey, description); }
	}

	public partial class EmailAccess
	{
		/// <summary>Whether the user's signature is added to new e-mails, and to forwards and replies (the user's settings).</summary>
		public void GetEmailSignatureOptions(ref bool enableAutoSignature, ref bool enableForForwardReply)
		{
			enableAutoSignature = UserSetting("EmailAutoSignature") == "1";
			enableForForwardReply = UserSetting("EmailSignatureForwardReply") == "1";
		}
	}

	public partial class DetailFieldAccess
	{
		/// <summary>The description of an item of a table field.</summary>
		public void SetUdfSetupTableItemDescription(string udfSetupTableItemKey, string description) { SaveDescription<UdfSetupTableItem>(udfSetupTableItemKey, description); }
	}
}
