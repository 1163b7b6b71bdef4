/*
 * Creates a search catalog record from a client-supplied SearchCatalog and sends the server's
 * resulting state back through the same ref parameter. A fresh Valraria.Data.SearchCatalog is
 * built from sKeyToSpecifyType. The caller's values are copied onto it only for fields that this
 * server-side object reports as modifiable, and then the access object's Insert is called. After
 * Insert returns, each field's value and its metadata (limits, option-list settings, labels,
 * names, tags) are copied from the server-side object back onto pSearchCatalog. The client
 * therefore receives what the server holds, not what it sent. An MxException becomes a false
 * return plus an ErrorMessage; any other exception leaves the method uncaught.
 */
using System.Web;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Exposes the method over SOAP. Because pSearchCatalog is a ref parameter, ASP.NET web
    /// services serialize it in both the request and the response, which is how the copy-back at
    /// the end of the try block reaches the client. errMsg is out-only, so the client never sends
    /// it and only receives it beside the bool result. sLoginString and sKeyToSpecifyType are each
    /// used in exactly one place: the access-object factory and the catalog constructor.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessInsert( 
        string sLoginString 
        , ref SearchCatalog pSearchCatalog
        , string sKeyToSpecifyType
        , out ErrorMessage errMsg 
        )
    {
        // Starts as true and is cleared only in the MxException handler. The method therefore
        // returns true whenever the whole try block, including every copy-back assignment, runs to
        // its end.
        bool bSucceed = true;
        // An out parameter must be assigned on every path before return. Setting it to null first
        // means a successful call always reports errMsg as null, and only the catch path replaces
        // it with a populated ErrorMessage.
        errMsg = null;
        // Only MxException is caught below. A NullReferenceException, for example from a null
        // pSearchCatalog or a null sub-field such as pSearchCatalog.Name, is not an MxException.
        // It escapes the method, so the client gets a SOAP fault instead of a false return with an
        // ErrorMessage.
        try
        {
            // The master is used only as a factory for the access object on the next line; nothing
            // else in this method touches it after that call.
            AddressBookMaster mxMaster = GetAddressBookMaster();
            // sLoginString reaches nothing else in this method. The access object built from it is
            // the one whose Insert stores the catalog further down, so whatever the login governs
            // applies through this object.
            SearchCatalogAccess mxSearchCatalogAccess = mxMaster.CreateSearchCatalogAccess(sLoginString);
            // Set on the access object before its only use, the Insert call, and not touched
            // again. The FieldLabel values later returned to the caller are read from the
            // server-side catalog after Insert, under this setting.
            mxSearchCatalogAccess.PopulateFieldLabels = false;
            // The server-side catalog is built from sKeyToSpecifyType, not from the caller's
            // object. Its starting values and Modifiable flags come from this construction. Those
            // flags, not the Modifiable flags the client sent, decide below which of the caller's
            // values are taken. Any field that is not copied keeps the value it was constructed
            // with.
            Valraria.Data.SearchCatalog mxSearchCatalog = new Valraria.Data.SearchCatalog(sKeyToSpecifyType);
            // Owner is one of four fields copied with an extra guard; the others are ReadAccess,
            // Name and AssociatedColumnSetup. The caller's Value is taken only when it is neither
            // null nor empty, while the Tag is copied whenever the field is modifiable. Example: a
            // caller sending Owner.Value = "" with Owner.Tag = t keeps the constructed owner but
            // still has t stored on the new catalog.
            if (mxSearchCatalog.Owner.Modifiable)
            {
                // A null or empty incoming value is treated as not supplied. A client therefore
                // cannot blank the owner through this method; it can only replace it with a
                // non-empty string.
                if (pSearchCatalog.Owner.Value != null && pSearchCatalog.Owner.Value != "")
                {
                   mxSearchCatalog.Owner.Value = pSearchCatalog.Owner.Value;
                }
                // Tag sits outside the inner if, so it is copied even when Value was skipped. A
                // null Tag from the caller overwrites whatever the constructed catalog held.
                mxSearchCatalog.Owner.Tag = pSearchCatalog.Owner.Tag;
            }
            // Same pattern as Owner: the modifiable check on the server-side field, the value
            // taken only if non-empty, and the tag always taken. When ReadAccess is not
            // modifiable, both the caller's value and its tag are dropped without any error being
            // returned.
            if (mxSearchCatalog.ReadAccess.Modifiable)
            {
                if (pSearchCatalog.ReadAccess.Value != null && pSearchCatalog.ReadAccess.Value != "")
                {
                   mxSearchCatalog.ReadAccess.Value = pSearchCatalog.ReadAccess.Value;
                }
                mxSearchCatalog.ReadAccess.Tag = pSearchCatalog.ReadAccess.Tag;
            }
            // Name follows the same guarded copy. Worked case: Modifiable is true and the caller
            // sends Name.Value = null with Name.Tag = t. The catalog keeps its constructed name
            // and takes t. After Insert, the copy-back overwrites the caller's null Name.Value
            // with the server-side name.
            if (mxSearchCatalog.Name.Modifiable)
            {
                if (pSearchCatalog.Name.Value != null && pSearchCatalog.Name.Value != "")
                {
                   mxSearchCatalog.Name.Value = pSearchCatalog.Name.Value;
                }
                mxSearchCatalog.Name.Tag = pSearchCatalog.Name.Tag;
            }
            // From here through the Property fields, values are copied without the null-or-empty
            // guard. When the field is modifiable, Value is taken exactly as sent, so a default
            // left in the client's object replaces the constructed one. This method does no range
            // check against MinimumValue or MaximumValue; those limits are only read back to the
            // caller after Insert.
            if (mxSearchCatalog.MaximumNumberOfRecords.Modifiable)
            {
                // Value and Tag are written independently, so their order here has no effect on
                // the result.
                mxSearchCatalog.MaximumNumberOfRecords.Value = pSearchCatalog.MaximumNumberOfRecords.Value;
                mxSearchCatalog.MaximumNumberOfRecords.Tag = pSearchCatalog.MaximumNumberOfRecords.Tag;
            }
            // Copied like MaximumNumberOfRecords. This field also returns MaximumValue and
            // MinimumValue in the copy-back, but the incoming value is not compared with them in
            // this method.
            if (mxSearchCatalog.ModifyCurrentListOption.Modifiable)
            {
                mxSearchCatalog.ModifyCurrentListOption.Value = pSearchCatalog.ModifyCurrentListOption.Value;
                mxSearchCatalog.ModifyCurrentListOption.Tag = pSearchCatalog.ModifyCurrentListOption.Tag;
            }
            // The Property fields form groups for address-book entries, opportunities, campaigns
            // and cases, each group opening with an Or field and a PromptValues field. Each is
            // copied only when the server-side field is modifiable, with Value and Tag taken
            // verbatim from the caller.
            if (mxSearchCatalog.PropertyAbEntryOr.Modifiable)
            {
                mxSearchCatalog.PropertyAbEntryOr.Value = pSearchCatalog.PropertyAbEntryOr.Value;
                mxSearchCatalog.PropertyAbEntryOr.Tag = pSearchCatalog.PropertyAbEntryOr.Tag;
            }
            // The inbound copy never reads Key, Mandatory or any option-list setting from the
            // caller. For this and every other field, only Value and Tag can be influenced by the
            // client.
            if (mxSearchCatalog.PropertyAbEntryPromptValues.Modifiable)
            {
                mxSearchCatalog.PropertyAbEntryPromptValues.Value = pSearchCatalog.PropertyAbEntryPromptValues.Value;
                mxSearchCatalog.PropertyAbEntryPromptValues.Tag = pSearchCatalog.PropertyAbEntryPromptValues.Tag;
            }
            // If this field is not modifiable, a Value sent by the client has no effect, and the
            // copy-back later replaces it in the response. The client can spot the rejection only
            // by comparing what it sent with what came back, or by checking the returned
            // Modifiable flag.
            if (mxSearchCatalog.PropertyAbEntryContact.Modifiable)
            {
                mxSearchCatalog.PropertyAbEntryContact.Value = pSearchCatalog.PropertyAbEntryContact.Value;
                mxSearchCatalog.PropertyAbEntryContact.Tag = pSearchCatalog.PropertyAbEntryContact.Tag;
            }
            // The Mandatory flag is not checked anywhere in this method. A field left at the
            // client's default is passed to Insert as it stands.
            if (mxSearchCatalog.PropertyAbEntryIndividual.Modifiable)
            {
                mxSearchCatalog.PropertyAbEntryIndividual.Value = pSearchCatalog.PropertyAbEntryIndividual.Value;
                mxSearchCatalog.PropertyAbEntryIndividual.Tag = pSearchCatalog.PropertyAbEntryIndividual.Tag;
            }
            // Each block touches only its own field on the server-side object, so fields of the
            // same group are set independently and a rejected field does not block the others.
            if (mxSearchCatalog.PropertyAbEntryCompany.Modifiable)
            {
                mxSearchCatalog.PropertyAbEntryCompany.Value = pSearchCatalog.PropertyAbEntryCompany.Value;
                mxSearchCatalog.PropertyAbEntryCompany.Tag = pSearchCatalog.PropertyAbEntryCompany.Tag;
            }
            // The three leads fields are copied independently. This method applies no rule across
            // their combination, so whatever mix of modifiable values the client sends is passed
            // to Insert unchanged.
            if (mxSearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable)
            {
                mxSearchCatalog.PropertyAbEntryNotLeadsOnly.Value = pSearchCatalog.PropertyAbEntryNotLeadsOnly.Value;
                mxSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag;
            }
            if (mxSearchCatalog.PropertyAbEntryLeadsOnly.Modifiable)
            {
                mxSearchCatalog.PropertyAbEntryLeadsOnly.Value = pSearchCatalog.PropertyAbEntryLeadsOnly.Value;
                mxSearchCatalog.PropertyAbEntryLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryLeadsOnly.Tag;
            }
            if (mxSearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable)
            {
                mxSearchCatalog.PropertyAbEntryMyLeadsOnly.Value = pSearchCatalog.PropertyAbEntryMyLeadsOnly.Value;
                mxSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag;
            }
            // Opportunity group: the Or and PromptValues fields, followed by one field per status
            // from New to Suspended, all copied with the same unguarded Value and Tag pattern.
            if (mxSearchCatalog.PropertyOpportunityOr.Modifiable)
            {
                mxSearchCatalog.PropertyOpportunityOr.Value = pSearchCatalog.PropertyOpportunityOr.Value;
                mxSearchCatalog.PropertyOpportunityOr.Tag = pSearchCatalog.PropertyOpportunityOr.Tag;
            }
            if (mxSearchCatalog.PropertyOpportunityPromptValues.Modifiable)
            {
                mxSearchCatalog.PropertyOpportunityPromptValues.Value = pSearchCatalog.PropertyOpportunityPromptValues.Value;
                mxSearchCatalog.PropertyOpportunityPromptValues.Tag = pSearchCatalog.PropertyOpportunityPromptValues.Tag;
            }
            // The status fields New through Suspended are copied one at a time with no cross-field
            // check, so any combination the client sends for the modifiable ones reaches Insert as
            // sent.
            if (mxSearchCatalog.PropertyOpportunityNew.Modifiable)
            {
                mxSearchCatalog.PropertyOpportunityNew.Value = pSearchCatalog.PropertyOpportunityNew.Value;
                mxSearchCatalog.PropertyOpportunityNew.Tag = pSearchCatalog.PropertyOpportunityNew.Tag;
            }
            if (mxSearchCatalog.PropertyOpportunityInProgress.Modifiable)
            {
                mxSearchCatalog.PropertyOpportunityInProgress.Value = pSearchCatalog.PropertyOpportunityInProgress.Value;
                mxSearchCatalog.PropertyOpportunityInProgress.Tag = pSearchCatalog.PropertyOpportunityInProgress.Tag;
            }
            if (mxSearchCatalog.PropertyOpportunityWon.Modifiable)
            {
                mxSearchCatalog.PropertyOpportunityWon.Value = pSearchCatalog.PropertyOpportunityWon.Value;
                mxSearchCatalog.PropertyOpportunityWon.Tag = pSearchCatalog.PropertyOpportunityWon.Tag;
            }
            if (mxSearchCatalog.PropertyOpportunityLost.Modifiable)
            {
                mxSearchCatalog.PropertyOpportunityLost.Value = pSearchCatalog.PropertyOpportunityLost.Value;
                mxSearchCatalog.PropertyOpportunityLost.Tag = pSearchCatalog.PropertyOpportunityLost.Tag;
            }
            if (mxSearchCatalog.PropertyOpportunityAbandoned.Modifiable)
            {
                mxSearchCatalog.PropertyOpportunityAbandoned.Value = pSearchCatalog.PropertyOpportunityAbandoned.Value;
                mxSearchCatalog.PropertyOpportunityAbandoned.Tag = pSearchCatalog.PropertyOpportunityAbandoned.Tag;
            }
            if (mxSearchCatalog.PropertyOpportunitySuspended.Modifiable)
            {
                mxSearchCatalog.PropertyOpportunitySuspended.Value = pSearchCatalog.PropertyOpportunitySuspended.Value;
                mxSearchCatalog.PropertyOpportunitySuspended.Tag = pSearchCatalog.PropertyOpportunitySuspended.Tag;
            }
            // The campaign group mirrors the opportunity group, except that Completed stands where
            // Won and Lost stand there. The copy pattern is identical.
            if (mxSearchCatalog.PropertyCampaignOr.Modifiable)
            {
                mxSearchCatalog.PropertyCampaignOr.Value = pSearchCatalog.PropertyCampaignOr.Value;
                mxSearchCatalog.PropertyCampaignOr.Tag = pSearchCatalog.PropertyCampaignOr.Tag;
            }
            if (mxSearchCatalog.PropertyCampaignPromptValues.Modifiable)
            {
                mxSearchCatalog.PropertyCampaignPromptValues.Value = pSearchCatalog.PropertyCampaignPromptValues.Value;
                mxSearchCatalog.PropertyCampaignPromptValues.Tag = pSearchCatalog.PropertyCampaignPromptValues.Tag;
            }
            if (mxSearchCatalog.PropertyCampaignNew.Modifiable)
            {
                mxSearchCatalog.PropertyCampaignNew.Value = pSearchCatalog.PropertyCampaignNew.Value;
                mxSearchCatalog.PropertyCampaignNew.Tag = pSearchCatalog.PropertyCampaignNew.Tag;
            }
            if (mxSearchCatalog.PropertyCampaignInProgress.Modifiable)
            {
                mxSearchCatalog.PropertyCampaignInProgress.Value = pSearchCatalog.PropertyCampaignInProgress.Value;
                mxSearchCatalog.PropertyCampaignInProgress.Tag = pSearchCatalog.PropertyCampaignInProgress.Tag;
            }
            // Like every other Property field, Completed is taken only when the server-side flag
            // allows it; its Tag is copied together with its Value.
            if (mxSearchCatalog.PropertyCampaignCompleted.Modifiable)
            {
                mxSearchCatalog.PropertyCampaignCompleted.Value = pSearchCatalog.PropertyCampaignCompleted.Value;
                mxSearchCatalog.PropertyCampaignCompleted.Tag = pSearchCatalog.PropertyCampaignCompleted.Tag;
            }
            if (mxSearchCatalog.PropertyCampaignAbandoned.Modifiable)
            {
                mxSearchCatalog.PropertyCampaignAbandoned.Value = pSearchCatalog.PropertyCampaignAbandoned.Value;
                mxSearchCatalog.PropertyCampaignAbandoned.Tag = pSearchCatalog.PropertyCampaignAbandoned.Tag;
            }
            if (mxSearchCatalog.PropertyCampaignSuspended.Modifiable)
            {
                mxSearchCatalog.PropertyCampaignSuspended.Value = pSearchCatalog.PropertyCampaignSuspended.Value;
                mxSearchCatalog.PropertyCampaignSuspended.Tag = pSearchCatalog.PropertyCampaignSuspended.Tag;
            }
            // The case group has only the Or and PromptValues fields, both copied in the same way
            // as the other groups.
            if (mxSearchCatalog.PropertyCSCaseOr.Modifiable)
            {
                mxSearchCatalog.PropertyCSCaseOr.Value = pSearchCatalog.PropertyCSCaseOr.Value;
                mxSearchCatalog.PropertyCSCaseOr.Tag = pSearchCatalog.PropertyCSCaseOr.Tag;
            }
            if (mxSearchCatalog.PropertyCSCasePromptValues.Modifiable)
            {
                mxSearchCatalog.PropertyCSCasePromptValues.Value = pSearchCatalog.PropertyCSCasePromptValues.Value;
                mxSearchCatalog.PropertyCSCasePromptValues.Tag = pSearchCatalog.PropertyCSCasePromptValues.Tag;
            }
            // Last guarded field: as with Owner, a null or empty value keeps the constructed setup
            // while the Tag is still copied. Its copy-back also returns AssociatedColumnSetupName,
            // which the caller never sends in.
            if (mxSearchCatalog.AssociatedColumnSetup.Modifiable)
            {
                if (pSearchCatalog.AssociatedColumnSetup.Value != null && pSearchCatalog.AssociatedColumnSetup.Value != "")
                {
                   mxSearchCatalog.AssociatedColumnSetup.Value = pSearchCatalog.AssociatedColumnSetup.Value;
                }
                mxSearchCatalog.AssociatedColumnSetup.Tag = pSearchCatalog.AssociatedColumnSetup.Tag;
            }
            // Unlike every field above, OwnerAddressBook has no Modifiable check: any non-null,
            // non-empty string from the caller replaces the constructed one. It is also the only
            // read of pSearchCatalog before Insert that runs regardless of the modifiable flags. A
            // null pSearchCatalog therefore throws here at the latest, as a NullReferenceException
            // that the catch below does not handle.
            if (pSearchCatalog.OwnerAddressBook != null && pSearchCatalog.OwnerAddressBook != "")
            {
                mxSearchCatalog.OwnerAddressBook = pSearchCatalog.OwnerAddressBook;
            }
            // Insert receives the fully prepared server-side catalog. If it throws an MxException,
            // control jumps to the catch and none of the copy-back runs, so the ref parameter goes
            // back to the client exactly as it was sent. If Insert returns, the lines below read
            // the catalog's state afterwards, which is how any value Insert assigns to the catalog
            // reaches the caller.
            mxSearchCatalogAccess.Insert(mxSearchCatalog);
            // The copy-back overwrites every property the client can see, including Modifiable.
            // The client thus learns the server's flag even though its own flag was never
            // consulted on the way in.
            pSearchCatalog.Owner.Modifiable = mxSearchCatalog.Owner.Modifiable;
            // MustBeUserOrGroupKey, MustBeUserKey and the character limits appear only on Owner,
            // ReadAccess, Name and AssociatedColumnSetup. MaximumNumberOfRecords and
            // ModifyCurrentListOption carry MaximumValue and MinimumValue instead, and the
            // Property fields carry neither.
            pSearchCatalog.Owner.MustBeUserOrGroupKey = mxSearchCatalog.Owner.MustBeUserOrGroupKey;
            pSearchCatalog.Owner.MustBeUserKey = mxSearchCatalog.Owner.MustBeUserKey;
            pSearchCatalog.Owner.MaximumCharacters = mxSearchCatalog.Owner.MaximumCharacters;
            pSearchCatalog.Owner.MinimumCharacters = mxSearchCatalog.Owner.MinimumCharacters;
            // Unlike the inbound copy, Value is returned without the null-or-empty guard, so a
            // null on the server side reaches the client as null. A caller who sent an empty owner
            // receives the server's owner instead.
            pSearchCatalog.Owner.Value = mxSearchCatalog.Owner.Value;
            // Each field has its own Key, separate from the catalog's Key copied at the very end.
            pSearchCatalog.Owner.Key = mxSearchCatalog.Owner.Key;
            // OptionListDefined, OptionListExclusive and OptionListId are returned for every field
            // but never read from the caller, so a client cannot change them through this method.
            pSearchCatalog.Owner.OptionListDefined = mxSearchCatalog.Owner.OptionListDefined;
            pSearchCatalog.Owner.OptionListExclusive = mxSearchCatalog.Owner.OptionListExclusive;
            pSearchCatalog.Owner.Mandatory = mxSearchCatalog.Owner.Mandatory;
            pSearchCatalog.Owner.OptionListId = mxSearchCatalog.Owner.OptionListId;
            pSearchCatalog.Owner.ResourceId = mxSearchCatalog.Owner.ResourceId;
            // FieldLabel is read after Insert from a catalog handled by an access object with
            // PopulateFieldLabels set to false, so it carries whatever the catalog holds under
            // that setting.
            pSearchCatalog.Owner.FieldLabel = mxSearchCatalog.Owner.FieldLabel;
            pSearchCatalog.Owner.FieldName = mxSearchCatalog.Owner.FieldName;
            // Tag comes back from the server-side object. For a modifiable field this is the
            // caller's own tag. For a non-modifiable field it is whatever construction or Insert
            // left, which may differ from what was sent.
            pSearchCatalog.Owner.Tag = mxSearchCatalog.Owner.Tag;
            // The ReadAccess copy-back uses the same fifteen assignments as Owner, in the same
            // order. When a property is added to a field, it must be added to its block here too.
            // A property left out simply keeps the client's own value in the response.
            pSearchCatalog.ReadAccess.Modifiable = mxSearchCatalog.ReadAccess.Modifiable;
            pSearchCatalog.ReadAccess.MustBeUserOrGroupKey = mxSearchCatalog.ReadAccess.MustBeUserOrGroupKey;
            pSearchCatalog.ReadAccess.MustBeUserKey = mxSearchCatalog.ReadAccess.MustBeUserKey;
            pSearchCatalog.ReadAccess.MaximumCharacters = mxSearchCatalog.ReadAccess.MaximumCharacters;
            pSearchCatalog.ReadAccess.MinimumCharacters = mxSearchCatalog.ReadAccess.MinimumCharacters;
            pSearchCatalog.ReadAccess.Value = mxSearchCatalog.ReadAccess.Value;
            pSearchCatalog.ReadAccess.Key = mxSearchCatalog.ReadAccess.Key;
            pSearchCatalog.ReadAccess.OptionListDefined = mxSearchCatalog.ReadAccess.OptionListDefined;
            pSearchCatalog.ReadAccess.OptionListExclusive = mxSearchCatalog.ReadAccess.OptionListExclusive;
            pSearchCatalog.ReadAccess.Mandatory = mxSearchCatalog.ReadAccess.Mandatory;
            pSearchCatalog.ReadAccess.OptionListId = mxSearchCatalog.ReadAccess.OptionListId;
            pSearchCatalog.ReadAccess.ResourceId = mxSearchCatalog.ReadAccess.ResourceId;
            pSearchCatalog.ReadAccess.FieldLabel = mxSearchCatalog.ReadAccess.FieldLabel;
            pSearchCatalog.ReadAccess.FieldName = mxSearchCatalog.ReadAccess.FieldName;
            pSearchCatalog.ReadAccess.Tag = mxSearchCatalog.ReadAccess.Tag;
            // Name returns the same fifteen properties. Because a null or empty name was never
            // sent to the server, the Name.Value the client gets back is always the server-side
            // one.
            pSearchCatalog.Name.Modifiable = mxSearchCatalog.Name.Modifiable;
            pSearchCatalog.Name.MustBeUserOrGroupKey = mxSearchCatalog.Name.MustBeUserOrGroupKey;
            pSearchCatalog.Name.MustBeUserKey = mxSearchCatalog.Name.MustBeUserKey;
            pSearchCatalog.Name.MaximumCharacters = mxSearchCatalog.Name.MaximumCharacters;
            pSearchCatalog.Name.MinimumCharacters = mxSearchCatalog.Name.MinimumCharacters;
            pSearchCatalog.Name.Value = mxSearchCatalog.Name.Value;
            pSearchCatalog.Name.Key = mxSearchCatalog.Name.Key;
            pSearchCatalog.Name.OptionListDefined = mxSearchCatalog.Name.OptionListDefined;
            pSearchCatalog.Name.OptionListExclusive = mxSearchCatalog.Name.OptionListExclusive;
            pSearchCatalog.Name.Mandatory = mxSearchCatalog.Name.Mandatory;
            pSearchCatalog.Name.OptionListId = mxSearchCatalog.Name.OptionListId;
            pSearchCatalog.Name.ResourceId = mxSearchCatalog.Name.ResourceId;
            pSearchCatalog.Name.FieldLabel = mxSearchCatalog.Name.FieldLabel;
            pSearchCatalog.Name.FieldName = mxSearchCatalog.Name.FieldName;
            pSearchCatalog.Name.Tag = mxSearchCatalog.Name.Tag;
            // This block has no MustBe flags or character limits. Instead it returns MaximumValue
            // and MinimumValue, which show the range the server-side field holds after Insert.
            pSearchCatalog.MaximumNumberOfRecords.Modifiable = mxSearchCatalog.MaximumNumberOfRecords.Modifiable;
            // For a non-modifiable field, the returned Value is the constructed one rather than
            // the caller's. For a modifiable field, it is the caller's value unless Insert changed
            // it.
            pSearchCatalog.MaximumNumberOfRecords.Value = mxSearchCatalog.MaximumNumberOfRecords.Value;
            pSearchCatalog.MaximumNumberOfRecords.MaximumValue = mxSearchCatalog.MaximumNumberOfRecords.MaximumValue;
            pSearchCatalog.MaximumNumberOfRecords.MinimumValue = mxSearchCatalog.MaximumNumberOfRecords.MinimumValue;
            pSearchCatalog.MaximumNumberOfRecords.Key = mxSearchCatalog.MaximumNumberOfRecords.Key;
            pSearchCatalog.MaximumNumberOfRecords.OptionListDefined = mxSearchCatalog.MaximumNumberOfRecords.OptionListDefined;
            pSearchCatalog.MaximumNumberOfRecords.OptionListExclusive = mxSearchCatalog.MaximumNumberOfRecords.OptionListExclusive;
            pSearchCatalog.MaximumNumberOfRecords.Mandatory = mxSearchCatalog.MaximumNumberOfRecords.Mandatory;
            pSearchCatalog.MaximumNumberOfRecords.OptionListId = mxSearchCatalog.MaximumNumberOfRecords.OptionListId;
            pSearchCatalog.MaximumNumberOfRecords.ResourceId = mxSearchCatalog.MaximumNumberOfRecords.ResourceId;
            pSearchCatalog.MaximumNumberOfRecords.FieldLabel = mxSearchCatalog.MaximumNumberOfRecords.FieldLabel;
            pSearchCatalog.MaximumNumberOfRecords.FieldName = mxSearchCatalog.MaximumNumberOfRecords.FieldName;
            pSearchCatalog.MaximumNumberOfRecords.Tag = mxSearchCatalog.MaximumNumberOfRecords.Tag;
            // ModifyCurrentListOption returns the same thirteen properties as
            // MaximumNumberOfRecords, including its own value limits.
            pSearchCatalog.ModifyCurrentListOption.Modifiable = mxSearchCatalog.ModifyCurrentListOption.Modifiable;
            pSearchCatalog.ModifyCurrentListOption.Value = mxSearchCatalog.ModifyCurrentListOption.Value;
            pSearchCatalog.ModifyCurrentListOption.MaximumValue = mxSearchCatalog.ModifyCurrentListOption.MaximumValue;
            pSearchCatalog.ModifyCurrentListOption.MinimumValue = mxSearchCatalog.ModifyCurrentListOption.MinimumValue;
            pSearchCatalog.ModifyCurrentListOption.Key = mxSearchCatalog.ModifyCurrentListOption.Key;
            pSearchCatalog.ModifyCurrentListOption.OptionListDefined = mxSearchCatalog.ModifyCurrentListOption.OptionListDefined;
            pSearchCatalog.ModifyCurrentListOption.OptionListExclusive = mxSearchCatalog.ModifyCurrentListOption.OptionListExclusive;
            pSearchCatalog.ModifyCurrentListOption.Mandatory = mxSearchCatalog.ModifyCurrentListOption.Mandatory;
            pSearchCatalog.ModifyCurrentListOption.OptionListId = mxSearchCatalog.ModifyCurrentListOption.OptionListId;
            pSearchCatalog.ModifyCurrentListOption.ResourceId = mxSearchCatalog.ModifyCurrentListOption.ResourceId;
            pSearchCatalog.ModifyCurrentListOption.FieldLabel = mxSearchCatalog.ModifyCurrentListOption.FieldLabel;
            pSearchCatalog.ModifyCurrentListOption.FieldName = mxSearchCatalog.ModifyCurrentListOption.FieldName;
            pSearchCatalog.ModifyCurrentListOption.Tag = mxSearchCatalog.ModifyCurrentListOption.Tag;
            // Each copy-back block from PropertyAbEntryOr to PropertyCSCasePromptValues has eleven
            // assignments: Modifiable, Value, Key, the three option-list properties, Mandatory,
            // ResourceId, FieldLabel, FieldName and Tag. None of them carry character or value
            // limits.
            pSearchCatalog.PropertyAbEntryOr.Modifiable = mxSearchCatalog.PropertyAbEntryOr.Modifiable;
            pSearchCatalog.PropertyAbEntryOr.Value = mxSearchCatalog.PropertyAbEntryOr.Value;
            pSearchCatalog.PropertyAbEntryOr.Key = mxSearchCatalog.PropertyAbEntryOr.Key;
            pSearchCatalog.PropertyAbEntryOr.OptionListDefined = mxSearchCatalog.PropertyAbEntryOr.OptionListDefined;
            pSearchCatalog.PropertyAbEntryOr.OptionListExclusive = mxSearchCatalog.PropertyAbEntryOr.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryOr.Mandatory = mxSearchCatalog.PropertyAbEntryOr.Mandatory;
            pSearchCatalog.PropertyAbEntryOr.OptionListId = mxSearchCatalog.PropertyAbEntryOr.OptionListId;
            pSearchCatalog.PropertyAbEntryOr.ResourceId = mxSearchCatalog.PropertyAbEntryOr.ResourceId;
            pSearchCatalog.PropertyAbEntryOr.FieldLabel = mxSearchCatalog.PropertyAbEntryOr.FieldLabel;
            pSearchCatalog.PropertyAbEntryOr.FieldName = mxSearchCatalog.PropertyAbEntryOr.FieldName;
            pSearchCatalog.PropertyAbEntryOr.Tag = mxSearchCatalog.PropertyAbEntryOr.Tag;
            pSearchCatalog.PropertyAbEntryPromptValues.Modifiable = mxSearchCatalog.PropertyAbEntryPromptValues.Modifiable;
            pSearchCatalog.PropertyAbEntryPromptValues.Value = mxSearchCatalog.PropertyAbEntryPromptValues.Value;
            pSearchCatalog.PropertyAbEntryPromptValues.Key = mxSearchCatalog.PropertyAbEntryPromptValues.Key;
            pSearchCatalog.PropertyAbEntryPromptValues.OptionListDefined = mxSearchCatalog.PropertyAbEntryPromptValues.OptionListDefined;
            pSearchCatalog.PropertyAbEntryPromptValues.OptionListExclusive = mxSearchCatalog.PropertyAbEntryPromptValues.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryPromptValues.Mandatory = mxSearchCatalog.PropertyAbEntryPromptValues.Mandatory;
            pSearchCatalog.PropertyAbEntryPromptValues.OptionListId = mxSearchCatalog.PropertyAbEntryPromptValues.OptionListId;
            pSearchCatalog.PropertyAbEntryPromptValues.ResourceId = mxSearchCatalog.PropertyAbEntryPromptValues.ResourceId;
            pSearchCatalog.PropertyAbEntryPromptValues.FieldLabel = mxSearchCatalog.PropertyAbEntryPromptValues.FieldLabel;
            pSearchCatalog.PropertyAbEntryPromptValues.FieldName = mxSearchCatalog.PropertyAbEntryPromptValues.FieldName;
            pSearchCatalog.PropertyAbEntryPromptValues.Tag = mxSearchCatalog.PropertyAbEntryPromptValues.Tag;
            // Even the fields the caller could not change are written back in full. The response
            // therefore always describes every Property field, not only those that were accepted.
            pSearchCatalog.PropertyAbEntryContact.Modifiable = mxSearchCatalog.PropertyAbEntryContact.Modifiable;
            pSearchCatalog.PropertyAbEntryContact.Value = mxSearchCatalog.PropertyAbEntryContact.Value;
            pSearchCatalog.PropertyAbEntryContact.Key = mxSearchCatalog.PropertyAbEntryContact.Key;
            pSearchCatalog.PropertyAbEntryContact.OptionListDefined = mxSearchCatalog.PropertyAbEntryContact.OptionListDefined;
            pSearchCatalog.PropertyAbEntryContact.OptionListExclusive = mxSearchCatalog.PropertyAbEntryContact.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryContact.Mandatory = mxSearchCatalog.PropertyAbEntryContact.Mandatory;
            pSearchCatalog.PropertyAbEntryContact.OptionListId = mxSearchCatalog.PropertyAbEntryContact.OptionListId;
            pSearchCatalog.PropertyAbEntryContact.ResourceId = mxSearchCatalog.PropertyAbEntryContact.ResourceId;
            pSearchCatalog.PropertyAbEntryContact.FieldLabel = mxSearchCatalog.PropertyAbEntryContact.FieldLabel;
            pSearchCatalog.PropertyAbEntryContact.FieldName = mxSearchCatalog.PropertyAbEntryContact.FieldName;
            pSearchCatalog.PropertyAbEntryContact.Tag = mxSearchCatalog.PropertyAbEntryContact.Tag;
            pSearchCatalog.PropertyAbEntryIndividual.Modifiable = mxSearchCatalog.PropertyAbEntryIndividual.Modifiable;
            pSearchCatalog.PropertyAbEntryIndividual.Value = mxSearchCatalog.PropertyAbEntryIndividual.Value;
            pSearchCatalog.PropertyAbEntryIndividual.Key = mxSearchCatalog.PropertyAbEntryIndividual.Key;
            pSearchCatalog.PropertyAbEntryIndividual.OptionListDefined = mxSearchCatalog.PropertyAbEntryIndividual.OptionListDefined;
            pSearchCatalog.PropertyAbEntryIndividual.OptionListExclusive = mxSearchCatalog.PropertyAbEntryIndividual.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryIndividual.Mandatory = mxSearchCatalog.PropertyAbEntryIndividual.Mandatory;
            pSearchCatalog.PropertyAbEntryIndividual.OptionListId = mxSearchCatalog.PropertyAbEntryIndividual.OptionListId;
            pSearchCatalog.PropertyAbEntryIndividual.ResourceId = mxSearchCatalog.PropertyAbEntryIndividual.ResourceId;
            pSearchCatalog.PropertyAbEntryIndividual.FieldLabel = mxSearchCatalog.PropertyAbEntryIndividual.FieldLabel;
            pSearchCatalog.PropertyAbEntryIndividual.FieldName = mxSearchCatalog.PropertyAbEntryIndividual.FieldName;
            pSearchCatalog.PropertyAbEntryIndividual.Tag = mxSearchCatalog.PropertyAbEntryIndividual.Tag;
            pSearchCatalog.PropertyAbEntryCompany.Modifiable = mxSearchCatalog.PropertyAbEntryCompany.Modifiable;
            pSearchCatalog.PropertyAbEntryCompany.Value = mxSearchCatalog.PropertyAbEntryCompany.Value;
            pSearchCatalog.PropertyAbEntryCompany.Key = mxSearchCatalog.PropertyAbEntryCompany.Key;
            pSearchCatalog.PropertyAbEntryCompany.OptionListDefined = mxSearchCatalog.PropertyAbEntryCompany.OptionListDefined;
            pSearchCatalog.PropertyAbEntryCompany.OptionListExclusive = mxSearchCatalog.PropertyAbEntryCompany.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryCompany.Mandatory = mxSearchCatalog.PropertyAbEntryCompany.Mandatory;
            pSearchCatalog.PropertyAbEntryCompany.OptionListId = mxSearchCatalog.PropertyAbEntryCompany.OptionListId;
            pSearchCatalog.PropertyAbEntryCompany.ResourceId = mxSearchCatalog.PropertyAbEntryCompany.ResourceId;
            pSearchCatalog.PropertyAbEntryCompany.FieldLabel = mxSearchCatalog.PropertyAbEntryCompany.FieldLabel;
            pSearchCatalog.PropertyAbEntryCompany.FieldName = mxSearchCatalog.PropertyAbEntryCompany.FieldName;
            pSearchCatalog.PropertyAbEntryCompany.Tag = mxSearchCatalog.PropertyAbEntryCompany.Tag;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable = mxSearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Value = mxSearchCatalog.PropertyAbEntryNotLeadsOnly.Value;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Key = mxSearchCatalog.PropertyAbEntryNotLeadsOnly.Key;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListDefined = mxSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListDefined;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListExclusive = mxSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Mandatory = mxSearchCatalog.PropertyAbEntryNotLeadsOnly.Mandatory;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListId = mxSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListId;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.ResourceId = mxSearchCatalog.PropertyAbEntryNotLeadsOnly.ResourceId;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldLabel = mxSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldLabel;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldName = mxSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldName;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag = mxSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Modifiable = mxSearchCatalog.PropertyAbEntryLeadsOnly.Modifiable;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Value = mxSearchCatalog.PropertyAbEntryLeadsOnly.Value;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Key = mxSearchCatalog.PropertyAbEntryLeadsOnly.Key;
            pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListDefined = mxSearchCatalog.PropertyAbEntryLeadsOnly.OptionListDefined;
            pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListExclusive = mxSearchCatalog.PropertyAbEntryLeadsOnly.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Mandatory = mxSearchCatalog.PropertyAbEntryLeadsOnly.Mandatory;
            pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListId = mxSearchCatalog.PropertyAbEntryLeadsOnly.OptionListId;
            pSearchCatalog.PropertyAbEntryLeadsOnly.ResourceId = mxSearchCatalog.PropertyAbEntryLeadsOnly.ResourceId;
            pSearchCatalog.PropertyAbEntryLeadsOnly.FieldLabel = mxSearchCatalog.PropertyAbEntryLeadsOnly.FieldLabel;
            pSearchCatalog.PropertyAbEntryLeadsOnly.FieldName = mxSearchCatalog.PropertyAbEntryLeadsOnly.FieldName;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Tag = mxSearchCatalog.PropertyAbEntryLeadsOnly.Tag;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable = mxSearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Value = mxSearchCatalog.PropertyAbEntryMyLeadsOnly.Value;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Key = mxSearchCatalog.PropertyAbEntryMyLeadsOnly.Key;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListDefined = mxSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListDefined;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListExclusive = mxSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Mandatory = mxSearchCatalog.PropertyAbEntryMyLeadsOnly.Mandatory;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListId = mxSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListId;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.ResourceId = mxSearchCatalog.PropertyAbEntryMyLeadsOnly.ResourceId;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldLabel = mxSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldLabel;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldName = mxSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldName;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag = mxSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag;
            // Opportunity copy-back, in the same field order as the inbound opportunity blocks,
            // which makes it easier to check that a field was handled in both directions.
            pSearchCatalog.PropertyOpportunityOr.Modifiable = mxSearchCatalog.PropertyOpportunityOr.Modifiable;
            pSearchCatalog.PropertyOpportunityOr.Value = mxSearchCatalog.PropertyOpportunityOr.Value;
            pSearchCatalog.PropertyOpportunityOr.Key = mxSearchCatalog.PropertyOpportunityOr.Key;
            pSearchCatalog.PropertyOpportunityOr.OptionListDefined = mxSearchCatalog.PropertyOpportunityOr.OptionListDefined;
            pSearchCatalog.PropertyOpportunityOr.OptionListExclusive = mxSearchCatalog.PropertyOpportunityOr.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityOr.Mandatory = mxSearchCatalog.PropertyOpportunityOr.Mandatory;
            pSearchCatalog.PropertyOpportunityOr.OptionListId = mxSearchCatalog.PropertyOpportunityOr.OptionListId;
            pSearchCatalog.PropertyOpportunityOr.ResourceId = mxSearchCatalog.PropertyOpportunityOr.ResourceId;
            pSearchCatalog.PropertyOpportunityOr.FieldLabel = mxSearchCatalog.PropertyOpportunityOr.FieldLabel;
            pSearchCatalog.PropertyOpportunityOr.FieldName = mxSearchCatalog.PropertyOpportunityOr.FieldName;
            pSearchCatalog.PropertyOpportunityOr.Tag = mxSearchCatalog.PropertyOpportunityOr.Tag;
            pSearchCatalog.PropertyOpportunityPromptValues.Modifiable = mxSearchCatalog.PropertyOpportunityPromptValues.Modifiable;
            pSearchCatalog.PropertyOpportunityPromptValues.Value = mxSearchCatalog.PropertyOpportunityPromptValues.Value;
            pSearchCatalog.PropertyOpportunityPromptValues.Key = mxSearchCatalog.PropertyOpportunityPromptValues.Key;
            pSearchCatalog.PropertyOpportunityPromptValues.OptionListDefined = mxSearchCatalog.PropertyOpportunityPromptValues.OptionListDefined;
            pSearchCatalog.PropertyOpportunityPromptValues.OptionListExclusive = mxSearchCatalog.PropertyOpportunityPromptValues.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityPromptValues.Mandatory = mxSearchCatalog.PropertyOpportunityPromptValues.Mandatory;
            pSearchCatalog.PropertyOpportunityPromptValues.OptionListId = mxSearchCatalog.PropertyOpportunityPromptValues.OptionListId;
            pSearchCatalog.PropertyOpportunityPromptValues.ResourceId = mxSearchCatalog.PropertyOpportunityPromptValues.ResourceId;
            pSearchCatalog.PropertyOpportunityPromptValues.FieldLabel = mxSearchCatalog.PropertyOpportunityPromptValues.FieldLabel;
            pSearchCatalog.PropertyOpportunityPromptValues.FieldName = mxSearchCatalog.PropertyOpportunityPromptValues.FieldName;
            pSearchCatalog.PropertyOpportunityPromptValues.Tag = mxSearchCatalog.PropertyOpportunityPromptValues.Tag;
            pSearchCatalog.PropertyOpportunityNew.Modifiable = mxSearchCatalog.PropertyOpportunityNew.Modifiable;
            pSearchCatalog.PropertyOpportunityNew.Value = mxSearchCatalog.PropertyOpportunityNew.Value;
            pSearchCatalog.PropertyOpportunityNew.Key = mxSearchCatalog.PropertyOpportunityNew.Key;
            pSearchCatalog.PropertyOpportunityNew.OptionListDefined = mxSearchCatalog.PropertyOpportunityNew.OptionListDefined;
            pSearchCatalog.PropertyOpportunityNew.OptionListExclusive = mxSearchCatalog.PropertyOpportunityNew.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityNew.Mandatory = mxSearchCatalog.PropertyOpportunityNew.Mandatory;
            pSearchCatalog.PropertyOpportunityNew.OptionListId = mxSearchCatalog.PropertyOpportunityNew.OptionListId;
            pSearchCatalog.PropertyOpportunityNew.ResourceId = mxSearchCatalog.PropertyOpportunityNew.ResourceId;
            pSearchCatalog.PropertyOpportunityNew.FieldLabel = mxSearchCatalog.PropertyOpportunityNew.FieldLabel;
            pSearchCatalog.PropertyOpportunityNew.FieldName = mxSearchCatalog.PropertyOpportunityNew.FieldName;
            pSearchCatalog.PropertyOpportunityNew.Tag = mxSearchCatalog.PropertyOpportunityNew.Tag;
            pSearchCatalog.PropertyOpportunityInProgress.Modifiable = mxSearchCatalog.PropertyOpportunityInProgress.Modifiable;
            pSearchCatalog.PropertyOpportunityInProgress.Value = mxSearchCatalog.PropertyOpportunityInProgress.Value;
            pSearchCatalog.PropertyOpportunityInProgress.Key = mxSearchCatalog.PropertyOpportunityInProgress.Key;
            pSearchCatalog.PropertyOpportunityInProgress.OptionListDefined = mxSearchCatalog.PropertyOpportunityInProgress.OptionListDefined;
            pSearchCatalog.PropertyOpportunityInProgress.OptionListExclusive = mxSearchCatalog.PropertyOpportunityInProgress.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityInProgress.Mandatory = mxSearchCatalog.PropertyOpportunityInProgress.Mandatory;
            pSearchCatalog.PropertyOpportunityInProgress.OptionListId = mxSearchCatalog.PropertyOpportunityInProgress.OptionListId;
            pSearchCatalog.PropertyOpportunityInProgress.ResourceId = mxSearchCatalog.PropertyOpportunityInProgress.ResourceId;
            pSearchCatalog.PropertyOpportunityInProgress.FieldLabel = mxSearchCatalog.PropertyOpportunityInProgress.FieldLabel;
            pSearchCatalog.PropertyOpportunityInProgress.FieldName = mxSearchCatalog.PropertyOpportunityInProgress.FieldName;
            pSearchCatalog.PropertyOpportunityInProgress.Tag = mxSearchCatalog.PropertyOpportunityInProgress.Tag;
            pSearchCatalog.PropertyOpportunityWon.Modifiable = mxSearchCatalog.PropertyOpportunityWon.Modifiable;
            pSearchCatalog.PropertyOpportunityWon.Value = mxSearchCatalog.PropertyOpportunityWon.Value;
            pSearchCatalog.PropertyOpportunityWon.Key = mxSearchCatalog.PropertyOpportunityWon.Key;
            pSearchCatalog.PropertyOpportunityWon.OptionListDefined = mxSearchCatalog.PropertyOpportunityWon.OptionListDefined;
            pSearchCatalog.PropertyOpportunityWon.OptionListExclusive = mxSearchCatalog.PropertyOpportunityWon.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityWon.Mandatory = mxSearchCatalog.PropertyOpportunityWon.Mandatory;
            pSearchCatalog.PropertyOpportunityWon.OptionListId = mxSearchCatalog.PropertyOpportunityWon.OptionListId;
            pSearchCatalog.PropertyOpportunityWon.ResourceId = mxSearchCatalog.PropertyOpportunityWon.ResourceId;
            pSearchCatalog.PropertyOpportunityWon.FieldLabel = mxSearchCatalog.PropertyOpportunityWon.FieldLabel;
            pSearchCatalog.PropertyOpportunityWon.FieldName = mxSearchCatalog.PropertyOpportunityWon.FieldName;
            pSearchCatalog.PropertyOpportunityWon.Tag = mxSearchCatalog.PropertyOpportunityWon.Tag;
            pSearchCatalog.PropertyOpportunityLost.Modifiable = mxSearchCatalog.PropertyOpportunityLost.Modifiable;
            pSearchCatalog.PropertyOpportunityLost.Value = mxSearchCatalog.PropertyOpportunityLost.Value;
            pSearchCatalog.PropertyOpportunityLost.Key = mxSearchCatalog.PropertyOpportunityLost.Key;
            pSearchCatalog.PropertyOpportunityLost.OptionListDefined = mxSearchCatalog.PropertyOpportunityLost.OptionListDefined;
            pSearchCatalog.PropertyOpportunityLost.OptionListExclusive = mxSearchCatalog.PropertyOpportunityLost.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityLost.Mandatory = mxSearchCatalog.PropertyOpportunityLost.Mandatory;
            pSearchCatalog.PropertyOpportunityLost.OptionListId = mxSearchCatalog.PropertyOpportunityLost.OptionListId;
            pSearchCatalog.PropertyOpportunityLost.ResourceId = mxSearchCatalog.PropertyOpportunityLost.ResourceId;
            pSearchCatalog.PropertyOpportunityLost.FieldLabel = mxSearchCatalog.PropertyOpportunityLost.FieldLabel;
            pSearchCatalog.PropertyOpportunityLost.FieldName = mxSearchCatalog.PropertyOpportunityLost.FieldName;
            pSearchCatalog.PropertyOpportunityLost.Tag = mxSearchCatalog.PropertyOpportunityLost.Tag;
            pSearchCatalog.PropertyOpportunityAbandoned.Modifiable = mxSearchCatalog.PropertyOpportunityAbandoned.Modifiable;
            pSearchCatalog.PropertyOpportunityAbandoned.Value = mxSearchCatalog.PropertyOpportunityAbandoned.Value;
            pSearchCatalog.PropertyOpportunityAbandoned.Key = mxSearchCatalog.PropertyOpportunityAbandoned.Key;
            pSearchCatalog.PropertyOpportunityAbandoned.OptionListDefined = mxSearchCatalog.PropertyOpportunityAbandoned.OptionListDefined;
            pSearchCatalog.PropertyOpportunityAbandoned.OptionListExclusive = mxSearchCatalog.PropertyOpportunityAbandoned.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityAbandoned.Mandatory = mxSearchCatalog.PropertyOpportunityAbandoned.Mandatory;
            pSearchCatalog.PropertyOpportunityAbandoned.OptionListId = mxSearchCatalog.PropertyOpportunityAbandoned.OptionListId;
            pSearchCatalog.PropertyOpportunityAbandoned.ResourceId = mxSearchCatalog.PropertyOpportunityAbandoned.ResourceId;
            pSearchCatalog.PropertyOpportunityAbandoned.FieldLabel = mxSearchCatalog.PropertyOpportunityAbandoned.FieldLabel;
            pSearchCatalog.PropertyOpportunityAbandoned.FieldName = mxSearchCatalog.PropertyOpportunityAbandoned.FieldName;
            pSearchCatalog.PropertyOpportunityAbandoned.Tag = mxSearchCatalog.PropertyOpportunityAbandoned.Tag;
            pSearchCatalog.PropertyOpportunitySuspended.Modifiable = mxSearchCatalog.PropertyOpportunitySuspended.Modifiable;
            pSearchCatalog.PropertyOpportunitySuspended.Value = mxSearchCatalog.PropertyOpportunitySuspended.Value;
            pSearchCatalog.PropertyOpportunitySuspended.Key = mxSearchCatalog.PropertyOpportunitySuspended.Key;
            pSearchCatalog.PropertyOpportunitySuspended.OptionListDefined = mxSearchCatalog.PropertyOpportunitySuspended.OptionListDefined;
            pSearchCatalog.PropertyOpportunitySuspended.OptionListExclusive = mxSearchCatalog.PropertyOpportunitySuspended.OptionListExclusive;
            pSearchCatalog.PropertyOpportunitySuspended.Mandatory = mxSearchCatalog.PropertyOpportunitySuspended.Mandatory;
            pSearchCatalog.PropertyOpportunitySuspended.OptionListId = mxSearchCatalog.PropertyOpportunitySuspended.OptionListId;
            pSearchCatalog.PropertyOpportunitySuspended.ResourceId = mxSearchCatalog.PropertyOpportunitySuspended.ResourceId;
            pSearchCatalog.PropertyOpportunitySuspended.FieldLabel = mxSearchCatalog.PropertyOpportunitySuspended.FieldLabel;
            pSearchCatalog.PropertyOpportunitySuspended.FieldName = mxSearchCatalog.PropertyOpportunitySuspended.FieldName;
            pSearchCatalog.PropertyOpportunitySuspended.Tag = mxSearchCatalog.PropertyOpportunitySuspended.Tag;
            // Campaign copy-back, again in the inbound order, ending with Suspended before the
            // case fields.
            pSearchCatalog.PropertyCampaignOr.Modifiable = mxSearchCatalog.PropertyCampaignOr.Modifiable;
            pSearchCatalog.PropertyCampaignOr.Value = mxSearchCatalog.PropertyCampaignOr.Value;
            pSearchCatalog.PropertyCampaignOr.Key = mxSearchCatalog.PropertyCampaignOr.Key;
            pSearchCatalog.PropertyCampaignOr.OptionListDefined = mxSearchCatalog.PropertyCampaignOr.OptionListDefined;
            pSearchCatalog.PropertyCampaignOr.OptionListExclusive = mxSearchCatalog.PropertyCampaignOr.OptionListExclusive;
            pSearchCatalog.PropertyCampaignOr.Mandatory = mxSearchCatalog.PropertyCampaignOr.Mandatory;
            pSearchCatalog.PropertyCampaignOr.OptionListId = mxSearchCatalog.PropertyCampaignOr.OptionListId;
            pSearchCatalog.PropertyCampaignOr.ResourceId = mxSearchCatalog.PropertyCampaignOr.ResourceId;
            pSearchCatalog.PropertyCampaignOr.FieldLabel = mxSearchCatalog.PropertyCampaignOr.FieldLabel;
            pSearchCatalog.PropertyCampaignOr.FieldName = mxSearchCatalog.PropertyCampaignOr.FieldName;
            pSearchCatalog.PropertyCampaignOr.Tag = mxSearchCatalog.PropertyCampaignOr.Tag;
            pSearchCatalog.PropertyCampaignPromptValues.Modifiable = mxSearchCatalog.PropertyCampaignPromptValues.Modifiable;
            pSearchCatalog.PropertyCampaignPromptValues.Value = mxSearchCatalog.PropertyCampaignPromptValues.Value;
            pSearchCatalog.PropertyCampaignPromptValues.Key = mxSearchCatalog.PropertyCampaignPromptValues.Key;
            pSearchCatalog.PropertyCampaignPromptValues.OptionListDefined = mxSearchCatalog.PropertyCampaignPromptValues.OptionListDefined;
            pSearchCatalog.PropertyCampaignPromptValues.OptionListExclusive = mxSearchCatalog.PropertyCampaignPromptValues.OptionListExclusive;
            pSearchCatalog.PropertyCampaignPromptValues.Mandatory = mxSearchCatalog.PropertyCampaignPromptValues.Mandatory;
            pSearchCatalog.PropertyCampaignPromptValues.OptionListId = mxSearchCatalog.PropertyCampaignPromptValues.OptionListId;
            pSearchCatalog.PropertyCampaignPromptValues.ResourceId = mxSearchCatalog.PropertyCampaignPromptValues.ResourceId;
            pSearchCatalog.PropertyCampaignPromptValues.FieldLabel = mxSearchCatalog.PropertyCampaignPromptValues.FieldLabel;
            pSearchCatalog.PropertyCampaignPromptValues.FieldName = mxSearchCatalog.PropertyCampaignPromptValues.FieldName;
            pSearchCatalog.PropertyCampaignPromptValues.Tag = mxSearchCatalog.PropertyCampaignPromptValues.Tag;
            pSearchCatalog.PropertyCampaignNew.Modifiable = mxSearchCatalog.PropertyCampaignNew.Modifiable;
            pSearchCatalog.PropertyCampaignNew.Value = mxSearchCatalog.PropertyCampaignNew.Value;
            pSearchCatalog.PropertyCampaignNew.Key = mxSearchCatalog.PropertyCampaignNew.Key;
            pSearchCatalog.PropertyCampaignNew.OptionListDefined = mxSearchCatalog.PropertyCampaignNew.OptionListDefined;
            pSearchCatalog.PropertyCampaignNew.OptionListExclusive = mxSearchCatalog.PropertyCampaignNew.OptionListExclusive;
            pSearchCatalog.PropertyCampaignNew.Mandatory = mxSearchCatalog.PropertyCampaignNew.Mandatory;
            pSearchCatalog.PropertyCampaignNew.OptionListId = mxSearchCatalog.PropertyCampaignNew.OptionListId;
            pSearchCatalog.PropertyCampaignNew.ResourceId = mxSearchCatalog.PropertyCampaignNew.ResourceId;
            pSearchCatalog.PropertyCampaignNew.FieldLabel = mxSearchCatalog.PropertyCampaignNew.FieldLabel;
            pSearchCatalog.PropertyCampaignNew.FieldName = mxSearchCatalog.PropertyCampaignNew.FieldName;
            pSearchCatalog.PropertyCampaignNew.Tag = mxSearchCatalog.PropertyCampaignNew.Tag;
            pSearchCatalog.PropertyCampaignInProgress.Modifiable = mxSearchCatalog.PropertyCampaignInProgress.Modifiable;
            pSearchCatalog.PropertyCampaignInProgress.Value = mxSearchCatalog.PropertyCampaignInProgress.Value;
            pSearchCatalog.PropertyCampaignInProgress.Key = mxSearchCatalog.PropertyCampaignInProgress.Key;
            pSearchCatalog.PropertyCampaignInProgress.OptionListDefined = mxSearchCatalog.PropertyCampaignInProgress.OptionListDefined;
            pSearchCatalog.PropertyCampaignInProgress.OptionListExclusive = mxSearchCatalog.PropertyCampaignInProgress.OptionListExclusive;
            pSearchCatalog.PropertyCampaignInProgress.Mandatory = mxSearchCatalog.PropertyCampaignInProgress.Mandatory;
            pSearchCatalog.PropertyCampaignInProgress.OptionListId = mxSearchCatalog.PropertyCampaignInProgress.OptionListId;
            pSearchCatalog.PropertyCampaignInProgress.ResourceId = mxSearchCatalog.PropertyCampaignInProgress.ResourceId;
            pSearchCatalog.PropertyCampaignInProgress.FieldLabel = mxSearchCatalog.PropertyCampaignInProgress.FieldLabel;
            pSearchCatalog.PropertyCampaignInProgress.FieldName = mxSearchCatalog.PropertyCampaignInProgress.FieldName;
            pSearchCatalog.PropertyCampaignInProgress.Tag = mxSearchCatalog.PropertyCampaignInProgress.Tag;
            pSearchCatalog.PropertyCampaignCompleted.Modifiable = mxSearchCatalog.PropertyCampaignCompleted.Modifiable;
            pSearchCatalog.PropertyCampaignCompleted.Value = mxSearchCatalog.PropertyCampaignCompleted.Value;
            pSearchCatalog.PropertyCampaignCompleted.Key = mxSearchCatalog.PropertyCampaignCompleted.Key;
            pSearchCatalog.PropertyCampaignCompleted.OptionListDefined = mxSearchCatalog.PropertyCampaignCompleted.OptionListDefined;
            pSearchCatalog.PropertyCampaignCompleted.OptionListExclusive = mxSearchCatalog.PropertyCampaignCompleted.OptionListExclusive;
            pSearchCatalog.PropertyCampaignCompleted.Mandatory = mxSearchCatalog.PropertyCampaignCompleted.Mandatory;
            pSearchCatalog.PropertyCampaignCompleted.OptionListId = mxSearchCatalog.PropertyCampaignCompleted.OptionListId;
            pSearchCatalog.PropertyCampaignCompleted.ResourceId = mxSearchCatalog.PropertyCampaignCompleted.ResourceId;
            pSearchCatalog.PropertyCampaignCompleted.FieldLabel = mxSearchCatalog.PropertyCampaignCompleted.FieldLabel;
            pSearchCatalog.PropertyCampaignCompleted.FieldName = mxSearchCatalog.PropertyCampaignCompleted.FieldName;
            pSearchCatalog.PropertyCampaignCompleted.Tag = mxSearchCatalog.PropertyCampaignCompleted.Tag;
            pSearchCatalog.PropertyCampaignAbandoned.Modifiable = mxSearchCatalog.PropertyCampaignAbandoned.Modifiable;
            pSearchCatalog.PropertyCampaignAbandoned.Value = mxSearchCatalog.PropertyCampaignAbandoned.Value;
            pSearchCatalog.PropertyCampaignAbandoned.Key = mxSearchCatalog.PropertyCampaignAbandoned.Key;
            pSearchCatalog.PropertyCampaignAbandoned.OptionListDefined = mxSearchCatalog.PropertyCampaignAbandoned.OptionListDefined;
            pSearchCatalog.PropertyCampaignAbandoned.OptionListExclusive = mxSearchCatalog.PropertyCampaignAbandoned.OptionListExclusive;
            pSearchCatalog.PropertyCampaignAbandoned.Mandatory = mxSearchCatalog.PropertyCampaignAbandoned.Mandatory;
            pSearchCatalog.PropertyCampaignAbandoned.OptionListId = mxSearchCatalog.PropertyCampaignAbandoned.OptionListId;
            pSearchCatalog.PropertyCampaignAbandoned.ResourceId = mxSearchCatalog.PropertyCampaignAbandoned.ResourceId;
            pSearchCatalog.PropertyCampaignAbandoned.FieldLabel = mxSearchCatalog.PropertyCampaignAbandoned.FieldLabel;
            pSearchCatalog.PropertyCampaignAbandoned.FieldName = mxSearchCatalog.PropertyCampaignAbandoned.FieldName;
            pSearchCatalog.PropertyCampaignAbandoned.Tag = mxSearchCatalog.PropertyCampaignAbandoned.Tag;
            pSearchCatalog.PropertyCampaignSuspended.Modifiable = mxSearchCatalog.PropertyCampaignSuspended.Modifiable;
            pSearchCatalog.PropertyCampaignSuspended.Value = mxSearchCatalog.PropertyCampaignSuspended.Value;
            pSearchCatalog.PropertyCampaignSuspended.Key = mxSearchCatalog.PropertyCampaignSuspended.Key;
            pSearchCatalog.PropertyCampaignSuspended.OptionListDefined = mxSearchCatalog.PropertyCampaignSuspended.OptionListDefined;
            pSearchCatalog.PropertyCampaignSuspended.OptionListExclusive = mxSearchCatalog.PropertyCampaignSuspended.OptionListExclusive;
            pSearchCatalog.PropertyCampaignSuspended.Mandatory = mxSearchCatalog.PropertyCampaignSuspended.Mandatory;
            pSearchCatalog.PropertyCampaignSuspended.OptionListId = mxSearchCatalog.PropertyCampaignSuspended.OptionListId;
            pSearchCatalog.PropertyCampaignSuspended.ResourceId = mxSearchCatalog.PropertyCampaignSuspended.ResourceId;
            pSearchCatalog.PropertyCampaignSuspended.FieldLabel = mxSearchCatalog.PropertyCampaignSuspended.FieldLabel;
            pSearchCatalog.PropertyCampaignSuspended.FieldName = mxSearchCatalog.PropertyCampaignSuspended.FieldName;
            pSearchCatalog.PropertyCampaignSuspended.Tag = mxSearchCatalog.PropertyCampaignSuspended.Tag;
            // Case copy-back, the last of the eleven-assignment blocks.
            pSearchCatalog.PropertyCSCaseOr.Modifiable = mxSearchCatalog.PropertyCSCaseOr.Modifiable;
            pSearchCatalog.PropertyCSCaseOr.Value = mxSearchCatalog.PropertyCSCaseOr.Value;
            pSearchCatalog.PropertyCSCaseOr.Key = mxSearchCatalog.PropertyCSCaseOr.Key;
            pSearchCatalog.PropertyCSCaseOr.OptionListDefined = mxSearchCatalog.PropertyCSCaseOr.OptionListDefined;
            pSearchCatalog.PropertyCSCaseOr.OptionListExclusive = mxSearchCatalog.PropertyCSCaseOr.OptionListExclusive;
            pSearchCatalog.PropertyCSCaseOr.Mandatory = mxSearchCatalog.PropertyCSCaseOr.Mandatory;
            pSearchCatalog.PropertyCSCaseOr.OptionListId = mxSearchCatalog.PropertyCSCaseOr.OptionListId;
            pSearchCatalog.PropertyCSCaseOr.ResourceId = mxSearchCatalog.PropertyCSCaseOr.ResourceId;
            pSearchCatalog.PropertyCSCaseOr.FieldLabel = mxSearchCatalog.PropertyCSCaseOr.FieldLabel;
            pSearchCatalog.PropertyCSCaseOr.FieldName = mxSearchCatalog.PropertyCSCaseOr.FieldName;
            pSearchCatalog.PropertyCSCaseOr.Tag = mxSearchCatalog.PropertyCSCaseOr.Tag;
            pSearchCatalog.PropertyCSCasePromptValues.Modifiable = mxSearchCatalog.PropertyCSCasePromptValues.Modifiable;
            pSearchCatalog.PropertyCSCasePromptValues.Value = mxSearchCatalog.PropertyCSCasePromptValues.Value;
            pSearchCatalog.PropertyCSCasePromptValues.Key = mxSearchCatalog.PropertyCSCasePromptValues.Key;
            pSearchCatalog.PropertyCSCasePromptValues.OptionListDefined = mxSearchCatalog.PropertyCSCasePromptValues.OptionListDefined;
            pSearchCatalog.PropertyCSCasePromptValues.OptionListExclusive = mxSearchCatalog.PropertyCSCasePromptValues.OptionListExclusive;
            pSearchCatalog.PropertyCSCasePromptValues.Mandatory = mxSearchCatalog.PropertyCSCasePromptValues.Mandatory;
            pSearchCatalog.PropertyCSCasePromptValues.OptionListId = mxSearchCatalog.PropertyCSCasePromptValues.OptionListId;
            pSearchCatalog.PropertyCSCasePromptValues.ResourceId = mxSearchCatalog.PropertyCSCasePromptValues.ResourceId;
            pSearchCatalog.PropertyCSCasePromptValues.FieldLabel = mxSearchCatalog.PropertyCSCasePromptValues.FieldLabel;
            pSearchCatalog.PropertyCSCasePromptValues.FieldName = mxSearchCatalog.PropertyCSCasePromptValues.FieldName;
            pSearchCatalog.PropertyCSCasePromptValues.Tag = mxSearchCatalog.PropertyCSCasePromptValues.Tag;
            // AssociatedColumnSetup returns the same fifteen properties as Owner.
            pSearchCatalog.AssociatedColumnSetup.MustBeUserOrGroupKey = mxSearchCatalog.AssociatedColumnSetup.MustBeUserOrGroupKey;
            pSearchCatalog.AssociatedColumnSetup.MustBeUserKey = mxSearchCatalog.AssociatedColumnSetup.MustBeUserKey;
            pSearchCatalog.AssociatedColumnSetup.MaximumCharacters = mxSearchCatalog.AssociatedColumnSetup.MaximumCharacters;
            pSearchCatalog.AssociatedColumnSetup.MinimumCharacters = mxSearchCatalog.AssociatedColumnSetup.MinimumCharacters;
            pSearchCatalog.AssociatedColumnSetup.Value = mxSearchCatalog.AssociatedColumnSetup.Value;
            pSearchCatalog.AssociatedColumnSetup.Key = mxSearchCatalog.AssociatedColumnSetup.Key;
            pSearchCatalog.AssociatedColumnSetup.OptionListDefined = mxSearchCatalog.AssociatedColumnSetup.OptionListDefined;
            pSearchCatalog.AssociatedColumnSetup.OptionListExclusive = mxSearchCatalog.AssociatedColumnSetup.OptionListExclusive;
            pSearchCatalog.AssociatedColumnSetup.Mandatory = mxSearchCatalog.AssociatedColumnSetup.Mandatory;
            pSearchCatalog.AssociatedColumnSetup.OptionListId = mxSearchCatalog.AssociatedColumnSetup.OptionListId;
            pSearchCatalog.AssociatedColumnSetup.ResourceId = mxSearchCatalog.AssociatedColumnSetup.ResourceId;
            // Modifiable is assigned partway down this block rather than first. Every right-hand
            // side reads the server-side object, so the order of these assignments has no effect
            // on the result.
            pSearchCatalog.AssociatedColumnSetup.Modifiable = mxSearchCatalog.AssociatedColumnSetup.Modifiable;
            pSearchCatalog.AssociatedColumnSetup.FieldLabel = mxSearchCatalog.AssociatedColumnSetup.FieldLabel;
            pSearchCatalog.AssociatedColumnSetup.FieldName = mxSearchCatalog.AssociatedColumnSetup.FieldName;
            pSearchCatalog.AssociatedColumnSetup.Tag = mxSearchCatalog.AssociatedColumnSetup.Tag;
            // AssociatedColumnSetupName and DisplayName are output-only here. They are never read
            // from pSearchCatalog, so whatever the client sent in them is replaced by the
            // server-side values.
            pSearchCatalog.AssociatedColumnSetupName = mxSearchCatalog.AssociatedColumnSetupName;
            pSearchCatalog.DisplayName = mxSearchCatalog.DisplayName;
            // When the caller sent a null or empty OwnerAddressBook, the value returned is the one
            // construction or Insert set, not the caller's.
            pSearchCatalog.OwnerAddressBook = mxSearchCatalog.OwnerAddressBook;
            // The catalog's own Key is copied last and is never read from the caller. A key sent
            // in pSearchCatalog is ignored on input and overwritten on output, so the key of the
            // inserted record is read from the returned object.
            pSearchCatalog.Key = mxSearchCatalog.Key;
        }
        catch(MxException exMx)
        {
            // Reached only for an MxException. If the exception came from Insert or earlier, no
            // copy-back has run and the caller's object is returned as it was sent.
            bSucceed = false;
            // Only ErrorDetail and ErrorMessage from the exception are passed on; the exception
            // object itself does not leave the method on this path.
            errMsg = new ErrorMessage();
            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;
        }
        // Returns either true with errMsg null or false with errMsg populated. These are the only
        // two outcomes that return normally, since any other exception type leaves the method.
        return bSucceed;
    }

}
