/*
 * Saves one search catalog for the login in sLoginString and returns the saved state through the
 * same ref parameter. A fresh data-layer catalog is built, and only the Value and Tag of fields it
 * marks Modifiable are copied in, plus the key and owner address book when sent. The catalog is
 * then passed to the access object's Update. When Update returns, every attribute of every field,
 * the display and column setup names, the owner address book and the key are copied back onto the
 * caller's object. An MxException anywhere in this sequence yields false and a filled-in errMsg.
 */
using System.ComponentModel;

using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;


using Valraria.Data;

/// <summary>
///Default Valraria Web service is a simple but practical Web service for Valraria Web methods.
///
///</summary>
    public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
        /// <summary>
        /// Saves a search catalog through the access object bound to the caller's login. Only
        /// fields whose Modifiable flag is set are taken from the request. After the save, the
        /// stored state is written back into pSearchCatalog so the caller sees the result,
        /// including the key. Returns true on success. Returns false, with errMsg filled in, when
        /// the save raises an MxException. Any other exception type is not caught here and reaches
        /// the web service runtime as a SOAP fault.
        /// </summary>
        [WebMethod]
        public bool SearchCatalogAccessUpdate(string sLoginString, ref SearchCatalog pSearchCatalog, out ErrorMessage errMsg)
        {
            // Stays true unless the catch block runs.
            bool toReturn = true;
            // An out parameter must be assigned on every path. On success the caller receives
            // null.
            errMsg = null;

            // The try covers the whole sequence, including getting the address book master and
            // creating the access object. An MxException from those first steps also ends in the
            // catch, and it happens before anything is copied in either direction.
            try
            {
                // Uses the same GetAddressBookMaster helper as the other access-object web
                // methods. The local has the same name as its type, which C# allows.
                AddressBookMaster AddressBookMaster = GetAddressBookMaster();
                // The access object is created from sLoginString on each request and held only in
                // this local. The update therefore runs under the login sent with this call.
                SearchCatalogAccess SearchCatalogAccess = AddressBookMaster.CreateSearchCatalogAccess(sLoginString);
                // Field labels are not populated for this access object. The FieldLabel values
                // echoed back below come from the catalog as built in this method.
                SearchCatalogAccess.PopulateFieldLabels = false;
                // The catalog sent to the update is a new object, not the caller's instance and
                // not a loaded copy. Every Modifiable test below reads this new object's flags, so
                // Modifiable values sent by the caller never decide which fields are written.
                Valraria.Data.SearchCatalog SearchCatalog = new Valraria.Data.SearchCatalog();
                // The key is taken only when the caller sent a non-empty one. With a null or
                // zero-length key, the new catalog keeps the key it was constructed with.
                if (pSearchCatalog.Key != null && pSearchCatalog.Key.Length > 0) SearchCatalog.ResetKey(pSearchCatalog.Key);
                // Worked case: the fresh catalog reports Owner.Modifiable false, and the caller
                // sends a different Owner.Value. Nothing from the caller's Owner reaches Update.
                // The copy-back then overwrites the caller's Owner.Value and Tag with the
                // catalog's, so the requested change is gone from the returned object.
                if (SearchCatalog.Owner.Modifiable)
                {
                    // For this text field, a null Value leaves the new catalog's own value in
                    // place rather than clearing it. Tag is copied even when it is null.
                    if (pSearchCatalog.Owner.Value != null)
                        SearchCatalog.Owner.Value = pSearchCatalog.Owner.Value;
                    SearchCatalog.Owner.Tag = pSearchCatalog.Owner.Tag;
                }
                // Each field is gated only by its own flag. ReadAccess can be taken from the
                // caller even when Owner was skipped, and the reverse, because no block depends on
                // the outcome of another.
                if (SearchCatalog.ReadAccess.Modifiable)
                {
                    // Same rule as Owner: a null Value is skipped, while Tag is always copied.
                    if (pSearchCatalog.ReadAccess.Value != null)
                        SearchCatalog.ReadAccess.Value = pSearchCatalog.ReadAccess.Value;
                    SearchCatalog.ReadAccess.Tag = pSearchCatalog.ReadAccess.Tag;
                }
                // Worked case: Name is modifiable, and the caller sends a new name with a null
                // Tag. The name is copied in and the catalog's Name.Tag becomes null. After
                // Update, the caller gets back whatever Name.Value and Name.Tag the catalog then
                // holds.
                if (SearchCatalog.Name.Modifiable)
                {
                    // Same rule as Owner: a null Value is skipped, while Tag is always copied.
                    if (pSearchCatalog.Name.Value != null)
                        SearchCatalog.Name.Value = pSearchCatalog.Name.Value;
                    // The Tag is taken even when a null Value was skipped. A caller can therefore
                    // change only the Tag of a modifiable text field by sending a null Value.
                    SearchCatalog.Name.Tag = pSearchCatalog.Name.Tag;
                }
                // Worked case: the field is modifiable, and the caller sends
                // MaximumNumberOfRecords.Value of 500. 500 goes into the catalog passed to Update.
                // The copy-back returns the catalog's Value together with MaximumValue and
                // MinimumValue, and the range values the caller sent are never read.
                if (SearchCatalog.MaximumNumberOfRecords.Modifiable)
                {
                    // This field and the property flags below have no null guard. Whatever Value
                    // the caller sent is assigned as-is.
                    SearchCatalog.MaximumNumberOfRecords.Value = pSearchCatalog.MaximumNumberOfRecords.Value;
                    SearchCatalog.MaximumNumberOfRecords.Tag = pSearchCatalog.MaximumNumberOfRecords.Tag;
                }
                // ModifyCurrentListOption follows the numeric pattern. Value and Tag go in without
                // a null check, and the copy-back returns it with MaximumValue and MinimumValue,
                // like MaximumNumberOfRecords.
                if (SearchCatalog.ModifyCurrentListOption.Modifiable)
                {
                    SearchCatalog.ModifyCurrentListOption.Value = pSearchCatalog.ModifyCurrentListOption.Value;
                    SearchCatalog.ModifyCurrentListOption.Tag = pSearchCatalog.ModifyCurrentListOption.Tag;
                }
                // From here through the CSCase fields, every Property block copies only Value and
                // Tag. Option-list, mandatory, resource and naming attributes sent by the caller
                // never reach Update for any field; they are only written back.
                if (SearchCatalog.PropertyAbEntryOr.Modifiable)
                {
                    SearchCatalog.PropertyAbEntryOr.Value = pSearchCatalog.PropertyAbEntryOr.Value;
                    SearchCatalog.PropertyAbEntryOr.Tag = pSearchCatalog.PropertyAbEntryOr.Tag;
                }
                // With no null guard, a modifiable flag always takes the caller's Value, even one
                // the caller left at its default. A caller must send the full intended state for
                // every modifiable flag, not only the ones it means to change.
                if (SearchCatalog.PropertyAbEntryPromptValues.Modifiable)
                {
                    SearchCatalog.PropertyAbEntryPromptValues.Value = pSearchCatalog.PropertyAbEntryPromptValues.Value;
                    SearchCatalog.PropertyAbEntryPromptValues.Tag = pSearchCatalog.PropertyAbEntryPromptValues.Tag;
                }
                // Contact, Individual and Company are checked and copied one at a time. The code
                // imposes no relation among them, so any combination the caller sends reaches
                // Update as sent, each limited only by its own Modifiable flag.
                if (SearchCatalog.PropertyAbEntryContact.Modifiable)
                {
                    SearchCatalog.PropertyAbEntryContact.Value = pSearchCatalog.PropertyAbEntryContact.Value;
                    SearchCatalog.PropertyAbEntryContact.Tag = pSearchCatalog.PropertyAbEntryContact.Tag;
                }
                if (SearchCatalog.PropertyAbEntryIndividual.Modifiable)
                {
                    SearchCatalog.PropertyAbEntryIndividual.Value = pSearchCatalog.PropertyAbEntryIndividual.Value;
                    SearchCatalog.PropertyAbEntryIndividual.Tag = pSearchCatalog.PropertyAbEntryIndividual.Tag;
                }
                if (SearchCatalog.PropertyAbEntryCompany.Modifiable)
                {
                    SearchCatalog.PropertyAbEntryCompany.Value = pSearchCatalog.PropertyAbEntryCompany.Value;
                    SearchCatalog.PropertyAbEntryCompany.Tag = pSearchCatalog.PropertyAbEntryCompany.Tag;
                }
                // Worked case: LeadsOnly is modifiable but MyLeadsOnly is not. The caller's
                // LeadsOnly Value is used, while MyLeadsOnly keeps the fresh catalog's value. The
                // returned object shows that mix, not the pair the caller sent.
                if (SearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable)
                {
                    SearchCatalog.PropertyAbEntryNotLeadsOnly.Value = pSearchCatalog.PropertyAbEntryNotLeadsOnly.Value;
                    SearchCatalog.PropertyAbEntryNotLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag;
                }
                if (SearchCatalog.PropertyAbEntryLeadsOnly.Modifiable)
                {
                    SearchCatalog.PropertyAbEntryLeadsOnly.Value = pSearchCatalog.PropertyAbEntryLeadsOnly.Value;
                    SearchCatalog.PropertyAbEntryLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryLeadsOnly.Tag;
                }
                if (SearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable)
                {
                    SearchCatalog.PropertyAbEntryMyLeadsOnly.Value = pSearchCatalog.PropertyAbEntryMyLeadsOnly.Value;
                    SearchCatalog.PropertyAbEntryMyLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag;
                }
                // Every property field needs both a block here and a matching run in the
                // copy-back. A field left out here is never taken from the caller. A field left
                // out of the copy-back keeps, on the returned object, the values the caller sent.
                if (SearchCatalog.PropertyOpportunityOr.Modifiable)
                {
                    SearchCatalog.PropertyOpportunityOr.Value = pSearchCatalog.PropertyOpportunityOr.Value;
                    SearchCatalog.PropertyOpportunityOr.Tag = pSearchCatalog.PropertyOpportunityOr.Tag;
                }
                if (SearchCatalog.PropertyOpportunityPromptValues.Modifiable)
                {
                    SearchCatalog.PropertyOpportunityPromptValues.Value = pSearchCatalog.PropertyOpportunityPromptValues.Value;
                    SearchCatalog.PropertyOpportunityPromptValues.Tag = pSearchCatalog.PropertyOpportunityPromptValues.Tag;
                }
                // The status flags from New through Suspended are copied independently. Their
                // order has no effect, because each block writes only its own field of the fresh
                // catalog.
                if (SearchCatalog.PropertyOpportunityNew.Modifiable)
                {
                    SearchCatalog.PropertyOpportunityNew.Value = pSearchCatalog.PropertyOpportunityNew.Value;
                    SearchCatalog.PropertyOpportunityNew.Tag = pSearchCatalog.PropertyOpportunityNew.Tag;
                }
                if (SearchCatalog.PropertyOpportunityInProgress.Modifiable)
                {
                    SearchCatalog.PropertyOpportunityInProgress.Value = pSearchCatalog.PropertyOpportunityInProgress.Value;
                    SearchCatalog.PropertyOpportunityInProgress.Tag = pSearchCatalog.PropertyOpportunityInProgress.Tag;
                }
                if (SearchCatalog.PropertyOpportunityWon.Modifiable)
                {
                    SearchCatalog.PropertyOpportunityWon.Value = pSearchCatalog.PropertyOpportunityWon.Value;
                    SearchCatalog.PropertyOpportunityWon.Tag = pSearchCatalog.PropertyOpportunityWon.Tag;
                }
                if (SearchCatalog.PropertyOpportunityLost.Modifiable)
                {
                    SearchCatalog.PropertyOpportunityLost.Value = pSearchCatalog.PropertyOpportunityLost.Value;
                    SearchCatalog.PropertyOpportunityLost.Tag = pSearchCatalog.PropertyOpportunityLost.Tag;
                }
                if (SearchCatalog.PropertyOpportunityAbandoned.Modifiable)
                {
                    SearchCatalog.PropertyOpportunityAbandoned.Value = pSearchCatalog.PropertyOpportunityAbandoned.Value;
                    SearchCatalog.PropertyOpportunityAbandoned.Tag = pSearchCatalog.PropertyOpportunityAbandoned.Tag;
                }
                if (SearchCatalog.PropertyOpportunitySuspended.Modifiable)
                {
                    SearchCatalog.PropertyOpportunitySuspended.Value = pSearchCatalog.PropertyOpportunitySuspended.Value;
                    SearchCatalog.PropertyOpportunitySuspended.Tag = pSearchCatalog.PropertyOpportunitySuspended.Tag;
                }
                // The Campaign group has Completed where the Opportunity group has Won and Lost.
                // These seven blocks must stay aligned with the seven campaign runs in the
                // copy-back.
                if (SearchCatalog.PropertyCampaignOr.Modifiable)
                {
                    SearchCatalog.PropertyCampaignOr.Value = pSearchCatalog.PropertyCampaignOr.Value;
                    SearchCatalog.PropertyCampaignOr.Tag = pSearchCatalog.PropertyCampaignOr.Tag;
                }
                if (SearchCatalog.PropertyCampaignPromptValues.Modifiable)
                {
                    SearchCatalog.PropertyCampaignPromptValues.Value = pSearchCatalog.PropertyCampaignPromptValues.Value;
                    SearchCatalog.PropertyCampaignPromptValues.Tag = pSearchCatalog.PropertyCampaignPromptValues.Tag;
                }
                if (SearchCatalog.PropertyCampaignNew.Modifiable)
                {
                    SearchCatalog.PropertyCampaignNew.Value = pSearchCatalog.PropertyCampaignNew.Value;
                    SearchCatalog.PropertyCampaignNew.Tag = pSearchCatalog.PropertyCampaignNew.Tag;
                }
                if (SearchCatalog.PropertyCampaignInProgress.Modifiable)
                {
                    SearchCatalog.PropertyCampaignInProgress.Value = pSearchCatalog.PropertyCampaignInProgress.Value;
                    SearchCatalog.PropertyCampaignInProgress.Tag = pSearchCatalog.PropertyCampaignInProgress.Tag;
                }
                if (SearchCatalog.PropertyCampaignCompleted.Modifiable)
                {
                    SearchCatalog.PropertyCampaignCompleted.Value = pSearchCatalog.PropertyCampaignCompleted.Value;
                    SearchCatalog.PropertyCampaignCompleted.Tag = pSearchCatalog.PropertyCampaignCompleted.Tag;
                }
                if (SearchCatalog.PropertyCampaignAbandoned.Modifiable)
                {
                    SearchCatalog.PropertyCampaignAbandoned.Value = pSearchCatalog.PropertyCampaignAbandoned.Value;
                    SearchCatalog.PropertyCampaignAbandoned.Tag = pSearchCatalog.PropertyCampaignAbandoned.Tag;
                }
                if (SearchCatalog.PropertyCampaignSuspended.Modifiable)
                {
                    SearchCatalog.PropertyCampaignSuspended.Value = pSearchCatalog.PropertyCampaignSuspended.Value;
                    SearchCatalog.PropertyCampaignSuspended.Tag = pSearchCatalog.PropertyCampaignSuspended.Tag;
                }
                // The CSCase group has only Or and PromptValues. No status flags are copied for it
                // in either direction.
                if (SearchCatalog.PropertyCSCaseOr.Modifiable)
                {
                    SearchCatalog.PropertyCSCaseOr.Value = pSearchCatalog.PropertyCSCaseOr.Value;
                    SearchCatalog.PropertyCSCaseOr.Tag = pSearchCatalog.PropertyCSCaseOr.Tag;
                }
                if (SearchCatalog.PropertyCSCasePromptValues.Modifiable)
                {
                    SearchCatalog.PropertyCSCasePromptValues.Value = pSearchCatalog.PropertyCSCasePromptValues.Value;
                    SearchCatalog.PropertyCSCasePromptValues.Tag = pSearchCatalog.PropertyCSCasePromptValues.Tag;
                }

                // Only the Value and Tag of AssociatedColumnSetup go in. AssociatedColumnSetupName
                // and DisplayName are never read from the caller.
                if (SearchCatalog.AssociatedColumnSetup.Modifiable)
                {
                    // Same null rule as the text fields above: a null Value keeps the new
                    // catalog's value, and Tag is always copied.
                    if (pSearchCatalog.AssociatedColumnSetup.Value != null)
                        SearchCatalog.AssociatedColumnSetup.Value = pSearchCatalog.AssociatedColumnSetup.Value;
                    SearchCatalog.AssociatedColumnSetup.Tag = pSearchCatalog.AssociatedColumnSetup.Tag;
                }

                // A null OwnerAddressBook leaves the new catalog's default. That default is then
                // echoed back at the end.
                if (pSearchCatalog.OwnerAddressBook != null) SearchCatalog.OwnerAddressBook = pSearchCatalog.OwnerAddressBook;

                // The copy-back below runs only if this call returns normally. If it throws an
                // MxException, pSearchCatalog is returned with the values the caller sent.
                SearchCatalogAccess.Update(SearchCatalog);

                // From here on, every attribute of each field is overwritten from the saved
                // catalog, whether or not it was modifiable. This includes constraints such as
                // length limits and key requirements, so the caller can see the rules the save
                // applied.
                pSearchCatalog.Owner.MustBeUserOrGroupKey = SearchCatalog.Owner.MustBeUserOrGroupKey;
                // Everything below needs the caller's object and each of its field objects to be
                // non-null, because every line dereferences them unconditionally. A missing field
                // object raises NullReferenceException, which this catch does not handle, and by
                // that point Update has already run. Each text field returns fifteen attributes.
                pSearchCatalog.Owner.MustBeUserKey = SearchCatalog.Owner.MustBeUserKey;
                pSearchCatalog.Owner.MaximumCharacters = SearchCatalog.Owner.MaximumCharacters;
                pSearchCatalog.Owner.MinimumCharacters = SearchCatalog.Owner.MinimumCharacters;
                // After this line the caller's Owner.Value is the catalog's. A null that was
                // skipped on the way in comes back as the catalog's own Owner value, not as null.
                pSearchCatalog.Owner.Value = SearchCatalog.Owner.Value;
                // Each field carries its own Key, separate from the catalog Key set at the very
                // end. The field Key is only written back and is never read from the caller.
                pSearchCatalog.Owner.Key = SearchCatalog.Owner.Key;
                // OptionListDefined, OptionListExclusive and OptionListId are output-only.
                // Whatever the caller sent is replaced by the catalog's option-list settings for
                // Owner.
                pSearchCatalog.Owner.OptionListDefined = SearchCatalog.Owner.OptionListDefined;
                pSearchCatalog.Owner.OptionListExclusive = SearchCatalog.Owner.OptionListExclusive;
                // Mandatory is also returned from the catalog. The caller's copy is never
                // consulted before Update.
                pSearchCatalog.Owner.Mandatory = SearchCatalog.Owner.Mandatory;
                pSearchCatalog.Owner.OptionListId = SearchCatalog.Owner.OptionListId;
                pSearchCatalog.Owner.ResourceId = SearchCatalog.Owner.ResourceId;
                // Modifiable is written back from the same catalog whose flags gated the copy-in.
                // After return, the caller's Owner.Modifiable shows whether its Owner values could
                // have been used.
                pSearchCatalog.Owner.Modifiable = SearchCatalog.Owner.Modifiable;
                pSearchCatalog.Owner.FieldLabel = SearchCatalog.Owner.FieldLabel;
                pSearchCatalog.Owner.FieldName = SearchCatalog.Owner.FieldName;
                // For a modifiable Owner, the caller's Tag went in, and whatever the catalog holds
                // after Update comes back. For a non-modifiable Owner, the caller's Tag is
                // replaced by the catalog's.
                pSearchCatalog.Owner.Tag = SearchCatalog.Owner.Tag;
                pSearchCatalog.ReadAccess.MustBeUserOrGroupKey = SearchCatalog.ReadAccess.MustBeUserOrGroupKey;
                pSearchCatalog.ReadAccess.MustBeUserKey = SearchCatalog.ReadAccess.MustBeUserKey;
                pSearchCatalog.ReadAccess.MaximumCharacters = SearchCatalog.ReadAccess.MaximumCharacters;
                pSearchCatalog.ReadAccess.MinimumCharacters = SearchCatalog.ReadAccess.MinimumCharacters;
                // On return, ReadAccess.Value equals what the caller sent only if three things
                // hold: the field was modifiable, the sent value was non-null, and Update kept it.
                pSearchCatalog.ReadAccess.Value = SearchCatalog.ReadAccess.Value;
                pSearchCatalog.ReadAccess.Key = SearchCatalog.ReadAccess.Key;
                pSearchCatalog.ReadAccess.OptionListDefined = SearchCatalog.ReadAccess.OptionListDefined;
                pSearchCatalog.ReadAccess.OptionListExclusive = SearchCatalog.ReadAccess.OptionListExclusive;
                pSearchCatalog.ReadAccess.Mandatory = SearchCatalog.ReadAccess.Mandatory;
                pSearchCatalog.ReadAccess.OptionListId = SearchCatalog.ReadAccess.OptionListId;
                pSearchCatalog.ReadAccess.ResourceId = SearchCatalog.ReadAccess.ResourceId;
                pSearchCatalog.ReadAccess.Modifiable = SearchCatalog.ReadAccess.Modifiable;
                pSearchCatalog.ReadAccess.FieldLabel = SearchCatalog.ReadAccess.FieldLabel;
                pSearchCatalog.ReadAccess.FieldName = SearchCatalog.ReadAccess.FieldName;
                pSearchCatalog.ReadAccess.Tag = SearchCatalog.ReadAccess.Tag;
                // Name returns the same attribute set as Owner and ReadAccess. MaximumCharacters
                // and MinimumCharacters come back with it, so the caller receives the length
                // limits the catalog applies to a name.
                pSearchCatalog.Name.MustBeUserOrGroupKey = SearchCatalog.Name.MustBeUserOrGroupKey;
                pSearchCatalog.Name.MustBeUserKey = SearchCatalog.Name.MustBeUserKey;
                pSearchCatalog.Name.MaximumCharacters = SearchCatalog.Name.MaximumCharacters;
                pSearchCatalog.Name.MinimumCharacters = SearchCatalog.Name.MinimumCharacters;
                pSearchCatalog.Name.Value = SearchCatalog.Name.Value;
                pSearchCatalog.Name.Key = SearchCatalog.Name.Key;
                pSearchCatalog.Name.OptionListDefined = SearchCatalog.Name.OptionListDefined;
                pSearchCatalog.Name.OptionListExclusive = SearchCatalog.Name.OptionListExclusive;
                pSearchCatalog.Name.Mandatory = SearchCatalog.Name.Mandatory;
                pSearchCatalog.Name.OptionListId = SearchCatalog.Name.OptionListId;
                pSearchCatalog.Name.ResourceId = SearchCatalog.Name.ResourceId;
                // Text fields return Modifiable after ResourceId, while numeric and property
                // fields return it first. Both orders give the same result, because nothing in the
                // copy-back reads the caller's object.
                pSearchCatalog.Name.Modifiable = SearchCatalog.Name.Modifiable;
                pSearchCatalog.Name.FieldLabel = SearchCatalog.Name.FieldLabel;
                pSearchCatalog.Name.FieldName = SearchCatalog.Name.FieldName;
                pSearchCatalog.Name.Tag = SearchCatalog.Name.Tag;
                // Numeric fields return MaximumValue and MinimumValue instead of the character
                // limits and key-type flags that the text fields return.
                pSearchCatalog.MaximumNumberOfRecords.Modifiable = SearchCatalog.MaximumNumberOfRecords.Modifiable;
                // Value comes back from the catalog whether or not the field was modifiable. If it
                // was not, the caller's number is replaced by the catalog's.
                pSearchCatalog.MaximumNumberOfRecords.Value = SearchCatalog.MaximumNumberOfRecords.Value;
                // MaximumValue and MinimumValue are output-only. The caller's range values were
                // never copied in, so this method offers no way to change the limits.
                pSearchCatalog.MaximumNumberOfRecords.MaximumValue = SearchCatalog.MaximumNumberOfRecords.MaximumValue;
                pSearchCatalog.MaximumNumberOfRecords.MinimumValue = SearchCatalog.MaximumNumberOfRecords.MinimumValue;
                pSearchCatalog.MaximumNumberOfRecords.Key = SearchCatalog.MaximumNumberOfRecords.Key;
                pSearchCatalog.MaximumNumberOfRecords.OptionListDefined = SearchCatalog.MaximumNumberOfRecords.OptionListDefined;
                pSearchCatalog.MaximumNumberOfRecords.OptionListExclusive = SearchCatalog.MaximumNumberOfRecords.OptionListExclusive;
                pSearchCatalog.MaximumNumberOfRecords.Mandatory = SearchCatalog.MaximumNumberOfRecords.Mandatory;
                pSearchCatalog.MaximumNumberOfRecords.OptionListId = SearchCatalog.MaximumNumberOfRecords.OptionListId;
                pSearchCatalog.MaximumNumberOfRecords.ResourceId = SearchCatalog.MaximumNumberOfRecords.ResourceId;
                pSearchCatalog.MaximumNumberOfRecords.FieldLabel = SearchCatalog.MaximumNumberOfRecords.FieldLabel;
                pSearchCatalog.MaximumNumberOfRecords.FieldName = SearchCatalog.MaximumNumberOfRecords.FieldName;
                pSearchCatalog.MaximumNumberOfRecords.Tag = SearchCatalog.MaximumNumberOfRecords.Tag;
                // ModifyCurrentListOption returns the same thirteen numeric attributes as
                // MaximumNumberOfRecords, including MaximumValue and MinimumValue, and no
                // character limits.
                pSearchCatalog.ModifyCurrentListOption.Modifiable = SearchCatalog.ModifyCurrentListOption.Modifiable;
                pSearchCatalog.ModifyCurrentListOption.Value = SearchCatalog.ModifyCurrentListOption.Value;
                pSearchCatalog.ModifyCurrentListOption.MaximumValue = SearchCatalog.ModifyCurrentListOption.MaximumValue;
                pSearchCatalog.ModifyCurrentListOption.MinimumValue = SearchCatalog.ModifyCurrentListOption.MinimumValue;
                pSearchCatalog.ModifyCurrentListOption.Key = SearchCatalog.ModifyCurrentListOption.Key;
                pSearchCatalog.ModifyCurrentListOption.OptionListDefined = SearchCatalog.ModifyCurrentListOption.OptionListDefined;
                pSearchCatalog.ModifyCurrentListOption.OptionListExclusive = SearchCatalog.ModifyCurrentListOption.OptionListExclusive;
                pSearchCatalog.ModifyCurrentListOption.Mandatory = SearchCatalog.ModifyCurrentListOption.Mandatory;
                pSearchCatalog.ModifyCurrentListOption.OptionListId = SearchCatalog.ModifyCurrentListOption.OptionListId;
                pSearchCatalog.ModifyCurrentListOption.ResourceId = SearchCatalog.ModifyCurrentListOption.ResourceId;
                pSearchCatalog.ModifyCurrentListOption.FieldLabel = SearchCatalog.ModifyCurrentListOption.FieldLabel;
                pSearchCatalog.ModifyCurrentListOption.FieldName = SearchCatalog.ModifyCurrentListOption.FieldName;
                pSearchCatalog.ModifyCurrentListOption.Tag = SearchCatalog.ModifyCurrentListOption.Tag;
                // The property flags return only value, key, option-list, mandatory, resource,
                // label, name and tag. They carry no range or length attributes.
                pSearchCatalog.PropertyAbEntryOr.Modifiable = SearchCatalog.PropertyAbEntryOr.Modifiable;
                // Each property flag returns eleven attributes, Modifiable first and Tag last.
                // None of them depends on whether the flag's Value was copied in.
                pSearchCatalog.PropertyAbEntryOr.Value = SearchCatalog.PropertyAbEntryOr.Value;
                pSearchCatalog.PropertyAbEntryOr.Key = SearchCatalog.PropertyAbEntryOr.Key;
                pSearchCatalog.PropertyAbEntryOr.OptionListDefined = SearchCatalog.PropertyAbEntryOr.OptionListDefined;
                pSearchCatalog.PropertyAbEntryOr.OptionListExclusive = SearchCatalog.PropertyAbEntryOr.OptionListExclusive;
                pSearchCatalog.PropertyAbEntryOr.Mandatory = SearchCatalog.PropertyAbEntryOr.Mandatory;
                pSearchCatalog.PropertyAbEntryOr.OptionListId = SearchCatalog.PropertyAbEntryOr.OptionListId;
                pSearchCatalog.PropertyAbEntryOr.ResourceId = SearchCatalog.PropertyAbEntryOr.ResourceId;
                pSearchCatalog.PropertyAbEntryOr.FieldLabel = SearchCatalog.PropertyAbEntryOr.FieldLabel;
                pSearchCatalog.PropertyAbEntryOr.FieldName = SearchCatalog.PropertyAbEntryOr.FieldName;
                pSearchCatalog.PropertyAbEntryOr.Tag = SearchCatalog.PropertyAbEntryOr.Tag;
                // PromptValues is returned like the other flags. The caller's Value reached Update
                // only if the fresh catalog marked this field modifiable.
                pSearchCatalog.PropertyAbEntryPromptValues.Modifiable = SearchCatalog.PropertyAbEntryPromptValues.Modifiable;
                pSearchCatalog.PropertyAbEntryPromptValues.Value = SearchCatalog.PropertyAbEntryPromptValues.Value;
                pSearchCatalog.PropertyAbEntryPromptValues.Key = SearchCatalog.PropertyAbEntryPromptValues.Key;
                pSearchCatalog.PropertyAbEntryPromptValues.OptionListDefined = SearchCatalog.PropertyAbEntryPromptValues.OptionListDefined;
                pSearchCatalog.PropertyAbEntryPromptValues.OptionListExclusive = SearchCatalog.PropertyAbEntryPromptValues.OptionListExclusive;
                pSearchCatalog.PropertyAbEntryPromptValues.Mandatory = SearchCatalog.PropertyAbEntryPromptValues.Mandatory;
                pSearchCatalog.PropertyAbEntryPromptValues.OptionListId = SearchCatalog.PropertyAbEntryPromptValues.OptionListId;
                pSearchCatalog.PropertyAbEntryPromptValues.ResourceId = SearchCatalog.PropertyAbEntryPromptValues.ResourceId;
                pSearchCatalog.PropertyAbEntryPromptValues.FieldLabel = SearchCatalog.PropertyAbEntryPromptValues.FieldLabel;
                pSearchCatalog.PropertyAbEntryPromptValues.FieldName = SearchCatalog.PropertyAbEntryPromptValues.FieldName;
                pSearchCatalog.PropertyAbEntryPromptValues.Tag = SearchCatalog.PropertyAbEntryPromptValues.Tag;
                pSearchCatalog.PropertyAbEntryContact.Modifiable = SearchCatalog.PropertyAbEntryContact.Modifiable;
                pSearchCatalog.PropertyAbEntryContact.Value = SearchCatalog.PropertyAbEntryContact.Value;
                pSearchCatalog.PropertyAbEntryContact.Key = SearchCatalog.PropertyAbEntryContact.Key;
                pSearchCatalog.PropertyAbEntryContact.OptionListDefined = SearchCatalog.PropertyAbEntryContact.OptionListDefined;
                pSearchCatalog.PropertyAbEntryContact.OptionListExclusive = SearchCatalog.PropertyAbEntryContact.OptionListExclusive;
                pSearchCatalog.PropertyAbEntryContact.Mandatory = SearchCatalog.PropertyAbEntryContact.Mandatory;
                pSearchCatalog.PropertyAbEntryContact.OptionListId = SearchCatalog.PropertyAbEntryContact.OptionListId;
                pSearchCatalog.PropertyAbEntryContact.ResourceId = SearchCatalog.PropertyAbEntryContact.ResourceId;
                pSearchCatalog.PropertyAbEntryContact.FieldLabel = SearchCatalog.PropertyAbEntryContact.FieldLabel;
                pSearchCatalog.PropertyAbEntryContact.FieldName = SearchCatalog.PropertyAbEntryContact.FieldName;
                pSearchCatalog.PropertyAbEntryContact.Tag = SearchCatalog.PropertyAbEntryContact.Tag;
                pSearchCatalog.PropertyAbEntryIndividual.Modifiable = SearchCatalog.PropertyAbEntryIndividual.Modifiable;
                pSearchCatalog.PropertyAbEntryIndividual.Value = SearchCatalog.PropertyAbEntryIndividual.Value;
                pSearchCatalog.PropertyAbEntryIndividual.Key = SearchCatalog.PropertyAbEntryIndividual.Key;
                pSearchCatalog.PropertyAbEntryIndividual.OptionListDefined = SearchCatalog.PropertyAbEntryIndividual.OptionListDefined;
                pSearchCatalog.PropertyAbEntryIndividual.OptionListExclusive = SearchCatalog.PropertyAbEntryIndividual.OptionListExclusive;
                pSearchCatalog.PropertyAbEntryIndividual.Mandatory = SearchCatalog.PropertyAbEntryIndividual.Mandatory;
                pSearchCatalog.PropertyAbEntryIndividual.OptionListId = SearchCatalog.PropertyAbEntryIndividual.OptionListId;
                pSearchCatalog.PropertyAbEntryIndividual.ResourceId = SearchCatalog.PropertyAbEntryIndividual.ResourceId;
                pSearchCatalog.PropertyAbEntryIndividual.FieldLabel = SearchCatalog.PropertyAbEntryIndividual.FieldLabel;
                pSearchCatalog.PropertyAbEntryIndividual.FieldName = SearchCatalog.PropertyAbEntryIndividual.FieldName;
                pSearchCatalog.PropertyAbEntryIndividual.Tag = SearchCatalog.PropertyAbEntryIndividual.Tag;
                pSearchCatalog.PropertyAbEntryCompany.Modifiable = SearchCatalog.PropertyAbEntryCompany.Modifiable;
                pSearchCatalog.PropertyAbEntryCompany.Value = SearchCatalog.PropertyAbEntryCompany.Value;
                pSearchCatalog.PropertyAbEntryCompany.Key = SearchCatalog.PropertyAbEntryCompany.Key;
                pSearchCatalog.PropertyAbEntryCompany.OptionListDefined = SearchCatalog.PropertyAbEntryCompany.OptionListDefined;
                pSearchCatalog.PropertyAbEntryCompany.OptionListExclusive = SearchCatalog.PropertyAbEntryCompany.OptionListExclusive;
                pSearchCatalog.PropertyAbEntryCompany.Mandatory = SearchCatalog.PropertyAbEntryCompany.Mandatory;
                pSearchCatalog.PropertyAbEntryCompany.OptionListId = SearchCatalog.PropertyAbEntryCompany.OptionListId;
                pSearchCatalog.PropertyAbEntryCompany.ResourceId = SearchCatalog.PropertyAbEntryCompany.ResourceId;
                pSearchCatalog.PropertyAbEntryCompany.FieldLabel = SearchCatalog.PropertyAbEntryCompany.FieldLabel;
                pSearchCatalog.PropertyAbEntryCompany.FieldName = SearchCatalog.PropertyAbEntryCompany.FieldName;
                pSearchCatalog.PropertyAbEntryCompany.Tag = SearchCatalog.PropertyAbEntryCompany.Tag;
                // The three leads flags come back one by one. Each carries its own Modifiable
                // state, so the returned object shows which of the three could take the caller's
                // value.
                pSearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable = SearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable;
                pSearchCatalog.PropertyAbEntryNotLeadsOnly.Value = SearchCatalog.PropertyAbEntryNotLeadsOnly.Value;
                pSearchCatalog.PropertyAbEntryNotLeadsOnly.Key = SearchCatalog.PropertyAbEntryNotLeadsOnly.Key;
                pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListDefined = SearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListDefined;
                pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListExclusive = SearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListExclusive;
                pSearchCatalog.PropertyAbEntryNotLeadsOnly.Mandatory = SearchCatalog.PropertyAbEntryNotLeadsOnly.Mandatory;
                pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListId = SearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListId;
                pSearchCatalog.PropertyAbEntryNotLeadsOnly.ResourceId = SearchCatalog.PropertyAbEntryNotLeadsOnly.ResourceId;
                pSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldLabel = SearchCatalog.PropertyAbEntryNotLeadsOnly.FieldLabel;
                pSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldName = SearchCatalog.PropertyAbEntryNotLeadsOnly.FieldName;
                pSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag = SearchCatalog.PropertyAbEntryNotLeadsOnly.Tag;
                pSearchCatalog.PropertyAbEntryLeadsOnly.Modifiable = SearchCatalog.PropertyAbEntryLeadsOnly.Modifiable;
                pSearchCatalog.PropertyAbEntryLeadsOnly.Value = SearchCatalog.PropertyAbEntryLeadsOnly.Value;
                pSearchCatalog.PropertyAbEntryLeadsOnly.Key = SearchCatalog.PropertyAbEntryLeadsOnly.Key;
                pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListDefined = SearchCatalog.PropertyAbEntryLeadsOnly.OptionListDefined;
                pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListExclusive = SearchCatalog.PropertyAbEntryLeadsOnly.OptionListExclusive;
                pSearchCatalog.PropertyAbEntryLeadsOnly.Mandatory = SearchCatalog.PropertyAbEntryLeadsOnly.Mandatory;
                pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListId = SearchCatalog.PropertyAbEntryLeadsOnly.OptionListId;
                pSearchCatalog.PropertyAbEntryLeadsOnly.ResourceId = SearchCatalog.PropertyAbEntryLeadsOnly.ResourceId;
                pSearchCatalog.PropertyAbEntryLeadsOnly.FieldLabel = SearchCatalog.PropertyAbEntryLeadsOnly.FieldLabel;
                pSearchCatalog.PropertyAbEntryLeadsOnly.FieldName = SearchCatalog.PropertyAbEntryLeadsOnly.FieldName;
                pSearchCatalog.PropertyAbEntryLeadsOnly.Tag = SearchCatalog.PropertyAbEntryLeadsOnly.Tag;
                pSearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable = SearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable;
                pSearchCatalog.PropertyAbEntryMyLeadsOnly.Value = SearchCatalog.PropertyAbEntryMyLeadsOnly.Value;
                pSearchCatalog.PropertyAbEntryMyLeadsOnly.Key = SearchCatalog.PropertyAbEntryMyLeadsOnly.Key;
                pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListDefined = SearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListDefined;
                pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListExclusive = SearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListExclusive;
                pSearchCatalog.PropertyAbEntryMyLeadsOnly.Mandatory = SearchCatalog.PropertyAbEntryMyLeadsOnly.Mandatory;
                pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListId = SearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListId;
                pSearchCatalog.PropertyAbEntryMyLeadsOnly.ResourceId = SearchCatalog.PropertyAbEntryMyLeadsOnly.ResourceId;
                pSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldLabel = SearchCatalog.PropertyAbEntryMyLeadsOnly.FieldLabel;
                pSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldName = SearchCatalog.PropertyAbEntryMyLeadsOnly.FieldName;
                pSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag = SearchCatalog.PropertyAbEntryMyLeadsOnly.Tag;
                // The Opportunity flags are returned in the same order in which they were copied
                // in. Each copy-in block has exactly one matching run of eleven lines here, which
                // makes a missing field easy to spot.
                pSearchCatalog.PropertyOpportunityOr.Modifiable = SearchCatalog.PropertyOpportunityOr.Modifiable;
                pSearchCatalog.PropertyOpportunityOr.Value = SearchCatalog.PropertyOpportunityOr.Value;
                pSearchCatalog.PropertyOpportunityOr.Key = SearchCatalog.PropertyOpportunityOr.Key;
                pSearchCatalog.PropertyOpportunityOr.OptionListDefined = SearchCatalog.PropertyOpportunityOr.OptionListDefined;
                pSearchCatalog.PropertyOpportunityOr.OptionListExclusive = SearchCatalog.PropertyOpportunityOr.OptionListExclusive;
                pSearchCatalog.PropertyOpportunityOr.Mandatory = SearchCatalog.PropertyOpportunityOr.Mandatory;
                pSearchCatalog.PropertyOpportunityOr.OptionListId = SearchCatalog.PropertyOpportunityOr.OptionListId;
                pSearchCatalog.PropertyOpportunityOr.ResourceId = SearchCatalog.PropertyOpportunityOr.ResourceId;
                pSearchCatalog.PropertyOpportunityOr.FieldLabel = SearchCatalog.PropertyOpportunityOr.FieldLabel;
                pSearchCatalog.PropertyOpportunityOr.FieldName = SearchCatalog.PropertyOpportunityOr.FieldName;
                pSearchCatalog.PropertyOpportunityOr.Tag = SearchCatalog.PropertyOpportunityOr.Tag;
                pSearchCatalog.PropertyOpportunityPromptValues.Modifiable = SearchCatalog.PropertyOpportunityPromptValues.Modifiable;
                pSearchCatalog.PropertyOpportunityPromptValues.Value = SearchCatalog.PropertyOpportunityPromptValues.Value;
                pSearchCatalog.PropertyOpportunityPromptValues.Key = SearchCatalog.PropertyOpportunityPromptValues.Key;
                pSearchCatalog.PropertyOpportunityPromptValues.OptionListDefined = SearchCatalog.PropertyOpportunityPromptValues.OptionListDefined;
                pSearchCatalog.PropertyOpportunityPromptValues.OptionListExclusive = SearchCatalog.PropertyOpportunityPromptValues.OptionListExclusive;
                pSearchCatalog.PropertyOpportunityPromptValues.Mandatory = SearchCatalog.PropertyOpportunityPromptValues.Mandatory;
                pSearchCatalog.PropertyOpportunityPromptValues.OptionListId = SearchCatalog.PropertyOpportunityPromptValues.OptionListId;
                pSearchCatalog.PropertyOpportunityPromptValues.ResourceId = SearchCatalog.PropertyOpportunityPromptValues.ResourceId;
                pSearchCatalog.PropertyOpportunityPromptValues.FieldLabel = SearchCatalog.PropertyOpportunityPromptValues.FieldLabel;
                pSearchCatalog.PropertyOpportunityPromptValues.FieldName = SearchCatalog.PropertyOpportunityPromptValues.FieldName;
                pSearchCatalog.PropertyOpportunityPromptValues.Tag = SearchCatalog.PropertyOpportunityPromptValues.Tag;
                pSearchCatalog.PropertyOpportunityNew.Modifiable = SearchCatalog.PropertyOpportunityNew.Modifiable;
                pSearchCatalog.PropertyOpportunityNew.Value = SearchCatalog.PropertyOpportunityNew.Value;
                pSearchCatalog.PropertyOpportunityNew.Key = SearchCatalog.PropertyOpportunityNew.Key;
                pSearchCatalog.PropertyOpportunityNew.OptionListDefined = SearchCatalog.PropertyOpportunityNew.OptionListDefined;
                pSearchCatalog.PropertyOpportunityNew.OptionListExclusive = SearchCatalog.PropertyOpportunityNew.OptionListExclusive;
                pSearchCatalog.PropertyOpportunityNew.Mandatory = SearchCatalog.PropertyOpportunityNew.Mandatory;
                pSearchCatalog.PropertyOpportunityNew.OptionListId = SearchCatalog.PropertyOpportunityNew.OptionListId;
                pSearchCatalog.PropertyOpportunityNew.ResourceId = SearchCatalog.PropertyOpportunityNew.ResourceId;
                pSearchCatalog.PropertyOpportunityNew.FieldLabel = SearchCatalog.PropertyOpportunityNew.FieldLabel;
                pSearchCatalog.PropertyOpportunityNew.FieldName = SearchCatalog.PropertyOpportunityNew.FieldName;
                pSearchCatalog.PropertyOpportunityNew.Tag = SearchCatalog.PropertyOpportunityNew.Tag;
                pSearchCatalog.PropertyOpportunityInProgress.Modifiable = SearchCatalog.PropertyOpportunityInProgress.Modifiable;
                pSearchCatalog.PropertyOpportunityInProgress.Value = SearchCatalog.PropertyOpportunityInProgress.Value;
                pSearchCatalog.PropertyOpportunityInProgress.Key = SearchCatalog.PropertyOpportunityInProgress.Key;
                pSearchCatalog.PropertyOpportunityInProgress.OptionListDefined = SearchCatalog.PropertyOpportunityInProgress.OptionListDefined;
                pSearchCatalog.PropertyOpportunityInProgress.OptionListExclusive = SearchCatalog.PropertyOpportunityInProgress.OptionListExclusive;
                pSearchCatalog.PropertyOpportunityInProgress.Mandatory = SearchCatalog.PropertyOpportunityInProgress.Mandatory;
                pSearchCatalog.PropertyOpportunityInProgress.OptionListId = SearchCatalog.PropertyOpportunityInProgress.OptionListId;
                pSearchCatalog.PropertyOpportunityInProgress.ResourceId = SearchCatalog.PropertyOpportunityInProgress.ResourceId;
                pSearchCatalog.PropertyOpportunityInProgress.FieldLabel = SearchCatalog.PropertyOpportunityInProgress.FieldLabel;
                pSearchCatalog.PropertyOpportunityInProgress.FieldName = SearchCatalog.PropertyOpportunityInProgress.FieldName;
                pSearchCatalog.PropertyOpportunityInProgress.Tag = SearchCatalog.PropertyOpportunityInProgress.Tag;
                pSearchCatalog.PropertyOpportunityWon.Modifiable = SearchCatalog.PropertyOpportunityWon.Modifiable;
                pSearchCatalog.PropertyOpportunityWon.Value = SearchCatalog.PropertyOpportunityWon.Value;
                pSearchCatalog.PropertyOpportunityWon.Key = SearchCatalog.PropertyOpportunityWon.Key;
                pSearchCatalog.PropertyOpportunityWon.OptionListDefined = SearchCatalog.PropertyOpportunityWon.OptionListDefined;
                pSearchCatalog.PropertyOpportunityWon.OptionListExclusive = SearchCatalog.PropertyOpportunityWon.OptionListExclusive;
                pSearchCatalog.PropertyOpportunityWon.Mandatory = SearchCatalog.PropertyOpportunityWon.Mandatory;
                pSearchCatalog.PropertyOpportunityWon.OptionListId = SearchCatalog.PropertyOpportunityWon.OptionListId;
                pSearchCatalog.PropertyOpportunityWon.ResourceId = SearchCatalog.PropertyOpportunityWon.ResourceId;
                pSearchCatalog.PropertyOpportunityWon.FieldLabel = SearchCatalog.PropertyOpportunityWon.FieldLabel;
                pSearchCatalog.PropertyOpportunityWon.FieldName = SearchCatalog.PropertyOpportunityWon.FieldName;
                pSearchCatalog.PropertyOpportunityWon.Tag = SearchCatalog.PropertyOpportunityWon.Tag;
                pSearchCatalog.PropertyOpportunityLost.Modifiable = SearchCatalog.PropertyOpportunityLost.Modifiable;
                pSearchCatalog.PropertyOpportunityLost.Value = SearchCatalog.PropertyOpportunityLost.Value;
                pSearchCatalog.PropertyOpportunityLost.Key = SearchCatalog.PropertyOpportunityLost.Key;
                pSearchCatalog.PropertyOpportunityLost.OptionListDefined = SearchCatalog.PropertyOpportunityLost.OptionListDefined;
                pSearchCatalog.PropertyOpportunityLost.OptionListExclusive = SearchCatalog.PropertyOpportunityLost.OptionListExclusive;
                pSearchCatalog.PropertyOpportunityLost.Mandatory = SearchCatalog.PropertyOpportunityLost.Mandatory;
                pSearchCatalog.PropertyOpportunityLost.OptionListId = SearchCatalog.PropertyOpportunityLost.OptionListId;
                pSearchCatalog.PropertyOpportunityLost.ResourceId = SearchCatalog.PropertyOpportunityLost.ResourceId;
                pSearchCatalog.PropertyOpportunityLost.FieldLabel = SearchCatalog.PropertyOpportunityLost.FieldLabel;
                pSearchCatalog.PropertyOpportunityLost.FieldName = SearchCatalog.PropertyOpportunityLost.FieldName;
                pSearchCatalog.PropertyOpportunityLost.Tag = SearchCatalog.PropertyOpportunityLost.Tag;
                pSearchCatalog.PropertyOpportunityAbandoned.Modifiable = SearchCatalog.PropertyOpportunityAbandoned.Modifiable;
                pSearchCatalog.PropertyOpportunityAbandoned.Value = SearchCatalog.PropertyOpportunityAbandoned.Value;
                pSearchCatalog.PropertyOpportunityAbandoned.Key = SearchCatalog.PropertyOpportunityAbandoned.Key;
                pSearchCatalog.PropertyOpportunityAbandoned.OptionListDefined = SearchCatalog.PropertyOpportunityAbandoned.OptionListDefined;
                pSearchCatalog.PropertyOpportunityAbandoned.OptionListExclusive = SearchCatalog.PropertyOpportunityAbandoned.OptionListExclusive;
                pSearchCatalog.PropertyOpportunityAbandoned.Mandatory = SearchCatalog.PropertyOpportunityAbandoned.Mandatory;
                pSearchCatalog.PropertyOpportunityAbandoned.OptionListId = SearchCatalog.PropertyOpportunityAbandoned.OptionListId;
                pSearchCatalog.PropertyOpportunityAbandoned.ResourceId = SearchCatalog.PropertyOpportunityAbandoned.ResourceId;
                pSearchCatalog.PropertyOpportunityAbandoned.FieldLabel = SearchCatalog.PropertyOpportunityAbandoned.FieldLabel;
                pSearchCatalog.PropertyOpportunityAbandoned.FieldName = SearchCatalog.PropertyOpportunityAbandoned.FieldName;
                pSearchCatalog.PropertyOpportunityAbandoned.Tag = SearchCatalog.PropertyOpportunityAbandoned.Tag;
                pSearchCatalog.PropertyOpportunitySuspended.Modifiable = SearchCatalog.PropertyOpportunitySuspended.Modifiable;
                pSearchCatalog.PropertyOpportunitySuspended.Value = SearchCatalog.PropertyOpportunitySuspended.Value;
                pSearchCatalog.PropertyOpportunitySuspended.Key = SearchCatalog.PropertyOpportunitySuspended.Key;
                pSearchCatalog.PropertyOpportunitySuspended.OptionListDefined = SearchCatalog.PropertyOpportunitySuspended.OptionListDefined;
                pSearchCatalog.PropertyOpportunitySuspended.OptionListExclusive = SearchCatalog.PropertyOpportunitySuspended.OptionListExclusive;
                pSearchCatalog.PropertyOpportunitySuspended.Mandatory = SearchCatalog.PropertyOpportunitySuspended.Mandatory;
                pSearchCatalog.PropertyOpportunitySuspended.OptionListId = SearchCatalog.PropertyOpportunitySuspended.OptionListId;
                pSearchCatalog.PropertyOpportunitySuspended.ResourceId = SearchCatalog.PropertyOpportunitySuspended.ResourceId;
                pSearchCatalog.PropertyOpportunitySuspended.FieldLabel = SearchCatalog.PropertyOpportunitySuspended.FieldLabel;
                pSearchCatalog.PropertyOpportunitySuspended.FieldName = SearchCatalog.PropertyOpportunitySuspended.FieldName;
                pSearchCatalog.PropertyOpportunitySuspended.Tag = SearchCatalog.PropertyOpportunitySuspended.Tag;
                // Seven campaign flags come back, matching the seven blocks copied in, with
                // Completed present only in this group.
                pSearchCatalog.PropertyCampaignOr.Modifiable = SearchCatalog.PropertyCampaignOr.Modifiable;
                pSearchCatalog.PropertyCampaignOr.Value = SearchCatalog.PropertyCampaignOr.Value;
                pSearchCatalog.PropertyCampaignOr.Key = SearchCatalog.PropertyCampaignOr.Key;
                pSearchCatalog.PropertyCampaignOr.OptionListDefined = SearchCatalog.PropertyCampaignOr.OptionListDefined;
                pSearchCatalog.PropertyCampaignOr.OptionListExclusive = SearchCatalog.PropertyCampaignOr.OptionListExclusive;
                pSearchCatalog.PropertyCampaignOr.Mandatory = SearchCatalog.PropertyCampaignOr.Mandatory;
                pSearchCatalog.PropertyCampaignOr.OptionListId = SearchCatalog.PropertyCampaignOr.OptionListId;
                pSearchCatalog.PropertyCampaignOr.ResourceId = SearchCatalog.PropertyCampaignOr.ResourceId;
                pSearchCatalog.PropertyCampaignOr.FieldLabel = SearchCatalog.PropertyCampaignOr.FieldLabel;
                pSearchCatalog.PropertyCampaignOr.FieldName = SearchCatalog.PropertyCampaignOr.FieldName;
                pSearchCatalog.PropertyCampaignOr.Tag = SearchCatalog.PropertyCampaignOr.Tag;
                pSearchCatalog.PropertyCampaignPromptValues.Modifiable = SearchCatalog.PropertyCampaignPromptValues.Modifiable;
                pSearchCatalog.PropertyCampaignPromptValues.Value = SearchCatalog.PropertyCampaignPromptValues.Value;
                pSearchCatalog.PropertyCampaignPromptValues.Key = SearchCatalog.PropertyCampaignPromptValues.Key;
                pSearchCatalog.PropertyCampaignPromptValues.OptionListDefined = SearchCatalog.PropertyCampaignPromptValues.OptionListDefined;
                pSearchCatalog.PropertyCampaignPromptValues.OptionListExclusive = SearchCatalog.PropertyCampaignPromptValues.OptionListExclusive;
                pSearchCatalog.PropertyCampaignPromptValues.Mandatory = SearchCatalog.PropertyCampaignPromptValues.Mandatory;
                pSearchCatalog.PropertyCampaignPromptValues.OptionListId = SearchCatalog.PropertyCampaignPromptValues.OptionListId;
                pSearchCatalog.PropertyCampaignPromptValues.ResourceId = SearchCatalog.PropertyCampaignPromptValues.ResourceId;
                pSearchCatalog.PropertyCampaignPromptValues.FieldLabel = SearchCatalog.PropertyCampaignPromptValues.FieldLabel;
                pSearchCatalog.PropertyCampaignPromptValues.FieldName = SearchCatalog.PropertyCampaignPromptValues.FieldName;
                pSearchCatalog.PropertyCampaignPromptValues.Tag = SearchCatalog.PropertyCampaignPromptValues.Tag;
                pSearchCatalog.PropertyCampaignNew.Modifiable = SearchCatalog.PropertyCampaignNew.Modifiable;
                pSearchCatalog.PropertyCampaignNew.Value = SearchCatalog.PropertyCampaignNew.Value;
                pSearchCatalog.PropertyCampaignNew.Key = SearchCatalog.PropertyCampaignNew.Key;
                pSearchCatalog.PropertyCampaignNew.OptionListDefined = SearchCatalog.PropertyCampaignNew.OptionListDefined;
                pSearchCatalog.PropertyCampaignNew.OptionListExclusive = SearchCatalog.PropertyCampaignNew.OptionListExclusive;
                pSearchCatalog.PropertyCampaignNew.Mandatory = SearchCatalog.PropertyCampaignNew.Mandatory;
                pSearchCatalog.PropertyCampaignNew.OptionListId = SearchCatalog.PropertyCampaignNew.OptionListId;
                pSearchCatalog.PropertyCampaignNew.ResourceId = SearchCatalog.PropertyCampaignNew.ResourceId;
                pSearchCatalog.PropertyCampaignNew.FieldLabel = SearchCatalog.PropertyCampaignNew.FieldLabel;
                pSearchCatalog.PropertyCampaignNew.FieldName = SearchCatalog.PropertyCampaignNew.FieldName;
                pSearchCatalog.PropertyCampaignNew.Tag = SearchCatalog.PropertyCampaignNew.Tag;
                pSearchCatalog.PropertyCampaignInProgress.Modifiable = SearchCatalog.PropertyCampaignInProgress.Modifiable;
                pSearchCatalog.PropertyCampaignInProgress.Value = SearchCatalog.PropertyCampaignInProgress.Value;
                pSearchCatalog.PropertyCampaignInProgress.Key = SearchCatalog.PropertyCampaignInProgress.Key;
                pSearchCatalog.PropertyCampaignInProgress.OptionListDefined = SearchCatalog.PropertyCampaignInProgress.OptionListDefined;
                pSearchCatalog.PropertyCampaignInProgress.OptionListExclusive = SearchCatalog.PropertyCampaignInProgress.OptionListExclusive;
                pSearchCatalog.PropertyCampaignInProgress.Mandatory = SearchCatalog.PropertyCampaignInProgress.Mandatory;
                pSearchCatalog.PropertyCampaignInProgress.OptionListId = SearchCatalog.PropertyCampaignInProgress.OptionListId;
                pSearchCatalog.PropertyCampaignInProgress.ResourceId = SearchCatalog.PropertyCampaignInProgress.ResourceId;
                pSearchCatalog.PropertyCampaignInProgress.FieldLabel = SearchCatalog.PropertyCampaignInProgress.FieldLabel;
                pSearchCatalog.PropertyCampaignInProgress.FieldName = SearchCatalog.PropertyCampaignInProgress.FieldName;
                pSearchCatalog.PropertyCampaignInProgress.Tag = SearchCatalog.PropertyCampaignInProgress.Tag;
                pSearchCatalog.PropertyCampaignCompleted.Modifiable = SearchCatalog.PropertyCampaignCompleted.Modifiable;
                pSearchCatalog.PropertyCampaignCompleted.Value = SearchCatalog.PropertyCampaignCompleted.Value;
                pSearchCatalog.PropertyCampaignCompleted.Key = SearchCatalog.PropertyCampaignCompleted.Key;
                pSearchCatalog.PropertyCampaignCompleted.OptionListDefined = SearchCatalog.PropertyCampaignCompleted.OptionListDefined;
                pSearchCatalog.PropertyCampaignCompleted.OptionListExclusive = SearchCatalog.PropertyCampaignCompleted.OptionListExclusive;
                pSearchCatalog.PropertyCampaignCompleted.Mandatory = SearchCatalog.PropertyCampaignCompleted.Mandatory;
                pSearchCatalog.PropertyCampaignCompleted.OptionListId = SearchCatalog.PropertyCampaignCompleted.OptionListId;
                pSearchCatalog.PropertyCampaignCompleted.ResourceId = SearchCatalog.PropertyCampaignCompleted.ResourceId;
                pSearchCatalog.PropertyCampaignCompleted.FieldLabel = SearchCatalog.PropertyCampaignCompleted.FieldLabel;
                pSearchCatalog.PropertyCampaignCompleted.FieldName = SearchCatalog.PropertyCampaignCompleted.FieldName;
                pSearchCatalog.PropertyCampaignCompleted.Tag = SearchCatalog.PropertyCampaignCompleted.Tag;
                pSearchCatalog.PropertyCampaignAbandoned.Modifiable = SearchCatalog.PropertyCampaignAbandoned.Modifiable;
                pSearchCatalog.PropertyCampaignAbandoned.Value = SearchCatalog.PropertyCampaignAbandoned.Value;
                pSearchCatalog.PropertyCampaignAbandoned.Key = SearchCatalog.PropertyCampaignAbandoned.Key;
                pSearchCatalog.PropertyCampaignAbandoned.OptionListDefined = SearchCatalog.PropertyCampaignAbandoned.OptionListDefined;
                pSearchCatalog.PropertyCampaignAbandoned.OptionListExclusive = SearchCatalog.PropertyCampaignAbandoned.OptionListExclusive;
                pSearchCatalog.PropertyCampaignAbandoned.Mandatory = SearchCatalog.PropertyCampaignAbandoned.Mandatory;
                pSearchCatalog.PropertyCampaignAbandoned.OptionListId = SearchCatalog.PropertyCampaignAbandoned.OptionListId;
                pSearchCatalog.PropertyCampaignAbandoned.ResourceId = SearchCatalog.PropertyCampaignAbandoned.ResourceId;
                pSearchCatalog.PropertyCampaignAbandoned.FieldLabel = SearchCatalog.PropertyCampaignAbandoned.FieldLabel;
                pSearchCatalog.PropertyCampaignAbandoned.FieldName = SearchCatalog.PropertyCampaignAbandoned.FieldName;
                pSearchCatalog.PropertyCampaignAbandoned.Tag = SearchCatalog.PropertyCampaignAbandoned.Tag;
                pSearchCatalog.PropertyCampaignSuspended.Modifiable = SearchCatalog.PropertyCampaignSuspended.Modifiable;
                pSearchCatalog.PropertyCampaignSuspended.Value = SearchCatalog.PropertyCampaignSuspended.Value;
                pSearchCatalog.PropertyCampaignSuspended.Key = SearchCatalog.PropertyCampaignSuspended.Key;
                pSearchCatalog.PropertyCampaignSuspended.OptionListDefined = SearchCatalog.PropertyCampaignSuspended.OptionListDefined;
                pSearchCatalog.PropertyCampaignSuspended.OptionListExclusive = SearchCatalog.PropertyCampaignSuspended.OptionListExclusive;
                pSearchCatalog.PropertyCampaignSuspended.Mandatory = SearchCatalog.PropertyCampaignSuspended.Mandatory;
                pSearchCatalog.PropertyCampaignSuspended.OptionListId = SearchCatalog.PropertyCampaignSuspended.OptionListId;
                pSearchCatalog.PropertyCampaignSuspended.ResourceId = SearchCatalog.PropertyCampaignSuspended.ResourceId;
                pSearchCatalog.PropertyCampaignSuspended.FieldLabel = SearchCatalog.PropertyCampaignSuspended.FieldLabel;
                pSearchCatalog.PropertyCampaignSuspended.FieldName = SearchCatalog.PropertyCampaignSuspended.FieldName;
                pSearchCatalog.PropertyCampaignSuspended.Tag = SearchCatalog.PropertyCampaignSuspended.Tag;
                // The two CSCase fields close the property flags. After them, only
                // AssociatedColumnSetup and the catalog-level values remain.
                pSearchCatalog.PropertyCSCaseOr.Modifiable = SearchCatalog.PropertyCSCaseOr.Modifiable;
                pSearchCatalog.PropertyCSCaseOr.Value = SearchCatalog.PropertyCSCaseOr.Value;
                pSearchCatalog.PropertyCSCaseOr.Key = SearchCatalog.PropertyCSCaseOr.Key;
                pSearchCatalog.PropertyCSCaseOr.OptionListDefined = SearchCatalog.PropertyCSCaseOr.OptionListDefined;
                pSearchCatalog.PropertyCSCaseOr.OptionListExclusive = SearchCatalog.PropertyCSCaseOr.OptionListExclusive;
                pSearchCatalog.PropertyCSCaseOr.Mandatory = SearchCatalog.PropertyCSCaseOr.Mandatory;
                pSearchCatalog.PropertyCSCaseOr.OptionListId = SearchCatalog.PropertyCSCaseOr.OptionListId;
                pSearchCatalog.PropertyCSCaseOr.ResourceId = SearchCatalog.PropertyCSCaseOr.ResourceId;
                pSearchCatalog.PropertyCSCaseOr.FieldLabel = SearchCatalog.PropertyCSCaseOr.FieldLabel;
                pSearchCatalog.PropertyCSCaseOr.FieldName = SearchCatalog.PropertyCSCaseOr.FieldName;
                pSearchCatalog.PropertyCSCaseOr.Tag = SearchCatalog.PropertyCSCaseOr.Tag;
                pSearchCatalog.PropertyCSCasePromptValues.Modifiable = SearchCatalog.PropertyCSCasePromptValues.Modifiable;
                pSearchCatalog.PropertyCSCasePromptValues.Value = SearchCatalog.PropertyCSCasePromptValues.Value;
                pSearchCatalog.PropertyCSCasePromptValues.Key = SearchCatalog.PropertyCSCasePromptValues.Key;
                pSearchCatalog.PropertyCSCasePromptValues.OptionListDefined = SearchCatalog.PropertyCSCasePromptValues.OptionListDefined;
                pSearchCatalog.PropertyCSCasePromptValues.OptionListExclusive = SearchCatalog.PropertyCSCasePromptValues.OptionListExclusive;
                pSearchCatalog.PropertyCSCasePromptValues.Mandatory = SearchCatalog.PropertyCSCasePromptValues.Mandatory;
                pSearchCatalog.PropertyCSCasePromptValues.OptionListId = SearchCatalog.PropertyCSCasePromptValues.OptionListId;
                pSearchCatalog.PropertyCSCasePromptValues.ResourceId = SearchCatalog.PropertyCSCasePromptValues.ResourceId;
                pSearchCatalog.PropertyCSCasePromptValues.FieldLabel = SearchCatalog.PropertyCSCasePromptValues.FieldLabel;
                pSearchCatalog.PropertyCSCasePromptValues.FieldName = SearchCatalog.PropertyCSCasePromptValues.FieldName;
                pSearchCatalog.PropertyCSCasePromptValues.Tag = SearchCatalog.PropertyCSCasePromptValues.Tag;
                // AssociatedColumnSetup is returned with the same attribute set as the other text
                // fields.
                pSearchCatalog.AssociatedColumnSetup.MustBeUserOrGroupKey = SearchCatalog.AssociatedColumnSetup.MustBeUserOrGroupKey;
                // AssociatedColumnSetup returns its character limits and key flags, even though
                // only its Value and Tag could be sent in.
                pSearchCatalog.AssociatedColumnSetup.MustBeUserKey = SearchCatalog.AssociatedColumnSetup.MustBeUserKey;
                pSearchCatalog.AssociatedColumnSetup.MaximumCharacters = SearchCatalog.AssociatedColumnSetup.MaximumCharacters;
                pSearchCatalog.AssociatedColumnSetup.MinimumCharacters = SearchCatalog.AssociatedColumnSetup.MinimumCharacters;
                pSearchCatalog.AssociatedColumnSetup.Value = SearchCatalog.AssociatedColumnSetup.Value;
                pSearchCatalog.AssociatedColumnSetup.Key = SearchCatalog.AssociatedColumnSetup.Key;
                pSearchCatalog.AssociatedColumnSetup.OptionListDefined = SearchCatalog.AssociatedColumnSetup.OptionListDefined;
                pSearchCatalog.AssociatedColumnSetup.OptionListExclusive = SearchCatalog.AssociatedColumnSetup.OptionListExclusive;
                pSearchCatalog.AssociatedColumnSetup.Mandatory = SearchCatalog.AssociatedColumnSetup.Mandatory;
                pSearchCatalog.AssociatedColumnSetup.OptionListId = SearchCatalog.AssociatedColumnSetup.OptionListId;
                pSearchCatalog.AssociatedColumnSetup.ResourceId = SearchCatalog.AssociatedColumnSetup.ResourceId;
                pSearchCatalog.AssociatedColumnSetup.Modifiable = SearchCatalog.AssociatedColumnSetup.Modifiable;
                pSearchCatalog.AssociatedColumnSetup.FieldLabel = SearchCatalog.AssociatedColumnSetup.FieldLabel;
                pSearchCatalog.AssociatedColumnSetup.FieldName = SearchCatalog.AssociatedColumnSetup.FieldName;
                pSearchCatalog.AssociatedColumnSetup.Tag = SearchCatalog.AssociatedColumnSetup.Tag;
                // Neither AssociatedColumnSetupName nor DisplayName was sent to Update. These
                // lines hand the caller the catalog's values for both, replacing whatever it sent.
                // In all, the copy-back makes 365 assignments: 60 for the four text fields, 26 for
                // the two numeric fields, 275 for the 25 property flags, and 4 catalog-level
                // values.
                pSearchCatalog.AssociatedColumnSetupName = SearchCatalog.AssociatedColumnSetupName;
                pSearchCatalog.DisplayName = SearchCatalog.DisplayName;
                pSearchCatalog.OwnerAddressBook = SearchCatalog.OwnerAddressBook;
                // The key is copied back last, so a catalog saved without a caller key returns
                // with the key the saved catalog holds.
                pSearchCatalog.Key = SearchCatalog.Key;
            }
            catch (MxException mxError)
            {
                // Only failures raised as MxException are turned into a false result with message
                // and detail.
                toReturn = false;
                // A new ErrorMessage is built for each failure. Because errMsg stays null on every
                // successful path, callers can test it for null as well as reading the bool.
                errMsg = new ErrorMessage();
                errMsg.Detail = mxError.ErrorDetail;
                errMsg.Message = mxError.ErrorMessage;
            }

            // true means Update returned and the full copy-back ran. false means an MxException
            // stopped the sequence. If it stopped at Update or earlier, pSearchCatalog still holds
            // exactly what the caller sent.
            return toReturn;
        }
}
