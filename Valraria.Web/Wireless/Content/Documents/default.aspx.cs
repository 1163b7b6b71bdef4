/*
 * A mobile ASP.NET page that lets a user filter the documents under a parent record by name and
 * category, then hands the search on to a results page. Page_Load checks access, loads the
 * localized labels, sets the back links and checks the document-read right. It then reads the
 * "key" parameter and either fills the search form on the first request or builds the query on
 * postback. The query always starts from the parent-key clause and adds a name LIKE clause, a
 * category EQ clause, or both. It is stored in session under __doc_srchstr before the redirect.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Wireless.Content.Documents
{
    public class _Default : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
    {
        protected DeviceSpecific iPhone;
        protected DeviceSpecific devSpec;
        protected Panel SearchPanel;
        protected Form SearchForm;

        /// <summary>
        /// Assigned in Page_Load only after the rights check, and read by PreparePage,
        /// DoDocumentSearch and ConstructSearchString, so those methods must not run before it is
        /// set.
        /// </summary>
        Encodable CurrentKey;

        // MaxAPI REFERENCES
        private StrResourceMgr m_StrMgr = null;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected string interfaceStringName = "";
        protected string interfaceStringCategory = "";
        protected string interfaceStringSearch = "";

        private void SetInterfaceStrings()
        {
            // Relies on a StringResourceManager already placed in session. m_StrMgr is reused
            // later for the filter label and the no-rights message.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringName = m_StrMgr.GetString(-1, "GEN_DOC_NAME");
            interfaceStringCategory = m_StrMgr.GetString(-1, "GEN_DOC_CATEGORY");
            interfaceStringSearch = m_StrMgr.GetString(-1, "GEN_TXT_SEARCH");

            // Runs after the three fields are assigned, so any binding expressions on the page
            // pick up the localized values.
            DataBind();    
        }

        protected void Page_Load(object sender, EventArgs e)
        {      
            SessionManagement.CheckAccess(this);
            // Must come before the rights check, because the denial message is read through
            // m_StrMgr.
            SetInterfaceStrings();

            BackLinkManagement.Set(this, SearchPanel, "blDocDefaultPage");
            BackLinkManagement.Clear(this, "blDocSearchPage");
            BackLinkManagement.Clear(this, "blDocDetailsPage");

            if (!SessionManagement.CurrentUser(this).Rights.DocumentRead.Value)
            {
                // Access denied.
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_DOC_VIEW"));
                return;
            }

            CurrentKey = new Encodable(this, "key");

            if (IsPostBack)
                DoDocumentSearch();
            else
                PreparePage();
        }

        private void PreparePage()
        {
            MxKey pKey = new MxKey(CurrentKey.Value);
            pKey.IsForObject("Opportunity");

            AddressBookMaster ABMaster = SessionManagement.ABMaster(this);
            OptionAccess opAccess = ABMaster.CreateOptionAccess(SessionManagement.LoginString(this));

            Document dummy = new Document(CurrentKey.Value);
            OptionList docTypes = MaxData.ReadOptionList(this, opAccess, dummy.Type);

            // The localized filter prefix plus the parent name from session goes through
            // Common.CutOff with a limit of 50.
            const int MAXLENGTH = 50;
            ((Label)SearchPanel.Content.FindControl("Label1")).Text = Common.CutOff(m_StrMgr.GetString(-1, "GEN_DOC_FILTER") + SessionManagement.GetSessionString(this, "__doc_parentname"), MAXLENGTH);
            ((SelectionList)SearchPanel.Content.FindControl("searchCategory")).Items.Clear();
            
            // This value is a marker that ConstructSearchString turns into "no category clause".
            // It is preselected, so a search left at the default covers every category.
            MobileListItem toAdd = new MobileListItem("All Categories", "sw3568732All");
            toAdd.Selected = true;
            ((SelectionList)SearchPanel.Content.FindControl("searchCategory")).Items.Add(toAdd);
            // Its empty value is not the marker, so choosing it yields an EQ test of Category
            // against the empty string.
            MobileListItem toAdd2 = new MobileListItem("Not Specified", "");
            toAdd2.Selected = false;
            ((SelectionList)SearchPanel.Content.FindControl("searchCategory")).Items.Add(toAdd2);

            // The categories come from the option list for the Category field of a Document built
            // from the current key.
            docTypes = MaxData.ReadOptionList(this, opAccess, dummy.Category);
            foreach (Option o in docTypes)
            {
                MobileListItem toAdd3 = new MobileListItem(o.DisplayValue, o.DisplayValue);
                // Options with an empty display value are left out, since "Not Specified" already
                // stands for the empty value.
                if (o.DisplayValue.Length != 0)
                {
                    toAdd3.Selected = false;
                    ((SelectionList)SearchPanel.Content.FindControl("searchCategory")).Items.Add(toAdd3);
                }
            }
            
            ((SelectionList)SearchPanel.Content.FindControl("searchCategory")).Visible = true;
            ((System.Web.UI.WebControls.PlaceHolder)SearchPanel.Content.FindControl("phCategoryHeader")).Visible = true;
            
        }

        private void DoDocumentSearch()
        {
            string searchName = ((TextBox)SearchPanel.Content.FindControl("name")).Text;
            string searchCategory = ((SelectionList)SearchPanel.Content.FindControl("searchCategory")).Selection.Value;
                        
            string queryString = ConstructSearchString(searchName, searchCategory);

            // If the built string is empty, nothing is stored and the user stays on this page.
            if (queryString.CompareTo(string.Empty) != 0)
            {
                // Save this search string in session state
                Session.Add("__doc_srchstr", queryString);

                // Launch the search results.
                RedirectToMobilePage("SearchResults.aspx?" + CurrentKey.KeyValue);
            }
        }

        private string ConstructSearchString(string SearchName, string SearchCategory)
        {
            string sCategorySearch = "";
            string sNameSearch = "";

            string sParentSearch = Search.KEY(CurrentKey.Value);

            // A name made only of asterisks, spaces or tabs adds no name clause. Otherwise every *
            // becomes %, trailing % are trimmed and one % is appended. For example, "ab*" becomes
            // "ab%", then "ab", then "ab%", and "a*b" becomes "a%b%".
            if (0 < SearchName.Trim("* \t".ToCharArray()).Length)
            {
                // build string search for category name
                sNameSearch = MxSearchString.MakeLIKE("Name", SearchName.Replace("*", "%").TrimEnd("%".ToCharArray()) + "%");
            }

            if (SearchCategory == "sw3568732All")
            {
                sCategorySearch = "";
            }
            else
            {
                // build string search for category option list
                sCategorySearch = MxSearchString.MakeEQ("Category", SearchCategory);
            }

            // return appropriate query string. 
            if (0 == sNameSearch.Length)
            {
                // The four combinations of empty and non-empty clauses each keep the parent
                // clause, so results stay limited to the current parent.
                if (0 == sCategorySearch.Length)
                    return sParentSearch;
                else
                    return Search.AND(sParentSearch, sCategorySearch);
            }
            else
            {
                if (0 == sCategorySearch.Length)
                    return Search.AND(sParentSearch, sNameSearch);
                else
                    return Search.AND(sParentSearch, sNameSearch, sCategorySearch);
            }
        }
        
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before the base OnInit, so any wiring it does is in place
            // before the page's init events fire.
            base.OnInit(e);
        }
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
        
    }
}
