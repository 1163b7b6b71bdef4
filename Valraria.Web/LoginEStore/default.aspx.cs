namespace LoginEStore
{
	using System;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Data;

	public class Default : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.WebControls.Button btnCreateAccount;
		protected System.Web.UI.WebControls.Button btnLogin;
		protected System.Web.UI.WebControls.Button btnEdit;
		protected System.Web.UI.WebControls.Button btnRemind;
		protected System.Web.UI.WebControls.Label ErrorLabel;
		protected System.Web.UI.WebControls.Button btnCreateProfile;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Typed profile of the current request.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
		}

		/// <summary>
		/// Typed application instance of the current request.
		/// </summary>
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax) this.Context.ApplicationInstance; }
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Disable LoginEStore if the EStore setting in web.config is not set to true
			string pf = Global.GetAppSetting("Enabled");
			if (pf != "true")
			{
				// Redirect(string) ends the response here, so a disabled store never reaches the
				// address book setup below.
				Response.Redirect("disabled.htm");
			}

			// Disable the "Remind me" button if the sender param is not set
			pf = Global.GetAppSetting("RemindEmailFrom");
			// Any one of the three reminder settings being empty hides the button. Each check only
			// ever hides it, so their order does not matter.
			if (pf.Length == 0)
			{ btnRemind.Visible = false; }

			// Disable the "Remind me" button if the subject param is not set
			pf = Global.GetAppSetting("RemindEmailSubject");
			if (pf.Length == 0)
			{ btnRemind.Visible = false; }

			// Disable the "Remind me" button if the body param is not set
			pf = Global.GetAppSetting("RemindEmailBody");
			if (pf.Length == 0)
			{ btnRemind.Visible = false; }

			try
			{
				// Get the target address book from the calling page.
				string tAddressBook = Request.Form["WorkspaceName"];

				// Setup runs only on the first request from the calling page. If the form has no
				// WorkspaceName, the null value throws here and ends in the catch below.
				if (!IsPostBack && tAddressBook.Length > 0)
				{
					// Save the Workspace name in Session state.
					Session["Workspace"] = tAddressBook;
					
					// Get the key value of the target address book.
					string tAbKey = "";
					GlobalAccess abList = new GlobalAccess();
					AddressBookList tAbList = abList.ReadAddressBookList();

					foreach (AddressBook tAb in tAbList)
					{
						// The first address book whose name compares equal wins. Later books with
						// the same name are ignored.
						if (tAb.Name.Value.CompareTo(tAddressBook) == 0)
						{
							tAbKey = tAb.Key;
							break;
						}
					}

					if (tAbKey.Length == 0)
					{
						error.Show(this, "Target address book is not in the address book list.", "default.aspx");
					}

					// Create and cache the AddressBookMaster object.
					AddressBookMaster tAbMaster = new AddressBookMaster(tAbKey);
					Session["AbMaster"] = tAbMaster;

					// Save the Form parameters in Session state.
					NameValueCollection tSavedParams = new NameValueCollection(Request.Form);
					Session["SavedParams"] = tSavedParams;
				}
			}
			catch (System.Exception)
			{
				// Any failure in the setup disables every action button, so no page runs without a
				// cached AddressBookMaster. The create profile button is left as it is.
				btnCreateAccount.Enabled = false;
				btnLogin.Enabled = false;
				btnEdit.Enabled = false;
				btnRemind.Enabled = false;
				ErrorLabel.Text = "EStore is set for use with an invalid Valraria address book.";
			}
		}

		protected void btnCreateAccount_Click(object sender, System.EventArgs e)
		{ Response.Redirect("createaccount.aspx"); }

		private void btnCreateProfile_Click(object sender, System.EventArgs e)
		{ Response.Redirect("createprofile.aspx"); }

		protected void btnLogin_Click(object sender, System.EventArgs e)
		{
			// login.aspx is shared by both buttons. "0" marks a plain login and "1" marks editing
			// the current user.
			Session["EditCurrentUser"] = "0";
			Response.Redirect("login.aspx");
		}

		protected void btnEdit_Click(object sender, System.EventArgs e)
		{
			Session["EditCurrentUser"] = "1";
			Response.Redirect("login.aspx");
		}

		protected void btnRemind_Click(object sender, System.EventArgs e)
		{ Response.Redirect("remind.aspx"); }

		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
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
