/*
 * Reads the logged-in user back out of the page's session state.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;

namespace Valraria.Dashboard.StaticClasses
{
    public class SessionShortcut
    {
        public static User whoami(Page page)
        {
            // A missing "loggedInUser" entry yields null; a value of another type throws
            // InvalidCastException.
            return  (User) page.Session["loggedInUser"];
        }
    }
}
