using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Web.UI;

namespace Valraria.Employee
{
    /// <summary>
    /// for checking scheduling conflicts for appointments and tasks
    /// </summary>
    public class ConflictCheck
    {
        public Valraria.Data.UserAccess uAccess;
        public AppointmentAccess appAccess;
        TaskAccess taskAccess;
        public Appointment currentAppt;
        public Task currentTask;

        public ListItemCollection Attendees;
        public ListItemCollection Locations;
        public ListItemCollection Resources;
        /// <summary>
        /// When this is empty it matches no attendee, so it only affects the name branch below, and
        /// both branches set the same name.
        /// </summary>
        public string CurrentCalendarUser_Key; // key of the calendar user we want to check, might be an empty string ""

        Page page;
        string NewLocation;

        public Hashtable ConflictGroups;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ConflictCheck()
        {
        }

        /// <summary>
        /// This method is a singletone constructer to be used for appointments
        /// </summary>
        public void PrepareCheckForAppointments(Page ParentPage, Valraria.Data.UserAccess userAccess, AppointmentAccess appointmentAccess, TaskAccess hlTaskAccess, Appointment currentAppointment, ListItemCollection AttendeeList, string currentUserKey, string LocationName)
        {
            page = ParentPage;
            uAccess = userAccess;
            appAccess = appointmentAccess;
            currentAppt = currentAppointment;
            currentTask = null;
            Attendees = AttendeeList;
            CurrentCalendarUser_Key = currentUserKey;
            taskAccess = hlTaskAccess;
            NewLocation = LocationName;
        }
        /// <summary>
        /// Converts the member list to key/value list items so the checks below treat both
        /// overloads the same; a null list gives no attendees.
        /// </summary>
        public void PrepareCheckForAppointments(Page ParentPage, Valraria.Data.UserAccess userAccess, AppointmentAccess appointmentAccess, TaskAccess hlTaskAccess, Appointment currentAppointment, AppMemberList AttendeeList, string currentUserKey, string LocationName)
        {
            page = ParentPage;
            uAccess = userAccess;
            appAccess = appointmentAccess;
            currentAppt = currentAppointment;
            currentTask = null;
            Attendees = new ListItemCollection();
            if( AttendeeList != null )
            {
                foreach( AppMember attendee in AttendeeList )
                {
                    Attendees.Add( new ListItem( attendee.DisplayName, attendee.Key ) );
                }
            }
            CurrentCalendarUser_Key = currentUserKey;
            taskAccess = hlTaskAccess;
            NewLocation = LocationName;
        }

        /// <summary>
        /// This method is a singletone constructer to be used for tasks
        /// </summary>
        public void PrepareCheckForTasks(Page ParentPage, Valraria.Data.UserAccess userAccess, AppointmentAccess appointmentAccess, TaskAccess hlTaskAccess, Task currentHotlistTask, ListItemCollection AttendeesList)
        {
            page = ParentPage;
            uAccess = userAccess;
            appAccess = appointmentAccess;
            currentAppt = null;
            currentTask = currentHotlistTask;
            Attendees = AttendeesList;
            taskAccess = hlTaskAccess;
        }

        /// <summary>
        /// This method checks against all cached attendees to see if there are any conflicts. 
        /// </summary>
        public bool IsThereAConflict(DateTime dtFrom, DateTime dtUntil, ref ArrayList conflicts)
        {
            ArrayList result = new ArrayList();

            // Each attendee causes one appointment read and one task read, so the cost grows with
            // the number of attendees.
            for (int i = 0; i < Attendees.Count; i++)
            {
                User curUser = MaxData.GetUserByID(uAccess, MaxData.GetUserIDByKey(page, uAccess, Attendees[i].Value));
                CheckConflictWithAppointments(curUser, dtFrom, dtUntil, result);
                CheckConflictWithTasks(curUser, dtFrom, dtUntil, result);
            }

            // This reads currentAppt.Resources and NewLocation, and does nothing without a prior
            // appointment setup.
            CheckResourcesLocationConflict(dtFrom, dtUntil, result);

            if (result.Count > 0)
            {
                // The ref list is replaced only when conflicts exist; otherwise the caller's list
                // stays unchanged.
                conflicts = result;
                return true;
            }

            return false;
        }
        /// <summary>
        /// This method checks against all cached attendees to see if there are any conflicts. 
        /// </summary>
        public bool IsThereAConflict(DateTime dtFrom, DateTime dtUntil)
        {
            ArrayList result = new ArrayList();

            for( int i = 0; i < Attendees.Count; i++ )
            {   
                User curUser = MaxData.GetUserByID( uAccess, MaxData.GetUserIDByKey( page, uAccess, Attendees[i].Value ) );
                CheckConflictWithAppointments( curUser, dtFrom, dtUntil, result );
                CheckConflictWithTasks( curUser, dtFrom, dtUntil, result );
            }

            CheckResourcesLocationConflict( dtFrom, dtUntil, result );
            if( result.Count > 0 )
            {
                // Groups accumulate across calls until the caller clears ConflictGroups.
                if( this.ConflictGroups == null )
                {
                    this.ConflictGroups = new Hashtable();
                }
                foreach( ConflictRecord check in result )
                {
                    string key = check.ConflictAppointmentKey;
                    if( ConflictGroups.ContainsKey( key ) == false )
                    {
                        // Keys that refer to the same appointment are folded into the first group
                        // found for it, and only appointment-to-appointment matches are checked.
                        string processedKey = ConflictAppointmentCorrectedKey( ConflictGroups, key );

                        if( processedKey != String.Empty )
                        {   // add the record to an existing conflict record group
                            (ConflictGroups[ processedKey ] as ConflictRecordGroup).AddConflict( check );
                        }
                        else
                        {   // no conflict records found, add a completely new record group
                            ConflictRecordGroup ConflictGroup = new ConflictRecordGroup( key );
                            ConflictGroup.AddConflict( check );
                            this.ConflictGroups.Add( key, ConflictGroup );
                        }
                    }
                    else
                    {
                        (ConflictGroups[ check.ConflictAppointmentKey ] as ConflictRecordGroup).AddConflict( check );
                    }
                }

                return true;
            }

            return false;
        }

        private string ConflictAppointmentCorrectedKey( Hashtable ConflictGroups, string ConflictAppointmentKey )
        {
            foreach (object o in ConflictGroups.Keys)
            {   // we can only compare appointments to appointments
                // Returns at the first non-appointment key, so the remaining groups are not
                // compared.
                if ((ObjectType.IsForObject(ConflictAppointmentKey, Valraria.Data.MxObjType.MX_OBJ_APPOINTMENT) == false) ||
                    (ObjectType.IsForObject(o as string, Valraria.Data.MxObjType.MX_OBJ_APPOINTMENT) == false))
                {
                    return string.Empty;
                }
                if (Valraria.Data.AppointmentAccess.IsTheSameAppointment(o as string, ConflictAppointmentKey))
                {
                    return o as string;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// This method checks all the attendees to see if there are any conflicts in individual repeat dae
        /// </summary>
        public bool IsThereAConflict(DateTime dtFrom, ref ArrayList conflicts)
        {
            ArrayList result = new ArrayList();

            for (int i = 0; i < Attendees.Count; i++)
            {
                User curUser = MaxData.GetUserByID(uAccess, MaxData.GetUserIDByKey(page, uAccess, Attendees[i].Value));
                // The start and end are equal, so only items on that date are read; resources and
                // locations are not checked here.
                CheckConflictWithAppointments(curUser, dtFrom, dtFrom, result);
                CheckConflictWithTasks(curUser, dtFrom, dtFrom, result);
            }
            if (result.Count > 0)
            {
                conflicts = result;
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method checks against the current user's appointment list to see if there are any conflicts
        /// </summary>
        private void CheckConflictWithAppointments(User attendee, DateTime dtFrom, DateTime dtUntil, ArrayList array)
        {
            // Reads whole days from the start date to the end date; Cross then narrows the result
            // by time.
            AppointmentList attendeeApptList = appAccess.ReadListSpecial("",
                attendee.Key, "", MaxData.ParseStringToMxDate(dtFrom.ToShortDateString()), MaxData.ParseStringToMxDate(dtUntil.ToShortDateString()),
                false, 0);

            if (attendeeApptList.Count > 0)
            {
                string key;
                ConflictRecord crecord;
                foreach (Appointment curAppt in attendeeApptList)
                {
                    key = curAppt.Key;

                    // Skips the appointment being edited, and any appointment of the same non-zero
                    // type, so only type 0 entries are compared with each other.
                    if (currentAppt != null && (currentAppt.Key == curAppt.Key || //reschedule current
                         currentAppt.Type.Value == curAppt.Type.Value && currentAppt.Type.Value != 0)) //using proper appt types (appt / even / holiday)
                    {
                        continue;
                    }

                    if (Cross(dtFrom, dtUntil, curAppt))
                    {
                        crecord = new ConflictRecord(key);
                        if (attendee.Key != CurrentCalendarUser_Key)
                        {
                            crecord.AttendeeName = attendee.DisplayName;
                        }
                        else
                        {
                            crecord.AttendeeName = attendee.DisplayName;
                        }
                        crecord.ObjectType = "appointment";
                        crecord.DateString = MaxData.ParseMxDateToDateTime(curAppt.DateTime);
                        crecord.ActivityText = (curAppt.Private.Value == 1) ? global::Resources.Employee.FLD_APPT_PRIVATE : curAppt.Text.Value;
                        array.Add(crecord);
                    }
                }
            }
        }

        /// <summary>
        /// This method checks against the current user's tasklist to see if there are any conflicts
        /// </summary>
        private void CheckConflictWithTasks(User attendee, DateTime dtFrom, DateTime dtUntil, ArrayList array)
        {
            // null date tasks are not added into task list so that we can ignore these type of tasks
            if (currentTask != null && currentTask.DateTime.TimeValue == "00:00:00")
                return;

            string searchStr =
                Search.AND(
                Search.EQ("OwnerKey", attendee.Key),
                        Search.RANGE("DateTime",
                                MaxData.ParseStringToMxDate(dtFrom.ToShortDateString()),
                                MaxData.ParseStringToMxDate(dtUntil.ToShortDateString())));

            TaskList attendeeHotList = taskAccess.ReadList(searchStr);

            if (attendeeHotList.Count > 0)
            {
                foreach (Task curTask in attendeeHotList)
                {
                    if (curTask.DateTime.TimeValue == "00:00:00")
                        continue;

                    if (currentTask != null)
                    {
                        // Tasks cannot get here, since midnight tasks return before the loop
                        // starts.
                        if (currentTask.DateTime.TimeValue == "00:00:00")
                            return;
                        else if (currentTask.Key == curTask.Key)
                            continue;
                    }

                    if (Cross(dtFrom, dtUntil, curTask))
                    {
                        ConflictRecord crecord = new ConflictRecord(curTask.Key);

                        crecord.AttendeeName = attendee.DisplayName;

                        crecord.ObjectType = "task";

                        crecord.DateString = MaxData.ParseMxDateToDateTime(curTask.DateTime);

                        crecord.ActivityText = curTask.Text.Value;

                        array.Add(crecord);
                    }
                }
            }
        }

        /// <summary>
        ///  This method checks if a task/appt is crossing a time which is from dtFrom to dtUntil
        /// </summary>
        private bool Cross(DateTime dtFrom, DateTime dtUntil, Appointment app)
        {
            if (currentAppt != null)
            {
                long startTicksApp = DateTime.Parse(MaxData.ParseMxDateToDateTime(app.DateTime)).Ticks;
                long endTicksApp = DateTime.Parse(MaxData.ParseMxDateToDateTime(app.EndDateTime)).Ticks;

                long startTicksCurrent = dtFrom.Ticks;
                long endTicksCurrent = dtUntil.Ticks;

                // The ranges conflict when they overlap; touching ends do not count.
                if (startTicksApp < endTicksCurrent && endTicksApp > startTicksCurrent)
                    return true;
            }
            else if (currentTask != null)
            {
                long startTicksTask = DateTime.Parse(MaxData.ParseMxDateToDateTime(app.DateTime)).Ticks;
                long endTicksTask = DateTime.Parse(MaxData.ParseMxDateToDateTime(app.EndDateTime)).Ticks;

                long startTicksCurrent = dtFrom.Ticks;
                // For a task, the conflict only counts if the task's start instant falls within
                // the appointment.
                return startTicksTask <= startTicksCurrent && endTicksTask >= startTicksCurrent;
            }
            return false;
        }

        /// <summary>
        /// This method checks if a task is crossing a time which is from dtFrom to dtUntil
        /// </summary>
        private bool Cross(DateTime dtFrom, DateTime dtUntil, Task task)
        {
            if (currentAppt != null)
            {
                long startTicksTask = DateTime.Parse(MaxData.ParseMxDateToDateTime(task.DateTime)).Ticks;

                long startTicksCurrent = dtFrom.Ticks;
                long endTicksCurrent = dtUntil.Ticks;

                // For appointments the task start must fall inside the range, ends included.
                return startTicksTask >= startTicksCurrent && startTicksTask <= endTicksCurrent;
            }
            else
            {
                long startTicksTask = DateTime.Parse(MaxData.ParseMxDateToDateTime(task.DateTime)).Ticks;
                long startTicksCurrent = dtFrom.Ticks;

                // Without an appointment, only an exact match of start ticks counts.
                return startTicksCurrent == startTicksTask;
            }
        }
        /// <summary>
        /// This method checks against the appointment/event list for conflict of location of resource
        /// </summary>
        private void CheckResourcesLocationConflict(DateTime dtFrom, DateTime dtUntil, ArrayList array)
        {
            string tmpName;
            if (this.currentAppt == null)
                return;
            // Despite the name, this holds the current appointment's resources, which are compared
            // by display name below.
            AppMemberList LocationList = this.currentAppt.Resources;

            // All users' appointments in the date range are read, because a room or resource can
            // be booked by anyone.
            AppointmentList attendeeApptList = appAccess.ReadListSpecial(
                "",                     //string calUserKey,				//read appointments/events for this calendarUser (usually == Current userkey)
                "",                     //string attendeeUserkey,			//attendee UserKey (if "" don't filter by attendee)
                "",                     //string objKey,					//appt. or task or event object key (normally "")
                MaxData.ParseStringToMxDate(dtFrom.ToShortDateString()),                 //MxDate start,					/** start: the start date of the duration */
                MaxData.ParseStringToMxDate(dtUntil.ToShortDateString()),                 //MxDate end,						/** end: the end date of the duration */
                false,                  //bool       addRepeats,   		//add instances for repeat appts - at end of query
                0);                     //short      maxInstances);			// maximum number of allowed instances

            if (attendeeApptList.Count > 0)
            {
                string key, personName;
                foreach (Appointment curAppt in attendeeApptList)
                {
                    if (currentAppt != null && (currentAppt.Key == curAppt.Key || //reschedule current
                         currentAppt.Type.Value == curAppt.Type.Value && currentAppt.Type.Value != 0)) //using proper appt types (appt / even / holiday)
                    {
                        continue;
                    }

                    if (Cross(dtFrom, dtUntil, curAppt))
                    {
                        key = curAppt.Key;

                        // check Sync location
                        foreach (object obj in curAppt.Locations)
                        {
                            tmpName = string.Empty;
                            // Compares the runtime type name; members of any other type are
                            // ignored.
                            if (obj.GetType().ToString().CompareTo("Valraria.Data.AppMember") == 0)
                            {
                                personName = ((AppMember)obj).DisplayName;
                                tmpName = ((AppMember)obj).Key;
                                // Matches the new location either by display name ignoring case,
                                // or by exact key.
                                if (this.NewLocation.ToUpper() == personName.ToUpper() || this.NewLocation.CompareTo(tmpName) == 0)
                                {
                                    ConflictRecord crecord = new ConflictRecord(key);
                                    crecord.AttendeeName = personName;
                                    crecord.ObjectType = "location";
                                    crecord.DateString = MaxData.ParseMxDateToDateTime(curAppt.DateTime);
                                    crecord.ActivityText = (curAppt.Private.Value == 1) ? global::Resources.Employee.FLD_APPT_PRIVATE : curAppt.Text.Value;

                                    array.Add(crecord);
                                }
                            }

                        }

                        // check Sync resource
                        for (int i = 0; i < LocationList.Count; i++)
                        {
                            foreach (AppMember res in curAppt.Resources)
                            {
                                // Resource names are compared ignoring case; each matching pair
                                // adds its own record.
                                if (LocationList[i].DisplayName.ToUpper() == res.DisplayName.ToUpper())
                                {
                                    ConflictRecord crecord = new ConflictRecord(key);
                                    crecord.AttendeeName = res.DisplayName;
                                    crecord.ObjectType = "resource";
                                    crecord.DateString = MaxData.ParseMxDateToDateTime(curAppt.DateTime);
                                    crecord.ActivityText = (curAppt.Private.Value == 1) ? global::Resources.Employee.FLD_APPT_PRIVATE : curAppt.Text.Value;

                                    array.Add(crecord);
                                }
                            }
                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// Represents a scheduling conflict
    /// </summary>
    public class ConflictRecord
    {
        public string ConflictAppointmentKey;
        public string DateString;
        public string AttendeeName;
        /// <summary>
        /// Title or Subject of the conflicting appointment
        /// </summary>
        public string ActivityText;
        /// <summary>
        /// value is "appointment" if the conflict is with an appointment and "task" if the 
        /// conflict is with a hotlist item
        /// </summary>
        public string ObjectType;

        public ConflictRecord(string Key)
        {
            ConflictAppointmentKey = Key;
        }

        /// <summary>
        /// Generates a JS alert string to show when a conflict exists
        /// </summary>
        public string GetCCMessage(StrResourceMgr strResMgr)
        {
            // The format arguments are {0} attendee, {1} object type, {2} date; the resource
            // string must use these positions.
            return String.Format(strResMgr.GetString(-1, "MSG_APPT_CONFLICT"), AttendeeName, ObjectType, DateString);
        }

        public string GetDetails( StrResourceMgr strResMgr )
        {
            return String.Format( strResMgr.GetString( -1, "MSG_APPT_CONFLICT_DETAIL" ), AttendeeName, ObjectType, DateString );
        }
    }
}
