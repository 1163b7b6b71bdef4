/*
 * Runs an external portal login page that switches between three panels: login, account creation
 * and forgotten credentials. The panel is chosen by whether the request is a postback and by a
 * hidden mode field that client-side SetMode calls fill in. Page_Load first loads the translatable
 * strings and the logging and culture settings, and makes sure the session holds an address book
 * object built from the configured address book key. A postback with an empty mode logs the
 * visitor in and stores the login string, visitor keys and portal settings in session. It then
 * writes or expires the remember-me cookie and lets EnvironmentSetup pick a landing page through
 * EnterThePortal before redirecting to Logging.aspx. Most helpers read the session entries maxAb,
 * loginString and visitorKey, so they only work once the login branch has stored them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.IO;
using System.Threading;

namespace Valraria.External
{
	/// <summary>
	/// Login Form.
	/// </summary>
	public class LoginForm : Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Event log source name passed to EventLog.WriteEntry for every entry this page writes.
		/// </summary>
		private const string Log_Source = "ExternalPortal";
		private const string CookiesName = "EXTPBetCookies";

		/// <summary>
		/// PageCaption and LogoImage are filled during Page_Load. ErrorLine carries the
		/// account-creation or forgotten-password error text, and an empty value means no error.
		/// </summary>
		public string PageCaption="";
		public string LogoImage="";
		public string ErrorLine="";
		/// <summary>
		/// Login string returned by ExternalLogin or ExternalLoginAuth. It is copied to
		/// Session["loginString"], and every later access object in this page is created from that
		/// copy.
		/// </summary>
		private string _loginString;

		/// <summary>
		/// Relative landing page chosen by EnterThePortal and passed to Logging.aspx as the r query
		/// value. It stays empty when no section is visible.
		/// </summary>
		private string RedirectToUrl = "";

		/// <summary>
		/// Hidden field filled by the SetMode calls wired in Page_Load. On postback an empty value
		/// means a login attempt, and the values new account, forgotten pwd, send credentials, go
		/// and back select the other branches.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden sMode;
		/// <summary>
		/// Browser time zone offset posted with the form. EnvironmentSetup converts it with
		/// Convert.ToInt32 and negates it, so a non-integer value sends setup into its error
		/// redirect.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidBrowserTimezoneOffSet;
		protected System.Web.UI.WebControls.TextBox txtLastName; 
		protected System.Web.UI.WebControls.TextBox txtEmail; 
		protected System.Web.UI.WebControls.TextBox txtPIN;
		protected System.Web.UI.WebControls.TextBox txtUID;
		protected System.Web.UI.WebControls.TextBox txtPwd; 
		protected System.Web.UI.WebControls.TextBox txtConfirmPwd;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.ImageButton btnOK;
		protected System.Web.UI.WebControls.ImageButton btnCancel;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel panelCreateAcct;
		protected System.Web.UI.WebControls.Table Table5;
		protected System.Web.UI.WebControls.TextBox txtForgottenPwdLastName;
		protected System.Web.UI.WebControls.TextBox txtForgottenPwdUserID;
		protected System.Web.UI.WebControls.TextBox txtForgottenPwdEmail;
		protected System.Web.UI.WebControls.Table Table8;
		protected System.Web.UI.WebControls.Table Table6;
		protected System.Web.UI.WebControls.ImageButton btnForgottenPwdOK;
		protected System.Web.UI.WebControls.ImageButton btnForgottenPwdCancel;
		protected System.Web.UI.WebControls.Table Table7;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Panel panelForgottenPwd;
		protected System.Web.UI.WebControls.Image MainGraphic;
		protected System.Web.UI.WebControls.TextBox LoginName;
		protected System.Web.UI.WebControls.TextBox LoginPassword;
		protected System.Web.UI.WebControls.CheckBox cbRememberMe;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.LinkButton btnForgottenPwd;
		protected System.Web.UI.WebControls.LinkButton btnCreateAccount;
		protected System.Web.UI.WebControls.Label lblMainErrorLine;
		protected System.Web.UI.WebControls.Label lblSecondErrorLine;
		protected System.Web.UI.WebControls.Panel panelLogin;
		protected System.Web.UI.HtmlControls.HtmlForm MxLogin;
		protected System.Web.UI.WebControls.Button btnSubmit;
		
		/// <summary>
		/// Logged-in user read by EnvironmentSetup and also stored in session as loggedInUser.
		/// </summary>
		public Valraria.Data.User oUser;
		private Valraria.Data.ConfigSettingAccess oCfgAcc;
		/// <summary>
		/// Set from the EventLogging setting on each load; while false, EventLog_WriteEntry writes
		/// nothing.
		/// </summary>
		private bool IsEventLoggingOn;
		/// <summary>
		/// Selects ExternalLoginAuth instead of ExternalLogin. It is reset to false on each load
		/// and only set by GetKeyForConfiguredAddressBook, which Page_Load calls only when the
		/// session has no address book object yet.
		/// </summary>
		private bool ntAuth;

		/// <summary>
		/// Provides a strongly typed reference to the application instance
		/// </summary>
		protected new ASP.global_asax ApplicationInstance {
			get {
				return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}
		/// <summary>
		/// Provides a strongly typed reference to the session's profile (System.Web.Profile)
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile {
			get {
				return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}

		#region Interface Strings retrieved from string table

		/// <summary>
		/// OnInit takes this from Session["StringResourceManager"], and Page_Load creates an
		/// EnterpriseAdmin manager when that entry was null. After a successful login it is
		/// replaced with one built for the portal context.
		/// </summary>
		private Valraria.Administrator.StrResourceMgr m_StrMgr = null;

		// string table interface strings
		protected string interfaceStringForgetCredentialTitle = "";
		protected string interfaceStringRegisterTitle = "";
		protected string interfaceStringRegisterNewUserIDPswd = "";
		protected string interfacestringRegisterLName = "";
		protected string interfaceStringRegisterEmail = "";
		protected string interfaceStringRegisterPIN = "";
		protected string interfaceStringRegisterUserID = "";
		protected string interfaceStringRegisterPSWD = "";
		protected string interfaceStringRegisterCofirmPSWD = "";
		protected string interfaceStringRegisterInfo = "";

		protected string interfaceStringLoginUserID = "";
		protected string interfaceStringLoginPSWD = "";
		protected string interfaceStringLoginRememberMe = "";
		protected string interfaceStringLoginForgotCredential = "";
		protected string interfaceStringLoginRegisterNow = "";

		protected string interfaceStringForgetLName = "";
		protected string interfaceStringForgetUserID = "";
		protected string interfaceStringForgetEmail = "";

		/// <summary>
		/// Assigns the interface strings to the fields of the portal that need to be translatable.
		/// </summary>
		private void SetInterfaceStrings()
		{
			// header fields (string table interface strings) ---------------------------------------
			interfaceStringForgetCredentialTitle		= m_StrMgr.GetString (-1, "GEN_LOGIN_FORGOTTEN_CREDENTIAL_TITLE");
 
			// "Registration" (string table interface strings) --------------------------------------
			interfaceStringRegisterTitle				= m_StrMgr.GetString (-1, "GEN_LOGIN_REGISTER_TITLE");
			interfaceStringRegisterNewUserIDPswd		= m_StrMgr.GetString (-1, "GEN_LOGIN_REGISTER_NEW_USERID_PSWD");

			interfacestringRegisterLName				= m_StrMgr.GetString (-1, "FLD_REGISTER_LNAME");
			interfaceStringRegisterEmail				= m_StrMgr.GetString (-1, "FLD_REGISTER_EMAIL");
			interfaceStringRegisterPIN					= m_StrMgr.GetString (-1, "FLD_REGISTER_PIN");
			interfaceStringRegisterUserID				= m_StrMgr.GetString (-1, "FLD_REGISTER_USERID");
			interfaceStringRegisterPSWD					= m_StrMgr.GetString (-1, "FLD_REGISTER_PASSWORD");
			interfaceStringRegisterCofirmPSWD			= m_StrMgr.GetString (-1, "FLD_REGISTER_CONFIRM_PASSWORD");
			interfaceStringRegisterInfo					= m_StrMgr.GetString (-1, "MSG_REGISTER_INFO");

			// "Login" (string table interface strings) ---------------------------------------------
			interfaceStringLoginUserID					= m_StrMgr.GetString (-1, "FLD_LOGIN_USERID");
			interfaceStringLoginPSWD					= m_StrMgr.GetString (-1, "FLD_LOGIN_PASSWORD");
			// Unlike the other entries, the remember-me caption goes straight onto the checkbox
			// instead of into a field.
			cbRememberMe.Text							= m_StrMgr.GetString (-1, "FLD_LOGIN_REMEMBER_ME");
			interfaceStringLoginForgotCredential		= m_StrMgr.GetString (-1, "GEN_LOGIN_FORGOT_CREDENTIAL");
			interfaceStringLoginRegisterNow				= m_StrMgr.GetString (-1, "GEN_LOGIN_REGISTER_NOW");

			interfaceStringForgetLName					= m_StrMgr.GetString (-1, "FLD_FORGET_LNAME");
			interfaceStringForgetUserID					= m_StrMgr.GetString (-1, "FLD_FORGET_USERID");
			interfaceStringForgetEmail					= m_StrMgr.GetString (-1, "FLD_FORGOT_EMAIL");
		}

		#endregion

		/// <summary>
		/// Returns the Address Book key for the configured address book
		/// </summary>
		/// <param name="ntAuth">Return value indicating if NT Authentication is required of the visitor</param>
		/// <returns>Key for the configured address book (empty string in case of errors)</returns>
		private string GetKeyForConfiguredAddressBook (ref bool ntAuth)
		{
			// Stays empty unless the configured name matches an address book. An empty result
			// therefore covers a missing setting, a disabled portal and a name with no match
			// alike.
			string Key = "";
			string CfgAddrBookString = "";
			bool PortalEnabled = false;

			try
			{
				// A missing AddressBook setting makes ToUpper throw on null, and the catch turns
				// that into an empty name, which skips the lookup below.
				CfgAddrBookString = System.Configuration.ConfigurationSettings.AppSettings["AddressBook"].ToUpper ();
			}
			catch
			{
				CfgAddrBookString = "";
			}

			try
			{
				// The portal counts as enabled for any Enabled value other than FALSE in any case.
				// For example "no" gives true and "False" gives false, while a missing setting
				// throws and leaves the portal disabled.
				PortalEnabled = (0 != "FALSE".CompareTo(System.Configuration.ConfigurationSettings.AppSettings["Enabled"].ToUpper ()));
			}
			catch
			{
				PortalEnabled = false;
			}

			Valraria.Data.GlobalAccess myGlobalAccess = new Valraria.Data.GlobalAccess();
			try
			{
				// Any exception from CheckValrariaEnabled also disables the portal, even when the
				// Enabled setting allows it.
				myGlobalAccess.CheckValrariaEnabled ();
			}
			catch
			{
				PortalEnabled = false;
			}

			if (0 < CfgAddrBookString.Length)
			{
				if (PortalEnabled)
				{
					try
					{
						Valraria.Data.AddressBookList objList = myGlobalAccess.ReadAddressBookList();
						foreach (Valraria.Data.AddressBook oAb in objList)
						{
							// Names are compared after upper-casing both sides, so the match
							// ignores case, and the first matching book wins.
							if (0 == oAb.Name.ToString().ToUpper().CompareTo(CfgAddrBookString))
							{
								ntAuth = oAb.RequiresWindowsAuthentication;
								Key = oAb.Key;
								break; //Stop because external login names are presumed to be unique across the DBs.
							}
						}
					}
					catch (Valraria.Data.MxException e)
					{
						// A data-layer failure is passed to the error page through session. The
						// single-argument Response.Redirect ends the response, so no key is
						// returned to Page_Load in that case.
						Session.Add ("lastErrorException", e);
						Session["errorLoginPage"] = "../Default.aspx";
						Response.Redirect ("Admin/Error.aspx");
					}
				}
			}
			return Key;
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// SetInterfaceStrings needs a manager, so one is created here when OnInit found none
			// in session.
			if (null == m_StrMgr)
			{
				// Initialize what we must (e.g. culture)
				m_StrMgr = new Valraria.Administrator.StrResourceMgr (Valraria.Administrator.CustomizationModuleType.EnterpriseAdmin, Resources.PortalShared.ResourceManager, Resources.External.ResourceManager, this.Context);
			}
			SetInterfaceStrings();

			IsEventLoggingOn=false;
			if (System.Configuration.ConfigurationSettings.AppSettings ["EventLogging"] != null)
			{
				// Convert.ToBoolean accepts only true or false text in any case, so any other
				// EventLogging value throws out of Page_Load.
				IsEventLoggingOn = Convert.ToBoolean (System.Configuration.ConfigurationSettings.AppSettings ["EventLogging"].ToString ());
			}

			// The LCID setting is applied only on postbacks, and the resulting culture id is sent
			// back to the browser in an LCID cookie.
			if (IsPostBack && (System.Configuration.ConfigurationSettings.AppSettings ["LCID"] != null))
			{
				// If portal has been loaded via web service IIS reads the thread LCID incorrectly.
				ExternalSessionManagement.SetCultureForSorting (this,  System.Configuration.ConfigurationSettings.AppSettings ["LCID"]);
				int LCID = ExternalSessionManagement.GetCultureForSorting (this);
				Response.Cookies.Add (new System.Web.HttpCookie ("LCID",  LCID.ToString ()));
			}

			PageCaption = ExternalSessionManagement.GetPortalName (this);
			lblMainErrorLine.Text = "";

			// Set the login picture according to the portal context
			if (0 == ExternalSessionManagement.GetPortalContext (this).CompareTo ("MA_PARTNER"))
			{
				// Only the MA_PARTNER context gets the partner graphic; every other context,
				// including customers, gets the customer graphic.
				MainGraphic.ImageUrl = "images/LoginPage/login_maingraphic_partner.gif";
			}
			else
			{
				MainGraphic.ImageUrl = "images/LoginPage/login_maingraphic_customer.gif";
			}

			// Make note of the currently executing url to later be able to read graphic settings.
			string portalurl = Request.Url.AbsolutePath.ToLower ();
			// Keeps the path up to, but not including, default.aspx, so
			// /portal/partner/default.aspx gives /portal/partner/. IndexOf is case-sensitive,
			// which is why the path is lowered first.
			portalurl = portalurl.Substring (0, portalurl.IndexOf ("default.aspx"));
			Images.SetPortalFolderName (portalurl);

			// Check if an address book object has already been created:
			bool bRequiresNewAddressBookObject = true;
			object oSessionAddressBook;
			try
			{
				// A missing maxAb entry makes GetType throw NullReferenceException, which the
				// catch turns into a request for a new object. An entry of any other type also
				// gets replaced.
				oSessionAddressBook = Session ["maxAb"];
				if (0 == "Valraria.Data.AddressBookMaster" .CompareTo (oSessionAddressBook.GetType ().ToString ()))
				{
					bRequiresNewAddressBookObject = false;
				}
			}
			catch (NullReferenceException)
			{
				bRequiresNewAddressBookObject = true;
			}

			// Reset on each load; it only becomes true when a new address book object is built
			// just below.
			ntAuth = false;
			if (bRequiresNewAddressBookObject)
			{
				string CfgAddrBookKey = GetKeyForConfiguredAddressBook (ref ntAuth);
				// An empty key, whether from no setting, a disabled portal or no match, sends the
				// visitor to the error page with the not-enabled message. The redirect ends the
				// request before the constructor below can run with an empty key.
				if (0 == CfgAddrBookKey.Length)
				{
					Session.Add ("lastErrorException", m_StrMgr.GetString (-1, "MSG_LoginErrorPortalNotEnabled"));
					Session["errorLoginPage"] = "../Default.aspx";
					Response.Redirect ("Admin/Error.aspx");
				}
				// The master is cached in session, so later requests of the same session reuse it
				// instead of reading the address book list again.
				Valraria.Data.AddressBookMaster oAbMaster = new Valraria.Data.AddressBookMaster(CfgAddrBookKey);
				Session["maxAb"] = oAbMaster;
				Session.Add ("CurrentAddressBookKey", CfgAddrBookKey);
			}

			//--register event handlers
			btnCreateAccount.Attributes.Add("onclick", "SetMode('new account');");
			// Each button's onclick sets sMode before posting back: btnOK submits the new-account
			// form with go, and both cancel buttons send back. No SetMode call is added to
			// ImageButton1 or btnSubmit.
			btnOK.Attributes.Add("onclick", "SetMode('go');");
			btnCancel.Attributes.Add("onclick", "SetMode('back');");
			btnForgottenPwd.Attributes.Add("onclick", "SetMode('forgotten pwd');");
			btnForgottenPwdOK.Attributes.Add("onclick", "SetMode('send credentials');");
			btnForgottenPwdCancel.Attributes.Add("onclick", "SetMode('back');");

			// These login entries are cleared on every load and only refilled after a successful
			// login in the branch below.
			Session["loginString"] = "";
			Session["loginUserID"] = "";
			Session["showLoggedNotes"] = false;

			// Login branch: a postback whose mode field is empty.
			if (IsPostBack && 0 == sMode.Value.Length) //--Handle events.
			{
				// Workaround
				ActivatePanel (1);

				bool bSkip = false;
				if (!bSkip)
				{
					_loginString = "";
					try
					{
						string visitorKey = "";

						string portalctxt = ExternalSessionManagement.GetPortalContext (this);
						string subctxt = ExternalSessionManagement.GetPortalSubContext (this);
						if (ntAuth)
						{
							// Both login calls return the login string and hand back the visitor's
							// address book key through the out parameter. A bad login surfaces as
							// one of the exceptions caught below.
							_loginString = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).ExternalLoginAuth(portalctxt, subctxt, GetAlternateRequiredCategory(), LoginName.Text, LoginPassword.Text, out visitorKey);
						}
						else
						{
							_loginString = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).ExternalLogin(portalctxt, subctxt, GetAlternateRequiredCategory(), LoginName.Text, LoginPassword.Text, out visitorKey);
						}


						// After login the manager is rebuilt with the partner or admin
						// customization type and loaded with strings customized for this address
						// book and login string. It is then kept in session for the pages that
						// follow.
						if ("MA_PARTNER" == portalctxt)
						{
							//--Refresh string table with partner parameters applied.
							m_StrMgr = new Valraria.Administrator.StrResourceMgr (Valraria.Administrator.CustomizationModuleType.EnterprisePartner,
								Resources.PortalShared.ResourceManager,
								Resources.External.ResourceManager,
								this.Context);
						}
						else
						{
							m_StrMgr = new Valraria.Administrator.StrResourceMgr (Valraria.Administrator.CustomizationModuleType.EnterpriseAdmin,
								Resources.PortalShared.ResourceManager,
								Resources.External.ResourceManager,
								this.Context);
						}
						m_StrMgr.InitAddressBookCustomizedStrings (((Valraria.Data.AddressBookMaster)Session["maxAb"]), _loginString);

						Session["StringResourceManager"] = m_StrMgr; //--Portal specific.
						Session["visitorKey"] = visitorKey;
						Session["_subcontext"] = subctxt;
						// The path without /default.aspx, so /portal/partner/default.aspx gives
						// /portal/partner.
						Session["PortalRootName"] = Request.Url.AbsolutePath.ToLower().Replace("/default.aspx", "");
					}
					catch (Valraria.Data.MxCompatibleDbVersionException compatibilityE)
					{
						ActivatePanel(1);
						// Maps the version detail NEW, OLD or SQLONLY to its own message and any
						// other detail to the generic incompatible message. Like every failure
						// branch here, it shows the login panel, sets the logo, abandons the
						// session and returns.
						if (0 == compatibilityE.ErrorDetail.CompareTo ("NEW"))
						{
							lblMainErrorLine.Text = m_StrMgr.GetString (-1, "MSG_ABOOK_UPGRADED");
						}
						else if (0 == compatibilityE.ErrorDetail.CompareTo ("OLD"))
						{
							lblMainErrorLine.Text = m_StrMgr.GetString (-1, "MSG_ABOOK_OLD");
						}
						else if (0 == compatibilityE.ErrorDetail.CompareTo ("SQLONLY"))
						{
							lblMainErrorLine.Text = m_StrMgr.GetString (-1, "MSG_ABOOK_NOT_FOUND");
						}
						else
						{
							lblMainErrorLine.Text = m_StrMgr.GetString (-1, "MSG_ABOOK_INCOMPATIBLE");
						}  

						LogoImage = GetLogoImage();
						Session.Abandon();
						return;
					}
					catch (Valraria.Data.MxSecurityEnabledException)
					{
						ActivatePanel(1);
						lblMainErrorLine.Text = m_StrMgr.GetString (-1, "MSG_DB_SECURITY_DISABLED");
						LogoImage = GetLogoImage();
						Session.Abandon();
						return;
					}
					catch (Valraria.Data.MxException)
					{
						ActivatePanel(1);
						// Other data-layer errors are reported to the visitor as a wrong user ID
						// or password; the more specific catches above are tried first.
						lblMainErrorLine.Text = m_StrMgr.GetString (-1, "MSG_LOGIN_FAIL_INCORRECT_USERID_PSWD");
						LogoImage = GetLogoImage();

						Session.Abandon();
						return;
					}
					catch (System.Exception ex)
					{
						ActivatePanel(1);
						// Any other exception goes to the event log (when logging is on), and its
						// message is shown HTML-encoded.
						LogException ("Login", ex);
						lblMainErrorLine.Text = "Error: " + HttpUtility.HtmlEncode (ex.Message);

						LogoImage = GetLogoImage();

						Session.Abandon();
						return;
					}
				}

				// Only reached after a successful login, because every catch above returns.
				Session["loginString"] = _loginString;

				// Set the parent contact key so activation will look in the 'Person...' folder on the server
				WriteSessionForVisitorParentKey();

				// Save LoginName for AB Lookup
				Session["loginUserID"] = LoginName.Text;

				// Save Url Base
				Session["urlBase"] = Request.Url.AbsolutePath.ToLower().Replace("/default.aspx", "");

				// ReadConfigSettings has to run before EnvironmentSetup, since it fills the
				// section visibility entries that EnterThePortal reads to pick the landing page.
				ReadConfigSettings ();
				// Default page sizes for later pages, stored as strings.
				Session.Add ("currentPageSize", "20");
				Session.Add ("currentNewsPageSize","10");
				Session.Add ("currentEventsPageSize", "10");

				// Read cookie first or create a new one if none found
				HttpCookie cookMaxAbLogin = Response.Cookies["MainLogin"];
				cookMaxAbLogin.Path = ExternalSessionManagement.GetCookiePath (this);

				// Write cookie values if remember me is checked, or expire old cookies when not checked.
				if (cbRememberMe.Checked)
				{
					// With remember me checked, the login name is kept for six months from today.
					// Otherwise an expiry of yesterday makes the browser drop any earlier
					// MainLogin cookie.
					cookMaxAbLogin["loginUserID"] = LoginName.Text;
					cookMaxAbLogin["loginRememberMe"] = "true";
					cookMaxAbLogin.Expires = DateTime.Today.AddMonths(6);
				}
				else
				{
					cookMaxAbLogin.Expires = DateTime.Now.AddDays(-1);
				}

				// Query base variables for subsequent application settype setting
				EnvironmentSetup();

				// RedirectToUrl was set by EnterThePortal inside EnvironmentSetup.
				EventLog_WriteEntry ("Entering " + RedirectToUrl, EventLogEntryType.Information);
				
				// Passing false does not end the response, so the return below is what keeps the
				// other branches from running.
				Response.Redirect ("Logging.aspx?r=" + RedirectToUrl, false);

				return;
			}

			else if (IsPostBack && 0 == sMode.Value.ToString().CompareTo("new account")) //--Handle events.
			{
				// The mode is cleared so the value is not posted again with the panel's next
				// request.
				sMode.Value = "";
				ActivatePanel(2);
				return;
			}

			else if (IsPostBack && 0 == sMode.Value.ToString().CompareTo("forgotten pwd")) //--Handle events.
			{
				// The forgotten-password fields are emptied each time the panel is opened.
				txtForgottenPwdLastName.Text="";
				txtForgottenPwdUserID.Text="";
				txtForgottenPwdEmail.Text="";
				sMode.Value = "";
				ActivatePanel(3);

				return;
			}

			else if (IsPostBack && 0 == sMode.Value.ToString().CompareTo("send credentials")) //--Handle events.
			{
				// Send email with credentials
				bool success = true;
				try
				{
					string portalctxt = ExternalSessionManagement.GetPortalContext (this);
					string subctxt = ExternalSessionManagement.GetPortalSubContext (this);

					// The address book key is looked up again for this call, which also resets
					// ntAuth. Each known failure sets its own message in ErrorLine and keeps the
					// forgotten-password panel open.
					ntAuth = false;
					((Valraria.Data.AddressBookMaster)Session["maxAb"]).EmailForgottenCredentials(portalctxt, subctxt, GetAlternateRequiredCategory(), GetKeyForConfiguredAddressBook(ref ntAuth), txtForgottenPwdLastName.Text, txtForgottenPwdUserID.Text, txtForgottenPwdEmail.Text);
				}
				catch (Valraria.Data.MxForgottenCredentialMandatoryConfigurationException) 
				{
					ActivatePanel(3);
					ErrorLine = m_StrMgr.GetString (-1, "MSG_ForgottenCredentialsErrorMandatoryConfiguration");
					success = false;
				}
				catch (Valraria.Data.MxForgottenCredentialMandatoryFieldsException) 
				{
					ActivatePanel(3);
					ErrorLine = m_StrMgr.GetString (-1, "MSG_ForgottenCredentialsErrorMandatoryFields");
					success = false;
				}
				catch (Valraria.Data.MxExternalLoginRetrieveException) 
				{
					ActivatePanel(3);
					ErrorLine = m_StrMgr.GetString (-1, "MSG_ForgottenCredentialsErrorRetrieve");
					success = false;
				}
				catch (Exception) 
				{
					ActivatePanel(3);
					ErrorLine = m_StrMgr.GetString (-1, "MSG_ForgottenCredentialsErrorDatabase");
					success = false;
				}

				// On failure, Page_Load simply ends here with panel 3 visible and ErrorLine set.
				if (success)
				{
					// Back to login screen!
					sMode.Value = "";
					ActivatePanel(1);
					lblMainErrorLine.Text = m_StrMgr.GetString (-1, "MSG_ForgottenCredentialsSuccess");
					LogoImage = GetLogoImage();
					return;
				}
			}

			else if (IsPostBack && 0 == sMode.Value.ToString().CompareTo("go")) //--Handle events.
			{
				// Account creation only runs once ValidateCreateAccount passes. The user ID and
				// password are upper-cased before ExternalLoginCreate, and on success the new ID
				// is put in the login box.
				sMode.Value = "";
				ErrorLine = "";
				if (ValidateCreateAccount())
				{
					try
					{
						string contextstr = ExternalSessionManagement.GetPortalContext (this);
						string tagstr = ExternalSessionManagement.GetPortalSubContext (this);

						((Valraria.Data.AddressBookMaster)Session["maxAb"]).ExternalLoginCreate(contextstr, tagstr, GetAlternateRequiredCategory(), 
							txtLastName.Text, txtEmail.Text, txtPIN.Text, txtUID.Text.ToUpper(), txtPwd.Text.ToUpper());
		
						ActivatePanel(1);
						LoginName.Text = txtUID.Text.ToUpper();
						LogoImage = GetLogoImage();
						lblMainErrorLine.Text = m_StrMgr.GetString (-1, "MSG_CreateLoginSuccess");
					}
					catch (Valraria.Data.MxLoginException)
					{
						ErrorLine = m_StrMgr.GetString (-1, "MSG_CreateLoginErrorMxLoginException");
					}
					catch (Valraria.Data.MxLoginAddressBookDefinitionException) 
					{
						ErrorLine = m_StrMgr.GetString (-1, "MSG_CreateLoginErrorMxLoginAddressBookDefinition");
					}
					catch (Valraria.Data.MxExternalLoginResolveAbEntryException) 
					{
						ErrorLine = m_StrMgr.GetString (-1, "MSG_CreateLoginErrorMxExternalLoginResolveAbEntry");
					}
					catch (Valraria.Data.MxExternalLoginCreateException) 
					{
						ErrorLine = m_StrMgr.GetString (-1, "MSG_CreateLoginErrorMxExternalLoginCreate");
					}
					catch (Valraria.Data.MxExternalLoginUniqueIdException) 
					{
						ErrorLine = m_StrMgr.GetString (-1, "MSG_CreateLoginErrorMxExternalLoginUniqueId");
					}
					catch (Valraria.Data.MxExternalLoginCategoryRequirementException) 
					{
						ErrorLine = m_StrMgr.GetString (-1, "MSG_CreateLoginErrorMxExternalLoginCategoryRequirement");
					}
					catch (Valraria.Data.MxMaConfigConnectionException) 
					{
						ErrorLine = m_StrMgr.GetString (-1, "MSG_CreateLoginErrorMxMaConfigConnection");
					}
					catch (System.Exception ex)
					{
						// Errors not matched above show their HTML-encoded message.
						ErrorLine = HttpUtility.HtmlEncode (ex.Message);
					}
				}
				else
				{
					ErrorLine = m_StrMgr.GetString (-1, "MSG_CreateLoginErrorMandatoryFields");
				}

				// Any non-empty ErrorLine, whether from validation or from a caught exception,
				// gets a line break and a space appended and reopens the account panel. On success
				// the login panel stays active.
				if (0 < ErrorLine.Length)
				{
					//--Error occurred.
					ErrorLine += "<br>&nbsp;";
					ActivatePanel(2);
					return;
				}
			}

			else if (IsPostBack && 0 == sMode.Value.ToString().CompareTo("back")) //--Handle events.
			{
				sMode.Value = "";
				ActivatePanel(1);
				// The plain request to default.aspx lands in the render branch, which abandons the
				// session.
				Response.Redirect ("default.aspx");
				return;
			}

			else //--Render.
			{
				// A first request, or a postback with an unrecognised mode, abandons the session,
				// so the next request starts without maxAb or a stored manager.
				Session.Abandon();

				if (Request.Cookies ["MainLogin"] != null)
				{
					// Read cookie values
					LoginName.Text =  Request.Cookies["MainLogin"]["loginUserID"];
					cbRememberMe.Checked = (Request.Cookies["MainLogin"]["loginRememberMe"] == "true");
				}

				LogoImage = GetLogoImage();
			}
		}

		/// <summary>
		/// Alternate Required Category
		/// (makes the portal login experience independent from a category value set on the server)
		/// </summary>
		private string GetAlternateRequiredCategory ()
		{
			// The result is passed to every login, create-account and forgotten-credential call
			// and to the login note. An absent key makes the AppSettings indexer return null,
			// which the check below turns into an empty string.
			string sAlternateRequiredCategory = "";
			try
			{
				sAlternateRequiredCategory = System.Configuration.ConfigurationSettings.AppSettings ["AlternateRequiredCategory"];
			}
			catch (System.Exception)
			{
				sAlternateRequiredCategory = "";
			}

			if (null == sAlternateRequiredCategory)
			{
				sAlternateRequiredCategory = "";
			}
			return sAlternateRequiredCategory;
		}

		/// <summary>
		/// Returns the logo image url, preferring a custom corporate graphic when one is present.
		/// </summary>
		private string GetLogoImage()
		{
			string result = "";
			bool IsUserDefinedOverridingGraphicAvailable = false;

			try
			{
				// Cached flag in application state, so once the custom logo has been found, later
				// requests skip the file check. An unset entry makes the cast from null throw, and
				// the flag stays false.
				IsUserDefinedOverridingGraphicAvailable = (bool) Application ["customImageLoginLogo"];
			}
			catch (System.Exception)
			{
			}

			// The file check repeats on every call until the file exists. Only a true result is
			// stored in application state; a false result never is.
			if ( false == IsUserDefinedOverridingGraphicAvailable
				&& File.Exists (Request.PhysicalApplicationPath + "CustomGraphics\\LoginCorporate.gif"))
			{
				IsUserDefinedOverridingGraphicAvailable = true;
				Application ["customImageLoginLogo"] = IsUserDefinedOverridingGraphicAvailable;
			}

			if (IsUserDefinedOverridingGraphicAvailable)
			{
				result = "CustomGraphics/LoginCorporate.gif";
			}
			else
			{
				// Without a custom logo, the partner and customer contexts get their default
				// logos, and any other context gets an empty string.
				string context = ExternalSessionManagement.GetPortalContext (this);
				if (0 == context.CompareTo ("MA_PARTNER"))
				{
					result = "Images/LoginPage/login_logodefault_partner.gif";
				}
				else if (0 == context.CompareTo ("MA_CUSTOMER"))
				{
					result = "Images/LoginPage/login_logodefault_customer.gif";
				}
			}
			return result;
		}

		private void EnvironmentSetup()
		{
			// Depends on the maxAb and loginString session entries that the login branch has just
			// stored.
			try
			{
				// base variables for querying environment
				Valraria.Data.UserAccess oUsrAcc = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateUserAccess(Session["loginString"].ToString());
				oCfgAcc = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());

				// Get user object ('this' user)
				oUser = oUsrAcc.ReadLoggedInUser();           
			
				Session.Add ("loggedInUser", oUser);
				Session.Add ("loggedInUserID", oUser.UserId);

				// TimeZone
				Valraria.Portal.Shared.TimeZoneHelper.InitializeTimeZoneHelper(oUser.Key, oUsrAcc, Convert.ToInt32(hidBrowserTimezoneOffSet.Value) * -1);

				// MyWorkDay
				Session.Add("MyWorkDayCaption", oCfgAcc.GetMyWorkDayCaption());
				Session.Add("MWDShowAnnouncements",oCfgAcc.GetMyWorkDayShowAnnouncements(oUser.Key));

				// DB name
				Session.Add("DBDisplayName", ((Valraria.Data.AddressBookMaster) Session["maxAb"]).GetCurrentAddressBookName());

				//--Get date format
				string sDateFormat;
				// Classifies the culture's short date pattern by its first letter. M/d/yyyy gives
				// mmddyy, dd.MM.yyyy gives ddmmyy, and yyyy-MM-dd or any other start gives yymmdd;
				// the browser gets the result in the emppDateFmt cookie.
				string shortDatePattern = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

				if (shortDatePattern.ToLower().StartsWith("m"))
					sDateFormat = "mmddyy";
				else if (shortDatePattern.ToLower().StartsWith("d"))
					sDateFormat = "ddmmyy";
				else
					sDateFormat = "yymmdd";

				HttpCookie cookMaxAb = new HttpCookie ("emppDateFmt", sDateFormat);
				Response.Cookies.Add (cookMaxAb);
			
				// Enter the site with proper redirection
				EnterThePortal();

				// The JavaScript strings are written with the manager that was rebuilt at login.
				JSStringBuilder jsb = new JSStringBuilder(m_StrMgr);
				jsb.WriteJSStrings();
			}
			catch (System.Exception ex)
			{
				// Any failure during setup falls back to a fresh EnterpriseAdmin manager when the
				// session has none. The exception is logged, and the visitor is sent to the error
				// page with the not-configured message.
				Valraria.Administrator.StrResourceMgr sMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"];
				if (null == sMgr)
				{
					sMgr = new Valraria.Administrator.StrResourceMgr (Valraria.Administrator.CustomizationModuleType.EnterpriseAdmin, Resources.PortalShared.ResourceManager, Resources.External.ResourceManager, this.Context);
				}
				LogException ("EnvironmentSetup", ex);
				Session.Add ("lastErrorException",  sMgr.GetString (-1, "MSG_LoginErrorNotConfigured"));
				Session["errorLoginPage"] = "../Default.aspx";
				Response.Redirect ("Admin/Error.aspx");
			}
		}

		private void EventLog_WriteEntry (string message, System.Diagnostics.EventLogEntryType type)
		{
			// Entries are written only when the EventLogging setting was true for this request.
			if (IsEventLoggingOn)
			{
				System.Diagnostics.EventLog.WriteEntry(Log_Source, message, type, 100);
			}
		}

		private void LogException (string Origin, System.Exception ex)
		{
			// For Origin Login and an InvalidOperationException with message X, this gives two
			// newlines followed by "LoginException (System.InvalidOperationException):X". One
			// level of inner exception is appended the same way.
			string errStr = "\n\n" + Origin + "Exception (" + ex.GetType().ToString() + "):" + ex.Message;
			if (null != ex.InnerException)
			{
				errStr += "\n\nInnerException (" + ex.InnerException.GetType().ToString() + "):" + ex.InnerException.Message;
			}
			EventLog_WriteEntry (errStr, EventLogEntryType.Error);
		}

		/// <summary>
		/// Determine if the user can "enter the portal" and redirect accordingly if so...
		/// </summary>
		private void EnterThePortal()
		{
			//--determine which pages the callers visibility settings allow them to view
			// if all are off, set the enter redirection to error
			if (ExternalSessionManagement.IsSessionVariableTrue (this, "newsVisible") ||
				ExternalSessionManagement.IsSessionVariableTrue (this, "eventsVisible"))
			{
				// Sections are checked in a fixed order: news or events, then opportunities,
				// leads, customer service and knowledge base. The first visible one sets the
				// landing page, and the links, quick info, help and personalization flags play no
				// part.
				RedirectToUrl = "Content/Main.aspx";
			}
			else if (ExternalSessionManagement.IsSessionVariableTrue (this, "oppsVisible"))
			{
				RedirectToUrl = "Content/Opportunities.aspx";
			}
            else if (ExternalSessionManagement.IsSessionVariableTrue (this, "leadsVisible"))
			{
				RedirectToUrl = "Content/AddressBook.aspx";
			}
			else if (ExternalSessionManagement.IsSessionVariableTrue (this, "customerSvcVisible"))
			{
				RedirectToUrl = "Content/CSCases.aspx";
			}
			else if (ExternalSessionManagement.IsSessionVariableTrue (this, "knowledgeBaseVisible"))
			{
				RedirectToUrl = "Content/KBase.aspx";
			}
			else
			{
				// When no tested section is visible, an exception carrying the no-section message
				// is stored for the error page and the visitor is redirected there, leaving
				// RedirectToUrl empty.
				Session.Add ("lastErrorException", new Exception(m_StrMgr.GetString (-1, "MSG_NO_SECTION_ENABLED")));
				Session["errorLoginPage"] = "../Default.aspx";
				Response.Redirect ("Admin/Error.aspx");
			}
		}

		/// <summary>
		/// Validates the create account panel for complete information, etc.
		/// </summary>
		/// <returns></returns>
		private bool ValidateCreateAccount()
		{
			// do the passwords match?
			if (0 != txtPwd.Text.CompareTo(txtConfirmPwd.Text)) {return false;}

			// are all of the registration fields populated
			if (txtUID.Text.Length == 0 || txtLastName.Text.Length ==0 || txtEmail.Text.Length == 0 || 
				txtPwd.Text.Length == 0 || txtPIN.Text.Length == 0) {return false;}
			
			// Reached only when both password fields compare equal and the user ID, last name,
			// email, password and PIN are all non-empty. The confirm field needs no check of its
			// own, because it has to equal the non-empty password.
			return true;
		}

		/// <summary>
		/// Reads config settings for this portal....
		/// </summary>
		private void ReadConfigSettings()
		{
			//--Get the "Partner Portal" name or the "Customer Portal" name.
			Valraria.Administrator.StrResourceMgr sMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"];
			// Falls back to a new EnterpriseAdmin manager when the session holds none.
			if (null == sMgr)
			{
				sMgr = new Valraria.Administrator.StrResourceMgr (Valraria.Administrator.CustomizationModuleType.EnterpriseAdmin, Resources.PortalShared.ResourceManager, Resources.External.ResourceManager, this.Context);
			}

			string _portalContext = ExternalSessionManagement.GetPortalContext (this);
			string _portalName = "";
			if (0 == _portalContext.CompareTo("MA_PARTNER"))
			{
				_portalName = sMgr.GetString (-1, "GEN_PARTNER_PAGE_TITLE");
			}
			else if (0 == _portalContext.CompareTo("MA_CUSTOMER"))
			{
				_portalName = sMgr.GetString (-1, "GEN_CUSTOMER_PAGE_TITLE");
			}
			// Set from the context title first, so a Portal/PortalName setting read later in the
			// loop can replace it.
			Session["_portalName"] = _portalName;
			
			string _externalApp = ExternalSessionManagement.GetPortalExtendedContext (this);
			Valraria.Data.ConfigSettingAccess cAcc = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
			// Reads the config settings whose ApplicationCode equals the extended portal context.
			// Each one is dispatched on TaskCode and then KeyCode into session entries.
			Valraria.Data.ConfigSettingList csList = cAcc.ReadList("EQ(ApplicationCode,\"" + _externalApp + "\")", 0);
			IEnumerator csIterator = csList.GetEnumerator();

			bool bLogLoginsToNotes = false;
			while (csIterator.MoveNext())
			{
				Valraria.Data.ConfigSetting cS = (Valraria.Data.ConfigSetting) csIterator.Current;
				// A Sections setting maps to a Visible flag that is true only for the exact value
				// On. Unknown keys leave sessionName empty and are skipped.
				if (0 == cS.TaskCode.Value.CompareTo("Sections"))
				{
					string sessionName = "";
					if (0 == cS.KeyCode.Value.CompareTo("News")) { sessionName = "newsVisible"; }
					else if (0 == cS.KeyCode.Value.CompareTo("Opportunities")) { sessionName = "oppsVisible"; }
					else if (0 == cS.KeyCode.Value.CompareTo("Leads")) { sessionName = "leadsVisible"; }
					else if (0 == cS.KeyCode.Value.CompareTo("Links")) { sessionName = "linksVisible"; }
					else if (0 == cS.KeyCode.Value.CompareTo("CustomerService")) { sessionName = "customerSvcVisible"; }
					else if (0 == cS.KeyCode.Value.CompareTo("Events")) { sessionName = "eventsVisible"; }
					else if (0 == cS.KeyCode.Value.CompareTo("QuickInfo")) { sessionName = "quickInfoVisible"; }
					else if (0 == cS.KeyCode.Value.CompareTo("KnowledgeBase")) { sessionName = "knowledgeBaseVisible"; }
					else if (0 == cS.KeyCode.Value.CompareTo("Help")) { sessionName = "helpVisible"; }
					else if (0 == cS.KeyCode.Value.CompareTo("Personalization")) { sessionName = "personalizationVisible"; }
					
					if (0 < sessionName.Length)
					{
						Session[sessionName] = (cS.StringValue.Value.CompareTo("On") == 0);
					}
				}
				else if (0 == cS.TaskCode.Value.CompareTo("Events"))
				{
					if (0 == cS.KeyCode.Value.CompareTo("CalendarUser"))
					{
					    Valraria.Data.UserAccess userAccess = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateUserAccess(Session["loginString"].ToString());
					    // The CalendarUser value is a user ID. The first user with that ID
					    // supplies the key stored as eventsCalendarUser, and no match leaves the
					    // entry unset.
					    Valraria.Data.UserList userList = userAccess.ReadList("EQ(UserId,\"" + cS.StringValue.Value.ToString() + "\")", 0);
					    IEnumerator userIterator = userList.GetEnumerator();
					    if (userIterator.MoveNext())
					    {
						    Session["eventsCalendarUser"] = ((Valraria.Data.User)userIterator.Current).Key;
					    }
					}
				}
				else if (0 == cS.TaskCode.Value.CompareTo("Opportunities"))
				{
					if (0 == cS.KeyCode.Value.CompareTo("NoteCategory"))
					{
						Session["opportunityNoteCategory"] = cS.StringValue.Value.ToString();
					}
					else if (0 == cS.KeyCode.Value.CompareTo("DocumentCategory"))
					{
						Session["opportunityDocCategory"] = cS.StringValue.Value.ToString();
					}
					else if (0 == cS.KeyCode.Value.CompareTo("DefaultTeam"))
					{
						Session["opportunityDefaultTeam"] = cS.StringValue.Value.ToString();
					}
					else if (0 == cS.KeyCode.Value.CompareTo("DefaultTeamLeader"))
					{
						Session["opportunityDefaultTeamLeader"] = cS.StringValue.Value.ToString();
					}
				}
				else if (0 == cS.TaskCode.Value.CompareTo("Leads"))
				{
					if (0 == cS.KeyCode.Value.CompareTo("NoteCategory"))
					{
						Session["abentryNoteCategory"] = cS.StringValue.Value.ToString();
					}
					else if (0 == cS.KeyCode.Value.CompareTo("DocumentCategory"))
					{
						Session["abentryDocCategory"] = cS.StringValue.Value.ToString();
					}
				}
				else if (0 == cS.TaskCode.Value.CompareTo("News"))
				{
					if (0 == cS.KeyCode.Value.CompareTo("InitialDaysOffset"))
					{
						// Defaults to 30 when the value is not an integer. Parsing and
						// reformatting also normalizes the value, so " 07" becomes "7".
						string value = "30";
						try
						{
							value = Int32.Parse (cS.StringValue.Value.ToString()).ToString();
						}
						catch (System.Exception)
						{
						}
						Session["newsInitialDaysOffset"] = value;
					}
					else if (0 == cS.KeyCode.Value.CompareTo("IncludeStars"))
					{
						Session["okToIncludeImportanceStarsInPortal"] = (cS.StringValue.Value.CompareTo("On") == 0);
					}
				}
				else if (0 == cS.TaskCode.Value.CompareTo("Personalization"))
				{
					if (0 == cS.KeyCode.Value.CompareTo("AllowAddressEdit"))
					{
						Session["personalizationEditPersInfoVisible"] = (cS.StringValue.Value.CompareTo("On") == 0);
					}
					else if (0 == cS.KeyCode.Value.CompareTo("AllowDoNotSolicitByEdit"))
					{
						Session["personalizationAllowDoNotSolicitByEdit"] = (cS.StringValue.Value.CompareTo("On") == 0);
					}
				}
				else if (0 == cS.TaskCode.Value.CompareTo("Portal"))
				{
					if (0 == cS.KeyCode.Value.CompareTo("UserClassName"))
					{
						Session["_portalUserClassName"] = cS.StringValue.Value.ToString();
					}
					if (0 == cS.KeyCode.Value.CompareTo("PortalName"))
					{
						Session["_portalName"] = cS.StringValue.Value.ToString();
					}
					if (0 == cS.KeyCode.Value.CompareTo("LogLoginsToNotes"))
					{
						if (0 == cS.StringValue.Value.CompareTo("On"))
						{
							// The note is written once, after the loop, rather than here.
							bLogLoginsToNotes = true;
						}
					}
					if (0 == cS.KeyCode.Value.CompareTo("DateUdfTimeStamp"))
					{
						// The stamp happens immediately during the loop, using the setting's
						// integer value as the field type id.
						TimeStampSelectedUdf (cS.IntegerValue.Value);
					}
				}
				else if (0 == cS.TaskCode.Value.CompareTo("CustomerService"))
				{
					if (0 == cS.KeyCode.Value.CompareTo("AllowAdd"))
					{
						Session["customerServiceAllowAdd"] = (cS.StringValue.Value.CompareTo("On") == 0);
					}
					else if (0 == cS.KeyCode.Value.CompareTo("AllowViewAll"))
					{
						Session["customerServiceAllowViewAll"] = (cS.StringValue.Value.CompareTo("On") == 0);
					}
					
					if (0 == cS.KeyCode.Value.CompareTo("InitialQueue"))
					{
						Session["customerServiceInitialQueue"] = cS.StringValue.Value.ToString();
					}
					if (0 == cS.KeyCode.Value.CompareTo("InitialOrigin"))
					{
						Session["customerServiceInitialOrigin"] = cS.StringValue.Value.ToString();
					}
					if (0 == cS.KeyCode.Value.CompareTo("InitialAssignedTo"))
					{
						Session["customerServiceInitialAssignedTo"] = cS.StringValue.Value.ToString();
					}
					if (0 == cS.KeyCode.Value.CompareTo("InitialOwner"))
					{
						Session["customerServiceInitialOwner"] = cS.StringValue.Value.ToString();
					}
					if (0 == cS.KeyCode.Value.CompareTo("InitialStatus"))
					{
						Session["customerServiceInitialStatus"] = cS.StringValue.Value.ToString();
					}
					if (0 == cS.KeyCode.Value.CompareTo("NoteCategory"))
					{
						Session["customerServiceNoteCategory"] = cS.StringValue.Value.ToString();
					}
					if (0 == cS.KeyCode.Value.CompareTo("DocumentCategory"))
					{
						Session["customerServiceDocCategory"] = cS.StringValue.Value.ToString();
					}
				}
				else if (0 == cS.TaskCode.Value.CompareTo("Help"))
				{
					if (0 == cS.KeyCode.Value.CompareTo("AlternativeURL"))
					{
						Session["helpAlternativeUrl"] = cS.StringValue.Value.ToString();
					}
					if (0 == cS.KeyCode.Value.CompareTo("IncludeOnlineHelp"))
					{
						Session["helpIncludeOnlineHelp"] = (cS.StringValue.Value.CompareTo("On") == 0);
					}
				}
				else if (0 == cS.TaskCode.Value.CompareTo("CaseUdfs"))
				{
					if (0 == cS.KeyCode.Value.CompareTo("Udf1"))
					{
                        try
                        {
						    // If reading IntegerValue throws, the entry gets the string "0"
						    // instead of an integer, so this session entry can hold either type.
						    Session["caseUdfTypeIDToDisplay1"] = cS.IntegerValue.Value;
                        } 
                        catch 
                        {
						    Session["caseUdfTypeIDToDisplay1"] = "0";
						}
					}
			    }
			}

			if (bLogLoginsToNotes)
			{
				LogNewLoginToNote();
			}

			//--Hide leads and opportunities if portal is customers'
			if(0 == ExternalSessionManagement.GetPortalContext(this).ToUpper().CompareTo("MA_CUSTOMER"))
			{
				// For customer portals, leads and opportunities are hidden whatever the Sections
				// settings said. This runs after the loop so it overrides them, and before
				// EnterThePortal reads them.
				Session["leadsVisible"] = false;
				Session["oppsVisible"] = false;
			}
		}

		private void WriteSessionForVisitorParentKey()
		{
			// The visitor's own key is used whenever the parent lookup below throws.
			string theKey = Session["visitorKey"].ToString();
			try
			{
				Valraria.Data.AbEntryAccess abAccess = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateAbEntryAccess(Session["loginString"].ToString());
				// Reads the visitor entry by key to get its ClientId, then takes the first Company
				// or Individual entry with the same ClientId; that entry's key becomes
				// visitorParentKey.
				string sClientId = abAccess.ReadList("KEY(\"" + Session["visitorKey"].ToString() + "\")")[0].ClientId.Value;
				theKey = abAccess.ReadList("AND(OR(EQ(AbEntryType,Company), EQ(AbEntryType,Individual)), EQ(ClientId,\"" + sClientId + "\"))")[0].Key;
			}
			catch (System.Exception)
			{
				theKey = Session["visitorKey"].ToString();
			}
			Session["visitorParentKey"] = theKey;			
		}

		/// <summary>
		/// Creates a new note in the contact record noting that the partner has logged into the portal.
		///	Only called if the portal saves new login info to notes...
		/// </summary>
		private void LogNewLoginToNote()
		{
			// All steps share one try whose catch ignores every exception, so a failure anywhere
			// leaves no note and the login carries on.
			try
			{
				// The category named in the note is the alternate required category, or Partner or
				// Customer from the portal context when that setting is empty.
				string contextStr = GetAlternateRequiredCategory();
				if (0 == contextStr.Length)
				{
					string portalContext = ExternalSessionManagement.GetPortalContext (this);
					if (0 == portalContext.CompareTo("MA_PARTNER"))
					{
						contextStr = "Partner";
					}
					else if (0 == portalContext.CompareTo("MA_CUSTOMER"))
					{
						contextStr = "Customer";
					}
				}				

				System.DateTime loginTime = System.DateTime.Now;
				
				// get title for visitor
				Valraria.Data.AbEntryAccess abAccess = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateAbEntryAccess(Session["loginString"].ToString());
				Valraria.Data.AbEntry abEntry = abAccess.ReadList(Search.KEY(Session["visitorKey"].ToString()))[0];
				string sVisitorTitle="";

				// Contacts and individuals are titled from their first, middle and last names; any
				// other entry type uses its FullName.
				if (abEntry.GetType() == typeof(Valraria.Data.Contact))
				{
					Valraria.Data.Contact c = (Valraria.Data.Contact) abEntry;
					sVisitorTitle = Valraria.Data.AbEntry.ConstructFullName (c.FirstName.ToString(), c.MiddleName.ToString(), c.LastName.ToString (), true);
				}
				else if (abEntry.GetType() == typeof(Valraria.Data.Individual))
				{
					Valraria.Data.Individual ind = (Valraria.Data.Individual) abEntry;
					sVisitorTitle = Valraria.Data.AbEntry.ConstructFullName (ind.FirstName.ToString(), ind.MiddleName.ToString(), ind.LastName.ToString (), true);
				}
				else
				{
					sVisitorTitle = abEntry.FullName.ToString ();
				}

				Valraria.Data.NoteAccess nAcc = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateNoteAccess(Session["loginString"].ToString());

				// Add note to company/contact	
				Valraria.Data.Note objNote = new Valraria.Data.Note(Session["visitorKey"].ToString());
				objNote.Type.Value = 9;
				objNote.Text.Value = string.Format("{0} has logged into {1}.\r\n\r\nThe visitor is authenticated based on the provided external User ID and password as well as Category = \"{2}\".\r\n\r\nDate: {3}\r\nTime: {4}", sVisitorTitle, ExternalSessionManagement.GetPortalName (this), contextStr, loginTime.ToShortDateString(), loginTime.ToShortTimeString ());
				// Local login time in a fixed layout, with the milliseconds written as 000.
				objNote.DateTime.Value = loginTime.ToString ("yyyy-MM-dd HH:mm:ss.000");
				nAcc.Insert(objNote);
			}
			catch (System.Exception)
			{
			}			
		}

		/// <summary>
		/// Stamps the current date and time into the visitor's date user-defined field of the given type.
		/// </summary>
		private void TimeStampSelectedUdf(int iTypeId)
		{
			// A type id of zero or less stamps nothing.
			if (0 < iTypeId)
			{
				string sVisitorKey = Session["visitorKey"].ToString();
				Valraria.Data.UdfAccess oUdfAcc = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateUdfAccess(Session["loginString"].ToString());
				Valraria.Data.UdfDefinitionList lUdfDfns = oUdfAcc.ReadUdfDefinitionAndUdfList(sVisitorKey, true);

				foreach (Valraria.Data.UdfDefinition oUdfDfn in lUdfDfns)
				{
					// Only the first definition matching the type id, with DataType 1 and neither
					// annual-recurrence flag set, is stamped; the break below stops the loop after
					// it.
					if (iTypeId == oUdfDfn.TypeId && 1 == oUdfDfn.DataType
						&& false == oUdfDfn.AnnuallyRecurringWithYear
						&& false == oUdfDfn.AnnuallyRecurringNoYear)
					{
						bool bNewUdf = false;
						Valraria.Data.MxDateTime oUdfField = null;

						// A definition with no field for this visitor gets a new empty field that
						// is inserted; otherwise the existing field is updated.
						if (null == oUdfDfn.Field)
						{
							bNewUdf = true;
							oUdfField = (Valraria.Data.MxDateTime) oUdfDfn.NewEmptyField (false);
						}
						else
						{
							oUdfField = (Valraria.Data.MxDateTime) oUdfDfn.Field;
						}

						// Write failures are ignored, and the loop still stops after this
						// definition.
						try
						{
							oUdfField.Value = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.000");
							if (bNewUdf)
							{
								oUdfAcc.Insert(oUdfField, sVisitorKey);
							}
							else
							{
								oUdfAcc.Update(oUdfField, sVisitorKey);
							}
						}
						catch (System.Exception)
						{
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Activates the panel (login, create account, forgotten password, etc...)
		/// </summary>
		/// <param name="iPanelNumber">number of the panel to activate</param>
		private void ActivatePanel(int iPanelNumber)
		{
			// Exactly one panel is visible for 1, 2 or 3; any other number hides all three.
			panelLogin.Visible = (1 == iPanelNumber);
			panelCreateAcct.Visible = (2 == iPanelNumber);
			panelForgottenPwd.Visible = (3 == iPanelNumber);
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// Takes the manager stored by an earlier login in this session, or null; Page_Load
			// creates one when it is null.
			m_StrMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"];

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
		}
		#endregion

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}

		private void lbCreateAccount_Click(object sender, System.EventArgs e)
		{
		}
	}
}
