

/*
 * A named completion reason tied to an opportunity status id.
 */
namespace Valraria.Data
{
	public partial class OpportunityCompletionReason : MxAbObject
	{
	    public MxString Name = new MxString();
	    public MxInteger StatusId = new MxInteger();
	}
}
