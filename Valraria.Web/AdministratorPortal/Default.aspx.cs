using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.Profile;

namespace AdministratorPortal
{
    public class global_asax : System.Web.HttpApplication
    {
        protected void Application_Start(Object sender, EventArgs e) { }
        /// <summary>
        /// event fired during the ending of the Application
        /// </summary>
        /// <param name="sender">Generic param</param>
        /// <param name="e">generic param</param>
        protected void Application_End(Object sender, EventArgs e) { }
        /// <summary>
        /// event fired when an unhandled error occurs in the Application
        /// </summary>
        /// <param name="sender">Generic param</param>
        /// <param name="e">generic param</param>
        protected void Application_Error(Object sender, EventArgs e)
        {
            // GetLastError is read again on each check below; it stays the same until ClearError
            // runs.
            if (Server.GetLastError() != null)
            {
                if (Server.GetLastError().InnerException != null)
                {
                    // Redirects when the inner exception's runtime type is named
                    // SessionExpiredException, matched by simple name only, or when there is no
                    // session or it has no "maxAb" entry; an error without an inner exception is
                    // never redirected.
                    if (Server.GetLastError().InnerException.GetType().Name == "SessionExpiredException" ||
                    Context.Session == null || Context.Session["maxAb"] == null)
                    {
                        // The error must be cleared before redirecting, otherwise ASP.NET still
                        // renders its error page for it.
                        Server.ClearError();
                        Response.Redirect("~/Default.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// event fired when a new session is started.
        /// </summary>
        /// <param name="sender">generic param</param>
        /// <param name="e">generic param</param>
        protected void Session_Start(Object sender, EventArgs e)
        {
            Valraria.Administrator.StrResourceMgr mgr = null;
            mgr = new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.AdministratorPortal,
                                   Resources.PortalShared.ResourceManager,
                                   Resources.ValrariaAdministrator.ResourceManager,
                                   this.Context);
            // One manager is built per session and stored under "StringResourceManager", so every
            // page of that session shares it and it holds this session's first Context.
            this.Session["StringResourceManager"] = mgr;
        }

        /// <summary>
        /// event fired when a session is ended
        /// </summary>
        /// <param name="sender">generic params</param>
        /// <param name="e">generic params</param>
        protected void Session_End(Object sender, EventArgs e) { }

        /// <summary>
        /// event triggered upon request of a new page
        /// </summary>
        protected void Application_BeginRequest(Object sender, EventArgs e) { }
    }
}
