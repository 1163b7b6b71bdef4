/*
 * Holds a completion reason's name and the numeric status it belongs to.
 */
using System.Web;

public class OpportunityCompletionReason : MxAbObject
{
    public MxString Name = new MxString();
    public MxInteger StatusId = new MxInteger();
}
