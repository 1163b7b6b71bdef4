namespace Valraria.External
{
	/// <summary>The customer portal's older names of the address book's kinds of entry: organization, contact, address (individual).</summary>
	public partial class ObjectType
	{
		public const int AdditionalOrganization = Company;
		public const int AdditionalContact = Contact;
		public const int AdditionalAddress = Individual;
		public const int Case = CsCase;
	}

	/// <summary>The object types as the customer portal's notes tab names them: the three kinds of address-book entry and the records with notes.</summary>
	public static class MaxBaseClass
	{
		public const int abEntryObjectType = ObjectType.AbEntry;
		public const int workgroupObjectType = ObjectType.AdditionalOrganization;
		public const int publicAddressBookObjectType = ObjectType.AdditionalContact;
		public const int publicAddressBookReadOnlyObjectType = ObjectType.AdditionalAddress;
		public const int csCaseObjectType = ObjectType.CsCase;
		public const int oppObjectType = ObjectType.Opportunity;
		public const int promoObjectType = ObjectType.Campaign;
		public const int userObjectType = ObjectType.User;
		public const int groupObjectType = ObjectType.Group;
	}
}
