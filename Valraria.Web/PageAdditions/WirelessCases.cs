/*
 * Holds the shared string constants of the mobile case pages: query-value names and values, the
 * details pages' action choices, and back-link page names. A page that builds a URL and a page
 * that reads it use the same constant, so a changed value changes both sides at once.
 */
namespace Valraria.Wireless
{
	/// <summary>Names of the query values the mobile pages pass between them.</summary>
	public class UrlProperties
	{
		/// <summary>
		/// KEY, PARENTKEY and CSCASEKEY are names of query entries, while VALUE_FROMPAGE_CASE,
		/// VALUE_ADD and VALUE_REMOVE are literal values carried in them, compared with their exact
		/// case.
		/// </summary>
		public const string
			KEY                 = "key",
			PARENTKEY           = "parentkey",
			CSCASEKEY           = "cscasekey",
			VALUE_FROMPAGE_CASE = "cscase",
			VALUE_ADD           = "ADD",
			VALUE_REMOVE        = "REMOVE";
	}

	public partial class UrlManagement
	{
		// Values of the details pages' action choices
		public const string
			ACT_APPT              = "AddAPPT",
			ACT_NOTE              = "AddNOTE",
			ACT_TASK              = "AddTASK",
			ACT_APPT_LIST         = "ViewAPPTS",
			ACT_NOTE_LIST         = "ViewNOTES",
			ACT_DOC_LIST          = "ViewDOCUMENTS",
			ACT_TASK_LIST         = "ViewTASKS",
			ACT_UDF_LIST          = "ViewUDFS",
			ACT_RESOLVE_CASE      = "ResolveCase",
			ACT_CASE_ASSIGN       = "AssignCase",
			ACT_CASE_ESCALATE     = "EscalateCase",
			ACT_CASE_EDIT_CONTACT = "EditContact",
			ACT_CASE_PRODUCTS     = "EditProducts",
			ACT_CASE_CATEGORIES   = "EditCategories",
			ACT_MODIFY            = "MODIFY",
			ACT_ADD_CSCASE        = "AddCSCASE",
			ACT_DELETE            = "DELETE",
			ACT_EMAIL             = "EMAIL",
			ACT_ADD_LIST          = "AddToFavoriteList",
			ACT_DEL_LIST          = "RemoveFromFavoriteList";
	}

	public partial class BackLinkManagement
	{
		/// <summary>
		/// Each bl constant repeats the matching BLinkPage constant, so back-link names are defined
		/// once; this compiles only because those BLinkPage members are constants themselves, and
		/// their values are copied into every assembly that uses these names.
		/// </summary>
		public const string
			blNoRightsPage           = BLinkPage.NoRightsPage,
			blCSCaseDetailsPage      = BLinkPage.CSCaseDetailsPage,
			blCalApptEditDetails     = BLinkPage.CalApptEditDetails,
			blNoteEditPage           = BLinkPage.NoteEditPage,
			blCalTaskEditDetails     = BLinkPage.CalTaskEditDetails,
			blCalApptsAbEntry        = BLinkPage.CalApptsAbEntry,
			blNotesDefaultPage       = BLinkPage.NoteDefaultPage,
			blNoteDetailsPage        = BLinkPage.NoteDetailsPage,
			blDocDefaultPage         = BLinkPage.DocDefaultPage,
			blDocSearchPage          = BLinkPage.DocSearchPage,
			blCalTasksAbEntry        = BLinkPage.CalTasksAbEntry,
			blUDFsDefaultPage        = BLinkPage.UDFsDefaultPage,
			blCSCaseResolveCasePage  = BLinkPage.CSCaseResolveCasePage,
			blCSCaseAssignCasePage   = BLinkPage.CSCaseAssignCasePage,
			blCSCaseEscalateCasePage = BLinkPage.CSCaseEscalateCasePage,
			blCSCaseEditContactPage  = BLinkPage.CSCaseEditContactPage,
			blUDFsModifyPage         = BLinkPage.UDFsModifyPage,
			blCSCaseModifyPage       = BLinkPage.CSCaseModifyPage,
			blCSCaseDeletePage       = BLinkPage.CSCaseDeletePage,
			blCSCaseEmailPage        = BLinkPage.CSCaseEmailPage,
			blModifyFavoriteListPage = BLinkPage.ModifyFavoriteListPage;
	}
}
