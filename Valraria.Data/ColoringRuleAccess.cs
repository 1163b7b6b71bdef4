using System;

namespace Valraria.Data
{
	public partial class ColoringRuleAccess : MxAccess
	{
		public ColoringRuleAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public ColoringRuleAccess CreateColoringRuleAccess(string loginString) { return new ColoringRuleAccess(loginString); }
	}
}
