/*
 * Holds one account's progress within a campaign: start and next dates, status, an activity count
 * and flag, and the client's name and email.
 */
using System.Web;

public class CampaignAccount : MxAbObject
{
    public CampaignAccount()
    {
    }


    public MxDateTime StartDate = new MxDateTime();
    public MxDateTime NextDate = new MxDateTime();
    public MxInteger Status = new MxInteger();
    public MxInteger ActCount = new MxInteger();
    public MxInteger ActFlag = new MxInteger();
    public MxString ClientName = new MxString();
    public MxString ClientEmail = new MxString();
}
