#pragma warning disable 1591

namespace Resources {
    public partial class Employee {

        /// <summary>
        /// Each getter looks up its key on every read and caches nothing here, so a culture change
        /// between reads gives text in the new language. When resourceCulture is null,
        /// ResourceManager resolves against the thread's CurrentUICulture and falls back to the
        /// neutral resources before returning null for a key found nowhere.
        /// </summary>
        public static string GEN_SEARCH_DOC_LEAD_OPTIONS {
            get {
                // The string literal, not the property name, is the lookup key, so renaming the
                // property alone keeps lookups working, while renaming the literal breaks them
                // unless every resource file is renamed to match.
                return ResourceManager.GetString("GEN_SEARCH_DOC_LEAD_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key differs from GEN_SEARCH_DOC_LEAD_OPTIONS only by its suffix, and each is a
        /// separate resource entry, so translators must fill both.
        /// </summary>
        public static string GEN_SEARCH_DOC_LEADS {
            get {
                return ResourceManager.GetString("GEN_SEARCH_DOC_LEADS", resourceCulture);
            }
        }

        /// <summary>
        /// "MODIFIY" is spelled this way in the key, and the resource entry must carry the same
        /// spelling or GetString returns null.
        /// </summary>
        public static string GEN_SEARCH_DOC_MODIFIY_CURR_LIST {
            get {
                return ResourceManager.GetString("GEN_SEARCH_DOC_MODIFIY_CURR_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// GEN_SEARCH_MY_LEADS is a separate key with a similar name, and the two can hold
        /// different text per language.
        /// </summary>
        public static string GEN_SEARCH_DOC_MY_LEADS {
            get {
                return ResourceManager.GetString("GEN_SEARCH_DOC_MY_LEADS", resourceCulture);
            }
        }

        /// <summary>
        /// The NARROW and NARROW_LIST keys are distinct entries, and a missing one yields null
        /// rather than the other's text.
        /// </summary>
        public static string GEN_SEARCH_DOC_NARROW {
            get {
                return ResourceManager.GetString("GEN_SEARCH_DOC_NARROW", resourceCulture);
            }
        }

        public static string GEN_SEARCH_DOC_NARROW_LIST {
            get {
                return ResourceManager.GetString("GEN_SEARCH_DOC_NARROW_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// The REPLACE and REPLACE_LIST keys follow the same pairing as NARROW, and each needs its
        /// own translation.
        /// </summary>
        public static string GEN_SEARCH_DOC_REPLACE {
            get {
                return ResourceManager.GetString("GEN_SEARCH_DOC_REPLACE", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_DOC_REPLACE_LIST {
            get {
                return ResourceManager.GetString("GEN_SEARCH_DOC_REPLACE_LIST", resourceCulture);
            }
        }

        public static string GEN_SEARCH_DOC_SEARCH_OPTIONS {
            get {
                return ResourceManager.GetString("GEN_SEARCH_DOC_SEARCH_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any placeholder formatting in this text is applied by callers, and the lookup here
        /// returns the raw resource string.
        /// </summary>
        public static string GEN_SEARCH_DOC_SIZE {
            get {
                return ResourceManager.GetString("GEN_SEARCH_DOC_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this returns null when no resource file at any fallback level
        /// defines the key, so callers that concatenate or format it should expect a possible null.
        /// </summary>
        public static string GEN_SEARCH_ENTRIES_NOT_LEAD {
            get {
                return ResourceManager.GetString("GEN_SEARCH_ENTRIES_NOT_LEAD", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_LEADS {
            get {
                return ResourceManager.GetString("GEN_SEARCH_LEADS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MATCH_* keys are read independently, and nothing here ties ALL, ONE_MORE or the
        /// entity kinds together or checks that each language defines all of them.
        /// </summary>
        public static string GEN_SEARCH_MATCH_ALL {
            get {
                return ResourceManager.GetString("GEN_SEARCH_MATCH_ALL", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_MATCH_COMPANIES {
            get {
                return ResourceManager.GetString("GEN_SEARCH_MATCH_COMPANIES", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_MATCH_CONTACTS {
            get {
                return ResourceManager.GetString("GEN_SEARCH_MATCH_CONTACTS", resourceCulture);
            }
        }

        public static string GEN_SEARCH_MATCH_INDIVIDUALS {
            get {
                return ResourceManager.GetString("GEN_SEARCH_MATCH_INDIVIDUALS", resourceCulture);
            }
        }

        public static string GEN_SEARCH_MATCH_ONE_MORE {
            get {
                return ResourceManager.GetString("GEN_SEARCH_MATCH_ONE_MORE", resourceCulture);
            }
        }

        /// <summary>
        /// This key is separate from GEN_SEARCH_DOC_MY_LEADS, so changing the text of one leaves
        /// the other as it was.
        /// </summary>
        public static string GEN_SEARCH_MY_LEADS {
            get {
                return ResourceManager.GetString("GEN_SEARCH_MY_LEADS", resourceCulture);
            }
        }

        /// <summary>
        /// This text is a plain lookup, and nothing here checks whether any indexing is actually
        /// available.
        /// </summary>
        public static string GEN_SEARCH_NOTES_FULL_TEXT_INDEXING {
            get {
                return ResourceManager.GetString("GEN_SEARCH_NOTES_FULL_TEXT_INDEXING", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_NOTES_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_SEARCH_NOTES_PAGE_TITLE", resourceCulture);
            }
        }

        public static string GEN_SEARCH_NOTES_SEARCH_CRITERIA {
            get {
                return ResourceManager.GetString("GEN_SEARCH_NOTES_SEARCH_CRITERIA", resourceCulture);
            }
        }
        
        public static string GEN_SEARCH_NOTES_TYPE {
            get {
                return ResourceManager.GetString("GEN_SEARCH_NOTES_TYPE", resourceCulture);
            }
        }

        public static string GEN_SEL_DOCS {
            get {
                return ResourceManager.GetString("GEN_SEL_DOCS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The AVAILABLE and SELECTED keys are looked up separately, so each language needs both
        /// for the paired lists to be labelled.
        /// </summary>
        public static string GEN_SEL_FLD_AVAILABLE {
            get {
                return ResourceManager.GetString("GEN_SEL_FLD_AVAILABLE", resourceCulture);
            }
        }
        
        public static string GEN_SEL_FLD_GENERAL {
            get {
                return ResourceManager.GetString("GEN_SEL_FLD_GENERAL", resourceCulture);
            }
        }
        
        public static string GEN_SEL_FLD_SEARCH {
            get {
                return ResourceManager.GetString("GEN_SEL_FLD_SEARCH", resourceCulture);
            }
        }
        
        public static string GEN_SEL_FLD_SELECTED {
            get {
                return ResourceManager.GetString("GEN_SEL_FLD_SELECTED", resourceCulture);
            }
        }
        
        public static string GEN_SEL_MERGE_FLD_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_SEL_MERGE_FLD_DIALOG_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key uses mixed case, unlike its neighbours, and the comparison is case-sensitive
        /// under ResourceManager's default IgnoreCase of false.
        /// </summary>
        public static string GEN_SelAccMem_Title {
            get {
                return ResourceManager.GetString("GEN_SelAccMem_Title", resourceCulture);
            }
        }

        /// <summary>
        /// The four SEND_EMAIL choice keys and the TITLE key are separate entries, and a language
        /// missing one shows null for that choice only.
        /// </summary>
        public static string GEN_SELECT_ENTRY_TO_SEND_EMAIL_ALL_ENTRIES {
            get {
                return ResourceManager.GetString("GEN_SELECT_ENTRY_TO_SEND_EMAIL_ALL_ENTRIES", resourceCulture);
            }
        }

        public static string GEN_SELECT_ENTRY_TO_SEND_EMAIL_ALL_SELECTED {
            get {
                return ResourceManager.GetString("GEN_SELECT_ENTRY_TO_SEND_EMAIL_ALL_SELECTED", resourceCulture);
            }
        }

        public static string GEN_SELECT_ENTRY_TO_SEND_EMAIL_CURRENT_ENTRY {
            get {
                return ResourceManager.GetString("GEN_SELECT_ENTRY_TO_SEND_EMAIL_CURRENT_ENTRY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Whatever the text of this key says, it is returned like any other label, and nothing
        /// here acts on it.
        /// </summary>
        public static string GEN_SELECT_ENTRY_TO_SEND_EMAIL_DO_NOT_USE {
            get {
                return ResourceManager.GetString("GEN_SELECT_ENTRY_TO_SEND_EMAIL_DO_NOT_USE", resourceCulture);
            }
        }
        
        public static string GEN_SELECT_ENTRY_TO_SEND_EMAIL_TITLE {
            get {
                return ResourceManager.GetString("GEN_SELECT_ENTRY_TO_SEND_EMAIL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three SESSION_EXPIRE keys are distinct, and a page may use any of them alone.
        /// </summary>
        public static string GEN_SESSION_EXPIRE {
            get {
                return ResourceManager.GetString("GEN_SESSION_EXPIRE", resourceCulture);
            }
        }
        
        public static string GEN_SESSION_EXPIRE_LOGIN_AGAIN {
            get {
                return ResourceManager.GetString("GEN_SESSION_EXPIRE_LOGIN_AGAIN", resourceCulture);
            }
        }
        
        public static string GEN_SESSION_EXPIRE_TITLE {
            get {
                return ResourceManager.GetString("GEN_SESSION_EXPIRE_TITLE", resourceCulture);
            }
        }

        /// <summary>
        /// The GEN_SETUP_UDF_* keys share a prefix only by naming, and ResourceManager treats each
        /// as unrelated.
        /// </summary>
        public static string GEN_SETUP_UDF_ABOOK {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ABOOK", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_ADD_FLD {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ADD_FLD", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_ADD_FOLDER {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ADD_FOLDER", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_ALPHANUMERIC {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ALPHANUMERIC", resourceCulture);
            }
        }
        
        /// <summary>
        /// ATTR1 and ATTR2 are separate keys, and adding an ATTR3 would need both a new getter and
        /// a new resource entry.
        /// </summary>
        public static string GEN_SETUP_UDF_ATTR1 {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ATTR1", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_ATTR2 {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ATTR2", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_CAMP {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_CAMP", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_CO {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_CO", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_CONTACT {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_CONTACT", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_CREATE_DATE_TIME {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_CREATE_DATE_TIME", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_CREATOR {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_CREATOR", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_CS_CASE {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_CS_CASE", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_DATE {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_DATE", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_DEL {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_DEL", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_FORMULA {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_FORMULA", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_IND {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_IND", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is returned as stored, so any marker character in it comes from the resource file
        /// and is not added here.
        /// </summary>
        public static string GEN_SETUP_UDF_ITEM_DEFAULT_VALUE_INDICATOR {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ITEM_DEFAULT_VALUE_INDICATOR", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_ITEM_NAME {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ITEM_NAME", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_ITEMS {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ITEMS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ITEMS_COL_* keys are separate from ITEM_NAME and REQ_BY even where the text may
        /// match, and editing one leaves the others unchanged.
        /// </summary>
        public static string GEN_SETUP_UDF_ITEMS_COL_ITEM_NAME {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ITEMS_COL_ITEM_NAME", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_ITEMS_COL_REQ_BY {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ITEMS_COL_REQ_BY", resourceCulture);
            }
        }
        
        /// <summary>
        /// ITEMS_CREATE_DT and CREATE_DATE_TIME are separate keys, like ITEMS_CREATOR and CREATOR.
        /// </summary>
        public static string GEN_SETUP_UDF_ITEMS_CREATE_DT {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ITEMS_CREATE_DT", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_ITEMS_CREATOR {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_ITEMS_CREATOR", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_MOVE_DOWN {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_MOVE_DOWN", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_MOVE_TO {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_MOVE_TO", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_MOVE_UP {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_MOVE_UP", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_NEW_LABEL {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_NEW_LABEL", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_NUMERIC {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_NUMERIC", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_RECORD {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_RECORD", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_REQ_BY {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_REQ_BY", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_SAVE_AS {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_SAVE_AS", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_TABLE {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_TABLE", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_USER {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_USER", resourceCulture);
            }
        }
        
        public static string GEN_SETUP_UDF_YESNO {
            get {
                return ResourceManager.GetString("GEN_SETUP_UDF_YESNO", resourceCulture);
            }
        }

        /// <summary>
        /// The GEN_SHORTCUT_* keys are looked up one by one, and no list of them is built here.
        /// </summary>
        public static string GEN_SHORTCUT_ACTION_PLAN_LIBRARY {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_ACTION_PLAN_LIBRARY", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_IMPORT {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_IMPORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The LONG and SHORT PHONELIST keys are independent entries.
        /// </summary>
        public static string GEN_SHORTCUT_LONG_PHONELIST {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_LONG_PHONELIST", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_PERSONALIZE {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_PERSONALIZE", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_PREF {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_PREF", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_SETUP {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_SETUP", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_SETUP_UDF {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_SETUP_UDF", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_SHORT_PHONELIST {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_SHORT_PHONELIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// The suffixes of the TITLE_* keys are used as they stand and must match the resource
        /// entries exactly.
        /// </summary>
        public static string GEN_SHORTCUT_TITLE_AB {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_AB", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_CAL {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_CAL", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_CAM {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_CAM", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_CS {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_CS", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_EMAIL {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_EMAIL", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_KB {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_KB", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_KIN {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_KIN", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_LIB {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_LIB", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_MWD {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_MWD", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key shares the TITLE_MWD prefix but is a distinct entry, and a lookup of one never
        /// returns the other.
        /// </summary>
        public static string GEN_SHORTCUT_TITLE_MWD_DASHBOARD {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_MWD_DASHBOARD", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_OPP {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_OPP", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_PERSONALSETUP {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_PERSONALSETUP", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_QUA {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_QUA", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_REP {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_REP", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_TITLE_TASK {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_TITLE_TASK", resourceCulture);
            }
        }
        
        public static string GEN_SHORTCUT_WHEREABOUTS {
            get {
                return ResourceManager.GetString("GEN_SHORTCUT_WHEREABOUTS", resourceCulture);
            }
        }
        
        public static string GEN_SHOW_BLANK_FLD {
            get {
                return ResourceManager.GetString("GEN_SHOW_BLANK_FLD", resourceCulture);
            }
        }
        
        public static string GEN_SHOW_HIDDEN_FLD {
            get {
                return ResourceManager.GetString("GEN_SHOW_HIDDEN_FLD", resourceCulture);
            }
        }
        
        public static string GEN_STARTUP_LIST_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_STARTUP_LIST_DIALOG_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STATUS plural and singular keys come in pairs, and choosing between them by count is
        /// left to the caller.
        /// </summary>
        public static string GEN_STATUS_CO_PLURAL {
            get {
                return ResourceManager.GetString("GEN_STATUS_CO_PLURAL", resourceCulture);
            }
        }
        
        public static string GEN_STATUS_CO_SINGULAR {
            get {
                return ResourceManager.GetString("GEN_STATUS_CO_SINGULAR", resourceCulture);
            }
        }
        
        public static string GEN_STATUS_CONTACT_PLURAL {
            get {
                return ResourceManager.GetString("GEN_STATUS_CONTACT_PLURAL", resourceCulture);
            }
        }
        
        public static string GEN_STATUS_CONTACT_SINGULAR {
            get {
                return ResourceManager.GetString("GEN_STATUS_CONTACT_SINGULAR", resourceCulture);
            }
        }
        
        public static string GEN_STATUS_DEL_EMAIL_TEMPLATE {
            get {
                return ResourceManager.GetString("GEN_STATUS_DEL_EMAIL_TEMPLATE", resourceCulture);
            }
        }
        
        public static string GEN_STATUS_DEL_FAV_LIST {
            get {
                return ResourceManager.GetString("GEN_STATUS_DEL_FAV_LIST", resourceCulture);
            }
        }
        
        public static string GEN_STATUS_IND_PLURAL {
            get {
                return ResourceManager.GetString("GEN_STATUS_IND_PLURAL", resourceCulture);
            }
        }
        
        public static string GEN_STATUS_IND_SINGULAR {
            get {
                return ResourceManager.GetString("GEN_STATUS_IND_SINGULAR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text here is static, and any progress shown with it is done elsewhere.
        /// </summary>
        public static string GEN_STATUS_LOADING {
            get {
                return ResourceManager.GetString("GEN_STATUS_LOADING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GEN_STGY_* keys are independent lookups, and ACT and ACTIVITY versions, such as
        /// ADD_ACT and ADD_ACTIVITY, are separate entries that may differ.
        /// </summary>
        public static string GEN_STGY_ACTIVITY {
            get {
                return ResourceManager.GetString("GEN_STGY_ACTIVITY", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ADD_ACT {
            get {
                return ResourceManager.GetString("GEN_STGY_ADD_ACT", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ADD_ACTIVITY {
            get {
                return ResourceManager.GetString("GEN_STGY_ADD_ACTIVITY", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ADD_FACTOR {
            get {
                return ResourceManager.GetString("GEN_STGY_ADD_FACTOR", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ADD_ROLE {
            get {
                return ResourceManager.GetString("GEN_STGY_ADD_ROLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ADD_STANDING {
            get {
                return ResourceManager.GetString("GEN_STGY_ADD_STANDING", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ADD_STEP {
            get {
                return ResourceManager.GetString("GEN_STGY_ADD_STEP", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ADD_SUCC_FACTOR {
            get {
                return ResourceManager.GetString("GEN_STGY_ADD_SUCC_FACTOR", resourceCulture);
            }
        }
        
        public static string GEN_STGY_COMMENTS {
            get {
                return ResourceManager.GetString("GEN_STGY_COMMENTS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_CONTACT {
            get {
                return ResourceManager.GetString("GEN_STGY_CONTACT", resourceCulture);
            }
        }
        
        public static string GEN_STGY_COST {
            get {
                return ResourceManager.GetString("GEN_STGY_COST", resourceCulture);
            }
        }
        
        public static string GEN_STGY_COST_EFFORT_DURATION {
            get {
                return ResourceManager.GetString("GEN_STGY_COST_EFFORT_DURATION", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DATE {
            get {
                return ResourceManager.GetString("GEN_STGY_DATE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DEL {
            get {
                return ResourceManager.GetString("GEN_STGY_DEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// DEL, DEL_FACTOR, DEL_ROLE and DELETE are four distinct keys.
        /// </summary>
        public static string GEN_STGY_DEL_FACTOR {
            get {
                return ResourceManager.GetString("GEN_STGY_DEL_FACTOR", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DEL_ROLE {
            get {
                return ResourceManager.GetString("GEN_STGY_DEL_ROLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DELETE {
            get {
                return ResourceManager.GetString("GEN_STGY_DELETE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DETAILS {
            get {
                return ResourceManager.GetString("GEN_STGY_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        /// DETAILS, DETAILS_DIALOG_TITLE and DETAILS_TITLE are separate keys for separate places.
        /// </summary>
        public static string GEN_STGY_DETAILS_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_DETAILS_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DETAILS_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_DETAILS_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DONE {
            get {
                return ResourceManager.GetString("GEN_STGY_DONE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_DURATION {
            get {
                return ResourceManager.GetString("GEN_STGY_DURATION", resourceCulture);
            }
        }
        
        public static string GEN_STGY_EFFORT {
            get {
                return ResourceManager.GetString("GEN_STGY_EFFORT", resourceCulture);
            }
        }
        
        public static string GEN_STGY_GOAL {
            get {
                return ResourceManager.GetString("GEN_STGY_GOAL", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ICON {
            get {
                return ResourceManager.GetString("GEN_STGY_ICON", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY_ACT {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY_ACT", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY_ACTIVITY {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY_ACTIVITY", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY_FACTOR {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY_FACTOR", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY_ROLE {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY_ROLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY_STANDING {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY_STANDING", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY_STEP {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY_STEP", resourceCulture);
            }
        }
        
        public static string GEN_STGY_MODIFY_SUCC_FACTOR {
            get {
                return ResourceManager.GetString("GEN_STGY_MODIFY_SUCC_FACTOR", resourceCulture);
            }
        }
        
        public static string GEN_STGY_NAME {
            get {
                return ResourceManager.GetString("GEN_STGY_NAME", resourceCulture);
            }
        }
        
        public static string GEN_STGY_NEW {
            get {
                return ResourceManager.GetString("GEN_STGY_NEW", resourceCulture);
            }
        }
        
        public static string GEN_STGY_PRIORITY {
            get {
                return ResourceManager.GetString("GEN_STGY_PRIORITY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text is returned as stored, and nothing here starts or tracks any recalculation.
        /// </summary>
        public static string GEN_STGY_RECALCULATING {
            get {
                return ResourceManager.GetString("GEN_STGY_RECALCULATING", resourceCulture);
            }
        }
        
        public static string GEN_STGY_ROLE_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_ROLE_DIALOG_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// SCHE, SCHE_DATE_TIME and SCHEDULED are distinct keys.
        /// </summary>
        public static string GEN_STGY_SCHE {
            get {
                return ResourceManager.GetString("GEN_STGY_SCHE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SCHE_DATE_TIME {
            get {
                return ResourceManager.GetString("GEN_STGY_SCHE_DATE_TIME", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SCHEDULED {
            get {
                return ResourceManager.GetString("GEN_STGY_SCHEDULED", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SCORE {
            get {
                return ResourceManager.GetString("GEN_STGY_SCORE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SHOW_COMPLETED_ACTIVITIES {
            get {
                return ResourceManager.GetString("GEN_STGY_SHOW_COMPLETED_ACTIVITIES", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SHOW_FOLLOWUP {
            get {
                return ResourceManager.GetString("GEN_STGY_SHOW_FOLLOWUP", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SPEC_START_DATE {
            get {
                return ResourceManager.GetString("GEN_STGY_SPEC_START_DATE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_STANDING {
            get {
                return ResourceManager.GetString("GEN_STGY_STANDING", resourceCulture);
            }
        }
        
        public static string GEN_STGY_STANDING_LIST {
            get {
                return ResourceManager.GetString("GEN_STGY_STANDING_LIST", resourceCulture);
            }
        }
        
        public static string GEN_STGY_START_DATE_STATUS {
            get {
                return ResourceManager.GetString("GEN_STGY_START_DATE_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_STATUS {
            get {
                return ResourceManager.GetString("GEN_STGY_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_STEP_DETAILS {
            get {
                return ResourceManager.GetString("GEN_STGY_STEP_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SUCC_FACTOR {
            get {
                return ResourceManager.GetString("GEN_STGY_SUCC_FACTOR", resourceCulture);
            }
        }
        
        public static string GEN_STGY_SUCC_FACTOR_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_SUCC_FACTOR_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TAB_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_TAB_TITLE", resourceCulture);
            }
        }

        public static string GEN_STGY_TEAM_MEMBER_RESPONSIBLE {
            get {
                return ResourceManager.GetString("GEN_STGY_TEAM_MEMBER_RESPONSIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// TEMP_DETAILS and TEMPLATE_DETAILS are separate entries despite the similar names.
        /// </summary>
        public static string GEN_STGY_TEMP {
            get {
                return ResourceManager.GetString("GEN_STGY_TEMP", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TEMP_DETAILS {
            get {
                return ResourceManager.GetString("GEN_STGY_TEMP_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TEMPLATE_DETAILS {
            get {
                return ResourceManager.GetString("GEN_STGY_TEMPLATE_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TIME {
            get {
                return ResourceManager.GetString("GEN_STGY_TIME", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TREE_VIEW_TITLE {
            get {
                return ResourceManager.GetString("GEN_STGY_TREE_VIEW_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TV_* keys are looked up independently of TREE_VIEW_TITLE.
        /// </summary>
        public static string GEN_STGY_TV_ASSIGNTO {
            get {
                return ResourceManager.GetString("GEN_STGY_TV_ASSIGNTO", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TV_CONTACTS {
            get {
                return ResourceManager.GetString("GEN_STGY_TV_CONTACTS", resourceCulture);
            }
        }
        
        public static string GEN_STGY_TV_DATETIME {
            get {
                return ResourceManager.GetString("GEN_STGY_TV_DATETIME", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
