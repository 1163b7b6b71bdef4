using System;

namespace Valraria.Data
{
	[Serializable]
	public class UdfDefinitionList : MxList<UdfDefinition> { }

	public partial class UdfAccess : MxAccess
	{
		public UdfAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public UdfAccess CreateUdfAccess(string loginString) { return new UdfAccess(loginString); }
	}
}
