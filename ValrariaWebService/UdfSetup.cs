/*
 * Defines user defined field setups as a serializable hierarchy: UdfSetup holds the shared naming,
 * ownership, read access, mandatory and inactive flags, parent folder and targets. Nine subclasses
 * add what each kind needs: character limits, decimal places, date options, formulas or table
 * items, or nothing in the case of a folder. The formula variants derive straight from UdfSetup,
 * so they repeat their plain counterpart's fields instead of inheriting them.
 */
using System;
using System.Web;
using System.Xml.Serialization;

/// <summary>
/// All nine subclasses are listed so XmlSerializer can handle any of them behind a UdfSetup
/// reference; a new kind missing here fails to serialize as the base.
/// </summary>
[Serializable]
[XmlIncludeAttribute(typeof(UdfSetupFolder))]
[XmlIncludeAttribute(typeof(UdfSetupAlphanumeric))]
[XmlIncludeAttribute(typeof(UdfSetupAlphanumericFormula))]
[XmlIncludeAttribute(typeof(UdfSetupNumeric))]
[XmlIncludeAttribute(typeof(UdfSetupNumericFormula))]
[XmlIncludeAttribute(typeof(UdfSetupDate))]
[XmlIncludeAttribute(typeof(UdfSetupDateFormula))]
[XmlIncludeAttribute(typeof(UdfSetupTable))]
[XmlIncludeAttribute(typeof(UdfSetupYesNoTable))]
public class UdfSetup : MxAbObject
{
    public  MxString Name = new MxString();
    public  MxString AlternateSortValue = new MxString();
    public  MxDateTime CreationDate = new MxDateTime();
    public  MxString Creator = new MxString();
    public  MxString RequestedBy = new MxString();
    public  MxString Owner = new MxString();
    public  MxString ReadAccess = new MxString();
    public  MxBoolean Mandatory = new MxBoolean();
    public  MxBoolean Inactive = new MxBoolean();
    /// <summary>
    /// ParentFolder links a setup to its folder, which is itself a UdfSetupFolder.
    /// </summary>
    public  MxString ParentFolder = new MxString();
    /// <summary>
    /// Company, Individual and Contact are MxBoolean fields, while the To, For and Deletable fields
    /// below are plain bools that start false.
    /// </summary>
    public  MxBoolean Company = new MxBoolean();
    public MxBoolean Individual = new MxBoolean();
    public MxBoolean Contact = new MxBoolean();
    public bool ToContact;
    public bool ToIndividual;
    public bool ToCompany;
    public bool ForResult;
    public bool ForUser;
    public bool ForCampaign;
    public bool ForCSCase;
    public bool ForOpportunity;
    public bool ForAbEntry;
    public bool Deletable;
}
public class UdfSetupAlphanumeric : UdfSetup
{
    public MxInteger MaximumCharacters = new MxInteger();
    public MxBoolean Encrypted = new MxBoolean();
}
/// <summary>
/// Repeats MaximumCharacters and Encrypted from UdfSetupAlphanumeric because it does not derive
/// from it, and adds Formula.
/// </summary>
public class UdfSetupAlphanumericFormula : UdfSetup
{
    public MxInteger MaximumCharacters = new MxInteger();
    public MxBoolean Encrypted = new MxBoolean();
    public MxString Formula = new MxString();
}
public class UdfSetupNumeric : UdfSetup
{
    public MxInteger DecimalPlaces = new MxInteger();
}
/// <summary>
/// Repeats DecimalPlaces from UdfSetupNumeric and adds Formula.
/// </summary>
public class UdfSetupNumericFormula : UdfSetup
{
    public MxInteger DecimalPlaces = new MxInteger();
    public MxString Formula = new MxString();

}
public class UdfSetupDate : UdfSetup
{
    public MxBoolean IncludeInHotlist = new MxBoolean();
    public MxBoolean AnnuallyRecurringEvent = new MxBoolean();
    public MxBoolean AnnuallyRecurringEventWithYear = new MxBoolean();
}

/// <summary>
/// Repeats the three date flags of UdfSetupDate and adds Formula.
/// </summary>
public class UdfSetupDateFormula : UdfSetup
{
    public MxBoolean IncludeInHotlist = new MxBoolean();
    public MxBoolean AnnuallyRecurringEvent = new MxBoolean();
    public MxBoolean AnnuallyRecurringEventWithYear = new MxBoolean();
    public MxString Formula = new MxString();

}

/// <summary>
/// Adds no fields; its type marks a setup as a folder that other setups name through ParentFolder.
/// </summary>
public class UdfSetupFolder : UdfSetup
{

}


/// <summary>
/// Items has no initializer and is null until an array is assigned; SingleSelection limits choices
/// to one item.
/// </summary>
public class UdfSetupTable : UdfSetup
{
    public UdfSetupTableItem[] Items;
    public MxBoolean SingleSelection = new MxBoolean();

}

/// <summary>
/// Has Items like UdfSetupTable but no SingleSelection flag.
/// </summary>
public class UdfSetupYesNoTable : UdfSetup
{
    public UdfSetupTableItem[] Items;
}
