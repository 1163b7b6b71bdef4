/*
 * Declares CompanyLibAccess with a login-string constructor and an AddressBookMaster factory that
 * creates it.
 */
using System;

namespace Valraria.Data
{
	public partial class CompanyLibAccess : MxAccess
	{
		public CompanyLibAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public CompanyLibAccess CreateCompanyLibAccess(string loginString) { return new CompanyLibAccess(loginString); }
	}
}
