/*
 * Inserts a new configuration-setting record through the ValrariaWebServiceData SOAP web service
 * and sends the stored state back to the caller in the same parameter. The caller's web-service
 * ConfigSetting is copied field by field into a new Valraria.Data.ConfigSetting. That record is
 * then passed to a ConfigSettingAccess created for the caller's login string. After Insert, every
 * value and metadata property of the record, such as limits, option-list settings, labels and
 * keys, is copied back into the ref parameter. Success is reported by the bool result, and a
 * data-layer MxException is reported through the out ErrorMessage instead of being thrown to the
 * client.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Exposed as a SOAP operation. Because pConfigSetting is ref, the client receives the object
    /// as it stands when the method returns. On success it reflects the inserted record. If Insert
    /// throws before the copy-back, the object comes back exactly as it was sent. The return value
    /// is true unless an MxException was caught, and in that case errMsg describes it.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessInsert(string sLoginString, ref ConfigSetting pConfigSetting, out ErrorMessage errMsg) {
        // Starts as true and is cleared only in the MxException handler, so any run that reaches
        // the end of the try block reports success.
        bool flag = true;
        // An out parameter must be assigned on every path, so it is set to null first. It stays
        // null on success, and callers can use a null errMsg together with a true result to detect
        // a clean insert.
        errMsg = null;
        try {
            // The address-book master is the factory for the access object created on the next
            // line. It is fetched for each call rather than kept in a field of the service.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The caller's login string is handed straight to CreateConfigSettingAccess, and this
            // method does no checking of it. Any failure there that surfaces as an MxException is
            // caught below and returned in errMsg.
            ConfigSettingAccess configSettingAccess = addressBookMaster.CreateConfigSettingAccess(sLoginString);
            // Switched off before the record is built and inserted. The FieldLabel values copied
            // back to the caller later are whatever the record holds under this setting.
            configSettingAccess.PopulateFieldLabels = false;
            // A fresh record is built instead of inserting the caller's object because the
            // caller's ConfigSetting is the web service type, not the Valraria.Data type that
            // Insert accepts.
            Valraria.Data.ConfigSetting configSetting = new Valraria.Data.ConfigSetting();
            // Every inbound field is guarded by the new record's Modifiable flag. When the data
            // layer marks a field as not modifiable, neither the caller's value nor its Tag is
            // copied, and the record keeps its own. RecordId, Flag and IntegerValue are copied
            // without an empty-value check.
            if (configSetting.RecordId.Modifiable) {
                configSetting.RecordId.Value = pConfigSetting.RecordId.Value;
                configSetting.RecordId.Tag = pConfigSetting.RecordId.Tag;
            }
            if (configSetting.ApplicationCode.Modifiable) {
                // String values are copied only when they are non-null and non-empty, so an empty
                // string cannot blank out the new record's default. The Tag on the next line is
                // still copied either way. For example, if KeyName.Value is "" and its Tag is "x",
                // the record keeps its default name and takes Tag "x". After Insert the default
                // name is written back to the caller, replacing the "".
                if (pConfigSetting.ApplicationCode.Value != null && pConfigSetting.ApplicationCode.Value != "")
                    configSetting.ApplicationCode.Value = pConfigSetting.ApplicationCode.Value;
                // The Tag is copied whenever the field is modifiable, even if its value was
                // skipped as empty. This lets a caller round-trip its own marker on each field.
                configSetting.ApplicationCode.Tag = pConfigSetting.ApplicationCode.Tag;

            }
            if (configSetting.TaskCode.Modifiable) {
                if (pConfigSetting.TaskCode.Value != null && pConfigSetting.TaskCode.Value != "")
                    configSetting.TaskCode.Value = pConfigSetting.TaskCode.Value;
                configSetting.TaskCode.Tag = pConfigSetting.TaskCode.Tag;

            }
            if (configSetting.KeyCode.Modifiable) {
                if (pConfigSetting.KeyCode.Value != null && pConfigSetting.KeyCode.Value != "")
                    configSetting.KeyCode.Value = pConfigSetting.KeyCode.Value;
                configSetting.KeyCode.Tag = pConfigSetting.KeyCode.Tag;

            }
            if (configSetting.SubKeyCode.Modifiable) {
                if (pConfigSetting.SubKeyCode.Value != null && pConfigSetting.SubKeyCode.Value != "")
                    configSetting.SubKeyCode.Value = pConfigSetting.SubKeyCode.Value;
                configSetting.SubKeyCode.Tag = pConfigSetting.SubKeyCode.Tag;

            }
            if (configSetting.KeyName.Modifiable) {
                if (pConfigSetting.KeyName.Value != null && pConfigSetting.KeyName.Value != "")
                    configSetting.KeyName.Value = pConfigSetting.KeyName.Value;
                configSetting.KeyName.Tag = pConfigSetting.KeyName.Tag;

            }
            if (configSetting.KeyDescription.Modifiable) {
                if (pConfigSetting.KeyDescription.Value != null && pConfigSetting.KeyDescription.Value != "")
                    configSetting.KeyDescription.Value = pConfigSetting.KeyDescription.Value;
                configSetting.KeyDescription.Tag = pConfigSetting.KeyDescription.Tag;

            }
            // Flag is copied without any empty check, so whatever the caller sends is used when
            // the field is modifiable.
            if (configSetting.Flag.Modifiable) {
                configSetting.Flag.Value = pConfigSetting.Flag.Value;
                configSetting.Flag.Tag = pConfigSetting.Flag.Tag;
            }
            // Date fields carry three string forms: TimeValue, DateValue and the combined Value.
            // Each is copied only if it is non-null and non-empty.
            if (configSetting.CreationDate.Modifiable) {
                if (pConfigSetting.CreationDate.TimeValue != null && pConfigSetting.CreationDate.TimeValue != "")
                    configSetting.CreationDate.TimeValue = pConfigSetting.CreationDate.TimeValue;
                if (pConfigSetting.CreationDate.DateValue != null && pConfigSetting.CreationDate.DateValue != "")
                    configSetting.CreationDate.DateValue = pConfigSetting.CreationDate.DateValue;
                // Value is assigned after the time and date parts, so when the caller supplies all
                // three, the combined Value is the last write to the record's date.
                if (pConfigSetting.CreationDate.Value != null && pConfigSetting.CreationDate.Value != "")
                    configSetting.CreationDate.Value = pConfigSetting.CreationDate.Value;
                configSetting.CreationDate.Tag = pConfigSetting.CreationDate.Tag;

            }
            if (configSetting.LastModifyDate.Modifiable) {
                if (pConfigSetting.LastModifyDate.TimeValue != null && pConfigSetting.LastModifyDate.TimeValue != "")
                    configSetting.LastModifyDate.TimeValue = pConfigSetting.LastModifyDate.TimeValue;
                if (pConfigSetting.LastModifyDate.DateValue != null && pConfigSetting.LastModifyDate.DateValue != "")
                    configSetting.LastModifyDate.DateValue = pConfigSetting.LastModifyDate.DateValue;
                if (pConfigSetting.LastModifyDate.Value != null && pConfigSetting.LastModifyDate.Value != "")
                    configSetting.LastModifyDate.Value = pConfigSetting.LastModifyDate.Value;
                configSetting.LastModifyDate.Tag = pConfigSetting.LastModifyDate.Tag;

            }
            // Like Flag and RecordId, IntegerValue is copied as sent, with no empty check,
            // whenever the field is modifiable.
            if (configSetting.IntegerValue.Modifiable) {
                configSetting.IntegerValue.Value = pConfigSetting.IntegerValue.Value;
                configSetting.IntegerValue.Tag = pConfigSetting.IntegerValue.Tag;
            }
            if (configSetting.StringValue.Modifiable) {
                if (pConfigSetting.StringValue.Value != null && pConfigSetting.StringValue.Value != "")
                    configSetting.StringValue.Value = pConfigSetting.StringValue.Value;
                configSetting.StringValue.Tag = pConfigSetting.StringValue.Tag;

            }
            // OwnerAddressBook is not a field object with a Modifiable flag. It is a plain string
            // property, copied only when non-empty, so an empty owner leaves the new record's own
            // value in place.
            if (pConfigSetting.OwnerAddressBook != null && pConfigSetting.OwnerAddressBook != "")
                configSetting.OwnerAddressBook = pConfigSetting.OwnerAddressBook;

            // The only call that writes to storage. If it throws an MxException, control jumps to
            // the handler and none of the copy-back below runs.
            configSettingAccess.Insert(configSetting);

            // From here on, the inserted record is mirrored into the caller's object, covering
            // metadata such as limits, option lists, mandatory flags, labels and keys as well as
            // values. Values are copied back without the empty checks used on the way in, so the
            // caller sees exactly what the record holds after Insert.
            pConfigSetting.RecordId.Modifiable = configSetting.RecordId.Modifiable;
            pConfigSetting.RecordId.Value = configSetting.RecordId.Value;
            pConfigSetting.RecordId.MaximumValue = configSetting.RecordId.MaximumValue;
            pConfigSetting.RecordId.MinimumValue = configSetting.RecordId.MinimumValue;
            pConfigSetting.RecordId.Key = configSetting.RecordId.Key;
            pConfigSetting.RecordId.OptionListDefined = configSetting.RecordId.OptionListDefined;
            pConfigSetting.RecordId.OptionListExclusive = configSetting.RecordId.OptionListExclusive;
            pConfigSetting.RecordId.Mandatory = configSetting.RecordId.Mandatory;
            pConfigSetting.RecordId.OptionListId = configSetting.RecordId.OptionListId;
            pConfigSetting.RecordId.ResourceId = configSetting.RecordId.ResourceId;
            pConfigSetting.RecordId.FieldLabel = configSetting.RecordId.FieldLabel;
            pConfigSetting.RecordId.FieldName = configSetting.RecordId.FieldName;
            pConfigSetting.RecordId.Tag = configSetting.RecordId.Tag;
            // String fields carry character limits and user/group-key rules in place of the
            // minimum and maximum values used by numeric fields. Each field type's own metadata
            // set is copied back.
            pConfigSetting.ApplicationCode.MustBeUserOrGroupKey = configSetting.ApplicationCode.MustBeUserOrGroupKey;
            pConfigSetting.ApplicationCode.MustBeUserKey = configSetting.ApplicationCode.MustBeUserKey;
            pConfigSetting.ApplicationCode.MaximumCharacters = configSetting.ApplicationCode.MaximumCharacters;
            pConfigSetting.ApplicationCode.MinimumCharacters = configSetting.ApplicationCode.MinimumCharacters;
            // The value copied back is the record's value after Insert. It may be a default kept
            // because the caller sent an empty string or the field was not modifiable, rather than
            // what was sent.
            pConfigSetting.ApplicationCode.Value = configSetting.ApplicationCode.Value;
            pConfigSetting.ApplicationCode.Key = configSetting.ApplicationCode.Key;
            pConfigSetting.ApplicationCode.OptionListDefined = configSetting.ApplicationCode.OptionListDefined;
            pConfigSetting.ApplicationCode.OptionListExclusive = configSetting.ApplicationCode.OptionListExclusive;
            pConfigSetting.ApplicationCode.Mandatory = configSetting.ApplicationCode.Mandatory;
            pConfigSetting.ApplicationCode.OptionListId = configSetting.ApplicationCode.OptionListId;
            pConfigSetting.ApplicationCode.ResourceId = configSetting.ApplicationCode.ResourceId;
            // Returning Modifiable tells the client which fields the data layer will not accept.
            // For example, if ApplicationCode came back as false, the caller knows its
            // ApplicationCode value and Tag were ignored on this insert.
            pConfigSetting.ApplicationCode.Modifiable = configSetting.ApplicationCode.Modifiable;
            pConfigSetting.ApplicationCode.FieldLabel = configSetting.ApplicationCode.FieldLabel;
            pConfigSetting.ApplicationCode.FieldName = configSetting.ApplicationCode.FieldName;
            pConfigSetting.ApplicationCode.Tag = configSetting.ApplicationCode.Tag;
            pConfigSetting.TaskCode.MustBeUserOrGroupKey = configSetting.TaskCode.MustBeUserOrGroupKey;
            pConfigSetting.TaskCode.MustBeUserKey = configSetting.TaskCode.MustBeUserKey;
            pConfigSetting.TaskCode.MaximumCharacters = configSetting.TaskCode.MaximumCharacters;
            pConfigSetting.TaskCode.MinimumCharacters = configSetting.TaskCode.MinimumCharacters;
            pConfigSetting.TaskCode.Value = configSetting.TaskCode.Value;
            pConfigSetting.TaskCode.Key = configSetting.TaskCode.Key;
            pConfigSetting.TaskCode.OptionListDefined = configSetting.TaskCode.OptionListDefined;
            pConfigSetting.TaskCode.OptionListExclusive = configSetting.TaskCode.OptionListExclusive;
            pConfigSetting.TaskCode.Mandatory = configSetting.TaskCode.Mandatory;
            pConfigSetting.TaskCode.OptionListId = configSetting.TaskCode.OptionListId;
            pConfigSetting.TaskCode.ResourceId = configSetting.TaskCode.ResourceId;
            pConfigSetting.TaskCode.Modifiable = configSetting.TaskCode.Modifiable;
            pConfigSetting.TaskCode.FieldLabel = configSetting.TaskCode.FieldLabel;
            pConfigSetting.TaskCode.FieldName = configSetting.TaskCode.FieldName;
            pConfigSetting.TaskCode.Tag = configSetting.TaskCode.Tag;
            pConfigSetting.KeyCode.MustBeUserOrGroupKey = configSetting.KeyCode.MustBeUserOrGroupKey;
            pConfigSetting.KeyCode.MustBeUserKey = configSetting.KeyCode.MustBeUserKey;
            pConfigSetting.KeyCode.MaximumCharacters = configSetting.KeyCode.MaximumCharacters;
            pConfigSetting.KeyCode.MinimumCharacters = configSetting.KeyCode.MinimumCharacters;
            pConfigSetting.KeyCode.Value = configSetting.KeyCode.Value;
            pConfigSetting.KeyCode.Key = configSetting.KeyCode.Key;
            pConfigSetting.KeyCode.OptionListDefined = configSetting.KeyCode.OptionListDefined;
            pConfigSetting.KeyCode.OptionListExclusive = configSetting.KeyCode.OptionListExclusive;
            pConfigSetting.KeyCode.Mandatory = configSetting.KeyCode.Mandatory;
            pConfigSetting.KeyCode.OptionListId = configSetting.KeyCode.OptionListId;
            pConfigSetting.KeyCode.ResourceId = configSetting.KeyCode.ResourceId;
            pConfigSetting.KeyCode.Modifiable = configSetting.KeyCode.Modifiable;
            pConfigSetting.KeyCode.FieldLabel = configSetting.KeyCode.FieldLabel;
            pConfigSetting.KeyCode.FieldName = configSetting.KeyCode.FieldName;
            pConfigSetting.KeyCode.Tag = configSetting.KeyCode.Tag;
            pConfigSetting.SubKeyCode.MustBeUserOrGroupKey = configSetting.SubKeyCode.MustBeUserOrGroupKey;
            pConfigSetting.SubKeyCode.MustBeUserKey = configSetting.SubKeyCode.MustBeUserKey;
            pConfigSetting.SubKeyCode.MaximumCharacters = configSetting.SubKeyCode.MaximumCharacters;
            pConfigSetting.SubKeyCode.MinimumCharacters = configSetting.SubKeyCode.MinimumCharacters;
            pConfigSetting.SubKeyCode.Value = configSetting.SubKeyCode.Value;
            pConfigSetting.SubKeyCode.Key = configSetting.SubKeyCode.Key;
            pConfigSetting.SubKeyCode.OptionListDefined = configSetting.SubKeyCode.OptionListDefined;
            pConfigSetting.SubKeyCode.OptionListExclusive = configSetting.SubKeyCode.OptionListExclusive;
            pConfigSetting.SubKeyCode.Mandatory = configSetting.SubKeyCode.Mandatory;
            pConfigSetting.SubKeyCode.OptionListId = configSetting.SubKeyCode.OptionListId;
            pConfigSetting.SubKeyCode.ResourceId = configSetting.SubKeyCode.ResourceId;
            pConfigSetting.SubKeyCode.Modifiable = configSetting.SubKeyCode.Modifiable;
            pConfigSetting.SubKeyCode.FieldLabel = configSetting.SubKeyCode.FieldLabel;
            pConfigSetting.SubKeyCode.FieldName = configSetting.SubKeyCode.FieldName;
            pConfigSetting.SubKeyCode.Tag = configSetting.SubKeyCode.Tag;
            pConfigSetting.KeyName.MustBeUserOrGroupKey = configSetting.KeyName.MustBeUserOrGroupKey;
            pConfigSetting.KeyName.MustBeUserKey = configSetting.KeyName.MustBeUserKey;
            pConfigSetting.KeyName.MaximumCharacters = configSetting.KeyName.MaximumCharacters;
            pConfigSetting.KeyName.MinimumCharacters = configSetting.KeyName.MinimumCharacters;
            pConfigSetting.KeyName.Value = configSetting.KeyName.Value;
            pConfigSetting.KeyName.Key = configSetting.KeyName.Key;
            pConfigSetting.KeyName.OptionListDefined = configSetting.KeyName.OptionListDefined;
            pConfigSetting.KeyName.OptionListExclusive = configSetting.KeyName.OptionListExclusive;
            pConfigSetting.KeyName.Mandatory = configSetting.KeyName.Mandatory;
            pConfigSetting.KeyName.OptionListId = configSetting.KeyName.OptionListId;
            pConfigSetting.KeyName.ResourceId = configSetting.KeyName.ResourceId;
            pConfigSetting.KeyName.Modifiable = configSetting.KeyName.Modifiable;
            pConfigSetting.KeyName.FieldLabel = configSetting.KeyName.FieldLabel;
            pConfigSetting.KeyName.FieldName = configSetting.KeyName.FieldName;
            pConfigSetting.KeyName.Tag = configSetting.KeyName.Tag;
            pConfigSetting.KeyDescription.MustBeUserOrGroupKey = configSetting.KeyDescription.MustBeUserOrGroupKey;
            pConfigSetting.KeyDescription.MustBeUserKey = configSetting.KeyDescription.MustBeUserKey;
            pConfigSetting.KeyDescription.MaximumCharacters = configSetting.KeyDescription.MaximumCharacters;
            pConfigSetting.KeyDescription.MinimumCharacters = configSetting.KeyDescription.MinimumCharacters;
            pConfigSetting.KeyDescription.Value = configSetting.KeyDescription.Value;
            pConfigSetting.KeyDescription.Key = configSetting.KeyDescription.Key;
            pConfigSetting.KeyDescription.OptionListDefined = configSetting.KeyDescription.OptionListDefined;
            pConfigSetting.KeyDescription.OptionListExclusive = configSetting.KeyDescription.OptionListExclusive;
            pConfigSetting.KeyDescription.Mandatory = configSetting.KeyDescription.Mandatory;
            pConfigSetting.KeyDescription.OptionListId = configSetting.KeyDescription.OptionListId;
            pConfigSetting.KeyDescription.ResourceId = configSetting.KeyDescription.ResourceId;
            pConfigSetting.KeyDescription.Modifiable = configSetting.KeyDescription.Modifiable;
            pConfigSetting.KeyDescription.FieldLabel = configSetting.KeyDescription.FieldLabel;
            pConfigSetting.KeyDescription.FieldName = configSetting.KeyDescription.FieldName;
            pConfigSetting.KeyDescription.Tag = configSetting.KeyDescription.Tag;
            // Flag, like RecordId and IntegerValue, has MinimumValue and MaximumValue limits in
            // place of character counts.
            pConfigSetting.Flag.Modifiable = configSetting.Flag.Modifiable;
            pConfigSetting.Flag.Value = configSetting.Flag.Value;
            pConfigSetting.Flag.MaximumValue = configSetting.Flag.MaximumValue;
            pConfigSetting.Flag.MinimumValue = configSetting.Flag.MinimumValue;
            pConfigSetting.Flag.Key = configSetting.Flag.Key;
            pConfigSetting.Flag.OptionListDefined = configSetting.Flag.OptionListDefined;
            pConfigSetting.Flag.OptionListExclusive = configSetting.Flag.OptionListExclusive;
            pConfigSetting.Flag.Mandatory = configSetting.Flag.Mandatory;
            pConfigSetting.Flag.OptionListId = configSetting.Flag.OptionListId;
            pConfigSetting.Flag.ResourceId = configSetting.Flag.ResourceId;
            pConfigSetting.Flag.FieldLabel = configSetting.Flag.FieldLabel;
            pConfigSetting.Flag.FieldName = configSetting.Flag.FieldName;
            pConfigSetting.Flag.Tag = configSetting.Flag.Tag;
            // Date fields also return NullPossible and the separate TimeValue and DateValue
            // strings. This gives the client all three string forms of the stored date.
            pConfigSetting.CreationDate.Modifiable = configSetting.CreationDate.Modifiable;
            pConfigSetting.CreationDate.NullPossible = configSetting.CreationDate.NullPossible;
            pConfigSetting.CreationDate.TimeValue = configSetting.CreationDate.TimeValue;
            pConfigSetting.CreationDate.DateValue = configSetting.CreationDate.DateValue;
            pConfigSetting.CreationDate.Value = configSetting.CreationDate.Value;
            // The three format patterns come from static members of Valraria.Data.MxDateTime
            // rather than from the record. Both date fields therefore report the same patterns.
            pConfigSetting.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pConfigSetting.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pConfigSetting.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pConfigSetting.CreationDate.Key = configSetting.CreationDate.Key;
            pConfigSetting.CreationDate.OptionListDefined = configSetting.CreationDate.OptionListDefined;
            pConfigSetting.CreationDate.OptionListExclusive = configSetting.CreationDate.OptionListExclusive;
            pConfigSetting.CreationDate.Mandatory = configSetting.CreationDate.Mandatory;
            pConfigSetting.CreationDate.OptionListId = configSetting.CreationDate.OptionListId;
            pConfigSetting.CreationDate.ResourceId = configSetting.CreationDate.ResourceId;
            pConfigSetting.CreationDate.FieldLabel = configSetting.CreationDate.FieldLabel;
            pConfigSetting.CreationDate.FieldName = configSetting.CreationDate.FieldName;
            pConfigSetting.CreationDate.Tag = configSetting.CreationDate.Tag;
            pConfigSetting.LastModifyDate.Modifiable = configSetting.LastModifyDate.Modifiable;
            pConfigSetting.LastModifyDate.NullPossible = configSetting.LastModifyDate.NullPossible;
            pConfigSetting.LastModifyDate.TimeValue = configSetting.LastModifyDate.TimeValue;
            pConfigSetting.LastModifyDate.DateValue = configSetting.LastModifyDate.DateValue;
            pConfigSetting.LastModifyDate.Value = configSetting.LastModifyDate.Value;
            pConfigSetting.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pConfigSetting.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pConfigSetting.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pConfigSetting.LastModifyDate.Key = configSetting.LastModifyDate.Key;
            pConfigSetting.LastModifyDate.OptionListDefined = configSetting.LastModifyDate.OptionListDefined;
            pConfigSetting.LastModifyDate.OptionListExclusive = configSetting.LastModifyDate.OptionListExclusive;
            pConfigSetting.LastModifyDate.Mandatory = configSetting.LastModifyDate.Mandatory;
            pConfigSetting.LastModifyDate.OptionListId = configSetting.LastModifyDate.OptionListId;
            pConfigSetting.LastModifyDate.ResourceId = configSetting.LastModifyDate.ResourceId;
            pConfigSetting.LastModifyDate.FieldLabel = configSetting.LastModifyDate.FieldLabel;
            pConfigSetting.LastModifyDate.FieldName = configSetting.LastModifyDate.FieldName;
            pConfigSetting.LastModifyDate.Tag = configSetting.LastModifyDate.Tag;
            pConfigSetting.IntegerValue.Modifiable = configSetting.IntegerValue.Modifiable;
            pConfigSetting.IntegerValue.Value = configSetting.IntegerValue.Value;
            pConfigSetting.IntegerValue.MaximumValue = configSetting.IntegerValue.MaximumValue;
            pConfigSetting.IntegerValue.MinimumValue = configSetting.IntegerValue.MinimumValue;
            pConfigSetting.IntegerValue.Key = configSetting.IntegerValue.Key;
            pConfigSetting.IntegerValue.OptionListDefined = configSetting.IntegerValue.OptionListDefined;
            pConfigSetting.IntegerValue.OptionListExclusive = configSetting.IntegerValue.OptionListExclusive;
            pConfigSetting.IntegerValue.Mandatory = configSetting.IntegerValue.Mandatory;
            pConfigSetting.IntegerValue.OptionListId = configSetting.IntegerValue.OptionListId;
            pConfigSetting.IntegerValue.ResourceId = configSetting.IntegerValue.ResourceId;
            pConfigSetting.IntegerValue.FieldLabel = configSetting.IntegerValue.FieldLabel;
            pConfigSetting.IntegerValue.FieldName = configSetting.IntegerValue.FieldName;
            pConfigSetting.IntegerValue.Tag = configSetting.IntegerValue.Tag;
            pConfigSetting.StringValue.MustBeUserOrGroupKey = configSetting.StringValue.MustBeUserOrGroupKey;
            pConfigSetting.StringValue.MustBeUserKey = configSetting.StringValue.MustBeUserKey;
            pConfigSetting.StringValue.MaximumCharacters = configSetting.StringValue.MaximumCharacters;
            pConfigSetting.StringValue.MinimumCharacters = configSetting.StringValue.MinimumCharacters;
            pConfigSetting.StringValue.Value = configSetting.StringValue.Value;
            pConfigSetting.StringValue.Key = configSetting.StringValue.Key;
            pConfigSetting.StringValue.OptionListDefined = configSetting.StringValue.OptionListDefined;
            pConfigSetting.StringValue.OptionListExclusive = configSetting.StringValue.OptionListExclusive;
            pConfigSetting.StringValue.Mandatory = configSetting.StringValue.Mandatory;
            pConfigSetting.StringValue.OptionListId = configSetting.StringValue.OptionListId;
            pConfigSetting.StringValue.ResourceId = configSetting.StringValue.ResourceId;
            pConfigSetting.StringValue.Modifiable = configSetting.StringValue.Modifiable;
            pConfigSetting.StringValue.FieldLabel = configSetting.StringValue.FieldLabel;
            pConfigSetting.StringValue.FieldName = configSetting.StringValue.FieldName;
            pConfigSetting.StringValue.Tag = configSetting.StringValue.Tag;
            // Unlike the inbound copy, this is unconditional. An empty or null owner on the record
            // is returned to the caller as is.
            pConfigSetting.OwnerAddressBook = configSetting.OwnerAddressBook;
            // The record-level Key is only ever copied outward, and nothing from the caller's Key
            // is sent into the insert.
            pConfigSetting.Key = configSetting.Key;
        } catch (MxException ex) {
            // Only MxException is handled here. Any other exception escapes the method and reaches
            // the client as a SOAP fault rather than through errMsg.
            flag = false;
            errMsg = new ErrorMessage();
            // Both Detail and Message are taken from the exception's own error properties, giving
            // the client the data layer's error text.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True after a completed insert and copy-back, or false with errMsg filled in when an
        // MxException was caught.
        return flag;
    }
}
