/*
 * Web Forms page that offers two fixed choices in a radio list and redirects when Next is clicked;
 * OnInit attaches the handlers, Page_Load fills the list, and the click ignores the selection.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Principal;

namespace LoginEStore {
    public class pickyourself : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        protected RadioButtonList rblUsers;
        protected Button btnNext;
        protected HtmlForm Form1;

        /// <summary>
        /// Each item displays its first argument and posts its second as the value.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            rblUsers.Items.Add(new ListItem("Boo", "some_id_here"));
            rblUsers.Items.Add(new ListItem("Far", "more_id_here"));
        }

        protected void btnNext_Click(object sender, EventArgs e) {
            Response.Redirect("zzzzz.aspx");
        }

        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Must run during init, before Load fires, or neither handler is ever called.
        /// </summary>
        private void InitializeComponent() {
            this.Load += new EventHandler(Page_Load);
            btnNext.Click += new EventHandler(btnNext_Click);
        }
    }
}
