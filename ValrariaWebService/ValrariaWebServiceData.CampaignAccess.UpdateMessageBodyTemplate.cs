/*
 * Updates a message body template through a CampaignAccess created from the caller's login string,
 * exposed as a web method. The caller's object is first copied into a newly built Valraria.Data
 * object, either an item or a plain template to match the caller's exact runtime type. That copy
 * is passed to UpdateMessageBodyTemplate. Every field's value and settings are then copied back
 * into the ref parameter, so the caller receives the state the data object holds after the update.
 * An MxException turns into a false return with an ErrorMessage. The caller's object is untouched
 * when that exception occurs before the copy back begins.
 */
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// Data Web Service methods.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Update MessageBodyTemplate using CampaignAccess class using object refs.
    /// </summary>
    [WebMethod()]
    public bool
    CampaignAccessUpdateMessageBodyTemplate(string sLoginString, ref MessageBodyTemplate messageBodyTemplate, out ErrorMessage errMsg) {
        // success stays true unless the MxException handler clears it, so any run that finishes
        // the try block returns true.
        bool success = true;
        // As an out parameter, errMsg must be assigned on every path that returns. It stays null
        // on success, so a null errMsg and a true return always occur together.
        errMsg = null;

        // Only MxException is caught below. Any other exception propagates out of the web method
        // with no ErrorMessage built. That includes the NullReferenceException raised at the
        // GetType call when messageBodyTemplate is null.
        try 
        {
            // A master object is fetched on every call, and here it is used only to create the
            // CampaignAccess for this request.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The login string is passed on unchanged and is not checked here. Whatever
            // CreateCampaignAccess does with an empty or invalid string decides whether the
            // request fails at this point.
            CampaignAccess campaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
            // The flag is set before the update call on this access object. The FieldLabel values
            // copied back to the caller afterwards are whatever the data object holds with labels
            // not populated.
            campaignAccess.PopulateFieldLabels = false;
            // The variable is typed as the base data template so that either a plain template or
            // an item can be assigned and passed to the single update call below.
            Valraria.Data.MessageBodyTemplate dataMessageBodyTemplate;
            // The test is exact type equality, not an is-test. Only an object whose runtime type
            // is exactly MessageBodyItem takes this branch; any other type, including a further
            // subclass, goes to the else branch as a plain template.
            if (messageBodyTemplate.GetType() == typeof(MessageBodyItem)) {
                // A fresh data item is built rather than passing the caller's object, so the
                // update works on a separate copy. Until the update call returns without an
                // exception, the caller's object is only read, never written.
                dataMessageBodyTemplate = new Valraria.Data.MessageBodyItem();
                // The key is reset only when it is non-null and has at least one character. For a
                // null or "" key, the new item keeps whatever key its constructor gave it, and
                // that key is later copied back to the caller.
                if (((MessageBodyItem)messageBodyTemplate).Key != null && ((MessageBodyItem)messageBodyTemplate).Key.Length > 0) 
                    ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).ResetKey(((MessageBodyItem)messageBodyTemplate).Key);
                // The guard reads Modifiable from the freshly constructed data item, not from the
                // caller's object. A field the new item marks as not modifiable keeps its
                // constructed value whatever the caller sent, and the caller's own Modifiable flag
                // is ignored.
                if (((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.Modifiable) {
                    // A null Value is skipped, so sending null keeps the constructed default
                    // rather than clearing the field. The Tag on the next line is copied even when
                    // it is null. Example: Name.Value null with Tag "x" leaves the item's default
                    // Name.Value and sets Tag "x".
                    if (((MessageBodyItem)messageBodyTemplate).Name.Value != null) ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.Value = ((MessageBodyItem)messageBodyTemplate).Name.Value;
                    ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.Tag = ((MessageBodyItem)messageBodyTemplate).Name.Tag;
                }
                // Extension follows the same rule as Name: copied only if the new item marks it
                // modifiable, with a null Value skipped and the Tag always copied.
                if (((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.Modifiable) {
                    if (((MessageBodyItem)messageBodyTemplate).Extension.Value != null) ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.Value = ((MessageBodyItem)messageBodyTemplate).Extension.Value;
                    ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.Tag = ((MessageBodyItem)messageBodyTemplate).Extension.Tag;
                }
                // Description is copied under the same modifiable check and null-value skip as
                // Name and Extension.
                if (((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.Modifiable) {
                    if (((MessageBodyItem)messageBodyTemplate).Description.Value != null) ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.Value = ((MessageBodyItem)messageBodyTemplate).Description.Value;
                    ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.Tag = ((MessageBodyItem)messageBodyTemplate).Description.Tag;
                }
                // Owner is also guarded by the new item's Modifiable flag, with a null Value
                // skipped and the Tag copied as is.
                if (((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.Modifiable) {
                    if (((MessageBodyItem)messageBodyTemplate).Owner.Value != null) ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.Value = ((MessageBodyItem)messageBodyTemplate).Owner.Value;
                    ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.Tag = ((MessageBodyItem)messageBodyTemplate).Owner.Tag;
                }
                // Unlike the four fields above, Status has no null check on Value. Whatever value
                // the caller sent is copied whenever the field is modifiable, together with its
                // Tag.
                if (((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.Modifiable) {
                    ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.Value = ((MessageBodyItem)messageBodyTemplate).Status.Value;
                    ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.Tag = ((MessageBodyItem)messageBodyTemplate).Status.Tag;
                }
                // Size is copied under the same modifiable-only rule as Status, again with no null
                // check on its Value.
                if (((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.Modifiable) {
                    ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.Value = ((MessageBodyItem)messageBodyTemplate).Size.Value;
                    ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.Tag = ((MessageBodyItem)messageBodyTemplate).Size.Tag;
                }
                // OwnerAddressBook has no Modifiable guard. It is copied whenever the caller
                // supplies a non-null value, and a null leaves the new item's own value in place.
                if (((MessageBodyItem)messageBodyTemplate).OwnerAddressBook != null) ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).OwnerAddressBook = ((MessageBodyItem)messageBodyTemplate).OwnerAddressBook;
            }
            else {
                // This branch applies the same inbound copy rules to a plain data template, for
                // every object whose runtime type is not exactly MessageBodyItem.
                dataMessageBodyTemplate = new Valraria.Data.MessageBodyTemplate();
                // As in the item branch, ResetKey runs only for a key of length one or more. An
                // empty or null key leaves the constructed key, which the caller later receives at
                // the end of the copy back.
                if (messageBodyTemplate.Key != null && messageBodyTemplate.Key.Length > 0) dataMessageBodyTemplate.ResetKey(messageBodyTemplate.Key);
                // Modifiable is read from the new data template, so its constructor decides which
                // of the caller's fields can reach the update.
                if (dataMessageBodyTemplate.Name.Modifiable) {
                    // A null Name.Value is not sent, so null means "keep the default", not
                    // "clear".
                    if (messageBodyTemplate.Name.Value != null) dataMessageBodyTemplate.Name.Value = messageBodyTemplate.Name.Value;
                    // The Tag is copied independently of Value, so a null Tag does overwrite the
                    // data template's Tag when the field is modifiable.
                    dataMessageBodyTemplate.Name.Tag = messageBodyTemplate.Name.Tag;
                }
                if (dataMessageBodyTemplate.Extension.Modifiable) {
                    // Extension is handled like Name: a null Value is skipped and the Tag is
                    // always copied inside the guard.
                    if (messageBodyTemplate.Extension.Value != null) dataMessageBodyTemplate.Extension.Value = messageBodyTemplate.Extension.Value;
                    dataMessageBodyTemplate.Extension.Tag = messageBodyTemplate.Extension.Tag;
                }
                if (dataMessageBodyTemplate.Description.Modifiable) {
                    // Description follows the same pattern, with a null Value left at the
                    // constructed default.
                    if (messageBodyTemplate.Description.Value != null) dataMessageBodyTemplate.Description.Value = messageBodyTemplate.Description.Value;
                    dataMessageBodyTemplate.Description.Tag = messageBodyTemplate.Description.Tag;
                }
                if (dataMessageBodyTemplate.Owner.Modifiable) {
                    // Owner follows the same pattern as Name, Extension and Description.
                    if (messageBodyTemplate.Owner.Value != null) dataMessageBodyTemplate.Owner.Value = messageBodyTemplate.Owner.Value;
                    dataMessageBodyTemplate.Owner.Tag = messageBodyTemplate.Owner.Tag;
                }
                // Status and Size have no null test on Value, so their values always go through
                // when the field is modifiable.
                if (dataMessageBodyTemplate.Status.Modifiable) {
                    dataMessageBodyTemplate.Status.Value = messageBodyTemplate.Status.Value;
                    dataMessageBodyTemplate.Status.Tag = messageBodyTemplate.Status.Tag;
                }
                if (dataMessageBodyTemplate.Size.Modifiable) {
                    // The Size value is copied as sent, with no range check here. The MinimumValue
                    // and MaximumValue reported by the data object are only copied out to the
                    // caller afterwards, never applied to the inbound value.
                    dataMessageBodyTemplate.Size.Value = messageBodyTemplate.Size.Value;
                    dataMessageBodyTemplate.Size.Tag = messageBodyTemplate.Size.Tag;
                }
                // OwnerAddressBook goes through only when non-null and ignores any Modifiable
                // flag, the same as in the item branch.
                if (messageBodyTemplate.OwnerAddressBook != null) dataMessageBodyTemplate.OwnerAddressBook = messageBodyTemplate.OwnerAddressBook;
            }
            // This is the one call that performs the update. If it throws MxException, the copy
            // back below never runs and the caller's ref object still holds exactly what it sent.
            // Otherwise the copy back reads this same data object, so any values the update leaves
            // on it are what the caller receives.
            campaignAccess.UpdateMessageBodyTemplate(dataMessageBodyTemplate);
            // The branch follows the data object's runtime type, which mirrors the earlier test
            // because a data item was created only for an exact MessageBodyItem, so the cast back
            // matches that test. Every property is copied unconditionally, including null values,
            // keys and Modifiable flags, so the caller's object is overwritten with the
            // post-update state.
            if (dataMessageBodyTemplate.GetType() == typeof(Valraria.Data.MessageBodyItem)) {
                ((MessageBodyItem)messageBodyTemplate).Name.Modifiable = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.Modifiable;
                ((MessageBodyItem)messageBodyTemplate).Name.MustBeUserOrGroupKey = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.MustBeUserOrGroupKey;
                ((MessageBodyItem)messageBodyTemplate).Name.MustBeUserKey = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.MustBeUserKey;
                ((MessageBodyItem)messageBodyTemplate).Name.MaximumCharacters = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.MaximumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Name.MinimumCharacters = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.MinimumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Name.Value = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.Value;
                ((MessageBodyItem)messageBodyTemplate).Name.Key = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.Key;
                ((MessageBodyItem)messageBodyTemplate).Name.OptionListDefined = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.OptionListDefined;
                ((MessageBodyItem)messageBodyTemplate).Name.OptionListExclusive = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.OptionListExclusive;
                ((MessageBodyItem)messageBodyTemplate).Name.Mandatory = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.Mandatory;
                ((MessageBodyItem)messageBodyTemplate).Name.OptionListId = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.OptionListId;
                ((MessageBodyItem)messageBodyTemplate).Name.ResourceId = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.ResourceId;
                ((MessageBodyItem)messageBodyTemplate).Name.FieldLabel = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.FieldLabel;
                ((MessageBodyItem)messageBodyTemplate).Name.FieldName = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.FieldName;
                ((MessageBodyItem)messageBodyTemplate).Name.Tag = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Name.Tag;
                ((MessageBodyItem)messageBodyTemplate).Extension.Modifiable = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.Modifiable;
                ((MessageBodyItem)messageBodyTemplate).Extension.MustBeUserOrGroupKey = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.MustBeUserOrGroupKey;
                ((MessageBodyItem)messageBodyTemplate).Extension.MustBeUserKey = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.MustBeUserKey;
                ((MessageBodyItem)messageBodyTemplate).Extension.MaximumCharacters = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.MaximumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Extension.MinimumCharacters = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.MinimumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Extension.Value = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.Value;
                ((MessageBodyItem)messageBodyTemplate).Extension.Key = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.Key;
                ((MessageBodyItem)messageBodyTemplate).Extension.OptionListDefined = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.OptionListDefined;
                ((MessageBodyItem)messageBodyTemplate).Extension.OptionListExclusive = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.OptionListExclusive;
                ((MessageBodyItem)messageBodyTemplate).Extension.Mandatory = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.Mandatory;
                ((MessageBodyItem)messageBodyTemplate).Extension.OptionListId = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.OptionListId;
                ((MessageBodyItem)messageBodyTemplate).Extension.ResourceId = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.ResourceId;
                ((MessageBodyItem)messageBodyTemplate).Extension.FieldLabel = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.FieldLabel;
                ((MessageBodyItem)messageBodyTemplate).Extension.FieldName = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.FieldName;
                ((MessageBodyItem)messageBodyTemplate).Extension.Tag = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Extension.Tag;
                ((MessageBodyItem)messageBodyTemplate).Description.Modifiable = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.Modifiable;
                ((MessageBodyItem)messageBodyTemplate).Description.MustBeUserOrGroupKey = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.MustBeUserOrGroupKey;
                ((MessageBodyItem)messageBodyTemplate).Description.MustBeUserKey = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.MustBeUserKey;
                ((MessageBodyItem)messageBodyTemplate).Description.MaximumCharacters = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.MaximumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Description.MinimumCharacters = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.MinimumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Description.Value = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.Value;
                ((MessageBodyItem)messageBodyTemplate).Description.Key = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.Key;
                ((MessageBodyItem)messageBodyTemplate).Description.OptionListDefined = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.OptionListDefined;
                ((MessageBodyItem)messageBodyTemplate).Description.OptionListExclusive = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.OptionListExclusive;
                ((MessageBodyItem)messageBodyTemplate).Description.Mandatory = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.Mandatory;
                ((MessageBodyItem)messageBodyTemplate).Description.OptionListId = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.OptionListId;
                ((MessageBodyItem)messageBodyTemplate).Description.ResourceId = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.ResourceId;
                ((MessageBodyItem)messageBodyTemplate).Description.FieldLabel = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.FieldLabel;
                ((MessageBodyItem)messageBodyTemplate).Description.FieldName = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.FieldName;
                ((MessageBodyItem)messageBodyTemplate).Description.Tag = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Description.Tag;
                ((MessageBodyItem)messageBodyTemplate).Owner.Modifiable = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.Modifiable;
                ((MessageBodyItem)messageBodyTemplate).Owner.MustBeUserOrGroupKey = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.MustBeUserOrGroupKey;
                ((MessageBodyItem)messageBodyTemplate).Owner.MustBeUserKey = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.MustBeUserKey;
                ((MessageBodyItem)messageBodyTemplate).Owner.MaximumCharacters = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.MaximumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Owner.MinimumCharacters = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.MinimumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Owner.Value = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.Value;
                ((MessageBodyItem)messageBodyTemplate).Owner.Key = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.Key;
                ((MessageBodyItem)messageBodyTemplate).Owner.OptionListDefined = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.OptionListDefined;
                ((MessageBodyItem)messageBodyTemplate).Owner.OptionListExclusive = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.OptionListExclusive;
                ((MessageBodyItem)messageBodyTemplate).Owner.Mandatory = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.Mandatory;
                ((MessageBodyItem)messageBodyTemplate).Owner.OptionListId = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.OptionListId;
                ((MessageBodyItem)messageBodyTemplate).Owner.ResourceId = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.ResourceId;
                ((MessageBodyItem)messageBodyTemplate).Owner.FieldLabel = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.FieldLabel;
                ((MessageBodyItem)messageBodyTemplate).Owner.FieldName = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.FieldName;
                ((MessageBodyItem)messageBodyTemplate).Owner.Tag = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Owner.Tag;
                ((MessageBodyItem)messageBodyTemplate).Status.Value = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.Value;
                ((MessageBodyItem)messageBodyTemplate).Status.MaximumValue = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.MaximumValue;
                ((MessageBodyItem)messageBodyTemplate).Status.MinimumValue = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.MinimumValue;
                ((MessageBodyItem)messageBodyTemplate).Status.Key = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.Key;
                ((MessageBodyItem)messageBodyTemplate).Status.OptionListDefined = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.OptionListDefined;
                ((MessageBodyItem)messageBodyTemplate).Status.OptionListExclusive = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.OptionListExclusive;
                ((MessageBodyItem)messageBodyTemplate).Status.Mandatory = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.Mandatory;
                ((MessageBodyItem)messageBodyTemplate).Status.OptionListId = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.OptionListId;
                ((MessageBodyItem)messageBodyTemplate).Status.ResourceId = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.ResourceId;
                ((MessageBodyItem)messageBodyTemplate).Status.Modifiable = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.Modifiable;
                ((MessageBodyItem)messageBodyTemplate).Status.FieldLabel = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.FieldLabel;
                ((MessageBodyItem)messageBodyTemplate).Status.FieldName = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.FieldName;
                ((MessageBodyItem)messageBodyTemplate).Status.Tag = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Status.Tag;
                ((MessageBodyItem)messageBodyTemplate).Size.Value = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.Value;
                ((MessageBodyItem)messageBodyTemplate).Size.MaximumValue = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.MaximumValue;
                ((MessageBodyItem)messageBodyTemplate).Size.MinimumValue = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.MinimumValue;
                ((MessageBodyItem)messageBodyTemplate).Size.Key = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.Key;
                ((MessageBodyItem)messageBodyTemplate).Size.OptionListDefined = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.OptionListDefined;
                ((MessageBodyItem)messageBodyTemplate).Size.OptionListExclusive = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.OptionListExclusive;
                ((MessageBodyItem)messageBodyTemplate).Size.Mandatory = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.Mandatory;
                ((MessageBodyItem)messageBodyTemplate).Size.OptionListId = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.OptionListId;
                ((MessageBodyItem)messageBodyTemplate).Size.ResourceId = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.ResourceId;
                ((MessageBodyItem)messageBodyTemplate).Size.Modifiable = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.Modifiable;
                ((MessageBodyItem)messageBodyTemplate).Size.FieldLabel = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.FieldLabel;
                ((MessageBodyItem)messageBodyTemplate).Size.FieldName = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.FieldName;
                ((MessageBodyItem)messageBodyTemplate).Size.Tag = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Size.Tag;
                ((MessageBodyItem)messageBodyTemplate).ItemType = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).ItemType;
                ((MessageBodyItem)messageBodyTemplate).OwnerAddressBook = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).OwnerAddressBook;
                ((MessageBodyItem)messageBodyTemplate).Key = ((Valraria.Data.MessageBodyItem)dataMessageBodyTemplate).Key;
            }
            else {
                // Modifiable is copied back only for the caller to read. The inbound copy above
                // ignores the caller's Modifiable and reads the new data object's flag, so
                // changing it on the caller's side has no effect through this method.
                messageBodyTemplate.Name.Modifiable = dataMessageBodyTemplate.Name.Modifiable;
                // The must-be-key flags travel only outward. Inbound, each field sends just its
                // Value and Tag, so caller changes to these flags are not sent.
                messageBodyTemplate.Name.MustBeUserOrGroupKey = dataMessageBodyTemplate.Name.MustBeUserOrGroupKey;
                messageBodyTemplate.Name.MustBeUserKey = dataMessageBodyTemplate.Name.MustBeUserKey;
                // The character limits are likewise outward only. No length check against them is
                // made on the inbound Value in this method.
                messageBodyTemplate.Name.MaximumCharacters = dataMessageBodyTemplate.Name.MaximumCharacters;
                messageBodyTemplate.Name.MinimumCharacters = dataMessageBodyTemplate.Name.MinimumCharacters;
                // The Value is copied back even when null. Example: a caller who sent Name.Value
                // null gets back whatever Name.Value the data object holds after the update, such
                // as its constructed default.
                messageBodyTemplate.Name.Value = dataMessageBodyTemplate.Name.Value;
                // This is the field-level key of Name, separate from the template Key copied at
                // the end of the block.
                messageBodyTemplate.Name.Key = dataMessageBodyTemplate.Name.Key;
                // The option-list flags, Mandatory, OptionListId and ResourceId below are never
                // sent inbound. They report the data object's settings back to the caller.
                messageBodyTemplate.Name.OptionListDefined = dataMessageBodyTemplate.Name.OptionListDefined;
                messageBodyTemplate.Name.OptionListExclusive = dataMessageBodyTemplate.Name.OptionListExclusive;
                messageBodyTemplate.Name.Mandatory = dataMessageBodyTemplate.Name.Mandatory;
                messageBodyTemplate.Name.OptionListId = dataMessageBodyTemplate.Name.OptionListId;
                messageBodyTemplate.Name.ResourceId = dataMessageBodyTemplate.Name.ResourceId;
                // FieldLabel is copied back whatever it holds, including null, given that
                // PopulateFieldLabels was switched off on the access object before the update.
                messageBodyTemplate.Name.FieldLabel = dataMessageBodyTemplate.Name.FieldLabel;
                messageBodyTemplate.Name.FieldName = dataMessageBodyTemplate.Name.FieldName;
                // Tag makes a round trip only for modifiable fields. For a field the new object
                // marks as not modifiable, a caller Tag such as "a" was never sent and is replaced
                // here by the data object's Tag.
                messageBodyTemplate.Name.Tag = dataMessageBodyTemplate.Name.Tag;
                // Extension is copied back with the same fifteen properties, in the same order, as
                // Name.
                messageBodyTemplate.Extension.Modifiable = dataMessageBodyTemplate.Extension.Modifiable;
                messageBodyTemplate.Extension.MustBeUserOrGroupKey = dataMessageBodyTemplate.Extension.MustBeUserOrGroupKey;
                messageBodyTemplate.Extension.MustBeUserKey = dataMessageBodyTemplate.Extension.MustBeUserKey;
                messageBodyTemplate.Extension.MaximumCharacters = dataMessageBodyTemplate.Extension.MaximumCharacters;
                messageBodyTemplate.Extension.MinimumCharacters = dataMessageBodyTemplate.Extension.MinimumCharacters;
                // A null Extension.Value is copied back as well, replacing whatever the caller
                // sent.
                messageBodyTemplate.Extension.Value = dataMessageBodyTemplate.Extension.Value;
                messageBodyTemplate.Extension.Key = dataMessageBodyTemplate.Extension.Key;
                messageBodyTemplate.Extension.OptionListDefined = dataMessageBodyTemplate.Extension.OptionListDefined;
                messageBodyTemplate.Extension.OptionListExclusive = dataMessageBodyTemplate.Extension.OptionListExclusive;
                messageBodyTemplate.Extension.Mandatory = dataMessageBodyTemplate.Extension.Mandatory;
                messageBodyTemplate.Extension.OptionListId = dataMessageBodyTemplate.Extension.OptionListId;
                messageBodyTemplate.Extension.ResourceId = dataMessageBodyTemplate.Extension.ResourceId;
                messageBodyTemplate.Extension.FieldLabel = dataMessageBodyTemplate.Extension.FieldLabel;
                messageBodyTemplate.Extension.FieldName = dataMessageBodyTemplate.Extension.FieldName;
                messageBodyTemplate.Extension.Tag = dataMessageBodyTemplate.Extension.Tag;
                // Description receives the same fifteen-property copy back as Name and Extension.
                messageBodyTemplate.Description.Modifiable = dataMessageBodyTemplate.Description.Modifiable;
                messageBodyTemplate.Description.MustBeUserOrGroupKey = dataMessageBodyTemplate.Description.MustBeUserOrGroupKey;
                messageBodyTemplate.Description.MustBeUserKey = dataMessageBodyTemplate.Description.MustBeUserKey;
                messageBodyTemplate.Description.MaximumCharacters = dataMessageBodyTemplate.Description.MaximumCharacters;
                messageBodyTemplate.Description.MinimumCharacters = dataMessageBodyTemplate.Description.MinimumCharacters;
                // The post-update Description.Value replaces the caller's value unconditionally.
                messageBodyTemplate.Description.Value = dataMessageBodyTemplate.Description.Value;
                messageBodyTemplate.Description.Key = dataMessageBodyTemplate.Description.Key;
                messageBodyTemplate.Description.OptionListDefined = dataMessageBodyTemplate.Description.OptionListDefined;
                messageBodyTemplate.Description.OptionListExclusive = dataMessageBodyTemplate.Description.OptionListExclusive;
                messageBodyTemplate.Description.Mandatory = dataMessageBodyTemplate.Description.Mandatory;
                messageBodyTemplate.Description.OptionListId = dataMessageBodyTemplate.Description.OptionListId;
                messageBodyTemplate.Description.ResourceId = dataMessageBodyTemplate.Description.ResourceId;
                messageBodyTemplate.Description.FieldLabel = dataMessageBodyTemplate.Description.FieldLabel;
                messageBodyTemplate.Description.FieldName = dataMessageBodyTemplate.Description.FieldName;
                messageBodyTemplate.Description.Tag = dataMessageBodyTemplate.Description.Tag;
                // Owner receives the same fifteen properties. Its Value comes back even if the
                // caller's non-null Owner was never sent because the field was not modifiable.
                messageBodyTemplate.Owner.Modifiable = dataMessageBodyTemplate.Owner.Modifiable;
                messageBodyTemplate.Owner.MustBeUserOrGroupKey = dataMessageBodyTemplate.Owner.MustBeUserOrGroupKey;
                messageBodyTemplate.Owner.MustBeUserKey = dataMessageBodyTemplate.Owner.MustBeUserKey;
                messageBodyTemplate.Owner.MaximumCharacters = dataMessageBodyTemplate.Owner.MaximumCharacters;
                messageBodyTemplate.Owner.MinimumCharacters = dataMessageBodyTemplate.Owner.MinimumCharacters;
                messageBodyTemplate.Owner.Value = dataMessageBodyTemplate.Owner.Value;
                messageBodyTemplate.Owner.Key = dataMessageBodyTemplate.Owner.Key;
                messageBodyTemplate.Owner.OptionListDefined = dataMessageBodyTemplate.Owner.OptionListDefined;
                messageBodyTemplate.Owner.OptionListExclusive = dataMessageBodyTemplate.Owner.OptionListExclusive;
                messageBodyTemplate.Owner.Mandatory = dataMessageBodyTemplate.Owner.Mandatory;
                messageBodyTemplate.Owner.OptionListId = dataMessageBodyTemplate.Owner.OptionListId;
                messageBodyTemplate.Owner.ResourceId = dataMessageBodyTemplate.Owner.ResourceId;
                messageBodyTemplate.Owner.FieldLabel = dataMessageBodyTemplate.Owner.FieldLabel;
                messageBodyTemplate.Owner.FieldName = dataMessageBodyTemplate.Owner.FieldName;
                messageBodyTemplate.Owner.Tag = dataMessageBodyTemplate.Owner.Tag;
                // Status carries thirteen properties. MaximumValue and MinimumValue take the place
                // of the character limits, and it has no must-be-key flags.
                messageBodyTemplate.Status.Value = dataMessageBodyTemplate.Status.Value;
                messageBodyTemplate.Status.MaximumValue = dataMessageBodyTemplate.Status.MaximumValue;
                messageBodyTemplate.Status.MinimumValue = dataMessageBodyTemplate.Status.MinimumValue;
                messageBodyTemplate.Status.Key = dataMessageBodyTemplate.Status.Key;
                messageBodyTemplate.Status.OptionListDefined = dataMessageBodyTemplate.Status.OptionListDefined;
                messageBodyTemplate.Status.OptionListExclusive = dataMessageBodyTemplate.Status.OptionListExclusive;
                messageBodyTemplate.Status.Mandatory = dataMessageBodyTemplate.Status.Mandatory;
                messageBodyTemplate.Status.OptionListId = dataMessageBodyTemplate.Status.OptionListId;
                messageBodyTemplate.Status.ResourceId = dataMessageBodyTemplate.Status.ResourceId;
                // Here Modifiable is copied after ResourceId rather than first, so it lands at a
                // different position than for the text fields.
                messageBodyTemplate.Status.Modifiable = dataMessageBodyTemplate.Status.Modifiable;
                messageBodyTemplate.Status.FieldLabel = dataMessageBodyTemplate.Status.FieldLabel;
                messageBodyTemplate.Status.FieldName = dataMessageBodyTemplate.Status.FieldName;
                messageBodyTemplate.Status.Tag = dataMessageBodyTemplate.Status.Tag;
                // Size is copied back with the same thirteen properties as Status.
                messageBodyTemplate.Size.Value = dataMessageBodyTemplate.Size.Value;
                // The range bounds reach the caller only here; nothing in the inbound copy
                // compares Size.Value against them.
                messageBodyTemplate.Size.MaximumValue = dataMessageBodyTemplate.Size.MaximumValue;
                messageBodyTemplate.Size.MinimumValue = dataMessageBodyTemplate.Size.MinimumValue;
                messageBodyTemplate.Size.Key = dataMessageBodyTemplate.Size.Key;
                messageBodyTemplate.Size.OptionListDefined = dataMessageBodyTemplate.Size.OptionListDefined;
                messageBodyTemplate.Size.OptionListExclusive = dataMessageBodyTemplate.Size.OptionListExclusive;
                messageBodyTemplate.Size.Mandatory = dataMessageBodyTemplate.Size.Mandatory;
                messageBodyTemplate.Size.OptionListId = dataMessageBodyTemplate.Size.OptionListId;
                messageBodyTemplate.Size.ResourceId = dataMessageBodyTemplate.Size.ResourceId;
                messageBodyTemplate.Size.Modifiable = dataMessageBodyTemplate.Size.Modifiable;
                messageBodyTemplate.Size.FieldLabel = dataMessageBodyTemplate.Size.FieldLabel;
                messageBodyTemplate.Size.FieldName = dataMessageBodyTemplate.Size.FieldName;
                messageBodyTemplate.Size.Tag = dataMessageBodyTemplate.Size.Tag;
                // ItemType is never sent inbound. The caller always receives the data object's
                // ItemType, replacing anything it set.
                messageBodyTemplate.ItemType = dataMessageBodyTemplate.ItemType;
                // Unlike the inbound step, which skipped a null OwnerAddressBook, the copy back
                // assigns it unconditionally, so a null on the data object becomes null on the
                // caller's object.
                messageBodyTemplate.OwnerAddressBook = dataMessageBodyTemplate.OwnerAddressBook;
                // The template Key is copied last. When the caller sent a null or empty key,
                // ResetKey was skipped, and the caller now receives the key the data object holds
                // after the update.
                messageBodyTemplate.Key = dataMessageBodyTemplate.Key;
            }
        }
        catch (MxException e) {
            // This handler runs for an MxException thrown anywhere in the try block: creating the
            // access object, the update, or a property access during either copy. If it comes from
            // a setter during the copy back, the caller's object keeps the properties already
            // copied before it.
            success = false;
            // A new ErrorMessage is built for each failure, so errMsg is non-null exactly when the
            // method returns false.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's ErrorDetail and ErrorMessage as
            // they are, with no added text.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // The method returns true unless an MxException was caught. In that case errMsg carries
        // the exception's detail and message, and the ref object may or may not have been updated,
        // depending on where the exception arose.
        return success;
    }
}
