using System;
using System.Collections;
using System.Data;
using System.Globalization;

namespace Valraria.Data
{
	/// <summary>The entry an operation looked for is gone.</summary>
	[Serializable] public class MxFindObjectException : MxException { public MxFindObjectException(string m) : base(m) { } }

	public partial class ColumnList
	{
		/// <summary>The columns in order.</summary>
		public ICollection Values { get { return InnerList; } }
	}

	public partial class ColumnSetupList
	{
		/// <summary>The column setup of the key (null if none).</summary>
		public ColumnSetup this[string key]
		{
			get
			{
				foreach (ColumnSetup s in InnerList) if (s.Key == key) return s;
				return null;
			}
		}
	}

	public partial class AbEntryAccess
	{
		/// <summary>The user's recent entries, the latest first (entries since deleted left out).</summary>
		public AbEntryList ReadRecentEntryList()
		{
			AbEntryList list = new AbEntryList();
			foreach (string key in RecentEntries.Keys(this))
			{
				AbEntry entry = Find(Store, key);
				if (entry != null) list.Add(entry);
			}
			return list;
		}

		public ArrayList ReadKeyList(string search) { return ReadKeyList(search, 0); }
	}

	public partial class ColumnSetupAccess
	{
		/// <summary>The totals of the setup's columns over the entries of the keys, by column key: the columns whose every value is a number.</summary>
		public Hashtable GetAbEntryRunningTotals(string columnSetupKey, ArrayList keys, string cultureName)
		{
			Hashtable totals = new Hashtable();
			if (keys == null || keys.Count == 0) return totals;
			ColumnList columns = ReadColumnList(columnSetupKey);
			DataTable view = ReadAbEntryView(columnSetupKey, MxSearchString.MakeLIST(keys), 0, cultureName);
			CultureInfo culture = string.IsNullOrEmpty(cultureName) ? CultureInfo.CurrentCulture : new CultureInfo(cultureName);
			for (int i = 0; i < columns.Count; i++)
			{
				decimal total = 0;
				bool numeric = view.Rows.Count > 0;
				foreach (DataRow row in view.Rows)
				{
					decimal value;
					string text = Convert.ToString(row[2 + 2 * i]);
					if (text.Length == 0) continue;
					if (!decimal.TryParse(text, NumberStyles.Number | NumberStyles.AllowCurrencySymbol, culture, out value)) { numeric = false; break; }
					total += value;
				}
				if (numeric) totals[columns[i].Key] = total;
			}
			return totals;
		}
	}

	public partial class UserAccess
	{
		/// <summary>Whether the user may log in to neither the program nor the portals (a missing user counts as disabled).</summary>
		public bool IsDisabledUser(string userKey)
		{
			User u = Store.Read<User>(userKey ?? "");
			return u == null || !(u.Rights.AllowValrariaLogin.Value || u.Rights.AllowPortalLogin.Value);
		}

		/// <summary>Whether the user synchronises with Outlook.</summary>
		public bool IsMaxSyncUser(string userKey)
		{
			User u = Store.Read<User>(userKey ?? "");
			return u != null && u.Rights.AllowSyncContactsWithOutlook.Value;
		}

		/// <summary>The id of the hot list's column setup that the user chose (0: none).</summary>
		public MxInteger LoadHotlistColumnSetup()
		{
			MxInteger id = new MxInteger();
			int value;
			id.Value = int.TryParse(SettingString(UserKey, "HotlistColumnSetup"), out value) ? value : 0;
			return id;
		}

		public void SaveHotlistColumnSetup(MxInteger columnSetupId)
		{
			SaveSettingString(UserKey, "HotlistColumnSetup", columnSetupId.Value.ToString(CultureInfo.InvariantCulture));
		}
	}

	public partial class ResourceAccess
	{
		/// <summary>The name shown for the user of the id.</summary>
		public string GetUserDisplayNameById(string userId) { return GetUserDisplayName(User.GetUserKeyFromId(userId)); }
	}
}
