/*
 * Dialog page that lets a logged-in user choose which resources belong to the appointment held in
 * session, using two list boxes. Localized strings are loaded from the session string manager
 * during init. On load the page closes itself if no address book is in session; otherwise it
 * builds the data access objects. On the first request it fills the available list and the
 * selected list. Add and Remove move items between the lists across postbacks. OK rebuilds the
 * appointment's resource list from the selected keys and closes the window returning "1", while
 * Cancel returns "0".
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria;
using Valraria.Data;
using Valraria.Administrator;

using Valraria.Dashboard.StaticClasses;
using Valraria.Dashboard.WebControls;

namespace Valraria.Dashboard.Dialogs
{
	/// <summary>
	/// resource selector
	/// </summary>
	public class ResourcesDlg : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ListBox allRes;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Button btnRemove;
		protected System.Web.UI.WebControls.ListBox resList;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		//Strings
		protected string interfaceStringPageTitle = "";
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;

	
		private void SetInterfaceStrings()
		{
			// Expects a string manager already stored under "stringResourceMgr"; OnInit runs this
			// before the designer wiring, so a missing manager fails here.
			m_StrResMgr = (StrResourceMgr)Session["stringResourceMgr"]; 
			interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_REC_PAGE_TITLE");		
			
			btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
		
			// Binds the page so markup expressions such as interfaceStringPageTitle pick up the
			// localized title.
			this.DataBind();
		}

        private AppointmentAccess appAccess;
        private AbEntryAccess abEntryAccess;
        private OptionAccess optionAccess;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // before anything else, make sure user is already logged into dashboard
            String login = "";
            AddressBookMaster addrBook = null;
            // Without "maxAb" the page closes itself and returns early, leaving appAccess null;
            // btnOk_Click checks for that null.
            if (Session["maxAb"] != null) //if no AddressBook objet is set, then we are not logged in
            {
                login = Session["loginString"].ToString();
                addrBook = (AddressBookMaster)Session["maxAb"];
            }
            else //if not logged in, don't refresh!
            {
                Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
                return;
            }			

            #region close button
			// setup javascript for x button
			btnCancel.Attributes.Add("onclick", "window.returnValue='0';window.close()");
			#endregion

			
			// get up dbase stuff
			appAccess = addrBook.CreateAppointmentAccess(login);
			abEntryAccess = addrBook.CreateAbEntryAccess(login);
			optionAccess = addrBook.CreateOptionAccess(login);

			// The sorted user list is handed in from the session cache and then stored back, so it
			// is reused across requests.
			optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();
	
			// Lists load only on the first request; on postbacks the items come from view state,
			// which keeps earlier Add and Remove moves.
			if (!IsPostBack)
			{
				LoadResourcesList();
			}

			JavaScript.SetDefaultButton(this, btnOk.ID);
		}

		private void LoadResourcesList()
		{
			Appointment appt = (Appointment)Session["CurrentAppointment"];
			
			AppMemberList list = appAccess.GetAllResources();
			allRes.DataSource = list;
			allRes.DataValueField = "Key";
			allRes.DataTextField = "DisplayName";
			allRes.DataBind();

			// Moves each resource already on the appointment from the available list to the
			// selected list; keys not returned by GetAllResources are skipped, so OK drops them.
			foreach(AppMember res in appt.Resources)
			{
				ListItem item = allRes.Items.FindByValue(res.Key.ToString());	
				if (item != null)
				{
					resList.Items.Add(item);
					allRes.Items.Remove(item);
				}
			}
		}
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
		
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if (appAccess == null)
				return;
			Appointment appt = (Appointment)Session["CurrentAppointment"];
			AppMemberList list = appt.Resources;
			AppMemberList allRes = appAccess.GetAllResources();

			// Clears the appointment's list and refills it in the order shown in resList, matching
			// each item on its key string; an item with no matching resource is dropped.
			list.Clear();

			for(int i=0; i < resList.Items.Count; ++i)
			{
				for(int j=0; j < allRes.Count; ++j)
				{
					if (allRes[j].Key.ToString() == resList.Items[i].Value)
					{
						list.Add(allRes[j]);
						break;
					}
				}
			}

			// Add with an existing key replaces the stored appointment.
			Session.Add("CurrentAppointment", appt);

			Valraria.Dashboard.StaticClasses.JavaScript.CloseWindow(this, "1");
		}

		protected void btnAdd_Click(object sender, System.EventArgs e)
		{
			// SelectedItem returns the first selected item, so the loop repeats until every
			// selected item is moved; resetting resList's index clears the selection carried over
			// with the moved items.
			while (allRes.SelectedItem != null)
			{
				resList.Items.Add(allRes.SelectedItem);
				allRes.Items.Remove(allRes.SelectedItem);
				resList.SelectedIndex = -1;
			}
		}

		protected void btnRemove_Click(object sender, System.EventArgs e)
		{
			// Mirror of btnAdd_Click, moving selected items back to the available list.
			while (resList.SelectedItem != null)
			{
				allRes.Items.Add(resList.SelectedItem);
				resList.Items.Remove(resList.SelectedItem);
				allRes.SelectedIndex = -1;
			}		
		}
	}
}
