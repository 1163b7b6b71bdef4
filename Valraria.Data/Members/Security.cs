using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Collections;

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

		/// <summary>The user's own permissions, one a code, as stored or as the user's record holds them.</summary>
		public RightList GetUserPermissionRights(string userKey)
		{
			return OwnRights(userKey, typeof(SecurityPermissions));
		}

		/// <summary>The user's own user roles, one a code, as stored or as the user's record holds them.</summary>
		public RightList GetUserUserRoleRights(string userKey)
		{
			return OwnRights(userKey, typeof(SecurityRole));
		}

		/// <summary>The user's rights of the type, one a code: as stored, else as the user's record holds them (Default where it holds none).</summary>
		private RightList OwnRights(string userKey, Type type)
		{
			User user = ReadObject<User>(userKey);
			RightList list = RightAccess.AllOfType(Store, userKey, type);
			foreach (Right r in list)
				if (r.Key != userKey + "|" + RightAccess.RightName(r))
					foreach (FieldInfo f in type.GetFields())
					{
						MxBoolean value = f.FieldType == typeof(RightValues) ? user.Rights.Field(r, f.Name == "Access" ? "" : f.Name) : null;
						if (value != null && !value.IsNull) f.SetValue(r, value.Value ? RightValues.Grant : RightValues.Deny);
					}
			return list;
		}

		/// <summary>
		/// Sets a new password. A user changing their own password gives the old one, which must match; another
		/// user's password is set by one with the right to modify users, without it. With changeInAllAddressBooks,
		/// the user's own password changes in each address book where a user of the same ID has the old password.
		/// </summary>
		public void ChangePassword(User user, string oldPassword, string newPassword, ref string loginString, bool changeInAllAddressBooks)
		{
			if (user == null) throw new MxRecordNotFoundException("The user was not found.");
			if (string.IsNullOrEmpty(newPassword)) throw new MxUserChangePasswordException("The password was not changed.", "The new password is empty.");
			if (user.Key != UserKey)
			{
				User me = ReadObject<User>(UserKey);
				if (!me.Rights.UserModify.Value && !me.Rights.Administrator.Value)
					throw new MxAccessDeniedException("You have no right to change the password of another user.");
				AddressBookMaster.SetPassword(Store, ReadObject<User>(user.Key).Key, newPassword, false);
				return;
			}
			if (AddressBookMaster.CheckPassword(Store, user.UserId.Value, oldPassword) == null)
				throw new MxLoginException("The old password is not correct.");
			AddressBookMaster.SetPassword(Store, user.Key, newPassword, false);
			if (!changeInAllAddressBooks) return;
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList())
			{
				AbStore store = AddressBookMaster.StoreOf(ab);
				if (store.FilePath == Store.FilePath) continue;
				User other = AddressBookMaster.CheckPassword(store, user.UserId.Value, oldPassword);
				if (other != null) AddressBookMaster.SetPassword(store, other.Key, newPassword, false);
			}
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
		public GroupMember AddGroupMember(string groupKey, string userKey)
		{
			ReadObject<Group>(groupKey);
			ReadObject<User>(userKey);
			GroupMember member = MemberOf(groupKey, userKey);
			if (member == null) InsertObject(member = new GroupMember(groupKey, userKey));
			RightAccess.ApplyEffectiveRights(Store, LoginString, userKey);
			return member;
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
			Team stored = AsTeam(team);
			InsertObject(stored);
			team.Key = stored.Key;
		}

		public void Update(Team team)
		{
			CheckName(team);
			UpdateObject(AsTeam(team));
		}

		/// <summary>A sales or marketing team as the team it is stored as, its kind in Type (0 sales, 1 marketing).</summary>
		private static Team AsTeam(Team team)
		{
			if (team.GetType() == typeof(Team)) return team;
			Team t = new Team();
			t.Key = team.Key;
			t.OwnerAddressBook = team.OwnerAddressBook;
			t.TeamId = team.TeamId;
			t.Name.Value = team.Name.Value;
			t.Type = team is MarketingTeam ? 1 : 0;
			return t;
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

namespace Valraria.Data
{
	/// <summary>A new password that breaks a rule: the message and what is wrong.</summary>
	[Serializable] public class MxUserChangePasswordException : MxException { public MxUserChangePasswordException(string m, string detail) : base(m, detail) { } }
	/// <summary>The old password given for a customer login's password change is not its password.</summary>
	[Serializable] public class MxChangePasswordOldPasswordCorrectException : MxException { public MxChangePasswordOldPasswordCorrectException(string m) : base(m) { } }
	/// <summary>A search string (a territory's rules) that cannot be read.</summary>

	public partial class UserAccess
	{
		/// <summary>
		/// Mails the user the over-the-air set-up of the mobile program: the template's text followed by the sync URL,
		/// from the logged-in user's address through the master configuration's SMTP_SERVER.
		/// </summary>
		public void InitMaxMobileWirelessDeployment(string userKey, string syncUrl, string templatePath)
		{
			User user = ReadObject<User>(userKey);
			string from = ReadObject<User>(UserKey).Details.EmailAddress.Value;
			string server = new GlobalAccess().GetMaConfigString("", "", "SMTP_SERVER");
			if (string.IsNullOrEmpty(user.Details.EmailAddress.Value)) throw new MxValidationException("The user has no e-mail address.");
			if (server.Length == 0 || string.IsNullOrEmpty(from)) throw new MxValidationException("No mail server or sender is set up.");
			string body = System.IO.File.Exists(templatePath) ? System.IO.File.ReadAllText(templatePath) : "";
			using (System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(server))
				smtp.Send(from, user.Details.EmailAddress.Value, "Mobile set-up", body + "\r\n" + syncUrl + "\r\n");
		}
	}

	public partial class TerritoryAccess
	{
		/// <summary>The territories in their order (catch-all last, then by alternate sort value and name).</summary>
		private List<Territory> Ordered()
		{
			List<Territory> territories = new List<Territory>(Store.ReadAll<Territory>());
			territories.Sort(delegate(Territory a, Territory b)
			{
				int c = a.CatchAll.Value.CompareTo(b.CatchAll.Value);
				if (c == 0) c = string.Compare(a.AlternateSortValue.Value, b.AlternateSortValue.Value, StringComparison.OrdinalIgnoreCase);
				return c != 0 ? c : string.Compare(a.Name.Value, b.Name.Value, StringComparison.OrdinalIgnoreCase);
			});
			return territories;
		}

		public void MoveUp(string territoryKey) { Move(territoryKey, -1); }
		public void MoveDown(string territoryKey) { Move(territoryKey, 1); }

		/// <summary>Moves the territory one place in the order (which alignment follows) by numbering the alternate sort values.</summary>
		private void Move(string territoryKey, int by)
		{
			List<Territory> territories = Ordered();
			int i = territories.FindIndex(delegate(Territory t) { return t.Key == territoryKey; });
			if (i < 0) throw new MxRecordNotFoundException("The territory was not found.");
			int j = i + by;
			if (j >= 0 && j < territories.Count && territories[j].CatchAll.Value == territories[i].CatchAll.Value)
			{
				Territory t = territories[i]; territories[i] = territories[j]; territories[j] = t;
			}
			for (int k = 0; k < territories.Count; k++)
			{
				territories[k].AlternateSortValue.Value = k.ToString("0000");
				SaveObject(territories[k]);
			}
		}
	}

	public partial class TeamAccess
	{
		/// <summary>Adds the user to the team with the role and right; gives the member.</summary>
		public TeamMember AddTeamMember(string teamKey, string userKey, string userName, TeamMemberRoles role, TeamMemberRights right)
		{
			TeamMember m = new TeamMember(teamKey, userKey);
			m.UserName = userName;
			m.MemberRole = role;
			m.MemberRight = right;
			AddTeamMember(m);
			return m;
		}
	}

	public partial class RightAccess
	{
		/// <summary>The rights stored for the owner (a user or a group).</summary>
		public RightList GetRightListByOwner(string ownerKey) { return ReadRights(Store, ownerKey); }

		/// <summary>The owner's user role of the code; Default when the owner has none stored.</summary>
		public SecurityRole GetRightUserRole(string ownerKey, RightCodeUserRoles rightCode)
		{
			SecurityRole r = new SecurityRole();
			r.RightCode = rightCode;
			return Store.Read<SecurityRole>(ownerKey + "|" + RightName(r)) ?? r;
		}
	}

	public partial class UserAccess
	{
		/// <summary>The user's own rights, as stored.</summary>
		public RightList GetUserRights(string userKey)
		{
			ReadObject<User>(userKey);
			return RightAccess.ReadRights(Store, userKey);
		}
	}

	public partial class ResourceAccess
	{
		/// <summary>The resources (not the locations) of the address book.</summary>
		public ResourceList GetRecourseList() { return OfType(ResourceType.Resources); }
	}

	public partial class EntityRightsAccess
	{
		/// <summary>
		/// Whether the user may change (full) and read the entry: an entry whose full access names no one is everyone's;
		/// the user has the access a member list gives the user or one of the user's groups; full access reads too.
		/// </summary>
		public void CheckUserAccessRights(string entityKey, string userKey, ref bool fullPermission, ref bool readPermission)
		{
			EntityRights rights = Read(entityKey);
			List<string> me = new List<string>(GroupAccess.GroupKeysOf(Store, userKey));
			me.Add(userKey);
			fullPermission = rights.FullAccessMembers.Count == 0;
			readPermission = false;
			foreach (string k in me)
			{
				if (rights.FullAccessMembers.Contains(k)) fullPermission = true;
				if (rights.ReadAccessMembers.Contains(k)) readPermission = true;
			}
			readPermission |= fullPermission;
		}
	}

	public partial class GroupAccess
	{
		internal static List<string> GroupKeysOf(AbStore store, string userKey)
		{
			List<string> keys = new List<string>();
			foreach (GroupMember m in store.ReadAll<GroupMember>()) if (m.UserKey.Value == userKey) keys.Add(m.GroupKey.Value);
			return keys;
		}
	}

	public partial class AbEntryAccess
	{
		/// <summary>Changes the password of the customer login of the entry; the old password must be its password.</summary>
		public void ChangeExternalPassword(string entryKey, string oldPassword, string newPassword)
		{
			foreach (ExternalLoginRecord r in Store.ReadAll<ExternalLoginRecord>())
			{
				if (r.AbEntryKey.Value != entryKey) continue;
				if (r.PasswordHash.Value != AddressBookMaster.Hash(r.Key, (oldPassword ?? "").ToUpperInvariant()))
					throw new MxChangePasswordOldPasswordCorrectException("The old password is not correct.");
				if (string.IsNullOrEmpty(newPassword)) throw new MxValidationException("The new password is empty.");
				r.PasswordHash.Value = AddressBookMaster.Hash(r.Key, newPassword.ToUpperInvariant());
				SaveObject(r);
				return;
			}
			throw new MxRecordNotFoundException("The entry has no customer login.");
		}
	}

	public partial class AbEntry
	{
		/// <summary>Gives the entry the values that the default entry holds (fields of the same name, and of its address).</summary>
		public void ApplyDefaultEntry(DefaultEntry defaultEntry)
		{
			if (defaultEntry == null) return;
			CopyFilled(defaultEntry, this);
		}

		private static void CopyFilled(object from, object to)
		{
			foreach (FieldInfo f in to.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				FieldInfo g = from.GetType().GetField(f.Name, BindingFlags.Public | BindingFlags.Instance);
				if (g == null || f.Name == "Key" || f.Name == "ClientId" || f.Name == "ContactNumber") continue;
				object source = g.GetValue(from), target = f.GetValue(to);
				if (source is MxField && target is MxField)
				{
					if (!((MxField)source).IsNull && ((MxField)source).Text.Length > 0) ((MxField)target).Text = ((MxField)source).Text;
				}
				else if (source is Address && target is Address) CopyFilled(source, target);
			}
		}
	}

	public partial class GlobalAccess
	{
		/// <summary>
		/// The user that the web service works as for the workspace (address book), and the key of that user's
		/// company: the master configuration's WEBSERVICE_USERID and WEBSERVICE_COMPANYKEY of the workspace, by default
		/// the MASTER user and no company.
		/// </summary>
		public void GetWebServiceInfo(string workspace, ref string userId, ref string companyKey)
		{
			userId = GetMaConfigString("WEBSERVICE", workspace ?? "", "WEBSERVICE_USERID");
			if (userId.Length == 0) userId = AddressBookMaster.MasterUserId;
			companyKey = GetMaConfigString("WEBSERVICE", workspace ?? "", "WEBSERVICE_COMPANYKEY");
		}
	}

	public partial class OptionAccess
	{
		/// <summary>The user whose settings the Administrator edits: the user lists read afterwards leave that user out.</summary>
		public void SetSelectedUserInAdmin(User user)
		{
			ArrayList users = new ArrayList(SortedUsers());
			foreach (User u in SortedUsers()) if (u.Key == user.Key) users.Remove(u);
			sortedUsers = users;
			sortedOptionUsers = null;
		}
	}
}

namespace Valraria.Data
{
	/// <summary>What the territory dialog keeps of a territory besides the territory itself: its description and its rules (a search string).</summary>
	public class TerritorySetup : MxObject
	{
		public MxString Description = new MxString();
		public MxString SearchString = new MxString();
	}

	/// <summary>The counts of the user's last alignment of entries to territories.</summary>
	public class TerritoryAlignStats : MxObject
	{
		public int Retrieved, Aligned, Unassigned, Skipped, Failed;
	}

	public partial class TerritoryAccess
	{
		/// <summary>The status of an entry's territory as the rules set it; a user sets 101 and a sales manager 201.</summary>
		public const int StatusSetByRules = 1;
		public const int StatusSetByUser = 101;
		public const int StatusSetByManager = 201;

		/// <summary>Adds a territory, with its creator and creation date; it needs a name.</summary>
		public void Insert(Territory territory)
		{
			if (territory.Name.IsEmpty || territory.Name.Value.Trim().Length == 0) throw new MxValidationException("The territory needs a name.");
			territory.Creator.Value = User.GetUserIdFromKey(UserKey);
			territory.CreationDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			InsertObject(territory);
		}

		private TerritorySetup Setup(string territoryKey)
		{
			TerritorySetup s = Store.Read<TerritorySetup>("TerritorySetup-" + territoryKey);
			if (s == null) { s = new TerritorySetup(); s.Key = "TerritorySetup-" + territoryKey; }
			return s;
		}

		public void SetDescription(Territory territory, string description)
		{
			TerritorySetup s = Setup(ReadObject<Territory>(territory.Key).Key);
			s.Description.Value = description ?? "";
			SaveObject(s);
		}

		public string GetDescription(Territory territory)
		{
			return Setup(territory.Key).Description.Value ?? "";
		}

		/// <summary>The rules of the territory (a search string); "AND()", no rule, when none are kept.</summary>
		public string ReadSearchStringForTerritory(string territoryKey)
		{
			string rules = string.IsNullOrEmpty(territoryKey) ? null : Setup(territoryKey).SearchString.Value;
			return string.IsNullOrEmpty(rules) ? "AND()" : rules;
		}

		public void SaveSearchStringForTerritory(string territoryKey, string searchString)
		{
			try { MxSearchString.Parse(searchString); }
			catch (MxException) { throw new MxProcessSearchStringException("The rules cannot be read: " + searchString); }
			TerritorySetup s = Setup(ReadObject<Territory>(territoryKey).Key);
			s.SearchString.Value = searchString;
			SaveObject(s);
		}

		/// <summary>
		/// Aligns the companies and individuals that meet the search to the territories by their rules: each gets the
		/// first territory (by alternate sort value, then name; a catch-all territory last) whose rules it meets, with
		/// the status StatusSetByRules, or no territory. An entry whose territory a user set is skipped, and so is one
		/// that a sales manager set unless overwriteSetByManager; resetOnly takes the territory from the entries instead.
		/// The counts are kept for ReadAlignStats.
		/// </summary>
		public void AlignAbEntryList(string searchString, bool overwriteSetByManager, bool resetOnly)
		{
			List<Territory> territories = Ordered();
			TerritoryAlignStats stats = new TerritoryAlignStats();
			stats.Key = "TerritoryAlignStats-" + UserKey;
			List<AbEntry> entries = new List<AbEntry>();
			foreach (Company c in ReadObjects<Company, AbEntryList2<Company>>(searchString ?? "")) entries.Add(c);
			foreach (Individual i in ReadObjects<Individual, AbEntryList2<Individual>>(searchString ?? "")) entries.Add(i);
			foreach (AbEntry entry in entries)
			{
				stats.Retrieved++;
				MxString territory = (MxString)entry.GetType().GetField("Territory").GetValue(entry);
				MxInteger status = (MxInteger)entry.GetType().GetField("TerritoryStatus").GetValue(entry);
				int current = status.IsNull ? 0 : status.Value;
				if (current == StatusSetByUser || (current == StatusSetByManager && !overwriteSetByManager)) { stats.Skipped++; continue; }
				try
				{
					Territory match = null;
					if (!resetOnly)
						foreach (Territory t in territories)
						{
							string rules = ReadSearchStringForTerritory(t.Key);
							if (t.CatchAll.Value || (rules != "AND()" && MxSearchString.Matches(rules, entry.Key, AbStore.Values(entry), InFavoriteList))) { match = t; break; }
						}
					if (match == null) { territory.SetNull(); status.SetNull(); stats.Unassigned++; }
					else { territory.Value = match.Key; status.Value = StatusSetByRules; stats.Aligned++; }
					SaveObject(entry);
				}
				catch (MxException) { stats.Failed++; }
			}
			foreach (Territory t in territories) { t.LastApplyDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern); SaveObject(t); }
			SaveObject(stats);
		}

		/// <summary>The counts of the user's last alignment (all 0 before the first).</summary>
		public void ReadAlignStats(ref int retrieved, ref int aligned, ref int unassigned, ref int skipped, ref int failed)
		{
			TerritoryAlignStats s = Store.Read<TerritoryAlignStats>("TerritoryAlignStats-" + UserKey) ?? new TerritoryAlignStats();
			retrieved = s.Retrieved; aligned = s.Aligned; unassigned = s.Unassigned; skipped = s.Skipped; failed = s.Failed;
		}
	}

	public class AbEntryList2<T> : MxList<T> { }
}

namespace Valraria.License
{
	[Serializable]
	public class LicenseDefList : List<LicenseDef> { }

	[Serializable]
	public partial class LicenseDef
	{
		/// <summary>The licence's name as column headers show it.</summary>
		public string ShortDescription { get { return Prefix.Length > 0 ? Prefix : LicenseType.ToString(); } }
	}

	public partial class LicenseControl
	{
		/// <summary>The IDs of the users of the login's address book that hold a licence of the type and prefix.</summary>
		public List<string> GetEnabledUserList(string loginString, LicenseType type, string prefix)
		{
			List<string> ids = new List<string>();
			foreach (string key in Valraria.Data.AddressBookMaster.UsersWithLicense(loginString, type.ToString(), prefix ?? ""))
				ids.Add(Valraria.Data.User.GetUserIdFromKey(key));
			return ids;
		}

		/// <summary>
		/// Gives the user (by ID) a licence of the type and prefix, or takes it; a licence is given only while the
		/// installed licences of that type outnumber the users that hold one.
		/// </summary>
		public void UpdateUserLicense(string loginString, string userId, LicenseType type, string prefix, bool enable)
		{
			string userKey = Valraria.Data.User.GetUserKeyFromId(userId);
			List<string> holders = Valraria.Data.AddressBookMaster.UsersWithLicense(loginString, type.ToString(), prefix ?? "");
			if (enable && !holders.Contains(userKey) && GetInstalledLicenseCount(loginString, type, prefix) <= holders.Count)
				throw new Valraria.Data.MxException("No free licence of this kind is installed.");
			Valraria.Data.AddressBookMaster.SetUserLicense(loginString, userKey, type.ToString(), prefix ?? "", enable);
		}
	}
}

namespace Valraria.Data
{
	public partial class AddressBookMaster
	{
		internal static void SetUserLicense(string loginString, string userKey, string licenseType, string prefix, bool enable)
		{
			string me;
			AbStore store = StoreOfLogin(loginString, out me);
			if (enable) store.Execute("INSERT OR IGNORE INTO UserLicenses (UserKey, LicenseType, Prefix) VALUES (@p0, @p1, @p2)", userKey, licenseType, prefix);
			else store.Execute("DELETE FROM UserLicenses WHERE UserKey = @p0 AND LicenseType = @p1 AND Prefix = @p2", userKey, licenseType, prefix);
		}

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
