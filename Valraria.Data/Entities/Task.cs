/*
 * Task holds a scheduled task: owner, date and time, an optional date offset, lead and snooze
 * times, priority, completion and alarm state, text, creator and parent links.
 */
using System;

namespace Valraria.Data
{
	public partial class Task : MxAbObject
	{
	    public  MxBoolean Timeless = new MxBoolean();
	    public  MxInteger RecordId = new MxInteger();
	    public  MxString Owner = new MxString();
	    public  MxDateTime DateTime = new MxDateTime();
	    /// <summary>
	    /// ScheduledTime is a string kept beside the DateTime value, and DateOffset carries its
	    /// unit in DateOffsetUnit.
	    /// </summary>
	    public  MxString ScheduledTime = new MxString();
	    public  MxInteger DateOffset = new MxInteger();
	    public MxInteger DateOffsetUnit = new MxInteger();
	    public MxDateTime LeadDateTime = new MxDateTime();
	    public MxDateTime SnoozeEndDateTime = new MxDateTime();
	    public MxInteger LeadMinutes = new MxInteger();
	    public MxString Priority = new MxString();
	    public MxInteger Completed = new MxInteger();
	    public MxInteger Alarm = new MxInteger();
	    public MxInteger IconType = new MxInteger();
	    public MxString Text = new MxString();
	    public MxDateTime CreationDate = new MxDateTime();
	    public MxString Creator = new MxString();
	    public MxString Parent = new MxString();
	    public MxString ParentKey = new MxString();
	    public MxString ParentContactKey = new MxString();
	    public MxInteger PersonalActivity = new MxInteger();
	    /// <summary>
	    /// These four flags are plain bools and are false until set.
	    /// </summary>
	    public bool IsModifiable;
	    public bool IsTemplated;
	    public bool IsCaseFollowUp;
	    public bool IsScheduledActionPlanTask;
	}
}
