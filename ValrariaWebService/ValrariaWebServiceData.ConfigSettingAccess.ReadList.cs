/*
 * Two SOAP web methods on the partial web service class share one error contract: each returns
 * true with errMsg left null on success, and on an MxException returns false with errMsg carrying
 * the exception's detail and message. ConfigSettingAccessReadList takes the address book master,
 * creates a config-setting access object bound to the caller's login string, reads a filtered and
 * capped list through it, and copies each record property by property into a newly allocated
 * ConfigSetting array returned through the ref parameter. MxSearchStringMakeAND passes three
 * operands to the static MxSearchString.MakeAND helper and returns its string through the ref
 * parameter. Exceptions of any other type are not caught and leave the web method.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool ConfigSettingAccessReadList(
        string sLoginString,
        string sSearchString,
        int iMaxRecords,
        ref ConfigSetting[] ReturnValue,
        out ErrorMessage errMsg)
    {
        // Starts as success; only the catch block below sets it to false, so any path that
        // finishes the try returns true.
        bool functionReturnValue = true;
        // An out parameter has to be assigned on every path before returning; null here is how a
        // caller tells success, since only the catch block creates an ErrorMessage.
        errMsg = null;

        // The try covers the whole sequence, including getting the master and creating the access
        // object. An MxException thrown from any of these steps ends up in the same catch block.
        try
        {
            ConfigSettingList csList;
            // A fresh access object is created on every call and tied to this call's login string.
            // No access state is kept on the service between requests.
            AddressBookMaster ab = GetAddressBookMaster();
            ConfigSettingAccess csa = ab.CreateConfigSettingAccess(sLoginString);
            // This is set before ReadList so that it applies to the read below. The copy loop
            // still transfers whatever FieldLabel values the returned records hold.
            csa.PopulateFieldLabels = false;
            // The search string and record cap go straight to ReadList without checks here. Their
            // meaning for empty, null or zero values is whatever ReadList gives them.
            csList = csa.ReadList(sSearchString, iMaxRecords);
            // The array is sized to exactly the number of records read. Example: three records
            // give a three-slot array, and an empty list gives a zero-length array rather than
            // null, so a caller that gets true always gets a non-null array.
            ReturnValue = new ConfigSetting[csList.Count];

            // One pass per record keeps index i the same in the source list and the result array,
            // so result order matches the order ReadList returned.
            for (int i = 0; i < csList.Count; i++)
            {
                // Each slot gets a new ConfigSetting before its members are written. The
                // assignments below write into sub-members such as RecordId and ApplicationCode,
                // so the constructor must create those sub-objects, or the first assignment would
                // throw.
                ReturnValue[i] = new ConfigSetting();

                // RecordId has the numeric-field shape: Value, MaximumValue and MinimumValue,
                // followed by the shared metadata run from Key through Tag. Any property left out
                // of this list keeps the value the new ConfigSetting's constructor gave it.
                ReturnValue[i].RecordId.Value = csList[i].RecordId.Value;

                ReturnValue[i].RecordId.MaximumValue = csList[i].RecordId.MaximumValue;

                ReturnValue[i].RecordId.MinimumValue = csList[i].RecordId.MinimumValue;

                ReturnValue[i].RecordId.Key = csList[i].RecordId.Key;

                ReturnValue[i].RecordId.OptionListDefined = csList[i].RecordId.OptionListDefined;

                ReturnValue[i].RecordId.OptionListExclusive = csList[i].RecordId.OptionListExclusive;

                ReturnValue[i].RecordId.Mandatory = csList[i].RecordId.Mandatory;

                ReturnValue[i].RecordId.OptionListId = csList[i].RecordId.OptionListId;

                ReturnValue[i].RecordId.ResourceId = csList[i].RecordId.ResourceId;

                ReturnValue[i].RecordId.Modifiable = csList[i].RecordId.Modifiable;

                ReturnValue[i].RecordId.FieldLabel = csList[i].RecordId.FieldLabel;

                ReturnValue[i].RecordId.FieldName = csList[i].RecordId.FieldName;

                ReturnValue[i].RecordId.Tag = csList[i].RecordId.Tag;

                // ApplicationCode has the text-field shape, with 15 properties: the user/group key
                // constraints and character limits first, then Value and the same shared metadata
                // run from Key through Tag.
                ReturnValue[i].ApplicationCode.MustBeUserOrGroupKey = csList[i].ApplicationCode.MustBeUserOrGroupKey;

                ReturnValue[i].ApplicationCode.MustBeUserKey = csList[i].ApplicationCode.MustBeUserKey;

                ReturnValue[i].ApplicationCode.MaximumCharacters = csList[i].ApplicationCode.MaximumCharacters;

                ReturnValue[i].ApplicationCode.MinimumCharacters = csList[i].ApplicationCode.MinimumCharacters;

                ReturnValue[i].ApplicationCode.Value = csList[i].ApplicationCode.Value;

                ReturnValue[i].ApplicationCode.Key = csList[i].ApplicationCode.Key;

                ReturnValue[i].ApplicationCode.OptionListDefined = csList[i].ApplicationCode.OptionListDefined;

                ReturnValue[i].ApplicationCode.OptionListExclusive = csList[i].ApplicationCode.OptionListExclusive;

                ReturnValue[i].ApplicationCode.Mandatory = csList[i].ApplicationCode.Mandatory;

                ReturnValue[i].ApplicationCode.OptionListId = csList[i].ApplicationCode.OptionListId;

                ReturnValue[i].ApplicationCode.ResourceId = csList[i].ApplicationCode.ResourceId;

                ReturnValue[i].ApplicationCode.Modifiable = csList[i].ApplicationCode.Modifiable;

                ReturnValue[i].ApplicationCode.FieldLabel = csList[i].ApplicationCode.FieldLabel;

                ReturnValue[i].ApplicationCode.FieldName = csList[i].ApplicationCode.FieldName;

                ReturnValue[i].ApplicationCode.Tag = csList[i].ApplicationCode.Tag;

                // TaskCode is copied with the same 15 text-field properties, in the same order, as
                // ApplicationCode.
                ReturnValue[i].TaskCode.MustBeUserOrGroupKey = csList[i].TaskCode.MustBeUserOrGroupKey;

                ReturnValue[i].TaskCode.MustBeUserKey = csList[i].TaskCode.MustBeUserKey;

                ReturnValue[i].TaskCode.MaximumCharacters = csList[i].TaskCode.MaximumCharacters;

                ReturnValue[i].TaskCode.MinimumCharacters = csList[i].TaskCode.MinimumCharacters;

                ReturnValue[i].TaskCode.Value = csList[i].TaskCode.Value;

                ReturnValue[i].TaskCode.Key = csList[i].TaskCode.Key;

                ReturnValue[i].TaskCode.OptionListDefined = csList[i].TaskCode.OptionListDefined;

                ReturnValue[i].TaskCode.OptionListExclusive = csList[i].TaskCode.OptionListExclusive;

                ReturnValue[i].TaskCode.Mandatory = csList[i].TaskCode.Mandatory;

                ReturnValue[i].TaskCode.OptionListId = csList[i].TaskCode.OptionListId;

                ReturnValue[i].TaskCode.ResourceId = csList[i].TaskCode.ResourceId;

                ReturnValue[i].TaskCode.Modifiable = csList[i].TaskCode.Modifiable;

                ReturnValue[i].TaskCode.FieldLabel = csList[i].TaskCode.FieldLabel;

                ReturnValue[i].TaskCode.FieldName = csList[i].TaskCode.FieldName;

                ReturnValue[i].TaskCode.Tag = csList[i].TaskCode.Tag;

                // KeyCode uses the same 15-property text-field copy. A new property on the text
                // field type would need a line in each of the six text-field blocks.
                ReturnValue[i].KeyCode.MustBeUserOrGroupKey = csList[i].KeyCode.MustBeUserOrGroupKey;

                ReturnValue[i].KeyCode.MustBeUserKey = csList[i].KeyCode.MustBeUserKey;

                ReturnValue[i].KeyCode.MaximumCharacters = csList[i].KeyCode.MaximumCharacters;

                ReturnValue[i].KeyCode.MinimumCharacters = csList[i].KeyCode.MinimumCharacters;

                ReturnValue[i].KeyCode.Value = csList[i].KeyCode.Value;

                ReturnValue[i].KeyCode.Key = csList[i].KeyCode.Key;

                ReturnValue[i].KeyCode.OptionListDefined = csList[i].KeyCode.OptionListDefined;

                ReturnValue[i].KeyCode.OptionListExclusive = csList[i].KeyCode.OptionListExclusive;

                ReturnValue[i].KeyCode.Mandatory = csList[i].KeyCode.Mandatory;

                ReturnValue[i].KeyCode.OptionListId = csList[i].KeyCode.OptionListId;

                ReturnValue[i].KeyCode.ResourceId = csList[i].KeyCode.ResourceId;

                ReturnValue[i].KeyCode.Modifiable = csList[i].KeyCode.Modifiable;

                ReturnValue[i].KeyCode.FieldLabel = csList[i].KeyCode.FieldLabel;

                ReturnValue[i].KeyCode.FieldName = csList[i].KeyCode.FieldName;

                ReturnValue[i].KeyCode.Tag = csList[i].KeyCode.Tag;

                // SubKeyCode follows the same text-field pattern as KeyCode above.
                ReturnValue[i].SubKeyCode.MustBeUserOrGroupKey = csList[i].SubKeyCode.MustBeUserOrGroupKey;

                ReturnValue[i].SubKeyCode.MustBeUserKey = csList[i].SubKeyCode.MustBeUserKey;

                ReturnValue[i].SubKeyCode.MaximumCharacters = csList[i].SubKeyCode.MaximumCharacters;

                ReturnValue[i].SubKeyCode.MinimumCharacters = csList[i].SubKeyCode.MinimumCharacters;

                ReturnValue[i].SubKeyCode.Value = csList[i].SubKeyCode.Value;

                ReturnValue[i].SubKeyCode.Key = csList[i].SubKeyCode.Key;

                ReturnValue[i].SubKeyCode.OptionListDefined = csList[i].SubKeyCode.OptionListDefined;

                ReturnValue[i].SubKeyCode.OptionListExclusive = csList[i].SubKeyCode.OptionListExclusive;

                ReturnValue[i].SubKeyCode.Mandatory = csList[i].SubKeyCode.Mandatory;

                ReturnValue[i].SubKeyCode.OptionListId = csList[i].SubKeyCode.OptionListId;

                ReturnValue[i].SubKeyCode.ResourceId = csList[i].SubKeyCode.ResourceId;

                ReturnValue[i].SubKeyCode.Modifiable = csList[i].SubKeyCode.Modifiable;

                ReturnValue[i].SubKeyCode.FieldLabel = csList[i].SubKeyCode.FieldLabel;

                ReturnValue[i].SubKeyCode.FieldName = csList[i].SubKeyCode.FieldName;

                ReturnValue[i].SubKeyCode.Tag = csList[i].SubKeyCode.Tag;

                // KeyName is copied with the text-field pattern, character limits included.
                ReturnValue[i].KeyName.MustBeUserOrGroupKey = csList[i].KeyName.MustBeUserOrGroupKey;

                ReturnValue[i].KeyName.MustBeUserKey = csList[i].KeyName.MustBeUserKey;

                ReturnValue[i].KeyName.MaximumCharacters = csList[i].KeyName.MaximumCharacters;

                ReturnValue[i].KeyName.MinimumCharacters = csList[i].KeyName.MinimumCharacters;

                ReturnValue[i].KeyName.Value = csList[i].KeyName.Value;

                ReturnValue[i].KeyName.Key = csList[i].KeyName.Key;

                ReturnValue[i].KeyName.OptionListDefined = csList[i].KeyName.OptionListDefined;

                ReturnValue[i].KeyName.OptionListExclusive = csList[i].KeyName.OptionListExclusive;

                ReturnValue[i].KeyName.Mandatory = csList[i].KeyName.Mandatory;

                ReturnValue[i].KeyName.OptionListId = csList[i].KeyName.OptionListId;

                ReturnValue[i].KeyName.ResourceId = csList[i].KeyName.ResourceId;

                ReturnValue[i].KeyName.Modifiable = csList[i].KeyName.Modifiable;

                ReturnValue[i].KeyName.FieldLabel = csList[i].KeyName.FieldLabel;

                ReturnValue[i].KeyName.FieldName = csList[i].KeyName.FieldName;

                ReturnValue[i].KeyName.Tag = csList[i].KeyName.Tag;

                // KeyDescription is the last of the text fields copied with the 15-property
                // pattern.
                ReturnValue[i].KeyDescription.MustBeUserOrGroupKey = csList[i].KeyDescription.MustBeUserOrGroupKey;

                ReturnValue[i].KeyDescription.MustBeUserKey = csList[i].KeyDescription.MustBeUserKey;

                ReturnValue[i].KeyDescription.MaximumCharacters = csList[i].KeyDescription.MaximumCharacters;

                ReturnValue[i].KeyDescription.MinimumCharacters = csList[i].KeyDescription.MinimumCharacters;

                ReturnValue[i].KeyDescription.Value = csList[i].KeyDescription.Value;

                ReturnValue[i].KeyDescription.Key = csList[i].KeyDescription.Key;

                ReturnValue[i].KeyDescription.OptionListDefined = csList[i].KeyDescription.OptionListDefined;

                ReturnValue[i].KeyDescription.OptionListExclusive = csList[i].KeyDescription.OptionListExclusive;

                ReturnValue[i].KeyDescription.Mandatory = csList[i].KeyDescription.Mandatory;

                ReturnValue[i].KeyDescription.OptionListId = csList[i].KeyDescription.OptionListId;

                ReturnValue[i].KeyDescription.ResourceId = csList[i].KeyDescription.ResourceId;

                ReturnValue[i].KeyDescription.Modifiable = csList[i].KeyDescription.Modifiable;

                ReturnValue[i].KeyDescription.FieldLabel = csList[i].KeyDescription.FieldLabel;

                ReturnValue[i].KeyDescription.FieldName = csList[i].KeyDescription.FieldName;

                ReturnValue[i].KeyDescription.Tag = csList[i].KeyDescription.Tag;

                // Flag uses the numeric-field shape like RecordId: Value with its MaximumValue and
                // MinimumValue bounds, then the shared metadata.
                ReturnValue[i].Flag.Value = csList[i].Flag.Value;

                ReturnValue[i].Flag.MaximumValue = csList[i].Flag.MaximumValue;

                ReturnValue[i].Flag.MinimumValue = csList[i].Flag.MinimumValue;

                ReturnValue[i].Flag.Key = csList[i].Flag.Key;

                ReturnValue[i].Flag.OptionListDefined = csList[i].Flag.OptionListDefined;

                ReturnValue[i].Flag.OptionListExclusive = csList[i].Flag.OptionListExclusive;

                ReturnValue[i].Flag.Mandatory = csList[i].Flag.Mandatory;

                ReturnValue[i].Flag.OptionListId = csList[i].Flag.OptionListId;

                ReturnValue[i].Flag.ResourceId = csList[i].Flag.ResourceId;

                ReturnValue[i].Flag.Modifiable = csList[i].Flag.Modifiable;

                ReturnValue[i].Flag.FieldLabel = csList[i].Flag.FieldLabel;

                ReturnValue[i].Flag.FieldName = csList[i].Flag.FieldName;

                ReturnValue[i].Flag.Tag = csList[i].Flag.Tag;

                // CreationDate has the date-field shape. NullPossible, TimeValue, DateValue and
                // Value are copied from the record, and the three pattern properties that follow
                // are not.
                ReturnValue[i].CreationDate.NullPossible = csList[i].CreationDate.NullPossible;

                ReturnValue[i].CreationDate.TimeValue = csList[i].CreationDate.TimeValue;

                ReturnValue[i].CreationDate.DateValue = csList[i].CreationDate.DateValue;

                ReturnValue[i].CreationDate.Value = csList[i].CreationDate.Value;

                // The three patterns are read from static members of Valraria.Data.MxDateTime, not
                // from the record. Every returned element therefore carries the same patterns,
                // whatever the source record held.
                ReturnValue[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

                ReturnValue[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

                ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

                // After the patterns, the date field gets the same shared metadata run from Key
                // through Tag as the other field kinds.
                ReturnValue[i].CreationDate.Key = csList[i].CreationDate.Key;

                ReturnValue[i].CreationDate.OptionListDefined = csList[i].CreationDate.OptionListDefined;

                ReturnValue[i].CreationDate.OptionListExclusive = csList[i].CreationDate.OptionListExclusive;

                ReturnValue[i].CreationDate.Mandatory = csList[i].CreationDate.Mandatory;

                ReturnValue[i].CreationDate.OptionListId = csList[i].CreationDate.OptionListId;

                ReturnValue[i].CreationDate.ResourceId = csList[i].CreationDate.ResourceId;

                ReturnValue[i].CreationDate.Modifiable = csList[i].CreationDate.Modifiable;

                ReturnValue[i].CreationDate.FieldLabel = csList[i].CreationDate.FieldLabel;

                ReturnValue[i].CreationDate.FieldName = csList[i].CreationDate.FieldName;

                ReturnValue[i].CreationDate.Tag = csList[i].CreationDate.Tag;

                // LastModifyDate repeats the CreationDate sequence: value properties from the
                // record, patterns from the static MxDateTime members, then the metadata.
                ReturnValue[i].LastModifyDate.NullPossible = csList[i].LastModifyDate.NullPossible;

                ReturnValue[i].LastModifyDate.TimeValue = csList[i].LastModifyDate.TimeValue;

                ReturnValue[i].LastModifyDate.DateValue = csList[i].LastModifyDate.DateValue;

                ReturnValue[i].LastModifyDate.Value = csList[i].LastModifyDate.Value;

                // The patterns again come from the static MxDateTime members, so both date fields
                // of every element use the same format strings.
                ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

                ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

                ReturnValue[i].LastModifyDate.Key = csList[i].LastModifyDate.Key;

                ReturnValue[i].LastModifyDate.OptionListDefined = csList[i].LastModifyDate.OptionListDefined;

                ReturnValue[i].LastModifyDate.OptionListExclusive = csList[i].LastModifyDate.OptionListExclusive;

                ReturnValue[i].LastModifyDate.Mandatory = csList[i].LastModifyDate.Mandatory;

                ReturnValue[i].LastModifyDate.OptionListId = csList[i].LastModifyDate.OptionListId;

                ReturnValue[i].LastModifyDate.ResourceId = csList[i].LastModifyDate.ResourceId;

                ReturnValue[i].LastModifyDate.Modifiable = csList[i].LastModifyDate.Modifiable;

                ReturnValue[i].LastModifyDate.FieldLabel = csList[i].LastModifyDate.FieldLabel;

                ReturnValue[i].LastModifyDate.FieldName = csList[i].LastModifyDate.FieldName;

                ReturnValue[i].LastModifyDate.Tag = csList[i].LastModifyDate.Tag;

                // IntegerValue uses the numeric-field shape with Value and its MaximumValue and
                // MinimumValue bounds.
                ReturnValue[i].IntegerValue.Value = csList[i].IntegerValue.Value;

                ReturnValue[i].IntegerValue.MaximumValue = csList[i].IntegerValue.MaximumValue;

                ReturnValue[i].IntegerValue.MinimumValue = csList[i].IntegerValue.MinimumValue;

                ReturnValue[i].IntegerValue.Key = csList[i].IntegerValue.Key;

                ReturnValue[i].IntegerValue.OptionListDefined = csList[i].IntegerValue.OptionListDefined;

                ReturnValue[i].IntegerValue.OptionListExclusive = csList[i].IntegerValue.OptionListExclusive;

                ReturnValue[i].IntegerValue.Mandatory = csList[i].IntegerValue.Mandatory;

                ReturnValue[i].IntegerValue.OptionListId = csList[i].IntegerValue.OptionListId;

                ReturnValue[i].IntegerValue.ResourceId = csList[i].IntegerValue.ResourceId;

                ReturnValue[i].IntegerValue.Modifiable = csList[i].IntegerValue.Modifiable;

                ReturnValue[i].IntegerValue.FieldLabel = csList[i].IntegerValue.FieldLabel;

                ReturnValue[i].IntegerValue.FieldName = csList[i].IntegerValue.FieldName;

                ReturnValue[i].IntegerValue.Tag = csList[i].IntegerValue.Tag;

                // StringValue uses the 15-property text-field shape, with character limits and the
                // user/group key constraints.
                ReturnValue[i].StringValue.MustBeUserOrGroupKey = csList[i].StringValue.MustBeUserOrGroupKey;

                ReturnValue[i].StringValue.MustBeUserKey = csList[i].StringValue.MustBeUserKey;

                ReturnValue[i].StringValue.MaximumCharacters = csList[i].StringValue.MaximumCharacters;

                ReturnValue[i].StringValue.MinimumCharacters = csList[i].StringValue.MinimumCharacters;

                ReturnValue[i].StringValue.Value = csList[i].StringValue.Value;

                ReturnValue[i].StringValue.Key = csList[i].StringValue.Key;

                ReturnValue[i].StringValue.OptionListDefined = csList[i].StringValue.OptionListDefined;

                ReturnValue[i].StringValue.OptionListExclusive = csList[i].StringValue.OptionListExclusive;

                ReturnValue[i].StringValue.Mandatory = csList[i].StringValue.Mandatory;

                ReturnValue[i].StringValue.OptionListId = csList[i].StringValue.OptionListId;

                ReturnValue[i].StringValue.ResourceId = csList[i].StringValue.ResourceId;

                ReturnValue[i].StringValue.Modifiable = csList[i].StringValue.Modifiable;

                ReturnValue[i].StringValue.FieldLabel = csList[i].StringValue.FieldLabel;

                ReturnValue[i].StringValue.FieldName = csList[i].StringValue.FieldName;

                ReturnValue[i].StringValue.Tag = csList[i].StringValue.Tag;

                // OwnerAddressBook and Key are assigned whole, not property by property like the
                // field members above.
                ReturnValue[i].OwnerAddressBook = csList[i].OwnerAddressBook;

                ReturnValue[i].Key = csList[i].Key;

            }
        }
        catch (MxException exc)
        {
            // Any MxException thrown while the list is read or copied lands here. If it comes
            // partway through the loop, ReturnValue already points to the new array, and the slots
            // after the failing record are left unfilled.
            functionReturnValue = false;
            // An ErrorMessage is created only on failure, so a non-null errMsg always goes with a
            // false return value.
            errMsg = new ErrorMessage();
            // The exception's ErrorDetail and ErrorMessage are the only exception data passed back
            // to the caller.
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }

        // Returns true unless the catch block ran.
        return functionReturnValue;
    }

    /// <summary>
    /// Uses the same bool-plus-errMsg contract as ConfigSettingAccessReadList. The combined search
    /// string goes back through the ref parameter, and the value the caller passed in is
    /// overwritten only when MakeAND returns normally.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringMakeAND(
        string sOperand1,
        string sOperand2,
        string sOperand3,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        // Success is assumed first and cleared only in the catch block, as in the list method.
        bool functionReturnValue = true;
        // The out parameter is assigned before the try, so it has a value on every return path.
        errMsg = null;

        try
        {
            // All three operands go to the static MakeAND unchanged. Any handling of null or empty
            // operands is left to that helper.
            ReturnValue = MxSearchString.MakeAND(sOperand1, sOperand2, sOperand3);
        }
        catch (MxException exc)
        {
            // On an MxException, ReturnValue keeps whatever value the caller passed in, because
            // the assignment above never completed.
            functionReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }

        // Returns false only when the catch block ran. Any other exception type leaves the method
        // instead of being reported through errMsg.
        return functionReturnValue;
    }

}
