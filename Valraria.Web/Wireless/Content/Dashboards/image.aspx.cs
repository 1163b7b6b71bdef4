/*
 * Streams a dashboard indicator image for the mobile pages. When the query asks for the mobile
 * dashboard type and carries a user, workspace and runtime id, it takes the dashboard generator
 * stored in the session, asks it for the image bytes, and replaces the response with those bytes
 * as a JPEG. In every other case the page renders as usual.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

public partial class Content_Dashboards_Image : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string getIndicator = "";        
        string dashBoardType = "";
        string uid = "";
        string wsp = "";
        string rtid = "";

        try
        {
            getIndicator = Request.QueryString["GetIndicatorImg"];
        }
        catch
        {
        }

        try
        {
            dashBoardType = Request.QueryString["DashboardType"];
        }
        catch
        {
        }

        try
        {
            wsp = Request.QueryString["Workspace"];
        }
        catch
        {
        }

        try
        {
            uid = Request.QueryString["UserID"];
        }
        catch
        {
        }

        try
        {
            rtid = Request.QueryString["RuntimeID"];
        }
        catch
        {
        }        
        
                
        // All four checks must pass: DashboardType exactly "mobile" and non-empty UserID,
        // Workspace and RuntimeID; otherwise nothing is written here.
        if(dashBoardType != null)
            if (dashBoardType == "mobile")
                if (uid != null && uid.Length > 0)
                    if (wsp != null && wsp.Length > 0)
                        if (rtid != null && rtid.Length > 0)
                        {
                            BrileDor.MaxDashboards maxDashboardsGenerator = GetDashboardGenerator();
                            // With no generator in the session the request ends without an image.
                            if (maxDashboardsGenerator == null)
                                return;
                            byte[] bytes = maxDashboardsGenerator.GetIndicatorImgBytesStream(2, wsp, uid, rtid);

                            // Clearing content and headers first keeps page output out of the
                            // image, and the Content-Length header matches the byte count written.
                            Response.ClearContent();
                            Response.ClearHeaders();
                            Response.AddHeader("Content-Length", bytes.Length.ToString());
                            Response.ContentType = "image/jpeg";
                            Response.OutputStream.Write(bytes, 0, bytes.Length);
                            Response.Flush();
                        }
    }

    private BrileDor.MaxDashboards GetDashboardGenerator()
    {
        BrileDor.MaxDashboards dashboardGenerator = null;
        if (Session["DashboardAssembly"] != null)
        {
            dashboardGenerator = (BrileDor.MaxDashboards)Session["DashboardAssembly"];
        }

        return dashboardGenerator;
    }
}
