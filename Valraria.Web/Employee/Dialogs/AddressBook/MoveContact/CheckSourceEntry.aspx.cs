/*
 * Checks, for a move-contact dialog, whether the address book entry named by the sourceKey query
 * value is a contact, and answers through a client script that closes the window. OnInit first
 * loads localized strings from the session's resource manager. Page_Load then checks the login and
 * builds entry access from the session's address book and login string. Finally it asks
 * CheckEntry, which looks the entry up through GetEntryByKey.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Employee.Dialogs.AddressBook.MoveContact
{
	public class CheckSourceEntry : System.Web.UI.Page
	{
		protected HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Panel panelExpiredSession;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		private string LoginString;
		private AddressBookMaster abMaster;
		private AbEntryAccess abAccess;
		private StrResourceMgr m_StrResMgr;
		protected string interfaceStringDialogTitle = ""; 
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";
		protected new DefaultProfile Profile
		{
			get 
			{ 
				return (DefaultProfile)this.Context.Profile; 
			}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			interfaceStringExpireReason   = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_MOVE_CONTACT");

		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// If the login check throws, the expired-session panel is shown, and no entry
				// lookup or closing script runs.
				LoginString = UserAccess.CheckLogin(this);

			}
			catch
			{
				this.panelExpiredSession.Visible = true;
				return;
			}
			
			abMaster = (AddressBookMaster) Session["maxAb"];
			// The entry access is created with the session's login string, not with the value
			// returned by the login check above.
			LoginString = Session["loginString"].ToString(); 
			abAccess = abMaster.CreateAbEntryAccess(LoginString);

			if(CheckEntry())
			{
				// Both branches register under the key closeme, and only the success branch sets
				// returnValue to '1' before closing.
				ClientScript.RegisterClientScriptBlock(this.GetType(), "closeme", "<script language=javascript>window.returnValue='1'; window_close('1');</script>");
			}
			else
			{
				ClientScript.RegisterClientScriptBlock(this.GetType(), "closeme", "<script language=javascript>alert('" + m_StrResMgr.GetString(-1, "MSG_MOVE_CONTACT_SOURCE_NOT_CONTACT") + "'); window_close();</script>");
			}

		}

		private bool CheckEntry()
		{
			try
			{
				// A missing sourceKey makes ToString throw on null, and the catch below turns that
				// into an alert and a false result.
				string key = Request.QueryString["sourceKey"].ToString();
				Valraria.Data.AbEntry entry = GetEntryByKey(key);
				if(! MaxData.IsContact(entry))
				{
					return false;
				}
				
				return true;

			}
			catch(Exception ex)
			{
				SessionVars.Alert(this, ex.ToString());
			}

			return false;
		}

		private Valraria.Data.AbEntry GetEntryByKey(string key)
		{
			AbEntryList entries = abAccess.ReadList(Search.KEY(key));
			if(entries.Count > 0)
			{
				return entries[0];
			}
			// With no match, a new empty entry is returned, so CheckEntry's contact test decides
			// on that entry.
			return new AbEntry();
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// Runs before Page_Load, so m_StrResMgr is already set when Page_Load builds the alert
			// text from it. An expired session holds none, and Page_Load shows the expired-session
			// panel instead.
			if (Session["StringResourceManager"] != null)
				SetInterfaceStrings(); 
			this.InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
