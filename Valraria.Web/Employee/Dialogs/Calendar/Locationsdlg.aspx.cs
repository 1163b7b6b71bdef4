/*
 * Lets the user replace the location of the appointment held in session with one typed value.
 * OnInit loads localized labels and binds data before the OK handler is wired. On load the page
 * needs the address book master in session; without it, it emits a script to close the window and
 * stops. Otherwise it builds the appointment, entry and option data access objects for the
 * logged-in account type, and refreshes the cached sorted user list. OK stores the entry and
 * closes the dialog with "1", while Cancel sets '0' and closes in the browser.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria;

namespace Valraria.Employee.Dialogs.Calendar
{
	/// <summary>
	/// LocationsDlg 的摘要说明
	/// </summary>
	public partial class LocationsDlg : System.Web.UI.Page,IRequiresSessionState
	{
		private Administrator.StrResourceMgr m_StrResMgr;
		protected string interfaceStringPageTitle = "";
		protected string interfaceStringEnterVal = "";
		private Data.AppointmentAccess appAccess;
		private Data.AbEntryAccess abEntryAccess;
		private Data.OptionAccess optionAccess;				

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			string strAcType="";
            Data.AddressBookMaster eaAbMasterAccess = null;

			if(Session["maxAb"] != null)
			{
				// The account type returned here is passed to each Create*Access factory below.
				strAcType = UserAccess.CheckLogin(this);
                eaAbMasterAccess = (Data.AddressBookMaster)Session["maxAb"];
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			}
			else 
			{
                Page.RegisterStartupScript("", "<script language=javascript> window_close(); </script>");
                // Returning here keeps the code below from using the null master.
                return;
			}

			btnCancel.Attributes.Add("onclick", "window.returnValue='0';window.close()");

			appAccess = eaAbMasterAccess.CreateAppointmentAccess(strAcType);
			abEntryAccess = eaAbMasterAccess.CreateAbEntryAccess(strAcType);
			optionAccess = eaAbMasterAccess.CreateOptionAccess(strAcType);
			// Seeds the option access from the session cache, then writes its list back, so the
			// list carries over between requests.
			optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();
			
			Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton( this, btnOk.ID );
		}
		
		/// <summary>
		/// Reads the resource manager from session, so the session must already hold it when OnInit
		/// runs.
		/// </summary>
		private void SetInterfaceStrings()
		{		
			// Get string res manager reference.
			m_StrResMgr = (Administrator.StrResourceMgr)Session["StringResourceManager"];

			// Page strings
			interfaceStringPageTitle  = m_StrResMgr.GetString( -1, "GEN_LOCATION_PAGE_TITLE" );
			interfaceStringEnterVal	= m_StrResMgr.GetString( -1, "GEN_LOCATION_ENTER_VALUE" );

			// Button strings
			btnOk.Text		= m_StrResMgr.GetString( -1, "GEN_DIALOG_OK" );
			btnCancel.Text	= m_StrResMgr.GetString( -1, "GEN_DIALOG_CANCEL" );

			// DataBind.
			DataBind();
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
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

		private void btnOk_Click(object sender, System.EventArgs e)
		{				
			// Whitespace-only input counts as empty and shows the alert; a nonempty entry is
			// stored untrimmed.
			if (newLocation.Text.Trim().CompareTo(string.Empty) != 0)
			{		
				Data.Appointment app = (Data.Appointment) Session["CurrentAppointment"];
				Data.LocationList listLocs = app.Locations;
		
				// Clear old location list
				listLocs.Clear();

				// Add new location
				listLocs.Add(newLocation.Text);

				// Session.Add overwrites the existing key, storing the appointment whose list now
				// holds just the one location.
				Session.Add("CurrentAppointment", app);

				// "1" tells the opener that OK was used, as opposed to the '0' that Cancel sets.
				StaticClasses.JavaScript.CloseWindow(this, "1");
				return;
			}
			else
				SessionVars.Alert(this, m_StrResMgr.GetString( -1, "MSG_EXP_LOCATION_EMPTY" ));
		}
	}
}
