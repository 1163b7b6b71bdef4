/*
 * Reads a file name and a force flag from the query string, passes them with the page to
 * DownloadHelper.Download, then ends the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace Valraria.External
{
    public class Content_DownloadFile : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }


        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Discards any buffered output so only what the download writes reaches the
                // client.
                Response.Clear();
                string fileName = Request.QueryString["file"];
                // Only the exact value "yes" sets the flag; a missing or differently cased value
                // leaves it false.
                bool blnForceDownload = (Request.QueryString["force"] == "yes") ? true : false;

                DownloadHelper.Download(fileName, blnForceDownload, this);

                // Ends the request by raising ThreadAbortException, which the first catch below
                // absorbs.
                Response.End();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception)
            {
            }
        }
    }
}
