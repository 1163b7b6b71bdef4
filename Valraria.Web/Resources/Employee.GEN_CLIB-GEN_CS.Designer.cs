namespace Resources {
    public partial class Employee
    {
        public static string GEN_CLIB_Preview
        {
            get { return ResourceManager.GetString("GEN_CLIB_Preview", resourceCulture); }
        }

        public static string GEN_CLIB_Properties
        {
            get { return ResourceManager.GetString("GEN_CLIB_Properties", resourceCulture); }
        }

        public static string GEN_CLIB_Size
        {
            get { return ResourceManager.GetString("GEN_CLIB_Size", resourceCulture); }
        }

        public static string GEN_CLIB_SizeUnit_KB
        {
            get { return ResourceManager.GetString("GEN_CLIB_SizeUnit_KB", resourceCulture); }
        }

        public static string GEN_CLIB_SizeUnit_MB
        {
            get { return ResourceManager.GetString("GEN_CLIB_SizeUnit_MB", resourceCulture); }
        }

        public static string GEN_CLIB_UploadFile
        {
            get { return ResourceManager.GetString("GEN_CLIB_UploadFile", resourceCulture); }
        }

        public static string GEN_CLICK_TO_ADD_GROUP
        {
            get { return ResourceManager.GetString("GEN_CLICK_TO_ADD_GROUP", resourceCulture); }
        }

        public static string GEN_CLICK_TO_ADD_LINK
        {
            get { return ResourceManager.GetString("GEN_CLICK_TO_ADD_LINK", resourceCulture); }
        }

        public static string GEN_CLIENT_NAME_NOT_AVAIL
        {
            get { return ResourceManager.GetString("GEN_CLIENT_NAME_NOT_AVAIL", resourceCulture); }
        }

        public static string GEN_CMGR_MESSAGE_PLAINT_TEXT_VIEW_DESCRIPTION
        {
            get { return ResourceManager.GetString("GEN_CMGR_MESSAGE_PLAINT_TEXT_VIEW_DESCRIPTION", resourceCulture); }
        }

        public static string GEN_CMGR_MESSAGE_PLAINT_TEXT_VIEW_DIALOG_TITLE
        {
            get { return ResourceManager.GetString("GEN_CMGR_MESSAGE_PLAINT_TEXT_VIEW_DIALOG_TITLE", resourceCulture); }
        }

        public static string GEN_CO_LIB_AUTHOR
        {
            get { return ResourceManager.GetString("GEN_CO_LIB_AUTHOR", resourceCulture); }
        }

        public static string GEN_CO_LIB_CLEAR_SEARCH_RESULTS
        {
            get { return ResourceManager.GetString("GEN_CO_LIB_CLEAR_SEARCH_RESULTS", resourceCulture); }
        }

        public static string GEN_CO_LIB_DATE_RANGE
        {
            get { return ResourceManager.GetString("GEN_CO_LIB_DATE_RANGE", resourceCulture); }
        }

        public static string GEN_CO_LIB_DOC_SEARCH
        {
            get { return ResourceManager.GetString("GEN_CO_LIB_DOC_SEARCH", resourceCulture); }
        }

        public static string GEN_CO_LIB_FILE_NAME
        {
            get { return ResourceManager.GetString("GEN_CO_LIB_FILE_NAME", resourceCulture); }
        }

        public static string GEN_CO_LIB_PAGE_TITLE
        {
            get { return ResourceManager.GetString("GEN_CO_LIB_PAGE_TITLE", resourceCulture); }
        }

        public static string GEN_CO_LIB_SEARCH_BY_AUTHOR
        {
            get { return ResourceManager.GetString("GEN_CO_LIB_SEARCH_BY_AUTHOR", resourceCulture); }
        }

        public static string GEN_CO_LIB_SEARCH_BY_CREATION_DATE
        {
            get { return ResourceManager.GetString("GEN_CO_LIB_SEARCH_BY_CREATION_DATE", resourceCulture); }
        }

        public static string GEN_CO_LIB_SEARCH_BY_FILE_NAME
        {
            get { return ResourceManager.GetString("GEN_CO_LIB_SEARCH_BY_FILE_NAME", resourceCulture); }
        }

        public static string GEN_CO_LIB_SEARCH_BY_LAST_MODIFY
        {
            get { return ResourceManager.GetString("GEN_CO_LIB_SEARCH_BY_LAST_MODIFY", resourceCulture); }
        }

        public static string GEN_CO_LIB_SEARCH_DOC
        {
            get { return ResourceManager.GetString("GEN_CO_LIB_SEARCH_DOC", resourceCulture); }
        }

        public static string GEN_CO_LIB_SEARCH_SCOPE
        {
            get { return ResourceManager.GetString("GEN_CO_LIB_SEARCH_SCOPE", resourceCulture); }
        }

        public static string GEN_COL_SETUP_ADD
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_ADD", resourceCulture); }
        }

        public static string GEN_COL_SETUP_AVAIABLE_VIEWS
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_AVAIABLE_VIEWS", resourceCulture); }
        }

        public static string GEN_COL_SETUP_COLS
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_COLS", resourceCulture); }
        }

        public static string GEN_COL_SETUP_COLSETUP
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_COLSETUP", resourceCulture); }
        }

        public static string GEN_COL_SETUP_CONTENT_TEMPLATE
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_CONTENT_TEMPLATE", resourceCulture); }
        }

        public static string GEN_COL_SETUP_DEFINED_COLS
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_DEFINED_COLS", resourceCulture); }
        }

        public static string GEN_COL_SETUP_DEL
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_DEL", resourceCulture); }
        }

        public static string GEN_COL_SETUP_DESCRIPTION
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_DESCRIPTION", resourceCulture); }
        }

        public static string GEN_COL_SETUP_DETAIL_VIEW
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_DETAIL_VIEW", resourceCulture); }
        }

        public static string GEN_COL_SETUP_DIALOG_TITLE
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_DIALOG_TITLE", resourceCulture); }
        }

        public static string GEN_COL_SETUP_EDIT
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_EDIT", resourceCulture); }
        }

        public static string GEN_COL_SETUP_ENTRY_TYPE_ICON
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_ENTRY_TYPE_ICON", resourceCulture); }
        }

        public static string GEN_COL_SETUP_FILTER_LABEL
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_FILTER_LABEL", resourceCulture); }
        }

        public static string GEN_COL_SETUP_FULL_ACCESS
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_FULL_ACCESS", resourceCulture); }
        }

        public static string GEN_COL_SETUP_HEADER
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_HEADER", resourceCulture); }
        }

        public static string GEN_COL_SETUP_INSERT_FLD
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_INSERT_FLD", resourceCulture); }
        }

        public static string GEN_COL_SETUP_NAME
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_NAME", resourceCulture); }
        }

        public static string GEN_COL_SETUP_NEW_COL
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_NEW_COL", resourceCulture); }
        }

        public static string GEN_COL_SETUP_PREVIEW
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_PREVIEW", resourceCulture); }
        }

        public static string GEN_COL_SETUP_PROP_DIALOG_TITLE
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_PROP_DIALOG_TITLE", resourceCulture); }
        }

        public static string GEN_COL_SETUP_PROPERTIES
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_PROPERTIES", resourceCulture); }
        }

        public static string GEN_COL_SETUP_READ_ACCESS
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_READ_ACCESS", resourceCulture); }
        }

        public static string GEN_COL_SETUP_SAVE_AS
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_SAVE_AS", resourceCulture); }
        }

        public static string GEN_COL_SETUP_SECURITY
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_SECURITY", resourceCulture); }
        }

        public static string GEN_COL_SETUP_SEL_DETAILS
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_SEL_DETAILS", resourceCulture); }
        }

        public static string GEN_COL_SETUP_USE_NOW
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_USE_NOW", resourceCulture); }
        }

        public static string GEN_COL_SETUP_WIDTH
        {
            get { return ResourceManager.GetString("GEN_COL_SETUP_WIDTH", resourceCulture); }
        }

        public static string GEN_COLLAPSE
        {
            get { return ResourceManager.GetString("GEN_COLLAPSE", resourceCulture); }
        }

        public static string GEN_COLOR_PICKER_LABEL
        {
            get { return ResourceManager.GetString("GEN_COLOR_PICKER_LABEL", resourceCulture); }
        }

        public static string GEN_COLOR_PICKER_PAGE_TITLE
        {
            get { return ResourceManager.GetString("GEN_COLOR_PICKER_PAGE_TITLE", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_PROPERTIES_ADD
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_PROPERTIES_ADD", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_PROPERTIES_CHANGE
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_PROPERTIES_CHANGE", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_PROPERTIES_CRITERIA_LABEL
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_PROPERTIES_CRITERIA_LABEL", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_PROPERTIES_DESCRIPTION
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_PROPERTIES_DESCRIPTION", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_PROPERTIES_DETAILS_LABEL
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_PROPERTIES_DETAILS_LABEL", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_PROPERTIES_DIALOG_TITLE
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_PROPERTIES_DIALOG_TITLE", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_PROPERTIES_DIALOG_TITLE_ADD_MODE
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_PROPERTIES_DIALOG_TITLE_ADD_MODE", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_PROPERTIES_DIALOG_TITLE_SAVE_AS_MODE
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_PROPERTIES_DIALOG_TITLE_SAVE_AS_MODE", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_PROPERTIES_FULLACCESS
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_PROPERTIES_FULLACCESS", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_PROPERTIES_MATCH_FIELD
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_PROPERTIES_MATCH_FIELD", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_PROPERTIES_NAME
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_PROPERTIES_NAME", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_PROPERTIES_READACCESS
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_PROPERTIES_READACCESS", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_PROPERTIES_REMOVE
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_PROPERTIES_REMOVE", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_SETUP_BACK_COLOR_LABEL
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_SETUP_BACK_COLOR_LABEL", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_SETUP_COLOR_SETTINGS_LABEL
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_SETUP_COLOR_SETTINGS_LABEL", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_SETUP_DETAILS_LABEL
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_SETUP_DETAILS_LABEL", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_SETUP_DIALOG_TITLE
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_SETUP_DIALOG_TITLE", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_SETUP_NAME_LABEL
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_SETUP_NAME_LABEL", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_SETUP_TEXT_COLOR_LABEL
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_SETUP_TEXT_COLOR_LABEL", resourceCulture); }
        }

        public static string GEN_COLORING_RULE_SETUP_VALUE_LABEL
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULE_SETUP_VALUE_LABEL", resourceCulture); }
        }

        public static string GEN_COLORING_RULES_APPLY
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULES_APPLY", resourceCulture); }
        }

        public static string GEN_COLORING_RULES_DEFINED_RULES
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULES_DEFINED_RULES", resourceCulture); }
        }

        public static string GEN_COLORING_RULES_DIALOG_TITLE
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULES_DIALOG_TITLE", resourceCulture); }
        }

        public static string GEN_COLORING_RULES_NOT_USING_A_RULE
        {
            get { return ResourceManager.GetString("GEN_COLORING_RULES_NOT_USING_A_RULE", resourceCulture); }
        }

        public static string GEN_COLSETUP_NO_ASSO_COLSETUP
        {
            get { return ResourceManager.GetString("GEN_COLSETUP_NO_ASSO_COLSETUP", resourceCulture); }
        }

        public static string GEN_CONFIRM_CLOSE_NO
        {
            get { return ResourceManager.GetString("GEN_CONFIRM_CLOSE_NO", resourceCulture); }
        }

        public static string GEN_CONFIRM_CLOSE_TITLE
        {
            get { return ResourceManager.GetString("GEN_CONFIRM_CLOSE_TITLE", resourceCulture); }
        }

        public static string GEN_CONFIRM_CLOSE_YES
        {
            get { return ResourceManager.GetString("GEN_CONFIRM_CLOSE_YES", resourceCulture); }
        }

        public static string GEN_COOKIESUPPORT_REQUIREMENT
        {
            get { return ResourceManager.GetString("GEN_COOKIESUPPORT_REQUIREMENT", resourceCulture); }
        }

        public static string GEN_CREATE_HOTLIST_FOR_MYSELF
        {
            get { return ResourceManager.GetString("GEN_CREATE_HOTLIST_FOR_MYSELF", resourceCulture); }
        }

        public static string GEN_CREATE_LINK_DLG_TITLE
        {
            get { return ResourceManager.GetString("GEN_CREATE_LINK_DLG_TITLE", resourceCulture); }
        }

        public static string GEN_CREATE_LINK_INFO
        {
            get { return ResourceManager.GetString("GEN_CREATE_LINK_INFO", resourceCulture); }
        }

        public static string GEN_CREATE_LINK_TARGET
        {
            get { return ResourceManager.GetString("GEN_CREATE_LINK_TARGET", resourceCulture); }
        }

        public static string GEN_CREATE_LINK_TEXT
        {
            get { return ResourceManager.GetString("GEN_CREATE_LINK_TEXT", resourceCulture); }
        }

        public static string GEN_CREATE_LINK_TOOLTIP
        {
            get { return ResourceManager.GetString("GEN_CREATE_LINK_TOOLTIP", resourceCulture); }
        }

        public static string GEN_CREATE_LINK_TYPE
        {
            get { return ResourceManager.GetString("GEN_CREATE_LINK_TYPE", resourceCulture); }
        }

        public static string GEN_CREATE_LINK_URL
        {
            get { return ResourceManager.GetString("GEN_CREATE_LINK_URL", resourceCulture); }
        }

        public static string GEN_CRM_AD
        {
            get { return ResourceManager.GetString("GEN_CRM_AD", resourceCulture); }
        }

        public static string GEN_CS_ABOOK_ENTRY_NOTIFICATION
        {
            get { return ResourceManager.GetString("GEN_CS_ABOOK_ENTRY_NOTIFICATION", resourceCulture); }
        }

        public static string GEN_CS_ACT
        {
            get { return ResourceManager.GetString("GEN_CS_ACT", resourceCulture); }
        }

        public static string GEN_CS_ACTIONS
        {
            get { return ResourceManager.GetString("GEN_CS_ACTIONS", resourceCulture); }
        }

        public static string GEN_CS_ACTIVITIES_REPORT_TITLE
        {
            get { return ResourceManager.GetString("GEN_CS_ACTIVITIES_REPORT_TITLE", resourceCulture); }
        }

        public static string GEN_CS_ADD
        {
            get { return ResourceManager.GetString("GEN_CS_ADD", resourceCulture); }
        }

        public static string GEN_CS_ADD_TO_FAV_LIST
        {
            get { return ResourceManager.GetString("GEN_CS_ADD_TO_FAV_LIST", resourceCulture); }
        }

        public static string GEN_CS_ALL_CASE
        {
            get { return ResourceManager.GetString("GEN_CS_ALL_CASE", resourceCulture); }
        }

        public static string GEN_CS_ASSIGN
        {
            get { return ResourceManager.GetString("GEN_CS_ASSIGN", resourceCulture); }
        }

        public static string GEN_CS_ASSIGN_CURR
        {
            get { return ResourceManager.GetString("GEN_CS_ASSIGN_CURR", resourceCulture); }
        }

        public static string GEN_CS_ASSIGN_PAGE_TITLE
        {
            get { return ResourceManager.GetString("GEN_CS_ASSIGN_PAGE_TITLE", resourceCulture); }
        }

        public static string GEN_CS_ASSIGN_TO
        {
            get { return ResourceManager.GetString("GEN_CS_ASSIGN_TO", resourceCulture); }
        }

        public static string GEN_CS_ASSIGN_TOOLTIP
        {
            get { return ResourceManager.GetString("GEN_CS_ASSIGN_TOOLTIP", resourceCulture); }
        }

        public static string GEN_CS_ASSIGNMENT
        {
            get { return ResourceManager.GetString("GEN_CS_ASSIGNMENT", resourceCulture); }
        }

        public static string GEN_CS_BAD_KEY
        {
            get { return ResourceManager.GetString("GEN_CS_BAD_KEY", resourceCulture); }
        }

        public static string GEN_CS_BASIC_INFO
        {
            get { return ResourceManager.GetString("GEN_CS_BASIC_INFO", resourceCulture); }
        }

        public static string GEN_CS_BILLING
        {
            get { return ResourceManager.GetString("GEN_CS_BILLING", resourceCulture); }
        }

        public static string GEN_CS_BILLING_RATE
        {
            get { return ResourceManager.GetString("GEN_CS_BILLING_RATE", resourceCulture); }
        }

        public static string GEN_CS_BROWSE
        {
            get { return ResourceManager.GetString("GEN_CS_BROWSE", resourceCulture); }
        }

        public static string GEN_CS_CASE_CLOSURE_INFO
        {
            get { return ResourceManager.GetString("GEN_CS_CASE_CLOSURE_INFO", resourceCulture); }
        }

        public static string GEN_CS_CASE_DESCRIPTION
        {
            get { return ResourceManager.GetString("GEN_CS_CASE_DESCRIPTION", resourceCulture); }
        }

        public static string GEN_CS_CASE_DETAILS
        {
            get { return ResourceManager.GetString("GEN_CS_CASE_DETAILS", resourceCulture); }
        }

        public static string GEN_CS_CBL_ABANDONED
        {
            get { return ResourceManager.GetString("GEN_CS_CBL_ABANDONED", resourceCulture); }
        }

        public static string GEN_CS_CBL_ASSIGNED
        {
            get { return ResourceManager.GetString("GEN_CS_CBL_ASSIGNED", resourceCulture); }
        }

        public static string GEN_CS_CBL_CALL_BACK
        {
            get { return ResourceManager.GetString("GEN_CS_CBL_CALL_BACK", resourceCulture); }
        }

        public static string GEN_CS_CBL_ESCALATED
        {
            get { return ResourceManager.GetString("GEN_CS_CBL_ESCALATED", resourceCulture); }
        }

        public static string GEN_CS_CBL_RESOLVED
        {
            get { return ResourceManager.GetString("GEN_CS_CBL_RESOLVED", resourceCulture); }
        }

        public static string GEN_CS_CBL_UNASSIGNED
        {
            get { return ResourceManager.GetString("GEN_CS_CBL_UNASSIGNED", resourceCulture); }
        }

        public static string GEN_CS_CBL_WAIT_FOR_CUSTOMER
        {
            get { return ResourceManager.GetString("GEN_CS_CBL_WAIT_FOR_CUSTOMER", resourceCulture); }
        }

        public static string GEN_CS_CO_INDIVIDUAL
        {
            get { return ResourceManager.GetString("GEN_CS_CO_INDIVIDUAL", resourceCulture); }
        }

        public static string GEN_CS_CREATE_KB
        {
            get { return ResourceManager.GetString("GEN_CS_CREATE_KB", resourceCulture); }
        }

        public static string GEN_CS_CURRENTLY
        {
            get { return ResourceManager.GetString("GEN_CS_CURRENTLY", resourceCulture); }
        }

        public static string GEN_CS_DEADLINE
        {
            get { return ResourceManager.GetString("GEN_CS_DEADLINE", resourceCulture); }
        }

        public static string GEN_CS_DEL
        {
            get { return ResourceManager.GetString("GEN_CS_DEL", resourceCulture); }
        }

        public static string GEN_CS_DETAIL
        {
            get { return ResourceManager.GetString("GEN_CS_DETAIL", resourceCulture); }
        }

        public static string GEN_CS_DOCS_REPORT_TITLE
        {
            get { return ResourceManager.GetString("GEN_CS_DOCS_REPORT_TITLE", resourceCulture); }
        }

        public static string GEN_CS_ESCA_CREATE_HOTLIST_TASK
        {
            get { return ResourceManager.GetString("GEN_CS_ESCA_CREATE_HOTLIST_TASK", resourceCulture); }
        }

        public static string GEN_CS_ESCA_NOTIFY_AB_EMAIL
        {
            get { return ResourceManager.GetString("GEN_CS_ESCA_NOTIFY_AB_EMAIL", resourceCulture); }
        }

        public static string GEN_CS_ESCA_NOTIFY_CASE_OWNER_EMAIL
        {
            get { return ResourceManager.GetString("GEN_CS_ESCA_NOTIFY_CASE_OWNER_EMAIL", resourceCulture); }
        }

        public static string GEN_CS_ESCA_NOTIFY_USER_EMAIL
        {
            get { return ResourceManager.GetString("GEN_CS_ESCA_NOTIFY_USER_EMAIL", resourceCulture); }
        }

        public static string GEN_CS_ESCALATE
        {
            get { return ResourceManager.GetString("GEN_CS_ESCALATE", resourceCulture); }
        }

        public static string GEN_CS_ESCALATE_CURR
        {
            get { return ResourceManager.GetString("GEN_CS_ESCALATE_CURR", resourceCulture); }
        }

        public static string GEN_CS_ESCALATE_TOOLTIP
        {
            get { return ResourceManager.GetString("GEN_CS_ESCALATE_TOOLTIP", resourceCulture); }
        }

        public static string GEN_CS_EXP_INVALID_COLUMN
        {
            get { return ResourceManager.GetString("GEN_CS_EXP_INVALID_COLUMN", resourceCulture); }
        }

        public static string GEN_CS_FAV_LIST
        {
            get { return ResourceManager.GetString("GEN_CS_FAV_LIST", resourceCulture); }
        }

        public static string GEN_CS_FILTER
        {
            get { return ResourceManager.GetString("GEN_CS_FILTER", resourceCulture); }
        }

        public static string GEN_CS_GEDIT_TAB_CS
        {
            get { return ResourceManager.GetString("GEN_CS_GEDIT_TAB_CS", resourceCulture); }
        }

        public static string GEN_CS_GEDIT_TAB_RULES
        {
            get { return ResourceManager.GetString("GEN_CS_GEDIT_TAB_RULES", resourceCulture); }
        }

        public static string GEN_CS_GENERAL_EXP
        {
            get { return ResourceManager.GetString("GEN_CS_GENERAL_EXP", resourceCulture); }
        }

        public static string GEN_CS_GLOBAL_EDIT_READING
        {
            get { return ResourceManager.GetString("GEN_CS_GLOBAL_EDIT_READING", resourceCulture); }
        }

        public static string GEN_CS_GLOBAL_EDIT_TITLE
        {
            get { return ResourceManager.GetString("GEN_CS_GLOBAL_EDIT_TITLE", resourceCulture); }
        }

        public static string GEN_CS_GLOBAL_EDIT_UPDATING
        {
            get { return ResourceManager.GetString("GEN_CS_GLOBAL_EDIT_UPDATING", resourceCulture); }
        }

        public static string GEN_CS_HOW_RESOLVED
        {
            get { return ResourceManager.GetString("GEN_CS_HOW_RESOLVED", resourceCulture); }
        }

        public static string GEN_CS_INFO
        {
            get { return ResourceManager.GetString("GEN_CS_INFO", resourceCulture); }
        }

        public static string GEN_CS_KEY_MISSING
        {
            get { return ResourceManager.GetString("GEN_CS_KEY_MISSING", resourceCulture); }
        }

        public static string GEN_CS_MODIFY_CURR_LIST
        {
            get { return ResourceManager.GetString("GEN_CS_MODIFY_CURR_LIST", resourceCulture); }
        }

        public static string GEN_CS_MONITOR
        {
            get { return ResourceManager.GetString("GEN_CS_MONITOR", resourceCulture); }
        }

        public static string GEN_CS_MONITOR_CUSTOM_LIST
        {
            get { return ResourceManager.GetString("GEN_CS_MONITOR_CUSTOM_LIST", resourceCulture); }
        }

        public static string GEN_CS_MONITOR_DEFAULT_LIST
        {
            get { return ResourceManager.GetString("GEN_CS_MONITOR_DEFAULT_LIST", resourceCulture); }
        }

        public static string GEN_CS_MONITOR_DONOT
        {
            get { return ResourceManager.GetString("GEN_CS_MONITOR_DONOT", resourceCulture); }
        }

        public static string GEN_CS_MONITOR_NOTIFICATION
        {
            get { return ResourceManager.GetString("GEN_CS_MONITOR_NOTIFICATION", resourceCulture); }
        }

        public static string GEN_CS_MONITOR_PAGE_TITLE
        {
            get { return ResourceManager.GetString("GEN_CS_MONITOR_PAGE_TITLE", resourceCulture); }
        }

        public static string GEN_CS_MONITOR_SEL_LIST_USERS
        {
            get { return ResourceManager.GetString("GEN_CS_MONITOR_SEL_LIST_USERS", resourceCulture); }
        }

        public static string GEN_CS_MONITOR_TOOLTIP
        {
            get { return ResourceManager.GetString("GEN_CS_MONITOR_TOOLTIP", resourceCulture); }
        }

        public static string GEN_CS_MY_CASE
        {
            get { return ResourceManager.GetString("GEN_CS_MY_CASE", resourceCulture); }
        }

        public static string GEN_CS_MY_CURRENT_CASE
        {
            get { return ResourceManager.GetString("GEN_CS_MY_CURRENT_CASE", resourceCulture); }
        }

        public static string GEN_CS_NEXT_ENTRY
        {
            get { return ResourceManager.GetString("GEN_CS_NEXT_ENTRY", resourceCulture); }
        }

        public static string GEN_CS_NOTES_REPORT_TITLE
        {
            get { return ResourceManager.GetString("GEN_CS_NOTES_REPORT_TITLE", resourceCulture); }
        }

        public static string GEN_CS_PENDING
        {
            get { return ResourceManager.GetString("GEN_CS_PENDING", resourceCulture); }
        }

        public static string GEN_CS_PREV_ENTRY
        {
            get { return ResourceManager.GetString("GEN_CS_PREV_ENTRY", resourceCulture); }
        }

        public static string GEN_CS_PRINT_DETAIL_REPORT_TOOLTIP
        {
            get { return ResourceManager.GetString("GEN_CS_PRINT_DETAIL_REPORT_TOOLTIP", resourceCulture); }
        }

        public static string GEN_CS_PRINT_VIEW_DIALOG_TITLE
        {
            get { return ResourceManager.GetString("GEN_CS_PRINT_VIEW_DIALOG_TITLE", resourceCulture); }
        }

        public static string GEN_CS_PROP_ACTIONS
        {
            get { return ResourceManager.GetString("GEN_CS_PROP_ACTIONS", resourceCulture); }
        }

        public static string GEN_CS_PROP_CREATE_OPPT
        {
            get { return ResourceManager.GetString("GEN_CS_PROP_CREATE_OPPT", resourceCulture); }
        }

        public static string GEN_CS_PROP_DIALOG_TITLE
        {
            get { return ResourceManager.GetString("GEN_CS_PROP_DIALOG_TITLE", resourceCulture); }
        }

        public static string GEN_CS_PROP_TOOLTIP
        {
            get { return ResourceManager.GetString("GEN_CS_PROP_TOOLTIP", resourceCulture); }
        }
    }
}
