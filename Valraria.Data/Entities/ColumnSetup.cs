

namespace Valraria.Data
{
	/// <summary>Column setup lists are bound to list controls by their DisplayValue and Key.</summary>
	[System.ComponentModel.TypeDescriptionProvider(typeof(FieldDescriptionProvider))]
	public partial class ColumnSetup : MxAbObject
	{
	    public ColumnSetup()
	    {
	    }


	    public MxString Name = new MxString();
	    public MxInteger ObjectType = new MxInteger();
	    public MxDateTime LastModifyDate = new MxDateTime();
	    public MxString Owner = new MxString() { MustBeUserOrGroupKey = true };
	    public MxString ReadAccess = new MxString() { MustBeUserOrGroupKey = true };
	    public MxInteger ColumnSetupId = new MxInteger();
	    /// <summary>The kind of records the setup shows: AbEntry, Opportunity, CSCase, Campaign.</summary>
	    public MxString ColumnSetupType = new MxString();
	    /// <summary>Whether the setup is hidden from the lists.</summary>
	    public MxBoolean VisibilityCheck = new MxBoolean();
	    private string displayValue;
	    /// <summary>The text the lists show for the setup: its name unless another is given.</summary>
	    public string DisplayValue { get { return displayValue ?? Name.Value; } set { displayValue = value; } }
	    public const string QuotasViewColumnSetupKey = "ColumnSetup-QUOTASVIEW";
	}
}
