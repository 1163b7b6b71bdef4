/*
 * Runs the employee portal's login page. It shows one of three panels: normal login, forced
 * password change, or single sign-on credentials. It logs the user into the chosen address book
 * and, on success, fills the session with the user, preferences, mail settings and resource
 * strings, then redirects. Page_Load reads panel state left in session by an earlier request, runs
 * the enabled and trial checks, and then either rebuilds the login screen or handles the posted
 * panel. A successful login runs LoginPortal, EnvironmentSetup (which ends in EnterThePortal),
 * LoadAllEmailSettings and RedirectToPortal, in that order, and each step reads fields and session
 * entries set by the steps before it.
 */
namespace Valraria.Employee
{
	using System;
	using System.Data;
	using System.IO;
	using System.Diagnostics;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;
	using System.Collections;
	using System.Collections.Generic;
	using System.Resources;
	using System.Threading;

	using Valraria.Data;
	using Valraria.Administrator;
	using Valraria.License;
	using Valraria.Employee.Comparers;

	/// <summary>
	/// Implements IRequiresSessionState so the session can be read and written. Nearly all state
	/// that must survive between requests of the login flow lives in session entries.
	/// </summary>
	public class LoginForm : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Stored in session under _CookiesName on every login attempt.
		/// </summary>
		private const string CookiesName = "EMPPBetCookies";
		/// <summary>
		/// Event log source for every entry written by EventLog_WriteEntry, which writes only while
		/// IsEventLoggingOn is set.
		/// </summary>
		private const string Log_Source = "EmployeePortal";

		/// <summary>
		/// Posted with the form; EnvironmentSetup reads it as an integer and negates it, so a
		/// non-numeric value makes the whole setup fail.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidBrowserTimezoneOffSet;
		protected System.Web.UI.WebControls.Image logoImage;
		protected System.Web.UI.WebControls.Label ErrorLabel;
		protected System.Web.UI.WebControls.Label ErrorLabelNTLogin;
		protected System.Web.UI.WebControls.Label ErrorLabelPW;
		/// <summary>
		/// Item values are the address book key prefixed with W (Windows authentication) or S, and
		/// code that reads SelectedValue tests or strips that first character.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList cmbAbList;
		protected System.Web.UI.WebControls.Label txtAbHardcode;
		protected System.Web.UI.WebControls.Label ntAbHardCode;
		protected System.Web.UI.WebControls.TextBox LoginName;
		protected System.Web.UI.WebControls.TextBox LoginPassword;
		protected System.Web.UI.WebControls.CheckBox cbRememberMe;
		/// <summary>
		/// The first item is always the empty-valued last-visited entry, and EnterThePortal treats
		/// index 0 as no explicit choice.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList GoToPage;
		/// <summary>
		/// Main login button: DisablePortal hides it, ProcessAddressBookSelection can disable it,
		/// and DisplayLoginScreen may attach the subscription expiry alert to its click.
		/// </summary>
		protected System.Web.UI.WebControls.Button ImageButton1;
		protected System.Web.UI.WebControls.Panel panelMain;
		protected System.Web.UI.WebControls.TextBox txtPW1;
		protected System.Web.UI.WebControls.TextBox txtPW2;
		protected System.Web.UI.WebControls.Button btnChangePW;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Panel panelPW;
		protected System.Web.UI.WebControls.Label NtLoginLabel;
		protected System.Web.UI.WebControls.TextBox LoginUserNt;
		protected System.Web.UI.WebControls.TextBox LoginPasswordNt;
		protected System.Web.UI.WebControls.Button BtnLoginNt;
		protected System.Web.UI.WebControls.Button btnCancelNt;
		protected System.Web.UI.WebControls.Panel panelNT;
		protected System.Web.UI.HtmlControls.HtmlForm MxLogin;

		/// <summary>
		/// Typed access to the current context's profile; the cast throws if the profile is not a
		/// DefaultProfile.
		/// </summary>
		new protected System.Web.Profile.DefaultProfile Profile
		{
			get 
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		/// <summary>
		/// Typed access to the application instance; the cast throws if it is not the site's
		/// global_asax type.
		/// </summary>
		new protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		/// <summary>
		/// Resource manager taken from session in OnInit; every localised message and label on this
		/// page comes from it.
		/// </summary>
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Address book connection created by LoginPortal, stored in session as maxAb, and used
		/// afterwards by EnvironmentSetup, LoadPreferences and RedirectToPortal.
		/// </summary>
		private Valraria.Data.AddressBookMaster abMaster;
		private Valraria.Data.GlobalAccess globAccess;
		/// <summary>
		/// Logged-in user read in EnvironmentSetup; LoadPreferences and EnterThePortal dereference
		/// it, so they must run after it is set.
		/// </summary>
		private Valraria.Data.User oUser;
		/// <summary>
		/// Config access created in EnvironmentSetup and read later by LoadAllEmailSettings and
		/// EnterThePortal.
		/// </summary>
		private Valraria.Data.ConfigSettingAccess oCfgAcc;

		/// <summary>
		/// Upper-cased Enabled app setting; it stays "true" when the setting is missing, and
		/// CheckEnabled disables the portal only when it equals FALSE.
		/// </summary>
		private string sEnabledValue = "true";

		/// <summary>
		/// Login string returned by the address book login; every access object created afterwards
		/// is built from it.
		/// </summary>
		private string LoginString;

		/// <summary>
		/// Target page set by EnterThePortal and rewritten by RedirectToPortal; it stays empty
		/// unless EnvironmentSetup gets that far.
		/// </summary>
		private string RedirectToUrl = "";

		private bool IsEventLoggingOn;

		/// <summary>
		/// Set when a remembered or URL-supplied login can go ahead without typing; on a first view
		/// Page_Load then emits the autoLogin client flag.
		/// </summary>
		private bool bAutoLogin;
		/// <summary>
		/// Set when the session still held a logged-in user id and no al parameter came in; it
		/// suppresses the autoLogin flag.
		/// </summary>
		private bool bLoggedOut;
		/// <summary>
		/// Non-empty while a forced password change is pending. Page_Load reloads it from session
		/// on every request, and it selects the password panel.
		/// </summary>
		private string sForcedPWChangeToken = "";
		/// <summary>
		/// Prefixed address book value saved when NT authentication is demanded. When non-empty it
		/// selects the NT panel and switches LoginPortal to single sign-on.
		/// </summary>
		private string sNtAddressBook = "";
		/// <summary>
		/// Credentials decoded from the al query parameter by GetAuthenticationComponents; they are
		/// reset to empty when decoding or token validation fails.
		/// </summary>
		private string sAutoLoginUserID = "";
		private string sAutoLoginPassword = "";
		/// <summary>
		/// Panel identifiers passed to SetPanel; they only need to be distinct.
		/// </summary>
		private int PANEL_MAIN = 0;
		private int PANEL_PW = 1;
		private int PANEL_NT = 2;

		/// <summary>
		/// Runs on every request. No click handlers are wired, so the clicked button is detected
		/// here from Request.Form, and the visible panel decides what a postback means.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				if (!this.IsPostBack)
				{
					// On a first view of a trial build, the trial status page must be passed once
					// per session. An ended trial always redirects: with 30 trial days and 31
					// passed, the redirect happens even when the session flag is set.
					TrialFullControl trialControl = new TrialFullControl(Valraria.License.ProductType.CAMEmail);
					if (trialControl.IsTrialVersion())
					{	// checkTrial
						if ((trialControl.GetTrialDays() < trialControl.GetDaysPassed()) || (Session["__IsPassedTrialStatusPage__"] == null))
						{
							// Response.Redirect ends the request by throwing ThreadAbortException,
							// which the outer catch swallows without logging.
							RedirectToTrial();
						}
					}

					// With cookie-less sessions, the client-side cookie test is switched off by
					// writing the skipCookieTest variable directly into the response.
					if (Session.CookieMode == HttpCookieMode.UseUri)
					{
						Response.Write("<script type=\"text/javascript\">var skipCookieTest=true;</script>");
					}

				}

				// Must run before CheckEnabled, which reads sEnabledValue, and before any
				// EventLog_WriteEntry call, which reads IsEventLoggingOn.
				LoadWebConfigSettings();

				globAccess = new Valraria.Data.GlobalAccess();

				LoadValue("openAddressBookFirstTime", "true");

				// Handle Cancel
				bool bHandledCancel = false;
				// A button appears in the posted form only when it was the one clicked. Clearing
				// the token here makes the panel choice below fall back to the main panel.
				if (Request.Form[this.btnCancel.UniqueID] != null)
				{
					LoadValue("forcedpwchangetoken", "");
					bHandledCancel = true;
				}
				if (Request.Form[this.btnCancelNt.UniqueID] != null)
				{
					// Clearing ntAddressBook leaves single sign-on mode the same way.
					LoadValue("ntAddressBook", "");
					bHandledCancel = true;
				}

				// Build state
				try
				{ this.sForcedPWChangeToken = Session["forcedpwchangetoken"].ToString(); }
				catch (System.Exception)
				{ this.sForcedPWChangeToken = ""; }
				// A missing session entry makes ToString throw NullReferenceException; the catches
				// turn that into an empty string, meaning the mode is not active.
				try
				{ this.sNtAddressBook = Session["ntAddressBook"].ToString(); }
				catch (System.Exception)
				{ this.sNtAddressBook = ""; }

				// Set Panel and cleanup
				if (0 < this.sNtAddressBook.Length)
				{
					// The NT panel takes priority over the password panel when both session
					// entries are set.
					SetPanel(this.PANEL_NT);
				}
				else if (0 < this.sForcedPWChangeToken.Length)
				{
					SetPanel(this.PANEL_PW);
				}
				else
				{
					// Messages are cleared only for the main panel; the other panels keep the
					// label text set by the request that switched to them.
					SetPanel(this.PANEL_MAIN);
					// ready to login normally, cleanup old message
					this.ErrorLabel.Text = "";
					this.ErrorLabelPW.Text = "";
					this.ErrorLabelNTLogin.Text = "";
					this.LoginUserNt.Text = "";
				}

				// CheckEnabled throws with a localised message when the portal is switched off;
				// DisablePortal shows it, and the request stops before any login is tried.
				try
				{ CheckEnabled(); }
				catch(Exception msg)
				{
					DisablePortal(msg.Message);
					return;
				}

				// A cancel is treated like a first view, so the login screen is rebuilt.
				if (!this.IsPostBack || bHandledCancel)
				{ // display login screen
					if (this.panelMain.Visible)
					{
						// DisplayLoginScreen abandons the session, so values stored earlier in
						// this request are gone by the next one.
						DisplayLoginScreen();
						// Auto-login is announced to the client only on a genuine first view, and
						// only when DisplayLoginScreen did not detect a logout.
						if (!this.IsPostBack && this.bAutoLogin && !this.bLoggedOut)
						{
							this.ClientScript.RegisterClientScriptBlock(this.GetType(), "authMarker", "<script>var autoLogin=true;</script>");
						}
					}
				}
				else
				{ // this is a postback
					if (this.panelMain.Visible || this.panelNT.Visible)
					{
						if (this.panelMain.Visible)
						{
							// RRRLIN keeps the upper-cased login name so that a forced password
							// change on a later request can log in again with it.
							LoadValue("RRRLIN", this.LoginName.Text.ToUpper());
						}
						else
						{
							LoadValue("RRRLIN", this.LoginUserNt.Text.ToUpper());
						}
						AttemptLogin();
					}
					else
					{
						// The checks run in order and the first failure wins. The entries must
						// match ignoring case, must contain none of the listed punctuation
						// characters or tab, and must begin with a letter. IndexOfAny returns 0
						// only when the first character is a letter, so "1ABC" gives 1 and ""
						// gives -1, and both are rejected.
						if (this.txtPW1.Text.ToUpper().CompareTo(this.txtPW2.Text.ToUpper()) != 0)
						{
							this.ErrorLabelPW.Text = this.m_StrResMgr.GetString(-1, "MSG_UNMATCHED_PSWD");
						}
						else if (-1 < this.txtPW1.Text.IndexOfAny("~`!@%^&*()-+={}[]|\\:;\"'?/<>,.\t".ToCharArray()))
						{
							this.ErrorLabelPW.Text = this.m_StrResMgr.GetString(-1, "MSG_PSWD_VALID_CHAR");
						}
						else if (0 != this.txtPW1.Text.ToUpper().IndexOfAny("ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray()))
						{
							this.ErrorLabelPW.Text = this.m_StrResMgr.GetString(-1, "MSG_PSWD_INVALID_FIRST_CHAR");
						}
						else
						{
							// The new password is sent upper-cased, matching the upper-casing used
							// in the comparison above.
							this.abMaster = new Valraria.Data.AddressBookMaster();
							try
							{
								this.abMaster.CompleteForcedPasswordChange(this.sForcedPWChangeToken, this.txtPW1.Text.ToUpper());
							}
							catch (Valraria.Data.MxValidPasswordPolicyTokenException mex)
							{
								// A token exception ends the change: the pending token and saved
								// name are dropped, and the main panel returns showing the
								// message.
								this.ErrorLabel.Text = HttpUtility.HtmlEncode(mex.ErrorMessage);
								Session.Remove("forcedpwchangetoken");
								Session.Remove("RRRLIN");
								SetPanel(this.PANEL_MAIN);
								return;
							}
							catch (Valraria.Data.MxException mex)
							{
								// Any other data-layer error keeps the password panel open so the
								// user can try again.
								this.ErrorLabelPW.Text = HttpUtility.HtmlEncode(mex.ToString());
								return;
							}
							try
							{
								// Once the change succeeds the token is removed, so the next
								// request no longer selects the password panel.
								Session.Remove("forcedpwchangetoken");
							}
							catch (System.Exception)
							{} // ignored
							string LastRRRLIN = "";
							try
							{ LastRRRLIN = Session["RRRLIN"].ToString(); }
							catch (System.Exception)
							{ LastRRRLIN = ""; }
							// The login is replayed with the name saved before the change and the
							// new upper-cased password; the name is empty if RRRLIN was not in
							// session.
							this.LoginName.Text = LastRRRLIN;
							this.LoginPassword.Text = this.txtPW1.Text.ToUpper();
							AttemptLogin();
						}
					}
				}
			}
			catch(System.Threading.ThreadAbortException)
			{}
			catch (System.IO.FileLoadException)
			{}
			catch(System.Exception ex)
			{ LogException("Page_Load", ex); }
		}

		/// <summary>
		/// Each step runs only if the one before it succeeded. LoadAllEmailSettings needs the user
		/// and config access stored by EnvironmentSetup, and RedirectToPortal needs the target URL
		/// set by EnterThePortal inside EnvironmentSetup. After a failure the page renders with
		/// whatever label or panel the failing step set.
		/// </summary>
		private void AttemptLogin()
		{
			if (LoginPortal())
			{
				// Clears the name kept for replaying a login after a password change.
				LoadValue("RRRLIN", "");
				if (this.panelNT.Visible)
				{
					// Leaves NT mode after a successful login, so the next visit starts on the
					// main panel.
					try { Session.Remove("ntAddressBook"); }
					catch (System.Exception) {} // ignored
				}
				if(EnvironmentSetup())
				{
					LoadAllEmailSettings();
					RedirectToPortal();
				}
			}
		}

		/// <summary>
		/// Reads the mail server settings of the MA_EMPLOYEE application and writes each one, or
		/// its default, into session.
		/// </summary>
		private void LoadAllEmailSettings()
		{
			string userId = ((Valraria.Data.User)Session["loggedInUser"]).UserId.ToString();
			const string configApp = "MA_EMPLOYEE";
			const string keyCodeHack = "DummyDummy";

			// The query matches rows owned by this user (TaskCode equal to the user id and KeyCode
			// DummyDummy), or global rows (empty TaskCode) with one of the listed mail keys, all
			// under ApplicationCode MA_EMPLOYEE.
			string searchString = MxSearchString.MakeEQ("ApplicationCode", configApp);
			string searchStringSub1 =
				// done for user
				MxSearchString.MakeAND(MxSearchString.MakeEQ("TaskCode", userId),
				MxSearchString.MakeOR(MxSearchString.MakeEQ("KeyCode", keyCodeHack)));

			string searchStringSub2 =
				// done for global settings
				MxSearchString.MakeEQ("TaskCode", "");

			searchString = MxSearchString.MakeAND(searchString,
					MxSearchString.MakeOR(searchStringSub1,
						MxSearchString.MakeAND(searchStringSub2,
							MxSearchString.MakeOR(
								MxSearchString.MakeEQ("KeyCode", "ImapServer"),
								MxSearchString.MakeEQ("KeyCode", "SmtpServer"),
								MxSearchString.MakeEQ("KeyCode", "AuthenticationRequired"),
								MxSearchString.MakeEQ("KeyCode", "SmtpServerPort"),
								MxSearchString.MakeEQ("KeyCode", "ImapServerPort"),
								MxSearchString.MakeEQ("KeyCode", "SmtpEncryption"),
								MxSearchString.MakeEQ("KeyCode", "ImapEncryption"),
								MxSearchString.MakeEQ("KeyCode", "ImapSmtpCredentialsTheSame"),
								MxSearchString.MakeEQ("KeyCode", "ValidateRecipientAddresses"),
								MxSearchString.MakeEQ("KeyCode", "ImapSentItemsFolder"),
								MxSearchString.MakeEQ("KeyCode", "ImapDeletedItemsFolder")
                                ))));

			// Every value starts as null, so a key missing from the result falls back to its
			// default in the Load methods below.
			string imapCredentialPassword = null;
			string smtpCredentialPassword = null;
			string sImapServer = null;
			string sSmtpServer = null;
			string sAuthenticationRequired = null;
			string sServerPortSMTP = null;
			string sServerPortIMAP = null;
			string sSmtpEncryption = null;
			string sImapEncryption = null;
			string sSentItemsFolderIMAP = null;
			string sDeletedItemsFolderIMAP = null;
			string sImapCredentialsTheSame = null;
			string sValidateRecipientAddresses = null;

			ConfigSettingList list = oCfgAcc.ReadList(searchString);
			foreach(ConfigSetting configEntry in list)
			{
				string sTaskCode = configEntry.TaskCode.Value;
				string sKeyCode = configEntry.KeyCode.Value;

				// Rows whose TaskCode differs from the user id (compared ignoring case) are
				// treated as global, so this loop skips the user's own rows. Key matching also
				// ignores case, and a later row with the same key overwrites an earlier one.
				if(string.Compare(sTaskCode, userId, true) != 0)
				{ // global entry
					if (string.Compare(sKeyCode, "ImapServer", true) == 0)
					{ sImapServer = configEntry.StringValue.ToString(); }
					else if (string.Compare(sKeyCode, "SmtpServer", true) == 0)
					{ sSmtpServer = configEntry.StringValue.ToString(); }
					else if (string.Compare(sKeyCode, "AuthenticationRequired", true) == 0)
					{ sAuthenticationRequired = configEntry.IntegerValue.ToString(); }
					else if (string.Compare(sKeyCode, "SmtpServerPort", true) == 0)
					{ sServerPortSMTP = configEntry.IntegerValue.ToString(); }
					else if (string.Compare(sKeyCode, "ImapServerPort", true) == 0)
					{ sServerPortIMAP = configEntry.IntegerValue.ToString(); }
					else if (string.Compare(sKeyCode, "ImapEncryption", true) == 0)
					{ sImapEncryption = configEntry.StringValue.ToString(); }
					else if (string.Compare(sKeyCode, "SmtpEncryption", true) == 0)
					{ sSmtpEncryption = configEntry.StringValue.ToString(); }
					else if (string.Compare(sKeyCode, "ImapSentItemsFolder", true) == 0)
					{ sSentItemsFolderIMAP = configEntry.StringValue.ToString(); }
					else if (string.Compare(sKeyCode, "ImapDeletedItemsFolder", true) == 0)
					{ sDeletedItemsFolderIMAP = configEntry.StringValue.ToString(); }
					else if (string.Compare(sKeyCode, "ImapSmtpCredentialsTheSame", true) == 0)
					{ sImapCredentialsTheSame = configEntry.IntegerValue.ToString(); }
					else if (string.Compare(sKeyCode, "ValidateRecipientAddresses", true) == 0)
					{ sValidateRecipientAddresses = configEntry.IntegerValue.ToString(); }
				}
			}

			// Each call stores one session value; a null argument selects that setting's default.
			LoadEmailLogin(imapCredentialPassword, smtpCredentialPassword, sImapServer, sSmtpServer);
			LoadAuthenticationRequired(sAuthenticationRequired);
			LoadSMTPServerPort(sServerPortSMTP);
			LoadIMAPServerPort(sServerPortIMAP);
			LoadSMTPSecurityString ( sSmtpEncryption );
			LoadIMAPSecurityString ( sImapEncryption);
			LoadIMAPSentItemsFolder(sSentItemsFolderIMAP);
			LoadIMAPDeletedItemsFolder(sDeletedItemsFolderIMAP);
			LoadIMAPSMTPCredentialsTheSame(sImapCredentialsTheSame);
			LoadValidateRecipientAddresses(sValidateRecipientAddresses);
		}
		/// <summary>
		/// Every overload simply stores the value in session under the given key; they differ only
		/// in argument type.
		/// </summary>
		private void LoadValue(string sessionVar, string sessionVal)
		{ Session[sessionVar] = sessionVal; }
		private void LoadValue(string sessionVar, Valraria.Administrator.StrResourceMgr strResMgr)
		{ Session[sessionVar] = strResMgr; }
		private void LoadValue(string sessionVar, bool bVal)
		{ Session[sessionVar] = bVal; }
		private void LoadValue(string sessionVar, Valraria.Data.AddressBookMaster abMaster)
		{ Session[sessionVar] = abMaster; }
		private void LoadValue(string sessionVar, Valraria.Data.MxException mException)
		{ Session[sessionVar] = mException; }
		private void LoadValue(string sessionVar, DataSet ds)
		{ Session[sessionVar] = ds; }
		private void LoadValue(string sessionVar, Valraria.Data.User user)
		{ Session[sessionVar] = user; }

		/// <summary>
		/// Null server names become empty strings, so readers of these session entries never see
		/// null; the mail credentials are then copied from the database into session by
		/// ImapUtility.
		/// </summary>
		private void LoadEmailLogin(string imapCredential, string smtpCredential, string imapServerName,
			string smtpServerName)
		{

			if(imapServerName == null)
			{ imapServerName = ""; }
			if(smtpServerName == null)
			{ smtpServerName = ""; }
			LoadValue("ImapServer", imapServerName);
			LoadValue("SmtpServer", smtpServerName);

			ImapUtility.ReadEmailCredentialsFromDatabaseToSession(this, true, true);
		}

		/// <summary>
		/// Stores 0 when no global row supplied a value.
		/// </summary>
		private void LoadAuthenticationRequired(string sAuthenticationRequired)
		{
			string val = "0";
			if (sAuthenticationRequired != null)
			{
				val = sAuthenticationRequired;
			}
			LoadValue("AuthenticationRequired", val);
		}

		/// <summary>
		/// Stores 1 unless a global row supplied another value.
		/// </summary>
		private void LoadIMAPSMTPCredentialsTheSame(string imapSmtpCredentialsTheSame)
		{
			string val = "1";   // 1 = true, 0 = false;
			if (imapSmtpCredentialsTheSame != null)
			{
				val = imapSmtpCredentialsTheSame;
			}
			LoadValue("ImapSmtpCredentialsTheSame", val);
		}

		private void LoadValidateRecipientAddresses(string validateRecipientAddresses)
		{
            string val = "1";   // 1 = true, 0 = false, default value is true;
			if (validateRecipientAddresses != null)
			{
				val = validateRecipientAddresses;
			}
			LoadValue("ValidateRecipientAddresses", val);
		}

		/// <summary>
		/// Port 25 is used when no row exists; a supplied value is the stored integer's text.
		/// </summary>
		private void LoadSMTPServerPort(string sServerPortSMTP)
		{
			string val = "25";
			if (sServerPortSMTP != null)
			{
				val = sServerPortSMTP;
			}
			LoadValue("SmtpServerPort", val);
		}

		/// <summary>
		/// Port 143 is used when no row exists.
		/// </summary>
		private void LoadIMAPServerPort(string sServerPortIMAP)
		{
			string val = "143";
			if (sServerPortIMAP != null)
			{
				val = sServerPortIMAP;
			}
			LoadValue("ImapServerPort", val);
		}

		/// <summary>
		/// Falls back to the folder name Sent Items when no row names one.
		/// </summary>
		private void LoadIMAPSentItemsFolder(string sSentItemsFolderIMAP)
		{
			string val = "Sent Items";
			if (sSentItemsFolderIMAP != null)
			{
				val = sSentItemsFolderIMAP;
			}
			LoadValue("ImapSentItemsFolder", val);
		}

		/// <summary>
		/// Falls back to the folder name Deleted Items when no row names one.
		/// </summary>
		private void LoadIMAPDeletedItemsFolder(string sDeletedItemsFolderIMAP)
		{
			string val = "Deleted Items";
			if (sDeletedItemsFolderIMAP != null)
			{
				val = sDeletedItemsFolderIMAP;
			}
			LoadValue("ImapDeletedItemsFolder", val);
		}

		/// <summary>
		/// Maps the stored encryption name to a security mode: exactly SSL gives IMPLICIT, exactly
		/// TLS gives EXPLICIT, and anything else, including null, gives NONE. The comparison is
		/// case-sensitive, so "ssl" maps to NONE.
		/// </summary>
		private void LoadIMAPSecurityString(string encryption)
		{
			string val = "NONE";
			if (encryption != null)
			{
				if (encryption.CompareTo("SSL") == 0)
				{
					val = "IMPLICIT";
				}
				else if (encryption.CompareTo("TLS") == 0)
				{
					val = "EXPLICIT";
				}
				else	// this is "None"
				{
					val = "NONE";
				}
			}

			LoadValue("ImapSecurityString", val);
		}

		/// <summary>
		/// Uses the same mapping as LoadIMAPSecurityString, stored under SmtpSecurityString.
		/// </summary>
		private void LoadSMTPSecurityString(string encryption)
		{
			string val = "NONE";
			if (encryption != null)
			{
				if (encryption.CompareTo("SSL") == 0)
				{
					val = "IMPLICIT";
				}
				else if (encryption.CompareTo("TLS") == 0)
				{
					val = "EXPLICIT";
				}
				else	// this is "None"
				{
					val = "NONE";
				}
			}
			LoadValue("SmtpSecurityString", val);
		}

		/// <summary>
		/// Builds the session string resources and client string files, then redirects through
		/// Logging.aspx with the target in the r parameter.
		/// </summary>
		private void RedirectToPortal()
		{
			EventLog_WriteEntry("1/7 RedirectToPortal start", EventLogEntryType.Information);

			string RedirectToURL1 = this.RedirectToUrl;
			// A target with no content/ segment (ignoring case) gets /Content inserted before its
			// last slash; for example, "a/Page.aspx" becomes "a/Content/Page.aspx".
			if (RedirectToURL1.ToLower().IndexOf("content/") == -1)
			{
				int pos = RedirectToURL1.LastIndexOf("/");
				RedirectToURL1 = RedirectToURL1.Insert(pos, "/Content");
			}
			if (RedirectToURL1.ToUpper().IndexOf("/if") != -1)
			{
				RedirectToURL1 = RedirectToURL1.Replace("/if", "/");
			}
			if (RedirectToURL1.ToUpper().IndexOf("/iF") != -1)
			{
				RedirectToURL1 = RedirectToURL1.Replace("/iF", "/");
			}
			if (RedirectToURL1.ToUpper().IndexOf("/IF") != -1)
			{
				RedirectToURL1 = RedirectToURL1.Replace("/IF", "/");
			}
			if (RedirectToURL1.ToUpper().IndexOf("/If") != -1)
			{
				RedirectToURL1 = RedirectToURL1.Replace("/If", "/");
			}

			// This new manager replaces the session's StringResourceManager for the pages that
			// follow, customised for the logged-in address book through LoginString.
			StrResourceMgr strResourceManager
				= new StrResourceMgr(CustomizationModuleType.CompanyManager,
					Resources.PortalShared.ResourceManager, Resources.Employee.ResourceManager, Context);
			EventLog_WriteEntry("2/7 StrResourceMgr constructed", EventLogEntryType.Information);
			strResourceManager.InitAddressBookCustomizedStrings(abMaster, LoginString);
			EventLog_WriteEntry("3/7 InitAddressBookCustomizedStrings performed.", EventLogEntryType.Information);
			LoadValue("StringResourceManager", strResourceManager);

			// The JS strings are written with the manager this page loaded in OnInit, not the one
			// just stored.
			global::JSStringBuilder builder
				= new global::JSStringBuilder(this.m_StrResMgr);
			EventLog_WriteEntry("4/7 JSStringBuilder constructed", EventLogEntryType.Information);
			builder.WriteJSStrings();
			EventLog_WriteEntry("5/7 WriteJSStrings() performed", EventLogEntryType.Information);
			// The calendar and grid writers read maxAb and loginString from session, so they
			// depend on LoginPortal having stored both.
			this.DoWriteCalendarStrings();
			EventLog_WriteEntry("6.1/7 WriteCalendarStrings() performed", EventLogEntryType.Information);

			this.DoWriteMaxGridStrings();

			EventLog_WriteEntry("6.2/7 WriteMaxGridStrings() performed", EventLogEntryType.Information);

			EventLog_WriteEntry("7/7 Redirecting to " + RedirectToURL1, EventLogEntryType.Information);
			// Passing false lets the request finish without throwing ThreadAbortException.
			Response.Redirect(String.Format("Logging.aspx?r={0}", RedirectToURL1), false);
		}

		/// <summary>
		/// Carries ss, al and ab over to the trial status page, URL-encoded, with ? before the
		/// first one present and &amp; before the rest. With only ab present, the result is
		/// TrialStatus.aspx?ab= followed by the encoded value.
		/// </summary>
		private void RedirectToTrial()
		{
			string redirectToTrial = "TrialStatus.aspx";
			string ss = Request.QueryString["ss"];
			string al = Request.QueryString["al"];
			string ab = Request.QueryString["ab"];
			bool isFirstParameter = true;

			if (ss != null)
			{
				redirectToTrial = redirectToTrial + (isFirstParameter ? "?" : "&") + "ss=" + HttpUtility.UrlEncode(ss);
				isFirstParameter = false;
			}
			if (al != null)
			{
				redirectToTrial = redirectToTrial + (isFirstParameter ? "?" : "&") + "al=" + HttpUtility.UrlEncode(al);
				isFirstParameter = false;
			}
			if (ab != null)
			{
				redirectToTrial = redirectToTrial + (isFirstParameter ? "?" : "&") + "ab=" + HttpUtility.UrlEncode(ab);
				isFirstParameter = false;
			}

			Response.Redirect(redirectToTrial);
		}

		/// <summary>
		/// Exactly one panel is visible after the call; a number matching none of the three hides
		/// them all.
		/// </summary>
		private void SetPanel(int iPanel)
		{
			this.panelMain.Visible = (PANEL_MAIN == iPanel);
			this.panelPW.Visible = (PANEL_PW == iPanel);
			this.panelNT.Visible = (PANEL_NT == iPanel);
		}

		/// <summary>
		/// Writes the calendar string file at most once per session, guarded by
		/// __STRING_FILE_WRITTEN, though the resource manager is built every time.
		/// Session["loginString"] must be set, or ToString throws.
		/// </summary>
		private void DoWriteCalendarStrings()
		{
			StrResourceMgr strResources
				= new StrResourceMgr(CustomizationModuleType.DiaryAndPlanner,
				Resources.PortalShared.ResourceManager, Resources.Employee.ResourceManager, Context);
			strResources.InitAddressBookCustomizedStrings((Valraria.Data.AddressBookMaster)Session["maxAb"],
				Session["loginString"].ToString());

			if (Session["__STRING_FILE_WRITTEN"] == null)
			{
				global::JSStringBuilder builder = new global::JSStringBuilder(strResources);
				builder.WriteCalendarStrings(this.Page);
				LoadValue("__STRING_FILE_WRITTEN", true);
			}
		}

		/// <summary>
		/// Works the same way as DoWriteCalendarStrings for the grid strings, with its own
		/// once-per-session flag __STRING_FILE_WRITTEN_MAXGRID.
		/// </summary>
		private void DoWriteMaxGridStrings()
		{
			StrResourceMgr strResources
				= new StrResourceMgr(CustomizationModuleType.CompanyManager,
				Resources.PortalShared.ResourceManager, Resources.Employee.ResourceManager, Context);
			strResources.InitAddressBookCustomizedStrings((Valraria.Data.AddressBookMaster)Session["maxAb"],
				Session["loginString"].ToString());

			if (Session["__STRING_FILE_WRITTEN_MAXGRID"] == null)
			{
				global::JSStringBuilder builder = new global::JSStringBuilder(strResources);
				builder.WriteMaxGridStrings(this.Page);
				LoadValue("__STRING_FILE_WRITTEN_MAXGRID", true);
			}
		}

		private void DisplayLoginScreen()
		{
			try
			{
				EventLog_WriteEntry("DisplayLoginScreen starts", EventLogEntryType.Information);
				Valraria.Data.AddressBookList abList;
				EventLog_WriteEntry("Trying to ReadAddressBookList...", EventLogEntryType.Information);
				// Address books come from the global store, so the list is available before anyone
				// has logged in.
				abList = globAccess.ReadAddressBookList();
				EventLog_WriteEntry("GlobalAccess.ReadAddressBookList() called successfully...", EventLogEntryType.Information);
				ProcessAddressBookSelection(ref abList);

				ShowGoToPageList();

				// Check to see if we have an expiry date for Valraria going - if it is < 15 days
				// display it to the user
				string expiryStr = "";
				try
				{ expiryStr = Session["__expirynagdate"].ToString(); }
				catch (System.Exception)
				{ expiryStr = ""; }
				// The reminder date comes from CheckEnabled, which ran earlier in Page_Load. When
				// the date falls within 15 days from now, or has already passed, the login button
				// gets an alert naming it.
				if (0 < expiryStr.Length)
				{
					System.DateTime expiry = System.DateTime.Parse(expiryStr);
					System.DateTime compTime = System.DateTime.Now.AddDays(15);
					if (expiry.Ticks < compTime.Ticks)
					{	// display the message
						string ednDate = "";
						try
						{
							System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
							// The weekday is removed from the culture's long date pattern: "dddd,
							// MMMM d, yyyy" leaves "MMMM d, yyyy" once the leading comma and space
							// are trimmed. A formatting failure leaves the date empty, and then no
							// alert is added.
							string returnedExp = ci.DateTimeFormat.LongDatePattern.Replace("dddd", "").Replace("ddd",
								"").Trim(", ".ToCharArray());
							ednDate = expiry.ToString(returnedExp, ci);
						}
						catch (System.Exception)
						{ ednDate = ""; }
						if (0 < ednDate.Length)
						{
							string strAlert = "This version of Valraria Web Access is licensed by "
								+ "SUBSCRIPTION and expires on " + ednDate + ".";
							ImageButton1.Attributes.Add("onclick", "alert('" + strAlert + "');");
						}
					}
				}

				// Work out if we were logged out or shutdown
				try
				{
					// A logged-in user id still in session means the user came back from the
					// portal; without an al parameter this counts as a logout. A missing entry
					// throws, and the exception is ignored.
					if( 0 < Session["loggedInUserID"].ToString().Length )
					{
						string strAutoLogin = Request.QueryString["al"];
						if ((strAutoLogin == null) || (strAutoLogin == string.Empty))
						{
							this.bLoggedOut = true;
						}
					}
				}
				catch (System.Exception)
				{} // ignored

				// Clear session data
				Cache.Remove( "lastSearchText" );

				// The session is ended every time the login screen is shown, so each login starts
				// from an empty session; entries written during this request disappear when it
				// ends.
				SessionVars.ClearKeyList();
				Session.Abandon();
				System.GC.Collect();

				// Cookie is now required for saving username (if the rmbr box is unchecked, we need to
				// clear out the username).
				// Load the cookie and default the login data (not the location data)
				this.LoadCookie();
				EventLog_WriteEntry("DisplayLoginScreen ends", EventLogEntryType.Information);
			}
			catch (System.Exception ex)
			{ LogException("DisplayLoginScreen", ex); }
		}

		/// <summary>
		/// Runs for full versions and ended trials only; a running trial skips the check. Installed
		/// address-book licence counts are summed, and a count of 9999 sets the limit to 999999 and
		/// stops the loop. With counts 5 and 10 and 16 users enabled, it throws
		/// ApplicationException("License"), which LoginPortal's general catch recognises by its
		/// message.
		/// </summary>
		private void CompareLicenseCountWithEnabledCount(string loginString)
		{
			TrialFullControl trialControl = new TrialFullControl(ProductType.CAMEmail);

			if (!trialControl.IsTrialVersion() || (trialControl.GetTrialDays() < trialControl.GetDaysPassed()))
			{
				int nLimit = 0;
				LicenseControl licControl = new LicenseControl();
				List<LicenseDef> licInfo = licControl.GetLicenseList();

				// Find out the maximum limit
				foreach (LicenseDef controlledLicense in licInfo)
				{
					if (controlledLicense.LicenseType == LicenseType.License_AddressBook)
					{
						int tmp = licControl.GetInstalledLicenseCount(loginString, controlledLicense.LicenseType, controlledLicense.Prefix);
						if (tmp == 9999)
						{
							nLimit = 999999;
							break;
						}
						nLimit += tmp;
					}
				}

				int nEnabled = licControl.GetEnabledLicenseCount(loginString, LicenseType.License_AddressBook, "");
				if (nEnabled > nLimit)
					throw new ApplicationException("License");
			}
		}

		/// <summary>
		/// Returns true only when the login and the session setup after it complete. Every failure
		/// sets an error label or switches panel, then returns false.
		/// </summary>
		private bool LoginPortal()
		{
			// the portal's own path as the server names it (a lower-cased one names no folder where paths keep their case)
			LoadValue("PortalRootName", Request.ApplicationPath);
			LoadValue("_CookiesName", LoginForm.CookiesName);
			string strAddressBookKey = "";
			bool bUseWindowsAuthentication = false;
			bool bUseSingleSignOnLogin = 0 < sNtAddressBook.Length;
			// Errors go to the NT panel's label in single sign-on mode and to the main label
			// otherwise.
			Label activeErrorLabel = this.ErrorLabel;
			try
			{
				// A non-empty ab parameter is kept in session; SaveCookie later writes it to the
				// presetAB cookie.
				if (Request.QueryString["ab"] != null && Request.QueryString["ab"] != string.Empty)
				{
					LoadValue("presetAbQueryString", Request.QueryString["ab"]);
				}

				// A search string makes EnterThePortal start in the address book module, and marks
				// the book as not being opened for the first time.
				if (Request.QueryString["ss"] != null && Request.QueryString["ss"] != string.Empty)
				{
					String searchStr = Request.QueryString["ss"].ToString();
					LoadValue("_ab_searchstring", searchStr);
					LoadValue("openAddressBookFirstTime", "false");
				}

				// The al parameter is decrypted and split into book, token, user and password. The
				// credentials are cleared when a token is present but falls outside IsTokenValid's
				// 15-second window, or when decrypting or parsing throws.
				string sAutoLogin = Request.QueryString["al"];
				if ((sAutoLogin != null) && (sAutoLogin != string.Empty))
				{
					try
					{
						string sDecrypted = Encryptor.Decrypt(sAutoLogin);
						string autoLoginAbName = "";
						string autoLoginToken = "";
						GetAuthenticationComponents(sDecrypted, ref autoLoginAbName, ref autoLoginToken, ref this.sAutoLoginUserID, ref this.sAutoLoginPassword);
						if ((0 < autoLoginToken.Length) && !IsTokenValid(autoLoginToken))
						{
							this.sAutoLoginUserID = "";
							this.sAutoLoginPassword = "";
						}
					}
					catch
					{
						this.sAutoLoginUserID = "";
						this.sAutoLoginPassword = "";
					}
				}

				// Get the AddressBook key value from the cmbAbList
				if (bUseSingleSignOnLogin)
				{
					// The stored NT value still carries its W or S prefix, which Substring(1)
					// drops.
					strAddressBookKey = this.sNtAddressBook.Substring(1);
					activeErrorLabel = this.ErrorLabelNTLogin;
				}
				else
				{
					strAddressBookKey = cmbAbList.SelectedValue;
					// W marks Windows authentication; the prefix letter is removed before the key
					// is used.
					bUseWindowsAuthentication = (strAddressBookKey.Length > 0) && (strAddressBookKey[ 0 ] == 'W');
					if (strAddressBookKey.Length > 0)
					{
						strAddressBookKey = strAddressBookKey.Substring(1); // Remove the 'W' or 'S'
					}
				}

				// Log into the addressbook
				abMaster = new Valraria.Data.AddressBookMaster(strAddressBookKey);
				EventLog_WriteEntry(
					System.String.Format("AddressBookMaster obtained.", strAddressBookKey), 
					EventLogEntryType.Information);
				// Login order: NT credentials in single sign-on mode, otherwise Windows
				// authentication, otherwise decoded auto-login credentials when both are
				// non-empty, otherwise the typed name and password.
				if (bUseSingleSignOnLogin)
				{
					LoginString = abMaster.LoginAuthSetup(LoginUserNt.Text, LoginPasswordNt.Text);
				}
				else
				{
					if (bUseWindowsAuthentication)
					{
						LoginString = abMaster.LoginAuth();
					}
					else if((this.sAutoLoginUserID != "") && (this.sAutoLoginPassword != ""))
					{
						LoginString = abMaster.Login(sAutoLoginUserID, sAutoLoginPassword);
					}
					else
					{
						LoginString = abMaster.Login(LoginName.Text, LoginPassword.Text);
					}
				}
				// The licence check runs after a successful login because it needs LoginString;
				// its exception is handled in the general catch below.
				CompareLicenseCountWithEnabledCount(LoginString);
				EventLog_WriteEntry(
					System.String.Format("Login OK.", cmbAbList.SelectedValue), 
					EventLogEntryType.Information);
				// These session entries are what the calendar and grid string writers, and the
				// pages after login, read.
				LoadValue("maxAb", abMaster);
				LoadValue("loginString", LoginString);
				LoadValue("CurrentAddressBookKey", strAddressBookKey);
				DocumentAccess docAccess = abMaster.CreateDocumentAccess(LoginString);
				NoteAccess noteAccess = abMaster.CreateNoteAccess(LoginString);
				ArticleAccess articleAccess = abMaster.CreateArticleAccess(LoginString);
				// Full-text search support flags for documents, notes and articles are cached in
				// session for later pages.
				LoadValue("isFullTextSearchingDocs", docAccess.IsFullTextSearchingSupported());
				LoadValue("isFullTextSearchingNotes", noteAccess.IsFullTextSearchingSupported());
				LoadValue("isFullTextSearchingArticles", articleAccess.IsFullTextSearchingSupported());

				// user list is cached to avoid repeated lookups
				OptionAccess oAccess = abMaster.CreateOptionAccess(LoginString);
				// Stores the sorted user list in session once per login.
				this.Session["__optionAccessUserCache"] = oAccess.GetSortedUserList();

				LoadValue("WorkspaceDSN", abMaster.GetCurrentSqlDatabaseName());
				LoadValue("WorkspaceName", GetDatabaseName(cmbAbList.SelectedValue));
			}
			catch (Valraria.Data.MxDbServerRunningException ex)
			{
				activeErrorLabel.Text = this.m_StrResMgr.GetString(-1, "MSG_DB_UNAVAILABLE");
				EventLog_WriteEntry("DbServerRunningException while trying to login. Details: " + ErrorLabel.Text, EventLogEntryType.Error);
				LoadValue("lastException", ex);
				return false;
			}
			catch (Valraria.Data.MxSecurityEnabledException ex)
			{
				activeErrorLabel.Text = this.m_StrResMgr.GetString(-1, "MSG_DB_SECURITY_DISABLED");
				EventLog_WriteEntry("SecurityEnabledException while trying to login. Details: " + ErrorLabel.Text, EventLogEntryType.Error);
				LoadValue("lastException", ex);
				return false;
			}
			catch (Valraria.Data.MxDbPasswordPolicyException ex)
			{
				// The token goes into session; the next request's Page_Load finds it and keeps the
				// password panel showing until it is cleared.
				LoadValue("forcedpwchangetoken", ex.ErrorDetail.ToString());
				SetPanel(this.PANEL_PW);
				return false;
			}
			catch (Valraria.Data.MxNtAuthenticationException ex)
			{
				// The prefixed dropdown value is saved so the next request shows the NT panel and
				// LoginPortal can strip the prefix again.
				LoadValue("ntAddressBook", cmbAbList.SelectedValue);
				SetPanel(this.PANEL_NT);
				this.NtLoginLabel.Text = HttpUtility.HtmlEncode(ex.ErrorMessage);
				return false;
			}
			catch (Valraria.Data.MxLoginDisabledException ex)
			{
				EventLog_WriteEntry("LoginDisabledException while trying to log in. Details: " + ex.ToString(), EventLogEntryType.Error);
				LoadValue("lastException", ex);
				activeErrorLabel.Text = this.m_StrResMgr.GetString(-1, "MSG_LOGIN_USER_DISABLED");
				return false;
			}
			catch (Valraria.Data.MxCompatibleDbVersionException ex)
			{
				// The detail text chooses the message: NEW, OLD and SQLONLY each have their own,
				// and any other value gets a generic incompatibility message.
				if (ex.ErrorDetail.CompareTo("NEW") == 0)
				{
					activeErrorLabel.Text = this.m_StrResMgr.GetString(-1, "MSG_ABOOK_UPGRADED");
				}
				else if (ex.ErrorDetail.CompareTo("OLD") == 0)
				{
					activeErrorLabel.Text = this.m_StrResMgr.GetString(-1, "MSG_ABOOK_OLD");
				}
				else if (ex.ErrorDetail.CompareTo("SQLONLY") == 0)
				{
					activeErrorLabel.Text = this.m_StrResMgr.GetString(-1, "MSG_ABOOK_NOT_FOUND");
				}
				else
				{
					activeErrorLabel.Text = this.m_StrResMgr.GetString(-1, "MSG_ABOOK_INCOMPATIBLE");
				}

				EventLog_WriteEntry("CompatibleDbVersionException while trying to login. Details: "
					+ ErrorLabel.Text, EventLogEntryType.Error);
				LoadValue("lastException", ex);
				return false;
			}
			catch (Valraria.Data.MxException ex)
			{
				EventLog_WriteEntry("LoginException while trying to log in. Details: " + ex.ToString(), EventLogEntryType.Error);
				LoadValue("lastException", ex);
				// The data-layer message is HTML-encoded before it is placed in the label.
				activeErrorLabel.Text = HttpUtility.HtmlEncode(ex.ErrorMessage) + "<br>Please try again.";
				return false;
			}
			catch (System.Exception ex)
			{
				// The License message comes from CompareLicenseCountWithEnabledCount. Any other
				// exception shows its own message and its inner exception's message, both
				// HTML-encoded.
				if (ex.Message.CompareTo("License") == 0)
				{
					EventLog_WriteEntry(this.m_StrResMgr.GetString(-1, "MSG_LOGIN_LICENSE_COUNT_PROBLEM_EVENTLOG"), EventLogEntryType.Error);
					activeErrorLabel.Text = this.m_StrResMgr.GetString(-1, "MSG_LOGIN_LICENSE_COUNT_PROBLEM") + "<br>";
				}
				else
				{
					EventLog_WriteEntry(this.m_StrResMgr.GetString(-1, "MSG_LOGIN_GENERAL_EXP") + ex.ToString(), EventLogEntryType.Error);
					activeErrorLabel.Text = string.Format("General exception: {0} ({1})",
						HttpUtility.HtmlEncode(ex.Message), HttpUtility.HtmlEncode(ex.InnerException != null ? ex.InnerException.Message : ""));
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes only while EventLogging is on, always with event id 100 under the EmployeePortal
		/// source.
		/// </summary>
		private void EventLog_WriteEntry(string message, EventLogEntryType type)
		{
			if(IsEventLoggingOn)
			{
				EventLog.WriteEntry(Log_Source, message, type, 100);
			}
		}

		/// <summary>
		/// With origin Page_Load and an InvalidOperationException with message x, the text is two
		/// newlines followed by "Page_LoadException (System.InvalidOperationException):x"; an inner
		/// exception appends a similar InnerException part.
		/// </summary>
		private void LogException(string Origin, System.Exception ex)
		{
			// Build the message
			string msg = "\n\n" + Origin + "Exception (" + ex.GetType().ToString() + "):" + ex.Message;
			if (ex.InnerException != null)
			{
				msg = msg + "\n\nInnerException (" + ex.InnerException.GetType().ToString() + "):" + ex.InnerException.Message;
			}

			// Write out the error
			EventLog_WriteEntry(msg, EventLogEntryType.Error);
		}

		/// <summary>
		/// Returns the Name of the book whose key equals the argument exactly; with no match it
		/// falls back to the SQL database name of the current connection.
		/// </summary>
		private string GetDatabaseName(string sAddressBookKey)
		{
			Valraria.Data.AddressBookList abList = globAccess.ReadAddressBookList();
			foreach (Valraria.Data.AddressBook ab in abList)
			{
				if (ab.Key == sAddressBookKey)
				{
					return ab.Name.Value;
				}
			}

			return abMaster.GetCurrentSqlDatabaseName();
		}

		/// <summary>
		/// Fills the address book dropdown and decides whether one book is fixed. The preset name
		/// is the first non-empty value among the _presetAb application entry, the AddressBook app
		/// setting and the ab query parameter.
		/// </summary>
		private void ProcessAddressBookSelection(ref Valraria.Data.AddressBookList abList)
		{
			string preSetAb = "";
			string selectedKey = "";
			string selectedVal = "";
			preSetAb = Application["_presetAb"] as string;
			if (preSetAb == null || preSetAb == string.Empty)
			{
				preSetAb = ConfigurationManager.AppSettings["AddressBook"];
				if (preSetAb == null || preSetAb == string.Empty)
				{
					preSetAb = Request.QueryString["ab"];
				}
			}

			// When the URL must name the book and no preset was found, the last forced book stored
			// in the cookie is used.
			string forceABParameterInURL = ConfigurationManager.AppSettings["ForceABParameterInURL"];
			if ((forceABParameterInURL == "true") && (preSetAb == null))
			{
				preSetAb = LoadACookie("lastForcedDB");
			}

			string sAutoLogin = Request.QueryString["al"];
			if ((sAutoLogin != null) && (sAutoLogin != string.Empty))
			{
				try
				{
					string sDecrypted = Encryptor.Decrypt(sAutoLogin);
					string autoLoginAbName = "";
					string autoLoginToken = "";
					GetAuthenticationComponents(sDecrypted, ref autoLoginAbName, ref autoLoginToken, ref this.sAutoLoginUserID, ref this.sAutoLoginPassword);
					// Auto-login is accepted only for the preset book with a token inside the
					// 15-second window; the fields are then filled and the main panel disabled.
					// Any exception, including one from a missing preset, leaves auto-login off.
					if (autoLoginAbName.ToUpper().Equals(preSetAb.ToUpper()) && (0 < autoLoginToken.Length) && IsTokenValid(autoLoginToken))
					{
						this.bAutoLogin = true;
						this.LoginName.Text = this.sAutoLoginUserID;
						// The field gets a placeholder rather than a password; LoginPortal decodes
						// al again and logs in with the real credentials.
						this.LoginPassword.Text = "xxxxxxxx";
						this.panelMain.Enabled = false;
					}
				}
				catch { }
			}

			string preSelectDefaultDb = ConfigurationManager.AppSettings["DefaultAddressBook"];

			string defaultKeyVal = string.Empty;
			if (preSetAb != null && preSetAb != string.Empty)
			{
				// Names are matched ignoring case. The first match gives the selected key,
				// prefixed with W when the book requires Windows authentication and with S
				// otherwise.
				foreach (Valraria.Data.AddressBook ab in abList)
				{
					if (ab.Name.Value.ToUpper().CompareTo(preSetAb.ToUpper()) == 0)
					{
						string strKeyCode = ab.RequiresWindowsAuthentication ? "W" : "S";
						selectedKey = strKeyCode + ab.Key;
						selectedVal = ab.DisplayName;
						break;
					}
				}
			}
			else if (preSelectDefaultDb != null && preSelectDefaultDb != string.Empty)
			{
				// The DefaultAddressBook setting is used only when there is no preset, and it only
				// preselects an item, leaving the dropdown visible.
				preSetAb = "";
				foreach (Valraria.Data.AddressBook ab in abList)
				{
					if (ab.Name.Value.ToUpper().CompareTo(preSelectDefaultDb.ToUpper()) == 0)
					{
						string strKeyCode = (globAccess.GetMaConfigString("", ab.Name.Value, "USE_NT_AUTHENTICATION").ToUpper() == "YES"
							? "W" : "S");
						defaultKeyVal = strKeyCode + ab.Key;
						break;
					}
				}
			}
			else
			{
				preSetAb = "";
			}
			// The list is sorted with AddressBookComparer, and each item's prefix comes from
			// whether the book's USE_NT_AUTHENTICATION setting is YES.
			ArrayList sortedAbList = new ArrayList(abList);
			sortedAbList.Sort(new AddressBookComparer());

			this.cmbAbList.Items.Clear();
			foreach (AddressBook ab in sortedAbList)
			{
				string strKeyCode = globAccess.GetMaConfigString("", ab.Name.Value, "USE_NT_AUTHENTICATION").ToUpper() == "YES"
					? "W" : "S";
				this.cmbAbList.Items.Add(new ListItem(ab.DisplayName, strKeyCode + ab.Key));
			}

			// A found preset hides the dropdown and shows the book as fixed text, with its prefix
			// letter copied into ntAbHardCode.
			if (selectedKey.Length > 0)
			{
				this.cmbAbList.SelectedValue = selectedKey;
				this.txtAbHardcode.Text = selectedVal;
				this.ntAbHardCode.Text = selectedKey.Substring(0, 1);
				this.txtAbHardcode.Visible = true;
				this.cmbAbList.Visible = false;
				if (forceABParameterInURL == "true" && preSetAb != null)
				{
					SaveACookie("lastForcedDB", preSetAb);
				}
				// A remembered login on a fixed, Windows-authenticated book can proceed
				// automatically.
				if (LoadACookie("loginRememberMe") == "true" && selectedKey[0] == 'W')
				{
					this.bAutoLogin = true;
				}
			}
			else
			{
				this.txtAbHardcode.Visible = false;
				this.cmbAbList.Visible = true;
				if (defaultKeyVal != string.Empty)
				{
					ListItem item = this.cmbAbList.Items.FindByValue(defaultKeyVal);
					if (item != null)
					{
						item.Selected = true;
					}
				}
				// When the book must come from the URL and none matched, the list is emptied and
				// the login button disabled.
				if (forceABParameterInURL == "true")
				{
					this.cmbAbList.Items.Clear();
					this.ImageButton1.Enabled = false;
				}
			}
		}

		/// <summary>
		/// The empty-valued first item stands for the last visited page. The other items come from
		/// the shortcuts table, with title as the text and url as the value.
		/// </summary>
		private void ShowGoToPageList()
		{
			GoToPage.Items.Clear();
			DataTable links;
			DataSet sections = GetSections();
			links = sections.Tables["shortcuts"];

			GoToPage.Items.Add(new ListItem("--Last visited page--", ""));

			foreach (DataRow row in links.Rows)
			{
				ListItem item = new ListItem(row["title"] as string, row["url"] as string);
				GoToPage.Items.Add(item);
			}
		}

		/// <summary>
		/// Reads config/sections.xml under the physical application root once per session and
		/// caches the DataSet under shortcuts_ds; later calls reuse the cached copy.
		/// </summary>
		private DataSet GetSections()
		{
			string configsPath = Request.PhysicalApplicationPath + "/config/sections.xml";

			DataSet ds;
			if (Session["shortcuts_ds"] == null)
			{
				ds = new DataSet("MenuStructureDataSet");
				ds.ReadXml(configsPath);
				LoadValue("shortcuts_ds", ds);
			}
			else
			{
				ds = (DataSet)Session["shortcuts_ds"];
			}

			return ds;
		}
		#region COOKIES

		/// <summary>
		/// Returns null when the browser did not send the cookie.
		/// </summary>
		private string LoadACookie(string cookieName)
		{
			if (Request.Cookies[cookieName] != null)
			{
				return Request.Cookies[cookieName].Value;
			}

			return null;
		}


		/// <summary>
		/// Remember-me restores the user id and, unless a non-empty ab parameter came in, the last
		/// selected book. The cookie value must match a dropdown value exactly to be selected, and
		/// a restored book with a W prefix enables auto-login.
		/// </summary>
		private void LoadCookie()
		{
			this.cbRememberMe.Checked = false;
			if( "true" == LoadACookie( "loginRememberMe" ) )
			{
				this.cbRememberMe.Checked = true;
			}
			if((LoadACookie("loginUserID") != null) && this.cbRememberMe.Checked)
			{
				LoginName.Text = LoadACookie("loginUserID");
			}
			if((LoadACookie("lastDatabase") != null) && this.cbRememberMe.Checked)
			{
				if ((Request.QueryString["ab"] == null) || (!(Request.QueryString["ab"] != string.Empty)))
				{
					ListItem item = this.cmbAbList.Items.FindByValue(LoadACookie("lastDatabase"));
					if (item != null)
					{
						this.cmbAbList.SelectedIndex = this.cmbAbList.Items.IndexOf(item);
						if (cmbAbList.SelectedValue[ 0 ] == 'W')
						{
							this.bAutoLogin = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Cookies last ten years from today and apply to the whole site path.
		/// </summary>
		private void SaveACookie(string cookieName, string cookieValue)
		{
			HttpCookie cookie = new HttpCookie(cookieName, cookieValue);
			cookie.Expires = DateTime.Today.AddYears(10);
			cookie.Path = "/";
			Response.Cookies.Add(cookie);
		}

		/// <summary>
		/// The last book is always saved. The user id is saved or blanked according to the
		/// remember-me box, and presetAB receives the ab query value or an empty string.
		/// </summary>
		private void SaveCookie()
		{
			SaveACookie("lastDatabase", cmbAbList.SelectedValue);
			if (cbRememberMe.Checked)
			{
				SaveACookie("loginUserID", LoginName.Text);
				SaveACookie("loginRememberMe", "true");
			}
			else
			{
				SaveACookie("loginUserID", "");
				SaveACookie("loginRememberMe", "false");
			}

			if (Session["presetAbQueryString"] != null)
			{
				SaveACookie("presetAB", Session["presetAbQueryString"] as string);
			}
			else
			{
				SaveACookie("presetAB", string.Empty);
			}

			Request.Cookies.Remove("mwd_tabIdx");
		}

		#endregion COOKIES

		/// <summary>
		/// Convert.ToBoolean accepts only true or false, ignoring case; any other EventLogging
		/// value throws out of this method into Page_Load's catch.
		/// </summary>
		private void LoadWebConfigSettings()
		{
			IsEventLoggingOn = false;
			if (ConfigurationManager.AppSettings["EventLogging"] != null)
			{
				IsEventLoggingOn = Convert.ToBoolean(ConfigurationManager.AppSettings["EventLogging"].ToString());
			}

			// Check for enabled application config setting
			try
			{ sEnabledValue = ConfigurationManager.AppSettings["Enabled"].ToString().ToUpper(); }
			catch (System.Exception)
			{} // ignored

			// The custom logo replaces the default image only when its file exists.
			string imgSrc = "";
			imgSrc = GetLogoImage();
			if(imgSrc != "")
			{ logoImage.ImageUrl = imgSrc; }

			// On a postback, the LCID setting is sent to the browser in an LCID cookie; a
			// non-numeric setting sends nothing.
			if(this.IsPostBack && ConfigurationManager.AppSettings["LCID"] != null)
			{
				String strLCID = ConfigurationManager.AppSettings["LCID"];
				int currLCID = Thread.CurrentThread.CurrentCulture.LCID;
				try
				{
					currLCID = int.Parse(strLCID);
					Response.Cookies.Add(new HttpCookie("LCID", currLCID.ToString()));
				}
				catch {}			
			}

		}

		/// <summary>
		/// Locks the login inputs, hides the login button and shows the given message in the main
		/// error label.
		/// </summary>
		private void DisablePortal(string strDisabledMessage)
		{
			LoginName.Enabled = false;
			LoginPassword.Enabled = false;
			ImageButton1.Visible = false;
			cmbAbList.Enabled = false;
			cbRememberMe.Enabled = false;
			ErrorLabel.Text = strDisabledMessage;
		}

		/// <summary>
		/// The portal is off when the Enabled setting equals FALSE in any letter case, or when the
		/// database check throws. Otherwise the expiry string is stored for DisplayLoginScreen's
		/// reminder.
		/// </summary>
		private void CheckEnabled()
		{
			bool bEnabled
				// Check application config setting
				= (0 != this.sEnabledValue.ToUpper().CompareTo("FALSE"));

			Valraria.Data.GlobalAccess ga = new Valraria.Data.GlobalAccess();

			// Check for disabled/offline status (in db configsetting table)
			try
			{ ga.CheckValrariaEnabled(); }
			catch
			{ bEnabled = false; }

			if(!bEnabled)
			{   // Alert the user
				string message = this.m_StrResMgr.GetString(-1, "MSG_PORTAL_UNAVAILABLE");
				throw new System.Exception(message);
            }

             LoadValue("__expirynagdate", ga.GetValrariaExpiryString());
		}

		/// <summary>
		/// Heavy loading
		/// </summary>
		private void LoadPreferences()
		{
			// Relies on abMaster, LoginString and oUser, which LoginPortal and EnvironmentSetup
			// set before this runs.
			try
			{
				Preferences pref = new Preferences(this);
				pref.Load(abMaster, LoginString, oUser, true); 

				// Default records per page for every section with a grid, use 25 as the fallback
				DataTable links = this.GetSections().Tables["shortcuts"];
				foreach (DataRow row in links.Rows)
				{
					// Each section whose has_grid is YES gets a key of the form
					// DefaultRecordsPerPage_ plus its upper-cased id; for example, id ab gives
					// DefaultRecordsPerPage_AB. An existing user setting is never overwritten.
					if ((row["has_grid"] is string) && ((row["has_grid"] as string).ToUpper() == "YES"))
					{
						string recordsPerPageKey = "DefaultRecordsPerPage_" + ((row["id"] as string).ToUpper());
						if(pref.GetSetting( recordsPerPageKey ) == null)
						{ pref.SetSetting(recordsPerPageKey, "25"); }
					}
				}


				if (pref.GetSetting("DisplayBlankUDFs") == null)
					pref.SetSetting("DisplayBlankUDFs", "No");

				if (pref.GetSetting("SearchAllMulti") == null)
					pref.SetSetting("SearchAllMulti", "No");

				// The flag is true only for the exact value Yes, which the default set just above
				// guarantees to exist.
				MaxData.SetShowBlankUdfsFlag(
					this,
					(pref.GetSetting("DisplayBlankUDFs").StringValue.Value == "Yes"
					? true
					: false));


				// Load the user's record count preference, use 500 as the fallback
				int recordCount = 500;
				// A missing setting throws when it is dereferenced and a non-numeric value throws
				// in Parse; both leave the fallback in place.
				try
				{ recordCount = Int32.Parse(pref.GetSetting("MaximumRecordsReturned").StringValue.Value); }
				catch {}
				Session["__currMaxRecords"] = recordCount;
				
				// Save the current preferences back to the database
				pref.Save(abMaster, LoginString);

				// Load the name of My Work Day
				Valraria.Data.ConfigSettingAccess cfgAcc = abMaster.CreateConfigSettingAccess(LoginString);
				// Only a caption that differs from the stock text is stored as an override.
				string myWorkDayCaption = cfgAcc.GetMyWorkDayCaption();
				if(myWorkDayCaption != "My Work Day")
				{ LoadValue("OverwriteMyWorkDayTitle", myWorkDayCaption); }

				// Load the user's grouping settings for user lists
				MultiUserControlPreferences multiUserPrefs = new MultiUserControlPreferences(Session);
				// Reads this user's AMGR rows whose KeyCode starts with DisplayUsersBy, and passes
				// each row to every grouping option's Load before saving all of them once.
				ConfigSettingList groupingSettings = cfgAcc.ReadList(MxSearchString.MakeAND(
					MxSearchString.MakeEQ("ApplicationCode", "AMGR"),
					MxSearchString.MakeEQ("TaskCode", oUser.UserId.ToString()),
					MxSearchString.MakeLIKE("KeyCode", "DisplayUsersBy%")));
				foreach (ConfigSetting groupingSetting in groupingSettings)
				{
					multiUserPrefs.DoGrouping.Load(groupingSetting);
					multiUserPrefs.GroupByAllUsers.Load(groupingSetting);
					multiUserPrefs.GroupByDepartments.Load(groupingSetting);
					multiUserPrefs.GroupByDisabledUsers.Load(groupingSetting);
					multiUserPrefs.GroupByDivisions.Load(groupingSetting);
					multiUserPrefs.GroupBySecurityGroups.Load(groupingSetting);
					multiUserPrefs.GroupByTeams.Load(groupingSetting);
				}
				multiUserPrefs.Save();

                int pagesize = 25;
                // The grid page-size helper is built for this user with a page size of 25 and kept
                // in session.
                Session["__MaxGridSizeHelper"] = new MaxGridPageSizeHelper(abMaster, LoginString, oUser.UserId.Value, pagesize);
			}
			catch (System.Exception ex)
			{ 
				// The exception is logged here, then rethrown so that EnvironmentSetup fails as a
				// whole.
				LogException("LoadPreferences", ex);
				throw ex;
			}
		}

		/// <summary>
		/// Logs the exception and returns false if any step throws. No error label is set, so the
		/// login page simply renders again.
		/// </summary>
		private bool EnvironmentSetup()
		{
			try
			{
				Valraria.Data.UserAccess userAccess = abMaster.CreateUserAccess(LoginString);
				oCfgAcc = abMaster.CreateConfigSettingAccess(LoginString);

				// Load the logged in user into the Session
				oUser = userAccess.ReadLoggedInUser();
				LoadValue("loggedInUser", oUser);
				LoadValue("loggedInUserID", oUser.UserId.Value);

				// Set up time zone handler for the user. This needs to happen
				// AFTER the user is loaded since it uses information from the User object
				Valraria.Portal.Shared.TimeZoneHelper.InitializeTimeZoneHelper(oUser.Key, userAccess, Convert.ToInt32(this.hidBrowserTimezoneOffSet.Value) * -1);

				// Load Preferences (that can be loaded anytime after the address book is set in Session)
				LoadPreferences();	// try-catch included.

				// Write the current User's Key Indicators permission status
				bool containsKeyIndicatorRight = oUser.Rights.DashboardRead.Value;
				// The dashboard read right is stored, and it also decides below whether the Key
				// Indicators URL is loaded.
				LoadValue("userIsInKeyIndicators", containsKeyIndicatorRight);
				ReadOptionListCaching();
				LoadValue("MyWorkDayCaption", oCfgAcc.GetMyWorkDayCaption());
				LoadValue("MWDShowAnnouncements", oCfgAcc.GetMyWorkDayShowAnnouncements(oUser.Key));
				LoadValue("MWDShowTasksAndAppointments", oCfgAcc.GetMyWorkDayShowTasksAndAppointments(oUser.Key));
				LoadValue("MWDShowDashboards", oCfgAcc.GetMyWorkDayShowDashboards(oUser.Key));

				LoadValue("DBDisplayName", abMaster.GetCurrentAddressBookName());
				string SqlDbName = abMaster.GetCurrentSqlDatabaseName();

				GlobalAccess ga = new GlobalAccess();
				// Reporter URL needed in global
				{
					LoadValue("reporterUrl", ga.GetMaConfigString("", SqlDbName, "RPTR_URL"));
				}

				if (containsKeyIndicatorRight)
				{
					// Get the URL for Key Indicators
					string kind_server_asp = ga.GetMaConfigString("", SqlDbName, "KIND_SERVER_ASP");
					// Strip any query string from the returned location
					if (kind_server_asp.IndexOf("?") > -1)
					{
						// Only the part before the first ? is kept; for example,
						// server/page.asp?x=1 becomes server/page.asp.
						kind_server_asp = kind_server_asp.Split('?')[0];
					}

					LoadValue("keyIndicatorsURL", kind_server_asp);

					Session.Add("currentUser", oUser);
					Session.Add("dashboardPageType", 0);
				}

				// encrypt DB password to Session global variable for calendar sharing
				try
				{
					LoadValue("userEncPwd", abMaster.AnalyzeString(LoginString));
				}
				catch (Exception)
				{/* do nothing, in case EMP portal without Diary - Other events*/ }

				// Write out a cookie to determine the date format to use
				string loginCulture = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
				string emppDateFmt = "";
				// The first letter of the short date pattern chooses the cookie value: M/d/yyyy
				// gives mmddyy, dd.MM.yyyy gives ddmmyy, and anything else, such as yyyy-MM-dd,
				// gives yymmdd.
				if (loginCulture.ToLower().StartsWith("m"))
				{
					emppDateFmt = "mmddyy";
				}
				else if (loginCulture.ToLower().StartsWith("d"))
				{
					emppDateFmt = "ddmmyy";
				}
				else
				{
					emppDateFmt = "yymmdd";
				}

				HttpCookie dtCookie = new HttpCookie("emppDateFmt", emppDateFmt);
				Response.Cookies.Add(dtCookie);

				#region AlarmCheckCookie
				string alarmCheckInterval_Seconds = ConfigurationManager.AppSettings["AlarmCheckPeriod_Seconds"];
				HttpCookie alarmCheckIntervalCookie;
				// An unset or empty AlarmCheckPeriod_Seconds sends 60.
				if (!String.IsNullOrEmpty(alarmCheckInterval_Seconds))
				{
					alarmCheckIntervalCookie = new HttpCookie("AlarmPeriod", alarmCheckInterval_Seconds);
				}
				else
				{
					alarmCheckIntervalCookie = new HttpCookie("AlarmPeriod", "60");
				}
				Response.Cookies.Add(alarmCheckIntervalCookie);
				#endregion

				// Save the cookie
				SaveCookie();

				// Clear the MyWorkDay timer cookie.
				ClearTimerCookie();

				// Enter the main portal now.
				EnterThePortal();
			}
			catch (System.Exception ex)
			{
				LogException("EnvironmentSetup", ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Timer cookies sent by the browser are overwritten with an empty value that expires one
		/// day from now.
		/// </summary>
		private void ClearTimerCookie()
		{
			if (Request.Cookies["__PHONETIMERSTATUS"] != null)
			{
				Response.Cookies["__PHONETIMERSTATUS"].Value = "";
				Response.Cookies["__PHONETIMERSTATUS"].Expires = System.DateTime.Now.AddDays(1d);
			}
			if (Request.Cookies["__TIMERSTATUS"] != null)
			{
				Response.Cookies["__TIMERSTATUS"].Value = "";
				Response.Cookies["__TIMERSTATUS"].Expires = System.DateTime.Now.AddDays(1d);
			}
		}

		/// <summary>
		/// Decides where the Portal goes, based on login parameters and settings
		/// ONLY decision, almost no processing
		/// </summary>
		private void EnterThePortal()
		{
			// Chooses the start module stored in Session["CurrentModule"]. When
			// GetMyWorkDayForceStartup returns 0 the user chooses: the go-to list wins, then the
			// lastVisitedPageId_ cookie for this user id, then MainPageID. Any other value uses
			// MainPageID, and 2 forces das.
			string redirectURL = "AmMyWorkDay.aspx";
			string moduleId = "mwd";
			string lastVisitedPageIdKey = "lastVisitedPageId_" + oUser.UserId.Value;
			if (0 == oCfgAcc.GetMyWorkDayForceStartup(oUser.Key))
			{
				if (GoToPage.SelectedIndex == 0)
				{
					try
					{
						// A missing cookie throws NullReferenceException, which moves the choice
						// to the configured page.
						moduleId = Request.Cookies[lastVisitedPageIdKey].Value;
					}
					catch
					{
						// Figure out home page from the WebConfig
						try
						{
							// MainPageURL without MainPageID throws, and the empty catch then
							// keeps the default module mwd; a missing MainPageID also keeps mwd.
							if ((ConfigurationManager.AppSettings["MainPageURL"] != null) && (ConfigurationManager.AppSettings["MainPageID"] == null))
							{
								throw new System.Exception("WebConfig's MainPageURL application key is obsolete. Use MainPageID instead.");
							}

							moduleId = ConfigurationManager.AppSettings["MainPageID"].ToString();
						}
						catch {}
					}
				}
				else
				{
					redirectURL = Request.ApplicationPath + GoToPage.SelectedValue;
					moduleId = GoToPage.SelectedValue;	// this makes sure the direct link specified will not be overwritten in subsequent loading process
				}
			}
			else
			{
				// Figure out home page from the WebConfig
				try
				{
					if ((ConfigurationManager.AppSettings["MainPageURL"] != null) && (ConfigurationManager.AppSettings["MainPageID"] == null))
					{
						throw new System.Exception("WebConfig's MainPageURL application key is obsolete. Use MainPageID instead.");
					}

					moduleId = ConfigurationManager.AppSettings["MainPageID"].ToString();
				}
				catch {}

				if (2 == oCfgAcc.GetMyWorkDayForceStartup(oUser.Key))
				{
					moduleId = "das";	// hardcoded to Key Indicators module.
				}
			}

			// Check to see if we came in with an address book search string
			if (Session["_ab_searchstring"] != null)
			{
				// An address book search string overrides every choice above and starts in the ab
				// module.
				redirectURL = "Content/AddressBook.aspx";
				moduleId = "ab";
			}

			Session["CurrentModule"] = moduleId;

            // The stored target is always the content page; the chosen module reaches it only
            // through Session["CurrentModule"].
            redirectURL = "Content/ContentPage.aspx";

            RedirectToUrl = redirectURL;
		}

		#region Web Form Designer generated code

		/// <summary>
		/// Session["StringResourceManager"] must already be set when this page starts, because
		/// SetInterfaceStrings reads it before the controls are initialised; a null manager makes
		/// that call throw.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			SetInterfaceStrings();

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
		}
		#endregion

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}

		/// <summary>
		/// Only a found file is cached in application state, so while the file is absent every
		/// request checks the disk again.
		/// </summary>
		private string GetLogoImage()
		{
			bool imageCached = false;
			try
			{
				imageCached = (bool)Application["customImageLoginLogo"];
			}
			catch (System.Exception)
			{}
			if(!imageCached)
			{
				if(File.Exists(Request.PhysicalApplicationPath + @"CustomGraphics\LoginCorporate.gif"))
				{
					imageCached = true;
					Application["customImageLoginLogo"] = imageCached;
				}
			}

			if(imageCached)
			{ return @"CustomGraphics/LoginCorporate.gif"; }
			return "";
		}

		/// <summary>
		/// Caching stays on unless the setting parses to false; a missing or unparsable value keeps
		/// it on.
		/// </summary>
		private void ReadOptionListCaching()
		{
			// Extensible way of disabling option list caching
			object bCache = ConfigurationManager.AppSettings["EnableOptionListCaching"];
			bool bEnableCaching = true; // true = yes, false = no.
			try
			{
				if(null != bCache)
				{ bEnableCaching = Convert.ToBoolean( bCache ); }
			}
			catch { /* ignore */ }
			LoadValue("EnableOptionListCaching", bEnableCaching);
		}

		/// <summary>
		/// The token decrypts to a timestamp that is compared with UtcNow. It is valid only when
		/// its age is strictly between zero and 15 seconds: 10 seconds old passes, while 20 seconds
		/// old or a future time fails. A token that does not decrypt or parse throws, and both
		/// callers catch that.
		/// </summary>
		private bool IsTokenValid(string token)
		{
			string val = Encryptor.Decrypt(token);
			DateTime tokenCreatedDate = DateTime.Parse(val);
			DateTime utcNow = DateTime.UtcNow;
			TimeSpan tsToken = utcNow.Subtract(tokenCreatedDate);
			TimeSpan tsPassThreshold = new TimeSpan(0,0,15);
			TimeSpan tsError = new TimeSpan(0,0,0);

			return (tsToken.CompareTo(tsError) > 0 && tsToken.CompareTo(tsPassThreshold) < 0);
		}

		/// <summary>
		/// Non-empty parts separated by | are taken in order as book, timestamp token, login id and
		/// password, so empty parts are skipped. "ab|T|bob|pw" gives book AB, token T, login BOB
		/// and password pw, with the book and login upper-cased. Any part after the fourth replaces
		/// the password, so the last one wins.
		/// </summary>
		private void GetAuthenticationComponents(string s, ref string abName, ref string token, ref string loginId, ref string password)
		{
			string[] tokens = s.Split("|".ToCharArray());
			
			string strAb = "";
			string strTimestamp = "";
			string strLoginid = "";
			string strPassword = "";
			foreach(string components in tokens)
			{
				if(0 < components.Length)
				{
					if( 0 < strAb.Length && 0 < strLoginid.Length && 0 < strTimestamp.Length)
					{
						strPassword = components;
					}
					else if(0 < strAb.Length && 0 < strTimestamp.Length)
					{
						strLoginid = components.ToUpper();
					}
					else if(0 < strAb.Length)
					{
						strTimestamp = components;
					}
					else
					{
						strAb = components.ToUpper();
					}
				}
			}

			loginId = strLoginid;
			password = strPassword;
			token = strTimestamp;
			abName = strAb;
		}
		#region HIDDEN FORM STATES FOR JAVASCRIPT
		/// <summary>
		/// These fields are filled by SetInterfaceStrings before its DataBind call.
		/// </summary>
		protected string interfaceStringTitle = "";
		protected string interfaceStringLogging = "";
		protected string interfaceStringLogIn = "";
		protected string interfaceStringUserID = "";
		protected string interfaceStringPswd = "";
		protected string interfaceStringPswdExpired = "";
		protected string interfaceStringCreateNewPswd = "";
		protected string interfaceStringNewPswd = "";
		protected string interfaceStringConfirmPswd = "";
		protected string interfaceStringRememberMe = "";

		/// <summary>
		/// Runs from OnInit, so the labels and button texts are set before the page's own events
		/// run.
		/// </summary>
		private void SetInterfaceStrings()
		{
			this.interfaceStringTitle = Resources.Internal.GEN_PORTAL_TITLE;
			this.interfaceStringLogging = this.m_StrResMgr.GetString(-1, "GEN_PORTAL_LOGGING_IN");
			this.interfaceStringLogIn = this.m_StrResMgr.GetString(-1, "FLD_PORTAL_LOG_IN_TO");
			this.interfaceStringUserID = this.m_StrResMgr.GetString(-1, "FLD_PORTAL_USER_ID");
			this.interfaceStringPswd = this.m_StrResMgr.GetString(-1, "FLD_PORTAL_PSWD");
			this.interfaceStringPswdExpired = this.m_StrResMgr.GetString(-1, "MSG_PSWD_EXPIRED");
			this.interfaceStringCreateNewPswd = this.m_StrResMgr.GetString(-1, "MSG_CREATE_NEW_PSWD");
			this.interfaceStringNewPswd = this.m_StrResMgr.GetString(-1, "FLD_NEW_PSWD");
			this.interfaceStringConfirmPswd = this.m_StrResMgr.GetString(-1, "FLD_CONFIRM_PSWD");
			this.interfaceStringRememberMe = this.m_StrResMgr.GetString(-1, "GEN_REMEMBER_ME");
			
			// Finish up the main JS string builder
			string[,] strPairList = new string[3,2];
			// Each row pairs a client-side name with the resource key of its text, and the builder
			// emits all of them as one registered script block.
			strPairList[ 0, 0 ]= "JSS_BrowserNotSupport"; strPairList[ 0, 1 ]= "GEN_BROWSER_NOT_SUPPORTED";
			strPairList[ 1, 0 ]= "JSS_MsgBrowserRequirement"; strPairList[ 1, 1 ]= "GEN_BROWSER_REQUIREMENT";
			strPairList[ 2, 0 ]= "JSS_MsgCookieSupportRequirement"; strPairList[ 2, 1 ]= "GEN_COOKIESUPPORT_REQUIREMENT";
			global::JSStringBuilder builder = new global::JSStringBuilder(strPairList);
			this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__"
				, builder.GetGeneratedString(this.m_StrResMgr, true, true));

			this.ImageButton1.Text = this.m_StrResMgr.GetString(-1, "GEN_LOGIN_BUTTON");
			this.btnChangePW.Text = this.m_StrResMgr.GetString(-1, "GEN_LOGIN_BUTTON");
			this.btnCancel.Text = this.m_StrResMgr.GetString(-1, "GEN_LOGIN_CANCEL_BUTTON");
			this.BtnLoginNt.Text = this.m_StrResMgr.GetString(-1, "GEN_LOGIN_BUTTON");
			this.btnCancelNt.Text = this.m_StrResMgr.GetString(-1, "GEN_LOGIN_CANCEL_BUTTON");

			// Always call DataBind after the above has been set
			this.DataBind();
		}
		#endregion
	}
}
