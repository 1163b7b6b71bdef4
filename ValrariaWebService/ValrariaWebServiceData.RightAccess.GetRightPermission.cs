/*
 * Exposes several data-layer operations as SOAP web methods on one partial web service class. Each
 * method follows the same path: get the AddressBookMaster, create an access object for the
 * caller's login string, switch off field label population, make one underlying call, and copy the
 * result into the service's own types through ref or out parameters. Unqualified names such as
 * SecurityPermissions or Right resolve to types other than the Valraria.Data ones, so results are
 * copied property by property. An MxException becomes a false return with an ErrorMessage, while
 * any other exception propagates to the caller.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;

using Valraria.Data;

/// <summary>
/// The web service of Valraria CRM data access classes.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Methods wrapping the RightAccess methods

    /// <summary>
    /// Returns true on success. The permission result is rebuilt as a new service-side
    /// SecurityPermissions, and rightCode is passed down and written back.
    /// </summary>
    [WebMethod]
    public bool RightAccessGetRightPermission(string sLoginString, string ownerKey, ref RightCodePermissions rightCode, ref SecurityPermissions ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        // Set before the try so the success path leaves errMsg null; only the MxException handler
        // replaces it.
        errMsg = null;

        try
        {
            AddressBookMaster mst = GetAddressBookMaster();

            RightAccess rightAccess = mst.CreateRightAccess (sLoginString);

            // Set before the underlying call so it runs with label population off; every method in
            // this class does the same.
            rightAccess.PopulateFieldLabels = false;

            Valraria.Data.RightCodePermissions rightCode_ref = rightCode;
            Valraria.Data.SecurityPermissions underlyingReturnValue = rightAccess.GetRightPermission(ownerKey, rightCode_ref);
            // Copies the possibly changed value back to the caller. If GetRightPermission throws,
            // this line is skipped and rightCode keeps the value the caller sent.
            rightCode = rightCode_ref;

            // A new object replaces whatever the caller passed in ReturnValue, so no incoming
            // field survives; all seven values below come from the underlying result.
            ReturnValue = new SecurityPermissions();
          
            ReturnValue.Delete = underlyingReturnValue.Delete;
          
            ReturnValue.Modify = underlyingReturnValue.Modify;
          
            ReturnValue.Insert = underlyingReturnValue.Insert;
          
            ReturnValue.Read = underlyingReturnValue.Read;
           
            ReturnValue.RightCode = underlyingReturnValue.RightCode;
          
            ReturnValue.OwnerAddressBook = underlyingReturnValue.OwnerAddressBook;
          
            ReturnValue.Key = underlyingReturnValue.Key;
          
        }
        catch (MxException exception)
        {
            // Only MxException is caught. In that case ReturnValue and rightCode keep their
            // incoming values, because the assignments above never ran.
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }

        // True unless the handler ran; callers must check this before trusting ReturnValue.
        return result;
    }

    /// <summary>
    /// Returns an array with one entry per item of the underlying right list, each converted by its
    /// exact runtime type.
    /// </summary>
    [WebMethod]
    public bool RightAccessCloneRightList(string sLoginString, string ownerKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;

        try
        {
            AddressBookMaster mst = GetAddressBookMaster();

            RightAccess rightAccess = mst.CreateRightAccess (sLoginString);

            rightAccess.PopulateFieldLabels = false;

            // If CloneRightList throws, ReturnValue is left as the caller sent it, because the
            // array is only created after this call returns.
            Valraria.Data.RightList underlyingReturnValue = rightAccess.CloneRightList(ownerKey);

            // Create the array that is to contain the right objects
            ReturnValue = new Right[underlyingReturnValue.Count];

            // Create a corresponding array of right objects
            // The right objects will have the same properties as the underlying right objects
            for (int i=0; i<underlyingReturnValue.Count; i++)
            {
                // Null entries stay null in the output at the same index, so the array length
                // always equals Count.
                if (underlyingReturnValue[i] == null)
                {
                    ReturnValue[i] = null;
                }
                else if (underlyingReturnValue[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // GetType equality matches the exact type only, so an instance of a subclass
                    // of SecurityPermissions skips this branch and can land in the generic Right
                    // fallback.
                    ReturnValue[i] = new SecurityPermissions();
                    (ReturnValue[i] as SecurityPermissions) .Delete = (underlyingReturnValue[i] as Valraria.Data.SecurityPermissions) .Delete;
                    (ReturnValue[i] as SecurityPermissions) .Modify = (underlyingReturnValue[i] as Valraria.Data.SecurityPermissions) .Modify;
                    (ReturnValue[i] as SecurityPermissions) .Insert = (underlyingReturnValue[i] as Valraria.Data.SecurityPermissions) .Insert;
                    (ReturnValue[i] as SecurityPermissions) .Read = (underlyingReturnValue[i] as Valraria.Data.SecurityPermissions) .Read;
                    (ReturnValue[i] as SecurityPermissions) .RightCode = (underlyingReturnValue[i] as Valraria.Data.SecurityPermissions) .RightCode;
                    (ReturnValue[i] as SecurityPermissions) .OwnerAddressBook = (underlyingReturnValue[i] as Valraria.Data.SecurityPermissions) .OwnerAddressBook;
                    (ReturnValue[i] as SecurityPermissions) .Key = (underlyingReturnValue[i] as Valraria.Data.SecurityPermissions) .Key;
                }
                else if (underlyingReturnValue[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // Printing, role and privilege entries carry a single Access value instead of
                    // the Delete, Modify, Insert and Read flags used for permissions.
                    ReturnValue[i] = new SecurityPrinting();
                    (ReturnValue[i] as SecurityPrinting) .Access = (underlyingReturnValue[i] as Valraria.Data.SecurityPrinting) .Access;
                    (ReturnValue[i] as SecurityPrinting) .RightCode = (underlyingReturnValue[i] as Valraria.Data.SecurityPrinting) .RightCode;
                    (ReturnValue[i] as SecurityPrinting) .OwnerAddressBook = (underlyingReturnValue[i] as Valraria.Data.SecurityPrinting) .OwnerAddressBook;
                    (ReturnValue[i] as SecurityPrinting) .Key = (underlyingReturnValue[i] as Valraria.Data.SecurityPrinting) .Key;
                }
                else if (underlyingReturnValue[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    // For example, an underlying list of [SecurityPermissions, null, SecurityRole]
                    // yields an array of length 3 holding a permissions copy, null, and a role
                    // copy.
                    ReturnValue[i] = new SecurityRole();
                    (ReturnValue[i] as SecurityRole) .Access = (underlyingReturnValue[i] as Valraria.Data.SecurityRole) .Access;
                    (ReturnValue[i] as SecurityRole) .RightCode = (underlyingReturnValue[i] as Valraria.Data.SecurityRole) .RightCode;
                    (ReturnValue[i] as SecurityRole) .OwnerAddressBook = (underlyingReturnValue[i] as Valraria.Data.SecurityRole) .OwnerAddressBook;
                    (ReturnValue[i] as SecurityRole) .Key = (underlyingReturnValue[i] as Valraria.Data.SecurityRole) .Key;
                }
                else if (underlyingReturnValue[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    // Same four-property copy as the printing and role branches, but into a
                    // SecurityPrivilege.
                    ReturnValue[i] = new SecurityPrivilege();
                    (ReturnValue[i] as SecurityPrivilege) .Access = (underlyingReturnValue[i] as Valraria.Data.SecurityPrivilege) .Access;
                    (ReturnValue[i] as SecurityPrivilege) .RightCode = (underlyingReturnValue[i] as Valraria.Data.SecurityPrivilege) .RightCode;
                    (ReturnValue[i] as SecurityPrivilege) .OwnerAddressBook = (underlyingReturnValue[i] as Valraria.Data.SecurityPrivilege) .OwnerAddressBook;
                    (ReturnValue[i] as SecurityPrivilege) .Key = (underlyingReturnValue[i] as Valraria.Data.SecurityPrivilege) .Key;
                }
                else
                {
                    // Fallback for any other type: only OwnerAddressBook and Key are copied, so
                    // other properties of that entry do not reach the caller.
                    ReturnValue[i] = new Right();
                    ReturnValue[i].OwnerAddressBook = underlyingReturnValue[i].OwnerAddressBook;
                    ReturnValue[i].Key = underlyingReturnValue[i].Key;
                }
            }
        }
        catch (MxException exception)
        {
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }

        return result;
    }

    #endregion

    #region Methods and properties mapping the FavoriteListAccess methods

    /// <summary>
    /// Passes the underlying string result straight through; apart from the login there are no
    /// inputs.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;

        try
        {
            AddressBookMaster mst = GetAddressBookMaster();

            FavoriteListAccess favoriteListAccess = mst.CreateFavoriteListAccess (sLoginString);

            favoriteListAccess.PopulateFieldLabels = false;

            // The value is returned as a string exactly as the data layer produced it; no parsing
            // or formatting happens here.
            ReturnValue = favoriteListAccess.GetNextQuarterStartDate();
          
        }
        catch (MxException exception)
        {
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }

        return result;
    }

    #endregion

    #region Methods and properties mapping the ColoringRuleAccess methods

    /// <summary>
    /// fiscalYear is forwarded without any checking here, so out-of-range values are left for the
    /// data layer to reject or handle.
    /// </summary>
    [WebMethod]
    public bool ColoringRuleAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;

        try
        {
            AddressBookMaster mst = GetAddressBookMaster();

            ColoringRuleAccess coloringRuleAccess = mst.CreateColoringRuleAccess (sLoginString);

            coloringRuleAccess.PopulateFieldLabels = false;

            ReturnValue = coloringRuleAccess.GetQ2StartDate(fiscalYear);
          
        }
        catch (MxException exception)
        {
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }

        return result;
    }

    #endregion

    #region Methods and properties mapping the CustomizationAccess methods

    /// <summary>
    /// Builds a fresh data-layer object from the caller's CustomizationString, performs the update,
    /// then copies every field back so the caller sees the stored state.
    /// </summary>
    [WebMethod]
    public bool CustomizationAccessUpdateCustomizationStr(string sLoginString, ref CustomizationString customizationStr, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;

        try
        {
            AddressBookMaster mst = GetAddressBookMaster();

            CustomizationAccess customizationAccess = mst.CreateCustomizationAccess (sLoginString);

            customizationAccess.PopulateFieldLabels = false;

            // A new object is used instead of reading an existing record, so any field skipped
            // below keeps the new object's default.
            Valraria.Data.CustomizationString underlyingReturnValue = new Valraria.Data.CustomizationString();

            // The key is reset only when it is non-empty. A null or empty key leaves the new
            // object's own key in place.
            if (customizationStr.Key != null && customizationStr.Key.Length > 0)
            {
                underlyingReturnValue.ResetKey(customizationStr.Key);
            }

            // Null strings are skipped rather than assigned, so sending null leaves the field at
            // the new object's default and does not send a null.
            if (customizationStr.Comment != null) {underlyingReturnValue.Comment = customizationStr.Comment;}
            if (customizationStr.Value != null) {underlyingReturnValue.Value = customizationStr.Value;}
            if (customizationStr.DefaultValue != null) {underlyingReturnValue.DefaultValue = customizationStr.DefaultValue;}
            if (customizationStr.ResourceId != null) {underlyingReturnValue.ResourceId = customizationStr.ResourceId;}
            // ResourceType and CustomizationId are copied without a null check, unlike the string
            // fields around them.
            underlyingReturnValue.ResourceType = customizationStr.ResourceType;
            if (customizationStr.CustomizationType != null) {underlyingReturnValue.CustomizationType = customizationStr.CustomizationType;}
            underlyingReturnValue.CustomizationId = customizationStr.CustomizationId;
            if (customizationStr.OwnerAddressBook != null) {underlyingReturnValue.OwnerAddressBook = customizationStr.OwnerAddressBook;}

            // If the update throws, customizationStr is left unchanged, because the copy-back
            // below never runs.
            customizationAccess.UpdateCustomizationStr(underlyingReturnValue);

            // LastModifyDate and ModifiedBy are only read back from the data-layer object; the
            // caller's values for them are never sent.
            customizationStr.LastModifyDate = underlyingReturnValue.LastModifyDate;
            customizationStr.ModifiedBy = underlyingReturnValue.ModifiedBy;
            // The copy-back overwrites every field, so a Comment sent as null returns as whatever
            // value the data-layer object holds after the update.
            customizationStr.Comment = underlyingReturnValue.Comment;
            customizationStr.Value = underlyingReturnValue.Value;
            customizationStr.DefaultValue = underlyingReturnValue.DefaultValue;
            customizationStr.ResourceId = underlyingReturnValue.ResourceId;
            customizationStr.ResourceType = underlyingReturnValue.ResourceType;
            customizationStr.CustomizationType = underlyingReturnValue.CustomizationType;
            customizationStr.CustomizationId = underlyingReturnValue.CustomizationId;
            customizationStr.OwnerAddressBook = underlyingReturnValue.OwnerAddressBook;
            // The key is copied last, so a record sent without a key returns with the key held by
            // the updated object.
            customizationStr.Key = underlyingReturnValue.Key;
        }
        catch (MxException exception)
        {
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }

        return result;
    }

    #endregion

    #region Methods and properties mapping the SearchCatalogAccess methods

    /// <summary>
    /// Reads one alternate ID for the given catalog key and returns it as a string; the key is
    /// forwarded unchecked.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessReadSearchCatalogAlternateID(string sLoginString, string searchCatalogKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;

        try
        {
            AddressBookMaster mst = GetAddressBookMaster();

            SearchCatalogAccess searchCatalogAccess = mst.CreateSearchCatalogAccess (sLoginString);

            searchCatalogAccess.PopulateFieldLabels = false;

            // On an MxException this assignment is skipped and ReturnValue keeps the caller's
            // incoming value.
            ReturnValue = searchCatalogAccess.ReadSearchCatalogAlternateID(searchCatalogKey);
          
        }
        catch (MxException exception)
        {
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }

        return result;
    }

    #endregion

}
