/*
 * Shows a read-only dialog with the creation and last-modification details of one opportunity
 * record. On first load it reads the record whose key comes from the request value "key", then
 * fills label and textbox pairs with localized captions and formatted values. Localized strings
 * come from a string resource manager taken from session during OnInit, which runs before
 * Page_Load uses it. The close button answers with a script that closes the browser window.
 */
namespace Valraria.External.Dialogs.TabbedDialogs
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.SessionState;
	using System.Web.Profile;
	using Valraria.Administrator;
	using Valraria.Data;
	using Valraria.Web;
	using ASP;

	/// <summary>
	/// Opportunity properties dialog
	/// </summary>
	public class OppProperties : MaxData, IRequiresSessionState
	{
		protected HtmlGenericControl pageTitle;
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

		public OppProperties()
		{
		}
		
		protected new DefaultProfile Profile
		{
			get { return (DefaultProfile)Context.Profile; }
		}
		
		protected new global_asax ApplicationInstance
		{
			get { return (global_asax)Context.ApplicationInstance; }
		}

		/// <summary>
		/// Runs on every request, postbacks included, so the plain string fields are set again each
		/// time.
		/// </summary>
		void SetInterfaceStrings()
		{
			pageTitle.InnerText					= m_StrResMgr.GetString (-1, "GEN_OPPT_PROP_DIALOG_TITLE");
			interfaceStringCreationDetails		= m_StrResMgr.GetString (-1, "FLD_OPPT_PROP_CREATION_DETAILS");
			interfaceStringLastModify			= m_StrResMgr.GetString (-1, "FLD_OPPT_PROP_LAST_MODIFY");
			btnClose.Text						= m_StrResMgr.GetString (-1, "GEN_DIALOG_CLOSE");
		}

		protected string interfaceStringDialogTitle			= "";
		protected string interfaceStringCreationDetails		= "";
		protected string interfaceStringLastModify			= "";

		protected void Page_Load(object sender, EventArgs e)
		{
			SetInterfaceStrings ();

			// On postback, which comes from the close button, no record is read again.
			if (!IsPostBack) 
			{
				// Without a key, or if the database cannot be opened, the page renders with empty
				// fields.
				if (Request["key"] == null) 
					return;

				try 
					{ OpenDB (); }
				catch 
					{ return; }

				// Asks for at most one record matching the key and uses the first entry.
				Opportunity opy= Master.CreateOpportunityAccess (LoginString).ReadList (Search.KEY(Request["key"]), 1)[0];

				LoadAPair (labelDateCreated, fieldDateCreated, m_StrResMgr.GetString (-1, "FLD_OPPT_PROP_DATE_CREATED"),	MaxData.ParseMxDateToDate (opy.CreationDate)	);
				// Time values lose their fractional part, so "14:32:05.123" shows as "14:32:05".
				LoadAPair (labelTimeCreated, fieldTimeCreated, m_StrResMgr.GetString (-1, "FLD_OPPT_PROP_TIME_CREATED"),	TrimThousands (opy.CreationDate.TimeValue)		);
				LoadAPair (labelCreator,	 fieldCreator,		m_StrResMgr.GetString (-1, "FLD_OPPT_PROP_CREATOR"),		MaxData.GetUserDisplayNameByKey (this, Master.CreateUserAccess(LoginString), opy.Creator.Value)	);

				LoadAPair (labelDateModified, fieldDateModified,m_StrResMgr.GetString (-1, "FLD_OPPT_DATE_MODIFIED"),		MaxData.ParseMxDateToDate (opy.LastModifyDate)  );
				LoadAPair (labelTimeModified, fieldTimeModified,m_StrResMgr.GetString (-1, "FLD_OPPT_TIME_MODIFIED"),		TrimThousands (opy.LastModifyDate.TimeValue) );
				LoadAPair (labelModifiedBy,	 fieldModifiedBy,	m_StrResMgr.GetString (-1, "FLD_OPPT_MODIFIED_BY"),			MaxData.GetUserDisplayNameByKey (this, Master.CreateUserAccess(LoginString), opy.ModifiedBy.Value) );
			}
		}

		private void LoadAPair (Label label, TextBox tbox, string labelValue, string txtValue)
		{
			label.Text = labelValue;
			tbox.Text = txtValue;
			// Every field gets the same fixed width of 160 pixels.
			tbox.Width = System.Web.UI.WebControls.Unit.Pixel (160);
		}

		private string TrimThousands (string timeString)
		{
			int indexOfDot;

			// Cuts at the first dot; a string without a dot is returned unchanged.
			if ((indexOfDot = timeString.IndexOf(".")) > -1)
				return timeString.Substring (0, indexOfDot);

			return timeString;
		}

		private void InitializeComponent()
		{
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
		}

		protected override void OnInit(EventArgs e)
		{
			// Must run before base.OnInit so the resource manager and click handler are ready
			// before Page_Load.
			InitializeComponent();
			base.OnInit (e);
		}

		private StrResourceMgr m_StrResMgr;
		private void btnClose_Click(object sender, EventArgs e)
		{
			// The script runs in the browser after this response arrives and closes the dialog
			// window.
			Response.Write("<script>window.close();</script>");
		}
	}
}
