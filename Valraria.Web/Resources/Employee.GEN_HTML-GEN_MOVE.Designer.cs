namespace Resources
{
    public partial class Employee
    {

        /// <summary>
        /// Each property here reads one entry from the resource set through the shared
        /// ResourceManager. The string literal is the lookup key, so it must match the entry name
        /// in the resource file exactly, including case under the default lookup. Renaming the
        /// property alone leaves the key unchanged.
        /// </summary>
        public static string GEN_HTML_EMAIL_TEMPLATE_PROPERTIES {
            get {
                // ResourceManager.GetString returns null when no entry with this key exists in the
                // requested culture or any fallback culture. Callers that write the value straight
                // into a page should expect that null.
                return ResourceManager.GetString("GEN_HTML_EMAIL_TEMPLATE_PROPERTIES", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four icon bar section texts are separate keys. Each translation can then be sized
        /// for its own place on the page, such as a header, a title or a button caption.
        /// </summary>
        public static string GEN_ICONBARSECTION_HEADER {
            get {
                return ResourceManager.GetString("GEN_ICONBARSECTION_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Move down" and "Move up" are stored as two separate keys, so each translation can use
        /// its own word order for the direction.
        /// </summary>
        public static string GEN_ICONBARSECTION_MOVEDOWN {
            get {
                return ResourceManager.GetString("GEN_ICONBARSECTION_MOVEDOWN", resourceCulture);
            }
        }
        
        public static string GEN_ICONBARSECTION_MOVEUP {
            get {
                return ResourceManager.GetString("GEN_ICONBARSECTION_MOVEUP", resourceCulture);
            }
        }
        
        /// <summary>
        /// If resourceCulture is null, GetString uses the thread's current UI culture. The language
        /// shown then follows whatever culture the request set before this getter runs.
        /// </summary>
        public static string GEN_ICONBARSECTION_TITLE {
            get {
                return ResourceManager.GetString("GEN_ICONBARSECTION_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every call looks the key up again rather than caching the string. A page that switches
        /// culture partway through a request gets text in the new language from the next read on.
        /// </summary>
        public static string GEN_IMAP_LOGIN_DLG_TITLE {
            get {
                return ResourceManager.GetString("GEN_IMAP_LOGIN_DLG_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The import dialog texts below share the GEN_IMPORTMXI_ prefix. Keeping one prefix per
        /// dialog keeps the group together when the resource file lists its keys in order.
        /// </summary>
        public static string GEN_IMPORTMXI_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_IMPORTMXI_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_IMPORTMXI_FAVORITELIST_HEADER {
            get {
                return ResourceManager.GetString("GEN_IMPORTMXI_FAVORITELIST_HEADER", resourceCulture);
            }
        }
        
        public static string GEN_IMPORTMXI_FAVORITELIST_PROMPT {
            get {
                return ResourceManager.GetString("GEN_IMPORTMXI_FAVORITELIST_PROMPT", resourceCulture);
            }
        }
        
        public static string GEN_IMPORTMXI_FILENAME_HEADER {
            get {
                return ResourceManager.GetString("GEN_IMPORTMXI_FILENAME_HEADER", resourceCulture);
            }
        }
        
        public static string GEN_IMPORTMXI_FILENAME_PROMPT {
            get {
                return ResourceManager.GetString("GEN_IMPORTMXI_FILENAME_PROMPT", resourceCulture);
            }
        }
        
        public static string GEN_IMPORTMXI_GROUPTEXT {
            get {
                return ResourceManager.GetString("GEN_IMPORTMXI_GROUPTEXT", resourceCulture);
            }
        }
        
        public static string GEN_IMPORTMXI_IMPORTBUTTON {
            get {
                return ResourceManager.GetString("GEN_IMPORTMXI_IMPORTBUTTON", resourceCulture);
            }
        }
        
        public static string GEN_IMPORTMXI_IMPORTRESULTS {
            get {
                return ResourceManager.GetString("GEN_IMPORTMXI_IMPORTRESULTS", resourceCulture);
            }
        }
        
        public static string GEN_IMPORTMXI_LEADHANDLING_HEADER {
            get {
                return ResourceManager.GetString("GEN_IMPORTMXI_LEADHANDLING_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three lead handling choices are meant to be shown as one set of options. If one
        /// translation is missing, GetString falls back to the neutral resources for that key, so
        /// the options can appear in mixed languages.
        /// </summary>
        public static string GEN_IMPORTMXI_LEADHANDLING_IMPORTASLEADS {
            get {
                return ResourceManager.GetString("GEN_IMPORTMXI_LEADHANDLING_IMPORTASLEADS", resourceCulture);
            }
        }
        
        public static string GEN_IMPORTMXI_LEADHANDLING_IMPORTASNONLEADS {
            get {
                return ResourceManager.GetString("GEN_IMPORTMXI_LEADHANDLING_IMPORTASNONLEADS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This option only labels a choice. Nothing in this class reads or checks the file being
        /// imported.
        /// </summary>
        public static string GEN_IMPORTMXI_LEADHANDLING_USEFILEVALUE {
            get {
                return ResourceManager.GetString("GEN_IMPORTMXI_LEADHANDLING_USEFILEVALUE", resourceCulture);
            }
        }

        /// <summary>
        /// The image alignment labels below (absbottom, absmiddle, baseline, texttop and the plain
        /// sides) are display text only. Whatever alignment value is applied to the image comes
        /// from code outside this class.
        /// </summary>
        public static string GEN_INSERT_IMAGE_ABSBOTTOM {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_ABSBOTTOM", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_ABSMIDDLE {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_ABSMIDDLE", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_ACCESSIBILITY {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_ACCESSIBILITY", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_ALIGNMENT {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_ALIGNMENT", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_ALTERNATE_TEXT {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_ALTERNATE_TEXT", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_BASELINE {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_BASELINE", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_BORDER_THICKNESS {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_BORDER_THICKNESS", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_BOTTOM {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_BOTTOM", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_BROWSE {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_BROWSE", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_FILE {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This message text is shown when an image type is refused. The rule that decides which
        /// types are accepted lives outside this class, so changing the wording does not change
        /// what is allowed.
        /// </summary>
        public static string GEN_INSERT_IMAGE_FILE_TYPE_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_FILE_TYPE_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_HEIGHT {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_HEIGHT", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_HORIZONTAL {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_HORIZONTAL", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_LAYOUT {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_LAYOUT", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_LEFT {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_LEFT", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_MIDDLE {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_MIDDLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with the message above, this text only describes a check made elsewhere. Translations
        /// should keep the meaning of that check intact.
        /// </summary>
        public static string GEN_INSERT_IMAGE_NO_ANGLE_BRACKETS_ALLOWED {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_NO_ANGLE_BRACKETS_ALLOWED", resourceCulture);
            }
        }
        
        /// <summary>
        /// This text is kept apart from the file type message so that an empty selection and an
        /// unsupported file can be reported differently.
        /// </summary>
        public static string GEN_INSERT_IMAGE_NO_FILE_SELECTED {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_NO_FILE_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// This label marks a setting that has no value. It is text only, and the empty state it
        /// describes is decided elsewhere.
        /// </summary>
        public static string GEN_INSERT_IMAGE_NOT_SET {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_NOT_SET", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_RIGHT {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_RIGHT", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_SPACING {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_SPACING", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_TEXTTOP {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_TEXTTOP", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_TOP {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_TOP", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_VERTICAL {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_VERTICAL", resourceCulture);
            }
        }
        
        public static string GEN_INSERT_IMAGE_WIDTH {
            get {
                return ResourceManager.GetString("GEN_INSERT_IMAGE_WIDTH", resourceCulture);
            }
        }

        /// <summary>
        /// The knowledge-base keys below share the GEN_KB_ prefix. Because lookup is by exact
        /// literal, the spelling inside each literal has to stay as it is in the resource file.
        /// </summary>
        public static string GEN_KB_ACT_CREATOR_USER {
            get {
                return ResourceManager.GetString("GEN_KB_ACT_CREATOR_USER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every key here, this literal is matched against the resource entry character for
        /// character. Changing either the literal or the entry alone makes GetString return null.
        /// </summary>
        public static string GEN_KB_ADD_SERACH_RESULT {
            get {
                return ResourceManager.GetString("GEN_KB_ADD_SERACH_RESULT", resourceCulture);
            }
        }
        
        public static string GEN_KB_ADVANCE {
            get {
                return ResourceManager.GetString("GEN_KB_ADVANCE", resourceCulture);
            }
        }
        
        public static string GEN_KB_ART_CONTENT {
            get {
                return ResourceManager.GetString("GEN_KB_ART_CONTENT", resourceCulture);
            }
        }
        
        public static string GEN_KB_ART_DESCRIPTION {
            get {
                return ResourceManager.GetString("GEN_KB_ART_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string GEN_KB_ART_DETAILS {
            get {
                return ResourceManager.GetString("GEN_KB_ART_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three search match labels are separate keys for exact, minimum and maximum match.
        /// The search logic that acts on the chosen option is not part of this class.
        /// </summary>
        public static string GEN_KB_ART_SEARCH_EXACT_MATCH {
            get {
                return ResourceManager.GetString("GEN_KB_ART_SEARCH_EXACT_MATCH", resourceCulture);
            }
        }
        
        public static string GEN_KB_ART_SEARCH_MAX_MATCH {
            get {
                return ResourceManager.GetString("GEN_KB_ART_SEARCH_MAX_MATCH", resourceCulture);
            }
        }
        
        public static string GEN_KB_ART_SEARCH_MIN_MATCH {
            get {
                return ResourceManager.GetString("GEN_KB_ART_SEARCH_MIN_MATCH", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GEN_KB_COL_ texts are column headers. Longer translations may widen the grid that
        /// shows them.
        /// </summary>
        public static string GEN_KB_COL_ART_NUM {
            get {
                return ResourceManager.GetString("GEN_KB_COL_ART_NUM", resourceCulture);
            }
        }
        
        public static string GEN_KB_COL_CATEGORY {
            get {
                return ResourceManager.GetString("GEN_KB_COL_CATEGORY", resourceCulture);
            }
        }
        
        public static string GEN_KB_COL_LAST_MODIFIED {
            get {
                return ResourceManager.GetString("GEN_KB_COL_LAST_MODIFIED", resourceCulture);
            }
        }
        
        public static string GEN_KB_COL_PRODUCT {
            get {
                return ResourceManager.GetString("GEN_KB_COL_PRODUCT", resourceCulture);
            }
        }
        
        public static string GEN_KB_COL_STATUS {
            get {
                return ResourceManager.GetString("GEN_KB_COL_STATUS", resourceCulture);
            }
        }
        
        public static string GEN_KB_COL_TITLE {
            get {
                return ResourceManager.GetString("GEN_KB_COL_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_KB_CONTENT_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_KB_CONTENT_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_KB_DETAILS {
            get {
                return ResourceManager.GetString("GEN_KB_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_KB_DOWNLOAD {
            get {
                return ResourceManager.GetString("GEN_KB_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string GEN_KB_FILE_NAME {
            get {
                return ResourceManager.GetString("GEN_KB_FILE_NAME", resourceCulture);
            }
        }
        
        public static string GEN_KB_FLD_VAL {
            get {
                return ResourceManager.GetString("GEN_KB_FLD_VAL", resourceCulture);
            }
        }
        
        public static string GEN_KB_MODIFY_CURR_LIST {
            get {
                return ResourceManager.GetString("GEN_KB_MODIFY_CURR_LIST", resourceCulture);
            }
        }
        
        public static string GEN_KB_NARROW_LIST {
            get {
                return ResourceManager.GetString("GEN_KB_NARROW_LIST", resourceCulture);
            }
        }
        
        public static string GEN_KB_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_KB_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_KB_PREVIEW {
            get {
                return ResourceManager.GetString("GEN_KB_PREVIEW", resourceCulture);
            }
        }
        
        public static string GEN_KB_PREVIEW_ART {
            get {
                return ResourceManager.GetString("GEN_KB_PREVIEW_ART", resourceCulture);
            }
        }
        
        /// <summary>
        /// This message is looked up at the moment it is shown, so it appears in the language
        /// active at that time.
        /// </summary>
        public static string GEN_KB_RECORD_NOT_FOUND {
            get {
                return ResourceManager.GetString("GEN_KB_RECORD_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string GEN_KB_REPLACE_ART_CONTENT {
            get {
                return ResourceManager.GetString("GEN_KB_REPLACE_ART_CONTENT", resourceCulture);
            }
        }
        
        public static string GEN_KB_REPLACE_LIST {
            get {
                return ResourceManager.GetString("GEN_KB_REPLACE_LIST", resourceCulture);
            }
        }
        
        public static string GEN_KB_REPORT_DEFAULT_TITLE {
            get {
                return ResourceManager.GetString("GEN_KB_REPORT_DEFAULT_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_KB_SEARCH_ART {
            get {
                return ResourceManager.GetString("GEN_KB_SEARCH_ART", resourceCulture);
            }
        }
        
        public static string GEN_KB_SEARCH_ART_AVAILABLE {
            get {
                return ResourceManager.GetString("GEN_KB_SEARCH_ART_AVAILABLE", resourceCulture);
            }
        }
        
        public static string GEN_KB_SEARCH_ART_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_KB_SEARCH_ART_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_KB_SEARCH_CONDITION {
            get {
                return ResourceManager.GetString("GEN_KB_SEARCH_CONDITION", resourceCulture);
            }
        }
        
        public static string GEN_KB_SEARCH_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_KB_SEARCH_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_KB_SEARCH_OPTIONS {
            get {
                return ResourceManager.GetString("GEN_KB_SEARCH_OPTIONS", resourceCulture);
            }
        }
        
        public static string GEN_KB_UDF_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_KB_UDF_DIALOG_TITLE", resourceCulture);
            }
        }

        /// <summary>
        /// The link dialog and link management keys share the GEN_LINK_ prefix.
        /// </summary>
        public static string GEN_LINK_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_LINK_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_LINK_EXTERNAL {
            get {
                return ResourceManager.GetString("GEN_LINK_EXTERNAL", resourceCulture);
            }
        }
        
        public static string GEN_LINK_GRP {
            get {
                return ResourceManager.GetString("GEN_LINK_GRP", resourceCulture);
            }
        }
        
        public static string GEN_LINK_MGMT_ADD_GRP {
            get {
                return ResourceManager.GetString("GEN_LINK_MGMT_ADD_GRP", resourceCulture);
            }
        }
        
        /// <summary>
        /// The hint is a full sentence rather than a short label. Translators may need more room
        /// for it than for the nearby button captions.
        /// </summary>
        public static string GEN_LINK_MGMT_HINT {
            get {
                return ResourceManager.GetString("GEN_LINK_MGMT_HINT", resourceCulture);
            }
        }
        
        public static string GEN_LINK_NAME {
            get {
                return ResourceManager.GetString("GEN_LINK_NAME", resourceCulture);
            }
        }
        
        public static string GEN_LINK_TREE_EDIT {
            get {
                return ResourceManager.GetString("GEN_LINK_TREE_EDIT", resourceCulture);
            }
        }

        /// <summary>
        /// The basic and user-defined list field labels are kept as separate keys so that each
        /// group can be named on its own.
        /// </summary>
        public static string GEN_LIST_FLD_BASIC {
            get {
                return ResourceManager.GetString("GEN_LIST_FLD_BASIC", resourceCulture);
            }
        }
        
        /// <summary>
        /// This text is shown when an owner type is not recognised. Which owner types count as
        /// known is decided outside this class.
        /// </summary>
        public static string GEN_LIST_FLD_OWNER_TYPE_UNKNOWN {
            get {
                return ResourceManager.GetString("GEN_LIST_FLD_OWNER_TYPE_UNKNOWN", resourceCulture);
            }
        }
        
        public static string GEN_LIST_FLD_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_LIST_FLD_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_LIST_FLD_UDF {
            get {
                return ResourceManager.GetString("GEN_LIST_FLD_UDF", resourceCulture);
            }
        }
        
        public static string GEN_LIST_FLD_UDF_FLD {
            get {
                return ResourceManager.GetString("GEN_LIST_FLD_UDF_FLD", resourceCulture);
            }
        }
        
        public static string GEN_LIST_TABLE_CODES_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_LIST_TABLE_CODES_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_LIST_TABLE_CODES_SHOW_HIDDEN_ITEMS {
            get {
                return ResourceManager.GetString("GEN_LIST_TABLE_CODES_SHOW_HIDDEN_ITEMS", resourceCulture);
            }
        }

        /// <summary>
        /// The loading message and the login wait message are separate keys, so each can be worded
        /// for its own screen.
        /// </summary>
        public static string GEN_LOADING_WAIT {
            get {
                return ResourceManager.GetString("GEN_LOADING_WAIT", resourceCulture);
            }
        }
        
        public static string GEN_LOCATION_ENTER_VALUE {
            get {
                return ResourceManager.GetString("GEN_LOCATION_ENTER_VALUE", resourceCulture);
            }
        }
        
        public static string GEN_LOCATION_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_LOCATION_PAGE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The login screen keys are read when the page is built. At that point the culture may not
        /// yet come from a signed-in user, so the text follows whatever UI culture the request
        /// already has.
        /// </summary>
        public static string GEN_LOGIN_BUTTON {
            get {
                return ResourceManager.GetString("GEN_LOGIN_BUTTON", resourceCulture);
            }
        }
        
        public static string GEN_LOGIN_CANCEL_BUTTON {
            get {
                return ResourceManager.GetString("GEN_LOGIN_CANCEL_BUTTON", resourceCulture);
            }
        }
        
        public static string GEN_LOGIN_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GEN_LOGIN_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string GEN_LOGIN_WAIT {
            get {
                return ResourceManager.GetString("GEN_LOGIN_WAIT", resourceCulture);
            }
        }
        
        /// <summary>
        /// GEN_LOGOUTBUTTON has no underscore before BUTTON, unlike GEN_LOGIN_BUTTON. The key has
        /// to match the resource entry as written.
        /// </summary>
        public static string GEN_LOGOUTBUTTON {
            get {
                return ResourceManager.GetString("GEN_LOGOUTBUTTON", resourceCulture);
            }
        }

        /// <summary>
        /// The mailing address management keys use the GEN_MAIL_ADDR_ prefix. The address field
        /// labels further down use GEN_MAILING_ADDRESS_. The two groups are separate keys even
        /// where their wording overlaps.
        /// </summary>
        public static string GEN_MAIL_ADDR_ADD {
            get {
                return ResourceManager.GetString("GEN_MAIL_ADDR_ADD", resourceCulture);
            }
        }
        
        public static string GEN_MAIL_ADDR_CORR_OPTIONS {
            get {
                return ResourceManager.GetString("GEN_MAIL_ADDR_CORR_OPTIONS", resourceCulture);
            }
        }
        
        public static string GEN_MAIL_ADDR_DEL {
            get {
                return ResourceManager.GetString("GEN_MAIL_ADDR_DEL", resourceCulture);
            }
        }
        
        public static string GEN_MAIL_ADDR_DESCRIPTION_ALL {
            get {
                return ResourceManager.GetString("GEN_MAIL_ADDR_DESCRIPTION_ALL", resourceCulture);
            }
        }
        
        public static string GEN_MAIL_ADDR_DESCRIPTION_DETAILS {
            get {
                return ResourceManager.GetString("GEN_MAIL_ADDR_DESCRIPTION_DETAILS", resourceCulture);
            }
        }
        
        public static string GEN_MAIL_ADDR_MODIFY {
            get {
                return ResourceManager.GetString("GEN_MAIL_ADDR_MODIFY", resourceCulture);
            }
        }
        
        /// <summary>
        /// This option label describes routing mail to a parent entry. The routing itself is done
        /// elsewhere; only the wording lives here.
        /// </summary>
        public static string GEN_MAIL_ADDR_RECV_MAIL_SENT_TO_PARENT {
            get {
                return ResourceManager.GetString("GEN_MAIL_ADDR_RECV_MAIL_SENT_TO_PARENT", resourceCulture);
            }
        }
        
        public static string GEN_MAIL_ADDR_SEL {
            get {
                return ResourceManager.GetString("GEN_MAIL_ADDR_SEL", resourceCulture);
            }
        }
        
        public static string GEN_MAIL_ADDR_SEL_ADDR_TO_DEL {
            get {
                return ResourceManager.GetString("GEN_MAIL_ADDR_SEL_ADDR_TO_DEL", resourceCulture);
            }
        }
        
        public static string GEN_MAIL_ADDR_SEL_ADDRESSES {
            get {
                return ResourceManager.GetString("GEN_MAIL_ADDR_SEL_ADDRESSES", resourceCulture);
            }
        }
        
        public static string GEN_MAIL_ADDR_TITLE {
            get {
                return ResourceManager.GetString("GEN_MAIL_ADDR_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The choices between the company name and the parent name are two keys, so each choice
        /// can be labelled on its own.
        /// </summary>
        public static string GEN_MAIL_ADDR_USE_CO_NAME {
            get {
                return ResourceManager.GetString("GEN_MAIL_ADDR_USE_CO_NAME", resourceCulture);
            }
        }
        
        public static string GEN_MAIL_ADDR_USE_PARENT_NAME {
            get {
                return ResourceManager.GetString("GEN_MAIL_ADDR_USE_PARENT_NAME", resourceCulture);
            }
        }
        
        public static string GEN_MAIL_ADDRESSES_TITLE {
            get {
                return ResourceManager.GetString("GEN_MAIL_ADDRESSES_TITLE", resourceCulture);
            }
        }

        public static string GEN_MAILING_ADDRESS {
            get {
                return ResourceManager.GetString("GEN_MAILING_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Address line 1 and address line 2 are separate keys, so each line can carry its own
        /// label in translations.
        /// </summary>
        public static string GEN_MAILING_ADDRESS_ADDRESS1 {
            get {
                return ResourceManager.GetString("GEN_MAILING_ADDRESS_ADDRESS1", resourceCulture);
            }
        }
        
        public static string GEN_MAILING_ADDRESS_ADDRESS2 {
            get {
                return ResourceManager.GetString("GEN_MAILING_ADDRESS_ADDRESS2", resourceCulture);
            }
        }
        
        public static string GEN_MAILING_ADDRESS_CITY {
            get {
                return ResourceManager.GetString("GEN_MAILING_ADDRESS_CITY", resourceCulture);
            }
        }
        
        public static string GEN_MAILING_ADDRESS_COUNTRY {
            get {
                return ResourceManager.GetString("GEN_MAILING_ADDRESS_COUNTRY", resourceCulture);
            }
        }
        
        public static string GEN_MAILING_ADDRESS_DEPARTMENT {
            get {
                return ResourceManager.GetString("GEN_MAILING_ADDRESS_DEPARTMENT", resourceCulture);
            }
        }
        
        public static string GEN_MAILING_ADDRESS_DESCRIPTION {
            get {
                return ResourceManager.GetString("GEN_MAILING_ADDRESS_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string GEN_MAILING_ADDRESS_DIVISION {
            get {
                return ResourceManager.GetString("GEN_MAILING_ADDRESS_DIVISION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STPROV and ZIPPOSTAL are single keys that each cover two regional terms. One translation
        /// therefore has to fit both.
        /// </summary>
        public static string GEN_MAILING_ADDRESS_STPROV {
            get {
                return ResourceManager.GetString("GEN_MAILING_ADDRESS_STPROV", resourceCulture);
            }
        }
        
        public static string GEN_MAILING_ADDRESS_ZIPPOSTAL {
            get {
                return ResourceManager.GetString("GEN_MAILING_ADDRESS_ZIPPOSTAL", resourceCulture);
            }
        }
        
        public static string GEN_MAKE_DEFAULT {
            get {
                return ResourceManager.GetString("GEN_MAKE_DEFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The merge field owner type labels (ABENTRY, CSCASE, OPP) name kinds of record. The
        /// choice of which label to show is made outside this class.
        /// </summary>
        public static string GEN_MERGE_FIELD_OWNER_TYPE_ABENTRY {
            get {
                return ResourceManager.GetString("GEN_MERGE_FIELD_OWNER_TYPE_ABENTRY", resourceCulture);
            }
        }
        
        public static string GEN_MERGE_FIELD_OWNER_TYPE_CSCASE {
            get {
                return ResourceManager.GetString("GEN_MERGE_FIELD_OWNER_TYPE_CSCASE", resourceCulture);
            }
        }
        
        public static string GEN_MERGE_FIELD_OWNER_TYPE_OPP {
            get {
                return ResourceManager.GetString("GEN_MERGE_FIELD_OWNER_TYPE_OPP", resourceCulture);
            }
        }
        
        public static string GEN_MERGE_FLD_LIST_BASIC {
            get {
                return ResourceManager.GetString("GEN_MERGE_FLD_LIST_BASIC", resourceCulture);
            }
        }
        
        public static string GEN_MERGE_FLD_LIST_BASIC_AB {
            get {
                return ResourceManager.GetString("GEN_MERGE_FLD_LIST_BASIC_AB", resourceCulture);
            }
        }
        
        public static string GEN_MERGE_FLD_LIST_BASIC_CS {
            get {
                return ResourceManager.GetString("GEN_MERGE_FLD_LIST_BASIC_CS", resourceCulture);
            }
        }
        
        public static string GEN_MERGE_FLD_LIST_BASIC_OPP {
            get {
                return ResourceManager.GetString("GEN_MERGE_FLD_LIST_BASIC_OPP", resourceCulture);
            }
        }
        
        public static string GEN_MERGE_FLD_LIST_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_MERGE_FLD_LIST_DIALOG_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This label is used when the owner type is not recognised. Like
        /// GEN_LIST_FLD_OWNER_TYPE_UNKNOWN, it is a separate key and can be translated differently.
        /// </summary>
        public static string GEN_MERGE_FLD_LIST_OWNER_TYPE_UNKNOWN {
            get {
                return ResourceManager.GetString("GEN_MERGE_FLD_LIST_OWNER_TYPE_UNKNOWN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The user-defined merge field labels are one key per record kind. Adding a new kind means
        /// adding both a property here and a matching entry in the resource file.
        /// </summary>
        public static string GEN_MERGE_FLD_LIST_UDF {
            get {
                return ResourceManager.GetString("GEN_MERGE_FLD_LIST_UDF", resourceCulture);
            }
        }
        
        public static string GEN_MERGE_FLD_LIST_UDF_ABENTRY {
            get {
                return ResourceManager.GetString("GEN_MERGE_FLD_LIST_UDF_ABENTRY", resourceCulture);
            }
        }
        
        public static string GEN_MERGE_FLD_LIST_UDF_ADDRESSBOOK {
            get {
                return ResourceManager.GetString("GEN_MERGE_FLD_LIST_UDF_ADDRESSBOOK", resourceCulture);
            }
        }
        
        public static string GEN_MERGE_FLD_LIST_UDF_CAMPAIGN {
            get {
                return ResourceManager.GetString("GEN_MERGE_FLD_LIST_UDF_CAMPAIGN", resourceCulture);
            }
        }
        
        public static string GEN_MERGE_FLD_LIST_UDF_CS {
            get {
                return ResourceManager.GetString("GEN_MERGE_FLD_LIST_UDF_CS", resourceCulture);
            }
        }
        
        public static string GEN_MERGE_FLD_LIST_UDF_OPP {
            get {
                return ResourceManager.GetString("GEN_MERGE_FLD_LIST_UDF_OPP", resourceCulture);
            }
        }
        
        /// <summary>
        /// The message library button captions share one prefix, so the whole button row can be
        /// translated together.
        /// </summary>
        public static string GEN_MESSAGE_LIBRARY_BTN_CANCEL {
            get {
                return ResourceManager.GetString("GEN_MESSAGE_LIBRARY_BTN_CANCEL", resourceCulture);
            }
        }
        
        public static string GEN_MESSAGE_LIBRARY_BTN_DELETE {
            get {
                return ResourceManager.GetString("GEN_MESSAGE_LIBRARY_BTN_DELETE", resourceCulture);
            }
        }
        
        public static string GEN_MESSAGE_LIBRARY_BTN_EXPORT {
            get {
                return ResourceManager.GetString("GEN_MESSAGE_LIBRARY_BTN_EXPORT", resourceCulture);
            }
        }
        
        public static string GEN_MESSAGE_LIBRARY_BTN_IMPORT {
            get {
                return ResourceManager.GetString("GEN_MESSAGE_LIBRARY_BTN_IMPORT", resourceCulture);
            }
        }
        
        public static string GEN_MESSAGE_LIBRARY_BTN_MODIFY {
            get {
                return ResourceManager.GetString("GEN_MESSAGE_LIBRARY_BTN_MODIFY", resourceCulture);
            }
        }
        
        public static string GEN_MESSAGE_LIBRARY_BTN_PROPERTIES {
            get {
                return ResourceManager.GetString("GEN_MESSAGE_LIBRARY_BTN_PROPERTIES", resourceCulture);
            }
        }
        
        public static string GEN_MESSAGE_LIBRARY_BTN_RETRIEVE {
            get {
                return ResourceManager.GetString("GEN_MESSAGE_LIBRARY_BTN_RETRIEVE", resourceCulture);
            }
        }
        
        public static string GEN_MESSAGE_LIBRARY_BTN_SAVEAS {
            get {
                return ResourceManager.GetString("GEN_MESSAGE_LIBRARY_BTN_SAVEAS", resourceCulture);
            }
        }
        
        public static string GEN_MESSAGE_LIBRARY_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("GEN_MESSAGE_LIBRARY_DIALOG_TITLE", resourceCulture);
            }
        }

        /// <summary>
        /// The contact move options below are labels only. Whether the source entry is deleted, or
        /// whether campaigns, favorite lists and related entries are updated, is decided by code
        /// that reads the user's choices.
        /// </summary>
        public static string GEN_MOVE_CONTACT {
            get {
                return ResourceManager.GetString("GEN_MOVE_CONTACT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This confirmation is looked up after the move, so it is shown in the culture active at
        /// that time.
        /// </summary>
        public static string GEN_MOVE_CONTACT_CONTACT_MOVED {
            get {
                return ResourceManager.GetString("GEN_MOVE_CONTACT_CONTACT_MOVED", resourceCulture);
            }
        }
        
        public static string GEN_MOVE_CONTACT_DELETE_SOURCE_ENTRY {
            get {
                return ResourceManager.GetString("GEN_MOVE_CONTACT_DELETE_SOURCE_ENTRY", resourceCulture);
            }
        }
        
        public static string GEN_MOVE_CONTACT_MAINTAIN_ASSOCIATION {
            get {
                return ResourceManager.GetString("GEN_MOVE_CONTACT_MAINTAIN_ASSOCIATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the label of the notes option is stored here. Any prefix that is actually written
        /// into the notes comes from code outside this class.
        /// </summary>
        public static string GEN_MOVE_CONTACT_PREFIX_NOTES {
            get {
                return ResourceManager.GetString("GEN_MOVE_CONTACT_PREFIX_NOTES", resourceCulture);
            }
        }
        
        public static string GEN_MOVE_CONTACT_UPDATE_CAMPAIGNS {
            get {
                return ResourceManager.GetString("GEN_MOVE_CONTACT_UPDATE_CAMPAIGNS", resourceCulture);
            }
        }
        
        public static string GEN_MOVE_CONTACT_UPDATE_FAVORITE_LISTS {
            get {
                return ResourceManager.GetString("GEN_MOVE_CONTACT_UPDATE_FAVORITE_LISTS", resourceCulture);
            }
        }
        
        public static string GEN_MOVE_CONTACT_UPDATE_RELATED_ENTRIES {
            get {
                return ResourceManager.GetString("GEN_MOVE_CONTACT_UPDATE_RELATED_ENTRIES", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last key in this part of the class. New keys added here need matching
        /// entries in every language's resource file, or GetString falls back to the neutral
        /// resources for that key.
        /// </summary>
        public static string GEN_MOVE_CONTACT_USE_MAIN_ADDRESS {
            get {
                return ResourceManager.GetString("GEN_MOVE_CONTACT_USE_MAIN_ADDRESS", resourceCulture);
            }
        }
    }
}
