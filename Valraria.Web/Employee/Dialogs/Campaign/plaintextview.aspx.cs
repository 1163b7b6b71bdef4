namespace Valraria.Employee.Dialogs.Campaign
{
    using System;
    using System.Web;
    using System.Data;
    using System.Text;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;
    using Valraria.Administrator;
    
    /// <summary>
    /// Takes text passed to it and displays it in a wrapped String.
    /// </summary>
    public class PlainTextView : System.Web.UI.Page, IRequiresSessionState
    {
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }
        
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSumbitted;
        protected Literal litDescription;
        protected TextBox BigTextbox;
        protected System.Web.UI.WebControls.Table PlainTextTable;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.WebControls.Table Table1;
        protected System.Web.UI.HtmlControls.HtmlForm PlainTextForm;

        #region interface strings
        protected string interfaceStringDialogTitle = "";
        #endregion

        // Resource string manager
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        /// <summary>
        /// Sets client interface strings.
        /// </summary>
        private void SetInterfaceStrings()
        {
            // The manager must already be in session under this key; if it is missing, this cast
            // yields null and the GetString calls below throw.
            this.m_StrResMgr = (StrResourceMgr)this.Session["StringResourceManager"];
            
            this.interfaceStringDialogTitle = this.m_StrResMgr.GetString(-1, "GEN_CMGR_MESSAGE_PLAINT_TEXT_VIEW_DIALOG_TITLE");
            this.CancelButton.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");

            // Binding here lets data-binding expressions in the page markup pick up
            // interfaceStringDialogTitle.
            this.DataBind();
        }

        /// <summary>
        /// Handles page load event
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            SetLabels();

            if (IsPostBack)
            {
                // Posted text is HTML-decoded before markup is stripped, so encoded tags such as
                // &lt;b&gt; become real tags and are removed rather than left showing as text.
                this.BigTextbox.Text = ImapUtility.StripHtml(Server.HtmlDecode(BigTextbox.Text));
                // The box is made read-only only on postback, so the first request still shows an
                // editable box.
                this.BigTextbox.ReadOnly = true;
            }

            // The close button only shuts the window on the client and never posts the form back.
            this.CancelButton.Attributes["onclick"] = "window.close();";
        }

        /// <summary>
        /// Sets label text.
        /// </summary>
        private void SetLabels()
        {
            // The resource text is HTML-encoded because the Literal renders raw markup; only the
            // wrapping div is meant to be markup.
            this.litDescription.Text = "<div class='toolbar_text'>" + Server.HtmlEncode(this.m_StrResMgr.GetString(-1, "GEN_CMGR_MESSAGE_PLAINT_TEXT_VIEW_DESCRIPTION")) + "</div>";
        }

        /// <summary>
        /// Gets a value for the specified key from the Request object.
        /// </summary>
        /// <param name="key">Key to lookup value for</param>
        /// <param name="defaultvalue">Default value to return if nothing is found</param>
        /// <returns>Value found, or default value</returns>
        private string GetRequestValue(string key, string defaultvalue)
        {
            // A key that is present with an empty value still returns the empty string, not the
            // default.
            if (Request[key] != null)
            {
                return Request[key];
            }

            return defaultvalue;
        }

        /// <summary>
        /// Initializes page and child controls.
        /// </summary>
        override protected void OnInit(System.EventArgs e)
        {
            // This must run before Page_Load, because SetLabels reads m_StrResMgr, which is only
            // assigned here.
            SetInterfaceStrings();

            InitializeComponent();

            base.OnInit(e);
        }

        /// <summary>
        /// Required by the ASP.NET Web Form Designer.
        /// </summary>
        private void InitializeComponent()
        {
            // Set up the Page Event.
            this.ID = "QuickSearchRangeForm";
            this.Load += new EventHandler(Page_Load);
        }
    }
}
