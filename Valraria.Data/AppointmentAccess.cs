/*
 * Adds AppointmentAccess, an MxAccess built from a login string, and a factory method for it on
 * AddressBookMaster.
 */
using System;

namespace Valraria.Data
{
	public partial class AppointmentAccess : MxAccess
	{
		public AppointmentAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public AppointmentAccess CreateAppointmentAccess(string loginString) { return new AppointmentAccess(loginString); }
	}
}
