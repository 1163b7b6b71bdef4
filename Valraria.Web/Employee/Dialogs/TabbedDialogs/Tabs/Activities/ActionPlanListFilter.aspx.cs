/*
 * Lets the user edit the action-plan filter kept in session, which covers a date range, module
 * checkboxes and a set of selected users. OnInit first loads the localized labels through the
 * string resource manager held in session, so m_StrResMgr is ready for the list builders later in
 * the page's life. On the first request Page_Load copies the stored filter from
 * Session["ActionPlan!_Filter"], or keeps a new one, into the controls. On OK, SaveFilterData
 * rebuilds the filter from the posted controls, checks the dates and stores the filter back in
 * session before the window closes with "1". Any failure is shown as an alert instead.
 */
using System;
using System.Collections;
using System.Web;
using System.Resources;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Employee.Comparers;


public partial class Dialogs_TabbedDialogs_Tabs_Activities_ActionPlanListFilter : System.Web.UI.Page
{   
    /// <summary>
    /// Passed as the first argument of every GetString lookup on this page.
    /// </summary>
    private const int                   DefaultStringResource = -1;
    protected string                    interfaceStringPageTitle = "";
    /// <summary>
    /// Each request starts with a new instance, which ReadFilterData replaces with the session copy
    /// when one exists.
    /// </summary>
    private ActionPlanFilter            apFilter = new ActionPlanFilter();
    private Valraria.Administrator.StrResourceMgr m_StrResMgr;

    private void SetInterfaceStrings()
    {
        // The resource manager must already be in session, because every later label and list
        // method on this page calls m_StrResMgr.
        m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
        interfaceStringPageTitle = m_StrResMgr.GetString(DefaultStringResource, "GEN_ACTIVITIES_FILTER_PAGE_TITLE");
        DateFilterLabel.Text = m_StrResMgr.GetString(DefaultStringResource, "GEN_ACTIVITIES_FILTER_DATES_LABEL");
        DateFilterFromLabel.Text = m_StrResMgr.GetString(DefaultStringResource, "GEN_ACTIVITIES_FILTER_DATE_FROM_LABEL");
        DateFilterUntilLabel.Text = m_StrResMgr.GetString(DefaultStringResource, "FLD_VAL_SET_TO");
        ModulesFilterLabel.Text = m_StrResMgr.GetString(DefaultStringResource, "GEN_ACTIVITIES_FILTER_MODULES_LABEL");
        UserSelectorLabel.Text = m_StrResMgr.GetString(DefaultStringResource, "GEN_ACTIVITIES_FILTER_USERS_LABEL");
        btnOk.Text = m_StrResMgr.GetString(DefaultStringResource, "GEN_DIALOG_OK");
        btnCancel.Text = m_StrResMgr.GetString(DefaultStringResource, "GEN_DIALOG_CANCEL");
        // DataBind evaluates the page's binding expressions, so it runs after the strings they may
        // use have been assigned.
        DataBind();
    }
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Runs on the first load only, because on postback the controls keep the posted values
        // that SaveFilterData reads. ReadFilterData must come first so the other steps show the
        // stored filter.
        if (!IsPostBack)
        {
            ReadFilterData();
            SetDates();
            LoadModuleFilter();
            DisplayListOfUsers();	
        }
    }

    private void ReadFilterData()
    {
        if (Session["ActionPlan!_Filter"] != null)
        {
			apFilter = (ActionPlanFilter)(Session["ActionPlan!_Filter"]);
        }
    }
    
    private void SetDates()
    {

        // Year 1 is the default DateTime, which this page uses to mean "no date", so the text box
        // stays empty.
        if (apFilter.FromDate.Year!=1) DateFilterFromText.Text = apFilter.FromDate.ToShortDateString();
        if (apFilter.UntilDate.Year!=1) DateFilterUntilText.Text = apFilter.UntilDate.ToShortDateString();
    }

    private void LoadModuleFilter()
    {
    	ModulesFilterCheckboxList.Items.Clear();
    	// With hideModules=1 the list stays empty and hidden, so SaveFilterData skips the module
    	// flags and the stored values are kept.
    	if (Request["hideModules"] != "1")
        {
        	ModulesFilterCheckboxList.Items.Add(new ListItem(m_StrResMgr.GetString(DefaultStringResource, "GEN_ACTIVITIES_FILTER_MODULE_ADDRESS_BOOK_LABEL"), "AB"));
        	ModulesFilterCheckboxList.Items.Add(new ListItem(m_StrResMgr.GetString(DefaultStringResource, "GEN_ACTIVITIES_FILTER_MODULE_CUSTOMER_SERVICE_LABEL"), "CS"));
        	ModulesFilterCheckboxList.Items.Add(new ListItem(m_StrResMgr.GetString(DefaultStringResource, "GEN_ACTIVITIES_FILTER_MODULE_OPPORTUNITY_LABEL"), "OP"));
        	// Indexes 0, 1 and 2 map to AB, CS and OP, and SaveFilterData reads them by the same
        	// indexes, so the order must match.
        	ModulesFilterCheckboxList.Items[0].Selected = apFilter.ABModule;
        	ModulesFilterCheckboxList.Items[1].Selected = apFilter.CSCaseModule;
        	ModulesFilterCheckboxList.Items[2].Selected = apFilter.OpportunityModule;
        } 
        else
        {
        	ModulesFilterLabel.Visible = false;
        	ModulesFilterCheckboxList.Visible = false;
        }
    }

	private void DisplayListOfUsers()
	{
		AddressBookMaster maxAb = (AddressBookMaster)(Session["maxAb"]);
		string m_sLogonStr = Session[ "loginstring" ] as string;
		
        // If the address book master is missing from session, the page shows the session-expired
        // message and closes the window.
        if (maxAb == null)
        {
        	Page.ClientScript.RegisterStartupScript(this.GetType(),
				"sessionexpired",
				string.Format("alert ('{0}');window.close();" , m_StrResMgr.GetString(DefaultStringResource, "MSG_SESSION_EXPIRED")),
				true);
			return;
        }
		OptionAccess opt = maxAb.CreateOptionAccess(m_sLogonStr);
		// Hands the cached sorted user list to the option access object, then stores the list back
		// so later requests can reuse it.
		opt.SetSortedUserList(Session["__optionAccessUserCache"]);
		Session["__optionAccessUserCache"] = opt.GetSortedUserList();
		Trace.Write("Preparation done");
		
		UserList all_users_light = opt.GetAllUsersLight();
		
		Trace.Write("ReadListLight done");
		
		ArrayList al = new ArrayList();
		foreach (User u in all_users_light)
		{
			// Leaves out the WEBUSER and EMAILUSER accounts. ToUpper makes the check
			// case-insensitive.
			if (0 != u.UserId.Value.ToUpper().CompareTo("WEBUSER") && 0 != u.UserId.Value.ToUpper().CompareTo("EMAILUSER"))
			{
				al.Add(u);
			}
		}
		
		// When no filter has been saved yet, every listed user starts out selected.
		if (Session["ActionPlan!_Filter"] == null)
		{
			foreach (User user in al)
			{
				apFilter.Users.Add(user.Key, user);
			}
		}
		
		Trace.Write("AllUsers merged");
		
        al.Sort(new UserObjectComparerByDisplayName());
		
		Trace.Write("AllUsers sorted");
		
        foreach (User u in al)
        {
            // The display name is HTML-encoded. The value is the user Key, which is used to
            // preselect and to save.
            UserSelector.Items.Add(new ListItem(Server.HtmlEncode(u.DisplayName), u.Key));
        }
        foreach (ListItem li in UserSelector.Items)
        {
        	if (apFilter.Users.ContainsKey(li.Value))
        	{
        		li.Selected = true;
        	}
        }
	}
    #region Web Form Designer generated code
    override protected void OnInit(EventArgs e)
    {			
        SetInterfaceStrings();
        InitializeComponent();
        base.OnInit(e);
    }

    private void InitializeComponent()
    {    
    }
    #endregion 
    
    private void SaveFilterData()
    {
        // Reloads the session filter so that fields this method does not set, such as hidden
        // module flags, keep their values.
        ReadFilterData();
        DateTime FromDate=new DateTime(), UntilDate=new DateTime();
        if (DateFilterFromText.Text.Trim() != string.Empty)
        {
            try
            {
                FromDate = DateTime.Parse(DateFilterFromText.Text.Trim());
            }
            catch
            {
                throw new Exception("Invalid 'From' date.");
            }
        }
        if (DateFilterUntilText.Text.Trim() != string.Empty)
        {
            try
            {
                UntilDate = DateTime.Parse(DateFilterUntilText.Text.Trim());
            }
            catch
            {
                throw new Exception("Invalid 'To' date.");
            }
            // Checked only when both dates are given. For example, From 10 March and To 5 March
            // throws an error, while equal dates pass.
            if (FromDate.Year != 1 && UntilDate.Year != 1)
            {
                if (DateTime.Compare(FromDate, UntilDate) > 0)
                {
                    throw new Exception("'To' date must be greater than 'From' date.");
                }
            }
        }
        
        // An empty box stores the year-1 default, which SetDates shows as blank.
        apFilter.FromDate = FromDate;
        apFilter.UntilDate = UntilDate;
        
        if (ModulesFilterCheckboxList.Items.Count > 0)
        {
        	apFilter.ABModule = ModulesFilterCheckboxList.Items[0].Selected;
        	apFilter.CSCaseModule = ModulesFilterCheckboxList.Items[1].Selected;
        	apFilter.OpportunityModule = ModulesFilterCheckboxList.Items[2].Selected;
        }

		// The user set is rebuilt from the checked items, with each key string stored as both key
		// and value.
		apFilter.Users.Clear();
		foreach(ListItem item in UserSelector.Items)
		{
			if (item.Selected)
				apFilter.Users.Add(item.Value, item.Value);
		}
        Session["ActionPlan!_Filter"] = apFilter; 
    }
    
    protected void OnOkClick(object sender, System.EventArgs e)
    {
        try
        {
            SaveFilterData();
            // Reached only when SaveFilterData did not throw.
            JavaScript.CloseWindow(this, "1");
        }
        catch(Exception ex)
        {
            // Every throw in SaveFilterData comes before any filter field changes, so the session
            // filter stays as it was.
            SessionVars.Alert(this, ex.Message);
        }
    }
}
