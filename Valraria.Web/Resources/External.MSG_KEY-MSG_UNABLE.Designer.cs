namespace Resources {
    
    #pragma warning disable 1591

    public partial class External {

        /// <summary>
        /// Each property reads the text anew on every call. Nothing is cached here, so a change to
        /// resourceCulture or to the thread's UI culture shows up on the next read. If
        /// resourceCulture is null, ResourceManager falls back to the current thread's UI culture.
        /// A key missing from that culture's resources falls back through parent cultures to the
        /// neutral resources. If no resource set holds the key, GetString returns null rather than
        /// throwing, so callers that concatenate or format the result should be ready for null.
        /// </summary>
        public static string MSG_KEY_INDICATOR_SESSION_EXPIRED {
            get {
                // The literal key must match the resource entry exactly, including case, for the
                // default ResourceManager. The property name and the key can be renamed
                // independently, so keep them in step by hand.
                return ResourceManager.GetString("MSG_KEY_INDICATOR_SESSION_EXPIRED", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key differs from MSG_SESSION_EXPIRED only by the LINK part. The two are separate
        /// entries and may hold different texts.
        /// </summary>
        public static string MSG_LINK_SESSION_EXPIRED {
            get {
                return ResourceManager.GetString("MSG_LINK_SESSION_EXPIRED", resourceCulture);
            }
        }
        
        public static string MSG_LINK_SESSION_EXPIRED_REASON {
            get {
                return ResourceManager.GetString("MSG_LINK_SESSION_EXPIRED_REASON", resourceCulture);
            }
        }
        
        public static string MSG_LINK_SESSION_TIME_OUT {
            get {
                return ResourceManager.GetString("MSG_LINK_SESSION_TIME_OUT", resourceCulture);
            }
        }
        
        public static string MSG_LOGIN_FAIL_INCORRECT_USERID_PSWD {
            get {
                return ResourceManager.GetString("MSG_LOGIN_FAIL_INCORRECT_USERID_PSWD", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key uses mixed case, unlike most keys here. The lookup is exact, so a key rewritten
        /// in capitals would not be found.
        /// </summary>
        public static string MSG_LoginErrorBadContext {
            get {
                return ResourceManager.GetString("MSG_LoginErrorBadContext", resourceCulture);
            }
        }
        
        public static string MSG_LoginErrorNotConfigured {
            get {
                return ResourceManager.GetString("MSG_LoginErrorNotConfigured", resourceCulture);
            }
        }
        
        public static string MSG_LoginErrorPortalNotEnabled {
            get {
                return ResourceManager.GetString("MSG_LoginErrorPortalNotEnabled", resourceCulture);
            }
        }
        
        public static string MSG_MAIL_ADDR_DEL_CONFIRMATION {
            get {
                return ResourceManager.GetString("MSG_MAIL_ADDR_DEL_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string MSG_MAIL_ADDR_SAVE_FIRST {
            get {
                return ResourceManager.GetString("MSG_MAIL_ADDR_SAVE_FIRST", resourceCulture);
            }
        }
        
        public static string MSG_MANDATORY_FLD_VAL_MISSING {
            get {
                return ResourceManager.GetString("MSG_MANDATORY_FLD_VAL_MISSING", resourceCulture);
            }
        }
        
        public static string MSG_MARK_COMP_SEL_ONE {
            get {
                return ResourceManager.GetString("MSG_MARK_COMP_SEL_ONE", resourceCulture);
            }
        }
        
        public static string MSG_MODIFY_APPT_CANCEL {
            get {
                return ResourceManager.GetString("MSG_MODIFY_APPT_CANCEL", resourceCulture);
            }
        }
        
        public static string MSG_MODIFY_APPT_CURR_USER_ONLY {
            get {
                return ResourceManager.GetString("MSG_MODIFY_APPT_CURR_USER_ONLY", resourceCulture);
            }
        }
        
        public static string MSG_MWD_CHRO_ORDER {
            get {
                return ResourceManager.GetString("MSG_MWD_CHRO_ORDER", resourceCulture);
            }
        }
        
        public static string MSG_MWD_NO_EVENT_INRANGE {
            get {
                return ResourceManager.GetString("MSG_MWD_NO_EVENT_INRANGE", resourceCulture);
            }
        }
        
        public static string MSG_NewsAlertFromFieldMandatory {
            get {
                return ResourceManager.GetString("MSG_NewsAlertFromFieldMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        /// The prefix and suffix are separate entries. Any text placed between them comes from the
        /// caller, so changing one half alone can leave the joined message inconsistent.
        /// </summary>
        public static string MSG_NewsAlertsDefaultBodyPrefix {
            get {
                return ResourceManager.GetString("MSG_NewsAlertsDefaultBodyPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the closing half of the default body; see the prefix entry above.
        /// </summary>
        public static string MSG_NewsAlertsDefaultBodySuffix {
            get {
                return ResourceManager.GetString("MSG_NewsAlertsDefaultBodySuffix", resourceCulture);
            }
        }
        
        public static string MSG_NewsAlertsDefaultSubjectPrefix {
            get {
                return ResourceManager.GetString("MSG_NewsAlertsDefaultSubjectPrefix", resourceCulture);
            }
        }
        
        public static string MSG_NewsItemAlertsPrompt {
            get {
                return ResourceManager.GetString("MSG_NewsItemAlertsPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys ending in Kb, KbError and Url are three distinct entries. The caller picks one, and
        /// none of them falls back to another.
        /// </summary>
        public static string MSG_NewsItemAttachmentMessageKb {
            get {
                return ResourceManager.GetString("MSG_NewsItemAttachmentMessageKb", resourceCulture);
            }
        }
        
        public static string MSG_NewsItemAttachmentMessageKbError {
            get {
                return ResourceManager.GetString("MSG_NewsItemAttachmentMessageKbError", resourceCulture);
            }
        }
        
        public static string MSG_NewsItemAttachmentMessageUrl {
            get {
                return ResourceManager.GetString("MSG_NewsItemAttachmentMessageUrl", resourceCulture);
            }
        }
        
        public static string MSG_NewsItemErrorText {
            get {
                return ResourceManager.GetString("MSG_NewsItemErrorText", resourceCulture);
            }
        }
        
        public static string MSG_NewsItemErrorTitle {
            get {
                return ResourceManager.GetString("MSG_NewsItemErrorTitle", resourceCulture);
            }
        }
        
        public static string MSG_NewsItemHidden {
            get {
                return ResourceManager.GetString("MSG_NewsItemHidden", resourceCulture);
            }
        }
        
        public static string MSG_NewsItemStoryTypeError {
            get {
                return ResourceManager.GetString("MSG_NewsItemStoryTypeError", resourceCulture);
            }
        }
        
        public static string MSG_NEWSPURGE_CONFIRM_ACT {
            get {
                return ResourceManager.GetString("MSG_NEWSPURGE_CONFIRM_ACT", resourceCulture);
            }
        }
        
        public static string MSG_NEWSPURGE_DAYS_VALIDATOR {
            get {
                return ResourceManager.GetString("MSG_NEWSPURGE_DAYS_VALIDATOR", resourceCulture);
            }
        }
        
        public static string MSG_NO_SECTION_ENABLED {
            get {
                return ResourceManager.GetString("MSG_NO_SECTION_ENABLED", resourceCulture);
            }
        }
        
        /// <summary>
        /// These are numbered lines of one message, looked up separately. Keep them aligned when
        /// editing either text.
        /// </summary>
        public static string MSG_NOANN_LINE_1 {
            get {
                return ResourceManager.GetString("MSG_NOANN_LINE_1", resourceCulture);
            }
        }
        
        public static string MSG_NOANN_LINE_2 {
            get {
                return ResourceManager.GetString("MSG_NOANN_LINE_2", resourceCulture);
            }
        }
        
        public static string MSG_NOANN_WELCOME {
            get {
                return ResourceManager.GetString("MSG_NOANN_WELCOME", resourceCulture);
            }
        }
        
        public static string MSG_NoColumnSetupsDefined {
            get {
                return ResourceManager.GetString("MSG_NoColumnSetupsDefined", resourceCulture);
            }
        }
        
        public static string MSG_NONE_OPP_SELECTED {
            get {
                return ResourceManager.GetString("MSG_NONE_OPP_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// A prefix text is likely to be joined with other content by the caller. If the key is
        /// missing, the null result turns into an empty string under concatenation, so the missing
        /// text goes unnoticed.
        /// </summary>
        public static string MSG_NOTE_ENTRY_PREFIX {
            get {
                return ResourceManager.GetString("MSG_NOTE_ENTRY_PREFIX", resourceCulture);
            }
        }
        
        public static string MSG_NOTE_INVALID_PARAM {
            get {
                return ResourceManager.GetString("MSG_NOTE_INVALID_PARAM", resourceCulture);
            }
        }
        
        public static string MSG_NOTE_NOT_SAVED {
            get {
                return ResourceManager.GetString("MSG_NOTE_NOT_SAVED", resourceCulture);
            }
        }
        
        public static string MSG_NOTE_SAVE_HINT {
            get {
                return ResourceManager.GetString("MSG_NOTE_SAVE_HINT", resourceCulture);
            }
        }
        
        public static string MSG_NoTemplateAssigned {
            get {
                return ResourceManager.GetString("MSG_NoTemplateAssigned", resourceCulture);
            }
        }
        
        public static string MSG_NotImplementedForBetaToolTip {
            get {
                return ResourceManager.GetString("MSG_NotImplementedForBetaToolTip", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_CANNOT_CREATE_CASE {
            get {
                return ResourceManager.GetString("MSG_OPPT_CANNOT_CREATE_CASE", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_CANNOT_CREATE_OPPT {
            get {
                return ResourceManager.GetString("MSG_OPPT_CANNOT_CREATE_OPPT", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_CREATE_REQUIRE {
            get {
                return ResourceManager.GetString("MSG_OPPT_CREATE_REQUIRE", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_EMPTY_FLD {
            get {
                return ResourceManager.GetString("MSG_OPPT_EMPTY_FLD", resourceCulture);
            }
        }
        
        /// <summary>
        /// If this text carries format placeholders, the caller's String.Format argument count must
        /// match them in every culture. Otherwise Format throws a FormatException at run time.
        /// </summary>
        public static string MSG_OPPT_FLD_VAL_TOO_LONG {
            get {
                return ResourceManager.GetString("MSG_OPPT_FLD_VAL_TOO_LONG", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_INVALID_DATA_FORMAT {
            get {
                return ResourceManager.GetString("MSG_OPPT_INVALID_DATA_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Too-long and too-short range messages are separate keys. Translations of both should
        /// keep the same placeholder set, because callers likely format them alike.
        /// </summary>
        public static string MSG_OPPT_RANGE_TOO_LONG {
            get {
                return ResourceManager.GetString("MSG_OPPT_RANGE_TOO_LONG", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_RANGE_TOO_SHORT {
            get {
                return ResourceManager.GetString("MSG_OPPT_RANGE_TOO_SHORT", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_UNABLE_CREATE_OPPT {
            get {
                return ResourceManager.GetString("MSG_OPPT_UNABLE_CREATE_OPPT", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_UNABLE_LOAD_LIST {
            get {
                return ResourceManager.GetString("MSG_OPPT_UNABLE_LOAD_LIST", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_UNABLE_TO_MODIFY {
            get {
                return ResourceManager.GetString("MSG_OPPT_UNABLE_TO_MODIFY", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_UNASSIGN_COMPETITOR {
            get {
                return ResourceManager.GetString("MSG_OPPT_UNASSIGN_COMPETITOR", resourceCulture);
            }
        }
        
        public static string MSG_OPPT_UNASSIGN_PARTNER {
            get {
                return ResourceManager.GetString("MSG_OPPT_UNASSIGN_PARTNER", resourceCulture);
            }
        }
        
        public static string MSG_PERSONAL_INFO_CHANGE_INSTRUCTION {
            get {
                return ResourceManager.GetString("MSG_PERSONAL_INFO_CHANGE_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string MSG_PHONELIST_SESSION_EXPIRED {
            get {
                return ResourceManager.GetString("MSG_PHONELIST_SESSION_EXPIRED", resourceCulture);
            }
        }
        
        public static string MSG_PSWD_CHG_EMPTY {
            get {
                return ResourceManager.GetString("MSG_PSWD_CHG_EMPTY", resourceCulture);
            }
        }
        
        public static string MSG_PSWD_CHG_INSTRUCTION {
            get {
                return ResourceManager.GetString("MSG_PSWD_CHG_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string MSG_PSWD_CHG_MATCH {
            get {
                return ResourceManager.GetString("MSG_PSWD_CHG_MATCH", resourceCulture);
            }
        }
        
        public static string MSG_PSWD_CHG_RULE {
            get {
                return ResourceManager.GetString("MSG_PSWD_CHG_RULE", resourceCulture);
            }
        }
        
        public static string MSG_QUESTION_UPDATE_CASE_FEE {
            get {
                return ResourceManager.GetString("MSG_QUESTION_UPDATE_CASE_FEE", resourceCulture);
            }
        }
        
        public static string MSG_QUICK_SEARCH_MUST_SEL_ITEM {
            get {
                return ResourceManager.GetString("MSG_QUICK_SEARCH_MUST_SEL_ITEM", resourceCulture);
            }
        }
        
        public static string MSG_REGISTER_INFO {
            get {
                return ResourceManager.GetString("MSG_REGISTER_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Article, Case and Opportunity summaries each have 0, 1 and X variants as separate
        /// keys. Choosing the variant by count is left to the caller, and every culture needs all
        /// three keys, or that variant reads as null.
        /// </summary>
        public static string MSG_SearchSummaryArticle0 {
            get {
                return ResourceManager.GetString("MSG_SearchSummaryArticle0", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the variant with suffix 1; see the note on the 0 variant for how the set works.
        /// </summary>
        public static string MSG_SearchSummaryArticle1 {
            get {
                return ResourceManager.GetString("MSG_SearchSummaryArticle1", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the variant with suffix X; it has its own key and does not fall back to the 0 or
        /// 1 text.
        /// </summary>
        public static string MSG_SearchSummaryArticleX {
            get {
                return ResourceManager.GetString("MSG_SearchSummaryArticleX", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the Case counterpart of the Article summary set; the same rules for separate
        /// keys apply.
        /// </summary>
        public static string MSG_SearchSummaryCase0 {
            get {
                return ResourceManager.GetString("MSG_SearchSummaryCase0", resourceCulture);
            }
        }
        
        public static string MSG_SearchSummaryCase1 {
            get {
                return ResourceManager.GetString("MSG_SearchSummaryCase1", resourceCulture);
            }
        }
        
        public static string MSG_SearchSummaryCaseX {
            get {
                return ResourceManager.GetString("MSG_SearchSummaryCaseX", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the Opportunity counterpart of the Article summary set; the same rules for
        /// separate keys apply.
        /// </summary>
        public static string MSG_SearchSummaryOpportunity0 {
            get {
                return ResourceManager.GetString("MSG_SearchSummaryOpportunity0", resourceCulture);
            }
        }
        
        public static string MSG_SearchSummaryOpportunity1 {
            get {
                return ResourceManager.GetString("MSG_SearchSummaryOpportunity1", resourceCulture);
            }
        }
        
        public static string MSG_SearchSummaryOpportunityX {
            get {
                return ResourceManager.GetString("MSG_SearchSummaryOpportunityX", resourceCulture);
            }
        }
        
        public static string MSG_SEL_APPT_TO_DEL {
            get {
                return ResourceManager.GetString("MSG_SEL_APPT_TO_DEL", resourceCulture);
            }
        }
        
        public static string MSG_SEL_CASE_ASSIGN {
            get {
                return ResourceManager.GetString("MSG_SEL_CASE_ASSIGN", resourceCulture);
            }
        }
        
        public static string MSG_SEL_CASE_ESCALATE {
            get {
                return ResourceManager.GetString("MSG_SEL_CASE_ESCALATE", resourceCulture);
            }
        }
        
        public static string MSG_SEL_CASE_RESOLVE_ABANDON {
            get {
                return ResourceManager.GetString("MSG_SEL_CASE_RESOLVE_ABANDON", resourceCulture);
            }
        }
        
        public static string MSG_SEL_CASE_TO_DEL {
            get {
                return ResourceManager.GetString("MSG_SEL_CASE_TO_DEL", resourceCulture);
            }
        }
        
        public static string MSG_SEL_ENTRIES_TO_DEL {
            get {
                return ResourceManager.GetString("MSG_SEL_ENTRIES_TO_DEL", resourceCulture);
            }
        }
        
        public static string MSG_SEL_ENTRY_TO_ADD_CONTACT {
            get {
                return ResourceManager.GetString("MSG_SEL_ENTRY_TO_ADD_CONTACT", resourceCulture);
            }
        }
        
        public static string MSG_SEL_ENTRY_TO_DEL {
            get {
                return ResourceManager.GetString("MSG_SEL_ENTRY_TO_DEL", resourceCulture);
            }
        }
        
        public static string MSG_SEL_NOTE_TO_DEL {
            get {
                return ResourceManager.GetString("MSG_SEL_NOTE_TO_DEL", resourceCulture);
            }
        }
        
        public static string MSG_SEL_TASK_TO_ASSIGN {
            get {
                return ResourceManager.GetString("MSG_SEL_TASK_TO_ASSIGN", resourceCulture);
            }
        }
        
        public static string MSG_SESSION_EMPTY_LOGIN {
            get {
                return ResourceManager.GetString("MSG_SESSION_EMPTY_LOGIN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Several near-duplicate session-expiry keys exist (MSG_SESSION_EXPIRED,
        /// MSG_SessionExpired, MSG_PHONELIST_SESSION_EXPIRED). Each is its own resource entry, so
        /// editing one text leaves the others unchanged.
        /// </summary>
        public static string MSG_SESSION_EXPIRED {
            get {
                return ResourceManager.GetString("MSG_SESSION_EXPIRED", resourceCulture);
            }
        }
        
        public static string MSG_SESSION_EXPIRED_REASON {
            get {
                return ResourceManager.GetString("MSG_SESSION_EXPIRED_REASON", resourceCulture);
            }
        }
        
        public static string MSG_SESSION_NEW {
            get {
                return ResourceManager.GetString("MSG_SESSION_NEW", resourceCulture);
            }
        }
        
        public static string MSG_SESSION_NO_ADMIN_LOGIN {
            get {
                return ResourceManager.GetString("MSG_SESSION_NO_ADMIN_LOGIN", resourceCulture);
            }
        }
        
        public static string MSG_SESSION_NO_MAIN_LOGIN {
            get {
                return ResourceManager.GetString("MSG_SESSION_NO_MAIN_LOGIN", resourceCulture);
            }
        }
        
        public static string MSG_SESSION_NULL_LOGIN {
            get {
                return ResourceManager.GetString("MSG_SESSION_NULL_LOGIN", resourceCulture);
            }
        }
        
        public static string MSG_SESSION_TIME_OUT {
            get {
                return ResourceManager.GetString("MSG_SESSION_TIME_OUT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key differs from MSG_SESSION_EXPIRED only in casing and underscores. With the
        /// default case-sensitive lookup, the two are distinct entries.
        /// </summary>
        public static string MSG_SessionExpired {
            get {
                return ResourceManager.GetString("MSG_SessionExpired", resourceCulture);
            }
        }
        
        public static string MSG_STGY_BLANK_ROLE_NAME {
            get {
                return ResourceManager.GetString("MSG_STGY_BLANK_ROLE_NAME", resourceCulture);
            }
        }
        
        public static string MSG_STGY_BLANK_STANDING_NAME {
            get {
                return ResourceManager.GetString("MSG_STGY_BLANK_STANDING_NAME", resourceCulture);
            }
        }
        
        public static string MSG_STGY_BLANK_STEP_NAME {
            get {
                return ResourceManager.GetString("MSG_STGY_BLANK_STEP_NAME", resourceCulture);
            }
        }
        
        public static string MSG_STGY_BLANK_SUCC_FACTOR {
            get {
                return ResourceManager.GetString("MSG_STGY_BLANK_SUCC_FACTOR", resourceCulture);
            }
        }
        
        public static string MSG_STGY_EMPTY_EFFORT_FLD {
            get {
                return ResourceManager.GetString("MSG_STGY_EMPTY_EFFORT_FLD", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_COST_NUM {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_COST_NUM", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_DATE {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_DATE", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_DURATION_FLD {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_DURATION_FLD", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_EFFORT_NUM {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_EFFORT_NUM", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_ROLE_WEIGHT {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_ROLE_WEIGHT", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_SCORE {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_SCORE", resourceCulture);
            }
        }
        
        public static string MSG_STGY_INVALID_WEIGHT_VAL {
            get {
                return ResourceManager.GetString("MSG_STGY_INVALID_WEIGHT_VAL", resourceCulture);
            }
        }
        
        public static string MSG_STGY_MANDATORY_DURATION_FLD {
            get {
                return ResourceManager.GetString("MSG_STGY_MANDATORY_DURATION_FLD", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter, like the others, has no side effect beyond the resource lookup. The first
        /// access to any property loads the resource set for that culture, which can throw
        /// MissingManifestResourceException if no neutral resources are embedded.
        /// </summary>
        public static string MSG_STGY_MODIFY_WEIGHT {
            get {
                return ResourceManager.GetString("MSG_STGY_MODIFY_WEIGHT", resourceCulture);
            }
        }
        
        public static string MSG_STGY_SCHEDULED {
            get {
                return ResourceManager.GetString("MSG_STGY_SCHEDULED", resourceCulture);
            }
        }
        
        public static string MSG_STGY_STANDING_DETAILS {
            get {
                return ResourceManager.GetString("MSG_STGY_STANDING_DETAILS", resourceCulture);
            }
        }
        
        public static string MSG_STGY_UNABLE_FIND_STEP {
            get {
                return ResourceManager.GetString("MSG_STGY_UNABLE_FIND_STEP", resourceCulture);
            }
        }
        
        /// <summary>
        /// Texts used in confirmation dialogs may be embedded in client script by callers. Quote
        /// characters in a translation then matter to the caller, not to this lookup.
        /// </summary>
        public static string MSG_TerritoryCloseWithoutAlign {
            get {
                return ResourceManager.GetString("MSG_TerritoryCloseWithoutAlign", resourceCulture);
            }
        }
        
        public static string MSG_TerritoryDialogConfirmDeleteTerritory {
            get {
                return ResourceManager.GetString("MSG_TerritoryDialogConfirmDeleteTerritory", resourceCulture);
            }
        }
        
        public static string MSG_TerritoryDialogNoRules {
            get {
                return ResourceManager.GetString("MSG_TerritoryDialogNoRules", resourceCulture);
            }
        }
        
        public static string MSG_UDF_CANNOT_REMOVE_ALL_ITEMS {
            get {
                return ResourceManager.GetString("MSG_UDF_CANNOT_REMOVE_ALL_ITEMS", resourceCulture);
            }
        }
        
        public static string MSG_UDF_CANNOT_REMOVE_VALUE {
            get {
                return ResourceManager.GetString("MSG_UDF_CANNOT_REMOVE_VALUE", resourceCulture);
            }
        }
        
        public static string MSG_UDF_CREATE_TREE {
            get {
                return ResourceManager.GetString("MSG_UDF_CREATE_TREE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a length message whose limit, if any, comes from the caller's formatting and is
        /// not stored here.
        /// </summary>
        public static string MSG_UDF_VAL_LENGTH {
            get {
                return ResourceManager.GetString("MSG_UDF_VAL_LENGTH", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last accessor in this part of the class. Adding a new key means adding the
        /// entry to every culture's resources as well as a property here; otherwise the property
        /// returns null.
        /// </summary>
        public static string MSG_UNABLE_STORE_LATEST_COL_SETUP_SEL {
            get {
                return ResourceManager.GetString("MSG_UNABLE_STORE_LATEST_COL_SETUP_SEL", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
