/*
 * Campaign holds a marketing campaign's details: its dates, people, budget and revenue figures,
 * template, team and objective, with Status as a plain enum beside the StatusName text.
 * AutomatedCampaign adds totals for messages sent and for subscribers who opened emails,
 * unsubscribed or visited the landing page, and a test status. Its isNew constructor zeroes those
 * totals.
 */
using System;
using System.Xml.Serialization;

namespace Valraria.Data
{
	[Serializable]
	public partial class Campaign : MxAbObject
	{
	    public MxString Name = new MxString();
	    public MxString Description = new MxString();
	    public MxDateTime StartDate = new MxDateTime();
	    public MxDateTime CompletionDate = new MxDateTime();
	    public MxDateTime CreationDate = new MxDateTime();
	    public MxDateTime LastModifyDate = new MxDateTime();
	    public MxString Creator = new MxString();
	    public MxString Owner = new MxString();
	    public MxDouble Budget = new MxDouble();
	    public MxDouble ForecastRevenue = new MxDouble();
	    public MxString TemplateDuration = new MxString();
	    public MxString TemplateName = new MxString();
	    public MxString Reason = new MxString();
	    public MxString CompletionComment = new MxString();
	    public MxDouble ActualRevenue = new MxDouble();
	    public MxDateTime CalculatedRevenueDate = new MxDateTime();
	    public MxDouble CalculatedWonRevenue = new MxDouble();
	    public MxDouble CalculatedInProgressRevenue = new MxDouble();
	    public MxString ModifiedBy = new MxString();
	    public MxDateTime LastUpdateDate = new MxDateTime();
	    public MxString StatusName = new MxString();
	    public MxString CampaignId = new MxString();
	    public MxString Team = new MxString();
	    public MxString Template = new MxString();
	    public MxString TypeName = new MxString();
	    /// <summary>
	    /// Type is kept as a number while TypeName holds text, so a change to one is not carried to
	    /// the other by these fields.
	    /// </summary>
	    public MxInteger Type = new MxInteger();
	    public MxString TeamLeader = new MxString();
	    public MxString Objective = new MxString();
	    /// <summary>
	    /// These two flags are plain bools, not Mx fields, so they default to false rather than
	    /// being unset.
	    /// </summary>
	    public bool IsProductsServicesMandatory;
	    public bool IsCategoriesMandatory;

	    public CampaignStatus Status;
	}

	public partial class AutomatedCampaign : Campaign
	{
	    /// <summary>
	    /// An AutomatedCampaign built with isNew true starts these five totals at 0; the
	    /// parameterless constructor leaves them as MxInteger starts them.
	    /// </summary>
	    public MxInteger TotalSent = new MxInteger();
	    public MxInteger TotalSubscribers = new MxInteger();
	    public MxInteger TotalSubscribersOpenedEmails = new MxInteger();
	    public MxInteger TotalSubscribersUnsubscribed = new MxInteger();
	    public MxInteger TotalSubscribersVisitedLandingPageUrl = new MxInteger();

	    public AutomatedCampaignTestStatus TestStatus;
	}
}
