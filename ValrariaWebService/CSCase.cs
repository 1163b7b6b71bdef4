/*
 * Represents a customer service case for XML exchange: identifiers, the client link, status and
 * classification codes, billing figures, dates and people, each in an Mx wrapper created with the
 * case. Most classification values appear twice, as an MxInteger code and a matching Name string.
 * Ages appear both as text and as a minute count. The class stores both sides independently and
 * recomputes neither. DefaultCSCaseEntry adds no members and is registered through XmlInclude so
 * it can travel where CSCase is declared.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using System.Xml.Serialization;

[Serializable]
[XmlInclude(typeof(DefaultCSCaseEntry))]
public class CSCase : MxAbObject
{
    /// <summary>
    /// MonitoringUsers, DataMachineName and ParentKey are plain reference fields with no
    /// initializer, so unlike the wrapped fields they are null on a new case.
    /// </summary>
    public ArrayList MonitoringUsers;
    public string DataMachineName;
    public string ParentKey;
    public MxString CaseNumber = new MxString();
    public MxInteger RecordId = new MxInteger();
    public MxString CaseId = new MxString();
    public MxString ClientId = new MxString();
    public MxInteger ClientNumber = new MxInteger();
    public MxString ContactKey = new MxString();
    public MxInteger Status = new MxInteger();
    public MxString Description = new MxString();
    /// <summary>
    /// Fee, BillingRate and BillableTime are the only MxDouble fields. No amount is calculated here
    /// from rate and time; each is stored as given.
    /// </summary>
    public MxDouble Fee = new MxDouble();
    public MxString CaseOwner = new MxString();
    public MxString Creator = new MxString();
    public MxString ModifiedBy = new MxString();
    public MxString AssignedTo = new MxString();
    public MxString ResolvedBy = new MxString();
    public MxDateTime DeadlineDate = new MxDateTime();
    public MxDateTime CreationDate = new MxDateTime();
    public MxDateTime LastModifyDate = new MxDateTime();
    public MxDateTime ResolvedDate = new MxDateTime();
    public MxString SolutionId = new MxString();
    public MxInteger SolutionNumber = new MxInteger();
    public MxString Subject = new MxString();
    public MxString ArticleNumber = new MxString();
    public MxInteger NotifyFlag = new MxInteger();
    public MxDouble BillingRate = new MxDouble();
    public MxDouble BillableTime = new MxDouble();
    public MxInteger Priority = new MxInteger();
    public MxInteger Severity = new MxInteger();
    public MxInteger Type = new MxInteger();
    public MxInteger Reason = new MxInteger();
    public MxInteger Origin = new MxInteger();
    public MxInteger Queue = new MxInteger();
    public MxInteger Category = new MxInteger();
    public MxInteger Product = new MxInteger();
    public MxInteger FeeType = new MxInteger();
    public MxString TypeName = new MxString();
    public MxString ReasonName = new MxString();
    public MxString OriginName = new MxString();
    public MxString QueueName = new MxString();
    public MxString ProductName = new MxString();
    public MxString CategoryName = new MxString();
    public MxString FeeTypeName = new MxString();
    public MxString ParentName = new MxString();
    public MxString ContactName = new MxString();
    public MxString SolutionName = new MxString();
    public MxString CaseAge = new MxString();
    public MxInteger CaseAgeMinutes = new MxInteger();
    public MxString ElapsedTime = new MxString();
    public MxInteger ElapsedMinutes = new MxInteger();
    public MxString PriorityName = new MxString();
    public MxString SeverityName = new MxString();
    public MxString StatusName = new MxString();
}

public class DefaultCSCaseEntry : CSCase
{
}
