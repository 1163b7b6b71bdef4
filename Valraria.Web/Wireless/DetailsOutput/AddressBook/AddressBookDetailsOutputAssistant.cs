/*
 * Renders one address book entry's details on a mobile panel and builds that entry's actions menu.
 * The constructor stores the entry, its related-item counts, the field reader and the string
 * manager. It then at once builds the menu through setActionsCombo, which fills the inherited
 * actions and actionsOnPage arrays and passes them on to SetActions. After that, callers ask for
 * field blocks one at a time through DisplayFieldBlock, whose switch sends each block name to the
 * inherited display helpers in a fixed order. The Address block also returns a pipe-joined address
 * string through a ref parameter.
 */
using System.Text;
using Valraria.Administrator;
using Valraria.Data;
using System.Web.UI.MobileControls;

namespace Valraria.Wireless.DetailsOutput.AddressBook
{
    /// <summary>
    /// Assistant for AddressBook Details Outputs 
    /// (Details Control, Details Item Control, Details Page)
    /// </summary>
    public class AddressBookDetailsOutputAssistant : DetailsOutputAssistant
    {
        /// <summary>
        /// Used only while the menu is built, to read user-defined field data for entries that are
        /// not contacts.
        /// </summary>
        private DetailFieldAccess dfAccess;
        /// <summary>
        /// The entry that every display step and menu step reads; it is set once in the constructor
        /// and never replaced.
        /// </summary>
        private AbEntry currentEntry;
        /// <summary>
        /// The same string manager that is given to the base constructor; it is kept here to look
        /// up every menu label and count format.
        /// </summary>
        private StrResourceMgr m_StrMgr;
        /// <summary>
        /// Supplies the related-item totals shown in the view entries: appointments, tasks, notes,
        /// documents, cases, opportunities and non-empty user-defined fields.
        /// </summary>
        private EntryCounts counts;

        /// <summary>
        /// All four fields must be assigned before setActionsCombo runs, because it reads
        /// currentEntry, counts and m_StrMgr, and also dfAccess for entries that are not contacts.
        /// Moving the call above the assignments would make it read unset fields. The menu is
        /// therefore fixed at construction and shows the counts passed in here.
        /// </summary>
        public AddressBookDetailsOutputAssistant(Panel DetailsPanel, DetailFieldAccess DfAccess, AbEntry CurrentEntry, EntryCounts Counts, StrResourceMgr strResourceMgr)
            : base(DetailsPanel, strResourceMgr)
        {
            dfAccess = DfAccess;
            currentEntry = CurrentEntry;
            counts = Counts;
            m_StrMgr = strResourceMgr;
            setActionsCombo();
        }

        /// <summary>
        /// Overload for callers that do not need the address string. It passes a local string by
        /// reference, so the Address block still renders but its joined value is thrown away.
        /// </summary>
        public void DisplayFieldBlock(string fBlock, UdfDefinitionList udfDefList)
        {
            string dmString = "";
            DisplayFieldBlock(fBlock, udfDefList, ref dmString);
        }

        /// <summary>
        /// Takes a FieldBlock name and renders that block's fields on the panel. addressStr is
        /// written only for the Address block; for every other block it keeps the value the caller
        /// passed in. A name that matches no FieldBlock constant renders nothing and returns at
        /// once.
        /// </summary>
        public void DisplayFieldBlock(string fBlock, UdfDefinitionList udfDefList, ref string addressStr)
        {
            MyUdf emailUdf1;
            MyUdf emailUdf2;
            MyUdf emailUdf3;
            MyUdf webSiteUdf; 
            
            switch (fBlock)
            {
                // The four phone slots are shown in slot order, each with its extension and
                // description. Every slot is passed on, and DisplayPhoneField decides how to
                // handle an empty one.
                case FieldBlock.Phones:
                    DisplayPhoneField(currentEntry.Phone1, currentEntry.Phone1Extension, currentEntry.Phone1Description);
                    DisplayPhoneField(currentEntry.Phone2, currentEntry.Phone2Extension, currentEntry.Phone2Description);
                    DisplayPhoneField(currentEntry.Phone3, currentEntry.Phone3Extension, currentEntry.Phone3Description);
                    DisplayPhoneField(currentEntry.Phone4, currentEntry.Phone4Extension, currentEntry.Phone4Description);
                    break;

                // The three addresses come from user-defined fields looked up by fixed IDs in
                // udfDefList, not from the entry itself, while their descriptions come from the
                // entry. udfDefList must therefore hold those IDs for this block to render. Each
                // call also gets the entry key.
                case FieldBlock.Emails:
                    emailUdf1 = UdfManager.GetMyUdfByID(udfDefList, 58850);
                    emailUdf2 = UdfManager.GetMyUdfByID(udfDefList, 58852);
                    emailUdf3 = UdfManager.GetMyUdfByID(udfDefList, 58853);
                    DisplayEMailField(emailUdf1.StringField, currentEntry.EmailAddress1Description, currentEntry.Key);
                    DisplayEMailField(emailUdf2.StringField, currentEntry.EmailAddress2Description, currentEntry.Key);
                    DisplayEMailField(emailUdf3.StringField, currentEntry.EmailAddress3Description, currentEntry.Key);
                    break;

                // Six address parts are displayed in this order, and AddressLine2 is among them.
                case FieldBlock.Address:
                    DisplayField(currentEntry.CurrentAddress.AddressLine1);
                    DisplayField(currentEntry.CurrentAddress.AddressLine2);
                    DisplayField(currentEntry.CurrentAddress.City);
                    DisplayField(currentEntry.CurrentAddress.StateProvince);
                    DisplayField(currentEntry.CurrentAddress.ZipCode);
                    DisplayField(currentEntry.CurrentAddress.Country);
                    addressStr = string.Format("{0}|{1}|{2}|{3}|{4}",
                    										  currentEntry.CurrentAddress.AddressLine1.Value,
                    										  currentEntry.CurrentAddress.City.Value,
                    										  currentEntry.CurrentAddress.StateProvince.Value,
                    										  currentEntry.CurrentAddress.ZipCode.Value,
                    										  currentEntry.CurrentAddress.Country.Value);
                    break;

                // The website also comes from a user-defined field looked up by a fixed ID, not
                // from the entry.
                case FieldBlock.Website:
                    webSiteUdf = UdfManager.GetMyUdfByID(udfDefList, 58851);
                    DisplayWebsiteField(webSiteUdf.StringField);
                    break;

                // Unknown block names land here and leave both the panel and addressStr untouched.
                default:
                    return;
            }
        }

        /// <summary>
        /// Builds the menu for three kinds of entry, each in two layouts. Contacts get five view
        /// items. Other entries add cases and opportunities, for seven. Non-contacts whose
        /// user-defined field 59900 exists with a FieldKey also get an Edit group with
        /// EditMaxExchDistr. ShowViewOptionsInActionsDropDown picks the layout. When it is true,
        /// the view items sit in the dropdown under a View header and actionsOnPage is empty. When
        /// it is false, the view items move to actionsOnPage. The six arrays repeat their shared
        /// items, so any menu change must be made in each one.
        /// </summary>
        private void setActionsCombo()
        {
            // Contacts skip the user-defined field read completely, so dfAccess is not touched on
            // this path.
            if (MaxData.IsContact(currentEntry))
            {
                if (ShowViewOptionsInActionsDropDown())
                {
                    // Dropdown layout for contacts, 21 items in order. It starts with the Actions
                    // title and a blank item. Then come the View header with five counted view
                    // commands, and the Add header with six add commands. After those are Modify,
                    // Delete and DrawMap, and last the favorite-list header with its add and
                    // remove commands. Each count label formats the result of itemsCount into a
                    // localized format string. Items built from a label alone carry no command
                    // string.
                    actions = new ActionItem[]
                    {
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                        new ActionItem(),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW")),
                        new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)), "ViewAPPTS", true),
                        new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                        new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                        new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                        new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "AddCONTACT", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_OPPORTUNITY"), "AddOPPTY", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CASE"), "AddCSCASE", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DRAWMAP"), "DrawMap", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true)
                    };
                    // Every view item is already in the dropdown, so the page gets an empty array,
                    // not null.
                    actionsOnPage = new ActionItem[0];
                }
                else
                {
                    // Page layout for contacts. The dropdown keeps the title, the blank item, the
                    // add group, Modify/Delete/DrawMap and the favorite group, but has no View
                    // header: 15 items in all.
                    actions = new ActionItem[]
                    {

                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                        new ActionItem(),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "AddCONTACT", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_OPPORTUNITY"), "AddOPPTY", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CASE"), "AddCSCASE", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DRAWMAP"), "DrawMap", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true)
                    };

                    // The five contact view commands move here, in the same order and with the
                    // same command strings as in the dropdown layout, so the command strings do
                    // not depend on the layout.
                    actionsOnPage = new ActionItem[]
                    {
                        new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)), "ViewAPPTS", true),
                        new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                        new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                        new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                        new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true)
                    };
                }
            }
            else
            {
                // Only entries that are not contacts reach this read. It loads the user-defined
                // field definitions and values for this entry's key each time the class is
                // constructed, and its result is used only for the check below.
                UdfDefinitionList entryEditUdfDefList = dfAccess.ReadUdfDefinitionAndUdfList(currentEntry.Key, true);
                // The field with the fixed ID 59900 decides whether the Edit group is offered.
                MyUdf emailUdf1 = UdfManager.GetMyUdfByID(entryEditUdfDefList, 59900);

                // A missing field and a field without a FieldKey both count as absent, and both
                // lead to the menus without the Edit group.
                if (emailUdf1 != null && emailUdf1.FieldKey != null)
                {
                    if (ShowViewOptionsInActionsDropDown())
                    {
                        // Dropdown layout with the Edit group, 25 items. It is like the contact
                        // dropdown, but its seven view items include cases and opportunities. The
                        // Edit header with EditMaxExchDistr sits between the add group and Modify.
                        actions = new ActionItem[]
                        {

                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                            new ActionItem(),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW")),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)), "ViewAPPTS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_CSCASES"), itemsCount(counts.CSCaseCount)), "ViewCSCASES", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_OPPS"), itemsCount(counts.OpportunityCount)), "ViewOPPTS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true),

                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "AddCONTACT", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_OPPORTUNITY"), "AddOPPTY", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CASE"), "AddCSCASE", true),

                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT")),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MAXEXCHDISTR"), "EditMaxExchDistr", true),

                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", false),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DRAWMAP"), "DrawMap", false),

                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true)
                        };

                        // As for contacts, the page gets no view commands in this layout.
                        actionsOnPage = new ActionItem[0];
                    }
                    else
                    {
                        // Page layout with the Edit group: 17 dropdown items with no View header,
                        // keeping the Edit header and EditMaxExchDistr.
                        actions = new ActionItem[]
                        {
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                            new ActionItem(),

                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "AddCONTACT", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_OPPORTUNITY"), "AddOPPTY", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CASE"), "AddCSCASE", true),
                            
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT")),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MAXEXCHDISTR"), "EditMaxExchDistr", true),

                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", false),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DRAWMAP"), "DrawMap", false),

                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true)
                        };

                        // The seven view commands for entries that are not contacts, with cases
                        // and opportunities placed between documents and user-defined fields.
                        actionsOnPage = new ActionItem[]
                        {
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)), "ViewAPPTS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_CSCASES"), itemsCount(counts.CSCaseCount)), "ViewCSCASES", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_OPPS"), itemsCount(counts.OpportunityCount)), "ViewOPPTS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true)
                        };
                    }

                }
                else
                {
                    // Entries without that field get the same menus as above, minus the Edit
                    // group.
                    if (ShowViewOptionsInActionsDropDown())
                    {
                        // 23 items: the 25-item dropdown above without the Edit header and
                        // EditMaxExchDistr.
                        actions = new ActionItem[]
                        {
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                            new ActionItem(),
                            
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW")),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)), "ViewAPPTS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_CSCASES"), itemsCount(counts.CSCaseCount)), "ViewCSCASES", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_OPPS"), itemsCount(counts.OpportunityCount)), "ViewOPPTS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true),
                            
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "AddCONTACT", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_OPPORTUNITY"), "AddOPPTY", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CASE"), "AddCSCASE", true),

                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", false),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DRAWMAP"), "DrawMap", false),

                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                            new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true)
                        };

                        // All view commands are in the dropdown, so the page list is empty.
                        actionsOnPage = new ActionItem[0];
                    }
                    else
                    {
                        // 15 items, the same list the contact page layout uses.
                        actions = new ActionItem[]
                        {
                          new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                          new ActionItem(),

                          new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                          new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
                          new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                          new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                          new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "AddCONTACT", true),
                          new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_OPPORTUNITY"), "AddOPPTY", true),
                          new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CASE"), "AddCSCASE", true),

                          new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", false),
                          new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
                          new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DRAWMAP"), "DrawMap", false),

                          new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                          new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                          new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true)
                        };

                        // The same seven view commands as the page layout with the Edit group.
                        actionsOnPage = new ActionItem[]
                        {
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)), "ViewAPPTS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_CSCASES"), itemsCount(counts.CSCaseCount)), "ViewCSCASES", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_OPPS"), itemsCount(counts.OpportunityCount)), "ViewOPPTS", true),
                            new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true)
                        };
                    }

                }
            }

            // Every branch above sets both actions and actionsOnPage, so this one call at the end
            // hands SetActions a complete pair whichever branch ran.
            SetActions();
        }
    }
}
