/*
 * Describes one step of an automated campaign as a serializable MxAbObject, with shared fields in
 * AutoCampaignActivity and channel-specific fields in its email, fax and print subclasses. The
 * base class keeps scheduling data (start delay, start and finish times), send and engagement
 * counters, logging switches and the template link. Mx-typed fields are created with their owner,
 * while the plain string, int and enum-style fields keep their language defaults until assigned.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using Valraria.Data;

/// <summary>
/// XmlSerializer only recognizes a derived type behind a base-typed reference if it is listed with
/// XmlInclude; a new subclass that is missing here makes serializing it as AutoCampaignActivity
/// fail.
/// </summary>
[Serializable]
[XmlIncludeAttribute(typeof(AutoCampaignEmailActivity))]
[XmlIncludeAttribute(typeof(AutoCampaignPrintActivity))]
[XmlIncludeAttribute(typeof(AutoCampaignFaxActivity))]
public class AutoCampaignActivity : MxAbObject
{
    /// <summary>
    /// Plain fields with no initializer, so Template_In_Library starts at 0 and the three strings
    /// start null, unlike the Mx fields below.
    /// </summary>
    public int Template_In_Library;
    public string TextMessageBody;
    public string MessageBody;
    public string StatusName;
    public MxString Name = new MxString();
    public MxString Description = new MxString();
    public MxInteger NumberOfDaysToDelayStart = new MxInteger();
    public MxDateTime StartTime = new MxDateTime();
    public MxDateTime FinishTime = new MxDateTime();
    /// <summary>
    /// Sent outcomes are kept as three separate counters (succeeded, failed, pending); nothing here
    /// keeps them consistent with each other.
    /// </summary>
    public MxInteger NumberOfSucceededSent = new MxInteger();
    public MxInteger NumberOfFailedSent = new MxInteger();
    public MxInteger NumberOfPendingSent = new MxInteger();
    public MxInteger NumberOfEmailOpened = new MxInteger();
    /// <summary>
    /// The unnumbered click counter sits beside four numbered ones, matching the five
    /// RedirectionURL fields on AutoCampaignEmailActivity.
    /// </summary>
    public MxInteger NumberOfEmailUrlClicked = new MxInteger();
    public MxInteger NumberOfEmailUrlClicked1 = new MxInteger();
    public MxInteger NumberOfEmailUrlClicked2 = new MxInteger();
    public MxInteger NumberOfEmailUrlClicked3 = new MxInteger();
    public MxInteger NumberOfEmailUrlClicked4 = new MxInteger();
    public MxInteger NumberOfUnsubscribedClicked = new MxInteger();
    public MxString TemplateName = new MxString();
    public MxBoolean LogSuccessfulActivity = new MxBoolean();
    public MxBoolean LogUnsuccessfulActivity = new MxBoolean();

    /// <summary>
    /// Status, TypeId and AutoCampaignTemplate have no initializer and hold whatever default their
    /// types give until set.
    /// </summary>
    public MarketingActivityStatus Status;
    public MarketingPlanActivityType TypeId;
    public string AutoCampaignTemplate;
}
/// <summary>
/// Adds the message envelope for email steps: subject, reply-to, sender, Cc and Bcc, five
/// redirection URLs and two flags for inclusion in all Cc or Bcc emails.
/// </summary>
public class AutoCampaignEmailActivity : AutoCampaignActivity
{
    public MxString Subject = new MxString(); 
    public MxString ReplyToAddress = new MxString(); 
    public MxString ReplyToName = new MxString(); 
    public MxString BccAddress = new MxString(); 
    public MxString CcAddress = new MxString(); 
    public MxString CcName = new MxString(); 
    public MxString SenderAddress = new MxString(); 
    public MxString SenderName = new MxString(); 
    public MxString RedirectionURL4 = new MxString(); 
    public MxString RedirectionURL3 = new MxString(); 
    public MxString RedirectionURL2 = new MxString(); 
    public MxString RedirectionURL1 = new MxString(); 
    public MxString RedirectionURL = new MxString(); 
    public MxBoolean IncludeInAllCcEmails = new MxBoolean(); 
    public MxBoolean IncludeInAllBccEmails = new MxBoolean(); 
}
/// <summary>
/// Declares its own Printer field; AutoCampaignPrintActivity has one with the same name, but the
/// two are separate members because neither class derives from the other.
/// </summary>
public class AutoCampaignFaxActivity : AutoCampaignActivity
{
    public MxString Printer = new MxString(); 
}
public class AutoCampaignPrintActivity : AutoCampaignActivity
{
    public MxString Printer = new MxString(); 
}
