namespace Valraria.External
{
	public struct MaxFieldUDFClass
	{
		// This MaxField does not represent a UDF
		public const int None = -1;

		// Common, for Tasks/Appointments/Contacts
		public const int Common = 0;

		// Details, for Case
		public const int Details = 1;

		// Essential, for Opportunity
		public const int Essential = 2;
	}
}
