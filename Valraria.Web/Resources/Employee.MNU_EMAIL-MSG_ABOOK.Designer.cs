namespace Resources {
    public partial class Employee {
        
        public static string MNU_EMAIL_FLAGMSG {
            get {
                return ResourceManager.GetString("MNU_EMAIL_FLAGMSG", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_FORWARD {
            get {
                return ResourceManager.GetString("MNU_EMAIL_FORWARD", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_INVERTSELECTION {
            get {
                return ResourceManager.GetString("MNU_EMAIL_INVERTSELECTION", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_MARKASREAD {
            get {
                return ResourceManager.GetString("MNU_EMAIL_MARKASREAD", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_MARKASUNREAD {
            get {
                return ResourceManager.GetString("MNU_EMAIL_MARKASUNREAD", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_MOVETO {
            get {
                return ResourceManager.GetString("MNU_EMAIL_MOVETO", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_OPENABENTRY {
            get {
                return ResourceManager.GetString("MNU_EMAIL_OPENABENTRY", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_PRINT {
            get {
                return ResourceManager.GetString("MNU_EMAIL_PRINT", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_PRINT_CURRENT {
            get {
                return ResourceManager.GetString("MNU_EMAIL_PRINT_CURRENT", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_RECIPIENT_PICKER_ABENTRY {
            get {
                return ResourceManager.GetString("MNU_EMAIL_RECIPIENT_PICKER_ABENTRY", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_RECIPIENT_PICKER_USER {
            get {
                return ResourceManager.GetString("MNU_EMAIL_RECIPIENT_PICKER_USER", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_REPLY {
            get {
                return ResourceManager.GetString("MNU_EMAIL_REPLY", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_REPLYALL {
            get {
                return ResourceManager.GetString("MNU_EMAIL_REPLYALL", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_SAVE {
            get {
                return ResourceManager.GetString("MNU_EMAIL_SAVE", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_SAVEASABENTRY {
            get {
                return ResourceManager.GetString("MNU_EMAIL_SAVEASABENTRY", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_SAVETOCASE {
            get {
                return ResourceManager.GetString("MNU_EMAIL_SAVETOCASE", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_SELECTALL {
            get {
                return ResourceManager.GetString("MNU_EMAIL_SELECTALL", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_TOOLBAR_BUTTON_APPOINTMENT {
            get {
                return ResourceManager.GetString("MNU_EMAIL_TOOLBAR_BUTTON_APPOINTMENT", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_TOOLBAR_BUTTON_COMPOSE {
            get {
                return ResourceManager.GetString("MNU_EMAIL_TOOLBAR_BUTTON_COMPOSE", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_TOOLBAR_BUTTON_DELETE {
            get {
                return ResourceManager.GetString("MNU_EMAIL_TOOLBAR_BUTTON_DELETE", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_TOOLBAR_BUTTON_FORWARD {
            get {
                return ResourceManager.GetString("MNU_EMAIL_TOOLBAR_BUTTON_FORWARD", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_TOOLBAR_BUTTON_REPLY {
            get {
                return ResourceManager.GetString("MNU_EMAIL_TOOLBAR_BUTTON_REPLY", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_TOOLBAR_BUTTON_REPLY1 {
            get {
                return ResourceManager.GetString("MNU_EMAIL_TOOLBAR_BUTTON_REPLY1", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_TOOLBAR_BUTTON_REPLYALL {
            get {
                return ResourceManager.GetString("MNU_EMAIL_TOOLBAR_BUTTON_REPLYALL", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_TOOLBAR_BUTTON_REPLYALL1 {
            get {
                return ResourceManager.GetString("MNU_EMAIL_TOOLBAR_BUTTON_REPLYALL1", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_TOOLBAR_BUTTON_TASK {
            get {
                return ResourceManager.GetString("MNU_EMAIL_TOOLBAR_BUTTON_TASK", resourceCulture);
            }
        }
        
        public static string MNU_ENTRY_PICKER_CO {
            get {
                return ResourceManager.GetString("MNU_ENTRY_PICKER_CO", resourceCulture);
            }
        }
        
        public static string MNU_ENTRY_PICKER_CO_IND {
            get {
                return ResourceManager.GetString("MNU_ENTRY_PICKER_CO_IND", resourceCulture);
            }
        }
        
        public static string MNU_ENTRY_PICKER_LAST_NAME {
            get {
                return ResourceManager.GetString("MNU_ENTRY_PICKER_LAST_NAME", resourceCulture);
            }
        }
        
        public static string MNU_ENTRY_PICKER_USEREMAIL_SEARCH_BOX {
            get {
                return ResourceManager.GetString("MNU_ENTRY_PICKER_USEREMAIL_SEARCH_BOX", resourceCulture);
            }
        }
        
        public static string MNU_ENTRY_PICKER_USEREMAIL_SEARCHFIRSTNAME {
            get {
                return ResourceManager.GetString("MNU_ENTRY_PICKER_USEREMAIL_SEARCHFIRSTNAME", resourceCulture);
            }
        }
        
        public static string MNU_ENTRY_PICKER_USEREMAIL_SEARCHGROUPNAME {
            get {
                return ResourceManager.GetString("MNU_ENTRY_PICKER_USEREMAIL_SEARCHGROUPNAME", resourceCulture);
            }
        }
        
        public static string MNU_ENTRY_PICKER_USEREMAIL_SEARCHLASTNAME {
            get {
                return ResourceManager.GetString("MNU_ENTRY_PICKER_USEREMAIL_SEARCHLASTNAME", resourceCulture);
            }
        }
        
        public static string MNU_ENTRY_SELECTOR_MATCHING_EMAIL_ADDRESS {
            get {
                return ResourceManager.GetString("MNU_ENTRY_SELECTOR_MATCHING_EMAIL_ADDRESS", resourceCulture);
            }
        }
        
        public static string MNU_EXPORTTO_EXCEL {
            get {
                return ResourceManager.GetString("MNU_EXPORTTO_EXCEL", resourceCulture);
            }
        }
        
        public static string MNU_EXPORTTO_EXCEL_WITHFORMAT {
            get {
                return ResourceManager.GetString("MNU_EXPORTTO_EXCEL_WITHFORMAT", resourceCulture);
            }
        }
        
        public static string MNU_FAV_LIST_ALL_ENTRIES {
            get {
                return ResourceManager.GetString("MNU_FAV_LIST_ALL_ENTRIES", resourceCulture);
            }
        }
        
        public static string MNU_FAV_LIST_CURR_ENTRY {
            get {
                return ResourceManager.GetString("MNU_FAV_LIST_CURR_ENTRY", resourceCulture);
            }
        }
        
        public static string MNU_FAV_LIST_SELECTED_ENTRIES {
            get {
                return ResourceManager.GetString("MNU_FAV_LIST_SELECTED_ENTRIES", resourceCulture);
            }
        }
        
        public static string MNU_FAV_LISTS {
            get {
                return ResourceManager.GetString("MNU_FAV_LISTS", resourceCulture);
            }
        }
        
        public static string MNU_FILTER_DATE_CUSTOM {
            get {
                return ResourceManager.GetString("MNU_FILTER_DATE_CUSTOM", resourceCulture);
            }
        }
        
        public static string MNU_FILTER_DATE_TODAY {
            get {
                return ResourceManager.GetString("MNU_FILTER_DATE_TODAY", resourceCulture);
            }
        }
        
        public static string MNU_FILTER_DATE_TOMORROW {
            get {
                return ResourceManager.GetString("MNU_FILTER_DATE_TOMORROW", resourceCulture);
            }
        }
        
        public static string MNU_FILTER_DATE_YESTERDAY {
            get {
                return ResourceManager.GetString("MNU_FILTER_DATE_YESTERDAY", resourceCulture);
            }
        }
        
        public static string MNU_GLOBAL_EDIT {
            get {
                return ResourceManager.GetString("MNU_GLOBAL_EDIT", resourceCulture);
            }
        }
        
        public static string MNU_HOTLIST_DAY {
            get {
                return ResourceManager.GetString("MNU_HOTLIST_DAY", resourceCulture);
            }
        }
        
        public static string MNU_HOTLIST_EDIT {
            get {
                return ResourceManager.GetString("MNU_HOTLIST_EDIT", resourceCulture);
            }
        }
        
        public static string MNU_HOTLIST_FILTER {
            get {
                return ResourceManager.GetString("MNU_HOTLIST_FILTER", resourceCulture);
            }
        }
        
        public static string MNU_HOTLIST_HOUR {
            get {
                return ResourceManager.GetString("MNU_HOTLIST_HOUR", resourceCulture);
            }
        }
        
        public static string MNU_HOTLIST_MINUTE {
            get {
                return ResourceManager.GetString("MNU_HOTLIST_MINUTE", resourceCulture);
            }
        }
        
        public static string MNU_HOTLIST_NEXT_WEEK {
            get {
                return ResourceManager.GetString("MNU_HOTLIST_NEXT_WEEK", resourceCulture);
            }
        }
        
        public static string MNU_HOTLIST_PERSONAL_TASK {
            get {
                return ResourceManager.GetString("MNU_HOTLIST_PERSONAL_TASK", resourceCulture);
            }
        }
        
        public static string MNU_HOTLIST_THIS_WEEK {
            get {
                return ResourceManager.GetString("MNU_HOTLIST_THIS_WEEK", resourceCulture);
            }
        }
        
        public static string MNU_HOTLIST_USER {
            get {
                return ResourceManager.GetString("MNU_HOTLIST_USER", resourceCulture);
            }
        }
        
        public static string MNU_HOTLIST_VIEW {
            get {
                return ResourceManager.GetString("MNU_HOTLIST_VIEW", resourceCulture);
            }
        }
        
        public static string MNU_HOTLIST_WEEK {
            get {
                return ResourceManager.GetString("MNU_HOTLIST_WEEK", resourceCulture);
            }
        }
        
        public static string MNU_INV_SEL_CURR_PAGE {
            get {
                return ResourceManager.GetString("MNU_INV_SEL_CURR_PAGE", resourceCulture);
            }
        }
        
        public static string MNU_KB_ADD_DOC_ART {
            get {
                return ResourceManager.GetString("MNU_KB_ADD_DOC_ART", resourceCulture);
            }
        }
        
        public static string MNU_KB_ADD_STANDARD_ART {
            get {
                return ResourceManager.GetString("MNU_KB_ADD_STANDARD_ART", resourceCulture);
            }
        }
        
        public static string MNU_KB_ANY_FLD {
            get {
                return ResourceManager.GetString("MNU_KB_ANY_FLD", resourceCulture);
            }
        }
        
        public static string MNU_KB_APPROVE_ART {
            get {
                return ResourceManager.GetString("MNU_KB_APPROVE_ART", resourceCulture);
            }
        }
        
        public static string MNU_KB_CATEGORY {
            get {
                return ResourceManager.GetString("MNU_KB_CATEGORY", resourceCulture);
            }
        }
        
        public static string MNU_KB_EMAIL_ART_CONTENT {
            get {
                return ResourceManager.GetString("MNU_KB_EMAIL_ART_CONTENT", resourceCulture);
            }
        }
        
        public static string MNU_KB_LAST_MODIFIED {
            get {
                return ResourceManager.GetString("MNU_KB_LAST_MODIFIED", resourceCulture);
            }
        }
        
        public static string MNU_KB_PHRASE {
            get {
                return ResourceManager.GetString("MNU_KB_PHRASE", resourceCulture);
            }
        }
        
        public static string MNU_KB_PRODUCT {
            get {
                return ResourceManager.GetString("MNU_KB_PRODUCT", resourceCulture);
            }
        }
        
        public static string MNU_KB_SEARCH {
            get {
                return ResourceManager.GetString("MNU_KB_SEARCH", resourceCulture);
            }
        }
        
        public static string MNU_KB_STATUS {
            get {
                return ResourceManager.GetString("MNU_KB_STATUS", resourceCulture);
            }
        }
        
        public static string MNU_KB_TITLE {
            get {
                return ResourceManager.GetString("MNU_KB_TITLE", resourceCulture);
            }
        }
        
        public static string MNU_LAST_CATALOG_SEARCHES {
            get {
                return ResourceManager.GetString("MNU_LAST_CATALOG_SEARCHES", resourceCulture);
            }
        }
        
        public static string MNU_LAST_MODIFIED_DATE {
            get {
                return ResourceManager.GetString("MNU_LAST_MODIFIED_DATE", resourceCulture);
            }
        }
        
        public static string MNU_LAST_SEARCHES_EMPTY {
            get {
                return ResourceManager.GetString("MNU_LAST_SEARCHES_EMPTY", resourceCulture);
            }
        }
        
        public static string MNU_MARK_COMPLETED {
            get {
                return ResourceManager.GetString("MNU_MARK_COMPLETED", resourceCulture);
            }
        }
        
        public static string MNU_MOVE_SELECTEC_CONTACT {
            get {
                return ResourceManager.GetString("MNU_MOVE_SELECTEC_CONTACT", resourceCulture);
            }
        }
        
        public static string MNU_MY_WORK_DAY_CAL {
            get {
                return ResourceManager.GetString("MNU_MY_WORK_DAY_CAL", resourceCulture);
            }
        }
        
        public static string MNU_MY_WORK_DAY_PRINT {
            get {
                return ResourceManager.GetString("MNU_MY_WORK_DAY_PRINT", resourceCulture);
            }
        }
        
        public static string MNU_NOT_MODIFIED_SINCE {
            get {
                return ResourceManager.GetString("MNU_NOT_MODIFIED_SINCE", resourceCulture);
            }
        }
        
        public static string MNU_OPEN_WORD {
            get {
                return ResourceManager.GetString("MNU_OPEN_WORD", resourceCulture);
            }
        }
        
        public static string MNU_OPP_ACTIONS {
            get {
                return ResourceManager.GetString("MNU_OPP_ACTIONS", resourceCulture);
            }
        }
        
        public static string MNU_OPP_ALL {
            get {
                return ResourceManager.GetString("MNU_OPP_ALL", resourceCulture);
            }
        }
        
        public static string MNU_OPP_CURRENT {
            get {
                return ResourceManager.GetString("MNU_OPP_CURRENT", resourceCulture);
            }
        }
        
        public static string MNU_OPP_EDIT {
            get {
                return ResourceManager.GetString("MNU_OPP_EDIT", resourceCulture);
            }
        }
        
        public static string MNU_OPP_MONITORING {
            get {
                return ResourceManager.GetString("MNU_OPP_MONITORING", resourceCulture);
            }
        }
        
        public static string MNU_OPP_SEARCH {
            get {
                return ResourceManager.GetString("MNU_OPP_SEARCH", resourceCulture);
            }
        }
        
        public static string MNU_OPP_SEARCH_OPTION {
            get {
                return ResourceManager.GetString("MNU_OPP_SEARCH_OPTION", resourceCulture);
            }
        }
        
        public static string MNU_OPP_TEAM_UPDATED {
            get {
                return ResourceManager.GetString("MNU_OPP_TEAM_UPDATED", resourceCulture);
            }
        }
        
        public static string MNU_OPP_VIEW {
            get {
                return ResourceManager.GetString("MNU_OPP_VIEW", resourceCulture);
            }
        }
        
        public static string MNU_OPPT_SHOW_ACT {
            get {
                return ResourceManager.GetString("MNU_OPPT_SHOW_ACT", resourceCulture);
            }
        }
        
        public static string MNU_OPPT_SHOW_STGY {
            get {
                return ResourceManager.GetString("MNU_OPPT_SHOW_STGY", resourceCulture);
            }
        }
        
        public static string MNU_OPPT_SINGLE_USER {
            get {
                return ResourceManager.GetString("MNU_OPPT_SINGLE_USER", resourceCulture);
            }
        }
        
        public static string MNU_PRINT_COLUMNREPORT {
            get {
                return ResourceManager.GetString("MNU_PRINT_COLUMNREPORT", resourceCulture);
            }
        }
        
        public static string MNU_QSEARCH_ALL {
            get {
                return ResourceManager.GetString("MNU_QSEARCH_ALL", resourceCulture);
            }
        }
        
        public static string MNU_QSEARCH_CO {
            get {
                return ResourceManager.GetString("MNU_QSEARCH_CO", resourceCulture);
            }
        }
        
        public static string MNU_QSEARCH_CO_NAME {
            get {
                return ResourceManager.GetString("MNU_QSEARCH_CO_NAME", resourceCulture);
            }
        }
        
        public static string MNU_QSEARCH_CONTACT {
            get {
                return ResourceManager.GetString("MNU_QSEARCH_CONTACT", resourceCulture);
            }
        }
        
        public static string MNU_QSEARCH_FNAME {
            get {
                return ResourceManager.GetString("MNU_QSEARCH_FNAME", resourceCulture);
            }
        }
        
        public static string MNU_QSEARCH_IND {
            get {
                return ResourceManager.GetString("MNU_QSEARCH_IND", resourceCulture);
            }
        }
        
        public static string MNU_QSEARCH_LNAME {
            get {
                return ResourceManager.GetString("MNU_QSEARCH_LNAME", resourceCulture);
            }
        }
        
        public static string MNU_QSEARCH_PERSON {
            get {
                return ResourceManager.GetString("MNU_QSEARCH_PERSON", resourceCulture);
            }
        }
        
        public static string MNU_QSEARCH_PHONE {
            get {
                return ResourceManager.GetString("MNU_QSEARCH_PHONE", resourceCulture);
            }
        }
        
        public static string MNU_QUA_ADD_QUOTA {
            get {
                return ResourceManager.GetString("MNU_QUA_ADD_QUOTA", resourceCulture);
            }
        }
        
        public static string MNU_QUA_DELETE_QUOTA {
            get {
                return ResourceManager.GetString("MNU_QUA_DELETE_QUOTA", resourceCulture);
            }
        }
        
        public static string MNU_QUA_TEMPLATES {
            get {
                return ResourceManager.GetString("MNU_QUA_TEMPLATES", resourceCulture);
            }
        }
        
        public static string MNU_REASSIGN {
            get {
                return ResourceManager.GetString("MNU_REASSIGN", resourceCulture);
            }
        }
        
        public static string MNU_REMOVE_FROM_FAV_LIST {
            get {
                return ResourceManager.GetString("MNU_REMOVE_FROM_FAV_LIST", resourceCulture);
            }
        }
        
        public static string MNU_REMOVED {
            get {
                return ResourceManager.GetString("MNU_REMOVED", resourceCulture);
            }
        }
        
        public static string MNU_REPEAT_ALL_FIELDS {
            get {
                return ResourceManager.GetString("MNU_REPEAT_ALL_FIELDS", resourceCulture);
            }
        }
        
        public static string MNU_RESET_LAST_SEARCHES {
            get {
                return ResourceManager.GetString("MNU_RESET_LAST_SEARCHES", resourceCulture);
            }
        }
        
        public static string MNU_SCHE_MEETING {
            get {
                return ResourceManager.GetString("MNU_SCHE_MEETING", resourceCulture);
            }
        }
        
        public static string MNU_SCHE_TODO {
            get {
                return ResourceManager.GetString("MNU_SCHE_TODO", resourceCulture);
            }
        }
        
        public static string MNU_SCHEDULE_ACTIONPLAN {
            get {
                return ResourceManager.GetString("MNU_SCHEDULE_ACTIONPLAN", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_CLOSE_DATE {
            get {
                return ResourceManager.GetString("MNU_SEARCH_CLOSE_DATE", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_CO_IND {
            get {
                return ResourceManager.GetString("MNU_SEARCH_CO_IND", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_COMPETITOR {
            get {
                return ResourceManager.GetString("MNU_SEARCH_COMPETITOR", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_COMPLETION_REASON {
            get {
                return ResourceManager.GetString("MNU_SEARCH_COMPLETION_REASON", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_CONFI_RATING {
            get {
                return ResourceManager.GetString("MNU_SEARCH_CONFI_RATING", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_CONTACT_NAME {
            get {
                return ResourceManager.GetString("MNU_SEARCH_CONTACT_NAME", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_CREATOR {
            get {
                return ResourceManager.GetString("MNU_SEARCH_CREATOR", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_CURRENCY {
            get {
                return ResourceManager.GetString("MNU_SEARCH_CURRENCY", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_DOC_PAGE_TITLE {
            get {
                return ResourceManager.GetString("MNU_SEARCH_DOC_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_DOC_RESULT_ADD_TO_LIST {
            get {
                return ResourceManager.GetString("MNU_SEARCH_DOC_RESULT_ADD_TO_LIST", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_DOCS {
            get {
                return ResourceManager.GetString("MNU_SEARCH_DOCS", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_LEADER {
            get {
                return ResourceManager.GetString("MNU_SEARCH_LEADER", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_NOTES {
            get {
                return ResourceManager.GetString("MNU_SEARCH_NOTES", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_NOTES_ALL {
            get {
                return ResourceManager.GetString("MNU_SEARCH_NOTES_ALL", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_NOTES_NOT_SPECIFIED {
            get {
                return ResourceManager.GetString("MNU_SEARCH_NOTES_NOT_SPECIFIED", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_NOTES_PUBLIC {
            get {
                return ResourceManager.GetString("MNU_SEARCH_NOTES_PUBLIC", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_OPPT_ID {
            get {
                return ResourceManager.GetString("MNU_SEARCH_OPPT_ID", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_PARTNER {
            get {
                return ResourceManager.GetString("MNU_SEARCH_PARTNER", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_REVENUE {
            get {
                return ResourceManager.GetString("MNU_SEARCH_REVENUE", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_SALES_OBJ {
            get {
                return ResourceManager.GetString("MNU_SEARCH_SALES_OBJ", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_STAGE {
            get {
                return ResourceManager.GetString("MNU_SEARCH_STAGE", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_STATUS {
            get {
                return ResourceManager.GetString("MNU_SEARCH_STATUS", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_STGY {
            get {
                return ResourceManager.GetString("MNU_SEARCH_STGY", resourceCulture);
            }
        }
        
        public static string MNU_SEARCH_TEAM_NAME {
            get {
                return ResourceManager.GetString("MNU_SEARCH_TEAM_NAME", resourceCulture);
            }
        }
        
        public static string MNU_SEL_ALL_CURR_PAGE {
            get {
                return ResourceManager.GetString("MNU_SEL_ALL_CURR_PAGE", resourceCulture);
            }
        }
        
        public static string MNU_STGY_DAYS {
            get {
                return ResourceManager.GetString("MNU_STGY_DAYS", resourceCulture);
            }
        }
        
        public static string MNU_STGY_HOURS {
            get {
                return ResourceManager.GetString("MNU_STGY_HOURS", resourceCulture);
            }
        }
        
        public static string MNU_STGY_MONTHS {
            get {
                return ResourceManager.GetString("MNU_STGY_MONTHS", resourceCulture);
            }
        }
        
        public static string MNU_STGY_NO_ASSIGNED_CONTACT {
            get {
                return ResourceManager.GetString("MNU_STGY_NO_ASSIGNED_CONTACT", resourceCulture);
            }
        }
        
        public static string MNU_STGY_WEEKS {
            get {
                return ResourceManager.GetString("MNU_STGY_WEEKS", resourceCulture);
            }
        }
        
        public static string MNU_TIMETASK {
            get {
                return ResourceManager.GetString("MNU_TIMETASK", resourceCulture);
            }
        }
        
        public static string MNU_TXT_ACT {
            get {
                return ResourceManager.GetString("MNU_TXT_ACT", resourceCulture);
            }
        }
        
        public static string MNU_TXT_APPTS {
            get {
                return ResourceManager.GetString("MNU_TXT_APPTS", resourceCulture);
            }
        }
        
        public static string MNU_TXT_CO_ANNOUNCE {
            get {
                return ResourceManager.GetString("MNU_TXT_CO_ANNOUNCE", resourceCulture);
            }
        }
        
        public static string MNU_TXT_TASKS {
            get {
                return ResourceManager.GetString("MNU_TXT_TASKS", resourceCulture);
            }
        }
        
        public static string MNU_UDF_ANNUALLY_RECURRING_EVT {
            get {
                return ResourceManager.GetString("MNU_UDF_ANNUALLY_RECURRING_EVT", resourceCulture);
            }
        }
        
        public static string MNU_UDF_ENCRYPTED {
            get {
                return ResourceManager.GetString("MNU_UDF_ENCRYPTED", resourceCulture);
            }
        }
        
        public static string MNU_UDF_HIDE_HIDDEN {
            get {
                return ResourceManager.GetString("MNU_UDF_HIDE_HIDDEN", resourceCulture);
            }
        }
        
        public static string MNU_UDF_INCLUDE_IN_HOTLIST {
            get {
                return ResourceManager.GetString("MNU_UDF_INCLUDE_IN_HOTLIST", resourceCulture);
            }
        }
        
        public static string MNU_UDF_MANDATORY {
            get {
                return ResourceManager.GetString("MNU_UDF_MANDATORY", resourceCulture);
            }
        }
        
        public static string MNU_UDF_RETAIN_YR {
            get {
                return ResourceManager.GetString("MNU_UDF_RETAIN_YR", resourceCulture);
            }
        }
        
        public static string MNU_UDF_SET_TO_HIDDEN {
            get {
                return ResourceManager.GetString("MNU_UDF_SET_TO_HIDDEN", resourceCulture);
            }
        }
        
        public static string MNU_UDF_SHOW_HIDDEN {
            get {
                return ResourceManager.GetString("MNU_UDF_SHOW_HIDDEN", resourceCulture);
            }
        }
        
        public static string MNU_UDF_SINGLE_VAL_ONLY {
            get {
                return ResourceManager.GetString("MNU_UDF_SINGLE_VAL_ONLY", resourceCulture);
            }
        }
        
        public static string MNU_UNDO_SEARCH {
            get {
                return ResourceManager.GetString("MNU_UNDO_SEARCH", resourceCulture);
            }
        }
        
        public static string MNU_VIEW_CLEAR_LIST {
            get {
                return ResourceManager.GetString("MNU_VIEW_CLEAR_LIST", resourceCulture);
            }
        }
        
        public static string MNU_WRITE_EMAIL {
            get {
                return ResourceManager.GetString("MNU_WRITE_EMAIL", resourceCulture);
            }
        }
        
        public static string MSG_AB_CONVERT_CON2IND {
            get {
                return ResourceManager.GetString("MSG_AB_CONVERT_CON2IND", resourceCulture);
            }
        }
        
        public static string MSG_AB_CONVERT_CON2IND_ADDR {
            get {
                return ResourceManager.GetString("MSG_AB_CONVERT_CON2IND_ADDR", resourceCulture);
            }
        }
        
        public static string MSG_AB_CONVERT_IND2CMP {
            get {
                return ResourceManager.GetString("MSG_AB_CONVERT_IND2CMP", resourceCulture);
            }
        }
        
        public static string MSG_AB_ENTRIES_NOT_DELETED {
            get {
                return ResourceManager.GetString("MSG_AB_ENTRIES_NOT_DELETED", resourceCulture);
            }
        }
        
        public static string MSG_AB_ENTRY_NOT_DELETED {
            get {
                return ResourceManager.GetString("MSG_AB_ENTRY_NOT_DELETED", resourceCulture);
            }
        }
        
        public static string MSG_AB_GLOBAL_CHG_SECURITY_LEVEL {
            get {
                return ResourceManager.GetString("MSG_AB_GLOBAL_CHG_SECURITY_LEVEL", resourceCulture);
            }
        }
        
        public static string MSG_AB_GLOBAL_EDIT_UNDO_WARNING {
            get {
                return ResourceManager.GetString("MSG_AB_GLOBAL_EDIT_UNDO_WARNING", resourceCulture);
            }
        }
        
        public static string MSG_ABOOK_ATTACH_TOO_LARGE {
            get {
                return ResourceManager.GetString("MSG_ABOOK_ATTACH_TOO_LARGE", resourceCulture);
            }
        }
        
        public static string MSG_ABOOK_CASE_DEL {
            get {
                return ResourceManager.GetString("MSG_ABOOK_CASE_DEL", resourceCulture);
            }
        }
        
        public static string MSG_ABOOK_CHG_SECURITY_LEVEL {
            get {
                return ResourceManager.GetString("MSG_ABOOK_CHG_SECURITY_LEVEL", resourceCulture);
            }
        }
        
        public static string MSG_ABOOK_DEL_NOTE {
            get {
                return ResourceManager.GetString("MSG_ABOOK_DEL_NOTE", resourceCulture);
            }
        }
        
        public static string MSG_ABOOK_DESCRIPTION_TOO_LONG {
            get {
                return ResourceManager.GetString("MSG_ABOOK_DESCRIPTION_TOO_LONG", resourceCulture);
            }
        }
        
        public static string MSG_ABOOK_EMPTY_NOTE {
            get {
                return ResourceManager.GetString("MSG_ABOOK_EMPTY_NOTE", resourceCulture);
            }
        }
        
        public static string MSG_ABOOK_EMPTY_UDF {
            get {
                return ResourceManager.GetString("MSG_ABOOK_EMPTY_UDF", resourceCulture);
            }
        }
        
        public static string MSG_ABOOK_EMTPY_NAME {
            get {
                return ResourceManager.GetString("MSG_ABOOK_EMTPY_NAME", resourceCulture);
            }
        }
        
        public static string MSG_ABOOK_EXP_READING {
            get {
                return ResourceManager.GetString("MSG_ABOOK_EXP_READING", resourceCulture);
            }
        }
        
        public static string MSG_ABOOK_FILE_UPLOAD {
            get {
                return ResourceManager.GetString("MSG_ABOOK_FILE_UPLOAD", resourceCulture);
            }
        }
        
        public static string MSG_ABOOK_FILE_UPLOAD_EXT {
            get {
                return ResourceManager.GetString("MSG_ABOOK_FILE_UPLOAD_EXT", resourceCulture);
            }
        }
    }
}
