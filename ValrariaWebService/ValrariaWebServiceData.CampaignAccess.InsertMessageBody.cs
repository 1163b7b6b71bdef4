public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Inserts a message body through the campaign data layer. It first builds a fresh data-layer
    /// item from the caller's web item and passes it, with the raw data string, to the insert. Then
    /// it copies every field's value and metadata back into the ref argument, so the caller
    /// receives whatever the insert left on the item. It returns true with errMsg null on success.
    /// Only MxException is turned into false plus an error message; any other exception escapes the
    /// method.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool CampaignAccessInsertMessageBody(string sLoginString, ref MessageBodyItem messageBodyItem, string data, out ErrorMessage errMsg) {
        // Success is assumed up front; only the catch block below flips it to false.
        bool result = true;
        // errMsg is an out parameter, so it must be assigned on every path; null is the success
        // signal.
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            // A new access object is created from the login string on each call; nothing is shared
            // between calls to this method.
            Valraria.Data.CampaignAccess campaignAccess = master.CreateCampaignAccess(sLoginString);
            campaignAccess.PopulateFieldLabels = false;
            Valraria.Data.MessageBodyItem item = new Valraria.Data.MessageBodyItem();
            // A key is applied only when it is non-null and non-empty, so a Key of "" behaves
            // exactly like null and the new item keeps its own initial key.
            if (messageBodyItem.Key != null && messageBodyItem.Key.Length > 0) {
                item.ResetKey(messageBodyItem.Key);
            }
            // Each text field is copied only if the new data-layer item reports it Modifiable. A
            // null incoming Value leaves the item's own value in place, while Tag is copied
            // unconditionally inside the block, nulls included.
            if (item.Name.Modifiable) {
                if (messageBodyItem.Name.Value != null) {
                    item.Name.Value = messageBodyItem.Name.Value;
                }
                item.Name.Tag = messageBodyItem.Name.Tag;
            }
            if (item.Extension.Modifiable) {
                if (messageBodyItem.Extension.Value != null) {
                    item.Extension.Value = messageBodyItem.Extension.Value;
                }
                item.Extension.Tag = messageBodyItem.Extension.Tag;
            }
            if (item.Description.Modifiable) {
                if (messageBodyItem.Description.Value != null) {
                    item.Description.Value = messageBodyItem.Description.Value;
                }
                item.Description.Tag = messageBodyItem.Description.Tag;
            }
            if (item.Owner.Modifiable) {
                if (messageBodyItem.Owner.Value != null) {
                    item.Owner.Value = messageBodyItem.Owner.Value;
                }
                item.Owner.Tag = messageBodyItem.Owner.Tag;
            }
            // Unlike the text fields, Status and Size have no null check on Value, so the incoming
            // value is always taken when the field is modifiable.
            if (item.Status.Modifiable) {
                item.Status.Value = messageBodyItem.Status.Value;
                item.Status.Tag = messageBodyItem.Status.Tag;
            }
            if (item.Size.Modifiable) {
                item.Size.Value = messageBodyItem.Size.Value;
                item.Size.Tag = messageBodyItem.Size.Tag;
            }
            // A null OwnerAddressBook from the caller leaves the item's own setting untouched
            // rather than clearing it.
            if (messageBodyItem.OwnerAddressBook != null) {
                item.OwnerAddressBook = messageBodyItem.OwnerAddressBook;
            }
            // If this throws MxException, none of the copy-back below runs. The caller's
            // messageBodyItem has not been written before this point, so it comes back exactly as
            // sent.
            campaignAccess.InsertMessageBody(item, data);
            // The copy-back overwrites Value on every field, including fields that were not
            // Modifiable on input. For example, a caller who sent Name "A" for a non-modifiable
            // Name receives the item's Name instead. The text fields return character limits and
            // user/group key flags.
            messageBodyItem.Name.Modifiable = item.Name.Modifiable;
            messageBodyItem.Name.MustBeUserOrGroupKey = item.Name.MustBeUserOrGroupKey;
            messageBodyItem.Name.MustBeUserKey = item.Name.MustBeUserKey;
            messageBodyItem.Name.MaximumCharacters = item.Name.MaximumCharacters;
            messageBodyItem.Name.MinimumCharacters = item.Name.MinimumCharacters;
            messageBodyItem.Name.Value = item.Name.Value;
            messageBodyItem.Name.Key = item.Name.Key;
            messageBodyItem.Name.OptionListDefined = item.Name.OptionListDefined;
            messageBodyItem.Name.OptionListExclusive = item.Name.OptionListExclusive;
            messageBodyItem.Name.Mandatory = item.Name.Mandatory;
            messageBodyItem.Name.OptionListId = item.Name.OptionListId;
            messageBodyItem.Name.ResourceId = item.Name.ResourceId;
            messageBodyItem.Name.FieldLabel = item.Name.FieldLabel;
            messageBodyItem.Name.FieldName = item.Name.FieldName;
            messageBodyItem.Name.Tag = item.Name.Tag;
            messageBodyItem.Extension.Modifiable = item.Extension.Modifiable;
            messageBodyItem.Extension.MustBeUserOrGroupKey = item.Extension.MustBeUserOrGroupKey;
            messageBodyItem.Extension.MustBeUserKey = item.Extension.MustBeUserKey;
            messageBodyItem.Extension.MaximumCharacters = item.Extension.MaximumCharacters;
            messageBodyItem.Extension.MinimumCharacters = item.Extension.MinimumCharacters;
            messageBodyItem.Extension.Value = item.Extension.Value;
            messageBodyItem.Extension.Key = item.Extension.Key;
            messageBodyItem.Extension.OptionListDefined = item.Extension.OptionListDefined;
            messageBodyItem.Extension.OptionListExclusive = item.Extension.OptionListExclusive;
            messageBodyItem.Extension.Mandatory = item.Extension.Mandatory;
            messageBodyItem.Extension.OptionListId = item.Extension.OptionListId;
            messageBodyItem.Extension.ResourceId = item.Extension.ResourceId;
            messageBodyItem.Extension.FieldLabel = item.Extension.FieldLabel;
            messageBodyItem.Extension.FieldName = item.Extension.FieldName;
            messageBodyItem.Extension.Tag = item.Extension.Tag;
            messageBodyItem.Description.Modifiable = item.Description.Modifiable;
            messageBodyItem.Description.MustBeUserOrGroupKey = item.Description.MustBeUserOrGroupKey;
            messageBodyItem.Description.MustBeUserKey = item.Description.MustBeUserKey;
            messageBodyItem.Description.MaximumCharacters = item.Description.MaximumCharacters;
            messageBodyItem.Description.MinimumCharacters = item.Description.MinimumCharacters;
            messageBodyItem.Description.Value = item.Description.Value;
            messageBodyItem.Description.Key = item.Description.Key;
            messageBodyItem.Description.OptionListDefined = item.Description.OptionListDefined;
            messageBodyItem.Description.OptionListExclusive = item.Description.OptionListExclusive;
            messageBodyItem.Description.Mandatory = item.Description.Mandatory;
            messageBodyItem.Description.OptionListId = item.Description.OptionListId;
            messageBodyItem.Description.ResourceId = item.Description.ResourceId;
            messageBodyItem.Description.FieldLabel = item.Description.FieldLabel;
            messageBodyItem.Description.FieldName = item.Description.FieldName;
            messageBodyItem.Description.Tag = item.Description.Tag;
            messageBodyItem.Owner.Modifiable = item.Owner.Modifiable;
            messageBodyItem.Owner.MustBeUserOrGroupKey = item.Owner.MustBeUserOrGroupKey;
            messageBodyItem.Owner.MustBeUserKey = item.Owner.MustBeUserKey;
            messageBodyItem.Owner.MaximumCharacters = item.Owner.MaximumCharacters;
            messageBodyItem.Owner.MinimumCharacters = item.Owner.MinimumCharacters;
            messageBodyItem.Owner.Value = item.Owner.Value;
            messageBodyItem.Owner.Key = item.Owner.Key;
            messageBodyItem.Owner.OptionListDefined = item.Owner.OptionListDefined;
            messageBodyItem.Owner.OptionListExclusive = item.Owner.OptionListExclusive;
            messageBodyItem.Owner.Mandatory = item.Owner.Mandatory;
            messageBodyItem.Owner.OptionListId = item.Owner.OptionListId;
            messageBodyItem.Owner.ResourceId = item.Owner.ResourceId;
            messageBodyItem.Owner.FieldLabel = item.Owner.FieldLabel;
            messageBodyItem.Owner.FieldName = item.Owner.FieldName;
            messageBodyItem.Owner.Tag = item.Owner.Tag;
            // Status and Size are numeric-style fields: they return MaximumValue and MinimumValue
            // in place of character limits and have no key-type flags. The remaining properties
            // match the text fields, though in a different order.
            messageBodyItem.Status.Value = item.Status.Value;
            messageBodyItem.Status.MaximumValue = item.Status.MaximumValue;
            messageBodyItem.Status.MinimumValue = item.Status.MinimumValue;
            messageBodyItem.Status.Key = item.Status.Key;
            messageBodyItem.Status.OptionListDefined = item.Status.OptionListDefined;
            messageBodyItem.Status.OptionListExclusive = item.Status.OptionListExclusive;
            messageBodyItem.Status.Mandatory = item.Status.Mandatory;
            messageBodyItem.Status.OptionListId = item.Status.OptionListId;
            messageBodyItem.Status.ResourceId = item.Status.ResourceId;
            messageBodyItem.Status.Modifiable = item.Status.Modifiable;
            messageBodyItem.Status.FieldLabel = item.Status.FieldLabel;
            messageBodyItem.Status.FieldName = item.Status.FieldName;
            messageBodyItem.Status.Tag = item.Status.Tag;
            messageBodyItem.Size.Value = item.Size.Value;
            messageBodyItem.Size.MaximumValue = item.Size.MaximumValue;
            messageBodyItem.Size.MinimumValue = item.Size.MinimumValue;
            messageBodyItem.Size.Key = item.Size.Key;
            messageBodyItem.Size.OptionListDefined = item.Size.OptionListDefined;
            messageBodyItem.Size.OptionListExclusive = item.Size.OptionListExclusive;
            messageBodyItem.Size.Mandatory = item.Size.Mandatory;
            messageBodyItem.Size.OptionListId = item.Size.OptionListId;
            messageBodyItem.Size.ResourceId = item.Size.ResourceId;
            messageBodyItem.Size.Modifiable = item.Size.Modifiable;
            messageBodyItem.Size.FieldLabel = item.Size.FieldLabel;
            messageBodyItem.Size.FieldName = item.Size.FieldName;
            messageBodyItem.Size.Tag = item.Size.Tag;
            // ItemType, OwnerAddressBook and Key are copied last from the item as it stands after
            // the insert. Key therefore reflects whatever key the insert left on the item, not
            // necessarily the one the caller sent.
            messageBodyItem.ItemType = item.ItemType;
            messageBodyItem.OwnerAddressBook = item.OwnerAddressBook;
            messageBodyItem.Key = item.Key;
        } catch (Valraria.Data.MxException ex) {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }
    /// <summary>
    /// Returns the third-quarter end date for a fiscal year, using the same access-and-error
    /// pattern as the insert above. fiscalYear is passed through without any range check here.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool UserAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        // As above, true unless the data layer raises MxException.
        bool result = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            // The user access object is created per call from the login string, just as the
            // campaign access is in the insert method.
            Valraria.Data.UserAccess userAccess = master.CreateUserAccess(sLoginString);
            userAccess.PopulateFieldLabels = false;
            // ReturnValue is ref rather than out, so on an MxException it keeps whatever string
            // the caller passed in; it is replaced only when GetQ3EndDate returns.
            ReturnValue = userAccess.GetQ3EndDate(fiscalYear);
        } catch (Valraria.Data.MxException ex) {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }
}
