/*
 * An ASP.NET dialog page asks for a dashboard name and passes it back to the window that opened
 * it. OnInit first loads localized labels from a string resource manager kept in session.
 * Page_Load then either shows the session-expired panel or wires the client-side OK and Cancel
 * scripts. On postback, btnOk_Click rejects an empty name, or else emits a startup script that
 * sets window.returnValue and closes the dialog.
 */
using System;
using System.Web.UI;
using Valraria.Dashboard.Contract;
using System.Text;
using Valraria.Administrator;

namespace Valraria.Dashboard.Dialogs 
{
    public class SaveAs : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlTitle pageTitle;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidMessageFolderPath;
        protected System.Web.UI.WebControls.Panel panelSessionExpired;
        protected System.Web.UI.WebControls.TextBox dashboardName;
        protected System.Web.UI.WebControls.Table BrowseTable;
        protected System.Web.UI.WebControls.Table MainTable;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.WebControls.Panel panelSaveAs;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// These are filled by SetInterfaceStrings before its DataBind call runs.
        /// </summary>
        protected string interfaceStringSessionTimeout = "";
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringDashboardName = "";

        protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
        protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

        /// <summary>
        /// This is set during OnInit on every request, so btnOk_Click can use it later for its
        /// alert text.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        private void SetInterfaceStrings() {
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["stringResourceMgr"];

            interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_SESSION_TIME_OUT");
            pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_SAVE_AS_DIALOG_TITLE");
            interfaceStringDashboardName = m_StrResMgr.GetString(-1, "GEN_SAVE_AS_DASHBOARD_NAME");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // Binding runs only after every label is assigned, so binding expressions see the
            // localized text.
            this.DataBind();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // A new session, or one missing either login key, hides the form and shows only the
            // expired notice.
            if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null) {
                panelSessionExpired.Visible = true;
                panelSaveAs.Visible = false;
                return;
            }

            // set event to handle "OK" onclick
            this.Controls.Add(new LiteralControl(SessionManagement.ScriptEnclose(String.Format("submitButton = document.getElementById (\"{0}\" );",OkButton.ID))));
            // Cancel closes the dialog in the browser, so the opener gets no return value.
            CancelButton.Attributes.Add("onclick", "window.close();"); 
        }
    
        protected void btnOk_Click(object sender, System.EventArgs e) 
        {
            string sName = dashboardName.Text;

            // A name made only of spaces is not empty, so it is accepted.
            if (String.IsNullOrEmpty(sName))
            {
                SessionManagement.Alert(this, m_StrResMgr.GetString(-1, "MSG_SAVE_AS_EMPTY_DASHBOARD_NAME"));
                return;
            }

            String sScript;
            // URL-encoding keeps quotes from breaking the script literal. For example, the name My
            // "A" becomes My+%22A%22, so the opener must decode it.
            sScript = String.Format ("window.returnValue=\"{0}\"; window.close();", Server.UrlEncode(sName));
            // The "close" key registers this script only once per page response.
            ClientScript.RegisterStartupScript(this.GetType(), "close", SessionManagement.ScriptEnclose(sScript));
        }

        protected override void OnInit(EventArgs e)
        {
            // Labels are set before the base init, so they exist before Page_Load or any click
            // handler runs.
            SetInterfaceStrings();

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
