/*
 * Runs a web method that searches the custom independent records visible to a login and copies
 * each found record into a reply array, field by field. The request goes through
 * GetAddressBookMaster to a CustomAccess built from the login string. That object's
 * ReadIndependentList runs the search with field-label population turned off. ReturnValue is then
 * allocated at the list's size, and each record gets a new CustomIndependent whose members are
 * filled one property at a time from the matching source record. The bool result reports success.
 * An MxException is caught and turned into an ErrorMessage with a false result, while other
 * exception types are not caught here.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Parameters map straight onto the data-layer calls: sLoginString opens the access object, and
    /// sSearchString and iMaxRecords drive the read. ReturnValue is a ref parameter, so its
    /// incoming value stays in place until the new array is assigned. errMsg is an out parameter
    /// and is assigned on every return: null on success, a filled ErrorMessage on a handled
    /// failure.
    /// </summary>
    [WebMethod]
    public bool CustomAccessReadIndependentList(string sLoginString, string sSearchString, int iMaxRecords, ref CustomIndependent[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true and is changed only in the MxException handler, so any run that reaches
        // the return without entering that handler reports success.
        bool Success = true;
        // An out parameter must be assigned before the method returns; setting it to null first
        // means a successful call hands back no error object, and the handler below replaces it
        // only on failure.
        errMsg = null;

        // The try covers both the read and the whole copy loop, so an MxException raised at any
        // step, including partway through copying a record, ends in the same error path.
        try
        {
            // The address book master is the entry point from which the custom access object is
            // created on the next line; nothing else in this method touches it.
            Valraria.Data.AddressBookMaster oAbMaster = GetAddressBookMaster();

            // The login string is passed on exactly as received, with no checks in this method; if
            // CreateCustomAccess throws MxException, ReturnValue has not been touched yet and
            // keeps the caller's value.
            Valraria.Data.CustomAccess oAccess = oAbMaster.CreateCustomAccess(sLoginString);
            // Set before the read so that ReadIndependentList runs with label population off;
            // placing this after the read would leave that read unaffected. FieldLabel is still
            // copied for each field below, taking whatever the records hold under this setting.
            oAccess.PopulateFieldLabels = false;
            // Search text and maximum record count are forwarded unchanged; this method applies no
            // range check to iMaxRecords, so how zero or negative values behave is decided by
            // ReadIndependentList, and the array below is sized from what it returns, not from
            // iMaxRecords.
            Valraria.Data.CustomIndependentList oOutputCustomList = oAccess.ReadIndependentList(sSearchString, iMaxRecords);
            // The length equals the list's Count at this point, so an empty result yields a
            // zero-length array rather than null and the loop does not run. This assignment
            // replaces the caller's ref array before any element is filled.
            ReturnValue = new CustomIndependent[oOutputCustomList.Count];

            // One index i serves both the reply array and the source list, so element i of the
            // reply always mirrors record i of the read and the data layer's order is kept.
            for (int i = 0; i < oOutputCustomList.Count; i++)
            {
                // Each element is created fresh. The writes that follow go straight into its
                // CustomId, CustomNumber and other members without creating them here, so
                // constructing a CustomIndependent must already supply those members ready to be
                // written.
                ReturnValue[i] = new CustomIndependent();

                // CustomId uses the text-style copy: the two key-restriction flags, the
                // character-length bounds, the value and key, then the option-list settings,
                // Mandatory, ResourceId, Modifiable, FieldLabel, FieldName and Tag. The same
                // fifteen properties, in the same order, are copied for Creator, Owner,
                // ReadAccess, ApplicationId, Name, Description, Text1 to Text4 and ModifiedBy.
                ReturnValue[i].CustomId.MustBeUserOrGroupKey = oOutputCustomList[i].CustomId.MustBeUserOrGroupKey;
                ReturnValue[i].CustomId.MustBeUserKey = oOutputCustomList[i].CustomId.MustBeUserKey;
                ReturnValue[i].CustomId.MaximumCharacters = oOutputCustomList[i].CustomId.MaximumCharacters;
                ReturnValue[i].CustomId.MinimumCharacters = oOutputCustomList[i].CustomId.MinimumCharacters;
                // Value and Key are separate properties on each field, and both are copied.
                // Leaving either out would send the caller a field whose content or identity
                // differs from the record that was read.
                ReturnValue[i].CustomId.Value = oOutputCustomList[i].CustomId.Value;
                ReturnValue[i].CustomId.Key = oOutputCustomList[i].CustomId.Key;
                ReturnValue[i].CustomId.OptionListDefined = oOutputCustomList[i].CustomId.OptionListDefined;
                ReturnValue[i].CustomId.OptionListExclusive = oOutputCustomList[i].CustomId.OptionListExclusive;
                ReturnValue[i].CustomId.Mandatory = oOutputCustomList[i].CustomId.Mandatory;
                ReturnValue[i].CustomId.OptionListId = oOutputCustomList[i].CustomId.OptionListId;
                ReturnValue[i].CustomId.ResourceId = oOutputCustomList[i].CustomId.ResourceId;
                ReturnValue[i].CustomId.Modifiable = oOutputCustomList[i].CustomId.Modifiable;
                ReturnValue[i].CustomId.FieldLabel = oOutputCustomList[i].CustomId.FieldLabel;
                ReturnValue[i].CustomId.FieldName = oOutputCustomList[i].CustomId.FieldName;
                // Tag closes every field's copy. Nothing here copies fields generically, so any
                // property added to a field type needs its own line in each matching block, or the
                // reply member keeps whatever its construction gave it.
                ReturnValue[i].CustomId.Tag = oOutputCustomList[i].CustomId.Tag;

                // Numeric fields carry Value with MaximumValue and MinimumValue in place of the
                // character bounds and key-restriction flags, then the same option-list,
                // Mandatory, ResourceId, Modifiable, label, name and tag settings. That makes
                // thirteen properties in all, the same set later copied for Number1 to Number8.
                ReturnValue[i].CustomNumber.Value = oOutputCustomList[i].CustomNumber.Value;
                ReturnValue[i].CustomNumber.MaximumValue = oOutputCustomList[i].CustomNumber.MaximumValue;
                ReturnValue[i].CustomNumber.MinimumValue = oOutputCustomList[i].CustomNumber.MinimumValue;
                ReturnValue[i].CustomNumber.Key = oOutputCustomList[i].CustomNumber.Key;
                ReturnValue[i].CustomNumber.OptionListDefined = oOutputCustomList[i].CustomNumber.OptionListDefined;
                ReturnValue[i].CustomNumber.OptionListExclusive = oOutputCustomList[i].CustomNumber.OptionListExclusive;
                ReturnValue[i].CustomNumber.Mandatory = oOutputCustomList[i].CustomNumber.Mandatory;
                ReturnValue[i].CustomNumber.OptionListId = oOutputCustomList[i].CustomNumber.OptionListId;
                ReturnValue[i].CustomNumber.ResourceId = oOutputCustomList[i].CustomNumber.ResourceId;
                ReturnValue[i].CustomNumber.Modifiable = oOutputCustomList[i].CustomNumber.Modifiable;
                ReturnValue[i].CustomNumber.FieldLabel = oOutputCustomList[i].CustomNumber.FieldLabel;
                ReturnValue[i].CustomNumber.FieldName = oOutputCustomList[i].CustomNumber.FieldName;
                ReturnValue[i].CustomNumber.Tag = oOutputCustomList[i].CustomNumber.Tag;

                // Creator uses the text-style copy; MustBeUserOrGroupKey and MustBeUserKey are
                // passed along as the source reports them, and this method does not act on either
                // flag.
                ReturnValue[i].Creator.MustBeUserOrGroupKey = oOutputCustomList[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = oOutputCustomList[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = oOutputCustomList[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = oOutputCustomList[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = oOutputCustomList[i].Creator.Value;
                ReturnValue[i].Creator.Key = oOutputCustomList[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = oOutputCustomList[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = oOutputCustomList[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = oOutputCustomList[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = oOutputCustomList[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = oOutputCustomList[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = oOutputCustomList[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = oOutputCustomList[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = oOutputCustomList[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = oOutputCustomList[i].Creator.Tag;

                // Date fields copy NullPossible, TimeValue, DateValue and Value from the record,
                // then take three pattern values from MxDateTime rather than from the record, and
                // finish with the shared settings. LastModifyDate and Date1 to Date4 follow the
                // same seventeen steps.
                ReturnValue[i].CreationDate.NullPossible = oOutputCustomList[i].CreationDate.NullPossible;
                ReturnValue[i].CreationDate.TimeValue = oOutputCustomList[i].CreationDate.TimeValue;
                ReturnValue[i].CreationDate.DateValue = oOutputCustomList[i].CreationDate.DateValue;
                ReturnValue[i].CreationDate.Value = oOutputCustomList[i].CreationDate.Value;
                // The pattern is read from the static MxDateTime member, not from
                // oOutputCustomList[i], so every date field of every record in one reply carries
                // the same three patterns.
                ReturnValue[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].CreationDate.Key = oOutputCustomList[i].CreationDate.Key;
                ReturnValue[i].CreationDate.OptionListDefined = oOutputCustomList[i].CreationDate.OptionListDefined;
                ReturnValue[i].CreationDate.OptionListExclusive = oOutputCustomList[i].CreationDate.OptionListExclusive;
                ReturnValue[i].CreationDate.Mandatory = oOutputCustomList[i].CreationDate.Mandatory;
                ReturnValue[i].CreationDate.OptionListId = oOutputCustomList[i].CreationDate.OptionListId;
                ReturnValue[i].CreationDate.ResourceId = oOutputCustomList[i].CreationDate.ResourceId;
                ReturnValue[i].CreationDate.Modifiable = oOutputCustomList[i].CreationDate.Modifiable;
                ReturnValue[i].CreationDate.FieldLabel = oOutputCustomList[i].CreationDate.FieldLabel;
                ReturnValue[i].CreationDate.FieldName = oOutputCustomList[i].CreationDate.FieldName;
                ReturnValue[i].CreationDate.Tag = oOutputCustomList[i].CreationDate.Tag;

                // Owner is another text-style field. Its MinimumCharacters and MaximumCharacters
                // are copied as bounds only, and nothing here checks Value against them.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = oOutputCustomList[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = oOutputCustomList[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = oOutputCustomList[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = oOutputCustomList[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = oOutputCustomList[i].Owner.Value;
                ReturnValue[i].Owner.Key = oOutputCustomList[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = oOutputCustomList[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = oOutputCustomList[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = oOutputCustomList[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = oOutputCustomList[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = oOutputCustomList[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = oOutputCustomList[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = oOutputCustomList[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = oOutputCustomList[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = oOutputCustomList[i].Owner.Tag;

                // ReadAccess is copied like the other text-style fields; its Value reaches the
                // caller as it was read, since this method does not filter records or fields by
                // it.
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = oOutputCustomList[i].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[i].ReadAccess.MustBeUserKey = oOutputCustomList[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = oOutputCustomList[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = oOutputCustomList[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = oOutputCustomList[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = oOutputCustomList[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = oOutputCustomList[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = oOutputCustomList[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = oOutputCustomList[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = oOutputCustomList[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = oOutputCustomList[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = oOutputCustomList[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = oOutputCustomList[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = oOutputCustomList[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = oOutputCustomList[i].ReadAccess.Tag;

                // ApplicationId repeats the text-style copy. If a property is added to or removed
                // from that field type, this block and the eleven others like it have to be edited
                // together.
                ReturnValue[i].ApplicationId.MustBeUserOrGroupKey = oOutputCustomList[i].ApplicationId.MustBeUserOrGroupKey;
                ReturnValue[i].ApplicationId.MustBeUserKey = oOutputCustomList[i].ApplicationId.MustBeUserKey;
                ReturnValue[i].ApplicationId.MaximumCharacters = oOutputCustomList[i].ApplicationId.MaximumCharacters;
                ReturnValue[i].ApplicationId.MinimumCharacters = oOutputCustomList[i].ApplicationId.MinimumCharacters;
                ReturnValue[i].ApplicationId.Value = oOutputCustomList[i].ApplicationId.Value;
                ReturnValue[i].ApplicationId.Key = oOutputCustomList[i].ApplicationId.Key;
                ReturnValue[i].ApplicationId.OptionListDefined = oOutputCustomList[i].ApplicationId.OptionListDefined;
                ReturnValue[i].ApplicationId.OptionListExclusive = oOutputCustomList[i].ApplicationId.OptionListExclusive;
                ReturnValue[i].ApplicationId.Mandatory = oOutputCustomList[i].ApplicationId.Mandatory;
                ReturnValue[i].ApplicationId.OptionListId = oOutputCustomList[i].ApplicationId.OptionListId;
                ReturnValue[i].ApplicationId.ResourceId = oOutputCustomList[i].ApplicationId.ResourceId;
                ReturnValue[i].ApplicationId.Modifiable = oOutputCustomList[i].ApplicationId.Modifiable;
                ReturnValue[i].ApplicationId.FieldLabel = oOutputCustomList[i].ApplicationId.FieldLabel;
                ReturnValue[i].ApplicationId.FieldName = oOutputCustomList[i].ApplicationId.FieldName;
                ReturnValue[i].ApplicationId.Tag = oOutputCustomList[i].ApplicationId.Tag;

                // Name is copied with its option-list settings. OptionListDefined,
                // OptionListExclusive and OptionListId are three separate values passed through,
                // and no option list is looked up here.
                ReturnValue[i].Name.MustBeUserOrGroupKey = oOutputCustomList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = oOutputCustomList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = oOutputCustomList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = oOutputCustomList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = oOutputCustomList[i].Name.Value;
                ReturnValue[i].Name.Key = oOutputCustomList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = oOutputCustomList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = oOutputCustomList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = oOutputCustomList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = oOutputCustomList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = oOutputCustomList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = oOutputCustomList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = oOutputCustomList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = oOutputCustomList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = oOutputCustomList[i].Name.Tag;

                // Description follows the text-style order. ResourceId and FieldName travel with
                // it, so the caller receives the field's identifiers along with its content.
                ReturnValue[i].Description.MustBeUserOrGroupKey = oOutputCustomList[i].Description.MustBeUserOrGroupKey;
                ReturnValue[i].Description.MustBeUserKey = oOutputCustomList[i].Description.MustBeUserKey;
                ReturnValue[i].Description.MaximumCharacters = oOutputCustomList[i].Description.MaximumCharacters;
                ReturnValue[i].Description.MinimumCharacters = oOutputCustomList[i].Description.MinimumCharacters;
                ReturnValue[i].Description.Value = oOutputCustomList[i].Description.Value;
                ReturnValue[i].Description.Key = oOutputCustomList[i].Description.Key;
                ReturnValue[i].Description.OptionListDefined = oOutputCustomList[i].Description.OptionListDefined;
                ReturnValue[i].Description.OptionListExclusive = oOutputCustomList[i].Description.OptionListExclusive;
                ReturnValue[i].Description.Mandatory = oOutputCustomList[i].Description.Mandatory;
                ReturnValue[i].Description.OptionListId = oOutputCustomList[i].Description.OptionListId;
                ReturnValue[i].Description.ResourceId = oOutputCustomList[i].Description.ResourceId;
                ReturnValue[i].Description.Modifiable = oOutputCustomList[i].Description.Modifiable;
                ReturnValue[i].Description.FieldLabel = oOutputCustomList[i].Description.FieldLabel;
                ReturnValue[i].Description.FieldName = oOutputCustomList[i].Description.FieldName;
                ReturnValue[i].Description.Tag = oOutputCustomList[i].Description.Tag;

                // Text1 to Text4 are four separate text-style fields with identical copy blocks.
                // Each line must name the same member on both sides; a mismatched name would place
                // one field's data under another member.
                ReturnValue[i].Text1.MustBeUserOrGroupKey = oOutputCustomList[i].Text1.MustBeUserOrGroupKey;
                ReturnValue[i].Text1.MustBeUserKey = oOutputCustomList[i].Text1.MustBeUserKey;
                ReturnValue[i].Text1.MaximumCharacters = oOutputCustomList[i].Text1.MaximumCharacters;
                ReturnValue[i].Text1.MinimumCharacters = oOutputCustomList[i].Text1.MinimumCharacters;
                ReturnValue[i].Text1.Value = oOutputCustomList[i].Text1.Value;
                ReturnValue[i].Text1.Key = oOutputCustomList[i].Text1.Key;
                ReturnValue[i].Text1.OptionListDefined = oOutputCustomList[i].Text1.OptionListDefined;
                ReturnValue[i].Text1.OptionListExclusive = oOutputCustomList[i].Text1.OptionListExclusive;
                ReturnValue[i].Text1.Mandatory = oOutputCustomList[i].Text1.Mandatory;
                ReturnValue[i].Text1.OptionListId = oOutputCustomList[i].Text1.OptionListId;
                ReturnValue[i].Text1.ResourceId = oOutputCustomList[i].Text1.ResourceId;
                ReturnValue[i].Text1.Modifiable = oOutputCustomList[i].Text1.Modifiable;
                ReturnValue[i].Text1.FieldLabel = oOutputCustomList[i].Text1.FieldLabel;
                ReturnValue[i].Text1.FieldName = oOutputCustomList[i].Text1.FieldName;
                ReturnValue[i].Text1.Tag = oOutputCustomList[i].Text1.Tag;

                // Text2 pairs ReturnValue[i].Text2 with oOutputCustomList[i].Text2 on every line,
                // fifteen assignments in the text-style order.
                ReturnValue[i].Text2.MustBeUserOrGroupKey = oOutputCustomList[i].Text2.MustBeUserOrGroupKey;
                ReturnValue[i].Text2.MustBeUserKey = oOutputCustomList[i].Text2.MustBeUserKey;
                ReturnValue[i].Text2.MaximumCharacters = oOutputCustomList[i].Text2.MaximumCharacters;
                ReturnValue[i].Text2.MinimumCharacters = oOutputCustomList[i].Text2.MinimumCharacters;
                ReturnValue[i].Text2.Value = oOutputCustomList[i].Text2.Value;
                ReturnValue[i].Text2.Key = oOutputCustomList[i].Text2.Key;
                ReturnValue[i].Text2.OptionListDefined = oOutputCustomList[i].Text2.OptionListDefined;
                ReturnValue[i].Text2.OptionListExclusive = oOutputCustomList[i].Text2.OptionListExclusive;
                ReturnValue[i].Text2.Mandatory = oOutputCustomList[i].Text2.Mandatory;
                ReturnValue[i].Text2.OptionListId = oOutputCustomList[i].Text2.OptionListId;
                ReturnValue[i].Text2.ResourceId = oOutputCustomList[i].Text2.ResourceId;
                ReturnValue[i].Text2.Modifiable = oOutputCustomList[i].Text2.Modifiable;
                ReturnValue[i].Text2.FieldLabel = oOutputCustomList[i].Text2.FieldLabel;
                ReturnValue[i].Text2.FieldName = oOutputCustomList[i].Text2.FieldName;
                ReturnValue[i].Text2.Tag = oOutputCustomList[i].Text2.Tag;

                // Text3 is copied the same way. Modifiable and Mandatory are passed through as
                // read, and nothing in this method acts on either flag.
                ReturnValue[i].Text3.MustBeUserOrGroupKey = oOutputCustomList[i].Text3.MustBeUserOrGroupKey;
                ReturnValue[i].Text3.MustBeUserKey = oOutputCustomList[i].Text3.MustBeUserKey;
                ReturnValue[i].Text3.MaximumCharacters = oOutputCustomList[i].Text3.MaximumCharacters;
                ReturnValue[i].Text3.MinimumCharacters = oOutputCustomList[i].Text3.MinimumCharacters;
                ReturnValue[i].Text3.Value = oOutputCustomList[i].Text3.Value;
                ReturnValue[i].Text3.Key = oOutputCustomList[i].Text3.Key;
                ReturnValue[i].Text3.OptionListDefined = oOutputCustomList[i].Text3.OptionListDefined;
                ReturnValue[i].Text3.OptionListExclusive = oOutputCustomList[i].Text3.OptionListExclusive;
                ReturnValue[i].Text3.Mandatory = oOutputCustomList[i].Text3.Mandatory;
                ReturnValue[i].Text3.OptionListId = oOutputCustomList[i].Text3.OptionListId;
                ReturnValue[i].Text3.ResourceId = oOutputCustomList[i].Text3.ResourceId;
                ReturnValue[i].Text3.Modifiable = oOutputCustomList[i].Text3.Modifiable;
                ReturnValue[i].Text3.FieldLabel = oOutputCustomList[i].Text3.FieldLabel;
                ReturnValue[i].Text3.FieldName = oOutputCustomList[i].Text3.FieldName;
                ReturnValue[i].Text3.Tag = oOutputCustomList[i].Text3.Tag;

                // Text4 completes the text-style group. At fifteen properties each, the twelve
                // text-style fields account for 180 assignments per record, the largest share of
                // the copy.
                ReturnValue[i].Text4.MustBeUserOrGroupKey = oOutputCustomList[i].Text4.MustBeUserOrGroupKey;
                ReturnValue[i].Text4.MustBeUserKey = oOutputCustomList[i].Text4.MustBeUserKey;
                ReturnValue[i].Text4.MaximumCharacters = oOutputCustomList[i].Text4.MaximumCharacters;
                ReturnValue[i].Text4.MinimumCharacters = oOutputCustomList[i].Text4.MinimumCharacters;
                ReturnValue[i].Text4.Value = oOutputCustomList[i].Text4.Value;
                ReturnValue[i].Text4.Key = oOutputCustomList[i].Text4.Key;
                ReturnValue[i].Text4.OptionListDefined = oOutputCustomList[i].Text4.OptionListDefined;
                ReturnValue[i].Text4.OptionListExclusive = oOutputCustomList[i].Text4.OptionListExclusive;
                ReturnValue[i].Text4.Mandatory = oOutputCustomList[i].Text4.Mandatory;
                ReturnValue[i].Text4.OptionListId = oOutputCustomList[i].Text4.OptionListId;
                ReturnValue[i].Text4.ResourceId = oOutputCustomList[i].Text4.ResourceId;
                ReturnValue[i].Text4.Modifiable = oOutputCustomList[i].Text4.Modifiable;
                ReturnValue[i].Text4.FieldLabel = oOutputCustomList[i].Text4.FieldLabel;
                ReturnValue[i].Text4.FieldName = oOutputCustomList[i].Text4.FieldName;
                ReturnValue[i].Text4.Tag = oOutputCustomList[i].Text4.Tag;

                // Number1 to Number8 are eight numeric slots using the same thirteen-property copy
                // as CustomNumber. MinimumValue and MaximumValue are handed over as bounds, and
                // Value is not compared with them here.
                ReturnValue[i].Number1.Value = oOutputCustomList[i].Number1.Value;
                ReturnValue[i].Number1.MaximumValue = oOutputCustomList[i].Number1.MaximumValue;
                ReturnValue[i].Number1.MinimumValue = oOutputCustomList[i].Number1.MinimumValue;
                ReturnValue[i].Number1.Key = oOutputCustomList[i].Number1.Key;
                ReturnValue[i].Number1.OptionListDefined = oOutputCustomList[i].Number1.OptionListDefined;
                ReturnValue[i].Number1.OptionListExclusive = oOutputCustomList[i].Number1.OptionListExclusive;
                ReturnValue[i].Number1.Mandatory = oOutputCustomList[i].Number1.Mandatory;
                ReturnValue[i].Number1.OptionListId = oOutputCustomList[i].Number1.OptionListId;
                ReturnValue[i].Number1.ResourceId = oOutputCustomList[i].Number1.ResourceId;
                ReturnValue[i].Number1.Modifiable = oOutputCustomList[i].Number1.Modifiable;
                ReturnValue[i].Number1.FieldLabel = oOutputCustomList[i].Number1.FieldLabel;
                ReturnValue[i].Number1.FieldName = oOutputCustomList[i].Number1.FieldName;
                ReturnValue[i].Number1.Tag = oOutputCustomList[i].Number1.Tag;

                // Number2 reads each property through oOutputCustomList[i] again on every line, so
                // the list indexer is called once per property, thirteen times for this field
                // alone.
                ReturnValue[i].Number2.Value = oOutputCustomList[i].Number2.Value;
                ReturnValue[i].Number2.MaximumValue = oOutputCustomList[i].Number2.MaximumValue;
                ReturnValue[i].Number2.MinimumValue = oOutputCustomList[i].Number2.MinimumValue;
                ReturnValue[i].Number2.Key = oOutputCustomList[i].Number2.Key;
                ReturnValue[i].Number2.OptionListDefined = oOutputCustomList[i].Number2.OptionListDefined;
                ReturnValue[i].Number2.OptionListExclusive = oOutputCustomList[i].Number2.OptionListExclusive;
                ReturnValue[i].Number2.Mandatory = oOutputCustomList[i].Number2.Mandatory;
                ReturnValue[i].Number2.OptionListId = oOutputCustomList[i].Number2.OptionListId;
                ReturnValue[i].Number2.ResourceId = oOutputCustomList[i].Number2.ResourceId;
                ReturnValue[i].Number2.Modifiable = oOutputCustomList[i].Number2.Modifiable;
                ReturnValue[i].Number2.FieldLabel = oOutputCustomList[i].Number2.FieldLabel;
                ReturnValue[i].Number2.FieldName = oOutputCustomList[i].Number2.FieldName;
                ReturnValue[i].Number2.Tag = oOutputCustomList[i].Number2.Tag;

                // Number3 copies its own Key, separate from the record-level Key assigned after
                // the last field, so the reply keeps both the field keys and the record key.
                ReturnValue[i].Number3.Value = oOutputCustomList[i].Number3.Value;
                ReturnValue[i].Number3.MaximumValue = oOutputCustomList[i].Number3.MaximumValue;
                ReturnValue[i].Number3.MinimumValue = oOutputCustomList[i].Number3.MinimumValue;
                ReturnValue[i].Number3.Key = oOutputCustomList[i].Number3.Key;
                ReturnValue[i].Number3.OptionListDefined = oOutputCustomList[i].Number3.OptionListDefined;
                ReturnValue[i].Number3.OptionListExclusive = oOutputCustomList[i].Number3.OptionListExclusive;
                ReturnValue[i].Number3.Mandatory = oOutputCustomList[i].Number3.Mandatory;
                ReturnValue[i].Number3.OptionListId = oOutputCustomList[i].Number3.OptionListId;
                ReturnValue[i].Number3.ResourceId = oOutputCustomList[i].Number3.ResourceId;
                ReturnValue[i].Number3.Modifiable = oOutputCustomList[i].Number3.Modifiable;
                ReturnValue[i].Number3.FieldLabel = oOutputCustomList[i].Number3.FieldLabel;
                ReturnValue[i].Number3.FieldName = oOutputCustomList[i].Number3.FieldName;
                ReturnValue[i].Number3.Tag = oOutputCustomList[i].Number3.Tag;

                // Number4 repeats the numeric copy. OptionListId is passed through without looking
                // at OptionListDefined first, so it is copied whether or not a list is defined.
                ReturnValue[i].Number4.Value = oOutputCustomList[i].Number4.Value;
                ReturnValue[i].Number4.MaximumValue = oOutputCustomList[i].Number4.MaximumValue;
                ReturnValue[i].Number4.MinimumValue = oOutputCustomList[i].Number4.MinimumValue;
                ReturnValue[i].Number4.Key = oOutputCustomList[i].Number4.Key;
                ReturnValue[i].Number4.OptionListDefined = oOutputCustomList[i].Number4.OptionListDefined;
                ReturnValue[i].Number4.OptionListExclusive = oOutputCustomList[i].Number4.OptionListExclusive;
                ReturnValue[i].Number4.Mandatory = oOutputCustomList[i].Number4.Mandatory;
                ReturnValue[i].Number4.OptionListId = oOutputCustomList[i].Number4.OptionListId;
                ReturnValue[i].Number4.ResourceId = oOutputCustomList[i].Number4.ResourceId;
                ReturnValue[i].Number4.Modifiable = oOutputCustomList[i].Number4.Modifiable;
                ReturnValue[i].Number4.FieldLabel = oOutputCustomList[i].Number4.FieldLabel;
                ReturnValue[i].Number4.FieldName = oOutputCustomList[i].Number4.FieldName;
                ReturnValue[i].Number4.Tag = oOutputCustomList[i].Number4.Tag;

                // Number5 copies ResourceId and FieldName as read, giving the caller the same
                // identifiers the data layer holds for this slot.
                ReturnValue[i].Number5.Value = oOutputCustomList[i].Number5.Value;
                ReturnValue[i].Number5.MaximumValue = oOutputCustomList[i].Number5.MaximumValue;
                ReturnValue[i].Number5.MinimumValue = oOutputCustomList[i].Number5.MinimumValue;
                ReturnValue[i].Number5.Key = oOutputCustomList[i].Number5.Key;
                ReturnValue[i].Number5.OptionListDefined = oOutputCustomList[i].Number5.OptionListDefined;
                ReturnValue[i].Number5.OptionListExclusive = oOutputCustomList[i].Number5.OptionListExclusive;
                ReturnValue[i].Number5.Mandatory = oOutputCustomList[i].Number5.Mandatory;
                ReturnValue[i].Number5.OptionListId = oOutputCustomList[i].Number5.OptionListId;
                ReturnValue[i].Number5.ResourceId = oOutputCustomList[i].Number5.ResourceId;
                ReturnValue[i].Number5.Modifiable = oOutputCustomList[i].Number5.Modifiable;
                ReturnValue[i].Number5.FieldLabel = oOutputCustomList[i].Number5.FieldLabel;
                ReturnValue[i].Number5.FieldName = oOutputCustomList[i].Number5.FieldName;
                ReturnValue[i].Number5.Tag = oOutputCustomList[i].Number5.Tag;

                // Number6 follows the numeric copy unchanged, reading from and writing to the
                // member of the same name on every line.
                ReturnValue[i].Number6.Value = oOutputCustomList[i].Number6.Value;
                ReturnValue[i].Number6.MaximumValue = oOutputCustomList[i].Number6.MaximumValue;
                ReturnValue[i].Number6.MinimumValue = oOutputCustomList[i].Number6.MinimumValue;
                ReturnValue[i].Number6.Key = oOutputCustomList[i].Number6.Key;
                ReturnValue[i].Number6.OptionListDefined = oOutputCustomList[i].Number6.OptionListDefined;
                ReturnValue[i].Number6.OptionListExclusive = oOutputCustomList[i].Number6.OptionListExclusive;
                ReturnValue[i].Number6.Mandatory = oOutputCustomList[i].Number6.Mandatory;
                ReturnValue[i].Number6.OptionListId = oOutputCustomList[i].Number6.OptionListId;
                ReturnValue[i].Number6.ResourceId = oOutputCustomList[i].Number6.ResourceId;
                ReturnValue[i].Number6.Modifiable = oOutputCustomList[i].Number6.Modifiable;
                ReturnValue[i].Number6.FieldLabel = oOutputCustomList[i].Number6.FieldLabel;
                ReturnValue[i].Number6.FieldName = oOutputCustomList[i].Number6.FieldName;
                ReturnValue[i].Number6.Tag = oOutputCustomList[i].Number6.Tag;

                // Number7 uses the same thirteen-property numeric copy.
                ReturnValue[i].Number7.Value = oOutputCustomList[i].Number7.Value;
                ReturnValue[i].Number7.MaximumValue = oOutputCustomList[i].Number7.MaximumValue;
                ReturnValue[i].Number7.MinimumValue = oOutputCustomList[i].Number7.MinimumValue;
                ReturnValue[i].Number7.Key = oOutputCustomList[i].Number7.Key;
                ReturnValue[i].Number7.OptionListDefined = oOutputCustomList[i].Number7.OptionListDefined;
                ReturnValue[i].Number7.OptionListExclusive = oOutputCustomList[i].Number7.OptionListExclusive;
                ReturnValue[i].Number7.Mandatory = oOutputCustomList[i].Number7.Mandatory;
                ReturnValue[i].Number7.OptionListId = oOutputCustomList[i].Number7.OptionListId;
                ReturnValue[i].Number7.ResourceId = oOutputCustomList[i].Number7.ResourceId;
                ReturnValue[i].Number7.Modifiable = oOutputCustomList[i].Number7.Modifiable;
                ReturnValue[i].Number7.FieldLabel = oOutputCustomList[i].Number7.FieldLabel;
                ReturnValue[i].Number7.FieldName = oOutputCustomList[i].Number7.FieldName;
                ReturnValue[i].Number7.Tag = oOutputCustomList[i].Number7.Tag;

                // Number8 is the last numeric slot; with CustomNumber, nine numeric fields at
                // thirteen properties each make 117 assignments per record.
                ReturnValue[i].Number8.Value = oOutputCustomList[i].Number8.Value;
                ReturnValue[i].Number8.MaximumValue = oOutputCustomList[i].Number8.MaximumValue;
                ReturnValue[i].Number8.MinimumValue = oOutputCustomList[i].Number8.MinimumValue;
                ReturnValue[i].Number8.Key = oOutputCustomList[i].Number8.Key;
                ReturnValue[i].Number8.OptionListDefined = oOutputCustomList[i].Number8.OptionListDefined;
                ReturnValue[i].Number8.OptionListExclusive = oOutputCustomList[i].Number8.OptionListExclusive;
                ReturnValue[i].Number8.Mandatory = oOutputCustomList[i].Number8.Mandatory;
                ReturnValue[i].Number8.OptionListId = oOutputCustomList[i].Number8.OptionListId;
                ReturnValue[i].Number8.ResourceId = oOutputCustomList[i].Number8.ResourceId;
                ReturnValue[i].Number8.Modifiable = oOutputCustomList[i].Number8.Modifiable;
                ReturnValue[i].Number8.FieldLabel = oOutputCustomList[i].Number8.FieldLabel;
                ReturnValue[i].Number8.FieldName = oOutputCustomList[i].Number8.FieldName;
                ReturnValue[i].Number8.Tag = oOutputCustomList[i].Number8.Tag;

                // Date1 to Date4 use the date-style copy. NullPossible, TimeValue, DateValue and
                // Value are four separate properties read from the record, and all four are sent
                // rather than rebuilt from one another.
                ReturnValue[i].Date1.NullPossible = oOutputCustomList[i].Date1.NullPossible;
                ReturnValue[i].Date1.TimeValue = oOutputCustomList[i].Date1.TimeValue;
                ReturnValue[i].Date1.DateValue = oOutputCustomList[i].Date1.DateValue;
                ReturnValue[i].Date1.Value = oOutputCustomList[i].Date1.Value;
                ReturnValue[i].Date1.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].Date1.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].Date1.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].Date1.Key = oOutputCustomList[i].Date1.Key;
                ReturnValue[i].Date1.OptionListDefined = oOutputCustomList[i].Date1.OptionListDefined;
                ReturnValue[i].Date1.OptionListExclusive = oOutputCustomList[i].Date1.OptionListExclusive;
                ReturnValue[i].Date1.Mandatory = oOutputCustomList[i].Date1.Mandatory;
                ReturnValue[i].Date1.OptionListId = oOutputCustomList[i].Date1.OptionListId;
                ReturnValue[i].Date1.ResourceId = oOutputCustomList[i].Date1.ResourceId;
                ReturnValue[i].Date1.Modifiable = oOutputCustomList[i].Date1.Modifiable;
                ReturnValue[i].Date1.FieldLabel = oOutputCustomList[i].Date1.FieldLabel;
                ReturnValue[i].Date1.FieldName = oOutputCustomList[i].Date1.FieldName;
                ReturnValue[i].Date1.Tag = oOutputCustomList[i].Date1.Tag;

                // Date2 repeats the date-style copy, again taking its three patterns from
                // MxDateTime rather than from the record.
                ReturnValue[i].Date2.NullPossible = oOutputCustomList[i].Date2.NullPossible;
                ReturnValue[i].Date2.TimeValue = oOutputCustomList[i].Date2.TimeValue;
                ReturnValue[i].Date2.DateValue = oOutputCustomList[i].Date2.DateValue;
                ReturnValue[i].Date2.Value = oOutputCustomList[i].Date2.Value;
                ReturnValue[i].Date2.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].Date2.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].Date2.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].Date2.Key = oOutputCustomList[i].Date2.Key;
                ReturnValue[i].Date2.OptionListDefined = oOutputCustomList[i].Date2.OptionListDefined;
                ReturnValue[i].Date2.OptionListExclusive = oOutputCustomList[i].Date2.OptionListExclusive;
                ReturnValue[i].Date2.Mandatory = oOutputCustomList[i].Date2.Mandatory;
                ReturnValue[i].Date2.OptionListId = oOutputCustomList[i].Date2.OptionListId;
                ReturnValue[i].Date2.ResourceId = oOutputCustomList[i].Date2.ResourceId;
                ReturnValue[i].Date2.Modifiable = oOutputCustomList[i].Date2.Modifiable;
                ReturnValue[i].Date2.FieldLabel = oOutputCustomList[i].Date2.FieldLabel;
                ReturnValue[i].Date2.FieldName = oOutputCustomList[i].Date2.FieldName;
                ReturnValue[i].Date2.Tag = oOutputCustomList[i].Date2.Tag;

                // Date3 uses the same seventeen-property date copy.
                ReturnValue[i].Date3.NullPossible = oOutputCustomList[i].Date3.NullPossible;
                ReturnValue[i].Date3.TimeValue = oOutputCustomList[i].Date3.TimeValue;
                ReturnValue[i].Date3.DateValue = oOutputCustomList[i].Date3.DateValue;
                ReturnValue[i].Date3.Value = oOutputCustomList[i].Date3.Value;
                ReturnValue[i].Date3.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].Date3.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].Date3.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].Date3.Key = oOutputCustomList[i].Date3.Key;
                ReturnValue[i].Date3.OptionListDefined = oOutputCustomList[i].Date3.OptionListDefined;
                ReturnValue[i].Date3.OptionListExclusive = oOutputCustomList[i].Date3.OptionListExclusive;
                ReturnValue[i].Date3.Mandatory = oOutputCustomList[i].Date3.Mandatory;
                ReturnValue[i].Date3.OptionListId = oOutputCustomList[i].Date3.OptionListId;
                ReturnValue[i].Date3.ResourceId = oOutputCustomList[i].Date3.ResourceId;
                ReturnValue[i].Date3.Modifiable = oOutputCustomList[i].Date3.Modifiable;
                ReturnValue[i].Date3.FieldLabel = oOutputCustomList[i].Date3.FieldLabel;
                ReturnValue[i].Date3.FieldName = oOutputCustomList[i].Date3.FieldName;
                ReturnValue[i].Date3.Tag = oOutputCustomList[i].Date3.Tag;

                // Date4 is the last numbered date slot; six date fields at seventeen properties
                // make 102 assignments per record.
                ReturnValue[i].Date4.NullPossible = oOutputCustomList[i].Date4.NullPossible;
                ReturnValue[i].Date4.TimeValue = oOutputCustomList[i].Date4.TimeValue;
                ReturnValue[i].Date4.DateValue = oOutputCustomList[i].Date4.DateValue;
                ReturnValue[i].Date4.Value = oOutputCustomList[i].Date4.Value;
                ReturnValue[i].Date4.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].Date4.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].Date4.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].Date4.Key = oOutputCustomList[i].Date4.Key;
                ReturnValue[i].Date4.OptionListDefined = oOutputCustomList[i].Date4.OptionListDefined;
                ReturnValue[i].Date4.OptionListExclusive = oOutputCustomList[i].Date4.OptionListExclusive;
                ReturnValue[i].Date4.Mandatory = oOutputCustomList[i].Date4.Mandatory;
                ReturnValue[i].Date4.OptionListId = oOutputCustomList[i].Date4.OptionListId;
                ReturnValue[i].Date4.ResourceId = oOutputCustomList[i].Date4.ResourceId;
                ReturnValue[i].Date4.Modifiable = oOutputCustomList[i].Date4.Modifiable;
                ReturnValue[i].Date4.FieldLabel = oOutputCustomList[i].Date4.FieldLabel;
                ReturnValue[i].Date4.FieldName = oOutputCustomList[i].Date4.FieldName;
                ReturnValue[i].Date4.Tag = oOutputCustomList[i].Date4.Tag;

                // Currency fields copy DecimalPlaces first, then MaximumValue, MinimumValue and
                // Value, then the shared settings: fourteen properties, the same for Currency1 to
                // Currency4. DecimalPlaces is passed along as read, and this method does not round
                // Value to it.
                ReturnValue[i].Currency1.DecimalPlaces = oOutputCustomList[i].Currency1.DecimalPlaces;
                ReturnValue[i].Currency1.MaximumValue = oOutputCustomList[i].Currency1.MaximumValue;
                ReturnValue[i].Currency1.MinimumValue = oOutputCustomList[i].Currency1.MinimumValue;
                ReturnValue[i].Currency1.Value = oOutputCustomList[i].Currency1.Value;
                ReturnValue[i].Currency1.Key = oOutputCustomList[i].Currency1.Key;
                ReturnValue[i].Currency1.OptionListDefined = oOutputCustomList[i].Currency1.OptionListDefined;
                ReturnValue[i].Currency1.OptionListExclusive = oOutputCustomList[i].Currency1.OptionListExclusive;
                ReturnValue[i].Currency1.Mandatory = oOutputCustomList[i].Currency1.Mandatory;
                ReturnValue[i].Currency1.OptionListId = oOutputCustomList[i].Currency1.OptionListId;
                ReturnValue[i].Currency1.ResourceId = oOutputCustomList[i].Currency1.ResourceId;
                ReturnValue[i].Currency1.Modifiable = oOutputCustomList[i].Currency1.Modifiable;
                ReturnValue[i].Currency1.FieldLabel = oOutputCustomList[i].Currency1.FieldLabel;
                ReturnValue[i].Currency1.FieldName = oOutputCustomList[i].Currency1.FieldName;
                ReturnValue[i].Currency1.Tag = oOutputCustomList[i].Currency1.Tag;

                // Currency2 uses the same fourteen-property currency copy.
                ReturnValue[i].Currency2.DecimalPlaces = oOutputCustomList[i].Currency2.DecimalPlaces;
                ReturnValue[i].Currency2.MaximumValue = oOutputCustomList[i].Currency2.MaximumValue;
                ReturnValue[i].Currency2.MinimumValue = oOutputCustomList[i].Currency2.MinimumValue;
                ReturnValue[i].Currency2.Value = oOutputCustomList[i].Currency2.Value;
                ReturnValue[i].Currency2.Key = oOutputCustomList[i].Currency2.Key;
                ReturnValue[i].Currency2.OptionListDefined = oOutputCustomList[i].Currency2.OptionListDefined;
                ReturnValue[i].Currency2.OptionListExclusive = oOutputCustomList[i].Currency2.OptionListExclusive;
                ReturnValue[i].Currency2.Mandatory = oOutputCustomList[i].Currency2.Mandatory;
                ReturnValue[i].Currency2.OptionListId = oOutputCustomList[i].Currency2.OptionListId;
                ReturnValue[i].Currency2.ResourceId = oOutputCustomList[i].Currency2.ResourceId;
                ReturnValue[i].Currency2.Modifiable = oOutputCustomList[i].Currency2.Modifiable;
                ReturnValue[i].Currency2.FieldLabel = oOutputCustomList[i].Currency2.FieldLabel;
                ReturnValue[i].Currency2.FieldName = oOutputCustomList[i].Currency2.FieldName;
                ReturnValue[i].Currency2.Tag = oOutputCustomList[i].Currency2.Tag;

                // Currency3 repeats the currency copy; its bounds are copied without being checked
                // against Value.
                ReturnValue[i].Currency3.DecimalPlaces = oOutputCustomList[i].Currency3.DecimalPlaces;
                ReturnValue[i].Currency3.MaximumValue = oOutputCustomList[i].Currency3.MaximumValue;
                ReturnValue[i].Currency3.MinimumValue = oOutputCustomList[i].Currency3.MinimumValue;
                ReturnValue[i].Currency3.Value = oOutputCustomList[i].Currency3.Value;
                ReturnValue[i].Currency3.Key = oOutputCustomList[i].Currency3.Key;
                ReturnValue[i].Currency3.OptionListDefined = oOutputCustomList[i].Currency3.OptionListDefined;
                ReturnValue[i].Currency3.OptionListExclusive = oOutputCustomList[i].Currency3.OptionListExclusive;
                ReturnValue[i].Currency3.Mandatory = oOutputCustomList[i].Currency3.Mandatory;
                ReturnValue[i].Currency3.OptionListId = oOutputCustomList[i].Currency3.OptionListId;
                ReturnValue[i].Currency3.ResourceId = oOutputCustomList[i].Currency3.ResourceId;
                ReturnValue[i].Currency3.Modifiable = oOutputCustomList[i].Currency3.Modifiable;
                ReturnValue[i].Currency3.FieldLabel = oOutputCustomList[i].Currency3.FieldLabel;
                ReturnValue[i].Currency3.FieldName = oOutputCustomList[i].Currency3.FieldName;
                ReturnValue[i].Currency3.Tag = oOutputCustomList[i].Currency3.Tag;

                // Currency4 closes the currency group; four currency fields at fourteen properties
                // make 56 assignments per record.
                ReturnValue[i].Currency4.DecimalPlaces = oOutputCustomList[i].Currency4.DecimalPlaces;
                ReturnValue[i].Currency4.MaximumValue = oOutputCustomList[i].Currency4.MaximumValue;
                ReturnValue[i].Currency4.MinimumValue = oOutputCustomList[i].Currency4.MinimumValue;
                ReturnValue[i].Currency4.Value = oOutputCustomList[i].Currency4.Value;
                ReturnValue[i].Currency4.Key = oOutputCustomList[i].Currency4.Key;
                ReturnValue[i].Currency4.OptionListDefined = oOutputCustomList[i].Currency4.OptionListDefined;
                ReturnValue[i].Currency4.OptionListExclusive = oOutputCustomList[i].Currency4.OptionListExclusive;
                ReturnValue[i].Currency4.Mandatory = oOutputCustomList[i].Currency4.Mandatory;
                ReturnValue[i].Currency4.OptionListId = oOutputCustomList[i].Currency4.OptionListId;
                ReturnValue[i].Currency4.ResourceId = oOutputCustomList[i].Currency4.ResourceId;
                ReturnValue[i].Currency4.Modifiable = oOutputCustomList[i].Currency4.Modifiable;
                ReturnValue[i].Currency4.FieldLabel = oOutputCustomList[i].Currency4.FieldLabel;
                ReturnValue[i].Currency4.FieldName = oOutputCustomList[i].Currency4.FieldName;
                ReturnValue[i].Currency4.Tag = oOutputCustomList[i].Currency4.Tag;

                // ModifiedBy is the last text-style field, copied with the same fifteen properties
                // in the same order as CustomId.
                ReturnValue[i].ModifiedBy.MustBeUserOrGroupKey = oOutputCustomList[i].ModifiedBy.MustBeUserOrGroupKey;
                ReturnValue[i].ModifiedBy.MustBeUserKey = oOutputCustomList[i].ModifiedBy.MustBeUserKey;
                ReturnValue[i].ModifiedBy.MaximumCharacters = oOutputCustomList[i].ModifiedBy.MaximumCharacters;
                ReturnValue[i].ModifiedBy.MinimumCharacters = oOutputCustomList[i].ModifiedBy.MinimumCharacters;
                ReturnValue[i].ModifiedBy.Value = oOutputCustomList[i].ModifiedBy.Value;
                ReturnValue[i].ModifiedBy.Key = oOutputCustomList[i].ModifiedBy.Key;
                ReturnValue[i].ModifiedBy.OptionListDefined = oOutputCustomList[i].ModifiedBy.OptionListDefined;
                ReturnValue[i].ModifiedBy.OptionListExclusive = oOutputCustomList[i].ModifiedBy.OptionListExclusive;
                ReturnValue[i].ModifiedBy.Mandatory = oOutputCustomList[i].ModifiedBy.Mandatory;
                ReturnValue[i].ModifiedBy.OptionListId = oOutputCustomList[i].ModifiedBy.OptionListId;
                ReturnValue[i].ModifiedBy.ResourceId = oOutputCustomList[i].ModifiedBy.ResourceId;
                ReturnValue[i].ModifiedBy.Modifiable = oOutputCustomList[i].ModifiedBy.Modifiable;
                ReturnValue[i].ModifiedBy.FieldLabel = oOutputCustomList[i].ModifiedBy.FieldLabel;
                ReturnValue[i].ModifiedBy.FieldName = oOutputCustomList[i].ModifiedBy.FieldName;
                ReturnValue[i].ModifiedBy.Tag = oOutputCustomList[i].ModifiedBy.Tag;

                // LastModifyDate uses the date-style copy, and its patterns, like those of every
                // other date field, come from MxDateTime.
                ReturnValue[i].LastModifyDate.NullPossible = oOutputCustomList[i].LastModifyDate.NullPossible;
                ReturnValue[i].LastModifyDate.TimeValue = oOutputCustomList[i].LastModifyDate.TimeValue;
                ReturnValue[i].LastModifyDate.DateValue = oOutputCustomList[i].LastModifyDate.DateValue;
                ReturnValue[i].LastModifyDate.Value = oOutputCustomList[i].LastModifyDate.Value;
                ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastModifyDate.Key = oOutputCustomList[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = oOutputCustomList[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = oOutputCustomList[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = oOutputCustomList[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = oOutputCustomList[i].LastModifyDate.OptionListId;
                ReturnValue[i].LastModifyDate.ResourceId = oOutputCustomList[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.Modifiable = oOutputCustomList[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.FieldLabel = oOutputCustomList[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = oOutputCustomList[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = oOutputCustomList[i].LastModifyDate.Tag;

                // OwnerAddressBook is assigned in one step rather than property by property like
                // the field members above.
                ReturnValue[i].OwnerAddressBook = oOutputCustomList[i].OwnerAddressBook;
                // The record-level Key is copied last. Counting these two lines, each record takes
                // 457 assignments: 12 text-style fields at 15, 9 numeric at 13, 6 date at 17 and 4
                // currency at 14, plus OwnerAddressBook and Key.
                ReturnValue[i].Key = oOutputCustomList[i].Key;
            }
        }
        catch (Valraria.Data.MxException objMxEx)
        {
            // Only MxException reaches this handler. Other exception types leave the web method,
            // and under ASP.NET web services they reach the client as a SOAP fault rather than as
            // a false result with errMsg.
            Success = false;
            // A new ErrorMessage replaces the null set at the start, so a caller can test errMsg
            // for null as well as the bool result.
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's ErrorDetail and ErrorMessage
            // properties, not from the general Exception.Message, so the reply carries whatever
            // the data layer put in those two.
            errMsg.Detail = objMxEx.ErrorDetail;
            errMsg.Message = objMxEx.ErrorMessage;
        }

        // Suppose 3 records are read and an MxException is raised while record 1 is being copied.
        // The method returns false with element 0 complete, element 1 partly filled and element 2
        // still null. If the exception comes before the array is assigned, ReturnValue keeps the
        // caller's value.
        return Success;
    }
}
