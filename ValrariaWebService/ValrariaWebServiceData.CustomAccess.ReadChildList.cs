/*
 * Reads custom child records from the Valraria data library and returns them as plain objects that
 * a web service can send back to its caller. A call gets an address book master, opens custom
 * access with the caller's login string, switches field labels off, runs the search with a record
 * cap, and then copies every field group of every returned record into a new CustomChild. Each
 * kind of field (text-style, number, date and currency) has its own fixed set of copied
 * properties. An MxException anywhere on that path becomes a false result with an ErrorMessage,
 * and nothing is kept between calls.
 */
using System;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// This class contains calls to Valraria data-handling operations
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Web method that reads custom child records matching sSearchString, capped at iMaxRecords,
    /// and copies each one field by field into the serialisable CustomChild array returned through
    /// ReturnValue. Returns true on success; on an MxException it returns false and fills errMsg
    /// with the library's message and detail. Any exception that is not an MxException is not
    /// caught here and leaves the method unhandled.
    /// </summary>
    [WebMethod]
    public bool CustomAccessReadChildList(string sLoginString, string sSearchString, int iMaxRecords, ref CustomChild[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true and is only cleared in the MxException handler, so a read that finds zero
        // records still reports success.
        bool bRet = true;
        // errMsg is an out parameter, so it must be assigned on every path; null here means "no
        // error" to the caller whenever the method returns true.
        errMsg = null;
        // One try block covers the whole path, from getting the address book master to the last
        // copied property, so an MxException from any step reaches the same handler. Where it is
        // thrown matters for ReturnValue. If it comes from GetAddressBookMaster,
        // CreateCustomAccess or ReadChildList, the new array has not been made yet. ReturnValue
        // then still holds exactly what the caller passed in by ref, which may be null or an old
        // array, even though the method returns false.
        try
        {
            // A new address book master is obtained on every call; nothing from it is kept between
            // requests.
            AddressBookMaster oAbm = GetAddressBookMaster();
            // The login string is passed straight through to the library, which decides whether it
            // is accepted; a rejected login surfaces as an MxException and is turned into errMsg
            // below.
            CustomAccess oCustom = oAbm.CreateCustomAccess(sLoginString);
            // Field labels are switched off before the read. The FieldLabel values copied further
            // down therefore come from a read made with this setting, so callers should not rely
            // on them holding display labels.
            oCustom.PopulateFieldLabels = false;
            // iMaxRecords is handed to the library unchanged; this method does not check it for
            // zero or negative values, so how those behave is up to ReadChildList.
            CustomChildList oList = oCustom.ReadChildList(sSearchString, iMaxRecords);
            // The array is sized from the list count, so an empty result gives an empty array
            // rather than null. Any array the caller passed in by ref is replaced, never reused or
            // appended to.
            ReturnValue = new CustomChild[oList.Count];
            // Count is read on every pass; the list is not changed inside the loop, so the bound
            // stays the same for the whole copy.
            for (int iIndex = 0; iIndex < oList.Count; iIndex++)
            {
                // Each element starts from a fresh CustomChild so no values carry over from the
                // caller's array. The nested fields below are written straight into CustomId,
                // CustomNumber and the rest, so those sub-objects must already exist after
                // construction, or the first assignment throws.
                ReturnValue[iIndex] = new CustomChild();
                // The copy is done property by property for each field group rather than by
                // handing over the library objects. A field or setting added to a group is not
                // sent to the caller until a matching line is added here.
                ReturnValue[iIndex].CustomId.MustBeUserOrGroupKey = oList[iIndex].CustomId.MustBeUserOrGroupKey;
                // Each line reads oList[iIndex] again through the list's indexer and
                // ReturnValue[iIndex] again from the array. Counting the copy lines below, the
                // indexer runs 454 times per record: 13 text-style groups of 15, 9 numeric groups
                // of 13, 6 date groups of 14 source reads, 4 currency groups of 14, plus
                // OwnerAddressBook and Key. Ten records therefore make 4,540 indexer reads.
                ReturnValue[iIndex].CustomId.MustBeUserKey = oList[iIndex].CustomId.MustBeUserKey;
                // MaximumCharacters and MinimumCharacters are passed on exactly as the library
                // reports them. This method never compares them with the length of Value or with
                // each other. A record whose Value falls outside its own limits, or whose minimum
                // exceeds its maximum, is still returned without change or error.
                ReturnValue[iIndex].CustomId.MaximumCharacters = oList[iIndex].CustomId.MaximumCharacters;
                // A MinimumCharacters of zero gets no special handling here, and neither does a
                // Value shorter than the minimum. The number is copied as it stands, so the caller
                // decides what an empty or short value means against it.
                ReturnValue[iIndex].CustomId.MinimumCharacters = oList[iIndex].CustomId.MinimumCharacters;
                // Value is taken from the same source group as the settings around it. When a new
                // field is added to CustomChild, its Value line and all its setting lines have to
                // be written together. The only thing tying a target group to its source group is
                // that both sides of each line name the same group.
                ReturnValue[iIndex].CustomId.Value = oList[iIndex].CustomId.Value;
                // Every field group has a Key, and all groups share the same property names, so a
                // line that reads one group and writes another still compiles whenever the types
                // match. For example, a copied block that renamed CustomId to ParentKey on the
                // left but not on the right would send CustomId's key under ParentKey, with no
                // error at build or run time. Each side of every line here names the same group.
                ReturnValue[iIndex].CustomId.Key = oList[iIndex].CustomId.Key;
                // OptionListDefined and OptionListExclusive are copied as two separate flags, and
                // this method makes no link between them. A record that reports an exclusive
                // option list without a defined one reaches the caller in exactly that state.
                ReturnValue[iIndex].CustomId.OptionListDefined = oList[iIndex].CustomId.OptionListDefined;
                ReturnValue[iIndex].CustomId.OptionListExclusive = oList[iIndex].CustomId.OptionListExclusive;
                // Mandatory is reported, not enforced. A record whose mandatory field is empty is
                // still copied and still counts toward a true result.
                ReturnValue[iIndex].CustomId.Mandatory = oList[iIndex].CustomId.Mandatory;
                // OptionListId is copied as a value only. No option list is loaded or looked up
                // here, so the response carries the id but none of the list's entries.
                ReturnValue[iIndex].CustomId.OptionListId = oList[iIndex].CustomId.OptionListId;
                // ResourceId is passed through unchanged, like OptionListId; nothing in this
                // method resolves or checks it.
                ReturnValue[iIndex].CustomId.ResourceId = oList[iIndex].CustomId.ResourceId;
                // Modifiable is only reported to the caller. This method reads from the library
                // and never writes back to it, so the flag changes nothing here; it only tells the
                // caller what the library said about the field.
                ReturnValue[iIndex].CustomId.Modifiable = oList[iIndex].CustomId.Modifiable;
                ReturnValue[iIndex].CustomId.FieldLabel = oList[iIndex].CustomId.FieldLabel;
                // FieldName is copied per group, so each of the thirty-two groups in a record
                // carries its own name. The method does not check that the names are distinct or
                // that they match the property they arrived in.
                ReturnValue[iIndex].CustomId.FieldName = oList[iIndex].CustomId.FieldName;
                // Tag closes every group's copy. It is assigned like the other settings, so
                // whatever the library puts there is passed on as it is; this method neither reads
                // nor interprets it.
                ReturnValue[iIndex].CustomId.Tag = oList[iIndex].CustomId.Tag;
                // Numeric fields carry a value range (MaximumValue and MinimumValue) instead of
                // the character limits and user-key flags used by the text-style fields above.
                ReturnValue[iIndex].CustomNumber.Value = oList[iIndex].CustomNumber.Value;
                // MaximumValue and MinimumValue are passed on as reported. The method does not
                // check that Value falls between them or that the minimum is below the maximum, so
                // a record that breaks its own range is still returned.
                ReturnValue[iIndex].CustomNumber.MaximumValue = oList[iIndex].CustomNumber.MaximumValue;
                ReturnValue[iIndex].CustomNumber.MinimumValue = oList[iIndex].CustomNumber.MinimumValue;
                // No MustBeUserKey, MustBeUserOrGroupKey or character limits are copied for
                // numeric groups, so from Key onward they share only the common settings with the
                // text-style groups. Pasting a text-style line into a numeric group compiles only
                // if both numeric types expose that property.
                ReturnValue[iIndex].CustomNumber.Key = oList[iIndex].CustomNumber.Key;
                ReturnValue[iIndex].CustomNumber.OptionListDefined = oList[iIndex].CustomNumber.OptionListDefined;
                ReturnValue[iIndex].CustomNumber.OptionListExclusive = oList[iIndex].CustomNumber.OptionListExclusive;
                ReturnValue[iIndex].CustomNumber.Mandatory = oList[iIndex].CustomNumber.Mandatory;
                ReturnValue[iIndex].CustomNumber.OptionListId = oList[iIndex].CustomNumber.OptionListId;
                ReturnValue[iIndex].CustomNumber.ResourceId = oList[iIndex].CustomNumber.ResourceId;
                ReturnValue[iIndex].CustomNumber.Modifiable = oList[iIndex].CustomNumber.Modifiable;
                ReturnValue[iIndex].CustomNumber.FieldLabel = oList[iIndex].CustomNumber.FieldLabel;
                ReturnValue[iIndex].CustomNumber.FieldName = oList[iIndex].CustomNumber.FieldName;
                // After CustomNumber.Tag the CustomNumber group is complete. The remaining fields
                // of the record are copied in the same one-group-at-a-time order, and no group
                // depends on any other having been copied first.
                ReturnValue[iIndex].CustomNumber.Tag = oList[iIndex].CustomNumber.Tag;
                // ParentKey is copied with the same settings as the other text-style fields, so
                // the caller gets its limits and option-list flags as well as its value.
                ReturnValue[iIndex].ParentKey.MustBeUserOrGroupKey = oList[iIndex].ParentKey.MustBeUserOrGroupKey;
                // ParentKey's user-key flags are copied just as for CustomId. The method does not
                // check ParentKey.Value against them, so a parent value that breaks its own flags
                // is returned as it stands.
                ReturnValue[iIndex].ParentKey.MustBeUserKey = oList[iIndex].ParentKey.MustBeUserKey;
                ReturnValue[iIndex].ParentKey.MaximumCharacters = oList[iIndex].ParentKey.MaximumCharacters;
                ReturnValue[iIndex].ParentKey.MinimumCharacters = oList[iIndex].ParentKey.MinimumCharacters;
                // The result array keeps the list's order, since ReturnValue[iIndex] is always
                // filled from oList[iIndex]. ParentKey.Value is copied as it stands: this method
                // does not compare it with sSearchString or between records. Which records match,
                // and how they are ordered, is decided entirely by ReadChildList.
                ReturnValue[iIndex].ParentKey.Value = oList[iIndex].ParentKey.Value;
                ReturnValue[iIndex].ParentKey.Key = oList[iIndex].ParentKey.Key;
                ReturnValue[iIndex].ParentKey.OptionListDefined = oList[iIndex].ParentKey.OptionListDefined;
                ReturnValue[iIndex].ParentKey.OptionListExclusive = oList[iIndex].ParentKey.OptionListExclusive;
                ReturnValue[iIndex].ParentKey.Mandatory = oList[iIndex].ParentKey.Mandatory;
                ReturnValue[iIndex].ParentKey.OptionListId = oList[iIndex].ParentKey.OptionListId;
                ReturnValue[iIndex].ParentKey.ResourceId = oList[iIndex].ParentKey.ResourceId;
                ReturnValue[iIndex].ParentKey.Modifiable = oList[iIndex].ParentKey.Modifiable;
                ReturnValue[iIndex].ParentKey.FieldLabel = oList[iIndex].ParentKey.FieldLabel;
                ReturnValue[iIndex].ParentKey.FieldName = oList[iIndex].ParentKey.FieldName;
                ReturnValue[iIndex].ParentKey.Tag = oList[iIndex].ParentKey.Tag;
                // Creator is copied with the full text-style set of fifteen properties. Together
                // with CreationDate below it, the pair reaches the caller as two independent
                // groups, neither filled from the other.
                ReturnValue[iIndex].Creator.MustBeUserOrGroupKey = oList[iIndex].Creator.MustBeUserOrGroupKey;
                ReturnValue[iIndex].Creator.MustBeUserKey = oList[iIndex].Creator.MustBeUserKey;
                ReturnValue[iIndex].Creator.MaximumCharacters = oList[iIndex].Creator.MaximumCharacters;
                ReturnValue[iIndex].Creator.MinimumCharacters = oList[iIndex].Creator.MinimumCharacters;
                // Creator.Value is copied as the library reports it. The method does not check
                // that the value names an existing user, whatever MustBeUserKey says.
                ReturnValue[iIndex].Creator.Value = oList[iIndex].Creator.Value;
                ReturnValue[iIndex].Creator.Key = oList[iIndex].Creator.Key;
                ReturnValue[iIndex].Creator.OptionListDefined = oList[iIndex].Creator.OptionListDefined;
                ReturnValue[iIndex].Creator.OptionListExclusive = oList[iIndex].Creator.OptionListExclusive;
                ReturnValue[iIndex].Creator.Mandatory = oList[iIndex].Creator.Mandatory;
                ReturnValue[iIndex].Creator.OptionListId = oList[iIndex].Creator.OptionListId;
                ReturnValue[iIndex].Creator.ResourceId = oList[iIndex].Creator.ResourceId;
                ReturnValue[iIndex].Creator.Modifiable = oList[iIndex].Creator.Modifiable;
                ReturnValue[iIndex].Creator.FieldLabel = oList[iIndex].Creator.FieldLabel;
                ReturnValue[iIndex].Creator.FieldName = oList[iIndex].Creator.FieldName;
                ReturnValue[iIndex].Creator.Tag = oList[iIndex].Creator.Tag;
                // Date fields carry NullPossible together with separate TimeValue, DateValue and
                // combined Value; all four are copied so the caller can tell an empty date from a
                // set one.
                ReturnValue[iIndex].CreationDate.NullPossible = oList[iIndex].CreationDate.NullPossible;
                // TimeValue, DateValue and the combined Value are each read from the source, and
                // none is computed from the others here. If the library reports a date part and a
                // combined value that disagree, the caller receives them disagreeing.
                ReturnValue[iIndex].CreationDate.TimeValue = oList[iIndex].CreationDate.TimeValue;
                ReturnValue[iIndex].CreationDate.DateValue = oList[iIndex].CreationDate.DateValue;
                // CreationDate.Value is copied after its parts. Since no line reads a property of
                // the result back, copying it first would give the same response.
                ReturnValue[iIndex].CreationDate.Value = oList[iIndex].CreationDate.Value;
                // The three pattern values are taken from the static MxDateTime class, not from
                // the record. They are the same for every record and every date field in the
                // response.
                ReturnValue[iIndex].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                // The pattern properties are read again for every date field of every record, not
                // once per call. A record has six date groups (CreationDate, Date1 to Date4 and
                // LastModifyDate). For a list of 10 records that is 10 × 6 × 3 = 180 reads of
                // MxDateTime, each giving whatever MxDateTime returns at that point.
                ReturnValue[iIndex].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[iIndex].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                // From Key onward the date group carries the same ten shared settings as every
                // other group. With thirty-two groups per record, those settings take 32 × 10 =
                // 320 lines, and a change to one shared setting has to be made in all thirty-two
                // groups.
                ReturnValue[iIndex].CreationDate.Key = oList[iIndex].CreationDate.Key;
                ReturnValue[iIndex].CreationDate.OptionListDefined = oList[iIndex].CreationDate.OptionListDefined;
                ReturnValue[iIndex].CreationDate.OptionListExclusive = oList[iIndex].CreationDate.OptionListExclusive;
                ReturnValue[iIndex].CreationDate.Mandatory = oList[iIndex].CreationDate.Mandatory;
                ReturnValue[iIndex].CreationDate.OptionListId = oList[iIndex].CreationDate.OptionListId;
                ReturnValue[iIndex].CreationDate.ResourceId = oList[iIndex].CreationDate.ResourceId;
                ReturnValue[iIndex].CreationDate.Modifiable = oList[iIndex].CreationDate.Modifiable;
                ReturnValue[iIndex].CreationDate.FieldLabel = oList[iIndex].CreationDate.FieldLabel;
                ReturnValue[iIndex].CreationDate.FieldName = oList[iIndex].CreationDate.FieldName;
                ReturnValue[iIndex].CreationDate.Tag = oList[iIndex].CreationDate.Tag;
                // Owner is copied with the same fifteen text-style properties as Creator. The two
                // are filled from separate source groups, and this method never sets one from the
                // other.
                ReturnValue[iIndex].Owner.MustBeUserOrGroupKey = oList[iIndex].Owner.MustBeUserOrGroupKey;
                ReturnValue[iIndex].Owner.MustBeUserKey = oList[iIndex].Owner.MustBeUserKey;
                ReturnValue[iIndex].Owner.MaximumCharacters = oList[iIndex].Owner.MaximumCharacters;
                ReturnValue[iIndex].Owner.MinimumCharacters = oList[iIndex].Owner.MinimumCharacters;
                ReturnValue[iIndex].Owner.Value = oList[iIndex].Owner.Value;
                ReturnValue[iIndex].Owner.Key = oList[iIndex].Owner.Key;
                ReturnValue[iIndex].Owner.OptionListDefined = oList[iIndex].Owner.OptionListDefined;
                ReturnValue[iIndex].Owner.OptionListExclusive = oList[iIndex].Owner.OptionListExclusive;
                ReturnValue[iIndex].Owner.Mandatory = oList[iIndex].Owner.Mandatory;
                ReturnValue[iIndex].Owner.OptionListId = oList[iIndex].Owner.OptionListId;
                ReturnValue[iIndex].Owner.ResourceId = oList[iIndex].Owner.ResourceId;
                ReturnValue[iIndex].Owner.Modifiable = oList[iIndex].Owner.Modifiable;
                ReturnValue[iIndex].Owner.FieldLabel = oList[iIndex].Owner.FieldLabel;
                ReturnValue[iIndex].Owner.FieldName = oList[iIndex].Owner.FieldName;
                ReturnValue[iIndex].Owner.Tag = oList[iIndex].Owner.Tag;
                // ReadAccess is copied as data only. The loop copies every item the list holds, so
                // any narrowing of which records a login may see has already happened inside
                // ReadChildList. Nothing here drops a record because of this or any other field.
                ReturnValue[iIndex].ReadAccess.MustBeUserOrGroupKey = oList[iIndex].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[iIndex].ReadAccess.MustBeUserKey = oList[iIndex].ReadAccess.MustBeUserKey;
                ReturnValue[iIndex].ReadAccess.MaximumCharacters = oList[iIndex].ReadAccess.MaximumCharacters;
                ReturnValue[iIndex].ReadAccess.MinimumCharacters = oList[iIndex].ReadAccess.MinimumCharacters;
                ReturnValue[iIndex].ReadAccess.Value = oList[iIndex].ReadAccess.Value;
                ReturnValue[iIndex].ReadAccess.Key = oList[iIndex].ReadAccess.Key;
                ReturnValue[iIndex].ReadAccess.OptionListDefined = oList[iIndex].ReadAccess.OptionListDefined;
                ReturnValue[iIndex].ReadAccess.OptionListExclusive = oList[iIndex].ReadAccess.OptionListExclusive;
                ReturnValue[iIndex].ReadAccess.Mandatory = oList[iIndex].ReadAccess.Mandatory;
                ReturnValue[iIndex].ReadAccess.OptionListId = oList[iIndex].ReadAccess.OptionListId;
                ReturnValue[iIndex].ReadAccess.ResourceId = oList[iIndex].ReadAccess.ResourceId;
                ReturnValue[iIndex].ReadAccess.Modifiable = oList[iIndex].ReadAccess.Modifiable;
                ReturnValue[iIndex].ReadAccess.FieldLabel = oList[iIndex].ReadAccess.FieldLabel;
                ReturnValue[iIndex].ReadAccess.FieldName = oList[iIndex].ReadAccess.FieldName;
                ReturnValue[iIndex].ReadAccess.Tag = oList[iIndex].ReadAccess.Tag;
                // ApplicationId is passed through with the full text-style set. This method does
                // not compare it against anything, so records with different values come back side
                // by side.
                ReturnValue[iIndex].ApplicationId.MustBeUserOrGroupKey = oList[iIndex].ApplicationId.MustBeUserOrGroupKey;
                ReturnValue[iIndex].ApplicationId.MustBeUserKey = oList[iIndex].ApplicationId.MustBeUserKey;
                ReturnValue[iIndex].ApplicationId.MaximumCharacters = oList[iIndex].ApplicationId.MaximumCharacters;
                ReturnValue[iIndex].ApplicationId.MinimumCharacters = oList[iIndex].ApplicationId.MinimumCharacters;
                ReturnValue[iIndex].ApplicationId.Value = oList[iIndex].ApplicationId.Value;
                ReturnValue[iIndex].ApplicationId.Key = oList[iIndex].ApplicationId.Key;
                ReturnValue[iIndex].ApplicationId.OptionListDefined = oList[iIndex].ApplicationId.OptionListDefined;
                ReturnValue[iIndex].ApplicationId.OptionListExclusive = oList[iIndex].ApplicationId.OptionListExclusive;
                ReturnValue[iIndex].ApplicationId.Mandatory = oList[iIndex].ApplicationId.Mandatory;
                ReturnValue[iIndex].ApplicationId.OptionListId = oList[iIndex].ApplicationId.OptionListId;
                ReturnValue[iIndex].ApplicationId.ResourceId = oList[iIndex].ApplicationId.ResourceId;
                ReturnValue[iIndex].ApplicationId.Modifiable = oList[iIndex].ApplicationId.Modifiable;
                ReturnValue[iIndex].ApplicationId.FieldLabel = oList[iIndex].ApplicationId.FieldLabel;
                ReturnValue[iIndex].ApplicationId.FieldName = oList[iIndex].ApplicationId.FieldName;
                ReturnValue[iIndex].ApplicationId.Tag = oList[iIndex].ApplicationId.Tag;
                // Name is copied with the same fifteen properties as the key-style groups,
                // including MustBeUserKey and MustBeUserOrGroupKey. Every text-style group gets
                // the full set, whether or not those flags are ever set for it.
                ReturnValue[iIndex].Name.MustBeUserOrGroupKey = oList[iIndex].Name.MustBeUserOrGroupKey;
                ReturnValue[iIndex].Name.MustBeUserKey = oList[iIndex].Name.MustBeUserKey;
                ReturnValue[iIndex].Name.MaximumCharacters = oList[iIndex].Name.MaximumCharacters;
                ReturnValue[iIndex].Name.MinimumCharacters = oList[iIndex].Name.MinimumCharacters;
                ReturnValue[iIndex].Name.Value = oList[iIndex].Name.Value;
                ReturnValue[iIndex].Name.Key = oList[iIndex].Name.Key;
                ReturnValue[iIndex].Name.OptionListDefined = oList[iIndex].Name.OptionListDefined;
                ReturnValue[iIndex].Name.OptionListExclusive = oList[iIndex].Name.OptionListExclusive;
                ReturnValue[iIndex].Name.Mandatory = oList[iIndex].Name.Mandatory;
                ReturnValue[iIndex].Name.OptionListId = oList[iIndex].Name.OptionListId;
                ReturnValue[iIndex].Name.ResourceId = oList[iIndex].Name.ResourceId;
                ReturnValue[iIndex].Name.Modifiable = oList[iIndex].Name.Modifiable;
                ReturnValue[iIndex].Name.FieldLabel = oList[iIndex].Name.FieldLabel;
                ReturnValue[iIndex].Name.FieldName = oList[iIndex].Name.FieldName;
                ReturnValue[iIndex].Name.Tag = oList[iIndex].Name.Tag;
                // Description follows Name with an identical block; the two differ only in which
                // group each line names. An edit to one text-style block usually has to be
                // repeated in the other twelve.
                ReturnValue[iIndex].Description.MustBeUserOrGroupKey = oList[iIndex].Description.MustBeUserOrGroupKey;
                ReturnValue[iIndex].Description.MustBeUserKey = oList[iIndex].Description.MustBeUserKey;
                ReturnValue[iIndex].Description.MaximumCharacters = oList[iIndex].Description.MaximumCharacters;
                ReturnValue[iIndex].Description.MinimumCharacters = oList[iIndex].Description.MinimumCharacters;
                ReturnValue[iIndex].Description.Value = oList[iIndex].Description.Value;
                ReturnValue[iIndex].Description.Key = oList[iIndex].Description.Key;
                ReturnValue[iIndex].Description.OptionListDefined = oList[iIndex].Description.OptionListDefined;
                ReturnValue[iIndex].Description.OptionListExclusive = oList[iIndex].Description.OptionListExclusive;
                ReturnValue[iIndex].Description.Mandatory = oList[iIndex].Description.Mandatory;
                ReturnValue[iIndex].Description.OptionListId = oList[iIndex].Description.OptionListId;
                ReturnValue[iIndex].Description.ResourceId = oList[iIndex].Description.ResourceId;
                ReturnValue[iIndex].Description.Modifiable = oList[iIndex].Description.Modifiable;
                ReturnValue[iIndex].Description.FieldLabel = oList[iIndex].Description.FieldLabel;
                ReturnValue[iIndex].Description.FieldName = oList[iIndex].Description.FieldName;
                ReturnValue[iIndex].Description.Tag = oList[iIndex].Description.Tag;
                // Text1 to Text4 are four fixed slots copied one after another with identical
                // lines. There is no loop over them, so the number of slots the caller sees is
                // fixed by these blocks. A fifth slot on CustomChild would keep whatever its
                // constructor gives until lines for it are added here.
                ReturnValue[iIndex].Text1.MustBeUserOrGroupKey = oList[iIndex].Text1.MustBeUserOrGroupKey;
                ReturnValue[iIndex].Text1.MustBeUserKey = oList[iIndex].Text1.MustBeUserKey;
                ReturnValue[iIndex].Text1.MaximumCharacters = oList[iIndex].Text1.MaximumCharacters;
                ReturnValue[iIndex].Text1.MinimumCharacters = oList[iIndex].Text1.MinimumCharacters;
                ReturnValue[iIndex].Text1.Value = oList[iIndex].Text1.Value;
                ReturnValue[iIndex].Text1.Key = oList[iIndex].Text1.Key;
                ReturnValue[iIndex].Text1.OptionListDefined = oList[iIndex].Text1.OptionListDefined;
                ReturnValue[iIndex].Text1.OptionListExclusive = oList[iIndex].Text1.OptionListExclusive;
                ReturnValue[iIndex].Text1.Mandatory = oList[iIndex].Text1.Mandatory;
                ReturnValue[iIndex].Text1.OptionListId = oList[iIndex].Text1.OptionListId;
                ReturnValue[iIndex].Text1.ResourceId = oList[iIndex].Text1.ResourceId;
                ReturnValue[iIndex].Text1.Modifiable = oList[iIndex].Text1.Modifiable;
                ReturnValue[iIndex].Text1.FieldLabel = oList[iIndex].Text1.FieldLabel;
                ReturnValue[iIndex].Text1.FieldName = oList[iIndex].Text1.FieldName;
                ReturnValue[iIndex].Text1.Tag = oList[iIndex].Text1.Tag;
                // Text2 follows the same fifteen-line layout as Text1. Because the slots are
                // copied one by one, an empty slot is still copied in full rather than skipped.
                ReturnValue[iIndex].Text2.MustBeUserOrGroupKey = oList[iIndex].Text2.MustBeUserOrGroupKey;
                ReturnValue[iIndex].Text2.MustBeUserKey = oList[iIndex].Text2.MustBeUserKey;
                ReturnValue[iIndex].Text2.MaximumCharacters = oList[iIndex].Text2.MaximumCharacters;
                ReturnValue[iIndex].Text2.MinimumCharacters = oList[iIndex].Text2.MinimumCharacters;
                ReturnValue[iIndex].Text2.Value = oList[iIndex].Text2.Value;
                ReturnValue[iIndex].Text2.Key = oList[iIndex].Text2.Key;
                ReturnValue[iIndex].Text2.OptionListDefined = oList[iIndex].Text2.OptionListDefined;
                ReturnValue[iIndex].Text2.OptionListExclusive = oList[iIndex].Text2.OptionListExclusive;
                ReturnValue[iIndex].Text2.Mandatory = oList[iIndex].Text2.Mandatory;
                ReturnValue[iIndex].Text2.OptionListId = oList[iIndex].Text2.OptionListId;
                ReturnValue[iIndex].Text2.ResourceId = oList[iIndex].Text2.ResourceId;
                ReturnValue[iIndex].Text2.Modifiable = oList[iIndex].Text2.Modifiable;
                ReturnValue[iIndex].Text2.FieldLabel = oList[iIndex].Text2.FieldLabel;
                ReturnValue[iIndex].Text2.FieldName = oList[iIndex].Text2.FieldName;
                ReturnValue[iIndex].Text2.Tag = oList[iIndex].Text2.Tag;
                // Text3, like every other group, is read through its own property on the source
                // record. No slot is read from another slot, even where two slots hold the same
                // value.
                ReturnValue[iIndex].Text3.MustBeUserOrGroupKey = oList[iIndex].Text3.MustBeUserOrGroupKey;
                ReturnValue[iIndex].Text3.MustBeUserKey = oList[iIndex].Text3.MustBeUserKey;
                ReturnValue[iIndex].Text3.MaximumCharacters = oList[iIndex].Text3.MaximumCharacters;
                ReturnValue[iIndex].Text3.MinimumCharacters = oList[iIndex].Text3.MinimumCharacters;
                ReturnValue[iIndex].Text3.Value = oList[iIndex].Text3.Value;
                ReturnValue[iIndex].Text3.Key = oList[iIndex].Text3.Key;
                ReturnValue[iIndex].Text3.OptionListDefined = oList[iIndex].Text3.OptionListDefined;
                ReturnValue[iIndex].Text3.OptionListExclusive = oList[iIndex].Text3.OptionListExclusive;
                ReturnValue[iIndex].Text3.Mandatory = oList[iIndex].Text3.Mandatory;
                ReturnValue[iIndex].Text3.OptionListId = oList[iIndex].Text3.OptionListId;
                ReturnValue[iIndex].Text3.ResourceId = oList[iIndex].Text3.ResourceId;
                ReturnValue[iIndex].Text3.Modifiable = oList[iIndex].Text3.Modifiable;
                ReturnValue[iIndex].Text3.FieldLabel = oList[iIndex].Text3.FieldLabel;
                ReturnValue[iIndex].Text3.FieldName = oList[iIndex].Text3.FieldName;
                ReturnValue[iIndex].Text3.Tag = oList[iIndex].Text3.Tag;
                // Text4 is the last text slot. After it come the numeric slots, which use the
                // numeric layout instead of the text-style one.
                ReturnValue[iIndex].Text4.MustBeUserOrGroupKey = oList[iIndex].Text4.MustBeUserOrGroupKey;
                ReturnValue[iIndex].Text4.MustBeUserKey = oList[iIndex].Text4.MustBeUserKey;
                ReturnValue[iIndex].Text4.MaximumCharacters = oList[iIndex].Text4.MaximumCharacters;
                ReturnValue[iIndex].Text4.MinimumCharacters = oList[iIndex].Text4.MinimumCharacters;
                ReturnValue[iIndex].Text4.Value = oList[iIndex].Text4.Value;
                ReturnValue[iIndex].Text4.Key = oList[iIndex].Text4.Key;
                ReturnValue[iIndex].Text4.OptionListDefined = oList[iIndex].Text4.OptionListDefined;
                ReturnValue[iIndex].Text4.OptionListExclusive = oList[iIndex].Text4.OptionListExclusive;
                ReturnValue[iIndex].Text4.Mandatory = oList[iIndex].Text4.Mandatory;
                ReturnValue[iIndex].Text4.OptionListId = oList[iIndex].Text4.OptionListId;
                ReturnValue[iIndex].Text4.ResourceId = oList[iIndex].Text4.ResourceId;
                ReturnValue[iIndex].Text4.Modifiable = oList[iIndex].Text4.Modifiable;
                ReturnValue[iIndex].Text4.FieldLabel = oList[iIndex].Text4.FieldLabel;
                ReturnValue[iIndex].Text4.FieldName = oList[iIndex].Text4.FieldName;
                ReturnValue[iIndex].Text4.Tag = oList[iIndex].Text4.Tag;
                // Number1 to Number8 use the same thirteen lines as CustomNumber. The eight slots
                // plus CustomNumber make 9 × 13 = 117 numeric assignments for each record in the
                // list.
                ReturnValue[iIndex].Number1.Value = oList[iIndex].Number1.Value;
                ReturnValue[iIndex].Number1.MaximumValue = oList[iIndex].Number1.MaximumValue;
                ReturnValue[iIndex].Number1.MinimumValue = oList[iIndex].Number1.MinimumValue;
                ReturnValue[iIndex].Number1.Key = oList[iIndex].Number1.Key;
                ReturnValue[iIndex].Number1.OptionListDefined = oList[iIndex].Number1.OptionListDefined;
                ReturnValue[iIndex].Number1.OptionListExclusive = oList[iIndex].Number1.OptionListExclusive;
                ReturnValue[iIndex].Number1.Mandatory = oList[iIndex].Number1.Mandatory;
                ReturnValue[iIndex].Number1.OptionListId = oList[iIndex].Number1.OptionListId;
                ReturnValue[iIndex].Number1.ResourceId = oList[iIndex].Number1.ResourceId;
                ReturnValue[iIndex].Number1.Modifiable = oList[iIndex].Number1.Modifiable;
                ReturnValue[iIndex].Number1.FieldLabel = oList[iIndex].Number1.FieldLabel;
                ReturnValue[iIndex].Number1.FieldName = oList[iIndex].Number1.FieldName;
                ReturnValue[iIndex].Number1.Tag = oList[iIndex].Number1.Tag;
                // Number2 starts a block identical to Number1 apart from the group name. As with
                // the text slots, there is no loop, so each slot must be edited separately.
                ReturnValue[iIndex].Number2.Value = oList[iIndex].Number2.Value;
                ReturnValue[iIndex].Number2.MaximumValue = oList[iIndex].Number2.MaximumValue;
                ReturnValue[iIndex].Number2.MinimumValue = oList[iIndex].Number2.MinimumValue;
                ReturnValue[iIndex].Number2.Key = oList[iIndex].Number2.Key;
                ReturnValue[iIndex].Number2.OptionListDefined = oList[iIndex].Number2.OptionListDefined;
                ReturnValue[iIndex].Number2.OptionListExclusive = oList[iIndex].Number2.OptionListExclusive;
                ReturnValue[iIndex].Number2.Mandatory = oList[iIndex].Number2.Mandatory;
                ReturnValue[iIndex].Number2.OptionListId = oList[iIndex].Number2.OptionListId;
                ReturnValue[iIndex].Number2.ResourceId = oList[iIndex].Number2.ResourceId;
                ReturnValue[iIndex].Number2.Modifiable = oList[iIndex].Number2.Modifiable;
                ReturnValue[iIndex].Number2.FieldLabel = oList[iIndex].Number2.FieldLabel;
                ReturnValue[iIndex].Number2.FieldName = oList[iIndex].Number2.FieldName;
                ReturnValue[iIndex].Number2.Tag = oList[iIndex].Number2.Tag;
                ReturnValue[iIndex].Number3.Value = oList[iIndex].Number3.Value;
                ReturnValue[iIndex].Number3.MaximumValue = oList[iIndex].Number3.MaximumValue;
                ReturnValue[iIndex].Number3.MinimumValue = oList[iIndex].Number3.MinimumValue;
                ReturnValue[iIndex].Number3.Key = oList[iIndex].Number3.Key;
                ReturnValue[iIndex].Number3.OptionListDefined = oList[iIndex].Number3.OptionListDefined;
                ReturnValue[iIndex].Number3.OptionListExclusive = oList[iIndex].Number3.OptionListExclusive;
                ReturnValue[iIndex].Number3.Mandatory = oList[iIndex].Number3.Mandatory;
                ReturnValue[iIndex].Number3.OptionListId = oList[iIndex].Number3.OptionListId;
                ReturnValue[iIndex].Number3.ResourceId = oList[iIndex].Number3.ResourceId;
                ReturnValue[iIndex].Number3.Modifiable = oList[iIndex].Number3.Modifiable;
                ReturnValue[iIndex].Number3.FieldLabel = oList[iIndex].Number3.FieldLabel;
                ReturnValue[iIndex].Number3.FieldName = oList[iIndex].Number3.FieldName;
                ReturnValue[iIndex].Number3.Tag = oList[iIndex].Number3.Tag;
                ReturnValue[iIndex].Number4.Value = oList[iIndex].Number4.Value;
                ReturnValue[iIndex].Number4.MaximumValue = oList[iIndex].Number4.MaximumValue;
                ReturnValue[iIndex].Number4.MinimumValue = oList[iIndex].Number4.MinimumValue;
                ReturnValue[iIndex].Number4.Key = oList[iIndex].Number4.Key;
                ReturnValue[iIndex].Number4.OptionListDefined = oList[iIndex].Number4.OptionListDefined;
                ReturnValue[iIndex].Number4.OptionListExclusive = oList[iIndex].Number4.OptionListExclusive;
                ReturnValue[iIndex].Number4.Mandatory = oList[iIndex].Number4.Mandatory;
                ReturnValue[iIndex].Number4.OptionListId = oList[iIndex].Number4.OptionListId;
                ReturnValue[iIndex].Number4.ResourceId = oList[iIndex].Number4.ResourceId;
                ReturnValue[iIndex].Number4.Modifiable = oList[iIndex].Number4.Modifiable;
                ReturnValue[iIndex].Number4.FieldLabel = oList[iIndex].Number4.FieldLabel;
                ReturnValue[iIndex].Number4.FieldName = oList[iIndex].Number4.FieldName;
                ReturnValue[iIndex].Number4.Tag = oList[iIndex].Number4.Tag;
                ReturnValue[iIndex].Number5.Value = oList[iIndex].Number5.Value;
                ReturnValue[iIndex].Number5.MaximumValue = oList[iIndex].Number5.MaximumValue;
                ReturnValue[iIndex].Number5.MinimumValue = oList[iIndex].Number5.MinimumValue;
                ReturnValue[iIndex].Number5.Key = oList[iIndex].Number5.Key;
                ReturnValue[iIndex].Number5.OptionListDefined = oList[iIndex].Number5.OptionListDefined;
                ReturnValue[iIndex].Number5.OptionListExclusive = oList[iIndex].Number5.OptionListExclusive;
                ReturnValue[iIndex].Number5.Mandatory = oList[iIndex].Number5.Mandatory;
                ReturnValue[iIndex].Number5.OptionListId = oList[iIndex].Number5.OptionListId;
                ReturnValue[iIndex].Number5.ResourceId = oList[iIndex].Number5.ResourceId;
                ReturnValue[iIndex].Number5.Modifiable = oList[iIndex].Number5.Modifiable;
                ReturnValue[iIndex].Number5.FieldLabel = oList[iIndex].Number5.FieldLabel;
                ReturnValue[iIndex].Number5.FieldName = oList[iIndex].Number5.FieldName;
                ReturnValue[iIndex].Number5.Tag = oList[iIndex].Number5.Tag;
                ReturnValue[iIndex].Number6.Value = oList[iIndex].Number6.Value;
                ReturnValue[iIndex].Number6.MaximumValue = oList[iIndex].Number6.MaximumValue;
                ReturnValue[iIndex].Number6.MinimumValue = oList[iIndex].Number6.MinimumValue;
                ReturnValue[iIndex].Number6.Key = oList[iIndex].Number6.Key;
                ReturnValue[iIndex].Number6.OptionListDefined = oList[iIndex].Number6.OptionListDefined;
                ReturnValue[iIndex].Number6.OptionListExclusive = oList[iIndex].Number6.OptionListExclusive;
                ReturnValue[iIndex].Number6.Mandatory = oList[iIndex].Number6.Mandatory;
                ReturnValue[iIndex].Number6.OptionListId = oList[iIndex].Number6.OptionListId;
                ReturnValue[iIndex].Number6.ResourceId = oList[iIndex].Number6.ResourceId;
                ReturnValue[iIndex].Number6.Modifiable = oList[iIndex].Number6.Modifiable;
                ReturnValue[iIndex].Number6.FieldLabel = oList[iIndex].Number6.FieldLabel;
                ReturnValue[iIndex].Number6.FieldName = oList[iIndex].Number6.FieldName;
                ReturnValue[iIndex].Number6.Tag = oList[iIndex].Number6.Tag;
                ReturnValue[iIndex].Number7.Value = oList[iIndex].Number7.Value;
                ReturnValue[iIndex].Number7.MaximumValue = oList[iIndex].Number7.MaximumValue;
                ReturnValue[iIndex].Number7.MinimumValue = oList[iIndex].Number7.MinimumValue;
                ReturnValue[iIndex].Number7.Key = oList[iIndex].Number7.Key;
                ReturnValue[iIndex].Number7.OptionListDefined = oList[iIndex].Number7.OptionListDefined;
                ReturnValue[iIndex].Number7.OptionListExclusive = oList[iIndex].Number7.OptionListExclusive;
                ReturnValue[iIndex].Number7.Mandatory = oList[iIndex].Number7.Mandatory;
                ReturnValue[iIndex].Number7.OptionListId = oList[iIndex].Number7.OptionListId;
                ReturnValue[iIndex].Number7.ResourceId = oList[iIndex].Number7.ResourceId;
                ReturnValue[iIndex].Number7.Modifiable = oList[iIndex].Number7.Modifiable;
                ReturnValue[iIndex].Number7.FieldLabel = oList[iIndex].Number7.FieldLabel;
                ReturnValue[iIndex].Number7.FieldName = oList[iIndex].Number7.FieldName;
                ReturnValue[iIndex].Number7.Tag = oList[iIndex].Number7.Tag;
                // Number8 is the last numeric slot. Like the others it copies Value before its
                // range, and its Tag line ends the numeric part of the record.
                ReturnValue[iIndex].Number8.Value = oList[iIndex].Number8.Value;
                ReturnValue[iIndex].Number8.MaximumValue = oList[iIndex].Number8.MaximumValue;
                ReturnValue[iIndex].Number8.MinimumValue = oList[iIndex].Number8.MinimumValue;
                ReturnValue[iIndex].Number8.Key = oList[iIndex].Number8.Key;
                ReturnValue[iIndex].Number8.OptionListDefined = oList[iIndex].Number8.OptionListDefined;
                ReturnValue[iIndex].Number8.OptionListExclusive = oList[iIndex].Number8.OptionListExclusive;
                ReturnValue[iIndex].Number8.Mandatory = oList[iIndex].Number8.Mandatory;
                ReturnValue[iIndex].Number8.OptionListId = oList[iIndex].Number8.OptionListId;
                ReturnValue[iIndex].Number8.ResourceId = oList[iIndex].Number8.ResourceId;
                ReturnValue[iIndex].Number8.Modifiable = oList[iIndex].Number8.Modifiable;
                ReturnValue[iIndex].Number8.FieldLabel = oList[iIndex].Number8.FieldLabel;
                ReturnValue[iIndex].Number8.FieldName = oList[iIndex].Number8.FieldName;
                ReturnValue[iIndex].Number8.Tag = oList[iIndex].Number8.Tag;
                // Date1 to Date4 follow the same layout as CreationDate, including the shared
                // patterns from MxDateTime.
                ReturnValue[iIndex].Date1.NullPossible = oList[iIndex].Date1.NullPossible;
                // Date1's NullPossible, TimeValue, DateValue and Value are read from the record,
                // while the next three pattern lines are not. In each date group, fourteen lines
                // read the source and three read MxDateTime.
                ReturnValue[iIndex].Date1.TimeValue = oList[iIndex].Date1.TimeValue;
                ReturnValue[iIndex].Date1.DateValue = oList[iIndex].Date1.DateValue;
                ReturnValue[iIndex].Date1.Value = oList[iIndex].Date1.Value;
                ReturnValue[iIndex].Date1.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[iIndex].Date1.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[iIndex].Date1.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[iIndex].Date1.Key = oList[iIndex].Date1.Key;
                ReturnValue[iIndex].Date1.OptionListDefined = oList[iIndex].Date1.OptionListDefined;
                ReturnValue[iIndex].Date1.OptionListExclusive = oList[iIndex].Date1.OptionListExclusive;
                ReturnValue[iIndex].Date1.Mandatory = oList[iIndex].Date1.Mandatory;
                ReturnValue[iIndex].Date1.OptionListId = oList[iIndex].Date1.OptionListId;
                ReturnValue[iIndex].Date1.ResourceId = oList[iIndex].Date1.ResourceId;
                ReturnValue[iIndex].Date1.Modifiable = oList[iIndex].Date1.Modifiable;
                ReturnValue[iIndex].Date1.FieldLabel = oList[iIndex].Date1.FieldLabel;
                ReturnValue[iIndex].Date1.FieldName = oList[iIndex].Date1.FieldName;
                ReturnValue[iIndex].Date1.Tag = oList[iIndex].Date1.Tag;
                // Date2 repeats Date1's seventeen lines with only the group name changed. Any edit
                // made to one date slot has to be repeated in the other five date groups.
                ReturnValue[iIndex].Date2.NullPossible = oList[iIndex].Date2.NullPossible;
                ReturnValue[iIndex].Date2.TimeValue = oList[iIndex].Date2.TimeValue;
                ReturnValue[iIndex].Date2.DateValue = oList[iIndex].Date2.DateValue;
                ReturnValue[iIndex].Date2.Value = oList[iIndex].Date2.Value;
                ReturnValue[iIndex].Date2.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[iIndex].Date2.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[iIndex].Date2.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[iIndex].Date2.Key = oList[iIndex].Date2.Key;
                ReturnValue[iIndex].Date2.OptionListDefined = oList[iIndex].Date2.OptionListDefined;
                ReturnValue[iIndex].Date2.OptionListExclusive = oList[iIndex].Date2.OptionListExclusive;
                ReturnValue[iIndex].Date2.Mandatory = oList[iIndex].Date2.Mandatory;
                ReturnValue[iIndex].Date2.OptionListId = oList[iIndex].Date2.OptionListId;
                ReturnValue[iIndex].Date2.ResourceId = oList[iIndex].Date2.ResourceId;
                ReturnValue[iIndex].Date2.Modifiable = oList[iIndex].Date2.Modifiable;
                ReturnValue[iIndex].Date2.FieldLabel = oList[iIndex].Date2.FieldLabel;
                ReturnValue[iIndex].Date2.FieldName = oList[iIndex].Date2.FieldName;
                ReturnValue[iIndex].Date2.Tag = oList[iIndex].Date2.Tag;
                // Date3 repeats the same seventeen lines. For ten records, the six date groups
                // make 6 × 17 × 10 = 1,020 date assignments.
                ReturnValue[iIndex].Date3.NullPossible = oList[iIndex].Date3.NullPossible;
                ReturnValue[iIndex].Date3.TimeValue = oList[iIndex].Date3.TimeValue;
                ReturnValue[iIndex].Date3.DateValue = oList[iIndex].Date3.DateValue;
                ReturnValue[iIndex].Date3.Value = oList[iIndex].Date3.Value;
                ReturnValue[iIndex].Date3.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[iIndex].Date3.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[iIndex].Date3.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[iIndex].Date3.Key = oList[iIndex].Date3.Key;
                ReturnValue[iIndex].Date3.OptionListDefined = oList[iIndex].Date3.OptionListDefined;
                ReturnValue[iIndex].Date3.OptionListExclusive = oList[iIndex].Date3.OptionListExclusive;
                ReturnValue[iIndex].Date3.Mandatory = oList[iIndex].Date3.Mandatory;
                ReturnValue[iIndex].Date3.OptionListId = oList[iIndex].Date3.OptionListId;
                ReturnValue[iIndex].Date3.ResourceId = oList[iIndex].Date3.ResourceId;
                ReturnValue[iIndex].Date3.Modifiable = oList[iIndex].Date3.Modifiable;
                ReturnValue[iIndex].Date3.FieldLabel = oList[iIndex].Date3.FieldLabel;
                ReturnValue[iIndex].Date3.FieldName = oList[iIndex].Date3.FieldName;
                ReturnValue[iIndex].Date3.Tag = oList[iIndex].Date3.Tag;
                // Date4 is the last of the numbered date slots. After the currency groups and
                // ModifiedBy, LastModifyDate follows with the same layout.
                ReturnValue[iIndex].Date4.NullPossible = oList[iIndex].Date4.NullPossible;
                ReturnValue[iIndex].Date4.TimeValue = oList[iIndex].Date4.TimeValue;
                ReturnValue[iIndex].Date4.DateValue = oList[iIndex].Date4.DateValue;
                ReturnValue[iIndex].Date4.Value = oList[iIndex].Date4.Value;
                ReturnValue[iIndex].Date4.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[iIndex].Date4.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[iIndex].Date4.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[iIndex].Date4.Key = oList[iIndex].Date4.Key;
                ReturnValue[iIndex].Date4.OptionListDefined = oList[iIndex].Date4.OptionListDefined;
                ReturnValue[iIndex].Date4.OptionListExclusive = oList[iIndex].Date4.OptionListExclusive;
                ReturnValue[iIndex].Date4.Mandatory = oList[iIndex].Date4.Mandatory;
                ReturnValue[iIndex].Date4.OptionListId = oList[iIndex].Date4.OptionListId;
                ReturnValue[iIndex].Date4.ResourceId = oList[iIndex].Date4.ResourceId;
                ReturnValue[iIndex].Date4.Modifiable = oList[iIndex].Date4.Modifiable;
                ReturnValue[iIndex].Date4.FieldLabel = oList[iIndex].Date4.FieldLabel;
                ReturnValue[iIndex].Date4.FieldName = oList[iIndex].Date4.FieldName;
                ReturnValue[iIndex].Date4.Tag = oList[iIndex].Date4.Tag;
                // Currency fields add DecimalPlaces next to the value range; it is copied so the
                // caller can format Value the way the library defines it.
                ReturnValue[iIndex].Currency1.DecimalPlaces = oList[iIndex].Currency1.DecimalPlaces;
                // Currency groups copy DecimalPlaces and the range before Value, the reverse of
                // the numeric groups, which copy Value first. The order changes nothing here,
                // because no assignment reads back a property of the result.
                ReturnValue[iIndex].Currency1.MaximumValue = oList[iIndex].Currency1.MaximumValue;
                ReturnValue[iIndex].Currency1.MinimumValue = oList[iIndex].Currency1.MinimumValue;
                // Currency Value is copied last in its group. A Value with more decimal places
                // than DecimalPlaces allows is passed on unchanged, since no rounding or scaling
                // is applied on this path.
                ReturnValue[iIndex].Currency1.Value = oList[iIndex].Currency1.Value;
                ReturnValue[iIndex].Currency1.Key = oList[iIndex].Currency1.Key;
                ReturnValue[iIndex].Currency1.OptionListDefined = oList[iIndex].Currency1.OptionListDefined;
                ReturnValue[iIndex].Currency1.OptionListExclusive = oList[iIndex].Currency1.OptionListExclusive;
                ReturnValue[iIndex].Currency1.Mandatory = oList[iIndex].Currency1.Mandatory;
                ReturnValue[iIndex].Currency1.OptionListId = oList[iIndex].Currency1.OptionListId;
                ReturnValue[iIndex].Currency1.ResourceId = oList[iIndex].Currency1.ResourceId;
                ReturnValue[iIndex].Currency1.Modifiable = oList[iIndex].Currency1.Modifiable;
                ReturnValue[iIndex].Currency1.FieldLabel = oList[iIndex].Currency1.FieldLabel;
                ReturnValue[iIndex].Currency1.FieldName = oList[iIndex].Currency1.FieldName;
                ReturnValue[iIndex].Currency1.Tag = oList[iIndex].Currency1.Tag;
                // Currency2 to Currency4 repeat Currency1's fourteen lines, so four slots of
                // fourteen give 56 currency assignments per record.
                ReturnValue[iIndex].Currency2.DecimalPlaces = oList[iIndex].Currency2.DecimalPlaces;
                ReturnValue[iIndex].Currency2.MaximumValue = oList[iIndex].Currency2.MaximumValue;
                ReturnValue[iIndex].Currency2.MinimumValue = oList[iIndex].Currency2.MinimumValue;
                ReturnValue[iIndex].Currency2.Value = oList[iIndex].Currency2.Value;
                ReturnValue[iIndex].Currency2.Key = oList[iIndex].Currency2.Key;
                ReturnValue[iIndex].Currency2.OptionListDefined = oList[iIndex].Currency2.OptionListDefined;
                ReturnValue[iIndex].Currency2.OptionListExclusive = oList[iIndex].Currency2.OptionListExclusive;
                ReturnValue[iIndex].Currency2.Mandatory = oList[iIndex].Currency2.Mandatory;
                ReturnValue[iIndex].Currency2.OptionListId = oList[iIndex].Currency2.OptionListId;
                ReturnValue[iIndex].Currency2.ResourceId = oList[iIndex].Currency2.ResourceId;
                ReturnValue[iIndex].Currency2.Modifiable = oList[iIndex].Currency2.Modifiable;
                ReturnValue[iIndex].Currency2.FieldLabel = oList[iIndex].Currency2.FieldLabel;
                ReturnValue[iIndex].Currency2.FieldName = oList[iIndex].Currency2.FieldName;
                ReturnValue[iIndex].Currency2.Tag = oList[iIndex].Currency2.Tag;
                // Currency3 repeats Currency1's layout. Each currency slot carries its own
                // DecimalPlaces, so two slots in one record may report different precision.
                ReturnValue[iIndex].Currency3.DecimalPlaces = oList[iIndex].Currency3.DecimalPlaces;
                ReturnValue[iIndex].Currency3.MaximumValue = oList[iIndex].Currency3.MaximumValue;
                ReturnValue[iIndex].Currency3.MinimumValue = oList[iIndex].Currency3.MinimumValue;
                ReturnValue[iIndex].Currency3.Value = oList[iIndex].Currency3.Value;
                ReturnValue[iIndex].Currency3.Key = oList[iIndex].Currency3.Key;
                ReturnValue[iIndex].Currency3.OptionListDefined = oList[iIndex].Currency3.OptionListDefined;
                ReturnValue[iIndex].Currency3.OptionListExclusive = oList[iIndex].Currency3.OptionListExclusive;
                ReturnValue[iIndex].Currency3.Mandatory = oList[iIndex].Currency3.Mandatory;
                ReturnValue[iIndex].Currency3.OptionListId = oList[iIndex].Currency3.OptionListId;
                ReturnValue[iIndex].Currency3.ResourceId = oList[iIndex].Currency3.ResourceId;
                ReturnValue[iIndex].Currency3.Modifiable = oList[iIndex].Currency3.Modifiable;
                ReturnValue[iIndex].Currency3.FieldLabel = oList[iIndex].Currency3.FieldLabel;
                ReturnValue[iIndex].Currency3.FieldName = oList[iIndex].Currency3.FieldName;
                ReturnValue[iIndex].Currency3.Tag = oList[iIndex].Currency3.Tag;
                // Currency4 is the last currency slot, so the last two field groups copied are
                // ModifiedBy and LastModifyDate.
                ReturnValue[iIndex].Currency4.DecimalPlaces = oList[iIndex].Currency4.DecimalPlaces;
                ReturnValue[iIndex].Currency4.MaximumValue = oList[iIndex].Currency4.MaximumValue;
                ReturnValue[iIndex].Currency4.MinimumValue = oList[iIndex].Currency4.MinimumValue;
                ReturnValue[iIndex].Currency4.Value = oList[iIndex].Currency4.Value;
                ReturnValue[iIndex].Currency4.Key = oList[iIndex].Currency4.Key;
                ReturnValue[iIndex].Currency4.OptionListDefined = oList[iIndex].Currency4.OptionListDefined;
                ReturnValue[iIndex].Currency4.OptionListExclusive = oList[iIndex].Currency4.OptionListExclusive;
                ReturnValue[iIndex].Currency4.Mandatory = oList[iIndex].Currency4.Mandatory;
                ReturnValue[iIndex].Currency4.OptionListId = oList[iIndex].Currency4.OptionListId;
                ReturnValue[iIndex].Currency4.ResourceId = oList[iIndex].Currency4.ResourceId;
                ReturnValue[iIndex].Currency4.Modifiable = oList[iIndex].Currency4.Modifiable;
                ReturnValue[iIndex].Currency4.FieldLabel = oList[iIndex].Currency4.FieldLabel;
                ReturnValue[iIndex].Currency4.FieldName = oList[iIndex].Currency4.FieldName;
                ReturnValue[iIndex].Currency4.Tag = oList[iIndex].Currency4.Tag;
                // ModifiedBy is copied with the text-style set, separate from Creator. The method
                // does not set either one from sLoginString, so both describe the record as read,
                // not the current caller.
                ReturnValue[iIndex].ModifiedBy.MustBeUserOrGroupKey = oList[iIndex].ModifiedBy.MustBeUserOrGroupKey;
                ReturnValue[iIndex].ModifiedBy.MustBeUserKey = oList[iIndex].ModifiedBy.MustBeUserKey;
                ReturnValue[iIndex].ModifiedBy.MaximumCharacters = oList[iIndex].ModifiedBy.MaximumCharacters;
                ReturnValue[iIndex].ModifiedBy.MinimumCharacters = oList[iIndex].ModifiedBy.MinimumCharacters;
                ReturnValue[iIndex].ModifiedBy.Value = oList[iIndex].ModifiedBy.Value;
                ReturnValue[iIndex].ModifiedBy.Key = oList[iIndex].ModifiedBy.Key;
                ReturnValue[iIndex].ModifiedBy.OptionListDefined = oList[iIndex].ModifiedBy.OptionListDefined;
                ReturnValue[iIndex].ModifiedBy.OptionListExclusive = oList[iIndex].ModifiedBy.OptionListExclusive;
                ReturnValue[iIndex].ModifiedBy.Mandatory = oList[iIndex].ModifiedBy.Mandatory;
                ReturnValue[iIndex].ModifiedBy.OptionListId = oList[iIndex].ModifiedBy.OptionListId;
                ReturnValue[iIndex].ModifiedBy.ResourceId = oList[iIndex].ModifiedBy.ResourceId;
                ReturnValue[iIndex].ModifiedBy.Modifiable = oList[iIndex].ModifiedBy.Modifiable;
                ReturnValue[iIndex].ModifiedBy.FieldLabel = oList[iIndex].ModifiedBy.FieldLabel;
                ReturnValue[iIndex].ModifiedBy.FieldName = oList[iIndex].ModifiedBy.FieldName;
                ReturnValue[iIndex].ModifiedBy.Tag = oList[iIndex].ModifiedBy.Tag;
                // LastModifyDate uses the same date layout and shared patterns as CreationDate.
                ReturnValue[iIndex].LastModifyDate.NullPossible = oList[iIndex].LastModifyDate.NullPossible;
                // LastModifyDate's TimeValue, DateValue and Value come from the record as read.
                // The method never sets them from the time of this call, since it only reads and
                // copies.
                ReturnValue[iIndex].LastModifyDate.TimeValue = oList[iIndex].LastModifyDate.TimeValue;
                ReturnValue[iIndex].LastModifyDate.DateValue = oList[iIndex].LastModifyDate.DateValue;
                ReturnValue[iIndex].LastModifyDate.Value = oList[iIndex].LastModifyDate.Value;
                ReturnValue[iIndex].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[iIndex].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[iIndex].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[iIndex].LastModifyDate.Key = oList[iIndex].LastModifyDate.Key;
                ReturnValue[iIndex].LastModifyDate.OptionListDefined = oList[iIndex].LastModifyDate.OptionListDefined;
                ReturnValue[iIndex].LastModifyDate.OptionListExclusive = oList[iIndex].LastModifyDate.OptionListExclusive;
                ReturnValue[iIndex].LastModifyDate.Mandatory = oList[iIndex].LastModifyDate.Mandatory;
                ReturnValue[iIndex].LastModifyDate.OptionListId = oList[iIndex].LastModifyDate.OptionListId;
                ReturnValue[iIndex].LastModifyDate.ResourceId = oList[iIndex].LastModifyDate.ResourceId;
                ReturnValue[iIndex].LastModifyDate.Modifiable = oList[iIndex].LastModifyDate.Modifiable;
                ReturnValue[iIndex].LastModifyDate.FieldLabel = oList[iIndex].LastModifyDate.FieldLabel;
                ReturnValue[iIndex].LastModifyDate.FieldName = oList[iIndex].LastModifyDate.FieldName;
                // LastModifyDate.Tag is the last field-group line. Only OwnerAddressBook and the
                // record Key remain, and they are plain assignments rather than group copies.
                ReturnValue[iIndex].LastModifyDate.Tag = oList[iIndex].LastModifyDate.Tag;
                // OwnerAddressBook is assigned directly rather than field by field, so the
                // response holds whatever value the list item exposes.
                ReturnValue[iIndex].OwnerAddressBook = oList[iIndex].OwnerAddressBook;
                // The record's own Key is copied last; the field-level Key values above belong to
                // each field, not to the record.
                ReturnValue[iIndex].Key = oList[iIndex].Key;
            }
        }
        catch (MxException MaxException)
        {
            // Only the library's MxException is handled. A failure partway through the loop leaves
            // ReturnValue holding a partly filled array, with null entries after the failing
            // record, while the method returns false.
            bRet = false;
            // A new ErrorMessage is built from the exception's own message and detail; nothing
            // else from the exception, such as the stack trace, goes back to the caller.
            errMsg = new ErrorMessage();
            // Detail is filled from ErrorDetail and Message from ErrorMessage. The source and
            // target names differ, so a rename on either side must be matched here by hand, or the
            // detail and message could end up in each other's place.
            errMsg.Detail = MaxException.ErrorDetail;
            // The caught variable is named MaxException but is of type MxException. Its
            // ErrorMessage property is what the caller receives as the message; the standard
            // Exception.Message is not read here.
            errMsg.Message = MaxException.ErrorMessage;
        }
        // The boolean result and errMsg always agree: true with null errMsg, or false with errMsg
        // set.
        return (bRet);
    }
}
