using System;
using System.Collections;
using System.Collections.Generic;

namespace Valraria.Data
{
	/// <summary>An object in a favorite list, stored under "&lt;list key&gt;/&lt;object key&gt;".</summary>
	[Serializable]
	public class FavoriteListMember : MxAbObject
	{
		public MxString FavoriteList = new MxString();
		public MxString Member = new MxString();

		internal static FavoriteListMember Of(string favoriteListKey, string key)
		{
			FavoriteListMember m = new FavoriteListMember();
			m.Key = favoriteListKey + "/" + key;
			m.FavoriteList.Value = favoriteListKey;
			m.Member.Value = key;
			return m;
		}
	}

	/// <summary>A user's recent entries: a list of keys, the latest first, kept as a user setting.</summary>
	internal static class RecentEntries
	{
		private const int Max = 10;

		internal static List<string> Keys(MxAccess access, string setting = "RecentEntries")
		{
			List<string> keys = new List<string>();
			foreach (string k in access.SettingString(access.LoggedInUserKey, setting).Split(','))
				if (k.Length > 0) keys.Add(k);
			return keys;
		}

		internal static void Add(MxAccess access, string key, string setting = "RecentEntries")
		{
			List<string> keys = Keys(access, setting);
			keys.Remove(key);
			keys.Insert(0, key);
			if (keys.Count > Max) keys.RemoveRange(Max, keys.Count - Max);
			access.SaveSettingString(access.LoggedInUserKey, setting, string.Join(",", keys.ToArray()));
		}
	}

	public partial class MxAccess
	{
		internal string LoggedInUserKey { get { return UserKey; } }

		internal void DeleteSetting(string taskCode, string keyCode)
		{
			ConfigSetting s = Setting(taskCode, keyCode, false);
			if (s != null) Store.Delete(typeof(ConfigSetting), s.Key);
		}

		/// <summary>The search history of a kind (AB, Case, Opp): catalog keys, the latest first.</summary>
		internal List<string> SearchHistory(string kind)
		{
			List<string> keys = new List<string>();
			foreach (string k in SettingString(UserKey, kind + "LastSearchHistory").Split(','))
				if (k.Length > 0) keys.Add(k);
			return keys;
		}

		internal void SaveSearchHistory(string kind, List<string> keys)
		{
			if (keys.Count > 10) keys.RemoveRange(10, keys.Count - 10);
			SaveSettingString(UserKey, kind + "LastSearchHistory", string.Join(",", keys.ToArray()));
		}
	}

	// The user's startup view of the address book: an option (EMPTY, LISTFROMLASTMESESSION,
	// LASTSEARCHCATALOG, FAVORITELIST, SEARCHCATALOG) and the search string it comes to, kept as
	// user settings; and the saved search and favorite list that the address book opens with.
	public partial class AbEntryAccess
	{
		/// <summary>The search string of a view that shows no entry.</summary>
		private static readonly string EmptyView = MxSearchString.MakeEQ("ContactNumber", "-444");

		public bool DefaultStartupViewExists() { return Setting(UserKey, "DefaultStartupViewOption", false) != null; }

		/// <summary>The startup view option; EMPTY when the user has none.</summary>
		public string ReadDefaultStartupViewOption()
		{
			string option = SettingString(UserKey, "DefaultStartupViewOption");
			return option.Length == 0 ? "EMPTY" : option;
		}

		public void SetDefaultStartupViewOption(string option) { SaveSettingString(UserKey, "DefaultStartupViewOption", option); }

		/// <summary>The search string of the startup view.</summary>
		public string ReadDefaultStartupView() { return SettingString(UserKey, "DefaultStartupView"); }

		private void SetView(string search, string catalogKey, string favoriteListKey)
		{
			SaveSettingString(UserKey, "DefaultStartupView", search);
			SaveSettingString(UserKey, "DefaultStartupViewSearchCatalog", catalogKey);
			SaveSettingString(UserKey, "DefaultStartupViewFavoriteList", favoriteListKey);
		}

		public void SetDefaultStartupViewEmptyList() { SetView(EmptyView, "", ""); }
		public void SetDefaultStartupViewListFromLastMESession() { SetView(GetListFromLastMESession(), "", ""); }

		public void SetDefaultStartupViewLastSearchCatalog()
		{
			string key = GetLastSearchCatalog();
			SetView(key.Length == 0 ? "" : new SearchCatalogAccess(LoginString).ReadSearchString(key), key, "");
		}

		public void SetDefaultStartupViewSearchCatalog(string searchCatalogKey)
		{
			SetView(new SearchCatalogAccess(LoginString).ReadSearchString(searchCatalogKey), searchCatalogKey, "");
		}

		public void SetDefaultStartupViewFavoriteList(string favoriteListKey)
		{
			ReadObject<FavoriteList>(favoriteListKey);
			SetView(MxSearchString.MakeFLIST(favoriteListKey), "", favoriteListKey);
		}

		public string ReadDefaultStartupViewSearchCatalogKey() { return SettingString(UserKey, "DefaultStartupViewSearchCatalog"); }

		/// <summary>The search string of the saved search that the startup view shows; empty when it shows none.</summary>
		public string ReadDefaultStartupViewSearchCatalog()
		{
			string key = ReadDefaultStartupViewSearchCatalogKey();
			return key.Length == 0 ? "" : new SearchCatalogAccess(LoginString).ReadSearchString(key);
		}

		public string ReadDefaultStartupViewFavoriteList() { return SettingString(UserKey, "DefaultStartupViewFavoriteList"); }

		public void ClearDefaultStartupView()
		{
			foreach (string name in new string[] { "DefaultStartupViewOption", "DefaultStartupView", "DefaultStartupViewSearchCatalog", "DefaultStartupViewFavoriteList" })
				DeleteSetting(UserKey, name);
		}

		/// <summary>The list (a LIST search string) of the entries the user was looking at in the last session.</summary>
		public string GetListFromLastMESession() { return SettingString(UserKey, "ListFromLastSession"); }

		/// <summary>The key of the user's last address-book search; empty when none.</summary>
		public string GetLastSearchCatalog()
		{
			List<string> keys = SearchHistory("AB");
			return keys.Count == 0 ? "" : keys[0];
		}

		public string ReadDefaultStartupSearchCatalog() { return SettingString(UserKey, "DefaultStartupSearchCatalog"); }
		public void SetDefaultStartupSearchCatalog(string searchCatalogKey) { ReadObject<SearchCatalog>(searchCatalogKey); SaveSettingString(UserKey, "DefaultStartupSearchCatalog", searchCatalogKey); }
		public void ClearDefaultStartupSearchCatalog() { DeleteSetting(UserKey, "DefaultStartupSearchCatalog"); }
		public string ReadDefaultStartupFavoriteList() { return SettingString(UserKey, "DefaultStartupFavoriteList"); }
		public void SetDefaultStartupFavoriteList(string favoriteListKey) { ReadObject<FavoriteList>(favoriteListKey); SaveSettingString(UserKey, "DefaultStartupFavoriteList", favoriteListKey); }
		public void ClearDefaultStartupFavoriteList() { DeleteSetting(UserKey, "DefaultStartupFavoriteList"); }
	}
}
