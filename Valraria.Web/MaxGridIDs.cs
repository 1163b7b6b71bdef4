/*
 * Collects the grid id strings for the main lists, with nested groups for campaign, dialog and
 * hidden grids. NiceName maps an id to a display label. The dialog grids share labels with their
 * main-grid counterparts, and any id it does not list falls back to "Grid".
 */
using Valraria.Employee.Dialogs;
using Valraria.Employee.Dialogs.TabbedDialogs.Tabs;


public struct MaxGridIDs
{
    public const string AddressBook = "abGrid";
    public const string CustomerService = "cases";
    public const string Opportunities = "oppGrid";
    public const string Quotas = "quotas";
    public const string Hotlist = "tasks";
    public const string Activities = "ActivitiesGrid";
    public const string Campaigns = "campaigns";
    public const string KnowledgeBase = "articles";
    public const string Notes = "notesGrid";
    public const string Documents = "docsGrid";
    public const string Email = "emails";

    /// <summary>
    /// These ids have no case in NiceName, so they display as "Grid".
    /// </summary>
    public struct Campaign
    {
        public const string AppointmentTasks = "mgdActsApptTasks";
        public const string CampActs = "mgdCampActs";
        public const string Subscribers = "mgdSubscribers";
        public const string Testors = "mgdTestors";
    }

    /// <summary>
    /// The dialog grids get the same labels as the main Cases and Opportunities grids.
    /// </summary>
    public struct Following
    {
        public const string CustomerService = "casesDialogGrid";
        public const string Opportunities = "oppsDialogGrid";
    }


    public struct Hidden
    {
        /// <summary>
        /// Primarily used to store hidden custom fields data between postbacks.
        /// </summary>
        public const string Udfs = "UdfsHiddenGrid";
    }

    /// <summary>
    /// Gets the display name for the two main grid types used in the app
    /// </summary>
    public string NiceName(string id)
    {
        // A C# switch does not allow two case labels with the same constant value, so a new id
        // that repeats an existing string stops this from compiling. A null id goes to the default
        // case.
        switch (id)
        {
            // Main Grids
            case AddressBook:
                return "Address Book";
            case CustomerService:
                return "Customer Service Cases";
            case Opportunities:
                return "Opportunities";
            case Quotas:
                return "Quotas";
            case Hotlist:
                return "Hotlist";
            case Activities:
                return "Activities";
            case Campaigns:
                return "Campaigns";
            case KnowledgeBase:
                return "Knowledge Base Articles";
            case Notes:
                return "Notes";
            case Documents:
                return "Documents";
            case Email:
                return "Emails";

            // Dialog Grids
            case Following.CustomerService:
                return "Customer Service Cases";
            case Following.Opportunities:
                return "Opportunities";

            default:
                return "Grid";
        }
    }
}
