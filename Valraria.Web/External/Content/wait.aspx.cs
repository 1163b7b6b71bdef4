/*
 * Shows a loading page whose title and wait message come from a string resource manager kept in
 * session. OnInit reads that manager from Session, and Page_Load then uses it to fill the title
 * element and a field the page markup can read.
 */
namespace Valraria.External.Content {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public partial class Wait : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return (System.Web.Profile.DefaultProfile)(this.Context.Profile);
            }
        }

        protected ASP.global_asax ApplicationInstance {
            get {
                return (ASP.global_asax)(this.Context.ApplicationInstance);
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Needs the session to hold the manager read in InitializeComponent; if the entry is
            // absent, m_StrMgr is null here.
            this.pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_LOADING_PAGE_TITLE");
            // Kept in a protected field, so the page markup can reach it.
            this.interfaceStringLoading = m_StrMgr.GetString(-1, "GEN_LOADING_WAIT");

        }

        protected string interfaceStringPageTitle = "";
        protected string interfaceStringLoading = "";

        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            // InitializeComponent runs before the base OnInit, so the manager is loaded before
            // Page_Load uses it.
            base.OnInit(e);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

        }
    }
}
