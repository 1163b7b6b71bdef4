/*
 * Reads the saved opportunity search history for one login through the Valraria.Data types and
 * hands it to a web service client as an array of SearchCatalog transfer objects, as one part of
 * the partial ValrariaWebServiceData class. Control runs along one straight path:
 * GetAddressBookMaster supplies the master object, CreateSearchCatalogAccess binds an access
 * object to the login string, PopulateFieldLabels is set, ReadOppLastSearchHistory returns the
 * list, and a loop copies every entry member by member into a new array. The method keeps no
 * fields of its own, so all state lives in locals and in the ref and out parameters. Outcomes
 * reach the caller three ways: the bool result, the replaced ReturnValue array and the errMsg
 * object.
 */
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Web method that returns the saved opportunity search history for the session named by
    /// sLoginString. It returns true on success and fills ReturnValue with one SearchCatalog per
    /// saved search, in the order the library lists them. It returns false when the library raises
    /// an MxException, and then errMsg carries the message and detail. Any other exception type is
    /// not caught here and leaves the method.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessReadOppLastSearchHistory(string sLoginString, ref SearchCatalog[] ReturnValue, out ErrorMessage errMsg)
    {
        // Only the MxException handler ever sets this to false, so a run with no exception reports
        // success, even when the history is empty.
        bool result = true;

        // An out parameter must be assigned on every path. Setting it to null first means a
        // successful call always hands back a null errMsg, and callers can treat a non-null errMsg
        // as failure.
        errMsg = null;

        // Every library call below sits inside this try, so a failure anywhere from opening the
        // address book to copying the last field goes through the same MxException handler.
        try
        {
            // The access object is tied to the caller's login string, so the history read below
            // belongs to that login and not to a shared account.
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            // The login string is passed on unchanged. This method makes no check of its own for a
            // null, empty or unknown login, so any refusal has to come from the called code. A
            // refusal becomes a false result only when it surfaces as an MxException; any other
            // exception type leaves the web method with errMsg still null and ReturnValue as the
            // caller passed it.
            SearchCatalogAccess oSearchCatalogAccess = oAddressBookMaster.CreateSearchCatalogAccess(sLoginString);

            // This option is set before the read so that the read runs with it. If the two lines
            // were swapped, the list would already be built under the default setting. FieldLabel
            // is still copied below either way, so its contents depend on this flag.
            oSearchCatalogAccess.PopulateFieldLabels = false;

            // The returned list is only read here and never changed. Its indexes match ReturnValue
            // one for one.
            Valraria.Data.SearchCatalogList oSearchCatalogList = oSearchCatalogAccess.ReadOppLastSearchHistory();

            // The caller's array is replaced only at this point. If an MxException is thrown
            // before this line, ReturnValue stays as the caller passed it. If it is thrown inside
            // the loop, ReturnValue is this new array, with entries at and after the failing index
            // still null. An empty history gives a zero-length array and a true result.
            ReturnValue = new SearchCatalog[oSearchCatalogList.Count];

            // The same index i is used to read the source and write the target, so the output
            // order is the library's order.
            for (int i = 0; i < oSearchCatalogList.Count; ++i)
            {
                // The nested members below (Owner, Name and so on) are written through, not
                // assigned. So each entry must be created first, and the new object must already
                // hold those nested members, or the first write throws.
                ReturnValue[i] = new SearchCatalog();
                // Owner, ReadAccess, Name and AssociatedColumnSetup share one shape: text-style
                // fields with character limits and user or group key rules, plus the common
                // option-list, key and label members. A member added to that shape must be added
                // to all four blocks, or it reaches the client with its default value.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = oSearchCatalogList[i].Owner.MustBeUserOrGroupKey;
                // MustBeUserKey is copied as its own flag next to MustBeUserOrGroupKey. Nothing
                // here combines or reconciles the two, so the client receives exactly the pair the
                // source entry holds, even when both are set at once.
                ReturnValue[i].Owner.MustBeUserKey = oSearchCatalogList[i].Owner.MustBeUserKey;
                // The character limits are copied with no check between them or against Value. A
                // minimum of 10 with a maximum of 5 would pass through unchanged, so any
                // enforcement of these limits has to happen wherever the transfer object is read.
                ReturnValue[i].Owner.MaximumCharacters = oSearchCatalogList[i].Owner.MaximumCharacters;
                // MinimumCharacters is copied straight after MaximumCharacters. A zero in the
                // source arrives as zero, and this method gives no special meaning to any value of
                // either limit.
                ReturnValue[i].Owner.MinimumCharacters = oSearchCatalogList[i].Owner.MinimumCharacters;
                // Value is copied after the limits, but that order has no effect. A Value of 40
                // characters with a MaximumCharacters of 30 still reaches the client exactly as
                // the source holds it.
                ReturnValue[i].Owner.Value = oSearchCatalogList[i].Owner.Value;
                // This Key belongs to the Owner field itself and is separate from the
                // catalog-level Key that ends the loop body. Keep the two apart when members are
                // added or renamed, because both are plain assignments and a mix-up would still
                // compile.
                ReturnValue[i].Owner.Key = oSearchCatalogList[i].Owner.Key;
                // OptionListDefined is copied whatever the other option-list members hold. No
                // branch in this loop skips the option-list members when it is false, so every
                // block always sends the full set.
                ReturnValue[i].Owner.OptionListDefined = oSearchCatalogList[i].Owner.OptionListDefined;
                // OptionListExclusive is copied as a separate flag. A source entry with Exclusive
                // set while Defined is clear passes through in that state, because nothing here
                // checks the two against each other.
                ReturnValue[i].Owner.OptionListExclusive = oSearchCatalogList[i].Owner.OptionListExclusive;
                // Mandatory is passed on as data only and is never enforced here. A mandatory
                // field whose Value is missing still gives a true result, because the loop never
                // inspects any value it copies.
                ReturnValue[i].Owner.Mandatory = oSearchCatalogList[i].Owner.Mandatory;
                // OptionListId is copied even when OptionListDefined is false, so the client may
                // see an id next to a flag saying no list is defined.
                ReturnValue[i].Owner.OptionListId = oSearchCatalogList[i].Owner.OptionListId;
                // ResourceId, like OptionListId, is copied with no lookup or translation. This
                // method treats both as values to carry across and never uses them to fetch
                // anything.
                ReturnValue[i].Owner.ResourceId = oSearchCatalogList[i].Owner.ResourceId;
                // Modifiable is reported but not acted on. This web method only reads, so nothing
                // it copies is ever written back through the access object.
                ReturnValue[i].Owner.Modifiable = oSearchCatalogList[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = oSearchCatalogList[i].Owner.FieldLabel;
                // FieldLabel, FieldName and Tag are the last three members of every block in the
                // loop, whether text-style, numeric-style or flag-style. They are the part that
                // all the field shapes in SearchCatalog share here.
                ReturnValue[i].Owner.FieldName = oSearchCatalogList[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = oSearchCatalogList[i].Owner.Tag;
                // ReadAccess is copied with the same members as Owner. The two are kept apart so
                // the client sees them as separate fields.
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = oSearchCatalogList[i].ReadAccess.MustBeUserOrGroupKey;
                // Each copy line reads oSearchCatalogList[i] again instead of holding the entry in
                // a local, so the list indexer runs once per copied member. That is 365 calls for
                // each saved search across all blocks and the four direct assignments, or 1095
                // calls for a history of three entries.
                ReturnValue[i].ReadAccess.MustBeUserKey = oSearchCatalogList[i].ReadAccess.MustBeUserKey;
                // ReadAccess has its own character limits. They are never shared with Owner's,
                // even when the source holds equal values, because each block reads only from its
                // own source field.
                ReturnValue[i].ReadAccess.MaximumCharacters = oSearchCatalogList[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = oSearchCatalogList[i].ReadAccess.MinimumCharacters;
                // As with Owner, the ReadAccess Value is copied raw. Whether that Value meets the
                // user or group key flags copied just above is never checked in this method.
                ReturnValue[i].ReadAccess.Value = oSearchCatalogList[i].ReadAccess.Value;
                // Each line has to name the same field on both sides. Writing ReadAccess on the
                // left and Owner on the right would still compile, since the member names and
                // types match, and would silently send Owner data in the ReadAccess slot.
                ReturnValue[i].ReadAccess.Key = oSearchCatalogList[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = oSearchCatalogList[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = oSearchCatalogList[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = oSearchCatalogList[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = oSearchCatalogList[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = oSearchCatalogList[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = oSearchCatalogList[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = oSearchCatalogList[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = oSearchCatalogList[i].ReadAccess.FieldName;
                // With this Tag line, all fifteen ReadAccess members are copied. The loop then
                // moves on to Name with the same fifteen members in the same order.
                ReturnValue[i].ReadAccess.Tag = oSearchCatalogList[i].ReadAccess.Tag;
                // The Name block repeats the Owner member set exactly, so any change to one block
                // should be made in each of the text-style blocks.
                ReturnValue[i].Name.MustBeUserOrGroupKey = oSearchCatalogList[i].Name.MustBeUserOrGroupKey;
                // All fifteen text-style members are copied for Name, just as for Owner, and no
                // member is skipped because of which field it belongs to. The block is a fixed
                // copy and makes no choice of its own.
                ReturnValue[i].Name.MustBeUserKey = oSearchCatalogList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = oSearchCatalogList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = oSearchCatalogList[i].Name.MinimumCharacters;
                // Name.Value is not trimmed or changed in any way. Leading or trailing spaces held
                // by the source reach the client unchanged.
                ReturnValue[i].Name.Value = oSearchCatalogList[i].Name.Value;
                ReturnValue[i].Name.Key = oSearchCatalogList[i].Name.Key;
                // As in the other blocks, Name's option-list members are copied whether or not a
                // list is defined, so the client always receives all of them for this field.
                ReturnValue[i].Name.OptionListDefined = oSearchCatalogList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = oSearchCatalogList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = oSearchCatalogList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = oSearchCatalogList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = oSearchCatalogList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = oSearchCatalogList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = oSearchCatalogList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = oSearchCatalogList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = oSearchCatalogList[i].Name.Tag;
                // MaximumNumberOfRecords and ModifyCurrentListOption are numeric-style. They carry
                // MinimumValue and MaximumValue instead of character limits and have no user or
                // group key members.
                ReturnValue[i].MaximumNumberOfRecords.Value = oSearchCatalogList[i].MaximumNumberOfRecords.Value;
                // MaximumValue and MinimumValue bound the numeric field, but they are copied with
                // no check that Value lies between them. A Value of 500 with a MaximumValue of 100
                // would be passed on unchanged.
                ReturnValue[i].MaximumNumberOfRecords.MaximumValue = oSearchCatalogList[i].MaximumNumberOfRecords.MaximumValue;
                ReturnValue[i].MaximumNumberOfRecords.MinimumValue = oSearchCatalogList[i].MaximumNumberOfRecords.MinimumValue;
                // The numeric shape has thirteen members instead of fifteen. The two user or group
                // key flags and the two character limits are replaced by the two value bounds, and
                // the members from Key onward match the text-style shape one for one.
                ReturnValue[i].MaximumNumberOfRecords.Key = oSearchCatalogList[i].MaximumNumberOfRecords.Key;
                ReturnValue[i].MaximumNumberOfRecords.OptionListDefined = oSearchCatalogList[i].MaximumNumberOfRecords.OptionListDefined;
                ReturnValue[i].MaximumNumberOfRecords.OptionListExclusive = oSearchCatalogList[i].MaximumNumberOfRecords.OptionListExclusive;
                // Mandatory and Modifiable on this numeric field are carried to the client as
                // data. This method applies neither of them to the copy it makes.
                ReturnValue[i].MaximumNumberOfRecords.Mandatory = oSearchCatalogList[i].MaximumNumberOfRecords.Mandatory;
                // Numeric blocks carry OptionListId as well, so as far as this copy is concerned a
                // numeric field can be tied to an option list. Nothing here prevents that.
                ReturnValue[i].MaximumNumberOfRecords.OptionListId = oSearchCatalogList[i].MaximumNumberOfRecords.OptionListId;
                ReturnValue[i].MaximumNumberOfRecords.ResourceId = oSearchCatalogList[i].MaximumNumberOfRecords.ResourceId;
                ReturnValue[i].MaximumNumberOfRecords.Modifiable = oSearchCatalogList[i].MaximumNumberOfRecords.Modifiable;
                ReturnValue[i].MaximumNumberOfRecords.FieldLabel = oSearchCatalogList[i].MaximumNumberOfRecords.FieldLabel;
                ReturnValue[i].MaximumNumberOfRecords.FieldName = oSearchCatalogList[i].MaximumNumberOfRecords.FieldName;
                // Tag ends the MaximumNumberOfRecords block. The thirteen copies above are its
                // whole member set in this method.
                ReturnValue[i].MaximumNumberOfRecords.Tag = oSearchCatalogList[i].MaximumNumberOfRecords.Tag;
                // This block copies the same numeric-style member set as MaximumNumberOfRecords.
                ReturnValue[i].ModifyCurrentListOption.Value = oSearchCatalogList[i].ModifyCurrentListOption.Value;
                // ModifyCurrentListOption has the same thirteen members, copied in the same order.
                // The two numeric blocks differ only in which field they name on both sides.
                ReturnValue[i].ModifyCurrentListOption.MaximumValue = oSearchCatalogList[i].ModifyCurrentListOption.MaximumValue;
                ReturnValue[i].ModifyCurrentListOption.MinimumValue = oSearchCatalogList[i].ModifyCurrentListOption.MinimumValue;
                // Nothing links this option to MaximumNumberOfRecords here. Each numeric block is
                // copied on its own, so changing how one is copied does not touch the other.
                ReturnValue[i].ModifyCurrentListOption.Key = oSearchCatalogList[i].ModifyCurrentListOption.Key;
                ReturnValue[i].ModifyCurrentListOption.OptionListDefined = oSearchCatalogList[i].ModifyCurrentListOption.OptionListDefined;
                ReturnValue[i].ModifyCurrentListOption.OptionListExclusive = oSearchCatalogList[i].ModifyCurrentListOption.OptionListExclusive;
                ReturnValue[i].ModifyCurrentListOption.Mandatory = oSearchCatalogList[i].ModifyCurrentListOption.Mandatory;
                ReturnValue[i].ModifyCurrentListOption.OptionListId = oSearchCatalogList[i].ModifyCurrentListOption.OptionListId;
                ReturnValue[i].ModifyCurrentListOption.ResourceId = oSearchCatalogList[i].ModifyCurrentListOption.ResourceId;
                // Modifiable for this option is copied like every other flag. This read-only
                // method never changes the option itself.
                ReturnValue[i].ModifyCurrentListOption.Modifiable = oSearchCatalogList[i].ModifyCurrentListOption.Modifiable;
                ReturnValue[i].ModifyCurrentListOption.FieldLabel = oSearchCatalogList[i].ModifyCurrentListOption.FieldLabel;
                ReturnValue[i].ModifyCurrentListOption.FieldName = oSearchCatalogList[i].ModifyCurrentListOption.FieldName;
                ReturnValue[i].ModifyCurrentListOption.Tag = oSearchCatalogList[i].ModifyCurrentListOption.Tag;
                // From here to the CS case blocks, each Property entry is a flag-style field. It
                // copies only Value and the common option-list, key, label and tag members, with
                // no limits. The library type of each is assumed to match its transfer counterpart
                // member for member.
                ReturnValue[i].PropertyAbEntryOr.Value = oSearchCatalogList[i].PropertyAbEntryOr.Value;
                // Each flag-style block has eleven members, the numeric shape without its two
                // value bounds. With 25 such blocks, they account for 275 of the 365 member copies
                // made for each saved search.
                ReturnValue[i].PropertyAbEntryOr.Key = oSearchCatalogList[i].PropertyAbEntryOr.Key;
                ReturnValue[i].PropertyAbEntryOr.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryOr.OptionListDefined;
                ReturnValue[i].PropertyAbEntryOr.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryOr.OptionListExclusive;
                // Or, PromptValues and the entry-type flags below are copied independently. No
                // relation among LeadsOnly, NotLeadsOnly and MyLeadsOnly, or any other pair, is
                // checked here, so any combination of their values passes through as it is.
                ReturnValue[i].PropertyAbEntryOr.Mandatory = oSearchCatalogList[i].PropertyAbEntryOr.Mandatory;
                ReturnValue[i].PropertyAbEntryOr.OptionListId = oSearchCatalogList[i].PropertyAbEntryOr.OptionListId;
                ReturnValue[i].PropertyAbEntryOr.ResourceId = oSearchCatalogList[i].PropertyAbEntryOr.ResourceId;
                ReturnValue[i].PropertyAbEntryOr.Modifiable = oSearchCatalogList[i].PropertyAbEntryOr.Modifiable;
                ReturnValue[i].PropertyAbEntryOr.FieldLabel = oSearchCatalogList[i].PropertyAbEntryOr.FieldLabel;
                ReturnValue[i].PropertyAbEntryOr.FieldName = oSearchCatalogList[i].PropertyAbEntryOr.FieldName;
                // Tag ends the address book Or block. The next eleven lines repeat the same member
                // list for PromptValues.
                ReturnValue[i].PropertyAbEntryOr.Tag = oSearchCatalogList[i].PropertyAbEntryOr.Tag;
                // The address book group starts with an Or entry followed by PromptValues, the
                // same way the opportunity, campaign and CS case groups do further down.
                ReturnValue[i].PropertyAbEntryPromptValues.Value = oSearchCatalogList[i].PropertyAbEntryPromptValues.Value;
                ReturnValue[i].PropertyAbEntryPromptValues.Key = oSearchCatalogList[i].PropertyAbEntryPromptValues.Key;
                ReturnValue[i].PropertyAbEntryPromptValues.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryPromptValues.OptionListDefined;
                ReturnValue[i].PropertyAbEntryPromptValues.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryPromptValues.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryPromptValues.Mandatory = oSearchCatalogList[i].PropertyAbEntryPromptValues.Mandatory;
                ReturnValue[i].PropertyAbEntryPromptValues.OptionListId = oSearchCatalogList[i].PropertyAbEntryPromptValues.OptionListId;
                ReturnValue[i].PropertyAbEntryPromptValues.ResourceId = oSearchCatalogList[i].PropertyAbEntryPromptValues.ResourceId;
                ReturnValue[i].PropertyAbEntryPromptValues.Modifiable = oSearchCatalogList[i].PropertyAbEntryPromptValues.Modifiable;
                ReturnValue[i].PropertyAbEntryPromptValues.FieldLabel = oSearchCatalogList[i].PropertyAbEntryPromptValues.FieldLabel;
                ReturnValue[i].PropertyAbEntryPromptValues.FieldName = oSearchCatalogList[i].PropertyAbEntryPromptValues.FieldName;
                ReturnValue[i].PropertyAbEntryPromptValues.Tag = oSearchCatalogList[i].PropertyAbEntryPromptValues.Tag;
                // Contact, Individual and Company use the same eleven-member copy, each read from
                // the same-named source member. A name that existed on only one of the two types
                // would stop the build, not fail at run time.
                ReturnValue[i].PropertyAbEntryContact.Value = oSearchCatalogList[i].PropertyAbEntryContact.Value;
                ReturnValue[i].PropertyAbEntryContact.Key = oSearchCatalogList[i].PropertyAbEntryContact.Key;
                ReturnValue[i].PropertyAbEntryContact.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryContact.OptionListDefined;
                ReturnValue[i].PropertyAbEntryContact.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryContact.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryContact.Mandatory = oSearchCatalogList[i].PropertyAbEntryContact.Mandatory;
                ReturnValue[i].PropertyAbEntryContact.OptionListId = oSearchCatalogList[i].PropertyAbEntryContact.OptionListId;
                ReturnValue[i].PropertyAbEntryContact.ResourceId = oSearchCatalogList[i].PropertyAbEntryContact.ResourceId;
                ReturnValue[i].PropertyAbEntryContact.Modifiable = oSearchCatalogList[i].PropertyAbEntryContact.Modifiable;
                ReturnValue[i].PropertyAbEntryContact.FieldLabel = oSearchCatalogList[i].PropertyAbEntryContact.FieldLabel;
                ReturnValue[i].PropertyAbEntryContact.FieldName = oSearchCatalogList[i].PropertyAbEntryContact.FieldName;
                ReturnValue[i].PropertyAbEntryContact.Tag = oSearchCatalogList[i].PropertyAbEntryContact.Tag;
                ReturnValue[i].PropertyAbEntryIndividual.Value = oSearchCatalogList[i].PropertyAbEntryIndividual.Value;
                ReturnValue[i].PropertyAbEntryIndividual.Key = oSearchCatalogList[i].PropertyAbEntryIndividual.Key;
                ReturnValue[i].PropertyAbEntryIndividual.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryIndividual.OptionListDefined;
                ReturnValue[i].PropertyAbEntryIndividual.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryIndividual.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryIndividual.Mandatory = oSearchCatalogList[i].PropertyAbEntryIndividual.Mandatory;
                ReturnValue[i].PropertyAbEntryIndividual.OptionListId = oSearchCatalogList[i].PropertyAbEntryIndividual.OptionListId;
                ReturnValue[i].PropertyAbEntryIndividual.ResourceId = oSearchCatalogList[i].PropertyAbEntryIndividual.ResourceId;
                ReturnValue[i].PropertyAbEntryIndividual.Modifiable = oSearchCatalogList[i].PropertyAbEntryIndividual.Modifiable;
                ReturnValue[i].PropertyAbEntryIndividual.FieldLabel = oSearchCatalogList[i].PropertyAbEntryIndividual.FieldLabel;
                ReturnValue[i].PropertyAbEntryIndividual.FieldName = oSearchCatalogList[i].PropertyAbEntryIndividual.FieldName;
                ReturnValue[i].PropertyAbEntryIndividual.Tag = oSearchCatalogList[i].PropertyAbEntryIndividual.Tag;
                // Company is copied in full even when its Value is the default, because the loop
                // never tests a value before copying it.
                ReturnValue[i].PropertyAbEntryCompany.Value = oSearchCatalogList[i].PropertyAbEntryCompany.Value;
                ReturnValue[i].PropertyAbEntryCompany.Key = oSearchCatalogList[i].PropertyAbEntryCompany.Key;
                ReturnValue[i].PropertyAbEntryCompany.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryCompany.OptionListDefined;
                ReturnValue[i].PropertyAbEntryCompany.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryCompany.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryCompany.Mandatory = oSearchCatalogList[i].PropertyAbEntryCompany.Mandatory;
                ReturnValue[i].PropertyAbEntryCompany.OptionListId = oSearchCatalogList[i].PropertyAbEntryCompany.OptionListId;
                ReturnValue[i].PropertyAbEntryCompany.ResourceId = oSearchCatalogList[i].PropertyAbEntryCompany.ResourceId;
                ReturnValue[i].PropertyAbEntryCompany.Modifiable = oSearchCatalogList[i].PropertyAbEntryCompany.Modifiable;
                ReturnValue[i].PropertyAbEntryCompany.FieldLabel = oSearchCatalogList[i].PropertyAbEntryCompany.FieldLabel;
                ReturnValue[i].PropertyAbEntryCompany.FieldName = oSearchCatalogList[i].PropertyAbEntryCompany.FieldName;
                ReturnValue[i].PropertyAbEntryCompany.Tag = oSearchCatalogList[i].PropertyAbEntryCompany.Tag;
                // NotLeadsOnly, LeadsOnly and MyLeadsOnly complete the address book group, which
                // has eight flag blocks in all.
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Value = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.Value;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Key = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.Key;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.OptionListDefined;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Mandatory = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.Mandatory;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListId = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.OptionListId;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.ResourceId = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.ResourceId;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Modifiable = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.Modifiable;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.FieldLabel = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.FieldLabel;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.FieldName = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.FieldName;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Tag = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.Tag;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Value = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.Value;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Key = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.Key;
                ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.OptionListDefined;
                ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Mandatory = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.Mandatory;
                ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListId = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.OptionListId;
                ReturnValue[i].PropertyAbEntryLeadsOnly.ResourceId = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.ResourceId;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Modifiable = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.Modifiable;
                ReturnValue[i].PropertyAbEntryLeadsOnly.FieldLabel = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.FieldLabel;
                ReturnValue[i].PropertyAbEntryLeadsOnly.FieldName = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.FieldName;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Tag = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.Tag;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Value = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.Value;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Key = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.Key;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.OptionListDefined;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Mandatory = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.Mandatory;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListId = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.OptionListId;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.ResourceId = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.ResourceId;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Modifiable = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.Modifiable;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.FieldLabel = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.FieldLabel;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.FieldName = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.FieldName;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Tag = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.Tag;
                // The opportunity filter flags follow the same flag-style pattern as the address
                // book entry flags above.
                ReturnValue[i].PropertyOpportunityOr.Value = oSearchCatalogList[i].PropertyOpportunityOr.Value;
                // The opportunity group has eight flag blocks: Or, PromptValues, and then six
                // status entries from New through Suspended.
                ReturnValue[i].PropertyOpportunityOr.Key = oSearchCatalogList[i].PropertyOpportunityOr.Key;
                ReturnValue[i].PropertyOpportunityOr.OptionListDefined = oSearchCatalogList[i].PropertyOpportunityOr.OptionListDefined;
                ReturnValue[i].PropertyOpportunityOr.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunityOr.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityOr.Mandatory = oSearchCatalogList[i].PropertyOpportunityOr.Mandatory;
                ReturnValue[i].PropertyOpportunityOr.OptionListId = oSearchCatalogList[i].PropertyOpportunityOr.OptionListId;
                // The opportunity Or block is copied member for member like the address book Or
                // block, but it reads and writes the opportunity member on both sides.
                ReturnValue[i].PropertyOpportunityOr.ResourceId = oSearchCatalogList[i].PropertyOpportunityOr.ResourceId;
                ReturnValue[i].PropertyOpportunityOr.Modifiable = oSearchCatalogList[i].PropertyOpportunityOr.Modifiable;
                ReturnValue[i].PropertyOpportunityOr.FieldLabel = oSearchCatalogList[i].PropertyOpportunityOr.FieldLabel;
                ReturnValue[i].PropertyOpportunityOr.FieldName = oSearchCatalogList[i].PropertyOpportunityOr.FieldName;
                ReturnValue[i].PropertyOpportunityOr.Tag = oSearchCatalogList[i].PropertyOpportunityOr.Tag;
                ReturnValue[i].PropertyOpportunityPromptValues.Value = oSearchCatalogList[i].PropertyOpportunityPromptValues.Value;
                ReturnValue[i].PropertyOpportunityPromptValues.Key = oSearchCatalogList[i].PropertyOpportunityPromptValues.Key;
                ReturnValue[i].PropertyOpportunityPromptValues.OptionListDefined = oSearchCatalogList[i].PropertyOpportunityPromptValues.OptionListDefined;
                ReturnValue[i].PropertyOpportunityPromptValues.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunityPromptValues.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityPromptValues.Mandatory = oSearchCatalogList[i].PropertyOpportunityPromptValues.Mandatory;
                ReturnValue[i].PropertyOpportunityPromptValues.OptionListId = oSearchCatalogList[i].PropertyOpportunityPromptValues.OptionListId;
                ReturnValue[i].PropertyOpportunityPromptValues.ResourceId = oSearchCatalogList[i].PropertyOpportunityPromptValues.ResourceId;
                ReturnValue[i].PropertyOpportunityPromptValues.Modifiable = oSearchCatalogList[i].PropertyOpportunityPromptValues.Modifiable;
                ReturnValue[i].PropertyOpportunityPromptValues.FieldLabel = oSearchCatalogList[i].PropertyOpportunityPromptValues.FieldLabel;
                ReturnValue[i].PropertyOpportunityPromptValues.FieldName = oSearchCatalogList[i].PropertyOpportunityPromptValues.FieldName;
                ReturnValue[i].PropertyOpportunityPromptValues.Tag = oSearchCatalogList[i].PropertyOpportunityPromptValues.Tag;
                // The six opportunity status flags are copied in the order New, InProgress, Won,
                // Lost, Abandoned, Suspended. That order is only how the lines are written, since
                // each assignment stands alone.
                ReturnValue[i].PropertyOpportunityNew.Value = oSearchCatalogList[i].PropertyOpportunityNew.Value;
                ReturnValue[i].PropertyOpportunityNew.Key = oSearchCatalogList[i].PropertyOpportunityNew.Key;
                ReturnValue[i].PropertyOpportunityNew.OptionListDefined = oSearchCatalogList[i].PropertyOpportunityNew.OptionListDefined;
                ReturnValue[i].PropertyOpportunityNew.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunityNew.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityNew.Mandatory = oSearchCatalogList[i].PropertyOpportunityNew.Mandatory;
                ReturnValue[i].PropertyOpportunityNew.OptionListId = oSearchCatalogList[i].PropertyOpportunityNew.OptionListId;
                ReturnValue[i].PropertyOpportunityNew.ResourceId = oSearchCatalogList[i].PropertyOpportunityNew.ResourceId;
                ReturnValue[i].PropertyOpportunityNew.Modifiable = oSearchCatalogList[i].PropertyOpportunityNew.Modifiable;
                ReturnValue[i].PropertyOpportunityNew.FieldLabel = oSearchCatalogList[i].PropertyOpportunityNew.FieldLabel;
                ReturnValue[i].PropertyOpportunityNew.FieldName = oSearchCatalogList[i].PropertyOpportunityNew.FieldName;
                ReturnValue[i].PropertyOpportunityNew.Tag = oSearchCatalogList[i].PropertyOpportunityNew.Tag;
                // InProgress is copied here for opportunities and again further down for
                // campaigns. The two are separate members and are never read from one another.
                ReturnValue[i].PropertyOpportunityInProgress.Value = oSearchCatalogList[i].PropertyOpportunityInProgress.Value;
                ReturnValue[i].PropertyOpportunityInProgress.Key = oSearchCatalogList[i].PropertyOpportunityInProgress.Key;
                ReturnValue[i].PropertyOpportunityInProgress.OptionListDefined = oSearchCatalogList[i].PropertyOpportunityInProgress.OptionListDefined;
                ReturnValue[i].PropertyOpportunityInProgress.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunityInProgress.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityInProgress.Mandatory = oSearchCatalogList[i].PropertyOpportunityInProgress.Mandatory;
                ReturnValue[i].PropertyOpportunityInProgress.OptionListId = oSearchCatalogList[i].PropertyOpportunityInProgress.OptionListId;
                ReturnValue[i].PropertyOpportunityInProgress.ResourceId = oSearchCatalogList[i].PropertyOpportunityInProgress.ResourceId;
                ReturnValue[i].PropertyOpportunityInProgress.Modifiable = oSearchCatalogList[i].PropertyOpportunityInProgress.Modifiable;
                ReturnValue[i].PropertyOpportunityInProgress.FieldLabel = oSearchCatalogList[i].PropertyOpportunityInProgress.FieldLabel;
                ReturnValue[i].PropertyOpportunityInProgress.FieldName = oSearchCatalogList[i].PropertyOpportunityInProgress.FieldName;
                ReturnValue[i].PropertyOpportunityInProgress.Tag = oSearchCatalogList[i].PropertyOpportunityInProgress.Tag;
                ReturnValue[i].PropertyOpportunityWon.Value = oSearchCatalogList[i].PropertyOpportunityWon.Value;
                ReturnValue[i].PropertyOpportunityWon.Key = oSearchCatalogList[i].PropertyOpportunityWon.Key;
                ReturnValue[i].PropertyOpportunityWon.OptionListDefined = oSearchCatalogList[i].PropertyOpportunityWon.OptionListDefined;
                ReturnValue[i].PropertyOpportunityWon.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunityWon.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityWon.Mandatory = oSearchCatalogList[i].PropertyOpportunityWon.Mandatory;
                ReturnValue[i].PropertyOpportunityWon.OptionListId = oSearchCatalogList[i].PropertyOpportunityWon.OptionListId;
                ReturnValue[i].PropertyOpportunityWon.ResourceId = oSearchCatalogList[i].PropertyOpportunityWon.ResourceId;
                ReturnValue[i].PropertyOpportunityWon.Modifiable = oSearchCatalogList[i].PropertyOpportunityWon.Modifiable;
                ReturnValue[i].PropertyOpportunityWon.FieldLabel = oSearchCatalogList[i].PropertyOpportunityWon.FieldLabel;
                ReturnValue[i].PropertyOpportunityWon.FieldName = oSearchCatalogList[i].PropertyOpportunityWon.FieldName;
                ReturnValue[i].PropertyOpportunityWon.Tag = oSearchCatalogList[i].PropertyOpportunityWon.Tag;
                // Won and Lost appear only in the opportunity group among the flags this loop
                // copies.
                ReturnValue[i].PropertyOpportunityLost.Value = oSearchCatalogList[i].PropertyOpportunityLost.Value;
                ReturnValue[i].PropertyOpportunityLost.Key = oSearchCatalogList[i].PropertyOpportunityLost.Key;
                ReturnValue[i].PropertyOpportunityLost.OptionListDefined = oSearchCatalogList[i].PropertyOpportunityLost.OptionListDefined;
                ReturnValue[i].PropertyOpportunityLost.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunityLost.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityLost.Mandatory = oSearchCatalogList[i].PropertyOpportunityLost.Mandatory;
                ReturnValue[i].PropertyOpportunityLost.OptionListId = oSearchCatalogList[i].PropertyOpportunityLost.OptionListId;
                ReturnValue[i].PropertyOpportunityLost.ResourceId = oSearchCatalogList[i].PropertyOpportunityLost.ResourceId;
                ReturnValue[i].PropertyOpportunityLost.Modifiable = oSearchCatalogList[i].PropertyOpportunityLost.Modifiable;
                ReturnValue[i].PropertyOpportunityLost.FieldLabel = oSearchCatalogList[i].PropertyOpportunityLost.FieldLabel;
                ReturnValue[i].PropertyOpportunityLost.FieldName = oSearchCatalogList[i].PropertyOpportunityLost.FieldName;
                ReturnValue[i].PropertyOpportunityLost.Tag = oSearchCatalogList[i].PropertyOpportunityLost.Tag;
                ReturnValue[i].PropertyOpportunityAbandoned.Value = oSearchCatalogList[i].PropertyOpportunityAbandoned.Value;
                ReturnValue[i].PropertyOpportunityAbandoned.Key = oSearchCatalogList[i].PropertyOpportunityAbandoned.Key;
                ReturnValue[i].PropertyOpportunityAbandoned.OptionListDefined = oSearchCatalogList[i].PropertyOpportunityAbandoned.OptionListDefined;
                ReturnValue[i].PropertyOpportunityAbandoned.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunityAbandoned.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityAbandoned.Mandatory = oSearchCatalogList[i].PropertyOpportunityAbandoned.Mandatory;
                ReturnValue[i].PropertyOpportunityAbandoned.OptionListId = oSearchCatalogList[i].PropertyOpportunityAbandoned.OptionListId;
                ReturnValue[i].PropertyOpportunityAbandoned.ResourceId = oSearchCatalogList[i].PropertyOpportunityAbandoned.ResourceId;
                ReturnValue[i].PropertyOpportunityAbandoned.Modifiable = oSearchCatalogList[i].PropertyOpportunityAbandoned.Modifiable;
                ReturnValue[i].PropertyOpportunityAbandoned.FieldLabel = oSearchCatalogList[i].PropertyOpportunityAbandoned.FieldLabel;
                ReturnValue[i].PropertyOpportunityAbandoned.FieldName = oSearchCatalogList[i].PropertyOpportunityAbandoned.FieldName;
                ReturnValue[i].PropertyOpportunityAbandoned.Tag = oSearchCatalogList[i].PropertyOpportunityAbandoned.Tag;
                // Suspended closes the opportunity statuses. The campaign group below ends with a
                // Suspended entry of its own, read from its own source member.
                ReturnValue[i].PropertyOpportunitySuspended.Value = oSearchCatalogList[i].PropertyOpportunitySuspended.Value;
                ReturnValue[i].PropertyOpportunitySuspended.Key = oSearchCatalogList[i].PropertyOpportunitySuspended.Key;
                ReturnValue[i].PropertyOpportunitySuspended.OptionListDefined = oSearchCatalogList[i].PropertyOpportunitySuspended.OptionListDefined;
                ReturnValue[i].PropertyOpportunitySuspended.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunitySuspended.OptionListExclusive;
                ReturnValue[i].PropertyOpportunitySuspended.Mandatory = oSearchCatalogList[i].PropertyOpportunitySuspended.Mandatory;
                ReturnValue[i].PropertyOpportunitySuspended.OptionListId = oSearchCatalogList[i].PropertyOpportunitySuspended.OptionListId;
                ReturnValue[i].PropertyOpportunitySuspended.ResourceId = oSearchCatalogList[i].PropertyOpportunitySuspended.ResourceId;
                ReturnValue[i].PropertyOpportunitySuspended.Modifiable = oSearchCatalogList[i].PropertyOpportunitySuspended.Modifiable;
                ReturnValue[i].PropertyOpportunitySuspended.FieldLabel = oSearchCatalogList[i].PropertyOpportunitySuspended.FieldLabel;
                ReturnValue[i].PropertyOpportunitySuspended.FieldName = oSearchCatalogList[i].PropertyOpportunitySuspended.FieldName;
                ReturnValue[i].PropertyOpportunitySuspended.Tag = oSearchCatalogList[i].PropertyOpportunitySuspended.Tag;
                // The campaign filter flags use the same flag-style pattern.
                ReturnValue[i].PropertyCampaignOr.Value = oSearchCatalogList[i].PropertyCampaignOr.Value;
                // The campaign group has seven flag blocks: Or, PromptValues and five statuses. It
                // has Completed where the opportunity group has Won and Lost, so a block copied
                // from one group into the other needs its member names changed.
                ReturnValue[i].PropertyCampaignOr.Key = oSearchCatalogList[i].PropertyCampaignOr.Key;
                ReturnValue[i].PropertyCampaignOr.OptionListDefined = oSearchCatalogList[i].PropertyCampaignOr.OptionListDefined;
                ReturnValue[i].PropertyCampaignOr.OptionListExclusive = oSearchCatalogList[i].PropertyCampaignOr.OptionListExclusive;
                ReturnValue[i].PropertyCampaignOr.Mandatory = oSearchCatalogList[i].PropertyCampaignOr.Mandatory;
                ReturnValue[i].PropertyCampaignOr.OptionListId = oSearchCatalogList[i].PropertyCampaignOr.OptionListId;
                ReturnValue[i].PropertyCampaignOr.ResourceId = oSearchCatalogList[i].PropertyCampaignOr.ResourceId;
                ReturnValue[i].PropertyCampaignOr.Modifiable = oSearchCatalogList[i].PropertyCampaignOr.Modifiable;
                ReturnValue[i].PropertyCampaignOr.FieldLabel = oSearchCatalogList[i].PropertyCampaignOr.FieldLabel;
                ReturnValue[i].PropertyCampaignOr.FieldName = oSearchCatalogList[i].PropertyCampaignOr.FieldName;
                ReturnValue[i].PropertyCampaignOr.Tag = oSearchCatalogList[i].PropertyCampaignOr.Tag;
                ReturnValue[i].PropertyCampaignPromptValues.Value = oSearchCatalogList[i].PropertyCampaignPromptValues.Value;
                ReturnValue[i].PropertyCampaignPromptValues.Key = oSearchCatalogList[i].PropertyCampaignPromptValues.Key;
                ReturnValue[i].PropertyCampaignPromptValues.OptionListDefined = oSearchCatalogList[i].PropertyCampaignPromptValues.OptionListDefined;
                ReturnValue[i].PropertyCampaignPromptValues.OptionListExclusive = oSearchCatalogList[i].PropertyCampaignPromptValues.OptionListExclusive;
                ReturnValue[i].PropertyCampaignPromptValues.Mandatory = oSearchCatalogList[i].PropertyCampaignPromptValues.Mandatory;
                ReturnValue[i].PropertyCampaignPromptValues.OptionListId = oSearchCatalogList[i].PropertyCampaignPromptValues.OptionListId;
                ReturnValue[i].PropertyCampaignPromptValues.ResourceId = oSearchCatalogList[i].PropertyCampaignPromptValues.ResourceId;
                ReturnValue[i].PropertyCampaignPromptValues.Modifiable = oSearchCatalogList[i].PropertyCampaignPromptValues.Modifiable;
                ReturnValue[i].PropertyCampaignPromptValues.FieldLabel = oSearchCatalogList[i].PropertyCampaignPromptValues.FieldLabel;
                ReturnValue[i].PropertyCampaignPromptValues.FieldName = oSearchCatalogList[i].PropertyCampaignPromptValues.FieldName;
                ReturnValue[i].PropertyCampaignPromptValues.Tag = oSearchCatalogList[i].PropertyCampaignPromptValues.Tag;
                // Campaign New and InProgress share names with opportunity entries, but they are
                // read from the campaign members, so the two groups stay separate in the output.
                ReturnValue[i].PropertyCampaignNew.Value = oSearchCatalogList[i].PropertyCampaignNew.Value;
                ReturnValue[i].PropertyCampaignNew.Key = oSearchCatalogList[i].PropertyCampaignNew.Key;
                ReturnValue[i].PropertyCampaignNew.OptionListDefined = oSearchCatalogList[i].PropertyCampaignNew.OptionListDefined;
                ReturnValue[i].PropertyCampaignNew.OptionListExclusive = oSearchCatalogList[i].PropertyCampaignNew.OptionListExclusive;
                ReturnValue[i].PropertyCampaignNew.Mandatory = oSearchCatalogList[i].PropertyCampaignNew.Mandatory;
                ReturnValue[i].PropertyCampaignNew.OptionListId = oSearchCatalogList[i].PropertyCampaignNew.OptionListId;
                ReturnValue[i].PropertyCampaignNew.ResourceId = oSearchCatalogList[i].PropertyCampaignNew.ResourceId;
                ReturnValue[i].PropertyCampaignNew.Modifiable = oSearchCatalogList[i].PropertyCampaignNew.Modifiable;
                ReturnValue[i].PropertyCampaignNew.FieldLabel = oSearchCatalogList[i].PropertyCampaignNew.FieldLabel;
                ReturnValue[i].PropertyCampaignNew.FieldName = oSearchCatalogList[i].PropertyCampaignNew.FieldName;
                ReturnValue[i].PropertyCampaignNew.Tag = oSearchCatalogList[i].PropertyCampaignNew.Tag;
                ReturnValue[i].PropertyCampaignInProgress.Value = oSearchCatalogList[i].PropertyCampaignInProgress.Value;
                ReturnValue[i].PropertyCampaignInProgress.Key = oSearchCatalogList[i].PropertyCampaignInProgress.Key;
                ReturnValue[i].PropertyCampaignInProgress.OptionListDefined = oSearchCatalogList[i].PropertyCampaignInProgress.OptionListDefined;
                ReturnValue[i].PropertyCampaignInProgress.OptionListExclusive = oSearchCatalogList[i].PropertyCampaignInProgress.OptionListExclusive;
                ReturnValue[i].PropertyCampaignInProgress.Mandatory = oSearchCatalogList[i].PropertyCampaignInProgress.Mandatory;
                ReturnValue[i].PropertyCampaignInProgress.OptionListId = oSearchCatalogList[i].PropertyCampaignInProgress.OptionListId;
                ReturnValue[i].PropertyCampaignInProgress.ResourceId = oSearchCatalogList[i].PropertyCampaignInProgress.ResourceId;
                ReturnValue[i].PropertyCampaignInProgress.Modifiable = oSearchCatalogList[i].PropertyCampaignInProgress.Modifiable;
                ReturnValue[i].PropertyCampaignInProgress.FieldLabel = oSearchCatalogList[i].PropertyCampaignInProgress.FieldLabel;
                ReturnValue[i].PropertyCampaignInProgress.FieldName = oSearchCatalogList[i].PropertyCampaignInProgress.FieldName;
                ReturnValue[i].PropertyCampaignInProgress.Tag = oSearchCatalogList[i].PropertyCampaignInProgress.Tag;
                // Completed appears only in the campaign group. Adding a status to one group here
                // says nothing about whether the other groups have that member.
                ReturnValue[i].PropertyCampaignCompleted.Value = oSearchCatalogList[i].PropertyCampaignCompleted.Value;
                ReturnValue[i].PropertyCampaignCompleted.Key = oSearchCatalogList[i].PropertyCampaignCompleted.Key;
                ReturnValue[i].PropertyCampaignCompleted.OptionListDefined = oSearchCatalogList[i].PropertyCampaignCompleted.OptionListDefined;
                ReturnValue[i].PropertyCampaignCompleted.OptionListExclusive = oSearchCatalogList[i].PropertyCampaignCompleted.OptionListExclusive;
                ReturnValue[i].PropertyCampaignCompleted.Mandatory = oSearchCatalogList[i].PropertyCampaignCompleted.Mandatory;
                ReturnValue[i].PropertyCampaignCompleted.OptionListId = oSearchCatalogList[i].PropertyCampaignCompleted.OptionListId;
                ReturnValue[i].PropertyCampaignCompleted.ResourceId = oSearchCatalogList[i].PropertyCampaignCompleted.ResourceId;
                ReturnValue[i].PropertyCampaignCompleted.Modifiable = oSearchCatalogList[i].PropertyCampaignCompleted.Modifiable;
                ReturnValue[i].PropertyCampaignCompleted.FieldLabel = oSearchCatalogList[i].PropertyCampaignCompleted.FieldLabel;
                ReturnValue[i].PropertyCampaignCompleted.FieldName = oSearchCatalogList[i].PropertyCampaignCompleted.FieldName;
                ReturnValue[i].PropertyCampaignCompleted.Tag = oSearchCatalogList[i].PropertyCampaignCompleted.Tag;
                ReturnValue[i].PropertyCampaignAbandoned.Value = oSearchCatalogList[i].PropertyCampaignAbandoned.Value;
                ReturnValue[i].PropertyCampaignAbandoned.Key = oSearchCatalogList[i].PropertyCampaignAbandoned.Key;
                ReturnValue[i].PropertyCampaignAbandoned.OptionListDefined = oSearchCatalogList[i].PropertyCampaignAbandoned.OptionListDefined;
                ReturnValue[i].PropertyCampaignAbandoned.OptionListExclusive = oSearchCatalogList[i].PropertyCampaignAbandoned.OptionListExclusive;
                ReturnValue[i].PropertyCampaignAbandoned.Mandatory = oSearchCatalogList[i].PropertyCampaignAbandoned.Mandatory;
                ReturnValue[i].PropertyCampaignAbandoned.OptionListId = oSearchCatalogList[i].PropertyCampaignAbandoned.OptionListId;
                ReturnValue[i].PropertyCampaignAbandoned.ResourceId = oSearchCatalogList[i].PropertyCampaignAbandoned.ResourceId;
                ReturnValue[i].PropertyCampaignAbandoned.Modifiable = oSearchCatalogList[i].PropertyCampaignAbandoned.Modifiable;
                ReturnValue[i].PropertyCampaignAbandoned.FieldLabel = oSearchCatalogList[i].PropertyCampaignAbandoned.FieldLabel;
                ReturnValue[i].PropertyCampaignAbandoned.FieldName = oSearchCatalogList[i].PropertyCampaignAbandoned.FieldName;
                ReturnValue[i].PropertyCampaignAbandoned.Tag = oSearchCatalogList[i].PropertyCampaignAbandoned.Tag;
                // Suspended is the last campaign status. The CS case group that follows has no
                // status entries to copy.
                ReturnValue[i].PropertyCampaignSuspended.Value = oSearchCatalogList[i].PropertyCampaignSuspended.Value;
                ReturnValue[i].PropertyCampaignSuspended.Key = oSearchCatalogList[i].PropertyCampaignSuspended.Key;
                ReturnValue[i].PropertyCampaignSuspended.OptionListDefined = oSearchCatalogList[i].PropertyCampaignSuspended.OptionListDefined;
                ReturnValue[i].PropertyCampaignSuspended.OptionListExclusive = oSearchCatalogList[i].PropertyCampaignSuspended.OptionListExclusive;
                ReturnValue[i].PropertyCampaignSuspended.Mandatory = oSearchCatalogList[i].PropertyCampaignSuspended.Mandatory;
                ReturnValue[i].PropertyCampaignSuspended.OptionListId = oSearchCatalogList[i].PropertyCampaignSuspended.OptionListId;
                ReturnValue[i].PropertyCampaignSuspended.ResourceId = oSearchCatalogList[i].PropertyCampaignSuspended.ResourceId;
                ReturnValue[i].PropertyCampaignSuspended.Modifiable = oSearchCatalogList[i].PropertyCampaignSuspended.Modifiable;
                ReturnValue[i].PropertyCampaignSuspended.FieldLabel = oSearchCatalogList[i].PropertyCampaignSuspended.FieldLabel;
                ReturnValue[i].PropertyCampaignSuspended.FieldName = oSearchCatalogList[i].PropertyCampaignSuspended.FieldName;
                ReturnValue[i].PropertyCampaignSuspended.Tag = oSearchCatalogList[i].PropertyCampaignSuspended.Tag;
                // The CS case filter flags are the last flag-style blocks. The opportunity,
                // campaign and CS case groups each have an Or entry and a PromptValues entry, and
                // the status entries vary by group.
                ReturnValue[i].PropertyCSCaseOr.Value = oSearchCatalogList[i].PropertyCSCaseOr.Value;
                // The CS case group ends after its Or and PromptValues blocks. No status flags are
                // copied for it at all.
                ReturnValue[i].PropertyCSCaseOr.Key = oSearchCatalogList[i].PropertyCSCaseOr.Key;
                ReturnValue[i].PropertyCSCaseOr.OptionListDefined = oSearchCatalogList[i].PropertyCSCaseOr.OptionListDefined;
                ReturnValue[i].PropertyCSCaseOr.OptionListExclusive = oSearchCatalogList[i].PropertyCSCaseOr.OptionListExclusive;
                ReturnValue[i].PropertyCSCaseOr.Mandatory = oSearchCatalogList[i].PropertyCSCaseOr.Mandatory;
                ReturnValue[i].PropertyCSCaseOr.OptionListId = oSearchCatalogList[i].PropertyCSCaseOr.OptionListId;
                ReturnValue[i].PropertyCSCaseOr.ResourceId = oSearchCatalogList[i].PropertyCSCaseOr.ResourceId;
                ReturnValue[i].PropertyCSCaseOr.Modifiable = oSearchCatalogList[i].PropertyCSCaseOr.Modifiable;
                ReturnValue[i].PropertyCSCaseOr.FieldLabel = oSearchCatalogList[i].PropertyCSCaseOr.FieldLabel;
                ReturnValue[i].PropertyCSCaseOr.FieldName = oSearchCatalogList[i].PropertyCSCaseOr.FieldName;
                ReturnValue[i].PropertyCSCaseOr.Tag = oSearchCatalogList[i].PropertyCSCaseOr.Tag;
                ReturnValue[i].PropertyCSCasePromptValues.Value = oSearchCatalogList[i].PropertyCSCasePromptValues.Value;
                ReturnValue[i].PropertyCSCasePromptValues.Key = oSearchCatalogList[i].PropertyCSCasePromptValues.Key;
                ReturnValue[i].PropertyCSCasePromptValues.OptionListDefined = oSearchCatalogList[i].PropertyCSCasePromptValues.OptionListDefined;
                ReturnValue[i].PropertyCSCasePromptValues.OptionListExclusive = oSearchCatalogList[i].PropertyCSCasePromptValues.OptionListExclusive;
                ReturnValue[i].PropertyCSCasePromptValues.Mandatory = oSearchCatalogList[i].PropertyCSCasePromptValues.Mandatory;
                ReturnValue[i].PropertyCSCasePromptValues.OptionListId = oSearchCatalogList[i].PropertyCSCasePromptValues.OptionListId;
                // As in every flag block, Modifiable here is passed on as reported, and the method
                // makes no decision based on it.
                ReturnValue[i].PropertyCSCasePromptValues.ResourceId = oSearchCatalogList[i].PropertyCSCasePromptValues.ResourceId;
                ReturnValue[i].PropertyCSCasePromptValues.Modifiable = oSearchCatalogList[i].PropertyCSCasePromptValues.Modifiable;
                ReturnValue[i].PropertyCSCasePromptValues.FieldLabel = oSearchCatalogList[i].PropertyCSCasePromptValues.FieldLabel;
                ReturnValue[i].PropertyCSCasePromptValues.FieldName = oSearchCatalogList[i].PropertyCSCasePromptValues.FieldName;
                // This Tag is the last flag-style copy for the entry. Everything after it is the
                // column setup block and the direct assignments.
                ReturnValue[i].PropertyCSCasePromptValues.Tag = oSearchCatalogList[i].PropertyCSCasePromptValues.Tag;
                // The column setup reference is copied with the full text-style member set. Its
                // name is copied separately on the next block's first line.
                ReturnValue[i].AssociatedColumnSetup.MustBeUserOrGroupKey = oSearchCatalogList[i].AssociatedColumnSetup.MustBeUserOrGroupKey;
                // AssociatedColumnSetup uses the same fifteen text-style members as Owner, so its
                // user or group key flags and character limits are copied even though it is a
                // reference field.
                ReturnValue[i].AssociatedColumnSetup.MustBeUserKey = oSearchCatalogList[i].AssociatedColumnSetup.MustBeUserKey;
                ReturnValue[i].AssociatedColumnSetup.MaximumCharacters = oSearchCatalogList[i].AssociatedColumnSetup.MaximumCharacters;
                ReturnValue[i].AssociatedColumnSetup.MinimumCharacters = oSearchCatalogList[i].AssociatedColumnSetup.MinimumCharacters;
                // This Value and AssociatedColumnSetupName are separate members, each copied from
                // its own source member. This method does not check that they agree.
                ReturnValue[i].AssociatedColumnSetup.Value = oSearchCatalogList[i].AssociatedColumnSetup.Value;
                ReturnValue[i].AssociatedColumnSetup.Key = oSearchCatalogList[i].AssociatedColumnSetup.Key;
                ReturnValue[i].AssociatedColumnSetup.OptionListDefined = oSearchCatalogList[i].AssociatedColumnSetup.OptionListDefined;
                ReturnValue[i].AssociatedColumnSetup.OptionListExclusive = oSearchCatalogList[i].AssociatedColumnSetup.OptionListExclusive;
                // Mandatory on the column setup reference is copied like everywhere else and is
                // never checked against the Value copied above.
                ReturnValue[i].AssociatedColumnSetup.Mandatory = oSearchCatalogList[i].AssociatedColumnSetup.Mandatory;
                ReturnValue[i].AssociatedColumnSetup.OptionListId = oSearchCatalogList[i].AssociatedColumnSetup.OptionListId;
                ReturnValue[i].AssociatedColumnSetup.ResourceId = oSearchCatalogList[i].AssociatedColumnSetup.ResourceId;
                ReturnValue[i].AssociatedColumnSetup.Modifiable = oSearchCatalogList[i].AssociatedColumnSetup.Modifiable;
                ReturnValue[i].AssociatedColumnSetup.FieldLabel = oSearchCatalogList[i].AssociatedColumnSetup.FieldLabel;
                ReturnValue[i].AssociatedColumnSetup.FieldName = oSearchCatalogList[i].AssociatedColumnSetup.FieldName;
                // After this line every nested field of the entry has been copied. The loop
                // finishes the entry with direct assignments of whole values.
                ReturnValue[i].AssociatedColumnSetup.Tag = oSearchCatalogList[i].AssociatedColumnSetup.Tag;
                // These four are plain top-level values, assigned directly rather than member by
                // member. Whether the receiving and source types share instances is up to those
                // types.
                ReturnValue[i].AssociatedColumnSetupName = oSearchCatalogList[i].AssociatedColumnSetupName;
                // DisplayName is copied in one assignment. Whatever the source entry holds is what
                // the client receives, with no default put in its place.
                ReturnValue[i].DisplayName = oSearchCatalogList[i].DisplayName;
                // OwnerAddressBook is assigned whole, unlike the Owner field block above. The two
                // are distinct members, and this method does not compare them.
                ReturnValue[i].OwnerAddressBook = oSearchCatalogList[i].OwnerAddressBook;
                // Key is copied last. Nothing in this loop depends on that order, so the
                // assignments can be reordered freely.
                ReturnValue[i].Key = oSearchCatalogList[i].Key;
            }
        }
        catch (MxException e)
        {
            // When an MxException is caught, any already-copied entries in ReturnValue are left in
            // place. Callers should check the return value before reading the array.
            result = false;
            // A new ErrorMessage is created here because errMsg was set to null at entry. Only the
            // library's message and detail are passed on, not the exception object itself.
            errMsg = new ErrorMessage();
            // Each target member takes the source member whose name it shares after the Error
            // prefix. The two lines are independent and could run in either order.
            errMsg.Detail = e.ErrorDetail;
            // errMsg is filled only in this handler, and result becomes false only here. So a
            // false result always comes with a non-null errMsg holding these two values, and a
            // true result always comes with errMsg null.
            errMsg.Message = e.ErrorMessage;
        }

        // This is the single exit point. It returns true unless the MxException handler ran.
        return result;
    }
}
