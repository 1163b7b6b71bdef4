/*
 * Gives TaskAccess a login-string constructor over MxAccess and adds a matching factory method to
 * AddressBookMaster.
 */
using System;

namespace Valraria.Data
{
	public partial class TaskAccess : MxAccess
	{
		public TaskAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public TaskAccess CreateTaskAccess(string loginString) { return new TaskAccess(loginString); }
	}
}
