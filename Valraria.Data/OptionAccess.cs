using System;
using System.Collections;

namespace Valraria.Data
{
	[Serializable]
	public partial class OptionList : MxList<Option> { }

	public partial class OptionAccess : MxAccess
	{
		public OptionAccess(string loginString) : base(loginString) { }

		/// <summary>The options of the field: the users (and groups) for a user field, else its option list.</summary>
		public OptionList ReadList(MxField field, bool newRecord) { return ReadSearchList(field); }

		/// <summary>The options of the list with the id; a list that holds no options is one of users and groups (an owner list).</summary>
		public OptionList ReadList(int optionListId, string fieldName, string fieldValue, int variable, bool newRecord)
		{
			MxField field = new MxField();
			field.OptionListId = optionListId;
			OptionList list = ReadList(field);
			return list.Count > 0 ? list : UserOptions(true);
		}

		public OptionList ReadAllUsersAndGroups(MxField field, bool newRecord) { return UserOptions(true); }

		private bool Restricted { get { return SettingString("", "UserAndGroupUniverseRestricted") == "1"; } }

		public bool IsUserAndGroupUniverseRestricted() { return Restricted; }

		public void SetUserAndGroupUniverseRestricted(bool restrict) { SaveSettingString("", "UserAndGroupUniverseRestricted", restrict ? "1" : "0"); }

		/// <summary>The sorted users (as OptionListUser); when the user and group universe is restricted, only the logged-in user and those sharing a group with the user.</summary>
		public ArrayList GetSortedUsersFiltered()
		{
			if (!Restricted) return OptionListUser.From(SortedUsers());
			ArrayList mine = new ArrayList();
			foreach (GroupMember m in Store.ReadAll<GroupMember>()) if (m.UserKey.Value == UserKey) mine.Add(m.GroupKey.Value);
			ArrayList near = new ArrayList();
			near.Add(UserKey);
			foreach (GroupMember m in Store.ReadAll<GroupMember>()) if (mine.Contains(m.GroupKey.Value)) near.Add(m.UserKey.Value);
			ArrayList list = new ArrayList();
			foreach (User u in SortedUsers()) if (near.Contains(u.Key)) list.Add(u);
			return OptionListUser.From(list);
		}

		/// <summary>The users whom the logged-in user's own setting lets see (or modify) the user's hotlist or calendar; administrators always may.</summary>
		private OptionList UsersAllowedByMe(bool hotlist, bool modify)
		{
			User me = LoggedInUser();
			string grant = hotlist ? (modify ? me.Calendar.HotlistUserModify.Value : me.Calendar.HotlistUserBusy.Value)
				: (modify ? me.Calendar.UserModify.Value : me.Calendar.UserBusy.Value);
			OptionList list = new OptionList();
			foreach (User u in SortedUsers())
				if (u.Key != me.Key && Allowed(u, grant)) list.Add(new Option(0, UserDisplayName(u), u.Key));
			return list;
		}

		public OptionList GetUsersWhoCanSeeOrModifyHotlistOfLoggedInUser(bool modify) { return UsersAllowedByMe(true, modify); }
		public OptionList GetUsersWhoCanSeeOrModifyCalendarOfLoggedInUser(bool modify) { return UsersAllowedByMe(false, modify); }

		public ArrayList GetArrayListOfUsersLoggedInUserCanSeeOrModifyCalendarOf(bool modify)
		{
			ArrayList keys = new ArrayList();
			foreach (Option o in UsersWhose(false, modify)) keys.Add(o.FieldValue);
			return keys;
		}

		/// <summary>The departments and divisions that the address book's entries name, each once, sorted.</summary>
		public void ReadDepartmentsAndDivisions(ref ArrayList departments, ref ArrayList divisions)
		{
			departments = new ArrayList();
			divisions = new ArrayList();
			foreach (AbEntry e in AbEntryAccess.AllEntries(Store))
			{
				if (!e.Department.IsEmpty && !departments.Contains(e.Department.Value)) departments.Add(e.Department.Value);
				if (!e.Division.IsEmpty && !divisions.Contains(e.Division.Value)) divisions.Add(e.Division.Value);
			}
			departments.Sort();
			divisions.Sort();
		}

		/// <summary>Every key-field list as an option.</summary>
		public OptionList ReadAllKeyFieldListLists()
		{
			OptionList list = new OptionList();
			foreach (KeyFieldList k in Store.ReadAll<KeyFieldList>()) list.Add(OptionLists.Of(k.Name.Value, k.Key));
			return list;
		}

		/// <summary>The key-field lists for the same kind of record as the one with the key.</summary>
		public OptionList ReadRelatedKeyFieldListList(string keyFieldListKey)
		{
			KeyFieldList of = ReadObject<KeyFieldList>(keyFieldListKey);
			OptionList list = new OptionList();
			foreach (KeyFieldList k in Store.ReadAll<KeyFieldList>())
				if (string.Equals(k.ObjectType.Value, of.ObjectType.Value, StringComparison.OrdinalIgnoreCase)) list.Add(OptionLists.Of(k.Name.Value, k.Key));
			return list;
		}

		public int UdfSetupTableItemKeyToInt(string key) { return KeyToInt(key); }
	}

	public partial class AddressBookMaster
	{
		public OptionAccess CreateOptionAccess(string loginString) { return new OptionAccess(loginString); }
	}
}
