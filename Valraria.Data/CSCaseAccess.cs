/*
 * Declares the serializable list of CSCase, plus CSCaseAccess, which derives from MxAbAccess, and
 * AddressBookMaster's factory for it.
 */
using System;

namespace Valraria.Data
{
	[Serializable]
	public class CSCaseList : MxList<CSCase> { }

	public partial class CSCaseAccess : MxAbAccess
	{
		public CSCaseAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public CSCaseAccess CreateCSCaseAccess(string loginString) { return new CSCaseAccess(loginString); }
	}
}
