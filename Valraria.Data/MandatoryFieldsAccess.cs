using System;

namespace Valraria.Data
{
	public partial class MandatoryFieldsAccess : MxAccess
	{
		public MandatoryFieldsAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public MandatoryFieldsAccess CreateMandatoryFieldsAccess(string loginString) { return new MandatoryFieldsAccess(loginString); }
	}
}
