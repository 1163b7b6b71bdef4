/*
 * Defines the address book entry types. AbEntry holds the fields every entry shares: phones,
 * e-mail descriptions, ownership and a current Address. Individual, Company and Contact add their
 * own name and company fields, and DefaultEntry is an Individual with nothing added. CompanyName
 * is declared separately in each subclass rather than on AbEntry, so code that reads it must first
 * cast to the concrete type.
 */
using System;
using System.Xml.Serialization;

namespace Valraria.Data
{
	[Serializable]
	public partial class AbEntry : MxAbObject
	{
	    /// <summary>
	    /// A plain bool, not an Mx value like the other fields.
	    /// </summary>
	    public bool IsPartnerFieldMandatory;
	    public MxString FullName = new MxString();
	    public MxString ClientId = new MxString();
	    public MxInteger ContactNumber = new MxInteger();
	    /// <summary>
	    /// Each of the four phone numbers has a matching Extension and Description field below.
	    /// </summary>
	    public MxString Phone1 = new MxString();
	    public MxString Phone2 = new MxString();
	    public MxString Phone3 = new MxString();
	    public MxString Phone4 = new MxString();
	    public MxString Phone1Extension = new MxString();
	    public MxString Phone2Extension = new MxString();
	    public MxString Phone3Extension = new MxString();
	    public MxString Phone4Extension = new MxString();
	    public MxString Phone1Description = new MxString();
	    public MxString Phone2Description = new MxString();
	    public MxString Phone3Description = new MxString();
	    public MxString Phone4Description = new MxString();
	    public MxString EmailAddress1 = new MxString();
	    public MxString EmailAddress1Description = new MxString();
	    public MxString EmailAddress2Description = new MxString();
	    public MxString EmailAddress3Description = new MxString();
	    public MxDateTime LastModifyDate = new MxDateTime();
	    public MxDateTime CreationDate = new MxDateTime();
	    public MxString Creator = new MxString();
	    public MxString ModifiedBy = new MxString();
	    /// <summary>
	    /// Owner and ReadAccess are flagged to take a user or group key; AccountManager is flagged
	    /// to take only a user key.
	    /// </summary>
	    public MxString Owner = new MxString() { MustBeUserOrGroupKey = true };
	    public MxString ReadAccess = new MxString() { MustBeUserOrGroupKey = true };
	    public MxString PortalPin = new MxString();
	    public MxString AccountManager = new MxString() { MustBeUserKey = true };
	    public MxInteger LeadStatus = new MxInteger();
	    public MxString Department = new MxString();
	    public MxString Division = new MxString();
	    /// <summary>
	    /// The entry embeds a whole Address object, created with the entry, so it is never null on
	    /// a new entry.
	    /// </summary>
	    public Address CurrentAddress = new Address();
	}

	[Serializable]
	public partial class Individual : AbEntry
	{
	    public MxString MrMs = new MxString();
	    public MxString FirstName = new MxString();
	    public MxString MiddleName = new MxString();
	    public MxString LastName = new MxString();
	    public MxString Position = new MxString();
	    public MxString Salutation = new MxString();
	    public MxString CompanyName = new MxString();
	    /// <summary>
	    /// Individual and Company carry Territory and TerritoryStatus; Contact has Parent,
	    /// ParentKey and ReportsTo instead.
	    /// </summary>
	    public MxString Territory = new MxString();
	    public MxInteger TerritoryStatus = new MxInteger();
	}

	public partial class DefaultEntry : Individual
	{ }

	public partial class Company : AbEntry
	{
	    public MxString CompanyName = new MxString();
	    public MxString Territory = new MxString();
	    public MxInteger TerritoryStatus = new MxInteger();
	}

	public partial class Contact : AbEntry
	{
	    public MxString MrMs = new MxString();
	    public MxString FirstName = new MxString();
	    public MxString MiddleName = new MxString();
	    public MxString LastName = new MxString();
	    public MxString Position = new MxString();
	    public MxString Salutation = new MxString();
	    public MxString CompanyName = new MxString();
	    public MxString Parent = new MxString();
	    public MxString ParentKey = new MxString();
	    public MxString ReportsTo = new MxString();
	    public MxBoolean ReceivesMail = new MxBoolean();
	    public MxBoolean UseCompanyName = new MxBoolean();
	}
}
