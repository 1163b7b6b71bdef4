/*
 * Shows a dialog where the user enters a new mail password twice and, once it is non-empty and
 * both entries match, stores it in session under a key picked by the "protocol" query value.
 * OnInit loads localized text from the session's string resource manager and attaches the OK
 * handler. Page_Load checks that the session is alive, makes OK the default button and reads the
 * protocol. The OK handler validates the input, saves it, and closes the window returning "1".
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;

using Valraria.Administrator;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
    public class ChangeEmailPassword : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.WebControls.TextBox newPassword;
        protected System.Web.UI.WebControls.TextBox newPasswordConfirm;
        protected System.Web.UI.WebControls.Table Table1;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax) Context.ApplicationInstance; }
        }

        private StrResourceMgr m_StrResMgr;
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringInnerTitle = "";
        
        protected string interfaceStringNewPswd = "";
        protected string interfaceStringNewPswdConfirm = "";

        /// <summary>
        /// Set on every load that passes the session check; it is empty when the query value is
        /// absent, and then ChangePassword stores nothing.
        /// </summary>
        private string protocol = "";

        private void SetInterfaceStrings()
        {
            // If no manager is in session, the strings stay empty and the button captions keep
            // their markup values.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            if (m_StrResMgr == null)
            {
                return;
            }
            interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_PSWD_CHG_DIALOG_TITLE");
            interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_PSWD_CHG");
            
            interfaceStringNewPswd = m_StrResMgr.GetString(-1, "FLD_PSWD_CHG_NEW");
            interfaceStringNewPswdConfirm = m_StrResMgr.GetString(-1, "FLD_PSWD_CHG_NEW_CONFIRM");

            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            
            // Evaluates the page's data-binding expressions, so the interfaceString fields must be
            // assigned before this call.
            this.DataBind();
        }
        
        protected void Page_Load(Object sender, EventArgs e)
        {
            // A missing "maxAb" entry is treated as an expired session: the opener's first form is
            // resubmitted, 'sessionexpired' is returned, and the dialog closes.
            if(Session["maxAb"] == null)
            {
                this.Page.RegisterStartupScript("SessionExpired",
                    SessionVars.ScriptEnclose("var callee = window.dialogArguments; " + 
                    "callee.document.forms[0].submit();" +
                    "window.returnValue='sessionexpired'; window.close();"));

                return;
            }	

            CancelButton.Attributes.Add("onclick", " window_close(); ");

            //Make OkButton the default button. Ergo, pressing the Enter key
            //after typing a password will submit the form.
	        Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);

            SetProtocol();
        }

        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // Trimming only rejects blank or whitespace-only input; the match check and the stored
            // value use the untrimmed text, so "abc " and "abc" count as different.
            if (newPassword.Text.Trim().CompareTo(String.Empty) == 0)
            {
                Alert(m_StrResMgr.GetString(-1, "MSG_PSWD_CHG_EMPTY"));
                return;
            }
            else
            {
                if (newPassword.Text.CompareTo(newPasswordConfirm.Text) != 0)
                {
                    Alert(m_StrResMgr.GetString(-1, "MSG_PSWD_CHG_MATCH"));
                    return;
                }
            }
            ChangePassword();
            // Runs only after both checks pass; the opener reads "1" as a successful change.
            RegisterStartupScript("close", SessionVars.ScriptEnclose("window.returnValue=\"1\"; window.close();"));
        }


        private void SetProtocol()
        {
            if (Request.QueryString["protocol"] != null)
            {
                try
                {
                    protocol = Request.QueryString["protocol"].ToString();
                }
                catch (Exception)
                {
                    protocol = "";
                }
            }
            else
            {
                protocol = "";
            }
        }

        private void ChangePassword()
        {
            // The comparison is case-sensitive, so "imap" or "Smtp" stores nothing but the dialog
            // still closes with "1".
            if (protocol == "IMAP")
            {
                Session["CurrentIMAPPassword"] = newPassword.Text;
            }
            else if (protocol == "SMTP")
            {
                Session["CurrentSMTPPassword"] = newPassword.Text;
            }
        }

        private void Alert(string messageText)
        {
            SessionVars.Alert(this, messageText);
        }

        override protected void OnInit(EventArgs e)
        {
            SetInterfaceStrings();
            InitializeComponent();
            // Attached in OnInit, before postback events are raised, so the OK click is handled on
            // the same request.
            OkButton.Click += new EventHandler(OkButton_Click);
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
