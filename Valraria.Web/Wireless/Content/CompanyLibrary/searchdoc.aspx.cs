/*
 * Builds a company library document search on a mobile page, for one field chosen by the "mode"
 * query string: file name, author, creation date or last modified date. Page_Load checks access
 * and rights, loads localized strings and back links, creates option and document access objects
 * from session data, maps mode to m_iSearchField and reads an optional folder "key". On the first
 * request PreparePage makes the inputs for that field visible and fills the scope list. On OK,
 * ConstructSearchString turns the inputs into a search string, the result hashtable is put in
 * session and the user is redirected. Cancel returns to the library list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;

using System.Web.UI.MobileControls ;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Wireless.Content.CompanyLibrary {
   public class SearchDoc : MobilePage, System.Web.SessionState.IRequiresSessionState { 
      /// <summary>
      /// Typed accessors that cast the context's profile and application instance to their concrete
      /// types.
      /// </summary>
      protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile;}} 
      protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } } 
   #region constants
      /// <summary>
      /// Codes for the field being searched. m_iSearchField is never set when mode is missing or
      /// unknown, so it keeps its default 0 and the page acts as a file name search.
      /// </summary>
      private const int SEARCHFIELD_FILENAME = 0 ;
      private const int SEARCHFIELD_AUTHOR   = 1 ;
      private const int SEARCHFIELD_CREATIONDATE       = 2 ;
      private const int SEARCHFIELD_LASTMODIFIEDDATE   = 3 ;

   #endregion

   #region controls
      /// <summary>
      /// Controls declared in the page markup. Inputs inside SearchPanel are not declared here and
      /// are reached through SearchPanel.Content.FindControl by ID.
      /// </summary>
      protected DeviceSpecific iPhone;
      protected DeviceSpecific devSpec;
      protected Panel SearchPanel;
      protected Command btnOk;
      protected Command btnCancel;
      protected Form SearchForm;
   #endregion

   #region interfaceStrings
      /// <summary>
      /// Localized button texts, empty until SetInterfaceStrings runs.
      /// </summary>
      protected String interfaceStringOk     = "";
      protected String interfaceStringCancel = "";

      /// <summary>
      /// DataBind runs only after both strings are assigned, so any binding expression that reads
      /// them gets the localized text.
      /// </summary>
      private void SetInterfaceStrings(){
         // The string manager must already be in session. m_StrMgr is used later by PreparePage,
         // GetDates and the OK handler, so this call has to come before them in Page_Load.
         m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
         interfaceStringOk     = m_StrMgr.GetString((-1),"GEN_TXT_OK");
         interfaceStringCancel = m_StrMgr.GetString((-1),"GEN_TXT_CANCEL");

         this.DataBind();
      }
   #endregion

   #region pagefields

      /// <summary>
      /// These fields are rebuilt by Page_Load on every request, including postbacks, before the
      /// button handlers read them.
      /// </summary>
      private string mode;
      private Encodable CurrentKey ;

      private string LoginString;
      private AddressBookMaster abMaster;
      private OptionAccess optAccess;
      private DocumentAccess docAccess;      
      private User CurrentUser;
      
      private StrResourceMgr m_StrMgr;

      /// <summary>
      /// Holds one of the SEARCHFIELD_ codes. ConstructSearchString switches on it on postback, so
      /// it must match the mode used when the page was prepared.
      /// </summary>
      private int m_iSearchField;
      
      #endregion
      
   #region pgeload/pginit
   protected void Page_Load(object sender, System.EventArgs e)
      {

         // If we did not log in, back to the login page
         SessionManagement.CheckAccess(this);
      
         SetInterfaceStrings();
         BackLinkManagement.Set(this, SearchPanel, "blCLibrarySearchPage");
         BackLinkManagement.Clear(this, "blCLibrarySearchResultsPage");

         // Without library read rights the page shows the no-rights message and stops, before any
         // access object is created.
         if ( ! SessionManagement.CurrentUser(this).Rights.CompanyLibraryRead.Value)
         {
            UrlManagement.NoRights(this, m_StrMgr.GetString((-1),"GEN_CLIBRARY_VIEW"));
            return;
         }

         LoginString = SessionManagement.LoginString(this);
      
         abMaster  = SessionManagement.ABMaster(this);
         CurrentUser = SessionManagement.CurrentUser(this);

         optAccess = abMaster.CreateOptionAccess(LoginString);
         docAccess = abMaster.CreateDocumentAccess(LoginString);

         // Only the four exact lowercase values are recognized. Any other value leaves
         // m_iSearchField at the file name code.
         mode = "";
         if ( Request.QueryString["mode"] != null ) {
            mode = Request.QueryString["mode"].ToString();
            if (mode == "filename") {
               m_iSearchField = SEARCHFIELD_FILENAME;
            } else if (mode == "author") {
               m_iSearchField = SEARCHFIELD_AUTHOR;
            } else if (mode == "creationdate") {
               m_iSearchField = SEARCHFIELD_CREATIONDATE;
            } else if (mode == "lastmodifieddate") {
               m_iSearchField = SEARCHFIELD_LASTMODIFIEDDATE;
            }
         }

         // CurrentKey is null unless a "key" parameter is present. The OK and Cancel handlers use
         // null to choose between whole-library and folder behaviour.
         CurrentKey = null ;
         if ( Request.QueryString["key"] != null) {
            CurrentKey = new Encodable(this , "key") ;
         }
         // Labels, prefilled dates and list items are set only on the first request. On postback
         // the controls keep their posted values, so the user's input is not overwritten.
         if (!IsPostBack) {
            PreparePage() ;
         }
      }

      private void PreparePage() {
         switch (m_iSearchField) {
            case SEARCHFIELD_FILENAME:
               ((Label)SearchPanel.Content.FindControl("lblDocumentSearch")).Text = m_StrMgr.GetString((-1),"GEN_CLIBRARY_DOC_SEARCH");
               ((Label)SearchPanel.Content.FindControl("lblFileName")).Visible = true;
               ((Label)SearchPanel.Content.FindControl("lblFileName")).Text = m_StrMgr.GetString((-1),"GEN_CLIBRARY_FILE_NAME");
               ((TextBox)SearchPanel.Content.FindControl("txtFileName")).Visible = true;
               break;
            case SEARCHFIELD_AUTHOR:
               ((Label)SearchPanel.Content.FindControl("lblDocumentSearch")).Text = m_StrMgr.GetString((-1),"GEN_CLIBRARY_DOC_SEARCH");
               ((Label)SearchPanel.Content.FindControl("lblAuthor")).Visible = true;
               ((Label)SearchPanel.Content.FindControl("lblAuthor")).Text = m_StrMgr.GetString((-1),"GEN_CLIBRARY_AUTHOR");
               // The author list is filled from the option search list and defaults to the current
               // user.
               SelectionList l = (SelectionList)SearchPanel.Content.FindControl("ddlAuthor");
               l.Visible = true;
               SetupUserDropDown(ref l) ;
               break;
            case SEARCHFIELD_CREATIONDATE:
               ((Label)SearchPanel.Content.FindControl("lblDocumentSearch")).Text = m_StrMgr.GetString((-1),"GEN_CLIBRARY_DOC_SEARCH_BY_CREATION_DATE");
               ((Label)SearchPanel.Content.FindControl("lblStartDate")).Visible = true;
               ((Label)SearchPanel.Content.FindControl("lblStartDate")).Text = m_StrMgr.GetString((-1),"GEN_CLIBRARY_START_DATE");
               
               // Start and end dates are both prefilled with today, which gives a valid one-day
               // range if the user changes nothing.
               TextBox tb = (TextBox)SearchPanel.Content.FindControl("txtStartDate");
               tb.Visible = true;
               SetCurrentDateToString(ref tb) ;
               ((Label)SearchPanel.Content.FindControl("lblEndDate")).Visible = true;
               ((Label)SearchPanel.Content.FindControl("lblEndDate")).Text = m_StrMgr.GetString((-1),"GEN_CLIBRARY_END_DATE");

               TextBox tb2 = (TextBox)SearchPanel.Content.FindControl("txtEndDate");
               tb2.Visible = true;
               SetCurrentDateToString(ref tb2);
               break;
            case SEARCHFIELD_LASTMODIFIEDDATE:
               ((Label)SearchPanel.Content.FindControl("lblDocumentSearch")).Text = m_StrMgr.GetString((-1),"GEN_CLIBRARY_DOC_SEARCH_BY_LAST_MODIFIED_DATE");
               
               ((Label)SearchPanel.Content.FindControl("lblStartDate")).Visible = true;
               ((Label)SearchPanel.Content.FindControl("lblStartDate")).Text = m_StrMgr.GetString((-1),"GEN_CLIBRARY_START_DATE");
               TextBox tb3 = (TextBox)SearchPanel.Content.FindControl("txtStartDate");
               tb3.Visible = true;
               SetCurrentDateToString(ref tb3);

               ((Label)SearchPanel.Content.FindControl("lblEndDate")).Visible = true;
               ((Label)SearchPanel.Content.FindControl("lblEndDate")).Text = m_StrMgr.GetString((-1),"GEN_CLIBRARY_END_DATE");
               TextBox tb4 = (TextBox)SearchPanel.Content.FindControl("txtEndDate");
               tb4.Visible = true;
               SetCurrentDateToString(ref tb4);
               break;
         }
        
         
         ((Label)SearchPanel.Content.FindControl("lblScope")).Text = m_StrMgr.GetString((-1),"GEN_CLIBRARY_SCOPE");
         // "ALL" is added first and selected, so the whole library is the default scope. The OK
         // handler treats only "SUB" as the current folder.
         SelectionList sl = (SelectionList)SearchPanel.Content.FindControl("rblScope");
         sl.Items.Add(new MobileListItem(m_StrMgr.GetString((-1),"GEN_CLIBRARY_SEARCH_ENTIRE_LIBRARY"), "ALL"));
         sl.Items.Add(new MobileListItem(m_StrMgr.GetString((-1),"GEN_CLIBRARY_SEARCH_CURRENT_FOLDER"),"SUB"));
         sl.SelectedIndex = 0; 
      }

      /// <summary>
      /// Fills the list from the options returned for the creator field and selects the entry whose
      /// value equals the current user's key. Example: options A, B, C with the user's key equal to
      /// B's value gives jj=1, so index 1 is selected. If several entries match, the last one wins.
      /// With no match, index 0 is selected.
      /// </summary>
      private void SetupUserDropDown(ref SelectionList ddl ) {
         AbEntry people = new AbEntry();
         OptionList AllUsers = optAccess.ReadSearchList(people.Creator);
         ddl.Items.Clear();
         int jj = 0;
         int iSelected = -1;
         foreach (Option o in AllUsers ) {
            ddl.Items.Add(new MobileListItem(o.DisplayValue,o.FieldValue));
            if (o.FieldValue == CurrentUser.Key ) {
               iSelected = jj;
            }
            jj++;
         }
         if ( iSelected > -1 ) {
            ddl.SelectedIndex = iSelected;
         } else {
            ddl.SelectedIndex = 0;
         }
      }

      /// <summary>
      /// Uses the server's current date in the current culture's short format. GetDates later
      /// parses it with DateTime.Parse under the same culture.
      /// </summary>
      private void SetCurrentDateToString( ref TextBox tb ) {
         tb.Text = DateTime.Now.ToShortDateString();
      }

      /// <summary>
      /// Returns an empty string when the input is blank or the dates are invalid. btnOk_OnClick
      /// takes that as "do not search".
      /// </summary>
      private String ConstructSearchString() {
         String sResult = "";
         
         switch (m_iSearchField) {
            case SEARCHFIELD_FILENAME:
               TextBox tb = (TextBox)SearchPanel.Content.FindControl("txtFileName");
               // Trimming is used only for the emptiness test; the untrimmed text is used below.
               // Each '*' becomes '%', trailing '%' are removed and one '%' is appended, making a
               // prefix match. Example: "rep*" becomes "rep%", then "rep", then "rep%". "a*b"
               // becomes "a%b%".
               if (tb.Text.Trim(" \t".ToCharArray()).Length > 0 ) {
                  sResult = MxSearchString.MakeLIKE("Name", tb.Text.Replace("*","%").TrimEnd("%".ToCharArray())+"%");
               }
               break;
            case SEARCHFIELD_AUTHOR:
               SelectionList sl = (SelectionList)SearchPanel.Content.FindControl("ddlAuthor");
               // The selected value is the author option's FieldValue. The filter is added only
               // when that value is non-empty.
               if (sl.Selection.Value.Length > 0) {
                  sResult = MxSearchString.MakeEQ("Creator" , sl.Selection.Value);
               }
               break;
            case SEARCHFIELD_CREATIONDATE:
               // Only the date part goes into the range, in yyyy-MM-dd form. The default values
               // are never used because the range is built only when GetDates succeeds.
               DateTime dtStart = new DateTime();
               DateTime dtEnd   = new DateTime();
               if (GetDates(ref dtStart,ref dtEnd)) {
                  sResult = MxSearchString.MakeRANGE("CreationDate" ,dtStart.ToString("yyyy-MM-dd"), dtEnd.ToString("yyyy-MM-dd"));
               }
               break;
            case SEARCHFIELD_LASTMODIFIEDDATE:
               DateTime dtStart2 = new DateTime();
               DateTime dtEnd2   = new DateTime();
               if (GetDates(ref dtStart2,ref dtEnd2)) {
                  sResult = MxSearchString.MakeRANGE("LastModifyDate" ,dtStart2.ToString("yyyy-MM-dd"), dtEnd2.ToString("yyyy-MM-dd"));
               }
               break;
         }
         return sResult;
      }

      /// <summary>
      /// Validates both date boxes in order: empty start, empty end, unparsable start, unparsable
      /// end, end before start. At the first failure it writes a localized message to errorLabel
      /// and returns false. Whitespace-only text is not empty, so it reaches Parse and gets the
      /// invalid format message.
      /// </summary>
      private bool GetDates(ref DateTime startDate, ref DateTime endDate) {
         Label lb = (Label)SearchPanel.Content.FindControl("errorLabel");
         TextBox tbStart = (TextBox)SearchPanel.Content.FindControl("txtStartDate");
         TextBox tbEnd = (TextBox)SearchPanel.Content.FindControl("txtEndDate");
         if (string.IsNullOrEmpty(tbStart.Text))
         {
            lb.Text = m_StrMgr.GetString((-1), "MSG_CLIBRARY_EMPTY_START_DATE");
            return false;
         }
         if (string.IsNullOrEmpty(tbEnd.Text))
         {
            lb.Text = m_StrMgr.GetString((-1), "MSG_CLIBRARY_EMPTY_END_DATE");
            return false;
         }
         if (tbStart.Text.Length > 0 && tbEnd.Text.Length > 0) {

            try
            {
               startDate = DateTime.Parse(tbStart.Text);
            } catch(Exception)
            {
               lb.Text = m_StrMgr.GetString((-1), "MSG_CLIBRARY_INVALID_START_DATE_FORMAT");
               return false;
            }
            try
            {
               endDate = DateTime.Parse(tbEnd.Text);
            } catch
            {
               lb.Text = m_StrMgr.GetString((-1), "MSG_CLIBRARY_INVALID_END_DATE_FORMAT");
               return false;
            }
            
            // Equal dates pass, so a one-day search is allowed. Example: start 10 May and end 1
            // May fails here.
            if (endDate.Ticks < startDate.Ticks) {
               lb.Text = m_StrMgr.GetString((-1),"MSG_CLIBRARY_INVALID_START_END_DATE");
               return false;
            }
         }
         return true;
      }

      #endregion

   #region events
      /// <summary>
      /// When the search string is empty nothing else happens, so the page re-renders with any
      /// message GetDates set.
      /// </summary>
      protected void btnOk_OnClick(object sender, System.EventArgs e) {

         String sSearchString = ConstructSearchString();
         if(sSearchString != "") {
            bool bSearchEntireLibrary = true; // default is search the entire library
            try {
               SelectionList sl = (SelectionList)SearchPanel.Content.FindControl("rblScope");
               // Only "SUB" limits the search to the current folder. If reading the selection
               // throws, the whole library is searched.
               bSearchEntireLibrary = !(0 == sl.Selection.Value.CompareTo("SUB"));
            } catch (System.Exception) {
               bSearchEntireLibrary= true ;
            }
            // Searching only the current folder uses the key taken from the query string. With no
            // "key" parameter, CurrentKey is null and the entire library is searched.
            String sToSearch = (bSearchEntireLibrary || CurrentKey == null) ? "" : CurrentKey.Value;
            // Passing an empty folder key searches the whole library. The results are handed to
            // the next page through session, under this exact key, and not through the URL.
            Hashtable hashResult = docAccess.ReadCompanyLibrarySearchHash(sSearchString,sToSearch);
            this.Session["__clibrary_serach_hash"] = hashResult;
            // With a folder key the user goes to that folder's list-all URL; without one, to the
            // search results page.
            RedirectToMobilePage(CurrentKey == null ? "../CompanyLibrary/SearchResults.aspx" : UrlManagement.CLibraryListAllUrl(CurrentKey));
         }
      }

      /// <summary>
      /// Clears the back-link substitution, then returns to the current folder's list, or to the
      /// library root when no key was given.
      /// </summary>
      protected void btnCancel_OnClick(object sender, System.EventArgs e) {
         BackLinkManagement.ClearSubst(this);
         RedirectToMobilePage(CurrentKey == null ? UrlManagement.CLibraryListUrl() : UrlManagement.CLibraryListUrl(CurrentKey));
      }

      #endregion
   
      private void InitializeComponent(){}
      /// <summary>
      /// Runs the empty InitializeComponent before the base OnInit.
      /// </summary>
      protected override void OnInit(EventArgs e)
      {
      
         InitializeComponent();
         base.OnInit(e);
      }
   }
}
