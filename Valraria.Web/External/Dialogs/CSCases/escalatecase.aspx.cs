namespace Valraria.External.Dialogs.CSCases
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.SessionState;
	using System.Web.Security;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Data;
	using Valraria.External.StaticClasses;

	public class EscalateCase : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentUserKey;
		protected System.Web.UI.WebControls.Label caseNumber;
		protected System.Web.UI.WebControls.Label clientName;
		protected System.Web.UI.WebControls.Label contactName;
		protected System.Web.UI.WebControls.Label assignedTo;
		protected System.Web.UI.WebControls.DropDownList escalateTo;
		protected System.Web.UI.WebControls.DropDownList status;
		protected System.Web.UI.WebControls.TextBox noteText;
		protected System.Web.UI.WebControls.CheckBoxList actionsCbList;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		private User CurrentUser;
		private string LoginString;
		private string key;
		private AddressBookMaster abMaster;
		private CSCaseAccess cscAccess;
		private Valraria.Data.UserAccess uAccess;
		private CSCase currentCase;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile;}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance;}
		}

		#region private methods
		/// <summary>
		/// Load settings 
		/// </summary>
		/// <returns></returns>
		private bool LoadSettings()
		{
			try
			{
				LoginString = Valraria.External.UserAccess.CheckLogin(this);
				abMaster = (AddressBookMaster)Session["maxAb"];
			}
			catch
			{
				Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
				return false;
			}

			CurrentUser = (User)Session["loggedInUser"];
			//validate current user rights
			if (CurrentUser.Rights.CustomerServiceModify.Value == false)
				SessionVars.AlertAndClose(this, "You do not have rights to modify cases. Please contact administrator. The dialog will be closed now.");
			//Add  stript for cancel button
			CancelButton.Attributes.Add("onclick", "window.close();");
			//Set the portal root folder for images
			Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			return true;
		}

		private void LoadCase()
		{
			key = Request.QueryString["key"];
			if( key == null)
			{
				throw new Exception("CS Case key is missing");
			}
			//initalize1
			cscAccess = abMaster.CreateCSCaseAccess(LoginString);
			cscAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
			uAccess = abMaster.CreateUserAccess(LoginString);

			//load the case
			CSCaseList list = cscAccess.ReadList("KEY(" + this.key + ")");
			
			CurrentUserKey.Value = CurrentUser.Key;

			if( list.Count > 0)
			{
				currentCase = list[0];
			}
			else
			{
				throw new Exception(String.Format("Can't find a case by the given key: {0}", key));
			}
		}
		
		/// <summary>
		/// Populate the form with the data
		/// </summary>
		private void PopulateForm()
		{
			if( !IsPostBack) //don't do it on postback
			{
				//Labels
				this.caseNumber.Text = currentCase.CaseNumber.Value;
				this.clientName.Text = currentCase.ParentName.Value;
				this.contactName.Text = currentCase.ContactName.Value;
				this.assignedTo.Text = MaxData.GetUserDisplayNameByKey(this, this.uAccess, currentCase.AssignedTo.Value);

				OptionList fieldMgrList = 
					cscAccess.ReadCSManagersList();

				//fill escalate to combo box
				this.escalateTo.DataSource = fieldMgrList;
				this.escalateTo.DataValueField = "FieldValue";
				this.escalateTo.DataTextField = "DisplayValue";
				this.escalateTo.DataBind();
				
				escalateTo.Attributes.Add("onchange", "onEscalateToChange();");
				
				ListItem item = this.escalateTo.Items.FindByValue(currentCase.AssignedTo.Value);
				if( item != null)
				{
					this.escalateTo.Items.Remove(item);
				}

				//fill actions
				actionsCbList.Items[0].Selected = currentCase.AssignedTo.Value == CurrentUser.Key ? false : true;
				actionsCbList.Items[1].Selected = currentCase.CaseOwner.Value == CurrentUser.Key ? false : true;


				//fill status combo

				OptionList sl = cscAccess.ReadStatusOptionListForEscalate(); 
				this.status.DataSource = sl;
				this.status.DataValueField = "FieldValue";
				this.status.DataTextField = "DisplayValue";
				this.status.DataBind();
				if( this.status.Items.FindByValue(currentCase.Status.ToString()) != null)
				{
					this.status.SelectedValue = currentCase.Status.ToString();
				}
				else
				{
					this.status.SelectedIndex = 0;
				}
			}

			//if the case owner = "" dont' allow to check reassign owner 
			if( currentCase.CaseOwner.Value == "" || currentCase.CaseOwner.Value == "Public")
			{
				actionsCbList.Items[1].Selected = false;
				//because there will be reassign too, no way to edit this 
				this.Page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(@"document.getElementById('actionsCbList_1').disabled = true;")));	
			}

		}
		#endregion


		protected void Page_Load(object sender, System.EventArgs e)
		{
			if( LoadSettings()) //can't show case if no settings are loaded
			{
				LoadCase();
				PopulateForm();
			}

			//need to set default button after loading for IPortal
			StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);

		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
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
		#endregion

		protected void OkButton_Click(object sender, System.EventArgs e)
		{
			//do the escalation

			try
			{
				//read settings from the form
				bool sendEmail = this.actionsCbList.Items[0].Selected;
				bool reassignOwner = this.actionsCbList.Items[1].Selected;
				bool attach = this.actionsCbList.Items[2].Selected;
				bool makeUnread = this.actionsCbList.Items[3].Selected;
				this.cscAccess.Assign( this.currentCase, true, int.Parse( this.status.SelectedValue), this.escalateTo.SelectedValue, this.noteText.Text, sendEmail, reassignOwner, attach, makeUnread);
				this.RegisterStartupScript("closeWnd",SessionVars.ScriptEnclose("window.returnValue=\"1\"; window.close(); "));
			}
			catch( Exception ex)
			{
				this.Response.Write(string.Format("Exception: {0}", ex.Message));
			}

		}


	}
}
