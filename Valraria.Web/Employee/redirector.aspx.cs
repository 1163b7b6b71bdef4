/*
 * Reads a module name ("mdl") and a search value ("ss") from the query string, stores that
 * module's search state in session, and redirects to the shared content page, or to the default
 * page when no module matches. For most modules it also looks up that module's grid data provider
 * by grid id and turns on custom search. The Hotlist branch instead sets the logged-in user's
 * calendar to forward unfinished items, and sets carry-forward and appointment display on the task
 * provider, or as session flags when no provider is found. Every branch writes session values
 * before redirecting, so the page requires session state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Web.UI.MaxGrid;
using System.Web.SessionState;

namespace Valraria.Employee
{
    public class Redirector : System.Web.UI.Page, IRequiresSessionState
    {
        /// <summary>
        /// Casts the context profile to DefaultProfile, so a profile of any other type makes this
        /// getter throw InvalidCastException.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }
        /// <summary>
        /// Casts the running application object to the generated global_asax type; the getter
        /// throws if the instance is of another type.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            string moduleName = "";
            string paramValue = "";
            //Get module name from the query string
            try
            {
                // The QueryString indexer returns null for a missing key, so moduleName can be
                // null here; null never equals any of the literals below, so it ends in the
                // Default.aspx redirect.
                moduleName = Request.QueryString["mdl"];
            }
            catch
            {
                moduleName = "";
            }
            //Get search value from the query string
            try
            {
                paramValue = Request.QueryString["ss"];
            }
            catch
            {
                paramValue = "";
            }

            // The comparisons ignore case, so "abentry" or "ABENTRY" also selects this branch.
            if (string.Compare(moduleName, "AbEntry", true) == 0)
            {
                //This redirect is for the Address Book Entry Edit
                Session["_ab_SearchString"] = paramValue;
                Session["CurrentModule"] = "ab";
                // Response.Redirect with one argument ends the response, so no code after a
                // redirect in this method runs.
                Response.Redirect("Content/ContentPage.aspx");
            }
            else if (string.Compare(moduleName, "Opportunity", true) == 0)
            {
                //This redirect is for the Opportunity Module
                Session["_opp_SearchString"] = paramValue;
                Session["CurrentModule"] = "opp";
                // FindDataProvider can return null, which is checked before use; the cast throws
                // if a provider of another type is registered under "oppGrid".
                OppGridDataProvider oppDataProvider =
                    (OppGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, "oppGrid");
                if (oppDataProvider != null)
                    oppDataProvider.CustomSearchOn = true;
                Response.Redirect("Content/ContentPage.aspx");
            }
            else if (string.Compare(moduleName, "CSCase", true) == 0)
            {
                //This redirect is for the Customer Support Module
                Session["_cs_SearchString"] = paramValue;
                Session["CurrentModule"] = "cs";
                CSGridDataProvider csDataProvider = (CSGridDataProvider)MaxGrid2DataServer.FindDataProvider(this,
                    "cases");
                if (csDataProvider != null)
                    csDataProvider.CustomSearchOn = true;
                Response.Redirect("Content/ContentPage.aspx");
            }
            else if (string.Compare(moduleName, "Campaign", true) == 0)
            {
                //this redirect is for the Campaign Module
                Session["_camp_searchstring"] = paramValue;
                Session["CurrentModule"] = "cam";
                CampaignGridDataProvider campDataProvider = (CampaignGridDataProvider)MaxGrid2DataServer.FindDataProvider(this,
                    "campaigns");
                if (campDataProvider != null)
                    campDataProvider.CustomSearchOn = true;
                Response.Redirect("Content/ContentPage.aspx");
            }
            else if (string.Compare(moduleName, "Hotlist", true) == 0)
            {
                //This redirect is for the Hotlist Module
                Session["CurrentModule"] = "task";
                TaskGridDataProvider taskDataProvider = (TaskGridDataProvider)MaxGrid2DataServer.FindDataProvider(this,
                    "tasks");
                // Requires the session to already hold a User under "loggedInUser"; without it,
                // the next line throws NullReferenceException.
                User userData = (User)Session["loggedInUser"];
                userData.Calendar.ForwardUnfinished.Value = 1;
                // Stores the changed user object back under the same key, so the next request
                // reads it with ForwardUnfinished set to 1.
                Session["loggedInUser"] = userData;

                if (taskDataProvider != null)
                {
                    taskDataProvider.CarryForward = true;
                    taskDataProvider.ShowAppointment = true;
                }
                else
                {
                    // When no task provider is found, these session flags are set to 1 in place of
                    // the provider properties.
                    Session["CarryForward"] = 1;
                    Session["ShowAppointment"] = 1;
                }
                Response.Redirect("Content/ContentPage.aspx");
            }
            else if (string.Compare(moduleName, "Quota", true) == 0)
            {
                //This redirect is for the Quota Module
                Session["CurrentModule"] = "qua";
                // Unlike the other grid modules, Quota stores no search string; it only turns on
                // custom search for the "quotas" grid.
                QuotaGridDataProvider quotaDataProvider = (QuotaGridDataProvider)MaxGrid2DataServer.FindDataProvider(this,
                    "quotas");
                if (quotaDataProvider != null)
                    quotaDataProvider.CustomSearchOn = true;
                Response.Redirect("Content/ContentPage.aspx");
            }
            else
            {
                //If it goes to no module, go to the default page
                Response.Redirect("Default.aspx");
            }
        }
    }
}
