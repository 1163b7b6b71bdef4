using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using Valraria.Data;

/// <summary>
/// Summary description for ValrariaDataAccess
/// </summary>
public class ValrariaDataAccess {
	private System.Web.SessionState.HttpSessionState m_Session;
	private Valraria.Data.AddressBookMaster m_Master;	
	private string m_LoginString;
	private Valraria.Data.User m_CurrentUser;
    private Valraria.Data.AbEntryAccess m_AbEntryAccess;
    private Valraria.Data.CSCaseAccess m_CSCaseAccess;
    private Valraria.Data.OpportunityAccess m_OpportunityAccess;
    private Valraria.Data.CampaignAccess m_CampaignAccess;
    private Valraria.Data.OptionAccess m_OptionAccess;
    private Valraria.Data.UserAccess m_UserAccess;
    private Valraria.Data.ColumnSetupAccess m_ColumnSetupAccess;
    private Valraria.Data.TaskAccess m_TaskAccess;
    private Valraria.Data.AppointmentAccess m_AppointmentAccess;
    private Valraria.Data.ArticleAccess m_ArticleAccess;
    private Valraria.Data.FavoriteListAccess m_FavoriteListAccess;
    private Valraria.Data.AddressAccess m_AddressAccess;
    private Valraria.Data.DetailFieldAccess m_DetailFieldAccess;
    private Valraria.Data.NoteAccess m_NoteAccess;
    private Valraria.Data.DocumentAccess m_DocumentAccess;
    private Valraria.Data.ActionPlanAccess m_ActionPlanAccess;
    private Valraria.Data.CampaignAccountAccess m_CampaignAccountAccess;
    private Valraria.Data.CompanyLibAccess m_CompanyLibAccess;
    private Valraria.Data.ConfigSettingAccess m_ConfigSettingAccess;
    private Valraria.Data.CurrencyAccess m_CurrencyAccess;
    private Valraria.Data.CustomAccess m_CustomAccess;
    private Valraria.Data.CustomizationAccess m_CustomizationAccess;
    private Valraria.Data.EmailAccess m_EmailAccess;
    private Valraria.Data.GroupAccess m_GroupAccess;
    private Valraria.Data.MECISyncScheduleAccess m_MECISyncScheduleAccess;
    private Valraria.Data.NewsItemAccess m_NewsItemAccess;
    private Valraria.Data.ResourceAccess m_ResourceAccess;
    private Valraria.Data.RightAccess m_RightAccess;
    private Valraria.Data.SearchCatalogAccess m_SearchCatalogAccess;
    private Valraria.Data.TeamAccess m_TeamAccess;
    private Valraria.Data.TerritoryAccess m_TerritoryAccess;
    private Valraria.Data.UdfAccess m_UdfAccess;
    private Valraria.Data.ColoringRuleAccess m_ColoringRuleAccess;

    /// <summary>
    /// Provide access to the Session by which Page class' Session is exposed to other class
    /// in the application
    /// </summary>
    public System.Web.SessionState.HttpSessionState Session
    {
        get { return m_Session; }
    }

    /// <summary>
    /// Provide access to AddressBookMaster by which AddressBookMaster class is exposed
    /// to other classes in the application.
    /// </summary>
    public AddressBookMaster Master 
    {
		get	{ return m_Master; }
	}

    /// <summary>
    /// Provide access to user login string
    /// </summary>
    public string LoginString 
    {
        get { return m_LoginString; }
    }

    /// <summary>
    /// Provide access to current user
    /// </summary>
    public User CurrentUser
    {
        get { return m_CurrentUser; }
    }
	/// <summary>
	/// Built once per page request from that page's session; the access objects below are created
	/// lazily and cached for the life of this instance only.
	/// </summary>
	public ValrariaDataAccess(System.Web.UI.Page Page)
    {
        SetVars(Page);
    }
	
	/// <summary>
	/// Provide access to variables using Page(generally it is a reference of Page instance by which
	/// ValrariaDataAccess is constructed) parameter to start communication with Valraria Service
	/// Assembly.
	/// </summary>
	/// <param name="Page">Page</param>
	private void SetVars(System.Web.UI.Page Page) 
    {
        // Any failure while reading the session is reported as an expired session so callers can
        // send the user back to log in.
        try
        {
            // A missing session entry gives null here, not an exception; only a session object
            // that cannot be read or a value of the wrong type falls into the catch.
            m_Master = (AddressBookMaster)Page.Session["maxab"];
            m_CurrentUser = (User)Page.Session["loggedInUser"];
            m_Session = Page.Session;
        }
        catch
        {
            throw new SessionExpiredException();
        }
        // The login string is read after the session values and is passed to every Create call
        // below, so each access object is bound to this user.
        m_LoginString = Valraria.Employee.UserAccess.CheckLogin(Page);
	}

    /// <summary>
    /// Singleton to provide access to the AbEntryAccess instance by which ValrariaDataAccess
    /// provides other class to access AbEntry instance.
    /// </summary>
    public AbEntryAccess AbEntryAccess 
    {
        get 
        {
            // Created on first use and reused afterwards; if the session held no master, this line
            // throws a null reference rather than the session-expired exception.
            if (m_AbEntryAccess == null) m_AbEntryAccess = m_Master.CreateAbEntryAccess(m_LoginString);
            return m_AbEntryAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the CSCaseAccess instance by which ValrariaDataAccess
    /// provides other class to access CSCase instance.
    /// </summary>
    public CSCaseAccess CSCaseAccess
    {
        get 
        {
            // Same lazy pattern as above: nothing is created until a page asks for it, so a page
            // pays only for the services it touches.
            if (m_CSCaseAccess == null) m_CSCaseAccess = m_Master.CreateCSCaseAccess(m_LoginString);
            return m_CSCaseAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the OpportunityAccess instance by which ValrariaDataAccess
    /// provides other class to access Opportunity instance.
    /// </summary>
    public OpportunityAccess OpportunityAccess
    {
        get 
        {
            if (m_OpportunityAccess == null) m_OpportunityAccess = m_Master.CreateOpportunityAccess(m_LoginString);
            return m_OpportunityAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the CampaignAccess instance by which ValrariaDataAccess
    /// provides other class to access Campaign instance.
    /// </summary>
    public CampaignAccess CampaignAccess
    {
        get
        {
            if (m_CampaignAccess == null) m_CampaignAccess = m_Master.CreateCampaignAccess(m_LoginString);
            return m_CampaignAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the OptionAccess instance by which ValrariaDataAccess
    /// provides other class to access Option instance.
    /// </summary>
    public OptionAccess OptionAccess
    {
        get 
        {
            if (m_OptionAccess == null) m_OptionAccess = m_Master.CreateOptionAccess(m_LoginString);
            return m_OptionAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the UserAccess instance by which ValrariaDataAccess
    /// provides other class to access User instance.
    /// </summary>
    public UserAccess UserAccess
    {
        get 
        {
            // Creating the object and caching it are separate steps with no locking, so an
            // instance is meant for the one request thread that built it.
            if (m_UserAccess == null) m_UserAccess = m_Master.CreateUserAccess(m_LoginString);
            return m_UserAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the ColumnSetupAccess instance by which ValrariaDataAccess
    /// provides other class to access ColumnSetup instance.
    /// </summary>
    public ColumnSetupAccess ColumnSetupAccess
    {
        get 
        {
            if (m_ColumnSetupAccess == null) m_ColumnSetupAccess = m_Master.CreateColumnSetupAccess(m_LoginString);
            return m_ColumnSetupAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the TaskAccess instance by which ValrariaDataAccess
    /// provides other class to access Task instance.
    /// </summary>
    public TaskAccess TaskAccess
    {
        get 
        {
            if (m_TaskAccess == null) m_TaskAccess = m_Master.CreateTaskAccess(m_LoginString);
            return m_TaskAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the AppointmentAccess instance by which ValrariaDataAccess
    /// provides other class to access Appointment instance.
    /// </summary>
    public AppointmentAccess AppointmentAccess
    {
        get 
        {
            if (m_AppointmentAccess == null) m_AppointmentAccess = m_Master.CreateAppointmentAccess(m_LoginString);
            return m_AppointmentAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the ArticleAccess instance by which ValrariaDataAccess
    /// provides other class to access Article instance.
    /// </summary>
    public ArticleAccess ArticleAccess
    {
        get 
        {
            if (m_ArticleAccess == null) m_ArticleAccess = m_Master.CreateArticleAccess(m_LoginString);
            return m_ArticleAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the FavoriteListAccess instance by which ValrariaDataAccess
    /// provides other class to access FavoriteList instance.
    /// </summary>
    public FavoriteListAccess FavoriteListAccess
    {
        get
        {
            if (m_FavoriteListAccess == null) m_FavoriteListAccess = m_Master.CreateFavoriteListAccess(m_LoginString);
            return m_FavoriteListAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the AddressAccess instance by which ValrariaDataAccess
    /// provides other class to access Address instance.
    /// </summary>
    public AddressAccess AddressAccess
    {
        get 
        {
            if (m_AddressAccess == null) m_AddressAccess = m_Master.CreateAddressAccess(m_LoginString);
            return m_AddressAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the DetailFieldAccess instance by which ValrariaDataAccess
    /// provides other class to access DetailField instance.
    /// </summary>
    public DetailFieldAccess DetailFieldAccess
    {
        get 
        {
            if (m_DetailFieldAccess == null) m_DetailFieldAccess = m_Master.CreateDetailFieldAccess(m_LoginString);
            return m_DetailFieldAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the NoteAccess instance by which ValrariaDataAccess
    /// provides other class to access Note instance.
    /// </summary>
    public NoteAccess NoteAccess
    {
        get 
        {
            if (m_NoteAccess == null) m_NoteAccess = m_Master.CreateNoteAccess(m_LoginString);
            return m_NoteAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the DocumentAccess instance by which ValrariaDataAccess
    /// provides other class to access Document instance.
    /// </summary>
    public DocumentAccess DocumentAccess
    {
        get 
        {
            if (m_DocumentAccess == null) m_DocumentAccess = m_Master.CreateDocumentAccess(m_LoginString);
            return m_DocumentAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the ActionPlanAccess instance by which ValrariaDataAccess
    /// provides other class to access ActionPlan instance.
    /// </summary>
    public ActionPlanAccess ActionPlanAccess
    {
        get 
        {
            if (m_ActionPlanAccess == null) m_ActionPlanAccess = m_Master.CreateActionPlanAccess(m_LoginString);
            return m_ActionPlanAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the CampaignAccountAccess instance by which ValrariaDataAccess
    /// provides other class to access CampaignAccount instance.
    /// </summary>
    public CampaignAccountAccess CampaignAccountAccess
    {
        get 
        {
            if (m_CampaignAccountAccess == null) m_CampaignAccountAccess = m_Master.CreateCampaignAccountAccess(m_LoginString);
            return m_CampaignAccountAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the CompanyLibAccess instance by which ValrariaDataAccess
    /// provides other class to access CompanyLib instance.
    /// </summary>
    public CompanyLibAccess CompanyLibAccess
    {
        get 
        {
            if (m_CompanyLibAccess == null) m_CompanyLibAccess = m_Master.CreateCompanyLibAccess(m_LoginString);
            return m_CompanyLibAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the ConfigSettingAccess instance by which ValrariaDataAccess
    /// provides other class to access ConfigSetting instance.
    /// </summary>
    public ConfigSettingAccess ConfigSettingAccess
    {
        get 
        {
            if (m_ConfigSettingAccess == null) m_ConfigSettingAccess = m_Master.CreateConfigSettingAccess(m_LoginString);
            return m_ConfigSettingAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the CurrencyAccess instance by which ValrariaDataAccess
    /// provides other class to access Currency instance.
    /// </summary>
    public CurrencyAccess CurrencyAccess
    {
        get 
        {
            if (m_CurrencyAccess == null) m_CurrencyAccess = m_Master.CreateCurrencyAccess(m_LoginString);
            return m_CurrencyAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the CustomAccess instance by which ValrariaDataAccess
    /// provides other class to access Custom instance.
    /// </summary>
    public CustomAccess CustomAccess
    {
        get 
        {
            if (m_CustomAccess == null) m_CustomAccess = m_Master.CreateCustomAccess(m_LoginString);
            return m_CustomAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the CustomizationAccess instance by which ValrariaDataAccess
    /// provides other class to access Customization instance.
    /// </summary>
    public CustomizationAccess CustomizationAccess
    {
        get 
        {
            if (m_CustomizationAccess == null) m_CustomizationAccess = m_Master.CreateCustomizationAccess(m_LoginString);
            return m_CustomizationAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the EmailAccess instance by which ValrariaDataAccess
    /// provides other class to access Email instance.
    /// </summary>
    public EmailAccess EmailAccess
    {
        get 
        {
            if (m_EmailAccess == null) m_EmailAccess = m_Master.CreateEmailAccess(m_LoginString);
            return m_EmailAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the GroupAccess instance by which ValrariaDataAccess
    /// provides other class to access Group instance.
    /// </summary>
    public GroupAccess GroupAccess
    {
        get 
        {
            if (m_GroupAccess == null) m_GroupAccess = m_Master.CreateGroupAccess(m_LoginString);
            return m_GroupAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the MECISyncScheduleAccess instance by which ValrariaDataAccess
    /// provides other class to access MECISyncSchedule instance.
    /// </summary>
    public MECISyncScheduleAccess MECISyncScheduleAccess
    {
        get 
        {
            if (m_MECISyncScheduleAccess == null) m_MECISyncScheduleAccess = m_Master.CreateMECISyncScheduleAccess(m_LoginString);
            return m_MECISyncScheduleAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the NewsItemAccess instance by which ValrariaDataAccess
    /// provides other class to access NewsItem instance.
    /// </summary>
    public NewsItemAccess NewsItemAccess
    {
        get 
        {
            if (m_NewsItemAccess == null) m_NewsItemAccess = m_Master.CreateNewsItemAccess(m_LoginString);
            return m_NewsItemAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the ResourceAccess instance by which ValrariaDataAccess
    /// provides other class to access Resource instance.
    /// </summary>
    public ResourceAccess ResourceAccess
    {
        get 
        {
            if (m_ResourceAccess == null) m_ResourceAccess = m_Master.CreateResourceAccess(m_LoginString);
            return m_ResourceAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the RightAccess instance by which ValrariaDataAccess
    /// provides other class to access Right instance.
    /// </summary>
    public RightAccess RightAccess
    {
        get 
        {
            if (m_RightAccess == null) m_RightAccess = m_Master.CreateRightAccess(m_LoginString);
            return m_RightAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the SearchCatalogAccess instance by which ValrariaDataAccess
    /// provides other class to access SearchCatalog instance.
    /// </summary>
    public SearchCatalogAccess SearchCatalogAccess
    {
        get 
        {
            if (m_SearchCatalogAccess == null) m_SearchCatalogAccess = m_Master.CreateSearchCatalogAccess(m_LoginString);
            return m_SearchCatalogAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the TeamAccess instance by which ValrariaDataAccess
    /// provides other class to access Team instance.
    /// </summary>
    public TeamAccess TeamAccess
    {
        get 
        {
            if (m_TeamAccess == null) m_TeamAccess = m_Master.CreateTeamAccess(m_LoginString);
            return m_TeamAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the TerritoryAccess instance by which ValrariaDataAccess
    /// provides other class to access Territory instance.
    /// </summary>
    public TerritoryAccess TerritoryAccess
    {
        get
        {
            if (m_TerritoryAccess == null) m_TerritoryAccess = m_Master.CreateTerritoryAccess(m_LoginString);
            return m_TerritoryAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the UdfAccess instance by which ValrariaDataAccess
    /// provides other class to access Udf instance.
    /// </summary>
    public UdfAccess UdfAccess
    {
        get 
        {
            if (m_UdfAccess == null) m_UdfAccess = m_Master.CreateUdfAccess(m_LoginString);
            return m_UdfAccess;
        }
    }

    /// <summary>
    /// Singleton to provide access to the ColoringRuleAccess instance by which ValrariaDataAccess
    /// provides other class to access ColoringRule instance.
    /// </summary>
    public ColoringRuleAccess ColoringRuleAccess
    {
        get 
        {
            if (m_ColoringRuleAccess == null) m_ColoringRuleAccess = m_Master.CreateColoringRuleAccess(m_LoginString);
            return m_ColoringRuleAccess;
        }
    }
}
