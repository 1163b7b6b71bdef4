/*
 * Builds a blank configuration-setting record for a web client by constructing the data-layer
 * Valraria.Data.ConfigSetting and copying its state into a separate ConfigSetting object that is
 * returned through an out parameter. For each field group, both the current value and its metadata
 * are copied: limits, key flag, option-list settings, mandatory and modifiable flags, label, name
 * and tag. The bool result reports success, and a failure is described through the ErrorMessage
 * out parameter rather than by throwing. Only MxException is caught; any other exception leaves
 * the web method unhandled.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Exposed as an ASMX web method, so both out parameters become part of the response. A true
    /// return means NewConfigSetting holds a fully copied object and errMsg is null. A false return
    /// means errMsg is set, and NewConfigSetting is either null or only partly filled, depending on
    /// how far the copying got before the MxException.
    /// </summary>
    [WebMethod]
    public bool CreateNewConfigSetting(out ConfigSetting NewConfigSetting, out ErrorMessage errMsg) {
        // Starts optimistic because the catch block is the only place that marks failure; normal
        // completion of the try block needs no further assignment.
        bool success = true;
        // C# requires every out parameter to be assigned before any return. Starting at null also
        // means that a failure inside the data-layer constructor returns no setting object.
        NewConfigSetting = null;
        // Stays null on success, so callers can test errMsg for null as well as the bool result.
        errMsg = null;
        try {
            // Nothing here loads data; every value and limit copied below is whatever this
            // constructor produces. The method only reads this object's properties afterwards.
            Valraria.Data.ConfigSetting configsetting = new Valraria.Data.ConfigSetting();
            // Every nested group such as RecordId or ApplicationCode is written through without a
            // null check. The ConfigSetting constructor must therefore create all of these groups,
            // or the first assignment below throws.
            NewConfigSetting = new ConfigSetting();
            // Numeric-shaped groups such as RecordId copy Value, MaximumValue and MinimumValue,
            // followed by the metadata block that every group shares. The shared block is Key,
            // OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
            // Modifiable, FieldLabel, FieldName and Tag.
            NewConfigSetting.RecordId.Value = configsetting.RecordId.Value;
            NewConfigSetting.RecordId.MaximumValue = configsetting.RecordId.MaximumValue;
            NewConfigSetting.RecordId.MinimumValue = configsetting.RecordId.MinimumValue;
            // Key is copied per field here, separately from the record-level Key assigned at the
            // end of the try block.
            NewConfigSetting.RecordId.Key = configsetting.RecordId.Key;
            NewConfigSetting.RecordId.OptionListDefined = configsetting.RecordId.OptionListDefined;
            NewConfigSetting.RecordId.OptionListExclusive = configsetting.RecordId.OptionListExclusive;
            NewConfigSetting.RecordId.Mandatory = configsetting.RecordId.Mandatory;
            NewConfigSetting.RecordId.OptionListId = configsetting.RecordId.OptionListId;
            NewConfigSetting.RecordId.ResourceId = configsetting.RecordId.ResourceId;
            NewConfigSetting.RecordId.Modifiable = configsetting.RecordId.Modifiable;
            NewConfigSetting.RecordId.FieldLabel = configsetting.RecordId.FieldLabel;
            NewConfigSetting.RecordId.FieldName = configsetting.RecordId.FieldName;
            NewConfigSetting.RecordId.Tag = configsetting.RecordId.Tag;
            // Text-shaped groups such as ApplicationCode copy MustBeUserOrGroupKey, MustBeUserKey,
            // MaximumCharacters and MinimumCharacters before Value, followed by the same shared
            // metadata block as the numeric groups.
            NewConfigSetting.ApplicationCode.MustBeUserOrGroupKey = configsetting.ApplicationCode.MustBeUserOrGroupKey;
            NewConfigSetting.ApplicationCode.MustBeUserKey = configsetting.ApplicationCode.MustBeUserKey;
            NewConfigSetting.ApplicationCode.MaximumCharacters = configsetting.ApplicationCode.MaximumCharacters;
            NewConfigSetting.ApplicationCode.MinimumCharacters = configsetting.ApplicationCode.MinimumCharacters;
            NewConfigSetting.ApplicationCode.Value = configsetting.ApplicationCode.Value;
            NewConfigSetting.ApplicationCode.Key = configsetting.ApplicationCode.Key;
            NewConfigSetting.ApplicationCode.OptionListDefined = configsetting.ApplicationCode.OptionListDefined;
            NewConfigSetting.ApplicationCode.OptionListExclusive = configsetting.ApplicationCode.OptionListExclusive;
            NewConfigSetting.ApplicationCode.Mandatory = configsetting.ApplicationCode.Mandatory;
            NewConfigSetting.ApplicationCode.OptionListId = configsetting.ApplicationCode.OptionListId;
            NewConfigSetting.ApplicationCode.ResourceId = configsetting.ApplicationCode.ResourceId;
            NewConfigSetting.ApplicationCode.Modifiable = configsetting.ApplicationCode.Modifiable;
            NewConfigSetting.ApplicationCode.FieldLabel = configsetting.ApplicationCode.FieldLabel;
            NewConfigSetting.ApplicationCode.FieldName = configsetting.ApplicationCode.FieldName;
            NewConfigSetting.ApplicationCode.Tag = configsetting.ApplicationCode.Tag;
            // TaskCode uses the same text shape and member order as ApplicationCode. Copying is
            // explicit rather than reflective, so a property added to a group in the data layer is
            // not carried across unless a line is added to each group that has it.
            NewConfigSetting.TaskCode.MustBeUserOrGroupKey = configsetting.TaskCode.MustBeUserOrGroupKey;
            NewConfigSetting.TaskCode.MustBeUserKey = configsetting.TaskCode.MustBeUserKey;
            NewConfigSetting.TaskCode.MaximumCharacters = configsetting.TaskCode.MaximumCharacters;
            NewConfigSetting.TaskCode.MinimumCharacters = configsetting.TaskCode.MinimumCharacters;
            NewConfigSetting.TaskCode.Value = configsetting.TaskCode.Value;
            NewConfigSetting.TaskCode.Key = configsetting.TaskCode.Key;
            NewConfigSetting.TaskCode.OptionListDefined = configsetting.TaskCode.OptionListDefined;
            NewConfigSetting.TaskCode.OptionListExclusive = configsetting.TaskCode.OptionListExclusive;
            NewConfigSetting.TaskCode.Mandatory = configsetting.TaskCode.Mandatory;
            NewConfigSetting.TaskCode.OptionListId = configsetting.TaskCode.OptionListId;
            NewConfigSetting.TaskCode.ResourceId = configsetting.TaskCode.ResourceId;
            NewConfigSetting.TaskCode.Modifiable = configsetting.TaskCode.Modifiable;
            NewConfigSetting.TaskCode.FieldLabel = configsetting.TaskCode.FieldLabel;
            NewConfigSetting.TaskCode.FieldName = configsetting.TaskCode.FieldName;
            NewConfigSetting.TaskCode.Tag = configsetting.TaskCode.Tag;
            // KeyCode follows the same text-shaped copy.
            NewConfigSetting.KeyCode.MustBeUserOrGroupKey = configsetting.KeyCode.MustBeUserOrGroupKey;
            NewConfigSetting.KeyCode.MustBeUserKey = configsetting.KeyCode.MustBeUserKey;
            NewConfigSetting.KeyCode.MaximumCharacters = configsetting.KeyCode.MaximumCharacters;
            NewConfigSetting.KeyCode.MinimumCharacters = configsetting.KeyCode.MinimumCharacters;
            NewConfigSetting.KeyCode.Value = configsetting.KeyCode.Value;
            NewConfigSetting.KeyCode.Key = configsetting.KeyCode.Key;
            NewConfigSetting.KeyCode.OptionListDefined = configsetting.KeyCode.OptionListDefined;
            NewConfigSetting.KeyCode.OptionListExclusive = configsetting.KeyCode.OptionListExclusive;
            NewConfigSetting.KeyCode.Mandatory = configsetting.KeyCode.Mandatory;
            NewConfigSetting.KeyCode.OptionListId = configsetting.KeyCode.OptionListId;
            NewConfigSetting.KeyCode.ResourceId = configsetting.KeyCode.ResourceId;
            NewConfigSetting.KeyCode.Modifiable = configsetting.KeyCode.Modifiable;
            NewConfigSetting.KeyCode.FieldLabel = configsetting.KeyCode.FieldLabel;
            NewConfigSetting.KeyCode.FieldName = configsetting.KeyCode.FieldName;
            NewConfigSetting.KeyCode.Tag = configsetting.KeyCode.Tag;
            // SubKeyCode is copied with the same text-shaped sequence. Each group is independent,
            // so the order between groups has no effect on the result.
            NewConfigSetting.SubKeyCode.MustBeUserOrGroupKey = configsetting.SubKeyCode.MustBeUserOrGroupKey;
            NewConfigSetting.SubKeyCode.MustBeUserKey = configsetting.SubKeyCode.MustBeUserKey;
            NewConfigSetting.SubKeyCode.MaximumCharacters = configsetting.SubKeyCode.MaximumCharacters;
            NewConfigSetting.SubKeyCode.MinimumCharacters = configsetting.SubKeyCode.MinimumCharacters;
            NewConfigSetting.SubKeyCode.Value = configsetting.SubKeyCode.Value;
            NewConfigSetting.SubKeyCode.Key = configsetting.SubKeyCode.Key;
            NewConfigSetting.SubKeyCode.OptionListDefined = configsetting.SubKeyCode.OptionListDefined;
            NewConfigSetting.SubKeyCode.OptionListExclusive = configsetting.SubKeyCode.OptionListExclusive;
            NewConfigSetting.SubKeyCode.Mandatory = configsetting.SubKeyCode.Mandatory;
            NewConfigSetting.SubKeyCode.OptionListId = configsetting.SubKeyCode.OptionListId;
            NewConfigSetting.SubKeyCode.ResourceId = configsetting.SubKeyCode.ResourceId;
            NewConfigSetting.SubKeyCode.Modifiable = configsetting.SubKeyCode.Modifiable;
            NewConfigSetting.SubKeyCode.FieldLabel = configsetting.SubKeyCode.FieldLabel;
            NewConfigSetting.SubKeyCode.FieldName = configsetting.SubKeyCode.FieldName;
            NewConfigSetting.SubKeyCode.Tag = configsetting.SubKeyCode.Tag;
            // KeyName uses the same text shape, including the character limits that a client can
            // use to check input length before sending it back.
            NewConfigSetting.KeyName.MustBeUserOrGroupKey = configsetting.KeyName.MustBeUserOrGroupKey;
            NewConfigSetting.KeyName.MustBeUserKey = configsetting.KeyName.MustBeUserKey;
            NewConfigSetting.KeyName.MaximumCharacters = configsetting.KeyName.MaximumCharacters;
            NewConfigSetting.KeyName.MinimumCharacters = configsetting.KeyName.MinimumCharacters;
            NewConfigSetting.KeyName.Value = configsetting.KeyName.Value;
            NewConfigSetting.KeyName.Key = configsetting.KeyName.Key;
            NewConfigSetting.KeyName.OptionListDefined = configsetting.KeyName.OptionListDefined;
            NewConfigSetting.KeyName.OptionListExclusive = configsetting.KeyName.OptionListExclusive;
            NewConfigSetting.KeyName.Mandatory = configsetting.KeyName.Mandatory;
            NewConfigSetting.KeyName.OptionListId = configsetting.KeyName.OptionListId;
            NewConfigSetting.KeyName.ResourceId = configsetting.KeyName.ResourceId;
            NewConfigSetting.KeyName.Modifiable = configsetting.KeyName.Modifiable;
            NewConfigSetting.KeyName.FieldLabel = configsetting.KeyName.FieldLabel;
            NewConfigSetting.KeyName.FieldName = configsetting.KeyName.FieldName;
            NewConfigSetting.KeyName.Tag = configsetting.KeyName.Tag;
            // KeyDescription is the last text group before the numeric Flag group.
            NewConfigSetting.KeyDescription.MustBeUserOrGroupKey = configsetting.KeyDescription.MustBeUserOrGroupKey;
            NewConfigSetting.KeyDescription.MustBeUserKey = configsetting.KeyDescription.MustBeUserKey;
            NewConfigSetting.KeyDescription.MaximumCharacters = configsetting.KeyDescription.MaximumCharacters;
            NewConfigSetting.KeyDescription.MinimumCharacters = configsetting.KeyDescription.MinimumCharacters;
            NewConfigSetting.KeyDescription.Value = configsetting.KeyDescription.Value;
            NewConfigSetting.KeyDescription.Key = configsetting.KeyDescription.Key;
            NewConfigSetting.KeyDescription.OptionListDefined = configsetting.KeyDescription.OptionListDefined;
            NewConfigSetting.KeyDescription.OptionListExclusive = configsetting.KeyDescription.OptionListExclusive;
            NewConfigSetting.KeyDescription.Mandatory = configsetting.KeyDescription.Mandatory;
            NewConfigSetting.KeyDescription.OptionListId = configsetting.KeyDescription.OptionListId;
            NewConfigSetting.KeyDescription.ResourceId = configsetting.KeyDescription.ResourceId;
            NewConfigSetting.KeyDescription.Modifiable = configsetting.KeyDescription.Modifiable;
            NewConfigSetting.KeyDescription.FieldLabel = configsetting.KeyDescription.FieldLabel;
            NewConfigSetting.KeyDescription.FieldName = configsetting.KeyDescription.FieldName;
            NewConfigSetting.KeyDescription.Tag = configsetting.KeyDescription.Tag;
            // Flag is copied with the numeric shape, so its MaximumValue and MinimumValue bounds
            // reach the client together with its starting Value.
            NewConfigSetting.Flag.Value = configsetting.Flag.Value;
            NewConfigSetting.Flag.MaximumValue = configsetting.Flag.MaximumValue;
            NewConfigSetting.Flag.MinimumValue = configsetting.Flag.MinimumValue;
            NewConfigSetting.Flag.Key = configsetting.Flag.Key;
            NewConfigSetting.Flag.OptionListDefined = configsetting.Flag.OptionListDefined;
            NewConfigSetting.Flag.OptionListExclusive = configsetting.Flag.OptionListExclusive;
            NewConfigSetting.Flag.Mandatory = configsetting.Flag.Mandatory;
            NewConfigSetting.Flag.OptionListId = configsetting.Flag.OptionListId;
            NewConfigSetting.Flag.ResourceId = configsetting.Flag.ResourceId;
            NewConfigSetting.Flag.Modifiable = configsetting.Flag.Modifiable;
            NewConfigSetting.Flag.FieldLabel = configsetting.Flag.FieldLabel;
            NewConfigSetting.Flag.FieldName = configsetting.Flag.FieldName;
            NewConfigSetting.Flag.Tag = configsetting.Flag.Tag;
            // Date-shaped groups copy NullPossible, TimeValue, DateValue and Value from the
            // instance. The three pattern strings that follow come from elsewhere.
            NewConfigSetting.CreationDate.NullPossible = configsetting.CreationDate.NullPossible;
            NewConfigSetting.CreationDate.TimeValue = configsetting.CreationDate.TimeValue;
            NewConfigSetting.CreationDate.DateValue = configsetting.CreationDate.DateValue;
            NewConfigSetting.CreationDate.Value = configsetting.CreationDate.Value;
            // The patterns are read from static members of Valraria.Data.MxDateTime, not from the
            // instance, so both date groups receive the same format strings. A change to those
            // static values affects every record built here.
            NewConfigSetting.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewConfigSetting.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewConfigSetting.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewConfigSetting.CreationDate.Key = configsetting.CreationDate.Key;
            NewConfigSetting.CreationDate.OptionListDefined = configsetting.CreationDate.OptionListDefined;
            NewConfigSetting.CreationDate.OptionListExclusive = configsetting.CreationDate.OptionListExclusive;
            NewConfigSetting.CreationDate.Mandatory = configsetting.CreationDate.Mandatory;
            NewConfigSetting.CreationDate.OptionListId = configsetting.CreationDate.OptionListId;
            NewConfigSetting.CreationDate.ResourceId = configsetting.CreationDate.ResourceId;
            NewConfigSetting.CreationDate.Modifiable = configsetting.CreationDate.Modifiable;
            NewConfigSetting.CreationDate.FieldLabel = configsetting.CreationDate.FieldLabel;
            NewConfigSetting.CreationDate.FieldName = configsetting.CreationDate.FieldName;
            NewConfigSetting.CreationDate.Tag = configsetting.CreationDate.Tag;
            // LastModifyDate repeats the CreationDate sequence exactly, including the static
            // pattern values.
            NewConfigSetting.LastModifyDate.NullPossible = configsetting.LastModifyDate.NullPossible;
            NewConfigSetting.LastModifyDate.TimeValue = configsetting.LastModifyDate.TimeValue;
            NewConfigSetting.LastModifyDate.DateValue = configsetting.LastModifyDate.DateValue;
            NewConfigSetting.LastModifyDate.Value = configsetting.LastModifyDate.Value;
            // As with CreationDate, these patterns are shared static values rather than per-record
            // state.
            NewConfigSetting.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewConfigSetting.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewConfigSetting.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewConfigSetting.LastModifyDate.Key = configsetting.LastModifyDate.Key;
            NewConfigSetting.LastModifyDate.OptionListDefined = configsetting.LastModifyDate.OptionListDefined;
            NewConfigSetting.LastModifyDate.OptionListExclusive = configsetting.LastModifyDate.OptionListExclusive;
            NewConfigSetting.LastModifyDate.Mandatory = configsetting.LastModifyDate.Mandatory;
            NewConfigSetting.LastModifyDate.OptionListId = configsetting.LastModifyDate.OptionListId;
            NewConfigSetting.LastModifyDate.ResourceId = configsetting.LastModifyDate.ResourceId;
            NewConfigSetting.LastModifyDate.Modifiable = configsetting.LastModifyDate.Modifiable;
            NewConfigSetting.LastModifyDate.FieldLabel = configsetting.LastModifyDate.FieldLabel;
            NewConfigSetting.LastModifyDate.FieldName = configsetting.LastModifyDate.FieldName;
            NewConfigSetting.LastModifyDate.Tag = configsetting.LastModifyDate.Tag;
            // IntegerValue is copied with the numeric shape, the same member order as RecordId and
            // Flag.
            NewConfigSetting.IntegerValue.Value = configsetting.IntegerValue.Value;
            NewConfigSetting.IntegerValue.MaximumValue = configsetting.IntegerValue.MaximumValue;
            NewConfigSetting.IntegerValue.MinimumValue = configsetting.IntegerValue.MinimumValue;
            NewConfigSetting.IntegerValue.Key = configsetting.IntegerValue.Key;
            NewConfigSetting.IntegerValue.OptionListDefined = configsetting.IntegerValue.OptionListDefined;
            NewConfigSetting.IntegerValue.OptionListExclusive = configsetting.IntegerValue.OptionListExclusive;
            NewConfigSetting.IntegerValue.Mandatory = configsetting.IntegerValue.Mandatory;
            NewConfigSetting.IntegerValue.OptionListId = configsetting.IntegerValue.OptionListId;
            NewConfigSetting.IntegerValue.ResourceId = configsetting.IntegerValue.ResourceId;
            NewConfigSetting.IntegerValue.Modifiable = configsetting.IntegerValue.Modifiable;
            NewConfigSetting.IntegerValue.FieldLabel = configsetting.IntegerValue.FieldLabel;
            NewConfigSetting.IntegerValue.FieldName = configsetting.IntegerValue.FieldName;
            NewConfigSetting.IntegerValue.Tag = configsetting.IntegerValue.Tag;
            // StringValue uses the text shape, including both user-key flags and the character
            // limits.
            NewConfigSetting.StringValue.MustBeUserOrGroupKey = configsetting.StringValue.MustBeUserOrGroupKey;
            NewConfigSetting.StringValue.MustBeUserKey = configsetting.StringValue.MustBeUserKey;
            NewConfigSetting.StringValue.MaximumCharacters = configsetting.StringValue.MaximumCharacters;
            NewConfigSetting.StringValue.MinimumCharacters = configsetting.StringValue.MinimumCharacters;
            NewConfigSetting.StringValue.Value = configsetting.StringValue.Value;
            NewConfigSetting.StringValue.Key = configsetting.StringValue.Key;
            NewConfigSetting.StringValue.OptionListDefined = configsetting.StringValue.OptionListDefined;
            NewConfigSetting.StringValue.OptionListExclusive = configsetting.StringValue.OptionListExclusive;
            NewConfigSetting.StringValue.Mandatory = configsetting.StringValue.Mandatory;
            NewConfigSetting.StringValue.OptionListId = configsetting.StringValue.OptionListId;
            NewConfigSetting.StringValue.ResourceId = configsetting.StringValue.ResourceId;
            NewConfigSetting.StringValue.Modifiable = configsetting.StringValue.Modifiable;
            NewConfigSetting.StringValue.FieldLabel = configsetting.StringValue.FieldLabel;
            NewConfigSetting.StringValue.FieldName = configsetting.StringValue.FieldName;
            NewConfigSetting.StringValue.Tag = configsetting.StringValue.Tag;
            // OwnerAddressBook and Key belong to the record as a whole rather than to one field
            // group, so each is a single assignment. These two lines complete the copy; the
            // success path ends here with success still true.
            NewConfigSetting.OwnerAddressBook = configsetting.OwnerAddressBook;
            NewConfigSetting.Key = configsetting.Key;
        }
        catch (MxException e) {
            // Reached only for MxException. NewConfigSetting is not reset, so a caller that sees
            // false should ignore it rather than treat a partly copied object as valid.
            success = false;
            // A new ErrorMessage is created for each failure and holds only the exception's own
            // detail and message text.
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage are properties of MxException, mapped one to one onto
            // the ErrorMessage fields that a web client receives.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // Returns true unless the catch block ran. An exception of any other type never reaches
        // this line and propagates out of the web method instead.
        return success;
    }

}
