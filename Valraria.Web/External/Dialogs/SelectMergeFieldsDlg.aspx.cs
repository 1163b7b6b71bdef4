/*
 * Shows a merge-field picker page that embeds MergeFieldList.aspx in an iframe, passing along the
 * numeric owner type read from the query string. On first load it builds the iframe; on postback
 * it only registers a startup script that calls the client-side doSubmit(). The portal folder for
 * images is taken from session state, and SetOwnerType must run before the iframe URL is built.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace Valraria.External.Dialogs
{
	public class SelectMergeFieldsDlg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.WebControls.ListBox FieldsList;
		protected System.Web.UI.WebControls.PlaceHolder IFramePlaceHolder;
		protected System.Web.UI.WebControls.TextBox SelectedMergeField;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		public int m_iOwnerType;

		protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
		protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			CancelButton.Attributes.Add("onclick","doCancel();");

			try
			{
                // If the session entry is missing, ToString throws and the catch registers the
                // same submit script used on postback.
                Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			}
			catch 
			{
				// Reusing the key "SubmitScript" means a postback registers the script only once.
				this.Page.RegisterStartupScript("SubmitScript", SessionVars.ScriptEnclose("doSubmit();")); 
			}

			SetOwnerType();	

			if (IsPostBack)
			{
				this.Page.RegisterStartupScript("SubmitScript", SessionVars.ScriptEnclose("doSubmit();")); 
			}
			else
			{

				// For example, ownertype=3 gives src "MergeFieldList.aspx?ownertype=3".
				IFramePlaceHolder.Controls.Add (new LiteralControl("<iframe src=\"MergeFieldList.aspx?ownertype=" + m_iOwnerType.ToString() + "\" width=\"100%\" height=\"94%\"></iframe>"));
			}
			
			Valraria.External.StaticClasses.JavaScript.SetDefaultButton (this, OkButton.ID);

		}



		private void  SetOwnerType()
		{
			// A missing or non-integer value such as "abc" falls back to 0.
			if (Request.QueryString["ownertype"]!=null)
			{
				try
				{
					m_iOwnerType= int.Parse(Request.QueryString["ownertype"].ToString());
				}
				catch (System.Exception)
				{
					m_iOwnerType=0;
				}			
			}
			else
				m_iOwnerType=0;		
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
		}
		#endregion


	}
}
