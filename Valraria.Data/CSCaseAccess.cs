using System;

namespace Valraria.Data
{
	public class CSCaseAccess : MxAccess
	{
		public CSCaseAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public CSCaseAccess CreateCSCaseAccess(string loginString) { return new CSCaseAccess(loginString); }
	}
}
