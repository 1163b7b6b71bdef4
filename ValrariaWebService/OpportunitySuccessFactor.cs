/*
 * Holds a weighted success factor with its standings; Standings has no initializer and stays null
 * until an array is assigned.
 */
using System.Web;

public class OpportunitySuccessFactor : MxAbObject
{
    public MxString Name = new MxString();
    public MxString Description = new MxString();
    public MxInteger Weight = new MxInteger();
    public MxString DisplayScore = new MxString();
    public MxInteger SpecialType = new MxInteger();
    public OpportunityStanding[] Standings;
}
