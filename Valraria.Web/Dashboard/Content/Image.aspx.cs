/*
 * Streams a dashboard indicator image as PNG bytes for a request that carries the dashboard type,
 * workspace, user ID and runtime ID in the query string. Nothing is written unless the session
 * holds the login and address-book entries. The image generator is taken from session, so another
 * page must have stored it there first. A missing parameter or a missing generator leaves the
 * response empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Dashboards_Image : System.Web.UI.Page
{
    #region Fields

    /// <summary>
    /// Query-string values for this request. Each becomes null when its key is absent, because the
    /// QueryString indexer returns null rather than throwing.
    /// </summary>
    string sValue = "";
    string sType = "";
    string sWorkspace = "";
    string sUID = "";
    string sRuntimeID = "";
    int dashboardPageType;

    #endregion

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // A new or incomplete session ends the request with an empty response.
        if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
        {
            return;
        }

        try
        {
            sValue = Request.QueryString["GetIndicatorImg"];
        }
        catch
        {
        }

        try
        {
            sType = Request.QueryString["DashboardType"];
        }
        catch
        {
        }

        try
        {
            sWorkspace = Request.QueryString["Workspace"];
        }
        catch
        {
        }

        try
        {
            sUID = Request.QueryString["UserID"];
        }
        catch
        {
        }

        try
        {
            sRuntimeID = Request.QueryString["RuntimeID"];
        }
        catch
        {
        }


        // An unknown or missing type falls back to the same value as mobile.
        switch (sType)
        {
            case "mobile":
                dashboardPageType = 2;
                break;
            case "webaccess":
                dashboardPageType = 0;
                break;
            case "windowsaccess":
                dashboardPageType = 1;
                break;
            default:
                dashboardPageType = 2;
                break;
        }

        if (!string.IsNullOrEmpty(sType) && !string.IsNullOrEmpty(sUID) && !string.IsNullOrEmpty(sWorkspace) && !string.IsNullOrEmpty(sWorkspace) && !string.IsNullOrEmpty(sRuntimeID))
        {
            BrileDor.MaxDashboards dashboardGen = GetDashboardGenerator();
            if (dashboardGen == null)
                return;

            // The bytes are written raw with an explicit Content-Length, after any buffered
            // content and headers are cleared.
            byte[] result = dashboardGen.GetIndicatorImgBytesStream(dashboardPageType, sWorkspace, sUID, sRuntimeID);
            Response.ClearContent();
            Response.ClearHeaders();
            Response.AddHeader("Content-Length", result.Length.ToString());
            Response.ContentType = "image/png";
            Response.OutputStream.Write(result, 0, result.Length);

            Response.Flush();           
        }
    }
    #endregion

    #region Non-Visible methods

    /// <summary>
    /// Returns null when the session holds no generator, which makes Page_Load return without
    /// output.
    /// </summary>
    private BrileDor.MaxDashboards GetDashboardGenerator()
    {
        BrileDor.MaxDashboards result = null;

        if (Session["DashboardAssembly"] != null)
        {
            result = (BrileDor.MaxDashboards)Session["DashboardAssembly"];
        }

        return result;
    }

    #endregion
}
