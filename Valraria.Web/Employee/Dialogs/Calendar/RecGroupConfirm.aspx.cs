/*
 * Builds a confirmation dialog page. During init it takes a string resource manager from session,
 * fills three localized interface strings and data-binds the page. On load it fills a checkbox
 * list with two localized choices. The manager kept in m_StrResMgr is shared between both steps,
 * so SetInterfaceStrings must run in OnInit before Page_Load reads it.
 */
namespace Valraria.Employee.Dialogs.Calendar
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Security;
    using Valraria;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Valraria.Administrator;

    public partial class RecGroupConfirm : System.Web.UI.Page, IRequiresSessionState
    {
        protected System.Web.UI.WebControls.CheckBoxList chkList;
        protected System.Web.UI.WebControls.ImageButton btnOk;
        protected System.Web.UI.WebControls.ImageButton btnCancel;
        protected System.Web.UI.HtmlControls.HtmlForm RecGroupConfirmForm;

        #region Web Form Designer generated code

        /// <summary>
        /// Casts the context's profile to the default profile type, so the cast throws if the
        /// profile in use is of another type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
        protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }        

        // interface text        
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringConfirm = "";
        protected string interfaceStringIndicate = "";

        private void SetInterfaceStrings()
        {
            // If the session holds no entry under this key, the cast gives null and the next
            // GetString call throws.
            m_StrResMgr = (Administrator.StrResourceMgr)Session["StringResourceManager"];
            interfaceStringPageTitle = m_StrResMgr.GetString((int)OwnerType.ownGlobal, "GEN_REC_GROUP_PAGE_TITLE");
            interfaceStringConfirm = m_StrResMgr.GetString((int)OwnerType.ownGlobal, "MSG_REC_GROUP_CONFIRM");
            interfaceStringIndicate = m_StrResMgr.GetString((int)OwnerType.ownGlobal, "MSG_REC_GROUP_INDICATE");

            // Binding runs only after the three strings are assigned, so binding expressions on
            // the page read localized text rather than empty strings.
            this.DataBind();
        }        

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // On postback, view state restores the items before Load, so this check keeps the two
            // choices from being added twice.
            if (chkList.Items.Count == 0)
            {
                // Both items carry an empty value, so they can be told apart only by position and
                // text.
                chkList.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString((int)OwnerType.ownGlobal, "GEN_APPT_MODIFY_ALL_RECUR"), ""));
                chkList.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString((int)OwnerType.ownGlobal, "GEN_APPT_MODIFY_ALL_INSTANCES"), ""));            
            }
        }

        /// <summary>
        /// SetInterfaceStrings runs before the base call, so m_StrResMgr is set before Page_Load
        /// uses it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            SetInterfaceStrings();
            InitializeComponent();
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
