/*
 * Shows a mobile confirmation page for deleting one document and carries out the delete when the
 * user confirms. On every request, Page_Load checks session access, loads localized strings from
 * the session's string manager, reads the document and parent keys from the query string, and
 * stops with NoRightsException if the user lacks the document-delete right. On the first request
 * it builds the prompt and a No/Yes choice. On postback it deletes the document if Yes was picked
 * and redirects to the parent page. Otherwise it redirects to the document details.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using System.Web.UI.MobileControls;
using System.Web.SessionState;

namespace Valraria.Wireless.Content.Documents
{
	public class Delete : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel deletePanel;
		protected System.Web.UI.MobileControls.Form Form1;
		/// <summary>
		/// Each key is set only when its query-string parameter is present, so either can stay
		/// null.
		/// </summary>
		private Encodable CurrentKey;
		private Encodable ParentKey;
		private Valraria.Administrator.StrResourceMgr m_StrMgr;
		protected string interfaceStringOk = "";

		protected System.Web.Profile.DefaultProfile Profile {
			get {
				return (System.Web.Profile.DefaultProfile) Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance {
			get {
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}

		/// <summary>
		/// DataBind runs after interfaceStringOk is filled, so data-binding expressions on the page
		/// see the localized OK text.
		/// </summary>
		private void SetInterfaceStrings() {

			m_StrMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"];
			interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
			this.DataBind();
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			// The access check runs before any session lookups or query-string reads below.
			SessionManagement.CheckAccess(this);

			SetInterfaceStrings();

			//Page state variables
			if(Request.QueryString["key"] != null) CurrentKey = new Encodable(this, "key");
			if(Request.QueryString["parentkey"] != null) ParentKey = new Encodable(this, "parentkey");


			// Check access rights 
			if(SessionManagement.CurrentUser(this).Rights.DocumentDelete.Value == false) {
				// The rights check runs on both first load and postback, so a postback cannot skip
				// it.
				throw new NoRightsException(m_StrMgr.GetString(-1,"GEN_DOC_DELETE"));
			}



			// Items are added No then Yes, giving No index 0 and Yes index 1. Selecting index 0
			// makes No the default, so a submit without a change does not delete.
			if (!IsPostBack)
			{
				((Label)deletePanel.Content.FindControl("lblPrompt")).Text =
					m_StrMgr.GetString(-1,"MSG_DOC_DEL_CONFIRM") +
					SessionManagement.GetSessionString(this, "__doc_parentname") + "?";

				((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1,"GEN_TXT_NO"));
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1,"GEN_TXT_YES"));
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex = 0;
			}
			else
			{
				// Index 1 is the Yes item added on the first request.
				if (((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex == 1)
				{
					try {
						//Delete the document
						DocumentAccess da = SessionManagement.ABMaster(this).CreateDocumentAccess(SessionManagement.LoginString(this));
						da.Delete(CurrentKey.Value);
					}
					catch {
						// If creating the access object or deleting throws, the user is sent back
						// to the document details page.
						RedirectToMobilePage(UrlManagement.DocDetailsUrl(CurrentKey, ParentKey));
					}
					RedirectToMobilePage(UrlManagement.DocParentUrl(ParentKey));
				}
				else
					RedirectToMobilePage(UrlManagement.DocDetailsUrl(CurrentKey, ParentKey));
			}
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The designer setup runs before the base initialization.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
	}
}
