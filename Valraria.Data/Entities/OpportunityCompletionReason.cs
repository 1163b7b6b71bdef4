

namespace Valraria.Data
{
	public class OpportunityCompletionReason : MxAbObject
	{
	    public MxString Name = new MxString();
	    public MxInteger StatusId = new MxInteger();
	}
}
