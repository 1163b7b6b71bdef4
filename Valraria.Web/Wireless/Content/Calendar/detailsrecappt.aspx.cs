namespace Valraria.Wireless.Content.Calendar
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.MobileControls;
	using Valraria;
	using Valraria.Wireless;
	using Valraria.Wireless.DetailsOutput;
	using Valraria.Wireless.TableOutput;
	using Valraria.Data;
	using Valraria.Administrator;

	public partial class DetailsRecAppt : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
		#region -- UI Controls --
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific devSpec;

		protected System.Web.UI.MobileControls.Panel detailsRecApptPanel;

		protected System.Web.UI.MobileControls.Image backLink;
		protected System.Web.UI.MobileControls.Image mainLink;
	

		protected System.Web.UI.MobileControls.Label lblABSpace;
		protected System.Web.UI.MobileControls.Image mainABLink;	

		protected System.Web.UI.MobileControls.Label lblOppSpace;
		protected System.Web.UI.MobileControls.Image mainOppLink;	
		
		protected System.Web.UI.MobileControls.Label lblCSCasesSpace;
		protected System.Web.UI.MobileControls.Image mainCSCasesLink;			

		protected System.Web.UI.MobileControls.Image mainCalendarLink;

		protected System.Web.UI.MobileControls.Label lblCLibrarySpace;
		protected System.Web.UI.MobileControls.Image mainCLibraryLink;	
		
		protected System.Web.UI.MobileControls.Label lblDashBoardsSpace;
		protected System.Web.UI.MobileControls.Image mainDashboardsLink;

		protected System.Web.UI.MobileControls.Form Form1;
		#endregion
		#region -- Session Data --
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)(Context.ApplicationInstance); }
		}
		#endregion

		/// <summary>
		///	OnLoad used to get user preferences into the control variables,
		///	and to create a new Valraria Access class from which all Valraria 
		///	data are read and written 
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Check session state, throw if no session
			SessionManagement.CheckAccess( this );

			// Registers this page under the name "blCalApptRecDetails" so later pages can link
			// back here. It runs after the access check, so a request with no session stops before
			// anything is recorded.
			BackLinkManagement.Set( this, "blCalApptRecDetails" );

			// get a reference to the string resource
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
					
			// prepare the various Valraria classes used to access data
			PrepareMaxData();

			// display the output
			DisplayDetailsRecAppointment();
		}

		#region -- Valraria data --
		/// <summary>
		/// Must run before DisplayDetailsRecAppointment, which reads through appAccess. The access
		/// is built from the session login string, so it is scoped to the signed-in user.
		/// </summary>
		private void PrepareMaxData()
		{
			appAccess = SessionManagement.ABMaster( this ).CreateAppointmentAccess( 
				SessionManagement.LoginString(this) );
		}
		/// <summary>
		/// If the key matches no appointment, nothing is written to the panel: no title and no
		/// fields.
		/// </summary>
		private void DisplayDetailsRecAppointment()
		{
			// get the currently selected appointment
			if ( !GetCurrentAppt() ){ return; }

			// create an assistant class to help with output
			apptDet = new DetailsOutputAssistant( detailsRecApptPanel, m_StrMgr );
			// Hides any row whose value is empty, so a field that Recurring returns empty for this
			// appointment does not appear.
			apptDet.DoNotShowEmptyRows = true;
			apptDet.DisplayTitle( m_StrMgr.GetString(-1, "GEN_TITLE_REC_DETAILS") );

			// The three rows appear in this order: frequency, occurrence count, then date range.
			apptDet.DisplayField( m_StrMgr.GetString(-1, "FLD_APPT_FREQUENCY"), Recurring.Frequency( CurrentAppt ) );
			apptDet.DisplayField( m_StrMgr.GetString(-1, "FLD_APPT_OCCUR"), Recurring.Occurrence( CurrentAppt ) );
			apptDet.DisplayField( m_StrMgr.GetString(-1, "FLD_APPT_DATE_RANGE"), Recurring.DateRange( CurrentAppt ) );
			// Closes the output that DisplayTitle opened. It is reached only after all fields are
			// added.
			apptDet.DisplayEnd();
		}
		/// <summary>
		/// Returns false and leaves CurrentAppt unchanged when the read finds no match. Only the
		/// first entry of the result is used, so extra matches are ignored.
		/// </summary>
		private bool GetCurrentAppt()
		{
			// get the requested key, and fetch that particular appointment for display
			CurrentKey = new Valraria.Wireless.Encodable( this, "key" );
			
			// read selected appointment (fetch all details)
			AppointmentList result2 = appAccess.ReadListSpecial( 
				CurrentKey.Value, "", "", "", "", false, 0);

			// check to see if we retrieved properly
			if ( result2.Count > 0 )
			{
				CurrentAppt = result2[ 0 ];
				return true;
			}
			return false;
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Raises the Init event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnInit(System.EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The base OnInit is called after InitializeComponent, so any control setup there is
			// done before the Init event is raised.
			base.OnInit(e);
		}
		#endregion

		private void InitializeComponent()
		{	
		}
	}
}
