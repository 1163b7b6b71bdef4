using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria;
using Valraria.Data;

namespace Valraria.Employee
{
    /// <summary>
    /// Summary description for SessionVars. Had to make a class with the sole purpose of defining static strings,
    /// which can be used in session variables to ensure they're more succintly maintained (ie, less chance of spelling
    /// errors since all access to the session var has to go through this class).
    /// </summary>
    public class SessionVars
    {
        /// <summary>
        /// The name of the portal's root folder, as in DEV/TEST/LIVE
        /// </summary>
        public const string PortalRootName = "PortalRootName";

        [Obsolete("Obsolete portal-wide variable, please refrain from using this and delete references to it.")]
        public const string MaxRecordsToReturnOBSOLETE = "MaxRecordsToReturn";

        [Obsolete("Obsolete portal-wide variable, please refrain from using this and delete references to it.")]
        public const string CurrentPageSizeOBSOLETE = "CURRENT_PAGESIZE";

        [Obsolete("Obsolete portal-wide variable, please refrain from using this and delete references to it.")]
        public const string DisplayBlankUDFsOBSOLETE = "DisplayBlankUDFs";

        [Obsolete("Obsolete portal-wide variable, please refrain from using this and delete references to it.")]
        public const string ShowUDFsInTreeOBSOLETE = "ShowUDFsInTree";


        public const string ShowAllNoteFilterValue = "showAllNoteFilterValue";
        public const string SelectedTab = "_selectedTab";
        public const string SelectedShortcut = "_selectedShortcut";
        public const string ShortcutsDS = "_shortcutsDS";
        public const string LastSearchString = "lastSearchText";

        /// <summary>
        /// The string that gets remembered when a search is conducted on the main Contact Management grid
        /// This sessionvars should replace LastSearchString
        /// </summary>
        public const string LastSearchStringInSeassion = "lastSearchTextInSession";

        public const string CurrentLoginString = "loginString";

        [Obsolete("This is only used in EffortTreeFolders - consider replacing with other method and then remove")]
        public const string CurrentAddressBookKey = "CurrentAddressBookKey";

        /// <summary>
        /// Key is a WebControls.Effort.EffortTreeFolders object
        /// Value is a list of [key]'s, ready to be passed into a LIST(key1,key2,key3) command
        /// </summary>
        public const string CurrentKeyListObject = "CurrentKeyListObject";
        public const string LastError = "lastErrorException";
        public const string AdvSearchFields = "advSearchFields";
        public const string AdvSearchValues = "advSearchValues";
        public const string AdvSearchValuesToChange = "advSearchValuesToChange";
        public const string LoggedInUser = "loggedInUser";
        public const string LoggedInUserID = "loggedInUserID";

        /// <summary>
        /// The type of calendar display mode the user has selected: day, work week, or week
        /// </summary>
        public const string CurrentCalendarViewMode = "currentCalendarViewMode";

        /// <summary>
        /// The DataSet of external links in the dropdown menu
        /// </summary>
        public const string LinksDS = "_linksDS";

        /// <summary>
        /// A checkbox to show/hide Logged notes for appointments
        /// </summary>
        public const string ShowLoggedNotes = "showLoggedNotes";

        /// <summary>
        /// The key to the appointment that the user is currently looking at in the appointment control
        /// </summary>
        public const string CurrentAppointment = "CurrentAppointment";

        /// <summary>
        /// When viewing an AB Entry's details, the user can filter the Notes? or Documents list to show a
        /// certain type of Note or Document. This session var holds the selected filter value.
        /// </summary>
        public const string lastNoteFilterValue = "lastNoteFilterValue";

        public const string ShowAppointment = "ShowAppointment";

        public const string LastOppSearchString = "lastOpportunitySearchText";
        public const string LastOppCachedSearchString = "lastOpportunityCachedSearchText";
        public const string LastArticleSearchString = "lastArticleSearchString";

        public const string CarryForward = "CarryForward";

        public const string LastCampaignSearchString = "lastCampaignSearchString";

        /// <summary>
        /// Contains the physical location of the application on-disk.
        /// </summary>
        public const string ApplicationPath = "applicationPath";

        /// <summary>
        /// Used to default the drop-down list on the Opportunity and CContact Cal to whatever the user chooses,
        /// so it remains persistent.
        /// </summary>
        public const string CurrentTaskFilterRange = "currentTaskFilterRange";

        public const string UserIsInKeyIndicators = "userIsInKeyIndicators";
        public const string ReporterUrl = "reporterUrl";
        public const string KeyIndicatorsUrl = "keyIndicatorsURL";

        public const string UserEncPwd = "userEncPwd";
        public const string CookiesName = "_CookiesName";
        public const string CSCaseResolveStatusList = "_CSCaseResolveStatusList";
        public const string CaseSearchOn = "_CaseSearchOn";
        public const string CaseLastSearch = "lastCSCasesSearchString";
        public const string KBaseLastSearch = "_kb_searchstring";

        public const string MyWorkDayCaption = "MyWorkDayCaption";
        public const string MWDForceStartUp = "MWDForceStartUp";
        public const string MWDShowAnnouncements = "MWDShowAnnouncements";
        public const string MWDShowTasksAndAppointments = "MWDShowTasksAndAppointments";
        public const string MWDShowDashboards = "MWDShowDashboards";
        public const string lastMyWorkDay = "lastMyWorkDay";

        public const string RecentAbEntriesRefresh = "recentAbEntriesRefresh";
        public const string RecentAbEntriesData = "recentAbEntriesData";

        public const string RecentFavoriteListsRefresh = "recentFavoriteListsRefresh";
        public const string RecentFavoriteListsData = "recentFavoriteListsData";

        public const string FavoriteListModifyKeyMode = "favoriteListModifyKeyMode";
        public const string FavoriteListModifyListKey = "favoriteListModifyListKey";
        public const string FavoriteListNewListKey = "favoriteListNewListKey";

        public const string CurrentColumnListForEdit = "currentColumnListForEdit";
        public const string CurrentColumnKeyForEdit = "currentColumnKeyForEdit";
        public const string ColumnSetupPreviewKey = "columnSetupPreviewKey";
        public const string MonitoringUsers = "monitoringUsers";

        public const string NewlyConvertedEntryKeys = "newlyConvertedEntryKeys";
        public const string ColumnSetupSelectionOverride = "columnSetupSelectionOverride";

        /// <summary>
        /// Key is a string, that when passed into a utility class along with a key to an AbEntry, will immediately
        /// load an entry
        /// </summary>
        public const string PresetAbQueryString = "presetAbQueryString";
        public const string IsCurrentOpportunityScheduled = "isCurrentOpportunityScheduled";

        public const string CompanyLibrarySearchHash = "companyLibrarySearchHash";
        public const string CompanyLibraryStatusManager = "companyLibraryStatusManager";

        public const string LastUpdatedAppointmentKey = "LastUpdatedAppointmentKey";
        public const string ForcedPWChangeToken = "forcedpwchangetoken";
        public const string NtAddressBook = "ntAddressBook";
        public const string EnableOptionListCaching = "EnableOptionListCaching";

        /// <summary>
        /// This sessionVars controls if the Address book will be forced to open with All selected
        /// </summary>
        public const string OpenAddressBookFirstTime = "openAddressBookFirstTime";
        public const string OpenOpportunityFirstTime = "openOpportunityFirstTime";
        public const string UDFsDirty = "UDFsDirty";

        /// <summary>
        /// This value stores the state of the default email sending format
        /// </summary>
        public const string DefaultEmailIdx = "DefaultEmailIdx";

        // planDetails really needs access to these two guys so it can open up emailBuilder.aspx
        // without any prompting
        public const string EmailParameter = "EmailParameter";
        public const string EmailParameterType = "EmailParameterType";
        public const string NewlyInsertedUDFKey = "NewlyInsertedUDFKey";

        /// <summary>
        /// This is used for emailBuilder
        /// </summary>
        public const string EmailSubject = "EmailSubject";
        /// <summary>
        /// This is used for emailBuilder
        /// </summary>
        public const string EmailBody = "EmailBody";

        public const string NewlyAddedEmailTemplateKey = "NewlyAddedEmailTemplateKey";
        public const string CSCaseKeyToSaveEmailTo = "CSCaseKeyToSaveEmailTo";
        public const string CSCaseUnresolvedSearchString = "CSCaseUnresolvedSearchString";

        public const string OptionAccessUserCache = "__optionAccessUserCache";

        public const string CampQSSearchString = "_camp_searchstring";
        public const string CampLastSearchString = "__lastCampSearch__";
        public const string CampLastSearchSettings = "__lastCampSearchSettings__";
        public const string CurrentActionPlanAppointments = "!_CurrentActionPlanAppointments";
        public const string CurrentActionPlanTasks = "!_CurrentActionPlanTasks";
        public const string SelectedActionPlanName = "__selectedActionPlanName";

        public const string ExportCurrentColumnAccess = "__currColsAccess";
        public const string ExportCurrentSearchString = "__currSearchStr";
        public const string ExportCurrentColumnSetupKey = "__currColSetupKey";
        public const string ExportCurrentMaxRecords = "__currMaxRecords";
        public const string ExportCurrentColumnHeaderList = "__currColNameList";
        public const string ExportCurrentHotlistCarryForwardSetting = "_currHotlistCarryForwardSetting";
        public const string ExportCurrentHotlistIncludeAppointment = "_CurrentHotlistIncludeAppointment";

        public const string ExportDialogCurrentColumnAccess = "__currDialogColsAccess";
        public const string ExportDialogCurrentSearchString = "__currDialogSearchStr";
        public const string ExportDialogCurrentColumnSetupKey = "__currDialogColSetupKey";
        public const string ExportDialogCurrentMaxRecords = "__currDialogMaxRecords";
        public const string ExportDialogCurrentColumnHeaderList = "__currDialogColNameList";
        public const string ExportDialogCurrentSortExpression = "__currDialogSortExpression";

        public const string CurrentlyEditedCase = "__currentlyEditedCase";
        public const string CurrentlyEditedOpp = "__currentlyEditedOpp";

        public const string CSMonitoringFirstTimeFlag = "__CSMonitoring_FirstTimeFlag";
        public const string OppMonitoringFirstTimeFlag = "__OppMonitoring_FirstTimeFlag";
        public const string SaveListForUndoFlag = "__SaveListForUndoFlag";

        public const string CurrentUserTimeZoneID = "__CurrentUserTimeZoneID__";
        public const string UseColumnSetupWidth = "__UseColumnSetupWidth__";
        public const string ForAllGroup = "ForAllGroup";
        public const string AllOtherAttendeesRemoved = "AllOtherAttendeesRemoved";
        public const string MostRecentLoggedNoteForAppointment = "MostRecentLoggedNoteForAppointment";
        public const string WindowCloseWithoutScriptTag = " window_close(); ";
        public const string WindowCloseWithScriptTag = "<script language=javascript> window_close(); </script>";
        public const string LastSelectedKeyFieldList = "LastSelectedKeyFieldList";
        public const string OpportuntyCustomSearchString = "_opp_searchstring";

        public const string CatalogValueSetRows = "__CatalogValueSetRows";
        public const string CatalogValueColSetupId = "__CatalogValueColSetupId";

        public const string DialogListSearchString = "__DialogListSearchString";

        public const string IsFullTextSearchingSupportedForDocs = "isFullTextSearchingDocs";
        public const string IsFullTextSearchingSupportedForNotes = "isFullTextSearchingNotes";
        public const string IsFullTextSearchingSupportedForArticles = "isFullTextSearchingArticles";
        public const string UDFsHaveBeenModifiedFlag = "UDFsHaveBeenModifiedFlag";

        public const string StringResourceMgr = "StringResourceManager";
        public const string CurrentAlarms = "CurrentAlarms";
        public const string SnoozeToDateTime = "SnoozeToDateTime";
        public const string CurrentNotifications = "CurrentNotifications";
        public const string CheckNotificationToDateTime = "CheckNotificationToDateTime";

        public const string IsPassedTrialStatusPage = "__IsPassedTrialStatusPage__";

        /*
         * Phone Control related
         */

        /// <summary>
        ///   AbEntry that was last loaded.  This is the AbEntry where calls will be made to
        /// </summary>
        public const string PhoneCurrentAbEntry = "__phoneCurrentAbEntry";

        /// <summary>
        ///   Also contains AbEntry where calls will be made to, only when hitting refresh and using Combined mode
        /// </summary>
        public const string PhoneSwitchAbEntry = "__phoneSwitchAbEntry";

        /// <summary>
        ///   Contains either "New" or the number of the Contact Point that is currently being phoned
        /// </summary>
        public const string PhoneCurrentEntry = "__phoneCurrentEntry";

        /// <summary>
        /// Used together with PhoneCurrentEntry, when hitting refresh
        /// </summary>
        public const string PhoneSwitchEntry = "__phoneSwitchEntry";

        /// <summary>
        /// Yes or No
        /// </summary>
        public const string PhoneCallInProgress = "__phoneCallInProgress";

        /// <summary>
        /// Notes that will be attached to the Follow-up
        /// </summary>
        public const string PhoneNote = "__phoneNote";

        /// <summary>
        /// Yes or No
        /// </summary>
        public const string TimerStarted = "__timerStarted";

        public const string TimerLastSelectedAbEntryKey = "__lastSelectedAbEntryKey";

        /*
         * End Phone Control
         */

        /// <summary>
        /// Plan Key
        /// </summary>
        public const string newPlanKey_SessionId = "ActionPlanLibrary_!newPlanKey";
        public const string ActionPlanRequestorKey = "ActionPlanTemplate_!RequestedByKey";
        
        public const string PreOrphaningData = "Appointment_!PreOrphaningData";
        public const string NewOrphanKeys = "Appointment_!NewOrphanKeys";

        /// <summary>
        /// This session var controls display of the present of UDFs that have values changed as phone note 
        /// </summary>
        public const string LogAbEntryUDFChangeInPhoneNote = "__logAbEntryUDFChangeInPhoneNote";

        public const string ClearSuppressFollowUpCache = "__ClearSuppressFollowUpCache";

        public const string MaxGridSizeHelper = "__MaxGridSizeHelper";

        ///<summary>
        ///Just to check when user click CarryForward settingds
        ///</summary>
        private const string PreviouslySelectedMCLItemIndexSessionTag = "PreviouslySelectedMCLItemIndex";


        private const string CurrentKeyListSessionTag = "__CurrentKeyList";

        // this is a per-session value used to hold a subset of the key list
        private static ArrayList CurrentKeyList
        {
            get { return HttpContext.Current.Session[CurrentKeyListSessionTag] as ArrayList; }
            set { HttpContext.Current.Session[CurrentKeyListSessionTag] = value; }
        }


        public SessionVars()
        {
        }

        /// <summary>
        /// This function loads up the Menu Shortcuts Data - only once
        /// </summary>
        /// <param name="Session"></param>
        /// <param name="url"></param>
        public static void loadShortcutsData(HttpSessionState Session, string url)
        {
            // ShortcutsDS acts as a load-once guard. When the session already holds it, the XML at
            // url is never read again, so later edits to that file are not seen until a new
            // session starts.
            if (Session[ShortcutsDS] == null)
            {
                DataSet MenuStructureDataSet = new DataSet("MenuStructureDataSet");
                MenuStructureDataSet.ReadXml(url);
                Session.Add(ShortcutsDS, MenuStructureDataSet);
            }
        }

        /// <summary>
        /// Loads external links from user/group settings - only once
        /// </summary>
        /// <param name="Session"></param>
        public static void loadExternalLinks(HttpSessionState Session)
        {
            // This method rebuilds the links DataSet on every call. Unlike loadShortcutsData it
            // does not skip when LinksDS is already set, because any existing DataSet is Reset and
            // refilled.
            DataSet dsLinks = null;
            try
            {
                // A cached DataSet is reused here so that ExtLinkAccess receives the same instance
                // that already sits in the session.
                if (Session[LinksDS] == null)
                { //need to load
                    dsLinks = new DataSet("ExternalLinks");
                }
                else // use existing
                {
                    dsLinks = (DataSet)Session[LinksDS];
                }
                ExtLinkAccess lnkAccess = new ExtLinkAccess(dsLinks, Session);

                string sLnksXml = lnkAccess.ReadLinksToXml();
                System.IO.StringReader sr = new System.IO.StringReader(sLnksXml);
                // Reset drops the old tables, relations and schema. Without it ReadXml would merge
                // into the previous content, and adding the "LinksGroups" relation a second time
                // would throw.
                dsLinks.Reset();
                dsLinks.ReadXml(sr);
                DataColumn dc = null;
                DataColumn dc1 = null;
                // The relation needs both a Groups table and a Links table. If only one table was
                // read, nothing is linked.
                if (dsLinks.Tables.Count > 1)
                {
                    if (dsLinks.Tables["Groups"] != null && dsLinks.Tables["Groups"].Columns.Count > 0 &&
                        dsLinks.Tables["Groups"].Columns["GroupID"] != null)
                    {
                        dc = dsLinks.Tables["Groups"].Columns["GroupID"];// Link to the Property column
                    }
                    if (dsLinks.Tables["Links"] != null && dsLinks.Tables["Links"].Columns.Count > 0 &&
                        dsLinks.Tables["Links"].Columns["GroupID"] != null)
                    {
                        dc1 = dsLinks.Tables["Links"].Columns["GroupID"];// Link to the ID column
                    }
                    // The relation is added only when both tables carry a GroupID column.
                    // Otherwise the DataSet is stored without it, so callers must not assume the
                    // relation exists.
                    if (dc != null && dc1 != null)
                    {
                        DataRelation dr = new DataRelation("LinksGroups", dc, dc1);
                        dsLinks.Relations.Add(dr);
                    }

                }
            }
            catch (Exception exc)
            {
                SessionVars.LogError("loadExternalLinks failed", exc);
                // On failure the session entry is set to null rather than left holding a half-read
                // DataSet. Callers must handle a null LinksDS.
                dsLinks = null;	// last point of user error
            }
            // Session.Add overwrites any existing entry with the same name, so this acts as a set,
            // not a duplicate insert.
            Session.Add(LinksDS, dsLinks);
        }

        /// <summary>
        /// Constructs a string containing a list of results, ready to be passed into a LIST() command
        /// </summary>
        /// <param name="SearchResults">the results to return as a LIST()</param>
        public static string LoadSearchResults(AbEntryList SearchResults)
        {
            // CurrentKeyList is kept in the current session, so each user has a separate list.
            if (CurrentKeyList == null)
            {
                CurrentKeyList = new ArrayList();
            }
            // The list is cleared before the new results are copied in. It ends up holding AbEntry
            // objects, which SearchString and RemoveFromTheList expect.
            CurrentKeyList.Clear();

            // get as array list
            CurrentKeyList.AddRange(SearchResults);

            System.Text.StringBuilder sBuild = new System.Text.StringBuilder("LIST(");
            IEnumerator ae = ((CollectionBase)SearchResults).GetEnumerator();
            int index = 0;
            // cnt is the index of the last item, so no comma follows it. For 3 entries with keys
            // A, B and C the result is "LIST(A,B,C)". For no entries it is "LIST()", because cnt
            // is -1 and the loop never runs.
            int cnt = ((CollectionBase)SearchResults).Count - 1;
            while (ae.MoveNext())
            {
                sBuild.Append("");
                sBuild.Append(((Valraria.Data.AbEntry)ae.Current).Key);
                if (index++ != cnt)
                {
                    sBuild.Append(",");
                }
            }
            ae = null;
            sBuild.Append(")");
            return sBuild.ToString();
        }

        /// <summary>
        /// Setting the list to null makes SearchString and SearchStringAsKeysOnly return "" until
        /// the list is filled again.
        /// </summary>
        public static void ClearKeyList()
        {
            if (CurrentKeyList != null)
            {
                CurrentKeyList.Clear();
                CurrentKeyList = null;
            }
        }

        /// <summary>
        /// This fills the shared list with key strings rather than AbEntry objects. After this call
        /// only the *AsKeysOnly readers and removers work, because the others cast each item to
        /// AbEntry.
        /// </summary>
        public static void LoadSearchResultsAsKeysOnly(AbEntryList SearchResults)
        {
            if (CurrentKeyList == null)
            {
                CurrentKeyList = new ArrayList();
            }
            else
            {
                CurrentKeyList.Clear();
            }

            IEnumerator ae = ((CollectionBase)SearchResults).GetEnumerator();
            while (ae.MoveNext())
            {
                CurrentKeyList.Add(((Valraria.Data.AbEntry)ae.Current).Key);
            }
            ae = null;
        }

        /// <summary>
        /// Sets a client-side script variable to the client's ID. The variable name = Ctrl.ID.
        /// Used mostly for getting a "temp" unique control name.
        /// </summary>
        /// <param name="Ctrl"></param>
        /// <param name="DoScriptEnclose">Whether to enclose the var declaration with &lt;script></param>
        /// <returns></returns>
        public static string ClientIDDeclaration(System.Web.UI.Control Ctrl, bool DoScriptEnclose)
        {
            // Ctrl.ID is used as a JavaScript variable name, so it must be a valid identifier, and
            // two controls with the same ID on one page would overwrite each other's variable.
            // Example: ID "txtName" with ClientID "ctl00_txtName" gives var txtName =
            // "ctl00_txtName";
            string s = "var " + Ctrl.ID + " = \"" + Ctrl.ClientID + "\";\n";
            if (!DoScriptEnclose)
                return s;
            else
                return ScriptEnclose(s);
        }
        public static string ClientIDDeclaration(System.Web.UI.Control Ctrl)
        {
            return ClientIDDeclaration(Ctrl, true);
        }

        /// fire and forget
        public static void LogError(String Title, Exception exError)
        {
            // The inner exception is appended in full only one level deep. Deeper inner exceptions
            // appear only as far as Exception.ToString includes them.
            String Message = exError.ToString();

            if (exError.InnerException != null)
            {
                Message += "\n" + exError.InnerException.ToString();
            }
            // Writing to the event log can fail, for example when the source is not registered or
            // permissions are missing. Such failures are swallowed so that logging never throws
            // back into the caller.
            try
            {
                // Log the error with event viewer
                System.Diagnostics.EventLog.WriteEntry("EmployeePortal",
                   Title + ": " + Message, System.Diagnostics.EventLogEntryType.Error);
            }
            catch
            {
                // Ignore
            }
        }

        /// <summary>
        /// This is just used in the appointment control.
        /// </summary>
        /// <returns></returns>
        public static string SearchString()
        {
            // This method expects the list to hold AbEntry objects, as filled by LoadSearchResults
            // or AddToTheCurrentList. It returns an empty string, not "LIST()", when no list
            // exists.
            if (CurrentKeyList != null)
            {
                System.Text.StringBuilder sBuild = new System.Text.StringBuilder("LIST(");
                IEnumerator ae = CurrentKeyList.GetEnumerator();
                int index = 0;
                int cnt = CurrentKeyList.Count - 1;
                while (ae.MoveNext())
                {
                    sBuild.Append("");
                    sBuild.Append(((Valraria.Data.AbEntry)ae.Current).Key);
                    if (index != cnt)
                    {
                        sBuild.Append(",");
                    }
                    index++;
                }
                ae = null;
                sBuild.Append(")");
                return sBuild.ToString();
            }
            return "";
        }

        public static string SearchStringAsKeysOnly()
        {
            if (CurrentKeyList != null)
            {
                System.Text.StringBuilder sBuild = new System.Text.StringBuilder("LIST(");
                IEnumerator ae = CurrentKeyList.GetEnumerator();
                int index = 0;
                // This method expects the list to hold key strings, as filled by the *AsKeysOnly
                // methods. ToString would also run on AbEntry items but would not yield their
                // keys.
                int cnt = CurrentKeyList.Count - 1;
                while (ae.MoveNext())
                {
                    sBuild.Append("");
                    sBuild.Append(ae.Current.ToString());
                    if (index != cnt)
                    {
                        sBuild.Append(",");
                    }
                    index++;
                }
                ae = null;
                sBuild.Append(")");
                return sBuild.ToString();
            }
            return "";
        }

        /// <summary>
        /// This is just used in the appointment control.
        /// </summary>
        /// <param name="entry"></param>
        public static void AddToTheCurrentList(AbEntry entry)
        {
            // The list is created lazily, so adding an entry works even after ClearKeyList.
            if (CurrentKeyList == null)
            {
                CurrentKeyList = new ArrayList();
            }
            CurrentKeyList.Add(entry);
        }

        /// <summary>
        /// This is just used in the appointment control.
        /// </summary>
        /// <param name="entry"></param>
        public static void AddToTheCurrentListAsKeysOnly(AbEntry entry)
        {
            if (CurrentKeyList == null)
            {
                CurrentKeyList = new ArrayList();
            }
            CurrentKeyList.Add(entry.Key);
        }

        /// <summary>
        /// This is just used in the appointment control.
        /// </summary>
        /// <param name="entry_key"></param>
        public static void RemoveFromTheList(string entry_key)
        {
            // Creating an empty list here means that, after this call, SearchString returns
            // "LIST()" instead of "".
            if (CurrentKeyList == null)
            {
                CurrentKeyList = new ArrayList();
            }
            for (int i = 0; i < CurrentKeyList.Count; i++)
            {
                AbEntry entry = (AbEntry)CurrentKeyList[i];
                // Only the first entry whose key matches is removed, and comparison is
                // ordinal-insensitive CompareTo on strings. Any duplicates stay in the list.
                if (entry.Key.CompareTo(entry_key) == 0)
                {
                    CurrentKeyList.Remove(entry);
                    entry = null;
                    break;
                }
                else
                {
                    entry = null;
                }
            }
        }

        /// <summary>
        /// This is just used in the appointment control.
        /// </summary>
        /// <param name="entry_key"></param>
        public static void RemoveFromTheListAsKeysOnly(string entry_key)
        {
            // Unlike RemoveFromTheList, this one does not create a list when none exists.
            if (CurrentKeyList == null)
            {
                return;
            }
            for (int i = 0; i < CurrentKeyList.Count; i++)
            {
                String entry = (String)CurrentKeyList[i];
                if (entry.CompareTo(entry_key) == 0)
                {
                    CurrentKeyList.Remove(entry);
                    entry = null;
                    break;
                }
                else
                {
                    entry = null;
                }
            }
        }

        /// <summary>
        /// Use this function whenever we need to get access to the search result keys
        /// </summary>
        /// <param name="Session"></param>
        /// <returns></returns>
        public static ArrayList GetArrayListOfAddressBookKeys(HttpSessionState Session)
        {
            return GetArrayListOfGridKeys(Session, "ab");
        }
        public static ArrayList GetArrayListOfCSCaseKeys(HttpSessionState Session)
        {
            return GetArrayListOfGridKeys(Session, "cs");
        }

        public static ArrayList GetArrayListOfOpportunityKeys(HttpSessionState Session)
        {
            return GetArrayListOfGridKeys(Session, "opp");
        }

        private static ArrayList GetArrayListOfGridKeys(HttpSessionState Session, string sSection)
        {
            ArrayList alKeys = new ArrayList();
            try
            {
                // The session key is built from the section, such as "_ab_searchstring" for "ab".
                // A missing entry throws NullReferenceException, which the empty catch turns into
                // an empty result.
                string sLastSearchString = Session["_" + sSection + "_searchstring"].ToString();
                // populate the key list
                if (
                    sLastSearchString.StartsWith("LIST(") &&
                    sLastSearchString.EndsWith(")") &&
                    6 < sLastSearchString.Length
                    )
                {
                    // LIST(key1,...,key2) to key1,...,key2 list as an array
                    string[] strKeys = sLastSearchString.Substring(5, sLastSearchString.Length - 6).Split(',');
                    foreach (string str in strKeys)
                    {
                        if (0 < str.Length)
                        {
                            // populate the key List
                            alKeys.Add(str);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // The method always returns a list and never null. The list is empty when the session
            // value is missing, unparsable or empty.
            return alKeys;
        }

        /// <summary>
        /// Outputs a JavaScript Alert.
        /// </summary>
        /// <param name="page">Parent ASPX Web Page</param>
        /// <param name="msg">Message to display, must not contain JavaScript special characters, they will be blanked.</param>
        public static void Alert(System.Web.UI.Page page, string msg)
        {
            // Only CRLF pairs and double quotes are handled. A lone newline or a backslash in msg
            // will break or alter the JavaScript string. Every alert uses the same key
            // "alert_msg", so only the first alert registered on a page is emitted.
            page.ClientScript.RegisterStartupScript(page.GetType(), "alert_msg", "alert(\"" + msg.Replace("\r\n", "").Replace("\"", "\\\"") + "\");", true);
        }

        public static void AlertDefer(Page page, string msg)
        {
            // This shares the "alert_msg" key with Alert, so using both on one page outputs only
            // whichever was registered first. Here the script tag is added by
            // ScriptDeferredEnclose, which is why the addScriptTags argument is left false.
            page.ClientScript.RegisterStartupScript(page.GetType(), "alert_msg", ScriptDeferredEnclose("alert(\"" + msg.Replace("\r\n", "").Replace("\"", "\\\"") + "\");"));
        }

        /// <summary>
        /// Closes the popup and alerts as well
        /// </summary>
        public static void AlertAndClose(System.Web.UI.Page page, string msg)
        {
            // This is added as a control rather than registered, so it has no per-page key and
            // several calls each emit their own alert. window_close must be defined on the client
            // page.
            page.Controls.Add(new LiteralControl(SessionVars.ScriptDeferredEnclose("alert(\"" + msg.Replace("\r\n", "").Replace("\"", "\\\"") + "\"); window_close(); ")));
        }

        /// <summary>
        /// Encloses javascript with open and close tags: <script language="javascript"></script>
        /// </summary>
        /// <param name="script">Contents of the script, for safety check for special characters: " and \. If any, they need to be escaped like this: \" and \\</param>
        /// <returns><script language="javascript">{script}</script></returns>
        public static string ScriptEnclose(string script)
        {
            return "<script language=\"javascript\">" + script + "</script>";
        }
        /// <summary>
        /// A version of ScriptEnclose using the DEFER attribute, such that Internet Explorer can initalize the script data with custom objects created,
        /// etc., asynchronously.  This is useful when the script is placed inside an event handler which is triggered in a Page.Load that runs
        /// asynchronously to the initial page load; ie, when the user interacts with the rendered page (and IE & the page are both "initialized"), the
        /// event handler triggers.
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        public static string ScriptDeferredEnclose(string script)
        {
            return "<script defer language=\"javascript\">" + script + "</script>";
        }

        /// <summary>
        /// Returns the full path of the Temp folder where user files are uploaded to. If it does not exist, a Temp folder is created.
        /// <para>
        /// Subfolders will be created based on the session.SessionID using the CreateSubdirectory method.
        ///	</para>
        ///
        ///	<para>
        ///	After setting the path, the resulting path is recorded in a session variable called session TempFolder.
        ///	The physical application path is also recorded under the SessionVars.ApplicationPath key if not yet set.
        /// </para>
        /// </summary>
        /// <param name="Session"></param>
        /// <param name="page">aspx page calling this method. Additional folders might be created.</param>
        /// <returns></returns>
        public static string GetTempFolder(System.Web.SessionState.HttpSessionState Session, System.Web.UI.Page page)
        {
            // appPath ends with a path separator, so joining it with "Temp\<SessionID>\" gives a
            // full folder path.
            string appPath = page.Request.PhysicalApplicationPath;
            string tempPath = "";

            if (Session[SessionVars.ApplicationPath] == null)
            {
                Session[SessionVars.ApplicationPath] = page.Request.PhysicalApplicationPath;
            }

            // The folder is created only the first time in each session. If it is deleted later
            // while the session stays alive, the cached path is returned without being created
            // again.
            if (Session["TempFolder"] == null)
            {
                System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(appPath);
                tempPath = @"Temp\" + Session.SessionID + @"\";
                System.IO.DirectoryInfo tempInfo;
                // CreateSubdirectory creates any missing folders along the way and does nothing if
                // the folder already exists.
                tempInfo = dirInfo.CreateSubdirectory(tempPath);

                Session["TempFolder"] = tempPath;
            }
            else
            {
                tempPath = Session["TempFolder"].ToString();
            }

            return (appPath + tempPath);
        }
        public static string GetTempUrl(HttpSessionState session, Page page)
        {
            string appUrl = page.Request.ApplicationPath;
            string tempUrl = "";

            if (session["TempUrl"] == null)
            {
                // This only builds the URL and never creates a folder. It points at the same
                // Temp/<SessionID>/ folder that GetTempFolder creates.
                tempUrl = @"Temp/" + session.SessionID + @"/";
                session["TempUrl"] = tempUrl;
            }
            else
            {
                tempUrl = session["TempUrl"].ToString();
            }

            // ApplicationPath is "/" at the site root, so its trailing slash is trimmed first.
            return (appUrl.TrimEnd('/') + "/" + tempUrl);
        }

        // Used for a workaround to the issue of doing 2 PostBacks from the same bar button
        public static Int32 GetPreviouslySelectedMCLItemIndex(HttpSessionState Session)
        {
            // A missing value defaults to 2 and is stored at once, so later reads find it set.
            if (Session[PreviouslySelectedMCLItemIndexSessionTag] != null)
                return Convert.ToInt32(Session[PreviouslySelectedMCLItemIndexSessionTag]);
            else
            {
                // Sets the default setting. This is a user preference so before
                // a user clicks the Carry forward option we need to start it with
                // an Index of 2 (Show all and the Include appointment checkbox unchecked).
                SetPreviouslySelectedMCLItemIndex(Session, 2);
                return 2;
            }
        }

        public static void SetPreviouslySelectedMCLItemIndex(HttpSessionState Session, Int32 Value)
        {
            Session[PreviouslySelectedMCLItemIndexSessionTag] = Value;
        }

		public static string EncryptDbSetting(string s)
		{
			// This is Base64 of the UTF-16 bytes, which is a reversible encoding and not
			// encryption. For example, "A" becomes "QQA=".
			return Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(s));
		}

		public static string DecryptDbSetting(string s)
		{
			// This throws FormatException for input that is not valid Base64. It only reverses
			// EncryptDbSetting if Encoding.Unicode was used on both sides.
			return System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(s));
		}
    }
}
