/*
 * Runs the first step of store account sign-up: the user picks a company or personal account and
 * enters a login name and password twice. On submit, the fields are checked and the choices are
 * kept in session state. The session's AddressBookMaster is then asked to create the login, and
 * the browser moves on to getuserdetails.aspx.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;

namespace LoginEStore
{
	public class createaccount : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.DropDownList ddlUserType;
		protected System.Web.UI.WebControls.TextBox txtUserId;
		protected System.Web.UI.WebControls.TextBox txtUserPwd;
		protected System.Web.UI.WebControls.TextBox txtUserPwd2;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.TextBox txtQuestion;
		protected System.Web.UI.WebControls.TextBox txtAnswer;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The list is filled only on the first request, because view state restores the items
			// and selection on postbacks, and adding them again would duplicate them.
			if( ! IsPostBack )
			{
				ddlUserType.Items.Add( new ListItem("Company (Business)", "1") );
                ddlUserType.Items.Add( new ListItem("Individual (Personal)", "0") );
                ddlUserType.SelectedValue = "0";
			}
		}

		protected void btnNext_Click(object sender, System.EventArgs e)
		{
			string sAbEntryKey = "";
			string sLoginId = "";
			string sLoginIdCategories = "";

			string sUserType = ddlUserType.SelectedValue;
			// This is stored before validation, so even a rejected submit records "1" for company
			// or "0" for personal.
			Session["UserTypeIsCompany"] = sUserType;

			// Checks stop at the first failure and leave its message in lblError.
			if( txtUserId.Text.Length == 0 )
			{
				lblError.Text = "User name required";
				return;
			}
			else if( txtUserPwd.Text.Length == 0 )
			{
				lblError.Text = "Password required";
				return;
			}
			else if( txtUserPwd.Text != txtUserPwd2.Text )
			{
				lblError.Text = "Different passwords";
				return;
			}

			try
			{
				Session["UserId"] = txtUserId.Text;
				Session["UserPwd"] = txtUserPwd.Text;

				try
				{
					// A failing lookup is not fatal, since the login is then created with empty
					// categories.
					sLoginIdCategories = Global.GetAppSetting("NewAccountCategories");
				}
				catch ( Exception ) 
				{
					sLoginIdCategories = "";
				}

				// The AddressBookMaster is stored in the session by the store's entry page; a lost
				// session shows an error page.
				AddressBookMaster oAbMaster = (AddressBookMaster)Session["AbMaster"];
				if (oAbMaster == null) {
					error.Show(this, "Session expired", "default.aspx");
					return;
				}


				// The fourth argument is true only for "1" (Company), and the new entry key and
				// login id come back through the ref parameters.
				oAbMaster.EStoreLoginCreate(
					"MA_CUSTOMER",
					"",
					sLoginIdCategories,
					("1" == ddlUserType.SelectedValue),
					(string)Session["UserId"],
					(string)Session["UserPwd"],
					ref sAbEntryKey, 
					ref sLoginId
					);

				Session["UserAbEntryKey"] = sAbEntryKey;
				Session["LoginStr"] = sLoginId;

				Response.Redirect( "getuserdetails.aspx" );
			}
			catch ( Valraria.Data.MxExternalLoginUniqueIdException )
			{
				// This handler comes ahead of the general MxException handler, so a duplicate
				// login gets its own message.
				error.Show(this, "Login already exists", "createaccount.aspx");
			}
			catch ( MxException oEx )
			{
				// The full exception goes to the trace, while the user sees only a generic
				// message.
				System.Diagnostics.Trace.WriteLine(oEx.ToString());
				error.Show(this, "Failed to login to the portal due to an incorrect User ID or Password.", "createaccount.aspx");
			}
		}

		override protected void OnInit(EventArgs e)
		{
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
	}
}
