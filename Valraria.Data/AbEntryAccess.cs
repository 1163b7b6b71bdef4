using System;

namespace Valraria.Data
{
	public class AbEntryAccess : MxAccess
	{
		public AbEntryAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public AbEntryAccess CreateAbEntryAccess(string loginString) { return new AbEntryAccess(loginString); }
	}
}
