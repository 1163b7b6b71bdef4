/*
 * Serves a file download: reads a file name and a force flag from the query string, restores a few
 * escaped characters in the name, and passes both plus this page to DownloadHelper.Download before
 * ending the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Valraria.Employee
{
    public class Content_DownloadFile : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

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
                Response.Clear();
                
                this.Page.Title = String.Format("Valraria Web Access");
                
                // Each token maps back to one character, e.g. "ax26;b" becomes "a&b"; a missing
                // "file" parameter throws here and its message is written by the general catch.
                string fileName = Request.QueryString["file"].ToString().Replace("x27;","'").Replace("x3d;","=").Replace("x22;","\"").Replace("x26;","&");
                // Only the exact value "yes" sets force; any other or missing value gives false.
                bool force = Request.QueryString["force"] == "yes" ? true : false;

                DownloadHelper.Download(fileName, force, this);
                // Response.End raises ThreadAbortException, which the first catch swallows so it
                // is not reported as an error.
                Response.End();
                
            }
            catch (System.Threading.ThreadAbortException)
            {
                //Nothing
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
    }
}
