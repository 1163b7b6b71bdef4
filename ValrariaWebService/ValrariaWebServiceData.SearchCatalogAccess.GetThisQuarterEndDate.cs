/*
 * Exposes two web methods that each get an address-book master, create an access object for the
 * caller's login string with PopulateFieldLabels turned off, and return one result through a ref
 * parameter. Both report success through the bool return value, which is true unless an
 * MxException is caught; in that case errMsg carries that exception's message and detail.
 * Exceptions of any other type are not caught here and leave the method. The group method rebuilds
 * each returned group as a new Group by copying every field of its InternalGroupId, Name and Id
 * objects, plus its owner address book and key.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Methods
    /// <summary>
    /// Returns the current quarter's end date as a string in ReturnValue, exactly as the access
    /// object gives it.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success, and only the MxException handler sets it to false, so callers must
        // check it before they read ReturnValue.
        bool ret = true;
        // The out parameter must be assigned on every path, and null here means no error on
        // success.
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            SearchCatalogAccess adjustCatalogAccess = addressBookMaster.CreateSearchCatalogAccess(sLoginString);
            adjustCatalogAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only after the call returns, so on failure it keeps whatever
            // value the caller passed in.
            ReturnValue =  adjustCatalogAccess.GetThisQuarterEndDate();
        }
        catch (MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;
    }

    /// <summary>
    /// Fetches the groups for the logged-in user and returns them as a newly allocated Group array,
    /// one element per list entry in the same order.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            ColumnSetupAccess adjustCatalogAccess = addressBookMaster.CreateColumnSetupAccess(sLoginString);
            adjustCatalogAccess.PopulateFieldLabels = false;
            // The login string is passed both to the factory above and to this query.
            GroupList retObject = adjustCatalogAccess.GetGroupListForLoggedInUser(sLoginString);
            // The array is allocated before any element is filled. An empty list gives a
            // zero-length array and a true result. If an MxException is raised inside the loop,
            // ReturnValue already holds this array with only the earlier slots set.
            ReturnValue = new Group[retObject.Count];
            for (int i=0; i < retObject.Count; i++)
            {
                // The writes below go into the InternalGroupId, Name and Id objects of this new
                // Group. Those objects must be non-null after construction, or a
                // NullReferenceException escapes the MxException handler.
                ReturnValue[i] = new Group();
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = retObject[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = retObject[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = retObject[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = retObject[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = retObject[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = retObject[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = retObject[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = retObject[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = retObject[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = retObject[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = retObject[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = retObject[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = retObject[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = retObject[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = retObject[i].InternalGroupId.Tag;
                ReturnValue[i].Name.MustBeUserOrGroupKey = retObject[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = retObject[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = retObject[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = retObject[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = retObject[i].Name.Value;
                ReturnValue[i].Name.Key = retObject[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = retObject[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = retObject[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = retObject[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = retObject[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = retObject[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = retObject[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = retObject[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = retObject[i].Name.FieldName;
                ReturnValue[i].Name.Tag = retObject[i].Name.Tag;
                ReturnValue[i].Id.MustBeUserOrGroupKey = retObject[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = retObject[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = retObject[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = retObject[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = retObject[i].Id.Value;
                ReturnValue[i].Id.Key = retObject[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = retObject[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = retObject[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = retObject[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = retObject[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = retObject[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = retObject[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = retObject[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = retObject[i].Id.FieldName;
                ReturnValue[i].Id.Tag = retObject[i].Id.Tag;
                // The owner and key are assigned directly rather than copied field by field.
                ReturnValue[i].OwnerAddressBook = retObject[i].OwnerAddressBook;
                ReturnValue[i].Key = retObject[i].Key;
            }
        }
        catch (MxException e)
        {
            // Same error mapping as the quarter-end method: the exception's message and detail
            // move into a new ErrorMessage.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;
    }
    #endregion // Methods

}
