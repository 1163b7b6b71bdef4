namespace Resources {
    public partial class Employee {
        
        public static string MSG_PREF_INVALID_ALARM_LEAD_TIME {
            get {
                return ResourceManager.GetString("MSG_PREF_INVALID_ALARM_LEAD_TIME", resourceCulture);
            }
        }
        
        public static string MSG_PREF_INVALID_EMAIL_FOLDER_WIDTH {
            get {
                return ResourceManager.GetString("MSG_PREF_INVALID_EMAIL_FOLDER_WIDTH", resourceCulture);
            }
        }
        
        public static string MSG_PRINT_COLUMNREPORT_BKGCOLOR {
            get {
                return ResourceManager.GetString("MSG_PRINT_COLUMNREPORT_BKGCOLOR", resourceCulture);
            }
        }
        
        public static string MSG_PSWD_CHG_EMPTY {
            get {
                return ResourceManager.GetString("MSG_PSWD_CHG_EMPTY", resourceCulture);
            }
        }
        
        public static string MSG_PSWD_CHG_MATCH {
            get {
                return ResourceManager.GetString("MSG_PSWD_CHG_MATCH", resourceCulture);
            }
        }
        
        public static string MSG_PSWD_CHG_RULE {
            get {
                return ResourceManager.GetString("MSG_PSWD_CHG_RULE", resourceCulture);
            }
        }
        
        public static string MSG_PSWD_EXPIRED {
            get {
                return ResourceManager.GetString("MSG_PSWD_EXPIRED", resourceCulture);
            }
        }
        
        public static string MSG_PSWD_INVALID_FIRST_CHAR {
            get {
                return ResourceManager.GetString("MSG_PSWD_INVALID_FIRST_CHAR", resourceCulture);
            }
        }
        
        public static string MSG_PSWD_VALID_CHAR {
            get {
                return ResourceManager.GetString("MSG_PSWD_VALID_CHAR", resourceCulture);
            }
        }
        
        public static string MSG_QUESTION_UPDATE_CASE_FEE {
            get {
                return ResourceManager.GetString("MSG_QUESTION_UPDATE_CASE_FEE", resourceCulture);
            }
        }
        
        public static string MSG_QUICK_SEARCH_MUST_SEL_ITEM {
            get {
                return ResourceManager.GetString("MSG_QUICK_SEARCH_MUST_SEL_ITEM", resourceCulture);
            }
        }
        
        public static string MSG_QUOTA_DUPLICATE_FOUND {
            get {
                return ResourceManager.GetString("MSG_QUOTA_DUPLICATE_FOUND", resourceCulture);
            }
        }
        
        public static string MSG_QUOTA_MILESTONES_MUST_ADD_TO_100 {
            get {
                return ResourceManager.GetString("MSG_QUOTA_MILESTONES_MUST_ADD_TO_100", resourceCulture);
            }
        }
        
        public static string MSG_QUOTA_TEMPLATE_DUPLICATE_NAME {
            get {
                return ResourceManager.GetString("MSG_QUOTA_TEMPLATE_DUPLICATE_NAME", resourceCulture);
            }
        }
        
        public static string MSG_QUOTA_TEMPLATE_NAME_MANDATORY {
            get {
                return ResourceManager.GetString("MSG_QUOTA_TEMPLATE_NAME_MANDATORY", resourceCulture);
            }
        }
        
        public static string MSG_QUOTA_VALUE_OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("MSG_QUOTA_VALUE_OUT_OF_RANGE", resourceCulture);
            }
        }
        
        public static string MSG_REC_GROUP_CONFIRM {
            get {
                return ResourceManager.GetString("MSG_REC_GROUP_CONFIRM", resourceCulture);
            }
        }
        
        public static string MSG_REC_GROUP_INDICATE {
            get {
                return ResourceManager.GetString("MSG_REC_GROUP_INDICATE", resourceCulture);
            }
        }
        
        public static string MSG_REPORTER_APP_NOT_FOUND {
            get {
                return ResourceManager.GetString("MSG_REPORTER_APP_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string MSG_REPORTER_EMPTY_GRID_ERROR {
            get {
                return ResourceManager.GetString("MSG_REPORTER_EMPTY_GRID_ERROR", resourceCulture);
            }
        }
        
        public static string MSG_REPORTER_NON_IE_BROWSER {
            get {
                return ResourceManager.GetString("MSG_REPORTER_NON_IE_BROWSER", resourceCulture);
            }
        }
        
        public static string MSG_REPORTER_SESSION_EXPIRED {
            get {
                return ResourceManager.GetString("MSG_REPORTER_SESSION_EXPIRED", resourceCulture);
            }
        }
        
        public static string MSG_RETRIEVE_EMAIL_TEMPLATE_WARNING {
            get {
                return ResourceManager.GetString("MSG_RETRIEVE_EMAIL_TEMPLATE_WARNING", resourceCulture);
            }
        }
        
        public static string MSG_RETRIEVE_THIS_CATALOG {
            get {
                return ResourceManager.GetString("MSG_RETRIEVE_THIS_CATALOG", resourceCulture);
            }
        }
        
        public static string MSG_RETRIEVE_THIS_EMAIL_TEMPLATE {
            get {
                return ResourceManager.GetString("MSG_RETRIEVE_THIS_EMAIL_TEMPLATE", resourceCulture);
            }
        }
        
        public static string MSG_RETRIEVE_THIS_LIST {
            get {
                return ResourceManager.GetString("MSG_RETRIEVE_THIS_LIST", resourceCulture);
            }
        }
        
        public static string MSG_SAVE_ENTRY_FIRST {
            get {
                return ResourceManager.GetString("MSG_SAVE_ENTRY_FIRST", resourceCulture);
            }
        }
        
        public static string MSG_SAVED_SEARCH_DESCRIP_LENGTH {
            get {
                return ResourceManager.GetString("MSG_SAVED_SEARCH_DESCRIP_LENGTH", resourceCulture);
            }
        }
        
        public static string MSG_SEARCH_DOC_DATE_ORDER {
            get {
                return ResourceManager.GetString("MSG_SEARCH_DOC_DATE_ORDER", resourceCulture);
            }
        }
        
        public static string MSG_SEL_APPT_TO_DEL {
            get {
                return ResourceManager.GetString("MSG_SEL_APPT_TO_DEL", resourceCulture);
            }
        }
        
        public static string MSG_SEL_CAMP_TO_DEL {
            get {
                return ResourceManager.GetString("MSG_SEL_CAMP_TO_DEL", resourceCulture);
            }
        }
        
        public static string MSG_SEL_CASE_ASSIGN {
            get {
                return ResourceManager.GetString("MSG_SEL_CASE_ASSIGN", resourceCulture);
            }
        }
        
        public static string MSG_SEL_CASE_ESCALATE {
            get {
                return ResourceManager.GetString("MSG_SEL_CASE_ESCALATE", resourceCulture);
            }
        }
        
        public static string MSG_SEL_CASE_RESOLVE_ABANDON {
            get {
                return ResourceManager.GetString("MSG_SEL_CASE_RESOLVE_ABANDON", resourceCulture);
            }
        }
        
        public static string MSG_SEL_CASE_TO_DEL {
            get {
                return ResourceManager.GetString("MSG_SEL_CASE_TO_DEL", resourceCulture);
            }
        }
        
        public static string MSG_SEL_DOC_DOWNLOAD {
            get {
                return ResourceManager.GetString("MSG_SEL_DOC_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string MSG_SEL_ENTRIES_TO_DEL {
            get {
                return ResourceManager.GetString("MSG_SEL_ENTRIES_TO_DEL", resourceCulture);
            }
        }
        
        public static string MSG_SEL_ENTRY_TO_ADD_CONTACT {
            get {
                return ResourceManager.GetString("MSG_SEL_ENTRY_TO_ADD_CONTACT", resourceCulture);
            }
        }
        
        public static string MSG_SEL_ENTRY_TO_DEL {
            get {
                return ResourceManager.GetString("MSG_SEL_ENTRY_TO_DEL", resourceCulture);
            }
        }
        
        public static string MSG_SEL_NOTE_TO_DEL {
            get {
                return ResourceManager.GetString("MSG_SEL_NOTE_TO_DEL", resourceCulture);
            }
        }
        
        public static string MSG_SEL_OPP_TO_DEL {
            get {
                return ResourceManager.GetString("MSG_SEL_OPP_TO_DEL", resourceCulture);
            }
        }
        
        public static string MSG_SEL_TASK_TO_ASSIGN {
            get {
                return ResourceManager.GetString("MSG_SEL_TASK_TO_ASSIGN", resourceCulture);
            }
        }
        
        public static string MSG_SelAccMem_NoFullAccessRight {
            get {
                return ResourceManager.GetString("MSG_SelAccMem_NoFullAccessRight", resourceCulture);
            }
        }
        
        public static string MSG_SelAccMem_NoFullAccessUser {
            get {
                return ResourceManager.GetString("MSG_SelAccMem_NoFullAccessUser", resourceCulture);
            }
        }
        
        public static string MSG_SelAccMem_NoReadAccessRight {
            get {
                return ResourceManager.GetString("MSG_SelAccMem_NoReadAccessRight", resourceCulture);
            }
        }
        
        public static string MSG_SESSION_EXPIRED {
            get {
                return ResourceManager.GetString("MSG_SESSION_EXPIRED", resourceCulture);
            }
        }
        
        public static string MSG_SessionExpired {
            get {
                return ResourceManager.GetString("MSG_SessionExpired", resourceCulture);
            }
        }
        
        public static string MSG_SETUP_UDF_DEL_CONFIRM {
            get {
                return ResourceManager.GetString("MSG_SETUP_UDF_DEL_CONFIRM", resourceCulture);
            }
        }
        
        public static string MSG_SETUP_UDF_DEL_SUB_CONFIRM {
            get {
                return ResourceManager.GetString("MSG_SETUP_UDF_DEL_SUB_CONFIRM", resourceCulture);
            }
        }
        
        public static string MSG_SETUP_UDF_DEL_UNABLE {
            get {
                return ResourceManager.GetString("MSG_SETUP_UDF_DEL_UNABLE", resourceCulture);
            }
        }
        
        public static string MSG_SETUP_UDF_IN_FORMULA_DEL_CONFIRM {
            get {
                return ResourceManager.GetString("MSG_SETUP_UDF_IN_FORMULA_DEL_CONFIRM", resourceCulture);
            }
        }
        
        public static string MSG_STATUS_LOAD_EMAIL_TEMPLATE {
            get {
                return ResourceManager.GetString("MSG_STATUS_LOAD_EMAIL_TEMPLATE", resourceCulture);
            }
        }
        
        public static string MSG_STATUS_SAVE_EMAIL_TEMPLATE {
            get {
                return ResourceManager.GetString("MSG_STATUS_SAVE_EMAIL_TEMPLATE", resourceCulture);
            }
        }
        
        public static string MSG_STATUS_SAVE_FAV_LIST {
            get {
                return ResourceManager.GetString("MSG_STATUS_SAVE_FAV_LIST", resourceCulture);
            }
        }
        
        public static string MSG_STGY_BLANK_ROLE_NAME {
            get {
                return ResourceManager.GetString("MSG_STGY_BLANK_ROLE_NAME", resourceCulture);
            }
        }
        
        public static string MSG_STGY_BLANK_STANDING_NAME {
            get {
                return ResourceManager.GetString("MSG_STGY_BLANK_STANDING_NAME", resourceCulture);
            }
        }
        
        public static string MSG_STGY_BLANK_STEP_NAME {
            get {
                return ResourceManager.GetString("MSG_STGY_BLANK_STEP_NAME", resourceCulture);
            }
        }
        
        public static string MSG_STGY_BLANK_SUCC_FACTOR {
            get {
                return ResourceManager.GetString("MSG_STGY_BLANK_SUCC_FACTOR", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_COST_FLD {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_COST_FLD", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_DATE {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_DATE", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_DATE_TIME {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_DATE_TIME", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_DURATION_FLD {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_DURATION_FLD", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_EFFORT_VAL {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_EFFORT_VAL", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_ROLE_WEIGHT {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_ROLE_WEIGHT", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_SCORE {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_SCORE", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_START_DATE {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_START_DATE", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_WEIGHT_VAL {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_WEIGHT_VAL", resourceCulture);
            }
        }
        
        public static string MSG_STGY_MANDATORY {
            get {
                return ResourceManager.GetString("MSG_STGY_MANDATORY", resourceCulture);
            }
        }
        
        public static string MSG_STGY_MANDATORY_DURATION_FLD {
            get {
                return ResourceManager.GetString("MSG_STGY_MANDATORY_DURATION_FLD", resourceCulture);
            }
        }
        
        public static string MSG_STGY_MANDATORY_EFFORT_FLD {
            get {
                return ResourceManager.GetString("MSG_STGY_MANDATORY_EFFORT_FLD", resourceCulture);
            }
        }
        
        public static string MSG_STGY_MODIFY_WEIGHT {
            get {
                return ResourceManager.GetString("MSG_STGY_MODIFY_WEIGHT", resourceCulture);
            }
        }
        
        public static string MSG_STGY_SCHE_FOLLOW_UP {
            get {
                return ResourceManager.GetString("MSG_STGY_SCHE_FOLLOW_UP", resourceCulture);
            }
        }
        
        public static string MSG_STGY_SCHE_ROLE_CONTACT {
            get {
                return ResourceManager.GetString("MSG_STGY_SCHE_ROLE_CONTACT", resourceCulture);
            }
        }
        
        public static string MSG_STGY_STANDING_DETAILS {
            get {
                return ResourceManager.GetString("MSG_STGY_STANDING_DETAILS", resourceCulture);
            }
        }
        
        public static string MSG_STGY_TASK_COMPLETED {
            get {
                return ResourceManager.GetString("MSG_STGY_TASK_COMPLETED", resourceCulture);
            }
        }
        
        public static string MSG_STGY_UNABLE_FIND_STEP {
            get {
                return ResourceManager.GetString("MSG_STGY_UNABLE_FIND_STEP", resourceCulture);
            }
        }
        
        public static string MSG_SUBJECT_PROPERTIES_ITEM_EXISTS {
            get {
                return ResourceManager.GetString("MSG_SUBJECT_PROPERTIES_ITEM_EXISTS", resourceCulture);
            }
        }
        
        public static string MSG_SUBJECT_PROPERTIES_ITEM_REQUIRED {
            get {
                return ResourceManager.GetString("MSG_SUBJECT_PROPERTIES_ITEM_REQUIRED", resourceCulture);
            }
        }
        
        public static string MSG_SUBJECT_PROPERTIES_ITEM_TOO_LONG {
            get {
                return ResourceManager.GetString("MSG_SUBJECT_PROPERTIES_ITEM_TOO_LONG", resourceCulture);
            }
        }
        
        public static string MSG_TerritoryCloseNoAlign {
            get {
                return ResourceManager.GetString("MSG_TerritoryCloseNoAlign", resourceCulture);
            }
        }
        
        public static string MSG_TerritoryCloseNoAlignSwitchTab {
            get {
                return ResourceManager.GetString("MSG_TerritoryCloseNoAlignSwitchTab", resourceCulture);
            }
        }
        
        public static string MSG_TerritoryDialogConfirmDeleteTerritory {
            get {
                return ResourceManager.GetString("MSG_TerritoryDialogConfirmDeleteTerritory", resourceCulture);
            }
        }
        
        public static string MSG_TerritoryDialogNoRules {
            get {
                return ResourceManager.GetString("MSG_TerritoryDialogNoRules", resourceCulture);
            }
        }
        
        public static string MSG_TRTY_DESCRIPTION_LENGTH {
            get {
                return ResourceManager.GetString("MSG_TRTY_DESCRIPTION_LENGTH", resourceCulture);
            }
        }
        
        public static string MSG_TRTY_NAME_MISSING {
            get {
                return ResourceManager.GetString("MSG_TRTY_NAME_MISSING", resourceCulture);
            }
        }
        
        public static string MSG_TRTY_UNABLE_PARSE_STRING {
            get {
                return ResourceManager.GetString("MSG_TRTY_UNABLE_PARSE_STRING", resourceCulture);
            }
        }
        
        public static string MSG_UDF_CANNOT_MOVE_FLD {
            get {
                return ResourceManager.GetString("MSG_UDF_CANNOT_MOVE_FLD", resourceCulture);
            }
        }
        
        public static string MSG_UDF_CANNOT_MOVE_ONE_MORE_FLD {
            get {
                return ResourceManager.GetString("MSG_UDF_CANNOT_MOVE_ONE_MORE_FLD", resourceCulture);
            }
        }
        
        public static string MSG_UDF_CANNOT_READ {
            get {
                return ResourceManager.GetString("MSG_UDF_CANNOT_READ", resourceCulture);
            }
        }
        
        public static string MSG_UDF_CANNOT_REMOVE_ALL_ITEMS {
            get {
                return ResourceManager.GetString("MSG_UDF_CANNOT_REMOVE_ALL_ITEMS", resourceCulture);
            }
        }
        
        public static string MSG_UDF_CANNOT_REMOVE_VALUE {
            get {
                return ResourceManager.GetString("MSG_UDF_CANNOT_REMOVE_VALUE", resourceCulture);
            }
        }
        
        public static string MSG_UDF_CREATE_TREE {
            get {
                return ResourceManager.GetString("MSG_UDF_CREATE_TREE", resourceCulture);
            }
        }
        
        public static string MSG_UDF_DECIMAL_PLACES_VAL_NUM {
            get {
                return ResourceManager.GetString("MSG_UDF_DECIMAL_PLACES_VAL_NUM", resourceCulture);
            }
        }
        
        public static string MSG_UDF_DECIMAL_VAL_NUM {
            get {
                return ResourceManager.GetString("MSG_UDF_DECIMAL_VAL_NUM", resourceCulture);
            }
        }
        
        public static string MSG_UDF_DEL_CONFIRM {
            get {
                return ResourceManager.GetString("MSG_UDF_DEL_CONFIRM", resourceCulture);
            }
        }
        
        public static string MSG_UDF_DESCRIPTION_LENGTH {
            get {
                return ResourceManager.GetString("MSG_UDF_DESCRIPTION_LENGTH", resourceCulture);
            }
        }
        
        public static string MSG_UDF_FLD_LENGTH {
            get {
                return ResourceManager.GetString("MSG_UDF_FLD_LENGTH", resourceCulture);
            }
        }
        
        public static string MSG_UDF_FLD_NAME {
            get {
                return ResourceManager.GetString("MSG_UDF_FLD_NAME", resourceCulture);
            }
        }
        
        public static string MSG_UDF_FLD_NUMBER_LENGTH {
            get {
                return ResourceManager.GetString("MSG_UDF_FLD_NUMBER_LENGTH", resourceCulture);
            }
        }
        
        public static string MSG_UDF_FOLDERLEVEL_OVERLIMIT {
            get {
                return ResourceManager.GetString("MSG_UDF_FOLDERLEVEL_OVERLIMIT", resourceCulture);
            }
        }
        
        public static string MSG_UDF_ITEM_NAME_EXISTS {
            get {
                return ResourceManager.GetString("MSG_UDF_ITEM_NAME_EXISTS", resourceCulture);
            }
        }
        
        public static string MSG_UDF_KEY_MISSING {
            get {
                return ResourceManager.GetString("MSG_UDF_KEY_MISSING", resourceCulture);
            }
        }
        
        public static string MSG_UDF_KEY_PARAM_MISSING {
            get {
                return ResourceManager.GetString("MSG_UDF_KEY_PARAM_MISSING", resourceCulture);
            }
        }
        
        public static string MSG_UDF_NAME_CONTAINS_INVALID_CHAR {
            get {
                return ResourceManager.GetString("MSG_UDF_NAME_CONTAINS_INVALID_CHAR", resourceCulture);
            }
        }
        
        public static string MSG_UDF_NAME_EXISTS {
            get {
                return ResourceManager.GetString("MSG_UDF_NAME_EXISTS", resourceCulture);
            }
        }
        
        public static string MSG_UDF_NAME_MANDATORY {
            get {
                return ResourceManager.GetString("MSG_UDF_NAME_MANDATORY", resourceCulture);
            }
        }
        
        public static string MSG_UDF_NAME_REQUIRED {
            get {
                return ResourceManager.GetString("MSG_UDF_NAME_REQUIRED", resourceCulture);
            }
        }
        
        public static string MSG_UDF_NAME_SEL_TYPE {
            get {
                return ResourceManager.GetString("MSG_UDF_NAME_SEL_TYPE", resourceCulture);
            }
        }
        
        public static string MSG_UDF_NAME_TOO_LONG {
            get {
                return ResourceManager.GetString("MSG_UDF_NAME_TOO_LONG", resourceCulture);
            }
        }
        
        public static string MSG_UDF_TOO_MANY_CHARS {
            get {
                return ResourceManager.GetString("MSG_UDF_TOO_MANY_CHARS", resourceCulture);
            }
        }
        
        public static string MSG_UDF_UNABLE_SAVE_CHANGE {
            get {
                return ResourceManager.GetString("MSG_UDF_UNABLE_SAVE_CHANGE", resourceCulture);
            }
        }
        
        public static string MSG_UDF_UNABLE_WRITE_TO_DB {
            get {
                return ResourceManager.GetString("MSG_UDF_UNABLE_WRITE_TO_DB", resourceCulture);
            }
        }
        
        public static string MSG_UDF_VAL_LENGTH {
            get {
                return ResourceManager.GetString("MSG_UDF_VAL_LENGTH", resourceCulture);
            }
        }
        
        public static string MSG_UDF_VAL_RANGE {
            get {
                return ResourceManager.GetString("MSG_UDF_VAL_RANGE", resourceCulture);
            }
        }
        
        public static string MSG_UNABLE_LOAD_POPUP {
            get {
                return ResourceManager.GetString("MSG_UNABLE_LOAD_POPUP", resourceCulture);
            }
        }
        
        public static string MSG_UNABLE_LOAD_POPUP_CAL {
            get {
                return ResourceManager.GetString("MSG_UNABLE_LOAD_POPUP_CAL", resourceCulture);
            }
        }
        
        public static string MSG_UNABLE_REMOVE_OLD_APPT {
            get {
                return ResourceManager.GetString("MSG_UNABLE_REMOVE_OLD_APPT", resourceCulture);
            }
        }
        
        public static string MSG_UNABLE_STORE_LATEST_COL_SETUP_SEL {
            get {
                return ResourceManager.GetString("MSG_UNABLE_STORE_LATEST_COL_SETUP_SEL", resourceCulture);
            }
        }
        
        public static string MSG_UNDELETED_NOTECOUNT {
            get {
                return ResourceManager.GetString("MSG_UNDELETED_NOTECOUNT", resourceCulture);
            }
        }
        
        public static string MSG_UNDELETED_NOTECOUNT_MULTIPLE {
            get {
                return ResourceManager.GetString("MSG_UNDELETED_NOTECOUNT_MULTIPLE", resourceCulture);
            }
        }
        
        public static string MSG_UNMATCHED_PSWD {
            get {
                return ResourceManager.GetString("MSG_UNMATCHED_PSWD", resourceCulture);
            }
        }
        
        public static string MSG_USER_EMAIL_INVALID {
            get {
                return ResourceManager.GetString("MSG_USER_EMAIL_INVALID", resourceCulture);
            }
        }
        
        public static string MSG_USER_HAS_NO_EMAIL {
            get {
                return ResourceManager.GetString("MSG_USER_HAS_NO_EMAIL", resourceCulture);
            }
        }
        
        public static string MSG_VAL_SET_DATE_ORDER {
            get {
                return ResourceManager.GetString("MSG_VAL_SET_DATE_ORDER", resourceCulture);
            }
        }
        
        public static string MSG_VAL_SET_INVALID_NUM {
            get {
                return ResourceManager.GetString("MSG_VAL_SET_INVALID_NUM", resourceCulture);
            }
        }
        
        public static string MSG_VAL_SET_INVALID_VALUE {
            get {
                return ResourceManager.GetString("MSG_VAL_SET_INVALID_VALUE", resourceCulture);
            }
        }
    }
}
