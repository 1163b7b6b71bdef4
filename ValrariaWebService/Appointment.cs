/*
 * Describes calendar appointments in two forms. Appointment is built from Mx wrapper fields and
 * attendee arrays for XML exchange, and AppointmentNativeRecord is a flat record of plain ints and
 * strings with underscored names. The two share no base type and no conversion is defined between
 * them, so their field sets are kept in step only by hand. ActionPlanAppointment adds no members
 * and is registered through XmlInclude so it can travel where Appointment is declared.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using System.Xml.Serialization;

[Serializable]
[XmlInclude(typeof(ActionPlanAppointment))]
public class Appointment : MxAbObject
{
    public bool IsModifiable;
    public bool IsTemplated;
    public bool IsScheduledActionPlanAppointment;
    /// <summary>
    /// The names and keys sit in two parallel ArrayLists that nothing here keeps the same length or
    /// order. Both start null, and XmlSerializer writes each item with its runtime type, so only
    /// types it knows can be stored.
    /// </summary>
    public ArrayList AbEntryNames;
    public ArrayList AbEntryKeys;
    /// <summary>
    /// Because AppMember lists User in its XmlInclude, an element of these arrays may be a full
    /// User object. All three arrays start null.
    /// </summary>
    public AppMember[] Locations;
    public AppMember[] Resources;
    public AppMember[] Users;
    public MxString OwnerId = new MxString();
    public MxInteger RecordId = new MxInteger();
    /// <summary>
    /// DateTime and EndDateTime are stored alongside DurationMinutes, and none of them is derived
    /// from the others here. A change to one must be matched in the rest.
    /// </summary>
    public MxDateTime DateTime = new MxDateTime();
    public MxDateTime EndDateTime = new MxDateTime();
    public MxDateTime SnoozeEndDateTime = new MxDateTime();
    public MxInteger DurationMinutes = new MxInteger();
    /// <summary>
    /// Each lead setting holds both an absolute time and a minute count. As with duration, neither
    /// is recomputed from the other.
    /// </summary>
    public MxDateTime LeadDateTime = new MxDateTime();
    public MxInteger LeadMinutes = new MxInteger();
    public MxDateTime LeadEmailDateTime = new MxDateTime();
    public MxInteger LeadEmailMinutes = new MxInteger();
    public MxString Priority = new MxString();
    public MxInteger Completed = new MxInteger();
    public MxInteger Email = new MxInteger();
    public MxInteger Alarm = new MxInteger();
    public MxInteger IconType = new MxInteger();
    public MxString Text = new MxString();
    public MxInteger Rsvp = new MxInteger();
    public MxInteger PegboardState = new MxInteger();
    /// <summary>
    /// Recurrence is described by raw MxInteger codes plus a start and end date. Even yes-or-no
    /// options such as weekend skipping are integers, not MxBoolean.
    /// </summary>
    public MxInteger RecurringFrequency = new MxInteger();
    public MxInteger RecurringOccurrences = new MxInteger();
    public MxInteger RecurringDayOfWeek = new MxInteger();
    public MxInteger RecurringSkipWeekend = new MxInteger();
    public MxInteger RecurringMoveToWeekday = new MxInteger();
    public MxDateTime RecurringStartDate = new MxDateTime();
    public MxDateTime RecurringEndDate = new MxDateTime();
    public MxDateTime CreationDate = new MxDateTime();
    public MxString Creator = new MxString();
    public MxInteger IsRecurring = new MxInteger();
    public MxInteger IsGroup = new MxInteger();
    public MxInteger Private = new MxInteger();
    public MxInteger Type = new MxInteger();
    public MxString ParentKey = new MxString();
    /// <summary>
    /// The scheduled start and end times are strings rather than MxDateTime, so this type applies
    /// no date parsing to them.
    /// </summary>
    public MxString ScheduledStartTime = new MxString();
    public MxString ScheduledEndTime = new MxString();
    public MxInteger DateOffset = new MxInteger();
    public MxInteger DateOffsetUnit = new MxInteger();
    public MxInteger PersonalActivity = new MxInteger();
}

public class ActionPlanAppointment : Appointment
{
}

/// <summary>
/// Its int fields default to 0 and cannot be left unset. Its string fields, including every date,
/// default to null and carry no format check.
/// </summary>
public class AppointmentNativeRecord
{
    public int Record_Id;
    public string Owner_Id;
    public string App_Date;
    public string Lead_Date;
    public string End_Date;
    public string Client_Id;
    public int Contact_Number;
    public int Alert_Flag;
    public string Priority;
    public int Completed;
    public int Icon_Type;
    public string Text;
    public int Private;
    public int Type;
    public int Rsvp;
    public int Recurring_Id;
    public int Appt_Rec_Freq;
    public int Appt_Num_Occur;
    public int Appt_Day_Of_Week;
    public int Skip_Weekend;
    public int Move_To_Weekday;
    public string Rec_Start_Date;
    public string Rec_End_Date;
    public int PegBoardState;
    public string Creator_Id;
    public string Create_Date;
    public string Snooze_End_Date;
    public string Email_Date;
    public int Email_Flag;
    public int Owner_Type;
    public string Plan_Id;
    public int Plan_Number;
    public string Master_Id;
    public int Master_Number;
    public int Entity_Type;
    public string Appointment_Id;
    public int Appointment_Number;
}
