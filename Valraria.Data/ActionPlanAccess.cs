/*
 * Adds ActionPlanAccess, an MxAccess built from a login string, and a factory method for it on
 * AddressBookMaster.
 */
using System;

namespace Valraria.Data
{
	public partial class ActionPlanAccess : MxAccess
	{
		public ActionPlanAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public ActionPlanAccess CreateActionPlanAccess(string loginString) { return new ActionPlanAccess(loginString); }
	}
}
