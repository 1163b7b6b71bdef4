using System;
using System.Collections;

namespace Valraria.Data
{
	/// <summary>A list of key fields (the fields that identify records) of one kind of record.</summary>
	[Serializable]
	public class KeyFieldList : MxAbObject
	{
		public MxString Name = new MxString();
		/// <summary>The record type the list is for: AbEntry, Company, Individual, Contact, CSCase, Opportunity.</summary>
		public MxString ObjectType = new MxString();
	}

	/// <summary>A strategy of the opportunity library: its roles and steps.</summary>
	[Serializable]
	public partial class OpportunityStrategy : MxAbObject
	{
		public MxString Name = new MxString();
		public MxBoolean Inactive = new MxBoolean();
	}

	internal static class OptionLists
	{
		internal static Option Of(string display, string key) { return new Option(0, display, key); }

		/// <summary>The key-field lists of the record's type (or of AbEntry for address-book entries) as options.</summary>
		internal static OptionList KeyFieldLists(AbStore store, MxObject record)
		{
			OptionList list = new OptionList();
			foreach (KeyFieldList k in store.ReadAll<KeyFieldList>())
			{
				string t = k.ObjectType.Value;
				if (string.Equals(t, record.GetType().Name, StringComparison.OrdinalIgnoreCase)
					|| (record is AbEntry && string.Equals(t, "AbEntry", StringComparison.OrdinalIgnoreCase)))
					list.Add(Of(k.Name.Value, k.Key));
			}
			return list;
		}
	}

	public partial class AbEntryAccess
	{
		public OptionList ReadKeyFieldListList(AbEntry entry) { return OptionLists.KeyFieldLists(Store, entry); }

		/// <summary>Keeps the keys of the list the user was looking at, as the list of the last session for the next login.</summary>
		public void SaveDefaultStartupViewListFromThisSession(ArrayList keys) { SaveSettingString(UserKey, "ListFromLastSession", MxSearchString.MakeLIST(keys)); }
	}

	public partial class CSCaseAccess
	{
		/// <summary>The key-field lists of cases, by name in the culture that SetObjectCulture set.</summary>
		public OptionList ReadKeyFieldListList(CSCase record)
		{
			OptionList list = OptionLists.KeyFieldLists(Store, record);
			list.Sort(new ByDisplay(CultureOf().CompareInfo));
			return list;
		}

		private class ByDisplay : IComparer
		{
			private readonly System.Globalization.CompareInfo compare;
			public ByDisplay(System.Globalization.CompareInfo compare) { this.compare = compare; }
			public int Compare(object x, object y) { return compare.Compare(((Option)x).DisplayValue, ((Option)y).DisplayValue, System.Globalization.CompareOptions.IgnoreCase); }
		}

		/// <summary>The statuses a case can be resolved with (a case in one of them is resolved).</summary>
		public OptionList ReadStatusOptionListForResolve() { return ReadStatusOptionsFor(2); }

		private OptionList UsersWith(Func<User, bool> right)
		{
			OptionList list = new OptionList();
			foreach (User u in Store.ReadAll<User>())
				if (right(u)) list.Add(OptionLists.Of(OptionAccess.UserDisplayName(u), u.Key));
			return list;
		}

		public OptionList ReadCSRepresentativesList() { return UsersWith(delegate (User u) { return u.Rights.CustomerServiceRepresentative.Value; }); }
		public OptionList ReadCSManagersList() { return UsersWith(delegate (User u) { return u.Rights.CustomerServiceManager.Value; }); }
	}

	public partial class OpportunityAccess
	{
		public OptionList ReadKeyFieldListList(Opportunity record) { return OptionLists.KeyFieldLists(Store, record); }

		/// <summary>The sales teams as options.</summary>
		public OptionList ReadSalesTeamList()
		{
			OptionList list = new OptionList();
			foreach (Team t in Store.ReadAll<Team>()) if (t.Type == 0) list.Add(OptionLists.Of(t.Name.Value, t.Key));
			return list;
		}

		/// <summary>The active strategies of the library as options, by name: those with steps, those without steps, or both.</summary>
		public OptionList ReadLibraryOpportunityStrategyList(bool withSteps, bool withoutSteps)
		{
			ArrayList withStep = new ArrayList();
			foreach (OpportunityStep step in Store.ReadAll<OpportunityStep>()) withStep.Add(step.StrategyKey);
			ArrayList strategies = new ArrayList();
			foreach (OpportunityStrategy s in Store.ReadAll<OpportunityStrategy>())
				if (!s.Inactive.Value && s.OpportunityKey.IsEmpty && (withStep.Contains(s.Key) ? withSteps : withoutSteps)) strategies.Add(s);
			strategies.Sort(new ByName());
			OptionList list = new OptionList();
			foreach (OpportunityStrategy s in strategies) list.Add(OptionLists.Of(s.Name.Value, s.Key));
			return list;
		}

		private class ByName : IComparer
		{
			public int Compare(object x, object y) { return string.Compare(((OpportunityStrategy)x).Name.Value, ((OpportunityStrategy)y).Name.Value, StringComparison.CurrentCultureIgnoreCase); }
		}
	}

	public partial class CampaignAccess
	{
		/// <summary>The subscribers of an automated campaign: the test subscribers or the real ones.</summary>
		public AutoCampaignSubscriberList ReadAutoCampaignSubscriberList(string campaignKey, bool testSubscribers)
		{
			AutoCampaignSubscriberList list = new AutoCampaignSubscriberList();
			foreach (AutoCampaignSubscriber s in Store.ReadAll<AutoCampaignSubscriber>())
				if (s.Campaign == campaignKey && IsTest(s.Status) == testSubscribers) list.Add(s);
			return list;
		}

		private static bool IsTest(ActivitySubscriberStatus status) { return status.ToString().StartsWith("Test"); }

		public void RemoveAutoCampaignSubscriber(string subscriberKey) { DeleteObject<AutoCampaignSubscriber>(subscriberKey); }
	}

	public partial class ColumnSetupAccess
	{
		public ColumnSetupList ReadCSCaseColumnSetupList() { EnsureDefaultCSCaseSetup(); return ReadList(MxSearchString.MakeEQ("ColumnSetupType", "CSCase")); }
		public ColumnSetupList ReadCampaignColumnSetupList() { EnsureDefaultCampaignSetup(); return ReadList(MxSearchString.MakeEQ("ColumnSetupType", "Campaign")); }

		/// <summary>Every user's and group's key with its display name.</summary>
		public Hashtable GetUsersAndGroupsHash()
		{
			Hashtable hash = new Hashtable();
			foreach (User u in Store.ReadAll<User>()) hash[u.Key] = OptionAccess.UserDisplayName(u);
			foreach (Group g in Store.ReadAll<Group>()) hash[g.Key] = g.Name.Value;
			return hash;
		}

		/// <summary>The users of the address book sorted by name.</summary>
		public ArrayList GetSortedUserList()
		{
			OptionAccess options = new OptionAccess(LoginString);
			options.SetSortedUserList(sortedUsers);
			return sortedUsers = options.GetSortedUserList();
		}

		/// <summary>Gives the access a sorted user list read before (null to read it again).</summary>
		public void SetSortedUserList(object users) { sortedUsers = users as ArrayList; }
		private ArrayList sortedUsers;
	}

	public partial class SearchCatalogAccess
	{
		/// <summary>The search string that a catalog entry stores (a ConfigSetting "SearchCatalog" of its key).</summary>
		public string ReadSearchString(SearchCatalog catalog) { return ReadSearchString(catalog.Key); }

		public string ReadSearchString(string catalogKey)
		{
			if (Store.Read<SearchCatalog>(catalogKey) == null) throw new MxRecordNotFoundException("The record was not found.");
			foreach (SearchCatalogSearch s in Store.ReadAll<SearchCatalogSearch>())
				if (s.Catalog.Value == catalogKey) return s.SearchString.Value;
			return "";
		}
	}

	/// <summary>The search string of a search catalog entry.</summary>
	[Serializable]
	public class SearchCatalogSearch : MxAbObject
	{
		public MxString Catalog = new MxString();
		public MxString SearchString = new MxString();
	}

	public partial class NoteAccess
	{
		/// <summary>Adds a note (with the current time and creator when unset; a note without a type is a manual one, type 0).</summary>
		public void Insert(Note note)
		{
			if (note.Type.IsNull) note.Type.Value = 0;
			if (note.DateTime.IsNull) note.DateTime.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			if (note.Creator.IsEmpty) note.Creator.Value = UserKey;
			InsertObject(note);
		}

		/// <summary>Notes are searched with LIKE over their text; the store has no full-text index.</summary>
		public bool IsFullTextSearchingSupported() { return false; }
	}

	public partial class DocumentAccess
	{
		/// <summary>Documents are searched by the text in their files (a WDOC term), so the pages offer the document search.</summary>
		public bool IsFullTextSearchingSupported() { return true; }
	}

	public partial class ArticleAccess
	{
		public bool IsFullTextSearchingSupported() { return false; }
	}
}
