/*
 * Shows a read-only properties dialog for one CS case: when it was created and last modified, and
 * by whom. OnInit loads localized strings from the session's resource manager and binds them
 * before Page_Load runs. On the first request, Page_Load reads the case named by the request's
 * "key" value and fills each label and textbox pair through LoadAPair. The Close button answers
 * with a script that closes the browser window.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

using Valraria.Administrator;
using Valraria.Data;
using Valraria.Addins.Outlook;
using Valraria.Web;
using Valraria.Web.Utils;


namespace Valraria.Employee.Dialogs.TabbedDialogs
{
	public class CSProperties : MaxData, System.Web.SessionState.IRequiresSessionState
	{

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
		protected HtmlForm Form1;
		protected Button btnClose;

		/// <summary>
		/// Set in SetInterfaceStrings during OnInit; Page_Load reads labels through it, so that
		/// order must hold.
		/// </summary>
		private StrResourceMgr m_StrResMgr;
		private CSCase CurrentEntry;

		protected  string
			interfaceStringDialogTitle = "",
			interfaceStringCreationDetails = "",
			interfaceStringLastModifyDetails = "";

		protected new   System.Web.Profile.DefaultProfile Profile  { get { return (   System.Web.Profile.DefaultProfile) this.Context.Profile; }}
		protected new   ASP.global_asax ApplicationInstance { get { return (   ASP.global_asax) this.Context.ApplicationInstance; }}

		private void SetInterfaceStrings()
		{
			// From the resource manager
			this.m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"] ;
			interfaceStringDialogTitle			= m_StrResMgr.GetString ( -1,   "GEN_CS_PROP_DIALOG_TITLE"  );
			interfaceStringCreationDetails		= m_StrResMgr.GetString ( -1,   "GEN_CAMP_PROP_CREATION_DETAILS"  );
			interfaceStringLastModifyDetails	= m_StrResMgr.GetString ( -1,   "GEN_CAMP_PROP_LAST_MODIFICATION_DETAILS"  );
			btnClose.Text	                    = m_StrResMgr.GetString ( -1,   "GEN_DIALOG_CLOSE"  );
			// Evaluates the page's data-binding expressions so they pick up the strings just
			// assigned.
			DataBind();
		}



		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Fields are filled only on the first request; a postback such as Close does not
			// re-read the case.
			if (!IsPostBack == true)
			{
				// Without a key the page renders with empty fields.
				if (this.Request["key"] == null)
				{
					return;
				}

				// If the database cannot be opened, the page also renders with empty fields.
				try
				{
					OpenDB();
				}
				catch
				{
					return;
				}

				// Reads the case whose key matches the request's "key" value and uses the first
				// entry of the returned list.
				CurrentEntry = Master.CreateCSCaseAccess(LoginString).ReadList(Search.KEY(this.Request["key"]), 1)[0];
				// Load creationDate/time
				DateTime tempCreationDT = DateTime.Parse(MaxData.ParseMxDateToDateTime(CurrentEntry.CreationDate));
				// The date and the time come from one parsed value, shown in the current thread
				// culture's short formats.
				LoadAPair(labelDateCreated, fieldDateCreated, m_StrResMgr.GetString( -1, "FLD_CAMP_PROP_DATE_CREATED" ), tempCreationDT.ToShortDateString());
				LoadAPair(labelTimeCreated, fieldTimeCreated, m_StrResMgr.GetString( -1, "FLD_CAMP_PROP_TIME_CREATED" ), tempCreationDT.ToShortTimeString());
				// Load Creator
				LoadAPair(labelCreator, fieldCreator, m_StrResMgr.GetString( -1, "FLD_CAMP_PROP_CREATOR" ),
					GetUserDisplayNameByKey(this, Master.CreateUserAccess(LoginString), CurrentEntry.Creator.Value ));
				// Load ModifyDate/time
				DateTime tempModifyDT = DateTime.Parse(MaxData.ParseMxDateToDateTime(CurrentEntry.LastModifyDate));					
				LoadAPair(labelDateModified, fieldDateModified, m_StrResMgr.GetString( -1, "FLD_CAMP_PROP_DATE_MODIFIED" ), tempModifyDT.ToShortDateString());
				LoadAPair(labelTimeModified, fieldTimeModified, m_StrResMgr.GetString( -1, "FLD_CAMP_PROP_TIME_MODIFIED" ), tempModifyDT.ToShortTimeString());
				// Load Modifier
				LoadAPair(labelModifiedBy, fieldModifiedBy, m_StrResMgr.GetString( -1, "FLD_CAMP_PROP_MODIFIED_BY" ),
					GetUserDisplayNameByKey(this, Master.CreateUserAccess(LoginString), CurrentEntry.ModifiedBy.Value ));
			}
		}

		private void LoadAPair(Label label, TextBox tbox, string labelValue, string txtValue)
		{
			label.Text = labelValue;
			tbox.Text = txtValue;
			// Every field gets the same fixed width of 160 pixels.
			tbox.Width = Unit.Pixel(160);
		}

		/// <summary>
		/// Cuts the string at the first dot, so "12:30:45.123" becomes "12:30:45"; a string with no
		/// dot is returned unchanged.
		/// </summary>
		private string TrimThousands(string timeString)
		{
			int miliSecPos = timeString.IndexOf(".");
			if (miliSecPos > -1)
				return timeString.Substring(0, miliSecPos);
			else
				return timeString;
		}

		protected override void OnInit(EventArgs e)
		{
			// Runs before Page_Load, so the resource manager is ready when the fields are filled.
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
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

		}

		/// <summary>
		/// Close the dialog.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// The inline script runs in the browser and closes the dialog window.
			Response.Write("<script>window.close();</script>");
		}
	}
}
