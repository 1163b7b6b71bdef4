/*
 * Declares serializable list types for customizations and their strings, plus CustomizationAccess
 * with a login-string constructor and an AddressBookMaster factory that creates it.
 */
using System;

namespace Valraria.Data
{
	[Serializable]
	public class CustomizationList : MxList<Customization> { }

	[Serializable]
	public class CustomizationStringList : MxList<CustomizationString> { }

	public partial class CustomizationAccess : MxAccess
	{
		public CustomizationAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public CustomizationAccess CreateCustomizationAccess(string loginString) { return new CustomizationAccess(loginString); }
	}
}
