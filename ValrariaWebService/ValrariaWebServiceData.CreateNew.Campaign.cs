/*
 * Builds a blank campaign for a web service caller by constructing a data-layer
 * Valraria.Data.Campaign and copying its starting state into the service's own Campaign type. Each
 * nested field is copied as a group of members whose shape depends on the field's kind: text
 * groups with character limits and user-key rules, date groups with date and time parts and shared
 * format patterns, and numeric groups with value ranges. A few campaign-level values are assigned
 * whole. Success or an MxException failure comes back through the boolean return and the
 * ErrorMessage out parameter. The method keeps no state between calls; each call builds and drops
 * its own data-layer object.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Web method that hands the caller a blank campaign built from a freshly constructed
    /// data-layer Campaign. It returns true with NewCampaign filled and errMsg left null. If the
    /// data layer throws MxException, it returns false with errMsg set. NewCampaign is not reset on
    /// that path, so it may come back half filled. Callers should check the return value before
    /// reading NewCampaign.
    /// </summary>
    [WebMethod]
    public bool CreateNewCampaign(out Campaign NewCampaign, out ErrorMessage errMsg)
    {
        // retVal changes only in the catch block, so any run that gets through the whole try
        // returns true. An added early return or a second catch must set it explicitly, or the
        // caller will be told the build succeeded.
        bool retVal = true;
        // Declared outside the try but used only inside it, and nothing keeps it once the method
        // returns. It is the source of every copied value below except the three date patterns,
        // which come from static members.
        Valraria.Data.Campaign campaignOM;
        // Both out parameters must be definitely assigned before any return. Nulling them here
        // covers the catch path, which sets only errMsg. Only MxException is caught. Any other
        // exception, such as a NullReferenceException from a missing nested member, escapes the
        // method and reaches the caller through the web service framework instead of through
        // errMsg.
        NewCampaign = null;
        // On success errMsg goes back as null, so callers must test the return value first and
        // touch errMsg only when it is false.
        errMsg = null;
        // The try covers the construction and every copy line, so an MxException thrown while
        // reading any member of campaignOM lands in the catch, not only one from the constructor.
        // If it is thrown partway, for example while reading Budget, the groups above Budget in
        // NewCampaign are already filled and the groups below it keep the service type's defaults.
        try
        {
            // The data-layer object is only constructed, never loaded or saved. Every value copied
            // below is whatever a new campaign starts with, including its Key.
            campaignOM = new Valraria.Data.Campaign();
            // This is the service's own Campaign type, not Valraria.Data.Campaign. The copy below
            // writes straight into members such as NewCampaign.Name without creating them. This
            // works only if the Campaign constructor has already created every nested field
            // object. Each nested member read on campaignOM must likewise be non-null after
            // construction.
            NewCampaign = new Campaign();

            // Text-style fields carry the same fifteen members: user/group key rules, minimum and
            // maximum character counts, value, key, option list settings, mandatory and modifiable
            // flags, label, name and tag. A member left out here keeps the default of the service
            // type, and nothing reports the gap. When a field gains a member, every group of that
            // kind below needs the extra line.
            NewCampaign.Name.MustBeUserOrGroupKey = campaignOM.Name.MustBeUserOrGroupKey;
            // The two user-key rules are copied independently. Nothing here checks that they agree
            // with each other or that Value meets either of them, so a caller that needs them
            // enforced must do it itself.
            NewCampaign.Name.MustBeUserKey = campaignOM.Name.MustBeUserKey;
            // The character limits pass through unchanged and are never compared. If the data
            // layer reported a minimum of 10 and a maximum of 5, the caller would receive exactly
            // 10 and 5.
            NewCampaign.Name.MaximumCharacters = campaignOM.Name.MaximumCharacters;
            NewCampaign.Name.MinimumCharacters = campaignOM.Name.MinimumCharacters;
            // Value is whatever the data-layer constructor put there. It is not trimmed or checked
            // against MinimumCharacters, so the blank campaign can already break its own minimum.
            NewCampaign.Name.Value = campaignOM.Name.Value;
            // This is the field-level Key, kept apart from the campaign-wide Key assigned at the
            // end of the try.
            NewCampaign.Name.Key = campaignOM.Name.Key;
            // OptionListDefined, OptionListExclusive and OptionListId are three separate copies.
            // The id is copied even when OptionListDefined is false, so the caller receives an id
            // either way and must look at the flag to know whether it applies.
            NewCampaign.Name.OptionListDefined = campaignOM.Name.OptionListDefined;
            NewCampaign.Name.OptionListExclusive = campaignOM.Name.OptionListExclusive;
            // Mandatory is passed on, not enforced. The constructed Value is not tested against
            // it, so a mandatory field can reach the caller empty.
            NewCampaign.Name.Mandatory = campaignOM.Name.Mandatory;
            NewCampaign.Name.OptionListId = campaignOM.Name.OptionListId;
            // ResourceId is copied as a plain value. No lookup or resolution happens here.
            NewCampaign.Name.ResourceId = campaignOM.Name.ResourceId;
            // Modifiable is reported exactly as the data layer sets it for a new campaign. This
            // method never changes it for any field.
            NewCampaign.Name.Modifiable = campaignOM.Name.Modifiable;
            // FieldLabel and FieldName also come from the data layer, so the caller learns each
            // field's label and name from this one call.
            NewCampaign.Name.FieldLabel = campaignOM.Name.FieldLabel;
            NewCampaign.Name.FieldName = campaignOM.Name.FieldName;
            // Every field group in this method ends with its Tag line. A group that stops before
            // Tag has lost at least its last member.
            NewCampaign.Name.Tag = campaignOM.Name.Tag;
            // Same text-field group as Name, copied member for member.
            NewCampaign.Description.MustBeUserOrGroupKey = campaignOM.Description.MustBeUserOrGroupKey;
            // Each line must name the same member on both sides. A wrong prefix, such as reading
            // campaignOM.Name while writing NewCampaign.Description, still compiles when the types
            // match and silently gives Description the rules of Name.
            NewCampaign.Description.MustBeUserKey = campaignOM.Description.MustBeUserKey;
            // Description has its own character limits, read from its own nested object. They may
            // differ from Name's even though both groups have the same shape.
            NewCampaign.Description.MaximumCharacters = campaignOM.Description.MaximumCharacters;
            NewCampaign.Description.MinimumCharacters = campaignOM.Description.MinimumCharacters;
            // As with Name, the constructed Value is copied as it stands, with no check against
            // the limits just copied.
            NewCampaign.Description.Value = campaignOM.Description.Value;
            NewCampaign.Description.Key = campaignOM.Description.Key;
            NewCampaign.Description.OptionListDefined = campaignOM.Description.OptionListDefined;
            NewCampaign.Description.OptionListExclusive = campaignOM.Description.OptionListExclusive;
            NewCampaign.Description.Mandatory = campaignOM.Description.Mandatory;
            NewCampaign.Description.OptionListId = campaignOM.Description.OptionListId;
            NewCampaign.Description.ResourceId = campaignOM.Description.ResourceId;
            NewCampaign.Description.Modifiable = campaignOM.Description.Modifiable;
            NewCampaign.Description.FieldLabel = campaignOM.Description.FieldLabel;
            NewCampaign.Description.FieldName = campaignOM.Description.FieldName;
            NewCampaign.Description.Tag = campaignOM.Description.Tag;
            // Date fields carry NullPossible, separate time and date values and the combined Value
            // instead of character limits. All four are copied so the caller sees the same parts
            // the data layer holds.
            NewCampaign.StartDate.NullPossible = campaignOM.StartDate.NullPossible;
            // TimeValue, DateValue and Value are read as three separate members. Nothing here
            // derives one of them from the others, so the caller gets all three as the data layer
            // reports them, whether or not they agree.
            NewCampaign.StartDate.TimeValue = campaignOM.StartDate.TimeValue;
            NewCampaign.StartDate.DateValue = campaignOM.StartDate.DateValue;
            NewCampaign.StartDate.Value = campaignOM.StartDate.Value;
            // The three patterns are read from the static MxDateTime members, not from
            // campaignOM.StartDate. Every date field therefore gets identical pattern strings. The
            // same three lines repeat for each date field below.
            NewCampaign.StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            // Because these are static reads, an MxDateTime pattern change reaches every date
            // field in every response at once. NullPossible and the three values stay per field.
            NewCampaign.StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCampaign.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // From Key onward a date group has the same ten members as a text group. The two
            // user-key rules and the two character limits do not exist for dates.
            NewCampaign.StartDate.Key = campaignOM.StartDate.Key;
            NewCampaign.StartDate.OptionListDefined = campaignOM.StartDate.OptionListDefined;
            NewCampaign.StartDate.OptionListExclusive = campaignOM.StartDate.OptionListExclusive;
            // Mandatory on a date field is copied next to NullPossible with no check between them,
            // so both can come back true for the same field.
            NewCampaign.StartDate.Mandatory = campaignOM.StartDate.Mandatory;
            NewCampaign.StartDate.OptionListId = campaignOM.StartDate.OptionListId;
            NewCampaign.StartDate.ResourceId = campaignOM.StartDate.ResourceId;
            NewCampaign.StartDate.Modifiable = campaignOM.StartDate.Modifiable;
            NewCampaign.StartDate.FieldLabel = campaignOM.StartDate.FieldLabel;
            NewCampaign.StartDate.FieldName = campaignOM.StartDate.FieldName;
            NewCampaign.StartDate.Tag = campaignOM.StartDate.Tag;
            // Date group, copied the same way as StartDate.
            NewCampaign.CompletionDate.NullPossible = campaignOM.CompletionDate.NullPossible;
            // NullPossible, copied just above, is read per field. CompletionDate may therefore
            // allow an empty value where StartDate does not, even though both carry identical
            // patterns.
            NewCampaign.CompletionDate.TimeValue = campaignOM.CompletionDate.TimeValue;
            NewCampaign.CompletionDate.DateValue = campaignOM.CompletionDate.DateValue;
            NewCampaign.CompletionDate.Value = campaignOM.CompletionDate.Value;
            // The StartDate pattern trio repeats here word for word. A new date group needs all
            // three lines, or that field keeps the service type's default patterns.
            NewCampaign.CompletionDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCampaign.CompletionDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCampaign.CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCampaign.CompletionDate.Key = campaignOM.CompletionDate.Key;
            NewCampaign.CompletionDate.OptionListDefined = campaignOM.CompletionDate.OptionListDefined;
            NewCampaign.CompletionDate.OptionListExclusive = campaignOM.CompletionDate.OptionListExclusive;
            NewCampaign.CompletionDate.Mandatory = campaignOM.CompletionDate.Mandatory;
            NewCampaign.CompletionDate.OptionListId = campaignOM.CompletionDate.OptionListId;
            NewCampaign.CompletionDate.ResourceId = campaignOM.CompletionDate.ResourceId;
            NewCampaign.CompletionDate.Modifiable = campaignOM.CompletionDate.Modifiable;
            NewCampaign.CompletionDate.FieldLabel = campaignOM.CompletionDate.FieldLabel;
            NewCampaign.CompletionDate.FieldName = campaignOM.CompletionDate.FieldName;
            NewCampaign.CompletionDate.Tag = campaignOM.CompletionDate.Tag;
            // Date group, copied the same way as StartDate.
            NewCampaign.CreationDate.NullPossible = campaignOM.CreationDate.NullPossible;
            // CreationDate is read from an object that was never saved. Its value, like
            // LastModifyDate's below, is whatever the data-layer constructor sets; this method
            // does not stamp the current time.
            NewCampaign.CreationDate.TimeValue = campaignOM.CreationDate.TimeValue;
            NewCampaign.CreationDate.DateValue = campaignOM.CreationDate.DateValue;
            NewCampaign.CreationDate.Value = campaignOM.CreationDate.Value;
            NewCampaign.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCampaign.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCampaign.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // Field-level Key again, independent of the campaign Key, and also taken from the
            // unsaved object.
            NewCampaign.CreationDate.Key = campaignOM.CreationDate.Key;
            NewCampaign.CreationDate.OptionListDefined = campaignOM.CreationDate.OptionListDefined;
            NewCampaign.CreationDate.OptionListExclusive = campaignOM.CreationDate.OptionListExclusive;
            NewCampaign.CreationDate.Mandatory = campaignOM.CreationDate.Mandatory;
            NewCampaign.CreationDate.OptionListId = campaignOM.CreationDate.OptionListId;
            NewCampaign.CreationDate.ResourceId = campaignOM.CreationDate.ResourceId;
            NewCampaign.CreationDate.Modifiable = campaignOM.CreationDate.Modifiable;
            NewCampaign.CreationDate.FieldLabel = campaignOM.CreationDate.FieldLabel;
            NewCampaign.CreationDate.FieldName = campaignOM.CreationDate.FieldName;
            NewCampaign.CreationDate.Tag = campaignOM.CreationDate.Tag;
            // Date group, copied the same way as StartDate.
            NewCampaign.LastModifyDate.NullPossible = campaignOM.LastModifyDate.NullPossible;
            // LastModifyDate and the later LastUpdateDate are separate fields on both types. Each
            // has its own group, and editing one leaves the other untouched.
            NewCampaign.LastModifyDate.TimeValue = campaignOM.LastModifyDate.TimeValue;
            NewCampaign.LastModifyDate.DateValue = campaignOM.LastModifyDate.DateValue;
            NewCampaign.LastModifyDate.Value = campaignOM.LastModifyDate.Value;
            NewCampaign.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCampaign.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCampaign.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCampaign.LastModifyDate.Key = campaignOM.LastModifyDate.Key;
            NewCampaign.LastModifyDate.OptionListDefined = campaignOM.LastModifyDate.OptionListDefined;
            NewCampaign.LastModifyDate.OptionListExclusive = campaignOM.LastModifyDate.OptionListExclusive;
            NewCampaign.LastModifyDate.Mandatory = campaignOM.LastModifyDate.Mandatory;
            NewCampaign.LastModifyDate.OptionListId = campaignOM.LastModifyDate.OptionListId;
            NewCampaign.LastModifyDate.ResourceId = campaignOM.LastModifyDate.ResourceId;
            NewCampaign.LastModifyDate.Modifiable = campaignOM.LastModifyDate.Modifiable;
            NewCampaign.LastModifyDate.FieldLabel = campaignOM.LastModifyDate.FieldLabel;
            NewCampaign.LastModifyDate.FieldName = campaignOM.LastModifyDate.FieldName;
            NewCampaign.LastModifyDate.Tag = campaignOM.LastModifyDate.Tag;
            // Text-field group, copied the same way as Name.
            NewCampaign.Creator.MustBeUserOrGroupKey = campaignOM.Creator.MustBeUserOrGroupKey;
            // Creator travels as a text group. Its user-key rules come along with it but are not
            // applied to its Value here.
            NewCampaign.Creator.MustBeUserKey = campaignOM.Creator.MustBeUserKey;
            NewCampaign.Creator.MaximumCharacters = campaignOM.Creator.MaximumCharacters;
            NewCampaign.Creator.MinimumCharacters = campaignOM.Creator.MinimumCharacters;
            // The Value of a never-saved campaign. The method does not fill in the calling user as
            // creator.
            NewCampaign.Creator.Value = campaignOM.Creator.Value;
            NewCampaign.Creator.Key = campaignOM.Creator.Key;
            NewCampaign.Creator.OptionListDefined = campaignOM.Creator.OptionListDefined;
            NewCampaign.Creator.OptionListExclusive = campaignOM.Creator.OptionListExclusive;
            NewCampaign.Creator.Mandatory = campaignOM.Creator.Mandatory;
            NewCampaign.Creator.OptionListId = campaignOM.Creator.OptionListId;
            NewCampaign.Creator.ResourceId = campaignOM.Creator.ResourceId;
            NewCampaign.Creator.Modifiable = campaignOM.Creator.Modifiable;
            NewCampaign.Creator.FieldLabel = campaignOM.Creator.FieldLabel;
            NewCampaign.Creator.FieldName = campaignOM.Creator.FieldName;
            NewCampaign.Creator.Tag = campaignOM.Creator.Tag;
            // Text-field group, copied the same way as Name.
            NewCampaign.Owner.MustBeUserOrGroupKey = campaignOM.Owner.MustBeUserOrGroupKey;
            // Owner is filled as a field group here, while OwnerAddressBook is assigned whole near
            // the end of the try. The two are copied separately and nothing here links them.
            NewCampaign.Owner.MustBeUserKey = campaignOM.Owner.MustBeUserKey;
            NewCampaign.Owner.MaximumCharacters = campaignOM.Owner.MaximumCharacters;
            NewCampaign.Owner.MinimumCharacters = campaignOM.Owner.MinimumCharacters;
            // Same as Creator: the constructor's value, with no current user written in.
            NewCampaign.Owner.Value = campaignOM.Owner.Value;
            NewCampaign.Owner.Key = campaignOM.Owner.Key;
            NewCampaign.Owner.OptionListDefined = campaignOM.Owner.OptionListDefined;
            NewCampaign.Owner.OptionListExclusive = campaignOM.Owner.OptionListExclusive;
            NewCampaign.Owner.Mandatory = campaignOM.Owner.Mandatory;
            NewCampaign.Owner.OptionListId = campaignOM.Owner.OptionListId;
            NewCampaign.Owner.ResourceId = campaignOM.Owner.ResourceId;
            NewCampaign.Owner.Modifiable = campaignOM.Owner.Modifiable;
            NewCampaign.Owner.FieldLabel = campaignOM.Owner.FieldLabel;
            NewCampaign.Owner.FieldName = campaignOM.Owner.FieldName;
            NewCampaign.Owner.Tag = campaignOM.Owner.Tag;
            // Numeric fields carry DecimalPlaces and a MinimumValue/MaximumValue range in place of
            // character limits. The caller receives the range so it can check a budget before
            // sending it back.
            NewCampaign.Budget.DecimalPlaces = campaignOM.Budget.DecimalPlaces;
            // The range pair is copied without comparison. The caller receives it exactly as set,
            // even if the minimum were above the maximum.
            NewCampaign.Budget.MaximumValue = campaignOM.Budget.MaximumValue;
            NewCampaign.Budget.MinimumValue = campaignOM.Budget.MinimumValue;
            // DecimalPlaces is copied next to Value, but Value is not rounded to it here. If
            // DecimalPlaces were 2 and Value carried three decimals, the caller would receive all
            // three.
            NewCampaign.Budget.Value = campaignOM.Budget.Value;
            // From Key onward a numeric group has the same ten members as the text and date
            // groups.
            NewCampaign.Budget.Key = campaignOM.Budget.Key;
            NewCampaign.Budget.OptionListDefined = campaignOM.Budget.OptionListDefined;
            NewCampaign.Budget.OptionListExclusive = campaignOM.Budget.OptionListExclusive;
            // Mandatory is reported for the budget but not checked against the constructed Value.
            NewCampaign.Budget.Mandatory = campaignOM.Budget.Mandatory;
            NewCampaign.Budget.OptionListId = campaignOM.Budget.OptionListId;
            NewCampaign.Budget.ResourceId = campaignOM.Budget.ResourceId;
            NewCampaign.Budget.Modifiable = campaignOM.Budget.Modifiable;
            NewCampaign.Budget.FieldLabel = campaignOM.Budget.FieldLabel;
            NewCampaign.Budget.FieldName = campaignOM.Budget.FieldName;
            NewCampaign.Budget.Tag = campaignOM.Budget.Tag;
            // Numeric group, copied the same way as Budget.
            NewCampaign.ForecastRevenue.DecimalPlaces = campaignOM.ForecastRevenue.DecimalPlaces;
            // ForecastRevenue reads its own range and decimal places from its own nested object,
            // even though its lines match Budget's one for one.
            NewCampaign.ForecastRevenue.MaximumValue = campaignOM.ForecastRevenue.MaximumValue;
            NewCampaign.ForecastRevenue.MinimumValue = campaignOM.ForecastRevenue.MinimumValue;
            // The starting forecast value from the constructor; no figure is computed here.
            NewCampaign.ForecastRevenue.Value = campaignOM.ForecastRevenue.Value;
            NewCampaign.ForecastRevenue.Key = campaignOM.ForecastRevenue.Key;
            NewCampaign.ForecastRevenue.OptionListDefined = campaignOM.ForecastRevenue.OptionListDefined;
            NewCampaign.ForecastRevenue.OptionListExclusive = campaignOM.ForecastRevenue.OptionListExclusive;
            NewCampaign.ForecastRevenue.Mandatory = campaignOM.ForecastRevenue.Mandatory;
            NewCampaign.ForecastRevenue.OptionListId = campaignOM.ForecastRevenue.OptionListId;
            NewCampaign.ForecastRevenue.ResourceId = campaignOM.ForecastRevenue.ResourceId;
            NewCampaign.ForecastRevenue.Modifiable = campaignOM.ForecastRevenue.Modifiable;
            NewCampaign.ForecastRevenue.FieldLabel = campaignOM.ForecastRevenue.FieldLabel;
            NewCampaign.ForecastRevenue.FieldName = campaignOM.ForecastRevenue.FieldName;
            NewCampaign.ForecastRevenue.Tag = campaignOM.ForecastRevenue.Tag;
            // TemplateDuration is copied as a text-field group with character limits, not as a
            // numeric or date group. Its members must match that shape on both types.
            NewCampaign.TemplateDuration.MustBeUserOrGroupKey = campaignOM.TemplateDuration.MustBeUserOrGroupKey;
            NewCampaign.TemplateDuration.MustBeUserKey = campaignOM.TemplateDuration.MustBeUserKey;
            NewCampaign.TemplateDuration.MaximumCharacters = campaignOM.TemplateDuration.MaximumCharacters;
            // Its limits are character counts, so a duration reaches the caller with length rules
            // and no numeric range.
            NewCampaign.TemplateDuration.MinimumCharacters = campaignOM.TemplateDuration.MinimumCharacters;
            // Copied as the constructor left it, with no parsing or conversion to a number or time
            // span.
            NewCampaign.TemplateDuration.Value = campaignOM.TemplateDuration.Value;
            NewCampaign.TemplateDuration.Key = campaignOM.TemplateDuration.Key;
            NewCampaign.TemplateDuration.OptionListDefined = campaignOM.TemplateDuration.OptionListDefined;
            NewCampaign.TemplateDuration.OptionListExclusive = campaignOM.TemplateDuration.OptionListExclusive;
            NewCampaign.TemplateDuration.Mandatory = campaignOM.TemplateDuration.Mandatory;
            NewCampaign.TemplateDuration.OptionListId = campaignOM.TemplateDuration.OptionListId;
            NewCampaign.TemplateDuration.ResourceId = campaignOM.TemplateDuration.ResourceId;
            NewCampaign.TemplateDuration.Modifiable = campaignOM.TemplateDuration.Modifiable;
            NewCampaign.TemplateDuration.FieldLabel = campaignOM.TemplateDuration.FieldLabel;
            NewCampaign.TemplateDuration.FieldName = campaignOM.TemplateDuration.FieldName;
            NewCampaign.TemplateDuration.Tag = campaignOM.TemplateDuration.Tag;
            // Text-field group, copied the same way as Name.
            NewCampaign.TemplateName.MustBeUserOrGroupKey = campaignOM.TemplateName.MustBeUserOrGroupKey;
            // TemplateName and Template further down are two separate groups, each with its own
            // limits and Value, and nothing here keeps them consistent.
            NewCampaign.TemplateName.MustBeUserKey = campaignOM.TemplateName.MustBeUserKey;
            NewCampaign.TemplateName.MaximumCharacters = campaignOM.TemplateName.MaximumCharacters;
            NewCampaign.TemplateName.MinimumCharacters = campaignOM.TemplateName.MinimumCharacters;
            // The constructor's value. No template is looked up, so this stays whatever a new
            // campaign starts with.
            NewCampaign.TemplateName.Value = campaignOM.TemplateName.Value;
            NewCampaign.TemplateName.Key = campaignOM.TemplateName.Key;
            NewCampaign.TemplateName.OptionListDefined = campaignOM.TemplateName.OptionListDefined;
            NewCampaign.TemplateName.OptionListExclusive = campaignOM.TemplateName.OptionListExclusive;
            NewCampaign.TemplateName.Mandatory = campaignOM.TemplateName.Mandatory;
            NewCampaign.TemplateName.OptionListId = campaignOM.TemplateName.OptionListId;
            NewCampaign.TemplateName.ResourceId = campaignOM.TemplateName.ResourceId;
            NewCampaign.TemplateName.Modifiable = campaignOM.TemplateName.Modifiable;
            NewCampaign.TemplateName.FieldLabel = campaignOM.TemplateName.FieldLabel;
            NewCampaign.TemplateName.FieldName = campaignOM.TemplateName.FieldName;
            NewCampaign.TemplateName.Tag = campaignOM.TemplateName.Tag;
            // Text-field group, copied the same way as Name.
            NewCampaign.Reason.MustBeUserOrGroupKey = campaignOM.Reason.MustBeUserOrGroupKey;
            NewCampaign.Reason.MustBeUserKey = campaignOM.Reason.MustBeUserKey;
            // Reason keeps its own character limits, passed through unchecked as for Name.
            NewCampaign.Reason.MaximumCharacters = campaignOM.Reason.MaximumCharacters;
            NewCampaign.Reason.MinimumCharacters = campaignOM.Reason.MinimumCharacters;
            NewCampaign.Reason.Value = campaignOM.Reason.Value;
            // Field-level key for Reason, as in every other group.
            NewCampaign.Reason.Key = campaignOM.Reason.Key;
            NewCampaign.Reason.OptionListDefined = campaignOM.Reason.OptionListDefined;
            NewCampaign.Reason.OptionListExclusive = campaignOM.Reason.OptionListExclusive;
            NewCampaign.Reason.Mandatory = campaignOM.Reason.Mandatory;
            NewCampaign.Reason.OptionListId = campaignOM.Reason.OptionListId;
            NewCampaign.Reason.ResourceId = campaignOM.Reason.ResourceId;
            NewCampaign.Reason.Modifiable = campaignOM.Reason.Modifiable;
            NewCampaign.Reason.FieldLabel = campaignOM.Reason.FieldLabel;
            NewCampaign.Reason.FieldName = campaignOM.Reason.FieldName;
            NewCampaign.Reason.Tag = campaignOM.Reason.Tag;
            // Text-field group, copied the same way as Name.
            NewCampaign.CompletionComment.MustBeUserOrGroupKey = campaignOM.CompletionComment.MustBeUserOrGroupKey;
            NewCampaign.CompletionComment.MustBeUserKey = campaignOM.CompletionComment.MustBeUserKey;
            // CompletionComment has its own limits, which may differ from Description's.
            NewCampaign.CompletionComment.MaximumCharacters = campaignOM.CompletionComment.MaximumCharacters;
            NewCampaign.CompletionComment.MinimumCharacters = campaignOM.CompletionComment.MinimumCharacters;
            NewCampaign.CompletionComment.Value = campaignOM.CompletionComment.Value;
            // As elsewhere, a per-field Key separate from the campaign Key.
            NewCampaign.CompletionComment.Key = campaignOM.CompletionComment.Key;
            NewCampaign.CompletionComment.OptionListDefined = campaignOM.CompletionComment.OptionListDefined;
            NewCampaign.CompletionComment.OptionListExclusive = campaignOM.CompletionComment.OptionListExclusive;
            NewCampaign.CompletionComment.Mandatory = campaignOM.CompletionComment.Mandatory;
            NewCampaign.CompletionComment.OptionListId = campaignOM.CompletionComment.OptionListId;
            NewCampaign.CompletionComment.ResourceId = campaignOM.CompletionComment.ResourceId;
            NewCampaign.CompletionComment.Modifiable = campaignOM.CompletionComment.Modifiable;
            NewCampaign.CompletionComment.FieldLabel = campaignOM.CompletionComment.FieldLabel;
            NewCampaign.CompletionComment.FieldName = campaignOM.CompletionComment.FieldName;
            NewCampaign.CompletionComment.Tag = campaignOM.CompletionComment.Tag;
            // Numeric group, copied the same way as Budget.
            NewCampaign.ActualRevenue.DecimalPlaces = campaignOM.ActualRevenue.DecimalPlaces;
            // Actual and calculated revenue groups keep whatever Modifiable value the data layer
            // reports. This method adds no read-only marking of its own.
            NewCampaign.ActualRevenue.MaximumValue = campaignOM.ActualRevenue.MaximumValue;
            NewCampaign.ActualRevenue.MinimumValue = campaignOM.ActualRevenue.MinimumValue;
            // The starting value from the constructor; no revenue is summed or computed here.
            NewCampaign.ActualRevenue.Value = campaignOM.ActualRevenue.Value;
            NewCampaign.ActualRevenue.Key = campaignOM.ActualRevenue.Key;
            NewCampaign.ActualRevenue.OptionListDefined = campaignOM.ActualRevenue.OptionListDefined;
            NewCampaign.ActualRevenue.OptionListExclusive = campaignOM.ActualRevenue.OptionListExclusive;
            NewCampaign.ActualRevenue.Mandatory = campaignOM.ActualRevenue.Mandatory;
            NewCampaign.ActualRevenue.OptionListId = campaignOM.ActualRevenue.OptionListId;
            NewCampaign.ActualRevenue.ResourceId = campaignOM.ActualRevenue.ResourceId;
            NewCampaign.ActualRevenue.Modifiable = campaignOM.ActualRevenue.Modifiable;
            NewCampaign.ActualRevenue.FieldLabel = campaignOM.ActualRevenue.FieldLabel;
            NewCampaign.ActualRevenue.FieldName = campaignOM.ActualRevenue.FieldName;
            NewCampaign.ActualRevenue.Tag = campaignOM.ActualRevenue.Tag;
            // Date group, copied the same way as StartDate, with the shared static patterns.
            NewCampaign.CalculatedRevenueDate.NullPossible = campaignOM.CalculatedRevenueDate.NullPossible;
            // CalculatedRevenueDate is copied with the same three value parts as the other dates.
            // Nothing here recalculates it.
            NewCampaign.CalculatedRevenueDate.TimeValue = campaignOM.CalculatedRevenueDate.TimeValue;
            NewCampaign.CalculatedRevenueDate.DateValue = campaignOM.CalculatedRevenueDate.DateValue;
            NewCampaign.CalculatedRevenueDate.Value = campaignOM.CalculatedRevenueDate.Value;
            // The shared patterns once more, identical to every other date group.
            NewCampaign.CalculatedRevenueDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCampaign.CalculatedRevenueDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCampaign.CalculatedRevenueDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCampaign.CalculatedRevenueDate.Key = campaignOM.CalculatedRevenueDate.Key;
            NewCampaign.CalculatedRevenueDate.OptionListDefined = campaignOM.CalculatedRevenueDate.OptionListDefined;
            NewCampaign.CalculatedRevenueDate.OptionListExclusive = campaignOM.CalculatedRevenueDate.OptionListExclusive;
            NewCampaign.CalculatedRevenueDate.Mandatory = campaignOM.CalculatedRevenueDate.Mandatory;
            NewCampaign.CalculatedRevenueDate.OptionListId = campaignOM.CalculatedRevenueDate.OptionListId;
            NewCampaign.CalculatedRevenueDate.ResourceId = campaignOM.CalculatedRevenueDate.ResourceId;
            NewCampaign.CalculatedRevenueDate.Modifiable = campaignOM.CalculatedRevenueDate.Modifiable;
            NewCampaign.CalculatedRevenueDate.FieldLabel = campaignOM.CalculatedRevenueDate.FieldLabel;
            NewCampaign.CalculatedRevenueDate.FieldName = campaignOM.CalculatedRevenueDate.FieldName;
            NewCampaign.CalculatedRevenueDate.Tag = campaignOM.CalculatedRevenueDate.Tag;
            // Numeric group, copied the same way as Budget.
            NewCampaign.CalculatedWonRevenue.DecimalPlaces = campaignOM.CalculatedWonRevenue.DecimalPlaces;
            // CalculatedWonRevenue has its own range and decimal places, read from its own nested
            // object.
            NewCampaign.CalculatedWonRevenue.MaximumValue = campaignOM.CalculatedWonRevenue.MaximumValue;
            NewCampaign.CalculatedWonRevenue.MinimumValue = campaignOM.CalculatedWonRevenue.MinimumValue;
            // The constructor's starting figure; this method does not calculate it.
            NewCampaign.CalculatedWonRevenue.Value = campaignOM.CalculatedWonRevenue.Value;
            NewCampaign.CalculatedWonRevenue.Key = campaignOM.CalculatedWonRevenue.Key;
            NewCampaign.CalculatedWonRevenue.OptionListDefined = campaignOM.CalculatedWonRevenue.OptionListDefined;
            NewCampaign.CalculatedWonRevenue.OptionListExclusive = campaignOM.CalculatedWonRevenue.OptionListExclusive;
            NewCampaign.CalculatedWonRevenue.Mandatory = campaignOM.CalculatedWonRevenue.Mandatory;
            NewCampaign.CalculatedWonRevenue.OptionListId = campaignOM.CalculatedWonRevenue.OptionListId;
            NewCampaign.CalculatedWonRevenue.ResourceId = campaignOM.CalculatedWonRevenue.ResourceId;
            NewCampaign.CalculatedWonRevenue.Modifiable = campaignOM.CalculatedWonRevenue.Modifiable;
            NewCampaign.CalculatedWonRevenue.FieldLabel = campaignOM.CalculatedWonRevenue.FieldLabel;
            NewCampaign.CalculatedWonRevenue.FieldName = campaignOM.CalculatedWonRevenue.FieldName;
            NewCampaign.CalculatedWonRevenue.Tag = campaignOM.CalculatedWonRevenue.Tag;
            // Numeric group, copied the same way as Budget.
            NewCampaign.CalculatedInProgressRevenue.DecimalPlaces = campaignOM.CalculatedInProgressRevenue.DecimalPlaces;
            // CalculatedInProgressRevenue follows the Budget shape. A new member on numeric groups
            // must be added here as well as in the four other numeric groups.
            NewCampaign.CalculatedInProgressRevenue.MaximumValue = campaignOM.CalculatedInProgressRevenue.MaximumValue;
            NewCampaign.CalculatedInProgressRevenue.MinimumValue = campaignOM.CalculatedInProgressRevenue.MinimumValue;
            // Copied as constructed, with no calculation in this method.
            NewCampaign.CalculatedInProgressRevenue.Value = campaignOM.CalculatedInProgressRevenue.Value;
            NewCampaign.CalculatedInProgressRevenue.Key = campaignOM.CalculatedInProgressRevenue.Key;
            NewCampaign.CalculatedInProgressRevenue.OptionListDefined = campaignOM.CalculatedInProgressRevenue.OptionListDefined;
            NewCampaign.CalculatedInProgressRevenue.OptionListExclusive = campaignOM.CalculatedInProgressRevenue.OptionListExclusive;
            NewCampaign.CalculatedInProgressRevenue.Mandatory = campaignOM.CalculatedInProgressRevenue.Mandatory;
            NewCampaign.CalculatedInProgressRevenue.OptionListId = campaignOM.CalculatedInProgressRevenue.OptionListId;
            NewCampaign.CalculatedInProgressRevenue.ResourceId = campaignOM.CalculatedInProgressRevenue.ResourceId;
            NewCampaign.CalculatedInProgressRevenue.Modifiable = campaignOM.CalculatedInProgressRevenue.Modifiable;
            NewCampaign.CalculatedInProgressRevenue.FieldLabel = campaignOM.CalculatedInProgressRevenue.FieldLabel;
            NewCampaign.CalculatedInProgressRevenue.FieldName = campaignOM.CalculatedInProgressRevenue.FieldName;
            NewCampaign.CalculatedInProgressRevenue.Tag = campaignOM.CalculatedInProgressRevenue.Tag;
            // Text-field group, copied the same way as Name.
            NewCampaign.ModifiedBy.MustBeUserOrGroupKey = campaignOM.ModifiedBy.MustBeUserOrGroupKey;
            // ModifiedBy, like Creator, comes from the never-saved object and is not set to the
            // caller.
            NewCampaign.ModifiedBy.MustBeUserKey = campaignOM.ModifiedBy.MustBeUserKey;
            NewCampaign.ModifiedBy.MaximumCharacters = campaignOM.ModifiedBy.MaximumCharacters;
            NewCampaign.ModifiedBy.MinimumCharacters = campaignOM.ModifiedBy.MinimumCharacters;
            // The constructor's value, with no user filled in.
            NewCampaign.ModifiedBy.Value = campaignOM.ModifiedBy.Value;
            NewCampaign.ModifiedBy.Key = campaignOM.ModifiedBy.Key;
            NewCampaign.ModifiedBy.OptionListDefined = campaignOM.ModifiedBy.OptionListDefined;
            NewCampaign.ModifiedBy.OptionListExclusive = campaignOM.ModifiedBy.OptionListExclusive;
            NewCampaign.ModifiedBy.Mandatory = campaignOM.ModifiedBy.Mandatory;
            NewCampaign.ModifiedBy.OptionListId = campaignOM.ModifiedBy.OptionListId;
            NewCampaign.ModifiedBy.ResourceId = campaignOM.ModifiedBy.ResourceId;
            NewCampaign.ModifiedBy.Modifiable = campaignOM.ModifiedBy.Modifiable;
            NewCampaign.ModifiedBy.FieldLabel = campaignOM.ModifiedBy.FieldLabel;
            NewCampaign.ModifiedBy.FieldName = campaignOM.ModifiedBy.FieldName;
            NewCampaign.ModifiedBy.Tag = campaignOM.ModifiedBy.Tag;
            // Date group, copied the same way as StartDate.
            NewCampaign.LastUpdateDate.NullPossible = campaignOM.LastUpdateDate.NullPossible;
            // LastUpdateDate gets the same treatment as LastModifyDate: three values from the
            // unsaved object and the static patterns.
            NewCampaign.LastUpdateDate.TimeValue = campaignOM.LastUpdateDate.TimeValue;
            NewCampaign.LastUpdateDate.DateValue = campaignOM.LastUpdateDate.DateValue;
            NewCampaign.LastUpdateDate.Value = campaignOM.LastUpdateDate.Value;
            // Same static patterns as every other date group.
            NewCampaign.LastUpdateDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCampaign.LastUpdateDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCampaign.LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCampaign.LastUpdateDate.Key = campaignOM.LastUpdateDate.Key;
            NewCampaign.LastUpdateDate.OptionListDefined = campaignOM.LastUpdateDate.OptionListDefined;
            NewCampaign.LastUpdateDate.OptionListExclusive = campaignOM.LastUpdateDate.OptionListExclusive;
            NewCampaign.LastUpdateDate.Mandatory = campaignOM.LastUpdateDate.Mandatory;
            NewCampaign.LastUpdateDate.OptionListId = campaignOM.LastUpdateDate.OptionListId;
            NewCampaign.LastUpdateDate.ResourceId = campaignOM.LastUpdateDate.ResourceId;
            NewCampaign.LastUpdateDate.Modifiable = campaignOM.LastUpdateDate.Modifiable;
            NewCampaign.LastUpdateDate.FieldLabel = campaignOM.LastUpdateDate.FieldLabel;
            NewCampaign.LastUpdateDate.FieldName = campaignOM.LastUpdateDate.FieldName;
            NewCampaign.LastUpdateDate.Tag = campaignOM.LastUpdateDate.Tag;
            // Text-field group, copied the same way as Name.
            NewCampaign.StatusName.MustBeUserOrGroupKey = campaignOM.StatusName.MustBeUserOrGroupKey;
            // StatusName is a text group, while Status further down is assigned whole. Both come
            // from campaignOM, and nothing here checks that they match.
            NewCampaign.StatusName.MustBeUserKey = campaignOM.StatusName.MustBeUserKey;
            NewCampaign.StatusName.MaximumCharacters = campaignOM.StatusName.MaximumCharacters;
            NewCampaign.StatusName.MinimumCharacters = campaignOM.StatusName.MinimumCharacters;
            // The starting status name from the constructor, not derived from Status.
            NewCampaign.StatusName.Value = campaignOM.StatusName.Value;
            NewCampaign.StatusName.Key = campaignOM.StatusName.Key;
            NewCampaign.StatusName.OptionListDefined = campaignOM.StatusName.OptionListDefined;
            NewCampaign.StatusName.OptionListExclusive = campaignOM.StatusName.OptionListExclusive;
            NewCampaign.StatusName.Mandatory = campaignOM.StatusName.Mandatory;
            NewCampaign.StatusName.OptionListId = campaignOM.StatusName.OptionListId;
            NewCampaign.StatusName.ResourceId = campaignOM.StatusName.ResourceId;
            NewCampaign.StatusName.Modifiable = campaignOM.StatusName.Modifiable;
            NewCampaign.StatusName.FieldLabel = campaignOM.StatusName.FieldLabel;
            NewCampaign.StatusName.FieldName = campaignOM.StatusName.FieldName;
            NewCampaign.StatusName.Tag = campaignOM.StatusName.Tag;
            // CampaignId is copied from an unsaved object, so it holds whatever a new campaign
            // starts with.
            NewCampaign.CampaignId.MustBeUserOrGroupKey = campaignOM.CampaignId.MustBeUserOrGroupKey;
            // CampaignId is shaped as a text group with character limits and user-key rules, like
            // Name.
            NewCampaign.CampaignId.MustBeUserKey = campaignOM.CampaignId.MustBeUserKey;
            NewCampaign.CampaignId.MaximumCharacters = campaignOM.CampaignId.MaximumCharacters;
            NewCampaign.CampaignId.MinimumCharacters = campaignOM.CampaignId.MinimumCharacters;
            // Value of a campaign that has not been saved. No id is generated here.
            NewCampaign.CampaignId.Value = campaignOM.CampaignId.Value;
            NewCampaign.CampaignId.Key = campaignOM.CampaignId.Key;
            NewCampaign.CampaignId.OptionListDefined = campaignOM.CampaignId.OptionListDefined;
            NewCampaign.CampaignId.OptionListExclusive = campaignOM.CampaignId.OptionListExclusive;
            NewCampaign.CampaignId.Mandatory = campaignOM.CampaignId.Mandatory;
            NewCampaign.CampaignId.OptionListId = campaignOM.CampaignId.OptionListId;
            NewCampaign.CampaignId.ResourceId = campaignOM.CampaignId.ResourceId;
            NewCampaign.CampaignId.Modifiable = campaignOM.CampaignId.Modifiable;
            NewCampaign.CampaignId.FieldLabel = campaignOM.CampaignId.FieldLabel;
            NewCampaign.CampaignId.FieldName = campaignOM.CampaignId.FieldName;
            NewCampaign.CampaignId.Tag = campaignOM.CampaignId.Tag;
            // Text-field group, copied the same way as Name.
            NewCampaign.Team.MustBeUserOrGroupKey = campaignOM.Team.MustBeUserOrGroupKey;
            // Team and TeamLeader further down are separate text groups, each with its own
            // user-key rules.
            NewCampaign.Team.MustBeUserKey = campaignOM.Team.MustBeUserKey;
            NewCampaign.Team.MaximumCharacters = campaignOM.Team.MaximumCharacters;
            NewCampaign.Team.MinimumCharacters = campaignOM.Team.MinimumCharacters;
            // The constructor's team value; no team is assigned here.
            NewCampaign.Team.Value = campaignOM.Team.Value;
            NewCampaign.Team.Key = campaignOM.Team.Key;
            NewCampaign.Team.OptionListDefined = campaignOM.Team.OptionListDefined;
            NewCampaign.Team.OptionListExclusive = campaignOM.Team.OptionListExclusive;
            NewCampaign.Team.Mandatory = campaignOM.Team.Mandatory;
            NewCampaign.Team.OptionListId = campaignOM.Team.OptionListId;
            NewCampaign.Team.ResourceId = campaignOM.Team.ResourceId;
            NewCampaign.Team.Modifiable = campaignOM.Team.Modifiable;
            NewCampaign.Team.FieldLabel = campaignOM.Team.FieldLabel;
            NewCampaign.Team.FieldName = campaignOM.Team.FieldName;
            NewCampaign.Team.Tag = campaignOM.Team.Tag;
            // Text-field group, copied the same way as Name.
            NewCampaign.Template.MustBeUserOrGroupKey = campaignOM.Template.MustBeUserOrGroupKey;
            // Template is a text group separate from TemplateName and TemplateDuration. The three
            // are copied on their own, with no cross-check.
            NewCampaign.Template.MustBeUserKey = campaignOM.Template.MustBeUserKey;
            NewCampaign.Template.MaximumCharacters = campaignOM.Template.MaximumCharacters;
            NewCampaign.Template.MinimumCharacters = campaignOM.Template.MinimumCharacters;
            // The constructor's template value; no template is applied to the other fields here.
            NewCampaign.Template.Value = campaignOM.Template.Value;
            NewCampaign.Template.Key = campaignOM.Template.Key;
            NewCampaign.Template.OptionListDefined = campaignOM.Template.OptionListDefined;
            NewCampaign.Template.OptionListExclusive = campaignOM.Template.OptionListExclusive;
            NewCampaign.Template.Mandatory = campaignOM.Template.Mandatory;
            NewCampaign.Template.OptionListId = campaignOM.Template.OptionListId;
            NewCampaign.Template.ResourceId = campaignOM.Template.ResourceId;
            NewCampaign.Template.Modifiable = campaignOM.Template.Modifiable;
            NewCampaign.Template.FieldLabel = campaignOM.Template.FieldLabel;
            NewCampaign.Template.FieldName = campaignOM.Template.FieldName;
            NewCampaign.Template.Tag = campaignOM.Template.Tag;
            // Text-field group, copied the same way as Name.
            NewCampaign.TypeName.MustBeUserOrGroupKey = campaignOM.TypeName.MustBeUserOrGroupKey;
            // TypeName is the text group, while Type further down is the ranged group. Nothing
            // here keeps the two in step.
            NewCampaign.TypeName.MustBeUserKey = campaignOM.TypeName.MustBeUserKey;
            NewCampaign.TypeName.MaximumCharacters = campaignOM.TypeName.MaximumCharacters;
            NewCampaign.TypeName.MinimumCharacters = campaignOM.TypeName.MinimumCharacters;
            // Starting type name from the constructor, not derived from Type.Value.
            NewCampaign.TypeName.Value = campaignOM.TypeName.Value;
            NewCampaign.TypeName.Key = campaignOM.TypeName.Key;
            NewCampaign.TypeName.OptionListDefined = campaignOM.TypeName.OptionListDefined;
            NewCampaign.TypeName.OptionListExclusive = campaignOM.TypeName.OptionListExclusive;
            NewCampaign.TypeName.Mandatory = campaignOM.TypeName.Mandatory;
            NewCampaign.TypeName.OptionListId = campaignOM.TypeName.OptionListId;
            NewCampaign.TypeName.ResourceId = campaignOM.TypeName.ResourceId;
            NewCampaign.TypeName.Modifiable = campaignOM.TypeName.Modifiable;
            NewCampaign.TypeName.FieldLabel = campaignOM.TypeName.FieldLabel;
            NewCampaign.TypeName.FieldName = campaignOM.TypeName.FieldName;
            NewCampaign.TypeName.Tag = campaignOM.TypeName.Tag;
            // These two flags are plain campaign-level values, not field groups, and are assigned
            // directly.
            NewCampaign.IsProductsServicesMandatory = campaignOM.IsProductsServicesMandatory;
            // Each flag is copied once and read nowhere else in this method.
            NewCampaign.IsCategoriesMandatory = campaignOM.IsCategoriesMandatory;
            // Type has a value range but, unlike the Budget-style numeric fields, no DecimalPlaces
            // member is copied.
            NewCampaign.Type.Value = campaignOM.Type.Value;
            // The range is copied without comparison, as for Budget. A caller that validates Type
            // must use MinimumValue and MaximumValue itself.
            NewCampaign.Type.MaximumValue = campaignOM.Type.MaximumValue;
            NewCampaign.Type.MinimumValue = campaignOM.Type.MinimumValue;
            // From Key onward Type has the same ten members as every other group.
            NewCampaign.Type.Key = campaignOM.Type.Key;
            NewCampaign.Type.OptionListDefined = campaignOM.Type.OptionListDefined;
            NewCampaign.Type.OptionListExclusive = campaignOM.Type.OptionListExclusive;
            NewCampaign.Type.Mandatory = campaignOM.Type.Mandatory;
            NewCampaign.Type.OptionListId = campaignOM.Type.OptionListId;
            NewCampaign.Type.ResourceId = campaignOM.Type.ResourceId;
            NewCampaign.Type.Modifiable = campaignOM.Type.Modifiable;
            NewCampaign.Type.FieldLabel = campaignOM.Type.FieldLabel;
            NewCampaign.Type.FieldName = campaignOM.Type.FieldName;
            NewCampaign.Type.Tag = campaignOM.Type.Tag;
            // Status is assigned as a whole, not member by member like the field groups around it.
            NewCampaign.Status = campaignOM.Status;
            // Text-field group, copied the same way as Name.
            NewCampaign.TeamLeader.MustBeUserOrGroupKey = campaignOM.TeamLeader.MustBeUserOrGroupKey;
            // TeamLeader keeps its own MustBeUserKey and MustBeUserOrGroupKey, independent of
            // Team's.
            NewCampaign.TeamLeader.MustBeUserKey = campaignOM.TeamLeader.MustBeUserKey;
            NewCampaign.TeamLeader.MaximumCharacters = campaignOM.TeamLeader.MaximumCharacters;
            NewCampaign.TeamLeader.MinimumCharacters = campaignOM.TeamLeader.MinimumCharacters;
            // The constructor's value; no leader is chosen here.
            NewCampaign.TeamLeader.Value = campaignOM.TeamLeader.Value;
            NewCampaign.TeamLeader.Key = campaignOM.TeamLeader.Key;
            NewCampaign.TeamLeader.OptionListDefined = campaignOM.TeamLeader.OptionListDefined;
            NewCampaign.TeamLeader.OptionListExclusive = campaignOM.TeamLeader.OptionListExclusive;
            NewCampaign.TeamLeader.Mandatory = campaignOM.TeamLeader.Mandatory;
            NewCampaign.TeamLeader.OptionListId = campaignOM.TeamLeader.OptionListId;
            NewCampaign.TeamLeader.ResourceId = campaignOM.TeamLeader.ResourceId;
            NewCampaign.TeamLeader.Modifiable = campaignOM.TeamLeader.Modifiable;
            NewCampaign.TeamLeader.FieldLabel = campaignOM.TeamLeader.FieldLabel;
            NewCampaign.TeamLeader.FieldName = campaignOM.TeamLeader.FieldName;
            NewCampaign.TeamLeader.Tag = campaignOM.TeamLeader.Tag;
            // Text-field group, copied the same way as Name.
            NewCampaign.Objective.MustBeUserOrGroupKey = campaignOM.Objective.MustBeUserOrGroupKey;
            // Objective has its own limits, passed through unchecked like the other text groups.
            NewCampaign.Objective.MustBeUserKey = campaignOM.Objective.MustBeUserKey;
            NewCampaign.Objective.MaximumCharacters = campaignOM.Objective.MaximumCharacters;
            NewCampaign.Objective.MinimumCharacters = campaignOM.Objective.MinimumCharacters;
            // The constructor's value, copied as it stands.
            NewCampaign.Objective.Value = campaignOM.Objective.Value;
            NewCampaign.Objective.Key = campaignOM.Objective.Key;
            NewCampaign.Objective.OptionListDefined = campaignOM.Objective.OptionListDefined;
            NewCampaign.Objective.OptionListExclusive = campaignOM.Objective.OptionListExclusive;
            NewCampaign.Objective.Mandatory = campaignOM.Objective.Mandatory;
            NewCampaign.Objective.OptionListId = campaignOM.Objective.OptionListId;
            NewCampaign.Objective.ResourceId = campaignOM.Objective.ResourceId;
            NewCampaign.Objective.Modifiable = campaignOM.Objective.Modifiable;
            NewCampaign.Objective.FieldLabel = campaignOM.Objective.FieldLabel;
            NewCampaign.Objective.FieldName = campaignOM.Objective.FieldName;
            NewCampaign.Objective.Tag = campaignOM.Objective.Tag;
            // OwnerAddressBook and Key are assigned as whole values. Key is the key of a campaign
            // that has not been saved.
            NewCampaign.OwnerAddressBook = campaignOM.OwnerAddressBook;
            // This is the last write in the try. If an MxException is raised anywhere above,
            // NewCampaign.Key keeps the service type's default rather than the data layer's Key.
            NewCampaign.Key = campaignOM.Key;
        }
        catch (MxException x)
        {
            // Failure path. The MxException's detail and message are passed to the caller, and the
            // exception itself is not rethrown.
            retVal = false;
            // ErrorMessage is created only here, so errMsg is non-null exactly when the method
            // returns false.
            errMsg = new ErrorMessage();
            // Only ErrorDetail and ErrorMessage are read from the exception. Its stack trace and
            // any inner exception do not reach the caller.
            errMsg.Detail = x.ErrorDetail;
            // Message is set after Detail. Both come from the same caught exception, so they
            // always describe the same failure.
            errMsg.Message = x.ErrorMessage;
        }
        // The single exit point, so both outcomes go through the same return with out parameters
        // already assigned.
        return (retVal);
    }


}
