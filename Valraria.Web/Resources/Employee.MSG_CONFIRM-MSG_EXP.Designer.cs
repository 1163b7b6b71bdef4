using System;
using System.Data;
using System.Resources;
using System.Text;

namespace Resources {
	#region resource class

	public partial class Employee {

		/// <summary>
		///		Looks up a localized string similar to Are you sure you want to delete this note?.
		/// </summary>
		public static string MSG_CONFIRM_DELETE_NOTE {
			get {
				// The key is looked up exactly as written, so it must match the resource entry
				// character for character. Renaming the property leaves the lookup unchanged.
				// ResourceManager.GetString returns null when no culture, including the neutral
				// one, has the key, so callers may get null.
				return ResourceManager.GetString("MSG_CONFIRM_DELETE_NOTE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Are you sure you want to delete the selected notes?.
		/// </summary>
		public static string MSG_CONFIRM_DELETE_NOTES {
			get {
				return ResourceManager.GetString("MSG_CONFIRM_DELETE_NOTES", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Are you sure you want to delete this user?.
		/// </summary>
		public static string MSG_CONFIRM_DELETE_OPP_MONITOR_USER {
			get {
				// This is a separate key from the note confirmations so that each text can be
				// translated on its own, even where wordings match.
				return ResourceManager.GetString("MSG_CONFIRM_DELETE_OPP_MONITOR_USER", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Are you sure you want to close ?.
		/// </summary>
		public static string MSG_CONFIRM_ENTRY_CLOSE {
			get {
				return ResourceManager.GetString("MSG_CONFIRM_ENTRY_CLOSE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Do you want to modify all other occurences?
		///&quot;Yes&quot; - modify this and all following occurences
		///&quot;No&quot; - modify this occurence only.
		/// </summary>
		public static string MSG_CONFIRM_MODIFY_ALL_OTHER_OCCUR {
			get {
				// The text names "Yes" and "No" with set meanings, so the dialog that shows it
				// must offer buttons with those captions in that order of meaning. Translated
				// texts must keep those two meanings.
				return ResourceManager.GetString("MSG_CONFIRM_MODIFY_ALL_OTHER_OCCUR", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You are about to change the appointment date? Are you sure you want to save the changes?.
		/// </summary>
		public static string MSG_CONFIRM_MODIFY_APPT_DATE {
			get {
				return ResourceManager.GetString("MSG_CONFIRM_MODIFY_APPT_DATE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Do you want to cancel this note?.
		/// </summary>
		public static string MSG_CONFIRM_NOTE_CANCEL {
			get {
				return ResourceManager.GetString("MSG_CONFIRM_NOTE_CANCEL", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Cancel Note.
		/// </summary>
		public static string MSG_CONFIRM_NOTE_CANCEL_TITLE {
			get {
				return ResourceManager.GetString("MSG_CONFIRM_NOTE_CANCEL_TITLE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Are you sure you want to save the changes for this case?.
		/// </summary>
		public static string MSG_CONFIRM_SAVE_CASE {
			get {
				return ResourceManager.GetString("MSG_CONFIRM_SAVE_CASE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The changes to this note have not been saved. Do you wish to save the changes?.
		/// </summary>
		public static string MSG_CONFIRM_SAVE_NOTE {
			get {
				return ResourceManager.GetString("MSG_CONFIRM_SAVE_NOTE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Would you like to schedule a followup acticity?.
		/// </summary>
		public static string MSG_CONFIRM_SCHE_FOLLOWUP {
			get {
				return ResourceManager.GetString("MSG_CONFIRM_SCHE_FOLLOWUP", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Update email template.
		/// </summary>
		public static string MSG_CONFIRM_UPDATE_EMAIL_TEMPLATE {
			get {
				return ResourceManager.GetString("MSG_CONFIRM_UPDATE_EMAIL_TEMPLATE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Update Favourite List.
		/// </summary>
		public static string MSG_CONFIRM_UPDATE_FAV_LIST {
			get {
				return ResourceManager.GetString("MSG_CONFIRM_UPDATE_FAV_LIST", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Update Saved Search.
		/// </summary>
		public static string MSG_CONFIRM_UPDATE_SEL_SAVED_SEARCH {
			get {
				return ResourceManager.GetString("MSG_CONFIRM_UPDATE_SEL_SAVED_SEARCH", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Your password has expired. You must create a new password..
		/// </summary>
		public static string MSG_CREATE_NEW_PSWD {
			get {
				// Once a password has expired, this text only tells the user to create a new one;
				// the text does not itself block access.
				return ResourceManager.GetString("MSG_CREATE_NEW_PSWD", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to To create a case, you must enter at least two words in the product field..
		/// </summary>
		public static string MSG_CS_CREATE_CASE_REQUIRE {
			get {
				// The text promises a two-word minimum for the product field. If the check that
				// shows this message changes, the translations must change with it.
				return ResourceManager.GetString("MSG_CS_CREATE_CASE_REQUIRE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You cannot clear category because some articles are in it or its subcategories. You have to remove them first..
		/// </summary>
		public static string MSG_CS_EMPTY_CATEGORY_FLD {
			get {
				return ResourceManager.GetString("MSG_CS_EMPTY_CATEGORY_FLD", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You cannot clear Product because some articles are in it. You have to remove them first..
		/// </summary>
		public static string MSG_CS_EMPTY_FLD {
			get {
				// The text is the same as MSG_CS_EMPTY_PROD_FLD but sits under its own key, so the
				// two translations can differ and callers are not interchangeable by key.
				return ResourceManager.GetString("MSG_CS_EMPTY_FLD", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You cannot clear Product because some articles are in it. You have to remove them first..
		/// </summary>
		public static string MSG_CS_EMPTY_PROD_FLD {
			get {
				return ResourceManager.GetString("MSG_CS_EMPTY_PROD_FLD", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to This change has been made to all articles associated with this case. This action cannot be undone.
		///
		///Are you sure you want to continue?.
		/// </summary>
		public static string MSG_CS_GLOBAL_EDIT_UNDO_WARNING {
			get {
				return ResourceManager.GetString("MSG_CS_GLOBAL_EDIT_UNDO_WARNING", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The date you have entered is invalid..
		/// </summary>
		public static string MSG_CS_INVALID_DATE_FORMAT {
			get {
				return ResourceManager.GetString("MSG_CS_INVALID_DATE_FORMAT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Invalid date/time entered.
		/// </summary>
		public static string MSG_CS_INVALID_DATE_TIME {
			get {
				return ResourceManager.GetString("MSG_CS_INVALID_DATE_TIME", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The time you have entered is invalid..
		/// </summary>
		public static string MSG_CS_INVALID_TIME_FORMAT {
			get {
				return ResourceManager.GetString("MSG_CS_INVALID_TIME_FORMAT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Cannot resolve by Article Number!.
		/// </summary>
		public static string MSG_CS_RESOLVE_ARTICLE_NUM_NOT_FOUND {
			get {
				// The text is the same as MSG_CS_RESOLVE_CANNOT_RESOLVE. Each key is kept so each
				// call site can be translated separately.
				return ResourceManager.GetString("MSG_CS_RESOLVE_ARTICLE_NUM_NOT_FOUND", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Cannot resolve by Article Number!.
		/// </summary>
		public static string MSG_CS_RESOLVE_CANNOT_RESOLVE {
			get {
				return ResourceManager.GetString("MSG_CS_RESOLVE_CANNOT_RESOLVE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The value you entered for Email SMS Notification is not Case Resolution Value. Do you want to continuesystem?.
		/// </summary>
		public static string MSG_CS_RESOLVE_INVALID_VAL_ENTERED {
			get {
				return ResourceManager.GetString("MSG_CS_RESOLVE_INVALID_VAL_ENTERED", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Cannot resolve by Article ID!.
		/// </summary>
		public static string MSG_CS_RESOLVE_UNAVAILABLE {
			get {
				return ResourceManager.GetString("MSG_CS_RESOLVE_UNAVAILABLE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Transaction time.
		/// </summary>
		public static string MSG_CS_SAVING_CASE {
			get {
				return ResourceManager.GetString("MSG_CS_SAVING_CASE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The date you entered is invalid.
		///Please enter the date in the format: YYYY-MM-DD..
		/// </summary>
		public static string MSG_CS_SEARCH_INVALID_DATE {
			get {
				// The text tells the user to type YYYY-MM-DD. Whatever parser checks the input has
				// to accept that layout, or the message contradicts it, for example 2024-03-05 for
				// the fifth of March.
				return ResourceManager.GetString("MSG_CS_SEARCH_INVALID_DATE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You need to enter a valid numeric value..
		/// </summary>
		public static string MSG_CS_SEARCH_INVALID_NUM {
			get {
				return ResourceManager.GetString("MSG_CS_SEARCH_INVALID_NUM", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to This field is read only. For complete case details, please see the Details tab..
		/// </summary>
		public static string MSG_CS_SEARCH_READ_DETAIL_FLD {
			get {
				return ResourceManager.GetString("MSG_CS_SEARCH_READ_DETAIL_FLD", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to cannot find key.
		/// </summary>
		public static string MSG_CS_SEARCH_UNABLE_FIND_KEY {
			get {
				return ResourceManager.GetString("MSG_CS_SEARCH_UNABLE_FIND_KEY", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Please select an AddressBook Entry first..
		/// </summary>
		public static string MSG_CS_SEL_ABOOK_ENTRY {
			get {
				return ResourceManager.GetString("MSG_CS_SEL_ABOOK_ENTRY", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You cannot clear this field because this article has child articles..
		/// </summary>
		public static string MSG_CS_UNABLE_CLEAR_FLD {
			get {
				return ResourceManager.GetString("MSG_CS_UNABLE_CLEAR_FLD", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Could not convert record..
		/// </summary>
		public static string MSG_CS_UNABLE_CONVERT {
			get {
				return ResourceManager.GetString("MSG_CS_UNABLE_CONVERT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Unable to create new record..
		/// </summary>
		public static string MSG_CS_UNABLE_CREATE {
			get {
				return ResourceManager.GetString("MSG_CS_UNABLE_CREATE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Could not delete record. .
		/// </summary>
		public static string MSG_CS_UNABLE_DEL {
			get {
				return ResourceManager.GetString("MSG_CS_UNABLE_DEL", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Could not save the field value..
		/// </summary>
		public static string MSG_CS_UNABLE_SAVE_FLD {
			get {
				return ResourceManager.GetString("MSG_CS_UNABLE_SAVE_FLD", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Email Template File has no columns.
		/// </summary>
		public static string MSG_CSCASE_NO_COLUMN_FOUND {
			get {
				return ResourceManager.GetString("MSG_CSCASE_NO_COLUMN_FOUND", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Security has been disabled. Access has been denied..
		/// </summary>
		public static string MSG_DB_SECURITY_DISABLED {
			get {
				return ResourceManager.GetString("MSG_DB_SECURITY_DISABLED", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Sorry, the selected action is unavailable..
		/// </summary>
		public static string MSG_DB_UNAVAILABLE {
			get {
				return ResourceManager.GetString("MSG_DB_UNAVAILABLE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Please select articles to delete..
		/// </summary>
		public static string MSG_DEL_ART_NONE_SEL {
			get {
				return ResourceManager.GetString("MSG_DEL_ART_NONE_SEL", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Please select campaigns to delete..
		/// </summary>
		public static string MSG_DEL_CAMP_NONE_SEL {
			get {
				return ResourceManager.GetString("MSG_DEL_CAMP_NONE_SEL", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Please select cases to delete..
		/// </summary>
		public static string MSG_DEL_CASE_NONE_SEL {
			get {
				return ResourceManager.GetString("MSG_DEL_CASE_NONE_SEL", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Please select at least one address book entry..
		/// </summary>
		public static string MSG_DEL_ENTRY_SEL_NONE {
			get {
				return ResourceManager.GetString("MSG_DEL_ENTRY_SEL_NONE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Please select opportunities to delete..
		/// </summary>
		public static string MSG_DEL_OPP_NONE_SEL {
			get {
				return ResourceManager.GetString("MSG_DEL_OPP_NONE_SEL", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You have to select at least one activity to delete..
		/// </summary>
		public static string MSG_DEL_TASK_SEL_NONE {
			get {
				return ResourceManager.GetString("MSG_DEL_TASK_SEL_NONE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Deleting a record will remove this from all modules using {0} .
		///
		///Do you wish to continue?.
		/// </summary>
		public static string MSG_DELETE_CURRENT_RECORD_FORMAT_STRING {
			get {
				// This is a composite format string. The caller must pass it to string.Format with
				// one argument for {0}, which fills in the modules using the record. With no
				// argument, string.Format throws FormatException.
				return ResourceManager.GetString("MSG_DELETE_CURRENT_RECORD_FORMAT_STRING", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You need to enter a description..
		/// </summary>
		public static string MSG_DESCRIPTION_REQUIREMENT {
			get {
				return ResourceManager.GetString("MSG_DESCRIPTION_REQUIREMENT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Appointment.
		/// </summary>
		public static string MSG_DIALOG_TASK_CONFLICT_TYPE_APPOINTMENT {
			get {
				// This value is meant as the {0} argument of
				// MSG_DIALOG_TASK_CONLICT_MESSAGE_FORMAT_STRING. It and the TASK value below are
				// the two kinds of conflict that can be named there.
				return ResourceManager.GetString("MSG_DIALOG_TASK_CONFLICT_TYPE_APPOINTMENT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Activity.
		/// </summary>
		public static string MSG_DIALOG_TASK_CONFLICT_TYPE_TASK {
			get {
				return ResourceManager.GetString("MSG_DIALOG_TASK_CONFLICT_TYPE_TASK", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to There is already an {0} that has been assigned to {1} at the specified date and time. Do you wish you continue?.
		/// </summary>
		public static string MSG_DIALOG_TASK_CONLICT_MESSAGE_FORMAT_STRING {
			get {
				// The key keeps its spelling as written, and the resource file must use that same
				// spelling. It takes two arguments: {0} is the item type (see the two
				// CONFLICT_TYPE keys above) and {1} is who it is assigned to. Fewer than two
				// arguments makes string.Format throw FormatException.
				return ResourceManager.GetString("MSG_DIALOG_TASK_CONLICT_MESSAGE_FORMAT_STRING", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The specified document could not be found.
		///		Please refresh the list of documents to verify its location..
		/// </summary>
		public static string MSG_DOC_DOWNLOAD_DOC_NOT_FOUND {
			get {
				return ResourceManager.GetString("MSG_DOC_DOWNLOAD_DOC_NOT_FOUND", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Document is not supported.
		/// </summary>
		public static string MSG_DOC_DOWNLOAD_TYPE_NOT_SUPPORTED {
			get {
				return ResourceManager.GetString("MSG_DOC_DOWNLOAD_TYPE_NOT_SUPPORTED", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to This file has not been downloaded during this session.
		///
		///Would you like to save the new document or replace the existing document? .
		/// </summary>
		public static string MSG_DOC_REPLACE {
			get {
				return ResourceManager.GetString("MSG_DOC_REPLACE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Attachment size limit may be set by your system administrator..
		/// </summary>
		public static string MSG_DOC_SIZE_LIMITATION {
			get {
				return ResourceManager.GetString("MSG_DOC_SIZE_LIMITATION", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You don&apos;t have the right to access this document..
		/// </summary>
		public static string MSG_DOCS_READ_RIGHT {
			get {
				return ResourceManager.GetString("MSG_DOCS_READ_RIGHT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You have selected map type &quot;{0}&quot;..
		/// </summary>
		public static string MSG_DRAWMAP_MAP_TYPE_SELECTED {
			get {
				return ResourceManager.GetString("MSG_DRAWMAP_MAP_TYPE_SELECTED", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You have selected map type &quot;{0}&quot; from {1} to {2}..
		/// </summary>
		public static string MSG_DRAWMAP_MAP_TYPE_SELECTED_FROM {
			get {
				// It takes three arguments: {0} is the map type, and {1} and {2} are the two ends
				// of the range. For example, with "Line", "A" and "B" the result reads: You have
				// selected map type "Line" from A to B.
				return ResourceManager.GetString("MSG_DRAWMAP_MAP_TYPE_SELECTED_FROM", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You have selected map type &quot;{0}&quot; to {1} to {2}..
		/// </summary>
		public static string MSG_DRAWMAP_MAP_TYPE_SELECTED_TO {
			get {
				// It takes the same three arguments as MSG_DRAWMAP_MAP_TYPE_SELECTED_FROM: {0} is
				// the map type, and {1} and {2} are the range ends.
				return ResourceManager.GetString("MSG_DRAWMAP_MAP_TYPE_SELECTED_TO", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to There are duplicate column header text. Please check your csv file..
		/// </summary>
		public static string MSG_DUPLICATE_COL_HEADER_TEXT {
			get {
				return ResourceManager.GetString("MSG_DUPLICATE_COL_HEADER_TEXT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Duplicate records found while saving your record..
		/// </summary>
		public static string MSG_DUPLICATE_FOUND {
			get {
				return ResourceManager.GetString("MSG_DUPLICATE_FOUND", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to New Address Book entry added. You can continue editing the Address Book entry..
		/// </summary>
		public static string MSG_EMAIL_ADDABENTRY {
			get {
				return ResourceManager.GetString("MSG_EMAIL_ADDABENTRY", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The attached file {0} exceeds system limit.Please remove it by clicking Remove button to go ahead .
		/// </summary>
		public static string MSG_EMAIL_ATTACHMENT_FILE_SIZE {
			get {
				// {0} is the file name of the oversized attachment. The message tells the user to
				// remove it before going on.
				return ResourceManager.GetString("MSG_EMAIL_ATTACHMENT_FILE_SIZE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You can only attach up to {0}K of data for this email..
		/// </summary>
		public static string MSG_EMAIL_ATTACHMENT_SIZE {
			get {
				// {0} is the limit in kilobytes, and the text appends the K itself. Pass the bare
				// number, for example 2048, to get "up to 2048K"; passing a value already in bytes
				// would show a figure 1024 times too large.
				return ResourceManager.GetString("MSG_EMAIL_ATTACHMENT_SIZE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Bad e-mail addresses in recepient fields: .
		/// </summary>
		public static string MSG_EMAIL_BAD_EMAIL_ADDRESSES {
			get {
				// The text ends in a colon and a space so that the caller can append the list of
				// bad addresses directly after it.
				return ResourceManager.GetString("MSG_EMAIL_BAD_EMAIL_ADDRESSES", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You can only enter up to {0} characters in the email body..
		/// </summary>
		public static string MSG_EMAIL_BODY_LENGTH {
			get {
				// {0} is the maximum number of characters in the email body. For example, 4000
				// gives "up to 4000 characters".
				return ResourceManager.GetString("MSG_EMAIL_BODY_LENGTH", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Main window has been closed. Mail center cannot be closed by clicking &apos;X&apos; button..
		/// </summary>
		public static string MSG_EMAIL_CLOSEBYXBUTTON {
			get {
				return ResourceManager.GetString("MSG_EMAIL_CLOSEBYXBUTTON", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Make Sure Copy Address Book Entry as Main Address is checked before you copy relationship..
		/// </summary>
		public static string MSG_EMAIL_COPYASMAINADDR {
			get {
				return ResourceManager.GetString("MSG_EMAIL_COPYASMAINADDR", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Email format changed from {0} to {1} by {2}. Double check email before sending..
		/// </summary>
		public static string MSG_EMAIL_EMAILADDED_ASDOC {
			get {
				// It takes three arguments: {0} is the old format, {1} is the new format, and {2}
				// is what made the change.
				return ResourceManager.GetString("MSG_EMAIL_EMAILADDED_ASDOC", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Name cannot be empty..
		/// </summary>
		public static string MSG_EMAIL_EMPTYNAME {
			get {
				return ResourceManager.GetString("MSG_EMAIL_EMPTYNAME", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You are in open view mode, records of Contacts in the email will not be saved. To automatically save them, please go to &apos;Administration-&gt;System-&gt;Email-&gt;Entries&apos; in your CRM browser to setup the default Parent Entry..
		/// </summary>
		public static string MSG_EMAIL_ENTRIES_NOT_SETUP {
			get {
				return ResourceManager.GetString("MSG_EMAIL_ENTRIES_NOT_SETUP", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You are in open view mode, records of Contacts in the email will not be saved. To automatically save them, please go to &apos;Administration-&gt;System-&gt;Email-&gt;Entries&apos; in your CRM browser to setup the default Parent Entry..
		///
		///Do you wish to continue to switch to Save Date and Relationship Separately Mode? Records of Contact in the email will be saved in Address Books separately without saving History..
		/// </summary>
		public static string MSG_EMAIL_ENTRIES_NOT_SETUP_CANNOT_SWITCH_TO_SEPARATELY_MODE {
			get {
				return ResourceManager.GetString("MSG_EMAIL_ENTRIES_NOT_SETUP_CANNOT_SWITCH_TO_SEPARATELY_MODE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You are in Save Date and Relationship Separately Mode, records of Contact in the email will be saved in Address Books separately without saving History..
		/// </summary>
		public static string MSG_EMAIL_ENTRIES_NOT_SETUP_SEPARATELY_MODE {
			get {
				return ResourceManager.GetString("MSG_EMAIL_ENTRIES_NOT_SETUP_SEPARATELY_MODE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You are in open view mode, records of Contact in the email will not be save. To automatically save them, please go to &apos;Administration-&gt;System-&gt;Email-&gt;Entries&apos; in your CRM browser to setup the default child Entry..
		/// </summary>
		public static string MSG_EMAIL_ENTRY_NOT_SETUP {
			get {
				return ResourceManager.GetString("MSG_EMAIL_ENTRY_NOT_SETUP", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You are in open view mode, records of Contact in the email will not be save. To automatically save them, please go to &apos;Administration-&gt;System-&gt;Email-&gt;Entries&apos; in your CRM browser to setup the default child Entry..
		///
		///Do you wish to continue to switch to Save Date and Relationship Separately Mode? Records of Contact in the email will be save in Address Books separately without saving History..
		/// </summary>
		public static string MSG_EMAIL_ENTRY_NOT_SETUP_CANNOT_SWITCH_TO_SEPARATELY_MODE {
			get {
				return ResourceManager.GetString("MSG_EMAIL_ENTRY_NOT_SETUP_CANNOT_SWITCH_TO_SEPARATELY_MODE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You are in Save Date and Relationship Separately Mode, records of Contact in the email will be saved in Address Books separately without saving History..
		/// </summary>
		public static string MSG_EMAIL_ENTRY_NOT_SETUP_SEPARATELY_MODE {
			get {
				return ResourceManager.GetString("MSG_EMAIL_ENTRY_NOT_SETUP_SEPARATELY_MODE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Do you wish to change the format of the outgoing email from {0} to {1} ?
		///
		///Click Yes to change
		///Click No to continue using the original format
		///Click Cancel to abort this change..
		/// </summary>
		public static string MSG_EMAIL_FORMAT_CHANGE_WARNING {
			get {
				// {0} is the current format and {1} is the proposed one. The text describes three
				// buttons, Yes, No and Cancel, so the dialog must offer all three with those
				// meanings.
				return ResourceManager.GetString("MSG_EMAIL_FORMAT_CHANGE_WARNING", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Unable to login with user({0}), password({1})..
		/// </summary>
		public static string MSG_EMAIL_LOGIN {
			get {
				return ResourceManager.GetString("MSG_EMAIL_LOGIN", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Do you wish to change description of Bitmap to filename of image. If Bitmap Descriptions were not imported, they will all be set to the filename?.
		/// </summary>
		public static string MSG_EMAIL_LOGIN2 {
			get {
				return ResourceManager.GetString("MSG_EMAIL_LOGIN2", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Bitmap Column is found in file and the long description column is found in email template. Do you wish to change description of Bitmap to long description?.
		/// </summary>
		public static string MSG_EMAIL_LONGDESCTEXT {
			get {
				return ResourceManager.GetString("MSG_EMAIL_LONGDESCTEXT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Bitmap Column is not found in data file or the long description column is not found in email template. Do you wish to change description of Bitmap to name?.
		/// </summary>
		public static string MSG_EMAIL_LONGNAMETEXT {
			get {
				return ResourceManager.GetString("MSG_EMAIL_LONGNAMETEXT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You have not setup profile yet. Please go to profile (Administration-&gt;System-&gt;Mail-&gt;Profiles) to setup the default profile!.
		/// </summary>
		public static string MSG_EMAIL_NOT_SETUP_PROFILE {
			get {
				return ResourceManager.GetString("MSG_EMAIL_NOT_SETUP_PROFILE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Email message has been saved as {0} priority..
		/// </summary>
		public static string MSG_EMAIL_PRIORITY {
			get {
				// {0} is the priority name, inserted as is, for example "High".
				return ResourceManager.GetString("MSG_EMAIL_PRIORITY", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to No address book entry found based on your search..
		/// </summary>
		public static string MSG_EMAIL_SEARCH_0_FOUND {
			get {
				return ResourceManager.GetString("MSG_EMAIL_SEARCH_0_FOUND", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to There is 1 Address Book Entry found .
		/// </summary>
		public static string MSG_EMAIL_SEARCH_1_FOUND {
			get {
				// This is the fixed one-result text. Zero results use MSG_EMAIL_SEARCH_0_FOUND,
				// and two or more use the MORE_FOUND keys, so the caller chooses the key by count.
				return ResourceManager.GetString("MSG_EMAIL_SEARCH_1_FOUND", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to There are {0} entries found. Please try narrowing down your search if the one you are looking for is not here..
		/// </summary>
		public static string MSG_EMAIL_SEARCH_MORE_FOUND {
			get {
				// {0} is the number of entries found, meant for counts above one.
				return ResourceManager.GetString("MSG_EMAIL_SEARCH_MORE_FOUND", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to There are {0} entries found. {1} unread. Please try narrowing down your search if the one you are looking for is not here..
		/// </summary>
		public static string MSG_EMAIL_SEARCH_MORE_FOUND_WITH_UNREAD {
			get {
				// {0} is the total number of entries and {1} is the number of unread ones. For
				// example, 12 and 3 give "There are 12 entries found. 3 unread."
				return ResourceManager.GetString("MSG_EMAIL_SEARCH_MORE_FOUND_WITH_UNREAD", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Please select at least 2 documents..
		/// </summary>
		public static string MSG_EMAIL_SEL_DOC {
			get {
				// The text asks for at least two documents, which suits an action that needs a
				// pair or more, not the single-document case covered by MSG_EXP_EMAIL_NO_DOC_SEL.
				return ResourceManager.GetString("MSG_EMAIL_SEL_DOC", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Would you like to send this email with Mergefields?.
		/// </summary>
		public static string MSG_EMAIL_SENDWITH_MERGEFIELD {
			get {
				return ResourceManager.GetString("MSG_EMAIL_SENDWITH_MERGEFIELD", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Email sent..
		/// </summary>
		public static string MSG_EMAIL_SENT {
			get {
				return ResourceManager.GetString("MSG_EMAIL_SENT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Date and Relationship will not be saved by switching the Mail Center to &apos;Save Date and Relationship Separately&apos; mode for Address Book?.
		/// </summary>
		public static string MSG_EMAIL_SWITCH_ONETOSEP_ABOOK {
			get {
				return ResourceManager.GetString("MSG_EMAIL_SWITCH_ONETOSEP_ABOOK", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Date and Relationship will not be saved by switching the Mail Center to &apos;Save Date and Relationship Separately&apos; mode for CSCase?.
		/// </summary>
		public static string MSG_EMAIL_SWITCH_ONETOSEP_CSCASE {
			get {
				return ResourceManager.GetString("MSG_EMAIL_SWITCH_ONETOSEP_CSCASE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Date and Relationship will not be saved by switching the Mail Center to &apos;Save Date and Relationship Separately&apos; mode for Activity?.
		/// </summary>
		public static string MSG_EMAIL_SWITCH_ONETOSEP_HOTLIST {
			get {
				return ResourceManager.GetString("MSG_EMAIL_SWITCH_ONETOSEP_HOTLIST", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Date and Relationship will not be saved by switching the Mail Center to &apos;Save Date and Relationship Separately&apos; mode for Opportunity? .
		/// </summary>
		public static string MSG_EMAIL_SWITCH_ONETOSEP_OPP {
			get {
				return ResourceManager.GetString("MSG_EMAIL_SWITCH_ONETOSEP_OPP", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Currently the entry will NOT be saved into CRM Db. Switch back to the normal mode to enable history saving?.
		/// </summary>
		public static string MSG_EMAIL_SWITCH_SEPTOONE {
			get {
				return ResourceManager.GetString("MSG_EMAIL_SWITCH_SEPTOONE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Unable to retrieve Address Book entry..
		/// </summary>
		public static string MSG_EMAIL_UNABLERETRIEVE_ABENTRY {
			get {
				return ResourceManager.GetString("MSG_EMAIL_UNABLERETRIEVE_ABENTRY", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You should type in a body text..
		/// </summary>
		public static string MSG_EMPTY_EMAIL_BODY {
			get {
				return ResourceManager.GetString("MSG_EMPTY_EMAIL_BODY", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You should type in a subject text..
		/// </summary>
		public static string MSG_EMPTY_EMAIL_SUBJ {
			get {
				return ResourceManager.GetString("MSG_EMPTY_EMAIL_SUBJ", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The recipient field cannot be empty..
		/// </summary>
		public static string MSG_EMPTY_TO_FLD {
			get {
				return ResourceManager.GetString("MSG_EMPTY_TO_FLD", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The following mandatory user defined fields are empty: .
		/// </summary>
		public static string MSG_EmptyMandatoryUDFs {
			get {
				// Like MSG_EMAIL_BAD_EMAIL_ADDRESSES, the text ends in a colon and a space so the
				// names of the empty fields can be appended.
				return ResourceManager.GetString("MSG_EmptyMandatoryUDFs", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Description is too long..
		/// </summary>
		public static string MSG_ERROR_ACT_TEMPLATE_DESCRIPTION_TOO_LONG {
			get {
				return ResourceManager.GetString("MSG_ERROR_ACT_TEMPLATE_DESCRIPTION_TOO_LONG", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Activity Template name cannot be empty..
		/// </summary>
		public static string MSG_ERROR_ACT_TEMPLATE_NAME_CANNOT_BE_EMPTY {
			get {
				return ResourceManager.GetString("MSG_ERROR_ACT_TEMPLATE_NAME_CANNOT_BE_EMPTY", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Activity Template name is too long..
		/// </summary>
		public static string MSG_ERROR_ACT_TEMPLATE_NAME_TOO_LONG {
			get {
				return ResourceManager.GetString("MSG_ERROR_ACT_TEMPLATE_NAME_TOO_LONG", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The specified document could not be downloaded..
		/// </summary>
		public static string MSG_ErrorDocumentDownload {
			get {
				return ResourceManager.GetString("MSG_ErrorDocumentDownload", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to An error occurred while downloading the document..
		/// </summary>
		public static string MSG_ErrorLinkedDocumentDownload {
			get {
				return ResourceManager.GetString("MSG_ErrorLinkedDocumentDownload", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Unable to identify the printer screen..
		/// </summary>
		public static string MSG_EXP_ABOOK_PRINT_VIEW_UNABLE_IDENTIFY_OBJ {
			get {
				return ResourceManager.GetString("MSG_EXP_ABOOK_PRINT_VIEW_UNABLE_IDENTIFY_OBJ", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Cannot find associated appointment by key..
		/// </summary>
		public static string MSG_EXP_APPT_CANNOT_FIND_BY_KEY {
			get {
				return ResourceManager.GetString("MSG_EXP_APPT_CANNOT_FIND_BY_KEY", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Current appointment not in session..
		/// </summary>
		public static string MSG_EXP_APPT_CURR_NOT_IN_SESSION {
			get {
				return ResourceManager.GetString("MSG_EXP_APPT_CURR_NOT_IN_SESSION", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to We have encountered an error while processing your request..
		/// </summary>
		public static string MSG_EXP_APPT_GENERAL {
			get {
				return ResourceManager.GetString("MSG_EXP_APPT_GENERAL", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Did not get input date from driver..
		/// </summary>
		public static string MSG_EXP_APPT_GET_INPUT_DATE {
			get {
				return ResourceManager.GetString("MSG_EXP_APPT_GET_INPUT_DATE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Unexpected input method..
		/// </summary>
		public static string MSG_EXP_APPT_INPUT_METHOD {
			get {
				return ResourceManager.GetString("MSG_EXP_APPT_INPUT_METHOD", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Unsupported operation..
		/// </summary>
		public static string MSG_EXP_APPT_NOT_SUPPORTED {
			get {
				return ResourceManager.GetString("MSG_EXP_APPT_NOT_SUPPORTED", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Got NULL value..
		/// </summary>
		public static string MSG_EXP_APPT_NULL_VALUE {
			get {
				return ResourceManager.GetString("MSG_EXP_APPT_NULL_VALUE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Got unexpected NULL value..
		/// </summary>
		public static string MSG_EXP_APPT_NULL_VALUE_2 {
			get {
				return ResourceManager.GetString("MSG_EXP_APPT_NULL_VALUE_2", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Saving...
		/// </summary>
		public static string MSG_EXP_APPT_SAVING {
			get {
				return ResourceManager.GetString("MSG_EXP_APPT_SAVING", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Unknown update method..
		/// </summary>
		public static string MSG_EXP_APPT_UPDATE_METHOD {
			get {
				return ResourceManager.GetString("MSG_EXP_APPT_UPDATE_METHOD", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to An error has occurred attempting to display the next item.
		///The access to the specified record is denied or the records has been removed..
		/// </summary>
		public static string MSG_EXP_CAL_REC_CANNOT_FIND {
			get {
				return ResourceManager.GetString("MSG_EXP_CAL_REC_CANNOT_FIND", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Start date should before end date..
		/// </summary>
		public static string MSG_EXP_CAL_REC_DATE_ORDER {
			get {
				return ResourceManager.GetString("MSG_EXP_CAL_REC_DATE_ORDER", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Cannot find user defined field by key..
		/// </summary>
		public static string MSG_EXP_CANNOT_FIND_UDF_BY_KEY {
			get {
				return ResourceManager.GetString("MSG_EXP_CANNOT_FIND_UDF_BY_KEY", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The access to this option operation is unavailable.
		///Please check with your administrator..
		/// </summary>
		public static string MSG_EXP_CANNOT_READ_STRATEGY {
			get {
				return ResourceManager.GetString("MSG_EXP_CANNOT_READ_STRATEGY", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to About to clear {0}. Are you sure?.
		/// </summary>
		public static string MSG_EXP_CLEAR_UDF {
			get {
				// {0} is the name of the user defined field about to be cleared.
				return ResourceManager.GetString("MSG_EXP_CLEAR_UDF", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Cannot find case by key..
		/// </summary>
		public static string MSG_EXP_CS_CANNOT_FIND_CASE {
			get {
				return ResourceManager.GetString("MSG_EXP_CS_CANNOT_FIND_CASE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to No right to modify this case..
		/// </summary>
		public static string MSG_EXP_CS_MODIFY_RIGHT {
			get {
				return ResourceManager.GetString("MSG_EXP_CS_MODIFY_RIGHT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The date entered {0} - {1} is in the past..
		/// </summary>
		public static string MSG_EXP_DATE_TOO_EARLY {
			get {
				// {0} and {1} are the start and end of the entered range, shown joined by " - ".
				return ResourceManager.GetString("MSG_EXP_DATE_TOO_EARLY", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Please allocate X and Y column(s) and enter data in that table..
		/// </summary>
		public static string MSG_EXP_DRAWMAP_MANDATORY_FIELD_MISSED {
			get {
				return ResourceManager.GetString("MSG_EXP_DRAWMAP_MANDATORY_FIELD_MISSED", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Edit list screen, unknown list type..
		/// </summary>
		public static string MSG_EXP_EDIT_LIST {
			get {
				return ResourceManager.GetString("MSG_EXP_EDIT_LIST", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The attached file {0} exceeds system limit. Please remove it by clicking &apos;Remove&apos; button to go ahead..
		/// </summary>
		public static string MSG_EXP_EMAIL_ATTACHMENT_FILE_SIZE {
			get {
				// This is the same message as MSG_EMAIL_ATTACHMENT_FILE_SIZE but under its own
				// key. {0} is the file name.
				return ResourceManager.GetString("MSG_EXP_EMAIL_ATTACHMENT_FILE_SIZE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You can only attach up to {0}k of data for this email..
		/// </summary>
		public static string MSG_EXP_EMAIL_ATTACHMENT_SIZE {
			get {
				// {0} is the limit in kilobytes, the same as in MSG_EMAIL_ATTACHMENT_SIZE. For
				// example, 1024 gives "up to 1024k".
				return ResourceManager.GetString("MSG_EXP_EMAIL_ATTACHMENT_SIZE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Cannot attach this document to e-mail..
		/// </summary>
		public static string MSG_EXP_EMAIL_CANNOT_ATTACH {
			get {
				return ResourceManager.GetString("MSG_EXP_EMAIL_CANNOT_ATTACH", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The file {0} doesn&apos;t support to email..
		/// </summary>
		public static string MSG_EXP_EMAIL_DOC_NOT_SUPPORT {
			get {
				// {0} is the name of the file that cannot be sent by email.
				return ResourceManager.GetString("MSG_EXP_EMAIL_DOC_NOT_SUPPORT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You must type a non-empty body before sending this email.
		///Please check!.
		/// </summary>
		public static string MSG_EXP_EMAIL_EMPTY_BODY {
			get {
				return ResourceManager.GetString("MSG_EXP_EMAIL_EMPTY_BODY", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You must type a non-empty subject before sending this email..
		///Please check!!.
		/// </summary>
		public static string MSG_EXP_EMAIL_EMPTY_SUBJECT {
			get {
				return ResourceManager.GetString("MSG_EXP_EMAIL_EMPTY_SUBJECT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to You must enter one or more email addresses in the &apos;To&apos; field before sending this email..
		///Please check!.
		/// </summary>
		public static string MSG_EXP_EMAIL_EMPTY_TO {
			get {
				return ResourceManager.GetString("MSG_EXP_EMAIL_EMPTY_TO", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Invalid (empty) attachment filename..
		/// </summary>
		public static string MSG_EXP_EMAIL_INVALID_ATTACH {
			get {
				return ResourceManager.GetString("MSG_EXP_EMAIL_INVALID_ATTACH", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Unable to login to mail server using what you have specified.
		///A few possible causes are: the SMTP and POP gateways may not be setup correctly on your client.
		///The NT userid or password given may be unknown to the mail server..
		/// </summary>
		public static string MSG_EXP_EMAIL_LOGIN_FAIL {
			get {
				return ResourceManager.GetString("MSG_EXP_EMAIL_LOGIN_FAIL", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Please check at least one document you would like to email..
		/// </summary>
		public static string MSG_EXP_EMAIL_NO_DOC_SEL {
			get {
				return ResourceManager.GetString("MSG_EXP_EMAIL_NO_DOC_SEL", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Unable to add the selected entries to the favourite list..
		/// </summary>
		public static string MSG_EXP_FAV_LIST_UNABLE_TO_ADD {
			get {
				return ResourceManager.GetString("MSG_EXP_FAV_LIST_UNABLE_TO_ADD", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to From date {0}
		///To date {1}.
		/// </summary>
		public static string MSG_EXP_FROM_TO_DATE {
			get {
				// The text puts two values on separate lines: {0} is the from date and {1} is the
				// to date.
				return ResourceManager.GetString("MSG_EXP_FROM_TO_DATE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Cannot find associated appointment or task..
		/// </summary>
		public static string MSG_EXP_HOTLIST_APPT_MODIFY {
			get {
				return ResourceManager.GetString("MSG_EXP_HOTLIST_APPT_MODIFY", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Start date should before end date..
		/// </summary>
		public static string MSG_EXP_HOTLIST_DATE_ORDER {
			get {
				return ResourceManager.GetString("MSG_EXP_HOTLIST_DATE_ORDER", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Unable to delete activity. Please check to see that this was not deleted by someone else..
		/// </summary>
		public static string MSG_EXP_HOTLIST_DEL_TASK {
			get {
				return ResourceManager.GetString("MSG_EXP_HOTLIST_DEL_TASK", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to The selected activity is designed to be a recurring one .
		///You are not allowed to follow up on the activity.
		///Please consider using &quot;Edit Activity&quot; to modify the completion percentage..
		/// </summary>
		public static string MSG_EXP_HOTLIST_INVALID_ACT_TEXT {
			get {
				return ResourceManager.GetString("MSG_EXP_HOTLIST_INVALID_ACT_TEXT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to An error has occurred attempting to parse the due date..
		/// </summary>
		public static string MSG_EXP_HOTLIST_INVALID_DATE {
			get {
				return ResourceManager.GetString("MSG_EXP_HOTLIST_INVALID_DATE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Cannot find associated activity..
		/// </summary>
		public static string MSG_EXP_HOTLIST_TASK_MODIFY {
			get {
				return ResourceManager.GetString("MSG_EXP_HOTLIST_TASK_MODIFY", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Unable to follow up on the activity. Access to this activity might be denied..
		/// </summary>
		public static string MSG_EXP_HOTLIST_UNABLE_FIND_FOLLOWUP {
			get {
				return ResourceManager.GetString("MSG_EXP_HOTLIST_UNABLE_FIND_FOLLOWUP", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Unable to modify activity. Access to this activity might be denied..
		/// </summary>
		public static string MSG_EXP_HOTLIST_UNABLE_MODIFY_TASK {
			get {
				return ResourceManager.GetString("MSG_EXP_HOTLIST_UNABLE_MODIFY_TASK", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Invalid alarm time..
		/// </summary>
		public static string MSG_EXP_INVALID_ALARM_TIME {
			get {
				return ResourceManager.GetString("MSG_EXP_INVALID_ALARM_TIME", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Invalid date.
		///YYYY-MM-DD.
		/// </summary>
		public static string MSG_EXP_INVALID_DATE_FORMAT {
			get {
				// The second line, YYYY-MM-DD, shows the expected layout, so the date parser must
				// accept that form.
				return ResourceManager.GetString("MSG_EXP_INVALID_DATE_FORMAT", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Start date should before end date..
		/// </summary>
		public static string MSG_EXP_INVALID_DATE_ORDER {
			get {
				return ResourceManager.GetString("MSG_EXP_INVALID_DATE_ORDER", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Invalid email reminder time..
		/// </summary>
		public static string MSG_EXP_INVALID_EMAIL_REMINDER_TIME {
			get {
				return ResourceManager.GetString("MSG_EXP_INVALID_EMAIL_REMINDER_TIME", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Invalid &apos;From&apos; date..
		/// </summary>
		public static string MSG_EXP_INVALID_FROM_DATE {
			get {
				return ResourceManager.GetString("MSG_EXP_INVALID_FROM_DATE", resourceCulture);
			}
		}

		/// <summary>
		///		Looks up a localized string similar to Invalid &apos;To&apos; date..
		/// </summary>
		public static string MSG_EXP_INVALID_TO_DATE {
			get {
				return ResourceManager.GetString("MSG_EXP_INVALID_TO_DATE", resourceCulture);
			}
		}
	}

	#endregion
}
