/*
 * Declares DocumentAccess with a login-string constructor and an AddressBookMaster factory that
 * creates it.
 */
using System;

namespace Valraria.Data
{
	public partial class DocumentAccess : MxAccess
	{
		public DocumentAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public DocumentAccess CreateDocumentAccess(string loginString) { return new DocumentAccess(loginString); }
	}
}
