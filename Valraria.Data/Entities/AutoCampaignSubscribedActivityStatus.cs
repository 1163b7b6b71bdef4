

/*
 * Holds one subscriber's responses to a campaign activity: counts of opened emails, of clicks on
 * the main link and four numbered links, and of unsubscribe clicks. It also carries the activity,
 * template, campaign and subscriber as strings, with enum activity type and status.
 */
namespace Valraria.Data
{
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
}
