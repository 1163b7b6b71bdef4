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
			if (keys == null || keys.Count == 0) return new Hashtable();
			return Totals(columnSetupKey, ReadAbEntryView(columnSetupKey, MxSearchString.MakeLIST(keys), 0, cultureName), cultureName);
		}

		/// <summary>The totals of the setup's columns in the view, by column key: the columns whose every value is a number.</summary>
		private Hashtable Totals(string columnSetupKey, DataTable view, string cultureName)
		{
			return RunningTotals(ReadColumnList(columnSetupKey, true), view, cultureName);
		}

		/// <summary>The totals of the view's columns, by column key: the columns whose every value is a number.</summary>
		private static Hashtable RunningTotals(ColumnList columns, DataTable view, string cultureName)
		{
			Hashtable totals = new Hashtable();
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

	public partial class OptionListUser : IComparable
	{
		/// <summary>The users (User) as the lists of users show them.</summary>
		public static ArrayList From(ArrayList users)
		{
			ArrayList list = new ArrayList();
			foreach (object item in users)
			{
				// A list that the user lists read already (OptionAccess.GetSortedUserList) is taken as it is.
				if (item is OptionListUser) { list.Add(item); continue; }
				User u = (User)item;
				OptionListUser o = new OptionListUser();
				o.sDisplayName = OptionAccess.UserDisplayName(u);
				o.sUserId = u.UserId.Value;
				o.sUserKey = u.Key;
				o.isSalesManager = u.Rights.SalesManager.Value;
				o.isSalesRepresentative = u.Rights.SalesRepresentative.Value;
				o.isCustomerServiceManager = u.Rights.CustomerServiceManager.Value;
				o.isCustomerServiceRepresentative = u.Rights.CustomerServiceRepresentative.Value;
				o.bAllowValrariaOrPortalLogin = u.Rights.AllowValrariaLogin.Value || u.Rights.AllowPortalLogin.Value;
				o.sDepartment = u.Details.Department.Value;
				o.sDivision = u.Details.Division.Value;
				o.sPhone1 = u.Details.Phone1.Value;
				o.sEmailAddress = u.Details.EmailAddress.Value;
				list.Add(o);
			}
			return list;
		}

		/// <summary>Users sort by the name shown.</summary>
		public int CompareTo(object other)
		{
			OptionListUser o = other as OptionListUser;
			return string.Compare(sDisplayName, o == null ? null : o.sDisplayName, StringComparison.CurrentCultureIgnoreCase);
		}
	}

	[Serializable]
	public class GroupMemberList : MxList<GroupMember>
	{
		/// <summary>The member with its user and group named by their keys.</summary>
		internal static GroupMember Named(GroupMember m)
		{
			m.User = m.UserKey.Value;
			m.Group = m.GroupKey.Value;
			return m;
		}
	}

	public partial class GroupAccess
	{
		public GroupList ReadList() { return ReadList(""); }

		/// <summary>Whether the user belongs to the group.</summary>
		public bool IsMemberOf(string groupKey, string userKey)
		{
			foreach (GroupMember m in Store.ReadAll<GroupMember>())
				if (m.GroupKey.Value == groupKey && m.UserKey.Value == userKey) return true;
			return false;
		}
	}

	public class TeamList : MxList<Team> { }
	public class TeamMemberList : MxList<TeamMember> { }

	public partial class TeamMember
	{
		public MxString UserKey = new MxString();
		public MxString TeamKey = new MxString();
	}

	public partial class TeamAccess
	{
		public TeamList ReadList()
		{
			TeamList list = new TeamList();
			foreach (Team t in Store.ReadAll<Team>()) list.Add(t);
			return list;
		}

		public TeamMemberList GetTeamMemberList(string teamKey)
		{
			TeamMemberList list = new TeamMemberList();
			foreach (TeamMember m in Store.ReadAll<TeamMember>())
				if (m.TeamKey.Value == teamKey)
				{
					m.User = m.UserKey.Value;
					m.Team = m.TeamKey.Value;
					list.Add(m);
				}
			return list;
		}
	}

	public partial class AddressBookMaster
	{
		/// <summary>Whether the address book synchronises with Outlook (its MaxSyncEnabled setting).</summary>
	}

	public partial class EntityRights
	{
		public EntityRights() { }

		/// <summary>The rights of the members (key: "2" full access, "1" read access, "0" none).</summary>
		public EntityRights(System.Collections.Specialized.NameValueCollection memberRights)
		{
			FullAccessMembers = new System.Collections.Specialized.StringCollection();
			ReadAccessMembers = new System.Collections.Specialized.StringCollection();
			foreach (string key in memberRights.AllKeys)
			{
				if (memberRights[key] == "2") FullAccessMembers.Add(key);
				else if (memberRights[key] == "1") ReadAccessMembers.Add(key);
			}
		}

		/// <summary>The keys of the members with full access, separated by '|'.</summary>
		public string GetFullAccessMemberListStr() { return Join(FullAccessMembers); }

		public string GetReadAccessMemberListStr() { return Join(ReadAccessMembers); }

		private static string Join(System.Collections.Specialized.StringCollection keys)
		{
			if (keys == null) return "";
			string[] list = new string[keys.Count];
			keys.CopyTo(list, 0);
			return string.Join("|", list);
		}
	}
}
