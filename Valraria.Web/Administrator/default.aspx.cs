/*
 * Serves the administrator portal's login page. On a first load it checks the trial state, clears
 * the session and fills a drop-down of address books. Each entry's value is a one-letter prefix
 * ("W" for Windows authentication, "S" otherwise) followed by the book's key. On postback
 * AttemptToLogin reads that prefix and either passes administrator credentials to a
 * database-creation page or logs into the chosen book, storing the connection objects in session
 * before redirecting. A second panel collects NT credentials when Windows authentication fails or
 * lacks rights, and cookies preselect or pin a book between visits.
 */
namespace Valraria.Administrator
{
	using System;
	using System.IO;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.Profile;
	using System.Web.Configuration;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Data;
	using Valraria.License;
	using Valraria.Administrator.Comparers;

	
	/// <summary>
	/// Login page code-behind; it requires session state because login results, preset book names
	/// and preferences are all kept in Session.
	/// </summary>
	public class LoginPage : System.Web.UI.Page, IRequiresSessionState
	{

		#region Special cases strings
		/// <summary>
		/// These three values are matched against MxCompatibleDbVersionException.ErrorDetail to
		/// pick a message; any other detail falls to a generic incompatibility message.
		/// </summary>
		private const string IncompatibleNew = "NEW";
		private const string IncompatibleOld = "OLD";
		private const string IncompatibleSQL = "SQLONLY";
		/// <summary>
		/// Key of the extra "new database" entry added to the list; AttemptToLogin compares the
		/// prefix-stripped selected value to it to route to database creation instead of a normal
		/// login.
		/// </summary>
		private const string m_NewABKey = "NewAB {3725E9EE-B0EA-4A2A-BB41-6E7F208F4B32}";
		#endregion

		/// <summary>
		/// Panel ids accepted by SetPanel.
		/// </summary>
		private const int PANEL_MAIN = 0;
		private const int PANEL_NT = 1;

		protected System.Web.UI.HtmlControls.HtmlTitle    pageTitle;
		protected System.Web.UI.WebControls.Image   logoImage;
		protected System.Web.UI.WebControls.DropDownList   cmbAbList;
		protected System.Web.UI.WebControls.Label   txtAbHardcode;
		protected System.Web.UI.WebControls.TextBox		LoginName;
		protected System.Web.UI.WebControls.TextBox		LoginPassword;
		protected System.Web.UI.WebControls.CheckBox		cbRememberMe;

		protected System.Web.UI.WebControls.DropDownList	GoToPage;
		protected System.Web.UI.WebControls.ImageButton		btnLogin;

		protected System.Web.UI.WebControls.Label		ErrorLabel;

		protected System.Web.UI.WebControls.Panel		panelMain;
		protected System.Web.UI.WebControls.Label		NtLoginMessage;
		protected System.Web.UI.WebControls.TextBox		LoginNameNt;
		protected System.Web.UI.WebControls.TextBox		LoginPasswordNt;
		protected System.Web.UI.WebControls.ImageButton		btnLoginNt;
		protected System.Web.UI.WebControls.ImageButton		btnCancelNt;
		protected System.Web.UI.WebControls.Label		ErrorLabelNt;
		protected System.Web.UI.WebControls.Panel		panelNT;

		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected DefaultProfile Profile
		{
			get
			{
				return (DefaultProfile)Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
            get
            {
				return ((ASP.global_asax)Context.ApplicationInstance);
            }
		}

		/// <summary>
		/// Master, oUser and LoginString are set during AttemptToLogin and must be set before
		/// LoadPreferences runs, which reads all three.
		/// </summary>
		private GlobalAccess oGlobalAccess;
		private Valraria.Data.AddressBookMaster Master;
		private Valraria.Data.User oUser;
		private string LoginString;

		/// <summary>
		/// Protected so the page markup can read them; SetInterfaceStrings fills them on every
		/// request.
		/// </summary>
		protected string interfaceStringLoginTo = "";
		protected string interfaceStringUserID = "";
		protected string interfaceStringPswd = "";
		protected string interfaceStringWait = "";

		private void SetInterfaceStrings()
		{
			this.pageTitle.Text = Resources.Internal.GEN_PORTAL_PAGE_TITLE;

			this.interfaceStringLoginTo = Resources.ValrariaAdministrator.FLD_LOGIN_LOGINTO;
			this.interfaceStringUserID = Resources.ValrariaAdministrator.FLD_LOGIN_USERID;
			this.interfaceStringPswd = Resources.ValrariaAdministrator.FLD_LOGIN_PSWD;
			this.interfaceStringWait = Resources.ValrariaAdministrator.GEN_LOGIN_WAIT;

			this.cbRememberMe.Text = Resources.ValrariaAdministrator.GEN_LOGIN_REMEMBER_ME;

		}


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs before any branch, so labels are localized on postbacks and on the first load
			// alike.
			SetInterfaceStrings();

			if (!this.IsPostBack)
			{
				#region Trial check

				TrialFullControl oTrialControl = new TrialFullControl(ProductType.Portal);
				if (oTrialControl.IsTrialVersion())
				{
					// Redirects when the trial days are used up, or when the session lacks the
					// flag showing the trial status page was already seen.
					if ((oTrialControl.GetTrialDays() < oTrialControl.GetDaysPassed()) || (Session["__IsPassedTrialStatusPage__"] == null))
					{
						Response.Redirect("TrialStatus.aspx");
					}
				}
				#endregion			
			}

			// set login image
			string imageUrl = GetLogoImage();
			if ( imageUrl != string.Empty )
			{
				logoImage.ImageUrl = imageUrl;
			}

			oGlobalAccess = new GlobalAccess();

			// An image button posts its click coordinates as "<name>.x" and "<name>.y", so a ".x"
			// form field means the cancel button on the NT panel was clicked; that case is treated
			// like a first load.
			bool goBackToMainPanel = panelNT.Visible && (Request.Form[btnCancelNt.ClientID+".x"] != null);
			if (!this.IsPostBack || goBackToMainPanel)
			{
				// Session.Clear would drop the book preset from the URL, so it is saved and
				// restored around the clear.
				string storeDb = null;
				if (Session["presetAbQueryString"] != null) storeDb = (string)Session["presetAbQueryString"];

				Session.Clear();
				
				if (storeDb != null)
					Session["presetAbQueryString"] = storeDb;

				this.SetPanel(PANEL_MAIN);
				LoginNameNt.Text = "";
				
				DisplayList();
			}
			else
			{
				// Every other postback is taken as a login attempt.
				AttemptToLogin();
			}
			
			// The availability check runs after the list is built or the login is attempted;
			// throwing sends control to DisablePortal and returns before the client script is
			// attached.
			try
			{
				#region portal availability
				string strAvailability = "";
				try
				{
					// A missing "Enabled" setting makes ToString throw on null; the empty catch
					// leaves an empty string, which counts as enabled. Only "false" in any case,
					// e.g. "False", disables the portal.
					strAvailability = System.Configuration.ConfigurationManager.AppSettings["Enabled"].ToString().ToUpper();
				}
				catch (System.Exception)
				{
				}
				bool bEnabled = ! (0 == strAvailability.ToUpper().CompareTo("FALSE"));
				if (false == bEnabled)
				{
					this.cmbAbList.Items.Clear();
					btnLogin.Visible = false;
					btnLoginNt.Visible = false;
					string strDisabledMessage = Resources.ValrariaAdministrator.MSG_PORTAL_UNAVAILABLE;
					throw new Exception(strDisabledMessage);
				}
				#endregion
			}
			catch (System.Exception ex)
			{
				DisablePortal(ex.Message);
				return;
			}

			// Login page behaviour controlled by client script
			this.cmbAbList.Attributes["onchange"] = String.Format("applyWindowsAuth();SetLoginPageByEdition({0});", (Valraria.Portal.Shared.Editions.getEdition(Session) == Valraria.Portal.Shared.Editions.eEditions.EnterpriseSFA || Valraria.Portal.Shared.Editions.getEdition(Session) == Valraria.Portal.Shared.Editions.eEditions.BasicCC ? "true" : "false"));
		}

		/// <summary>
		/// Reads logo image from AMApplication customizations folder
		/// </summary>
		/// <returns>relative path to image if any found, string.empty otherwise</returns>
		private string GetLogoImage()
		{
			// Only a positive result is cached in application state; before it is cached, unboxing
			// the null entry throws and found stays false, so the file is checked again on each
			// request.
			bool found = false;

			// try to get cached value
			try
			{
				found = (bool)Application["customImageLoginLogo"];
			}
			catch(System.Exception)	// useless as we don't mind exceptions
			{
			}
			
			// check if found
			if ((!found) && File.Exists(Request.PhysicalApplicationPath+"CustomGraphics\\LoginCorporate.gif"))
			{
				found = true;
				Application["customImageLoginLogo"] = found;
			}

			if (found)
			{
				return "CustomGraphics/LoginCorporate.gif";
			}

			return "";
		}



		/// <summary>
		/// Reads this user's settings whose ApplicationCode is "AMGR", whose TaskCode is the user
		/// id and whose KeyCode starts with "DisplayUsersBy". Each setting is offered to every
		/// grouping preference's Load, then Save stores them through the session-backed preferences
		/// object. Exceptions reach AttemptToLogin's handlers.
		/// </summary>
		private void LoadPreferences()
		{
			try
			{
				ConfigSettingAccess oConfigAccess 
					= Master.CreateConfigSettingAccess(LoginString);
				MultiUserControlPreferences preferences = new MultiUserControlPreferences(Session);

				ConfigSettingList list = oConfigAccess.ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "AMGR"), MxSearchString.MakeEQ("TaskCode", oUser.UserId.ToString()), MxSearchString.MakeLIKE("KeyCode", "DisplayUsersBy%")));
				foreach (ConfigSetting setting in list)
				{
					preferences.DoGrouping.Load(setting);
					preferences.GroupByAllUsers.Load(setting);
					preferences.GroupByDepartments.Load(setting);
					preferences.GroupByDisabledUsers.Load(setting);
					preferences.GroupByDivisions.Load(setting);
					preferences.GroupBySecurityGroups.Load(setting);
					preferences.GroupByTeams.Load(setting);
				}
				preferences.Save();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Builds the book drop-down. If the book list can't be read, the inputs are disabled and
		/// the method returns without binding anything.
		/// </summary>
		private void DisplayList()
		{
			AddressBookList oAddressBookList = null;
			try
			{
				oAddressBookList = oGlobalAccess.ReadAddressBookList();
			}
			catch (MxException)
			{
				LoginName.Enabled = false;
				LoginPassword.Enabled = false;
				btnLogin.Enabled = false;
				ErrorLabel.Text = Resources.ValrariaAdministrator.MSG_PORTAL_NOT_AVAILABLE;
				return;
			}

			// Only for web app
			string requestedDb = null;
			// A non-empty "ab" query value wins over the session copy and is stored in session, so
			// later loads keep it after Session.Clear.
			if ((Request.QueryString["ab"] != null) && (Request.QueryString["ab"] != string.Empty))
			{
				// puts read value in ab var
				requestedDb = Request.QueryString["ab"];
				Session.Add("presetAbQueryString", Request.QueryString["ab"]);
			}
			else if (Session["presetAbQueryString"] != null)
			{
				requestedDb = (string)Session["presetAbQueryString"];
			}

			string forceAB = System.Configuration.ConfigurationManager.AppSettings["ForceABParameterInURL"];
			// In forced mode with no requested name, the book forced on a previous visit is taken
			// from the cookie.
			if ((forceAB == "true") && (requestedDb == null))		// if forced and no query string
			{
				requestedDb = LoadACookie("lastForcedDB");
				// searching for specified ab
			}


			//	For ordering the Databases by DisplayName
			ArrayList alOrderBookList = new ArrayList(oAddressBookList);
			// Sorted with AddressBookComparer before binding, so the list order follows the
			// comparer, not the order returned from the store.
			alOrderBookList.Sort(new AddressBookComparer());

			AddressBook oTempAddressBook = new AddressBook();
			System.Data.DataTable dtAddressBook = new System.Data.DataTable("AddrBook");
			dtAddressBook.Columns.Add("Key", typeof(string));
			dtAddressBook.Columns.Add("DisplayName", typeof(string));
			
			string strDisplayNameFromURL = null;
			string strForcedKey = null;

			foreach (AddressBook oTempItem in alOrderBookList)
			{
				DataRow dr = dtAddressBook.NewRow();
				// Example: a book with key "12" that requires Windows authentication gets the
				// value "W12".
				dr["Key"] = (oTempItem.RequiresWindowsAuthentication ? "W" : "S") + oTempItem.Key;
				dr["DisplayName"] = oTempItem.DisplayName;
				// The requested name is matched case-insensitively against Name, not DisplayName;
				// if several books match, the last one wins.
				if ((requestedDb != null) && (requestedDb.ToUpper().CompareTo(oTempItem.Name.Value.ToUpper()) == 0))
				{
					strForcedKey = (oTempItem.RequiresWindowsAuthentication ? "W" : "S") + oTempItem.Key;
					strDisplayNameFromURL = oTempItem.DisplayName;
				}
				dtAddressBook.Rows.Add(dr);
			}

			//////////////////////////////////////////////////////////////////////
			// Show or hide the "New Database" item
			////////////////////////////////////////////////////////////////////////
			string strShowNewDBMgr = System.Configuration.ConfigurationManager.AppSettings["EnableDBMgrInLogin"];
			// The "new database" entry shows when the setting is absent or exactly "1".
			if ((strShowNewDBMgr == null) || (strShowNewDBMgr == "1"))
			{
				DataRow dr = dtAddressBook.NewRow();

				// If active directory authentication is set to yes , use Windows Authentication option ( W )
				dr["Key"] = (oGlobalAccess.GetMaConfigString("", "Global Settings", "USE_NT_AUTHENTICATION").ToUpper() == "YES" ? "W" : "S") + m_NewABKey;
				dr["DisplayName"] = Resources.ValrariaAdministrator.GEN_PORTAL_NEW_EMPLOY_AB;
				dtAddressBook.Rows.Add(dr);
			}
			//////////////////////////////////////////////////////////////////////
			cmbAbList.DataSource = dtAddressBook;
			cmbAbList.DataTextField = "DisplayName";
			cmbAbList.DataValueField = "Key";
			cmbAbList.DataBind();

			//////////////////////////////////////////////////////////////////////
			// last used database - only for default.aspx
			////////////////////////////////////////////////////////////////////////
			string strLastUsedDatabase = LoadACookie("lastDatabase");
			// The cookie must hold the full prefixed value, e.g. "S12", to match an item.
			if (strLastUsedDatabase != null)
			{
				System.Web.UI.WebControls.ListItem conditionCombo = cmbAbList.Items.FindByValue(strLastUsedDatabase);
				if (conditionCombo != null)
				    conditionCombo.Selected = true;
			}
			//////////////////////////////////////////////////////////////////////

			//////////////////////////////////////////////////////////////////////
			// force an specific database
			////////////////////////////////////////////////////////////////////////
			if (forceAB == "true")
			{
				// In forced mode, a name that matches no book empties the list and disables login;
				// a later postback then finds an empty selected value and shows the select-a-book
				// message.
				if (strDisplayNameFromURL == null)
				{
					// wrong database name typed in url !!!
					cmbAbList.Items.Clear();
					btnLogin.Enabled = false;
				}
				else
				{
					if (requestedDb != null)
					{
						SaveACookie("lastForcedDB", requestedDb);
					}
				}
			}

			// Whenever a requested name matched, forced or not, that book is selected and the
			// drop-down is replaced by a label with its display name.
			if (strDisplayNameFromURL != null)
			{
				cmbAbList.SelectedValue = strForcedKey;
				cmbAbList.Visible = false;
				txtAbHardcode.Text = strDisplayNameFromURL;
			}
			//////////////////////////////////////////////////////////////////////
		}



		/// <summary>
		/// Reads the selected value and credentials, validates them and logs in, reporting failures
		/// through the label of whichever panel is visible.
		/// </summary>
		private void AttemptToLogin()
		{
			// using main error label
			Label errorLabelToUse = ErrorLabel;
			bool authenticate = false;

			try
			{
				string key = cmbAbList.SelectedValue;
				if (key == "")
				{
					throw new LoginInputException(Resources.ValrariaAdministrator.MSG_DBM_SEL_AB_TO_LOGIN);
				}
				// The first character picks the authentication mode; the rest, stripped just
				// below, is the book key.
				authenticate = (key[0] == 'W');

				string login, pw;
				bool usingNtPanel = panelNT.Visible;
				key = key.Substring(1);

				if (usingNtPanel)
				{
					// Credentials from the NT panel are trimmed and upper-cased, and errors go to
					// that panel's label.
					login = LoginNameNt.Text.Trim().ToUpper();
					pw = LoginPasswordNt.Text.Trim().ToUpper();
					errorLabelToUse = ErrorLabelNt;
				}
				else
				{
					login = LoginName.Text.Trim().ToUpper();
					// For the new-database entry the password keeps its case, except for the login
					// MASTER, whose password is upper-cased like a normal login.
					if (key == m_NewABKey)
					{
						// create a new employees AB is specfied
						pw = LoginPassword.Text.Trim();
						if (string.Compare(login, "MASTER", true) == 0)
						{
							pw = pw.ToUpper();
						}
					}
					else
					{
						pw = LoginPassword.Text.Trim().ToUpper();
					}
				}

				// if Valraria Publishing Edition
				if (key == m_NewABKey && Valraria.Portal.Shared.Editions.getEdition(Session) == Valraria.Portal.Shared.Editions.eEditions.BasicCC)
				{
					// In the BasicCC edition the new-database entry uses a fixed account and turns
					// Windows authentication off, so the empty checks below apply to these values.
					login = "valraria_default";
					pw    = "<DEFAULT_ACCOUNT_PASSWORD>";
					authenticate = false;
				}

				// Empty checks are skipped for Windows authentication on the main panel because
				// LoginAuth is called without typed credentials.
				if (!authenticate || usingNtPanel)
				{
					if (login == string.Empty)
					{
						throw new LoginInputException(Resources.ValrariaAdministrator.MSG_DBM_INVALID_USERID);
					}
					if (pw == string.Empty)
					{
						throw new LoginInputException(Resources.ValrariaAdministrator.MSG_DBM_PASSWORD_NOT_ENTERED);
					}
				}

				// create new AB only if specified
				if (key == m_NewABKey)
				{
					bool adminRights = false;
					// Valid credentials without admin rights raise MxAdministratorRoleException,
					// which under Windows authentication switches to the NT panel.
					if (AddressBookMaster.ValidateCredential(null, null, login, pw, out adminRights))
					{
						if (adminRights == false)
						{
							throw new Valraria.Data.MxAdministratorRoleException(Resources.ValrariaAdministrator.MSG_DBM_CREATE_AB_FAIL);
						}
						// save user/pass to creation page

						Session["DBAdminUser"] = login;
						Session["DBAdminPwd"] = pw;
						Session["DBAdminAuth"] = authenticate.ToString();
						// Redirect with false does not end the response, so Page_Load goes on to
						// the availability check and the page is still rendered.
						Response.Redirect("Content/DBMgrEx.aspx", false);
					}
					else
					{
						throw new LoginInputException(string.Format("Login failed for user '{0}'.", HttpUtility.HtmlEncode(login)));
					}
				
				}	// else login to specified AB
				else
				{

					// The previous session is cleared before the new login, keeping only the
					// preset book name.
					string storeDb = null;
					if (Session["presetAbQueryString"] != null) storeDb = (string)Session["presetAbQueryString"];

					Session.Clear();

					if (storeDb != null)
						Session["presetAbQueryString"] = storeDb;

					Master = new Valraria.Data.AddressBookMaster(key);

					LoginString = "";
					// Three paths: NT panel uses LoginAuthSetup with the typed credentials,
					// Windows authentication on the main panel uses LoginAuth, and all others use
					// Login with user and password.
					if (authenticate)
					{
						if (usingNtPanel)
						{
							LoginString = Master.LoginAuthSetup(login, pw, true);
						}
						else
						{
							LoginString = Master.LoginAuth(true);
						}
					}
					else
					{
						LoginString = Master.Login(login, pw, true);
					}

					//The company status must be active to login
					UserAccess access = Master.CreateUserAccess(LoginString);
					// oUser must be read here because LoadPreferences uses its UserId.
					oUser = access.ReadLoggedInUser();
					
					// These session entries are what the pages after the redirect work from.
					Session.Add ("maxAb",Master);
					Session.Add ("loginString",LoginString);
					Session.Add ("loggedInUser", Master.CreateUserAccess(LoginString).GetLoggedInUser(LoginString));
					Session.Add ("CurrentAddressBookKey", key);


					StrResourceMgr strResourceManager =
						new StrResourceMgr(CustomizationModuleType.AMGRAdmin, Resources.PortalShared.ResourceManager, Resources.ValrariaAdministrator.ResourceManager, Context);
					strResourceManager.InitAddressBookCustomizedStrings(Master, LoginString);
					Session.Add ("StringResourceManager", strResourceManager);

					//This code loads the list of preferences and update the session stored preferences object
					LoadPreferences();

					Response.Redirect("Content/Navigation.aspx", false);
				}

			}
			catch (LoginInputException ex)
			{
				// Input errors only show their message; the panels stay as they were.
				errorLabelToUse.Text = ex.Message;
			}
			catch (MxDbServerRunningException)
			{
				errorLabelToUse.Text = Resources.ValrariaAdministrator.MSG_DBM_DB_UNAVAILABLE;
				return;
			}
			catch (MxAdministratorRoleException ex)
			{
				// Under Windows authentication a missing admin role opens the NT panel with the
				// server's message so other credentials can be typed; otherwise a fixed not-admin
				// message is shown.
				if (authenticate)
				{
					this.SetPanel(PANEL_NT);
					NtLoginMessage.Text = ex.ErrorMessage;
					ErrorLabel.Text = "";
					ErrorLabelNt.Text = "";
				}
				else
				{
					errorLabelToUse.Text = Resources.ValrariaAdministrator.MSG_DBM_NOT_ADMIN;
				}
				return;
			}
			catch (MxCompatibleDbVersionException ex )
			{
				// The detail string chooses between upgraded, too-old, not-found and generic
				// incompatibility messages.
				switch (ex.ErrorDetail)
				{
					case IncompatibleNew:
						errorLabelToUse.Text = Resources.ValrariaAdministrator.MSG_DBM_AB_UPGRADED;
						break;
					case IncompatibleOld:
						errorLabelToUse.Text = Resources.ValrariaAdministrator.MSG_DBM_AB_OLD;
						break;
					case IncompatibleSQL:
						errorLabelToUse.Text = Resources.ValrariaAdministrator.MSG_DBM_AB_NOT_FOUND;
						break;
					default:
						errorLabelToUse.Text = Resources.ValrariaAdministrator.MSG_DBM_AB_INCOMPATIABLE;
						break;
				}
			}
			catch (MxNtAuthenticationException ex)
			{
				// A failed Windows authentication always opens the NT panel and clears both error
				// labels so only the panel message shows.
				this.SetPanel(PANEL_NT);
				NtLoginMessage.Text = ex.ErrorMessage;
				ErrorLabel.Text = "";
				ErrorLabelNt.Text = "";
			}
			catch (MxSecurityEnabledException)
			{
				errorLabelToUse.Text = Resources.ValrariaAdministrator.MSG_DB_SECURITY_DISABLED;
			}
			catch (MxException ex)
			{
				errorLabelToUse.Text = ex.ErrorMessage;
			}
			catch (System.Exception ex)
			{
				// Unexpected errors disable the main inputs; DisablePortal writes the main label,
				// and the chosen label then gets the same message.
				DisablePortal(ex.Message);
				errorLabelToUse.Text = ex.Message;
			}
		}


		/// <summary>
		/// Disables the main-panel inputs and shows the message; buttons are left as they are, so
		/// callers hide them where needed.
		/// </summary>
		private void DisablePortal(string strDisabledMessage)
		{
			LoginName.Enabled = false;
			LoginPassword.Enabled = false;
			cmbAbList.Enabled = false;
			cbRememberMe.Enabled = false;
			ErrorLabel.Text = strDisabledMessage;
		}


		/// <summary>
		/// Only "PANEL_MAIN" and "PANEL_NT" characters
		/// </summary>
		/// <param name="panelId"></param>
		private void SetPanel (int panelId)
		{
			// Any other id hides both panels.
			this.panelMain.Visible = (PANEL_MAIN == panelId);
			this.panelNT.Visible = (PANEL_NT == panelId);
		}


		/// <summary>
		/// Returns null when the request has no such cookie.
		/// </summary>
		private string LoadACookie(string cookieName)
		{
			if (Request.Cookies[cookieName] != null)
				return Request.Cookies[cookieName].Value;
			else
				return null;
		}

		private void SaveACookie(string cookieName, string cookieValue)
		{	
			HttpCookie cookie = new HttpCookie(cookieName, cookieValue);
			// Expires ten years from today and uses path "/" so every page of the site receives
			// it.
			cookie.Expires = System.DateTime.Today.AddYears(10);
			cookie.Path = "/";
			Response.Cookies.Add(cookie);
		}

	}
}
