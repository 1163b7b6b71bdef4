/*
 * This page runs as a modal dialog that builds an HTML anchor from a URL, a scheme prefix, display
 * text, a tooltip and a target, and hands it back to the calling window through
 * window.returnValue. OnInit first loads localized labels from a string resource manager kept in
 * session, then attaches the OK handler. Page_Load checks the session, attaches client-side
 * handlers and fills both dropdowns on the first request. OkButton_Click encodes the user's input
 * into the anchor markup and registers a script that returns it and closes the dialog.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.Email
{
    public class CreateLink : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.WebControls.DropDownList ddlType;
        protected System.Web.UI.WebControls.TextBox txtURL;
        protected System.Web.UI.WebControls.TextBox txtText;
        protected System.Web.UI.WebControls.TextBox txtTooltip;
        protected System.Web.UI.WebControls.DropDownList ddlTarget;
        protected System.Web.UI.WebControls.Table Table1;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// These start as empty strings and stay empty when no string resource manager is found in
        /// session.
        /// </summary>
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringInnerTitle = "";
        protected string interfaceStringType = "";
        protected string interfaceStringURL = "";
        protected string interfaceStringText = "";
        protected string interfaceStringTooltip = "";
        protected string interfaceStringTarget = "";

        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        private void SetInterfaceStrings()
        {
            // If the session holds no manager, the method returns before DataBind, so the labels
            // and button texts keep their defaults.
            m_StrResMgr = ((Valraria.Administrator.StrResourceMgr)(Session["StringResourceManager"]));
            if (m_StrResMgr == null)
                return;

            interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_CREATE_LINK_DLG_TITLE");
            interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_CREATE_LINK_INFO");
            interfaceStringType = m_StrResMgr.GetString(-1, "GEN_CREATE_LINK_TYPE");
            interfaceStringURL = m_StrResMgr.GetString(-1, "GEN_CREATE_LINK_URL");
            interfaceStringText = m_StrResMgr.GetString(-1, "GEN_CREATE_LINK_TEXT");
            interfaceStringTooltip = m_StrResMgr.GetString(-1, "GEN_CREATE_LINK_TOOLTIP");
            interfaceStringTarget = m_StrResMgr.GetString(-1, "GEN_CREATE_LINK_TARGET");

            //Update the Button Texts
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            //DataBind the whole page
            this.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing "maxAb" entry counts as an expired session. The script submits the first
            // form of the window passed as dialogArguments, returns 'sessionexpired' and closes,
            // and the rest of Page_Load is skipped.
            if (Session["maxAb"] == null)
            {
                this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("var callee = window.dialogArguments; callee.document.forms[0].submit();window.returnValue='sessionexpired'; window.close();"));
                return;
            }

            // Ties the client-side function OnTypeChange to the type dropdown's change event.
            ddlType.Attributes.Add("onchange", "OnTypeChange();");

            CancelButton.Attributes.Add("onclick", " window_close(); ");

            JavaScript.SetDefaultButton(this, OkButton.ID);

            // The lists are filled only on the first request, because clearing and refilling them
            // on postback would reset the user's selections before OkButton_Click reads them.
            if (!IsPostBack)
            {
                LoadTypeList();
                LoadTargetList();
            }
        }

        private void LoadTypeList()
        {
            ddlType.Items.Clear();
            // Each value is the prefix that OkButton_Click puts in front of the URL. The "(other)"
            // entry has an empty value, so no prefix is added.
            ddlType.Items.Add(new ListItem("(other)", ""));
            ddlType.Items.Add(new ListItem("file:", "file://"));
            ddlType.Items.Add(new ListItem("ftp:", "ftp://"));
            ddlType.Items.Add(new ListItem("gopher:", "gopher://"));
            ddlType.Items.Add(new ListItem("http:", "http://"));
            ddlType.Items.Add(new ListItem("https:", "https://"));
            ddlType.Items.Add(new ListItem("mailto:", "mailto:"));
            ddlType.Items.Add(new ListItem("news:", "news:"));
            ddlType.Items.Add(new ListItem("telnet:", "telnet:"));
            ddlType.Items.Add(new ListItem("wais:", "wais:"));
        }

        private void LoadTargetList()
        {
            ddlTarget.Items.Clear();
            // The blank entry means no target attribute is written.
            ddlTarget.Items.Add(new ListItem("", ""));
            ddlTarget.Items.Add(new ListItem("_blank", "_blank"));
            ddlTarget.Items.Add(new ListItem("_parent", "_parent"));
            ddlTarget.Items.Add(new ListItem("_search", "_search"));
            ddlTarget.Items.Add(new ListItem("_self", "_self"));
            ddlTarget.Items.Add(new ListItem("_top", "_top"));
        }

        private void OkButton_Click(object sender, System.EventArgs e)
        {
            string returnLink = "";

            // An empty URL leaves returnLink empty, but the dialog still returns that empty string
            // and closes.
            if (!string.IsNullOrEmpty(txtURL.Text))
            {
                if (!string.IsNullOrEmpty(ddlType.SelectedValue) && !txtURL.Text.Contains(ddlType.SelectedValue))
                    returnLink += "<A href=\"" + HttpUtility.HtmlAttributeEncode(ddlType.SelectedValue + txtURL.Text) + "\"";
                else
                    returnLink += "<A href=\"" + HttpUtility.HtmlAttributeEncode(txtURL.Text) + "\"";

                if (!string.IsNullOrEmpty(txtTooltip.Text))
                    returnLink += string.Format(" title=\"{0}\"", HttpUtility.HtmlAttributeEncode(txtTooltip.Text));

                if (!string.IsNullOrEmpty(ddlTarget.SelectedValue))
                    returnLink += string.Format(" target=\"{0}\"", HttpUtility.HtmlAttributeEncode(ddlTarget.SelectedValue));  

                // Without display text, the anchor shows the URL as typed, without the prefix that
                // may have been added to href.
                if (!string.IsNullOrEmpty(txtText.Text))
                    returnLink += ">" + HttpUtility.HtmlEncode(txtText.Text) + "</A>";
                else
                    returnLink += ">" + HttpUtility.HtmlEncode(txtURL.Text) + "</A>";
            }

            // JavaScriptStringEncode escapes quotes and other special characters so the markup
            // fits inside the single-quoted script literal.
            RegisterStartupScript("close", SessionVars.ScriptEnclose("window.returnValue='" + HttpUtility.JavaScriptStringEncode(returnLink) + "'; window.close();"));
        }


        #region Web Form Designer generated code
        /// <summary>
        /// SetInterfaceStrings runs before the OK handler is attached and before base.OnInit. The
        /// Click handler is attached here by hand because OkButton_Click is private.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            SetInterfaceStrings();
            InitializeComponent();
            OkButton.Click += new System.EventHandler(OkButton_Click);
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
