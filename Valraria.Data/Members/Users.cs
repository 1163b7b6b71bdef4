using System;
using System.Collections;
using System.Globalization;

namespace Valraria.Data
{
	public partial class UserAccess
	{
		public UserList ReadList() { return ReadList(""); }

		/// <summary>All users, without reading their rights for each (the store reads them whole).</summary>
		public UserList ReadListLight() { return ReadList(""); }

		public UserList ReadListLight(string search) { return ReadList(search); }

		/// <summary>The user of the login string, which must be this access's login.</summary>
		public User GetLoggedInUser(string loginString)
		{
			if (loginString != LoginString) throw new MxNotLoggedInException("Not logged in.");
			return ReadLoggedInUser();
		}

		/// <summary>Allows or refuses the user's login to the customer portal; the user is named by key or by ID.</summary>
		public void UpdateAllowPortalLogin(string userId, bool allow)
		{
			User user = Store.Read<User>(userId) ?? AddressBookMaster.FindUser(Store, userId);
			if (user == null) throw new MxRecordNotFoundException("The user was not found.");
			user.Rights.AllowPortalLogin.Value = allow;
			SaveObject(user);
		}

		/// <summary>The groups that the user belongs to (the groups whose TeamMember entries name the user).</summary>
		public GroupList ReadGroupList(User user)
		{
			GroupList list = new GroupList();
			if (user == null) return list;
			foreach (GroupMember m in Store.ReadAll<GroupMember>())
				if (m.UserKey.Value == user.Key)
				{
					Group g = Store.Read<Group>(m.GroupKey.Value);
					if (g != null) list.Add(g);
				}
			return list;
		}

		/// <summary>The user's time zone and whether it follows daylight saving; the zone stays null when none is stored.</summary>
		public void GetUserTimeZoneInfo(string userKey, ref TimeZoneInfo timeZone, ref bool autoAdjustDaylight)
		{
			ConfigSetting s = Setting(userKey, "TimeZone", false);
			if (s == null || s.StringValue.IsEmpty) return;
			try { timeZone = TimeZoneInfo.FindSystemTimeZoneById(s.StringValue.Value); }
			catch (TimeZoneNotFoundException) { return; }
			autoAdjustDaylight = s.IntegerValue.IsNull || s.IntegerValue.Value != 0;
		}

		public void UpdateUserTimeZoneInfo(string userKey, string timeZoneId, bool autoAdjustDaylight)
		{
			ConfigSetting s = Setting(userKey, "TimeZone", true);
			s.StringValue.Value = timeZoneId;
			s.IntegerValue.Value = autoAdjustDaylight ? 1 : 0;
			SaveObject(s);
		}
	}

	/// <summary>The membership of a user in a group.</summary>
	[Serializable]
	public partial class GroupMember : MxAbObject
	{
		public MxString GroupKey = new MxString();
		public MxString UserKey = new MxString();
	}

	public partial class GroupAccess
	{
		/// <summary>Each group's key with the list (GroupMemberList) of its members.</summary>
		public Hashtable GetAllGroupsWithMembers()
		{
			Hashtable groups = new Hashtable();
			foreach (Group g in Store.ReadAll<Group>()) groups[g.Key] = new GroupMemberList();
			foreach (GroupMember m in Store.ReadAll<GroupMember>())
			{
				GroupMemberList members = groups[m.GroupKey.Value] as GroupMemberList;
				if (members != null) members.Add(GroupMemberList.Named(m));
			}
			return groups;
		}
	}
}
