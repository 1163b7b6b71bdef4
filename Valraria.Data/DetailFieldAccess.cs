using System;

namespace Valraria.Data
{
	public partial class DetailFieldAccess : MxAccess
	{
		public DetailFieldAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public DetailFieldAccess CreateDetailFieldAccess(string loginString) { return new DetailFieldAccess(loginString); }
	}
}
