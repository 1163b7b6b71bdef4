#pragma warning disable 1591

namespace Resources {
    
    
    public partial class Employee {
        
        public static string GEN_VIEW_FAV_LIST {
            get {
                return ResourceManager.GetString("GEN_VIEW_FAV_LIST", resourceCulture);
            }
        }
        
        public static string GEN_VIEW_LAST_SEARCH {
            get {
                return ResourceManager.GetString("GEN_VIEW_LAST_SEARCH", resourceCulture);
            }
        }
        
        public static string GEN_VIEW_LIST_LAST_SESSION {
            get {
                return ResourceManager.GetString("GEN_VIEW_LIST_LAST_SESSION", resourceCulture);
            }
        }
        
        public static string GEN_VIEW_SAVED_SEARCH {
            get {
                return ResourceManager.GetString("GEN_VIEW_SAVED_SEARCH", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_BOARD_STATUS {
            get {
                return ResourceManager.GetString("GEN_WABOUT_BOARD_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_CHK_USER_CAL {
            get {
                return ResourceManager.GetString("GEN_WABOUT_CHK_USER_CAL", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_COL_AB_ENTRY {
            get {
                return ResourceManager.GetString("GEN_WABOUT_COL_AB_ENTRY", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_COL_NAME {
            get {
                return ResourceManager.GetString("GEN_WABOUT_COL_NAME", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_COL_REMARK {
            get {
                return ResourceManager.GetString("GEN_WABOUT_COL_REMARK", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_COL_STATUS {
            get {
                return ResourceManager.GetString("GEN_WABOUT_COL_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_COL_USER {
            get {
                return ResourceManager.GetString("GEN_WABOUT_COL_USER", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_DETAILS_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_WABOUT_DETAILS_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_WABOUT_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_DIALOG_USER_LIST {
            get {
                return ResourceManager.GetString("GEN_WABOUT_DIALOG_USER_LIST", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_IN {
            get {
                return ResourceManager.GetString("GEN_WABOUT_IN", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_OUT {
            get {
                return ResourceManager.GetString("GEN_WABOUT_OUT", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_REMARK {
            get {
                return ResourceManager.GetString("GEN_WABOUT_REMARK", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_SHOW_OUT_ONLY {
            get {
                return ResourceManager.GetString("GEN_WABOUT_SHOW_OUT_ONLY", resourceCulture);
            }
        }
        
        public static string GEN_WABOUT_USER {
            get {
                return ResourceManager.GetString("GEN_WABOUT_USER", resourceCulture);
            }
        }
        
        public static string GEN_WAIT_TITLE {
            get {
                return ResourceManager.GetString("GEN_WAIT_TITLE", resourceCulture);
            }
        }
        
        public static string MNU_AB_EDIT_CONVERT_CON2IND {
            get {
                return ResourceManager.GetString("MNU_AB_EDIT_CONVERT_CON2IND", resourceCulture);
            }
        }
        
        public static string MNU_AB_EDIT_CONVERT_IND2CMP {
            get {
                return ResourceManager.GetString("MNU_AB_EDIT_CONVERT_IND2CMP", resourceCulture);
            }
        }
        
        public static string MNU_AB_MAKECALL {
            get {
                return ResourceManager.GetString("MNU_AB_MAKECALL", resourceCulture);
            }
        }
        
        public static string MNU_AB_RECVCALL {
            get {
                return ResourceManager.GetString("MNU_AB_RECVCALL", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_ACCESS {
            get {
                return ResourceManager.GetString("MNU_ABOOK_ACCESS", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_ACTIONS {
            get {
                return ResourceManager.GetString("MNU_ABOOK_ACTIONS", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_ADD_CO {
            get {
                return ResourceManager.GetString("MNU_ABOOK_ADD_CO", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_ADD_CO_LEAD {
            get {
                return ResourceManager.GetString("MNU_ABOOK_ADD_CO_LEAD", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_ADD_CONTACT_LEAD {
            get {
                return ResourceManager.GetString("MNU_ABOOK_ADD_CONTACT_LEAD", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_ADD_IND {
            get {
                return ResourceManager.GetString("MNU_ABOOK_ADD_IND", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_ADD_IND_LEAD {
            get {
                return ResourceManager.GetString("MNU_ABOOK_ADD_IND_LEAD", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_ADD_NEW_ENTRY {
            get {
                return ResourceManager.GetString("MNU_ABOOK_ADD_NEW_ENTRY", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_ADDR_LINE1 {
            get {
                return ResourceManager.GetString("MNU_ABOOK_ADDR_LINE1", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_ADDR_LINE2 {
            get {
                return ResourceManager.GetString("MNU_ABOOK_ADDR_LINE2", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_CITY {
            get {
                return ResourceManager.GetString("MNU_ABOOK_CITY", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_CO {
            get {
                return ResourceManager.GetString("MNU_ABOOK_CO", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_CONTACT_FOR {
            get {
                return ResourceManager.GetString("MNU_ABOOK_CONTACT_FOR", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_CREATE_OPPT {
            get {
                return ResourceManager.GetString("MNU_ABOOK_CREATE_OPPT", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_EDIT {
            get {
                return ResourceManager.GetString("MNU_ABOOK_EDIT", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_EMAIL {
            get {
                return ResourceManager.GetString("MNU_ABOOK_EMAIL", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_FNAME {
            get {
                return ResourceManager.GetString("MNU_ABOOK_FNAME", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_ID {
            get {
                return ResourceManager.GetString("MNU_ABOOK_ID", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_LNAME {
            get {
                return ResourceManager.GetString("MNU_ABOOK_LNAME", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_MERGE_SEL_ENTRY {
            get {
                return ResourceManager.GetString("MNU_ABOOK_MERGE_SEL_ENTRY", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_OPEN_SEL_ENTRY {
            get {
                return ResourceManager.GetString("MNU_ABOOK_OPEN_SEL_ENTRY", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_PHONE {
            get {
                return ResourceManager.GetString("MNU_ABOOK_PHONE", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_PRINT {
            get {
                return ResourceManager.GetString("MNU_ABOOK_PRINT", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_SEARCH {
            get {
                return ResourceManager.GetString("MNU_ABOOK_SEARCH", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_STATE {
            get {
                return ResourceManager.GetString("MNU_ABOOK_STATE", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_TERRITORY_MGMT {
            get {
                return ResourceManager.GetString("MNU_ABOOK_TERRITORY_MGMT", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_VIEW {
            get {
                return ResourceManager.GetString("MNU_ABOOK_VIEW", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_VIEW_FAV_LIST {
            get {
                return ResourceManager.GetString("MNU_ABOOK_VIEW_FAV_LIST", resourceCulture);
            }
        }
        
        public static string MNU_ABOOK_ZIP {
            get {
                return ResourceManager.GetString("MNU_ABOOK_ZIP", resourceCulture);
            }
        }
        
        public static string MNU_ACT_ACTION_PLAN_ACTIVITIES {
            get {
                return ResourceManager.GetString("MNU_ACT_ACTION_PLAN_ACTIVITIES", resourceCulture);
            }
        }
        
        public static string MNU_ACT_ALL_APPT_TASK {
            get {
                return ResourceManager.GetString("MNU_ACT_ALL_APPT_TASK", resourceCulture);
            }
        }
        
        public static string MNU_ACT_CARRY_FORWARD {
            get {
                return ResourceManager.GetString("MNU_ACT_CARRY_FORWARD", resourceCulture);
            }
        }
        
        public static string MNU_ACT_CLEARAPLIST {
            get {
                return ResourceManager.GetString("MNU_ACT_CLEARAPLIST", resourceCulture);
            }
        }
        
        public static string MNU_ACT_CUSTOM_FILTER {
            get {
                return ResourceManager.GetString("MNU_ACT_CUSTOM_FILTER", resourceCulture);
            }
        }
        
        public static string MNU_ACT_DISPALLAP {
            get {
                return ResourceManager.GetString("MNU_ACT_DISPALLAP", resourceCulture);
            }
        }
        
        public static string MNU_ACT_FILTERPLANLIST {
            get {
                return ResourceManager.GetString("MNU_ACT_FILTERPLANLIST", resourceCulture);
            }
        }
        
        public static string MNU_ACT_NEXT_WEEK {
            get {
                return ResourceManager.GetString("MNU_ACT_NEXT_WEEK", resourceCulture);
            }
        }
        
        public static string MNU_ACT_THIS_WEEK {
            get {
                return ResourceManager.GetString("MNU_ACT_THIS_WEEK", resourceCulture);
            }
        }
        
        public static string MNU_ADD_APPT {
            get {
                return ResourceManager.GetString("MNU_ADD_APPT", resourceCulture);
            }
        }
        
        public static string MNU_ADD_TASK {
            get {
                return ResourceManager.GetString("MNU_ADD_TASK", resourceCulture);
            }
        }
        
        public static string MNU_ADD_TO_FAV_LIST {
            get {
                return ResourceManager.GetString("MNU_ADD_TO_FAV_LIST", resourceCulture);
            }
        }
        
        public static string MNU_ADV_SEARCH_NARROW_LIST {
            get {
                return ResourceManager.GetString("MNU_ADV_SEARCH_NARROW_LIST", resourceCulture);
            }
        }
        
        public static string MNU_ADV_SEARCH_REPLACE_LIST {
            get {
                return ResourceManager.GetString("MNU_ADV_SEARCH_REPLACE_LIST", resourceCulture);
            }
        }
        
        public static string MNU_ALL_FIELDS {
            get {
                return ResourceManager.GetString("MNU_ALL_FIELDS", resourceCulture);
            }
        }
        
        public static string MNU_APPT_ADD {
            get {
                return ResourceManager.GetString("MNU_APPT_ADD", resourceCulture);
            }
        }
        
        public static string MNU_APPT_DEL_SEL {
            get {
                return ResourceManager.GetString("MNU_APPT_DEL_SEL", resourceCulture);
            }
        }
        
        public static string MNU_CAL_EDIT {
            get {
                return ResourceManager.GetString("MNU_CAL_EDIT", resourceCulture);
            }
        }
        
        public static string MNU_CAL_VIEW {
            get {
                return ResourceManager.GetString("MNU_CAL_VIEW", resourceCulture);
            }
        }
        
        public static string MNU_CALENDAR_PRINT {
            get {
                return ResourceManager.GetString("MNU_CALENDAR_PRINT", resourceCulture);
            }
        }
        
        public static string MNU_CALENDAR_PRINT_DETAILS {
            get {
                return ResourceManager.GetString("MNU_CALENDAR_PRINT_DETAILS", resourceCulture);
            }
        }
        
        public static string MNU_CALENDAR_PRINT_SUMMARY {
            get {
                return ResourceManager.GetString("MNU_CALENDAR_PRINT_SUMMARY", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_ACT_ABS {
            get {
                return ResourceManager.GetString("MNU_CAMP_ACT_ABS", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_ACT_ABS_BY_ACT {
            get {
                return ResourceManager.GetString("MNU_CAMP_ACT_ABS_BY_ACT", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_ACT_ABS_BY_CLICKED_THROUGH {
            get {
                return ResourceManager.GetString("MNU_CAMP_ACT_ABS_BY_CLICKED_THROUGH", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_ACT_ABS_BY_OPENED_EMAILS {
            get {
                return ResourceManager.GetString("MNU_CAMP_ACT_ABS_BY_OPENED_EMAILS", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_ACT_ABS_BY_UNSUBSCRIBED {
            get {
                return ResourceManager.GetString("MNU_CAMP_ACT_ABS_BY_UNSUBSCRIBED", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_ACT_SCH_TODO {
            get {
                return ResourceManager.GetString("MNU_CAMP_ACT_SCH_TODO", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_ACT_UNSUCCESSFUL_ABS {
            get {
                return ResourceManager.GetString("MNU_CAMP_ACT_UNSUCCESSFUL_ABS", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_ACTIONS {
            get {
                return ResourceManager.GetString("MNU_CAMP_ACTIONS", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_EDIT {
            get {
                return ResourceManager.GetString("MNU_CAMP_EDIT", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_EDIT_ADD_AUTOCAMP {
            get {
                return ResourceManager.GetString("MNU_CAMP_EDIT_ADD_AUTOCAMP", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_FILTER_ALLCAMPS {
            get {
                return ResourceManager.GetString("MNU_CAMP_FILTER_ALLCAMPS", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_FILTER_CURCAMPS {
            get {
                return ResourceManager.GetString("MNU_CAMP_FILTER_CURCAMPS", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_FILTER_MYCAMPS {
            get {
                return ResourceManager.GetString("MNU_CAMP_FILTER_MYCAMPS", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_FILTER_MYCURCAMPS {
            get {
                return ResourceManager.GetString("MNU_CAMP_FILTER_MYCURCAMPS", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_SEARCH {
            get {
                return ResourceManager.GetString("MNU_CAMP_SEARCH", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_SEARCH_ALL {
            get {
                return ResourceManager.GetString("MNU_CAMP_SEARCH_ALL", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_SEARCH_COMP_DATE {
            get {
                return ResourceManager.GetString("MNU_CAMP_SEARCH_COMP_DATE", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_SEARCH_COMP_REASON {
            get {
                return ResourceManager.GetString("MNU_CAMP_SEARCH_COMP_REASON", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_SEARCH_CREATOR {
            get {
                return ResourceManager.GetString("MNU_CAMP_SEARCH_CREATOR", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_SEARCH_ID {
            get {
                return ResourceManager.GetString("MNU_CAMP_SEARCH_ID", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_SEARCH_NAME {
            get {
                return ResourceManager.GetString("MNU_CAMP_SEARCH_NAME", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_SEARCH_REVENUE {
            get {
                return ResourceManager.GetString("MNU_CAMP_SEARCH_REVENUE", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_SEARCH_STATUS {
            get {
                return ResourceManager.GetString("MNU_CAMP_SEARCH_STATUS", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_SEARCH_TEMPLATE {
            get {
                return ResourceManager.GetString("MNU_CAMP_SEARCH_TEMPLATE", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_VIEW {
            get {
                return ResourceManager.GetString("MNU_CAMP_VIEW", resourceCulture);
            }
        }
        
        public static string MNU_CAMP_VIEW_CLEARLIST {
            get {
                return ResourceManager.GetString("MNU_CAMP_VIEW_CLEARLIST", resourceCulture);
            }
        }
        
        public static string MNU_CASE_SELECTOR_BASIC_FIELDS {
            get {
                return ResourceManager.GetString("MNU_CASE_SELECTOR_BASIC_FIELDS", resourceCulture);
            }
        }
        
        public static string MNU_CASE_SELECTOR_MATCHING_EMAIL_ADDRESS {
            get {
                return ResourceManager.GetString("MNU_CASE_SELECTOR_MATCHING_EMAIL_ADDRESS", resourceCulture);
            }
        }
        
        public static string MNU_CLEAR_UNDO {
            get {
                return ResourceManager.GetString("MNU_CLEAR_UNDO", resourceCulture);
            }
        }
        
        public static string MNU_CO_LIB_ACTIONS {
            get {
                return ResourceManager.GetString("MNU_CO_LIB_ACTIONS", resourceCulture);
            }
        }
        
        public static string MNU_CO_LIB_AUTHOR {
            get {
                return ResourceManager.GetString("MNU_CO_LIB_AUTHOR", resourceCulture);
            }
        }
        
        public static string MNU_CO_LIB_CREATION_DATE {
            get {
                return ResourceManager.GetString("MNU_CO_LIB_CREATION_DATE", resourceCulture);
            }
        }
        
        public static string MNU_CO_LIB_DL_DOC {
            get {
                return ResourceManager.GetString("MNU_CO_LIB_DL_DOC", resourceCulture);
            }
        }
        
        public static string MNU_CO_LIB_EMAIL_DOC {
            get {
                return ResourceManager.GetString("MNU_CO_LIB_EMAIL_DOC", resourceCulture);
            }
        }
        
        public static string MNU_CO_LIB_FILENAME {
            get {
                return ResourceManager.GetString("MNU_CO_LIB_FILENAME", resourceCulture);
            }
        }
        
        public static string MNU_CO_LIB_LAST_MODIFIED_DATE {
            get {
                return ResourceManager.GetString("MNU_CO_LIB_LAST_MODIFIED_DATE", resourceCulture);
            }
        }
        
        public static string MNU_CO_LIB_SEARCH {
            get {
                return ResourceManager.GetString("MNU_CO_LIB_SEARCH", resourceCulture);
            }
        }
        
        public static string MNU_CO_LIB_SEARCH_ENTIRE_LIB {
            get {
                return ResourceManager.GetString("MNU_CO_LIB_SEARCH_ENTIRE_LIB", resourceCulture);
            }
        }
        
        public static string MNU_CO_LIB_SEARCH_FOLDERS {
            get {
                return ResourceManager.GetString("MNU_CO_LIB_SEARCH_FOLDERS", resourceCulture);
            }
        }
        
        public static string MNU_CO_NAME {
            get {
                return ResourceManager.GetString("MNU_CO_NAME", resourceCulture);
            }
        }
        
        public static string MNU_COL_SETUP {
            get {
                return ResourceManager.GetString("MNU_COL_SETUP", resourceCulture);
            }
        }
        
        public static string MNU_COLORING_RULES {
            get {
                return ResourceManager.GetString("MNU_COLORING_RULES", resourceCulture);
            }
        }
        
        public static string MNU_CREATE_CS_CASE {
            get {
                return ResourceManager.GetString("MNU_CREATE_CS_CASE", resourceCulture);
            }
        }
        
        public static string MNU_CREATE_OPP {
            get {
                return ResourceManager.GetString("MNU_CREATE_OPP", resourceCulture);
            }
        }
        
        public static string MNU_CS_ACTIONS {
            get {
                return ResourceManager.GetString("MNU_CS_ACTIONS", resourceCulture);
            }
        }
        
        public static string MNU_CS_BASIC_FLD {
            get {
                return ResourceManager.GetString("MNU_CS_BASIC_FLD", resourceCulture);
            }
        }
        
        public static string MNU_CS_CREATOR {
            get {
                return ResourceManager.GetString("MNU_CS_CREATOR", resourceCulture);
            }
        }
        
        public static string MNU_CS_EDIT {
            get {
                return ResourceManager.GetString("MNU_CS_EDIT", resourceCulture);
            }
        }
        
        public static string MNU_CS_MONITORING {
            get {
                return ResourceManager.GetString("MNU_CS_MONITORING", resourceCulture);
            }
        }
        
        public static string MNU_CS_NEXT_WEEK {
            get {
                return ResourceManager.GetString("MNU_CS_NEXT_WEEK", resourceCulture);
            }
        }
        
        public static string MNU_CS_NUM {
            get {
                return ResourceManager.GetString("MNU_CS_NUM", resourceCulture);
            }
        }
        
        public static string MNU_CS_OWNER {
            get {
                return ResourceManager.GetString("MNU_CS_OWNER", resourceCulture);
            }
        }
        
        public static string MNU_CS_SEARCH {
            get {
                return ResourceManager.GetString("MNU_CS_SEARCH", resourceCulture);
            }
        }
        
        public static string MNU_CS_SEARCH_DAY {
            get {
                return ResourceManager.GetString("MNU_CS_SEARCH_DAY", resourceCulture);
            }
        }
        
        public static string MNU_CS_SEARCH_HOUR {
            get {
                return ResourceManager.GetString("MNU_CS_SEARCH_HOUR", resourceCulture);
            }
        }
        
        public static string MNU_CS_SEARCH_MONTH {
            get {
                return ResourceManager.GetString("MNU_CS_SEARCH_MONTH", resourceCulture);
            }
        }
        
        public static string MNU_CS_SEARCH_YEAR {
            get {
                return ResourceManager.GetString("MNU_CS_SEARCH_YEAR", resourceCulture);
            }
        }
        
        public static string MNU_CS_THIS_WEEK {
            get {
                return ResourceManager.GetString("MNU_CS_THIS_WEEK", resourceCulture);
            }
        }
        
        public static string MNU_CS_VIEW {
            get {
                return ResourceManager.GetString("MNU_CS_VIEW", resourceCulture);
            }
        }
        
        public static string MNU_DEFAULT_ENTRY {
            get {
                return ResourceManager.GetString("MNU_DEFAULT_ENTRY", resourceCulture);
            }
        }
        
        public static string MNU_DEFAULT_NOTE {
            get {
                return ResourceManager.GetString("MNU_DEFAULT_NOTE", resourceCulture);
            }
        }
        
        public static string MNU_DEL_SEL_ENTRIES {
            get {
                return ResourceManager.GetString("MNU_DEL_SEL_ENTRIES", resourceCulture);
            }
        }
        
        public static string MNU_DEL_SEL_TASK {
            get {
                return ResourceManager.GetString("MNU_DEL_SEL_TASK", resourceCulture);
            }
        }
        
        public static string MNU_DISSELECT_ALL {
            get {
                return ResourceManager.GetString("MNU_DISSELECT_ALL", resourceCulture);
            }
        }
        
        public static string MNU_DRAWMAP {
            get {
                return ResourceManager.GetString("MNU_DRAWMAP", resourceCulture);
            }
        }
        
        public static string MNU_EDIT_DELETE {
            get {
                return ResourceManager.GetString("MNU_EDIT_DELETE", resourceCulture);
            }
        }
        
        public static string MNU_EDIT_DELETE_CUR_AB {
            get {
                return ResourceManager.GetString("MNU_EDIT_DELETE_CUR_AB", resourceCulture);
            }
        }
        
        public static string MNU_EDIT_DELETE_CUR_CAMP {
            get {
                return ResourceManager.GetString("MNU_EDIT_DELETE_CUR_CAMP", resourceCulture);
            }
        }
        
        public static string MNU_EDIT_DELETE_CUR_CASE {
            get {
                return ResourceManager.GetString("MNU_EDIT_DELETE_CUR_CASE", resourceCulture);
            }
        }
        
        public static string MNU_EDIT_DELETE_CUR_OPP {
            get {
                return ResourceManager.GetString("MNU_EDIT_DELETE_CUR_OPP", resourceCulture);
            }
        }
        
        public static string MNU_EDIT_DELETE_SEL_AB_1 {
            get {
                return ResourceManager.GetString("MNU_EDIT_DELETE_SEL_AB_1", resourceCulture);
            }
        }
        
        public static string MNU_EDIT_DELETE_SEL_AB_n {
            get {
                return ResourceManager.GetString("MNU_EDIT_DELETE_SEL_AB_n", resourceCulture);
            }
        }
        
        public static string MNU_EDIT_DELETE_SEL_CAMP_1 {
            get {
                return ResourceManager.GetString("MNU_EDIT_DELETE_SEL_CAMP_1", resourceCulture);
            }
        }
        
        public static string MNU_EDIT_DELETE_SEL_CAMP_n {
            get {
                return ResourceManager.GetString("MNU_EDIT_DELETE_SEL_CAMP_n", resourceCulture);
            }
        }
        
        public static string MNU_EDIT_DELETE_SEL_CASE_1 {
            get {
                return ResourceManager.GetString("MNU_EDIT_DELETE_SEL_CASE_1", resourceCulture);
            }
        }
        
        public static string MNU_EDIT_DELETE_SEL_CASE_n {
            get {
                return ResourceManager.GetString("MNU_EDIT_DELETE_SEL_CASE_n", resourceCulture);
            }
        }
        
        public static string MNU_EDIT_DELETE_SEL_OPP_1 {
            get {
                return ResourceManager.GetString("MNU_EDIT_DELETE_SEL_OPP_1", resourceCulture);
            }
        }
        
        public static string MNU_EDIT_DELETE_SEL_OPP_n {
            get {
                return ResourceManager.GetString("MNU_EDIT_DELETE_SEL_OPP_n", resourceCulture);
            }
        }
        
        public static string MNU_EDIT_MAKE_SELECTED_LIST_CURRENT {
            get {
                return ResourceManager.GetString("MNU_EDIT_MAKE_SELECTED_LIST_CURRENT", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_COMPOSE {
            get {
                return ResourceManager.GetString("MNU_EMAIL_COMPOSE", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_CREATEAPPT {
            get {
                return ResourceManager.GetString("MNU_EMAIL_CREATEAPPT", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_CREATECASE {
            get {
                return ResourceManager.GetString("MNU_EMAIL_CREATECASE", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_CREATEPERSONALAPPT {
            get {
                return ResourceManager.GetString("MNU_EMAIL_CREATEPERSONALAPPT", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_CREATEPERSONALTASK {
            get {
                return ResourceManager.GetString("MNU_EMAIL_CREATEPERSONALTASK", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_CREATETASK {
            get {
                return ResourceManager.GetString("MNU_EMAIL_CREATETASK", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_DELETE {
            get {
                return ResourceManager.GetString("MNU_EMAIL_DELETE", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_DESELECTALL {
            get {
                return ResourceManager.GetString("MNU_EMAIL_DESELECTALL", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_EDIT {
            get {
                return ResourceManager.GetString("MNU_EMAIL_EDIT", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_FILTER_DATE {
            get {
                return ResourceManager.GetString("MNU_EMAIL_FILTER_DATE", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_FILTER_DATE_VALUE_ALL {
            get {
                return ResourceManager.GetString("MNU_EMAIL_FILTER_DATE_VALUE_ALL", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_FILTER_DATE_VALUE_THISMONTH {
            get {
                return ResourceManager.GetString("MNU_EMAIL_FILTER_DATE_VALUE_THISMONTH", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_FILTER_DATE_VALUE_THISWEEK {
            get {
                return ResourceManager.GetString("MNU_EMAIL_FILTER_DATE_VALUE_THISWEEK", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_FILTER_DATE_VALUE_TODAY {
            get {
                return ResourceManager.GetString("MNU_EMAIL_FILTER_DATE_VALUE_TODAY", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_FILTER_DATE_VALUE_YESTERDAY {
            get {
                return ResourceManager.GetString("MNU_EMAIL_FILTER_DATE_VALUE_YESTERDAY", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_FILTER_SHOW_ADDRESSBOOK_ENTRY {
            get {
                return ResourceManager.GetString("MNU_EMAIL_FILTER_SHOW_ADDRESSBOOK_ENTRY", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_FILTER_SHOW_PREVIEW {
            get {
                return ResourceManager.GetString("MNU_EMAIL_FILTER_SHOW_PREVIEW", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_FILTER_SHOW_UNREAD_ONLY {
            get {
                return ResourceManager.GetString("MNU_EMAIL_FILTER_SHOW_UNREAD_ONLY", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_FILTER_SUBJECT {
            get {
                return ResourceManager.GetString("MNU_EMAIL_FILTER_SUBJECT", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_FLAGCLEAR {
            get {
                return ResourceManager.GetString("MNU_EMAIL_FLAGCLEAR", resourceCulture);
            }
        }
        
        public static string MNU_EMAIL_FLAGCOMPLETE {
            get {
                return ResourceManager.GetString("MNU_EMAIL_FLAGCOMPLETE", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
