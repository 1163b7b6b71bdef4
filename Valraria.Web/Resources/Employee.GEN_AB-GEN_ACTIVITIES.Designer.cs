namespace Resources {
    
    
    public partial class Employee {
        
        public static string GEN_AB_DOCS_REPORT_TITLE {
            get {
                return ResourceManager.GetString("GEN_AB_DOCS_REPORT_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_AB_GLOBAL_EDIT_TITLE {
            get {
                return ResourceManager.GetString("GEN_AB_GLOBAL_EDIT_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_AB_GLOBAL_EDIT_UPDATING {
            get {
                return ResourceManager.GetString("GEN_AB_GLOBAL_EDIT_UPDATING", resourceCulture);
            }
        }
        
        public static string GEN_AB_INDIVIDUAL {
            get {
                return ResourceManager.GetString("GEN_AB_INDIVIDUAL", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_ACCOUNT_MGR {
            get {
                return ResourceManager.GetString("GEN_AB_INF_ACCOUNT_MGR", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_ADDR1 {
            get {
                return ResourceManager.GetString("GEN_AB_INF_ADDR1", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_ADDR2 {
            get {
                return ResourceManager.GetString("GEN_AB_INF_ADDR2", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_CATEGORY {
            get {
                return ResourceManager.GetString("GEN_AB_INF_CATEGORY", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_CITY {
            get {
                return ResourceManager.GetString("GEN_AB_INF_CITY", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_COMPANY_NAME {
            get {
                return ResourceManager.GetString("GEN_AB_INF_COMPANY_NAME", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_COUNTRY {
            get {
                return ResourceManager.GetString("GEN_AB_INF_COUNTRY", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_DEPARTMENT {
            get {
                return ResourceManager.GetString("GEN_AB_INF_DEPARTMENT", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_DIVISION {
            get {
                return ResourceManager.GetString("GEN_AB_INF_DIVISION", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_DONOT_SOLICIT {
            get {
                return ResourceManager.GetString("GEN_AB_INF_DONOT_SOLICIT", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_FNAME {
            get {
                return ResourceManager.GetString("GEN_AB_INF_FNAME", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_FULL_ACCESS {
            get {
                return ResourceManager.GetString("GEN_AB_INF_FULL_ACCESS", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_LEAD_STATUS {
            get {
                return ResourceManager.GetString("GEN_AB_INF_LEAD_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_LNAME {
            get {
                return ResourceManager.GetString("GEN_AB_INF_LNAME", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_MAXEX_DIST {
            get {
                return ResourceManager.GetString("GEN_AB_INF_MAXEX_DIST", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_MNAME {
            get {
                return ResourceManager.GetString("GEN_AB_INF_MNAME", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_MRMS {
            get {
                return ResourceManager.GetString("GEN_AB_INF_MRMS", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_PARTNER {
            get {
                return ResourceManager.GetString("GEN_AB_INF_PARTNER", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_POSITION {
            get {
                return ResourceManager.GetString("GEN_AB_INF_POSITION", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_READ_ACCESS {
            get {
                return ResourceManager.GetString("GEN_AB_INF_READ_ACCESS", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_REPORT_TO {
            get {
                return ResourceManager.GetString("GEN_AB_INF_REPORT_TO", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_SALES_LEAD {
            get {
                return ResourceManager.GetString("GEN_AB_INF_SALES_LEAD", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_SALUTATION {
            get {
                return ResourceManager.GetString("GEN_AB_INF_SALUTATION", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_STATE {
            get {
                return ResourceManager.GetString("GEN_AB_INF_STATE", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_TERRITORY {
            get {
                return ResourceManager.GetString("GEN_AB_INF_TERRITORY", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_TERRITORY_STATUS {
            get {
                return ResourceManager.GetString("GEN_AB_INF_TERRITORY_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_WEBSITE {
            get {
                return ResourceManager.GetString("GEN_AB_INF_WEBSITE", resourceCulture);
            }
        }
        
        public static string GEN_AB_INF_ZIP {
            get {
                return ResourceManager.GetString("GEN_AB_INF_ZIP", resourceCulture);
            }
        }
        
        public static string GEN_AB_NOTE_COL_CREATOR {
            get {
                return ResourceManager.GetString("GEN_AB_NOTE_COL_CREATOR", resourceCulture);
            }
        }
        
        public static string GEN_AB_NOTE_COL_DATE {
            get {
                return ResourceManager.GetString("GEN_AB_NOTE_COL_DATE", resourceCulture);
            }
        }
        
        public static string GEN_AB_NOTE_COL_FULL_ACCESS {
            get {
                return ResourceManager.GetString("GEN_AB_NOTE_COL_FULL_ACCESS", resourceCulture);
            }
        }
        
        public static string GEN_AB_NOTE_COL_TEXT {
            get {
                return ResourceManager.GetString("GEN_AB_NOTE_COL_TEXT", resourceCulture);
            }
        }
        
        public static string GEN_AB_NOTE_COL_TIME {
            get {
                return ResourceManager.GetString("GEN_AB_NOTE_COL_TIME", resourceCulture);
            }
        }
        
        public static string GEN_AB_NOTE_COL_TYPE {
            get {
                return ResourceManager.GetString("GEN_AB_NOTE_COL_TYPE", resourceCulture);
            }
        }
        
        public static string GEN_AB_NOTES_REPORT_TITLE {
            get {
                return ResourceManager.GetString("GEN_AB_NOTES_REPORT_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_AB_OPP_REPORT_TITLE {
            get {
                return ResourceManager.GetString("GEN_AB_OPP_REPORT_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_AB_ROW_DISPLAYED {
            get {
                return ResourceManager.GetString("GEN_AB_ROW_DISPLAYED", resourceCulture);
            }
        }
        
        public static string GEN_AB_STATUS_LINE_DETAILED_FORMAT {
            get {
                return ResourceManager.GetString("GEN_AB_STATUS_LINE_DETAILED_FORMAT", resourceCulture);
            }
        }
        
        public static string GEN_AB_STATUS_LINE_FORMAT {
            get {
                return ResourceManager.GetString("GEN_AB_STATUS_LINE_FORMAT", resourceCulture);
            }
        }
        
        public static string GEN_AB_STATUS_LINE_FORMAT_COMPANIES {
            get {
                return ResourceManager.GetString("GEN_AB_STATUS_LINE_FORMAT_COMPANIES", resourceCulture);
            }
        }
        
        public static string GEN_AB_STATUS_LINE_FORMAT_COMPANIES_SINGULAR {
            get {
                return ResourceManager.GetString("GEN_AB_STATUS_LINE_FORMAT_COMPANIES_SINGULAR", resourceCulture);
            }
        }
        
        public static string GEN_AB_STATUS_LINE_FORMAT_CONTACTS {
            get {
                return ResourceManager.GetString("GEN_AB_STATUS_LINE_FORMAT_CONTACTS", resourceCulture);
            }
        }
        
        public static string GEN_AB_STATUS_LINE_FORMAT_CONTACTS_SINGULAR {
            get {
                return ResourceManager.GetString("GEN_AB_STATUS_LINE_FORMAT_CONTACTS_SINGULAR", resourceCulture);
            }
        }
        
        public static string GEN_AB_STATUS_LINE_FORMAT_INDIVIDUALS {
            get {
                return ResourceManager.GetString("GEN_AB_STATUS_LINE_FORMAT_INDIVIDUALS", resourceCulture);
            }
        }
        
        public static string GEN_AB_STATUS_LINE_FORMAT_INDIVIDUALS_SINGULAR {
            get {
                return ResourceManager.GetString("GEN_AB_STATUS_LINE_FORMAT_INDIVIDUALS_SINGULAR", resourceCulture);
            }
        }
        
        public static string GEN_AB_UDFS_REPORT_TITLE {
            get {
                return ResourceManager.GetString("GEN_AB_UDFS_REPORT_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ABGRID_TOOLBAR_LABEL {
            get {
                return ResourceManager.GetString("GEN_ABGRID_TOOLBAR_LABEL", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_ACT {
            get {
                return ResourceManager.GetString("GEN_ABOOK_ACT", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_ACTION {
            get {
                return ResourceManager.GetString("GEN_ABOOK_ACTION", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_ADD_NOTE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_ADD_NOTE", resourceCulture);
            }
        }
        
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
        
        public static string GEN_ABOOK_PUBLIC {
            get {
                return ResourceManager.GetString("GEN_ABOOK_PUBLIC", resourceCulture);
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
        
        public static string GEN_ABOOK_STARTUP_LIST_DLG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ABOOK_STARTUP_LIST_DLG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ABOOK_SUBJ {
            get {
                return ResourceManager.GetString("GEN_ABOOK_SUBJ", resourceCulture);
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
        
        public static string GEN_ACT_CARRY_FORWARD {
            get {
                return ResourceManager.GetString("GEN_ACT_CARRY_FORWARD", resourceCulture);
            }
        }
        
        public static string GEN_ACT_COL_COMPLETE {
            get {
                return ResourceManager.GetString("GEN_ACT_COL_COMPLETE", resourceCulture);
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
        
        public static string GEN_ACT_SCHEDULE {
            get {
                return ResourceManager.GetString("GEN_ACT_SCHEDULE", resourceCulture);
            }
        }
        
        public static string GEN_ACT_SHOW_APPT {
            get {
                return ResourceManager.GetString("GEN_ACT_SHOW_APPT", resourceCulture);
            }
        }
        
        public static string GEN_ACT_SHOW_COMPLETED {
            get {
                return ResourceManager.GetString("GEN_ACT_SHOW_COMPLETED", resourceCulture);
            }
        }
        
        public static string GEN_ACT_SHOW_MY_ACTIVITIES {
            get {
                return ResourceManager.GetString("GEN_ACT_SHOW_MY_ACTIVITIES", resourceCulture);
            }
        }
        
        public static string GEN_ACT_TAB_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ACT_TAB_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ACT_USER {
            get {
                return ResourceManager.GetString("GEN_ACT_USER", resourceCulture);
            }
        }
        
        public static string GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_ALL_PAGES {
            get {
                return ResourceManager.GetString("GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_ALL_PAGES", resourceCulture);
            }
        }
        
        public static string GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_ALL_SELECTED {
            get {
                return ResourceManager.GetString("GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_ALL_SELECTED", resourceCulture);
            }
        }
        
        public static string GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_CURRENT_ENTRY {
            get {
                return ResourceManager.GetString("GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_CURRENT_ENTRY", resourceCulture);
            }
        }
        
        public static string GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_LIST_LABEL {
            get {
                return ResourceManager.GetString("GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_LIST_LABEL", resourceCulture);
            }
        }
        
        public static string GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_TITLE_LABEL {
            get {
                return ResourceManager.GetString("GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_TITLE_LABEL", resourceCulture);
            }
        }
        
        public static string GEN_ACTION_PLAN_ENTRY_SELECTION_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_ACTION_PLAN_ENTRY_SELECTION_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLAN_ADD_TASK {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLAN_ADD_TASK", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLAN_BASIC_PROPERTY {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLAN_BASIC_PROPERTY", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLAN_CREATION_DETAILS {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLAN_CREATION_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLAN_DETAILS {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLAN_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLAN_DETAILS_PAGETITLE {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLAN_DETAILS_PAGETITLE", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLAN_LAST_MODIFICATION {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLAN_LAST_MODIFICATION", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLAN_PERSONALAPPT {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLAN_PERSONALAPPT", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLAN_PROPERTIES {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLAN_PROPERTIES", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLAN_SCHEDULE {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLAN_SCHEDULE", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLAN_SELECTED_TEMPLATE {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLAN_SELECTED_TEMPLATE", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLAN_TEMPLATE_PROPERTIES {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLAN_TEMPLATE_PROPERTIES", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLANLIBRARY_ADD {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLANLIBRARY_ADD", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLANLIBRARY_GridCol_Activity {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLANLIBRARY_GridCol_Activity", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLANLIBRARY_GridCol_AssignedTo {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLANLIBRARY_GridCol_AssignedTo", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLANLIBRARY_GridCol_FromStartDate {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLANLIBRARY_GridCol_FromStartDate", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLANLIBRARY_GridCol_StartDate {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLANLIBRARY_GridCol_StartDate", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLANLIBRARY_TITLE {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLANLIBRARY_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLANLIBRARYTEMPLATE_ADD_TITLE {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLANLIBRARYTEMPLATE_ADD_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLANLIBRARYTEMPLATE_MODIFY_TITLE {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLANLIBRARYTEMPLATE_MODIFY_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_ACTIONPLANTEMPLATE_ADD {
            get {
                return ResourceManager.GetString("GEN_ACTIONPLANTEMPLATE_ADD", resourceCulture);
            }
        }
        
        public static string GEN_ACTIVITIES_FILTER_DATE_FROM_LABEL {
            get {
                return ResourceManager.GetString("GEN_ACTIVITIES_FILTER_DATE_FROM_LABEL", resourceCulture);
            }
        }
        
        public static string GEN_ACTIVITIES_FILTER_DATE_UNTIL_LABEL {
            get {
                return ResourceManager.GetString("GEN_ACTIVITIES_FILTER_DATE_UNTIL_LABEL", resourceCulture);
            }
        }
    }
}
