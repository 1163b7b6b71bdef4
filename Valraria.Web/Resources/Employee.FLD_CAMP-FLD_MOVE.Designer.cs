#pragma warning disable 1591

namespace Resources {
    
    
    public partial class Employee {
        
        public static string FLD_CAMP_DLG_STAT_REVENUE {
            get {
                return ResourceManager.GetString("FLD_CAMP_DLG_STAT_REVENUE", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_DLG_STAT_START_DATE {
            get {
                return ResourceManager.GetString("FLD_CAMP_DLG_STAT_START_DATE", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_DLG_STAT_STATUS_TITLE {
            get {
                return ResourceManager.GetString("FLD_CAMP_DLG_STAT_STATUS_TITLE", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_DLG_STAT_SUSPEND {
            get {
                return ResourceManager.GetString("FLD_CAMP_DLG_STAT_SUSPEND", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_DLG_STAT_UPDATE {
            get {
                return ResourceManager.GetString("FLD_CAMP_DLG_STAT_UPDATE", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_DLG_SUBS_TITLE {
            get {
                return ResourceManager.GetString("FLD_CAMP_DLG_SUBS_TITLE", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_DLG_SUBS_TOTAL {
            get {
                return ResourceManager.GetString("FLD_CAMP_DLG_SUBS_TOTAL", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_DLG_SUBSGRID_COL_1 {
            get {
                return ResourceManager.GetString("FLD_CAMP_DLG_SUBSGRID_COL_1", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_DLG_SUBSGRID_COL_2 {
            get {
                return ResourceManager.GetString("FLD_CAMP_DLG_SUBSGRID_COL_2", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_DLG_SUBSGRID_COL_3 {
            get {
                return ResourceManager.GetString("FLD_CAMP_DLG_SUBSGRID_COL_3", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_DLG_TEST_STATUS {
            get {
                return ResourceManager.GetString("FLD_CAMP_DLG_TEST_STATUS", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_DLG_TEST_TITLE {
            get {
                return ResourceManager.GetString("FLD_CAMP_DLG_TEST_TITLE", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_KEY_FLD_FOR {
            get {
                return ResourceManager.GetString("FLD_CAMP_KEY_FLD_FOR", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_PROD_SERV {
            get {
                return ResourceManager.GetString("FLD_CAMP_PROD_SERV", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_PROP_CREATOR {
            get {
                return ResourceManager.GetString("FLD_CAMP_PROP_CREATOR", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_PROP_DATE_CREATED {
            get {
                return ResourceManager.GetString("FLD_CAMP_PROP_DATE_CREATED", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_PROP_DATE_MODIFIED {
            get {
                return ResourceManager.GetString("FLD_CAMP_PROP_DATE_MODIFIED", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_PROP_ID {
            get {
                return ResourceManager.GetString("FLD_CAMP_PROP_ID", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_PROP_MODIFIED_BY {
            get {
                return ResourceManager.GetString("FLD_CAMP_PROP_MODIFIED_BY", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_PROP_TIME_CREATED {
            get {
                return ResourceManager.GetString("FLD_CAMP_PROP_TIME_CREATED", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_PROP_TIME_MODIFIED {
            get {
                return ResourceManager.GetString("FLD_CAMP_PROP_TIME_MODIFIED", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_PROP_TYPE {
            get {
                return ResourceManager.GetString("FLD_CAMP_PROP_TYPE", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_READAB_DLG_COL_NAME {
            get {
                return ResourceManager.GetString("FLD_CAMP_READAB_DLG_COL_NAME", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_READAB_DLG_COL_STATUS {
            get {
                return ResourceManager.GetString("FLD_CAMP_READAB_DLG_COL_STATUS", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_READAB_DLG_OP_All {
            get {
                return ResourceManager.GetString("FLD_CAMP_READAB_DLG_OP_All", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_READAB_DLG_OP_ClickedThrough {
            get {
                return ResourceManager.GetString("FLD_CAMP_READAB_DLG_OP_ClickedThrough", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_READAB_DLG_OP_OpenedEmail {
            get {
                return ResourceManager.GetString("FLD_CAMP_READAB_DLG_OP_OpenedEmail", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_READAB_DLG_OP_Unsubscribed {
            get {
                return ResourceManager.GetString("FLD_CAMP_READAB_DLG_OP_Unsubscribed", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_READAB_DLG_OP_Unsuccessful {
            get {
                return ResourceManager.GetString("FLD_CAMP_READAB_DLG_OP_Unsuccessful", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_READAB_DLG_RETRIEVEAB_OPTION {
            get {
                return ResourceManager.GetString("FLD_CAMP_READAB_DLG_RETRIEVEAB_OPTION", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_READAB_DLG_SUBTITLE {
            get {
                return ResourceManager.GetString("FLD_CAMP_READAB_DLG_SUBTITLE", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_READAB_DLG_TEXT {
            get {
                return ResourceManager.GetString("FLD_CAMP_READAB_DLG_TEXT", resourceCulture);
            }
        }
        
        public static string FLD_CAMP_READAB_DLG_TITLE {
            get {
                return ResourceManager.GetString("FLD_CAMP_READAB_DLG_TITLE", resourceCulture);
            }
        }
        
        public static string FLD_CAMPAIGN_MESSAGE_BODY_OWNER {
            get {
                return ResourceManager.GetString("FLD_CAMPAIGN_MESSAGE_BODY_OWNER", resourceCulture);
            }
        }
        
        public static string FLD_CAMPTEMP_DLG_DESC {
            get {
                return ResourceManager.GetString("FLD_CAMPTEMP_DLG_DESC", resourceCulture);
            }
        }
        
        public static string FLD_CAMPTEMP_DLG_DURATION {
            get {
                return ResourceManager.GetString("FLD_CAMPTEMP_DLG_DURATION", resourceCulture);
            }
        }
        
        public static string FLD_CAMPTEMP_DLG_NAME {
            get {
                return ResourceManager.GetString("FLD_CAMPTEMP_DLG_NAME", resourceCulture);
            }
        }
        
        public static string FLD_CAMPTEMP_DLG_UNIT {
            get {
                return ResourceManager.GetString("FLD_CAMPTEMP_DLG_UNIT", resourceCulture);
            }
        }
        
        public static string FLD_CATALOG_COL_COLSETUP {
            get {
                return ResourceManager.GetString("FLD_CATALOG_COL_COLSETUP", resourceCulture);
            }
        }
        
        public static string FLD_CATALOG_COL_NAME {
            get {
                return ResourceManager.GetString("FLD_CATALOG_COL_NAME", resourceCulture);
            }
        }
        
        public static string FLD_CO_LIB_END_DATE {
            get {
                return ResourceManager.GetString("FLD_CO_LIB_END_DATE", resourceCulture);
            }
        }
        
        public static string FLD_CO_LIB_START_DATE {
            get {
                return ResourceManager.GetString("FLD_CO_LIB_START_DATE", resourceCulture);
            }
        }
        
        public static string FLD_CONFIRM_PSWD {
            get {
                return ResourceManager.GetString("FLD_CONFIRM_PSWD", resourceCulture);
            }
        }
        
        public static string FLD_COUNTRY {
            get {
                return ResourceManager.GetString("FLD_COUNTRY", resourceCulture);
            }
        }
        
        public static string FLD_CREATION_DATE {
            get {
                return ResourceManager.GetString("FLD_CREATION_DATE", resourceCulture);
            }
        }
        
        public static string FLD_CS_ARTICLE_NUM {
            get {
                return ResourceManager.GetString("FLD_CS_ARTICLE_NUM", resourceCulture);
            }
        }
        
        public static string FLD_CS_ASSIGNED_TO {
            get {
                return ResourceManager.GetString("FLD_CS_ASSIGNED_TO", resourceCulture);
            }
        }
        
        public static string FLD_CS_BILABLE_TIME {
            get {
                return ResourceManager.GetString("FLD_CS_BILABLE_TIME", resourceCulture);
            }
        }
        
        public static string FLD_CS_BILLING_TYPE {
            get {
                return ResourceManager.GetString("FLD_CS_BILLING_TYPE", resourceCulture);
            }
        }
        
        public static string FLD_CS_CASE_FEE {
            get {
                return ResourceManager.GetString("FLD_CS_CASE_FEE", resourceCulture);
            }
        }
        
        public static string FLD_CS_CATEGORIES {
            get {
                return ResourceManager.GetString("FLD_CS_CATEGORIES", resourceCulture);
            }
        }
        
        public static string FLD_CS_CO_IND {
            get {
                return ResourceManager.GetString("FLD_CS_CO_IND", resourceCulture);
            }
        }
        
        public static string FLD_CS_CONTACT {
            get {
                return ResourceManager.GetString("FLD_CS_CONTACT", resourceCulture);
            }
        }
        
        public static string FLD_CS_CONTACT_NAME {
            get {
                return ResourceManager.GetString("FLD_CS_CONTACT_NAME", resourceCulture);
            }
        }
        
        public static string FLD_CS_ELPASED_TIME {
            get {
                return ResourceManager.GetString("FLD_CS_ELPASED_TIME", resourceCulture);
            }
        }
        
        public static string FLD_CS_ESCALATE_TO {
            get {
                return ResourceManager.GetString("FLD_CS_ESCALATE_TO", resourceCulture);
            }
        }
        
        public static string FLD_CS_KEY_FLD_FOR {
            get {
                return ResourceManager.GetString("FLD_CS_KEY_FLD_FOR", resourceCulture);
            }
        }
        
        public static string FLD_CS_MONITOR_SEL_USERS {
            get {
                return ResourceManager.GetString("FLD_CS_MONITOR_SEL_USERS", resourceCulture);
            }
        }
        
        public static string FLD_CS_NOTE {
            get {
                return ResourceManager.GetString("FLD_CS_NOTE", resourceCulture);
            }
        }
        
        public static string FLD_CS_NUM {
            get {
                return ResourceManager.GetString("FLD_CS_NUM", resourceCulture);
            }
        }
        
        public static string FLD_CS_PROD_SERV {
            get {
                return ResourceManager.GetString("FLD_CS_PROD_SERV", resourceCulture);
            }
        }
        
        public static string FLD_CS_RESOLUTION_DATE {
            get {
                return ResourceManager.GetString("FLD_CS_RESOLUTION_DATE", resourceCulture);
            }
        }
        
        public static string FLD_CS_RESOLVE_ASSIGNED_TO {
            get {
                return ResourceManager.GetString("FLD_CS_RESOLVE_ASSIGNED_TO", resourceCulture);
            }
        }
        
        public static string FLD_CS_RESOLVED_BY {
            get {
                return ResourceManager.GetString("FLD_CS_RESOLVED_BY", resourceCulture);
            }
        }
        
        public static string FLD_CS_SOLUTION_NOTE {
            get {
                return ResourceManager.GetString("FLD_CS_SOLUTION_NOTE", resourceCulture);
            }
        }
        
        public static string FLD_CS_STATUS {
            get {
                return ResourceManager.GetString("FLD_CS_STATUS", resourceCulture);
            }
        }
        
        public static string FLD_CS_TITLE {
            get {
                return ResourceManager.GetString("FLD_CS_TITLE", resourceCulture);
            }
        }
        
        public static string FLD_CS_UNASSIGNED {
            get {
                return ResourceManager.GetString("FLD_CS_UNASSIGNED", resourceCulture);
            }
        }
        
        public static string FLD_DATE_FROM {
            get {
                return ResourceManager.GetString("FLD_DATE_FROM", resourceCulture);
            }
        }
        
        public static string FLD_DATE_TO {
            get {
                return ResourceManager.GetString("FLD_DATE_TO", resourceCulture);
            }
        }
        
        public static string FLD_DBWarn_NotAgain {
            get {
                return ResourceManager.GetString("FLD_DBWarn_NotAgain", resourceCulture);
            }
        }
        
        public static string FLD_DEPARTMENT {
            get {
                return ResourceManager.GetString("FLD_DEPARTMENT", resourceCulture);
            }
        }
        
        public static string FLD_DIVISION {
            get {
                return ResourceManager.GetString("FLD_DIVISION", resourceCulture);
            }
        }
        
        public static string FLD_DRAWMAP_CITY {
            get {
                return ResourceManager.GetString("FLD_DRAWMAP_CITY", resourceCulture);
            }
        }
        
        public static string FLD_DRAWMAP_COUNTRY {
            get {
                return ResourceManager.GetString("FLD_DRAWMAP_COUNTRY", resourceCulture);
            }
        }
        
        public static string FLD_DRAWMAP_STATE {
            get {
                return ResourceManager.GetString("FLD_DRAWMAP_STATE", resourceCulture);
            }
        }
        
        public static string FLD_DRAWMAP_STREET {
            get {
                return ResourceManager.GetString("FLD_DRAWMAP_STREET", resourceCulture);
            }
        }
        
        public static string FLD_DRAWMAP_ZIP {
            get {
                return ResourceManager.GetString("FLD_DRAWMAP_ZIP", resourceCulture);
            }
        }
        
        public static string FLD_EDIT_LIST_AVAILABLE {
            get {
                return ResourceManager.GetString("FLD_EDIT_LIST_AVAILABLE", resourceCulture);
            }
        }
        
        public static string FLD_EDIT_LIST_SELECTED {
            get {
                return ResourceManager.GetString("FLD_EDIT_LIST_SELECTED", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_ADDR1 {
            get {
                return ResourceManager.GetString("FLD_EMAIL_ADDR1", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_ADDR2 {
            get {
                return ResourceManager.GetString("FLD_EMAIL_ADDR2", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_ADDR3 {
            get {
                return ResourceManager.GetString("FLD_EMAIL_ADDR3", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_ATTACHMENT {
            get {
                return ResourceManager.GetString("FLD_EMAIL_ATTACHMENT", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_ATTACHMENT_ADD_FILE {
            get {
                return ResourceManager.GetString("FLD_EMAIL_ATTACHMENT_ADD_FILE", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_ATTACHMENT_ATTACH {
            get {
                return ResourceManager.GetString("FLD_EMAIL_ATTACHMENT_ATTACH", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_ATTACHMENT_CHOOSE_FILE {
            get {
                return ResourceManager.GetString("FLD_EMAIL_ATTACHMENT_CHOOSE_FILE", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_ATTACHMENT_CURRENT_LIST {
            get {
                return ResourceManager.GetString("FLD_EMAIL_ATTACHMENT_CURRENT_LIST", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_ATTACHMENTS {
            get {
                return ResourceManager.GetString("FLD_EMAIL_ATTACHMENTS", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_BCC {
            get {
                return ResourceManager.GetString("FLD_EMAIL_BCC", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_CC {
            get {
                return ResourceManager.GetString("FLD_EMAIL_CC", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_DESCRIPTION1 {
            get {
                return ResourceManager.GetString("FLD_EMAIL_DESCRIPTION1", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_DESCRIPTION2 {
            get {
                return ResourceManager.GetString("FLD_EMAIL_DESCRIPTION2", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_DESCRIPTION3 {
            get {
                return ResourceManager.GetString("FLD_EMAIL_DESCRIPTION3", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_FROM {
            get {
                return ResourceManager.GetString("FLD_EMAIL_FROM", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_INCLUDE_IN_NOTE {
            get {
                return ResourceManager.GetString("FLD_EMAIL_INCLUDE_IN_NOTE", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_LOGGING {
            get {
                return ResourceManager.GetString("FLD_EMAIL_LOGGING", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_SAVE_IN_DOC {
            get {
                return ResourceManager.GetString("FLD_EMAIL_SAVE_IN_DOC", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_SEARCHFORRECVFROM {
            get {
                return ResourceManager.GetString("FLD_EMAIL_SEARCHFORRECVFROM", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_SEARCHFORRECVFROM_GLOBAL {
            get {
                return ResourceManager.GetString("FLD_EMAIL_SEARCHFORRECVFROM_GLOBAL", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_SEARCHFORRECVFROM_MAX {
            get {
                return ResourceManager.GetString("FLD_EMAIL_SEARCHFORRECVFROM_MAX", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_SENT {
            get {
                return ResourceManager.GetString("FLD_EMAIL_SENT", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_SUBJECT {
            get {
                return ResourceManager.GetString("FLD_EMAIL_SUBJECT", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_TEXT_FOR_NOTE {
            get {
                return ResourceManager.GetString("FLD_EMAIL_TEXT_FOR_NOTE", resourceCulture);
            }
        }
        
        public static string FLD_EMAIL_TO {
            get {
                return ResourceManager.GetString("FLD_EMAIL_TO", resourceCulture);
            }
        }
        
        public static string FLD_EMAILLOGGING_ADDITIONAL_ENTRIES {
            get {
                return ResourceManager.GetString("FLD_EMAILLOGGING_ADDITIONAL_ENTRIES", resourceCulture);
            }
        }
        
        public static string FLD_EMAILLOGGING_ASSIGN_OTHERS {
            get {
                return ResourceManager.GetString("FLD_EMAILLOGGING_ASSIGN_OTHERS", resourceCulture);
            }
        }
        
        public static string FLD_EMAILLOGGING_COMPANY {
            get {
                return ResourceManager.GetString("FLD_EMAILLOGGING_COMPANY", resourceCulture);
            }
        }
        
        public static string FLD_EMAILLOGGING_DLG_TITLE {
            get {
                return ResourceManager.GetString("FLD_EMAILLOGGING_DLG_TITLE", resourceCulture);
            }
        }
        
        public static string FLD_EMAILLOGGING_EMAIL {
            get {
                return ResourceManager.GetString("FLD_EMAILLOGGING_EMAIL", resourceCulture);
            }
        }
        
        public static string FLD_EMAILLOGGING_ENTRIES_ASSIGNED {
            get {
                return ResourceManager.GetString("FLD_EMAILLOGGING_ENTRIES_ASSIGNED", resourceCulture);
            }
        }
        
        public static string FLD_EMAILLOGGING_ENTRIES_AVAILABLE {
            get {
                return ResourceManager.GetString("FLD_EMAILLOGGING_ENTRIES_AVAILABLE", resourceCulture);
            }
        }
        
        public static string FLD_EMAILLOGGING_IGNORE_LEADS {
            get {
                return ResourceManager.GetString("FLD_EMAILLOGGING_IGNORE_LEADS", resourceCulture);
            }
        }
        
        public static string FLD_EMAILLOGGING_LASTNAME {
            get {
                return ResourceManager.GetString("FLD_EMAILLOGGING_LASTNAME", resourceCulture);
            }
        }
        
        public static string FLD_EMAILLOGGING_LOG_NOTE {
            get {
                return ResourceManager.GetString("FLD_EMAILLOGGING_LOG_NOTE", resourceCulture);
            }
        }
        
        public static string FLD_EMAILLOGGING_NAME {
            get {
                return ResourceManager.GetString("FLD_EMAILLOGGING_NAME", resourceCulture);
            }
        }
        
        public static string FLD_EMAILLOGGING_SAVE_DOC {
            get {
                return ResourceManager.GetString("FLD_EMAILLOGGING_SAVE_DOC", resourceCulture);
            }
        }
        
        public static string FLD_EMAILLOGGING_SEARCH_FOR {
            get {
                return ResourceManager.GetString("FLD_EMAILLOGGING_SEARCH_FOR", resourceCulture);
            }
        }
        
        public static string FLD_EXTENSION {
            get {
                return ResourceManager.GetString("FLD_EXTENSION", resourceCulture);
            }
        }
        
        public static string FLD_EXTENSION_SHORT {
            get {
                return ResourceManager.GetString("FLD_EXTENSION_SHORT", resourceCulture);
            }
        }
        
        public static string FLD_FAV_LIST_DESCRIPTION {
            get {
                return ResourceManager.GetString("FLD_FAV_LIST_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string FLD_FAV_LIST_NUMBER {
            get {
                return ResourceManager.GetString("FLD_FAV_LIST_NUMBER", resourceCulture);
            }
        }
        
        public static string FLD_FAVLIST_ASS_COL_SETUP_NAME {
            get {
                return ResourceManager.GetString("FLD_FAVLIST_ASS_COL_SETUP_NAME", resourceCulture);
            }
        }
        
        public static string FLD_FAVLIST_ASS_COL_SETUP_SECT_TITLE {
            get {
                return ResourceManager.GetString("FLD_FAVLIST_ASS_COL_SETUP_SECT_TITLE", resourceCulture);
            }
        }
        
        public static string FLD_FIRST_NAME {
            get {
                return ResourceManager.GetString("FLD_FIRST_NAME", resourceCulture);
            }
        }
        
        public static string FLD_FLIST_COL_COLSETUP {
            get {
                return ResourceManager.GetString("FLD_FLIST_COL_COLSETUP", resourceCulture);
            }
        }
        
        public static string FLD_FLIST_COL_NAME {
            get {
                return ResourceManager.GetString("FLD_FLIST_COL_NAME", resourceCulture);
            }
        }
        
        public static string FLD_FULL_ACCESS {
            get {
                return ResourceManager.GetString("FLD_FULL_ACCESS", resourceCulture);
            }
        }
        
        public static string FLD_GOTO_DATE {
            get {
                return ResourceManager.GetString("FLD_GOTO_DATE", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_ACTIVITY {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_ACTIVITY", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_ASSIGN_TO {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_ASSIGN_TO", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_CARRY_FORWARD_UNFINISED_ACT {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_CARRY_FORWARD_UNFINISED_ACT", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_CO {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_CO", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_DATETIME {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_DATETIME", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_END_DATE {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_END_DATE", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_MANDATORY_FLD {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_MANDATORY_FLD", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_NAME {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_NAME", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_PRIOR_TO_TASK {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_PRIOR_TO_TASK", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_SCHEACTIVITY {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_SCHEACTIVITY", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_SHOW_DONE {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_SHOW_DONE", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_START_DATE {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_START_DATE", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_TASK {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_TASK", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_TEXT_SEARCH {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_TEXT_SEARCH", resourceCulture);
            }
        }
        
        public static string FLD_HOTLIST_TIME {
            get {
                return ResourceManager.GetString("FLD_HOTLIST_TIME", resourceCulture);
            }
        }
        
        public static string FLD_ID {
            get {
                return ResourceManager.GetString("FLD_ID", resourceCulture);
            }
        }
        
        public static string FLD_IMAP_EMAIL_PSWD {
            get {
                return ResourceManager.GetString("FLD_IMAP_EMAIL_PSWD", resourceCulture);
            }
        }
        
        public static string FLD_IMAP_EMAIL_SERVER {
            get {
                return ResourceManager.GetString("FLD_IMAP_EMAIL_SERVER", resourceCulture);
            }
        }
        
        public static string FLD_IMAP_EMAIL_USER_ID {
            get {
                return ResourceManager.GetString("FLD_IMAP_EMAIL_USER_ID", resourceCulture);
            }
        }
        
        public static string FLD_KB_ART_NUM {
            get {
                return ResourceManager.GetString("FLD_KB_ART_NUM", resourceCulture);
            }
        }
        
        public static string FLD_KB_CATEGORIES {
            get {
                return ResourceManager.GetString("FLD_KB_CATEGORIES", resourceCulture);
            }
        }
        
        public static string FLD_KB_CATEGORY {
            get {
                return ResourceManager.GetString("FLD_KB_CATEGORY", resourceCulture);
            }
        }
        
        public static string FLD_KB_CREATOR {
            get {
                return ResourceManager.GetString("FLD_KB_CREATOR", resourceCulture);
            }
        }
        
        public static string FLD_KB_FILE_TYPE {
            get {
                return ResourceManager.GetString("FLD_KB_FILE_TYPE", resourceCulture);
            }
        }
        
        public static string FLD_KB_KEYWORD {
            get {
                return ResourceManager.GetString("FLD_KB_KEYWORD", resourceCulture);
            }
        }
        
        public static string FLD_KB_LAST_MODIFIED {
            get {
                return ResourceManager.GetString("FLD_KB_LAST_MODIFIED", resourceCulture);
            }
        }
        
        public static string FLD_KB_OWNER {
            get {
                return ResourceManager.GetString("FLD_KB_OWNER", resourceCulture);
            }
        }
        
        public static string FLD_KB_PHRASE {
            get {
                return ResourceManager.GetString("FLD_KB_PHRASE", resourceCulture);
            }
        }
        
        public static string FLD_KB_PROD_SERV {
            get {
                return ResourceManager.GetString("FLD_KB_PROD_SERV", resourceCulture);
            }
        }
        
        public static string FLD_KB_PRODUCT {
            get {
                return ResourceManager.GetString("FLD_KB_PRODUCT", resourceCulture);
            }
        }
        
        public static string FLD_KB_SEARCH_ART_BODY {
            get {
                return ResourceManager.GetString("FLD_KB_SEARCH_ART_BODY", resourceCulture);
            }
        }
        
        public static string FLD_KB_SEARCH_ART_BODY_LABEL {
            get {
                return ResourceManager.GetString("FLD_KB_SEARCH_ART_BODY_LABEL", resourceCulture);
            }
        }
        
        public static string FLD_KB_STATUS {
            get {
                return ResourceManager.GetString("FLD_KB_STATUS", resourceCulture);
            }
        }
        
        public static string FLD_KB_TITLE {
            get {
                return ResourceManager.GetString("FLD_KB_TITLE", resourceCulture);
            }
        }
        
        public static string FLD_LAST_NAME {
            get {
                return ResourceManager.GetString("FLD_LAST_NAME", resourceCulture);
            }
        }
        
        public static string FLD_MAIL_ADDR_ADDR1 {
            get {
                return ResourceManager.GetString("FLD_MAIL_ADDR_ADDR1", resourceCulture);
            }
        }
        
        public static string FLD_MAIL_ADDR_ADDR2 {
            get {
                return ResourceManager.GetString("FLD_MAIL_ADDR_ADDR2", resourceCulture);
            }
        }
        
        public static string FLD_MAIL_ADDR_CITY_TOWN {
            get {
                return ResourceManager.GetString("FLD_MAIL_ADDR_CITY_TOWN", resourceCulture);
            }
        }
        
        public static string FLD_MAIL_ADDR_COUNTRY {
            get {
                return ResourceManager.GetString("FLD_MAIL_ADDR_COUNTRY", resourceCulture);
            }
        }
        
        public static string FLD_MAIL_ADDR_DESCRIPTION {
            get {
                return ResourceManager.GetString("FLD_MAIL_ADDR_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string FLD_MAIL_ADDR_STATE_PROV {
            get {
                return ResourceManager.GetString("FLD_MAIL_ADDR_STATE_PROV", resourceCulture);
            }
        }
        
        public static string FLD_MAIL_ADDR_ZIP_POSTCODE {
            get {
                return ResourceManager.GetString("FLD_MAIL_ADDR_ZIP_POSTCODE", resourceCulture);
            }
        }
        
        public static string FLD_MAILING_ADDRESS_DESCRIPTION_AND_DETAILS {
            get {
                return ResourceManager.GetString("FLD_MAILING_ADDRESS_DESCRIPTION_AND_DETAILS", resourceCulture);
            }
        }
        
        public static string FLD_MOVE_CONTACT_OPTIONS {
            get {
                return ResourceManager.GetString("FLD_MOVE_CONTACT_OPTIONS", resourceCulture);
            }
        }
        
        public static string FLD_MOVE_CONTACT_SOURCE_ENTRY {
            get {
                return ResourceManager.GetString("FLD_MOVE_CONTACT_SOURCE_ENTRY", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
