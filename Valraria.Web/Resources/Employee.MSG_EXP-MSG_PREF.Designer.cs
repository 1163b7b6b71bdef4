namespace Resources {
    public partial class Employee {
        
        public static string MSG_EXP_KB_DEL_ART_FAILURE {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_DEL_ART_FAILURE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_INSERTING {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_INSERTING", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_INVALID_FILE {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_INVALID_FILE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_INVALID_FILE_EXT {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_INVALID_FILE_EXT", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_INVALID_LAST_MODIFY {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_INVALID_LAST_MODIFY", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_INVALID_LENGTH {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_INVALID_LENGTH", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_INVALID_REPLACE_FILE {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_INVALID_REPLACE_FILE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_INVALID_TITLE {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_INVALID_TITLE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_MODIFYING {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_MODIFYING", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_SETTING_KEYWORD {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_SETTING_KEYWORD", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_SETTING_OWNER {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_SETTING_OWNER", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_SETTING_STATUS {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_SETTING_STATUS", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_SETTING_TITLE {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_SETTING_TITLE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_LINKED_EMAIL_DOC_NOT_SUPPORT {
            get {
                return ResourceManager.GetString("MSG_EXP_LINKED_EMAIL_DOC_NOT_SUPPORT", resourceCulture);
            }
        }
        
        public static string MSG_EXP_LOCATION_EMPTY {
            get {
                return ResourceManager.GetString("MSG_EXP_LOCATION_EMPTY", resourceCulture);
            }
        }
        
        public static string MSG_EXP_NEW_SESSION_LOGIN_AGAIN {
            get {
                return ResourceManager.GetString("MSG_EXP_NEW_SESSION_LOGIN_AGAIN", resourceCulture);
            }
        }
        
        public static string MSG_EXP_NOTE_SAVING {
            get {
                return ResourceManager.GetString("MSG_EXP_NOTE_SAVING", resourceCulture);
            }
        }
        
        public static string MSG_EXP_OPP_INVALID_COLUMN_SETUP {
            get {
                return ResourceManager.GetString("MSG_EXP_OPP_INVALID_COLUMN_SETUP", resourceCulture);
            }
        }
        
        public static string MSG_EXP_OPP_READING {
            get {
                return ResourceManager.GetString("MSG_EXP_OPP_READING", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_DATE_RANGE {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_DATE_RANGE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_INVALID_DATE {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_INVALID_DATE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_INVALID_NUM {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_INVALID_NUM", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_INVALID_UDF {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_INVALID_UDF", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_INVALID_VAL {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_INVALID_VAL", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_UNABLE_FIND_COLLECTION {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_UNABLE_FIND_COLLECTION", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_UNABLE_FIND_FLD {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_UNABLE_FIND_FLD", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_UNABLE_FIND_UDF {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_UNABLE_FIND_UDF", resourceCulture);
            }
        }
        
        public static string MSG_EXP_SAVED_SEARCH_CANNOT_FIND {
            get {
                return ResourceManager.GetString("MSG_EXP_SAVED_SEARCH_CANNOT_FIND", resourceCulture);
            }
        }
        
        public static string MSG_EXP_SAVED_SEARCH_REQUIRED_FLD {
            get {
                return ResourceManager.GetString("MSG_EXP_SAVED_SEARCH_REQUIRED_FLD", resourceCulture);
            }
        }
        
        public static string MSG_EXP_SET_OWNER_TYPE {
            get {
                return ResourceManager.GetString("MSG_EXP_SET_OWNER_TYPE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_STRING_EMPTY_LOGIN_AGAIN {
            get {
                return ResourceManager.GetString("MSG_EXP_STRING_EMPTY_LOGIN_AGAIN", resourceCulture);
            }
        }
        
        public static string MSG_EXP_STRING_NULL_LOGIN_AGAIN {
            get {
                return ResourceManager.GetString("MSG_EXP_STRING_NULL_LOGIN_AGAIN", resourceCulture);
            }
        }
        
        public static string MSG_EXP_UDF_KEY_NOT_SET {
            get {
                return ResourceManager.GetString("MSG_EXP_UDF_KEY_NOT_SET", resourceCulture);
            }
        }
        
        public static string MSG_EXP_UDF_MASTER_KEY_MISSING {
            get {
                return ResourceManager.GetString("MSG_EXP_UDF_MASTER_KEY_MISSING", resourceCulture);
            }
        }
        
        public static string MSG_EXP_UDF_MODULE_MISSING {
            get {
                return ResourceManager.GetString("MSG_EXP_UDF_MODULE_MISSING", resourceCulture);
            }
        }
        
        public static string MSG_EXP_UDF_PARAM_MISSING {
            get {
                return ResourceManager.GetString("MSG_EXP_UDF_PARAM_MISSING", resourceCulture);
            }
        }
        
        public static string MSG_EXP_UDF_TYPE_NOT_TABLE {
            get {
                return ResourceManager.GetString("MSG_EXP_UDF_TYPE_NOT_TABLE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_VAL_SET_1 {
            get {
                return ResourceManager.GetString("MSG_EXP_VAL_SET_1", resourceCulture);
            }
        }
        
        public static string MSG_EXP_VAL_SET_2 {
            get {
                return ResourceManager.GetString("MSG_EXP_VAL_SET_2", resourceCulture);
            }
        }
        
        public static string MSG_EXP_VAL_SET_CANNOT_GET_CURR_FLD {
            get {
                return ResourceManager.GetString("MSG_EXP_VAL_SET_CANNOT_GET_CURR_FLD", resourceCulture);
            }
        }
        
        public static string MSG_EXP_VAL_SET_OWNER_TYPE_UNKNOWN {
            get {
                return ResourceManager.GetString("MSG_EXP_VAL_SET_OWNER_TYPE_UNKNOWN", resourceCulture);
            }
        }
        
        public static string MSG_EXP_WABOUT_REMARK_LENGTH {
            get {
                return ResourceManager.GetString("MSG_EXP_WABOUT_REMARK_LENGTH", resourceCulture);
            }
        }
        
        public static string MSG_EXPORT_EXCEL_NORIGHTS {
            get {
                return ResourceManager.GetString("MSG_EXPORT_EXCEL_NORIGHTS", resourceCulture);
            }
        }
        
        public static string MSG_EXPORT_INFO {
            get {
                return ResourceManager.GetString("MSG_EXPORT_INFO", resourceCulture);
            }
        }
        
        public static string MSG_FILE_NOT_ACCESSIBLE {
            get {
                return ResourceManager.GetString("MSG_FILE_NOT_ACCESSIBLE", resourceCulture);
            }
        }
        
        public static string MSG_FOLLOWUP_PROMPT {
            get {
                return ResourceManager.GetString("MSG_FOLLOWUP_PROMPT", resourceCulture);
            }
        }
        
        public static string MSG_GEN_FMT_FILE_NOT_EXIST {
            get {
                return ResourceManager.GetString("MSG_GEN_FMT_FILE_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string MSG_GEN_FMT_FLD_REQ {
            get {
                return ResourceManager.GetString("MSG_GEN_FMT_FLD_REQ", resourceCulture);
            }
        }
        
        public static string MSG_GEN_NAME_FLD_REQ {
            get {
                return ResourceManager.GetString("MSG_GEN_NAME_FLD_REQ", resourceCulture);
            }
        }
        
        public static string MSG_HOTLIST_CANNOTREASSIGNAPPT {
            get {
                return ResourceManager.GetString("MSG_HOTLIST_CANNOTREASSIGNAPPT", resourceCulture);
            }
        }
        
        public static string MSG_HOTLIST_EXP_READING {
            get {
                return ResourceManager.GetString("MSG_HOTLIST_EXP_READING", resourceCulture);
            }
        }
        
        public static string MSG_HOTLIST_INVALID_ALARM {
            get {
                return ResourceManager.GetString("MSG_HOTLIST_INVALID_ALARM", resourceCulture);
            }
        }
        
        public static string MSG_HOTLIST_INVALID_DATE {
            get {
                return ResourceManager.GetString("MSG_HOTLIST_INVALID_DATE", resourceCulture);
            }
        }
        
        public static string MSG_HOTLIST_INVALID_TIME {
            get {
                return ResourceManager.GetString("MSG_HOTLIST_INVALID_TIME", resourceCulture);
            }
        }
        
        public static string MSG_HOTLIST_MODIFY_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("MSG_HOTLIST_MODIFY_NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string MSG_HOTLIST_NEWUSER_WARNING {
            get {
                return ResourceManager.GetString("MSG_HOTLIST_NEWUSER_WARNING", resourceCulture);
            }
        }
        
        public static string MSG_HOTLIST_NO_COLUMN_FOUND {
            get {
                return ResourceManager.GetString("MSG_HOTLIST_NO_COLUMN_FOUND", resourceCulture);
            }
        }
        
        public static string MSG_HOTLIST_NOTALLOWED {
            get {
                return ResourceManager.GetString("MSG_HOTLIST_NOTALLOWED", resourceCulture);
            }
        }
        
        public static string MSG_HOTLIST_OPTION_LIST_UNDEFINED {
            get {
                return ResourceManager.GetString("MSG_HOTLIST_OPTION_LIST_UNDEFINED", resourceCulture);
            }
        }
        
        public static string MSG_HOTLIST_REASSIGN_DUP_USER {
            get {
                return ResourceManager.GetString("MSG_HOTLIST_REASSIGN_DUP_USER", resourceCulture);
            }
        }
        
        public static string MSG_HOTLIST_REASSIGN_WARNING {
            get {
                return ResourceManager.GetString("MSG_HOTLIST_REASSIGN_WARNING", resourceCulture);
            }
        }
        
        public static string MSG_IMPORTEXPORT_INPROGRESS {
            get {
                return ResourceManager.GetString("MSG_IMPORTEXPORT_INPROGRESS", resourceCulture);
            }
        }
        
        public static string MSG_IMPORTMXI_NOTFOUND {
            get {
                return ResourceManager.GetString("MSG_IMPORTMXI_NOTFOUND", resourceCulture);
            }
        }
        
        public static string MSG_IMPORTXMI_PROCESSED {
            get {
                return ResourceManager.GetString("MSG_IMPORTXMI_PROCESSED", resourceCulture);
            }
        }
        
        public static string MSG_IMPORTXMI_RESULT_AB {
            get {
                return ResourceManager.GetString("MSG_IMPORTXMI_RESULT_AB", resourceCulture);
            }
        }
        
        public static string MSG_IMPORTXMI_RESULT_CS {
            get {
                return ResourceManager.GetString("MSG_IMPORTXMI_RESULT_CS", resourceCulture);
            }
        }
        
        public static string MSG_IMPORTXMI_RESULT_KB {
            get {
                return ResourceManager.GetString("MSG_IMPORTXMI_RESULT_KB", resourceCulture);
            }
        }
        
        public static string MSG_INVALID_ALARM_LEAD_TIME {
            get {
                return ResourceManager.GetString("MSG_INVALID_ALARM_LEAD_TIME", resourceCulture);
            }
        }
        
        public static string MSG_INVALID_NUM_ENTERED {
            get {
                return ResourceManager.GetString("MSG_INVALID_NUM_ENTERED", resourceCulture);
            }
        }
        
        public static string MSG_INVALID_REMAINDER_LEAD_TIME {
            get {
                return ResourceManager.GetString("MSG_INVALID_REMAINDER_LEAD_TIME", resourceCulture);
            }
        }
        
        public static string MSG_InvalidColumnSetup {
            get {
                return ResourceManager.GetString("MSG_InvalidColumnSetup", resourceCulture);
            }
        }
        
        public static string MSG_InvalidDateValue {
            get {
                return ResourceManager.GetString("MSG_InvalidDateValue", resourceCulture);
            }
        }
        
        public static string MSG_InvalidLinkTitle {
            get {
                return ResourceManager.GetString("MSG_InvalidLinkTitle", resourceCulture);
            }
        }
        
        public static string MSG_InvalidNumericValue {
            get {
                return ResourceManager.GetString("MSG_InvalidNumericValue", resourceCulture);
            }
        }
        
        public static string MSG_InvalidStringValue {
            get {
                return ResourceManager.GetString("MSG_InvalidStringValue", resourceCulture);
            }
        }
        
        public static string MSG_KB_DEL_ART_FAILURE {
            get {
                return ResourceManager.GetString("MSG_KB_DEL_ART_FAILURE", resourceCulture);
            }
        }
        
        public static string MSG_KB_INVALID_LAST_MODIFY_DATE {
            get {
                return ResourceManager.GetString("MSG_KB_INVALID_LAST_MODIFY_DATE", resourceCulture);
            }
        }
        
        public static string MSG_KB_SERACH_OPTION_ENABLE {
            get {
                return ResourceManager.GetString("MSG_KB_SERACH_OPTION_ENABLE", resourceCulture);
            }
        }
        
        public static string MSG_KEY_INDICATOR_APP_NOT_FOUND {
            get {
                return ResourceManager.GetString("MSG_KEY_INDICATOR_APP_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string MSG_KEY_INDICATOR_DASHBOARD_MEMBER {
            get {
                return ResourceManager.GetString("MSG_KEY_INDICATOR_DASHBOARD_MEMBER", resourceCulture);
            }
        }
        
        public static string MSG_KEY_INDICATOR_SESSION_EXPIRED {
            get {
                return ResourceManager.GetString("MSG_KEY_INDICATOR_SESSION_EXPIRED", resourceCulture);
            }
        }
        
        public static string MSG_LINK_SESSION_EXPIRED {
            get {
                return ResourceManager.GetString("MSG_LINK_SESSION_EXPIRED", resourceCulture);
            }
        }
        
        public static string MSG_LINK_SESSION_EXPIRED_REASON {
            get {
                return ResourceManager.GetString("MSG_LINK_SESSION_EXPIRED_REASON", resourceCulture);
            }
        }
        
        public static string MSG_LINK_SESSION_TIME_OUT {
            get {
                return ResourceManager.GetString("MSG_LINK_SESSION_TIME_OUT", resourceCulture);
            }
        }
        
        public static string MSG_LINKED_DOC_DOWNLOAD_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("MSG_LINKED_DOC_DOWNLOAD_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string MSG_LOGIN_GENERAL_EXP {
            get {
                return ResourceManager.GetString("MSG_LOGIN_GENERAL_EXP", resourceCulture);
            }
        }
        
        public static string MSG_LOGIN_LICENSE_COUNT_PROBLEM {
            get {
                return ResourceManager.GetString("MSG_LOGIN_LICENSE_COUNT_PROBLEM", resourceCulture);
            }
        }
        
        public static string MSG_LOGIN_LICENSE_COUNT_PROBLEM_EVENTLOG {
            get {
                return ResourceManager.GetString("MSG_LOGIN_LICENSE_COUNT_PROBLEM_EVENTLOG", resourceCulture);
            }
        }
        
        public static string MSG_LOGIN_USER_DISABLED {
            get {
                return ResourceManager.GetString("MSG_LOGIN_USER_DISABLED", resourceCulture);
            }
        }
        
        public static string MSG_MAIL_ADDR_DEL_CONFIRMATION {
            get {
                return ResourceManager.GetString("MSG_MAIL_ADDR_DEL_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string MSG_MAIL_ADDR_SAVE_FIRST {
            get {
                return ResourceManager.GetString("MSG_MAIL_ADDR_SAVE_FIRST", resourceCulture);
            }
        }
        
        public static string MSG_MANDATORY_FLD_VAL_MISSING {
            get {
                return ResourceManager.GetString("MSG_MANDATORY_FLD_VAL_MISSING", resourceCulture);
            }
        }
        
        public static string MSG_MANDATORY_FLD_VAL_MISSING_2 {
            get {
                return ResourceManager.GetString("MSG_MANDATORY_FLD_VAL_MISSING_2", resourceCulture);
            }
        }
        
        public static string MSG_MARK_COMP_SEL_ONE {
            get {
                return ResourceManager.GetString("MSG_MARK_COMP_SEL_ONE", resourceCulture);
            }
        }
        
        public static string MSG_MAXGRID_ADDING {
            get {
                return ResourceManager.GetString("MSG_MAXGRID_ADDING", resourceCulture);
            }
        }
        
        public static string MSG_MAXGRID_COLORING {
            get {
                return ResourceManager.GetString("MSG_MAXGRID_COLORING", resourceCulture);
            }
        }
        
        public static string MSG_MAXGRID_DELETING {
            get {
                return ResourceManager.GetString("MSG_MAXGRID_DELETING", resourceCulture);
            }
        }
        
        public static string MSG_MAXGRID_LOADING {
            get {
                return ResourceManager.GetString("MSG_MAXGRID_LOADING", resourceCulture);
            }
        }
        
        public static string MSG_MAXGRID_QUICK_FIND {
            get {
                return ResourceManager.GetString("MSG_MAXGRID_QUICK_FIND", resourceCulture);
            }
        }
        
        public static string MSG_MAXGRID_SUCCESS {
            get {
                return ResourceManager.GetString("MSG_MAXGRID_SUCCESS", resourceCulture);
            }
        }
        
        public static string MSG_MAXGRID_UPDATING {
            get {
                return ResourceManager.GetString("MSG_MAXGRID_UPDATING", resourceCulture);
            }
        }
        
        public static string MSG_MOD_ENTRY_SEL_NONE {
            get {
                return ResourceManager.GetString("MSG_MOD_ENTRY_SEL_NONE", resourceCulture);
            }
        }
        
        public static string MSG_MODIFY_APPT_CANCEL {
            get {
                return ResourceManager.GetString("MSG_MODIFY_APPT_CANCEL", resourceCulture);
            }
        }
        
        public static string MSG_MODIFY_APPT_CURR_USER_ONLY {
            get {
                return ResourceManager.GetString("MSG_MODIFY_APPT_CURR_USER_ONLY", resourceCulture);
            }
        }
        
        public static string MSG_MODIFY_APPT_IF_FOR_CURR_USER_ONLY {
            get {
                return ResourceManager.GetString("MSG_MODIFY_APPT_IF_FOR_CURR_USER_ONLY", resourceCulture);
            }
        }
        
        public static string MSG_MOVE_CONTACT_SOURCE_NOT_CONTACT {
            get {
                return ResourceManager.GetString("MSG_MOVE_CONTACT_SOURCE_NOT_CONTACT", resourceCulture);
            }
        }
        
        public static string MSG_MOVE_CONTACT_SOURCE_THE_SAME {
            get {
                return ResourceManager.GetString("MSG_MOVE_CONTACT_SOURCE_THE_SAME", resourceCulture);
            }
        }
        
        public static string MSG_MWD_DASHBOARDTAB_OFF {
            get {
                return ResourceManager.GetString("MSG_MWD_DASHBOARDTAB_OFF", resourceCulture);
            }
        }
        
        public static string MSG_MWD_MWDTAB_OFF {
            get {
                return ResourceManager.GetString("MSG_MWD_MWDTAB_OFF", resourceCulture);
            }
        }
        
        public static string MSG_MY_WORK_DAY_DATE {
            get {
                return ResourceManager.GetString("MSG_MY_WORK_DAY_DATE", resourceCulture);
            }
        }
        
        public static string MSG_NO_EMAIL_ADDRESS {
            get {
                return ResourceManager.GetString("MSG_NO_EMAIL_ADDRESS", resourceCulture);
            }
        }
        
        public static string MSG_NO_KEY_FIELDS {
            get {
                return ResourceManager.GetString("MSG_NO_KEY_FIELDS", resourceCulture);
            }
        }
        
        public static string MSG_NO_MORE_RESULT_FOUND {
            get {
                return ResourceManager.GetString("MSG_NO_MORE_RESULT_FOUND", resourceCulture);
            }
        }
        
        public static string MSG_NO_MY_WORK_DAY_COMPONENT_ENABLED {
            get {
                return ResourceManager.GetString("MSG_NO_MY_WORK_DAY_COMPONENT_ENABLED", resourceCulture);
            }
        }
        
        public static string MSG_NO_RECIPIENT {
            get {
                return ResourceManager.GetString("MSG_NO_RECIPIENT", resourceCulture);
            }
        }
        
        public static string MSG_NO_SMTP_CONNECTION {
            get {
                return ResourceManager.GetString("MSG_NO_SMTP_CONNECTION", resourceCulture);
            }
        }
        
        public static string MSG_NONE_OPP_SELECTED {
            get {
                return ResourceManager.GetString("MSG_NONE_OPP_SELECTED", resourceCulture);
            }
        }
        
        public static string MSG_NORIGHTS_SCHE_APPTTASK {
            get {
                return ResourceManager.GetString("MSG_NORIGHTS_SCHE_APPTTASK", resourceCulture);
            }
        }
        
        public static string MSG_NOT_WITH_COLSETUP {
            get {
                return ResourceManager.GetString("MSG_NOT_WITH_COLSETUP", resourceCulture);
            }
        }
        
        public static string MSG_NOTE_ADD_TXT {
            get {
                return ResourceManager.GetString("MSG_NOTE_ADD_TXT", resourceCulture);
            }
        }
        
        public static string MSG_NOTE_INSERT_RIGHT {
            get {
                return ResourceManager.GetString("MSG_NOTE_INSERT_RIGHT", resourceCulture);
            }
        }
        
        public static string MSG_NOTE_INVALID_PARAM {
            get {
                return ResourceManager.GetString("MSG_NOTE_INVALID_PARAM", resourceCulture);
            }
        }
        
        public static string MSG_NOTE_NOT_SAVED {
            get {
                return ResourceManager.GetString("MSG_NOTE_NOT_SAVED", resourceCulture);
            }
        }
        
        public static string MSG_NOTE_READ_RIGHT {
            get {
                return ResourceManager.GetString("MSG_NOTE_READ_RIGHT", resourceCulture);
            }
        }
        
        public static string MSG_NOTE_SAVE_HINT {
            get {
                return ResourceManager.GetString("MSG_NOTE_SAVE_HINT", resourceCulture);
            }
        }
        
        public static string MSG_NoTemplateAssigned {
            get {
                return ResourceManager.GetString("MSG_NoTemplateAssigned", resourceCulture);
            }
        }
        
        public static string MSG_NUMERIC_VALUE_OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("MSG_NUMERIC_VALUE_OUT_OF_RANGE", resourceCulture);
            }
        }
        
        public static string MSG_OPP_NO_COLUMN_FOUND {
            get {
                return ResourceManager.GetString("MSG_OPP_NO_COLUMN_FOUND", resourceCulture);
            }
        }
        
        public static string MSG_OPP_NO_COLUMN_SETUP_FOUND {
            get {
                return ResourceManager.GetString("MSG_OPP_NO_COLUMN_SETUP_FOUND", resourceCulture);
            }
        }
        
        public static string MSG_OPP_NO_RECORD_FOUND {
            get {
                return ResourceManager.GetString("MSG_OPP_NO_RECORD_FOUND", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_CANNOT_CREATE_CASE {
            get {
                return ResourceManager.GetString("MSG_OPPT_CANNOT_CREATE_CASE", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_CANNOT_CREATE_OPPT {
            get {
                return ResourceManager.GetString("MSG_OPPT_CANNOT_CREATE_OPPT", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_CLOSEDATE_LESSTHAN_STARTDATE {
            get {
                return ResourceManager.GetString("MSG_OPPT_CLOSEDATE_LESSTHAN_STARTDATE", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_CREATE_REQUIRE {
            get {
                return ResourceManager.GetString("MSG_OPPT_CREATE_REQUIRE", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_EMPTY_FLD {
            get {
                return ResourceManager.GetString("MSG_OPPT_EMPTY_FLD", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_FLD_VAL_TOO_LONG {
            get {
                return ResourceManager.GetString("MSG_OPPT_FLD_VAL_TOO_LONG", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_GLOBAL_EDIT_NO_RECORD {
            get {
                return ResourceManager.GetString("MSG_OPPT_GLOBAL_EDIT_NO_RECORD", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_GLOBAL_EDIT_SEARCH_AGAIN {
            get {
                return ResourceManager.GetString("MSG_OPPT_GLOBAL_EDIT_SEARCH_AGAIN", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_GLOBAL_EDIT_SESSION_EXPIRE {
            get {
                return ResourceManager.GetString("MSG_OPPT_GLOBAL_EDIT_SESSION_EXPIRE", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_GLOBAL_EDIT_SESSION_EXPIRE2 {
            get {
                return ResourceManager.GetString("MSG_OPPT_GLOBAL_EDIT_SESSION_EXPIRE2", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_GLOBAL_EDIT_UNDO_WARNING {
            get {
                return ResourceManager.GetString("MSG_OPPT_GLOBAL_EDIT_UNDO_WARNING", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_INVALID_DATA_FORMAT {
            get {
                return ResourceManager.GetString("MSG_OPPT_INVALID_DATA_FORMAT", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_RANGE_TOO_LONG {
            get {
                return ResourceManager.GetString("MSG_OPPT_RANGE_TOO_LONG", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_RANGE_TOO_SHORT {
            get {
                return ResourceManager.GetString("MSG_OPPT_RANGE_TOO_SHORT", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_UNABLE_CREATE_OPPT {
            get {
                return ResourceManager.GetString("MSG_OPPT_UNABLE_CREATE_OPPT", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_UNABLE_LOAD_LIST {
            get {
                return ResourceManager.GetString("MSG_OPPT_UNABLE_LOAD_LIST", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_UNABLE_TO_MODIFY {
            get {
                return ResourceManager.GetString("MSG_OPPT_UNABLE_TO_MODIFY", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_UNASSIGN_COMPETITOR {
            get {
                return ResourceManager.GetString("MSG_OPPT_UNASSIGN_COMPETITOR", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_UNASSIGN_PARTNER {
            get {
                return ResourceManager.GetString("MSG_OPPT_UNASSIGN_PARTNER", resourceCulture);
            }
        }
        
        public static string MSG_PHONE_CLOSEBYXBUTTON {
            get {
                return ResourceManager.GetString("MSG_PHONE_CLOSEBYXBUTTON", resourceCulture);
            }
        }
        
        public static string MSG_PHONE_CLOSEWITHOUTSAVING {
            get {
                return ResourceManager.GetString("MSG_PHONE_CLOSEWITHOUTSAVING", resourceCulture);
            }
        }
        
        public static string MSG_PHONE_CLOSEWITHOUTSAVING1 {
            get {
                return ResourceManager.GetString("MSG_PHONE_CLOSEWITHOUTSAVING1", resourceCulture);
            }
        }
        
        public static string MSG_PHONE_HOTLISTNOTSUPPORT {
            get {
                return ResourceManager.GetString("MSG_PHONE_HOTLISTNOTSUPPORT", resourceCulture);
            }
        }
        
        public static string MSG_PHONE_NOTENOTSAVED {
            get {
                return ResourceManager.GetString("MSG_PHONE_NOTENOTSAVED", resourceCulture);
            }
        }
        
        public static string MSG_PHONE_SCHE_FOLLOWUP {
            get {
                return ResourceManager.GetString("MSG_PHONE_SCHE_FOLLOWUP", resourceCulture);
            }
        }
        
        public static string MSG_PHONE_SUBJECT_CONFIRM_DELETE {
            get {
                return ResourceManager.GetString("MSG_PHONE_SUBJECT_CONFIRM_DELETE", resourceCulture);
            }
        }
        
        public static string MSG_PHONENOTE_TOOLONG {
            get {
                return ResourceManager.GetString("MSG_PHONENOTE_TOOLONG", resourceCulture);
            }
        }
        
        public static string MSG_PORTAL_UNAVAILABLE {
            get {
                return ResourceManager.GetString("MSG_PORTAL_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string MSG_PREF_ALARM_LEAD_TIME_RANGE {
            get {
                return ResourceManager.GetString("MSG_PREF_ALARM_LEAD_TIME_RANGE", resourceCulture);
            }
        }
    }
}
