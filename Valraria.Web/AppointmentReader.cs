/*
 * Builds the JSON arrays that a web calendar page uses to show appointments, and carries out
 * delete, complete and reschedule actions on them. ReadList works out a date range from the
 * current view and reads appointments for each owner the CalendarLegend supplies. It merges
 * duplicates across owners, drops appointments no readable owner attends, and serialises the rest
 * with access flags, dates, members and contacts. Delete, Complete and Reschedule translate the
 * client's key for the viewed user and collect affected keys before changing data. They then
 * re-read those keys and return the changed entries, sometimes followed by an email-notification
 * status object. The ASP.NET session carries state between requests: the key-translation cache,
 * orphan keys, the last logged note and one-shot notification flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Web.UI;
using Valraria.Data;
using MxData = Valraria.Data;
using Valraria.Administrator;
using Valraria.Employee;
using Valraria.Employee.Content;
using Valraria.Employee.Content.CalendarContent;
using DateRange = Valraria.Employee.Content.CalendarContent.DateRange;
using Valraria.Employee.Comparers;
using Valraria.Employee.Dialogs.CalendarDialog;
using Valraria.Employee.Dialogs.UDF;

public class AppointmentReader
{
    /// <summary>
    /// UDF type ids that SetProductCategory matches to pick out the product and category table
    /// fields of an appointment.
    /// </summary>
    private const int ProductsUdfTypeId = 60028;
    private const int CategoriesUdfTypeId = 60025;

    private StrResourceMgr m_StrResMgr;
    private CalendarSession calendarSession;
    private ValrariaDataAccess mda;
    private CalendarLegend legend;
    private Valraria.Employee.Content.ParentListManager plManager;
    /// <summary>
    /// Two elements, start and end of the visible period. It stays null until BuildDateRange runs,
    /// and ReadOwnerAppointmentList formats both ends for its query.
    /// </summary>
    private DateTime[] Range;
    /// <summary>
    /// Used only for its Server.HtmlEncode when writing contact company names.
    /// </summary>
    private Page m_page;
    /// <summary>
    /// When true, each serialised appointment also gets product and category text, and a daily view
    /// keeps a one-day range instead of widening to a week.
    /// </summary>
    private bool PrintMode;

    //Hash Table
    private System.Collections.Hashtable KeyTranslatorHash;

    /// Constructor
    public AppointmentReader(ValrariaDataAccess mdaccess, CalendarSession cs, Page page, bool IsForPrintMode)
    {
        mda = mdaccess;
        calendarSession = cs;
        // Left null so the first ReadList call builds the range; later calls on the same instance
        // reuse it.
        Range = null;
        legend = new CalendarLegend(mda, calendarSession);
        // The string resource manager must already be in the session; its texts fill in private,
        // booked-by-other and note-header strings.
        m_StrResMgr = (StrResourceMgr)mda.Session["StringResourceManager"];
        plManager = new Valraria.Employee.Content.ParentListManager(mda.Master, mda.LoginString, mda.CurrentUser);
        m_page = page;
        this.PrintMode = IsForPrintMode;
    }

    /// Build a date range depend on mode: daily, weekly, monthly
    private void BuildDateRange()
    {
        DateTime StartDate = DateTime.Now;
        DateTime EndDate = DateTime.Now;

        //get the user for week-start-day setting
        User mUser = mda.CurrentUser;
        // Object type 5 keys are looked up as users; any other calendar key, or the user's own
        // key, keeps the current user's settings.
        if (ObjectType.GetObjectType(calendarSession.CurrentCalendarKey) == 5 && calendarSession.CurrentCalendarKey != mUser.Key)
        {
            mUser = MaxData.GetUserByKey(mda.UserAccess, calendarSession.CurrentCalendarKey);
        }

        //if active tab is not month, use week mode
        string AlteredDisplayView = (calendarSession.CurrentView != "monthly") 
            ? "weekly" : "monthly";

        //if Print Mode (daily view), use daily mode
        if (calendarSession.CurrentView == "daily" && this.PrintMode)
        {
            AlteredDisplayView = "daily";
        }

        // The stored week-start value is offset by one and passed as text, e.g. a stored 0 becomes
        // "1".
        DateRange dr = new DateRange(AlteredDisplayView, (mUser.Calendar.StartOfWeekDay.Value + 1).ToString());
        dr.CreateRange(calendarSession.CurrentDate, ref StartDate, ref EndDate);

        Range = new DateTime[] { StartDate, EndDate };
    }

    /// Read the appointment list and output to a jsonArray
    public jsonArray ReadList()
    {
        return this.ReadList(false);
    }

    /// <summary>
    /// afterNew is set after an appointment has just been created, so the notification status for
    /// that appointment is appended to the result.
    /// </summary>
    public jsonArray ReadList(bool afterNew)
    {
        if (Range == null)
            BuildDateRange();

        // The legend is rebuilt on every read, so access lists and readable owners reflect the
        // current selection even though the date range is cached.
        legend.BuildLegend();

        return this.AppointmentsToJsonArray(this.ReadAppointmentsFromDatabase(), afterNew);
    }

    private jsonArray AppointmentsToJsonArray(System.Collections.ArrayList AppointmentRecords, bool afterNew)
    {
        jsonArray retval = new jsonArray();

        // Appointments are prepared before any of them is serialised; BuildAbEntries later asks
        // the same manager for each appointment's contacts.
        plManager.PrepareAppointments(AppointmentRecords);

        string key = ""; //We do not need this normally, it is used for the newly created complete recurrence

        // The key saved in the session under CurrentAppointment identifies the new appointment, so
        // its notification object comes right after its own JSON entry.
        if (afterNew)
            key = mda.Session["CurrentAppointment"] as string;

        foreach (Appointment appointment in AppointmentRecords)
        {
            if (this.IsAppointmentVisible(appointment))
            {
                retval.AddObject(this.AppointmentToJsonObject(appointment));

                if (afterNew && appointment.Key == key)
                    this.HandleEmailNotifications(appointment, retval);
            }
        }

        return retval;
    }

    private jsonObject AppointmentToJsonObject(Appointment theAppointment)
    {
        return AppointmentToJsonObject(theAppointment, false);
    }

    private jsonObject AppointmentKeyForRemovalToJsonObject(string theAppointmentKey)
    {
        var retval = new jsonObject();
        // A "#" prefix marks a bare key the client should remove; AppointmentToJsonObject uses an
        // "X" prefix when it sends a full entry that is to be removed.
        retval.AddAttribute("key", "#" + theAppointmentKey);
        return retval;
    }

    private jsonObject AppointmentToJsonObject(Appointment theAppointment, bool forRemoval)
    {
        var retval = new jsonObject();
        retval.AddAttribute("id", theAppointment.RecordId.Value);
        // With forRemoval the key gets an "X" prefix, e.g. key "A12" is sent as "XA12"; the rest
        // of the entry is filled in as usual.
        retval.AddAttribute("key", ((forRemoval) ? "X" : "") + theAppointment.Key);
        retval.AddAttribute("owner", theAppointment.OwnerId.Value); 
        WriteAppointmentDates(theAppointment, retval);
        retval.AddAttribute("isprivate", theAppointment.Private.Value);
        retval.AddAttribute("priority", theAppointment.Priority.Value); 

        // Both permissions are passed on as "1" or "0" strings, because GetAppointmentAccess and
        // the read checks below compare them as text.
        string sCanModify = ((CanModify(theAppointment)) ? "1" : "0");
        string sCanRead = ((CanRead(theAppointment)) ? "1" : "0");

        string sAccess = "";
        string sAccessEx = "";
        string apptText = theAppointment.Text.Value;

        // The activity text may be replaced with a private or booked-by-other message, so the
        // returned text must be used instead of the appointment's own text.
        apptText = GetAppointmentAccess(theAppointment, sCanRead, sCanModify, out sAccess, out sAccessEx, apptText);

        retval.AddAttribute("access", sAccess);
        retval.AddAttribute("accessEx", sAccessEx);

        // Encode text for URL (i.e. sending newlines to remote).  Note that the remote does maniacal unescapes, so we have
        // to escape backslashes here.
        retval.AddAttribute("activity", apptText.Replace("\r", "").Replace("\n", "").Replace(@"\", @"\\"));
        // Flags stored as 1 become the strings "true"; any other value becomes "false".
        retval.AddAttribute("completed", ((theAppointment.Completed.Value == 1) ? "true" : "false"));
        retval.AddAttribute("isgroup", ((theAppointment.IsGroup.Value == 1) ? "true" : "false"));
        retval.AddAttribute("isrecurring", ((theAppointment.IsRecurring.Value == 1) ? "true" : "false"));

        //Product and Category
        if (PrintMode)
        {
            // Print mode reads UDF definitions straight from the data layer, not from the session
            // cache GetProductAndCategory uses.
            UdfDefinitionList udfList = mda.DetailFieldAccess.ReadUdfDefinitionAndUdfList(theAppointment.Key, true);
            UdfDefinition productUdf = null;
            UdfDefinition categoryUdf = null;

            //about only set product and category, the rest of string is not displayed in print mode.
            //set true to clear the udf again on server not the resource that could be using by others dialogs.
            SetProductCategory(udfList, ref productUdf, ref categoryUdf, false);

            retval.AddAttribute("products", MakeUdfText(productUdf));
            retval.AddAttribute("categories", MakeUdfText(categoryUdf));
        }


        // Contacts, icon, alarm and attendees are sent only when the appointment is readable;
        // locations and resources are always sent.
        retval.AddAttribute(BuildAbEntries(theAppointment, sCanRead));

        if (sCanRead == "1")
        {
            retval.AddAttribute("icon", (theAppointment.IconType.Value));
            retval.AddAttribute("alarm", (theAppointment.Alarm.Value));
        }

        retval.AddAttribute(ListToJsonArray("locations", theAppointment.Locations));
        retval.AddAttribute(ListToJsonArray("resources", theAppointment.Resources));

        if (sCanRead == "1")
        {
            retval.AddAttribute(ListToJsonArray("attendees", theAppointment.Users));
        }
        else
        {
            // An unreadable appointment still gets an empty attendees array, so the client always
            // finds the attribute.
            jsonArray arrayToAdd = new jsonArray("attendees");
            retval.AddAttribute(arrayToAdd);
        }

        return retval;

    }

    /// <summary>
    /// Check if the client is printing now. If yes - client will fire this method
    /// to generate an udf text which is concatinated string with comma
    /// </summary>
    /// <param name="udf"></param>
    private string MakeUdfText(UdfDefinition udf)
    {
        // A missing definition or a definition without a field gives an empty string rather than
        // an error.
        if (udf == null || udf.Field == null)
            return string.Empty;

        OptionList ol = ((MxData.MxTable)udf.Field).Items;
        System.Text.StringBuilder udfbuilder = new System.Text.StringBuilder(string.Empty);
        
        // Each option is written with a leading separator, e.g. options Red and Blue give ", Red,
        // Blue". Substring(2) then strips the first ", " to give "Red, Blue".
        foreach (Option op in ol)
            udfbuilder.AppendFormat(", {0}", op.DisplayValue);

        if (udfbuilder.Length > 0)
            return udfbuilder.ToString().Substring(2);
        else
            return string.Empty;
    }

    /// <summary>
    /// Get the product and category udf - not that clear this udf will also clear the same udf instance that
    /// is still in use by other dialogs or windows which can cause unexpectd behavior
    /// Plz DO NOT set it to true if this udf may be able to affect others dialog or window logic
    /// </summary>
    /// <param name="Appt"></param>
    /// <param name="ProductUdf"></param>
    /// <param name="CategoryUdf"></param>
    private void GetProductAndCategory(Appointment Appt, ref UdfDefinition ProductUdf, ref UdfDefinition CategoryUdf, bool clear)
    {
        UdfDefinitionList udfList = null;

        string apptKey = Appt.Key;

        // The session cache key joins a system prefix built from the appointment key with the key
        // itself. The UDF list is read from the database once and reused from the session
        // afterwards.
        string UDFKey = UDFSessionID.DefineSystemUDFSessionID(apptKey) + apptKey;
        if (mda.Session[UDFKey] == null)
        {
            udfList = mda.DetailFieldAccess.ReadUdfDefinitionAndUdfList(apptKey, true);
            mda.Session[UDFKey] = udfList;
        }
        else
            udfList = ((UdfDefinitionList)mda.Session[UDFKey]);

        SetProductCategory(udfList, ref ProductUdf, ref CategoryUdf, clear);
    }

    /// <summary>
    /// Find the Product and Category
    /// </summary>
    /// <param name="udfs"></param>
    /// <param name="ProductUdf"></param>
    /// <param name="CategoryUdf"></param>   
    /// <param name="clear"></param>   
    
    private void SetProductCategory(UdfDefinitionList udfs, ref UdfDefinition ProductUdf, ref UdfDefinition CategoryUdf, bool clear)
    {
        bool bFoundProduct = false;
        bool bFoundCategory = false;

        // Both ids are checked on every definition. If one id appears more than once, the last
        // match wins.
        foreach (UdfDefinition udf in udfs)
        {
            if (udf.TypeId == ProductsUdfTypeId)
            {
                ProductUdf = ClearTableUdf(udf, clear);
            }
            if (udf.TypeId == CategoriesUdfTypeId)
            {
                CategoryUdf = ClearTableUdf(udf, clear);
            }
            if (bFoundProduct == true)
            {
                if (bFoundCategory == true)
                    break;
            }
        }
    }

    /// <summary>
    /// Control when clear out the table items
    /// </summary>
    /// <param name="udf"></param>
    /// <param name="clear"></param>
    /// <returns></returns>
    private UdfDefinition ClearTableUdf(UdfDefinition udf, bool clear)
    {
        // Clearing works on the definition instance itself, so any other holder of the same
        // instance sees an empty table.
        if (clear && udf.Field != null) ((MxData.MxTable)udf.Field).Items.Clear();
        return udf;
    }

    /// <summary>
    /// Build a jsonArray for Ab Entries
    /// </summary>
    /// <param name="theAppointment"></param>
    /// <param name="canRead"></param>
    /// <returns></returns>
    private jsonAttribute BuildAbEntries(Appointment theAppointment, string canRead)
    {
        jsonArray retval = new jsonArray("abentries");

        // canRead is the "1"/"0" string from AppointmentToJsonObject; anything else gives an empty
        // abentries array.
        if (canRead == "1")
        {
            System.Collections.ArrayList AbEntryList = plManager.GetAbEntries(theAppointment);
            foreach (AbEntry abEntry in AbEntryList)
            {
                retval.AddObject(this.AbEntryToJsonObject(abEntry));
            }
        }

        return retval;
    }

    /// <summary>
    /// Convert a list to json array for Users
    /// </summary>
    /// <param name="arrayName"></param> - array name 
    /// <param name="appMemberList"></param> - the list we are going to convert
    /// <returns></returns>
    /// 
    private jsonAttribute ListToJsonArray(string arrayName, AppMemberList appMemberList)
    {
        jsonArray retval = new jsonArray(arrayName);

        foreach (AppMember member in appMemberList)
        {
            retval.AddObject(this.AppMemberToJsonObject(member));
        }

        return retval;
    }

    /// <summary>
    /// Location and resource lists can hold AppMember objects or plain strings, so items are passed
    /// on as object and sorted out by AppMemberToJsonObject.
    /// </summary>
    private jsonAttribute ListToJsonArray(string arrayName, LocationList appMemberList)
    {
        jsonArray retval = new jsonArray(arrayName);

        foreach (object member in appMemberList)
        {
            retval.AddObject(this.AppMemberToJsonObject(member));
        }

        return retval;
    }

    /// Create the appointment member section under every appointment object
    private jsonObject AppMemberToJsonObject(object member)
    {
        // Only an object whose exact runtime type is Valraria.Data.AppMember takes the AppMember
        // path; any other object is handed on as a string.
        if (member.GetType().ToString().CompareTo("Valraria.Data.AppMember") == 0)
            return legend.BuildLegendElement((AppMember)member);
        else
            return legend.BuildLegendElement(member as string);
    }

    /// Create the Ab Entries section under every appointment object
    private jsonObject AbEntryToJsonObject(AbEntry abEntry)
    {
        var retval = new jsonObject();

        retval.AddAttribute("key", abEntry.Key);
        // Backslashes are doubled before HTML encoding, the same escaping the activity text gets
        // for the client.
        retval.AddAttribute("Company", m_page.Server.HtmlEncode(MaxData.getEntryNameDashCompany(mda.Master, mda.LoginString, abEntry).Replace(@"\", @"\\")));
        //Client string is not used - but defined in the TAppCont object in calendar.js
        retval.AddAttribute("Client", "");
        retval.AddAttribute("Phone1Desc", abEntry.Phone1Description.Value.Replace(@"\", @"\\"));

        //replace \ to \\
        retval.AddAttribute("Phone1", abEntry.Phone1.Value.Replace(@"\", @"\\"));
        retval.AddAttribute("Phone1Ext", abEntry.Phone1Extension.Value.Replace(@"\", @"\\"));

        return retval;
    }

    private static void WriteAppointmentDates(Appointment theAppointment, jsonObject jsonAppointment)
    {
        // Date and time parts are joined as "date time" and parsed with the invariant culture, so
        // the stored text format must not depend on the server culture.
        string startdate = theAppointment.DateTime.DateValue;
        string enddate = theAppointment.EndDateTime.DateValue;
        string starttime = theAppointment.DateTime.TimeValue;
        string endtime = theAppointment.EndDateTime.TimeValue;
        string sDateTimeS = startdate + " " + starttime;
        string sDateTimeE = enddate + " " + endtime;
        DateTime dsDateTime = System.DateTime.Parse(sDateTimeS, CultureInfo.InvariantCulture);
        DateTime deDateTime = System.DateTime.Parse(sDateTimeE, CultureInfo.InvariantCulture);
        jsonAppointment.AddAttribute("startdate", MaxData.ParseDateTimeToMxDateTime(dsDateTime));
        jsonAppointment.AddAttribute("enddate", MaxData.ParseDateTimeToMxDateTime(deDateTime));
        // Duration comes from the stored minutes, not from the difference between the parsed start
        // and end.
        jsonAppointment.AddAttribute("duration", theAppointment.DurationMinutes.Value);
        // The display text uses the server's current culture short time pattern, e.g. "9:00
        // AM-10:30 AM" under en-US.
        string timeRangeText = dsDateTime.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern) + "-" +
                               deDateTime.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
        jsonAppointment.AddAttribute("timeRangeText", timeRangeText);
    }

    /// <summary>
    /// Check Appointment permission READ
    /// </summary>
    /// <param name="appt"></param>
    /// <returns></returns>
    private bool CanRead(Appointment appt)
    {
        // An appointment is readable when any attendee's Id is in the legend's read list;
        // locations and resources do not count.
        foreach (AppMember member in appt.Users)
        {
            if (legend.ReadListHash.ContainsKey(member.Id))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Check Appointment permission MODIFY
    /// </summary>
    /// <param name="appt"></param>
    /// <returns></returns>
    private bool CanModify(Appointment appt)
    {
        AppMemberList list = appt.Users;
        string CurCalendarUserId = calendarSession.CurrentCalendarUserID;
        string CurUserId = mda.CurrentUser.UserId.Value;

        bool bGroupMembersFound = false;
        // Holds the inverse of whether the viewed calendar's user is in the modify list, so
        // !bReturnValue below is simply that membership.
        bool bReturnValue = !legend.ModListHash.ContainsKey(CurCalendarUserId);

        // When viewing someone else's calendar and that person attends, their modify-list
        // membership decides the result and no other rule applies.
        if (CurCalendarUserId != CurUserId)
            foreach (AppMember member in list)
                if (member.Id == CurCalendarUserId)
                    return !bReturnValue;

        // An appointment the current user attends is always modifiable.
        foreach (AppMember mem in list)
           if (mem.Id == CurUserId)
               return true;

        // Legend members are matched by Key, while the modify list is checked by Id.
        foreach (AppMember m in list)
            if (legend.LegendHash.ContainsKey(m.Key))
            {
                if (legend.ModListHash.ContainsKey(m.Id))
                    return true;
                bGroupMembersFound = true;
            }

        //if I am not an attendee, but there is at least one other GroupMember, and they are not in my ModList, return to False
        if (bGroupMembersFound)
            return false;

        // Reached only when no attendee is in the legend; then any attendee in the modify list is
        // enough.
        foreach (AppMember m_ in list)
            if (legend.ModListHash.ContainsKey(m_.Id))
                return true;

        return false;
    }

    /// <summary>
    /// We must handle some of the privacy case in the client side if the client select user/resource/location
    /// </summary>
    /// <param name="appt"></param>
    /// <param name="sCanRead"></param>
    /// <param name="sCanModify"></param>
    /// <param name="sAccess"></param>
    /// <param name="sAccessEx"></param>
    /// <param name="apptText"></param>
    private string GetAppointmentAccess(Appointment appt, string sCanRead, string sCanModify, out string sAccess, out string sAccessEx, string apptText)
    {
        // accessPart is "1" when modifiable, "0" when read-only and "-1" when neither. The three
        // checks below give that mapping whatever sCanRead says once sCanModify is "1".
        string accessPart = sCanRead;
        string privatePart = "0";

        if (sCanModify == "0" && sCanRead == "1")
            accessPart = "0";

        if (sCanModify == "1")
            accessPart = "1";

        if (sCanModify == "0" && sCanRead == "0")
            accessPart = "-1";

        // sAccessEx is "0" for normal, "1" for private and "2" for a location or resource booked
        // by someone else.
        if (appt.Private.Value == 1)
        {
            privatePart = "1";
            if (sCanRead == "0")
            {
                apptText = m_StrResMgr.GetString(-1, "GEN_CAL_PRIV_APPT");
                accessPart = "0";
            }
        }

        // Appointments the current user does not attend are hidden further. A private one loses
        // all access, and a location or resource booking without access shows the booked-by-other
        // text.
        if (!ListContainsMember(appt.Users, mda.CurrentUser))
        {
            if (appt.Private.Value == 1)
            {
                apptText = m_StrResMgr.GetString(-1, "GEN_CAL_PRIV_APPT");
                accessPart = "-1";
            }

            // Example: a private, unreadable, unmodifiable appointment with one room, not attended
            // by the current user, ends with accessPart "-1", sAccessEx "2" and the
            // booked-by-other text.
            if (appt.Locations.Count > 0 || appt.Resources.Count > 0)
            {
                if (accessPart == "-1")
                {
                    apptText = m_StrResMgr.GetString(-1, "GEN_CAL_BOOKED_BY_OTHER");
                    privatePart = "2";
                }
            }
        }


        sAccess = accessPart;
        sAccessEx = privatePart;

        return apptText;
    }


    private bool ListContainsMember(AppMemberList list, AppMember member)
    {
        foreach (AppMember appMember in list)
        {
            if (appMember.Key == member.Key)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Only entries whose exact type is AppMember are compared by key; string entries are skipped.
    /// </summary>
    private bool ListContainsMember(LocationList list, AppMember member)
    {
        foreach (object mem in list)
        {
            if (mem.GetType().ToString().CompareTo("Valraria.Data.AppMember") == 0)
            {
                AppMember appMember = (AppMember)mem;
                if (appMember.Key.CompareTo(member.Key) == 0)
                    return true;
            }
        }

        return false;
    }

    private bool IsAppointmentVisible(Appointment theAppointment)
    {
        if (theAppointment != null)
        {
            // The legend is built on demand, so visibility can be checked without a prior ReadList
            // call.
            if (legend.ReadableOwners == null)
                legend.BuildLegend();

            // Collects the Ids of all attendees, locations and resources as a set. The appointment
            // is visible when any readable owner is among them; a null appointment is never
            // visible.
            System.Collections.Hashtable AttendedMemberHash = new System.Collections.Hashtable();

            //Build a hashtable with all the appointment users
            LoadAppMemberHash(ref AttendedMemberHash, theAppointment.Users);
            LoadAppMemberHash(ref AttendedMemberHash, theAppointment.Locations);
            LoadAppMemberHash(ref AttendedMemberHash, theAppointment.Resources);

            foreach (string id in legend.ReadableOwners)
            {
                if (AttendedMemberHash.ContainsKey(id))
                    return true;
            }
        }

        return false;
    }

    private void LoadAppMemberHash(ref System.Collections.Hashtable oHash, AppMemberList oList)
    {
        foreach (AppMember member in oList)
            oHash[member.Id] = true;
    }

    private void LoadAppMemberHash(ref System.Collections.Hashtable oHash, LocationList oList)
    {
        foreach (object member in oList)
        {
            // Null entries are skipped; non-AppMember entries are used as string Ids directly.
            if (member != null)
            {
                if (member.GetType().Name == "AppMember")
                {
                    oHash[((AppMember)member).Id] = true;
                }
                else
                {
                    oHash[((String)member)] = true;
                }
            }
        }
    }




    /// <summary>
    /// Construct the AppointmentList from the database
    /// </summary>
    /// <returns></returns>
    private System.Collections.ArrayList ReadAppointmentsFromDatabase()
    {
        string CurCalendarUserID = calendarSession.CurrentCalendarUserID;

        // Owners gives the reading order and OwnerKeys maps each owner to the key passed to
        // ReadOwnerAppointmentList; owners without a mapping are skipped.
        System.Collections.ArrayList ownerKeyList = legend.Owners;
        System.Collections.Hashtable ownerKeys = legend.OwnerKeys;

        System.Collections.ArrayList ResultArray = new System.Collections.ArrayList();

        int ownerCount = 0;

        // Moves the viewed calendar's user to the front so that user's copies of shared
        // appointments enter the result first.
        foreach (string ownerKey in ownerKeyList)
        {
            if (CurCalendarUserID == ownerKey)
            {
                ownerKeyList.Remove(CurCalendarUserID);
                ownerKeyList.Insert(0, CurCalendarUserID);
                // The loop must stop right after changing the list, because continuing to
                // enumerate a modified ArrayList throws InvalidOperationException.
                break;
            }
        }

        foreach (string ownerKey in ownerKeyList)
        {
            if (ownerKeys.ContainsKey(ownerKey))
            {
                var AppList = ReadOwnerAppointmentList(ownerKeys[ownerKey] as string);
                // ownerCount starts at 0, so only lists after the first are checked against what
                // is already in the result.
                AddAppointmentListToResultArray(ResultArray, ownerCount++, AppList, CurCalendarUserID);
            }
        }

        // Merging can leave entries out of order, so the combined list is sorted with ApptComparer
        // at the end.
        ResultArray.Sort(new ApptComparer());

        return ResultArray;
    }

    /// <summary>
    /// Private helper method that simply encapsulates iterating over the appointment list and appending the relevant appointments to the result array.
    /// </summary>
    /// <param name="ResultArray">Array in which to append appointments.</param>
    /// <param name="appList">Appointment list to iterate over.</param>
    /// <param name="CurrentCalendarUserID">Currently selected user for calendar.</param>
    private void AddAppointmentListToResultArray(System.Collections.ArrayList ResultArray, int ownerCount, AppointmentList appList, string CurrentCalendarUserID)
    {
        foreach (Appointment theAppointment in appList)
        {
            Appointment LocalAppointment = theAppointment;

            //need to re-read the appointment if the attendee is the current viewing user, because the ReadListRefresh will remove the atts.
            if (LocalAppointment.Users.Count > 0 && LocalAppointment.OwnerId.Value != CurrentCalendarUserID)
                foreach (AppMember mem in LocalAppointment.Users)
                if (mem.Id.ToLower().CompareTo(CurrentCalendarUserID.ToLower()) == 0)
                    LocalAppointment = RereadAppointment(LocalAppointment, CurrentCalendarUserID);

            bool bAppointmentExists = false;

            // The first owner's list is added without duplicate checks, so duplicates inside that
            // one list stay.
            if (ownerCount > 0)
            { //compare there result
                foreach (Appointment appt in ResultArray)
                {
                    if (AppointmentAccess.IsTheSameAppointment(appt, LocalAppointment))
                    {
                        // A copy of the same appointment replaces an earlier one only if the new
                        // copy can be modified and the old one cannot.
                        if (!appt.IsModifiable && LocalAppointment.IsModifiable)
                        {
                            //replace the not able to modify one with modifiable one
                            ResultArray.Remove(appt);
                            ResultArray.Add(LocalAppointment);
                        }
                        bAppointmentExists = true;
                        // Stopping here also matters because ResultArray may have just been
                        // changed while it was being enumerated.
                        break;
                    }
                }
            }

            if (!bAppointmentExists)
                ResultArray.Add(LocalAppointment);
        }
    }

    /// <summary>
    /// Rereads the appointment, returning the given instance when no reread copy is found.
    /// </summary>
    /// <remarks>
    /// If the appointment is in the process of being deleted, the translated key will not be found and the given appointment is returned.
    /// </remarks>
    /// <param name="appt">Appointment to reread.</param>
    /// <param name="CurrentCalendarUserID">Current calendar </param>
    /// <returns>Reread instance of the appointment, or the given appointment if not found.</returns>
    private Appointment RereadAppointment(Appointment appt, string CurrentCalendarUserID)
    {
        string oldKey = "";

        // An empty translation means no key is known for the viewed user, and the given
        // appointment is returned unchanged.
        if ((oldKey = KeyTranslator(CurrentCalendarUserID, appt.Key)) != "")
        {
            var rereadApptList = mda.AppointmentAccess.ReadListSpecial(oldKey, "", "", "", "", false, 0);
            if (rereadApptList.Count > 0)
                return rereadApptList[0];
        }

        return appt;
    }
    
    private Valraria.Data.AppointmentList ReadOwnerAppointmentList(string sOwnerKey)
    {
        // The sorted user list from the session cache is set on the data layer before every read.
        this.mda.AppointmentAccess.SetSortedUserList(mda.Session["__optionAccessUserCache"]);
        // Depends on Range having been built; dates are sent as yyyy-MM-dd, e.g. 2024-03-04.
        string startDateRange = Range[0].ToString("yyyy-MM-dd");
        string endDateRange = Range[1].ToString("yyyy-MM-dd");

        return this.mda.AppointmentAccess.ReadListSpecial("", sOwnerKey, "", startDateRange, endDateRange, false, 100);
    }

    //Keep this method for KeyTranslator only
    private string KeyTranslator(string curCalendarUser, string apptKey)
    {
        SetKeyTranslatorHash();
        
        // The cache key is the appointment key followed by the user Id. A translation is asked for
        // once per pair and then kept in the session table.
        string hashKey = apptKey + curCalendarUser;
        if (!this.KeyTranslatorHash.ContainsKey(hashKey))
        {
            this.KeyTranslatorHash.Add(hashKey, mda.AppointmentAccess.TranslateKeyForUser(apptKey, curCalendarUser));
        }

        return KeyTranslatorHash[hashKey] as string;
    }

    private void SetKeyTranslatorHash()
    {
        if (this.KeyTranslatorHash == null)
        {
            // The table is created once per session and shared by every AppointmentReader in that
            // session.
            if (mda.Session["__KeyTranslatorHash"] == null)
                mda.Session["__KeyTranslatorHash"] = new System.Collections.Hashtable();

            KeyTranslatorHash = ((System.Collections.Hashtable)mda.Session["__KeyTranslatorHash"]);
        }
    }

    public jsonArray ReadSingle(string key, bool provideEmailNotification)
    {
        var retval = new jsonArray();

        // With AllRecurring set, all occurrences of a recurring appointment are re-read, along
        // with any pending orphan keys.
        ArrayList keys = GetAffectedAppointmentList(key, false, true);                      

        var affectedAppointments = GetAppointments(keys);
        if (affectedAppointments.Count > 0)
        {
            // The notification object goes into the array before the appointment entries, and only
            // when at least one appointment was found.
            if (provideEmailNotification)
                this.HandleEmailNotifications(affectedAppointments[0], retval);
        }

        plManager.PrepareAppointments(affectedAppointments);

        foreach (Appointment affectedAppt in affectedAppointments)
            if (IsAppointmentVisible(affectedAppt))
                retval.AddObject(this.AppointmentToJsonObject(affectedAppt));

        return retval;
    }

    public jsonArray Delete(string key, bool forAllUsers, bool forAllRec)
    {
        jsonArray retval = new jsonArray();

        string queryKey = "";
        // An empty translation falls back to the key as given.
        if ((queryKey = KeyTranslator(calendarSession.CurrentCalendarUserID, key)) == "")
        {
            queryKey = key;
        }

        Appointment appt = GetAppointment(queryKey);
        // If the appointment cannot be read, an empty array is returned and nothing is deleted.
        if (appt == null)
        {
            return retval;
        }


        // With fewer than two attendees the caller's forAllUsers is overridden. It is false only
        // when deleting all occurrences of an appointment that books no location or resource;
        // otherwise it is true.
        if (appt.Users.Count < 2)
        {
            //if something that is not an appointment is booked, the all recurring checkbox
            //should not matter. All people involved should still be notified.
            if (forAllRec && appt.Locations.Count < 1 && appt.Resources.Count < 1)
                forAllUsers = false;
            else
                forAllUsers = true;
        }

        // Affected keys and their appointments are read before the Delete call, while the records
        // can still be loaded.
        ArrayList keysAffected1 = GetAffectedAppointmentList(queryKey, forAllUsers, forAllRec);
        AppointmentList deletedApptList1 = GetAppointments(keysAffected1);

        //Create list of deleted appointments for json result.
        foreach (Appointment appointment in deletedApptList1)
        {
            if (IsAppointmentVisible(appointment))
            {
                // The start date is set to 1900-01-01 00:00 on the in-memory copy only, so the
                // client gets the entry flagged as deleted.
                appointment.DateTime.Value = "1900-01-01 00:00"; //signify deleted
                retval.AddObject(this.AppointmentToJsonObject(appointment));
            }
        }

        // This wider key list, with all group members, is also collected before deleting; after
        // removing the keys already sent as deleted, it gives the copies to refresh.
        ArrayList keysAffected2 = GetAffectedAppointmentList(queryKey, true, forAllRec);

        string description = mda.AppointmentAccess.GetDescription(queryKey);

        mda.AppointmentAccess.Delete(queryKey, forAllUsers, forAllRec);

        // The note saved here is read by HandleEmailNotifications. It holds the trimmed logged
        // note, a blank line, a header and the description fetched before the delete.
        mda.Session["MostRecentLoggedNoteForAppointment"] =
            mda.AppointmentAccess.MostRecentLoggedNote.Trim(new char[] {'\r', '\n'}) +
            "\r\n\r\n" + m_StrResMgr.GetString(-1, "GEN_APPOINTMENT_NOTIFICATION_NOTE_HEADER") + 
            "\r\n" + description;

        // Keeps only keys of keysAffected2 not in keysAffected1, in their original order.
        keysAffected2 = RemoveDuplicateKeys(keysAffected2, keysAffected1);

        this.HandleEmailNotifications(appt, retval);

        if (keysAffected2.Count > 0)
        {
            AppointmentList appointmentList = GetAppointments(keysAffected2);
            plManager.PrepareAppointments(appointmentList);

            //Create list of updated appointments for json result.
            foreach (Appointment appt2 in appointmentList)
            {
                if (IsAppointmentVisible(appt2))
                    retval.AddObject(this.AppointmentToJsonObject(appt2));
            }
        }


        return retval;
    }

    /// <summary>
    /// Handle the email notification status
    /// </summary>
    /// <param name="appt"></param>
    /// <param name="jsonResult"></param>
    private void HandleEmailNotifications(Appointment appt, jsonArray jsonResult)
    {
        bool bAllOfGroup = true;
        // ForAllGroup defaults to true and is removed from the session once read, so each flag
        // affects one notification only.
        if (mda.Session["ForAllGroup"] != null)
        {
            bAllOfGroup = (bool)mda.Session["ForAllGroup"];
            mda.Session.Remove("ForAllGroup");
        }

        bool bAllAttendeesRemoved = false;
        if (mda.Session["AllOtherAttendeesRemoved"] != null)
        {
            bAllAttendeesRemoved = (bool)mda.Session["AllOtherAttendeesRemoved"];
            mda.Session.Remove("AllOtherAttendeesRemoved");
        }

        // When the current user has notifications off, the stored note is cleared, which keeps
        // enabledState at "0" below.
        if (mda.CurrentUser.Calendar.EmailAppointmentNotification.Value == 0)
        {
            mda.Session["MostRecentLoggedNoteForAppointment"] = "";
        }

        string noteLog = mda.Session["MostRecentLoggedNoteForAppointment"] as string;

        string enabledState = "0";

        bool bUserIsAttendee = false;

        foreach(AppMember member in appt.Users)
        {
            if (member.Key.CompareTo(mda.CurrentUser.Key) == 0)
            {
                bUserIsAttendee = true;
                break;
            }
        }

        // Notification is offered only for shared appointments: several attendees, a contact, the
        // user not attending, or all other attendees just removed.
        if (2 <= appt.Users.Count || 1 <= appt.AbEntryKeys.Count || !bUserIsAttendee || bAllAttendeesRemoved)
        {
            // When the group flag is off, only appointments with contacts still qualify. A
            // non-empty note is also needed, and then the user's setting value is sent.
            if (bAllOfGroup || appt.AbEntryKeys.Count != 0)
            {
                if (!string.IsNullOrEmpty(noteLog))
                {
                    enabledState = mda.CurrentUser.Calendar.EmailAppointmentNotification.Value.ToString();
                }
            }
        }

        //check if the email server or email address configuration is acceptable
        string emailNotify = enabledState;
        // A user with notifications on but no email address gets "444" instead of the state
        // computed above.
        if (mda.CurrentUser.Details.EmailAddress.ToString().Trim().Length == 0 &&
            mda.CurrentUser.Calendar.EmailAppointmentNotification.Value != 0)
        {
            emailNotify = "444";
        }

        var jsonEmailNotify = new jsonObject();
        jsonEmailNotify.AddAttribute("emailNotify", emailNotify);
        jsonResult.AddObject(jsonEmailNotify);
    }

    public jsonArray Complete(string key, bool doComplete, bool forAllUsers, bool forAllRec)
    {
        jsonArray retval = new jsonArray();

        string newKey;
        AppointmentList resultlist = new AppointmentList();
        // Unlike Delete, the key must translate for the viewed user; without a translation nothing
        // is read and an empty array comes back.
        if ((newKey = KeyTranslator(calendarSession.CurrentCalendarUserID, key)) != "")
        {
            resultlist = mda.AppointmentAccess.ReadListSpecial(newKey, "", "", "", "", false, 0);
        }

        if (resultlist.Count == 0)
        {
            return retval;
        }

        //indentify that oldAppointment is first element in arraylist
        Appointment appt = resultlist[0];
        // Only the completed flag changes, to 1 for completing and 0 for reopening.
        appt.Completed.Value = (doComplete) ? 1 : 0;

        // Affected keys use the client's original key, are limited to one group member, and are
        // collected before the update so they can be re-read afterwards.
        ArrayList keysAffected1 = GetAffectedAppointmentList(key, false, forAllRec);

        mda.AppointmentAccess.Update(appt, forAllUsers, forAllRec);

        string description = mda.AppointmentAccess.GetDescription(appt.Key);

        mda.Session["MostRecentLoggedNoteForAppointment"] =
            mda.AppointmentAccess.MostRecentLoggedNote.Trim(new char[] { '\r', '\n' }) +
            "\r\n\r\n" + m_StrResMgr.GetString(-1, "GEN_APPOINTMENT_NOTIFICATION_NOTE_HEADER") +
            "\r\n" + description;

        // Entries are re-read after the update so the client gets the saved state; no notification
        // object is added here.
        AppointmentList appointmentList = GetAppointments(keysAffected1);

        foreach (Appointment appointment in appointmentList)
        {
            if (IsAppointmentVisible(appointment))
            {
                retval.AddObject(this.AppointmentToJsonObject(appointment));
            }
        }

        return retval;
    }

    public jsonArray Reschedule(string key, DateTime newStartDate, DateTime newEndDate, bool forAllUsers, bool forAllRec)
    {
        jsonArray retval = new jsonArray();

        string newKey;
        AppointmentList resultlist = new AppointmentList();
        if ((newKey = KeyTranslator(calendarSession.CurrentCalendarUserID, key)) != "")
        {
            resultlist = mda.AppointmentAccess.ReadListSpecial(newKey, "", "", "", "", false, 0);
        }

        if (resultlist.Count == 0)
        {
            return retval;
        }

        //indentify that oldAppointment is first element in arraylist
        Appointment appt = resultlist[0];
        // The new start is stored in the data layer's date format.
        appt.DateTime.Value = MaxData.ParseDateTimeToMxDateTime(newStartDate);

        // DateTime.MinValue means no end was given and the duration is kept. Otherwise it is the
        // gap in minutes, e.g. 09:00 to 10:30 gives 90.
        if (newEndDate != DateTime.MinValue)
            appt.DurationMinutes.Value = (int)(newEndDate.Subtract(newStartDate)).TotalMinutes;


        ArrayList keysAffected1 = GetAffectedAppointmentList(key, false, forAllRec);
        mda.AppointmentAccess.Update(appt, forAllUsers, forAllRec);

        string description = mda.AppointmentAccess.GetDescription(appt.Key);

        mda.Session["MostRecentLoggedNoteForAppointment"] =
            mda.AppointmentAccess.MostRecentLoggedNote.Trim(new char[] { '\r', '\n' }) +
            "\r\n\r\n" + m_StrResMgr.GetString(-1, "GEN_APPOINTMENT_NOTIFICATION_NOTE_HEADER") +
            "\r\n" + description;

        this.HandleEmailNotifications(appt, retval);

        // Orphan keys created by the update are added, so those appointments are re-read and sent
        // too.
        System.Collections.Hashtable orphanKeys =
            mda.AppointmentAccess.RetrieveNewOrphanKeys();
        if (orphanKeys.Count > 0)
        {
            foreach (object keyObj in orphanKeys.Keys)
            {
                keysAffected1.Add(keyObj as string);
            }
        }

        AppointmentList appointmentList = GetAppointments(keysAffected1);
        // The legend is rebuilt before visibility checks, since the update can change which owners
        // and access lists apply.
        legend.BuildLegend();
        plManager.PrepareAppointments(appointmentList);

        foreach (Appointment appointment in appointmentList)
        {
            var isAppointmentVisible = IsAppointmentVisible(appointment);

            //if new key is now different, send key removal operation
            retval.AddObject(this.AppointmentToJsonObject(appointment, !isAppointmentVisible));

            // Keys that were re-read are taken out of the list; ArrayList.Remove drops only the
            // first matching entry.
            keysAffected1.Remove(appointment.Key);
        }

        // if there are any keys left after above iteration, then
        // the app is no longer visible because it's new key is now different.
        foreach (string affectedApptKey in keysAffected1)
        {
            retval.AddObject(this.AppointmentKeyForRemovalToJsonObject(affectedApptKey));
        }

        return retval;
    }

    /// <summary>
    /// Get the first appointment of the result array
    /// </summary>
    /// <param name="sKey"></param>
    /// <returns></returns>
    private Appointment GetAppointment(string sKey)
    {
        // Reads only the single translated key, without group or recurrence expansion; null when
        // nothing is found.
        AppointmentList appointments = GetAppointments(sKey, false, false);
        if (appointments.Count > 0)
        {
            return appointments[0];
        }
        return null;
    }

    private AppointmentList GetAppointments(string sKey, bool AllGroup, bool AllRecurring)
    {
        return GetAppointments(GetAffectedAppointmentList(sKey, AllGroup, AllRecurring));
    }

    private ArrayList GetAffectedAppointmentList(string sKey, bool AllGroup, bool AllRecurring)
    {
        string newKey = "";
        if ((newKey = KeyTranslator(calendarSession.CurrentCalendarUserID, sKey)) == "")
        {
            newKey = sKey;
        }

        ArrayList alList;

        // The data layer works out the affected keys only when group or recurrence expansion is
        // asked for; otherwise the list is just the one key.
        if (AllRecurring || AllGroup)
        {
            alList = mda.AppointmentAccess.GetAppointmentKeysAffected(newKey, AllGroup, AllRecurring);
        }
        else
        {
            alList = new ArrayList();
            alList.Add(newKey);
        }

        // Pending orphan keys in the session are appended once and the table is reset to empty, so
        // the next call does not add them again.
        if (this.mda.Session["Appointment_!NewOrphanKeys"] != null)
        {
            System.Collections.Hashtable hashKeysToAdd =
                (System.Collections.Hashtable)this.mda.Session["Appointment_!NewOrphanKeys"];
            foreach (object keysToAdd in hashKeysToAdd.Keys)
            {
                alList.Add(keysToAdd as string);
            }
            this.mda.Session["Appointment_!NewOrphanKeys"] = new System.Collections.Hashtable();
        }

        return alList;
    }

    private AppointmentList GetAppointments(ArrayList arrKeyList)
    {
        mda.AppointmentAccess.SetSortedUserList(mda.Session["__optionAccessUserCache"]);
        // The refresh read may return several copies of one appointment, so results are thinned
        // out before returning.
        AppointmentList appt = mda.AppointmentAccess.ReadListRefresh(arrKeyList);

        return (appt.Count == 0) ? appt : this.RemovedDuplicateAppointments(appt);
    }

    private AppointmentList RemovedDuplicateAppointments(AppointmentList apList)
    {
        // Keeps the first appointment for each pair of Type and start DateTime. E.g. two entries
        // of the same type at 2024-03-04 09:00 become one, and list order is kept.
        AppointmentList result = new AppointmentList();

        foreach (Appointment handing in apList)
        {
            bool bExist = false;
            foreach (Appointment handed in result)
            {
                if (handed.Type.Value == handing.Type.Value && handed.DateTime.Value == handing.DateTime.Value)
                {
                    bExist = true;
                    break;
                }
            }

            if (!bExist)
                result.Add(handing);
        }

        return result;
    }

    private ArrayList RemoveDuplicateKeys(ArrayList list1, ArrayList list2)
    {
        // Returns the keys of list1 that are not in list2, in list1's order. Repeats within list1
        // are not merged.
        ArrayList result = new ArrayList();

        foreach (string key in list1)
        {
            if (list2.Contains(key) == false)
            {
                result.Add(key);
            }
        }

        return result;
    }
}
