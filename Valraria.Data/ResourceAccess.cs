/*
 * Declares LocationList as a serializable MxList of AppMember, gives ResourceAccess a login-string
 * constructor over MxAbAccess, and adds its AddressBookMaster factory.
 */
using System;

namespace Valraria.Data
{
	[Serializable]
	public partial class LocationList : MxList<AppMember> { }

	public partial class ResourceAccess : MxAbAccess
	{
		public ResourceAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public ResourceAccess CreateResourceAccess(string loginString) { return new ResourceAccess(loginString); }
	}
}
