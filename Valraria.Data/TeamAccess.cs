/*
 * Gives TeamAccess a login-string constructor over MxAccess and adds a matching factory method to
 * AddressBookMaster.
 */
using System;

namespace Valraria.Data
{
	public partial class TeamAccess : MxAccess
	{
		public TeamAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public TeamAccess CreateTeamAccess(string loginString) { return new TeamAccess(loginString); }
	}
}
