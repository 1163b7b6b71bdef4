using System;
using System.IO;

namespace Valraria.Data
{
	public partial class CSCaseAccess
	{
		/// <summary>Resolves the case as the customer portal's dialog asks: no article text in the mails.</summary>
		public void Resolve(CSCase record, int status, string resolvedBy, int feeType, double fee, double billingRate, double billableTime, string articleNumber, string details, bool createDraftArticle, bool notifyAssignee, bool notifyOwner, bool notifyCustomer)
		{
			Resolve(record, status, resolvedBy, feeType, fee, billingRate, billableTime, articleNumber, details, createDraftArticle, notifyAssignee, notifyOwner, notifyCustomer, false, false);
		}

		/// <summary>Keeps the text as the case's solution note: the note it has, else a new one.</summary>
		public void SetSolutionNote(CSCase record, string text)
		{
			Note solution = record.SolutionId.IsEmpty ? null : Store.Read<Note>(record.SolutionId.Value);
			if (solution != null)
			{
				solution.Text.Value = text ?? "";
				new NoteAccess(LoginString).Update(solution);
				return;
			}
			solution = AddNote(record, text);
			if (solution == null) return;
			record.SolutionId.Value = solution.Key;
			Update(record);
		}

		/// <summary>The key field list the user shows on cases.</summary>
		public string ReadKeyFieldSettings() { return UserSetting("CSCaseKeyFields"); }

		/// <summary>Keeps the user's default case: the values the user's new cases start with.</summary>
		public void SetDefaultCSCaseEntry(DefaultCSCaseEntry entry, string userKey)
		{
			entry.Key = "DefaultCSCaseEntry-" + userKey;
			SaveObject(entry);
		}

		public bool IsUserNotificationTemplateDefinedForCSCaseAssign() { return IsNotificationTemplateDefined("UserAssign"); }

		/// <summary>The notes of the case, in the order they were added.</summary>
		public NoteList ReadNoteList(string caseKey)
		{
			ReadObject<CSCase>(caseKey);
			NoteList list = new NoteList();
			foreach (Note n in Store.ReadAll<Note>()) if (n.ParentKey.Value == caseKey) list.Add(n);
			return list;
		}
	}

	public partial class ArticleAccess
	{
		/// <summary>Stores the new article with the file's content.</summary>
		public void Insert(Article article, string fileName, byte[] data) { Insert(article, fileName, new MemoryStream(data ?? new byte[0])); }
	}

	public partial class GroupAccess
	{
		/// <summary>The membership of the user in the group (null when the user is not a member).</summary>
		internal GroupMember MemberOf(string groupKey, string userKey)
		{
			foreach (GroupMember m in Store.ReadAll<GroupMember>())
				if (m.GroupKey.Value == groupKey && m.UserKey.Value == userKey) return m;
			return null;
		}
	}

	public partial class RightAccess
	{
		/// <summary>The privileges kept for the owner (a user or a group).</summary>
		public RightList GetSecurityPrivilegeListByOwner(string ownerKey) { return AllOfType(Store, ownerKey ?? "", typeof(SecurityPrivilege)); }
	}

	[Serializable]
	public class CampaignAccountList : MxList<CampaignAccount> { }

	public partial class CampaignAccountAccess
	{
		public CampaignAccountList ReadList(string search, int max) { return ReadObjects<CampaignAccount, CampaignAccountList>(search, max); }
	}

	public partial class AddressBookMaster
	{
		/// <summary>
		/// Checks the database by the server's own (integrated) login: the address book of the name must be there; no
		/// integrated login is an administrator's here (the administrator logs in with DbAdminUser).
		/// </summary>
		public static bool ValidateCredentialAuth(string dbName, string dbServer, ref bool isAdmin)
		{
			isAdmin = false;
			foreach (AddressBook ab in MasterStore.ReadAll<AddressBook>())
				if (string.Equals(ab.Name.Value, dbName, StringComparison.OrdinalIgnoreCase)) return true;
			return false;
		}
	}
}
