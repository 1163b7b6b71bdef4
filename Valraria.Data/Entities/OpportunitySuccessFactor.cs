

/*
 * A weighted success factor with a display score, a special type and its own list of standings,
 * which is created empty.
 */
namespace Valraria.Data
{
	public partial class OpportunitySuccessFactor : MxAbObject
	{
	    public MxString Name = new MxString();
	    public MxString Description = new MxString();
	    public MxInteger Weight = new MxInteger();
	    public MxString DisplayScore = new MxString();
	    public MxInteger SpecialType = new MxInteger();
	    public OpportunityStandingList Standings = new OpportunityStandingList();
	}
}
