/*
 * Saves a non-empty duration query value in session, then writes the session change text between
 * html tags and empties it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Dialogs_PhoneDialer_PhoneCallChangeTrack : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or empty duration leaves the earlier session value unchanged.
        if (!String.IsNullOrEmpty(Request.QueryString["duration"]))
        {
            Session["phoneCallDuration"] = Request.QueryString["duration"];
        }

        string strLogChange = Session["__logAbEntryUDFChangeInPhoneNote"] as string;
        Response.Write("<html>");

        if (strLogChange != null)
        {
            Response.Write(strLogChange);
        }

        Response.Write("</html>");

        // Because the text is emptied after it is written, a later request returns bare html tags
        // until the text is set again.
        Session["__logAbEntryUDFChangeInPhoneNote"] = "";
    }
}
