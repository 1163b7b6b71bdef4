/*
 * Builds dashboard pages of key indicators for logged-in users and exposes these operations to COM
 * clients. Open checks the login through MaHost and caches per-user state: connection strings,
 * rights, group memberships and an ImgGenerator. It also loads every metric template's name,
 * description and click-through into shared maps. GetDashboardPage or LoadDashboardPage then picks
 * a dashboard INI, LoadDashboardFromINI splits it into indicator sections and checks access and
 * values for each, and the user's ImgGenerator renders them into the HTML that GenerateHTMLCode
 * returns. Later calls such as RefreshIndicator, GetImgBytesStream and LoadCachedDashboardPage
 * reuse that cached state, so they only work after Open succeeded for the same user ID.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using MaAccessLib;
using Library = MaAccessLib.Library;
using MaConfigLib;
using Valraria.Data;
using Microsoft.Win32;

namespace BrileDor
{
    /// <summary>
    /// Registered for COM with a fixed GUID, a dual class interface and a ProgId, so COM clients
    /// can create it by ProgId and call its public members directly. One instance can hold several
    /// users at once. Most caches are keyed by user ID, but some state is single and shared by all
    /// of them: the indicator maps, the current dashboard fields and the read-only flag. For those,
    /// the most recent Open or page load wins.
    /// </summary>
    [ComVisible(true)]
    [Guid("564728E3-1578-4efb-8C0B-C0F14DEEAD16")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("BrileDor.DSPGenerator")]
    public class DSPGenerator : IDSPGenerator
    {
        // Constants used for click through for Hotlist, Categories etc
        private const string CLICK_THROUGH_PRODUCE_LIST = "CLICK_THROUGH_LIST=";
        /// <summary>
        /// ProcessClickThru looks for these prefixes in the upper-cased click-through text and then
        /// strips them from the original text. The list form carries 'record type|saved-search
        /// reference' after the prefix; the dashboard form carries a dashboard ID.
        /// </summary>
        private const string CLICK_THROUGH_DASHBOARD = "CLICK_THROUGH_DASHBOARD=";

        // Edition constants
        private const int ED_STD_SERV = 60;
        /// <summary>
        /// These numbers are compared directly with the installation-type value that
        /// getEditionFromReg reads from the registry. eEditions reuses them, so an enum member
        /// casts back to the same number.
        /// </summary>
        private const int ED_STD_CLIENT = 61;
        private const int ED_PRO_SERV = 40;
        private const int ED_PRO_CLIENT = 41;
        private const int ED_ENT_SERV = 50;
        private const int ED_ENT_CLIENT = 51;

        // Registry Path and Install type key
        private const string REG_KEY_PATH = @"SOFTWARE\Valraria Software\Valraria\Settings";
        /// <summary>
        /// getEditionFromReg reads the value named REG_KEY_NAME under REG_KEY_PATH in
        /// HKEY_LOCAL_MACHINE.
        /// </summary>
        private const string REG_KEY_NAME = "Installation Type";
        private const string KB_KEY_NAME = "KB Type";
        private const int KB_AVAILABLE_VALUE = 106;

        /// <summary>
        /// EdNone (-1) is the fallback for a missing, unparsable or unrecognised installation type.
        /// isReporterAvailable returns true only for the four Professional and Enterprise members.
        /// </summary>
        public enum eEditions
        {
            EdNone = -1,
            EdStandardServer = ED_STD_SERV,
            EdStandardClient = ED_STD_CLIENT,
            EdProfessionalServer = ED_PRO_SERV,
            EdProfessionalClient = ED_PRO_CLIENT,
            EdEnterpriseServer = ED_ENT_SERV,
            EdEnterpriseClient = ED_ENT_CLIENT
        }

        /// <summary>
        /// Bit flags combined in the status word that CheckForLoginAccess returns. Open tests
        /// single bits with a bitwise AND, so several flags can be set at once. Example: a status
        /// of 0x0021 has both dsAdminPriv and dsDbVersionIsTooLarge set, and Open reports the
        /// later-version message.
        /// </summary>
        private enum DBLoginStatus
        {
            dsDefaultDbStatus        = 0x0000 ,  /* return db defaults */
            dsAdminPriv              = 0x0001 ,  /* user has administrator privs */
            dsEnticeDbExists         = 0x0002 ,  /* 'Entice' database exists */
            dsValidEnticeUserOrAdmin = 0x0004 ,  /* valid Entice User or Admin login */
            dsDsnAlreadyExists       = 0x0008 ,  /* DSN for db already setup */
            dsDbVersionIsTooSmall    = 0x0010 ,  /* database version < hard coded 'min' (not currently used) */
            dsDbVersionIsTooLarge    = 0x0020 ,  /* database version > hard coded 'max' */
            dsEnterpriseSqlDb        = 0x0040 ,  /* Enterprise (i.e. IBM or Oracle) database */
            dsDbIsEmpty              = 0x0080 ,  /* database is empty. */
            dsDbVersionIsEntice3     = 0x0100 ,  /* original database is version Entice 3 */
            dsUserDisabled           = 0x0200 ,  /* User is disabled. */
            dsMaxAdminPriv           = 0x0400 ,  /* user has administrator privs */
            dsMaxSecurityAdmin       = 0x0800 ,  /* user has MaxSecurityAdmin */
            dsSQLPasswordExpired     = 0x1000 ,  /* user has a SQL password set, and it is expired */
            dsSQLPasswordMustChange  = 0x2000 ,  /* user has a SQL password set, and MUST be changed before continuing */
            dsDbVersionMax9orLater   = 0x4000 ,  /* user has a database version during the 9.x upgrade */
            dsDbOwner                = 0x8000 ,  /* user is the owner of the database tables */
        };

        /// <summary>
        /// Numeric display-type codes of an indicator. Codes 1 to 6 and 9 are bound to one metric
        /// through the indicator ID. Every other code, including the two chart types, takes its
        /// metrics from the indicator's group list, and LoadDashboardFromINI and RefreshIndicator
        /// branch on exactly this split. SaveDashboard reads the chart types' metric IDs from
        /// CompoundIndicators instead.
        /// </summary>
        public enum IndicatorType
        {
            TypeAgauage = 1,
            TypeLgauage = 2,
            TypeNumGauage = 3,
            TypeTextIndicator = 4,
            TypeThermometer = 5,
            TypeColorBar = 6,
            TypeJSBarChart = 7,
            TypeJSPieChart = 8,
            TypeListControl = 9
        };

        /// <summary>
        /// Item_Type codes of library rows. This class reads and writes only two kinds:
        /// KeyIndicator_Metric_Template rows, whose Data is a metric INI, and
        /// KeyIndicator_DashBoard_Template rows, whose Data is a dashboard INI.
        /// </summary>
        private enum MaAccessLibrayItemType
        {
            Attachment							    = 0, 
            Template							    = 1, 
            Attachment_In_Library					= 2,
            Template_In_Library						= 3, 
            Temporary_Attachment					= 4,
            KeyIndicator_Metric_Template			= 5,
            KeyIndicator_DashBoard_Template			= 6,
            Template_CS_Notify_Customer				= 7,
            Template_CS_Notify_User					= 8 ,
            KeyIndicator_Indicator_Template			= 9,
        }

        // used for getting and saving back metrics
        public struct MaxFieldOwnerType
        {
            /// <summary>
            /// These codes appear in a metric's RecordsToSearch and as the first '|' part of a list
            /// click-through. The switch statements compare them exactly, so a differently cased
            /// value matches no case. Activities has no read-right check and is always treated as
            /// readable.
            /// </summary>
            public const string AbEntry = "ABENTRY";
            public const string Opportunity = "OPPORTUNITY";
            public const string CustomerCase = "CSCASE";
            public const string Task = "TASK";
            public const string Campaign = "CAMPAIGN";
            public const string Activities = "ACTIVITIES";
            public const string Quota = "QUOTA";
        }

        /// <summary>
        /// Set by the page loaders after a successful render; empty until the first one.
        /// </summary>
        public string GetCurrentDashboardID()
        {
            return this.m_sCurrentDashboardID;
        }

        /// <summary>
        /// Must be called before the first Open for a user. Open copies this base into the user's
        /// ImgGenerator only when it creates that generator, and later calls do not update an
        /// existing one.
        /// </summary>
        public void SetImgBaseRefURL(string s)
        {
            this.m_sImgBaseRef = s;
        }
        /// <summary>
        /// Prefixes every URL that ProcessClickThru builds for mobile and web access pages. The
        /// Windows-client branch builds javascript calls and relative dashboard links without it.
        /// </summary>
        public void SetClickThruBaseRef(string s)
        {
            this.m_sClickThruBaseRef = s;
        }
        /// <summary>
        /// Read only during Open, where it prefixes each relative mobile click-through taken from
        /// the metric templates, so it has to be set before Open to have any effect.
        /// </summary>
        public void SetClickThruMobileBaseRef(string s)
        {
            this.m_sClickThruMobileBaseRef = s;
        }

        /// <summary>
        /// Returns the live list that GetDashboardINIFromDB fills with the (dashboard ID, name)
        /// pairs the user may see, sorted by name.
        /// </summary>
        public List<KeyValuePair<string, string>> GetListOfDashboards()
        {
            return this.m_listDashboards;
        }
        public string GetImgBaseRef()
        {
            return this.m_sImgBaseRef;
        }

        public string GetClickThruBaseRef()
        {
            return m_sClickThruBaseRef;
        }

        private eEditions m_CurrentEdition = eEditions.EdNone;
        /// <summary>
        /// Selects the template branch in GenerateHTMLCode and decides whether LoadDashboardFromINI
        /// computes metric values at load time (mobile only). m_eDashboardType is always assigned
        /// together with it and is the value that indicators and click-through processing receive.
        /// </summary>
        private DashboardPageType m_eDashboardPageType = DashboardPageType.DSPType_WindowsClient;
        /// <summary>
        /// Database name from the last successful Open. MergeReporterURLParams uses it both for the
        /// reporter config lookup and as the DSN parameter it builds.
        /// </summary>
        private string m_sDB = "";
        /// <summary>
        /// Keyed by user ID: the connection string built in Open from the DSN name, credentials and
        /// trust setting.
        /// </summary>
        private SortedList<string, string> m_mapDSNs = new SortedList<string, string>();
        /// <summary>
        /// Keyed by user ID: the login info string returned by DBLoginCheck. Every
        /// MaHost.CreateObject call and every data-access factory in this class receives it, so
        /// most methods throw KeyNotFoundException for a user who is not opened.
        /// </summary>
        private SortedList<string, string> m_mapLoginStrings = new SortedList<string, string>();
        /// <summary>
        /// One ImgGenerator per user ID, created once in Open and closed in Close. It holds the
        /// IndicatorImg objects of the loaded dashboard and renders them.
        /// </summary>
        private SortedList<string, ImgGenerator> m_mapImgGenerators = new SortedList<string, ImgGenerator>();
        /// <summary>
        /// Last status or error text per user ID, read through GetLastErrorMsg; a successful login
        /// also writes its success text here.
        /// </summary>
        private SortedList<string, string> m_mapErrors = new SortedList<string, string>();

        /// <summary>
        /// Replaced by a new MaHost on every Open call, so every object created afterwards, for any
        /// user, comes from the latest instance.
        /// </summary>
        MaAccessLib.MaHost mahost;

        /// <summary>
        /// Per dashboard ID: the (indicator ID, display order) pairs of the visible indicators,
        /// sorted ascending by display order when LoadDashboardFromINI finishes.
        /// </summary>
        private SortedList<string, List<KeyValuePair<string, long>>> m_listDashboard2DisplayOrder = new SortedList<string, List<KeyValuePair<string, long>>>();
        /// <summary>
        /// Per dashboard ID: the display-type code of each visible indicator, keyed by indicator
        /// ID.
        /// </summary>
        private SortedList<string, SortedList<string, int>> m_listDashboard2IndicatorTypes = new SortedList<string, SortedList<string, int>>();
        private string sHIDDENMAACCESSPWD = "<MAACCESS_PASSWORD>";
        /// <summary>
        /// Taken from the selected library row's Extension in GetDashboardINIFromDB; true unless
        /// the Extension equals 'NotAvailableForWireless'.
        /// </summary>
        private bool m_bAvailableForWireless = false;
        /// <summary>
        /// Private flag of the selected dashboard row. A value of 0 makes GetDashboardPage return
        /// the dashboard with owner and read access cleared.
        /// </summary>
        private int m_iPrivate = 0;
        private int m_iReadPriv = 0;
        private string m_sCurrentDashboardURL = "";
        private List<KeyValuePair<string, string>> m_listDashboards = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// The name, description and two click-through maps are keyed by metric library Item_Id.
        /// They are rebuilt on every Open, so they are shared by every user of this instance. The
        /// name and Windows click-through maps also receive synthetic keys of metric ID plus group
        /// value for grouped search results.
        /// </summary>
        private SortedList<string, string> m_mapIndicatorNames = new SortedList<string, string>();
        private SortedList<string, string> m_mapIndicatorDescs = new SortedList<string, string>();
        private SortedList<string, string> m_mapIndicatorClickThrus = new SortedList<string, string>();
        private SortedList<string, string> m_mapIndicatorClickThruMobiles = new SortedList<string, string>();
        /// <summary>
        /// Last string passed to SetIndicatorValues(string). LoadDashboardFromINI replays it into
        /// the user's generator after closing it, so values pushed earlier reach the freshly loaded
        /// images.
        /// </summary>
        private string m_sLastValuePairs = "";
        private DashboardPageType m_eDashboardType = DashboardPageType.DSPType_WindowsClient;

        private string m_sCurrentDashboardID = "";
        private string m_sImgBaseRef = "";
        private string m_sClickThruBaseRef = "";
        private string m_sClickThruMobileBaseRef = "";
        /// <summary>
        /// Owner of the selected dashboard row, reported as the dashboard owner when that row is
        /// private.
        /// </summary>
        private string m_sOwnerID = "";
        private string m_sReadOnlyID = "";
        /// <summary>
        /// Set in Open from the user's dashboard rights. LoadDashboardFromINI only ever ORs further
        /// conditions into it, and every IndicatorImg loaded afterwards receives it.
        /// </summary>
        private bool readOnlyDashboard = false;
        private AddressBookMaster abMaster;
        /// <summary>
        /// The user record per user ID. Its Rights drive the per-record-type read checks and the
        /// override for other users' private entries.
        /// </summary>
        private SortedList<string, Valraria.Data.User> m_currentUser = new SortedList<string, Valraria.Data.User>();
        /// <summary>
        /// Per user ID, the IDs of the groups the user belongs to, stored as both key and value so
        /// that ContainsKey works as a set lookup in access checks.
        /// </summary>
        private SortedList<string, SortedList<string, string>> m_listGroupsBelongs = new SortedList<string, SortedList<string, string>>();
        private OptionList m_CurrencyList;
        private string m_sCurrencyFriendlyName = "";
        private string m_sCurrencyPrefix = "";
        private string m_sCorporateCurrencyPrefix = "";
        /// <summary>
        /// Read in Open. An empty key makes GetCurrencyInfo return false and leave all currency
        /// texts empty.
        /// </summary>
        private string m_sCorporateCurrencyKey = "";
        /// <summary>
        /// Computed once per Open from the registry edition. MergeReporterURLParams returns an
        /// empty link when it is false.
        /// </summary>
        private bool m_bIsReporterAvailable;

        /// <summary>
        /// Logs a user in and builds all per-user state, returning true only when both login checks
        /// pass and the login info comes back as a string. sRet carries a status or error text.
        /// Calling it again for the same user rebuilds the caches but keeps the existing
        /// ImgGenerator.
        /// </summary>
        public bool Open(string sDB, string sUID, string sPWD, out string sServer, out string sRet)
        {
            // sServer stays 'NOSERVER' unless the configuration has a DB_SERVER entry for sDB.
            sServer = "NOSERVER";
            sRet = "";

            bool bRes = false;

            bool useNTAuth = false;

            #region Initiate mahost and mahostCrypto Program ID
            // A fresh MaHost is created on every call, replacing the one that earlier users were
            // opened with.
            mahost = new MaAccessLib.MaHostClass();
            #endregion

            // Both settings are read with an empty DSN and sDB as the section.
            // USE_NT_AUTHENTICATION is compared case-insensitively with 'yes'; any other value, or
            // a missing entry, keeps SQL authentication.
            MaConfigLib.MaConfig maConfig = new MaConfigLib.MaConfigClass();
            if (maConfig != null)
            {
                maConfig.Reset();
                string sDSN = "";
                string sOption;
                string sRtString;

                #region Get Use_NT_Authentication and DB_Server from allmaster.ini

                sOption = "USE_NT_AUTHENTICATION";
                if (maConfig.GetConfigString(sDSN, sDB, sOption, out sRtString))
                {
                    if (sRtString.ToLower().CompareTo("yes") == 0)
                    {
                        useNTAuth = true;
                    }
                }
                sOption = "DB_SERVER";
                if (maConfig.GetConfigString(sDSN, sDB, sOption, out sRtString))
                {
                    sServer = sRtString;
                }
                maConfig.Reset();
                maConfig = null;
                #endregion

            }

            if (mahost != null)
            {
                #region A manual login check

                string sRtDSN = "";
                object oRetStruct = 0;
                object oDBVer = 0;

                object sPWD_Or_FederatedID;
                uint iRetIDStatus;
                object oRetMsg;
                // With NT authentication the user name and password are sent as empty strings.
                // oDBVer is passed by reference, and the value returned in it, as a string,
                // becomes the second argument of Init.
                if (mahost.CheckForLoginAccess(0x0000, sServer, useNTAuth ? "" : sUID, useNTAuth ? "" : sPWD, sDB, out iRetIDStatus, out sPWD_Or_FederatedID, out oRetMsg, ref oDBVer))
                {
                    // Only the two version bits stop the login. The too-small bit is tested first,
                    // so when both are set the earlier-version text wins.
                    if ((iRetIDStatus & (uint)DBLoginStatus.dsDbVersionIsTooSmall) > 0)
                    {
                        sRet = m_mapErrors[sUID] = "Accessing ealier version of database.";
                    }
                    else if ((iRetIDStatus & (uint)DBLoginStatus.dsDbVersionIsTooLarge) > 0)
                    {
                        sRet = m_mapErrors[sUID] = "Accessing later version of database.";
                    }
                    else
                    {
                        // This reuses sRtDSN for the database version text before the variable is
                        // overwritten with the connection string below.
                        sRtDSN = oDBVer.ToString();

                        // Initialize MaAccess DLL
                        mahost.Init("Dashboard page generator", sRtDSN, 4, "", sHIDDENMAACCESSPWD);

                        // Check for database login
                        sRtDSN = String.Format("DSN=MAS_{0};UID={1};PWD={2};Trusted_Connection={3};", sDB, sUID, sPWD, useNTAuth ? "yes" : "no");

                        // The DSN name is the database name with a MAS_ prefix, and
                        // Trusted_Connection mirrors the NT setting. Example: database SALES, user
                        // ANN and NT off give
                        // 'DSN=MAS_SALES;UID=ANN;PWD=...;Trusted_Connection=no;', which is what
                        // m_mapDSNs stores on success.
                        if (mahost.DBLoginCheck(sRtDSN, sUID, sPWD, out oRetStruct))
                        {
                            object oLoginInfo = oRetStruct;
                            // Success is detected by the returned object being a string, and that
                            // string is the login info used for every later data access. With any
                            // other type, bRes stays false, but the rights lookup and the
                            // generator creation below still run with the object's text form.
                            if (oLoginInfo.GetType() == typeof(string))
                            {
                                // The success text goes into both sRet and the per-user error map,
                                // so GetLastErrorMsg reports it until a later failure overwrites
                                // it.
                                sRet = m_mapErrors[sUID] = "Login Success.";

                                bRes = true;
                                m_sDB = sDB;

                                // Both maps are keyed by the user ID exactly as passed, so later
                                // calls must use the same spelling to find this user's state.
                                m_mapDSNs[sUID] = sRtDSN;
                                m_mapLoginStrings[sUID] = (string)oLoginInfo;

                                abMaster = new AddressBookMaster();
                                // abMaster is replaced on each successful Open and then shared by
                                // every user. It produces the user record whose Rights the access
                                // checks consult.
                                m_currentUser[sUID] = abMaster.CreateUserAccess(((string)oLoginInfo)).GetLoggedInUser(((string)oLoginInfo));

                                // Get groups this user belongs to
                                MaAccessLib.GroupMembers myGroupMembers = (MaAccessLib.GroupMembers)mahost.CreateObject("GroupMembers", ((string)oLoginInfo));

                                // The group set is rebuilt from scratch, so memberships removed
                                // since a previous Open do not linger.
                                m_listGroupsBelongs[sUID] = new SortedList<string, string>();
                                myGroupMembers.Clear();
                                myGroupMembers.User_Id = sUID;
                                // Select followed by GetNext walks every GroupMembers row whose
                                // User_Id matches, and EndSelect closes the walk afterwards.
                                bool bGroupSelect = myGroupMembers.Select(0);
                                while (bGroupSelect)
                                {
                                    string sGroupID = myGroupMembers.Original_Group_Id;

                                    m_listGroupsBelongs[sUID][sGroupID] = sGroupID;
                                    bGroupSelect = myGroupMembers.GetNext();
                                }
                                myGroupMembers.EndSelect();
                                if (myGroupMembers != null)
                                {
                                    myGroupMembers = null;
                                }

                                OptionAccess optAccess = abMaster.CreateOptionAccess(((string)oLoginInfo));
                                OpportunityAccess oppAccess = abMaster.CreateOpportunityAccess(((string)oLoginInfo));

                                // The corporate key must be read before GetCurrencyInfo, which
                                // depends on it and on m_CurrencyList. Passing an empty currency
                                // key makes it fall back to the corporate currency.
                                m_sCorporateCurrencyKey = oppAccess.ReadCorporateCurrencyKey();
                                // The option list is read with the revenue currency key of a new
                                // Opportunity, so it holds the currency options against which
                                // currency keys are matched.
                                m_CurrencyList = optAccess.ReadList(new Valraria.Data.Opportunity().RevenueCurrencyKey);
                                GetCurrencyInfo("", ref m_sCurrencyFriendlyName, ref m_sCurrencyPrefix, ref m_sCorporateCurrencyPrefix, optAccess, oppAccess);

                                m_bIsReporterAvailable = isReporterAvailable(getEditionFromReg());

                                // The indicator maps are cleared and refilled from every metric
                                // template in the library, regardless of owner, so each Open
                                // replaces whatever an earlier user loaded.
                                m_mapIndicatorDescs.Clear();
                                m_mapIndicatorNames.Clear();
                                m_mapIndicatorClickThruMobiles.Clear();
                                m_mapIndicatorClickThrus.Clear();


                                string sMethod = "Library";
                                // A null Library object leaves all four maps empty after the Clear
                                // calls above.
                                MaAccessLib.Library myLibrary = (Library)mahost.CreateObject(sMethod, ((string)oLoginInfo));
                                if (myLibrary != null)
                                {
                                    myLibrary.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_Metric_Template;
                                    bool bSelect = myLibrary.Select(0);
                                    while (bSelect)
                                    {
                                        object oReturn = myLibrary.Data;
                                        // Rows whose Data is not a byte array are skipped entirely
                                        // and get no name, description or click-through entry.
                                        if (oReturn.GetType() == typeof(byte[]))
                                        {
                                            IndicatorImg myIndicatorImg = new IndicatorImg();
                                            // The template bytes are decoded as UTF-8 INI text. An
                                            // empty or missing indicator name falls back to the
                                            // library Item_Id, so every loaded metric has a
                                            // display name.
                                            string sINI = System.Text.Encoding.UTF8.GetString((byte[])oReturn);

                                            myIndicatorImg.LoadIniProperties(sINI);

                                            string sIndicatorName = myIndicatorImg.GetIndicatorName();
                                            if (sIndicatorName == null || sIndicatorName.Length <= 0)
                                            {
                                                sIndicatorName = myLibrary.Item_Id;
                                            }
                                            m_mapIndicatorNames[myLibrary.Item_Id] = sIndicatorName;

                                            myLibrary.GetDescription(16, out oReturn);	// "16" is PUI_DESC_METRIC
                                            m_mapIndicatorDescs[myLibrary.Item_Id] = (string)oReturn;

                                            string sClickThru = myIndicatorImg.GetIndicatorClickThruWindowsClient();
                                            string sClickThruMobile = myIndicatorImg.GetIndicatorClickThruMobile();
                                            // Null click-throughs become empty strings, so neither
                                            // map ever holds null.
                                            if (sClickThru == null) sClickThru = "";
                                            if (sClickThruMobile == null) sClickThruMobile = "";

                                            if (sClickThruMobile.Length > 0 && sClickThruMobile.ToLower().IndexOf("http://") != 0)
                                            {
                                                if (sClickThruMobile.Substring(0, 1) != "&")
                                                {
                                                    sClickThruMobile = "&" + sClickThruMobile;
                                                }
                                                sClickThruMobile = m_sClickThruMobileBaseRef + sClickThruMobile;
                                                sClickThruMobile = sClickThruMobile.Replace("{?USERID}", sUID);
                                            }

                                            m_mapIndicatorClickThrus[myLibrary.Item_Id] = sClickThru;
                                            m_mapIndicatorClickThruMobiles[myLibrary.Item_Id] = sClickThruMobile;

                                            myIndicatorImg.Clear();
                                            myIndicatorImg = null;
                                        }
                                        bSelect = myLibrary.GetNext();
                                    }
                                    myLibrary = null;
                                }
                            }

                            // Dashboard rights decide whether dashboards are read only
                            int iDashboardModifyRight = 4;
                            // The user's Rights_Dashboard value is tested against the modify bit.
                            // If the user row is not found, the read-only flag keeps its previous
                            // value.
                            MaAccessLib.Users myUsers = (MaAccessLib.Users)mahost.CreateObject("Users", oLoginInfo.ToString());
                            myUsers.Clear();
                            myUsers.User_Id = sUID;
                            if (myUsers.Select(1))
                            {
                                // When the modify bit is clear, every dashboard loaded afterwards
                                // is read-only, because LoadDashboardFromINI can only add reasons,
                                // never remove this one.
                                this.readOnlyDashboard = (myUsers.Rights_Dashboard & iDashboardModifyRight) == 0;
                            }
                            myUsers = null;

                            // A generator is created only the first time a user is opened. Later
                            // Opens reuse it, so the user ID, database and image base it was given
                            // are not refreshed.
                            if (m_mapImgGenerators.IndexOfKey(sUID) < 0)
                            {
                                ImgGenerator myImgGenerator = new ImgGenerator();
                                myImgGenerator.SetUserID(sUID);
                                myImgGenerator.SetDB(sDB);
                                myImgGenerator.SetImgBaseRefURL(GetImgBaseRef());
                                m_mapImgGenerators[sUID] = myImgGenerator;
                            }
                        }
                        else
                        {
                            // For this failure only sRet is set; m_mapErrors keeps its previous
                            // text for the user.
                            sRet = "Failed on DBLoginCheck: " + sRtDSN;
                        }
                    }
                }
                else
                {
                    // oRetMsg is appended only when it is a string. Other return types give a
                    // generic text without updating m_mapErrors.
                    if (oRetMsg.GetType() == typeof(string))
                    {
                        sRet = m_mapErrors[sUID] = "Failed on CheckForLoginAccess, return error:" + oRetMsg;
                    }
                    else
                    {
                        sRet = "Failed on CheckForLoginAccess";
                    }
                }
                #endregion
            }
            else
            {
                sRet = "Failed on initialize MaAccess or MaConfig object.";
            }

            return bRes;
        }

        /// <summary>
        /// This take a good guess at getting what the edition currently is based on the installation type
        /// if there is no installation type then the edition is none.
        /// </summary>
        /// <returns></returns>
        private static DSPGenerator.eEditions getEditionFromReg()
        {
            // Any failure ends in EdNone through the catch: a missing key, a non-numeric value or
            // a registry access error. Example: a stored value of '41' parses to 41 and maps to
            // EdProfessionalClient, while '99' falls to the default case.
            try
            {
                RegistryKey rkSettingKey = Registry.LocalMachine.OpenSubKey(REG_KEY_PATH, false);
                if (rkSettingKey != null && rkSettingKey.GetValue(REG_KEY_NAME) != null)
                {
                    // The value is converted to text and parsed, so both string and DWORD registry
                    // values are accepted as long as they read as an integer.
                    switch (Int32.Parse(rkSettingKey.GetValue(REG_KEY_NAME).ToString()))
                    {
                        case ED_PRO_SERV:
                            return DSPGenerator.eEditions.EdProfessionalServer;
                        case ED_PRO_CLIENT:
                            return DSPGenerator.eEditions.EdProfessionalClient;
                        case ED_ENT_SERV:
                            return DSPGenerator.eEditions.EdEnterpriseServer;
                        case ED_ENT_CLIENT:
                            return DSPGenerator.eEditions.EdEnterpriseClient;
                        case ED_STD_SERV:
                            return DSPGenerator.eEditions.EdStandardServer;
                        case ED_STD_CLIENT:
                            return DSPGenerator.eEditions.EdStandardClient;
                        default:
                            return DSPGenerator.eEditions.EdNone;
                    }
                }
                else
                {
                    return DSPGenerator.eEditions.EdNone;
                }

            }
            catch (Exception)
            {
                return eEditions.EdNone;
            }
        }
        /// <summary>
        /// determines if the current edition is one that has reporter on it.
        /// </summary>
        /// <param name="edition"></param>
        /// <returns></returns>
        public static bool isReporterAvailable(DSPGenerator.eEditions edition)
        {
            // Standard editions and EdNone give false, and then MergeReporterURLParams turns
            // reporter placeholders into an empty link.
            if (edition == DSPGenerator.eEditions.EdProfessionalClient
                            || edition == DSPGenerator.eEditions.EdProfessionalServer
                            || edition == DSPGenerator.eEditions.EdEnterpriseClient
                            || edition == DSPGenerator.eEditions.EdEnterpriseServer)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Fills the friendly name and prefix for a currency and the corporate currency prefix. It
        /// returns false, with all three outputs empty, when no corporate currency key was read in
        /// Open. Example: corporate key 'K1' and an empty sCurrencyKey resolve to 'K1'. The name is
        /// then the DisplayValue of the first option whose FieldValue equals 'K1', and both
        /// prefixes come from ReadCurrencyPrefix('K1').
        /// </summary>
        private bool GetCurrencyInfo(string sCurrencyKey, ref string sCurrencyFriendlyName, ref string sCurrencyPrefix, ref string sCorporateCurrencyPrefix,
            OptionAccess optAccess, OpportunityAccess oppAccess)
        {
            bool bRetVal = true;

            sCurrencyFriendlyName = "";
            sCurrencyPrefix = "";
            sCorporateCurrencyPrefix = "";

            string sReadCurrencyKey = sCurrencyKey;
            string sReadCorporateCurrencyKey = m_sCorporateCurrencyKey;

            // The corporate key gates everything, so a specific currency key passed in is also
            // ignored when the corporate key is empty.
            if (0 < sReadCorporateCurrencyKey.Length)
            {
                if (0 == sReadCurrencyKey.Length)
                {
                    sReadCurrencyKey = sReadCorporateCurrencyKey.ToString();
                }

                // When no option matches, the friendly name stays empty while both prefixes are
                // still read.
                foreach (Valraria.Data.Option option in m_CurrencyList)
                {
                    if (0 == option.FieldValue.CompareTo(sReadCurrencyKey))
                    {
                        sCurrencyFriendlyName = option.DisplayValue.ToString();
                        break;
                    }
                }

                // Each prefix is read separately, so the two are equal when sCurrencyKey is empty
                // or equals the corporate key.
                sCurrencyPrefix = oppAccess.ReadCurrencyPrefix(sReadCurrencyKey);
                sCorporateCurrencyPrefix = oppAccess.ReadCurrencyPrefix(sReadCorporateCurrencyKey);
            }
            else
            {
                bRetVal = false;
            }

            return bRetVal;
        }
        /// <summary>
        /// Returns an empty string for a user with no recorded message instead of throwing.
        /// </summary>
        public string GetLastErrorMsg(string sUID)
        {
            string sErrMsg = "";

            if (m_mapErrors.ContainsKey(sUID))
            {
                sErrMsg = m_mapErrors[sUID];
            }

            return sErrMsg;
        }

        /// <summary>
        /// Closes every user's generator and drops the generators, login strings, display orders,
        /// type lists and click-through maps. It keeps the DSN map, user records, group sets,
        /// names, descriptions and error texts. Because login strings are gone, methods that index
        /// m_mapLoginStrings throw for every user until Open runs again.
        /// </summary>
        public void Close()
        {
            IEnumerator<KeyValuePair<string, ImgGenerator>> enumerator = this.m_mapImgGenerators.GetEnumerator();
            enumerator.MoveNext();
            while (enumerator.Current.Value != null)
            {
                KeyValuePair<string, ImgGenerator> curPair = enumerator.Current;

                curPair.Value.Close();
                enumerator.MoveNext();
            }
            m_mapImgGenerators.Clear();
            m_mapLoginStrings.Clear();

            // The inner lists are emptied as well as removed from their maps.
            IEnumerator<KeyValuePair<string, List<KeyValuePair<string, long>>>> displayEnumerator = this.m_listDashboard2DisplayOrder.GetEnumerator();
            while (displayEnumerator.MoveNext())
            {
                displayEnumerator.Current.Value.Clear();
            }
            m_listDashboard2DisplayOrder.Clear();

            IEnumerator<KeyValuePair<string, SortedList<string, int>>> typeEnumerator = m_listDashboard2IndicatorTypes.GetEnumerator();
            while (typeEnumerator.MoveNext())
            {
                typeEnumerator.Current.Value.Clear();
            }
            m_listDashboard2IndicatorTypes.Clear();

            this.m_mapIndicatorClickThrus.Clear();
            this.m_mapIndicatorClickThruMobiles.Clear();
        }
        /// <summary>
        /// Re-applies edited properties to one indicator already loaded for the user and, unless
        /// renderOnly is true, recomputes its metric values before handing it back to the
        /// generator. The runtime ID must already exist in the user's generator, so a prior Open
        /// and page load are required. For an unknown user nothing happens.
        /// </summary>
        public void RefreshIndicator(string sUserID, string sRuntimeID, string dashboardID, KeyIndicatorProperties indicator, bool renderOnly)
        {
            ImgGenerator myImgGenerator = null;
            if (m_mapImgGenerators.ContainsKey(sUserID))
            {
                myImgGenerator = this.m_mapImgGenerators[sUserID];
            }

            if (myImgGenerator != null)
            {
                IndicatorImg myIndicatorImg = myImgGenerator.GetIndicatorImg(sRuntimeID);

                string sIndicatorINI = "";

                // The new properties travel as INI text: the KeyIndicatorProperties object writes
                // itself into a string, and UpdateIniProperties merges that string into the
                // existing image with renderOnly passed through.
                indicator.Write(ref sIndicatorINI);

                myIndicatorImg.UpdateIniProperties(myIndicatorImg, sIndicatorINI, renderOnly);

                // Hidden indicators are neither recomputed nor re-added to the generator.
                if (myIndicatorImg.IsVisible())
                {
                    long lDisplayOrder = myIndicatorImg.GetDisplayOrder();
                    int iIndicatorType = (int)myIndicatorImg.GetIndicatorType();
                    string sIndicatorID = myIndicatorImg.GetIndicatorID();

                    string sDB = m_mapLoginStrings[sUserID];

                    // When set, this right overrides every owner and read-access restriction in
                    // DetermineAccess.
                    bool bAllowModifyPrivateEntries = m_currentUser[sUserID].Rights.AllowModifyOtherUsersPrivateEntries.Value;

                    if (!renderOnly)
                    {
                        // These are the single-metric indicator types. Chart types and any other
                        // code take the group branch below, which walks the indicator's list of
                        // metric IDs.
                        if (iIndicatorType == (int)IndicatorType.TypeAgauage
                            || iIndicatorType == (int)IndicatorType.TypeLgauage
                            || iIndicatorType == (int)IndicatorType.TypeNumGauage
                            || iIndicatorType == (int)IndicatorType.TypeTextIndicator
                            || iIndicatorType == (int)IndicatorType.TypeThermometer
                            || iIndicatorType == (int)IndicatorType.TypeColorBar
                            || iIndicatorType == (int)IndicatorType.TypeListControl)
                        {
                            // A metric ID with no library row returns null, and then nothing is
                            // recomputed for this indicator.
                            MetricProperties myMetric = this.GetMetric(sUserID, sIndicatorID);
                            if (myMetric != null)
                            {
                                // A search metric is hidden (marked private) when the user lacks
                                // read rights for the searched record type, or when the saved
                                // search it references no longer has a catalog entry. An empty
                                // catalog key skips the existence check.
                                if (myMetric.IsSearchMetric)
                                {
                                    myIndicatorImg.SetIsSearchMetric();

                                    bool isRecordsToSearchReadable = false;
                                    // An unknown RecordsToSearch value leaves the flag false and
                                    // so also hides the metric.
                                    switch (myMetric.RecordsToSearch)
                                    {
                                        case MaxFieldOwnerType.Activities:
                                            isRecordsToSearchReadable = true;
                                            break;
                                        case MaxFieldOwnerType.AbEntry:
                                            isRecordsToSearchReadable = m_currentUser[sUserID].Rights.AbEntryRead.Value;
                                            break;
                                        case MaxFieldOwnerType.Campaign:
                                            isRecordsToSearchReadable = m_currentUser[sUserID].Rights.CampaignRead.Value;
                                            break;
                                        case MaxFieldOwnerType.CustomerCase:
                                            isRecordsToSearchReadable = m_currentUser[sUserID].Rights.CustomerServiceRead.Value;
                                            break;
                                        case MaxFieldOwnerType.Opportunity:
                                            isRecordsToSearchReadable = m_currentUser[sUserID].Rights.OpportunityRead.Value;
                                            break;
                                        case MaxFieldOwnerType.Quota:
                                            isRecordsToSearchReadable = m_currentUser[sUserID].Rights.QuotaRead.Value;
                                            break;
                                    }
                                    if (isRecordsToSearchReadable == false)
                                    {
                                        /* User does not have read acess for the type of record being searched */
                                        myIndicatorImg.SetPrivateMetric();
                                    }
                                    // The search catalog is queried with the login info string
                                    // held in sDB, not with a database name.
                                    SearchCatalogAccess search = abMaster.CreateSearchCatalogAccess(sDB);

                                    string catalogKey = search.ReadSearchCatalogKey(myMetric.SavedSearchToUse);
                                    if (!String.IsNullOrEmpty(catalogKey))
                                    {
                                        Valraria.Data.SearchCatalogList searchCatalog = search.ReadList("KEY(" + catalogKey + ")");

                                        if (searchCatalog.Count == 0)
                                        {
                                            /* The search catalog this metric is using does not exist anymore yet the metric is still there */
                                            myIndicatorImg.SetPrivateMetric();
                                        }
                                    }
                                }

                                // Metric-level access is checked after the search checks, and a
                                // NOAC result hides the metric. Values are fetched only when
                                // neither the indicator nor the metric ended up private.
                                string sAccess = DetermineAccess(sUserID, bAllowModifyPrivateEntries, myMetric.Owner, myMetric.ReadAccess);
                                if (sAccess == "NOAC")
                                {
                                    myIndicatorImg.SetPrivateMetric();
                                }
                                else if (!myIndicatorImg.GetPrivateIndicator() && !myIndicatorImg.GetPrivateMetric())
                                {
                                    // List controls receive a DataTable of rows. The other
                                    // single-metric types receive a 'MetricID=value;' string,
                                    // which SetIndicatorValues broadcasts to every user's
                                    // generator.
                                    if (iIndicatorType == (int)IndicatorType.TypeListControl)
                                    {
                                        DataTable metricValues = this.GetMetricValue(sUserID, myMetric, myIndicatorImg.GetIndicatorNumberOfRows(), myIndicatorImg.GetIndicatorFields(), myIndicatorImg.GetIndicatorSortBy(), myIndicatorImg.GetIndicatorSortOrder());
                                        myIndicatorImg.SetValue(metricValues);
                                    }
                                    else
                                    {
                                        string sRtVal = this.GetMetricValue(sUserID, myMetric, iIndicatorType, myIndicatorImg.GetIndicatorSortBy(), myIndicatorImg.GetIndicatorSortOrder());
                                        this.SetIndicatorValues(sRtVal);
                                    }
                                }
                            }
                        }

                        else
                        {
                            // Each listed metric is checked in order. The loop stops at the first
                            // metric with no access, and for search metrics after the first one
                            // whose value was processed; non-search metrics let the loop continue.
                            List<string> sIndicatorList = myIndicatorImg.GetListGroupIndicators();
                            foreach (string sMetricID in sIndicatorList)
                            {
                                MetricProperties myMetric = this.GetMetric(sUserID, sMetricID);
                                if (myMetric != null)
                                {
                                    if (myMetric.IsSearchMetric)
                                    {
                                        myIndicatorImg.SetIsSearchMetric();
                                        // The GroupBy of each search metric is pushed to the image
                                        // in turn, so the last one processed before the loop stops
                                        // is what the image keeps.
                                        myIndicatorImg.SetGroupBy(myMetric.GroupBy);

                                        bool isRecordsToSearchReadable = false;
                                        switch (myMetric.RecordsToSearch)
                                        {
                                            case MaxFieldOwnerType.Activities:
                                                isRecordsToSearchReadable = true;
                                                break;
                                            case MaxFieldOwnerType.AbEntry:
                                                isRecordsToSearchReadable = m_currentUser[sUserID].Rights.AbEntryRead.Value;
                                                break;
                                            case MaxFieldOwnerType.Campaign:
                                                isRecordsToSearchReadable = m_currentUser[sUserID].Rights.CampaignRead.Value;
                                                break;
                                            case MaxFieldOwnerType.CustomerCase:
                                                isRecordsToSearchReadable = m_currentUser[sUserID].Rights.CustomerServiceRead.Value;
                                                break;
                                            case MaxFieldOwnerType.Opportunity:
                                                isRecordsToSearchReadable = m_currentUser[sUserID].Rights.OpportunityRead.Value;
                                                break;
                                            case MaxFieldOwnerType.Quota:
                                                isRecordsToSearchReadable = m_currentUser[sUserID].Rights.QuotaRead.Value;
                                                break;
                                        }
                                        if (isRecordsToSearchReadable == false)
                                        {
                                            /* User does not have read acess for the type of record being searched */
                                            myIndicatorImg.SetPrivateMetric();
                                        }
                                        SearchCatalogAccess search = abMaster.CreateSearchCatalogAccess(sDB);

                                        string catalogKey = search.ReadSearchCatalogKey(myMetric.SavedSearchToUse);
                                        if (!String.IsNullOrEmpty(catalogKey))
                                        {
                                            Valraria.Data.SearchCatalogList searchCatalog = search.ReadList("KEY(" + catalogKey + ")");

                                            if (searchCatalog.Count == 0)
                                            {
                                                /* The search catalog this metric is using does not exist anymore yet the metric is still there */
                                                myIndicatorImg.SetPrivateMetric();
                                            }
                                        }
                                    }

                                    string sAccess = DetermineAccess(sUserID, bAllowModifyPrivateEntries, myMetric.Owner, myMetric.ReadAccess);
                                    if (sAccess == "NOAC")
                                    {
                                        myIndicatorImg.SetPrivateMetric();
                                        break;
                                    }
                                    else if (!myIndicatorImg.GetPrivateIndicator() && !myIndicatorImg.GetPrivateMetric())
                                    {
                                        // A grouped search metric returns
                                        // 'ID=value[s|e|p]count[s|e|p]value[s|e|p]count;'. Without
                                        // the delimiter the result is a plain 'ID=count;' string.
                                        string resultDelimiter = "[s|e|p]";
                                        string sRtVal = this.GetMetricValue(sUserID, myMetric, iIndicatorType, myIndicatorImg.GetIndicatorSortBy(), myIndicatorImg.GetIndicatorSortOrder());

                                        if (myMetric.IsSearchMetric)
                                        {
                                            // The full grouped string is handed to the image
                                            // before it is split, so the image gets the raw group
                                            // list as well as the per-group values set below.
                                            if (sRtVal.Contains(resultDelimiter))
                                            {
                                                myIndicatorImg.SetListGroupIndicators(sRtVal);

                                                string sGroupValue = "";
                                                string sGroupCount = "";
                                                // The part up to '=' and the final character are
                                                // dropped, and the remainder is consumed as
                                                // alternating group value and count. Example:
                                                // 'M7=East[s|e|p]3[s|e|p]West[s|e|p]5;' yields East
                                                // with 3 and West with 5. Each pair becomes a
                                                // synthetic indicator named after its group value
                                                // under the key M7East or M7West.
                                                sRtVal = sRtVal.Substring(sRtVal.IndexOf('=') + 1);
                                                sRtVal = sRtVal.Substring(0, sRtVal.Length - 1);
                                                int resultDelimiterIndex = sRtVal.IndexOf(resultDelimiter);
                                                while (resultDelimiterIndex > -1)
                                                {
                                                    sGroupValue = sRtVal.Substring(0, resultDelimiterIndex);
                                                    sRtVal = sRtVal.Substring(resultDelimiterIndex + resultDelimiter.Length);

                                                    resultDelimiterIndex = sRtVal.IndexOf(resultDelimiter);

                                                    if (resultDelimiterIndex > -1)
                                                    {
                                                        sGroupCount = sRtVal.Substring(0, resultDelimiterIndex);
                                                        sRtVal = sRtVal.Substring(resultDelimiterIndex + resultDelimiter.Length);

                                                        resultDelimiterIndex = sRtVal.IndexOf(resultDelimiter);
                                                    }
                                                    else
                                                    {
                                                        sGroupCount = sRtVal;
                                                    }

                                                    this.m_mapIndicatorNames[myMetric.MetricID + sGroupValue] = sGroupValue;
                                                    this.SetIndicatorValues((myMetric.MetricID + sGroupValue), sGroupCount);

                                                    // Each group gets its own click-through, derived
                                                    // from the metric's template link and stored under
                                                    // the same synthetic key as the group's name.
                                                    if (this.m_mapIndicatorClickThrus != null && this.m_mapIndicatorClickThrus.ContainsKey(sMetricID))
                                                    {
                                                        if (!String.IsNullOrEmpty(myMetric.GroupBy) && !String.IsNullOrEmpty(sGroupCount))
                                                        {
                                                            this.m_mapIndicatorClickThrus[myMetric.MetricID + sGroupValue] = ProcessClickThru(sUserID, this.m_mapIndicatorClickThrus[sMetricID], myMetric.GroupBy, sGroupCount, m_eDashboardType);
                                                        }
                                                        else
                                                        {
                                                            this.m_mapIndicatorClickThrus[myMetric.MetricID + sGroupValue] = ProcessClickThru(sUserID, this.m_mapIndicatorClickThrus[sMetricID], m_eDashboardType);
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                            else
                                            {
                                                // Without groups the value string is broadcast as
                                                // is, and the metric's own click-through is expanded
                                                // in place for the current page type.
                                                this.SetIndicatorValues(sRtVal);
                                                if (this.m_mapIndicatorClickThrus != null && this.m_mapIndicatorClickThrus.ContainsKey(sMetricID))
                                                {
                                                    this.m_mapIndicatorClickThrus[sMetricID] = ProcessClickThru(sUserID, this.m_mapIndicatorClickThrus[sMetricID], m_eDashboardType);
                                                }
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            this.SetIndicatorValues(sRtVal);
                                        }
                                    }
                                }
                            }
                        }

                        // Names are pushed only when values were recomputed. Click-throughs below
                        // are pushed even for render-only calls, unless the static mode is
                        // 'print'.
                        myIndicatorImg.SetIndicatorNames(m_mapIndicatorNames);
                    }

                    /* Load up the global indicator name and drill through */
                    if (mode != "print")
                    {
                        myIndicatorImg.SetIndicatorClickThrus(this.m_mapIndicatorClickThrus);
                    }

                    // Hands the updated image back to the generator under the same dashboard and
                    // runtime IDs.
                    myImgGenerator.AddIndicatorImage(dashboardID, sRuntimeID, myIndicatorImg);

                }
            }
        }
        /// <summary>
        /// Returns null when the user has no generator; otherwise it returns the generator's bytes
        /// for that runtime ID.
        /// </summary>
        public byte[] GetImgBytesStream(string sUserID, string sRuntimeID)
        {
            byte[] byteStream = null;

            ImgGenerator myImgGenerator = null;
            if (m_mapImgGenerators.ContainsKey(sUserID))
            {
                myImgGenerator = this.m_mapImgGenerators[sUserID];
            }

            if (myImgGenerator != null)
            {
                byteStream = myImgGenerator.GetIndicatorImgBytesStream(sRuntimeID);
            }

            return byteStream;
        }
        /// <summary>
        /// Stores the string for replay by LoadDashboardFromINI and forwards it to every user's
        /// generator, not only the caller's. Values computed for one user therefore reach all
        /// loaded generators.
        /// </summary>
        public void SetIndicatorValues(string sValuepairs)
        {
            this.m_sLastValuePairs = sValuepairs;
            foreach (KeyValuePair<string, ImgGenerator> curPair in m_mapImgGenerators)
            {
                curPair.Value.SetIndicatorValue(sValuepairs);
            }
        }
        /// <summary>
        /// Pushes one named value to every generator. Unlike the other overload, it is not
        /// remembered for later reloads.
        /// </summary>
        public void SetIndicatorValues(string name, string value)
        {
            foreach (KeyValuePair<string, ImgGenerator> curPair in m_mapImgGenerators)
            {
                curPair.Value.SetIndicatorValue(name, value);
            }
        }
        /// <summary>
        /// iType 2 selects the mobile map and any other value the Windows-client map. An ID that
        /// Open did not load throws KeyNotFoundException from the SortedList indexer.
        /// </summary>
        public string GetClickThru(int iType, string indicatorID)
        {
            string sClickThru = "";

            if (iType == 2)		// ClickThruMobile
            {
                sClickThru = this.m_mapIndicatorClickThruMobiles[indicatorID];
            }
            else
            {
                sClickThru = this.m_mapIndicatorClickThrus[indicatorID];
            }
            return sClickThru;
        }
        /// <summary>
        /// Looks up one dashboard row by ID and parses its INI, returning null when no row matches.
        /// The wireless flag is stored in the row's Extension rather than in the INI, so it is
        /// copied separately. Throws KeyNotFoundException if the user was not opened.
        /// </summary>
        public DashboardProperties GetDashboard(string userID, string dashboardID)
        {
            DashboardProperties theDashboard = null;

            string db = m_mapDSNs[userID];
            string oDBLoginInfo = m_mapLoginStrings[userID];

            MaAccessLib.Library myLibrary = (Library)mahost.CreateObject("Library", oDBLoginInfo);

            myLibrary.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_DashBoard_Template;
            myLibrary.Item_Id = dashboardID;

            // Select(1) is used where one row is looked up by its Item_Id; Select(0) is used where
            // all rows of a type are walked with GetNext.
            if (myLibrary.Select(1))
            {
                object oReturn = myLibrary.Data;
                string sINI = System.Text.Encoding.UTF8.GetString((byte[])oReturn);

                DashboardProperties myProp = new DashboardProperties();
                myProp.Read(sINI);

                // Any Extension other than 'NotAvailableForWireless', including an empty one,
                // means the dashboard is available for wireless.
                myProp.AvailableForWireless = myLibrary.Extension == "NotAvailableForWireless" ? false : true;

                theDashboard = myProp;
            }
            myLibrary.EndSelect();

            if (myLibrary != null)
            {
                myLibrary = null;
            }

            return theDashboard;
        }
        /// <summary>
        /// Appends a MetricProperties for every metric template row to the caller's list without
        /// clearing the list first. MetricID and IndicatorTitle come from the row's Item_Id and
        /// Name and override anything in the INI.
        /// </summary>
        public void GetMetrics(string userID, ref ArrayList metricsArray)
        {
            string db = m_mapDSNs[userID];
            string oDBLoginInfo = m_mapLoginStrings[userID];

            MaAccessLib.Library myLibrary = (Library)mahost.CreateObject("Library", oDBLoginInfo);

            myLibrary.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_Metric_Template;

            // Unlike Open, this loop casts Data to a byte array without checking its type.
            bool bSelect = myLibrary.Select(0);
            while (bSelect)
            {
                object oReturn = myLibrary.Data;
                string sINI = System.Text.Encoding.UTF8.GetString((byte[])oReturn);

                MetricProperties myProp = new MetricProperties();
                myProp.Read(sINI);
                myProp.MetricID = myLibrary.Item_Id;
                myProp.IndicatorTitle = myLibrary.Name;

                metricsArray.Add(myProp);

                bSelect = myLibrary.GetNext();
            }
            myLibrary.EndSelect();
            if (myLibrary != null)
            {
                myLibrary = null;
            }
        }
        /// <summary>
        /// Parses the single metric template row whose ID is metricID, the same way GetMetrics
        /// does. Returns null when no such row exists, and callers treat null as nothing to show.
        /// </summary>
        public MetricProperties GetMetric(string userID, string metricID)
        {
            MetricProperties theMetric = null;

            string db = m_mapDSNs[userID];
            string oDBLoginInfo = m_mapLoginStrings[userID];

            MaAccessLib.Library myLibrary = (Library)mahost.CreateObject("Library", oDBLoginInfo);
            myLibrary.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_Metric_Template;
            myLibrary.Item_Id = metricID;

            // The row's Item_Id and Name replace the INI's ID and title, so the returned metric
            // always carries its library identity.
            if (myLibrary.Select(1))
            {
                object oReturn = myLibrary.Data;
                string sINI = System.Text.Encoding.UTF8.GetString((byte[])oReturn);

                MetricProperties myProp = new MetricProperties();
                myProp.Read(sINI);

                myProp.MetricID = myLibrary.Item_Id;
                myProp.IndicatorTitle = myLibrary.Name;

                theMetric = myProp;
            }
            myLibrary.EndSelect();

            if (myLibrary != null)
            {
                myLibrary = null;
            }
            return theMetric;
        }
        /// <summary>
        /// Updates the metric row with the same ID or, when none exists, inserts a new one and
        /// writes the assigned Item_Id back into metric.MetricID. SaveDashboard relies on that
        /// write-back. Returns true only when Update or Insert succeeds.
        /// </summary>
        public bool SaveMetric(string userID, MetricProperties metric)
        {
            bool bRes = false;

            string db = m_mapDSNs[userID];
            string oDBLoginInfo = m_mapLoginStrings[userID];

            MaAccessLib.Library myLibrary = (Library)mahost.CreateObject("Library", oDBLoginInfo);
            myLibrary.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_Metric_Template;
            myLibrary.Item_Id = metric.MetricID;

            // An empty or unknown MetricID finds no row and takes the insert path.
            if (myLibrary.Select(1))
            {
                #region Save to Existing Item
                if (metric.Owner.Length > 0)
                {
                    // A non-empty owner makes the row private to that owner. An empty owner makes
                    // it public but leaves any earlier Owner_Id on the row untouched.
                    myLibrary.Owner_Id = metric.Owner;
                    myLibrary.Private = 1;
                }
                else
                {
                    myLibrary.Private = 0;
                }

                string sINI = "";
                metric.Write(ref sINI);

                byte[] arrByteStream = System.Text.Encoding.UTF8.GetBytes(sINI);

                // Data and Size must agree, and Size is the UTF-8 byte count of the INI text, not
                // its character count. Example: 'é' is one character but two bytes.
                myLibrary.Data = arrByteStream;
                myLibrary.Size = arrByteStream.Length;

                // On update the row keeps its stored Name; only ownership, privacy and Data
                // change.
                if (myLibrary.Update())
                {
                    bRes = true;
                }
                myLibrary.EndSelect();

                #endregion
            }
            else
            {
                #region Create New Library Item
                // New rows get Status 1 and the metric title as their Name.
                myLibrary.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_Metric_Template;
                myLibrary.Status = 1;
                myLibrary.Name = metric.IndicatorTitle;

                if (metric.Owner.Length > 0)
                {
                    myLibrary.Owner_Id = metric.Owner;
                    myLibrary.Private = 1;
                }
                else
                {
                    myLibrary.Private = 0;
                }

                string sINI = "";
                metric.Write(ref sINI);

                byte[] arrByteStream = System.Text.Encoding.UTF8.GetBytes(sINI);

                myLibrary.Data = arrByteStream;
                myLibrary.Size = arrByteStream.Length;

                #region Insert metric
                // The new Item_Id is read back only after a successful Insert. On failure
                // metric.MetricID stays as it was.
                if (myLibrary.Insert())
                {
                    bRes = true;
                    metric.MetricID = myLibrary.Item_Id;
                }
                #endregion

                #endregion
            }

            if (myLibrary != null)
            {
                myLibrary = null;
            }

            return bRes;
        }
        /// <summary>
        /// Deletes a metric template only when no dashboard still needs it, and returns true only
        /// when a row was deleted. In the dashboard given by dashboardID one reference is expected,
        /// the indicator being changed, so the metric counts as used only from a second reference.
        /// In any other dashboard a single reference is enough. Example: the metric appears twice
        /// on the current dashboard, the count is 2, and the metric is kept.
        /// </summary>
        public bool DeleteMetric(string userID, string dashboardID, string metricID)
        {
            bool bRes = false;
            bool bIndicatorUsed = false;

            string oDBLoginInfo = m_mapLoginStrings[userID];

            MaAccessLib.Library myLibrary = (Library)mahost.CreateObject("Library", oDBLoginInfo);

            /* Check which dashboards use this metric first*/
            myLibrary.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_DashBoard_Template;
            bool bSelect = myLibrary.Select(0);
            while (bSelect)
            {
                object oReturn = myLibrary.Data;
                string sINI = System.Text.Encoding.UTF8.GetString((byte[])oReturn);

                DashboardProperties myProp = new DashboardProperties();
                myProp.Read(sINI);

                // The dashboard ID is compared with the ID inside each dashboard's INI, not with
                // the library row's Item_Id.
                if (myProp.Dashboard_ID == dashboardID)
                {
                    // Count number of key indicators in current dashboard and see how many use this indicator.
                    // One usage is the current, which is about to be changed to another type
                    int iCurrentIndicatorUses = 0;

                    for (int i = 0; i < myProp.GetNumberOfKeyIndicators(); i++)
                    {
                        KeyIndicatorProperties curKI = myProp.GetKeyIndicatorByIndex(i);

                        // A reference is either the indicator's own ID or any CompoundIndicators
                        // text that contains the metric ID as a substring.
                        if (curKI.IndicatorID == metricID || (!String.IsNullOrEmpty(curKI.CompoundIndicators) && curKI.CompoundIndicators.Contains(metricID)))
                        {
                            iCurrentIndicatorUses++;
                        }
                    }
                    // The count is reset for each dashboard, so only references on the current
                    // dashboard itself count toward the second-use rule.
                    bIndicatorUsed = iCurrentIndicatorUses > 1;
                }
                else
                {
                    for (int i = 0; i < myProp.GetNumberOfKeyIndicators(); i++)
                    {
                        KeyIndicatorProperties curKI = myProp.GetKeyIndicatorByIndex(i);
                        if (curKI.IndicatorID == metricID || (!String.IsNullOrEmpty(curKI.CompoundIndicators) && curKI.CompoundIndicators.Contains(metricID)))
                        {
                            bIndicatorUsed = true;
                            break;
                        }
                    }
                }

                // The scan stops at the first dashboard that keeps the metric in use.
                if (bIndicatorUsed)
                {
                    break;
                }
                bSelect = myLibrary.GetNext();
            }
            myLibrary.EndSelect();

            if (!bIndicatorUsed)
            {
                // Clear resets the search fields left over from the dashboard walk before the
                // single-row lookup by ID.
                myLibrary.Clear();
                myLibrary.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_Metric_Template;
                myLibrary.Item_Id = metricID;
                if (myLibrary.Select(1))
                {
                    // Rows whose Status is 0 are not deleted, and the result stays false.
                    if (myLibrary.Status != 0)
                    {
                        myLibrary.Delete();
                        bRes = true;
                    }
                }
                myLibrary.EndSelect();
            }

            if (myLibrary != null)
            {
                myLibrary = null;
            }
            return bRes;
        }
        /// <summary>
        /// Returns the image map markup of one loaded indicator, or an empty string when the user
        /// has no generator.
        /// </summary>
        public string GetClickThruMap(string userID, string sRuntimeID)
        {
            string sRtVal = "";

            ImgGenerator myImgGenerator = null;
            if (m_mapImgGenerators.ContainsKey(userID))
            {
                myImgGenerator = this.m_mapImgGenerators[userID];
            }

            if (myImgGenerator != null)
            {
                IndicatorImg myIndicatorImg = myImgGenerator.GetIndicatorImg(sRuntimeID);
                sRtVal = myIndicatorImg.GetClickMap();
            }

            return sRtVal;
        }
        /// <summary>
        /// With an empty dashboardName, the existing row with dashboardProp.Dashboard_ID is
        /// overwritten, and the result is false if that row does not exist. With a name, a new
        /// dashboard is inserted and its new ID is written back into dashboardProp. Returns false
        /// immediately if the Library object cannot be created.
        /// </summary>
        public bool SaveDashboard(string userID, string dashboardName, ref DashboardProperties dashboardProp)
        {
            bool bRes = false;

            string db = m_mapDSNs[userID];
            string oDBLoginInfo = m_mapLoginStrings[userID];

            MaAccessLib.Library newDashboardAccess = (Library)mahost.CreateObject("Library", oDBLoginInfo);
            if (newDashboardAccess == null)
            {
                return bRes;
            }

            if (String.IsNullOrEmpty(dashboardName))
            {
                #region Save to existing dashboard.
                newDashboardAccess.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_DashBoard_Template;

                newDashboardAccess.Item_Id = dashboardProp.Dashboard_ID;
                // The existing row's Name is taken from dashboardProp.Dashboard_Name, so renaming
                // happens through the properties rather than through dashboardName.
                if (newDashboardAccess.Select(1))
                {
                    newDashboardAccess.Name = dashboardProp.Dashboard_Name;
                    // An empty Extension marks the dashboard as available for wireless;
                    // GetDashboard and GetDashboardINIFromDB read the flag back from here.
                    newDashboardAccess.Extension = dashboardProp.AvailableForWireless ? "" : "NotAvailableForWireless";

                    if (dashboardProp.Owner.Length > 0)
                    {
                        newDashboardAccess.Owner_Id = dashboardProp.Owner;
                        newDashboardAccess.Private = 1;
                    }
                    else
                    {
                        newDashboardAccess.Private = 0;
                    }

                    string sINI = "";
                    dashboardProp.Write(ref sINI);

                    byte[] arrByteStream = System.Text.Encoding.UTF8.GetBytes(sINI);

                    newDashboardAccess.Data = arrByteStream;
                    newDashboardAccess.Size = arrByteStream.Length;

                    if (newDashboardAccess.Update())
                    {
                        bRes = true;
                    }
                    newDashboardAccess.EndSelect();
                }
                #endregion
            }
            else
            {
                #region Save as a new dashboard.
                // The new row's Name and the INI's Dashboard_Name are both set from dashboardName.
                newDashboardAccess.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_DashBoard_Template;
                newDashboardAccess.Name = dashboardName;
                newDashboardAccess.Extension = dashboardProp.AvailableForWireless ? "" : "NotAvailableForWireless";

                if (dashboardProp.Owner.Length > 0)
                {
                    newDashboardAccess.Owner_Id = dashboardProp.Owner;
                    newDashboardAccess.Private = 1;
                }
                else
                {
                    newDashboardAccess.Private = 0;
                }


                // Maps each original search metric ID to its copy. A metric used by several
                // visible indicators of the new dashboard is therefore copied once, and all of
                // them point to the same copy. Non-search metrics and hidden indicators keep their
                // original IDs.
                Hashtable metricConversionList = new Hashtable();
                for (int iCurIndcator = 0; iCurIndcator < dashboardProp.GetNumberOfKeyIndicators(); iCurIndcator++)
                {
                    KeyIndicatorProperties curKI = dashboardProp.GetKeyIndicatorByIndex(iCurIndcator);
                    if (curKI.IndicatorVisible)
                    {
                        string metricID = "";
                        if (curKI.IndicatorDisplayType == (int)IndicatorType.TypeJSBarChart || curKI.IndicatorDisplayType == (int)IndicatorType.TypeJSPieChart)
                        {
                            // Chart indicators hold a ';'-separated list. Only its first ID is
                            // examined, and if that metric is copied, CompoundIndicators is
                            // replaced by the single new ID.
                            string[] metricIDs = curKI.CompoundIndicators.Split(";".ToCharArray());
                            if (metricIDs.Length > 0)
                            {
                                metricID = metricIDs[0];
                            }
                        }
                        else
                        {
                            metricID = curKI.IndicatorID;
                        }
                        // An ID with no library row returns null here and is left unchanged.
                        MetricProperties metric = this.GetMetric(userID, metricID);
                        if (metric != null && metric.IsSearchMetric)
                        {
                            string newMetricID = "";
                            if (!metricConversionList.Contains(metricID))
                            {
                                // The copy is made public by clearing owner and read access, and
                                // its empty MetricID makes SaveMetric insert a new row.
                                MetricProperties newMetric = new MetricProperties(metric);
                                newMetric.MetricID = "";
                                newMetric.Owner = "";
                                newMetric.ReadAccess = "";

                                /* Make sure we are not using an existing name */
                                bool bSelect = true;
                                string curMetricName = newMetric.IndicatorTitle;
                                MaAccessLib.Library checkName = (Library)mahost.CreateObject("Library", oDBLoginInfo);
                                // Finds a free name by probing the library and renaming until no
                                // metric template row has the current name. Example: 'Sales' taken
                                // gives 'Sales - Copy', and taken again gives 'Sales - Copy(2)'.
                                // If that is taken too, the number between the last parentheses is
                                // parsed and incremented, and the text before the last '-', minus
                                // one character, is kept, giving 'Sales - Copy(3)'.
                                while (bSelect)
                                {
                                    checkName.Clear();
                                    checkName.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_Metric_Template;
                                    checkName.Name = curMetricName;
                                    if (checkName.Select(1))
                                    {
                                        if (curMetricName.Contains(" - Copy("))
                                        {
                                            int start = curMetricName.LastIndexOf("(");
                                            int end = curMetricName.LastIndexOf(")");

                                            string number = curMetricName.Substring(start + 1, end - start - 1);
                                            string incrementedNumber = (Convert.ToInt32(number) + 1).ToString();

                                            curMetricName = curMetricName.Substring(0, curMetricName.LastIndexOf("-") - 1) + " - Copy(" + incrementedNumber + ")";

                                        }
                                        else if (curMetricName.Contains(" - Copy"))
                                        {
                                            curMetricName += "(2)";
                                        }
                                        else
                                        {
                                            curMetricName += " - Copy";
                                        }
                                    }
                                    else
                                    {
                                        bSelect = false;
                                    }
                                }
                                checkName.EndSelect();

                                newMetric.IndicatorTitle = curMetricName;
                                // The save result is not checked. The conversion list records
                                // whatever MetricID the copy holds afterwards, which stays empty
                                // if the insert failed.
                                this.SaveMetric(userID, newMetric);

                                newMetricID = newMetric.MetricID;

                                metricConversionList.Add(metricID, newMetricID);

                            }
                            else
                            {
                                newMetricID = metricConversionList[metricID].ToString();
                            }

                            if (curKI.IndicatorDisplayType == (int)IndicatorType.TypeJSBarChart || curKI.IndicatorDisplayType == (int)IndicatorType.TypeJSPieChart)
                            {
                                curKI.CompoundIndicators = newMetricID;
                            }
                            else
                            {
                                curKI.IndicatorID = newMetricID;
                            }
                        }
                    }
                }

                string sINI = "";
                // The properties object passed by the caller is renamed as well, so the caller
                // sees the new name after the call.
                dashboardProp.Dashboard_Name = dashboardName;
                dashboardProp.Write(ref sINI);

                byte[] arrByteStream = System.Text.Encoding.UTF8.GetBytes(sINI);

                newDashboardAccess.Data = arrByteStream;
                newDashboardAccess.Size = arrByteStream.Length;

                // Insert assigns the dashboard ID, but the INI was written before that ID existed.
                // The INI is therefore rewritten with the ID set and saved again with Update, and
                // only the Insert result decides the return value.
                if (newDashboardAccess.Insert())
                {
                    bRes = true;
                    dashboardProp.Dashboard_ID = newDashboardAccess.Item_Id;

                    /* Must update the new dashboard for the indicator item_id that were copied*/
                    dashboardProp.Write(ref sINI);

                    arrByteStream = System.Text.Encoding.UTF8.GetBytes(sINI);

                    newDashboardAccess.Data = arrByteStream;
                    newDashboardAccess.Size = arrByteStream.Length;
                    newDashboardAccess.Update();

                }

                #endregion
            }

            if (newDashboardAccess != null)
            {
                newDashboardAccess = null;
            }

            return bRes;
        }
        /// <summary>
        /// Deletes the dashboard row with that ID and returns true only if the row existed. Metrics
        /// the dashboard used stay in the library.
        /// </summary>
        public bool DeleteDashboard(string userID, string dashboardID)
        {
            bool bRes = false;

            string db = m_mapDSNs[userID];
            string oDBLoginInfo = m_mapLoginStrings[userID];

            MaAccessLib.Library deleteDashboardAccess = (Library)mahost.CreateObject("Library", oDBLoginInfo);
            if (deleteDashboardAccess == null)
            {
                return bRes;
            }

            deleteDashboardAccess.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_DashBoard_Template;

            deleteDashboardAccess.Item_Id = dashboardID;

            // Delete's own result is not consulted; finding the row is enough for true.
            if (deleteDashboardAccess.Select(1))
            {
                deleteDashboardAccess.Delete();
                bRes = true;
            }
            deleteDashboardAccess.EndSelect();

            if (deleteDashboardAccess != null)
            {
                deleteDashboardAccess = null;
            }

            return bRes;
        }


        /// <summary>
        /// Handles a full page request: opens the user, picks the dashboard from the library, loads
        /// its indicators and renders HTML. Any failure returns the error page template with
        /// [ERROR] replaced, so callers always get HTML. It first resets the static mode to an
        /// empty string, which means click-throughs are attached.
        /// </summary>
        public string GetDashboardPage(DashboardPageType eType, string sDB, string sUserID, string sPassword, string sDashboardID, string sParameters, ref DashboardProperties dashboardProperties)
        {
            mode = "";

            String sMsg;
            String sServer = "";
            if (!Open(sDB, sUserID, sPassword, out sServer, out sMsg))
            {
                // The login failure text gets server, database and user filled into the resource
                // format. Open's own message is appended after a <BR> when there is one.
                String sError = String.Format(Resource1.MSG_ERROR_SERVER_LOGIN_FAILED, sServer, sDB, sUserID);
                if (0 < sMsg.Length)
                {
                    sError += "<BR>" + sMsg;
                }
                String sErrorPage = Resource1.Error_Page_HTML;
                sErrorPage = sErrorPage.Replace("[ERROR]", sError);
                return sErrorPage;
            }

            string sDashboardsInIni;
            string sParseedPage = "";
            // sDashboardID is both passed in and overwritten with the resolved ID; an empty
            // request becomes the last viewed or the first visible dashboard.
            if (this.GetDashboardINIFromDB(eType, sUserID, sDashboardID, out sDashboardID, out sDashboardsInIni))
            {
                if (this.LoadDashboardFromINI(eType, sUserID, sDashboardID, sDashboardsInIni, ref dashboardProperties))
                {
                    int refreshInterval = this.GetRefreshInterval(sUserID);
                    // The refresh interval comes from configuration and is read for each page
                    // request.
                    sParseedPage = this.GenerateHTMLCode(sDashboardID, sUserID, sParameters, refreshInterval);
                    this.m_sCurrentDashboardID = sDashboardID;

                    /* If nothing has been modified, return this back */
                    if (!dashboardProperties.Modified)
                    {
                        // Unmodified properties are filled from the library row chosen in
                        // GetDashboardINIFromDB. Public rows clear owner and read access, while
                        // private rows report the row owner and keep the read access read from the
                        // INI.
                        dashboardProperties.AvailableForWireless = this.m_bAvailableForWireless;
                        if (m_iPrivate == 0)
                        {
                            dashboardProperties.Owner = "";
                            dashboardProperties.ReadAccess = "";
                        }
                        else
                        {
                            dashboardProperties.Owner = this.m_sOwnerID;
                        }
                    }
                }
                else
                {
                    String sErrorPage = Resource1.Error_Page_HTML;
                    sParseedPage = sErrorPage.Replace("[ERROR]", this.GetLastErrorMsg(sUserID));
                }
            }
            else
            {
                String sErrorPage = Resource1.Error_Page_HTML;
                // Here sDashboardsInIni holds the error message, because GetDashboardINIFromDB
                // returns its message through the same out parameter as the INI.
                sParseedPage = sErrorPage.Replace("[ERROR]", sDashboardsInIni);
            }

            return sParseedPage;
        }
        /// <summary>
        /// Works like GetDashboardPage but renders the INI text passed in kinFile instead of
        /// reading the library. The dashboard list and the wireless, private and owner fields from
        /// a library row are therefore not refreshed.
        /// </summary>
        public string LoadDashboardPage(DashboardPageType eType, string sDB, string sUserID, string sPassword, string sDashboardID, string sParameters, string kinFile, DashboardProperties dashboardProperties)
        {
            mode = "";

            String sMsg;
            String sServer = "";
            if (!Open(sDB, sUserID, sPassword, out sServer, out sMsg))
            {
                String sError = String.Format(Resource1.MSG_ERROR_SERVER_LOGIN_FAILED, sServer, sDB, sUserID);
                if (0 < sMsg.Length)
                {
                    sError += "<BR>" + sMsg;
                }
                String sErrorPage = Resource1.Error_Page_HTML;
                sErrorPage = sErrorPage.Replace("[ERROR]", sError);
                return sErrorPage;
            }

            string sDashboardsInIni = "";
            string sParseedPage = "";
            sDashboardsInIni = kinFile;

            m_eDashboardPageType = eType;
            m_eDashboardType = eType;

            if (this.LoadDashboardFromINI(eType, sUserID, sDashboardID, sDashboardsInIni, ref dashboardProperties))
            {
                // The same rendering path as GetDashboardPage follows, so the output differs only
                // in where the INI came from.
                int refreshInterval = this.GetRefreshInterval(sUserID);
                sParseedPage = this.GenerateHTMLCode(sDashboardID, sUserID, sParameters, refreshInterval);
                this.m_sCurrentDashboardID = sDashboardID;

                /* If nothing has been modified, return this back */
                if (!dashboardProperties.Modified)
                {
                    // Unmodified properties are returned as available for wireless with no owner,
                    // since no library row was consulted.
                    dashboardProperties.AvailableForWireless = true;
                    dashboardProperties.Owner = "";
                }
            }
            else
            {
                String sErrorPage = Resource1.Error_Page_HTML;
                sParseedPage = sErrorPage.Replace("[ERROR]", this.GetLastErrorMsg(sUserID));
            }

            return sParseedPage;
        }
        /// <summary>
        /// Re-renders the indicators already held in the user's generator without logging in again,
        /// so a previous Open and page load for sUserID are required. sMode is stored in the static
        /// mode field; 'print' suppresses click-throughs on later loads and renders.
        /// </summary>
        public string LoadCachedDashboardPage(DashboardPageType eType, string sDB, string sUserID, string sPassword, string sDashboardID, string sParameters, ref DashboardProperties dashboardProperties, string sMode)
        {
            mode = sMode;

            /* retrieve once, and re-use for every indicator on the dashboard. */
            dashboardProperties = this.GetDashboard(sUserID, sDashboardID);

            // dashboardProperties is replaced by the library copy, discarding what the caller
            // passed. Each cached image whose indicator ID is found there gets its properties
            // reapplied in render-only mode and is redrawn.
            ImgGenerator myImgGenerator = null;
            if (m_mapImgGenerators.ContainsKey(sUserID))
            {
                myImgGenerator = m_mapImgGenerators[sUserID];
                if (myImgGenerator != null)
                {
                    // Images whose indicator ID no longer exists in the stored dashboard are left
                    // as they are.
                    IEnumerator<KeyValuePair<string, IndicatorImg>> indicatorImgList = myImgGenerator.GetIndicatorImgs().GetEnumerator();
                    while (indicatorImgList != null && indicatorImgList.MoveNext())
                    {
                        IndicatorImg refreshImg = indicatorImgList.Current.Value;
                        KeyIndicatorProperties kip = dashboardProperties.GetKeyIndicatorByID(refreshImg.GetIndicatorID());
                        if (kip != null)
                        {
                            String sIndicatorINI = "";
                            kip.Write(ref sIndicatorINI);

                            refreshImg.UpdateIniProperties(refreshImg, sIndicatorINI, true);

                            refreshImg.RenderImg();
                        }
                    }
                }
            }

            // The page is generated even when the user has no generator; the panel is then empty.
            int refreshIntervalCache = this.GetRefreshInterval(sUserID);
            string sParseedPageCache = this.GenerateHTMLCode(sDashboardID, sUserID, sParameters, refreshIntervalCache);
            this.m_sCurrentDashboardID = sDashboardID;

            return sParseedPageCache;
        }
        /// <summary>
        /// Lists the dashboards visible to the user and returns one INI in sOut: the requested
        /// dashboard, or with no request the last viewed one, or else the first visible row. On
        /// failure sOut holds an error text instead, and the result is false. It also records the
        /// chosen row's wireless, private and owner values and saves its ID as the last viewed
        /// dashboard for this page type.
        /// </summary>
        private bool GetDashboardINIFromDB(DashboardPageType eType, string sUserID, string sRefDashboardID, out string sRtDashboardID, out string sOut)
        {
            this.m_listDashboards.Clear();

            bool bRes = false;

            // Both page-type fields are set here, before any early return, so a failed lookup
            // still changes how the next page renders.
            this.m_eDashboardPageType = eType;
            this.m_eDashboardType = eType;

            sOut = "";
            sRtDashboardID = "";
            // Returns the load-failure message when the user has not been opened.
            if (!this.m_mapLoginStrings.ContainsKey(sUserID) && !m_mapDSNs.ContainsKey(sUserID))
            {
                sOut = Resource1.MSG_ERROR_FAILED_LOAD_DASHBOARD_DB;
                return bRes;
            }

            // The selected user's maps are indexed directly, so both the DSN and the login string
            // must exist for this user.
            string DBName = m_mapDSNs[sUserID];
            string oDBLoginInfo = m_mapLoginStrings[sUserID];

            string sMethod = "Library";
            MaAccessLib.Library myLibrary = (MaAccessLib.Library)mahost.CreateObject(sMethod, oDBLoginInfo);
            if (myLibrary == null)
            {
                sOut = Resource1.MSG_ERROR_FAILED_INIT_MAACCESS;
                return bRes;
            }

            sMethod = "Config";
            MaAccessLib.Config myConfig = (MaAccessLib.Config)mahost.CreateObject(sMethod, oDBLoginInfo);

            string configOptionSetKey = "KEY_INDICATORS";
            string configOptionValueKey = "LastViewDashboard";
            string configOption = "KEY_INDICATORS";

            // Each page type remembers its own last viewed dashboard under a separate value name
            // in the KEY_INDICATORS config set, so different clients do not overwrite each other's
            // choice.
            switch (eType)
            {
                case DashboardPageType.DSPType_MobileDevice:
                    configOptionValueKey = "ModbileLastViewDashboard";
                    break;
                case DashboardPageType.DSPType_WebAccess:
                    configOptionValueKey = "WebLastViewDashboard";
                    break;
                case DashboardPageType.DSPType_VistaGadget:
                    configOptionValueKey = "VSTGLastViewDashboard";
                    break;
                default:
                    configOptionValueKey = "WindowsLastViewDashboard";
                    break;
            }

            // The stored value is used only when the caller asked for no specific dashboard. A
            // missing value becomes an empty string, which means the first visible dashboard.
            if (sRefDashboardID.Length <= 0 && myConfig != null)
            {
                myConfig.GetConfigValueStr(configOptionSetKey, sUserID, configOption, configOptionValueKey, out sRefDashboardID);
                if (sRefDashboardID == null)
                {
                    sRefDashboardID = "";
                }
            }

            #region Try to get specified or the default Dashboard from DB
            myLibrary.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_DashBoard_Template;

            // for mobile we need to omit the filtering cascade.
            if (eType == DashboardPageType.DSPType_MobileDevice)
            {
                myLibrary.Extension = "";
            }

            bool bSelect = myLibrary.Select(0);

            string DB = m_mapLoginStrings[sUserID];
            bool bAllowModifyPrivateEntries = m_currentUser[sUserID].Rights.AllowModifyOtherUsersPrivateEntries.Value;

            while (bSelect)
            {
                object oReturn = myLibrary.Data;
                string sINI = System.Text.Encoding.UTF8.GetString((byte[])oReturn);

                DashboardProperties myDashboard = new DashboardProperties();
                myDashboard.Read(sINI);

                // A row is visible when any of these holds: the user may modify private entries;
                // the row is public; the user or one of their groups owns it; or the dashboard's
                // read access is empty, the user, or one of their groups. Every visible row goes
                // into the selector list, even after the requested one was found.
                if (bAllowModifyPrivateEntries || myLibrary.Private == 0 || myLibrary.Owner_Id == sUserID || m_listGroupsBelongs[sUserID].ContainsKey(myLibrary.Owner_Id) || String.IsNullOrEmpty(myDashboard.ReadAccess) || myDashboard.ReadAccess == sUserID || m_listGroupsBelongs[sUserID].ContainsKey(myDashboard.ReadAccess))
                {
                    this.m_listDashboards.Add(new KeyValuePair<string, string>(myLibrary.Item_Id, myLibrary.Name));

                    if (!bRes)
                    {
                        // The chosen row is the first visible row that matches the requested ID,
                        // or simply the first visible row when no ID is requested. Once bRes is
                        // true, later matches are ignored.
                        if ((sRefDashboardID.Length > 0 && myLibrary.Item_Id == sRefDashboardID) || sRefDashboardID.Length <= 0)
                        {
                            oReturn = myLibrary.Data;
                            if (oReturn.GetType() == typeof(byte[]))
                            {
                                sOut = System.Text.Encoding.UTF8.GetString((byte[])oReturn);
                                bRes = true;
                                sRefDashboardID = myLibrary.Item_Id;

                                if (myConfig != null)
                                {
                                    // The chosen ID is saved immediately as this page type's last
                                    // viewed dashboard, so the next request without an ID opens it
                                    // again.
                                    myConfig.SetConfigValueStr(configOptionSetKey, sUserID, configOption, configOptionValueKey, sRefDashboardID);
                                }
                            }

                            // The wireless flag, private flag and owner of the matched row are
                            // kept for GetDashboardPage.
                            this.m_bAvailableForWireless = myLibrary.Extension == "NotAvailableForWireless" ? false : true;
                            this.m_iPrivate = myLibrary.Private;
                            this.m_sOwnerID = myLibrary.Owner_Id;
                        }
                    }
                }
                bSelect = myLibrary.GetNext();
            }

            // A requested ID that produced no INI is reported as not available. On mobile the row
            // is also looked up directly, and if it exists and is flagged NotAvailableForWireless,
            // the more specific wireless message is used. With no requested ID and no visible
            // rows, the result is false with an empty message.
            if (sRefDashboardID.Length > 0 && !bRes)
            {
                sOut = Resource1.MSG_ERROR_DASHBOARD_NOT_AVAILABLE;

                if (eType == DashboardPageType.DSPType_MobileDevice)
                {
                    myLibrary.Clear();
                    myLibrary.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_DashBoard_Template;
                    myLibrary.Item_Id = sRefDashboardID;
                    if (myLibrary.Select(1))
                    {
                        if (myLibrary.Extension == "NotAvailableForWireless")
                        {
                            sOut = Resource1.MSG_ERROR_DASHBOARD_NOT_AVAILABLE_FOR_WIRELESS;
                        }
                    }
                }

                // The dashboard list is left unsorted on this failure path.
                myLibrary = null;
                return bRes;
            }
            #endregion

            #region Sort dashboard by the Title.
            // Sorting by name happens only on the paths that reach here, so the selector lists the
            // dashboards alphabetically.
            Comparison<KeyValuePair<string, string>> myComparison = new Comparison<KeyValuePair<string, string>>(this.myCompair);
            this.m_listDashboards.Sort(myComparison);
            #endregion

            myLibrary = null;
            sRtDashboardID = sRefDashboardID;

            return bRes;
        }
        /// <summary>
        /// Resets the dashboard list and the page type and echoes the requested ID back. It reads
        /// no INI, and for a known user it returns false with an empty sOut.
        /// </summary>
        private bool GetDashboardINIFromFile(DashboardPageType eType, string sUserID, string sRefDashboardID, out string sRtDashboardID, out string sOut)
        {
            this.m_listDashboards.Clear();

            bool bRes = false;

            this.m_eDashboardPageType = eType;
            this.m_eDashboardType = eType;

            sOut = "";
            sRtDashboardID = "";
            if (!this.m_mapLoginStrings.ContainsKey(sUserID) && !m_mapDSNs.ContainsKey(sUserID))
            {
                sOut = Resource1.MSG_ERROR_FAILED_LOAD_DASHBOARD_DB;
                return bRes;
            }

            string DBName = m_mapDSNs[sUserID];
            string oDBLoginInfo = m_mapLoginStrings[sUserID];

            #region Sort dashboard by the Title.
            Comparison<KeyValuePair<string, string>> myComparison = new Comparison<KeyValuePair<string, string>>(this.myCompair);
            this.m_listDashboards.Sort(myComparison);
            #endregion

            sRtDashboardID = sRefDashboardID;

            return bRes;
        }

        /// <summary>
        /// Turns dashboard INI text into IndicatorImg objects in the user's generator and records
        /// the display order and type of each visible indicator under sDashboardID. Returns false
        /// only when the user has no generator, and true otherwise, even if no indicators were
        /// found. The generator is closed before any new image is added.
        /// </summary>
        private bool LoadDashboardFromINI(DashboardPageType eType, string sUserID, string sDashboardID, string sINI, ref DashboardProperties dashboardProperties)
        {
            if (!m_mapImgGenerators.ContainsKey(sUserID))
            {
                return false;
            }

            // Any previous order and type records for this dashboard ID are emptied and removed
            // before being rebuilt.
            if (m_listDashboard2DisplayOrder.ContainsKey(sDashboardID))
            {
                m_listDashboard2DisplayOrder[sDashboardID].Clear();
                m_listDashboard2DisplayOrder[sDashboardID] = null;

                m_listDashboard2DisplayOrder.Remove(sDashboardID);
            }

            if (m_listDashboard2IndicatorTypes.ContainsKey(sDashboardID))
            {
                m_listDashboard2IndicatorTypes[sDashboardID].Clear();
                m_listDashboard2IndicatorTypes[sDashboardID] = null;

                m_listDashboard2IndicatorTypes.Remove(sDashboardID);
            }

            bool bDashboardIdenticalOnly = false;

            // The page type decides the second argument of LoadIniProperties: true for web access
            // and the Windows client (the default), false for mobile and the gadget.
            switch (eType)
            {
                case DashboardPageType.DSPType_MobileDevice:
                    bDashboardIdenticalOnly = false;
                    break;
                case DashboardPageType.DSPType_WebAccess:
                    bDashboardIdenticalOnly = true;
                    break;
                case DashboardPageType.DSPType_VistaGadget:
                    bDashboardIdenticalOnly = false;
                    break;
                default:
                    bDashboardIdenticalOnly = true;
                    break;
            }

            List<KeyValuePair<string, long>> listIndicatorDisplay = new List<KeyValuePair<string, long>>();
            SortedList<string, int> listIndicatorType = new SortedList<string, int>();

            ImgGenerator myImgGenerator = this.m_mapImgGenerators[sUserID];
            // Closing happens before the replay below, so the replayed values are applied to the
            // generator in its closed state.
            myImgGenerator.Close();

            // Values pushed earlier with SetIndicatorValues(string) are replayed into the freshly
            // closed generator.
            if (m_sLastValuePairs.Length > 0)
            {
                myImgGenerator.SetIndicatorValue(m_sLastValuePairs);
            }

            // if the dashboard properties is empty, load it with the dash board, else set the ini from the properties.
            if (String.IsNullOrEmpty(dashboardProperties.Dashboard_ID))
            {
                /* Load the indicators in */
                dashboardProperties.Read(sINI);
                // An empty Dashboard_ID means the caller passed fresh properties, which are filled
                // from the INI and tagged with the ID and the library wireless flag. Otherwise the
                // caller's properties win and are written over sINI, so unsaved edits are what
                // gets rendered.
                dashboardProperties.Dashboard_ID = sDashboardID;
                dashboardProperties.AvailableForWireless = m_bAvailableForWireless;
            }
            else
            {
                dashboardProperties.Write(ref sINI);
            }

            String DB = m_mapLoginStrings[sUserID];
            Valraria.Data.User user = m_currentUser[sUserID];
            bool bAllowModifyPrivateEntries = user.Rights.AllowModifyOtherUsersPrivateEntries.Value;

            // Once true, the flag stays true. Here it also becomes true when the dashboard's own
            // owner and read access give the user only READ access.
            this.readOnlyDashboard = readOnlyDashboard || DetermineAccess(sUserID, bAllowModifyPrivateEntries, dashboardProperties.Owner, dashboardProperties.ReadAccess) == "READ";

            int iIndicatorEndPos = 0;
            // Each indicator is an INI section that starts with '[' after a CRLF, and the text
            // before the first such marker, the dashboard's own section, is skipped. Example:
            // '[D]..\r\n[A]..\r\n[B]..' gives the chunks '\r\n[A]..' and '\r\n[B]..', the last
            // running to the end of the string.
            for (int iIndicatorStartPos = sINI.IndexOf("\r\n["); iIndicatorStartPos >= 0; iIndicatorStartPos = iIndicatorEndPos)
            {
                iIndicatorEndPos = sINI.IndexOf("\r\n[", (iIndicatorStartPos + 1));
                int iIndicatorLength = 0;

                if (iIndicatorEndPos > iIndicatorStartPos)
                {
                    iIndicatorLength = iIndicatorEndPos - iIndicatorStartPos;
                }

                string sRefIndicatorINI;
                if (iIndicatorLength > 0)
                {
                    sRefIndicatorINI = sINI.Substring(iIndicatorStartPos, iIndicatorLength);
                }
                else
                {
                    sRefIndicatorINI = sINI.Substring(iIndicatorStartPos);
                }

                if (sRefIndicatorINI.Length > 0)
                {
                    // Each loaded image gets a new GUID as its runtime ID. RefreshIndicator,
                    // GetImgBytesStream and GetClickThruMap later use that ID to find it.
                    string sRuntimeID = System.Guid.NewGuid().ToString();
                    IndicatorImg myIndicatorImg = new IndicatorImg();
                    myIndicatorImg.SetDashboardType(m_eDashboardType);
                    myIndicatorImg.SetRuntimeID(sRuntimeID);
                    // The read-only flag as it stands after the dashboard-level check is baked
                    // into each image when it is loaded.
                    myIndicatorImg.LoadIniProperties(sRefIndicatorINI, bDashboardIdenticalOnly, this.readOnlyDashboard, false);

                    // Every image gets the corporate currency prefix read in Open, whatever
                    // currency its metric uses.
                    myIndicatorImg.SetCorporateCurrencyPrefix(m_sCorporateCurrencyPrefix);

                    if (myIndicatorImg.IsVisible())
                    {
                        long lDisplayOrder = myIndicatorImg.GetDisplayOrder();
                        int iIndicatorType = (int)myIndicatorImg.GetIndicatorType();
                        string sIndicatorID = myIndicatorImg.GetIndicatorID();

                        // Order and type are recorded for every visible indicator, including ones
                        // that are then marked private.
                        listIndicatorDisplay.Add(new KeyValuePair<string, long>(sIndicatorID, lDisplayOrder));
                        listIndicatorType[sIndicatorID] = iIndicatorType;

                        // Indicator-level access: NOAC marks the indicator private, READ marks it
                        // read-only, and FULL leaves it editable.
                        string sAccess = DetermineAccess(sUserID, bAllowModifyPrivateEntries, myIndicatorImg.GetIndicatorOwner(), myIndicatorImg.GetIndicatorReadAccess());
                        if (sAccess == "NOAC")
                        {
                            myIndicatorImg.SetPrivateIndicator();
                        }
                        else if (sAccess == "READ")
                        {
                            myIndicatorImg.SetReadOnlyIndicator();
                        }

                        if (iIndicatorType == (int)IndicatorType.TypeAgauage
                            || iIndicatorType == (int)IndicatorType.TypeLgauage
                            || iIndicatorType == (int)IndicatorType.TypeNumGauage
                            || iIndicatorType == (int)IndicatorType.TypeTextIndicator
                            || iIndicatorType == (int)IndicatorType.TypeThermometer
                            || iIndicatorType == (int)IndicatorType.TypeColorBar
                            || iIndicatorType == (int)IndicatorType.TypeListControl)
                        {
                            // The indicator ID doubles as the metric ID for single-metric types; a
                            // missing metric row leaves the image without a value.
                            MetricProperties myMetric = this.GetMetric(sUserID, sIndicatorID);
                            if (myMetric != null)
                            {
                                if (myMetric.IsSearchMetric)
                                {
                                    myIndicatorImg.SetIsSearchMetric();

                                    /* If this metric searches for a record that the users cant read
                                     * then hide the metric */
                                    bool isRecordsToSearchReadable = false;
                                    switch (myMetric.RecordsToSearch)
                                    {
                                        case MaxFieldOwnerType.Activities:
                                            isRecordsToSearchReadable = true;
                                            break;
                                        case MaxFieldOwnerType.AbEntry:
                                            isRecordsToSearchReadable = m_currentUser[sUserID].Rights.AbEntryRead.Value;
                                            break;
                                        case MaxFieldOwnerType.Campaign:
                                            isRecordsToSearchReadable = m_currentUser[sUserID].Rights.CampaignRead.Value;
                                            break;
                                        case MaxFieldOwnerType.CustomerCase:
                                            isRecordsToSearchReadable = m_currentUser[sUserID].Rights.CustomerServiceRead.Value;
                                            break;
                                        case MaxFieldOwnerType.Opportunity:
                                            isRecordsToSearchReadable = m_currentUser[sUserID].Rights.OpportunityRead.Value;
                                            break;
                                        case MaxFieldOwnerType.Quota:
                                            isRecordsToSearchReadable = m_currentUser[sUserID].Rights.QuotaRead.Value;
                                            break;
                                    }
                                    if (isRecordsToSearchReadable == false)
                                    {
                                        /* User does not have read acess for the type of record being searched */
                                        myIndicatorImg.SetPrivateMetric();
                                    }

                                    /* If this search metric was made using a search that no longer exists, hide the metric */
                                    SearchCatalogAccess search = abMaster.CreateSearchCatalogAccess(DB);
                                    string catalogKey = search.ReadSearchCatalogKey(myMetric.SavedSearchToUse);
                                    if (!String.IsNullOrEmpty(catalogKey))
                                    {
                                        Valraria.Data.SearchCatalogList searchCatalog = search.ReadList("KEY(" + catalogKey + ")");

                                        if (searchCatalog.Count == 0)
                                        {
                                            /* The search catalog this metric is using does not exist anymore yet the metric is still there */
                                            myIndicatorImg.SetPrivateMetric();
                                        }
                                    }
                                }

                                // Metric-level access is evaluated separately from the indicator's
                                // own access, so a visible indicator can still hide an
                                // inaccessible metric.
                                sAccess = DetermineAccess(sUserID, bAllowModifyPrivateEntries, myMetric.Owner, myMetric.ReadAccess);
                                if (sAccess == "NOAC")
                                {
                                    myIndicatorImg.SetPrivateMetric();
                                }
                                else if (!myIndicatorImg.GetPrivateIndicator() && !myIndicatorImg.GetPrivateMetric())
                                {
                                    // Values are computed here only for mobile pages; other page
                                    // types get no value at load time.
                                    if (this.m_eDashboardPageType == DashboardPageType.DSPType_MobileDevice)
                                    {
                                        if (iIndicatorType == (int)IndicatorType.TypeListControl)
                                        {
                                            DataTable metricValues = this.GetMetricValue(sUserID, myMetric, myIndicatorImg.GetIndicatorNumberOfRows(), myIndicatorImg.GetIndicatorFields(), myIndicatorImg.GetIndicatorSortBy(), myIndicatorImg.GetIndicatorSortOrder());
                                            myIndicatorImg.SetValue(metricValues);
                                        }
                                        else
                                        {
                                            string sRtVal = this.GetMetricValue(sUserID, myMetric, iIndicatorType, myIndicatorImg.GetIndicatorSortBy(), myIndicatorImg.GetIndicatorSortOrder());
                                            this.SetIndicatorValues(sRtVal);
                                        }
                                    }

                                    // The metric's click-through is expanded in place for the
                                    // current page type.
                                    if (this.m_mapIndicatorClickThrus != null && this.m_mapIndicatorClickThrus.ContainsKey(myMetric.MetricID))
                                    {
                                        this.m_mapIndicatorClickThrus[myMetric.MetricID] = ProcessClickThru(sUserID, this.m_mapIndicatorClickThrus[myMetric.MetricID], m_eDashboardType);
                                    }
                                }
                            }
                        }

                        else
                        {
                            // Group and chart indicators walk their metric list with the same
                            // per-metric checks as the single-metric branch.
                            List<string> sIndicatorList = myIndicatorImg.GetListGroupIndicators();
                            foreach (string sMetricID in sIndicatorList)
                            {
                                MetricProperties myMetric = this.GetMetric(sUserID, sMetricID);
                                if (myMetric != null)
                                {
                                    if (myMetric.IsSearchMetric)
                                    {
                                        myIndicatorImg.SetIsSearchMetric();
                                        // As in RefreshIndicator, each search metric in the list
                                        // overwrites the image's GroupBy.
                                        myIndicatorImg.SetGroupBy(myMetric.GroupBy);

                                        /* If this metric searches for a record that the users cant read
                                         * then hide the metric */
                                        bool isRecordsToSearchReadable = false;
                                        switch (myMetric.RecordsToSearch)
                                        {
                                            case MaxFieldOwnerType.Activities:
                                                isRecordsToSearchReadable = true;
                                                break;
                                            case MaxFieldOwnerType.AbEntry:
                                                isRecordsToSearchReadable = m_currentUser[sUserID].Rights.AbEntryRead.Value;
                                                break;
                                            case MaxFieldOwnerType.Campaign:
                                                isRecordsToSearchReadable = m_currentUser[sUserID].Rights.CampaignRead.Value;
                                                break;
                                            case MaxFieldOwnerType.CustomerCase:
                                                isRecordsToSearchReadable = m_currentUser[sUserID].Rights.CustomerServiceRead.Value;
                                                break;
                                            case MaxFieldOwnerType.Opportunity:
                                                isRecordsToSearchReadable = m_currentUser[sUserID].Rights.OpportunityRead.Value;
                                                break;
                                            case MaxFieldOwnerType.Quota:
                                                isRecordsToSearchReadable = m_currentUser[sUserID].Rights.QuotaRead.Value;
                                                break;
                                        }
                                        if (isRecordsToSearchReadable == false)
                                        {
                                            /* User does not have read acess for the type of record being searched */
                                            myIndicatorImg.SetPrivateMetric();
                                        }

                                        /* If this search metric was made using a search that no longer exists, hide the metric */
                                        SearchCatalogAccess search = abMaster.CreateSearchCatalogAccess(DB);
                                        string catalogKey = search.ReadSearchCatalogKey(myMetric.SavedSearchToUse);
                                        if (!String.IsNullOrEmpty(catalogKey))
                                        {
                                            Valraria.Data.SearchCatalogList searchCatalog = search.ReadList("KEY(" + catalogKey + ")");

                                            if (searchCatalog.Count == 0)
                                            {
                                                /* The search catalog this metric is using does not exist anymore yet the metric is still there */
                                                myIndicatorImg.SetPrivateMetric();
                                            }
                                        }
                                    }

                                    // The first metric without access hides the whole indicator
                                    // and ends the walk.
                                    sAccess = DetermineAccess(sUserID, bAllowModifyPrivateEntries, myMetric.Owner, myMetric.ReadAccess);
                                    if (sAccess == "NOAC")
                                    {
                                        myIndicatorImg.SetPrivateMetric();
                                        break;
                                    }
                                    else if (!myIndicatorImg.GetPrivateIndicator() && !myIndicatorImg.GetPrivateMetric())
                                    {
                                        // For search metrics in a group, grouped values are
                                        // computed only on mobile pages, using the same parsing as
                                        // RefreshIndicator. On every page type, the first linked
                                        // metric's click-through is then stored under the
                                        // indicator's own ID, and the loop ends.
                                        if (myMetric.IsSearchMetric)
                                        {
                                            if (this.m_eDashboardPageType == DashboardPageType.DSPType_MobileDevice)
                                            {
                                                string resultDelimiter = "[s|e|p]";
                                                string sRtVal = this.GetMetricValue(sUserID, myMetric, iIndicatorType, myIndicatorImg.GetIndicatorSortBy(), myIndicatorImg.GetIndicatorSortOrder());
                                                if (sRtVal.Contains(resultDelimiter))
                                                {
                                                    myIndicatorImg.SetListGroupIndicators(sRtVal);

                                                    string sGroupValue = "";
                                                    string sGroupCount = "";
                                                    sRtVal = sRtVal.Substring(sRtVal.IndexOf('=') + 1);
                                                    sRtVal = sRtVal.Substring(0, sRtVal.Length - 1);
                                                    int resultDelimiterIndex = sRtVal.IndexOf(resultDelimiter);
                                                    while (resultDelimiterIndex > -1)
                                                    {
                                                        sGroupValue = sRtVal.Substring(0, resultDelimiterIndex);
                                                        sRtVal = sRtVal.Substring(resultDelimiterIndex + resultDelimiter.Length);

                                                        resultDelimiterIndex = sRtVal.IndexOf(resultDelimiter);

                                                        if (resultDelimiterIndex > -1)
                                                        {
                                                            sGroupCount = sRtVal.Substring(0, resultDelimiterIndex);
                                                            sRtVal = sRtVal.Substring(resultDelimiterIndex + resultDelimiter.Length);

                                                            resultDelimiterIndex = sRtVal.IndexOf(resultDelimiter);
                                                        }
                                                        else
                                                        {
                                                            sGroupCount = sRtVal;
                                                        }

                                                        this.m_mapIndicatorNames[myMetric.MetricID + sGroupValue] = sGroupValue;
                                                        this.SetIndicatorValues((myMetric.MetricID + sGroupValue), sGroupCount);

                                                        if (this.m_mapIndicatorClickThrus != null && this.m_mapIndicatorClickThrus.ContainsKey(sMetricID))
                                                        {
                                                            if (!String.IsNullOrEmpty(myMetric.GroupBy) && !String.IsNullOrEmpty(sGroupCount))
                                                            {
                                                                this.m_mapIndicatorClickThrus[myMetric.MetricID + sGroupValue] = ProcessClickThru(sUserID, this.m_mapIndicatorClickThrus[sMetricID], myMetric.GroupBy, sGroupCount, m_eDashboardType);
                                                            }
                                                            else
                                                            {
                                                                this.m_mapIndicatorClickThrus[myMetric.MetricID + sGroupValue] = ProcessClickThru(sUserID, this.m_mapIndicatorClickThrus[sMetricID], m_eDashboardType);
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    this.SetIndicatorValues(sRtVal);
                                                    if (this.m_mapIndicatorClickThrus != null && this.m_mapIndicatorClickThrus.ContainsKey(sMetricID))
                                                    {
                                                        this.m_mapIndicatorClickThrus[sMetricID] = ProcessClickThru(sUserID, this.m_mapIndicatorClickThrus[sMetricID], m_eDashboardType);
                                                    }
                                                }
                                            }
                                            // This entry keyed by the indicator ID is what lets a
                                            // chart indicator find a link even though its own ID
                                            // is not a metric ID.
                                            if (this.m_mapIndicatorClickThrus != null && this.m_mapIndicatorClickThrus.ContainsKey(sMetricID))
                                            {
                                                this.m_mapIndicatorClickThrus[sIndicatorID] = ProcessClickThru(sUserID, this.m_mapIndicatorClickThrus[sMetricID], m_eDashboardType);
                                            }
                                            break;
                                        }
                                        else
                                        {
                                            if (this.m_eDashboardPageType == DashboardPageType.DSPType_MobileDevice)
                                            {
                                                string sRtVal = this.GetMetricValue(sUserID, myMetric, iIndicatorType, myIndicatorImg.GetIndicatorSortBy(), myIndicatorImg.GetIndicatorSortOrder());
                                                this.SetIndicatorValues(sRtVal);
                                            }
                                            if (this.m_mapIndicatorClickThrus != null && this.m_mapIndicatorClickThrus.ContainsKey(myMetric.MetricID))
                                            {
                                                this.m_mapIndicatorClickThrus[myMetric.MetricID] = ProcessClickThru(sUserID, this.m_mapIndicatorClickThrus[myMetric.MetricID], m_eDashboardType);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Names and descriptions are shared maps, so each image sees all metrics,
                        // including the synthetic group entries.
                        myIndicatorImg.SetIndicatorNames(m_mapIndicatorNames);
                        myIndicatorImg.SetIndicatorDescs(this.m_mapIndicatorDescs);

                        /* Load up the global indicator name and drill through */
                        if (mode != "print")
                        {
                            // The click-through map is passed whole; the image looks up its own
                            // keys in it.
                            myIndicatorImg.SetIndicatorClickThrus(this.m_mapIndicatorClickThrus);
                        }

                        myImgGenerator.AddIndicatorImage(sDashboardID, sRuntimeID, myIndicatorImg);
                    }
                    else
                    {
                        // Hidden indicators are cleared and dropped; they get neither a generator
                        // entry nor an order record.
                        myIndicatorImg.Clear();
                        myIndicatorImg = null;
                    }
                }

                if (iIndicatorEndPos <= 0)
                {
                    break;
                }
            }

            // Sorts ascending by display order. Equal orders are not guaranteed to keep their INI
            // order, because List.Sort is not stable.
            listIndicatorDisplay.Sort(new Comparison<KeyValuePair<string, long>>(this.DisplayOrder_Compair));

            // These records are replaced whole for the dashboard ID, matching the removal at the
            // start of the method.
            m_listDashboard2DisplayOrder[sDashboardID] = listIndicatorDisplay;
            m_listDashboard2IndicatorTypes[sDashboardID] = listIndicatorType;

            return true;
        }

        /// <summary>
        /// Returns 'FULL', 'READ' or 'NOAC'. The result is FULL when the user may modify private
        /// entries, owns the item, belongs to the owning group, or the owner is empty. Otherwise it
        /// is READ when the read access is empty, the user, or one of their groups, and NOAC in
        /// every other case. Example: for owner BOB and empty read access, a user ANN who is not in
        /// a group named BOB gets READ.
        /// </summary>
        private string DetermineAccess(string userID, bool allowModifyPrivateEntries, string owner, string readAccess)
        {
            string sRes = "";
            string DB = m_mapDSNs[userID];
            string DBInfo = m_mapLoginStrings[userID];

            // The group lookup throws KeyNotFoundException for a user who was never opened,
            // because the group set is indexed directly.
            if (allowModifyPrivateEntries || owner == userID || m_listGroupsBelongs[userID].ContainsKey(owner) || owner == "")
            {
                sRes = "FULL";
            }
            else if (readAccess == userID || m_listGroupsBelongs[userID].ContainsKey(readAccess) || readAccess == "")
            {
                sRes = "READ";
            }
            else
            {
                sRes = "NOAC";
            }
            return sRes;
        }
        /// <summary>
        /// Returns a value string for one metric. Search metrics delegate to the access class for
        /// their record type, and an unrecognised type returns an empty string. Other metrics run
        /// their stored SQL through MaHost.ExecuteSQL and return 'MetricID=count;', for example
        /// 'M3=12;'.
        /// </summary>
        public string GetMetricValue(string sUserID, MetricProperties metric, int indicatorType, string indicatorSortBy, int indicatorSortOrder)
        {
            string sRtVal = "";

            string sRtDSN = m_mapLoginStrings[sUserID];
            // The login info string, not the DSN, is what every access factory and ExecuteSQL
            // receive.
            if (metric.IsSearchMetric)
            {
                string sGroupBy = metric.GroupBy;
                string sSortBy = indicatorSortBy;
                int sSortOrder = indicatorSortOrder;
                // Single-value display types ignore grouping and sorting, so the group, the sort
                // field and the sort order (-1) are cleared. List, chart and other types keep
                // them.
                if (indicatorType == (int)IndicatorType.TypeAgauage || indicatorType == (int)IndicatorType.TypeLgauage || indicatorType == (int)IndicatorType.TypeNumGauage || indicatorType == (int)IndicatorType.TypeTextIndicator || indicatorType == (int)IndicatorType.TypeThermometer || indicatorType == (int)IndicatorType.TypeColorBar)
                {
                    sGroupBy = "";
                    sSortBy = "";
                    sSortOrder = -1;
                }

                switch (metric.RecordsToSearch)
                {
                    case "ACTIVITIES":
                        Valraria.Data.AppointmentAccess appointmentAccess = abMaster.CreateAppointmentAccess(sRtDSN);
                        sRtVal += appointmentAccess.GetSearchMetricValue(metric.MetricID, metric.Activities, metric.CompletionStatus, metric.User, metric.SubjectActivities, metric.ProductsServices, metric.Categories, metric.Priority, metric.Location, metric.Resources, metric.DateRange, metric.PrimaryField, sGroupBy, sSortBy, sSortOrder);
                        break;
                    case "ABENTRY":
                        Valraria.Data.AbEntryAccess abEntryAccess = abMaster.CreateAbEntryAccess(sRtDSN);
                        sRtVal += abEntryAccess.GetSearchMetricValue(metric.MetricID, metric.SavedSearchToUse, metric.Function, metric.PrimaryField, sGroupBy, sSortBy, sSortOrder);
                        break;
                    case "CAMPAIGN":
                        Valraria.Data.CampaignAccess campaignAccess = abMaster.CreateCampaignAccess(sRtDSN);
                        sRtVal += campaignAccess.GetSearchMetricValue(metric.MetricID, metric.SavedSearchToUse, metric.Function, metric.PrimaryField, sGroupBy, sSortBy, sSortOrder);
                        break;
                    case "CSCASE":
                        Valraria.Data.CSCaseAccess cscaseAccess = abMaster.CreateCSCaseAccess(sRtDSN);
                        sRtVal += cscaseAccess.GetSearchMetricValue(metric.MetricID, metric.SavedSearchToUse, metric.Function, metric.PrimaryField, sGroupBy, sSortBy, sSortOrder);
                        break;
                    case "OPPORTUNITY":
                        Valraria.Data.OpportunityAccess opportunityAccess = abMaster.CreateOpportunityAccess(sRtDSN);
                        sRtVal += opportunityAccess.GetSearchMetricValue(metric.MetricID, metric.SavedSearchToUse, metric.Function, metric.PrimaryField, sGroupBy, sSortBy, sSortOrder);
                        break;
                    case "QUOTA":
                        Valraria.Data.QuotaAccess quotaAccess = abMaster.CreateQuotaAccess(sRtDSN);
                        sRtVal += quotaAccess.GetSearchMetricValue(metric.MetricID, metric.TeamTerritoryLeader, metric.TeamTerritoryLeaderID, metric.DateRange, metric.Function, metric.PrimaryField, sGroupBy, sSortBy, sSortOrder);
                        break;
                }
            }
            else
            {
                // The [TODAY] macro in the stored SQL becomes today's local date in yyyy-MM-dd
                // form between single quotes.
                string sKind_Sql_Statement = metric.KIND_SQL_STATEMENT;
                string sDateMacro = "[TODAY]";
                string sDateSpace = "'";
                string sRtBillDateQ = sKind_Sql_Statement.Replace(sDateMacro, sDateSpace + System.DateTime.Now.ToString("yyyy-MM-dd") + sDateSpace);

                // The integer result is appended as is, so a metric's value is always a whole
                // number here.
                int iRtCounter = mahost.ExecuteSQL(sRtBillDateQ, sRtDSN);
                sRtVal += (metric.MetricID + "=" + iRtCounter + ";");
            }

            return sRtVal;
        }
        /// <summary>
        /// Overload for list controls that returns a DataTable. Search metrics return rows; any
        /// other metric or unknown record type returns an empty table. Unlike the string overload,
        /// it passes the metric's own GroupBy through unchanged.
        /// </summary>
        private DataTable GetMetricValue(string sUserID, MetricProperties metric, int numberOfRows, string fields, string sortBy, int sortOrder)
        {
            DataTable results = new DataTable();

            string sRtDSN = m_mapLoginStrings[sUserID];
            if (metric.IsSearchMetric)
            {

                switch (metric.RecordsToSearch)
                {
                    case "ACTIVITIES":
                        Valraria.Data.AppointmentAccess appointmentAccess = abMaster.CreateAppointmentAccess(sRtDSN);
                        results = appointmentAccess.GetSearchMetricValueForListControl(metric.Activities, metric.CompletionStatus, metric.User, metric.SubjectActivities, metric.ProductsServices, metric.Categories, metric.Priority, metric.Location, metric.Resources, metric.DateRange, metric.PrimaryField, metric.GroupBy, numberOfRows, fields, sortBy, sortOrder);
                        break;
                    case "ABENTRY":
                        Valraria.Data.AbEntryAccess abEntryAccess = abMaster.CreateAbEntryAccess(sRtDSN);
                        results = abEntryAccess.GetSearchMetricValueForListControl(metric.SavedSearchToUse, metric.Function, metric.PrimaryField, metric.GroupBy, numberOfRows, fields, sortBy, sortOrder);
                        break;
                    case "CAMPAIGN":
                        Valraria.Data.CampaignAccess campaignAccess = abMaster.CreateCampaignAccess(sRtDSN);
                        results = campaignAccess.GetSearchMetricValueForListControl(metric.SavedSearchToUse, metric.Function, metric.PrimaryField, metric.GroupBy, numberOfRows, fields, sortBy, sortOrder);
                        break;
                    case "CSCASE":
                        Valraria.Data.CSCaseAccess cscaseAccess = abMaster.CreateCSCaseAccess(sRtDSN);
                        results = cscaseAccess.GetSearchMetricValueForListControl(metric.SavedSearchToUse, metric.Function, metric.PrimaryField, metric.GroupBy, numberOfRows, fields, sortBy, sortOrder);
                        break;
                    case "OPPORTUNITY":
                        Valraria.Data.OpportunityAccess opportunityAccess = abMaster.CreateOpportunityAccess(sRtDSN);
                        results = opportunityAccess.GetSearchMetricValueForListControl(metric.SavedSearchToUse, metric.Function, metric.PrimaryField, metric.GroupBy, numberOfRows, fields, sortBy, sortOrder);
                        break;
                    case "QUOTA":
                        Valraria.Data.QuotaAccess quotaAccess = abMaster.CreateQuotaAccess(sRtDSN);
                        results = quotaAccess.GetSearchMetricValueForListControl(metric.TeamTerritoryLeader, metric.TeamTerritoryLeaderID, metric.DateRange, metric.Function, metric.PrimaryField, metric.GroupBy, numberOfRows, fields, sortBy, sortOrder);
                        break;
                }
            }

            return results;
        }


        /// <summary>
        /// Reads the UpdatePeriod integer from the KEY_INDICATORS config set with an empty user, so
        /// the setting is global. Returns 0 when the setting does not exist.
        /// </summary>
        private int GetRefreshInterval(string sUserID)
        {
            int uRet = 0;

            string sDBInfo = m_mapLoginStrings[sUserID];

            ConfigSettingAccess myConfigSettingAccess = this.abMaster.CreateConfigSettingAccess(sDBInfo);

            ConfigSetting myConfigSetting = myConfigSettingAccess.GetConfigSetting("KEY_INDICATORS", "", "KEY_INDICATORS", "UpdatePeriod");
            if (myConfigSetting != null)
            {
                // The value goes to the HTML generator unchanged, with no range check.
                uRet = myConfigSetting.IntegerValue.Value;
            }

            return uRet;
        }
        /// <summary>
        /// Overload with no group field or value.
        /// </summary>
        public string ProcessClickThru(string sUserID, string clickThru, DashboardPageType eType)
        {
            return ProcessClickThru(sUserID, clickThru, "", "", eType);
        }

        /// <summary>
        /// Turns a stored click-through into a link for the page type. Null or empty input is
        /// returned unchanged, and VistaGadget links are returned as stored. For list and dashboard
        /// links, the text after the prefix decides the target, and a list link that cannot be
        /// resolved becomes an empty string.
        /// </summary>
        public string ProcessClickThru(string sUserID, string clickThru, string groupByField, string groupByValue, DashboardPageType eType)
        {
            string sRtVal = clickThru;

            string sDBInfo = m_mapLoginStrings[sUserID];

            // The search catalog accessor is created even when the click-through turns out to be
            // empty.
            SearchCatalogAccess searchAccess = abMaster.CreateSearchCatalogAccess(sDBInfo);

            if (clickThru != null && clickThru.Length > 0)
            {
                switch (eType)
                {
                    case DashboardPageType.DSPType_VistaGadget:
                        break;

                    // On mobile, list links become Intro.aspx URLs. Activities always go to the
                    // weekly calendar view for today, while other types need their saved search to
                    // resolve to a full search string. Campaigns and quotas map to no mobile
                    // module and yield an empty link.
                    case DashboardPageType.DSPType_MobileDevice:
                        {
                            if (clickThru.ToUpper().Contains(CLICK_THROUGH_PRODUCE_LIST))
                            {
                                string sModule = "";
                                string sReportFilter = "";
                                string sAttrib = "";
                                string sSaveAs = "";
                                // The text after the prefix must hold at least two '|'-separated
                                // parts, the record type code and the saved-search reference,
                                // because pairs[1] is read without a length check.
                                string[] pairs = clickThru.Replace(CLICK_THROUGH_PRODUCE_LIST, "").Split('|');
                                if (!String.IsNullOrEmpty(pairs[0]))
                                {
                                    switch (pairs[0])
                                    {
                                        case MaxFieldOwnerType.AbEntry:
                                            sModule = "abs";
                                            break;
                                        case MaxFieldOwnerType.CustomerCase:
                                            sModule = "cas";
                                            break;
                                        case MaxFieldOwnerType.Opportunity:
                                            sModule = "ops";
                                            break;
                                        case MaxFieldOwnerType.Activities:
                                            sModule = "cal";
                                            sAttrib = "weekly";
                                            DateTime dt = DateTime.Now;
                                            // The date part is 'carry' followed by the four-digit
                                            // year and the month and day padded to two digits
                                            // each, taken from local time.
                                            sSaveAs = "carry" + dt.Year.ToString() + dt.Month.ToString().PadLeft(2, '0') + dt.Day.ToString().PadLeft(2, '0');
                                            break;
                                    }
                                }

                                // An unknown saved search yields no catalog key and so an empty
                                // filter.
                                if (!String.IsNullOrEmpty(pairs[1]))
                                {
                                    string reportCatalogKey = searchAccess.ReadSearchCatalogKey(pairs[1]);
                                    if (!String.IsNullOrEmpty(reportCatalogKey))
                                    {
                                        sReportFilter = searchAccess.ReadFullSearchString(reportCatalogKey);
                                    }
                                }

                                if (!String.IsNullOrEmpty(sModule))
                                {
                                    if (sModule == "cal")
                                    {
                                        // The calendar link ignores the saved search entirely.
                                        sRtVal = m_sClickThruBaseRef + "Intro.aspx?au=PERSIST&se=" + sModule + "&cv=" + sAttrib + "&da=" + sSaveAs;
                                    }
                                    else if (!String.IsNullOrEmpty(sReportFilter))
                                    {
                                        // The search string is HTML-encoded before it is placed in
                                        // the query.
                                        sRtVal = m_sClickThruBaseRef + "Intro.aspx?au=PERSIST&se=" + sModule + "&ss=" + HttpUtility.HtmlEncode(sReportFilter);
                                    }
                                    else
                                    {
                                        sRtVal = "";
                                    }
                                }
                                else
                                {
                                    sRtVal = "";
                                }
                            }
                            else if (clickThru.ToUpper().Contains(CLICK_THROUGH_DASHBOARD))
                            {
                                // The dashboard ID is whatever text remains after the prefix is
                                // removed.
                                string dashboardID = clickThru.Replace(CLICK_THROUGH_DASHBOARD, "");
                                sRtVal = m_sClickThruBaseRef + "Content/Dashboards/Default.aspx?dashboardID=" + dashboardID;
                            }
                            else if (clickThru.ToUpper().Contains("###WEBSERVERNAME###") || clickThru.ToUpper().Contains("###REPORTER_LOGIN_PARAMS###"))
                            {
                                // Reporter placeholders are not supported on mobile and give an
                                // empty link; any other text is kept as stored.
                                sRtVal = "";
                            }
                        }

                        break;

                    // For web access, list links go through Redirector.aspx with a module name.
                    // Hotlist and quota links need no search, while the others need a resolved
                    // search string. Any other text that is not a dashboard link is treated as a
                    // reporter link.
                    case DashboardPageType.DSPType_WebAccess:
                        {
                            if (clickThru.ToUpper().Contains(CLICK_THROUGH_PRODUCE_LIST))
                            {
                                string sModule = "";
                                string sReportFilter = "";

                                string[] pairs = clickThru.Replace(CLICK_THROUGH_PRODUCE_LIST, "").Split('|');
                                if (!String.IsNullOrEmpty(pairs[0]))
                                {
                                    switch (pairs[0])
                                    {
                                        case MaxFieldOwnerType.AbEntry:
                                            sModule = "AbEntry";
                                            break;
                                        case MaxFieldOwnerType.Campaign:
                                            sModule = "Campaign";
                                            break;
                                        case MaxFieldOwnerType.CustomerCase:
                                            sModule = "CSCase";
                                            break;
                                        case MaxFieldOwnerType.Opportunity:
                                            sModule = "Opportunity";
                                            break;
                                        case MaxFieldOwnerType.Activities:
                                            sModule = "Hotlist";
                                            break;
                                        case MaxFieldOwnerType.Quota:
                                            sModule = "Quota";
                                            break;
                                    }
                                }

                                if (!String.IsNullOrEmpty(pairs[1]))
                                {
                                    string reportCatalogKey = searchAccess.ReadSearchCatalogKey(pairs[1]);
                                    if (!String.IsNullOrEmpty(reportCatalogKey))
                                    {
                                        sReportFilter = searchAccess.ReadFullSearchString(reportCatalogKey);
                                    }
                                }

                                if (!String.IsNullOrEmpty(sModule))
                                {
                                    if (sModule == "Hotlist" || sModule == "Quota")
                                    {
                                        // The appended quote and target text close the attribute
                                        // the link is written into and make it open in the top
                                        // frame.
                                        sRtVal = m_sClickThruBaseRef + "Redirector.aspx?au=PERSIST&mdl=" + sModule + "\" target=\"_top";
                                    }
                                    else if (!String.IsNullOrEmpty(sReportFilter))
                                    {
                                        sRtVal = m_sClickThruBaseRef + "Redirector.aspx?au=PERSIST&mdl=" + sModule + "&ss=" + HttpUtility.HtmlEncode(sReportFilter) + "\" target=\"_top";
                                    }
                                    else
                                    {
                                        sRtVal = "";
                                    }
                                }
                                else
                                {
                                    sRtVal = "";
                                }
                            }
                            else if (clickThru.ToUpper().Contains(CLICK_THROUGH_DASHBOARD))
                            {
                                string dashboardID = clickThru.Replace(CLICK_THROUGH_DASHBOARD, "");
                                sRtVal = m_sClickThruBaseRef + "Dashboard/Content/Default.aspx?dashboardID=" + dashboardID;
                            }
                            else
                            {
                                // Without reporter availability this returns an empty string,
                                // which removes the link.
                                sRtVal = MergeReporterURLParams(sUserID, clickThru);
                            }
                        }

                        break;

                    // For the Windows client, list links become javascript calls. Hotlist and
                    // quota calls take no argument, and the others need the numeric search catalog
                    // ID. Example: 'CLICK_THROUGH_LIST=OPPORTUNITY|S1', whose catalog key converts
                    // to 42, gives 'javascript:OpenOpportunities(42)'.
                    default:

                        if (clickThru.ToUpper().Contains(CLICK_THROUGH_PRODUCE_LIST))
                        {
                            string sTable = "";
                            int iReportKey = 0;

                            string[] pairs = clickThru.Replace(CLICK_THROUGH_PRODUCE_LIST, "").Split('|');
                            if (!String.IsNullOrEmpty(pairs[0]))
                            {
                                switch (pairs[0])
                                {
                                    case MaxFieldOwnerType.AbEntry:
                                        sTable = "OpenAddressBook({0})";
                                        break;
                                    case MaxFieldOwnerType.Campaign:
                                        sTable = "OpenCampaigns({0})";
                                        break;
                                    case MaxFieldOwnerType.CustomerCase:
                                        sTable = "OpenCustomerService({0})";
                                        break;
                                    case MaxFieldOwnerType.Opportunity:
                                        sTable = "OpenOpportunities({0})";
                                        break;
                                    case MaxFieldOwnerType.Activities:
                                        sTable = "OpenHotlist()";
                                        break;
                                    case MaxFieldOwnerType.Quota:
                                        sTable = "OpenQuotas()";
                                        break;
                                }
                            }

                            if (!String.IsNullOrEmpty(pairs[1]))
                            {
                                // A failing lookup or conversion is swallowed and leaves the key
                                // at 0, which turns a link that needs it into an empty string.
                                try
                                {
                                    string reportCatalogKey = searchAccess.ReadSearchCatalogKey(pairs[1]);
                                    iReportKey = SearchCatalog.ConvertToId(reportCatalogKey);
                                }
                                catch
                                {

                                }
                            }

                            if (!String.IsNullOrEmpty(sTable))
                            {
                                // These two calls take no argument, so they are built even when
                                // the catalog key is 0.
                                if (sTable == "OpenHotlist()" || sTable == "OpenQuotas()")
                                {
                                    sRtVal = "javascript:" + sTable;
                                }
                                else if (iReportKey != 0)
                                {
                                    sRtVal = "javascript:" + String.Format(sTable, iReportKey);
                                }
                                else
                                {
                                    sRtVal = "";
                                }
                            }
                            else
                            {
                                sRtVal = "";
                            }
                        }
                        else if (clickThru.ToUpper().Contains(CLICK_THROUGH_DASHBOARD))
                        {
                            string dashboardID = clickThru.Replace(CLICK_THROUGH_DASHBOARD, "");
                            // Dashboard links are relative here and carry no base reference.
                            sRtVal = "Default.aspx?dashboardID=" + dashboardID;
                        }
                        else
                        {
                            // Any other text is treated as a reporter link, the same as on web
                            // access.
                            sRtVal = MergeReporterURLParams(sUserID, clickThru);
                        }
                        break;
                }
            }
            return sRtVal;
        }

        /// <summary>
        /// Expands the reporter placeholders for the user, and returns an empty string when the
        /// edition has no reporter. The whole URL is upper-cased before the placeholders are
        /// replaced, so only the inserted server name and parameters keep their case. A quote and
        /// target text are appended so the link opens in a new window.
        /// </summary>
        private string MergeReporterURLParams(string sUserID, string URL)
        {
            string sRtVal = "";

            if (m_bIsReporterAvailable)
            {
                Valraria.Data.GlobalAccess glAccess = new Valraria.Data.GlobalAccess();
                string sMaConfigRPTR_URL = glAccess.GetMaConfigString("", m_sDB, "RPTR_URL");
                string sWebServerName = sMaConfigRPTR_URL.Substring(sMaConfigRPTR_URL.IndexOf("://") + 3);
                sWebServerName = sWebServerName.Substring(0, sWebServerName.IndexOf("/"));


                string sLoginInfo = m_mapLoginStrings[sUserID];
                string sPassword = abMaster.AnalyzeString(sLoginInfo);

                // The parameters carry the database name as DSN, the user ID, and the password
                // recovered from the login info by AnalyzeString.
                string sRPTR_PARAMS = "DSN=" + m_sDB + "&ID=" + sUserID + "&PASSWORD=" + sPassword;

                // The placeholders are matched in upper case, which the preceding ToUpper
                // guarantees for any stored casing.
                sRtVal = URL
                            .ToUpper()
                            .Replace("###WEBSERVERNAME###", sWebServerName)
                            .Replace("###REPORTER_LOGIN_PARAMS###", sRPTR_PARAMS) + "\" target=\"_blank";
            }
            return sRtVal;
        }

        /// <summary>
        /// Every page type, including the default, renders through GenerateMobileHTMLCode with the
        /// same arguments.
        /// </summary>
        private string GenerateHTMLCode(string sDashboardID, string sUID, string sParameters, int refreshInterval)
        {
            string sRetVal = "";

            switch (this.m_eDashboardPageType)
            {
                case DashboardPageType.DSPType_WebAccess:
                    sRetVal = GenerateMobileHTMLCode(sDashboardID, sUID, sParameters, refreshInterval);
                    break;
                case DashboardPageType.DSPType_MobileDevice:
                    sRetVal = GenerateMobileHTMLCode(sDashboardID, sUID, sParameters, refreshInterval);
                    break;
                case DashboardPageType.DSPType_WindowsClient:
                    sRetVal = GenerateMobileHTMLCode(sDashboardID, sUID, sParameters, refreshInterval);
                    break;
                case DashboardPageType.DSPType_VistaGadget:
                    sRetVal = GenerateMobileHTMLCode(sDashboardID, sUID, sParameters, refreshInterval);
                    break;
                default:
                    sRetVal = GenerateMobileHTMLCode(sDashboardID, sUID, sParameters, refreshInterval);
                    break;
            }

            return sRetVal;
        }

        /// <summary>
        /// Builds a web page from the web access template, containing a dashboard selector form and
        /// the user's rendered panel. Parameters come as 'name=value' pairs separated by '&amp;'.
        /// Names are matched case-insensitively, and a pair containing more than one '=' is
        /// ignored. A dashboardid parameter overrides sDashboardID, and a userid parameter changes
        /// which user's generator renders the panel.
        /// </summary>
        private string GenerateWebHTMLCode(string sDashboardID, string sUID, string sParameters, int refreshInterval)
        {
            // An empty sParameters splits into one empty item, which matches no case and leaves
            // all defaults in place.
            string[] sParamArray = sParameters.Split('&');
            string workspace = "";
            if (sUID == null) sUID = "";

            string sEncPassword = "";

            string sReqDashboardID = "";

            for (int iCurParam = 0; iCurParam < sParamArray.Length; iCurParam++)
            {
                char[] separators = "=".ToCharArray(0, 1);
                string[] sPair = sParamArray[iCurParam].Split(separators);
                if (sPair.Length == 2)
                {
                    switch (sPair[0].ToLower())
                    {
                        case "workspace":
                            workspace = sPair[1];
                            break;
                        case "userid":
                            sUID = sPair[1];
                            break;
                        case "enc_password":	// MaxSignIn.asp has encoded the DSP page params already
                            sEncPassword = sPair[1];
                            break;
                        case "dashboardid":
                            sReqDashboardID = sPair[1];
                            break;
                    }
                }
            }

            // When no dashboardid parameter is given, the dashboard resolved by the caller is
            // shown.
            if (sReqDashboardID.Length <= 0)
            {
                sReqDashboardID = sDashboardID;
            }


            // The template's [DASHBOARDLIST] and [DASHBOARDPANEL] markers are replaced below.
            String sParsedPage = Resource1.DashboardPageTemplate_WebAccess;

            // generate combo box for dashboard selection
            String sDashboardList = String.Format("\r\n<FORM action=\"{0}\" method=\"post\">", this.m_sCurrentDashboardURL);
            sDashboardList += "\r\n<select name=\"DashboardID\" style=\"width:275px\" onchange=\"document.forms[0].submit(); \">";

            // loop through available dashboards
            IEnumerator<KeyValuePair<string, string>> listDashboard = this.m_listDashboards.GetEnumerator();
            // The selector lists m_listDashboards in its sorted order and marks the requested ID
            // as SELECTED. Changing the selection submits the form to m_sCurrentDashboardURL,
            // together with the hidden workspace, user and encoded password fields.
            while (listDashboard != null && listDashboard.MoveNext())
            {
                KeyValuePair<string, string> curDashboard = listDashboard.Current;
                if (curDashboard.Key == sReqDashboardID)
                {
                    sDashboardList += String.Format("\r\n<option value =\"{0}\" SELECTED>{1}</option>", listDashboard.Current.Key, listDashboard.Current.Value);
                }
                else
                {
                    sDashboardList += String.Format("\r\n<option value =\"{0}\">{1}</option>", listDashboard.Current.Key, listDashboard.Current.Value);
                }
            }
            sDashboardList += "\r\n</SELECT>";
            sDashboardList += "\r\n<INPUT type=\"hidden\" name=\"ImgDashboard\" value=\"yes\" >";
            sDashboardList += String.Format("\r\n<INPUT type=\"hidden\" name=\"workspace\" value=\"{0}\" >", workspace);
            sDashboardList += String.Format("\r\n<INPUT type=\"hidden\" name=\"UserId\" value=\"{0}\" >", sUID);
            sDashboardList += String.Format("\r\n<INPUT type=\"hidden\" name=\"Enc_Password\" value=\"{0}\" >", sEncPassword);
            sDashboardList += "\r\n</FORM>";

            String sPanel = "";
            ImgGenerator myImgGenerator = null;
            if (m_mapImgGenerators.ContainsKey(sUID))
            {
                myImgGenerator = m_mapImgGenerators[sUID];
            }

            if (myImgGenerator != null)
            {
                // The web panel is generated with an empty mode, so the print setting has no
                // effect here.
                sPanel = myImgGenerator.GenerateHTMLPage(sReqDashboardID, m_eDashboardPageType, refreshInterval, m_mapLoginStrings[sUID], "");
            }

            // An unknown user leaves the panel empty, while the selector is still rendered.
            sParsedPage = sParsedPage.Replace("[DASHBOARDLIST]", sDashboardList);
            sParsedPage = sParsedPage.Replace("[DASHBOARDPANEL]", sPanel);

            return sParsedPage;
        }

        // Mobile Dashboard
        private string GenerateMobileHTMLCode(string sDashboardID, string sUID, string sParameters, int refreshInterval)
        {
            // Mobile variant: it parses parameters the same way but uses only userid and
            // dashboardid, and renders the panel into the mobile template with the static mode
            // passed through. Example: 'UserId=ANN&DashboardID=D9' renders dashboard D9 from ANN's
            // generator. With no dashboardid, the passed sDashboardID is used, and an unknown user
            // gives an empty panel.
            string[] sParamArray = sParameters.Split('&');

            if (sUID == null) sUID = "";

            string sReqDashboardID = "";

            for (int iCurParam = 0; iCurParam < sParamArray.Length; iCurParam++)
            {
                char[] separators = "=".ToCharArray(0, 1);
                string[] sPair = sParamArray[iCurParam].Split(separators);
                if (sPair.Length == 2)
                {
                    switch (sPair[0].ToLower())
                    {
                        case "workspace":
                            break;
                        case "userid":
                            sUID = sPair[1];
                            break;
                        case "enc_password":
                            break;
                        case "dashboardid":
                            sReqDashboardID = sPair[1];
                            break;
                    }
                }
            }

            if (sReqDashboardID.Length <= 0)
            {
                sReqDashboardID = sDashboardID;
            }

            // Only the [DASHBOARDPANEL] marker is replaced in this template.
            String sParsedPage = Resource1.DashboardPageTemplate_MobileAccess;

            String sPanel = "";
            ImgGenerator myImgGenerator = null;
            if (m_mapImgGenerators.ContainsKey(sUID))
            {
                myImgGenerator = m_mapImgGenerators[sUID];
            }
            if (myImgGenerator != null)
            {
                sPanel = myImgGenerator.GenerateHTMLPage(sReqDashboardID, m_eDashboardPageType, refreshInterval, m_mapLoginStrings[sUID], mode);
            }

            // Generation is left entirely to the user's ImgGenerator, which receives the page
            // type, the refresh interval and the login info.
            sParsedPage = sParsedPage.Replace("[DASHBOARDPANEL]", sPanel);

            return sParsedPage;
        }


        /*
         * This method compairs two KeyValuePair<string,string> types.
         * The first string is the key, the dashboard ID
         * The second string is the dashboard title
         * We compare on the second string.
         */
        private int myCompair(KeyValuePair<string, string> pair1, KeyValuePair<string, string> pair2)
        {
            // Compares the dashboard names with culture-sensitive string comparison; the IDs play
            // no part.
            return pair1.Value.CompareTo(pair2.Value);
        }

        /// <summary>
        /// Orders pairs ascending by display order and ignores the indicator ID. Example: orders 3,
        /// 1, 2 come out as 1, 2, 3.
        /// </summary>
        private int DisplayOrder_Compair(KeyValuePair<string, long> pair1, KeyValuePair<string, long> pair2)
        {
            return pair1.Value.CompareTo(pair2.Value);
        }
        /// <summary>
        /// Static, so it is shared by every instance in the process: the mode of the last page call
        /// applies to all later click-through decisions and panel renders.
        /// </summary>
        private static String mode = "";
    }
}
