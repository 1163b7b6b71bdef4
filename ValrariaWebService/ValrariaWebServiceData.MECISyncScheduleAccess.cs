/*
 * Serves one SOAP operation that reads a filtered, size-limited list of sync schedule records
 * through the Valraria.Data library and returns them to the caller as an array of service-side
 * MECISyncSchedule objects. Control runs from the address book master to an access object bound to
 * the caller's login string, then to ReadList. A loop then copies every field of each library
 * record, property by property, into a freshly built output element. No state is kept on the class
 * between calls; all data lives in locals and in the ref and out parameters.
 */
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Returns true when the read and copy finish, and false only when the library throws
    /// MxException; any other exception propagates to the SOAP caller. ReturnValue is passed by
    /// ref, so on failure the caller keeps whatever array it sent in, or a partial one (see the
    /// note at ReturnValue = outputArray).
    /// </summary>
    [WebMethod]
    public bool MECISyncScheduleAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref MECISyncSchedule[] ReturnValue, out ErrorMessage errMsg)
    {
        // Declared without a value and assigned only inside the try. It is never read after the
        // try, so the compiler's definite-assignment rule holds even when ReadList throws before
        // the allocation.
        MECISyncSchedule[] outputArray;
        // Starts true and is changed only by the MxException handler, so any run that reaches the
        // return without entering that handler reports success, however many records came back.
        bool b_returnValue = true;
        // C# requires an out parameter to be assigned before a normal return. Assigning it here,
        // ahead of the try, covers the success path and leaves the handler free to replace it.
        errMsg = null;
        try
        {

            // Fetched inside the try, so an MxException raised while obtaining the master is
            // reported through errMsg in the same way as a failure during the read. In that case
            // ReturnValue is never assigned and the caller's array is left as sent.
            AddressBookMaster abm = GetAddressBookMaster();
            // sLoginString is passed through unchanged; this method does no check of its own on
            // it. The access object is held only in a local and is not stored on the class, so the
            // flag set on it below is used only for the read made here.
            MECISyncScheduleAccess access = abm.CreateMECISyncScheduleAccess(sLoginString);
            // Field labels are not requested from the library for this read. The FieldLabel values
            // copied below reflect whatever the library returns with this flag off.
            access.PopulateFieldLabels = false;
            // iMaxRecords is passed straight to the library with no range check here. How zero or
            // a negative value is treated, and how sSearchString is parsed, are up to ReadList.
            MECISyncScheduleList objLinks = access.ReadList(sSearchString, iMaxRecords);
            // The output array is sized from the library's result count, so an empty result yields
            // a zero-length array rather than null, and the method still returns true.
            outputArray = new MECISyncSchedule[objLinks.Count];
            // ReturnValue is set before the loop fills the array. If an MxException is thrown
            // partway through the copy, the caller still receives this array, with the remaining
            // slots left null. Moving this line after the loop changes that behaviour.
            ReturnValue = outputArray;
            // The bound re-reads objLinks.Count on each pass, which is the same count used to size
            // outputArray. For a list of 3, the loop fills slots 0, 1 and 2 and then stops, so
            // every slot is written exactly once unless an exception ends the loop early.
            for (int i = 0; i < objLinks.Count; i++)
            {
                // Each element is created fresh and its sub-fields are then written one by one.
                // This relies on the MECISyncSchedule constructor giving every nested field object
                // (RecordId, Personal, and so on) a non-null instance; otherwise these assignments
                // would throw NullReferenceException, which the catch below does not handle.
                outputArray[i] = new MECISyncSchedule();

                // Every value and metadata property is copied field by field into the service-side
                // type, so only the properties listed here reach the SOAP client. A property added
                // to the library type is not returned until a line for it is added in this block.
                outputArray[i].RecordId.Value = objLinks[i].RecordId.Value;
                // The range bounds are copied as the library reports them. Nothing here checks
                // that MinimumValue is at most MaximumValue or that Value lies between them, so
                // the client receives exactly the values the library holds.
                outputArray[i].RecordId.MaximumValue = objLinks[i].RecordId.MaximumValue;
                outputArray[i].RecordId.MinimumValue = objLinks[i].RecordId.MinimumValue;
                // This Key belongs to the RecordId field object. It is distinct from the
                // record-level Key assigned at the end of the loop body.
                outputArray[i].RecordId.Key = objLinks[i].RecordId.Key;
                // OptionListDefined, OptionListExclusive and OptionListId are copied as three
                // independent values. No consistency between them is enforced here, so the client
                // sees exactly the combination the library holds.
                outputArray[i].RecordId.OptionListDefined = objLinks[i].RecordId.OptionListDefined;
                outputArray[i].RecordId.OptionListExclusive = objLinks[i].RecordId.OptionListExclusive;
                outputArray[i].RecordId.Mandatory = objLinks[i].RecordId.Mandatory;
                outputArray[i].RecordId.OptionListId = objLinks[i].RecordId.OptionListId;
                outputArray[i].RecordId.ResourceId = objLinks[i].RecordId.ResourceId;
                // Modifiable and Mandatory are passed along as metadata only. This read method
                // never acts on them; they matter only to whoever receives the array.
                outputArray[i].RecordId.Modifiable = objLinks[i].RecordId.Modifiable;
                outputArray[i].RecordId.FieldLabel = objLinks[i].RecordId.FieldLabel;
                outputArray[i].RecordId.FieldName = objLinks[i].RecordId.FieldName;
                outputArray[i].RecordId.Tag = objLinks[i].RecordId.Tag;
                // Personal repeats the same thirteen assignments, in the same order, as RecordId.
                // Each numeric-style block (RecordId, Personal, Enabled, RecurType, RecurDataInt)
                // follows this pattern, so the five blocks make 65 assignments per record.
                outputArray[i].Personal.Value = objLinks[i].Personal.Value;
                outputArray[i].Personal.MaximumValue = objLinks[i].Personal.MaximumValue;
                outputArray[i].Personal.MinimumValue = objLinks[i].Personal.MinimumValue;
                outputArray[i].Personal.Key = objLinks[i].Personal.Key;
                outputArray[i].Personal.OptionListDefined = objLinks[i].Personal.OptionListDefined;
                outputArray[i].Personal.OptionListExclusive = objLinks[i].Personal.OptionListExclusive;
                outputArray[i].Personal.Mandatory = objLinks[i].Personal.Mandatory;
                outputArray[i].Personal.OptionListId = objLinks[i].Personal.OptionListId;
                outputArray[i].Personal.ResourceId = objLinks[i].Personal.ResourceId;
                outputArray[i].Personal.Modifiable = objLinks[i].Personal.Modifiable;
                outputArray[i].Personal.FieldLabel = objLinks[i].Personal.FieldLabel;
                outputArray[i].Personal.FieldName = objLinks[i].Personal.FieldName;
                outputArray[i].Personal.Tag = objLinks[i].Personal.Tag;
                // Enabled is copied exactly like the numeric fields, with its value, range bounds
                // and the shared metadata. Its Value is not interpreted here, so whatever form the
                // library uses passes straight through.
                outputArray[i].Enabled.Value = objLinks[i].Enabled.Value;
                outputArray[i].Enabled.MaximumValue = objLinks[i].Enabled.MaximumValue;
                outputArray[i].Enabled.MinimumValue = objLinks[i].Enabled.MinimumValue;
                outputArray[i].Enabled.Key = objLinks[i].Enabled.Key;
                outputArray[i].Enabled.OptionListDefined = objLinks[i].Enabled.OptionListDefined;
                outputArray[i].Enabled.OptionListExclusive = objLinks[i].Enabled.OptionListExclusive;
                outputArray[i].Enabled.Mandatory = objLinks[i].Enabled.Mandatory;
                outputArray[i].Enabled.OptionListId = objLinks[i].Enabled.OptionListId;
                outputArray[i].Enabled.ResourceId = objLinks[i].Enabled.ResourceId;
                outputArray[i].Enabled.Modifiable = objLinks[i].Enabled.Modifiable;
                outputArray[i].Enabled.FieldLabel = objLinks[i].Enabled.FieldLabel;
                outputArray[i].Enabled.FieldName = objLinks[i].Enabled.FieldName;
                outputArray[i].Enabled.Tag = objLinks[i].Enabled.Tag;
                // RecurType uses the same thirteen-property copy. Its value is not compared with
                // RecurDataInt or RecurDataDate here, so any pairing of recurrence type and
                // recurrence data that the library returns is forwarded as is.
                outputArray[i].RecurType.Value = objLinks[i].RecurType.Value;
                outputArray[i].RecurType.MaximumValue = objLinks[i].RecurType.MaximumValue;
                outputArray[i].RecurType.MinimumValue = objLinks[i].RecurType.MinimumValue;
                outputArray[i].RecurType.Key = objLinks[i].RecurType.Key;
                outputArray[i].RecurType.OptionListDefined = objLinks[i].RecurType.OptionListDefined;
                outputArray[i].RecurType.OptionListExclusive = objLinks[i].RecurType.OptionListExclusive;
                outputArray[i].RecurType.Mandatory = objLinks[i].RecurType.Mandatory;
                outputArray[i].RecurType.OptionListId = objLinks[i].RecurType.OptionListId;
                outputArray[i].RecurType.ResourceId = objLinks[i].RecurType.ResourceId;
                outputArray[i].RecurType.Modifiable = objLinks[i].RecurType.Modifiable;
                outputArray[i].RecurType.FieldLabel = objLinks[i].RecurType.FieldLabel;
                outputArray[i].RecurType.FieldName = objLinks[i].RecurType.FieldName;
                outputArray[i].RecurType.Tag = objLinks[i].RecurType.Tag;
                // RecurDataInt is the last numeric-style block. After it the field shapes change:
                // the date block carries no range bounds, and the string blocks carry character
                // limits instead.
                outputArray[i].RecurDataInt.Value = objLinks[i].RecurDataInt.Value;
                outputArray[i].RecurDataInt.MaximumValue = objLinks[i].RecurDataInt.MaximumValue;
                outputArray[i].RecurDataInt.MinimumValue = objLinks[i].RecurDataInt.MinimumValue;
                outputArray[i].RecurDataInt.Key = objLinks[i].RecurDataInt.Key;
                outputArray[i].RecurDataInt.OptionListDefined = objLinks[i].RecurDataInt.OptionListDefined;
                outputArray[i].RecurDataInt.OptionListExclusive = objLinks[i].RecurDataInt.OptionListExclusive;
                outputArray[i].RecurDataInt.Mandatory = objLinks[i].RecurDataInt.Mandatory;
                outputArray[i].RecurDataInt.OptionListId = objLinks[i].RecurDataInt.OptionListId;
                outputArray[i].RecurDataInt.ResourceId = objLinks[i].RecurDataInt.ResourceId;
                outputArray[i].RecurDataInt.Modifiable = objLinks[i].RecurDataInt.Modifiable;
                outputArray[i].RecurDataInt.FieldLabel = objLinks[i].RecurDataInt.FieldLabel;
                outputArray[i].RecurDataInt.FieldName = objLinks[i].RecurDataInt.FieldName;
                outputArray[i].RecurDataInt.Tag = objLinks[i].RecurDataInt.Tag;
                // The date field adds NullPossible, separate date and time parts, and the combined
                // Value, alongside the shared metadata copied for the other fields.
                outputArray[i].RecurDataDate.NullPossible = objLinks[i].RecurDataDate.NullPossible;
                // TimeValue, DateValue and Value are each read from the source record separately.
                // The output therefore holds the library's own three values, not parts that this
                // method split or recombined.
                outputArray[i].RecurDataDate.TimeValue = objLinks[i].RecurDataDate.TimeValue;
                outputArray[i].RecurDataDate.DateValue = objLinks[i].RecurDataDate.DateValue;
                outputArray[i].RecurDataDate.Value = objLinks[i].RecurDataDate.Value;
                // The three pattern strings come from the static MxDateTime, not from the source
                // record, so every returned schedule carries the same format patterns.
                outputArray[i].RecurDataDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                outputArray[i].RecurDataDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                outputArray[i].RecurDataDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                // After the patterns, the date block resumes the ten shared metadata properties
                // from Key to Tag. No MaximumValue or MinimumValue is copied for this field, which
                // gives seventeen assignments in all instead of thirteen.
                outputArray[i].RecurDataDate.Key = objLinks[i].RecurDataDate.Key;
                outputArray[i].RecurDataDate.OptionListDefined = objLinks[i].RecurDataDate.OptionListDefined;
                outputArray[i].RecurDataDate.OptionListExclusive = objLinks[i].RecurDataDate.OptionListExclusive;
                outputArray[i].RecurDataDate.Mandatory = objLinks[i].RecurDataDate.Mandatory;
                outputArray[i].RecurDataDate.OptionListId = objLinks[i].RecurDataDate.OptionListId;
                outputArray[i].RecurDataDate.ResourceId = objLinks[i].RecurDataDate.ResourceId;
                outputArray[i].RecurDataDate.Modifiable = objLinks[i].RecurDataDate.Modifiable;
                outputArray[i].RecurDataDate.FieldLabel = objLinks[i].RecurDataDate.FieldLabel;
                outputArray[i].RecurDataDate.FieldName = objLinks[i].RecurDataDate.FieldName;
                outputArray[i].RecurDataDate.Tag = objLinks[i].RecurDataDate.Tag;
                // String-valued fields add character limits and the user/group key flags on top of
                // the shared metadata that the numeric fields carry.
                outputArray[i].MaxExtraInfo.MustBeUserOrGroupKey = objLinks[i].MaxExtraInfo.MustBeUserOrGroupKey;
                // MustBeUserOrGroupKey and MustBeUserKey are copied as separate flags. This method
                // never checks Value against either of them; the flags are only forwarded.
                outputArray[i].MaxExtraInfo.MustBeUserKey = objLinks[i].MaxExtraInfo.MustBeUserKey;
                // MaximumCharacters and MinimumCharacters are metadata only here. A Value of 50
                // characters against a limit of 40 is neither trimmed nor rejected by this method.
                outputArray[i].MaxExtraInfo.MaximumCharacters = objLinks[i].MaxExtraInfo.MaximumCharacters;
                outputArray[i].MaxExtraInfo.MinimumCharacters = objLinks[i].MaxExtraInfo.MinimumCharacters;
                outputArray[i].MaxExtraInfo.Value = objLinks[i].MaxExtraInfo.Value;
                // From Key onward, the string block matches the tail of the numeric blocks. Each
                // string field therefore takes fifteen assignments: four string-specific ones,
                // Value, and the ten shared metadata properties.
                outputArray[i].MaxExtraInfo.Key = objLinks[i].MaxExtraInfo.Key;
                outputArray[i].MaxExtraInfo.OptionListDefined = objLinks[i].MaxExtraInfo.OptionListDefined;
                outputArray[i].MaxExtraInfo.OptionListExclusive = objLinks[i].MaxExtraInfo.OptionListExclusive;
                outputArray[i].MaxExtraInfo.Mandatory = objLinks[i].MaxExtraInfo.Mandatory;
                outputArray[i].MaxExtraInfo.OptionListId = objLinks[i].MaxExtraInfo.OptionListId;
                outputArray[i].MaxExtraInfo.ResourceId = objLinks[i].MaxExtraInfo.ResourceId;
                outputArray[i].MaxExtraInfo.Modifiable = objLinks[i].MaxExtraInfo.Modifiable;
                outputArray[i].MaxExtraInfo.FieldLabel = objLinks[i].MaxExtraInfo.FieldLabel;
                outputArray[i].MaxExtraInfo.FieldName = objLinks[i].MaxExtraInfo.FieldName;
                outputArray[i].MaxExtraInfo.Tag = objLinks[i].MaxExtraInfo.Tag;
                // ExtType opens a run of four string fields (ExtType, ExtDbName, ExtExtraInfo and
                // ExtDbUserId). Each is copied with the same fifteen assignments, in the same
                // order as MaxExtraInfo.
                outputArray[i].ExtType.MustBeUserOrGroupKey = objLinks[i].ExtType.MustBeUserOrGroupKey;
                outputArray[i].ExtType.MustBeUserKey = objLinks[i].ExtType.MustBeUserKey;
                outputArray[i].ExtType.MaximumCharacters = objLinks[i].ExtType.MaximumCharacters;
                outputArray[i].ExtType.MinimumCharacters = objLinks[i].ExtType.MinimumCharacters;
                outputArray[i].ExtType.Value = objLinks[i].ExtType.Value;
                outputArray[i].ExtType.Key = objLinks[i].ExtType.Key;
                outputArray[i].ExtType.OptionListDefined = objLinks[i].ExtType.OptionListDefined;
                outputArray[i].ExtType.OptionListExclusive = objLinks[i].ExtType.OptionListExclusive;
                outputArray[i].ExtType.Mandatory = objLinks[i].ExtType.Mandatory;
                outputArray[i].ExtType.OptionListId = objLinks[i].ExtType.OptionListId;
                outputArray[i].ExtType.ResourceId = objLinks[i].ExtType.ResourceId;
                outputArray[i].ExtType.Modifiable = objLinks[i].ExtType.Modifiable;
                outputArray[i].ExtType.FieldLabel = objLinks[i].ExtType.FieldLabel;
                outputArray[i].ExtType.FieldName = objLinks[i].ExtType.FieldName;
                outputArray[i].ExtType.Tag = objLinks[i].ExtType.Tag;
                // ExtDbName follows the same fifteen-step pattern. Because the order is identical
                // across blocks, any two blocks can be compared line by line when a property is
                // added or renamed.
                outputArray[i].ExtDbName.MustBeUserOrGroupKey = objLinks[i].ExtDbName.MustBeUserOrGroupKey;
                outputArray[i].ExtDbName.MustBeUserKey = objLinks[i].ExtDbName.MustBeUserKey;
                outputArray[i].ExtDbName.MaximumCharacters = objLinks[i].ExtDbName.MaximumCharacters;
                outputArray[i].ExtDbName.MinimumCharacters = objLinks[i].ExtDbName.MinimumCharacters;
                outputArray[i].ExtDbName.Value = objLinks[i].ExtDbName.Value;
                outputArray[i].ExtDbName.Key = objLinks[i].ExtDbName.Key;
                outputArray[i].ExtDbName.OptionListDefined = objLinks[i].ExtDbName.OptionListDefined;
                outputArray[i].ExtDbName.OptionListExclusive = objLinks[i].ExtDbName.OptionListExclusive;
                outputArray[i].ExtDbName.Mandatory = objLinks[i].ExtDbName.Mandatory;
                outputArray[i].ExtDbName.OptionListId = objLinks[i].ExtDbName.OptionListId;
                outputArray[i].ExtDbName.ResourceId = objLinks[i].ExtDbName.ResourceId;
                outputArray[i].ExtDbName.Modifiable = objLinks[i].ExtDbName.Modifiable;
                outputArray[i].ExtDbName.FieldLabel = objLinks[i].ExtDbName.FieldLabel;
                outputArray[i].ExtDbName.FieldName = objLinks[i].ExtDbName.FieldName;
                outputArray[i].ExtDbName.Tag = objLinks[i].ExtDbName.Tag;
                outputArray[i].ExtExtraInfo.MustBeUserOrGroupKey = objLinks[i].ExtExtraInfo.MustBeUserOrGroupKey;
                outputArray[i].ExtExtraInfo.MustBeUserKey = objLinks[i].ExtExtraInfo.MustBeUserKey;
                outputArray[i].ExtExtraInfo.MaximumCharacters = objLinks[i].ExtExtraInfo.MaximumCharacters;
                outputArray[i].ExtExtraInfo.MinimumCharacters = objLinks[i].ExtExtraInfo.MinimumCharacters;
                outputArray[i].ExtExtraInfo.Value = objLinks[i].ExtExtraInfo.Value;
                outputArray[i].ExtExtraInfo.Key = objLinks[i].ExtExtraInfo.Key;
                outputArray[i].ExtExtraInfo.OptionListDefined = objLinks[i].ExtExtraInfo.OptionListDefined;
                outputArray[i].ExtExtraInfo.OptionListExclusive = objLinks[i].ExtExtraInfo.OptionListExclusive;
                outputArray[i].ExtExtraInfo.Mandatory = objLinks[i].ExtExtraInfo.Mandatory;
                outputArray[i].ExtExtraInfo.OptionListId = objLinks[i].ExtExtraInfo.OptionListId;
                outputArray[i].ExtExtraInfo.ResourceId = objLinks[i].ExtExtraInfo.ResourceId;
                outputArray[i].ExtExtraInfo.Modifiable = objLinks[i].ExtExtraInfo.Modifiable;
                outputArray[i].ExtExtraInfo.FieldLabel = objLinks[i].ExtExtraInfo.FieldLabel;
                outputArray[i].ExtExtraInfo.FieldName = objLinks[i].ExtExtraInfo.FieldName;
                outputArray[i].ExtExtraInfo.Tag = objLinks[i].ExtExtraInfo.Tag;
                // ExtDbUserId is copied like the other string fields. None of these values is
                // trimmed, normalised or looked up here, so the method stays a pure field-by-field
                // transfer.
                outputArray[i].ExtDbUserId.MustBeUserOrGroupKey = objLinks[i].ExtDbUserId.MustBeUserOrGroupKey;
                outputArray[i].ExtDbUserId.MustBeUserKey = objLinks[i].ExtDbUserId.MustBeUserKey;
                outputArray[i].ExtDbUserId.MaximumCharacters = objLinks[i].ExtDbUserId.MaximumCharacters;
                outputArray[i].ExtDbUserId.MinimumCharacters = objLinks[i].ExtDbUserId.MinimumCharacters;
                outputArray[i].ExtDbUserId.Value = objLinks[i].ExtDbUserId.Value;
                outputArray[i].ExtDbUserId.Key = objLinks[i].ExtDbUserId.Key;
                outputArray[i].ExtDbUserId.OptionListDefined = objLinks[i].ExtDbUserId.OptionListDefined;
                outputArray[i].ExtDbUserId.OptionListExclusive = objLinks[i].ExtDbUserId.OptionListExclusive;
                outputArray[i].ExtDbUserId.Mandatory = objLinks[i].ExtDbUserId.Mandatory;
                outputArray[i].ExtDbUserId.OptionListId = objLinks[i].ExtDbUserId.OptionListId;
                outputArray[i].ExtDbUserId.ResourceId = objLinks[i].ExtDbUserId.ResourceId;
                outputArray[i].ExtDbUserId.Modifiable = objLinks[i].ExtDbUserId.Modifiable;
                outputArray[i].ExtDbUserId.FieldLabel = objLinks[i].ExtDbUserId.FieldLabel;
                outputArray[i].ExtDbUserId.FieldName = objLinks[i].ExtDbUserId.FieldName;
                outputArray[i].ExtDbUserId.Tag = objLinks[i].ExtDbUserId.Tag;
                // ExtDbPassword has the same fifteen-property shape. Its character limits and key
                // flags are copied ahead of its Value, exactly as for the other string fields.
                outputArray[i].ExtDbPassword.MustBeUserOrGroupKey = objLinks[i].ExtDbPassword.MustBeUserOrGroupKey;
                outputArray[i].ExtDbPassword.MustBeUserKey = objLinks[i].ExtDbPassword.MustBeUserKey;
                outputArray[i].ExtDbPassword.MaximumCharacters = objLinks[i].ExtDbPassword.MaximumCharacters;
                outputArray[i].ExtDbPassword.MinimumCharacters = objLinks[i].ExtDbPassword.MinimumCharacters;
                // The stored password value is copied into the response as-is, like every other
                // string field.
                outputArray[i].ExtDbPassword.Value = objLinks[i].ExtDbPassword.Value;
                // The remaining ten assignments for this field are the shared metadata, so the
                // block totals fifteen, like every other string field.
                outputArray[i].ExtDbPassword.Key = objLinks[i].ExtDbPassword.Key;
                outputArray[i].ExtDbPassword.OptionListDefined = objLinks[i].ExtDbPassword.OptionListDefined;
                outputArray[i].ExtDbPassword.OptionListExclusive = objLinks[i].ExtDbPassword.OptionListExclusive;
                outputArray[i].ExtDbPassword.Mandatory = objLinks[i].ExtDbPassword.Mandatory;
                outputArray[i].ExtDbPassword.OptionListId = objLinks[i].ExtDbPassword.OptionListId;
                outputArray[i].ExtDbPassword.ResourceId = objLinks[i].ExtDbPassword.ResourceId;
                outputArray[i].ExtDbPassword.Modifiable = objLinks[i].ExtDbPassword.Modifiable;
                outputArray[i].ExtDbPassword.FieldLabel = objLinks[i].ExtDbPassword.FieldLabel;
                outputArray[i].ExtDbPassword.FieldName = objLinks[i].ExtDbPassword.FieldName;
                outputArray[i].ExtDbPassword.Tag = objLinks[i].ExtDbPassword.Tag;
                // SyncTable, SyncCriteria and SyncCriteriaExt form the next three string blocks.
                // Their values are forwarded untouched, so any syntax they follow is left for the
                // library or the client to interpret.
                outputArray[i].SyncTable.MustBeUserOrGroupKey = objLinks[i].SyncTable.MustBeUserOrGroupKey;
                outputArray[i].SyncTable.MustBeUserKey = objLinks[i].SyncTable.MustBeUserKey;
                outputArray[i].SyncTable.MaximumCharacters = objLinks[i].SyncTable.MaximumCharacters;
                outputArray[i].SyncTable.MinimumCharacters = objLinks[i].SyncTable.MinimumCharacters;
                outputArray[i].SyncTable.Value = objLinks[i].SyncTable.Value;
                outputArray[i].SyncTable.Key = objLinks[i].SyncTable.Key;
                outputArray[i].SyncTable.OptionListDefined = objLinks[i].SyncTable.OptionListDefined;
                outputArray[i].SyncTable.OptionListExclusive = objLinks[i].SyncTable.OptionListExclusive;
                outputArray[i].SyncTable.Mandatory = objLinks[i].SyncTable.Mandatory;
                outputArray[i].SyncTable.OptionListId = objLinks[i].SyncTable.OptionListId;
                outputArray[i].SyncTable.ResourceId = objLinks[i].SyncTable.ResourceId;
                outputArray[i].SyncTable.Modifiable = objLinks[i].SyncTable.Modifiable;
                outputArray[i].SyncTable.FieldLabel = objLinks[i].SyncTable.FieldLabel;
                outputArray[i].SyncTable.FieldName = objLinks[i].SyncTable.FieldName;
                outputArray[i].SyncTable.Tag = objLinks[i].SyncTable.Tag;
                // SyncCriteria copies the same fifteen properties. Each line names its field
                // explicitly, so renaming a field in either type needs a matching change in all
                // fifteen lines of its block.
                outputArray[i].SyncCriteria.MustBeUserOrGroupKey = objLinks[i].SyncCriteria.MustBeUserOrGroupKey;
                outputArray[i].SyncCriteria.MustBeUserKey = objLinks[i].SyncCriteria.MustBeUserKey;
                outputArray[i].SyncCriteria.MaximumCharacters = objLinks[i].SyncCriteria.MaximumCharacters;
                outputArray[i].SyncCriteria.MinimumCharacters = objLinks[i].SyncCriteria.MinimumCharacters;
                outputArray[i].SyncCriteria.Value = objLinks[i].SyncCriteria.Value;
                outputArray[i].SyncCriteria.Key = objLinks[i].SyncCriteria.Key;
                outputArray[i].SyncCriteria.OptionListDefined = objLinks[i].SyncCriteria.OptionListDefined;
                outputArray[i].SyncCriteria.OptionListExclusive = objLinks[i].SyncCriteria.OptionListExclusive;
                outputArray[i].SyncCriteria.Mandatory = objLinks[i].SyncCriteria.Mandatory;
                outputArray[i].SyncCriteria.OptionListId = objLinks[i].SyncCriteria.OptionListId;
                outputArray[i].SyncCriteria.ResourceId = objLinks[i].SyncCriteria.ResourceId;
                outputArray[i].SyncCriteria.Modifiable = objLinks[i].SyncCriteria.Modifiable;
                outputArray[i].SyncCriteria.FieldLabel = objLinks[i].SyncCriteria.FieldLabel;
                outputArray[i].SyncCriteria.FieldName = objLinks[i].SyncCriteria.FieldName;
                outputArray[i].SyncCriteria.Tag = objLinks[i].SyncCriteria.Tag;
                // SyncCriteriaExt is copied independently of SyncCriteria; this method does not
                // combine or order the two values.
                outputArray[i].SyncCriteriaExt.MustBeUserOrGroupKey = objLinks[i].SyncCriteriaExt.MustBeUserOrGroupKey;
                outputArray[i].SyncCriteriaExt.MustBeUserKey = objLinks[i].SyncCriteriaExt.MustBeUserKey;
                outputArray[i].SyncCriteriaExt.MaximumCharacters = objLinks[i].SyncCriteriaExt.MaximumCharacters;
                outputArray[i].SyncCriteriaExt.MinimumCharacters = objLinks[i].SyncCriteriaExt.MinimumCharacters;
                outputArray[i].SyncCriteriaExt.Value = objLinks[i].SyncCriteriaExt.Value;
                outputArray[i].SyncCriteriaExt.Key = objLinks[i].SyncCriteriaExt.Key;
                outputArray[i].SyncCriteriaExt.OptionListDefined = objLinks[i].SyncCriteriaExt.OptionListDefined;
                outputArray[i].SyncCriteriaExt.OptionListExclusive = objLinks[i].SyncCriteriaExt.OptionListExclusive;
                outputArray[i].SyncCriteriaExt.Mandatory = objLinks[i].SyncCriteriaExt.Mandatory;
                outputArray[i].SyncCriteriaExt.OptionListId = objLinks[i].SyncCriteriaExt.OptionListId;
                outputArray[i].SyncCriteriaExt.ResourceId = objLinks[i].SyncCriteriaExt.ResourceId;
                outputArray[i].SyncCriteriaExt.Modifiable = objLinks[i].SyncCriteriaExt.Modifiable;
                outputArray[i].SyncCriteriaExt.FieldLabel = objLinks[i].SyncCriteriaExt.FieldLabel;
                outputArray[i].SyncCriteriaExt.FieldName = objLinks[i].SyncCriteriaExt.FieldName;
                outputArray[i].SyncCriteriaExt.Tag = objLinks[i].SyncCriteriaExt.Tag;
                // MaxUserId is the tenth and last string block. Per record, the copy takes ten
                // string blocks at fifteen assignments, five numeric blocks at thirteen, the date
                // block at seventeen and the two whole-value copies below. That makes 234
                // assignments per record, so a read of 3 records performs 702.
                outputArray[i].MaxUserId.MustBeUserOrGroupKey = objLinks[i].MaxUserId.MustBeUserOrGroupKey;
                outputArray[i].MaxUserId.MustBeUserKey = objLinks[i].MaxUserId.MustBeUserKey;
                outputArray[i].MaxUserId.MaximumCharacters = objLinks[i].MaxUserId.MaximumCharacters;
                outputArray[i].MaxUserId.MinimumCharacters = objLinks[i].MaxUserId.MinimumCharacters;
                outputArray[i].MaxUserId.Value = objLinks[i].MaxUserId.Value;
                outputArray[i].MaxUserId.Key = objLinks[i].MaxUserId.Key;
                outputArray[i].MaxUserId.OptionListDefined = objLinks[i].MaxUserId.OptionListDefined;
                outputArray[i].MaxUserId.OptionListExclusive = objLinks[i].MaxUserId.OptionListExclusive;
                outputArray[i].MaxUserId.Mandatory = objLinks[i].MaxUserId.Mandatory;
                outputArray[i].MaxUserId.OptionListId = objLinks[i].MaxUserId.OptionListId;
                outputArray[i].MaxUserId.ResourceId = objLinks[i].MaxUserId.ResourceId;
                outputArray[i].MaxUserId.Modifiable = objLinks[i].MaxUserId.Modifiable;
                outputArray[i].MaxUserId.FieldLabel = objLinks[i].MaxUserId.FieldLabel;
                outputArray[i].MaxUserId.FieldName = objLinks[i].MaxUserId.FieldName;
                outputArray[i].MaxUserId.Tag = objLinks[i].MaxUserId.Tag;
                // OwnerAddressBook and Key are copied as whole values rather than by property, so
                // how they are serialised depends on their own types.
                outputArray[i].OwnerAddressBook = objLinks[i].OwnerAddressBook;
                // This is the last write for element i. If an MxException interrupts the body
                // before this line, slot i keeps a partly filled object, while only the later
                // slots stay null.
                outputArray[i].Key = objLinks[i].Key;

            }
        }
        catch (MxException ex)
        {
            // Only MxException is turned into a false return with an ErrorMessage. On the success
            // path errMsg stays null, since it was cleared at the start.
            b_returnValue = false;
            // A new ErrorMessage is built for each failure, and only on this path. errMsg is
            // therefore non-null exactly when the method returns false.
            errMsg = new ErrorMessage();
            // Only the library's ErrorDetail and ErrorMessage strings are passed on, not the
            // exception object itself, so these two texts are all the client learns about the
            // failure.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // This is the single return point. Any exception other than MxException thrown in the try
        // leaves the method before this line, so no bool or errMsg is produced for it.
        return b_returnValue;
    }
}
