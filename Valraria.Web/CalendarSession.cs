/*
 * Keeps a calendar page's per-user state in the ASP.NET session under keys prefixed
 * "CalendarSession_", loading each value through the data access object the first time it is read.
 * Load must run before any property is touched, because every getter reads Session and mda.
 * Location, resource, user and permission lists are cached twice: in a private field for the life
 * of this object, and in the session for later requests. Scalar settings go through generic
 * getters that write the default into the session when the key is absent, so the first read fixes
 * the value.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;

using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.Comparers;

/// <summary>
/// Calendar's Session Handler, handles the variables that are stored in session
/// </summary>
public class CalendarSession{
	/// <summary>
	/// These names are passed to the generic helpers, which prepend "CalendarSession_", so
	/// CurrentViewSessionID is stored as "CalendarSession_CurrentViewSessionID".
	/// </summary>
	private string CurrentDateSessionID = "CurrentDate";
	private string CurrentCalendarKeySessionID = "CurrentCalendarKey";
	private string CurrentCalendarUserIDSessionID = "CurrentCalendarUserID";
	private string CurrentViewSessionID = "CurrentViewSessionID";

	private HttpSessionState Session;
	private ValrariaDataAccess mda;

	private Hashtable hashLocations;
	private Hashtable hashResources;
	private Hashtable hashUsers;
	private AppMemberClone previousAppMember;
	private string m_modeType;
	private AppMemberList appMemberReadList;
	private UserList appMemberModifyList;

	#region Get/Set Other Properties
		public DateTime CurrentDate{
			// With no stored date, the default is the string from MaxData.Date2StringNextHour for
			// the user's interval minutes, parsed with the invariant culture; GetSessionDateTime
			// saves it, so later reads return that same date rather than recomputing it.
			get{ return GetSessionDateTime(CurrentDateSessionID, DateTime.Parse(MaxData.Date2StringNextHour(mda.CurrentUser.Calendar.IntervalMinutes.Value), System.Globalization.CultureInfo.InvariantCulture)); }
			set{ SetSessionDateTime(CurrentDateSessionID, value); }
		}

		public AppMemberList Locations{
			get{
				if(hashLocations == null){
					// The list is wrapped in a Hashtable under one key and that Hashtable is put
					// in the session, so later instances sharing the session reuse it instead of
					// querying again.
					if(Session["CalendarSession_Locations"] == null){
						hashLocations = new Hashtable();
						hashLocations.Add("Locations", MaxData.SortAppMemberList(mda.AppointmentAccess.GetAllLocations()));
						Session["CalendarSession_Locations"] = hashLocations;
					}
					else
						hashLocations = (Hashtable)Session["CalendarSession_Locations"];
				}	

				return (AppMemberList)hashLocations["Locations"];
			}
		}

		public AppMemberList Resources{
			get{
				if(hashResources == null){
					if(Session["CalendarSession_Resources"] == null){
						hashResources = new Hashtable();
						hashResources.Add("Resources", MaxData.SortAppMemberList(mda.AppointmentAccess.GetAllResources()));
						Session["CalendarSession_Resources"] = hashResources;
					}
					else
						hashResources = (Hashtable)Session["CalendarSession_Resources"];
				}	

				return (AppMemberList)hashResources["Resources"];
			}
		}

		public AppMemberList Users{
			get{
				if(hashUsers == null){
					if(Session["CalendarSession_Users"] == null){
						// Uses the same query as CalendarAppMemberReadList but is cached under its
						// own key and sorted, so the two lists can differ in order.
						AppMemberList arrUpdateUsers = mda.UserAccess.ReadCalendarAppMemberReadList(mda.CurrentUser.Key);
						ArrayList alSort = new ArrayList(arrUpdateUsers);
						alSort.Sort(new AppMemberComparer());

						// The sorted ArrayList copy is written back into the original list after
						// clearing it, so the result keeps its AppMemberList type.
						arrUpdateUsers.Clear();
						foreach(AppMember item in alSort){
							arrUpdateUsers.Add(item);
						}

						hashUsers = new Hashtable();
						hashUsers.Add("Users", arrUpdateUsers);
						Session["CalendarSession_Users"] = hashUsers;
					}
					else
						hashUsers = (Hashtable)Session["CalendarSession_Users"];
				}

				return (AppMemberList)hashUsers["Users"];
			}
		}

		public AppMemberClone PreviousAppMember{
			get{
				// The field is checked first; if neither the field nor the session holds a value,
				// null is returned.
				if(previousAppMember == null && Session["CalendarSession_PreviousAppMember"] != null) {
					previousAppMember = (AppMemberClone)Session["CalendarSession_PreviousAppMember"];
				}
				return previousAppMember;
			}
			set{
				previousAppMember = value;
				// Assigning null also stores null in the session, which the getter then treats as
				// absent.
				Session["CalendarSession_PreviousAppMember"] = previousAppMember;
			}
		}

		public string CurrentCalendarKey{
			get{ return GetSessionString(CurrentCalendarKeySessionID, mda.CurrentUser.Key); }
			set{ SetSessionString(CurrentCalendarKeySessionID, value); }
		}
		
		public string CurrentCalendarUserID{//String representation of the UserID across databases, used only to verify on deletes and updates that the user didn't select another list, via back button.
			// Defaults to the current user's UserId value when nothing is stored yet.
			get{ return GetSessionString(CurrentCalendarUserIDSessionID, mda.CurrentUser.UserId.Value); }
			set{ SetSessionString(CurrentCalendarUserIDSessionID, value); }
		}
		
		public string CurrentView{
			get{ 
				// Once m_modeType is set, later reads skip the session, so this instance sees a
				// new view only through the setter.
				if(m_modeType == null) {
					m_modeType = GetSessionString(CurrentViewSessionID, GetUserDefaultCalendarView());
				}
				return m_modeType; 
			}
			set{ 
				m_modeType = value;
				SetSessionString(CurrentViewSessionID, value); 
			}
		}
		
		/// <summary>
		/// Turns the numeric default view into the string used by CurrentView; a missing setting or
		/// any value other than agenda, week or month gives "daily".
		/// </summary>
		private string GetUserDefaultCalendarView() {
			if (mda.CurrentUser.Calendar.DefaultCalendarView != null) {
				switch(mda.CurrentUser.Calendar.DefaultCalendarView.Value) {
					case (int)CalendarView.View.agenda: {
						return "agenda";
					}
					case (int)CalendarView.View.week: {
						return "weekly";
					}
					case (int)CalendarView.View.month: {
						return "monthly";
					}
					default: {
						return "daily";
					}
				}
			} else {
				return "daily";
			}
		}
		
		public AppMemberList CalendarAppMemberReadList {
			get{ 
				if(appMemberReadList == null) {
					// Stored unsorted, unlike Users, even though both come from
					// ReadCalendarAppMemberReadList.
					if(Session["CalendarSession_CalendarUserReadList"] == null){
						AppMemberList tmpReadList = mda.UserAccess.ReadCalendarAppMemberReadList(mda.CurrentUser.Key);
						Session["CalendarSession_CalendarUserReadList"] = tmpReadList;
					}
					appMemberReadList = (AppMemberList)Session["CalendarSession_CalendarUserReadList"];
				}
				return appMemberReadList;
			}
		}
		
		public UserList CalendarAppMemberModifyList {
			get{ 
				if(appMemberModifyList == null) {
					if(Session["CalendarSession_CalendarUserModifyList"] == null){
						// Same caching pattern as the read list, holding the calendars the user
						// may modify.
						UserList tmpModifyList = mda.UserAccess.ReadCalendarUserModifyList(mda.CurrentUser.Key);
						Session["CalendarSession_CalendarUserModifyList"] = tmpModifyList;
					}
					appMemberModifyList = (UserList)Session["CalendarSession_CalendarUserModifyList"];
				}
				return appMemberModifyList;
			}
		}		

	#endregion

	#region Generic Setter and Getter
		private void SetSessionString(string SessionID, string value){
			SessionID = "CalendarSession_" + SessionID;
			Session[SessionID] = value;
		}
		
		private string GetSessionString(string SessionID, string DefaultValue){
			SessionID = "CalendarSession_" + SessionID;
			// A null entry counts as missing, so a stored null is replaced by the default on the
			// next read.
			if(Session[SessionID] == null)
			{
				Session[SessionID] = DefaultValue;
			}
			// The as cast yields null instead of throwing if the entry holds a non-string value.
			return Session[SessionID] as string;
		}

		private int GetSessionInt(string SessionID, int DefaultValue){
			SessionID = "CalendarSession_" + SessionID;
			if(Session[SessionID] == null)
			{
				Session[SessionID] = DefaultValue;
			}
			// Convert.ToInt32 accepts any convertible stored value, such as a numeric string.
			return Convert.ToInt32(Session[SessionID]);
		}

		private void SetSessionInt(string SessionID, int value){
			SessionID = "CalendarSession_" + SessionID;
			Session[SessionID] = value;
		}
		
		private DateTime GetSessionDateTime(string SessionID, DateTime DefaultValue){
			SessionID = "CalendarSession_" + SessionID;
			if(Session[SessionID] == null)
			{
				Session[SessionID] = DefaultValue;
			}
			// A direct cast, so an entry of another type throws InvalidCastException.
			return (DateTime)Session[SessionID];
		}
		
		private void SetSessionDateTime(string SessionID, DateTime value){
			SessionID = "CalendarSession_" + SessionID;
			Session[SessionID] = value;
		}
	#endregion

	/// <summary>
	/// Sets up the Calendar Session
	/// </summary>
	/// <param name="page">Current Page</param>
	/// <param name="da">Data access</param>
	public void Load(System.Web.UI.Page page, ValrariaDataAccess da){
		// Both fields must be set here before any property is read, or the getters dereference
		// null.
		Session = page.Session;
		mda = da;
	}

}
