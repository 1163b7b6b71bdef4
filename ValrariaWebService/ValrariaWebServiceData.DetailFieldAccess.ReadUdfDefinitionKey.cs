/*
 * Publishes Valraria.Data operations as ASMX web methods that report success as a bool and failure
 * through an ErrorMessage out parameter. Each method gets the AddressBookMaster from
 * GetAddressBookMaster. All but the last then create an access object from the caller's login
 * string, switch off PopulateFieldLabels, run one operation and copy its result into a ref
 * parameter. Only MxException is caught: its ErrorDetail and ErrorMessage become errMsg and the
 * method returns false. Any other exception leaves the method.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Accesses

    /// <summary>
    /// Returns the current fiscal year as an Int32 through ReturnValue. Because the parameter is
    /// ref, the caller's value is left as it was when the call fails before the assignment.
    /// </summary>
    [WebMethod]
    public bool EmailAccessGetCurrentFiscalYear(string sLoginString, ref Int32 ReturnValue, out ErrorMessage errMsg)
    {
        // success starts true and is only changed in the catch block. A call that returns normally
        // therefore reports true even when the operation produced an empty or zero result.
        bool success = true;
        // errMsg is an out parameter and must be assigned on every path. Null is what callers see
        // on success; the catch replaces it with a filled ErrorMessage.
        errMsg = null;
        try
        {
            // The address book master is the factory for every access object here. The login
            // string is handed to it unchanged, and this method does no checking of it itself.
            AddressBookMaster addressBook = GetAddressBookMaster();
            EmailAccess acc = addressBook.CreateEmailAccess(sLoginString);
            // Field-label population is switched off before the operation runs, as in every
            // access-based method in this class. It is set before the call so that it is in force
            // while the operation runs.
            acc.PopulateFieldLabels = false;
            // GetCurrentFiscalYear takes no year argument, and its Int32 result is copied straight
            // into ReturnValue.
            ReturnValue = acc.GetCurrentFiscalYear();
        }
        catch (MxException mxException)
        {
            // The catch turns the library exception into the ErrorMessage returned to the client.
            // ErrorDetail goes into Detail and ErrorMessage goes into Message; nothing else from
            // the exception is passed on.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Reads a key for the Udf definition named by udfDefinitionAlternateID and passes the string
    /// back in ReturnValue. The alternate ID goes through unchanged, so an empty or null ID is left
    /// to ReadUdfDefinitionKey to handle.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessReadUdfDefinitionKey(string sLoginString, string udfDefinitionAlternateID, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBook = GetAddressBookMaster();
            DetailFieldAccess acc = addressBook.CreateDetailFieldAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            ReturnValue = acc.ReadUdfDefinitionKey(udfDefinitionAlternateID);
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Runs a rebuild for the user identified by userKey and returns no data. The bool result and
    /// errMsg are the caller's only feedback.
    /// </summary>
    [WebMethod]
    public bool RightAccessRebuildUserEffectiveRights(string sLoginString, string userKey, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBook = GetAddressBookMaster();
            RightAccess acc = addressBook.CreateRightAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // There is no ReturnValue here. A true result only means RebuildUserEffectiveRights
            // returned without an MxException.
            acc.RebuildUserEffectiveRights(userKey);
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Reads the library opportunity strategy list and flattens the resulting OptionList into an
    /// Option array for the response.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessReadLibraryOpportunityStrategyList(string sLoginString, bool bWithSteps, bool bWithoutSteps, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBook = GetAddressBookMaster();
            OpportunityAccess acc = addressBook.CreateOpportunityAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // Both flags are passed as given. Which strategies each combination selects is decided
            // inside ReadLibraryOpportunityStrategyList.
            OptionList optionList = acc.ReadLibraryOpportunityStrategyList(bWithSteps, bWithoutSteps);
            // The array is sized to the list count, so an empty list yields a zero-length array
            // rather than null. ReturnValue is only replaced after the read has returned, so if
            // the read throws, the caller's array stays as it was.
            ReturnValue = new Option[optionList.Count];
            for (int i = 0; i < optionList.Count; i++)
            {
                // Each entry is a new Option filled with ten properties from the list item at the
                // same index. For example, a three-item list produces ReturnValue[0] to
                // ReturnValue[2] in the same order, each with its Key, Tag, display and field
                // values carried over.
                ReturnValue[i] = new Option();
                ReturnValue[i].Tag = optionList[i].Tag;
                ReturnValue[i].Default = optionList[i].Default;
                ReturnValue[i].Inactive = optionList[i].Inactive;
                ReturnValue[i].AlternateSortValue = optionList[i].AlternateSortValue;
                ReturnValue[i].FieldValue = optionList[i].FieldValue;
                ReturnValue[i].DisplayValue = optionList[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = optionList[i].InternalOptionListId;
                ReturnValue[i].OptionListId = optionList[i].OptionListId;
                ReturnValue[i].OwnerAddressBook = optionList[i].OwnerAddressBook;
                ReturnValue[i].Key = optionList[i].Key;
            }
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns the start date of the current quarter as a string through ReturnValue. No fiscal
    /// year is passed, so GetThisQuarterStartDate decides which quarter counts as current.
    /// </summary>
    [WebMethod]
    public bool MECISyncScheduleAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBook = GetAddressBookMaster();
            MECISyncScheduleAccess acc = addressBook.CreateMECISyncScheduleAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            ReturnValue = acc.GetThisQuarterStartDate();
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns the fiscal-year start month as a FiscalYearStartMonth value through ReturnValue.
    /// </summary>
    [WebMethod]
    public bool ResourceAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBook = GetAddressBookMaster();
            ResourceAccess acc = addressBook.CreateResourceAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // The result is read into a local first, so ReturnValue is untouched if
            // ReadFiscalYearStartMonth throws.
            FiscalYearStartMonth valrariaReturn = acc.ReadFiscalYearStartMonth();
            ReturnValue = FiscalYearStartMonth.January;
            ReturnValue = valrariaReturn;
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns the start date of the third quarter of fiscalYear as a string.
    /// </summary>
    [WebMethod]
    public bool NoteAccessGetQ3StartDate(string sLoginString, Int32 fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBook = GetAddressBookMaster();
            NoteAccess acc = addressBook.CreateNoteAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // fiscalYear is passed without any range check here, so a zero or negative year
            // reaches GetQ3StartDate as given.
            ReturnValue = acc.GetQ3StartDate(fiscalYear);
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Sends a set of Udf setup table items for udfSetupKey, then overwrites the caller's array
    /// with the items as they stand afterwards. First the incoming items are translated into a
    /// Valraria.Data.UdfSetupTableItemList. That list is passed to UdfSetupTableItemSet. Each list
    /// entry is then copied back into itemList at the same index, with its values plus field
    /// metadata.
    /// </summary>
    [WebMethod]
    public bool UdfAccessUdfSetupTableItemSet(string sLoginString, string udfSetupKey, ref UdfSetupTableItem[] itemList, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBook = GetAddressBookMaster();
            UdfAccess acc = addressBook.CreateUdfAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // The library list is built fresh for this call. The caller's itemList elements are
            // only read in the loop below and are replaced afterwards, not edited in place.
            Valraria.Data.UdfSetupTableItemList webSvcItemList = new Valraria.Data.UdfSetupTableItemList();
            int itemIdx;
            // One list entry is added per caller item, in array order, so a two-item array yields
            // a two-entry list.
            foreach (UdfSetupTableItem sourceItem in itemList)
            {
                itemIdx = 0;
                // Add returns the index of the new entry, which every following line uses to reach
                // it.
                itemIdx = webSvcItemList.Add(new Valraria.Data.UdfSetupTableItem());
                // A key is applied only when the caller supplied a non-empty one. With a null or
                // empty Key, the new entry keeps whatever key it already holds.
                if (sourceItem.Key != null && sourceItem.Key.Length > 0)
                    webSvcItemList[itemIdx].ResetKey(sourceItem.Key);
                // Which fields are copied is decided by the Modifiable flag of the newly created
                // library item, not by anything the caller sent. If the new item reports a field
                // as not modifiable, that field keeps its default value and Tag, whatever the
                // caller put there.
                if (webSvcItemList[itemIdx].Name.Modifiable)
                {
                    // A null Value is skipped so the new item's default survives, but Tag is
                    // copied whether or not it is null.
                    if (sourceItem.Name.Value != null)
                        webSvcItemList[itemIdx].Name.Value = sourceItem.Name.Value;
                    webSvcItemList[itemIdx].Name.Tag = sourceItem.Name.Tag;
                }
                if (webSvcItemList[itemIdx].AlternateSortValue.Modifiable)
                {
                    if (sourceItem.AlternateSortValue.Value != null)
                        webSvcItemList[itemIdx].AlternateSortValue.Value = sourceItem.AlternateSortValue.Value;
                    webSvcItemList[itemIdx].AlternateSortValue.Tag = sourceItem.AlternateSortValue.Tag;
                }
                if (webSvcItemList[itemIdx].CreationDate.Modifiable)
                {
                    // The date field has three parts, TimeValue, DateValue and Value. Each is
                    // copied only when the caller set it, so a caller can send just a date, just a
                    // time or a full value.
                    if (sourceItem.CreationDate.TimeValue != null)
                        webSvcItemList[itemIdx].CreationDate.TimeValue = sourceItem.CreationDate.TimeValue;
                    if (sourceItem.CreationDate.DateValue != null)
                        webSvcItemList[itemIdx].CreationDate.DateValue = sourceItem.CreationDate.DateValue;
                    if (sourceItem.CreationDate.Value != null)
                        webSvcItemList[itemIdx].CreationDate.Value = sourceItem.CreationDate.Value;
                    webSvcItemList[itemIdx].CreationDate.Tag = sourceItem.CreationDate.Tag;
                }
                if (webSvcItemList[itemIdx].Creator.Modifiable)
                {
                    if (sourceItem.Creator.Value != null)
                        webSvcItemList[itemIdx].Creator.Value = sourceItem.Creator.Value;
                    webSvcItemList[itemIdx].Creator.Tag = sourceItem.Creator.Tag;
                }
                if (webSvcItemList[itemIdx].RequestedBy.Modifiable)
                {
                    if (sourceItem.RequestedBy.Value != null)
                        webSvcItemList[itemIdx].RequestedBy.Value = sourceItem.RequestedBy.Value;
                    webSvcItemList[itemIdx].RequestedBy.Tag = sourceItem.RequestedBy.Tag;
                }
                if (webSvcItemList[itemIdx].IsSystemField.Modifiable)
                {
                    // IsSystemField is copied without a null check, unlike Name, Creator and the
                    // other fields above. When the field is modifiable, its Value always replaces
                    // the default.
                    webSvcItemList[itemIdx].IsSystemField.Value = sourceItem.IsSystemField.Value;
                    webSvcItemList[itemIdx].IsSystemField.Tag = sourceItem.IsSystemField.Tag;
                }
                if (webSvcItemList[itemIdx].IsInactive.Modifiable)
                {
                    // IsInactive follows the same rule as IsSystemField: its value is copied as
                    // sent when the field is modifiable.
                    webSvcItemList[itemIdx].IsInactive.Value = sourceItem.IsInactive.Value;
                    webSvcItemList[itemIdx].IsInactive.Tag = sourceItem.IsInactive.Tag;
                }
                if (webSvcItemList[itemIdx].Owner.Modifiable)
                {
                    if (sourceItem.Owner.Value != null)
                        webSvcItemList[itemIdx].Owner.Value = sourceItem.Owner.Value;
                    webSvcItemList[itemIdx].Owner.Tag = sourceItem.Owner.Tag;
                }
                if (webSvcItemList[itemIdx].ReadAccess.Modifiable)
                {
                    if (sourceItem.ReadAccess.Value != null)
                        webSvcItemList[itemIdx].ReadAccess.Value = sourceItem.ReadAccess.Value;
                    webSvcItemList[itemIdx].ReadAccess.Tag = sourceItem.ReadAccess.Tag;
                }
                if (webSvcItemList[itemIdx].Default.Modifiable)
                {
                    // Default is also copied without a null check.
                    webSvcItemList[itemIdx].Default.Value = sourceItem.Default.Value;
                    webSvcItemList[itemIdx].Default.Tag = sourceItem.Default.Tag;
                }
                // OwnerAddressBook sits outside any Modifiable check and is copied whenever the
                // caller sent a non-null value.
                if (sourceItem.OwnerAddressBook != null)
                    webSvcItemList[itemIdx].OwnerAddressBook = sourceItem.OwnerAddressBook;
            }

            // All items go in one call together with the setup key. The same list object is read
            // back afterwards, so whatever state its entries hold after this call is what the
            // caller receives.
            acc.UdfSetupTableItemSet(udfSetupKey, webSvcItemList);
            {
                // The loop runs over the list's count and writes into the caller's array at the
                // same index. The indexes line up because the first loop added one entry per
                // caller item.
                for (int webSvcIdx = 0; webSvcIdx < webSvcItemList.Count; webSvcIdx++)
                {
                    // Each position gets a new UdfSetupTableItem, so the caller's original objects
                    // are dropped rather than updated. Every field is rebuilt from the library
                    // entry, including metadata the caller never sent, such as Modifiable,
                    // Mandatory, character limits, option-list details, FieldLabel and FieldName.
                    itemList[webSvcIdx] = new UdfSetupTableItem();
                    itemList[webSvcIdx].Name.Modifiable = webSvcItemList[webSvcIdx].Name.Modifiable;
                    itemList[webSvcIdx].Name.MustBeUserOrGroupKey = webSvcItemList[webSvcIdx].Name.MustBeUserOrGroupKey;
                    itemList[webSvcIdx].Name.MustBeUserKey = webSvcItemList[webSvcIdx].Name.MustBeUserKey;
                    itemList[webSvcIdx].Name.MaximumCharacters = webSvcItemList[webSvcIdx].Name.MaximumCharacters;
                    itemList[webSvcIdx].Name.MinimumCharacters = webSvcItemList[webSvcIdx].Name.MinimumCharacters;
                    itemList[webSvcIdx].Name.Value = webSvcItemList[webSvcIdx].Name.Value;
                    itemList[webSvcIdx].Name.Key = webSvcItemList[webSvcIdx].Name.Key;
                    itemList[webSvcIdx].Name.OptionListDefined = webSvcItemList[webSvcIdx].Name.OptionListDefined;
                    itemList[webSvcIdx].Name.OptionListExclusive = webSvcItemList[webSvcIdx].Name.OptionListExclusive;
                    itemList[webSvcIdx].Name.Mandatory = webSvcItemList[webSvcIdx].Name.Mandatory;
                    itemList[webSvcIdx].Name.OptionListId = webSvcItemList[webSvcIdx].Name.OptionListId;
                    itemList[webSvcIdx].Name.ResourceId = webSvcItemList[webSvcIdx].Name.ResourceId;
                    itemList[webSvcIdx].Name.FieldLabel = webSvcItemList[webSvcIdx].Name.FieldLabel;
                    itemList[webSvcIdx].Name.FieldName = webSvcItemList[webSvcIdx].Name.FieldName;
                    itemList[webSvcIdx].Name.Tag = webSvcItemList[webSvcIdx].Name.Tag;
                    itemList[webSvcIdx].AlternateSortValue.Modifiable = webSvcItemList[webSvcIdx].AlternateSortValue.Modifiable;
                    itemList[webSvcIdx].AlternateSortValue.MustBeUserOrGroupKey = webSvcItemList[webSvcIdx].AlternateSortValue.MustBeUserOrGroupKey;
                    itemList[webSvcIdx].AlternateSortValue.MustBeUserKey = webSvcItemList[webSvcIdx].AlternateSortValue.MustBeUserKey;
                    itemList[webSvcIdx].AlternateSortValue.MaximumCharacters = webSvcItemList[webSvcIdx].AlternateSortValue.MaximumCharacters;
                    itemList[webSvcIdx].AlternateSortValue.MinimumCharacters = webSvcItemList[webSvcIdx].AlternateSortValue.MinimumCharacters;
                    itemList[webSvcIdx].AlternateSortValue.Value = webSvcItemList[webSvcIdx].AlternateSortValue.Value;
                    itemList[webSvcIdx].AlternateSortValue.Key = webSvcItemList[webSvcIdx].AlternateSortValue.Key;
                    itemList[webSvcIdx].AlternateSortValue.OptionListDefined = webSvcItemList[webSvcIdx].AlternateSortValue.OptionListDefined;
                    itemList[webSvcIdx].AlternateSortValue.OptionListExclusive = webSvcItemList[webSvcIdx].AlternateSortValue.OptionListExclusive;
                    itemList[webSvcIdx].AlternateSortValue.Mandatory = webSvcItemList[webSvcIdx].AlternateSortValue.Mandatory;
                    itemList[webSvcIdx].AlternateSortValue.OptionListId = webSvcItemList[webSvcIdx].AlternateSortValue.OptionListId;
                    itemList[webSvcIdx].AlternateSortValue.ResourceId = webSvcItemList[webSvcIdx].AlternateSortValue.ResourceId;
                    itemList[webSvcIdx].AlternateSortValue.FieldLabel = webSvcItemList[webSvcIdx].AlternateSortValue.FieldLabel;
                    itemList[webSvcIdx].AlternateSortValue.FieldName = webSvcItemList[webSvcIdx].AlternateSortValue.FieldName;
                    itemList[webSvcIdx].AlternateSortValue.Tag = webSvcItemList[webSvcIdx].AlternateSortValue.Tag;
                    itemList[webSvcIdx].CreationDate.Modifiable = webSvcItemList[webSvcIdx].CreationDate.Modifiable;
                    // Among the copied fields, only CreationDate carries NullPossible and the
                    // three pattern values. Name, AlternateSortValue, Creator, RequestedBy, Owner
                    // and ReadAccess carry character limits and the user or group key flags
                    // instead.
                    itemList[webSvcIdx].CreationDate.NullPossible = webSvcItemList[webSvcIdx].CreationDate.NullPossible;
                    itemList[webSvcIdx].CreationDate.TimeValue = webSvcItemList[webSvcIdx].CreationDate.TimeValue;
                    itemList[webSvcIdx].CreationDate.DateValue = webSvcItemList[webSvcIdx].CreationDate.DateValue;
                    itemList[webSvcIdx].CreationDate.Value = webSvcItemList[webSvcIdx].CreationDate.Value;
                    // The three date patterns are taken from static MxDateTime members rather than
                    // from the entry, so every returned CreationDate carries the same patterns.
                    itemList[webSvcIdx].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    itemList[webSvcIdx].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    itemList[webSvcIdx].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    itemList[webSvcIdx].CreationDate.Key = webSvcItemList[webSvcIdx].CreationDate.Key;
                    itemList[webSvcIdx].CreationDate.OptionListDefined = webSvcItemList[webSvcIdx].CreationDate.OptionListDefined;
                    itemList[webSvcIdx].CreationDate.OptionListExclusive = webSvcItemList[webSvcIdx].CreationDate.OptionListExclusive;
                    itemList[webSvcIdx].CreationDate.Mandatory = webSvcItemList[webSvcIdx].CreationDate.Mandatory;
                    itemList[webSvcIdx].CreationDate.OptionListId = webSvcItemList[webSvcIdx].CreationDate.OptionListId;
                    itemList[webSvcIdx].CreationDate.ResourceId = webSvcItemList[webSvcIdx].CreationDate.ResourceId;
                    itemList[webSvcIdx].CreationDate.FieldLabel = webSvcItemList[webSvcIdx].CreationDate.FieldLabel;
                    itemList[webSvcIdx].CreationDate.FieldName = webSvcItemList[webSvcIdx].CreationDate.FieldName;
                    itemList[webSvcIdx].CreationDate.Tag = webSvcItemList[webSvcIdx].CreationDate.Tag;
                    itemList[webSvcIdx].Creator.Modifiable = webSvcItemList[webSvcIdx].Creator.Modifiable;
                    itemList[webSvcIdx].Creator.MustBeUserOrGroupKey = webSvcItemList[webSvcIdx].Creator.MustBeUserOrGroupKey;
                    itemList[webSvcIdx].Creator.MustBeUserKey = webSvcItemList[webSvcIdx].Creator.MustBeUserKey;
                    itemList[webSvcIdx].Creator.MaximumCharacters = webSvcItemList[webSvcIdx].Creator.MaximumCharacters;
                    itemList[webSvcIdx].Creator.MinimumCharacters = webSvcItemList[webSvcIdx].Creator.MinimumCharacters;
                    itemList[webSvcIdx].Creator.Value = webSvcItemList[webSvcIdx].Creator.Value;
                    itemList[webSvcIdx].Creator.Key = webSvcItemList[webSvcIdx].Creator.Key;
                    itemList[webSvcIdx].Creator.OptionListDefined = webSvcItemList[webSvcIdx].Creator.OptionListDefined;
                    itemList[webSvcIdx].Creator.OptionListExclusive = webSvcItemList[webSvcIdx].Creator.OptionListExclusive;
                    itemList[webSvcIdx].Creator.Mandatory = webSvcItemList[webSvcIdx].Creator.Mandatory;
                    itemList[webSvcIdx].Creator.OptionListId = webSvcItemList[webSvcIdx].Creator.OptionListId;
                    itemList[webSvcIdx].Creator.ResourceId = webSvcItemList[webSvcIdx].Creator.ResourceId;
                    itemList[webSvcIdx].Creator.FieldLabel = webSvcItemList[webSvcIdx].Creator.FieldLabel;
                    itemList[webSvcIdx].Creator.FieldName = webSvcItemList[webSvcIdx].Creator.FieldName;
                    itemList[webSvcIdx].Creator.Tag = webSvcItemList[webSvcIdx].Creator.Tag;
                    itemList[webSvcIdx].RequestedBy.Modifiable = webSvcItemList[webSvcIdx].RequestedBy.Modifiable;
                    itemList[webSvcIdx].RequestedBy.MustBeUserOrGroupKey = webSvcItemList[webSvcIdx].RequestedBy.MustBeUserOrGroupKey;
                    itemList[webSvcIdx].RequestedBy.MustBeUserKey = webSvcItemList[webSvcIdx].RequestedBy.MustBeUserKey;
                    itemList[webSvcIdx].RequestedBy.MaximumCharacters = webSvcItemList[webSvcIdx].RequestedBy.MaximumCharacters;
                    itemList[webSvcIdx].RequestedBy.MinimumCharacters = webSvcItemList[webSvcIdx].RequestedBy.MinimumCharacters;
                    itemList[webSvcIdx].RequestedBy.Value = webSvcItemList[webSvcIdx].RequestedBy.Value;
                    itemList[webSvcIdx].RequestedBy.Key = webSvcItemList[webSvcIdx].RequestedBy.Key;
                    itemList[webSvcIdx].RequestedBy.OptionListDefined = webSvcItemList[webSvcIdx].RequestedBy.OptionListDefined;
                    itemList[webSvcIdx].RequestedBy.OptionListExclusive = webSvcItemList[webSvcIdx].RequestedBy.OptionListExclusive;
                    itemList[webSvcIdx].RequestedBy.Mandatory = webSvcItemList[webSvcIdx].RequestedBy.Mandatory;
                    itemList[webSvcIdx].RequestedBy.OptionListId = webSvcItemList[webSvcIdx].RequestedBy.OptionListId;
                    itemList[webSvcIdx].RequestedBy.ResourceId = webSvcItemList[webSvcIdx].RequestedBy.ResourceId;
                    itemList[webSvcIdx].RequestedBy.FieldLabel = webSvcItemList[webSvcIdx].RequestedBy.FieldLabel;
                    itemList[webSvcIdx].RequestedBy.FieldName = webSvcItemList[webSvcIdx].RequestedBy.FieldName;
                    itemList[webSvcIdx].RequestedBy.Tag = webSvcItemList[webSvcIdx].RequestedBy.Tag;
                    // IsSystemField and IsInactive carry no character or value limits. Only their
                    // Modifiable flag, value, key, option-list data, labels and Tag are copied.
                    itemList[webSvcIdx].IsSystemField.Modifiable = webSvcItemList[webSvcIdx].IsSystemField.Modifiable;
                    itemList[webSvcIdx].IsSystemField.Value = webSvcItemList[webSvcIdx].IsSystemField.Value;
                    itemList[webSvcIdx].IsSystemField.Key = webSvcItemList[webSvcIdx].IsSystemField.Key;
                    itemList[webSvcIdx].IsSystemField.OptionListDefined = webSvcItemList[webSvcIdx].IsSystemField.OptionListDefined;
                    itemList[webSvcIdx].IsSystemField.OptionListExclusive = webSvcItemList[webSvcIdx].IsSystemField.OptionListExclusive;
                    itemList[webSvcIdx].IsSystemField.Mandatory = webSvcItemList[webSvcIdx].IsSystemField.Mandatory;
                    itemList[webSvcIdx].IsSystemField.OptionListId = webSvcItemList[webSvcIdx].IsSystemField.OptionListId;
                    itemList[webSvcIdx].IsSystemField.ResourceId = webSvcItemList[webSvcIdx].IsSystemField.ResourceId;
                    itemList[webSvcIdx].IsSystemField.FieldLabel = webSvcItemList[webSvcIdx].IsSystemField.FieldLabel;
                    itemList[webSvcIdx].IsSystemField.FieldName = webSvcItemList[webSvcIdx].IsSystemField.FieldName;
                    itemList[webSvcIdx].IsSystemField.Tag = webSvcItemList[webSvcIdx].IsSystemField.Tag;
                    itemList[webSvcIdx].IsInactive.Modifiable = webSvcItemList[webSvcIdx].IsInactive.Modifiable;
                    itemList[webSvcIdx].IsInactive.Value = webSvcItemList[webSvcIdx].IsInactive.Value;
                    itemList[webSvcIdx].IsInactive.Key = webSvcItemList[webSvcIdx].IsInactive.Key;
                    itemList[webSvcIdx].IsInactive.OptionListDefined = webSvcItemList[webSvcIdx].IsInactive.OptionListDefined;
                    itemList[webSvcIdx].IsInactive.OptionListExclusive = webSvcItemList[webSvcIdx].IsInactive.OptionListExclusive;
                    itemList[webSvcIdx].IsInactive.Mandatory = webSvcItemList[webSvcIdx].IsInactive.Mandatory;
                    itemList[webSvcIdx].IsInactive.OptionListId = webSvcItemList[webSvcIdx].IsInactive.OptionListId;
                    itemList[webSvcIdx].IsInactive.ResourceId = webSvcItemList[webSvcIdx].IsInactive.ResourceId;
                    itemList[webSvcIdx].IsInactive.FieldLabel = webSvcItemList[webSvcIdx].IsInactive.FieldLabel;
                    itemList[webSvcIdx].IsInactive.FieldName = webSvcItemList[webSvcIdx].IsInactive.FieldName;
                    itemList[webSvcIdx].IsInactive.Tag = webSvcItemList[webSvcIdx].IsInactive.Tag;
                    itemList[webSvcIdx].Owner.Modifiable = webSvcItemList[webSvcIdx].Owner.Modifiable;
                    itemList[webSvcIdx].Owner.MustBeUserOrGroupKey = webSvcItemList[webSvcIdx].Owner.MustBeUserOrGroupKey;
                    itemList[webSvcIdx].Owner.MustBeUserKey = webSvcItemList[webSvcIdx].Owner.MustBeUserKey;
                    itemList[webSvcIdx].Owner.MaximumCharacters = webSvcItemList[webSvcIdx].Owner.MaximumCharacters;
                    itemList[webSvcIdx].Owner.MinimumCharacters = webSvcItemList[webSvcIdx].Owner.MinimumCharacters;
                    itemList[webSvcIdx].Owner.Value = webSvcItemList[webSvcIdx].Owner.Value;
                    itemList[webSvcIdx].Owner.Key = webSvcItemList[webSvcIdx].Owner.Key;
                    itemList[webSvcIdx].Owner.OptionListDefined = webSvcItemList[webSvcIdx].Owner.OptionListDefined;
                    itemList[webSvcIdx].Owner.OptionListExclusive = webSvcItemList[webSvcIdx].Owner.OptionListExclusive;
                    itemList[webSvcIdx].Owner.Mandatory = webSvcItemList[webSvcIdx].Owner.Mandatory;
                    itemList[webSvcIdx].Owner.OptionListId = webSvcItemList[webSvcIdx].Owner.OptionListId;
                    itemList[webSvcIdx].Owner.ResourceId = webSvcItemList[webSvcIdx].Owner.ResourceId;
                    itemList[webSvcIdx].Owner.FieldLabel = webSvcItemList[webSvcIdx].Owner.FieldLabel;
                    itemList[webSvcIdx].Owner.FieldName = webSvcItemList[webSvcIdx].Owner.FieldName;
                    itemList[webSvcIdx].Owner.Tag = webSvcItemList[webSvcIdx].Owner.Tag;
                    itemList[webSvcIdx].ReadAccess.Modifiable = webSvcItemList[webSvcIdx].ReadAccess.Modifiable;
                    itemList[webSvcIdx].ReadAccess.MustBeUserOrGroupKey = webSvcItemList[webSvcIdx].ReadAccess.MustBeUserOrGroupKey;
                    itemList[webSvcIdx].ReadAccess.MustBeUserKey = webSvcItemList[webSvcIdx].ReadAccess.MustBeUserKey;
                    itemList[webSvcIdx].ReadAccess.MaximumCharacters = webSvcItemList[webSvcIdx].ReadAccess.MaximumCharacters;
                    itemList[webSvcIdx].ReadAccess.MinimumCharacters = webSvcItemList[webSvcIdx].ReadAccess.MinimumCharacters;
                    itemList[webSvcIdx].ReadAccess.Value = webSvcItemList[webSvcIdx].ReadAccess.Value;
                    itemList[webSvcIdx].ReadAccess.Key = webSvcItemList[webSvcIdx].ReadAccess.Key;
                    itemList[webSvcIdx].ReadAccess.OptionListDefined = webSvcItemList[webSvcIdx].ReadAccess.OptionListDefined;
                    itemList[webSvcIdx].ReadAccess.OptionListExclusive = webSvcItemList[webSvcIdx].ReadAccess.OptionListExclusive;
                    itemList[webSvcIdx].ReadAccess.Mandatory = webSvcItemList[webSvcIdx].ReadAccess.Mandatory;
                    itemList[webSvcIdx].ReadAccess.OptionListId = webSvcItemList[webSvcIdx].ReadAccess.OptionListId;
                    itemList[webSvcIdx].ReadAccess.ResourceId = webSvcItemList[webSvcIdx].ReadAccess.ResourceId;
                    itemList[webSvcIdx].ReadAccess.FieldLabel = webSvcItemList[webSvcIdx].ReadAccess.FieldLabel;
                    itemList[webSvcIdx].ReadAccess.FieldName = webSvcItemList[webSvcIdx].ReadAccess.FieldName;
                    itemList[webSvcIdx].ReadAccess.Tag = webSvcItemList[webSvcIdx].ReadAccess.Tag;
                    itemList[webSvcIdx].Default.Modifiable = webSvcItemList[webSvcIdx].Default.Modifiable;
                    itemList[webSvcIdx].Default.Value = webSvcItemList[webSvcIdx].Default.Value;
                    // Default is the only field here with MaximumValue and MinimumValue, and both
                    // are passed back alongside its value.
                    itemList[webSvcIdx].Default.MaximumValue = webSvcItemList[webSvcIdx].Default.MaximumValue;
                    itemList[webSvcIdx].Default.MinimumValue = webSvcItemList[webSvcIdx].Default.MinimumValue;
                    itemList[webSvcIdx].Default.Key = webSvcItemList[webSvcIdx].Default.Key;
                    itemList[webSvcIdx].Default.OptionListDefined = webSvcItemList[webSvcIdx].Default.OptionListDefined;
                    itemList[webSvcIdx].Default.OptionListExclusive = webSvcItemList[webSvcIdx].Default.OptionListExclusive;
                    itemList[webSvcIdx].Default.Mandatory = webSvcItemList[webSvcIdx].Default.Mandatory;
                    itemList[webSvcIdx].Default.OptionListId = webSvcItemList[webSvcIdx].Default.OptionListId;
                    itemList[webSvcIdx].Default.ResourceId = webSvcItemList[webSvcIdx].Default.ResourceId;
                    itemList[webSvcIdx].Default.FieldLabel = webSvcItemList[webSvcIdx].Default.FieldLabel;
                    itemList[webSvcIdx].Default.FieldName = webSvcItemList[webSvcIdx].Default.FieldName;
                    itemList[webSvcIdx].Default.Tag = webSvcItemList[webSvcIdx].Default.Tag;
                    // OwnerAddressBook and Key are copied last for each item. For an item sent
                    // with an empty key, Key is the one the entry holds after the set call rather
                    // than anything from the caller.
                    itemList[webSvcIdx].OwnerAddressBook = webSvcItemList[webSvcIdx].OwnerAddressBook;
                    itemList[webSvcIdx].Key = webSvcItemList[webSvcIdx].Key;
                }
            }

        }
        catch (MxException mxException)
        {
            // An MxException thrown at any step lands here, including one thrown partway through
            // the copy-back loop. In that case earlier positions of itemList may already hold new
            // objects while later ones keep the caller's originals.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Same shape as the third-quarter lookup, but for the second-quarter start of fiscalYear, and
    /// going through a SearchCatalogAccess object.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessGetQ2StartDate(string sLoginString, Int32 fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBook = GetAddressBookMaster();
            SearchCatalogAccess acc = addressBook.CreateSearchCatalogAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            ReturnValue = acc.GetQ2StartDate(fiscalYear);
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns the end date of the previous quarter as a string. Like GetThisQuarterStartDate, it
    /// takes no fiscal year, so the reference point is chosen inside GetLastQuarterEndDate.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBook = GetAddressBookMaster();
            CSCaseAccess acc = addressBook.CreateCSCaseAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            ReturnValue = acc.GetLastQuarterEndDate();
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns the second-quarter end date for fiscalYear through a TeamAccess object. Together
    /// with SearchCatalogAccessGetQ2StartDate it gives both bounds of that quarter, though the two
    /// calls use different access objects.
    /// </summary>
    [WebMethod]
    public bool TeamAccessGetQ2EndDate(string sLoginString, Int32 fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBook = GetAddressBookMaster();
            TeamAccess acc = addressBook.CreateTeamAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            ReturnValue = acc.GetQ2EndDate(fiscalYear);
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }

    #endregion

    #region AddressBookMaster methods

    /// <summary>
    /// Creates an external login from eight strings. It is the only method here that takes no login
    /// string and builds no access object; it calls the address book master directly. So there is
    /// no PopulateFieldLabels setting and no result beyond success and errMsg.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterExternalLoginCreate(string sContext, string sSubContext, string sAlternateRequiredCategory, string sLastName, string sEmailAddress, string sPIN, string sUserId, string sPassword, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBook = GetAddressBookMaster();
            // All eight arguments are passed through in the order received, with no checks here.
            // Empty or null values are left to ExternalLoginCreate.
            addressBook.ExternalLoginCreate(sContext, sSubContext, sAlternateRequiredCategory, sLastName, sEmailAddress, sPIN, sUserId, sPassword);
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }

        // The result is false only when the catch above ran; errMsg is non-null exactly in that
        // case.
        return success;
    }

    #endregion
}
