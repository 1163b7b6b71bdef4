using System;

namespace Valraria.Data
{
	public class OptionAccess : MxAccess
	{
		public OptionAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public OptionAccess CreateOptionAccess(string loginString) { return new OptionAccess(loginString); }
	}
}
