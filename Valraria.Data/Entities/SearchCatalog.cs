

/*
 * SearchCatalog holds a saved search: owner and access, name, a record limit, a list option, flags
 * for each record kind and an optional column setup. The empty constructor leaves every value
 * field as its initializer created it.
 */
namespace Valraria.Data
{
	public partial class SearchCatalog : MxAbObject
	{
	    public SearchCatalog()
	    {
	    }


	    public MxString Owner = new MxString();
	    public MxString ReadAccess = new MxString();
	    public MxString Name = new MxString();
	    public MxInteger MaximumNumberOfRecords = new MxInteger();
	    public MxInteger ModifyCurrentListOption = new MxInteger();
	    /// <summary>
	    /// The flags come in groups for address book entries, opportunities, campaigns and customer
	    /// service cases. Each group starts with an Or flag and a PromptValues flag and then lists
	    /// kind or status flags, except the customer service group, which has only those two.
	    /// </summary>
	    public MxBoolean PropertyAbEntryOr = new MxBoolean();
	    public MxBoolean PropertyAbEntryPromptValues = new MxBoolean();
	    public MxBoolean PropertyAbEntryContact = new MxBoolean();
	    public MxBoolean PropertyAbEntryIndividual = new MxBoolean();
	    public MxBoolean PropertyAbEntryCompany = new MxBoolean();
	    public MxBoolean PropertyAbEntryNotLeadsOnly = new MxBoolean();
	    public MxBoolean PropertyAbEntryLeadsOnly = new MxBoolean();
	    public MxBoolean PropertyAbEntryMyLeadsOnly = new MxBoolean();
	    public MxBoolean PropertyOpportunityOr = new MxBoolean();
	    public MxBoolean PropertyOpportunityPromptValues = new MxBoolean();
	    public MxBoolean PropertyOpportunityNew = new MxBoolean();
	    public MxBoolean PropertyOpportunityInProgress = new MxBoolean();
	    public MxBoolean PropertyOpportunityWon = new MxBoolean();
	    public MxBoolean PropertyOpportunityLost = new MxBoolean();
	    public MxBoolean PropertyOpportunityAbandoned = new MxBoolean();
	    public MxBoolean PropertyOpportunitySuspended = new MxBoolean();
	    public MxBoolean PropertyCampaignOr = new MxBoolean();
	    public MxBoolean PropertyCampaignPromptValues = new MxBoolean();
	    public MxBoolean PropertyCampaignNew = new MxBoolean();
	    public MxBoolean PropertyCampaignInProgress = new MxBoolean();
	    public MxBoolean PropertyCampaignCompleted = new MxBoolean();
	    public MxBoolean PropertyCampaignAbandoned = new MxBoolean();
	    public MxBoolean PropertyCampaignSuspended = new MxBoolean();
	    public MxBoolean PropertyCSCaseOr = new MxBoolean();
	    public MxBoolean PropertyCSCasePromptValues = new MxBoolean();
	    /// <summary>
	    /// AssociatedColumnSetup is a value object, while AssociatedColumnSetupName and DisplayName
	    /// are plain strings that are null until set, as in FavoriteList.
	    /// </summary>
	    public MxString AssociatedColumnSetup = new MxString();
	    public string AssociatedColumnSetupName;
	    public string DisplayName;
	}
}
