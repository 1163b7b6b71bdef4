using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Valraria.Data
{
	public partial class FavoriteList
	{
		/// <summary>A new list for members of the kind that keyToSpecifyType's object is; the list keeps no kind of its own.</summary>
		public FavoriteList(string keyToSpecifyType) : this() { }
	}

	public partial class SearchCatalog
	{
		/// <summary>A new saved search for objects of the kind that keyToSpecifyType's object is; the search string names the fields.</summary>
		public SearchCatalog(string keyToSpecifyType) : this() { }
	}

	public partial class SearchCatalogAccess
	{
		/// <summary>Sets the search string of the saved search that the catalog object names by its key.</summary>
		public void SetSearchString(SearchCatalog catalog, string searchString) { SetSearchString(catalog.Key, searchString); }
	}

	public partial class AbEntryAccess
	{
		/// <summary>The action plans of the source entry become the target's.</summary>
		public void UpdateActionPlan(string sourceKey, string targetKey) { Relink<ActionPlan>(sourceKey, targetKey, "ParentKey"); }

		/// <summary>Copies the documents of the source entry to the target; with deleteSource they move.</summary>
		public void CopyDocuments(string sourceKey, string targetKey, bool deleteSource) { CopyOwned<Document>(sourceKey, targetKey, deleteSource, "ParentKey"); }
	}

	public partial class DocumentAccess
	{
		public string ReadTemplateDocumentKeyFromIds(long dataMachineId, long sequenceNumber) { return KeyFromIds(dataMachineId, sequenceNumber, "TemplateDocument"); }
	}

	public partial class TaskAccess
	{
		/// <summary>The number of tasks of the entry (or of the contact).</summary>
		public int ReadTaskCount(string parentKey)
		{
			int count = 0;
			foreach (Task t in Store.ReadAll<Task>()) if (t.ParentKey.Value == parentKey || t.ParentContactKey.Value == parentKey) count++;
			return count;
		}
	}

	/// <summary>Members the web service calls on UdfAccess; DetailFieldAccess has them as its subclass.</summary>
	public partial class UdfAccess
	{
		/// <summary>The value of the field with the number (its type id) for the record; a list's items are joined by the separator.</summary>
		public string GetFieldValue(int fieldId, string parentKey, string separator)
		{
			string key = UdfKeyOf(Store, fieldId);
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

	public partial class MxAccess
	{
		/// <summary>
		/// The amount in the corporate currency: an amount in the corporate currency (or with no currency)
		/// stays as it is; else it is multiplied by the currency's current rate (corporate units for one
		/// unit of the currency), the rate the address book holds whatever the effective date.
		/// </summary>
		public double CalculateCorporateCurrencyEquivalent(string currencyKey, double amount, string effectiveDateTime)
		{
			if (string.IsNullOrEmpty(currencyKey) || currencyKey == ReadCorporateCurrencyKey()) return amount;
			Currency currency = ReadObject<Currency>(currencyKey);
			if (currency.CurrentRate.Value <= 0) throw new MxValidationException("The currency " + currency.Name.Value + " has no exchange rate.");
			return amount * currency.CurrentRate.Value;
		}
	}
}
