/*
 * Two web methods on the partial web service class, both returning a success flag and turning any
 * caught Valraria.Data.MxException into an ErrorMessage. The insert method takes a caller's
 * setup-table item and copies its values into a new Valraria.Data.UdfSetupTableItem, but only for
 * fields that the new object reports as Modifiable. It then passes that object to a
 * DetailFieldAccess built from the login string, which inserts it under udfSetupKey. Afterwards it
 * copies the whole resulting state back into the ref item, including each field's constraints,
 * labels and the key. The second method returns the static MxSearchString.DateWeek2DateCode string
 * through its ref parameter.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// On success the ref item is overwritten with the inserted item's state. Copy-back starts only
    /// after the insert returns, so an MxException thrown by the insert leaves item as the caller
    /// sent it. item and its field objects are used without null checks, so a null one raises an
    /// exception that this handler does not catch.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessUdfSetupTableItemInsert(string sLoginString, string udfSetupKey, ref UdfSetupTableItem item, out ErrorMessage errMsg)
    {
      // Only the MxException handler sets this to false; every path that returns normally without
      // that exception reports true.
      bool ret = true;
      // The out parameter is assigned at the start so that it is set on every return path; it
      // stays null unless an MxException is caught.
      errMsg = null;
      try
      {
        // A manager and a DetailFieldAccess are obtained on every call, and the access object is
        // bound to this caller's login string; nothing here keeps them between requests.
        AddressBookMaster mgr = GetAddressBookMaster();
        DetailFieldAccess da = mgr.CreateDetailFieldAccess(sLoginString);
        // Set on the access object before any call on it, so the insert below runs with labels
        // turned off; the FieldLabel values copied back later are whatever the insert leaves on
        // the item.
        da.PopulateFieldLabels = false;
        // The insert gets its own Valraria.Data object, and the caller's item is read but not
        // changed until the insert has finished.
        Valraria.Data.UdfSetupTableItem myUdfSetupTableItem = new Valraria.Data.UdfSetupTableItem();
        // Only a key that is neither null nor empty is applied. For example, a key of "" skips
        // ResetKey and the new item keeps the key it was constructed with.
        if (item.Key != null && item.Key.Length > 0)
        {
          myUdfSetupTableItem.ResetKey(item.Key);
        }
        // Modifiable is read from the new server-side object, not from the caller's item, so a
        // client that sends Modifiable = true cannot make a locked field writable.
        if (myUdfSetupTableItem.Name.Modifiable)
        {
          // A null Value keeps whatever the new item already holds. Tag is copied even when it is
          // null.
          if (item.Name.Value != null)
            myUdfSetupTableItem.Name.Value = item.Name.Value;
          myUdfSetupTableItem.Name.Tag = item.Name.Tag;
        }
        if (myUdfSetupTableItem.AlternateSortValue.Modifiable)
        {
          if (item.AlternateSortValue.Value != null)
            myUdfSetupTableItem.AlternateSortValue.Value = item.AlternateSortValue.Value;
          myUdfSetupTableItem.AlternateSortValue.Tag = item.AlternateSortValue.Tag;
        }
        if (myUdfSetupTableItem.CreationDate.Modifiable)
        {
          // The time part, the date part and the combined value are copied separately, in this
          // order, and each only when it is non-null. A client can therefore send just a date,
          // just a time or a combined value.
          if (item.CreationDate.TimeValue != null)
            myUdfSetupTableItem.CreationDate.TimeValue = item.CreationDate.TimeValue;
          if (item.CreationDate.DateValue != null)
            myUdfSetupTableItem.CreationDate.DateValue = item.CreationDate.DateValue;
          if (item.CreationDate.Value != null)
            myUdfSetupTableItem.CreationDate.Value = item.CreationDate.Value;
          myUdfSetupTableItem.CreationDate.Tag = item.CreationDate.Tag;
        }
        // Creator, RequestedBy, Owner and ReadAccess follow the same pattern as Name: the Value is
        // taken only when it is non-null and the Tag is taken always.
        if (myUdfSetupTableItem.Creator.Modifiable)
        {
          if (item.Creator.Value != null)
            myUdfSetupTableItem.Creator.Value = item.Creator.Value;
          myUdfSetupTableItem.Creator.Tag = item.Creator.Tag;
        }
        if (myUdfSetupTableItem.RequestedBy.Modifiable)
        {
          if (item.RequestedBy.Value != null)
            myUdfSetupTableItem.RequestedBy.Value = item.RequestedBy.Value;
          myUdfSetupTableItem.RequestedBy.Tag = item.RequestedBy.Tag;
        }
        if (myUdfSetupTableItem.IsSystemField.Modifiable)
        {
          // Unlike the string-style fields above, Value is copied here without a null test, so
          // whatever the client sent replaces the new item's value.
          myUdfSetupTableItem.IsSystemField.Value = item.IsSystemField.Value;
          myUdfSetupTableItem.IsSystemField.Tag = item.IsSystemField.Tag;
        }
        if (myUdfSetupTableItem.IsInactive.Modifiable)
        {
          myUdfSetupTableItem.IsInactive.Value = item.IsInactive.Value;
          myUdfSetupTableItem.IsInactive.Tag = item.IsInactive.Tag;
        }
        if (myUdfSetupTableItem.Owner.Modifiable)
        {
          if (item.Owner.Value != null)
            myUdfSetupTableItem.Owner.Value = item.Owner.Value;
          myUdfSetupTableItem.Owner.Tag = item.Owner.Tag;
        }
        if (myUdfSetupTableItem.ReadAccess.Modifiable)
        {
          if (item.ReadAccess.Value != null)
            myUdfSetupTableItem.ReadAccess.Value = item.ReadAccess.Value;
          myUdfSetupTableItem.ReadAccess.Tag = item.ReadAccess.Tag;
        }

        // Default is copied the same way as the flag fields, with no null test on Value.
        if (myUdfSetupTableItem.Default.Modifiable)
        {
          myUdfSetupTableItem.Default.Value = item.Default.Value;
          myUdfSetupTableItem.Default.Tag = item.Default.Tag;
        }
        // OwnerAddressBook has no Modifiable gate; only a null value is skipped.
        if (item.OwnerAddressBook != null)
        {
          myUdfSetupTableItem.OwnerAddressBook = item.OwnerAddressBook;
        }
        // Passed by ref, so the data layer may change or replace the object; every read after this
        // line uses the post-insert state.
        da.UdfSetupTableItemInsert(udfSetupKey, ref myUdfSetupTableItem);
        // From here the server's view of each field is returned to the caller. That includes the
        // stored value even for fields the client could not set, plus the editing rules (length
        // limits, user or group key requirements, option list settings, Mandatory) and descriptive
        // data.
        item.Name.Modifiable = myUdfSetupTableItem.Name.Modifiable;
        item.Name.MustBeUserOrGroupKey = myUdfSetupTableItem.Name.MustBeUserOrGroupKey;
        item.Name.MustBeUserKey = myUdfSetupTableItem.Name.MustBeUserKey;
        item.Name.MaximumCharacters = myUdfSetupTableItem.Name.MaximumCharacters;
        item.Name.MinimumCharacters = myUdfSetupTableItem.Name.MinimumCharacters;
        item.Name.Value = myUdfSetupTableItem.Name.Value;
        item.Name.Key = myUdfSetupTableItem.Name.Key;
        item.Name.OptionListDefined = myUdfSetupTableItem.Name.OptionListDefined;
        item.Name.OptionListExclusive = myUdfSetupTableItem.Name.OptionListExclusive;
        item.Name.Mandatory = myUdfSetupTableItem.Name.Mandatory;
        item.Name.OptionListId = myUdfSetupTableItem.Name.OptionListId;
        item.Name.ResourceId = myUdfSetupTableItem.Name.ResourceId;
        item.Name.FieldLabel = myUdfSetupTableItem.Name.FieldLabel;
        item.Name.FieldName = myUdfSetupTableItem.Name.FieldName;
        item.Name.Tag = myUdfSetupTableItem.Name.Tag;
        item.AlternateSortValue.Modifiable = myUdfSetupTableItem.AlternateSortValue.Modifiable;
        item.AlternateSortValue.MustBeUserOrGroupKey = myUdfSetupTableItem.AlternateSortValue.MustBeUserOrGroupKey;
        item.AlternateSortValue.MustBeUserKey = myUdfSetupTableItem.AlternateSortValue.MustBeUserKey;
        item.AlternateSortValue.MaximumCharacters = myUdfSetupTableItem.AlternateSortValue.MaximumCharacters;
        item.AlternateSortValue.MinimumCharacters = myUdfSetupTableItem.AlternateSortValue.MinimumCharacters;
        item.AlternateSortValue.Value = myUdfSetupTableItem.AlternateSortValue.Value;
        item.AlternateSortValue.Key = myUdfSetupTableItem.AlternateSortValue.Key;
        item.AlternateSortValue.OptionListDefined = myUdfSetupTableItem.AlternateSortValue.OptionListDefined;
        item.AlternateSortValue.OptionListExclusive = myUdfSetupTableItem.AlternateSortValue.OptionListExclusive;
        item.AlternateSortValue.Mandatory = myUdfSetupTableItem.AlternateSortValue.Mandatory;
        item.AlternateSortValue.OptionListId = myUdfSetupTableItem.AlternateSortValue.OptionListId;
        item.AlternateSortValue.ResourceId = myUdfSetupTableItem.AlternateSortValue.ResourceId;
        item.AlternateSortValue.FieldLabel = myUdfSetupTableItem.AlternateSortValue.FieldLabel;
        item.AlternateSortValue.FieldName = myUdfSetupTableItem.AlternateSortValue.FieldName;
        item.AlternateSortValue.Tag = myUdfSetupTableItem.AlternateSortValue.Tag;
        // Date fields carry NullPossible instead of character limits and user-key flags, and their
        // three value parts are returned separately.
        item.CreationDate.Modifiable = myUdfSetupTableItem.CreationDate.Modifiable;
        item.CreationDate.NullPossible = myUdfSetupTableItem.CreationDate.NullPossible;
        item.CreationDate.TimeValue = myUdfSetupTableItem.CreationDate.TimeValue;
        item.CreationDate.DateValue = myUdfSetupTableItem.CreationDate.DateValue;
        item.CreationDate.Value = myUdfSetupTableItem.CreationDate.Value;
        // The three format patterns come from static members of MxDateTime, not from the inserted
        // item, so every call returns the same patterns whatever the field holds.
        item.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
        item.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
        item.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
        item.CreationDate.Key = myUdfSetupTableItem.CreationDate.Key;
        item.CreationDate.OptionListDefined = myUdfSetupTableItem.CreationDate.OptionListDefined;
        item.CreationDate.OptionListExclusive = myUdfSetupTableItem.CreationDate.OptionListExclusive;
        item.CreationDate.Mandatory = myUdfSetupTableItem.CreationDate.Mandatory;
        item.CreationDate.OptionListId = myUdfSetupTableItem.CreationDate.OptionListId;
        item.CreationDate.ResourceId = myUdfSetupTableItem.CreationDate.ResourceId;
        item.CreationDate.FieldLabel = myUdfSetupTableItem.CreationDate.FieldLabel;
        item.CreationDate.FieldName = myUdfSetupTableItem.CreationDate.FieldName;
        item.CreationDate.Tag = myUdfSetupTableItem.CreationDate.Tag;
        item.Creator.Modifiable = myUdfSetupTableItem.Creator.Modifiable;
        item.Creator.MustBeUserOrGroupKey = myUdfSetupTableItem.Creator.MustBeUserOrGroupKey;
        item.Creator.MustBeUserKey = myUdfSetupTableItem.Creator.MustBeUserKey;
        item.Creator.MaximumCharacters = myUdfSetupTableItem.Creator.MaximumCharacters;
        item.Creator.MinimumCharacters = myUdfSetupTableItem.Creator.MinimumCharacters;
        item.Creator.Value = myUdfSetupTableItem.Creator.Value;
        item.Creator.Key = myUdfSetupTableItem.Creator.Key;
        item.Creator.OptionListDefined = myUdfSetupTableItem.Creator.OptionListDefined;
        item.Creator.OptionListExclusive = myUdfSetupTableItem.Creator.OptionListExclusive;
        item.Creator.Mandatory = myUdfSetupTableItem.Creator.Mandatory;
        item.Creator.OptionListId = myUdfSetupTableItem.Creator.OptionListId;
        item.Creator.ResourceId = myUdfSetupTableItem.Creator.ResourceId;
        item.Creator.FieldLabel = myUdfSetupTableItem.Creator.FieldLabel;
        item.Creator.FieldName = myUdfSetupTableItem.Creator.FieldName;
        item.Creator.Tag = myUdfSetupTableItem.Creator.Tag;
        item.RequestedBy.Modifiable = myUdfSetupTableItem.RequestedBy.Modifiable;
        item.RequestedBy.MustBeUserOrGroupKey = myUdfSetupTableItem.RequestedBy.MustBeUserOrGroupKey;
        item.RequestedBy.MustBeUserKey = myUdfSetupTableItem.RequestedBy.MustBeUserKey;
        item.RequestedBy.MaximumCharacters = myUdfSetupTableItem.RequestedBy.MaximumCharacters;
        item.RequestedBy.MinimumCharacters = myUdfSetupTableItem.RequestedBy.MinimumCharacters;
        item.RequestedBy.Value = myUdfSetupTableItem.RequestedBy.Value;
        item.RequestedBy.Key = myUdfSetupTableItem.RequestedBy.Key;
        item.RequestedBy.OptionListDefined = myUdfSetupTableItem.RequestedBy.OptionListDefined;
        item.RequestedBy.OptionListExclusive = myUdfSetupTableItem.RequestedBy.OptionListExclusive;
        item.RequestedBy.Mandatory = myUdfSetupTableItem.RequestedBy.Mandatory;
        item.RequestedBy.OptionListId = myUdfSetupTableItem.RequestedBy.OptionListId;
        item.RequestedBy.ResourceId = myUdfSetupTableItem.RequestedBy.ResourceId;
        item.RequestedBy.FieldLabel = myUdfSetupTableItem.RequestedBy.FieldLabel;
        item.RequestedBy.FieldName = myUdfSetupTableItem.RequestedBy.FieldName;
        item.RequestedBy.Tag = myUdfSetupTableItem.RequestedBy.Tag;
        // The IsSystemField and IsInactive flag fields have no character limits or user-key flags,
        // so only their value, option list settings and descriptive properties are returned.
        item.IsSystemField.Modifiable = myUdfSetupTableItem.IsSystemField.Modifiable;
        item.IsSystemField.Value = myUdfSetupTableItem.IsSystemField.Value;
        item.IsSystemField.Key = myUdfSetupTableItem.IsSystemField.Key;
        item.IsSystemField.OptionListDefined = myUdfSetupTableItem.IsSystemField.OptionListDefined;
        item.IsSystemField.OptionListExclusive = myUdfSetupTableItem.IsSystemField.OptionListExclusive;
        item.IsSystemField.Mandatory = myUdfSetupTableItem.IsSystemField.Mandatory;
        item.IsSystemField.OptionListId = myUdfSetupTableItem.IsSystemField.OptionListId;
        item.IsSystemField.ResourceId = myUdfSetupTableItem.IsSystemField.ResourceId;
        item.IsSystemField.FieldLabel = myUdfSetupTableItem.IsSystemField.FieldLabel;
        item.IsSystemField.FieldName = myUdfSetupTableItem.IsSystemField.FieldName;
        item.IsSystemField.Tag = myUdfSetupTableItem.IsSystemField.Tag;
        item.IsInactive.Modifiable = myUdfSetupTableItem.IsInactive.Modifiable;
        item.IsInactive.Value = myUdfSetupTableItem.IsInactive.Value;
        item.IsInactive.Key = myUdfSetupTableItem.IsInactive.Key;
        item.IsInactive.OptionListDefined = myUdfSetupTableItem.IsInactive.OptionListDefined;
        item.IsInactive.OptionListExclusive = myUdfSetupTableItem.IsInactive.OptionListExclusive;
        item.IsInactive.Mandatory = myUdfSetupTableItem.IsInactive.Mandatory;
        item.IsInactive.OptionListId = myUdfSetupTableItem.IsInactive.OptionListId;
        item.IsInactive.ResourceId = myUdfSetupTableItem.IsInactive.ResourceId;
        item.IsInactive.FieldLabel = myUdfSetupTableItem.IsInactive.FieldLabel;
        item.IsInactive.FieldName = myUdfSetupTableItem.IsInactive.FieldName;
        item.IsInactive.Tag = myUdfSetupTableItem.IsInactive.Tag;
        item.Owner.Modifiable = myUdfSetupTableItem.Owner.Modifiable;
        item.Owner.MustBeUserOrGroupKey = myUdfSetupTableItem.Owner.MustBeUserOrGroupKey;
        item.Owner.MustBeUserKey = myUdfSetupTableItem.Owner.MustBeUserKey;
        item.Owner.MaximumCharacters = myUdfSetupTableItem.Owner.MaximumCharacters;
        item.Owner.MinimumCharacters = myUdfSetupTableItem.Owner.MinimumCharacters;
        item.Owner.Value = myUdfSetupTableItem.Owner.Value;
        item.Owner.Key = myUdfSetupTableItem.Owner.Key;
        item.Owner.OptionListDefined = myUdfSetupTableItem.Owner.OptionListDefined;
        item.Owner.OptionListExclusive = myUdfSetupTableItem.Owner.OptionListExclusive;
        item.Owner.Mandatory = myUdfSetupTableItem.Owner.Mandatory;
        item.Owner.OptionListId = myUdfSetupTableItem.Owner.OptionListId;
        item.Owner.ResourceId = myUdfSetupTableItem.Owner.ResourceId;
        item.Owner.FieldLabel = myUdfSetupTableItem.Owner.FieldLabel;
        item.Owner.FieldName = myUdfSetupTableItem.Owner.FieldName;
        item.Owner.Tag = myUdfSetupTableItem.Owner.Tag;
        item.ReadAccess.Modifiable = myUdfSetupTableItem.ReadAccess.Modifiable;
        item.ReadAccess.MustBeUserOrGroupKey = myUdfSetupTableItem.ReadAccess.MustBeUserOrGroupKey;
        item.ReadAccess.MustBeUserKey = myUdfSetupTableItem.ReadAccess.MustBeUserKey;
        item.ReadAccess.MaximumCharacters = myUdfSetupTableItem.ReadAccess.MaximumCharacters;
        item.ReadAccess.MinimumCharacters = myUdfSetupTableItem.ReadAccess.MinimumCharacters;
        item.ReadAccess.Value = myUdfSetupTableItem.ReadAccess.Value;
        item.ReadAccess.Key = myUdfSetupTableItem.ReadAccess.Key;
        item.ReadAccess.OptionListDefined = myUdfSetupTableItem.ReadAccess.OptionListDefined;
        item.ReadAccess.OptionListExclusive = myUdfSetupTableItem.ReadAccess.OptionListExclusive;
        item.ReadAccess.Mandatory = myUdfSetupTableItem.ReadAccess.Mandatory;
        item.ReadAccess.OptionListId = myUdfSetupTableItem.ReadAccess.OptionListId;
        item.ReadAccess.ResourceId = myUdfSetupTableItem.ReadAccess.ResourceId;
        item.ReadAccess.FieldLabel = myUdfSetupTableItem.ReadAccess.FieldLabel;
        item.ReadAccess.FieldName = myUdfSetupTableItem.ReadAccess.FieldName;
        item.ReadAccess.Tag = myUdfSetupTableItem.ReadAccess.Tag;

        // Default returns MaximumValue and MinimumValue bounds where the string fields return
        // character counts.
        item.Default.Modifiable = myUdfSetupTableItem.Default.Modifiable;
        item.Default.Value = myUdfSetupTableItem.Default.Value;
        item.Default.MaximumValue = myUdfSetupTableItem.Default.MaximumValue;
        item.Default.MinimumValue = myUdfSetupTableItem.Default.MinimumValue;
        item.Default.Key = myUdfSetupTableItem.Default.Key;
        item.Default.OptionListDefined = myUdfSetupTableItem.Default.OptionListDefined;
        item.Default.OptionListExclusive = myUdfSetupTableItem.Default.OptionListExclusive;
        item.Default.Mandatory = myUdfSetupTableItem.Default.Mandatory;
        item.Default.OptionListId = myUdfSetupTableItem.Default.OptionListId;
        item.Default.ResourceId = myUdfSetupTableItem.Default.ResourceId;
        item.Default.FieldLabel = myUdfSetupTableItem.Default.FieldLabel;
        item.Default.FieldName = myUdfSetupTableItem.Default.FieldName;
        item.Default.Tag = myUdfSetupTableItem.Default.Tag;

        // The owner address book and key are read after the insert, so the caller gets whatever
        // the data layer left on the item, whether or not a key was sent in.
        item.OwnerAddressBook = myUdfSetupTableItem.OwnerAddressBook;
        item.Key = myUdfSetupTableItem.Key;
      }
      catch (Valraria.Data.MxException e)
      {
        // Only MxException is converted into an error result here. Its message and detail go to
        // the client, and item keeps any assignments made before the throw.
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = e.ErrorDetail;
        errMsg.Message = e.ErrorMessage;
      }
      return ret;
    }

    /// <summary>
    /// Exposes a search-string constant from MxSearchString through the same bool-plus-ErrorMessage
    /// convention as the other web methods.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringGetDateWeek2DateCode (ref string ReturnValue, out ErrorMessage errMsg)
    {
      bool ret = true;
      errMsg = null;
      try
      {
        // A static property read that needs no login or data access; ReturnValue is only assigned
        // when the read completes.
        ReturnValue = MxSearchString.DateWeek2DateCode;
      }
      catch (Valraria.Data.MxException e)
      {
        // This handler runs only if reading the property throws an MxException. ReturnValue then
        // keeps the value the caller passed in.
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = e.ErrorDetail;
        errMsg.Message = e.ErrorMessage;
      }
      return ret;
    }
}
