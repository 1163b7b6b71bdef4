/*
 * Reads the companies that match a search string from the address book and returns them to a SOAP
 * caller as an array of this service's own Company type. The path is fixed: GetAddressBookMaster,
 * an AbEntryAccess created from the caller's login string, field labels switched off, one
 * ReadCompanyOnlyList call, and a loop that copies each library entry into a new Company. Each
 * entry is copied one field wrapper at a time, then its entry-level values. String, numeric and
 * date fields each have their own member list, and the nested CurrentAddress is copied field by
 * field the same way. The boolean result and errMsg report only MxException failures.
 */
using System;
using System.Web;
using System.Web.Services;

using Valraria.Data;

// based on Version = "11.0.2026.1623";

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Copies each company from the address book into the web-facing Company type, one member at a
    /// time. It returns true on success. It returns false only when an MxException is caught, and
    /// then errMsg is filled in. Any other exception type leaves this method uncaught.
    /// </summary>
    [WebMethod()]
    public bool AbEntryAccessReadCompanyOnlyList(string sLoginString, string sSearchString, int iMaxRecords, ref Company[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success. Only the MxException handler below sets it to false.
        bool ret = true;
        // An out parameter must be assigned on every path. On success the caller gets null here,
        // so a null errMsg together with true means no error.
        errMsg = null;

        // Creating the access object, the read and the whole copy loop are inside this one try. An
        // MxException from any of them ends the call with false.
        try
        {
            // A new access object is created for each call from the login string the caller
            // passed, so nothing from earlier requests is reused here.
            AddressBookMaster ABMaster = GetAddressBookMaster();
            // sLoginString is passed through unchanged. Any check of the login happens inside
            // CreateAbEntryAccess, and a failure there surfaces through the handler below only if
            // it is raised as MxException.
            AbEntryAccess objABAccess = ABMaster.CreateAbEntryAccess(sLoginString);
            // This is set before the read, so it applies to the list the read builds. The
            // FieldLabel values copied below are whatever the read produced under this setting.
            objABAccess.PopulateFieldLabels = false;

            // sSearchString and iMaxRecords are not checked here. Empty, null, zero or negative
            // values go straight to ReadCompanyOnlyList, and their effect is whatever that call
            // does with them.
            CompanyList tmpReturnValue = objABAccess.ReadCompanyOnlyList(sSearchString, iMaxRecords);

            // ReturnValue is replaced here, before any copying. When the read finds nothing, the
            // caller gets an empty array, not null. If an MxException is thrown later in the loop,
            // the caller keeps this array, with the entries past the failure point still null, and
            // the method returns false.
            ReturnValue = new Company[tmpReturnValue.Count];

            // Index i addresses both lists at the same position, so ReturnValue keeps the order of
            // the read result.
            for (int i = 0; i < tmpReturnValue.Count; i++)
            {
                // assign members of Company class
                ReturnValue[i] = new Company();

                // Assign class MxString
                ReturnValue[i].CompanyName.MustBeUserOrGroupKey = tmpReturnValue[i].CompanyName.MustBeUserOrGroupKey;
                // Each assignment writes into a member object of the freshly created Company. If
                // that member were null, a NullReferenceException would be thrown, and it is not
                // caught by the MxException handler.
                ReturnValue[i].CompanyName.MustBeUserKey = tmpReturnValue[i].CompanyName.MustBeUserKey;
                // The character limits are copied with the value, so a client can check edits
                // against the same bounds the source entry carries.
                ReturnValue[i].CompanyName.MaximumCharacters = tmpReturnValue[i].CompanyName.MaximumCharacters;
                // The character limits are copied as a pair straight from the source. Nothing here
                // checks that MinimumCharacters is not larger than MaximumCharacters, so the
                // client sees exactly the bounds the library entry reported. As a worked case with
                // three companies, where an MxException is raised while entry 1 is being copied:
                // ReturnValue[0] is complete, ReturnValue[1] exists but is only partly filled, and
                // ReturnValue[2] is still null.
                ReturnValue[i].CompanyName.MinimumCharacters = tmpReturnValue[i].CompanyName.MinimumCharacters;
                // Value is only one of the copied members. The rest describe the field itself:
                // limits, option list, mandatory and modifiable flags, label, name and tag.
                ReturnValue[i].CompanyName.Value = tmpReturnValue[i].CompanyName.Value;
                // Key is copied per field as well as per entry. The entry's own Key is assigned at
                // the end of the loop body.
                ReturnValue[i].CompanyName.Key = tmpReturnValue[i].CompanyName.Key;
                // OptionListDefined, OptionListExclusive and OptionListId together carry the
                // field's option-list settings. They are copied as a group so the target keeps the
                // same settings as the source.
                ReturnValue[i].CompanyName.OptionListDefined = tmpReturnValue[i].CompanyName.OptionListDefined;
                ReturnValue[i].CompanyName.OptionListExclusive = tmpReturnValue[i].CompanyName.OptionListExclusive;
                // Mandatory is only copied here. This method does not check whether a mandatory
                // field has a value, so an empty mandatory value passes through as it is.
                ReturnValue[i].CompanyName.Mandatory = tmpReturnValue[i].CompanyName.Mandatory;
                ReturnValue[i].CompanyName.OptionListId = tmpReturnValue[i].CompanyName.OptionListId;
                // ResourceId is carried over unchanged. No lookup or translation happens in this
                // method.
                ReturnValue[i].CompanyName.ResourceId = tmpReturnValue[i].CompanyName.ResourceId;
                // Modifiable is copied as a flag for the client. This method writes nothing back
                // to the address book, so the flag has no effect here.
                ReturnValue[i].CompanyName.Modifiable = tmpReturnValue[i].CompanyName.Modifiable;
                ReturnValue[i].CompanyName.FieldLabel = tmpReturnValue[i].CompanyName.FieldLabel;
                // FieldName is copied alongside FieldLabel, so the target field keeps its name
                // whatever the label holds.
                ReturnValue[i].CompanyName.FieldName = tmpReturnValue[i].CompanyName.FieldName;
                // Tag is copied as is, like every other member in these blocks, with no
                // conversion.
                ReturnValue[i].CompanyName.Tag = tmpReturnValue[i].CompanyName.Tag;
                // Assign class MxString
                ReturnValue[i].Territory.MustBeUserOrGroupKey = tmpReturnValue[i].Territory.MustBeUserOrGroupKey;
                // Territory uses the same fifteen-member list as CompanyName, in the same order. A
                // new member on the string field type reaches clients only if it is added to every
                // one of these blocks.
                ReturnValue[i].Territory.MustBeUserKey = tmpReturnValue[i].Territory.MustBeUserKey;
                ReturnValue[i].Territory.MaximumCharacters = tmpReturnValue[i].Territory.MaximumCharacters;
                ReturnValue[i].Territory.MinimumCharacters = tmpReturnValue[i].Territory.MinimumCharacters;
                // Every line re-reads tmpReturnValue[i] through the list's indexer. A block of
                // fifteen lines calls it thirty times, once for each side's parent object.
                ReturnValue[i].Territory.Value = tmpReturnValue[i].Territory.Value;
                ReturnValue[i].Territory.Key = tmpReturnValue[i].Territory.Key;
                ReturnValue[i].Territory.OptionListDefined = tmpReturnValue[i].Territory.OptionListDefined;
                ReturnValue[i].Territory.OptionListExclusive = tmpReturnValue[i].Territory.OptionListExclusive;
                ReturnValue[i].Territory.Mandatory = tmpReturnValue[i].Territory.Mandatory;
                ReturnValue[i].Territory.OptionListId = tmpReturnValue[i].Territory.OptionListId;
                ReturnValue[i].Territory.ResourceId = tmpReturnValue[i].Territory.ResourceId;
                ReturnValue[i].Territory.Modifiable = tmpReturnValue[i].Territory.Modifiable;
                ReturnValue[i].Territory.FieldLabel = tmpReturnValue[i].Territory.FieldLabel;
                ReturnValue[i].Territory.FieldName = tmpReturnValue[i].Territory.FieldName;
                ReturnValue[i].Territory.Tag = tmpReturnValue[i].Territory.Tag;
                // Assign class MxShortInt
                ReturnValue[i].TerritoryStatus.Value = tmpReturnValue[i].TerritoryStatus.Value;
                // The numeric block has thirteen members instead of fifteen. MaximumValue and
                // MinimumValue take the place of the character limits, and the two user-key flags
                // are absent.
                ReturnValue[i].TerritoryStatus.MaximumValue = tmpReturnValue[i].TerritoryStatus.MaximumValue;
                // As with the character limits, the numeric bounds are copied as a pair with no
                // check that MinimumValue is not larger than MaximumValue.
                ReturnValue[i].TerritoryStatus.MinimumValue = tmpReturnValue[i].TerritoryStatus.MinimumValue;
                // From Key to Tag, the numeric block ends with the same ten members that close
                // every string block.
                ReturnValue[i].TerritoryStatus.Key = tmpReturnValue[i].TerritoryStatus.Key;
                ReturnValue[i].TerritoryStatus.OptionListDefined = tmpReturnValue[i].TerritoryStatus.OptionListDefined;
                ReturnValue[i].TerritoryStatus.OptionListExclusive = tmpReturnValue[i].TerritoryStatus.OptionListExclusive;
                ReturnValue[i].TerritoryStatus.Mandatory = tmpReturnValue[i].TerritoryStatus.Mandatory;
                ReturnValue[i].TerritoryStatus.OptionListId = tmpReturnValue[i].TerritoryStatus.OptionListId;
                ReturnValue[i].TerritoryStatus.ResourceId = tmpReturnValue[i].TerritoryStatus.ResourceId;
                ReturnValue[i].TerritoryStatus.Modifiable = tmpReturnValue[i].TerritoryStatus.Modifiable;
                ReturnValue[i].TerritoryStatus.FieldLabel = tmpReturnValue[i].TerritoryStatus.FieldLabel;
                ReturnValue[i].TerritoryStatus.FieldName = tmpReturnValue[i].TerritoryStatus.FieldName;
                ReturnValue[i].TerritoryStatus.Tag = tmpReturnValue[i].TerritoryStatus.Tag;
                // Assign class MxString
                ReturnValue[i].FullName.MustBeUserOrGroupKey = tmpReturnValue[i].FullName.MustBeUserOrGroupKey;
                // FullName is a separate string field from CompanyName and is copied on its own,
                // with the full fifteen-member list.
                ReturnValue[i].FullName.MustBeUserKey = tmpReturnValue[i].FullName.MustBeUserKey;
                ReturnValue[i].FullName.MaximumCharacters = tmpReturnValue[i].FullName.MaximumCharacters;
                ReturnValue[i].FullName.MinimumCharacters = tmpReturnValue[i].FullName.MinimumCharacters;
                // The name value is copied as it is. No trimming or combining with CompanyName
                // happens here.
                ReturnValue[i].FullName.Value = tmpReturnValue[i].FullName.Value;
                ReturnValue[i].FullName.Key = tmpReturnValue[i].FullName.Key;
                ReturnValue[i].FullName.OptionListDefined = tmpReturnValue[i].FullName.OptionListDefined;
                ReturnValue[i].FullName.OptionListExclusive = tmpReturnValue[i].FullName.OptionListExclusive;
                ReturnValue[i].FullName.Mandatory = tmpReturnValue[i].FullName.Mandatory;
                ReturnValue[i].FullName.OptionListId = tmpReturnValue[i].FullName.OptionListId;
                ReturnValue[i].FullName.ResourceId = tmpReturnValue[i].FullName.ResourceId;
                ReturnValue[i].FullName.Modifiable = tmpReturnValue[i].FullName.Modifiable;
                ReturnValue[i].FullName.FieldLabel = tmpReturnValue[i].FullName.FieldLabel;
                ReturnValue[i].FullName.FieldName = tmpReturnValue[i].FullName.FieldName;
                ReturnValue[i].FullName.Tag = tmpReturnValue[i].FullName.Tag;
                // Assign class MxString
                ReturnValue[i].ClientId.MustBeUserOrGroupKey = tmpReturnValue[i].ClientId.MustBeUserOrGroupKey;
                // ClientId is copied as an ordinary string field with no special handling, even
                // though it is an identifier.
                ReturnValue[i].ClientId.MustBeUserKey = tmpReturnValue[i].ClientId.MustBeUserKey;
                ReturnValue[i].ClientId.MaximumCharacters = tmpReturnValue[i].ClientId.MaximumCharacters;
                ReturnValue[i].ClientId.MinimumCharacters = tmpReturnValue[i].ClientId.MinimumCharacters;
                // Any format rules on the identifier live in the library. This line only moves the
                // current value across.
                ReturnValue[i].ClientId.Value = tmpReturnValue[i].ClientId.Value;
                ReturnValue[i].ClientId.Key = tmpReturnValue[i].ClientId.Key;
                ReturnValue[i].ClientId.OptionListDefined = tmpReturnValue[i].ClientId.OptionListDefined;
                ReturnValue[i].ClientId.OptionListExclusive = tmpReturnValue[i].ClientId.OptionListExclusive;
                ReturnValue[i].ClientId.Mandatory = tmpReturnValue[i].ClientId.Mandatory;
                ReturnValue[i].ClientId.OptionListId = tmpReturnValue[i].ClientId.OptionListId;
                ReturnValue[i].ClientId.ResourceId = tmpReturnValue[i].ClientId.ResourceId;
                ReturnValue[i].ClientId.Modifiable = tmpReturnValue[i].ClientId.Modifiable;
                ReturnValue[i].ClientId.FieldLabel = tmpReturnValue[i].ClientId.FieldLabel;
                ReturnValue[i].ClientId.FieldName = tmpReturnValue[i].ClientId.FieldName;
                ReturnValue[i].ClientId.Tag = tmpReturnValue[i].ClientId.Tag;
                // Assign class MxLong
                ReturnValue[i].ContactNumber.Value = tmpReturnValue[i].ContactNumber.Value;
                // ContactNumber uses the same thirteen numeric members as TerritoryStatus. Only
                // the wrapper type on each side differs.
                ReturnValue[i].ContactNumber.MaximumValue = tmpReturnValue[i].ContactNumber.MaximumValue;
                ReturnValue[i].ContactNumber.MinimumValue = tmpReturnValue[i].ContactNumber.MinimumValue;
                // Key is the field's own key, not the entry's. The entry's Key is assigned after
                // every field has been copied.
                ReturnValue[i].ContactNumber.Key = tmpReturnValue[i].ContactNumber.Key;
                ReturnValue[i].ContactNumber.OptionListDefined = tmpReturnValue[i].ContactNumber.OptionListDefined;
                ReturnValue[i].ContactNumber.OptionListExclusive = tmpReturnValue[i].ContactNumber.OptionListExclusive;
                ReturnValue[i].ContactNumber.Mandatory = tmpReturnValue[i].ContactNumber.Mandatory;
                ReturnValue[i].ContactNumber.OptionListId = tmpReturnValue[i].ContactNumber.OptionListId;
                ReturnValue[i].ContactNumber.ResourceId = tmpReturnValue[i].ContactNumber.ResourceId;
                ReturnValue[i].ContactNumber.Modifiable = tmpReturnValue[i].ContactNumber.Modifiable;
                ReturnValue[i].ContactNumber.FieldLabel = tmpReturnValue[i].ContactNumber.FieldLabel;
                ReturnValue[i].ContactNumber.FieldName = tmpReturnValue[i].ContactNumber.FieldName;
                ReturnValue[i].ContactNumber.Tag = tmpReturnValue[i].ContactNumber.Tag;
                // Assign class MxString
                ReturnValue[i].Phone1.MustBeUserOrGroupKey = tmpReturnValue[i].Phone1.MustBeUserOrGroupKey;
                // The four phone numbers each have a matching Extension and Description block
                // further down. They are copied as separate fields, and this code links Phone1
                // with Phone1Extension only by name.
                ReturnValue[i].Phone1.MustBeUserKey = tmpReturnValue[i].Phone1.MustBeUserKey;
                ReturnValue[i].Phone1.MaximumCharacters = tmpReturnValue[i].Phone1.MaximumCharacters;
                ReturnValue[i].Phone1.MinimumCharacters = tmpReturnValue[i].Phone1.MinimumCharacters;
                // The phone value is copied as text, with no reformatting or validation of the
                // number.
                ReturnValue[i].Phone1.Value = tmpReturnValue[i].Phone1.Value;
                ReturnValue[i].Phone1.Key = tmpReturnValue[i].Phone1.Key;
                ReturnValue[i].Phone1.OptionListDefined = tmpReturnValue[i].Phone1.OptionListDefined;
                ReturnValue[i].Phone1.OptionListExclusive = tmpReturnValue[i].Phone1.OptionListExclusive;
                ReturnValue[i].Phone1.Mandatory = tmpReturnValue[i].Phone1.Mandatory;
                ReturnValue[i].Phone1.OptionListId = tmpReturnValue[i].Phone1.OptionListId;
                ReturnValue[i].Phone1.ResourceId = tmpReturnValue[i].Phone1.ResourceId;
                ReturnValue[i].Phone1.Modifiable = tmpReturnValue[i].Phone1.Modifiable;
                ReturnValue[i].Phone1.FieldLabel = tmpReturnValue[i].Phone1.FieldLabel;
                ReturnValue[i].Phone1.FieldName = tmpReturnValue[i].Phone1.FieldName;
                ReturnValue[i].Phone1.Tag = tmpReturnValue[i].Phone1.Tag;
                // Assign class MxString
                ReturnValue[i].Phone2.MustBeUserOrGroupKey = tmpReturnValue[i].Phone2.MustBeUserOrGroupKey;
                // Phone2 repeats the Phone1 block member for member. Only the field name changes.
                ReturnValue[i].Phone2.MustBeUserKey = tmpReturnValue[i].Phone2.MustBeUserKey;
                ReturnValue[i].Phone2.MaximumCharacters = tmpReturnValue[i].Phone2.MaximumCharacters;
                ReturnValue[i].Phone2.MinimumCharacters = tmpReturnValue[i].Phone2.MinimumCharacters;
                ReturnValue[i].Phone2.Value = tmpReturnValue[i].Phone2.Value;
                ReturnValue[i].Phone2.Key = tmpReturnValue[i].Phone2.Key;
                ReturnValue[i].Phone2.OptionListDefined = tmpReturnValue[i].Phone2.OptionListDefined;
                ReturnValue[i].Phone2.OptionListExclusive = tmpReturnValue[i].Phone2.OptionListExclusive;
                ReturnValue[i].Phone2.Mandatory = tmpReturnValue[i].Phone2.Mandatory;
                ReturnValue[i].Phone2.OptionListId = tmpReturnValue[i].Phone2.OptionListId;
                ReturnValue[i].Phone2.ResourceId = tmpReturnValue[i].Phone2.ResourceId;
                ReturnValue[i].Phone2.Modifiable = tmpReturnValue[i].Phone2.Modifiable;
                ReturnValue[i].Phone2.FieldLabel = tmpReturnValue[i].Phone2.FieldLabel;
                ReturnValue[i].Phone2.FieldName = tmpReturnValue[i].Phone2.FieldName;
                ReturnValue[i].Phone2.Tag = tmpReturnValue[i].Phone2.Tag;
                // Assign class MxString
                ReturnValue[i].Phone3.MustBeUserOrGroupKey = tmpReturnValue[i].Phone3.MustBeUserOrGroupKey;
                // Phone3 follows the same fifteen-member list. Keeping these blocks identical lets
                // a change to the list be applied line by line across all of them.
                ReturnValue[i].Phone3.MustBeUserKey = tmpReturnValue[i].Phone3.MustBeUserKey;
                ReturnValue[i].Phone3.MaximumCharacters = tmpReturnValue[i].Phone3.MaximumCharacters;
                ReturnValue[i].Phone3.MinimumCharacters = tmpReturnValue[i].Phone3.MinimumCharacters;
                ReturnValue[i].Phone3.Value = tmpReturnValue[i].Phone3.Value;
                ReturnValue[i].Phone3.Key = tmpReturnValue[i].Phone3.Key;
                ReturnValue[i].Phone3.OptionListDefined = tmpReturnValue[i].Phone3.OptionListDefined;
                ReturnValue[i].Phone3.OptionListExclusive = tmpReturnValue[i].Phone3.OptionListExclusive;
                ReturnValue[i].Phone3.Mandatory = tmpReturnValue[i].Phone3.Mandatory;
                ReturnValue[i].Phone3.OptionListId = tmpReturnValue[i].Phone3.OptionListId;
                ReturnValue[i].Phone3.ResourceId = tmpReturnValue[i].Phone3.ResourceId;
                ReturnValue[i].Phone3.Modifiable = tmpReturnValue[i].Phone3.Modifiable;
                ReturnValue[i].Phone3.FieldLabel = tmpReturnValue[i].Phone3.FieldLabel;
                ReturnValue[i].Phone3.FieldName = tmpReturnValue[i].Phone3.FieldName;
                ReturnValue[i].Phone3.Tag = tmpReturnValue[i].Phone3.Tag;
                // Assign class MxString
                ReturnValue[i].Phone4.MustBeUserOrGroupKey = tmpReturnValue[i].Phone4.MustBeUserOrGroupKey;
                // Phone4 is the last of the four number blocks. The extensions start after it.
                ReturnValue[i].Phone4.MustBeUserKey = tmpReturnValue[i].Phone4.MustBeUserKey;
                ReturnValue[i].Phone4.MaximumCharacters = tmpReturnValue[i].Phone4.MaximumCharacters;
                ReturnValue[i].Phone4.MinimumCharacters = tmpReturnValue[i].Phone4.MinimumCharacters;
                ReturnValue[i].Phone4.Value = tmpReturnValue[i].Phone4.Value;
                ReturnValue[i].Phone4.Key = tmpReturnValue[i].Phone4.Key;
                ReturnValue[i].Phone4.OptionListDefined = tmpReturnValue[i].Phone4.OptionListDefined;
                ReturnValue[i].Phone4.OptionListExclusive = tmpReturnValue[i].Phone4.OptionListExclusive;
                ReturnValue[i].Phone4.Mandatory = tmpReturnValue[i].Phone4.Mandatory;
                ReturnValue[i].Phone4.OptionListId = tmpReturnValue[i].Phone4.OptionListId;
                ReturnValue[i].Phone4.ResourceId = tmpReturnValue[i].Phone4.ResourceId;
                ReturnValue[i].Phone4.Modifiable = tmpReturnValue[i].Phone4.Modifiable;
                ReturnValue[i].Phone4.FieldLabel = tmpReturnValue[i].Phone4.FieldLabel;
                ReturnValue[i].Phone4.FieldName = tmpReturnValue[i].Phone4.FieldName;
                ReturnValue[i].Phone4.Tag = tmpReturnValue[i].Phone4.Tag;
                // Assign class MxString
                ReturnValue[i].Phone1Extension.MustBeUserOrGroupKey = tmpReturnValue[i].Phone1Extension.MustBeUserOrGroupKey;
                // The extension blocks come in the same 1 to 4 order as the numbers they go with,
                // which makes a missing line easy to spot when a member is added.
                ReturnValue[i].Phone1Extension.MustBeUserKey = tmpReturnValue[i].Phone1Extension.MustBeUserKey;
                ReturnValue[i].Phone1Extension.MaximumCharacters = tmpReturnValue[i].Phone1Extension.MaximumCharacters;
                ReturnValue[i].Phone1Extension.MinimumCharacters = tmpReturnValue[i].Phone1Extension.MinimumCharacters;
                ReturnValue[i].Phone1Extension.Value = tmpReturnValue[i].Phone1Extension.Value;
                ReturnValue[i].Phone1Extension.Key = tmpReturnValue[i].Phone1Extension.Key;
                ReturnValue[i].Phone1Extension.OptionListDefined = tmpReturnValue[i].Phone1Extension.OptionListDefined;
                ReturnValue[i].Phone1Extension.OptionListExclusive = tmpReturnValue[i].Phone1Extension.OptionListExclusive;
                ReturnValue[i].Phone1Extension.Mandatory = tmpReturnValue[i].Phone1Extension.Mandatory;
                ReturnValue[i].Phone1Extension.OptionListId = tmpReturnValue[i].Phone1Extension.OptionListId;
                ReturnValue[i].Phone1Extension.ResourceId = tmpReturnValue[i].Phone1Extension.ResourceId;
                ReturnValue[i].Phone1Extension.Modifiable = tmpReturnValue[i].Phone1Extension.Modifiable;
                ReturnValue[i].Phone1Extension.FieldLabel = tmpReturnValue[i].Phone1Extension.FieldLabel;
                ReturnValue[i].Phone1Extension.FieldName = tmpReturnValue[i].Phone1Extension.FieldName;
                ReturnValue[i].Phone1Extension.Tag = tmpReturnValue[i].Phone1Extension.Tag;
                // Assign class MxString
                ReturnValue[i].Phone2Extension.MustBeUserOrGroupKey = tmpReturnValue[i].Phone2Extension.MustBeUserOrGroupKey;
                // Phone2Extension uses the same member list as the other string fields.
                ReturnValue[i].Phone2Extension.MustBeUserKey = tmpReturnValue[i].Phone2Extension.MustBeUserKey;
                ReturnValue[i].Phone2Extension.MaximumCharacters = tmpReturnValue[i].Phone2Extension.MaximumCharacters;
                ReturnValue[i].Phone2Extension.MinimumCharacters = tmpReturnValue[i].Phone2Extension.MinimumCharacters;
                ReturnValue[i].Phone2Extension.Value = tmpReturnValue[i].Phone2Extension.Value;
                ReturnValue[i].Phone2Extension.Key = tmpReturnValue[i].Phone2Extension.Key;
                ReturnValue[i].Phone2Extension.OptionListDefined = tmpReturnValue[i].Phone2Extension.OptionListDefined;
                ReturnValue[i].Phone2Extension.OptionListExclusive = tmpReturnValue[i].Phone2Extension.OptionListExclusive;
                ReturnValue[i].Phone2Extension.Mandatory = tmpReturnValue[i].Phone2Extension.Mandatory;
                ReturnValue[i].Phone2Extension.OptionListId = tmpReturnValue[i].Phone2Extension.OptionListId;
                ReturnValue[i].Phone2Extension.ResourceId = tmpReturnValue[i].Phone2Extension.ResourceId;
                ReturnValue[i].Phone2Extension.Modifiable = tmpReturnValue[i].Phone2Extension.Modifiable;
                ReturnValue[i].Phone2Extension.FieldLabel = tmpReturnValue[i].Phone2Extension.FieldLabel;
                ReturnValue[i].Phone2Extension.FieldName = tmpReturnValue[i].Phone2Extension.FieldName;
                ReturnValue[i].Phone2Extension.Tag = tmpReturnValue[i].Phone2Extension.Tag;
                // Assign class MxString
                ReturnValue[i].Phone3Extension.MustBeUserOrGroupKey = tmpReturnValue[i].Phone3Extension.MustBeUserOrGroupKey;
                // Phone3Extension uses the same member list. Its limits come from the source
                // field, not from the Phone3 number field.
                ReturnValue[i].Phone3Extension.MustBeUserKey = tmpReturnValue[i].Phone3Extension.MustBeUserKey;
                ReturnValue[i].Phone3Extension.MaximumCharacters = tmpReturnValue[i].Phone3Extension.MaximumCharacters;
                ReturnValue[i].Phone3Extension.MinimumCharacters = tmpReturnValue[i].Phone3Extension.MinimumCharacters;
                ReturnValue[i].Phone3Extension.Value = tmpReturnValue[i].Phone3Extension.Value;
                ReturnValue[i].Phone3Extension.Key = tmpReturnValue[i].Phone3Extension.Key;
                ReturnValue[i].Phone3Extension.OptionListDefined = tmpReturnValue[i].Phone3Extension.OptionListDefined;
                ReturnValue[i].Phone3Extension.OptionListExclusive = tmpReturnValue[i].Phone3Extension.OptionListExclusive;
                ReturnValue[i].Phone3Extension.Mandatory = tmpReturnValue[i].Phone3Extension.Mandatory;
                ReturnValue[i].Phone3Extension.OptionListId = tmpReturnValue[i].Phone3Extension.OptionListId;
                ReturnValue[i].Phone3Extension.ResourceId = tmpReturnValue[i].Phone3Extension.ResourceId;
                ReturnValue[i].Phone3Extension.Modifiable = tmpReturnValue[i].Phone3Extension.Modifiable;
                ReturnValue[i].Phone3Extension.FieldLabel = tmpReturnValue[i].Phone3Extension.FieldLabel;
                ReturnValue[i].Phone3Extension.FieldName = tmpReturnValue[i].Phone3Extension.FieldName;
                ReturnValue[i].Phone3Extension.Tag = tmpReturnValue[i].Phone3Extension.Tag;
                // Assign class MxString
                ReturnValue[i].Phone4Extension.MustBeUserOrGroupKey = tmpReturnValue[i].Phone4Extension.MustBeUserOrGroupKey;
                // Phone4Extension is the last of the extension blocks.
                ReturnValue[i].Phone4Extension.MustBeUserKey = tmpReturnValue[i].Phone4Extension.MustBeUserKey;
                ReturnValue[i].Phone4Extension.MaximumCharacters = tmpReturnValue[i].Phone4Extension.MaximumCharacters;
                ReturnValue[i].Phone4Extension.MinimumCharacters = tmpReturnValue[i].Phone4Extension.MinimumCharacters;
                ReturnValue[i].Phone4Extension.Value = tmpReturnValue[i].Phone4Extension.Value;
                ReturnValue[i].Phone4Extension.Key = tmpReturnValue[i].Phone4Extension.Key;
                ReturnValue[i].Phone4Extension.OptionListDefined = tmpReturnValue[i].Phone4Extension.OptionListDefined;
                ReturnValue[i].Phone4Extension.OptionListExclusive = tmpReturnValue[i].Phone4Extension.OptionListExclusive;
                ReturnValue[i].Phone4Extension.Mandatory = tmpReturnValue[i].Phone4Extension.Mandatory;
                ReturnValue[i].Phone4Extension.OptionListId = tmpReturnValue[i].Phone4Extension.OptionListId;
                ReturnValue[i].Phone4Extension.ResourceId = tmpReturnValue[i].Phone4Extension.ResourceId;
                ReturnValue[i].Phone4Extension.Modifiable = tmpReturnValue[i].Phone4Extension.Modifiable;
                ReturnValue[i].Phone4Extension.FieldLabel = tmpReturnValue[i].Phone4Extension.FieldLabel;
                ReturnValue[i].Phone4Extension.FieldName = tmpReturnValue[i].Phone4Extension.FieldName;
                ReturnValue[i].Phone4Extension.Tag = tmpReturnValue[i].Phone4Extension.Tag;
                // Assign class MxString
                ReturnValue[i].Phone1Description.MustBeUserOrGroupKey = tmpReturnValue[i].Phone1Description.MustBeUserOrGroupKey;
                // The description blocks carry the text attached to each phone number. They are
                // copied with the same fifteen members as the numbers themselves.
                ReturnValue[i].Phone1Description.MustBeUserKey = tmpReturnValue[i].Phone1Description.MustBeUserKey;
                ReturnValue[i].Phone1Description.MaximumCharacters = tmpReturnValue[i].Phone1Description.MaximumCharacters;
                ReturnValue[i].Phone1Description.MinimumCharacters = tmpReturnValue[i].Phone1Description.MinimumCharacters;
                ReturnValue[i].Phone1Description.Value = tmpReturnValue[i].Phone1Description.Value;
                ReturnValue[i].Phone1Description.Key = tmpReturnValue[i].Phone1Description.Key;
                ReturnValue[i].Phone1Description.OptionListDefined = tmpReturnValue[i].Phone1Description.OptionListDefined;
                ReturnValue[i].Phone1Description.OptionListExclusive = tmpReturnValue[i].Phone1Description.OptionListExclusive;
                ReturnValue[i].Phone1Description.Mandatory = tmpReturnValue[i].Phone1Description.Mandatory;
                ReturnValue[i].Phone1Description.OptionListId = tmpReturnValue[i].Phone1Description.OptionListId;
                ReturnValue[i].Phone1Description.ResourceId = tmpReturnValue[i].Phone1Description.ResourceId;
                ReturnValue[i].Phone1Description.Modifiable = tmpReturnValue[i].Phone1Description.Modifiable;
                ReturnValue[i].Phone1Description.FieldLabel = tmpReturnValue[i].Phone1Description.FieldLabel;
                ReturnValue[i].Phone1Description.FieldName = tmpReturnValue[i].Phone1Description.FieldName;
                ReturnValue[i].Phone1Description.Tag = tmpReturnValue[i].Phone1Description.Tag;
                // Assign class MxString
                ReturnValue[i].Phone2Description.MustBeUserOrGroupKey = tmpReturnValue[i].Phone2Description.MustBeUserOrGroupKey;
                // Phone2Description follows the same pattern as Phone1Description.
                ReturnValue[i].Phone2Description.MustBeUserKey = tmpReturnValue[i].Phone2Description.MustBeUserKey;
                ReturnValue[i].Phone2Description.MaximumCharacters = tmpReturnValue[i].Phone2Description.MaximumCharacters;
                ReturnValue[i].Phone2Description.MinimumCharacters = tmpReturnValue[i].Phone2Description.MinimumCharacters;
                ReturnValue[i].Phone2Description.Value = tmpReturnValue[i].Phone2Description.Value;
                ReturnValue[i].Phone2Description.Key = tmpReturnValue[i].Phone2Description.Key;
                ReturnValue[i].Phone2Description.OptionListDefined = tmpReturnValue[i].Phone2Description.OptionListDefined;
                ReturnValue[i].Phone2Description.OptionListExclusive = tmpReturnValue[i].Phone2Description.OptionListExclusive;
                ReturnValue[i].Phone2Description.Mandatory = tmpReturnValue[i].Phone2Description.Mandatory;
                ReturnValue[i].Phone2Description.OptionListId = tmpReturnValue[i].Phone2Description.OptionListId;
                ReturnValue[i].Phone2Description.ResourceId = tmpReturnValue[i].Phone2Description.ResourceId;
                ReturnValue[i].Phone2Description.Modifiable = tmpReturnValue[i].Phone2Description.Modifiable;
                ReturnValue[i].Phone2Description.FieldLabel = tmpReturnValue[i].Phone2Description.FieldLabel;
                ReturnValue[i].Phone2Description.FieldName = tmpReturnValue[i].Phone2Description.FieldName;
                ReturnValue[i].Phone2Description.Tag = tmpReturnValue[i].Phone2Description.Tag;
                // Assign class MxString
                ReturnValue[i].Phone3Description.MustBeUserOrGroupKey = tmpReturnValue[i].Phone3Description.MustBeUserOrGroupKey;
                // Phone3Description has its own Key, limits and flags, taken from the source
                // description field.
                ReturnValue[i].Phone3Description.MustBeUserKey = tmpReturnValue[i].Phone3Description.MustBeUserKey;
                ReturnValue[i].Phone3Description.MaximumCharacters = tmpReturnValue[i].Phone3Description.MaximumCharacters;
                ReturnValue[i].Phone3Description.MinimumCharacters = tmpReturnValue[i].Phone3Description.MinimumCharacters;
                ReturnValue[i].Phone3Description.Value = tmpReturnValue[i].Phone3Description.Value;
                ReturnValue[i].Phone3Description.Key = tmpReturnValue[i].Phone3Description.Key;
                ReturnValue[i].Phone3Description.OptionListDefined = tmpReturnValue[i].Phone3Description.OptionListDefined;
                ReturnValue[i].Phone3Description.OptionListExclusive = tmpReturnValue[i].Phone3Description.OptionListExclusive;
                ReturnValue[i].Phone3Description.Mandatory = tmpReturnValue[i].Phone3Description.Mandatory;
                ReturnValue[i].Phone3Description.OptionListId = tmpReturnValue[i].Phone3Description.OptionListId;
                ReturnValue[i].Phone3Description.ResourceId = tmpReturnValue[i].Phone3Description.ResourceId;
                ReturnValue[i].Phone3Description.Modifiable = tmpReturnValue[i].Phone3Description.Modifiable;
                ReturnValue[i].Phone3Description.FieldLabel = tmpReturnValue[i].Phone3Description.FieldLabel;
                ReturnValue[i].Phone3Description.FieldName = tmpReturnValue[i].Phone3Description.FieldName;
                ReturnValue[i].Phone3Description.Tag = tmpReturnValue[i].Phone3Description.Tag;
                // Assign class MxString
                ReturnValue[i].Phone4Description.MustBeUserOrGroupKey = tmpReturnValue[i].Phone4Description.MustBeUserOrGroupKey;
                // Phone4Description is the last phone-related block. The email fields follow.
                ReturnValue[i].Phone4Description.MustBeUserKey = tmpReturnValue[i].Phone4Description.MustBeUserKey;
                ReturnValue[i].Phone4Description.MaximumCharacters = tmpReturnValue[i].Phone4Description.MaximumCharacters;
                ReturnValue[i].Phone4Description.MinimumCharacters = tmpReturnValue[i].Phone4Description.MinimumCharacters;
                ReturnValue[i].Phone4Description.Value = tmpReturnValue[i].Phone4Description.Value;
                ReturnValue[i].Phone4Description.Key = tmpReturnValue[i].Phone4Description.Key;
                ReturnValue[i].Phone4Description.OptionListDefined = tmpReturnValue[i].Phone4Description.OptionListDefined;
                ReturnValue[i].Phone4Description.OptionListExclusive = tmpReturnValue[i].Phone4Description.OptionListExclusive;
                ReturnValue[i].Phone4Description.Mandatory = tmpReturnValue[i].Phone4Description.Mandatory;
                ReturnValue[i].Phone4Description.OptionListId = tmpReturnValue[i].Phone4Description.OptionListId;
                ReturnValue[i].Phone4Description.ResourceId = tmpReturnValue[i].Phone4Description.ResourceId;
                ReturnValue[i].Phone4Description.Modifiable = tmpReturnValue[i].Phone4Description.Modifiable;
                ReturnValue[i].Phone4Description.FieldLabel = tmpReturnValue[i].Phone4Description.FieldLabel;
                ReturnValue[i].Phone4Description.FieldName = tmpReturnValue[i].Phone4Description.FieldName;
                ReturnValue[i].Phone4Description.Tag = tmpReturnValue[i].Phone4Description.Tag;
                // Assign class MxString
                ReturnValue[i].EmailAddress1.MustBeUserOrGroupKey = tmpReturnValue[i].EmailAddress1.MustBeUserOrGroupKey;
                // EmailAddress1 is copied as plain text. No address format is checked in this
                // method.
                ReturnValue[i].EmailAddress1.MustBeUserKey = tmpReturnValue[i].EmailAddress1.MustBeUserKey;
                ReturnValue[i].EmailAddress1.MaximumCharacters = tmpReturnValue[i].EmailAddress1.MaximumCharacters;
                ReturnValue[i].EmailAddress1.MinimumCharacters = tmpReturnValue[i].EmailAddress1.MinimumCharacters;
                ReturnValue[i].EmailAddress1.Value = tmpReturnValue[i].EmailAddress1.Value;
                ReturnValue[i].EmailAddress1.Key = tmpReturnValue[i].EmailAddress1.Key;
                ReturnValue[i].EmailAddress1.OptionListDefined = tmpReturnValue[i].EmailAddress1.OptionListDefined;
                ReturnValue[i].EmailAddress1.OptionListExclusive = tmpReturnValue[i].EmailAddress1.OptionListExclusive;
                ReturnValue[i].EmailAddress1.Mandatory = tmpReturnValue[i].EmailAddress1.Mandatory;
                ReturnValue[i].EmailAddress1.OptionListId = tmpReturnValue[i].EmailAddress1.OptionListId;
                ReturnValue[i].EmailAddress1.ResourceId = tmpReturnValue[i].EmailAddress1.ResourceId;
                ReturnValue[i].EmailAddress1.Modifiable = tmpReturnValue[i].EmailAddress1.Modifiable;
                ReturnValue[i].EmailAddress1.FieldLabel = tmpReturnValue[i].EmailAddress1.FieldLabel;
                ReturnValue[i].EmailAddress1.FieldName = tmpReturnValue[i].EmailAddress1.FieldName;
                ReturnValue[i].EmailAddress1.Tag = tmpReturnValue[i].EmailAddress1.Tag;
                // Assign class MxString
                ReturnValue[i].EmailAddress1Description.MustBeUserOrGroupKey = tmpReturnValue[i].EmailAddress1Description.MustBeUserOrGroupKey;
                // EmailAddress1Description uses the string member list and is independent of the
                // address block above it.
                ReturnValue[i].EmailAddress1Description.MustBeUserKey = tmpReturnValue[i].EmailAddress1Description.MustBeUserKey;
                ReturnValue[i].EmailAddress1Description.MaximumCharacters = tmpReturnValue[i].EmailAddress1Description.MaximumCharacters;
                ReturnValue[i].EmailAddress1Description.MinimumCharacters = tmpReturnValue[i].EmailAddress1Description.MinimumCharacters;
                ReturnValue[i].EmailAddress1Description.Value = tmpReturnValue[i].EmailAddress1Description.Value;
                ReturnValue[i].EmailAddress1Description.Key = tmpReturnValue[i].EmailAddress1Description.Key;
                ReturnValue[i].EmailAddress1Description.OptionListDefined = tmpReturnValue[i].EmailAddress1Description.OptionListDefined;
                ReturnValue[i].EmailAddress1Description.OptionListExclusive = tmpReturnValue[i].EmailAddress1Description.OptionListExclusive;
                ReturnValue[i].EmailAddress1Description.Mandatory = tmpReturnValue[i].EmailAddress1Description.Mandatory;
                ReturnValue[i].EmailAddress1Description.OptionListId = tmpReturnValue[i].EmailAddress1Description.OptionListId;
                ReturnValue[i].EmailAddress1Description.ResourceId = tmpReturnValue[i].EmailAddress1Description.ResourceId;
                ReturnValue[i].EmailAddress1Description.Modifiable = tmpReturnValue[i].EmailAddress1Description.Modifiable;
                ReturnValue[i].EmailAddress1Description.FieldLabel = tmpReturnValue[i].EmailAddress1Description.FieldLabel;
                ReturnValue[i].EmailAddress1Description.FieldName = tmpReturnValue[i].EmailAddress1Description.FieldName;
                ReturnValue[i].EmailAddress1Description.Tag = tmpReturnValue[i].EmailAddress1Description.Tag;
                // Assign class MxString
                ReturnValue[i].EmailAddress2Description.MustBeUserOrGroupKey = tmpReturnValue[i].EmailAddress2Description.MustBeUserOrGroupKey;
                // EmailAddress2Description is copied with the same fifteen members as the other
                // description blocks.
                ReturnValue[i].EmailAddress2Description.MustBeUserKey = tmpReturnValue[i].EmailAddress2Description.MustBeUserKey;
                ReturnValue[i].EmailAddress2Description.MaximumCharacters = tmpReturnValue[i].EmailAddress2Description.MaximumCharacters;
                ReturnValue[i].EmailAddress2Description.MinimumCharacters = tmpReturnValue[i].EmailAddress2Description.MinimumCharacters;
                ReturnValue[i].EmailAddress2Description.Value = tmpReturnValue[i].EmailAddress2Description.Value;
                ReturnValue[i].EmailAddress2Description.Key = tmpReturnValue[i].EmailAddress2Description.Key;
                ReturnValue[i].EmailAddress2Description.OptionListDefined = tmpReturnValue[i].EmailAddress2Description.OptionListDefined;
                ReturnValue[i].EmailAddress2Description.OptionListExclusive = tmpReturnValue[i].EmailAddress2Description.OptionListExclusive;
                ReturnValue[i].EmailAddress2Description.Mandatory = tmpReturnValue[i].EmailAddress2Description.Mandatory;
                ReturnValue[i].EmailAddress2Description.OptionListId = tmpReturnValue[i].EmailAddress2Description.OptionListId;
                ReturnValue[i].EmailAddress2Description.ResourceId = tmpReturnValue[i].EmailAddress2Description.ResourceId;
                ReturnValue[i].EmailAddress2Description.Modifiable = tmpReturnValue[i].EmailAddress2Description.Modifiable;
                ReturnValue[i].EmailAddress2Description.FieldLabel = tmpReturnValue[i].EmailAddress2Description.FieldLabel;
                ReturnValue[i].EmailAddress2Description.FieldName = tmpReturnValue[i].EmailAddress2Description.FieldName;
                ReturnValue[i].EmailAddress2Description.Tag = tmpReturnValue[i].EmailAddress2Description.Tag;
                // Assign class MxString
                ReturnValue[i].EmailAddress3Description.MustBeUserOrGroupKey = tmpReturnValue[i].EmailAddress3Description.MustBeUserOrGroupKey;
                // EmailAddress3Description closes the email group. The date blocks follow it.
                ReturnValue[i].EmailAddress3Description.MustBeUserKey = tmpReturnValue[i].EmailAddress3Description.MustBeUserKey;
                ReturnValue[i].EmailAddress3Description.MaximumCharacters = tmpReturnValue[i].EmailAddress3Description.MaximumCharacters;
                ReturnValue[i].EmailAddress3Description.MinimumCharacters = tmpReturnValue[i].EmailAddress3Description.MinimumCharacters;
                ReturnValue[i].EmailAddress3Description.Value = tmpReturnValue[i].EmailAddress3Description.Value;
                ReturnValue[i].EmailAddress3Description.Key = tmpReturnValue[i].EmailAddress3Description.Key;
                ReturnValue[i].EmailAddress3Description.OptionListDefined = tmpReturnValue[i].EmailAddress3Description.OptionListDefined;
                ReturnValue[i].EmailAddress3Description.OptionListExclusive = tmpReturnValue[i].EmailAddress3Description.OptionListExclusive;
                ReturnValue[i].EmailAddress3Description.Mandatory = tmpReturnValue[i].EmailAddress3Description.Mandatory;
                ReturnValue[i].EmailAddress3Description.OptionListId = tmpReturnValue[i].EmailAddress3Description.OptionListId;
                ReturnValue[i].EmailAddress3Description.ResourceId = tmpReturnValue[i].EmailAddress3Description.ResourceId;
                ReturnValue[i].EmailAddress3Description.Modifiable = tmpReturnValue[i].EmailAddress3Description.Modifiable;
                ReturnValue[i].EmailAddress3Description.FieldLabel = tmpReturnValue[i].EmailAddress3Description.FieldLabel;
                ReturnValue[i].EmailAddress3Description.FieldName = tmpReturnValue[i].EmailAddress3Description.FieldName;
                ReturnValue[i].EmailAddress3Description.Tag = tmpReturnValue[i].EmailAddress3Description.Tag;
                // Assign class MxDateTime
                ReturnValue[i].LastModifyDate.NullPossible = tmpReturnValue[i].LastModifyDate.NullPossible;
                // TimeValue, DateValue and Value are three views of one date field. All three are
                // copied from the source rather than one being worked out from another here.
                ReturnValue[i].LastModifyDate.TimeValue = tmpReturnValue[i].LastModifyDate.TimeValue;
                // DateValue is set after TimeValue. Any interaction between these setters is
                // settled by the final Value assignment below.
                ReturnValue[i].LastModifyDate.DateValue = tmpReturnValue[i].LastModifyDate.DateValue;
                // Value is copied after TimeValue and DateValue. If these setters affect one
                // another, the source Value is what the target ends up with.
                ReturnValue[i].LastModifyDate.Value = tmpReturnValue[i].LastModifyDate.Value;
                // The three patterns come from static MxDateTime members, not from the source
                // entry, so every returned date field gets the same patterns.
                ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                // After the date-specific members, the block ends with the same ten shared
                // members, from Key to Tag, that close every other block.
                ReturnValue[i].LastModifyDate.Key = tmpReturnValue[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = tmpReturnValue[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = tmpReturnValue[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = tmpReturnValue[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = tmpReturnValue[i].LastModifyDate.OptionListId;
                ReturnValue[i].LastModifyDate.ResourceId = tmpReturnValue[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.Modifiable = tmpReturnValue[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.FieldLabel = tmpReturnValue[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = tmpReturnValue[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = tmpReturnValue[i].LastModifyDate.Tag;
                // Assign class MxDateTime
                ReturnValue[i].CreationDate.NullPossible = tmpReturnValue[i].CreationDate.NullPossible;
                // CreationDate repeats the LastModifyDate block member for member, including the
                // shared static patterns.
                ReturnValue[i].CreationDate.TimeValue = tmpReturnValue[i].CreationDate.TimeValue;
                ReturnValue[i].CreationDate.DateValue = tmpReturnValue[i].CreationDate.DateValue;
                ReturnValue[i].CreationDate.Value = tmpReturnValue[i].CreationDate.Value;
                // Using the static patterns means every date field in the result carries the same
                // patterns, whatever the source field held.
                ReturnValue[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].CreationDate.Key = tmpReturnValue[i].CreationDate.Key;
                ReturnValue[i].CreationDate.OptionListDefined = tmpReturnValue[i].CreationDate.OptionListDefined;
                ReturnValue[i].CreationDate.OptionListExclusive = tmpReturnValue[i].CreationDate.OptionListExclusive;
                ReturnValue[i].CreationDate.Mandatory = tmpReturnValue[i].CreationDate.Mandatory;
                ReturnValue[i].CreationDate.OptionListId = tmpReturnValue[i].CreationDate.OptionListId;
                ReturnValue[i].CreationDate.ResourceId = tmpReturnValue[i].CreationDate.ResourceId;
                ReturnValue[i].CreationDate.Modifiable = tmpReturnValue[i].CreationDate.Modifiable;
                ReturnValue[i].CreationDate.FieldLabel = tmpReturnValue[i].CreationDate.FieldLabel;
                ReturnValue[i].CreationDate.FieldName = tmpReturnValue[i].CreationDate.FieldName;
                ReturnValue[i].CreationDate.Tag = tmpReturnValue[i].CreationDate.Tag;
                // Creator, ModifiedBy, Owner, ReadAccess and AccountManager have no type comment
                // above them, but they copy the same member list as the string fields.
                ReturnValue[i].Creator.MustBeUserOrGroupKey = tmpReturnValue[i].Creator.MustBeUserOrGroupKey;
                // Creator is copied with MustBeUserOrGroupKey and MustBeUserKey like any string
                // field. Those flags travel with the field for the client to read.
                ReturnValue[i].Creator.MustBeUserKey = tmpReturnValue[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = tmpReturnValue[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = tmpReturnValue[i].Creator.MinimumCharacters;
                // The creator value is copied as stored, without being resolved to a display name.
                ReturnValue[i].Creator.Value = tmpReturnValue[i].Creator.Value;
                ReturnValue[i].Creator.Key = tmpReturnValue[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = tmpReturnValue[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = tmpReturnValue[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = tmpReturnValue[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = tmpReturnValue[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = tmpReturnValue[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = tmpReturnValue[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = tmpReturnValue[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = tmpReturnValue[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = tmpReturnValue[i].Creator.Tag;
                // Same string field member list as Creator.
                ReturnValue[i].ModifiedBy.MustBeUserOrGroupKey = tmpReturnValue[i].ModifiedBy.MustBeUserOrGroupKey;
                // ModifiedBy sits next to Creator and copies the same fifteen members.
                ReturnValue[i].ModifiedBy.MustBeUserKey = tmpReturnValue[i].ModifiedBy.MustBeUserKey;
                ReturnValue[i].ModifiedBy.MaximumCharacters = tmpReturnValue[i].ModifiedBy.MaximumCharacters;
                ReturnValue[i].ModifiedBy.MinimumCharacters = tmpReturnValue[i].ModifiedBy.MinimumCharacters;
                ReturnValue[i].ModifiedBy.Value = tmpReturnValue[i].ModifiedBy.Value;
                ReturnValue[i].ModifiedBy.Key = tmpReturnValue[i].ModifiedBy.Key;
                ReturnValue[i].ModifiedBy.OptionListDefined = tmpReturnValue[i].ModifiedBy.OptionListDefined;
                ReturnValue[i].ModifiedBy.OptionListExclusive = tmpReturnValue[i].ModifiedBy.OptionListExclusive;
                ReturnValue[i].ModifiedBy.Mandatory = tmpReturnValue[i].ModifiedBy.Mandatory;
                ReturnValue[i].ModifiedBy.OptionListId = tmpReturnValue[i].ModifiedBy.OptionListId;
                ReturnValue[i].ModifiedBy.ResourceId = tmpReturnValue[i].ModifiedBy.ResourceId;
                ReturnValue[i].ModifiedBy.Modifiable = tmpReturnValue[i].ModifiedBy.Modifiable;
                ReturnValue[i].ModifiedBy.FieldLabel = tmpReturnValue[i].ModifiedBy.FieldLabel;
                ReturnValue[i].ModifiedBy.FieldName = tmpReturnValue[i].ModifiedBy.FieldName;
                ReturnValue[i].ModifiedBy.Tag = tmpReturnValue[i].ModifiedBy.Tag;
                // Same string field member list as Creator.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = tmpReturnValue[i].Owner.MustBeUserOrGroupKey;
                // Owner is copied like the other string fields. The access flags are data for the
                // client, and this method checks none of them.
                ReturnValue[i].Owner.MustBeUserKey = tmpReturnValue[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = tmpReturnValue[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = tmpReturnValue[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = tmpReturnValue[i].Owner.Value;
                ReturnValue[i].Owner.Key = tmpReturnValue[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = tmpReturnValue[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = tmpReturnValue[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = tmpReturnValue[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = tmpReturnValue[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = tmpReturnValue[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = tmpReturnValue[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = tmpReturnValue[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = tmpReturnValue[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = tmpReturnValue[i].Owner.Tag;
                // Same string field member list as Creator.
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = tmpReturnValue[i].ReadAccess.MustBeUserOrGroupKey;
                // ReadAccess is copied as a string field. This method uses it for nothing and
                // filters no entries by it.
                ReturnValue[i].ReadAccess.MustBeUserKey = tmpReturnValue[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = tmpReturnValue[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = tmpReturnValue[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = tmpReturnValue[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = tmpReturnValue[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = tmpReturnValue[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = tmpReturnValue[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = tmpReturnValue[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = tmpReturnValue[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = tmpReturnValue[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = tmpReturnValue[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = tmpReturnValue[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = tmpReturnValue[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = tmpReturnValue[i].ReadAccess.Tag;
                // Assign class MxString
                ReturnValue[i].PortalPin.MustBeUserOrGroupKey = tmpReturnValue[i].PortalPin.MustBeUserOrGroupKey;
                // PortalPin is copied with the same fifteen members as any other string field, and
                // its value is returned to the caller as it is.
                ReturnValue[i].PortalPin.MustBeUserKey = tmpReturnValue[i].PortalPin.MustBeUserKey;
                ReturnValue[i].PortalPin.MaximumCharacters = tmpReturnValue[i].PortalPin.MaximumCharacters;
                ReturnValue[i].PortalPin.MinimumCharacters = tmpReturnValue[i].PortalPin.MinimumCharacters;
                ReturnValue[i].PortalPin.Value = tmpReturnValue[i].PortalPin.Value;
                ReturnValue[i].PortalPin.Key = tmpReturnValue[i].PortalPin.Key;
                ReturnValue[i].PortalPin.OptionListDefined = tmpReturnValue[i].PortalPin.OptionListDefined;
                ReturnValue[i].PortalPin.OptionListExclusive = tmpReturnValue[i].PortalPin.OptionListExclusive;
                ReturnValue[i].PortalPin.Mandatory = tmpReturnValue[i].PortalPin.Mandatory;
                ReturnValue[i].PortalPin.OptionListId = tmpReturnValue[i].PortalPin.OptionListId;
                ReturnValue[i].PortalPin.ResourceId = tmpReturnValue[i].PortalPin.ResourceId;
                ReturnValue[i].PortalPin.Modifiable = tmpReturnValue[i].PortalPin.Modifiable;
                ReturnValue[i].PortalPin.FieldLabel = tmpReturnValue[i].PortalPin.FieldLabel;
                ReturnValue[i].PortalPin.FieldName = tmpReturnValue[i].PortalPin.FieldName;
                ReturnValue[i].PortalPin.Tag = tmpReturnValue[i].PortalPin.Tag;
                // Same string field member list as Creator.
                ReturnValue[i].AccountManager.MustBeUserOrGroupKey = tmpReturnValue[i].AccountManager.MustBeUserOrGroupKey;
                // AccountManager is the last of the user-related string fields and follows the
                // Creator pattern.
                ReturnValue[i].AccountManager.MustBeUserKey = tmpReturnValue[i].AccountManager.MustBeUserKey;
                ReturnValue[i].AccountManager.MaximumCharacters = tmpReturnValue[i].AccountManager.MaximumCharacters;
                ReturnValue[i].AccountManager.MinimumCharacters = tmpReturnValue[i].AccountManager.MinimumCharacters;
                ReturnValue[i].AccountManager.Value = tmpReturnValue[i].AccountManager.Value;
                ReturnValue[i].AccountManager.Key = tmpReturnValue[i].AccountManager.Key;
                ReturnValue[i].AccountManager.OptionListDefined = tmpReturnValue[i].AccountManager.OptionListDefined;
                ReturnValue[i].AccountManager.OptionListExclusive = tmpReturnValue[i].AccountManager.OptionListExclusive;
                ReturnValue[i].AccountManager.Mandatory = tmpReturnValue[i].AccountManager.Mandatory;
                ReturnValue[i].AccountManager.OptionListId = tmpReturnValue[i].AccountManager.OptionListId;
                ReturnValue[i].AccountManager.ResourceId = tmpReturnValue[i].AccountManager.ResourceId;
                ReturnValue[i].AccountManager.Modifiable = tmpReturnValue[i].AccountManager.Modifiable;
                ReturnValue[i].AccountManager.FieldLabel = tmpReturnValue[i].AccountManager.FieldLabel;
                ReturnValue[i].AccountManager.FieldName = tmpReturnValue[i].AccountManager.FieldName;
                ReturnValue[i].AccountManager.Tag = tmpReturnValue[i].AccountManager.Tag;
                // Assign class MxInt
                ReturnValue[i].LeadStatus.Value = tmpReturnValue[i].LeadStatus.Value;
                // LeadStatus uses the thirteen-member numeric list, with its bounds copied from
                // the source.
                ReturnValue[i].LeadStatus.MaximumValue = tmpReturnValue[i].LeadStatus.MaximumValue;
                ReturnValue[i].LeadStatus.MinimumValue = tmpReturnValue[i].LeadStatus.MinimumValue;
                ReturnValue[i].LeadStatus.Key = tmpReturnValue[i].LeadStatus.Key;
                ReturnValue[i].LeadStatus.OptionListDefined = tmpReturnValue[i].LeadStatus.OptionListDefined;
                ReturnValue[i].LeadStatus.OptionListExclusive = tmpReturnValue[i].LeadStatus.OptionListExclusive;
                ReturnValue[i].LeadStatus.Mandatory = tmpReturnValue[i].LeadStatus.Mandatory;
                ReturnValue[i].LeadStatus.OptionListId = tmpReturnValue[i].LeadStatus.OptionListId;
                ReturnValue[i].LeadStatus.ResourceId = tmpReturnValue[i].LeadStatus.ResourceId;
                ReturnValue[i].LeadStatus.Modifiable = tmpReturnValue[i].LeadStatus.Modifiable;
                ReturnValue[i].LeadStatus.FieldLabel = tmpReturnValue[i].LeadStatus.FieldLabel;
                ReturnValue[i].LeadStatus.FieldName = tmpReturnValue[i].LeadStatus.FieldName;
                ReturnValue[i].LeadStatus.Tag = tmpReturnValue[i].LeadStatus.Tag;
                // Assign class MxString
                ReturnValue[i].Department.MustBeUserOrGroupKey = tmpReturnValue[i].Department.MustBeUserOrGroupKey;
                // Department is an ordinary string field on the company entry, not part of the
                // address.
                ReturnValue[i].Department.MustBeUserKey = tmpReturnValue[i].Department.MustBeUserKey;
                ReturnValue[i].Department.MaximumCharacters = tmpReturnValue[i].Department.MaximumCharacters;
                ReturnValue[i].Department.MinimumCharacters = tmpReturnValue[i].Department.MinimumCharacters;
                ReturnValue[i].Department.Value = tmpReturnValue[i].Department.Value;
                ReturnValue[i].Department.Key = tmpReturnValue[i].Department.Key;
                ReturnValue[i].Department.OptionListDefined = tmpReturnValue[i].Department.OptionListDefined;
                ReturnValue[i].Department.OptionListExclusive = tmpReturnValue[i].Department.OptionListExclusive;
                ReturnValue[i].Department.Mandatory = tmpReturnValue[i].Department.Mandatory;
                ReturnValue[i].Department.OptionListId = tmpReturnValue[i].Department.OptionListId;
                ReturnValue[i].Department.ResourceId = tmpReturnValue[i].Department.ResourceId;
                ReturnValue[i].Department.Modifiable = tmpReturnValue[i].Department.Modifiable;
                ReturnValue[i].Department.FieldLabel = tmpReturnValue[i].Department.FieldLabel;
                ReturnValue[i].Department.FieldName = tmpReturnValue[i].Department.FieldName;
                ReturnValue[i].Department.Tag = tmpReturnValue[i].Department.Tag;
                // Assign class MxString
                ReturnValue[i].Division.MustBeUserOrGroupKey = tmpReturnValue[i].Division.MustBeUserOrGroupKey;
                // Division follows Department with the same fifteen-member list.
                ReturnValue[i].Division.MustBeUserKey = tmpReturnValue[i].Division.MustBeUserKey;
                ReturnValue[i].Division.MaximumCharacters = tmpReturnValue[i].Division.MaximumCharacters;
                ReturnValue[i].Division.MinimumCharacters = tmpReturnValue[i].Division.MinimumCharacters;
                ReturnValue[i].Division.Value = tmpReturnValue[i].Division.Value;
                ReturnValue[i].Division.Key = tmpReturnValue[i].Division.Key;
                ReturnValue[i].Division.OptionListDefined = tmpReturnValue[i].Division.OptionListDefined;
                ReturnValue[i].Division.OptionListExclusive = tmpReturnValue[i].Division.OptionListExclusive;
                ReturnValue[i].Division.Mandatory = tmpReturnValue[i].Division.Mandatory;
                ReturnValue[i].Division.OptionListId = tmpReturnValue[i].Division.OptionListId;
                ReturnValue[i].Division.ResourceId = tmpReturnValue[i].Division.ResourceId;
                ReturnValue[i].Division.Modifiable = tmpReturnValue[i].Division.Modifiable;
                ReturnValue[i].Division.FieldLabel = tmpReturnValue[i].Division.FieldLabel;
                ReturnValue[i].Division.FieldName = tmpReturnValue[i].Division.FieldName;
                ReturnValue[i].Division.Tag = tmpReturnValue[i].Division.Tag;
                // Assign class MxString
                ReturnValue[i].CurrentAddress.Description.MustBeUserOrGroupKey = tmpReturnValue[i].CurrentAddress.Description.MustBeUserOrGroupKey;
                // The address fields are written one level deeper, through
                // ReturnValue[i].CurrentAddress. That object and each of its field members must
                // already be non-null on the new Company. A null there throws
                // NullReferenceException, which the handler below does not catch.
                ReturnValue[i].CurrentAddress.Description.MustBeUserKey = tmpReturnValue[i].CurrentAddress.Description.MustBeUserKey;
                ReturnValue[i].CurrentAddress.Description.MaximumCharacters = tmpReturnValue[i].CurrentAddress.Description.MaximumCharacters;
                ReturnValue[i].CurrentAddress.Description.MinimumCharacters = tmpReturnValue[i].CurrentAddress.Description.MinimumCharacters;
                // The address description is copied as its own string field, separate from the
                // company-level description fields.
                ReturnValue[i].CurrentAddress.Description.Value = tmpReturnValue[i].CurrentAddress.Description.Value;
                ReturnValue[i].CurrentAddress.Description.Key = tmpReturnValue[i].CurrentAddress.Description.Key;
                ReturnValue[i].CurrentAddress.Description.OptionListDefined = tmpReturnValue[i].CurrentAddress.Description.OptionListDefined;
                ReturnValue[i].CurrentAddress.Description.OptionListExclusive = tmpReturnValue[i].CurrentAddress.Description.OptionListExclusive;
                ReturnValue[i].CurrentAddress.Description.Mandatory = tmpReturnValue[i].CurrentAddress.Description.Mandatory;
                ReturnValue[i].CurrentAddress.Description.OptionListId = tmpReturnValue[i].CurrentAddress.Description.OptionListId;
                ReturnValue[i].CurrentAddress.Description.ResourceId = tmpReturnValue[i].CurrentAddress.Description.ResourceId;
                ReturnValue[i].CurrentAddress.Description.Modifiable = tmpReturnValue[i].CurrentAddress.Description.Modifiable;
                ReturnValue[i].CurrentAddress.Description.FieldLabel = tmpReturnValue[i].CurrentAddress.Description.FieldLabel;
                ReturnValue[i].CurrentAddress.Description.FieldName = tmpReturnValue[i].CurrentAddress.Description.FieldName;
                ReturnValue[i].CurrentAddress.Description.Tag = tmpReturnValue[i].CurrentAddress.Description.Tag;
                // Assign class MxString
                ReturnValue[i].CurrentAddress.AddressLine1.MustBeUserOrGroupKey = tmpReturnValue[i].CurrentAddress.AddressLine1.MustBeUserOrGroupKey;
                // AddressLine1 is copied with the full string member list inside the nested
                // address object.
                ReturnValue[i].CurrentAddress.AddressLine1.MustBeUserKey = tmpReturnValue[i].CurrentAddress.AddressLine1.MustBeUserKey;
                ReturnValue[i].CurrentAddress.AddressLine1.MaximumCharacters = tmpReturnValue[i].CurrentAddress.AddressLine1.MaximumCharacters;
                ReturnValue[i].CurrentAddress.AddressLine1.MinimumCharacters = tmpReturnValue[i].CurrentAddress.AddressLine1.MinimumCharacters;
                ReturnValue[i].CurrentAddress.AddressLine1.Value = tmpReturnValue[i].CurrentAddress.AddressLine1.Value;
                ReturnValue[i].CurrentAddress.AddressLine1.Key = tmpReturnValue[i].CurrentAddress.AddressLine1.Key;
                ReturnValue[i].CurrentAddress.AddressLine1.OptionListDefined = tmpReturnValue[i].CurrentAddress.AddressLine1.OptionListDefined;
                ReturnValue[i].CurrentAddress.AddressLine1.OptionListExclusive = tmpReturnValue[i].CurrentAddress.AddressLine1.OptionListExclusive;
                ReturnValue[i].CurrentAddress.AddressLine1.Mandatory = tmpReturnValue[i].CurrentAddress.AddressLine1.Mandatory;
                ReturnValue[i].CurrentAddress.AddressLine1.OptionListId = tmpReturnValue[i].CurrentAddress.AddressLine1.OptionListId;
                ReturnValue[i].CurrentAddress.AddressLine1.ResourceId = tmpReturnValue[i].CurrentAddress.AddressLine1.ResourceId;
                ReturnValue[i].CurrentAddress.AddressLine1.Modifiable = tmpReturnValue[i].CurrentAddress.AddressLine1.Modifiable;
                ReturnValue[i].CurrentAddress.AddressLine1.FieldLabel = tmpReturnValue[i].CurrentAddress.AddressLine1.FieldLabel;
                ReturnValue[i].CurrentAddress.AddressLine1.FieldName = tmpReturnValue[i].CurrentAddress.AddressLine1.FieldName;
                ReturnValue[i].CurrentAddress.AddressLine1.Tag = tmpReturnValue[i].CurrentAddress.AddressLine1.Tag;
                // Assign class MxString
                ReturnValue[i].CurrentAddress.AddressLine2.MustBeUserOrGroupKey = tmpReturnValue[i].CurrentAddress.AddressLine2.MustBeUserOrGroupKey;
                // AddressLine2 mirrors AddressLine1. Each line has its own limits and flags.
                ReturnValue[i].CurrentAddress.AddressLine2.MustBeUserKey = tmpReturnValue[i].CurrentAddress.AddressLine2.MustBeUserKey;
                ReturnValue[i].CurrentAddress.AddressLine2.MaximumCharacters = tmpReturnValue[i].CurrentAddress.AddressLine2.MaximumCharacters;
                ReturnValue[i].CurrentAddress.AddressLine2.MinimumCharacters = tmpReturnValue[i].CurrentAddress.AddressLine2.MinimumCharacters;
                ReturnValue[i].CurrentAddress.AddressLine2.Value = tmpReturnValue[i].CurrentAddress.AddressLine2.Value;
                ReturnValue[i].CurrentAddress.AddressLine2.Key = tmpReturnValue[i].CurrentAddress.AddressLine2.Key;
                ReturnValue[i].CurrentAddress.AddressLine2.OptionListDefined = tmpReturnValue[i].CurrentAddress.AddressLine2.OptionListDefined;
                ReturnValue[i].CurrentAddress.AddressLine2.OptionListExclusive = tmpReturnValue[i].CurrentAddress.AddressLine2.OptionListExclusive;
                ReturnValue[i].CurrentAddress.AddressLine2.Mandatory = tmpReturnValue[i].CurrentAddress.AddressLine2.Mandatory;
                ReturnValue[i].CurrentAddress.AddressLine2.OptionListId = tmpReturnValue[i].CurrentAddress.AddressLine2.OptionListId;
                ReturnValue[i].CurrentAddress.AddressLine2.ResourceId = tmpReturnValue[i].CurrentAddress.AddressLine2.ResourceId;
                ReturnValue[i].CurrentAddress.AddressLine2.Modifiable = tmpReturnValue[i].CurrentAddress.AddressLine2.Modifiable;
                ReturnValue[i].CurrentAddress.AddressLine2.FieldLabel = tmpReturnValue[i].CurrentAddress.AddressLine2.FieldLabel;
                ReturnValue[i].CurrentAddress.AddressLine2.FieldName = tmpReturnValue[i].CurrentAddress.AddressLine2.FieldName;
                ReturnValue[i].CurrentAddress.AddressLine2.Tag = tmpReturnValue[i].CurrentAddress.AddressLine2.Tag;
                // Assign class MxString
                ReturnValue[i].CurrentAddress.City.MustBeUserOrGroupKey = tmpReturnValue[i].CurrentAddress.City.MustBeUserOrGroupKey;
                // City follows the address line blocks with the same member list.
                ReturnValue[i].CurrentAddress.City.MustBeUserKey = tmpReturnValue[i].CurrentAddress.City.MustBeUserKey;
                ReturnValue[i].CurrentAddress.City.MaximumCharacters = tmpReturnValue[i].CurrentAddress.City.MaximumCharacters;
                ReturnValue[i].CurrentAddress.City.MinimumCharacters = tmpReturnValue[i].CurrentAddress.City.MinimumCharacters;
                ReturnValue[i].CurrentAddress.City.Value = tmpReturnValue[i].CurrentAddress.City.Value;
                ReturnValue[i].CurrentAddress.City.Key = tmpReturnValue[i].CurrentAddress.City.Key;
                ReturnValue[i].CurrentAddress.City.OptionListDefined = tmpReturnValue[i].CurrentAddress.City.OptionListDefined;
                ReturnValue[i].CurrentAddress.City.OptionListExclusive = tmpReturnValue[i].CurrentAddress.City.OptionListExclusive;
                ReturnValue[i].CurrentAddress.City.Mandatory = tmpReturnValue[i].CurrentAddress.City.Mandatory;
                ReturnValue[i].CurrentAddress.City.OptionListId = tmpReturnValue[i].CurrentAddress.City.OptionListId;
                ReturnValue[i].CurrentAddress.City.ResourceId = tmpReturnValue[i].CurrentAddress.City.ResourceId;
                ReturnValue[i].CurrentAddress.City.Modifiable = tmpReturnValue[i].CurrentAddress.City.Modifiable;
                ReturnValue[i].CurrentAddress.City.FieldLabel = tmpReturnValue[i].CurrentAddress.City.FieldLabel;
                ReturnValue[i].CurrentAddress.City.FieldName = tmpReturnValue[i].CurrentAddress.City.FieldName;
                ReturnValue[i].CurrentAddress.City.Tag = tmpReturnValue[i].CurrentAddress.City.Tag;
                // Assign class MxString
                ReturnValue[i].CurrentAddress.StateProvince.MustBeUserOrGroupKey = tmpReturnValue[i].CurrentAddress.StateProvince.MustBeUserOrGroupKey;
                // StateProvince is copied as free text with its source limits. No code list is
                // applied here.
                ReturnValue[i].CurrentAddress.StateProvince.MustBeUserKey = tmpReturnValue[i].CurrentAddress.StateProvince.MustBeUserKey;
                ReturnValue[i].CurrentAddress.StateProvince.MaximumCharacters = tmpReturnValue[i].CurrentAddress.StateProvince.MaximumCharacters;
                ReturnValue[i].CurrentAddress.StateProvince.MinimumCharacters = tmpReturnValue[i].CurrentAddress.StateProvince.MinimumCharacters;
                ReturnValue[i].CurrentAddress.StateProvince.Value = tmpReturnValue[i].CurrentAddress.StateProvince.Value;
                ReturnValue[i].CurrentAddress.StateProvince.Key = tmpReturnValue[i].CurrentAddress.StateProvince.Key;
                ReturnValue[i].CurrentAddress.StateProvince.OptionListDefined = tmpReturnValue[i].CurrentAddress.StateProvince.OptionListDefined;
                ReturnValue[i].CurrentAddress.StateProvince.OptionListExclusive = tmpReturnValue[i].CurrentAddress.StateProvince.OptionListExclusive;
                ReturnValue[i].CurrentAddress.StateProvince.Mandatory = tmpReturnValue[i].CurrentAddress.StateProvince.Mandatory;
                ReturnValue[i].CurrentAddress.StateProvince.OptionListId = tmpReturnValue[i].CurrentAddress.StateProvince.OptionListId;
                ReturnValue[i].CurrentAddress.StateProvince.ResourceId = tmpReturnValue[i].CurrentAddress.StateProvince.ResourceId;
                ReturnValue[i].CurrentAddress.StateProvince.Modifiable = tmpReturnValue[i].CurrentAddress.StateProvince.Modifiable;
                ReturnValue[i].CurrentAddress.StateProvince.FieldLabel = tmpReturnValue[i].CurrentAddress.StateProvince.FieldLabel;
                ReturnValue[i].CurrentAddress.StateProvince.FieldName = tmpReturnValue[i].CurrentAddress.StateProvince.FieldName;
                ReturnValue[i].CurrentAddress.StateProvince.Tag = tmpReturnValue[i].CurrentAddress.StateProvince.Tag;
                // Assign class MxString
                ReturnValue[i].CurrentAddress.ZipCode.MustBeUserOrGroupKey = tmpReturnValue[i].CurrentAddress.ZipCode.MustBeUserOrGroupKey;
                // ZipCode is copied as a string, so leading zeros and letters in a postal code are
                // kept as they are.
                ReturnValue[i].CurrentAddress.ZipCode.MustBeUserKey = tmpReturnValue[i].CurrentAddress.ZipCode.MustBeUserKey;
                ReturnValue[i].CurrentAddress.ZipCode.MaximumCharacters = tmpReturnValue[i].CurrentAddress.ZipCode.MaximumCharacters;
                ReturnValue[i].CurrentAddress.ZipCode.MinimumCharacters = tmpReturnValue[i].CurrentAddress.ZipCode.MinimumCharacters;
                ReturnValue[i].CurrentAddress.ZipCode.Value = tmpReturnValue[i].CurrentAddress.ZipCode.Value;
                ReturnValue[i].CurrentAddress.ZipCode.Key = tmpReturnValue[i].CurrentAddress.ZipCode.Key;
                ReturnValue[i].CurrentAddress.ZipCode.OptionListDefined = tmpReturnValue[i].CurrentAddress.ZipCode.OptionListDefined;
                ReturnValue[i].CurrentAddress.ZipCode.OptionListExclusive = tmpReturnValue[i].CurrentAddress.ZipCode.OptionListExclusive;
                ReturnValue[i].CurrentAddress.ZipCode.Mandatory = tmpReturnValue[i].CurrentAddress.ZipCode.Mandatory;
                ReturnValue[i].CurrentAddress.ZipCode.OptionListId = tmpReturnValue[i].CurrentAddress.ZipCode.OptionListId;
                ReturnValue[i].CurrentAddress.ZipCode.ResourceId = tmpReturnValue[i].CurrentAddress.ZipCode.ResourceId;
                ReturnValue[i].CurrentAddress.ZipCode.Modifiable = tmpReturnValue[i].CurrentAddress.ZipCode.Modifiable;
                ReturnValue[i].CurrentAddress.ZipCode.FieldLabel = tmpReturnValue[i].CurrentAddress.ZipCode.FieldLabel;
                ReturnValue[i].CurrentAddress.ZipCode.FieldName = tmpReturnValue[i].CurrentAddress.ZipCode.FieldName;
                ReturnValue[i].CurrentAddress.ZipCode.Tag = tmpReturnValue[i].CurrentAddress.ZipCode.Tag;
                // Assign class MxString
                ReturnValue[i].CurrentAddress.Country.MustBeUserOrGroupKey = tmpReturnValue[i].CurrentAddress.Country.MustBeUserOrGroupKey;
                // Country is the last address field. The address object's own OwnerAddressBook and
                // Key are set after it.
                ReturnValue[i].CurrentAddress.Country.MustBeUserKey = tmpReturnValue[i].CurrentAddress.Country.MustBeUserKey;
                ReturnValue[i].CurrentAddress.Country.MaximumCharacters = tmpReturnValue[i].CurrentAddress.Country.MaximumCharacters;
                ReturnValue[i].CurrentAddress.Country.MinimumCharacters = tmpReturnValue[i].CurrentAddress.Country.MinimumCharacters;
                ReturnValue[i].CurrentAddress.Country.Value = tmpReturnValue[i].CurrentAddress.Country.Value;
                ReturnValue[i].CurrentAddress.Country.Key = tmpReturnValue[i].CurrentAddress.Country.Key;
                ReturnValue[i].CurrentAddress.Country.OptionListDefined = tmpReturnValue[i].CurrentAddress.Country.OptionListDefined;
                ReturnValue[i].CurrentAddress.Country.OptionListExclusive = tmpReturnValue[i].CurrentAddress.Country.OptionListExclusive;
                ReturnValue[i].CurrentAddress.Country.Mandatory = tmpReturnValue[i].CurrentAddress.Country.Mandatory;
                ReturnValue[i].CurrentAddress.Country.OptionListId = tmpReturnValue[i].CurrentAddress.Country.OptionListId;
                ReturnValue[i].CurrentAddress.Country.ResourceId = tmpReturnValue[i].CurrentAddress.Country.ResourceId;
                ReturnValue[i].CurrentAddress.Country.Modifiable = tmpReturnValue[i].CurrentAddress.Country.Modifiable;
                ReturnValue[i].CurrentAddress.Country.FieldLabel = tmpReturnValue[i].CurrentAddress.Country.FieldLabel;
                ReturnValue[i].CurrentAddress.Country.FieldName = tmpReturnValue[i].CurrentAddress.Country.FieldName;
                // After this line every field of the nested address has been copied. The remaining
                // assignments set the address object's own values and then the company entry's
                // values.
                ReturnValue[i].CurrentAddress.Country.Tag = tmpReturnValue[i].CurrentAddress.Country.Tag;
                // Assign class MxAbObject
                ReturnValue[i].CurrentAddress.OwnerAddressBook = tmpReturnValue[i].CurrentAddress.OwnerAddressBook;

                // Assign class MxObject
                ReturnValue[i].CurrentAddress.Key = tmpReturnValue[i].CurrentAddress.Key;


                // This is a single flag on the entry itself, not a field object, so only the value
                // is copied.
                ReturnValue[i].IsPartnerFieldMandatory = tmpReturnValue[i].IsPartnerFieldMandatory;

                // Assign class MxAbObject
                ReturnValue[i].OwnerAddressBook = tmpReturnValue[i].OwnerAddressBook;

                // Assign class MxObject
                ReturnValue[i].Key = tmpReturnValue[i].Key;
            }
        }
        catch (MxException e)
        {
            // Reached only for MxException. ReturnValue is not reset here, so it holds either the
            // caller's original array or the partly filled one from above.
            ret = false;
            // errMsg is created only on this path, which is why it stays null on success.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's own members, not from its ToString
            // output.
            errMsg.Detail = e.ErrorDetail;
            // Message is set last. On this path the method still returns normally, carrying the
            // error in errMsg rather than raising a SOAP fault.
            errMsg.Message = e.ErrorMessage;
        }

        // true means every entry was copied. false means an MxException stopped the read or the
        // copy.
        return ret;
    }
}
