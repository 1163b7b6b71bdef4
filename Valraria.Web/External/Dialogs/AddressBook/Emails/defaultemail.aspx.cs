/*
 * Shows a dialog where the user picks one of three email addresses as the default. OnInit takes
 * the string resource manager from session and wires the buttons, so it must run before Page_Load,
 * which uses that manager. On the first load, and only when a "key" request parameter is present,
 * Page_Load gives the three radio items the values "1" to "3", labels them from the desc and email
 * request parameters, and sets localized texts. OK writes the selected value to session under
 * "DefaultEmailIdx" and closes the dialog with "true"; Cancel closes it with "false".
 */
namespace Valraria.External.Dialogs.AddressBook.Emails
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    using Valraria.Web;

    public class DefaultEmail : MaxData, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.WebControls.Label labelTitle;
        protected System.Web.UI.WebControls.RadioButtonList cblEmails;
        protected System.Web.UI.WebControls.Button btnOk;
        protected System.Web.UI.WebControls.Button btnCancel;
    
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
		private Valraria.Administrator.StrResourceMgr m_StrMgr;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.IsPostBack)
            {
                if (Request["key"] == null)
                {
                    // Without a key, the list and texts stay as declared in the markup.
                    return;
                }

                //Populate select items
                cblEmails.SelectedIndex = 0;
                // Indexing assumes the markup declares at least three items; fewer would throw.
                cblEmails.Items[0].Value = "1";
                cblEmails.Items[1].Value = "2";
                cblEmails.Items[2].Value = "3";

                // Each label is raw HTML that ends the radio's cell and opens a second cell
                // holding a read-only text box.
                cblEmails.Items[0].Text = CreateItem(Request["desc1"], Request["email1"]);
                cblEmails.Items[1].Text = CreateItem(Request["desc2"], Request["email2"]);
                cblEmails.Items[2].Text = CreateItem(Request["desc3"], Request["email3"]);

                //Localize strings
                this.pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_EMAIL_SET_DEFAULT");
                this.labelTitle.Text = m_StrMgr.GetString(-1, "GEN_EMAIL_SEL_DEFAULT");
                this.btnOk.Text = m_StrMgr.GetString(-1, "GEN_OK");
                this.btnCancel.Text = m_StrMgr.GetString(-1, "GEN_Cancel");


            }
        }

        private string CreateItem(string desc, string email)
        {
            if (desc == null)
            {
                desc = "";
            }

            if (email == null)
            {
                email = "";
            }

            // Encoding before concatenation turns quotes and angle brackets into entities, so
            // request values stay inside the value attribute.
            desc = HttpUtility.HtmlEncode(desc);
            email = HttpUtility.HtmlEncode(email);

            // For example, desc "Work" and email "a@b" give "Work:" followed by the input with
            // value "a@b"; an empty description gets no colon.
            if (desc != "")
            {
                desc = desc + ":";
            }

            return desc + "</td><td>" + 
            "<input class=toolbar_entry_white_disabled type=text value=\"" + email + "\" width='100%' readonly>";


        }
        #region OnInit, InitializeComponent
        /// <summary>
        /// OnInit().
        /// e is an EventArgs
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
			// A missing session entry leaves the manager null.
			m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            InitializeComponent();
            
            base.OnInit(e);
        }
		
        /// <summary>
        /// InitializeComponent().
        /// </summary>
        private void InitializeComponent()
        {    
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

        }
        #endregion
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            //Store default email index in session
            Session["DefaultEmailIdx"] = cblEmails.SelectedValue;
            // The stored value is one of "1" to "3", as assigned on first load.
            Valraria.External.Dialogs.TabbedDialogs.jscript.closeDialog(this, "true");
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Session is left unchanged on cancel.
            Valraria.External.Dialogs.TabbedDialogs.jscript.closeDialog(this, "false");

        }
    }
}
