using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Administrator;


namespace Valraria.Employee.Dialogs.Calendar
{
	/// <summary>
	/// Purpose: Dialog to prompt user for whether a recurring activity should be updated for the current user only, or all users.
	/// </summary>
	public class AskAboutGroup : System.Web.UI.Page, IRequiresSessionState
	{
		protected Label userName;
		protected Button btnJustUser;
		protected Button btnAllUsers;
		protected Button btnCancel;
		protected HtmlForm Form1;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

        StrResourceMgr m_StrResMgr;

        protected string interfaceStringPageTitle = "";
        protected string interfaceStringUpdateFor = "";

        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            interfaceStringPageTitle  = m_StrResMgr.GetString(-1, "GEN_UPDATE_APPT_PAGE_TITLE");
            interfaceStringUpdateFor  = m_StrResMgr.GetString(-1, "GEN_UPDATE_APPT_FOR");

            btnJustUser.Text          = m_StrResMgr.GetString(-1, "GEN_UPDATE_APPT_JUST_USER");
            btnAllUsers.Text          = m_StrResMgr.GetString(-1, "GEN_UPDATE_APPT_ALL_USERS");
            btnCancel.Text            = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // This evaluates the page's binding expressions, which read interfaceStringPageTitle
            // and interfaceStringUpdateFor, so both must be set first.
            this.DataBind();
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (Request.QueryString["uname"] != null)
			{
				// Label.Text is written out as is, so the query value is encoded to keep it as
				// plain text.
				userName.Text = HttpUtility.HtmlEncode(Request.QueryString["uname"].ToString());
			}

			// The opening page reads window.returnValue. An empty string means cancel, "1" means
			// this user only and "2" means all users.
			AddCloseAttribute(btnCancel, "");
			AddCloseAttribute(btnJustUser, "1");
			AddCloseAttribute(btnAllUsers, "2");

			// Pressing Enter picks the current-user-only choice.
			JavaScript.SetDefaultButton(this, btnJustUser.ID);
		}
		
		private void AddCloseAttribute(Button btn, string returnValue)
		{
			btn.Attributes.Add("onclick", string.Format("window.returnValue=\"{0}\"; window.close();", returnValue));
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
            // This runs before base.OnInit so the button captions and the title strings exist
            // before the page builds on them. It needs a StrResourceMgr in
            // Session["StringResourceManager"]; without one this throws.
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

		}
		#endregion
	}
}
