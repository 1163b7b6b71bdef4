/*
 * An ASP.NET Web Forms page that logs a user into the admin side of the portal. On every load it
 * picks the partner or admin string resources. If the session holds no address book, it looks up
 * the one named in the application settings and stores it in Session["maxAb"]. A first GET clears
 * the session, refills the remembered user name from the "AdminLogin" cookie and sets the logo. A
 * postback logs in, fills the session with the user, login string and string manager, checks group
 * membership, writes the cookies and redirects to AdminMain.aspx; each failure shows a message in
 * lblMainErrorLine, abandons the session and stops.
 */
namespace Valraria.External {
    using System;
    using System.IO;
    using System.Configuration;
    using System.Threading;
    using System.Resources;
    using Microsoft.CSharp;
    using System.Text;

    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    using Valraria.Administrator;
    using Valraria.Data;
    using Valraria.Portal;
    using Valraria.Portal.Shared;

    using Resources;

    public class LoginFormAdmin : System.Web.UI.Page {
        protected System.Web.UI.HtmlControls.HtmlInputHidden sMode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidBrowserTimezoneOffSet;
        protected System.Web.UI.HtmlControls.HtmlImage imgViewPortal;
        protected System.Web.UI.WebControls.Image MainGraphic;
        protected System.Web.UI.WebControls.TextBox LoginName;
        protected System.Web.UI.WebControls.TextBox LoginPassword;
        protected System.Web.UI.WebControls.CheckBox cbRememberMe;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.Label lblMainErrorLine;
        protected System.Web.UI.WebControls.Label lblSecondErrorLine;
        protected System.Web.UI.WebControls.Panel panelLogin;
        protected System.Web.UI.HtmlControls.HtmlForm MxLogin;
        protected System.Web.UI.WebControls.TextBox txtUID;
        protected System.Web.UI.WebControls.TextBox txtPwd;
        protected System.Web.UI.WebControls.Button btnSubmit;
        /// <summary>
        /// Built at the start of each Page_Load, so GetLogoImage, EnvironmentSetup and the error
        /// paths can use it only after that point.
        /// </summary>
        private StrResourceMgr m_StrMgr;
        /// <summary>
        /// Login string returned by Login or LoginAuth; it is passed to CreateUserAccess and
        /// InitAddressBookCustomizedStrings, then stored in the session.
        /// </summary>
        private string _loginString;

        /// <summary>
        /// Returns the key of the first address book whose name matches AppSettings "AddressBook",
        /// ignoring case, and sets ntAuth from that book. It returns an empty string and leaves
        /// ntAuth false if the setting is missing, if Enabled turns the lookup off, if
        /// CheckValrariaEnabled throws, or if no name matches.
        /// </summary>
        private string GetKeyForConfiguredAddressBook(ref bool ntAuth) {
            string strKeyToReturn = "";
            string strComparisonABookName = "";
            bool enabled = false;

            ntAuth = false;

            try {
              // A missing setting makes ToUpper throw on null; the catch turns this into an empty
              // name, which skips the lookup below.
              strComparisonABookName = ConfigurationSettings.AppSettings["AddressBook"].ToUpper();
            }
            catch {
              strComparisonABookName = "";
            }
            try {
                // Any value except "false", in any case, counts as enabled. For example, "No"
                // enables the lookup, while a missing key throws and disables it.
                enabled = (0 != "FALSE".CompareTo(ConfigurationSettings.AppSettings["Enabled"].ToUpper()));
            }
            catch {
                enabled = false;
            }

            GlobalAccess global = new GlobalAccess();
            try {
                // Any exception from this check disables the lookup, even when the Enabled setting
                // allows it.
                global.CheckValrariaEnabled();
            }
            catch {
                enabled = false;
            }

            if(0 < strComparisonABookName.Length) { 
                if(enabled) {
                    try {
                        AddressBookList ablist = global.ReadAddressBookList();
                        foreach(AddressBook ab in ablist) {
                            if(ab.Name.ToString().ToUpper().CompareTo(strComparisonABookName) == 0) {
                                strKeyToReturn = ab.Key;
                                ntAuth = ab.RequiresWindowsAuthentication;
                                break;
                            }
                        }
                    } catch(MxException maxException) {
                        Session.Add("lastErrorException", maxException);
                        Session["errorLoginPage"] = "../Default.aspx";
                        // With one argument, Response.Redirect ends the request, so the empty key
                        // is not returned to Page_Load.
                        Response.Redirect("Admin/Error.aspx");
                    }
                }
            }
            return strKeyToReturn;
        }
               
        public string PageCaption = "";
        public string LogoImage = "";
        protected string interfaceStringUserID = "";
        protected string interfaceStringPassword = "";
        protected void Page_Load(object sender, System.EventArgs e) {		
            // Compared without regard to case here; GetLogoImage compares the same context with
            // case.
            if (ExternalSessionManagement.GetPortalContext(this).ToUpper().Equals("MA_PARTNER")) {
                m_StrMgr = new StrResourceMgr(CustomizationModuleType.EnterprisePartner, PortalShared.ResourceManager, Resources.External.ResourceManager, Context);
            } else {
                m_StrMgr = new StrResourceMgr(CustomizationModuleType.EnterpriseAdmin, PortalShared.ResourceManager, Resources.External.ResourceManager,  Context);
            }
            PageCaption = ExternalSessionManagement.GetPortalName(this);
            // The button image follows the caption: a caption that starts with "PARTNER", in any
            // case, gets the partner image.
            imgViewPortal.Src = (PageCaption.ToUpper().StartsWith("PARTNER")?"images/btnViewPartnerSite.gif":"images/btnViewCustomerSite.gif");

            // PhysicalApplicationPath ends with a separator, so the last character is dropped
            // first; LastIndexOf then finds the separator before the portal folder. For
            // "/sites/Portal/" this gives "/Portal", keeping the leading separator.
            string strAppKeyFolder = Request.PhysicalApplicationPath.Substring(0, (Request.PhysicalApplicationPath.Length - 1));
            string strPortalFolder = strAppKeyFolder.Substring(strAppKeyFolder.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
            Images.SetPortalFolderName(strPortalFolder);

            bool CreateNewKey = true;
            string strKeyToUse = "";

            // If the session has no "maxAb", GetType on null throws and the catch keeps
            // CreateNewKey true. A stored object is reused only if its type name equals
            // "Valraria.Data.AddressBookMaster" exactly.
            try {
                object o = Session["maxAb"];
                if ("Valraria.Data.AddressBookMaster" == o.GetType().ToString()) {
                    CreateNewKey = false;
                }
            } catch (NullReferenceException) {
                CreateNewKey = true;
            }
            if(CreateNewKey) {
                bool ntAuth = false;
                strKeyToUse = GetKeyForConfiguredAddressBook(ref ntAuth);

                // An empty key means no usable address book; the redirect ends the request before
                // an AddressBookMaster could be built from an empty key.
                if(0 == strKeyToUse.Length) {
                    Session.Add("lastErrorException", m_StrMgr.GetString(-1, "MSG_LoginErrorPortalNotEnabled"));
                    Session["errorLoginPage"] = "default.aspx";
                    Response.Redirect("Error.aspx");
                }
                AddressBookMaster maxAB = new AddressBookMaster(strKeyToUse);
                Session["maxAb"] = maxAB;
                if(ntAuth) {  //no point submitting data if the page doesn't look for it!
                    // On postback, LoginName.Enabled decides whether the Windows-authentication
                    // login or the name-and-password login is used.
                    LoginName.Enabled = false;
                    LoginPassword.Enabled = false;
                    cbRememberMe.Enabled = false;
                }
            }
            if(IsPostBack) {
                panelLogin.Visible = true;		
                bool inPartnerFrame = false;

                if(!inPartnerFrame) {
					_loginString = "";
					try {
                        string context = ExternalSessionManagement.GetPortalContext(this);
                        string subContext = ExternalSessionManagement.GetPortalSubContext(this);
                        // LoginAuth takes no credentials; Login uses the text typed into the name
                        // and password boxes.
                        if( !LoginName.Enabled) {
                            _loginString = ((AddressBookMaster)Session["maxAb"]).LoginAuth();
                        } else {
                            _loginString = ((AddressBookMaster)Session["maxAb"]).Login(LoginName.Text, LoginPassword.Text);
                        }
                        Valraria.Data.UserAccess clientMA = ((AddressBookMaster)Session["maxAb"]).CreateUserAccess(_loginString);
                        User clientUser = clientMA.ReadLoggedInUser();
                        Session.Add("loggedInUser", clientUser);
                        m_StrMgr.InitAddressBookCustomizedStrings((AddressBookMaster)Session["maxAb"], _loginString);
                        Session["StringResourceManager"] = m_StrMgr;
                        Session["currentUser"] = clientUser;
                        // The hidden field's offset is sign-flipped, so 300 becomes -300. A
                        // non-numeric value makes Convert.ToInt32 throw, and the general catch
                        // below reports it.
                        Valraria.Portal.Shared.TimeZoneHelper.InitializeTimeZoneHelper(clientUser.Key,clientMA,Convert.ToInt32(hidBrowserTimezoneOffSet.Value) * -1);
                        Session["visitorKey"] = "";
                        Session["blIsAdminMode"] = true;
						Session["personalizationVisible"] = false;
                        PageCaption = ExternalSessionManagement.GetPortalName(this,true);
					}
					catch(MxCompatibleDbVersionException mxCDVException) {
                        // ErrorDetail is matched with case against three values; any other detail
                        // falls through to the incompatible message.
                        if(0 == mxCDVException.ErrorDetail.CompareTo("NEW")){ //new 
                            lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_UPGRADED");
                        } else if(0 == mxCDVException.ErrorDetail.CompareTo("OLD")){  //old
                            lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_OLD");
                        } else if(0 == mxCDVException.ErrorDetail.CompareTo("SQLONLY")){  //sql only
                            lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_NOT_FOUND");
						} else { // incompatible
                            lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_INCOMPATIBLE");
						}
                        LogoImage = GetLogoImage();
                        // Each failure path sets the logo, abandons the session and returns. The
                        // next attempt then starts without Session["maxAb"] and builds a new
                        // address book; no cookie or redirect is written.
                        Session.Abandon();
                        return;
					}
                    catch(MxSecurityEnabledException) {
                        lblMainErrorLine.Text=m_StrMgr.GetString(-1, "MSG_DB_SECURITY_DISABLED");
                        LogoImage = GetLogoImage();
                        Session.Abandon();
                        return;
                    }
					catch(MxException) {
                        lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_AdminLoginError");
                        LogoImage = GetLogoImage();
						Session.Abandon();
						return;
					} 
					catch(Exception ex) {
                        // The exception text is HTML-encoded before it is put into the label.
                        lblMainErrorLine.Text = "Error: " + HttpUtility.HtmlEncode(ex.Message);
                        LogoImage = GetLogoImage();
						Session.Abandon();
						return;
					}

                    // These session entries are written only after login, user lookup and string
                    // setup have all succeeded.
                    Session.Add("loginString",_loginString);
                    Session.Add("CurrentAddressBookKey",strKeyToUse);
                    Session["loginUserID"] = LoginName.Text;
                    Session.Add("blIsAdminMode", true);
                    // Lowercases the path and strips "/default.aspx"; for example,
                    // "/Portal/Default.aspx" becomes "/portal".
                    Session["urlBase"] = Request.Url.AbsolutePath.ToLower().Replace("/default.aspx","");
                    // Runs after the session entries above are set, since it is given the page; if
                    // it fails, the whole session is discarded.
                    if (!ExternalSessionManagement.AssertAccessGroupMembership(this,true,true)) {
                        lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_AdminLoginError");
                        LogoImage = GetLogoImage();
                        Session.Abandon();
                        return;
                    }

                    // Remember Me
                    HttpCookie loginCookie = Response.Cookies["AdminLogin"];
                    loginCookie.Path = ExternalSessionManagement.GetCookiePath(this);
                    if (cbRememberMe.Checked) {
                        loginCookie["loginUserID"] = LoginName.Text;
                        loginCookie["loginRememberMe"] = "true";
                        loginCookie.Expires = DateTime.Today.AddMonths(6);
                    } else {
                        loginCookie.Expires = DateTime.Now.AddDays(-1);
                    }

                    // Redirect with false does not end the request, so the date-format cookie
                    // added here still goes out with the redirect.
                    EnvironmentSetup();
                    Response.Redirect("AdminMain.aspx", false);
                }
            } else {
                // Abandon takes effect when this request ends, so an address book stored above on
                // this GET does not carry over; the postback builds its own.
                Session.Abandon();

                if (null != Request.Cookies["AdminLogin"]) {
                    LoginName.Text = Request.Cookies["AdminLogin"]["loginUserID"];
                    cbRememberMe.Checked = (Request.Cookies["AdminLogin"]["loginRememberMe"]=="true");
                }
                
                LogoImage = GetLogoImage();
            }
        }

        /// <summary>
        /// Maps the first letter of the thread culture's short date pattern to a code and sends it
        /// as the "emppDateFmt" cookie. For example, "M/d/yyyy" gives "mmddyy", "dd.MM.yyyy" gives
        /// "ddmmyy", and "yyyy-MM-dd" falls to "yymmdd". The cookie has no expiry, so it lasts for
        /// the browser session; any exception redirects to Error.aspx.
        /// </summary>
        private void EnvironmentSetup() {
            try {
                string temp = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
                string dateformat = "";
                if (temp.ToLower().StartsWith("m")) {
                    dateformat = "mmddyy";
                } else if (temp.ToLower().StartsWith("d")) {
                    dateformat = "ddmmyy";
                } else {
                    dateformat = "yymmdd";
                }
                HttpCookie appKeyCookie = new HttpCookie("emppDateFmt", dateformat);
                Response.Cookies.Add(appKeyCookie);
            } catch(Exception) {
                Session.Add("lastErrorException", m_StrMgr.GetString(-1, "MSG_LoginErrorNotConfigured"));
                Session["errorLoginPage"] = "Default.aspx";
                Response.Redirect("Error.aspx");
            }
        }

        /// <summary>
        /// Returns the logo URL for context "MA_PARTNER" or "MA_CUSTOMER" with exact case, and an
        /// empty string otherwise. It also sets MainGraphic, using the partner image only for
        /// "MA_PARTNER".
        /// </summary>
        private string GetLogoImage() {
            string strLogoImageURL = "";
            
            string strPortalKey = ExternalSessionManagement.GetPortalContext(this);

            if (0 == strPortalKey.CompareTo("MA_PARTNER")) {
                strLogoImageURL = "Images/LoginPage/loginadmin_logodefault_partner.gif";	
            } else if (0 == strPortalKey.CompareTo("MA_CUSTOMER")) {
                strLogoImageURL = "Images/LoginPage/loginadmin_logodefault_customer.gif";	
            }

            if (ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_PARTNER")==0) {
                MainGraphic.ImageUrl="Images/LoginPage/loginadmin_maingraphic_partner.gif";
            } else {
                MainGraphic.ImageUrl="Images/LoginPage/loginadmin_maingraphic_customer.gif";
            }

            return strLogoImageURL;
        }
              
        protected override void OnInit(EventArgs e) {
            // Wires the click handler before base.OnInit runs the rest of initialization.
            InitializeComponent();
            base.OnInit(e);
        }
		
        private void InitializeComponent() {    
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
        }

        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            
        }

        private void lbCreateAccount_Click(object sender, System.EventArgs e) {
        }
    }
}
