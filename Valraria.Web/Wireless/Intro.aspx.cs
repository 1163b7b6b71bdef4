/*
 * Handles the entry URL of the mobile site. Page_Load reads the query, and unless "au" is PERSIST
 * it decrypts "au" into address book, login and password, and Login stores the address-book
 * master, login string, user, string resources and settings in the session. It then records
 * BlackBerry flags and, from "MobileDashboard" and "se", redirects to the dashboards, navigation,
 * calendar, address-book, search or library page, handing search text over through session values.
 * Any failure, or a request that leads nowhere, leaves the page showing ErrorMessageLine.
 */
namespace Valraria.Wireless {
    
    
    /// <summary>
    ///Intro 的代码隐藏类
    ///</summary>
    public class Intro : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        ///iPhone 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.MobileControls.DeviceSpecific iPhone;
        
        /// <summary>
        ///ErrorMessageLine 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Label ErrorMessageLine;
        
        /// <summary>
        ///Form1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Form Form1;
        
        /// <summary>
        ///btnPWChange 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.MobileControls.Command btnPWChange;

        /// <summary>
        /// The login string returned by the address-book master; Login stores it in the session as
        /// "__ls".
        /// </summary>
        private string LoginString;
        private string ErrorMessage;
        private Valraria.Administrator.StrResourceMgr m_StrMgr;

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

        /// <summary>
        ///提供对当前应用程序实例的强类型引用。
        ///</summary>
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        ///提供与当前会话相关的 ProfileCommon 对象的引用。
        ///</summary>
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        public Intro() {
        }

        /// <summary>
        /// DataBind runs only after every field is set, so binding expressions on the page see the
        /// filled strings and not the empty defaults.
        /// </summary>
        private void SetInterfaceStrings() {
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
            this.DataBind();
        }

        protected void Page_Load(object sender, System.EventArgs e) {
            try {
                SetInterfaceStrings();
                try {
                    // If CheckEnabled throws, the user is sent to Default.aspx.
                    SessionManagement.CheckEnabled();
                } catch {
                    RedirectToMobilePage("Default.aspx");
                }
                string authString = "";
                string section = "";
                string searchString = "";
                string entryId = "";
                string dateString = "";
                string calendarView = "";
                string dashboard = "";
                try {
                    authString = this.Request.QueryString["au"].ToString();
                } catch {
                    authString = "";
                }
                try {
                    section = this.Request.QueryString["se"].ToString().ToLower();
                } catch {
                    section = "";
                }
                try {
                    this.Request.QueryString["did"].ToString().ToLower();
                } catch {
                }
                try {
                    dateString = this.Request.QueryString["da"].ToString();
                } catch {
                    dateString = "";
                }
                try {
                    calendarView = this.Request.QueryString["cv"].ToString().ToLower();
                } catch {
                    calendarView = "";
                }
                try {
                    searchString = this.Request.QueryString["ss"].ToString();
                } catch {
                    searchString = "";
                }
                try {
                    entryId = this.Request.QueryString["id"].ToString();
                } catch {
                    entryId = "";
                }
                try {
                    dashboard = this.Request.QueryString["MobileDashboard"].ToString();
                } catch {
                    dashboard = "";
                }

                // PERSIST in any case skips login and relies on the values an earlier login left
                // in the session; any other value is decrypted and split into its parts.
                if (authString.ToUpper().CompareTo("PERSIST") != 0) {
                    authString = Encryptor.Decrypt(authString);
                    string abKey = "";
                    string loginId = "";
                    string password = "";
                    GetAuthenticationComponents(authString, ref abKey, ref loginId, ref password);
                    // An empty abKey means no address book matched the name, which raises the
                    // address-book login error rather than the general one.
                    if (abKey.Length == 0) {
                        throw new Valraria.Data.MxLoginABException();
                    }
                    if (loginId.Length == 0 || password.Length == 0) {
                        throw new Valraria.Data.MxLoginException();
                    }
                    // Set before Login, so the success text is what the label shows if login
                    // succeeds but no redirect follows.
                    ErrorMessage = Resources.Wireless.MSG_LOGIN_SUCCESS;
                    Login(abKey, loginId, password);
                }

                System.Web.Mobile.MobileCapabilities capabilities = (System.Web.Mobile.MobileCapabilities)this.Request.Browser;
                // An unknown browser name is treated as a BlackBerry too; the flags are stored as
                // the strings "True" or "False".
                bool isBlackBerry = capabilities.Browser.ToUpper().Contains("UNKNOWN") || capabilities.Browser.ToUpper().Contains("BLACKBERRY");
                string userAgent = System.Web.HttpContext.Current.Request.UserAgent.ToUpper();
                bool isBlackBerry9530 = userAgent.ToUpper().Contains("BLACKBERRY9530");
                this.Session["__IsBB__"] = isBlackBerry.ToString();
                this.Session["__IsBB9530__"] = isBlackBerry9530.ToString();

                // The dashboard redirect is tried before any section is looked at.
                if (dashboard.CompareTo("yes") == 0) {
                    RedirectToMobilePage(this.Request.ApplicationPath.TrimEnd('/') + "/Content/Dashboards/Default.aspx");
                }

                if (section.CompareTo("nav") == 0) {
                    RedirectToMobilePage(this.Request.ApplicationPath.TrimEnd('/') + "/PortalNav.aspx");
                } else if (section.CompareTo("cal") == 0) {
                    if (calendarView.Length != 0) {
                        // Any calendar view other than "weekly" is stored as DailyView.
                        string viewName = calendarView == "weekly" ? "WeeklyView" : "DailyView";
                        this.Session["__config_calendarview"] = viewName;
                        string day = "";
                        string month = "";
                        string year = "";
                        string carryForward = "false";
                        // "carry" may appear anywhere in the value; it sets the carry-forward flag
                        // and is removed before parsing.
                        if (-1 < dateString.IndexOf("carry")) {
                            carryForward = "true";
                        }
                        try {
                            dateString = dateString.Replace("carry", "");
                            // The first eight characters are read as year, month and day and
                            // joined with hyphens for DateTime.Parse. A value shorter than eight
                            // characters or not a real date throws, leaves day, month and year
                            // empty, and so sends no redirect.
                            dateString = string.Concat(new string[] {
                                dateString.Substring(0, 4), "-",
                                dateString.Substring(4, 2), "-",
                                dateString.Substring(6, 2) });
                            System.DateTime date = System.DateTime.Parse(dateString);
                            day = date.Day.ToString();
                            month = date.Month.ToString();
                            year = date.Year.ToString();
                        } catch (System.Exception) {
                            day = "";
                            month = "";
                            year = "";
                        }
                        if (0 < day.Length && 0 < month.Length && 0 < year.Length && 0 < carryForward.Length) {
                            RedirectToMobilePage(string.Format("Content/Calendar/Default.aspx?d={0}&m={1}&y={2}&cf={3}", day, month, year, carryForward));
                        }
                    }
                } else if (section.CompareTo("abe") == 0) {
                    // This needs "__abm" and "__ls" in the session, either from Login above or
                    // from an earlier request for PERSIST.
                    Valraria.Data.AbEntryAccess entryAccess = ((Valraria.Data.AddressBookMaster)this.Session["__abm"]).CreateAbEntryAccess(this.Session["__ls"].ToString());
                    string[] idParts = entryId.Split("|".ToCharArray());
                    // The id must be exactly "clientId|contactNumber"; any other number of parts
                    // does nothing.
                    if (2 == idParts.Length) {
                        string clientId = idParts[0].ToString();
                        string contactNumber = idParts[1].ToString();
                        Valraria.Data.AbEntryList entries = entryAccess.ReadList(Valraria.Data.MxSearchString.MakeAND(Valraria.Data.MxSearchString.MakeEQ("ClientId", clientId), Valraria.Data.MxSearchString.MakeEQ("ContactNumber", contactNumber)));
                        if (0 < entries.Count) {
                            // The first entry matching both values is opened, with its key
                            // URL-encoded for the details page URL.
                            string detailsUrl = "Content/ABook/" + UrlManagement.AbDetailsPageUrl(this.Server.UrlEncode(entries[0].Key));
                            RedirectToMobilePage(detailsUrl);
                        }
                    }
                } else if (section.CompareTo("abs") == 0) {
                    if (searchString.Length != 0) {
                        // A new search clears the flag at "__ab_srchshph" and the stored contact
                        // search, so the results page runs only this search string.
                        this.Session["__ab_srchshph"] = false;
                        this.Session["__ab_srchstr"] = searchString;
                        this.Session.Remove("__ab_contactsearch");
                        RedirectToMobilePage("Content/ABook/SearchResults.aspx");
                    }
                } else if (section.CompareTo("ops") == 0) {
                    if (searchString.Length != 0) {
                        this.Session["__opp_srchstr"] = searchString;
                        RedirectToMobilePage("Content/Opportunities/SearchResults.aspx");
                    }
                } else if (section.CompareTo("cas") == 0) {
                    if (searchString.Length != 0) {
                        this.Session["__cscase_srchstr"] = searchString;
                        RedirectToMobilePage("Content/CSCases/SearchResults.aspx");
                    }
                } else if (section.CompareTo("cl") == 0) {
                    RedirectToMobilePage("Content/CompanyLibrary/Default.aspx");
                }
            } catch (System.Exception ex) {
                // Every failure above ends here, and the exception's message becomes the text of
                // the label.
                ErrorMessage = ex.Message;
            }
            ErrorMessageLine.Text = ErrorMessage;
            // An empty message gets a fixed fallback, so the page never shows a blank error line.
            if (ErrorMessageLine.Text.Length == 0) {
                ErrorMessageLine.Text = "Cannot process the request.";
            }
        }

        /// <summary>
        /// Splits s on '|' and skips empty parts: the first part is the address book name, the next
        /// the login, and each later part replaces the password. For example "book||joe|pw" gives
        /// address book "BOOK", login "joe" and password "PW"; the name and password are
        /// upper-cased, the login is not.
        /// </summary>
        private void GetAuthenticationComponents(string s, ref string abKey, ref string loginId, ref string password) {
            string[] parts = s.Split("|".ToCharArray());
            string addressBookName = "";
            string login = "";
            string pwd = "";
            foreach (string part in parts) {
                if (0 < part.Length) {
                    if (0 < addressBookName.Length && 0 < login.Length) {
                        pwd = part.ToUpper();
                    } else if (0 < addressBookName.Length) {
                        login = part;
                    } else {
                        addressBookName = part.ToUpper();
                    }
                }
            }
            loginId = login;
            password = pwd;

            Valraria.Data.GlobalAccess globalAccess = new Valraria.Data.GlobalAccess();
            Valraria.Data.AddressBookList books = globalAccess.ReadAddressBookList();
            foreach (Valraria.Data.AddressBook book in books) {
                // The name match ignores case; the first matching book wins, and abKey keeps its
                // incoming value when none matches.
                if (book.Name.Value.ToUpper().CompareTo(addressBookName) == 0) {
                    abKey = book.Key;
                    break;
                }
            }
        }

        private void Login(string abKey, string loginId, string password) {
            Valraria.Data.AddressBookMaster abMaster;
            try {
                abMaster = new Valraria.Data.AddressBookMaster(abKey);
                LoginString = "";
                // The master enters the session before authentication, so "__abm" is set even when
                // the login that follows fails.
                this.Session.Add("__abm", abMaster);
            } catch (System.Exception ex) {
                ErrorMessage = Resources.Wireless.MSG_LOGIN_CANT_GET_AB_MASTER;
                throw ex;
            }
            try {
                // The address book's authentication setting chooses between the two login calls;
                // both return the login string that every later access object is created with.
                if (abMaster.GetCurrentRequiresAuthentication()) {
                    LoginString = abMaster.LoginAuthSetup(loginId, password);
                } else {
                    LoginString = abMaster.LoginWireless(loginId, password);
                }
                Valraria.Data.UserAccess userAccess = abMaster.CreateUserAccess(LoginString);
                Valraria.Data.User user = userAccess.ReadLoggedInUser();
                this.Session.Add("__ls", LoginString);
                this.Session.Add("__cu", user);
                // The time-zone helper is set up for the logged-in user before the string
                // resources are loaded.
                Valraria.Portal.Shared.TimeZoneHelper.InitializeTimeZoneHelper(user.Key, userAccess, 0);
                m_StrMgr = new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.Wireless, Resources.PortalShared.ResourceManager, Resources.Wireless.ResourceManager, this.Context);
                m_StrMgr.InitAddressBookCustomizedStrings(abMaster, LoginString);
                this.Session.Add("StringResourceManager", m_StrMgr);
                // Each alt text comes from the customized strings just loaded for this address
                // book, under the key -1 with the string name.
                this.Session.Add("__customStringBackAltText", m_StrMgr.GetString(-1, "GEN_TXT_BACK"));
                this.Session.Add("__customStringPortalHomeAltText", m_StrMgr.GetString(-1, "GEN_TXT_PORTAL_HOME"));
                this.Session.Add("__customStringABookAltText", m_StrMgr.GetString(-1, "GEN_TXT_ADDR_BOOK"));
                this.Session.Add("__customOppAltText", m_StrMgr.GetString(-1, "GEN_TXT_OPPS"));
                this.Session.Add("__customCSCasesAltText", m_StrMgr.GetString(-1, "GEN_TXT_CSCASES"));
                this.Session.Add("__customStringCalAltText", m_StrMgr.GetString(-1, "GEN_TXT_CALENDAR"));
                this.Session.Add("__customCLibraryAltText", m_StrMgr.GetString(-1, "GEN_TXT_CLIBRARY"));
                this.Session.Add("__customDashboardsAltText", m_StrMgr.GetString(-1, "GEN_TXT_DASHBOARDS"));
            } catch (Valraria.Data.MxDbServerRunningException ex) {
                ErrorMessage = Resources.Wireless.MSG_LOGIN_DB_UNAVAILABLE;
                throw ex;
            } catch (Valraria.Data.MxDbPasswordPolicyException) {
                ErrorMessage = "The SQL password has expired.";
                throw;
            } catch (Valraria.Data.MxCompatibleDbVersionException ex) {
                // ErrorDetail chooses the message: "NEW", "OLD" and "SQLONLY" each have their own,
                // and any other detail gets the general incompatible message.
                if (ex.ErrorDetail.CompareTo("NEW") == 0) {
                    ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_UPGRADED;
                } else if (ex.ErrorDetail.CompareTo("OLD") == 0) {
                    ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_OLD;
                } else if (ex.ErrorDetail.CompareTo("SQLONLY") == 0) {
                    ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_MISSING;
                } else {
                    ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_INCOMPATIBLE;
                }
                throw ex;
            } catch (Valraria.Data.MxException ex) {
                ErrorMessage = ex.ErrorMessage;
                throw ex;
            } catch (System.Exception ex) {
                ErrorMessage = ex.Message;
                throw ex;
            }
            int threshold = 0;
            try {
                // A missing or non-numeric ThresholdRecordsForFilter setting makes the parse
                // throw, and the threshold falls back to 5.
                threshold = int.Parse(System.Configuration.ConfigurationSettings.AppSettings["ThresholdRecordsForFilter"]);
            } catch (System.Exception) {
                threshold = 5;
            }
            this.Session.Add("__config_thresholdrecordsforfilter", threshold);
        }

        private bool IsUserInKeyIndicatorsGroup() {
            SessionManagement.ABMaster(this).CreateUserAccess(LoginString);
            // The answer comes from the user stored in the session, not from a fresh read: its
            // DashboardRead right.
            Valraria.Data.User user = SessionManagement.CurrentUser(this);
            return user.Rights.DashboardRead.Value;
        }

        protected override void OnInit(System.EventArgs e) {
            // The empty InitializeComponent runs before base.OnInit, so anything added there would
            // run before the page's own Init handlers.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent() {
        }
    }
}
