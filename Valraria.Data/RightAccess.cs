/*
 * Gives RightAccess a login-string constructor over MxAccess and adds a matching factory method to
 * AddressBookMaster.
 */
using System;

namespace Valraria.Data
{
	public partial class RightAccess : MxAccess
	{
		public RightAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public RightAccess CreateRightAccess(string loginString) { return new RightAccess(loginString); }
	}
}
