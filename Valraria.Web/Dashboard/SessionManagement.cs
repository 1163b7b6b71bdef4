/*
 * Gives pages typed access to per-user session state and to application values through a fixed set
 * of key names, and writes client-side alert scripts. Most getters read through GetSessionItem,
 * which returns null for a missing key. GetSessionString and GetApplicationString turn a missing
 * or null entry into an empty string instead. CheckAccess treats the address book master stored
 * under MaxAb as the sign of a live session and sends the user to the timeout page when it is
 * absent.
 */
using System;
using System.Web.UI;
namespace Valraria.Dashboard
{
	public class SessionManagement
	{
		public const string MaxAb = "maxAb";
		public const string LoginString = "loginString";
		public const string CurrentUser = "currentUser";
		public const string LoggedInUser = "loggedInUser";
		public const string StringResourceMgr = "stringResourceMgr";
		
		public const string CurrentAddressBookKey = "currentAddressBookKey";

		public const string DashboardPageType = "dashboardPageType";

		public const string DashboardProperties = "dashboardProperties";
		public const string TempDashboard = "tempDashboard";
		public const string OpenedKINFile = "openedKinFile";
		public const string OpenedKINFileID = "openedKinFileID";
		public const string DashboardDDL = "dashboardDDL";
		public const string DashboardDDLSelectedIndex = "dashboardDDLSelectedIndex";
		public const string NewDashboardID = "newDashboardID";
		public const string KeyIndicatorOrder = "keyIndicatorOrder";

		public const string MetricsSelected = "metricsSelected";
		public const string DashboardNameChanged = "dashboardNameChanged";
		public const string RemovedIndicatorID = "removedIndicatorID";
		public const string CachedDashboardID = "cachedDashboardID";

		public const string CurrentAppointment = "CurrentAppointment";
		public const string OptionAccessUserCache = "__optionAccessUserCache";
		public const string UDFsDirty = "UDFsDirty";
		public const string UDFsHaveBeenModifiedFlag = "UDFsHaveBeenModifiedFlag";
		public const string LogAbEntryUDFChangeInPhoneNote = "__logAbEntryUDFChangeInPhoneNote";

		/// <summary>
		/// Both strings close the browser window; the second already carries its script tags, and
		/// the first is for callers that add their own.
		/// </summary>
		public const string WindowCloseWithoutScriptTag = "window.close();";
		public const string WindowCloseWithScriptTag = "<script language=javascript>window.close();</script>";

		/// <summary>
		/// If there is a session return it, otherwise output a session timeout
		/// </summary>
		public static object CheckAccess(System.Web.UI.Page page)
		{
			object data = page.Session[MaxAb];
			if (data == null)
			{
				// The redirect target is the request path cut just before its first "Content",
				// plus SessionTimeout.aspx, so /App/Content/Main.aspx goes to
				// /App/SessionTimeout.aspx; the path must contain "Content" for the cut to work.
				page.Response.Redirect(page.Request.Url.AbsolutePath.Substring(0,page.Request.Url.AbsolutePath.IndexOf("Content")) + "SessionTimeout.aspx");
				// Throwing afterwards keeps the caller from continuing with a null address book.
				throw(new Exception());
			}

			return data;
		}

		public static string GetLoginString( System.Web.UI.Page page)
		{
			return (string)GetSessionItem(page, LoginString);
		}

		public static Valraria.Data.User GetCurrentUser(System.Web.UI.Page page)
		{
			return (Valraria.Data.User)GetSessionItem(page, CurrentUser);
		}

		public static Valraria.Data.AddressBookMaster GetABMaster(System.Web.UI.Page page)
		{
			return (Valraria.Data.AddressBookMaster)GetSessionItem(page, MaxAb);
		}


		/// <summary>
		/// For retrieving session items from the session object
		/// </summary>
		public static object GetSessionItem(System.Web.UI.Page page, string sessionID, object defaultValue)
		{
			if ( page.Session[sessionID] == null) 
			{
				// Only a missing or null entry is seeded with defaultValue; an existing value is
				// kept and returned.
				page.Session.Add(sessionID, defaultValue);			    
			}
			
			return GetSessionItem(page, sessionID);
		}

		/// <summary>
		/// For retrieving session items from the session object
		/// </summary>
		public static object GetSessionItem(System.Web.UI.Page page, string sessionID)
		{
			return page.Session[sessionID];
		}

		/// <summary>
		/// For retrieving session items from the session object
		/// </summary>
		public static string GetSessionString(System.Web.UI.Page page, string sessionID)
		{
			string returnValue = "";
			try
			{
				// A missing key yields null, so ToString throws and the catch leaves the empty
				// string.
				returnValue = page.Session[sessionID].ToString();
			}
			catch(Exception){}
			return returnValue;
		}

		public static string GetApplicationString(System.Web.UI.Page page, string sessionID)
		{
			string returnValue = "";
			try
			{
				returnValue = page.Application[sessionID].ToString();
			}
			catch(Exception){}
			return returnValue;
		}


		public static void SetSessionItem(System.Web.UI.Page page, string sessionID, object theValue)
		{
			// Session.Add replaces any value already stored under the same name, so this also
			// updates.
			page.Session.Add(sessionID, theValue);			    
		}

		public static void Alert(System.Web.UI.Page page, string msg)
		{
			// Line breaks are stripped and double quotes escaped so the text fits inside the
			// quoted argument to the client ALERT function, e.g. say "hi" becomes ALERT("say
			// \"hi\""); the type and key pair can be registered only once per request, so a later
			// Alert or AlertDefer is ignored.
			page.ClientScript.RegisterStartupScript(page.GetType(), "alert_msg", "ALERT(\"" + msg.Replace("\r\n","").Replace("\"","\\\"") + "\");", true);	
		}

		public static void AlertDefer(System.Web.UI.Page page, string msg)
		{
			// Uses the overload without addScriptTags because ScriptDeferredEnclose already wraps
			// the call in a deferred script element.
			page.ClientScript.RegisterStartupScript(page.GetType(), "alert_msg", ScriptDeferredEnclose("ALERT(\"" + msg.Replace("\r\n","").Replace("\"","\\\"") + "\");"));	
		}

		public static string ScriptEnclose(string script)
		{
			return "<script language=\"javascript\">" + script + "</script>";
		}
		public static string ScriptDeferredEnclose(string script)
		{
			return "<script defer language=\"javascript\">" + script + "</script>";
		}

	}
}
