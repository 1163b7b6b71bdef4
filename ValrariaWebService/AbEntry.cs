/*
 * Defines the address-book entry shapes used for XML exchange. AbEntry carries the fields every
 * entry shares, including one Address, and Individual, Company and Contact each add their own name
 * and organisation fields on top of it. XmlInclude attributes chain from AbEntry to its three
 * subclasses and from Individual to DefaultEntry. That lets a member typed as AbEntry or
 * MxAbObject hold any of them, with XmlSerializer writing and reading the concrete type. Every
 * wrapped field starts as a new instance, so a freshly constructed entry has no null members of
 * those types.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;

/// <summary>
/// Without these includes, XmlSerializer rejects a Contact, Individual or Company met through a
/// member declared as AbEntry, because it only handles derived types it was told about.
/// </summary>
[Serializable]
[XmlInclude(typeof(Contact))]
[XmlInclude(typeof(Individual))]
[XmlInclude(typeof(Company))]
public class AbEntry : MxAbObject
{
    /// <summary>
    /// A plain bool, unlike the wrapped fields around it. It defaults to false and is always
    /// written by the serializer as a value.
    /// </summary>
    public bool IsPartnerFieldMandatory;
    public MxString FullName = new MxString();
    public MxString ClientId = new MxString();
    public MxInteger ContactNumber = new MxInteger();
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
    public MxString Owner = new MxString();
    public MxString ReadAccess = new MxString();
    public MxString PortalPin = new MxString();
    public MxString AccountManager = new MxString();
    public MxInteger LeadStatus = new MxInteger();
    public MxString Department = new MxString();
    public MxString Division = new MxString();
    /// <summary>
    /// Each entry holds exactly one address, created empty along with the entry like the other
    /// wrapped fields.
    /// </summary>
    public Address CurrentAddress = new Address();
}

/// <summary>
/// Individual and Contact are siblings under AbEntry that each declare their own person-name
/// fields, so code reading FirstName or LastName must handle each type separately.
/// </summary>
[Serializable]
[XmlInclude(typeof(DefaultEntry))]
public class Individual : AbEntry
{
    public MxString MrMs = new MxString();
    public MxString FirstName = new MxString();
    public MxString MiddleName = new MxString();
    public MxString LastName = new MxString();
    public MxString Position = new MxString();
    public MxString Salutation = new MxString();
    public MxString CompanyName = new MxString();
    public MxString Territory = new MxString();
    public MxInteger TerritoryStatus = new MxInteger();
}

/// <summary>
/// Adds no members, so it serializes like an Individual apart from its type name. Individual's
/// XmlInclude is what lets it appear where Individual is declared.
/// </summary>
public class DefaultEntry : Individual
{ }

/// <summary>
/// CompanyName, Territory and TerritoryStatus here are separate declarations from the same-named
/// fields on Individual, not shared through inheritance.
/// </summary>
public class Company : AbEntry
{
    public MxString CompanyName = new MxString();
    public MxString Territory = new MxString();
    public MxInteger TerritoryStatus = new MxInteger();
}

public class Contact : AbEntry
{
    public MxString MrMs = new MxString();
    public MxString FirstName = new MxString();
    public MxString MiddleName = new MxString();
    public MxString LastName = new MxString();
    public MxString Position = new MxString();
    public MxString Salutation = new MxString();
    public MxString CompanyName = new MxString();
    /// <summary>
    /// Parent and ParentKey are two independent strings; nothing in this class keeps the name and
    /// the key consistent.
    /// </summary>
    public MxString Parent = new MxString();
    public MxString ParentKey = new MxString();
    public MxString ReportsTo = new MxString();
    public MxBoolean ReceivesMail = new MxBoolean();
    public MxBoolean UseCompanyName = new MxBoolean();
}
