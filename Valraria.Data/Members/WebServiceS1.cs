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

	public abstract partial class MxAccess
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
