/*
 * Lists the appointments tied to the value passed under "key" on a mobile page, for the logged-in
 * user. Page_Load checks access, sets a back link, and reads the string manager, address book
 * master and current user from session state. It then builds an appointment access object and
 * calls DisplayAppointments. That method writes a count header into an HTML table inside listPanel
 * and hands the list to DisplayApptList, which adds rows for each appointment. The fields set in
 * Page_Load are shared by both display methods, so those methods must run after it.
 */
namespace Valraria.Wireless.Content.Calendar
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.MobileControls;
	using Valraria.Administrator;

	public class AbEntryAppts : System.Web.UI.MobileControls.MobilePage
	{
		protected DeviceSpecific iPhone;
		protected DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel listPanel;
		protected Image backLink;
		protected Image mainLink;
		protected Label lblABSpace;
		protected Image mainABLink;
		protected Label lblOppSpace;
		protected Image mainOppLink;
		protected Label lblCSCasesSpace;
		protected Image mainCSCasesLink;
		protected Image mainCalendarLink;
		protected Label lblCLibrarySpace;
		protected Image mainCLibraryLink;
		protected Label lblDashBoardsSpace;
		protected Image mainDashboardsLink;
		protected System.Web.Profile.DefaultProfile Profile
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
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
		protected System.Web.UI.MobileControls.Form Form1;
		/// <summary>
		/// Holds the value read under "key"; its Value filters the appointment query.
		/// </summary>
		private Encodable CurrentKey;

		Valraria.Data.User CurrentUser;
		Valraria.Data.AppointmentAccess appAccess;
		Valraria.Administrator.StrResourceMgr m_StrMgr;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs before any of the session-state reads below.
			SessionManagement.CheckAccess(this);
			BackLinkManagement.Set( this, "blCalApptsAbEntry"); // for appt details info
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
			CurrentKey = new Encodable(this, "key");
			Valraria.Data.AddressBookMaster ab = SessionManagement.ABMaster(this);
			CurrentUser = SessionManagement.CurrentUser(this);

			// Created on each request from the login string and used only by DisplayAppointments.
			appAccess = ab.CreateAppointmentAccess(SessionManagement.LoginString(this));

			DisplayAppointments();
		}

		private void DisplayAppointments()
		{
			string pageMessage = m_StrMgr.GetString( -1, "MSG_NO_APPTS_FOR_THIS_DATE" );

			listPanel.Content.Controls.Add(new LiteralControl("<table width=\"100%\">"));

			// Reads up to 100 appointments for the current user that match CurrentKey.Value; empty
			// strings and false go to the remaining parameters.
			Valraria.Data.AppointmentList theAppList = appAccess.ReadListSpecial("", CurrentUser.Key, CurrentKey.Value, "", "", false, 100);

			if (theAppList.Count == 0) 
			{
				pageMessage = m_StrMgr.GetString( -1, "MSG_NO_APPTS_FOR_THE_ENTRY" );
			} 
			else 
			{
				// The singular text is set first and is replaced when there is more than one
				// appointment. For example, Count 1 gives "1 <singular>:" and Count 5 gives "5
				// <plural>:".
				pageMessage = string.Format("1 {0}:", m_StrMgr.GetString( -1, "GEN_APPTS_SINGULAR" ) );
				if (theAppList.Count > 1) 
				{
					pageMessage = string.Format("{0} {1}:", theAppList.Count, m_StrMgr.GetString( -1, "GEN_APPTS_PLURAL" ));
				}
			}

			// The header cell spans both columns so it sits above every appointment row.
			listPanel.Content.Controls.Add( new LiteralControl(string.Format("<tr><td colspan=2><b>{0}</b></td></tr>", pageMessage)) );

			DisplayApptList(theAppList);

			listPanel.Content.Controls.Add(new LiteralControl("</table>"));
		}

		private void DisplayApptList(Valraria.Data.AppointmentList appList)
		{
			Image iconImg;
			System.Web.UI.MobileControls.Label dateLabel;
			Link linkText;

			// Each appointment adds two rows: the date and time range, then the optional icon with
			// the linked text.
			foreach (Valraria.Data.Appointment theAppt in appList) 
			{
				iconImg = new Image();
				iconImg.BreakAfter = false;
				iconImg.ImageUrl = MaxData.getIconUrl( theAppt );

				dateLabel = new System.Web.UI.MobileControls.Label();
				dateLabel.BreakAfter = false;
				// Both stored values are parsed with the current culture. The start shows the
				// short date and short time, while the end shows only the short time, joined by
				// "-".
				dateLabel.Text =  DateTime.Parse(theAppt.DateTime.Value).ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern  + " " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern) +
									"-" + DateTime.Parse(theAppt.EndDateTime.Value).ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);

				linkText = new Link();
				linkText.BreakAfter = false;
				// "\r" is dropped and "\n" becomes a space so the text stays on one line, then
				// Common.CutOff is applied with 50.
				linkText.Text = Common.CutOff(theAppt.Text.Value.Replace("\r", "").Replace("\n", " "), 50);
				// The key is URL-encoded before it is placed in the details URL.
				linkText.NavigateUrl = UrlManagement.AppointmentDetailsUrl(Server.UrlEncode(theAppt.Key));

				listPanel.Content.Controls.Add(new LiteralControl("<tr><td nowrap=nowrap valign=top>"));
				listPanel.Content.Controls.Add(dateLabel);
				listPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));

				listPanel.Content.Controls.Add(new LiteralControl("<tr><td  valign=top>&nbsp;&nbsp;&nbsp;"));
				// The icon image is always built, but it is added only when IconType is positive.
				if (theAppt.IconType.Value > 0) 
				{
					listPanel.Content.Controls.Add(iconImg);
					listPanel.Content.Controls.Add(new LiteralControl("&nbsp;"));
				}
			
				listPanel.Content.Controls.Add(linkText);
				listPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before the base OnInit.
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
