/*
 * Serves a mobile notes search form. On first load it fills two selection lists with note types
 * and categories. On postback it turns the chosen type and category into a search expression.
 * Page_Load drives both paths: it loads localized strings, resets backlinks, enforces the NoteRead
 * right and builds CurrentKey first, because both PreparePage and ConstructSearchString read that
 * key. A non-empty expression is stored in session under "__note_srchstr" before the page
 * redirects to SearchResults.aspx with the key appended.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.Mobile;
using System.Web.UI;
using System.Web.UI.MobileControls;
using System.Web.SessionState;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Utilities;

namespace Valraria.Wireless.Content.Notes
{
	/// <summary>
	/// The notes page for Valraria Live Wireless.
	/// </summary>
	public class _Default : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
		protected DeviceSpecific iPhone;
		protected DeviceSpecific devSpec;
		protected Panel SearchPanel;
        protected Form SearchForm;
        /// <summary>
        /// Taken from session in SetInterfaceStrings, so it stays null until Page_Load has called
        /// that method; the NoRights branch below depends on it already being set.
        /// </summary>
        private StrResourceMgr	m_StrMgr = null;

		/// <summary>
		/// These start empty and are filled before DataBind, so the binding expressions in the
		/// markup render localized text instead of blanks.
		/// </summary>
		protected string interfaceStringType = "";
		protected string interfaceStringCategory = "";
		protected string interfaceStringSearch = "";

		new protected System.Web.Profile.DefaultProfile Profile
		{
            get { return ( System.Web.Profile.DefaultProfile )Context.Profile; }
		}
		new protected ASP.global_asax  ApplicationInstance
		{
            get { return ( ASP.global_asax )Context.ApplicationInstance; }
		}
		/// <summary>
		/// Sets the interface strings (Note, Category, etc.)
		/// </summary>
		private void SetInterfaceStrings()
		{
			// The session must already hold a StrResourceMgr under this name; a missing entry
			// yields null and the GetString calls below then throw.
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

			interfaceStringType = m_StrMgr.GetString(-1, "GEN_NOTE_TYPE");
			interfaceStringCategory = m_StrMgr.GetString(-1,"GEN_NOTE_CATEGORY");
			interfaceStringSearch = m_StrMgr.GetString(-1,"GEN_TXT_SEARCH");

			// Must come after the three assignments; binding earlier would render the empty
			// initial values.
			this.DataBind();	// binds all the <%#%> client side variables.
		}
        /// <summary>
        /// Assigned in Page_Load only after the rights check passes, so it is null whenever
        /// PreparePage or DoNoteSearch could not have run.
        /// </summary>
        private Encodable CurrentKey;

		/// <summary>
		/// Handles the Page load event, setting the location, 
		/// checking the user access rights, and leading on to 
		/// populating the interface.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
            SessionManagement.CheckAccess(this);

			SetInterfaceStrings();

			// we're on the notes search page, so let's set it as a backlink page
			BackLinkManagement.Set(this, SearchPanel, "blNotesDefaultPage");

			// clear the backlink for the note search results
			// (because navigating TO this page indicates completion of a search)
			BackLinkManagement.Clear(this, "blNotesSearchPage");
            BackLinkManagement.Clear(this, "blNoteDetailsPage");

			// Returning here skips both the form setup and the search; the backlink changes above
			// have already been applied by then.
			if( !SessionManagement.CurrentUser(this).Rights.NoteRead.Value)
			{
				UrlManagement.NoRights(this,  m_StrMgr.GetString(-1,"GEN_NOTE_VIEW") );
				return;
			}

			// Built for both branches: its Value feeds MxKey, the option lists and the KEY clause,
			// and its KeyValue is appended to the redirect query.
			CurrentKey = new Encodable(this, "key");
          
			// A postback means the form was submitted, so the search runs instead of PreparePage,
			// whose Items.Clear calls would discard the user's selections.
			if (IsPostBack)
			{
				DoNoteSearch();
            }

            else
            {
                PreparePage();
            }
        }
        /// <summary>
        /// Prepares the page by binding notes (listitmes) to the containing form).
        /// </summary>
        private void PreparePage()
        {
            MxKey Key = new MxKey(CurrentKey.Value);
            // Decides whether the extra type exclusions in the loop below apply.
            bool IsOpportunity = Key.IsForObject("Opportunity"); //v7

            AddressBookMaster ABMaster = SessionManagement.ABMaster(this);
            OptionAccess CurrentOptions = ABMaster.CreateOptionAccess(SessionManagement.LoginString(this));

            Valraria.Data.Note Note = new Valraria.Data.Note(CurrentKey.Value);
            OptionList TypeList = MaxData.ReadOptionList(this, CurrentOptions, Note.Type);

            //Display parent name in header
            ((Label)SearchPanel.Content.FindControl("Label1")).Text = m_StrMgr.GetString(-1, "GEN_NOTE_FILTER_NOTES_FOR") + SessionManagement.GetSessionString(this, "__note_parentname");

            ((SelectionList)SearchPanel.Content.FindControl("searchBy")).Items.Clear();
            ((SelectionList)SearchPanel.Content.FindControl("searchBy")).Items.Add(new MobileListItem("All Notes", "tALL"));

            // Keyed by display label, so the type options come out in alphabetical order; Add
            // throws if two options share a label.
            SortedList TempSortedList = new SortedList();

            foreach (Option NoteTypeOption in TypeList)
            {
                // Codes "6" and "10" are never offered; on the search side, choosing type 5 also
                // matches them through the OR clause.
                if ((NoteTypeOption.FieldValue.CompareTo("6") != 0) && (NoteTypeOption.FieldValue.CompareTo("10") != 0)) //( v7 )
                {
                    // For opportunity keys, codes 4, 7, 8, 12 and 13 are also dropped; for any
                    // other key each of these conditions is true.
                    if ((!IsOpportunity || (NoteTypeOption.FieldValue.CompareTo("4") != 0)) &&
                        	//( v7 )
                        (!IsOpportunity || (NoteTypeOption.FieldValue.CompareTo("7") != 0)) &&
                        (!IsOpportunity || (NoteTypeOption.FieldValue.CompareTo("8") != 0)) &&
                        (!IsOpportunity || (NoteTypeOption.FieldValue.CompareTo("12") != 0)) &&
                        (!IsOpportunity || (NoteTypeOption.FieldValue.CompareTo("13") != 0))
                        )
                    {
                        // The "t" prefix lets ConstructSearchString tell type codes apart from
                        // tALL and tOther; code "3", for example, becomes "t3" and is parsed back
                        // to 3.
                        TempSortedList.Add(NoteTypeOption.DisplayValue, "t" + NoteTypeOption.FieldValue.ToString());
                    }
                }
            }

            // Inserted into the sorted list, so "Other" lands in alphabetical position rather than
            // last; a type option already labelled "Other" would make this Add throw.
            TempSortedList.Add("Other", "tOther");

            foreach (System.Collections.DictionaryEntry Item in TempSortedList)
            {
                string DisplayValue = Item.Key.ToString();
                string FieldValue = Item.Value.ToString();
                MobileListItem Temp = new MobileListItem(DisplayValue, FieldValue);

                // Preselects the item whose value is "t0" when the type list contains that code;
                // otherwise no item from this loop is selected.
                Temp.Selected = (0 == FieldValue.CompareTo("t0"));
                ((SelectionList)SearchPanel.Content.FindControl("searchBy")).Items.Add(Temp);
            }

            // Pre-populate the categories select control (and potentially make it invisible)
            MxKey TempKey = new MxKey(CurrentKey.Value);

            ((SelectionList)SearchPanel.Content.FindControl("searchCategory")).Items.Clear();

            MobileListItem Temp1;
            // ConstructSearchString matches this exact value to leave out the category clause
            // entirely.
            Temp1 = new MobileListItem("All Categories", "sw3568732All");
            Temp1.Selected = true;
            ((SelectionList)SearchPanel.Content.FindControl("searchCategory")).Items.Add(Temp1);

            //Create the Not Specified for NotCategory
            Temp1 = new MobileListItem("Not Specified", "");
            // The item above has an empty value, so choosing it produces an equality clause on an
            // empty Category rather than no category filter.
            Temp1.Selected = false;
            ((SelectionList)SearchPanel.Content.FindControl("searchCategory")).Items.Add(Temp1);

            // Reuses TypeList to hold the category options.
            TypeList = MaxData.ReadOptionList(this, CurrentOptions, Note.Category);

            MobileListItem Temp2;
            foreach (Option CategoryOption in TypeList)
            {
                // Label and value are both the display text, so the search compares Category
                // against that text.
                Temp2 = new MobileListItem(CategoryOption.DisplayValue, CategoryOption.DisplayValue);
                // Blank labels are skipped, which leaves the empty value to mean only "Not
                // Specified".
                if (CategoryOption.DisplayValue.Length != 0)
                {
                    Temp2.Selected = false;
                    ((SelectionList)SearchPanel.Content.FindControl("searchCategory")).Items.Add(Temp2);
                }
            }

            ((SelectionList)SearchPanel.Content.FindControl("searchCategory")).Visible = true;
            ((System.Web.UI.WebControls.PlaceHolder)SearchPanel.Content.FindControl("phCategoryHeader")).Visible = true;

            // implement platform-specific formatting for this command here
            if (System.Convert.ToBoolean(Session["__IsSymbian__"]) || System.Convert.ToBoolean(Session["__IsAndroid__"]))
                ((Command)SearchPanel.Content.FindControl("enterLink")).Alignment = System.Web.UI.MobileControls.Alignment.Left;
        }
        /// <summary>
        /// Performs the search for notes.
        /// </summary>
        private void DoNoteSearch()
        {
            string SearchType = ((SelectionList)SearchPanel.Content.FindControl("searchBy")).Selection.Value;
            string SearchCategory = ((SelectionList)SearchPanel.Content.FindControl("searchCategory")).Selection.Value;

            string SearchString = ConstructSearchString(SearchType, SearchCategory);

            // An empty expression leaves the user on this page; a non-empty one replaces any
            // earlier search string in session before the redirect.
            if (SearchString.CompareTo(String.Empty) != 0)
            {
                this.Session.Add("__note_srchstr", SearchString);
                RedirectToMobilePage("SearchResults.aspx?" + CurrentKey.KeyValue);
            }

        }

        /// <summary>
        /// Builds the search as the KEY clause ANDed with optional type and category clauses. For
        /// example, "t6" with the all-categories value gives AND(KEY, OR(Type 5, 6, 10)).
        /// </summary>
        private string ConstructSearchString(string SearchType, string SearchCategory)
        {
            string SearchClauseNoteType = "";
            string SearchClauseNoteCategory = "";
            string SearchClausePrimaryKey = Search.EQ("KEY", CurrentKey.Value);
            int SearchTypeInt;

            // do Type search
            // tALL - all notes; tOther - notes of the other types; t<number> - notes of that type
            if (SearchType.CompareTo(String.Empty) != 0 && SearchType.CompareTo("tALL") != 0)
            {
                if (SearchType.CompareTo("tOther") == 0)
                {
                    // Matches only codes absent from this list, so code 11 and any code above 13
                    // count as "Other".
                    SearchClauseNoteType = Search.AND(
                                      Search.NEQ("Type", "0"), //Notype
                                      Search.NEQ("Type", "1"), //Call
                                      Search.NEQ("Type", "2"), //Event
                                      Search.NEQ("Type", "3"), //E-mail
                                      Search.NEQ("Type", "4"), //Intranet
                                      Search.NEQ("Type", "5"), //Letter
                                      Search.NEQ("Type", "6"), //Lettermerge
                                      Search.NEQ("Type", "7"), //Oppstage
                                      Search.NEQ("Type", "8"), //Oppresult
                                      Search.NEQ("Type", "9"), //Press
                                      Search.NEQ("Type", "10"), //Proclet
                                      Search.NEQ("Type", "12"), //Project
                                      Search.NEQ("Type", "13")); //Backup
                }

                else
                {
                    // Removes every "t" and parses the rest; a non-numeric remainder throws
                    // FormatException.
                    SearchTypeInt = Int32.Parse(SearchType.Replace("t", ""));
                    // Codes 5, 6 and 10 are searched as one group, so any one of them matches all
                    // three.
                    if (5 == SearchTypeInt || 6 == SearchTypeInt || 10 == SearchTypeInt)
                    {
                        SearchClauseNoteType = Search.OR(Search.EQ("Type", "5"), Search.EQ("Type", "6"), Search.EQ("Type", "10"));
                    }
                    else
                    {
                        SearchClauseNoteType = Search.EQ("Type", SearchTypeInt.ToString()); //v7
                    }
                }
            }

            //--- now the Category search ---
            if (SearchCategory.CompareTo("sw3568732All") == 0)
            {
                SearchClauseNoteCategory = "";
            }
            else
            {
                // Any other value, including the empty "Not Specified" value, becomes an equality
                // test.
                SearchClauseNoteCategory = Search.EQ("Category", SearchCategory);
            }

            //combine with AND as appropriate
            if (SearchClauseNoteType.Length == 0)
            {
                if (SearchClauseNoteCategory.Length == 0)
                {
                    return SearchClausePrimaryKey;
                }
                else
                {
                    return Search.AND(SearchClausePrimaryKey, SearchClauseNoteCategory);
                }
            }
            else
            {
                if (SearchClauseNoteCategory.Length == 0)
                {
                    return Search.AND(SearchClausePrimaryKey, SearchClauseNoteType);
                }

                else
                {
                    return Search.AND(SearchClausePrimaryKey, SearchClauseNoteType, SearchClauseNoteCategory);
                }
            }
        }

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before the base call, so any designer wiring is in place
			// before the Init event is raised.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
    }
}
