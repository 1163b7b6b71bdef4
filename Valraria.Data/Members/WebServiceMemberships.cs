using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Valraria.Data
{
	[Serializable]
	public class CurrencyList : MxList<Currency> { }

	public partial class GroupAccess
	{
		public GroupList ReadList(string search, int max) { return ReadObjects<Group, GroupList>(search, max); }

		public void Update(Group group) { UpdateObject(group); }


		/// <summary>Takes the user out of the group; fails when the user is not a member.</summary>
		public void RemoveGroupMember(string groupKey, string userKey)
		{
			foreach (GroupMember m in Store.ReadAll<GroupMember>())
				if (m.GroupKey.Value == groupKey && m.UserKey.Value == userKey) { Store.Delete(typeof(GroupMember), m.Key); RightAccess.ApplyEffectiveRights(Store, LoginString, userKey); return; }
			throw new MxRecordNotFoundException("The user is not a member of the group.");
		}

		private GroupMemberList AddMembers(string groupKey, IEnumerable<string> userKeys)
		{
			ReadObject<Group>(groupKey);
			foreach (string userKey in userKeys)
			{
				if (IsMemberOf(groupKey, userKey)) continue;
				GroupMember m = new GroupMember();
				m.GroupKey.Value = groupKey;
				m.UserKey.Value = userKey;
				InsertObject(m);
			}
			return GetGroupMemberList(groupKey);
		}

		/// <summary>Adds the team's members to the group; gives the group's members.</summary>
		public GroupMemberList AddMembersFromTeam(string groupKey, string teamKey)
		{
			return AddMembers(groupKey, TeamAccess.MemberKeys(Store, ReadObject<Team>(teamKey).Key));
		}

		/// <summary>Adds the other group's members to the group; gives the group's members.</summary>
		public GroupMemberList AddMembersFromGroup(string groupKey, string otherGroupKey)
		{
			ReadObject<Group>(otherGroupKey);
			return AddMembers(groupKey, MemberKeys(Store, otherGroupKey));
		}

		/// <summary>Takes the team's members out of the group; gives the members left.</summary>
		public GroupMemberList RemoveMembersInTeam(string groupKey, string teamKey)
		{
			ReadObject<Group>(groupKey);
			List<string> team = TeamAccess.MemberKeys(Store, ReadObject<Team>(teamKey).Key);
			foreach (GroupMember m in Store.ReadAll<GroupMember>())
				if (m.GroupKey.Value == groupKey && team.Contains(m.UserKey.Value)) Store.Delete(typeof(GroupMember), m.Key);
			return GetGroupMemberList(groupKey);
		}

		internal static List<string> MemberKeys(AbStore store, string groupKey)
		{
			List<string> keys = new List<string>();
			foreach (GroupMember m in store.ReadAll<GroupMember>())
				if (m.GroupKey.Value == groupKey) keys.Add(m.UserKey.Value);
			return keys;
		}

		/// <summary>The users that are not members of the group.</summary>
		public ResourceList GetGroupAvailableUserList(string groupKey)
		{
			ReadObject<Group>(groupKey);
			return ResourceAccess.UsersOtherThan(Store, MemberKeys(Store, groupKey));
		}

		/// <summary>Takes all rights from the group.</summary>
		public void RemoveGroupRights(string groupKey)
		{
			ReadObject<Group>(groupKey);
			foreach (Right r in RightAccess.ReadRights(Store, groupKey)) Store.Delete(r.GetType(), r.Key);
		}

		/// <summary>The group's user roles, each as the group has it or Default.</summary>
		public RightList GetGroupUserRoleRights(string groupKey)
		{
			ReadObject<Group>(groupKey);
			RightList list = new RightList();
			foreach (RightCodeUserRoles code in Enum.GetValues(typeof(RightCodeUserRoles)))
			{
				SecurityRole role = new SecurityRole();
				role.RightCode = code;
				role = Store.Read<SecurityRole>(groupKey + "|" + RightAccess.RightName(role)) ?? role;
				list.Add(role);
			}
			return list;
		}
	}

	public partial class TeamAccess
	{
		internal static List<string> MemberKeys(AbStore store, string teamKey)
		{
			List<string> keys = new List<string>();
			foreach (TeamMember m in store.ReadAll<TeamMember>())
				if (m.Team == teamKey) keys.Add(m.User);
			return keys;
		}

		public void UpdateTeamMember(TeamMember teamMember) { UpdateObject(teamMember); }

		/// <summary>The users that are not members of the team.</summary>
		public ResourceList GetTeamAvailableUserList(string teamKey)
		{
			return ResourceAccess.UsersOtherThan(Store, MemberKeys(Store, ReadObject<Team>(teamKey).Key));
		}

		/// <summary>Takes the group's members out of the team; gives the members left.</summary>
		public TeamMemberList RemoveMembersInGroup(string teamKey, string groupKey)
		{
			ReadObject<Team>(teamKey);
			ReadObject<Group>(groupKey);
			List<string> group = GroupAccess.MemberKeys(Store, groupKey);
			TeamMemberList left = new TeamMemberList();
			foreach (TeamMember m in Store.ReadAll<TeamMember>())
			{
				if (m.Team != teamKey) continue;
				if (group.Contains(m.User)) Store.Delete(typeof(TeamMember), m.Key);
				else left.Add(m);
			}
			return left;
		}
	}

	public partial class ResourceAccess
	{
		/// <summary>The users whose keys are not listed, as resources (of the Resources type) named after them.</summary>
		internal static ResourceList UsersOtherThan(AbStore store, List<string> userKeys)
		{
			ResourceList list = new ResourceList();
			foreach (User u in store.ReadAll<User>())
			{
				if (userKeys.Contains(u.Key)) continue;
				Resource r = new Resource();
				r.Key = u.Key;
				r.OwnerAddressBook = u.OwnerAddressBook;
				r.Name.Value = OptionAccess.UserDisplayName(u);
				r.Type = ResourceType.Resources;
				list.Add(r);
			}
			return list;
		}

		public Resource GetResource(string resourceKey) { return ReadObject<Resource>(resourceKey); }

		/// <summary>The location with the key; fails when it is not a location.</summary>
		public Resource GetLocation(string locationKey)
		{
			Resource r = ReadObject<Resource>(locationKey);
			if (r.Type != ResourceType.Locations) throw new MxRecordNotFoundException("The location was not found.");
			return r;
		}

		public void Insert(Resource resource)
		{
			if (resource.Name.IsEmpty) throw new MxValidationException("The resource needs a name.");
			InsertObject(resource);
		}

		private void Insert(string name, ResourceType type)
		{
			Resource r = new Resource();
			r.Name.Value = name;
			r.Type = type;
			Insert(r);
		}

		public void InsertLocation(string locationName) { Insert(locationName, ResourceType.Locations); }

		public void InsertResource(string resourceName) { Insert(resourceName, ResourceType.Resources); }

		public void Delete(Resource resource) { DeleteObject<Resource>(resource.Key); }

	}

	public partial class RightAccess
	{
		private RightList RightsOfType<T>(string ownerKey) where T : Right
		{
			RightList list = new RightList();
			foreach (Right r in ReadRights(Store, ownerKey)) if (r is T) list.Add(r);
			return list;
		}

		public RightList GetSecurityPermissionListByOwner(string ownerKey) { return RightsOfType<SecurityPermissions>(ownerKey); }

		internal RightList GetPrintingList(string ownerKey) { return RightsOfType<SecurityPrinting>(ownerKey); }

		internal RightList GetPrivilegeList(string ownerKey) { return RightsOfType<SecurityPrivilege>(ownerKey); }

		/// <summary>The owner's rights keyed by their names, to be given to another owner.</summary>
		public RightList CloneRightList(string ownerKey)
		{
			RightList list = ReadRights(Store, ownerKey);
			foreach (Right r in list) r.Key = RightName(r);
			return list;
		}

		/// <summary>The owner's permission of the code; all Default when the owner has none stored.</summary>
		public SecurityPermissions GetRightPermission(string ownerKey, RightCodePermissions rightCode)
		{
			SecurityPermissions p = new SecurityPermissions();
			p.RightCode = rightCode;
			return Store.Read<SecurityPermissions>(ownerKey + "|" + RightName(p)) ?? p;
		}

		/// <summary>The owner's printing right of the code; Default when the owner has none stored.</summary>
		public SecurityPrinting GetRightPrinting(string ownerKey, RightCodePrintings rightCode)
		{
			SecurityPrinting p = new SecurityPrinting();
			p.RightCode = rightCode;
			return Store.Read<SecurityPrinting>(ownerKey + "|" + RightName(p)) ?? p;
		}

		public void UpdateRightsByOwner(string ownerKey, RightList rightList) { SaveRights(Store, ownerKey, rightList, false); }
	}

	public partial class UserAccess
	{
		public RightList GetUserPrintingRights(string userKey)
		{
			return OwnRights(userKey, typeof(SecurityPrinting));
		}

		public RightList GetUserPrivilegeRights(string userKey)
		{
			return OwnRights(userKey, typeof(SecurityPrivilege));
		}

		/// <summary>The name of the user with the ID as lists show it.</summary>
		public string GetUsersFriendlyName(string userId)
		{
			User u = AddressBookMaster.FindUser(Store, userId);
			if (u == null) throw new MxRecordNotFoundException("The user was not found.");
			return OptionAccess.UserDisplayName(u);
		}

		/// <summary>The ID of the user's time zone; empty when none is set.</summary>
		public string GetUserTimeZoneID(string userKey)
		{
			ConfigSetting s = Setting(userKey, "TimeZone", false);
			return s == null || s.StringValue.IsNull ? "" : s.StringValue.Value;
		}
	}

	public partial class ConfigSettingAccess
	{
		private void SaveUserInteger(string userKey, string keyCode, int value)
		{
			ConfigSetting s = UserSetting(userKey, keyCode);
			s.IntegerValue.Value = value;
			Save(s);
		}

		public void SetMyWorkDayForceStartup(string userKey, int option) { SaveUserInteger(userKey, "MyWorkDayForceStartup", option); }
		public void SetMyWorkDayShowDashboards(string userKey, bool option) { SaveUserInteger(userKey, "MyWorkDayShowDashboards", option ? 1 : 0); }
		public void SetMyWorkDayShowTasksAndAppointments(string userKey, bool option) { SaveUserInteger(userKey, "MyWorkDayShowTasksAndAppointments", option ? 1 : 0); }
		public void SetMyWorkDayShowAnnouncements(string userKey, bool option) { SaveUserInteger(userKey, "MyWorkDayShowAnnouncements", option ? 1 : 0); }

		/// <summary>Sets the favorite list that the user's module opens with.</summary>
		public void SetDefaultStartupFavoriteList(string userKey, string moduleName, string favoriteListKey)
		{
			ReadObject<FavoriteList>(favoriteListKey);
			SaveUserString(userKey, "DefaultStartupFavoriteList." + moduleName, favoriteListKey);
		}

		/// <summary>The key of the favorite list that the user's module opens with; empty when none is set.</summary>
		public string GetDefaultStartupFavoriteList(string userKey, string moduleName)
		{
			return UserString(userKey, "DefaultStartupFavoriteList." + moduleName);
		}
	}

	public partial class CustomizationAccess
	{
		public CustomizationList ReadCustomizationList() { return ReadObjects<Customization, CustomizationList>(""); }

		public void UpdateCustomizationStr(CustomizationString customizationStr)
		{
			customizationStr.ModifiedBy = User.GetUserIdFromKey(UserKey);
			customizationStr.LastModifyDate = Now();
			UpdateObject(customizationStr);
		}

		public void DeleteCustomizationStr(CustomizationString customizationStr) { DeleteObject<CustomizationString>(customizationStr.Key); }

		/// <summary>Deletes all strings of the customization.</summary>
		public void ClearCustomizationStr(int customizationId)
		{
			GetCustomization(customizationId);
			foreach (CustomizationString s in ReadCustomizationStrList(customizationId, null)) Store.Delete(typeof(CustomizationString), s.Key);
		}
	}

	public partial class CustomAccess
	{
		/// <summary>Deletes the custom record (child or independent) with the key.</summary>
		public void Delete(string key)
		{
			if (!Store.Delete(typeof(CustomChild), key)) DeleteObject<CustomIndependent>(key);
		}
	}

	public partial class CurrencyAccess
	{
		public CurrencyList ReadList(string search, int max) { return ReadObjects<Currency, CurrencyList>(search, max); }

		/// <summary>The currency definitions of the address book.</summary>
		public CurrencyList ReadDefList() { return ReadObjects<Currency, CurrencyList>(""); }
	}

	public partial class MxSearchString
	{
		/// <summary>The value that stands for the salespeople of the current user's teams.</summary>
		public const string AllMySalespeopleCode = "@MYSALESPEOPLE";

		/// <summary>Whether the value stands for users rather than naming one (current user, public, my territories or salespeople).</summary>
		public static bool IsPredefinedUserConstant(string value)
		{
			foreach (string code in new string[] { UserCurrentCode, UserPublicCode, AllMyTerritoriesCode, AllMySalespeopleCode })
				if (string.Equals(value, code, StringComparison.OrdinalIgnoreCase)) return true;
			return false;
		}
	}

	public partial class GlobalAccess
	{
		/// <summary>The key of the address book kept in the database; empty when none is.</summary>
		public string GetAddressBook(string dbServer, string database)
		{
			foreach (AddressBook ab in ReadAddressBookList())
				if (string.Equals(Path.GetFileNameWithoutExtension(ab.Path.Value), database, StringComparison.OrdinalIgnoreCase)) return ab.Key;
			return "";
		}
	}

	public partial class AddressBookMaster
	{
		public string LoginAuth(string addressBookKey, bool administrator) { return new AddressBookMaster(addressBookKey).LoginAuth(administrator); }

		/// <summary>The name of the address book of the login.</summary>
		public string GetConnectionAddressBookName(string loginString)
		{
			string userKey;
			StoreOfLogin(loginString, out userKey);
			return FindAddressBook(loginString.Substring(0, loginString.IndexOf(':'))).Name.Value;
		}

		/// <summary>The customization with its strings as XML, in the form ImportXmlToDb reads.</summary>
		public string ExportToXMLFromDb(int customizationId, string loginString)
		{
			CustomizationAccess access = new CustomizationAccess(loginString);
			Customization c = access.GetCustomization(customizationId);
			StringBuilder sb = new StringBuilder();
			using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
			{
				w.WriteStartElement(Customization.XmlTag_Customization);
				w.WriteElementString(Customization.XmlTag_Customization_ID, c.CustomizationId.ToString());
				w.WriteElementString(Customization.XmlTag_Description, c.Description ?? "");
				w.WriteElementString(Customization.XmlTag_Modify_By, c.ModifiedBy ?? "");
				w.WriteElementString(Customization.XmlTag_Last_Modify_Date, c.LastModifyDate ?? "");
				w.WriteStartElement(Customization.XmlTag_Customization_Strings);
				foreach (CustomizationString s in access.ReadCustomizationStrList(customizationId, null))
				{
					w.WriteStartElement(Customization.XmlTag_String);
					w.WriteElementString(Customization.XmlTag_Type, s.CustomizationType ?? "");
					w.WriteElementString(Customization.XmlTag_Resource_Category, s.ResourceType.ToString());
					w.WriteElementString(Customization.XmlTag_Resource_ID, s.ResourceId ?? "");
					w.WriteElementString(Customization.XmlTag_Default_Value, s.DefaultValue ?? "");
					w.WriteElementString(Customization.XmlTag_Custom_Value, s.Value ?? "");
					w.WriteElementString(Customization.XmlTag_Comment, s.Comment ?? "");
					w.WriteEndElement();
				}
				w.WriteEndElement();
				w.WriteEndElement();
			}
			return sb.ToString();
		}

		/// <summary>Writes the customization's XML to the file.</summary>
		public void ExportFromDb(int customizationId, string filePath, string loginString)
		{
			File.WriteAllText(filePath, ExportToXMLFromDb(customizationId, loginString), Encoding.UTF8);
		}
	}
}
