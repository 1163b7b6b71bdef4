/*
 * Renders an ASP.NET calendar page: after the login check it builds data access objects from an
 * address book master held in session, then places an iframe whose source is a view template
 * chosen by the current view mode. The date shown, the viewed calendar user and the view mode live
 * in session and are read through properties that fill in defaults on first use. Appointments,
 * holidays, non-work days, tasks and the user/location/resource legend are turned into XML strings
 * in hidden inputs for client script. Per-appointment read and modify rights decide which text,
 * attendees and client details go into that XML. The required order is OnInit loading string
 * resources, then Page_Load running the login check, InitGeneral and ShowCalendar, with ulrList
 * filled before legend filtering or visibility checks run.
 */
using System;
using System.Web.UI;
using System.Web.SessionState;
using System.Collections;
using System.Xml;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Conds = Valraria.Employee.Search;

namespace Valraria.Employee.Content.CalendarContent
{
	/// <summary>
	/// Implements IRequiresSessionState so Session can be written during the request, which every
	/// view-state property below relies on.
	/// </summary>
	public class Calendar : System.Web.UI.Page, IRequiresSessionState
	{
		/// <summary>
		/// Session key for a per-session override of "carry unfinished tasks forward"; when present
		/// it wins over the user's stored preference.
		/// </summary>
		private const string CarryForwardSessionID = "HotlistCarryForward";
		/// <summary>
		/// Session key for the date the calendar is centred on, stored as a DateTime rather than as
		/// text.
		/// </summary>
		private const string CurrentDateSessionID = "CDA_CurrentDate";
		/// <summary>
		/// Session key for the ID of the user whose calendar is viewed;
		/// CurrentCalendarUserSessionID holds the same string, so both constants address one
		/// session slot.
		/// </summary>
		private const string CurrentCalendarUserIDSessionID = "CDA_CurrentCalendarUser";
		/// <summary>
		/// Session key for the view mode name, which also becomes part of the template file name in
		/// ShowCalendar.
		/// </summary>
		private const string CurrentViewModeSessionID = "CDA_CurrentViewMode";
		private const string CurrentCalendarUserSessionID = "CDA_CurrentCalendarUser";

		#region Web Form Designer generated code

		/// <summary>
		/// Typed view of the request profile; the as cast yields null when the profile is not a
		/// DefaultProfile.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return this.Context.Profile as System.Web.Profile.DefaultProfile;
			}
		}

		/// <summary>
		/// Typed view of the application instance, null when it is not the generated global_asax
		/// type.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return this.Context.ApplicationInstance as ASP.global_asax;
			}
		}
		protected System.Web.UI.WebControls.PlaceHolder debugPlaceholder;

		protected System.Web.UI.HtmlControls.HtmlInputHidden selectedDate;
		protected System.Web.UI.HtmlControls.HtmlInputHidden operation;
		protected System.Web.UI.HtmlControls.HtmlInputHidden objID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden objType;
		protected System.Web.UI.HtmlControls.HtmlInputHidden param1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden param2;
		protected System.Web.UI.HtmlControls.HtmlInputHidden param3;
		protected System.Web.UI.HtmlControls.HtmlInputHidden param4;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidTempFolder;
		/// <summary>
		/// These hidden inputs carry XML built on the server to client script as InnerXml strings:
		/// appointments with holidays, legend members, and tasks.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidAppointmentsXml;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidUsersXml;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidTasksXml;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidConfigXml;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidViewMode;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCheckAllMode;
		/// <summary>
		/// Receives the "true" or "false" string from CanModifyAppts via EnableMenus.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCanAddNew;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCarryUnfinished;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidPassID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSuppressFollowup;
		protected System.Web.UI.WebControls.PlaceHolder pholderCalendar;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		#endregion
		#region Private members
		/// <summary>
		/// Result of UserAccess.CheckLogin, handed to every Create*Access call on the address book
		/// master.
		/// </summary>
		private string LoginString;
		private AddressBookMaster m_maxAb;
		public AppointmentAccess appAccess;
		public TaskAccess taskAccess;
		public OptionAccess optAccess;
		public Valraria.Data.UserAccess uAccess;
		private AbEntryAccess abAccess;
		private OpportunityAccess oppAccess;
		private CSCaseAccess cscaseAccess;
		private StrResourceMgr m_StrResMgr;
		/// <summary>
		/// ReadAppointments searches these three lists, in the order users, locations, resources,
		/// to turn an owner ID into a key.
		/// </summary>
		private UserList listUsers;
		private AppMemberList listLocations;
		private AppMemberList listResources;
		/// <summary>
		/// Assigned in InitGeneral; most helpers below dereference it without a null check, so they
		/// must run after InitGeneral.
		/// </summary>
		public User CurrentUser;

		private string CurrentDate
		{
			get
			{
				// On first use the present date and time go through the setter, so the slot always
				// ends up holding a parsed DateTime; the getter returns it in ParsedDateTime form.
				// The setter throws FormatException on text DateTime.Parse cannot read.
				if ( Session[ CurrentDateSessionID ] == null ) 
				{
					CurrentDate = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
				}

				DateTime dt = (DateTime)Session[ CurrentDateSessionID ];
				return ParsedDateTime( dt );
			}
			set
			{
				DateTime dt = DateTime.Parse( value );
				Session[ CurrentDateSessionID ] = dt;
			}
		}

		private string ParsedDateTime( DateTime dt )
		{
			// Zero-padded sortable text: four-digit year, then two-digit month, day, hour, minute
			// and second; for example month 3 becomes "03" and hour 15 with minute 7 becomes
			// "15:07".
			return string.Format( "{0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second );
		}

		private string ParsedDate( DateTime dt )
		{
			// Same padding as ParsedDateTime, date part only.
			return string.Format( "{0:0000}-{1:00}-{2:00}", dt.Year, dt.Month, dt.Day );
		}

		private string CurrentCalendarUserID
		{
			get
			{
				// Falls back to the logged-in user's own ID, so users see their own calendar until
				// another one is chosen. The read uses "as string", so a non-string value in the
				// slot comes back as null.
				if ( Session[ CurrentCalendarUserIDSessionID ] == null ) 
				{
					Session.Add( CurrentCalendarUserIDSessionID, CurrentUser.UserId.Value );
				}
				return Session[ CurrentCalendarUserIDSessionID ] as string;
			}
			set
			{
				Session.Add( CurrentCalendarUserIDSessionID, value );				
			}
		}

		private string CurrentViewMode
		{
			get
			{
				// The default comes from the user's stored preference; Session.Add replaces any
				// value already stored under the key.
				if ( Session[ CurrentViewModeSessionID ] == null ) 
				{
					Session.Add( CurrentViewModeSessionID, GetUserDefaultCalendarView() );
				}
				return ( string ) Session[ CurrentViewModeSessionID ];
			}
			set
			{
				Session.Add( CurrentViewModeSessionID, value );
			}
		}

		private User CurrentCalendarUser
		{
			get
			{
				// Queries the user store on every read and returns the first user whose UserID
				// equals CurrentCalendarUserID, or null when uAccess is not yet created or nothing
				// matches.
				if ( uAccess != null ) 
				{
					UserList ul = uAccess.ReadList( Conds.EQ( "UserID", CurrentCalendarUserID ) );
					if ( ul.Count > 0 ) return ul[ 0 ];
				}				
				return null;
			}
		}

		public string GetUserDefaultCalendarView( )
		{
			// Maps the stored enum value to the lowercase mode names used in template file names;
			// a null preference or any other value gives "daily".
			if ( CurrentUser.Calendar.DefaultCalendarView != null )
			{
				switch ( CurrentUser.Calendar.DefaultCalendarView.Value )
				{
					case ( int )DefaultCalendarView.Agenda:
						return "agenda";
					case ( int )DefaultCalendarView.Weekly:
						return "weekly";
					case ( int )DefaultCalendarView.Monthly:
						return "monthly";
				}
			}
			return "daily";
		}

		/// <summary>
		/// Legend members: users, locations and resources. FillUlrList fills it;
		/// CanShowThisAppointment and ConstructLegendFilter see an empty list until then.
		/// </summary>
		public ArrayList ulrList = new ArrayList( );      //User/Location/Resource list
		/// <summary>
		/// Initialize various data access elements in memory.
		/// </summary>
		private void InitGeneral( )
		{
			// Every access object is bound to the same login string; the address book master must
			// already be loaded by GetAddressBookMaster.
			uAccess = m_maxAb.CreateUserAccess( this.LoginString );
			abAccess = m_maxAb.CreateAbEntryAccess( this.LoginString );
			appAccess = m_maxAb.CreateAppointmentAccess( this.LoginString );
			taskAccess = m_maxAb.CreateTaskAccess( this.LoginString );
			optAccess = m_maxAb.CreateOptionAccess( this.LoginString );
			//
			// Cache the sorted user list object in session if it exists.
			//
			optAccess.SetSortedUserList( this.Session[ "__optionAccessUserCache" ] );
			this.Session[ "__optionAccessUserCache" ] = optAccess.GetSortedUserList( );
			this.oppAccess = m_maxAb.CreateOpportunityAccess( this.LoginString );
			this.cscaseAccess = m_maxAb.CreateCSCaseAccess( this.LoginString );
			// Case objects take the portal culture so the text they produce matches the rest of
			// the portal.
			this.cscaseAccess.SetObjectCulture( MaxData.GetPortalCultureString( this ) );
			Images.SetPortalFolderName( this );

			// CurrentUser is set only here, after the data access objects are created. When login
			// failed this method is skipped and CurrentUser stays null, which Page_Load checks.
			CurrentUser=SessionShortcut.whoami(this);
			// Runs after CurrentUser is set because CanModifyAppts may fall back to
			// CurrentUser.UserId when no viewed user is stored yet.
			EnableMenus();
		}

		/// <summary>
		/// Enable the appropriate context menu entries.
		/// </summary>
		private void EnableMenus( )
		{
			// With add rights the script hides only the delete menu and shows the add menu;
			// otherwise it hides all context menus. The "enableMenus" key registers the block once
			// per page.
			string sEnableCanAdd = CanModifyAppts( );
			string sRegisterScript = "hideAllMenus();";
			hidCanAddNew.Value = sEnableCanAdd;
			if ( sEnableCanAdd != "false" )
			{
				sRegisterScript = "hideDeleteMenu(); showAddMenu();";
			}
			this.Page.RegisterClientScriptBlock( "enableMenus", SessionVars.ScriptEnclose( sRegisterScript ) );
		}
		private void FillUlrList( )
		{
			// Fill order is the calendar members the current user may read, then every location,
			// then every resource.
			ulrList.AddRange( uAccess.ReadCalendarAppMemberReadList( this.CurrentUser.Key ) );
			ulrList.AddRange( appAccess.GetAllLocations( ) );
			ulrList.AddRange( appAccess.GetAllResources( ) );
		}
		#endregion

		private bool GetAddressBookMaster( )
		{
			// Any exception from the login check or from the cast of session "maxAb" yields false;
			// a missing session entry does not throw and leaves m_maxAb null.
			try
			{
				this.LoginString = UserAccess.CheckLogin( this );
				this.m_maxAb = ( AddressBookMaster )Session[ "maxAb" ];
			}
			catch
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// On load event .
		/// </summary>
		private void Page_Load( object sender, System.EventArgs e)
		{
			// No-cache because the output depends on session state that changes between requests.
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
			if ( GetAddressBookMaster( ) )
			{
				this.InitGeneral();
				ShowCalendar();
			}
			else
			{
				// Without a valid login, a script reloads the top-level document instead of
				// rendering the calendar.
				this.Controls.Add( new LiteralControl( SessionVars.ScriptEnclose( "top.document.location.reload();" ) ) );
			}
			if ( Session[ "TempFolder" ] != null ) 
			{
				// The session ID is exposed to the client only when a TempFolder entry exists in
				// session.
				this.hidPassID.Value = Session.SessionID;
			}
			if ( CurrentUser != null )
			{
				// CurrentUser stays null when the login check failed, hence the guard.
				this.hidSuppressFollowup.Value = CurrentUser.Calendar.SuppressFollowUp.Value.ToString( ).ToUpper();
			}
		}
		private void PrepareULR_XML( )
		{
			// Produces UserInfo with Users, Locations and Resources children, each member written
			// as a legend element.
			XmlDocument docXml = new XmlDocument();
			XmlElement userInfo = docXml.CreateElement( "UserInfo" );

			userInfo.AppendChild( BuildULRElement( docXml, uAccess.ReadCalendarAppMemberReadList( CurrentUser.Key ), "User" ) );
			userInfo.AppendChild( BuildULRElement( docXml, appAccess.GetAllLocations(), "Location" ) );
			userInfo.AppendChild( BuildULRElement( docXml, appAccess.GetAllResources(), "Resource" ) );

			docXml.AppendChild( userInfo );
			hidUsersXml.Value = docXml.InnerXml;
		}

		/// <summary>
		/// Reads appointments that belong to a list of specific OWNERS and in defined range. .
		/// </summary>
		/// <param name="OwnersList">User Ids</param>
		/// <param name="startDate">Start of a reading range.</param>
		/// <param name="endDate">End of a reading range.</param>
		/// <returns></returns>
		private ArrayList ReadAppointments( ArrayList OwnersList, DateTime startDate, DateTime endDate )
		{
			// Read once so that every appointment in the loop is compared against the same view
			// owner.
			string currentViewOwnerID = CurrentCalendarUserID;
			ArrayList mainArrList = new ArrayList( );
			int Counter = 0;
			//
			//Since there are more people coming onto the calendar form, they may all
			//have calendars with too many appointments. In such a case the page will time out.
			//To deal with this, we shall read only a reasonable number of appointments per user, down
			//from the default of 500.
			//
			for ( int i = 0; i < OwnersList.Count; i++ )
			{
				// Progress is reported before each owner is read, so with 4 owners the bar shows
				// 0, 25, 50 and 75 and never 100 inside the loop.
				double fPercentage = ( ( double )i / ( double )( OwnersList.Count ) ) * 100;
				ShowProgressBarPerc( fPercentage );
				// The first match wins; an ID found in no list is skipped and does not advance
				// Counter.
				string _sUserKey = "";
				foreach ( User u in listUsers )
				{
					if ( u.UserId.Value.CompareTo( OwnersList[ i ].ToString( ) ) == 0 ) 
					{
						_sUserKey = u.Key;
						break;
					}
				}
				if ( _sUserKey.Length == 0 ) 
				{
					foreach ( AppMember l in this.listLocations )
					{
						if ( l.Id.CompareTo( OwnersList[ i ] ) == 0 ) 
						{
							_sUserKey = l.Key;
							break; 
						}
					}
				}
				if ( _sUserKey.Length == 0 ) 
				{
					foreach ( AppMember r in this.listResources )
					{
						if ( r.Id.CompareTo( OwnersList[ i ] ) == 0 ) 
						{
							_sUserKey = r.Key;
							break; 
						}
					}
				}
				if ( _sUserKey.Length != 0 ) 
				{
					// Reads at most 100 appointments for this owner key, bounded by the date parts
					// of the range in yyyy-MM-dd form.
					AppointmentList apptList = appAccess.ReadListSpecial( "", _sUserKey, "", startDate.ToString( "yyyy-MM-dd" ), endDate.ToString( "yyyy-MM-dd" ), false, 100 );
					foreach ( Appointment appt in apptList )
					{
						Appointment tmpAppt = appt;
						// When another user owns the appointment and the viewed user is an
						// attendee, TranslateKeyForUser gives the key of the viewed user's copy,
						// which is re-read and used instead. If the translated key is empty or the
						// re-read finds nothing, the original is kept.
						if ( tmpAppt.Users.Count > 0 && tmpAppt.OwnerId.Value != currentViewOwnerID )
						{
							for ( int a = 0; a < tmpAppt.Users.Count; a++ )
							{
								if ( tmpAppt.Users[ a ].Id.ToLower( ) == currentViewOwnerID.ToLower( ) )
								{
									string sNewKey = "";
									if ( ( sNewKey = this.appAccess.TranslateKeyForUser( tmpAppt.Key, currentViewOwnerID ) ) != "" ) 
									{
										AppointmentList sapList = appAccess.ReadListSpecial( sNewKey, "", "", "", "", false, 0 );
										if ( sapList.Count > 0 )
										{
											tmpAppt = sapList[ 0 ];
											break;
										}
									}
								}
							}
						}
						// Entries whose type is not Appointment are dropped when one of the same
						// type and DateTime is already collected. This applies only from the
						// second resolved owner on, so the first owner's entries all go in, and
						// plain appointments are never merged.
						bool apptAdded = false;
						//See if we can not add it to the calendarlist if same date and type, where appt type is <> 0(Appointment).
						if ( tmpAppt.Type.Value != ( int )AppointmentType.Appointment && Counter > 0 )
						{
							//Look for what we already added.
							for ( int j = 0; j < mainArrList.Count; j++ )
							{
								Appointment tmpApptFromCalList = ( Appointment )mainArrList[ j ];
								if ( tmpApptFromCalList.Type.Value == tmpAppt.Type.Value && tmpApptFromCalList.DateTime.Value == tmpAppt.DateTime.Value )
								{
									apptAdded = true;
									break;
								}
							}						
						}
						if ( !apptAdded ) 
						{
							//Add it.
							mainArrList.Add( tmpAppt );
						}
					}// foreach appointment...
					// Counts resolved owners only, which is what the duplicate check above tests.
					Counter++;
				}// if we know this owner
			}// for each user
			return mainArrList;
		}// ReadAppointments

		private void PrepareAppts_XML( )
		{
			Trace.Write( "PrepareAppts_XML" );
			XmlDocument docXml = new XmlDocument();
			XmlElement rootElement = docXml.CreateElement( "CalendarInfo" );
			XmlElement appointmentRoot = docXml.CreateElement( "Appointments" );
			DateTime dtStart;
			try 
			{
				// An unreadable session date is rethrown with its text in the message.
				dtStart = DateTime.Parse( CurrentDate );
			}
			catch
			{
				throw( new Exception( "Invalid current date: " + CurrentDate ) );
			}
			DateTime tmpStart = dtStart;
			DateTime tmpEnd   = dtStart;

			// DateRange takes the mode name and the week start as StartOfWeekDay + 1 in text form;
			// CreateRange writes the range bounds into tmpStart and tmpEnd.
			DateRange range = new DateRange( CurrentViewMode, ( CurrentUser.Calendar.StartOfWeekDay.Value + 1 ).ToString( ) );
			range.CreateRange( dtStart, ref tmpStart, ref tmpEnd );
			// The owner order decides the read order and therefore which duplicate non-Appointment
			// entry survives.
			ArrayList ownerIDList = this.ConstructLegendFilter( );
			Trace.Write( "ConstructLegendFilter done." );
			ArrayList apptAccessList = ReadAppointments( ownerIDList, tmpStart, tmpEnd );
			Trace.Write( "ReadAppointments done." );
			SortAppointments( apptAccessList );
			Trace.Write( "SortAppointments done." );
			foreach ( Appointment appt in apptAccessList )
			{
				// BuildAppointmentXML returns null for appointments no checked legend member takes
				// part in, and those are left out.
				XmlNode newAppointment = BuildAppointmentXML( docXml, appt );
				if ( newAppointment != null ) appointmentRoot.AppendChild( newAppointment );
			}
			Trace.Write( "The Loop done." );
			rootElement.AppendChild( appointmentRoot );
			Trace.Write( "root appended..." );
			// Holidays and non-work days are added only when IgnoreHolidays is 0; otherwise no
			// Holidays element is written.
			if ( CurrentUser.Calendar.IgnoreHolidays.Value == 0 )
			{

				// Written and flushed straight away so the progress label changes while the
				// holiday query runs.
				Response.Write( "<script>showAction('Holidays');</script>" );
				Response.Flush( );
				// The variable is reused for the Holidays container; the Appointments element is
				// already attached to the root.
				appointmentRoot = docXml.CreateElement( "Holidays" );
				OptionList apptList = this.appAccess.GetHolidays( MaxData.ParseDateTimeToMxDate( tmpStart ), MaxData.ParseDateTimeToMxDate( tmpEnd ) );
				int cc = 0;
				foreach ( Option opt in apptList ) 
				{
					DateTime tmp = DateTime.Parse( opt.FieldValue );
					// Year 9999 marks a yearly holiday. It is moved into the start year when that
					// lands in range, otherwise into the end year, so a range crossing the year
					// end still catches a holiday early in the new year.
					if ( tmp.Year == 9999 )
					{
						//this is yearly appointment, so we set the tmp to specific year to get it shown.
						if ( this.DateInRange ( new DateTime ( tmpStart.Year, tmp.Month, tmp.Day ), tmpStart, tmpEnd ) ) 
						{
							tmp = new DateTime( tmpStart.Year, tmp.Month, tmp.Day );
						}
						else
						{
							tmp = new DateTime( tmpEnd.Year, tmp.Month, tmp.Day );
						}
					}
					// Range test is inclusive at both ends; holidays outside it are dropped.
					if ( DateInRange ( tmp, tmpStart, tmpEnd ) )
					{
						XmlElement newHoliday = docXml.CreateElement( "Holiday" );
						newHoliday.SetAttribute( "DATE", tmp.ToString( "yyyy-MM-dd" ) );
						newHoliday.AppendChild( MyXmlElement( docXml, "Text", opt.DisplayValue ) );
						appointmentRoot.AppendChild( newHoliday );
					}
					cc++;
				}
				Trace.Write( "holidays appended..." );
				
				//Additional check for PTO days: (maybe) some day on the user's calendar
				//which is not supposed to be worked off, will get respective "PTO" mark.
				
				//Get the number of days to iterate from... allow one day marginal.
				int overlapEnd = 0;
				// Span in days. For a start on day 364 and an end on day 2 of the next year: 2 +
				// (365 - 364) = 3, then plus 2 gives 5.
				if ( tmpEnd.Year == tmpStart.Year ) 
				{
					overlapEnd = tmpEnd.DayOfYear - tmpStart.DayOfYear;
				}
				else
				{
					overlapEnd = tmpEnd.DayOfYear + ( ( new DateTime( tmpStart.Year, 12, 31 ) ).DayOfYear - tmpStart.DayOfYear );
				}
				overlapEnd += 2;
				// Working-day flags come only from the viewed calendar user.
				UserList ul = this.uAccess.ReadListLight( Conds.EQ( "UserID", this.CurrentCalendarUserID ) );
				foreach ( User u in ul )
				{
					//We need to take one day earlier as well, in case dstEnd is shown and we need appointments for dstBegin
					for (int a=-1;a<=overlapEnd;a++)
					{
						// The loop runs from one day before the start through overlapEnd days
						// after it, so the example above checks offsets -1 to 5.
						DateTime dt = tmpStart.AddDays( a );
						// Each checked day whose weekday has its Work flag false becomes a Holiday
						// with a DATE attribute and no Text, even when a named holiday already has
						// that date.
						if ( ( !u.Calendar.WorkSunday.Value && dt.DayOfWeek == DayOfWeek.Sunday ) ||
							( !u.Calendar.WorkMonday.Value && dt.DayOfWeek == DayOfWeek.Monday ) ||
							( !u.Calendar.WorkTuesday.Value && dt.DayOfWeek == DayOfWeek.Tuesday ) ||
							( !u.Calendar.WorkWednesday.Value && dt.DayOfWeek == DayOfWeek.Wednesday ) ||
							( !u.Calendar.WorkThursday.Value && dt.DayOfWeek == DayOfWeek.Thursday ) ||
							( !u.Calendar.WorkFriday.Value && dt.DayOfWeek == DayOfWeek.Friday ) ||
							( !u.Calendar.WorkSaturday.Value && dt.DayOfWeek == DayOfWeek.Saturday ) )
						{
							//Non-work day for user.
							XmlElement newHoliday = docXml.CreateElement( "Holiday" );
							newHoliday.SetAttribute( "DATE", dt.ToString( "yyyy-MM-dd" ) );
							appointmentRoot.AppendChild( newHoliday );
						}
					}
				}
				Trace.Write( "additional holidays have set..." );
				rootElement.AppendChild( appointmentRoot );
			}
			docXml.AppendChild ( rootElement );
			Trace.Write( "done..." );
			// The result is a CalendarInfo root holding Appointments and, when not ignored,
			// Holidays.
			hidAppointmentsXml.Value = docXml.InnerXml;
		}
		private void PrepareTasks_XML( )
		{
			// Unlike PrepareAppts_XML, an unreadable date throws here without being wrapped.
			DateTime dtStart = DateTime.Parse( CurrentDate );
			DateTime tmpStart = dtStart;
			DateTime tmpEnd = dtStart;

			//
			//So... ONLY on a planner, we take one daily-ish range.
			//
			string CurrentCViewMode = CurrentViewMode;
			// The session view mode is switched to "daily" just long enough to build a one-day
			// range, then restored. Restoring has to come before the monthly test below, which
			// reads the mode again.
			CurrentViewMode = "daily";
			DateRange range   =  new DateRange( CurrentViewMode, ( CurrentUser.Calendar.StartOfWeekDay.Value + 1 ).ToString( ) );
			// The string CreateRange returns is used below as the date condition of the task
			// query.
			string taskRange = range.CreateRange( dtStart, ref tmpStart, ref tmpEnd );
			CurrentViewMode = CurrentCViewMode;
			XmlDocument docXml = new XmlDocument();
			XmlElement rootElement = docXml.CreateElement( "TaskInfo" );
			hidCarryUnfinished.Value = "";

			// The stored preference counts as on only when ForwardUnfinished equals 1; a session
			// value read next overrides it.
			bool bCarryForward = CurrentUser.Calendar.ForwardUnfinished.Value == 1;

			//Preset the carryForward check.
			if ( this.Session[ CarryForwardSessionID ] != null )
			{
				bCarryForward = Convert.ToBoolean( this.Session[ CarryForwardSessionID ] );
			}
			// In monthly view hidCarryUnfinished stays empty, so the client receives no
			// carry-forward flag.
			if ( CurrentViewMode.CompareTo( "monthly" ) != 0 )
			{
				hidCarryUnfinished.Value = bCarryForward.ToString( ).ToLower( );	
			}
			// Set before ReadList so the read sees the flag.
			taskAccess.CarryForward = bCarryForward;
			// Reads the viewed user's tasks within the one-day condition, capped by
			// MaxData.GetLimitForAppsAndTasks.
			TaskList taskList = taskAccess.ReadList( Conds.AND( Conds.EQ( "Owner", CurrentCalendarUserID ), taskRange ), MaxData.GetLimitForAppsAndTasks( ) ); //Ojbk, we can read them all, cause it's a cheap call.
			// Copied into an ArrayList so TaskComparer can sort it.
			ArrayList taskListFilteredSorted = new ArrayList( taskList );
			SortTasks( taskListFilteredSorted );
			for ( int i = 0; i < taskListFilteredSorted.Count; i++ )
			{
				Task task = ( Task )taskListFilteredSorted[ i ];
				XmlElement taskElement = docXml.CreateElement( "Task" );
				taskElement.SetAttribute( "ID", task.RecordId.Value.ToString() );
				taskElement.AppendChild( MyXmlElement( docXml, "Key", task.Key.ToString() ) );
				taskElement.AppendChild( MyXmlElement( docXml, "Owner", task.Owner.ToString() ) );
				// Each task gets two Access children, "1"/"0" here and "Yes"/"No" further down;
				// AccessEx and Private are fixed at "0".
				taskElement.AppendChild( MyXmlElement( docXml, "Access", task.Text.Modifiable ? "1" : "0" ) );
				taskElement.AppendChild( MyXmlElement( docXml, "AccessEx", "0" ) );
				taskElement.AppendChild( MyXmlElement( docXml, "Date", task.DateTime.DateValue.ToString() ) );
				// Date and time text are joined and parsed so the time can be rewritten as
				// zero-padded hours, minutes and seconds.
				DateTime dtTmp = DateTime.Parse( task.DateTime.DateValue.ToString() + " " + task.DateTime.TimeValue.ToString( ) );
				taskElement.AppendChild( MyXmlElement( docXml, "Time", dtTmp.Hour.ToString( "00" ) + ":" + dtTmp.Minute.ToString( "00" ) + ":" + dtTmp.Second.ToString( "00" ) ) );
				taskElement.AppendChild( MyXmlElement( docXml, "Priority", task.Priority.Value.ToString() ) );
				taskElement.AppendChild( MyXmlElement( docXml, "Activity", task.Text.Value.ToString() ) );
				taskElement.AppendChild( MyXmlElement( docXml, "Private", "0" ) );
				taskElement.AppendChild( MyXmlElement( docXml, "Access", task.Text.Modifiable ? "Yes" : "No" ) );
				taskElement.AppendChild( MyXmlElement( docXml, "Completed", task.Completed.Value.ToString() ) );				
				taskElement.AppendChild( MyXmlElement( docXml, "Icon", task.IconType.Value.ToString() ) );
				taskElement.AppendChild( MyXmlElement( docXml, "Alarm", task.Alarm.Value.ToString() ) );
				rootElement.AppendChild( taskElement );
			}
			docXml.AppendChild ( rootElement );
			hidTasksXml.Value = docXml.InnerXml;
		}

		private void PrepareDeleteInfo( Appointment appt )
		{
			// Group means more than one attendee; recurring means IsRecurring equals 1.
			bool bGroupApp = appt.Users.Count > 1;
			bool bRecurring = appt.IsRecurring.Value == 1;
			// The first call writes the client array declarations straight to the response and
			// registers an empty "startupScriptBlock" only as a marker, so later calls skip the
			// declarations.
			if ( this.IsClientScriptBlockRegistered( "startupScriptBlock" ) == false )
			{
				Response.Write(SessionVars.ScriptEnclose(@"
						var GroupAppsCount = 0; 
						var RecAppsCount = 0; 
						var ApptInfoCount = 0;
						var GroupApps = new Array(); 
						var RecApps = new Array();
						var ApptInfo = new Array();
						var GroupAppKeys = new Array(); 
						var RecAppKeys = new Array();
						var RecAppDates = new Array();"));
				RegisterClientScriptBlock( "startupScriptBlock", "" );
			}
			// Text is HtmlEncoded and wrapped in escaped quotes so it sits inside a double-quoted
			// script string, giving for example: 42|\"text\" on long date at short time.
			string apptInfo =  "\\\"" + Server.HtmlEncode( appt.Text.Value ) + "\\\" on " + DateTime.Parse( appt.DateTime.DateValue ).ToLongDateString() + " at " + DateTime.Parse( appt.DateTime.TimeValue ).ToShortTimeString() + " ";
			apptInfo = apptInfo.Replace( "\r\n", "\\n" ); //Needed for alert('\n') JS function to work.
			// Keys include the record ID, and ASP.NET keeps only the first block per key, so an
			// appointment emitted twice is registered once.
			RegisterClientScriptBlock( "newinfoblock" + appt.RecordId.Value, SessionVars.ScriptEnclose( "\tApptInfo[ApptInfoCount++] = \"" + appt.RecordId.Value +  "|" + apptInfo + "\";"	 ) );
			if ( bGroupApp )
			{
				RegisterClientScriptBlock( "newgrpblock" + appt.RecordId.Value, SessionVars.ScriptEnclose( ( "\tGroupApps[GroupAppsCount] = '" + appt.RecordId.Value + "';\tGroupAppKeys[GroupAppsCount++] = '" + appt.Key + "';" ) ) );
			}
			if ( bRecurring )
			{
				RegisterClientScriptBlock( "newrecblock" + appt.RecordId.Value, SessionVars.ScriptEnclose( ( "\tRecApps[RecAppsCount] = '" + appt.RecordId.Value + "';\tRecAppDates[RecAppsCount] = '" + appt.DateTime.DateValue + "';\tRecAppKeys[RecAppsCount++] = '" + appt.Key + "';" ) ) );
			}
		}

		/// <summary>
		/// Get the appointment text and premissions settings for current user.
		/// </summary>
		private string GetAppointmentAccess( Appointment appt, string sCanRead, string sCanModify, out string sAccess, out string sAccessEx, string apptText ) 
		{
			// Access starts as sCanRead, then modify gives "1", read only gives "0", neither gives
			// "-1". For example: private, unreadable, current user not an attendee and a location
			// booked ends as booked-by-other text, Access "-1", AccessEx "2".
			string Access	 = sCanRead;		// send back variable
			string AccessEx  = "0";				// send back variable			
			if ( sCanModify=="0" && sCanRead=="1" ) 
			{
				Access = "0";
			}
			if ( sCanModify=="1" )
			{
				Access = "1";
			}
			if ( sCanModify=="0" && sCanRead=="0" ) 
			{
				Access = "-1";
			}
			// Private sets AccessEx to "1"; when it cannot be read, the text is replaced by the
			// private-appointment resource string.
			if ( appt.Private.Value == 1 )
			{
				AccessEx = "1";
				if ( sCanRead=="0" ) 
				{
					apptText = this.m_StrResMgr.GetString( -1, "GEN_CAL_PRIV_APPT" );
					Access = "-1";
				}
			}
			// When the current user is not an attendee, a private appointment is masked even if
			// readable.
			if ( !ListContainsMember( appt.Users, this.CurrentUser ) )
			{
				// added the appt private check...
				if ( appt.Private.Value == 1 )
				{
					apptText = this.m_StrResMgr.GetString( -1, "GEN_CAL_PRIV_APPT" );
					Access = "-1";
				}
				// ...added the appt private check
				if ( appt.Locations.Count > 0 || appt.Resources.Count > 0 )
				{
					// A location or resource booking that stays inaccessible shows the
					// booked-by-other text and AccessEx "2".
					if ( Access == "-1" )
					{
						apptText = this.m_StrResMgr.GetString( -1, "GEN_CAL_BOOKED_BY_OTHER" );
						AccessEx = "2";
					}	
				}
			}
			sAccess = Access;
			sAccessEx = AccessEx;
			return apptText;
		}
		/// <summary>
		/// Construct the appointment element. The appt is returned only if it belongs to one of the XML users.
		/// </summary>
		private XmlNode BuildAppointmentXML( XmlDocument doc, Appointment appt )
		{
			// Dates are parsed before the visibility check, so unreadable date text throws even
			// for appointments that would not be shown.
			string sStartDate = appt.DateTime.DateValue.ToString( );
			string sEndDate = appt.EndDateTime.DateValue.ToString( );
			string sStartTime = appt.DateTime.TimeValue.ToString( );
			string sEndTime = appt.EndDateTime.TimeValue.ToString( );
			string sStart = sStartDate + " " + sStartTime;
			string sEnd = sEndDate + " " + sEndTime;
			DateTime dtStart = DateTime.Parse( sStart );
			DateTime dtEnd = DateTime.Parse( sEnd );
			if ( this.CanShowThisAppointment( appt ) )
			{
				// Passed as "1"/"0" strings to match what GetAppointmentAccess compares against.
				string sCanModify	 = this.CanModify( appt ) ? "1" : "0";
				string sCanRead	 = this.CanRead( appt ) ? "1" : "0";
				string sAccess = "";
				string sAccessEx = "";
				string apptText = Server.HtmlEncode( appt.Text.ToString( ) );
				apptText = GetAppointmentAccess( appt, sCanRead, sCanModify, out sAccess, out sAccessEx, apptText );
				XmlElement apptElement = doc.CreateElement( "Appointment" );
				apptElement.SetAttribute( "ID", appt.RecordId.Value.ToString() );
				apptElement.AppendChild( MyXmlElement( doc, "Key", appt.Key.ToString() ) );
				apptElement.AppendChild( MyXmlElement( doc, "Owner", appt.OwnerId.Value.ToString() ) );
				apptElement.AppendChild( MyXmlElement( doc, "Access", sAccess ) );
				apptElement.AppendChild( MyXmlElement( doc, "AccessEx", sAccessEx ) );
				// Start and end keep the stored date text followed by hours and minutes from the
				// parsed value; seconds are dropped.
				apptElement.AppendChild( MyXmlElement( doc, "StartDate", sStartDate + " " + dtStart.Hour.ToString( "00" ) + ":" + dtStart.Minute.ToString( "00" ) ) );
				apptElement.AppendChild( MyXmlElement( doc, "EndDate", sEndDate + " " + dtEnd.Hour.ToString( "00" ) + ":" + dtEnd.Minute.ToString( "00" ) ) );
				apptElement.AppendChild( MyXmlElement( doc, "Private", appt.Private.Value.ToString() ) );
				apptElement.AppendChild( MyXmlElement( doc, "Priority", appt.Priority.ToString() ) );
				apptElement.AppendChild( MyXmlElement( doc, "Activity", apptText ) );
		
			
				string sClientName = ""; string sClientContact = "";
				// Company and Client are filled only for modifiable appointments with a parent
				// key; otherwise they are written empty, so both elements are present in every
				// case.
				if ( GetClientString( appt, ( sCanModify != "0" ), ref sClientName, ref sClientContact ) ) 
				{
					apptElement.AppendChild( MyXmlElement( doc, "Company", sClientName ) );
					apptElement.AppendChild( MyXmlElement( doc, "Client", sClientContact ) );
				}
				else
				{
					apptElement.AppendChild( MyXmlElement( doc, "Company", "" ) );
					apptElement.AppendChild( MyXmlElement( doc, "Client", "" ) );
				}
				apptElement.AppendChild( MyXmlElement( doc, "Completed", appt.Completed.Value.ToString() ) );				
				// Icon and Alarm are left out entirely when the appointment cannot be read.
				if ( sCanRead != "0" )
				{
					apptElement.AppendChild( MyXmlElement( doc, "Icon", appt.IconType.Value.ToString() ) );
					apptElement.AppendChild( MyXmlElement( doc, "Alarm", appt.Alarm.Value.ToString() ) );
				}
				apptElement.AppendChild( WriteList( doc, appt.Locations, "Location") );
				apptElement.AppendChild( WriteList( doc, appt.Resources, "Resource" ) );
				if ( sCanRead != "0" )
				{
					// Readable appointments get an Attendees list; unreadable ones get one empty
					// Attendee element instead.
					apptElement.AppendChild( WriteList( doc, appt.Users, "Attendee" ) );
				}
				else 
				{
					apptElement.AppendChild( MyXmlElement( doc, "Attendee", "" ) );
				}
				// Delete information is registered for every appointment that is emitted.
				PrepareDeleteInfo( appt );
				return apptElement ;            
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Checks if current user can read the appointment
		/// </summary>
		private bool CanRead( Appointment appt )
		{
			// True when any attendee's Key equals the FieldValue of any entry in the list of
			// calendars the logged-in user may see (false selects the see list); an appointment
			// with no attendees gives false.
			AppMemberList al = appt.Users;
			OptionList    sl = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf( Session, false, optAccess );
			foreach ( AppMember apptAttendee in al )
			{
				foreach ( Option sendto in sl )
				{
					if ( sendto.FieldValue == apptAttendee.Key )
					{	
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// If the current user is not an attendee, the viewed owner must be in the modify list or
		/// the result is false. Then, attendee or not, true needs some attendee whose Id matches an
		/// entry of that list after UserOrGroupKeyToId, so being an attendee alone is not enough.
		/// </summary>
		private bool CanModify( Appointment appt )
		{
			string currentViewOwnerID = this.CurrentCalendarUserID;
			AppMemberList apptUsers = appt.Users;
			OptionList    canModifyUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf( Session, true, optAccess );
			bool IsAppointmentUser = false;
			bool IsCurrentUserInCanModifyList = false;
			
			//Booked BY is an attendess by default.
			foreach ( AppMember apptUser in apptUsers )
			{
				if ( this.CurrentUser.UserId.Value == apptUser.Id ) 
				{
					IsAppointmentUser = true;
				}
			}

			if ( !IsAppointmentUser )
			{
				foreach ( Option modifyableUser in canModifyUsers )
				{
					if ( currentViewOwnerID == OptionAccess.UserOrGroupKeyToId( modifyableUser.FieldValue ) )
					{
						IsCurrentUserInCanModifyList = true;
						break;
					}
				}
				if ( !IsCurrentUserInCanModifyList ) return false;
			}
			{
				foreach ( AppMember apptUser in apptUsers )
				{
					foreach ( Option modifyableUser in canModifyUsers )
					{
						if ( OptionAccess.UserOrGroupKeyToId( modifyableUser.FieldValue ) == apptUser.Id )
						{	
							return true;
						}
					}
				}
			}
			return false;
		}

		private XmlElement BuildULRElement( XmlDocument doc, UserList userList, string elemName )
		{
			// Container is named elemName plus "s"; each User is passed on as an AppMember.
			XmlElement elRoot = doc.CreateElement( elemName + "s" );
			AppMember apm;
			foreach ( User u in userList )
			{
				apm = u;
				elRoot.AppendChild( BuildLegendElement( doc, elemName, apm ) );
			}
			return elRoot;
		}

		private XmlElement BuildULRElement( XmlDocument doc, AppMemberList amList, string elemName )
		{
			XmlElement elRoot = doc.CreateElement( elemName + "s" );
			foreach ( AppMember u in amList )
			{
				elRoot.AppendChild( BuildLegendElement( doc, elemName, u ) );
			}
			return elRoot;
		}

		private XmlElement MyXmlElement( XmlDocument document, string name, string valueStr )
		{
			// InnerText lets XmlDocument escape the value.
			XmlElement element = document.CreateElement( name );
			element.InnerText = valueStr;
			return element;
		}

		private XmlElement BuildLegendElement( XmlDocument doc, string ElementName, string ElementValue )
		{
			// Free-form entries share the fixed ID "L@FREEFORM" and carry only a Name.
			XmlElement elNode = doc.CreateElement( ElementName );
			elNode.SetAttribute("ID", "L@FREEFORM" );
			elNode.AppendChild( MyXmlElement( doc, "Name", ElementValue ) );
			return elNode;
		}

		private XmlElement BuildLegendElement( XmlDocument doc, string ElementName, AppMember appMember )
		{
			XmlElement elNode = doc.CreateElement( ElementName );
			elNode.SetAttribute("ID", appMember.Id.ToString() );
			elNode.AppendChild( MyXmlElement( doc, "Name", appMember.DisplayName.ToString() ) );
			elNode.AppendChild( MyXmlElement( doc, "Key", appMember.Key.ToString( ) ) );
			//"Show my appointments" should be checked when there is No user selected ie. empty Color ref
			if ( appMember.ColorRef.ToString( ).CompareTo( "" ) != 0 || CurrentUser.UserId.Value == appMember.Id.ToString( ) )
			{
				elNode.AppendChild( MyXmlElement( doc, "Legend_Display", "Yes" ) );
				string sColorRef;
				// The current user without a colour is checked and given the default colour text
				// before the pair swap below.
				if ( CurrentUser.UserId.Value == appMember.Id.ToString( ) && appMember.ColorRef.ToString( ).CompareTo( "" ) == 0 ) 
				{
					elNode.AppendChild( MyXmlElement( doc, "Legend_Check", "Yes" ) );
					sColorRef = "FF0000";
				}
				else
				{
					sColorRef = appMember.ColorRef;
					// Shorter colour text is padded to six characters, so "FF" becomes "0000FF".
					sColorRef = sColorRef.PadLeft( 6, '0' );
					elNode.AppendChild( MyXmlElement( doc, "Legend_Check", ( appMember.LegendCheck.ToString( ) == "1" ? "Yes" : "No" ) ) );
				}
				// Reverses the three two-character pairs: "0000FF" becomes "FF0000", and the
				// default "FF0000" becomes "#0000FF".
				sColorRef = sColorRef.Substring( 4, 2 ) + sColorRef.Substring( 2, 2 ) + sColorRef.Substring( 0, 2 );
				elNode.AppendChild( MyXmlElement( doc, "Legend_Color", "#" + sColorRef ) );
			}
			else 
			{
				// Hidden members still carry their check state.
				elNode.AppendChild( MyXmlElement( doc, "Legend_Check", appMember.LegendCheck.ToString( ) == "1" ? "Yes" : "No" ) );
				elNode.AppendChild( MyXmlElement( doc, "Legend_Display", "No" ) );
			}
			return elNode;
		}
		
		private XmlElement WriteList( XmlDocument doc, AppMemberList appMemberList, string elemName )
		{
			// Container is named elemName plus "s", with one legend element per member.
			XmlElement elRoot = doc.CreateElement( elemName + "s" );
			foreach ( AppMember appMember in appMemberList )
			{
				elRoot.AppendChild( BuildLegendElement( doc, elemName, appMember ) );
			}
			return elRoot;
		}

		private XmlElement WriteList( XmlDocument doc, LocationList locationList, string elemName )
		{
			XmlElement elRoot = doc.CreateElement( elemName + "s" );
			foreach ( object tmpob in locationList )
			{
				// Matches the exact runtime type name, not inheritance; any other entry is cast to
				// string and written as free-form.
				if ( tmpob.GetType( ).ToString( ).CompareTo( "Valraria.Data.AppMember" ) == 0 ) 
				{
					AppMember appMember = ( AppMember )tmpob;
					elRoot.AppendChild( BuildLegendElement( doc, elemName, appMember ) );
				}
				else
				{
					string entryName = ( string )tmpob;
					elRoot.AppendChild( BuildLegendElement( doc, elemName, entryName ) );
				}
			}
			return elRoot;
		}
		/// <summary>
		/// Computes the value for client
		/// </summary>
		private bool GetClientString( Appointment appt, bool CanModify, ref string sClientName, ref string sClientContact ) 
		{
			// Client details are looked up only when the appointment is modifiable and has a
			// non-empty parent key; the return value tells the caller whether the ref values were
			// set.
			if ( CanModify ) 
			{
				if ( appt.ParentKey.Value == "" ) 
				{
					return false;
				}
				GetParentName( appt.ParentKey.Value, ref sClientName, ref sClientContact );
				return true;
			}
			return false;
		}
		/// <summary>
		/// Returns true if the user added to the legend list is either one of the attendees or is the calendar user.
		/// </summary>
		/// <param name="appt"></param>
		/// <returns></returns>
		private bool CanShowThisAppointment( Appointment appt )
		{
			if ( appt != null )
			{
				// A member counts when its legend box is checked, or when it is the viewed owner
				// without a colour. The appointment shows if it includes any such member; a null
				// appointment or an empty ulrList gives false.
				foreach ( AppMember appMember in ulrList )
				{
					if ( appMember.LegendCheck==1 ||
						( appMember.ColorRef.CompareTo( "" ) == 0 && appMember.Id == CurrentCalendarUserID ) ) 
					{
						if ( AppointmentHasThisMember( appt, appMember ) )
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		private bool AppointmentHasThisMember( Appointment appt, AppMember appMember )
		{
			// Users, then locations, then resources are checked, each by Key equality.
			if ( ListContainsMember( appt.Users, appMember ) ) 
			{
				return true;
			}
			if ( ListContainsMember( appt.Locations, appMember ) ) 
			{
				return true;
			}
			if ( ListContainsMember( appt.Resources, appMember ) ) 
			{
				return true;
			}
			return false;
		}
		private bool ListContainsMember( AppMemberList list, AppMember member )
		{
			// Matches on Key only; an empty list gives false.
			foreach ( AppMember appMember in list )
			{
				if ( appMember.Key == member.Key ) 
				{
					return true;
				}
			}
			return false;
		}
		private bool ListContainsMember( LocationList list, AppMember member )
		{
			foreach ( object tmpob in list )
			{
				// Free-form entries never match because only AppMember entries are compared.
				if ( tmpob.GetType( ).ToString( ).CompareTo( "Valraria.Data.AppMember" ) == 0 )
				{
					AppMember appMember = ( AppMember ) tmpob;
					if ( appMember.Key == member.Key ) return true;
				}
			}
			return false;
		}
		
		private bool DateInRange( DateTime dt, DateTime start, DateTime end )
		{
			// Inclusive at both ends and compares the full DateTime, time included.
			if ( dt.CompareTo( start ) >= 0 && dt.CompareTo( end ) <= 0 )
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Create a list that holds user ids of the users that we need to get appointments for.
		/// </summary>
		private ArrayList ConstructLegendFilter( )
		{
			// Collects IDs of coloured members whose legend box is checked, putting the viewed
			// owner at the front. When the viewed owner has no colour it is inserted at the front
			// anyway, so the owner's own appointments are read.
			ArrayList filteredUserList = new ArrayList( );
			//1. Seek and sort out the users for legend.
			//2. !!! Show the veiwOwner as first in the list.		
			bool ViewOwnerAdded = false;
			foreach ( AppMember tuLink in ulrList )
			{
				if ( tuLink.ColorRef.CompareTo( "" ) != 0 )
				{
					if ( tuLink.LegendCheck == 1 )
					{
						if ( tuLink.Id == CurrentCalendarUserID )
						{
							filteredUserList.Insert( 0, CurrentCalendarUserID );
						}
						else 
						{
							filteredUserList.Add( tuLink.Id );
						}
					}
					if ( tuLink.Id == CurrentCalendarUserID )
					{
						ViewOwnerAdded = true;
					}
				}
			}
			if ( !ViewOwnerAdded )
			{
				filteredUserList.Insert( 0, CurrentCalendarUserID );
			}
			// Reordering: viewed owner first when it resolves to a user, then the current user,
			// then members in modify-list order, then members that resolve to users, then the
			// rest.
			ArrayList tmpList = new ArrayList( filteredUserList.Count );
			//Now see if the currentviewuser's id is in the filteredlist...and put it on first position.
			if ( MaxData.GetUserByID( uAccess, CurrentCalendarUserID ) != null )
			{
				for ( int i = 0; i < filteredUserList.Count; i++ )
				{
					if ( filteredUserList[ i ].ToString( ) == CurrentCalendarUserID )
					{
						tmpList.Add( CurrentCalendarUserID );
						filteredUserList.RemoveAt( i );
						break;
					}
				}
			}
			//Now do the same thing for the currentUser.						
			for ( int i = 0; i < filteredUserList.Count; i++ )
			{
				if ( filteredUserList[ i ].ToString( ) == CurrentUser.UserId.Value )
				{
					tmpList.Add( CurrentUser.UserId.Value );
					filteredUserList.RemoveAt( i );
					break;
				}
			}
			// Only list entries whose FieldValue equals an ID text are moved here.
			OptionList optList = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf( Session, true, optAccess );
			foreach ( Option op in optList )
			{
				for ( int i = 0; i < filteredUserList.Count; i++ )
				{
					if ( op.FieldValue == filteredUserList[ i ].ToString( ) ) 
					{
						tmpList.Add( op.FieldValue );
						filteredUserList.RemoveAt( i );
						break;
					}
				}
			}
			for ( int i = 0; i < filteredUserList.Count; i++ )
			{
				if ( MaxData.GetUserByID( uAccess, filteredUserList[ i ].ToString( ) ) != null )
				{
					tmpList.Add( filteredUserList[ i ].ToString( ) );
					filteredUserList.RemoveAt( i );
				}
			}
			for ( int i = 0; i < filteredUserList.Count; i++ )
			{
				tmpList.Add( filteredUserList[ i ].ToString( ) );
			}
			return tmpList;
		}
		private void InitProgressBar()
		{
			// Writes the progress bar markup and the showProgress and showAction functions; the
			// other progress helpers call these functions and need them written first.
			this.Response.Write( "<div id=pb1 style='font-family:arial;font-size:11px;'>Loading <div id=pb_action style='display:inline'></div>... <div id=pb2 style='width:200px;border:solid 1 #808080;'><div id=pb style='width:0%;background-color:#CCCCCC'><div id=pwm style='width:100%;text-align:center;'>" + "0" + "%</div></div></div></div>" );
			this.Response.Write( "<script>function showProgress ( perc )\t{\tif ( document.getElementById('pwm')  ) {document.getElementById('pwm').innerText =  perc + '%';document.getElementById('pb').style.width = perc+'%';}\t}</script>" );
			this.Response.Write( "<script>function showAction ( action )\t{\tif ( document.getElementById('pb_action')  ) {document.getElementById('pb_action').innerText = action;}\t}</script>" );
		}
		private void ShowProgressBarAction( string sAction )
		{
			// Flushed right away so the browser updates while the server keeps working.
			Response.Write( "<script>showAction ('" + sAction + "');</script>" );
			Response.Flush();
		}
		private void ShowProgressBarPerc( double perc )
		{
			// Rounded to whole digits with at least two places, so 0 is sent as "00".
			Response.Write( "<script>showProgress (" + perc.ToString( "00" ) + ");</script>" );
			Response.Flush( );
		}
		private void HideProgressBar()
		{
			this.Response.Write( "<script>if ( document.getElementById('pb1')  ) document.getElementById('pb1').style.display='none';</script>" );
		}
		private void ShowCalendar( )
		{
			// The progress bar is written to the response before the page markup, shown while the
			// view is chosen, then hidden.
			InitProgressBar();
			ShowProgressBarAction( "Users, Locations, Resources" );
			
			//Load the page template
			String action = Session[ CurrentViewModeSessionID ] as string;
			
			// A stored session value is used as it is; only the default from CurrentViewMode is
			// trimmed and lowercased, and reading it also stores it.
			if ( action == null )
			{
				action = CurrentViewMode.Trim( ).ToLower( );
			}
			
			//Content/Calendar/html/agenda_view.html
			string templateFile = "html/" + action + "_view.html";

			// The template path is relative to the page; mode "weekly" gives
			// "html/weekly_view.html".
			HtmlTag iframe = new HtmlTag( "iframe" );
			iframe.AddAttribute( "width", "99.9%" );
			iframe.AddAttribute( "height", "99.9%" );
			iframe.AddAttribute( "frameborder", "1" );
			iframe.AddAttribute( "scrolling", "no" );
			iframe.AddAttribute( "id", "appointmentsIFrame" );
			iframe.AddAttribute( "src", templateFile );
			HideProgressBar();
			pholderCalendar.Controls.Add ( iframe.Control );
		}
		private void SortAppointments( ArrayList arrList )
		{
			// ApptComparer decides the order the appointments take in the XML.
			arrList.Sort( new Comparers.ApptComparer( ) );
		}
		private void SortTasks( ArrayList arrList )
		{
			arrList.Sort( new Comparers.TaskComparer( ) );
		}
		private void CheckForDuplicates( ArrayList list )
		{
			// Each entry removes later entries of the same non-Appointment type and DateTime. For
			// three such entries with equal type and time, the pass at index 0 leaves only the
			// first.
			for ( int i = 0; i < list.Count; i++ )
			{
				Appointment mark = ( Appointment )list[ i ];
				SeekAndDestroyDuplicates( list, mark.Type.Value, mark.DateTime, i + 1 );
			}
		}
		private void SeekAndDestroyDuplicates( ArrayList list, int Type, MxDateTime dateTime, int startFrom )
		{
			if ( Type != ( int )AppointmentType.Appointment )
			{
				//Delete duplicates of this ChangingDayMonth, ChangingMonth or TaskBar.
				for ( int i = startFrom; i < list.Count; i++ )
				{
					if ( i < list.Count )
					{
						Appointment mark = (Appointment)list[ i ];
						if ( mark.Type.Value == Type && mark.DateTime.Value == dateTime.Value )
						{
							// Stepping i back after RemoveAt makes the element shifted into this
							// slot get checked too.
							list.RemoveAt( i-- );
						}
					}
				}			
			}
		}		  
		/// <summary>
		/// To see if CurrentUser has privileges to add appointments.
		/// </summary>
		/// <returns></returns>
		private string CanModifyAppts( )
		{
			OptionList optList;
			// The modify list is cached in session under "allowModifyUsers" after the first
			// request of the session.
			if ( this.Session[ "allowModifyUsers" ] == null )
			{
				optList = optAccess.GetUsersLoggedInUserCanSeeOrModifyCalendarOf( true );
				this.Session[ "allowModifyUsers" ] = optList;
			}
			else 
			{
				optList = ( OptionList )this.Session[ "allowModifyUsers"];
			}
			string currentViewOwnerID = this.CurrentCalendarUserID;
			string apptUserKey = "";
			bool wasOut = false;
			// When the viewed user resolves, its Key is compared with each FieldValue; otherwise
			// the raw viewed ID is compared.
			if ( CurrentCalendarUser != null ) 
			{
				apptUserKey = CurrentCalendarUser.Key;
				wasOut = true;
			}

			foreach ( Option op in optList )
			{
				if ( !wasOut ) 
				{
					if ( currentViewOwnerID == op.FieldValue )
					{
						return "true";
					}
				}
				else
				{
					if ( apptUserKey == op.FieldValue )
					{
						return "true";
					}			
				}
			}
			return "false";
		}
		/// <summary>
		/// Recursive implementation to get the client site value based on comapny's master and administrative entities.
		/// Previously this recursion was being propagated through the same eneity (i.e. a company's parent was the company itself)
		/// if value was not present. There is now a corresponding resource entry to convert every master image to an "adminstrative 
		/// image" when any such improper parent/child linkage occurs.
		/// </summary>
		private void GetParentName ( string parentKey, ref string sClientName, ref string sClientContact ) 
		{
			string sClientNameTmp = "";
			// Defaults are "n/a" for the name and empty for the contact; types not listed keep
			// them.
			sClientName = "n/a";
			sClientContact = "";
			switch ( ObjectType.GetObjectType( parentKey ) ) 
			{
				case Valraria.Data.MxObjectType.LocationType :
				{
					// A location is looked up and resolved again through its own key; when not
					// found the defaults stay.
					AbEntry pl = MaxData.getEntryByKey( abAccess, parentKey );
					if ( pl != null )
					{
						GetParentName( pl.Key, ref sClientName, ref sClientContact );
					}
					return;
				}
				// Person keys fall through to the contact case, and the entry name is used as both
				// name and contact.
				case Valraria.Data.MxObjectType.PersonType :
					//Suspicion, whereas could not get linkage to contact. Return the contact's name in that case.
				case Valraria.Data.MxObjectType.ContactType :
				{
					sClientNameTmp = MaxData.getEntryName( MaxData.getEntryByKey( abAccess, parentKey ) );
					sClientName =  sClientNameTmp;
					sClientContact = sClientNameTmp;
					return;
				}
				case Valraria.Data.MxObjectType.ClientSiteContactType :
				{
					sClientNameTmp = "unidentified contact";
					// When the contact is found, the name comes from its primary linkage through
					// findParentNameOfContact and the contact from its own name.
					Contact csc = ( Contact ) MaxData.getEntryByKey( abAccess, parentKey );
					if ( csc != null ) 
					{
						//Use the new MaxData Method to return its primary linkage ( as Company, as CSU, etc )
						string contactName = MaxData.getEntryName ( csc );
						string parentName = MaxData.findParentNameOfContact( abAccess, csc ); 
						sClientName = parentName;
						sClientContact = contactName;
					}				
					return;
				}
				case Valraria.Data.MxObjectType.CsCaseType :
				{
					// Case and opportunity parents take the name of their parent entry; the
					// contact is filled only when ContactKey is not empty.
					CSCase cs = MaxData.getCSCaseByKey( cscaseAccess, parentKey );
					sClientNameTmp = MaxData.getEntryName( MaxData.getEntryByKey( abAccess, cs.ParentKey ) );
					if ( cs.ContactKey.Value != String.Empty )
					{
						string contact = MaxData.getEntryName( MaxData.getEntryByKey( abAccess, cs.ContactKey.Value ) );
						sClientContact = contact;
					}
					sClientName = sClientNameTmp;
					return;
				}
				case Valraria.Data.MxObjectType.OpportunityType :
				{
					Opportunity op = MaxData.getOppEntryByKey( oppAccess, parentKey );
					sClientNameTmp = MaxData.getEntryName( MaxData.getEntryByKey( abAccess, op.ParentKey ) );
					if ( op.ContactKey.Value != String.Empty )
					{
						string contact = MaxData.getEntryName( MaxData.getEntryByKey( abAccess, op.ContactKey.Value ) );
						sClientContact = contact;
					}
					sClientName = sClientNameTmp;
					return;
				}
				default: 
				{
					return;
				}					
			}
		}

		override protected void OnInit(EventArgs e)
		{
			// The string resource manager is loaded before the Load handler is wired, because
			// GetAppointmentAccess reads it when building appointment XML.
			m_StrResMgr = ( StrResourceMgr )Session[ "StringResourceManager" ];
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
