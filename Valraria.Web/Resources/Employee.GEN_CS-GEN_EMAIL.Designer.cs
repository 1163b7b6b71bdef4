namespace Resources
{
    public partial class Employee
    {
        public static string GEN_CS_RELATED_KB_ART
        {
            get { return ResourceManager.GetString("GEN_CS_RELATED_KB_ART", resourceCulture); }
        }

        public static string GEN_CS_REMOVE_FROM_FAV_LIST
        {
            get { return ResourceManager.GetString("GEN_CS_REMOVE_FROM_FAV_LIST", resourceCulture); }
        }

        public static string GEN_CS_RESOLVE
        {
            get { return ResourceManager.GetString("GEN_CS_RESOLVE", resourceCulture); }
        }

        public static string GEN_CS_RESOLVE_BILLING_TIME
        {
            get { return ResourceManager.GetString("GEN_CS_RESOLVE_BILLING_TIME", resourceCulture); }
        }

        public static string GEN_CS_RESOLVE_CURR
        {
            get { return ResourceManager.GetString("GEN_CS_RESOLVE_CURR", resourceCulture); }
        }

        public static string GEN_CS_RESOLVE_FEE
        {
            get { return ResourceManager.GetString("GEN_CS_RESOLVE_FEE", resourceCulture); }
        }

        public static string GEN_CS_RESOLVE_PAGE_TITLE
        {
            get { return ResourceManager.GetString("GEN_CS_RESOLVE_PAGE_TITLE", resourceCulture); }
        }

        public static string GEN_CS_RESOLVE_RESOLUTION_INFO
        {
            get { return ResourceManager.GetString("GEN_CS_RESOLVE_RESOLUTION_INFO", resourceCulture); }
        }

        public static string GEN_CS_RESOLVE_TOOLTIP
        {
            get { return ResourceManager.GetString("GEN_CS_RESOLVE_TOOLTIP", resourceCulture); }
        }

        public static string GEN_CS_SCHE_MEETING
        {
            get { return ResourceManager.GetString("GEN_CS_SCHE_MEETING", resourceCulture); }
        }

        public static string GEN_CS_SCHE_TODO
        {
            get { return ResourceManager.GetString("GEN_CS_SCHE_TODO", resourceCulture); }
        }

        public static string GEN_CS_SEARCH
        {
            get { return ResourceManager.GetString("GEN_CS_SEARCH", resourceCulture); }
        }

        public static string GEN_CS_SEARCH_ADD_SEARCH_RESULT
        {
            get { return ResourceManager.GetString("GEN_CS_SEARCH_ADD_SEARCH_RESULT", resourceCulture); }
        }

        public static string GEN_CS_SEARCH_CONDITIONS
        {
            get { return ResourceManager.GetString("GEN_CS_SEARCH_CONDITIONS", resourceCulture); }
        }

        public static string GEN_CS_SEARCH_NARROW_LIST
        {
            get { return ResourceManager.GetString("GEN_CS_SEARCH_NARROW_LIST", resourceCulture); }
        }

        public static string GEN_CS_SEARCH_SPECIFY_RESOLUTION
        {
            get { return ResourceManager.GetString("GEN_CS_SEARCH_SPECIFY_RESOLUTION", resourceCulture); }
        }

        public static string GEN_CS_SEARCH_SPECIFY_VAL
        {
            get { return ResourceManager.GetString("GEN_CS_SEARCH_SPECIFY_VAL", resourceCulture); }
        }

        public static string GEN_CS_SEARCH_SPECITY_DETAIL
        {
            get { return ResourceManager.GetString("GEN_CS_SEARCH_SPECITY_DETAIL", resourceCulture); }
        }

        public static string GEN_CS_SERACH_PAGE_TITLE
        {
            get { return ResourceManager.GetString("GEN_CS_SERACH_PAGE_TITLE", resourceCulture); }
        }

        public static string GEN_CS_SERACH_REPLACE_LIST
        {
            get { return ResourceManager.GetString("GEN_CS_SERACH_REPLACE_LIST", resourceCulture); }
        }

        public static string GEN_CS_SHOW
        {
            get { return ResourceManager.GetString("GEN_CS_SHOW", resourceCulture); }
        }

        public static string GEN_CS_SHOW_FILTER_LABEL
        {
            get { return ResourceManager.GetString("GEN_CS_SHOW_FILTER_LABEL", resourceCulture); }
        }

        public static string GEN_CS_SOLU_INFO_BILLING
        {
            get { return ResourceManager.GetString("GEN_CS_SOLU_INFO_BILLING", resourceCulture); }
        }

        public static string GEN_CS_SOLUTION_EXISTED
        {
            get { return ResourceManager.GetString("GEN_CS_SOLUTION_EXISTED", resourceCulture); }
        }

        public static string GEN_CS_SOLUTION_NOTES
        {
            get { return ResourceManager.GetString("GEN_CS_SOLUTION_NOTES", resourceCulture); }
        }

        public static string GEN_CS_STATUS
        {
            get { return ResourceManager.GetString("GEN_CS_STATUS", resourceCulture); }
        }

        public static string GEN_CS_TITLE
        {
            get { return ResourceManager.GetString("GEN_CS_TITLE", resourceCulture); }
        }

        public static string GEN_CS_UDF_FLD
        {
            get { return ResourceManager.GetString("GEN_CS_UDF_FLD", resourceCulture); }
        }

        public static string GEN_CS_UDFS_REPORT_TITLE
        {
            get { return ResourceManager.GetString("GEN_CS_UDFS_REPORT_TITLE", resourceCulture); }
        }

        public static string GEN_CS_VIEW_ABOOK_ENTRY
        {
            get { return ResourceManager.GetString("GEN_CS_VIEW_ABOOK_ENTRY", resourceCulture); }
        }

        public static string GEN_CS_VIEW_FAV_LIST
        {
            get { return ResourceManager.GetString("GEN_CS_VIEW_FAV_LIST", resourceCulture); }
        }

        public static string GEN_CS_VIEW_KB
        {
            get { return ResourceManager.GetString("GEN_CS_VIEW_KB", resourceCulture); }
        }

        public static string GEN_CUSTOMIZE_ICONBAR
        {
            get { return ResourceManager.GetString("GEN_CUSTOMIZE_ICONBAR", resourceCulture); }
        }

        public static string GEN_DATE_RANGE_DIALOG_TITLE
        {
            get { return ResourceManager.GetString("GEN_DATE_RANGE_DIALOG_TITLE", resourceCulture); }
        }

        public static string GEN_DEFAULT_NOTE_CATEGORY
        {
            get { return ResourceManager.GetString("GEN_DEFAULT_NOTE_CATEGORY", resourceCulture); }
        }

        public static string GEN_DEFAULT_NOTE_DETAILS
        {
            get { return ResourceManager.GetString("GEN_DEFAULT_NOTE_DETAILS", resourceCulture); }
        }

        public static string GEN_DEFAULT_NOTE_FULL_ACCESS
        {
            get { return ResourceManager.GetString("GEN_DEFAULT_NOTE_FULL_ACCESS", resourceCulture); }
        }

        public static string GEN_DEFAULT_NOTE_PAGE_TITLE
        {
            get { return ResourceManager.GetString("GEN_DEFAULT_NOTE_PAGE_TITLE", resourceCulture); }
        }

        public static string GEN_DEFAULT_NOTE_READ_ACCESS
        {
            get { return ResourceManager.GetString("GEN_DEFAULT_NOTE_READ_ACCESS", resourceCulture); }
        }

        public static string GEN_DESKTOP_INTEGRATION_NONE_AVAILABLE
        {
            get { return ResourceManager.GetString("GEN_DESKTOP_INTEGRATION_NONE_AVAILABLE", resourceCulture); }
        }

        public static string GEN_DIALOG_ADD
        {
            get { return ResourceManager.GetString("GEN_DIALOG_ADD", resourceCulture); }
        }

        public static string GEN_DIALOG_ADD_APPOINTMENT
        {
            get { return ResourceManager.GetString("GEN_DIALOG_ADD_APPOINTMENT", resourceCulture); }
        }

        public static string GEN_DIALOG_ADD_TASK
        {
            get { return ResourceManager.GetString("GEN_DIALOG_ADD_TASK", resourceCulture); }
        }

        public static string GEN_DIALOG_ADDCONTACT
        {
            get { return ResourceManager.GetString("GEN_DIALOG_ADDCONTACT", resourceCulture); }
        }

        public static string GEN_DIALOG_CANCEL
        {
            get { return ResourceManager.GetString("GEN_DIALOG_CANCEL", resourceCulture); }
        }

        public static string GEN_DIALOG_CLOSE
        {
            get { return ResourceManager.GetString("GEN_DIALOG_CLOSE", resourceCulture); }
        }

        public static string GEN_DIALOG_COPY
        {
            get { return ResourceManager.GetString("GEN_DIALOG_COPY", resourceCulture); }
        }

        public static string GEN_DIALOG_COPY_DIALOG
        {
            get { return ResourceManager.GetString("GEN_DIALOG_COPY_DIALOG", resourceCulture); }
        }

        public static string GEN_DIALOG_DEL
        {
            get { return ResourceManager.GetString("GEN_DIALOG_DEL", resourceCulture); }
        }

        public static string GEN_DIALOG_DELETE
        {
            get { return ResourceManager.GetString("GEN_DIALOG_DELETE", resourceCulture); }
        }

        public static string GEN_DIALOG_DOWNLOAD
        {
            get { return ResourceManager.GetString("GEN_DIALOG_DOWNLOAD", resourceCulture); }
        }

        public static string GEN_DIALOG_EDIT
        {
            get { return ResourceManager.GetString("GEN_DIALOG_EDIT", resourceCulture); }
        }

        public static string GEN_DIALOG_MESSAGE_EDITOR
        {
            get { return ResourceManager.GetString("GEN_DIALOG_MESSAGE_EDITOR", resourceCulture); }
        }

        public static string GEN_DIALOG_MODIFY
        {
            get { return ResourceManager.GetString("GEN_DIALOG_MODIFY", resourceCulture); }
        }

        public static string GEN_DIALOG_OK
        {
            get { return ResourceManager.GetString("GEN_DIALOG_OK", resourceCulture); }
        }

        public static string GEN_DIALOG_PRINT_COLUMN_REPORT_TOOLTIP
        {
            get { return ResourceManager.GetString("GEN_DIALOG_PRINT_COLUMN_REPORT_TOOLTIP", resourceCulture); }
        }

        public static string GEN_DIALOG_REFRESH
        {
            get { return ResourceManager.GetString("GEN_DIALOG_REFRESH", resourceCulture); }
        }

        public static string GEN_DIALOG_REMOVE
        {
            get { return ResourceManager.GetString("GEN_DIALOG_REMOVE", resourceCulture); }
        }

        public static string GEN_DIALOG_SAVE
        {
            get { return ResourceManager.GetString("GEN_DIALOG_SAVE", resourceCulture); }
        }

        public static string GEN_DIALOG_SEARCH
        {
            get { return ResourceManager.GetString("GEN_DIALOG_SEARCH", resourceCulture); }
        }

        public static string GEN_DIALOG_SET_COLOR
        {
            get { return ResourceManager.GetString("GEN_DIALOG_SET_COLOR", resourceCulture); }
        }

        public static string GEN_DIALOG_SPELLING
        {
            get { return ResourceManager.GetString("GEN_DIALOG_SPELLING", resourceCulture); }
        }

        public static string GEN_DIALOG_TITLE_AB
        {
            get { return ResourceManager.GetString("GEN_DIALOG_TITLE_AB", resourceCulture); }
        }

        public static string GEN_DIALOG_TITLE_APPT
        {
            get { return ResourceManager.GetString("GEN_DIALOG_TITLE_APPT", resourceCulture); }
        }

        public static string GEN_DIALOG_TITLE_CAMP
        {
            get { return ResourceManager.GetString("GEN_DIALOG_TITLE_CAMP", resourceCulture); }
        }

        public static string GEN_DIALOG_TITLE_CS
        {
            get { return ResourceManager.GetString("GEN_DIALOG_TITLE_CS", resourceCulture); }
        }

        public static string GEN_DIALOG_TITLE_GLOBAL_EDIT
        {
            get { return ResourceManager.GetString("GEN_DIALOG_TITLE_GLOBAL_EDIT", resourceCulture); }
        }

        public static string GEN_DIALOG_TITLE_OPP
        {
            get { return ResourceManager.GetString("GEN_DIALOG_TITLE_OPP", resourceCulture); }
        }

        public static string GEN_DIALOG_TITLE_SETUP_UDF
        {
            get { return ResourceManager.GetString("GEN_DIALOG_TITLE_SETUP_UDF", resourceCulture); }
        }

        public static string GEN_DLG_TAB_AB_AB
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_AB_AB", resourceCulture); }
        }

        public static string GEN_DLG_TAB_AB_CS
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_AB_CS", resourceCulture); }
        }

        public static string GEN_DLG_TAB_AB_DOCS
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_AB_DOCS", resourceCulture); }
        }

        public static string GEN_DLG_TAB_AB_NOTES
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_AB_NOTES", resourceCulture); }
        }

        public static string GEN_DLG_TAB_AB_OPP
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_AB_OPP", resourceCulture); }
        }

        public static string GEN_DLG_TAB_ACAMP_ACT_ACT
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_ACAMP_ACT_ACT", resourceCulture); }
        }

        public static string GEN_DLG_TAB_APPT_APPT
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_APPT_APPT", resourceCulture); }
        }

        public static string GEN_DLG_TAB_CAM_CAM
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_CAM_CAM", resourceCulture); }
        }

        public static string GEN_DLG_TAB_CAM_DOCS
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_CAM_DOCS", resourceCulture); }
        }

        public static string GEN_DLG_TAB_CAM_NOTES
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_CAM_NOTES", resourceCulture); }
        }

        public static string GEN_DLG_TAB_CS_CS
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_CS_CS", resourceCulture); }
        }

        public static string GEN_DLG_TAB_CS_DOCS
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_CS_DOCS", resourceCulture); }
        }

        public static string GEN_DLG_TAB_CS_NOTES
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_CS_NOTES", resourceCulture); }
        }

        public static string GEN_DLG_TAB_OPP_DOCS
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_OPP_DOCS", resourceCulture); }
        }

        public static string GEN_DLG_TAB_OPP_NOTES
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_OPP_NOTES", resourceCulture); }
        }

        public static string GEN_DLG_TAB_OPP_OPP
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_OPP_OPP", resourceCulture); }
        }

        public static string GEN_DLG_TAB_SETUPUDF_AB
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_SETUPUDF_AB", resourceCulture); }
        }

        public static string GEN_DLG_TAB_SETUPUDF_CAM
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_SETUPUDF_CAM", resourceCulture); }
        }

        public static string GEN_DLG_TAB_SETUPUDF_CS
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_SETUPUDF_CS", resourceCulture); }
        }

        public static string GEN_DLG_TAB_SETUPUDF_OPP
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_SETUPUDF_OPP", resourceCulture); }
        }

        public static string GEN_DLG_TAB_SETUPUDF_USER
        {
            get { return ResourceManager.GetString("GEN_DLG_TAB_SETUPUDF_USER", resourceCulture); }
        }

        public static string GEN_DLG_TITLE_MODIFY_RECUR_APPT
        {
            get { return ResourceManager.GetString("GEN_DLG_TITLE_MODIFY_RECUR_APPT", resourceCulture); }
        }

        public static string GEN_DOC_DETAILS
        {
            get { return ResourceManager.GetString("GEN_DOC_DETAILS", resourceCulture); }
        }

        public static string GEN_DOC_DOWNLOAD_PAGE_TITLE
        {
            get { return ResourceManager.GetString("GEN_DOC_DOWNLOAD_PAGE_TITLE", resourceCulture); }
        }

        public static string GEN_DOC_NAME_DESCRIPTION
        {
            get { return ResourceManager.GetString("GEN_DOC_NAME_DESCRIPTION", resourceCulture); }
        }

        public static string GEN_DOC_PROPERTIES
        {
            get { return ResourceManager.GetString("GEN_DOC_PROPERTIES", resourceCulture); }
        }

        public static string GEN_DOC_UPLOAD
        {
            get { return ResourceManager.GetString("GEN_DOC_UPLOAD", resourceCulture); }
        }

        public static string GEN_DRAWMAP_CURRENT_ADDR_LBL
        {
            get { return ResourceManager.GetString("GEN_DRAWMAP_CURRENT_ADDR_LBL", resourceCulture); }
        }

        public static string GEN_DRAWMAP_HEADER
        {
            get { return ResourceManager.GetString("GEN_DRAWMAP_HEADER", resourceCulture); }
        }

        public static string GEN_DRAWMAP_MAP_TYPE_LBL
        {
            get { return ResourceManager.GetString("GEN_DRAWMAP_MAP_TYPE_LBL", resourceCulture); }
        }

        public static string GEN_DRAWMAP_SELECTED_ADDR_LBL
        {
            get { return ResourceManager.GetString("GEN_DRAWMAP_SELECTED_ADDR_LBL", resourceCulture); }
        }

        public static string GEN_EDIT_APPLY_TO
        {
            get { return ResourceManager.GetString("GEN_EDIT_APPLY_TO", resourceCulture); }
        }

        public static string GEN_EDIT_APPOINTMENT_TITLE
        {
            get { return ResourceManager.GetString("GEN_EDIT_APPOINTMENT_TITLE", resourceCulture); }
        }

        public static string GEN_EDIT_LIST_LOCATION_RES
        {
            get { return ResourceManager.GetString("GEN_EDIT_LIST_LOCATION_RES", resourceCulture); }
        }

        public static string GEN_EDIT_LIST_PAGE_TITLE
        {
            get { return ResourceManager.GetString("GEN_EDIT_LIST_PAGE_TITLE", resourceCulture); }
        }

        public static string GEN_EDIT_LIST_USER
        {
            get { return ResourceManager.GetString("GEN_EDIT_LIST_USER", resourceCulture); }
        }

        public static string GEN_EDIT_PLAN_APPOINTMENT_TITLE
        {
            get { return ResourceManager.GetString("GEN_EDIT_PLAN_APPOINTMENT_TITLE", resourceCulture); }
        }

        public static string GEN_EDIT_RULE_DETAILS
        {
            get { return ResourceManager.GetString("GEN_EDIT_RULE_DETAILS", resourceCulture); }
        }

        public static string GEN_EDIT_RULE_MAILING
        {
            get { return ResourceManager.GetString("GEN_EDIT_RULE_MAILING", resourceCulture); }
        }

        public static string GEN_EDIT_RULE_MAILING_RECV
        {
            get { return ResourceManager.GetString("GEN_EDIT_RULE_MAILING_RECV", resourceCulture); }
        }

        public static string GEN_EDIT_RULE_MAILING_USE
        {
            get { return ResourceManager.GetString("GEN_EDIT_RULE_MAILING_USE", resourceCulture); }
        }

        public static string GEN_EDIT_RULE_PSC
        {
            get { return ResourceManager.GetString("GEN_EDIT_RULE_PSC", resourceCulture); }
        }

        public static string GEN_EDIT_RULE_UDF
        {
            get { return ResourceManager.GetString("GEN_EDIT_RULE_UDF", resourceCulture); }
        }

        public static string GEN_EDIT_RULE_UDF_DETAILS
        {
            get { return ResourceManager.GetString("GEN_EDIT_RULE_UDF_DETAILS", resourceCulture); }
        }

        public static string GEN_EDIT_RULE_UPDATE_OPTIONS
        {
            get { return ResourceManager.GetString("GEN_EDIT_RULE_UPDATE_OPTIONS", resourceCulture); }
        }

        public static string GEN_EMAIL_ADDMSG
        {
            get { return ResourceManager.GetString("GEN_EMAIL_ADDMSG", resourceCulture); }
        }

        public static string GEN_EMAIL_ADDNEWAB
        {
            get { return ResourceManager.GetString("GEN_EMAIL_ADDNEWAB", resourceCulture); }
        }

        public static string GEN_EMAIL_ADDTOAB
        {
            get { return ResourceManager.GetString("GEN_EMAIL_ADDTOAB", resourceCulture); }
        }

        public static string GEN_EMAIL_ADDTOCSCASE
        {
            get { return ResourceManager.GetString("GEN_EMAIL_ADDTOCSCASE", resourceCulture); }
        }

        public static string GEN_EMAIL_ADDTOCSCASE_ADD
        {
            get { return ResourceManager.GetString("GEN_EMAIL_ADDTOCSCASE_ADD", resourceCulture); }
        }

        public static string GEN_EMAIL_ADDTOCSCASE_UNABLE
        {
            get { return ResourceManager.GetString("GEN_EMAIL_ADDTOCSCASE_UNABLE", resourceCulture); }
        }

        public static string GEN_EMAIL_CANCEL
        {
            get { return ResourceManager.GetString("GEN_EMAIL_CANCEL", resourceCulture); }
        }

        public static string GEN_EMAIL_CLOSE
        {
            get { return ResourceManager.GetString("GEN_EMAIL_CLOSE", resourceCulture); }
        }

        public static string GEN_EMAIL_COMPANY_CONTACT
        {
            get { return ResourceManager.GetString("GEN_EMAIL_COMPANY_CONTACT", resourceCulture); }
        }

        public static string GEN_EMAIL_CUSTOM_HEADER
        {
            get { return ResourceManager.GetString("GEN_EMAIL_CUSTOM_HEADER", resourceCulture); }
        }

        public static string GEN_EMAIL_CUSTOM_PROMPT_SUBJECT
        {
            get { return ResourceManager.GetString("GEN_EMAIL_CUSTOM_PROMPT_SUBJECT", resourceCulture); }
        }

        public static string GEN_EMAIL_DLGTITLE_PRINT
        {
            get { return ResourceManager.GetString("GEN_EMAIL_DLGTITLE_PRINT", resourceCulture); }
        }

        public static string GEN_EMAIL_DLGTITLE_VIEW
        {
            get { return ResourceManager.GetString("GEN_EMAIL_DLGTITLE_VIEW", resourceCulture); }
        }

        public static string GEN_EMAIL_DOC
        {
            get { return ResourceManager.GetString("GEN_EMAIL_DOC", resourceCulture); }
        }

        public static string GEN_EMAIL_DOCDETAILS
        {
            get { return ResourceManager.GetString("GEN_EMAIL_DOCDETAILS", resourceCulture); }
        }

        public static string GEN_EMAIL_DROPTO
        {
            get { return ResourceManager.GetString("GEN_EMAIL_DROPTO", resourceCulture); }
        }

        public static string GEN_EMAIL_FILTER_BUILD
        {
            get { return ResourceManager.GetString("GEN_EMAIL_FILTER_BUILD", resourceCulture); }
        }

        public static string GEN_EMAIL_HEADER_ALL
        {
            get { return ResourceManager.GetString("GEN_EMAIL_HEADER_ALL", resourceCulture); }
        }

        public static string GEN_EMAIL_HEADER_ALL_UNREAD
        {
            get { return ResourceManager.GetString("GEN_EMAIL_HEADER_ALL_UNREAD", resourceCulture); }
        }

        public static string GEN_EMAIL_HEADER_THISMONTH
        {
            get { return ResourceManager.GetString("GEN_EMAIL_HEADER_THISMONTH", resourceCulture); }
        }

        public static string GEN_EMAIL_HEADER_THISMONTH_UNREAD
        {
            get { return ResourceManager.GetString("GEN_EMAIL_HEADER_THISMONTH_UNREAD", resourceCulture); }
        }

        public static string GEN_EMAIL_HEADER_THISWEEK
        {
            get { return ResourceManager.GetString("GEN_EMAIL_HEADER_THISWEEK", resourceCulture); }
        }

        public static string GEN_EMAIL_HEADER_THISWEEK_UNREAD
        {
            get { return ResourceManager.GetString("GEN_EMAIL_HEADER_THISWEEK_UNREAD", resourceCulture); }
        }

        public static string GEN_EMAIL_HEADER_TODAY
        {
            get { return ResourceManager.GetString("GEN_EMAIL_HEADER_TODAY", resourceCulture); }
        }

        public static string GEN_EMAIL_HEADER_TODAY_UNREAD
        {
            get { return ResourceManager.GetString("GEN_EMAIL_HEADER_TODAY_UNREAD", resourceCulture); }
        }

        public static string GEN_EMAIL_HEADER_YESTERDAY
        {
            get { return ResourceManager.GetString("GEN_EMAIL_HEADER_YESTERDAY", resourceCulture); }
        }

        public static string GEN_EMAIL_HEADER_YESTERDAY_UNREAD
        {
            get { return ResourceManager.GetString("GEN_EMAIL_HEADER_YESTERDAY_UNREAD", resourceCulture); }
        }

        public static string GEN_EMAIL_HOWTOADDEMAIL
        {
            get { return ResourceManager.GetString("GEN_EMAIL_HOWTOADDEMAIL", resourceCulture); }
        }

        public static string GEN_EMAIL_INCLUDEATTACHMENT
        {
            get { return ResourceManager.GetString("GEN_EMAIL_INCLUDEATTACHMENT", resourceCulture); }
        }

        public static string GEN_EMAIL_INSERT_FIELDS
        {
            get { return ResourceManager.GetString("GEN_EMAIL_INSERT_FIELDS", resourceCulture); }
        }

        public static string GEN_EMAIL_LOGGING_DETAILS
        {
            get { return ResourceManager.GetString("GEN_EMAIL_LOGGING_DETAILS", resourceCulture); }
        }

        public static string GEN_EMAIL_LOGGING_TITLE
        {
            get { return ResourceManager.GetString("GEN_EMAIL_LOGGING_TITLE", resourceCulture); }
        }

        public static string GEN_EMAIL_LOGIN
        {
            get { return ResourceManager.GetString("GEN_EMAIL_LOGIN", resourceCulture); }
        }

        public static string GEN_EMAIL_LOGIN_STATUS
        {
            get { return ResourceManager.GetString("GEN_EMAIL_LOGIN_STATUS", resourceCulture); }
        }

        public static string GEN_EMAIL_MERGE_TO_LIST
        {
            get { return ResourceManager.GetString("GEN_EMAIL_MERGE_TO_LIST", resourceCulture); }
        }

        public static string GEN_EMAIL_MOVETO_CANTCOPYANDDELETE
        {
            get { return ResourceManager.GetString("GEN_EMAIL_MOVETO_CANTCOPYANDDELETE", resourceCulture); }
        }

        public static string GEN_EMAIL_MOVETO_CANTFINDSELECTEDMESSAGE
        {
            get { return ResourceManager.GetString("GEN_EMAIL_MOVETO_CANTFINDSELECTEDMESSAGE", resourceCulture); }
        }

        public static string GEN_EMAIL_MOVETO_CANTFINDTARGET
        {
            get { return ResourceManager.GetString("GEN_EMAIL_MOVETO_CANTFINDTARGET", resourceCulture); }
        }

        public static string GEN_EMAIL_MOVETO_CANTPURGE
        {
            get { return ResourceManager.GetString("GEN_EMAIL_MOVETO_CANTPURGE", resourceCulture); }
        }

        public static string GEN_EMAIL_MOVETO_DIALOG_TITLE
        {
            get { return ResourceManager.GetString("GEN_EMAIL_MOVETO_DIALOG_TITLE", resourceCulture); }
        }

        public static string GEN_EMAIL_MOVETO_NOSELECTEDFOLDER
        {
            get { return ResourceManager.GetString("GEN_EMAIL_MOVETO_NOSELECTEDFOLDER", resourceCulture); }
        }

        public static string GEN_EMAIL_MOVETO_TARGETCANTBESAMEASORIG
        {
            get { return ResourceManager.GetString("GEN_EMAIL_MOVETO_TARGETCANTBESAMEASORIG", resourceCulture); }
        }

        public static string GEN_EMAIL_NODE_FOLDER
        {
            get { return ResourceManager.GetString("GEN_EMAIL_NODE_FOLDER", resourceCulture); }
        }

        public static string GEN_EMAIL_ONE_DOC
        {
            get { return ResourceManager.GetString("GEN_EMAIL_ONE_DOC", resourceCulture); }
        }

        public static string GEN_EMAIL_OPENABENTRY_CANT_FIND_ASSOCIATED
        {
            get { return ResourceManager.GetString("GEN_EMAIL_OPENABENTRY_CANT_FIND_ASSOCIATED", resourceCulture); }
        }

        public static string GEN_EMAIL_PAGE_TITLE
        {
            get { return ResourceManager.GetString("GEN_EMAIL_PAGE_TITLE", resourceCulture); }
        }

        public static string GEN_EMAIL_SAVEASDOC
        {
            get { return ResourceManager.GetString("GEN_EMAIL_SAVEASDOC", resourceCulture); }
        }

        public static string GEN_EMAIL_SAVEASLEAD
        {
            get { return ResourceManager.GetString("GEN_EMAIL_SAVEASLEAD", resourceCulture); }
        }

        public static string GEN_EMAIL_SEL_DEFAULT
        {
            get { return ResourceManager.GetString("GEN_EMAIL_SEL_DEFAULT", resourceCulture); }
        }

        public static string GEN_EMAIL_SEL_DOC
        {
            get { return ResourceManager.GetString("GEN_EMAIL_SEL_DOC", resourceCulture); }
        }

        public static string GEN_EMAIL_SEL_DOCS
        {
            get { return ResourceManager.GetString("GEN_EMAIL_SEL_DOCS", resourceCulture); }
        }

        public static string GEN_EMAIL_SEND
        {
            get { return ResourceManager.GetString("GEN_EMAIL_SEND", resourceCulture); }
        }

        public static string GEN_EMAIL_SEND_OPTION_ONE_EMAIL
        {
            get { return ResourceManager.GetString("GEN_EMAIL_SEND_OPTION_ONE_EMAIL", resourceCulture); }
        }

        public static string GEN_EMAIL_SEND_OPTION_SEPARATELY
        {
            get { return ResourceManager.GetString("GEN_EMAIL_SEND_OPTION_SEPARATELY", resourceCulture); }
        }
    }
}
