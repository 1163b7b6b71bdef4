using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Valraria.Data
{
	[Serializable]
	public class FavoriteListList : MxList<FavoriteList> { }

	/// <summary>
	/// Favorite lists: named lists of entries, cases, opportunities or campaigns; each member is a
	/// FavoriteListMember. A search may name "MemberKey" to find the lists that hold (EQ) or do not
	/// hold (NEQ) an object.
	/// </summary>
	public partial class FavoriteListAccess : MxAccess
	{
		public FavoriteListAccess(string loginString) : base(loginString) { }

		public FavoriteListList ReadList() { return ReadList("", 0); }
		public FavoriteListList ReadList(string search) { return ReadList(search, 0); }

		public FavoriteListList ReadList(string search, int max)
		{
			// a new object's key (the pages' new AbEntry().Key, ...) asks for the lists of its kind: they keep no kind of their own, so all of them
			MxSearchString.Node n = MxSearchString.Parse(search);
			if (n != null && n.Op == "KEY" && !new MxKey(n.Args.Count > 0 ? n.Args[0] : "").IsForObject("FavoriteList")) search = null;
			string member = MemberKey(MxSearchString.Parse(search));
			FavoriteListList list = new FavoriteListList();
			foreach (FavoriteList f in Store.ReadAll<FavoriteList>())
			{
				if (max > 0 && list.Count >= max) break;
				Dictionary<string, string> values = AbStore.Values(f);
				if (member != null) values["MemberKey"] = InFavoriteList(f.Key, member) ? member : "";
				if (string.IsNullOrEmpty(search) || MxSearchString.Matches(search, f.Key, values, InFavoriteList))
				{
					f.DisplayName = f.Name.Value;
					ColumnSetup setup = Store.Read<ColumnSetup>(f.AssociatedColumnSetup.Value);
					f.AssociatedColumnSetupName = setup == null ? "" : setup.Name.Value;
					list.Add(f);
				}
			}
			return list;
		}

		/// <summary>The object key that a term on MemberKey names; null when the search has none.</summary>
		private static string MemberKey(MxSearchString.Node n)
		{
			if (n == null) return null;
			if (n.Args.Count > 1 && string.Equals(n.Args[0], "MemberKey", StringComparison.OrdinalIgnoreCase)) return n.Args[1];
			foreach (MxSearchString.Node c in n.Children) { string k = MemberKey(c); if (k != null) return k; }
			return null;
		}

		/// <summary>Adds a list owned by the logged-in user unless it names an owner; keyToSpecifyType tells the kind of its members.</summary>
		public void Insert(FavoriteList list, string keyToSpecifyType) { Insert(list); }

		public void Insert(FavoriteList list)
		{
			if (list.Name.IsEmpty) throw new MxValidationException("The favorite list has no name.");
			if (list.Owner.IsEmpty) list.Owner.Value = UserKey;
			list.Creator.Value = UserKey;
			list.CreationDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			InsertObject(list);
		}

		public void Update(FavoriteList list)
		{
			if (list.Name.IsEmpty) throw new MxValidationException("The favorite list has no name.");
			UpdateObject(list);
		}

		/// <summary>Deletes the list with its memberships.</summary>
		public void Delete(string key)
		{
			DeleteObject<FavoriteList>(key);
			RemoveAllEntriesFromFavoriteList(key, false);
		}

		public void AddEntriesToFavoriteList(string favoriteListKey, ArrayList keys)
		{
			ReadObject<FavoriteList>(favoriteListKey);
			foreach (object k in keys) SaveObject(FavoriteListMember.Of(favoriteListKey, Convert.ToString(k)));
		}

		public void RemoveEntriesFromFavoriteList(string favoriteListKey, ArrayList keys)
		{
			ReadObject<FavoriteList>(favoriteListKey);
			foreach (object k in keys) Store.Delete(typeof(FavoriteListMember), favoriteListKey + "/" + Convert.ToString(k));
		}

		public void RemoveAllEntriesFromFavoriteList(string favoriteListKey) { RemoveAllEntriesFromFavoriteList(favoriteListKey, true); }

		private void RemoveAllEntriesFromFavoriteList(string favoriteListKey, bool mustExist)
		{
			if (mustExist) ReadObject<FavoriteList>(favoriteListKey);
			foreach (FavoriteListMember m in Store.ReadAll<FavoriteListMember>())
				if (m.FavoriteList.Value == favoriteListKey) Store.Delete(typeof(FavoriteListMember), m.Key);
		}

		/// <summary>The number of members of the list that still exist and are of the kind (any kind when null).</summary>
		private int Count(string favoriteListKey, string objectType)
		{
			ReadObject<FavoriteList>(favoriteListKey);
			int n = 0;
			foreach (FavoriteListMember m in Store.ReadAll<FavoriteListMember>())
				if (m.FavoriteList.Value == favoriteListKey && Store.TypeOfKey(m.Member.Value) != null
					&& (objectType == null || new MxKey(m.Member.Value).IsOfKind(objectType))) n++;
			return n;
		}

		public int GetNumberOfVisibleEntries(string favoriteListKey) { return Count(favoriteListKey, null); }
		public int GetNumberOfVisibleAbEntries(string favoriteListKey) { return Count(favoriteListKey, "AbEntry"); }
		public int GetNumberOfVisibleCSCases(string favoriteListKey) { return Count(favoriteListKey, "CSCase"); }
		public int GetNumberOfVisibleCampaigns(string favoriteListKey) { return Count(favoriteListKey, "Campaign"); }
		public int GetNumberOfVisibleOpportunities(string favoriteListKey) { return Count(favoriteListKey, "Opportunity"); }

		public string GetDescription(string favoriteListKey) { return ReadDescription<FavoriteList>(favoriteListKey); }
		public void SetDescription(string favoriteListKey, string description) { SaveDescription<FavoriteList>(favoriteListKey, description); }

		/// <summary>The favourite lists that the user opened lately, the latest first.</summary>
		public FavoriteListList ReadRecentEntryList()
		{
			FavoriteListList list = new FavoriteListList();
			foreach (string key in RecentEntries.Keys(this, "RecentFavoriteLists"))
			{
				FavoriteList f = Store.Read<FavoriteList>(key);
				if (f != null) list.Add(f);
			}
			return list;
		}

		public void AddToRecentEntryList(string key) { RecentEntries.Add(this, key, "RecentFavoriteLists"); }
		public void ClearRecentEntryList() { DeleteSetting(UserKey, "RecentFavoriteLists"); }
	}

	public partial class AddressBookMaster
	{
		public FavoriteListAccess CreateFavoriteListAccess(string loginString) { return new FavoriteListAccess(loginString); }
	}
}
