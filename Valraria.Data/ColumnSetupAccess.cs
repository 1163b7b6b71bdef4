using System;

namespace Valraria.Data
{
	[Serializable]
	public class ColumnSetupList : MxList<ColumnSetup> { }

	public partial class ColumnSetupAccess : MxAccess
	{
		public ColumnSetupAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public ColumnSetupAccess CreateColumnSetupAccess(string loginString) { return new ColumnSetupAccess(loginString); }
	}
}
