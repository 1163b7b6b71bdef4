/*
 * Builds a blank auto-campaign e-mail activity for SOAP callers. It constructs the data-layer
 * object, whose constructor supplies defaults and field rules, and mirrors it onto a separately
 * defined service-side object that the web service can serialize. Control runs once, top to
 * bottom, through a single try block. Every field block reads from the local data-layer object and
 * writes to the out parameter, and nothing is shared between calls. Fields come in four shapes
 * (flag, text, numeric and date-time), each with a fixed member set copied member by member. Plain
 * members and the record key follow, and an MxException switches the result to false with error
 * details.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// Summary description for ValrariaWebServiceData
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Web method that returns a new, unsaved auto-campaign e-mail step with each field's default
    /// value and rules. It returns true and fills NewAutoCampaignEmailActivity on success. If an
    /// MxException is thrown, it returns false and fills errMsg instead. Only MxException becomes a
    /// false result; any other exception leaves this method and reaches the ASMX runtime.
    /// </summary>
    [WebMethod]
    public bool CreateNewAutoCampaignEmailActivity(out AutoCampaignEmailActivity NewAutoCampaignEmailActivity, out ErrorMessage errMsg)
    {
        // Only the catch block assigns false. The method therefore reports success whenever
        // control reaches the return without passing through that handler. An exception of any
        // other type never reaches the return at all, so no bool is produced for it.
        bool retVal = true;
        // Out parameters must be assigned on every path. If the data-layer constructor throws, the
        // caller gets null here. If a later line throws, the caller gets a partly filled object.
        NewAutoCampaignEmailActivity = null;
        // Stays null on success, so callers can use a null errMsg together with a true result.
        errMsg = null;
        // The try covers both constructors and every copy below. An MxException raised at any
        // point stops the copying at that line and jumps straight to the handler, so none of the
        // later blocks run and the fields they would have written keep whatever the service-side
        // constructor gave them.
        try
        {
            // The data-layer constructor supplies each field's defaults and rules. This method
            // only reads from it and never stores it.
            Valraria.Data.AutoCampaignEmailActivity item = new Valraria.Data.AutoCampaignEmailActivity();
            // This is the service-side type that SOAP serializes. The assignments below
            // dereference its field members directly, so its constructor must create every one of
            // them. A null member would throw NullReferenceException, which the MxException
            // handler does not catch.
            NewAutoCampaignEmailActivity = new AutoCampaignEmailActivity();

            // AutoCampaignEmailActivity
            NewAutoCampaignEmailActivity.IncludeInAllCcEmails.Value = item.IncludeInAllCcEmails.Value;
            // The service and data types are separate classes, so fields are copied member by
            // member rather than assigned whole. A member added to the data type stays unsent
            // until a matching line is added here.
            NewAutoCampaignEmailActivity.IncludeInAllCcEmails.Key = item.IncludeInAllCcEmails.Key;
            // Each member is a separate property write on the service-side field. A member left
            // out of a block keeps whatever the service-side constructor gave it, so the client
            // would see that default instead of the data layer's rule, with no error to show the
            // gap.
            NewAutoCampaignEmailActivity.IncludeInAllCcEmails.OptionListDefined = item.IncludeInAllCcEmails.OptionListDefined;
            NewAutoCampaignEmailActivity.IncludeInAllCcEmails.OptionListExclusive = item.IncludeInAllCcEmails.OptionListExclusive;
            // Mandatory is passed to the client as it stands. This method builds the record but
            // never saves it, so nothing here checks the flag against Value; an empty default on a
            // mandatory field is sent without complaint.
            NewAutoCampaignEmailActivity.IncludeInAllCcEmails.Mandatory = item.IncludeInAllCcEmails.Mandatory;
            // OptionListId is carried next to the two option-list flags as a plain value. Nothing
            // in this method looks the list up or checks that the flags and the id agree with one
            // another.
            NewAutoCampaignEmailActivity.IncludeInAllCcEmails.OptionListId = item.IncludeInAllCcEmails.OptionListId;
            // ResourceId is forwarded unchanged and is not resolved in this method.
            NewAutoCampaignEmailActivity.IncludeInAllCcEmails.ResourceId = item.IncludeInAllCcEmails.ResourceId;
            // Modifiable is only forwarded. This method does not act on it, so the service-side
            // object stays writable whatever the flag says.
            NewAutoCampaignEmailActivity.IncludeInAllCcEmails.Modifiable = item.IncludeInAllCcEmails.Modifiable;
            // FieldLabel and FieldName are two separate members copied one after the other, so
            // each keeps its own value even when the two differ.
            NewAutoCampaignEmailActivity.IncludeInAllCcEmails.FieldLabel = item.IncludeInAllCcEmails.FieldLabel;
            NewAutoCampaignEmailActivity.IncludeInAllCcEmails.FieldName = item.IncludeInAllCcEmails.FieldName;
            // Tag closes every field block, whatever the field's shape. That makes it a handy end
            // marker when checking that a newly added block is complete.
            NewAutoCampaignEmailActivity.IncludeInAllCcEmails.Tag = item.IncludeInAllCcEmails.Tag;

            // Same set of members as IncludeInAllCcEmails, applied to the Bcc flag.
            NewAutoCampaignEmailActivity.IncludeInAllBccEmails.Value = item.IncludeInAllBccEmails.Value;
            // The Bcc block repeats the Cc block member for member but reads from and writes to
            // IncludeInAllBccEmails only. Each line names the field twice, and a line that mixed
            // the two names would still compile and send one flag's rule under the other.
            NewAutoCampaignEmailActivity.IncludeInAllBccEmails.Key = item.IncludeInAllBccEmails.Key;
            NewAutoCampaignEmailActivity.IncludeInAllBccEmails.OptionListDefined = item.IncludeInAllBccEmails.OptionListDefined;
            NewAutoCampaignEmailActivity.IncludeInAllBccEmails.OptionListExclusive = item.IncludeInAllBccEmails.OptionListExclusive;
            // Mandatory for the Bcc flag is read from its own field, so the two IncludeInAll flags
            // can differ in whether they are required.
            NewAutoCampaignEmailActivity.IncludeInAllBccEmails.Mandatory = item.IncludeInAllBccEmails.Mandatory;
            NewAutoCampaignEmailActivity.IncludeInAllBccEmails.OptionListId = item.IncludeInAllBccEmails.OptionListId;
            NewAutoCampaignEmailActivity.IncludeInAllBccEmails.ResourceId = item.IncludeInAllBccEmails.ResourceId;
            NewAutoCampaignEmailActivity.IncludeInAllBccEmails.Modifiable = item.IncludeInAllBccEmails.Modifiable;
            NewAutoCampaignEmailActivity.IncludeInAllBccEmails.FieldLabel = item.IncludeInAllBccEmails.FieldLabel;
            NewAutoCampaignEmailActivity.IncludeInAllBccEmails.FieldName = item.IncludeInAllBccEmails.FieldName;
            // With this line both IncludeInAll flags are complete at eleven members each: Value,
            // Key, the three option-list members, Mandatory, ResourceId, Modifiable, FieldLabel,
            // FieldName and Tag.
            NewAutoCampaignEmailActivity.IncludeInAllBccEmails.Tag = item.IncludeInAllBccEmails.Tag;

            // Text fields also carry MustBeUserOrGroupKey, MustBeUserKey and the character-length
            // limits. These extra members apply only to text fields.
            NewAutoCampaignEmailActivity.Name.MustBeUserOrGroupKey = item.Name.MustBeUserOrGroupKey;
            // MustBeUserOrGroupKey and MustBeUserKey are copied as two independent flags. This
            // method does not reconcile them if both are set, and does not check Value against
            // either.
            NewAutoCampaignEmailActivity.Name.MustBeUserKey = item.Name.MustBeUserKey;
            // The maximum and minimum are copied as the data layer set them, so clients can check
            // length before sending the record back.
            NewAutoCampaignEmailActivity.Name.MaximumCharacters = item.Name.MaximumCharacters;
            // Example: if the data layer set MaximumCharacters to 50 and MinimumCharacters to 1,
            // the client receives exactly 50 and 1. Value is not compared with these limits here,
            // so a default shorter or longer than that range is still sent unchanged.
            NewAutoCampaignEmailActivity.Name.MinimumCharacters = item.Name.MinimumCharacters;
            // In text blocks Value comes after the four text-only members, whereas flag and
            // numeric blocks copy Value first. Each line writes a different member, so the
            // sequence only reflects how the blocks are laid out.
            NewAutoCampaignEmailActivity.Name.Value = item.Name.Value;
            // Each field carries its own Key, separate from the record-level Key assigned at the
            // end. Both are copied from item, and this method generates neither.
            NewAutoCampaignEmailActivity.Name.Key = item.Name.Key;
            NewAutoCampaignEmailActivity.Name.OptionListDefined = item.Name.OptionListDefined;
            NewAutoCampaignEmailActivity.Name.OptionListExclusive = item.Name.OptionListExclusive;
            // Mandatory for Name comes from item.Name alone; a required Name does not make any
            // other text field required.
            NewAutoCampaignEmailActivity.Name.Mandatory = item.Name.Mandatory;
            NewAutoCampaignEmailActivity.Name.OptionListId = item.Name.OptionListId;
            NewAutoCampaignEmailActivity.Name.ResourceId = item.Name.ResourceId;
            NewAutoCampaignEmailActivity.Name.Modifiable = item.Name.Modifiable;
            NewAutoCampaignEmailActivity.Name.FieldLabel = item.Name.FieldLabel;
            // FieldName is copied from the data layer rather than typed here, so the string the
            // client sees always matches what the data-layer field reports.
            NewAutoCampaignEmailActivity.Name.FieldName = item.Name.FieldName;
            NewAutoCampaignEmailActivity.Name.Tag = item.Name.Tag;

            // Description uses the same fifteen members as Name: the four text-only members plus
            // the eleven every field has. A text block with fewer lines is missing a member.
            NewAutoCampaignEmailActivity.Description.MustBeUserOrGroupKey = item.Description.MustBeUserOrGroupKey;
            NewAutoCampaignEmailActivity.Description.MustBeUserKey = item.Description.MustBeUserKey;
            // Description's limits are read from its own field, not from Name, so the two text
            // fields can carry different maximum lengths.
            NewAutoCampaignEmailActivity.Description.MaximumCharacters = item.Description.MaximumCharacters;
            NewAutoCampaignEmailActivity.Description.MinimumCharacters = item.Description.MinimumCharacters;
            // Value is whatever the data-layer constructor left in Description, which may be
            // empty; no default is supplied here.
            NewAutoCampaignEmailActivity.Description.Value = item.Description.Value;
            NewAutoCampaignEmailActivity.Description.Key = item.Description.Key;
            NewAutoCampaignEmailActivity.Description.OptionListDefined = item.Description.OptionListDefined;
            NewAutoCampaignEmailActivity.Description.OptionListExclusive = item.Description.OptionListExclusive;
            NewAutoCampaignEmailActivity.Description.Mandatory = item.Description.Mandatory;
            NewAutoCampaignEmailActivity.Description.OptionListId = item.Description.OptionListId;
            NewAutoCampaignEmailActivity.Description.ResourceId = item.Description.ResourceId;
            NewAutoCampaignEmailActivity.Description.Modifiable = item.Description.Modifiable;
            NewAutoCampaignEmailActivity.Description.FieldLabel = item.Description.FieldLabel;
            NewAutoCampaignEmailActivity.Description.FieldName = item.Description.FieldName;
            // Last line of the Description block; the next block switches to the numeric shape.
            NewAutoCampaignEmailActivity.Description.Tag = item.Description.Tag;

            // Numeric fields carry MinimumValue and MaximumValue, and have no character limits.
            NewAutoCampaignEmailActivity.NumberOfDaysToDelayStart.Value = item.NumberOfDaysToDelayStart.Value;
            // Numeric blocks have thirteen members: the eleven every field has plus MaximumValue
            // and MinimumValue, which are copied right after Value.
            NewAutoCampaignEmailActivity.NumberOfDaysToDelayStart.MaximumValue = item.NumberOfDaysToDelayStart.MaximumValue;
            // Example: if the data layer set MinimumValue to 0 and MaximumValue to 365 for the
            // start delay, the client gets 0 and 365. Value was copied on the line before and is
            // never checked against that range here.
            NewAutoCampaignEmailActivity.NumberOfDaysToDelayStart.MinimumValue = item.NumberOfDaysToDelayStart.MinimumValue;
            // From Key onward the numeric block matches the flag blocks line for line.
            NewAutoCampaignEmailActivity.NumberOfDaysToDelayStart.Key = item.NumberOfDaysToDelayStart.Key;
            NewAutoCampaignEmailActivity.NumberOfDaysToDelayStart.OptionListDefined = item.NumberOfDaysToDelayStart.OptionListDefined;
            NewAutoCampaignEmailActivity.NumberOfDaysToDelayStart.OptionListExclusive = item.NumberOfDaysToDelayStart.OptionListExclusive;
            NewAutoCampaignEmailActivity.NumberOfDaysToDelayStart.Mandatory = item.NumberOfDaysToDelayStart.Mandatory;
            NewAutoCampaignEmailActivity.NumberOfDaysToDelayStart.OptionListId = item.NumberOfDaysToDelayStart.OptionListId;
            NewAutoCampaignEmailActivity.NumberOfDaysToDelayStart.ResourceId = item.NumberOfDaysToDelayStart.ResourceId;
            // Modifiable is copied from the delay field itself, independent of every other field's
            // setting.
            NewAutoCampaignEmailActivity.NumberOfDaysToDelayStart.Modifiable = item.NumberOfDaysToDelayStart.Modifiable;
            NewAutoCampaignEmailActivity.NumberOfDaysToDelayStart.FieldLabel = item.NumberOfDaysToDelayStart.FieldLabel;
            NewAutoCampaignEmailActivity.NumberOfDaysToDelayStart.FieldName = item.NumberOfDaysToDelayStart.FieldName;
            NewAutoCampaignEmailActivity.NumberOfDaysToDelayStart.Tag = item.NumberOfDaysToDelayStart.Tag;

            // Date-time fields carry NullPossible plus separate date and time parts alongside
            // Value. All four are copied so the client sees the same split as the data layer.
            NewAutoCampaignEmailActivity.StartTime.NullPossible = item.StartTime.NullPossible;
            // Date-time blocks are the largest at seventeen members: NullPossible, TimeValue,
            // DateValue, the three static patterns and the eleven members every field has.
            NewAutoCampaignEmailActivity.StartTime.TimeValue = item.StartTime.TimeValue;
            // TimeValue, DateValue and Value are three separate reads. Nothing here derives one
            // from another, so they agree on the client only as far as they agree in the
            // data-layer object.
            NewAutoCampaignEmailActivity.StartTime.DateValue = item.StartTime.DateValue;
            // Value is taken as it stands, even when it holds the data layer's empty default.
            // NullPossible is copied beside it so the client can tell whether such an empty value
            // is allowed, but this method does not act on it.
            NewAutoCampaignEmailActivity.StartTime.Value = item.StartTime.Value;
            // The three format patterns come from the static MxDateTime class, not from item. As a
            // result, StartTime and FinishTime always report identical patterns.
            NewAutoCampaignEmailActivity.StartTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            // The patterns are static reads, so every call sends the strings MxDateTime holds at
            // that moment, whatever item contains.
            NewAutoCampaignEmailActivity.StartTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutoCampaignEmailActivity.StartTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // From Key onward the date-time block matches the shared members of every other shape.
            NewAutoCampaignEmailActivity.StartTime.Key = item.StartTime.Key;
            NewAutoCampaignEmailActivity.StartTime.OptionListDefined = item.StartTime.OptionListDefined;
            NewAutoCampaignEmailActivity.StartTime.OptionListExclusive = item.StartTime.OptionListExclusive;
            // Mandatory for StartTime is read from item.StartTime, independent of NullPossible;
            // the two are not reconciled here.
            NewAutoCampaignEmailActivity.StartTime.Mandatory = item.StartTime.Mandatory;
            NewAutoCampaignEmailActivity.StartTime.OptionListId = item.StartTime.OptionListId;
            NewAutoCampaignEmailActivity.StartTime.ResourceId = item.StartTime.ResourceId;
            NewAutoCampaignEmailActivity.StartTime.Modifiable = item.StartTime.Modifiable;
            NewAutoCampaignEmailActivity.StartTime.FieldLabel = item.StartTime.FieldLabel;
            NewAutoCampaignEmailActivity.StartTime.FieldName = item.StartTime.FieldName;
            NewAutoCampaignEmailActivity.StartTime.Tag = item.StartTime.Tag;

            // Same members and static patterns as StartTime.
            NewAutoCampaignEmailActivity.FinishTime.NullPossible = item.FinishTime.NullPossible;
            // FinishTime reads its own value parts from item.FinishTime. Nothing here compares it
            // with StartTime, so a finish before the start would pass through unchanged.
            NewAutoCampaignEmailActivity.FinishTime.TimeValue = item.FinishTime.TimeValue;
            NewAutoCampaignEmailActivity.FinishTime.DateValue = item.FinishTime.DateValue;
            NewAutoCampaignEmailActivity.FinishTime.Value = item.FinishTime.Value;
            // The patterns are read again from MxDateTime rather than copied from StartTime. The
            // result is the same unless MxDateTime changes between the two reads.
            NewAutoCampaignEmailActivity.FinishTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutoCampaignEmailActivity.FinishTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutoCampaignEmailActivity.FinishTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAutoCampaignEmailActivity.FinishTime.Key = item.FinishTime.Key;
            NewAutoCampaignEmailActivity.FinishTime.OptionListDefined = item.FinishTime.OptionListDefined;
            NewAutoCampaignEmailActivity.FinishTime.OptionListExclusive = item.FinishTime.OptionListExclusive;
            // Mandatory for FinishTime is copied separately, so one time can be required while the
            // other is not.
            NewAutoCampaignEmailActivity.FinishTime.Mandatory = item.FinishTime.Mandatory;
            NewAutoCampaignEmailActivity.FinishTime.OptionListId = item.FinishTime.OptionListId;
            NewAutoCampaignEmailActivity.FinishTime.ResourceId = item.FinishTime.ResourceId;
            NewAutoCampaignEmailActivity.FinishTime.Modifiable = item.FinishTime.Modifiable;
            NewAutoCampaignEmailActivity.FinishTime.FieldLabel = item.FinishTime.FieldLabel;
            NewAutoCampaignEmailActivity.FinishTime.FieldName = item.FinishTime.FieldName;
            NewAutoCampaignEmailActivity.FinishTime.Tag = item.FinishTime.Tag;

            // The counter fields from here through NumberOfUnsubscribedClicked share the numeric
            // member set used for NumberOfDaysToDelayStart.
            NewAutoCampaignEmailActivity.NumberOfSucceededSent.Value = item.NumberOfSucceededSent.Value;
            // Counter blocks copy Value as the data-layer constructor left it. This method does
            // not reset any counter to a number of its own.
            NewAutoCampaignEmailActivity.NumberOfSucceededSent.MaximumValue = item.NumberOfSucceededSent.MaximumValue;
            NewAutoCampaignEmailActivity.NumberOfSucceededSent.MinimumValue = item.NumberOfSucceededSent.MinimumValue;
            NewAutoCampaignEmailActivity.NumberOfSucceededSent.Key = item.NumberOfSucceededSent.Key;
            NewAutoCampaignEmailActivity.NumberOfSucceededSent.OptionListDefined = item.NumberOfSucceededSent.OptionListDefined;
            NewAutoCampaignEmailActivity.NumberOfSucceededSent.OptionListExclusive = item.NumberOfSucceededSent.OptionListExclusive;
            NewAutoCampaignEmailActivity.NumberOfSucceededSent.Mandatory = item.NumberOfSucceededSent.Mandatory;
            NewAutoCampaignEmailActivity.NumberOfSucceededSent.OptionListId = item.NumberOfSucceededSent.OptionListId;
            NewAutoCampaignEmailActivity.NumberOfSucceededSent.ResourceId = item.NumberOfSucceededSent.ResourceId;
            NewAutoCampaignEmailActivity.NumberOfSucceededSent.Modifiable = item.NumberOfSucceededSent.Modifiable;
            NewAutoCampaignEmailActivity.NumberOfSucceededSent.FieldLabel = item.NumberOfSucceededSent.FieldLabel;
            NewAutoCampaignEmailActivity.NumberOfSucceededSent.FieldName = item.NumberOfSucceededSent.FieldName;
            NewAutoCampaignEmailActivity.NumberOfSucceededSent.Tag = item.NumberOfSucceededSent.Tag;

            // NumberOfFailedSent is copied independently of NumberOfSucceededSent. No sum or check
            // ties the sent counters together here.
            NewAutoCampaignEmailActivity.NumberOfFailedSent.Value = item.NumberOfFailedSent.Value;
            NewAutoCampaignEmailActivity.NumberOfFailedSent.MaximumValue = item.NumberOfFailedSent.MaximumValue;
            NewAutoCampaignEmailActivity.NumberOfFailedSent.MinimumValue = item.NumberOfFailedSent.MinimumValue;
            NewAutoCampaignEmailActivity.NumberOfFailedSent.Key = item.NumberOfFailedSent.Key;
            NewAutoCampaignEmailActivity.NumberOfFailedSent.OptionListDefined = item.NumberOfFailedSent.OptionListDefined;
            NewAutoCampaignEmailActivity.NumberOfFailedSent.OptionListExclusive = item.NumberOfFailedSent.OptionListExclusive;
            NewAutoCampaignEmailActivity.NumberOfFailedSent.Mandatory = item.NumberOfFailedSent.Mandatory;
            NewAutoCampaignEmailActivity.NumberOfFailedSent.OptionListId = item.NumberOfFailedSent.OptionListId;
            NewAutoCampaignEmailActivity.NumberOfFailedSent.ResourceId = item.NumberOfFailedSent.ResourceId;
            NewAutoCampaignEmailActivity.NumberOfFailedSent.Modifiable = item.NumberOfFailedSent.Modifiable;
            NewAutoCampaignEmailActivity.NumberOfFailedSent.FieldLabel = item.NumberOfFailedSent.FieldLabel;
            NewAutoCampaignEmailActivity.NumberOfFailedSent.FieldName = item.NumberOfFailedSent.FieldName;
            NewAutoCampaignEmailActivity.NumberOfFailedSent.Tag = item.NumberOfFailedSent.Tag;

            // The pending counter follows the same thirteen-member numeric layout and reads only
            // item.NumberOfPendingSent.
            NewAutoCampaignEmailActivity.NumberOfPendingSent.Value = item.NumberOfPendingSent.Value;
            NewAutoCampaignEmailActivity.NumberOfPendingSent.MaximumValue = item.NumberOfPendingSent.MaximumValue;
            NewAutoCampaignEmailActivity.NumberOfPendingSent.MinimumValue = item.NumberOfPendingSent.MinimumValue;
            NewAutoCampaignEmailActivity.NumberOfPendingSent.Key = item.NumberOfPendingSent.Key;
            NewAutoCampaignEmailActivity.NumberOfPendingSent.OptionListDefined = item.NumberOfPendingSent.OptionListDefined;
            NewAutoCampaignEmailActivity.NumberOfPendingSent.OptionListExclusive = item.NumberOfPendingSent.OptionListExclusive;
            NewAutoCampaignEmailActivity.NumberOfPendingSent.Mandatory = item.NumberOfPendingSent.Mandatory;
            NewAutoCampaignEmailActivity.NumberOfPendingSent.OptionListId = item.NumberOfPendingSent.OptionListId;
            NewAutoCampaignEmailActivity.NumberOfPendingSent.ResourceId = item.NumberOfPendingSent.ResourceId;
            NewAutoCampaignEmailActivity.NumberOfPendingSent.Modifiable = item.NumberOfPendingSent.Modifiable;
            NewAutoCampaignEmailActivity.NumberOfPendingSent.FieldLabel = item.NumberOfPendingSent.FieldLabel;
            NewAutoCampaignEmailActivity.NumberOfPendingSent.FieldName = item.NumberOfPendingSent.FieldName;
            NewAutoCampaignEmailActivity.NumberOfPendingSent.Tag = item.NumberOfPendingSent.Tag;

            // The opened and clicked counters below are copied the same way, and each block reads
            // only its own field on item.
            NewAutoCampaignEmailActivity.NumberOfEmailOpened.Value = item.NumberOfEmailOpened.Value;
            NewAutoCampaignEmailActivity.NumberOfEmailOpened.MaximumValue = item.NumberOfEmailOpened.MaximumValue;
            NewAutoCampaignEmailActivity.NumberOfEmailOpened.MinimumValue = item.NumberOfEmailOpened.MinimumValue;
            NewAutoCampaignEmailActivity.NumberOfEmailOpened.Key = item.NumberOfEmailOpened.Key;
            NewAutoCampaignEmailActivity.NumberOfEmailOpened.OptionListDefined = item.NumberOfEmailOpened.OptionListDefined;
            NewAutoCampaignEmailActivity.NumberOfEmailOpened.OptionListExclusive = item.NumberOfEmailOpened.OptionListExclusive;
            NewAutoCampaignEmailActivity.NumberOfEmailOpened.Mandatory = item.NumberOfEmailOpened.Mandatory;
            NewAutoCampaignEmailActivity.NumberOfEmailOpened.OptionListId = item.NumberOfEmailOpened.OptionListId;
            NewAutoCampaignEmailActivity.NumberOfEmailOpened.ResourceId = item.NumberOfEmailOpened.ResourceId;
            NewAutoCampaignEmailActivity.NumberOfEmailOpened.Modifiable = item.NumberOfEmailOpened.Modifiable;
            NewAutoCampaignEmailActivity.NumberOfEmailOpened.FieldLabel = item.NumberOfEmailOpened.FieldLabel;
            NewAutoCampaignEmailActivity.NumberOfEmailOpened.FieldName = item.NumberOfEmailOpened.FieldName;
            NewAutoCampaignEmailActivity.NumberOfEmailOpened.Tag = item.NumberOfEmailOpened.Tag;

            // NumberOfEmailUrlClicked is a separate field from the numbered click counters that
            // follow. This method neither adds them up nor derives this one from them.
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked.Value = item.NumberOfEmailUrlClicked.Value;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked.MaximumValue = item.NumberOfEmailUrlClicked.MaximumValue;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked.MinimumValue = item.NumberOfEmailUrlClicked.MinimumValue;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked.Key = item.NumberOfEmailUrlClicked.Key;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked.OptionListDefined = item.NumberOfEmailUrlClicked.OptionListDefined;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked.OptionListExclusive = item.NumberOfEmailUrlClicked.OptionListExclusive;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked.Mandatory = item.NumberOfEmailUrlClicked.Mandatory;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked.OptionListId = item.NumberOfEmailUrlClicked.OptionListId;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked.ResourceId = item.NumberOfEmailUrlClicked.ResourceId;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked.Modifiable = item.NumberOfEmailUrlClicked.Modifiable;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked.FieldLabel = item.NumberOfEmailUrlClicked.FieldLabel;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked.FieldName = item.NumberOfEmailUrlClicked.FieldName;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked.Tag = item.NumberOfEmailUrlClicked.Tag;

            // NumberOfEmailUrlClicked1 to 4 are kept as separate fields with identical member
            // sets, one block each.
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked1.Value = item.NumberOfEmailUrlClicked1.Value;
            // Each numbered counter has its own MaximumValue and MinimumValue, so limits are not
            // shared across the four.
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked1.MaximumValue = item.NumberOfEmailUrlClicked1.MaximumValue;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked1.MinimumValue = item.NumberOfEmailUrlClicked1.MinimumValue;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked1.Key = item.NumberOfEmailUrlClicked1.Key;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked1.OptionListDefined = item.NumberOfEmailUrlClicked1.OptionListDefined;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked1.OptionListExclusive = item.NumberOfEmailUrlClicked1.OptionListExclusive;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked1.Mandatory = item.NumberOfEmailUrlClicked1.Mandatory;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked1.OptionListId = item.NumberOfEmailUrlClicked1.OptionListId;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked1.ResourceId = item.NumberOfEmailUrlClicked1.ResourceId;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked1.Modifiable = item.NumberOfEmailUrlClicked1.Modifiable;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked1.FieldLabel = item.NumberOfEmailUrlClicked1.FieldLabel;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked1.FieldName = item.NumberOfEmailUrlClicked1.FieldName;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked1.Tag = item.NumberOfEmailUrlClicked1.Tag;

            // Second numbered click counter. Every line names the field twice, so the digit must
            // match on both sides or another counter's value is sent.
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked2.Value = item.NumberOfEmailUrlClicked2.Value;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked2.MaximumValue = item.NumberOfEmailUrlClicked2.MaximumValue;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked2.MinimumValue = item.NumberOfEmailUrlClicked2.MinimumValue;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked2.Key = item.NumberOfEmailUrlClicked2.Key;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked2.OptionListDefined = item.NumberOfEmailUrlClicked2.OptionListDefined;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked2.OptionListExclusive = item.NumberOfEmailUrlClicked2.OptionListExclusive;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked2.Mandatory = item.NumberOfEmailUrlClicked2.Mandatory;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked2.OptionListId = item.NumberOfEmailUrlClicked2.OptionListId;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked2.ResourceId = item.NumberOfEmailUrlClicked2.ResourceId;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked2.Modifiable = item.NumberOfEmailUrlClicked2.Modifiable;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked2.FieldLabel = item.NumberOfEmailUrlClicked2.FieldLabel;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked2.FieldName = item.NumberOfEmailUrlClicked2.FieldName;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked2.Tag = item.NumberOfEmailUrlClicked2.Tag;

            // Third numbered click counter, with the same thirteen members.
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked3.Value = item.NumberOfEmailUrlClicked3.Value;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked3.MaximumValue = item.NumberOfEmailUrlClicked3.MaximumValue;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked3.MinimumValue = item.NumberOfEmailUrlClicked3.MinimumValue;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked3.Key = item.NumberOfEmailUrlClicked3.Key;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked3.OptionListDefined = item.NumberOfEmailUrlClicked3.OptionListDefined;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked3.OptionListExclusive = item.NumberOfEmailUrlClicked3.OptionListExclusive;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked3.Mandatory = item.NumberOfEmailUrlClicked3.Mandatory;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked3.OptionListId = item.NumberOfEmailUrlClicked3.OptionListId;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked3.ResourceId = item.NumberOfEmailUrlClicked3.ResourceId;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked3.Modifiable = item.NumberOfEmailUrlClicked3.Modifiable;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked3.FieldLabel = item.NumberOfEmailUrlClicked3.FieldLabel;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked3.FieldName = item.NumberOfEmailUrlClicked3.FieldName;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked3.Tag = item.NumberOfEmailUrlClicked3.Tag;

            // Fourth and last numbered click counter.
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked4.Value = item.NumberOfEmailUrlClicked4.Value;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked4.MaximumValue = item.NumberOfEmailUrlClicked4.MaximumValue;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked4.MinimumValue = item.NumberOfEmailUrlClicked4.MinimumValue;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked4.Key = item.NumberOfEmailUrlClicked4.Key;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked4.OptionListDefined = item.NumberOfEmailUrlClicked4.OptionListDefined;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked4.OptionListExclusive = item.NumberOfEmailUrlClicked4.OptionListExclusive;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked4.Mandatory = item.NumberOfEmailUrlClicked4.Mandatory;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked4.OptionListId = item.NumberOfEmailUrlClicked4.OptionListId;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked4.ResourceId = item.NumberOfEmailUrlClicked4.ResourceId;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked4.Modifiable = item.NumberOfEmailUrlClicked4.Modifiable;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked4.FieldLabel = item.NumberOfEmailUrlClicked4.FieldLabel;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked4.FieldName = item.NumberOfEmailUrlClicked4.FieldName;
            NewAutoCampaignEmailActivity.NumberOfEmailUrlClicked4.Tag = item.NumberOfEmailUrlClicked4.Tag;

            // The unsubscribe counter is the last numeric block; after it the method returns to
            // the text and flag shapes.
            NewAutoCampaignEmailActivity.NumberOfUnsubscribedClicked.Value = item.NumberOfUnsubscribedClicked.Value;
            NewAutoCampaignEmailActivity.NumberOfUnsubscribedClicked.MaximumValue = item.NumberOfUnsubscribedClicked.MaximumValue;
            NewAutoCampaignEmailActivity.NumberOfUnsubscribedClicked.MinimumValue = item.NumberOfUnsubscribedClicked.MinimumValue;
            NewAutoCampaignEmailActivity.NumberOfUnsubscribedClicked.Key = item.NumberOfUnsubscribedClicked.Key;
            NewAutoCampaignEmailActivity.NumberOfUnsubscribedClicked.OptionListDefined = item.NumberOfUnsubscribedClicked.OptionListDefined;
            NewAutoCampaignEmailActivity.NumberOfUnsubscribedClicked.OptionListExclusive = item.NumberOfUnsubscribedClicked.OptionListExclusive;
            NewAutoCampaignEmailActivity.NumberOfUnsubscribedClicked.Mandatory = item.NumberOfUnsubscribedClicked.Mandatory;
            NewAutoCampaignEmailActivity.NumberOfUnsubscribedClicked.OptionListId = item.NumberOfUnsubscribedClicked.OptionListId;
            NewAutoCampaignEmailActivity.NumberOfUnsubscribedClicked.ResourceId = item.NumberOfUnsubscribedClicked.ResourceId;
            NewAutoCampaignEmailActivity.NumberOfUnsubscribedClicked.Modifiable = item.NumberOfUnsubscribedClicked.Modifiable;
            NewAutoCampaignEmailActivity.NumberOfUnsubscribedClicked.FieldLabel = item.NumberOfUnsubscribedClicked.FieldLabel;
            NewAutoCampaignEmailActivity.NumberOfUnsubscribedClicked.FieldName = item.NumberOfUnsubscribedClicked.FieldName;
            NewAutoCampaignEmailActivity.NumberOfUnsubscribedClicked.Tag = item.NumberOfUnsubscribedClicked.Tag;

            // Text field, with the same member set as Name.
            NewAutoCampaignEmailActivity.TemplateName.MustBeUserOrGroupKey = item.TemplateName.MustBeUserOrGroupKey;
            // TemplateName keeps its own character limits, read from item.TemplateName and not
            // shared with Name.
            NewAutoCampaignEmailActivity.TemplateName.MustBeUserKey = item.TemplateName.MustBeUserKey;
            NewAutoCampaignEmailActivity.TemplateName.MaximumCharacters = item.TemplateName.MaximumCharacters;
            NewAutoCampaignEmailActivity.TemplateName.MinimumCharacters = item.TemplateName.MinimumCharacters;
            // The TemplateName value is copied on its own. This method does not look it up against
            // AutoCampaignTemplate, which is assigned separately near the end, so the two are not
            // checked against each other.
            NewAutoCampaignEmailActivity.TemplateName.Value = item.TemplateName.Value;
            NewAutoCampaignEmailActivity.TemplateName.Key = item.TemplateName.Key;
            NewAutoCampaignEmailActivity.TemplateName.OptionListDefined = item.TemplateName.OptionListDefined;
            NewAutoCampaignEmailActivity.TemplateName.OptionListExclusive = item.TemplateName.OptionListExclusive;
            NewAutoCampaignEmailActivity.TemplateName.Mandatory = item.TemplateName.Mandatory;
            NewAutoCampaignEmailActivity.TemplateName.OptionListId = item.TemplateName.OptionListId;
            NewAutoCampaignEmailActivity.TemplateName.ResourceId = item.TemplateName.ResourceId;
            NewAutoCampaignEmailActivity.TemplateName.Modifiable = item.TemplateName.Modifiable;
            NewAutoCampaignEmailActivity.TemplateName.FieldLabel = item.TemplateName.FieldLabel;
            NewAutoCampaignEmailActivity.TemplateName.FieldName = item.TemplateName.FieldName;
            NewAutoCampaignEmailActivity.TemplateName.Tag = item.TemplateName.Tag;

            // Same member set as the IncludeInAll flags.
            NewAutoCampaignEmailActivity.LogSuccessfulActivity.Value = item.LogSuccessfulActivity.Value;
            // LogSuccessfulActivity uses the eleven-member flag layout with no extra members.
            NewAutoCampaignEmailActivity.LogSuccessfulActivity.Key = item.LogSuccessfulActivity.Key;
            NewAutoCampaignEmailActivity.LogSuccessfulActivity.OptionListDefined = item.LogSuccessfulActivity.OptionListDefined;
            NewAutoCampaignEmailActivity.LogSuccessfulActivity.OptionListExclusive = item.LogSuccessfulActivity.OptionListExclusive;
            NewAutoCampaignEmailActivity.LogSuccessfulActivity.Mandatory = item.LogSuccessfulActivity.Mandatory;
            NewAutoCampaignEmailActivity.LogSuccessfulActivity.OptionListId = item.LogSuccessfulActivity.OptionListId;
            NewAutoCampaignEmailActivity.LogSuccessfulActivity.ResourceId = item.LogSuccessfulActivity.ResourceId;
            NewAutoCampaignEmailActivity.LogSuccessfulActivity.Modifiable = item.LogSuccessfulActivity.Modifiable;
            NewAutoCampaignEmailActivity.LogSuccessfulActivity.FieldLabel = item.LogSuccessfulActivity.FieldLabel;
            NewAutoCampaignEmailActivity.LogSuccessfulActivity.FieldName = item.LogSuccessfulActivity.FieldName;
            NewAutoCampaignEmailActivity.LogSuccessfulActivity.Tag = item.LogSuccessfulActivity.Tag;

            // The unsuccessful-activity flag is copied independently of the successful one, so
            // each keeps its own default.
            NewAutoCampaignEmailActivity.LogUnsuccessfulActivity.Value = item.LogUnsuccessfulActivity.Value;
            NewAutoCampaignEmailActivity.LogUnsuccessfulActivity.Key = item.LogUnsuccessfulActivity.Key;
            NewAutoCampaignEmailActivity.LogUnsuccessfulActivity.OptionListDefined = item.LogUnsuccessfulActivity.OptionListDefined;
            NewAutoCampaignEmailActivity.LogUnsuccessfulActivity.OptionListExclusive = item.LogUnsuccessfulActivity.OptionListExclusive;
            NewAutoCampaignEmailActivity.LogUnsuccessfulActivity.Mandatory = item.LogUnsuccessfulActivity.Mandatory;
            NewAutoCampaignEmailActivity.LogUnsuccessfulActivity.OptionListId = item.LogUnsuccessfulActivity.OptionListId;
            NewAutoCampaignEmailActivity.LogUnsuccessfulActivity.ResourceId = item.LogUnsuccessfulActivity.ResourceId;
            NewAutoCampaignEmailActivity.LogUnsuccessfulActivity.Modifiable = item.LogUnsuccessfulActivity.Modifiable;
            NewAutoCampaignEmailActivity.LogUnsuccessfulActivity.FieldLabel = item.LogUnsuccessfulActivity.FieldLabel;
            NewAutoCampaignEmailActivity.LogUnsuccessfulActivity.FieldName = item.LogUnsuccessfulActivity.FieldName;
            NewAutoCampaignEmailActivity.LogUnsuccessfulActivity.Tag = item.LogUnsuccessfulActivity.Tag;

            // From here through RedirectionURL, every block is a text field with the same member
            // set as Name.
            NewAutoCampaignEmailActivity.Subject.MustBeUserOrGroupKey = item.Subject.MustBeUserOrGroupKey;
            // Subject starts the run of text fields about the message and its addresses, and each
            // keeps its own limits and flags.
            NewAutoCampaignEmailActivity.Subject.MustBeUserKey = item.Subject.MustBeUserKey;
            NewAutoCampaignEmailActivity.Subject.MaximumCharacters = item.Subject.MaximumCharacters;
            NewAutoCampaignEmailActivity.Subject.MinimumCharacters = item.Subject.MinimumCharacters;
            NewAutoCampaignEmailActivity.Subject.Value = item.Subject.Value;
            NewAutoCampaignEmailActivity.Subject.Key = item.Subject.Key;
            NewAutoCampaignEmailActivity.Subject.OptionListDefined = item.Subject.OptionListDefined;
            NewAutoCampaignEmailActivity.Subject.OptionListExclusive = item.Subject.OptionListExclusive;
            NewAutoCampaignEmailActivity.Subject.Mandatory = item.Subject.Mandatory;
            NewAutoCampaignEmailActivity.Subject.OptionListId = item.Subject.OptionListId;
            NewAutoCampaignEmailActivity.Subject.ResourceId = item.Subject.ResourceId;
            NewAutoCampaignEmailActivity.Subject.Modifiable = item.Subject.Modifiable;
            NewAutoCampaignEmailActivity.Subject.FieldLabel = item.Subject.FieldLabel;
            NewAutoCampaignEmailActivity.Subject.FieldName = item.Subject.FieldName;
            NewAutoCampaignEmailActivity.Subject.Tag = item.Subject.Tag;

            // No format check is applied to address text fields here. Whatever Value and limits
            // the data layer set are forwarded unchanged.
            NewAutoCampaignEmailActivity.ReplyToAddress.MustBeUserOrGroupKey = item.ReplyToAddress.MustBeUserOrGroupKey;
            NewAutoCampaignEmailActivity.ReplyToAddress.MustBeUserKey = item.ReplyToAddress.MustBeUserKey;
            NewAutoCampaignEmailActivity.ReplyToAddress.MaximumCharacters = item.ReplyToAddress.MaximumCharacters;
            NewAutoCampaignEmailActivity.ReplyToAddress.MinimumCharacters = item.ReplyToAddress.MinimumCharacters;
            NewAutoCampaignEmailActivity.ReplyToAddress.Value = item.ReplyToAddress.Value;
            NewAutoCampaignEmailActivity.ReplyToAddress.Key = item.ReplyToAddress.Key;
            NewAutoCampaignEmailActivity.ReplyToAddress.OptionListDefined = item.ReplyToAddress.OptionListDefined;
            NewAutoCampaignEmailActivity.ReplyToAddress.OptionListExclusive = item.ReplyToAddress.OptionListExclusive;
            NewAutoCampaignEmailActivity.ReplyToAddress.Mandatory = item.ReplyToAddress.Mandatory;
            NewAutoCampaignEmailActivity.ReplyToAddress.OptionListId = item.ReplyToAddress.OptionListId;
            NewAutoCampaignEmailActivity.ReplyToAddress.ResourceId = item.ReplyToAddress.ResourceId;
            NewAutoCampaignEmailActivity.ReplyToAddress.Modifiable = item.ReplyToAddress.Modifiable;
            NewAutoCampaignEmailActivity.ReplyToAddress.FieldLabel = item.ReplyToAddress.FieldLabel;
            NewAutoCampaignEmailActivity.ReplyToAddress.FieldName = item.ReplyToAddress.FieldName;
            NewAutoCampaignEmailActivity.ReplyToAddress.Tag = item.ReplyToAddress.Tag;

            // ReplyToName is copied separately from ReplyToAddress, and nothing pairs the two.
            NewAutoCampaignEmailActivity.ReplyToName.MustBeUserOrGroupKey = item.ReplyToName.MustBeUserOrGroupKey;
            NewAutoCampaignEmailActivity.ReplyToName.MustBeUserKey = item.ReplyToName.MustBeUserKey;
            NewAutoCampaignEmailActivity.ReplyToName.MaximumCharacters = item.ReplyToName.MaximumCharacters;
            NewAutoCampaignEmailActivity.ReplyToName.MinimumCharacters = item.ReplyToName.MinimumCharacters;
            NewAutoCampaignEmailActivity.ReplyToName.Value = item.ReplyToName.Value;
            NewAutoCampaignEmailActivity.ReplyToName.Key = item.ReplyToName.Key;
            NewAutoCampaignEmailActivity.ReplyToName.OptionListDefined = item.ReplyToName.OptionListDefined;
            NewAutoCampaignEmailActivity.ReplyToName.OptionListExclusive = item.ReplyToName.OptionListExclusive;
            NewAutoCampaignEmailActivity.ReplyToName.Mandatory = item.ReplyToName.Mandatory;
            NewAutoCampaignEmailActivity.ReplyToName.OptionListId = item.ReplyToName.OptionListId;
            NewAutoCampaignEmailActivity.ReplyToName.ResourceId = item.ReplyToName.ResourceId;
            NewAutoCampaignEmailActivity.ReplyToName.Modifiable = item.ReplyToName.Modifiable;
            NewAutoCampaignEmailActivity.ReplyToName.FieldLabel = item.ReplyToName.FieldLabel;
            NewAutoCampaignEmailActivity.ReplyToName.FieldName = item.ReplyToName.FieldName;
            NewAutoCampaignEmailActivity.ReplyToName.Tag = item.ReplyToName.Tag;

            // BccAddress is a text field, distinct from the IncludeInAllBccEmails flag copied
            // earlier; each is copied from its own member of item.
            NewAutoCampaignEmailActivity.BccAddress.MustBeUserOrGroupKey = item.BccAddress.MustBeUserOrGroupKey;
            NewAutoCampaignEmailActivity.BccAddress.MustBeUserKey = item.BccAddress.MustBeUserKey;
            NewAutoCampaignEmailActivity.BccAddress.MaximumCharacters = item.BccAddress.MaximumCharacters;
            NewAutoCampaignEmailActivity.BccAddress.MinimumCharacters = item.BccAddress.MinimumCharacters;
            NewAutoCampaignEmailActivity.BccAddress.Value = item.BccAddress.Value;
            NewAutoCampaignEmailActivity.BccAddress.Key = item.BccAddress.Key;
            NewAutoCampaignEmailActivity.BccAddress.OptionListDefined = item.BccAddress.OptionListDefined;
            NewAutoCampaignEmailActivity.BccAddress.OptionListExclusive = item.BccAddress.OptionListExclusive;
            NewAutoCampaignEmailActivity.BccAddress.Mandatory = item.BccAddress.Mandatory;
            NewAutoCampaignEmailActivity.BccAddress.OptionListId = item.BccAddress.OptionListId;
            NewAutoCampaignEmailActivity.BccAddress.ResourceId = item.BccAddress.ResourceId;
            NewAutoCampaignEmailActivity.BccAddress.Modifiable = item.BccAddress.Modifiable;
            NewAutoCampaignEmailActivity.BccAddress.FieldLabel = item.BccAddress.FieldLabel;
            NewAutoCampaignEmailActivity.BccAddress.FieldName = item.BccAddress.FieldName;
            NewAutoCampaignEmailActivity.BccAddress.Tag = item.BccAddress.Tag;

            // CcAddress likewise stands apart from IncludeInAllCcEmails, and neither value affects
            // the other here.
            NewAutoCampaignEmailActivity.CcAddress.MustBeUserOrGroupKey = item.CcAddress.MustBeUserOrGroupKey;
            NewAutoCampaignEmailActivity.CcAddress.MustBeUserKey = item.CcAddress.MustBeUserKey;
            NewAutoCampaignEmailActivity.CcAddress.MaximumCharacters = item.CcAddress.MaximumCharacters;
            NewAutoCampaignEmailActivity.CcAddress.MinimumCharacters = item.CcAddress.MinimumCharacters;
            NewAutoCampaignEmailActivity.CcAddress.Value = item.CcAddress.Value;
            NewAutoCampaignEmailActivity.CcAddress.Key = item.CcAddress.Key;
            NewAutoCampaignEmailActivity.CcAddress.OptionListDefined = item.CcAddress.OptionListDefined;
            NewAutoCampaignEmailActivity.CcAddress.OptionListExclusive = item.CcAddress.OptionListExclusive;
            NewAutoCampaignEmailActivity.CcAddress.Mandatory = item.CcAddress.Mandatory;
            NewAutoCampaignEmailActivity.CcAddress.OptionListId = item.CcAddress.OptionListId;
            NewAutoCampaignEmailActivity.CcAddress.ResourceId = item.CcAddress.ResourceId;
            NewAutoCampaignEmailActivity.CcAddress.Modifiable = item.CcAddress.Modifiable;
            NewAutoCampaignEmailActivity.CcAddress.FieldLabel = item.CcAddress.FieldLabel;
            NewAutoCampaignEmailActivity.CcAddress.FieldName = item.CcAddress.FieldName;
            NewAutoCampaignEmailActivity.CcAddress.Tag = item.CcAddress.Tag;

            // CcName uses the fifteen text members and is not tied to CcAddress.
            NewAutoCampaignEmailActivity.CcName.MustBeUserOrGroupKey = item.CcName.MustBeUserOrGroupKey;
            NewAutoCampaignEmailActivity.CcName.MustBeUserKey = item.CcName.MustBeUserKey;
            NewAutoCampaignEmailActivity.CcName.MaximumCharacters = item.CcName.MaximumCharacters;
            NewAutoCampaignEmailActivity.CcName.MinimumCharacters = item.CcName.MinimumCharacters;
            NewAutoCampaignEmailActivity.CcName.Value = item.CcName.Value;
            NewAutoCampaignEmailActivity.CcName.Key = item.CcName.Key;
            NewAutoCampaignEmailActivity.CcName.OptionListDefined = item.CcName.OptionListDefined;
            NewAutoCampaignEmailActivity.CcName.OptionListExclusive = item.CcName.OptionListExclusive;
            NewAutoCampaignEmailActivity.CcName.Mandatory = item.CcName.Mandatory;
            NewAutoCampaignEmailActivity.CcName.OptionListId = item.CcName.OptionListId;
            NewAutoCampaignEmailActivity.CcName.ResourceId = item.CcName.ResourceId;
            NewAutoCampaignEmailActivity.CcName.Modifiable = item.CcName.Modifiable;
            NewAutoCampaignEmailActivity.CcName.FieldLabel = item.CcName.FieldLabel;
            NewAutoCampaignEmailActivity.CcName.FieldName = item.CcName.FieldName;
            NewAutoCampaignEmailActivity.CcName.Tag = item.CcName.Tag;

            // SenderAddress is forwarded with its own limits and Mandatory flag, and its Value is
            // not checked here.
            NewAutoCampaignEmailActivity.SenderAddress.MustBeUserOrGroupKey = item.SenderAddress.MustBeUserOrGroupKey;
            NewAutoCampaignEmailActivity.SenderAddress.MustBeUserKey = item.SenderAddress.MustBeUserKey;
            NewAutoCampaignEmailActivity.SenderAddress.MaximumCharacters = item.SenderAddress.MaximumCharacters;
            NewAutoCampaignEmailActivity.SenderAddress.MinimumCharacters = item.SenderAddress.MinimumCharacters;
            NewAutoCampaignEmailActivity.SenderAddress.Value = item.SenderAddress.Value;
            NewAutoCampaignEmailActivity.SenderAddress.Key = item.SenderAddress.Key;
            NewAutoCampaignEmailActivity.SenderAddress.OptionListDefined = item.SenderAddress.OptionListDefined;
            NewAutoCampaignEmailActivity.SenderAddress.OptionListExclusive = item.SenderAddress.OptionListExclusive;
            NewAutoCampaignEmailActivity.SenderAddress.Mandatory = item.SenderAddress.Mandatory;
            NewAutoCampaignEmailActivity.SenderAddress.OptionListId = item.SenderAddress.OptionListId;
            NewAutoCampaignEmailActivity.SenderAddress.ResourceId = item.SenderAddress.ResourceId;
            NewAutoCampaignEmailActivity.SenderAddress.Modifiable = item.SenderAddress.Modifiable;
            NewAutoCampaignEmailActivity.SenderAddress.FieldLabel = item.SenderAddress.FieldLabel;
            NewAutoCampaignEmailActivity.SenderAddress.FieldName = item.SenderAddress.FieldName;
            NewAutoCampaignEmailActivity.SenderAddress.Tag = item.SenderAddress.Tag;

            // SenderName is the last text field before the redirection URLs.
            NewAutoCampaignEmailActivity.SenderName.MustBeUserOrGroupKey = item.SenderName.MustBeUserOrGroupKey;
            NewAutoCampaignEmailActivity.SenderName.MustBeUserKey = item.SenderName.MustBeUserKey;
            NewAutoCampaignEmailActivity.SenderName.MaximumCharacters = item.SenderName.MaximumCharacters;
            NewAutoCampaignEmailActivity.SenderName.MinimumCharacters = item.SenderName.MinimumCharacters;
            NewAutoCampaignEmailActivity.SenderName.Value = item.SenderName.Value;
            NewAutoCampaignEmailActivity.SenderName.Key = item.SenderName.Key;
            NewAutoCampaignEmailActivity.SenderName.OptionListDefined = item.SenderName.OptionListDefined;
            NewAutoCampaignEmailActivity.SenderName.OptionListExclusive = item.SenderName.OptionListExclusive;
            NewAutoCampaignEmailActivity.SenderName.Mandatory = item.SenderName.Mandatory;
            NewAutoCampaignEmailActivity.SenderName.OptionListId = item.SenderName.OptionListId;
            NewAutoCampaignEmailActivity.SenderName.ResourceId = item.SenderName.ResourceId;
            NewAutoCampaignEmailActivity.SenderName.Modifiable = item.SenderName.Modifiable;
            NewAutoCampaignEmailActivity.SenderName.FieldLabel = item.SenderName.FieldLabel;
            NewAutoCampaignEmailActivity.SenderName.FieldName = item.SenderName.FieldName;
            NewAutoCampaignEmailActivity.SenderName.Tag = item.SenderName.Tag;

            // The redirection URLs are copied from 4 down to the unnumbered one. The order has no
            // effect, because each block touches only its own field.
            NewAutoCampaignEmailActivity.RedirectionURL4.MustBeUserOrGroupKey = item.RedirectionURL4.MustBeUserOrGroupKey;
            // Each redirection URL keeps its own MaximumCharacters, so the limit on one does not
            // widen or narrow another.
            NewAutoCampaignEmailActivity.RedirectionURL4.MustBeUserKey = item.RedirectionURL4.MustBeUserKey;
            NewAutoCampaignEmailActivity.RedirectionURL4.MaximumCharacters = item.RedirectionURL4.MaximumCharacters;
            NewAutoCampaignEmailActivity.RedirectionURL4.MinimumCharacters = item.RedirectionURL4.MinimumCharacters;
            NewAutoCampaignEmailActivity.RedirectionURL4.Value = item.RedirectionURL4.Value;
            NewAutoCampaignEmailActivity.RedirectionURL4.Key = item.RedirectionURL4.Key;
            NewAutoCampaignEmailActivity.RedirectionURL4.OptionListDefined = item.RedirectionURL4.OptionListDefined;
            NewAutoCampaignEmailActivity.RedirectionURL4.OptionListExclusive = item.RedirectionURL4.OptionListExclusive;
            NewAutoCampaignEmailActivity.RedirectionURL4.Mandatory = item.RedirectionURL4.Mandatory;
            NewAutoCampaignEmailActivity.RedirectionURL4.OptionListId = item.RedirectionURL4.OptionListId;
            NewAutoCampaignEmailActivity.RedirectionURL4.ResourceId = item.RedirectionURL4.ResourceId;
            NewAutoCampaignEmailActivity.RedirectionURL4.Modifiable = item.RedirectionURL4.Modifiable;
            NewAutoCampaignEmailActivity.RedirectionURL4.FieldLabel = item.RedirectionURL4.FieldLabel;
            NewAutoCampaignEmailActivity.RedirectionURL4.FieldName = item.RedirectionURL4.FieldName;
            NewAutoCampaignEmailActivity.RedirectionURL4.Tag = item.RedirectionURL4.Tag;

            // RedirectionURL3, copied from its own field like the others.
            NewAutoCampaignEmailActivity.RedirectionURL3.MustBeUserOrGroupKey = item.RedirectionURL3.MustBeUserOrGroupKey;
            NewAutoCampaignEmailActivity.RedirectionURL3.MustBeUserKey = item.RedirectionURL3.MustBeUserKey;
            NewAutoCampaignEmailActivity.RedirectionURL3.MaximumCharacters = item.RedirectionURL3.MaximumCharacters;
            NewAutoCampaignEmailActivity.RedirectionURL3.MinimumCharacters = item.RedirectionURL3.MinimumCharacters;
            NewAutoCampaignEmailActivity.RedirectionURL3.Value = item.RedirectionURL3.Value;
            NewAutoCampaignEmailActivity.RedirectionURL3.Key = item.RedirectionURL3.Key;
            NewAutoCampaignEmailActivity.RedirectionURL3.OptionListDefined = item.RedirectionURL3.OptionListDefined;
            NewAutoCampaignEmailActivity.RedirectionURL3.OptionListExclusive = item.RedirectionURL3.OptionListExclusive;
            NewAutoCampaignEmailActivity.RedirectionURL3.Mandatory = item.RedirectionURL3.Mandatory;
            NewAutoCampaignEmailActivity.RedirectionURL3.OptionListId = item.RedirectionURL3.OptionListId;
            NewAutoCampaignEmailActivity.RedirectionURL3.ResourceId = item.RedirectionURL3.ResourceId;
            NewAutoCampaignEmailActivity.RedirectionURL3.Modifiable = item.RedirectionURL3.Modifiable;
            NewAutoCampaignEmailActivity.RedirectionURL3.FieldLabel = item.RedirectionURL3.FieldLabel;
            NewAutoCampaignEmailActivity.RedirectionURL3.FieldName = item.RedirectionURL3.FieldName;
            NewAutoCampaignEmailActivity.RedirectionURL3.Tag = item.RedirectionURL3.Tag;

            // RedirectionURL2; the digit must match on both sides of every line.
            NewAutoCampaignEmailActivity.RedirectionURL2.MustBeUserOrGroupKey = item.RedirectionURL2.MustBeUserOrGroupKey;
            NewAutoCampaignEmailActivity.RedirectionURL2.MustBeUserKey = item.RedirectionURL2.MustBeUserKey;
            NewAutoCampaignEmailActivity.RedirectionURL2.MaximumCharacters = item.RedirectionURL2.MaximumCharacters;
            NewAutoCampaignEmailActivity.RedirectionURL2.MinimumCharacters = item.RedirectionURL2.MinimumCharacters;
            NewAutoCampaignEmailActivity.RedirectionURL2.Value = item.RedirectionURL2.Value;
            NewAutoCampaignEmailActivity.RedirectionURL2.Key = item.RedirectionURL2.Key;
            NewAutoCampaignEmailActivity.RedirectionURL2.OptionListDefined = item.RedirectionURL2.OptionListDefined;
            NewAutoCampaignEmailActivity.RedirectionURL2.OptionListExclusive = item.RedirectionURL2.OptionListExclusive;
            NewAutoCampaignEmailActivity.RedirectionURL2.Mandatory = item.RedirectionURL2.Mandatory;
            NewAutoCampaignEmailActivity.RedirectionURL2.OptionListId = item.RedirectionURL2.OptionListId;
            NewAutoCampaignEmailActivity.RedirectionURL2.ResourceId = item.RedirectionURL2.ResourceId;
            NewAutoCampaignEmailActivity.RedirectionURL2.Modifiable = item.RedirectionURL2.Modifiable;
            NewAutoCampaignEmailActivity.RedirectionURL2.FieldLabel = item.RedirectionURL2.FieldLabel;
            NewAutoCampaignEmailActivity.RedirectionURL2.FieldName = item.RedirectionURL2.FieldName;
            NewAutoCampaignEmailActivity.RedirectionURL2.Tag = item.RedirectionURL2.Tag;

            // RedirectionURL1 comes last among the numbered URLs.
            NewAutoCampaignEmailActivity.RedirectionURL1.MustBeUserOrGroupKey = item.RedirectionURL1.MustBeUserOrGroupKey;
            NewAutoCampaignEmailActivity.RedirectionURL1.MustBeUserKey = item.RedirectionURL1.MustBeUserKey;
            NewAutoCampaignEmailActivity.RedirectionURL1.MaximumCharacters = item.RedirectionURL1.MaximumCharacters;
            NewAutoCampaignEmailActivity.RedirectionURL1.MinimumCharacters = item.RedirectionURL1.MinimumCharacters;
            NewAutoCampaignEmailActivity.RedirectionURL1.Value = item.RedirectionURL1.Value;
            NewAutoCampaignEmailActivity.RedirectionURL1.Key = item.RedirectionURL1.Key;
            NewAutoCampaignEmailActivity.RedirectionURL1.OptionListDefined = item.RedirectionURL1.OptionListDefined;
            NewAutoCampaignEmailActivity.RedirectionURL1.OptionListExclusive = item.RedirectionURL1.OptionListExclusive;
            NewAutoCampaignEmailActivity.RedirectionURL1.Mandatory = item.RedirectionURL1.Mandatory;
            NewAutoCampaignEmailActivity.RedirectionURL1.OptionListId = item.RedirectionURL1.OptionListId;
            NewAutoCampaignEmailActivity.RedirectionURL1.ResourceId = item.RedirectionURL1.ResourceId;
            NewAutoCampaignEmailActivity.RedirectionURL1.Modifiable = item.RedirectionURL1.Modifiable;
            NewAutoCampaignEmailActivity.RedirectionURL1.FieldLabel = item.RedirectionURL1.FieldLabel;
            NewAutoCampaignEmailActivity.RedirectionURL1.FieldName = item.RedirectionURL1.FieldName;
            NewAutoCampaignEmailActivity.RedirectionURL1.Tag = item.RedirectionURL1.Tag;

            // The unnumbered RedirectionURL is a separate field from RedirectionURL1, and neither
            // is copied from the other.
            NewAutoCampaignEmailActivity.RedirectionURL.MustBeUserOrGroupKey = item.RedirectionURL.MustBeUserOrGroupKey;
            NewAutoCampaignEmailActivity.RedirectionURL.MustBeUserKey = item.RedirectionURL.MustBeUserKey;
            NewAutoCampaignEmailActivity.RedirectionURL.MaximumCharacters = item.RedirectionURL.MaximumCharacters;
            NewAutoCampaignEmailActivity.RedirectionURL.MinimumCharacters = item.RedirectionURL.MinimumCharacters;
            NewAutoCampaignEmailActivity.RedirectionURL.Value = item.RedirectionURL.Value;
            NewAutoCampaignEmailActivity.RedirectionURL.Key = item.RedirectionURL.Key;
            NewAutoCampaignEmailActivity.RedirectionURL.OptionListDefined = item.RedirectionURL.OptionListDefined;
            NewAutoCampaignEmailActivity.RedirectionURL.OptionListExclusive = item.RedirectionURL.OptionListExclusive;
            NewAutoCampaignEmailActivity.RedirectionURL.Mandatory = item.RedirectionURL.Mandatory;
            NewAutoCampaignEmailActivity.RedirectionURL.OptionListId = item.RedirectionURL.OptionListId;
            NewAutoCampaignEmailActivity.RedirectionURL.ResourceId = item.RedirectionURL.ResourceId;
            NewAutoCampaignEmailActivity.RedirectionURL.Modifiable = item.RedirectionURL.Modifiable;
            NewAutoCampaignEmailActivity.RedirectionURL.FieldLabel = item.RedirectionURL.FieldLabel;
            NewAutoCampaignEmailActivity.RedirectionURL.FieldName = item.RedirectionURL.FieldName;
            NewAutoCampaignEmailActivity.RedirectionURL.Tag = item.RedirectionURL.Tag;

            // These members are plain values, not field objects with rules, so each is assigned in
            // one step.
            NewAutoCampaignEmailActivity.TextMessageBody = item.TextMessageBody;
            // MessageBody and TextMessageBody are assigned from separate members of item. Nothing
            // here builds one from the other.
            NewAutoCampaignEmailActivity.MessageBody = item.MessageBody;
            // StatusName and Status are copied side by side, with no check that they describe the
            // same state.
            NewAutoCampaignEmailActivity.StatusName = item.StatusName;
            NewAutoCampaignEmailActivity.Status = item.Status;
            // TypeId is forwarded as it stands.
            NewAutoCampaignEmailActivity.TypeId = item.TypeId;
            // AutoCampaignTemplate and OwnerAddressBook are assigned straight across. The
            // statement compiles only because the service-side members accept these data-layer
            // values.
            NewAutoCampaignEmailActivity.AutoCampaignTemplate = item.AutoCampaignTemplate;
            // After this line every listed member is set, and only the record Key remains.
            NewAutoCampaignEmailActivity.OwnerAddressBook = item.OwnerAddressBook;
            // This is the key of an item built in memory and never stored by this method.
            NewAutoCampaignEmailActivity.Key = item.Key;
        }
        catch (MxException ex)
        {
            // Failure path, reached only for MxException.
            retVal = false;
            // errMsg is created only here, so a non-null errMsg always comes with a false result.
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage are passed through unchanged from the exception.
            errMsg.Detail = ex.ErrorDetail;
            // Message is set after Detail. Both are direct reads of the exception with no
            // formatting or wrapping.
            errMsg.Message = ex.ErrorMessage;
        }
        // Single exit point. Both the success path and the MxException path arrive here with both
        // out parameters already set.
        return retVal;
    }
}
