namespace Resources {
    
    
    public partial class Employee {
        
        public static string GEN_MUC_ALL_USERS {
            get {
                return ResourceManager.GetString("GEN_MUC_ALL_USERS", resourceCulture);
            }
        }
        
        public static string GEN_MUC_DEPARTMENTS {
            get {
                return ResourceManager.GetString("GEN_MUC_DEPARTMENTS", resourceCulture);
            }
        }
        
        public static string GEN_MUC_DISABLED_USERS {
            get {
                return ResourceManager.GetString("GEN_MUC_DISABLED_USERS", resourceCulture);
            }
        }
        
        public static string GEN_MUC_DIVISIONS {
            get {
                return ResourceManager.GetString("GEN_MUC_DIVISIONS", resourceCulture);
            }
        }
        
        public static string GEN_MUC_SECURITY_GROUPS {
            get {
                return ResourceManager.GetString("GEN_MUC_SECURITY_GROUPS", resourceCulture);
            }
        }
        
        public static string GEN_MUC_TEAMS {
            get {
                return ResourceManager.GetString("GEN_MUC_TEAMS", resourceCulture);
            }
        }
        
        public static string GEN_MULTI_ASSIGN_TO {
            get {
                return ResourceManager.GetString("GEN_MULTI_ASSIGN_TO", resourceCulture);
            }
        }
        
        public static string GEN_MWD_DATE {
            get {
                return ResourceManager.GetString("GEN_MWD_DATE", resourceCulture);
            }
        }
        
        public static string GEN_MWD_NO_ANNOUN {
            get {
                return ResourceManager.GetString("GEN_MWD_NO_ANNOUN", resourceCulture);
            }
        }
        
        public static string GEN_MWD_NO_APPT {
            get {
                return ResourceManager.GetString("GEN_MWD_NO_APPT", resourceCulture);
            }
        }
        
        public static string GEN_MWD_NO_TASK {
            get {
                return ResourceManager.GetString("GEN_MWD_NO_TASK", resourceCulture);
            }
        }
        
        public static string GEN_MY_WORK_DAY_CO_ANNOUNCE {
            get {
                return ResourceManager.GetString("GEN_MY_WORK_DAY_CO_ANNOUNCE", resourceCulture);
            }
        }
        
        public static string GEN_MY_WORK_DAY_DATE {
            get {
                return ResourceManager.GetString("GEN_MY_WORK_DAY_DATE", resourceCulture);
            }
        }
        
        public static string GEN_MY_WORK_DAY_SUBJ {
            get {
                return ResourceManager.GetString("GEN_MY_WORK_DAY_SUBJ", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_ACT {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_ACT", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_ACT_TASKS {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_ACT_TASKS", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_ACTIVITY_APPOINTMENT_HEADER {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_ACTIVITY_APPOINTMENT_HEADER", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_ACTIVITY_APPOINTMENT_MULTIPLEABENTRY {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_ACTIVITY_APPOINTMENT_MULTIPLEABENTRY", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_ACTIVITY_APPOINTMENT_NONE {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_ACTIVITY_APPOINTMENT_NONE", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_ACTIVITY_GOTODATE_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_ACTIVITY_GOTODATE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_ACTIVITY_HEADER {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_ACTIVITY_HEADER", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_ACTIVITY_TASK_HEADER {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_ACTIVITY_TASK_HEADER", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_ACTIVITY_TASK_NONE {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_ACTIVITY_TASK_NONE", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_ANNOUN_MODE_TITLE {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_ANNOUN_MODE_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_APPT {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_APPT", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_APPT_MODE_TITLE {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_APPT_MODE_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_CO_ANNOUN {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_CO_ANNOUN", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_PRINT_MODE_TITLE {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_PRINT_MODE_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_TASK_MODE_TITLE {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_TASK_MODE_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_MYWORKDAY_TASKS {
            get {
                return ResourceManager.GetString("GEN_MYWORKDAY_TASKS", resourceCulture);
            }
        }
        
        public static string GEN_NEW_GROUP {
            get {
                return ResourceManager.GetString("GEN_NEW_GROUP", resourceCulture);
            }
        }
        
        public static string GEN_NEW_LINK {
            get {
                return ResourceManager.GetString("GEN_NEW_LINK", resourceCulture);
            }
        }
        
        public static string GEN_NOTE_ALLOWED_TYPES {
            get {
                return ResourceManager.GetString("GEN_NOTE_ALLOWED_TYPES", resourceCulture);
            }
        }
        
        public static string GEN_NOTE_EXISTING_DUPLICATE_ENTRIES {
            get {
                return ResourceManager.GetString("GEN_NOTE_EXISTING_DUPLICATE_ENTRIES", resourceCulture);
            }
        }
        
        public static string GEN_NOTE_MODIFY_PROPERTIES {
            get {
                return ResourceManager.GetString("GEN_NOTE_MODIFY_PROPERTIES", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_ACCOUNTING {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_ACCOUNTING", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_CUSTOMER_SERVICE {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_CUSTOMER_SERVICE", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_EMAIL {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_EMAIL", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_HISTORY {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_HISTORY", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_INCOMING_CALLS {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_INCOMING_CALLS", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_INCOMINGCALL {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_INCOMINGCALL", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_MAIL_OUTS {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_MAIL_OUTS", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_MANUAL {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_MANUAL", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_OPPORTUNITY {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_OPPORTUNITY", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_OTHER {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_OTHER", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_OUTGOING_CALLS {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_OUTGOING_CALLS", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_OUTGOINGCALL {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_OUTGOINGCALL", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_PHONE_CALLS {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_PHONE_CALLS", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_TASK {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_TASK", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_TIMED_NOTES {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_TIMED_NOTES", resourceCulture);
            }
        }
        
        public static string GEN_NOTETYPE_TRANSFER_LOG {
            get {
                return ResourceManager.GetString("GEN_NOTETYPE_TRANSFER_LOG", resourceCulture);
            }
        }
        
        public static string GEN_NOTIFICATION_Details {
            get {
                return ResourceManager.GetString("GEN_NOTIFICATION_Details", resourceCulture);
            }
        }
        
        public static string GEN_NOTIFICATION_OpenAppt {
            get {
                return ResourceManager.GetString("GEN_NOTIFICATION_OpenAppt", resourceCulture);
            }
        }
        
        public static string GEN_NOTIFICATION_Response {
            get {
                return ResourceManager.GetString("GEN_NOTIFICATION_Response", resourceCulture);
            }
        }
        
        public static string GEN_NOTIFICATION_ResponseMessage {
            get {
                return ResourceManager.GetString("GEN_NOTIFICATION_ResponseMessage", resourceCulture);
            }
        }
        
        public static string GEN_NOTIFICATION_ResponseMessageRecurring {
            get {
                return ResourceManager.GetString("GEN_NOTIFICATION_ResponseMessageRecurring", resourceCulture);
            }
        }
        
        public static string GEN_NOTIFICATION_SelResponse {
            get {
                return ResourceManager.GetString("GEN_NOTIFICATION_SelResponse", resourceCulture);
            }
        }
        
        public static string GEN_NOTIFICATION_Subject {
            get {
                return ResourceManager.GetString("GEN_NOTIFICATION_Subject", resourceCulture);
            }
        }
        
        public static string GEN_NOTIFICATION_Title {
            get {
                return ResourceManager.GetString("GEN_NOTIFICATION_Title", resourceCulture);
            }
        }
        
        public static string GEN_NOTIFY_ABOOK_ENTRY_EMAIL {
            get {
                return ResourceManager.GetString("GEN_NOTIFY_ABOOK_ENTRY_EMAIL", resourceCulture);
            }
        }
        
        public static string GEN_NOTIFY_CASE_OWNER_EMAIL {
            get {
                return ResourceManager.GetString("GEN_NOTIFY_CASE_OWNER_EMAIL", resourceCulture);
            }
        }
        
        public static string GEN_NOTIFY_USR_EMAIL {
            get {
                return ResourceManager.GetString("GEN_NOTIFY_USR_EMAIL", resourceCulture);
            }
        }
        
        public static string GEN_ONLY_SEL_ITEMS {
            get {
                return ResourceManager.GetString("GEN_ONLY_SEL_ITEMS", resourceCulture);
            }
        }
        
        public static string GEN_OPP_ACTIVITIES_REPORT_TITLE {
            get {
                return ResourceManager.GetString("GEN_OPP_ACTIVITIES_REPORT_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_OPP_ANALYSIS {
            get {
                return ResourceManager.GetString("GEN_OPP_ANALYSIS", resourceCulture);
            }
        }
        
        public static string GEN_OPP_CBL_ABANDONED {
            get {
                return ResourceManager.GetString("GEN_OPP_CBL_ABANDONED", resourceCulture);
            }
        }
        
        public static string GEN_OPP_CBL_IN_PROGRESS {
            get {
                return ResourceManager.GetString("GEN_OPP_CBL_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string GEN_OPP_CBL_LOST {
            get {
                return ResourceManager.GetString("GEN_OPP_CBL_LOST", resourceCulture);
            }
        }
        
        public static string GEN_OPP_CBL_NEW {
            get {
                return ResourceManager.GetString("GEN_OPP_CBL_NEW", resourceCulture);
            }
        }
        
        public static string GEN_OPP_CBL_SUSPENDED {
            get {
                return ResourceManager.GetString("GEN_OPP_CBL_SUSPENDED", resourceCulture);
            }
        }
        
        public static string GEN_OPP_CBL_WON {
            get {
                return ResourceManager.GetString("GEN_OPP_CBL_WON", resourceCulture);
            }
        }
        
        public static string GEN_OPP_COMP_DATE {
            get {
                return ResourceManager.GetString("GEN_OPP_COMP_DATE", resourceCulture);
            }
        }
        
        public static string GEN_OPP_DOCS_REPORT_TITLE {
            get {
                return ResourceManager.GetString("GEN_OPP_DOCS_REPORT_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_OPP_FILTER {
            get {
                return ResourceManager.GetString("GEN_OPP_FILTER", resourceCulture);
            }
        }
        
        public static string GEN_OPP_GEDIT_PROBABILITY {
            get {
                return ResourceManager.GetString("GEN_OPP_GEDIT_PROBABILITY", resourceCulture);
            }
        }
        
        public static string GEN_OPP_GEDIT_TAB_NOTE {
            get {
                return ResourceManager.GetString("GEN_OPP_GEDIT_TAB_NOTE", resourceCulture);
            }
        }
        
        public static string GEN_OPP_GEDIT_TAB_OPP {
            get {
                return ResourceManager.GetString("GEN_OPP_GEDIT_TAB_OPP", resourceCulture);
            }
        }
        
        public static string GEN_OPP_GEDIT_TAB_RULES {
            get {
                return ResourceManager.GetString("GEN_OPP_GEDIT_TAB_RULES", resourceCulture);
            }
        }
        
        public static string GEN_OPP_MONITOR_CUSTOM_LIST {
            get {
                return ResourceManager.GetString("GEN_OPP_MONITOR_CUSTOM_LIST", resourceCulture);
            }
        }
        
        public static string GEN_OPP_MONITOR_DEFAULT_LIST {
            get {
                return ResourceManager.GetString("GEN_OPP_MONITOR_DEFAULT_LIST", resourceCulture);
            }
        }
        
        public static string GEN_OPP_MONITOR_DONOT {
            get {
                return ResourceManager.GetString("GEN_OPP_MONITOR_DONOT", resourceCulture);
            }
        }
        
        public static string GEN_OPP_MONITOR_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_OPP_MONITOR_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_OPP_MONITOR_SEL_LIST_USERS {
            get {
                return ResourceManager.GetString("GEN_OPP_MONITOR_SEL_LIST_USERS", resourceCulture);
            }
        }
        
        public static string GEN_OPP_MONITOR_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_OPP_MONITOR_TOOLTIP", resourceCulture);
            }
        }
        
        public static string GEN_OPP_NOTES_REPORT_TITLE {
            get {
                return ResourceManager.GetString("GEN_OPP_NOTES_REPORT_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_OPP_PROB_CLOSING {
            get {
                return ResourceManager.GetString("GEN_OPP_PROB_CLOSING", resourceCulture);
            }
        }
        
        public static string GEN_OPP_PROJ_CLOSE_DATE {
            get {
                return ResourceManager.GetString("GEN_OPP_PROJ_CLOSE_DATE", resourceCulture);
            }
        }
        
        public static string GEN_OPP_SALES_STEPS_SUMMARY {
            get {
                return ResourceManager.GetString("GEN_OPP_SALES_STEPS_SUMMARY", resourceCulture);
            }
        }
        
        public static string GEN_OPP_UDFS_REPORT_TITLE {
            get {
                return ResourceManager.GetString("GEN_OPP_UDFS_REPORT_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_OPP_VIEW_IN_ABOOK {
            get {
                return ResourceManager.GetString("GEN_OPP_VIEW_IN_ABOOK", resourceCulture);
            }
        }
        
        public static string GEN_OPPORTUNITY_UNAVAILABLE {
            get {
                return ResourceManager.GetString("GEN_OPPORTUNITY_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_ABANDONED {
            get {
                return ResourceManager.GetString("GEN_OPPT_ABANDONED", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_ACTIONS {
            get {
                return ResourceManager.GetString("GEN_OPPT_ACTIONS", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_ADD_OPPT {
            get {
                return ResourceManager.GetString("GEN_OPPT_ADD_OPPT", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_ANALYSIS {
            get {
                return ResourceManager.GetString("GEN_OPPT_ANALYSIS", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_ASSIGN {
            get {
                return ResourceManager.GetString("GEN_OPPT_ASSIGN", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_BASIC_INFO {
            get {
                return ResourceManager.GetString("GEN_OPPT_BASIC_INFO", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_CLOSE_DATE {
            get {
                return ResourceManager.GetString("GEN_OPPT_CLOSE_DATE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_COMMENT_COMPETITOR {
            get {
                return ResourceManager.GetString("GEN_OPPT_COMMENT_COMPETITOR", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_COMMENT_COMPETITOR_OPPT {
            get {
                return ResourceManager.GetString("GEN_OPPT_COMMENT_COMPETITOR_OPPT", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_COMMENT_PARTNER {
            get {
                return ResourceManager.GetString("GEN_OPPT_COMMENT_PARTNER", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_COMMENT_PARTNER_OPPT {
            get {
                return ResourceManager.GetString("GEN_OPPT_COMMENT_PARTNER_OPPT", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_COMP_OPPT {
            get {
                return ResourceManager.GetString("GEN_OPPT_COMP_OPPT", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_COMPETITOR {
            get {
                return ResourceManager.GetString("GEN_OPPT_COMPETITOR", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_COMPETITOR_PARTNER {
            get {
                return ResourceManager.GetString("GEN_OPPT_COMPETITOR_PARTNER", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_COMPLETION_DETAILS {
            get {
                return ResourceManager.GetString("GEN_OPPT_COMPLETION_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_CONFI_RATING {
            get {
                return ResourceManager.GetString("GEN_OPPT_CONFI_RATING", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_CONFI_RATING_SPACE {
            get {
                return ResourceManager.GetString("GEN_OPPT_CONFI_RATING_SPACE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_COST {
            get {
                return ResourceManager.GetString("GEN_OPPT_COST", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_CREATION_CLOSE_DATE {
            get {
                return ResourceManager.GetString("GEN_OPPT_CREATION_CLOSE_DATE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_CURR_WORKING_STATUS {
            get {
                return ResourceManager.GetString("GEN_OPPT_CURR_WORKING_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_CURRENCY {
            get {
                return ResourceManager.GetString("GEN_OPPT_CURRENCY", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_DESCRIPTION {
            get {
                return ResourceManager.GetString("GEN_OPPT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_DETAILS {
            get {
                return ResourceManager.GetString("GEN_OPPT_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_OPPT_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_GLOBAL_EDIT_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_OPPT_GLOBAL_EDIT_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_GLOBAL_EDIT_READING {
            get {
                return ResourceManager.GetString("GEN_OPPT_GLOBAL_EDIT_READING", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_GLOBAL_EDIT_TITLE {
            get {
                return ResourceManager.GetString("GEN_OPPT_GLOBAL_EDIT_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_GLOBAL_EDIT_UPDATING {
            get {
                return ResourceManager.GetString("GEN_OPPT_GLOBAL_EDIT_UPDATING", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_GLOBAL_NOTE {
            get {
                return ResourceManager.GetString("GEN_OPPT_GLOBAL_NOTE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_GLOBAL_PARTNER {
            get {
                return ResourceManager.GetString("GEN_OPPT_GLOBAL_PARTNER", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_IN_PROGRESS {
            get {
                return ResourceManager.GetString("GEN_OPPT_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_INNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_OPPT_INNER_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_LEADER {
            get {
                return ResourceManager.GetString("GEN_OPPT_LEADER", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_LOADING {
            get {
                return ResourceManager.GetString("GEN_OPPT_LOADING", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_LOST {
            get {
                return ResourceManager.GetString("GEN_OPPT_LOST", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_LOST_TO {
            get {
                return ResourceManager.GetString("GEN_OPPT_LOST_TO", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_NAME_CITY_STATE {
            get {
                return ResourceManager.GetString("GEN_OPPT_NAME_CITY_STATE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_NEW {
            get {
                return ResourceManager.GetString("GEN_OPPT_NEW", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_NEXT_ACTION {
            get {
                return ResourceManager.GetString("GEN_OPPT_NEXT_ACTION", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_OBJ {
            get {
                return ResourceManager.GetString("GEN_OPPT_OBJ", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PARTNER {
            get {
                return ResourceManager.GetString("GEN_OPPT_PARTNER", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PARTNER_OPPT {
            get {
                return ResourceManager.GetString("GEN_OPPT_PARTNER_OPPT", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PRINT_DETAILED_REPORT {
            get {
                return ResourceManager.GetString("GEN_OPPT_PRINT_DETAILED_REPORT", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PRINT_VIEW_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_OPPT_PRINT_VIEW_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROBABILITY {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROBABILITY", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_BASIC_INFO {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_BASIC_INFO", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_COMP_PART {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_COMP_PART", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_COMP_PARTNER {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_COMP_PARTNER", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_DONE {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_DONE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_ERR {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_ERR", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_KEY_FLD {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_KEY_FLD", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_PREPARE {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_PREPARE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_SALES {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_SALES", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_START {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_START", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_STATUS {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_STGY {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_STGY", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_UDF {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_UDF", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_UDF_LIST {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_UDF_LIST", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_UDF_TAB {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_UDF_TAB", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROGRESS_WRITE_TO_DB {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROGRESS_WRITE_TO_DB", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROP_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROP_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_PROPERTIES {
            get {
                return ResourceManager.GetString("GEN_OPPT_PROPERTIES", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_REVENUE {
            get {
                return ResourceManager.GetString("GEN_OPPT_REVENUE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_SALES_PLAN {
            get {
                return ResourceManager.GetString("GEN_OPPT_SALES_PLAN", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_SALES_TEAM {
            get {
                return ResourceManager.GetString("GEN_OPPT_SALES_TEAM", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_SAVING {
            get {
                return ResourceManager.GetString("GEN_OPPT_SAVING", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_SCHE_MEETING {
            get {
                return ResourceManager.GetString("GEN_OPPT_SCHE_MEETING", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_SCHE_TODO {
            get {
                return ResourceManager.GetString("GEN_OPPT_SCHE_TODO", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_SHOW_STGY {
            get {
                return ResourceManager.GetString("GEN_OPPT_SHOW_STGY", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_SHOW_STGY_NOT_USING {
            get {
                return ResourceManager.GetString("GEN_OPPT_SHOW_STGY_NOT_USING", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_STAGE {
            get {
                return ResourceManager.GetString("GEN_OPPT_STAGE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_STAGE_SPACE {
            get {
                return ResourceManager.GetString("GEN_OPPT_STAGE_SPACE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_START_DATE {
            get {
                return ResourceManager.GetString("GEN_OPPT_START_DATE", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_STATUS {
            get {
                return ResourceManager.GetString("GEN_OPPT_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_SUSPENDED {
            get {
                return ResourceManager.GetString("GEN_OPPT_SUSPENDED", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_UDF_FLD {
            get {
                return ResourceManager.GetString("GEN_OPPT_UDF_FLD", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_UNASSIGN {
            get {
                return ResourceManager.GetString("GEN_OPPT_UNASSIGN", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_UPDATED {
            get {
                return ResourceManager.GetString("GEN_OPPT_UPDATED", resourceCulture);
            }
        }
        
        public static string GEN_OPPT_VALIDATING_INPUT {
            get {
                return ResourceManager.GetString("GEN_OPPT_VALIDATING_INPUT", resourceCulture);
            }
        }
    }
}
