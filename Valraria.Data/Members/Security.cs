using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Valraria.Data
{
	public partial class User
	{
		public partial class RightsClass
		{
			private static readonly string[] PermissionFields = {
				"AbEntry", "Udf", "SetupUdf", "Note", "Document", "MailingAddress", "CompanyLibrary", "Dashboard", "Quota",
				"OrderDesk", "Opportunity", "StrategyLibrary", "Campaign", "CustomerService", "KnowledgeBase", "User",
				"Accounting", "ActionPlanLib" };

			private static readonly string[] PrivilegeFields = {
				"AllowGlobalEdit", "AllowPublicEntries", "AllowPrivateEntries", "AllowTransfer", "AllowImport", "AllowExport",
				"AllowSyncContactsWithOutlook", "AllowModifySystemTables", "AllowModifyDistributionField",
				"AllowModifyDeleteOtherUsersNotes", "AllowModifyOtherUsersPrivateEntries", "AllowModifyOtherUsersGeneralInfo",
				"AllowManageCurrencies", "ModifyNoteProperties" };

			/// <summary>The field of this class that holds a right of the code and the action (Read, Insert, Modify, Delete or Access).</summary>
			internal MxBoolean Field(Right right, string action)
			{
				string name = null;
				if (right is SecurityPermissions) name = PermissionFields[(int)((SecurityPermissions)right).RightCode] + action;
				else if (right is SecurityPrivilege) name = PrivilegeFields[(int)((SecurityPrivilege)right).RightCode];
				else if (right is SecurityRole) name = ((SecurityRole)right).RightCode.ToString();
				else if (right is SecurityPrinting) name = "AllowPrintingTo" + ((SecurityPrinting)right).RightCode.ToString();
				FieldInfo f = name == null ? null : GetType().GetField(name);
				return f == null ? null : f.GetValue(this) as MxBoolean;
			}

			/// <summary>The rights as a list of permissions, privileges, user roles and printing rights: Grant where the right is held, else Deny.</summary>
			public RightList ToCompoundRightList()
			{
				RightList list = new RightList();
				foreach (Right r in RightAccess.AllRights(null))
				{
					foreach (FieldInfo f in r.GetType().GetFields())
						if (f.FieldType == typeof(RightValues))
						{
							MxBoolean value = Field(r, f.Name == "Access" ? "" : f.Name);
							f.SetValue(r, value != null && !value.IsNull && value.Value ? RightValues.Grant : RightValues.Deny);
						}
					list.Add(r);
				}
				return list;
			}
		}
	}

	public partial class RightAccess
	{
		/// <summary>Every right of the type (every code), as the owner has it stored or else Default.</summary>
		internal static RightList AllOfType(AbStore store, string ownerKey, Type type)
		{
			RightList list = new RightList();
			Type codeType = type.GetField("RightCode").FieldType;
			List<int> codes = new List<int>((int[])Enum.GetValues(codeType));
			codes.Sort();
			foreach (int code in codes)
			{
				Right r = (Right)Activator.CreateInstance(type);
				type.GetField("RightCode").SetValue(r, Enum.ToObject(codeType, code));
				if (store != null)
				{
					MethodInfo read = typeof(AbStore).GetMethod("Read", new Type[] { typeof(string) }).MakeGenericMethod(type);
					r = (Right)read.Invoke(store, new object[] { ownerKey + "|" + RightName(r) }) ?? r;
				}
				list.Add(r);
			}
			return list;
		}

		/// <summary>All rights of the owner with a code, stored or Default; with no store, all Default.</summary>
		internal static RightList AllRights(AbStore store, string ownerKey = "")
		{
			RightList list = new RightList();
			foreach (Type t in RightTypes)
				if (t != typeof(Right))
					foreach (Right r in AllOfType(store, ownerKey, t)) list.Add(r);
			return list;
		}

		/// <summary>
		/// Sets the user's rights (User.Rights) to the user's own rights combined with those of the user's groups;
		/// a right that neither the user nor a group grants or denies keeps its value.
		/// </summary>
		internal static void ApplyEffectiveRights(AbStore store, string loginString, string userKey)
		{
			User user = store.Read<User>(userKey);
			if (user == null) return;
			GroupList groups = new GroupList();
			foreach (GroupMember m in store.ReadAll<GroupMember>())
				if (m.UserKey.Value == userKey)
				{
					Group g = store.Read<Group>(m.GroupKey.Value);
					if (g != null) groups.Add(g);
				}
			foreach (Right r in new RightAccess(loginString).GetCompoundUserRightList(AllRights(store, userKey), groups))
				foreach (FieldInfo f in r.GetType().GetFields())
				{
					if (f.FieldType != typeof(RightValues)) continue;
					RightValues v = (RightValues)f.GetValue(r);
					MxBoolean value = user.Rights.Field(r, f.Name == "Access" ? "" : f.Name);
					if (value != null && v != RightValues.Default) value.Value = v == RightValues.Grant;
				}
			store.Save(user);
		}

		/// <summary>Applies the rights of the group to each of its members.</summary>
		internal static void ApplyGroupRights(AbStore store, string loginString, string groupKey)
		{
			foreach (string userKey in GroupAccess.MemberKeys(store, groupKey)) ApplyEffectiveRights(store, loginString, userKey);
		}
	}

	public partial class UserAccess
	{
		/// <summary>The user with the key; null when there is none.</summary>
		public User GetUser(string userKey)
		{
			return string.IsNullOrEmpty(userKey) ? null : Store.Read<User>(userKey);
		}

		/// <summary>The user's own permissions, one a code, as stored or Default.</summary>
		public RightList GetUserPermissionRights(string userKey)
		{
			ReadObject<User>(userKey);
			return RightAccess.AllOfType(Store, userKey, typeof(SecurityPermissions));
		}

		/// <summary>The user's own user roles, one a code, as stored or Default.</summary>
		public RightList GetUserUserRoleRights(string userKey)
		{
			ReadObject<User>(userKey);
			return RightAccess.AllOfType(Store, userKey, typeof(SecurityRole));
		}

		/// <summary>
		/// Sets a new password. A user changing their own password gives the old one, which must match; an
		/// administrator (one with the right to modify users) sets another user's password without it.
		/// </summary>
		public void ChangePassword(User user, string oldPassword, string newPassword, ref string loginString, bool administrator)
		{
			if (user == null) throw new MxRecordNotFoundException("The user was not found.");
			bool self = user.Key == UserKey;
			User me = ReadObject<User>(UserKey);
			if (!self && !(administrator && (me.Rights.UserModify.Value || me.Rights.Administrator.Value)))
				throw new MxValidationException("You have no right to change the password of another user.");
			if (self && AddressBookMaster.CheckPassword(Store, user.UserId.Value, oldPassword) == null)
				throw new MxValidationException("The old password is not correct.");
			AddressBookMaster.SetPassword(Store, user.Key, newPassword, false);
		}

		/// <summary>Adds a user with the password; a user ID that another user has is refused.</summary>
		public void Insert(User user, string password)
		{
			if (user.UserId.IsEmpty) throw new MxValidationException("The user needs a User ID.");
			if (AddressBookMaster.FindUser(Store, user.UserId.Value.Trim()) != null)
				throw new MxValidationException("The User ID '" + user.UserId.Value + "' is already in use.");
			user.UserId.Value = user.UserId.Value.Trim();
			// Reading the address book is the individual's right: groups leave it to the user's own profile.
			if (user.Rights.AbEntryRead.IsNull) user.Rights.AbEntryRead.Value = true;
			InsertObject(user);
			AddressBookMaster.SetPassword(Store, user.Key, password, false);
		}
	}

	public partial class GroupMember
	{
		public GroupMember() { }

		public GroupMember(string groupKey, string userKey)
		{
			GroupKey.Value = Group = groupKey;
			UserKey.Value = User = userKey;
		}
	}

	public partial class GroupAccess
	{
		/// <summary>The security group with the key; null when there is none.</summary>
		public Group GetGroup(string groupKey)
		{
			return string.IsNullOrEmpty(groupKey) ? null : Store.Read<Group>(groupKey);
		}

		public RightList GetGroupPermissionRights(string groupKey) { return GroupRights(groupKey, typeof(SecurityPermissions)); }
		public RightList GetGroupPrivilegeRights(string groupKey) { return GroupRights(groupKey, typeof(SecurityPrivilege)); }
		public RightList GetGroupPrintingRights(string groupKey) { return GroupRights(groupKey, typeof(SecurityPrinting)); }

		private RightList GroupRights(string groupKey, Type type)
		{
			ReadObject<Group>(groupKey);
			return RightAccess.AllOfType(Store, groupKey, type);
		}

		/// <summary>Adds the user to the group, which then gives the user its rights.</summary>
		public void AddGroupMember(string groupKey, string userKey)
		{
			ReadObject<Group>(groupKey);
			ReadObject<User>(userKey);
			if (!IsMemberOf(groupKey, userKey)) InsertObject(new GroupMember(groupKey, userKey));
			RightAccess.ApplyEffectiveRights(Store, LoginString, userKey);
		}
	}

	public partial class TeamMember
	{
		public TeamMember() { }

		public TeamMember(string teamKey, string userKey)
		{
			TeamKey.Value = Team = teamKey;
			UserKey.Value = User = userKey;
		}
	}

	public partial class TeamAccess
	{
		/// <summary>The team with the key; null when there is none.</summary>
		public Team GetTeam(string teamKey)
		{
			return string.IsNullOrEmpty(teamKey) ? null : Store.Read<Team>(teamKey);
		}

		/// <summary>Adds a team; it needs a name that no other team has.</summary>
		public void Insert(Team team)
		{
			CheckName(team);
			InsertObject(team);
		}

		public void Update(Team team)
		{
			CheckName(team);
			UpdateObject(team);
		}

		private void CheckName(Team team)
		{
			if (team.Name.IsEmpty || team.Name.Value.Trim().Length == 0) throw new MxValidationException("The team needs a name.");
			foreach (Team t in Store.ReadAll<Team>())
				if (t.Key != team.Key && string.Equals(t.Name.Value, team.Name.Value.Trim(), StringComparison.OrdinalIgnoreCase))
					throw new MxValidationException("A team named '" + team.Name.Value + "' exists already.");
		}

		/// <summary>Deletes the team with its memberships.</summary>
		public void Delete(string teamKey)
		{
			DeleteObject<Team>(teamKey);
			foreach (TeamMember m in Store.ReadAll<TeamMember>())
				if (m.Team == teamKey || m.TeamKey.Value == teamKey) Store.Delete(typeof(TeamMember), m.Key);
		}

		public void AddTeamMember(TeamMember member)
		{
			ReadObject<Team>(member.Team);
			ReadObject<User>(member.User);
			foreach (TeamMember m in Store.ReadAll<TeamMember>())
				if (m.Team == member.Team && m.User == member.User) { member.Key = m.Key; SaveObject(member); return; }
			member.TeamKey.Value = member.Team;
			member.UserKey.Value = member.User;
			InsertObject(member);
		}

		public void RemoveTeamMember(TeamMember member)
		{
			foreach (TeamMember m in Store.ReadAll<TeamMember>())
				if (m.Team == member.Team && m.User == member.User) { Store.Delete(typeof(TeamMember), m.Key); return; }
			throw new MxRecordNotFoundException("The user is not a member of the team.");
		}
	}

	public partial class ColumnSetupAccess
	{
		/// <summary>
		/// The users as a table keyed by KEY: DATA0001 user ID, DATA0002 display name, DATA0003 first name, DATA0004 last
		/// name, DATA0005 department, DATA0006 phone, DATA0007 extension, DATA0008 e-mail address, DATA0009 and DATA0010
		/// whether the user may log in to the program and to the portals; the users that meet the search, sorted by the
		/// column given, at most max of them (all when max is 0).
		/// </summary>
		public DataTable ReadUserView(string search, string sort, int max, string filter)
		{
			DataTable table = new DataTable("Users");
			table.Columns.Add("KEY", typeof(string));
			for (int i = 1; i <= 10; i++) table.Columns.Add("DATA" + i.ToString("0000"), i >= 9 ? typeof(bool) : typeof(string));
			table.PrimaryKey = new DataColumn[] { table.Columns["KEY"] };
			foreach (User u in ReadObjects<User, UserList>(search ?? "", max))
			{
				User.DetailsClass d = u.Details;
				table.Rows.Add(u.Key, u.UserId.Value, OptionAccess.UserDisplayName(u), d.FirstName.Value, d.LastName.Value, d.Department.Value,
					d.Phone1.Value, d.Phone1Extension.Value, d.EmailAddress.Value,
					u.Rights.AllowValrariaLogin.IsNull || u.Rights.AllowValrariaLogin.Value, u.Rights.AllowPortalLogin.Value);
			}
			DataView view = new DataView(table, string.IsNullOrEmpty(filter) ? "" : filter, string.IsNullOrEmpty(sort) ? "DATA0001" : sort, DataViewRowState.CurrentRows);
			DataTable sorted = view.ToTable();
			sorted.PrimaryKey = new DataColumn[] { sorted.Columns["KEY"] };
			return sorted;
		}
	}
}

namespace Valraria.License
{
	[Serializable]
	public partial class LicenseDef
	{
		/// <summary>The licence's name as column headers show it.</summary>
		public string ShortDescription { get { return Prefix.Length > 0 ? Prefix : LicenseType.ToString(); } }
	}

	public partial class LicenseControl
	{
		/// <summary>The keys of the users of the login's address book that hold a licence of the type and prefix.</summary>
		public List<string> GetEnabledUserList(string loginString, LicenseType type, string prefix)
		{
			return Valraria.Data.AddressBookMaster.UsersWithLicense(loginString, type.ToString(), prefix ?? "");
		}
	}
}

namespace Valraria.Data
{
	public partial class AddressBookMaster
	{
		internal static List<string> UsersWithLicense(string loginString, string licenseType, string prefix)
		{
			string userKey;
			AbStore store = StoreOfLogin(loginString, out userKey);
			List<string> keys = new List<string>();
			using (Mono.Data.Sqlite.SqliteConnection con = store.Open())
			using (Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand("SELECT UserKey FROM UserLicenses WHERE LicenseType = @p0 AND Prefix = @p1", con))
			{
				cmd.Parameters.AddWithValue("@p0", licenseType);
				cmd.Parameters.AddWithValue("@p1", prefix);
				using (Mono.Data.Sqlite.SqliteDataReader r = cmd.ExecuteReader())
					while (r.Read()) keys.Add(r.GetString(0));
			}
			return keys;
		}
	}
}
