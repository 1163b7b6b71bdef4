/*
 * Declares CurrencyAccess with a login-string constructor and an AddressBookMaster factory that
 * creates it.
 */
using System;

namespace Valraria.Data
{
	public partial class CurrencyAccess : MxAccess
	{
		public CurrencyAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public CurrencyAccess CreateCurrencyAccess(string loginString) { return new CurrencyAccess(loginString); }
	}
}
