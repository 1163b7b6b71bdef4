/*
 * Lets the user pick which of three e-mail addresses becomes the default. OnInit loads the
 * captions from the session's string resource manager. The first request carrying a key labels the
 * three radio items from the desc and email request values. OK stores the chosen item value, "1"
 * to "3", in the session under DefaultEmailIdx and closes the dialog with "true"; Cancel closes it
 * with "false".
 */
namespace Valraria.Employee.Dialogs.AddressBook.Emails
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Web;

	public class DefaultEmail : MaxData, System.Web.SessionState.IRequiresSessionState
	{
		// String Variables
		protected string interfaceStringPageTitle = "";
		protected string interfaceStringSelDefaultEmail = "";

		private Valraria.Administrator.StrResourceMgr m_StrResMgr = null;

		protected System.Web.UI.WebControls.Label labelTitle;
		protected System.Web.UI.WebControls.RadioButtonList cblEmails;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm DefaultEmailForm;

		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}

		private void SetInterfaceStrings()
		{
			// The session must already hold StringResourceManager, or the GetString calls below
			// fail on a null reference.
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)(Session["StringResourceManager"]);

			interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_EMAIL_SET_DEFAULT");
			interfaceStringSelDefaultEmail = m_StrResMgr.GetString(-1, "GEN_EMAIL_SEL_DEFAULT");
			btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			// DataBind runs after the fields are set, so any binding expressions on the page see
			// the loaded text.
			this.DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// Without a key, the list is left as declared and none of the items below are
				// filled.
				if( (Request["key"] == null) )
				{
					return;
				}

				// The list must already contain at least three items; their values 1 to 3 are what
				// btnOk_Click passes back.
				cblEmails.SelectedIndex = 0;
				cblEmails.Items[0].Value = "1";
				cblEmails.Items[1].Value = "2";
				cblEmails.Items[2].Value = "3";
				
				cblEmails.Items[0].Text = CreateItem(Request["desc1"], Request["email1"]);
				cblEmails.Items[1].Text = CreateItem(Request["desc2"], Request["email2"]);
				cblEmails.Items[2].Text = CreateItem(Request["desc3"], Request["email3"]);
			}
		}

		private string CreateItem(string desc, string email)
		{
			if( desc == null )
			{
				desc = "";
			}

			if( email == null )
			{
				email = "";
			}

			if( desc != "" )
			{
				desc += ":";
			}

			return string.Format("{0}</td><td><input class=toolbar_entry_white_disabled type=text value=\"{1}\" width='100%' readonly>", 
				HttpUtility.HtmlEncode(desc),
				HttpUtility.HtmlAttributeEncode(email));
		}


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
			this.btnOk.Click += new System.EventHandler(btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Pass back the new default email...
			Session["DefaultEmailIdx"] = cblEmails.SelectedValue;
			Valraria.Employee.Dialogs.TabbedDialogs.jscript.closeDialog(this, "true");
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Close..
			Valraria.Employee.Dialogs.TabbedDialogs.jscript.closeDialog(this, "false");
		}
	
	}
}
