/*
 * Runs a modal dialog for case monitoring that can show the users named in the session. Each
 * request resolves the login and builds a user access object from the address book master held in
 * session. If any of that fails, the dialog returns "sessionexpired" to its opener and closes. The
 * user list panel starts hidden on the first request and appears when the radio choice is "2". OK
 * and Cancel both close the dialog through the same call.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Web.Profile;
using Valraria.Data;

namespace Valraria.External.Dialogs.CSCases
{
	public class MonitorCase : Page, IRequiresSessionState
	{
		protected System.Web.UI.WebControls.Label labelTitle;
		protected System.Web.UI.WebControls.RadioButtonList rbListChoice;
		protected System.Web.UI.WebControls.Label labelListTitle;
		protected System.Web.UI.WebControls.ListBox selectedUsers;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Button btnDelete;
		protected System.Web.UI.WebControls.Panel panelUsers;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private string LoginString;
		private AddressBookMaster abMaster;
		private Valraria.Data.UserAccess uAccess;
		
		protected new DefaultProfile Profile { get { return (DefaultProfile) this.Context.Profile; }}
        protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax) this.Context.ApplicationInstance; }}

		protected void Page_Load(object sender, EventArgs e)
		{
			try 
			{
				LoginString = UserAccess.CheckLogin(this);
				// If "maxAb" is absent, the cast yields null and the next line throws, which is
				// handled by the catch below.
				abMaster = (AddressBookMaster)Session["maxAb"];
				uAccess = abMaster.CreateUserAccess(LoginString);
			}
			catch	
			{
				// Returning here skips loading the list, so an expired session renders nothing but
				// the closing script.
				Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
				return;
			}

			if(!IsPostBack)
			{
				// The flag lives in view state, so it survives postbacks and is reset only on the
				// first request.
				bShowList = false;
				LoadList();
			}

		}

		private void LoadList()
		{
			panelUsers.Visible = bShowList;
			selectedUsers.Items.Clear();

			// A null or empty value means no users, and the list stays cleared.
			if(Session["caseMonitoringUsers"] == null || (Session["caseMonitoringUsers"] as string) == "")
			{
				return;
			}
			char[] sep = new char[] {'|'};

			// For example, "a|b" gives two items whose values are the keys a and b and whose text
			// is each key's display name.
			string[] usersString = Session["caseMonitoringUsers"].ToString().Split(sep);
			foreach(string s in usersString)
			{
selectedUsers.Items.Add(new ListItem(MaxData.GetUserDisplayNameByKey(this, uAccess, s), s));
			}	
		}


		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			rbListChoice.SelectedIndexChanged += new System.EventHandler(rbListChoice_SelectedIndexChanged);
			btnOK.Click += new System.EventHandler(btnOK_Click);
			btnCancel.Click += new System.EventHandler(btnCancel_Click);

			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}

		/// <summary>
		/// Convert.ToBoolean(null) returns false, so a missing view state entry reads as hidden.
		/// </summary>
		bool bShowList { get { return Convert.ToBoolean(ViewState["__showList"]); } set { ViewState["__showList"] = value; }}
				
		private void rbListChoice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Any value other than "2" hides the panel, and the list is rebuilt on every change.
			bShowList = (rbListChoice.SelectedValue == "2");
			LoadList();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			TabbedDialogs.jscript.closeDialog(this);
		
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			TabbedDialogs.jscript.closeDialog(this);
		}

	}
}
