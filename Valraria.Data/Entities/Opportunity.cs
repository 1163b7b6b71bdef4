/*
 * Opportunity holds one sales opportunity: client and contact, strategy and team, status and
 * reason codes with their names, money figures, dates, and assigned competitor and partner. Every
 * value field is created with the instance, but the two bare fields below are not.
 * DefaultOpportunityEntry adds nothing.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace Valraria.Data
{
	[Serializable]
	public partial class Opportunity : MxAbObject
	{
	    /// <summary>
	    /// MonitoringUsers is an untyped ArrayList and ParentKey is a plain string; both are null
	    /// until assigned.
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
	    /// Status, Reason, Category and Product are integer codes, each kept beside a name field:
	    /// StatusName, ReasonName, CategoryName and ProductName.
	    /// </summary>
	    public MxInteger Status = new MxInteger();
	    public MxInteger Reason = new MxInteger();
	    /// <summary>
	    /// Revenue is held twice: as ActualRevenue and ForecastRevenue with a RevenueCurrencyKey,
	    /// and again as CorporateActualRevenue and CorporateForecastRevenue.
	    /// </summary>
	    public MxDouble Cost = new MxDouble();
	    public MxDouble ActualRevenue = new MxDouble();
	    public MxDouble ForecastRevenue = new MxDouble();
	    public MxInteger ProbabilityClosing = new MxInteger();
	    public MxDateTime StartDate = new MxDateTime();
	    /// <summary>
	    /// CloseDate, EstimatedCloseDate and DisplayCloseDate are separate fields, so setting one
	    /// leaves the others unchanged.
	    /// </summary>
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
	    public MxString RevenueCurrencyKey = new MxString();
	    public MxDouble CorporateActualRevenue = new MxDouble();
	    public MxDouble CorporateForecastRevenue = new MxDouble();
	    public MxString CompetitorAssigned = new MxString();
	    public MxString PartnerAssigned = new MxString();
	    public MxInteger Category = new MxInteger();
	    public MxInteger Product = new MxInteger();
	    public MxString ProductName = new MxString();
	    public MxString CategoryName = new MxString();
	    public MxInteger NotifyFlag = new MxInteger();
	}

	public class DefaultOpportunityEntry : Opportunity
	{
	}
}
