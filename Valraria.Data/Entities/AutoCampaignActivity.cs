/*
 * Models the activities of an automated campaign. One base type holds what every activity has: its
 * name, start delay, schedule, status, delivery and response counts, template and logging flags.
 * Three subtypes, for email, fax and print, each set TypeId in their constructor and add their own
 * settings. The email subtype adds sender, reply-to, copy and blind-copy addresses and the
 * redirection links.
 */
using System;
using System.Xml.Serialization;

namespace Valraria.Data
{
	[Serializable]
	public class AutoCampaignActivity : MxAbObject
	{
	    public const int Template_In_Library = 3;
	    public string TextMessageBody;
	    public string MessageBody;
	    /// <summary>
	    /// Looks Status up in StatusNames and gives an empty string for any status without an
	    /// entry, so an unlisted value never throws.
	    /// </summary>
	    public string StatusName { get { return StatusNames.ContainsKey(Status) ? StatusNames[Status] : ""; } }
	    /// <summary>
	    /// Static and readonly, so all activities share this one map of eight statuses to their
	    /// shown text; SuspendedByFatorErr shows as "Suspended by error" and SuspendedManually as
	    /// "Suspended".
	    /// </summary>
	    private static readonly System.Collections.Generic.Dictionary<MarketingActivityStatus, string> StatusNames = new System.Collections.Generic.Dictionary<MarketingActivityStatus, string> { { MarketingActivityStatus.New, "New" },
	        { MarketingActivityStatus.Pending, "Pending" }, { MarketingActivityStatus.InProgress, "In progress" }, { MarketingActivityStatus.Complete, "Complete" }, { MarketingActivityStatus.Abandoned, "Abandoned" },
	        { MarketingActivityStatus.SuspendedManually, "Suspended" }, { MarketingActivityStatus.SuspendedByFatorErr, "Suspended by error" }, { MarketingActivityStatus.Failed, "Failed" } };
	    public MxString Name = new MxString();
	    public MxString Description = new MxString();
	    public MxInteger NumberOfDaysToDelayStart = new MxInteger();
	    public MxDateTime StartTime = new MxDateTime();
	    public MxDateTime FinishTime = new MxDateTime();
	    public MxInteger NumberOfSucceededSent = new MxInteger();
	    public MxInteger NumberOfFailedSent = new MxInteger();
	    public MxInteger NumberOfPendingSent = new MxInteger();
	    public MxInteger NumberOfEmailOpened = new MxInteger();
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
	    /// Unlike the Mx fields, Status and TypeId are plain enums, so they always hold a value;
	    /// Status starts at its enum's default until it is set.
	    /// </summary>
	    public MarketingActivityStatus Status;
	    public MarketingPlanActivityType TypeId;
	    public string AutoCampaignTemplate;
	}
	public class AutoCampaignEmailActivity : AutoCampaignActivity
	{
	    /// <summary>
	    /// Setting TypeId here means an email activity reports Email as soon as it is built, before
	    /// any other field is filled; the fax and print subtypes do the same with their own type.
	    /// </summary>
	    public AutoCampaignEmailActivity() { TypeId = MarketingPlanActivityType.Email; }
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
	public class AutoCampaignFaxActivity : AutoCampaignActivity
	{
	    /// <summary>
	    /// The fax activity, like the print activity, names a Printer.
	    /// </summary>
	    public AutoCampaignFaxActivity() { TypeId = MarketingPlanActivityType.Fax; }
	    public MxString Printer = new MxString(); 
	}
	public class AutoCampaignPrintActivity : AutoCampaignActivity
	{
	    public AutoCampaignPrintActivity() { TypeId = MarketingPlanActivityType.Print; }
	    public MxString Printer = new MxString(); 
	}
}
