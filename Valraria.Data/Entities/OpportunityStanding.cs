

/*
 * A named standing with an integer score, a selection flag and a special type.
 */
namespace Valraria.Data
{
	public partial class OpportunityStanding : MxAbObject
	{
	    public MxString Name = new MxString();
	    public MxInteger Score = new MxInteger();
	    public MxBoolean Selected = new MxBoolean();
	    public MxInteger SpecialType = new MxInteger();
	}
}
