using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;

namespace Valraria.Employee.Dialogs.AdvSearch
{
    public partial class SelectFieldsDlg : System.Web.UI.Page
    {
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringAvailableFld = "";
        protected string interfaceStringSelFld = "";
        public string OwnerType = "ABENTRY";    //Require to hold the OwnerType after the Page loads, used in OnClick event
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;
        bool forColoring = false;

        protected System.Web.Profile.DefaultProfile Profile
        {
            // must cast otherwise it's not accessible in this class?? refer to http://www.asp.net/ajax/documentation/live/ConfiguringASPNETApplications.aspx#Profile
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            // refer to http://www.asp.net/ajax/documentation/live/ConfiguringASPNETApplications.aspx#Application
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        private void SetInterfaceStrings()
        {

            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

            // Set Page Title
            pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_SEL_FLD_SEARCH");

            // Set list titles
            interfaceStringAvailableFld = m_StrResMgr.GetString(-1, "GEN_SEL_FLD_AVAILABLE");
            interfaceStringSelFld = m_StrResMgr.GetString(-1, "GEN_SEL_FLD_SELECTED");

            // Set buttons
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");


        }

        protected void Page_Load(object sender, EventArgs e)
        {

            string searchallmaxi = "true"; // default setting

            // Runs on every request, so a GET always leaves an empty selection and only a postback
            // below replaces it with the chosen fields.
            Session.Add("advSearchFields", ""); //clears any previous selection

            string loggedInUserLogonName;
            AddressBookMaster loggedInUserAB;
            User loggedInUser;

            try
            {
                Images.SetPortalFolderName(Session["PortalRootName"].ToString());
                loggedInUserLogonName = UserAccess.CheckLogin(this);
                loggedInUserAB = (AddressBookMaster)Session["maxAb"];
                loggedInUser = (User)Session["loggedInUser"];

            }
            catch
            {
                // Any failure in the login or session lookups (for example a missing portal name
                // or a failed login check) submits the dialog at once and skips the rest of the
                // page setup.
                this.Page.RegisterStartupScript("SubmitScript", SessionVars.ScriptDeferredEnclose("doSubmit();"));
                return;
            }

            // Retrieve settings
            // Assume have permissions here, settings used only to display fields etc...
            Valraria.Employee.Preferences pref = new Valraria.Employee.Preferences(this);
            pref.Load(loggedInUserAB, loggedInUserLogonName, loggedInUser, false);


            // Checking if the "Search for All Maxi coming from Email is enabled"
            ConfigSetting cSearchAllMaxiFromEmail;
            cSearchAllMaxiFromEmail = pref.GetSetting("SearchAllMulti");
            // A "YES" setting turns the flag on; it is emitted as a
            // bare JavaScript boolean literal in the OK button handler.
            searchallmaxi = (cSearchAllMaxiFromEmail.StringValue.Value.ToUpper() == "YES") ? "true" : "false";

            bool selectFieldOnly = Convert.ToBoolean(Request.QueryString["selectfieldonly"] == "1");

            if (selectFieldOnly)
            {
                // Overrides the preference above, so a field-only request always passes false
                // regardless of the setting.
                searchallmaxi = "false";  // When performing a new advanced search, "Search all maxi and quick search" hidden field will be false 
                pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_SEL_FLD_GENERAL");
            }
            
            SetOwnerType();

            // Attach event handlers
            CancelButton.Attributes.Add("onclick", "doCancel();");
            // OwnerType comes from the query string, so it is JavaScript-encoded before being
            // placed inside the quoted script argument.
            OkButton.Attributes.Add("onclick", "return prepareResultString(\"" + HttpUtility.JavaScriptStringEncode(OwnerType) + "\", " + searchallmaxi + ");");


            if (IsPostBack)
            {
                // The hidden field is filled on the client by prepareResultString before the
                // postback; the session value is what the calling page reads after doSubmit.
                Session.Add("advSearchFields", dlgResult.Value ); // hidden field; store selected fields
                this.Page.RegisterStartupScript("SubmitScript", SessionVars.ScriptDeferredEnclose("doSubmit();"));
            }
            else
            {
                //will only show available fields
                string strData = "ownertype=" + HttpUtility.UrlEncode(OwnerType);
                // forColoring is set only by SetOwnerType, so this line depends on SetOwnerType
                // having run first.
                if (forColoring) { strData += "&coloring=1"; }

                // The field list is added only on the first request; on postback the dialog
                // closes, so it is not rebuilt.
                IFramePlaceHolder.Controls.Add(
                    new
                    LiteralControl(
                        "<iframe src=\"ListOfFields.aspx?" + strData + "\"" +
                        " width=\"100%\" height=\"390px\" marginwidth=\"0\" marginweight=\"0\" frameborder=\"0\"></iframe>"
                )
                    );
            }

            // Set default button
            Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);
        }

        private void SetOwnerType()
        {
            if (Request.QueryString["ownertype"] != null)
            {
                // Upper-cased so later uses see one casing whatever the caller sends.
                OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
            }
            else
            {
                OwnerType = "ABENTRY"; //Default for quick find for "Search in..:"
            }

            // Only the presence of the parameter counts; any value, even empty, enables coloring.
            if (Request.QueryString["coloring"] != null)
            {
                forColoring = true;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Runs before Page_Load, which relies on m_StrResMgr being set here; a missing session
            // entry throws at this point rather than inside Page_Load's try block.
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
