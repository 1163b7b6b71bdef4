using System;

namespace Valraria.Data
{
	[Serializable]
	public class AbEntryList : MxList<AbEntry> { }

	public partial class AbEntryAccess : MxAccess
	{
		public AbEntryAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public AbEntryAccess CreateAbEntryAccess(string loginString) { return new AbEntryAccess(loginString); }
	}
}
