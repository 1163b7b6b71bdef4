/*
 * GroupList is a serializable list of Group, and AddressBookMaster creates a GroupAccess bound to
 * a login string.
 */
using System;

namespace Valraria.Data
{
	[Serializable]
	public class GroupList : MxList<Group> { }

	public partial class GroupAccess : MxAccess
	{
		public GroupAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public GroupAccess CreateGroupAccess(string loginString) { return new GroupAccess(loginString); }
	}
}
