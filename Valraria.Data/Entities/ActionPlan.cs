/*
 * Defines an action plan: a named, owned plan with a start date that can hold lists of
 * appointments and tasks and can be marked as a template.
 */
using System.Xml.Serialization;

namespace Valraria.Data
{
	public partial class ActionPlan : MxAbObject
	{
	    /// <summary>
	    /// Appointments and Tasks have no initializer, so they are null until assigned.
	    /// </summary>
	    public AppointmentList Appointments;
	    public TaskList Tasks;
	    /// <summary>
	    /// A plain int that nothing here keeps in step with the two lists.
	    /// </summary>
	    public int ActivitiesCount;
	    public bool IsTemplate;
	    public bool SkipNonWorkDay;
	    public MxString PlanId = new MxString();
	    public MxString Name = new MxString();
	    public MxString Description = new MxString();
	    public MxDateTime StartDate = new MxDateTime();
	    public MxDateTime CreationDate = new MxDateTime();
	    public MxString Creator = new MxString();
	    public MxString RequestedBy = new MxString();
	    /// <summary>
	    /// Unlike AbEntry, Owner and ReadAccess here carry no user or group key flag.
	    /// </summary>
	    public MxString Owner = new MxString();
	    public MxString ReadAccess = new MxString();
	    public MxDateTime LastModifyDate = new MxDateTime();
	    public MxString ModifiedBy = new MxString();
	    public MxInteger EntityType = new MxInteger();
	    public MxString ParentKey = new MxString();
	    public MxString ClientKey = new MxString();
	}
}
