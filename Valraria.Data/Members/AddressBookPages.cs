using System;

namespace Valraria.Data
{
	/// <summary>A column setup names a merge field that its record does not have.</summary>
	[Serializable] public class MxValidMergeFieldException : MxException { public MxValidMergeFieldException(string m) : base(m) { } }

	/// <summary>A search string that cannot be read.</summary>
	[Serializable] public class MxProcessSearchStringException : MxException { public MxProcessSearchStringException(string m) : base(m) { } }

	/// <summary>The user may not change the entry.</summary>
	[Serializable] public class NoRightsToModifyException : MxException { public NoRightsToModifyException() : base("You do not have the right to modify this record.") { } }

	public partial class EntityRights
	{
		/// <summary>The rights of the members listed (keys separated by '|' or ',').</summary>
		public EntityRights(string fullAccessMembers, string readAccessMembers)
		{
			Reset(fullAccessMembers, readAccessMembers);
		}

		/// <summary>The members listed get full and read access in place of those before.</summary>
		public void Reset(string fullAccessMembers, string readAccessMembers)
		{
			FullAccessMembers = Split(fullAccessMembers);
			ReadAccessMembers = Split(readAccessMembers);
		}

		public void AddFullAccessMember(string key)
		{
			if (FullAccessMembers == null) FullAccessMembers = new System.Collections.Specialized.StringCollection();
			if (!FullAccessMembers.Contains(key)) FullAccessMembers.Add(key);
		}

		/// <summary>The value of the entry's Owner field: the full-access members separated by ','.</summary>
		public string GetFullAccessFieldKey() { return GetFullAccessMemberListStr().Replace('|', ','); }

		/// <summary>The value of the entry's ReadAccess field.</summary>
		public string GetReadAccessFieldKey() { return GetReadAccessMemberListStr().Replace('|', ','); }

		private static System.Collections.Specialized.StringCollection Split(string members)
		{
			System.Collections.Specialized.StringCollection list = new System.Collections.Specialized.StringCollection();
			foreach (string key in (members ?? "").Split('|', ','))
				if (key.Trim().Length > 0 && !list.Contains(key.Trim())) list.Add(key.Trim());
			return list;
		}
	}

	public partial class Territory
	{
		/// <summary>The name of an entry's territory status: 0 unassigned, 1 aligned by the territories' rules, 101 set by a user, 201 set by a sales manager; another status is shown as it is.</summary>
		public static string GetTerritoryStatusString(string status)
		{
			switch (status)
			{
				case "0": return "Unassigned";
				case "1": return "Aligned";
				case "101": return "Set by user";
				case "201": return "Set by sales manager";
				default: return status;
			}
		}
	}

	public partial class AbEntryAccess
	{
		public void DeletePartnerLink(AbEntry parent, string partnerKey) { DeletePartnerLink(parent.Key, partnerKey); }
	}

	/// <summary>An entry's lead status (its LeadStatus field).</summary>
	public enum Lead { lsNotLead = 0, lsLead = 1 }

	public partial class AbEntry
	{
		/// <summary>The shown value of the entry's field of that user-defined field id: its first e-mail address (58850); "" for an id the entry has no field of.</summary>
		public string FieldViewValue(int fieldId, string cultureName)
		{
			return fieldId == 58850 ? EmailAddress1.ToFriendlyString(cultureName) : "";
		}
	}

	public partial class ColumnSetupAccess
	{
		public const string DefaultAbEntrySetupName = "*Default Address Book View";

		/// <summary>Gives the address book the address-book list's default column setup (the one its page asks for) when it has no such setup yet.</summary>
		internal void EnsureDefaultAbEntrySetup()
		{
			foreach (ColumnSetup s in Store.ReadAll<ColumnSetup>())
				if (s.ColumnSetupType.Value == "AbEntry") return;
			ColumnSetup setup = new ColumnSetup();
			setup.Name.Value = DefaultAbEntrySetupName;
			setup.ColumnSetupType.Value = "AbEntry";
			Insert(setup);
			ColumnList columns = new ColumnList();
			string[,] defaults = { { "Name", "{C.FullName}", "40" }, { "Phone", "{C.Phone1}", "20" }, { "E-mail", "{C.EmailAddress1}", "30" } };
			for (int i = 0; i < defaults.GetLength(0); i++)
			{
				Column c = new Column();
				c.Header.Value = defaults[i, 0];
				c.Text.Value = defaults[i, 1];
				c.Width.Value = int.Parse(defaults[i, 2], System.Globalization.CultureInfo.InvariantCulture);
				columns.Add(c);
			}
			UpdateColumnList(setup.Key, columns);
		}
	}
}
