/*
 * Defines the integer enums for campaign, marketing and subscriber statuses, rights codes, library
 * item kinds, database kinds, team roles, customization actions and the fiscal year start month.
 * Many enums give a second name to an existing member, so several names share one value and
 * compare equal. A value read from storage is cast to one of these enums, so changing a number
 * changes what stored data means.
 */
using System;

namespace Valraria.Data
{
	    public enum MarketingActivityStatus:int
	    {
	        Failed = 199,
	        Abandoned = 15,
	        New = 0,
	        SuspendedByFatorErr = 6,
	        SuspendedManually = 16,
	        Complete = 13,
	        InProgress = 12,
	        Pending = 11,
	        /// <summary>
	        /// Sending and Suspended are second names, so they equal InProgress (12) and
	        /// SuspendedManually (16).
	        /// </summary>
	        Sending = InProgress,
	        Suspended = SuspendedManually,

	    }

	    public enum MarketingPlanActivityType:int
	    {
	        Email=101,
	        Print = 103,
	        Fax = 102,     
	 };
	    public enum AutomatedCampaignTestStatus: int 
	    {
	        Tested=1,
	        NotTested=0,
	    }

	    public enum CampaignReasonType : int
	    {
	        SuspendReasons=19,
	        AbandonReasons =18,
	        CompleteReasons= 17,
	        /// <summary>
	        /// Every alias here resolves to one of the three values 17, 18 or 19; for example,
	        /// Rejected equals CampaignWon.
	        /// </summary>
	        CampaignWon = CompleteReasons,
	        CampaignAbandoned = AbandonReasons,
	        CampaignSuspended = SuspendReasons,
	        Rejected = CompleteReasons,
	        Abandoned = AbandonReasons,
	        Paused = SuspendReasons,
	    }

	    public enum CampaignStatus:int
	    {
	        Completed =3,
	        Failed  = 99,
	        Suspended = 6,
	        Abandoned = 5,
	        CompleteWithFailure= 4,
	        InProcess = 2,
	        Updated = 1,
	        New = 0,
	        /// <summary>
	        /// Planning equals New (0), InProgress equals InProcess (2), and Won and Done both
	        /// equal Completed (3).
	        /// </summary>
	        Planning = New,
	        InProgress = InProcess,
	        Won = Completed,
	        Done = Completed,
	    }

	    public enum CampaignType:int
	    {
	        TraditionalCampaign = 30,
	        OngoingAutomatedCampaign = 15,
	        FixedDateAutomatedCampaign = 10,
	        /// <summary>
	        /// Every alias resolves to 30, 15 or 10: LifeEvent and CampaignMessage are the ongoing
	        /// value, and Automatic and Promotion are the fixed-date value.
	        /// </summary>
	        TYPE_TRADITIONAL = TraditionalCampaign,
	        TYPE_ONGOING = OngoingAutomatedCampaign,
	        TYPE_FIXED = FixedDateAutomatedCampaign,
	        AutomatedCampaignOngoing = OngoingAutomatedCampaign,
	        AutomatedCampaignFixedDate = FixedDateAutomatedCampaign,
	        LifeEvent = OngoingAutomatedCampaign,
	        CampaignMessage = OngoingAutomatedCampaign,
	        Automatic = FixedDateAutomatedCampaign,
	        Promotion = FixedDateAutomatedCampaign,
	    }

	    /// <summary>
	    /// The Test members use values separate from the live ones, for example TestComplete 8
	    /// against Complete 3.
	    /// </summary>
	    public enum ActivitySubscriberStatus:int
	    {
	        Failed = 99,
	        New = 1,
	        TestFailed= 100,
	        TestUnsubscribed= 105,
	        TestSuspendedManually = 9,
	        TestRetry = 103,
	        TestComplete = 8,
	        TestInProgress = 102,
	        TestNew= 7,
	        SuspendedManually = 16,
	        SuspendedByFatalErr = 6,
	        Unsubscribed = 5,
	        Retry = 4,
	        Complete = 3,
	        InProgress = 2, 

	    }

	    public enum UdfSetupFor:int  //from AdminConst: LIST_FIELDS
	    {
	        Result=5,
	        CSCase=2,
	        AbEntry=0,
	        User=4,
	        Campaign=3,
	        Opportunity=1,
	        /// <summary>
	        /// PhoneDialer is a second name for Result, so both are 5.
	        /// </summary>
	        PhoneDialer=Result,
	    }

	    public enum MandatoryFieldsOwner:int
	    {
	        CampaignTradition =6,
	        CampaignAuto=5,
	        CS=3,
	        Contact=2,
	        Individual=1,
	        Opportunity=4,
	        Company=0,
	    }

	    public enum MandatoryDefinition: int
	    {
	       Optional =0,
	       Mandatory =1,
	       AlwaysMandatory =2    
	    }

	    public enum RightCodePermissions:int
	    {
	        ActionPlanLibrary = 17,
	        Accounting = 16,
	        UserAndGroupSetup = 15,
	        KnowledgeBase = 14,
	        CustomerService =  13,
	        Campaigns=12,
	        StrategyLibrary=11,
	        Opportunities=10,
	        OrderDesk=9,
	        Dashboard=7,
	        Quota=8,
	        CompanyLibrary=6,
	        Documents=4,
	        MailingAddress=5,
	        Notes=3,
	        UdfSetup=2,
	        UDFs=1,
	        AddressBook=0
	    }

	    public enum RightCodePrivileges:int
	    {
	        ModifyNoteProperties=13,
	        AllowManageCurrrencies=12,
	        ModifyGeneralInfoOfOthers=11,
	        ModifyPrivateEntriesOfOthers=10,
	        ModifyAndDelNotesOfOthers=9,
	        ModifyDistributionField=8,
	        ModifySystemTables=7,
	        AllowSyncContacts=6,
	        AllowExport=5,
	        AllowImport=4,
	        AllowTransfer=3,
	        AllowPrivateEntries=2,
	        AllowPublicEntries=1,
	        AllowGlobalEdit=0
	    }
	    public enum RightCodePrintings:int
	    {
	        Email=3,
	        CustomReport=6,
	        Preview=5,
	        HTML=4,
	        FilePDF=2,
	        FileRTF=1,
	        Printer=0,
	    }
	    public enum RightCodeUserRoles:int
	    {
	        SalesRepresentative=5,
	        SalesManager=4,
	        KnowledgeBaseApprover=3,
	        CustomerServiceRepresentative=2,
	        CustomerServiceManager=1,
	        Administrator=0,

	    }

	    public enum RightValues:int
	    {
	        Deny=2,
	        Grant=1,
	        Default=0,
	    }

	    public enum EntityType : int
	    { 
	        Entity_AbEntry = 1
	    }

	    public enum LibraryItemType : int
	    {
	        MessageBodyTemplate=3,
	        MessageBodyItem=1,
	        /// <summary>
	        /// MessageBodyItem and Attachment both hold 1, so they compare equal.
	        /// </summary>
	        Attachment=1,
	        AutoCampaignEmailAttachment=0
	    }
	    public enum LibraryDataType : int
	    {
	        LinkedDocument=10,
	        EmbededDocument=9,
	        Note=5,
	        Folder=0,
	        /// <summary>
	        /// OLE and NOTE are second names for EmbededDocument (9) and Note (5).
	        /// </summary>
	        OLE=EmbededDocument,
	        NOTE=Note
	    }
	    public enum DatabaseType : int
	    {
	        MSSQLExpress=1,
	        MSSQL=0,
	        /// <summary>
	        /// SQLServerExpress equals MSSQLExpress (1).
	        /// </summary>
	        SQLServerExpress=MSSQLExpress,
	        SQLite=2,
	        Pervasive=3,
	    }

	    public enum MxAccessType : int
	    {
	        Valraria=0,
	        WebAccess=1,
	        Mobile=2,
	        Wireless = 3
	     }

	    public enum ResourceType:int
	    {
	        Locations=2,
	        Resources=3
	    }

	    public enum TeamMemberRights:int //rights used to replace Team rights when they are less than User's own rights.
	    {
	        Standard=2, //W: Value=2, Rights=0011
	        Audit=1,   //W: Value=1, Rights=0010
	        Edit=0      //W: Value=0, Rights=0000
	    }
	    public enum TeamMemberRoles:int
	    {
	        Leader=1,
	        Member=0,
	    }

	    public enum CustomizationResType:int
	    {
	        /// <summary>
	        /// The members have no explicit values, so they run from Unknown = 0 to Common = 7 in
	        /// the order listed.
	        /// </summary>
	        Unknown,
	        EntityCategoryDef,
	        EntityCategoryEntry,
	        Menu,
	        Dialog,
	        Field,
	        String,
	        Common,
	    }

	    public enum CustomizationAction:int
	    {
	        /// <summary>
	        /// Implicit values: Reset 0, Overwrite 1, Merge 2.
	        /// </summary>
	        Reset,
	        Overwrite,
	        Merge,
	    }

	    public enum FiscalYearStartMonth:int
	    {
	        /// <summary>
	        /// Months count from 0, so adding 1 gives the calendar month: March is 2, which gives
	        /// month 3.
	        /// </summary>
	        January=0,
	        February=1,
	        March=2,
	        April=3,
	        May=4,
	        June=5,
	        July=6,
	        August=7,
	        September=8,
	        October=9,
	        November=10,
	        December=11
	    }
}
