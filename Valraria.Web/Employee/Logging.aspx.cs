/*
 * Runs after sign-in and hands the browser a startup script that shows any dialogs and then moves
 * on to the requested page. OnInit reads the EventLogging app setting and loads the localized
 * strings from the session; Page_Load later relies on that flag and on session entries set
 * elsewhere. If the session lacks the address book master or login string, it only sends a script
 * back to default.aspx. For SQL Server Express databases it may flag a size warning from a
 * per-user preference. It then renders one jQuery ready handler holding, in order, the optional
 * size-warning dialog, the optional timezone dialog and navigation to the vetted "r" query value.
 */
using Valraria.Administrator;
using System;
using System.Diagnostics;
using System.Web.UI;

namespace Valraria.Employee
{
	public class Logging : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Set by SetInterfaceStrings before DataBind, so data-binding expressions on the page see
		/// the localized text.
		/// </summary>
		protected string interfaceStringDialogTitle="";
		protected string interfaceStringLoginWait="";

		/// <summary>
		/// Event source name used for every entry written by EventLog_WriteEntry.
		/// </summary>
		private const string Log_Source = "EmployeePortal";
		private StrResourceMgr m_StrResMgr;
		/// <summary>
		/// False until OnInit reads configuration, so EventLog_WriteEntry writes nothing before
		/// then.
		/// </summary>
		private bool IsEventLoggingOn;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
		protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }


		/// <summary>
		/// Expects the session to already hold a StrResourceMgr under "StringResourceManager"; the
		/// cast result is used without a null check.
		/// </summary>
		private void SetInterfaceStrings()
		{
			//Set the localized titles
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			this.interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_LOGIN_PAGE_TITLE");
            this.interfaceStringLoginWait = m_StrResMgr.GetString(-1, "GEN_LOGIN_WAIT");
			// Called after both strings are assigned so binding picks up their values rather than
			// the empty defaults.
			this.DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
            EventLog_WriteEntry("Logging.aspx: Page_Load starting...", EventLogEntryType.Information);

		    Valraria.Data.AddressBookMaster addressBookMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];
            if (addressBookMaster == null || Session["loginString"] == null)
		    {
		        // Redirects on the client from a jQuery ready handler, and the return skips all
		        // dialog and navigation script building.
		        Response.Write( "<script>$(function () {document.location.href = 'default.aspx';});</script>" );
                return;
		    }
            string loginString = Session["loginString"].ToString();
            // Expects Session["loggedInUser"] to hold a User; its UserId becomes the TaskCode of
            // the preference lookup.
            string userId = ((Valraria.Data.User)Session["loggedInUser"]).UserId.Value;

            bool isDatabaseSizeOverLimit = false;
            EventLog_WriteEntry("Logging.aspx: checking DB size... userId=" + userId, EventLogEntryType.Information);

            if (addressBookMaster == null)
            {
                EventLog_WriteEntry("Logging.aspx: AddressBook master is NULL!", EventLogEntryType.Information);
                return;
            }
            else
            {
                EventLog_WriteEntry("Logging.aspx: AddressBook master is not NULL. Dummy call.", EventLogEntryType.Information);
                string searchResult = addressBookMaster.GetCurrentAddressBookName();
                EventLog_WriteEntry("Logging.aspx: AddressBook master is not NULL. Dummy call completed. Result = '" + searchResult + "'", EventLogEntryType.Information);

                //check settings if Check DB Size option is not disabled and if database size is over a limit
                Valraria.Data.DatabaseType databaseType = addressBookMaster.GetDatabaseType(loginString);
                // Only SQL Server Express gets the size check; other database types are just
                // logged.
                if (databaseType == Valraria.Data.DatabaseType.SQLServerExpress)
                {
                    EventLog_WriteEntry("Logging.aspx: DB type is MS SQL Express...", EventLogEntryType.Information);
                    Valraria.Data.ConfigSettingAccess configSettingAccess = addressBookMaster.CreateConfigSettingAccess(loginString);
                    EventLog_WriteEntry("Logging.aspx: Config Access created...", EventLogEntryType.Information);
                    // Builds TaskCode = userId AND KeyCode = "Preferences" AND SubKeyCode =
                    // "CheckDBSizeOnLogin" by nesting two AND calls.
                    string searchString = Search.AND(Search.AND((Search.EQ("TaskCode", userId)),
                                                            Search.EQ("KeyCode", "Preferences")),
                                                            Search.EQ("SubKeyCode", "CheckDBSizeOnLogin"));
                    EventLog_WriteEntry("Logging.aspx: Search string for Config Access created: " + searchString, EventLogEntryType.Information);
                    Valraria.Data.ConfigSettingList configSettingList = configSettingAccess.ReadList(searchString);
                    EventLog_WriteEntry("Logging.aspx: Config Access ReadList performed: " + searchString, EventLogEntryType.Information);

                    // With no stored preference the check runs by default; otherwise only the
                    // first entry counts and only the value 1 enables it.
                    if (configSettingList.Count == 0 || configSettingList[0].IntegerValue.Value == 1)
                    {
                        //check size of database
                        EventLog_WriteEntry("Logging.aspx: Getting the used size of the database...", EventLogEntryType.Information);
                        int usedSize = addressBookMaster.GetDatabaseUsedSize( Session["loginString"].ToString() );
                        EventLog_WriteEntry("Logging.aspx: The used size of the database is " + usedSize, EventLogEntryType.Information);
                        // 3584 MB is 3.5 × 1024; a used size of 3600 sets the flag, while exactly
                        // 3584 does not.
                        if (usedSize > 3584) //MS SQL Express Database used size is 3.5GB (in mb's)
                        {
                            EventLog_WriteEntry("Logging.aspx: DB Size warning should be shown.", EventLogEntryType.Information);
                            isDatabaseSizeOverLimit = true;
                        }
                    }
                }
                else
                {
                    EventLog_WriteEntry("Logging.aspx: DB type is " + databaseType.ToString(), EventLogEntryType.Information);
                }
            }

            //prepare script to redirect to the originally requested resource
            string requestedResource = Request.QueryString["r"];
            // A value that fails IsLocalUrl, or is missing, becomes empty, so the script assigns
            // '' to document.location.href.
            if (!IsLocalUrl(requestedResource))
            {
                requestedResource = string.Empty;
            }
            // JavaScriptStringEncode escapes quotes and backslashes so the value cannot end the
            // single-quoted literal early.
            string scriptGoToResource = string.Format("document.location.href='{0}';", System.Web.HttpUtility.JavaScriptStringEncode(requestedResource));

            //prepare script to check user timezone
            string scriptTimeZone = Valraria.Portal.Shared.TimeZoneHelper.ShowInitialTimezoneDialog ?
                                        string.Format("showModalDialog('{0}', '{1}', {2});", "Dialogs/Preferences/TimeZone.aspx", "", "TimeZoneDialogParams") : "";

            //prepare script to show DBSizeWarning dialog if the user database is over a limit
            string scriptWarnDbSize = string.Format("showModalDialog('{0}', '{1}', {2});", "Dialogs/DbSizeWarning.aspx", "", "DbSizeWarningDialogParams");

            //Combine and render all scripts
            string scriptInitial = string.Format("$(function () {{{0} {1} {2} }}); ",
                                                (isDatabaseSizeOverLimit ? scriptWarnDbSize : ""), //if DB Size warning needed - prepend it
                                                scriptTimeZone, scriptGoToResource);

            EventLog_WriteEntry("Logging.aspx: script preparation and rendiring. Logging.aspx is done now.", EventLogEntryType.Information);
            // The combined script runs the size warning first (when flagged), then the timezone
            // dialog, then navigation, matching their order in scriptInitial.
            this.Page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(scriptInitial)));
		}

        /// <summary>
        /// Accepts relative paths and absolute http/https URLs on this request's authority.
        /// Examples: "/home.aspx" and "page.aspx?t=1:2" pass because no colon precedes the first
        /// '/', '?' or '#'; "//host/x" fails; "javascript:x()" parses as absolute but fails the
        /// scheme test.
        /// </summary>
        private bool IsLocalUrl(string url)
        {
            // Null, empty, leading-whitespace and control-character input is rejected outright.
            if (string.IsNullOrEmpty(url) || char.IsWhiteSpace(url[0]))
            {
                return false;
            }
            foreach (char c in url)
            {
                if (char.IsControl(c))
                {
                    return false;
                }
            }
            // Backslashes are treated as slashes, so "/\host" normalizes to "//host" and is
            // rejected like a protocol-relative URL.
            string normalized = url.Replace('\\', '/');
            if (normalized.StartsWith("//"))
            {
                return false;
            }
            int colon = normalized.IndexOf(':');
            int pathEnd = normalized.IndexOfAny(new char[] { '/', '?', '#' });
            // A colon counts as a scheme separator only when it appears before any '/', '?' or
            // '#'.
            if (colon >= 0 && (pathEnd < 0 || colon < pathEnd))
            {
                Uri absolute;
                // Parses the original string, not the normalized one.
                if (!Uri.TryCreate(url, UriKind.Absolute, out absolute))
                {
                    return false;
                }
                // Authority includes the port when it is not the scheme default, so a different
                // port fails the comparison.
                return (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps)
                    && string.Equals(absolute.Authority, Request.Url.Authority, StringComparison.OrdinalIgnoreCase);
            }
            return true;
        }

        private void EventLog_WriteEntry(string message, EventLogEntryType type)
        {
            if (IsEventLoggingOn)
            {
                // Every entry uses event ID 100 under the fixed source name.
                EventLog.WriteEntry(Log_Source, message, type, 100);
            }
        }

		protected override void OnInit(EventArgs e)
		{
            IsEventLoggingOn = false;
            if (System.Configuration.ConfigurationManager.AppSettings["EventLogging"] != null)
            {
                // Convert.ToBoolean accepts only "true" or "false" (case-insensitive); any other
                // value throws a FormatException here.
                IsEventLoggingOn = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EventLogging"].ToString());
            }
            EventLog_WriteEntry("Logging.aspx: OnInit happening", EventLogEntryType.Information);

            // Runs before base.OnInit, so the localized strings are bound during initialization.
            SetInterfaceStrings();

			InitializeComponent();
			base.OnInit(e);

            EventLog_WriteEntry("Logging.aspx: OnInit complete", EventLogEntryType.Information);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

		}
	}
}
