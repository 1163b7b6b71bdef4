/*
 * Stores a saved search catalog with owner, read access, name, a record limit, a current-list
 * option and a linked column setup. Its filters are Boolean flags grouped by target: entries,
 * opportunities, campaigns and cases. Each group has an Or flag and a PromptValues flag next to
 * its value flags, and all flags are created with the object.
 */
using System.Web;

public class SearchCatalog : MxAbObject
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
    /// Entry filters cover contacts, individuals and companies, and three lead options (not leads,
    /// leads only, my leads only).
    /// </summary>
    public MxBoolean PropertyAbEntryOr = new MxBoolean();
    public MxBoolean PropertyAbEntryPromptValues = new MxBoolean();
    public MxBoolean PropertyAbEntryContact = new MxBoolean();
    public MxBoolean PropertyAbEntryIndividual = new MxBoolean();
    public MxBoolean PropertyAbEntryCompany = new MxBoolean();
    public MxBoolean PropertyAbEntryNotLeadsOnly = new MxBoolean();
    public MxBoolean PropertyAbEntryLeadsOnly = new MxBoolean();
    public MxBoolean PropertyAbEntryMyLeadsOnly = new MxBoolean();
    /// <summary>
    /// Opportunity filters, one per status: new, in progress, won, lost, abandoned and suspended.
    /// </summary>
    public MxBoolean PropertyOpportunityOr = new MxBoolean();
    public MxBoolean PropertyOpportunityPromptValues = new MxBoolean();
    public MxBoolean PropertyOpportunityNew = new MxBoolean();
    public MxBoolean PropertyOpportunityInProgress = new MxBoolean();
    public MxBoolean PropertyOpportunityWon = new MxBoolean();
    public MxBoolean PropertyOpportunityLost = new MxBoolean();
    public MxBoolean PropertyOpportunityAbandoned = new MxBoolean();
    public MxBoolean PropertyOpportunitySuspended = new MxBoolean();
    /// <summary>
    /// Campaign filters, one per status: new, in progress, completed, abandoned and suspended.
    /// </summary>
    public MxBoolean PropertyCampaignOr = new MxBoolean();
    public MxBoolean PropertyCampaignPromptValues = new MxBoolean();
    public MxBoolean PropertyCampaignNew = new MxBoolean();
    public MxBoolean PropertyCampaignInProgress = new MxBoolean();
    public MxBoolean PropertyCampaignCompleted = new MxBoolean();
    public MxBoolean PropertyCampaignAbandoned = new MxBoolean();
    public MxBoolean PropertyCampaignSuspended = new MxBoolean();
    /// <summary>
    /// The CSCase group has only its Or and PromptValues flags, with no value flags.
    /// </summary>
    public MxBoolean PropertyCSCaseOr = new MxBoolean();
    public MxBoolean PropertyCSCasePromptValues = new MxBoolean();
    /// <summary>
    /// The linked setup is kept as an MxString, with its name in a plain string that starts null.
    /// </summary>
    public MxString AssociatedColumnSetup = new MxString();
    public string AssociatedColumnSetupName;
    public string DisplayName;
}
