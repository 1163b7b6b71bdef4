/*
 * Runs the wireless portal's mobile login page. On a first GET it checks trial status, clears the
 * session and records device-browser flags. It then fills the address-book picker. On postback it
 * either logs the user in through AddressBookMaster or completes a forced password change.
 * Requests share state through Session: "_presetAb" holds the resolved address-book key, a
 * non-empty "pwt" token switches the page to the password panel, and "RRRLIN" carries the user ID
 * from the login request to the password-change request. Every step that can fail sets
 * ErrorMessage before throwing, so Page_Load's outer catch can show a message that matches the
 * failing step in resultForm.
 */
using System;
using System.IO;
using System.Security;
using System.Text;
using System.Configuration;
using System.Web;
using System.Web.Mobile;
using System.Web.UI;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.License;
using Valraria.Portal.Shared;
using Valraria.Administrator;

namespace Valraria.Wireless
{
	/// <summary>
	/// Implements IRequiresSessionState so the handler gets read-write session state, which every
	/// request path below reads and writes.
	/// </summary>
	public class Default : MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel Panel1;
		protected System.Web.UI.MobileControls.Form Form1;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific4;
		protected System.Web.UI.MobileControls.DeviceSpecific Devicespecific3;
		protected System.Web.UI.MobileControls.Panel PanelPWChange;
		protected System.Web.UI.MobileControls.DeviceSpecific Devicespecific2;
		protected System.Web.UI.MobileControls.Panel Panel2;
		protected System.Web.UI.MobileControls.Form resultForm;
		protected System.Web.UI.MobileControls.Command btnPWChange;

		/// <summary>
		/// Filled by Login on this request only. A later request reads the value stored under
		/// "__ls" in Session instead.
		/// </summary>
		private string LoginString;
		/// <summary>
		/// Set before each step that may throw, so the outer catch in Page_Load shows the message
		/// for the step that failed. It defaults to MSG_LOGIN_SUCCESS just before Login runs.
		/// </summary>
		private string ErrorMessage;
        private StrResourceMgr m_StrMgr;
		/// <summary>
		/// The interface strings start empty and are filled from the Wireless resources by
		/// SetInterfaceStrings for the current UI culture.
		/// </summary>
		protected string interfaceStringPageCaption = "";
		protected string interfaceStringLoginTo = "";
		protected string interfaceStringUserID = "";
		protected string interfaceStringPswd = "";
		protected string interfaceStringEnter = "";

		protected string interfaceStringPswdResetRequired = "";
		protected string interfaceStringResetPswd = "";
		protected string interfaceStringNewPswd = "";
		protected string interfaceStringNewPswdConfirm = "";
		protected string interfaceStringPswdSave = "";
		protected string interfaceStringPswdCancel = "";
		protected string interfaceStringSiteNotEnabled = "";
		protected string interfaceStringBlackberryBrowser = "";
		protected string interfaceStringHowTo = "";
		/// <summary>
		/// A copy of Session["pwt"]. A non-empty value means a forced password change is pending.
		/// </summary>
		private string sForcedPWChangeToken;
		
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; } 
		}
		protected ASP.global_asax ApplicationInstance 
		{ 
			get { return (ASP.global_asax)Context.ApplicationInstance; } 
		} 


		/// <summary>
		/// Copies the culture-specific resource strings into the protected fields and then
		/// data-binds the page. Page_Load calls it first and ignores any exception it raises.
		/// </summary>
		private void SetInterfaceStrings()
		{
			interfaceStringPageCaption = Resources.Wireless.GEN_LOGIN_PAGE_CAPTION;
			interfaceStringLoginTo = Resources.Wireless.GEN_LOGIN_TO;
			interfaceStringUserID = Resources.Wireless.GEN_LOGIN_USER_ID;
			interfaceStringPswd = Resources.Wireless.GEN_LOGIN_PSWD;
			interfaceStringEnter = Resources.Wireless.GEN_LOGIN_ENTER;
			interfaceStringPswdResetRequired = Resources.Wireless.MSG_LOGIN_RESET_PSWD;
			interfaceStringResetPswd = Resources.Wireless.MSG_LOGIN_RESET_PSWD;
			interfaceStringNewPswd = Resources.Wireless.GEN_LOGIN_NEW_PSWD;
			interfaceStringNewPswdConfirm = Resources.Wireless.GEN_LOGIN_NEW_PSWD_CONFIRM;
			interfaceStringPswdSave = Resources.Wireless.GEN_LOGIN_NEW_PSWD_SAVE;
			interfaceStringPswdCancel = Resources.Wireless.GEN_LOGIN_NEW_PSWD_CANCEL;
			interfaceStringSiteNotEnabled = Resources.Wireless.MSG_SITE_NOT_ENABLED;

			// DataBind runs only after every field is assigned. Binding earlier would pick up the
			// empty defaults.
			this.DataBind();
		}

		private bool IsMainPanelVisible()
		{
			return Panel1.Visible;
		}

		/// <summary>
		/// Selects the login panel. ActiveForm follows Panel1's visibility, so this always
		/// activates Form1.
		/// </summary>
		private void ChangeModeMain()
		{
			Panel1.Visible = true;
			PanelPWChange.Visible = false;

			ActiveForm = (Panel1.Visible)?Form1:resultForm;
		}

		/// <summary>
		/// Selects the password-change panel. Because Panel1 is hidden here, ActiveForm becomes
		/// resultForm.
		/// </summary>
		private void ChangeModePWChange()
		{
			Panel1.Visible = false;
			PanelPWChange.Visible = true;

			ActiveForm = (Panel1.Visible)?Form1:resultForm;
		}

		/// <summary>
		/// Points the password panel's logo image at the same logo as the main panel. FindControl
		/// returns null when the template has no such image, hence the check.
		/// </summary>
		private void LoadPWChangeContent()
		{
			Image imgPWChange = (Image)PanelPWChange.Content.FindControl("imgPWChange");

			if (imgPWChange != null)
			{
				imgPWChange.ImageUrl = this.GetLogoImage();
				imgPWChange.AlternateText = Resources.Wireless.FLD_LOGIN_PSWD_CHANGE_ALTERNATE_TEXT;
				imgPWChange.Alignment = Alignment.Left;
			}
		}

		/// <summary>
		/// Picks one of three paths from IsPostBack and the visible panel. A first load or a Cancel
		/// rebuilds the address-book picker, a postback from the login panel signs in, and any
		/// other postback handles the new-password form.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				SetInterfaceStrings(); // To load those strings with culture info loaded from browser.
			}
			catch(Exception) // There is unknown issue of the "UICulture" not set at this moment
			{
			}

			Label label1 = (Label)Panel1.Content.FindControl("Label1");
			Label resultLabel = (Label)Panel2.Content.FindControl("resultLabel");

			if (!IsPostBack) // Trial Link
			{
				TrialFullControl trialcontrol = new TrialFullControl(ProductType.WIRELESS);
				if (trialcontrol.IsTrialVersion())
				{
					// if days passed is bigger then trial limit then goto trial link at ones, or first load
					if (trialcontrol.GetTrialDays() < trialcontrol.GetDaysPassed() || Session["__IsPassedTrialStatusPage__"] == null)
					{
						RedirectToMobilePage("TrialStatus.aspx");
					}	
				}
			}

			if (!IsPostBack) // detecting the device browser
			{
				// Clears everything on each fresh GET, including any earlier login, preset key and
				// password token, so a new visit starts logged out.
				Session.RemoveAll();

				try 
				{
					bool showSafariAlert = Boolean.Parse(ConfigurationSettings.AppSettings["CheckWebBrowser"]);
				}
				catch (Exception)
				{
				}

				bool thisIsSafari = false;
				bool thisIsOpera = false;
				bool thisIsPPCIE = false;
				bool thisIsBB = false;
				bool thisIsWinCEIE = false;
				bool thisIsBB9530 = false;
				bool thisIsAndroid = false;
			    bool thisIsSymbian = false;

				// The user agent is upper-cased once, so every Contains test below is effectively
				// case-insensitive.
				string thisUA = HttpContext.Current.Request.UserAgent.ToUpper();
				MobileCapabilities browser = (MobileCapabilities)Request.Browser;

				// Chrome and Android user agents also contain "SAFARI", so they are excluded. An
				// Android agent with "SAFARI" in it still yields false.
				thisIsSafari = (thisUA.Contains("SAFARI") && !thisUA.Contains("CHROME") && !thisUA.Contains("ANDROID"));
				thisIsOpera = (browser.Browser.ToUpper().IndexOf("OPERA") >= 0);
				thisIsPPCIE = (browser.Id.ToUpper().IndexOf("PPC") >= 0 &&  browser.Browser.ToUpper().IndexOf("MSIE") >= 0);
				thisIsWinCEIE = (browser.Platform.ToUpper().IndexOf("WINCE") >= 0);
				// Treats an unrecognised browser ("UNKNOWN") the same as a BlackBerry.
				thisIsBB = (browser.Browser.ToUpper().Contains("UNKNOWN") || browser.Browser.ToUpper().Contains("BLACKBERRY"));
				thisIsBB9530 = (thisUA.ToUpper().Contains("BLACKBERRY9530"));
				thisIsAndroid = thisUA.Contains("ANDROID");
			    thisIsSymbian = thisUA.Contains("SYMBIANOS");			

				// The flags are stored as the strings "True" or "False" from bool.ToString, not as
				// bool values.
				Session["__IsSafari__"] = thisIsSafari.ToString();
				Session["__IsOpera__"] = thisIsOpera.ToString();
				Session["__IsPPCIE__"] = thisIsPPCIE.ToString();
				Session["__IsBB__"] = thisIsBB.ToString();
				Session["__IsBB9530__"] = thisIsBB9530.ToString();
				Session["__IsWinCEIE__"] = thisIsWinCEIE.ToString();
				Session["__IsAndroid__"] = thisIsAndroid.ToString();
			    Session["__IsSymbian__"] = thisIsSymbian.ToString();
				if(thisIsSymbian)
				{
                    MobileControl thisLogin = (Command) Panel1.Content.FindControl("enterLink");
                    thisLogin.Alignment = Alignment.Left;
				}
			}

			bool isFromCancel = false;

			// Detects the Cancel button of the password panel. The posted field name uses ':'
			// where ClientID uses '_', so a ClientID of "X_btnPWChangeCancel" is looked up as
			// "X:btnPWChangeCancel". A cancel clears the token and is then handled like a first
			// load.
			if (Request.Form[((System.Web.UI.MobileControls.Command)PanelPWChange.Content.FindControl("btnPWChangeCancel")).ClientID.Replace("_btnPWChangeCancel", ":btnPWChangeCancel")] != null)
			{
				Session["pwt"] = "";
				isFromCancel = true;
			}

			try
			{
				// Session["pwt"] is null when absent, so ToString throws and the catch falls back
				// to an empty token.
				sForcedPWChangeToken = Session["pwt"].ToString();
			}
			catch (Exception) 
			{
				sForcedPWChangeToken = "";
			}

			// The token alone decides which panel is shown before any postback handling.
			if (sForcedPWChangeToken.Length > 0)
			{
				ChangeModePWChange();
			}
			else
			{
				ChangeModeMain();
			}

			Image imgMain = (Image)Panel1.Content.FindControl("imgMain");

			if (imgMain != null)
			{
				imgMain.ImageUrl = this.GetLogoImage();
				imgMain.AlternateText = Resources.Wireless.FLD_LOGIN_MAIN_ALTERNATE_TEXT;
				imgMain.Alignment = Alignment.Left;
			}

			LoadPWChangeContent();
			
			try 
			{
				// From here on, any exception lands in the outer catch at the end of Page_Load.
				SessionManagement.CheckEnabled();

				if (!IsPostBack || isFromCancel)
				{
					GlobalAccess thisGA = new GlobalAccess();
					AddressBookList thisABL = thisGA.ReadAddressBookList();
					ProcessAddressBookSelection(ref thisABL);
				}
				else if (IsMainPanelVisible())
				{
				    // Saved upper-cased so the password-change postback can sign in again with the
				    // same user ID.
				    Session["RRRLIN"] = ((TextBox)Panel1.Content.FindControl("userID")).Text.ToUpper(); // Save for Forced Password Change Submit

					ActiveForm = resultForm;
					// Default message. Login's catch blocks overwrite it before rethrowing.
					ErrorMessage = Resources.Wireless.MSG_LOGIN_SUCCESS;

					this.Login();

					bool isForcedPWChange = false;

					try
					{
						// Login does not rethrow the password-policy exception; it only stores
						// "pwt". The token is therefore read again here to learn whether the login
						// ended in a forced change.
						sForcedPWChangeToken = Session["pwt"].ToString();
					}
					catch (Exception) 
					{
						sForcedPWChangeToken = "";
					}

					if (sForcedPWChangeToken.Length > 0)
					{
						isForcedPWChange = true; // Force-Password-Change required						
					}

					if (!isForcedPWChange)
					{
						RedirectToMobilePage(Request.ApplicationPath+@"/PortalNav.aspx");
					}
					else
					{
						ChangeModePWChange();
						LoadPWChangeContent();
					}
				}
				else
				{
					// Both entries are upper-cased before comparing, so the match ignores case and
					// the new password is saved in upper case.
					string pw1 = ((TextBox)PanelPWChange.Content.FindControl("txtNewPassword1")).Text.ToUpper();
					string pw2 = ((TextBox)PanelPWChange.Content.FindControl("txtNewPassword2")).Text.ToUpper();

					// The checks run in order: the two entries must match, no listed punctuation
					// or tab may appear, and the first character must be a letter.
					if (pw1.CompareTo(pw2.ToUpper()) != 0)
					{
						ActiveForm = resultForm;
						resultLabel.Text = Resources.Wireless.MSG_LOGIN_PSWD_UNMATCHED;
					}
					else if (pw1.IndexOfAny("~`!@%^&*()-+={}[]|\\:;\"'?/<>,.\t".ToCharArray()) > -1)
					{
						ActiveForm = resultForm;
						resultLabel.Text = Resources.Wireless.MSG_LOGIN_PSWD_RESTRICTION;
					}
					else if (pw1.IndexOfAny("ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray()) != 0)
					{
						ActiveForm = resultForm;
						resultLabel.Text = Resources.Wireless.MSG_LOGIN_PSWD_FIRST_CHAR;
					}
					else
					{
						// All checked out, change to new password
						try
						{
							AddressBookMaster abm = new AddressBookMaster();
							// Completes the change using the token saved when the password-policy
							// exception was caught in Login.
							abm.CompleteForcedPasswordChange(sForcedPWChangeToken, pw1);
						}
						catch(MxValidPasswordPolicyTokenException validpwtex)
						{
							ActiveForm = resultForm;
							resultLabel.Text = validpwtex.ErrorMessage;
							Session.Remove("pwt");
							Session.Remove("RRRLIN");
							ChangeModeMain();
						    return;
						}
						catch(MxException mxex)
						{
							ActiveForm = resultForm;
							resultLabel.Text = mxex.ToString();
						    return;
						}

						try
						{
							// The token is single-use, so it is removed once the change succeeds.
							Session.Remove("pwt"); // Delete used token
						}
						catch (Exception)
						{
						}

						// Get a new LoginString for the new password
						string thisUserID = "";

						try
						{
							thisUserID = Session["RRRLIN"].ToString();
						}
						catch (Exception)
						{
							thisUserID = "";
						}

						((TextBox)Panel1.Content.FindControl("userID")).Text = thisUserID;
						((TextBox)Panel1.Content.FindControl("passwordID")).Text = pw1;

						ActiveForm = resultForm;
						ErrorMessage = Resources.Wireless.MSG_LOGIN_SUCCESS;

						// Signs in again to obtain a login string for the new password before
						// redirecting.
						Login();

						RedirectToMobilePage(Request.ApplicationPath+@"/PortalNav.aspx");
					}
				}
			}
			catch (Exception ex)
			{
				// Matches on the message text. ProcessAddressBookSelection throws with this exact
				// text when a preset address-book name has no match.
				if (ex.Message == Resources.Wireless.MSG_LOGIN_PORTAL_NOT_ENABLED)
				{
					((Label)Panel1.Content.FindControl("lblSiteNotEnabled")).Visible = true;
				}
				else
				{
					// Every other failure shows the ErrorMessage set by the step that threw.
					ex.ToString();
					ActiveForm = resultForm;
					resultLabel.Text = ErrorMessage;
				}
			}
		}

		/// <summary>
		/// Returns a relative URL for the login logo. A found custom logo is cached as true in
		/// Application state. A missing file is not cached, so File.Exists runs on each call until
		/// the file appears.
		/// </summary>
		private string GetLogoImage()
		{
			string logoImage = "";

			bool checkFile=false;

			try
			{
				checkFile = (bool)Application["customImageLoginLogo"];
			}
			catch (Exception)
			{
			}

			if (!checkFile && File.Exists(Request.PhysicalApplicationPath+@"CustomGraphics\LoginCorporate.gif"))
			{
				checkFile = true;
				Application["customImageLoginLogo"] = checkFile;
			}

			if (checkFile)
			{
				logoImage = "CustomGraphics/LoginCorporate.gif";
			}
			else
			{
				logoImage = "Content/ABook/Images/login_logodefault.gif";
			}

			return logoImage;
		}

		/// <summary>
		/// The Session preset wins over the dropdown. The dropdown is read only when no preset key
		/// exists.
		/// </summary>
		private string GetSelectedAbKey()
		{
			string thisKey = "";

			try
			{				
				// The Session preset key overrides whatever the user picked in the dropdown.
				thisKey = Session["_presetAb"].ToString();
			}
			catch (Exception)
			{
			}

			if (thisKey.Length == 0)
			{
				SelectionList dbList = (SelectionList)Panel1.Content.FindControl("dbList");
				thisKey = dbList.Selection.Value;
			}

			return thisKey; // If thisKey is null string the login process will attempt to use the first key for the address book
		}

		/// <summary>
		/// Resolves which address book to preselect, from the Session key, then the AddressBook
		/// setting, then the "ab" query string. It then decides whether the credential boxes are
		/// shown, binds the picker and stores the resolved key in "_presetAb".
		/// </summary>
		private void ProcessAddressBookSelection(ref AddressBookList abList)
		{
			string ABmatchName = "";
			string ABmatchKey = "";

			string ThisDisplayName = "";

			SelectionList dbList = (SelectionList)Panel1.Content.FindControl("dbList");
			System.Web.UI.MobileControls.Label lbStatic = (System.Web.UI.MobileControls.Label)Panel1.Content.FindControl("lbStatic");

			// Get Key from default Session variable if not the first load, can't try this when the key is empty (first load)
			try 
			{	
				// Lookup order: the key from Session state, then the AddressBook app setting,
				// then the "ab" query string. A missing value throws on ToString and is skipped by
				// the empty catch.
				ABmatchKey = Session["_presetAb"].ToString();
			}
			catch (Exception)
			{
			}

			// Get Name from System.Configuration.ConfigurationSettings.AppSettings["AddressBook"] default on first load only
			if (ABmatchKey.Length == 0)
			{
				try 
				{
					ABmatchName = System.Configuration.ConfigurationSettings.AppSettings["AddressBook"].ToUpper();
				}
				catch (Exception)
				{
				}

				// Get Name from from querystring [ABmatch] on first load only
				if (ABmatchName.Length == 0)
				{
					try 
					{
						ABmatchName = Request.QueryString["ab"].ToString().ToUpper();
					}
					catch (Exception)
					{
					}
				}
			}

			// Get the matching Key and Display Name, Requires Windows Authentication Setting too if a preset name was used.
			bool setRequiresWindowsAuthentication = true; // Never show the username & password boxes for the address books in the abList to be displayed (Requires Windows Authentication == false)
			// Starts with credentials hidden and shows them if any book does not need Windows
			// authentication. For example, with the list [A(win), B(non-win)] and preset key A,
			// the key match on A breaks the loop early, so the boxes stay hidden. With no preset,
			// B turns them on.
			foreach (AddressBook ab in abList)
			{
				if (ABmatchName.Length > 0 || ABmatchKey.Length > 0)
				{
					// Key matches are tested before name matches. A name match does not stop the
					// loop, so when several books share a name, the last one wins.
					if (ab.Key.CompareTo(ABmatchKey) == 0)
					{
						ThisDisplayName = ab.DisplayName;
						setRequiresWindowsAuthentication = ab.RequiresWindowsAuthentication;
						break;
					}
					else if (ab.Name.Value.ToUpper().CompareTo(ABmatchName) == 0)
					{
						ABmatchKey = ab.Key;
						ThisDisplayName = ab.DisplayName;
						setRequiresWindowsAuthentication = ab.RequiresWindowsAuthentication;
						// Do not break out the loop, check for a match on the key first, otherwise might break with the last known name
					}
				}

				if (!ab.RequiresWindowsAuthentication)
				{
					setRequiresWindowsAuthentication = false;
				}
			}

            if (setRequiresWindowsAuthentication)
            {
                TextBox thisName = (TextBox) Panel1.Content.FindControl("userID");
                TextBox thisPW = (TextBox) Panel1.Content.FindControl("passwordID");

                System.Web.UI.MobileControls.Label lbName = (System.Web.UI.MobileControls.Label) Panel1.Content.FindControl("lbUser");
                System.Web.UI.MobileControls.Label lbPW = (System.Web.UI.MobileControls.Label) Panel1.Content.FindControl("lbPassword");

                thisName.Visible = false;
                thisPW.Visible = false;
                lbName.Visible = false;
                lbPW.Visible = false;
            }

			// A preset name was given but matched no book. The page then shows the not-enabled
			// label instead of the picker.
			if (ABmatchName.Length > 0 && ABmatchKey.Length == 0)
			{
				// ab preset name not matched, redirect whole page
				ErrorMessage = Resources.Wireless.MSG_LOGIN_PORTAL_UNAVAILABLE;
				throw new System.Exception(Resources.Wireless.MSG_LOGIN_PORTAL_NOT_ENABLED);
			}

			dbList.DataSource = abList;
			dbList.DataTextField = "DisplayName";
			dbList.DataValueField = "Key";

			// inject preset key selection
			if (ABmatchKey.Length > 0)
			{
				foreach (System.Web.UI.MobileControls.MobileListItem mItem in dbList.Items)
				{
					mItem.Selected = false;

					if (mItem.Value.CompareTo(ABmatchKey) == 0)
					{
						mItem.Selected = true;
					}
				}

				lbStatic.Text = ThisDisplayName;
				lbStatic.Visible = true;
				dbList.Visible = false;

			}
			else
			{
				lbStatic.Visible = false;
				dbList.Visible = true;
			}

			// Stored in Session state, so the chosen key applies to later requests of this
			// session only. GetSelectedAbKey prefers it over the dropdown. An empty key clears the
			// preset.
			Session["_presetAb"] = ABmatchKey;
			dbList.DataBind();
		}

		/// <summary>
		/// Signs in against the selected address book, using Windows authentication or the typed
		/// credentials as the book requires. On success it stores the master, key, login string,
		/// user, string manager and custom alt texts in Session.
		/// </summary>
		private void Login()
		{
			MobileControl thisPanel = Panel1.Content;
			AddressBookMaster abm;

			string thisKey = GetSelectedAbKey();

			try
			{
				abm = new AddressBookMaster(thisKey);
				LoginString = "";
				// Stored before authentication, so "__abm" is present in Session even when the
				// login below fails.
				Session.Add("__abm",abm);
			}
			catch (Exception ex)
			{
				ErrorMessage = Resources.Wireless.MSG_LOGIN_CANT_GET_AB_MASTER;
				throw ex;
			}

            try
            {				
            	// Each catch sets ErrorMessage and rethrows, except the password-policy case. That
            	// case stores the token and switches panels, then execution continues to the
            	// threshold setting.
            	if (abm.GetCurrentRequiresAuthentication())
				{
					// Windows Authentication (New Password Change function will disabled)
                    LoginString = abm.LoginAuth();
				}
				else
				{
					// Not Windows Authentication
					string thisUsername = ((TextBox)thisPanel.FindControl("userID")).Text;
					string thisPassword = ((TextBox)thisPanel.FindControl("passwordID")).Text;

					LoginString = abm.LoginWireless(thisUsername, thisPassword);				
				}

				UserAccess ua = abm.CreateUserAccess(LoginString);
				User User = ua.ReadLoggedInUser();			

				Session.Add("__CurrentAddrBookKey__", thisKey);
				Session.Add("__ls", LoginString);
				Session.Add("__cu", User);

                // user time zone
                Valraria.Portal.Shared.TimeZoneHelper.InitializeTimeZoneHelper(User.Key, ua, 0);

                //begin: custom resource management
                m_StrMgr = new StrResourceMgr(CustomizationModuleType.MX3SMARTPHONE, Resources.PortalShared.ResourceManager, Resources.Wireless.ResourceManager, Context);
                m_StrMgr.InitAddressBookCustomizedStrings(abm, LoginString);
                Session.Add("StringResourceManager", m_StrMgr);

                Session.Add("__customStringBackAltText", m_StrMgr.GetString(-1, "GEN_TXT_BACK"));
                Session.Add("__customStringPortalHomeAltText", m_StrMgr.GetString(-1, "GEN_TXT_PORTAL_HOME"));
                Session.Add("__customStringABookAltText", m_StrMgr.GetString(-1, "GEN_TXT_ADDR_BOOK"));
                Session.Add("__customOppAltText", m_StrMgr.GetString(-1, "GEN_TXT_OPPS"));
                Session.Add("__customCSCasesAltText", m_StrMgr.GetString(-1, "GEN_TXT_CSCASES"));
                Session.Add("__customStringCalAltText", m_StrMgr.GetString(-1, "GEN_TXT_CALENDAR"));
                Session.Add("__customCLibraryAltText", m_StrMgr.GetString(-1, "GEN_TXT_CLIBRARY"));
                Session.Add("__customDashboardsAltText", m_StrMgr.GetString(-1, "GEN_TXT_DASHBOARDS"));

            }
            catch (MxDbServerRunningException ex)
            {
                ErrorMessage = Resources.Wireless.MSG_LOGIN_DB_UNAVAILABLE;
                throw ex;
            }
			catch(MxDbPasswordPolicyException dbPPwex) // Process Forced Password Change Here
			{
				// ErrorDetail carries the forced-change token. Page_Load reads it back from "pwt"
				// after Login returns.
				Session["pwt"] = dbPPwex.ErrorDetail.ToString(); // Save fpwt for later
				ChangeModePWChange();
			}
			catch(MxCompatibleDbVersionException dbCDEx)
			{
				// Maps the version code in ErrorDetail to a message. "NEW", "OLD" and "SQLONLY"
				// each have their own text, and any other code gets the generic incompatibility
				// message.
				if (dbCDEx.ErrorDetail.CompareTo("NEW")==0)
				{
					ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_UPGRADED;
				}
				else if (dbCDEx.ErrorDetail.CompareTo("OLD")==0)
				{
					ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_OLD;
				}
				else if (dbCDEx.ErrorDetail.CompareTo("SQLONLY") == 0)
				{
					ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_MISSING;
				}
				else
				{
					ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_INCOMPATIBLE;
				}
				throw dbCDEx;
			}
			catch(MxSecurityEnabledException dbSecurityEnableEx)
			{
				ErrorMessage = Resources.Wireless.MSG_DB_SECURITY_DISABLED;
				throw dbSecurityEnableEx;
			}
			catch (MxException ex)
			{
				// Others exceptions
				ErrorMessage = ex.ErrorMessage;
				throw ex;
			}
			catch (Exception ex)
			{
				ErrorMessage = ex.Message;
				throw ex;
			}

			int thresholdForFilter = 0;

			try
			{
				// A missing or non-numeric ThresholdRecordsForFilter setting throws in Int32.Parse
				// and falls back to 5.
				thresholdForFilter = Int32.Parse(ConfigurationSettings.AppSettings["ThresholdRecordsForFilter"]);
			}
			catch (Exception)
			{
				thresholdForFilter = 5; // entently reset to 5
			}
			Session.Add("__config_thresholdrecordsforfilter", thresholdForFilter);
		}

		/// <summary>
		/// Check to see if user is in the key indicators group
		/// </summary>
		/// <returns>true if user in group, false otherwise</returns>
		private bool IsUserInKeyIndicatorsGroup()
		{
			// Reads the master and user from the current session. The result is the user's
			// DashboardRead right.
			AddressBookMaster abm = SessionManagement.ABMaster(this);
			UserAccess ua = abm.CreateUserAccess(LoginString);
			User appUser = SessionManagement.CurrentUser(this);
			return appUser.Rights.DashboardRead.Value;
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public Default()
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent is empty and runs before base.OnInit.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{}
		#endregion
	}
}
