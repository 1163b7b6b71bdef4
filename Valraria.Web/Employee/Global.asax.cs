/*
 * Handles application and session events for the employee web module. Session_Start puts two
 * string resource managers into session, and each request sets the thread culture from an LCID
 * cookie. When a session ends it saves the last address book ID list as the startup view, logs out
 * any IMAP connection and deletes the session's temp files and the user's editor folder;
 * application end clears the Temp subfolders. The recursive delete helpers swallow each failure so
 * that one locked file or folder does not stop the rest.
 */
namespace Valraria.Employee 
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;

	using Valraria.Administrator;
	using Valraria.Data;
	using Dart.PowerTCP.Mail;
	using System.IO;

	public class Global : System.Web.HttpApplication
	{
		private System.ComponentModel.IContainer components = null;
		private string sApplicationPath = "";

		public Global()
		{
			InitializeComponent();
		}	
		
		protected void Application_Start(Object sender, EventArgs e)
		{
		}

 
		protected void Session_Start(Object sender, EventArgs e)
		{
			// Main string resource manager  
			StrResourceMgr objModuleResources 
				= new StrResourceMgr(CustomizationModuleType.Employee, Resources.PortalShared.ResourceManager, Resources.Employee.ResourceManager, this.Context);

			// Two managers are kept: this key holds the Employee resources and "stringResourceMgr"
			// below holds the Dashboard ones, so readers must use the matching key.
			Session["StringResourceManager"] = objModuleResources;

			Session["_CUSTOMIZATION_ON"] = null;

			// Secondary string resource manager
			StrResourceMgr objModuleResources2
				= new StrResourceMgr( CustomizationModuleType.Dashboard,Resources.PortalShared.ResourceManager, Resources.Dashboard.ResourceManager, this.Context);

			Session["stringResourceMgr"] = objModuleResources2;

		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{
			//Retrieve culture info from cookie, when dealing with multi-langauge issue
			HttpCookie cookie = Request.Cookies["LCID"];
			string LCID = string.Empty;
			if (cookie != null)
			{
				LCID = cookie.Value;
			}

			if (LCID != null && LCID != string.Empty)
			{
				try
				{
					// The cookie must hold an integer culture identifier; a non-numeric or unknown
					// value throws and the thread keeps its current culture.
					System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo( int.Parse(LCID) );
				}
				catch{}//Do nothing here, language err, using culture orginal value in that case.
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
			Exception exc = Server.GetLastError();
			
			// Only an inner exception whose message is exactly "SessionExpired" triggers the
			// redirect; other errors are left as they are.
			if (exc.InnerException != null && exc.InnerException.Message=="SessionExpired")
			{
				Response.Redirect(Request.ApplicationPath + "/SessionExpired.aspx");
			}			
		}

		protected void Session_End(Object sender, EventArgs e)
		{
			// Save default startup view settings
			if(this.Session["_ab_SearchString"] != null && this.Session["loginString"] != null && this.Session["maxAb"] != null)
			{
				string sLastSearchString = this.Session["_ab_SearchString"].ToString();
				ArrayList alTemp = new ArrayList();

				if (sLastSearchString.Length > 0)
				{
					// Turns a list such as LIST(12,34) into 12,34 and then into the IDs "12" and
					// "34".
					sLastSearchString = sLastSearchString.Replace("LIST(", "").Replace(")", "");
					string[] saAbIds = sLastSearchString.Split(new char[] { ',' });
					foreach (string sEachId in saAbIds)
					{
						alTemp.Add(sEachId);
					}

					string loginString = this.Session["loginString"].ToString();
					AddressBookMaster ab = (AddressBookMaster)this.Session["maxAb"];
					AbEntryAccess abAccess = ab.CreateAbEntryAccess(loginString);
					abAccess.SaveDefaultStartupViewListFromThisSession(alTemp);
				}
			}

			
			// The IMAP connection is logged out only if still connected, and removed from session
			// either way.
			if(this.Session["ImapConnection"] != null)
			{
				Imap imap = (Imap)this.Session["ImapConnection"];
				if(imap.Connected)
				{
					imap.Logout();
				}
				this.Session.Remove("ImapConnection");
			}


			//   Delete the files in the Temp directory that used to download the email

			string sMaxPath = "";
			
			string sTempFolder = "";
			
			if(this.Session["applicationPath"] != null)
			{
				sMaxPath = this.Session["applicationPath"].ToString();
			}

			if(this.Session["TempFolder"] != null)
			{
				sTempFolder = this.Session["TempFolder"].ToString();
			}

			// Kept for the user's folder in Application_End; its Temp folder is read from HttpRuntime.
			sApplicationPath = sMaxPath;

			try
			{
				// applicationPath and TempFolder are joined with no separator added, so
				// applicationPath must end in one; RemoveFile deletes the files but leaves the
				// folders.
				if(sMaxPath != "" && sTempFolder != "")
				{
					DirectoryInfo dInfo = new DirectoryInfo(sMaxPath + sTempFolder);
					if(dInfo.Exists)
					{
						RemoveFile(dInfo);
					}
				}
			}
			catch(Exception )
			{
				
			}
			#region Delete user's private path
			if(this.Session["loggedInUser"] != null)
			{
				User loggedInUser = (User)this.Session["loggedInUser"];
				DirectoryInfo UserdInfo = new DirectoryInfo(sApplicationPath + @"UltimateEditorInclude\UserFiles\Users\" + loggedInUser.UserId.Value);
				if(UserdInfo.Exists)
					RemoveDirectory(UserdInfo);
			}
			#endregion
		}

		/// <summary>
		/// Deletes files first, then each subfolder recursively, then the folder itself, since
		/// DirectoryInfo.Delete without recursion needs an empty folder.
		/// </summary>
		private void RemoveDirectory(System.IO.DirectoryInfo dInfo)
		{
			try
			{
				this.RemoveFiles(dInfo);
			}
			catch
			{
			}
			
			foreach(System.IO.DirectoryInfo dirInTemp in dInfo.GetDirectories())
			{
				try
				{
					this.RemoveDirectory(dirInTemp);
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
		/// Unlike RemoveDirectory, this clears files through the whole tree but never deletes a
		/// folder.
		/// </summary>
		private void RemoveFile(System.IO.DirectoryInfo dInfo)
		{
			try
			{
				this.RemoveFiles(dInfo);
			}
			catch
			{
			}
			
			foreach(System.IO.DirectoryInfo dirInTemp in dInfo.GetDirectories())
			{

				try
				{
				
					this.RemoveFile(dirInTemp);

				}
				catch
				{
				}
			}
		}

		private void RemoveFiles(System.IO.DirectoryInfo dInfo)
		{
			foreach(System.IO.FileInfo file in dInfo.GetFiles())
			{
				try
				{
					// Resetting attributes to Normal lets read-only files be deleted; a file that
					// still fails is skipped.
					System.IO.File.SetAttributes(file.FullName, System.IO.FileAttributes.Normal);
					file.Delete();
				}
				catch(Exception)
				{
				}
			}
		}

		protected void Application_End(Object sender, EventArgs e)
		{
			try
			{
				// Each subfolder of Temp under the application root is removed, while files
				// directly in Temp are kept.
				System.IO.DirectoryInfo dInfo = new DirectoryInfo( HttpRuntime.AppDomainAppPath + "Temp\\" );
				if( dInfo.Exists )
				{
					foreach( System.IO.DirectoryInfo dirInTemp in dInfo.GetDirectories() )
					{
						this.RemoveDirectory(dirInTemp);
					}
				}

				#region Delete user's private path
				if(Session["loggedInUser"] != null)
				{
					User loggedInUser = (User)Session["loggedInUser"];
					DirectoryInfo UserdInfo = new DirectoryInfo(sApplicationPath + @"UltimateEditorInclude\UserFiles\Users\" + loggedInUser.UserId.Value);
					if(UserdInfo.Exists)
						RemoveDirectory(UserdInfo);
				}
				#endregion
			}
			catch(Exception)
			{
			}
		}

		#region Web Form Designer generated code
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
