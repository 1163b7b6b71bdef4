using System;
using System.Web.UI;
using Valraria.Administrator;
using Valraria.Data;

/// <summary>
/// Base for admin content pages: requires a live login session and builds data-access objects from
/// the session's address book and login string.
/// </summary>
public class MaxAdminContentPage : Page
{
    protected string ContentID = string.Empty;
    protected string FormID;
    protected string EntryKey;
    protected string ContentImageUrl;
    protected AddressBookMaster ABMaster;
    protected StrResourceMgr StrResMgr;
    protected string LoginString;
    protected User CurrentUser;

    /// <summary>
    /// Master page file to use at runtime.
    /// </summary>
    private string runtimeMasterPageFile;

    /// <summary>
    /// Accessor for the runtime master
    /// </summary>
    public string RuntimeMasterPageFile
    {
        get { return runtimeMasterPageFile; }
        set { runtimeMasterPageFile = value; }
    }

    /// <summary>
    /// The master page can only be changed before or during PreInit, so it is applied here ahead of
    /// the base handler.
    /// </summary>
    protected override void OnPreInit(EventArgs e)
    {
        // set the master page using specified file
        if (runtimeMasterPageFile != null)
            MasterPageFile = runtimeMasterPageFile;

        base.OnPreInit(e);
    }

    protected override void OnLoad(EventArgs e)
    {
        // Only the address book and login string are required; the string resource manager and
        // logged-in user are read without a check and may be null.
        if (Session["maxAb"] == null || Session["loginString"] == null)
        {
            throw new SessionExpiredException();
        }
        //Base Properties.
        ABMaster = (AddressBookMaster)Session["maxAb"];
        StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        LoginString = Session["loginString"] as string;
        CurrentUser = (User)Session["loggedInUser"];
        // Reset on every load so a request without "formid" never keeps a value from an earlier
        // one.
        FormID = string.Empty;

        // Set ValrariaContentId If passed as query string parameter
        if (Request["cid"] != null)
        {
            // Stored in session so later requests without "cid" still resolve the same content
            // section.
            ContentID = Request["cid"];
            Session["MaxAdminContentID"] = ContentID;
        }
        if (Request["formid"] != null)
        {
            FormID = Request["formid"];
            // An entry key is only read when a form id is also present.
            if (Request["entrykey"] != null)
                EntryKey = Request["entrykey"];
        }
        // if not found look into session
        if (Session["MaxAdminContentID"] != null)
        {
            ContentID = Session["MaxAdminContentID"] as string;
        }

        base.OnLoad(e);
    }

    /// <summary>
    /// Create the AbEntryAccess class to be used by the page to access the database
    /// </summary>
    protected AbEntryAccess CreateAbEntryAccess()
    {
        // Each call creates a new access object bound to the current login string; OnLoad must
        // have run first or ABMaster is null.
        return ABMaster.CreateAbEntryAccess(LoginString);
    }
    /// <summary>
    /// Create the AppointmentAccess class to be used by the page to access the database
    /// </summary>
    protected AppointmentAccess CreateAppointmentAccess()
    {
        return ABMaster.CreateAppointmentAccess(LoginString);
    }
    /// <summary>
    /// Create the CampaignAccess class to be used by the page to access the database
    /// </summary>
    protected CampaignAccess CreateCampaignAccess()
    {
        return ABMaster.CreateCampaignAccess(LoginString);
    }
    /// <summary>
    /// Create the ColumnSetupAccess class to be used by the page to access the database
    /// </summary>
    protected ColumnSetupAccess CreateColumnSetupAccess()
    {
        return ABMaster.CreateColumnSetupAccess(LoginString);
    }
    /// <summary>
    /// Create the ConfigSettingAccess class to be used by the page to access the database
    /// </summary>
    protected ConfigSettingAccess CreateConfigSettingAccess()
    {
        return ABMaster.CreateConfigSettingAccess(LoginString);
    }
    /// <summary>
    /// Create the CSCaseAccess class to be used by the page to access the database
    /// </summary>
    protected CSCaseAccess CreateCSCaseAccess()
    {
        return ABMaster.CreateCSCaseAccess(LoginString);
    }
    /// <summary>
    /// Create the DetailFieldAccess class to be used by the page to access the database
    /// </summary>
    protected DetailFieldAccess CreateDetailFieldAccess()
    {
        return ABMaster.CreateDetailFieldAccess(LoginString);
    }
    /// <summary>
    /// Create the EmailAccess class to be used by the page to access the database
    /// </summary>
    protected EmailAccess CreateEmailAccess()
    {
        return ABMaster.CreateEmailAccess(LoginString);
    }
    /// <summary>
    /// Create the GroupAccess class to be used by the page to access the database
    /// </summary>
    protected GroupAccess CreateGroupAccess()
    {
        return ABMaster.CreateGroupAccess(LoginString);
    }
    /// <summary>
    /// Create the RightAccess class to be used by the page to access the database
    /// </summary>
    protected RightAccess CreateRightAccess()
    {
        return ABMaster.CreateRightAccess(LoginString);
    }
    /// <summary>
    /// Create the OppotunityAccess class to be used by the page to access the database
    /// </summary>
    protected OpportunityAccess CreateOpportunityAccess()
    {
        return ABMaster.CreateOpportunityAccess(LoginString);
    }
    /// <summary>
    /// Create the OptionAccess class to be used by the page to access the database
    /// </summary>
    protected OptionAccess CreateOptionAccess()
    {
        return ABMaster.CreateOptionAccess(LoginString);
    }
    /// <summary>
    /// Create the ResourceAccess class to be used by the page to access the database
    /// </summary>
    protected ResourceAccess CreateResourceAccess()
    {
        return ABMaster.CreateResourceAccess(LoginString);
    }
    /// <summary>
    /// Create the TeamAccess class to be used by the page to access the database
    /// </summary>
    protected TeamAccess CreateTeamAccess()
    {
        return ABMaster.CreateTeamAccess(LoginString);
    }
    /// <summary>
    /// Create the UdfAccess class to be used by the page to access the database
    /// </summary>
    protected UdfAccess CreateUdfAccess()
    {
        return ABMaster.CreateUdfAccess(LoginString);
    }
    /// <summary>
    /// Create the UserAccess class to be used by the page to access the database
    /// </summary>
    protected UserAccess CreateUserAccess()
    {
        return ABMaster.CreateUserAccess(LoginString);
    }
    /// <summary>
    /// Create the MandatoryFieldsAccess class to be used by the page to access the database
    /// </summary>
    protected MandatoryFieldsAccess CreateMandatoryFieldsAccess()
    {
        return ABMaster.CreateMandatoryFieldsAccess(LoginString);
    }
}
