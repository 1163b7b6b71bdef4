/*
 * Holds one task or calendar item: its timing (date, scheduled time, offset, lead time, snooze
 * end), priority, completion, alarm, icon, text, creator and parent links. The Mx fields are
 * created with the object, while four trailing bools describe the task's kind and start false.
 */
using System;
using System.Web;

public class Task : MxAbObject
{
    /// <summary>
    /// Timeless sits beside DateTime and ScheduledTime; this class does not check that they agree.
    /// </summary>
    public  MxBoolean Timeless = new MxBoolean();
    public  MxInteger RecordId = new MxInteger();
    public  MxString Owner = new MxString();
    public  MxDateTime DateTime = new MxDateTime();
    public  MxString ScheduledTime = new MxString();
    /// <summary>
    /// DateOffset is read together with DateOffsetUnit, since the number means nothing without its
    /// unit.
    /// </summary>
    public  MxInteger DateOffset = new MxInteger();
    public MxInteger DateOffsetUnit = new MxInteger();
    public MxDateTime LeadDateTime = new MxDateTime();
    public MxDateTime SnoozeEndDateTime = new MxDateTime();
    public MxInteger LeadMinutes = new MxInteger();
    public MxString Priority = new MxString();
    /// <summary>
    /// Completed, Alarm and PersonalActivity are integers rather than Booleans.
    /// </summary>
    public MxInteger Completed = new MxInteger();
    public MxInteger Alarm = new MxInteger();
    public MxInteger IconType = new MxInteger();
    public MxString Text = new MxString();
    public MxDateTime CreationDate = new MxDateTime();
    public MxString Creator = new MxString();
    /// <summary>
    /// Parent, ParentKey and ParentContactKey are three separate strings; nothing here fills one
    /// from another.
    /// </summary>
    public MxString Parent = new MxString();
    public MxString ParentKey = new MxString();
    public MxString ParentContactKey = new MxString();
    public MxInteger PersonalActivity = new MxInteger();
    public bool IsModifiable;
    public bool IsTemplated;
    public bool IsCaseFollowUp;
    public bool IsScheduledActionPlanTask;
}
