/*
 * Handles application and session events for the site. Each new session gets a string resource
 * manager under "StringResourceManager", and each request takes its thread culture from an LCID
 * cookie. Unhandled errors whose inner message is a session-expiry marker are redirected to
 * SessionExpired.aspx. Session_End and Application_End delete temporary files, the first from a
 * folder named by two session values and the second from the subfolders of Temp under the
 * application root, and both swallow I/O errors.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using Valraria.Administrator;
using System.Globalization;
using System.Threading;
using System.IO;

namespace Valraria.External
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
            //new session, add resource manager.
            StrResourceMgr streme = new StrResourceMgr(CustomizationModuleType.Customer,Resources.PortalShared.ResourceManager,Resources.External.ResourceManager,Context);
			Session["StringResourceManager"] = streme;
		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{
            HttpCookie httpLCID = Request.Cookies["LCID"];
            string lcid = String.Empty;
            if (httpLCID != null)
                lcid = httpLCID.Value;

            // A missing cookie leaves lcid empty and the culture unchanged.
            if (lcid != null && lcid != String.Empty)
            {
                try
                {
                    // The cookie holds a numeric locale ID; a non-numeric or unsupported value
                    // throws, the exception is swallowed, and the request keeps the default
                    // culture. Only CurrentCulture changes, which governs formatting and parsing
                    // such as DateTime.Parse.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(int.Parse(lcid));
                }
                catch
                {
                }
            }

		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_Error(Object sender, EventArgs e)
		{
			Exception Exc = Server.GetLastError();
			string errmesg = Exc.Message;
			if(Exc.InnerException != null)
			{
				// Only the inner exception's exact message is checked. Response.Redirect with one
				// argument ends the response, so the second check is not reached once the first
				// matches, and other errors go to the default error handling because the error is
				// not cleared.
				if(Exc.InnerException.Message == "SessionExpired")
				{
					Response.Redirect(Request.ApplicationPath + "/SessionExpired.aspx");
				}
				if(Exc.InnerException.Message == "SessionExpiredAdmin")
				{
					Response.Redirect(Request.ApplicationPath + "/SessionExpired.aspx?m=a");
				}
			}
		}

		protected void Session_End(Object sender, EventArgs e)
        {
            string sPath = "";
            string sTempFolder = "";
            if(Session["applicationPath"] != null)
                sPath = Session["applicationPath"].ToString();
            if (Session["TempFolder"] != null)
                sTempFolder = Session["TempFolder"].ToString();

            // Both values are required and are joined without a separator; for example, "X\\" and
            // "Temp\\S1" give "X\\Temp\\S1", so one of them must supply the backslash.
            if(sPath != "" && sTempFolder != "")
            {
                try
                {
                    DirectoryInfo dInfo = new DirectoryInfo(sPath + sTempFolder);
                    if (dInfo.Exists)
                    {
                        // Only files are removed, those directly in the folder and those in its
                        // immediate subfolders; the subfolders themselves and anything deeper are
                        // kept.
                        foreach (DirectoryInfo subDir in dInfo.GetDirectories())
                        {
                            RemoveFiles(subDir);
                        }
                        RemoveFiles(dInfo);
                    }
                }
                catch (Exception err)
                {
                }
            }
		}

        private void RemoveFiles(DirectoryInfo dInfo)
        {
            foreach (FileInfo die in dInfo.GetFiles())
            {
                //force permissions if needed
                try
                {
                    // Setting the attributes to Normal clears ReadOnly, which would otherwise make
                    // Delete fail; each file has its own try, so one locked file does not stop the
                    // rest.
                    File.SetAttributes(die.FullName, FileAttributes.Normal);
                    die.Delete();
                }
                catch (Exception err)
                {
                }
            }
        }

		protected void Application_End(Object sender, EventArgs e)
        {
            // AppDomainAppPath ends with a separator, so "Temp\\" lands under the application
            // root. Files directly in Temp are left; each subfolder is emptied of files and then
            // deleted, and a subfolder still holding a nested folder fails to delete and is
            // skipped.
            DirectoryInfo dInfo1 = new DirectoryInfo(HttpRuntime.AppDomainAppPath + "Temp\\");
            if (dInfo1.Exists)
            {
                foreach (DirectoryInfo subDir in dInfo1.GetDirectories())
                {
                    try
                    {
                        RemoveFiles(subDir);
                        subDir.Delete();
                    }
                    catch (Exception err)
                    {
                    }
                }
            }
		}
			
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
