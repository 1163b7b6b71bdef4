/*
 * Builds the actions menu for the details view of a single case on a mobile panel. All the work
 * happens during construction. The constructor stores its arguments and calls setActionsCombo.
 * That method checks the case's status against the option list from
 * ReadStatusOptionListForResolve, then picks one of four fixed item layouts. The choice depends on
 * whether the status matched and on what the inherited ShowViewOptionsInActionsDropDown returns.
 * It fills the inherited actions and actionsOnPage arrays and then calls the inherited SetActions.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Wireless.DetailsOutput.CSCases
{
    /// <summary>
    /// Details output assistant for a case. The base class receives the panel and the string
    /// manager, and this class only decides which action entries go into the drop down and which go
    /// onto the page.
    /// </summary>
    public class CSCaseDetailsOutputAssistant : DetailsOutputAssistant
    {
        UdfAccess udfAccess;
        /// <summary>
        /// Source of the status option list that decides whether the Resolve entry is offered.
        /// </summary>
        CSCaseAccess caseAccess;
        /// <summary>
        /// The case being shown; only its Status.Value is read here, when deciding between the
        /// closed and open layouts.
        /// </summary>
        CSCase currentCase;
        /// <summary>
        /// Kept here as well as being passed to the base constructor. Every menu label and format
        /// string in setActionsCombo is looked up through it with -1 as the first argument.
        /// </summary>
        StrResourceMgr m_StrMgr;
        /// <summary>
        /// Supplies the five numbers shown in the View entries: the appointment, task, note and
        /// document counts and UDFNonEmptyCount.
        /// </summary>
        EntryCounts counts;

        /// <summary>
        /// Runs the base constructor first, then stores the arguments, then builds the menu, so the
        /// menu is complete as soon as the object exists.
        /// </summary>
        public CSCaseDetailsOutputAssistant(System.Web.UI.MobileControls.Panel DetailsPanel,
            CSCaseAccess csCaseAccess,
            UdfAccess UdfAccess,
            CSCase CurrentEntry,
            EntryCounts Counts,
            StrResourceMgr strResourceMgr)
            : base(DetailsPanel, strResourceMgr)
		{
            // These assignments must stay ahead of setActionsCombo, because it reads caseAccess,
            // currentCase, counts and m_StrMgr; calling it earlier would dereference unset fields.
            udfAccess = UdfAccess;
            caseAccess = csCaseAccess;
            currentCase = CurrentEntry;
            counts = Counts;
            m_StrMgr = strResourceMgr;
            // The counts are formatted into the labels here, once, so later changes to the Counts
            // object do not alter the labels already built.
            setActionsCombo();
		}

        /// <summary>
        /// Chooses among four item layouts from two yes/no conditions, assigns both actions and
        /// actionsOnPage in every path, and ends with a single SetActions call. Each layout is
        /// written out in full, so a change to an entry shared by the layouts has to be repeated in
        /// each branch where it appears.
        /// </summary>
        private void setActionsCombo()
        {
            // Starts false, so if the status list is empty or no option matches, the case is
            // treated as open and Resolve is offered.
            bool isClosed = false;
            OptionList statuses = caseAccess.ReadStatusOptionListForResolve();
            // Compares by string form: a status whose Value prints as "3" matches an option whose
            // FieldValue is exactly "3". A difference in formatting or case means no match.
            foreach (Option option in statuses)
            {
                // "Resolve" is not offered if the status of the case is a type of "closed"
                if (currentCase.Status.Value.ToString() == option.FieldValue)
                {
                    // A single match is enough. The loop stops at the first one, so duplicate
                    // options in the list change nothing.
                    isClosed = true;
                    break;
                }
            }
            // The closed branch builds the same entries as the open branch, except that the
            // ResolveCase item under the Action header is left out.
            if (isClosed)
            {
                // When this returns true, the View header and the five count entries go inside the
                // drop down. Otherwise they move to actionsOnPage and the drop down starts at the
                // Add header.
                if (ShowViewOptionsInActionsDropDown())
                {
                    //Create Actions Links Drop Down
                    actions = new ActionItem[]{new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                                    new ActionItem(),       //Adds the line of '-' below Actions
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW")),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)), "ViewAPPTS", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTION")),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ASSIGN"), "AssignCase", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ESCALATE"), "EscalateCase", true),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT")),     //As per design the label is "Edit Case"
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "EditContact", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_PRODUCTS"), "EditProducts", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CATEGORIES"), "EditCategories", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", false),        // The page uses this value to pick up whether to go to Edit or Add Extended details
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CREATE_CASE"), "AddCSCASE", false),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true) };

                    // Assigned an empty array rather than left unset, so the page gets no separate
                    // view links in this layout and actionsOnPage is never left over from an
                    // earlier state.
                    actionsOnPage = new ActionItem[] { };
                }
                else
                {
                    //Create Actions Links Drop Down
                    actions = new ActionItem[]{new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                                    new ActionItem(),       //Adds the line of '-' below Actions
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTION")),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ASSIGN"), "AssignCase", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ESCALATE"), "EscalateCase", true),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT")),     //As per design the label is "Edit Case"
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "EditContact", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_PRODUCTS"), "EditProducts", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CATEGORIES"), "EditCategories", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", false),        // The page uses this value to pick up whether to go to Edit or Add Extended details
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CREATE_CASE"), "AddCSCASE", false),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true) };

                    // The five view entries here have the same labels, values and flags as the
                    // View group in the drop-down layout; only their placement differs.
                    actionsOnPage = new ActionItem[]{
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)), "ViewAPPTS", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true)
                                                   };

                }
            }
            else
            {
                // Open-case branch, reached when no status option matched. Its two layouts mirror
                // the closed ones, with ResolveCase added as the first entry under the Action
                // header.
                if (ShowViewOptionsInActionsDropDown())
                {
                    //Create Actions Links Drop Down
                    actions = new ActionItem[]{new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                                    new ActionItem(),       //Adds the line of '-' below Actions
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW")),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)), "ViewAPPTS", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTION")),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_RESOLVE"), "ResolveCase", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ASSIGN"), "AssignCase", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ESCALATE"), "EscalateCase", true),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT")),     //As per design the label is "Edit Case"
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "EditContact", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_PRODUCTS"), "EditProducts", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CATEGORIES"), "EditCategories", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", false),        // The page uses this value to pick up whether to go to Edit or Add Extended details
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CREATE_CASE"), "AddCSCASE", false),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true) };

                    // Empty because the view entries are already inside the drop down for this
                    // layout.
                    actionsOnPage = new ActionItem[] { };
                }
                else
                {
                    //Create Actions Links Drop Down
                    actions = new ActionItem[]{new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                                    new ActionItem(),       //Adds the line of '-' below Actions
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTION")),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_RESOLVE"), "ResolveCase", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ASSIGN"), "AssignCase", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ESCALATE"), "EscalateCase", true),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT")),     //As per design the label is "Edit Case"
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "EditContact", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_PRODUCTS"), "EditProducts", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CATEGORIES"), "EditCategories", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", false),        // The page uses this value to pick up whether to go to Edit or Add Extended details
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CREATE_CASE"), "AddCSCASE", false),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                               new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true) };

                    // Same five count entries and order as in the closed-case page layout, so the
                    // page links look the same whether or not Resolve is offered.
                    actionsOnPage = new ActionItem[]{
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)), "ViewAPPTS", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                                    new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true)
                                                   };

                }
            }
            // Called once, after both arrays have been assigned on every path, so it always sees a
            // matching pair of actions and actionsOnPage.
            SetActions();
        }
    }
}
