/*
 * Exposes address-book operations as SOAP web methods, each returning true on success or false
 * with an ErrorMessage. Every method follows the same path: get the AddressBookMaster, create an
 * access object bound to the caller's login string, turn field-label population off, make one
 * library call, and turn any MxException into the error result. Other exceptions are not caught
 * and leave the method. The UDF setup method also converts the caller's item array into a library
 * list. It writes only the fields that the new library items report as modifiable, sends the list,
 * then replaces each array element with a fresh item built from the list, carrying values and
 * field metadata.
 */
using System.Web;
using System.Web.Services;
using System.Data.SqlClient;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Sends the caller's UDF setup rows to the access layer under udfSetupKey, then rewrites
    /// itemList in place with the resulting items. If the set call throws an MxException, control
    /// skips the copy-back and itemList is returned as it was sent.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessUdfSetupTableItemSet(string sLoginString, string udfSetupKey, 
        ref UdfSetupTableItem[] itemList, out ErrorMessage errMsg)
    {
        // Starts as true; only the catch block changes it to false.
        bool bRet = true;
        // An out parameter must be assigned before any return; null here means success to the
        // caller.
        errMsg = null;

        // Only MxException is handled below. A null itemList makes the foreach throw
        // NullReferenceException, which is not caught.
        try
        {
            //get addressBookMaster
            AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            // The access object is tied to sLoginString, so the set call runs under that login.
            DetailFieldAccess access = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            // The flag is set before the operation call so that the call runs with it off; the
            // other two methods set it the same way.
            access.PopulateFieldLabels = false;

            //build up inputs
            UdfSetupTableItemList items = new UdfSetupTableItemList();
            // idx holds the list position returned by Add; all writes for the current element go
            // through items[idx].
            int idx = 0;
            foreach (UdfSetupTableItem item in itemList)
            {
                idx = 0;
                // The copy-back loop pairs items[i] with itemList[i], so it relies on each Add
                // placing element n of itemList at index n. Starting from an empty list, the third
                // caller item should land at index 2.
                idx = items.Add(new Valraria.Data.UdfSetupTableItem());
                // The key is reset only for a non-null, non-empty caller key. Otherwise the new
                // library item keeps its own key, which is later returned in itemList[i].Key.
                if (item.Key != null && item.Key.Length > 0)
                    items[idx].ResetKey(item.Key);
                // Modifiable is read from the freshly created library item, not from the caller's
                // item, so a caller cannot unlock a field. For a field that is not modifiable, the
                // caller's value and tag are dropped without any error.
                if (items[idx].Name.Modifiable)
                {
                    // A null Value leaves the library default in place, but the Tag below is
                    // copied unconditionally, so a null Tag from the caller overwrites the
                    // default.
                    if (item.Name.Value != null)
                        items[idx].Name.Value = item.Name.Value;
                    items[idx].Name.Tag = item.Name.Tag;
                }
                if (items[idx].AlternateSortValue.Modifiable)
                {
                    if (item.AlternateSortValue.Value != null)
                        items[idx].AlternateSortValue.Value = item.AlternateSortValue.Value;
                    items[idx].AlternateSortValue.Tag = item.AlternateSortValue.Tag;
                }
                // The three date parts are copied separately, each only if non-null, in the order
                // TimeValue, DateValue, Value. A caller who sends only DateValue leaves the other
                // two at the library defaults.
                if (items[idx].CreationDate.Modifiable)
                {
                    if (item.CreationDate.TimeValue != null)
                        items[idx].CreationDate.TimeValue = item.CreationDate.TimeValue;
                    if (item.CreationDate.DateValue != null)
                        items[idx].CreationDate.DateValue = item.CreationDate.DateValue;
                    if (item.CreationDate.Value != null)
                        items[idx].CreationDate.Value = item.CreationDate.Value;
                    items[idx].CreationDate.Tag = item.CreationDate.Tag;
                }
                if (items[idx].Creator.Modifiable)
                {
                    if (item.Creator.Value != null)
                        items[idx].Creator.Value = item.Creator.Value;
                    items[idx].Creator.Tag = item.Creator.Tag;
                }
                if (items[idx].RequestedBy.Modifiable)
                {
                    if (item.RequestedBy.Value != null)
                        items[idx].RequestedBy.Value = item.RequestedBy.Value;
                    items[idx].RequestedBy.Tag = item.RequestedBy.Tag;
                }
                // Unlike the string fields above, there is no null check here: when the field is
                // modifiable, the caller's Value is always copied.
                if (items[idx].IsSystemField.Modifiable)
                {
                    items[idx].IsSystemField.Value = item.IsSystemField.Value;
                    items[idx].IsSystemField.Tag = item.IsSystemField.Tag;
                }
                if (items[idx].IsInactive.Modifiable)
                {
                    items[idx].IsInactive.Value = item.IsInactive.Value;
                    items[idx].IsInactive.Tag = item.IsInactive.Tag;
                }
                if (items[idx].Owner.Modifiable)
                {
                    if (item.Owner.Value != null)
                        items[idx].Owner.Value = item.Owner.Value;
                    items[idx].Owner.Tag = item.Owner.Tag;
                }
                if (items[idx].ReadAccess.Modifiable)
                {
                    if (item.ReadAccess.Value != null)
                        items[idx].ReadAccess.Value = item.ReadAccess.Value;
                    items[idx].ReadAccess.Tag = item.ReadAccess.Tag;
                }
                // Default is handled like the flag fields: Value and Tag are copied
                // unconditionally when the field is modifiable.
                if (items[idx].Default.Modifiable)
                {
                    items[idx].Default.Value = item.Default.Value;
                    items[idx].Default.Tag = item.Default.Tag;
                }
                // OwnerAddressBook has no Modifiable check; it is copied whenever the caller
                // supplies a non-null value.
                if (item.OwnerAddressBook != null)
                    items[idx].OwnerAddressBook = item.OwnerAddressBook;
            }

            // One call submits the whole list. If it throws an MxException, the loop below never
            // runs.
            access.UdfSetupTableItemSet(udfSetupKey, items);

            //update itemList in place
            for (int i = 0; i < items.Count; i++)
            {
                // Each caller element is replaced by a new object rather than updated, so nothing
                // the caller sent survives except what now lives in items[i]. Any property not
                // copied below keeps the new object's default.
                itemList[i] = new UdfSetupTableItem();
                // Besides the value, the constraints are returned (modifiable flag, user or group
                // key rules, character limits, option-list settings, mandatory flag, label and
                // name), so the client can see what it may edit next time.
                itemList[i].Name.Modifiable = items[i].Name.Modifiable;
                itemList[i].Name.MustBeUserOrGroupKey = items[i].Name.MustBeUserOrGroupKey;
                itemList[i].Name.MustBeUserKey = items[i].Name.MustBeUserKey;
                itemList[i].Name.MaximumCharacters = items[i].Name.MaximumCharacters;
                itemList[i].Name.MinimumCharacters = items[i].Name.MinimumCharacters;
                itemList[i].Name.Value = items[i].Name.Value;
                itemList[i].Name.Key = items[i].Name.Key;
                itemList[i].Name.OptionListDefined = items[i].Name.OptionListDefined;
                itemList[i].Name.OptionListExclusive = items[i].Name.OptionListExclusive;
                itemList[i].Name.Mandatory = items[i].Name.Mandatory;
                itemList[i].Name.OptionListId = items[i].Name.OptionListId;
                itemList[i].Name.ResourceId = items[i].Name.ResourceId;
                itemList[i].Name.FieldLabel = items[i].Name.FieldLabel;
                itemList[i].Name.FieldName = items[i].Name.FieldName;
                itemList[i].Name.Tag = items[i].Name.Tag;
                itemList[i].AlternateSortValue.Modifiable = items[i].AlternateSortValue.Modifiable;
                itemList[i].AlternateSortValue.MustBeUserOrGroupKey = items[i].AlternateSortValue.MustBeUserOrGroupKey;
                itemList[i].AlternateSortValue.MustBeUserKey = items[i].AlternateSortValue.MustBeUserKey;
                itemList[i].AlternateSortValue.MaximumCharacters = items[i].AlternateSortValue.MaximumCharacters;
                itemList[i].AlternateSortValue.MinimumCharacters = items[i].AlternateSortValue.MinimumCharacters;
                itemList[i].AlternateSortValue.Value = items[i].AlternateSortValue.Value;
                itemList[i].AlternateSortValue.Key = items[i].AlternateSortValue.Key;
                itemList[i].AlternateSortValue.OptionListDefined = items[i].AlternateSortValue.OptionListDefined;
                itemList[i].AlternateSortValue.OptionListExclusive = items[i].AlternateSortValue.OptionListExclusive;
                itemList[i].AlternateSortValue.Mandatory = items[i].AlternateSortValue.Mandatory;
                itemList[i].AlternateSortValue.OptionListId = items[i].AlternateSortValue.OptionListId;
                itemList[i].AlternateSortValue.ResourceId = items[i].AlternateSortValue.ResourceId;
                itemList[i].AlternateSortValue.FieldLabel = items[i].AlternateSortValue.FieldLabel;
                itemList[i].AlternateSortValue.FieldName = items[i].AlternateSortValue.FieldName;
                itemList[i].AlternateSortValue.Tag = items[i].AlternateSortValue.Tag;
                // Unlike the string fields, the date field carries NullPossible instead of key
                // rules and character limits.
                itemList[i].CreationDate.Modifiable = items[i].CreationDate.Modifiable;
                itemList[i].CreationDate.NullPossible = items[i].CreationDate.NullPossible;
                itemList[i].CreationDate.TimeValue = items[i].CreationDate.TimeValue;
                itemList[i].CreationDate.DateValue = items[i].CreationDate.DateValue;
                itemList[i].CreationDate.Value = items[i].CreationDate.Value;
                // The three pattern fields come from static values on MxDateTime, not from
                // items[i], so every returned row gets the same patterns.
                itemList[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                itemList[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                itemList[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                itemList[i].CreationDate.Key = items[i].CreationDate.Key;
                itemList[i].CreationDate.OptionListDefined = items[i].CreationDate.OptionListDefined;
                itemList[i].CreationDate.OptionListExclusive = items[i].CreationDate.OptionListExclusive;
                itemList[i].CreationDate.Mandatory = items[i].CreationDate.Mandatory;
                itemList[i].CreationDate.OptionListId = items[i].CreationDate.OptionListId;
                itemList[i].CreationDate.ResourceId = items[i].CreationDate.ResourceId;
                itemList[i].CreationDate.FieldLabel = items[i].CreationDate.FieldLabel;
                itemList[i].CreationDate.FieldName = items[i].CreationDate.FieldName;
                itemList[i].CreationDate.Tag = items[i].CreationDate.Tag;
                itemList[i].Creator.Modifiable = items[i].Creator.Modifiable;
                itemList[i].Creator.MustBeUserOrGroupKey = items[i].Creator.MustBeUserOrGroupKey;
                itemList[i].Creator.MustBeUserKey = items[i].Creator.MustBeUserKey;
                itemList[i].Creator.MaximumCharacters = items[i].Creator.MaximumCharacters;
                itemList[i].Creator.MinimumCharacters = items[i].Creator.MinimumCharacters;
                itemList[i].Creator.Value = items[i].Creator.Value;
                itemList[i].Creator.Key = items[i].Creator.Key;
                itemList[i].Creator.OptionListDefined = items[i].Creator.OptionListDefined;
                itemList[i].Creator.OptionListExclusive = items[i].Creator.OptionListExclusive;
                itemList[i].Creator.Mandatory = items[i].Creator.Mandatory;
                itemList[i].Creator.OptionListId = items[i].Creator.OptionListId;
                itemList[i].Creator.ResourceId = items[i].Creator.ResourceId;
                itemList[i].Creator.FieldLabel = items[i].Creator.FieldLabel;
                itemList[i].Creator.FieldName = items[i].Creator.FieldName;
                itemList[i].Creator.Tag = items[i].Creator.Tag;
                itemList[i].RequestedBy.Modifiable = items[i].RequestedBy.Modifiable;
                itemList[i].RequestedBy.MustBeUserOrGroupKey = items[i].RequestedBy.MustBeUserOrGroupKey;
                itemList[i].RequestedBy.MustBeUserKey = items[i].RequestedBy.MustBeUserKey;
                itemList[i].RequestedBy.MaximumCharacters = items[i].RequestedBy.MaximumCharacters;
                itemList[i].RequestedBy.MinimumCharacters = items[i].RequestedBy.MinimumCharacters;
                itemList[i].RequestedBy.Value = items[i].RequestedBy.Value;
                itemList[i].RequestedBy.Key = items[i].RequestedBy.Key;
                itemList[i].RequestedBy.OptionListDefined = items[i].RequestedBy.OptionListDefined;
                itemList[i].RequestedBy.OptionListExclusive = items[i].RequestedBy.OptionListExclusive;
                itemList[i].RequestedBy.Mandatory = items[i].RequestedBy.Mandatory;
                itemList[i].RequestedBy.OptionListId = items[i].RequestedBy.OptionListId;
                itemList[i].RequestedBy.ResourceId = items[i].RequestedBy.ResourceId;
                itemList[i].RequestedBy.FieldLabel = items[i].RequestedBy.FieldLabel;
                itemList[i].RequestedBy.FieldName = items[i].RequestedBy.FieldName;
                itemList[i].RequestedBy.Tag = items[i].RequestedBy.Tag;
                // IsSystemField and IsInactive have no key rules or character limits, so only
                // value, key, option-list and label metadata are copied.
                itemList[i].IsSystemField.Modifiable = items[i].IsSystemField.Modifiable;
                itemList[i].IsSystemField.Value = items[i].IsSystemField.Value;
                itemList[i].IsSystemField.Key = items[i].IsSystemField.Key;
                itemList[i].IsSystemField.OptionListDefined = items[i].IsSystemField.OptionListDefined;
                itemList[i].IsSystemField.OptionListExclusive = items[i].IsSystemField.OptionListExclusive;
                itemList[i].IsSystemField.Mandatory = items[i].IsSystemField.Mandatory;
                itemList[i].IsSystemField.OptionListId = items[i].IsSystemField.OptionListId;
                itemList[i].IsSystemField.ResourceId = items[i].IsSystemField.ResourceId;
                itemList[i].IsSystemField.FieldLabel = items[i].IsSystemField.FieldLabel;
                itemList[i].IsSystemField.FieldName = items[i].IsSystemField.FieldName;
                itemList[i].IsSystemField.Tag = items[i].IsSystemField.Tag;
                itemList[i].IsInactive.Modifiable = items[i].IsInactive.Modifiable;
                itemList[i].IsInactive.Value = items[i].IsInactive.Value;
                itemList[i].IsInactive.Key = items[i].IsInactive.Key;
                itemList[i].IsInactive.OptionListDefined = items[i].IsInactive.OptionListDefined;
                itemList[i].IsInactive.OptionListExclusive = items[i].IsInactive.OptionListExclusive;
                itemList[i].IsInactive.Mandatory = items[i].IsInactive.Mandatory;
                itemList[i].IsInactive.OptionListId = items[i].IsInactive.OptionListId;
                itemList[i].IsInactive.ResourceId = items[i].IsInactive.ResourceId;
                itemList[i].IsInactive.FieldLabel = items[i].IsInactive.FieldLabel;
                itemList[i].IsInactive.FieldName = items[i].IsInactive.FieldName;
                itemList[i].IsInactive.Tag = items[i].IsInactive.Tag;
                itemList[i].Owner.Modifiable = items[i].Owner.Modifiable;
                itemList[i].Owner.MustBeUserOrGroupKey = items[i].Owner.MustBeUserOrGroupKey;
                itemList[i].Owner.MustBeUserKey = items[i].Owner.MustBeUserKey;
                itemList[i].Owner.MaximumCharacters = items[i].Owner.MaximumCharacters;
                itemList[i].Owner.MinimumCharacters = items[i].Owner.MinimumCharacters;
                itemList[i].Owner.Value = items[i].Owner.Value;
                itemList[i].Owner.Key = items[i].Owner.Key;
                itemList[i].Owner.OptionListDefined = items[i].Owner.OptionListDefined;
                itemList[i].Owner.OptionListExclusive = items[i].Owner.OptionListExclusive;
                itemList[i].Owner.Mandatory = items[i].Owner.Mandatory;
                itemList[i].Owner.OptionListId = items[i].Owner.OptionListId;
                itemList[i].Owner.ResourceId = items[i].Owner.ResourceId;
                itemList[i].Owner.FieldLabel = items[i].Owner.FieldLabel;
                itemList[i].Owner.FieldName = items[i].Owner.FieldName;
                itemList[i].Owner.Tag = items[i].Owner.Tag;
                itemList[i].ReadAccess.Modifiable = items[i].ReadAccess.Modifiable;
                itemList[i].ReadAccess.MustBeUserOrGroupKey = items[i].ReadAccess.MustBeUserOrGroupKey;
                itemList[i].ReadAccess.MustBeUserKey = items[i].ReadAccess.MustBeUserKey;
                itemList[i].ReadAccess.MaximumCharacters = items[i].ReadAccess.MaximumCharacters;
                itemList[i].ReadAccess.MinimumCharacters = items[i].ReadAccess.MinimumCharacters;
                itemList[i].ReadAccess.Value = items[i].ReadAccess.Value;
                itemList[i].ReadAccess.Key = items[i].ReadAccess.Key;
                itemList[i].ReadAccess.OptionListDefined = items[i].ReadAccess.OptionListDefined;
                itemList[i].ReadAccess.OptionListExclusive = items[i].ReadAccess.OptionListExclusive;
                itemList[i].ReadAccess.Mandatory = items[i].ReadAccess.Mandatory;
                itemList[i].ReadAccess.OptionListId = items[i].ReadAccess.OptionListId;
                itemList[i].ReadAccess.ResourceId = items[i].ReadAccess.ResourceId;
                itemList[i].ReadAccess.FieldLabel = items[i].ReadAccess.FieldLabel;
                itemList[i].ReadAccess.FieldName = items[i].ReadAccess.FieldName;
                itemList[i].ReadAccess.Tag = items[i].ReadAccess.Tag;
                // Default carries MaximumValue and MinimumValue range bounds in place of character
                // limits.
                itemList[i].Default.Modifiable = items[i].Default.Modifiable;
                itemList[i].Default.Value = items[i].Default.Value;
                itemList[i].Default.MaximumValue = items[i].Default.MaximumValue;
                itemList[i].Default.MinimumValue = items[i].Default.MinimumValue;
                itemList[i].Default.Key = items[i].Default.Key;
                itemList[i].Default.OptionListDefined = items[i].Default.OptionListDefined;
                itemList[i].Default.OptionListExclusive = items[i].Default.OptionListExclusive;
                itemList[i].Default.Mandatory = items[i].Default.Mandatory;
                itemList[i].Default.OptionListId = items[i].Default.OptionListId;
                itemList[i].Default.ResourceId = items[i].Default.ResourceId;
                itemList[i].Default.FieldLabel = items[i].Default.FieldLabel;
                itemList[i].Default.FieldName = items[i].Default.FieldName;
                itemList[i].Default.Tag = items[i].Default.Tag;
                itemList[i].OwnerAddressBook = items[i].OwnerAddressBook;
                // The key is copied back, so a caller who sent an empty key receives the key the
                // library item holds after the set call.
                itemList[i].Key = items[i].Key;
            }
        }
        catch (MxException ex)
        {
            // The failure result is built only from the exception's ErrorDetail and ErrorMessage.
            // The success flag turns false, and errMsg becomes non-null only on this path.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True unless an MxException was caught; any other exception has already left the method.
        return bRet;
    }
    /// <summary>
    /// Forwards sourceKey and targetKey to the entry access object's UpdateActionPlan. Nothing is
    /// returned besides the success flag and errMsg, which follow the same pattern as the method
    /// above.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessUpdateActionPlan(string sLoginString, string sourceKey, string targetKey, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            //get addressBookMaster
            AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            // The access object is bound to the caller's login, and the type is fully qualified to
            // the library namespace.
            Valraria.Data.AbEntryAccess access = addressBookMaster.CreateAbEntryAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // An MxException thrown here becomes a false return with errMsg set; any other
            // exception propagates.
            access.UpdateActionPlan(sourceKey, targetKey);
        }
        catch (MxException ex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRet;
    }
    /// <summary>
    /// Saves the fiscal year start month and hands the saved object back through the ref parameter.
    /// </summary>
    [WebMethod]
    public bool AddressAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            //get addressBookMaster
            AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.AddressAccess access = addressBookMaster.CreateAddressAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // The explicit cast converts the caller's value to the library type before anything is
            // saved, so a conversion failure happens before SaveFiscalYearStartMonth runs.
            Valraria.Data.FiscalYearStartMonth start = (Valraria.Data.FiscalYearStartMonth)startMonth;

            // The save runs under the access object's login.
            access.SaveFiscalYearStartMonth(start);

            // The assignment is reached only when the save did not throw. On success, the caller
            // receives the object that was passed to the save, including any changes the save made
            // to it. On an MxException, startMonth stays as the caller sent it.
            startMonth = start;
        }
        catch (MxException ex)
        {
            // Same error mapping as the other methods: false return, with errMsg filled from the
            // exception's detail and message.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRet;
    }
}
