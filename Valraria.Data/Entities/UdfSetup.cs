/*
 * UdfSetup holds the settings that every user-defined field setup shares: name, sort value, audit
 * data, owner, access, mandatory and inactive flags, parent folder, and the entry kinds it applies
 * to. Each subclass adds what one field type needs: length and encryption, decimal places, date
 * recurrence, table items or a formula.
 */
using System;
using System.Xml.Serialization;

namespace Valraria.Data
{
	[Serializable]
	public partial class UdfSetup : MxAbObject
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
	    public  MxString ParentFolder = new MxString();
	    /// <summary>
	    /// Company, Individual and Contact are value objects. ToContact, ToIndividual, ToCompany
	    /// and the For flags are plain bools and are false until set.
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
	public partial class UdfSetupAlphanumeric : UdfSetup
	{
	    public MxInteger MaximumCharacters = new MxInteger();
	    public MxBoolean Encrypted = new MxBoolean();
	}
	public partial class UdfSetupAlphanumericFormula : UdfSetup
	{
	    /// <summary>
	    /// Each formula variant derives directly from UdfSetup and repeats its plain variant's
	    /// fields, so a type check for UdfSetupAlphanumeric does not match a
	    /// UdfSetupAlphanumericFormula.
	    /// </summary>
	    public MxInteger MaximumCharacters = new MxInteger();
	    public MxBoolean Encrypted = new MxBoolean();
	    public MxString Formula = new MxString();
	}
	public partial class UdfSetupNumeric : UdfSetup
	{
	    public MxInteger DecimalPlaces = new MxInteger();
	}
	public partial class UdfSetupNumericFormula : UdfSetup
	{
	    public MxInteger DecimalPlaces = new MxInteger();
	    public MxString Formula = new MxString();

	}
	public partial class UdfSetupDate : UdfSetup
	{
	    public MxBoolean IncludeInHotlist = new MxBoolean();
	    public MxBoolean AnnuallyRecurringEvent = new MxBoolean();
	    public MxBoolean AnnuallyRecurringEventWithYear = new MxBoolean();
	}

	public partial class UdfSetupDateFormula : UdfSetup
	{
	    public MxBoolean IncludeInHotlist = new MxBoolean();
	    public MxBoolean AnnuallyRecurringEvent = new MxBoolean();
	    public MxBoolean AnnuallyRecurringEventWithYear = new MxBoolean();
	    public MxString Formula = new MxString();

	}

	public partial class UdfSetupFolder : UdfSetup
	{

	}


	public partial class UdfSetupTable : UdfSetup
	{
	    /// <summary>
	    /// UdfSetupTable has an item list, created empty, and a SingleSelection flag.
	    /// UdfSetupYesNoTable has only the list, and UdfSetupFolder adds nothing.
	    /// </summary>
	    public UdfSetupTableItemList Items = new UdfSetupTableItemList();
	    public MxBoolean SingleSelection = new MxBoolean();

	}

	public partial class UdfSetupYesNoTable : UdfSetup
	{
	    public UdfSetupTableItemList Items = new UdfSetupTableItemList();
	}
}
