using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Valraria.Data
{
	/// <summary>
	/// Security rights of an owner (a group or a user): each right is stored as its own record under
	/// the key "owner key|right name"; a right's name is its type and code ("SecurityRole/Administrator"),
	/// or for a plain right the key it is given.
	/// </summary>
	public partial class RightAccess
	{
		internal static readonly Type[] RightTypes = { typeof(Right), typeof(SecurityPermissions), typeof(SecurityPrinting), typeof(SecurityRole), typeof(SecurityPrivilege) };

		internal static string RightName(Right right)
		{
			FieldInfo code = right.GetType().GetField("RightCode");
			if (code != null) return right.GetType().Name + "/" + Convert.ToString(code.GetValue(right));
			string key = right.Key ?? "";
			string name = key.Substring(key.IndexOf('|') + 1);
			if (name.Length == 0) throw new MxValidationException("The right has no key.");
			return name;
		}

		/// <summary>The rights stored for the owner, in the order of the right types.</summary>
		internal static RightList ReadRights(AbStore store, string ownerKey)
		{
			RightList list = new RightList();
			MethodInfo readAll = typeof(AbStore).GetMethod("ReadAll");
			foreach (Type t in RightTypes)
				foreach (Right r in (System.Collections.IEnumerable)readAll.MakeGenericMethod(t).Invoke(store, null))
					if (r.Key.StartsWith(ownerKey + "|", StringComparison.Ordinal)) list.Add(r);
			return list;
		}

		/// <summary>Stores each right under the owner; with insert, fails on a right the owner already has.</summary>
		internal static void SaveRights(AbStore store, string ownerKey, RightList rights, bool insert)
		{
			foreach (Right r in rights)
			{
				string key = ownerKey + "|" + RightName(r);
				if (insert && store.Read(r.GetType(), key)) throw new MxValidationException("The right already exists.");
				r.Key = key;
				store.Save(r);
			}
		}

		/// <summary>Deletes the owner's right with the key; fails when the owner has no such right.</summary>
		public void Delete(string ownerKey, string rightKey)
		{
			if (!string.IsNullOrEmpty(rightKey))
				foreach (Type t in RightTypes)
					if (Store.Delete(t, rightKey.StartsWith(ownerKey + "|", StringComparison.Ordinal) ? rightKey : ownerKey + "|" + rightKey)) return;
			throw new MxRecordNotFoundException("The right was not found.");
		}

		/// <summary>
		/// The user's rights combined with the groups' rights: each value the user leaves at Default takes
		/// Grant when a group grants it, else Deny when a group denies it.
		/// </summary>
		public RightList GetCompoundUserRightList(RightList userRightList, GroupList groupList)
		{
			List<RightList> groupRights = new List<RightList>();
			foreach (Group g in groupList) groupRights.Add(ReadRights(Store, g.Key));
			RightList result = new RightList();
			foreach (Right r in userRightList)
			{
				Right c = (Right)Activator.CreateInstance(r.GetType());
				foreach (FieldInfo f in r.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(c, f.GetValue(r));
				string suffix = null;
				foreach (FieldInfo f in r.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (f.FieldType != typeof(RightValues) || (RightValues)f.GetValue(r) != RightValues.Default) continue;
					RightValues v = RightValues.Default;
					suffix = suffix ?? "|" + RightName(r);
					foreach (RightList rights in groupRights)
						foreach (Right gr in rights)
							if (gr.GetType() == r.GetType() && gr.Key.EndsWith(suffix, StringComparison.Ordinal))
							{
								RightValues gv = (RightValues)f.GetValue(gr);
								if (gv == RightValues.Grant || (gv == RightValues.Deny && v == RightValues.Default)) v = gv;
							}
					f.SetValue(c, v);
				}
				result.Add(c);
			}
			return result;
		}

		/// <summary>Stores the user's effective rights: the user's rights combined with those of the user's groups.</summary>
		public void RebuildUserEffectiveRights(string userKey)
		{
			User user = ReadObject<User>(userKey);
			GroupList groups = new GroupList();
			foreach (GroupMember m in Store.ReadAll<GroupMember>())
				if (m.UserKey.Value == userKey)
				{
					Group g = Store.Read<Group>(m.GroupKey.Value);
					if (g != null) groups.Add(g);
				}
			RightList effective = GetCompoundUserRightList(ReadRights(Store, user.Key), groups);
			foreach (Right r in ReadRights(Store, "Effective:" + userKey)) Store.Delete(r.GetType(), r.Key);
			SaveRights(Store, "Effective:" + userKey, effective, false);
		}
	}

	public partial class UserAccess
	{
		/// <summary>Stores the user's rights; a user role also sets the user's right of that name.</summary>
		public void UpdateUserRights(string userKey, RightList rightList)
		{
			User user = ReadObject<User>(userKey);
			foreach (Right r in rightList)
			{
				SecurityRole role = r as SecurityRole;
				FieldInfo f = role == null ? null : typeof(User.RightsClass).GetField(role.RightCode.ToString());
				MxBoolean value = f == null ? null : f.GetValue(user.Rights) as MxBoolean;
				if (value == null) continue;
				if (role.Access == RightValues.Default) value.SetNull();
				else value.Value = role.Access == RightValues.Grant;
			}
			SaveObject(user);
			RightAccess.SaveRights(Store, userKey, rightList, false);
			RightAccess.ApplyEffectiveRights(Store, LoginString, userKey);
		}
	}

	public partial class GroupAccess
	{
		/// <summary>Adds a security group.</summary>
		public void Insert(Group group)
		{
			if (group.Name.IsEmpty) throw new MxValidationException("The group needs a name.");
			InsertObject(group);
		}

		/// <summary>The members of the group, with the group's ID and each user's name; none for a group not stored yet (no key).</summary>
		public GroupMemberList GetGroupMemberList(string groupKey)
		{
			if (string.IsNullOrEmpty(groupKey)) return new GroupMemberList();
			Group group = ReadObject<Group>(groupKey);
			GroupMemberList list = new GroupMemberList();
			foreach (GroupMember m in Store.ReadAll<GroupMember>())
			{
				if (m.GroupKey.Value != groupKey) continue;
				User u = Store.Read<User>(m.UserKey.Value);
				m.Group = groupKey;
				m.GroupId = group.Id.Value;
				m.User = m.UserKey.Value;
				m.UserName = u == null ? User.GetUserIdFromKey(m.UserKey.Value) : OptionAccess.UserDisplayName(u);
				list.Add(m);
			}
			return list;
		}

		/// <summary>Gives the group its rights; fails when the group has one of them already.</summary>
		public void CreateGroupRights(string groupKey, RightList rightList)
		{
			ReadObject<Group>(groupKey);
			RightAccess.SaveRights(Store, groupKey, rightList, true);
			RightAccess.ApplyGroupRights(Store, LoginString, groupKey);
		}

		/// <summary>Sets the group's rights, adding those it lacks.</summary>
		public void UpdateGroupRights(string groupKey, RightList rightList)
		{
			ReadObject<Group>(groupKey);
			RightAccess.SaveRights(Store, groupKey, rightList, false);
			RightAccess.ApplyGroupRights(Store, LoginString, groupKey);
		}

		/// <summary>Copies of the group's rights keyed by their names, to be given to another group.</summary>
		public RightList CloneGroupRights(string fromGroupKey)
		{
			ReadObject<Group>(fromGroupKey);
			RightList list = RightAccess.ReadRights(Store, fromGroupKey);
			foreach (Right r in list) r.Key = RightAccess.RightName(r);
			return list;
		}
	}

	public partial class TeamAccess
	{
		/// <summary>Makes the user the team's leader and its other members plain members; an empty user key leaves the team without a leader.</summary>
		public void SetTeamLeader(string teamKey, string userKey)
		{
			ReadObject<Team>(teamKey);
			bool found = string.IsNullOrEmpty(userKey);
			foreach (TeamMember m in Store.ReadAll<TeamMember>())
			{
				if (m.Team != teamKey) continue;
				bool leader = m.User == userKey;
				found |= leader;
				m.MemberRole = leader ? TeamMemberRoles.Leader : TeamMemberRoles.Member;
				SaveObject(m);
			}
			if (!found) throw new MxRecordNotFoundException("The user is not a member of the team.");
		}
	}

	public partial class TerritoryAccess
	{
		public void Update(Territory territory)
		{
			territory.ModifiedBy.Value = User.GetUserIdFromKey(UserKey);
			territory.LastModifyDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			UpdateObject(territory);
		}
	}

	[Serializable]
	public class ResourceList : MxList<Resource> { }

	public partial class ResourceAccess
	{
		/// <summary>The resources that are locations.</summary>
		public ResourceList GetLocationList() { return OfType(ResourceType.Locations); }

		private ResourceList OfType(ResourceType type)
		{
			ResourceList list = new ResourceList();
			foreach (Resource r in Store.ReadAll<Resource>())
				if (r.Type == type) list.Add(r);
			return list;
		}
	}

	public partial class CurrencyAccess
	{
		public void Delete(string currencyKey) { DeleteObject<Currency>(currencyKey); }
	}

	[Serializable]
	public class MECISyncScheduleList : MxList<MECISyncSchedule> { }

	public partial class MECISyncScheduleAccess
	{
		public MECISyncScheduleList ReadList(string search, int max) { return ReadObjects<MECISyncSchedule, MECISyncScheduleList>(search, max); }
	}

	public partial class ConfigSettingAccess
	{
		private ConfigSetting UserSetting(string userKey, string keyCode)
		{
			ConfigSetting s = Find("AMGR", UserIdOf(userKey), keyCode);
			if (s != null) return s;
			s = new ConfigSetting();
			s.ApplicationCode.Value = "AMGR";
			s.TaskCode.Value = UserIdOf(userKey);
			s.KeyCode.Value = keyCode;
			return s;
		}

		private void SaveUserString(string userKey, string keyCode, string value)
		{
			ConfigSetting s = UserSetting(userKey, keyCode);
			s.StringValue.Value = value;
			Save(s);
		}

		/// <summary>The user's setting of the key; empty when unset.</summary>
		private string UserString(string userKey, string keyCode)
		{
			ConfigSetting s = Find("AMGR", UserIdOf(userKey), keyCode);
			return s == null || s.StringValue.IsNull ? "" : s.StringValue.Value;
		}

		/// <summary>Sets the user's default e-mail template of the format (the template's key).</summary>
		public void SetDefaultEmailTemplate(string userKey, string emailTemplateKey, string format)
		{
			ReadObject<TemplateDocument>(emailTemplateKey);
			SaveUserString(userKey, "DefaultEmailTemplate" + format, emailTemplateKey);
		}

		/// <summary>The user's default e-mail template of the format; null when none is set (or it was deleted).</summary>
		public TemplateDocument GetDefaultEmailTemplate(string userKey, string format)
		{
			string key = UserString(userKey, "DefaultEmailTemplate" + format);
			return key.Length == 0 ? null : Store.Read<TemplateDocument>(key);
		}
	}

	public partial class MxSearchString
	{
		/// <summary>The value that stands for the territories of the current user.</summary>
		public const string AllMyTerritoriesCode = "@MYTERRITORIES";
	}

	public partial class AddressBookMaster
	{
		/// <summary>Whether mobile synchronization is turned on in the address book of the login (its MaxSyncEnabled setting).</summary>
		public bool IsMaxSyncEnabled(string loginString)
		{
			string userKey;
			AbStore store = StoreOfLogin(loginString, out userKey);
			foreach (ConfigSetting s in store.ReadAll<ConfigSetting>())
				if (s.ApplicationCode.Value == "AMGR" && string.IsNullOrEmpty(s.TaskCode.Value) && s.KeyCode.Value == "MaxSyncEnabled")
					return !s.IntegerValue.IsNull && s.IntegerValue.Value != 0;
			return false;
		}

		/// <summary>The database name of the address book of the login.</summary>
		public string GetConnectionSqlDatabaseName(string loginString)
		{
			string userKey;
			return Path.GetFileNameWithoutExtension(StoreOfLogin(loginString, out userKey).FilePath);
		}

		/// <summary>Removes the address-book database and the address books listed on it; the database administrator's login is required.</summary>
		public static void RemoveAddressBook(string dbName, string user, string password)
		{
			CheckAdmin(user, password);
			string file = DbFile(dbName);
			AbStore master = MasterStore;
			foreach (AddressBook ab in master.ReadAll<AddressBook>())
				if (string.Equals(ab.Path.Value, file, StringComparison.OrdinalIgnoreCase)) master.Delete(typeof(AddressBook), ab.Key);
			string path = Path.Combine(DataFolder, file);
			if (!File.Exists(path)) throw new MxRemoveDbException("No database " + dbName + ".");
			try { File.Delete(path); }
			catch (IOException) { throw new MxRemoveDbException("Cannot remove the database " + dbName + "."); }
		}
	}
}
