using System;

namespace Valraria.Data
{
	[Serializable]
	public class OptionList : MxList<Option> { }

	public partial class OptionAccess : MxAccess
	{
		public OptionAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public OptionAccess CreateOptionAccess(string loginString) { return new OptionAccess(loginString); }
	}
}
