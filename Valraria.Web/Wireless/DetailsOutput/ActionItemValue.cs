/*
 * Holds the string constants that mobile action list items carry as their values, plus three
 * special strings: ActionItem uses None as the value of text-only and separator items, Separator
 * as the divider's text, and Indent as a text prefix.
 */
using System.Web;
using System.Web.UI;

namespace Valraria.Wireless.DetailsOutput
{
    public class ActionItemValue
    {
        /// <summary>
        /// Differs from every action constant below, so an item with this value matches none of
        /// them.
        /// </summary>
        public const string None = "-none-";
        public const string Separator = "------------------";
        /// <summary>
        /// Six non-breaking spaces, since ordinary spaces at the start of text would be collapsed
        /// by HTML rendering.
        /// </summary>
        public const string Indent = "\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0";

        /// <summary>
        /// A constant's text need not match its name, for example ViewAbEntry holds ViewABENTRY and
        /// AddOpportunity holds AddOPPTY, so write and compare values through these constants.
        /// </summary>
        public const string ViewAbEntry = "ViewABENTRY";
        public const string ViewAppointments = "ViewAPPTS";
        public const string ViewNotes = "ViewNOTES";
        public const string ViewDocuments = "ViewDOCUMENTS";
        public const string ViewCSCases = "ViewCSCASES";
        public const string ViewOpportunities = "ViewOPPTS";
        public const string ViewTasks = "ViewTASKS";
        public const string ViewUDFs = "ViewUDFS";

        public const string ViewDaily = "ViewDaily";
        public const string ViewWeekly = "ViewWeekly";

        public const string EditContact = "EditContact";
        public const string EditProducts = "EditProducts";
        public const string EditCategories = "EditCategories";
        public const string EditSalesTeam = "EditSalesTeam";
        public const string EditCompetitors = "EditCompetitors";
        public const string EditPartners = "EditPartners";
        public const string EditStatus = "EditStatus";
        public const string EditMaxExchDistr = "EditMaxExchDistr";

        public const string AddCSCase = "AddCSCASE";
        public const string AddAppointment = "AddAPPT";
        public const string AddNote = "AddNOTE";
        public const string AddOpportunity = "AddOPPTY";
        public const string AddTask = "AddTASK";
        public const string AddContact = "AddCONTACT";

        /// <summary>
        /// Generic record actions whose values carry no record kind.
        /// </summary>
        public const string Modify = "MODIFY";
        public const string Delete = "DELETE";

        public const string AssignCase = "AssignCase";
        public const string EscalateCase = "EscalateCase";
        public const string ResolveCase = "ResolveCase";

        public const string AddToFavoriteList = "AddToFavoriteList";
        public const string RemoveFromFavoriteList = "RemoveFromFavoriteList";

        public const string ShowAllUnfinishedTasks = "ShowAllUnfinishedTasks";

        public const string NoteType = "NoteType";
        public const string DocCategory = "DocCategory";
        public const string UDF = "UDF";

        //
        // Document item action types
        //
        public const string DocType = "DocType";
        public const string DocSize = "DocSize";
        public const string DocAge = "DocAge";

        public const string DrawMap = "DrawMap";

        /// <summary>
        /// Document search criteria, each value spelled the same as its constant name.
        /// </summary>
        public const string SearchFileName = "SearchFileName";
        public const string SearchAuthor = "SearchAuthor";
        public const string SearchCreationDate = "SearchCreationDate";
        public const string SearchLastModifiedDate = "SearchLastModifiedDate";

        public const string WriteEmail = "WriteEmail";
        /// <summary>
        /// Differs from EmailDocuments only by the trailing s, so the two values must be compared
        /// exactly.
        /// </summary>
        public const string EmailDocument = "EmailDocument";
        public const string EmailDocuments = "EmailDocuments";

    }
}
