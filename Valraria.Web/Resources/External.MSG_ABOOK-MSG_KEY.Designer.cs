namespace Resources {
    public partial class External {

        public static string MSG_ABOOK_UPLOAD_LIMIT {
            get {
                return ResourceManager.GetString("MSG_ABOOK_UPLOAD_LIMIT", resourceCulture);
            }
        }

        public static string MSG_ADD_CS_CASE_SEL_ANOTHER {
            get {
                return ResourceManager.GetString("MSG_ADD_CS_CASE_SEL_ANOTHER", resourceCulture);
            }
        }
        
        public static string MSG_ADD_OPP_SEL_ANOTHER {
            get {
                return ResourceManager.GetString("MSG_ADD_OPP_SEL_ANOTHER", resourceCulture);
            }
        }
        
        public static string MSG_ADMIN_AB_INSTRUCTION {
            get {
                return ResourceManager.GetString("MSG_ADMIN_AB_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string MSG_ADMIN_CS_DEFAULT_FLD {
            get {
                return ResourceManager.GetString("MSG_ADMIN_CS_DEFAULT_FLD", resourceCulture);
            }
        }
        
        public static string MSG_ADMIN_CS_INSTRUCTION {
            get {
                return ResourceManager.GetString("MSG_ADMIN_CS_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string MSG_ADMIN_EVENT_INSTRUCTION {
            get {
                return ResourceManager.GetString("MSG_ADMIN_EVENT_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string MSG_ADMIN_HELP_INSTRUCTION {
            get {
                return ResourceManager.GetString("MSG_ADMIN_HELP_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string MSG_ADMIN_NEWS_INSTRUCTION {
            get {
                return ResourceManager.GetString("MSG_ADMIN_NEWS_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string MSG_ADMIN_OPP_INSTRUCTION {
            get {
                return ResourceManager.GetString("MSG_ADMIN_OPP_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string MSG_ADMIN_PERSONAL_INSTRUCTION {
            get {
                return ResourceManager.GetString("MSG_ADMIN_PERSONAL_INSTRUCTION", resourceCulture);
            }
        }

        public static string MSG_AdminDeleteGroupConfirm {
            get {
                return ResourceManager.GetString("MSG_AdminDeleteGroupConfirm", resourceCulture);
            }
        }
        
        public static string MSG_AdminForgottenCredentialsBadFromField {
            get {
                return ResourceManager.GetString("MSG_AdminForgottenCredentialsBadFromField", resourceCulture);
            }
        }
        
        public static string MSG_AdminForgottenCredentialsMandatoryConfiguration {
            get {
                return ResourceManager.GetString("MSG_AdminForgottenCredentialsMandatoryConfiguration", resourceCulture);
            }
        }
        
        public static string MSG_AdminForgottenCredentialsMissingMandMergeFields {
            get {
                return ResourceManager.GetString("MSG_AdminForgottenCredentialsMissingMandMergeFields", resourceCulture);
            }
        }
        
        public static string MSG_AdminLoginError {
            get {
                return ResourceManager.GetString("MSG_AdminLoginError", resourceCulture);
            }
        }
        
        public static string MSG_AdminNewsReleaseDateWrongFormat {
            get {
                return ResourceManager.GetString("MSG_AdminNewsReleaseDateWrongFormat", resourceCulture);
            }
        }
        
        public static string MSG_AdminSaveGroupNameMandatory {
            get {
                return ResourceManager.GetString("MSG_AdminSaveGroupNameMandatory", resourceCulture);
            }
        }
        
        public static string MSG_AdminSaveLinkNameMandatory {
            get {
                return ResourceManager.GetString("MSG_AdminSaveLinkNameMandatory", resourceCulture);
            }
        }
        
        public static string MSG_AdminSaveLinkUrlValid {
            get {
                return ResourceManager.GetString("MSG_AdminSaveLinkUrlValid", resourceCulture);
            }
        }
        
        public static string MSG_AdminSaveQInfoNameMandatory {
            get {
                return ResourceManager.GetString("MSG_AdminSaveQInfoNameMandatory", resourceCulture);
            }
        }

        public static string MSG_ALARM_PersonalAppointment {
            get {
                return ResourceManager.GetString("MSG_ALARM_PersonalAppointment", resourceCulture);
            }
        }
        
        public static string MSG_ALARM_PersonalHotlistTask {
            get {
                return ResourceManager.GetString("MSG_ALARM_PersonalHotlistTask", resourceCulture);
            }
        }
        
        public static string MSG_ALARM_Timeless {
            get {
                return ResourceManager.GetString("MSG_ALARM_Timeless", resourceCulture);
            }
        }

        public static string MSG_APPT_CONFLICT {
            get {
                return ResourceManager.GetString("MSG_APPT_CONFLICT", resourceCulture);
            }
        }
        
        public static string MSG_APPT_UNKNOW_LOC_TYPE {
            get {
                return ResourceManager.GetString("MSG_APPT_UNKNOW_LOC_TYPE", resourceCulture);
            }
        }
        
        public static string MSG_CC_CANNOT_CREATE_CASE {
            get {
                return ResourceManager.GetString("MSG_CC_CANNOT_CREATE_CASE", resourceCulture);
            }
        }

        public static string MSG_ChangePasswordError {
            get {
                return ResourceManager.GetString("MSG_ChangePasswordError", resourceCulture);
            }
        }
        
        public static string MSG_ChangePasswordErrorMandatoryPassword {
            get {
                return ResourceManager.GetString("MSG_ChangePasswordErrorMandatoryPassword", resourceCulture);
            }
        }
        
        public static string MSG_ChangePasswordErrorOldCorrect {
            get {
                return ResourceManager.GetString("MSG_ChangePasswordErrorOldCorrect", resourceCulture);
            }
        }
        
        public static string MSG_ChangePasswordErrorPasswordMatch {
            get {
                return ResourceManager.GetString("MSG_ChangePasswordErrorPasswordMatch", resourceCulture);
            }
        }

        public static string MSG_ColumnSetupDialogCaptionAdd {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogCaptionAdd", resourceCulture);
            }
        }
        
        public static string MSG_ColumnSetupDialogCaptionProperties {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogCaptionProperties", resourceCulture);
            }
        }
        
        public static string MSG_ColumnSetupDialogConfirmDeleteColumnSetup {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogConfirmDeleteColumnSetup", resourceCulture);
            }
        }
        
        public static string MSG_ColumnSetupDialogErrorDeleteInUse {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogErrorDeleteInUse", resourceCulture);
            }
        }
        
        public static string MSG_ColumnSetupDialogErrorDescriptionTooLong {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogErrorDescriptionTooLong", resourceCulture);
            }
        }
        
        public static string MSG_ColumnSetupDialogErrorMissing {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogErrorMissing", resourceCulture);
            }
        }
        
        public static string MSG_ColumnSetupDialogErrorNameMandatory {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogErrorNameMandatory", resourceCulture);
            }
        }
        
        public static string MSG_ColumnSetupDialogErrorTooManyColumns {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogErrorTooManyColumns", resourceCulture);
            }
        }

        public static string MSG_COMM_MULTI_RECORD_FOUND {
            get {
                return ResourceManager.GetString("MSG_COMM_MULTI_RECORD_FOUND", resourceCulture);
            }
        }
        
        public static string MSG_COMM_NO_RECORD_FOUND {
            get {
                return ResourceManager.GetString("MSG_COMM_NO_RECORD_FOUND", resourceCulture);
            }
        }
        
        public static string MSG_COMM_ONE_RECORD_FOUND {
            get {
                return ResourceManager.GetString("MSG_COMM_ONE_RECORD_FOUND", resourceCulture);
            }
        }

        public static string MSG_CompanyLibReadNotAllowed {
            get {
                return ResourceManager.GetString("MSG_CompanyLibReadNotAllowed", resourceCulture);
            }
        }

        public static string MSG_CONFIRM_ADDR_UPDATE {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_ADDR_UPDATE", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_ART {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_ART", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_ARTS {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_ARTS", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_CAMP {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_CAMP", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_CAMPS {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_CAMPS", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_CASE {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_CASE", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_CASES {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_CASES", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_ENTRIES {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_ENTRIES", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_ENTRY {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_ENTRY", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_FAV_LIST {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_FAV_LIST", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_LINKS {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_LINKS", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_MAIL_ADDR {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_MAIL_ADDR", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_NOTE {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_NOTE", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_OPP {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_OPP", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_OPPS {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_OPPS", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_SEL_APPT {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_SEL_APPT", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_SEL_CASE {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_SEL_CASE", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_SEL_DOC {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_SEL_DOC", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_DEL_SEL_DOCUMENT {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_SEL_DOCUMENT", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_MODIFY_APPT_DATE {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_MODIFY_APPT_DATE", resourceCulture);
            }
        }
        
        public static string MSG_CONFIRM_SAVE_CASE {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_SAVE_CASE", resourceCulture);
            }
        }

        public static string MSG_CreateLoginErrorMandatoryFields {
            get {
                return ResourceManager.GetString("MSG_CreateLoginErrorMandatoryFields", resourceCulture);
            }
        }
        
        public static string MSG_CreateLoginErrorMxExternalLoginCategoryRequirement {
            get {
                return ResourceManager.GetString("MSG_CreateLoginErrorMxExternalLoginCategoryRequirement", resourceCulture);
            }
        }
        
        public static string MSG_CreateLoginErrorMxExternalLoginCreate {
            get {
                return ResourceManager.GetString("MSG_CreateLoginErrorMxExternalLoginCreate", resourceCulture);
            }
        }
        
        public static string MSG_CreateLoginErrorMxExternalLoginResolveAbEntry {
            get {
                return ResourceManager.GetString("MSG_CreateLoginErrorMxExternalLoginResolveAbEntry", resourceCulture);
            }
        }
        
        public static string MSG_CreateLoginErrorMxExternalLoginUniqueId {
            get {
                return ResourceManager.GetString("MSG_CreateLoginErrorMxExternalLoginUniqueId", resourceCulture);
            }
        }
        
        public static string MSG_CreateLoginErrorMxLoginAddressBookDefinition {
            get {
                return ResourceManager.GetString("MSG_CreateLoginErrorMxLoginAddressBookDefinition", resourceCulture);
            }
        }
        
        public static string MSG_CreateLoginErrorMxLoginException {
            get {
                return ResourceManager.GetString("MSG_CreateLoginErrorMxLoginException", resourceCulture);
            }
        }
        
        public static string MSG_CreateLoginErrorMxMaConfigConnection {
            get {
                return ResourceManager.GetString("MSG_CreateLoginErrorMxMaConfigConnection", resourceCulture);
            }
        }
        
        public static string MSG_CreateLoginSuccess {
            get {
                return ResourceManager.GetString("MSG_CreateLoginSuccess", resourceCulture);
            }
        }

        public static string MSG_CS_CREATE_CASE_REQUIRE {
            get {
                return ResourceManager.GetString("MSG_CS_CREATE_CASE_REQUIRE", resourceCulture);
            }
        }
        
        public static string MSG_CS_EMPTY_CATEGORY_FLD {
            get {
                return ResourceManager.GetString("MSG_CS_EMPTY_CATEGORY_FLD", resourceCulture);
            }
        }
        
        public static string MSG_CS_EMPTY_FLD {
            get {
                return ResourceManager.GetString("MSG_CS_EMPTY_FLD", resourceCulture);
            }
        }
        
        public static string MSG_CS_EMPTY_PROD_FLD {
            get {
                return ResourceManager.GetString("MSG_CS_EMPTY_PROD_FLD", resourceCulture);
            }
        }
        
        public static string MSG_CS_INVALID_DATE_FORMAT {
            get {
                return ResourceManager.GetString("MSG_CS_INVALID_DATE_FORMAT", resourceCulture);
            }
        }
        
        public static string MSG_CS_INVALID_DATE_TIME {
            get {
                return ResourceManager.GetString("MSG_CS_INVALID_DATE_TIME", resourceCulture);
            }
        }
        
        public static string MSG_CS_INVALID_TIME_FORMAT {
            get {
                return ResourceManager.GetString("MSG_CS_INVALID_TIME_FORMAT", resourceCulture);
            }
        }
        
        public static string MSG_CS_SAVING_CASE {
            get {
                return ResourceManager.GetString("MSG_CS_SAVING_CASE", resourceCulture);
            }
        }
        
        public static string MSG_CS_SEARCH_INVALID_DATE {
            get {
                return ResourceManager.GetString("MSG_CS_SEARCH_INVALID_DATE", resourceCulture);
            }
        }
        
        public static string MSG_CS_SEARCH_INVALID_NUM {
            get {
                return ResourceManager.GetString("MSG_CS_SEARCH_INVALID_NUM", resourceCulture);
            }
        }
        
        public static string MSG_CS_SEARCH_READ_DETAIL_FLD {
            get {
                return ResourceManager.GetString("MSG_CS_SEARCH_READ_DETAIL_FLD", resourceCulture);
            }
        }
        
        public static string MSG_CS_SEARCH_UNABLE_FIND_KEY {
            get {
                return ResourceManager.GetString("MSG_CS_SEARCH_UNABLE_FIND_KEY", resourceCulture);
            }
        }
        
        public static string MSG_CS_SEL_ABOOK_ENTRY {
            get {
                return ResourceManager.GetString("MSG_CS_SEL_ABOOK_ENTRY", resourceCulture);
            }
        }
        
        public static string MSG_CS_UNABLE_CLEAR_FLD {
            get {
                return ResourceManager.GetString("MSG_CS_UNABLE_CLEAR_FLD", resourceCulture);
            }
        }
        
        public static string MSG_CS_UNABLE_CONVERT {
            get {
                return ResourceManager.GetString("MSG_CS_UNABLE_CONVERT", resourceCulture);
            }
        }
        
        public static string MSG_CS_UNABLE_CREATE {
            get {
                return ResourceManager.GetString("MSG_CS_UNABLE_CREATE", resourceCulture);
            }
        }
        
        public static string MSG_CS_UNABLE_DEL {
            get {
                return ResourceManager.GetString("MSG_CS_UNABLE_DEL", resourceCulture);
            }
        }
        
        public static string MSG_CS_UNABLE_SAVE_FLD {
            get {
                return ResourceManager.GetString("MSG_CS_UNABLE_SAVE_FLD", resourceCulture);
            }
        }

        public static string MSG_CSCaseWizardErrorMandatorySubject {
            get {
                return ResourceManager.GetString("MSG_CSCaseWizardErrorMandatorySubject", resourceCulture);
            }
        }
        
        public static string MSG_CSCaseWizardErrorMaxFieldDescription {
            get {
                return ResourceManager.GetString("MSG_CSCaseWizardErrorMaxFieldDescription", resourceCulture);
            }
        }
        
        public static string MSG_CSCaseWizardFieldNameDescription1 {
            get {
                return ResourceManager.GetString("MSG_CSCaseWizardFieldNameDescription1", resourceCulture);
            }
        }
        
        public static string MSG_CSCaseWizardFieldNameDescription2 {
            get {
                return ResourceManager.GetString("MSG_CSCaseWizardFieldNameDescription2", resourceCulture);
            }
        }
        
        public static string MSG_CSCaseWizardFieldNotSpecified {
            get {
                return ResourceManager.GetString("MSG_CSCaseWizardFieldNotSpecified", resourceCulture);
            }
        }
        
        public static string MSG_CSCaseWizardPanelHeaderDescription {
            get {
                return ResourceManager.GetString("MSG_CSCaseWizardPanelHeaderDescription", resourceCulture);
            }
        }
        
        public static string MSG_CSCaseWizardPanelHeaderStart {
            get {
                return ResourceManager.GetString("MSG_CSCaseWizardPanelHeaderStart", resourceCulture);
            }
        }
        
        public static string MSG_CSCaseWizardPanelHeaderSummary {
            get {
                return ResourceManager.GetString("MSG_CSCaseWizardPanelHeaderSummary", resourceCulture);
            }
        }

        public static string MSG_DB_SECURITY_DISABLED {
            get {
                return ResourceManager.GetString("MSG_DB_SECURITY_DISABLED", resourceCulture);
            }
        }

        public static string MSG_DEL_ART_NONE_SEL {
            get {
                return ResourceManager.GetString("MSG_DEL_ART_NONE_SEL", resourceCulture);
            }
        }
        
        public static string MSG_DEL_CAMP_NONE_SEL {
            get {
                return ResourceManager.GetString("MSG_DEL_CAMP_NONE_SEL", resourceCulture);
            }
        }
        
        public static string MSG_DEL_CASE_NONE_SEL {
            get {
                return ResourceManager.GetString("MSG_DEL_CASE_NONE_SEL", resourceCulture);
            }
        }
        
        public static string MSG_DEL_ENTRY_SEL_NONE {
            get {
                return ResourceManager.GetString("MSG_DEL_ENTRY_SEL_NONE", resourceCulture);
            }
        }
        
        public static string MSG_DEL_OPP_NONE_SEL {
            get {
                return ResourceManager.GetString("MSG_DEL_OPP_NONE_SEL", resourceCulture);
            }
        }

        public static string MSG_DESCRIPTION_REQUIREMENT {
            get {
                return ResourceManager.GetString("MSG_DESCRIPTION_REQUIREMENT", resourceCulture);
            }
        }
        
        public static string MSG_DUPLICATE_COL_HEADER_TEXT {
            get {
                return ResourceManager.GetString("MSG_DUPLICATE_COL_HEADER_TEXT", resourceCulture);
            }
        }

        public static string MSG_DUPLICATE_FOUND {
            get {
                return ResourceManager.GetString("MSG_DUPLICATE_FOUND", resourceCulture);
            }
        }

        public static string MSG_EmptyMandatoryUDFs {
            get {
                return ResourceManager.GetString("MSG_EmptyMandatoryUDFs", resourceCulture);
            }
        }

        public static string MSG_ErrorDeleteLinksStream {
            get {
                return ResourceManager.GetString("MSG_ErrorDeleteLinksStream", resourceCulture);
            }
        }
        
        public static string MSG_ErrorDocumentDownload {
            get {
                return ResourceManager.GetString("MSG_ErrorDocumentDownload", resourceCulture);
            }
        }
        
        public static string MSG_ErrorLinkedDocumentDownload {
            get {
                return ResourceManager.GetString("MSG_ErrorLinkedDocumentDownload", resourceCulture);
            }
        }

        public static string MSG_EXP_ABOOK_PRINT_VIEW_UNABLE_IDENTIFY_OBJ {
            get {
                return ResourceManager.GetString("MSG_EXP_ABOOK_PRINT_VIEW_UNABLE_IDENTIFY_OBJ", resourceCulture);
            }
        }
        
        public static string MSG_EXP_CANNOT_READ_STRATEGY {
            get {
                return ResourceManager.GetString("MSG_EXP_CANNOT_READ_STRATEGY", resourceCulture);
            }
        }
        
        public static string MSG_EXP_CLEAR_UDF {
            get {
                return ResourceManager.GetString("MSG_EXP_CLEAR_UDF", resourceCulture);
            }
        }
        
        public static string MSG_EXP_FROM_TO_DATE {
            get {
                return ResourceManager.GetString("MSG_EXP_FROM_TO_DATE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_INVALID_DATE_ORDER {
            get {
                return ResourceManager.GetString("MSG_EXP_INVALID_DATE_ORDER", resourceCulture);
            }
        }
        
        public static string MSG_EXP_INVALID_FROM_DATE {
            get {
                return ResourceManager.GetString("MSG_EXP_INVALID_FROM_DATE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_INVALID_TO_DATE {
            get {
                return ResourceManager.GetString("MSG_EXP_INVALID_TO_DATE", resourceCulture);
            }
        }

        public static string MSG_EXP_KB_DEL_ART_FAILURE {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_DEL_ART_FAILURE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_INSERTING {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_INSERTING", resourceCulture);
            }
        }

        public static string MSG_EXP_KB_INVALID_FILE {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_INVALID_FILE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_INVALID_FILE_EXT {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_INVALID_FILE_EXT", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_INVALID_LAST_MODIFY {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_INVALID_LAST_MODIFY", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_INVALID_LENGTH {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_INVALID_LENGTH", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_INVALID_REPLACE_FILE {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_INVALID_REPLACE_FILE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_INVALID_TITLE {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_INVALID_TITLE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_MODIFYING {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_MODIFYING", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_SETTING_KEYWORD {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_SETTING_KEYWORD", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_SETTING_OWNER {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_SETTING_OWNER", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_SETTING_STATUS {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_SETTING_STATUS", resourceCulture);
            }
        }
        
        public static string MSG_EXP_KB_SETTING_TITLE {
            get {
                return ResourceManager.GetString("MSG_EXP_KB_SETTING_TITLE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_NEW_SESSION_LOGIN_AGAIN {
            get {
                return ResourceManager.GetString("MSG_EXP_NEW_SESSION_LOGIN_AGAIN", resourceCulture);
            }
        }

        public static string MSG_EXP_NOTE_SAVING {
            get {
                return ResourceManager.GetString("MSG_EXP_NOTE_SAVING", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_DATE_RANGE {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_DATE_RANGE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_INVALID_DATE {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_INVALID_DATE", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_INVALID_NUM {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_INVALID_NUM", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_INVALID_UDF {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_INVALID_UDF", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_INVALID_VAL {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_INVALID_VAL", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_UNABLE_FIND_COLLECTION {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_UNABLE_FIND_COLLECTION", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_UNABLE_FIND_FLD {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_UNABLE_FIND_FLD", resourceCulture);
            }
        }
        
        public static string MSG_EXP_QUICK_SEARCH_UNABLE_FIND_UDF {
            get {
                return ResourceManager.GetString("MSG_EXP_QUICK_SEARCH_UNABLE_FIND_UDF", resourceCulture);
            }
        }

        public static string MSG_EXP_STRING_EMPTY_LOGIN_AGAIN {
            get {
                return ResourceManager.GetString("MSG_EXP_STRING_EMPTY_LOGIN_AGAIN", resourceCulture);
            }
        }
        
        public static string MSG_EXP_STRING_NULL_LOGIN_AGAIN {
            get {
                return ResourceManager.GetString("MSG_EXP_STRING_NULL_LOGIN_AGAIN", resourceCulture);
            }
        }

        public static string MSG_ForgottenCredentialsErrorDatabase {
            get {
                return ResourceManager.GetString("MSG_ForgottenCredentialsErrorDatabase", resourceCulture);
            }
        }
        
        public static string MSG_ForgottenCredentialsErrorMandatoryConfiguration {
            get {
                return ResourceManager.GetString("MSG_ForgottenCredentialsErrorMandatoryConfiguration", resourceCulture);
            }
        }
        
        public static string MSG_ForgottenCredentialsErrorMandatoryFields {
            get {
                return ResourceManager.GetString("MSG_ForgottenCredentialsErrorMandatoryFields", resourceCulture);
            }
        }
        
        public static string MSG_ForgottenCredentialsErrorRetrieve {
            get {
                return ResourceManager.GetString("MSG_ForgottenCredentialsErrorRetrieve", resourceCulture);
            }
        }
        
        public static string MSG_ForgottenCredentialsSuccess {
            get {
                return ResourceManager.GetString("MSG_ForgottenCredentialsSuccess", resourceCulture);
            }
        }
        
        public static string MSG_ForgottenCredentialsVisibilityAlreadyConfig {
            get {
                return ResourceManager.GetString("MSG_ForgottenCredentialsVisibilityAlreadyConfig", resourceCulture);
            }
        }
        
        public static string MSG_ForgottenCredentialsVisibilityConfig {
            get {
                return ResourceManager.GetString("MSG_ForgottenCredentialsVisibilityConfig", resourceCulture);
            }
        }

        public static string MSG_INVALID_NUM_ENTERED {
            get {
                return ResourceManager.GetString("MSG_INVALID_NUM_ENTERED", resourceCulture);
            }
        }

        public static string MSG_InvalidColumnSetup {
            get {
                return ResourceManager.GetString("MSG_InvalidColumnSetup", resourceCulture);
            }
        }
        
        public static string MSG_InvalidDateValue {
            get {
                return ResourceManager.GetString("MSG_InvalidDateValue", resourceCulture);
            }
        }

        public static string MSG_InvalidLinkTitle {
            get {
                return ResourceManager.GetString("MSG_InvalidLinkTitle", resourceCulture);
            }
        }
        
        public static string MSG_InvalidNumericValue {
            get {
                return ResourceManager.GetString("MSG_InvalidNumericValue", resourceCulture);
            }
        }
        
        public static string MSG_InvalidStringValue {
            get {
                return ResourceManager.GetString("MSG_InvalidStringValue", resourceCulture);
            }
        }

        public static string MSG_KB_DEL_ART_FAILURE {
            get {
                return ResourceManager.GetString("MSG_KB_DEL_ART_FAILURE", resourceCulture);
            }
        }
        
        public static string MSG_KB_INVALID_LAST_MODIFY_DATE {
            get {
                return ResourceManager.GetString("MSG_KB_INVALID_LAST_MODIFY_DATE", resourceCulture);
            }
        }
        
        public static string MSG_KB_SERACH_OPTION_ENABLE {
            get {
                return ResourceManager.GetString("MSG_KB_SERACH_OPTION_ENABLE", resourceCulture);
            }
        }
        
        public static string MSG_KB_UNABLE_DEL_ART {
            get {
                return ResourceManager.GetString("MSG_KB_UNABLE_DEL_ART", resourceCulture);
            }
        }

        public static string MSG_KEY_INDICATOR_APP_NOT_FOUND {
            get {
                return ResourceManager.GetString("MSG_KEY_INDICATOR_APP_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string MSG_KEY_INDICATOR_DASHBOARD_MEMBER {
            get {
                return ResourceManager.GetString("MSG_KEY_INDICATOR_DASHBOARD_MEMBER", resourceCulture);
            }
        }
    }
}
