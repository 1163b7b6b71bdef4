/*
 * Builds an administration start page with one clickable section for each admin area the signed-in
 * user may use. OnInit takes the string resource manager from session, and Page_Load later uses it
 * for titles and descriptions. Page_Load checks group membership and the admin session, sets the
 * caption, and calls AddSection for each permitted area. AddSection appends one nested table row
 * to SectionListTable, and each section's image and title run a client-side script call rather
 * than linking to a server URL.
 */
using System;
using System.Web.Profile;
using ASP;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Web.UI;
using Valraria.Administrator;

namespace Valraria.External {
    public class AdminMain : MaxPageExternal, IRequiresSessionState {
        protected Table SectionListTable;
        protected ImageButton btnLinkMgr;
        /// <summary>
        /// Set in OnInit from session. If the session holds no manager, this stays null and the
        /// GetString calls in Page_Load throw.
        /// </summary>
        private StrResourceMgr m_StrMgr;

        public string LogoImage = "";
        public string PageCaption = "";

        protected new DefaultProfile Profile {
            get {
                return (DefaultProfile)Context.Profile;
            }
        }

        protected new global_asax ApplicationInstance {
            get {
                return (global_asax)Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e) {
            // The same check is called twice with the two flags swapped. The first result gates
            // the configuration section below and the second gates the news section.
            bool blAdministrator = ExternalSessionManagement.AssertAccessGroupMembership(this, true, false);
            bool blWebAdministrator = ExternalSessionManagement.AssertAccessGroupMembership(this, false, true);

            string strNewsIconURL = Request.ApplicationPath + "/Admin/images/ico_NewsMgr.png";
            string strConfMgrIconURL = Request.ApplicationPath + "/Admin/images/ico_ConfigMgr.png";
            string strNewsMgrTitle = m_StrMgr.GetString(-1, "GEN_TITLE_NEWSMGR");
            string strConfMgrTitle = m_StrMgr.GetString(-1, "GEN_TITLE_CONFMGR");
            string strNewsMgrDesc = m_StrMgr.GetString(-1, "GEN_DESC_NEWSMGR");
            string strConfMgrDesc = m_StrMgr.GetString(-1, "GEN_DESC_CONFMGR");

            string strNewsLink = "sh_up(this, 'nm');";
            string strConfMgrLink = "sh_up(this, 'cm');";

            ExternalSessionManagement.CheckAdminLogin(this, "default.aspx");

            PageCaption = ExternalSessionManagement.GetPortalName(this);

            // Response.Redirect with only a URL ends the response, so no sections are built when
            // the session lacks this entry.
            if (Session["blIsAdminMode"] == null)
                Response.Redirect("default.aspx");

            // Sections are built on every request. On postback SectionListTable keeps no
            // rows, because dynamically added rows are not restored from view state.
            {
                // A user who passes both checks gets the news section first, then the
                // configuration section.
                if (blWebAdministrator) {
                    // Add a section so web administrators can manage the news
                    AddSection(strNewsIconURL, strNewsMgrTitle, strNewsLink, strNewsMgrDesc);
                }

                if (blAdministrator) {
                    AddSection(strConfMgrIconURL, strConfMgrTitle, strConfMgrLink, strConfMgrDesc);
                }
            }
        }

        /// <summary>
        /// Lays out one section as an inner table. Its first row holds an image cell spanning two
        /// rows and a title cell. Its second row holds only the description, which therefore sits
        /// under the title. The inner table goes in the single cell of a new row appended to
        /// SectionListTable.
        /// </summary>
        private void AddSection(string imgUrl, string title, string navigateUrl, string description) {
            Table table = new Table();
            TableRow trAreaheader = new TableRow();

            // Add image button cell
            trAreaheader.Cells.Add(new TableCell());
            trAreaheader.Cells[0].RowSpan = 2;
            ImageButton imButton = new ImageButton();
            imButton.Height = Unit.Pixel(52);
            imButton.Width = Unit.Pixel(51);
            imButton.BorderStyle = BorderStyle.None;
            imButton.BorderWidth = Unit.Pixel(0);
            imButton.ImageUrl = imgUrl;
            imButton.CssClass = "admnmainsectionimage";

            // The image runs the raw script, while the title link needs the "javascript:" prefix
            // because NavigateUrl becomes an href. Both run the same call.
            imButton.OnClientClick = navigateUrl;
            trAreaheader.Cells[0].Controls.Add(imButton);

            // Add Title row
            HyperLink hpTitle = new HyperLink();
            hpTitle.Font.Underline = true;

            hpTitle.Text = title;
            hpTitle.NavigateUrl = "javascript:" + navigateUrl;
            hpTitle.CssClass = "admnmainsectiontitlelink";

            trAreaheader.Cells.Add(new TableCell());
            trAreaheader.Cells[1].Controls.Add(hpTitle);

            // Add row for image button and title
            table.Rows.Add(trAreaheader);

            // Add description row
            TableRow trDescription = new TableRow();

            // LiteralControl writes its text without HTML encoding, so any markup in the resource
            // string renders as markup.
            LiteralControl ltlr = new LiteralControl(description);
            trDescription.Cells.Add(new TableCell());
            trDescription.Cells[0].Controls.Add(ltlr);

            // Add row for description
            table.Rows.Add(trDescription);

            // Add table containing all the above
            TableRow rowTableSection = new TableRow();
            rowTableSection.Cells.Add(new TableCell());
            rowTableSection.Cells[0].Controls.Add(table);
            rowTableSection.CssClass = "admnmainsectionrow";

            // Add table to final table
            SectionListTable.Rows.Add(rowTableSection);
        }

        protected override void OnInit(EventArgs e) {
            // Assigned during Init, which ASP.NET raises before Load, so m_StrMgr is set by the
            // time Page_Load reads it.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {    

        }
    }
}
