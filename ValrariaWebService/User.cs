/*
 * Defines the members that can be attached to appointments and the full user profile built on
 * them. AppMember holds display data as plain fields and includes User through XmlInclude, so an
 * AppMember array can carry complete User objects. User nests seven settings groups, each its own
 * MxAbObject subclass, and creates one instance of each, so a newly constructed User has no null
 * group. XmlSerializer names elements after fields, so renaming any field here changes the XML
 * shape that callers send and receive.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;

/// <summary>
/// Lets elements typed as AppMember, including those in Appointment's Locations, Resources and
/// Users arrays, be User instances on the wire.
/// </summary>
[Serializable]
[XmlInclude(typeof(User))]
public class AppMember : MxAbObject
{
    /// <summary>
    /// XmlSerializer builds instances through this public parameterless constructor. Adding another
    /// constructor without keeping this one would stop deserialization.
    /// </summary>
    public AppMember()
    { }

    /// <summary>
    /// Unlike User's wrapped fields, these display fields are plain strings and an int, so they
    /// start null or 0 instead of as fresh wrapper objects.
    /// </summary>
    public string Id;
    public String ColorRef;
    public int LegendCheck;
    public string DisplayRsvp;
    public string DisplayName;
}

public class User : AppMember
{
    /// <summary>
    /// A plain int with no initializer, so it is 0 on a new User.
    /// </summary>
    public int UtcOffsetNullValue;

    /// <summary>
    /// Each group derives from MxAbObject, so every group carries its own Key and OwnerAddressBook
    /// besides its settings. The declared types match what is stored, so no XmlInclude is needed
    /// unless a subclass of a group is assigned.
    /// </summary>
    public User.DetailsClass Details = new User.DetailsClass();
    public User.RightsClass Rights = new User.RightsClass();
    public User.CalendarClass Calendar = new User.CalendarClass();
    public User.PegboardClass Pegboard = new User.PegboardClass();
    public User.EmailClass Email = new User.EmailClass();
    public User.LoggingClass Logging = new User.LoggingClass();
    public User.DefaultColumnSetupsClass DefaultColumnSetups = new User.DefaultColumnSetupsClass();
    /// <summary>
    /// UserId is a wrapped string distinct from the inherited plain-string Id; nothing here keeps
    /// the two equal.
    /// </summary>
    public MxString UserId = new MxString();
    /// <summary>
    /// AlternateDisplayName likewise sits beside the inherited DisplayName with no rule tying them
    /// together.
    /// </summary>
    public MxString AlternateDisplayName = new MxString();

    /// <summary>
    /// Personal and contact details are kept as a flat list of wrapped strings, with the address
    /// lines held inline rather than as an Address object.
    /// </summary>
    public class DetailsClass : MxAbObject
    {
        public MxString LastName = new MxString();
        public MxString MrMs = new MxString();
        public MxString FirstName = new MxString();
        public MxString Initial = new MxString();
        public MxString Position = new MxString();
        public MxString Salutation = new MxString();
        public MxString Company = new MxString();
        public MxString Department = new MxString();
        public MxString Division = new MxString();
        public MxString AddressLine1 = new MxString();
        public MxString AddressLine2 = new MxString();
        public MxString City = new MxString();
        public MxString StateProvince = new MxString();
        public MxString ZipCode = new MxString();
        public MxString Country = new MxString();
        public MxString ReportTo = new MxString();
        /// <summary>
        /// There are four phone slots, each paired with its own extension field. Unlike AbEntry,
        /// there are no per-phone descriptions.
        /// </summary>
        public MxString Phone1 = new MxString();
        public MxString Phone1Extension = new MxString();
        public MxString Phone2 = new MxString();
        public MxString Phone2Extension = new MxString();
        public MxString Phone3 = new MxString();
        public MxString Phone3Extension = new MxString();
        public MxString Phone4 = new MxString();
        public MxString Phone4Extension = new MxString();
        public MxString EmailAddress = new MxString();
        public MxString WebSite = new MxString();
    }

    /// <summary>
    /// Every permission is its own MxBoolean, created with the user. Within this class no flag
    /// implies another: Administrator, manager or representative flags do not set any Read, Insert,
    /// Modify or Delete flag, so each must be checked or assigned on its own.
    /// </summary>
    public class RightsClass : MxAbObject
    {
        //AbEntry
        public MxBoolean AbEntryRead = new MxBoolean();
        public MxBoolean AbEntryInsert = new MxBoolean();
        public MxBoolean AbEntryModify = new MxBoolean();
        public MxBoolean AbEntryDelete = new MxBoolean();
        /// <summary>
        /// The private- and public-entry flags are separate from the four AbEntry flags above, so
        /// one set can be granted without the other.
        /// </summary>
        public MxBoolean AllowPrivateEntries = new MxBoolean();
        public MxBoolean AllowModifyOtherUsersPrivateEntries = new MxBoolean();
        public MxBoolean SalesManager = new MxBoolean();
        public MxBoolean SalesRepresentative = new MxBoolean();
        public MxBoolean AllowPublicEntries = new MxBoolean();
        public MxBoolean ModifyNoteProperties = new MxBoolean();
        /// <summary>
        /// Udf and SetupUdf each get their own four-flag set; granting one set leaves the other
        /// unchanged.
        /// </summary>
        public MxBoolean UdfRead = new MxBoolean();
        public MxBoolean UdfInsert = new MxBoolean();
        public MxBoolean UdfModify = new MxBoolean();
        public MxBoolean UdfDelete = new MxBoolean();
        public MxBoolean SetupUdfRead = new MxBoolean();
        public MxBoolean SetupUdfInsert = new MxBoolean();
        public MxBoolean SetupUdfModify = new MxBoolean();
        public MxBoolean SetupUdfDelete = new MxBoolean();
        public MxBoolean AllowModifySystemTables = new MxBoolean();
        public MxBoolean NoteRead = new MxBoolean();
        public MxBoolean NoteInsert = new MxBoolean();
        public MxBoolean NoteModify = new MxBoolean();
        public MxBoolean NoteDelete = new MxBoolean();
        public MxBoolean MailingAddressRead = new MxBoolean();
        public MxBoolean MailingAddressInsert = new MxBoolean();
        public MxBoolean MailingAddressModify = new MxBoolean();
        public MxBoolean MailingAddressDelete = new MxBoolean();
        public MxBoolean DocumentRead = new MxBoolean();
        public MxBoolean DocumentInsert = new MxBoolean();
        public MxBoolean DocumentModify = new MxBoolean();
        public MxBoolean DocumentDelete = new MxBoolean();
        //Data Transfer
        public MxBoolean AllowTransferImportExport = new MxBoolean();
        public MxBoolean AllowTransfer = new MxBoolean();
        public MxBoolean AllowImport = new MxBoolean();
        public MxBoolean AllowExport = new MxBoolean();
        //Opportunity
        public MxBoolean StrategyLibraryRead = new MxBoolean();
        public MxBoolean StrategyLibraryInsert = new MxBoolean();
        public MxBoolean StrategyLibraryModify = new MxBoolean();
        public MxBoolean StrategyLibraryDelete = new MxBoolean();
        public MxBoolean OpportunityRead = new MxBoolean();
        public MxBoolean OpportunityInsert = new MxBoolean();
        public MxBoolean OpportunityModify = new MxBoolean();
        public MxBoolean OpportunityDelete = new MxBoolean();
        //Data Services
        public MxBoolean CompanyLibraryRead = new MxBoolean();
        public MxBoolean CompanyLibraryInsert = new MxBoolean();
        public MxBoolean CompanyLibraryModify = new MxBoolean();
        public MxBoolean CompanyLibraryDelete = new MxBoolean();
        public MxBoolean QuotaRead = new MxBoolean();
        public MxBoolean QuotaInsert = new MxBoolean();
        public MxBoolean QuotaModify = new MxBoolean();
        public MxBoolean QuotaDelete = new MxBoolean();
        //Dashboard
        public MxBoolean DashboardRead = new MxBoolean();
        public MxBoolean DashboardInsert = new MxBoolean();
        public MxBoolean DashboardModify = new MxBoolean();
        public MxBoolean DashboardDelete = new MxBoolean();
        //Campaign
        public MxBoolean CampaignRead = new MxBoolean();
        public MxBoolean CampaignInsert = new MxBoolean();
        public MxBoolean CampaignModify = new MxBoolean();
        public MxBoolean CampaignDelete = new MxBoolean();
        //Order Administration
        public MxBoolean OrderDeskRead = new MxBoolean();
        public MxBoolean OrderDeskInsert = new MxBoolean();
        public MxBoolean OrderDeskModify = new MxBoolean();
        public MxBoolean OrderDeskDelete = new MxBoolean();
        //CSFollowing and CSCase
        public MxBoolean CustomerServiceRead = new MxBoolean();
        public MxBoolean CustomerServiceInsert = new MxBoolean();
        public MxBoolean CustomerServiceModify = new MxBoolean();
        public MxBoolean CustomerServiceDelete = new MxBoolean();
        /// <summary>
        /// The customer service manager and representative flags are separate from the four access
        /// flags above, like SalesManager and SalesRepresentative in the first group.
        /// </summary>
        public MxBoolean CustomerServiceManager = new MxBoolean();
        public MxBoolean CustomerServiceRepresentative = new MxBoolean();
        //Knowledge Base
        public MxBoolean KnowledgeBaseRead = new MxBoolean();
        public MxBoolean KnowledgeBaseInsert = new MxBoolean();
        public MxBoolean KnowledgeBaseModify = new MxBoolean();
        public MxBoolean KnowledgeBaseDelete = new MxBoolean();
        /// <summary>
        /// KnowledgeBaseApprover is a fifth flag beside the usual four. The flags after it sit
        /// under the same section comment but are named for other areas, such as users and
        /// administration.
        /// </summary>
        public MxBoolean KnowledgeBaseApprover = new MxBoolean();
        public MxBoolean AllowGlobalEdit = new MxBoolean();
        public MxBoolean AllowModifyDeleteOtherUsersNotes = new MxBoolean();
        public MxBoolean UserRead = new MxBoolean();
        public MxBoolean UserInsert = new MxBoolean();
        public MxBoolean UserModify = new MxBoolean();
        public MxBoolean UserDelete = new MxBoolean();
        public MxBoolean AllowModifyOtherUsersGeneralInfo = new MxBoolean();
        public MxBoolean Administrator = new MxBoolean();

        public MxBoolean AllowValrariaLogin = new MxBoolean();
        public MxBoolean AllowPortalLogin = new MxBoolean();
        public MxBoolean AllowWirelessLogin = new MxBoolean();
        public MxBoolean AllowWirelessLoginLite = new MxBoolean();
        public MxBoolean AllowPublicAccess = new MxBoolean();
        public MxBoolean AllowModifyDistributionField = new MxBoolean();
        public MxBoolean AllowSyncContactsWithOutlook = new MxBoolean();
        public MxBoolean AllowManageCurrencies = new MxBoolean();

        public MxBoolean AccountingRead = new MxBoolean();
        public MxBoolean AccountingInsert = new MxBoolean();
        public MxBoolean AccountingModify = new MxBoolean();
        public MxBoolean AccountingDelete = new MxBoolean();
        public MxBoolean ActionPlanLibRead = new MxBoolean();
        public MxBoolean ActionPlanLibInsert = new MxBoolean();
        public MxBoolean ActionPlanLibModify = new MxBoolean();
        public MxBoolean ActionPlanLibDelete = new MxBoolean();
        /// <summary>
        /// Printing is allowed or blocked per output target, one flag each across seven targets, so
        /// a new target needs its own field.
        /// </summary>
        public MxBoolean AllowPrintingToPrinter = new MxBoolean();
        public MxBoolean AllowPrintingToFileRTF = new MxBoolean();
        public MxBoolean AllowPrintingToFilePDF = new MxBoolean();
        public MxBoolean AllowPrintingToEmail = new MxBoolean();
        public MxBoolean AllowPrintingToHTML = new MxBoolean();
        public MxBoolean AllowPrintingToPreview = new MxBoolean();
        public MxBoolean AllowPrintingToCustomReport = new MxBoolean();
    }

    /// <summary>
    /// Calendar preferences mix MxInteger and MxBoolean wrappers even for on/off style settings, so
    /// each field must be read through the type it is declared with.
    /// </summary>
    public class CalendarClass : MxAbObject
    {
        /// <summary>
        /// No range check is applied to the interval or working hours, so a From value later than
        /// To is stored as given.
        /// </summary>
        public MxInteger IntervalMinutes = new MxInteger();
        public MxInteger DefaultCalendarView = new MxInteger();
        public MxInteger WorkingHoursFrom = new MxInteger();
        public MxInteger WorkingHoursTo = new MxInteger();
        public MxInteger StartOfWeekDay = new MxInteger();
        /// <summary>
        /// Working days are seven separate flags, Sunday through Saturday, and StartOfWeekDay is a
        /// separate integer that is not checked against them.
        /// </summary>
        public MxBoolean WorkSunday = new MxBoolean();
        public MxBoolean WorkMonday = new MxBoolean();
        public MxBoolean WorkTuesday = new MxBoolean();
        public MxBoolean WorkWednesday = new MxBoolean();
        public MxBoolean WorkThursday = new MxBoolean();
        public MxBoolean WorkFriday = new MxBoolean();
        public MxBoolean WorkSaturday = new MxBoolean();
        /// <summary>
        /// The default alarm's on state, lead value and lead units are three separate integers, so
        /// changing the units does not rescale the value.
        /// </summary>
        public MxInteger DefaultAlarmOn = new MxInteger();
        public MxInteger DefaultAlarmLeadValue = new MxInteger();
        public MxInteger DefaultAlarmLeadUnits = new MxInteger();
        public MxString UserModify = new MxString();
        public MxString UserBusy = new MxString();
        public MxString HotlistUserModify = new MxString();
        public MxString HotlistUserBusy = new MxString();
        /// <summary>
        /// These three are MxInteger while the nearby alarm and multi-user settings are MxBoolean.
        /// Changing a field's wrapper type changes how it serializes.
        /// </summary>
        public MxInteger ForwardUnfinished = new MxInteger();
        public MxInteger IgnoreHolidays = new MxInteger();
        public MxInteger IgnoreConflictChecking = new MxInteger();
        public MxBoolean IgnoreAllAlarmsAndNotifications = new MxBoolean();
        public MxBoolean AddModifyMultiUserAppointments = new MxBoolean();
        public MxBoolean SuppressFollowUp = new MxBoolean();
        public MxInteger EmailAppointmentNotification = new MxInteger();
        public MxBoolean IncludeAbsInEmailReminders = new MxBoolean();
        public MxBoolean ShowNonWorkDays = new MxBoolean();
        public MxInteger FirstWeekOfYear = new MxInteger();
        public MxBoolean UseShortDateFormat = new MxBoolean();
        public MxString AddressFormat = new MxString();
    }

    /// <summary>
    /// Pegboard state: an integer StatusOverride with its text, plus a FoundCurrent group of icon,
    /// remarks, name and address-book entry fields that nothing here keeps in step.
    /// </summary>
    public class PegboardClass : MxAbObject
    {
        public MxInteger StatusOverride = new MxInteger();
        public MxString OutDescription = new MxString();
        public MxInteger FoundCurrentIcon = new MxInteger();
        public MxString FoundCurrentRemarks = new MxString();
        public MxString FoundCurrentName = new MxString();
        public MxString FoundCurrentAddressBookEntry = new MxString();
    }

    /// <summary>
    /// AutoSaveMinutes is stored even when AutoSave is false, and no minimum interval is enforced.
    /// </summary>
    public class EmailClass : MxAbObject
    {
        public MxBoolean ShowUnreadEmailInBlue = new MxBoolean();
        public MxBoolean ComposeMessagesInHtml = new MxBoolean();
        public MxBoolean DeleteMessageAfterSaveToDocument = new MxBoolean();
        public MxBoolean AutoSave = new MxBoolean();
        public MxInteger AutoSaveMinutes = new MxInteger();
    }

    /// <summary>
    /// Logging switches come mostly in ToNote and ToJournal pairs, each set on its own, so logging
    /// to one target says nothing about the other.
    /// </summary>
    public class LoggingClass : MxAbObject
    {
        public MxBoolean CSCaseToNote = new MxBoolean();
        public MxBoolean CSCaseToJournal = new MxBoolean();
        public MxBoolean EmailToNote = new MxBoolean();
        public MxBoolean EmailToJournal = new MxBoolean();
        public MxBoolean DocumentsToNote = new MxBoolean();
        public MxBoolean DocumentsToJournal = new MxBoolean();
        public MxBoolean LettersToNote = new MxBoolean();
        public MxBoolean LettersToJournal = new MxBoolean();
        public MxBoolean DefaultSaveEmailToDocuments = new MxBoolean();
        public MxBoolean DefaultSaveEmailBodyToNote = new MxBoolean();
        public MxBoolean ScheduleTaskToNote = new MxBoolean();
        public MxBoolean ScheduleTaskToJournal = new MxBoolean();
        public MxBoolean CompleteTaskToNote = new MxBoolean();
        public MxBoolean CompleteTaskToJournal = new MxBoolean();
        public MxBoolean OpportunitiesToNote = new MxBoolean();
        public MxBoolean OpportunitiesToJournal = new MxBoolean();
        public MxBoolean LabelsToNote = new MxBoolean();
        public MxBoolean LabelsToJournal = new MxBoolean();
        public MxBoolean EnvelopesToNote = new MxBoolean();
        public MxBoolean EnvelopesToJournal = new MxBoolean();
        public MxBoolean TimersToNote = new MxBoolean();
        public MxBoolean TimersToJournal = new MxBoolean();
        public MxBoolean CampaignsToNote = new MxBoolean();
        /// <summary>
        /// The field is named CampaignsJournal, without To, and must be used as spelled, since
        /// XmlSerializer takes element names from field names.
        /// </summary>
        public MxBoolean CampaignsJournal = new MxBoolean();
        /// <summary>
        /// Phone calls pair a combined note-and-phone-log flag with a journal flag, while
        /// ViewResultOnHangUp has no pair.
        /// </summary>
        public MxBoolean PhoneCallsToNoteAndPhoneLog = new MxBoolean();
        public MxBoolean PhoneCallsToJournal = new MxBoolean();
        public MxBoolean ViewResultOnHangUp = new MxBoolean();
    }

    /// <summary>
    /// One MxString per grid holds that grid's default column setup, so a new grid needs a new
    /// field here.
    /// </summary>
    public class DefaultColumnSetupsClass : MxAbObject
    {
        public MxString AddressBookGrid = new MxString();
        public MxString ContactGrid = new MxString();
        public MxString OpportunityGrid = new MxString();
        public MxString OpportunityFollowingGrid = new MxString();
        public MxString CustomerServiceGrid = new MxString();
        public MxString CustomerServiceFollowingGrid = new MxString();
        public MxString CampaignGrid = new MxString();
        public MxString CampaignRolesGrid = new MxString();
        public MxString TaskGrid = new MxString();
    }
}
