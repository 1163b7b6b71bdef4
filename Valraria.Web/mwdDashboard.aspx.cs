/*
 * Serves a dashboard page whose drop-down lists the dashboards available to the logged-in user and
 * shows the chosen one in a content frame. Every handler first runs DoInitialLoad, which sets the
 * login string and the address-book object that later steps need. On the first request, Page_Load
 * reads and sorts the options, binds them, and restores or seeds the selection kept in session. A
 * change in the drop-down stores the new key under the same session entry and re-renders the
 * frame.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls.Expressions;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Util;
using Valraria.Employee;
using Valraria.Employee.Configuration;
using Valraria;
using Valraria.Employee.Comparers;

using Valraria.Employee.Content.MyWorkDay;
using Valraria.Data;

public class Content_MyWorkDay_mwdDashboard : System.Web.UI.Page, IRequiresSessionState
{

    /// <summary>
    /// Session key for the last chosen dashboard key; Page_Load reads and seeds it, and
    /// DashboardList_Change overwrites it.
    /// </summary>
    private const string PrevDashboardSelectionSessionID = "MWD!Dashboard_PrevSelection";

    /// <summary>
    /// Set by DoInitialLoad from the login check and passed to CreateDocumentAccess.
    /// </summary>
    private string LoginString = "";

    protected HtmlHead Head1;
    protected TableRow TableRow1;
    protected DropDownList DashboardList;
    protected TableCell TableCell1;
    protected TableRow TableRow2;
    protected TableCell TableCell2;
    protected TableRow TableRow3;
    protected TableCell DashboardCell;
    protected TableRow TableRow4;
    protected Table SECTION_ANNOUNCEMENTS;
    protected Panel NoDashboardsPanel;
    protected HtmlForm form1;

    #region Properties
    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    #endregion

    /// <summary>
    /// Loaded from the session entry "maxAb" by a cast in DoInitialLoad, so a value of another type
    /// throws there and leads to the reload path.
    /// </summary>
    private Valraria.Data.AddressBookMaster m_maxAb;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DoInitialLoad())
            return;

        if (!IsPostBack)
        {
            // Set dashboard list to current option
            Valraria.Data.DocumentAccess docAcc = m_maxAb.CreateDocumentAccess(LoginString);

            Valraria.Data.OptionList dashboardOption = docAcc.ReadDashboardList();

            // An empty list swaps the announcements table for the no-dashboards panel, but the
            // rest still runs: an empty list is bound and a stored session key is still loaded.
            if (dashboardOption.Count == 0)
            {
                // there are no dashboards for this user
                SECTION_ANNOUNCEMENTS.Visible = false;
                NoDashboardsPanel.Visible = true;
            }
            else
            {
                SECTION_ANNOUNCEMENTS.Visible = true;
                NoDashboardsPanel.Visible = false;
            }

            // Make OPTION list to string list items
            ArrayList strList = new ArrayList(dashboardOption);

            // Create a Comparer object
            Valraria.Employee.Comparers.OptionsComparer KComp = new Valraria.Employee.Comparers.OptionsComparer();
            // Hand the comparer object to the sort method
            strList.Sort(KComp);

            // The sorted items are copied back into an OptionList so that the bound source keeps
            // the type that was read.
            Valraria.Data.OptionList dashboardOption2 = new Valraria.Data.OptionList();
            foreach (Valraria.Data.Option str in strList)
            {
                dashboardOption2.Add(str);
            }

            //DashboardList
            DashboardList.DataTextField = "DisplayValue";
            DashboardList.DataValueField = "Key";
            DashboardList.DataSource = dashboardOption2;
            DashboardList.DataBind();

            // Update Dashboard selection it from session
            String prevSelection = Session[PrevDashboardSelectionSessionID] as String;

            // set the selection to the first item if no dashboard has been displayed prior
            if ((prevSelection == null) && (DashboardList.Items.Count > 0))
            {
                prevSelection = DashboardList.Items[0].Value;
                Session[PrevDashboardSelectionSessionID] = prevSelection;
            }

            if (prevSelection != null)
            {
                // FindByValue returns null when the stored key is no longer in the list; then
                // nothing is marked selected, yet LoadAnnouncement still runs with that key.
                ListItem item = DashboardList.Items.FindByValue(prevSelection);
                if (item != null)
                    item.Selected = true;

                // Obtain and display dashboard
                LoadAnnouncement(prevSelection);
            }
        }
    }

    // Prevents errors caused by an invalid session.
    /// <returns>bool: if DoInitialLoad have been done</returns>
    private bool DoInitialLoad()
    {
        try
        {
            LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
            m_maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
        }
        catch
        {
            // Any exception from the login check or the session cast replaces the page's controls
            // with a script that reloads the top window, and the false result makes callers stop.
            Controls.Clear();
            Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("top.window.location.reload(true);")));
            return false;
        }
        return true;
    }
  
   protected void DashboardList_Change(object sender, EventArgs e)
    {
        if (!DoInitialLoad())
            return;

        // SelectedIndex is -1 when nothing is selected, and then neither the session nor the frame
        // changes.
        if (DashboardList.SelectedIndex > -1)
        {
            // Get new selection from drop-down box
            string newDashboardSelection = DashboardList.SelectedValue;

            // Store selection for later reference
            Session[PrevDashboardSelectionSessionID] = newDashboardSelection;

            // Obtain and display dashboard
            LoadAnnouncement(newDashboardSelection);
        }
    }

    private void LoadAnnouncement(string AnnouncementKey)
    {
                // The markup is the same for every key, so what the frame shows is decided by
                // mwdDashboardContent.aspx.
                DashboardCell.Text = "<div id=\"mwdContent\"><iframe src='mwdDashboardContent.aspx' id='mwdDashContent' frameborder='0'></iframe></div>";
    }

    private string MergeKeyIndicatorsFields(string sInput)
    {
        string sUserPassword = Session["userEncPwd"] as string;
        string sWorkspace = Session["WorkspaceName"] as string;
        string sWorkspaceDSN = Session["WorkspaceDSN"] as string;
        string sLoggedInUserID = Session["loggedInUserID"] as string;
        string sUrl = Session["keyIndicatorsURL"] as string;
        // Example: URL "u" and workspace "W" give "u?WORKSPACE=W&ENC_PASSWORD=…&UserID=…", with
        // each value URL-encoded; a missing session value adds nothing after its '='.
        string sCompleteUrl = sUrl + "?WORKSPACE=" + System.Web.HttpUtility.UrlEncode(sWorkspace) +
            "&ENC_PASSWORD=" + System.Web.HttpUtility.UrlEncode(sUserPassword) + "&UserID=" + System.Web.HttpUtility.UrlEncode(sLoggedInUserID);

        UrlMergeField[] mergeFields =
            new UrlMergeField[] 
        {
            new UrlMergeField("{DashboardURL}", sUrl),
            new UrlMergeField("{Workspace}", sWorkspace),
            new UrlMergeField("{UserId}", sLoggedInUserID),
            new UrlMergeField("{DashboardEnc_Password}", sUserPassword),
            new UrlMergeField("{CompleteDashboardURL}",sCompleteUrl)
        };

        foreach (UrlMergeField field in mergeFields)
        {
            // Tokens are replaced in array order, and a null replacement value removes its token;
            // a value that itself contains a later token would have that token replaced as well.
            sInput = sInput.Replace(field.Field, field.ReplaceWithValue);
        }

        return sInput;
    }


}
