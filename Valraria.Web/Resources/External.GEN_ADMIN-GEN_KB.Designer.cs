namespace Resources {
    public partial class External {

        public static string GEN_ADMIN_PERSONAL_INNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_PERSONAL_INNER_TITLE", resourceCulture);
            }
        }

        public static string GEN_ADMIN_QUICKINFO_ADD_MODIFY {
            get {
                return ResourceManager.GetString("GEN_ADMIN_QUICKINFO_ADD_MODIFY", resourceCulture);
            }
        }

        public static string GEN_ADMIN_QUICKINFO_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_QUICKINFO_DIALOG_TITLE", resourceCulture);
            }
        }

        public static string GEN_ADMIN_QUICKINFO_HINT {
            get {
                return ResourceManager.GetString("GEN_ADMIN_QUICKINFO_HINT", resourceCulture);
            }
        }

        public static string GEN_ADMIN_QUICKINFO_INNER_TITLE {
            get {
                return ResourceManager.GetString("GEN_ADMIN_QUICKINFO_INNER_TITLE", resourceCulture);
            }
        }

        public static string GEN_ADMIN_SALES_TEAM_SUPPORT {
            get {
                return ResourceManager.GetString("GEN_ADMIN_SALES_TEAM_SUPPORT", resourceCulture);
            }
        }

        public static string GEN_ADMIN_STGY_SUPPORT {
            get {
                return ResourceManager.GetString("GEN_ADMIN_STGY_SUPPORT", resourceCulture);
            }
        }

        public static string GEN_ADV_SEARCH {
            get {
                return ResourceManager.GetString("GEN_ADV_SEARCH", resourceCulture);
            }
        }

        public static string GEN_ANNOUN_FULL_STORY {
            get {
                return ResourceManager.GetString("GEN_ANNOUN_FULL_STORY", resourceCulture);
            }
        }

        public static string GEN_APPT_ALARM {
            get {
                return ResourceManager.GetString("GEN_APPT_ALARM", resourceCulture);
            }
        }

        public static string GEN_APPT_ALARM_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_APPT_ALARM_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_APPT_ASSIGN_AB_ENTRY_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_APPT_ASSIGN_AB_ENTRY_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_APPT_ASSIGN_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_APPT_ASSIGN_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_APPT_BASIC_SEARCH_RESULT_COL_CO {
            get {
                return ResourceManager.GetString("GEN_APPT_BASIC_SEARCH_RESULT_COL_CO", resourceCulture);
            }
        }

        public static string GEN_APPT_BASIC_SEARCH_RESULT_COL_NAME {
            get {
                return ResourceManager.GetString("GEN_APPT_BASIC_SEARCH_RESULT_COL_NAME", resourceCulture);
            }
        }

        public static string GEN_APPT_BASIC_SEARCH_RESULT_COL_POS {
            get {
                return ResourceManager.GetString("GEN_APPT_BASIC_SEARCH_RESULT_COL_POS", resourceCulture);
            }
        }

        public static string GEN_APPT_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_APPT_DIALOG_TITLE", resourceCulture);
            }
        }

        public static string GEN_APPT_ICON {
            get {
                return ResourceManager.GetString("GEN_APPT_ICON", resourceCulture);
            }
        }

        public static string GEN_APPT_OPTIONS {
            get {
                return ResourceManager.GetString("GEN_APPT_OPTIONS", resourceCulture);
            }
        }

        public static string GEN_APPT_OPTIONS_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_APPT_OPTIONS_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_APPT_RECUR {
            get {
                return ResourceManager.GetString("GEN_APPT_RECUR", resourceCulture);
            }
        }

        public static string GEN_APPT_RECUR_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_APPT_RECUR_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_APPT_REMAINDER {
            get {
                return ResourceManager.GetString("GEN_APPT_REMAINDER", resourceCulture);
            }
        }

        public static string GEN_APPT_REMINDER_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_APPT_REMINDER_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_APPT_UNASSIGN_AB_ENTRY_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_APPT_UNASSIGN_AB_ENTRY_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_APPT_UNASSIGN_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_APPT_UNASSIGN_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_BTN_MORE {
            get {
                return ResourceManager.GetString("GEN_BTN_MORE", resourceCulture);
            }
        }

        public static string GEN_BTN_NEXT {
            get {
                return ResourceManager.GetString("GEN_BTN_NEXT", resourceCulture);
            }
        }

        public static string GEN_BTN_PREV {
            get {
                return ResourceManager.GetString("GEN_BTN_PREV", resourceCulture);
            }
        }

        public static string GEN_CAMP_BASIC_INFO {
            get {
                return ResourceManager.GetString("GEN_CAMP_BASIC_INFO", resourceCulture);
            }
        }

        public static string GEN_CAMP_EDIT_FORM {
            get {
                return ResourceManager.GetString("GEN_CAMP_EDIT_FORM", resourceCulture);
            }
        }

        public static string GEN_CAMP_UDF_FLD {
            get {
                return ResourceManager.GetString("GEN_CAMP_UDF_FLD", resourceCulture);
            }
        }

        public static string GEN_CAMPAIGN_TABDIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_CAMPAIGN_TABDIALOG_TITLE", resourceCulture);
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

        public static string GEN_CC_TABDIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_CC_TABDIALOG_TITLE", resourceCulture);
            }
        }

        public static string GEN_CHK_SPELLING_DESCRIPTION_FLD_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CHK_SPELLING_DESCRIPTION_FLD_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_CLICK_TO_ADD_GROUP {
            get {
                return ResourceManager.GetString("GEN_CLICK_TO_ADD_GROUP", resourceCulture);
            }
        }

        public static string GEN_CLICK_TO_ADD_LINK {
            get {
                return ResourceManager.GetString("GEN_CLICK_TO_ADD_LINK", resourceCulture);
            }
        }

        public static string GEN_CLIENT_NAME_NOT_AVAIL {
            get {
                return ResourceManager.GetString("GEN_CLIENT_NAME_NOT_AVAIL", resourceCulture);
            }
        }

        public static string GEN_COL_HEADER_VISIBLE {
            get {
                return ResourceManager.GetString("GEN_COL_HEADER_VISIBLE", resourceCulture);
            }
        }

        public static string GEN_COLHEADER_SECTION {
            get {
                return ResourceManager.GetString("GEN_COLHEADER_SECTION", resourceCulture);
            }
        }

        public static string GEN_COMPANY_PLURAL {
            get {
                return ResourceManager.GetString("GEN_COMPANY_PLURAL", resourceCulture);
            }
        }

        public static string GEN_COMPANY_SINGULAR {
            get {
                return ResourceManager.GetString("GEN_COMPANY_SINGULAR", resourceCulture);
            }
        }

        public static string GEN_CONTACT_PLURAL {
            get {
                return ResourceManager.GetString("GEN_CONTACT_PLURAL", resourceCulture);
            }
        }

        public static string GEN_CONTACT_SINGULAR {
            get {
                return ResourceManager.GetString("GEN_CONTACT_SINGULAR", resourceCulture);
            }
        }

        public static string GEN_CRM_AD {
            get {
                return ResourceManager.GetString("GEN_CRM_AD", resourceCulture);
            }
        }

        public static string GEN_CS_ACT {
            get {
                return ResourceManager.GetString("GEN_CS_ACT", resourceCulture);
            }
        }

        public static string GEN_CS_ADD_TO_FAV_LIST {
            get {
                return ResourceManager.GetString("GEN_CS_ADD_TO_FAV_LIST", resourceCulture);
            }
        }

        public static string GEN_CS_ASSIGN {
            get {
                return ResourceManager.GetString("GEN_CS_ASSIGN", resourceCulture);
            }
        }

        public static string GEN_CS_ASSIGN_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CS_ASSIGN_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_CS_BASIC_INFO {
            get {
                return ResourceManager.GetString("GEN_CS_BASIC_INFO", resourceCulture);
            }
        }

        public static string GEN_CS_BILLING {
            get {
                return ResourceManager.GetString("GEN_CS_BILLING", resourceCulture);
            }
        }

        public static string GEN_CS_CASE_CLOSURE_INFO {
            get {
                return ResourceManager.GetString("GEN_CS_CASE_CLOSURE_INFO", resourceCulture);
            }
        }

        public static string GEN_CS_CASE_DESCRIPTION {
            get {
                return ResourceManager.GetString("GEN_CS_CASE_DESCRIPTION", resourceCulture);
            }
        }

        public static string GEN_CS_CASE_DESCRIPTION1 {
            get {
                return ResourceManager.GetString("GEN_CS_CASE_DESCRIPTION1", resourceCulture);
            }
        }

        public static string GEN_CS_CASE_DETAILS {
            get {
                return ResourceManager.GetString("GEN_CS_CASE_DETAILS", resourceCulture);
            }
        }

        public static string GEN_CS_DEADLINE {
            get {
                return ResourceManager.GetString("GEN_CS_DEADLINE", resourceCulture);
            }
        }

        public static string GEN_CS_ESCALATE {
            get {
                return ResourceManager.GetString("GEN_CS_ESCALATE", resourceCulture);
            }
        }

        public static string GEN_CS_ESCALATE_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CS_ESCALATE_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_CS_EXP_INVALID_COLUMN {
            get {
                return ResourceManager.GetString("GEN_CS_EXP_INVALID_COLUMN", resourceCulture);
            }
        }

        public static string GEN_CS_FAV_LIST {
            get {
                return ResourceManager.GetString("GEN_CS_FAV_LIST", resourceCulture);
            }
        }

        public static string GEN_CS_MODIFY_CURR_LIST {
            get {
                return ResourceManager.GetString("GEN_CS_MODIFY_CURR_LIST", resourceCulture);
            }
        }

        public static string GEN_CS_MONITOR {
            get {
                return ResourceManager.GetString("GEN_CS_MONITOR", resourceCulture);
            }
        }

        public static string GEN_CS_MONITOR_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CS_MONITOR_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_CS_NEXT_ENTRY {
            get {
                return ResourceManager.GetString("GEN_CS_NEXT_ENTRY", resourceCulture);
            }
        }

        public static string GEN_CS_ORIGIN {
            get {
                return ResourceManager.GetString("GEN_CS_ORIGIN", resourceCulture);
            }
        }

        public static string GEN_CS_PENDING {
            get {
                return ResourceManager.GetString("GEN_CS_PENDING", resourceCulture);
            }
        }

        public static string GEN_CS_PREV_ENTRY {
            get {
                return ResourceManager.GetString("GEN_CS_PREV_ENTRY", resourceCulture);
            }
        }

        public static string GEN_CS_PRINT_DETAIL_REPORT_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CS_PRINT_DETAIL_REPORT_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_CS_PRINT_VIEW_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_CS_PRINT_VIEW_DIALOG_TITLE", resourceCulture);
            }
        }

        public static string GEN_CS_PROP_ACTIONS {
            get {
                return ResourceManager.GetString("GEN_CS_PROP_ACTIONS", resourceCulture);
            }
        }

        public static string GEN_CS_PROP_CREATE_OPPT {
            get {
                return ResourceManager.GetString("GEN_CS_PROP_CREATE_OPPT", resourceCulture);
            }
        }

        public static string GEN_CS_PROP_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_CS_PROP_DIALOG_TITLE", resourceCulture);
            }
        }

        public static string GEN_CS_PROP_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CS_PROP_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_CS_RELATED_KB_ART {
            get {
                return ResourceManager.GetString("GEN_CS_RELATED_KB_ART", resourceCulture);
            }
        }

        public static string GEN_CS_REMOVE_FROM_FAV_LIST {
            get {
                return ResourceManager.GetString("GEN_CS_REMOVE_FROM_FAV_LIST", resourceCulture);
            }
        }

        public static string GEN_CS_RESOLVE {
            get {
                return ResourceManager.GetString("GEN_CS_RESOLVE", resourceCulture);
            }
        }

        public static string GEN_CS_RESOLVE_TOOLTIP {
            get {
                return ResourceManager.GetString("GEN_CS_RESOLVE_TOOLTIP", resourceCulture);
            }
        }

        public static string GEN_CS_SCHE_MEETING {
            get {
                return ResourceManager.GetString("GEN_CS_SCHE_MEETING", resourceCulture);
            }
        }

        public static string GEN_CS_SCHE_TODO {
            get {
                return ResourceManager.GetString("GEN_CS_SCHE_TODO", resourceCulture);
            }
        }

        public static string GEN_CS_SEARCH {
            get {
                return ResourceManager.GetString("GEN_CS_SEARCH", resourceCulture);
            }
        }

        public static string GEN_CS_SEARCH_ADD_SEARCH_RESULT {
            get {
                return ResourceManager.GetString("GEN_CS_SEARCH_ADD_SEARCH_RESULT", resourceCulture);
            }
        }

        public static string GEN_CS_SEARCH_CONDITIONS {
            get {
                return ResourceManager.GetString("GEN_CS_SEARCH_CONDITIONS", resourceCulture);
            }
        }

        public static string GEN_CS_SEARCH_NARROW_LIST {
            get {
                return ResourceManager.GetString("GEN_CS_SEARCH_NARROW_LIST", resourceCulture);
            }
        }

        public static string GEN_CS_SEARCH_SPECIFY_RESOLUTION {
            get {
                return ResourceManager.GetString("GEN_CS_SEARCH_SPECIFY_RESOLUTION", resourceCulture);
            }
        }

        public static string GEN_CS_SEARCH_SPECIFY_VAL {
            get {
                return ResourceManager.GetString("GEN_CS_SEARCH_SPECIFY_VAL", resourceCulture);
            }
        }

        public static string GEN_CS_SEARCH_SPECITY_DETAIL {
            get {
                return ResourceManager.GetString("GEN_CS_SEARCH_SPECITY_DETAIL", resourceCulture);
            }
        }

        public static string GEN_CS_SERACH_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_CS_SERACH_PAGE_TITLE", resourceCulture);
            }
        }

        public static string GEN_CS_SERACH_REPLACE_LIST {
            get {
                return ResourceManager.GetString("GEN_CS_SERACH_REPLACE_LIST", resourceCulture);
            }
        }

        public static string GEN_CS_SOLU_INFO_BILLING {
            get {
                return ResourceManager.GetString("GEN_CS_SOLU_INFO_BILLING", resourceCulture);
            }
        }

        public static string GEN_CS_SOLUTION_NOTES {
            get {
                return ResourceManager.GetString("GEN_CS_SOLUTION_NOTES", resourceCulture);
            }
        }

        public static string GEN_CS_STEP {
            get {
                return ResourceManager.GetString("GEN_CS_STEP", resourceCulture);
            }
        }

        public static string GEN_CS_TITLE {
            get {
                return ResourceManager.GetString("GEN_CS_TITLE", resourceCulture);
            }
        }

        public static string GEN_CS_UDF_FLD {
            get {
                return ResourceManager.GetString("GEN_CS_UDF_FLD", resourceCulture);
            }
        }

        public static string GEN_CS_VIEW_ABOOK_ENTRY {
            get {
                return ResourceManager.GetString("GEN_CS_VIEW_ABOOK_ENTRY", resourceCulture);
            }
        }

        public static string GEN_CS_VIEW_FAV_LIST {
            get {
                return ResourceManager.GetString("GEN_CS_VIEW_FAV_LIST", resourceCulture);
            }
        }

        public static string GEN_CS_VIEW_KB {
            get {
                return ResourceManager.GetString("GEN_CS_VIEW_KB", resourceCulture);
            }
        }

        public static string GEN_CSCASE_CATEGORY {
            get {
                return ResourceManager.GetString("GEN_CSCASE_CATEGORY", resourceCulture);
            }
        }

        public static string GEN_CSCASE_FEEDBACK_TYPE {
            get {
                return ResourceManager.GetString("GEN_CSCASE_FEEDBACK_TYPE", resourceCulture);
            }
        }

        public static string GEN_CSCASE_PAGE_TTILE {
            get {
                return ResourceManager.GetString("GEN_CSCASE_PAGE_TTILE", resourceCulture);
            }
        }

        public static string GEN_CSCASE_PRIORITY {
            get {
                return ResourceManager.GetString("GEN_CSCASE_PRIORITY", resourceCulture);
            }
        }

        public static string GEN_CSCASE_PRODUCT {
            get {
                return ResourceManager.GetString("GEN_CSCASE_PRODUCT", resourceCulture);
            }
        }

        public static string GEN_CSCASE_SEARCH_ANY_FLD_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_CSCASE_SEARCH_ANY_FLD_DIALOG_TITLE", resourceCulture);
            }
        }

        public static string GEN_CSCASE_SEARCH_CASE_DETAILS {
            get {
                return ResourceManager.GetString("GEN_CSCASE_SEARCH_CASE_DETAILS", resourceCulture);
            }
        }

        public static string GEN_CSCASE_SEARCH_DESCRIPTION {
            get {
                return ResourceManager.GetString("GEN_CSCASE_SEARCH_DESCRIPTION", resourceCulture);
            }
        }

        public static string GEN_CSCASE_SEVERITY {
            get {
                return ResourceManager.GetString("GEN_CSCASE_SEVERITY", resourceCulture);
            }
        }

        public static string GEN_CSCASE_TRYING_TO_DO {
            get {
                return ResourceManager.GetString("GEN_CSCASE_TRYING_TO_DO", resourceCulture);
            }
        }

        public static string GEN_CSCASE_WHAT_HAPPENDED {
            get {
                return ResourceManager.GetString("GEN_CSCASE_WHAT_HAPPENDED", resourceCulture);
            }
        }

        public static string GEN_CSCASE_WIZARD_STEP1 {
            get {
                return ResourceManager.GetString("GEN_CSCASE_WIZARD_STEP1", resourceCulture);
            }
        }

        public static string GEN_CUSTOMER_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_CUSTOMER_PAGE_TITLE", resourceCulture);
            }
        }

        public static string GEN_CUSTOMER_TITLE {
            get {
                return ResourceManager.GetString("GEN_CUSTOMER_TITLE", resourceCulture);
            }
        }

        public static string GEN_CUSTOMERADMN_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_CUSTOMERADMN_PAGE_TITLE", resourceCulture);
            }
        }

        public static string GEN_DATE_RANGE_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_DATE_RANGE_DIALOG_TITLE", resourceCulture);
            }
        }

        public static string GEN_DEFAULT_NOTE_CATEGORY {
            get {
                return ResourceManager.GetString("GEN_DEFAULT_NOTE_CATEGORY", resourceCulture);
            }
        }

        public static string GEN_DEFAULT_NOTE_DETAILS {
            get {
                return ResourceManager.GetString("GEN_DEFAULT_NOTE_DETAILS", resourceCulture);
            }
        }

        public static string GEN_DEFAULT_NOTE_FULL_ACCESS {
            get {
                return ResourceManager.GetString("GEN_DEFAULT_NOTE_FULL_ACCESS", resourceCulture);
            }
        }

        public static string GEN_DEFAULT_NOTE_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_DEFAULT_NOTE_PAGE_TITLE", resourceCulture);
            }
        }

        public static string GEN_DEFAULT_NOTE_READ_ACCESS {
            get {
                return ResourceManager.GetString("GEN_DEFAULT_NOTE_READ_ACCESS", resourceCulture);
            }
        }

        public static string GEN_DefaultNameCustomer {
            get {
                return ResourceManager.GetString("GEN_DefaultNameCustomer", resourceCulture);
            }
        }

        public static string GEN_DefaultNamePartner {
            get {
                return ResourceManager.GetString("GEN_DefaultNamePartner", resourceCulture);
            }
        }

        public static string GEN_DefaultNamePortal {
            get {
                return ResourceManager.GetString("GEN_DefaultNamePortal", resourceCulture);
            }
        }

        public static string GEN_DELETE_NEWS_ITEM_CONFIRM {
            get {
                return ResourceManager.GetString("GEN_DELETE_NEWS_ITEM_CONFIRM", resourceCulture);
            }
        }

        public static string GEN_DESC_CONFMGR {
            get {
                return ResourceManager.GetString("GEN_DESC_CONFMGR", resourceCulture);
            }
        }

        public static string GEN_DESC_NEWSMGR {
            get {
                return ResourceManager.GetString("GEN_DESC_NEWSMGR", resourceCulture);
            }
        }

        public static string GEN_DIALOG_ADD {
            get {
                return ResourceManager.GetString("GEN_DIALOG_ADD", resourceCulture);
            }
        }

        public static string GEN_DIALOG_ADDCONTACT {
            get {
                return ResourceManager.GetString("GEN_DIALOG_ADDCONTACT", resourceCulture);
            }
        }

        public static string GEN_DIALOG_CANCEL {
            get {
                return ResourceManager.GetString("GEN_DIALOG_CANCEL", resourceCulture);
            }
        }

        public static string GEN_DIALOG_CLOSE {
            get {
                return ResourceManager.GetString("GEN_DIALOG_CLOSE", resourceCulture);
            }
        }

        public static string GEN_DIALOG_DEL {
            get {
                return ResourceManager.GetString("GEN_DIALOG_DEL", resourceCulture);
            }
        }

        public static string GEN_DIALOG_DISPLAY_NAME {
            get {
                return ResourceManager.GetString("GEN_DIALOG_DISPLAY_NAME", resourceCulture);
            }
        }

        public static string GEN_DIALOG_DOWNLOAD {
            get {
                return ResourceManager.GetString("GEN_DIALOG_DOWNLOAD", resourceCulture);
            }
        }

        public static string GEN_DIALOG_EDIT {
            get {
                return ResourceManager.GetString("GEN_DIALOG_EDIT", resourceCulture);
            }
        }

        public static string GEN_DIALOG_FINISH {
            get {
                return ResourceManager.GetString("GEN_DIALOG_FINISH", resourceCulture);
            }
        }

        public static string GEN_DIALOG_KEY {
            get {
                return ResourceManager.GetString("GEN_DIALOG_KEY", resourceCulture);
            }
        }

        public static string GEN_DIALOG_OK {
            get {
                return ResourceManager.GetString("GEN_DIALOG_OK", resourceCulture);
            }
        }

        public static string GEN_DIALOG_REMOVE {
            get {
                return ResourceManager.GetString("GEN_DIALOG_REMOVE", resourceCulture);
            }
        }

        public static string GEN_DIALOG_SAVE {
            get {
                return ResourceManager.GetString("GEN_DIALOG_SAVE", resourceCulture);
            }
        }

        public static string GEN_DIALOG_SEARCH {
            get {
                return ResourceManager.GetString("GEN_DIALOG_SEARCH", resourceCulture);
            }
        }

        public static string GEN_DLG_TAB_AB_AB {
            get {
                return ResourceManager.GetString("GEN_DLG_TAB_AB_AB", resourceCulture);
            }
        }

        public static string GEN_DLG_TAB_AB_CS {
            get {
                return ResourceManager.GetString("GEN_DLG_TAB_AB_CS", resourceCulture);
            }
        }

        public static string GEN_DLG_TAB_AB_DOCS {
            get {
                return ResourceManager.GetString("GEN_DLG_TAB_AB_DOCS", resourceCulture);
            }
        }

        public static string GEN_DLG_TAB_AB_NOTES {
            get {
                return ResourceManager.GetString("GEN_DLG_TAB_AB_NOTES", resourceCulture);
            }
        }

        public static string GEN_DLG_TAB_AB_OPP {
            get {
                return ResourceManager.GetString("GEN_DLG_TAB_AB_OPP", resourceCulture);
            }
        }

        public static string GEN_DLG_TAB_APPT_APPT {
            get {
                return ResourceManager.GetString("GEN_DLG_TAB_APPT_APPT", resourceCulture);
            }
        }

        public static string GEN_DLG_TAB_CS_CS {
            get {
                return ResourceManager.GetString("GEN_DLG_TAB_CS_CS", resourceCulture);
            }
        }

        public static string GEN_DLG_TAB_CS_DOCS {
            get {
                return ResourceManager.GetString("GEN_DLG_TAB_CS_DOCS", resourceCulture);
            }
        }

        public static string GEN_DLG_TAB_CS_NOTES {
            get {
                return ResourceManager.GetString("GEN_DLG_TAB_CS_NOTES", resourceCulture);
            }
        }

        public static string GEN_DLG_TAB_OPP_DOCS {
            get {
                return ResourceManager.GetString("GEN_DLG_TAB_OPP_DOCS", resourceCulture);
            }
        }

        public static string GEN_DLG_TAB_OPP_NOTES {
            get {
                return ResourceManager.GetString("GEN_DLG_TAB_OPP_NOTES", resourceCulture);
            }
        }

        public static string GEN_DLG_TAB_OPP_OPP {
            get {
                return ResourceManager.GetString("GEN_DLG_TAB_OPP_OPP", resourceCulture);
            }
        }

        public static string GEN_EMAIL_SEL_DEFAULT {
            get {
                return ResourceManager.GetString("GEN_EMAIL_SEL_DEFAULT", resourceCulture);
            }
        }

        public static string GEN_EMAIL_SET_DEFAULT {
            get {
                return ResourceManager.GetString("GEN_EMAIL_SET_DEFAULT", resourceCulture);
            }
        }

        public static string GEN_ENTRY_PICKER_ADD_EMAIL_RECIPIENT {
            get {
                return ResourceManager.GetString("GEN_ENTRY_PICKER_ADD_EMAIL_RECIPIENT", resourceCulture);
            }
        }

        public static string GEN_ENTRY_PICKER_COMPETITOR_ONLY {
            get {
                return ResourceManager.GetString("GEN_ENTRY_PICKER_COMPETITOR_ONLY", resourceCulture);
            }
        }

        public static string GEN_ENTRY_PICKER_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_ENTRY_PICKER_DIALOG_TITLE", resourceCulture);
            }
        }

        public static string GEN_ENTRY_PICKER_ENTIRES_AVAILABLE {
            get {
                return ResourceManager.GetString("GEN_ENTRY_PICKER_ENTIRES_AVAILABLE", resourceCulture);
            }
        }

        public static string GEN_ENTRY_PICKER_IGNORE_LEAD {
            get {
                return ResourceManager.GetString("GEN_ENTRY_PICKER_IGNORE_LEAD", resourceCulture);
            }
        }

        public static string GEN_ENTRY_PICKER_PARTNER_ONLY {
            get {
                return ResourceManager.GetString("GEN_ENTRY_PICKER_PARTNER_ONLY", resourceCulture);
            }
        }

        public static string GEN_ENTRY_PICKER_SEARCHING {
            get {
                return ResourceManager.GetString("GEN_ENTRY_PICKER_SEARCHING", resourceCulture);
            }
        }

        public static string GEN_ENTRY_PICKER_SEL_COMPETITOR {
            get {
                return ResourceManager.GetString("GEN_ENTRY_PICKER_SEL_COMPETITOR", resourceCulture);
            }
        }

        public static string GEN_ENTRY_PICKER_SEL_ENTRY {
            get {
                return ResourceManager.GetString("GEN_ENTRY_PICKER_SEL_ENTRY", resourceCulture);
            }
        }

        public static string GEN_ENTRY_PICKER_SEL_PARTNER {
            get {
                return ResourceManager.GetString("GEN_ENTRY_PICKER_SEL_PARTNER", resourceCulture);
            }
        }

        public static string GEN_ERR_MSG {
            get {
                return ResourceManager.GetString("GEN_ERR_MSG", resourceCulture);
            }
        }

        public static string GEN_EXP_ABOOK_PRINT_VIEW {
            get {
                return ResourceManager.GetString("GEN_EXP_ABOOK_PRINT_VIEW", resourceCulture);
            }
        }

        public static string GEN_EXP_MSG {
            get {
                return ResourceManager.GetString("GEN_EXP_MSG", resourceCulture);
            }
        }

        public static string GEN_EXP_UNABLE_DEL {
            get {
                return ResourceManager.GetString("GEN_EXP_UNABLE_DEL", resourceCulture);
            }
        }

        public static string GEN_GRID_REC_PER_PAGE {
            get {
                return ResourceManager.GetString("GEN_GRID_REC_PER_PAGE", resourceCulture);
            }
        }

        public static string GEN_HEADER_DATE {
            get {
                return ResourceManager.GetString("GEN_HEADER_DATE", resourceCulture);
            }
        }

        public static string GEN_HEADER_STATUS {
            get {
                return ResourceManager.GetString("GEN_HEADER_STATUS", resourceCulture);
            }
        }

        public static string GEN_INDIVIDUAL_PLURAL {
            get {
                return ResourceManager.GetString("GEN_INDIVIDUAL_PLURAL", resourceCulture);
            }
        }

        public static string GEN_INDIVIDUAL_SINGULAR {
            get {
                return ResourceManager.GetString("GEN_INDIVIDUAL_SINGULAR", resourceCulture);
            }
        }

        public static string GEN_KB_ACT_CREATOR_USER {
            get {
                return ResourceManager.GetString("GEN_KB_ACT_CREATOR_USER", resourceCulture);
            }
        }
    }
}
