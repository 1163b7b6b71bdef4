using System;
using System.Collections;
using System.Globalization;

namespace Valraria.Data
{
	public partial class OptionAccess
	{
		private ArrayList sortedUsers;

		/// <summary>The options of the field's option list, in the order they were added, then the items of the preference list it reads.</summary>
		public OptionList ReadList(MxField field)
		{
			if (field.OptionListId == Opportunity.StrategyOptionListId) return new OpportunityAccess(LoginString).ReadLibraryOpportunityStrategyList(true, true);
			if (field.OptionListId == Appointment.RecurringFrequencyOptionListId) return Appointment.RecurringFrequencyList();
			if (field.OptionListId == Opportunity.StatusOptionListId) return Opportunity.StatusList();
			if (field.OptionListId == Campaign.StatusOptionListId) return Campaign.StatusList();
			if (field.OptionListId == Opportunity.StageOptionListId)
			{
				OptionList stages = new OptionList();
				foreach (OpportunityStage stage in new OpportunityAccess(LoginString).ReadOpportunityStageList()) stages.Add(new Option(field.OptionListId, stage.Name.Value, stage.To.Text));
				return stages;
			}
			MxString s = field as MxString;
			if (s != null && (s.MustBeUserKey || s.MustBeUserOrGroupKey)) return UserOptions(s.MustBeUserOrGroupKey);
			OptionList list = new OptionList();
			// the lists that the Administrator's preferences keep (a kind's note or document categories), under their type id: the items by name
			string listKey = SystemFields.KeyOf(field.OptionListId);
			if (SystemFields.IsListOnly(listKey))
			{
				foreach (UdfSetupTableItem item in new UdfAccess(LoginString).TableItems(listKey)) list.Add(new Option(field.OptionListId, item.Name.Value, item.Name.Value));
				return list;
			}
			foreach (Option o in Store.ReadAll<Option>())
				if (o.OptionListId == field.OptionListId && !o.Inactive) list.Add(o);
			list.AddRange(ReadPreferenceList(field.OptionListId));
			return list;
		}

		/// <summary>The options that a search on the field offers: the option list, or the users for a user field.</summary>
		public OptionList ReadSearchList(MxField field)
		{
			MxString s = field as MxString;
			if (s != null && (s.MustBeUserKey || s.MustBeUserOrGroupKey))
			{
				return UserOptions(s.MustBeUserOrGroupKey);
			}
			return ReadList(field);
		}

		private OptionList UserOptions(bool withGroups)
		{
			OptionList list = new OptionList();
			foreach (User u in SortedUsers())
				list.Add(new Option(0, UserDisplayName(u), u.Key));
			if (withGroups)
				foreach (Group g in Store.ReadAll<Group>())
					list.Add(new Option(0, g.Name.Value, g.Key));
			return list;
		}

		internal static string UserDisplayName(User u)
		{
			if (!string.IsNullOrEmpty(u.DisplayName)) return u.DisplayName;
			string name = AbEntry.ConstructFullName(u.Details.FirstName.Value, "", u.Details.LastName.Value, true);
			return name.Length > 0 ? name : u.UserId.Value;
		}

		/// <summary>The users (User) of the address book sorted by name; kept once read.</summary>
		internal ArrayList SortedUsers()
		{
			if (sortedUsers == null)
			{
				sortedUsers = new ArrayList();
				foreach (User u in Store.ReadAll<User>()) sortedUsers.Add(u);
				sortedUsers.Sort(new UserNameComparer());
			}
			return sortedUsers;
		}

		/// <summary>The users of the address book sorted by name, as the lists of users show them (OptionListUser); kept once read (see SetSortedUserList).</summary>
		public ArrayList GetSortedUserList()
		{
			if (sortedOptionUsers == null) sortedOptionUsers = OptionListUser.From(SortedUsers());
			return sortedOptionUsers;
		}

		/// <summary>Gives the access a sorted user list read before by GetSortedUserList (null to read it again).</summary>
		public void SetSortedUserList(object users) { sortedOptionUsers = users as ArrayList; }
		private ArrayList sortedOptionUsers;

		private class UserNameComparer : IComparer
		{
			public int Compare(object x, object y) { return string.Compare(UserDisplayName((User)x), UserDisplayName((User)y), StringComparison.CurrentCultureIgnoreCase); }
		}

		/// <summary>The id of a user (its user id) or group (its Id) from its key.</summary>
		public static string UserOrGroupKeyToId(string key)
		{
			MxKey k = new MxKey(key);
			if (k.IsForObject("User")) return User.GetUserIdFromKey(key);
			return k.ObjectType.Length > 0 ? key.Substring(k.ObjectType.Length + 1) : (key ?? "");
		}

		/// <summary>The number of an object by its key: the number that the key ends in, or else its row in the store.</summary>
		private int KeyToInt(string key)
		{
			// no key (a list's "none" item, as the sales teams' single user) names no object
			if (string.IsNullOrEmpty(key)) return 0;
			int id = ColumnSetup.ConvertToId(key);
			if (id != 0) return id;
			object row = Store.Scalar("SELECT rowid FROM MxObjects WHERE Key = @p0", key ?? "");
			if (row == null) throw new MxRecordNotFoundException("The record was not found.");
			return Convert.ToInt32(row, CultureInfo.InvariantCulture);
		}

		public int KeyFieldListKeyToInt(string key) { return KeyToInt(key); }
		public int SalesTeamKeyToInt(string key) { return KeyToInt(key); }
		public int OpportunityStrategyKeyToInt(string key) { return KeyToInt(key); }

		private User LoggedInUser() { return Store.Read<User>(UserKey); }

		/// <summary>
		/// Whether the logged-in user may see (or modify) the hotlist or calendar of another: administrators
		/// may; others where the other's setting (a list of user keys, or "*" for everyone) names them.
		/// </summary>
		private bool Allowed(User me, string grant)
		{
			if (me.Rights.Administrator.Value) return true;
			if (string.IsNullOrEmpty(grant)) return false;
			if (grant.Trim() == "*") return true;
			foreach (string k in grant.Split(','))
				if (string.Equals(k.Trim(), me.Key, StringComparison.OrdinalIgnoreCase)) return true;
			return false;
		}

		private OptionList UsersWhose(bool hotlist, bool modify)
		{
			User me = LoggedInUser();
			OptionList list = new OptionList();
			foreach (User u in SortedUsers())
			{
				string grant = hotlist ? (modify ? u.Calendar.HotlistUserModify.Value : u.Calendar.HotlistUserBusy.Value)
					: (modify ? u.Calendar.UserModify.Value : u.Calendar.UserBusy.Value);
				if (u.Key == me.Key || Allowed(me, grant)) list.Add(new Option(0, UserDisplayName(u), u.Key));
			}
			return list;
		}

		public OptionList GetUsersLoggedInUserCanSeeOrModifyHotlistOf(bool modify) { return UsersWhose(true, modify); }
		public OptionList GetUsersLoggedInUserCanSeeOrModifyCalendarOf(bool modify) { return UsersWhose(false, modify); }

		/// <summary>The keys of the users whose hotlist the logged-in user can see (or modify).</summary>
		public ArrayList GetArrayListOfUsersLoggedInUserCanSeeOrModifyHotlistOf(bool modify)
		{
			ArrayList keys = new ArrayList();
			foreach (Option o in UsersWhose(true, modify)) keys.Add(o.FieldValue);
			return keys;
		}
	}
}
