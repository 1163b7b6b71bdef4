/*
 * Shows one user's pegboard status override and remark in a dialog and saves changes to them.
 * OnInit loads the interface strings from the session's string resource manager before Page_Load
 * runs, and the status list builder and error messages rely on that manager. On each request,
 * Page_Load reads the login, address book and user key from the session and query string. It then
 * shows the user's current values and sets whether the remark box is enabled. OkButton_Click reads
 * the user again by the same key, checks the remark length, and saves.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Employee.StaticClasses;
using Valraria.Administrator;

namespace Valraria.Employee.Dialogs.WAbout
{
	public class WAboutDetails : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		private const int InIndex = 0;
		private const int OutIndex = 1;

		protected Label userName;
		protected RadioButtonList status;
		protected TextBox remarks;
		protected Button OkButton;
		protected Button CancelButton;
		protected HtmlForm wAboutDetailsForm;
		private Valraria.Administrator.StrResourceMgr m_StrResMgr = null;
		private string key = null;
		private string LoginString = null;
		private AddressBookMaster m_maxAb = null;
		
		//Interface strings
		protected string interfaceStringDialogTitle="";
		protected string interfaceStringUser="";
		protected string interfaceStringBoardStatus="";
		protected string interfaceStringRemark="";

		protected System.Web.Profile.DefaultProfile Profile 
		{
			get { return (System.Web.Profile.DefaultProfile) Context.Profile;}
		}

		protected ASP.global_asax ApplicationInstance 
		{
			get { return (ASP.global_asax) Context.ApplicationInstance;}
		}

		private void SetInterfaceStrings()
		{
			//Setup string resource file
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			
			//Set the Interface strings here
			interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_WABOUT_DETAILS_DIALOG_TITLE");
			interfaceStringUser = m_StrResMgr.GetString(-1, "GEN_WABOUT_USER");
			interfaceStringBoardStatus = m_StrResMgr.GetString(-1, "GEN_WABOUT_BOARD_STATUS");
			interfaceStringRemark = m_StrResMgr.GetString(-1, "GEN_WABOUT_REMARK");
			OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			DataBind();
		}

		///<summary>
		///Page load method
		///</summary>
		///<param name="sender">Object contains the event.</param>
		///<param name="e">EventArgs encapsulates the event data.</param>
		protected void Page_Load(object sender, System.EventArgs e)
		{	
			if (!IsPostBack)
			{
				SetListItems();
			}

			LoadSettings();
			ShowUserStatus();
			JavaScript.SetDefaultButton(this, OkButton.ID);		
		}
		
		private void SetListItems()
		{
			status.Items.Clear();
			// The item values 0, 1 and 2 match their list positions. ShowUserStatus sets
			// SelectedIndex straight from StatusOverride, and OkButton_Click parses SelectedValue,
			// so the order of the items must not change.
			status.Items.AddRange(new ListItem[] 
				{	new ListItem(m_StrResMgr.GetString(-1, "GEN_WABOUT_CHK_USER_CAL"), "0"),
					new ListItem(m_StrResMgr.GetString(-1, "GEN_WABOUT_IN"), "1"),
					new ListItem(m_StrResMgr.GetString(-1, "GEN_WABOUT_OUT"), "2")
				});
		}

		private void LoadSettings()
		{
			//Setup privileges
			try
			{
				// The login string returned here is later used to create the user access in both
				// ShowUserStatus and OkButton_Click.
				LoginString = UserAccess.CheckLogin(this);
				CancelButton.Attributes.Add("onclick" , " window_close(); ");
				if (Session["maxAb"] != null)
				{
					m_maxAb = (AddressBookMaster)Session["maxAb"];
					if (Request.QueryString["key"] != null)
					{
						key = Request.QueryString["key"].ToString();
					}
					Images.SetPortalFolderName(Session["PortalRootName"].ToString());
				}
			}
			catch
			{
				// Any exception during setup, such as a missing PortalRootName in the session,
				// registers the emergencyExit script instead of showing the page.
				RegisterStartupScript("",SessionVars.ScriptEnclose("emergencyExit()"));
				return;
			}
		}


		private void ShowUserStatus()
		{
			Valraria.Data.User currentUser = null;
			if (!IsPostBack)
			{
				try 
				{
					Valraria.Data.UserAccess access = m_maxAb.CreateUserAccess(LoginString);
					// The lookup takes the first match for KEY(key). If there is no match,
					// indexing [0] throws, and the catch shows GEN_EXP_MSG with the HTML-encoded
					// key.
					currentUser = access.ReadList(string.Format("KEY({0})", key))[0];
					userName.Text = Server.HtmlEncode(currentUser.DisplayName);
				}
				catch
				{
					userName.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_EXP_MSG"), Server.HtmlEncode(key));
					return;
				}
				// This line is outside the try, so it only runs after a successful lookup. For
				// example, an override value of 2 selects the third item, GEN_WABOUT_OUT.
				status.SelectedIndex = currentUser.Pegboard.StatusOverride.Value;
				remarks.Text = currentUser.Pegboard.OutDescription.Value;
				remarks.MaxLength = currentUser.Pegboard.OutDescription.MaximumCharacters;
			}
			// This check runs on every request. Only items 1 and 2 enable the remark box; item 0,
			// or no selection (-1), disables it.
			remarks.Enabled = status.SelectedIndex > 0;
			remarks.CssClass = (remarks.Enabled) ? "toolbar_entry_white" : "toolbar_entry_white_disabled";

			if (!remarks.Enabled)
			{
				// When the box is disabled its text is cleared, so saving with item 0 stores an
				// empty remark.
				remarks.Text = "";
			}

		}

		#region Web Control events
		override protected void OnInit(EventArgs e)
		{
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
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
		}
		#endregion

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			try 
			{
				Valraria.Data.UserAccess access = m_maxAb.CreateUserAccess(LoginString);
				Valraria.Data.User currentUser = access.ReadList(string.Format("KEY({0})", key))[0];
				currentUser.Pegboard.StatusOverride.Value = int.Parse(status.SelectedValue);
				// With a limit of 50 and a 60-character remark, the alert shows 50 and 60. The
				// override was already set on the object, but because Update is not called,
				// nothing is stored.
				if (remarks.Text.Length > currentUser.Pegboard.OutDescription.MaximumCharacters)
				{
					SessionVars.Alert(this, string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_WABOUT_REMARK_LENGTH"), currentUser.Pegboard.OutDescription.MaximumCharacters, remarks.Text.Length));
					return;
				}
				currentUser.Pegboard.OutDescription.Value = remarks.Text;
				access.Update(currentUser);
				// The submit script is registered only after Update returns without an exception.
				Page.RegisterStartupScript("close", SessionVars.ScriptEnclose("submit()"));
			}
			catch (Exception)
			{
				// Any failure during the save shows the same GEN_EXP_MSG text used when loading
				// fails.
				userName.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_EXP_MSG"), Server.HtmlEncode(key));
			}
		}
	}
}
