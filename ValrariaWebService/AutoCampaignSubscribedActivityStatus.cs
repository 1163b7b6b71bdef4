/*
 * Records how one subscriber responded to one campaign activity: opened emails, five link-click
 * counters and unsubscribe clicks. The activity, template, campaign and subscriber are referenced
 * by plain strings that start null, and the type and status fields come from Valraria.Data.
 */
using System.Web;
using Valraria.Data;

public class AutoCampaignSubscribedActivityStatus : MxAbObject
{
    public MxInteger NumberOfOpenedEmail = new MxInteger();
    public MxInteger NumberOfClickedLink = new MxInteger();
    public MxInteger NumberOfClickedLink1 = new MxInteger();
    public MxInteger NumberOfClickedLink2 = new MxInteger();
    public MxInteger NumberOfClickedLink3 = new MxInteger();
    public MxInteger NumberOfClickedLink4 = new MxInteger();
    public MxInteger NumberOfUnsubscribedClicked = new MxInteger();
    public string CampaignActivity;
    public string CampaignTemplate;
    public string Campaign;
    public string Subscriber;
    public MarketingPlanActivityType ActivityType;
    public ActivitySubscriberStatus ActivityStatus;
}
