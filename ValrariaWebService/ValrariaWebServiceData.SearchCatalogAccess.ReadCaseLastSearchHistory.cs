/*
 * Reads the case search catalogs stored in a user's last search history and returns them to a
 * web-service caller as SearchCatalog objects. Control runs from GetAddressBookMaster to a
 * SearchCatalogAccess created for the caller's login string, which has label population turned off
 * before ReadCaseLastSearchHistory is called. The resulting list is then copied member by member
 * into a new array that replaces the ref parameter. The outcome is reported through the bool
 * result and the out ErrorMessage. Only MxException becomes a false return, and every other
 * exception propagates to the caller.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
using System.Data.SqlClient;

/// <summary>
/// This class contains web methods that read data through the Valraria data layer
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Copies the case search catalogs from the user's last search history into web-service
    /// SearchCatalog objects. It returns true on success. In that case errMsg stays null and
    /// ReturnValue holds one entry per catalog. It returns false when the data layer throws
    /// MxException, and errMsg then carries that exception's detail and message. Any other
    /// exception type is not caught here and leaves the method as an exception.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessReadCaseLastSearchHistory(string sLoginString, ref SearchCatalog[] ReturnValue, out ErrorMessage errMsg)
    {
        // Success is assumed until the catch block says otherwise, so the happy path never has to
        // set this.
        bool ret = true;
        // An out parameter must be assigned on every path. Setting it to null first also makes
        // null the success signal the caller can test.
        errMsg = null;

        // Everything that can fail sits inside this block, from obtaining the address book master
        // through the last member copy. An MxException raised by GetAddressBookMaster,
        // CreateSearchCatalogAccess, the read or any source property is therefore turned into a
        // false return. For each catalog the loop performs 365 member assignments: 4 text-style
        // fields at 15 members, 2 numeric fields at 13, 25 Property fields at 11, and 4 top-level
        // members. A history of 3 catalogs therefore costs 1095 assignments.
        try
        {
            // A new catalog access is created from the caller's login string on every call. No
            // state is kept between requests.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // Login problems with sLoginString surface here or in the read below. They reach the
            // caller as a false return only when they are raised as MxException.
            SearchCatalogAccess searchCatalogAccess = addressBookMaster.CreateSearchCatalogAccess(sLoginString);
            // Set the value for "PopulateFieldLabels" to "false" for performance reasons. The CISRW has no user interface and uses internal field names to access data.
            searchCatalogAccess.PopulateFieldLabels = false;
            // The read happens after PopulateFieldLabels is set. Because of that ordering, the
            // FieldLabel values copied below come from a list read with label population turned
            // off.
            Valraria.Data.SearchCatalogList m_ReturnValue = searchCatalogAccess.ReadCaseLastSearchHistory();
            // The array is sized exactly to the list count. When the history is empty, the caller
            // gets a zero-length array rather than null. If the read throws, ReturnValue keeps
            // whatever the caller passed in, because the ref parameter is only replaced here.
            ReturnValue = new SearchCatalog[m_ReturnValue.Count];
            // Each index in the output matches the same index in the list, so the order of the
            // history is kept.
            for (int i = 0; i < m_ReturnValue.Count; i++)
            {
                // Every element must be constructed before its nested members are written. The
                // lines below assign into Owner, ReadAccess and the other sub-objects of this new
                // instance rather than replacing them. Those sub-objects must therefore already
                // exist on a new SearchCatalog, or the assignment throws NullReferenceException,
                // which the MxException catch does not handle. A failure partway through the loop
                // leaves ReturnValue partly filled. The elements before the failing index are
                // complete, the failing one is partial and later ones are null.
                ReturnValue[i] = new SearchCatalog();
                // Owner is a text-style field. It carries character limits and the user-or-group
                // key constraints along with the common value, key, option-list and label
                // metadata. Any member added to these types is not sent to the caller unless a
                // matching assignment is added here.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = m_ReturnValue[i].Owner.MustBeUserOrGroupKey;
                // MustBeUserOrGroupKey and MustBeUserKey are sent as two independent flags.
                // Nothing here reconciles them. If the source reports both as set, the caller
                // receives both as set and has to decide for itself which constraint applies.
                ReturnValue[i].Owner.MustBeUserKey = m_ReturnValue[i].Owner.MustBeUserKey;
                // MaximumCharacters and MinimumCharacters are passed through unchanged. No check
                // here makes sure the minimum does not exceed the maximum.
                ReturnValue[i].Owner.MaximumCharacters = m_ReturnValue[i].Owner.MaximumCharacters;
                // The character limits travel alongside Value but are never applied to it. For
                // example, a source field with MaximumCharacters 30 and a 40-character Value
                // reaches the caller with the same 30 and the same 40-character Value, because
                // this method performs no length check or truncation.
                ReturnValue[i].Owner.MinimumCharacters = m_ReturnValue[i].Owner.MinimumCharacters;
                // Within one field the order of these assignments does not matter. Each line reads
                // only from the source list and writes one distinct member of the new object, and
                // nothing here reads back from ReturnValue. Lines can therefore be regrouped
                // without changing the result, as long as none is dropped.
                ReturnValue[i].Owner.Value = m_ReturnValue[i].Owner.Value;
                // This Key belongs to the Owner field. It is separate from the catalog-level Key
                // copied at the end of the loop body. The two are assigned independently, and no
                // relationship between them is checked.
                ReturnValue[i].Owner.Key = m_ReturnValue[i].Owner.Key;
                // OptionListDefined, OptionListExclusive and OptionListId are copied as three
                // separate values. This method returns only the identifier of any option list, not
                // its entries, because it never looks the list up.
                ReturnValue[i].Owner.OptionListDefined = m_ReturnValue[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = m_ReturnValue[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = m_ReturnValue[i].Owner.Mandatory;
                // The copy is unconditional. If OptionListDefined is false in the source, whatever
                // OptionListId holds is still sent to the caller unchanged.
                ReturnValue[i].Owner.OptionListId = m_ReturnValue[i].Owner.OptionListId;
                // ResourceId is passed through as an opaque value. This method neither resolves it
                // nor uses it for anything beyond the copy.
                ReturnValue[i].Owner.ResourceId = m_ReturnValue[i].Owner.ResourceId;
                // Mandatory and Modifiable describe rules for the field, but this method only
                // reads, so neither flag is enforced here. A field the source marks as not
                // modifiable is still written into the new object, because these assignments set
                // the output's metadata and never change the source.
                ReturnValue[i].Owner.Modifiable = m_ReturnValue[i].Owner.Modifiable;
                // FieldLabel is copied as read. With label population turned off above, callers
                // should rely on FieldName rather than FieldLabel to identify the field.
                ReturnValue[i].Owner.FieldLabel = m_ReturnValue[i].Owner.FieldLabel;
                // Every field group in this loop ends with the same FieldLabel, FieldName, Tag
                // sequence. This makes a skipped or misnamed member easier to spot when groups are
                // compared line by line.
                ReturnValue[i].Owner.FieldName = m_ReturnValue[i].Owner.FieldName;
                // Tag closes each field group. If an assignment is dropped from any group, that
                // member reaches the caller with whatever value a newly constructed SearchCatalog
                // gives it. No error is raised, because nothing here compares the output against
                // the source.
                ReturnValue[i].Owner.Tag = m_ReturnValue[i].Owner.Tag;
                // ReadAccess has the same text-style shape as Owner, so the same fifteen members
                // are copied in the same order.
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = m_ReturnValue[i].ReadAccess.MustBeUserOrGroupKey;
                // Each group reads from its own source sub-object. A ReadAccess line that
                // accidentally read from Owner would still compile and run, but it would send
                // Owner's value under ReadAccess. In every line of the form ReturnValue[i].X.M =
                // m_ReturnValue[i].X.M, the same X and M must appear on both sides.
                ReturnValue[i].ReadAccess.MustBeUserKey = m_ReturnValue[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = m_ReturnValue[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = m_ReturnValue[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = m_ReturnValue[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = m_ReturnValue[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = m_ReturnValue[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = m_ReturnValue[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = m_ReturnValue[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = m_ReturnValue[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = m_ReturnValue[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = m_ReturnValue[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = m_ReturnValue[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = m_ReturnValue[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = m_ReturnValue[i].ReadAccess.Tag;
                // Name also uses the text-style shape, and its value and limits are passed through
                // without trimming or validation.
                ReturnValue[i].Name.MustBeUserOrGroupKey = m_ReturnValue[i].Name.MustBeUserOrGroupKey;
                // Name is a field object with its own metadata, not just the catalog's display
                // text. DisplayName is copied separately near the end of the loop, and this method
                // does not make the two agree.
                ReturnValue[i].Name.MustBeUserKey = m_ReturnValue[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = m_ReturnValue[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = m_ReturnValue[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = m_ReturnValue[i].Name.Value;
                ReturnValue[i].Name.Key = m_ReturnValue[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = m_ReturnValue[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = m_ReturnValue[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = m_ReturnValue[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = m_ReturnValue[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = m_ReturnValue[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = m_ReturnValue[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = m_ReturnValue[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = m_ReturnValue[i].Name.FieldName;
                ReturnValue[i].Name.Tag = m_ReturnValue[i].Name.Tag;
                // MaximumNumberOfRecords is a numeric field. It has MinimumValue and MaximumValue
                // instead of character limits and has no user-or-group key constraints, so it
                // copies thirteen members rather than fifteen.
                ReturnValue[i].MaximumNumberOfRecords.Value = m_ReturnValue[i].MaximumNumberOfRecords.Value;
                // The numeric range is passed through unchanged. Clamping Value into MinimumValue
                // to MaximumValue is left to whoever consumes it.
                ReturnValue[i].MaximumNumberOfRecords.MaximumValue = m_ReturnValue[i].MaximumNumberOfRecords.MaximumValue;
                // Because the range is carried as data, a source with MinimumValue 1, MaximumValue
                // 500 and Value 1000 produces an output with exactly 1, 500 and 1000. The caller
                // sees the out-of-range Value unchanged.
                ReturnValue[i].MaximumNumberOfRecords.MinimumValue = m_ReturnValue[i].MaximumNumberOfRecords.MinimumValue;
                // After the three numeric members, the remaining ten follow the same order as in
                // the text-style fields, from Key through Tag.
                ReturnValue[i].MaximumNumberOfRecords.Key = m_ReturnValue[i].MaximumNumberOfRecords.Key;
                ReturnValue[i].MaximumNumberOfRecords.OptionListDefined = m_ReturnValue[i].MaximumNumberOfRecords.OptionListDefined;
                ReturnValue[i].MaximumNumberOfRecords.OptionListExclusive = m_ReturnValue[i].MaximumNumberOfRecords.OptionListExclusive;
                ReturnValue[i].MaximumNumberOfRecords.Mandatory = m_ReturnValue[i].MaximumNumberOfRecords.Mandatory;
                ReturnValue[i].MaximumNumberOfRecords.OptionListId = m_ReturnValue[i].MaximumNumberOfRecords.OptionListId;
                ReturnValue[i].MaximumNumberOfRecords.ResourceId = m_ReturnValue[i].MaximumNumberOfRecords.ResourceId;
                ReturnValue[i].MaximumNumberOfRecords.Modifiable = m_ReturnValue[i].MaximumNumberOfRecords.Modifiable;
                ReturnValue[i].MaximumNumberOfRecords.FieldLabel = m_ReturnValue[i].MaximumNumberOfRecords.FieldLabel;
                ReturnValue[i].MaximumNumberOfRecords.FieldName = m_ReturnValue[i].MaximumNumberOfRecords.FieldName;
                ReturnValue[i].MaximumNumberOfRecords.Tag = m_ReturnValue[i].MaximumNumberOfRecords.Tag;
                // ModifyCurrentListOption uses the same numeric shape as MaximumNumberOfRecords.
                ReturnValue[i].ModifyCurrentListOption.Value = m_ReturnValue[i].ModifyCurrentListOption.Value;
                // ModifyCurrentListOption is handled exactly like MaximumNumberOfRecords, with
                // Value first and then the range. Its Value is not checked against MinimumValue or
                // MaximumValue either.
                ReturnValue[i].ModifyCurrentListOption.MaximumValue = m_ReturnValue[i].ModifyCurrentListOption.MaximumValue;
                ReturnValue[i].ModifyCurrentListOption.MinimumValue = m_ReturnValue[i].ModifyCurrentListOption.MinimumValue;
                ReturnValue[i].ModifyCurrentListOption.Key = m_ReturnValue[i].ModifyCurrentListOption.Key;
                ReturnValue[i].ModifyCurrentListOption.OptionListDefined = m_ReturnValue[i].ModifyCurrentListOption.OptionListDefined;
                ReturnValue[i].ModifyCurrentListOption.OptionListExclusive = m_ReturnValue[i].ModifyCurrentListOption.OptionListExclusive;
                ReturnValue[i].ModifyCurrentListOption.Mandatory = m_ReturnValue[i].ModifyCurrentListOption.Mandatory;
                ReturnValue[i].ModifyCurrentListOption.OptionListId = m_ReturnValue[i].ModifyCurrentListOption.OptionListId;
                ReturnValue[i].ModifyCurrentListOption.ResourceId = m_ReturnValue[i].ModifyCurrentListOption.ResourceId;
                ReturnValue[i].ModifyCurrentListOption.Modifiable = m_ReturnValue[i].ModifyCurrentListOption.Modifiable;
                ReturnValue[i].ModifyCurrentListOption.FieldLabel = m_ReturnValue[i].ModifyCurrentListOption.FieldLabel;
                ReturnValue[i].ModifyCurrentListOption.FieldName = m_ReturnValue[i].ModifyCurrentListOption.FieldName;
                ReturnValue[i].ModifyCurrentListOption.Tag = m_ReturnValue[i].ModifyCurrentListOption.Tag;
                // The Property fields from here down to the case prompt values all share a smaller
                // shape. It has no character limits, no numeric range and no user-or-group key
                // constraints, so each copies eleven members.
                ReturnValue[i].PropertyAbEntryOr.Value = m_ReturnValue[i].PropertyAbEntryOr.Value;
                // The Property fields come in four groups: address book entries, opportunities,
                // campaigns and cases. Each group starts with an Or field followed by a
                // PromptValues field, and then any status or filter fields the group has.
                ReturnValue[i].PropertyAbEntryOr.Key = m_ReturnValue[i].PropertyAbEntryOr.Key;
                ReturnValue[i].PropertyAbEntryOr.OptionListDefined = m_ReturnValue[i].PropertyAbEntryOr.OptionListDefined;
                ReturnValue[i].PropertyAbEntryOr.OptionListExclusive = m_ReturnValue[i].PropertyAbEntryOr.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryOr.Mandatory = m_ReturnValue[i].PropertyAbEntryOr.Mandatory;
                ReturnValue[i].PropertyAbEntryOr.OptionListId = m_ReturnValue[i].PropertyAbEntryOr.OptionListId;
                ReturnValue[i].PropertyAbEntryOr.ResourceId = m_ReturnValue[i].PropertyAbEntryOr.ResourceId;
                ReturnValue[i].PropertyAbEntryOr.Modifiable = m_ReturnValue[i].PropertyAbEntryOr.Modifiable;
                ReturnValue[i].PropertyAbEntryOr.FieldLabel = m_ReturnValue[i].PropertyAbEntryOr.FieldLabel;
                ReturnValue[i].PropertyAbEntryOr.FieldName = m_ReturnValue[i].PropertyAbEntryOr.FieldName;
                ReturnValue[i].PropertyAbEntryOr.Tag = m_ReturnValue[i].PropertyAbEntryOr.Tag;
                // The address book entry flags are copied one by one, in the same order as the
                // source list exposes them.
                ReturnValue[i].PropertyAbEntryPromptValues.Value = m_ReturnValue[i].PropertyAbEntryPromptValues.Value;
                // PromptValues is copied like any other Property field. Its Value is sent
                // unchanged, and nothing here prompts for a value or replaces it.
                ReturnValue[i].PropertyAbEntryPromptValues.Key = m_ReturnValue[i].PropertyAbEntryPromptValues.Key;
                ReturnValue[i].PropertyAbEntryPromptValues.OptionListDefined = m_ReturnValue[i].PropertyAbEntryPromptValues.OptionListDefined;
                ReturnValue[i].PropertyAbEntryPromptValues.OptionListExclusive = m_ReturnValue[i].PropertyAbEntryPromptValues.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryPromptValues.Mandatory = m_ReturnValue[i].PropertyAbEntryPromptValues.Mandatory;
                ReturnValue[i].PropertyAbEntryPromptValues.OptionListId = m_ReturnValue[i].PropertyAbEntryPromptValues.OptionListId;
                ReturnValue[i].PropertyAbEntryPromptValues.ResourceId = m_ReturnValue[i].PropertyAbEntryPromptValues.ResourceId;
                ReturnValue[i].PropertyAbEntryPromptValues.Modifiable = m_ReturnValue[i].PropertyAbEntryPromptValues.Modifiable;
                ReturnValue[i].PropertyAbEntryPromptValues.FieldLabel = m_ReturnValue[i].PropertyAbEntryPromptValues.FieldLabel;
                ReturnValue[i].PropertyAbEntryPromptValues.FieldName = m_ReturnValue[i].PropertyAbEntryPromptValues.FieldName;
                ReturnValue[i].PropertyAbEntryPromptValues.Tag = m_ReturnValue[i].PropertyAbEntryPromptValues.Tag;
                // Contact, Individual and Company follow as three separate fields with the same
                // eleven members. Their values are copied independently, so any combination of
                // values the source holds reaches the caller unchanged.
                ReturnValue[i].PropertyAbEntryContact.Value = m_ReturnValue[i].PropertyAbEntryContact.Value;
                ReturnValue[i].PropertyAbEntryContact.Key = m_ReturnValue[i].PropertyAbEntryContact.Key;
                ReturnValue[i].PropertyAbEntryContact.OptionListDefined = m_ReturnValue[i].PropertyAbEntryContact.OptionListDefined;
                ReturnValue[i].PropertyAbEntryContact.OptionListExclusive = m_ReturnValue[i].PropertyAbEntryContact.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryContact.Mandatory = m_ReturnValue[i].PropertyAbEntryContact.Mandatory;
                ReturnValue[i].PropertyAbEntryContact.OptionListId = m_ReturnValue[i].PropertyAbEntryContact.OptionListId;
                ReturnValue[i].PropertyAbEntryContact.ResourceId = m_ReturnValue[i].PropertyAbEntryContact.ResourceId;
                ReturnValue[i].PropertyAbEntryContact.Modifiable = m_ReturnValue[i].PropertyAbEntryContact.Modifiable;
                ReturnValue[i].PropertyAbEntryContact.FieldLabel = m_ReturnValue[i].PropertyAbEntryContact.FieldLabel;
                ReturnValue[i].PropertyAbEntryContact.FieldName = m_ReturnValue[i].PropertyAbEntryContact.FieldName;
                ReturnValue[i].PropertyAbEntryContact.Tag = m_ReturnValue[i].PropertyAbEntryContact.Tag;
                // Individual uses the same eleven lines as Contact, differing only in the field
                // name, which appears on both sides of each assignment.
                ReturnValue[i].PropertyAbEntryIndividual.Value = m_ReturnValue[i].PropertyAbEntryIndividual.Value;
                ReturnValue[i].PropertyAbEntryIndividual.Key = m_ReturnValue[i].PropertyAbEntryIndividual.Key;
                ReturnValue[i].PropertyAbEntryIndividual.OptionListDefined = m_ReturnValue[i].PropertyAbEntryIndividual.OptionListDefined;
                ReturnValue[i].PropertyAbEntryIndividual.OptionListExclusive = m_ReturnValue[i].PropertyAbEntryIndividual.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryIndividual.Mandatory = m_ReturnValue[i].PropertyAbEntryIndividual.Mandatory;
                ReturnValue[i].PropertyAbEntryIndividual.OptionListId = m_ReturnValue[i].PropertyAbEntryIndividual.OptionListId;
                ReturnValue[i].PropertyAbEntryIndividual.ResourceId = m_ReturnValue[i].PropertyAbEntryIndividual.ResourceId;
                ReturnValue[i].PropertyAbEntryIndividual.Modifiable = m_ReturnValue[i].PropertyAbEntryIndividual.Modifiable;
                ReturnValue[i].PropertyAbEntryIndividual.FieldLabel = m_ReturnValue[i].PropertyAbEntryIndividual.FieldLabel;
                ReturnValue[i].PropertyAbEntryIndividual.FieldName = m_ReturnValue[i].PropertyAbEntryIndividual.FieldName;
                ReturnValue[i].PropertyAbEntryIndividual.Tag = m_ReturnValue[i].PropertyAbEntryIndividual.Tag;
                // Company is the last of the entry-kind fields before the lead filters begin.
                ReturnValue[i].PropertyAbEntryCompany.Value = m_ReturnValue[i].PropertyAbEntryCompany.Value;
                ReturnValue[i].PropertyAbEntryCompany.Key = m_ReturnValue[i].PropertyAbEntryCompany.Key;
                ReturnValue[i].PropertyAbEntryCompany.OptionListDefined = m_ReturnValue[i].PropertyAbEntryCompany.OptionListDefined;
                ReturnValue[i].PropertyAbEntryCompany.OptionListExclusive = m_ReturnValue[i].PropertyAbEntryCompany.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryCompany.Mandatory = m_ReturnValue[i].PropertyAbEntryCompany.Mandatory;
                ReturnValue[i].PropertyAbEntryCompany.OptionListId = m_ReturnValue[i].PropertyAbEntryCompany.OptionListId;
                ReturnValue[i].PropertyAbEntryCompany.ResourceId = m_ReturnValue[i].PropertyAbEntryCompany.ResourceId;
                ReturnValue[i].PropertyAbEntryCompany.Modifiable = m_ReturnValue[i].PropertyAbEntryCompany.Modifiable;
                ReturnValue[i].PropertyAbEntryCompany.FieldLabel = m_ReturnValue[i].PropertyAbEntryCompany.FieldLabel;
                ReturnValue[i].PropertyAbEntryCompany.FieldName = m_ReturnValue[i].PropertyAbEntryCompany.FieldName;
                ReturnValue[i].PropertyAbEntryCompany.Tag = m_ReturnValue[i].PropertyAbEntryCompany.Tag;
                // NotLeadsOnly, LeadsOnly and MyLeadsOnly are copied as three separate values. No
                // consistency between them is enforced here.
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Value = m_ReturnValue[i].PropertyAbEntryNotLeadsOnly.Value;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Key = m_ReturnValue[i].PropertyAbEntryNotLeadsOnly.Key;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListDefined = m_ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListDefined;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListExclusive = m_ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Mandatory = m_ReturnValue[i].PropertyAbEntryNotLeadsOnly.Mandatory;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListId = m_ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListId;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.ResourceId = m_ReturnValue[i].PropertyAbEntryNotLeadsOnly.ResourceId;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Modifiable = m_ReturnValue[i].PropertyAbEntryNotLeadsOnly.Modifiable;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.FieldLabel = m_ReturnValue[i].PropertyAbEntryNotLeadsOnly.FieldLabel;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.FieldName = m_ReturnValue[i].PropertyAbEntryNotLeadsOnly.FieldName;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Tag = m_ReturnValue[i].PropertyAbEntryNotLeadsOnly.Tag;
                // The order of these blocks has no effect on the result. Each block writes a
                // different sub-object of the same new catalog and reads only from the matching
                // source sub-object.
                ReturnValue[i].PropertyAbEntryLeadsOnly.Value = m_ReturnValue[i].PropertyAbEntryLeadsOnly.Value;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Key = m_ReturnValue[i].PropertyAbEntryLeadsOnly.Key;
                ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListDefined = m_ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListDefined;
                ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListExclusive = m_ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Mandatory = m_ReturnValue[i].PropertyAbEntryLeadsOnly.Mandatory;
                ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListId = m_ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListId;
                ReturnValue[i].PropertyAbEntryLeadsOnly.ResourceId = m_ReturnValue[i].PropertyAbEntryLeadsOnly.ResourceId;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Modifiable = m_ReturnValue[i].PropertyAbEntryLeadsOnly.Modifiable;
                ReturnValue[i].PropertyAbEntryLeadsOnly.FieldLabel = m_ReturnValue[i].PropertyAbEntryLeadsOnly.FieldLabel;
                ReturnValue[i].PropertyAbEntryLeadsOnly.FieldName = m_ReturnValue[i].PropertyAbEntryLeadsOnly.FieldName;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Tag = m_ReturnValue[i].PropertyAbEntryLeadsOnly.Tag;
                // MyLeadsOnly is the eighth and last address book Property field. That group
                // therefore accounts for 88 assignments per catalog.
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Value = m_ReturnValue[i].PropertyAbEntryMyLeadsOnly.Value;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Key = m_ReturnValue[i].PropertyAbEntryMyLeadsOnly.Key;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListDefined = m_ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListDefined;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListExclusive = m_ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Mandatory = m_ReturnValue[i].PropertyAbEntryMyLeadsOnly.Mandatory;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListId = m_ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListId;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.ResourceId = m_ReturnValue[i].PropertyAbEntryMyLeadsOnly.ResourceId;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Modifiable = m_ReturnValue[i].PropertyAbEntryMyLeadsOnly.Modifiable;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.FieldLabel = m_ReturnValue[i].PropertyAbEntryMyLeadsOnly.FieldLabel;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.FieldName = m_ReturnValue[i].PropertyAbEntryMyLeadsOnly.FieldName;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Tag = m_ReturnValue[i].PropertyAbEntryMyLeadsOnly.Tag;
                // The opportunity flags follow the same eleven-member copy as the address book
                // flags.
                ReturnValue[i].PropertyOpportunityOr.Value = m_ReturnValue[i].PropertyOpportunityOr.Value;
                ReturnValue[i].PropertyOpportunityOr.Key = m_ReturnValue[i].PropertyOpportunityOr.Key;
                ReturnValue[i].PropertyOpportunityOr.OptionListDefined = m_ReturnValue[i].PropertyOpportunityOr.OptionListDefined;
                ReturnValue[i].PropertyOpportunityOr.OptionListExclusive = m_ReturnValue[i].PropertyOpportunityOr.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityOr.Mandatory = m_ReturnValue[i].PropertyOpportunityOr.Mandatory;
                ReturnValue[i].PropertyOpportunityOr.OptionListId = m_ReturnValue[i].PropertyOpportunityOr.OptionListId;
                ReturnValue[i].PropertyOpportunityOr.ResourceId = m_ReturnValue[i].PropertyOpportunityOr.ResourceId;
                ReturnValue[i].PropertyOpportunityOr.Modifiable = m_ReturnValue[i].PropertyOpportunityOr.Modifiable;
                ReturnValue[i].PropertyOpportunityOr.FieldLabel = m_ReturnValue[i].PropertyOpportunityOr.FieldLabel;
                ReturnValue[i].PropertyOpportunityOr.FieldName = m_ReturnValue[i].PropertyOpportunityOr.FieldName;
                ReturnValue[i].PropertyOpportunityOr.Tag = m_ReturnValue[i].PropertyOpportunityOr.Tag;
                // The opportunity PromptValues block mirrors the address book PromptValues block,
                // reading and writing the same eleven members.
                ReturnValue[i].PropertyOpportunityPromptValues.Value = m_ReturnValue[i].PropertyOpportunityPromptValues.Value;
                ReturnValue[i].PropertyOpportunityPromptValues.Key = m_ReturnValue[i].PropertyOpportunityPromptValues.Key;
                ReturnValue[i].PropertyOpportunityPromptValues.OptionListDefined = m_ReturnValue[i].PropertyOpportunityPromptValues.OptionListDefined;
                ReturnValue[i].PropertyOpportunityPromptValues.OptionListExclusive = m_ReturnValue[i].PropertyOpportunityPromptValues.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityPromptValues.Mandatory = m_ReturnValue[i].PropertyOpportunityPromptValues.Mandatory;
                ReturnValue[i].PropertyOpportunityPromptValues.OptionListId = m_ReturnValue[i].PropertyOpportunityPromptValues.OptionListId;
                ReturnValue[i].PropertyOpportunityPromptValues.ResourceId = m_ReturnValue[i].PropertyOpportunityPromptValues.ResourceId;
                ReturnValue[i].PropertyOpportunityPromptValues.Modifiable = m_ReturnValue[i].PropertyOpportunityPromptValues.Modifiable;
                ReturnValue[i].PropertyOpportunityPromptValues.FieldLabel = m_ReturnValue[i].PropertyOpportunityPromptValues.FieldLabel;
                ReturnValue[i].PropertyOpportunityPromptValues.FieldName = m_ReturnValue[i].PropertyOpportunityPromptValues.FieldName;
                ReturnValue[i].PropertyOpportunityPromptValues.Tag = m_ReturnValue[i].PropertyOpportunityPromptValues.Tag;
                // PropertyOpportunityNew begins the six status fields of the opportunity group:
                // New, InProgress, Won, Lost, Abandoned and Suspended.
                ReturnValue[i].PropertyOpportunityNew.Value = m_ReturnValue[i].PropertyOpportunityNew.Value;
                ReturnValue[i].PropertyOpportunityNew.Key = m_ReturnValue[i].PropertyOpportunityNew.Key;
                ReturnValue[i].PropertyOpportunityNew.OptionListDefined = m_ReturnValue[i].PropertyOpportunityNew.OptionListDefined;
                ReturnValue[i].PropertyOpportunityNew.OptionListExclusive = m_ReturnValue[i].PropertyOpportunityNew.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityNew.Mandatory = m_ReturnValue[i].PropertyOpportunityNew.Mandatory;
                ReturnValue[i].PropertyOpportunityNew.OptionListId = m_ReturnValue[i].PropertyOpportunityNew.OptionListId;
                ReturnValue[i].PropertyOpportunityNew.ResourceId = m_ReturnValue[i].PropertyOpportunityNew.ResourceId;
                ReturnValue[i].PropertyOpportunityNew.Modifiable = m_ReturnValue[i].PropertyOpportunityNew.Modifiable;
                ReturnValue[i].PropertyOpportunityNew.FieldLabel = m_ReturnValue[i].PropertyOpportunityNew.FieldLabel;
                ReturnValue[i].PropertyOpportunityNew.FieldName = m_ReturnValue[i].PropertyOpportunityNew.FieldName;
                ReturnValue[i].PropertyOpportunityNew.Tag = m_ReturnValue[i].PropertyOpportunityNew.Tag;
                // Each opportunity status value is copied independently. Status combinations are
                // passed through exactly as read.
                ReturnValue[i].PropertyOpportunityInProgress.Value = m_ReturnValue[i].PropertyOpportunityInProgress.Value;
                ReturnValue[i].PropertyOpportunityInProgress.Key = m_ReturnValue[i].PropertyOpportunityInProgress.Key;
                ReturnValue[i].PropertyOpportunityInProgress.OptionListDefined = m_ReturnValue[i].PropertyOpportunityInProgress.OptionListDefined;
                ReturnValue[i].PropertyOpportunityInProgress.OptionListExclusive = m_ReturnValue[i].PropertyOpportunityInProgress.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityInProgress.Mandatory = m_ReturnValue[i].PropertyOpportunityInProgress.Mandatory;
                ReturnValue[i].PropertyOpportunityInProgress.OptionListId = m_ReturnValue[i].PropertyOpportunityInProgress.OptionListId;
                ReturnValue[i].PropertyOpportunityInProgress.ResourceId = m_ReturnValue[i].PropertyOpportunityInProgress.ResourceId;
                ReturnValue[i].PropertyOpportunityInProgress.Modifiable = m_ReturnValue[i].PropertyOpportunityInProgress.Modifiable;
                ReturnValue[i].PropertyOpportunityInProgress.FieldLabel = m_ReturnValue[i].PropertyOpportunityInProgress.FieldLabel;
                ReturnValue[i].PropertyOpportunityInProgress.FieldName = m_ReturnValue[i].PropertyOpportunityInProgress.FieldName;
                ReturnValue[i].PropertyOpportunityInProgress.Tag = m_ReturnValue[i].PropertyOpportunityInProgress.Tag;
                // Won and Lost appear only in the opportunity group. The campaign group below has
                // Completed instead, so a routine shared by both groups would have to handle the
                // different member names.
                ReturnValue[i].PropertyOpportunityWon.Value = m_ReturnValue[i].PropertyOpportunityWon.Value;
                ReturnValue[i].PropertyOpportunityWon.Key = m_ReturnValue[i].PropertyOpportunityWon.Key;
                ReturnValue[i].PropertyOpportunityWon.OptionListDefined = m_ReturnValue[i].PropertyOpportunityWon.OptionListDefined;
                ReturnValue[i].PropertyOpportunityWon.OptionListExclusive = m_ReturnValue[i].PropertyOpportunityWon.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityWon.Mandatory = m_ReturnValue[i].PropertyOpportunityWon.Mandatory;
                ReturnValue[i].PropertyOpportunityWon.OptionListId = m_ReturnValue[i].PropertyOpportunityWon.OptionListId;
                ReturnValue[i].PropertyOpportunityWon.ResourceId = m_ReturnValue[i].PropertyOpportunityWon.ResourceId;
                ReturnValue[i].PropertyOpportunityWon.Modifiable = m_ReturnValue[i].PropertyOpportunityWon.Modifiable;
                ReturnValue[i].PropertyOpportunityWon.FieldLabel = m_ReturnValue[i].PropertyOpportunityWon.FieldLabel;
                ReturnValue[i].PropertyOpportunityWon.FieldName = m_ReturnValue[i].PropertyOpportunityWon.FieldName;
                ReturnValue[i].PropertyOpportunityWon.Tag = m_ReturnValue[i].PropertyOpportunityWon.Tag;
                // Lost is copied independently of Won. If the source reports values for both, both
                // are returned as they are.
                ReturnValue[i].PropertyOpportunityLost.Value = m_ReturnValue[i].PropertyOpportunityLost.Value;
                ReturnValue[i].PropertyOpportunityLost.Key = m_ReturnValue[i].PropertyOpportunityLost.Key;
                ReturnValue[i].PropertyOpportunityLost.OptionListDefined = m_ReturnValue[i].PropertyOpportunityLost.OptionListDefined;
                ReturnValue[i].PropertyOpportunityLost.OptionListExclusive = m_ReturnValue[i].PropertyOpportunityLost.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityLost.Mandatory = m_ReturnValue[i].PropertyOpportunityLost.Mandatory;
                ReturnValue[i].PropertyOpportunityLost.OptionListId = m_ReturnValue[i].PropertyOpportunityLost.OptionListId;
                ReturnValue[i].PropertyOpportunityLost.ResourceId = m_ReturnValue[i].PropertyOpportunityLost.ResourceId;
                ReturnValue[i].PropertyOpportunityLost.Modifiable = m_ReturnValue[i].PropertyOpportunityLost.Modifiable;
                ReturnValue[i].PropertyOpportunityLost.FieldLabel = m_ReturnValue[i].PropertyOpportunityLost.FieldLabel;
                ReturnValue[i].PropertyOpportunityLost.FieldName = m_ReturnValue[i].PropertyOpportunityLost.FieldName;
                ReturnValue[i].PropertyOpportunityLost.Tag = m_ReturnValue[i].PropertyOpportunityLost.Tag;
                // Abandoned and Suspended have counterparts with the same names in the campaign
                // group. Here each is read from and written to its opportunity field only.
                ReturnValue[i].PropertyOpportunityAbandoned.Value = m_ReturnValue[i].PropertyOpportunityAbandoned.Value;
                ReturnValue[i].PropertyOpportunityAbandoned.Key = m_ReturnValue[i].PropertyOpportunityAbandoned.Key;
                ReturnValue[i].PropertyOpportunityAbandoned.OptionListDefined = m_ReturnValue[i].PropertyOpportunityAbandoned.OptionListDefined;
                ReturnValue[i].PropertyOpportunityAbandoned.OptionListExclusive = m_ReturnValue[i].PropertyOpportunityAbandoned.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityAbandoned.Mandatory = m_ReturnValue[i].PropertyOpportunityAbandoned.Mandatory;
                ReturnValue[i].PropertyOpportunityAbandoned.OptionListId = m_ReturnValue[i].PropertyOpportunityAbandoned.OptionListId;
                ReturnValue[i].PropertyOpportunityAbandoned.ResourceId = m_ReturnValue[i].PropertyOpportunityAbandoned.ResourceId;
                ReturnValue[i].PropertyOpportunityAbandoned.Modifiable = m_ReturnValue[i].PropertyOpportunityAbandoned.Modifiable;
                ReturnValue[i].PropertyOpportunityAbandoned.FieldLabel = m_ReturnValue[i].PropertyOpportunityAbandoned.FieldLabel;
                ReturnValue[i].PropertyOpportunityAbandoned.FieldName = m_ReturnValue[i].PropertyOpportunityAbandoned.FieldName;
                ReturnValue[i].PropertyOpportunityAbandoned.Tag = m_ReturnValue[i].PropertyOpportunityAbandoned.Tag;
                // Suspended closes the opportunity group, which is 8 fields of eleven members, or
                // 88 assignments per catalog.
                ReturnValue[i].PropertyOpportunitySuspended.Value = m_ReturnValue[i].PropertyOpportunitySuspended.Value;
                ReturnValue[i].PropertyOpportunitySuspended.Key = m_ReturnValue[i].PropertyOpportunitySuspended.Key;
                ReturnValue[i].PropertyOpportunitySuspended.OptionListDefined = m_ReturnValue[i].PropertyOpportunitySuspended.OptionListDefined;
                ReturnValue[i].PropertyOpportunitySuspended.OptionListExclusive = m_ReturnValue[i].PropertyOpportunitySuspended.OptionListExclusive;
                ReturnValue[i].PropertyOpportunitySuspended.Mandatory = m_ReturnValue[i].PropertyOpportunitySuspended.Mandatory;
                ReturnValue[i].PropertyOpportunitySuspended.OptionListId = m_ReturnValue[i].PropertyOpportunitySuspended.OptionListId;
                ReturnValue[i].PropertyOpportunitySuspended.ResourceId = m_ReturnValue[i].PropertyOpportunitySuspended.ResourceId;
                ReturnValue[i].PropertyOpportunitySuspended.Modifiable = m_ReturnValue[i].PropertyOpportunitySuspended.Modifiable;
                ReturnValue[i].PropertyOpportunitySuspended.FieldLabel = m_ReturnValue[i].PropertyOpportunitySuspended.FieldLabel;
                ReturnValue[i].PropertyOpportunitySuspended.FieldName = m_ReturnValue[i].PropertyOpportunitySuspended.FieldName;
                ReturnValue[i].PropertyOpportunitySuspended.Tag = m_ReturnValue[i].PropertyOpportunitySuspended.Tag;
                // The campaign flags use the same eleven-member copy pattern as the opportunity
                // flags.
                ReturnValue[i].PropertyCampaignOr.Value = m_ReturnValue[i].PropertyCampaignOr.Value;
                // The campaign group holds seven fields, one fewer than the opportunity group, so
                // it accounts for 77 assignments per catalog.
                ReturnValue[i].PropertyCampaignOr.Key = m_ReturnValue[i].PropertyCampaignOr.Key;
                ReturnValue[i].PropertyCampaignOr.OptionListDefined = m_ReturnValue[i].PropertyCampaignOr.OptionListDefined;
                ReturnValue[i].PropertyCampaignOr.OptionListExclusive = m_ReturnValue[i].PropertyCampaignOr.OptionListExclusive;
                ReturnValue[i].PropertyCampaignOr.Mandatory = m_ReturnValue[i].PropertyCampaignOr.Mandatory;
                ReturnValue[i].PropertyCampaignOr.OptionListId = m_ReturnValue[i].PropertyCampaignOr.OptionListId;
                ReturnValue[i].PropertyCampaignOr.ResourceId = m_ReturnValue[i].PropertyCampaignOr.ResourceId;
                ReturnValue[i].PropertyCampaignOr.Modifiable = m_ReturnValue[i].PropertyCampaignOr.Modifiable;
                ReturnValue[i].PropertyCampaignOr.FieldLabel = m_ReturnValue[i].PropertyCampaignOr.FieldLabel;
                ReturnValue[i].PropertyCampaignOr.FieldName = m_ReturnValue[i].PropertyCampaignOr.FieldName;
                ReturnValue[i].PropertyCampaignOr.Tag = m_ReturnValue[i].PropertyCampaignOr.Tag;
                ReturnValue[i].PropertyCampaignPromptValues.Value = m_ReturnValue[i].PropertyCampaignPromptValues.Value;
                ReturnValue[i].PropertyCampaignPromptValues.Key = m_ReturnValue[i].PropertyCampaignPromptValues.Key;
                ReturnValue[i].PropertyCampaignPromptValues.OptionListDefined = m_ReturnValue[i].PropertyCampaignPromptValues.OptionListDefined;
                ReturnValue[i].PropertyCampaignPromptValues.OptionListExclusive = m_ReturnValue[i].PropertyCampaignPromptValues.OptionListExclusive;
                ReturnValue[i].PropertyCampaignPromptValues.Mandatory = m_ReturnValue[i].PropertyCampaignPromptValues.Mandatory;
                ReturnValue[i].PropertyCampaignPromptValues.OptionListId = m_ReturnValue[i].PropertyCampaignPromptValues.OptionListId;
                ReturnValue[i].PropertyCampaignPromptValues.ResourceId = m_ReturnValue[i].PropertyCampaignPromptValues.ResourceId;
                ReturnValue[i].PropertyCampaignPromptValues.Modifiable = m_ReturnValue[i].PropertyCampaignPromptValues.Modifiable;
                ReturnValue[i].PropertyCampaignPromptValues.FieldLabel = m_ReturnValue[i].PropertyCampaignPromptValues.FieldLabel;
                ReturnValue[i].PropertyCampaignPromptValues.FieldName = m_ReturnValue[i].PropertyCampaignPromptValues.FieldName;
                ReturnValue[i].PropertyCampaignPromptValues.Tag = m_ReturnValue[i].PropertyCampaignPromptValues.Tag;
                // PropertyCampaignNew starts the five campaign status fields: New, InProgress,
                // Completed, Abandoned and Suspended.
                ReturnValue[i].PropertyCampaignNew.Value = m_ReturnValue[i].PropertyCampaignNew.Value;
                ReturnValue[i].PropertyCampaignNew.Key = m_ReturnValue[i].PropertyCampaignNew.Key;
                ReturnValue[i].PropertyCampaignNew.OptionListDefined = m_ReturnValue[i].PropertyCampaignNew.OptionListDefined;
                ReturnValue[i].PropertyCampaignNew.OptionListExclusive = m_ReturnValue[i].PropertyCampaignNew.OptionListExclusive;
                ReturnValue[i].PropertyCampaignNew.Mandatory = m_ReturnValue[i].PropertyCampaignNew.Mandatory;
                ReturnValue[i].PropertyCampaignNew.OptionListId = m_ReturnValue[i].PropertyCampaignNew.OptionListId;
                ReturnValue[i].PropertyCampaignNew.ResourceId = m_ReturnValue[i].PropertyCampaignNew.ResourceId;
                ReturnValue[i].PropertyCampaignNew.Modifiable = m_ReturnValue[i].PropertyCampaignNew.Modifiable;
                ReturnValue[i].PropertyCampaignNew.FieldLabel = m_ReturnValue[i].PropertyCampaignNew.FieldLabel;
                ReturnValue[i].PropertyCampaignNew.FieldName = m_ReturnValue[i].PropertyCampaignNew.FieldName;
                ReturnValue[i].PropertyCampaignNew.Tag = m_ReturnValue[i].PropertyCampaignNew.Tag;
                // Each campaign status block reads from and writes to the campaign field of the
                // same name, never the opportunity field with a matching suffix.
                ReturnValue[i].PropertyCampaignInProgress.Value = m_ReturnValue[i].PropertyCampaignInProgress.Value;
                ReturnValue[i].PropertyCampaignInProgress.Key = m_ReturnValue[i].PropertyCampaignInProgress.Key;
                ReturnValue[i].PropertyCampaignInProgress.OptionListDefined = m_ReturnValue[i].PropertyCampaignInProgress.OptionListDefined;
                ReturnValue[i].PropertyCampaignInProgress.OptionListExclusive = m_ReturnValue[i].PropertyCampaignInProgress.OptionListExclusive;
                ReturnValue[i].PropertyCampaignInProgress.Mandatory = m_ReturnValue[i].PropertyCampaignInProgress.Mandatory;
                ReturnValue[i].PropertyCampaignInProgress.OptionListId = m_ReturnValue[i].PropertyCampaignInProgress.OptionListId;
                ReturnValue[i].PropertyCampaignInProgress.ResourceId = m_ReturnValue[i].PropertyCampaignInProgress.ResourceId;
                ReturnValue[i].PropertyCampaignInProgress.Modifiable = m_ReturnValue[i].PropertyCampaignInProgress.Modifiable;
                ReturnValue[i].PropertyCampaignInProgress.FieldLabel = m_ReturnValue[i].PropertyCampaignInProgress.FieldLabel;
                ReturnValue[i].PropertyCampaignInProgress.FieldName = m_ReturnValue[i].PropertyCampaignInProgress.FieldName;
                ReturnValue[i].PropertyCampaignInProgress.Tag = m_ReturnValue[i].PropertyCampaignInProgress.Tag;
                // Completed takes the place of Won and Lost in the campaign group and is copied
                // with the same eleven members.
                ReturnValue[i].PropertyCampaignCompleted.Value = m_ReturnValue[i].PropertyCampaignCompleted.Value;
                ReturnValue[i].PropertyCampaignCompleted.Key = m_ReturnValue[i].PropertyCampaignCompleted.Key;
                ReturnValue[i].PropertyCampaignCompleted.OptionListDefined = m_ReturnValue[i].PropertyCampaignCompleted.OptionListDefined;
                ReturnValue[i].PropertyCampaignCompleted.OptionListExclusive = m_ReturnValue[i].PropertyCampaignCompleted.OptionListExclusive;
                ReturnValue[i].PropertyCampaignCompleted.Mandatory = m_ReturnValue[i].PropertyCampaignCompleted.Mandatory;
                ReturnValue[i].PropertyCampaignCompleted.OptionListId = m_ReturnValue[i].PropertyCampaignCompleted.OptionListId;
                ReturnValue[i].PropertyCampaignCompleted.ResourceId = m_ReturnValue[i].PropertyCampaignCompleted.ResourceId;
                ReturnValue[i].PropertyCampaignCompleted.Modifiable = m_ReturnValue[i].PropertyCampaignCompleted.Modifiable;
                ReturnValue[i].PropertyCampaignCompleted.FieldLabel = m_ReturnValue[i].PropertyCampaignCompleted.FieldLabel;
                ReturnValue[i].PropertyCampaignCompleted.FieldName = m_ReturnValue[i].PropertyCampaignCompleted.FieldName;
                ReturnValue[i].PropertyCampaignCompleted.Tag = m_ReturnValue[i].PropertyCampaignCompleted.Tag;
                // Abandoned and Suspended close the campaign group in the same order as in the
                // opportunity group.
                ReturnValue[i].PropertyCampaignAbandoned.Value = m_ReturnValue[i].PropertyCampaignAbandoned.Value;
                ReturnValue[i].PropertyCampaignAbandoned.Key = m_ReturnValue[i].PropertyCampaignAbandoned.Key;
                ReturnValue[i].PropertyCampaignAbandoned.OptionListDefined = m_ReturnValue[i].PropertyCampaignAbandoned.OptionListDefined;
                ReturnValue[i].PropertyCampaignAbandoned.OptionListExclusive = m_ReturnValue[i].PropertyCampaignAbandoned.OptionListExclusive;
                ReturnValue[i].PropertyCampaignAbandoned.Mandatory = m_ReturnValue[i].PropertyCampaignAbandoned.Mandatory;
                ReturnValue[i].PropertyCampaignAbandoned.OptionListId = m_ReturnValue[i].PropertyCampaignAbandoned.OptionListId;
                ReturnValue[i].PropertyCampaignAbandoned.ResourceId = m_ReturnValue[i].PropertyCampaignAbandoned.ResourceId;
                ReturnValue[i].PropertyCampaignAbandoned.Modifiable = m_ReturnValue[i].PropertyCampaignAbandoned.Modifiable;
                ReturnValue[i].PropertyCampaignAbandoned.FieldLabel = m_ReturnValue[i].PropertyCampaignAbandoned.FieldLabel;
                ReturnValue[i].PropertyCampaignAbandoned.FieldName = m_ReturnValue[i].PropertyCampaignAbandoned.FieldName;
                ReturnValue[i].PropertyCampaignAbandoned.Tag = m_ReturnValue[i].PropertyCampaignAbandoned.Tag;
                ReturnValue[i].PropertyCampaignSuspended.Value = m_ReturnValue[i].PropertyCampaignSuspended.Value;
                ReturnValue[i].PropertyCampaignSuspended.Key = m_ReturnValue[i].PropertyCampaignSuspended.Key;
                ReturnValue[i].PropertyCampaignSuspended.OptionListDefined = m_ReturnValue[i].PropertyCampaignSuspended.OptionListDefined;
                ReturnValue[i].PropertyCampaignSuspended.OptionListExclusive = m_ReturnValue[i].PropertyCampaignSuspended.OptionListExclusive;
                ReturnValue[i].PropertyCampaignSuspended.Mandatory = m_ReturnValue[i].PropertyCampaignSuspended.Mandatory;
                ReturnValue[i].PropertyCampaignSuspended.OptionListId = m_ReturnValue[i].PropertyCampaignSuspended.OptionListId;
                ReturnValue[i].PropertyCampaignSuspended.ResourceId = m_ReturnValue[i].PropertyCampaignSuspended.ResourceId;
                ReturnValue[i].PropertyCampaignSuspended.Modifiable = m_ReturnValue[i].PropertyCampaignSuspended.Modifiable;
                ReturnValue[i].PropertyCampaignSuspended.FieldLabel = m_ReturnValue[i].PropertyCampaignSuspended.FieldLabel;
                ReturnValue[i].PropertyCampaignSuspended.FieldName = m_ReturnValue[i].PropertyCampaignSuspended.FieldName;
                ReturnValue[i].PropertyCampaignSuspended.Tag = m_ReturnValue[i].PropertyCampaignSuspended.Tag;
                // The case flags finish the Property group. They are the same shape as the other
                // Property fields.
                ReturnValue[i].PropertyCSCaseOr.Value = m_ReturnValue[i].PropertyCSCaseOr.Value;
                // The case group has only Or and PromptValues and no status fields, so it adds 22
                // assignments per catalog. Together with the address book, opportunity and
                // campaign groups, this gives 25 Property fields and 275 assignments.
                ReturnValue[i].PropertyCSCaseOr.Key = m_ReturnValue[i].PropertyCSCaseOr.Key;
                ReturnValue[i].PropertyCSCaseOr.OptionListDefined = m_ReturnValue[i].PropertyCSCaseOr.OptionListDefined;
                ReturnValue[i].PropertyCSCaseOr.OptionListExclusive = m_ReturnValue[i].PropertyCSCaseOr.OptionListExclusive;
                ReturnValue[i].PropertyCSCaseOr.Mandatory = m_ReturnValue[i].PropertyCSCaseOr.Mandatory;
                ReturnValue[i].PropertyCSCaseOr.OptionListId = m_ReturnValue[i].PropertyCSCaseOr.OptionListId;
                ReturnValue[i].PropertyCSCaseOr.ResourceId = m_ReturnValue[i].PropertyCSCaseOr.ResourceId;
                ReturnValue[i].PropertyCSCaseOr.Modifiable = m_ReturnValue[i].PropertyCSCaseOr.Modifiable;
                ReturnValue[i].PropertyCSCaseOr.FieldLabel = m_ReturnValue[i].PropertyCSCaseOr.FieldLabel;
                ReturnValue[i].PropertyCSCaseOr.FieldName = m_ReturnValue[i].PropertyCSCaseOr.FieldName;
                ReturnValue[i].PropertyCSCaseOr.Tag = m_ReturnValue[i].PropertyCSCaseOr.Tag;
                // The case PromptValues block is the last eleven-member block. Everything after it
                // in the loop body uses a different shape.
                ReturnValue[i].PropertyCSCasePromptValues.Value = m_ReturnValue[i].PropertyCSCasePromptValues.Value;
                ReturnValue[i].PropertyCSCasePromptValues.Key = m_ReturnValue[i].PropertyCSCasePromptValues.Key;
                ReturnValue[i].PropertyCSCasePromptValues.OptionListDefined = m_ReturnValue[i].PropertyCSCasePromptValues.OptionListDefined;
                ReturnValue[i].PropertyCSCasePromptValues.OptionListExclusive = m_ReturnValue[i].PropertyCSCasePromptValues.OptionListExclusive;
                ReturnValue[i].PropertyCSCasePromptValues.Mandatory = m_ReturnValue[i].PropertyCSCasePromptValues.Mandatory;
                ReturnValue[i].PropertyCSCasePromptValues.OptionListId = m_ReturnValue[i].PropertyCSCasePromptValues.OptionListId;
                ReturnValue[i].PropertyCSCasePromptValues.ResourceId = m_ReturnValue[i].PropertyCSCasePromptValues.ResourceId;
                ReturnValue[i].PropertyCSCasePromptValues.Modifiable = m_ReturnValue[i].PropertyCSCasePromptValues.Modifiable;
                ReturnValue[i].PropertyCSCasePromptValues.FieldLabel = m_ReturnValue[i].PropertyCSCasePromptValues.FieldLabel;
                ReturnValue[i].PropertyCSCasePromptValues.FieldName = m_ReturnValue[i].PropertyCSCasePromptValues.FieldName;
                ReturnValue[i].PropertyCSCasePromptValues.Tag = m_ReturnValue[i].PropertyCSCasePromptValues.Tag;
                // AssociatedColumnSetup goes back to the fifteen-member text-style shape used by
                // Owner, ReadAccess and Name.
                ReturnValue[i].AssociatedColumnSetup.MustBeUserOrGroupKey = m_ReturnValue[i].AssociatedColumnSetup.MustBeUserOrGroupKey;
                // AssociatedColumnSetup is a field object and is copied separately from the plain
                // AssociatedColumnSetupName member below. Nothing here relates the two values to
                // each other.
                ReturnValue[i].AssociatedColumnSetup.MustBeUserKey = m_ReturnValue[i].AssociatedColumnSetup.MustBeUserKey;
                ReturnValue[i].AssociatedColumnSetup.MaximumCharacters = m_ReturnValue[i].AssociatedColumnSetup.MaximumCharacters;
                ReturnValue[i].AssociatedColumnSetup.MinimumCharacters = m_ReturnValue[i].AssociatedColumnSetup.MinimumCharacters;
                ReturnValue[i].AssociatedColumnSetup.Value = m_ReturnValue[i].AssociatedColumnSetup.Value;
                ReturnValue[i].AssociatedColumnSetup.Key = m_ReturnValue[i].AssociatedColumnSetup.Key;
                ReturnValue[i].AssociatedColumnSetup.OptionListDefined = m_ReturnValue[i].AssociatedColumnSetup.OptionListDefined;
                ReturnValue[i].AssociatedColumnSetup.OptionListExclusive = m_ReturnValue[i].AssociatedColumnSetup.OptionListExclusive;
                ReturnValue[i].AssociatedColumnSetup.Mandatory = m_ReturnValue[i].AssociatedColumnSetup.Mandatory;
                ReturnValue[i].AssociatedColumnSetup.OptionListId = m_ReturnValue[i].AssociatedColumnSetup.OptionListId;
                ReturnValue[i].AssociatedColumnSetup.ResourceId = m_ReturnValue[i].AssociatedColumnSetup.ResourceId;
                ReturnValue[i].AssociatedColumnSetup.Modifiable = m_ReturnValue[i].AssociatedColumnSetup.Modifiable;
                ReturnValue[i].AssociatedColumnSetup.FieldLabel = m_ReturnValue[i].AssociatedColumnSetup.FieldLabel;
                ReturnValue[i].AssociatedColumnSetup.FieldName = m_ReturnValue[i].AssociatedColumnSetup.FieldName;
                ReturnValue[i].AssociatedColumnSetup.Tag = m_ReturnValue[i].AssociatedColumnSetup.Tag;
                // These four top-level members of the catalog itself are copied last. Together
                // with the nested fields above, they are every member this method sends back.
                ReturnValue[i].AssociatedColumnSetupName = m_ReturnValue[i].AssociatedColumnSetupName;
                // DisplayName is copied as read. The method does not derive it from Name's Value
                // or derive Name from it.
                ReturnValue[i].DisplayName = m_ReturnValue[i].DisplayName;
                // OwnerAddressBook is a top-level member, separate from the Owner field copied at
                // the start of the loop body. Both reach the caller, and they are not compared
                // here.
                ReturnValue[i].OwnerAddressBook = m_ReturnValue[i].OwnerAddressBook;
                // Key is copied as read. This method does not check whether the history contains
                // duplicate keys.
                ReturnValue[i].Key = m_ReturnValue[i].Key;
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Mark failure so the caller checks errMsg instead of relying on ReturnValue.
            ret = false;
            // A new ErrorMessage is created only on this path. Callers can therefore treat a
            // non-null errMsg as meaning the call failed.
            errMsg = new ErrorMessage();
            // The data layer's own detail and message are passed through unchanged, so the text
            // the caller sees is exactly what MxException reported.
            errMsg.Detail = e.ErrorDetail;
            // Detail is set before Message, but both come from the same caught exception, so their
            // order has no effect. After this line control falls through to the return with ret
            // already false.
            errMsg.Message = e.ErrorMessage;
        }

        // Returns true when no MxException was raised and false when one was. ReturnValue may
        // still hold earlier data after a false return.
        return ret;
    }
}
