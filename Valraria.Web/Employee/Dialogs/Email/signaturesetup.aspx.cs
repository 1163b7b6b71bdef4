using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Valraria.Employee.Dialogs.TabbedDialogs;
using Karamasoft.WebControls.UltimateSpell;
using Karamasoft.WebControls.UltimateEditor;
using Valraria;

namespace Valraria.Employee.Dialogs.Email
{
	public class SignatureSetup : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		#region Protected control references
			protected Karamasoft.WebControls.UltimateEditor.UltimateEditor UltimateEditor1;
			protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
			protected System.Web.UI.WebControls.Label lblOptionsHeader;
			protected System.Web.UI.WebControls.CheckBox chkAutoSig;
			protected System.Web.UI.WebControls.CheckBox chkForForwardReply;
			protected System.Web.UI.WebControls.Button btnOk;
			protected System.Web.UI.WebControls.Button btnCancel;
			protected System.Web.UI.HtmlControls.HtmlForm Form1;
		#endregion
		#region private members
		protected string interfaceStringPageTitle = "";

		private Valraria.Administrator.StrResourceMgr m_StrResMgr; 
		protected new System.Web.Profile.DefaultProfile Profile

		{
			get
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}
		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)(Context.ApplicationInstance);         
			}
		}
		#endregion
		#region helper member functions
		private void SetInterfaceStrings()
		{
			// SetInterfaceStrings runs from OnInit, before Page_Load's session check, so an
			// expired session leaves this null and the GetString calls below throw before the
			// expiry script can be sent.
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

			this.interfaceStringPageTitle		= m_StrResMgr.GetString (-1, "FLD_PREF_SIG_DLG_TITLE");
			this.lblOptionsHeader.Text			= m_StrResMgr.GetString (-1, "FLD_PREF_SIG_LBL_OPTIONS");
			this.chkAutoSig.Text				= m_StrResMgr.GetString (-1, "FLD_PREF_SIG_CHK_ADD");
			this.chkForForwardReply.Text		= m_StrResMgr.GetString (-1, "FLD_PREF_SIG_CHK_SUPPRESS");
			this.btnOk.Text						= m_StrResMgr.GetString (-1, "GEN_DIALOG_OK");
			this.btnCancel.Text					= m_StrResMgr.GetString (-1, "GEN_DIALOG_CANCEL");

			// DataBind is needed here so the page title binding picks up interfaceStringPageTitle,
			// which is only a field and not a control.
			this.DataBind ();
			return;

		}
		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Check that the session is valid.
			if (null == Session["maxAb"]) 
			{
				// With no session the dialog resubmits the form of the window that opened it,
				// returns 'sessionexpired' to that window and closes, so no settings are read or
				// saved.
				Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("var callee = window.dialogArguments; "
																					+"callee.document.forms[0].submit();"
																					+"window.returnValue='sessionexpired'; "
																					+"window.close();"));
				return;
			}

			//Set form default focus
			Form1.DefaultFocus = UltimateEditor1.ClientID;

			//make sure there are no disallowed characters in the editor or spellchecker paths
			UltimateEditor1.CreateFolderSubDirs = "";
			// Empty strings clear every file-operation subfolder setting on each request, so the
			// editor uses none of them.
			UltimateEditor1.DeleteSubDirs = "";
			UltimateEditor1.FileOverwriteSubDirs = "";
			UltimateEditor1.UploadSubDirs= "";
			UltimateEditor1.ViewSubDirs = "";

			//javascript to change the status of chkForForwardReply
			string sScriptForAutoSig = @"
			                if(document.getElementById('chkAutoSig').checked)
			                {
			                    document.getElementById('chkForForwardReply').disabled = false;
			                }
			                else
			                {
			                    document.getElementById('chkForForwardReply').disabled = true;
			                }";

			// Session values are read only on the first request; on postback the editor and
			// checkboxes keep what the user posted, and a reload would overwrite the edits before
			// btnOk_Click reads them.
			if (!IsPostBack) 
			{			
				//settings retrieved from preferences
				this.UltimateEditor1.EditorHtml = Session["_emailsignature"].ToString();
				// These direct casts require the session to hold booleans under these keys; a
				// missing entry or another type throws here.
				this.chkAutoSig.Checked			= (bool)Session["_emailenableAutoSignature"];
				this.chkForForwardReply.Checked = (bool)Session["_emailenableForForwardReply"];
                
				//registering javascript block to enable/disable chkForForwardReply depending on chkAutoSig
				RegisterStartupScript("enableChkForForwardReply", SessionVars.ScriptEnclose(sScriptForAutoSig));

				//registering client-side script which enables/disables the chkForForwardReply
				chkAutoSig.Attributes.Add("onclick", "EnableChkForForwardOnly();");
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings ();
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnOk.Click +=new System.EventHandler(this.btnOk_Click) ;
		}
		#endregion

		#region event handlers
		private void btnCancel_Click( object sender, System.EventArgs e )
		{ 
			jscript.closeDialog(this);
		}

		private void btnOk_Click( object sender, System.EventArgs e )
		{
			//retrieve the document in html format, as well as the settings the user has set
			Session["_emailsignature"]					= UltimateEditor1.EditorHtml;
			// Both checkbox states are stored as entered; the forward/reply flag is saved even
			// when automatic signatures are off and it was disabled on the client.
			Session["_emailenableAutoSignature"]		= chkAutoSig.Checked;
			Session["_emailenableForForwardReply"]		= chkForForwardReply.Checked;

			//close dialog
			jscript.closeDialog(this);
		}

		#endregion

		protected void UltimateEditor1_ToolbarItemRender( object sender, Karamasoft.WebControls.UltimateEditor.ToolbarItemRenderEventArgs e )
		{
			// Only these two toolbar items get client hooks; every other item renders unchanged.
			if  (e.ToolbarItem.ID == "CreateLink")
			{
				//attaching on client side javascript to the CreateLinkEvent
				e.ToolbarItem.OnAfterClick = "CreateLinkAfterClick();";
			}
			else if ( e.ToolbarItem.ID == "InsertImage" )
			{
				//attaching on client side javascript to the InsertImage event
				//(in javascript: if user did not browse and select an image, cancel the event)
				e.ToolbarItem.OnAfterClick = "InsertImageAfterClick();";						
			}
		}
	}
}
