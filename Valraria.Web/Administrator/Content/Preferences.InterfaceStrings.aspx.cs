/*
 * Fills the visible text of this administration page's labels, buttons, check boxes, validation
 * summaries, list items and grid column headers with strings fetched by key from m_StrResMgr,
 * passing -1 as the first argument of every GetString call. The one method writes page controls
 * and one string field, ADD_NEW_VALUE_LINK, which holds ready-made HTML. Its only inputs are the
 * string lookups, one strongly typed resource and an edition check that hides the fiscal-year
 * controls. Many controls have a counterpart suffixed "2" that gets the same key, and several keys
 * are shared across sections, so editing one resource changes every control that uses it. A few
 * strings are post-processed: encoded line breaks become real ones, or markup and separators are
 * appended.
 */
using System;
using Valraria;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria.Portal.Admin;
using Valraria.Portal.Shared;
using System.Text;
using Localization;
using Resources;

public partial class Content_Preferences : MaxAdminContentPage, IRequiresSessionState
{
	/// <summary>
	/// Works purely by assignment, and each key is looked up afresh with no caching, so a shared
	/// key is fetched once per control that uses it. Every control named here and m_StrResMgr must
	/// be non-null when it runs, or a NullReferenceException stops the method. Statements run top
	/// to bottom, so a throw partway leaves the earlier controls translated and the later ones with
	/// whatever text they held before.
	/// </summary>
	private void SetInterfaceStrings()
    {
        // The angle brackets are written as entities because the field holds markup, not plain
        // text. With a lookup of "Add new value", the result renders as "<< Add new value... >>"
        // inside a span carrying the NewItemLink class. If the lookup returns null, string
        // concatenation treats it as empty and the link renders as "<< ... >>".
        ADD_NEW_VALUE_LINK = "<span class=NewItemLink>&lt;&lt; " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD_NEW_VALUE") + "... &gt;&gt;</span>";

        SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TITLE");
        // Abs categories delete prompt
        DeleteAbCategoryButton.Text = (m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS"));
        DeleteAbNoItemSelected.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        DeleteAbCategoryYesButton.Text =  m_StrResMgr.GetString(-1,"GEN_BTN_YES");
        DeleteAbCategoryNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        // The "2" controls mirror the four above key for key, so a key change in one set should be
        // made in the other.
        DeleteAbCategoryButton2.Text = (m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS"));
        DeleteAbNoItemSelected2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        DeleteAbCategoryYesButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteAbCategoryNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        // The same yes/no keys serve every confirmation on the page, so rewording GEN_BTN_YES or
        // GEN_BTN_NO changes all of them at once.
        ConfirmUserGroupOptionsButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        CancelConfirmUserGroupOptionsButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        // Abs Categories Section
        ABCategoryFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        ABCategorySubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        ABCategoryCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
       // Numbered labels such as Label3 are tied to the markup only through their IDs, so renaming
       // one in the markup means renaming it here as well.
       Label3.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ITEM");        
        AbCategoryRequired.Text = m_StrResMgr.GetString(-1, "GEN_PREF_REQUIRE");
        Label4.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CREATOR");
        Label5.Text = m_StrResMgr.GetString(-1, "GEN_PREF_REQ_BY");
        // GEN_PREF_SET_TO_HIDDEN also labels SystemFieldHidden, so both sections share this
        // wording.
        ABCategoryHidden.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SET_TO_HIDDEN");
        // Every validation summary header set in this method takes GEN_PREF_ERROR_WHEN_SAVING.
        AbFormValidator.HeaderText = m_StrResMgr.GetString(-1, "GEN_PREF_ERROR_WHEN_SAVING");
        Label16.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FLD_WITH_CUSTOMIZABLE_VAL");

        // CS fields delete prompt
        DeleteCSFieldButton.Text = (m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS"));
        DeleteCSNoItemSelected.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        // The resource text carries its line breaks HTML-encoded. Only the exact sequence
        // "&lt;br/&gt;" becomes a real break; other spellings, such as "&lt;br /&gt;", stay
        // visible as text.
        Label10.Text = m_StrResMgr.GetString(-1, "MSG_PREF_UDF_DEL_CONFIRM").Replace("&lt;br/&gt;", "<br />");
        DeleteCSFieldYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteCSFieldNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        DeleteCSFieldButton2.Text = (m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS"));
        DeleteCSNoItemSelected2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        // Repeats Label10's replacement so that both confirmation labels render identically, and a
        // change to one should be made to the other.
        Label102.Text = m_StrResMgr.GetString(-1, "MSG_PREF_UDF_DEL_CONFIRM").Replace("&lt;br/&gt;", "<br />");
        DeleteCSFieldYesButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteCSFieldNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        // CS fields section
        CSFieldFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY") + " ";
        SubmitCSFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        CancelCSFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        Label13.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ITEM");        
        Label14.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CREATOR");
        Label15.Text = m_StrResMgr.GetString(-1, "GEN_PREF_REQ_BY");
        CSFormValidator.HeaderText = m_StrResMgr.GetString(-1, "GEN_PREF_ERROR_WHEN_SAVING");

        // CS View Options
        lblViewOptions.Text = m_StrResMgr.GetString(-1, "GEN_PREF_VIEW_OPTIONS");
        EditCSOptionsButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_MODIFY_OPTION");
        SubmitCSOptionsButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        CancelCSOptionsButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        Label11_1.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEFAULT_VAL");
        CaseResponseTimeLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEFAULT_CASE_RESPONSE_TIME");
        CaseStatusLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEFAULT_CASE_STATUS");
        Label11.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ACTION");
        CaseOptionsValidationSummary.HeaderText = m_StrResMgr.GetString(-1, "GEN_PREF_ERROR_WHEN_SAVING");

        // CS fields user monitor settings
        lblSelUserForCaseMonitor.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SEL_USER_CASE_MONITOR");
        // The edit-mode button reuses the heading's key, so the button and the heading show the
        // same words; the same holds for its counterpart below.
        SwitchToEditModeButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SEL_USER_CASE_MONITOR");
        MonitoringSaveButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        MonitoringCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        MonitoringCandidateYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        MonitoringCandidateNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        Label1.Text = m_StrResMgr.GetString(-1, "GEN_PREF_AVAILABLE_USER");
        lblSelUser.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SELECTED_USER");
        SwitchToEditModeButton2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SEL_USER_CASE_MONITOR");
        MonitoringSaveButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        MonitoringCancelButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

        // Opps Categories Section
        lblFldWithCustomizableVal.Text = lblCampFldWithCustomizableVal.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FLD_WITH_CUSTOMIZABLE_VAL");

        // Opps Categories delete prompt
        DeleteOppCategoryButton.Text = DeleteCampCategoryButton.Text = (m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS"));
        DeleteOppNoItemSelected.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        // Both campaign "no item selected" labels are set in one statement, while their
        // opportunity counterparts get separate statements.
        DeleteCampNoItemSelected.Text = DeleteCampNoItemSelected2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        // The campaign warning gets the encoded-break replacement before it is stored in both
        // labels. A null lookup would throw here, because Replace is called on the result.
        DeleteCampCategoryWarningLabel.Text = DeleteCampCategoryWarningLabel2.Text = m_StrResMgr.GetString(-1, "MSG_PREF_CAMP_REASON_MAY_NOT_DEL").Replace("&lt;br/&gt;", "<br />");
        DeleteOppCategoryYesButton.Text = DeleteCampCategoryYesButton.Text = m_StrResMgr.GetString(-1,"GEN_BTN_YES");
        DeleteOppCategoryNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
       
        DeleteOppCategoryButton2.Text = DeleteCampCategoryButton2.Text = (m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS"));
        DeleteOppNoItemSelected2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        DeleteOppCategoryYesButton2.Text = DeleteCampCategoryYesButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteOppCategoryNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        // Opps Categories Section
        OppCategoryFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        OppCategorySubmitButton.Text = m_StrResMgr.GetString(-1,"GEN_BTN_SAVE");
        OppCategoryCancelButton.Text = m_StrResMgr.GetString(-1,"GEN_BTN_CANCEL");
        OppCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ITEM");        
        Label2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CREATOR");
        Label6.Text = m_StrResMgr.GetString(-1, "GEN_PREF_REQ_BY");
        // The campaign status title shares GEN_PREF_TYPE with Label7, so it reads the same as that
        // label.
        lblCampStatusTitle.Text = Label7.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TYPE");
        Label8.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FROM");
        Label9.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TO");
        OppFormValidator.HeaderText = m_StrResMgr.GetString(-1, "GEN_PREF_ERROR_WHEN_SAVING");

        // Key Fields List Section
        KeyFieldsAddButton.Text =  m_StrResMgr.GetString(-1,"GEN_BTN_ADD1");
        KeyFieldsDeleteButton.Text =  m_StrResMgr.GetString(-1,"GEN_BTN_DEL");
        KeyFieldsDeleteConfirmButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        KeyFieldsDeleteCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        KeyFieldsAddButton2.Text =  m_StrResMgr.GetString(-1,"GEN_BTN_ADD1");
        KeyFieldsDeleteButton2.Text =  m_StrResMgr.GetString(-1,"GEN_BTN_DEL");
        KeyFieldsDeleteConfirmButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        KeyFieldsDeleteCancelButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        // Key Fields Section
        KeyFieldsFormHeaderTextLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_MODIFY_KEY_FLD");
        KeyFieldsSaveButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        KeyFieldsCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        KFListValidationSummary.HeaderText = m_StrResMgr.GetString(-1, "GEN_PREF_ERROR_WHEN_SAVING");
        ListNameLable.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LIST_NAME");
        // The "<<" marker is appended as raw characters, because a button's text is emitted as an
        // HTML-encoded attribute value; the add-new-value link spells the brackets as entities
        // because it is markup. For example, "Details" becomes "Details <<".
        KFDetailsButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DETAILS") + " <<";
        DescriptionLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DESCRIPTION");
        CreatorLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CREATOR");
        OwnerLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OWNER");
        RequestedByLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_REQ_BY");
        LastModifiedLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LAST_MODIFIED_BY");
        MoveKFUp.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEUP");
        MoveKFDown.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEDOWN");
        // Columns are addressed by position. Indexes 0 and 1 keep their markup headers, and the
        // grid must declare at least five columns or this throws ArgumentOutOfRangeException. If
        // the columns are reordered in the markup, these headers land on the wrong columns.
        KeyFieldsGridView.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "GEN_UDF_NAME");
        KeyFieldsGridView.Columns[3].HeaderText = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY");
        KeyFieldsGridView.Columns[4].HeaderText = m_StrResMgr.GetString(-1, "GEN_PREF_OWNER1");

        // List items are addressed by position, so the first item gets the status-change text and
        // the second the assignment-change text. The markup order must match, and fewer than two
        // items throws ArgumentOutOfRangeException.
        CaseActionsOptionsList.Items[0].Text = m_StrResMgr.GetString(-1, "MSG_PREF_NOT_ALLOW_STATUS_CHANGE");
        CaseActionsOptionsList.Items[1].Text = m_StrResMgr.GetString(-1, "MSG_PREF_NOT_ALLOW_ASSIGN_CHANGE");

        tcAssignNum.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ASSIGN_NUM");
        tcAssignedFld.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ASSIGNED_FLD");
        // InnerText HTML-encodes the value, so any markup in this resource shows as literal text,
        // unlike the Label.Text assignments around it.
        lblAvailKeyFldLst.InnerText = m_StrResMgr.GetString(-1, "GEN_PREF_AVAIL_KEY_FLD");

        // Three items are labelled by position, in the order assign, escalate, resolve. Reordering
        // them in the markup would mislabel them, and fewer than three throws.
        CSFieldStatusAvailability.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_PREF_AVAIL_ASSIGN");
        CSFieldStatusAvailability.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_PREF_AVAIL_ESCALATE");
        CSFieldStatusAvailability.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_PREF_AVAIL_RESOLVE");

        DeselectAllMonitButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DESEL_ALL");

        SelectAllMonitButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SEL_ALL");
        // The header gets a fixed non-breaking-space entity rather than a looked-up string, so it
        // takes up space but shows no words from here.
        EmailFormHeaderLabel.Text = "&nbsp";
        ModifyEmailServerButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_MODIFY_OPTION");
        SubmitEmailServerButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        CancelEmailServerButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        IMAPHeader.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_HEADER");
        SMTPHeader.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SMTP_HEADER");
        // The IMAP and SMTP headers and server labels each come in plain and "2" variants fed the
        // same keys.
        IMAPHeader2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_HEADER");
        SMTPHeader2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SMTP_HEADER");
        IMAPServerLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_SERVER");
        SMTPServerLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SMTP_SERVER");
        IMAPServerLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_SERVER");
        SMTPServerLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SMTP_SERVER");

        AuthenticationRequiredLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_AUTHENTICATION_REQUIRED");
        // Each "CheckBox2" control takes the same key as its matching label, set through the check
        // box's own Text, which renders beside the box.
        AuthenticationRequiredCheckBox2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_AUTHENTICATION_REQUIRED");
        ImapSmtpCredentialsTheSameLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAPSMTPCREDENTIALSTHESAME");
        ImapSmtpCredentialsTheSameCheckBox2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAPSMTPCREDENTIALSTHESAME");
        ValidateRecipientAddressesLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_VALIDATEADDRESSESBEFORESENDING");
        ValidateRecipientAddressesCheckBox2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_VALIDATEADDRESSESBEFORESENDING");
        // All four encryption prompts, IMAP and SMTP alike, use the same key, so changing that one
        // resource changes them together.
        IMAPEncryptionPromptLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_ENCRYPTION");
        IMAPEncryptionPromptLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_ENCRYPTION");
        SMTPEncryptionPromptLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_ENCRYPTION");
        SMTPEncryptionPromptLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_ENCRYPTION");
        ServerPortLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_PORT");
        ServerPortLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_PORT");
        // The IMAP port labels use their own key, separate from the general server-port key above.
        IMAPServerPortLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_PORT_IMAP");
        IMAPServerPortLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_PORT_IMAP");
        IMAPServerSentItemsFolderLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_SENT_ITEMS_FOLDER");
        IMAPServerSentItemsFolderLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_SENT_ITEMS_FOLDER");
        IMAPServerDeletedItemsFolderLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_DELETED_ITEMS_FOLDER");
        IMAPServerDeletedItemsFolderLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_DELETED_ITEMS_FOLDER");
        ShowOnlyMemberUsersLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_USER_GROUP_OPTIONS_SHOW_ONLY_MEMBERS");
        ShowOnlyMemberUsersCheckBox2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_USER_GROUP_OPTIONS_SHOW_ONLY_MEMBERS");
        lblSystemOptionsChangeConfirm.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CONFIRM_SYSTEM_OPTION_CHANGE");

        // Opps Monitor options
        lblSelUserForOppMonitor.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SEL_USER_OPP_MONITOR");
        // Mirrors the case monitoring block with opportunity keys, and again the edit-mode buttons
        // reuse the heading's key.
        OppSwitchToEditModeButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SEL_USER_OPP_MONITOR");
        OppMonitoringSaveButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        OppMonitoringCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        OppSelectAllMonitButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SEL_ALL");
        OppDeselectAllMonitButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DESEL_ALL");
        OppMonitoringCandidateYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        OppMonitoringCandidateNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        Label21.Text = m_StrResMgr.GetString(-1, "GEN_PREF_AVAILABLE_USER");
        lblOppSelUser.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SELECTED_USER");
        OppSwitchToEditModeButton2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SEL_USER_OPP_MONITOR");
        OppMonitoringSaveButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        OppMonitoringCancelButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

        // Delete confirmation prompt
        DeleteCampCategoryConfirmLabel.Text = DeleteCampCategoryConfirmLabel2.Text = m_StrResMgr.GetString(-1, "MSG_PREF_DEL_CAMPAIGN_ITEM_CONFIRM");
        DeleteOppCategorySystemStageWarningLabel.Text = m_StrResMgr.GetString(-1, "MSG_PREF_STAGE_MAY_NOT_DEL").Replace("&lt;br/&gt;", "<br />");
        DeleteOppCategoryWarningLabel.Text = m_StrResMgr.GetString(-1, "MSG_PREF_REASON_MAY_NOT_DEL").Replace("&lt;br/&gt;", "<br />");

        // The statement spans two lines, and InnerText again encodes whatever the lookup returns.
        lblCategory.InnerText = m_StrResMgr.GetString(-1,
            "GEN_PREF_CATEOGRIES");
        Label18.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SECURITY");

        lblAssociatedCategoryItems.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ASSO_ITEM");
        // Tab captions are set by position: fields, options, then monitor. Adding or reordering
        // menu items in the markup needs matching changes here.
        CSSelectMenu.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB_FLD");
        CSSelectMenu.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB_OPTION");
        CSSelectMenu.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB_MONITOR");
        
        // When the edition lacks quota management, all four fiscal-year controls are hidden.
        // Hidden controls are not rendered, so the text assigned just below has no visible effect
        // in that case, and the order of the two steps does not matter.
        if (!Editions.IsQuotaManagementAvailable())
        {   
            FiscalYearStartLabel.Visible = FiscalYearStartLabel2.Visible = FiscalYearStartValueLabel.Visible = FiscalYearStartValue.Visible = false;
        }
        FiscalYearStartLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FISCAL_YEAR_START_MONTH");
        FiscalYearStartLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FISCAL_YEAR_START_MONTH");

        // User group options
        ModifyUserGroupOptionsButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_MODIFY_OPTION");
        SubmitUserGroupOptionsButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        CancelUserGroupOptionsButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        // This header comes from the strongly typed Resources.ValrariaAdministrator class rather
        // than from m_StrResMgr, so it resolves through that resource class and not through the
        // keyed lookups used everywhere else.
        UserGroupOptionsFormHeaderLabel.Text = Resources.ValrariaAdministrator.GEN_PREF_USERGROUPOPTIONS;

        // Sys field Categories Section
        Label12.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SYS_FLD1");
        DeleteSysFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS");
        DeleteSysFieldNoItemSelected.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        DeleteSysFieldYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteSysFieldNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        // Counterparts of the four system-field delete controls above, fed identical keys.
        DeleteSysFieldButton2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS");
        DeleteSysFieldNoItemSelected2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        DeleteSysFieldYesButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteSysFieldNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        // System fields Section

        SystemFieldFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        SystemFieldSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        SystemFieldCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        SystemFieldValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ITEM");        
        SystemFieldCreatorLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CREATOR");
        SystemFieldRequestedByLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_REQ_BY");
        SystemFieldHidden.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SET_TO_HIDDEN");
        SystemFieldFullAccessLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FULL_ACCESS");
        SystemFieldReadAccessLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_READ_ACCESS");

        // Delete confirmation prompt
        DeleteSysFieldConfirmLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_ITEM_CONFIRM") + "<br />";
        DeleteSysFieldConfirmLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_ITEM_CONFIRM") + "<br />";

        // Opps Categories Section
        DeleteOppCategoryConfirmLabel2.Text = m_StrResMgr.GetString(-1, "MSG_PREF_DEL_STAGE_RATING_REASON_CONFIRM");
        DeleteOppCategoryConfirmLabel.Text = m_StrResMgr.GetString(-1, "MSG_PREF_DEL_STAGE_RATING_REASON_CONFIRM");
        // Counterparts of the opportunity warnings set earlier, with the identical replacement, so
        // both copies must change together.
        DeleteOppCategorySystemStageWarningLabel2.Text = m_StrResMgr.GetString(-1, "MSG_PREF_STAGE_MAY_NOT_DEL").Replace("&lt;br/&gt;", "<br />");
        DeleteOppCategoryWarningLabel2.Text = m_StrResMgr.GetString(-1, "MSG_PREF_REASON_MAY_NOT_DEL").Replace("&lt;br/&gt;", "<br />");

        //location and resource

        Label17.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOCATION_RESOURCE");

        // The location and resource delete controls follow the same pattern as the other sections,
        // and their confirmation labels are built like the system-field ones.
        DeleteLocResButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS");
        DeleteLocResNoItemSelected.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        DeleteLocResYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteLocResNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        DeleteLocResButton2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS");
        DeleteLocResNoItemSelected2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        // This confirmation label is set among its "2" group, while its twin is set last in the
        // method; both end with "<br />".
        DeleteLocResConfirmLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_ITEM_CONFIRM") + "<br />";
        DeleteLocResYesButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteLocResNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        // The location form label takes the generic modify key, like the other section form
        // labels.
        ItemLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        SubmitLocationButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        CancelLocationButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

        // Twin of DeleteLocResConfirmLabel2, built the same way, so the two must stay identical.
        DeleteLocResConfirmLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_ITEM_CONFIRM") + "<br />";
    }
}
