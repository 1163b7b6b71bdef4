/*
 * Serves a dashboard announcement by reading a stored announcement key from session on the first
 * request and writing that document straight into the response. Page_Load first runs
 * DoInitialLoad, which fills LoginString and m_maxAb from the login check and session.
 * LoadAnnouncement then uses both to open the document. Plain text is HTML-encoded, while other
 * documents have style tags commented out and session values merged in by
 * MergeKeyIndicatorsFields. Because writing the document ends the response, the normal page
 * rendering is skipped.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Employee;


public class Content_MyWorkDay_mwdDashboardContent : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    // If a Dashboard Announcement has been selected, this key
    // is the session variable that contains that selection.
    // This is for the case when the user navigates out of the
    // MyWorkDay tab area with a choice selected, then returns
    // to the MyWorkDay area.
    private const string PrevDashboardSelectionSessionID = "MWD!Dashboard_PrevSelection";

    protected System.Web.UI.HtmlControls.HtmlForm form1;

    // membership stuff
    private Valraria.Data.AddressBookMaster m_maxAb;

    /// <summary>
    /// Utility for fetching the built-in Profile 
    /// object.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    /// <summary>
    /// Utility for fetching the application instance.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    /// <summary>
    /// Manage the UI actions for this control 
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // On failure the page's controls have already been replaced by a reload script, so nothing
        // else may run.
        if (!DoInitialLoad())
            return;

        if (!IsPostBack)        // on initial load
        {
            // find selection from any previous load at all
            // (not just the last one)
            string sAnnouncement = Session[Content_MyWorkDay_mwdDashboardContent.PrevDashboardSelectionSessionID] as string;
            // if a selection was present, load it
            if (sAnnouncement != null)
                LoadAnnouncement(sAnnouncement);
        }
    }

    /// <summary>
    /// Load login string and key contact bits (only)
    /// </summary>
    /// <returns>True if load was Ok.</returns>
    private bool DoInitialLoad()
    {
        try
        {
            LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
            m_maxAb = (Valraria.Data.AddressBookMaster)(Session["maxAb"]);
        }
        catch
        {
            // Any exception from the login check or the session cast lands here. The controls are
            // swapped for a script that reloads the top window, and false tells Page_Load to stop.
            Controls.Clear();
            Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("top.window.location.reload(true);")));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Given a dashboard announcement object, display it.
    /// </summary>
    /// <param name="AnnouncementKey">SmartDocs key for the doc to display</param>
    private void LoadAnnouncement(string AnnouncementKey)
    {
        // These start empty because GetText fills them by reference. If the fetch throws, the
        // method returns before they are used.
        string MessageBody = "";
        string FileType = "";
        string fileName = "";

        // SD Impersonation
        Valraria.Data.DocumentAccess maxDoc = m_maxAb.CreateDocumentAccess(LoginString);

        if ((AnnouncementKey == null) || (AnnouncementKey == String.Empty))
            return;

        try
        {
            maxDoc.GetText(AnnouncementKey, ref MessageBody, ref FileType, ref fileName);
        }
        catch
        {
            return;
        }

        string resultingHtml = "";

        // ToUpper makes the check case-insensitive, so "text" and "Text" both take the encoded
        // branch, and every other type is treated as HTML.
        if (FileType.ToUpper() == "TEXT")
        {
            // For example, "a<b\nc" becomes "a&lt;b<br />c".
            resultingHtml = Server.HtmlEncode(MessageBody).Replace("\n", "<br />");
        }
        else
        {
            // Opening style tags become comment openers and closing tags become empty comments.
            MessageBody = MessageBody.Replace("<style", "<!-- ").Replace("</style>", "<!-- -->").Replace("<linkx", "<linkx");

            // Additional step for html files; dynamic content merge.

            resultingHtml = MergeKeyIndicatorsFields(MessageBody);
        }

        // Clear drops anything already buffered so only the wrapped document is sent, and End
        // stops further page processing.
        Response.Clear();
        Response.Write("<!-- Dashboard -->\n\n" + resultingHtml + "\n\n<!-- Dashboard ends -->\n");
        Response.End();
    }

    private string MergeKeyIndicatorsFields(string sInput)
    {
        // Missing session entries come back as null and concatenate as empty text in the URL.
        string UserEncPwd = Session["userEncPwd"] as string;
        string WorkspaceName = Session["WorkspaceName"] as string;
        string UserID = Session["loggedInUserID"] as string;
        string KeyIndicatorsURL = Session["keyIndicatorsURL"] as string;

        // For example, base "K" with workspace "My WS" gives
        // "K?WORKSPACE=My+WS&ENC_PASSWORD=…&UserID=…".
        string CompleteDashboardURL = KeyIndicatorsURL + "?WORKSPACE=" + System.Web.HttpUtility.UrlEncode(WorkspaceName) +
            "&ENC_PASSWORD=" + System.Web.HttpUtility.UrlEncode(UserEncPwd) + "&UserID=" + System.Web.HttpUtility.UrlEncode(UserID);

        Valraria.Employee.Content.MyWorkDay.UrlMergeField[] FieldsToReplace = {
            new Valraria.Employee.Content.MyWorkDay.UrlMergeField("{DashboardURL}", KeyIndicatorsURL),
            new Valraria.Employee.Content.MyWorkDay.UrlMergeField("{Workspace}", WorkspaceName),
            new Valraria.Employee.Content.MyWorkDay.UrlMergeField("{UserId}", UserID),
            new Valraria.Employee.Content.MyWorkDay.UrlMergeField("{DashboardEnc_Password}", UserEncPwd),
            new Valraria.Employee.Content.MyWorkDay.UrlMergeField("{CompleteDashboardURL}", CompleteDashboardURL)
                                         };

        // The page has {DashboardURL}, {Workspace}, {UserId}, {DashboardEnc_Password} and
        // {CompleteDashboardURL} fields that we populate with actual data from the session.

        foreach (Valraria.Employee.Content.MyWorkDay.UrlMergeField Field in FieldsToReplace)
            sInput = sInput.Replace(Field.Field, Field.ReplaceWithValue);

        return sInput;
    }

    // Employee stuff
    private string LoginString = "";
}
