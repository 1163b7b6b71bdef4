#pragma warning disable 1591

namespace Resources {
    public partial class External {
        
        public static string GEN_ABOOK_ADDR {
            get {
                return ResourceManager.GetString("GEN_ABOOK_ADDR", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_ALL_TYPES {
            get {
                return ResourceManager.GetString("GEN_ABOOK_ALL_TYPES", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_APPT_DETAILS {
            get {
                return ResourceManager.GetString("GEN_ABOOK_APPT_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_ASSIGNED_ATTD {
            get {
                return ResourceManager.GetString("GEN_ABOOK_ASSIGNED_ATTD", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_ATTD_RESPONSE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_ATTD_RESPONSE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_AVAILABLE_USERS {
            get {
                return ResourceManager.GetString("GEN_ABOOK_AVAILABLE_USERS", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_BASIC_INFO {
            get {
                return ResourceManager.GetString("GEN_ABOOK_BASIC_INFO", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_BINDING {
            get {
                return ResourceManager.GetString("GEN_ABOOK_BINDING", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_CATEGORY {
            get {
                return ResourceManager.GetString("GEN_ABOOK_CATEGORY", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_CHK_ACCESS {
            get {
                return ResourceManager.GetString("GEN_ABOOK_CHK_ACCESS", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_COMPLETE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_COMPLETE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_CONTACT_DETAILS {
            get {
                return ResourceManager.GetString("GEN_ABOOK_CONTACT_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_COPY {
            get {
                return ResourceManager.GetString("GEN_ABOOK_COPY", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_COPY_NAME_ADDR {
            get {
                return ResourceManager.GetString("GEN_ABOOK_COPY_NAME_ADDR", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_CREATOR {
            get {
                return ResourceManager.GetString("GEN_ABOOK_CREATOR", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_DATE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_DATE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_DEL_DOC {
            get {
                return ResourceManager.GetString("GEN_ABOOK_DEL_DOC", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_DESCRIPTION {
            get {
                return ResourceManager.GetString("GEN_ABOOK_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_DETAILS {
            get {
                return ResourceManager.GetString("GEN_ABOOK_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_EDIT_DOC {
            get {
                return ResourceManager.GetString("GEN_ABOOK_EDIT_DOC", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_EDIT_DOC_COL {
            get {
                return ResourceManager.GetString("GEN_ABOOK_EDIT_DOC_COL", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_EDIT_NOTE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_EDIT_NOTE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_EMAIL_WEB {
            get {
                return ResourceManager.GetString("GEN_ABOOK_EMAIL_WEB", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_ENTRIES {
            get {
                return ResourceManager.GetString("GEN_ABOOK_ENTRIES", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_FAV_LIST {
            get {
                return ResourceManager.GetString("GEN_ABOOK_FAV_LIST", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_FULL_ACCESS {
            get {
                return ResourceManager.GetString("GEN_ABOOK_FULL_ACCESS", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_IGNORE_LEADS {
            get {
                return ResourceManager.GetString("GEN_ABOOK_IGNORE_LEADS", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_KEY_FLD_FOR {
            get {
                return ResourceManager.GetString("GEN_ABOOK_KEY_FLD_FOR", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_LINK_CURR_ENTRY {
            get {
                return ResourceManager.GetString("GEN_ABOOK_LINK_CURR_ENTRY", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_NAME {
            get {
                return ResourceManager.GetString("GEN_ABOOK_NAME", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_NAME_DESCRIPTION {
            get {
                return ResourceManager.GetString("GEN_ABOOK_NAME_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_NEXT_ENTRY {
            get {
                return ResourceManager.GetString("GEN_ABOOK_NEXT_ENTRY", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_NEXT_NOTE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_NEXT_NOTE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_NOTE_INVALID_TYPE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_NOTE_INVALID_TYPE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_OTHER_INFO {
            get {
                return ResourceManager.GetString("GEN_ABOOK_OTHER_INFO", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_OWNER {
            get {
                return ResourceManager.GetString("GEN_ABOOK_OWNER", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_PHONE_NUM {
            get {
                return ResourceManager.GetString("GEN_ABOOK_PHONE_NUM", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_PREPARE_SEARCH_STR {
            get {
                return ResourceManager.GetString("GEN_ABOOK_PREPARE_SEARCH_STR", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_PREV_ENTRY {
            get {
                return ResourceManager.GetString("GEN_ABOOK_PREV_ENTRY", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_PREV_NOTE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_PREV_NOTE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_PRINT_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_ABOOK_PRINT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_PRINT_VIEW_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_PRINT_VIEW_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_PRINT_VIEW_KEY_FLD {
            get {
                return ResourceManager.GetString("GEN_ABOOK_PRINT_VIEW_KEY_FLD", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_PRINT_VIEW_PARTNER {
            get {
                return ResourceManager.GetString("GEN_ABOOK_PRINT_VIEW_PARTNER", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_PRINT_VIEW_PRINT {
            get {
                return ResourceManager.GetString("GEN_ABOOK_PRINT_VIEW_PRINT", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_PRIVATE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_PRIVATE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_PROP {
            get {
                return ResourceManager.GetString("GEN_ABOOK_PROP", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_PROP_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_PROP_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_PROP_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_ABOOK_PROP_TOOLTIP", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_READ_ACCESS {
            get {
                return ResourceManager.GetString("GEN_ABOOK_READ_ACCESS", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_REPLACE_DOC {
            get {
                return ResourceManager.GetString("GEN_ABOOK_REPLACE_DOC", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_RESOUCES {
            get {
                return ResourceManager.GetString("GEN_ABOOK_RESOUCES", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_SEARCH_ENTRIES_ASSIGNED_APPT {
            get {
                return ResourceManager.GetString("GEN_ABOOK_SEARCH_ENTRIES_ASSIGNED_APPT", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_SERACH {
            get {
                return ResourceManager.GetString("GEN_ABOOK_SERACH", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_SET_COLUMN_SETUP {
            get {
                return ResourceManager.GetString("GEN_ABOOK_SET_COLUMN_SETUP", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_SORTING {
            get {
                return ResourceManager.GetString("GEN_ABOOK_SORTING", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_SUBJ {
            get {
                return ResourceManager.GetString("GEN_ABOOK_SUBJ", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_TABDIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_TABDIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_TAGDIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_TAGDIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_TIME {
            get {
                return ResourceManager.GetString("GEN_ABOOK_TIME", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_UDF_FLD {
            get {
                return ResourceManager.GetString("GEN_ABOOK_UDF_FLD", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_UNABLE_DEL {
            get {
                return ResourceManager.GetString("GEN_ABOOK_UNABLE_DEL", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_UPLOAD_FILE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_UPLOAD_FILE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_USERS {
            get {
                return ResourceManager.GetString("GEN_ABOOK_USERS", resourceCulture);
            }
        }
        
        public static string GEN_ACT_ADD_ACTION {
            get {
                return ResourceManager.GetString("GEN_ACT_ADD_ACTION", resourceCulture);
            }
        }
        
        public static string GEN_ACT_ADD_TASK {
            get {
                return ResourceManager.GetString("GEN_ACT_ADD_TASK", resourceCulture);
            }
        }
        
        public static string GEN_ACT_ALL_DATES {
            get {
                return ResourceManager.GetString("GEN_ACT_ALL_DATES", resourceCulture);
            }
        }
        
        public static string GEN_ACT_ALL_USERS {
            get {
                return ResourceManager.GetString("GEN_ACT_ALL_USERS", resourceCulture);
            }
        }
        
        public static string GEN_ACT_COL_DATE_TIME {
            get {
                return ResourceManager.GetString("GEN_ACT_COL_DATE_TIME", resourceCulture);
            }
        }
        
        public static string GEN_ACT_COL_PRIORITY {
            get {
                return ResourceManager.GetString("GEN_ACT_COL_PRIORITY", resourceCulture);
            }
        }
        
        public static string GEN_ACT_COL_TASK_APPT {
            get {
                return ResourceManager.GetString("GEN_ACT_COL_TASK_APPT", resourceCulture);
            }
        }
        
        public static string GEN_ACT_COL_USER {
            get {
                return ResourceManager.GetString("GEN_ACT_COL_USER", resourceCulture);
            }
        }
        
        public static string GEN_ACT_DEL {
            get {
                return ResourceManager.GetString("GEN_ACT_DEL", resourceCulture);
            }
        }
        
        public static string GEN_ACT_DETAILS {
            get {
                return ResourceManager.GetString("GEN_ACT_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_ACT_FILTER {
            get {
                return ResourceManager.GetString("GEN_ACT_FILTER", resourceCulture);
            }
        }
        
        public static string GEN_ACT_MODIFY {
            get {
                return ResourceManager.GetString("GEN_ACT_MODIFY", resourceCulture);
            }
        }
        
        public static string GEN_ACT_MORE {
            get {
                return ResourceManager.GetString("GEN_ACT_MORE", resourceCulture);
            }
        }
        
        public static string GEN_ACT_PLAN_OPTIONS {
            get {
                return ResourceManager.GetString("GEN_ACT_PLAN_OPTIONS", resourceCulture);
            }
        }
        
        public static string GEN_ACT_SHOW_APPT {
            get {
                return ResourceManager.GetString("GEN_ACT_SHOW_APPT", resourceCulture);
            }
        }
        
        public static string GEN_ACT_USER {
            get {
                return ResourceManager.GetString("GEN_ACT_USER", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_AB_CO_KEY_FLD_LIST_ENABLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_AB_CO_KEY_FLD_LIST_ENABLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_AB_CO_LEAD_KEY_FLD_LIST_ENABLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_AB_CO_LEAD_KEY_FLD_LIST_ENABLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_AB_CONTACT_KEY_FLD_LIST_ENABLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_AB_CONTACT_KEY_FLD_LIST_ENABLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_AB_CONTACT_LEAD_KEY_FLD_LIST_ENABLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_AB_CONTACT_LEAD_KEY_FLD_LIST_ENABLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_AB_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_AB_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_AB_DOC_CATEGORY {
            get {
                return ResourceManager.GetString("GEN_ADMIN_AB_DOC_CATEGORY", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_AB_IND_KEY_FLD_ENABLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_AB_IND_KEY_FLD_ENABLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_AB_IND_LEAD_KEY_FLD_LIST_ENABLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_AB_IND_LEAD_KEY_FLD_LIST_ENABLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_AB_INNER_TEXT {
            get {
                return ResourceManager.GetString("GEN_ADMIN_AB_INNER_TEXT", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_AB_NOTE_CATEGORY {
            get {
                return ResourceManager.GetString("GEN_ADMIN_AB_NOTE_CATEGORY", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_CS_ALLOW_CREATION {
            get {
                return ResourceManager.GetString("GEN_ADMIN_CS_ALLOW_CREATION", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_CS_ALLOW_VIEWING {
            get {
                return ResourceManager.GetString("GEN_ADMIN_CS_ALLOW_VIEWING", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_CS_ASSIGNED_TO {
            get {
                return ResourceManager.GetString("GEN_ADMIN_CS_ASSIGNED_TO", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_CS_DIALOG_INNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_CS_DIALOG_INNER_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_CS_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_CS_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_CS_LIST_EXPOSED {
            get {
                return ResourceManager.GetString("GEN_ADMIN_CS_LIST_EXPOSED", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_CS_ORIGIN {
            get {
                return ResourceManager.GetString("GEN_ADMIN_CS_ORIGIN", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_CS_OWNER {
            get {
                return ResourceManager.GetString("GEN_ADMIN_CS_OWNER", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_CS_PORTAL_DOC_CATEGORY {
            get {
                return ResourceManager.GetString("GEN_ADMIN_CS_PORTAL_DOC_CATEGORY", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_CS_PORTAL_NOTE_CATEGORY {
            get {
                return ResourceManager.GetString("GEN_ADMIN_CS_PORTAL_NOTE_CATEGORY", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_CS_QUEUE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_CS_QUEUE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_CS_STATUS {
            get {
                return ResourceManager.GetString("GEN_ADMIN_CS_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_DEFAULT_SALES_LEADER {
            get {
                return ResourceManager.GetString("GEN_ADMIN_DEFAULT_SALES_LEADER", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_DEFAULT_SALES_TEAM {
            get {
                return ResourceManager.GetString("GEN_ADMIN_DEFAULT_SALES_TEAM", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_EMAIL_FROM {
            get {
                return ResourceManager.GetString("GEN_ADMIN_EMAIL_FROM", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_EMAIL_SUBJ {
            get {
                return ResourceManager.GetString("GEN_ADMIN_EMAIL_SUBJ", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_EMAIL_TEXT {
            get {
                return ResourceManager.GetString("GEN_ADMIN_EMAIL_TEXT", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_EVENT_CAL_USER {
            get {
                return ResourceManager.GetString("GEN_ADMIN_EVENT_CAL_USER", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_EVENT_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_EVENT_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_EVENT_INNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_EVENT_INNER_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_FORGET_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_FORGET_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_FORGET_INNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_FORGET_INNER_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_FORGET_INSTRUCTION {
            get {
                return ResourceManager.GetString("GEN_ADMIN_FORGET_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_FORGET_REQUIREMENT {
            get {
                return ResourceManager.GetString("GEN_ADMIN_FORGET_REQUIREMENT", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_GEN_SETTING_DATE_UDF {
            get {
                return ResourceManager.GetString("GEN_ADMIN_GEN_SETTING_DATE_UDF", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_GEN_SETTING_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_GEN_SETTING_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_GEN_SETTING_INNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_GEN_SETTING_INNER_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_GEN_SETTING_INSTRUCTION {
            get {
                return ResourceManager.GetString("GEN_ADMIN_GEN_SETTING_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_GEN_SETTING_LOG {
            get {
                return ResourceManager.GetString("GEN_ADMIN_GEN_SETTING_LOG", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_GEN_SETTING_LOGIN_NOTE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_GEN_SETTING_LOGIN_NOTE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_GEN_SETTING_PORTAL_NAME {
            get {
                return ResourceManager.GetString("GEN_ADMIN_GEN_SETTING_PORTAL_NAME", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_GEN_SETTING_USER_PREF {
            get {
                return ResourceManager.GetString("GEN_ADMIN_GEN_SETTING_USER_PREF", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_HELP_ALT_URL {
            get {
                return ResourceManager.GetString("GEN_ADMIN_HELP_ALT_URL", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_HELP_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_HELP_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_HELP_INCLUDE_ONLINE_HELP {
            get {
                return ResourceManager.GetString("GEN_ADMIN_HELP_INCLUDE_ONLINE_HELP", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_HELP_INNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_HELP_INNER_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_KB_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_KB_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_KB_INNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_KB_INNER_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_KB_INSTRUCTION {
            get {
                return ResourceManager.GetString("GEN_ADMIN_KB_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_KEY_FLD_LIST_SUPPORT {
            get {
                return ResourceManager.GetString("GEN_ADMIN_KEY_FLD_LIST_SUPPORT", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_LINKS_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_LINKS_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_LINKS_HINT {
            get {
                return ResourceManager.GetString("GEN_ADMIN_LINKS_HINT", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_LINKS_INNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_LINKS_INNER_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWS_ALERT {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWS_ALERT", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWS_ALERT_TEMPLATE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWS_ALERT_TEMPLATE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWS_BODY_END {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWS_BODY_END", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWS_BODY_STARTS {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWS_BODY_STARTS", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWS_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWS_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWS_FROM {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWS_FROM", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWS_HEADLINE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWS_HEADLINE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWS_HEADLINE_ABSTRACT {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWS_HEADLINE_ABSTRACT", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWS_INNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWS_INNER_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWS_SHOW_STARS {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWS_SHOW_STARS", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWS_STARS {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWS_STARS", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWS_SUBJ {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWS_SUBJ", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWS_TURN_ON_EMAIL_ALERT {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWS_TURN_ON_EMAIL_ALERT", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWS_VALID_EMAIL_ADDR {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWS_VALID_EMAIL_ADDR", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWSEDITOR_ABSTRACT {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWSEDITOR_ABSTRACT", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWSEDITOR_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWSEDITOR_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWSEDITOR_HEADLINE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWSEDITOR_HEADLINE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWSEDITOR_IMPORTANT {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWSEDITOR_IMPORTANT", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWSEDITOR_RELEASE_DATE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWSEDITOR_RELEASE_DATE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWSEDITOR_STORY {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWSEDITOR_STORY", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWSEDITOR_STORYTYPE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWSEDITOR_STORYTYPE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWSEDITOR_TOPIC {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWSEDITOR_TOPIC", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_NEWSEDITOR_VALID_DATE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_NEWSEDITOR_VALID_DATE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_OPP_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_OPP_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_OPP_INNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_OPP_INNER_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_PERSONAL_ALLOW_EDIT {
            get {
                return ResourceManager.GetString("GEN_ADMIN_PERSONAL_ALLOW_EDIT", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_PERSONAL_ALLOW_EDIT_FLD {
            get {
                return ResourceManager.GetString("GEN_ADMIN_PERSONAL_ALLOW_EDIT_FLD", resourceCulture);
            }
        }
        
        public static string GEN_ADMIN_PERSONAL_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_PERSONAL_DIALOG_TITLE", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
