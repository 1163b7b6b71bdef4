using Valraria.Data;
using System;
using System.Web.SessionState;

namespace Valraria.Employee.Dialogs.Calendar
{
	/// <summary>
	/// To simplify the DLGAPPOINTMENT javascript conflict detection routine, the code now stores information used on
	/// the client-side to work out whether changes have been made.  This way, a CC item is only added in the case of
	/// changes to date (but not time) or participant list or location that wouldn't otherwise require opening the
	/// Appointment
	/// </summary>
	public class AppointmentCCData
	{
		public string StartDate;
		public string EndDate;
		public AppMemberList Users;
		public string Location;

		private const string SessionTag = "__AppointmentCCData";

		/// <summary>
		/// Dates are held as the strings MaxData produces so that Compare can match them against
		/// the short date plus short time text.
		/// </summary>
		public void Store(HttpSessionState oSession, Appointment oAppointment)
		{
			StartDate = MaxData.ParseMxDateToDateTime(oAppointment.DateTime);
			EndDate = MaxData.ParseMxDateToDateTime(oAppointment.EndDateTime);

			Users = oAppointment.Users;
			Location = "";
			if (oAppointment.Locations.Count > 0)
			{
				object location = oAppointment.Locations[0];
				// A location can be an AppMember, whose display name is used, or a plain string.
				// Any other type makes the cast throw.
				if (location.GetType().ToString().CompareTo("Valraria.Data.AppMember") == 0)
				{
					AppMember locationMember = (AppMember)oAppointment.Locations[0];
					Location = locationMember.DisplayName;
				}
				else
				{
					Location = (string)location;
				}
			}
			
			oSession.Add(SessionTag, this);
		}

		/// <summary>
		/// Throws if Store has not run in this session, because the session entry is then null.
		/// </summary>
		private void Retrieve(HttpSessionState oSession)
		{
			AppointmentCCData Stored = (AppointmentCCData)oSession[SessionTag];

			StartDate = Stored.StartDate;
			EndDate = Stored.EndDate;
			Location = Stored.Location;
			Users = Stored.Users;
		}

		public void Clear(HttpSessionState oSession)
		{
			oSession.Remove(SessionTag);
		}

		/// <summary>
		/// Compares the currently stored object against details supplied by caller;
		/// returns true if they are the same
		/// </summary>
		/// <param name="oSession"></param>
		/// <param name="dtStart"></param>
		/// <param name="dtEnd"></param>
		/// <param name="newUsers"></param>
		/// <param name="sLocation"></param>
		/// <returns></returns>
		public bool Compare(HttpSessionState oSession, DateTime dtStart, DateTime dtEnd, System.Web.UI.WebControls.ListItemCollection newUsers, string sLocation)
		{
			// Uses the current culture's short formats. Seconds are dropped, so two times a few
			// seconds apart compare equal.
			string sStart = dtStart.ToShortDateString() + " " + dtStart.ToShortTimeString();
			string sEnd = dtEnd.ToShortDateString() + " " + dtEnd.ToShortTimeString();
			string sNewLocation = sLocation;
			
			Retrieve(oSession);

			if (! sStart.Equals(StartDate))
				return false;
			if (! sEnd.Equals(EndDate))
				return false;
			if (! sNewLocation.Equals(Location))
				return false;
			// Only checks that every new user is already in the stored list. Removing users still
			// counts as unchanged, but adding one more than the stored count does not.
			if (newUsers.Count > Users.Count)
				return false;

			foreach (System.Web.UI.WebControls.ListItem oNewUser in newUsers)
			{
				bool bMatched = false;
				foreach (AppMember oCurrentUser in Users)
				{
					if ( oCurrentUser.Key == oNewUser.Value )
					{
						bMatched = true;
						break;
					}
				}
				if (! bMatched)
					return false;
			}

			return true;
		}

		/// <summary>
		/// Compares the currently stored object against details supplied by caller;
		/// returns true if they are the same
		/// </summary>
		/// <param name="oSession"></param>
		/// <param name="dtStart"></param>
		/// <param name="dtEnd"></param>
		/// <param name="newUsers"></param>
		/// <param name="sLocation"></param>
		/// <returns></returns>
		public bool Compare(HttpSessionState oSession, DateTime dtStart, DateTime dtEnd, AppMemberList newUsers, string sLocation)
		{
			string sStart = dtStart.ToShortDateString() + " " + dtStart.ToShortTimeString();
			string sEnd = dtEnd.ToShortDateString() + " " + dtEnd.ToShortTimeString();
			string sNewLocation = sLocation;
			
			Retrieve(oSession);

			if (! sStart.Equals(StartDate))
				return false;
			if (! sEnd.Equals(EndDate))
				return false;
			if (! sNewLocation.Equals(Location))
				return false;
			if (newUsers.Count > Users.Count)
				return false;

			foreach (AppMember oNewUser in newUsers)
			{
				bool bMatched = false;

				// A new member with an empty Id counts as a change even when its Key matches.
				if (oNewUser.Id == string.Empty)
					return false;

				foreach (AppMember oCurrentUser in Users)
				{
					if ( oCurrentUser.Key == oNewUser.Key )
					{
						bMatched = true;
						break;
					}
				}
				if (! bMatched)
					return false;
			}

			return true;
		}
	}
}
