using System;
using System.Collections;

namespace Valraria.Data
{
	public partial class ColoringRule
	{
		/// <summary>A new rule for records of the kind that keyToSpecifyType's object is; the rule keeps no kind of its own.</summary>
		public ColoringRule(string keyToSpecifyType) : this() { }

		public ColoringRule() { }
	}

	public partial class ColoringRuleAccess
	{
		public string GetDescription(ColoringRule rule) { return GetDescription(rule.Key); }
		public void SetDescription(ColoringRule rule, string description) { SetDescription(rule.Key, description); }
	}

	public partial class SearchCatalogAccess
	{
		public string GetDescription(SearchCatalog catalog) { return GetDescription(catalog.Key); }
		public void SetDescription(SearchCatalog catalog, string description) { SetDescription(catalog.Key, description); }
	}

	public partial class Option
	{
		public Option(int optionListId, string displayValue, string fieldValue, bool inactive) : this(optionListId, displayValue, fieldValue)
		{
			Inactive = inactive;
		}
	}

	public partial class UdfDefinition
	{
		/// <summary>The data types of user-defined fields as the setup pages name them: a forced-choice field is a table.</summary>
		public static class UdfUserType
		{
			public const int ForcedChoice = (int)UdfDataType.Table;
		}

	}


	/// <summary>The value of a field that a global edit removes from the records.</summary>
	[Serializable]
	public class MxRemove : MxField
	{
		public static readonly MxRemove Instance = new MxRemove();

		public static bool IsMxRemoveField(MxField field) { return field is MxRemove; }
	}

	public partial class MxString
	{
		/// <summary>A text field of the name, with its value and the least and most characters it takes.</summary>
		public MxString(string fieldName, string value, int minimumCharacters, int maximumCharacters, bool modifiable)
		{
			FieldName = fieldName;
			Value = value;
			MinimumCharacters = minimumCharacters;
			MaximumCharacters = maximumCharacters;
			Modifiable = modifiable;
		}
	}

	/// <summary>The fields of the database whose options are users and groups: their option list holds no options of its own (id 0).</summary>
	public static class ValrariaDatabaseFields
	{
		public enum OptionListId
		{
			AssociatedTeam = 0,
			Assigned = 0,
			OwnerId = 0,
			CreatedBy = 0,
			FinishedBy = 0
		}
	}

	public partial class EntityRights
	{
		/// <summary>The key of the entry the rights are of (set when they are read).</summary>
		public string EntityKey;
	}

	public partial class EntityRightsAccess
	{
		/// <summary>Stores the rights as the entry's Owner and ReadAccess members.</summary>
		public void Update(EntityRights rights)
		{
			AbEntryList list = new AbEntryAccess(LoginString).ReadList(MxSearchString.MakeKEY(rights.EntityKey ?? ""));
			if (list.Count == 0) throw new MxRecordNotFoundException("The record was not found.");
			AbEntry entry = list[0];
			entry.Owner.Value = rights.GetFullAccessMemberListStr().Replace('|', ',');
			entry.ReadAccess.Value = rights.GetReadAccessMemberListStr().Replace('|', ',');
			Store.Save(entry);
		}
	}

	public partial class ColumnList
	{
		/// <summary>The key of a column in the list: its column id, eight digits.</summary>
		public static string KeyOf(Column column) { return Convert.ToString(column.ColumnId.Value).PadLeft(8, '0'); }

		public bool ContainsKey(string key)
		{
			foreach (Column c in InnerList) if (KeyOf(c) == key) return true;
			return false;
		}

		/// <summary>Adds the column under its key, in the order of the keys.</summary>
		public void Add(string key, Column column)
		{
			int i = 0;
			while (i < InnerList.Count && string.CompareOrdinal(KeyOf((Column)InnerList[i]), key) < 0) i++;
			InnerList.Insert(i, column);
		}

		public void Remove(string key)
		{
			for (int i = InnerList.Count - 1; i >= 0; i--) if (KeyOf((Column)InnerList[i]) == key) InnerList.RemoveAt(i);
		}

		public Column GetByIndex(int index) { return (Column)InnerList[index]; }
	}

	public partial class Column
	{
		/// <summary>Gives the column the key of its setup and column id.</summary>
		public void ComposeKey() { Key = "Column-" + ColumnSetupId.Value + "-" + ColumnId.Value; }
	}

	public partial class Column
	{
		/// <summary>The merge fields with their default labels (the customer portal's column setup names no address book).</summary>
		public static OptionList GetAbEntryMergeFieldList() { return GetAbEntryMergeFieldList(null); }
		public static OptionList GetCSCaseMergeFieldList() { return GetCSCaseMergeFieldList(null); }
		public static OptionList GetOpportunityMergeFieldList() { return GetOpportunityMergeFieldList(null); }
		public static OptionList GetCampaignMergeFieldList() { return GetCampaignMergeFieldList(null); }
	}

	public partial class AbEntryAccess
	{
		public void DeletePartnerLink(AbEntry parent, AbEntry partner) { DeletePartnerLink(parent.Key, partner.Key); }
	}

	public partial class OpportunityAccess
	{
		/// <summary>Links the entry of the key to the opportunity as a competitor (with its competing product).</summary>
		public void AddCompetitorLink(Opportunity opportunity, string competitorKey, bool replace, string product) { AddCompetitorLink(opportunity, EntryOf(competitorKey), replace, product); }

		/// <summary>Links the entry of the key to the opportunity as a partner (with its role).</summary>
		public void AddPartnerLink(Opportunity opportunity, string partnerKey, bool replace, string role) { AddPartnerLink(opportunity, EntryOf(partnerKey), replace, role); }

		private AbEntry EntryOf(string key)
		{
			AbEntryList list = new AbEntryAccess(LoginString).ReadList(MxSearchString.MakeKEY(key ?? ""));
			if (list.Count == 0) throw new MxRecordNotFoundException("The record was not found.");
			return list[0];
		}
	}

	public partial class UdfAccess
	{
		/// <summary>Removes the record's value of the user-defined field that the value names (its Key); the flag asks for no more.</summary>
		public void Delete(MxField field, string parentKey, bool removeDefinition) { Delete(field, parentKey); }
	}

	public partial class ColumnSetupAccess
	{
		/// <summary>Every column setup.</summary>
		public ColumnSetupList ReadList() { return ReadList(null); }
	}
}

namespace Valraria.Data
{
	/// <summary>
	/// A change that a user made to a field (a user-defined field has its type id): its old and new value. Update logs it,
	/// as "&lt;user&gt; changed &lt;field&gt; from '&lt;old&gt;' to '&lt;new&gt;'", to the application's trace log when the value changed.
	/// </summary>
	public class LogChange
	{
		public readonly string UserName;
		public readonly string FieldName;
		public readonly int UdfTypeId;
		public string OldValue;
		public string NewValue;

		public LogChange(string userName, string fieldName, string oldValue, string newValue, int udfTypeId)
		{
			UserName = userName ?? "";
			FieldName = fieldName ?? "";
			OldValue = oldValue ?? "";
			NewValue = newValue ?? "";
			UdfTypeId = udfTypeId;
		}

		/// <summary>Whether the new value differs from the old one.</summary>
		public bool IsChanged() { return OldValue != NewValue; }

		/// <summary>Takes the field's latest value and logs the change, if it is one.</summary>
		public void Update(string newValue)
		{
			NewValue = newValue ?? "";
			if (IsChanged()) System.Diagnostics.Trace.WriteLine(ToString(), "LogChange");
		}

		public override string ToString()
		{
			return string.Format("{0} changed {1} from '{2}' to '{3}'", UserName, FieldName, OldValue, NewValue);
		}
	}
}
