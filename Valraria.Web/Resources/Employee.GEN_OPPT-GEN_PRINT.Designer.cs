namespace Resources {
    
    public partial class Employee {

        /// <summary>
        /// Each property reads its text on every access rather than caching it, so the string
        /// follows whatever culture is in effect for that call. The key passed to GetString must
        /// match the entry name in the resource file exactly, and it is case-sensitive. Renaming
        /// the property does not rename the key.
        /// </summary>
        public static string GEN_OPPT_VIEW_IN_ABOOK {
            get {
                // GetString returns null, not an exception, when no culture in the fallback chain
                // has this key. Callers that concatenate or format the result should allow for
                // null.
                return ResourceManager.GetString("GEN_OPPT_VIEW_IN_ABOOK", resourceCulture);
            }
        }

        public static string GEN_OPPT_WON {
            get {
                return ResourceManager.GetString("GEN_OPPT_WON", resourceCulture);
            }
        }

        /// <summary>
        /// The GEN_PANEL_TITLE_* entries each return their own key. Adding a panel title means
        /// adding both the resource entry and a matching accessor here.
        /// </summary>
        public static string GEN_PANEL_TITLE_ADMIN {
            get {
                return ResourceManager.GetString("GEN_PANEL_TITLE_ADMIN", resourceCulture);
            }
        }

        public static string GEN_PANEL_TITLE_LINK {
            get {
                return ResourceManager.GetString("GEN_PANEL_TITLE_LINK", resourceCulture);
            }
        }

        public static string GEN_PANEL_TITLE_OPTION {
            get {
                return ResourceManager.GetString("GEN_PANEL_TITLE_OPTION", resourceCulture);
            }
        }

        public static string GEN_PANEL_TITLE_PHONE_LIST {
            get {
                return ResourceManager.GetString("GEN_PANEL_TITLE_PHONE_LIST", resourceCulture);
            }
        }

        public static string GEN_PANEL_TITLE_QACCESS {
            get {
                return ResourceManager.GetString("GEN_PANEL_TITLE_QACCESS", resourceCulture);
            }
        }

        public static string GEN_PANEL_TITLE_QSEARCH {
            get {
                return ResourceManager.GetString("GEN_PANEL_TITLE_QSEARCH", resourceCulture);
            }
        }

        public static string GEN_PANEL_TITLE_RECENT_ENTRIES {
            get {
                return ResourceManager.GetString("GEN_PANEL_TITLE_RECENT_ENTRIES", resourceCulture);
            }
        }

        public static string GEN_PANEL_TITLE_USER_INFO {
            get {
                return ResourceManager.GetString("GEN_PANEL_TITLE_USER_INFO", resourceCulture);
            }
        }

        /// <summary>
        /// These keys use mixed case, unlike the upper-case keys around them. The lookup is
        /// case-sensitive, so the resource entry must be spelled exactly "GEN_PegboardInStatus".
        /// </summary>
        public static string GEN_PegboardInStatus {
            get {
                return ResourceManager.GetString("GEN_PegboardInStatus", resourceCulture);
            }
        }

        /// <summary>
        /// This key is also mixed case. Changing its case here or in the resource file alone makes
        /// GetString return null.
        /// </summary>
        public static string GEN_PegboardOutStatus {
            get {
                return ResourceManager.GetString("GEN_PegboardOutStatus", resourceCulture);
            }
        }

        public static string GEN_PHONE_ANSWERED {
            get {
                return ResourceManager.GetString("GEN_PHONE_ANSWERED", resourceCulture);
            }
        }

        public static string GEN_PHONE_BUSY {
            get {
                return ResourceManager.GetString("GEN_PHONE_BUSY", resourceCulture);
            }
        }

        /// <summary>
        /// This text may be a format pattern that the caller fills with a name or number.
        /// Translators must keep any placeholders it contains, or string.Format will throw or drop
        /// the value.
        /// </summary>
        public static string GEN_PHONE_CALLTRANSFERREDFROM {
            get {
                return ResourceManager.GetString("GEN_PHONE_CALLTRANSFERREDFROM", resourceCulture);
            }
        }

        public static string GEN_PHONE_HANGUP {
            get {
                return ResourceManager.GetString("GEN_PHONE_HANGUP", resourceCulture);
            }
        }

        public static string GEN_PHONE_LEFTMSG {
            get {
                return ResourceManager.GetString("GEN_PHONE_LEFTMSG", resourceCulture);
            }
        }

        public static string GEN_PHONE_LIFT {
            get {
                return ResourceManager.GetString("GEN_PHONE_LIFT", resourceCulture);
            }
        }

        /// <summary>
        /// GEN_PHONE_LIST_EXT and GEN_PHONELIST_* differ only in underscore placement. They are
        /// separate keys and must not be merged or renamed to match each other.
        /// </summary>
        public static string GEN_PHONE_LIST_EXT {
            get {
                return ResourceManager.GetString("GEN_PHONE_LIST_EXT", resourceCulture);
            }
        }

        public static string GEN_PHONE_LIST_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_PHONE_LIST_PAGE_TITLE", resourceCulture);
            }
        }

        public static string GEN_PHONE_MESSAGE {
            get {
                return ResourceManager.GetString("GEN_PHONE_MESSAGE", resourceCulture);
            }
        }

        public static string GEN_PHONE_NOANSWER {
            get {
                return ResourceManager.GetString("GEN_PHONE_NOANSWER", resourceCulture);
            }
        }

        public static string GEN_PHONE_NUMBERCALLED {
            get {
                return ResourceManager.GetString("GEN_PHONE_NUMBERCALLED", resourceCulture);
            }
        }

        public static string GEN_PHONE_PHONECALL {
            get {
                return ResourceManager.GetString("GEN_PHONE_PHONECALL", resourceCulture);
            }
        }

        public static string GEN_PHONE_PHONEDESCRIPTION {
            get {
                return ResourceManager.GetString("GEN_PHONE_PHONEDESCRIPTION", resourceCulture);
            }
        }

        public static string GEN_PHONE_RESULTS {
            get {
                return ResourceManager.GetString("GEN_PHONE_RESULTS", resourceCulture);
            }
        }

        public static string GEN_PHONE_SAVENOTETO {
            get {
                return ResourceManager.GetString("GEN_PHONE_SAVENOTETO", resourceCulture);
            }
        }

        public static string GEN_PHONE_SELECT_SUBJECT_TITLE {
            get {
                return ResourceManager.GetString("GEN_PHONE_SELECT_SUBJECT_TITLE", resourceCulture);
            }
        }

        public static string GEN_PHONE_SELECTIONCHANGED {
            get {
                return ResourceManager.GetString("GEN_PHONE_SELECTIONCHANGED", resourceCulture);
            }
        }

        public static string GEN_PHONE_SUBJECT_ADD {
            get {
                return ResourceManager.GetString("GEN_PHONE_SUBJECT_ADD", resourceCulture);
            }
        }

        public static string GEN_PHONE_SUBJECT_CLOSE {
            get {
                return ResourceManager.GetString("GEN_PHONE_SUBJECT_CLOSE", resourceCulture);
            }
        }

        public static string GEN_PHONE_SUBJECT_DELETE {
            get {
                return ResourceManager.GetString("GEN_PHONE_SUBJECT_DELETE", resourceCulture);
            }
        }

        public static string GEN_PHONE_SUBJECT_ITEM_VALUE {
            get {
                return ResourceManager.GetString("GEN_PHONE_SUBJECT_ITEM_VALUE", resourceCulture);
            }
        }

        public static string GEN_PHONE_SUBJECT_ITEMS_LIST {
            get {
                return ResourceManager.GetString("GEN_PHONE_SUBJECT_ITEMS_LIST", resourceCulture);
            }
        }

        public static string GEN_PHONE_SUBJECT_MODIFY {
            get {
                return ResourceManager.GetString("GEN_PHONE_SUBJECT_MODIFY", resourceCulture);
            }
        }

        public static string GEN_PHONE_SUBJECT_MOVEDOWN {
            get {
                return ResourceManager.GetString("GEN_PHONE_SUBJECT_MOVEDOWN", resourceCulture);
            }
        }

        public static string GEN_PHONE_SUBJECT_MOVEUP {
            get {
                return ResourceManager.GetString("GEN_PHONE_SUBJECT_MOVEUP", resourceCulture);
            }
        }

        public static string GEN_PHONE_SUBJECT_NAME {
            get {
                return ResourceManager.GetString("GEN_PHONE_SUBJECT_NAME", resourceCulture);
            }
        }

        public static string GEN_PHONE_SUBJECT_PROPERTIES {
            get {
                return ResourceManager.GetString("GEN_PHONE_SUBJECT_PROPERTIES", resourceCulture);
            }
        }

        public static string GEN_PHONE_SUBJECT_REQUESTED_BY {
            get {
                return ResourceManager.GetString("GEN_PHONE_SUBJECT_REQUESTED_BY", resourceCulture);
            }
        }

        public static string GEN_PHONE_SUBJECT_SUBJECT {
            get {
                return ResourceManager.GetString("GEN_PHONE_SUBJECT_SUBJECT", resourceCulture);
            }
        }

        public static string GEN_PHONE_SUBJECT_TITLE {
            get {
                return ResourceManager.GetString("GEN_PHONE_SUBJECT_TITLE", resourceCulture);
            }
        }

        public static string GEN_PHONE_TITLE {
            get {
                return ResourceManager.GetString("GEN_PHONE_TITLE", resourceCulture);
            }
        }

        public static string GEN_PHONE_TRANSFER {
            get {
                return ResourceManager.GetString("GEN_PHONE_TRANSFER", resourceCulture);
            }
        }

        public static string GEN_PHONE_TRANSFER_UNKNOWN_TRANSFEREE {
            get {
                return ResourceManager.GetString("GEN_PHONE_TRANSFER_UNKNOWN_TRANSFEREE", resourceCulture);
            }
        }

        /// <summary>
        /// This text is likely completed at run time with the transfer target. Keep any placeholder
        /// it contains when translating.
        /// </summary>
        public static string GEN_PHONE_TRANSFERCALLTO {
            get {
                return ResourceManager.GetString("GEN_PHONE_TRANSFERCALLTO", resourceCulture);
            }
        }

        public static string GEN_PHONE_USEREXT_TITLE {
            get {
                return ResourceManager.GetString("GEN_PHONE_USEREXT_TITLE", resourceCulture);
            }
        }

        public static string GEN_PHONELIST_EMAILADDRESS {
            get {
                return ResourceManager.GetString("GEN_PHONELIST_EMAILADDRESS", resourceCulture);
            }
        }

        public static string GEN_PHONELIST_FIRSTNAME {
            get {
                return ResourceManager.GetString("GEN_PHONELIST_FIRSTNAME", resourceCulture);
            }
        }

        public static string GEN_PHONELIST_LASTNAME {
            get {
                return ResourceManager.GetString("GEN_PHONELIST_LASTNAME", resourceCulture);
            }
        }

        /// <summary>
        /// LONGPHONE1 and PHONE1 are separate keys, so each can be localized with its own wording.
        /// </summary>
        public static string GEN_PHONELIST_LONGPHONE1 {
            get {
                return ResourceManager.GetString("GEN_PHONELIST_LONGPHONE1", resourceCulture);
            }
        }

        public static string GEN_PHONELIST_PHONE1 {
            get {
                return ResourceManager.GetString("GEN_PHONELIST_PHONE1", resourceCulture);
            }
        }

        public static string GEN_PHONELIST_PHONE2 {
            get {
                return ResourceManager.GetString("GEN_PHONELIST_PHONE2", resourceCulture);
            }
        }

        public static string GEN_PLANTEMPLATE_ADD_APP {
            get {
                return ResourceManager.GetString("GEN_PLANTEMPLATE_ADD_APP", resourceCulture);
            }
        }

        public static string GEN_PLANTEMPLATE_ADD_TASK {
            get {
                return ResourceManager.GetString("GEN_PLANTEMPLATE_ADD_TASK", resourceCulture);
            }
        }

        public static string GEN_PNL_OPTION_PERSONALIZE {
            get {
                return ResourceManager.GetString("GEN_PNL_OPTION_PERSONALIZE", resourceCulture);
            }
        }

        public static string GEN_PORTAL_LOGGING_IN {
            get {
                return ResourceManager.GetString("GEN_PORTAL_LOGGING_IN", resourceCulture);
            }
        }

        public static string GEN_PREF_ACCESS_TO_CAL {
            get {
                return ResourceManager.GetString("GEN_PREF_ACCESS_TO_CAL", resourceCulture);
            }
        }

        public static string GEN_PREF_ACCESS_TO_HOTLIST {
            get {
                return ResourceManager.GetString("GEN_PREF_ACCESS_TO_HOTLIST", resourceCulture);
            }
        }

        public static string GEN_PREF_ADD_MODIFY_MULTI_USER_APPT {
            get {
                return ResourceManager.GetString("GEN_PREF_ADD_MODIFY_MULTI_USER_APPT", resourceCulture);
            }
        }

        public static string GEN_PREF_ALARM_ON {
            get {
                return ResourceManager.GetString("GEN_PREF_ALARM_ON", resourceCulture);
            }
        }

        public static string GEN_PREF_ALLOW_MULTI_SEL {
            get {
                return ResourceManager.GetString("GEN_PREF_ALLOW_MULTI_SEL", resourceCulture);
            }
        }

        public static string GEN_PREF_ALWAYS_SPELL_CHECK {
            get {
                return ResourceManager.GetString("GEN_PREF_ALWAYS_SPELL_CHECK", resourceCulture);
            }
        }

        public static string GEN_PREF_ASK_AB_WHEN_START {
            get {
                return ResourceManager.GetString("GEN_PREF_ASK_AB_WHEN_START", resourceCulture);
            }
        }

        public static string GEN_PREF_AUTO_SIG {
            get {
                return ResourceManager.GetString("GEN_PREF_AUTO_SIG", resourceCulture);
            }
        }

        public static string GEN_PREF_CAL_CARRY_FORWARD {
            get {
                return ResourceManager.GetString("GEN_PREF_CAL_CARRY_FORWARD", resourceCulture);
            }
        }

        public static string GEN_PREF_CAL_EMAIL_NOTIFICATION {
            get {
                return ResourceManager.GetString("GEN_PREF_CAL_EMAIL_NOTIFICATION", resourceCulture);
            }
        }

        /// <summary>
        /// The ALWAYS, ASK and NEVER entries are labels for the three choices under
        /// GEN_PREF_CAL_EMAIL_NOTIFICATION. Adding a choice needs a new key and accessor here as
        /// well.
        /// </summary>
        public static string GEN_PREF_CAL_EMAIL_NOTIFICATION_ALWAYS {
            get {
                return ResourceManager.GetString("GEN_PREF_CAL_EMAIL_NOTIFICATION_ALWAYS", resourceCulture);
            }
        }

        public static string GEN_PREF_CAL_EMAIL_NOTIFICATION_ASK {
            get {
                return ResourceManager.GetString("GEN_PREF_CAL_EMAIL_NOTIFICATION_ASK", resourceCulture);
            }
        }

        public static string GEN_PREF_CAL_EMAIL_NOTIFICATION_NEVER {
            get {
                return ResourceManager.GetString("GEN_PREF_CAL_EMAIL_NOTIFICATION_NEVER", resourceCulture);
            }
        }

        /// <summary>
        /// This key and GEN_PREF_CAL_INC_ABS_IN_EMAILREMINDERS differ only by "APPT". They are two
        /// distinct lookups.
        /// </summary>
        public static string GEN_PREF_CAL_INC_ABS_IN_APPTEMAILREMINDERS {
            get {
                return ResourceManager.GetString("GEN_PREF_CAL_INC_ABS_IN_APPTEMAILREMINDERS", resourceCulture);
            }
        }

        public static string GEN_PREF_CAL_INC_ABS_IN_EMAILREMINDERS {
            get {
                return ResourceManager.GetString("GEN_PREF_CAL_INC_ABS_IN_EMAILREMINDERS", resourceCulture);
            }
        }

        public static string GEN_PREF_CAL_SHOW_NON_WORK_DAYS {
            get {
                return ResourceManager.GetString("GEN_PREF_CAL_SHOW_NON_WORK_DAYS", resourceCulture);
            }
        }

        public static string GEN_PREF_CAL_SUPPRESS {
            get {
                return ResourceManager.GetString("GEN_PREF_CAL_SUPPRESS", resourceCulture);
            }
        }

        public static string GEN_PREF_CAL_VIEW_RESULT_TBL {
            get {
                return ResourceManager.GetString("GEN_PREF_CAL_VIEW_RESULT_TBL", resourceCulture);
            }
        }

        public static string GEN_PREF_CHANGE_PASSWORD {
            get {
                return ResourceManager.GetString("GEN_PREF_CHANGE_PASSWORD", resourceCulture);
            }
        }

        public static string GEN_PREF_CHECK_ABSIZE_ON_LOGIN {
            get {
                return ResourceManager.GetString("GEN_PREF_CHECK_ABSIZE_ON_LOGIN", resourceCulture);
            }
        }

        public static string GEN_PREF_DAILY {
            get {
                return ResourceManager.GetString("GEN_PREF_DAILY", resourceCulture);
            }
        }

        public static string GEN_PREF_DAYS {
            get {
                return ResourceManager.GetString("GEN_PREF_DAYS", resourceCulture);
            }
        }

        public static string GEN_PREF_DEFAULT_SETTINGS {
            get {
                return ResourceManager.GetString("GEN_PREF_DEFAULT_SETTINGS", resourceCulture);
            }
        }

        public static string GEN_PREF_DISP_BLANK_UDF {
            get {
                return ResourceManager.GetString("GEN_PREF_DISP_BLANK_UDF", resourceCulture);
            }
        }

        public static string GEN_PREF_DISPUSERSBYGROUPS {
            get {
                return ResourceManager.GetString("GEN_PREF_DISPUSERSBYGROUPS", resourceCulture);
            }
        }

        public static string GEN_PREF_DLG_TIMEZONE {
            get {
                return ResourceManager.GetString("GEN_PREF_DLG_TIMEZONE", resourceCulture);
            }
        }

        public static string GEN_PREF_DONT_DISPLAY_HOLIDAY {
            get {
                return ResourceManager.GetString("GEN_PREF_DONT_DISPLAY_HOLIDAY", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_AUTOSAVE_UNSENT {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_AUTOSAVE_UNSENT", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_COMPOSE_IN_HTML {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_COMPOSE_IN_HTML", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_DEL_EMAIL_FROM_SP {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_DEL_EMAIL_FROM_SP", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_DISP_WARNING {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_DISP_WARNING", resourceCulture);
            }
        }

        /// <summary>
        /// GEN_PREF_EMAIL_FOLDER_PIXEL, _SETTING and _WIDTH are separate labels that are looked up
        /// independently.
        /// </summary>
        public static string GEN_PREF_EMAIL_FOLDER_PIXEL {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_FOLDER_PIXEL", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_FOLDER_SETTING {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_FOLDER_SETTING", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_FOLDER_WIDTH {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_FOLDER_WIDTH", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_IMAP {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_IMAP", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_INCLUDE_EMAIL_BODY {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_INCLUDE_EMAIL_BODY", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_PASSWORD {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_PASSWORD", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_SAVE_COPY_TO_DOC {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_SAVE_COPY_TO_DOC", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_SEND_FROM_DOC_TAB {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_SEND_FROM_DOC_TAB", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_SEND_SEPARATELY {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_SEND_SEPARATELY", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_SHOW_UNREAD_BLUE {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_SHOW_UNREAD_BLUE", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_SMTP {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_SMTP", resourceCulture);
            }
        }

        public static string GEN_PREF_EMAIL_USER_ID {
            get {
                return ResourceManager.GetString("GEN_PREF_EMAIL_USER_ID", resourceCulture);
            }
        }

        public static string GEN_PREF_FULL_ACCESS {
            get {
                return ResourceManager.GetString("GEN_PREF_FULL_ACCESS", resourceCulture);
            }
        }

        public static string GEN_PREF_GRP_ALLUSERS {
            get {
                return ResourceManager.GetString("GEN_PREF_GRP_ALLUSERS", resourceCulture);
            }
        }

        public static string GEN_PREF_GRP_DEPARTMENTS {
            get {
                return ResourceManager.GetString("GEN_PREF_GRP_DEPARTMENTS", resourceCulture);
            }
        }

        public static string GEN_PREF_GRP_DISABLEDUSERS {
            get {
                return ResourceManager.GetString("GEN_PREF_GRP_DISABLEDUSERS", resourceCulture);
            }
        }

        public static string GEN_PREF_GRP_DIVISIONS {
            get {
                return ResourceManager.GetString("GEN_PREF_GRP_DIVISIONS", resourceCulture);
            }
        }

        public static string GEN_PREF_GRP_SECURITYGROUPS {
            get {
                return ResourceManager.GetString("GEN_PREF_GRP_SECURITYGROUPS", resourceCulture);
            }
        }

        public static string GEN_PREF_GRP_TEAMS {
            get {
                return ResourceManager.GetString("GEN_PREF_GRP_TEAMS", resourceCulture);
            }
        }

        public static string GEN_PREF_HOURS {
            get {
                return ResourceManager.GetString("GEN_PREF_HOURS", resourceCulture);
            }
        }

        public static string GEN_PREF_IGNORE_ALARM_NOTIFY {
            get {
                return ResourceManager.GetString("GEN_PREF_IGNORE_ALARM_NOTIFY", resourceCulture);
            }
        }

        public static string GEN_PREF_IGNORE_CONFLICT_CHECKING {
            get {
                return ResourceManager.GetString("GEN_PREF_IGNORE_CONFLICT_CHECKING", resourceCulture);
            }
        }

        /// <summary>
        /// The GEN_PREF_LOG_* entries supply one label per logging choice. The meaning of each
        /// choice comes from whatever code stores it, not from this text, so retranslating a label
        /// does not change behaviour.
        /// </summary>
        public static string GEN_PREF_LOG_BOTH {
            get {
                return ResourceManager.GetString("GEN_PREF_LOG_BOTH", resourceCulture);
            }
        }

        public static string GEN_PREF_LOG_CAMP {
            get {
                return ResourceManager.GetString("GEN_PREF_LOG_CAMP", resourceCulture);
            }
        }

        public static string GEN_PREF_LOG_COMP_TASK {
            get {
                return ResourceManager.GetString("GEN_PREF_LOG_COMP_TASK", resourceCulture);
            }
        }

        public static string GEN_PREF_LOG_CS {
            get {
                return ResourceManager.GetString("GEN_PREF_LOG_CS", resourceCulture);
            }
        }

        public static string GEN_PREF_LOG_DOC {
            get {
                return ResourceManager.GetString("GEN_PREF_LOG_DOC", resourceCulture);
            }
        }

        public static string GEN_PREF_LOG_ENV {
            get {
                return ResourceManager.GetString("GEN_PREF_LOG_ENV", resourceCulture);
            }
        }

        public static string GEN_PREF_LOG_JOURNAL {
            get {
                return ResourceManager.GetString("GEN_PREF_LOG_JOURNAL", resourceCulture);
            }
        }

        public static string GEN_PREF_LOG_LBL {
            get {
                return ResourceManager.GetString("GEN_PREF_LOG_LBL", resourceCulture);
            }
        }

        public static string GEN_PREF_LOG_NONE {
            get {
                return ResourceManager.GetString("GEN_PREF_LOG_NONE", resourceCulture);
            }
        }

        public static string GEN_PREF_LOG_NOTES {
            get {
                return ResourceManager.GetString("GEN_PREF_LOG_NOTES", resourceCulture);
            }
        }

        public static string GEN_PREF_LOG_NOTES_PHONE {
            get {
                return ResourceManager.GetString("GEN_PREF_LOG_NOTES_PHONE", resourceCulture);
            }
        }

        public static string GEN_PREF_LOG_OPP {
            get {
                return ResourceManager.GetString("GEN_PREF_LOG_OPP", resourceCulture);
            }
        }

        public static string GEN_PREF_LOG_SCHE_TASK {
            get {
                return ResourceManager.GetString("GEN_PREF_LOG_SCHE_TASK", resourceCulture);
            }
        }

        public static string GEN_PREF_LOG_TIMER {
            get {
                return ResourceManager.GetString("GEN_PREF_LOG_TIMER", resourceCulture);
            }
        }

        public static string GEN_PREF_MAX_RETURN {
            get {
                return ResourceManager.GetString("GEN_PREF_MAX_RETURN", resourceCulture);
            }
        }

        public static string GEN_PREF_MINUTES {
            get {
                return ResourceManager.GetString("GEN_PREF_MINUTES", resourceCulture);
            }
        }

        public static string GEN_PREF_MONTHLY {
            get {
                return ResourceManager.GetString("GEN_PREF_MONTHLY", resourceCulture);
            }
        }

        /// <summary>
        /// Yes and No are localized here, so callers should compare stored option values rather
        /// than this displayed text. The text differs per culture.
        /// </summary>
        public static string GEN_PREF_OPTION_NO {
            get {
                return ResourceManager.GetString("GEN_PREF_OPTION_NO", resourceCulture);
            }
        }

        public static string GEN_PREF_OPTION_YES {
            get {
                return ResourceManager.GetString("GEN_PREF_OPTION_YES", resourceCulture);
            }
        }

        public static string GEN_PREF_OPTIONS {
            get {
                return ResourceManager.GetString("GEN_PREF_OPTIONS", resourceCulture);
            }
        }

        public static string GEN_PREF_OTHERPREFS {
            get {
                return ResourceManager.GetString("GEN_PREF_OTHERPREFS", resourceCulture);
            }
        }

        public static string GEN_PREF_OVERVIEW_OPTIONS {
            get {
                return ResourceManager.GetString("GEN_PREF_OVERVIEW_OPTIONS", resourceCulture);
            }
        }

        public static string GEN_PREF_OVERVIEW_OPTIONS_SHOW_ACTIVITIES {
            get {
                return ResourceManager.GetString("GEN_PREF_OVERVIEW_OPTIONS_SHOW_ACTIVITIES", resourceCulture);
            }
        }

        public static string GEN_PREF_OVERVIEW_OPTIONS_SHOW_ANNOUNCEMENTS {
            get {
                return ResourceManager.GetString("GEN_PREF_OVERVIEW_OPTIONS_SHOW_ANNOUNCEMENTS", resourceCulture);
            }
        }

        public static string GEN_PREF_OVERVIEW_OPTIONS_SHOW_DASHBOARDS {
            get {
                return ResourceManager.GetString("GEN_PREF_OVERVIEW_OPTIONS_SHOW_DASHBOARDS", resourceCulture);
            }
        }

        public static string GEN_PREF_OVERVIEW_STARTUP {
            get {
                return ResourceManager.GetString("GEN_PREF_OVERVIEW_STARTUP", resourceCulture);
            }
        }

        public static string GEN_PREF_OVERVIEW_STARTUP_SHOW {
            get {
                return ResourceManager.GetString("GEN_PREF_OVERVIEW_STARTUP_SHOW", resourceCulture);
            }
        }

        public static string GEN_PREF_OVERVIEW_STARTUP_SHOW_MYWORKDAY {
            get {
                return ResourceManager.GetString("GEN_PREF_OVERVIEW_STARTUP_SHOW_MYWORKDAY", resourceCulture);
            }
        }

        public static string GEN_PREF_PERSONAL {
            get {
                return ResourceManager.GetString("GEN_PREF_PERSONAL", resourceCulture);
            }
        }

        public static string GEN_PREF_PHONE_CALL {
            get {
                return ResourceManager.GetString("GEN_PREF_PHONE_CALL", resourceCulture);
            }
        }

        public static string GEN_PREF_PSWD {
            get {
                return ResourceManager.GetString("GEN_PREF_PSWD", resourceCulture);
            }
        }

        public static string GEN_PREF_READ_ACCESS {
            get {
                return ResourceManager.GetString("GEN_PREF_READ_ACCESS", resourceCulture);
            }
        }

        public static string GEN_PREF_TAB {
            get {
                return ResourceManager.GetString("GEN_PREF_TAB", resourceCulture);
            }
        }

        public static string GEN_PREF_TAB_CAL_HOTLIST {
            get {
                return ResourceManager.GetString("GEN_PREF_TAB_CAL_HOTLIST", resourceCulture);
            }
        }

        public static string GEN_PREF_TAB_EMAIL {
            get {
                return ResourceManager.GetString("GEN_PREF_TAB_EMAIL", resourceCulture);
            }
        }

        public static string GEN_PREF_TAB_LOGGING {
            get {
                return ResourceManager.GetString("GEN_PREF_TAB_LOGGING", resourceCulture);
            }
        }

        public static string GEN_PREF_TAB_OVERVIEW {
            get {
                return ResourceManager.GetString("GEN_PREF_TAB_OVERVIEW", resourceCulture);
            }
        }

        public static string GEN_PREF_WEEKLY {
            get {
                return ResourceManager.GetString("GEN_PREF_WEEKLY", resourceCulture);
            }
        }

        public static string GEN_PREF_WEEKLY_LIST {
            get {
                return ResourceManager.GetString("GEN_PREF_WEEKLY_LIST", resourceCulture);
            }
        }

        public static string GEN_PREF_WEEKS {
            get {
                return ResourceManager.GetString("GEN_PREF_WEEKS", resourceCulture);
            }
        }

        public static string GEN_PREF_WORK_DAYS {
            get {
                return ResourceManager.GetString("GEN_PREF_WORK_DAYS", resourceCulture);
            }
        }

        /// <summary>
        /// Note that this key has the GEN_PREFERENCES_ prefix, not GEN_PREF_. Both prefixes occur
        /// in this class and must be used as they stand.
        /// </summary>
        public static string GEN_PREFERENCES_FIRST_WEEK_OF_YEAR {
            get {
                return ResourceManager.GetString("GEN_PREFERENCES_FIRST_WEEK_OF_YEAR", resourceCulture);
            }
        }

        public static string GEN_PREFERENCES_WEEK_NUMBER {
            get {
                return ResourceManager.GetString("GEN_PREFERENCES_WEEK_NUMBER", resourceCulture);
            }
        }

        /// <summary>
        /// The three week-number option labels (FIRST_FOUR, FIRST_FULL, JANUARY_FIRST) name the
        /// rule in text only. The calculation that applies each rule is done elsewhere.
        /// </summary>
        public static string GEN_PREFERENCES_WEEK_NUMBER_OPTION_FIRST_FOUR {
            get {
                return ResourceManager.GetString("GEN_PREFERENCES_WEEK_NUMBER_OPTION_FIRST_FOUR", resourceCulture);
            }
        }

        public static string GEN_PREFERENCES_WEEK_NUMBER_OPTION_FIRST_FULL {
            get {
                return ResourceManager.GetString("GEN_PREFERENCES_WEEK_NUMBER_OPTION_FIRST_FULL", resourceCulture);
            }
        }

        public static string GEN_PREFERENCES_WEEK_NUMBER_OPTION_JANUARY_FIRST {
            get {
                return ResourceManager.GetString("GEN_PREFERENCES_WEEK_NUMBER_OPTION_JANUARY_FIRST", resourceCulture);
            }
        }

        /// <summary>
        /// GEN_PREFERENCESBUTTON has no underscore before BUTTON, and the lookup needs that exact
        /// spelling.
        /// </summary>
        public static string GEN_PREFERENCESBUTTON {
            get {
                return ResourceManager.GetString("GEN_PREFERENCESBUTTON", resourceCulture);
            }
        }

        public static string GEN_PRINT_MODE_ACTS {
            get {
                return ResourceManager.GetString("GEN_PRINT_MODE_ACTS", resourceCulture);
            }
        }

        public static string GEN_PRINT_MODE_APPTS {
            get {
                return ResourceManager.GetString("GEN_PRINT_MODE_APPTS", resourceCulture);
            }
        }

        public static string GEN_PRINT_MODE_TASKS {
            get {
                return ResourceManager.GetString("GEN_PRINT_MODE_TASKS", resourceCulture);
            }
        }

        public static string GEN_PRINT_MYWORKDAY_COMPANY_ANNOUNCEMENT {
            get {
                return ResourceManager.GetString("GEN_PRINT_MYWORKDAY_COMPANY_ANNOUNCEMENT", resourceCulture);
            }
        }

        public static string GEN_PRINT_OPTIONS_COLUMN_TITLES {
            get {
                return ResourceManager.GetString("GEN_PRINT_OPTIONS_COLUMN_TITLES", resourceCulture);
            }
        }

        public static string GEN_PRINT_OPTIONS_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_PRINT_OPTIONS_PAGE_TITLE", resourceCulture);
            }
        }

        /// <summary>
        /// This is a label only. The print direction itself is not set by this property.
        /// </summary>
        public static string GEN_PRINT_OPTIONS_PRINT_DIRECTION_HORIZONTAL {
            get {
                return ResourceManager.GetString("GEN_PRINT_OPTIONS_PRINT_DIRECTION_HORIZONTAL", resourceCulture);
            }
        }
    }
}
