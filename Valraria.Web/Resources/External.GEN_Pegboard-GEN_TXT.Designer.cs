namespace Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class External {
        
        public static string GEN_PegboardOutStatus {
            get {
                return ResourceManager.GetString("GEN_PegboardOutStatus", resourceCulture);
            }
        }
        
        public static string GEN_PERSONALIZE_CHANGE_PSWD {
            get {
                return ResourceManager.GetString("GEN_PERSONALIZE_CHANGE_PSWD", resourceCulture);
            }
        }
        
        public static string GEN_PERSONALIZE_COMM {
            get {
                return ResourceManager.GetString("GEN_PERSONALIZE_COMM", resourceCulture);
            }
        }
        
        public static string GEN_PERSONALIZE_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_PERSONALIZE_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_PERSONALIZE_HEADER {
            get {
                return ResourceManager.GetString("GEN_PERSONALIZE_HEADER", resourceCulture);
            }
        }
        
        public static string GEN_PERSONALIZE_INTERESTS {
            get {
                return ResourceManager.GetString("GEN_PERSONALIZE_INTERESTS", resourceCulture);
            }
        }
        
        public static string GEN_PERSONALIZE_PERSONAL_INFO {
            get {
                return ResourceManager.GetString("GEN_PERSONALIZE_PERSONAL_INFO", resourceCulture);
            }
        }
        
        public static string GEN_PREF_PERSONAL {
            get {
                return ResourceManager.GetString("GEN_PREF_PERSONAL", resourceCulture);
            }
        }
        
        public static string GEN_PREF_PSWD {
            get {
                return ResourceManager.GetString("GEN_PREF_PSWD", resourceCulture);
            }
        }
        
        public static string GEN_PREF_TAB {
            get {
                return ResourceManager.GetString("GEN_PREF_TAB", resourceCulture);
            }
        }
        
        public static string GEN_PREV_ENTRY {
            get {
                return ResourceManager.GetString("GEN_PREV_ENTRY", resourceCulture);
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
        
        public static string GEN_PRINT_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_PRINT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string GEN_PRINT_VIEW_PRINT {
            get {
                return ResourceManager.GetString("GEN_PRINT_VIEW_PRINT", resourceCulture);
            }
        }
        
        public static string GEN_PROP_CREATION_DETAILS {
            get {
                return ResourceManager.GetString("GEN_PROP_CREATION_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_PROP_LAST_MODIFICATION_DETAILS {
            get {
                return ResourceManager.GetString("GEN_PROP_LAST_MODIFICATION_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_PROP_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_PROP_TOOLTIP", resourceCulture);
            }
        }
        
        public static string GEN_PSWD_CHG {
            get {
                return ResourceManager.GetString("GEN_PSWD_CHG", resourceCulture);
            }
        }
        
        public static string GEN_PSWD_CHG_CURR_PSWD {
            get {
                return ResourceManager.GetString("GEN_PSWD_CHG_CURR_PSWD", resourceCulture);
            }
        }
        
        public static string GEN_PSWD_CHG_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_PSWD_CHG_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_PSWD_CHG_NEW_PSWD {
            get {
                return ResourceManager.GetString("GEN_PSWD_CHG_NEW_PSWD", resourceCulture);
            }
        }
        
        public static string GEN_PSWD_CHG_NEW_PSWD_CONFIRM {
            get {
                return ResourceManager.GetString("GEN_PSWD_CHG_NEW_PSWD_CONFIRM", resourceCulture);
            }
        }
        
        public static string GEN_QINFO_ADD_GROUP {
            get {
                return ResourceManager.GetString("GEN_QINFO_ADD_GROUP", resourceCulture);
            }
        }
        
        public static string GEN_QINFO_ADD_ITEM {
            get {
                return ResourceManager.GetString("GEN_QINFO_ADD_ITEM", resourceCulture);
            }
        }
        
        public static string GEN_QINFO_ADD_ITEM_TO_GROUP {
            get {
                return ResourceManager.GetString("GEN_QINFO_ADD_ITEM_TO_GROUP", resourceCulture);
            }
        }
        
        public static string GEN_QINFO_DEL_GROUP_CONFIRM {
            get {
                return ResourceManager.GetString("GEN_QINFO_DEL_GROUP_CONFIRM", resourceCulture);
            }
        }
        
        public static string GEN_QINFO_GROUP {
            get {
                return ResourceManager.GetString("GEN_QINFO_GROUP", resourceCulture);
            }
        }
        
        public static string GEN_QINFO_NEW_GROUP {
            get {
                return ResourceManager.GetString("GEN_QINFO_NEW_GROUP", resourceCulture);
            }
        }
        
        public static string GEN_QINFO_NEW_QINFO {
            get {
                return ResourceManager.GetString("GEN_QINFO_NEW_QINFO", resourceCulture);
            }
        }
        
        public static string GEN_QUICK_SEARCH_ALL_DATE {
            get {
                return ResourceManager.GetString("GEN_QUICK_SEARCH_ALL_DATE", resourceCulture);
            }
        }
        
        public static string GEN_QUICK_SEARCH_CHANGED_BY {
            get {
                return ResourceManager.GetString("GEN_QUICK_SEARCH_CHANGED_BY", resourceCulture);
            }
        }
        
        public static string GEN_QUICK_SEARCH_CHANGED_BY_USER {
            get {
                return ResourceManager.GetString("GEN_QUICK_SEARCH_CHANGED_BY_USER", resourceCulture);
            }
        }
        
        public static string GEN_QUICK_SEARCH_CREATION_DATE {
            get {
                return ResourceManager.GetString("GEN_QUICK_SEARCH_CREATION_DATE", resourceCulture);
            }
        }
        
        public static string GEN_QUICK_SEARCH_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_QUICK_SEARCH_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_QUICK_SEARCH_LEADS_CONDITIONS {
            get {
                return ResourceManager.GetString("GEN_QUICK_SEARCH_LEADS_CONDITIONS", resourceCulture);
            }
        }
        
        public static string GEN_QUICK_SEARCH_RANGE {
            get {
                return ResourceManager.GetString("GEN_QUICK_SEARCH_RANGE", resourceCulture);
            }
        }
        
        public static string GEN_ROLE_CONTACT_ASSIGNED {
            get {
                return ResourceManager.GetString("GEN_ROLE_CONTACT_ASSIGNED", resourceCulture);
            }
        }
        
        public static string GEN_ROLE_CONTACT_COMMENTS {
            get {
                return ResourceManager.GetString("GEN_ROLE_CONTACT_COMMENTS", resourceCulture);
            }
        }
        
        public static string GEN_ROLE_CONTACT_DEL {
            get {
                return ResourceManager.GetString("GEN_ROLE_CONTACT_DEL", resourceCulture);
            }
        }
        
        public static string GEN_ROLE_CONTACT_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ROLE_CONTACT_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ROLE_CONTACT_MODIFY {
            get {
                return ResourceManager.GetString("GEN_ROLE_CONTACT_MODIFY", resourceCulture);
            }
        }
        
        public static string GEN_ROLE_CONTACT_NEW {
            get {
                return ResourceManager.GetString("GEN_ROLE_CONTACT_NEW", resourceCulture);
            }
        }
        
        public static string GEN_ROLE_CONTACT_ROLE {
            get {
                return ResourceManager.GetString("GEN_ROLE_CONTACT_ROLE", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_ALL_ENTRIES {
            get {
                return ResourceManager.GetString("GEN_SEARCH_ALL_ENTRIES", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_COMM_DATE_RANGE {
            get {
                return ResourceManager.GetString("GEN_SEARCH_COMM_DATE_RANGE", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_COMM_FLD_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_SEARCH_COMM_FLD_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_COMM_OPPT_INFO {
            get {
                return ResourceManager.GetString("GEN_SEARCH_COMM_OPPT_INFO", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_ENTRIES_NOT_LEAD {
            get {
                return ResourceManager.GetString("GEN_SEARCH_ENTRIES_NOT_LEAD", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_LEADS {
            get {
                return ResourceManager.GetString("GEN_SEARCH_LEADS", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_MATCH_ALL {
            get {
                return ResourceManager.GetString("GEN_SEARCH_MATCH_ALL", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_MATCH_COMPANIES {
            get {
                return ResourceManager.GetString("GEN_SEARCH_MATCH_COMPANIES", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_MATCH_CONTACTS {
            get {
                return ResourceManager.GetString("GEN_SEARCH_MATCH_CONTACTS", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_MATCH_INDIVIDUALS {
            get {
                return ResourceManager.GetString("GEN_SEARCH_MATCH_INDIVIDUALS", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_MATCH_ONE_MORE {
            get {
                return ResourceManager.GetString("GEN_SEARCH_MATCH_ONE_MORE", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_MY_LEADS {
            get {
                return ResourceManager.GetString("GEN_SEARCH_MY_LEADS", resourceCulture);
            }
        }
        
        public static string GEN_SEL_MERGE_FLD_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_SEL_MERGE_FLD_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_SESSION_EXPIRE {
            get {
                return ResourceManager.GetString("GEN_SESSION_EXPIRE", resourceCulture);
            }
        }
        
        public static string GEN_SESSION_EXPIRE_LOGIN_AGAIN {
            get {
                return ResourceManager.GetString("GEN_SESSION_EXPIRE_LOGIN_AGAIN", resourceCulture);
            }
        }
        
        public static string GEN_SESSION_EXPIRE_TITLE {
            get {
                return ResourceManager.GetString("GEN_SESSION_EXPIRE_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_SESSION_EXPIRED {
            get {
                return ResourceManager.GetString("GEN_SESSION_EXPIRED", resourceCulture);
            }
        }
        
        public static string GEN_SESSION_EXPIRED_LOGIN_AGAIN {
            get {
                return ResourceManager.GetString("GEN_SESSION_EXPIRED_LOGIN_AGAIN", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_ITEMS_COL_ITEM_NAME {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ITEMS_COL_ITEM_NAME", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_ITEMS_COL_REQ_BY {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ITEMS_COL_REQ_BY", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_ITEMS_CREATE_DT {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ITEMS_CREATE_DT", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_ITEMS_CREATOR {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ITEMS_CREATOR", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_LONG_PHONELIST {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_LONG_PHONELIST", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_PERSONALIZE {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_PERSONALIZE", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_PREF {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_PREF", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_SETUP_UDF {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_SETUP_UDF", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_SHORT_PHONELIST {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_SHORT_PHONELIST", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_AB {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_AB", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_CAL {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_CAL", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_CAM {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_CAM", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_CS {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_CS", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_EMAIL {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_EMAIL", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_KB {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_KB", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_KIN {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_KIN", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_LIB {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_LIB", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_MWD {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_MWD", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_OPP {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_OPP", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_REP {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_REP", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_TASK {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_TASK", resourceCulture);
            }
        }
        
        public static string GEN_STATUS_AB_RECORD_FOUND {
            get {
                return ResourceManager.GetString("GEN_STATUS_AB_RECORD_FOUND", resourceCulture);
            }
        }
        
        public static string GEN_STATUS_DEL_FAV_LIST {
            get {
                return ResourceManager.GetString("GEN_STATUS_DEL_FAV_LIST", resourceCulture);
            }
        }
        
        public static string GEN_STATUSLINE_RECORD_FOUND {
            get {
                return ResourceManager.GetString("GEN_STATUSLINE_RECORD_FOUND", resourceCulture);
            }
        }
        
        public static string GEN_STATUSLINE_RECORD_SELECTED {
            get {
                return ResourceManager.GetString("GEN_STATUSLINE_RECORD_SELECTED", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ACTIVITY {
            get {
                return ResourceManager.GetString("GEN_STGY_ACTIVITY", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ADD_ACT {
            get {
                return ResourceManager.GetString("GEN_STGY_ADD_ACT", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ADD_ACTIVITY {
            get {
                return ResourceManager.GetString("GEN_STGY_ADD_ACTIVITY", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ADD_FACTOR {
            get {
                return ResourceManager.GetString("GEN_STGY_ADD_FACTOR", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ADD_ROLE {
            get {
                return ResourceManager.GetString("GEN_STGY_ADD_ROLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ADD_STANDING {
            get {
                return ResourceManager.GetString("GEN_STGY_ADD_STANDING", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ADD_STEP {
            get {
                return ResourceManager.GetString("GEN_STGY_ADD_STEP", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ADD_SUCC_FACTOR {
            get {
                return ResourceManager.GetString("GEN_STGY_ADD_SUCC_FACTOR", resourceCulture);
            }
        }
        
        public static string GEN_STGY_COMMENTS {
            get {
                return ResourceManager.GetString("GEN_STGY_COMMENTS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_CONTACT {
            get {
                return ResourceManager.GetString("GEN_STGY_CONTACT", resourceCulture);
            }
        }
        
        public static string GEN_STGY_COST {
            get {
                return ResourceManager.GetString("GEN_STGY_COST", resourceCulture);
            }
        }
        
        public static string GEN_STGY_COST_EFFORT_DURATION {
            get {
                return ResourceManager.GetString("GEN_STGY_COST_EFFORT_DURATION", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DATE {
            get {
                return ResourceManager.GetString("GEN_STGY_DATE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DEL {
            get {
                return ResourceManager.GetString("GEN_STGY_DEL", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DEL_FACTOR {
            get {
                return ResourceManager.GetString("GEN_STGY_DEL_FACTOR", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DEL_ROLE {
            get {
                return ResourceManager.GetString("GEN_STGY_DEL_ROLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DELETE {
            get {
                return ResourceManager.GetString("GEN_STGY_DELETE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DETAILS {
            get {
                return ResourceManager.GetString("GEN_STGY_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DETAILS_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_DETAILS_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DETAILS_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_DETAILS_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DLG_MODIFY_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_DLG_MODIFY_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DONE {
            get {
                return ResourceManager.GetString("GEN_STGY_DONE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DURATION {
            get {
                return ResourceManager.GetString("GEN_STGY_DURATION", resourceCulture);
            }
        }
        
        public static string GEN_STGY_EFFORT {
            get {
                return ResourceManager.GetString("GEN_STGY_EFFORT", resourceCulture);
            }
        }
        
        public static string GEN_STGY_GOAL {
            get {
                return ResourceManager.GetString("GEN_STGY_GOAL", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ICON {
            get {
                return ResourceManager.GetString("GEN_STGY_ICON", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY_ACT {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY_ACT", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY_ACTIVITY {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY_ACTIVITY", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY_FACTOR {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY_FACTOR", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY_ROLE {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY_ROLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY_STANDING {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY_STANDING", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY_STEP {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY_STEP", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY_SUCC_FACTOR {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY_SUCC_FACTOR", resourceCulture);
            }
        }
        
        public static string GEN_STGY_NAME {
            get {
                return ResourceManager.GetString("GEN_STGY_NAME", resourceCulture);
            }
        }
        
        public static string GEN_STGY_NEW {
            get {
                return ResourceManager.GetString("GEN_STGY_NEW", resourceCulture);
            }
        }
        
        public static string GEN_STGY_NO_ASSIGNED_CONTACT {
            get {
                return ResourceManager.GetString("GEN_STGY_NO_ASSIGNED_CONTACT", resourceCulture);
            }
        }
        
        public static string GEN_STGY_PRIORITY {
            get {
                return ResourceManager.GetString("GEN_STGY_PRIORITY", resourceCulture);
            }
        }
        
        public static string GEN_STGY_RECALCULATING {
            get {
                return ResourceManager.GetString("GEN_STGY_RECALCULATING", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ROLE_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_ROLE_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SCHE {
            get {
                return ResourceManager.GetString("GEN_STGY_SCHE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SCHE_DATE_TIME {
            get {
                return ResourceManager.GetString("GEN_STGY_SCHE_DATE_TIME", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SCORE {
            get {
                return ResourceManager.GetString("GEN_STGY_SCORE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SHOW_DONE {
            get {
                return ResourceManager.GetString("GEN_STGY_SHOW_DONE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SHOW_FOLLOWUP {
            get {
                return ResourceManager.GetString("GEN_STGY_SHOW_FOLLOWUP", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SPEC_START_DATE {
            get {
                return ResourceManager.GetString("GEN_STGY_SPEC_START_DATE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_STANDING {
            get {
                return ResourceManager.GetString("GEN_STGY_STANDING", resourceCulture);
            }
        }
        
        public static string GEN_STGY_STANDING_LIST {
            get {
                return ResourceManager.GetString("GEN_STGY_STANDING_LIST", resourceCulture);
            }
        }
        
        public static string GEN_STGY_START_DATE_STATUS {
            get {
                return ResourceManager.GetString("GEN_STGY_START_DATE_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_STATUS {
            get {
                return ResourceManager.GetString("GEN_STGY_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_STEP_DETAILS {
            get {
                return ResourceManager.GetString("GEN_STGY_STEP_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SUCC_FACTOR {
            get {
                return ResourceManager.GetString("GEN_STGY_SUCC_FACTOR", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SUCC_FACTOR_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_SUCC_FACTOR_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TAB_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_TAB_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TEAM_MEMBER_RESPONSIBLE {
            get {
                return ResourceManager.GetString("GEN_STGY_TEAM_MEMBER_RESPONSIBLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TEMP {
            get {
                return ResourceManager.GetString("GEN_STGY_TEMP", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TEMP_DETAILS {
            get {
                return ResourceManager.GetString("GEN_STGY_TEMP_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TIME {
            get {
                return ResourceManager.GetString("GEN_STGY_TIME", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TREE_VIEW_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_TREE_VIEW_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TV_ASSIGNTO {
            get {
                return ResourceManager.GetString("GEN_STGY_TV_ASSIGNTO", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TV_CONTACTS {
            get {
                return ResourceManager.GetString("GEN_STGY_TV_CONTACTS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TV_DATETIME {
            get {
                return ResourceManager.GetString("GEN_STGY_TV_DATETIME", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TV_ROLES {
            get {
                return ResourceManager.GetString("GEN_STGY_TV_ROLES", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TV_SCORE {
            get {
                return ResourceManager.GetString("GEN_STGY_TV_SCORE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TV_STANDING {
            get {
                return ResourceManager.GetString("GEN_STGY_TV_STANDING", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TV_STATUS {
            get {
                return ResourceManager.GetString("GEN_STGY_TV_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TV_STEP_ACT {
            get {
                return ResourceManager.GetString("GEN_STGY_TV_STEP_ACT", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TV_STEPS {
            get {
                return ResourceManager.GetString("GEN_STGY_TV_STEPS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TV_SUCC_FACTORS {
            get {
                return ResourceManager.GetString("GEN_STGY_TV_SUCC_FACTORS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TV_WARNING {
            get {
                return ResourceManager.GetString("GEN_STGY_TV_WARNING", resourceCulture);
            }
        }
        
        public static string GEN_STGY_USER {
            get {
                return ResourceManager.GetString("GEN_STGY_USER", resourceCulture);
            }
        }
        
        public static string GEN_STGY_WEIGHT {
            get {
                return ResourceManager.GetString("GEN_STGY_WEIGHT", resourceCulture);
            }
        }
        
        public static string GEN_TIME_WEEKS {
            get {
                return ResourceManager.GetString("GEN_TIME_WEEKS", resourceCulture);
            }
        }
        
        public static string GEN_TITLE_ANNO_PRINT {
            get {
                return ResourceManager.GetString("GEN_TITLE_ANNO_PRINT", resourceCulture);
            }
        }
        
        public static string GEN_TITLE_APPT_PRINT {
            get {
                return ResourceManager.GetString("GEN_TITLE_APPT_PRINT", resourceCulture);
            }
        }
        
        public static string GEN_TITLE_CONFMGR {
            get {
                return ResourceManager.GetString("GEN_TITLE_CONFMGR", resourceCulture);
            }
        }
        
        public static string GEN_TITLE_EVENTS {
            get {
                return ResourceManager.GetString("GEN_TITLE_EVENTS", resourceCulture);
            }
        }
        
        public static string GEN_TITLE_NEWS {
            get {
                return ResourceManager.GetString("GEN_TITLE_NEWS", resourceCulture);
            }
        }
        
        public static string GEN_TITLE_NEWSMGR {
            get {
                return ResourceManager.GetString("GEN_TITLE_NEWSMGR", resourceCulture);
            }
        }
        
        public static string GEN_TXT_ADMIN {
            get {
                return ResourceManager.GetString("GEN_TXT_ADMIN", resourceCulture);
            }
        }
        
        public static string GEN_TXT_CITY {
            get {
                return ResourceManager.GetString("GEN_TXT_CITY", resourceCulture);
            }
        }
        
        public static string GEN_TXT_COMPANY {
            get {
                return ResourceManager.GetString("GEN_TXT_COMPANY", resourceCulture);
            }
        }
        
        public static string GEN_TXT_CONTACT {
            get {
                return ResourceManager.GetString("GEN_TXT_CONTACT", resourceCulture);
            }
        }
        
        public static string GEN_TXT_DEFAULTENTRY {
            get {
                return ResourceManager.GetString("GEN_TXT_DEFAULTENTRY", resourceCulture);
            }
        }
        
        public static string GEN_TXT_DETAILS {
            get {
                return ResourceManager.GetString("GEN_TXT_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_TXT_EXT {
            get {
                return ResourceManager.GetString("GEN_TXT_EXT", resourceCulture);
            }
        }
        
        public static string GEN_TXT_FOR {
            get {
                return ResourceManager.GetString("GEN_TXT_FOR", resourceCulture);
            }
        }
        
        public static string GEN_TXT_IND {
            get {
                return ResourceManager.GetString("GEN_TXT_IND", resourceCulture);
            }
        }
    }
}
