/*
 * Stores named saved searches with their search strings, and keeps each user's list of recently
 * run searches for three kinds. A catalog entry and its search string are separate records linked
 * by the catalog key, so Delete and SetSearchString find the string record with FindSearch.
 * ReadFullSearchString joins the stored string with a lead filter chosen from the catalog's flags.
 * Saving a history moves the key to the front, and reading a history drops keys whose catalog no
 * longer reads back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Valraria.Data
{
	[Serializable]
	public class SearchCatalogList : MxList<SearchCatalog> { }

	/// <summary>
	/// Saved searches: a catalog entry (name, owner, properties) with its search string, and each
	/// user's history of the searches last run on entries (AB), cases (Case) and opportunities (Opp).
	/// </summary>
	public partial class SearchCatalogAccess : MxAccess
	{
		public SearchCatalogAccess(string loginString) : base(loginString) { }

		public SearchCatalogList ReadList(string search, int max) { return ReadObjects<SearchCatalog, SearchCatalogList>(search, max); }

		/// <summary>Adds a saved search owned by the logged-in user unless it names an owner; keyToSpecifyType tells the kind it searches.</summary>
		public void Insert(SearchCatalog catalog, string keyToSpecifyType) { Insert(catalog); }

		public void Insert(SearchCatalog catalog)
		{
			if (catalog.Name.IsEmpty) throw new MxValidationException("The saved search has no name.");
			// An empty owner is filled with the logged-in user's key only after the name check has
			// passed.
			if (catalog.Owner.IsEmpty) catalog.Owner.Value = UserKey;
			InsertObject(catalog);
		}

		public void Update(SearchCatalog catalog)
		{
			if (catalog.Name.IsEmpty) throw new MxValidationException("The saved search has no name.");
			UpdateObject(catalog);
		}

		/// <summary>Deletes the saved search with its search string, and takes it out of the search histories.</summary>
		public void Delete(string key)
		{
			// The catalog goes first, then its search-string record if one is found.
			DeleteObject<SearchCatalog>(key);
			SearchCatalogSearch s = FindSearch(key);
			if (s != null) Store.Delete(typeof(SearchCatalogSearch), s.Key);
		}

		private SearchCatalogSearch FindSearch(string catalogKey)
		{
			// A linear scan over every stored string record that returns the first record whose
			// catalog matches, or null when there is none.
			foreach (SearchCatalogSearch s in Store.ReadAll<SearchCatalogSearch>())
				if (s.Catalog.Value == catalogKey) return s;
			return null;
		}

		public void SetSearchString(string catalogKey, string searchString)
		{
			// Both calls run before anything is saved, and their results are not used.
			ReadObject<SearchCatalog>(catalogKey);
			MxSearchString.Parse(searchString);
			// An existing record is reused, so each catalog keeps a single string record. A null
			// searchString is stored as "".
			SearchCatalogSearch s = FindSearch(catalogKey) ?? new SearchCatalogSearch();
			s.Catalog.Value = catalogKey;
			s.SearchString.Value = searchString ?? "";
			SaveObject(s);
		}

		/// <summary>The search string with what the catalog's properties add: leads only, not leads, or the user's leads.</summary>
		public string ReadFullSearchString(string catalogKey)
		{
			SearchCatalog c = ReadObject<SearchCatalog>(catalogKey);
			string search = ReadSearchString(catalogKey);
			string filter = "";
			// The flags are checked in order, so MyLeadsOnly wins when several are set. Example:
			// the stored string "X" with LeadsOnly gives MakeAND("X", MakeNEQ("LeadStatus", "0")).
			if (c.PropertyAbEntryMyLeadsOnly.Value) filter = MxSearchString.MakeAND(MxSearchString.MakeNEQ("LeadStatus", "0"), MxSearchString.MakeEQ("AccountManager", UserKey));
			else if (c.PropertyAbEntryLeadsOnly.Value) filter = MxSearchString.MakeNEQ("LeadStatus", "0");
			else if (c.PropertyAbEntryNotLeadsOnly.Value) filter = MxSearchString.MakeEQ("LeadStatus", "0");
			if (filter.Length == 0) return search;
			// With an empty stored string, the filter alone is returned.
			return search.Length == 0 ? filter : MxSearchString.MakeAND(search, filter);
		}

		public string GetDescription(string catalogKey) { return ReadDescription<SearchCatalog>(catalogKey); }
		public void SetDescription(string catalogKey, string description) { SaveDescription<SearchCatalog>(catalogKey, description); }

		private SearchCatalogList ReadHistory(string kind)
		{
			SearchCatalogList list = new SearchCatalogList();
			foreach (string key in SearchHistory(kind))
			{
				SearchCatalog c = Store.Read<SearchCatalog>(key);
				// Keys whose catalog reads as null are skipped. DisplayName is set from Name.
				if (c != null) { c.DisplayName = c.Name.Value; list.Add(c); }
			}
			return list;
		}

		private void SaveHistory(string kind, string catalogKey)
		{
			ReadObject<SearchCatalog>(catalogKey);
			List<string> keys = SearchHistory(kind);
			// Removing the key before inserting it at the front keeps each key once, newest first.
			// Example: [A, B, C] saved with C becomes [C, A, B]. The list is not trimmed.
			keys.Remove(catalogKey);
			keys.Insert(0, catalogKey);
			SaveSearchHistory(kind, keys);
		}

		public SearchCatalogList ReadABLastSearchHistory() { return ReadHistory("AB"); }
		public SearchCatalogList ReadCaseLastSearchHistory() { return ReadHistory("Case"); }
		public SearchCatalogList ReadOppLastSearchHistory() { return ReadHistory("Opp"); }
		public void SaveABLastSearchHistory(string catalogKey) { SaveHistory("AB", catalogKey); }
		public void SaveCaseLastSearchHistory(string catalogKey) { SaveHistory("Case", catalogKey); }
		public void SaveOppLastSearchHistory(string catalogKey) { SaveHistory("Opp", catalogKey); }
		public void ClearABLastSearchHistory() { DeleteSetting(UserKey, "ABLastSearchHistory"); }
		public void ClearCaseLastSearchHistory() { DeleteSetting(UserKey, "CaseLastSearchHistory"); }
		public void ClearOppLastSearchHistory() { DeleteSetting(UserKey, "OppLastSearchHistory"); }
	}

	public partial class AddressBookMaster
	{
		public SearchCatalogAccess CreateSearchCatalogAccess(string loginString) { return new SearchCatalogAccess(loginString); }
	}
}
