/*
 * Holds one standing option with a name, score, selected flag and special type.
 */
using System.Web;

public class OpportunityStanding : MxAbObject
{
    public MxString Name = new MxString();
    public MxInteger Score = new MxInteger();
    public MxBoolean Selected = new MxBoolean();
    public MxInteger SpecialType = new MxInteger();
}
