/*
 * Checks installed portal-user licenses against the number of users allowed to log in to the
 * portal, and lists address book users in a sortable, paged grid with a checkbox per user for
 * portal login. On the first request, Page_Load sets the localized texts and header labels, binds
 * the grid through LoadUserListTable and BindUsersGrid, and then runs WriteErrorDescription. Each
 * checkbox change updates that user's right and runs the check again, which enables or disables
 * the Continue button. The sort field, sort direction and page index are kept in ViewState, and
 * every rebind rebuilds the table from the address book. The page reads the string manager,
 * address book, login string and logged-in user from session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using Valraria.Administrator;
using Valraria.Data;
using Valraria.License;

public class LicenseStatus : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Set by SetInterfaceStrings on every load, because the field is not kept across postbacks;
    /// WriteErrorDescription formats it with the enabled-user count as the first argument and the
    /// license count as the second.
    /// </summary>
    private string errorDescriptionTemplate = "";

    /// <summary>
    /// Session key under which gdvUsers_PageSizeChanged stores the page size the user picked.
    /// </summary>
    private const string SessionVar_RecPerPage = "__License_RecordsPerPage__";    

    protected System.Web.UI.HtmlControls.HtmlGenericControl lblAdmin;
    protected System.Web.UI.WebControls.Label DatabaseNameLabel;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblDate;
    protected System.Web.UI.WebControls.Label CurrentDateLabel;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblCurrUser;
    protected System.Web.UI.WebControls.Label CurrentUserLabel;
    protected System.Web.UI.ScriptManager ScriptManagerLicenseStatus;
    protected System.Web.UI.WebControls.Image SectionImage;
    protected System.Web.UI.WebControls.Label SectionTitle;
    protected System.Web.UI.WebControls.Label SectionSubTitle;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblUserList;
    protected Valraria.Web.UI.ImageLinkButton ContinueButton;
    protected System.Web.UI.WebControls.Label ErrorHeader;
    protected System.Web.UI.WebControls.Label ErrorDescription;
    protected System.Web.UI.WebControls.Panel panelErrorDescription;
    protected System.Web.UI.WebControls.GridView gdvUsers;
    protected System.Web.UI.UpdatePanel updLicenseStatusPage;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private StrResourceMgr m_strResMgr;
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected new global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// Shows localized text on the interface.
    /// </summary>
    private void SetInterfaceStrings()
    {
        // The section title
        SectionTitle.Text = this.m_strResMgr.GetString(-1,
            "GEN_LICENSE_STATUS_TITLE");

        // The section subtitle
        this.SectionSubTitle.Text = this.m_strResMgr.GetString(-1,
            "GEN_LICENSE_STATUS_SUBTITLE");

        // The continue  button
        this.ContinueButton.Text = this.m_strResMgr.GetString(-1,
            "GEN_LICENSE_STATUS_CONTINUE");

        // The error header
        this.ErrorHeader.Text = this.m_strResMgr.GetString(-1,
            "GEN_LICENSE_STATUS_ERROR_HEADER");

        // Not shown directly; kept as a format string for WriteErrorDescription.
        this.errorDescriptionTemplate = this.m_strResMgr.GetString(-1,
            "GEN_LICENSE_STATUS_ERROR_DESCRIPTION");

        // The label at the top left of the page, in the admin portal.
        this.lblAdmin.InnerText = this.m_strResMgr.GetString(-1, "GEN_PORTAL_HEADER");

        // The "Date: " label at the right of the page, in the admin portal.
        this.lblDate.InnerText =
            this.m_strResMgr.GetString(-1, "GEN_PORTAL_DATE");

        // The "Current User: " label at the right of the page, in the admin portal.
        this.lblCurrUser.InnerText =
            this.m_strResMgr.GetString(-1, "GEN_PORTAL_CURR_USER");

        // Hidden form fields carry localized strings that client-side script on the page can read.
        Page.RegisterHiddenField("strContent",
            this.m_strResMgr.GetString(-1, "GEN_PORTAL_CONTENT"));


        // Add "Administration Guide" to the "Help" drop-down list
        Page.RegisterHiddenField("strGuide",
            this.m_strResMgr.GetString(-1, "GEN_PORTAL_ADMIN_GUIDE"));


        // Add "About" to the "Help" drop-down list
        Page.RegisterHiddenField("strAbout",
            this.m_strResMgr.GetString(-1, "GEN_PORTAL_ABOUT"));

    }

    /// <summary>
    /// Shows the error panel and disables Continue only when enabled users outnumber licenses, so
    /// equal counts pass. For example, 5 licenses and 7 enabled users give a description formatted
    /// with "7" and "5", and Continue is disabled.
    /// </summary>
    private void WriteErrorDescription()
    {        
        // Must start at zero, because GetLicenseCounts adds to the license total instead of
        // assigning it.
        int totalPortalLicenses = 0;
        int totalEnabledPortalUsers = 0;

        GetLicenseCounts(ref totalPortalLicenses, ref totalEnabledPortalUsers);

        if (totalPortalLicenses < totalEnabledPortalUsers)
        {                                     
            SectionSubTitle.Visible = true;
            this.panelErrorDescription.Visible = true;

            this.ErrorDescription.Text = String.Format(
                this.errorDescriptionTemplate, totalEnabledPortalUsers.ToString(), totalPortalLicenses.ToString());
            this.ContinueButton.Enabled = false;
        }
        else
        {
            SectionSubTitle.Visible = false;
            this.panelErrorDescription.Visible = false;
            this.ContinueButton.Enabled = true;
        }
    }

    /// <summary>
    /// Counts real licenses when the product is not a trial or when the days passed exceed the
    /// trial days. During an active trial it reports 999999 licenses and 0 users, so the check
    /// always passes.
    /// </summary>
    private void GetLicenseCounts(ref int totalPortalLicenses, ref int totalEnabledPortalUsers)
    {
        TrialFullControl trial = new TrialFullControl(ProductType.MP);       

        if (!trial.IsTrialVersion() || trial.GetTrialDays() < trial.GetDaysPassed())
        {
            LicenseControl license = new LicenseControl();

            List<LicenseDef> licenseList = license.GetLicenseList();

            int totalCount;
            // Adds up the installed counts of every PORTALUSER license definition; for example,
            // counts 10 and 5 give 15.
            foreach (LicenseDef ld in licenseList)
            {
                if (ld.LicenseType == LicenseType.PORTALUSER)
                {
                    totalCount = license.GetInstalledLicenseCount(base.Session["loginString"].ToString(), ld.LicenseType, ld.Prefix);
                    // A count of exactly 9999 replaces whatever was summed with 999999 and stops
                    // the loop, so 10 followed by 9999 gives 999999.
                    if (totalCount == 9999)
                    {
                        totalPortalLicenses = 999999;
                        break;
                    }

                    totalPortalLicenses += totalCount;
                }
            }

            // Enabled users are counted once for the whole PORTALUSER type, with an empty prefix,
            // after the loop.
            totalEnabledPortalUsers = license.GetEnabledLicenseCount(base.Session["loginString"].ToString(), LicenseType.PORTALUSER, "");
        }
        else
        {
            totalPortalLicenses = 999999;
            totalEnabledPortalUsers = 0;
        }
    }


    protected void Page_Load(object sender, EventArgs e)
    {
      
        // Must run before SetInterfaceStrings, since every text comes from this manager.
        this.m_strResMgr = (StrResourceMgr) base.Session["StringResourceManager"];

        SetInterfaceStrings();

        // Header labels are filled only when an address book is in session; otherwise they stay
        // unchanged.
        if (Session["maxAb"] != null)
        {
            DatabaseNameLabel.Text = SessionVars.GetAddressBookName(Session);
            CurrentUserLabel.Text = ((User)Session["loggedInUser"]).DisplayName;
        }

        CurrentDateLabel.Text = DateTime.Now.ToLongDateString();


        // Only the first request binds and checks here; each postback handler rebinds or rechecks
        // on its own.
        if (!Page.IsPostBack)
        {
            BindUsersGrid(LoadUserListTable());

            WriteErrorDescription();

        }
 
    }


    /// <summary>
    /// Passing false lets the request finish normally instead of ending the response at once.
    /// </summary>
    protected void ContinueButton_OnClick(object sender, EventArgs e)
    {
        // Redirect to portal page
        Response.Redirect("Content/Navigation.aspx", false);
    }

    // Event raised when the page size has been changed in the grid management control.
    protected void gdvUsers_PageSizeChanged(object sender, int newPageSize)
    {
        // Setting the size before storing it means the session holds the value the grid actually
        // uses.
        gdvUsers.PageSize = newPageSize;

        Session[LicenseStatus.SessionVar_RecPerPage] = gdvUsers.PageSize;

        BindUsersGrid(LoadUserListTable());

    }

    /// <summary>
    /// Builds a four-column table from a fresh read of the address book users, so that portal-login
    /// flags changed by license control are current.
    /// </summary>
    private DataTable LoadUserListTable()
    {
        // Refresh member list and redisplay it (as this might have been affected by license control)
        AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
        UserAccess userAccess = ab.CreateUserAccess(Session["loginString"] as string);

        UserList userList = userAccess.ReadListLight();
        // Create a DataTable for the Grid
        DataTable tblUsers = new DataTable();

        // Map Columns
        tblUsers.Columns.Add("KEY", typeof(string));
        tblUsers.Columns.Add("USERID", typeof(string));
        tblUsers.Columns.Add("USERNAME", typeof(string));            
        tblUsers.Columns.Add("ALLOWPORTALLOGIN", typeof(bool));

        // Get the user object for the current user from session object.
        User loggedInUser = (User)Session["loggedInUser"];

        foreach (User user in userList)
        {
            string value = user.UserId.ToString();
            // Users whose id equals WEBUSER or EMAILUSER are left out of the grid.
            if (value.CompareTo("WEBUSER") != 0 && value.CompareTo("EMAILUSER") != 0)
            {
                DataRow newRow = tblUsers.NewRow();
                newRow["KEY"] = user.Key;
                newRow["USERID"] = user.UserId.ToString();
                newRow["USERNAME"] = user.DisplayName.ToString();
                // The stored value is the bool behind AllowPortalLogin, which fills the checkbox
                // column.
                newRow["ALLOWPORTALLOGIN"] = user.Rights.AllowPortalLogin.Value;
                tblUsers.Rows.Add(newRow);
            }
        }
        return tblUsers;
    }

    /// <summary>
    /// Fills in defaults of USERNAME, ASC and page 0 the first time, then sorts with a string such
    /// as "USERNAME ASC". An empty sort field leaves the rows in their read order.
    /// </summary>
    private void BindUsersGrid(DataTable tblUsers)
    {
        // Sort the data.
        if (ViewState["SortField"] == null)
            ViewState["SortField"] = "USERNAME";

        if (ViewState["SortDirection"] == null)
            ViewState["SortDirection"] = "ASC";

        if (ViewState["PageIndex"] == null)
            ViewState["PageIndex"] = "0";


        DataView myDataView = new DataView(tblUsers);
        if (ViewState["SortField"].ToString() != "")
            myDataView.Sort = ViewState["SortField"].ToString() + " " + ViewState["SortDirection"].ToString();

        gdvUsers.DataSource = myDataView;
        // The page index is stored as a string in ViewState, so it is parsed here.
        gdvUsers.PageIndex = int.Parse(ViewState["PageIndex"].ToString());
        gdvUsers.DataBind();
    }

    /// <summary>
    /// Reads the user id from the checkbox's Text and its new state, saves the portal-login right,
    /// and reruns the license check. The grid itself is not rebound.
    /// </summary>
    protected void chkUser_CheckedChanged(object sender, EventArgs e)
    {
        // get user access object
        AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
        UserAccess userAccess = ab.CreateUserAccess(Session["loginString"] as string);

        //get selected row of the grid
        CheckBox chk = (CheckBox)sender;
        string userId = chk.Text;
        bool set = chk.Checked;

        //update
        userAccess.UpdateAllowPortalLogin(userId, set);

        // Runs after the update, so the new enabled count is what gets compared.
        WriteErrorDescription();
    }

    /// <summary>
    /// Clicking a different column changes only the field and keeps the current direction; clicking
    /// the same column (case-insensitive) flips the direction. For example, from USERNAME ASC,
    /// clicking USERID gives USERID ASC, and clicking it again gives USERID DESC.
    /// </summary>
    protected void gdvUsers_Sorting(object sender, GridViewSortEventArgs e)
    {
        if (ViewState["SortField"].ToString().ToUpper() != e.SortExpression.ToUpper())
            ViewState["SortField"] = e.SortExpression;
        else
        {
            if (ViewState["SortDirection"].ToString() == "ASC")
                ViewState["SortDirection"] = "DESC";
            else
                ViewState["SortDirection"] = "ASC";
        }
        BindUsersGrid(LoadUserListTable());
    }

    /// <summary>
    /// When the address book is gone from session, the original error is cleared and a
    /// SessionExpiredException is raised in its place. Other async errors are left as they are.
    /// </summary>
    protected void ScriptManagerLicenseStatus_OnAsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
    {
        // Check for a session expired error
        if (Session["maxAb"] == null)
        {
            Server.ClearError();

            throw new SessionExpiredException();
        } 
    }

    protected void gdvUsers_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Saved so later rebinds from sorting or page-size changes stay on this page.
        ViewState["PageIndex"] = e.NewPageIndex.ToString();
        gdvUsers.PageIndex = e.NewPageIndex;
        BindUsersGrid(LoadUserListTable());
    }

    /// <summary>
    /// Gives data rows a pointer cursor and disables the portal-login checkbox for MASTER and for
    /// the logged-in user.
    /// </summary>
    protected void gdvUsers_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Add cursor pointer to all rows so row can be selected.
            e.Row.Style["cursor"] = "pointer";

            // The user id label is expected at control index 1 of the first cell and the checkbox
            // at index 1 of the third. Any failure to find them leaves the row unchanged.
            try
            {
                //find userID string and complete key string
                string userId = ((Label)e.Row.Cells[0].Controls[1]).Text;

                //check if user is logged in user or master
                if (userId.CompareTo("MASTER") == 0 ||
                    userId.CompareTo(((User)Session["loggedInUser"]).UserId.ToString()) == 0)
                {
                    ((CheckBox)e.Row.Cells[2].Controls[1]).Enabled = false;
                }
            }
            catch (Exception)
            {
            }
        }
    }    
}
