/*
 * Holds the portal's fixed English messages, column captions, labels and error texts as public
 * constants on one class with no state or methods, so callers read them directly as Localize.Name.
 * Because they are const, each value is copied into every caller when that caller is compiled, so
 * an edited string takes effect only in code rebuilt against it. Some captions carry the HTML
 * entity &nbsp; and are HTML fragments rather than plain text.
 */
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace Valraria.Employee
{
	/// <summary>
	/// Fixed message and caption strings shown by the portal
	/// </summary>
	public class Localize
	{
		/// <summary>
		/// These messages are plain sentences with no markup, so they read the same whether written
		/// out as text or as HTML.
		/// </summary>
		public const string SessionExpired = "Session has been expired. Please log out and log in again.";
		public const string NoSearchResults = "Your last search did not match any Address Book Entries.";
        public const string NoSearchResultsKBase = "Your last search did not match any Knowledge Base article.";
		public const string AbEntryReadNotAllowed = "You are not allowed to read Address Book entries. Please contact administrator.";
		public const string CSCaseReadNotAllowed = "You are not allowed to read Customer Service Cases. Please contact your administrator.";
		public const string OppsReadNotAllowed = "You are not allowed to read Opportunities. Please contact your administrator.";
		public const string CompanyLibReadNotAllowed = "You are not allowed to read Company Library. Please contact your administrator.";
		public const string NotesReadNotAllowed = "You are not allowed to read Notes. Please contact your administrator.";
		public const string DocumentReadNotAllowed = "You are not allowed to read Documents. Please contact your administrator.";

		/// <summary>
		/// Multi-word column captions use &amp;nbsp; in place of spaces so a browser keeps them on
		/// one line. If the text is HTML-encoded before output, the entity shows up literally as
		/// '&amp;nbsp;'.
		/// </summary>
		public const string OppColumnAddressBook = "Address&nbsp;Book";
		public const string OppColumnObjective = "Objective";
		public const string OppColumnRating = "Rating";
		public const string OppColumnRevenue = "Revenue";
		public const string OppColumnCloseDate = "Close&nbsp;Date";
		public const string OppColumnStrategy = "Strategy";

		/// <summary>
		/// '#' and '/' are ordinary characters in HTML, so only the spaces in these captions are
		/// replaced.
		/// </summary>
		public const string CSCaseColumnNumber = "Case&nbsp;#";
		public const string CSCaseColumnAddressBook = "Company/Individual";
		public const string CSCaseColumnSubject = "Subject";
		public const string CSCaseColumnAssignedTo = "Assigned&nbsp;To";
		public const string CSCaseColumnDeadLine = "Deadline";
		public const string CSCaseColumnStatus = "Status";
		public const string CSCaseColumnPriority = "Priority";
		public const string CSCaseColumnAge = "Elapsed";
		public const string CSCaseColumnContactName = "Contact&nbsp;name";
		//Also you need to handle '^' by yourself!
		public const string CaseResolvedMethod1 = "Using information from the currently selected knowledge base article:";
		/// <summary>
		/// CaseResolvedMethod2SubLabel goes with this option, and it ends with a colon because it
		/// labels the article number that follows it.
		/// </summary>
		public const string CaseResolvedMethod2 = "Using information from an existing knowledge base article";
		public const string CaseResolvedMethod2SubLabel = "Knowledge base article number that solves this case:";
		public const string CaseResolvedMethod3 = "Using a method not currently documented in the knowledge base";

		/// <summary>
		/// Campaign captions follow the same &amp;nbsp; rule as the opportunity and case captions.
		/// CampaignColumnRevenue has the same text as OppColumnRevenue but is a separate constant,
		/// so either can change on its own.
		/// </summary>
		public const string CampaignColumnName = "Name";
		public const string CampaignColumnTemplate = "Template";
		public const string CampaignColumnRevenue = "Revenue";
		public const string CampaignColumnBudget = "Budget";
		public const string CampaignColumnStartDate = "Start&nbsp;Date";
		public const string CampaignColumnCompletionDate = "Completion&nbsp;Date";
		//-- The Scenario Manager screen shows abrreviation of 'Start Date' and 'Completion Date'
		public const string CampaignColumnStartDateShort = "Start";
		/// <summary>
		/// The short forms contain no spaces, so they need no &amp;nbsp;.
		/// </summary>
		public const string CampaignColumnCompletionDateShort = "Completion";

		/// <summary>
		/// Popup headings use ordinary spaces, unlike the column captions above.
		/// </summary>
		public const string CampaignPopupNameAndComment = "Name and Comment";
		public const string CampaignPopupRevenueAndBudget = "Expected revenue for and budget of this campaign";
		public const string CampaignPopupTemplate = "Template";
        public const string CampaignPopupStatus = "Status";

		public const string OppFilterAll = "All Opportunities";

		public const string CSCasesFilterAll = "All Cases";
		public const string CSCasesFilterMy = "My Cases";

		/// <summary>
		/// The text names the "Notify Address Book entry by email" checkbox, so renaming that
		/// checkbox means updating this message as well.
		/// </summary>
		public const string NoTemplateAssigned = "No template has been assigned. Please uncheck the Notify Address Book entry by email checkbox.";

        // Error message for empty mandatory UDFs
        public const string EmptyMandatoryUDFs = "One or more mandatory user-defined fields are not specified! Please fill them first and repeat save operation.";
	
		//Also this string even appear as html so you need to take care of ':' escape as '^' by yourself!
		public const string PegboardInStatus = "In";
		public const string PegboardOutStatus = "Out";

		public const string OppStepSummaryIsNotSupported = "This opportunity uses a strategy, the Sales Step Summary can not be modified thgrough Employee Portal. Modification of Sales Step Summary must be done through the Valraria Enterprise Windows client.";
		public const string OppStepSummaryWrongStrategyId = "You must specify whether the selected opportunity will be using a strategy or not before you may work its sales steps or analyze it. To specify the opportunitys strategy, open the opportunity and then click the Strategy tab in Valraria Enterprise.";

        //Column setup dialog for address book entry list and activity list
        public const string ColumnSetupDialogCaptionAdd = "Add Column Setup View";
        public const string ColumnSetupDialogCaptionProperties = "Column Setup View Properties";

        public const string ColumnSetupDialogErrorMissing = "Unable to find the Column Setup. This Column Setup View has probably been deleted by another user.";
        public const string ColumnSetupDialogErrorNameMandatory = "The Name field is mandatory for a Column Setup.";
        /// <summary>
        /// The 2047-character and ninety-nine-column limits exist here only as wording. Nothing in
        /// this class enforces them, so the text has to be kept in step with whatever check reports
        /// it.
        /// </summary>
        public const string ColumnSetupDialogErrorDescriptionTooLong = "The Description field cannot have a length greater than 2047 characters.";
        public const string ColumnSetupDialogErrorTooManyColumns = "A maximum of ninety-nine columns may be defined.";
        public const string ColumnSetupDialogConfirmDeleteColumnSetup = "Are you sure you want to delete the selected Column Setup?";
        public const string ColumnSetupDialogErrorDeleteInUse = "Deletion of a column setup that is in use is not permitted.";

		//Server side validation in addition to client side validation
		public const string InvalidDateValue = "Date value is invalid!";
		/// <summary>
		/// Each validation message is generic and names no field, so one constant serves every
		/// field of its kind.
		/// </summary>
		public const string InvalidNumericValue = "Numeric value is invalid!";
		public const string InvalidStringValue = "Invalid string value!";
		public const string TooManyCharacters = "You have entered too many characters";
		//External Link Files
		public const string ErrorDeleteLinksStream = "Error in Delete External Links file!";
        public const string ErrorDocumentDownload = "This document cannot be downloaded. Some documents such as linked documents are not supported.";

        /// <summary>
        /// One message covers both a link and a link group, so it serves either blank-name case.
        /// </summary>
        public const string InvalidLinkTitle = "Link or Link Group name cannot be blank!";

        /// <summary>
        /// This message gives the user a way to recover, going back and choosing another Column
        /// Setup, rather than only reporting the error.
        /// </summary>
        public const string InvalidColumnSetup = "The Column Setup you've chosen has one of the fields that are not supported by the portal. Please click Back button on your browser and select another Column Setup.";

	}
}
