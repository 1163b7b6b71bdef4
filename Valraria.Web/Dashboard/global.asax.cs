/*
 * Handles application and session lifecycle events for the dashboard site. Each new session gets a
 * StrResourceMgr built from the shared and dashboard resource managers, stored under the session
 * key "stringResourceMgr". Unhandled errors are written to the Windows event log under the
 * "ValrariaDashboard" source, except one session-state failure that is answered with a redirect to
 * the timeout page. Per-session temporary data lives under Temp\<SessionID> in the application
 * root. Session_End deletes the files in that tree, and Application_End deletes the folders under
 * Temp using the recursive helpers.
 */
using System;
using System.Diagnostics;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using Valraria.Administrator;


namespace Valraria.Dashboard
{
	/// <summary>
	/// Summary description for Global.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Global()
		{
			InitializeComponent();
		}	
		
		protected void Application_Start(Object sender, EventArgs e)
		{

			}

		protected void Session_Start(Object sender, EventArgs e)
		{
            // Setup the StringResourceManagers for the site
            StrResourceMgr strResourceMgr = new StrResourceMgr(CustomizationModuleType.Dashboard,
                Resources.PortalShared.ResourceManager,
                Resources.Dashboard.ResourceManager,
                this.Context);

            // The manager is built with this session's first Context, and the key string must
            // match wherever it is read back.
            Session["stringResourceMgr"] = strResourceMgr;

        }

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{
		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

        protected void Application_Error(Object sender, EventArgs e)
        {
            Exception exc = Server.GetLastError();

            const string myLogName = "ValrariaDashboard";
            try
            {
                // Creating an event source needs rights the worker process may lack, so the
                // failure is swallowed and handling goes on to the redirect check and the log
                // write.
                if (!EventLog.SourceExists(myLogName))
                {
                    EventLog.CreateEventSource(myLogName, myLogName);
                }
            }
            catch
            {
            }

            if (exc.InnerException != null)
            {
                // The error is recognised only by the end of the inner exception's message text.
                // In that case the user is redirected, and the return skips the event log entry.
                if (exc.InnerException.Message.EndsWith("Try increasing the history size or session expiry limit."))
                {
                    // Redirect to the SessionEnd page
                    // this causes when some other thread on another machihe tries to 
                    //lock the database...
                    Response.Redirect(Request.ApplicationPath + "/SessionTimeout.aspx");
                    return;
                }
            }
            EventLog myLog = new EventLog();
            myLog.Source = myLogName;
            // GetLastError is called again rather than using exc, and both calls read the same
            // last error of the request.
            myLog.WriteEntry(Server.GetLastError().ToString(), EventLogEntryType.Error);


        }

		protected void Session_End(Object sender, EventArgs e)
		{
            try
            {


                string sPath = HttpRuntime.AppDomainAppPath;
                // This gives one folder per session, e.g. session id abc gives Temp\abc, appended
                // to AppDomainAppPath, which already ends with a separator.
                string sFolder = "Temp\\" + Session.SessionID;


                if ((sPath != "") && (sFolder != ""))
                {
                    System.IO.DirectoryInfo pInfo = new System.IO.DirectoryInfo(sPath + sFolder);
                    // RemoveFile deletes the files in this folder and its subfolders but leaves
                    // the folders themselves in place.
                    if (pInfo.Exists)
                        RemoveFile(pInfo);
                }
            }
            catch (Exception)
            {

            }
		}

        /// <summary>
        /// Deletes depth-first: files first, then each subfolder recursively, then this folder.
        /// Each step has its own catch, so one locked item doesn't stop the rest, but Delete fails
        /// if anything is still inside.
        /// </summary>
        private void RemoveDirectory(System.IO.DirectoryInfo dInfo)
        {
            try
            {
                RemoveFiles(dInfo);
            }
            catch
            {
            }

            foreach (System.IO.DirectoryInfo dSubInfo in dInfo.GetDirectories())
            {
                try
                {
                    RemoveDirectory(dSubInfo);
                }
                catch
                {
                }
            }

            try
            {
                dInfo.Delete();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Follows the same walk as RemoveDirectory without the final Delete, so the folder tree
        /// remains.
        /// </summary>
        private void RemoveFile(System.IO.DirectoryInfo dInfo)
        {
            try
            {
                RemoveFiles(dInfo);
            }
            catch
            {
            }

            foreach (System.IO.DirectoryInfo dSubInfo in dInfo.GetDirectories())
            {
                try
                {
                    RemoveFile(dSubInfo);
                }
                catch
                {
                }
            }
        }
		private void RemoveFiles(System.IO.DirectoryInfo dInfo)
		{
			foreach (System.IO.FileInfo fInfo in dInfo.GetFiles())
			{
				try
				{
                    // Attributes such as read-only are cleared first, since FileInfo.Delete throws
                    // on a read-only file.
                    System.IO.File.SetAttributes(fInfo.FullName, System.IO.FileAttributes.Normal);
					fInfo.Delete();
				}
                catch (Exception)
				{

				}
			}
		}

		protected void Application_End(Object sender, EventArgs e)
		{
            try
            {
                System.IO.DirectoryInfo tempDirectory = new System.IO.DirectoryInfo(HttpRuntime.AppDomainAppPath + "Temp\\");
                // Only the subfolders are removed; files directly in Temp and the Temp folder
                // itself remain.
                foreach (System.IO.DirectoryInfo dInfo in tempDirectory.GetDirectories())
                {
                    RemoveDirectory(dInfo);
                }
            }
            catch (Exception)
            {

            }
		}
			
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
