using System;

namespace Valraria.Data
{
	[Serializable]
	public class CustomizationStringList : MxList<CustomizationString> { }

	public class CustomizationAccess : MxAccess
	{
		public CustomizationAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public CustomizationAccess CreateCustomizationAccess(string loginString) { return new CustomizationAccess(loginString); }
	}
}
