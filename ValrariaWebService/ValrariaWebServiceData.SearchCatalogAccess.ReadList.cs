/*
 * Answers a web-service call by reading a list of SearchCatalog entries for a login string, a
 * search string and a record cap, then copying each entry into a new array that goes back through
 * a ref parameter. Control runs from GetAddressBookMaster to CreateSearchCatalogAccess and then to
 * ReadList on the access object; the access object's PopulateFieldLabels switch is turned off
 * before the read. The copy step walks the list by index and transfers each nested field group one
 * property at a time, then copies the few plain members at the end. Success returns true with a
 * null ErrorMessage. An MxException anywhere in the try block becomes false, with the exception's
 * detail and message copied into ErrorMessage; any other exception leaves the method uncaught.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;



public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    
    /// <summary>
    /// Returns true when the read and the copy both finish, and false when an MxException was
    /// caught. ReturnValue is ref, so the caller passes a definitely assigned variable, which may
    /// be null; the method replaces it with a new array only after ReadList has returned. errMsg is
    /// out and is assigned on every return, null on success. sSearchString and iMaxRecords go
    /// unchanged to ReadList, so their meaning and any limits on them are set there.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref SearchCatalog[] ReturnValue, out ErrorMessage errMsg) {

        // ret starts as true, and only the MxException handler sets it to false, so a read that
        // returns zero entries still counts as success.
        bool ret = true;
        // C# requires an out parameter to be assigned before any return. Setting errMsg to null up
        // front means every successful path reports no error without further code, and the catch
        // block is the only place that replaces it.
        errMsg = null;

        // Only MxException is caught below. Any other exception raised in this block, such as a
        // NullReferenceException during the copy or an InvalidCastException from the MxAccess
        // cast, leaves the method without reaching the return and propagates out of the web
        // method.
        try
        {
            // Data Manipulation Object
            AddressBookMaster dac = GetAddressBookMaster();

            // The access object is made from sLoginString on every call and is kept only in this
            // local, so nothing about it outlives the request here. If this factory throws
            // MxException, control jumps to the catch while ReturnValue still holds whatever the
            // caller passed in, because it is reassigned only after ReadList returns.
            SearchCatalogAccess sca = dac.CreateSearchCatalogAccess(sLoginString);

            ((MxAccess)sca).PopulateFieldLabels = false;
               
            // By this point sca has been cast to MxAccess so that PopulateFieldLabels could be
            // turned off before the read. That cast needs sca to be convertible to MxAccess; if it
            // isn't, the cast throws InvalidCastException, which the MxException handler does not
            // catch.
            SearchCatalogList scl;
            // ReadList receives the search string and the record cap unchanged, and this method
            // checks neither one. A null or empty search string, or a zero or negative cap, is
            // therefore handled, accepted or rejected entirely inside ReadList. Its result list
            // sets both the size and the order of the array returned to the caller.
            scl = sca.ReadList(sSearchString, iMaxRecords);

            // ReturnValue is sized exactly to scl.Count and replaces the caller's array instead of
            // filling it, so any previous contents are dropped. With 3 entries the array has
            // indices 0 to 2. With 0 entries it becomes a zero-length array, not null, the loop
            // body never runs and the method returns true.
            ReturnValue = new SearchCatalog[scl.Count];
            // Index i addresses the same position in scl and in ReturnValue, so the output keeps
            // ReadList's order. If an MxException is raised partway through, the method returns
            // false with ReturnValue already replaced: entries 0 to i-1 are filled, entry i is
            // partly copied and the rest are null.
            for (int i = 0; i < scl.Count; i++)
            {
                // Each element is constructed here, but its nested groups (Owner, ReadAccess, Name
                // and the rest) are only assigned into, never created. The copy therefore depends
                // on SearchCatalog's constructor supplying non-null nested objects; a null group
                // throws NullReferenceException at its first assignment, and the catch below does
                // not handle that.
                ReturnValue[i] = new SearchCatalog();
                // The Owner group is copied member by member, fifteen properties from
                // MustBeUserOrGroupKey down to Tag. This is the widest group shape in the method:
                // besides the members every group has, it carries the two MustBe keys and the
                // character limits. A member added to this group's type needs its own line here,
                // or it reaches the caller with whatever the constructor left in it.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = scl[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = scl[i].Owner.MustBeUserKey;
                // The character limits are copied exactly as read. Nothing here checks that
                // MinimumCharacters is at most MaximumCharacters, or that Value falls within them,
                // so the returned element reports exactly what ReadList produced.
                ReturnValue[i].Owner.MaximumCharacters = scl[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = scl[i].Owner.MinimumCharacters;
                // Value and Key are copied straight across. This code computes no member from
                // another, so each output group mirrors its source group instead of recalculating
                // anything.
                ReturnValue[i].Owner.Value = scl[i].Owner.Value;
                ReturnValue[i].Owner.Key = scl[i].Owner.Key;
                // The three option-list members are copied as plain values. Nothing here looks up
                // or copies the list that OptionListId refers to, so the caller receives only the
                // id and the two flags, not the options themselves.
                ReturnValue[i].Owner.OptionListDefined = scl[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = scl[i].Owner.OptionListExclusive;
                // Mandatory and Modifiable are copied as flags, and this method acts on neither
                // one. A field marked mandatory or not modifiable is returned exactly like any
                // other.
                ReturnValue[i].Owner.Mandatory = scl[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = scl[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = scl[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = scl[i].Owner.Modifiable;
                // FieldLabel is still copied even though PopulateFieldLabels was switched off
                // before ReadList. The caller gets whatever ReadList left in it under that
                // setting.
                ReturnValue[i].Owner.FieldLabel = scl[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = scl[i].Owner.FieldName;
                // Tag closes each group's block, and the same run from Value to Tag repeats for
                // every group below. Comparing a group's block with this one is a quick way to
                // spot a dropped member.
                ReturnValue[i].Owner.Tag = scl[i].Owner.Tag;
                // ReadAccess has the same fifteen-member shape as Owner, with the MustBe keys and
                // the character limits, and is copied in the same member order.
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = scl[i].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[i].ReadAccess.MustBeUserKey = scl[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = scl[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = scl[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = scl[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = scl[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = scl[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = scl[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = scl[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = scl[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = scl[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = scl[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = scl[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = scl[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = scl[i].ReadAccess.Tag;
                // Name also has the fifteen-member shape. Its MinimumCharacters and
                // MaximumCharacters are copied without being checked against the length of
                // Name.Value.
                ReturnValue[i].Name.MustBeUserOrGroupKey = scl[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = scl[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = scl[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = scl[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = scl[i].Name.Value;
                ReturnValue[i].Name.Key = scl[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = scl[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = scl[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = scl[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = scl[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = scl[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = scl[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = scl[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = scl[i].Name.FieldName;
                ReturnValue[i].Name.Tag = scl[i].Name.Tag;
                // MaximumNumberOfRecords has a numeric shape of thirteen members: Value,
                // MaximumValue and MinimumValue take the place of the MustBe keys and the
                // character limits. This stored value is separate from the iMaxRecords argument,
                // which goes only to ReadList and is never compared with it here.
                ReturnValue[i].MaximumNumberOfRecords.Value = scl[i].MaximumNumberOfRecords.Value;
                ReturnValue[i].MaximumNumberOfRecords.MaximumValue = scl[i].MaximumNumberOfRecords.MaximumValue;
                // As with the character limits, nothing checks that Value lies between
                // MinimumValue and MaximumValue, so an out-of-range value read from the list is
                // returned unchanged.
                ReturnValue[i].MaximumNumberOfRecords.MinimumValue = scl[i].MaximumNumberOfRecords.MinimumValue;
                ReturnValue[i].MaximumNumberOfRecords.Key = scl[i].MaximumNumberOfRecords.Key;
                ReturnValue[i].MaximumNumberOfRecords.OptionListDefined = scl[i].MaximumNumberOfRecords.OptionListDefined;
                ReturnValue[i].MaximumNumberOfRecords.OptionListExclusive = scl[i].MaximumNumberOfRecords.OptionListExclusive;
                ReturnValue[i].MaximumNumberOfRecords.Mandatory = scl[i].MaximumNumberOfRecords.Mandatory;
                ReturnValue[i].MaximumNumberOfRecords.OptionListId = scl[i].MaximumNumberOfRecords.OptionListId;
                ReturnValue[i].MaximumNumberOfRecords.ResourceId = scl[i].MaximumNumberOfRecords.ResourceId;
                ReturnValue[i].MaximumNumberOfRecords.Modifiable = scl[i].MaximumNumberOfRecords.Modifiable;
                ReturnValue[i].MaximumNumberOfRecords.FieldLabel = scl[i].MaximumNumberOfRecords.FieldLabel;
                ReturnValue[i].MaximumNumberOfRecords.FieldName = scl[i].MaximumNumberOfRecords.FieldName;
                ReturnValue[i].MaximumNumberOfRecords.Tag = scl[i].MaximumNumberOfRecords.Tag;
                // ModifyCurrentListOption has the same thirteen-member numeric shape as
                // MaximumNumberOfRecords, so its Value, MaximumValue and MinimumValue are copied
                // the same way.
                ReturnValue[i].ModifyCurrentListOption.Value = scl[i].ModifyCurrentListOption.Value;
                ReturnValue[i].ModifyCurrentListOption.MaximumValue = scl[i].ModifyCurrentListOption.MaximumValue;
                ReturnValue[i].ModifyCurrentListOption.MinimumValue = scl[i].ModifyCurrentListOption.MinimumValue;
                ReturnValue[i].ModifyCurrentListOption.Key = scl[i].ModifyCurrentListOption.Key;
                ReturnValue[i].ModifyCurrentListOption.OptionListDefined = scl[i].ModifyCurrentListOption.OptionListDefined;
                ReturnValue[i].ModifyCurrentListOption.OptionListExclusive = scl[i].ModifyCurrentListOption.OptionListExclusive;
                ReturnValue[i].ModifyCurrentListOption.Mandatory = scl[i].ModifyCurrentListOption.Mandatory;
                ReturnValue[i].ModifyCurrentListOption.OptionListId = scl[i].ModifyCurrentListOption.OptionListId;
                ReturnValue[i].ModifyCurrentListOption.ResourceId = scl[i].ModifyCurrentListOption.ResourceId;
                ReturnValue[i].ModifyCurrentListOption.Modifiable = scl[i].ModifyCurrentListOption.Modifiable;
                ReturnValue[i].ModifyCurrentListOption.FieldLabel = scl[i].ModifyCurrentListOption.FieldLabel;
                ReturnValue[i].ModifyCurrentListOption.FieldName = scl[i].ModifyCurrentListOption.FieldName;
                ReturnValue[i].ModifyCurrentListOption.Tag = scl[i].ModifyCurrentListOption.Tag;
                // From here through PropertyCSCasePromptValues, each Property group has the narrow
                // eleven-member shape: Value, Key, the option-list members, Mandatory, ResourceId,
                // Modifiable, and the field name, label and tag, with no limits and no MustBe
                // keys. There are twenty-five such groups in four families: eight AbEntry, eight
                // Opportunity, seven Campaign and two CSCase.
                ReturnValue[i].PropertyAbEntryOr.Value = scl[i].PropertyAbEntryOr.Value;
                ReturnValue[i].PropertyAbEntryOr.Key = scl[i].PropertyAbEntryOr.Key;
                ReturnValue[i].PropertyAbEntryOr.OptionListDefined = scl[i].PropertyAbEntryOr.OptionListDefined;
                ReturnValue[i].PropertyAbEntryOr.OptionListExclusive = scl[i].PropertyAbEntryOr.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryOr.Mandatory = scl[i].PropertyAbEntryOr.Mandatory;
                ReturnValue[i].PropertyAbEntryOr.OptionListId = scl[i].PropertyAbEntryOr.OptionListId;
                ReturnValue[i].PropertyAbEntryOr.ResourceId = scl[i].PropertyAbEntryOr.ResourceId;
                ReturnValue[i].PropertyAbEntryOr.Modifiable = scl[i].PropertyAbEntryOr.Modifiable;
                ReturnValue[i].PropertyAbEntryOr.FieldLabel = scl[i].PropertyAbEntryOr.FieldLabel;
                ReturnValue[i].PropertyAbEntryOr.FieldName = scl[i].PropertyAbEntryOr.FieldName;
                ReturnValue[i].PropertyAbEntryOr.Tag = scl[i].PropertyAbEntryOr.Tag;
                // Each of the four families begins with an Or group followed by a PromptValues
                // group, and the copy keeps them as separate groups with nothing merged between
                // them.
                ReturnValue[i].PropertyAbEntryPromptValues.Value = scl[i].PropertyAbEntryPromptValues.Value;
                ReturnValue[i].PropertyAbEntryPromptValues.Key = scl[i].PropertyAbEntryPromptValues.Key;
                ReturnValue[i].PropertyAbEntryPromptValues.OptionListDefined = scl[i].PropertyAbEntryPromptValues.OptionListDefined;
                ReturnValue[i].PropertyAbEntryPromptValues.OptionListExclusive = scl[i].PropertyAbEntryPromptValues.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryPromptValues.Mandatory = scl[i].PropertyAbEntryPromptValues.Mandatory;
                ReturnValue[i].PropertyAbEntryPromptValues.OptionListId = scl[i].PropertyAbEntryPromptValues.OptionListId;
                ReturnValue[i].PropertyAbEntryPromptValues.ResourceId = scl[i].PropertyAbEntryPromptValues.ResourceId;
                ReturnValue[i].PropertyAbEntryPromptValues.Modifiable = scl[i].PropertyAbEntryPromptValues.Modifiable;
                ReturnValue[i].PropertyAbEntryPromptValues.FieldLabel = scl[i].PropertyAbEntryPromptValues.FieldLabel;
                ReturnValue[i].PropertyAbEntryPromptValues.FieldName = scl[i].PropertyAbEntryPromptValues.FieldName;
                ReturnValue[i].PropertyAbEntryPromptValues.Tag = scl[i].PropertyAbEntryPromptValues.Tag;
                // Contact, Individual and Company are three independent AbEntry groups. Each gets
                // its own eleven assignments, and no value from one is reused for another.
                ReturnValue[i].PropertyAbEntryContact.Value = scl[i].PropertyAbEntryContact.Value;
                ReturnValue[i].PropertyAbEntryContact.Key = scl[i].PropertyAbEntryContact.Key;
                ReturnValue[i].PropertyAbEntryContact.OptionListDefined = scl[i].PropertyAbEntryContact.OptionListDefined;
                ReturnValue[i].PropertyAbEntryContact.OptionListExclusive = scl[i].PropertyAbEntryContact.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryContact.Mandatory = scl[i].PropertyAbEntryContact.Mandatory;
                ReturnValue[i].PropertyAbEntryContact.OptionListId = scl[i].PropertyAbEntryContact.OptionListId;
                ReturnValue[i].PropertyAbEntryContact.ResourceId = scl[i].PropertyAbEntryContact.ResourceId;
                ReturnValue[i].PropertyAbEntryContact.Modifiable = scl[i].PropertyAbEntryContact.Modifiable;
                ReturnValue[i].PropertyAbEntryContact.FieldLabel = scl[i].PropertyAbEntryContact.FieldLabel;
                ReturnValue[i].PropertyAbEntryContact.FieldName = scl[i].PropertyAbEntryContact.FieldName;
                ReturnValue[i].PropertyAbEntryContact.Tag = scl[i].PropertyAbEntryContact.Tag;
                ReturnValue[i].PropertyAbEntryIndividual.Value = scl[i].PropertyAbEntryIndividual.Value;
                ReturnValue[i].PropertyAbEntryIndividual.Key = scl[i].PropertyAbEntryIndividual.Key;
                ReturnValue[i].PropertyAbEntryIndividual.OptionListDefined = scl[i].PropertyAbEntryIndividual.OptionListDefined;
                ReturnValue[i].PropertyAbEntryIndividual.OptionListExclusive = scl[i].PropertyAbEntryIndividual.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryIndividual.Mandatory = scl[i].PropertyAbEntryIndividual.Mandatory;
                ReturnValue[i].PropertyAbEntryIndividual.OptionListId = scl[i].PropertyAbEntryIndividual.OptionListId;
                ReturnValue[i].PropertyAbEntryIndividual.ResourceId = scl[i].PropertyAbEntryIndividual.ResourceId;
                ReturnValue[i].PropertyAbEntryIndividual.Modifiable = scl[i].PropertyAbEntryIndividual.Modifiable;
                ReturnValue[i].PropertyAbEntryIndividual.FieldLabel = scl[i].PropertyAbEntryIndividual.FieldLabel;
                ReturnValue[i].PropertyAbEntryIndividual.FieldName = scl[i].PropertyAbEntryIndividual.FieldName;
                ReturnValue[i].PropertyAbEntryIndividual.Tag = scl[i].PropertyAbEntryIndividual.Tag;
                ReturnValue[i].PropertyAbEntryCompany.Value = scl[i].PropertyAbEntryCompany.Value;
                ReturnValue[i].PropertyAbEntryCompany.Key = scl[i].PropertyAbEntryCompany.Key;
                ReturnValue[i].PropertyAbEntryCompany.OptionListDefined = scl[i].PropertyAbEntryCompany.OptionListDefined;
                ReturnValue[i].PropertyAbEntryCompany.OptionListExclusive = scl[i].PropertyAbEntryCompany.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryCompany.Mandatory = scl[i].PropertyAbEntryCompany.Mandatory;
                ReturnValue[i].PropertyAbEntryCompany.OptionListId = scl[i].PropertyAbEntryCompany.OptionListId;
                ReturnValue[i].PropertyAbEntryCompany.ResourceId = scl[i].PropertyAbEntryCompany.ResourceId;
                ReturnValue[i].PropertyAbEntryCompany.Modifiable = scl[i].PropertyAbEntryCompany.Modifiable;
                ReturnValue[i].PropertyAbEntryCompany.FieldLabel = scl[i].PropertyAbEntryCompany.FieldLabel;
                ReturnValue[i].PropertyAbEntryCompany.FieldName = scl[i].PropertyAbEntryCompany.FieldName;
                ReturnValue[i].PropertyAbEntryCompany.Tag = scl[i].PropertyAbEntryCompany.Tag;
                // NotLeadsOnly, LeadsOnly and MyLeadsOnly are likewise copied as three separate
                // groups. No relation between their values is enforced here, so whatever
                // combination ReadList returns is passed on as it is.
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Value = scl[i].PropertyAbEntryNotLeadsOnly.Value;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Key = scl[i].PropertyAbEntryNotLeadsOnly.Key;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListDefined = scl[i].PropertyAbEntryNotLeadsOnly.OptionListDefined;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListExclusive = scl[i].PropertyAbEntryNotLeadsOnly.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Mandatory = scl[i].PropertyAbEntryNotLeadsOnly.Mandatory;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListId = scl[i].PropertyAbEntryNotLeadsOnly.OptionListId;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.ResourceId = scl[i].PropertyAbEntryNotLeadsOnly.ResourceId;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Modifiable = scl[i].PropertyAbEntryNotLeadsOnly.Modifiable;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.FieldLabel = scl[i].PropertyAbEntryNotLeadsOnly.FieldLabel;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.FieldName = scl[i].PropertyAbEntryNotLeadsOnly.FieldName;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Tag = scl[i].PropertyAbEntryNotLeadsOnly.Tag;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Value = scl[i].PropertyAbEntryLeadsOnly.Value;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Key = scl[i].PropertyAbEntryLeadsOnly.Key;
                ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListDefined = scl[i].PropertyAbEntryLeadsOnly.OptionListDefined;
                ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListExclusive = scl[i].PropertyAbEntryLeadsOnly.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Mandatory = scl[i].PropertyAbEntryLeadsOnly.Mandatory;
                ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListId = scl[i].PropertyAbEntryLeadsOnly.OptionListId;
                ReturnValue[i].PropertyAbEntryLeadsOnly.ResourceId = scl[i].PropertyAbEntryLeadsOnly.ResourceId;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Modifiable = scl[i].PropertyAbEntryLeadsOnly.Modifiable;
                ReturnValue[i].PropertyAbEntryLeadsOnly.FieldLabel = scl[i].PropertyAbEntryLeadsOnly.FieldLabel;
                ReturnValue[i].PropertyAbEntryLeadsOnly.FieldName = scl[i].PropertyAbEntryLeadsOnly.FieldName;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Tag = scl[i].PropertyAbEntryLeadsOnly.Tag;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Value = scl[i].PropertyAbEntryMyLeadsOnly.Value;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Key = scl[i].PropertyAbEntryMyLeadsOnly.Key;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListDefined = scl[i].PropertyAbEntryMyLeadsOnly.OptionListDefined;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListExclusive = scl[i].PropertyAbEntryMyLeadsOnly.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Mandatory = scl[i].PropertyAbEntryMyLeadsOnly.Mandatory;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListId = scl[i].PropertyAbEntryMyLeadsOnly.OptionListId;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.ResourceId = scl[i].PropertyAbEntryMyLeadsOnly.ResourceId;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Modifiable = scl[i].PropertyAbEntryMyLeadsOnly.Modifiable;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.FieldLabel = scl[i].PropertyAbEntryMyLeadsOnly.FieldLabel;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.FieldName = scl[i].PropertyAbEntryMyLeadsOnly.FieldName;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Tag = scl[i].PropertyAbEntryMyLeadsOnly.Tag;
                // The Opportunity family starts here with its Or and PromptValues groups. Six more
                // groups follow, New through Suspended, each copied in full with the same eleven
                // members.
                ReturnValue[i].PropertyOpportunityOr.Value = scl[i].PropertyOpportunityOr.Value;
                ReturnValue[i].PropertyOpportunityOr.Key = scl[i].PropertyOpportunityOr.Key;
                ReturnValue[i].PropertyOpportunityOr.OptionListDefined = scl[i].PropertyOpportunityOr.OptionListDefined;
                ReturnValue[i].PropertyOpportunityOr.OptionListExclusive = scl[i].PropertyOpportunityOr.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityOr.Mandatory = scl[i].PropertyOpportunityOr.Mandatory;
                ReturnValue[i].PropertyOpportunityOr.OptionListId = scl[i].PropertyOpportunityOr.OptionListId;
                ReturnValue[i].PropertyOpportunityOr.ResourceId = scl[i].PropertyOpportunityOr.ResourceId;
                ReturnValue[i].PropertyOpportunityOr.Modifiable = scl[i].PropertyOpportunityOr.Modifiable;
                ReturnValue[i].PropertyOpportunityOr.FieldLabel = scl[i].PropertyOpportunityOr.FieldLabel;
                ReturnValue[i].PropertyOpportunityOr.FieldName = scl[i].PropertyOpportunityOr.FieldName;
                ReturnValue[i].PropertyOpportunityOr.Tag = scl[i].PropertyOpportunityOr.Tag;
                ReturnValue[i].PropertyOpportunityPromptValues.Value = scl[i].PropertyOpportunityPromptValues.Value;
                ReturnValue[i].PropertyOpportunityPromptValues.Key = scl[i].PropertyOpportunityPromptValues.Key;
                ReturnValue[i].PropertyOpportunityPromptValues.OptionListDefined = scl[i].PropertyOpportunityPromptValues.OptionListDefined;
                ReturnValue[i].PropertyOpportunityPromptValues.OptionListExclusive = scl[i].PropertyOpportunityPromptValues.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityPromptValues.Mandatory = scl[i].PropertyOpportunityPromptValues.Mandatory;
                ReturnValue[i].PropertyOpportunityPromptValues.OptionListId = scl[i].PropertyOpportunityPromptValues.OptionListId;
                ReturnValue[i].PropertyOpportunityPromptValues.ResourceId = scl[i].PropertyOpportunityPromptValues.ResourceId;
                ReturnValue[i].PropertyOpportunityPromptValues.Modifiable = scl[i].PropertyOpportunityPromptValues.Modifiable;
                ReturnValue[i].PropertyOpportunityPromptValues.FieldLabel = scl[i].PropertyOpportunityPromptValues.FieldLabel;
                ReturnValue[i].PropertyOpportunityPromptValues.FieldName = scl[i].PropertyOpportunityPromptValues.FieldName;
                ReturnValue[i].PropertyOpportunityPromptValues.Tag = scl[i].PropertyOpportunityPromptValues.Tag;
                // The six groups from PropertyOpportunityNew onward have blocks of identical shape
                // that differ only in the group name. A change to the eleven-member shape
                // therefore has to be repeated in each of them.
                ReturnValue[i].PropertyOpportunityNew.Value = scl[i].PropertyOpportunityNew.Value;
                ReturnValue[i].PropertyOpportunityNew.Key = scl[i].PropertyOpportunityNew.Key;
                ReturnValue[i].PropertyOpportunityNew.OptionListDefined = scl[i].PropertyOpportunityNew.OptionListDefined;
                ReturnValue[i].PropertyOpportunityNew.OptionListExclusive = scl[i].PropertyOpportunityNew.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityNew.Mandatory = scl[i].PropertyOpportunityNew.Mandatory;
                ReturnValue[i].PropertyOpportunityNew.OptionListId = scl[i].PropertyOpportunityNew.OptionListId;
                ReturnValue[i].PropertyOpportunityNew.ResourceId = scl[i].PropertyOpportunityNew.ResourceId;
                ReturnValue[i].PropertyOpportunityNew.Modifiable = scl[i].PropertyOpportunityNew.Modifiable;
                ReturnValue[i].PropertyOpportunityNew.FieldLabel = scl[i].PropertyOpportunityNew.FieldLabel;
                ReturnValue[i].PropertyOpportunityNew.FieldName = scl[i].PropertyOpportunityNew.FieldName;
                ReturnValue[i].PropertyOpportunityNew.Tag = scl[i].PropertyOpportunityNew.Tag;
                ReturnValue[i].PropertyOpportunityInProgress.Value = scl[i].PropertyOpportunityInProgress.Value;
                ReturnValue[i].PropertyOpportunityInProgress.Key = scl[i].PropertyOpportunityInProgress.Key;
                ReturnValue[i].PropertyOpportunityInProgress.OptionListDefined = scl[i].PropertyOpportunityInProgress.OptionListDefined;
                ReturnValue[i].PropertyOpportunityInProgress.OptionListExclusive = scl[i].PropertyOpportunityInProgress.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityInProgress.Mandatory = scl[i].PropertyOpportunityInProgress.Mandatory;
                ReturnValue[i].PropertyOpportunityInProgress.OptionListId = scl[i].PropertyOpportunityInProgress.OptionListId;
                ReturnValue[i].PropertyOpportunityInProgress.ResourceId = scl[i].PropertyOpportunityInProgress.ResourceId;
                ReturnValue[i].PropertyOpportunityInProgress.Modifiable = scl[i].PropertyOpportunityInProgress.Modifiable;
                ReturnValue[i].PropertyOpportunityInProgress.FieldLabel = scl[i].PropertyOpportunityInProgress.FieldLabel;
                ReturnValue[i].PropertyOpportunityInProgress.FieldName = scl[i].PropertyOpportunityInProgress.FieldName;
                ReturnValue[i].PropertyOpportunityInProgress.Tag = scl[i].PropertyOpportunityInProgress.Tag;
                ReturnValue[i].PropertyOpportunityWon.Value = scl[i].PropertyOpportunityWon.Value;
                ReturnValue[i].PropertyOpportunityWon.Key = scl[i].PropertyOpportunityWon.Key;
                ReturnValue[i].PropertyOpportunityWon.OptionListDefined = scl[i].PropertyOpportunityWon.OptionListDefined;
                ReturnValue[i].PropertyOpportunityWon.OptionListExclusive = scl[i].PropertyOpportunityWon.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityWon.Mandatory = scl[i].PropertyOpportunityWon.Mandatory;
                ReturnValue[i].PropertyOpportunityWon.OptionListId = scl[i].PropertyOpportunityWon.OptionListId;
                ReturnValue[i].PropertyOpportunityWon.ResourceId = scl[i].PropertyOpportunityWon.ResourceId;
                ReturnValue[i].PropertyOpportunityWon.Modifiable = scl[i].PropertyOpportunityWon.Modifiable;
                ReturnValue[i].PropertyOpportunityWon.FieldLabel = scl[i].PropertyOpportunityWon.FieldLabel;
                ReturnValue[i].PropertyOpportunityWon.FieldName = scl[i].PropertyOpportunityWon.FieldName;
                ReturnValue[i].PropertyOpportunityWon.Tag = scl[i].PropertyOpportunityWon.Tag;
                ReturnValue[i].PropertyOpportunityLost.Value = scl[i].PropertyOpportunityLost.Value;
                ReturnValue[i].PropertyOpportunityLost.Key = scl[i].PropertyOpportunityLost.Key;
                ReturnValue[i].PropertyOpportunityLost.OptionListDefined = scl[i].PropertyOpportunityLost.OptionListDefined;
                ReturnValue[i].PropertyOpportunityLost.OptionListExclusive = scl[i].PropertyOpportunityLost.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityLost.Mandatory = scl[i].PropertyOpportunityLost.Mandatory;
                ReturnValue[i].PropertyOpportunityLost.OptionListId = scl[i].PropertyOpportunityLost.OptionListId;
                ReturnValue[i].PropertyOpportunityLost.ResourceId = scl[i].PropertyOpportunityLost.ResourceId;
                ReturnValue[i].PropertyOpportunityLost.Modifiable = scl[i].PropertyOpportunityLost.Modifiable;
                ReturnValue[i].PropertyOpportunityLost.FieldLabel = scl[i].PropertyOpportunityLost.FieldLabel;
                ReturnValue[i].PropertyOpportunityLost.FieldName = scl[i].PropertyOpportunityLost.FieldName;
                ReturnValue[i].PropertyOpportunityLost.Tag = scl[i].PropertyOpportunityLost.Tag;
                ReturnValue[i].PropertyOpportunityAbandoned.Value = scl[i].PropertyOpportunityAbandoned.Value;
                ReturnValue[i].PropertyOpportunityAbandoned.Key = scl[i].PropertyOpportunityAbandoned.Key;
                ReturnValue[i].PropertyOpportunityAbandoned.OptionListDefined = scl[i].PropertyOpportunityAbandoned.OptionListDefined;
                ReturnValue[i].PropertyOpportunityAbandoned.OptionListExclusive = scl[i].PropertyOpportunityAbandoned.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityAbandoned.Mandatory = scl[i].PropertyOpportunityAbandoned.Mandatory;
                ReturnValue[i].PropertyOpportunityAbandoned.OptionListId = scl[i].PropertyOpportunityAbandoned.OptionListId;
                ReturnValue[i].PropertyOpportunityAbandoned.ResourceId = scl[i].PropertyOpportunityAbandoned.ResourceId;
                ReturnValue[i].PropertyOpportunityAbandoned.Modifiable = scl[i].PropertyOpportunityAbandoned.Modifiable;
                ReturnValue[i].PropertyOpportunityAbandoned.FieldLabel = scl[i].PropertyOpportunityAbandoned.FieldLabel;
                ReturnValue[i].PropertyOpportunityAbandoned.FieldName = scl[i].PropertyOpportunityAbandoned.FieldName;
                ReturnValue[i].PropertyOpportunityAbandoned.Tag = scl[i].PropertyOpportunityAbandoned.Tag;
                ReturnValue[i].PropertyOpportunitySuspended.Value = scl[i].PropertyOpportunitySuspended.Value;
                ReturnValue[i].PropertyOpportunitySuspended.Key = scl[i].PropertyOpportunitySuspended.Key;
                ReturnValue[i].PropertyOpportunitySuspended.OptionListDefined = scl[i].PropertyOpportunitySuspended.OptionListDefined;
                ReturnValue[i].PropertyOpportunitySuspended.OptionListExclusive = scl[i].PropertyOpportunitySuspended.OptionListExclusive;
                ReturnValue[i].PropertyOpportunitySuspended.Mandatory = scl[i].PropertyOpportunitySuspended.Mandatory;
                ReturnValue[i].PropertyOpportunitySuspended.OptionListId = scl[i].PropertyOpportunitySuspended.OptionListId;
                ReturnValue[i].PropertyOpportunitySuspended.ResourceId = scl[i].PropertyOpportunitySuspended.ResourceId;
                ReturnValue[i].PropertyOpportunitySuspended.Modifiable = scl[i].PropertyOpportunitySuspended.Modifiable;
                ReturnValue[i].PropertyOpportunitySuspended.FieldLabel = scl[i].PropertyOpportunitySuspended.FieldLabel;
                ReturnValue[i].PropertyOpportunitySuspended.FieldName = scl[i].PropertyOpportunitySuspended.FieldName;
                ReturnValue[i].PropertyOpportunitySuspended.Tag = scl[i].PropertyOpportunitySuspended.Tag;
                // The Campaign family has seven groups: Or, PromptValues, New, InProgress,
                // Completed, Abandoned and Suspended. It has Completed where the Opportunity
                // family has Won and Lost, so the two families' blocks are not interchangeable.
                ReturnValue[i].PropertyCampaignOr.Value = scl[i].PropertyCampaignOr.Value;
                ReturnValue[i].PropertyCampaignOr.Key = scl[i].PropertyCampaignOr.Key;
                ReturnValue[i].PropertyCampaignOr.OptionListDefined = scl[i].PropertyCampaignOr.OptionListDefined;
                ReturnValue[i].PropertyCampaignOr.OptionListExclusive = scl[i].PropertyCampaignOr.OptionListExclusive;
                ReturnValue[i].PropertyCampaignOr.Mandatory = scl[i].PropertyCampaignOr.Mandatory;
                ReturnValue[i].PropertyCampaignOr.OptionListId = scl[i].PropertyCampaignOr.OptionListId;
                ReturnValue[i].PropertyCampaignOr.ResourceId = scl[i].PropertyCampaignOr.ResourceId;
                ReturnValue[i].PropertyCampaignOr.Modifiable = scl[i].PropertyCampaignOr.Modifiable;
                ReturnValue[i].PropertyCampaignOr.FieldLabel = scl[i].PropertyCampaignOr.FieldLabel;
                ReturnValue[i].PropertyCampaignOr.FieldName = scl[i].PropertyCampaignOr.FieldName;
                ReturnValue[i].PropertyCampaignOr.Tag = scl[i].PropertyCampaignOr.Tag;
                ReturnValue[i].PropertyCampaignPromptValues.Value = scl[i].PropertyCampaignPromptValues.Value;
                ReturnValue[i].PropertyCampaignPromptValues.Key = scl[i].PropertyCampaignPromptValues.Key;
                ReturnValue[i].PropertyCampaignPromptValues.OptionListDefined = scl[i].PropertyCampaignPromptValues.OptionListDefined;
                ReturnValue[i].PropertyCampaignPromptValues.OptionListExclusive = scl[i].PropertyCampaignPromptValues.OptionListExclusive;
                ReturnValue[i].PropertyCampaignPromptValues.Mandatory = scl[i].PropertyCampaignPromptValues.Mandatory;
                ReturnValue[i].PropertyCampaignPromptValues.OptionListId = scl[i].PropertyCampaignPromptValues.OptionListId;
                ReturnValue[i].PropertyCampaignPromptValues.ResourceId = scl[i].PropertyCampaignPromptValues.ResourceId;
                ReturnValue[i].PropertyCampaignPromptValues.Modifiable = scl[i].PropertyCampaignPromptValues.Modifiable;
                ReturnValue[i].PropertyCampaignPromptValues.FieldLabel = scl[i].PropertyCampaignPromptValues.FieldLabel;
                ReturnValue[i].PropertyCampaignPromptValues.FieldName = scl[i].PropertyCampaignPromptValues.FieldName;
                ReturnValue[i].PropertyCampaignPromptValues.Tag = scl[i].PropertyCampaignPromptValues.Tag;
                ReturnValue[i].PropertyCampaignNew.Value = scl[i].PropertyCampaignNew.Value;
                ReturnValue[i].PropertyCampaignNew.Key = scl[i].PropertyCampaignNew.Key;
                ReturnValue[i].PropertyCampaignNew.OptionListDefined = scl[i].PropertyCampaignNew.OptionListDefined;
                ReturnValue[i].PropertyCampaignNew.OptionListExclusive = scl[i].PropertyCampaignNew.OptionListExclusive;
                ReturnValue[i].PropertyCampaignNew.Mandatory = scl[i].PropertyCampaignNew.Mandatory;
                ReturnValue[i].PropertyCampaignNew.OptionListId = scl[i].PropertyCampaignNew.OptionListId;
                ReturnValue[i].PropertyCampaignNew.ResourceId = scl[i].PropertyCampaignNew.ResourceId;
                ReturnValue[i].PropertyCampaignNew.Modifiable = scl[i].PropertyCampaignNew.Modifiable;
                ReturnValue[i].PropertyCampaignNew.FieldLabel = scl[i].PropertyCampaignNew.FieldLabel;
                ReturnValue[i].PropertyCampaignNew.FieldName = scl[i].PropertyCampaignNew.FieldName;
                ReturnValue[i].PropertyCampaignNew.Tag = scl[i].PropertyCampaignNew.Tag;
                ReturnValue[i].PropertyCampaignInProgress.Value = scl[i].PropertyCampaignInProgress.Value;
                ReturnValue[i].PropertyCampaignInProgress.Key = scl[i].PropertyCampaignInProgress.Key;
                ReturnValue[i].PropertyCampaignInProgress.OptionListDefined = scl[i].PropertyCampaignInProgress.OptionListDefined;
                ReturnValue[i].PropertyCampaignInProgress.OptionListExclusive = scl[i].PropertyCampaignInProgress.OptionListExclusive;
                ReturnValue[i].PropertyCampaignInProgress.Mandatory = scl[i].PropertyCampaignInProgress.Mandatory;
                ReturnValue[i].PropertyCampaignInProgress.OptionListId = scl[i].PropertyCampaignInProgress.OptionListId;
                ReturnValue[i].PropertyCampaignInProgress.ResourceId = scl[i].PropertyCampaignInProgress.ResourceId;
                ReturnValue[i].PropertyCampaignInProgress.Modifiable = scl[i].PropertyCampaignInProgress.Modifiable;
                ReturnValue[i].PropertyCampaignInProgress.FieldLabel = scl[i].PropertyCampaignInProgress.FieldLabel;
                ReturnValue[i].PropertyCampaignInProgress.FieldName = scl[i].PropertyCampaignInProgress.FieldName;
                ReturnValue[i].PropertyCampaignInProgress.Tag = scl[i].PropertyCampaignInProgress.Tag;
                // PropertyCampaignCompleted has no counterpart in the Opportunity family, so it
                // appears only in this family's run.
                ReturnValue[i].PropertyCampaignCompleted.Value = scl[i].PropertyCampaignCompleted.Value;
                ReturnValue[i].PropertyCampaignCompleted.Key = scl[i].PropertyCampaignCompleted.Key;
                ReturnValue[i].PropertyCampaignCompleted.OptionListDefined = scl[i].PropertyCampaignCompleted.OptionListDefined;
                ReturnValue[i].PropertyCampaignCompleted.OptionListExclusive = scl[i].PropertyCampaignCompleted.OptionListExclusive;
                ReturnValue[i].PropertyCampaignCompleted.Mandatory = scl[i].PropertyCampaignCompleted.Mandatory;
                ReturnValue[i].PropertyCampaignCompleted.OptionListId = scl[i].PropertyCampaignCompleted.OptionListId;
                ReturnValue[i].PropertyCampaignCompleted.ResourceId = scl[i].PropertyCampaignCompleted.ResourceId;
                ReturnValue[i].PropertyCampaignCompleted.Modifiable = scl[i].PropertyCampaignCompleted.Modifiable;
                ReturnValue[i].PropertyCampaignCompleted.FieldLabel = scl[i].PropertyCampaignCompleted.FieldLabel;
                ReturnValue[i].PropertyCampaignCompleted.FieldName = scl[i].PropertyCampaignCompleted.FieldName;
                ReturnValue[i].PropertyCampaignCompleted.Tag = scl[i].PropertyCampaignCompleted.Tag;
                ReturnValue[i].PropertyCampaignAbandoned.Value = scl[i].PropertyCampaignAbandoned.Value;
                ReturnValue[i].PropertyCampaignAbandoned.Key = scl[i].PropertyCampaignAbandoned.Key;
                ReturnValue[i].PropertyCampaignAbandoned.OptionListDefined = scl[i].PropertyCampaignAbandoned.OptionListDefined;
                ReturnValue[i].PropertyCampaignAbandoned.OptionListExclusive = scl[i].PropertyCampaignAbandoned.OptionListExclusive;
                ReturnValue[i].PropertyCampaignAbandoned.Mandatory = scl[i].PropertyCampaignAbandoned.Mandatory;
                ReturnValue[i].PropertyCampaignAbandoned.OptionListId = scl[i].PropertyCampaignAbandoned.OptionListId;
                ReturnValue[i].PropertyCampaignAbandoned.ResourceId = scl[i].PropertyCampaignAbandoned.ResourceId;
                ReturnValue[i].PropertyCampaignAbandoned.Modifiable = scl[i].PropertyCampaignAbandoned.Modifiable;
                ReturnValue[i].PropertyCampaignAbandoned.FieldLabel = scl[i].PropertyCampaignAbandoned.FieldLabel;
                ReturnValue[i].PropertyCampaignAbandoned.FieldName = scl[i].PropertyCampaignAbandoned.FieldName;
                ReturnValue[i].PropertyCampaignAbandoned.Tag = scl[i].PropertyCampaignAbandoned.Tag;
                ReturnValue[i].PropertyCampaignSuspended.Value = scl[i].PropertyCampaignSuspended.Value;
                ReturnValue[i].PropertyCampaignSuspended.Key = scl[i].PropertyCampaignSuspended.Key;
                ReturnValue[i].PropertyCampaignSuspended.OptionListDefined = scl[i].PropertyCampaignSuspended.OptionListDefined;
                ReturnValue[i].PropertyCampaignSuspended.OptionListExclusive = scl[i].PropertyCampaignSuspended.OptionListExclusive;
                ReturnValue[i].PropertyCampaignSuspended.Mandatory = scl[i].PropertyCampaignSuspended.Mandatory;
                ReturnValue[i].PropertyCampaignSuspended.OptionListId = scl[i].PropertyCampaignSuspended.OptionListId;
                ReturnValue[i].PropertyCampaignSuspended.ResourceId = scl[i].PropertyCampaignSuspended.ResourceId;
                ReturnValue[i].PropertyCampaignSuspended.Modifiable = scl[i].PropertyCampaignSuspended.Modifiable;
                ReturnValue[i].PropertyCampaignSuspended.FieldLabel = scl[i].PropertyCampaignSuspended.FieldLabel;
                ReturnValue[i].PropertyCampaignSuspended.FieldName = scl[i].PropertyCampaignSuspended.FieldName;
                ReturnValue[i].PropertyCampaignSuspended.Tag = scl[i].PropertyCampaignSuspended.Tag;
                // The CSCase family has only its Or and PromptValues groups, twenty-two
                // assignments in all, and it ends the run of eleven-member Property groups.
                ReturnValue[i].PropertyCSCaseOr.Value = scl[i].PropertyCSCaseOr.Value;
                ReturnValue[i].PropertyCSCaseOr.Key = scl[i].PropertyCSCaseOr.Key;
                ReturnValue[i].PropertyCSCaseOr.OptionListDefined = scl[i].PropertyCSCaseOr.OptionListDefined;
                ReturnValue[i].PropertyCSCaseOr.OptionListExclusive = scl[i].PropertyCSCaseOr.OptionListExclusive;
                ReturnValue[i].PropertyCSCaseOr.Mandatory = scl[i].PropertyCSCaseOr.Mandatory;
                ReturnValue[i].PropertyCSCaseOr.OptionListId = scl[i].PropertyCSCaseOr.OptionListId;
                ReturnValue[i].PropertyCSCaseOr.ResourceId = scl[i].PropertyCSCaseOr.ResourceId;
                ReturnValue[i].PropertyCSCaseOr.Modifiable = scl[i].PropertyCSCaseOr.Modifiable;
                ReturnValue[i].PropertyCSCaseOr.FieldLabel = scl[i].PropertyCSCaseOr.FieldLabel;
                ReturnValue[i].PropertyCSCaseOr.FieldName = scl[i].PropertyCSCaseOr.FieldName;
                ReturnValue[i].PropertyCSCaseOr.Tag = scl[i].PropertyCSCaseOr.Tag;
                // PropertyCSCasePromptValues is the last eleven-member group; the next block uses
                // the wider shape again.
                ReturnValue[i].PropertyCSCasePromptValues.Value = scl[i].PropertyCSCasePromptValues.Value;
                ReturnValue[i].PropertyCSCasePromptValues.Key = scl[i].PropertyCSCasePromptValues.Key;
                ReturnValue[i].PropertyCSCasePromptValues.OptionListDefined = scl[i].PropertyCSCasePromptValues.OptionListDefined;
                ReturnValue[i].PropertyCSCasePromptValues.OptionListExclusive = scl[i].PropertyCSCasePromptValues.OptionListExclusive;
                ReturnValue[i].PropertyCSCasePromptValues.Mandatory = scl[i].PropertyCSCasePromptValues.Mandatory;
                ReturnValue[i].PropertyCSCasePromptValues.OptionListId = scl[i].PropertyCSCasePromptValues.OptionListId;
                ReturnValue[i].PropertyCSCasePromptValues.ResourceId = scl[i].PropertyCSCasePromptValues.ResourceId;
                ReturnValue[i].PropertyCSCasePromptValues.Modifiable = scl[i].PropertyCSCasePromptValues.Modifiable;
                ReturnValue[i].PropertyCSCasePromptValues.FieldLabel = scl[i].PropertyCSCasePromptValues.FieldLabel;
                ReturnValue[i].PropertyCSCasePromptValues.FieldName = scl[i].PropertyCSCasePromptValues.FieldName;
                ReturnValue[i].PropertyCSCasePromptValues.Tag = scl[i].PropertyCSCasePromptValues.Tag;
                // AssociatedColumnSetup goes back to the fifteen-member shape of Owner, ReadAccess
                // and Name. It is the fourth and last group copied with the MustBe keys and the
                // character limits.
                ReturnValue[i].AssociatedColumnSetup.MustBeUserOrGroupKey = scl[i].AssociatedColumnSetup.MustBeUserOrGroupKey;
                ReturnValue[i].AssociatedColumnSetup.MustBeUserKey = scl[i].AssociatedColumnSetup.MustBeUserKey;
                ReturnValue[i].AssociatedColumnSetup.MaximumCharacters = scl[i].AssociatedColumnSetup.MaximumCharacters;
                ReturnValue[i].AssociatedColumnSetup.MinimumCharacters = scl[i].AssociatedColumnSetup.MinimumCharacters;
                ReturnValue[i].AssociatedColumnSetup.Value = scl[i].AssociatedColumnSetup.Value;
                ReturnValue[i].AssociatedColumnSetup.Key = scl[i].AssociatedColumnSetup.Key;
                ReturnValue[i].AssociatedColumnSetup.OptionListDefined = scl[i].AssociatedColumnSetup.OptionListDefined;
                ReturnValue[i].AssociatedColumnSetup.OptionListExclusive = scl[i].AssociatedColumnSetup.OptionListExclusive;
                ReturnValue[i].AssociatedColumnSetup.Mandatory = scl[i].AssociatedColumnSetup.Mandatory;
                ReturnValue[i].AssociatedColumnSetup.OptionListId = scl[i].AssociatedColumnSetup.OptionListId;
                ReturnValue[i].AssociatedColumnSetup.ResourceId = scl[i].AssociatedColumnSetup.ResourceId;
                ReturnValue[i].AssociatedColumnSetup.Modifiable = scl[i].AssociatedColumnSetup.Modifiable;
                ReturnValue[i].AssociatedColumnSetup.FieldLabel = scl[i].AssociatedColumnSetup.FieldLabel;
                ReturnValue[i].AssociatedColumnSetup.FieldName = scl[i].AssociatedColumnSetup.FieldName;
                ReturnValue[i].AssociatedColumnSetup.Tag = scl[i].AssociatedColumnSetup.Tag;
                // The last four members are direct properties of the element rather than groups,
                // so each is copied in a single assignment. AssociatedColumnSetupName is copied as
                // its own value next to the AssociatedColumnSetup group; neither is derived from
                // the other here.
                ReturnValue[i].AssociatedColumnSetupName = scl[i].AssociatedColumnSetupName;
                // DisplayName is copied as it is; no display text is built here from the Name
                // group.
                ReturnValue[i].DisplayName = scl[i].DisplayName;
                // OwnerAddressBook is copied separately from the Owner group above, and the two
                // are not compared.
                ReturnValue[i].OwnerAddressBook = scl[i].OwnerAddressBook;
                // Key is the last member copied, so once it is set element i is complete and the
                // loop moves on to i+1. The element's own Key is separate from the Key inside each
                // group, and both are copied.
                ReturnValue[i].Key = scl[i].Key;
            } 

        }
        catch (MxException e) 
        {
            // ret set to false is the only failure signal in the return value. The caller must
            // check it before trusting ReturnValue, which at this point may be the caller's
            // original array or the new one, partly or fully filled, depending on where the
            // MxException was raised.
            ret = false;
            // A new ErrorMessage is built only on this path. That is why errMsg is null whenever
            // true is returned and non-null whenever false is returned.
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's own ErrorDetail and ErrorMessage
            // properties rather than from Exception.Message, so the caller sees whatever
            // MxException carries in those two properties.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // ret is returned outside the try, so both outcomes share one exit: true with errMsg null,
        // or false with errMsg filled. An exception other than MxException never reaches this
        // line.
        return ret;

    }

}
