/*
 * Builds a mobile page listing documents that match a search string held in session, one link per
 * document. Page_Load checks access, sets up the back and home links and loads the string resource
 * manager from session, then stops early if the user lacks document read rights. Otherwise it
 * captures an optional "key" query value and, when a stored search string exists, calls
 * DisplaySearchResults. That method queries documents, writes a count message into the form header
 * and adds a link panel per document, newest order reversed by SortEntries, each pointing at
 * Details.aspx.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using Valraria.Data;

namespace Valraria.Wireless.Content.Documents
{
    public class SearchResults : MobilePage, System.Web.SessionState.IRequiresSessionState
    {
        #region Class Properties

        protected DeviceSpecific DeviceSpecific1;
        protected Panel bPanel;
        protected Form SearchResultForm;

        protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
        protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }

        /// <summary>
        /// Stays null unless the request carries a "key" query value; DisplaySearchResults uses it
        /// to add a parentkey parameter to each link.
        /// </summary>
        private Encodable CurrentKey;

        /// <summary>
        /// Read from session in Page_Load before any string lookup, so every GetString call here
        /// depends on that step running first.
        /// </summary>
        Valraria.Administrator.StrResourceMgr m_StrMgr;

        #endregion
        
        #region Event Handlers
        
        protected void Page_Load(object sender, EventArgs e)
        {
            SessionManagement.CheckAccess(this);

            Image homeLink = (Image)SearchResultForm.Footer.FindControl("mainLink");
            Image backLink = (Image)SearchResultForm.Footer.FindControl("backLink");
            BackLinkManagement.Set(this, SearchResultForm.Footer, backLink, homeLink, "blDocSearchPage");
                       
            // Must be loaded before the rights check, which uses it for the no-rights message.
            m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

            if (!SessionManagement.CurrentUser(this).Rights.DocumentRead.Value)
            {
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_DOC_VIEW"));
                // Returning here leaves the result panel empty for users without read rights.
                return;
            }
            if (Request.QueryString["key"] != null)
            {
                CurrentKey = new Encodable(this, "key");
            }
            // With no stored search string nothing is queried and the panel stays empty.
            if (Session["__doc_srchstr"] != null)
            {
                DisplaySearchResults((string)Session["__doc_srchstr"]);
            }
            
        }

        #endregion
        
        #region Utility Functions
        
        /// <summary>
        /// This function receives a search string and shows the results to the user.
        /// </summary>
        /// <param name="SearchString">The search string (without the select from string)</param>
        private void DisplaySearchResults(string SearchString)
        {
            // Maximum link text length in characters; longer entries are shortened by
            // Common.CutOff.
            int Lines = 30;
            int Length = Lines;

            AddressBookMaster abMaster = SessionManagement.ABMaster(this);
            DocumentAccess docAccess = abMaster.CreateDocumentAccess(SessionManagement.LoginString(this));
            DocumentList Documents = docAccess.ReadList(SearchString);

            Label SearchResultLabel = (Label)ActiveForm.Header.FindControl("SearchResultLabel");

            String SearchInfo = "";

            // Picks a message by count: none, exactly one, or a format string filled with the
            // count, so 7 results format the count 7 into the plural message.
            if (0 == Documents.Count)
            {
                SearchInfo = m_StrMgr.GetString(-1, "MSG_STR_DOC_FOUND_NOTHING");
            }
            else if (1 == Documents.Count)
            {
                SearchInfo = m_StrMgr.GetString(-1, "MSG_STR_DOC_FOUND_ONE");
            }
            else
            {
                SearchInfo = String.Format(m_StrMgr.GetString(-1, "MSG_STR_DOC_FOUND_RECS"), Documents.Count);
            }

            // Above 50 results on a device without JavaScript, a cannot-display message and hint,
            // formatted with 50, are appended to the count message.
            if (Documents.Count > 50 && !Device.JavaScript)
            {
                SearchResultLabel.Text = SearchInfo + String.Format(m_StrMgr.GetString(-1, "MSG_STR_DOC_CANT_DISPLAY") + m_StrMgr.GetString(-1, "MSG_STR_DOC_CANT_DISPLAY_HINT"), 50);
            }
            else
            {
                SearchResultLabel.Text = SearchInfo;
            }

            if (Documents.Count > 0)
            {
                Documents = SortEntries(Documents);
                foreach (Document Doc in Documents)
                {
                    String LocalTime = Common.WriteDate(this, Doc.DateTime.Value);
                    String ActualAction = LocalTime + " - " + Doc.Description.Value;

                    // Carriage returns become spaces and line feeds are dropped, so "a\r\nb"
                    // becomes "a b" on one line.
                    ActualAction = ActualAction.Replace("\r", " ").Replace("\n", "");

                    if (ActualAction.Length > Length)
                    {
                        ActualAction = Common.CutOff(ActualAction, Length);
                    }

                    Link SearchLink = new Link();
                    SearchLink.Text = ActualAction;
                    SearchLink.Wrapping = Wrapping.Wrap;
                    SearchLink.Alignment = Alignment.Left;
                    // If KeyValue is "key=abc", the link gains "&parentkey=abc", passing the
                    // current key to Details.aspx under a different name.
                    SearchLink.NavigateUrl = "Details.aspx?key=" + Server.UrlEncode(Doc.Key) + (CurrentKey != null ? "&" + CurrentKey.KeyValue.Replace("key=", "parentkey=") : "");

                    Panel SearchPanel = new Panel();
                    SearchPanel.Controls.Add(SearchLink);

                    bPanel.Controls.Add(SearchPanel);
                }
            }
        }

        /// <summary>
        /// Returns a new list holding the entries in reverse order; an empty list yields an empty
        /// list.
        /// </summary>
        private DocumentList SortEntries(DocumentList orig)
        {
            DocumentList sorted = new DocumentList();

            for (int i = orig.Count - 1; i >= 0; i--)
            {
                sorted.Add(orig[i]);
            }

            return sorted;
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            // Runs before base.OnInit so any setup is in place before the base page initializes.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
