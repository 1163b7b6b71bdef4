/*
 * Shows the localized request-timeout message on a mobile page. On load it reads the string
 * resource manager from the session, lets BackLinkManagement set up the back and main footer
 * links, and rewrites "../" in footer link URLs to "Content/". It then data-binds so the page
 * markup picks up the message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Web.Configuration;
using Valraria.Wireless;

public class RequestTimeout : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
{
    protected DeviceSpecific DeviceSpecific1;
    protected Panel bPanel;
    protected Form Form1;
    Valraria.Administrator.StrResourceMgr m_StrMgr;
    /// <summary>
    /// Stays empty until Page_Load fills it, just before DataBind.
    /// </summary>
    protected string interfaceStringRequestTimeout = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // The footer must hold Image controls with these IDs, since each one is used below.
        Image m = (Image)Form1.Footer.FindControl("mainLink");
        Image b = (Image)Form1.Footer.FindControl("backLink");

        Image ab_lnk = (Image)Form1.Footer.FindControl("mainABLink");
        Image opp_lnk = (Image)Form1.Footer.FindControl("mainOppLink");
        Image cs_lnk = (Image)Form1.Footer.FindControl("mainCSCasesLink");
        Image cl_lnk = (Image)Form1.Footer.FindControl("mainCLibraryLink");
        Image cal_lnk = (Image)Form1.Footer.FindControl("mainCalendarLink");
        Image dash_lnk = (Image)Form1.Footer.FindControl("mainDashboardsLink");

        // The session must already hold a StrResourceMgr under this key.
        m_StrMgr = (Valraria.Administrator.StrResourceMgr)this.Session["StringResourceManager"];
        interfaceStringRequestTimeout = m_StrMgr.GetString(-1, "MSG_SEARCH_RESULT_REQUEST_TIMEOUT");

        // This runs before the rewrites, so any "../" left in b or m afterwards still gets
        // replaced.
        BackLinkManagement.Set(this, Form1.Footer, b, m, "blErrorPage");
       

        // Replace changes every match, so "../img/back.gif" becomes "Content/img/back.gif".
        b.ImageUrl = b.ImageUrl.Replace("../", "Content/");
        m.ImageUrl = m.ImageUrl.Replace("../", "Content/");
        ab_lnk.ImageUrl = ab_lnk.ImageUrl.Replace("../", "Content/");
        opp_lnk.ImageUrl = opp_lnk.ImageUrl.Replace("../", "Content/");
        cs_lnk.ImageUrl = cs_lnk.ImageUrl.Replace("../", "Content/");
        cl_lnk.ImageUrl = cl_lnk.ImageUrl.Replace("../", "Content/");
        cal_lnk.ImageUrl = cal_lnk.ImageUrl.Replace("../", "Content/");

        // The dashboard link has only its NavigateUrl rewritten, and b and m keep their
        // NavigateUrl.
        ab_lnk.NavigateUrl = ab_lnk.NavigateUrl.Replace("../", "Content/");
        opp_lnk.NavigateUrl = opp_lnk.NavigateUrl.Replace("../", "Content/");
        cs_lnk.NavigateUrl = cs_lnk.NavigateUrl.Replace("../", "Content/");
        cl_lnk.NavigateUrl = cl_lnk.NavigateUrl.Replace("../", "Content/");
        cal_lnk.NavigateUrl = cal_lnk.NavigateUrl.Replace("../", "Content/");
        dash_lnk.NavigateUrl = dash_lnk.NavigateUrl.Replace("../", "Content/");

        // This comes last so binding expressions read the loaded message.
        this.DataBind();
    }
}
