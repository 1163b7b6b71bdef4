/*
 * Defines a named opportunity stage by From and To values, its order and a system-stage flag;
 * IsOverlapping starts false.
 */
using System.Web;

public class OpportunityStage : MxAbObject
{
    public MxString Name = new MxString();
    public MxInteger From = new MxInteger();
    public MxInteger To = new MxInteger();
    public MxInteger Order = new MxInteger();
    public MxBoolean IsSystemStage = new MxBoolean();
    public bool IsOverlapping;
}
