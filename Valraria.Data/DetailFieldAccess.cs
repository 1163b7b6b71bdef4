using System;
using System.Globalization;

namespace Valraria.Data
{
	/// <summary>The detail fields of records: the user-defined fields as UdfAccess gives them, and a field's value by its number.</summary>
	public partial class DetailFieldAccess : UdfAccess
	{
		public DetailFieldAccess(string loginString) : base(loginString) { }

		/// <summary>The value of the field with the number (its row in the store) for the record; a list's items are joined by the separator.</summary>
		public string GetFieldValue(int fieldId, string parentKey, string separator)
		{
			string key = Store.Scalar("SELECT Key FROM MxObjects WHERE rowid = @p0", (long)fieldId) as string;
			if (key == null || FindSetup(key) == null) throw new MxRecordNotFoundException("The field was not found.");
			UdfValue v = Udfs.FindValue(Store, parentKey, key);
			return v == null ? "" : v.Value.Value.Replace(ValueSeparator, separator ?? ValueSeparator);
		}

		public void LoadCurrentUserDefaultOpportunityEntryValues(ref UdfDefinitionList list) { LoadDefaults(ref list, "Opportunity"); }

		/// <summary>Replaces the items of the table field with the given ones (those with a key keep it).</summary>
		public void UdfSetupTableItemSet(string udfSetupKey, UdfSetupTableItemList items)
		{
			if (FindSetup(udfSetupKey) == null) throw new MxRecordNotFoundException("The field was not found.");
			foreach (UdfSetupTableItem old in TableItems(udfSetupKey)) Store.Delete(typeof(UdfSetupTableItem), old.Key);
			foreach (UdfSetupTableItem item in items)
			{
				item.SetupKey.Value = udfSetupKey;
				SaveObject(item);
			}
		}
	}

	public partial class AddressBookMaster
	{
		public DetailFieldAccess CreateDetailFieldAccess(string loginString) { return new DetailFieldAccess(loginString); }
	}
}
