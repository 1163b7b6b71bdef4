namespace Valraria.Data
{
	public partial class UdfAccess
	{
		// Type ids of the system fields holding a case's products and categories
		public const int ASSIGNED_PRODUCTS = 60028, CATEGORY = 60025;
	}

	public partial class CSCaseAccess
	{
		public void RefreshMandatoryFieldProperty(CSCase csCase) { new MandatoryFieldsAccess(LoginString).Apply(csCase); }
	}
}
