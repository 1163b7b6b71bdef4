using System;

namespace Valraria.Data
{
	public partial class AddressAccess : MxAccess
	{
		public AddressAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public AddressAccess CreateAddressAccess(string loginString) { return new AddressAccess(loginString); }
	}
}
