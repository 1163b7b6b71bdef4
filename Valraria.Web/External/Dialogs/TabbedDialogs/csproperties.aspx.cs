/*
 * Fills a read-only properties dialog with the creation and last-modification date, time and user
 * of one customer service case, chosen by the "key" query-string value. OnInit pulls the string
 * resource manager from session before Page_Load runs, and Page_Load uses it to localise the
 * dialog text and every field label. Values are loaded only on the first request; on postback, the
 * text boxes keep their posted values. The Close button posts back and returns a script that
 * closes the browser window.
 */
namespace Valraria.External.Dialogs.TabbedDialogs
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Administrator;
	using Valraria.Addin;
	using Valraria;
	using Valraria.Web;
	using Valraria.Data;
	using Valraria.Common;
	using System.Web.SessionState;

	/// <summary>
	/// Shows the creation and last modification details of a customer service case.
	/// </summary>
	public class CSProperties : MaxData, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Label	labelCreationTitle;
		protected System.Web.UI.WebControls.Label	labelDateCreated;
		protected System.Web.UI.WebControls.TextBox	fieldDateCreated;
		protected System.Web.UI.WebControls.Label	labelTimeCreated;
		protected System.Web.UI.WebControls.TextBox	fieldTimeCreated;
		protected System.Web.UI.WebControls.Label	labelCreator;
		protected System.Web.UI.WebControls.TextBox	fieldCreator;
		protected System.Web.UI.WebControls.Label	labelLastModificationTitle;
		protected System.Web.UI.WebControls.Label	labelDateModified;
		protected System.Web.UI.WebControls.TextBox	fieldDateModified;
		protected System.Web.UI.WebControls.Label	labelTimeModified;
		protected System.Web.UI.WebControls.TextBox	fieldTimeModified;
		protected System.Web.UI.WebControls.Label	labelModifiedBy;
		protected System.Web.UI.WebControls.TextBox	fieldModifiedBy;
		protected System.Web.UI.WebControls.Button	btnClose;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;	

		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringCreationDetails = "";
		protected string interfaceStringLastModifyDetails = "";

		/// <summary>
		/// Taken from session in InitializeComponent during OnInit, so it is set before Page_Load
		/// calls SetInterfaceStrings.
		/// </summary>
		StrResourceMgr	m_StrResMgr;
		/// <summary>
		/// Only the first row that ReadList returns for the requested key.
		/// </summary>
		CSCase			CurrentEntry;

		/// <summary>
		/// Gives typed access to the request's profile by casting Context.Profile.
		/// </summary>
		protected new global::System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (global::System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		/// <summary>
		/// Gives typed access to the running application object by casting
		/// Context.ApplicationInstance.
		/// </summary>
		protected new global::ASP.global_asax ApplicationInstance
		{
			get
			{
				return (global::ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		/// <summary>
		/// This method makes all the calls necessary to get strings
		/// for the dialog from the String Resource Database
		/// </summary>
		private void SetInterfaceStrings()
		{
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_CS_PROP_DIALOG_TITLE");
			interfaceStringCreationDetails = m_StrResMgr.GetString(-1, "GEN_PROP_CREATION_DETAILS");
			interfaceStringLastModifyDetails = m_StrResMgr.GetString(-1, "GEN_PROP_LAST_MODIFICATION_DETAILS");
			btnClose.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, including postbacks, so the title and button text are set
			// each time.
			SetInterfaceStrings();
			if ( !this.IsPostBack )
			{
				// This page accepts the key of the current entry in querystring
				if ( this.Request["key"] == null )
					return;
				// If the database cannot be opened, the exception is swallowed and the page
				// renders with empty fields.
				try
				{
					this.OpenDB();
				}
				catch
				{
					return;
				}
				// Asks ReadList for at most one case matching the key and keeps the first one.
				CurrentEntry = Master.CreateCSCaseAccess(LoginString).ReadList(Search.KEY(Request["key"]) ,1)[0];

				LoadAPair(labelDateCreated, fieldDateCreated, m_StrResMgr.GetString(-1, "FLD_OPPT_PROP_DATE_CREATED"),
					MaxData.ParseMxDateToDate(CurrentEntry.CreationDate));
				LoadAPair(labelTimeCreated, fieldTimeCreated, m_StrResMgr.GetString(-1, "FLD_OPPT_PROP_TIME_CREATED"),
					TrimThousands(CurrentEntry.CreationDate.TimeValue));
				// Turns the stored creator user key into a display name through the user access
				// object.
				LoadAPair(labelCreator, fieldCreator, m_StrResMgr.GetString(-1, "FLD_OPPT_PROP_CREATOR"),
					MaxData.GetUserDisplayNameByKey(this, Master.CreateUserAccess(LoginString), CurrentEntry.Creator.Value));
				LoadAPair(labelDateModified, fieldDateModified, m_StrResMgr.GetString(-1, "FLD_OPPT_DATE_MODIFIED"),
					MaxData.ParseMxDateToDate(CurrentEntry.LastModifyDate));
				LoadAPair(labelTimeModified, fieldTimeModified, m_StrResMgr.GetString(-1, "FLD_OPPT_TIME_MODIFIED"),
					TrimThousands(CurrentEntry.LastModifyDate.TimeValue));
				LoadAPair(labelModifiedBy, fieldModifiedBy, m_StrResMgr.GetString(-1, "FLD_OPPT_MODIFIED_BY"),
					MaxData.GetUserDisplayNameByKey(this, Master.CreateUserAccess(LoginString), CurrentEntry.ModifiedBy.Value));
			}
		}

		/// <summary>
		/// Puts the localised caption on the label and the value in the text box, and gives each
		/// box the same 160-pixel width so the columns line up.
		/// </summary>
		private void LoadAPair(Label label, TextBox tbox, string labelValue, string txtValue)
		{
			label.Text = labelValue ;
			tbox.Text = txtValue ;
			tbox.Width = Unit.Pixel(160);
		}

		/// <summary>
		/// Drops everything from the first dot on, so a time value such as "14:05:33.250" is shown
		/// as "14:05:33". A string with no dot is returned unchanged.
		/// </summary>
		private string TrimThousands(string timeString)
		{
			int index ;
			if ((index = timeString.IndexOf(".")) > -1)
				return timeString.Substring(0, index);
			else
				return timeString;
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Output is written straight into the response, so the browser runs window.close()
			// when it loads the postback reply.
			Response.Write("<script>window.close();</script>");
		}
	}
}
