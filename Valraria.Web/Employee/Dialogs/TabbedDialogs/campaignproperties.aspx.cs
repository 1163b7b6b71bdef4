/*
 * Shows a read-only properties dialog for one campaign, chosen by the "key" request value. During
 * OnInit, localized strings are read from the session's string resource manager and bound to the
 * page. On the first request only, Page_Load opens the database, reads the campaign and fills
 * label and textbox pairs with its type, ID, and the date, time and user of its creation and of
 * its last change. Page_Load relies on m_StrResMgr having been set during OnInit. The Close button
 * answers with a script that closes the browser window.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
	public class CampaignProperties : MaxData, IRequiresSessionState
	{
		protected Label lblBasicProps;
		protected Label lblType;
		protected TextBox txtType;
		protected Label lblID;
		protected TextBox txtID;
		protected Label labelCreationTitle;
		protected Label labelDateCreated;
		protected TextBox fieldDateCreated;
		protected Label labelTimeCreated;
		protected TextBox fieldTimeCreated;
		protected Label labelCreator;
		protected TextBox fieldCreator;
		protected Label labelLastModificationTitle;
		protected Label labelDateModified;
		protected TextBox fieldDateModified;
		protected Label labelTimeModified;
		protected TextBox fieldTimeModified;
		protected Label labelModifiedBy;
		protected TextBox fieldModifiedBy;
		protected Button btnClose;
		protected HtmlForm Form1;

		protected string interfaceStringDialogTitle="";
		protected string interfaceStringCreationDetails="";
		protected string interfaceStringLastModifyDetails="";
		private StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Takes the manager from session key "StringResourceManager" and keeps it in m_StrResMgr
		/// for Page_Load's field labels. Every lookup passes -1 as its first argument. The final
		/// DataBind lets binding expressions in the markup pick up the interfaceString fields set
		/// here.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
			interfaceStringDialogTitle = m_StrResMgr.GetString(-1,"GEN_CAMP_PROP_DIALOG_TITLE");
			interfaceStringCreationDetails = m_StrResMgr.GetString(-1,"GEN_CAMP_PROP_CREATION_DETAILS");
			interfaceStringLastModifyDetails = m_StrResMgr.GetString(-1,"GEN_CAMP_PROP_LAST_MODIFICATION_DETAILS");
			
			//set basic properties label
			lblBasicProps.Text=m_StrResMgr.GetString(-1,"GEN_CAMP_PROP_BASIC_PROPS");

			//set dialog close button label
			btnClose.Text=m_StrResMgr.GetString(-1,"GEN_DIALOG_CLOSE");

			this.DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The fields are filled only on the first request, not on postbacks.
			if (!Page.IsPostBack)
			{
				// Without a key, the dialog is left with empty fields.
				if(Request["key"]==null)
					return;
				try
				{
					base.OpenDB();
				}
				catch
				{
					// A failure to open the database is swallowed, and the page renders with empty
					// fields.
					return;
				}
				Valraria.Data.Campaign   campaign = null;
				// Asks for a list limited to one result by key and takes its first element.
				campaign = Master.CreateCampaignAccess(LoginString).ReadList(Search.KEY(Request["key"]), 1)[0];

				// A type outside the three cases leaves the type pair unset.
				switch((CampaignType)campaign.Type.Value)
				{
					case CampaignType.TYPE_FIXED:
						LoadAPair(lblType,txtType,m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_PROP_TYPE"), m_StrResMgr.GetString(-1,"GEN_CampaignType_FixedDate"));
						break;
					case CampaignType.TYPE_ONGOING:
						LoadAPair(lblType,txtType,m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_PROP_TYPE"), m_StrResMgr.GetString(-1,"GEN_CampaignType_OnGoing"));
						break;
					case CampaignType.TYPE_TRADITIONAL:
						LoadAPair(lblType,txtType,m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_PROP_TYPE"), m_StrResMgr.GetString(-1,"GEN_CampaignType_Traditional"));
						break;
					default:
						break;
				}

				LoadAPair(lblID,txtID, m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_PROP_ID"), campaign.CampaignId.Value);

				//creation
				DateTime temp = DateTime.Parse(ParseMxDateToDateTime(campaign.CreationDate));
				// The stored creation date is converted by ParseMxDateToDateTime, parsed, then
				// split into the current culture's short date and short time.
				LoadAPair(labelDateCreated, fieldDateCreated, m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_PROP_DATE_CREATED"), temp.ToShortDateString());
				LoadAPair(labelTimeCreated, fieldTimeCreated, m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_PROP_TIME_CREATED"), temp.ToShortTimeString());
				// The creator key is resolved to a display name through a user access object.
				LoadAPair(labelCreator, fieldCreator, m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_PROP_CREATOR"), GetUserDisplayNameByKey(this,Master.CreateUserAccess(LoginString), campaign.Creator.Value));
				//last modification
				temp = DateTime.Parse(ParseMxDateToDateTime(campaign.LastUpdateDate));
				// The last-update date takes the same conversion path as the creation date.
				LoadAPair(labelDateModified, fieldDateModified, m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_PROP_DATE_MODIFIED"), temp.ToShortDateString());
				LoadAPair(labelTimeModified, fieldTimeModified, m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_PROP_TIME_MODIFIED"), temp.ToShortTimeString());
				LoadAPair(labelModifiedBy, fieldModifiedBy, m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_PROP_MODIFIED_BY"), GetUserDisplayNameByKey(this,Master.CreateUserAccess(LoginString), campaign.ModifiedBy.Value));
			}
			
		}
		/// <summary>
		/// Sets the caption and value, and gives every value box the same 180-pixel width.
		/// </summary>
		private void LoadAPair(Label label, TextBox tbox, string labelValue, string txtValue)
		{
			label.Text = labelValue;
			tbox.Text = txtValue;
			tbox.Width=Unit.Pixel(180);
		}
		/// <summary>
		/// Returns the text before the first ".", so "10:15:30.250" becomes "10:15:30". A string
		/// with no dot is returned unchanged.
		/// </summary>
		private string TrimThousands(string timeString)
		{
			int index;
			if( (index = timeString.IndexOf(".")) > -1 )
			{
				return timeString.Substring(0,index);//Call for number of characters to the left of the "." in that string
			}
			else
				return timeString;
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// This runs before InitializeComponent and base.OnInit, so the strings and m_StrResMgr
			// are ready before Page_Load.
			SetInterfaceStrings();	  //initialize label and title text for this page
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Writes a client script into the response, which closes the dialog's browser window.
            Response.Write("<script>window.close();</script>");
        }		
	}
}
