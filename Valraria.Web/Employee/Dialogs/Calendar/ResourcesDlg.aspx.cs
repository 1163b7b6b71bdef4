/*
 * ASP.NET dialog page for choosing which resources belong to the appointment stored in session.
 * OnInit loads localized button text from the session's string resource manager. Page_Load then
 * checks the session, builds access objects from the session's address book master and, on the
 * first request only, fills the two list boxes. Add and Remove move selected items between the
 * lists across postbacks. OK writes the chosen set back into the session appointment and closes
 * the window with "1"; Cancel closes it on the client with '0'.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.Calendar
{
	/// <summary>
	/// This dialog is used to select the resources for an appointment.
	/// </summary>
	public class ResourcesDlg : System.Web.UI.Page
	{
		protected					string						interfaceStringPageTitle = "";
		
		protected					System.Web.UI.WebControls.ListBox			allRes;
		protected					System.Web.UI.WebControls.Button			btnAdd;
		protected					System.Web.UI.WebControls.Button			btnRemove;
		protected					System.Web.UI.WebControls.ListBox			resList;
		protected					System.Web.UI.WebControls.Button			btnOk;
		protected					System.Web.UI.WebControls.Button			btnCancel;
		protected					System.Web.UI.HtmlControls.HtmlForm			Form1;
		
		private						StrResourceMgr						m_StrResMgr;
		private						AppointmentAccess				appAccess;
		private						AbEntryAccess					abEntryAccess;
		private						OptionAccess					optionAccess;

		#region Private Methods

		private void SetInterfaceStrings()
		{
			m_StrResMgr			= (StrResourceMgr)Session["StringResourceManager"];
			interfaceStringPageTitle	= m_StrResMgr.GetString(-1, "GEN_REC_PAGE_TITLE");
			btnOk.Text					= m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text				= m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			// Binds page-level expressions such as interfaceStringPageTitle, which only get their
			// values from the assignments just above.
			DataBind();
		}
		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			AddressBookMaster maxAb	= null;
			String username			= "";

			if (Session["maxAb"] != null)
			{
				username	= UserAccess.CheckLogin( this );	// first - verify login.
				maxAb = (AddressBookMaster)Session["maxAb"];					
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			}
			else
			{
				// Without maxAb the page returns early, so appAccess and the other access fields
				// stay null; btnOk_Click checks for that.
				this.Page.RegisterStartupScript("", "<script language=javascript> window_close(); </script>" );
				return;
			}

			btnCancel.Attributes.Add("onclick", "window.returnValue='0';window.close();return false;");

			appAccess		= maxAb.CreateAppointmentAccess(username);
			abEntryAccess	= maxAb.CreateAbEntryAccess(username);
			optionAccess	= maxAb.CreateOptionAccess(username);
			// The sorted user list travels through the session: it is seeded from the cache and
			// then stored back for the next request.
			optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();

			if (IsPostBack == false)
			{
				// The lists are filled only on the first request; on postbacks their items come
				// back from view state, with earlier moves kept.
				LoadResourcesList();
			}

			JavaScript.SetDefaultButton(this, btnOk.ID);
		}

		private static void SetListIndex(ListBox list)
		{
			if(list.SelectedIndex > list.Items.Count - 1)
			{
				list.SelectedIndex = list.SelectedIndex - 1;
			}
			else if(list.Items.Count > 0)
			{
				list.SelectedIndex = 0;
			}
			else
			{
				list.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Binds every resource with Key as the item value, then moves each resource already on the
		/// appointment into resList. As a result each resource appears in only one list.
		/// Appointment resources whose key is not in the full list are left out.
		/// </summary>
		private void LoadResourcesList()
		{
			Appointment currentAppointment	= (Appointment)Session["CurrentAppointment"];
			AppMemberList allResources		= appAccess.GetAllResources();

			allRes.DataSource		= allResources;
			allRes.DataValueField	= "Key";
			allRes.DataTextField	= "DisplayName";
			allRes.DataBind();

			foreach(AppMember appMember in currentAppointment.Resources)
			{
				ListItem item = allRes.Items.FindByValue(appMember.Key.ToString());
				if(item != null)
				{
					resList.Items.Add(item);
					allRes.Items.Remove(item);
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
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
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
		}
		#endregion

		/// <summary>
		/// Clears the appointment's own Resources list and refills it with objects from a fresh
		/// GetAllResources call. Entries are matched by key string, in resList order. A resList
		/// value with no match is skipped.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if (appAccess == null)
				return;
			Appointment currentAppointment = (Appointment)Session["CurrentAppointment"];
			AppMemberList currentList = currentAppointment.Resources;
			AppMemberList allResources = appAccess.GetAllResources();
			currentList.Clear();

			for(int i = 0; i < resList.Items.Count; i++)
			{
				for(int j = 0; j < allResources.Count; j++)
				{
					if(allResources[j].Key.ToString() == resList.Items[i].Value)
					{
						currentList.Add(allResources[j]);
						break;
					}
				}
			}

			Session.Add("CurrentAppointment", currentAppointment);
			JavaScript.CloseWindow(this, "1");
		}

		protected void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Removing the current SelectedItem exposes the next selected one, so a
			// multi-selection moves one item per pass. Clearing the target selection stops moved
			// items from arriving selected.
			while(allRes.SelectedItem != null)
			{
				resList.Items.Add(allRes.SelectedItem);
				allRes.Items.Remove(allRes.SelectedItem);
				resList.SelectedIndex = -1;
			}
		}

		protected void btnRemove_Click(object sender, System.EventArgs e)
		{
			while(resList.SelectedItem != null)
			{
				allRes.Items.Add(resList.SelectedItem);
				resList.Items.Remove(resList.SelectedItem);
				allRes.SelectedIndex = -1;
			}
		}
	}
}
