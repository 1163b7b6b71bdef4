using System;

namespace Valraria.Data
{
	public partial class GroupAccess
	{
		/// <summary>The security groups of the address book.</summary>
		public GroupList GetSystemGroupList()
		{
			return ReadObjects<Group, GroupList>("");
		}

		/// <summary>Deletes the security group and its memberships; fails when there is no such group.</summary>
		public void Delete(string key)
		{
			DeleteObject<Group>(key);
			foreach (GroupMember m in Store.ReadAll<GroupMember>())
				if (m.GroupKey.Value == key) Store.Delete(typeof(GroupMember), m.Key);
		}
	}
}
