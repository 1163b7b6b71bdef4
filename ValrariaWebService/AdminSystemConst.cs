/*
 * Defines the int-backed enumerations for statuses, rights, setup targets and other codes used by
 * the service's data classes. Every member has an explicit number, except in CustomizationResType
 * and CustomizationAction, whose values follow declaration order from 0. A cast to or from int
 * uses these written numbers, not the order of the lines, so members listed out of numeric order
 * still keep their values.
 */
using System;
using System.Web;

    /// <summary>
    /// SuspendedByFatorErr (6) and SuspendedManually (16) share their numbers with
    /// ActivitySubscriberStatus, but Complete is 13 here and 3 there, so casting through int
    /// between the two keeps only the suspend meanings.
    /// </summary>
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
        
    }

    /// <summary>
    /// No member is 0, so a field of this type that is never assigned holds a value that names no
    /// member.
    /// </summary>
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
        CompleteReasons= 17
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
    }

    /// <summary>
    /// No member is 0 here either, so an unassigned CampaignType matches none of the three kinds.
    /// </summary>
    public enum CampaignType:int
    {
        TraditionalCampaign = 30,
        OngoingAutomatedCampaign = 15,
        FixedDateAutomatedCampaign = 10,
    }

    /// <summary>
    /// Test states sit at no fixed offset from the live ones: Complete is 3 but TestComplete is 8,
    /// and Failed is 99 but TestFailed is 100, so one cannot be computed from the other.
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

    /// <summary>
    /// Optional is 0, so an unassigned MandatoryDefinition, such as a new MandatoryFieldDef.Value,
    /// reads as Optional.
    /// </summary>
    public enum MandatoryDefinition: int
    {
       Optional =0,
       Mandatory =1,
       AlwaysMandatory =2    
    }

    /// <summary>
    /// Values run without gaps from 0 (AddressBook) to 17 (ActionPlanLibrary), 18 codes in all,
    /// though listed mostly from high to low.
    /// </summary>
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

    /// <summary>
    /// Privilege codes run without gaps from 0 to 13.
    /// </summary>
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
    /// <summary>
    /// Output codes cover 0 to 6 with no gaps, listed out of numeric order.
    /// </summary>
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

    /// <summary>
    /// Default is 0, the value an unassigned RightValues field holds; Grant is 1 and Deny is 2.
    /// </summary>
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
        Attachment=1,
        AutoCampaignEmailAttachment=0
    }
    public enum LibraryDataType : int
    {
        LinkedDocument=10,
        EmbededDocument=9,
        Note=5,
        Folder=0
    }
    public enum DatabaseType : int
    {
        //'0 = Valraria (default SQL Valraria), 1 = MSDE
        MSSQLExpress=1,
        MSSQL=0,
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

    /// <summary>
    /// Values follow declaration order, Unknown 0 through Common 7, so inserting a member before
    /// the end shifts every later number and changes what stored values mean.
    /// </summary>
    public enum CustomizationResType:int
    {
        Unknown,
        EntityCategoryDef,
        EntityCategoryEntry,
        Menu,
        Dialog,
        Field,
        String,
        Common,
    }
    
    /// <summary>
    /// Implicit values are Reset 0, Overwrite 1 and Merge 2, so an unassigned field reads as Reset.
    /// </summary>
    public enum CustomizationAction:int
    {
        Reset,
        Overwrite,
        Merge,
    }

    /// <summary>
    /// Months are zero-based: a DateTime.Month of 4 (April) corresponds to April = 3, one less than
    /// the calendar number.
    /// </summary>
    public enum FiscalYearStartMonth:int
    {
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
