/*
 * Models a campaign record as a serializable MxAbObject, covering its dates, ownership, budget and
 * revenue figures, team, template, type and status. AutomatedCampaign extends it with send and
 * subscriber totals and a test status. Every Mx field is created with the object, while the two
 * mandatory flags start false and Status keeps its type's default.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using Valraria.Data;

/// <summary>
/// XmlInclude lets XmlSerializer accept an AutomatedCampaign wherever a Campaign is declared;
/// without it, serializing such an instance as the base type fails.
/// </summary>
[Serializable]
[XmlIncludeAttribute(typeof(AutomatedCampaign))]
public class Campaign : MxAbObject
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
    /// <summary>
    /// ActualRevenue is kept apart from the calculated won and in-progress figures, and
    /// CalculatedRevenueDate marks when the calculated ones were taken.
    /// </summary>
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
    /// <summary>
    /// The type appears twice, as display text in TypeName and as the integer Type; nothing here
    /// keeps the two in step.
    /// </summary>
    public MxString TypeName = new MxString();
    public MxInteger Type = new MxInteger();
    public MxString TeamLeader = new MxString();
    public MxString Objective = new MxString();
    /// <summary>
    /// Plain bools with no initializer, so both requirements start off false.
    /// </summary>
    public bool IsProductsServicesMandatory;
    public bool IsCategoriesMandatory;

    public CampaignStatus Status;
}

/// <summary>
/// Adds totals of sent items, subscribers, opened emails, unsubscribes and landing page visits to
/// the base campaign fields.
/// </summary>
public class AutomatedCampaign : Campaign
{
    public MxInteger TotalSent = new MxInteger();
    public MxInteger TotalSubscribers = new MxInteger();
    public MxInteger TotalSubscribersOpenedEmails = new MxInteger();
    public MxInteger TotalSubscribersUnsubscribed = new MxInteger();
    public MxInteger TotalSubscribersVisitedLandingPageUrl = new MxInteger();

    public AutomatedCampaignTestStatus TestStatus;
}
