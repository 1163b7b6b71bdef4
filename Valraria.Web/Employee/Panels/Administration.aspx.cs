/*
 * Builds the administration shortcut panel for the signed-in user, showing or hiding links
 * according to the user's rights and labelling them from the session's string resource manager.
 * Page_Load checks the session user first; if there is none, it asks the parent window to handle
 * session expiry and stops. Otherwise it sets visibility from session state and application
 * settings.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Administrator;
using Valraria.Data;
using Exception = System.Exception;

public class Panels_Administration : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlGenericControl liAdminPortal;
    protected HtmlGenericControl liAdminPortalSeparator;
    protected HtmlAnchor lblImport;
    protected HtmlGenericControl liImport;
    protected HtmlAnchor lblSetupUDF;
    protected HtmlGenericControl liSetupUdf;
    protected HtmlAnchor lblSetup;
    protected HtmlGenericControl SetupOption;
    protected HtmlAnchor lblActionPlanLibrary;
    protected HtmlGenericControl ActionPlanLibraryOption;
    protected HtmlForm form1;

    protected string interfaceStringShortcut = "";
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["loggedInUser"] == null)
        {
            // The script calls into the parent window, so the page is expected to run inside one;
            // returning here leaves every link as the markup defines it.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "restart", "window.parent.$page.sessionExpired();", true);
            return;
        }

        var user = (User) Session["loggedInUser"];
        var strResourceMgr = (StrResourceMgr)Session["StringResourceManager"];
        interfaceStringShortcut = " " + strResourceMgr.GetString(-1, "GEN_TXT_ADMIN");
        if (user != null)
        {
            bool isAdmin = (bool)user.Rights.Administrator;
            liAdminPortal.Visible = isAdmin; liAdminPortalSeparator.Visible = isAdmin;

            // Import and UDF links are only ever hidden here, never shown, so markup visibility
            // stands when the right is true.
            if (!(bool)user.Rights.AllowImport)
            {
                liImport.Visible = false;
            }
            if (!(bool)user.Rights.SetupUdfRead)
            {
                liSetupUdf.Visible = false;
            }
        }

        lblImport.InnerText = strResourceMgr.GetString(-1, "GEN_SHORTCUT_IMPORT");
        lblSetupUDF.InnerText = strResourceMgr.GetString(-1, "GEN_SHORTCUT_SETUP_UDF");
        lblActionPlanLibrary.InnerText = strResourceMgr.GetString(-1, "GEN_SHORTCUT_ACTION_PLAN_LIBRARY");

        User userInfo = (User) Session["loggedInUser"];
        if(!userInfo.Rights.ActionPlanLibRead.Value)
        {
            // This hides the item with CSS instead of Visible, so the element is still sent to the
            // browser.
            ActionPlanLibraryOption.Style.Add("display","none");
        }

        lblSetup.InnerText = strResourceMgr.GetString(-1, "GEN_SHORTCUT_SETUP");

        //Start ====== [To hide "Setup" link] ======
        const bool allowEmailFromSystem = false;
        // Setup is hidden only when all three sources are off, and allowEmailFromSystem is a
        // constant false, so the two settings decide. For example, EnableWordIntegration "true"
        // with no Outlook setting keeps Setup shown.
        bool emailFromWord = false;

        var emailFromWordSetting = ConfigurationManager.AppSettings["EnableWordIntegration"];
        if (emailFromWordSetting != null)
        {
            // Convert.ToBoolean accepts "true" or "false" in any case; other text throws a
            // FormatException.
            emailFromWord = Convert.ToBoolean(emailFromWordSetting as string);
        }
        bool emailFromOutlook = false;

        var emailFromOutlookSetting = ConfigurationManager.AppSettings["EnableOutlookIntegration"];
        if (emailFromOutlookSetting != null)
        {
            emailFromOutlook = Convert.ToBoolean(emailFromOutlookSetting as string);
        }
       
        if (!allowEmailFromSystem && !emailFromWord && !emailFromOutlook)
        {
            SetupOption.Style.Add("display", "none");

        }
    }
    /// <summary>
    /// Only runs the base initialisation.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
    }
}
