/*
 * Shows a confirmation prompt for deleting one address-book entry named by the "key" query
 * parameter, and deletes it on postback. Page_Load checks access and loads localized strings, then
 * reads the entry to get its display name and, for a contact, its parent key. The first request
 * fills the prompt and a No/Yes list. A postback with Yes deletes the entry and redirects to the
 * parent's details or the after-delete page; otherwise it returns to the entry's details.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.MobileControls;
using System.Web.UI.HtmlControls;
using System.Text;

using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Wireless.Content.ABook
{
	public  class Delete : System.Web.UI.MobileControls.MobilePage
	{
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel deletePanel;
		protected System.Web.UI.MobileControls.Form Form1;
		
		/// <summary>
		/// Text for the OK button, set in SetInterfaceStrings and applied by the DataBind call
		/// there.
		/// </summary>
		protected string interfaceStringDelOk = "";
		Encodable CurrentKey;
		private StrResourceMgr	m_StrMgr; 


		private void SetInterfaceStrings()
		{
			m_StrMgr = (StrResourceMgr)(this.Session["StringResourceManager"]);

			// Stores the session's string manager in m_StrMgr, which the later GetString calls in
			// Page_Load use, so this must run before them.
			interfaceStringDelOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
			
			this.DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			SessionManagement.CheckAccess(this);
			SetInterfaceStrings();
			BackLinkManagement.SetSubst(this);

			// With no matching entry, the prompt shows "Undefined", and an empty ParentKey sends
			// the user to the after-delete page.
			string Name = "Undefined";
			string ParentKey = "";

			AbEntryAccess aea = SessionManagement.ABMaster(this).CreateAbEntryAccess(SessionManagement.LoginString(this));
			if (Request.QueryString["key"] != null)
			{
				CurrentKey = new Encodable(this, "key");
				if (CurrentKey != null)
				{
					if(!SessionManagement.CurrentUser(this).Rights.AbEntryDelete.Value)
						throw new NoRightsException(m_StrMgr.GetString( -1, "MSG_ABOOK_DEL_ENTRIES") );
				}

				// Double quotes are removed so the key cannot close the quoted KEY("...")
				// expression, e.g. ab"c becomes abc; only the first returned entry is used.
				AbEntryList entries = aea.ReadList("KEY(\"" + CurrentKey.Value.Replace("\"", "") + "\")", 0);
				foreach(AbEntry entry in entries)
				{
					Name = entry.FullName.ToString();
					// Compares the exact runtime type name, so only objects whose type is exactly
					// Contact supply a parent key.
					if(entry.GetType().ToString().CompareTo("Valraria.Data.Contact") == 0)
					{
						// the parent key used to redirect back to the parent detail screen.
						Contact c = (Contact)entry;
						ParentKey = c.ParentKey.Value;
					}
					break;
				}
					
			}

			// No is added first and selected, so the default is to keep the entry.
			if(!IsPostBack) {
				((Label)deletePanel.Content.FindControl("lblPrompt")).Text = string.Format(m_StrMgr.GetString(-1, "MSG_ABOOK_DEL_CONFIRM"), Name);
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_NO"));
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_YES"));
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex = 0;
			}
			else {
				// Index 1 is Yes, because of the order the items were added.
				if(((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex == 1)
				{
					try
					{
						aea.Delete(CurrentKey.Value);
					}
					catch
					{
						RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(CurrentKey.Encoded));	
					}
					// The raw parent key is URL-encoded here, while the other redirects use the
					// key's already encoded form.
					if(ParentKey.Length > 0)
						RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(Server.UrlEncode(ParentKey)));	
					else
						RedirectToMobilePage(UrlManagement.AbEntryAfterDeletePageUrl(this));	
				}
				else
				{
					RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(CurrentKey.Encoded));	
				}
			}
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
	}

}
