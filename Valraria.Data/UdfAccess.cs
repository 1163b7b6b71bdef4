using System;

namespace Valraria.Data
{
	public class UdfAccess : MxAccess
	{
		public UdfAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public UdfAccess CreateUdfAccess(string loginString) { return new UdfAccess(loginString); }
	}
}
