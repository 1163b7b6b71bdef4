/*
 * Two web methods, one for a campaign subscriber and one for a subscribed activity status, each
 * return the default state of a new record together with a success flag. Both follow the same
 * path. They construct the Valraria.Data object and the wire object, then walk every field,
 * copying a date field's values, flags and labels or a counter field's value and bounds. The
 * record-level members come after the fields, with Key last. Both report failure through a false
 * return and an ErrorMessage filled from a caught MxException, and any other exception leaves the
 * method unhandled. The only state shared between calls is the static date patterns the first
 * method reads.
 */
using System;
using System.Web;
using System.Web.Services;

using Valraria.Data;

/// <summary>
/// Hands out blank records over ASMX, one web method per record type. The unqualified types are the
/// service's own wire types, separate from the Valraria.Data types named in full. The wire dates
/// hold their patterns as instance members, while Valraria.Data.MxDateTime exposes them as static
/// ones, so the two cannot be one class. Each method builds a data-layer object only to read its
/// defaults, then copies them member by member.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// CreateNewAutoCampaignSubscriber Method
    /// </summary>
    /// <param name="NewAutoCampaignSubscriber">AutoCampaignSubscriber to return</param>
    /// <param name="errMsg">ErrorMassage Object</param>
    /// <returns> true if operation is successful otherwise false</returns>
    [WebMethod]
    public bool CreateNewAutoCampaignSubscriber( out AutoCampaignSubscriber NewAutoCampaignSubscriber, out ErrorMessage errMsg )
    {
	// Starts as success, and only the MxException handler sets it to false, so any path that
	// reaches the return without entering that handler reports true.
	bool CreateNewAutoCampaignSubscriber_retVal = true;
	// C# requires both out parameters to be assigned before the method can leave normally. Setting
	// them here first means that if the native constructor throws an MxException, the caller gets
	// a null record beside the filled errMsg and a false result.
	NewAutoCampaignSubscriber = null;
	// errMsg stays null on success, so callers can tell the two outcomes apart either by the bool
	// or by whether errMsg is null.
	errMsg = null;

        // Only Valraria.Data.MxException is caught. Any other exception leaves this method
        // unhandled and reaches the ASMX runtime instead of becoming an ErrorMessage, including a
        // NullReferenceException from a field object that a constructor left null.
        try
        {
            // Created only as a source of defaults. Nothing else is called on it and it is not
            // stored anywhere, so once the method returns only the wire copy carries its values.
            Valraria.Data.AutoCampaignSubscriber nativeAutoCampaignSubscriber = new Valraria.Data.AutoCampaignSubscriber(  );
            
            // Assigned to the out parameter before any copying. If a later read throws an
            // MxException, the caller receives this partly filled record along with false, so
            // callers should check the bool before using the record.
            NewAutoCampaignSubscriber = new AutoCampaignSubscriber();
            // Every member of StartDate is written through the field object the wire constructor
            // already made, so the copy relies on both StartDate objects existing, since neither
            // is created here. Value, DateValue and TimeValue are each assigned straight from the
            // native field, with nothing derived between them in this method.
            NewAutoCampaignSubscriber.StartDate.NullPossible = nativeAutoCampaignSubscriber.StartDate.NullPossible;
            NewAutoCampaignSubscriber.StartDate.TimeValue = nativeAutoCampaignSubscriber.StartDate.TimeValue;
            NewAutoCampaignSubscriber.StartDate.DateValue = nativeAutoCampaignSubscriber.StartDate.DateValue;
            NewAutoCampaignSubscriber.StartDate.Value = nativeAutoCampaignSubscriber.StartDate.Value;
            // The three patterns come from static members of Valraria.Data.MxDateTime rather than
            // from the native field. Every date sent therefore holds the patterns current on the
            // server when the call runs.
            NewAutoCampaignSubscriber.StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutoCampaignSubscriber.StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutoCampaignSubscriber.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // From here to Tag come the ten metadata members every field object carries: Key, the
            // option list flags and id, Mandatory, ResourceId, Modifiable, the two labels and Tag.
            // The counter fields below copy the same ten, and a metadata member left out of any
            // block reaches the caller with the wire type's own default instead of the native one.
            NewAutoCampaignSubscriber.StartDate.Key = nativeAutoCampaignSubscriber.StartDate.Key;
            NewAutoCampaignSubscriber.StartDate.OptionListDefined = nativeAutoCampaignSubscriber.StartDate.OptionListDefined;
            NewAutoCampaignSubscriber.StartDate.OptionListExclusive = nativeAutoCampaignSubscriber.StartDate.OptionListExclusive;
            NewAutoCampaignSubscriber.StartDate.Mandatory = nativeAutoCampaignSubscriber.StartDate.Mandatory;
            NewAutoCampaignSubscriber.StartDate.OptionListId = nativeAutoCampaignSubscriber.StartDate.OptionListId;
            NewAutoCampaignSubscriber.StartDate.ResourceId = nativeAutoCampaignSubscriber.StartDate.ResourceId;
            NewAutoCampaignSubscriber.StartDate.Modifiable = nativeAutoCampaignSubscriber.StartDate.Modifiable;
            NewAutoCampaignSubscriber.StartDate.FieldLabel = nativeAutoCampaignSubscriber.StartDate.FieldLabel;
            NewAutoCampaignSubscriber.StartDate.FieldName = nativeAutoCampaignSubscriber.StartDate.FieldName;
            NewAutoCampaignSubscriber.StartDate.Tag = nativeAutoCampaignSubscriber.StartDate.Tag;
            // NextDate repeats the StartDate sequence member for member, including patterns taken
            // from the static MxDateTime members rather than from NextDate. Fourteen members
            // copied from the native field plus three patterns gives seventeen assignments per
            // date field.
            NewAutoCampaignSubscriber.NextDate.NullPossible = nativeAutoCampaignSubscriber.NextDate.NullPossible;
            NewAutoCampaignSubscriber.NextDate.TimeValue = nativeAutoCampaignSubscriber.NextDate.TimeValue;
            NewAutoCampaignSubscriber.NextDate.DateValue = nativeAutoCampaignSubscriber.NextDate.DateValue;
            NewAutoCampaignSubscriber.NextDate.Value = nativeAutoCampaignSubscriber.NextDate.Value;
            // The patterns are read again here rather than reused from StartDate, so both dates
            // hold the same three pattern values only if the static members do not change between
            // the two reads during this call.
            NewAutoCampaignSubscriber.NextDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutoCampaignSubscriber.NextDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutoCampaignSubscriber.NextDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAutoCampaignSubscriber.NextDate.Key = nativeAutoCampaignSubscriber.NextDate.Key;
            NewAutoCampaignSubscriber.NextDate.OptionListDefined = nativeAutoCampaignSubscriber.NextDate.OptionListDefined;
            NewAutoCampaignSubscriber.NextDate.OptionListExclusive = nativeAutoCampaignSubscriber.NextDate.OptionListExclusive;
            NewAutoCampaignSubscriber.NextDate.Mandatory = nativeAutoCampaignSubscriber.NextDate.Mandatory;
            NewAutoCampaignSubscriber.NextDate.OptionListId = nativeAutoCampaignSubscriber.NextDate.OptionListId;
            NewAutoCampaignSubscriber.NextDate.ResourceId = nativeAutoCampaignSubscriber.NextDate.ResourceId;
            NewAutoCampaignSubscriber.NextDate.Modifiable = nativeAutoCampaignSubscriber.NextDate.Modifiable;
            NewAutoCampaignSubscriber.NextDate.FieldLabel = nativeAutoCampaignSubscriber.NextDate.FieldLabel;
            NewAutoCampaignSubscriber.NextDate.FieldName = nativeAutoCampaignSubscriber.NextDate.FieldName;
            NewAutoCampaignSubscriber.NextDate.Tag = nativeAutoCampaignSubscriber.NextDate.Tag;
            // These members are assigned directly, with no nested field object to descend into as
            // there was for the dates. Each wire member therefore has a type the native value can
            // be assigned to without conversion.
            NewAutoCampaignSubscriber.SubscriberFax = nativeAutoCampaignSubscriber.SubscriberFax;
            NewAutoCampaignSubscriber.SubscriberEmail = nativeAutoCampaignSubscriber.SubscriberEmail;
            NewAutoCampaignSubscriber.SubscriberName = nativeAutoCampaignSubscriber.SubscriberName;
            NewAutoCampaignSubscriber.Campaign = nativeAutoCampaignSubscriber.Campaign;
            NewAutoCampaignSubscriber.Subscriber = nativeAutoCampaignSubscriber.Subscriber;
            NewAutoCampaignSubscriber.Status = nativeAutoCampaignSubscriber.Status;
            NewAutoCampaignSubscriber.OwnerAddressBook = nativeAutoCampaignSubscriber.OwnerAddressBook;
            // The record Key is copied last. Nothing on this path saves the record, so the Key the
            // caller receives is whatever the native constructor gave a new record.
            NewAutoCampaignSubscriber.Key = nativeAutoCampaignSubscriber.Key;
        }
        catch( Valraria.Data.MxException valrariaException )
        {
            // Reached only for an MxException thrown anywhere in the try block, whether from the
            // native constructor or from a member read partway through the copy.
            CreateNewAutoCampaignSubscriber_retVal = false;

            // A new ErrorMessage is built for each failure. Only Detail and Message are set, from
            // the exception's ErrorDetail and ErrorMessage, so any other ErrorMessage members are
            // left as its constructor sets them.
            errMsg = new ErrorMessage();            
            errMsg.Detail = valrariaException.ErrorDetail;
            errMsg.Message = valrariaException.ErrorMessage;
        }

	// A single return covers both outcomes. ASMX sends the out parameters back in the response
	// alongside this bool, so a client sees either true with a record and a null errMsg, or false
	// with errMsg set.
	return CreateNewAutoCampaignSubscriber_retVal;
    }

    /// <summary>
    /// CreateNewAutoCampaignSubscribedActivityStatus Method
    /// </summary>
    /// <param name="NewAutoCampaignSubscribedActivityStatus">AutoCampaignSubscribedActivityStatus to return</param>
    /// <param name="errMsg">ErrorMassage Object</param>
    /// <returns> true if operation is successful otherwise false</returns>
    [WebMethod]
    public bool CreateNewAutoCampaignSubscribedActivityStatus( out AutoCampaignSubscribedActivityStatus NewAutoCampaignSubscribedActivityStatus, out ErrorMessage errMsg )
    {
	// Same success-first pattern as the subscriber method: only the MxException handler turns this
	// false.
	bool CreateNewAutoCampaignSubscribedActivityStatus_retVal = true;
	// Assigned up front for the same reason as in the first method: a failure in the native
	// constructor must still leave both out parameters defined.
	NewAutoCampaignSubscribedActivityStatus = null;
	errMsg = null;

        try
        {
            // Read only for its defaults. This type has no date fields, so no static pattern
            // members are involved anywhere in this method.
            Valraria.Data.AutoCampaignSubscribedActivityStatus nativeAutoCampaignSubscribedActivityStatus = new Valraria.Data.AutoCampaignSubscribedActivityStatus(  );
            
            // Handed to the out parameter before copying begins, so an MxException partway through
            // returns this partial object together with false.
            NewAutoCampaignSubscribedActivityStatus = new AutoCampaignSubscribedActivityStatus();
            // Each of the seven counter fields, from NumberOfOpenedEmail to
            // NumberOfUnsubscribedClicked, gets thirteen assignments: Value, the two bounds, then
            // the ten metadata members shared with the date fields, ninety-one in all.
            NewAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.Value = nativeAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.Value;
            // Value is copied before the bounds and is never checked against them. For example, a
            // native field with Value 0, MinimumValue 0 and MaximumValue 10 arrives on the wire as
            // exactly those three numbers, because no range check or clamping happens here.
            NewAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.MaximumValue = nativeAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.MaximumValue;
            NewAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.MinimumValue = nativeAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.MinimumValue;
            NewAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.Key = nativeAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.Key;
            NewAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.OptionListDefined = nativeAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.OptionListDefined;
            NewAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.OptionListExclusive = nativeAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.OptionListExclusive;
            NewAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.Mandatory = nativeAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.Mandatory;
            NewAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.OptionListId = nativeAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.OptionListId;
            NewAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.ResourceId = nativeAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.ResourceId;
            NewAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.Modifiable = nativeAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.Modifiable;
            NewAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.FieldLabel = nativeAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.FieldLabel;
            NewAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.FieldName = nativeAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.FieldName;
            NewAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.Tag = nativeAutoCampaignSubscribedActivityStatus.NumberOfOpenedEmail.Tag;
            // NumberOfClickedLink and NumberOfClickedLink1 to NumberOfClickedLink4 are five
            // separate fields, each copied in its own block, and none of them is derived from
            // another here.
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.Value = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.Value;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.MaximumValue = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.MaximumValue;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.MinimumValue = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.MinimumValue;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.Key = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.Key;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.OptionListDefined = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.OptionListDefined;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.OptionListExclusive = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.OptionListExclusive;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.Mandatory = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.Mandatory;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.OptionListId = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.OptionListId;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.ResourceId = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.ResourceId;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.Modifiable = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.Modifiable;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.FieldLabel = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.FieldLabel;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.FieldName = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.FieldName;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.Tag = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink.Tag;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.Value = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.Value;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.MaximumValue = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.MaximumValue;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.MinimumValue = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.MinimumValue;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.Key = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.Key;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.OptionListDefined = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.OptionListDefined;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.OptionListExclusive = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.OptionListExclusive;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.Mandatory = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.Mandatory;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.OptionListId = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.OptionListId;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.ResourceId = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.ResourceId;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.Modifiable = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.Modifiable;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.FieldLabel = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.FieldLabel;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.FieldName = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.FieldName;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.Tag = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink1.Tag;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.Value = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.Value;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.MaximumValue = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.MaximumValue;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.MinimumValue = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.MinimumValue;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.Key = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.Key;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.OptionListDefined = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.OptionListDefined;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.OptionListExclusive = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.OptionListExclusive;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.Mandatory = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.Mandatory;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.OptionListId = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.OptionListId;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.ResourceId = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.ResourceId;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.Modifiable = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.Modifiable;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.FieldLabel = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.FieldLabel;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.FieldName = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.FieldName;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.Tag = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink2.Tag;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.Value = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.Value;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.MaximumValue = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.MaximumValue;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.MinimumValue = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.MinimumValue;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.Key = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.Key;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.OptionListDefined = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.OptionListDefined;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.OptionListExclusive = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.OptionListExclusive;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.Mandatory = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.Mandatory;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.OptionListId = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.OptionListId;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.ResourceId = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.ResourceId;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.Modifiable = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.Modifiable;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.FieldLabel = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.FieldLabel;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.FieldName = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.FieldName;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.Tag = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink3.Tag;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.Value = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.Value;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.MaximumValue = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.MaximumValue;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.MinimumValue = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.MinimumValue;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.Key = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.Key;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.OptionListDefined = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.OptionListDefined;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.OptionListExclusive = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.OptionListExclusive;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.Mandatory = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.Mandatory;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.OptionListId = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.OptionListId;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.ResourceId = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.ResourceId;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.Modifiable = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.Modifiable;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.FieldLabel = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.FieldLabel;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.FieldName = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.FieldName;
            NewAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.Tag = nativeAutoCampaignSubscribedActivityStatus.NumberOfClickedLink4.Tag;
            // NumberOfUnsubscribedClicked is the last counter field; after it only record-level
            // members remain.
            NewAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.Value = nativeAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.Value;
            NewAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.MaximumValue = nativeAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.MaximumValue;
            NewAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.MinimumValue = nativeAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.MinimumValue;
            NewAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.Key = nativeAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.Key;
            NewAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.OptionListDefined = nativeAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.OptionListDefined;
            NewAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.OptionListExclusive = nativeAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.OptionListExclusive;
            NewAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.Mandatory = nativeAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.Mandatory;
            NewAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.OptionListId = nativeAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.OptionListId;
            NewAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.ResourceId = nativeAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.ResourceId;
            NewAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.Modifiable = nativeAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.Modifiable;
            NewAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.FieldLabel = nativeAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.FieldLabel;
            NewAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.FieldName = nativeAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.FieldName;
            NewAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.Tag = nativeAutoCampaignSubscribedActivityStatus.NumberOfUnsubscribedClicked.Tag;
            // The record-level members are assigned directly, as in the subscriber method, so the
            // wire and native type of each must be assignment-compatible for this file to compile.
            NewAutoCampaignSubscribedActivityStatus.CampaignActivity = nativeAutoCampaignSubscribedActivityStatus.CampaignActivity;
            NewAutoCampaignSubscribedActivityStatus.CampaignTemplate = nativeAutoCampaignSubscribedActivityStatus.CampaignTemplate;
            NewAutoCampaignSubscribedActivityStatus.Campaign = nativeAutoCampaignSubscribedActivityStatus.Campaign;
            NewAutoCampaignSubscribedActivityStatus.Subscriber = nativeAutoCampaignSubscribedActivityStatus.Subscriber;
            NewAutoCampaignSubscribedActivityStatus.ActivityType = nativeAutoCampaignSubscribedActivityStatus.ActivityType;
            NewAutoCampaignSubscribedActivityStatus.ActivityStatus = nativeAutoCampaignSubscribedActivityStatus.ActivityStatus;
            NewAutoCampaignSubscribedActivityStatus.OwnerAddressBook = nativeAutoCampaignSubscribedActivityStatus.OwnerAddressBook;
            // Key is copied last here too, matching the subscriber method's order, and the
            // returned Key is the one the native constructor produced.
            NewAutoCampaignSubscribedActivityStatus.Key = nativeAutoCampaignSubscribedActivityStatus.Key;
        }
        catch( Valraria.Data.MxException valrariaException )
        {
            // Same failure contract as the subscriber method. The method returns false with errMsg
            // carrying the exception's detail and message, while the record out parameter holds
            // whatever was assigned before the throw: null, or the partly copied object.
            CreateNewAutoCampaignSubscribedActivityStatus_retVal = false;

            errMsg = new ErrorMessage();            
            errMsg.Detail = valrariaException.ErrorDetail;
            errMsg.Message = valrariaException.ErrorMessage;
        }

	// Single exit for both outcomes. A non-null errMsg and a false result always come back
	// together, since both are set only inside the handler.
	return CreateNewAutoCampaignSubscribedActivityStatus_retVal;
    }
}
