/*
 * Exposes data-layer calls as SOAP web methods that report failure through a boolean return value
 * and an ErrorMessage out parameter instead of a thrown exception. Most methods get an
 * AddressBookMaster, create an access object bound to the caller's login string, switch off
 * field-label population, call the data layer and put the result in the ref parameter. Rights come
 * back as data-layer objects and are rebuilt as the service's own Right subtypes, chosen by exact
 * runtime type. Only MxException is caught; any other exception propagates to the caller.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the rights for userKey as a new array with the same length and order as the
    /// data-layer list. If the exception comes before the array is allocated, ReturnValue keeps
    /// whatever the caller passed in.
    /// </summary>
    [WebMethod]
    public bool UserAccessGetUserUserRoleRights(string sLoginString, string userKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        // The out parameter must be assigned on every path, so it is set before the try block and
        // stays null when the call succeeds.
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            UserAccess userAccess = abMaster.CreateUserAccess(sLoginString);
            userAccess.PopulateFieldLabels = false;
            RightList _resultReturnValue = userAccess.GetUserUserRoleRights(userKey);
            // Allocating by Count lets the loop write each slot by index, so entry n of the result
            // always matches entry n of the list.
            ReturnValue = new Right[_resultReturnValue.Count];
            for (int index = 0; index < _resultReturnValue.Count; index++)
            {
                // Null entries stay null to keep the positions aligned. The branches below compare
                // GetType() for equality, so a subclass of one of the four matched types falls
                // through to the last branch and keeps only OwnerAddressBook and Key.
                if (_resultReturnValue[index] == null)
                {
                    ReturnValue[index] = null;
                }
                else if (_resultReturnValue[index].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // The unqualified types are the service's own classes, distinct from the
                    // Valraria.Data ones, so each property is copied by hand. Adding a property
                    // to a data-layer type means adding a copy line here too.
                    ReturnValue[index] = new SecurityPermissions();
                    (ReturnValue[index] as SecurityPermissions).Delete = (_resultReturnValue[index] as Valraria.Data.SecurityPermissions).Delete;
                    (ReturnValue[index] as SecurityPermissions).Modify = (_resultReturnValue[index] as Valraria.Data.SecurityPermissions).Modify;
                    (ReturnValue[index] as SecurityPermissions).Insert = (_resultReturnValue[index] as Valraria.Data.SecurityPermissions).Insert;
                    (ReturnValue[index] as SecurityPermissions).Read = (_resultReturnValue[index] as Valraria.Data.SecurityPermissions).Read;
                    (ReturnValue[index] as SecurityPermissions).RightCode = (_resultReturnValue[index] as Valraria.Data.SecurityPermissions).RightCode;
                    (ReturnValue[index] as SecurityPermissions).OwnerAddressBook = (_resultReturnValue[index] as Valraria.Data.SecurityPermissions).OwnerAddressBook;
                    (ReturnValue[index] as SecurityPermissions).Key = (_resultReturnValue[index] as Valraria.Data.SecurityPermissions).Key;
                }
                else if (_resultReturnValue[index].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // Unlike SecurityPermissions, with its four Delete, Modify, Insert and Read
                    // flags, this type and the two below carry a single Access value plus the
                    // shared fields.
                    ReturnValue[index] = new SecurityPrinting();
                    (ReturnValue[index] as SecurityPrinting).Access = (_resultReturnValue[index] as Valraria.Data.SecurityPrinting).Access;
                    (ReturnValue[index] as SecurityPrinting).RightCode = (_resultReturnValue[index] as Valraria.Data.SecurityPrinting).RightCode;
                    (ReturnValue[index] as SecurityPrinting).OwnerAddressBook = (_resultReturnValue[index] as Valraria.Data.SecurityPrinting).OwnerAddressBook;
                    (ReturnValue[index] as SecurityPrinting).Key = (_resultReturnValue[index] as Valraria.Data.SecurityPrinting).Key;
                }
                else if (_resultReturnValue[index].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    ReturnValue[index] = new SecurityRole();
                    (ReturnValue[index] as SecurityRole).Access = (_resultReturnValue[index] as Valraria.Data.SecurityRole).Access;
                    (ReturnValue[index] as SecurityRole).RightCode = (_resultReturnValue[index] as Valraria.Data.SecurityRole).RightCode;
                    (ReturnValue[index] as SecurityRole).OwnerAddressBook = (_resultReturnValue[index] as Valraria.Data.SecurityRole).OwnerAddressBook;
                    (ReturnValue[index] as SecurityRole).Key = (_resultReturnValue[index] as Valraria.Data.SecurityRole).Key;
                }
                else if (_resultReturnValue[index].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    ReturnValue[index] = new SecurityPrivilege();
                    (ReturnValue[index] as SecurityPrivilege).Access = (_resultReturnValue[index] as Valraria.Data.SecurityPrivilege).Access;
                    (ReturnValue[index] as SecurityPrivilege).RightCode = (_resultReturnValue[index] as Valraria.Data.SecurityPrivilege).RightCode;
                    (ReturnValue[index] as SecurityPrivilege).OwnerAddressBook = (_resultReturnValue[index] as Valraria.Data.SecurityPrivilege).OwnerAddressBook;
                    (ReturnValue[index] as SecurityPrivilege).Key = (_resultReturnValue[index] as Valraria.Data.SecurityPrivilege).Key;
                }
                else
                {
                    // For any other runtime type, only OwnerAddressBook and Key are copied.
                    ReturnValue[index] = new Right();
                    ReturnValue[index].OwnerAddressBook = _resultReturnValue[index].OwnerAddressBook;
                    ReturnValue[index].Key = _resultReturnValue[index].Key;
                }
             }
        }
        catch (Valraria.Data.MxException e)
        {
            // The caller sees false, with the exception's ErrorDetail and ErrorMessage copied into
            // errMsg.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;
    }

    /// <summary>
    /// Calls a static data-layer method, so no login string or access object is involved.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterGetSupportedDBCollations(ref System.Collections.Specialized.StringCollection ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            // The collection is created before the data-layer call, so if that call throws, the
            // caller gets an empty collection rather than its own value.
            ReturnValue = new System.Collections.Specialized.StringCollection();
            ReturnValue.AddRange(Valraria.Data.AddressBookMaster.GetSupportedDBCollations());
        }
        catch (Valraria.Data.MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;
    }

    /// <summary>
    /// Passes fiscalYear to the data layer unchecked and returns its string as is, so the date
    /// format is decided there.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            CampaignAccess campaignAccess = abMaster.CreateCampaignAccess(sLoginString);
            campaignAccess.PopulateFieldLabels = false;
            ReturnValue = campaignAccess.GetQ3StartDate(fiscalYear);
        }
        catch (Valraria.Data.MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;
    }

    /// <summary>
    /// Builds an MxAbAccess directly, with no AddressBookMaster or login string. The object is
    /// dropped when the method returns, so any lasting effect comes from SetObjectCulture alone.
    /// </summary>
    [WebMethod]
    public bool MxAbAccessSetObjectCulture(string sCultureString, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            Valraria.Data.MxAbAccess _postThis = null;
            _postThis = new Valraria.Data.MxAbAccess();
            _postThis.PopulateFieldLabels = false;
            // Field-label population is turned off before this call, as in the other methods.
            _postThis.SetObjectCulture(sCultureString);
        }
        catch (Valraria.Data.MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;
    }
}
