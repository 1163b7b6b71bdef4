/*
 * Lets a mobile user pick address-book entries and attach them to a target: a contact for a
 * customer-service case or an opportunity, a competitor or partner for an opportunity, or
 * recipients for the To, Cc or Bcc line of an email. Page_Load checks access and rights, reads the
 * mode, target keys and recipient field from the query string, builds per-login access objects,
 * loads the current case or opportunity and, on the first request only, fills the option lists and
 * shows a default contact list. The Search button sends case and opportunity modes to
 * DoContactSearch and all other modes to DoSearch. Both build their query through
 * ConstructSearchString and render through a display method that sorts with SortAbEntryList. OK
 * writes the choice back and redirects; Remove and Cancel redirect as well. Every handler depends
 * on the fields Page_Load sets, because the page object is new on each request and Page_Load runs
 * before any postback event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ASP;
using Valraria.Data;
using Valraria.Administrator;
using Label = System.Web.UI.MobileControls.Label;
using TextBox = System.Web.UI.MobileControls.TextBox;

namespace Valraria.Wireless.Content.ABook
{
    /// <summary>
    /// Implements IRequiresSessionState because the page reads session values: the string resource
    /// manager, and the To, Cc and Bcc recipient strings it appends to in email mode.
    /// </summary>
    public class EntryPicker : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
    {
        #region Properties
        /// <summary>
        /// Mode values. Mode starts at 0 when no known "mode" value is given, so a missing or
        /// unrecognised mode behaves like CSCaseMode, including its CustomerServiceModify check.
        /// </summary>
        private const int CSCaseMode = 0;
        private const int OppMode = 1;
        private const int CompetitorMode = 2;
        private const int PartnerMode = 3;
        private const int EmailMode = 4;
        /// <summary>
        /// Recipient-field values taken from the "field" query parameter. Field keeps its default
        /// of 0 when the parameter is missing or not "to", "cc" or "bcc", so such requests append
        /// to the To line.
        /// </summary>
        private const int ToField = 0;
        private const int CcField = 1;
        private const int BccField = 2;

        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific devSpec;
        protected System.Web.UI.MobileControls.Panel SearchPanel;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel ResultPanel;
        protected System.Web.UI.MobileControls.Form SearchForm;

        /// <summary>
        /// Mode and Field are instance fields with no view-state backing, so Page_Load recomputes
        /// them from the query string on every request, postbacks included.
        /// </summary>
        private int Mode;
        private int Field;
        /// <summary>
        /// Each key stays null unless its query parameter is present. The email-mode redirects in
        /// btnOk_OnClick and btnCancel_OnClick test them in the order key, folderkey, dockey, so
        /// that order decides which compose page the user returns to.
        /// </summary>
        private Encodable DocKey;
        private Encodable ParentKey;
        private Encodable CurrentKey;
        private Encodable FolderKey;
        /// <summary>
        /// CurrentCase is loaded only in case mode. CurrentOpp is loaded in opportunity, competitor
        /// and partner modes, and both stay null in email mode.
        /// </summary>
        private CSCase CurrentCase;
        private Opportunity CurrentOpp; 
        private string LoginString;
        /// <summary>
        /// Data-access objects created in Page_Load from the session's address-book master and
        /// login string, shared by the search, display and OK handlers.
        /// </summary>
        private AddressBookMaster abMaster;
        private AbEntryAccess abAccess;
        private EmailAccess emailAccess;
        private CSCaseAccess caseAccess;
        private OpportunityAccess oppAccess;

        /// <summary>
        /// Typed view of the request's profile, cast from Context.Profile on each read.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get { return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }
        /// <summary>
        /// Typed view of the running application object, cast from Context.ApplicationInstance on
        /// each read.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        #endregion
        /// <summary>
        /// Set from the session in SetInterfaceStrings and used for every localized text on the
        /// page, including the no-rights message. For that reason SetInterfaceStrings has to run
        /// before the first rights check in Page_Load.
        /// </summary>
        private StrResourceMgr m_StrMgr;

        /// <summary>
        /// Localized captions filled in SetInterfaceStrings. DataBind() runs after they are set, so
        /// any data-binding expressions see the localized values rather than these empty defaults.
        /// </summary>
        protected string interfaceStringRemove = "";
        protected string interfaceStringSearchBy = "";
        protected string interfaceStringSearchFor = "";
        protected string interfaceStringSearch = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";

        /// <summary>
        /// Fetches the string resource manager from the session, fills the caption fields and the
        /// "entries available" label, then binds the page. It assumes the session already holds a
        /// StrResourceMgr under that key.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            this.interfaceStringRemove = m_StrMgr.GetString(-1, "GEN_TXT_REMOVE_CONTACT");
            this.interfaceStringSearchBy = m_StrMgr.GetString(-1, "GEN_ABOOK_SEARCH_BY");
            this.interfaceStringSearchFor = m_StrMgr.GetString(-1, "GEN_ABOOK_SEARCH_FOR");
            this.interfaceStringSearch = m_StrMgr.GetString(-1, "GEN_TXT_SEARCH");
	        ((Label)this.ResultPanel.Content.FindControl("lblEntriesAvailable")).Text = m_StrMgr.GetString(-1, "GEN_TXT_ENTRIES_AVAILABLE"); 
	// Each lookup passes -1 as the first argument together with a resource key, the same form used
	// throughout the page.
	this.interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            this.interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
            // Binding comes last so that the captions just assigned are the values the bound
            // controls receive.
            DataBind();
        }

        #region Constructor
        /// <summary>
        /// Runs on every request, before any button handler. The rights checks, mode parsing,
        /// access-object setup and loading of the current case or opportunity all happen here, and
        /// the handlers rely on the results.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Access is checked first, before any session state is read.
            SessionManagement.CheckAccess(this);
        
	// Loads the captions and m_StrMgr before the rights check below, which needs m_StrMgr for its
	// message.
	SetInterfaceStrings();
            // Clears and then re-sets the back-link substitution for this page on every load;
            // btnCancel_OnClick clears it again before leaving.
            BackLinkManagement.ClearSubst(this);
        BackLinkManagement.SetSubst(this);
	// Without address-book read rights the user is sent to the no-rights page and Page_Load
	// returns early, so no access objects or current entry are set up.
	if (!SessionManagement.CurrentUser(this).Rights.AbEntryRead.Value)
            {
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_ABOOK_VIEW_ENTRIES"));
                return;
            }

            #region Set Mode and Initial values

            // Maps the "mode" query value to a Mode constant and a localized title. The opp,
            // competitors and partners modes also require opportunity-modify rights and throw
            // NoRightsException without them. Any other value leaves Mode at CSCaseMode.
            if (Request.QueryString["mode"] != null)
            {
                string sMode = Request.QueryString["mode"].ToString();

                if(sMode == "cscase")
                {
                    Mode = CSCaseMode;
                    ((Label)(SearchPanel.Content.FindControl("lblTitle"))).Text = m_StrMgr.GetString(-1, "GEN_TXT_SEARCH_FOR_CONTACT");
                }
                else if (sMode == "opp")
                {
                    if (!SessionManagement.CurrentUser(this).Rights.OpportunityModify.Value)
                    {
                        throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_OPP_MODIFY"));
                    }

                    Mode = OppMode;
                    ((Label)(SearchPanel.Content.FindControl("lblTitle"))).Text = m_StrMgr.GetString(-1, "GEN_TXT_SEARCH_FOR_CONTACT");
                }
                else if (sMode == "competitors")
                {
                    if (!SessionManagement.CurrentUser(this).Rights.OpportunityModify.Value)
                    {
                        throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_OPP_MODIFY"));
                    }

                    Mode = CompetitorMode;
                    ((Label)(SearchPanel.Content.FindControl("lblTitle"))).Text = m_StrMgr.GetString(-1, "GEN_TXT_SEARCH_FOR_COMPETITOR");
                }
                else if (sMode == "partners")
                {
                    if (!SessionManagement.CurrentUser(this).Rights.OpportunityModify.Value)
                    {
                        throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_OPP_MODIFY"));
                    }

                    Mode = PartnerMode;
                    ((Label)(SearchPanel.Content.FindControl("lblTitle"))).Text = m_StrMgr.GetString(-1, "GEN_TXT_SEARCH_FOR_PARTNER");
                }
                else if (sMode == "email")
                {
                    Mode = EmailMode;
                    ((Label)(SearchPanel.Content.FindControl("lblTitle"))).Text = m_StrMgr.GetString(-1, "GEN_TXT_SEARCH_FOR_RECIPIENT");
                }
            }

            // This check sits after the mode parsing so that it also applies when no mode was
            // recognised and Mode kept its default of CSCaseMode.
            if (Mode == CSCaseMode && !SessionManagement.CurrentUser(this).Rights.CustomerServiceModify.Value)
            {
                throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_CSCASES_MODIFY"));
            }

            // Each Encodable is built from the page and the name of its query parameter, and only
            // when that parameter is present; otherwise the field stays null.
            if (Request.QueryString["dockey"] != null)
            {
                DocKey = new Encodable(this, "dockey");
            }

            if (Request.QueryString["parentkey"] != null)
            {
                ParentKey = new Encodable(this, "parentkey");
            }

            if (Request.QueryString["key"] != null)
            {
                CurrentKey = new Encodable(this, "key");
            }

            if (Request.QueryString["folderkey"] != null)
            {
                FolderKey = new Encodable(this, "folderkey");
            }

            // Only the exact lowercase values "to", "cc" and "bcc" are recognised; anything else
            // leaves Field at ToField.
            if (Request.QueryString["field"] != null)
            {
                if (Request.QueryString["field"].ToString() == "to")
                {
                    Field = ToField;
                } 
                else if (Request.QueryString["field"].ToString() == "cc")
                {
                    Field = CcField;
                }
                else if (Request.QueryString["field"].ToString() == "bcc")
                {
                    Field = BccField;
                }
            }

            #endregion

            #region Login and Access Setup

            // One login string is passed to all four Create calls, so every access object works
            // under the same user login.
            LoginString = SessionManagement.LoginString(this);
            abMaster = SessionManagement.ABMaster(this);

            abAccess = abMaster.CreateAbEntryAccess(LoginString);
            emailAccess = abMaster.CreateEmailAccess(LoginString);
            caseAccess = abMaster.CreateCSCaseAccess(LoginString);
            oppAccess = abMaster.CreateOpportunityAccess(LoginString);

            #endregion

            #region Get Current Entry
            
            // Loads the entry the picker works on. Case, opportunity, competitor and partner modes
            // all read CurrentKey.Value, so they need the "key" query parameter.
            if (Mode == CSCaseMode)
            {
                CurrentCase = MaxData.getEntryByKey(caseAccess, CurrentKey.Value);

                // The Remove button appears only when a contact is already assigned and the
                // contact field is not mandatory, so a required contact cannot be cleared from
                // this page.
                if (!string.IsNullOrEmpty(CurrentCase.ContactName.Value))
                {
                    if (!CurrentCase.ContactName.Mandatory)
                    {
                        ((Command)(SearchPanel.Content.FindControl("btnRemove"))).Visible = true;
                    }
                }
            }
            else if (Mode == OppMode)
            {
                CurrentOpp = MaxData.getEntryByKey(oppAccess, CurrentKey.Value);

                if (!string.IsNullOrEmpty(CurrentOpp.ContactName.Value))
                {
                    if(!CurrentOpp.ContactName.Mandatory)
                    {
                        ((Command)SearchPanel.Content.FindControl("btnRemove")).Visible = true;
                    }
                }
            }
            else if (Mode == CompetitorMode)
            {
                CurrentOpp = MaxData.getEntryByKey(oppAccess, CurrentKey.Value);

                // A new hashtable is passed by ref as the read call requires. The page never reads
                // it afterwards; only the list's Count is used.
                Hashtable PreloadedContacts = new Hashtable();
                AbEntryList CompetitorList = oppAccess.ReadCompetitorList(CurrentOpp, ref PreloadedContacts);

                // With at least one competitor already linked, Remove is shown and relabelled;
                // btnRemove_OnClick then sends the user to the opportunity's remove page for
                // competitors.
                if (CompetitorList.Count > 0)
                {
                    ((Command)SearchPanel.Content.FindControl("btnRemove")).Visible = true;
                    ((Command)SearchPanel.Content.FindControl("btnRemove")).Text = m_StrMgr.GetString(-1, "GEN_TXT_REMOVE_COMPETITOR");
                }
            }
            else if (Mode == PartnerMode)
            {
                CurrentOpp = MaxData.getEntryByKey(oppAccess, CurrentKey.Value);

                Hashtable PreloadedContacts = new Hashtable();
                AbEntryList Partners = oppAccess.ReadPartnerList(CurrentOpp, ref PreloadedContacts);

                // Same as the competitor branch, but counts the partner list and uses the partner
                // caption for Remove.
                if (Partners.Count > 0)
                {
                    ((Command)SearchPanel.Content.FindControl("btnRemove")).Visible = true;
                    ((Command)SearchPanel.Content.FindControl("btnRemove")).Text = m_StrMgr.GetString(-1, "GEN_TXT_REMOVE_PARTNER");
                }
            }

            #endregion

            // Runs only on the first request, so the list items and the default search are not
            // added again when the user posts back.
            if (!IsPostBack)
            {
                #region Set List Items

                SetListItems();

                #endregion

                #region Load default search

                // The default result for case and opportunity modes is the contact list of the
                // parent entry. This matches the first "search by" option that SetListItems adds
                // for those modes.
                if (Mode == CSCaseMode)
                {
                    AbEntry abEntry = MaxData.getEntryByKey(abAccess, CurrentCase.ParentKey);
                    AbEntryList entryList = abAccess.ReadContactList(abEntry);
                    DisplayContactSearchResult(entryList);
                }
                else if (Mode == OppMode)
                {
                    AbEntry abEntry = MaxData.getEntryByKey(abAccess, CurrentOpp.ParentKey);
                    AbEntryList entryList = abAccess.ReadContactList(abEntry);
                    DisplayContactSearchResult(entryList);
                }
                
                #endregion
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Adds one item to each filter check list and fills the "search by" radio list according
        /// to Mode. It reads CurrentCase or CurrentOpp, so it must run after Page_Load has loaded
        /// them.
        /// </summary>
        private void SetListItems()
        {
            #region Set Check List Items

            // Each filter list gets a single item with value "0". DoContactSearch and DoSearch
            // read only Items[0].Selected to tell whether the filter is ticked.
            SelectionList ignoreLeads = ((SelectionList)SearchPanel.Content.FindControl("ignoreLeads"));
            ignoreLeads.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_IGNORE_LEADS"), "0"));

            SelectionList competitorsOnly = ((SelectionList)SearchPanel.Content.FindControl("competitorsOnly"));
            competitorsOnly.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_COMPETITORS_ONLY"), "0"));

            SelectionList partnersOnly = ((SelectionList)SearchPanel.Content.FindControl("partnersOnly"));
            partnersOnly.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_PARTNERS_ONLY"), "0"));
            
            #endregion

            #region Set Radio Items

            // The values of the "search by" items other than the first in case and opportunity
            // modes are column names, passed straight to Search.LIKE in ConstructSearchString.
            SelectionList searchBy = ((SelectionList)SearchPanel.Content.FindControl("searchBy"));
           
            if (Mode == CSCaseMode)
            {
                // In case and opportunity modes the first option shows the parent's name in
                // parentheses and has value "0". DoContactSearch identifies it by index 0, not by
                // its value.
                searchBy.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_COMPANY_INDIVIDUAL") + " (" + CurrentCase.ParentName + ")", "0"));
            	searchBy.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_LAST_NAME"), "LastName"));
                searchBy.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_COMPANY"), "CompanyName"));
	}
            else if (Mode == OppMode)
            {
                // Same three options as case mode, with the opportunity's parent name in the first
                // label.
                searchBy.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_COMPANY_INDIVIDUAL") + " (" + CurrentOpp.ParentName + ")", "0"));
            	searchBy.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_LAST_NAME"), "LastName"));
                searchBy.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_COMPANY"), "CompanyName"));
	}
            else if (Mode == CompetitorMode)
            {
            	searchBy.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_LAST_NAME"), "LastName"));
                searchBy.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_COMPANY"), "CompanyName"));
                // In competitor mode the competitors-only filter is shown and ticked, so DoSearch
                // adds Category = "Competitor" unless the user clears it.
                competitorsOnly.Visible = true;
                competitorsOnly.SelectedIndex = 0;  //default to be selected/searched
            }
            else if (Mode == PartnerMode)
            {
            	searchBy.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_LAST_NAME"), "LastName"));
                searchBy.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_COMPANY"), "CompanyName"));
                // In partner mode the partners-only filter is shown and ticked, so DoSearch adds
                // Category = "Partner" unless the user clears it.
                partnersOnly.Visible = true;
                partnersOnly.SelectedIndex = 0;     //default to be selected/searched
            }
            else if (Mode == EmailMode)
            {
            	// Email mode offers only last-name and company searches and no category filter.
            	searchBy.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_LAST_NAME"), "LastName"));
                searchBy.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_COMPANY"), "CompanyName"));
            }

	    #endregion

        }

        /// <summary>
        /// Search used in case and opportunity modes, which btnSearch_OnClick routes here. It
        /// either lists the parent entry's contacts or runs a text search limited to individuals
        /// and contacts.
        /// </summary>
        private void DoContactSearch()
        {
            AbEntryList entryList = new AbEntryList();

            // Index 0 is the parent option added by SetListItems. Choosing it ignores the search
            // text and reloads the parent's contact list.
            if (((SelectionList)SearchPanel.Content.FindControl("searchBy")).SelectedIndex == 0)
            {
                // The placeholder entry is replaced in case and opportunity modes, which are the
                // only modes that call this method.
                AbEntry parentAbEntry = new AbEntry();

                if (Mode == CSCaseMode)
                {
                    parentAbEntry = MaxData.getEntryByKey(abAccess, CurrentCase.ParentKey);
                }
                else if (Mode == OppMode)
                {
                    parentAbEntry = MaxData.getEntryByKey(abAccess, CurrentOpp.ParentKey);
                }

                entryList = abAccess.ReadContactList(parentAbEntry);
                DisplayContactSearchResult(entryList);
            }
            else
            {
                string SearchBy;
                string SearchFor;

                FindMatchingSet fmSet = new FindMatchingSet();

                SearchBy = ((SelectionList)SearchPanel.Content.FindControl("searchBy")).Selection.Value;
                SearchFor = ((TextBox)SearchPanel.Content.FindControl("searchFor")).Text;

                // Companies are excluded, so the entry-type clause from fmSet matches only
                // individuals and contacts, which are the only kinds DisplayContactSearchResult
                // can label.
                fmSet.fmCompany = false;
                fmSet.fmIndividual = true;
                fmSet.fmContact = true;

                string SearchableString = ConstructSearchString(SearchBy, SearchFor, fmSet);

                // An empty query string means empty search text or an empty entry-type clause;
                // either one hides the results instead of running a search.
                if (SearchableString != "")
                {
                    bool ignoreLeads = ((SelectionList)SearchPanel.Content.FindControl("ignoreLeads")).Items[0].Selected;

                    if (ignoreLeads)
                    {
                        // The "ignore leads" filter narrows the query to LeadStatus "0" by
                        // combining it with AND.
                        SearchableString = Search.AND(SearchableString, Search.EQ("LeadStatus", "0"));
                    }
                    
                    // At most 1000 entries are read for one search.
                    int limit = 1000;

                    entryList = abAccess.ReadList(SearchableString, limit);
                    DisplayContactSearchResult(entryList);
                }
                else
                {
                    ClearSearchResult();
                }
            }
        }

        /// <summary>
        /// Shows case or opportunity search results in the single-choice radio list and preselects
        /// the contact already assigned, so OK without a new choice writes back the same contact.
        /// </summary>
        private void DisplayContactSearchResult(AbEntryList entryList)
        {
            ((Label)ResultPanel.Content.FindControl("lblEntriesAvailable")).Visible = true;
            ((PlaceHolder)ResultPanel.Content.FindControl("HR")).Visible = true;
                    
	 ((Command)ResultPanel.Content.FindControl("btnOk")).Visible = true;

            SelectionList searchResult = (SelectionList)ResultPanel.Content.FindControl("rbSearchResultList");
            searchResult.Visible = true;
            // The items are cleared first, so repeated searches replace the list instead of adding
            // to it.
            searchResult.Items.Clear();

            entryList = SortAbEntryList(entryList);

            foreach (AbEntry abEntry in entryList)
            {   
                string FullName = "";
                string Position = "";
                string Company = "";
                string Key = "";

                // Only Contact and Individual entries are unpacked. Any other type keeps the empty
                // strings, giving an item with empty text and an empty key.
                string typeString = MaxData.GetEntryTypeString(abEntry);

                if (typeString == "Contact")
                {
                    Contact contact = (Contact)abEntry;

                    FullName = contact.FullName.Value;
                    Position = contact.Position.Value;
                    Company = contact.CompanyName.Value;
                    Key = contact.Key;
                }
                else if (typeString == "Individual")
                {
                    Individual individual = (Individual)abEntry;

                    FullName = individual.FullName.Value;
                    Position = individual.Position.Value;
                    Company = individual.CompanyName.Value;
                    Key = individual.Key;
                }

                // Label built as name, then " - position" if present, then " (company)" if
                // present. For example, FullName "A", Position "B" and Company "C" give "A - B
                // (C)", and with no position "A (C)".
                string EntryFullName = FullName;
                if (Position.Length != 0)
                {
                    EntryFullName = EntryFullName + " - " + Position;
                }
                if (Company.Length != 0)
                {
                    EntryFullName = EntryFullName + " (" + Company + ")"; 
                }

                MobileListItem item = new MobileListItem(EntryFullName, Key);
                
                // The assigned contact's key is read only when a contact name is set; with no name
                // there is nothing to preselect.
                string currentContactKey = "";
                
                if (Mode == CSCaseMode)
                {
                    if (!string.IsNullOrEmpty(CurrentCase.ContactName.Value))
                    {
                        currentContactKey = CurrentCase.ContactKey.Value;
                    }
                }
                else if (Mode == OppMode)
                {
                    if (!string.IsNullOrEmpty(CurrentOpp.ContactName.Value))
                    {
                        currentContactKey = CurrentOpp.ContactKey.Value;
                    }
                }

                // For each row the assigned contact is read by key and its Key is compared with
                // the row's key; the row is preselected when they are equal.
                if (!string.IsNullOrEmpty(currentContactKey))
                {
                    AbEntry entry = MaxData.getEntryByKey(abAccess, currentContactKey);

                    if (Key == entry.Key)
                    {
                        item.Selected = true;
                    }
                }

                searchResult.Items.Add(item);
            }
        }

        /// <summary>
        /// Search used in competitor, partner and email modes. It includes companies, adds the
        /// optional lead and category filters, and renders through DisplaySearchResult.
        /// </summary>
        private void DoSearch()
        {
            String SearchBy;
            String SearchFor;
            
            FindMatchingSet fmSet = new FindMatchingSet();

            SearchBy = ((SelectionList)SearchPanel.Content.FindControl("searchBy")).Selection.Value;
            SearchFor = ((TextBox)SearchPanel.Content.FindControl("searchFor")).Text;

            // All three entry types are searched, because competitors, partners and recipients can
            // be companies.
            fmSet.fmCompany = true;
            fmSet.fmIndividual = true;
            fmSet.fmContact = true;

            string SearchableString = ConstructSearchString(SearchBy, SearchFor, fmSet);

            if (SearchableString != "")
            {
                bool ignoreLeads = ((SelectionList)SearchPanel.Content.FindControl("ignoreLeads")).Items[0].Selected;
                bool competitorsOnly = ((SelectionList)SearchPanel.Content.FindControl("competitorsOnly")).Items[0].Selected;
                bool partnersOnly = ((SelectionList)SearchPanel.Content.FindControl("partnersOnly")).Items[0].Selected;

                if (ignoreLeads)
                {
                    SearchableString = Search.AND(SearchableString, Search.EQ("LeadStatus", "0"));
                }
                // The category filter applies only in the matching mode. A ticked competitors-only
                // box has no effect in partner mode, and the other way round.
                if (Mode == CompetitorMode)
                {
                    if (competitorsOnly)
                    {
                        SearchableString = Search.AND(SearchableString, Search.EQ("Category", "Competitor"));
                    }
                }
                if (Mode == PartnerMode)
                {
                    if (partnersOnly)
                    {
                        SearchableString = Search.AND(SearchableString, Search.EQ("Category", "Partner"));
                    }
                }

                // As in DoContactSearch, at most 1000 entries are read.
                int limit = 1000;

                AbEntryList allEntries = abAccess.ReadList(SearchableString, limit);

                DisplaySearchResult(allEntries);
            }
            else
            {
                ClearSearchResult();
            }
        }

        /// <summary>
        /// Renders results for competitor, partner and email modes. Email mode uses the checkbox
        /// list so several recipients can be ticked; the other modes use the single-choice radio
        /// list. Each label also shows the entry's best email address or a "no email" note.
        /// </summary>
        private void DisplaySearchResult(AbEntryList entryList)
        {
            ((Label)ResultPanel.Content.FindControl("lblEntriesAvailable")).Visible = true;
            ((PlaceHolder)ResultPanel.Content.FindControl("HR")).Visible = true;
                    
	 ((Command)ResultPanel.Content.FindControl("btnOk")).Visible = true;

            // The new list is only a placeholder; one of the two lists on the result panel
            // replaces it straight away.
            SelectionList searchResult = new SelectionList();

            if (Mode == EmailMode)
            {
                searchResult = (SelectionList)ResultPanel.Content.FindControl("cbSearchResultList");
            }
            else
            {
                searchResult = (SelectionList)ResultPanel.Content.FindControl("rbSearchResultList");
            }

            searchResult.Visible = true;
            searchResult.Items.Clear();

            entryList = SortAbEntryList(entryList);

            foreach (AbEntry abEntry in entryList)
            {   
                string EntryName = "";
                string FullName = "";
                string Position = "";
                string sCompany = "";
                string Key = "";

                // Unlike DisplayContactSearchResult, Company entries are handled here as well;
                // they supply only a company name and key.
                string typeString = MaxData.GetEntryTypeString(abEntry);

                if (typeString == "Contact")
                {
                    Contact contact = (Contact)abEntry;

                    FullName = contact.FullName.Value;
                    Position = contact.Position.Value;
                    sCompany = contact.CompanyName.Value;
                    Key = contact.Key;
                }
                else if (typeString == "Individual")
                {
                    Individual individual = (Individual)abEntry;

                    FullName = individual.FullName.Value;
                    Position = individual.Position.Value;
                    sCompany = individual.CompanyName.Value;
                    Key = individual.Key;
                }
                else if (typeString == "Company")
                {
                    Company company = (Company)abEntry;

                    sCompany = company.CompanyName.Value;
                    Key = company.Key;
                }

                // A company entry has no name or position, so its label is just the company name
                // without parentheses, for example "C". A contact gives "A - B (C)".
                EntryName = FullName;
                if (Position != "")
                {
                    EntryName = EntryName + " - " + Position;
                }
                if (sCompany != "")
                {
                    if (EntryName != "")
                    {
                        EntryName = EntryName + " (" + sCompany + ")";
                    }
                    else
                    {
                        EntryName += sCompany;
                    }
                }

                // The best address is looked up for every row in every mode, not only in email
                // mode. An empty result takes the else branch and appends the localized "no email"
                // text instead.
                string TheBestEmailAddress = emailAccess.GetBestEmailAddress(Key, true, false);
                if (TheBestEmailAddress != "")
                {
                    // A UDF access object is created and the entry's UDF definitions are read
                    // separately for each row that has an address.
                    UdfAccess udfAccess = abMaster.CreateUdfAccess(LoginString);

                    UdfDefinitionList udfDefList = udfAccess.ReadUdfDefinitionAndUdfList(Key, false);
                    // Three UDFs are fetched by fixed numeric IDs. The first whose display value
                    // equals the best address decides which of the entry's EmailAddress1, 2 or 3
                    // descriptions labels the address. If none matches, nothing is appended.
                    MyUdf EmailOneAdrs = UdfManager.GetMyUdfByID(udfDefList, 58850);
                    MyUdf EmailTwoAdrs = UdfManager.GetMyUdfByID(udfDefList, 58852);
                    MyUdf EmailThreeAdrs = UdfManager.GetMyUdfByID(udfDefList, 58853);

                    if (TheBestEmailAddress == EmailOneAdrs.DisplayValue)
                    {
                        // For example, a match on the first UDF turns "A (C)" into "A (C);
                        // <description 1>: <address>".
                        EntryName = EntryName + "; " + abEntry.EmailAddress1Description.Value + ": " + TheBestEmailAddress;
                    }
                    else if (TheBestEmailAddress == EmailTwoAdrs.DisplayValue)
                    {
                        EntryName = EntryName + "; " + abEntry.EmailAddress2Description.Value + ": " + TheBestEmailAddress;
                    }
                    else if (TheBestEmailAddress == EmailThreeAdrs.DisplayValue)
                    {
                        EntryName = EntryName + "; " + abEntry.EmailAddress3Description.Value + ": " + TheBestEmailAddress;
                    }
                }
                else
                {
                    // Entries without an address stay selectable, but their label ends with the
                    // localized "no email" text.
                    EntryName = EntryName + "; " + m_StrMgr.GetString(-1, "GEN_TXT_NO_EMAIL_AVAILABLE");
                }

                MobileListItem item = new MobileListItem(EntryName, Key);
                searchResult.Items.Add(item);
            }
        }

        /// <summary>
        /// Create the Search String based on supplied parameters.
        /// </summary>
        /// <param name="SearchBy">The column we will search over.</param>
        /// <param name="SearchFor">The column will be searched for this text.</param>
        /// <returns>Non-Empty string if we have what we need; Empty string if we cannot process search.</returns>
        private string ConstructSearchString(string SearchBy, string SearchFor, FindMatchingSet fmSet)
        {
            // Empty search text gives an empty string, which the callers treat as "clear the
            // results".
            if (SearchFor.CompareTo(string.Empty) == 0)
                return string.Empty;

            // Wildcard handling: if the user typed * or %, every * becomes % and the pattern is
            // otherwise left as typed; if not, % is appended for a prefix match. For example "smi"
            // becomes "smi%", and "*son" becomes "%son".
            if (SearchFor.IndexOf("*") > -1 || SearchFor.IndexOf("%") > -1)
            {
                SearchFor = SearchFor.Replace('*', '%');
            }
            else
            {
                SearchFor += "%";
            }

            // The entry-type clause comes from fmSet. If it is empty, the whole search is
            // abandoned rather than run without a type restriction.
            string entryTypeSearch = fmSet.SearchString();
            string nameSearch = Search.LIKE(SearchBy, SearchFor);

            if (entryTypeSearch.CompareTo(string.Empty) == 0)
            {
                return string.Empty;
            }
            else
            {
                // The final query is the LIKE clause on the chosen column combined by AND with the
                // entry-type clause; the callers may add more AND clauses afterwards.
                return Search.AND(nameSearch, entryTypeSearch);
            }
        }

        /// <summary>
        /// Hides the label, separator, OK button and both result lists, and empties both lists,
        /// whichever one the last search used.
        /// </summary>
        private void ClearSearchResult()
        {
            ((Label)ResultPanel.Content.FindControl("lblEntriesAvailable")).Visible = false;
            ((PlaceHolder)ResultPanel.Content.FindControl("HR")).Visible = false;
                    
	 ((Command)ResultPanel.Content.FindControl("btnOk")).Visible = false;

            SelectionList solo = ((SelectionList)ResultPanel.Content.FindControl("rbSearchResultList"));
            solo.Visible = false;
            solo.Items.Clear();

            SelectionList interactive = ((SelectionList)ResultPanel.Content.FindControl("cbSearchResultList"));
            interactive.Visible = false;
            interactive.Items.Clear();
        }

        /// <summary>
        /// Takes an AbEntryList and sorts it by FullName and returns the sorted list.
        /// </summary>
        /// <param name="entryList">Unsorted AbEntryList.</param>
        /// <returns>Sorted AbEntryList by name.</returns>
        private AbEntryList SortAbEntryList(AbEntryList entryList)
        {
            // The list is copied into an ArrayList so it can be sorted with the full-name
            // comparer, then copied back into a new AbEntryList in sorted order. The list that was
            // passed in is not reordered.
            ArrayList tempList = new ArrayList(entryList);
            tempList.Sort(new Comparers.AbEntryFullNameComparer());

            AbEntryList sortList = new AbEntryList();
            for (int i = 0; i < tempList.Count; i++)
            {
                sortList.Add((AbEntry)tempList[i]);
            }

            return sortList;
        }

        #endregion

        #region Events

        /// <summary>
        /// Case and opportunity modes search for contacts under the parent entry. Competitor,
        /// partner and email modes search the whole address book.
        /// </summary>
        protected void btnSearch_OnClick(Object sender, EventArgs e)
        {
            // Case and opportunity modes use the contact search with the parent option.
            if (Mode == CSCaseMode || Mode == OppMode)  //Case or Opp "Assign Contact"
            {
                DoContactSearch();
            }
            else
            {
                DoSearch();
            }
        }
        /// <summary>
        /// In case and opportunity modes, clears the assigned contact key and saves it at once,
        /// before redirecting to the details page. Competitor and partner removal is handed to the
        /// opportunity's remove page, with the list name passed along.
        /// </summary>
        protected void btnRemove_OnClick(Object sender, EventArgs e)
        {
            if (Mode == CSCaseMode)     //Case "Remove Assigned Contact"
            {
                CurrentCase.ContactKey.Value = "";
                caseAccess.Update(CurrentCase);

                RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
            }
            else if (Mode == OppMode)   //Opp "Remove Assigned Contact"
            {
                CurrentOpp.ContactKey.Value = "";
                oppAccess.Update(CurrentOpp);

                RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));
            }
            else if (Mode == CompetitorMode)    //Opp "Remove Competitor"
            {
                RedirectToMobilePage(UrlManagement.OppRemoveEntryUrl(CurrentKey, "competitors"));
            }
            else if (Mode == PartnerMode)       //Opp "Remove Partner"
            {
                RedirectToMobilePage(UrlManagement.OppRemoveEntryUrl(CurrentKey, "partners"));
            }
        }
        /// <summary>
        /// Applies the selection for the current mode and redirects. In the single-choice modes an
        /// empty selection writes nothing, but the user is still redirected to the details page.
        /// </summary>
        protected void btnOk_OnClick(Object sender, EventArgs e)
        {
            if (Mode == CSCaseMode)
            {
                SelectionList searchResult = ((SelectionList)ResultPanel.Content.FindControl("rbSearchResultList"));

                // Only a non-null selection is written; its value is the entry key set as the list
                // item's value in the display methods.
                if (searchResult.Selection != null)
                {
                    CurrentCase.ContactKey.Value = searchResult.Selection.Value;
                    caseAccess.Update(CurrentCase);
                }

                RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
            }
            else if (Mode == OppMode)
            {
                SelectionList searchResult = ((SelectionList)ResultPanel.Content.FindControl("rbSearchResultList"));
                
                if (searchResult.Selection != null)
                {
                    CurrentOpp.ContactKey.Value = searchResult.Selection.Value;
                    oppAccess.Update(CurrentOpp);
                }

                RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));
            }
            else if (Mode == CompetitorMode)
            {
                SelectionList searchResult = ((SelectionList)ResultPanel.Content.FindControl("rbSearchResultList"));

                if (searchResult.Selection != null)
                {
                    string CompetitorKey = searchResult.Selection.Value;

                    // Adds the chosen entry as a competitor link to the opportunity, passing false
                    // and an empty string as the remaining arguments.
                    oppAccess.AddCompetitorLink(CurrentOpp, CompetitorKey, false, "");
                }

                RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));
            }
            else if (Mode == PartnerMode)
            {
                SelectionList searchResult = ((SelectionList)ResultPanel.Content.FindControl("rbSearchResultList"));

                if (searchResult.Selection != null)
                {
                    string PartnerKey = searchResult.Selection.Value;
                    
                    // Same as the competitor branch, but adds a partner link.
                    oppAccess.AddPartnerLink(CurrentOpp, PartnerKey, false, "");
                }
       	
	 RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));
            }
            else if (Mode == EmailMode)
            {
                // Collects the keys of every ticked checkbox item; the keys are the item values
                // set in DisplaySearchResult.
                SelectionList checkedEntries = (SelectionList)ResultPanel.Content.FindControl("cbSearchResultList");

                ArrayList checkedList = new ArrayList();
                
                foreach (MobileListItem item in checkedEntries.Items)
                {
                    if (item.Selected == true)
                    {
                        checkedList.Add(item.Value);    	
                    }
                }

                if (Field == ToField)
                {
                    // Appends each picked recipient as "\"name\" <address>" to the session's
                    // existing To string, with "; " between entries. Starting from "" with two
                    // picks gives "\"A B\" <addr1>; \"C\" <addr2>". Picks without a best address
                    // are skipped.
                    string toString = this.Session["To"].ToString();

                    for (int i=0; i < checkedList.Count; i++)
                    {
                        string checkedEntryKey = checkedList[i].ToString();

                        // The entry is read here only for its Key; GetAbEntryName then reads it
                        // again to build the display name.
                        AbEntry abEntry = MaxData.getEntryByKey(abAccess, checkedEntryKey);

                        string bestEmailAddress = emailAccess.GetBestEmailAddress(checkedEntryKey, true, false);
                    
                        if (bestEmailAddress != "")
                        {
                            if (toString != "")
                            {
                                toString += "; ";
                            }

                            toString += "\"" + GetAbEntryName(abEntry.Key) + "\" <" + bestEmailAddress + ">";
                        }
                    }

                    this.Session["To"] = toString;
                }
                else if (Field == CcField)
                {
                    // Same append logic as the To branch, applied to the session's Cc string.
                    string ccString = this.Session["Cc"].ToString();

                    for (int i=0; i < checkedList.Count; i++)
                    {
                        string checkedEntryKey = checkedList[i].ToString();

                        AbEntry abEntry = MaxData.getEntryByKey(abAccess, checkedEntryKey);

                        string bestEmailAddress = emailAccess.GetBestEmailAddress(checkedEntryKey, true, false);

                        if (bestEmailAddress != "")
                        {
                            if (ccString != "")
                            {
                                ccString += "; ";
                            }

                            ccString += "\"" + GetAbEntryName(abEntry.Key) + "\" <" + bestEmailAddress + ">";
                        }
                    }

                    this.Session["Cc"] = ccString;
                }
                else if (Field == BccField)
                {
                    // Same append logic as the To branch, applied to the session's Bcc string.
                    string bccString = this.Session["Bcc"].ToString();

                    for (int i=0; i < checkedList.Count; i++)
                    {
                        string checkedEntryKey = checkedList[i].ToString();

                        AbEntry abEntry = MaxData.getEntryByKey(abAccess, checkedEntryKey);

                        string bestEmailAddress = emailAccess.GetBestEmailAddress(checkedEntryKey, true, false);

                        if (bestEmailAddress != "")
                        {
                            if (bccString != "")
                            {
                                bccString += "; ";
                            }

                            bccString += "\"" + GetAbEntryName(abEntry.Key) + "\" <" + bestEmailAddress + ">";
                        }
                    }

                    this.Session["Bcc"] = bccString;
                }

                // Returns to whichever compose page started the pick. The first non-null of the
                // entry key, folder key and document key decides; with none of them set, no
                // redirect happens here.
                if (CurrentKey != null)    //AB Entry "Email"
                {
                    RedirectToMobilePage(UrlManagement.AbEntryWriteEmail(CurrentKey, ""));
                }
                else if (FolderKey != null)     //Library "New Email"
                {
                    RedirectToMobilePage(UrlManagement.CLibraryWriteEmail(FolderKey));
                }
                else if (DocKey != null)        //Library Doc "Forward" or "Reply"
                {
                    RedirectToMobilePage(UrlManagement.DocWriteEmail(DocKey, ParentKey));
                }
            }
        }

        /// <summary>
        /// Builds its own access object from the session and reads the entry by key, taking the
        /// first match. Contacts and individuals give "First Last", companies give the company
        /// name, and any other type gives an empty string, which still ends up inside the quotes of
        /// the recipient string.
        /// </summary>
        private string GetAbEntryName(string sKey)
        {
            string sRetval = "";
            AddressBookMaster abMaster = SessionManagement.ABMaster(this);
            string sLogin = SessionManagement.LoginString(this);
            AbEntryAccess abEntryAccess = abMaster.CreateAbEntryAccess(sLogin);
            AbEntryList entryList = abEntryAccess.ReadList(Search.KEY(sKey));
            AbEntry abEntry = entryList[0];

            if (MaxData.IsContact(abEntry))
            {
                Contact contact = (Contact)abEntry;
                 sRetval = contact.FirstName.Value + " " + contact.LastName.Value;
            }
            else if (MaxData.IsIndividual(abEntry))
            {
                Individual ind = (Individual)abEntry;
                sRetval = ind.FirstName.Value + " " + ind.LastName.Value;
            }
            else if (MaxData.IsCompany(abEntry))
            {
                Company company = (Company)abEntry;
                sRetval = company.CompanyName.Value;
            }
            
            return sRetval;
        }

        /// <summary>
        /// Clears the back-link substitution, then returns to the page that opened the picker
        /// without saving anything. The email-mode targets follow the same key order as the OK
        /// handler.
        /// </summary>
        protected void btnCancel_OnClick(Object sender, EventArgs e)
        {
            BackLinkManagement.ClearSubst(this);
            if (Mode == CSCaseMode)     //Case "Cancel"
            {
                RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
            }
            else if (Mode == OppMode || Mode == CompetitorMode || Mode == PartnerMode)   //Opp "Cancel" 
            {
                RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));
            }
            else if (Mode == EmailMode)     //Email Recipients "Cancel"
            {
                if (CurrentKey != null)    //AB Entry "Email"
                {
                    RedirectToMobilePage(UrlManagement.AbEntryWriteEmail(CurrentKey, ""));
                }
                else if (FolderKey != null)     //Library "New Email"
                {
                    RedirectToMobilePage(UrlManagement.CLibraryWriteEmail(FolderKey));
                }
                else if (DocKey != null)        //Library Doc "Forward" or "Reply"
                {
                    RedirectToMobilePage(UrlManagement.DocWriteEmail(DocKey, ParentKey));
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs the designer initialisation before the base OnInit, the usual order for a
        /// designer-generated page.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        /// Has no body; OnInit still calls it before the base initialisation.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
