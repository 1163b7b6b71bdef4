/*
 * Models an opportunity as a serializable MxAbObject: its client and contact, team and strategy,
 * status and reason, cost and revenue figures, probability, dates, product and category.
 * DefaultOpportunityEntry adds no fields and exists as a separate type that XmlSerializer can read
 * and write wherever an Opportunity is declared. Mx fields are created with the object, while
 * MonitoringUsers and ParentKey start null.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

/// <summary>
/// XmlSerializer needs this entry to accept a DefaultOpportunityEntry behind an Opportunity
/// reference; without it, serializing that subclass as the base fails.
/// </summary>
[Serializable]
[XmlIncludeAttribute(typeof(DefaultOpportunityEntry))]
public class Opportunity : MxAbObject
{
    /// <summary>
    /// ArrayList is untyped and has no initializer, so it is null until assigned and places no
    /// limit on its element types.
    /// </summary>
    public ArrayList MonitoringUsers;
    public string ParentKey;
    public MxString ClientId = new MxString();
    public MxInteger ContactNumber = new MxInteger();
    public MxString OpportunityId = new MxString();
    public MxString ParentName = new MxString();
    public MxString StrategyName = new MxString();
    public MxString TeamName = new MxString();
    public MxString Objective = new MxString();
    public MxString Comment = new MxString();
    public MxString Creator = new MxString();
    public MxString ModifiedBy = new MxString();
    public MxString CompletionComment = new MxString();
    /// <summary>
    /// Status and Reason are numeric, with their display text kept separately in StatusName and
    /// ReasonName.
    /// </summary>
    public MxInteger Status = new MxInteger();
    public MxInteger Reason = new MxInteger();
    public MxDouble Cost = new MxDouble();
    public MxDouble ActualRevenue = new MxDouble();
    public MxDouble ForecastRevenue = new MxDouble();
    public MxInteger ProbabilityClosing = new MxInteger();
    /// <summary>
    /// Four close-related dates are kept: the actual close, the estimated close, a display close
    /// date and the start.
    /// </summary>
    public MxDateTime StartDate = new MxDateTime();
    public MxDateTime CloseDate = new MxDateTime();
    public MxDateTime EstimatedCloseDate = new MxDateTime();
    public MxDateTime DisplayCloseDate = new MxDateTime();
    public MxDateTime CreationDate = new MxDateTime();
    public MxDateTime LastModifyDate = new MxDateTime();
    public MxString Rating = new MxString();
    public MxString TeamLeader = new MxString();
    public MxString Strategy = new MxString();
    public MxString StatusName = new MxString();
    public MxString ReasonName = new MxString();
    public MxString ContactKey = new MxString();
    public MxString NextAction = new MxString();
    public MxString EstimatedNextAction = new MxString();
    public MxString LostTo = new MxString();
    public MxString ContactName = new MxString();
    public MxString Team = new MxString();
    /// <summary>
    /// RevenueCurrencyKey goes with the revenue figures, while the corporate figures below are held
    /// apart from them.
    /// </summary>
    public MxString RevenueCurrencyKey = new MxString();
    public MxDouble CorporateActualRevenue = new MxDouble();
    public MxDouble CorporateForecastRevenue = new MxDouble();
    public MxString CompetitorAssigned = new MxString();
    public MxString PartnerAssigned = new MxString();
    /// <summary>
    /// Category and Product are numeric, with names held separately in CategoryName and
    /// ProductName.
    /// </summary>
    public MxInteger Category = new MxInteger();
    public MxInteger Product = new MxInteger();
    public MxString ProductName = new MxString();
    public MxString CategoryName = new MxString();
    public MxInteger NotifyFlag = new MxInteger();
}

public class DefaultOpportunityEntry : Opportunity
{
}
