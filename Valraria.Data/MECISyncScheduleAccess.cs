/*
 * AddressBookMaster creates an MECISyncScheduleAccess, which hands the given login string to
 * MxAccess.
 */
using System;

namespace Valraria.Data
{
	public partial class MECISyncScheduleAccess : MxAccess
	{
		public MECISyncScheduleAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public MECISyncScheduleAccess CreateMECISyncScheduleAccess(string loginString) { return new MECISyncScheduleAccess(loginString); }
	}
}
