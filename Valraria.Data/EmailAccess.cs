using System;

namespace Valraria.Data
{
	public class EmailAccess : MxAccess
	{
		public EmailAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public EmailAccess CreateEmailAccess(string loginString) { return new EmailAccess(loginString); }
	}
}
