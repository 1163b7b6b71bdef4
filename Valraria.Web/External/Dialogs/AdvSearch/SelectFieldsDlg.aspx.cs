using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Valraria.External;
using Valraria.External.StaticClasses;
using Valraria.Utils;

namespace Valraria.External.Dialogs.AdvSearch
{
	/// <summary>
	/// Dialog for selecting the fields used by the advanced search.
	/// </summary>
	public class SelectFieldsDlg : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden dlgResult;
		protected System.Web.UI.WebControls.ListBox FieldsList;
		protected System.Web.UI.WebControls.PlaceHolder IFramePlaceHolder;
		protected System.Web.UI.WebControls.ListBox SelectedList;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		public string OwnerType = "ABENTRY";
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile ;
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			CancelButton.Attributes.Add ("onclick","doCancel();");
			// The returned value of prepareResultString() decides whether the OK click posts back.
			OkButton.Attributes.Add ("onclick","return prepareResultString();");

			// clear advsearch fields in session
			Session.Add ("advSearchFields","");

			// A missing PortalRootName means the session has expired: ToString() on null throws,
			// and the catch registers doSubmit() to close the dialog.
			try
			{
				// set portal name to allow downloading images
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			}
			catch
			{
				// close
				Page.RegisterStartupScript("SubmitScript",SessionVars.ScriptEnclose("doSubmit();"));
			}
			// OwnerType must be set before the iframe URL is built below; with no ownertype in the
			// query it falls back to ABENTRY.
			SetOwnerType();
			if (IsPostBack)
			{
				// On postback, dlgResult holds the string the client's prepareResultString()
				// built, and it replaces the empty value stored above, so only a submitted dialog
				// leaves a selection.
				Session.Add ("advSearchFields",dlgResult.Value);
				Page.RegisterStartupScript("SubmitScript",SessionVars.ScriptEnclose("doSubmit();"));
			}
			else
			{
				// display iframe with fields list
				IFramePlaceHolder.Controls.Add(new LiteralControl("<iframe src=\"ListOfFields.aspx?ownertype="+HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(OwnerType))+"\" width=\"100%\" height=\"94%\"></iframe>"));
			}
			// Makes Enter in the form trigger OkButton.
			JavaScript.SetDefaultButton(this,OkButton.ID);
		}

		#region utils
		private void SetOwnerType()
		{
			if (Request.QueryString["ownertype"] != null)
			{
				// Upper-cased so a lower-case query value like "abentry" becomes "ABENTRY".
				OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
				return;
			}
			OwnerType = "ABENTRY";
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Raises the Init event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnInit(EventArgs e)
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
		#endregion
	}
}
