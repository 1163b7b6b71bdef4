/*
 * Shows the employee portal's session-expired page. OnInit loads its texts from a string resource
 * manager kept in session state and data-binds them. Page_Load then points the login button at
 * default.aspx, adding the address book from the presetAB cookie as an AB query value when that
 * cookie holds a non-empty value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Valraria.Employee
{
    public class SessionExpired : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlInputButton LoginButton;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
        protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
        
        /// <summary>
        /// These stay empty until SetInterfaceStrings fills them during OnInit.
        /// </summary>
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringExpire = "";
        protected string interfaceStringExpireLogin = "";

        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        private void SetInterfaceStrings()
        {
            // Needs the session to already hold a StrResourceMgr under this key, since the calls
            // below use it directly.
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            // The title takes the form "Valraria :: portal text :: session-expired title text".
            interfaceStringPageTitle = "Valraria :: " + m_StrResMgr.GetString(-1, "GEN_EMPLOYEE_PORTAL") + " :: " + m_StrResMgr.GetString(-1, "GEN_SESSION_EXPIRE_TITLE");
            interfaceStringExpire = m_StrResMgr.GetString(-1, "GEN_SESSION_EXPIRE");
            interfaceStringExpireLogin = m_StrResMgr.GetString(-1, "GEN_SESSION_EXPIRE_LOGIN_AGAIN");

            this.DataBind();
        }

        protected void Page_Load(Object sender, EventArgs e)
        {
            LoginButton.Attributes["onclick"] = "location.href='default.aspx';";

            // Pass the previously chosen address book on to the login page
            String presetAB = "";
            String presetCookie = LoadACookie("presetAB");
            presetAB = presetCookie;
            if ((presetCookie != null) && (presetAB != String.Empty))
            {
                // The value is URL-encoded for the query string, then JavaScript-encoded so it
                // fits inside the single-quoted script literal. For example, "a b&c" becomes
                // "a+b%26c".
                LoginButton.Attributes["onclick"] = String.Format("location.href='default.aspx?AB={0}';", HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(presetAB)));
            }

        }
        private string LoadACookie(string cookieName)
        {
            // Returns null for a missing cookie, so the caller can tell it apart from an empty
            // value.
            if (Request.Cookies[cookieName] != null)
                return Request.Cookies[cookieName].Value;
            else
                return null;
        }

        protected override void OnInit(EventArgs e)
        {
            // Sets the strings and binds them before the designer setup and base initialization
            // run.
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
