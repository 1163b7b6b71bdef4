/*
 * Holds one action plan: its identity, scheduling and ownership fields plus the Appointment and
 * Task arrays it groups. The arrays start null rather than empty, and ActivitiesCount is a
 * separate integer that nothing here keeps equal to their combined length.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;

public class ActionPlan : MxAbObject
{
    public Appointment[] Appointments;
    public Task[] Tasks;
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
    public MxString Owner = new MxString();
    public MxString ReadAccess = new MxString();
    public MxDateTime LastModifyDate = new MxDateTime();
    public MxString ModifiedBy = new MxString();
    public MxInteger EntityType = new MxInteger();
    public MxString ParentKey = new MxString();
    public MxString ClientKey = new MxString();
}
