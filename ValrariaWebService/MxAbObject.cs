/*
 * Adds an OwnerAddressBook string to the Key inherited from MxObject and is the common base for
 * the business objects listed below. Its XmlInclude list is what lets XmlSerializer write or read
 * any of those concrete types where MxAbObject is the declared type. Subclasses reached only
 * through another type's list, such as Contact via AbEntry, still resolve through that chain.
 */
using System;
using System.Web;
using System.Xml.Serialization;

// A new subclass that may be sent as MxAbObject must be added here or to an included type's list.
// Otherwise the serializer fails on it as an unexpected type.
[Serializable]
[XmlInclude(typeof(AutoCampaignSubscribedActivityStatus))]
[XmlInclude(typeof(UdfSetup))]
[XmlInclude(typeof(Task))]
[XmlInclude(typeof(Quota))]
[XmlInclude(typeof(UdfSetupTableItem))]
[XmlInclude(typeof(ColoringRuleData))]
[XmlInclude(typeof(Option))]
[XmlInclude(typeof(Right))]
[XmlInclude(typeof(AppMember))]
[XmlInclude(typeof(Address))]
[XmlInclude(typeof(AbEntry))]
[XmlInclude(typeof(ActionPlan))]
[XmlInclude(typeof(Appointment))]
[XmlInclude(typeof(Note))]
[XmlInclude(typeof(CSCase))]
[XmlInclude(typeof(Opportunity))]
[XmlInclude(typeof(Document))]
[XmlInclude(typeof(Email))]
[XmlInclude(typeof(Group))]
[XmlInclude(typeof(Resource))]
[XmlInclude(typeof(ConfigSetting))]
[XmlInclude(typeof(TemplateDocument))]
[XmlInclude(typeof(Campaign))]
[XmlInclude(typeof(AutoCampaignTemplate))]
[XmlInclude(typeof(Library))]
[XmlInclude(typeof(OMSObject))]
[XmlInclude(typeof(AutoCampaignActivity))]
[XmlInclude(typeof(AutoCampaignSubscriber))]
[XmlInclude(typeof(Article))]
[XmlInclude(typeof(OpportunityCompletionReason))]
[XmlInclude(typeof(OpportunityStage))]
[XmlInclude(typeof(OpportunityStanding))]
[XmlInclude(typeof(OpportunitySuccessFactor))]
[XmlInclude(typeof(KeyFieldDefinitionList))]
[XmlInclude(typeof(FavoriteList))]
[XmlInclude(typeof(SearchCatalog))]
[XmlInclude(typeof(Territory))]
[XmlInclude(typeof(ColumnSetup))]
[XmlInclude(typeof(Column))]
[XmlInclude(typeof(AddressBook))]
[XmlInclude(typeof(CampaignAccount))]
[XmlInclude(typeof(NewsItem))]
[XmlInclude(typeof(CustomIndependent))]
[XmlInclude(typeof(CustomChild))]
[XmlInclude(typeof(MECISyncSchedule))]
[XmlInclude(typeof(MobileSyncSetting))]
[XmlInclude(typeof(Currency))]
[XmlInclude(typeof(Team))]
[XmlInclude(typeof(TeamMember))]
[XmlInclude(typeof(Customization))]
[XmlInclude(typeof(CustomizationString))]
[XmlInclude(typeof(CompanyLibInfo))]
[XmlInclude(typeof(ColoringRule))]
public partial class MxAbObject : MxObject
{
    public string OwnerAddressBook;
}
