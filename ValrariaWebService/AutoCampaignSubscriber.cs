/*
 * Links one subscriber to an automated campaign, holding the start and next dates, the
 * subscriber's name, email and fax as plain strings, and a status.
 */
using System.Web;
using Valraria.Data;

public class AutoCampaignSubscriber : MxAbObject
{
    public MxDateTime StartDate = new MxDateTime();

    public string SubscriberFax;

    public MxDateTime NextDate = new MxDateTime();
    public string SubscriberEmail;
    public string SubscriberName;
    public string Campaign;
    public string Subscriber;

    public ActivitySubscriberStatus Status;
}
