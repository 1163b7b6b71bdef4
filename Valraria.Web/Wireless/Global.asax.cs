using System;
using System.IO;

using System.Diagnostics;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using System.Resources;
using Valraria.Administrator;
namespace Valraria.Wireless 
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
      // Each session gets its own string resource manager, which combines the shared portal
      // resources with the wireless resources.
      this.Session["StringResourceManager"] = new StrResourceMgr(CustomizationModuleType.Wireless, Resources.PortalShared.ResourceManager, Resources.Wireless.ResourceManager, this.Context);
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
			Exception appex = Server.GetLastError();
			 
			// The type is compared by full name string, so a NoRightsException wrapped inside the
			// inner exception, or a subclass of it, is not redirected here.
			if (appex.InnerException != null &&
				appex.InnerException.GetType().ToString() == "Valraria.Wireless.NoRightsException")
			{
				NoRightsException noRightsException = (NoRightsException)appex.InnerException;
				Response.Redirect(Request.ApplicationPath + "/Content/Common/NoRights.aspx?txt=" + Server.UrlEncode(noRightsException.Message));
			}
			else 
			{
				// HTTP 500 errors whose ErrorCode differs from 0x80004005 go to the timeout page.
				// Redirect ends the response, so logging below is skipped for them.
				if (appex is System.Web.HttpException && ((System.Web.HttpException)appex).GetHttpCode() == 500 && ((System.Web.HttpException)appex).ErrorCode != unchecked((int)0x80004005))
				{
					Response.Redirect(Request.ApplicationPath + "/RequestTimeout.aspx");
				}

				// Stored before any later redirect so the target page can read the exception, when
				// a session is available for the failing request.
				if (Context.Session != null)
				{
					Context.Session.Add("LAST_ERROR", appex);
				}
                String sEventSourceName = "ValrariaWireless";
				// Creating an event source needs rights the worker process may lack; a failure is
				// ignored and the write below may then fail too.
				try 
				{
					if (EventLog.SourceExists(sEventSourceName) == false) 
					{
						EventLog.CreateEventSource(sEventSourceName, sEventSourceName);
					}
				} 
				catch (Exception ex) 
				{

				}
				
		  
				// Errors whose inner message ends with this text go to the session timeout page
				// instead of being logged.
				if (appex.InnerException != null && appex.InnerException.Message.EndsWith("Try increasing the history size or session expiry limit.")) 
				{
					Response.Redirect(Request.ApplicationPath + "/SessionTimeout.aspx");
				} 
				else 
				{
					EventLog elog = new EventLog();
					elog.Source = sEventSourceName;
					elog.WriteEntry(Server.GetLastError().ToString(),EventLogEntryType.Error);
				}
			}
		}

		protected void Session_End(Object sender, EventArgs e) 
		{
			try 
			{
				//try the temp directory for a session specific temp directory and remove it.
				//get the physicalApplicationPath
				string sphysPath = HttpRuntime.AppDomainAppPath; 
				// Temp folders are per session, laid out as Temp\<SessionID> under the application
				// root. AppDomainAppPath ends with a separator, so plain concatenation works.
				string stempPath = "Temp\\" + Session.SessionID;

				if ((sphysPath != "")&&(stempPath != ""))
				{
					DirectoryInfo sessionTemp = new DirectoryInfo(sphysPath + stempPath);
					if (sessionTemp.Exists)
					{
						this.RemoveFile(sessionTemp);
					}
				}
			}
			catch (Exception err)
			{
			}
		}
		/// <summary>
		/// Deletes files, then subfolders recursively, then the folder itself. Each step swallows
		/// errors so one locked item does not stop the rest.
		/// </summary>
		void RemoveDirectory(DirectoryInfo dInfo)
		{
			try
			{
				this.RemoveFiles(dInfo);
			}
			catch 
			{
				//if there is an error it is not our problem
			}
			foreach (DirectoryInfo di in dInfo.GetDirectories())
			{
				try
				{
					this.RemoveDirectory(di);
				}
				catch
				{
                    //if there is an error it is not our problem
				}
			}
			try
			{
				dInfo.Delete();
			}
			catch
			{
				//if we can not delete the directory it is not my problem
			}
		}
		/// <summary>
		/// Same as RemoveDirectory but keeps the folders, including the session folder, and deletes
		/// only the files inside them.
		/// </summary>
		void RemoveFile(DirectoryInfo dInfo)
		{
			try
			{
				this.RemoveFiles(dInfo);
			}
			catch 
			{
                //if there is an error it is not our problem
			}
			foreach (DirectoryInfo di in dInfo.GetDirectories())
			{
				try
				{
					this.RemoveFile(di);
				}
				catch 
				{
					//if there is an error it is not our problem
				}
			}
		}

		void RemoveFiles(DirectoryInfo dInfo)
		{
			foreach (FileInfo fi in dInfo.GetFiles())
			{
				try
				{
					// Clearing attributes first lets read-only files be deleted.
					File.SetAttributes(fi.FullName, FileAttributes.Normal);
					fi.Delete();
				}
				catch (Exception err)
				{}
			}
		}

		protected void Application_End(Object sender, EventArgs e) 
		{
			//clear the temporary files cache
			try
			{
				DirectoryInfo tempPath = new DirectoryInfo(HttpRuntime.AppDomainAppPath + "Temp\\");

				if (tempPath.Exists)
				{
					foreach (DirectoryInfo dt in tempPath.GetDirectories())
					{
						this.RemoveDirectory(dt);
					}
				}
			}
			catch (Exception err)
			{}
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
