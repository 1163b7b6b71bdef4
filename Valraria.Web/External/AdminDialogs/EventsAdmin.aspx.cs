 /*
  * Shows an admin popup for choosing which user's calendar the portal's Events feature uses. The
  * choice is stored as a config setting under the portal's extended context, task "Events" and key
  * "CalendarUser". OnInit fills the labels from the session's string resource manager, and
  * Page_Load checks the admin login. On the first request, Page_Load lists the pegboard users,
  * selects "MASTER" and then applies any stored setting. OK updates the matching setting or
  * inserts a new one, then closes the window. If that save throws, the error message goes into
  * ErrorLine and the dialog stays open.
  */
 using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.External.AdminDialogs
{
	public class EventsAdmin : System.Web.UI.Page, IRequiresSessionState
	{
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.WebControls.Table Table2;
        protected System.Web.UI.WebControls.DropDownList cbUser;
        protected System.Web.UI.WebControls.Table Table3;
        protected System.Web.UI.WebControls.Table Table4;
        protected System.Web.UI.WebControls.Button btnOK;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Table Table1;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        public string PageCaption;
        public string ErrorLine;
        private StrResourceMgr m_StrResMgr;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)this.Context.Profile); }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)this.Context.ApplicationInstance);
            }
        }

        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            // Without a resource manager in session, the three interface string fields stay empty
            // and the buttons keep their markup text.
            if( m_StrResMgr == null )
                return;

            pageTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_EVENT_DIALOG_TITLE"));
            interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_ADMIN_EVENT_INNER_TITLE");
            interfaceStringInstruction = m_StrResMgr.GetString(-1, "MSG_ADMIN_EVENT_INSTRUCTION");
            interfaceStringCalUser = m_StrResMgr.GetString(-1, "GEN_ADMIN_EVENT_CAL_USER");

            // Button Strings
            btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // The timeout page path is relative to this dialog's folder, two levels below the site
            // root.
            ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
            ExternalSessionManagement.SetupDialogKeypressEvents(this, "");
            
            // Returning false in the client handler stops the postback, so a normal Cancel click
            // closes the window in the browser only.
            btnCancel.Attributes.Add("onclick", "window.close(); return false;");
            PageCaption = ExternalSessionManagement.GetPortalName(this);

			// Filling the list only on the first request keeps the user's posted choice intact
			// when OK posts back.
			if(!IsPostBack)
			{
				cbUser.Items.Clear();
                // The user list and the settings are read through accessors built from the
                // session's address book object and login string.
                Valraria.Data.UserAccess ua = ((AddressBookMaster)Session["maxAb"]).CreateUserAccess(Session["loginString"].ToString());
                UserList ul = ua.ReadPegboardUsersList(UserListReadType.UserListReadAll);
                foreach( User user in ul )
                    cbUser.Items.Add(new ListItem(user.DisplayName , user.UserId.Value));
                // The default selection is "MASTER", and the loop below replaces it when a stored
                // setting exists.
                cbUser.SelectedValue = "MASTER";
            
                ConfigSettingAccess csa = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
                // The filter string limits the read to settings whose ApplicationCode equals this
                // portal's extended context.
                ConfigSettingList csl = csa.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
                foreach(ConfigSetting cs in csl )
                {
                    // If several rows match Events/CalendarUser, the last one in the list sets the
                    // selection.
                    if( cs.TaskCode.Value.CompareTo("Events") == 0 && cs.KeyCode.Value.CompareTo("CalendarUser") == 0 )
                    {
                        cbUser.SelectedValue = cs.StringValue.Value;
                    }
                }
			}
		}

        
        protected string interfaceStringInnerTitle = "";
        protected string interfaceStringInstruction = "";
        protected string interfaceStringCalUser = "";

        protected override void OnInit(EventArgs e)
        {
            // Runs before InitializeComponent and base.OnInit, so the button texts and labels are
            // in place before Page_Load.
            SetInterfaceStrings();

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Stays true only if no existing Events/CalendarUser row is found; any match, even
                // an unchanged one, prevents an insert.
                bool newrow = true;
                ConfigSettingAccess csa = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
                ConfigSettingList csl = csa.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
                foreach(ConfigSetting cs in csl )
                {
                    if( cs.TaskCode.Value.CompareTo("Events") == 0 && cs.KeyCode.Value.CompareTo("CalendarUser") == 0 )
                    {
                        // Writes only when the selection differs, so saving the same user makes no
                        // update call.
                        if( cbUser.SelectedValue.CompareTo(cs.StringValue.Value) != 0 )
                        {
                            cs.StringValue.Value = cbUser.SelectedValue;
                            csa.Update(cs);
                        }
                        newrow = false;
                    }
                }
                if( newrow )
                {
                    ConfigSetting cs = new ConfigSetting();
                    cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
                    cs.TaskCode.Value = "Events";
                    cs.KeyCode.Value = "CalendarUser";
                    // SubKeyCode carries a readable label, while lookups rely on TaskCode and
                    // KeyCode.
                    cs.SubKeyCode.Value = "Calendar User";
                    cs.StringValue.Value = cbUser.SelectedValue;
                    csa.Insert(cs);
                }
            }
            catch( Exception ex )
            {
                ErrorLine = ex.Message;
                // Returning here skips the close script, so the popup stays open after a failed
                // read, update or insert.
                return;
            }

            // The popup closes only after the save has succeeded, since the postback must
            // reach the server first.
            RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes the window through the same startup script as OK when Cancel does reach the
            // server.
            RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
        }
	}
}
