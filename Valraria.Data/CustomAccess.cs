/*
 * Declares CustomAccess with a login-string constructor and an AddressBookMaster factory that
 * creates it.
 */
using System;

namespace Valraria.Data
{
	public partial class CustomAccess : MxAccess
	{
		public CustomAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public CustomAccess CreateCustomAccess(string loginString) { return new CustomAccess(loginString); }
	}
}
