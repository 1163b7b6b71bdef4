namespace Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Employee {
        
        public static string GEN_CAL_LOCATION_LABEL {
            get {
                return ResourceManager.GetString("GEN_CAL_LOCATION_LABEL", resourceCulture);
            }
        }

        
        public static string GEN_CAL_MAR {
            get {
                return ResourceManager.GetString("GEN_CAL_MAR", resourceCulture);
            }
        }
        
        public static string GEN_CAL_MARCH {
            get {
                return ResourceManager.GetString("GEN_CAL_MARCH", resourceCulture);
            }
        }
        
        public static string GEN_CAL_MAY {
            get {
                return ResourceManager.GetString("GEN_CAL_MAY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_MAY_U {
            get {
                return ResourceManager.GetString("GEN_CAL_MAY_U", resourceCulture);
            }
        }
        
        public static string GEN_CAL_MON {
            get {
                return ResourceManager.GetString("GEN_CAL_MON", resourceCulture);
            }
        }
        
        public static string GEN_CAL_MONDAY {
            get {
                return ResourceManager.GetString("GEN_CAL_MONDAY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_NEXT_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CAL_NEXT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string GEN_CAL_NO_APPT_FOUND {
            get {
                return ResourceManager.GetString("GEN_CAL_NO_APPT_FOUND", resourceCulture);
            }
        }
        
        public static string GEN_CAL_NO_TASK_FOUND {
            get {
                return ResourceManager.GetString("GEN_CAL_NO_TASK_FOUND", resourceCulture);
            }
        }
        
        public static string GEN_CAL_NOV {
            get {
                return ResourceManager.GetString("GEN_CAL_NOV", resourceCulture);
            }
        }
        
        public static string GEN_CAL_NOVEMBER {
            get {
                return ResourceManager.GetString("GEN_CAL_NOVEMBER", resourceCulture);
            }
        }
        
        public static string GEN_CAL_OCT {
            get {
                return ResourceManager.GetString("GEN_CAL_OCT", resourceCulture);
            }
        }
        
        public static string GEN_CAL_OCTOBER {
            get {
                return ResourceManager.GetString("GEN_CAL_OCTOBER", resourceCulture);
            }
        }
        
        public static string GEN_CAL_OPEN_APPOINTMENT_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CAL_OPEN_APPOINTMENT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string GEN_CAL_PERSONAL_APPT {
            get {
                return ResourceManager.GetString("GEN_CAL_PERSONAL_APPT", resourceCulture);
            }
        }
        
        public static string GEN_CAL_PREV_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CAL_PREV_TOOLTIP", resourceCulture);
            }
        }
        
        public static string GEN_CAL_PRINT {
            get {
                return ResourceManager.GetString("GEN_CAL_PRINT", resourceCulture);
            }
        }
        
        public static string GEN_CAL_PRINT_OPTIONS {
            get {
                return ResourceManager.GetString("GEN_CAL_PRINT_OPTIONS", resourceCulture);
            }
        }
        
        public static string GEN_CAL_PRINT_PREVIEW {
            get {
                return ResourceManager.GetString("GEN_CAL_PRINT_PREVIEW", resourceCulture);
            }
        }
        
        public static string GEN_CAL_PRIV_APPT {
            get {
                return ResourceManager.GetString("GEN_CAL_PRIV_APPT", resourceCulture);
            }
        }
        
        public static string GEN_CAL_PRIV_PERSONAL_APPT {
            get {
                return ResourceManager.GetString("GEN_CAL_PRIV_PERSONAL_APPT", resourceCulture);
            }
        }
        
        public static string GEN_CAL_REC_DATE_RANGE {
            get {
                return ResourceManager.GetString("GEN_CAL_REC_DATE_RANGE", resourceCulture);
            }
        }
        
        public static string GEN_CAL_REC_EVERY {
            get {
                return ResourceManager.GetString("GEN_CAL_REC_EVERY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_REC_FREQENCY {
            get {
                return ResourceManager.GetString("GEN_CAL_REC_FREQENCY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_REC_MOVE_TO_NEAREST_WEEKEND {
            get {
                return ResourceManager.GetString("GEN_CAL_REC_MOVE_TO_NEAREST_WEEKEND", resourceCulture);
            }
        }
        
        public static string GEN_CAL_REC_OCCURENCE {
            get {
                return ResourceManager.GetString("GEN_CAL_REC_OCCURENCE", resourceCulture);
            }
        }
        
        public static string GEN_CAL_REC_OF_MONTH {
            get {
                return ResourceManager.GetString("GEN_CAL_REC_OF_MONTH", resourceCulture);
            }
        }
        
        public static string GEN_CAL_REC_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_CAL_REC_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_CAL_REC_SKIP_WEEKEND {
            get {
                return ResourceManager.GetString("GEN_CAL_REC_SKIP_WEEKEND", resourceCulture);
            }
        }
        
        public static string GEN_CAL_REPORT_OF {
            get {
                return ResourceManager.GetString("GEN_CAL_REPORT_OF", resourceCulture);
            }
        }
        
        public static string GEN_CAL_RESOURCE_LABEL {
            get {
                return ResourceManager.GetString("GEN_CAL_RESOURCE_LABEL", resourceCulture);
            }
        }
        
        public static string GEN_CAL_RESOURCES_LABEL {
            get {
                return ResourceManager.GetString("GEN_CAL_RESOURCES_LABEL", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SAT {
            get {
                return ResourceManager.GetString("GEN_CAL_SAT", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SATURDAY {
            get {
                return ResourceManager.GetString("GEN_CAL_SATURDAY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SECTION_HIDE_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CAL_SECTION_HIDE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SECTION_SHOW_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CAL_SECTION_SHOW_TOOLTIP", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SEP {
            get {
                return ResourceManager.GetString("GEN_CAL_SEP", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SEPTEMBER {
            get {
                return ResourceManager.GetString("GEN_CAL_SEPTEMBER", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SHOWMYCAL {
            get {
                return ResourceManager.GetString("GEN_CAL_SHOWMYCAL", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SUN {
            get {
                return ResourceManager.GetString("GEN_CAL_SUN", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SUNDAY {
            get {
                return ResourceManager.GetString("GEN_CAL_SUNDAY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SWITCHTO_DAILY {
            get {
                return ResourceManager.GetString("GEN_CAL_SWITCHTO_DAILY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SWITCHTO_DAILY_LABEL {
            get {
                return ResourceManager.GetString("GEN_CAL_SWITCHTO_DAILY_LABEL", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SWITCHTO_MONTHLY {
            get {
                return ResourceManager.GetString("GEN_CAL_SWITCHTO_MONTHLY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SWITCHTO_MONTHLY_LABEL {
            get {
                return ResourceManager.GetString("GEN_CAL_SWITCHTO_MONTHLY_LABEL", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SWITCHTO_TODAY {
            get {
                return ResourceManager.GetString("GEN_CAL_SWITCHTO_TODAY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SWITCHTO_TODAY_LABEL {
            get {
                return ResourceManager.GetString("GEN_CAL_SWITCHTO_TODAY_LABEL", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SWITCHTO_WEEKLY {
            get {
                return ResourceManager.GetString("GEN_CAL_SWITCHTO_WEEKLY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SWITCHTO_WEEKLY_LABEL {
            get {
                return ResourceManager.GetString("GEN_CAL_SWITCHTO_WEEKLY_LABEL", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SWITCHTO_WEEKLYLIST {
            get {
                return ResourceManager.GetString("GEN_CAL_SWITCHTO_WEEKLYLIST", resourceCulture);
            }
        }
        
        public static string GEN_CAL_SWITCHTO_WEEKLYLIST_LABEL {
            get {
                return ResourceManager.GetString("GEN_CAL_SWITCHTO_WEEKLYLIST_LABEL", resourceCulture);
            }
        }
        
        public static string GEN_CAL_TASK_ADDEDBY {
            get {
                return ResourceManager.GetString("GEN_CAL_TASK_ADDEDBY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_TASK_ASSIGNED_TO {
            get {
                return ResourceManager.GetString("GEN_CAL_TASK_ASSIGNED_TO", resourceCulture);
            }
        }

        public static string GEN_CAL_TASK_PERSONAL {
            get {
                return ResourceManager.GetString("GEN_CAL_TASK_PERSONAL", resourceCulture);
            }
        }
        
        public static string GEN_CAL_TASK_PRIORITY {
            get {
                return ResourceManager.GetString("GEN_CAL_TASK_PRIORITY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_TASK_WITH {
            get {
                return ResourceManager.GetString("GEN_CAL_TASK_WITH", resourceCulture);
            }
        }
        
        public static string GEN_CAL_THU {
            get {
                return ResourceManager.GetString("GEN_CAL_THU", resourceCulture);
            }
        }
        
        public static string GEN_CAL_THURSDAY {
            get {
                return ResourceManager.GetString("GEN_CAL_THURSDAY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_TO {
            get {
                return ResourceManager.GetString("GEN_CAL_TO", resourceCulture);
            }
        }
        
        public static string GEN_CAL_TO_DISPLAY_APPT_DETAILS {
            get {
                return ResourceManager.GetString("GEN_CAL_TO_DISPLAY_APPT_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_CAL_TUE {
            get {
                return ResourceManager.GetString("GEN_CAL_TUE", resourceCulture);
            }
        }
        
        public static string GEN_CAL_TUESDAY {
            get {
                return ResourceManager.GetString("GEN_CAL_TUESDAY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_UNCHECK_ALL {
            get {
                return ResourceManager.GetString("GEN_CAL_UNCHECK_ALL", resourceCulture);
            }
        }
        
        public static string GEN_CAL_UNCHECK_ALL_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CAL_UNCHECK_ALL_TOOLTIP", resourceCulture);
            }
        }
        
        public static string GEN_CAL_USER_LABEL {
            get {
                return ResourceManager.GetString("GEN_CAL_USER_LABEL", resourceCulture);
            }
        }
        
        public static string GEN_CAL_USERS {
            get {
                return ResourceManager.GetString("GEN_CAL_USERS", resourceCulture);
            }
        }
        
        public static string GEN_CAL_USERS_LABEL {
            get {
                return ResourceManager.GetString("GEN_CAL_USERS_LABEL", resourceCulture);
            }
        }
        
        public static string GEN_CAL_VIEW_ABOOK {
            get {
                return ResourceManager.GetString("GEN_CAL_VIEW_ABOOK", resourceCulture);
            }
        }
        
        public static string GEN_CAL_WED {
            get {
                return ResourceManager.GetString("GEN_CAL_WED", resourceCulture);
            }
        }
        
        public static string GEN_CAL_WEDNESDAY {
            get {
                return ResourceManager.GetString("GEN_CAL_WEDNESDAY", resourceCulture);
            }
        }
        
        public static string GEN_CAL_WEEK {
            get {
                return ResourceManager.GetString("GEN_CAL_WEEK", resourceCulture);
            }
        }
        
        public static string GEN_CAL_WITH {
            get {
                return ResourceManager.GetString("GEN_CAL_WITH", resourceCulture);
            }
        }
        
        public static string GEN_CAL_WITH_MULTIPLE_AB_ENTRIES {
            get {
                return ResourceManager.GetString("GEN_CAL_WITH_MULTIPLE_AB_ENTRIES", resourceCulture);
            }
        }
        
        public static string GEN_CALENDAR_PICKER_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CALENDAR_PICKER_TOOLTIP", resourceCulture);
            }
        }
        
        public static string GEN_CAM_MESSAGETEMPLATE_COL_NAME {
            get {
                return ResourceManager.GetString("GEN_CAM_MESSAGETEMPLATE_COL_NAME", resourceCulture);
            }
        }
        
        public static string GEN_CAM_MESSAGETEMPLATE_COL_TYPE {
            get {
                return ResourceManager.GetString("GEN_CAM_MESSAGETEMPLATE_COL_TYPE", resourceCulture);
            }
        }

        
        public static string GEN_CAMP_ACTIVITIES_REPORT_TITLE {
            get {
                return ResourceManager.GetString("GEN_CAMP_ACTIVITIES_REPORT_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_BASIC_INFO {
            get {
                return ResourceManager.GetString("GEN_CAMP_BASIC_INFO", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_CO_PLURAL {
            get {
                return ResourceManager.GetString("GEN_CAMP_CO_PLURAL", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_CO_SINGULAR {
            get {
                return ResourceManager.GetString("GEN_CAMP_CO_SINGULAR", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_CONTACT_PLURAL {
            get {
                return ResourceManager.GetString("GEN_CAMP_CONTACT_PLURAL", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_CONTACT_SINGULAR {
            get {
                return ResourceManager.GetString("GEN_CAMP_CONTACT_SINGULAR", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_CAMP_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_ACTS_MORE {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_ACTS_MORE", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_ACTS_OPTDETAIL {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_ACTS_OPTDETAIL", resourceCulture);
            }
        }

        public static string GEN_CAMP_DLG_ACTS_SHOWACT {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_ACTS_SHOWACT", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_ACTS_SHOWCAMP {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_ACTS_SHOWCAMP", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_ACTS_TEMPDETAIL {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_ACTS_TEMPDETAIL", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_ADD_EMAIL {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_ADD_EMAIL", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_ADD_FAX {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_ADD_FAX", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_ADD_PRN {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_ADD_PRN", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_SUBS_ADD {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_SUBS_ADD", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_SUBS_REMOVE {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_SUBS_REMOVE", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_TAB_ACTI {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_TAB_ACTI", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_TAB_STAT {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_TAB_STAT", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_TAB_SUBS {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_TAB_SUBS", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_TAB_TEST {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_TAB_TEST", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_TEST_ADD {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_TEST_ADD", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_TEST_CANCELTEST {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_TEST_CANCELTEST", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DLG_TEST_REMOVE {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_TEST_REMOVE", resourceCulture);
            }
        }

        public static string GEN_CAMP_DLG_TEST_RUNTEST {
            get {
                return ResourceManager.GetString("GEN_CAMP_DLG_TEST_RUNTEST", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_DOCS_REPORT_TITLE {
            get {
                return ResourceManager.GetString("GEN_CAMP_DOCS_REPORT_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_EDIT_FORM {
            get {
                return ResourceManager.GetString("GEN_CAMP_EDIT_FORM", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_EXPECTED_REVENUE_BUDGET {
            get {
                return ResourceManager.GetString("GEN_CAMP_EXPECTED_REVENUE_BUDGET", resourceCulture);
            }
        }

        public static string GEN_CAMP_IND_PLURAL {
            get {
                return ResourceManager.GetString("GEN_CAMP_IND_PLURAL", resourceCulture);
            }
        }

        public static string GEN_CAMP_IND_SINGULAR {
            get {
                return ResourceManager.GetString("GEN_CAMP_IND_SINGULAR", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_INNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_CAMP_INNER_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_NAME_DESCRIPTION {
            get {
                return ResourceManager.GetString("GEN_CAMP_NAME_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_NOTES_REPORT_TITLE {
            get {
                return ResourceManager.GetString("GEN_CAMP_NOTES_REPORT_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_PRINT_VIEW_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_CAMP_PRINT_VIEW_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_PROP_BASIC_PROPS {
            get {
                return ResourceManager.GetString("GEN_CAMP_PROP_BASIC_PROPS", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_PROP_CREATION_DETAILS {
            get {
                return ResourceManager.GetString("GEN_CAMP_PROP_CREATION_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_PROP_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_CAMP_PROP_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_PROP_LAST_MODIFICATION_DETAILS {
            get {
                return ResourceManager.GetString("GEN_CAMP_PROP_LAST_MODIFICATION_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_ROW_DISPLAYED {
            get {
                return ResourceManager.GetString("GEN_CAMP_ROW_DISPLAYED", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_SEARCH_NAME_BTN {
            get {
                return ResourceManager.GetString("GEN_CAMP_SEARCH_NAME_BTN", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_STATUS {
            get {
                return ResourceManager.GetString("GEN_CAMP_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_TEMPLATE {
            get {
                return ResourceManager.GetString("GEN_CAMP_TEMPLATE", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_UDF_FLD {
            get {
                return ResourceManager.GetString("GEN_CAMP_UDF_FLD", resourceCulture);
            }
        }
        
        public static string GEN_CAMP_UDFS_REPORT_TITLE {
            get {
                return ResourceManager.GetString("GEN_CAMP_UDFS_REPORT_TITLE", resourceCulture);
            }
        }

        public static string GEN_CAMPAIGN_ACTIVITY_MESSAGE_BODY_REQUIRED {
            get {
                return ResourceManager.GetString("GEN_CAMPAIGN_ACTIVITY_MESSAGE_BODY_REQUIRED", resourceCulture);
            }
        }
        
        public static string GEN_CAMPAIGN_MESSAGE_DETAILS {
            get {
                return ResourceManager.GetString("GEN_CAMPAIGN_MESSAGE_DETAILS", resourceCulture);
            }
        }

        public static string GEN_CAMPAIGN_MESSAGE_DIALOG_TITLE_ADD {
            get {
                return ResourceManager.GetString("GEN_CAMPAIGN_MESSAGE_DIALOG_TITLE_ADD", resourceCulture);
            }
        }
        
        public static string GEN_CAMPAIGN_MESSAGE_DIALOG_TITLE_EDIT {
            get {
                return ResourceManager.GetString("GEN_CAMPAIGN_MESSAGE_DIALOG_TITLE_EDIT", resourceCulture);
            }
        }
        
        public static string GEN_CAMPAIGN_MESSAGE_DIALOG_TITLE_SAVEAS {
            get {
                return ResourceManager.GetString("GEN_CAMPAIGN_MESSAGE_DIALOG_TITLE_SAVEAS", resourceCulture);
            }
        }
        
        public static string GEN_CAMPAIGN_MESSAGE_DUPLICATE_TEMPLATE_NAME {
            get {
                return ResourceManager.GetString("GEN_CAMPAIGN_MESSAGE_DUPLICATE_TEMPLATE_NAME", resourceCulture);
            }
        }
        
        public static string GEN_CAMPAIGN_MESSAGE_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("GEN_CAMPAIGN_MESSAGE_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_CAMPAIGN_MESSAGE_EDITOR_TITLE_UNTITLED {
            get {
                return ResourceManager.GetString("GEN_CAMPAIGN_MESSAGE_EDITOR_TITLE_UNTITLED", resourceCulture);
            }
        }
        
        public static string GEN_CAMPAIGN_MESSAGE_MANDATORY_TEMPLATE_NAME {
            get {
                return ResourceManager.GetString("GEN_CAMPAIGN_MESSAGE_MANDATORY_TEMPLATE_NAME", resourceCulture);
            }
        }

        public static string GEN_CAMPTEMP_DLG_SUBTITLE {
            get {
                return ResourceManager.GetString("GEN_CAMPTEMP_DLG_SUBTITLE", resourceCulture);
            }
        }

        public static string GEN_CAMPTEMP_DLG_TITLE {
            get {
                return ResourceManager.GetString("GEN_CAMPTEMP_DLG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_CANNOT_FIND_APPT {
            get {
                return ResourceManager.GetString("GEN_CANNOT_FIND_APPT", resourceCulture);
            }
        }
        
        public static string GEN_CASE_SELECTOR_DIALOG_SEARCH_GROUPING {
            get {
                return ResourceManager.GetString("GEN_CASE_SELECTOR_DIALOG_SEARCH_GROUPING", resourceCulture);
            }
        }
        
        public static string GEN_CASE_SELECTOR_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_CASE_SELECTOR_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_CASE_SELECTOR_ENTIRES_AVAILABLE {
            get {
                return ResourceManager.GetString("GEN_CASE_SELECTOR_ENTIRES_AVAILABLE", resourceCulture);
            }
        }

        public static string GEN_CC_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_CC_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_CC_INNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_CC_INNER_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_CHK_CASE_SELECTOR_SHOWUNRESOLVEDONLY {
            get {
                return ResourceManager.GetString("GEN_CHK_CASE_SELECTOR_SHOWUNRESOLVEDONLY", resourceCulture);
            }
        }
        
        public static string GEN_CHK_SPELLING_DESCRIPTION_FLD_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CHK_SPELLING_DESCRIPTION_FLD_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_CL_EMAIL_DOC {
            get {
                return ResourceManager.GetString("GEN_CL_EMAIL_DOC", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_AccessRights {
            get {
                return ResourceManager.GetString("GEN_CLIB_AccessRights", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_AddDocument {
            get {
                return ResourceManager.GetString("GEN_CLIB_AddDocument", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_AddDocument_Tooltip {
            get {
                return ResourceManager.GetString("GEN_CLIB_AddDocument_Tooltip", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_AddFolder {
            get {
                return ResourceManager.GetString("GEN_CLIB_AddFolder", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_AddFolder_Tooltip {
            get {
                return ResourceManager.GetString("GEN_CLIB_AddFolder_Tooltip", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_AddNote {
            get {
                return ResourceManager.GetString("GEN_CLIB_AddNote", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_AddNote_Tooltip {
            get {
                return ResourceManager.GetString("GEN_CLIB_AddNote_Tooltip", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_Category {
            get {
                return ResourceManager.GetString("GEN_CLIB_Category", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_CreationAndModifiedDetails {
            get {
                return ResourceManager.GetString("GEN_CLIB_CreationAndModifiedDetails", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_Creator {
            get {
                return ResourceManager.GetString("GEN_CLIB_Creator", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_DateCreated {
            get {
                return ResourceManager.GetString("GEN_CLIB_DateCreated", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_Delete {
            get {
                return ResourceManager.GetString("GEN_CLIB_Delete", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_DocDetails {
            get {
                return ResourceManager.GetString("GEN_CLIB_DocDetails", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_DocProperties {
            get {
                return ResourceManager.GetString("GEN_CLIB_DocProperties", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_EmailDocument {
            get {
                return ResourceManager.GetString("GEN_CLIB_EmailDocument", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_EmailDocument_Tooltip {
            get {
                return ResourceManager.GetString("GEN_CLIB_EmailDocument_Tooltip", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_FieldProps {
            get {
                return ResourceManager.GetString("GEN_CLIB_FieldProps", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_FolderName {
            get {
                return ResourceManager.GetString("GEN_CLIB_FolderName", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_FolderProperties {
            get {
                return ResourceManager.GetString("GEN_CLIB_FolderProperties", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_FolderProps {
            get {
                return ResourceManager.GetString("GEN_CLIB_FolderProps", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_LastModified {
            get {
                return ResourceManager.GetString("GEN_CLIB_LastModified", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_ModifyNote {
            get {
                return ResourceManager.GetString("GEN_CLIB_ModifyNote", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_MoveTo {
            get {
                return ResourceManager.GetString("GEN_CLIB_MoveTo", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_Name {
            get {
                return ResourceManager.GetString("GEN_CLIB_Name", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_NewLabel {
            get {
                return ResourceManager.GetString("GEN_CLIB_NewLabel", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_NoteDetails {
            get {
                return ResourceManager.GetString("GEN_CLIB_NoteDetails", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_NoteProperties {
            get {
                return ResourceManager.GetString("GEN_CLIB_NoteProperties", resourceCulture);
            }
        }
        
        public static string GEN_CLIB_Owner {
            get {
                return ResourceManager.GetString("GEN_CLIB_Owner", resourceCulture);
            }
        }

        public static string GEN_CLIB_ParentFolder {
            get {
                return ResourceManager.GetString("GEN_CLIB_ParentFolder", resourceCulture);
            }
        }
    }
}
